/*
 * Shows the rows of an imported BOM table in a DevExpress TreeList so the user can check the error
 * and warning flags and edit cells before importing. When the form loads, ResurrectGrid adds one
 * column for each column of the "WRENCH_EXCEL_BOM" table in oDsImportData. It hides a fixed list
 * of system columns, always shows IS_ERROR and IS_WARNING, and shows any other column only when
 * the first table of oDsExcelData has a matching key row. The caller fills both DataSets through
 * the public fields and reads bImport after the form closes. Exceptions go to the Tools error log
 * and are then swallowed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Drawing;

using Shared;
using WSecurity;
using Tools = Shared.Tools;

namespace BOM
{
	public class frmImportErrors : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared helper passed in by the constructor and used for status messages and error
		/// logging.
		/// </summary>
		Tools oTools;
		#region Controls
		private System.Windows.Forms.GroupBox gpbData;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblErrors;
		private DevExpress.XtraTreeList.TreeList xtlBOM;
		#endregion

		/// <summary>
		/// Must hold a "WRENCH_EXCEL_BOM" table. Its DefaultView becomes the grid source, so cell
		/// edits are written back into this table.
		/// </summary>
		public System.Data.DataSet oDsImportData = new System.Data.DataSet();
		/// <summary>
		/// Rows.Find is called on Tables[0] with a two-value key, so that table needs a two-column
		/// primary key: a column name, then a code such as "BD" or "BH".
		/// </summary>
		public System.Data.DataSet oDsExcelData = new System.Data.DataSet();
		/// <summary>
		/// Becomes true only in tsbImportToBOM_Click. Closing through tsbClose leaves it false.
		/// </summary>
		public bool bImport = false;
        private System.Windows.Forms.ToolStrip tplBulkImport;
        private System.Windows.Forms.ToolStripButton tsbImportToBOM;
        private System.Windows.Forms.ToolStripButton tsbClose;
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Only keeps the Tools reference; the grid is built later, in the Load handler.
		/// </summary>
		public frmImportErrors(ref Tools roTools)
		{
            //
            // Required for Windows Form Designer support
            //
			InitializeComponent();
			oTools = roTools;
		}

		/// <summary>
		/// Rebuilds the grid columns from the import table, decides which columns are visible and
		/// editable, then binds the table's view. A missing table raises an exception, which is
		/// logged by the catch below.
		/// </summary>
		private void ResurrectGrid()
		{
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // Detaching the source first means the clears below start from an empty grid before
            // the columns are added again.
            xtlBOM.DataSource = null;

            xtlBOM.Nodes.Clear();
            xtlBOM.Columns.Clear();

            DataRow drwFind = null;
            int iRows;

            try
            {
                // Visible-position counter. Each shown column takes ++iRows, so the first shown
                // column gets 0, the next 1, and so on.
                iRows = -1;

                #region Adding Columns and Setting Visible Index
                for (int i = 0; i < oDsImportData.Tables["WRENCH_EXCEL_BOM"].Columns.Count; i++)
                {
                    DevExpress.XtraTreeList.Columns.TreeListColumn oColumn = xtlBOM.Columns.AddField(oDsImportData.Tables["WRENCH_EXCEL_BOM"].Columns[i].ColumnName);
                    oColumn.Caption = oDsImportData.Tables["WRENCH_EXCEL_BOM"].Columns[i].Caption;


                    switch (oDsImportData.Tables["WRENCH_EXCEL_BOM"].Columns[i].ColumnName)
                    {
                        case "SL_NO":
                        case "PARENT_PART_ID":
                        case "PARENT_PART_NO":
                        case "CHILD_PART_NO":
                        case "BOM_ID":
                        case "CHILD_PART_ID":
                        case "ASSIGN_BOM":
                        case "BOM_CATEGORY_ID":
                        case "BOM_GROUP_ID":
                        case "BOM_USAGE_ID":
                        case "BOM_GROUP":
                        case "BOM_ALT":
                        case "IS_VARIANT":
                        case "REV_SERIES_ID":
                        case "WORK_FLOW_TEAM_ID":
                        case "WORKFLOW_TEAM_ID":
                        case "ROUTING_REQD":
                        case "GENO_KEY":
                        case "INT_REV_NO":
                        case "BOM_STATUS":
                        case "IS_UNDER_REV":
                        case "ERP_STATUS":
                        case "WEIGHT_UOM":
                        case "IS_CONFIGURABLE":
                        case "ITEM_CAT_ID":
                        case "CHILD_BOM_ID":
                        case "ITEM_ID":
                        case "SUB_ITEM_NO":
                        case "ITEM_INDICATOR":
                        case "BASE_UOM_CODE":
                        case "QTY_AS_REQD":
                        case "SOURCE_ID":
                        case "CAN_AVOID":
                        case "CIRCUIT_REF":
                        case "NET_WEIGHT_UOM":
                        case "IS_LATEST\\W":
                            // A VisibleIndex of -1 hides the column, though its data stays bound.
                            oColumn.VisibleIndex = -1;
                            break;
                        // The error and warning flags are always shown but cannot be edited.
                        case "IS_ERROR":
                            oColumn.OptionsColumn.AllowEdit = false;
                            oColumn.VisibleIndex = ++iRows;
                            break;
                        case "IS_WARNING":
                            oColumn.OptionsColumn.AllowEdit = false;
                            oColumn.VisibleIndex = ++iRows;
                            break;

                        default:
                            // For a column named X, it looks for key (X, "BD") and then (X, "BH").
                            // If either exists, X is shown, editable and best-fitted. Otherwise it
                            // is hidden and read-only.
                            drwFind = oDsExcelData.Tables[0].Rows.Find(new string[] { oDsImportData.Tables["WRENCH_EXCEL_BOM"].Columns[i].ColumnName.ToString(), "BD" });
                            if (drwFind != null)
                            {
                                oColumn.VisibleIndex = ++iRows;
                                oColumn.OptionsColumn.AllowEdit = true;
                                oColumn.BestFit();
                                // Keeps shown columns out of the customization form.
                                oColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
                            }
                            else
                            {
                                drwFind = oDsExcelData.Tables[0].Rows.Find(new string[] { oDsImportData.Tables["WRENCH_EXCEL_BOM"].Columns[i].ColumnName.ToString(), "BH" });
                                if (drwFind != null)
                                {
                                    oColumn.VisibleIndex = ++iRows;
                                    oColumn.OptionsColumn.AllowEdit = true;
                                    oColumn.BestFit();
                                    oColumn.OptionsColumn.AllowMoveToCustomizationForm = false;

                                }
                                else
                                {
                                    oColumn.VisibleIndex = -1;
                                    oColumn.OptionsColumn.AllowEdit = false;
                                }
                            }
                            break;
                    }

                    // Widens the column only when its Name is colIS_ERROR.
                    if (oColumn.Name == "colIS_ERROR")
                    {
                        oColumn.Width = 257;
                    }
                }
                
                #endregion

                iRows = -1;

                // Puts IS_ERROR at visible position 1, whatever position the loop gave it.
                xtlBOM.Columns["IS_ERROR"].VisibleIndex = 1;
                
                oTools.Msg("Building list, Please wait...");
                //Refresh Grid
                oDsImportData.AcceptChanges();
                // Clears any filter so every row of the table is bound.
                oDsImportData.Tables["WRENCH_EXCEL_BOM"].DefaultView.RowFilter = string.Empty;
                xtlBOM.Nodes.Clear();

                xtlBOM.RootValue = null;
                xtlBOM.DataSource = oDsImportData.Tables["WRENCH_EXCEL_BOM"].DefaultView ;
                oTools.Msg();
                xtlBOM.BringToFront();
                // Counts all rows of the table, not only the visible nodes.
                lblErrors.Text = "Number of Items : " + oDsImportData.Tables["WRENCH_EXCEL_BOM"].Rows.Count.ToString().Trim();
                xtlBOM.Enabled = true;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            }
            catch (Exception err)
            {
                // If logging fails as well, that failure is ignored.
                try { oTools.ErrorLog(err.ToString(), err.Message, "RessurrectGrid", this.Name, "BOM"); }
                catch { }
            }
        }

		/// <summary>
		/// Builds the grid when the form first loads.
		/// </summary>
		private void frmImportErrors_Load(object sender, System.EventArgs e)
		{
			try
			{
				ResurrectGrid();
			}
			catch (Exception err)
			{
				try{oTools.ErrorLog(err.ToString(), err.Message, "RessurrectGrid", this.Name, "BOM");}
				catch{}
			}
		}
		

		/// <summary>
		/// Closes without setting bImport, so the caller treats the dialog as cancelled.
		/// </summary>
		private void tsbClose_Click(object sender, System.EventArgs e)
		{
			try
			{
				Close();
			}
			catch{}
		}

		
		private void tsbImportToBOM_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Posting the open cell editor first pushes the cell being edited into the table.
				// Without it, that last edit would be lost before AcceptChanges and the close.
				xtlBOM.PostEditor();
				oDsImportData.AcceptChanges();
				bImport=true;
				Close();
			}
			catch(Exception err)
			{
				try{oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "tsbImportToBOM_Click");}
				catch{}
			}
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer's component container, if it was created, before the base form
            // disposes.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportErrors));
            this.gpbData = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblErrors = new System.Windows.Forms.Label();
            this.xtlBOM = new DevExpress.XtraTreeList.TreeList();
            this.tplBulkImport = new System.Windows.Forms.ToolStrip();
            this.tsbImportToBOM = new System.Windows.Forms.ToolStripButton();
            this.tsbClose = new System.Windows.Forms.ToolStripButton();
            this.gpbData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlBOM)).BeginInit();
            this.tplBulkImport.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpbData
            // 
            this.gpbData.Controls.Add(this.label2);
            this.gpbData.Controls.Add(this.lblErrors);
            this.gpbData.Controls.Add(this.xtlBOM);
            resources.ApplyResources(this.gpbData, "gpbData");
            this.gpbData.Name = "gpbData";
            this.gpbData.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblErrors
            // 
            resources.ApplyResources(this.lblErrors, "lblErrors");
            this.lblErrors.Name = "lblErrors";
            // 
            // xtlBOM
            // 
            resources.ApplyResources(this.xtlBOM, "xtlBOM");
            this.xtlBOM.Name = "xtlBOM";
            this.xtlBOM.OptionsMenu.EnableColumnMenu = false;
            this.xtlBOM.OptionsMenu.EnableFooterMenu = false;
            this.xtlBOM.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlBOM.OptionsSelection.MultiSelect = true;
            this.xtlBOM.OptionsView.AutoWidth = false;
            this.xtlBOM.OptionsView.ShowIndicator = false;
            this.xtlBOM.OptionsView.ShowRoot = false;
            // 
            // tplBulkImport
            // 
            this.tplBulkImport.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbImportToBOM,
            this.tsbClose});
            resources.ApplyResources(this.tplBulkImport, "tplBulkImport");
            this.tplBulkImport.Name = "tplBulkImport";
            // 
            // tsbImportToBOM
            // 
            this.tsbImportToBOM.Image = global::BOM.Properties.Resources.nbiImpExcelFile_SmallImage;
            resources.ApplyResources(this.tsbImportToBOM, "tsbImportToBOM");
            this.tsbImportToBOM.Name = "tsbImportToBOM";
            this.tsbImportToBOM.Click += new System.EventHandler(this.tsbImportToBOM_Click);
            // 
            // tsbClose
            // 
            resources.ApplyResources(this.tsbClose, "tsbClose");
            this.tsbClose.Name = "tsbClose";
            this.tsbClose.Click += new System.EventHandler(this.tsbClose_Click);
            // 
            // frmImportErrors
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tplBulkImport);
            this.Controls.Add(this.gpbData);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImportErrors";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmImportErrors_Load);
            this.gpbData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlBOM)).EndInit();
            this.tplBulkImport.ResumeLayout(false);
            this.tplBulkImport.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
