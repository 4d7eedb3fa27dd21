/*
 * Gates and runs bill-of-materials actions for a desktop client: notifying users by mail, revoking
 * a BOM, adding, mapping, viewing and deleting BOM items, and building vendor lists for a part.
 * Most item methods first run the same checks in order: the BOM status must be 0, the login needs
 * access on the parent BOM, the BOM's part is looked up and checked for IncompleteBOM access, and,
 * where it applies, the workflow stage is checked. Only after these checks pass do they open a
 * modal form such as frmBOMDetails. The shared Tools object supplies database access, the login
 * name and error logging. A single CSecurity instance is created on first use and reused. Results
 * come back as 1 or -1, or as a value read from a form, with the reason passed out through a ref
 * error string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using WSecurity;
using Tools = Shared.Tools;
using Utilities;
using Shared;
using WBizLogics;
using Document;
using Search;
using WMstLogics;
using System.Security.Cryptography;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using WMsg;

namespace BOM
{
    public partial class BOMUtilities
    {
        /// <summary>
        /// Shared Tools taken from the constructor; every query, SQL escape via CompileSQL, login
        /// name lookup and error log in this class goes through it, and it is handed on to each
        /// form and helper this class creates.
        /// </summary>
        Tools oTools;
        /// <summary>
        /// One CBom reused for header, category, detail, part and status calls in RevokeBOM,
        /// AddNewItem, MapItemForConfigPart and ShowItemDetails; DeleteItems builds its own
        /// instance instead.
        /// </summary>
        CBom oCBOM = new CBom();
        string sPartDuplication = string.Empty;
        /// <summary>
        /// Keeps the caller's Tools so that all later calls share its database and login context;
        /// nothing else is set up here, and oSecurity is created later when first needed.
        /// </summary>
        public BOMUtilities(ref Tools roTools)
        {
            oTools = roTools;
        }

        /// <summary>
        /// Wraps the public field sBOMSearchCriteria declared at the end of the class, so callers
        /// can read or write it either way.
        /// </summary>
        public string BOMSearchCriteria
        {
            get { return sBOMSearchCriteria; } set { sBOMSearchCriteria = value; }
        }

        /// <summary>
        /// Write-only; it stores into the public field bCopyItemSubItemNo, which is the only way to
        /// read the value back.
        /// </summary>
        public bool CopyItemSubItemNo
        {
            set { bCopyItemSubItemNo = value; }
        }

        /// <summary>
        /// Exposes the public field oDsStdBOM, which stays null until something assigns it.
        /// </summary>
        public DataSet oDsSBOMFullStructure
        {
            get { return oDsStdBOM; }
            set { oDsStdBOM = value; }
        }
        /// <summary>
        /// Created on first use by AddNewItem, MapItemForConfigPart, ShowItemDetails or
        /// DeleteItems, and reused by every later call on this instance.
        /// </summary>
        CSecurity oSecurity = null;
        /// <summary>
        /// Holds the latest security result, but only MapItemForConfigPart writes it; the other
        /// methods test the check inline.
        /// </summary>
        bool bSecurity = false;
        public int iIsCustItem = 0;
        /// <summary>
        /// Value copied into frmBOMDetails by ShowItemDetails before the form is shown, so it must
        /// be set before that call.
        /// </summary>
        int iChildItemDetails = 0;
        public int iForGetiingChildItemDetails
        {
            get { return iChildItemDetails; }
            set { iChildItemDetails = value; }
        }

        /// <summary>
        /// Returns 1 only when mail is sent to a non-empty recipient list, otherwise -1; iMailId is
        /// reset to 0 first and then filled by SendMail. Whether the user-selection dialog appears
        /// depends on a per-login flag stored in MESSAGE_SETTING.
        /// </summary>
        private int SelectUsers_Mail(int iBOMId, ref int iMailId, Shared.Enumerators.BOM_Actions sActions, DataSet oDsSelectedUsers, string sSubject, string sMessage, ref string sErr)
        {
            DataSet oDsUsers = new DataSet();
            CUtilities_Mail ooUtilities_Mail = new CUtilities_Mail(ref oTools);
            int iReturn = -1;
            int i;
            iMailId = 0;
            int iResult = 0;
            bool bOkClicked = false;
            int ires = -1;
            string[] sPayLoad = new string[1];
            string[] sProc = new string[1];
            DataSet oDsCheckMailSetting = new DataSet();
            try
            {
                // Reads the current login's two "skip dialog" flags; the login name is escaped
                // through CompileSQL before it is placed in the SQL text.
                sPayLoad[0] = "*,SELECT BOM_COMPLETE_MAIL,BOM_RELEASE_MAIL FROM MESSAGE_SETTING WHERE LOGIN_NAME=N'" + oTools.CompileSQL(oTools.LoginName) + "'";
                ires = oTools.GetData(oTools.Native, sPayLoad, ref oDsCheckMailSetting, ref sErr);

                if (oDsCheckMailSetting != null)
                {
                    if (oDsCheckMailSetting.Tables.Count > 0)
                    {
                        if (oDsCheckMailSetting.Tables[0].Rows.Count > 0)
                        {
                            // The column read depends on the action: Accept and AcceptMajor read
                            // the complete flag, Release and ReleaseMajor read the release flag.
                            // For any other action, or when no settings row exists, iResult stays
                            // 0.
                            if (sActions == Shared.Enumerators.BOM_Actions.Accept || sActions == Shared.Enumerators.BOM_Actions.AcceptMajor)
                            {
                                int.TryParse(oDsCheckMailSetting.Tables[0].Rows[0]["BOM_COMPLETE_MAIL"].ToString(), out iResult);
                            }
                            if (sActions == Shared.Enumerators.BOM_Actions.Release || sActions == Shared.Enumerators.BOM_Actions.ReleaseMajor)
                            {
                                int.TryParse(oDsCheckMailSetting.Tables[0].Rows[0]["BOM_RELEASE_MAIL"].ToString(), out iResult);
                            }
                        }
                    }
                }
                // A zero flag means the dialog is shown and the user picks recipients. A non-zero
                // flag skips the dialog and mails the caller's oDsSelectedUsers as given.
                if (iResult == 0)
                {
                    frmSelectUsers ofrmSelectUsers = new frmSelectUsers(ref oTools, ref oDsSelectedUsers, sSubject, sMessage, NucleusEnumerators.Nucleus_Objects.BOM);
                    ofrmSelectUsers.Text = " " + tooltiptext.SendMail + " BOM " + sActions.ToString() + "... ";
                    // IForDocUpdationMail is set to 1 only for the four accept and release
                    // actions, the same ones whose "do not show" choice is saved below.
                    if (sActions == Shared.Enumerators.BOM_Actions.Accept || sActions == Shared.Enumerators.BOM_Actions.AcceptMajor || sActions == Shared.Enumerators.BOM_Actions.Release || sActions == Shared.Enumerators.BOM_Actions.ReleaseMajor)
                        ofrmSelectUsers.IForDocUpdationMail = 1;

                    ofrmSelectUsers.SObjectType = "BOM";
                    ofrmSelectUsers.IObjectId = iBOMId;
                    ofrmSelectUsers.BShowMailConfigure = true;
                    ofrmSelectUsers.ShowDialog();

                    // Both values are read after ShowDialog returns, so they reflect the user's
                    // final choice in the dialog.
                    bOkClicked = ofrmSelectUsers.BOKButtonClicked;
                    oDsUsers = ofrmSelectUsers.PropoDsUsers;
                    // Upserts the dialog's IDoNotShowMessage into the column that matches the
                    // action, so a user who ticked it skips the dialog for that action on later
                    // calls.
                    if (sActions == Shared.Enumerators.BOM_Actions.Accept || sActions == Shared.Enumerators.BOM_Actions.AcceptMajor)
                    {
                        sPayLoad[0] = " IF EXISTS (SELECT * FROM MESSAGE_SETTING WHERE LOGIN_NAME=N'" + oTools.CompileSQL(oTools.LoginName) + "')" +
                                                        "UPDATE MESSAGE_SETTING SET BOM_COMPLETE_MAIL=" + ofrmSelectUsers.IDoNotShowMessage + " WHERE LOGIN_NAME=N'" + oTools.CompileSQL(oTools.LoginName) + "' " +
                                                        "ELSE " +
                                                        " INSERT INTO MESSAGE_SETTING(LOGIN_NAME,BOM_COMPLETE_MAIL) VALUES( N'" + oTools.CompileSQL(oTools.LoginName) + "'," + ofrmSelectUsers.IDoNotShowMessage + ")";

                    }
                    if (sActions == Shared.Enumerators.BOM_Actions.Release || sActions == Shared.Enumerators.BOM_Actions.ReleaseMajor)
                    {
                        sPayLoad[0] = " IF EXISTS (SELECT * FROM MESSAGE_SETTING WHERE LOGIN_NAME=N'" + oTools.CompileSQL(oTools.LoginName) + "')" +
                                                        "UPDATE MESSAGE_SETTING SET BOM_RELEASE_MAIL=" + ofrmSelectUsers.IDoNotShowMessage + " WHERE LOGIN_NAME=N'" + oTools.CompileSQL(oTools.LoginName) + "' " +
                                                        "ELSE " +
                                                        " INSERT INTO MESSAGE_SETTING(LOGIN_NAME,BOM_RELEASE_MAIL) VALUES( N'" + oTools.CompileSQL(oTools.LoginName) + "'," + ofrmSelectUsers.IDoNotShowMessage + ")";
                    }

                    ires = oTools.ExecuteSQL(oTools.Native, sPayLoad, ref sProc, ref sErr);
                }
                else
                {
                    // Without the dialog, the caller's table is prepared the way the dialog's
                    // table would be: _W_SEARCH_RESULT_ID is renumbered 1..n and made the primary
                    // key. For example, three rows become 1, 2 and 3, whatever they held before.
                    if (oDsSelectedUsers != null)
                    {
                        if (oDsSelectedUsers.Tables.Count > 0)
                        {
                            if (oDsSelectedUsers.Tables[0].Columns.Contains("_W_SEARCH_RESULT_ID"))
                            {
                                if (oDsSelectedUsers.Tables[0].Rows.Count > 0)
                                {
                                    // i holds the row count and iResult is reused as the loop
                                    // index, so iResult ends equal to the count; the key is set
                                    // even when there are no rows, as long as the column exists.
                                    for (i = oDsSelectedUsers.Tables[0].Rows.Count, iResult = 0; iResult < i; iResult++)
                                        oDsSelectedUsers.Tables[0].Rows[iResult]["_W_SEARCH_RESULT_ID"] = iResult + 1;
                                    oDsSelectedUsers.AcceptChanges();
                                }
                                oDsSelectedUsers.Tables[0].PrimaryKey = new DataColumn[] { oDsSelectedUsers.Tables[0].Columns["_W_SEARCH_RESULT_ID"] };
                            }
                        }
                    }

                    oDsUsers = oDsSelectedUsers;
                    // Treated as an OK click so that the supplied list goes straight to the
                    // mailing step below.
                    bOkClicked = true;
                }
                if (bOkClicked)
                {
                    if (oDsUsers != null)
                    {
                        if (oDsUsers.Tables.Count > 0)
                        {
                            if (oDsUsers.Tables[0].Rows.Count > 0)
                            {
                                // Duplicates are removed from a copy, so the rows of oDsUsers
                                // being walked by index are never changed.
                                DataSet oDsMailUsers = oDsUsers.Copy();
                                DataTable odtMailUsers = oDsMailUsers.Tables[0];
                                // CHECKED marks a row that has already been kept; rows still null
                                // there are candidates for removal.
                                odtMailUsers.Columns.Add("CHECKED");
                                string sLoginName = string.Empty;
                                string sIndex = string.Empty;
                                iResult = oDsUsers.Tables[0].Rows.Count;
                                for (i = 0; i < iResult; i++)
                                {
                                    sIndex = oDsUsers.Tables[0].Rows[i]["_W_SEARCH_RESULT_ID"].ToString();
                                    sLoginName = oDsUsers.Tables[0].Rows[i]["LOGIN_NAME"].ToString();
                                    // For each source row, drMail finds the other unchecked rows
                                    // with the same login and drMailSingle finds the row itself;
                                    // quotes are doubled for the DataTable filter. For example,
                                    // rows (1,alice), (2,bob), (3,alice) reduce to (1,alice) and
                                    // (2,bob), so the first occurrence of each login is kept.
                                    DataRow[] drMail = oDsMailUsers.Tables[0].Select("LOGIN_NAME = '" + sLoginName.Replace("'", "''") + "' AND   _W_SEARCH_RESULT_ID <> '" + sIndex.Replace("'", "''") + "' and  CHECKED is null");
                                    DataRow[] drMailSingle = oDsMailUsers.Tables[0].Select("LOGIN_NAME = '" + sLoginName.Replace("'", "''") + "' AND   _W_SEARCH_RESULT_ID = '" + sIndex.Replace("'", "''") + "'");

                                    if (drMail.Length != 0)
                                    {
                                        foreach (DataRow drowMail in drMail)
                                        {
                                            oDsMailUsers.Tables[0].Rows.Remove(drowMail);
                                        }
                                    }
                                    if (drMailSingle.Length != 0)
                                    {
                                        drMailSingle[0]["CHECKED"] = 1;
                                    }
                                    // Commits this pass's removals and CHECKED edit before the
                                    // next filter runs on the copy.
                                    oDsMailUsers.AcceptChanges();

                                }
                                // Only Create, Modify and Release map to an external mail list;
                                // every other action, including AcceptMajor and ReleaseMajor, is
                                // sent with None.
                                Shared.Enumerators.Mail.ExternalMailList ieum = Shared.Enumerators.Mail.ExternalMailList.None;
                                if (sActions == Shared.Enumerators.BOM_Actions.Create)
                                    ieum = Shared.Enumerators.Mail.ExternalMailList.BOM_Create;
                                if (sActions == Shared.Enumerators.BOM_Actions.Modify)
                                    ieum = Shared.Enumerators.Mail.ExternalMailList.BOM_Modify;
                                if (sActions == Shared.Enumerators.BOM_Actions.Release)
                                    ieum = Shared.Enumerators.Mail.ExternalMailList.BOM_Release;
                                // SendMail's return value is not checked; iReturn becomes 1
                                // whenever a non-empty list reached this call.
                                ooUtilities_Mail.SendMail(oDsMailUsers, ref iMailId, oTools.LoginName, "BOM", iBOMId, ieum, ref sErr);
                                iReturn = 1;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error goes out through sErr; a failure while logging is swallowed so the
                // original message is kept.
                sErr = ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", "BOMUtilities", "BOM");
                }
                catch { }
            }
            finally
            {
                oDsUsers = null;
            }
            return iReturn;
        } //SelectUsers_Mail



        /// <summary>
        /// Revokes a BOM after loading its header, choosing the category and its geno key, loading
        /// its details and asking for a comment, then calls ChangeStatus with Revoke. Each step
        /// that stops the revoke shows a message box and returns -1; otherwise the result of
        /// ChangeStatus is returned. When iBOMId is not positive or no header row is found, nothing
        /// runs and the initial 1 is returned.
        /// </summary>
        public int RevokeBOM(int iBOMId, ref string sBOMStatus)
        {
            try
            {
                
                int iReturn = -1;
                int iRet = 1;                
                int iStatusId = 0;
                // Only a default; it is always overwritten from BOM_CATEGORY_ID once a header row
                // is found.
                WBizLogics.CEnum.BOMCategory eBOMCate = CEnum.BOMCategory.ConfigBOM;
                string sRevokeCmnts = string.Empty;
                DataSet oBomsDS = new DataSet();
                DataSet oODsGeneriteNo = new DataSet();
                DataSet oDsBOM = new DataSet();
                string sRevokedBOMNo = string.Empty, sFromLvl = string.Empty, sToLvl = string.Empty, sErr = string.Empty;
                int iGenoKey = 0;
                if (iBOMId > 0)
                {
                    sErr = string.Empty;
                    if (oCBOM.GetBOMHdrDetails(" BH.BOM_ID=" + iBOMId, "", ref oBomsDS, ref sErr) == CEnum.ReturnCodes.SUCCESS)
                    {

                        if (oBomsDS != null && oBomsDS.Tables.Count > 0 && oBomsDS.Tables[0].Rows.Count > 0)
                        {
                            // Convert.ToInt32 throws on a non-numeric value; the outer catch then
                            // shows the message and returns -1.
                            iStatusId = Convert.ToInt32(oBomsDS.Tables[0].Rows[0]["BOM_STATUS"].ToString());
                            // A category id of 0 selects GeneralBOM; any other value selects
                            // ConfigBOM, and the geno key is looked up for that category.
                            if (Convert.ToInt32(oBomsDS.Tables[0].Rows[0]["BOM_CATEGORY_ID"].ToString()) == 0)
                            {
                                eBOMCate = CEnum.BOMCategory.GeneralBOM;

                                if (oCBOM.GetBOMCategoryGenoKey(ref iGenoKey, eBOMCate, ref sErr) == CEnum.ReturnCodes.FAILURE)
                                {
                                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return iReturn;
                                }
                            }
                            else
                            {
                                eBOMCate = CEnum.BOMCategory.ConfigBOM;

                                if (oCBOM.GetBOMCategoryGenoKey(ref iGenoKey, eBOMCate, ref sErr) == CEnum.ReturnCodes.FAILURE)
                                {
                                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return iReturn;
                                }
                            }
                            // Only failure matters here: without details the revoke stops with
                            // M_6047. On success the loaded set is passed on to ChangeStatus.
                            if (oCBOM.GetBOMDetails(iBOMId, ref oODsGeneriteNo, true, ref sErr) == CEnum.ReturnCodes.SUCCESS)
                            {

                            }
                            else
                            {
                                MessageBox.Show(WMsg.MsgManager.GetMessage("M_6047"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return iReturn;
                            }
                            frmInputBox ofrmInputBox = new frmInputBox(ref oTools, true);
                            ofrmInputBox.lblPrompt.Text = tooltiptext.CommentRevoke;
                            ofrmInputBox.Text = tooltiptext.AddComments;
                            ofrmInputBox.StartPosition = FormStartPosition.CenterScreen;
                            ofrmInputBox.ShowDialog();
                            
                            // A null or empty comment cancels the revoke with M_5440; otherwise
                            // the text is escaped with CompileSQL before it is passed to
                            // ChangeStatus.
                            if (ofrmInputBox.PropInputText != string.Empty && ofrmInputBox.PropInputText != null)
                            {
                                sRevokeCmnts = oTools.CompileSQL(ofrmInputBox.PropInputText);
                            }
                            else
                            {
                                MessageBox.Show(MsgManager.GetMessage("M_5440"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return iReturn;
                            }

                            iRet = oCBOM.ChangeStatus(eBOMCate, iBOMId, Shared.Enumerators.BOM_Actions.Revoke, sRevokeCmnts, oBomsDS, oODsGeneriteNo, ref oDsBOM, ref sRevokedBOMNo, ref sFromLvl, ref sToLvl, ref sErr);
                            // The status text is set after ChangeStatus whatever it returned;
                            // callers should check the return value before trusting sBOMStatus.
                            sBOMStatus = "Work-In-Progress";
                        }
                    }

                }
                return iRet;
            }
            catch (Exception ex)
            {
                // Unlike the other methods, exceptions here are shown to the user instead of being
                // logged, and -1 is returned.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return -1;
            }
        }

        /// <summary>
        /// Adds an item under iParentBOMId after the status, BOM Create access, part, IncompleteBOM
        /// and workflow checks, then opens frmBOMDetails in ADD mode with item id 0. It returns the
        /// form's iPassRet and passes out its bUpdated flag; any failed check returns -1 with a
        /// reason in sErr.
        /// </summary>
        public int AddNewItem(WBizLogics.CEnum.BOMCategory eBOMCate, int iGenoKey, int iBOMStaus, int iParentBOMId, DataSet oDsBOMHeader, ref bool bUpdated, ref string sErr)
        {
            int iReturn = -1;
            Workflow.cWorkFlow ooWorkflow = new Workflow.cWorkFlow(ref oTools);
            bool iHasWorkFlow = false;
            int iStatus = 1;
            bool isUsrInRole = false;
            int iRes = -1;
            int iCusId = 0;
            string sPartNo = string.Empty;

            try
            {
                // Status 0 is the only value that allows changes; any other value stops with
                // M_5417 before any security call.
                if (iBOMStaus != 0)
                {
                    sErr = WMsg.MsgManager.GetMessage("M_5417");
                    return iReturn;
                }

                if (oSecurity == null)
                    oSecurity = new CSecurity(ref oTools);
                // On denial the method returns at once, leaving in sErr whatever text the security
                // check set.
                if (!oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.BOM, iParentBOMId, oTools.LoginName, CSecurity.SecurityAccess.Create, ref sErr))
                {
                    return iReturn;
                }
                // Customer Security
                sErr = string.Empty;
                int iPartid = -1;
                // The parent BOM must resolve to a part, whose id drives the IncompleteBOM check;
                // if the lookup fails, the method stops with M_6064.
                if (oCBOM.GetPartDetailsByBOM(iParentBOMId, ref iCusId, ref iPartid, ref sPartNo, ref sErr) == CEnum.ReturnCodes.SUCCESS)
                {
                    iRes = -1;
                    if (!oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.PARTS, iPartid, oTools.LoginName, Shared.Enumerators.Part_Security.IncompleteBOM, ref sErr))
                    {
                        return iReturn;
                    }
                }
                else
                {
                    sErr = WMsg.MsgManager.GetMessage("M_6064");
                    return iReturn;
                }
                // check workflow
                if (ooWorkflow.HasWorkFlow(iParentBOMId, "BOM", ref iHasWorkFlow, ref iStatus, ref sErr) > 0)
                {
                    if (iHasWorkFlow && iStatus == 0)
                    {
                        iRes = -1;
                        iRes = ooWorkflow.CurrUsrInActStage(iParentBOMId, "BOM", ref isUsrInRole, ref sErr);
                        if (iRes > 0 && !isUsrInRole)
                        {
                            sErr = WMsg.MsgManager.GetMessage("M_4400");
                            return iReturn;
                        }
                    }
                }

                frmBOMDetails ofrmBOMDetails = new frmBOMDetails(eBOMCate, iGenoKey, iParentBOMId, 0, oDsBOMHeader, CEnum.Action.ADD, ref  oTools);

                ofrmBOMDetails.StartPosition = FormStartPosition.CenterScreen;
                ofrmBOMDetails.ShowDialog();
                // bUpdated is copied before Dispose, so the caller sees whether the form saved
                // anything.
                bUpdated = ofrmBOMDetails.bUpdated;
                ofrmBOMDetails.Dispose();
                iReturn = ofrmBOMDetails.iPassRet;
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", "BOMUtilities", "BOM");
                }
                catch { }
            }
            finally
            {
                ooWorkflow = null;
                sPartNo = null;
            }
            return iReturn;
        } //AddNewItem

        /// <summary>
        /// Runs the same gate as AddNewItem, then opens frmBOMDetails in ADD mode with the map item
        /// number and mode flag set. It returns the form's MapITemAdded instead of 1, so the caller
        /// reads the outcome from the form; failed checks return -1.
        /// </summary>
        public int MapItemForConfigPart(WBizLogics.CEnum.BOMCategory eBOMCate, int iGenoKey, int iBOMStaus, int iParentBOMId, DataSet oDsBOMHeader, int iMapItemNo, int iCalledForMapItem, ref string sErr)
        {
            int iReturn = -1;
            Workflow.cWorkFlow ooWorkflow = new Workflow.cWorkFlow(ref oTools);
            bool iHasWorkFlow = false;
            int iStatus = 1;
            bool isUsrInRole = false;
            int iRes = -1;
            int iCusId = 0;
            string sPartNo = string.Empty;

            try
            {
                if (iBOMStaus != 0)
                {
                    sErr = WMsg.MsgManager.GetMessage("M_5417");
                    return iReturn;
                }

                if (oSecurity == null)
                    oSecurity = new CSecurity(ref oTools);
                // The field is reset before each check so that a result left from an earlier call
                // cannot pass this one.
                bSecurity = false;
                bSecurity = oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.BOM, iParentBOMId, oTools.LoginName, CSecurity.SecurityAccess.Create, ref sErr);
                if (!bSecurity)
                {
                    return iReturn;
                }
                // Customer Security
                sErr = string.Empty;
                int iPartid = -1;
                if (oCBOM.GetPartDetailsByBOM(iParentBOMId, ref iCusId, ref iPartid, ref sPartNo, ref sErr) == CEnum.ReturnCodes.SUCCESS)
                {
                    iRes = -1;
                    bSecurity = false;
                    bSecurity = oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.PARTS, iPartid, oTools.LoginName, Shared.Enumerators.Part_Security.IncompleteBOM, ref sErr);
                    if (!bSecurity)
                    {
                        return iReturn;
                    }
                }
                else
                {
                    sErr = WMsg.MsgManager.GetMessage("M_6064");
                    return iReturn;
                }
                // check workflow
                if (ooWorkflow.HasWorkFlow(iParentBOMId, "BOM", ref iHasWorkFlow, ref iStatus, ref sErr) > 0)
                {
                    if (iHasWorkFlow && iStatus == 0)
                    {
                        iRes = -1;
                        iRes = ooWorkflow.CurrUsrInActStage(iParentBOMId, "BOM", ref isUsrInRole, ref sErr);
                        if (iRes > 0 && !isUsrInRole)
                        {
                            sErr = WMsg.MsgManager.GetMessage("M_4400");
                            return iReturn;
                        }
                    }
                }

                frmBOMDetails ofrmBOMDetails = new frmBOMDetails(eBOMCate, iGenoKey, iParentBOMId, 0, oDsBOMHeader, CEnum.Action.ADD, ref  oTools);

                ofrmBOMDetails.StartPosition = FormStartPosition.CenterScreen;
                // Both values must be set before ShowDialog, because the form reads them while it
                // is open.
                ofrmBOMDetails.MapITemNo = iMapItemNo;
                ofrmBOMDetails.CalledForMAPITEM = iCalledForMapItem;
                ofrmBOMDetails.ShowDialog();
                // Read before Dispose; this value becomes the method's result.
                iReturn = ofrmBOMDetails.MapITemAdded;
                ofrmBOMDetails.Dispose();
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", "BOMUtilities", "BOM");
                }
                catch { }
            }
            finally
            {
                ooWorkflow = null;
                sPartNo = null;
            }
            return iReturn;
        } //MapitemForConfigPart

        // Methodused to get the VendorList for the selected part.. 
        public int GetApprovedListofVendors(int iValue, int iPartId, CEnum.Action eAction, ref DataSet roDsVendors, ref string rsErr) // For ItemMaster, when RCN approval for new part add, we directly enter into the "PART_VENDORS_MAP" table.
        {
            int iReturn = -1;
            CSourceMaster oCSourceData = new CSourceMaster();
            int iParId = 0;
            int iItemId = 0;
            DataSet oDsVendorList = new DataSet();
            DataRow odrVendor = null;
            int priority = 1;
            try
            {
                // In EDIT mode iParId stays 0, so List1 below is requested for parent id 0 and
                // serves only to give roDsVendors its table shape.
                if (eAction == CEnum.Action.EDIT)
                {
                    iItemId = iValue;
                }
                else
                {
                    iParId = iValue;
                }
                #region "List1: Parentpart approved list"
                if (oCSourceData.GetApprovedVendors(iParId, ref roDsVendors, ref rsErr) == CEnum.ReturnCodes.FAILURE)
                {
                    return iReturn;
                }
                #endregion

                // if EditMode, "RCN control.. Item master gets auto approved, if BOM apporved status is accepted." to the vendor should get from database itself.
                if (eAction == CEnum.Action.EDIT)
                {
                    // The List1 rows are dropped so the table holds only the item's vendors; a
                    // missing table throws, and the catch returns -1.
                    roDsVendors.Tables[0].Rows.Clear();
                    #region "List2: Item Approved List"
                    if (oCSourceData.FillVendorList(iItemId, iPartId, ref oDsVendorList, ref rsErr) == CEnum.ReturnCodes.FAILURE)
                    {
                        return iReturn;
                    }

                    if (oDsVendorList != null)
                    {
                        if (oDsVendorList.Tables.Count > 0)
                        {
                            if (oDsVendorList.Tables[0].Rows.Count > 0)
                            {

                                #region "Binding List2 into roDsVendors "
                                if (roDsVendors != null)
                                {
                                    if (roDsVendors.Tables.Count > 0)
                                    {
                                        foreach (DataRow odr in oDsVendorList.Tables[0].Rows)
                                        {
                                            // Blank vendor codes are skipped and use no priority.
                                            // For example, codes A, "" and B get priorities 1 and
                                            // 2.
                                            if (odr["VENDOR_CODE"].ToString() != "")
                                            {
                                                odrVendor = roDsVendors.Tables[0].NewRow();
                                                odrVendor["VENDOR_CODE"] = odr["VENDOR_CODE"].ToString();
                                                odrVendor["VENDOR_NAME"] = odr["VENDOR_NAME"].ToString();
                                                odrVendor["VENDOR_REMARKS"] = odr["VENDOR_REMARKS"].ToString();
                                                odrVendor["PRIORITY"] = priority;
                                                roDsVendors.Tables[0].Rows.Add(odrVendor);
                                                // Each added row is committed at once, so the table
                                                // reaches the caller with no pending changes.
                                                roDsVendors.Tables[0].AcceptChanges();
                                                priority++;
                                            }
                                        }
                                    }
                                }

                                #endregion
                            }
                        }
                    }

                    #endregion





                    // Returns 1 even when FillVendorList gave no rows, leaving an empty table.
                    iReturn = 1;
                } // RCN BOM EDIT Mode
                else if (eAction == CEnum.Action.ADD) // "RCN ADD Mode
                {
                    // The fallback runs only when List1 produced no rows. If roDsVendors is null
                    // or has no tables, the list is still fetched but nothing can be bound, and
                    // the method returns 1.
                    if (roDsVendors == null || roDsVendors.Tables.Count == 0 || roDsVendors.Tables[0].Rows.Count == 0)
                    {
                        #region "List3: Parent Part auto approval list"
                        if (oCSourceData.FillVendorList(iParId, iPartId, ref oDsVendorList, ref rsErr) == CEnum.ReturnCodes.FAILURE)
                        {
                            return iReturn;
                        }

                        if (oDsVendorList != null)
                        {
                            if (oDsVendorList.Tables.Count > 0)
                            {
                                if (oDsVendorList.Tables[0].Rows.Count > 0)
                                {

                                    #region "Binding List3 into roDsVendors

                                    if (roDsVendors != null)
                                    {
                                        if (roDsVendors.Tables.Count > 0)
                                        {
                                            foreach (DataRow odr in oDsVendorList.Tables[0].Rows)
                                            {
                                                if (odr["VENDOR_CODE"].ToString() != "")
                                                {
                                                    odrVendor = roDsVendors.Tables[0].NewRow();
                                                    odrVendor["VENDOR_CODE"] = odr["VENDOR_CODE"].ToString();
                                                    odrVendor["VENDOR_NAME"] = odr["VENDOR_NAME"].ToString();
                                                    odrVendor["VENDOR_REMARKS"] = odr["VENDOR_REMARKS"].ToString();
                                                    odrVendor["PRIORITY"] = priority;
                                                    roDsVendors.Tables[0].Rows.Add(odrVendor);
                                                    roDsVendors.Tables[0].AcceptChanges();
                                                    priority++;
                                                }
                                            }
                                        }
                                    }

                                    #endregion
                                }
                            }
                        }

                        #endregion





                    }
                    iReturn = 1;
                }
                else
                {
                    // VIEW and other actions keep List1 exactly as GetApprovedVendors returned it.
                    iReturn = 1;
                }
            }
            catch (Exception ex)
            {
                rsErr = ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", "BOMUtilities", "BOM");
                }
                catch { }
            }
            return iReturn;
        }


        /// <summary>
        /// Shows the BOM selection form with the available BOMs and returns 1 only when the first
        /// selected table has at least one row. oDsSelectedBOM is overwritten with the form's value
        /// even when the user picks nothing.
        /// </summary>
        public int GetBOMDtlForPart(DataSet oDsAvailableBOM, ref DataSet oDsSelectedBOM, ref string rsErr)
        {
            int iReturn = -1;
            try
            {
                frmBOMSelection ofrmBomSelection = new frmBOMSelection(ref oTools);
                ofrmBomSelection.AvailableBOM = oDsAvailableBOM;
                ofrmBomSelection.StartPosition = FormStartPosition.CenterScreen;
                ofrmBomSelection.ShowDialog();
                oDsSelectedBOM = ofrmBomSelection.SelectedBOM;
                ofrmBomSelection.Dispose();
                if (oDsSelectedBOM != null)
                {
                    if (oDsSelectedBOM.Tables.Count > 0)
                    {
                        if (oDsSelectedBOM.Tables[0].Rows.Count > 0)
                        {
                            iReturn = 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                rsErr = ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", "BOMUtilities", "BOM");
                }
                catch { }
            }
            return iReturn;
        }

        /// <summary>
        /// VIEW skips every check and just opens the form. Other actions need status 0, Update
        /// access on the parent BOM, a part and IncompleteBOM access, and no workflow check is made
        /// here. Once the form closes, 1 is returned whatever happened inside it; bUpdated tells
        /// whether it saved.
        /// </summary>
        public int ShowItemDetails(WBizLogics.CEnum.BOMCategory eBOMCate, int iGenoKey, int iBOMStaus, int iParentBOMId, int viItemId, DataSet oDsBOMHeader, CEnum.Action eAction, ref bool bUpdated, ref string sErr)
        {
            int iReturn = -1;
            int iRes = -1;
            int iPartId = 0;
            string sPartno = string.Empty;
            try
            {
                // Reset first, so a failed check reports no update even if the caller passed true.
                bUpdated = false;
                if (eAction != CEnum.Action.VIEW)
                {
                    if (iBOMStaus != 0)
                    {
                        sErr = WMsg.MsgManager.GetMessage("M_5417");
                        return -1;
                    }

                    if (oSecurity == null)
                        oSecurity = new CSecurity(ref oTools);
                    // Editing an existing item needs Update access, while adding, mapping and
                    // deleting check Create.
                    if (!oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.BOM, iParentBOMId, oTools.LoginName, CSecurity.SecurityAccess.Update, ref sErr))
                    {
                        return -1;
                    }
                    // Customer Security
                    sErr = string.Empty;
                    int iCusID = -1;
                    if (oCBOM.GetPartDetailsByBOM(iParentBOMId, ref iCusID, ref iPartId, ref sPartno, ref sErr) == CEnum.ReturnCodes.SUCCESS)
                    {
                        iRes = -1;
                        if (!oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.PARTS, iPartId, oTools.LoginName, Shared.Enumerators.Part_Security.IncompleteBOM, ref sErr))
                        {
                            return -1;
                        }
                    }
                    else
                    {
                        sErr = WMsg.MsgManager.GetMessage("M_6064");
                        return -1;
                    }
                  }

                frmBOMDetails ofrmBOMDetails = new frmBOMDetails(eBOMCate, iGenoKey, iParentBOMId, viItemId, oDsBOMHeader, eAction, ref  oTools);
                // Passes on the value set through iForGetiingChildItemDetails; it must be set on
                // this class before the call.
                ofrmBOMDetails.iForGetiingChildItemDetails = iChildItemDetails;
                ofrmBOMDetails.StartPosition = FormStartPosition.CenterScreen;
                ofrmBOMDetails.ShowDialog();
                if (ofrmBOMDetails.bUpdated)
                    bUpdated = true;
                ofrmBOMDetails.Dispose();
                iReturn = 1;
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", "BOMUtilities", "BOM");
                }
                catch { }
            }
            finally
            {
                sPartno = null;
            }
            return iReturn;
        } //Show Details

        /// <summary>
        /// Deletes item vITemId after the same status, Create access, part, IncompleteBOM and
        /// workflow checks as AddNewItem, using its own CBom instance. It returns 1 when
        /// DeleteBomItem succeeds and -1 otherwise, with the reason in rsErr.
        /// </summary>
        public int DeleteItems(WBizLogics.CEnum.BOMCategory eBOMCate, int iGenoKey, int iBOMStatus, int iParentBOMID, int vITemId, ref string rsErr)
        {
            int iReturn = -1;
            Workflow.cWorkFlow ooWorkflow = new Workflow.cWorkFlow(ref oTools);
            WBizLogics.CBom ooBOM = new WBizLogics.CBom();
            bool iHasWorkFlow = false;
            int iStatus = 1;
            bool isUsrInRole = false;
            int iRes = -1;
            int iCusId = 0;
            string sPartNo = string.Empty;


            try
            {
                if (iBOMStatus != 0)
                {
                    rsErr = WMsg.MsgManager.GetMessage("M_5417");
                    return iReturn;
                }
                if (oSecurity == null)
                    oSecurity = new CSecurity(ref oTools);
                // Deletion is gated on Create access on the parent BOM, the same check used for
                // adding.
                if (!oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.BOM, iParentBOMID, oTools.LoginName, CSecurity.SecurityAccess.Create, ref rsErr))
                {
                    return iReturn;
                }
                // Customer Security
                rsErr = string.Empty;
                int iPartid = -1;
                if (ooBOM.GetPartDetailsByBOM(iParentBOMID, ref iCusId, ref iPartid, ref sPartNo, ref rsErr) == CEnum.ReturnCodes.SUCCESS)
                {
                    iRes = -1;
                    if (!oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.PARTS, iPartid, oTools.LoginName, Shared.Enumerators.Part_Security.IncompleteBOM, ref rsErr))
                    {
                        return iReturn;
                    }
                }
                else
                {
                    rsErr = WMsg.MsgManager.GetMessage("M_6064");
                    return iReturn;
                }
                // check workflow
                if (ooWorkflow.HasWorkFlow(iParentBOMID, "BOM", ref iHasWorkFlow, ref iStatus, ref rsErr) > 0)
                {
                    if (iHasWorkFlow && iStatus == 0)
                    {
                        iRes = ooWorkflow.CurrUsrInActStage(iParentBOMID, "BOM", ref isUsrInRole, ref rsErr);
                        if (iRes > 0 && !isUsrInRole)
                        {
                            rsErr = WMsg.MsgManager.GetMessage("M_4400");
                            return iReturn;
                        }
                    }
                }

                // The delete runs only after every gate has passed; a failure leaves
                // DeleteBomItem's text in rsErr.
                if (ooBOM.DeleteBomItem(vITemId, ref rsErr) == CEnum.ReturnCodes.FAILURE)
                {
                    return iReturn;
                }
                iReturn = 1;
            }
            catch (Exception ex)
            {
                rsErr = ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", "BOMUtilities", "BOM");
                }
                catch { }
            }
            finally
            {
                ooBOM = null;
                ooWorkflow = null;
            }
            return iReturn;
        } //Delete

        /// <summary>
        /// Public backing field for BOMSearchCriteria; writing it directly has the same effect as
        /// using the property.
        /// </summary>
        public string sBOMSearchCriteria = String.Empty;
        /// <summary>
        /// Written through CopyItemSubItemNo; false until set.
        /// </summary>
        public bool bCopyItemSubItemNo = false;
        public DataSet oDsStdBOM = null;
        /// <summary>
        /// The locals named sPartNo in AddNewItem, MapItemForConfigPart and DeleteItems hide this
        /// field, so their part lookups never change it.
        /// </summary>
        public string sPartNo = string.Empty;
        public string sBomStatus = string.Empty;
    } //End of Class
} //End of namespac..
