/*
 * A dialog for choosing which BOM import columns go into an Excel template. The caller's column
 * DataSet is kept by reference, and the grid binds to its first table's DefaultView, so checkbox
 * edits and button handlers change the caller's rows directly. On load, the BOM category picks an
 * operation type, which filters the saved selections shown in the combo. Picking a saved selection
 * resets every row's SELECTED flag from that selection's stored column list. Save Selection passes
 * the checked rows to frmSaveSelection, and Generate Template fetches master details and custom
 * properties, drops custom properties whose column is unchecked, and calls the Excel interface.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Shared;
using WMsg;

namespace BOM
{
    public class frmBOMImportColumnChooser : System.Windows.Forms.Form
    {
        /// <summary>
        /// The caller's column list; its first table's rows carry SELECTED, MANDATORY, FIELD_NAME,
        /// COLUMN_NAME and OBJECT_TYPE, and they are edited in place.
        /// </summary>
        private System.Data.DataSet oDsColumns = null;
        /// <summary>
        /// Saved selections read by FillCombo, bound to the combo, and passed by ref to
        /// frmSaveSelection, which may replace it.
        /// </summary>
        private System.Data.DataSet oDsViews = null;
        private Shared.Tools oTools;

        private int iBOMCategoryID = -1;
        /// <summary>
        /// Stays -1 unless the category is 1 or 2, and in that case FillCombo queries
        /// OPERATION_TYPE = -1.
        /// </summary>
        private int iOperationType = -1;

        private DevExpress.XtraGrid.GridControl grdChooseColumn;
        private DevExpress.XtraGrid.Views.Grid.GridView gvViewDetails;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnGenerateTemplate;
        private System.Windows.Forms.Button btnSaveSelection;
        private System.Windows.Forms.Button btnSelectAll;
        private DevExpress.XtraGrid.Columns.GridColumn gcSELECT;
        private DevExpress.XtraGrid.Columns.GridColumn gcColumnName;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repSelect;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbCustSeletion;
        private DevExpress.XtraGrid.Columns.GridColumn gcObjectType;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The ref parameters are never reassigned here, so the form simply shares the caller's
        /// objects; the category is only read later, in Load.
        /// </summary>
        public frmBOMImportColumnChooser(ref Shared.Tools roTools, ref System.Data.DataSet roDsColumns, int riBOMCategoryID)
        {
            InitializeComponent();
            oTools = roTools;
            oDsColumns = roDsColumns;
            this.iBOMCategoryID = riBOMCategoryID;

        }

        private void frmBOMImportColumnChooser_Load(object sender, System.EventArgs e)
        {
            try
            {
                // The operation type must be set before FillCombo, because its query filters on
                // it; for example, category 2 gives operation type 1 and category 1 gives 2.
                if (iBOMCategoryID == 2)
                    iOperationType = 1;
                else if (iBOMCategoryID == 1)
                    iOperationType = 2;
                // Binding the combo can raise SelectedIndexChanged, which rewrites the SELECTED
                // flags before the grid is bound.
                FillCombo();
                // Clearing the DataSource first makes the grid rebind to the view.
                grdChooseColumn.DataSource = null;
                grdChooseColumn.DataSource = oDsColumns.Tables[0].DefaultView;
            }
            catch
            {

            }
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        #region Different functionalities of Choose Colimns

        /// <summary>
        /// Works as a toggle: if any row is unchecked, all rows become checked; otherwise only the
        /// non-mandatory rows are cleared. With three rows and one unchecked, the first click
        /// checks all three, and the next click unchecks the two non-mandatory ones.
        /// </summary>
        private void btnSelectAll_Click(object sender, System.EventArgs e)
        {
            DataRow[] drArr = null;
            try
            {
                drArr = oDsColumns.Tables[0].Select("SELECTED=0");
                if (drArr.Length != 0)
                {
                    foreach (System.Data.DataRow oDataRow in drArr)
                    {
                        oDataRow["SELECTED"] = 1;
                    }
                }
                else
                {
                    drArr = oDsColumns.Tables[0].Select("SELECTED=1 AND MANDATORY=0");
                    if (drArr.Length != 0)
                        foreach (System.Data.DataRow oDataRow in drArr)
                        {

                            oDataRow["SELECTED"] = 0;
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

        private void btnSaveSelection_Click(object sender, System.EventArgs e)
        {
            DataSet oDsSelectedColumns = new DataSet();
            frmSaveSelection frmsaveselection = null;
            try
            {
                // Clone copies only the schema, so the merge below leaves just the checked rows in
                // the new set.
                oDsSelectedColumns = oDsColumns.Clone();
                oDsSelectedColumns.Merge(oDsColumns.Tables[0].Select("SELECTED = '1'"));

                // oDsViews is passed by ref so the dialog works on the same saved-selection data
                // the combo is bound to.
                frmsaveselection = new frmSaveSelection(ref oTools, ref oDsViews, this.iOperationType);
                frmsaveselection.SelectedColumns = oDsSelectedColumns;
                frmsaveselection.SelectedValue = Convert.ToString(cmbCustSeletion.SelectedValue);
                frmsaveselection.ShowDialog();
                this.cmbCustSeletion.Refresh();
                // Reselects whatever the dialog reports; if that changes the index,
                // SelectedIndexChanged reloads the column flags.
                cmbCustSeletion.SelectedValue = frmsaveselection.SelectedValue;
            }
            catch (Exception oEx)
            {
                try
                {
                    oTools.ErrorLog(oEx.ToString(), oEx.Message, "", this.Name, "BOM");
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Loads the saved selections for the current operation type, with SCOPE fixed at 1, into
        /// the combo and preselects a default.
        /// </summary>
        private void FillCombo()
        {
            string[] arrSqlQuery = new string[1];
            int iReturn = -1;
            string sError = null;

            try
            {
                arrSqlQuery[0] = "*, " + "SELECT SELECTION_ID, SELECTION_NAME, IS_DEFAULT FROM CHOOSE_COLUMN_HDR " +
                    " WHERE SCOPE = " + Convert.ToInt32(1) + " AND OPERATION_TYPE = " + iOperationType;
                iReturn = oTools.GetData(oTools.Native, arrSqlQuery, ref oDsViews, ref sError);

                // On failure the error text is shown and the combo stays unbound.
                if (iReturn != 1)
                {
                    MessageBox.Show(sError, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                cmbCustSeletion.DataSource = oDsViews.Tables[0];
                cmbCustSeletion.ValueMember = "SELECTION_ID";
                cmbCustSeletion.DisplayMember = "SELECTION_NAME";
                // Prefers the first row with IS_DEFAULT '1', then the first with '2'; if neither
                // exists, the combo keeps the item binding chose.
                if (oDsViews.Tables[0].Select("IS_DEFAULT = '1'").Length != 0)
                    cmbCustSeletion.SelectedValue = oDsViews.Tables[0].Select("IS_DEFAULT = '1'")[0]["SELECTION_ID"].ToString();
                else if (oDsViews.Tables[0].Select("IS_DEFAULT = '2'").Length != 0)
                    cmbCustSeletion.SelectedValue = oDsViews.Tables[0].Select("IS_DEFAULT = '2'")[0]["SELECTION_ID"].ToString();
            }
            catch
            {

            }
        }

        #endregion

        /// <summary>
        /// Cancels the edit when the focused row is mandatory and already checked, so mandatory
        /// columns can't be unchecked, although an unchecked mandatory row can still be checked.
        /// </summary>
        private void repSelect_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            try
            {
                DataRow dr = gvViewDetails.GetDataRow(gvViewDetails.FocusedRowHandle);

                if (dr["MANDATORY"].ToString() == "1" && dr["SELECTED"].ToString() == "1")
                {
                    e.Cancel = true;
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
        /// Rebuilds the SELECTED flags for the chosen saved selection: mandatory rows become "1",
        /// others "0", and any row whose COLUMN_NAME appears in the selection's CHOOSE_COLUMN_DTL
        /// rows is then forced to "1".
        /// </summary>
        private void cmbCustSeletion_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            DataSet oDs = new DataSet();
            int iReturn = 0;
            string sErrMsg = string.Empty;
            string[] strSQLQuery = new string[1];
            DataRow[] arrDataRow = null;
            try
            {
                strSQLQuery[0] = "*, " + "SELECT COLUMN_NAME FROM CHOOSE_COLUMN_DTL WHERE SELECTION_ID = " + cmbCustSeletion.SelectedValue.ToString();

                iReturn = oTools.GetData(oTools.Native, strSQLQuery, ref oDs, ref sErrMsg);
                // Only -1 counts as failure here; an empty message is thrown, so only the log
                // records it.
                if (iReturn == -1)
                    throw (new Exception(""));

                if (oDsColumns != null && oDsColumns.Tables.Count > 0 && oDsColumns.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < oDsColumns.Tables[0].Rows.Count; i++)
                    {
                        if (oDsColumns.Tables[0].Rows[i]["MANDATORY"].ToString() == "0")
                        {
                            oDsColumns.Tables[0].Rows[i]["SELECTED"] = "0";
                        }
                        else
                        {
                            oDsColumns.Tables[0].Rows[i]["SELECTED"] = "1";
                        }
                        // Matching uses COLUMN_NAME, not the FIELD_NAME shown in the grid.
                        arrDataRow = oDs.Tables[0].Select("COLUMN_NAME = '" + oDsColumns.Tables[0].Rows[i]["COLUMN_NAME"].ToString() + "'");

                        if (arrDataRow.Length != 0)
                        {
                            oDsColumns.Tables[0].Rows[i]["SELECTED"] = "1";
                        }
                    }

                }
                // Refreshes the grid so it shows the flags that were changed directly in the
                // table.
                gvViewDetails.RefreshData();
                gvViewDetails.PostEditor();
            }
            catch (Exception oEx)
            {
                try
                {
                    oTools.ErrorLog(oEx.ToString(), oEx.Message, "", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                // The temporary result set is disposed whether or not the load succeeded.
                oDs.Dispose();
            }

        }

        /// <summary>
        /// Joins the FIELD_NAME values of checked rows into comma lists, OBJECT_TYPE 0 into the
        /// header list and 1 into the detail list; for example, checked type-0 rows A and B give
        /// "A,B".
        /// </summary>
        private void btnGenerateTemplate_Click(object sender, System.EventArgs e)
        {
            string strIncludeColumns = string.Empty;
            string strDetailIncludeColumns = string.Empty;
            DataSet odsGeneric = null;
            try
            {
                DataRow[] oDataRow = null;

                oDataRow = oDsColumns.Tables[0].Select("SELECTED=1 AND OBJECT_TYPE=0");
                odsGeneric = new DataSet();
                // Merging rows into an empty DataSet creates a table shaped like the source; the
                // check below covers the case where nothing matched.
                odsGeneric.Merge(oDataRow);
                if (odsGeneric != null && odsGeneric.Tables.Count > 0 && odsGeneric.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < odsGeneric.Tables[0].Rows.Count; i++)
                    {
                        if (strIncludeColumns == string.Empty)
                        {
                            strIncludeColumns = odsGeneric.Tables[0].Rows[i]["FIELD_NAME"].ToString();
                        }
                        else
                        {
                            strIncludeColumns = strIncludeColumns + "," + odsGeneric.Tables[0].Rows[i]["FIELD_NAME"].ToString();
                        }
                    }
                }

                oDataRow = oDsColumns.Tables[0].Select("SELECTED=1 AND OBJECT_TYPE=1");
                odsGeneric = new DataSet();
                odsGeneric.Merge(oDataRow);
                if (odsGeneric != null && odsGeneric.Tables.Count > 0 && odsGeneric.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < odsGeneric.Tables[0].Rows.Count; i++)
                    {
                        if (strDetailIncludeColumns == string.Empty)
                        {
                            strDetailIncludeColumns = odsGeneric.Tables[0].Rows[i]["FIELD_NAME"].ToString();
                        }
                        else
                        {
                            strDetailIncludeColumns = strDetailIncludeColumns + "," + odsGeneric.Tables[0].Rows[i]["FIELD_NAME"].ToString();
                        }
                    }
                }
                GenerateTemplate(strIncludeColumns, strDetailIncludeColumns);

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
        /// Fetches master details and custom properties through BOMUtilities, trims the properties,
        /// builds the Excel template, then reports success and closes the form.
        /// </summary>
        private void GenerateTemplate(string sHeaderColumns, string sDetailColumns)
        {
            int iReturn = -1;
            string sErrMsg = "";
            DataSet odsGenericDetails = new DataSet();
            DataSet odsCustomProperty = new DataSet();
            WBizLogics.CEnum.ReturnCodes rtnCode = WBizLogics.CEnum.ReturnCodes.NOT_SET;
            BOMUtilities oBOMUtilities = new BOMUtilities(ref oTools);
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                oTools.Msg("Generating template...");
                // Any return other than 1 aborts with the utility's message, which the catch shows
                // to the user.
                iReturn = oBOMUtilities.GetMasterDetails(ref odsGenericDetails, ref sErrMsg);
                if (iReturn != 1)
                    throw new Exception(sErrMsg);

                rtnCode = oBOMUtilities.GetCustomProperty(ref odsCustomProperty, ref sErrMsg);
                if (rtnCode != WBizLogics.CEnum.ReturnCodes.SUCCESS)
                    throw new Exception(sErrMsg);

                // Mandatory custom properties get "*" appended to CHAR_NAME, and this suffixed
                // name is what the column filter below matches against FIELD_NAME.
                if (odsCustomProperty != null && odsCustomProperty.Tables.Count > 0 && odsCustomProperty.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow oDataRow in odsCustomProperty.Tables[0].Rows)
                    {
                        if (oDataRow["IS_MANDATORY"].ToString().Equals("1"))
                        {
                            oDataRow["CHAR_NAME"] = oDataRow["CHAR_NAME"].ToString() + "*";
                        }
                    }
                }

                DataSet oTemplateStruDs = new DataSet();

                // Iterates a copy so rows can be removed from the original without shifting the
                // loop index.
                oTemplateStruDs = odsCustomProperty.Copy();

                for (int i = 0; i < oTemplateStruDs.Tables[0].Rows.Count; i++)
                {
                    // A property is dropped only when a column with the same FIELD_NAME exists and
                    // is unchecked; properties with no matching column are kept. For example,
                    // "Color*" is removed only if a column named "Color*" has SELECTED '0'.
                    if (oDsColumns.Tables[0].Select("FIELD_NAME='" + oTemplateStruDs.Tables[0].Rows[i]["CHAR_NAME"].ToString() + "' AND SELECTED='0'").Length != 0)
                    {
                        odsCustomProperty.Tables[0].Rows.Remove(odsCustomProperty.Tables[0].Select("CHAR_NAME = '" + oTemplateStruDs.Tables[0].Rows[i]["CHAR_NAME"].ToString() + "'")[0]);
                    }
                }


                AppLink.Excel_Interface oExcel_Interface = new AppLink.Excel_Interface();


                iReturn = oExcel_Interface.GenerateBOMExcelTemplate(odsGenericDetails, odsCustomProperty, false, ref sErrMsg);
                if (iReturn != 1)
                    throw new Exception(sErrMsg);
                if (iReturn == 1)
                {
                    // The success message is followed by closing the chooser.
                    System.Windows.Forms.MessageBox.Show(MsgManager.GetMessage("M_3746"),
                    oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch { }
                // Errors are logged first and then shown to the user, with logging failures
                // ignored.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                // Restores the cursor and clears the status message set at the start, on every
                // path.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                oTools.Msg();
                odsGenericDetails = null;
                odsCustomProperty = null;
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's components container is disposed here; the DataSets belong to
            // the caller or are released elsewhere.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBOMImportColumnChooser));
            this.grdChooseColumn = new DevExpress.XtraGrid.GridControl();
            this.gvViewDetails = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcSELECT = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repSelect = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gcColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcObjectType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnGenerateTemplate = new System.Windows.Forms.Button();
            this.btnSaveSelection = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbCustSeletion = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.grdChooseColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvViewDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdChooseColumn
            // 
            resources.ApplyResources(this.grdChooseColumn, "grdChooseColumn");
            this.grdChooseColumn.MainView = this.gvViewDetails;
            this.grdChooseColumn.Name = "grdChooseColumn";
            this.grdChooseColumn.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repSelect});
            this.grdChooseColumn.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvViewDetails,
            this.gridView2});
            // 
            // gvViewDetails
            // 
            this.gvViewDetails.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcSELECT,
            this.gcColumnName,
            this.gcObjectType});
            this.gvViewDetails.GridControl = this.grdChooseColumn;
            this.gvViewDetails.Name = "gvViewDetails";
            this.gvViewDetails.OptionsView.ShowAutoFilterRow = true;
            // 
            // gcSELECT
            // 
            resources.ApplyResources(this.gcSELECT, "gcSELECT");
            this.gcSELECT.ColumnEdit = this.repSelect;
            this.gcSELECT.FieldName = "SELECTED";
            this.gcSELECT.Name = "gcSELECT";
            this.gcSELECT.OptionsColumn.AllowMove = false;
            this.gcSELECT.OptionsColumn.AllowSize = false;
            this.gcSELECT.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repSelect
            // 
            resources.ApplyResources(this.repSelect, "repSelect");
            this.repSelect.Name = "repSelect";
            this.repSelect.ValueChecked = 1;
            this.repSelect.ValueUnchecked = 0;
            this.repSelect.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repSelect_EditValueChanging);
            // 
            // gcColumnName
            // 
            resources.ApplyResources(this.gcColumnName, "gcColumnName");
            this.gcColumnName.FieldName = "FIELD_NAME";
            this.gcColumnName.Name = "gcColumnName";
            this.gcColumnName.OptionsColumn.AllowEdit = false;
            this.gcColumnName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gcColumnName.OptionsColumn.AllowMove = false;
            this.gcColumnName.OptionsColumn.ReadOnly = true;
            this.gcColumnName.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gcObjectType
            // 
            resources.ApplyResources(this.gcObjectType, "gcObjectType");
            this.gcObjectType.FieldName = "OBJECT_TYPE_DESC";
            this.gcObjectType.Name = "gcObjectType";
            this.gcObjectType.OptionsColumn.AllowEdit = false;
            this.gcObjectType.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gcObjectType.OptionsColumn.AllowMove = false;
            this.gcObjectType.OptionsColumn.ReadOnly = true;
            this.gcObjectType.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.grdChooseColumn;
            this.gridView2.Name = "gridView2";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnClose);
            this.groupBox1.Controls.Add(this.btnGenerateTemplate);
            this.groupBox1.Controls.Add(this.btnSaveSelection);
            this.groupBox1.Controls.Add(this.btnSelectAll);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnGenerateTemplate
            // 
            resources.ApplyResources(this.btnGenerateTemplate, "btnGenerateTemplate");
            this.btnGenerateTemplate.Name = "btnGenerateTemplate";
            this.btnGenerateTemplate.UseVisualStyleBackColor = true;
            this.btnGenerateTemplate.Click += new System.EventHandler(this.btnGenerateTemplate_Click);
            // 
            // btnSaveSelection
            // 
            resources.ApplyResources(this.btnSaveSelection, "btnSaveSelection");
            this.btnSaveSelection.Name = "btnSaveSelection";
            this.btnSaveSelection.UseVisualStyleBackColor = true;
            this.btnSaveSelection.Click += new System.EventHandler(this.btnSaveSelection_Click);
            // 
            // btnSelectAll
            // 
            resources.ApplyResources(this.btnSelectAll, "btnSelectAll");
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cmbCustSeletion
            // 
            this.cmbCustSeletion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCustSeletion.FormattingEnabled = true;
            resources.ApplyResources(this.cmbCustSeletion, "cmbCustSeletion");
            this.cmbCustSeletion.Name = "cmbCustSeletion";
            this.cmbCustSeletion.SelectedIndexChanged += new System.EventHandler(this.cmbCustSeletion_SelectedIndexChanged);
            // 
            // frmBOMImportColumnChooser
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbCustSeletion);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.grdChooseColumn);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBOMImportColumnChooser";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmBOMImportColumnChooser_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdChooseColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvViewDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
