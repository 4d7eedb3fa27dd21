/*
 * Handles the document grid's menu and command-tab actions for the BOM details form. Each routine
 * reads the selected rows of the focused gdcDoc view and pulls IDOC_ID, plus COUT_BY or DOC_NO
 * where it needs them, from their data rows. It then hands the IDs to a freshly built
 * DocumentTools helper that shares this form's oTools. Results come back as an int status and a
 * message string filled by reference, and the routine shows that message, opens a dialog, or
 * reloads the grid through GetPartDocumentDetails. Checkout and replace first require an empty
 * COUT_BY and a document that passes IsDocumentExists with a true status flag. Exceptions are
 * caught inside each routine and written to oTools.ErrorLog, and a failure of the logger itself is
 * swallowed.
 */
using System;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using System.Collections.Generic;

using WMsg;
using Shared;
using Document;




namespace BOM
{
    public partial class frmBOMDetails : Form
    {
        #region " Documents "
        #region " Documents Menu Events "
        /// <summary>
        /// Replaces the document in the first selected row only, and any further selected rows are
        /// ignored. The row must not be checked out (COUT_BY empty), and the document must exist
        /// and report a true check status before Replace_Doc runs. Unlike the single-row checkout
        /// path, a successful replace is not followed by a grid reload.
        /// </summary>
        private void ReplaceDocuments()
        {
            // iCheckOutFlag is reused, first for the status of IsDocumentExists and then for
            // Replace_Doc. For the existence check, 1 is the only value that lets control
            // continue.
            int iCheckOutFlag = -1; int iDocID = -1;
            string sMsg = string.Empty; int[] iRowHandles = null; bool bCheckStatus = false;

            DataSet dsDocuments = new DataSet();
            DataSet dsCheckOutList = new DataSet();
            DataSet dsDocLevels = new DataSet();
            DocumentTools oDocumentTools = new DocumentTools(ref this.oTools);
            frmMultipleReplace frmReplace = null;
            List<int> lDocIDs = null;
            try
            {
                dsDocuments.Tables.Add("Table 0");
                dsDocuments.Tables[0].Columns.Add("IDOC_ID", typeof(int));
                dsDocuments.AcceptChanges();

                // GetSelectedRows is queried twice here and again inside the branch. An empty
                // selection returns before any document call or message.
                if ((this.gdcDoc.FocusedView as ColumnView).GetSelectedRows() != null && (this.gdcDoc.FocusedView as ColumnView).GetSelectedRows().Length > 0)
                {
                    iRowHandles = (this.gdcDoc.FocusedView as ColumnView).GetSelectedRows();
                }
                else { return; }
                if (iRowHandles != null && iRowHandles.Length > 0)
                {
                    // When IDOC_ID is DBNull or not numeric, int.TryParse sets iDocID to 0, since
                    // DBNull.ToString() gives an empty string. That 0 is still sent to
                    // IsDocumentExists.
                    int.TryParse((this.gdcDoc.FocusedView as ColumnView).GetDataRow(iRowHandles[0])["IDOC_ID"].ToString(), out iDocID);

                    // An empty COUT_BY is the condition for going on. Any other value sends
                    // control to the M_829 warning instead.
                    if ((this.gdcDoc.FocusedView as ColumnView).GetDataRow(iRowHandles[0])["COUT_BY"].ToString() == string.Empty)
                    {
                        //Document Exist in Data Base or not

                        iCheckOutFlag = oDocumentTools.IsDocumentExists(iDocID, ref bCheckStatus, ref sMsg);
                        // Any status other than 1 stops here and shows whatever message
                        // IsDocumentExists wrote into sMsg.
                        if (iCheckOutFlag != 1)
                        {
                            MessageBox.Show(sMsg,this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // The call can return status 1 yet leave bCheckStatus false. That case
                        // gets its own M_1653 warning rather than sMsg.
                        if (!bCheckStatus)
                        {
                            MessageBox.Show(this.oTools.GetMessage(MsgManager.GetMessage("M_1653"), 708090, true),this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // Replace_Doc receives dsCheckOutList by reference, but this routine reads
                        // only its status and message.
                        iCheckOutFlag = oDocumentTools.Replace_Doc(iDocID, ref dsCheckOutList, ref sMsg);
                        // A -1 with an empty sMsg is not reported, and the method ends without any
                        // feedback.
                        if (iCheckOutFlag == -1 && sMsg != String.Empty)
                        {
                            MessageBox.Show(sMsg,this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show(MsgManager.GetMessage("M_829"),this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception text is shown first. The log call has its own try so that a
                // failing logger cannot throw out of this catch block.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "DocumentCheckOut", this.Name, " MOM");
                }
                catch { }

            }
            finally
            {
                // Clearing these locals only drops the references; the DataSets are not disposed
                // here.
                iRowHandles = null;
                dsDocuments = null;
                dsCheckOutList = null;
                oDocumentTools = null;
                frmReplace = null;
                lDocIDs = null;
            }
        }
        /// <summary>
        /// Checks out the selected documents. With two or more rows it gathers distinct IDs and
        /// delegates to the frmMultipleCheckOut dialog. With exactly one row it applies the same
        /// guards as ReplaceDocuments (not checked out, exists, status true) and calls Checkout
        /// directly. Either path reloads the grid through GetPartDocumentDetails only when its own
        /// success test holds.
        /// </summary>
        private void DocumentCheckOut()
        {
            int iCheckOutFlag = -1; int iDocID = -1;
            string sMsg = String.Empty; int[] iRowHandles = null; bool bCheckStatus = false;
            DataSet dsCheckOutList = new DataSet();
            DocumentTools oDocumentTools = new DocumentTools(ref this.oTools);
            frmMultipleCheckOut frmCheckOut = null;
            List<int> lDocIDs = null;
            try
            {
                if ((this.gdcDoc.FocusedView as ColumnView).GetSelectedRows() != null && (this.gdcDoc.FocusedView as ColumnView).GetSelectedRows().Length > 0)
                {
                    iRowHandles = (this.gdcDoc.FocusedView as ColumnView).GetSelectedRows();
                }
                else { return; }

                // Multi-selection branch. For example, rows carrying IDOC_ID 12, 12 and 30 yield
                // lDocIDs = [12, 30], so the dialog sees each document once. Rows whose ID fails
                // to parse all collapse into a single 0 entry.
                if (iRowHandles != null && iRowHandles.Length > 1)
                {
                    lDocIDs = new List<int>();
                    for (int i = 0; i < iRowHandles.Length; i++)
                    {
                        int.TryParse((this.gdcDoc.FocusedView as ColumnView).GetDataRow(iRowHandles[i])["IDOC_ID"].ToString(), out iDocID);

                        if (!lDocIDs.Contains(iDocID))
                        {
                            lDocIDs.Add(iDocID);
                        }
                    }
                    if (lDocIDs.Count == 0)
                    {
                        return;
                    }
                    // The ID list is passed by reference to the dialog. ShowDialog blocks until
                    // the dialog closes, and only then is miOperationStatus read.
                    frmCheckOut = new frmMultipleCheckOut(ref this.oTools, ref lDocIDs);
                    frmCheckOut.StartPosition = FormStartPosition.CenterScreen;
                    frmCheckOut.ShowDialog();
                    // Only an operation status of 1 triggers the grid reload. Any other value
                    // leaves the grid as it was.
                    if (frmCheckOut.miOperationStatus == 1)
                    {
                        //to refresh ?s, if it completes 
                        GetPartDocumentDetails();
                    }
                }
                else if (iRowHandles != null && iRowHandles.Length == 1)
                {
                    // This single-row branch follows the same sequence as ReplaceDocuments up to
                    // the Checkout call.
                    int.TryParse((this.gdcDoc.FocusedView as ColumnView).GetDataRow(iRowHandles[0])["IDOC_ID"].ToString(), out iDocID);

                    if ((this.gdcDoc.FocusedView as ColumnView).GetDataRow(iRowHandles[0])["COUT_BY"].ToString() == string.Empty)
                    {
                        //Document Exist in Data Base or not

                        iCheckOutFlag = oDocumentTools.IsDocumentExists(iDocID, ref bCheckStatus, ref sMsg);
                        if (iCheckOutFlag != 1)
                        {
                            MessageBox.Show(sMsg,this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        if (!bCheckStatus)
                        {
                            MessageBox.Show(this.oTools.GetMessage(MsgManager.GetMessage("M_1653"), 708090, true),this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // Checkout returns a status and receives dsCheckOutList by reference. The
                        // code below inspects that DataSet for a COUT_BY value.
                        iCheckOutFlag = oDocumentTools.Checkout(iDocID, ref dsCheckOutList, ref sMsg);
                        if (iCheckOutFlag == -1 && sMsg != String.Empty)
                        {
                            MessageBox.Show(sMsg,this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        else if (dsCheckOutList != null && dsCheckOutList.Tables.Count > 0 && dsCheckOutList.Tables[0].Rows.Count > 0 && dsCheckOutList.Tables[0].Columns.Contains("COUT_BY"))
                        {
                            if (dsCheckOutList.Tables[0].Rows[0]["COUT_BY"].ToString() != String.Empty)
                            {
                                //to refresh ?s, if it completes 
                                GetPartDocumentDetails();
                            }
                        }
                    }
                    else
                    {
                        // This branch runs when the row already shows a COUT_BY value. The M_827
                        // text is passed through oTools.GetMessage before it is displayed.
                        MessageBox.Show(this.oTools.GetMessage(MsgManager.GetMessage("M_827"), 708090, true),this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "DocumentCheckOut", this.Name, " MOM");
                }
                catch { }

            }
            finally
            {
                iRowHandles = null;
                dsCheckOutList = null;
                oDocumentTools = null;
                frmCheckOut = null;
                lDocIDs = null;
            }
        }
        /// <summary>
        /// Removes the document in the first selected row by calling DocumentTools.Remove with both
        /// boolean flags true and the "remove" action string. dCost starts at 0 and is passed by
        /// reference. Status -1 shows sMsg, status 0 ends quietly, and status 1 shows the M_841
        /// confirmation. Every status other than -1 and 0 reloads the grid.
        /// </summary>
        private void RemoveDocument()
        {
            int iRemoveFlag = -1; int iDocID = -1;
            string sMsg = String.Empty; int[] iRowHandles = null;decimal dCost;
            dCost = 0;
            DocumentTools oRemove = new DocumentTools(ref this.oTools);

            try
            {
                // There is no else branch here, so an empty selection skips the body and nothing
                // happens.
                if ((this.gdcDoc.FocusedView as ColumnView).GetSelectedRows() != null && (this.gdcDoc.FocusedView as ColumnView).GetSelectedRows().Length > 0)
                {
                    iRowHandles = (this.gdcDoc.FocusedView as ColumnView).GetSelectedRows();
                    int.TryParse((this.gdcDoc.FocusedView as ColumnView).GetDataRow(iRowHandles[0])["IDOC_ID"].ToString(), out iDocID);
                    iRemoveFlag = oRemove.Remove(iDocID, true, true, ref dCost, ref sMsg, "remove");

                    // -1 is the only status whose message is shown as a warning, and it returns
                    // before the grid reload.
                    if (iRemoveFlag == -1)
                    {
                        MessageBox.Show(sMsg,this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else if (iRemoveFlag == 0)
                    {
                        // Status 0 returns with no message and no reload.
                        return;
                    }
                    else if (iRemoveFlag == 1)
                    {
                        MessageBox.Show(this.oTools.GetMessage(MsgManager.GetMessage("M_841"), 708005, true),this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    // This reload runs for status 1 and for any status outside -1, 0 and 1, the
                    // latter with no message.
                    GetPartDocumentDetails();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "DocumentCheckOut", this.Name, " MOM");
                }
                catch { }
            }
            finally
            {
                iRowHandles = null; oRemove = null;
            }
        }
        /// <summary>
        /// With several selected rows this opens the bulk document update dialog; with one row it
        /// falls back to ShowDocumentDetails. The frmBulkDocumentUpdate instance is built before
        /// the selection is checked, so it exists even when the method returns early.
        /// </summary>
        private void BulkUpdate()
        {
            int iDocID = -1;
            string sMsg = String.Empty; int[] iRowHandles = null;
            DocumentTools oDocumentTools = new DocumentTools(ref this.oTools);
            frmBulkDocumentUpdate oBulkUpdate = new frmBulkDocumentUpdate(ref this.oTools);
            List<int> lDocIDs = null;
            try
            {
                if ((this.gdcDoc.FocusedView as ColumnView).GetSelectedRows() != null && (this.gdcDoc.FocusedView as ColumnView).GetSelectedRows().Length > 0)
                {
                    iRowHandles = (this.gdcDoc.FocusedView as ColumnView).GetSelectedRows();
                }
                else { return; }

                // This collects distinct IDs the same way as DocumentCheckOut. For example,
                // handles for IDs 5, 7 and 5 give DocIDList [5, 7].
                if (iRowHandles != null && iRowHandles.Length > 1)
                {
                    lDocIDs = new List<int>();
                    for (int i = 0; i < iRowHandles.Length; i++)
                    {
                        int.TryParse((this.gdcDoc.FocusedView as ColumnView).GetDataRow(iRowHandles[i])["IDOC_ID"].ToString(), out iDocID);

                        if (!lDocIDs.Contains(iDocID))
                        {
                            lDocIDs.Add(iDocID);
                        }
                    }
                    if (lDocIDs.Count == 0)
                    {
                        return;
                    }
                    if (oBulkUpdate == null)
                    {
                        oBulkUpdate = new frmBulkDocumentUpdate(ref this.oTools);
                    }
                    else
                    {
                        if (oBulkUpdate.IsDisposed) { oBulkUpdate = new frmBulkDocumentUpdate(ref this.oTools); }
                    }
                    // DocIDList is assigned before ShowDialog, because the modal call blocks and
                    // the list has to be in place when the dialog opens. The settings that follow
                    // open it centred, in normal state and without minimize or maximize buttons.
                    oBulkUpdate.DocIDList = lDocIDs;
                    oBulkUpdate.WindowState = FormWindowState.Normal;
                    oBulkUpdate.StartPosition = FormStartPosition.CenterScreen;
                    oBulkUpdate.MaximizeBox = false;
                    oBulkUpdate.MinimizeBox = false;
                    
                    oBulkUpdate.ShowDialog();

                    // The form is disposed as soon as the modal closes. The grid then reloads
                    // whatever the user did in the dialog.
                    oBulkUpdate.Dispose();
                    oBulkUpdate = null;
                    //to refresh ?s, if it completes 
                    GetPartDocumentDetails();
                }
                else if ((this.gdcDoc.FocusedView as ColumnView).GetSelectedRows() != null && (this.gdcDoc.FocusedView as ColumnView).GetSelectedRows().Length == 1)
                {
                    // The selection is queried again to confirm exactly one row before this call,
                    // which takes no ID argument.
                    ShowDocumentDetails();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "DocumentCheckOut", this.Name, " MOM");
                }
                catch { }

            }
            finally
            {
                iRowHandles = null;
                oDocumentTools = null;
                oBulkUpdate = null;
                lDocIDs = null;
            }
        }

        #endregion
        #region " Documents Command Tab Events "
        /// <summary>
        /// Opens the viewer for the document in the first selected row by calling
        /// DocumentTools.Show with mode 2. The command-tab routines below mostly differ in this
        /// mode number: 4 for markups, 3 for comments, 6 for client comments, 5 for squad check
        /// comments and 1 for the spector file. Any status other than 1 shows the returned sMsg as
        /// information.
        /// </summary>
        private void DocumentDetailsAttachments()
        {
            int iLoadDocuments = -1; int iDocID = 0;
            string sMsg = string.Empty;
            
            DocumentTools oDocument = new DocumentTools(ref this.oTools);

            try
            {
                // There is no explicit empty-selection branch: a null or empty handle array simply
                // skips the body.
                int[] iRowHandles = (this.gdcDoc.FocusedView as ColumnView).GetSelectedRows();
                if (iRowHandles != null && iRowHandles.Length > 0)
                {
                    int.TryParse((this.gdcDoc.FocusedView as ColumnView).GetDataRow(iRowHandles[0])["IDOC_ID"].ToString(), out iDocID);
                    

                    // The code treats only a status of 1 as success. Any other status shows
                    // whatever text Show wrote into sMsg.
                    iLoadDocuments = oDocument.Show(iDocID, 2, ref sMsg);
                    if (iLoadDocuments != 1)
                    {
                        MessageBox.Show(sMsg,this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    // These command-tab routines log under the "DocumentView" label and the "BOM"
                    // module name.
                    oTools.ErrorLog(ex.ToString(), ex.Message, "DocumentView", this.Name, "BOM");
                }
                catch { }

            }
            finally
            {
                oDocument = null;
            }
        }
        /// <summary>
        /// Same flow as DocumentDetailsAttachments, but Show is called with mode 4.
        /// </summary>
        private void DocumentDetailsMarkups()
        {
            int iLoadDocuments = -1; int iDocID = 0;
            string sMsg = string.Empty;
            
            DocumentTools oDocument = new DocumentTools(ref this.oTools);

            try
            {
                int[] iRowHandles = (this.gdcDoc.FocusedView as ColumnView).GetSelectedRows();
                if (iRowHandles != null && iRowHandles.Length > 0)
                {
                    int.TryParse((this.gdcDoc.FocusedView as ColumnView).GetDataRow(iRowHandles[0])["IDOC_ID"].ToString(), out iDocID);
                                    

                    iLoadDocuments = oDocument.Show(iDocID, 4, ref sMsg);
                    if (iLoadDocuments != 1)
                    {
                        MessageBox.Show(sMsg,this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "DocumentView", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                oDocument = null;
            }
        }
        /// <summary>
        /// With one selected row this goes straight to Show with mode 3. With two or more rows the
        /// documents are looked up together and opened in frmBulkAttachSpector.
        /// </summary>
        private void DocumentDetailsComments()
        {
            

            int iLoadDocuments = -1; int iDocID = 0;
            string sMsg = string.Empty;            
            DocumentTools oDocument = new DocumentTools(ref this.oTools);
            DataSet dsSelectedDocs = new DataSet();
            DataSet dsReturnData = new DataSet();

            try
            {
                // The request table has an IDOC_ID column and a DOC_NO column. Get_DocumentDetails
                // receives it as the batch of documents to look up.
                dsSelectedDocs.Tables.Add("Table 0");
                dsSelectedDocs.Tables[0].Columns.Add("IDOC_ID", typeof(int));
                dsSelectedDocs.Tables[0].Columns.Add("DOC_NO", typeof(string));
                dsSelectedDocs.AcceptChanges();

                int[] iRowHandles = (this.gdcDoc.FocusedView as ColumnView).GetSelectedRows();
                // This branch requires exactly one row rather than at least one, so a
                // multi-selection takes the bulk path below.
                if (iRowHandles != null && iRowHandles.Length == 1)
                {
                    int.TryParse((this.gdcDoc.FocusedView as ColumnView).GetDataRow(iRowHandles[0])["IDOC_ID"].ToString(), out iDocID);
                                  

                    iLoadDocuments = oDocument.Show(iDocID, 3, ref sMsg);
                    if (iLoadDocuments != 1)
                    {
                        MessageBox.Show(sMsg, this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else if (iRowHandles != null && iRowHandles.Length > 1)
                {
                    //To Get details of all selected row doc, its desc and no and pass it to the frmBulkAttach for the same
                    for (int j = 0; j < iRowHandles.Length; j++)
                    {
                        // Every selected row becomes a request row and duplicates are not removed.
                        // Two rows with the same IDOC_ID therefore add two entries.
                        int.TryParse((this.gdcDoc.FocusedView as ColumnView).GetDataRow(iRowHandles[j])["IDOC_ID"].ToString(), out iDocID);

                        DataRow drToadd = dsSelectedDocs.Tables[0].NewRow();
                        drToadd["IDOC_ID"] = iDocID;
                        drToadd["DOC_NO"] = (this.gdcDoc.FocusedView as ColumnView).GetDataRow(iRowHandles[j])["DOC_NO"].ToString();
                        dsSelectedDocs.Tables[0].Rows.Add(drToadd);
                    }
                    // This overload takes the whole request DataSet and returns the details by
                    // reference in dsReturnData.
                    iLoadDocuments = oDocument.Get_DocumentDetails(dsSelectedDocs, ref dsReturnData, ref sMsg);
                    if (iLoadDocuments == -1)
                    {
                        MessageBox.Show(sMsg, this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    else
                    {
                        // An empty result is reported using sMsg. That text may be blank if the
                        // lookup wrote nothing into it.
                        if (dsReturnData == null || dsReturnData.Tables.Count == 0 || dsReturnData.Tables[0].Rows.Count == 0)
                        {
                            MessageBox.Show(sMsg, this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        else
                        {
                            // The returned description column is renamed to DOC_DESC before the
                            // table goes to the dialog. If DOC_DESCRIPTION is absent, the column
                            // indexer yields null, and the resulting NullReferenceException lands
                            // in the catch below.
                            dsReturnData.Tables[0].Columns["DOC_DESCRIPTION"].ColumnName = "DOC_DESC";
                            // The fourth argument, 3, matches the Show mode used for a single row;
                            // the spector-file routine passes 1 in both places. The dialog is
                            // modal, so this method stays here until the user closes it.
                            frmBulkAttachSpector frmBulkAtt = new frmBulkAttachSpector(false, ref this.oTools, 1, 3, dsReturnData.Tables[0]);
                            frmBulkAtt.ShowDialog();
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "DocumentView", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                oDocument = null;
            }
        }
        /// <summary>
        /// Same single-document flow as the attachments view, but Show is called with mode 6.
        /// </summary>
        private void DocumentDetailsClientComments()
        {
            

            int iLoadDocuments = -1; int iDocID = 0;
            string sMsg = string.Empty;
            
            DocumentTools oDocument = new DocumentTools(ref this.oTools);

            try
            {
                int[] iRowHandles = (this.gdcDoc.FocusedView as ColumnView).GetSelectedRows();
                if (iRowHandles != null && iRowHandles.Length > 0)
                {
                    int.TryParse((this.gdcDoc.FocusedView as ColumnView).GetDataRow(iRowHandles[0])["IDOC_ID"].ToString(), out iDocID);

                    

                    iLoadDocuments = oDocument.Show(iDocID, 6, ref sMsg);
                    if (iLoadDocuments != 1)
                    {
                        MessageBox.Show(sMsg, this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "DocumentView", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                oDocument = null;
            }
        }
        /// <summary>
        /// Same single-document flow as the attachments view, but Show is called with mode 5.
        /// </summary>
        private void DocumentDetailsSquadCheckComments()
        {
            

            int iLoadDocuments = -1; int iDocID = 0;
            string sMsg = string.Empty;
            
            DocumentTools oDocument = new DocumentTools(ref this.oTools);

            try
            {
                int[] iRowHandles = (this.gdcDoc.FocusedView as ColumnView).GetSelectedRows();
                if (iRowHandles != null && iRowHandles.Length > 0)
                {
                    int.TryParse((this.gdcDoc.FocusedView as ColumnView).GetDataRow(iRowHandles[0])["IDOC_ID"].ToString(), out iDocID);
                    

                    iLoadDocuments = oDocument.Show(iDocID, 5, ref sMsg);
                    if (iLoadDocuments != 1)
                    {
                        MessageBox.Show(sMsg, this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "DocumentView", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                oDocument = null;
            }
        }
        /// <summary>
        /// Follows the same path as DocumentDetailsComments but uses mode 1, both for the
        /// single-row Show call and for the bulk dialog.
        /// </summary>
        private void DocumentDetailsSpectorFile()
        {
            

            int iLoadDocuments = -1; int iDocID = 0;
            string sMsg = string.Empty;
            
            DocumentTools oDocument = new DocumentTools(ref this.oTools);
            DataSet dsSelectedDocs = new DataSet();
            DataSet dsReturnData = new DataSet();
            try
            {

                dsSelectedDocs.Tables.Add("Table 0");
                dsSelectedDocs.Tables[0].Columns.Add("IDOC_ID", typeof(int));
                dsSelectedDocs.Tables[0].Columns.Add("DOC_NO", typeof(string));
                dsSelectedDocs.AcceptChanges();

                int[] iRowHandles = (this.gdcDoc.FocusedView as ColumnView).GetSelectedRows();
                // Exactly one row is required here. Two or more rows go to the batch lookup
                // instead.
                if (iRowHandles != null && iRowHandles.Length == 1)
                {
                    int.TryParse((this.gdcDoc.FocusedView as ColumnView).GetDataRow(iRowHandles[0])["IDOC_ID"].ToString(), out iDocID);

                    iLoadDocuments = oDocument.Show(iDocID, 1, ref sMsg);
                    if (iLoadDocuments != 1)
                    {
                        MessageBox.Show(sMsg, this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else if (iRowHandles != null && iRowHandles.Length > 1)
                {
                    //To Get details of all selected row doc, its desc and no and pass it to the frmBulkAttach for the same
                    for (int j = 0; j < iRowHandles.Length; j++)
                    {
                        // As in the comments routine, every selected row adds a request row,
                        // duplicates included.
                        int.TryParse((this.gdcDoc.FocusedView as ColumnView).GetDataRow(iRowHandles[j])["IDOC_ID"].ToString(), out iDocID);

                        DataRow drToadd = dsSelectedDocs.Tables[0].NewRow();
                        drToadd["IDOC_ID"] = iDocID;
                        drToadd["DOC_NO"] = (this.gdcDoc.FocusedView as ColumnView).GetDataRow(iRowHandles[j])["DOC_NO"].ToString();
                        dsSelectedDocs.Tables[0].Rows.Add(drToadd);
                    }
                    iLoadDocuments = oDocument.Get_DocumentDetails(dsSelectedDocs, ref dsReturnData, ref sMsg);
                    if (iLoadDocuments == -1)
                    {
                        MessageBox.Show(sMsg, this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    else
                    {
                        // An empty lookup result is reported with sMsg and the dialog is not
                        // opened.
                        if (dsReturnData == null || dsReturnData.Tables.Count == 0 || dsReturnData.Tables[0].Rows.Count == 0)
                        {
                            MessageBox.Show(sMsg, this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        else
                        {
                            // The same DOC_DESCRIPTION to DOC_DESC rename is done here, with the
                            // same outcome if the column is missing.
                            dsReturnData.Tables[0].Columns["DOC_DESCRIPTION"].ColumnName = "DOC_DESC";
                            frmBulkAttachSpector frmBulkAtt = new frmBulkAttachSpector(false, ref this.oTools, 1, 1, dsReturnData.Tables[0]);
                            frmBulkAtt.ShowDialog();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "DocumentView", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                oDocument = null;
            }
        }

        /// <summary>
        /// Assigns a workflow to the document in the first selected row. It first fetches the
        /// document's details by ID to read DOC_TYPE. Type 2 sets isTemplate and calls
        /// AssignWorkflow with false. Every other type, including an unparsable value read as 0,
        /// calls it with true. Unlike the other routines here, exceptions are only logged and no
        /// message box is shown.
        /// </summary>
        private void AssignWorkflow()
        {
            int iLoadDocuments = -1; int iDocID = 0;
            int iDocType = -1;
            string sMsg = string.Empty;
            DocumentTools oDocument = new DocumentTools(ref this.oTools);
            Workflow.cWorkFlow oWorkflows = new Workflow.cWorkFlow(ref this.oTools);
            DataSet dsDocDetails = new DataSet();
            bool isTemplate = false;
            try
            {
                int[] iRowHandles = (this.gdcDoc.FocusedView as ColumnView).GetSelectedRows();
                if (iRowHandles != null && iRowHandles.Length > 0)
                {
                    int.TryParse((this.gdcDoc.FocusedView as ColumnView).GetDataRow(iRowHandles[0])["IDOC_ID"].ToString(), out iDocID);

                    // This uses the int overload of Get_DocumentDetails. Any status other than 1
                    // stops with the returned message.
                    iLoadDocuments = oDocument.Get_DocumentDetails(iDocID, ref dsDocDetails, ref sMsg);
                    if (iLoadDocuments != 1)
                    {
                        MessageBox.Show(sMsg,this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    else
                    {
                        // A successful lookup that returns no rows gets the fixed M_5976 message
                        // instead of sMsg.
                        if (dsDocDetails == null || dsDocDetails.Tables.Count < 1 || dsDocDetails.Tables[0].Rows.Count < 1)
                        {
                            MessageBox.Show(MsgManager.GetMessage("M_5976"), this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        // A DBNull or non-numeric DOC_TYPE makes TryParse set iDocType to 0,
                        // overwriting the initial -1, so the document counts as not a template.
                        int.TryParse(dsDocDetails.Tables[0].Rows[0]["DOC_TYPE"].ToString(), out iDocType);

                        isTemplate = (iDocType == 2);

                        if (!isTemplate)
                        {
                            iLoadDocuments = oDocument.AssignWorkflow(iDocID, true, ref sMsg);
                            // A failing status with an empty sMsg is not shown, and the method
                            // ends without feedback.
                            if (iLoadDocuments != 1 && sMsg != "")
                            {
                                MessageBox.Show(sMsg,this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                        else
                        {
                            iLoadDocuments = oDocument.AssignWorkflow(iDocID, false, ref sMsg);
                            // The template branch checks its result the same way: only a non-1
                            // status with non-empty text is displayed.
                            if (iLoadDocuments != 1 && sMsg != "")
                            {
                                MessageBox.Show(sMsg,this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the log call runs here, so the user sees nothing when an exception occurs
                // during assignment.
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "DocumentView", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                oDocument = null;
                oDocument = null;
                oWorkflows = null;
                dsDocDetails = null;
            }
        }
        #endregion

        #endregion
    }
}
