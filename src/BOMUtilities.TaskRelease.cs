/*
 * Takes a BOM out of its working state when a workflow task is released. CompleteBOMOnTaskRelease
 * completes it, and ReleaseBOMOnTaskRelease releases it through a revision step. Both methods
 * follow the same path: read the header, map BOM_CATEGORY_ID to BOOK or MASK, check the user's
 * rights on the BOM and its part, enforce the release-workflow stage rules, load the full detail
 * tree, filter child rows through per-row security checks, validate, call ChangeStatus and notify
 * users. They share the class's oTools, oSecurity (created on first need) and bSecurity members.
 * Each returns 1 on success and -1 otherwise, with the reason in sErr, and exceptions are logged
 * through oTools rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraWizard;

using WBizLogics;
using Workflow;

using WMsg;
using Shared;

namespace BOM
{
    public partial class BOMUtilities
    {
        /// <summary>
        /// Completes an in-work BOM. bCompleteSingle picks the action passed to ValidateHdr and
        /// ChangeStatus: Released when true, RELEASEDALL when false. When false it also requires
        /// every in-work child BOM to appear in the loaded tree. Returns 1 at once when the header
        /// status is 1 or 2, or after ChangeStatus returns 1; sBOMStatus is set to "Completed" only
        /// in the second case. A non-positive id, a missing header, a failed check and a
        /// ChangeStatus result of 0 all return -1.
        /// </summary>
        public int CompleteBOMOnTaskRelease(int iBOMId, bool bCompleteSingle, ref string sBOMStatus, ref string sErr)
        {
            //bCompleteSingle =  true for normal mode complete
            //bCompleteSingle =  false for light mode complete
            int iRetVal = -1;
            string sModifiedBy = string.Empty;

            DataSet odsBOMProp = new DataSet();

            DataTable odtErrInfo = null;

            DataSet odsHdr = new DataSet();
            DataSet odsBOMFullDet = new DataSet();

            WBizLogics.CEnum.BOMCategory eCategory = WBizLogics.CEnum.BOMCategory.MASK;
            int iBOMCategoryGenoKey = 0;

            cWorkFlow objWF = new cWorkFlow(ref oTools);
            WBizLogics.CUtilities_Mail objcutil = new WBizLogics.CUtilities_Mail(ref oTools);
            WBizLogics.CBom objCBOM = new WBizLogics.CBom(ref oTools);
            bool bHasWF = false;
            // Starts as INTR and is overwritten by HasWorkFlow; the stage checks further down run
            // only when the reported purpose is REL.
            int iWFPurpose = (Int32)Shared.Enumerators.BOM_WorkFlow_Purp.INTR;
            bool IscurrentStageInitiated = false;
            int irtn = -1;
            bool IscurrentStageFinalRelease = false;

            int iCompletedCount = 0;
            int iMailReceiverCount = 0;
            // Cleared up front so every early return, including the "already done" one, leaves
            // sBOMStatus empty.
            sBOMStatus = string.Empty;

            string sDevName = string.Empty;
            string sDevType = string.Empty;
            int iPartGenoKey = 0;
            string sPartName= string.Empty;

            try
            {
                // A non-positive id skips all work and returns -1 without touching sErr, so the
                // caller sees whatever text it passed in.
                if (iBOMId > 0)
                {
                    // Filter handed to GetBOMHdrDetails; for iBOMId 42 it reads "BH.BOM_ID=42". If
                    // the header lookup fails or returns no rows, the method falls through to the
                    // final return with -1.
                    string sFields1 = "BH.BOM_ID=" + iBOMId;
                    sErr = string.Empty;
                    if (objCBOM.GetBOMHdrDetails(sFields1, "", ref odsHdr, ref sErr) == WBizLogics.CEnum.ReturnCodes.SUCCESS)
                    {
                        if ((odsHdr != null) && (odsHdr.Tables.Count > 0) && (odsHdr.Tables[0].Rows.Count > 0))
                        {
                            // Despite its name, iCompletedCount holds the header's BOM_STATUS
                            // value; it drives the status gates below and is passed to
                            // ValidateHdr.
                            iCompletedCount = Convert.ToInt32(odsHdr.Tables[0].Rows[0]["BOM_STATUS"].ToString());

                            // A category id of 0 maps to BOOK and anything else to MASK. If the
                            // geno-key lookup fails, the method returns -1 with sErr as the lookup
                            // left it.
                            if (Convert.ToInt32(odsHdr.Tables[0].Rows[0]["BOM_CATEGORY_ID"].ToString()) == 0)
                            {
                                eCategory = WBizLogics.CEnum.BOMCategory.BOOK;
                                if (objCBOM.GetBOMCategoryGenoKey(ref iBOMCategoryGenoKey, eCategory, ref sErr) == WBizLogics.CEnum.ReturnCodes.FAILURE)
                                {
                                    return -1;
                                }
                            }
                            else
                            {
                                eCategory = WBizLogics.CEnum.BOMCategory.MASK;
                                if (objCBOM.GetBOMCategoryGenoKey(ref iBOMCategoryGenoKey, eCategory, ref sErr) == WBizLogics.CEnum.ReturnCodes.FAILURE)
                                {
                                    return -1;
                                }
                            }

                            // Status 1 or 2 returns success immediately, before any security,
                            // workflow or validation check runs, so repeating the call on such a
                            // BOM is harmless.
                            if (iCompletedCount == 1 || iCompletedCount == 2)
                            {
                                iRetVal = 1;
                                return iRetVal;
                            }

                            // Any other status must be INWORK; otherwise the call is refused with
                            // message M_5417.
                            if (iCompletedCount != (int)Shared.Enumerators.BOM_Status.INWORK)
                            {
                                sErr=WMsg.MsgManager.GetMessage("M_5417");
                                return -1;
                            }
                            
                            //TO check Security On BOM
                            if (oSecurity == null)
                                oSecurity = new WSecurity.CSecurity(ref oTools);

                            // oSecurity is created only when the instance has none and then kept,
                            // so later calls on the same BOMUtilities reuse it; bSecurity is an
                            // instance member overwritten by each check.
                            bSecurity = false;
                            // BOM-level check with Complete access. On refusal the method shows
                            // sErr in a warning MessageBox before returning -1, so it expects to
                            // run on a UI thread.
                            bSecurity = oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.BOM, iBOMId, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.Complete, ref sErr);
                            if (!bSecurity)
                            {
                                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return -1;
                            }

                            //TO check Security On Part
                            sErr = string.Empty;
                            int iPartRevNo=-1;
                            // The part's revision number, not its geno key, is the object id for
                            // the Parts check below, which needs BOMModify access. If no part is
                            // found for the BOM, the method returns -1 with M_6064.
                            if (objCBOM.GetPartDetailsByBOM(iBOMId, ref iPartGenoKey, ref iPartRevNo, ref sPartName, ref sErr) == WBizLogics.CEnum.ReturnCodes.SUCCESS)
                            {
                        
                                irtn = -1;
                                bSecurity = false;
                                bSecurity = oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.Parts, iPartRevNo, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.BOMModify, ref sErr);
                                if (!bSecurity)
                                {
                                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return -1;
                                }
                            }
                            else
                            {
                                sErr = WMsg.MsgManager.GetMessage("M_6064");
                                return -1;
                            }

                            //Begin-Workflow validation-For BOM with Workflow associated with it, BOM cannot be completed untill user comes to 'Final Release stage'
                            //and user should be a member of that stage.
                            if (objWF.HasWorkFlow(iBOMId, "BOM", ref bHasWF, ref iWFPurpose, ref sErr) > 0)
                            {
                                // Stage rules apply only when HasWorkFlow returns a positive
                                // value, bHasWF is true and the purpose is REL; a BOM without such
                                // a workflow goes straight on to loading its details.
                                if (bHasWF == true && iWFPurpose == (Int32)Shared.Enumerators.BOM_WorkFlow_Purp.REL)
                                {
                                    irtn = -1;
                                    irtn = objWF.CurrUsrInActStage(iBOMId, "BOM", ref IscurrentStageInitiated, ref sErr);
                                    // Only a positive return paired with a false flag blocks the
                                    // call. A zero or negative irtn lets it continue, and the same
                                    // holds for the approved-stage test below.
                                    if (irtn > 0 && !IscurrentStageInitiated)
                                    {
                                        sErr = WMsg.MsgManager.GetMessage("M_4400");
                                        return -1;
                                    }

                                    // Second gate: the object must sit in its approved (final
                                    // release) stage; otherwise the fixed English message is
                                    // returned.
                                    irtn = objWF.IsObjectInApprovedStage(iBOMId, "BOM", ref IscurrentStageFinalRelease, ref sErr);
                                    if (irtn > 0 && !IscurrentStageFinalRelease)
                                    {
                                        sErr = "User can complete the BOM only from the final release stage.";
                                        return -1;
                                    }
                                }
                            }
                            //End-Workflow validation-For BOM with Workflow associated with it, BOM cannot be completed untill user comes to 'Final Release stage'
                            //and user should be a member of that stage.
                            if (objCBOM.GetBOMDetails(iBOMId, ref odsBOMFullDet, true, ref sErr) != WBizLogics.CEnum.ReturnCodes.SUCCESS)
                            {
                                sErr=WMsg.MsgManager.GetMessage("M_6047");
                                return -1;
                            }

                            // A failed GetBOMDetails and an empty result both give M_6047.
                            // odsBOMFullDet is later handed unchanged to ValidateHdr and
                            // ChangeStatus, which is why the security passes below work on copies
                            // of it.
                            if (odsBOMFullDet == null || odsBOMFullDet.Tables.Count < 1 )
                            {
                                sErr = WMsg.MsgManager.GetMessage("M_6047");
                                return -1;

                            }

                            // A detail table with fewer than two rows is refused with M_5879
                            // before any child checks.
                            if (odsBOMFullDet.Tables[0].Rows.Count < 2)
                            {
                                sErr = WMsg.MsgManager.GetMessage("M_5879");
                                return -1;
                            }

                            #region "Get BOM Child details including Represented BOM rows and for those children which has BOM_IDs(i.e. child bom exits)the Part and BOM security is checked. and Only the rows which needs to be completed i.e., whose bom status is 'In Work' will be checked for security at part and bom level"

                            int iLsBOMCategoryId = 0;
                            DataRow[] rToValidate = null;
                            DataSet odsToValidate = null;
                            odsToValidate = new DataSet();
                            // Deep copy, so the row deletions used for filtering never touch
                            // odsBOMFullDet.
                            odsToValidate = odsBOMFullDet.Copy();
                            
                            //BOM Security
                            //Added for selecting the represent BOM rows - start
                            rToValidate = odsToValidate.Tables[0].Select("BOM_ID IS NOT NULL "
                                                                                            + "AND CHILD_BOM_ID IS NOT NULL "
                                                                                            + "AND BOM_STATUS ="
                                                                                            + (Int32)Shared.Enumerators.BOM_Status.INWORK);
                            // Filter pattern used throughout: rows the user passes are deleted
                            // from the copy, AcceptChanges removes them, and a second Select
                            // returns only the failures. For example, three in-work child rows
                            // where the user passes on two leave one row, and DefineErrors turns
                            // that row into an error entry.
                            if (rToValidate.Length != 0)
                            {
                                foreach (DataRow dr in rToValidate)
                                {
                                    // Reset for each row so that a child whose key lookup fills
                                    // nothing is checked with 0, not with the previous child's
                                    // key.
                                    iLsBOMCategoryId = 0;
                                    sErr = string.Empty;
                                    // Each child's category is mapped the same way as the
                                    // header's: 0 gives BOOK and any other value gives MASK.
                                    if (Convert.ToInt32(dr["BOM_CATEGORY_ID"].ToString()) == 0)
                                    {
                                    
                                        objCBOM.GetBOMCategoryGenoKey(ref iLsBOMCategoryId, WBizLogics.CEnum.BOMCategory.BOOK, ref sErr);
                                  
                                    } 
                                    else
                                    {
                                   
                                        objCBOM.GetBOMCategoryGenoKey(ref iLsBOMCategoryId, WBizLogics.CEnum.BOMCategory.MASK, ref sErr);
                                    }

                                    irtn = -1;
                                    bSecurity = false;
                                    // The child is checked as a TECHNICAL_DOCUMENT object keyed by
                                    // its category geno key, with Complete access; rows that pass
                                    // are marked for removal.
                                    bSecurity = oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.TECHNICAL_DOCUMENT, iLsBOMCategoryId, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.Complete, ref sErr);
                                    if (bSecurity)
                                    {
                                        dr.Delete();
                                    }
                                }
                                // Deleted rows leave the table here, so the Select that follows
                                // sees only the rows that failed.
                                odsToValidate.AcceptChanges();
                                rToValidate = odsToValidate.Tables[0].Select("BOM_ID IS NOT NULL "
                                                                                                + "AND CHILD_BOM_ID IS NOT NULL "
                                                                                                + "AND BOM_STATUS ="
                                                                                                + (Int32)Shared.Enumerators.BOM_Status.INWORK);
                                if (rToValidate.Length != 0)
                                {
                                    // The error table is filled from the failed rows; the method
                                    // stops only if DefineErrors actually produced rows.
                                    objCBOM.DefineErrors(ref odtErrInfo, rToValidate, "Failed to Complete BOM", "You do not have permission to Validate/Complete BOM.");
                                    if (odtErrInfo != null && odtErrInfo.Rows.Count > 0)
                                    {
                                        return -1;
                                    }
                                }
                            }
                            //Added for selecting the represent BOM rows - end

                            //Additional Security Check - for the part genealogy of each child row
                            odsToValidate=new DataSet();
                            // Fresh copy from the full details, so rows removed in the first pass
                            // are checked again here. Each in-work child must pass both the
                            // category check and this genealogy check.
                            odsToValidate = odsBOMFullDet.Copy();
                            rToValidate = odsToValidate.Tables[0].Select("BOM_ID IS NOT NULL "
                                                                                        + "AND CHILD_BOM_ID IS NOT NULL "
                                                                                        + "AND BOM_STATUS ="
                                                                                        + (Int32)Shared.Enumerators.BOM_Status.INWORK);
                            if (rToValidate.Length != 0)
                            {
                                foreach (DataRow dr in rToValidate)
                                {
                                    sErr = string.Empty;
                                    irtn = -1;
                                    bSecurity = false;
                                    // Second check per child: its PART_GENOKEY with BOMModify
                                    // access, again as a TECHNICAL_DOCUMENT object.
                                    bSecurity = oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.TECHNICAL_DOCUMENT, Convert.ToInt32(dr["PART_GENOKEY"].ToString()), oTools.LoginName, WSecurity.CSecurity.SecurityAccess.BOMModify, ref sErr);
                                    if (bSecurity)
                                    {
                                        dr.Delete();
                                    }

                                   
                                }
                                odsToValidate.AcceptChanges();
                                rToValidate = odsToValidate.Tables[0].Select("BOM_ID IS NOT NULL "
                                                                                                + "AND CHILD_BOM_ID IS NOT NULL "
                                                                                                + "AND BOM_STATUS ="
                                                                                                + (Int32)Shared.Enumerators.BOM_Status.INWORK);
                                if (rToValidate.Length != 0)
                                {
                                    objCBOM.DefineErrors(ref odtErrInfo, rToValidate, "Failed to Complete BOM", "You do not have permission to Validate/Complete BOM for the Part's Genealogy.");
                                    if (odtErrInfo != null && odtErrInfo.Rows.Count > 0)
                                    {
                                        return -1;
                                    }
                                }
                            }
                            // Light mode only: every in-work child BOM must itself appear as a
                            // BOM_ID somewhere in the loaded tree.
                            if (!bCompleteSingle)
                            {
                                //Selecting the rows whose BOM_STATUS=0 and where CHILD_BOM_ID exits in the same BOM i.e.,represented BOM
                                odsToValidate = new DataSet();
                                odsToValidate = odsBOMFullDet.Copy();
                                rToValidate = odsToValidate.Tables[0].Select("BOM_ID IS NOT NULL "
                                                                                           + "AND CHILD_BOM_ID IS NOT NULL "
                                                                                           + "AND BOM_STATUS ="
                                                                                           + (Int32)Shared.Enumerators.BOM_Status.INWORK);

                                if (rToValidate.Length != 0)
                                {
                                    // foreach evaluates rToValidate once, so reassigning that
                                    // variable inside the loop does not change which rows are
                                    // visited; the inner Select reads the unfiltered
                                    // odsBOMFullDet.
                                    foreach (DataRow dr in rToValidate)
                                    {
                                        sErr = string.Empty;
                                        irtn = -1;
                                        // Example: a child row with CHILD_BOM_ID 57 is deleted
                                        // when any row has BOM_ID 57. Otherwise it survives into
                                        // the error list with "There are no items added to this
                                        // BOM."
                                        rToValidate = odsBOMFullDet.Tables[0].Select("BOM_ID=" + Convert.ToInt32(dr["CHILD_BOM_ID"].ToString()));
                                        if (rToValidate.Length != 0)
                                        {
                                            dr.Delete();
                                        }
                                    }

                                  
                                    odsToValidate.AcceptChanges();

                                    rToValidate = odsToValidate.Tables[0].Select("BOM_ID IS NOT NULL "
                                                                                                + "AND CHILD_BOM_ID IS NOT NULL "
                                                                                                + "AND BOM_STATUS ="
                                                                                                + (Int32)Shared.Enumerators.BOM_Status.INWORK);
                                    if (rToValidate.Length != 0)
                                    {
                                        objCBOM.DefineErrors(ref odtErrInfo, rToValidate, "Failed to Complete BOM", "There are no items added to this BOM.");
                                        if (odtErrInfo != null && odtErrInfo.Rows.Count > 0)
                                        {
                                            return -1;
                                        }
                                    }
                                }
                            }

                            #endregion

                            #region "Validations"
                            // Normal mode validates and changes status as Released, light mode as
                            // RELEASEDALL; the same choice is repeated for ChangeStatus.
                            if (bCompleteSingle)
                            {
                                objCBOM.ValidateHdr(eCategory, iBOMId, iCompletedCount, Shared.Enumerators.BOM_Actions.Released, odsBOMFullDet, ref odtErrInfo, ref sErr);
                            }
                            else
                            {
                                objCBOM.ValidateHdr(eCategory, iBOMId, iCompletedCount, Shared.Enumerators.BOM_Actions.RELEASEDALL, odsBOMFullDet, ref odtErrInfo, ref sErr);
                            }
                            // ValidateHdr's return code is ignored here. Failure is decided by
                            // error rows: the first row's text is the column whose name comes from
                            // message M_6984, joined to DESCRIPTION with ". ".
                            if (odtErrInfo != null && odtErrInfo.Rows.Count > 0)
                            {
                                sErr = odtErrInfo.Rows[0][WMsg.MsgManager.GetMessage("M_6984")].ToString() + ". " + odtErrInfo.Rows[0]["DESCRIPTION"].ToString();
                                return -1;
                            }
                            else
                            {
                                // With no error rows, any text ValidateHdr left in sErr still
                                // fails the call.
                                if (sErr != "")
                                {
                                    return -1;
                                }
                            }

                            #endregion

                            #region ChangeStatus
                            sErr = string.Empty;
                            sModifiedBy = string.Empty;
                            sErr = string.Empty;

                            if (bCompleteSingle)
                            {
                                // Besides changing the status, ChangeStatus fills odsBOMProp with
                                // the users to notify and sets sDevName and sDevType.
                                irtn = objCBOM.ChangeStatus(eCategory, iBOMId, Shared.Enumerators.BOM_Actions.Released, sModifiedBy, odsHdr, odsBOMFullDet, ref odsBOMProp, ref sDevName, ref sDevType, ref sErr);
                            }
                            else
                            {
                                irtn = objCBOM.ChangeStatus(eCategory, iBOMId, Shared.Enumerators.BOM_Actions.RELEASEDALL, sModifiedBy, odsHdr, odsBOMFullDet, ref odsBOMProp, ref sDevName, ref sDevType, ref sErr);
                            }
                            // A negative result becomes an exception, which the catch below turns
                            // back into sErr, logs, and answers with -1.
                            if (irtn < 0)
                            {
                                throw new Exception(sErr);
                            }
                            // Only a result of exactly 1 counts as success; 0 skips the mail block
                            // and leaves the return value at -1.
                            if (irtn == 1)
                            {
                                #region Workflow and Mails
                                
                                sErr = string.Empty;
                                Shared.Enumerators.BOM_Actions msg = Shared.Enumerators.BOM_Actions.Released;

                                // With no recipient rows no mail is sent, but the method still
                                // returns 1 and "Completed".
                                if (odsBOMProp != null && odsBOMProp.Tables.Count > 0 && odsBOMProp.Tables[0].Rows.Count > 0)
                                {
                                    //START-to chk duplicates
                                    int iCount = 1;
                                    // Numbers the rows 1..n in odsBOMProp itself, giving each a
                                    // unique id the duplicate search below can tell apart.
                                    foreach (DataRow dr in odsBOMProp.Tables[0].Rows)
                                    {
                                        dr["_W_SEARCH_RESULT_ID"] = iCount++;
                                    }
                                    // Duplicates are removed from a copy so the loop can keep
                                    // indexing the untouched rows of odsBOMProp; CHECKED marks
                                    // rows already kept.
                                    DataSet dsMail = odsBOMProp.Copy();
                                    DataTable dtMail = dsMail.Tables[0];
                                    dtMail.Columns.Add("CHECKED");
                                    string isValidLoginName = string.Empty;
                                    string isListResultId = string.Empty;
                                    int iRows = odsBOMProp.Tables[0].Rows.Count;
                                    // Keeps the first row per LOGIN_NAME. For logins A, B, A with
                                    // ids 1, 2, 3: pass 1 removes id 3 and marks id 1, and pass 2
                                    // marks id 2. In pass 3 the search finds only id 1, which is
                                    // excluded as checked, and no row with id 3, so A(1) and B(2)
                                    // remain.
                                    for (int i = 0; i < iRows; i++)
                                    {
                                        isListResultId = odsBOMProp.Tables[0].Rows[i]["_W_SEARCH_RESULT_ID"].ToString();
                                        // Single quotes are doubled to fit inside the filter's
                                        // quoted literal, so O'Neil becomes O''Neil.
                                        isValidLoginName = odsBOMProp.Tables[0].Rows[i]["LOGIN_NAME"].ToString().Replace("'", "''");
                                        DataRow[] drChild = dsMail.Tables[0].Select("LOGIN_NAME = '" + isValidLoginName + "' "
                                                            + "AND   _W_SEARCH_RESULT_ID <> '" + isListResultId + "' and  CHECKED is null");
                                        DataRow[] drSelect = dsMail.Tables[0].Select("LOGIN_NAME = '" + isValidLoginName + "' "
                                                           + "AND   _W_SEARCH_RESULT_ID = '" + isListResultId + "'");
                                        //Delete all duplicate rows
                                        if (drChild.Length != 0)
                                        {
                                            foreach (DataRow dr in drChild)
                                            {
                                                dsMail.Tables[0].Rows.Remove(dr);
                                            }
                                        }
                                        //a column which will denoting the already checked rows.
                                        if (drSelect.Length != 0)
                                        {
                                            // Marking the kept row stops a later pass for the same
                                            // login from treating it as a duplicate and removing
                                            // it.
                                            drSelect[0]["CHECKED"] = 1;
                                        }
                                        dsMail.AcceptChanges();

                                    }
                                    //END-to chk duplicates

                                    Shared.Enumerators.Mail.ExternalMailList iMailId = Shared.Enumerators.Mail.ExternalMailList.NONE;

                                    if (msg == Shared.Enumerators.BOM_Actions.Released)
                                    {
                                        iMailId = Shared.Enumerators.Mail.ExternalMailList.BOM_RELEASED;
                                    }
                                    if (msg == Shared.Enumerators.BOM_Actions.Completed)
                                    {
                                        iMailId = Shared.Enumerators.Mail.ExternalMailList.BOM_COMPLETED;
                                    }
                                    if (msg == Shared.Enumerators.BOM_Actions.REVISIONUP)
                                    {
                                        iMailId = Shared.Enumerators.Mail.ExternalMailList.BOM_REVISED;
                                    }
                                    // Mails the deduplicated list. A mail failure only affects
                                    // sErr; iRetVal is set to 1 just after regardless.
                                    objcutil.SendMail(dsMail, ref iMailReceiverCount, oTools.LoginName, "BOM", iBOMId, iMailId, ref sErr);
                                }
                                #endregion


                                iRetVal = 1;
                                sBOMStatus = "Completed";
                            }

                            #endregion

                        }
                    }


                }
            }
            catch (Exception excep)
            {
                // Any exception, including the one raised for a negative ChangeStatus result, ends
                // with its message in sErr and a return of -1.
                sErr = excep.Message;
                try
                {
                    // Logging failures are swallowed so the original message in sErr is what the
                    // caller receives.
                    oTools.ErrorLog(excep.ToString(), excep.Message, "", "BOMUtilities", "BOM");
                }
                catch { }
            }
            finally
            {
                // Only locals are cleared here; the ref parameters sErr and sBOMStatus keep the
                // values set above.
                odsBOMProp = null;
                sDevName = null;
                sDevType = null;
                sModifiedBy = null;
                odtErrInfo = null;
                odsHdr = null;
                odsBOMFullDet = null;

                objWF = null;
                objCBOM = null;
                sPartName = null;
            }
            return iRetVal;
        }


        /// <summary>
        /// Releases a BOM. Returns 1 at once if the header is already RELEASED; otherwise it runs
        /// the same checks as completion, with Release and BOMRelease access. eBOMAction is passed
        /// only to ValidateHdr, while ChangeStatus always runs as REVISIONUP. On success it may
        /// close the active workflow stages and records the informed users in
        /// OBJECT_INFORMED_USERLIST. Any other outcome returns -1.
        /// </summary>
        public int ReleaseBOMOnTaskRelease(int iBOMId, Shared.Enumerators.BOM_Actions eBOMAction, ref string sBOMStatus, ref string sErr)
        {
            string sModifiedBy = string.Empty;

            DataSet odsBOMProp = new DataSet();

            DataTable odtErrInfo = null;

            DataSet d1 = new DataSet();
            DataSet odsHdr = new DataSet();
            DataSet odsBOMFullDet = new DataSet();

            WBizLogics.CEnum.BOMCategory eCategory = WBizLogics.CEnum.BOMCategory.MASK;
            int iBOMCategoryGenoKey = 0;

            cWorkFlow objWF = new cWorkFlow(ref oTools);
            WBizLogics.CBom objCBOM = new WBizLogics.CBom(ref oTools);
            bool bHasWF = false;
            int iWFPurpose = (Int32)Shared.Enumerators.BOM_WorkFlow_Purp.INTR;
            bool IscurrentStageInitiated = false;
            int irtn = -1;
            bool IscurrentStageFinalRelease = false;
            sBOMStatus = string.Empty;
            int iResult = -1;
            sErr = string.Empty;
            // Separate workflow object used only for reading the workspace and closing active
            // stages after the release.
            cWorkFlow objWorkFlowBOM = new cWorkFlow(ref oTools);
            // Set to 1 only when the BOM has a REL workflow and the call got past both stage
            // checks; it then gates closing the active stages.
            int iValue = -1;
            int RetVal = -1;

            int iCompletedCount = 0;
            int iPartGenoKey = 0;
            int iMailId = 0;
            int iReleaseBOMRetVal = -1;

            string sDevName = string.Empty;
            string sDevType = string.Empty;
            string sPartName = string.Empty;

            try
            {
                if (iBOMId > 0)
                {
                    string sFields1 = "BH.BOM_ID=" + iBOMId;
                    sErr = string.Empty;
                    if (objCBOM.GetBOMHdrDetails(sFields1, "", ref odsHdr, ref sErr) == WBizLogics.CEnum.ReturnCodes.SUCCESS)
                    {
                        if ((odsHdr != null) && (odsHdr.Tables.Count > 0) && (odsHdr.Tables[0].Rows.Count > 0))
                        {
                            iCompletedCount = Convert.ToInt32(odsHdr.Tables[0].Rows[0]["BOM_STATUS"].ToString());

                            // An already released BOM returns 1 before any security or workflow
                            // check, which makes a repeated call harmless.
                            if (iCompletedCount == (int)Shared.Enumerators.BOM_Status.RELEASED)
                            {
                                iResult = 1;
                                return iResult;
                            }



                            if (Convert.ToInt32(odsHdr.Tables[0].Rows[0]["BOM_CATEGORY_ID"].ToString()) == 0)
                            {
                                eCategory = WBizLogics.CEnum.BOMCategory.BOOK;
                                if (objCBOM.GetBOMCategoryGenoKey(ref iBOMCategoryGenoKey, eCategory, ref sErr) == WBizLogics.CEnum.ReturnCodes.FAILURE)
                                {
                                    return -1;
                                }
                            }
                            else
                            {
                                eCategory = WBizLogics.CEnum.BOMCategory.MASK;
                                if (objCBOM.GetBOMCategoryGenoKey(ref iBOMCategoryGenoKey, eCategory, ref sErr) == WBizLogics.CEnum.ReturnCodes.FAILURE)
                                {
                                    return -1;
                                }
                            }

                            //TO check Security On BOM
                            if (oSecurity == null)
                                oSecurity = new WSecurity.CSecurity(ref oTools);

                            bSecurity = false;
                            // BOM-level check with Release access. Unlike the completion path, a
                            // refusal shows no MessageBox and leaves the reason in sErr.
                            bSecurity = oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.BOM, iBOMId, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.Release, ref sErr);
                            if (!bSecurity)
                            {
                                return -1;
                            }

                            //TO check Security On Part
                            sErr = string.Empty;
                            int iPartRevNo = -1;
                            if (objCBOM.GetPartDetailsByBOM(iBOMId, ref iPartGenoKey, ref iPartRevNo, ref sPartName, ref sErr) == WBizLogics.CEnum.ReturnCodes.SUCCESS)
                            {

                                irtn = -1;
                                bSecurity = false;
                                // Part-level check on the part revision number with BOMRelease
                                // access; a missing part gives M_6064.
                                bSecurity = oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.Parts, iPartRevNo, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.BOMRelease, ref sErr);
                                if (!bSecurity)
                                {
                                    return -1;
                                }
                            }
                            else
                            {
                                sErr = WMsg.MsgManager.GetMessage("M_6064");
                                return -1;
                            }

                            //Begin-Workflow validation-For BOM with Workflow associated with it, BOM cannot be released untill user comes to 'Final Release stage'
                            //and user should be a member of that stage.
                            if (objWF.HasWorkFlow(iBOMId, "BOM", ref bHasWF, ref iWFPurpose, ref sErr) > 0)
                            {
                                if (bHasWF == true && iWFPurpose == (Int32)Shared.Enumerators.BOM_WorkFlow_Purp.REL)
                                {
                                    irtn = objWF.CurrUsrInActStage(iBOMId, "BOM", ref IscurrentStageInitiated, ref sErr);
                                    if (irtn > 0 && !IscurrentStageInitiated)
                                    {
                                        sErr = WMsg.MsgManager.GetMessage("M_4400");
                                        return -1;
                                    }

                                    irtn = objWF.IsObjectInApprovedStage(iBOMId, "BOM", ref IscurrentStageFinalRelease, ref sErr);
                                    if (irtn > 0 && !IscurrentStageFinalRelease)
                                    {
                                        sErr = "User can release the BOM only from the Final Release stage.";
                                        return -1;
                                    }
                                    // Reached only after both stage checks let the call through,
                                    // so a successful release will try to close the workflow's
                                    // active stages.
                                    iValue = 1;
                                }
                            }
                            //End-Workflow validation-For BOM with Workflow associated with it, BOM cannot be released untill user comes to 'Final Release stage'
                            //and user should be a member of that stage.
                            if (objCBOM.GetBOMDetails(iBOMId, ref odsBOMFullDet, true, ref sErr) != WBizLogics.CEnum.ReturnCodes.SUCCESS)
                            {
                                sErr = WMsg.MsgManager.GetMessage("M_6047");
                                return -1;
                            }

                            if (odsBOMFullDet == null || odsBOMFullDet.Tables.Count < 1)
                            {
                                sErr = WMsg.MsgManager.GetMessage("M_6047");
                                return -1;

                            }

                            // A detail table with fewer than two rows is refused here with M_6070.
                            if (odsBOMFullDet.Tables[0].Rows.Count < 2)
                            {
                                sErr = WMsg.MsgManager.GetMessage("M_6070");
                                return -1;
                            }

                            #region "Get BOM Child details including Represented BOM rows and for those children which has BOM_IDs(i.e. child bom exits)the Part and BOM security is checked. Only the rows which are not yet released are checked for security at part and bom level"

                            int iLsBOMCategoryId = 0;
                            DataRow[] rToValidate = null;
                            DataSet odsToValidate = null;
                            odsToValidate = new DataSet();
                            odsToValidate = odsBOMFullDet.Copy();
                            //BOM Security
                            //Added for selecting the represent BOM rows - start
                            rToValidate = odsToValidate.Tables[0].Select("BOM_ID IS NOT NULL "
                                                                                            + "AND CHILD_BOM_ID IS NOT NULL "
                                                                                            + "AND BOM_STATUS <>"
                                                                                            + (Int32)Shared.Enumerators.BOM_Status.RELEASED);
                            // This filter uses BOM_STATUS <> RELEASED, so every child not yet
                            // released is checked, not only in-work ones. Passing rows are deleted
                            // and the survivors are failures, as in the completion path.
                            if (rToValidate.Length != 0)
                            {
                                foreach (DataRow dr in rToValidate)
                                {
                                    iLsBOMCategoryId = 0;
                                    sErr = string.Empty;
                                    if (Convert.ToInt32(dr["BOM_CATEGORY_ID"].ToString()) == 0)
                                    {

                                        objCBOM.GetBOMCategoryGenoKey(ref iLsBOMCategoryId, WBizLogics.CEnum.BOMCategory.BOOK, ref sErr);

                                    }
                                    else
                                    {

                                        objCBOM.GetBOMCategoryGenoKey(ref iLsBOMCategoryId, WBizLogics.CEnum.BOMCategory.MASK, ref sErr);
                                    }

                                    irtn = -1;
                                    bSecurity = false;
                                    // Child category key is checked with Release access; rows that
                                    // pass are marked for removal.
                                    bSecurity = oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.TECHNICAL_DOCUMENT, iLsBOMCategoryId, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.Release, ref sErr);
                                    if (bSecurity)
                                    {
                                        dr.Delete();
                                    }
                                }
                                odsToValidate.AcceptChanges();
                                rToValidate = odsToValidate.Tables[0].Select("BOM_ID IS NOT NULL "
                                                                                                + "AND CHILD_BOM_ID IS NOT NULL "
                                                                                                + "AND BOM_STATUS <>"
                                                                                                + (Int32)Shared.Enumerators.BOM_Status.RELEASED);
                                if (rToValidate.Length != 0)
                                {
                                    objCBOM.DefineErrors(ref odtErrInfo, rToValidate, "Failed to Release BOM", "You do not have permission to Release BOM.");
                                    if (odtErrInfo != null && odtErrInfo.Rows.Count > 0)
                                    {
                                        // The DefineErrors text is replaced by message M_6077 in
                                        // sErr, while odtErrInfo still holds the per-row entries.
                                        sErr = WMsg.MsgManager.GetMessage("M_6077");
                                        return -1;
                                    }
                                }
                            }
                            //Added for selecting the represent BOM rows - end

                            //Additional Security Check - for the part genealogy of each child row
                            odsToValidate = new DataSet();
                            // Fresh copy so every not-yet-released child also faces the genealogy
                            // check with BOMModify access, independent of the first pass.
                            odsToValidate = odsBOMFullDet.Copy();
                            rToValidate = odsToValidate.Tables[0].Select("BOM_ID IS NOT NULL "
                                                                                       + "AND CHILD_BOM_ID IS NOT NULL "
                                                                                       + "AND BOM_STATUS <>"
                                                                                       + (Int32)Shared.Enumerators.BOM_Status.RELEASED);
                            if (rToValidate.Length != 0)
                            {
                                foreach (DataRow dr in rToValidate)
                                {
                                    sErr = string.Empty;
                                    irtn = -1;
                                    bSecurity = false;
                                    bSecurity = oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.TECHNICAL_DOCUMENT, Convert.ToInt32(dr["PART_GENOKEY"].ToString()), oTools.LoginName, WSecurity.CSecurity.SecurityAccess.BOMModify, ref sErr);
                                    if (bSecurity)
                                    {
                                        dr.Delete();
                                    }
                                }
                                odsToValidate.AcceptChanges();
                                rToValidate = odsToValidate.Tables[0].Select("BOM_ID IS NOT NULL "
                                                                                                + "AND CHILD_BOM_ID IS NOT NULL "
                                                                                                + "AND BOM_STATUS <>"
                                                                                                + (Int32)Shared.Enumerators.BOM_Status.RELEASED);
                                if (rToValidate.Length != 0)
                                {
                                    objCBOM.DefineErrors(ref odtErrInfo, rToValidate, "Failed to Release BOM", "You do not have permission to Release BOM for the Part's Genealogy.");
                                    if (odtErrInfo != null && odtErrInfo.Rows.Count > 0)
                                    {
                                        // The caller gets a fixed English message naming the part
                                        // genealogy rather than anything from the error table.
                                        sErr = "Failed to Release BOM: You do not have permission to Release BOM for the Part's Genealogy.";
                                        return -1;
                                    }
                                }
                            }

                            #endregion


                            #region "Validations"
                            // Only a FAILURE return stops the call. sErr then takes the first
                            // error row's text joined to DESCRIPTION with ", "; otherwise it keeps
                            // what ValidateHdr wrote, and every path returns -1.
                            if (objCBOM.ValidateHdr(eCategory, iBOMId, iCompletedCount, eBOMAction, odsBOMFullDet, ref odtErrInfo, ref sErr) == WBizLogics.CEnum.ReturnCodes.FAILURE)
                            {
                                if (odtErrInfo != null && odtErrInfo.Rows.Count > 0)
                                {
                                    sErr = odtErrInfo.Rows[0][WMsg.MsgManager.GetMessage("M_6984")].ToString() + ", " + odtErrInfo.Rows[0]["DESCRIPTION"].ToString();
                                }
                                else
                                {
                                    if (sErr != "")
                                    {
                                        return -1;
                                    }
                                }
                                return -1;
                            }
                            #endregion

                            int iDRG = -1;
                            string object_type = string.Empty;
                            int iRevNo = -1;
                            cCommon Ocommon = new cCommon(ref oTools);
                            DataTable dtValObjs = new DataTable();
                            // Only a SUCCESS return from ValidateCN_Rel lets the status change
                            // run; otherwise the method falls through to return -1 with the sErr
                            // that call left. dtValObjs is passed in as an empty table.
                            if (Ocommon.ValidateCN_Rel(iBOMId, 8, ref iDRG, ref object_type, ref iRevNo, dtValObjs, ref sErr) == (int)(WBizLogics.CEnum.ReturnCodes.SUCCESS))
                            {
                                sErr = string.Empty;
                                sModifiedBy = string.Empty;

                                // ChangeStatus runs as REVISIONUP whatever eBOMAction was, and
                                // fills odsBOMProp with the users to record below.
                                iReleaseBOMRetVal = objCBOM.ChangeStatus(eCategory, iBOMId, Shared.Enumerators.BOM_Actions.REVISIONUP, sModifiedBy, odsHdr, odsBOMFullDet, ref odsBOMProp, ref sDevName, ref sDevType, ref sErr);

                                if (iReleaseBOMRetVal == 1)
                                {
                                    BOMUtilities oBOMUtil = new BOMUtilities(ref oTools);
                                    sErr = string.Empty;
                                    // Active stages are closed only for BOMs that went through the
                                    // REL workflow checks, and only when the workspace lookup
                                    // returns 1 and yields rows.
                                    if (iValue == 1)
                                    {
                                        if (objWorkFlowBOM.GetWorkSpaceObj(ref d1, "BOM", iBOMId, ref sErr) == 1)
                                        {
                                            if (d1 != null && d1.Tables.Count > 0 && d1.Tables[0].Rows.Count > 0)
                                            {
                                                RetVal = objWorkFlowBOM.CloseWFActiveStages(ref d1, "BOM Released.", ref sErr);
                                                
                                                if (RetVal != 1)
                                                {
                                                    // A failed close only fills sErr, from message
                                                    // M_7292 when it is still empty; the method carries
                                                    // on and can return 1 with that text in sErr.
                                                    if (sErr.Trim() == "")
                                                        sErr = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_7292"), 1900081, true);
                                                }
                                            }
                                        }
                                    }

                                    #region Workflow and Mails
                                    if (iReleaseBOMRetVal == 1)
                                    {
                                        // A missing user list throws, and the catch returns -1
                                        // even though ChangeStatus already reported success.
                                        if (odsBOMProp == null || odsBOMProp.Tables.Count == 0)
                                            throw new ArgumentNullException("Invalid User List");
                                        // Keeps rows whose _W_SEARCH_RESULT_SEL is 1, then ToTable
                                        // with distinct=true yields one row per LOGIN_NAME, so
                                        // each user is inserted at most once.
                                        odsBOMProp.Tables[0].DefaultView.RowFilter = "_W_SEARCH_RESULT_SEL=1";
                                        DataTable dtBom = odsBOMProp.Tables[0].DefaultView.ToTable(true, "LOGIN_NAME");
                                        StringBuilder str = new StringBuilder();
                                        foreach (DataRow dr in dtBom.Rows)
                                        {
                                            // One INSERT per distinct login. Object id and
                                            // revision come from the header's BOM_ID and
                                            // INT_REV_NO, and the login goes through
                                            // oTools.CompileSQL before it is placed inside the
                                            // N'...' literal.
                                            str.Append("INSERT INTO OBJECT_INFORMED_USERLIST(OBJECT_ID, OBJECT_TYPE, OBJECT_REV_NO, LOGIN_NAME, PURPOSE, MAIL_ID) VALUES");
                                            str.Append("( ");
                                            str.Append(odsHdr.Tables[0].Rows[0]["BOM_ID"].ToString());
                                            str.Append(",");
                                            str.Append(13);
                                            str.Append(",");
                                            str.Append(odsHdr.Tables[0].Rows[0]["INT_REV_NO"].ToString());
                                            str.Append(",N'");
                                            str.Append(oTools.CompileSQL(dr["LOGIN_NAME"].ToString()));
                                            str.Append("',");
                                            str.Append(1);
                                            str.Append(",");
                                            str.Append(iMailId);
                                            str.Append(" )");
                                            str.Append(";");

                                        }
                                        string[] sTarget = new string[1];
                                        string sSqlErr = string.Empty;
                                        // All inserts go to oTools.ExecuteSQL as one batch string.
                                        // sSqlErr is not copied into sErr, so the return value
                                        // below does not depend on it.
                                        oTools.ExecuteSQL(oTools.Native, new string[] { str.ToString() }, ref sTarget, ref sSqlErr);
                                        // Success is reported only after the informed-user rows
                                        // have been sent to the database.
                                        iResult = 1;
                                    }
                                    #endregion
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception excep)
            {
                // Exceptions, including the missing-user-list one, end with their message in sErr
                // and iResult still at -1.
                sErr = excep.Message;
                try
                {
                    // Logging errors are swallowed so the original exception message stays in
                    // sErr.
                    oTools.ErrorLog(excep.ToString(), excep.Message, "", "BOMUtilities", "BOM");
                }
                catch { }
            }
            finally
            {
                odsBOMProp = null;
                sDevName = null;
                sDevType = null;
                sModifiedBy = null;
                objCBOM = null;
                objWF = null;
                odsHdr = null;
                odsBOMFullDet = null;
                odtErrInfo = null;
                sPartName = null;
            }

            // 1 for an already released BOM or a finished release; -1 for everything else.
            return iResult;
        }
    }
}
