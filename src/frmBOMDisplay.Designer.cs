using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;

namespace BOM
{
	public partial class frmBOMDisplay : System.Windows.Forms.Form
	{

		/// <summary>
		/// Designer-generated layout; Suspend/BeginInit calls must pair with the
		/// ResumeLayout/EndInit calls at the end.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBOMDisplay));
			DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
			this.TS_System = new System.Windows.Forms.ToolStrip();
			this.toolStripLabelSelectASerach = new System.Windows.Forms.ToolStripLabel();
			this.cboSearches = new System.Windows.Forms.ToolStripComboBox();
			this.tsbtnSearch = new System.Windows.Forms.ToolStripButton();
			this.tsbtnSaveSearch = new System.Windows.Forms.ToolStripButton();
			this.tsbtnSelect = new System.Windows.Forms.ToolStripButton();
			this.tsbtnCompare = new System.Windows.Forms.ToolStripButton();
			this.tsView = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsChooseColumns = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbtnClear = new System.Windows.Forms.ToolStripButton();
			this.tsbtnCancel = new System.Windows.Forms.ToolStripButton();
			this.tsbHelp = new System.Windows.Forms.ToolStripButton();
			this.tsbCloseWindow = new System.Windows.Forms.ToolStripButton();
			this.tsbRestore = new System.Windows.Forms.ToolStripButton();
			this.tsbMinimise = new System.Windows.Forms.ToolStripButton();
			this.label1 = new System.Windows.Forms.Label();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.grdBOM = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gcName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcField = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcValue = new DevExpress.XtraGrid.Columns.GridColumn();
			this.RITEPartNumber = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.RITEPartDesc = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.RITEBOMUsage = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.RITEBOMGroup = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.RICOBOMType = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.RITEBOMNumber = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.RITEBOMRevisionNo = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.RICOBOMStatus = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.RICOPlant = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.RITESheetSize = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.RIDECreatedFrom = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			this.RIDECreatedTo = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			this.RIDEReleasedFrom = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			this.RIDEReleasedTo = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			this.RIDECompletedFrom = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			this.RIDECompletedTo = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			this.RIBECreatedBy = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.RIBECompletedBy = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.RIBEReleasedBy = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.RICOPARTSTATUS = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.RIBEBomUsage = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.ribePartGenealogy = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.RIBEOrderno = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.RICOBOMCategory = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.RIBEBomGroup = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.RITEComboPersonalFolder = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.RITEBtnEditPersonalFolder = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.grdCP = new DevExpress.XtraGrid.GridControl();
			this.CPgridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gcCPName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcCPValue = new DevExpress.XtraGrid.Columns.GridColumn();
			this.riTextValueGC = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.gcCPDataType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcCPDataWidth = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcDataTypeExternal = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcClassID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcClassDesc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcCharID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.riNumberEditGC = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.riTextEditGC = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.riDateEditGC = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			this.ribtnLov = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.label2 = new System.Windows.Forms.Label();
			this.splitContainer3 = new System.Windows.Forms.SplitContainer();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.label3 = new System.Windows.Forms.Label();
			this.lblMessage = new System.Windows.Forms.Label();
			this.chkShowCustomView = new System.Windows.Forms.CheckBox();
			this.nudMaxRecords = new System.Windows.Forms.NumericUpDown();
			this.grdSR = new DevExpress.XtraGrid.GridControl();
			this.mnuBOM = new System.Windows.Forms.ContextMenuStrip();
			this.cmnsexportToExce = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuRevise = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFastTrackCR = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmViewBOM = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmBOMProperties = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmPartProperties = new System.Windows.Forms.ToolStripMenuItem();
			this.gridViewSR = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gcBOMID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcPartNumber = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcPartDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcPartStatusDesc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcBOM_STATUS = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcBOMRevisionNumber = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcBOMType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcBOMTypeNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcBOMUsage = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcBOMGroup = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcCreatedBy = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcCreatedOn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcCompletedBy = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcCompletedOn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcReleasedby = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcReleasedOn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcPartStatuc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcPartGenealogy = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcRemarks = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcPlantDesc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcERPstatusCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcERPStatusDesc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.ricboStatus = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.reprogressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
			this.ricboIcon = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.toolTipController = new DevExpress.Utils.ToolTipController();
			this.richkEditShowAllPlantsData = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.TS_System.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdBOM)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RITEPartNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RITEPartDesc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RITEBOMUsage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RITEBOMGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RICOBOMType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RITEBOMNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RITEBOMRevisionNo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RICOBOMStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RICOPlant)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RITESheetSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RIDECreatedFrom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RIDECreatedFrom.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RIDECreatedTo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RIDECreatedTo.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RIDEReleasedFrom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RIDEReleasedFrom.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RIDEReleasedTo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RIDEReleasedTo.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RIDECompletedFrom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RIDECompletedFrom.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RIDECompletedTo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RIDECompletedTo.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RIBECreatedBy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RIBECompletedBy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RIBEReleasedBy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RICOPARTSTATUS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RIBEBomUsage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ribePartGenealogy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RIBEOrderno)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RICOBOMCategory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RIBEBomGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RITEComboPersonalFolder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RITEBtnEditPersonalFolder)).BeginInit();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdCP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CPgridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.riTextValueGC)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.riNumberEditGC)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.riTextEditGC)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.riDateEditGC)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.riDateEditGC.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ribtnLov)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
			this.splitContainer3.Panel1.SuspendLayout();
			this.splitContainer3.Panel2.SuspendLayout();
			this.splitContainer3.SuspendLayout();
			this.panel1.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudMaxRecords)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdSR)).BeginInit();
			this.mnuBOM.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridViewSR)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ricboStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.reprogressBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ricboIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.richkEditShowAllPlantsData)).BeginInit();
			this.SuspendLayout();
			// 
			// TS_System
			// 
			this.TS_System.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelSelectASerach,
            this.cboSearches,
            this.tsbtnSearch,
            this.tsbtnSaveSearch,
            this.tsbtnSelect,
            this.tsbtnCompare,
            this.tsView,
            this.tsbtnClear,
            this.tsbtnCancel,
            this.tsbHelp,
            this.tsbCloseWindow,
            this.tsbRestore,
            this.tsbMinimise});
			resources.ApplyResources(this.TS_System, "TS_System");
			this.TS_System.Name = "TS_System";
			this.TS_System.TabStop = true;
			// 
			// toolStripLabelSelectASerach
			// 
			this.toolStripLabelSelectASerach.Name = "toolStripLabelSelectASerach";
			resources.ApplyResources(this.toolStripLabelSelectASerach, "toolStripLabelSelectASerach");
			// 
			// cboSearches
			// 
			this.cboSearches.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSearches.Name = "cboSearches";
			resources.ApplyResources(this.cboSearches, "cboSearches");
			this.cboSearches.SelectedIndexChanged += new System.EventHandler(this.cboSearches_SelectedIndexChanged);
			// 
			// tsbtnSearch
			// 
			resources.ApplyResources(this.tsbtnSearch, "tsbtnSearch");
			this.tsbtnSearch.Name = "tsbtnSearch";
			this.tsbtnSearch.Click += new System.EventHandler(this.tsbtnSearch_Click);
			// 
			// tsbtnSaveSearch
			// 
			resources.ApplyResources(this.tsbtnSaveSearch, "tsbtnSaveSearch");
			this.tsbtnSaveSearch.Name = "tsbtnSaveSearch";
			this.tsbtnSaveSearch.Click += new System.EventHandler(this.tsbtnSaveSearch_Click);
			// 
			// tsbtnSelect
			// 
			resources.ApplyResources(this.tsbtnSelect, "tsbtnSelect");
			this.tsbtnSelect.Name = "tsbtnSelect";
			this.tsbtnSelect.Click += new System.EventHandler(this.tsbtnSelect_Click);
			// 
			// tsbtnCompare
			// 
			resources.ApplyResources(this.tsbtnCompare, "tsbtnCompare");
			this.tsbtnCompare.Name = "tsbtnCompare";
			this.tsbtnCompare.Click += new System.EventHandler(this.tsbtnCompare_Click);
			// 
			// tsView
			// 
			this.tsView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsChooseColumns});
			resources.ApplyResources(this.tsView, "tsView");
			this.tsView.Name = "tsView";
			// 
			// tsChooseColumns
			// 
			this.tsChooseColumns.Name = "tsChooseColumns";
			resources.ApplyResources(this.tsChooseColumns, "tsChooseColumns");
			this.tsChooseColumns.Click += new System.EventHandler(this.tsChooseColumns_Click);
			// 
			// tsbtnClear
			// 
			resources.ApplyResources(this.tsbtnClear, "tsbtnClear");
			this.tsbtnClear.Name = "tsbtnClear";
			this.tsbtnClear.Click += new System.EventHandler(this.tsbtnClear_Click);
			// 
			// tsbtnCancel
			// 
			resources.ApplyResources(this.tsbtnCancel, "tsbtnCancel");
			this.tsbtnCancel.Name = "tsbtnCancel";
			this.tsbtnCancel.Click += new System.EventHandler(this.tsbtnCancel_Click);
			// 
			// tsbHelp
			// 
			resources.ApplyResources(this.tsbHelp, "tsbHelp");
			this.tsbHelp.Name = "tsbHelp";
			this.tsbHelp.Click += new System.EventHandler(this.tsbHelp_Click);
			// 
			// tsbCloseWindow
			// 
			this.tsbCloseWindow.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tsbCloseWindow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbCloseWindow, "tsbCloseWindow");
			this.tsbCloseWindow.Name = "tsbCloseWindow";
			this.tsbCloseWindow.Click += new System.EventHandler(this.tsbCloseWindow_Click);
			// 
			// tsbRestore
			// 
			this.tsbRestore.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tsbRestore.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbRestore, "tsbRestore");
			this.tsbRestore.Name = "tsbRestore";
			this.tsbRestore.Click += new System.EventHandler(this.tsbRestore_Click);
			// 
			// tsbMinimise
			// 
			this.tsbMinimise.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tsbMinimise.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbMinimise, "tsbMinimise");
			this.tsbMinimise.Name = "tsbMinimise";
			this.tsbMinimise.Click += new System.EventHandler(this.tsbMinimise_Click);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// splitContainer1
			// 
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.splitContainer3);
			// 
			// splitContainer2
			// 
			resources.ApplyResources(this.splitContainer2, "splitContainer2");
			this.splitContainer2.Name = "splitContainer2";
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.tableLayoutPanel1);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.tableLayoutPanel2);
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.grdBOM, 0, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// grdBOM
			// 
			resources.ApplyResources(this.grdBOM, "grdBOM");
			this.grdBOM.MainView = this.gridView1;
			this.grdBOM.Name = "grdBOM";
			this.grdBOM.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.RITEPartNumber,
            this.RITEPartDesc,
            this.RITEBOMUsage,
            this.RITEBOMGroup,
            this.RICOBOMType,
            this.RITEBOMNumber,
            this.RITEBOMRevisionNo,
            this.RICOBOMStatus,
            this.RICOPlant,
            this.RITESheetSize,
            this.RIDECreatedFrom,
            this.RIDECreatedTo,
            this.RIDEReleasedFrom,
            this.RIDEReleasedTo,
            this.RIDECompletedFrom,
            this.RIDECompletedTo,
            this.RIBECreatedBy,
            this.RIBECompletedBy,
            this.RIBEReleasedBy,
            this.RICOPARTSTATUS,
            this.RIBEBomUsage,
            this.repositoryItemTextEdit1,
            this.ribePartGenealogy,
            this.RIBEOrderno,
            this.RICOBOMCategory,
            this.RIBEBomGroup,
            this.RITEComboPersonalFolder,
            this.RITEBtnEditPersonalFolder});
			this.grdBOM.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcName,
            this.gcField,
            this.gcValue});
			this.gridView1.GridControl = this.grdBOM;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsCustomization.AllowColumnMoving = false;
			this.gridView1.OptionsCustomization.AllowGroup = false;
			this.gridView1.OptionsMenu.EnableColumnMenu = false;
			this.gridView1.OptionsMenu.EnableFooterMenu = false;
			this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			// 
			// gcName
			// 
			this.gcName.FieldName = "NAME";
			this.gcName.Name = "gcName";
			this.gcName.OptionsColumn.AllowEdit = false;
			this.gcName.OptionsColumn.AllowFocus = false;
			this.gcName.OptionsColumn.AllowIncrementalSearch = false;
			this.gcName.OptionsColumn.AllowMove = false;
			this.gcName.OptionsColumn.ShowInCustomizationForm = false;
			resources.ApplyResources(this.gcName, "gcName");
			this.gcName.OptionsFilter.AllowAutoFilter = false;
			this.gcName.OptionsFilter.AllowFilter = false;
			// 
			// gcField
			// 
			this.gcField.FieldName = "FIELD";
			this.gcField.Name = "gcField";
			resources.ApplyResources(this.gcField, "gcField");
			// 
			// gcValue
			// 
			this.gcValue.FieldName = "VALUE";
			this.gcValue.Name = "gcValue";
			this.gcValue.OptionsColumn.AllowIncrementalSearch = false;
			this.gcValue.OptionsColumn.AllowMove = false;
			this.gcValue.OptionsColumn.ShowInCustomizationForm = false;
			resources.ApplyResources(this.gcValue, "gcValue");
			this.gcValue.OptionsFilter.AllowAutoFilter = false;
			this.gcValue.OptionsFilter.AllowFilter = false;
			// 
			// RITEPartNumber
			// 
			resources.ApplyResources(this.RITEPartNumber, "RITEPartNumber");
			this.RITEPartNumber.Name = "RITEPartNumber";
			// 
			// RITEPartDesc
			// 
			resources.ApplyResources(this.RITEPartDesc, "RITEPartDesc");
			this.RITEPartDesc.MaxLength = 240;
			this.RITEPartDesc.Name = "RITEPartDesc";
			this.RITEPartDesc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RITEPartDesc_KeyDown);
			// 
			// RITEBOMUsage
			// 
			resources.ApplyResources(this.RITEBOMUsage, "RITEBOMUsage");
			this.RITEBOMUsage.Name = "RITEBOMUsage";
			this.RITEBOMUsage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RITEBOMUsage_KeyDown);
			// 
			// RITEBOMGroup
			// 
			resources.ApplyResources(this.RITEBOMGroup, "RITEBOMGroup");
			this.RITEBOMGroup.Name = "RITEBOMGroup";
			this.RITEBOMGroup.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RITEBOMGroup_KeyDown);
			// 
			// RICOBOMType
			// 
			resources.ApplyResources(this.RICOBOMType, "RICOBOMType");
			this.RICOBOMType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("RICOBOMType.Buttons"))))});
			this.RICOBOMType.Items.AddRange(new object[] {
            resources.GetString("RICOBOMType.Items"),
            resources.GetString("RICOBOMType.Items1"),
            resources.GetString("RICOBOMType.Items2")});
			this.RICOBOMType.Name = "RICOBOMType";
			this.RICOBOMType.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.RICOBOMType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RICOBOMType_KeyDown);
			// 
			// RITEBOMNumber
			// 
			resources.ApplyResources(this.RITEBOMNumber, "RITEBOMNumber");
			this.RITEBOMNumber.Name = "RITEBOMNumber";
			this.RITEBOMNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RITEBOMNumber_KeyDown);
			// 
			// RITEBOMRevisionNo
			// 
			resources.ApplyResources(this.RITEBOMRevisionNo, "RITEBOMRevisionNo");
			this.RITEBOMRevisionNo.Name = "RITEBOMRevisionNo";
			this.RITEBOMRevisionNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RITEBOMRevisionNo_KeyDown);
			// 
			// RICOBOMStatus
			// 
			resources.ApplyResources(this.RICOBOMStatus, "RICOBOMStatus");
			this.RICOBOMStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("RICOBOMStatus.Buttons"))))});
			this.RICOBOMStatus.Items.AddRange(new object[] {
            resources.GetString("RICOBOMStatus.Items"),
            resources.GetString("RICOBOMStatus.Items1"),
            resources.GetString("RICOBOMStatus.Items2"),
            resources.GetString("RICOBOMStatus.Items3")});
			this.RICOBOMStatus.Name = "RICOBOMStatus";
			this.RICOBOMStatus.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.RICOBOMStatus.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RICOBOMStatus_KeyDown);
			// 
			// RICOPlant
			// 
			resources.ApplyResources(this.RICOPlant, "RICOPlant");
			this.RICOPlant.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("RICOPlant.Buttons"))))});
			this.RICOPlant.Name = "RICOPlant";
			this.RICOPlant.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.RICOPlant.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RICOPlant_KeyDown);
			// 
			// RITESheetSize
			// 
			resources.ApplyResources(this.RITESheetSize, "RITESheetSize");
			this.RITESheetSize.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("RITESheetSize.Buttons"))))});
			this.RITESheetSize.Name = "RITESheetSize";
			this.RITESheetSize.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.RITESheetSize.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RICOPlant_KeyDown);
			// 
			// RIDECreatedFrom
			// 
			resources.ApplyResources(this.RIDECreatedFrom, "RIDECreatedFrom");
			this.RIDECreatedFrom.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("RIDECreatedFrom.Buttons"))))});
			this.RIDECreatedFrom.DisplayFormat.FormatString = "dd-MMM-yyyy";
			this.RIDECreatedFrom.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.RIDECreatedFrom.EditFormat.FormatString = "dd-MMM-yyyy hh:mm tt";
			this.RIDECreatedFrom.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.RIDECreatedFrom.Mask.EditMask = resources.GetString("RIDECreatedFrom.Mask.EditMask");
			this.RIDECreatedFrom.Name = "RIDECreatedFrom";
			this.RIDECreatedFrom.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.RIDECreatedFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RIDECreatedFrom_KeyDown);
			// 
			// RIDECreatedTo
			// 
			resources.ApplyResources(this.RIDECreatedTo, "RIDECreatedTo");
			this.RIDECreatedTo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("RIDECreatedTo.Buttons"))))});
			this.RIDECreatedTo.DisplayFormat.FormatString = "dd-MMM-yyyy";
			this.RIDECreatedTo.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.RIDECreatedTo.EditFormat.FormatString = "dd-MMM-yyyy hh:mm tt";
			this.RIDECreatedTo.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.RIDECreatedTo.Mask.EditMask = resources.GetString("RIDECreatedTo.Mask.EditMask");
			this.RIDECreatedTo.Name = "RIDECreatedTo";
			this.RIDECreatedTo.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.RIDECreatedTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RIDECreatedTo_KeyDown);
			// 
			// RIDEReleasedFrom
			// 
			resources.ApplyResources(this.RIDEReleasedFrom, "RIDEReleasedFrom");
			this.RIDEReleasedFrom.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("RIDEReleasedFrom.Buttons"))))});
			this.RIDEReleasedFrom.DisplayFormat.FormatString = "dd-MMM-yyyy";
			this.RIDEReleasedFrom.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.RIDEReleasedFrom.EditFormat.FormatString = "dd-MMM-yyyy hh:mm tt";
			this.RIDEReleasedFrom.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.RIDEReleasedFrom.Mask.EditMask = resources.GetString("RIDEReleasedFrom.Mask.EditMask");
			this.RIDEReleasedFrom.Name = "RIDEReleasedFrom";
			this.RIDEReleasedFrom.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.RIDEReleasedFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RIDEReleasedFrom_KeyDown);
			// 
			// RIDEReleasedTo
			// 
			resources.ApplyResources(this.RIDEReleasedTo, "RIDEReleasedTo");
			this.RIDEReleasedTo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("RIDEReleasedTo.Buttons"))))});
			this.RIDEReleasedTo.DisplayFormat.FormatString = "dd-MMM-yyyy";
			this.RIDEReleasedTo.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.RIDEReleasedTo.EditFormat.FormatString = "dd-MMM-yyyy hh:mm tt";
			this.RIDEReleasedTo.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.RIDEReleasedTo.Mask.EditMask = resources.GetString("RIDEReleasedTo.Mask.EditMask");
			this.RIDEReleasedTo.Name = "RIDEReleasedTo";
			this.RIDEReleasedTo.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.RIDEReleasedTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RIDEReleasedTo_KeyDown);
			// 
			// RIDECompletedFrom
			// 
			resources.ApplyResources(this.RIDECompletedFrom, "RIDECompletedFrom");
			this.RIDECompletedFrom.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("RIDECompletedFrom.Buttons"))))});
			this.RIDECompletedFrom.DisplayFormat.FormatString = "dd-MMM-yyyy";
			this.RIDECompletedFrom.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.RIDECompletedFrom.EditFormat.FormatString = "dd-MMM-yyyy hh:mm tt";
			this.RIDECompletedFrom.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.RIDECompletedFrom.Mask.EditMask = resources.GetString("RIDECompletedFrom.Mask.EditMask");
			this.RIDECompletedFrom.Name = "RIDECompletedFrom";
			this.RIDECompletedFrom.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.RIDECompletedFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RIDECompletedFrom_KeyDown);
			// 
			// RIDECompletedTo
			// 
			resources.ApplyResources(this.RIDECompletedTo, "RIDECompletedTo");
			this.RIDECompletedTo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("RIDECompletedTo.Buttons"))))});
			this.RIDECompletedTo.DisplayFormat.FormatString = "dd-MMM-yyyy";
			this.RIDECompletedTo.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.RIDECompletedTo.EditFormat.FormatString = "dd-MMM-yyyy hh:mm tt";
			this.RIDECompletedTo.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.RIDECompletedTo.Mask.EditMask = resources.GetString("RIDECompletedTo.Mask.EditMask");
			this.RIDECompletedTo.Name = "RIDECompletedTo";
			this.RIDECompletedTo.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.RIDECompletedTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RIDECompletedTo_KeyDown);
			// 
			// RIBECreatedBy
			// 
			resources.ApplyResources(this.RIBECreatedBy, "RIBECreatedBy");
			this.RIBECreatedBy.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.RIBECreatedBy.Name = "RIBECreatedBy";
			this.RIBECreatedBy.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.RIBECreatedBy_ButtonClick);
			this.RIBECreatedBy.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RIBECreatedBy_KeyDown);
			// 
			// RIBECompletedBy
			// 
			resources.ApplyResources(this.RIBECompletedBy, "RIBECompletedBy");
			this.RIBECompletedBy.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.RIBECompletedBy.Name = "RIBECompletedBy";
			this.RIBECompletedBy.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.RIBECompletedBy_ButtonClick);
			this.RIBECompletedBy.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RIBECompletedBy_KeyDown);
			// 
			// RIBEReleasedBy
			// 
			resources.ApplyResources(this.RIBEReleasedBy, "RIBEReleasedBy");
			this.RIBEReleasedBy.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.RIBEReleasedBy.Name = "RIBEReleasedBy";
			this.RIBEReleasedBy.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.RIBEReleasedBy_ButtonClick);
			this.RIBEReleasedBy.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RIBEReleasedBy_KeyDown);
			// 
			// RICOPARTSTATUS
			// 
			resources.ApplyResources(this.RICOPARTSTATUS, "RICOPARTSTATUS");
			this.RICOPARTSTATUS.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("RICOPARTSTATUS.Buttons"))))});
			this.RICOPARTSTATUS.Items.AddRange(new object[] {
            resources.GetString("RICOPARTSTATUS.Items"),
            resources.GetString("RICOPARTSTATUS.Items1"),
            resources.GetString("RICOPARTSTATUS.Items2"),
            resources.GetString("RICOPARTSTATUS.Items3"),
            resources.GetString("RICOPARTSTATUS.Items4")});
			this.RICOPARTSTATUS.Name = "RICOPARTSTATUS";
			this.RICOPARTSTATUS.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// RIBEBomUsage
			// 
			resources.ApplyResources(this.RIBEBomUsage, "RIBEBomUsage");
			this.RIBEBomUsage.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.RIBEBomUsage.Name = "RIBEBomUsage";
			this.RIBEBomUsage.ReadOnly = true;
			this.RIBEBomUsage.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.RIBEBomUsage_ButtonClick);
			// 
			// repositoryItemTextEdit1
			// 
			resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
			this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
			// 
			// ribePartGenealogy
			// 
			resources.ApplyResources(this.ribePartGenealogy, "ribePartGenealogy");
			this.ribePartGenealogy.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.ribePartGenealogy.Name = "ribePartGenealogy";
			this.ribePartGenealogy.ReadOnly = true;
			this.ribePartGenealogy.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ribePartGenealogy_ButtonClick);
			// 
			// RIBEOrderno
			// 
			resources.ApplyResources(this.RIBEOrderno, "RIBEOrderno");
			this.RIBEOrderno.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.RIBEOrderno.Name = "RIBEOrderno";
			this.RIBEOrderno.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.RIBEOrderno_ButtonClick_1);
			this.RIBEOrderno.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RIBEOrderno_KeyDown);
			// 
			// RICOBOMCategory
			// 
			resources.ApplyResources(this.RICOBOMCategory, "RICOBOMCategory");
			this.RICOBOMCategory.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("RICOBOMCategory.Buttons"))))});
			this.RICOBOMCategory.Items.AddRange(new object[] {
            resources.GetString("RICOBOMCategory.Items"),
            resources.GetString("RICOBOMCategory.Items1"),
            resources.GetString("RICOBOMCategory.Items2")});
			this.RICOBOMCategory.Name = "RICOBOMCategory";
			this.RICOBOMCategory.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// RIBEBomGroup
			// 
			resources.ApplyResources(this.RIBEBomGroup, "RIBEBomGroup");
			this.RIBEBomGroup.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.RIBEBomGroup.Name = "RIBEBomGroup";
			this.RIBEBomGroup.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.RIBEBomGroup_ButtonClick);
			// 
			// RITEComboPersonalFolder
			// 
			resources.ApplyResources(this.RITEComboPersonalFolder, "RITEComboPersonalFolder");
			this.RITEComboPersonalFolder.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("RITEComboPersonalFolder.Buttons"))))});
			this.RITEComboPersonalFolder.Name = "RITEComboPersonalFolder";
			this.RITEComboPersonalFolder.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// RITEBtnEditPersonalFolder
			// 
			resources.ApplyResources(this.RITEBtnEditPersonalFolder, "RITEBtnEditPersonalFolder");
			this.RITEBtnEditPersonalFolder.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.RITEBtnEditPersonalFolder.Name = "RITEBtnEditPersonalFolder";
			this.RITEBtnEditPersonalFolder.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.RITEBtnEditPersonalFolder_ButtonClick);
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.grdCP, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.label2, 0, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// grdCP
			// 
			resources.ApplyResources(this.grdCP, "grdCP");
			this.grdCP.MainView = this.CPgridView;
			this.grdCP.Name = "grdCP";
			this.grdCP.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riTextValueGC,
            this.riNumberEditGC,
            this.riTextEditGC,
            this.riDateEditGC,
            this.ribtnLov});
			this.grdCP.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.CPgridView});
			this.grdCP.Click += new System.EventHandler(this.grdCP_Click);
			// 
			// CPgridView
			// 
			this.CPgridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcCPName,
            this.gcCPValue,
            this.gcCPDataType,
            this.gcCPDataWidth,
            this.gcDataTypeExternal,
            this.gcClassID,
            this.gcClassDesc,
            this.gcCharID});
			this.CPgridView.GridControl = this.grdCP;
			this.CPgridView.GroupCount = 1;
			this.CPgridView.Name = "CPgridView";
			this.CPgridView.OptionsView.ShowGroupPanel = false;
			this.CPgridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gcClassDesc, DevExpress.Data.ColumnSortOrder.Descending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gcCPName, DevExpress.Data.ColumnSortOrder.Descending)});
			this.CPgridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.CPgridView_FocusedRowChanged);
			// 
			// gcCPName
			// 
			this.gcCPName.FieldName = "CHAR_NAME";
			this.gcCPName.Name = "gcCPName";
			this.gcCPName.OptionsColumn.AllowEdit = false;
			this.gcCPName.OptionsColumn.AllowFocus = false;
			this.gcCPName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
			this.gcCPName.OptionsColumn.AllowIncrementalSearch = false;
			this.gcCPName.OptionsColumn.AllowMove = false;
			this.gcCPName.OptionsColumn.ReadOnly = true;
			this.gcCPName.OptionsColumn.ShowInCustomizationForm = false;
			resources.ApplyResources(this.gcCPName, "gcCPName");
			this.gcCPName.OptionsFilter.AllowAutoFilter = false;
			this.gcCPName.OptionsFilter.AllowFilter = false;
			// 
			// gcCPValue
			// 
			this.gcCPValue.ColumnEdit = this.riTextValueGC;
			this.gcCPValue.FieldName = "CHAR_VALUE";
			this.gcCPValue.Name = "gcCPValue";
			this.gcCPValue.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.gcCPValue.OptionsColumn.AllowIncrementalSearch = false;
			this.gcCPValue.OptionsColumn.AllowMove = false;
			this.gcCPValue.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.gcCPValue.OptionsColumn.ShowInCustomizationForm = false;
			resources.ApplyResources(this.gcCPValue, "gcCPValue");
			this.gcCPValue.OptionsFilter.AllowAutoFilter = false;
			this.gcCPValue.OptionsFilter.AllowFilter = false;
			// 
			// riTextValueGC
			// 
			resources.ApplyResources(this.riTextValueGC, "riTextValueGC");
			this.riTextValueGC.MaxLength = 1024;
			this.riTextValueGC.Name = "riTextValueGC";
			this.riTextValueGC.KeyDown += new System.Windows.Forms.KeyEventHandler(this.riTextValueGC_KeyDown);
			// 
			// gcCPDataType
			// 
			this.gcCPDataType.FieldName = "DATA_TYPE";
			this.gcCPDataType.Name = "gcCPDataType";
			this.gcCPDataType.OptionsColumn.AllowEdit = false;
			this.gcCPDataType.OptionsColumn.AllowFocus = false;
			this.gcCPDataType.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
			this.gcCPDataType.OptionsColumn.AllowIncrementalSearch = false;
			this.gcCPDataType.OptionsColumn.AllowMove = false;
			this.gcCPDataType.OptionsColumn.ReadOnly = true;
			this.gcCPDataType.OptionsColumn.ShowInCustomizationForm = false;
			resources.ApplyResources(this.gcCPDataType, "gcCPDataType");
			this.gcCPDataType.OptionsFilter.AllowAutoFilter = false;
			this.gcCPDataType.OptionsFilter.AllowFilter = false;
			// 
			// gcCPDataWidth
			// 
			this.gcCPDataWidth.FieldName = "FIELD_SIZE";
			this.gcCPDataWidth.Name = "gcCPDataWidth";
			this.gcCPDataWidth.OptionsColumn.AllowEdit = false;
			this.gcCPDataWidth.OptionsColumn.AllowFocus = false;
			this.gcCPDataWidth.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
			this.gcCPDataWidth.OptionsColumn.AllowIncrementalSearch = false;
			this.gcCPDataWidth.OptionsColumn.AllowMove = false;
			this.gcCPDataWidth.OptionsColumn.ReadOnly = true;
			this.gcCPDataWidth.OptionsColumn.ShowInCustomizationForm = false;
			resources.ApplyResources(this.gcCPDataWidth, "gcCPDataWidth");
			this.gcCPDataWidth.OptionsFilter.AllowAutoFilter = false;
			this.gcCPDataWidth.OptionsFilter.AllowFilter = false;
			// 
			// gcDataTypeExternal
			// 
			this.gcDataTypeExternal.FieldName = "DATA_TYPE_EXTERNAL";
			this.gcDataTypeExternal.Name = "gcDataTypeExternal";
			this.gcDataTypeExternal.OptionsColumn.AllowEdit = false;
			this.gcDataTypeExternal.OptionsColumn.AllowFocus = false;
			this.gcDataTypeExternal.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
			this.gcDataTypeExternal.OptionsColumn.AllowIncrementalSearch = false;
			this.gcDataTypeExternal.OptionsColumn.AllowMove = false;
			this.gcDataTypeExternal.OptionsColumn.ReadOnly = true;
			this.gcDataTypeExternal.OptionsColumn.ShowInCustomizationForm = false;
			resources.ApplyResources(this.gcDataTypeExternal, "gcDataTypeExternal");
			this.gcDataTypeExternal.OptionsFilter.AllowAutoFilter = false;
			this.gcDataTypeExternal.OptionsFilter.AllowFilter = false;
			// 
			// gcClassID
			// 
			this.gcClassID.FieldName = "CLASS_ID";
			this.gcClassID.Name = "gcClassID";
			this.gcClassID.OptionsColumn.AllowEdit = false;
			this.gcClassID.OptionsColumn.AllowFocus = false;
			this.gcClassID.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
			this.gcClassID.OptionsColumn.AllowIncrementalSearch = false;
			this.gcClassID.OptionsColumn.AllowMove = false;
			this.gcClassID.OptionsColumn.ReadOnly = true;
			this.gcClassID.OptionsColumn.ShowInCustomizationForm = false;
			resources.ApplyResources(this.gcClassID, "gcClassID");
			this.gcClassID.OptionsFilter.AllowAutoFilter = false;
			this.gcClassID.OptionsFilter.AllowFilter = false;
			// 
			// gcClassDesc
			// 
			this.gcClassDesc.FieldName = "CLASS_NAME";
			this.gcClassDesc.Name = "gcClassDesc";
			this.gcClassDesc.OptionsColumn.AllowEdit = false;
			this.gcClassDesc.OptionsColumn.AllowFocus = false;
			this.gcClassDesc.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
			this.gcClassDesc.OptionsColumn.AllowIncrementalSearch = false;
			this.gcClassDesc.OptionsColumn.AllowMove = false;
			this.gcClassDesc.OptionsColumn.ReadOnly = true;
			this.gcClassDesc.OptionsColumn.ShowInCustomizationForm = false;
			resources.ApplyResources(this.gcClassDesc, "gcClassDesc");
			this.gcClassDesc.OptionsFilter.AllowAutoFilter = false;
			// 
			// gcCharID
			// 
			this.gcCharID.FieldName = "CHAR_ID";
			this.gcCharID.Name = "gcCharID";
			this.gcCharID.OptionsColumn.AllowEdit = false;
			this.gcCharID.OptionsColumn.AllowFocus = false;
			this.gcCharID.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
			this.gcCharID.OptionsColumn.AllowIncrementalSearch = false;
			this.gcCharID.OptionsColumn.AllowMove = false;
			this.gcCharID.OptionsColumn.ReadOnly = true;
			this.gcCharID.OptionsColumn.ShowInCustomizationForm = false;
			resources.ApplyResources(this.gcCharID, "gcCharID");
			this.gcCharID.OptionsFilter.AllowAutoFilter = false;
			this.gcCharID.OptionsFilter.AllowFilter = false;
			// 
			// riNumberEditGC
			// 
			resources.ApplyResources(this.riNumberEditGC, "riNumberEditGC");
			this.riNumberEditGC.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.riNumberEditGC.Name = "riNumberEditGC";
			this.riNumberEditGC.KeyDown += new System.Windows.Forms.KeyEventHandler(this.riNumberEditGC_KeyDown);
			// 
			// riTextEditGC
			// 
			resources.ApplyResources(this.riTextEditGC, "riTextEditGC");
			this.riTextEditGC.Name = "riTextEditGC";
			this.riTextEditGC.KeyDown += new System.Windows.Forms.KeyEventHandler(this.riTextEditGC_KeyDown);
			// 
			// riDateEditGC
			// 
			resources.ApplyResources(this.riDateEditGC, "riDateEditGC");
			this.riDateEditGC.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riDateEditGC.Buttons"))))});
			this.riDateEditGC.DisplayFormat.FormatString = "dd-MMM-yyyy ";
			this.riDateEditGC.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.riDateEditGC.EditFormat.FormatString = "dd-MMM-yyyy hh:mm tt";
			this.riDateEditGC.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.riDateEditGC.Mask.EditMask = resources.GetString("riDateEditGC.Mask.EditMask");
			this.riDateEditGC.MaxValue = new System.DateTime(9998, 1, 1, 0, 0, 0, 0);
			this.riDateEditGC.MinValue = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
			this.riDateEditGC.Name = "riDateEditGC";
			this.riDateEditGC.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.riDateEditGC.KeyDown += new System.Windows.Forms.KeyEventHandler(this.riDateEditGC_KeyDown);
			// 
			// ribtnLov
			// 
			resources.ApplyResources(this.ribtnLov, "ribtnLov");
			this.ribtnLov.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.ribtnLov.Name = "ribtnLov";
			this.ribtnLov.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ribtnLov_ButtonClick);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// splitContainer3
			// 
			resources.ApplyResources(this.splitContainer3, "splitContainer3");
			this.splitContainer3.Name = "splitContainer3";
			// 
			// splitContainer3.Panel1
			// 
			this.splitContainer3.Panel1.Controls.Add(this.panel1);
			// 
			// splitContainer3.Panel2
			// 
			this.splitContainer3.Panel2.Controls.Add(this.grdSR);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.tableLayoutPanel3);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// tableLayoutPanel3
			// 
			resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
			this.tableLayoutPanel3.Controls.Add(this.label3, 1, 0);
			this.tableLayoutPanel3.Controls.Add(this.lblMessage, 4, 0);
			this.tableLayoutPanel3.Controls.Add(this.chkShowCustomView, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.nudMaxRecords, 2, 0);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// lblMessage
			// 
			resources.ApplyResources(this.lblMessage, "lblMessage");
			this.lblMessage.Name = "lblMessage";
			// 
			// chkShowCustomView
			// 
			resources.ApplyResources(this.chkShowCustomView, "chkShowCustomView");
			this.chkShowCustomView.Name = "chkShowCustomView";
			this.chkShowCustomView.UseVisualStyleBackColor = true;
			this.chkShowCustomView.CheckedChanged += new System.EventHandler(this.chkShowCustomView_CheckedChanged);
			// 
			// nudMaxRecords
			// 
			resources.ApplyResources(this.nudMaxRecords, "nudMaxRecords");
			this.nudMaxRecords.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.nudMaxRecords.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nudMaxRecords.Name = "nudMaxRecords";
			this.nudMaxRecords.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			// 
			// grdSR
			// 
			this.grdSR.ContextMenuStrip = this.mnuBOM;
			resources.ApplyResources(this.grdSR, "grdSR");
			gridLevelNode1.RelationName = "Level1";
			this.grdSR.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
			this.grdSR.MainView = this.gridViewSR;
			this.grdSR.Name = "grdSR";
			this.grdSR.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ricboStatus,
            this.reprogressBar,
            this.ricboIcon});
			this.grdSR.ToolTipController = this.toolTipController;
			this.grdSR.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSR});
			// 
			// mnuBOM
			// 
			this.mnuBOM.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnsexportToExce,
            this.toolStripSeparator1,
            this.mnuRevise,
            this.mnuFastTrackCR,
            this.toolStripSeparator2,
            this.tsmViewBOM,
            this.tsmBOMProperties,
            this.tsmPartProperties});
			this.mnuBOM.Name = "contextMenuStrip1";
			resources.ApplyResources(this.mnuBOM, "mnuBOM");
			this.mnuBOM.Opening += new System.ComponentModel.CancelEventHandler(this.mnuBOM_Opening);
			// 
			// cmnsexportToExce
			// 
			this.cmnsexportToExce.Image = global::BOM.Properties.Resources.tsmExport_Image;
			this.cmnsexportToExce.Name = "cmnsexportToExce";
			resources.ApplyResources(this.cmnsexportToExce, "cmnsexportToExce");
			this.cmnsexportToExce.Click += new System.EventHandler(this.cmnsexportToExce_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// mnuRevise
			// 
			resources.ApplyResources(this.mnuRevise, "mnuRevise");
			this.mnuRevise.Name = "mnuRevise";
			this.mnuRevise.Click += new System.EventHandler(this.mnuRevise_Click);
			// 
			// mnuFastTrackCR
			// 
			resources.ApplyResources(this.mnuFastTrackCR, "mnuFastTrackCR");
			this.mnuFastTrackCR.Name = "mnuFastTrackCR";
			this.mnuFastTrackCR.Click += new System.EventHandler(this.mnuFastTrackCR_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// tsmViewBOM
			// 
			this.tsmViewBOM.Name = "tsmViewBOM";
			resources.ApplyResources(this.tsmViewBOM, "tsmViewBOM");
			this.tsmViewBOM.Click += new System.EventHandler(this.tsmViewBOM_Click);
			// 
			// tsmBOMProperties
			// 
			this.tsmBOMProperties.Name = "tsmBOMProperties";
			resources.ApplyResources(this.tsmBOMProperties, "tsmBOMProperties");
			this.tsmBOMProperties.Click += new System.EventHandler(this.tsmBOMProperties_Click);
			// 
			// tsmPartProperties
			// 
			this.tsmPartProperties.Name = "tsmPartProperties";
			resources.ApplyResources(this.tsmPartProperties, "tsmPartProperties");
			this.tsmPartProperties.Click += new System.EventHandler(this.tsmPartProperties_Click);
			// 
			// gridViewSR
			// 
			this.gridViewSR.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcBOMID,
            this.gcPartNumber,
            this.gcPartDescription,
            this.gcPartStatusDesc,
            this.gcBOM_STATUS,
            this.gcBOMRevisionNumber,
            this.gcBOMType,
            this.gcBOMTypeNo,
            this.gcBOMUsage,
            this.gcBOMGroup,
            this.gcCreatedBy,
            this.gcCreatedOn,
            this.gcCompletedBy,
            this.gcCompletedOn,
            this.gcReleasedby,
            this.gcReleasedOn,
            this.gcPartStatuc,
            this.gcPartGenealogy,
            this.gcRemarks,
            this.gcPlantDesc,
            this.gcERPstatusCode,
            this.gcERPStatusDesc});
			this.gridViewSR.GridControl = this.grdSR;
			resources.ApplyResources(this.gridViewSR, "gridViewSR");
			this.gridViewSR.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridViewSR.GroupSummary"))), resources.GetString("gridViewSR.GroupSummary1"), ((DevExpress.XtraGrid.Columns.GridColumn)(resources.GetObject("gridViewSR.GroupSummary2"))), resources.GetString("gridViewSR.GroupSummary3"))});
			this.gridViewSR.Name = "gridViewSR";
			this.gridViewSR.OptionsMenu.EnableColumnMenu = false;
			this.gridViewSR.OptionsMenu.EnableFooterMenu = false;
			this.gridViewSR.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridViewSR.OptionsSelection.MultiSelect = true;
			this.gridViewSR.OptionsView.ColumnAutoWidth = false;
			this.gridViewSR.OptionsView.ShowGroupPanel = false;
			this.gridViewSR.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridViewSR_KeyDown);
			this.gridViewSR.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridViewSR_KeyUp);
			this.gridViewSR.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewSR_MouseDown);
			this.gridViewSR.DoubleClick += new System.EventHandler(this.gridViewSR_DoubleClick);
			// 
			// gcBOMID
			// 
			this.gcBOMID.FieldName = "BOM_ID";
			this.gcBOMID.Name = "gcBOMID";
			this.gcBOMID.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// gcPartNumber
			// 
			this.gcPartNumber.FieldName = "PART_NO";
			this.gcPartNumber.Name = "gcPartNumber";
			this.gcPartNumber.OptionsColumn.AllowEdit = false;
			this.gcPartNumber.OptionsColumn.AllowFocus = false;
			this.gcPartNumber.OptionsColumn.ReadOnly = true;
			resources.ApplyResources(this.gcPartNumber, "gcPartNumber");
			// 
			// gcPartDescription
			// 
			this.gcPartDescription.FieldName = "PART_DESC";
			this.gcPartDescription.Name = "gcPartDescription";
			this.gcPartDescription.OptionsColumn.AllowEdit = false;
			this.gcPartDescription.OptionsColumn.AllowFocus = false;
			this.gcPartDescription.OptionsColumn.ReadOnly = true;
			resources.ApplyResources(this.gcPartDescription, "gcPartDescription");
			// 
			// gcPartStatusDesc
			// 
			this.gcPartStatusDesc.FieldName = "PART_STATUS_DESC";
			this.gcPartStatusDesc.Name = "gcPartStatusDesc";
			this.gcPartStatusDesc.OptionsColumn.AllowEdit = false;
			this.gcPartStatusDesc.OptionsColumn.AllowFocus = false;
			this.gcPartStatusDesc.OptionsColumn.ReadOnly = true;
			resources.ApplyResources(this.gcPartStatusDesc, "gcPartStatusDesc");
			// 
			// gcBOM_STATUS
			// 
			this.gcBOM_STATUS.FieldName = "BOM_STATUS_DESC";
			this.gcBOM_STATUS.Name = "gcBOM_STATUS";
			this.gcBOM_STATUS.OptionsColumn.AllowEdit = false;
			this.gcBOM_STATUS.OptionsColumn.AllowFocus = false;
			this.gcBOM_STATUS.OptionsColumn.ReadOnly = true;
			resources.ApplyResources(this.gcBOM_STATUS, "gcBOM_STATUS");
			// 
			// gcBOMRevisionNumber
			// 
			this.gcBOMRevisionNumber.FieldName = "EXTERNAL_REV_NO";
			this.gcBOMRevisionNumber.Name = "gcBOMRevisionNumber";
			this.gcBOMRevisionNumber.OptionsColumn.AllowEdit = false;
			this.gcBOMRevisionNumber.OptionsColumn.AllowFocus = false;
			this.gcBOMRevisionNumber.OptionsColumn.ReadOnly = true;
			resources.ApplyResources(this.gcBOMRevisionNumber, "gcBOMRevisionNumber");
			// 
			// gcBOMType
			// 
			this.gcBOMType.FieldName = "BOM_TYPE";
			this.gcBOMType.Name = "gcBOMType";
			this.gcBOMType.OptionsColumn.AllowEdit = false;
			this.gcBOMType.OptionsColumn.AllowFocus = false;
			this.gcBOMType.OptionsColumn.ReadOnly = true;
			resources.ApplyResources(this.gcBOMType, "gcBOMType");
			// 
			// gcBOMTypeNo
			// 
			this.gcBOMTypeNo.FieldName = "BOM_ALT";
			this.gcBOMTypeNo.Name = "gcBOMTypeNo";
			this.gcBOMTypeNo.OptionsColumn.AllowEdit = false;
			this.gcBOMTypeNo.OptionsColumn.AllowFocus = false;
			this.gcBOMTypeNo.OptionsColumn.ReadOnly = true;
			resources.ApplyResources(this.gcBOMTypeNo, "gcBOMTypeNo");
			// 
			// gcBOMUsage
			// 
			this.gcBOMUsage.FieldName = "BOM_USAGE";
			this.gcBOMUsage.Name = "gcBOMUsage";
			this.gcBOMUsage.OptionsColumn.AllowEdit = false;
			this.gcBOMUsage.OptionsColumn.AllowFocus = false;
			this.gcBOMUsage.OptionsColumn.ReadOnly = true;
			resources.ApplyResources(this.gcBOMUsage, "gcBOMUsage");
			// 
			// gcBOMGroup
			// 
			this.gcBOMGroup.FieldName = "BOM_GROUP";
			this.gcBOMGroup.Name = "gcBOMGroup";
			this.gcBOMGroup.OptionsColumn.AllowEdit = false;
			this.gcBOMGroup.OptionsColumn.AllowFocus = false;
			this.gcBOMGroup.OptionsColumn.ReadOnly = true;
			resources.ApplyResources(this.gcBOMGroup, "gcBOMGroup");
			// 
			// gcCreatedBy
			// 
			this.gcCreatedBy.FieldName = "CREATED_BY";
			this.gcCreatedBy.Name = "gcCreatedBy";
			this.gcCreatedBy.OptionsColumn.AllowEdit = false;
			this.gcCreatedBy.OptionsColumn.AllowFocus = false;
			this.gcCreatedBy.OptionsColumn.ReadOnly = true;
			resources.ApplyResources(this.gcCreatedBy, "gcCreatedBy");
			// 
			// gcCreatedOn
			// 
			this.gcCreatedOn.DisplayFormat.FormatString = "dd-MMM-yyyy hh:mm tt";
			this.gcCreatedOn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.gcCreatedOn.FieldName = "CREATED_ON";
			this.gcCreatedOn.Name = "gcCreatedOn";
			this.gcCreatedOn.OptionsColumn.AllowEdit = false;
			resources.ApplyResources(this.gcCreatedOn, "gcCreatedOn");
			// 
			// gcCompletedBy
			// 
			this.gcCompletedBy.FieldName = "APPROVED_BY";
			this.gcCompletedBy.Name = "gcCompletedBy";
			this.gcCompletedBy.OptionsColumn.AllowEdit = false;
			this.gcCompletedBy.OptionsColumn.AllowFocus = false;
			this.gcCompletedBy.OptionsColumn.ReadOnly = true;
			resources.ApplyResources(this.gcCompletedBy, "gcCompletedBy");
			// 
			// gcCompletedOn
			// 
			this.gcCompletedOn.FieldName = "APPROVED_ON";
			this.gcCompletedOn.Name = "gcCompletedOn";
			this.gcCompletedOn.OptionsColumn.AllowEdit = false;
			this.gcCompletedOn.OptionsColumn.AllowFocus = false;
			this.gcCompletedOn.OptionsColumn.ReadOnly = true;
			resources.ApplyResources(this.gcCompletedOn, "gcCompletedOn");
			// 
			// gcReleasedby
			// 
			this.gcReleasedby.FieldName = "RELEASED_BY";
			this.gcReleasedby.Name = "gcReleasedby";
			this.gcReleasedby.OptionsColumn.AllowEdit = false;
			this.gcReleasedby.OptionsColumn.AllowFocus = false;
			this.gcReleasedby.OptionsColumn.ReadOnly = true;
			resources.ApplyResources(this.gcReleasedby, "gcReleasedby");
			// 
			// gcReleasedOn
			// 
			this.gcReleasedOn.FieldName = "RELEASED_ON";
			this.gcReleasedOn.Name = "gcReleasedOn";
			this.gcReleasedOn.OptionsColumn.AllowEdit = false;
			this.gcReleasedOn.OptionsColumn.AllowFocus = false;
			this.gcReleasedOn.OptionsColumn.ReadOnly = true;
			resources.ApplyResources(this.gcReleasedOn, "gcReleasedOn");
			// 
			// gcPartStatuc
			// 
			this.gcPartStatuc.FieldName = "PART_STATUS";
			this.gcPartStatuc.Name = "gcPartStatuc";
			this.gcPartStatuc.OptionsColumn.ShowInCustomizationForm = false;
			resources.ApplyResources(this.gcPartStatuc, "gcPartStatuc");
			// 
			// gcPartGenealogy
			// 
			this.gcPartGenealogy.FieldName = "GENEALOGY_STRING";
			this.gcPartGenealogy.MinWidth = 175;
			this.gcPartGenealogy.Name = "gcPartGenealogy";
			this.gcPartGenealogy.OptionsColumn.AllowEdit = false;
			resources.ApplyResources(this.gcPartGenealogy, "gcPartGenealogy");
			// 
			// gcRemarks
			// 
			this.gcRemarks.FieldName = "REMARKS";
			this.gcRemarks.Name = "gcRemarks";
			this.gcRemarks.OptionsColumn.AllowEdit = false;
			this.gcRemarks.OptionsColumn.AllowFocus = false;
			this.gcRemarks.OptionsColumn.ReadOnly = true;
			resources.ApplyResources(this.gcRemarks, "gcRemarks");
			// 
			// gcPlantDesc
			// 
			this.gcPlantDesc.FieldName = "PLANT_DESC";
			this.gcPlantDesc.Name = "gcPlantDesc";
			this.gcPlantDesc.OptionsColumn.AllowEdit = false;
			resources.ApplyResources(this.gcPlantDesc, "gcPlantDesc");
			// 
			// gcERPstatusCode
			// 
			this.gcERPstatusCode.FieldName = "BOM_ERP_STATUS";
			this.gcERPstatusCode.Name = "gcERPstatusCode";
			this.gcERPstatusCode.OptionsColumn.AllowEdit = false;
			this.gcERPstatusCode.OptionsColumn.AllowMove = false;
			this.gcERPstatusCode.OptionsColumn.ReadOnly = true;
			resources.ApplyResources(this.gcERPstatusCode, "gcERPstatusCode");
			// 
			// gcERPStatusDesc
			// 
			this.gcERPStatusDesc.FieldName = "BOM_ERP_STATUS_DESCRIPTION";
			this.gcERPStatusDesc.Name = "gcERPStatusDesc";
			this.gcERPStatusDesc.OptionsColumn.AllowEdit = false;
			this.gcERPStatusDesc.OptionsColumn.AllowMove = false;
			this.gcERPStatusDesc.OptionsColumn.ReadOnly = true;
			resources.ApplyResources(this.gcERPStatusDesc, "gcERPStatusDesc");
			// 
			// ricboStatus
			// 
			resources.ApplyResources(this.ricboStatus, "ricboStatus");
			this.ricboStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ricboStatus.Buttons"))))});
			this.ricboStatus.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("ricboStatus.Items"), resources.GetString("ricboStatus.Items1"), ((int)(resources.GetObject("ricboStatus.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("ricboStatus.Items3"), resources.GetString("ricboStatus.Items4"), ((int)(resources.GetObject("ricboStatus.Items5"))))});
			this.ricboStatus.Name = "ricboStatus";
			this.ricboStatus.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
			// 
			// reprogressBar
			// 
			this.reprogressBar.Name = "reprogressBar";
			this.reprogressBar.ShowTitle = true;
			// 
			// ricboIcon
			// 
			resources.ApplyResources(this.ricboIcon, "ricboIcon");
			this.ricboIcon.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ricboIcon.Buttons"))))});
			this.ricboIcon.Name = "ricboIcon";
			this.ricboIcon.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
			// 
			// toolTipController
			// 
			this.toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController_GetActiveObjectInfo);
			// 
			// richkEditShowAllPlantsData
			// 
			resources.ApplyResources(this.richkEditShowAllPlantsData, "richkEditShowAllPlantsData");
			this.richkEditShowAllPlantsData.Name = "richkEditShowAllPlantsData";
			this.richkEditShowAllPlantsData.ValueChecked = "1";
			this.richkEditShowAllPlantsData.ValueUnchecked = "0";
			// 
			// frmBOMDisplay
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.TS_System);
			this.Name = "frmBOMDisplay";
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmBOMDisplay_FormClosing);
			this.Load += new System.EventHandler(this.frmBOMDisplay_Load);
			this.Resize += new System.EventHandler(this.frmBOMDisplay_Resize);
			this.TS_System.ResumeLayout(false);
			this.TS_System.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdBOM)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RITEPartNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RITEPartDesc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RITEBOMUsage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RITEBOMGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RICOBOMType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RITEBOMNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RITEBOMRevisionNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RICOBOMStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RICOPlant)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RITESheetSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RIDECreatedFrom.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RIDECreatedFrom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RIDECreatedTo.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RIDECreatedTo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RIDEReleasedFrom.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RIDEReleasedFrom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RIDEReleasedTo.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RIDEReleasedTo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RIDECompletedFrom.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RIDECompletedFrom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RIDECompletedTo.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RIDECompletedTo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RIBECreatedBy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RIBECompletedBy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RIBEReleasedBy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RICOPARTSTATUS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RIBEBomUsage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ribePartGenealogy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RIBEOrderno)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RICOBOMCategory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RIBEBomGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RITEComboPersonalFolder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RITEBtnEditPersonalFolder)).EndInit();
			this.tableLayoutPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdCP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CPgridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.riTextValueGC)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.riNumberEditGC)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.riTextEditGC)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.riDateEditGC.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.riDateEditGC)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ribtnLov)).EndInit();
			this.splitContainer3.Panel1.ResumeLayout(false);
			this.splitContainer3.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
			this.splitContainer3.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudMaxRecords)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdSR)).EndInit();
			this.mnuBOM.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridViewSR)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ricboStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.reprogressBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ricboIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.richkEditShowAllPlantsData)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
