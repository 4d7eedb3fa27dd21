namespace BOM
{
    partial class frmExportToBOM
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportToBOM));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnAutoLink = new System.Windows.Forms.Button();
            this.cboSheets = new System.Windows.Forms.ComboBox();
            this.cboLinksSaved = new System.Windows.Forms.ComboBox();
            this.btnAddLink = new System.Windows.Forms.Button();
            this.btnRemoveLink = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.btnSelectXLSfile = new System.Windows.Forms.Button();
            this.txtExcelFilePath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.xtlExcelClone = new DevExpress.XtraTreeList.TreeList();
            this.xtlcSerialNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtlcExcelColumns = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtlcSelect = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ricSelect = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.xtlCustProperty = new DevExpress.XtraTreeList.TreeList();
            this.tlcField = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcValue = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.rpiLink = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.tlcActualField = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.label2 = new System.Windows.Forms.Label();
            this.btnImport = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.imlTasks = new System.Windows.Forms.ImageList();
            this.label4 = new System.Windows.Forms.Label();
            this.oSelectExcel = new System.Windows.Forms.OpenFileDialog();
            this.ttpMsg = new System.Windows.Forms.ToolTip();
            this.xtlError = new DevExpress.XtraTreeList.TreeList();
            this.tlcSlNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcError = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlExcelClone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ricSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlCustProperty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlError)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnAutoLink);
            this.groupBox1.Controls.Add(this.cboSheets);
            this.groupBox1.Controls.Add(this.cboLinksSaved);
            this.groupBox1.Controls.Add(this.btnAddLink);
            this.groupBox1.Controls.Add(this.btnRemoveLink);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.btnSelectXLSfile);
            this.groupBox1.Controls.Add(this.txtExcelFilePath);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label5);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnAutoLink
            // 
            resources.ApplyResources(this.btnAutoLink, "btnAutoLink");
            this.btnAutoLink.Name = "btnAutoLink";
            this.ttpMsg.SetToolTip(this.btnAutoLink, resources.GetString("btnAutoLink.ToolTip"));
            this.btnAutoLink.Click += new System.EventHandler(this.btnAutoLink_Click);
            // 
            // cboSheets
            // 
            this.cboSheets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSheets.FormattingEnabled = true;
            resources.ApplyResources(this.cboSheets, "cboSheets");
            this.cboSheets.Name = "cboSheets";
            this.cboSheets.SelectedIndexChanged += new System.EventHandler(this.cboSheets_SelectedIndexChanged);
            // 
            // cboLinksSaved
            // 
            this.cboLinksSaved.FormattingEnabled = true;
            resources.ApplyResources(this.cboLinksSaved, "cboLinksSaved");
            this.cboLinksSaved.Name = "cboLinksSaved";
            this.cboLinksSaved.SelectedIndexChanged += new System.EventHandler(this.cboLinksSaved_SelectedIndexChanged);
            // 
            // btnAddLink
            // 
            resources.ApplyResources(this.btnAddLink, "btnAddLink");
            this.btnAddLink.Name = "btnAddLink";
            this.btnAddLink.Click += new System.EventHandler(this.btnAddLink_Click);
            // 
            // btnRemoveLink
            // 
            resources.ApplyResources(this.btnRemoveLink, "btnRemoveLink");
            this.btnRemoveLink.Name = "btnRemoveLink";
            this.btnRemoveLink.Click += new System.EventHandler(this.btnRemoveLink_Click);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // btnSelectXLSfile
            // 
            resources.ApplyResources(this.btnSelectXLSfile, "btnSelectXLSfile");
            this.btnSelectXLSfile.Name = "btnSelectXLSfile";
            this.btnSelectXLSfile.Click += new System.EventHandler(this.btnSelectXLSfile_Click);
            // 
            // txtExcelFilePath
            // 
            resources.ApplyResources(this.txtExcelFilePath, "txtExcelFilePath");
            this.txtExcelFilePath.Name = "txtExcelFilePath";
            this.txtExcelFilePath.ReadOnly = true;
            this.txtExcelFilePath.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.xtlExcelClone);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.xtlCustProperty);
            this.groupBox2.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // xtlExcelClone
            // 
            this.xtlExcelClone.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.xtlcSerialNo,
            this.xtlcExcelColumns,
            this.xtlcSelect});
            resources.ApplyResources(this.xtlExcelClone, "xtlExcelClone");
            this.xtlExcelClone.Name = "xtlExcelClone";
            this.xtlExcelClone.OptionsBehavior.AutoFocusNewNode = true;
            this.xtlExcelClone.OptionsBehavior.AutoMoveRowFocus = true;
            this.xtlExcelClone.OptionsMenu.EnableColumnMenu = false;
            this.xtlExcelClone.OptionsMenu.EnableFooterMenu = false;
            this.xtlExcelClone.OptionsView.ShowRoot = false;
            this.xtlExcelClone.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ricSelect});
            // 
            // xtlcSerialNo
            // 
            resources.ApplyResources(this.xtlcSerialNo, "xtlcSerialNo");
            this.xtlcSerialNo.FieldName = "LINK";
            this.xtlcSerialNo.Name = "xtlcSerialNo";
            this.xtlcSerialNo.OptionsColumn.AllowEdit = false;
            this.xtlcSerialNo.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // xtlcExcelColumns
            // 
            resources.ApplyResources(this.xtlcExcelColumns, "xtlcExcelColumns");
            this.xtlcExcelColumns.FieldName = "FIELD";
            this.xtlcExcelColumns.Name = "xtlcExcelColumns";
            this.xtlcExcelColumns.OptionsColumn.AllowEdit = false;
            this.xtlcExcelColumns.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // xtlcSelect
            // 
            resources.ApplyResources(this.xtlcSelect, "xtlcSelect");
            this.xtlcSelect.ColumnEdit = this.ricSelect;
            this.xtlcSelect.FieldName = "SSELECT";
            this.xtlcSelect.Name = "xtlcSelect";
            this.xtlcSelect.OptionsColumn.AllowMove = false;
            this.xtlcSelect.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.xtlcSelect.OptionsColumn.AllowSort = false;
            // 
            // ricSelect
            // 
            resources.ApplyResources(this.ricSelect, "ricSelect");
            this.ricSelect.Name = "ricSelect";
            this.ricSelect.ValueChecked = 1;
            this.ricSelect.ValueUnchecked = 0;
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // xtlCustProperty
            // 
            this.xtlCustProperty.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcField,
            this.tlcValue,
            this.tlcActualField});
            resources.ApplyResources(this.xtlCustProperty, "xtlCustProperty");
            this.xtlCustProperty.Name = "xtlCustProperty";
            this.xtlCustProperty.OptionsBehavior.AutoMoveRowFocus = true;
            this.xtlCustProperty.OptionsMenu.EnableColumnMenu = false;
            this.xtlCustProperty.OptionsMenu.EnableFooterMenu = false;
            this.xtlCustProperty.OptionsSelection.MultiSelect = true;
            this.xtlCustProperty.OptionsView.ShowRoot = false;
            this.xtlCustProperty.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rpiLink});
            // 
            // tlcField
            // 
            resources.ApplyResources(this.tlcField, "tlcField");
            this.tlcField.FieldName = "FIELD";
            this.tlcField.Name = "tlcField";
            this.tlcField.OptionsColumn.AllowEdit = false;
            this.tlcField.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // tlcValue
            // 
            resources.ApplyResources(this.tlcValue, "tlcValue");
            this.tlcValue.ColumnEdit = this.rpiLink;
            this.tlcValue.FieldName = "LINK";
            this.tlcValue.Name = "tlcValue";
            this.tlcValue.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcValue.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // rpiLink
            // 
            resources.ApplyResources(this.rpiLink, "rpiLink");
            this.rpiLink.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("rpiLink.Buttons"))))});
            this.rpiLink.Name = "rpiLink";
            this.rpiLink.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.rpiLink.SelectedValueChanged += new System.EventHandler(this.rpiLink_SelectedValueChanged);
            // 
            // tlcActualField
            // 
            resources.ApplyResources(this.tlcActualField, "tlcActualField");
            this.tlcActualField.FieldName = "ORGINAL";
            this.tlcActualField.Name = "tlcActualField";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnImport
            // 
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.Name = "btnImport";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // imlTasks
            // 
            this.imlTasks.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlTasks.ImageStream")));
            this.imlTasks.TransparentColor = System.Drawing.Color.Transparent;
            this.imlTasks.Images.SetKeyName(0, "");
            this.imlTasks.Images.SetKeyName(1, "warning.ico");
            this.imlTasks.Images.SetKeyName(2, "");
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // oSelectExcel
            // 
            resources.ApplyResources(this.oSelectExcel, "oSelectExcel");
            // 
            // xtlError
            // 
            this.xtlError.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcSlNo,
            this.tlcError});
            this.xtlError.KeyFieldName = "SL_NO";
            resources.ApplyResources(this.xtlError, "xtlError");
            this.xtlError.Name = "xtlError";
            this.xtlError.OptionsBehavior.AutoMoveRowFocus = true;
            this.xtlError.OptionsMenu.EnableColumnMenu = false;
            this.xtlError.OptionsMenu.EnableFooterMenu = false;
            this.xtlError.OptionsSelection.MultiSelect = true;
            this.xtlError.OptionsView.ShowRoot = false;
            this.xtlError.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rpiLink});
            // 
            // tlcSlNo
            // 
            resources.ApplyResources(this.tlcSlNo, "tlcSlNo");
            this.tlcSlNo.FieldName = "SL_NO";
            this.tlcSlNo.Name = "tlcSlNo";
            // 
            // tlcError
            // 
            resources.ApplyResources(this.tlcError, "tlcError");
            this.tlcError.FieldName = "ERROR";
            this.tlcError.Name = "tlcError";
            this.tlcError.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcError.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // frmExportToBOM
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtlError);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExportToBOM";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmExportToBOM_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlExcelClone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ricSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlCustProperty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlError)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnRemoveLink;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cboLinksSaved;
        private System.Windows.Forms.Button btnSelectXLSfile;
        private System.Windows.Forms.TextBox txtExcelFilePath;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnAddLink;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraTreeList.TreeList xtlCustProperty;
        private DevExpress.XtraTreeList.TreeList xtlExcelClone;
        private DevExpress.XtraTreeList.Columns.TreeListColumn xtlcSerialNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn xtlcExcelColumns;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcField;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcValue;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox rpiLink;
        private System.Windows.Forms.OpenFileDialog oSelectExcel;
        private System.Windows.Forms.ComboBox cboSheets;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnAutoLink;
        private System.Windows.Forms.ToolTip ttpMsg;
        private System.Windows.Forms.ImageList imlTasks;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcActualField;
        private DevExpress.XtraTreeList.Columns.TreeListColumn xtlcSelect;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ricSelect;
        private DevExpress.XtraTreeList.TreeList xtlError;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcError;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSlNo;
    }
}
