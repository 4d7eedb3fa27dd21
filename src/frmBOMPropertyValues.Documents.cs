/*
 * Handles the custom-properties tab, the document tree (xtlDocs), the BOM tree (xtlBOM) and the
 * navigation and toolbar links of the BOM property form. ShowCustomProperties works out an
 * updatable flag from the first row of oDsBOMHdr, the workflow state and edit security, then
 * embeds a child form in tpBOMCustomProperties. The document handlers read IDOC_ID and REVISION_NO
 * from the selected tree nodes and pass them to the document, print and scan services; the bulk
 * paths collect every selected node. All of them share form state: oDsBOMHdr, BOM_ID,
 * iParentBomId, iGenoKey, oTools and the form-level sErr field. Most handlers catch exceptions,
 * show a message and log through oTools.ErrorLog in a nested try, so a failure while logging is
 * swallowed.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraNavBar;
using Utilities;

namespace BOM
{
    public partial class frmBOMPropertyValues : Form
    {
        /// <summary>
        /// Works out iIsUpdatable (1 means editable, 0 means read-only) from BOM_STATUS in the
        /// first header row. For status 0, the workflow decides, with edit security as a fallback.
        /// Status 1 uses edit security only, and status 2 is always read-only. It then loads the
        /// custom characteristic values and shows them in a borderless child form that fills
        /// tpBOMCustomProperties. For example, status 1 with no Edit right gives 0, so the grid is
        /// read-only.
        /// </summary>
        private void ShowCustomProperties()
        {
            int iRowId = -1;
            string sErr = string.Empty;
            // HasWorkFlow fills bIsExistingRevisionUpdatable and iCount through ref, and the
            // branches below read them.
            bool bIsExistingRevisionUpdatable = false;
            int iCount = 1;
            bool IsCurrUserInActiveStage = false;
            // Starts at 1, so a missing header row, an empty status or any status other than 0, 1
            // or 2 leaves the values editable; each branch can only lower it to 0.
            int iIsUpdatable = 1;
            // Stays 0 when the header has no row or BOM_USAGE_ID is empty, and 0 is then passed to
            // ShowCustomCharValues.
            int iUsageId = 0;

            DataSet dsCustomCharValues = null;
            // Both helpers take oTools by reference and are set to null in the finally block.
            Workflow.cWorkFlow cW = new Workflow.cWorkFlow(ref oTools);
            WSecurity.CSecurity oSec = new WSecurity.CSecurity(ref oTools);
            try
            {
                // The emptiness check keeps Convert.ToInt32 from running on an empty status; a
                // non-numeric status would still throw and reach the catch below.
                if (oDsBOMHdr != null && oDsBOMHdr.Tables.Count > 0 && oDsBOMHdr.Tables[0].Rows.Count > 0 && oDsBOMHdr.Tables[0].Rows[0]["BOM_STATUS"].ToString() != string.Empty)
                {
                    if (Convert.ToInt32(oDsBOMHdr.Tables[0].Rows[0]["BOM_STATUS"].ToString()) == 0)
                    {
                        // The workflow checks run only when HasWorkFlow returns a positive value;
                        // otherwise status 0 stays editable.
                        if (cW.HasWorkFlow(BOM_ID, "BOM", ref bIsExistingRevisionUpdatable, ref iCount, ref sErr) > 0)
                        {
                            // With an updatable revision and iCount of 0, the user must be in the
                            // active stage. A positive iRowId with IsCurrUserInActiveStage false
                            // makes it read-only, and an iRowId of 0 or less leaves it editable.
                            if (bIsExistingRevisionUpdatable && iCount == 0)
                            {
                                // Clears the values left by HasWorkFlow, so the stage lookup
                                // starts from a fresh row id and message.
                                iRowId = -1; sErr = string.Empty;
                                iRowId = cW.CurrUsrInActStage(BOM_ID, "BOM", ref IsCurrUserInActiveStage, ref sErr);
                                if (iRowId > 0 && (!IsCurrUserInActiveStage))
                                {
                                    iIsUpdatable = 0;
                                }
                            }
                            // When the workflow reports that the revision is not updatable, the
                            // Edit security right decides instead; this can run after the stage
                            // check above has already set 0.
                            if (!bIsExistingRevisionUpdatable)
                            {
                                bool bIsEditable = oSec.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.BOM, BOM_ID, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.Edit, ref sErr);
                                if (!bIsEditable)
                                {
                                    iIsUpdatable = 0;
                                }
                            }
                        }
                    }
                    else if (Convert.ToInt32(oDsBOMHdr.Tables[0].Rows[0]["BOM_STATUS"].ToString()) == 1)
                    {
                        // Status 1 skips the workflow and depends only on the user's Edit right on
                        // this BOM.
                        bool bIsEditable = oSec.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.BOM, BOM_ID, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.Edit, ref sErr);
                        if (!bIsEditable)
                        {
                            iIsUpdatable = 0;
                        }
                    }
                    else if (Convert.ToInt32(oDsBOMHdr.Tables[0].Rows[0]["BOM_STATUS"].ToString()) == 2)
                    {
                        // Status 2 is read-only for every user, with no security call.
                        iIsUpdatable = 0;
                    }
                }
                // An empty DataSet that ShowCustomCharValues fills through ref and that later
                // becomes the child form's data source.
                dsCustomCharValues = new DataSet();
                CustomProperties.Custom oCustom = new CustomProperties.Custom(ref oTools);
                // Uses the same guard shape as the status check, so an empty usage id keeps
                // iUsageId at 0 instead of throwing.
                if (oDsBOMHdr != null && oDsBOMHdr.Tables.Count > 0 && oDsBOMHdr.Tables[0].Rows.Count > 0 && oDsBOMHdr.Tables[0].Rows[0]["BOM_USAGE_ID"].ToString() != string.Empty)
                {
                    iUsageId = Convert.ToInt32(oDsBOMHdr.Tables[0].Rows[0]["BOM_USAGE_ID"].ToString());
                }
                //To set the IsRowUpdatable property
                iRowId = oCustom.ShowCustomCharValues(iUsageId, BOM_ID, 502, 0, ref dsCustomCharValues, iIsUpdatable, 1, false, ref sErr, false, false);
                // The child form gets the same object id, object type and updatable flag that were
                // passed to ShowCustomCharValues, so the loaded rows and the form's edit mode
                // agree.
                CustomProperties.frmCUstomCharValues ofrmOldCustomCharValues;
                ofrmOldCustomCharValues = new CustomProperties.frmCUstomCharValues(ref oTools);
                // TopLevel must be false before Parent is set, because WinForms rejects a
                // top-level form as a child control.
                ofrmOldCustomCharValues.TopLevel = false;
                ofrmOldCustomCharValues.FormBorderStyle = FormBorderStyle.None;
                ofrmOldCustomCharValues.Parent = tpBOMCustomProperties;
                ofrmOldCustomCharValues.ObjectId = BOM_ID;
                ofrmOldCustomCharValues.ObjectType = 502;
                ofrmOldCustomCharValues.IsUpdatable = iIsUpdatable;
                // Marks the child form as hosted by this form; it is set before the data source
                // and before Show.
                ofrmOldCustomCharValues.IsFromBOMPropertyValues = 1;
                ofrmOldCustomCharValues.Datasourse = dsCustomCharValues;
                //Show form
                ofrmOldCustomCharValues.Dock = DockStyle.Fill;
                // Brings the new child form above any controls already on the tab page, including
                // one from an earlier call.
                ofrmOldCustomCharValues.BringToFront();
                ofrmOldCustomCharValues.Show();
            }
            catch (Exception oExc)
            {
                // Combines the localized M_1269 text with the exception text. Logging runs in its
                // own try, so a failure there cannot hide the first error.
                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1269"), 2100229, true) + "\n\n" + oExc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(oExc.ToString(), (oExc).Message, "", this.Name, "BOM");
                }
                catch { }
            }
            finally { cW = null; oSec = null; }
        }
        /// <summary>
        /// Opens the details of the first selected document. An empty selection returns at once,
        /// and an IDOC_ID that fails to parse leaves iDocId at 0, so nothing opens.
        /// </summary>
        private void xtlDocs_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                int iDocId = 0;
                if (xtlDocs.Selection.Count < 1) return;
                int.TryParse(xtlDocs.Selection[0]["IDOC_ID"].ToString(), out iDocId);
                if (iDocId > 0) oTools.ShowDocDetails(iDocId);
            }
            catch (Exception oExc)
            {
                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1269"), 2100229, true) + "\n\n" + oExc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(oExc.ToString(), (oExc).Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }
        /// <summary>
        /// A thin wrapper around BulkPrint, which handles and logs its own errors.
        /// </summary>
        private void tsmBulkPrint_Click(object sender, EventArgs e)
        {
            try
            {
                BulkPrint();
            }
            catch (Exception oExc)
            {
                MessageBox.Show(oExc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(oExc.ToString(), (oExc).Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }
        /// <summary>
        /// Collects IDOC_ID and REVISION_NO from each selected node and sends them to Print_Bulk.
        /// When it returns 1, the returned table is cut down to the documents the user may not
        /// print, and these are offered in a help grid. Any other result shows sSName as a warning.
        /// The status text and wait cursor set here are reset in finally, including on the early
        /// returns.
        /// </summary>
        private void BulkPrint()
        {
            int iErr = -1;
            string sSName = "";
            string sErrMsg = "";
            DataSet oDS = new DataSet();
            ArrayList values = new ArrayList();
            oTools.Msg("Initialising");
            Cursor.Current = Cursors.WaitCursor;
            ArrayList alRevNo = new ArrayList();
            try
            {

                // An empty tree returns silently; a tree with nodes but no selection shows M_2830
                // instead.
                if (xtlDocs.Nodes.Count == 0) return;
                if (xtlDocs.Selection.Count == 0)
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_2830"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // values and alRevNo are filled in step, so index i of each list describes the
                // same selected node.
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode oNode in xtlDocs.Selection)
                {
                    values.Capacity = values.Capacity + 1;
                    values.Add(oNode["IDOC_ID"].ToString());
                    alRevNo.Add(oNode["REVISION_NO"].ToString());
                }
                Document.DocumentTools docTool = new Document.DocumentTools(ref oTools);
                // oDS and sSName come back through ref. On a result other than 1, sSName holds the
                // text that the else branch shows.
                iErr = docTool.Print_Bulk(values, alRevNo, ref oDS, ref sSName);
                if (iErr == 1)
                {
                    if (oDS != null)
                    {
                        if (oDS.Tables.Count > 0)
                        {
                            if (oDS.Tables[0].Rows.Count > 0)
                            {
                                //In case of bulk printing some objects are returned. Rows flagged as permitted
                                //are deleted, so that only the documents the current user may not print remain.
                                foreach (DataRow dr1 in oDS.Tables[0].Rows)
                                {
                                    // Delete only marks the row. AcceptChanges below drops the
                                    // marked rows, so the count afterward covers only the rows
                                    // that are not permitted. For example, 5 returned rows with 3
                                    // flagged "1" leave 2 rows, and the prompt appears.
                                    if (dr1["IS_PERMITTED"].ToString().Trim().Equals("1"))
                                    {
                                        dr1.Delete();
                                    }
                                }
                                oDS.AcceptChanges();
                                if (oDS.Tables[0].Rows.Count > 0)
                                {
                                    sErrMsg = "Some of selected documents are not printed due to lack of permission.  Do you want to see the details?";
                                    // Button2 makes No the default, so pressing Enter skips the
                                    // details grid.
                                    if (MessageBox.Show(oTools.GetMessage(sErrMsg, 713026, false), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                    {
                                        sErrMsg = "Some of selected documents are not printed due to lack of permission\r\nDetails of the documents, which are not printed is given below\r\nPlease have a note that permission are granted based on Document genealogy";
                                        // Drops the internal columns before display. Each named
                                        // column must exist in the returned table, or Remove
                                        // throws and the catch below reports the error.
                                        oDS.Tables[0].Columns.Remove("DOC_STATUS");
                                        oDS.Tables[0].Columns.Remove("ORIGINAL_F_NAME");
                                        oDS.Tables[0].Columns.Remove("PRINT_FROM");
                                        oDS.Tables[0].Columns.Remove("WATER_MARK");
                                        oDS.Tables[0].Columns.Remove("IS_PERMITTED");
                                        oDS.Tables[0].Columns.Remove("GENO_KEY");
                                        oDS.AcceptChanges();

                                        // Renames the columns to readable headers. A missing
                                        // column here gives a null column and throws, which also
                                        // ends in the catch.
                                        oDS.Tables[0].Columns["DOC_NO"].ColumnName = "Document Number";
                                        oDS.Tables[0].Columns["DOC_DESCRIPTION"].ColumnName = "Document Description";
                                        oDS.Tables[0].Columns["GENEALOGY_STRING"].ColumnName = "Document Genealogy";
                                        oDS.Tables[0].Columns["VERSION_NO"].ColumnName = "Version Number";
                                        oDS.Tables[0].Columns["FILE_ID"].ColumnName = "File ID";
                                        oDS.Tables[0].Columns["REVISION_NO"].ColumnName = "Revision Number";
                                        oDS.AcceptChanges();

                                        // IDOC_ID is kept hidden from renaming and used as the key
                                        // column of frmHelpGrid. Setting it as the primary key
                                        // requires unique IDOC_ID values in the remaining rows.
                                        oDS.Tables[0].PrimaryKey = new DataColumn[] { oDS.Tables[0].Columns["IDOC_ID"] };
                                        oDS.AcceptChanges();
                                        Utilities.frmHelpGrid ofrmHelpGrid = new Utilities.frmHelpGrid(oTools.GetMessage(sErrMsg, 713034, false), oDS, "IDOC_ID");
                                        ofrmHelpGrid.ShowDialog();
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Print_Bulk returned something other than 1, so sSName carries its message.
                    MessageBox.Show(sSName, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception oExc)
            {
                MessageBox.Show(oExc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(oExc.ToString(), (oExc).Message, "", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                // Clears the status text and restores the cursor on every path.
                oTools.Msg();
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Checks CheckExtendedObjects first. A -1 result blocks the action with its own message
        /// or, if that message is empty, with M_5207. Otherwise it opens the reassign-resources
        /// dialog for iParentBomId and iGenoKey, not BOM_ID. A result below 1 from the dialog shows
        /// sErr. Exceptions are logged before they are shown.
        /// </summary>
        private void navBarItemReassignResource_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            DocumentTools oDocTools = new DocumentTools(ref oTools);
            Workflow.cWorkFlow oCWorkflow = null;
            string sErr = string.Empty;
            int iErr = -1;
            try
            {
                string sErrs = string.Empty;
                // The gate is keyed by the BOM object type, an action text and BOM_ID; sErrs
                // receives the reason for blocking.
                iErr = oDocTools.CheckExtendedObjects((int)Shared.NucleusEnumerators.Nucleus_Objects.BOM,
                        "Reassign Resources to", BOM_ID, ref sErrs);
                if (iErr == -1)
                {
                    if (sErrs.Length > 0)
                    {
                        sErr = sErrs;
                        throw new Exception(sErr);
                    }
                    else
                    {
                        sErr = WMsg.MsgManager.GetMessage("M_5207");
                        throw new Exception(sErr);
                    }
                }

                // The workflow helper is created only after the gate passes, and it is released in
                // finally.
                oCWorkflow = new Workflow.cWorkFlow(ref oTools);
                iErr = oCWorkflow.ShowReassignResources(oTools.LoginName, iParentBomId
                        , iGenoKey, Shared.Enumerators.ObjectType.BOM, ref sErr);
                if (iErr < 1)
                {
                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception oExc)
            {
                try
                {
                    oTools.ErrorLog(oExc.ToString(), (oExc).Message, "nbiReassignResource_LinkClicked", this.Name, "PartMaster");
                }
                catch { }
                MessageBox.Show(oExc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
                oCWorkflow = null;
            }
        }
        /// <summary>
        /// A thin wrapper around BulkUpdate, which handles and logs its own errors.
        /// </summary>
        private void tsmupdateDocumentDetails_Click(object sender, EventArgs e)
        {
            try
            {
                BulkUpdate();
            }
            catch (Exception oExc)
            {
                MessageBox.Show(oExc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(oExc.ToString(), (oExc).Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }
        /// <summary>
        /// Branches on the number of selected document nodes. No selection shows M_2831 and returns
        /// without a refresh. One node opens its document details. Several nodes open
        /// frmBulkDocumentUpdate as a modal dialog with their ids. After either of the last two
        /// paths, FillBOMDocuments reloads the document tree so the edits show.
        /// </summary>
        private void BulkUpdate()
        {
            List<int> IDocIDList = new List<int>();
            oTools.Msg("Initialising");
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (xtlDocs.Nodes.Count == 0) return;
                if (xtlDocs.Selection.Count == 0)
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_2831"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                else if (xtlDocs.Selection.Count == 1)
                {
                    int iDocId = 0;
                    if (xtlDocs.Selection.Count < 1) return;
                    // TryParse leaves 0 for an unparsable id, which the positive check then skips.
                    int.TryParse(xtlDocs.Selection[0]["IDOC_ID"].ToString(), out iDocId);
                    if (iDocId > 0) oTools.ShowDocDetails(iDocId);
                }
                else
                {
                    foreach (DevExpress.XtraTreeList.Nodes.TreeListNode oNode in xtlDocs.Selection)
                    {
                        // Convert.ToInt32 throws on an empty or non-numeric IDOC_ID, so one bad
                        // node stops the bulk update before the dialog opens; the catch reports
                        // it.
                        IDocIDList.Add(Convert.ToInt32(oNode["IDOC_ID"].ToString()));
                    }
                    if (IDocIDList.Count > 0)
                    {
                        Document.frmBulkDocumentUpdate Df = new Document.frmBulkDocumentUpdate(ref oTools);
                        if (Df == null)
                        {
                            Df = new Document.frmBulkDocumentUpdate(ref oTools);
                        }
                        else
                        {
                            if (Df.IsDisposed)
                            {
                                Df = new Document.frmBulkDocumentUpdate(ref oTools);
                            }
                        }
                        // The dialog receives the ids in selection order.
                        Df.DocIDList = IDocIDList;
                        Df.WindowState = FormWindowState.Normal;
                        Df.StartPosition = FormStartPosition.CenterScreen;
                        Df.MaximizeBox = false;
                        Df.MinimizeBox = false;
                        // ShowDialog blocks until the dialog closes. A form shown modally is not
                        // disposed when it closes, so Dispose is called here.
                        Df.ShowDialog();
                        Df.Dispose();
                        Df = null;
                    }
                }
                // Reloads the documents of iParentBomId; an exception earlier in the try skips
                // this refresh.
                FillBOMDocuments(iParentBomId);
            }
            catch (Exception oExc)
            {
                MessageBox.Show(oExc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(oExc.ToString(), (oExc).Message, "", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                oTools.Msg();
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Opens part details for the first selected BOM row when CHILD_PART_ID is non-empty,
        /// passing PART_NO and the parsed id. A non-numeric id throws into the catch.
        /// </summary>
        private void xtlBOM_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (xtlBOM.Selection.Count == 0) return;
                if (xtlBOM.Selection[0]["CHILD_PART_ID"].ToString() != "")
                {
                    ShowPartDetails(xtlBOM.Selection[0]["PART_NO"].ToString(), Convert.ToInt32(xtlBOM.Selection[0]["CHILD_PART_ID"].ToString()));
                }
            }
            catch (Exception oExc)
            {
                MessageBox.Show(oExc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(oExc.ToString(), (oExc).Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }
        /// <summary>
        /// Opens the single selected document with the Open With action, passing -1 for the two
        /// further arguments. Several selected nodes return silently, and an id below 1 shows
        /// M_3354.
        /// </summary>
        private void tsmOPenWith_Click(object sender, EventArgs e)
        {
            try
            {
                int iDocId = -1;
                string sErr = string.Empty;

                if (xtlDocs.Nodes.Count == 0) return;
                // Scrolls the first selected node into view before the selection count is checked.
                if (xtlDocs.Selection[0] != null) xtlDocs.MakeNodeVisible(xtlDocs.Selection[0]);
                if (xtlDocs.Selection.Count != 1)
                {
                    return;
                }
                int.TryParse(xtlDocs.Selection[0]["IDOC_ID"].ToString(), out iDocId);
                if (iDocId < 1)
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_3354"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                Document.DocumentTools oDocumentTools = new Document.DocumentTools(ref oTools);
                oDocumentTools.DocumentOpenWith(iDocId, -1, -1, ref sErr);
            }
            catch (Exception oExc)
            {
                MessageBox.Show(oExc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try
                {
                    oTools.ErrorLog(oExc.ToString(), (oExc).Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }
        /// <summary>
        /// Runs before the context menu opens and enables tsmOPenWith only for exactly one selected
        /// node with a positive id for which CheckRightForOpenWith returns 1. An empty tree returns
        /// without changing Enabled, so it keeps its last state.
        /// </summary>
        private void mnuBOM_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                int iDocId = -1;
                string sErr = string.Empty;
                if (xtlDocs.Nodes.Count == 0) return;
                if (xtlDocs.Selection[0] != null) xtlDocs.MakeNodeVisible(xtlDocs.Selection[0]);
                if (xtlDocs.Selection.Count != 1)
                {
                    tsmOPenWith.Enabled = false;
                    return;
                }
                int.TryParse(xtlDocs.Selection[0]["IDOC_ID"].ToString(), out iDocId);
                if (iDocId < 1)
                {
                    tsmOPenWith.Enabled = false;
                    return;
                }
                Document.DocumentTools oDocumentTools = new Document.DocumentTools(ref oTools);
                if (oDocumentTools.CheckRightForOpenWith(iDocId, -1, -1, ref sErr) == 1)
                {
                    tsmOPenWith.Enabled = true;
                }
                else
                    tsmOPenWith.Enabled = false;
            }
            catch (Exception oExc)
            {
                MessageBox.Show(oExc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try
                {
                    oTools.ErrorLog(oExc.ToString(), (oExc).Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }
        private void navBarItemTaskWorkflow_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // Delegates to ShowConnectedTasksWorkflow, which handles its own errors.
            ShowConnectedTasksWorkflow();
        }
        /// <summary>
        /// Turns every failure into an exception. A -1 from the extended-objects gate, a failed
        /// task lookup, a task id that is not positive, or a failed ShowWorkFlow all end in the
        /// catch. On success it opens the workflow of the linked task on the ProcessPlan tab with
        /// the object type "TSK".
        /// </summary>
        private void ShowConnectedTasksWorkflow()
        {
            DocumentTools oDocTools = new DocumentTools(ref oTools);
            try
            {
                string sErr = string.Empty;
                int iErr = -1;
                iErr = oDocTools.CheckExtendedObjects((int)Shared.NucleusEnumerators.Nucleus_Objects.BOM,
                        Shared.Enumerators.BOM_Actions.Workflow.ToString(), BOM_ID, ref sErr);
                if (iErr == -1)
                {
                    if (sErr.Length > 0)
                    {
                        // The local sErr hides the form field, so this.sErr is used to store the
                        // message on the form.
                        this.sErr = sErr;
                        throw new Exception(this.sErr);
                    }
                    else
                    {
                        this.sErr = WMsg.MsgManager.GetMessage("M_5207");
                        throw new Exception(this.sErr);
                    }
                }
                int iTaskId = -1;
                string sOut = string.Empty;
                // WBSPublicTools is created on first use and kept in oWBSTools for later calls.
                if (oWBSTools == null) oWBSTools = new WBSPublicTools(ref oTools);
                if (oWBSTools.Get_Task_ID_LinkItem(BOM_ID, ref iTaskId, "BOM", ref sOut) < 1) throw new Exception(sOut);
                if (!(iTaskId > 0)) throw new Exception("This BOM is not linked to any tasks");
                Workflow.CommonSearch cmnSearch = new Workflow.CommonSearch(ref oTools);
                if (cmnSearch.ShowWorkFlow(Workflow.cWorkFlow.DefaultWorkflowTab.ProcessPlan, iTaskId, "TSK", ref sOut) < 1) throw new Exception(sOut);
            }
            catch (Exception oExc)
            {
                // A blank message is only logged. For example, if Get_Task_ID_LinkItem fails with
                // an empty sOut, no message box appears.
                if (oExc.Message.Trim() != "")
                {
                    MessageBox.Show(oExc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                try
                {
                    oTools.ErrorLog(oExc.ToString(), (oExc).Message, " ", this.Name, "BOM");
                }
                catch { }
            }
        }
        private void nbiHelp_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            oTools.ShowHelp_Event();
        }
        private void btnWeight_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Errors while minimizing are logged only, and no message is shown.
        /// </summary>
        private void tsbMinimize_Click(object sender, EventArgs e)
        {
            try
            {
                WindowState = FormWindowState.Minimized;
            }
            catch (Exception exec)
            {
                try
                {
                    oTools.ErrorLog(exec.ToString(), (exec).Message, "tsbMinimize_Click", this.Name, "frmBOMPropertyValues");
                }
                catch { }
            }
        }

        /// <summary>
        /// Errors while restoring the window are logged only.
        /// </summary>
        private void tsbRestore_Click(object sender, EventArgs e)
        {
            try
            {
                WindowState = FormWindowState.Normal;
            }
            catch (Exception exec)
            {
                try
                {
                    oTools.ErrorLog(exec.ToString(), (exec).Message, "tsbRestore_Click", this.Name, "frmBOMPropertyValues");
                }
                catch { }
            }
        }

        /// <summary>
        /// Close runs the form's closing events; an exception from them is logged here rather than
        /// shown.
        /// </summary>
        private void tsbClose_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception exec)
            {
                try
                {
                    oTools.ErrorLog(exec.ToString(), (exec).Message, "tsbClose_Click", this.Name, "frmBOMPropertyValues");
                }
                catch { }
            }
        }
        /// <summary>
        /// Reads the status, BOM_ID and category from the first header row. BOM_CATEGORY_ID 0
        /// selects FG, and any other value selects RM. It fetches the geno key for that category
        /// and opens the item details in MODIFY mode when the status is non-zero, or VIEW mode when
        /// it is 0. A missing header row shows M_1332.
        /// </summary>
        private void nbiViewItemDetails_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            BOMUtilities Br = new BOMUtilities(ref oTools);
            int iStatus = 0;
            // This local hides the form's iParentBomId and is filled from BOM_ID in the header
            // row.
            int iParentBomId = 0;
            DataSet dsGetBomAttributes = new DataSet();
            WBizLogics.CEnum.BOMCategory bc = WBizLogics.CEnum.BOMCategory.RM;
            int iBOMCateGegoKey = 0;
            bool IsBOmReleased = false;
            try
            {
                // Clears the form-level sErr, because GetBOMCategoryGenoKey writes its message
                // into it.
                sErr = string.Empty;
                if ((oDsBOMHdr != null) && (oDsBOMHdr.Tables.Count > 0) && (oDsBOMHdr.Tables[0].Rows.Count > 0))
                {
                    // The flag on Br is set before ShowItemDetails is called.
                    Br.iForGetiingChildItemDetails = 1;
                    // Unlike ShowCustomProperties, an empty BOM_STATUS is not checked for here, so
                    // Convert.ToInt32 throws and the catch reports it.
                    iStatus = Convert.ToInt32(oDsBOMHdr.Tables[0].Rows[0]["BOM_STATUS"].ToString());
                    // TryParse leaves iParentBomId at 0 when BOM_ID cannot be parsed.
                    int.TryParse(oDsBOMHdr.Tables[0].Rows[0]["BOM_ID"].ToString(), out iParentBomId);
                    if (Convert.ToInt32(oDsBOMHdr.Tables[0].Rows[0]["BOM_CATEGORY_ID"].ToString()) == 0)
                    {
                        bc = WBizLogics.CEnum.BOMCategory.FG;
                        // A -1 result means no key was found; sErr is shown and nothing opens.
                        if ((int)oCBOM.GetBOMCategoryGenoKey(ref iBOMCateGegoKey, bc, ref sErr) == -1)
                        {
                            MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    }
                    else
                    {
                        bc = WBizLogics.CEnum.BOMCategory.RM;
                        if ((int)oCBOM.GetBOMCategoryGenoKey(ref iBOMCateGegoKey, bc, ref sErr) == -1)
                        {
                            MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    }
                    // Cleared again so a message shown below comes only from ShowItemDetails.
                    sErr = String.Empty;
                    if (iStatus != 0)
                    {
                        if (Br.ShowItemDetails(bc, iBOMCateGegoKey, iStatus, iParentBomId, 0, dsGetBomAttributes, WBizLogics.CEnum.Action.MODIFY, ref IsBOmReleased, ref sErr) == -1)
                        {
                            // A -1 result with an empty sErr shows nothing.
                            if (sErr != "") MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        if (Br.ShowItemDetails(bc, iBOMCateGegoKey, iStatus, iParentBomId, 0, dsGetBomAttributes, WBizLogics.CEnum.Action.VIEW, ref IsBOmReleased, ref sErr) == -1)
                        {
                            if (sErr != "") MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
                else
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_1332"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception oExc)
            {
                MessageBox.Show(oExc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(oExc.ToString(), (oExc).Message, "", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                dsGetBomAttributes = null;
            }
        }
        /// <summary>
        /// Returns at once with no nodes or no selection. Several nodes go to BulkPrintRequest, and
        /// a result other than 1 is raised as an exception carrying sErr. A single node sends one
        /// print request and then reports either the cancel message M_2313 or the confirmation
        /// M_3065, depending on PM.bCancelClick.
        /// </summary>
        private void tsmPrintRequest_Click(object sender, EventArgs e)
        {
            int Docid = -1;
            int defaultRevision = -1;
            int Status = -1;
            // The form-level sErr is cleared because it is passed by ref to the request calls.
            sErr = String.Empty;
            try
            {
                if (xtlDocs.Nodes.Count == 0 || xtlDocs.Selection.Count == 0) return;

                if (xtlDocs.Selection.Count > 1)
                {
                    //Multi
                    Status = BulkPrintRequest(ref sErr);
                    if (Status != 1) throw new Exception(sErr);
                }
                else if (xtlDocs.Selection.Count == 1)
                {
                    // TryParse sets the result to 0 when parsing fails, so a bad IDOC_ID sends id
                    // 0, not the initial -1.
                    int.TryParse(xtlDocs.Selection[0]["IDOC_ID"].ToString(), out Docid);
                    int.TryParse(xtlDocs.Selection[0]["REVISION_NO"].ToString(), out defaultRevision);

                    Document.PrintManager PM = new Document.PrintManager(ref oTools);
                    Status = PM.SendPrintRequest(Docid, defaultRevision, ref sErr);
                    // Any result other than 1 shows sErr when it has text and ends the handler.
                    if (Status != 1)
                    {
                        if (sErr.Length > 0) MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    else if (Status > 0)
                    {
                        Document.frmPrintRequest frm = new Document.frmPrintRequest(ref oTools);
                        // bCancelClick is read from the print manager after the request, to choose
                        // between the two messages.
                        if (PM.bCancelClick)
                        {
                            MessageBox.Show(WMsg.MsgManager.GetMessage("M_2313"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show(WMsg.MsgManager.GetMessage("M_3065"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }
        /// <summary>
        /// Mirrors the print request. Several nodes go to BulkScanRequest, where a result other
        /// than 1 becomes an exception. A single node sends one scan request and shows M_3199 on
        /// success, or sErr when the call fails with a non-empty message.
        /// </summary>
        private void tsmScanRequest_Click(object sender, EventArgs e)
        {
            int Docid = -1;
            int defaultRevision = -1;
            int Status = -1;
            sErr = String.Empty;
            Document.ScanManager SM = null;
            try
            {
                if (xtlDocs.Nodes.Count == 0 || xtlDocs.Selection.Count == 0) return;
                if (xtlDocs.Selection.Count > 1)
                {
                    //Multi
                    Status = BulkScanRequest(ref sErr);
                    if (Status != 1) throw new Exception(sErr);
                }
                else if (xtlDocs.Selection.Count == 1)
                {
                    // TryParse gives 0 for an unparsable id or revision, and that 0 is passed to
                    // SendScanRequest.
                    int.TryParse(xtlDocs.Selection[0]["IDOC_ID"].ToString(), out Docid);
                    int.TryParse(xtlDocs.Selection[0]["REVISION_NO"].ToString(), out defaultRevision);

                    SM = new Document.ScanManager(ref oTools);
                    Status = SM.SendScanRequest(Docid, defaultRevision, ref sErr);
                    if (Status != 1)
                    {
                        if (sErr.Length > 0) MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (Status == 1)
                    {
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_3199"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }
    }
}
