namespace BOM
{
    partial class frmImportBOM
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportBOM));
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
			this.TS_System = new System.Windows.Forms.ToolStrip();
			this.tsbtnSearch = new System.Windows.Forms.ToolStripButton();
			this.tsbtnCancel = new System.Windows.Forms.ToolStripButton();
			this.mnuBOM = new System.Windows.Forms.ContextMenuStrip();
			this.mnuImportBom = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuImportSelectedItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gpbHdr = new System.Windows.Forms.GroupBox();
			this.chkCopyItemSubItemNo = new System.Windows.Forms.CheckBox();
			this.txtQty = new System.Windows.Forms.TextBox();
			this.txtAlternate = new System.Windows.Forms.TextBox();
			this.txtValidFrom = new System.Windows.Forms.TextBox();
			this.txtBOMUSage = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.txtUOM = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.txtRemarks = new System.Windows.Forms.TextBox();
			this.txtRevNo = new System.Windows.Forms.TextBox();
			this.txtPartDesc = new System.Windows.Forms.TextBox();
			this.txtStatus = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.txtParentPartNo = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.lblUsage = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.xtlBOM = new DevExpress.XtraTreeList.TreeList();
			this.tlcBOMCategoryId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcItemIndicator = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcHasDocs = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcDOCPIN = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcIsDesignDriven = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcItemId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcItemNoDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcItemNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcSubItemNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcParentPartId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcParentBOMId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcPartId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcBOMId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcPartNumber = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcPartDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcPartGenealogy = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcPartStatusDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcPartStatusId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcPartRevno = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcbomStatusDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcBOMStatusId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcBOMrevno = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcBOMCategory = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcQty = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcUOM = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcBOMType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcBOM_Alt = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcBOMUsage = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcConfigurableStatus = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcIsConfig = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcCircuitRef = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcVarSize1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcVarSize2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcVarSize3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcVarSize4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcVarSize5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcVarSize6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcVarSize7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcVarSize8 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcVarSize9 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcSourceName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcSourceId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcBOMTypeNoDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcCanView = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.riicHasDoc = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.riibomStatus = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.riibomCategory = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.riicitemIndicator = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.riiCanView = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.TS_System.SuspendLayout();
			this.mnuBOM.SuspendLayout();
			this.gpbHdr.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtlBOM)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.riicHasDoc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.riibomStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.riibomCategory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.riicitemIndicator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.riiCanView)).BeginInit();
			this.SuspendLayout();
			// 
			// TS_System
			// 
			this.TS_System.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnSearch,
            this.tsbtnCancel});
			resources.ApplyResources(this.TS_System, "TS_System");
			this.TS_System.Name = "TS_System";
			this.TS_System.TabStop = true;
			// 
			// tsbtnSearch
			// 
			resources.ApplyResources(this.tsbtnSearch, "tsbtnSearch");
			this.tsbtnSearch.Name = "tsbtnSearch";
			this.tsbtnSearch.Click += new System.EventHandler(this.tsbtnSearch_Click);
			// 
			// tsbtnCancel
			// 
			resources.ApplyResources(this.tsbtnCancel, "tsbtnCancel");
			this.tsbtnCancel.Name = "tsbtnCancel";
			this.tsbtnCancel.Click += new System.EventHandler(this.tsbtnCancel_Click);
			// 
			// mnuBOM
			// 
			this.mnuBOM.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuImportBom,
            this.mnuImportSelectedItem});
			this.mnuBOM.Name = "contextMenuStrip1";
			resources.ApplyResources(this.mnuBOM, "mnuBOM");
			// 
			// mnuImportBom
			// 
			this.mnuImportBom.Name = "mnuImportBom";
			resources.ApplyResources(this.mnuImportBom, "mnuImportBom");
			this.mnuImportBom.Click += new System.EventHandler(this.mnuImportBom_Click);
			// 
			// mnuImportSelectedItem
			// 
			this.mnuImportSelectedItem.Name = "mnuImportSelectedItem";
			resources.ApplyResources(this.mnuImportSelectedItem, "mnuImportSelectedItem");
			this.mnuImportSelectedItem.Click += new System.EventHandler(this.mnuImportSelectedItem_Click);
			// 
			// gpbHdr
			// 
			this.gpbHdr.Controls.Add(this.chkCopyItemSubItemNo);
			this.gpbHdr.Controls.Add(this.txtQty);
			this.gpbHdr.Controls.Add(this.txtAlternate);
			this.gpbHdr.Controls.Add(this.txtValidFrom);
			this.gpbHdr.Controls.Add(this.txtBOMUSage);
			this.gpbHdr.Controls.Add(this.label25);
			this.gpbHdr.Controls.Add(this.txtUOM);
			this.gpbHdr.Controls.Add(this.label17);
			this.gpbHdr.Controls.Add(this.label23);
			this.gpbHdr.Controls.Add(this.txtRemarks);
			this.gpbHdr.Controls.Add(this.txtRevNo);
			this.gpbHdr.Controls.Add(this.txtPartDesc);
			this.gpbHdr.Controls.Add(this.txtStatus);
			this.gpbHdr.Controls.Add(this.label22);
			this.gpbHdr.Controls.Add(this.label20);
			this.gpbHdr.Controls.Add(this.txtParentPartNo);
			this.gpbHdr.Controls.Add(this.label19);
			this.gpbHdr.Controls.Add(this.label16);
			this.gpbHdr.Controls.Add(this.label21);
			this.gpbHdr.Controls.Add(this.lblUsage);
			this.gpbHdr.Controls.Add(this.label1);
			this.gpbHdr.Controls.Add(this.label24);
			resources.ApplyResources(this.gpbHdr, "gpbHdr");
			this.gpbHdr.Name = "gpbHdr";
			this.gpbHdr.TabStop = false;
			// 
			// chkCopyItemSubItemNo
			// 
			resources.ApplyResources(this.chkCopyItemSubItemNo, "chkCopyItemSubItemNo");
			this.chkCopyItemSubItemNo.Name = "chkCopyItemSubItemNo";
			this.chkCopyItemSubItemNo.UseVisualStyleBackColor = true;
			// 
			// txtQty
			// 
			resources.ApplyResources(this.txtQty, "txtQty");
			this.txtQty.Name = "txtQty";
			this.txtQty.ReadOnly = true;
			// 
			// txtAlternate
			// 
			resources.ApplyResources(this.txtAlternate, "txtAlternate");
			this.txtAlternate.Name = "txtAlternate";
			this.txtAlternate.ReadOnly = true;
			// 
			// txtValidFrom
			// 
			resources.ApplyResources(this.txtValidFrom, "txtValidFrom");
			this.txtValidFrom.Name = "txtValidFrom";
			this.txtValidFrom.ReadOnly = true;
			// 
			// txtBOMUSage
			// 
			resources.ApplyResources(this.txtBOMUSage, "txtBOMUSage");
			this.txtBOMUSage.Name = "txtBOMUSage";
			this.txtBOMUSage.ReadOnly = true;
			// 
			// label25
			// 
			resources.ApplyResources(this.label25, "label25");
			this.label25.Name = "label25";
			// 
			// txtUOM
			// 
			resources.ApplyResources(this.txtUOM, "txtUOM");
			this.txtUOM.Name = "txtUOM";
			this.txtUOM.ReadOnly = true;
			// 
			// label17
			// 
			resources.ApplyResources(this.label17, "label17");
			this.label17.Name = "label17";
			// 
			// label23
			// 
			resources.ApplyResources(this.label23, "label23");
			this.label23.Name = "label23";
			// 
			// txtRemarks
			// 
			resources.ApplyResources(this.txtRemarks, "txtRemarks");
			this.txtRemarks.Name = "txtRemarks";
			this.txtRemarks.ReadOnly = true;
			// 
			// txtRevNo
			// 
			resources.ApplyResources(this.txtRevNo, "txtRevNo");
			this.txtRevNo.Name = "txtRevNo";
			this.txtRevNo.ReadOnly = true;
			// 
			// txtPartDesc
			// 
			resources.ApplyResources(this.txtPartDesc, "txtPartDesc");
			this.txtPartDesc.Name = "txtPartDesc";
			this.txtPartDesc.ReadOnly = true;
			// 
			// txtStatus
			// 
			resources.ApplyResources(this.txtStatus, "txtStatus");
			this.txtStatus.Name = "txtStatus";
			this.txtStatus.ReadOnly = true;
			// 
			// label22
			// 
			resources.ApplyResources(this.label22, "label22");
			this.label22.Name = "label22";
			// 
			// label20
			// 
			resources.ApplyResources(this.label20, "label20");
			this.label20.Name = "label20";
			// 
			// txtParentPartNo
			// 
			resources.ApplyResources(this.txtParentPartNo, "txtParentPartNo");
			this.txtParentPartNo.Name = "txtParentPartNo";
			this.txtParentPartNo.ReadOnly = true;
			// 
			// label19
			// 
			resources.ApplyResources(this.label19, "label19");
			this.label19.Name = "label19";
			// 
			// label16
			// 
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			// 
			// label21
			// 
			resources.ApplyResources(this.label21, "label21");
			this.label21.Name = "label21";
			// 
			// lblUsage
			// 
			resources.ApplyResources(this.lblUsage, "lblUsage");
			this.lblUsage.Name = "lblUsage";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label24
			// 
			resources.ApplyResources(this.label24, "label24");
			this.label24.Name = "label24";
			// 
			// xtlBOM
			// 
			this.xtlBOM.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcBOMCategoryId,
            this.tlcItemIndicator,
            this.tlcHasDocs,
            this.tlcDOCPIN,
            this.tlcIsDesignDriven,
            this.tlcItemId,
            this.tlcItemNoDesc,
            this.tlcItemNo,
            this.tlcSubItemNo,
            this.tlcParentPartId,
            this.tlcParentBOMId,
            this.tlcPartId,
            this.tlcBOMId,
            this.tlcPartNumber,
            this.tlcPartDesc,
            this.tlcPartGenealogy,
            this.tlcPartStatusDesc,
            this.tlcPartStatusId,
            this.tlcPartRevno,
            this.tlcbomStatusDesc,
            this.tlcBOMStatusId,
            this.tlcBOMrevno,
            this.tlcBOMCategory,
            this.tlcQty,
            this.tlcUOM,
            this.tlcBOMType,
            this.tlcBOM_Alt,
            this.tlcBOMUsage,
            this.tlcConfigurableStatus,
            this.tlcIsConfig,
            this.tlcCircuitRef,
            this.tlcVarSize1,
            this.tlcVarSize2,
            this.tlcVarSize3,
            this.tlcVarSize4,
            this.tlcVarSize5,
            this.tlcVarSize6,
            this.tlcVarSize7,
            this.tlcVarSize8,
            this.tlcVarSize9,
            this.tlcSourceName,
            this.tlcSourceId,
            this.tlcBOMTypeNoDesc,
            this.tlcCanView});
			this.xtlBOM.ContextMenuStrip = this.mnuBOM;
			resources.ApplyResources(this.xtlBOM, "xtlBOM");
			this.xtlBOM.Name = "xtlBOM";
			this.xtlBOM.OptionsBehavior.Editable = false;
			this.xtlBOM.OptionsMenu.EnableColumnMenu = false;
			this.xtlBOM.OptionsMenu.EnableFooterMenu = false;
			this.xtlBOM.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.xtlBOM.OptionsSelection.MultiSelect = true;
			this.xtlBOM.OptionsView.ShowFocusedFrame = false;
			this.xtlBOM.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riicHasDoc,
            this.riibomStatus,
            this.riibomCategory,
            this.riicitemIndicator,
            this.riiCanView});
			this.xtlBOM.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(this.xtlBOM_BeforeExpand);
			this.xtlBOM.AfterExpand += new DevExpress.XtraTreeList.NodeEventHandler(this.xtlBOM_AfterExpand);
			this.xtlBOM.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.xtlBOM_FocusedNodeChanged);
			this.xtlBOM.SelectionChanged += new System.EventHandler(this.xtlBOM_SelectionChanged);
			// 
			// tlcBOMCategoryId
			// 
			resources.ApplyResources(this.tlcBOMCategoryId, "tlcBOMCategoryId");
			this.tlcBOMCategoryId.FieldName = "BOM_CATEGORY_ID";
			this.tlcBOMCategoryId.Name = "tlcBOMCategoryId";
			this.tlcBOMCategoryId.OptionsColumn.AllowEdit = false;
			this.tlcBOMCategoryId.OptionsColumn.AllowSort = false;
			this.tlcBOMCategoryId.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcItemIndicator
			// 
			resources.ApplyResources(this.tlcItemIndicator, "tlcItemIndicator");
			this.tlcItemIndicator.FieldName = "ITEM_INDICATOR";
			this.tlcItemIndicator.Name = "tlcItemIndicator";
			this.tlcItemIndicator.OptionsColumn.AllowEdit = false;
			this.tlcItemIndicator.OptionsColumn.AllowMove = false;
			this.tlcItemIndicator.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcItemIndicator.OptionsColumn.AllowSort = false;
			this.tlcItemIndicator.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcHasDocs
			// 
			resources.ApplyResources(this.tlcHasDocs, "tlcHasDocs");
			this.tlcHasDocs.FieldName = "HAS_DOC";
			this.tlcHasDocs.Name = "tlcHasDocs";
			this.tlcHasDocs.OptionsColumn.AllowEdit = false;
			this.tlcHasDocs.OptionsColumn.AllowMove = false;
			this.tlcHasDocs.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcHasDocs.OptionsColumn.AllowSort = false;
			this.tlcHasDocs.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcDOCPIN
			// 
			resources.ApplyResources(this.tlcDOCPIN, "tlcDOCPIN");
			this.tlcDOCPIN.FieldName = "DOC_PIN";
			this.tlcDOCPIN.Name = "tlcDOCPIN";
			this.tlcDOCPIN.OptionsColumn.AllowEdit = false;
			this.tlcDOCPIN.OptionsColumn.AllowMove = false;
			this.tlcDOCPIN.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcDOCPIN.OptionsColumn.AllowSort = false;
			this.tlcDOCPIN.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcIsDesignDriven
			// 
			resources.ApplyResources(this.tlcIsDesignDriven, "tlcIsDesignDriven");
			this.tlcIsDesignDriven.FieldName = "IS_DESIGN_DRIVEN";
			this.tlcIsDesignDriven.Name = "tlcIsDesignDriven";
			// 
			// tlcItemId
			// 
			resources.ApplyResources(this.tlcItemId, "tlcItemId");
			this.tlcItemId.FieldName = "ITEM_ID";
			this.tlcItemId.Name = "tlcItemId";
			// 
			// tlcItemNoDesc
			// 
			resources.ApplyResources(this.tlcItemNoDesc, "tlcItemNoDesc");
			this.tlcItemNoDesc.FieldName = "ITEM_NO_DESC";
			this.tlcItemNoDesc.Name = "tlcItemNoDesc";
			this.tlcItemNoDesc.OptionsColumn.AllowEdit = false;
			this.tlcItemNoDesc.OptionsColumn.AllowMove = false;
			this.tlcItemNoDesc.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcItemNoDesc.OptionsColumn.AllowSort = false;
			this.tlcItemNoDesc.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcItemNo
			// 
			resources.ApplyResources(this.tlcItemNo, "tlcItemNo");
			this.tlcItemNo.FieldName = "ITEM_NO";
			this.tlcItemNo.Name = "tlcItemNo";
			// 
			// tlcSubItemNo
			// 
			resources.ApplyResources(this.tlcSubItemNo, "tlcSubItemNo");
			this.tlcSubItemNo.FieldName = "SUB_ITEM_NO";
			this.tlcSubItemNo.Name = "tlcSubItemNo";
			this.tlcSubItemNo.OptionsColumn.AllowEdit = false;
			this.tlcSubItemNo.OptionsColumn.AllowMove = false;
			this.tlcSubItemNo.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcSubItemNo.OptionsColumn.AllowSort = false;
			this.tlcSubItemNo.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcParentPartId
			// 
			resources.ApplyResources(this.tlcParentPartId, "tlcParentPartId");
			this.tlcParentPartId.FieldName = "PARENT_PART_ID";
			this.tlcParentPartId.Name = "tlcParentPartId";
			// 
			// tlcParentBOMId
			// 
			resources.ApplyResources(this.tlcParentBOMId, "tlcParentBOMId");
			this.tlcParentBOMId.FieldName = "BOM_ID";
			this.tlcParentBOMId.Name = "tlcParentBOMId";
			// 
			// tlcPartId
			// 
			resources.ApplyResources(this.tlcPartId, "tlcPartId");
			this.tlcPartId.FieldName = "CHILD_PART_ID";
			this.tlcPartId.Name = "tlcPartId";
			// 
			// tlcBOMId
			// 
			resources.ApplyResources(this.tlcBOMId, "tlcBOMId");
			this.tlcBOMId.FieldName = "CHILD_BOM_ID";
			this.tlcBOMId.Name = "tlcBOMId";
			// 
			// tlcPartNumber
			// 
			resources.ApplyResources(this.tlcPartNumber, "tlcPartNumber");
			this.tlcPartNumber.FieldName = "PART_NO";
			this.tlcPartNumber.Name = "tlcPartNumber";
			this.tlcPartNumber.OptionsColumn.AllowEdit = false;
			this.tlcPartNumber.OptionsColumn.AllowFocus = false;
			this.tlcPartNumber.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcPartNumber.OptionsColumn.AllowSort = false;
			this.tlcPartNumber.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcPartDesc
			// 
			resources.ApplyResources(this.tlcPartDesc, "tlcPartDesc");
			this.tlcPartDesc.FieldName = "PART_DESC";
			this.tlcPartDesc.Name = "tlcPartDesc";
			this.tlcPartDesc.OptionsColumn.AllowEdit = false;
			this.tlcPartDesc.OptionsColumn.AllowFocus = false;
			this.tlcPartDesc.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcPartDesc.OptionsColumn.AllowSort = false;
			this.tlcPartDesc.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcPartGenealogy
			// 
			resources.ApplyResources(this.tlcPartGenealogy, "tlcPartGenealogy");
			this.tlcPartGenealogy.FieldName = "GENEALOGY_STRING";
			this.tlcPartGenealogy.Name = "tlcPartGenealogy";
			this.tlcPartGenealogy.OptionsColumn.AllowEdit = false;
			this.tlcPartGenealogy.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcPartGenealogy.OptionsColumn.AllowSort = false;
			this.tlcPartGenealogy.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcPartStatusDesc
			// 
			resources.ApplyResources(this.tlcPartStatusDesc, "tlcPartStatusDesc");
			this.tlcPartStatusDesc.FieldName = "PART_STATUS_DESC";
			this.tlcPartStatusDesc.Name = "tlcPartStatusDesc";
			this.tlcPartStatusDesc.OptionsColumn.AllowEdit = false;
			this.tlcPartStatusDesc.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcPartStatusDesc.OptionsColumn.AllowSort = false;
			this.tlcPartStatusDesc.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcPartStatusId
			// 
			resources.ApplyResources(this.tlcPartStatusId, "tlcPartStatusId");
			this.tlcPartStatusId.FieldName = "PART_STATUS";
			this.tlcPartStatusId.Name = "tlcPartStatusId";
			// 
			// tlcPartRevno
			// 
			resources.ApplyResources(this.tlcPartRevno, "tlcPartRevno");
			this.tlcPartRevno.FieldName = "PART_REV_NO";
			this.tlcPartRevno.Name = "tlcPartRevno";
			this.tlcPartRevno.OptionsColumn.AllowEdit = false;
			this.tlcPartRevno.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcPartRevno.OptionsColumn.AllowSort = false;
			this.tlcPartRevno.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcbomStatusDesc
			// 
			resources.ApplyResources(this.tlcbomStatusDesc, "tlcbomStatusDesc");
			this.tlcbomStatusDesc.FieldName = "BOM_STATUS_DESC";
			this.tlcbomStatusDesc.Name = "tlcbomStatusDesc";
			this.tlcbomStatusDesc.OptionsColumn.AllowEdit = false;
			this.tlcbomStatusDesc.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcbomStatusDesc.OptionsColumn.AllowSort = false;
			this.tlcbomStatusDesc.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcBOMStatusId
			// 
			resources.ApplyResources(this.tlcBOMStatusId, "tlcBOMStatusId");
			this.tlcBOMStatusId.FieldName = "BOM_STATUS";
			this.tlcBOMStatusId.Name = "tlcBOMStatusId";
			this.tlcBOMStatusId.OptionsColumn.AllowEdit = false;
			this.tlcBOMStatusId.OptionsColumn.AllowMove = false;
			this.tlcBOMStatusId.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcBOMStatusId.OptionsColumn.AllowSort = false;
			this.tlcBOMStatusId.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcBOMrevno
			// 
			resources.ApplyResources(this.tlcBOMrevno, "tlcBOMrevno");
			this.tlcBOMrevno.FieldName = "EXTERNAL_REV_NO";
			this.tlcBOMrevno.Name = "tlcBOMrevno";
			this.tlcBOMrevno.OptionsColumn.AllowEdit = false;
			this.tlcBOMrevno.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcBOMrevno.OptionsColumn.AllowSort = false;
			this.tlcBOMrevno.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcBOMCategory
			// 
			resources.ApplyResources(this.tlcBOMCategory, "tlcBOMCategory");
			this.tlcBOMCategory.FieldName = "BOM_CATEGORY_DESC";
			this.tlcBOMCategory.Name = "tlcBOMCategory";
			this.tlcBOMCategory.OptionsColumn.AllowEdit = false;
			this.tlcBOMCategory.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcBOMCategory.OptionsColumn.AllowSort = false;
			this.tlcBOMCategory.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcQty
			// 
			resources.ApplyResources(this.tlcQty, "tlcQty");
			this.tlcQty.FieldName = "DISPLAY_QTY";
			this.tlcQty.Name = "tlcQty";
			this.tlcQty.OptionsColumn.AllowEdit = false;
			this.tlcQty.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcQty.OptionsColumn.AllowSort = false;
			this.tlcQty.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcUOM
			// 
			resources.ApplyResources(this.tlcUOM, "tlcUOM");
			this.tlcUOM.FieldName = "UOM";
			this.tlcUOM.Name = "tlcUOM";
			this.tlcUOM.OptionsColumn.AllowEdit = false;
			this.tlcUOM.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcUOM.OptionsColumn.AllowSort = false;
			this.tlcUOM.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcBOMType
			// 
			resources.ApplyResources(this.tlcBOMType, "tlcBOMType");
			this.tlcBOMType.FieldName = "BOM_TYPE";
			this.tlcBOMType.Name = "tlcBOMType";
			this.tlcBOMType.OptionsColumn.AllowEdit = false;
			this.tlcBOMType.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcBOMType.OptionsColumn.AllowSort = false;
			this.tlcBOMType.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcBOM_Alt
			// 
			resources.ApplyResources(this.tlcBOM_Alt, "tlcBOM_Alt");
			this.tlcBOM_Alt.FieldName = "BOM_ALT";
			this.tlcBOM_Alt.Name = "tlcBOM_Alt";
			this.tlcBOM_Alt.OptionsColumn.AllowEdit = false;
			this.tlcBOM_Alt.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcBOM_Alt.OptionsColumn.AllowSort = false;
			this.tlcBOM_Alt.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcBOMUsage
			// 
			resources.ApplyResources(this.tlcBOMUsage, "tlcBOMUsage");
			this.tlcBOMUsage.FieldName = "BOM_USAGE";
			this.tlcBOMUsage.Name = "tlcBOMUsage";
			this.tlcBOMUsage.OptionsColumn.AllowEdit = false;
			this.tlcBOMUsage.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcBOMUsage.OptionsColumn.AllowSort = false;
			this.tlcBOMUsage.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcConfigurableStatus
			// 
			resources.ApplyResources(this.tlcConfigurableStatus, "tlcConfigurableStatus");
			this.tlcConfigurableStatus.FieldName = "CONFIGURABLE_STATUS";
			this.tlcConfigurableStatus.Name = "tlcConfigurableStatus";
			this.tlcConfigurableStatus.OptionsColumn.AllowEdit = false;
			this.tlcConfigurableStatus.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcConfigurableStatus.OptionsColumn.AllowSort = false;
			this.tlcConfigurableStatus.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcIsConfig
			// 
			resources.ApplyResources(this.tlcIsConfig, "tlcIsConfig");
			this.tlcIsConfig.FieldName = "IS_CONFIGURABLE";
			this.tlcIsConfig.Name = "tlcIsConfig";
			// 
			// tlcCircuitRef
			// 
			resources.ApplyResources(this.tlcCircuitRef, "tlcCircuitRef");
			this.tlcCircuitRef.FieldName = "CIRCUIT_REF";
			this.tlcCircuitRef.Name = "tlcCircuitRef";
			this.tlcCircuitRef.OptionsColumn.AllowEdit = false;
			this.tlcCircuitRef.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcCircuitRef.OptionsColumn.AllowSort = false;
			this.tlcCircuitRef.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcVarSize1
			// 
			resources.ApplyResources(this.tlcVarSize1, "tlcVarSize1");
			this.tlcVarSize1.FieldName = "VAR_SIZE1";
			this.tlcVarSize1.Name = "tlcVarSize1";
			this.tlcVarSize1.OptionsColumn.AllowEdit = false;
			this.tlcVarSize1.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcVarSize1.OptionsColumn.AllowSort = false;
			this.tlcVarSize1.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcVarSize2
			// 
			resources.ApplyResources(this.tlcVarSize2, "tlcVarSize2");
			this.tlcVarSize2.FieldName = "VAR_SIZE2";
			this.tlcVarSize2.Name = "tlcVarSize2";
			this.tlcVarSize2.OptionsColumn.AllowEdit = false;
			this.tlcVarSize2.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcVarSize2.OptionsColumn.AllowSort = false;
			this.tlcVarSize2.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcVarSize3
			// 
			resources.ApplyResources(this.tlcVarSize3, "tlcVarSize3");
			this.tlcVarSize3.FieldName = "VAR_SIZE3";
			this.tlcVarSize3.Name = "tlcVarSize3";
			this.tlcVarSize3.OptionsColumn.AllowEdit = false;
			this.tlcVarSize3.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcVarSize3.OptionsColumn.AllowSort = false;
			this.tlcVarSize3.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcVarSize4
			// 
			resources.ApplyResources(this.tlcVarSize4, "tlcVarSize4");
			this.tlcVarSize4.FieldName = "VAR_SIZE4";
			this.tlcVarSize4.Name = "tlcVarSize4";
			this.tlcVarSize4.OptionsColumn.AllowEdit = false;
			this.tlcVarSize4.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcVarSize4.OptionsColumn.AllowSort = false;
			this.tlcVarSize4.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcVarSize5
			// 
			resources.ApplyResources(this.tlcVarSize5, "tlcVarSize5");
			this.tlcVarSize5.FieldName = "VAR_SIZE5";
			this.tlcVarSize5.Name = "tlcVarSize5";
			this.tlcVarSize5.OptionsColumn.AllowEdit = false;
			this.tlcVarSize5.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcVarSize5.OptionsColumn.AllowSort = false;
			this.tlcVarSize5.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcVarSize6
			// 
			resources.ApplyResources(this.tlcVarSize6, "tlcVarSize6");
			this.tlcVarSize6.FieldName = "VAR_SIZE6";
			this.tlcVarSize6.Name = "tlcVarSize6";
			this.tlcVarSize6.OptionsColumn.AllowEdit = false;
			this.tlcVarSize6.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcVarSize6.OptionsColumn.AllowSort = false;
			this.tlcVarSize6.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcVarSize7
			// 
			resources.ApplyResources(this.tlcVarSize7, "tlcVarSize7");
			this.tlcVarSize7.FieldName = "VAR_SIZE7";
			this.tlcVarSize7.Name = "tlcVarSize7";
			this.tlcVarSize7.OptionsColumn.AllowEdit = false;
			this.tlcVarSize7.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcVarSize7.OptionsColumn.AllowSort = false;
			this.tlcVarSize7.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcVarSize8
			// 
			resources.ApplyResources(this.tlcVarSize8, "tlcVarSize8");
			this.tlcVarSize8.FieldName = "VAR_SIZE8";
			this.tlcVarSize8.Name = "tlcVarSize8";
			this.tlcVarSize8.OptionsColumn.AllowEdit = false;
			this.tlcVarSize8.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcVarSize8.OptionsColumn.AllowSort = false;
			this.tlcVarSize8.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcVarSize9
			// 
			resources.ApplyResources(this.tlcVarSize9, "tlcVarSize9");
			this.tlcVarSize9.FieldName = "VAR_SIZE9";
			this.tlcVarSize9.Name = "tlcVarSize9";
			this.tlcVarSize9.OptionsColumn.AllowEdit = false;
			this.tlcVarSize9.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcVarSize9.OptionsColumn.AllowSort = false;
			this.tlcVarSize9.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcSourceName
			// 
			resources.ApplyResources(this.tlcSourceName, "tlcSourceName");
			this.tlcSourceName.FieldName = "SOURCE_NAME";
			this.tlcSourceName.Name = "tlcSourceName";
			this.tlcSourceName.OptionsColumn.AllowEdit = false;
			this.tlcSourceName.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcSourceName.OptionsColumn.AllowSort = false;
			this.tlcSourceName.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcSourceId
			// 
			resources.ApplyResources(this.tlcSourceId, "tlcSourceId");
			this.tlcSourceId.FieldName = "SOURCE_ID";
			this.tlcSourceId.Name = "tlcSourceId";
			// 
			// tlcBOMTypeNoDesc
			// 
			resources.ApplyResources(this.tlcBOMTypeNoDesc, "tlcBOMTypeNoDesc");
			this.tlcBOMTypeNoDesc.FieldName = "BOM_ALT_DESC";
			this.tlcBOMTypeNoDesc.Name = "tlcBOMTypeNoDesc";
			this.tlcBOMTypeNoDesc.OptionsColumn.AllowEdit = false;
			this.tlcBOMTypeNoDesc.OptionsColumn.AllowMove = false;
			this.tlcBOMTypeNoDesc.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcBOMTypeNoDesc.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcCanView
			// 
			resources.ApplyResources(this.tlcCanView, "tlcCanView");
			this.tlcCanView.FieldName = "CAN_VIEW";
			this.tlcCanView.Name = "tlcCanView";
			this.tlcCanView.OptionsColumn.AllowEdit = false;
			this.tlcCanView.OptionsColumn.AllowMove = false;
			this.tlcCanView.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcCanView.OptionsColumn.AllowSort = false;
			this.tlcCanView.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// riicHasDoc
			// 
			resources.ApplyResources(this.riicHasDoc, "riicHasDoc");
			this.riicHasDoc.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riicHasDoc.Buttons"))), resources.GetString("riicHasDoc.Buttons1"), ((int)(resources.GetObject("riicHasDoc.Buttons2"))), ((bool)(resources.GetObject("riicHasDoc.Buttons3"))), ((bool)(resources.GetObject("riicHasDoc.Buttons4"))), ((bool)(resources.GetObject("riicHasDoc.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("riicHasDoc.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("riicHasDoc.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("riicHasDoc.Buttons8"), resources.GetObject("riicHasDoc.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("riicHasDoc.Buttons10"))), ((bool)(resources.GetObject("riicHasDoc.Buttons11"))))});
			this.riicHasDoc.Name = "riicHasDoc";
			// 
			// riibomStatus
			// 
			resources.ApplyResources(this.riibomStatus, "riibomStatus");
			this.riibomStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riibomStatus.Buttons"))), resources.GetString("riibomStatus.Buttons1"), ((int)(resources.GetObject("riibomStatus.Buttons2"))), ((bool)(resources.GetObject("riibomStatus.Buttons3"))), ((bool)(resources.GetObject("riibomStatus.Buttons4"))), ((bool)(resources.GetObject("riibomStatus.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("riibomStatus.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("riibomStatus.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("riibomStatus.Buttons8"), resources.GetObject("riibomStatus.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("riibomStatus.Buttons10"))), ((bool)(resources.GetObject("riibomStatus.Buttons11"))))});
			this.riibomStatus.Name = "riibomStatus";
			// 
			// riibomCategory
			// 
			resources.ApplyResources(this.riibomCategory, "riibomCategory");
			this.riibomCategory.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riibomCategory.Buttons"))), resources.GetString("riibomCategory.Buttons1"), ((int)(resources.GetObject("riibomCategory.Buttons2"))), ((bool)(resources.GetObject("riibomCategory.Buttons3"))), ((bool)(resources.GetObject("riibomCategory.Buttons4"))), ((bool)(resources.GetObject("riibomCategory.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("riibomCategory.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("riibomCategory.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, resources.GetString("riibomCategory.Buttons8"), resources.GetObject("riibomCategory.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("riibomCategory.Buttons10"))), ((bool)(resources.GetObject("riibomCategory.Buttons11"))))});
			this.riibomCategory.Name = "riibomCategory";
			// 
			// riicitemIndicator
			// 
			resources.ApplyResources(this.riicitemIndicator, "riicitemIndicator");
			this.riicitemIndicator.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riicitemIndicator.Buttons"))), resources.GetString("riicitemIndicator.Buttons1"), ((int)(resources.GetObject("riicitemIndicator.Buttons2"))), ((bool)(resources.GetObject("riicitemIndicator.Buttons3"))), ((bool)(resources.GetObject("riicitemIndicator.Buttons4"))), ((bool)(resources.GetObject("riicitemIndicator.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("riicitemIndicator.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("riicitemIndicator.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, resources.GetString("riicitemIndicator.Buttons8"), resources.GetObject("riicitemIndicator.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("riicitemIndicator.Buttons10"))), ((bool)(resources.GetObject("riicitemIndicator.Buttons11"))))});
			this.riicitemIndicator.Name = "riicitemIndicator";
			// 
			// riiCanView
			// 
			resources.ApplyResources(this.riiCanView, "riiCanView");
			this.riiCanView.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riiCanView.Buttons"))), resources.GetString("riiCanView.Buttons1"), ((int)(resources.GetObject("riiCanView.Buttons2"))), ((bool)(resources.GetObject("riiCanView.Buttons3"))), ((bool)(resources.GetObject("riiCanView.Buttons4"))), ((bool)(resources.GetObject("riiCanView.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("riiCanView.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("riiCanView.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, resources.GetString("riiCanView.Buttons8"), resources.GetObject("riiCanView.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("riiCanView.Buttons10"))), ((bool)(resources.GetObject("riiCanView.Buttons11"))))});
			this.riiCanView.Name = "riiCanView";
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.xtlBOM);
			this.Controls.Add(this.gpbHdr);
			this.Controls.Add(this.TS_System);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmImportBOM";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.frmImportBOM_Load);
			this.TS_System.ResumeLayout(false);
			this.TS_System.PerformLayout();
			this.mnuBOM.ResumeLayout(false);
			this.gpbHdr.ResumeLayout(false);
			this.gpbHdr.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtlBOM)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.riicHasDoc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.riibomStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.riibomCategory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.riicitemIndicator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.riiCanView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}

		#endregion
	}
}
