/*
 * Menu, toolbar and navigation-bar handlers for the BOM explorer form turn user actions into work
 * on the form's shared state. That state includes the parent BOM id, the caller kind in
 * eCalledFrom, the xtlBOM tree and the oTools helper. The actions are adding reference or
 * attachment documents, exporting to Excel, opening the comprehensive or advanced view, handing
 * selected tree rows back to an FO caller, offering a part release, revoking a child BOM and
 * sending the BOM to a personal folder. Many handlers pass exceptions to oTools.ErrorLog and
 * ignore any failure of the logging itself, so a click does not raise an unhandled exception from
 * them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Shared;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Utilities;
using WBizLogics;
using WMsg;
using Search;

namespace BOM
{
    public partial class frmBOMExplorer : Form
    {
        /// <summary>
        /// Adds a document with the Reference relation. Errors are logged, and a failure while
        /// logging is swallowed.
        /// </summary>
        private void nabLink_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                DocumentAdd(Shared.Enumerators.Part_Obj_Relation.Reference);

            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "cmnuirefer_Click", this.Name, "BOM");
                }
                catch
                {
                }
            }
            finally
            {
            }
        }

        /// <summary>
        /// Same flow as the reference link, but the document is added with the Attachment relation.
        /// </summary>
        private void nabAddrefer_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                this.DocumentAdd(Shared.Enumerators.Part_Obj_Relation.Attachment);
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "cmnuirefer_Click", this.Name, "BOM");
                }
                catch
                {
                }
            }
            finally
            {
            }
        }

        /// <summary>
        /// Delegates the whole unformatted export to ExportToExcel with true.
        /// </summary>
        private void cmnuiunformattedExportExcel_Click(object sender, EventArgs e)
        {
            ExportToExcel(true);
        }

        /// <summary>
        /// Opens the comprehensive view in basic mode; false reaches the new form as 0.
        /// </summary>
        private void tsmCmprhnsvVw_Click(object sender, EventArgs e)
        {
            LoadComperhensive(false);
        }

        /// <summary>
        /// Replaces this form with the comprehensive view. The current BOM state is copied onto the
        /// new form first, then the new form is shown in a way that depends on who opened this
        /// explorer. Every path closes this form.
        /// </summary>
        private void LoadComperhensive(bool bAdvanced)
        {
            try
            {
                RestoreDefaults();
                // Convert.ToInt32 turns the flag into 1 for advanced and 0 for basic.
                frmBOMExplorerComprehensiveView oBOMExplorer = new frmBOMExplorerComprehensiveView(Convert.ToInt32(bAdvanced), ref oTools);

                oBOMExplorer.iParentBOMId = iParentBOMId;
                oBOMExplorer.eBOMCategory = eBOMCategory;
                oBOMExplorer.iGenoKey = iGenoKey;
                oBOMExplorer.BOMParentdtl = BOMParentdtl;
                oBOMExplorer.BOMChildDtl = BOMChildDtl;

                // This check does not exclude the next one. An FO caller gets the FO dataset here
                // and then also takes the else branch below, so the view opens modally.
                if (eCalledFrom == CalledFrom.FO)
                {
                    oBOMExplorer.IsCalledFrom = frmBOMExplorerComprehensiveView.CalledFrom.FO;
                    oBOMExplorer.BOMFO = oDsBOMFO;
                }
                // For the explorer, the new form takes this form's caption, tag and MDI parent so
                // it shows in the same place. This form hides first, the new one is shown
                // modelessly, and only then is this form closed.
                if (eCalledFrom == CalledFrom.Explorer)
                {
                    oBOMExplorer.Text = Text;
                    oBOMExplorer.Tag = Tag;
                    oBOMExplorer.MdiParent = MdiParent;
                    Hide();
                    oBOMExplorer.IsCalledFrom = frmBOMExplorerComprehensiveView.CalledFrom.Explorer;
                    oBOMExplorer.Show();
                    Close();
                }
                else
                {
                    // For other callers this form closes before the new one opens. ShowDialog then
                    // blocks until the comprehensive view is closed.
                    oBOMExplorer.Parent = Parent;
                    Close();
                    oBOMExplorer.ShowDialog();
                }

            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "LoadComperhensive", this.Name, "BOM");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Hands the selected tree rows back to an FO caller by adding a new table to oDsBOMFO and
        /// closing the form. It does nothing unless the form was opened from FO and at least one
        /// node is selected. Each row gets a BOM id and a parent part number in place of the parent
        /// part id.
        /// </summary>
        private void tsmAddFO_Click(object sender, EventArgs e)
        {
            DataSet oDsInfo = new DataSet();
            DataSet oDsInfoParent = new DataSet();
            DataTable oDtBOM = new DataTable();
            int iPartID = -1;
            string sErrMsg = string.Empty;
            string[] sSQLString = new string[2];


            try
            {
                if (eCalledFrom == CalledFrom.FO)
                {
                    if (xtlBOM.Selection.Count > 0)
                    {
                        // Clone copies only the schema of the tree's data, so the table starts
                        // empty and receives just the selected rows.
                        oDtBOM = ((DataView)xtlBOM.DataSource).ToTable().Clone();
                        foreach (TreeListNode oNode in xtlBOM.Selection)
                        {
                            // The node Id is used as a row index into a fresh table of the tree's
                            // data view, so each selected node maps to the row at that position.
                            oDtBOM.ImportRow(((DataView)oNode.TreeList.DataSource).ToTable().Rows[oNode.Id]);

                        }
                        oDtBOM.AcceptChanges();

                        foreach (DataRow dr in oDtBOM.Rows)
                        {
                            // A row with an empty or DBNull BOM_ID takes its CHILD_BOM_ID instead,
                            // so every returned row carries a BOM id.
                            if (dr["BOM_ID"].ToString() == string.Empty)
                            {
                                dr["BOM_ID"] = dr["CHILD_BOM_ID"];
                            }
                        }

                        // Columns.Add with only a name creates a string column, which fits the
                        // part number text stored next.
                        if (!oDtBOM.Columns.Contains("PARENT_PART_NO"))
                        {
                            oDtBOM.Columns.Add("PARENT_PART_NO");
                        }
                        oDtBOM.AcceptChanges();

                        foreach (DataRow dr in oDtBOM.Rows)
                        {
                            // One lookup runs per row that has a parent id. If TryParse fails,
                            // iPartID becomes 0. Any failed query shows a warning and leaves the
                            // handler, so nothing is added to oDsBOMFO and the form stays open.
                            if (dr["PARENT_PART_ID"].ToString() != string.Empty)
                            {
                                int.TryParse(dr["PARENT_PART_ID"].ToString(), out iPartID);
                                sSQLString[0] = @"*, SELECT PART_NO FROM PART_MASTER WHERE PART_ID =" + iPartID;
                                iRet = oTools.GetData(oTools.Native, sSQLString, ref oDsInfoParent, ref sErr);
                                if (iRet != 1)
                                {
                                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                                // If no part matches, PARENT_PART_NO stays null for that row.
                                if (oDsInfoParent != null && oDsInfoParent.Tables.Count > 0 && oDsInfoParent.Tables[0].Rows.Count > 0)
                                {
                                    dr["PARENT_PART_NO"] = oDsInfoParent.Tables[0].Rows[0]["PART_NO"].ToString();
                                }
                            }
                        }
                        oDtBOM.AcceptChanges();

                        // Swaps the id for the number under the original name. For example, a row
                        // with PARENT_PART_ID 57 ends with PARENT_PART_ID holding the PART_NO text
                        // looked up for part 57.
                        oDtBOM.Columns.Remove("PARENT_PART_ID");
                        oDtBOM.Columns["PARENT_PART_NO"].ColumnName = "PARENT_PART_ID";
                        oDtBOM.AcceptChanges();

                        oDtBOM.AcceptChanges();
                        // The caller reads the result from oDsBOMFO after this form closes.
                        oDsBOMFO.Tables.Add(oDtBOM);
                        Close();
                    }
                }

            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM Explorer");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Offers to release a part after a document is added. It runs only when the part has no
        /// linked document in released status and CONFIG_PART.REL_PART_ON_DOC_REL is 1. It then
        /// asks the user, checks edit rights, consults ShowMessageOnPartRelease, validates the
        /// release, requires a comment and finally changes the part status.
        /// </summary>
        private void ReleasePartOnReleasedDocAdd(int iPartId, int iPartStatus, int iGenoKey)
        {
            CEnum.ReturnCodes iRetVal = CEnum.ReturnCodes.NOT_OK;
            CPartMaster oPartMaster = new CPartMaster();
            DocumentTools oDocTools = new DocumentTools();
            bool bShowMessage = false;
            bool bValidate = false;
            string sMsg = string.Empty;
            string[] sSQLString = new string[1];
            string[] sSQLString1 = new string[1];
            DataSet oDs = new DataSet();
            DataSet oDs1 = new DataSet();

            try
            {
                // Counts the part's links in PART_DOCUMENTS whose DOC_INFO row has the released
                // status.
                sSQLString[0] = @" *,Select COUNT(PD.PART_ID) AS C_PART FROM PART_DOCUMENTS PD,DOC_INFO DI " +
                                       " WHERE PD.IDOC_ID=DI.IDOC_ID AND PART_ID=" + iPartId + " AND DOC_STATUS =" + (int)CEnum.Status.RELEASED;
                iRetVal = CAccessGateway.GetData(sSQLString, ref oDs, ref sErr);
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    // Continues only when that count is zero.
                    if (Convert.ToInt32(oDs.Tables[0].Rows[0]["C_PART"].ToString()) == 0)
                    {
                        sSQLString1[0] = "*,Select REL_PART_ON_DOC_REL  from CONFIG_PART ";

                        iRetVal = CAccessGateway.GetData(sSQLString1, ref oDs1, ref sErr);
                        // The release is offered only when REL_PART_ON_DOC_REL is 1.
                        if (oDs1 != null && oDs1.Tables.Count > 0 && oDs1.Tables[0].Rows.Count > 0 && Convert.ToInt32(oDs1.Tables[0].Rows[0]["REL_PART_ON_DOC_REL"].ToString()) == 1)
                        {

                            if (MessageBox.Show(MsgManager.GetMessage("M_140"), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                WSecurity.CSecurity oSecurity = new WSecurity.CSecurity(ref oTools);
                                // The user needs edit access on this part. Without it, the reason
                                // in sErr is shown and nothing changes.
                                if (!oSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.PART, iPartId, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.EditPart, ref sErr))
                                {
                                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                                // Continues only when the call returns 1. A false bShowMessage
                                // ends the method without any message.
                                if (oDocTools.ShowMessageOnPartRelease(oDSPartNos, ref bShowMessage, ref sErr) == 1)
                                {
                                    if (bShowMessage == false)
                                    {
                                        return;
                                    }
                                    if (bShowMessage == true)
                                    {
                                        DataSet ds = new DataSet();
                                        // Validates the release. If it fails and ds has rows, the
                                        // user may open them in a grid; otherwise only sMsg is
                                        // shown.
                                        oPartMaster.Validate(iPartId, ref bValidate, Shared.Enumerators.Part_Actions.PART_RELEASE, ref ds, ref oTools, ref sMsg);
                                        if (!bValidate)
                                        {
                                            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                                            {
                                                if (MessageBox.Show(this, oTools.GetMessage(MsgManager.GetMessage("M_7692"), 2300165, true), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                                {
                                                    frmHelpGrid oWriteGrid = new frmHelpGrid(sMsg, ds, "PART_ID");
                                                    oWriteGrid.ShowDialog();
                                                }
                                            }
                                            else
                                            {
                                                MessageBox.Show(sMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            }
                                        }
                                        else
                                        {
                                            PartTools oPartTools = new PartTools(ref oTools);
                                            string sComment = string.Empty;
                                            frmInputBox oInputBox = new frmInputBox(ref oTools, true);
                                            oInputBox.lblPrompt.Text = "Comment on Release";
                                            oInputBox.Text = "Add Comments.";

                                            oInputBox.StartPosition = FormStartPosition.CenterScreen;
                                            oInputBox.ShowDialog();

                                            // A comment is mandatory: a null or empty input shows
                                            // M_5440 and stops before any status change. The
                                            // suffix is added only when CompileSQL returns
                                            // non-empty text.
                                            if (oInputBox.PropInputText != string.Empty && oInputBox.PropInputText != null)
                                            {
                                                sComment = oTools.CompileSQL(oInputBox.PropInputText);
                                                if(sComment != string.Empty) sComment += " (Released comments)";
                                            }
                                            else
                                            {
                                                MessageBox.Show(MsgManager.GetMessage("M_5440"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                return;
                                            }
                                            Cursor.Current = Cursors.WaitCursor;
                                            // iPartStatus is passed by reference, so any new
                                            // status lands only in this method's parameter. NOT_OK
                                            // is turned into an exception so the catch below shows
                                            // and logs it.
                                            iRetVal = oPartTools.ChangeStatusPart(iPartId, ref iPartStatus, Shared.Enumerators.Part_Actions.PART_RELEASE, ref sComment, ref sErr);
                                            if (iRetVal == CEnum.ReturnCodes.NOT_OK)
                                            {
                                                throw (new Exception(sErr));
                                            }
                                            if (iRetVal == CEnum.ReturnCodes.OK)
                                            {

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors here are shown to the user as information before they are logged.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "cmnuiadd_Click", this.Name, "BOM");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Opens the comprehensive view in advanced mode, which reaches the new form as 1.
        /// </summary>
        private void tsmAdvncdVw_Click(object sender, EventArgs e)
        {
            LoadComperhensive(true);
        }

        private void tsbClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The close, minimise and restore toolbar buttons are visible only while the form is
        /// maximized. Minimise is offered only when the form was opened from the explorer.
        /// </summary>
        private void frmBOMExplorer_Resize(object sender, EventArgs e)
        {
            try
            {
                if (WindowState == FormWindowState.Maximized)
                {
                    tsbBtnClose.Visible = true;
                    if (eCalledFrom != CalledFrom.Explorer)
                    {
                        tsbMinimise.Visible = false;
                    }
                    else
                    {
                        tsbMinimise.Visible = true;
                    }
                    tsbRestore.Visible = true;
                }
                else
                {
                    tsbBtnClose.Visible = false;
                    tsbMinimise.Visible = false;
                    tsbRestore.Visible = false;
                }
            }
            catch (Exception)
            {
            }
        }

        private void tsbMinimise_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void tsbRestore_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// When opened from the explorer, the explorer view is reset before this form closes.
        /// </summary>
        private void tsbBtnClose_Click(object sender, EventArgs e)
        {
            try
            {
                if (eCalledFrom == CalledFrom.Explorer)
                {
                    UIOperations.ExplorerViewOperations(UIOperations.ExpViewOprTypes.Reset);
                }
                Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Starts a fast-track change for the parent BOM only when it has a positive id. Any error
        /// is swallowed without logging.
        /// </summary>
        private void nbiFastTrackRevision_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                if (iParentBOMId > 0)
                {
                    oTools.FastTrakBOMCR_Event(iParentBOMId, (int)Shared.Enumerators.Implementation_Types.OBJECT_CHANGE);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Toolbar twin of the navigation-bar fast-track link, with the same id check and silent
        /// error handling.
        /// </summary>
        private void tsmFastTrackRevision_Click(object sender, EventArgs e)
        {
            try
            {
                if (iParentBOMId > 0)
                {
                    oTools.FastTrakBOMCR_Event(iParentBOMId, (int)Shared.Enumerators.Implementation_Types.OBJECT_CHANGE);
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Passes this form to CustomiseUI, keyed by the executing assembly's name. The return
        /// value and any error are ignored.
        /// </summary>
        private void Localise()
        {
            CGuiApi oCGuiApi = new CGuiApi();
            Form oFrm = null;
            string sErr = string.Empty;
            try
            {
                oFrm = this;
                if (oCGuiApi.CustomiseUI(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, ref oFrm, ref sErr) == 1)
                {
                }
            }
            catch
            {

            }
        }
       
        private void tsbHelp_Click(object sender, EventArgs e)
        {
            oTools.ShowHelp_Event();
        }

        /// <summary>
        /// Revokes the child BOM of the first selected tree row, then reloads the BOM. The
        /// completion and revoke items are toggled before any checks, so the same toggling still
        /// happens when the early returns below are taken.
        /// </summary>
        private void nbiRevoke_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            nbiCompletion.Enabled = true;
            nbiCompletionAll.Enabled = true;
            nbiRevoke.Enabled = false;

            int iBOMId = 0;

            BOMUtilities oBOMUtilities = new BOMUtilities(ref oTools);
            string sMessage = string.Empty;

            try
            {
                if (iParentBOMId <= 0) return;

                if (xtlBOM.Nodes.Count == 0) return;

                if (xtlBOM.Selection.Count == 0) return;

                // Tree events are detached and bEnableSelectionChange cleared so the reload does
                // not run selection logic. The saved tree state is restored in finally.
                xtlBOM.SelectionChanged -= new EventHandler(xtlBOM_SelectionChanged);
                xtlBOM.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(xtlBOM_FocusedNodeChanged);
                bEnableSelectionChange = false;
                SaveTreeGridState();

                if (xtlBOM.Selection[0] != null) xtlBOM.MakeNodeVisible(xtlBOM.Selection[0]);

                // Only rows with a CHILD_BOM_ID can be revoked. Returning here still runs the
                // finally block.
                if (xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString() == "") return;

                iBOMId = Convert.ToInt32(xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString());

                if (iBOMId > 0)
                {
                    bCompleteSingle = true;

                    // The tree is reloaded only when RevokeBOM returns 1 with a non-empty message.
                    // The status box shows that message only when the selected row has no BOM_ID.
                    if (oBOMUtilities.RevokeBOM(iBOMId, ref sMessage) == 1)
                    {
                        if (sMessage != "")
                        {
                            if (xtlBOM.Selection[0]["BOM_ID"].ToString() == "")
                            {
                                txtStatus.Text = sMessage;
                                txtStatus.Tag = 0;
                            }
                            FillBOMDetails(iParentBOMId, false);
                            EnableItemOptions();
                            xtlBOM.RefreshDataSource();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
            }
            finally
            {
                oBOMUtilities = null;
                sMessage = null;
                LoadTreeGridState();
                bEnableSelectionChange = true;
                // Removing a handler that is not attached does nothing, so remove-then-add leaves
                // exactly one subscription of each. This holds even when an early return happened
                // before the handlers were detached.
                xtlBOM.SelectionChanged -= new EventHandler(xtlBOM_SelectionChanged);
                xtlBOM.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(xtlBOM_FocusedNodeChanged);
                xtlBOM.SelectionChanged += new EventHandler(xtlBOM_SelectionChanged);
                xtlBOM.FocusedNodeChanged += new FocusedNodeChangedEventHandler(xtlBOM_FocusedNodeChanged);
            }
        }

        /// <summary>
        /// Same revoke flow as the navigation-bar item, but it toggles the revoke and complete menu
        /// items instead.
        /// </summary>
        private void tsmRevoke_Click(object sender, EventArgs e)
        {
            tsmRevoke.Enabled = false;
            tsmCompleteBOM.Enabled = true;

            int iBOMId = 0;

            BOMUtilities oBOMUtilities = new BOMUtilities(ref oTools);
            string sMessage = string.Empty;

            try
            {
                if (iParentBOMId <= 0) return;

                if (xtlBOM.Nodes.Count == 0) return;

                if (xtlBOM.Selection.Count == 0) return;

                xtlBOM.SelectionChanged -= new EventHandler(xtlBOM_SelectionChanged);
                xtlBOM.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(xtlBOM_FocusedNodeChanged);
                bEnableSelectionChange = false;
                SaveTreeGridState();

                if (xtlBOM.Selection[0] != null) xtlBOM.MakeNodeVisible(xtlBOM.Selection[0]);

                if (xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString() == "") return;

                iBOMId = Convert.ToInt32(xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString());

                if (iBOMId > 0)
                {
                    bCompleteSingle = true;

                    if (oBOMUtilities.RevokeBOM(iBOMId, ref sMessage) == 1)
                    {
                        if (sMessage != "")
                        {
                            if (xtlBOM.Selection[0]["BOM_ID"].ToString() == "")
                            {
                                txtStatus.Text = sMessage;
                                txtStatus.Tag = 0;
                            }
                            FillBOMDetails(iParentBOMId, false);
                            EnableItemOptions();
                            xtlBOM.RefreshDataSource();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
            }
            finally
            {
                oBOMUtilities = null;
                sMessage = null;
                LoadTreeGridState();
                bEnableSelectionChange = true;
                xtlBOM.SelectionChanged -= new EventHandler(xtlBOM_SelectionChanged);
                xtlBOM.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(xtlBOM_FocusedNodeChanged);
                xtlBOM.SelectionChanged += new EventHandler(xtlBOM_SelectionChanged);
                xtlBOM.FocusedNodeChanged += new FocusedNodeChangedEventHandler(xtlBOM_FocusedNodeChanged);
            }
        }

        private void gpbHdr_Enter(object sender, EventArgs e)
        {

        }

        private void nbiSendToPFolder_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            sendToPersonalFolder();
        }

        /// <summary>
        /// Offers the parent BOM for a personal folder. It builds a one-row object table holding
        /// the BOM id, with OBJECT_NAME left unset, and loads the user's BOM folders. The folder
        /// dialog opens only when at least one folder exists; otherwise M_4022 is shown. A failed
        /// load is thrown with sErrMsg and only logged, without a message to the user.
        /// </summary>
        private void sendToPersonalFolder()
        {
            DataSet oDs = new DataSet();
            int iRetVal = -1;
            string sErrMsg = string.Empty;
            try
            {
                int iOBJCount = 1;
                int[] iObjectIDs = new int[iOBJCount];

                for (int k = 0; k < iOBJCount; k++)
                {
                    iObjectIDs[k] = iParentBOMId;
                }

                DataRow drPF_OBJ = null;
                DataTable dtPF_OBJ = new DataTable();
                dtPF_OBJ.Columns.Add("OBJECT_ID", typeof(int));
                dtPF_OBJ.Columns.Add("OBJECT_NAME", typeof(string));

                drPF_OBJ = dtPF_OBJ.NewRow();

                drPF_OBJ["OBJECT_ID"] = iParentBOMId;
                dtPF_OBJ.Rows.Add(drPF_OBJ);

                frmPersonalFolderList frmPFL = new frmPersonalFolderList(ref oTools, dtPF_OBJ);
                frmPFL.bWindowCallForSendToPersonalFolder = true;
                frmPFL.getFolderType = (int)Shared.Enumerators.PersonalFolder.VaultObjectTypes.BOM;
                iRetVal = frmPFL.GetPFolderList(ref oDs, ref sErrMsg);
                if (iRetVal == (int)CEnum.ReturnCodes.OK)
                {
                    if (oDs == null || oDs.Tables.Count < 1 || oDs.Tables[0].Rows.Count < 1)
                    {
                        MessageBox.Show(MsgManager.GetMessage("M_4022"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    frmPFL.ShowDialog();
                }
                else
                {
                    throw (new Exception(sErrMsg));
                }

            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "sendToPersonalFolder", this.Name, "BOM");
                }
                catch { }
            }
        }

        /// <summary>
        /// Disposes the designer-created components container before the base form releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
