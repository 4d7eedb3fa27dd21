namespace BOM
{
    partial class frmExtendAssignBOM
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExtendAssignBOM));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPartNo = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnRemove = new System.Windows.Forms.Button();
            this.grdAvailablePlants = new DevExpress.XtraGrid.GridControl();
            this.gridView12 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.grdAvailSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdAvailPlantId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdAvailPlantDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox6 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.gridView13 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn53 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn54 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn55 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn56 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn57 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn58 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn59 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnAssign = new System.Windows.Forms.Button();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.btnExtend = new System.Windows.Forms.Button();
            this.grdNonAvailablePlants = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.grdNonAvailSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.grdNonAvailPlantId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdNonAvailPlantDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailablePlants)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView13)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdNonAvailablePlants)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtPartNo);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtPartNo
            // 
            resources.ApplyResources(this.txtPartNo, "txtPartNo");
            this.txtPartNo.Name = "txtPartNo";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnRemove);
            this.groupBox2.Controls.Add(this.grdAvailablePlants);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // grdAvailablePlants
            // 
            resources.ApplyResources(this.grdAvailablePlants, "grdAvailablePlants");
            this.grdAvailablePlants.MainView = this.gridView12;
            this.grdAvailablePlants.Name = "grdAvailablePlants";
            this.grdAvailablePlants.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox6});
            this.grdAvailablePlants.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView12,
            this.gridView13});
            // 
            // gridView12
            // 
            this.gridView12.Appearance.GroupPanel.BackColor = System.Drawing.SystemColors.Control;
            this.gridView12.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gridView12.Appearance.GroupRow.BackColor = System.Drawing.SystemColors.Window;
            this.gridView12.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridView12.Appearance.HeaderPanel.BackColor = System.Drawing.SystemColors.Control;
            this.gridView12.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridView12.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.grdAvailSelected,
            this.grdAvailPlantId,
            this.grdAvailPlantDesc});
            this.gridView12.GridControl = this.grdAvailablePlants;
            resources.ApplyResources(this.gridView12, "gridView12");
            this.gridView12.Name = "gridView12";
            this.gridView12.OptionsMenu.EnableColumnMenu = false;
            this.gridView12.OptionsMenu.EnableFooterMenu = false;
            this.gridView12.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView12.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView12.OptionsView.ShowGroupPanel = false;
            // 
            // grdAvailSelected
            // 
            this.grdAvailSelected.FieldName = "SELECTED";
            this.grdAvailSelected.Name = "grdAvailSelected";
            // 
            // grdAvailPlantId
            // 
            resources.ApplyResources(this.grdAvailPlantId, "grdAvailPlantId");
            this.grdAvailPlantId.FieldName = "PLANT_ID";
            this.grdAvailPlantId.Name = "grdAvailPlantId";
            this.grdAvailPlantId.OptionsColumn.AllowEdit = false;
            this.grdAvailPlantId.OptionsColumn.AllowFocus = false;
            this.grdAvailPlantId.OptionsColumn.AllowMove = false;
            this.grdAvailPlantId.OptionsColumn.ShowInCustomizationForm = false;
            this.grdAvailPlantId.OptionsFilter.AllowFilter = false;
            this.grdAvailPlantId.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // grdAvailPlantDesc
            // 
            this.grdAvailPlantDesc.FieldName = "PLANT_DESC";
            this.grdAvailPlantDesc.Name = "grdAvailPlantDesc";
            resources.ApplyResources(this.grdAvailPlantDesc, "grdAvailPlantDesc");
            // 
            // repositoryItemImageComboBox6
            // 
            resources.ApplyResources(this.repositoryItemImageComboBox6, "repositoryItemImageComboBox6");
            this.repositoryItemImageComboBox6.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBox6.Buttons"))))});
            this.repositoryItemImageComboBox6.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox6.Items"), resources.GetString("repositoryItemImageComboBox6.Items1"), ((int)(resources.GetObject("repositoryItemImageComboBox6.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox6.Items3"), resources.GetString("repositoryItemImageComboBox6.Items4"), ((int)(resources.GetObject("repositoryItemImageComboBox6.Items5")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox6.Items6"), resources.GetString("repositoryItemImageComboBox6.Items7"), ((int)(resources.GetObject("repositoryItemImageComboBox6.Items8")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox6.Items9"), resources.GetString("repositoryItemImageComboBox6.Items10"), ((int)(resources.GetObject("repositoryItemImageComboBox6.Items11")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox6.Items12"), resources.GetString("repositoryItemImageComboBox6.Items13"), ((int)(resources.GetObject("repositoryItemImageComboBox6.Items14")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox6.Items15"), resources.GetString("repositoryItemImageComboBox6.Items16"), ((int)(resources.GetObject("repositoryItemImageComboBox6.Items17")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox6.Items18"), resources.GetString("repositoryItemImageComboBox6.Items19"), ((int)(resources.GetObject("repositoryItemImageComboBox6.Items20")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox6.Items21"), resources.GetString("repositoryItemImageComboBox6.Items22"), ((int)(resources.GetObject("repositoryItemImageComboBox6.Items23")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox6.Items24"), resources.GetString("repositoryItemImageComboBox6.Items25"), ((int)(resources.GetObject("repositoryItemImageComboBox6.Items26")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox6.Items27"), resources.GetString("repositoryItemImageComboBox6.Items28"), ((int)(resources.GetObject("repositoryItemImageComboBox6.Items29")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox6.Items30"), resources.GetString("repositoryItemImageComboBox6.Items31"), ((int)(resources.GetObject("repositoryItemImageComboBox6.Items32")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox6.Items33"), resources.GetString("repositoryItemImageComboBox6.Items34"), ((int)(resources.GetObject("repositoryItemImageComboBox6.Items35")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox6.Items36"), resources.GetString("repositoryItemImageComboBox6.Items37"), ((int)(resources.GetObject("repositoryItemImageComboBox6.Items38")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox6.Items39"), resources.GetString("repositoryItemImageComboBox6.Items40"), ((int)(resources.GetObject("repositoryItemImageComboBox6.Items41")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox6.Items42"), resources.GetString("repositoryItemImageComboBox6.Items43"), ((int)(resources.GetObject("repositoryItemImageComboBox6.Items44")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox6.Items45"), resources.GetString("repositoryItemImageComboBox6.Items46"), ((int)(resources.GetObject("repositoryItemImageComboBox6.Items47")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox6.Items48"), resources.GetString("repositoryItemImageComboBox6.Items49"), ((int)(resources.GetObject("repositoryItemImageComboBox6.Items50")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox6.Items51"), resources.GetString("repositoryItemImageComboBox6.Items52"), ((int)(resources.GetObject("repositoryItemImageComboBox6.Items53"))))});
            this.repositoryItemImageComboBox6.Name = "repositoryItemImageComboBox6";
            // 
            // gridView13
            // 
            this.gridView13.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn53,
            this.gridColumn54,
            this.gridColumn55,
            this.gridColumn56,
            this.gridColumn57,
            this.gridColumn58,
            this.gridColumn59});
            this.gridView13.GridControl = this.grdAvailablePlants;
            this.gridView13.Name = "gridView13";
            this.gridView13.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridView13.OptionsFilter.AllowMRUFilterList = false;
            this.gridView13.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn53
            // 
            resources.ApplyResources(this.gridColumn53, "gridColumn53");
            this.gridColumn53.FieldName = "FLD_IN";
            this.gridColumn53.Name = "gridColumn53";
            // 
            // gridColumn54
            // 
            resources.ApplyResources(this.gridColumn54, "gridColumn54");
            this.gridColumn54.FieldName = "FLD_PN";
            this.gridColumn54.Name = "gridColumn54";
            // 
            // gridColumn55
            // 
            resources.ApplyResources(this.gridColumn55, "gridColumn55");
            this.gridColumn55.FieldName = "FLD_GS";
            this.gridColumn55.Name = "gridColumn55";
            // 
            // gridColumn56
            // 
            resources.ApplyResources(this.gridColumn56, "gridColumn56");
            this.gridColumn56.FieldName = "FLD_PD";
            this.gridColumn56.Name = "gridColumn56";
            // 
            // gridColumn57
            // 
            resources.ApplyResources(this.gridColumn57, "gridColumn57");
            this.gridColumn57.FieldName = "FLD_GD";
            this.gridColumn57.Name = "gridColumn57";
            // 
            // gridColumn58
            // 
            resources.ApplyResources(this.gridColumn58, "gridColumn58");
            this.gridColumn58.FieldName = "FLD_QTY";
            this.gridColumn58.Name = "gridColumn58";
            // 
            // gridColumn59
            // 
            resources.ApplyResources(this.gridColumn59, "gridColumn59");
            this.gridColumn59.FieldName = "FLD_UOM";
            this.gridColumn59.Name = "gridColumn59";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnAssign);
            this.groupBox3.Controls.Add(this.chkSelectAll);
            this.groupBox3.Controls.Add(this.btnExtend);
            this.groupBox3.Controls.Add(this.grdNonAvailablePlants);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // btnAssign
            // 
            resources.ApplyResources(this.btnAssign, "btnAssign");
            this.btnAssign.Name = "btnAssign";
            this.btnAssign.UseVisualStyleBackColor = true;
            this.btnAssign.Click += new System.EventHandler(this.btnAssign_Click);
            // 
            // chkSelectAll
            // 
            resources.ApplyResources(this.chkSelectAll, "chkSelectAll");
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // btnExtend
            // 
            resources.ApplyResources(this.btnExtend, "btnExtend");
            this.btnExtend.Name = "btnExtend";
            this.btnExtend.UseVisualStyleBackColor = true;
            this.btnExtend.Click += new System.EventHandler(this.btnExtend_Click);
            // 
            // grdNonAvailablePlants
            // 
            resources.ApplyResources(this.grdNonAvailablePlants, "grdNonAvailablePlants");
            this.grdNonAvailablePlants.MainView = this.gridView1;
            this.grdNonAvailablePlants.Name = "grdNonAvailablePlants";
            this.grdNonAvailablePlants.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riCheckEdit1});
            this.grdNonAvailablePlants.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1,
            this.gridView2});
            // 
            // gridView1
            // 
            this.gridView1.Appearance.GroupPanel.BackColor = System.Drawing.SystemColors.Control;
            this.gridView1.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gridView1.Appearance.GroupRow.BackColor = System.Drawing.SystemColors.Window;
            this.gridView1.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridView1.Appearance.HeaderPanel.BackColor = System.Drawing.SystemColors.Control;
            this.gridView1.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.grdNonAvailSelected,
            this.grdNonAvailPlantId,
            this.grdNonAvailPlantDesc});
            this.gridView1.GridControl = this.grdNonAvailablePlants;
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // grdNonAvailSelected
            // 
            this.grdNonAvailSelected.ColumnEdit = this.riCheckEdit1;
            this.grdNonAvailSelected.FieldName = "SELECTED";
            this.grdNonAvailSelected.Name = "grdNonAvailSelected";
            resources.ApplyResources(this.grdNonAvailSelected, "grdNonAvailSelected");
            // 
            // riCheckEdit1
            // 
            resources.ApplyResources(this.riCheckEdit1, "riCheckEdit1");
            this.riCheckEdit1.Name = "riCheckEdit1";
            this.riCheckEdit1.ValueChecked = 1;
            this.riCheckEdit1.ValueUnchecked = 0;
            // 
            // grdNonAvailPlantId
            // 
            resources.ApplyResources(this.grdNonAvailPlantId, "grdNonAvailPlantId");
            this.grdNonAvailPlantId.FieldName = "PLANT_ID";
            this.grdNonAvailPlantId.Name = "grdNonAvailPlantId";
            this.grdNonAvailPlantId.OptionsColumn.AllowEdit = false;
            this.grdNonAvailPlantId.OptionsColumn.AllowFocus = false;
            this.grdNonAvailPlantId.OptionsColumn.AllowMove = false;
            this.grdNonAvailPlantId.OptionsColumn.ShowInCustomizationForm = false;
            this.grdNonAvailPlantId.OptionsFilter.AllowFilter = false;
            // 
            // grdNonAvailPlantDesc
            // 
            this.grdNonAvailPlantDesc.FieldName = "PLANT_DESC";
            this.grdNonAvailPlantDesc.Name = "grdNonAvailPlantDesc";
            resources.ApplyResources(this.grdNonAvailPlantDesc, "grdNonAvailPlantDesc");
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.grdNonAvailablePlants;
            this.gridView2.Name = "gridView2";
            // 
            // frmExtendAssignBOM
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExtendAssignBOM";
            this.Load += new System.EventHandler(this.frmExtendAssignBOM_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailablePlants)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView13)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdNonAvailablePlants)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPartNo;
        private DevExpress.XtraGrid.GridControl grdAvailablePlants;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView12;
        private DevExpress.XtraGrid.Columns.GridColumn grdAvailPlantId;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox6;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView13;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn53;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn54;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn55;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn56;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn57;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn58;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn59;
        private DevExpress.XtraGrid.GridControl grdNonAvailablePlants;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn grdNonAvailPlantId;
        private System.Windows.Forms.Button btnRemove;
        private DevExpress.XtraGrid.Columns.GridColumn grdAvailSelected;
        private System.Windows.Forms.Button btnExtend;
        private DevExpress.XtraGrid.Columns.GridColumn grdNonAvailSelected;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit riCheckEdit1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private DevExpress.XtraGrid.Columns.GridColumn grdAvailPlantDesc;
        private DevExpress.XtraGrid.Columns.GridColumn grdNonAvailPlantDesc;
        private System.Windows.Forms.Button btnAssign;
    }
}
