using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace BOM {
    public partial class frmBOMPropertyValues : Form {
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmBOMPropertyValues));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            this.nbiRemoveItem = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroupSearchOptions = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbiGenerateTemplate = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiLegends = new DevExpress.XtraNavBar.NavBarItem();
            this.xtlBP = new DevExpress.XtraTreeList.TreeList();
            this.tlcDPName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcDPValue = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tpBOMView = new TabPage();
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
            this.tlcWeight = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcWeightMeasuredIn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcBOMType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcBOM_Alt = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcBOMUsage = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcIsAssemblyDriven = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcConfigurableStatus = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcIsConfig = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcCircuitRef = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcManufacturerPartNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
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
            this.tlcReleasedPartRevisionNumber = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.riibomCategory = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.riibomStatus = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.riicHasDoc = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.riicitemIndicator = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.riiCanView = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.nbiExportExcel = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem3 = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiInsert = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem1 = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiCopy = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiAddItem = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiPaste = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiAssignBOM = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiBOMProp = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiPartProp = new DevExpress.XtraNavBar.NavBarItem();
            this.xtlDocs = new DevExpress.XtraTreeList.TreeList();
            this.tlcDocPartNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcLinkType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcDocumentNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcDocDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcFilename = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcRevisionNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcDocPartId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcIDOC_ID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcDOC_STATUS = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mnuBOM = new ContextMenuStrip();
            this.mnuRevise = new ToolStripMenuItem();
            this.mnuFastTrackCR = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.tsmOPenWith = new ToolStripMenuItem();
            this.tsmBulkCopy = new ToolStripMenuItem();
            this.tsmupdateDocumentDetails = new ToolStripMenuItem();
            this.tsmBulkPrint = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsmPrintRequest = new ToolStripMenuItem();
            this.tsmScanRequest = new ToolStripMenuItem();
            this.tpDocument = new TabPage();
            this.nbiCollapse = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiExpand = new DevExpress.XtraNavBar.NavBarItem();
            this.xnbgWorkFlowDetails = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbiRoute = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiShow = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemTaskWorkflow = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiFlush = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiAssignWFx = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemReassignResource = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem41 = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiRevisions = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiImportExcel = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiAltVar = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiDeletedItems = new DevExpress.XtraNavBar.NavBarItem();
            this.tpBOMDetails = new TabPage();
            this.splitContainer1 = new SplitContainer();
            this.nbcBOM = new DevExpress.XtraNavBar.NavBarControl();
            this.xnbgBOMOperations = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbiView = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiViewItemDetails = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiCompletion = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiRelease = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiRevise = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiFastTrakCR = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiGeneratedBOM = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiRelatedStandardBOM = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiSendToPFolder = new DevExpress.XtraNavBar.NavBarItem();
            this.nbgInformation = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbiHelp = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem9 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem10 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem11 = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiCopyOut = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiDetach = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiImportBOM = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem18 = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiRevHistory = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiCheckOut = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiCheckIn = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiCancelCheckOut = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiAddDoc = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiAdd3DFiles = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem33 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem34 = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiPrintReq = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiScanReq = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem12 = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiBOMInformation = new DevExpress.XtraNavBar.NavBarItem();
            this.tcBOM = new TabControl();
            this.tpOldRevisions = new TabPage();
            this.pnlOldRev = new Panel();
            this.tpBOMCustomProperties = new TabPage();
            this.btnExit = new Button();
            this.toolStrip1 = new ToolStrip();
            this.tsbClose = new ToolStripButton();
            this.tsbRestore = new ToolStripButton();
            this.tsbMinimize = new ToolStripButton();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            ((ISupportInitialize)(this.xtlBP)).BeginInit();
            this.tpBOMView.SuspendLayout();
            ((ISupportInitialize)(this.xtlBOM)).BeginInit();
            ((ISupportInitialize)(this.riibomCategory)).BeginInit();
            ((ISupportInitialize)(this.riibomStatus)).BeginInit();
            ((ISupportInitialize)(this.riicHasDoc)).BeginInit();
            ((ISupportInitialize)(this.riicitemIndicator)).BeginInit();
            ((ISupportInitialize)(this.riiCanView)).BeginInit();
            ((ISupportInitialize)(this.xtlDocs)).BeginInit();
            this.mnuBOM.SuspendLayout();
            this.tpDocument.SuspendLayout();
            this.tpBOMDetails.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)(this.nbcBOM)).BeginInit();
            this.tcBOM.SuspendLayout();
            this.tpOldRevisions.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            this.nbiRemoveItem.CanDrag = false;
            resources.ApplyResources(this.nbiRemoveItem, "nbiRemoveItem");
            this.nbiRemoveItem.Name = "nbiRemoveItem";
            resources.ApplyResources(this.navBarGroupSearchOptions, "navBarGroupSearchOptions");
            this.navBarGroupSearchOptions.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
            this.navBarGroupSearchOptions.Name = "navBarGroupSearchOptions";
            this.nbiGenerateTemplate.CanDrag = false;
            resources.ApplyResources(this.nbiGenerateTemplate, "nbiGenerateTemplate");
            this.nbiGenerateTemplate.Name = "nbiGenerateTemplate";
            this.nbiLegends.CanDrag = false;
            resources.ApplyResources(this.nbiLegends, "nbiLegends");
            this.nbiLegends.Name = "nbiLegends";
            this.xtlBP.Columns.AddRange(new TreeListColumn[] {
            this.tlcDPName,
            this.tlcDPValue});
            resources.ApplyResources(this.xtlBP, "xtlBP");
            this.xtlBP.Name = "xtlBP";
            this.xtlBP.OptionsMenu.EnableColumnMenu = false;
            this.xtlBP.OptionsMenu.EnableFooterMenu = false;
            this.xtlBP.OptionsView.ShowFocusedFrame = false;
            this.xtlBP.OptionsView.ShowRoot = false;
            resources.ApplyResources(this.tlcDPName, "tlcDPName");
            this.tlcDPName.FieldName = "Name";
            this.tlcDPName.Name = "tlcDPName";
            this.tlcDPName.OptionsColumn.AllowEdit = false;
            this.tlcDPName.OptionsColumn.AllowFocus = false;
            this.tlcDPName.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcDPName.OptionsColumn.ReadOnly = true;
            this.tlcDPName.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcDPValue, "tlcDPValue");
            this.tlcDPValue.FieldName = "Value";
            this.tlcDPValue.Name = "tlcDPValue";
            this.tlcDPValue.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcDPValue.OptionsColumn.ReadOnly = true;
            this.tlcDPValue.OptionsColumn.ShowInCustomizationForm = false;
            this.tpBOMView.Controls.Add(this.xtlBOM);
            resources.ApplyResources(this.tpBOMView, "tpBOMView");
            this.tpBOMView.Name = "tpBOMView";
            this.tpBOMView.UseVisualStyleBackColor = true;
            this.xtlBOM.Columns.AddRange(new TreeListColumn[] {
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
            this.tlcWeight,
            this.tlcWeightMeasuredIn,
            this.tlcBOMType,
            this.tlcBOM_Alt,
            this.tlcBOMUsage,
            this.tlcIsAssemblyDriven,
            this.tlcConfigurableStatus,
            this.tlcIsConfig,
            this.tlcCircuitRef,
            this.tlcManufacturerPartNo,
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
            this.tlcCanView,
            this.tlcReleasedPartRevisionNumber});
            resources.ApplyResources(this.xtlBOM, "xtlBOM");
            this.xtlBOM.Name = "xtlBOM";
            this.xtlBOM.OptionsBehavior.Editable = false;
            this.xtlBOM.OptionsMenu.EnableColumnMenu = false;
            this.xtlBOM.OptionsMenu.EnableFooterMenu = false;
            this.xtlBOM.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlBOM.OptionsView.ShowFocusedFrame = false;
            this.xtlBOM.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riibomCategory,
            this.riibomStatus,
            this.riicHasDoc,
            this.riicitemIndicator,
            this.riiCanView});
            this.xtlBOM.NodeCellStyle += new GetCustomNodeCellStyleEventHandler(this.xtlBOM_NodeCellStyle);
            this.xtlBOM.BeforeExpand += new BeforeExpandEventHandler(this.xtlBOM_BeforeExpand);
            this.xtlBOM.AfterExpand += new NodeEventHandler(this.xtlBOM_AfterExpand);
            this.xtlBOM.DoubleClick += new EventHandler(this.xtlBOM_DoubleClick);
            this.xtlBOM.MouseDoubleClick += new MouseEventHandler(this.xtlBOM_MouseDoubleClick);
            resources.ApplyResources(this.tlcBOMCategoryId, "tlcBOMCategoryId");
            this.tlcBOMCategoryId.FieldName = "BOM_CATEGORY_ID";
            this.tlcBOMCategoryId.Name = "tlcBOMCategoryId";
            this.tlcBOMCategoryId.OptionsColumn.AllowEdit = false;
            this.tlcBOMCategoryId.OptionsColumn.AllowMove = false;
            this.tlcBOMCategoryId.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcBOMCategoryId.OptionsColumn.AllowSort = false;
            this.tlcBOMCategoryId.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcItemIndicator, "tlcItemIndicator");
            this.tlcItemIndicator.FieldName = "ITEM_INDICATOR";
            this.tlcItemIndicator.Name = "tlcItemIndicator";
            this.tlcItemIndicator.OptionsColumn.AllowEdit = false;
            this.tlcItemIndicator.OptionsColumn.AllowMove = false;
            this.tlcItemIndicator.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcItemIndicator.OptionsColumn.AllowSort = false;
            this.tlcItemIndicator.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcHasDocs, "tlcHasDocs");
            this.tlcHasDocs.FieldName = "HAS_DOC";
            this.tlcHasDocs.Name = "tlcHasDocs";
            this.tlcHasDocs.OptionsColumn.AllowEdit = false;
            this.tlcHasDocs.OptionsColumn.AllowMove = false;
            this.tlcHasDocs.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcHasDocs.OptionsColumn.AllowSort = false;
            this.tlcHasDocs.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcDOCPIN, "tlcDOCPIN");
            this.tlcDOCPIN.FieldName = "DOC_PIN";
            this.tlcDOCPIN.Name = "tlcDOCPIN";
            this.tlcDOCPIN.OptionsColumn.AllowEdit = false;
            this.tlcDOCPIN.OptionsColumn.AllowMove = false;
            this.tlcDOCPIN.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcDOCPIN.OptionsColumn.AllowSort = false;
            this.tlcDOCPIN.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcIsDesignDriven, "tlcIsDesignDriven");
            this.tlcIsDesignDriven.FieldName = "IS_DESIGN_DRIVEN";
            this.tlcIsDesignDriven.Name = "tlcIsDesignDriven";
            resources.ApplyResources(this.tlcItemId, "tlcItemId");
            this.tlcItemId.FieldName = "ITEM_ID";
            this.tlcItemId.Name = "tlcItemId";
            resources.ApplyResources(this.tlcItemNoDesc, "tlcItemNoDesc");
            this.tlcItemNoDesc.FieldName = "ITEM_NO_DESC";
            this.tlcItemNoDesc.Name = "tlcItemNoDesc";
            this.tlcItemNoDesc.OptionsColumn.AllowEdit = false;
            this.tlcItemNoDesc.OptionsColumn.AllowMove = false;
            this.tlcItemNoDesc.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcItemNoDesc.OptionsColumn.AllowSort = false;
            this.tlcItemNoDesc.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcItemNo, "tlcItemNo");
            this.tlcItemNo.FieldName = "ITEM_NO";
            this.tlcItemNo.Name = "tlcItemNo";
            resources.ApplyResources(this.tlcSubItemNo, "tlcSubItemNo");
            this.tlcSubItemNo.FieldName = "SUB_ITEM_NO";
            this.tlcSubItemNo.Name = "tlcSubItemNo";
            this.tlcSubItemNo.OptionsColumn.AllowEdit = false;
            this.tlcSubItemNo.OptionsColumn.AllowMove = false;
            this.tlcSubItemNo.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcSubItemNo.OptionsColumn.AllowSort = false;
            this.tlcSubItemNo.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcParentPartId, "tlcParentPartId");
            this.tlcParentPartId.FieldName = "PARENT_PART_ID";
            this.tlcParentPartId.Name = "tlcParentPartId";
            resources.ApplyResources(this.tlcParentBOMId, "tlcParentBOMId");
            this.tlcParentBOMId.FieldName = "BOM_ID";
            this.tlcParentBOMId.Name = "tlcParentBOMId";
            resources.ApplyResources(this.tlcPartId, "tlcPartId");
            this.tlcPartId.FieldName = "CHILD_PART_ID";
            this.tlcPartId.Name = "tlcPartId";
            resources.ApplyResources(this.tlcBOMId, "tlcBOMId");
            this.tlcBOMId.FieldName = "CHILD_BOM_ID";
            this.tlcBOMId.Name = "tlcBOMId";
            resources.ApplyResources(this.tlcPartNumber, "tlcPartNumber");
            this.tlcPartNumber.FieldName = "PART_NO";
            this.tlcPartNumber.Name = "tlcPartNumber";
            this.tlcPartNumber.OptionsColumn.AllowEdit = false;
            this.tlcPartNumber.OptionsColumn.AllowFocus = false;
            this.tlcPartNumber.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcPartNumber.OptionsColumn.AllowSort = false;
            this.tlcPartNumber.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcPartDesc, "tlcPartDesc");
            this.tlcPartDesc.FieldName = "PART_DESC";
            this.tlcPartDesc.Name = "tlcPartDesc";
            this.tlcPartDesc.OptionsColumn.AllowEdit = false;
            this.tlcPartDesc.OptionsColumn.AllowFocus = false;
            this.tlcPartDesc.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcPartDesc.OptionsColumn.AllowSort = false;
            this.tlcPartDesc.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcPartGenealogy, "tlcPartGenealogy");
            this.tlcPartGenealogy.FieldName = "GENEALOGY_STRING";
            this.tlcPartGenealogy.Name = "tlcPartGenealogy";
            this.tlcPartGenealogy.OptionsColumn.AllowEdit = false;
            this.tlcPartGenealogy.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcPartGenealogy.OptionsColumn.AllowSort = false;
            this.tlcPartGenealogy.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcPartStatusDesc, "tlcPartStatusDesc");
            this.tlcPartStatusDesc.FieldName = "PART_STATUS_DESC";
            this.tlcPartStatusDesc.Name = "tlcPartStatusDesc";
            this.tlcPartStatusDesc.OptionsColumn.AllowEdit = false;
            this.tlcPartStatusDesc.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcPartStatusDesc.OptionsColumn.AllowSort = false;
            this.tlcPartStatusDesc.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcPartStatusId, "tlcPartStatusId");
            this.tlcPartStatusId.FieldName = "PART_STATUS";
            this.tlcPartStatusId.Name = "tlcPartStatusId";
            resources.ApplyResources(this.tlcPartRevno, "tlcPartRevno");
            this.tlcPartRevno.FieldName = "PART_REV_NO";
            this.tlcPartRevno.Name = "tlcPartRevno";
            this.tlcPartRevno.OptionsColumn.AllowEdit = false;
            this.tlcPartRevno.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcPartRevno.OptionsColumn.AllowSort = false;
            this.tlcPartRevno.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcbomStatusDesc, "tlcbomStatusDesc");
            this.tlcbomStatusDesc.FieldName = "BOM_STATUS_DESC";
            this.tlcbomStatusDesc.Name = "tlcbomStatusDesc";
            this.tlcbomStatusDesc.OptionsColumn.AllowEdit = false;
            this.tlcbomStatusDesc.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcbomStatusDesc.OptionsColumn.AllowSort = false;
            this.tlcbomStatusDesc.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcBOMStatusId, "tlcBOMStatusId");
            this.tlcBOMStatusId.FieldName = "BOM_STATUS";
            this.tlcBOMStatusId.Name = "tlcBOMStatusId";
            this.tlcBOMStatusId.OptionsColumn.AllowEdit = false;
            this.tlcBOMStatusId.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcBOMStatusId.OptionsColumn.AllowSort = false;
            this.tlcBOMStatusId.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcBOMrevno, "tlcBOMrevno");
            this.tlcBOMrevno.FieldName = "EXTERNAL_REV_NO";
            this.tlcBOMrevno.Name = "tlcBOMrevno";
            this.tlcBOMrevno.OptionsColumn.AllowEdit = false;
            this.tlcBOMrevno.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcBOMrevno.OptionsColumn.AllowSort = false;
            this.tlcBOMrevno.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcBOMCategory, "tlcBOMCategory");
            this.tlcBOMCategory.FieldName = "BOM_CATEGORY_DESC";
            this.tlcBOMCategory.Name = "tlcBOMCategory";
            this.tlcBOMCategory.OptionsColumn.AllowEdit = false;
            this.tlcBOMCategory.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcBOMCategory.OptionsColumn.AllowSort = false;
            this.tlcBOMCategory.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcQty, "tlcQty");
            this.tlcQty.FieldName = "DISPLAY_QTY";
            this.tlcQty.Name = "tlcQty";
            this.tlcQty.OptionsColumn.AllowEdit = false;
            this.tlcQty.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcQty.OptionsColumn.AllowSort = false;
            this.tlcQty.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcUOM, "tlcUOM");
            this.tlcUOM.FieldName = "UOM";
            this.tlcUOM.Name = "tlcUOM";
            this.tlcUOM.OptionsColumn.AllowEdit = false;
            this.tlcUOM.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcUOM.OptionsColumn.AllowSort = false;
            this.tlcUOM.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcWeight, "tlcWeight");
            this.tlcWeight.FieldName = "UNIT_WEIGHT";
            this.tlcWeight.Name = "tlcWeight";
            resources.ApplyResources(this.tlcWeightMeasuredIn, "tlcWeightMeasuredIn");
            this.tlcWeightMeasuredIn.FieldName = "NET_WEIGHT_UOM";
            this.tlcWeightMeasuredIn.Name = "tlcWeightMeasuredIn";
            resources.ApplyResources(this.tlcBOMType, "tlcBOMType");
            this.tlcBOMType.FieldName = "BOM_TYPE";
            this.tlcBOMType.Name = "tlcBOMType";
            this.tlcBOMType.OptionsColumn.AllowEdit = false;
            this.tlcBOMType.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcBOMType.OptionsColumn.AllowSort = false;
            this.tlcBOMType.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcBOM_Alt, "tlcBOM_Alt");
            this.tlcBOM_Alt.FieldName = "BOM_ALT";
            this.tlcBOM_Alt.Name = "tlcBOM_Alt";
            this.tlcBOM_Alt.OptionsColumn.AllowEdit = false;
            this.tlcBOM_Alt.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcBOM_Alt.OptionsColumn.AllowSort = false;
            this.tlcBOM_Alt.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcBOMUsage, "tlcBOMUsage");
            this.tlcBOMUsage.FieldName = "BOM_USAGE";
            this.tlcBOMUsage.Name = "tlcBOMUsage";
            this.tlcBOMUsage.OptionsColumn.AllowEdit = false;
            this.tlcBOMUsage.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcBOMUsage.OptionsColumn.AllowSort = false;
            this.tlcBOMUsage.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcIsAssemblyDriven, "tlcIsAssemblyDriven");
            this.tlcIsAssemblyDriven.FieldName = "ASSEMBLY_DRIVEN_STATUS";
            this.tlcIsAssemblyDriven.Name = "tlcIsAssemblyDriven";
            resources.ApplyResources(this.tlcConfigurableStatus, "tlcConfigurableStatus");
            this.tlcConfigurableStatus.FieldName = "CONFIGURABLE_STATUS";
            this.tlcConfigurableStatus.Name = "tlcConfigurableStatus";
            this.tlcConfigurableStatus.OptionsColumn.AllowEdit = false;
            this.tlcConfigurableStatus.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcConfigurableStatus.OptionsColumn.AllowSort = false;
            this.tlcConfigurableStatus.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcIsConfig, "tlcIsConfig");
            this.tlcIsConfig.FieldName = "IS_CONFIGURABLE";
            this.tlcIsConfig.Name = "tlcIsConfig";
            resources.ApplyResources(this.tlcCircuitRef, "tlcCircuitRef");
            this.tlcCircuitRef.FieldName = "CIRCUIT_REF";
            this.tlcCircuitRef.Name = "tlcCircuitRef";
            this.tlcCircuitRef.OptionsColumn.AllowEdit = false;
            this.tlcCircuitRef.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcCircuitRef.OptionsColumn.AllowSort = false;
            this.tlcCircuitRef.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcManufacturerPartNo, "tlcManufacturerPartNo");
            this.tlcManufacturerPartNo.FieldName = "MANUFACTURER_PART_NO";
            this.tlcManufacturerPartNo.Name = "tlcManufacturerPartNo";
            resources.ApplyResources(this.tlcVarSize1, "tlcVarSize1");
            this.tlcVarSize1.FieldName = "VAR_SIZE1";
            this.tlcVarSize1.Name = "tlcVarSize1";
            this.tlcVarSize1.OptionsColumn.AllowEdit = false;
            this.tlcVarSize1.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcVarSize1.OptionsColumn.AllowSort = false;
            this.tlcVarSize1.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcVarSize2, "tlcVarSize2");
            this.tlcVarSize2.FieldName = "VAR_SIZE2";
            this.tlcVarSize2.Name = "tlcVarSize2";
            this.tlcVarSize2.OptionsColumn.AllowEdit = false;
            this.tlcVarSize2.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcVarSize2.OptionsColumn.AllowSort = false;
            this.tlcVarSize2.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcVarSize3, "tlcVarSize3");
            this.tlcVarSize3.FieldName = "VAR_SIZE3";
            this.tlcVarSize3.Name = "tlcVarSize3";
            this.tlcVarSize3.OptionsColumn.AllowEdit = false;
            this.tlcVarSize3.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcVarSize3.OptionsColumn.AllowSort = false;
            this.tlcVarSize3.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcVarSize4, "tlcVarSize4");
            this.tlcVarSize4.FieldName = "VAR_SIZE4";
            this.tlcVarSize4.Name = "tlcVarSize4";
            this.tlcVarSize4.OptionsColumn.AllowEdit = false;
            this.tlcVarSize4.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcVarSize4.OptionsColumn.AllowSort = false;
            this.tlcVarSize4.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcVarSize5, "tlcVarSize5");
            this.tlcVarSize5.FieldName = "VAR_SIZE5";
            this.tlcVarSize5.Name = "tlcVarSize5";
            this.tlcVarSize5.OptionsColumn.AllowEdit = false;
            this.tlcVarSize5.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcVarSize5.OptionsColumn.AllowSort = false;
            this.tlcVarSize5.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcVarSize6, "tlcVarSize6");
            this.tlcVarSize6.FieldName = "VAR_SIZE6";
            this.tlcVarSize6.Name = "tlcVarSize6";
            this.tlcVarSize6.OptionsColumn.AllowEdit = false;
            this.tlcVarSize6.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcVarSize6.OptionsColumn.AllowSort = false;
            this.tlcVarSize6.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcVarSize7, "tlcVarSize7");
            this.tlcVarSize7.FieldName = "VAR_SIZE7";
            this.tlcVarSize7.Name = "tlcVarSize7";
            this.tlcVarSize7.OptionsColumn.AllowEdit = false;
            this.tlcVarSize7.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcVarSize7.OptionsColumn.AllowSort = false;
            this.tlcVarSize7.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcVarSize8, "tlcVarSize8");
            this.tlcVarSize8.FieldName = "VAR_SIZE8";
            this.tlcVarSize8.Name = "tlcVarSize8";
            this.tlcVarSize8.OptionsColumn.AllowEdit = false;
            this.tlcVarSize8.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcVarSize8.OptionsColumn.AllowSort = false;
            this.tlcVarSize8.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcVarSize9, "tlcVarSize9");
            this.tlcVarSize9.FieldName = "VAR_SIZE9";
            this.tlcVarSize9.Name = "tlcVarSize9";
            this.tlcVarSize9.OptionsColumn.AllowEdit = false;
            this.tlcVarSize9.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcVarSize9.OptionsColumn.AllowSort = false;
            this.tlcVarSize9.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcSourceName, "tlcSourceName");
            this.tlcSourceName.FieldName = "SOURCE_NAME";
            this.tlcSourceName.Name = "tlcSourceName";
            this.tlcSourceName.OptionsColumn.AllowEdit = false;
            this.tlcSourceName.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcSourceName.OptionsColumn.AllowSort = false;
            this.tlcSourceName.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcSourceId, "tlcSourceId");
            this.tlcSourceId.FieldName = "SOURCE_ID";
            this.tlcSourceId.Name = "tlcSourceId";
            resources.ApplyResources(this.tlcBOMTypeNoDesc, "tlcBOMTypeNoDesc");
            this.tlcBOMTypeNoDesc.FieldName = "BOM_ALT_DESC";
            this.tlcBOMTypeNoDesc.Name = "tlcBOMTypeNoDesc";
            this.tlcBOMTypeNoDesc.OptionsColumn.AllowEdit = false;
            this.tlcBOMTypeNoDesc.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcBOMTypeNoDesc.OptionsColumn.AllowSort = false;
            resources.ApplyResources(this.tlcCanView, "tlcCanView");
            this.tlcCanView.FieldName = "CAN_VIEW";
            this.tlcCanView.Name = "tlcCanView";
            this.tlcCanView.OptionsColumn.AllowEdit = false;
            this.tlcCanView.OptionsColumn.AllowMove = false;
            this.tlcCanView.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcCanView.OptionsColumn.AllowSort = false;
            this.tlcCanView.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcReleasedPartRevisionNumber, "tlcReleasedPartRevisionNumber");
            this.tlcReleasedPartRevisionNumber.FieldName = "ITEM_PART_REV_NO_ON_RELEASE";
            this.tlcReleasedPartRevisionNumber.Name = "tlcReleasedPartRevisionNumber";
            resources.ApplyResources(this.riibomCategory, "riibomCategory");
            this.riibomCategory.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riibomCategory.Buttons"))), resources.GetString("riibomCategory.Buttons1"), ((int)(resources.GetObject("riibomCategory.Buttons2"))), ((bool)(resources.GetObject("riibomCategory.Buttons3"))), ((bool)(resources.GetObject("riibomCategory.Buttons4"))), ((bool)(resources.GetObject("riibomCategory.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("riibomCategory.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("riibomCategory.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("riibomCategory.Buttons8"), resources.GetObject("riibomCategory.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("riibomCategory.Buttons10"))), ((bool)(resources.GetObject("riibomCategory.Buttons11"))))});
            this.riibomCategory.Name = "riibomCategory";
            resources.ApplyResources(this.riibomStatus, "riibomStatus");
            this.riibomStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riibomStatus.Buttons"))), resources.GetString("riibomStatus.Buttons1"), ((int)(resources.GetObject("riibomStatus.Buttons2"))), ((bool)(resources.GetObject("riibomStatus.Buttons3"))), ((bool)(resources.GetObject("riibomStatus.Buttons4"))), ((bool)(resources.GetObject("riibomStatus.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("riibomStatus.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("riibomStatus.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("riibomStatus.Buttons8"), resources.GetObject("riibomStatus.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("riibomStatus.Buttons10"))), ((bool)(resources.GetObject("riibomStatus.Buttons11"))))});
            this.riibomStatus.Name = "riibomStatus";
            resources.ApplyResources(this.riicHasDoc, "riicHasDoc");
            this.riicHasDoc.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riicHasDoc.Buttons"))), resources.GetString("riicHasDoc.Buttons1"), ((int)(resources.GetObject("riicHasDoc.Buttons2"))), ((bool)(resources.GetObject("riicHasDoc.Buttons3"))), ((bool)(resources.GetObject("riicHasDoc.Buttons4"))), ((bool)(resources.GetObject("riicHasDoc.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("riicHasDoc.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("riicHasDoc.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, resources.GetString("riicHasDoc.Buttons8"), resources.GetObject("riicHasDoc.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("riicHasDoc.Buttons10"))), ((bool)(resources.GetObject("riicHasDoc.Buttons11"))))});
            this.riicHasDoc.Name = "riicHasDoc";
            resources.ApplyResources(this.riicitemIndicator, "riicitemIndicator");
            this.riicitemIndicator.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riicitemIndicator.Buttons"))), resources.GetString("riicitemIndicator.Buttons1"), ((int)(resources.GetObject("riicitemIndicator.Buttons2"))), ((bool)(resources.GetObject("riicitemIndicator.Buttons3"))), ((bool)(resources.GetObject("riicitemIndicator.Buttons4"))), ((bool)(resources.GetObject("riicitemIndicator.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("riicitemIndicator.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("riicitemIndicator.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, resources.GetString("riicitemIndicator.Buttons8"), resources.GetObject("riicitemIndicator.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("riicitemIndicator.Buttons10"))), ((bool)(resources.GetObject("riicitemIndicator.Buttons11"))))});
            this.riicitemIndicator.Name = "riicitemIndicator";
            resources.ApplyResources(this.riiCanView, "riiCanView");
            this.riiCanView.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riiCanView.Buttons"))), resources.GetString("riiCanView.Buttons1"), ((int)(resources.GetObject("riiCanView.Buttons2"))), ((bool)(resources.GetObject("riiCanView.Buttons3"))), ((bool)(resources.GetObject("riiCanView.Buttons4"))), ((bool)(resources.GetObject("riiCanView.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("riiCanView.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("riiCanView.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, resources.GetString("riiCanView.Buttons8"), resources.GetObject("riiCanView.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("riiCanView.Buttons10"))), ((bool)(resources.GetObject("riiCanView.Buttons11"))))});
            this.riiCanView.Name = "riiCanView";
            this.nbiExportExcel.CanDrag = false;
            resources.ApplyResources(this.nbiExportExcel, "nbiExportExcel");
            this.nbiExportExcel.Name = "nbiExportExcel";
            this.navBarItem3.CanDrag = false;
            resources.ApplyResources(this.navBarItem3, "navBarItem3");
            this.navBarItem3.Name = "navBarItem3";
            this.nbiInsert.CanDrag = false;
            resources.ApplyResources(this.nbiInsert, "nbiInsert");
            this.nbiInsert.Name = "nbiInsert";
            this.navBarItem1.CanDrag = false;
            resources.ApplyResources(this.navBarItem1, "navBarItem1");
            this.navBarItem1.Name = "navBarItem1";
            this.nbiCopy.CanDrag = false;
            resources.ApplyResources(this.nbiCopy, "nbiCopy");
            this.nbiCopy.Name = "nbiCopy";
            this.nbiAddItem.CanDrag = false;
            resources.ApplyResources(this.nbiAddItem, "nbiAddItem");
            this.nbiAddItem.Name = "nbiAddItem";
            this.nbiPaste.CanDrag = false;
            resources.ApplyResources(this.nbiPaste, "nbiPaste");
            this.nbiPaste.Name = "nbiPaste";
            this.nbiAssignBOM.CanDrag = false;
            resources.ApplyResources(this.nbiAssignBOM, "nbiAssignBOM");
            this.nbiAssignBOM.Name = "nbiAssignBOM";
            this.nbiBOMProp.CanDrag = false;
            resources.ApplyResources(this.nbiBOMProp, "nbiBOMProp");
            this.nbiBOMProp.Name = "nbiBOMProp";
            this.nbiPartProp.CanDrag = false;
            resources.ApplyResources(this.nbiPartProp, "nbiPartProp");
            this.nbiPartProp.Name = "nbiPartProp";
            this.xtlDocs.AllowDrop = true;
            this.xtlDocs.Appearance.EvenRow.BackColor = Color.FromArgb(224, 224, 224);
            this.xtlDocs.Appearance.EvenRow.ForeColor = Color.White;
            this.xtlDocs.Appearance.EvenRow.Options.UseBackColor = true;
            this.xtlDocs.Appearance.EvenRow.Options.UseForeColor = true;
            this.xtlDocs.Appearance.OddRow.BackColor = Color.White;
            this.xtlDocs.Appearance.OddRow.Options.UseBackColor = true;
            this.xtlDocs.Columns.AddRange(new TreeListColumn[] {
            this.tlcDocPartNo,
            this.tlcLinkType,
            this.tlcDocumentNo,
            this.tlcDocDesc,
            this.tlcFilename,
            this.tlcRevisionNo,
            this.tlcDocPartId,
            this.tlcIDOC_ID,
            this.tlcDOC_STATUS});
            this.xtlDocs.ContextMenuStrip = this.mnuBOM;
            resources.ApplyResources(this.xtlDocs, "xtlDocs");
            this.xtlDocs.KeyFieldName = "";
            this.xtlDocs.Name = "xtlDocs";
            this.xtlDocs.OptionsMenu.EnableColumnMenu = false;
            this.xtlDocs.OptionsMenu.EnableFooterMenu = false;
            this.xtlDocs.OptionsSelection.MultiSelect = true;
            this.xtlDocs.OptionsView.ShowFocusedFrame = false;
            this.xtlDocs.OptionsView.ShowRoot = false;
            this.xtlDocs.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.xtlDocs_FocusedNodeChanged);
            this.xtlDocs.MouseDoubleClick += new MouseEventHandler(this.xtlDocs_MouseDoubleClick);
            resources.ApplyResources(this.tlcDocPartNo, "tlcDocPartNo");
            this.tlcDocPartNo.FieldName = "PART_NO";
            this.tlcDocPartNo.Name = "tlcDocPartNo";
            this.tlcDocPartNo.OptionsColumn.AllowEdit = false;
            this.tlcDocPartNo.OptionsColumn.AllowFocus = false;
            this.tlcDocPartNo.OptionsColumn.AllowMove = false;
            this.tlcDocPartNo.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcDocPartNo.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcLinkType, "tlcLinkType");
            this.tlcLinkType.FieldName = "LINK_TYPE_DESC";
            this.tlcLinkType.Name = "tlcLinkType";
            this.tlcLinkType.OptionsColumn.AllowEdit = false;
            this.tlcLinkType.OptionsColumn.AllowFocus = false;
            this.tlcLinkType.OptionsColumn.AllowMove = false;
            this.tlcLinkType.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcLinkType.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcDocumentNo, "tlcDocumentNo");
            this.tlcDocumentNo.FieldName = "DOC_NO";
            this.tlcDocumentNo.Name = "tlcDocumentNo";
            this.tlcDocumentNo.OptionsColumn.AllowEdit = false;
            this.tlcDocumentNo.OptionsColumn.AllowFocus = false;
            this.tlcDocumentNo.OptionsColumn.AllowMove = false;
            this.tlcDocumentNo.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcDocumentNo.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcDocDesc, "tlcDocDesc");
            this.tlcDocDesc.FieldName = "DOC_DESCRIPTION";
            this.tlcDocDesc.Name = "tlcDocDesc";
            this.tlcDocDesc.OptionsColumn.AllowEdit = false;
            this.tlcDocDesc.OptionsColumn.AllowFocus = false;
            this.tlcDocDesc.OptionsColumn.AllowMove = false;
            this.tlcDocDesc.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcDocDesc.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcFilename, "tlcFilename");
            this.tlcFilename.FieldName = "ORIGINAL_F_NAME";
            this.tlcFilename.Name = "tlcFilename";
            this.tlcFilename.OptionsColumn.AllowEdit = false;
            this.tlcFilename.OptionsColumn.AllowFocus = false;
            this.tlcFilename.OptionsColumn.AllowMove = false;
            this.tlcFilename.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcFilename.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcRevisionNo, "tlcRevisionNo");
            this.tlcRevisionNo.FieldName = "USER_REV_NO";
            this.tlcRevisionNo.Name = "tlcRevisionNo";
            this.tlcRevisionNo.OptionsColumn.AllowEdit = false;
            this.tlcRevisionNo.OptionsColumn.AllowFocus = false;
            this.tlcRevisionNo.OptionsColumn.AllowMove = false;
            this.tlcRevisionNo.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcRevisionNo.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcDocPartId, "tlcDocPartId");
            this.tlcDocPartId.FieldName = "PART_ID";
            this.tlcDocPartId.Name = "tlcDocPartId";
            resources.ApplyResources(this.tlcIDOC_ID, "tlcIDOC_ID");
            this.tlcIDOC_ID.FieldName = "IDOC_ID";
            this.tlcIDOC_ID.Name = "tlcIDOC_ID";
            resources.ApplyResources(this.tlcDOC_STATUS, "tlcDOC_STATUS");
            this.tlcDOC_STATUS.FieldName = "DOC_STATUS";
            this.tlcDOC_STATUS.Name = "tlcDOC_STATUS";
            this.tlcDOC_STATUS.OptionsColumn.AllowEdit = false;
            this.tlcDOC_STATUS.OptionsColumn.AllowFocus = false;
            this.tlcDOC_STATUS.OptionsColumn.AllowMove = false;
            this.tlcDOC_STATUS.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcDOC_STATUS.OptionsColumn.ShowInCustomizationForm = false;
            this.mnuBOM.Items.AddRange(new ToolStripItem[] {
            this.mnuRevise,
            this.mnuFastTrackCR,
            this.toolStripMenuItem1,
            this.tsmOPenWith,
            this.tsmBulkCopy,
            this.tsmupdateDocumentDetails,
            this.tsmBulkPrint,
            this.toolStripSeparator1,
            this.tsmPrintRequest,
            this.tsmScanRequest});
            this.mnuBOM.Name = "contextMenuStrip1";
            resources.ApplyResources(this.mnuBOM, "mnuBOM");
            this.mnuBOM.Opening += new System.ComponentModel.CancelEventHandler(this.mnuBOM_Opening);
            resources.ApplyResources(this.mnuRevise, "mnuRevise");
            this.mnuRevise.Name = "mnuRevise";
            this.mnuRevise.Click += new EventHandler(this.mnuRevise_Click);
            resources.ApplyResources(this.mnuFastTrackCR, "mnuFastTrackCR");
            this.mnuFastTrackCR.Name = "mnuFastTrackCR";
            this.mnuFastTrackCR.Click += new EventHandler(this.mnuFastTrackCR_Click);
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            resources.ApplyResources(this.tsmOPenWith, "tsmOPenWith");
            this.tsmOPenWith.Name = "tsmOPenWith";
            this.tsmOPenWith.Click += new EventHandler(this.tsmOPenWith_Click);
            resources.ApplyResources(this.tsmBulkCopy, "tsmBulkCopy");
            this.tsmBulkCopy.Name = "tsmBulkCopy";
            this.tsmBulkCopy.Click += new EventHandler(this.tsmBulkCopy_Click);
            resources.ApplyResources(this.tsmupdateDocumentDetails, "tsmupdateDocumentDetails");
            this.tsmupdateDocumentDetails.Name = "tsmupdateDocumentDetails";
            this.tsmupdateDocumentDetails.Click += new EventHandler(this.tsmupdateDocumentDetails_Click);
            resources.ApplyResources(this.tsmBulkPrint, "tsmBulkPrint");
            this.tsmBulkPrint.Name = "tsmBulkPrint";
            this.tsmBulkPrint.Click += new EventHandler(this.tsmBulkPrint_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            resources.ApplyResources(this.tsmPrintRequest, "tsmPrintRequest");
            this.tsmPrintRequest.Name = "tsmPrintRequest";
            this.tsmPrintRequest.Click += new EventHandler(this.tsmPrintRequest_Click);
            resources.ApplyResources(this.tsmScanRequest, "tsmScanRequest");
            this.tsmScanRequest.Name = "tsmScanRequest";
            this.tsmScanRequest.Click += new EventHandler(this.tsmScanRequest_Click);
            this.tpDocument.Controls.Add(this.xtlDocs);
            resources.ApplyResources(this.tpDocument, "tpDocument");
            this.tpDocument.Name = "tpDocument";
            this.tpDocument.UseVisualStyleBackColor = true;
            this.nbiCollapse.CanDrag = false;
            resources.ApplyResources(this.nbiCollapse, "nbiCollapse");
            this.nbiCollapse.Name = "nbiCollapse";
            this.nbiExpand.CanDrag = false;
            resources.ApplyResources(this.nbiExpand, "nbiExpand");
            this.nbiExpand.Name = "nbiExpand";
            resources.ApplyResources(this.xnbgWorkFlowDetails, "xnbgWorkFlowDetails");
            this.xnbgWorkFlowDetails.Expanded = true;
            this.xnbgWorkFlowDetails.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
            this.xnbgWorkFlowDetails.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiRoute),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiShow),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemTaskWorkflow),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiFlush),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiAssignWFx),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemReassignResource)});
            this.xnbgWorkFlowDetails.Name = "xnbgWorkFlowDetails";
            this.nbiRoute.CanDrag = false;
            resources.ApplyResources(this.nbiRoute, "nbiRoute");
            this.nbiRoute.Name = "nbiRoute";
            this.nbiRoute.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiRoute_LinkClicked);
            this.nbiShow.CanDrag = false;
            resources.ApplyResources(this.nbiShow, "nbiShow");
            this.nbiShow.Name = "nbiShow";
            this.nbiShow.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiShow_LinkClicked);
            this.navBarItemTaskWorkflow.CanDrag = false;
            resources.ApplyResources(this.navBarItemTaskWorkflow, "navBarItemTaskWorkflow");
            this.navBarItemTaskWorkflow.Name = "navBarItemTaskWorkflow";
            this.navBarItemTaskWorkflow.SmallImage = global::BOM.Properties.Resources.nbiAssignWFx_SmallImage;
            this.navBarItemTaskWorkflow.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemTaskWorkflow_LinkClicked);
            this.nbiFlush.CanDrag = false;
            resources.ApplyResources(this.nbiFlush, "nbiFlush");
            this.nbiFlush.Name = "nbiFlush";
            this.nbiFlush.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiFlush_LinkClicked);
            this.nbiAssignWFx.CanDrag = false;
            resources.ApplyResources(this.nbiAssignWFx, "nbiAssignWFx");
            this.nbiAssignWFx.Name = "nbiAssignWFx";
            this.nbiAssignWFx.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiAssignWFx_LinkClicked);
            this.navBarItemReassignResource.CanDrag = false;
            resources.ApplyResources(this.navBarItemReassignResource, "navBarItemReassignResource");
            this.navBarItemReassignResource.Name = "navBarItemReassignResource";
            this.navBarItemReassignResource.SmallImage = global::BOM.Properties.Resources.nbiReassignUser_SmallImage;
            this.navBarItemReassignResource.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemReassignResource_LinkClicked);
            this.navBarItem41.CanDrag = false;
            resources.ApplyResources(this.navBarItem41, "navBarItem41");
            this.navBarItem41.Name = "navBarItem41";
            this.navBarItem41.Visible = false;
            this.nbiRevisions.CanDrag = false;
            resources.ApplyResources(this.nbiRevisions, "nbiRevisions");
            this.nbiRevisions.Name = "nbiRevisions";
            this.nbiRevisions.Visible = false;
            this.nbiImportExcel.CanDrag = false;
            resources.ApplyResources(this.nbiImportExcel, "nbiImportExcel");
            this.nbiImportExcel.Name = "nbiImportExcel";
            this.nbiAltVar.CanDrag = false;
            resources.ApplyResources(this.nbiAltVar, "nbiAltVar");
            this.nbiAltVar.Name = "nbiAltVar";
            this.nbiAltVar.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiAltVar_LinkClicked);
            this.nbiDeletedItems.CanDrag = false;
            resources.ApplyResources(this.nbiDeletedItems, "nbiDeletedItems");
            this.nbiDeletedItems.Name = "nbiDeletedItems";
            this.nbiDeletedItems.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiDeletedItems_LinkClicked);
            this.tpBOMDetails.Controls.Add(this.splitContainer1);
            resources.ApplyResources(this.tpBOMDetails, "tpBOMDetails");
            this.tpBOMDetails.Name = "tpBOMDetails";
            this.tpBOMDetails.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.nbcBOM);
            this.splitContainer1.Panel2.Controls.Add(this.xtlBP);
            this.nbcBOM.ActiveGroup = this.xnbgBOMOperations;
            this.nbcBOM.ContentButtonHint = null;
            resources.ApplyResources(this.nbcBOM, "nbcBOM");
            this.nbcBOM.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.xnbgBOMOperations,
            this.xnbgWorkFlowDetails,
            this.nbgInformation});
            this.nbcBOM.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.nbiDeletedItems,
            this.nbiRevise,
            this.nbiRelease,
            this.nbiImportExcel,
            this.navBarItem9,
            this.navBarItem10,
            this.navBarItem11,
            this.nbiView,
            this.nbiCopyOut,
            this.nbiDetach,
            this.nbiImportBOM,
            this.navBarItem18,
            this.nbiRevHistory,
            this.nbiCheckOut,
            this.nbiCheckIn,
            this.nbiCancelCheckOut,
            this.nbiAddDoc,
            this.nbiAdd3DFiles,
            this.nbiAssignWFx,
            this.navBarItem33,
            this.navBarItem34,
            this.nbiPrintReq,
            this.nbiScanReq,
            this.navBarItem12,
            this.nbiBOMInformation,
            this.navBarItem41,
            this.nbiCompletion,
            this.nbiExpand,
            this.nbiCollapse,
            this.nbiAddItem,
            this.nbiInsert,
            this.nbiCopy,
            this.nbiPaste,
            this.nbiBOMProp,
            this.nbiPartProp,
            this.nbiAltVar,
            this.nbiRevisions,
            this.nbiAssignBOM,
            this.nbiRoute,
            this.nbiShow,
            this.nbiFlush,
            this.navBarItem1,
            this.navBarItem3,
            this.nbiExportExcel,
            this.nbiLegends,
            this.nbiRemoveItem,
            this.nbiGenerateTemplate,
            this.nbiFastTrakCR,
            this.nbiGeneratedBOM,
            this.nbiRelatedStandardBOM,
            this.navBarItemReassignResource,
            this.navBarItemTaskWorkflow,
            this.nbiHelp,
            this.nbiViewItemDetails,
            this.nbiSendToPFolder});
            this.nbcBOM.Name = "nbcBOM";
            this.nbcBOM.OptionsNavPane.ExpandedWidth = ((int)(resources.GetObject("resource.ExpandedWidth")));
            this.nbcBOM.View = new DevExpress.XtraNavBar.ViewInfo.XPExplorerBarViewInfoRegistrator();
            this.nbcBOM.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbcBOM_LinkClicked);
            this.nbcBOM.Click += new EventHandler(this.nbcBOM_Click);
            resources.ApplyResources(this.xnbgBOMOperations, "xnbgBOMOperations");
            this.xnbgBOMOperations.Expanded = true;
            this.xnbgBOMOperations.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
            this.xnbgBOMOperations.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiView),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiViewItemDetails),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiCompletion),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiRelease),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiRevise),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiFastTrakCR),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiDeletedItems),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiAltVar),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiRevisions),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiGeneratedBOM),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiRelatedStandardBOM),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiSendToPFolder)});
            this.xnbgBOMOperations.Name = "xnbgBOMOperations";
            this.nbiView.CanDrag = false;
            resources.ApplyResources(this.nbiView, "nbiView");
            this.nbiView.Name = "nbiView";
            this.nbiView.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiView_LinkClicked);
            this.nbiViewItemDetails.CanDrag = false;
            resources.ApplyResources(this.nbiViewItemDetails, "nbiViewItemDetails");
            this.nbiViewItemDetails.Enabled = false;
            this.nbiViewItemDetails.Name = "nbiViewItemDetails";
            this.nbiViewItemDetails.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiViewItemDetails_LinkClicked);
            this.nbiCompletion.CanDrag = false;
            resources.ApplyResources(this.nbiCompletion, "nbiCompletion");
            this.nbiCompletion.Name = "nbiCompletion";
            this.nbiCompletion.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiCompletion_LinkClicked);
            this.nbiRelease.CanDrag = false;
            resources.ApplyResources(this.nbiRelease, "nbiRelease");
            this.nbiRelease.Name = "nbiRelease";
            this.nbiRelease.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiRelease_LinkClicked);
            this.nbiRevise.CanDrag = false;
            resources.ApplyResources(this.nbiRevise, "nbiRevise");
            this.nbiRevise.Name = "nbiRevise";
            this.nbiRevise.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiRevise_LinkClicked);
            this.nbiFastTrakCR.CanDrag = false;
            resources.ApplyResources(this.nbiFastTrakCR, "nbiFastTrakCR");
            this.nbiFastTrakCR.Name = "nbiFastTrakCR";
            this.nbiFastTrakCR.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiFastTrakCR_LinkClicked);
            this.nbiGeneratedBOM.CanDrag = false;
            resources.ApplyResources(this.nbiGeneratedBOM, "nbiGeneratedBOM");
            this.nbiGeneratedBOM.Name = "nbiGeneratedBOM";
            this.nbiGeneratedBOM.Visible = false;
            this.nbiGeneratedBOM.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiGeneratedBOM_LinkClicked);
            this.nbiRelatedStandardBOM.CanDrag = false;
            resources.ApplyResources(this.nbiRelatedStandardBOM, "nbiRelatedStandardBOM");
            this.nbiRelatedStandardBOM.Name = "nbiRelatedStandardBOM";
            this.nbiRelatedStandardBOM.Visible = false;
            this.nbiRelatedStandardBOM.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiRelatedStandardBOM_LinkClicked);
            resources.ApplyResources(this.nbiSendToPFolder, "nbiSendToPFolder");
            this.nbiSendToPFolder.Name = "nbiSendToPFolder";
            this.nbiSendToPFolder.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiSendToPFolder_LinkClicked);
            resources.ApplyResources(this.nbgInformation, "nbgInformation");
            this.nbgInformation.Expanded = true;
            this.nbgInformation.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsList;
            this.nbgInformation.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiHelp)});
            this.nbgInformation.Name = "nbgInformation";
            resources.ApplyResources(this.nbiHelp, "nbiHelp");
            this.nbiHelp.Name = "nbiHelp";
            this.nbiHelp.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiHelp_LinkClicked);
            this.navBarItem9.CanDrag = false;
            resources.ApplyResources(this.navBarItem9, "navBarItem9");
            this.navBarItem9.Name = "navBarItem9";
            this.navBarItem10.CanDrag = false;
            resources.ApplyResources(this.navBarItem10, "navBarItem10");
            this.navBarItem10.Name = "navBarItem10";
            this.navBarItem11.CanDrag = false;
            resources.ApplyResources(this.navBarItem11, "navBarItem11");
            this.navBarItem11.Name = "navBarItem11";
            this.nbiCopyOut.CanDrag = false;
            resources.ApplyResources(this.nbiCopyOut, "nbiCopyOut");
            this.nbiCopyOut.Name = "nbiCopyOut";
            this.nbiDetach.CanDrag = false;
            resources.ApplyResources(this.nbiDetach, "nbiDetach");
            this.nbiDetach.Name = "nbiDetach";
            this.nbiImportBOM.CanDrag = false;
            resources.ApplyResources(this.nbiImportBOM, "nbiImportBOM");
            this.nbiImportBOM.Name = "nbiImportBOM";
            this.navBarItem18.CanDrag = false;
            resources.ApplyResources(this.navBarItem18, "navBarItem18");
            this.navBarItem18.Name = "navBarItem18";
            this.nbiRevHistory.CanDrag = false;
            resources.ApplyResources(this.nbiRevHistory, "nbiRevHistory");
            this.nbiRevHistory.Name = "nbiRevHistory";
            this.nbiCheckOut.CanDrag = false;
            resources.ApplyResources(this.nbiCheckOut, "nbiCheckOut");
            this.nbiCheckOut.Name = "nbiCheckOut";
            this.nbiCheckIn.CanDrag = false;
            resources.ApplyResources(this.nbiCheckIn, "nbiCheckIn");
            this.nbiCheckIn.Name = "nbiCheckIn";
            this.nbiCancelCheckOut.CanDrag = false;
            resources.ApplyResources(this.nbiCancelCheckOut, "nbiCancelCheckOut");
            this.nbiCancelCheckOut.Name = "nbiCancelCheckOut";
            this.nbiAddDoc.CanDrag = false;
            resources.ApplyResources(this.nbiAddDoc, "nbiAddDoc");
            this.nbiAddDoc.Name = "nbiAddDoc";
            this.nbiAdd3DFiles.CanDrag = false;
            resources.ApplyResources(this.nbiAdd3DFiles, "nbiAdd3DFiles");
            this.nbiAdd3DFiles.Name = "nbiAdd3DFiles";
            this.navBarItem33.CanDrag = false;
            resources.ApplyResources(this.navBarItem33, "navBarItem33");
            this.navBarItem33.Name = "navBarItem33";
            this.navBarItem34.CanDrag = false;
            resources.ApplyResources(this.navBarItem34, "navBarItem34");
            this.navBarItem34.Name = "navBarItem34";
            this.navBarItem34.Visible = false;
            this.nbiPrintReq.CanDrag = false;
            resources.ApplyResources(this.nbiPrintReq, "nbiPrintReq");
            this.nbiPrintReq.Name = "nbiPrintReq";
            this.nbiScanReq.CanDrag = false;
            resources.ApplyResources(this.nbiScanReq, "nbiScanReq");
            this.nbiScanReq.Name = "nbiScanReq";
            this.navBarItem12.CanDrag = false;
            resources.ApplyResources(this.navBarItem12, "navBarItem12");
            this.navBarItem12.Name = "navBarItem12";
            this.navBarItem12.Visible = false;
            this.nbiBOMInformation.CanDrag = false;
            resources.ApplyResources(this.nbiBOMInformation, "nbiBOMInformation");
            this.nbiBOMInformation.Name = "nbiBOMInformation";
            this.tcBOM.Controls.Add(this.tpBOMDetails);
            this.tcBOM.Controls.Add(this.tpBOMView);
            this.tcBOM.Controls.Add(this.tpDocument);
            this.tcBOM.Controls.Add(this.tpOldRevisions);
            this.tcBOM.Controls.Add(this.tpBOMCustomProperties);
            resources.ApplyResources(this.tcBOM, "tcBOM");
            this.tcBOM.Name = "tcBOM";
            this.tcBOM.SelectedIndex = 0;
            this.tcBOM.SelectedIndexChanged += new EventHandler(this.tcBOM_SelectedIndexChanged);
            this.tpOldRevisions.Controls.Add(this.pnlOldRev);
            resources.ApplyResources(this.tpOldRevisions, "tpOldRevisions");
            this.tpOldRevisions.Name = "tpOldRevisions";
            this.tpOldRevisions.UseVisualStyleBackColor = true;
            this.pnlOldRev.BackColor = SystemColors.Control;
            resources.ApplyResources(this.pnlOldRev, "pnlOldRev");
            this.pnlOldRev.Name = "pnlOldRev";
            resources.ApplyResources(this.tpBOMCustomProperties, "tpBOMCustomProperties");
            this.tpBOMCustomProperties.Name = "tpBOMCustomProperties";
            this.tpBOMCustomProperties.UseVisualStyleBackColor = true;
            this.btnExit.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.Name = "btnExit";
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.tsbClose,
            this.tsbRestore,
            this.tsbMinimize});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            this.tsbClose.Alignment = ToolStripItemAlignment.Right;
            this.tsbClose.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbClose, "tsbClose");
            this.tsbClose.Name = "tsbClose";
            this.tsbClose.Click += new EventHandler(this.tsbClose_Click);
            this.tsbRestore.Alignment = ToolStripItemAlignment.Right;
            this.tsbRestore.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbRestore, "tsbRestore");
            this.tsbRestore.Name = "tsbRestore";
            this.tsbRestore.Click += new EventHandler(this.tsbRestore_Click);
            this.tsbMinimize.Alignment = ToolStripItemAlignment.Right;
            this.tsbMinimize.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbMinimize, "tsbMinimize");
            this.tsbMinimize.Name = "tsbMinimize";
            this.tsbMinimize.Click += new EventHandler(this.tsbMinimize_Click);
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tcBOM, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnExit, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "frmBOMPropertyValues";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmBOMPropertyValues_FormClosing);
            this.Load += new System.EventHandler(this.frmBOMPropertyValues_Load);
            this.Resize += new System.EventHandler(this.frmBOMPropertyValues_Resize);
            ((ISupportInitialize)(this.xtlBP)).EndInit();
            this.tpBOMView.ResumeLayout(false);
            ((ISupportInitialize)(this.xtlBOM)).EndInit();
            ((ISupportInitialize)(this.riibomCategory)).EndInit();
            ((ISupportInitialize)(this.riibomStatus)).EndInit();
            ((ISupportInitialize)(this.riicHasDoc)).EndInit();
            ((ISupportInitialize)(this.riicitemIndicator)).EndInit();
            ((ISupportInitialize)(this.riiCanView)).EndInit();
            ((ISupportInitialize)(this.xtlDocs)).EndInit();
            this.mnuBOM.ResumeLayout(false);
            this.tpDocument.ResumeLayout(false);
            this.tpBOMDetails.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)(this.nbcBOM)).EndInit();
            this.tcBOM.ResumeLayout(false);
            this.tpOldRevisions.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
