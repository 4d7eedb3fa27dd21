/*
 * Handles bulk actions on the documents selected in the xtlDocs tree list, and sending the parent
 * BOM to a personal folder. BulkPrintRequest and BulkScanRequest each copy the selected nodes'
 * rows into an empty table with the grid's columns. They then hand that table to
 * Document.PrintManager or Document.ScanManager, both built from the shared oTools. Printing also
 * adds a copy count read from SYS_CONFIG and keeps only rows whose FILE_COMPOSITION parses to
 * zero. Exceptions are logged through oTools.ErrorLog and end in a -1 result; the personal-folder
 * handler also shows the message to the user.
 */
using System;
using System.Data;
using DevExpress.XtraTreeList;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors;
using WSecurity;
using Shared;
using Utilities;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList.Columns;
namespace BOM
{
    public partial class frmBOMPropertyValues : System.Windows.Forms.Form
    {
        /// <summary>
        /// Device wise physical document print submit for multiple doc.
        /// </summary>
        /// <returns>int</returns>
        private int BulkPrintRequest(ref string sErr)
        {
            int iRetVal = -1;            
            DataSet dsSetting = new DataSet();
            DataSet PrintingDS = new DataSet();
            // Clone copies only the schema, so PrintingDT starts with no rows but has every column
            // the grid's view exposes.
            DataTable PrintingDT = ((DataView)xtlDocs.DataSource).ToTable().Clone();
            string[] args = new string[1];


            string sMsg = string.Empty;
            try
            {
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode nodesItem in xtlDocs.Selection)
                {
                    // The node Id is used as a row index into a fresh table built from the view,
                    // so each row is picked by its position in the view's current order; rows
                    // arrive in selection order.
                    PrintingDT.ImportRow(((DataView)nodesItem.TreeList.DataSource).ToTable().Rows[nodesItem.Id]);
                }
                // An empty selection ends here; the catch logs it and the method returns -1
                // without showing anything.
                if (PrintingDT == null || PrintingDT.Rows.Count < 1)
                    throw new Exception("Invalid selection");

                // Only the first row's PR_DEFAULT_COPIES from this query is used below.
                args[0] = "*,SELECT SYS_CONFIG.PR_DEFAULT_COPIES FROM SYS_CONFIG "
                        + "LEFT OUTER JOIN PRINT_PURPOSE_MSTR ON SYS_CONFIG.PR_DEFAULT_PURPOSE = PRINT_PURPOSE_MSTR.PURPOSE_ID";
                iRetVal = oTools.GetData(oTools.Native, args, ref dsSetting, ref sErr);
                // Any GetData result other than 1 is raised with sErr as its message and handled
                // by the catch.
                if (iRetVal != 1)
                {
                    throw new Exception(sErr);
                }
                // The column is added after the import, so every row starts as DBNull and is
                // filled in one of the two loops below.
                PrintingDT.Columns.Add("NUMBER_OF_COPIES", typeof(int));
                if (!(dsSetting == null) && dsSetting.Tables.Count > 0 && dsSetting.Tables[0].Rows.Count > 0 && 
                    !(dsSetting.Tables[0].Rows[0]["PR_DEFAULT_COPIES"] == DBNull.Value))
                {
                    // The setting is assigned as a string into an int column and converted by
                    // DataRow, so "2" is stored as 2 on every selected row.
                    foreach (DataRow chkMaximum in PrintingDT.Rows)
                        chkMaximum["NUMBER_OF_COPIES"] = dsSetting.Tables[0].Rows[0]["PR_DEFAULT_COPIES"].ToString();
                }
                else
                {
                    // With no row or a null setting, each document is printed once.
                    foreach (DataRow PrintCount in PrintingDT.Rows)
                        PrintCount["NUMBER_OF_COPIES"] = 1;

                }
                PrintingDS.Tables.Add(PrintingDT);
                //Filter physical file attachment doc is selected to print starts
                DataSet dsDocForPrint = new DataSet();
                // Cloning the DataSet gives dsDocForPrint an empty table with the same schema,
                // including NUMBER_OF_COPIES.
                dsDocForPrint = PrintingDS.Clone();
                foreach (DataRow drDoc in PrintingDS.Tables[0].Rows)
                {
                    int composition;
                    // Without a FILE_COMPOSITION column no row is kept, so the empty-result check
                    // below throws.
                    if (PrintingDS.Tables[0].Columns.Contains("FILE_COMPOSITION"))
                    {
                        // TryParse leaves composition at 0 when parsing fails, so an empty or
                        // non-numeric value is kept like a literal "0", while "3" is skipped.
                        int.TryParse(drDoc["FILE_COMPOSITION"].ToString(), out composition);
                        if (composition == 0)
                        {
                            dsDocForPrint.Tables[0].ImportRow(drDoc);
                        }
                    }
                }
                if (dsDocForPrint.Tables[0].Rows.Count == 0)
                {
                    string printErr = "Selected file type cannot be printed.";
                    throw new Exception(printErr);
                }

                //Filter physical file attachment doc is selected to print ends

                Document.PrintManager printManager;
                printManager = new Document.PrintManager(ref oTools);
                // A result below 1 with an empty sMsg is not raised; the method still returns 1,
                // just without the success message.
                if (printManager.SendPrintRequest(dsDocForPrint, ref sMsg) < 1)
                {
                    if (sMsg.Length > 0)
                        throw new Exception(sMsg);
                }
                else
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_3065"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return 1;
            }
            catch (Exception ex)
            {
                // The nested try keeps a failure in the logger itself from escaping, so the caller
                // always gets -1 here.
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
                return -1;
            }

        }
        /// <summary>
        /// Device wise bulk  scan
        /// </summary>
        /// <returns>int</returns>
        private int BulkScanRequest(ref string sErr)
        {
            int iRetVal = Int32.MinValue;
            // As in printing, the cloned table holds only the grid's columns until the selected
            // rows are imported.
            DataTable ScanDT = ((DataView)xtlDocs.DataSource).ToTable().Clone();
            DataSet ScanDS = new DataSet();

            string[] args = new string[1];

            string sMsg = string.Empty;
            Document.ScanManager scanManager = null;
            try
            {
                #region selection
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode nodesItem in xtlDocs.Selection)
                {
                    ScanDT.ImportRow(((DataView)nodesItem.TreeList.DataSource).ToTable().Rows[nodesItem.Id]);
                }
                if (ScanDT == null || ScanDT.Rows.Count < 1)
                    throw new Exception("Invalid selection");

                #endregion

                ScanDS = new DataSet();
                scanManager = new Document.ScanManager(ref oTools);
                // MultipleScanRequest fills ScanDS from the selected rows, and its result picks
                // the path: -1 or 0 return -1, 1 or 2 go on to send the request, and any other
                // value falls through to return 1.
                iRetVal = scanManager.MultipleScanRequest(ScanDT, ref ScanDS, ref sErr);

                if (iRetVal == -1)
                {
                    return -1;
                }
                else
                    if (iRetVal == 0)
                    {
                        return -1;
                    }
                    else
                        if (iRetVal == 1 || iRetVal == 2)
                        {
                            iRetVal = scanManager.SendScanRequest(ScanDS, ref sErr);

                            // A failed send with an empty sErr is not reported and still reaches
                            // return 1.
                            if (iRetVal != 1)
                            {
                                if (sErr.Length > 0)
                                    return -1;

                            }
                            else
                                if (iRetVal == 1)
                                {
                                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_3199"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                                }
                        }

                // Reached on success and on the unreported cases above; only exceptions and the
                // explicit returns give -1.
                return 1;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
                return -1;
            }
        }
        /// <summary>
        /// Send to Personal folder
        /// </summary>
        private void nbiSendToPFolder_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            DataSet FolderList = new DataSet();
            int retVal = Int32.MinValue;
            string errStr = string.Empty;
            try
            {
                #region selection
                int iDocSelected;
                int[] iSelectedObjectIds;

                // Exactly one id is selected: iParentBomId, the parent BOM of this form.
                iDocSelected = 1;
                iSelectedObjectIds = new int[iDocSelected];
                for (int i = 0; i < iDocSelected; i++)
                {
                    iSelectedObjectIds[i] = iParentBomId;
                }
                #endregion

                DataRow dr = null;
                DataTable dtSelectedFiles = new DataTable();
                dtSelectedFiles.Columns.Add("OBJECT_ID", typeof(Int32));
                dtSelectedFiles.Columns.Add("OBJECT_NAME", typeof(string));

                // Only OBJECT_ID is set; OBJECT_NAME stays DBNull for the single row passed to the
                // folder list.
                dr = dtSelectedFiles.NewRow();
                dr["OBJECT_ID"] = iParentBomId;
                dtSelectedFiles.Rows.Add(dr);
                Utilities.frmPersonalFolderList pfList = new Utilities.frmPersonalFolderList(ref oTools, dtSelectedFiles);
                pfList.bWindowCallForSendToPersonalFolder = true;
                // These two settings are made before GetPFolderList so the lookup runs in
                // send-to-personal-folder mode with this folder type.
                pfList.getFolderType = 8;
                retVal = pfList.GetPFolderList(ref FolderList, ref errStr);

                // Only a result of 1 counts as success; an empty folder list then shows M_4022 and
                // returns before the dialog opens.
                if (retVal == 1)
                {
                    if (FolderList == null || FolderList.Tables.Count < 1 || FolderList.Tables[0].Rows.Count < 1)
                    {
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_4022"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    else
                    {
                        pfList.ShowDialog();
                    }
                }
                else
                {
                    // The catch below logs this and shows the message to the user.
                    throw new Exception(errStr);
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
                // Unlike the bulk requests, this handler shows the exception text to the user
                // after logging it.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is released only on an explicit dispose, and base.Dispose runs in both
            // cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
