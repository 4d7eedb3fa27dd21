/*
 * Imports a BOM's detail rows from an Excel workbook. Choosing a file reads its sheet names
 * through Jet OleDb and records the connection string. Choosing a sheet loads the whole sheet into
 * oDsExcel and lists its columns, numbered from 1. Each default property row, loaded from CBom on
 * Load, is then given one of those column numbers: by hand, by matching names, or from a named
 * link set that CBom saves and removes. Import sends the sheet copy with the BOM id to CBom and
 * sets bImportSucceeded. Most handlers swallow exceptions, so a failing step leaves the grids as
 * they were.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using WBizLogics;
using System.Data.OleDb;
using DevExpress.XtraEditors;

namespace BOM
{
    public partial class frmExportToBOM : Form
    {
        Shared.Tools oTools;
        /// <summary>
        /// Filled on Load with the default property list and later reused by FillLinkNames for the
        /// saved link names.
        /// </summary>
        DataSet oDs = new DataSet();
        DataTable oDt = new DataTable();
        DataSet oDsShared = new DataSet();
        int iBOM_Id = 0;
        int iRet = 0;
        string sErr = string.Empty;
        /// <summary>
        /// Set only by GetExcelSheetNames; while it is empty no workbook has been opened, and
        /// cboSheets_SelectedIndexChanged does nothing.
        /// </summary>
        string connString = "";
        OleDbConnection oOledbExcelConnection = null;
        OleDbDataAdapter oOledbExelAdapter = null;
        /// <summary>
        /// Copy of the last sheet read, holding every column and row; btnImport_Click sends a copy
        /// of this to CBom.
        /// </summary>
        DataSet oDsExcel = new DataSet();
        DataSet oDSExelClone = new DataSet();
        /// <summary>
        /// Read by the caller after the form closes; it becomes true only after BulckImportDtl
        /// succeeds.
        /// </summary>
        public bool bImportSucceeded = false;

        /// <summary>
        /// The parameter oDs hides the field of the same name, so only oDsShared gets the caller's
        /// copy and the field oDs stays empty until Load fills it; any exception here is swallowed.
        /// </summary>
        public frmExportToBOM(ref DataSet oDs, int riBOM_Id, ref Shared.Tools roTools)
        {
            try
            {
                InitializeComponent();
                oDsShared = oDs.Copy();
                oTools = roTools;
                iBOM_Id = riBOM_Id;
            }
            catch { }
        }

        private void frmExportToBOM_Load(object sender, EventArgs e)
        {
            try
            {
                rpiLink.Items.Clear();
                CBom oBom = new CBom();
                iRet = 0;
                // Fills the field oDs; only a first table with at least one row is bound, so
                // otherwise the property tree stays empty.
                iRet = oBom.FillWrenchDefaultFields(ref oDs, ref sErr);
                if (oDs != null)
                {
                    if (oDs.Tables.Count > 0)
                    {
                        if (oDs.Tables[0].Rows.Count > 0)
                        {
                            xtlCustProperty.DataSource = oDs.Tables[0].DefaultView;
                            xtlCustProperty.KeyFieldName = "FIELd";
                        }
                    }
                }

            }
            catch { }
        }

        private void btnSelectXLSfile_Click(object sender, EventArgs e)
        {
            try
            {
                if (oSelectExcel.ShowDialog() != DialogResult.Cancel)
                {
                    // GetExcelSheetNames runs before the combo is bound because it sets
                    // connString, which the sheet handler needs when binding selects a sheet; a
                    // null result binds nothing and leads to the message below.
                    string[] Sheets = GetExcelSheetNames(oSelectExcel.FileName);
                    txtExcelFilePath.Text = oSelectExcel.FileName;
                    cboSheets.DataSource = Sheets;
                    if (cboSheets.Items.Count == 0)
                    {
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_7887"), 1800029, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
            }
            catch { }

        }

        private void button3_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cboSheets_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataSet dsTemp = new DataSet();
            try
            {
                // Binding or clearing the data source can raise this with no selection, so -1 is
                // ignored.
                if (cboSheets.SelectedIndex == -1)
                {
                    return;
                }
                if (connString == "")
                {
                    return;
                }
                oOledbExcelConnection = new OleDbConnection(connString);
                oOledbExcelConnection.Open();
                // The sheet name comes straight from the schema table (for example with a trailing
                // "$") and is bracketed so names with spaces still resolve.
                oOledbExelAdapter = new OleDbDataAdapter("Select * from [" + cboSheets.SelectedValue + "]", oOledbExcelConnection);
                oOledbExelAdapter.Fill(dsTemp);
                oOledbExcelConnection.Close();

                if (dsTemp.Tables.Count == 0)
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_4056"), 1800030, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Order matters: the column list and rpiLink numbers are rebuilt first, then every
                // property link is cleared because old column numbers may point at different
                // columns in this sheet.
                FillExcelColumn(ref dsTemp);
                FillLinkNames();
                ClearTree();
                oDsExcel = dsTemp.Copy();
                
            }
            catch { }
        }

        private void btnAutoLink_Click(object sender, EventArgs e)
        {
            try
            {
                if (cboSheets.SelectedIndex == -1)
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2637"), 1800031, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Links are cleared first, so properties with no same-named column end up unlinked
                // rather than keeping an earlier choice.
                ClearTree();
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode oNode1 in xtlExcelClone.Nodes)
                {
                    foreach (DevExpress.XtraTreeList.Nodes.TreeListNode oNode2 in xtlCustProperty.Nodes)
                    {
                        // Exact, case-sensitive name match; only the first matching property takes
                        // the column number. For example, sheet columns PART_NO, QTY carry LINK 1
                        // and 2, so a property named QTY gets 2.
                        if (oNode2["FIELD"].ToString().Equals(oNode1["FIELD"].ToString()))
                        {
                            oNode2["LINK"] = oNode1["LINK"];
                            break;
                        }
                    }
                }
            }
            catch { }
        }

        private void btnAddLink_Click(object sender, EventArgs e)
        {
            int iRet = -1;
            string sErrMessage = "";
            try
            { 
                // The name must be non-blank both as typed and as returned by oTools.CompileSQL.
                if (cboLinksSaved.Text.Trim().Equals("") || oTools.CompileSQL(cboLinksSaved.Text.Trim()).Equals(""))
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2931"), 1800032, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Only an exact match with an existing name counts as a duplicate.
                if (cboLinksSaved.Items.Contains(cboLinksSaved.Text))
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3607"), 1800033, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                foreach(DevExpress.XtraTreeList.Nodes.TreeListNode node in xtlCustProperty.Nodes)
                {
                    // A cleared link is DBNull, whose ToString is an empty string, so every
                    // property must be linked before a set is saved.
                    if (node["LINK"].ToString().Equals(string.Empty))
                    {
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2539"), 1800034, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
              
                DataView oView = (DataView)xtlCustProperty.DataSource;
                CBom oblBom = new CBom();
                // A return of -1 carries an error text; a positive value means saved and refreshes
                // the name list; zero changes nothing.
                iRet = oblBom.SaveLink(cboLinksSaved.Text, ref oView, ref sErrMessage);
                if (iRet == -1)
                {
                    MessageBox.Show(sErrMessage, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (iRet > 0)
                {
                    FillLinkNames();
                    cboLinksSaved.ResetText();
                }
            }
            catch { }
        }

        private void btnRemoveLink_Click(object sender, EventArgs e)
        {
            int iRet = -1;
            string sErrMessage = "";
            try
            {
                // The name must be chosen from the list; typed text alone is not enough. The
                // confirmation defaults to No.
                if (cboLinksSaved.Text.Equals("") || cboLinksSaved.SelectedIndex == -1)
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2931"), 1800035, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
               if(MessageBox.Show(this,oTools.GetMessage("Are you sure you want to delete this link?",1800036,true),oTools.ApplicationName,MessageBoxButtons.YesNo,MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button2)== DialogResult.Yes)
                {
                    CBom oblBom = new CBom();
                    iRet = oblBom.RemoveLink(cboLinksSaved.Text,ref sErrMessage);
                    if (iRet > 0)
                    {
                        // Removed locally because FillLinkNames leaves the list untouched when no
                        // names come back, so deleting the last set would otherwise leave its name
                        // showing.
                        cboLinksSaved.Items.Remove(cboLinksSaved.SelectedItem.ToString());
                    } 

                    if (iRet == -1)
                    {
                        MessageBox.Show(sErrMessage, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    if (iRet > 0)
                    {
                        cboLinksSaved.ResetText();
                        FillLinkNames();
                        ClearTree();
                    }
                }
            }
            catch { }
        }

        private void cboLinksSaved_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Saved column numbers only mean something once a sheet's columns are listed.
                if (xtlExcelClone.Nodes.Count == 0 || txtExcelFilePath.Text.Equals(""))
                    return;
                CBom obom = new CBom();
                DataSet ds = new DataSet();
                iRet = obom.GetSavedLinks(cboLinksSaved.Text,ref ds, ref sErr);

                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Each property takes EXCEL_COL from the first row whose WRENCH_FIELD
                        // equals its name; properties with no saved row keep their current link.
                        foreach(DevExpress.XtraTreeList.Nodes.TreeListNode node in xtlCustProperty.Nodes)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                if (node["FIELD"].ToString().Equals(dr["WRENCH_FIELD"].ToString()))
                                {
                                    node["LINK"] = dr["EXCEL_COL"];
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch { }
        }

      

        private void btnImport_Click(object sender, EventArgs e)
        {
            int iRet = -1;
            string sErrMessage = "";            
            try
            {
                oTools.Msg("Importing...");
                Cursor.Current = Cursors.WaitCursor;
                // Returns with no message; the finally block still resets the status text and
                // cursor.
                if (iBOM_Id == 0)
                    return;
                DataSet dsTemp = new DataSet();

                dsTemp  = oDsExcel.Copy();

                DataView dv = new DataView();
                dv = (DataView)xtlExcelClone.DataSource;
                DataTable dt = dv.Table;
                // The LINK values are unique because FillExcelColumn numbers them 1..n, so the
                // primary key can be set.
                dt.PrimaryKey = new DataColumn[] { dv.Table.Columns["LINK"] };
                DataView dvTemp = new DataView();
                dvTemp = (DataView)xtlCustProperty.DataSource;
                DataTable dtErrors = new DataTable();
                DataColumn drSlNo = new DataColumn("SL_NO", typeof(int));
                DataColumn drError = new DataColumn("ERROR", typeof(string));
                dtErrors.Columns.Add(drSlNo);
                dtErrors.Columns.Add(drError);
                CBom oBom = new CBom();
                DataSet dsData = new DataSet();
                iRet = oBom.GetDataToValidateBulckImport(ref dsData, ref sErrMessage);
                if (iRet == -1)
                {
                    // dtErrors is new and has no rows at this point, so the error grid is not
                    // bound here.
                    if (dtErrors.Rows.Count > 0)
                        xtlError.DataSource = dtErrors;
                    throw (new Exception(oTools.GetMessage(sErrMessage, 1800037, true)));
                }
              
                // BulckImportDtl receives the BOM id and the copy of the whole sheet as read.
                iRet = oBom.BulckImportDtl(iBOM_Id, ref dsTemp, ref sErrMessage);
                if (iRet == -1)
                {
                    throw (new Exception(oTools.GetMessage(sErrMessage, 1800037, true)));
                }
                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_48"), 1800040, false), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Set before Close so the caller sees it once the form has closed.
                bImportSucceeded = true;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    // A failure while logging is swallowed so the user still sees only the first
                    // error.
                    oTools.ErrorLog(ex.ToString(),ex.Message, "", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                oTools.Msg();
                Cursor.Current = Cursors.Default;
            }
        }

        private void rpiLink_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                ComboBoxEdit cboTemp = (ComboBoxEdit)sender;
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode Node in xtlCustProperty.Nodes)
                {
                    // Both sides compare as text, for example int 2 and item 2 both give "2".
                    // Clearing every node that already holds the chosen column keeps each column
                    // linked to at most one property.
                    if (Node["LINK"].ToString().Equals(cboTemp.SelectedItem.ToString()))
                    {
                        Node["LINK"] = DBNull.Value;
                    }
                }
                // The tree allows multi-select, but only the first selected node gets the new
                // number.
                DevExpress.XtraTreeList.Nodes.TreeListNode oNode = xtlCustProperty.Selection[0];
                oNode["LINK"] = Convert.ToInt32(cboTemp.SelectedItem.ToString());                
            }
            catch { }

        }

        #region Function
        private string[] GetExcelSheetNames(string excelFile)
        {
            OleDbConnection objConn = null;
            DataTable dt = null;
            try
            {
                // Jet/OleDb is there on Windows only: under Mono an OleDbConnection cannot be made, and the
                // finaliser of the half-made object ends the process, so no sheet is read there.
                if (Type.GetType("Mono.Runtime") != null)
                    return null;
                // Jet 4.0 with Excel 8.0 reads .xls workbooks; IMEX=1 makes Jet read mixed-type
                // columns as text. The string is kept in the field for later sheet reads.
                connString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + excelFile + ";Extended Properties=\"Excel 8.0;IMEX=1;\"";
                objConn = new OleDbConnection(connString);
                objConn.Open();
                // The Tables schema has one row per sheet or named range, and TABLE_NAME holds the
                // name used in the SELECT.
                dt = objConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                if (dt == null)
                {
                    return null;
                }
                String[] rsheetnames = new String[dt.Rows.Count];
                int i = 0;
                foreach (DataRow row in dt.Rows)
                {
                    rsheetnames[i] = row["TABLE_NAME"].ToString();
                    i++;
                }
                return rsheetnames;
            }
            catch
            {
                // Any open or schema failure gives null, which the caller binds as an empty sheet
                // list.
                return null;
            }
            finally
            {
                if (objConn != null)
                {
                    objConn.Close();
                    objConn.Dispose();
                }
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }

        private void FillExcelColumn(ref DataSet oDsTemp)
        {
            
            // Rebuilt on every sheet load, so the column list never mixes sheets.
            oDSExelClone = new DataSet();
            DataTable dtColTemp = new DataTable();
            DataColumn dcLinkCol = new DataColumn("FIELD", typeof(String));
            DataColumn dcLinkNo = new DataColumn("LINK", typeof(Int32));
            DataColumn dcSel = new DataColumn("SSELECT", typeof(Int32));
            dtColTemp.Columns.Add(dcLinkCol);
            dtColTemp.Columns.Add(dcLinkNo);
            dtColTemp.Columns.Add(dcSel);
            DataRow oRow;
            String[] sArr;
            int Count = 0;

            try 
            { 
                // Only the first table from the sheet read is used; columns are listed in sheet
                // order.
                sArr= new String[oDsTemp.Tables[0].Columns.Count];
                foreach (DataColumn dr in oDsTemp.Tables[0].Columns)
                {
                    if (dr != null)
                    {
                        sArr[Count] = dr.ColumnName;
                        Count = Count + 1;
                    }
                }

                this.rpiLink.Items.Clear();
                for (int i = 0; i < sArr.Length; i++)
                {
                    oRow = dtColTemp.NewRow();
                    oRow["FIELD"] = sArr[i];
                    // The number is the 1-based column position: columns A, B, C give rows (A,1),
                    // (B,2), (C,3), and rpiLink offers 1, 2 and 3, the choices shared by the
                    // property tree's LINK editor.
                    oRow["LINK"] = i+1;
                    // Every column starts checked; ricSelect maps 1 to checked and 0 to unchecked.
                    oRow["SSELECT"] = 1;
                    this.rpiLink.Items.Add(i+1);
                    dtColTemp.Rows.Add(oRow);
                }
                oDSExelClone.Tables.Add(dtColTemp);
                // Set to null first so the tree drops the previous sheet's view before binding the
                // new one.
                this.xtlExcelClone.DataSource = null;
                this.xtlExcelClone.DataSource = oDSExelClone.Tables[0].DefaultView;
                this.xtlExcelClone.KeyFieldName = "LINk";

            }
            catch { }
        }

        private void ClearTree()
        {
            try
            {
                // DBNull marks a property as unlinked; btnAddLink_Click rejects saving while any
                // property is in this state.
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode Node in xtlCustProperty.Nodes)
                {
                    Node["LINK"] = DBNull.Value;
                }
            }
            catch { }

        }

        private void FillLinkNames()
        {
            string strTemp = "";
            try
            {
                CBom oBom = new CBom();
                // Uses the same oDs field that Load filled with the property list.
                iRet = oBom.GetLinkNames(ref oDs, ref strTemp);
                if (oDs.Tables.Count > 0)
                {
                    if (oDs.Tables[0].Rows.Count > 0)
                    {
                        // The list is cleared and refilled only when at least one name comes back;
                        // an empty or failed result leaves the old items in place.
                        this.cboLinksSaved.Items.Clear();
                        foreach (DataRow dr in oDs.Tables[0].Rows)
                        {
                            this.cboLinksSaved.Items.Add(dr["LINK_NAME"].ToString());
                        }
                    }
                }
            }
            catch (Exception oEx)
            {
                try
                {
                    oTools.ErrorLog(oEx.ToString(), oEx.Message, "", this.Name, "BOM");
                }
                catch { }
            }

        }

        /// <summary>
        /// Splits on commas and drops empty pieces without trimming: "a,,b," gives ["a","b"] and
        /// "a, b" gives ["a"," b"]. A null input throws.
        /// </summary>
        public static string[] StringToArray(string sStringToConvert)
        {
            string[] sSArray = null;
            char[] sSplitter = {','};
            sSArray = sStringToConvert.Split(sSplitter, StringSplitOptions.RemoveEmptyEntries);
            return sSArray;
        }
        #endregion
    }
}
