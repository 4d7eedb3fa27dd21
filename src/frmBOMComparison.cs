/*
 * Lists bills of materials (BOMs) in an upper grid and, as the user ticks them, builds a
 * side-by-side part comparison in a banded grid below. The caller fills BOM_id, and optionally
 * BOM_Details, before the form loads; displayGrid1Details turns those ids into rows of
 * oDsBOMDetails, and more rows can be added through the BOM picker or the comparison grid's
 * context menu. Ticking a row loads that BOM's parts into oDsPartCollection, CompareBom folds them
 * into the BOM_COMP table as four suffixed columns, and addColumnGrid adds a matching band;
 * unticking reverses this. The summary check boxes then write SIMILAR or DIFFERENT into four
 * summary columns by walking the per-BOM columns at fixed positions. BOM_Details_Rep is the shared
 * key that ties one BOM's table, columns and band together.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using Shared;
using WSecurity;
using Tools = Shared.Tools;
using Utilities;
using WBizLogics;
using WMstLogics;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid;
using System.Drawing;
using DevExpress.XtraNavBar;
using System.IO;

namespace BOM
{
    /// <summary>
    /// Summary description for frmBOMComparison.
    /// </summary>
    public class frmBOMComparison : System.Windows.Forms.Form
    {
        #region Variables

        /// <summary>
        /// Ids of the BOMs to list when the form loads. The caller must assign this between
        /// construction and Show, because displayGrid1Details reads it during Load; a null array
        /// ends in the error message and the form closing. Its order fixes the row order of the
        /// load queries.
        /// </summary>
        public int[] BOM_id;
        /// <summary>
        /// Optional display texts matched to BOM_id by position. When null, or when the first entry
        /// is empty, displayGrid1Details queries them itself. Either way each text gets the plant
        /// description appended once loaded.
        /// </summary>
        public string[] BOM_Details;
        public string[] Plant_Name;
        /// <summary>
        /// Shared helper kept from the constructor; every query, error log, message caption, SQL
        /// escaping call and the current plant id go through it.
        /// </summary>
        private Tools oTools;

        /// <summary>
        /// Return code of the latest oTools.GetData call. Only the ticking path in
        /// repositoryItemCheckEdit1_CheckedChanged acts on it, and it requires the value 1 before
        /// it uses the result.
        /// </summary>
        int iRet = -1;
        /// <summary>
        /// Id of the BOM whose tick box last changed, read from the BOM_ID column of the focused
        /// upper row.
        /// </summary>
        int BOM_Id_Rep = -1;
        string sErr = string.Empty;
        /// <summary>
        /// Display text of the BOM being added to or removed from the comparison. It names that
        /// BOM's table in oDsPartCollection, suffixes its four columns in BOM_COMP and names its
        /// band in bandedGridView1. These three stay linked only while the text differs between
        /// compared BOMs.
        /// </summary>
        string BOM_Details_Rep = null;
        /// <summary>
        /// Scratch value that the summary check boxes write into each summary cell. Every loop pass
        /// resets it to SIMILAR before testing.
        /// </summary>
        string sStatus = string.Empty;
        /// <summary>
        /// Holds BOM_COMP, the merged comparison table bound to gcBOMComparison. Its column order
        /// is fixed: five part columns, then SL_NO, then the four _C summary columns, then four
        /// columns for each ticked BOM. The summary handlers index columns by these positions. The
        /// dataset starts with no tables, and Clear sets it to null.
        /// </summary>
        DataSet oDsReturnComp = new DataSet();
        /// <summary>
        /// Rows of the upper grid, one for each listed BOM. ICHK holds the tick state (1 or 0).
        /// BOM_ID and BOM_DETAILS are added as string columns in code.
        /// </summary>
        DataSet oDsBOMDetails = new DataSet();
        /// <summary>
        /// One part table for each ticked BOM, named by that BOM's BOM_DETAILS text. CompareBom
        /// uses the table count to choose between starting a fresh comparison and extending the
        /// current one.
        /// </summary>
        DataSet oDsPartCollection = new DataSet();
        DataSet oDsParts = new DataSet();
        DataSet oDsBOMParts = new DataSet();
        /// <summary>
        /// Copy of oDsBOMDetails taken each time a tick changes. When a box is unticked, it is read
        /// to find which other BOMs are still ticked.
        /// </summary>
        DataSet oDsBOMs = new DataSet();
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmClear;
        private System.Windows.Forms.ToolStripMenuItem tsmExport;
        private System.Windows.Forms.ToolStripMenuItem HTMLToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmClose;
        private DevExpress.XtraGrid.GridControl gcBOMInfo;
        private DevExpress.XtraGrid.Views.Grid.GridView gvBOMInfo;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBoxQuantity;
        private System.Windows.Forms.CheckBox checkBoxItemNo;
        private System.Windows.Forms.CheckBox checkBoxAvailiability;
        private System.Windows.Forms.CheckBox checkBoxUOM;
        private DevExpress.XtraGrid.GridControl gcBOMComparison;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private System.Windows.Forms.Button buttonBOMComparison;
        private System.Windows.Forms.Panel panelSearchBOM;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gcSlno;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gcPartNumber;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gcPartDescription;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gcAvailability;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gcItemNo;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gcQty;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gcUOM;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        /// <summary>
        /// Band most recently created by addColumnGrid. Bands are found again by name when removed,
        /// not through this field.
        /// </summary>
        private GridBand gridBand = null;
        /// <summary>
        /// Designer band that holds SL_NO, part number and part description. It is shown only while
        /// a comparison exists.
        /// </summary>
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
        /// <summary>
        /// Designer band that holds the four SIMILAR/DIFFERENT summary columns. It is shown once a
        /// summary check box writes values.
        /// </summary>
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand3;
        private System.Windows.Forms.ToolStripMenuItem ExcellStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem PDFlStripMenuItem1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private System.Windows.Forms.ToolStripMenuItem landscapeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem normalToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip cmnuBOM;
        private System.Windows.Forms.ToolStripMenuItem tsmAddToComparison;
        private System.Windows.Forms.CheckBox checkBoxSelectAll;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion Variables

        #region Constructor

        /// <summary>
        /// Keeps the shared tools object passed by reference. BOM_id still has to be assigned
        /// before the form is shown, because Load reads it.
        /// </summary>
        public frmBOMComparison(ref Tools roTools)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            oTools = roTools;
        }

        #endregion Constructor

        #region Events

        /// <summary>
        /// Populates the upper grid as soon as the form loads. Any failure there closes the form
        /// again.
        /// </summary>
        private void frmBOMComparison_Load(object sender, System.EventArgs e)
        {
            displayGrid1Details();
        }

        /// <summary>
        /// Used to close the application
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Undoes the whole comparison at once. It removes the band of each ticked BOM, then drops
        /// the listed BOMs, the comparison table and the per-BOM part tables, which leaves an empty
        /// form. New BOMs can then be listed only through AddotherBOM_Click, which handles the null
        /// oDsBOMDetails.
        /// </summary>
        private void tsmClear_Click(object sender, System.EventArgs e)
        {
            try
            {
                // With nothing listed there is nothing to clear. The early return still runs the
                // finally block, so both fixed bands end up hidden either way.
                if (oDsBOMDetails != null && oDsBOMDetails.Tables.Count > 0 && oDsBOMDetails.Tables[0].Rows.Count > 0)
                {
                    // The upper grid is unbound before its dataset is set to null below.
                    gcBOMInfo.DataSource = null;

                    foreach (DataRow orow in oDsBOMDetails.Tables[0].Rows)
                    {
                        // ICHK is 1 for ticked rows, and only those have a band in the comparison
                        // grid. removeColumnGrid finds the band through BOM_Details_Rep, so the
                        // field is assigned just before each call.
                        if (Convert.ToInt32(orow["ICHK"].ToString()) == 1)
                        {
                            BOM_Details_Rep = orow["BOM_DETAILS"].ToString();
                            removeColumnGrid();
                        }
                    }
                    // Nulling these datasets is what the summary check boxes and AddotherBOM_Click
                    // test for. oDsPartCollection is kept but emptied, so the next tick starts
                    // CompareBom's single-table branch.
                    oDsBOMDetails = null;
                    oDsReturnComp = null;
                    gcBOMComparison.DataSource = null;
                    oDsPartCollection.Tables.Clear();
                }
                else
                    return;
            }
            catch (Exception ex)
            {
                // Failures are shown to the user first and then logged. A failure of the logging
                // itself is swallowed so it cannot replace the first error.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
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
                // Runs on success, failure and the early return alike, so the fixed bands never
                // stay visible over an emptied grid.
                gridBand1.Visible = false;
                gridBand3.Visible = false;
            }
        }

        /// <summary>
        /// Exports the comparison grid's banded view to a file chosen by the user, then opens it
        /// with the program registered for its type. The proposed name embeds the current date and
        /// time, so repeated exports suggest different names.
        /// </summary>
        private void ExcellStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            try
            {
                string sFormat = string.Empty;
                if (bandedGridView1 != null)
                {
                    // Build the filter for the save file dialog...
                    SaveFileDialog os = new SaveFileDialog();

                    // For initial directory, use My Documents...
                    os.InitialDirectory = System.Environment.GetFolderPath(
                        System.Environment.SpecialFolder.Personal);

                    // Preset a file name...
                    os.FileName = "BOMComparison - " + DateTime.Now.ToString("dd-MMM-yyyy HHmmssnn");

                    // Filter by MSOFFICE EXCELL FILES

                    os.Filter = "Excel Files(*.xls)|.xls|(*.xlxs)|.xlsx";
                    // Preselects the first filter pair, the .xls entry.
                    os.FilterIndex = 1;
                    // Cancelling the dialog leaves without writing anything.
                    if (os.ShowDialog() == DialogResult.OK)
                    {
                        sFormat = os.FileName;
                        // Auto width is turned off so columns keep their own widths in the file
                        // instead of being squeezed to the page. All details are expanded as well.
                        bandedGridView1.OptionsPrint.AutoWidth = false;
                        bandedGridView1.OptionsPrint.ExpandAllDetails = true;
                        // Whichever extension the user picks, the content is written by
                        // ExportToXls.
                        bandedGridView1.ExportToXls(sFormat);
                        // The file is opened only if the export actually produced it.
                        if (File.Exists(sFormat))
                        {
                            System.Diagnostics.Process.Start(sFormat);
                        }
                        else
                            return;
                    }
                    else
                        return;
                }
            }
            catch (Exception ex)
            {
                // Matched by message text. An exception whose message says it was thrown by the
                // target of an invocation shows the stock message M_2388 instead of its own text,
                // and it is not logged.
                if (ex.Message.ToString().Contains("Exception has been thrown by the target of an invocation"))
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_2388"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    try
                    {
                        oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the Excel export, writing the banded view as an HTML page and opening it
        /// afterwards.
        /// </summary>
        private void HTMLToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                string sFormat = string.Empty;
                if (bandedGridView1 != null)
                {
                    // Build the filter for the save file dialog...
                    SaveFileDialog os = new SaveFileDialog();

                    // For initial directory, use My Documents...
                    os.InitialDirectory = System.Environment.GetFolderPath(
                        System.Environment.SpecialFolder.Personal);

                    // Preset a file name...
                    os.FileName = "BOMComparison - " + DateTime.Now.ToString("dd-MMM-yyyy HHmmssnn");

                    os.Filter = "HTML Files (*.htm)|*.htm";
                    os.FilterIndex = 1;
                    if (os.ShowDialog() == DialogResult.OK)
                    {
                        sFormat = os.FileName;
                        bandedGridView1.OptionsPrint.AutoWidth = false;
                        bandedGridView1.OptionsPrint.ExpandAllDetails = true;
                        // Uses the same print options as the Excel export: fixed column widths and
                        // expanded details.
                        bandedGridView1.ExportToHtml(sFormat);

                        // The file is opened only if the export created it.
                        if (File.Exists(sFormat))
                        {
                            System.Diagnostics.Process.Start(sFormat);
                        }
                        else
                            return;
                    }
                    else
                        return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The PDF menu item only opens its landscape and normal sub-items. Exporting happens in
        /// their handlers.
        /// </summary>
        private void PDFlStripMenuItem1_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Writes the whole comparison grid control to a landscape PDF through the printing system,
        /// rather than through the view's own export.
        /// </summary>
        private void landscapeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                string sFormat = string.Empty;
                if (bandedGridView1 != null)
                {
                    // Build the filter for the save file dialog...
                    SaveFileDialog os = new SaveFileDialog();

                    // For initial directory, use My Documents...
                    os.InitialDirectory = System.Environment.GetFolderPath(
                        System.Environment.SpecialFolder.Personal);

                    // Preset a file name...
                    os.FileName = "BOMComparison - " + DateTime.Now.ToString("dd-MMM-yyyy HHmmssnn");

                    os.Filter = "PDF Files (*.pdf)|*.pdf";
                    os.FilterIndex = 1;
                    if (os.ShowDialog() == DialogResult.OK)
                    {
                        sFormat = os.FileName;
                        // A printing system and a component link are built for each export. The
                        // link renders gcBOMComparison, including all its bands, into a document.
                        PrintingSystem printingSystem1 = new PrintingSystem();
                        PrintableComponentLink link1 = new PrintableComponentLink();
                        link1.Component = gcBOMComparison;
                        // Landscape is set on both the page settings and the link before
                        // CreateDocument, so the document is laid out landscape from the start.
                        printingSystem1.PageSettings.Landscape = true;
                        link1.Landscape = true;
                        link1.CreateDocument(printingSystem1);
                        PdfExportOptions PdfOptions = new PdfExportOptions();
                        PdfOptions.Compressed = true;
                        bandedGridView1.OptionsPrint.AutoWidth = false;
                        // The printing system writes the document it built to the chosen path. The
                        // file is then opened only if it exists.
                        printingSystem1.ExportToPdf(sFormat);
                        if (File.Exists(sFormat))
                        {
                            System.Diagnostics.Process.Start(sFormat);
                        }
                        else
                            return;
                    }
                    else
                        return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Exports the banded view directly to PDF with the view's own print settings, without the
        /// landscape setup of the sibling handler.
        /// </summary>
        private void normalToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                string sFormat = string.Empty;
                if (bandedGridView1 != null)
                {
                    // Build the filter for the save file dialog...
                    SaveFileDialog os = new SaveFileDialog();

                    // For initial directory, use My Documents...
                    os.InitialDirectory = System.Environment.GetFolderPath(
                        System.Environment.SpecialFolder.Personal);

                    // Preset a file name...
                    os.FileName = "BOMComparison - " + DateTime.Now.ToString("dd-MMM-yyyy HHmmssnn");

                    os.Filter = "PDF Files (*.pdf)|*.pdf";
                    os.FilterIndex = 1;
                    if (os.ShowDialog() == DialogResult.OK)
                    {
                        sFormat = os.FileName;

                        bandedGridView1.OptionsPrint.AutoWidth = false;
                        bandedGridView1.OptionsPrint.ExpandAllDetails = true;
                        // Same export options as the Excel and HTML handlers, applied to PDF
                        // output.
                        bandedGridView1.ExportToPdf(sFormat);
                        if (File.Exists(sFormat))
                        {
                            System.Diagnostics.Process.Start(sFormat);
                        }
                        else
                            return;
                    }
                    else
                        return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Used to link the show the BOM of the part to its dtl and contents.
        /// </summary>

        private void displayGrid1Details()
        {
            // GetData takes an array of statements, and only one slot is used here.
            string[] sSQL = new string[1];
            // Both fixed bands start hidden. gridBand1 appears once a BOM is ticked.
            gridBand1.Visible = false;
            gridBand3.Visible = false;
            try
            {
                string strBOM = null;
                // The ORDER BY CASE maps each id's parameter to its position, so rows come back in
                // BOM_id order. Later steps pair rows with BOM_id and BOM_Details by index and
                // depend on that order.
                string strOrder = " ORDER BY CASE BOM_ID";
                int iOrder = 0;
                // Boxed copies of the ids, supplied as the values for the @p0, @p1 … placeholders
                // that the ORDER BY uses.
                object[] oBomIds = Array.ConvertAll(BOM_id, i => (object)i);
                foreach (int BOM_ID in BOM_id)
                {
                    if (strBOM != null && strBOM.Length > 0)
                        strBOM = strBOM + "," + BOM_ID;
                    else
                        strBOM = BOM_ID.ToString();
                    // Example: for BOM_id {42, 17} the loop builds strBOM "42,17" and strOrder "
                    // ORDER BY CASE BOM_ID WHEN @p0 THEN 0 WHEN @p1 THEN 1". The post-increment
                    // reads iOrder before advancing it, so parameter number and position match.
                    strOrder = strOrder + " WHEN @p" + iOrder + " THEN " + iOrder++;
                }

                // Returns the part, plant and placeholder ECO fields, with ICHK 0 so every BOM
                // starts unticked. The closing END of the CASE expression is appended here.
                sSQL[0] = "*,SELECT 0 AS ICHK,BH.PLANT_ID,PL.PLANT_DESC,PART_NO, PART_DESC,0 as ECO_ID,'' as Eco_No,'' as Eco_Desc,'' as REMARKS FROM PART_MASTER AS PM INNER JOIN BOM_HDR AS BH ON PM.PART_ID = BH.PARENT_PART_ID LEFT OUTER JOIN PLANT_MASTER AS PL ON BH.PLANT_ID=PL.PLANT_ID WHERE  BOM_ID IN (" + strBOM + ")" + strOrder + " END";

                // The same id array feeds the parameters, so the query and the array stay aligned.
                iRet = oTools.GetData(oTools.Native, sSQL, oBomIds, ref oDsBOMDetails, ref sErr);

                // No rows means none of the ids matched. That case becomes an exception, so the
                // catch shows it and closes the form.
                if (oDsBOMDetails != null && oDsBOMDetails.Tables.Count > 0 && oDsBOMDetails.Tables[0].Rows.Count > 0)
                {
                    // This query does not return BOM_ID or BOM_DETAILS. Both are added as string
                    // columns and filled by position below.
                    DataColumn dcBOM_id = new DataColumn("BOM_ID", typeof(System.String));
                    oDsBOMDetails.Tables[0].Columns.Add(dcBOM_id);
                    DataColumn dcBOM_Details = new DataColumn("BOM_DETAILS", typeof(System.String));
                    oDsBOMDetails.Tables[0].Columns.Add(dcBOM_Details);
                    oDsBOMDetails.AcceptChanges();

                    // Added for Binding BOM_Details for CTRL + M Selection of BOMs
                    if (BOM_Details == null || BOM_Details[0] == string.Empty)
                    {
                        // The display texts are fetched with the same id list and the same ORDER
                        // BY parameters, so entry i lines up with BOM_id[i].
                        DataSet oDsBOMForInfo = new DataSet();

                        string strBOMID = null;
                        foreach (int BOM_ID in BOM_id)
                        {
                            if (strBOMID != null && strBOMID.Length > 0)
                                strBOMID = strBOMID + "," + BOM_ID;
                            else
                                strBOMID = BOM_ID.ToString();
                        }

                        // BOM_DETAILS is built in SQL from the part number and the usage in
                        // brackets. For category 1 only, it adds an ALT or VAR suffix with the
                        // alternative number, chosen by IS_VARIANT; other categories get no
                        // suffix.
                        sSQL[0] = "*,SELECT 0 AS ICHK,PART_NO, PART_DESC, PM.PART_NO + ' ('+ BOM_USAGE +')' + CASE BOM_CATEGORY_ID WHEN 1 THEN CASE IS_VARIANT WHEN 0 THEN '(ALT: '+CONVERT(NVARCHAR(20), BOM_ALT)+') ' ELSE\t' (VAR: '+CONVERT(NVARCHAR(20), BOM_ALT)+') ' END ELSE '' END BOM_DETAILS FROM BOM_HDR as BH INNER JOIN PART_MASTER PM ON BH.PARENT_PART_ID = PM.PART_ID LEFT JOIN BOM_USAGE_MASTER BUM ON BH.BOM_USAGE_ID= BUM.BOM_USAGE_ID WHERE BOM_ID IN (" + strBOMID + ")" + strOrder + " END";

                        iRet = oTools.GetData(oTools.Native, sSQL, oBomIds, ref oDsBOMForInfo, ref sErr);

                        if (oDsBOMForInfo != null && oDsBOMForInfo.Tables.Count > 0 && oDsBOMForInfo.Tables[0].Rows.Count > 0)
                        {
                            // Replaces the missing or blank array with one entry for each returned
                            // row, in query order.
                            BOM_Details = new string[oDsBOMForInfo.Tables[0].Rows.Count];
                            int iDetail = 0;
                            foreach (DataRow oRow in oDsBOMForInfo.Tables[0].Rows)
                            {
                                BOM_Details[iDetail++] = oRow["BOM_DETAILS"].ToString();
                            }
                        }
                        else
                        {
                            throw (new Exception("Please select a BOM."));
                        }
                    }
                    // Added for Binding BOM_Details for CTRL + M Selection of BOMs

                    for (int r = 0; r < BOM_Details.Length; r++)
                    {
                        // Pairs row r with BOM_id[r] and BOM_Details[r], relying on the ORDER BY
                        // above. If BOM_Details has more entries than there are rows, the indexer
                        // throws and the form closes through the catch. Rows beyond its length
                        // keep null BOM_ID and BOM_DETAILS.
                        oDsBOMDetails.Tables[0].Rows[r]["BOM_ID"] = BOM_id[r];
                        oDsBOMDetails.Tables[0].Rows[r]["BOM_DETAILS"] = BOM_Details[r];
                    }

                    oDsBOMDetails.AcceptChanges();

                    foreach (DataRow oRow in oDsBOMDetails.Tables[0].Rows)
                    {
                        // Appends the plant in brackets so that texts differ across plants. For
                        // example, details "P1 (U)(ALT: 2) " with plant "X" become "P1 (U)(ALT: 2)
                        // (X)". This final text later names tables, columns and bands.
                        oRow["BOM_DETAILS"] = oRow["BOM_DETAILS"] + "(" + oRow["PLANT_DESC"].ToString() + ")";
                    }

                    // Binding the default view lets rows merged into this table later appear in
                    // the grid.
                    gcBOMInfo.DataSource = oDsBOMDetails.Tables[0].DefaultView;
                }
                else
                {
                    throw (new Exception("Please select a BOM."));
                }
            }
            catch (Exception ex)
            {
                // Load-time failures close the form, since without listed BOMs there is nothing to
                // compare. The error is logged after the close is requested.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Close();
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Used to Add other BOM for comparison
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddotherBOM_Click(object sender, System.EventArgs e)
        {
            // Id taken from the picker. It stays -1 unless a picked row is read.
            int BOM_Id_Add = -1;
            string[] sSQL = new string[1];
            string BOM_Details_Add = string.Empty;
            DataSet oDsBOMAdd = new DataSet();
            DataSet oDsBOMAddInfo = new DataSet(); // Adding for BOM_INFO Function
            try
            {
                // The BOM picker is shown modally, and its coDs is read only after it closes. A
                // null or table-less result means nothing was picked, and the handler does
                // nothing.
                frmBOMDisplay oFrmBOMDisplay = new frmBOMDisplay(ref oTools, "BOM_COMPARISON", true, true);
                oFrmBOMDisplay.CallingMode = "BOMComparison";
                oFrmBOMDisplay.FilterItem = 3;

                oFrmBOMDisplay.ShowDialog();
                oDsBOMAdd = oFrmBOMDisplay.coDs;

                if (oDsBOMAdd != null && oDsBOMAdd.Tables.Count > 0)
                {
                    // Only the first picked row is used. A result table with no rows makes Rows[0]
                    // throw, which the catch reports.
                    BOM_Id_Add = Convert.ToInt32(oDsBOMAdd.Tables[0].Rows[0]["BOM_ID"].ToString());

                    // Same display-text expression as at load, plus the plant columns. The single
                    // id is embedded directly as an integer.
                    sSQL[0] = "*,SELECT 0 AS ICHK,BH.PLANT_ID,PL.PLANT_DESC,PART_NO, PART_DESC, PM.PART_NO + ' ('+ BOM_USAGE +')' + CASE BOM_CATEGORY_ID WHEN 1 THEN CASE IS_VARIANT WHEN 0 THEN '(ALT: '+CONVERT(NVARCHAR(20), BOM_ALT)+') ' ELSE\t' (VAR: '+CONVERT(NVARCHAR(20), BOM_ALT)+') ' END ELSE '' END BOM_DETAILS FROM BOM_HDR as BH INNER JOIN PART_MASTER PM ON BH.PARENT_PART_ID = PM.PART_ID LEFT JOIN BOM_USAGE_MASTER BUM ON BH.BOM_USAGE_ID= BUM.BOM_USAGE_ID LEFT OUTER JOIN PLANT_MASTER AS PL ON BH.PLANT_ID=PL.PLANT_ID WHERE BOM_ID =" + BOM_Id_Add;

                    iRet = oTools.GetData(oTools.Native, sSQL, ref oDsBOMAddInfo, ref sErr);

                    // BOM_ID is added so the row can be checked for duplicates and later converted
                    // back to an int by the tick handler. It stays empty for an id of 0.
                    DataColumn dcBOM_id = new DataColumn("BOM_ID", typeof(System.String));
                    oDsBOMAddInfo.Tables[0].Columns.Add(dcBOM_id);
                    if (BOM_Id_Add != 0)
                    {
                        oDsBOMAddInfo.Tables[0].Rows[0]["BOM_ID"] = BOM_Id_Add;
                    }
                    oDsBOMAddInfo.AcceptChanges();

                    foreach (DataRow oRow in oDsBOMAddInfo.Tables[0].Rows)
                    {
                        // Same plant suffix as at load, so display texts from both paths have the
                        // same form.
                        oRow["BOM_DETAILS"] = oRow["BOM_DETAILS"] + "(" + oRow["PLANT_DESC"].ToString() + ")";
                    }

                    oDsBOMAddInfo.AcceptChanges();

                    // Holds the new BOM's id as a string, which is the key for the duplicate test
                    // below.
                    BOM_Details_Add = oDsBOMAddInfo.Tables[0].Rows[0]["BOM_ID"].ToString(); // Added for BOM_INFO Function

                    if (oDsBOMDetails != null)
                    {
                        for (int i = 0; i < oDsBOMDetails.Tables[0].Rows.Count; i++)
                        {
                            // A BOM that is already listed is refused with M_3772, and nothing is
                            // merged.
                            if (oDsBOMDetails.Tables[0].Rows[i]["BOM_ID"].ToString() == BOM_Details_Add)
                            {
                                MessageBox.Show(WMsg.MsgManager.GetMessage("M_3772"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                        }

                        // Merge copies the new row into the listed BOMs. It arrives unticked,
                        // because the query sets ICHK to 0.
                        oDsBOMDetails.Merge(oDsBOMAddInfo); // Changed for BOM_INFO Function
                    }
                    else
                    {
                        // After Clear, oDsBOMDetails is null. The schema is cloned from the new
                        // data, the row is merged in, and the grid is rebound, which restarts the
                        // list with this one BOM.
                        oDsBOMDetails = oDsBOMAddInfo.Clone();
                        oDsBOMDetails.Merge(oDsBOMAddInfo);
                        gcBOMInfo.DataSource = oDsBOMDetails.Tables[0].DefaultView;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Used to Compare BOM.
        /// </summary>
        private void CompareBom(DataSet oDsBomCollection, int iBOM_Id_Rep, string sBOM_Details_Rep)
        {
            // Builds or extends BOM_COMP from the part tables in oDsBomCollection. The caller has
            // already added the table of the BOM just ticked, so the count includes it. The
            // processing window is created up front so the finally block can always close and
            // dispose it, although only the multi-table branch shows it.
            frmBOMProcessing oFrmProcessing = new frmBOMProcessing(ref oTools);
            try
            {
                // A single table means this is the only ticked BOM. Any earlier comparison is
                // discarded and rebuilt from a copy of its parts.
                if (oDsBomCollection.Tables.Count == 1)
                {
                    oDsReturnComp = oDsBomCollection.Copy();

                    // The grid binds through Tables["BOM_COMP"], so the copied table must carry
                    // this name.
                    oDsReturnComp.Tables[0].TableName = "BOM_COMP";
                    // SL_NO is added right after the five copied part columns, which places it at
                    // index 5.
                    AddSl_N0();

                    //check whether comparison table is added? -- for the first time
                    if (!(oDsReturnComp != null && oDsReturnComp.Tables.Count != 0 && oDsReturnComp.Tables[0].Columns.Contains("AVAILABILITY_C") && oDsReturnComp.Tables[0].Columns.Contains("ITEM_NO_C") && oDsReturnComp.Tables[0].Columns.Contains("BASE_QTY_C") && oDsReturnComp.Tables[0].Columns.Contains("BASE_UOM_CODE_C")))
                    {
                        // The four _C summary columns take indices 6 to 9, so the first BOM's own
                        // columns start at index 10. For example, with BOMs A and B ticked the
                        // table holds part columns 0 to 4, SL_NO at 5, the summaries at 6 to 9,
                        // A's block at 10 to 13 and B's block at 14 to 17. The summary handlers'
                        // start indices depend on this layout.
                        DataColumn dcAvailabilityComp = new DataColumn("AVAILABILITY_C", typeof(System.String));
                        DataColumn dcItemNoComp = new DataColumn("ITEM_NO_C", typeof(System.String));
                        DataColumn dcBaseQtyC = new DataColumn("BASE_QTY_C", typeof(System.String));
                        DataColumn dcBaseUOMC = new DataColumn("BASE_UOM_CODE_C", typeof(System.String));
                        oDsReturnComp.Tables[0].Columns.Add(dcAvailabilityComp);
                        oDsReturnComp.Tables[0].Columns.Add(dcItemNoComp);
                        oDsReturnComp.Tables[0].Columns.Add(dcBaseQtyC);
                        oDsReturnComp.Tables[0].Columns.Add(dcBaseUOMC);
                        oDsReturnComp.Tables[0].AcceptChanges();
                    }

                    #region Comparison Information
                    //Add Columns
                    DataColumn dcAvailability = new DataColumn("AVAILIABILITY_" + sBOM_Details_Rep, typeof(System.String));
                    // Each BOM's block has four columns in this order: availability, item number,
                    // quantity, unit. The defaults NO, 0, 0 and NA are what a part absent from
                    // that BOM shows.
                    dcAvailability.DefaultValue = "NO";
                    oDsReturnComp.Tables[0].Columns.Add(dcAvailability);

                    DataColumn dcItemNo = new DataColumn("ITEM_NO_" + sBOM_Details_Rep, typeof(System.String));
                    dcItemNo.DefaultValue = "0";
                    oDsReturnComp.Tables[0].Columns.Add(dcItemNo);

                    DataColumn dcBaseQty = new DataColumn("BASE_QTY_" + sBOM_Details_Rep, typeof(System.String));
                    dcBaseQty.DefaultValue = "0";
                    oDsReturnComp.Tables[0].Columns.Add(dcBaseQty);

                    DataColumn dcBaseUOM = new DataColumn("BASE_UOM_CODE_" + sBOM_Details_Rep, typeof(System.String));
                    dcBaseUOM.DefaultValue = "NA";
                    oDsReturnComp.Tables[0].Columns.Add(dcBaseUOM);

                    // In the single-BOM case every row comes from this BOM. Each row is marked YES
                    // and copies its own values into the suffixed columns.
                    foreach (DataRow oRow in oDsReturnComp.Tables[0].Rows)
                    {
                        oRow["AVAILIABILITY_" + sBOM_Details_Rep] = "YES";
                        oRow["ITEM_NO_" + sBOM_Details_Rep] = oRow["ITEM_NO"];
                        oRow["BASE_QTY_" + sBOM_Details_Rep] = oRow["BASE_QTY"];

                        oRow["BASE_UOM_CODE_" + sBOM_Details_Rep] = oRow["BASE_UOM_CODE"];
                    }
                    #endregion
                }
                else if (oDsBomCollection.Tables.Count > 1)
                {
                    // Shown only while an existing comparison is being extended.
                    oFrmProcessing.Show();
                    oFrmProcessing.BringToFront();
                    oFrmProcessing.Refresh();


                    //Add Columns
                    #region Comparison Information
                    DataColumn dcAvailability = new DataColumn("AVAILIABILITY_" + sBOM_Details_Rep, typeof(System.String));
                    dcAvailability.DefaultValue = "NO";
                    // Adding a column that has a DefaultValue fills that value into rows already
                    // present. Every part already compared therefore starts as absent from the new
                    // BOM.
                    oDsReturnComp.Tables[0].Columns.Add(dcAvailability);

                    DataColumn dcItemNo = new DataColumn("ITEM_NO_" + sBOM_Details_Rep, typeof(System.String));
                    dcItemNo.DefaultValue = "0";
                    oDsReturnComp.Tables[0].Columns.Add(dcItemNo);

                    DataColumn dcBaseQty = new DataColumn("BASE_QTY_" + sBOM_Details_Rep, typeof(System.String));
                    dcBaseQty.DefaultValue = "0";
                    oDsReturnComp.Tables[0].Columns.Add(dcBaseQty);

                    DataColumn dcBaseUOM = new DataColumn("BASE_UOM_CODE_" + sBOM_Details_Rep, typeof(System.String));
                    dcBaseUOM.DefaultValue = "NA";
                    oDsReturnComp.Tables[0].Columns.Add(dcBaseUOM);
                    #endregion

                    // Reads the new table through the field BOM_Details_Rep rather than the
                    // parameter. The caller passes the same value, so both name the table just
                    // added.
                    foreach (DataRow orow in oDsBomCollection.Tables[BOM_Details_Rep].Rows)
                    {
                        // The candidate row copies the part columns, and it is added only when the
                        // part is new to the comparison.
                        DataRow odrow = oDsReturnComp.Tables[0].NewRow();
                        odrow["PART_NO"] = orow["PART_NO"];
                        odrow["PART_DESC"] = orow["PART_DESC"];
                        odrow["ITEM_NO"] = orow["ITEM_NO"];
                        odrow["BASE_QTY"] = orow["BASE_QTY"];
                        odrow["BASE_UOM_CODE"] = orow["BASE_UOM_CODE"];
                        // Looks for an existing row with the same part number. The number is
                        // passed through oTools.CompileSQL before being quoted in the filter.
                        DataRow[] odRow = oDsReturnComp.Tables[0].Select("PART_NO = '" + oTools.CompileSQL(orow["PART_NO"].ToString()) + "'");
                        // A part not seen before becomes a new row. Its columns for the other BOMs
                        // take their defaults (NO, 0, 0, NA), and the caller fills its SL_NO when
                        // it renumbers.
                        if (odRow.Length == 0)
                        {
                            odrow["AVAILIABILITY_" + sBOM_Details_Rep] = "YES";
                            odrow["ITEM_NO_" + sBOM_Details_Rep] = orow["ITEM_NO"];
                            odrow["BASE_QTY_" + sBOM_Details_Rep] = orow["BASE_QTY"];
                            odrow["BASE_UOM_CODE_" + sBOM_Details_Rep] = orow["BASE_UOM_CODE"];
                            oDsReturnComp.Tables[0].Rows.Add(odrow);
                            oDsReturnComp.Tables[0].Rows[oDsReturnComp.Tables[0].Rows.Count - 1]["AVAILIABILITY_" + sBOM_Details_Rep] = "YES";
                        }
                        else
                        {
                            // A known part is only marked YES and given this BOM's values. Only
                            // the first match is updated, so if a part number appears twice in the
                            // new BOM, the later line's values remain.
                            odRow[0]["AVAILIABILITY_" + sBOM_Details_Rep] = "YES";
                            odRow[0]["ITEM_NO_" + sBOM_Details_Rep] = orow["ITEM_NO"];
                            odRow[0]["BASE_QTY_" + sBOM_Details_Rep] = orow["BASE_QTY"];
                            odRow[0]["BASE_UOM_CODE_" + sBOM_Details_Rep] = orow["BASE_UOM_CODE"];
                        }
                    }
                }
                // Leaves the table with no pending edits after either branch.
                oDsReturnComp.AcceptChanges();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
                // Closes and disposes the processing window after success or failure.
                oFrmProcessing.Close();
                oFrmProcessing.Dispose();
            }

        }

        /// <summary>
        /// Used to assign the Check Edit Event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void repositoryItemCheckEdit1_CheckedChanged(object sender, System.EventArgs e)
        {
            string[] sSQL = new string[1];
            DataSet oDsBomClaim = new DataSet();
            DataSet oDsBOMInfoComparison = new DataSet();

            // The snapshot is taken before ICHK of the changed row is written below. The untick
            // path reads the other ticked BOMs from it and skips the changed BOM by column name.
            // That works whether or not the snapshot still shows this BOM as ticked.
            oDsBOMs = oDsBOMDetails.Copy();
            this.gcBOMInfo.Refresh();
            oDsBOMDetails.AcceptChanges();
           
            // gridBand1 is shown for any change, and the untick path hides it again when no rows
            // remain. gridBand3 waits until a summary check box writes values.
            gridBand1.Visible = true;
            gridBand3.Visible = false;

            frmBOMProcessing oFrmProcessing = new frmBOMProcessing(ref oTools);
            try
            {
                DataTable dt = (DataTable)oDsBOMDetails.Tables[0];
                // The focused row's handle is converted to its data-source index, which is then
                // used to index Rows of the bound table.
                DataRow oDataRow = (oDsBOMDetails.Tables[0].Rows[gvBOMInfo.GetDataSourceRowIndex(gvBOMInfo.FocusedRowHandle)]);
                CheckEdit item = (CheckEdit)sender;
                // Both fields must be set before CompareBom, addColumnGrid and removeColumnGrid
                // run, since all three read BOM_Details_Rep.
                BOM_Id_Rep = Convert.ToInt32(oDataRow["BOM_ID"].ToString());
                BOM_Details_Rep = oDataRow["BOM_DETAILS"].ToString();

                if (item.Checked)
                {
                    #region Checked
                    // 1 and 0 match the values the check editor stores for checked and unchecked.
                    oDataRow["ICHK"] = 1;

                    // Reads the BOM's lines, excluding any flagged IS_DELETED = 1.
                    sSQL[0] = "*,SELECT pm.PART_NO, pm.PART_DESC,ITEM_NO,BASE_QTY,BASE_UOM_CODE FROM BOM_DTL as BD inner join PART_MASTER as pm on bd.CHILD_PART_ID = pm.PART_ID where bd.BOM_ID =" + BOM_Id_Rep + " and IS_DELETED<>1";

                    iRet = oTools.GetData(oTools.Native, sSQL, ref oDsBomClaim, ref sErr);

                    // Only a return of 1 goes on to build the comparison.
                    if (iRet == 1)
                    {
                        // Renaming the table to the BOM's text is what links it to its columns and
                        // band. A second BOM with the same text would make the Add below throw a
                        // duplicate-name error, which the catch reports.
                        oDsBomClaim.Tables[0].TableName = BOM_Details_Rep;

                        // An empty BOM only triggers a notice. It still gets a table, columns and
                        // a band, and its columns keep their defaults.
                        if (oDsBomClaim.Tables[0].Rows.Count == 0)
                        {
                            MessageBox.Show(WMsg.MsgManager.GetMessage("M_3889"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }

                        oDsBomClaim.AcceptChanges();
                        // A copy is stored so that the collection owns its table, separate from
                        // oDsBomClaim.
                        oDsPartCollection.Tables.Add(oDsBomClaim.Tables[BOM_Details_Rep].Copy());
                        // The order of these calls matters. CompareBom creates the suffixed
                        // columns that the new band from addColumnGrid binds to, and the grid is
                        // rebound last.
                        CompareBom(oDsPartCollection, BOM_Id_Rep, BOM_Details_Rep);
                        addColumnGrid();
                        gcBOMComparison.DataSource = oDsReturnComp.Tables["BOM_COMP"].DefaultView;
                    }
                    #endregion
                }
                else
                {
                    #region Unchecked
                    oDataRow["ICHK"] = 0;

                    DataRow[] odRow = null;
                    string sCompareColumn = string.Empty;

                    // Dropping the table first lowers the collection count. If this was the last
                    // ticked BOM, the next tick starts CompareBom's single-table branch.
                    oDsPartCollection.Tables.Remove(BOM_Details_Rep);

                    // This query has no IS_DELETED filter, so it reads every line of the BOM when
                    // deciding which rows to drop.
                    sSQL[0] = "*,SELECT pm.PART_NO, pm.PART_DESC,ITEM_NO,BASE_QTY,BASE_UOM_CODE FROM BOM_DTL as BD inner join PART_MASTER as pm on bd.CHILD_PART_ID = pm.PART_ID where bd.BOM_ID =" + BOM_Id_Rep;

                    iRet = oTools.GetData(oTools.Native, sSQL, ref oDsBomClaim, ref sErr);


                    // Column name of the BOM being removed. It is used both to read its
                    // availability and to skip it among the ticked BOMs.
                    string sRemoveAvail = "AVAILIABILITY_" + BOM_Details_Rep;
                    // The processing window stays up until the finally block closes it.
                    oFrmProcessing.Show();
                    oFrmProcessing.BringToFront();
                    oFrmProcessing.Refresh();

                    // A row is removed only when this BOM listed the part and every other ticked
                    // BOM shows NO for it.
                    foreach (DataRow oRow in oDsBomClaim.Tables[0].Rows)
                    {
                        odRow = oDsReturnComp.Tables[0].Select("PART_NO='" + oTools.CompileSQL(oRow["PART_NO"].ToString()) + "'");
                        if (odRow.Length != 0)
                        {
                            if (odRow[0][sRemoveAvail].ToString() == "YES")
                            {
                                // Both counters start at -1. The first rises for every other
                                // ticked BOM, the second only when that BOM lacks the part, so
                                // equality means no other ticked BOM has it. Example: with A and B
                                // ticked and B being unticked, a part only in B gives 0 and 0 and
                                // is deleted, while a part also in A gives 0 and -1 and stays.
                                // With no other BOM both stay at -1, and the row goes.
                                int itableCount = -1;
                                int istatusFieldCount = -1;
                                foreach (DataRow oRowBom in oDsBOMs.Tables[0].Select("ICHK=1"))
                                {
                                    sCompareColumn = "AVAILIABILITY_" + oRowBom["BOM_DETAILS"].ToString();
                                    if (sCompareColumn != sRemoveAvail)
                                    {
                                        itableCount++;
                                        if (odRow[0][sCompareColumn].ToString() == "NO")
                                        {
                                            istatusFieldCount++;
                                        }
                                    }
                                }
                                if (itableCount == istatusFieldCount)
                                {
                                    // Delete only marks the row. The AcceptChanges after the
                                    // columns are removed drops it from the table.
                                    odRow[0].Delete();
                                }
                            }
                        }
                    }

                    string sRemoveItemNo = "ITEM_NO_" + BOM_Details_Rep;
                    string sRemoveBaseQty = "BASE_QTY_" + BOM_Details_Rep;
                    string sRemoveBaseUOM = "BASE_UOM_CODE_" + BOM_Details_Rep;
                    // Removing the four suffixed columns shifts later BOM blocks left by four.
                    // That keeps the four-column stride the summary handlers rely on.
                    oDsReturnComp.Tables[0].Columns.Remove(sRemoveAvail);
                    oDsReturnComp.Tables[0].Columns.Remove(sRemoveItemNo);
                    oDsReturnComp.Tables[0].Columns.Remove(sRemoveBaseQty);

                    oDsReturnComp.Tables[0].Columns.Remove(sRemoveBaseUOM);
                    oDsReturnComp.AcceptChanges();

                    foreach (DataRow orow in oDsBOMs.Tables[0].Rows)
                    {
                        if (orow["PART_NO"].ToString() == BOM_Details_Rep)
                        {
                            orow.Delete();
                        }
                    }


                    oDsBOMs.AcceptChanges();

                    // The band named by BOM_Details_Rep is removed before the grid is rebound to
                    // the trimmed table.
                    removeColumnGrid();
                    gcBOMComparison.DataSource = oDsReturnComp.Tables["BOM_COMP"].DefaultView;


                    // An empty comparison resets every summary check box and hides the part band.
                    if (oDsReturnComp.Tables[0].Rows.Count == 0)
                    {
                        checkBoxAvailiability.Checked = false;
                        checkBoxItemNo.Checked = false;
                        checkBoxQuantity.Checked = false;
                        checkBoxUOM.Checked = false;
                        checkBoxSelectAll.Checked = false;
                        gridBand1.Visible = false;
                    }

                    #endregion
                }

                // Renumbers SL_NO after rows were added or removed.
                AddSl_N0();

                // Clearing the summary boxes fires their handlers, which null the _C cells, so the
                // summaries must be run again for the new set of BOMs. A box that is already clear
                // fires nothing.
                checkBoxAvailiability.Checked = false;
                checkBoxItemNo.Checked = false;
                checkBoxQuantity.Checked = false;
                checkBoxUOM.Checked = false;
                checkBoxSelectAll.Checked = false;
                gridBand3.Visible = false;
                oDsReturnComp.AcceptChanges();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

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
                oFrmProcessing.Close();
                oFrmProcessing.Dispose();
            }
        }

        /// <summary>
        /// Used to SL_NO to the sl_no column.
        /// </summary>
        private void AddSl_N0()
        {
            try
            {

                // SL_NO is created only on first use. At that point only the copied part columns
                // exist, which is what places it at index 5.
                if (!(oDsReturnComp.Tables[0].Columns.Contains("SL_NO")))
                {
                    DataColumn dcSL_NO = new DataColumn("SL_NO", typeof(System.Int32));
                    oDsReturnComp.Tables[0].Columns.Add(dcSL_NO);
                    oDsReturnComp.AcceptChanges();
                }

                // Numbers rows 1, 2, 3 … in current table order. A row marked deleted but not yet
                // accepted would make the assignment throw, so in this code deletions are accepted
                // before the call.
                int sl_no = 1;
                foreach (DataRow orow in oDsReturnComp.Tables[0].Rows)
                {
                    orow["SL_NO"] = sl_no;
                    sl_no++;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Used to method to add columns to the Grid.
        /// </summary>
        private void addColumnGrid()
        {

            try
            {
                // Creates one band for each ticked BOM, captioned and named with BOM_Details_Rep
                // so that removeColumnGrid can find it by that name. The band can be neither moved
                // nor pressed.
                gridBand = new GridBand();
                gridBand.AppearanceHeader.Options.UseTextOptions = true;
                gridBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                gridBand.Caption = BOM_Details_Rep;
                gridBand.Name = BOM_Details_Rep;
                gridBand.OptionsBand.AllowMove = false;
                gridBand.OptionsBand.AllowPress = false;

                // The four columns bind by field name to the suffixed columns CompareBom adds for
                // the same text. Their order matches the column order in the table.
                BandedGridColumn bgcAvail = new BandedGridColumn();
                bgcAvail.OptionsColumn.AllowMove = false;
                bgcAvail.Caption = "Availiability";
                bgcAvail.Name = "Column1";
                bgcAvail.FieldName = "AVAILIABILITY_" + BOM_Details_Rep;
                bgcAvail.Visible = true;
                bgcAvail.BestFit();

                BandedGridColumn bgcItemNO = new BandedGridColumn();
                bgcItemNO.OptionsColumn.AllowMove = false;
                bgcItemNO.Caption = "Item No";
                bgcItemNO.Name = "Column2";
                bgcItemNO.FieldName = "ITEM_NO_" + BOM_Details_Rep;
                bgcItemNO.Visible = true;
                bgcItemNO.BestFit();

                BandedGridColumn bgcBaseQty = new BandedGridColumn();
                bgcBaseQty.OptionsColumn.AllowMove = false;
                bgcBaseQty.Caption = "Quantity";
                bgcBaseQty.Name = "Column3";
                bgcBaseQty.FieldName = "BASE_QTY_" + BOM_Details_Rep;
                bgcBaseQty.Visible = true;
                bgcBaseQty.BestFit();

                BandedGridColumn bgcBaseUOM = new BandedGridColumn();
                bgcBaseUOM.OptionsColumn.AllowMove = false;
                bgcBaseUOM.Caption = "UOM";
                bgcBaseUOM.Name = "Column4";
                bgcBaseUOM.FieldName = "BASE_UOM_CODE_" + BOM_Details_Rep;
                bgcBaseUOM.Visible = true;
                bgcBaseUOM.BestFit();

                // The band is added to the view before its columns are attached. The view is then
                // tied to the comparison control again.
                bandedGridView1.Bands.Add(gridBand);
                gridBand.Columns.Add(bgcAvail);
                gridBand.Columns.Add(bgcItemNO);
                gridBand.Columns.Add(bgcBaseQty);
                gridBand.Columns.Add(bgcBaseUOM);

                bandedGridView1.GridControl = gcBOMComparison;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Used Remove Columns from the Grid
        /// </summary>
        private void removeColumnGrid()
        {
            try
            {
                // Looks the band up by BOM_Details_Rep. If no band has that name, the lookup
                // yields nothing, and the resulting exception is reported by the catch.
                int iAvailibilityColumnRemove = bandedGridView1.Bands[BOM_Details_Rep].Index;
                bandedGridView1.Bands.RemoveAt(iAvailibilityColumnRemove);
                // Refreshes the view so the remaining bands redraw without the removed one.
                bandedGridView1.RefreshData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Used To Compare Availiability Feature
        /// </summary>
        private void checkBoxAvailiability_CheckedChanged(object sender, System.EventArgs e)
        {
            // Fills AVAILABILITY_C for every row when ticked, and blanks it when unticked. The
            // designer colours SIMILAR cells green and DIFFERENT cells red.
            frmBOMProcessing oFrmProcessing = new frmBOMProcessing(ref oTools);
            try
            {
                CheckBox item = (CheckBox)sender;

                // Before any BOM is ticked, or after Clear, there is no table to summarise, and
                // message M_2067 is shown instead.
                if ((oDsReturnComp == null || oDsReturnComp.Tables.Count == 0))
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_2067"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }


                if (item.Checked)
                {
                    #region Checked

                    if (oDsReturnComp.Tables[0].Rows.Count != 0)
                    {
                        oFrmProcessing.Show();
                        oFrmProcessing.BringToFront();
                        oFrmProcessing.Refresh();
                        gridBand3.Visible = true;

                        foreach (DataRow oRow in oDsReturnComp.Tables[0].Rows)
                        {
                            // Visits every per-BOM availability column (10, 14, 18 …) and stops at
                            // the first one that is not YES. With two BOMs, a part in both is
                            // SIMILAR, while a part only in the second has NO at index 10 and is
                            // DIFFERENT.
                            for (int iprivateColumn = 10; iprivateColumn < oDsReturnComp.Tables[0].Columns.Count; iprivateColumn = iprivateColumn + 4)
                            {
                                sStatus = "SIMILAR";
                                if (oRow[iprivateColumn].ToString() != "YES")
                                {
                                    sStatus = "DIFFERENT";
                                    break;
                                }
                            }
                            oRow["AVAILABILITY_C"] = sStatus;
                        }
                        oDsReturnComp.AcceptChanges();
                    }
                    else
                    {
                        // A comparison with no rows also shows M_2067, and nothing is written.
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_2067"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    #endregion
                }
                else
                {
                    #region Unchecked
                    // Stores null in every row, which leaves the summary cells blank.
                    foreach (DataRow oRow in oDsReturnComp.Tables[0].Rows)
                    {
                        oRow["AVAILABILITY_C"] = null;
                    }
                    #endregion
                }
                oDsReturnComp.AcceptChanges();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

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
                oFrmProcessing.Close();
                oFrmProcessing.Dispose();
            }
        }

        /// <summary>
        /// Used To Compare ItemNo Feature
        /// </summary>
        private void checkBoxItemNo_CheckedChanged(object sender, System.EventArgs e)
        {
            frmBOMProcessing oFrmProcessing = new frmBOMProcessing(ref oTools);
            try
            {
                // Fills ITEM_NO_C in the same way as the availability box, but by comparing values
                // between BOMs.
                CheckBox item = (CheckBox)sender;

                if ((oDsReturnComp == null || oDsReturnComp.Tables.Count == 0))
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_2067"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                if (item.Checked)
                {
                    #region Checked

                    if (oDsReturnComp.Tables[0].Rows.Count != 0)
                    {
                        oFrmProcessing.Show();
                        oFrmProcessing.BringToFront();
                        oFrmProcessing.Refresh();
                        gridBand3.Visible = true;

                        foreach (DataRow oRow in oDsReturnComp.Tables[0].Rows)
                        {
                            // Compares each BOM's item number with the next BOM's, four columns on
                            // (11 with 15, then 15 with 19 …), continuing while a partner column
                            // exists. With two BOMs the table has 18 columns, so only 11 and 15
                            // are compared. Equal neighbours throughout mean every BOM has the
                            // same value. Values are compared as text, and an absent part's
                            // default 0 counts as a value.
                            for (int iprivateColumn = 11; iprivateColumn + 4 <= oDsReturnComp.Tables[0].Columns.Count; iprivateColumn += 4)
                            {
                                sStatus = "SIMILAR";
                                if (oRow[iprivateColumn].ToString() != oRow[iprivateColumn + 4].ToString())
                                {
                                    sStatus = "DIFFERENT";
                                    break;
                                }
                            }
                            oRow["ITEM_NO_C"] = sStatus;
                        }
                        oDsReturnComp.AcceptChanges();
                    }
                    else
                    {
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_2067"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    #endregion Checked
                }
                else
                {
                    #region UnChecked
                    foreach (DataRow oRow in oDsReturnComp.Tables[0].Rows)
                    {
                        // Stores null in every row, which leaves the item-number summary blank.
                        oRow["ITEM_NO_C"] = null;
                    }
                    #endregion
                }
                oDsReturnComp.AcceptChanges();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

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
                oFrmProcessing.Close();
                oFrmProcessing.Dispose();
            }
        }

        /// <summary>
        /// Used To Compare Quantity Feature
        /// </summary>
        private void checkBoxQuantity_CheckedChanged(object sender, System.EventArgs e)
        {

            frmBOMProcessing oFrmProcessing = new frmBOMProcessing(ref oTools);
            try
            {
                // Fills BASE_QTY_C by comparing quantities between BOMs.
                CheckBox item = (CheckBox)sender;

                if ((oDsReturnComp == null || oDsReturnComp.Tables.Count == 0))
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_2067"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }


                if (item.Checked)
                {
                    #region Checked

                    if (oDsReturnComp.Tables[0].Rows.Count != 0)
                    {
                        oFrmProcessing.Show();
                        oFrmProcessing.BringToFront();
                        oFrmProcessing.Refresh();
                        gridBand3.Visible = true;
                        foreach (DataRow oRow in oDsReturnComp.Tables[0].Rows)
                        {
                            // Starts at the first BOM's quantity column and compares it with the
                            // next block's: with two BOMs, 12 with 16 only. Values are compared as
                            // text, so quantities that differ only in how they are written count
                            // as DIFFERENT.
                            for (int iprivateColumn = 12; iprivateColumn + 4 <= oDsReturnComp.Tables[0].Columns.Count; iprivateColumn += 4)
                            {
                                sStatus = "SIMILAR";
                                if (oRow[iprivateColumn].ToString() != oRow[iprivateColumn + 4].ToString())
                                {
                                    sStatus = "DIFFERENT";
                                    break;
                                }
                            }
                            oRow["BASE_QTY_C"] = sStatus;
                        }
                        oDsReturnComp.AcceptChanges();
                    }
                    else
                    {
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_2067"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    #endregion
                }
                else
                {
                    #region UnChecked
                    foreach (DataRow oRow in oDsReturnComp.Tables[0].Rows)
                    {
                        // Stores null in every row, which leaves the quantity summary blank.
                        oRow["BASE_QTY_C"] = null;
                    }
                    #endregion
                }
                oDsReturnComp.AcceptChanges();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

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
                oFrmProcessing.Close();
                oFrmProcessing.Dispose();
            }
        }

        /// <summary>
        /// Used To Compare UOM Feature
        /// </summary>
        private void checkBoxUOM_CheckedChanged(object sender, System.EventArgs e)
        {
            frmBOMProcessing oFrmProcessing = new frmBOMProcessing(ref oTools);
            try
            {
                // Fills BASE_UOM_CODE_C by comparing units between BOMs.
                CheckBox item = (CheckBox)sender;

                if ((oDsReturnComp == null || oDsReturnComp.Tables.Count == 0))
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_2067"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }


                if (item.Checked)
                {
                    #region Checked

                    if (oDsReturnComp.Tables[0].Rows.Count != 0)
                    {
                        oFrmProcessing.Show();
                        oFrmProcessing.BringToFront();
                        oFrmProcessing.Refresh();
                        gridBand3.Visible = true;

                        foreach (DataRow oRow in oDsReturnComp.Tables[0].Rows)
                        {
                            // Starts at the first BOM's unit column: with two BOMs, 13 with 17
                            // only. A part absent from a BOM carries NA there, so it is DIFFERENT
                            // from any real unit.
                            for (int iprivateColumn = 13; iprivateColumn + 4 <= oDsReturnComp.Tables[0].Columns.Count; iprivateColumn += 4)
                            {
                                sStatus = "SIMILAR";
                                if (oRow[iprivateColumn].ToString() != oRow[iprivateColumn + 4].ToString())
                                {
                                    sStatus = "DIFFERENT";
                                    break;
                                }
                            }
                            oRow["BASE_UOM_CODE_C"] = sStatus;
                        }
                        oDsReturnComp.AcceptChanges();
                    }
                    else
                    {
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_2067"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    #endregion
                }
                else
                {
                    #region UnChecked
                    foreach (DataRow oRow in oDsReturnComp.Tables[0].Rows)
                    {
                        // Stores null in every row, which leaves the unit summary blank.
                        oRow["BASE_UOM_CODE_C"] = null;
                    }
                    #endregion
                }
                oDsReturnComp.AcceptChanges();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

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
                oFrmProcessing.Close();
                oFrmProcessing.Dispose();
            }
        }

        /// <summary>
        /// Used To Compare All column of BOM.
        /// </summary>
        private void checkBoxSelectAll_CheckedChanged(object sender, System.EventArgs e)
        {
            frmBOMProcessing oFrmProcessing = new frmBOMProcessing(ref oTools);
            // Hidden from the start, so it stays hidden when the M_2067 message ends the handler
            // early.
            gridBand3.Visible = false;
            try
            {
                CheckBox item = (CheckBox)sender;

                if ((oDsReturnComp == null || oDsReturnComp.Tables.Count == 0))
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_2067"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                if (item.Checked)
                {
                    #region Checked

                    if (oDsReturnComp.Tables[0].Rows.Count != 0)
                    {
                        oFrmProcessing.Show();
                        oFrmProcessing.BringToFront();
                        oFrmProcessing.Refresh();
                        gridBand3.Visible = true;

                        #region Checked
                        // Runs the same four loops as the individual boxes, within one pass per
                        // row.
                        foreach (DataRow oRow in oDsReturnComp.Tables[0].Rows)
                        {
                            for (int iprivateColumn = 10; iprivateColumn < oDsReturnComp.Tables[0].Columns.Count; iprivateColumn = iprivateColumn + 4)
                            {
                                sStatus = "SIMILAR";
                                if (oRow[iprivateColumn].ToString() != "YES")
                                {
                                    sStatus = "DIFFERENT";
                                    break;
                                }
                            }
                            oRow["AVAILABILITY_C"] = sStatus;

                            for (int iprivateColumn = 11; iprivateColumn + 4 <= oDsReturnComp.Tables[0].Columns.Count; iprivateColumn += 4)
                            {
                                sStatus = "SIMILAR";
                                if (oRow[iprivateColumn].ToString() != oRow[iprivateColumn + 4].ToString())
                                {
                                    sStatus = "DIFFERENT";
                                    break;
                                }
                            }
                            oRow["ITEM_NO_C"] = sStatus;

                            for (int iprivateColumn = 12; iprivateColumn + 4 <= oDsReturnComp.Tables[0].Columns.Count; iprivateColumn += 4)
                            {
                                sStatus = "SIMILAR";
                                if (oRow[iprivateColumn].ToString() != oRow[iprivateColumn + 4].ToString())
                                {
                                    sStatus = "DIFFERENT";
                                    break;
                                }
                            }
                            oRow["BASE_QTY_C"] = sStatus;

                            for (int iprivateColumn = 13; iprivateColumn + 4 <= oDsReturnComp.Tables[0].Columns.Count; iprivateColumn += 4)
                            {
                                sStatus = "SIMILAR";
                                if (oRow[iprivateColumn].ToString() != oRow[iprivateColumn + 4].ToString())
                                {
                                    sStatus = "DIFFERENT";
                                    break;
                                }
                            }
                            oRow["BASE_UOM_CODE_C"] = sStatus;
                        }
                        oDsReturnComp.AcceptChanges();


                        // Ticking the individual boxes afterwards fires their handlers, which
                        // recompute the same values and keep the boxes in step. Boxes that are
                        // already ticked fire nothing.
                        checkBoxAvailiability.Checked = true;
                        checkBoxItemNo.Checked = true;
                        checkBoxQuantity.Checked = true;
                        checkBoxUOM.Checked = true;
                        #endregion


                    }
                    else
                    {
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_2067"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    #endregion
                }
                else
                {
                    #region Unchecked
                    // Unticking the individual boxes clears their columns through their own
                    // handlers. The loop below then clears all four anyway, covering boxes that
                    // were already clear.
                    checkBoxAvailiability.Checked = false;
                    checkBoxItemNo.Checked = false;
                    checkBoxQuantity.Checked = false;
                    checkBoxUOM.Checked = false;
                    foreach (DataRow oRow in oDsReturnComp.Tables[0].Rows)
                    {
                        oRow["AVAILABILITY_C"] = null;
                        oRow["ITEM_NO_C"] = null;
                        oRow["BASE_QTY_C"] = null;
                        oRow["BASE_UOM_CODE_C"] = null;
                    }
                    #endregion
                }
                oDsReturnComp.AcceptChanges();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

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
                oFrmProcessing.Close();
                oFrmProcessing.Dispose();
            }
        }

        /// <summary>
        /// Starts from the part on the focused comparison row and lists that part's own BOM in the
        /// upper grid, so it can then be ticked and compared like the others.
        /// </summary>
        private void tsmAddToComparison_Click(object sender, EventArgs e)
        {
            int iBom_Id = 0;
            int iPart_ID = 0;
            string[] sSQL = new string[1];
            string sBOM_Details = string.Empty;
            string sPartNo = string.Empty;
            string sCondition = string.Empty;
            DataSet odsPartID = new DataSet();
            DataSet oDsBomHeaderDetails = new DataSet();
            DataSet oDsBomHeaderColumnDetails = new DataSet();
            DataSet oDsBomDtlID = new DataSet();
            DataSet oDsBomInformationInfo = new DataSet();

            // Helpers used to pick one BOM header when several qualify.
            BOMUtilities oBOMUtilities = new BOMUtilities(ref oTools);
            CBom oCBom = new CBom();
            try
            {
                if (oDsReturnComp != null)
                {
                    // Before any comparison is built, the dataset has no tables and Tables[0]
                    // throws, which the catch reports.
                    DataTable dt = (DataTable)oDsReturnComp.Tables[0];

                    DataRow oDataRow = null;
                    // GetDataRow returns null when no data row is focused, which leads to message
                    // M_4036.
                    oDataRow = bandedGridView1.GetDataRow(bandedGridView1.FocusedRowHandle);

                    if (oDataRow != null)
                    {
                        sPartNo = oDataRow["PART_NO"].ToString();
                        // Looks up the part id by number as a Unicode literal, after
                        // oTools.CompileSQL. A part number with no match makes Rows[0] throw into
                        // the catch.
                        sSQL[0] = "*,SELECT PART_ID FROM PART_MASTER WHERE PART_NO=N'" + oTools.CompileSQL(sPartNo) + "'";
                        iRet = oTools.GetData(oTools.Native, sSQL, ref odsPartID, ref sErr);
                        iPart_ID = Convert.ToInt32(odsPartID.Tables[0].Rows[0]["PART_ID"].ToString());

                        // Only BOMs of the current plant (oTools.miPlantID) whose status is
                        // RELEASED, SHIPPING PENDING, SHIPPED or WIP qualify.
                        sCondition = " PARENT_PART_ID = " + iPart_ID + " AND BH.PLANT_ID =" + oTools.miPlantID + " AND STATUS IN('RELEASED','SHIPPING PENDING','SHIPPED','WIP')";

                        if (sCondition != "")
                        {
                            // A return of -1 from GetBOMHdrDetails ends the handler without a
                            // message.
                            if ((int)oCBom.GetBOMHdrDetails(sCondition, "", ref oDsBomHeaderDetails, ref sErr) != -1)
                            {
                                if (oDsBomHeaderDetails != null && oDsBomHeaderDetails.Tables.Count > 0 && oDsBomHeaderDetails.Tables[0].Rows.Count > 0)
                                {
                                    // Several matching BOMs go through GetBOMDtlForPart, which
                                    // must return 1 and yield a BOM_ID; any other return shows
                                    // M_2068. A single match is taken directly.
                                    if (oDsBomHeaderDetails.Tables[0].Rows.Count > 1)
                                    {
                                        if (oBOMUtilities.GetBOMDtlForPart(oDsBomHeaderDetails, ref oDsBomDtlID, ref sErr) == 1)
                                        {
                                            iBom_Id = Convert.ToInt32(oDsBomDtlID.Tables[0].Rows[0]["BOM_ID"].ToString());
                                        }
                                        else
                                        {
                                            MessageBox.Show(WMsg.MsgManager.GetMessage("M_2068"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        iBom_Id = Convert.ToInt32(oDsBomHeaderDetails.Tables[0].Rows[0]["BOM_ID"].ToString());
                                    }

                                    #region BOM_INFO
                                    // Same row shape as the load query, including the ECO
                                    // placeholders and display text, so the merged row fits the
                                    // upper table.
                                    sSQL[0] = "*,SELECT 0 AS ICHK,BH.PLANT_ID,PL.PLANT_DESC,PART_NO, PART_DESC, PM.PART_NO + ' ('+ BOM_USAGE +')' + CASE BOM_CATEGORY_ID WHEN 1 THEN CASE IS_VARIANT WHEN 0 THEN '(ALT: '+CONVERT(NVARCHAR(20), BOM_ALT)+') ' ELSE\t' (VAR: '+CONVERT(NVARCHAR(20), BOM_ALT)+') ' END ELSE '' END BOM_DETAILS,0 as ECO_ID,'' as Eco_No,'' as Eco_Desc,'' as REMARKS FROM BOM_HDR as BH INNER JOIN PART_MASTER PM ON BH.PARENT_PART_ID = PM.PART_ID LEFT JOIN BOM_USAGE_MASTER BUM ON BH.BOM_USAGE_ID= BUM.BOM_USAGE_ID LEFT OUTER JOIN PLANT_MASTER AS PL ON BH.PLANT_ID=PL.PLANT_ID WHERE BOM_ID =" + iBom_Id + "";

                                    iRet = oTools.GetData(oTools.Native, sSQL, ref oDsBomInformationInfo, ref sErr);

                                    DataColumn dcBOM_id = new DataColumn("BOM_ID", typeof(System.String));
                                    oDsBomInformationInfo.Tables[0].Columns.Add(dcBOM_id);

                                    oDsBomInformationInfo.AcceptChanges();
                                    // BOM_ID is filled after the column is added, since the query
                                    // does not return it.
                                    oDsBomInformationInfo.Tables[0].Rows[0]["BOM_ID"] = iBom_Id;

                                    foreach (DataRow oRow in oDsBomInformationInfo.Tables[0].Rows)
                                    {
                                        // Same plant suffix as the other listing paths.
                                        oRow["BOM_DETAILS"] = oRow["BOM_DETAILS"] + "(" + oRow["PLANT_DESC"].ToString() + ")";
                                    }

                                    oDsBomInformationInfo.AcceptChanges();
                                    #endregion

                                    // A BOM that is already listed is refused with M_3772.
                                    foreach (DataRow oRowListed in oDsBOMDetails.Tables[0].Rows)
                                    {
                                        if (oRowListed["BOM_ID"].ToString() == iBom_Id.ToString())
                                        {
                                            MessageBox.Show(WMsg.MsgManager.GetMessage("M_3772"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            return;
                                        }
                                    }

                                    // Merges the row into the listed table and rebinds the grid.
                                    // The new row arrives unticked, with ICHK 0.
                                    oDsBOMDetails.Tables[0].Merge(oDsBomInformationInfo.Tables[0]);
                                    gcBOMInfo.DataSource = oDsBOMDetails.Tables[0].DefaultView;
                                }
                                else
                                {
                                    // No qualifying BOM for this part at this plant shows M_3926.
                                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_3926"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Shown when no comparison row is focused.
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_4036"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_4036"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Clean-up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components, then lets the base form dispose itself.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Methods

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBOMComparison));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition2 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition3 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition4 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition5 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition6 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition7 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition8 = new DevExpress.XtraGrid.StyleFormatCondition();
            this.gcAvailability = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gcItemNo = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gcQty = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gcUOM = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tsmClear = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmExport = new System.Windows.Forms.ToolStripMenuItem();
            this.ExcellStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.HTMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PDFlStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.landscapeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.normalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmClose = new System.Windows.Forms.ToolStripMenuItem();
            this.gcBOMInfo = new DevExpress.XtraGrid.GridControl();
            this.gvBOMInfo = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxSelectAll = new System.Windows.Forms.CheckBox();
            this.checkBoxUOM = new System.Windows.Forms.CheckBox();
            this.checkBoxQuantity = new System.Windows.Forms.CheckBox();
            this.checkBoxItemNo = new System.Windows.Forms.CheckBox();
            this.checkBoxAvailiability = new System.Windows.Forms.CheckBox();
            this.gcBOMComparison = new DevExpress.XtraGrid.GridControl();
            this.cmnuBOM = new System.Windows.Forms.ContextMenuStrip();
            this.tsmAddToComparison = new System.Windows.Forms.ToolStripMenuItem();
            this.bandedGridView1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gcSlno = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gcPartNumber = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gcPartDescription = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand3 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.buttonBOMComparison = new System.Windows.Forms.Button();
            this.panelSearchBOM = new System.Windows.Forms.Panel();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcBOMInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBOMInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcBOMComparison)).BeginInit();
            this.cmnuBOM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            this.panelSearchBOM.SuspendLayout();
            this.SuspendLayout();
            // 
            // gcAvailability
            // 
            this.gcAvailability.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.gcAvailability, "gcAvailability");
            this.gcAvailability.FieldName = "AVAILABILITY_C";
            this.gcAvailability.Name = "gcAvailability";
            // 
            // gcItemNo
            // 
            this.gcItemNo.AppearanceHeader.Options.UseBackColor = true;
            this.gcItemNo.AppearanceHeader.Options.UseTextOptions = true;
            this.gcItemNo.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.gcItemNo, "gcItemNo");
            this.gcItemNo.FieldName = "ITEM_NO_C";
            this.gcItemNo.Name = "gcItemNo";
            // 
            // gcQty
            // 
            this.gcQty.AppearanceHeader.Options.UseBackColor = true;
            this.gcQty.AppearanceHeader.Options.UseTextOptions = true;
            this.gcQty.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.gcQty, "gcQty");
            this.gcQty.FieldName = "BASE_QTY_C";
            this.gcQty.Name = "gcQty";
            // 
            // gcUOM
            // 
            this.gcUOM.AppearanceHeader.Options.UseBackColor = true;
            this.gcUOM.AppearanceHeader.Options.UseTextOptions = true;
            this.gcUOM.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.gcUOM, "gcUOM");
            this.gcUOM.FieldName = "BASE_UOM_CODE_C";
            this.gcUOM.Name = "gcUOM";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmClear,
            this.tsmExport,
            this.tsmClose});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // tsmClear
            // 
            this.tsmClear.Image = global::BOM.Properties.Resources.clear;
            this.tsmClear.Name = "tsmClear";
            resources.ApplyResources(this.tsmClear, "tsmClear");
            this.tsmClear.Click += new System.EventHandler(this.tsmClear_Click);
            // 
            // tsmExport
            // 
            this.tsmExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExcellStripMenuItem1,
            this.HTMLToolStripMenuItem,
            this.PDFlStripMenuItem1});
            resources.ApplyResources(this.tsmExport, "tsmExport");
            this.tsmExport.Name = "tsmExport";
            // 
            // ExcellStripMenuItem1
            // 
            resources.ApplyResources(this.ExcellStripMenuItem1, "ExcellStripMenuItem1");
            this.ExcellStripMenuItem1.Name = "ExcellStripMenuItem1";
            this.ExcellStripMenuItem1.Click += new System.EventHandler(this.ExcellStripMenuItem1_Click);
            // 
            // HTMLToolStripMenuItem
            // 
            resources.ApplyResources(this.HTMLToolStripMenuItem, "HTMLToolStripMenuItem");
            this.HTMLToolStripMenuItem.Name = "HTMLToolStripMenuItem";
            this.HTMLToolStripMenuItem.Click += new System.EventHandler(this.HTMLToolStripMenuItem_Click);
            // 
            // PDFlStripMenuItem1
            // 
            this.PDFlStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.landscapeToolStripMenuItem,
            this.normalToolStripMenuItem});
            resources.ApplyResources(this.PDFlStripMenuItem1, "PDFlStripMenuItem1");
            this.PDFlStripMenuItem1.Name = "PDFlStripMenuItem1";
            this.PDFlStripMenuItem1.Click += new System.EventHandler(this.PDFlStripMenuItem1_Click);
            // 
            // landscapeToolStripMenuItem
            // 
            this.landscapeToolStripMenuItem.Name = "landscapeToolStripMenuItem";
            resources.ApplyResources(this.landscapeToolStripMenuItem, "landscapeToolStripMenuItem");
            this.landscapeToolStripMenuItem.Click += new System.EventHandler(this.landscapeToolStripMenuItem_Click);
            // 
            // normalToolStripMenuItem
            // 
            this.normalToolStripMenuItem.Name = "normalToolStripMenuItem";
            resources.ApplyResources(this.normalToolStripMenuItem, "normalToolStripMenuItem");
            this.normalToolStripMenuItem.Click += new System.EventHandler(this.normalToolStripMenuItem_Click);
            // 
            // tsmClose
            // 
            resources.ApplyResources(this.tsmClose, "tsmClose");
            this.tsmClose.Name = "tsmClose";
            this.tsmClose.Click += new System.EventHandler(this.tsmClose_Click);
            // 
            // gcBOMInfo
            // 
            gridLevelNode1.RelationName = "Level1";
            this.gcBOMInfo.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            resources.ApplyResources(this.gcBOMInfo, "gcBOMInfo");
            this.gcBOMInfo.MainView = this.gvBOMInfo;
            this.gcBOMInfo.Name = "gcBOMInfo";
            this.gcBOMInfo.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gcBOMInfo.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvBOMInfo});
            // 
            // gvBOMInfo
            // 
            this.gvBOMInfo.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4});
            this.gvBOMInfo.GridControl = this.gcBOMInfo;
            this.gvBOMInfo.Name = "gvBOMInfo";
            this.gvBOMInfo.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn1
            // 
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumn1.FieldName = "ICHK";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowMove = false;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = 1;
            this.repositoryItemCheckEdit1.ValueUnchecked = 0;
            this.repositoryItemCheckEdit1.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEdit1_CheckedChanged);
            // 
            // gridColumn2
            // 
            resources.ApplyResources(this.gridColumn2, "gridColumn2");
            this.gridColumn2.FieldName = "PART_NO";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            this.gridColumn2.OptionsColumn.AllowMove = false;
            // 
            // gridColumn3
            // 
            resources.ApplyResources(this.gridColumn3, "gridColumn3");
            this.gridColumn3.FieldName = "PART_DESC";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            this.gridColumn3.OptionsColumn.AllowMove = false;
            // 
            // gridColumn4
            // 
            resources.ApplyResources(this.gridColumn4, "gridColumn4");
            this.gridColumn4.FieldName = "BOM_DETAILS";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsColumn.AllowEdit = false;
            this.gridColumn4.OptionsColumn.AllowMove = false;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox1.Controls.Add(this.checkBoxSelectAll);
            this.groupBox1.Controls.Add(this.checkBoxUOM);
            this.groupBox1.Controls.Add(this.checkBoxQuantity);
            this.groupBox1.Controls.Add(this.checkBoxItemNo);
            this.groupBox1.Controls.Add(this.checkBoxAvailiability);
            this.groupBox1.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // checkBoxSelectAll
            // 
            resources.ApplyResources(this.checkBoxSelectAll, "checkBoxSelectAll");
            this.checkBoxSelectAll.Name = "checkBoxSelectAll";
            this.checkBoxSelectAll.UseVisualStyleBackColor = true;
            this.checkBoxSelectAll.CheckedChanged += new System.EventHandler(this.checkBoxSelectAll_CheckedChanged);
            // 
            // checkBoxUOM
            // 
            resources.ApplyResources(this.checkBoxUOM, "checkBoxUOM");
            this.checkBoxUOM.Name = "checkBoxUOM";
            this.checkBoxUOM.UseVisualStyleBackColor = true;
            this.checkBoxUOM.CheckedChanged += new System.EventHandler(this.checkBoxUOM_CheckedChanged);
            // 
            // checkBoxQuantity
            // 
            resources.ApplyResources(this.checkBoxQuantity, "checkBoxQuantity");
            this.checkBoxQuantity.Name = "checkBoxQuantity";
            this.checkBoxQuantity.UseVisualStyleBackColor = true;
            this.checkBoxQuantity.CheckedChanged += new System.EventHandler(this.checkBoxQuantity_CheckedChanged);
            // 
            // checkBoxItemNo
            // 
            resources.ApplyResources(this.checkBoxItemNo, "checkBoxItemNo");
            this.checkBoxItemNo.Name = "checkBoxItemNo";
            this.checkBoxItemNo.UseVisualStyleBackColor = true;
            this.checkBoxItemNo.CheckedChanged += new System.EventHandler(this.checkBoxItemNo_CheckedChanged);
            // 
            // checkBoxAvailiability
            // 
            resources.ApplyResources(this.checkBoxAvailiability, "checkBoxAvailiability");
            this.checkBoxAvailiability.Name = "checkBoxAvailiability";
            this.checkBoxAvailiability.UseVisualStyleBackColor = true;
            this.checkBoxAvailiability.CheckedChanged += new System.EventHandler(this.checkBoxAvailiability_CheckedChanged);
            // 
            // gcBOMComparison
            // 
            this.gcBOMComparison.ContextMenuStrip = this.cmnuBOM;
            resources.ApplyResources(this.gcBOMComparison, "gcBOMComparison");
            this.gcBOMComparison.MainView = this.bandedGridView1;
            this.gcBOMComparison.Name = "gcBOMComparison";
            this.gcBOMComparison.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bandedGridView1,
            this.gridView3});
            // 
            // cmnuBOM
            // 
            this.cmnuBOM.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmAddToComparison});
            this.cmnuBOM.Name = "cmnuBOM";
            resources.ApplyResources(this.cmnuBOM, "cmnuBOM");
            // 
            // tsmAddToComparison
            // 
            this.tsmAddToComparison.Name = "tsmAddToComparison";
            resources.ApplyResources(this.tsmAddToComparison, "tsmAddToComparison");
            this.tsmAddToComparison.Click += new System.EventHandler(this.tsmAddToComparison_Click);
            // 
            // bandedGridView1
            // 
            this.bandedGridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1,
            this.gridBand3});
            this.bandedGridView1.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.gcSlno,
            this.gcPartNumber,
            this.gcPartDescription,
            this.gcAvailability,
            this.gcItemNo,
            this.gcQty,
            this.gcUOM});
            styleFormatCondition1.Appearance.BackColor = System.Drawing.Color.LawnGreen;
            styleFormatCondition1.Appearance.Options.UseBackColor = true;
            styleFormatCondition1.Appearance.Options.UseForeColor = true;
            styleFormatCondition1.Column = this.gcAvailability;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition1.Value1 = "SIMILAR";
            styleFormatCondition2.Appearance.BackColor = System.Drawing.Color.OrangeRed;
            styleFormatCondition2.Appearance.Options.UseBackColor = true;
            styleFormatCondition2.Appearance.Options.UseForeColor = true;
            styleFormatCondition2.Column = this.gcAvailability;
            styleFormatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition2.Value1 = "DIFFERENT";
            styleFormatCondition3.Appearance.BackColor = System.Drawing.Color.LawnGreen;
            styleFormatCondition3.Appearance.Options.UseBackColor = true;
            styleFormatCondition3.Appearance.Options.UseForeColor = true;
            styleFormatCondition3.Column = this.gcItemNo;
            styleFormatCondition3.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition3.Value1 = "SIMILAR";
            styleFormatCondition4.Appearance.BackColor = System.Drawing.Color.OrangeRed;
            styleFormatCondition4.Appearance.Options.UseBackColor = true;
            styleFormatCondition4.Appearance.Options.UseForeColor = true;
            styleFormatCondition4.Column = this.gcItemNo;
            styleFormatCondition4.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition4.Value1 = "DIFFERENT";
            styleFormatCondition5.Appearance.BackColor = System.Drawing.Color.LawnGreen;
            styleFormatCondition5.Appearance.Options.UseBackColor = true;
            styleFormatCondition5.Appearance.Options.UseForeColor = true;
            styleFormatCondition5.Column = this.gcQty;
            styleFormatCondition5.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition5.Value1 = "SIMILAR";
            styleFormatCondition6.Appearance.BackColor = System.Drawing.Color.OrangeRed;
            styleFormatCondition6.Appearance.Options.UseBackColor = true;
            styleFormatCondition6.Appearance.Options.UseForeColor = true;
            styleFormatCondition6.Column = this.gcQty;
            styleFormatCondition6.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition6.Value1 = "DIFFERENT";
            styleFormatCondition7.Appearance.BackColor = System.Drawing.Color.LawnGreen;
            styleFormatCondition7.Appearance.Options.UseBackColor = true;
            styleFormatCondition7.Appearance.Options.UseForeColor = true;
            styleFormatCondition7.Column = this.gcUOM;
            styleFormatCondition7.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition7.Value1 = "SIMILAR";
            styleFormatCondition8.Appearance.BackColor = System.Drawing.Color.OrangeRed;
            styleFormatCondition8.Appearance.Options.UseBackColor = true;
            styleFormatCondition8.Appearance.Options.UseForeColor = true;
            styleFormatCondition8.Column = this.gcUOM;
            styleFormatCondition8.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition8.Value1 = "DIFFERENT";
            this.bandedGridView1.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1,
            styleFormatCondition2,
            styleFormatCondition3,
            styleFormatCondition4,
            styleFormatCondition5,
            styleFormatCondition6,
            styleFormatCondition7,
            styleFormatCondition8});
            this.bandedGridView1.GridControl = this.gcBOMComparison;
            this.bandedGridView1.Name = "bandedGridView1";
            this.bandedGridView1.OptionsBehavior.Editable = false;
            this.bandedGridView1.OptionsView.ColumnAutoWidth = false;
            this.bandedGridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gridBand1
            // 
            this.gridBand1.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.gridBand1, "gridBand1");
            this.gridBand1.Columns.Add(this.gcSlno);
            this.gridBand1.Columns.Add(this.gcPartNumber);
            this.gridBand1.Columns.Add(this.gcPartDescription);
            // 
            // gcSlno
            // 
            resources.ApplyResources(this.gcSlno, "gcSlno");
            this.gcSlno.FieldName = "SL_NO";
            this.gcSlno.Name = "gcSlno";
            // 
            // gcPartNumber
            // 
            resources.ApplyResources(this.gcPartNumber, "gcPartNumber");
            this.gcPartNumber.FieldName = "PART_NO";
            this.gcPartNumber.Name = "gcPartNumber";
            // 
            // gcPartDescription
            // 
            resources.ApplyResources(this.gcPartDescription, "gcPartDescription");
            this.gcPartDescription.FieldName = "PART_DESC";
            this.gcPartDescription.Name = "gcPartDescription";
            // 
            // gridBand3
            // 
            this.gridBand3.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.gridBand3, "gridBand3");
            this.gridBand3.Columns.Add(this.gcAvailability);
            this.gridBand3.Columns.Add(this.gcItemNo);
            this.gridBand3.Columns.Add(this.gcQty);
            this.gridBand3.Columns.Add(this.gcUOM);
            // 
            // gridView3
            // 
            this.gridView3.GridControl = this.gcBOMComparison;
            this.gridView3.Name = "gridView3";
            // 
            // buttonBOMComparison
            // 
            resources.ApplyResources(this.buttonBOMComparison, "buttonBOMComparison");
            this.buttonBOMComparison.Name = "buttonBOMComparison";
            this.buttonBOMComparison.UseVisualStyleBackColor = true;
            this.buttonBOMComparison.Click += new System.EventHandler(this.AddotherBOM_Click);
            // 
            // panelSearchBOM
            // 
            this.panelSearchBOM.Controls.Add(this.buttonBOMComparison);
            resources.ApplyResources(this.panelSearchBOM, "panelSearchBOM");
            this.panelSearchBOM.Name = "panelSearchBOM";
            // 
            // frmBOMComparison
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gcBOMComparison);
            this.Controls.Add(this.panelSearchBOM);
            this.Controls.Add(this.gcBOMInfo);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBOMComparison";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmBOMComparison_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcBOMInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBOMInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcBOMComparison)).EndInit();
            this.cmnuBOM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            this.panelSearchBOM.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
