/*
 * Shows one BOM's whole multi-level structure in a read-only grid, and in FO mode lets the user
 * pick rows to return to the opener. The caller sets iParentBOMId, IsCalledFrom and BOMParentdtl
 * before showing the form, and must use the constructor that takes Tools, because without Tools
 * nothing is loaded. On Load and on Refresh, FillStructure gets the flat tree rows from
 * BOMUtilities.GetBOMTree. BuildStructure then reorders them depth first into a string table, and
 * the grid is bound to that table. Add to FO copies the selected rows of that same table into
 * BOMFO.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Shared;
using WBizLogics;

namespace BOM
{
    /// <summary>
    /// Comprehensive view of a BOM: its whole structure, every level, in one list (view 0 the
    /// indented structure, 1 the advanced list with all columns, 2 the indented structure
    /// grouped by level). Opened from the explorer, the property values and the alternates.
    /// </summary>
    public class frmBOMExplorerComprehensiveView : System.Windows.Forms.Form
    {
        public enum CalledFrom
        {
            Explorer = 0,
            FO = 1
        }

        private Tools oTools;
        private int iViewType = 0;
        private CalledFrom eCalledFrom = CalledFrom.Explorer;
        private DataSet oDsBomHdr = new DataSet();
        private DataSet oDsBomDtl = new DataSet();
        private DataSet oDsBOMFO = new DataSet();
        /// <summary>
        /// The table last bound to the grid; Add to FO reads the selected rows back from it and
        /// takes its columns on first use.
        /// </summary>
        private DataTable oDtStructure = null;

        public int iParentBOMId = 0;
        public CEnum.BOMCategory eBOMCategory = CEnum.BOMCategory.MF;
        public int iGenoKey = 0;
        /// <summary>
        /// 1 when the BOM was removed while the view was open; openers then close too.
        /// </summary>
        public int iBOMDeleted = 0;

        private System.Windows.Forms.ToolStrip tsActions;
        private System.Windows.Forms.ToolStripButton tsbRefresh;
        private System.Windows.Forms.ToolStripButton tsbAddToFO;
        private System.Windows.Forms.ToolStripButton tsbClose;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.DataGridView dgvStructure;

        public DataSet BOMParentdtl
        {
            get { return oDsBomHdr; }
            set { oDsBomHdr = value; }
        }

        public DataSet BOMChildDtl
        {
            get { return oDsBomDtl; }
            set { oDsBomDtl = value; }
        }

        /// <summary>
        /// In FO mode the rows added with "Add to FO" are handed back in this set.
        /// </summary>
        public DataSet BOMFO
        {
            get { return oDsBOMFO; }
            set { oDsBOMFO = value; }
        }

        public CalledFrom IsCalledFrom
        {
            get { return eCalledFrom; }
            set { eCalledFrom = value; }
        }

        public frmBOMExplorerComprehensiveView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// viViewType selects the column set and ordering in BuildStructure: 1 gives the wide
        /// column list with unindented part numbers, 2 sorts the view by LEVEL, and any other value
        /// gives the short, indented list.
        /// </summary>
        public frmBOMExplorerComprehensiveView(int viViewType, ref Tools roTools)
        {
            InitializeComponent();
            iViewType = viViewType;
            oTools = roTools;
        }

        private void InitializeComponent()
        {
            this.tsActions = new System.Windows.Forms.ToolStrip();
            this.tsbRefresh = new System.Windows.Forms.ToolStripButton();
            this.tsbAddToFO = new System.Windows.Forms.ToolStripButton();
            this.tsbClose = new System.Windows.Forms.ToolStripButton();
            this.lblHeader = new System.Windows.Forms.Label();
            this.dgvStructure = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStructure)).BeginInit();
            this.SuspendLayout();

            this.tsbRefresh.Text = "Refresh";
            this.tsbRefresh.Name = "tsbRefresh";
            this.tsbRefresh.Click += new EventHandler(this.tsbRefresh_Click);
            this.tsbAddToFO.Text = "Add to FO";
            this.tsbAddToFO.Name = "tsbAddToFO";
            this.tsbAddToFO.Visible = false;
            this.tsbAddToFO.Click += new EventHandler(this.tsbAddToFO_Click);
            this.tsbClose.Text = "Close";
            this.tsbClose.Name = "tsbClose";
            this.tsbClose.Click += new EventHandler(this.tsbClose_Click);
            this.tsActions.Items.AddRange(new ToolStripItem[] { this.tsbRefresh, this.tsbAddToFO, this.tsbClose });
            this.tsActions.Name = "tsActions";
            this.tsActions.Dock = DockStyle.Top;

            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Dock = DockStyle.Top;
            this.lblHeader.Height = 24;
            this.lblHeader.TextAlign = ContentAlignment.MiddleLeft;
            this.lblHeader.Font = new Font(this.Font, FontStyle.Bold);

            this.dgvStructure.Name = "dgvStructure";
            this.dgvStructure.Dock = DockStyle.Fill;
            this.dgvStructure.ReadOnly = true;
            this.dgvStructure.AllowUserToAddRows = false;
            this.dgvStructure.AllowUserToDeleteRows = false;
            this.dgvStructure.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvStructure.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvStructure.RowHeadersVisible = false;

            this.Controls.Add(this.dgvStructure);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.tsActions);
            this.ClientSize = new Size(900, 560);
            this.Name = "frmBOMExplorerComprehensiveView";
            this.Text = "Comprehensive View";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.frmBOMExplorerComprehensiveView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvStructure)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void frmBOMExplorerComprehensiveView_Load(object sender, EventArgs e)
        {
            try
            {
                // The Add to FO button stays hidden unless the opener set IsCalledFrom to FO
                // before the form loaded.
                tsbAddToFO.Visible = eCalledFrom == CalledFrom.FO;
                if (oDsBomHdr != null && oDsBomHdr.Tables.Count > 0 && oDsBomHdr.Tables[0].Rows.Count > 0 && oDsBomHdr.Tables[0].Columns.Contains("PART_NO"))
                {
                    DataRow oDrHdr = oDsBomHdr.Tables[0].Rows[0];
                    // The header uses only the first row of the first header table, and falls back
                    // to the part number alone when there is no PART_DESC column.
                    lblHeader.Text = oDrHdr["PART_NO"].ToString() + "  " + (oDsBomHdr.Tables[0].Columns.Contains("PART_DESC") ? oDrHdr["PART_DESC"].ToString() : "");
                }
                FillStructure();
            }
            catch (Exception err)
            {
                ShowError(err);
            }
        }

        /// <summary>
        /// Loads every level of the BOM through the BOMTree procedure and shows it; part numbers
        /// are indented by their level.
        /// </summary>
        private void FillStructure()
        {
            string sErr = string.Empty;
            DataSet oDsTree = new DataSet();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The cursor is restored by the finally block even on this early return. In that
                // case the grid keeps whatever it showed before.
                if (oTools == null || iParentBOMId <= 0) return;

                // A result other than 1 becomes an exception carrying the procedure's message. The
                // Load and Refresh handlers catch it and report it through ShowError.
                if (new BOMUtilities(ref oTools).GetBOMTree(iParentBOMId, ref oDsTree, ref sErr) != 1)
                    throw new Exception(sErr);
                if (oDsTree == null || oDsTree.Tables.Count == 0) return;

                oDtStructure = BuildStructure(oDsTree.Tables[0]);
                dgvStructure.DataSource = oDtStructure;
                // The grid generates its columns from the bound table, so the headings are reset
                // after every rebind.
                foreach (DataGridViewColumn oColumn in dgvStructure.Columns)
                    oColumn.HeaderText = ColumnCaption(oColumn.DataPropertyName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Orders the rows depth first (parent before its items, items by ITEM_NO) and builds the
        /// columns of the chosen view.
        /// </summary>
        private DataTable BuildStructure(DataTable oDtTree)
        {
            DataTable oDtView = new DataTable("STRUCTURE");
            // Every view column is created as a string, and a column is added only when the
            // procedure's result actually contains it.
            string[] sColumns = iViewType == 1
                ? new string[] { "LEVEL", "ITEM_NO", "SUB_ITEM_NO", "PART_NO", "PART_DESC", "PART_TYPE_CODE", "DISPLAY_QTY", "UOM", "BOM_STATUS_DESC", "PART_STATUS_DESC", "EXTERNAL_REV_NO", "PART_REV_NO", "BOM_USAGE", "BOM_ALT", "CIRCUIT_REF", "SOURCE_NAME", "MANUFACTURER_PART_NO", "SL_NO", "P_SL_NO", "CHILD_BOM_ID", "CHILD_PART_ID", "ITEM_ID" }
                : new string[] { "LEVEL", "ITEM_NO", "PART_NO", "PART_DESC", "DISPLAY_QTY", "UOM", "BOM_STATUS_DESC", "PART_STATUS_DESC", "EXTERNAL_REV_NO", "SL_NO", "P_SL_NO", "CHILD_BOM_ID", "CHILD_PART_ID", "ITEM_ID" };

            foreach (string sColumn in sColumns)
            {
                if (oDtTree.Columns.Contains(sColumn)) oDtView.Columns.Add(sColumn, typeof(string));
            }

            // Roots are rows whose parent serial number is not in the table.
            foreach (DataRow oDr in oDtTree.Rows)
            {
                // Without a P_SL_NO column every row counts as a root, so the list comes out flat
                // in the procedure's own order. A parent serial number that matches no SL_NO also
                // makes its row a root.
                bool bRoot = !oDtTree.Columns.Contains("P_SL_NO") || oDr["P_SL_NO"] == DBNull.Value
                             || oDtTree.Select("SL_NO = " + oDr["P_SL_NO"].ToString()).Length == 0;
                if (bRoot) AddWithChildren(oDtTree, oDtView, oDr, 0);
            }
            // This sort applies only to DefaultView, which is what the grid binds to. The rows of
            // the table itself stay in depth-first order.
            if (iViewType == 2 && oDtView.Columns.Contains("LEVEL"))
                oDtView.DefaultView.Sort = "LEVEL";
            return oDtView;
        }

        /// <summary>
        /// Column heading: the field name in words ("PART_DESC" gives "Part Desc").
        /// </summary>
        private static string ColumnCaption(string sField)
        {
            // Fixed captions come first. Any other field is split on underscores and title-cased,
            // and UOM, BOM and ID stay upper case. For example, "CHILD_BOM_ID" becomes "child",
            // "bom", "id", then "Child", "Bom", "Id", and finally "Child BOM ID".
            switch (sField)
            {
                case "PART_NO": return "Part No";
                case "PART_DESC": return "Part Description";
                case "DISPLAY_QTY": return "Qty";
                case "BOM_STATUS_DESC": return "BOM Status";
                case "PART_STATUS_DESC": return "Part Status";
                case "EXTERNAL_REV_NO": return "BOM Rev No";
                case "SL_NO": return "Sl No";
                case "P_SL_NO": return "Parent Sl No";
            }
            string[] sWords = sField.ToLower().Split('_');
            for (int iWord = 0; iWord < sWords.Length; iWord++)
            {
                if (sWords[iWord].Length > 0) sWords[iWord] = char.ToUpper(sWords[iWord][0]) + sWords[iWord].Substring(1);
                if (sWords[iWord] == "Uom" || sWords[iWord] == "Bom" || sWords[iWord] == "Id") sWords[iWord] = sWords[iWord].ToUpper();
            }
            return string.Join(" ", sWords);
        }

        /// <summary>
        /// Appends the row, then recurses into the rows whose P_SL_NO equals its SL_NO. Children
        /// are ordered by ITEM_NO when that column exists.
        /// </summary>
        private void AddWithChildren(DataTable oDtTree, DataTable oDtView, DataRow oDrTree, int iDepth)
        {
            DataRow oDrView = oDtView.NewRow();
            foreach (DataColumn oDc in oDtView.Columns)
                oDrView[oDc.ColumnName] = oDrTree[oDc.ColumnName].ToString();
            if (oDtView.Columns.Contains("PART_NO") && iViewType != 1)
                oDrView["PART_NO"] = new string(' ', iDepth * 4) + oDrTree["PART_NO"].ToString();
            oDtView.Rows.Add(oDrView);

            // Past depth 50 a row is still added, but its children are not followed. This stops
            // the recursion if serial numbers form a loop. A row with an empty SL_NO ends its
            // branch.
            if (iDepth > 50 || !oDtTree.Columns.Contains("P_SL_NO") || oDrTree["SL_NO"].ToString() == string.Empty) return;
            DataRow[] oDrChildren = oDtTree.Select("P_SL_NO = " + oDrTree["SL_NO"].ToString(), oDtTree.Columns.Contains("ITEM_NO") ? "ITEM_NO" : "");
            foreach (DataRow oDrChild in oDrChildren)
                AddWithChildren(oDtTree, oDtView, oDrChild, iDepth + 1);
        }

        private void tsbRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                FillStructure();
            }
            catch (Exception err)
            {
                ShowError(err);
            }
        }

        /// <summary>
        /// FO mode: the selected structure rows are handed back in BOMFO.
        /// </summary>
        private void tsbAddToFO_Click(object sender, EventArgs e)
        {
            // Each click appends rows, so selecting the same rows again adds them again.
            try
            {
                if (oDtStructure == null || dgvStructure.SelectedRows.Count == 0) return;
                if (oDsBOMFO == null) oDsBOMFO = new DataSet();
                // The first click copies the structure table's columns, without its rows. A BOMFO
                // table supplied by the caller is used as it is, and values are matched by column
                // name.
                if (oDsBOMFO.Tables.Count == 0) oDsBOMFO.Tables.Add(oDtStructure.Clone());
                DataTable oDtFO = oDsBOMFO.Tables[0];
                foreach (DataGridViewRow oRow in dgvStructure.SelectedRows)
                {
                    DataRowView oDrv = oRow.DataBoundItem as DataRowView;
                    if (oDrv == null) continue;
                    DataRow oDrFO = oDtFO.NewRow();
                    foreach (DataColumn oDc in oDtFO.Columns)
                    {
                        if (oDrv.Row.Table.Columns.Contains(oDc.ColumnName))
                            oDrFO[oDc.ColumnName] = oDrv.Row[oDc.ColumnName].ToString().Trim();
                    }
                    oDtFO.Rows.Add(oDrFO);
                }
                // This marks the collected rows as Unchanged before the opener reads them.
                oDsBOMFO.AcceptChanges();
            }
            catch (Exception err)
            {
                ShowError(err);
            }
        }

        private void tsbClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ShowError(Exception err)
        {
            // Without Tools, the form's own title is used as the caption.
            string sApplication = oTools != null ? oTools.ApplicationName : this.Text;
            MessageBox.Show(err.Message, sApplication, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // A failure while logging is swallowed, so reporting one error never raises a second
            // one out of the handler.
            try { if (oTools != null) oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM"); }
            catch { }
        }
    }
}
