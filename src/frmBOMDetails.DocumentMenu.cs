/*
 * Handles the document grid's context menu on the BOM details form. Most menu handlers check that
 * the focused grid view has selected rows, then pass the work to a document routine. Each handler
 * shows any exception in a message box and writes it to the error log, ignoring a failure of the
 * log itself. The routines read the IDOC_ID column of the selected rows and call document, part or
 * workflow tools, which return 1 on success and fill an error string by reference. Routines that
 * can change the part's documents call GetPartDocumentDetails afterwards so the grid reloads.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using WMsg;
using Shared;
using Utilities;

namespace BOM
{
    public partial class frmBOMDetails : Form
    {
        #region Document Context Menu

        /// <summary>
        /// Opens attachment details only when the focused view reports at least one selected row.
        /// The view is cast with "as", so a focused view that is not a ColumnView gives null, and
        /// the call on it throws into the catch below rather than doing nothing.
        /// </summary>
        private void cmnuiAttachments_Click(object sender, EventArgs e)
        {
            try
            {
                if ((this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows() != null && (this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows().Length != 0)
                {
                    DocumentDetailsAttachments();
                }
            }
            catch (Exception ex)
            {
                // The user sees the exception message before logging is tried. The inner try
                // swallows logging errors, so this handler never lets an exception reach the menu
                // event.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "cmnuishowDetails_Click", this.Name, "BOM");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same selection guard as the attachments item, passing to DocumentDetailsMarkups for the
        /// selected documents.
        /// </summary>
        private void cmnuimarkups_Click(object sender, System.EventArgs e)
        {
            try
            {
                if ((this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows() != null && (this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows().Length != 0)
                {
                    DocumentDetailsMarkups();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "cmnuishowDetails_Click", this.Name, "BOM");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same selection guard, passing to DocumentDetailsComments. A failure is reported and
        /// logged like the other menu items.
        /// </summary>
        private void cmnuicommentFiles_Click(object sender, System.EventArgs e)
        {
            try
            {
                if ((this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows() != null && (this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows().Length != 0)
                {
                    DocumentDetailsComments();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "cmnuishowDetails_Click", this.Name, "BOM");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same selection guard, passing to DocumentDetailsClientComments. The log entry names this
        /// handler.
        /// </summary>
        private void cmnuiclientComments_Click(object sender, System.EventArgs e)
        {
            try
            {
                if ((this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows() != null && (this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows().Length != 0)
                {
                    DocumentDetailsClientComments();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "cmnuiclientComments_Click", this.Name, "BOM");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same selection guard, passing to DocumentDetailsSquadCheckComments.
        /// </summary>
        private void cmnuisquadCheckComment_Click(object sender, System.EventArgs e)
        {
            try
            {
                if ((this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows() != null && (this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows().Length != 0)
                {
                    DocumentDetailsSquadCheckComments();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "cmnuisquadCheckComment_Click", this.Name, "BOM");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same selection guard, passing to DocumentDetailsSpectorFile.
        /// </summary>
        private void cmnuispecterFiles_Click(object sender, System.EventArgs e)
        {
            try
            {
                if ((this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows() != null && (this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows().Length != 0)
                {
                    DocumentDetailsSpectorFile();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "cmnuispecterFiles_Click", this.Name, "BOM");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Detaches all selected documents from the current part in one call to
        /// PartTools.DetachDocuments. It needs the part id in txtPartNo.Tag and at least one row in
        /// oDsPartDetails. Unless the user cancels at the confirmation or an exception occurs, the
        /// grid is reloaded at the end.
        /// </summary>
        private void cmnuidetach_Click(object sender, EventArgs e)
        {
            int iRetVal = -1;
            int iPartMasterId = -1;
            int[] iaRows = null;
            int iDocId = -1;
            int iGenoKey = -1;
            string sDbErr = string.Empty;
            DataSet odsErr = new DataSet();
            DataSet odsDetails = new DataSet();

            // The detach call receives a one-column table of document ids. Each selected grid row
            // becomes one row here, and duplicates are not removed.
            odsDetails.Tables.Add("Tables 0");
            odsDetails.Tables[0].Columns.Add("IDOC_ID", typeof(int));
            odsDetails.AcceptChanges();

            string sAppLongName = string.Empty;
            int iPartStatus = -1;

            // PartTools is built around the form's shared oTools instance, passed by reference.
            PartMaster.PartTools oPartTools = new PartMaster.PartTools(ref oTools);

            try
            {
                // The Tag holds the part master id as text. With no Tag, the detach is skipped and
                // only the grid refresh after this block runs.
                if (this.txtPartNo.Tag != null && this.txtPartNo.Tag.ToString() != string.Empty)
                {
                    if ((this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows() != null && (this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows().Length != 0)
                    {
                        // GetSelectedRows returns grid row handles. GetDataRow turns each handle
                        // back into its underlying DataRow so its IDOC_ID can be read.
                        iaRows = (this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows();
                        if (iaRows != null && iaRows.Length != 0)
                        {
                            for (int i = 0; i < iaRows.Length; i++)
                            {
                                // int.TryParse sets iDocId to 0 when the cell is not numeric, so
                                // such a row is added with id 0 rather than reusing the previous
                                // row's id.
                                int.TryParse((this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetDataRow(iaRows[i])["IDOC_ID"].ToString(), out iDocId);
                                DataRow dr = odsDetails.Tables[0].NewRow();
                                dr["IDOC_ID"] = iDocId;
                                odsDetails.Tables[0].Rows.Add(dr);
                            }
                        }

                        // Commits the added rows so the table goes to the detach call with no
                        // pending changes.
                        odsDetails.AcceptChanges();

                        // The part's genotype key and status come from the first row of the loaded
                        // part details. If there is no row, message M_5983 is shown and nothing is
                        // detached.
                        if (this.oDsPartDetails != null && this.oDsPartDetails.Tables.Count > 0 && this.oDsPartDetails.Tables[0].Rows.Count > 0)
                        {
                            // A failed parse leaves each of these values at 0, not at its -1
                            // starting value, so an unparsable Tag reaches DetachDocuments as part
                            // id 0.
                            int.TryParse(this.txtPartNo.Tag.ToString(), out iPartMasterId);
                            int.TryParse(this.oDsPartDetails.Tables[0].Rows[0]["GENO_KEY"].ToString(), out iGenoKey);
                            int.TryParse(this.oDsPartDetails.Tables[0].Rows[0]["PART_STATUS"].ToString(), out iPartStatus);

                            // Bulk Detach Confirmation Message
                            if (MessageBox.Show(MsgManager.GetMessage("M_238"), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                return;

                            // Passes the form's iParentBOMId along with the part values. odsErr
                            // comes back filled with documents that could not be detached, and
                            // sDbErr with the failure text.
                            iRetVal = oPartTools.DetachDocuments(iPartMasterId, iPartStatus, iParentBOMId, iGenoKey, odsDetails, ref odsErr, ref sDbErr);

                            // There are three outcomes. A return of 1 with no error rows gives an
                            // information message. A return of 1 with error rows offers the error
                            // grid. Any other return shows sDbErr as a warning.
                            if (iRetVal == 1 && (odsErr == null || odsErr.Tables.Count == 0 || odsErr.Tables[0].Rows.Count == 0))
                            {
                                MessageBox.Show(MsgManager.GetMessage("M_3407"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else if (iRetVal == 1 && odsErr != null && odsErr.Tables.Count > 0 && odsErr.Tables[0].Rows.Count > 0)
                            {
                                // The default button is No (Button2), so pressing Enter skips the
                                // error grid. Choosing Yes lists the failed documents in
                                // frmHelpGrid keyed on IDOC_ID.
                                if (MessageBox.Show(MsgManager.GetMessage("M_3534"), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                {
                                    frmHelpGrid oHelpGrid = new frmHelpGrid("PART: DOCUMENT DETACH ERROR", odsErr, "IDOC_ID");
                                    oHelpGrid.ShowDialog();
                                }
                            }
                            else if (iRetVal != 1)
                            {
                                MessageBox.Show(sDbErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        else
                        {
                            MessageBox.Show(MsgManager.GetMessage("M_5983"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }

                // Runs whenever detach was not cancelled and no exception occurred, including when
                // the Tag was empty or nothing was selected. This keeps the grid in step after a
                // partial detach.
                GetPartDocumentDetails();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "DetachDocuments", this.Name, "BOM");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same selection guard, passing to RemoveDocument for the selected documents.
        /// </summary>
        private void cmnuidelete_Click(object sender, System.EventArgs e)
        {
            try
            {
                if ((this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows() != null && (this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows().Length != 0)
                {
                    RemoveDocument();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "cmnuishowDetails_Click", this.Name, "BOM");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same selection guard, passing to DocumentCheckOut.
        /// </summary>
        private void cmnuicheckOut_Click(object sender, EventArgs e)
        {
            try
            {
                if ((this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows() != null && (this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows().Length != 0)
                {
                    DocumentCheckOut();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "cmnuicheckOut_Click", this.Name, "BOM");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// No selection guard here, because DocumentCheckIn reads the selection itself and returns
        /// when it is empty.
        /// </summary>
        private void cmnuicheckIn_Click(object sender, System.EventArgs e)
        {
            try
            {
                DocumentCheckIn();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "cmnuicheckIn_Click", this.Name, "BOM");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Passes straight to ReplaceDocuments with no selection check in this handler.
        /// </summary>
        private void cmnuireplace_Click(object sender, EventArgs e)
        {
            try
            {
                ReplaceDocuments();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "cmnuiview_Click", this.Name, "BOM");
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Passes straight to DocumentCopyOut, which decides between the single-document and bulk
        /// copy from the selection count.
        /// </summary>
        private void cmnuicopyOut_Click(object sender, System.EventArgs e)
        {
            try
            {
                DocumentCopyOut();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "cmnuicheckIn_Click", this.Name, "BOM");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Passes straight to DocumentView, which opens only the first selected document.
        /// </summary>
        private void cmnuiview_Click(object sender, EventArgs e)
        {
            try
            {
                DocumentView();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "cmnuiview_Click", this.Name, "BOM");
                }
                catch
                {

                }
            }
        }

        #endregion

        #region Revise
	/// <summary>
	/// Takes the IDOC_ID of the first selected row only and hands it to oTools.Show_Cn. Exceptions
	/// are logged but not shown to the user, unlike the context menu handlers above.
	/// </summary>
	private void reviseForMinorChangesToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            int iDocId = 0;
            string sDbError = string.Empty;
            Workflow.CommonSearch oSearch = new Workflow.CommonSearch(ref oTools);
            Document.DocumentTools oDocTools = new Document.DocumentTools(ref oTools);

            DataSet oDsDoc = new DataSet();

            try
            {
                int[] iSel = (this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows();
                if (iSel != null && iSel.Length != 0)
                {
                    // A non-numeric IDOC_ID parses to 0, and that 0 is passed on as the document
                    // id.
                    int.TryParse((this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetDataRow(iSel[0])["IDOC_ID"].ToString(), out iDocId);
                    oTools.Show_Cn(iDocId, -999);
                }
            }
            catch (Exception Exp)
            {
                try
                {
                    oTools.ErrorLog(Exp.ToString(), Exp.Message, "DocumentView", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                oSearch = null;
            }
        }

        /// <summary>
        /// Takes the first selected document and raises the document change-request event on oTools
        /// with a second argument of 0. Errors are only logged.
        /// </summary>
        private void reviseForMajorChangesToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            int iDocId = 0;
            string sDbError = string.Empty;
            Workflow.CommonSearch oSearch = new Workflow.CommonSearch(ref oTools);
            Document.DocumentTools oDocTools = new Document.DocumentTools(ref oTools);

            DataSet oDsDoc = new DataSet();

            try
            {
                int[] iSel = (this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows();
                if (iSel != null && iSel.Length != 0)
                {
                    int.TryParse((this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetDataRow(iSel[0])["IDOC_ID"].ToString(), out iDocId);
                    oTools.RaiseDocumentCR_Event(iDocId, 0);
                }
            }
            catch (Exception Exp)
            {
                try
                {
                    oTools.ErrorLog(Exp.ToString(), Exp.Message, "DocumentView", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                oSearch = null;
            }
        }
	#endregion Revise

        #region Workflow

        /// <summary>
        /// Passes to AssignWorkflow with no selection check in this handler. A failure is shown and
        /// logged.
        /// </summary>
        private void assignWorkflowToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                AssignWorkflow();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "assignWorkflowToolStripMenuItem_Click", this.Name, "BOM");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Opens the workflow window for the first selected document on the OpenWorkFlow tab, with
        /// the object type "DOC". A return other than 1 shows sDbError. Exceptions are only logged.
        /// </summary>
        private void showWorkflowToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            int iRetVal = -1;
            int iDocId = 0;
            string sDbError = string.Empty;
            Workflow.CommonSearch oSearch = new Workflow.CommonSearch(ref oTools);

            try
            {
                int[] iSel = (this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows();
                if (iSel != null && iSel.Length != 0)
                {
                    int.TryParse((this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetDataRow(iSel[0])["IDOC_ID"].ToString(), out iDocId);
                    iRetVal = oSearch.ShowWorkFlow(Workflow.cWorkFlow.DefaultWorkflowTab.OpenWorkFlow, iDocId, "DOC", ref sDbError);

                    if (iRetVal != 1)
                    {
                        MessageBox.Show(sDbError, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception Exp)
            {
                try
                {
                    oTools.ErrorLog(Exp.ToString(), Exp.Message, "DocumentView", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                oSearch = null;
            }
        }

        /// <summary>
        /// Passes to FlushDocWorkflow. A failure is reported and logged the same way as the assign
        /// item.
        /// </summary>
        private void flushWorkflowToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                FlushDocWorkflow();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "assignWorkflowToolStripMenuItem_Click", this.Name, "BOM");
                }
                catch
                {
                }
            }
        }

        #endregion Workflow

        /// <summary>
        /// Same selection guard as the context menu items, passing to BulkUpdate for the selected
        /// documents.
        /// </summary>
        private void updateDocumentDetailsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if ((this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows() != null && (this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows().Length != 0)
                {
                    BulkUpdate();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "updateDocumentDetailsToolStripMenuItem_Click", this.Name, "BOM");
                }
                catch
                {
                }
            }
        }

        #region Functions

        /// <summary>
        /// Opens the properties of the first selected document through DocumentTools.Show. The grid
        /// reloads only when Show returns 1; otherwise sDbError is shown and the method returns
        /// without a refresh.
        /// </summary>
        private void ShowDocumentDetails()
        {
            string sDbError = string.Empty;
            int iDocId = -1;
            int iDocUdpId = 0;
            int iRetVal = -1;
            Document.DocumentTools oDocTools = new Document.DocumentTools(ref oTools);

            try
            {
                int[] iSel = (this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows();
                if (iSel != null && iSel.Length != 0)
                {
                    int.TryParse((this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetDataRow(iSel[0])["IDOC_ID"].ToString(), out iDocId);
                    // iDocUdpId is passed by reference and may be filled by Show. It is not read
                    // again in this method.
                    iRetVal = oDocTools.Show(iDocId, ref iDocUdpId, ref sDbError, -1, -1);

                    if (iRetVal != 1)
                    {
                        MessageBox.Show(sDbError, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    GetPartDocumentDetails();
                }
            }
            catch (Exception Exp)
            {
                MessageBox.Show(Exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(Exp.ToString(), Exp.Message, "btnProperties_Click", this.Name, "WorkOrder");
                }
                catch { }
            }

            finally
            {
                oDocTools = null;
            }
        }

        /// <summary>
        /// Copies the selected documents out, choosing the path by the selection count. With more
        /// than one row, the distinct ids go to Copy_Bulk. With exactly one row, the document's
        /// existence is checked and then Copy is called. With no selection, nothing happens.
        /// </summary>
        private void DocumentCopyOut()
        {
            int iRetVal = -1;
            int iDocId = -1;
            string sDbError = string.Empty;
            string sDocNumber = string.Empty;
            int[] iSelRows = null;
            bool bResult = false;
            DataSet oDsDetails = new DataSet();
            DataSet odsErr = new DataSet();
            Document.DocumentTools oDocTools = new Document.DocumentTools(ref oTools);
            ArrayList oDocIds = null;

            try
            {
                // A one-column IDOC_ID table, filled with one row per selected grid row,
                // duplicates included.
                oDsDetails.Tables.Add("Table 0");
                oDsDetails.Tables[0].Columns.Add("IDOC_ID", typeof(int));
                oDsDetails.AcceptChanges();

                // The count test is strict: exactly one selected row falls through to the
                // single-copy branch in the else below.
                if ((this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows() != null && (this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows().Length > 1)
                {
                    iSelRows = (this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows();
                    if (iSelRows != null && iSelRows.Length != 0)
                    {
                        oDocIds = new ArrayList();
                        for (int i = 0; i < iSelRows.Length; i++)
                        {
                            int.TryParse((this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetDataRow(iSelRows[i])["IDOC_ID"].ToString(), out iDocId);
                            DataRow drNew = oDsDetails.Tables[0].NewRow();
                            drNew["IDOC_ID"] = iDocId;
                            oDsDetails.Tables[0].Rows.Add(drNew);
                            // ArrayList.Contains compares boxed ints by value, so repeated ids are
                            // dropped. For example, rows with ids 5, 7, 5 give three table rows
                            // but the list [5, 7].
                            if (!oDocIds.Contains(iDocId))
                            {
                                oDocIds.Add(iDocId);
                            }
                        }
                        oDsDetails.AcceptChanges();

                        // Copy_Bulk takes the distinct id list. It fills odsErr with documents
                        // that failed, and may set sDocNumber by reference.
                        iRetVal = oDocTools.Copy_Bulk(oDocIds, ref sDocNumber, ref odsErr, ref sDbError);
                        // A return other than 1 is a failure of the whole call. sDbError is shown
                        // and the per-document error grid is not checked.
                        if (iRetVal != 1)
                        {
                            MessageBox.Show(sDbError, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // These three checks return quietly when there is nothing to report: no
                        // error set, no table, or an empty first table. The error grid opens only
                        // when at least one document failed.
                        if (odsErr == null)
                        {
                            return;
                        }

                        if (odsErr.Tables.Count == 0)
                        {
                            return;
                        }

                        if (odsErr.Tables[0].Rows.Count == 0)
                        {
                            return;
                        }

                        // Lists the failed copies modally, keyed on IDOC_ID, using the same grid
                        // form as the detach errors.
                        frmHelpGrid oHelpGrid = new frmHelpGrid("DOCUMENT COPY ERROR", odsErr, "IDOC_ID");
                        oHelpGrid.ShowDialog();
                    }
                }

                else
                    if ((this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows() != null && (this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows().Length == 1)
                    {
                        iSelRows = (this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows();
                        if (iSelRows != null && iSelRows.Length != 0)
                        {
                            int.TryParse((this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetDataRow(iSelRows[0])["IDOC_ID"].ToString(), out iDocId);
                            // The single-document path first checks that the document exists.
                            // bResult false shows message M_1653 formatted through
                            // oTools.GetMessage, and no copy is made.
                            iRetVal = oDocTools.IsDocumentExists(iDocId, ref bResult, ref sDbError);
                            if (iRetVal != 1)
                            {
                                MessageBox.Show(sDbError, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            if (bResult == false)
                            {
                                MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_1653"), 708090, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            // A failure is shown only when the return is not 1 and sDbError has
                            // text. A failure with an empty error string ends silently.
                            iRetVal = oDocTools.Copy(iDocId, ref sDbError);
                            if (iRetVal != 1 && sDbError != string.Empty)
                            {
                                MessageBox.Show(sDbError, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                    }
            }
            catch (Exception Ex)
            {
                // Unlike the menu handlers, this routine shows exceptions with a warning icon
                // before logging them.
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "DocumentCopyOut", this.Name, " MOM");
                }
                catch { }
            }

            finally
            {
                // Drops the local references to the datasets, tools and id list in every path,
                // including the early returns inside the try.
                iSelRows = null;
                oDsDetails = null;
                odsErr = null;
                oDocTools = null;
                oDocIds = null;
            }
        }

        /// <summary>
        /// Opens a viewer for the first selected document only. When View returns something other
        /// than 1, a message appears only if sDbError contains non-blank text. Exceptions are only
        /// logged.
        /// </summary>
        private void DocumentView()
        {
            int iRetVal = -1;
            int iDocId = 0;
            string sDbError = string.Empty;
            Document.DocumentTools oDocTools = new Document.DocumentTools(ref oTools);

            try
            {
                int[] iSel = (this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows();
                if (iSel != null && iSel.Length != 0)
                {
                    int.TryParse((this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetDataRow(iSel[0])["IDOC_ID"].ToString(), out iDocId);
                    // The two -1 arguments are passed to View as they stand, the same values
                    // ShowDocumentDetails passes to Show.
                    iRetVal = oDocTools.View(iDocId, ref sDbError, -1, -1);
                    if (iRetVal != 1)
                    {
                        if (sDbError.Trim().Length > 0)
                            MessageBox.Show(sDbError, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception Exp)
            {
                try
                {
                    oTools.ErrorLog(Exp.ToString(), Exp.Message, "DocumentView", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                oDocTools = null;
            }
        }

        /// <summary>
        /// Checks documents in, choosing the path by the selection count. With no selection it
        /// returns at once. With more than one row, the distinct ids go to the multiple check-in
        /// dialog. With one row, the document must have a COUT_BY value and still exist before
        /// Checkin is called.
        /// </summary>
        private void DocumentCheckIn()
        {
            int iRetVal = -1;
            int iDocId = -1;
            string sDbError = string.Empty;
            int[] iSelRows=null;
            bool bResult = false;
            DataSet oDsDetails = new DataSet();
            Document.frmMultipleCheckIn ofrm = null;
            Document.DocumentTools oDocTools = new Document.DocumentTools(ref oTools);
            List<int> iDocIds = null;

            try
            {
                if ((this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows() != null && (this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows().Length != 0)
                {
                    iSelRows = (this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows();
                }
                else
                {
                    return;
                }

                // With several rows, ids are collected without duplicates in order of selection. A
                // non-numeric IDOC_ID adds 0 to the list once.
                if (iSelRows != null && iSelRows.Length>1)
                {
                     iDocIds = new List<int>();
                    for (int i = 0; i < iSelRows.Length; i++)
                    {
                        int.TryParse((this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetDataRow(iSelRows[i])["IDOC_ID"].ToString(), out iDocId);
                        if (!iDocIds.Contains(iDocId))
                        {
                            iDocIds.Add(iDocId);
                        }
                    }

                    if (iDocIds.Count == 0)
                    {
                        return;
                    }

                    // The id list is passed by reference to frmMultipleCheckIn, which runs
                    // modally. The grid reloads only when the form reports miOperationStatus 1.
                    ofrm = new Document.frmMultipleCheckIn(ref oTools, ref iDocIds);
                    ofrm.StartPosition = FormStartPosition.CenterScreen;
                    ofrm.ShowDialog();

                    if (ofrm.miOperationStatus == 1)
                    {
                        GetPartDocumentDetails();
                    }
                }
                else
                    if (iSelRows != null && iSelRows.Length == 1)
                    {
                        int.TryParse((this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetDataRow(iSelRows[0])["IDOC_ID"].ToString(), out iDocId);
                        // A single row is accepted only when its COUT_BY cell in the grid is
                        // non-empty. Otherwise message M_5615 is shown and Checkin is not called.
                        if ((this.gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetDataRow(iSelRows[0])["COUT_BY"].ToString() != string.Empty)
                        {
                            // The existence check happens before Checkin. A failed check shows
                            // sDbError, and a false result shows message M_1653.
                            iRetVal = oDocTools.IsDocumentExists(iDocId, ref bResult, ref sDbError);
                            if (iRetVal != 1)
                            {
                                MessageBox.Show(sDbError, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            if (bResult == false)
                            {
                                MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_1653"), 708090, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            // Checkin fills oDsDetails with the document's state. Only a return of
                            // -1 with error text stops here, so other failure values continue to
                            // the dataset check below.
                            iRetVal = oDocTools.Checkin(iDocId, ref oDsDetails, ref sDbError);
                            if (iRetVal == -1 && sDbError != string.Empty)
                            {
                                MessageBox.Show(sDbError, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            // The grid reloads only if the returned first row has an empty
                            // COUT_BY. A missing table, row or column, or a row still carrying
                            // COUT_BY, leaves the grid as it was.
                            if (oDsDetails != null && oDsDetails.Tables.Count > 0 && oDsDetails.Tables[0].Rows.Count > 0 && oDsDetails.Tables[0].Columns.Contains("COUT_BY"))
                            {
                                if (oDsDetails.Tables[0].Rows[0]["COUT_BY"].ToString() == string.Empty)
                                {
                                    GetPartDocumentDetails();
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_5615"), 708090, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
            }
            catch (Exception Ex)
            {
                // Exceptions are shown as warnings and then logged, with any logging failure
                // ignored.
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "DocumentCheckIn", this.Name, " MOM");
                }
                catch { }
            }

            finally
            {
                // Drops the local references in every path, including the early returns.
                iSelRows = null;
                oDsDetails = null;
                oDocTools = null;
                ofrm = null;
                iDocIds = null;
            }
        }

        #endregion Functions
    }
}
