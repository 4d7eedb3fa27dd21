using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Utilities;
using WSecurity;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using System.Drawing;
using System.IO.Compression;

namespace BOM
{
	public partial class frmBOMExplorer : System.Windows.Forms.Form
	{
		/// <summary>
		/// Layout, captions and images come from the form's resource file through ApplyResources.
		/// Each tree column binds its FieldName to a data column, so those names must match the
		/// loaded data. Controls stay suspended or in BeginInit until all settings are applied.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof( frmBOMExplorer));
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
			this.tsActions = new System.Windows.Forms.ToolStrip();
			this.tsbNew = new System.Windows.Forms.ToolStripButton();
			this.tsbOpen = new System.Windows.Forms.ToolStripSplitButton();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbSave = new System.Windows.Forms.ToolStripButton();
			this.tsbEdit = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbRemove = new System.Windows.Forms.ToolStripButton();
			this.btnOptions = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsmViews = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmCustomViews = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmChooseColumns = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmNormalView = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmCmprhnsvVw = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbRefresh = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbClear = new System.Windows.Forms.ToolStripButton();
			this.tsbClose = new System.Windows.Forms.ToolStripButton();
			this.tsbBtnClose = new System.Windows.Forms.ToolStripButton();
			this.tsbRestore = new System.Windows.Forms.ToolStripButton();
			this.tsbMinimise = new System.Windows.Forms.ToolStripButton();
			this.tsbHelp = new System.Windows.Forms.ToolStripButton();
			this.navBarGroup2 = new DevExpress.XtraNavBar.NavBarGroup();
			this.navBarGroup1 = new DevExpress.XtraNavBar.NavBarGroup();
			this.navBarItem2 = new DevExpress.XtraNavBar.NavBarItem();
			this.cmnuBOMItemMenu = new System.Windows.Forms.ContextMenuStrip();
			this.tsmExpand = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmCollapse = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmRefresh = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmAddItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cmnuiaddDocumentM = new System.Windows.Forms.ToolStripMenuItem();
			this.cmnuirefer = new System.Windows.Forms.ToolStripMenuItem();
			this.cmnuilink = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmassignBOM = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmEditBOM = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmAddFO = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmRemoveItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.tssSep1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmWorkflow = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmPartProperties = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmItemDetails = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmBOMProperties = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmMapItems = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmExportToExcel = new System.Windows.Forms.ToolStripMenuItem();
			this.cmnuiunformattedExportExcel = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmCompleteBOM = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmRevoke = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmReviseBOM = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmReleaseBOM = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmFastTrackRevision = new System.Windows.Forms.ToolStripMenuItem();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.nbcBOM = new DevExpress.XtraNavBar.NavBarControl();
			this.xnbgBOMOperations = new DevExpress.XtraNavBar.NavBarGroup();
			this.nbiRefresh = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiValidate = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiCompletion = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiCompletionAll = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiRevoke = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiRelease = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiReleaseAll = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiRevise = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiDeletedItems = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiAltVar = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiRevisions = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiGeneratedBOM = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiRelatedStandardBOM = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiExpandAll = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiCollapseAll = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiFastTrackRevision = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiSendToPFolder = new DevExpress.XtraNavBar.NavBarItem();
			this.xnbgItemOperations = new DevExpress.XtraNavBar.NavBarGroup();
			this.nbiExpand = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiCollapse = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiAddItem = new DevExpress.XtraNavBar.NavBarItem();
			this.nabLink = new DevExpress.XtraNavBar.NavBarItem();
			this.nabAddrefer = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiCopy = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiPaste = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiRemoveItem = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiAssignBOM = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiEditBOM = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiItemDetails = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiPartProp = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiBOMProperties = new DevExpress.XtraNavBar.NavBarItem();
			this.xnbgWorkFlowDetails = new DevExpress.XtraNavBar.NavBarGroup();
			this.navBarItem41 = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiRoute = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiShow = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiFlush = new DevExpress.XtraNavBar.NavBarItem();
			this.xnbgImportExport = new DevExpress.XtraNavBar.NavBarGroup();
			this.nbiGenerateTemplate = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiImportExcel = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiImportBOM = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiExportExcel = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiExportTocsv = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiBuildBom = new DevExpress.XtraNavBar.NavBarItem();
			this.xnbgReports = new DevExpress.XtraNavBar.NavBarGroup();
			this.nbiBOMReport = new DevExpress.XtraNavBar.NavBarItem();
			this.xnbgOthers = new DevExpress.XtraNavBar.NavBarGroup();
			this.nbiLegends = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiFind = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItem9 = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItem10 = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItem11 = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiView = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiCopyOut = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiDetach = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItem18 = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiRevHistory = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiCheckOut = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiCheckIn = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiCancelCheckOut = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiAddDoc = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiAdd3DFiles = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiAssignWFx = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItem33 = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItem34 = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiPrintReq = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiScanReq = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItem12 = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiBOMInformation = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiShowWF = new DevExpress.XtraNavBar.NavBarItem();
			this.nbiInsert = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItem1 = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItem3 = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItem4 = new DevExpress.XtraNavBar.NavBarItem();
			this.panel2 = new System.Windows.Forms.Panel();
			this.xtlBOM = new DevExpress.XtraTreeList.TreeList();
			this.tlcBOMCategoryId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcItemIndicator = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcHasDocs = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcDOCPIN = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcIsDesignDriven = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcItemId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcItemNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcItemNoDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcSubItemNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcParentPartId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcParentBOMId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcPartId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcBOMId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcPartDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcPartNumber = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcPartType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcQty = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcUOM = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcPartStatusDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcbomStatusDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcBOMrevno = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcPartRevno = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcBOMUsage = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcBOMType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcBOM_Alt = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcPartStatusId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcBOMStatusId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcBOMCategory = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcPartGenealogy = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcAssemblyDriven = new DevExpress.XtraTreeList.Columns.TreeListColumn();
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
			this.tlcHasSubsitutePart = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcHasChildren = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcPartLongDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.riibomCategory = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.riibomStatus = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.riicHasDoc = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.riicitemIndicator = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.riiCanView = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.riiHasSubstituePart = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.pnlPartFind = new System.Windows.Forms.Panel();
			this.tsFindTask = new System.Windows.Forms.ToolStrip();
			this.tsmFindClose = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.tsmFindText = new System.Windows.Forms.ToolStripComboBox();
			this.tsmFindIn = new System.Windows.Forms.ToolStripLabel();
			this.tsmFindCriteria = new System.Windows.Forms.ToolStripComboBox();
			this.tsmFind = new System.Windows.Forms.ToolStripButton();
			this.tsmFindPrevious = new System.Windows.Forms.ToolStripButton();
			this.tsmFindClear = new System.Windows.Forms.ToolStripButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.gpbHdr = new System.Windows.Forms.GroupBox();
			this.cboBomType = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.btnBomUsage = new System.Windows.Forms.Button();
			this.btnBrowsePartNo = new System.Windows.Forms.Button();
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
			this.tsActions.SuspendLayout();
			this.cmnuBOMItemMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nbcBOM)).BeginInit();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtlBOM)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.riibomCategory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.riibomStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.riicHasDoc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.riicitemIndicator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.riiCanView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.riiHasSubstituePart)).BeginInit();
			this.pnlPartFind.SuspendLayout();
			this.tsFindTask.SuspendLayout();
			this.panel1.SuspendLayout();
			this.gpbHdr.SuspendLayout();
			this.SuspendLayout();
			// 
			// tsActions
			// 
			this.tsActions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNew,
            this.tsbOpen,
            this.toolStripSeparator7,
            this.tsbSave,
            this.tsbEdit,
            this.toolStripSeparator10,
            this.tsbRemove,
            this.btnOptions,
            this.tsbRefresh,
            this.toolStripSeparator8,
            this.tsbClear,
            this.tsbClose,
            this.tsbBtnClose,
            this.tsbRestore,
            this.tsbMinimise,
            this.tsbHelp});
			resources.ApplyResources(this.tsActions, "tsActions");
			this.tsActions.Name = "tsActions";
			this.tsActions.TabStop = true;
			this.tsActions.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsActions_ItemClicked);
			// 
			// tsbNew
			// 
			resources.ApplyResources(this.tsbNew, "tsbNew");
			this.tsbNew.Name = "tsbNew";
			this.tsbNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// tsbOpen
			// 
			resources.ApplyResources(this.tsbOpen, "tsbOpen");
			this.tsbOpen.Name = "tsbOpen";
			this.tsbOpen.ButtonClick += new System.EventHandler(this.tsbOpen_ButtonClick);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
			// 
			// tsbSave
			// 
			resources.ApplyResources(this.tsbSave, "tsbSave");
			this.tsbSave.Name = "tsbSave";
			this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
			// 
			// tsbEdit
			// 
			resources.ApplyResources(this.tsbEdit, "tsbEdit");
			this.tsbEdit.Name = "tsbEdit";
			this.tsbEdit.Click += new System.EventHandler(this.tsbEdit_Click);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
			// 
			// tsbRemove
			// 
			resources.ApplyResources(this.tsbRemove, "tsbRemove");
			this.tsbRemove.Name = "tsbRemove";
			this.tsbRemove.Click += new System.EventHandler(this.tsbRemove_Click);
			// 
			// btnOptions
			// 
			this.btnOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmViews});
			resources.ApplyResources(this.btnOptions, "btnOptions");
			this.btnOptions.Name = "btnOptions";
			// 
			// tsmViews
			// 
			this.tsmViews.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmCustomViews,
            this.tsmChooseColumns,
            this.toolStripMenuItem1,
            this.tsmNormalView,
            this.tsmCmprhnsvVw});
			this.tsmViews.Name = "tsmViews";
			resources.ApplyResources(this.tsmViews, "tsmViews");
			// 
			// tsmCustomViews
			// 
			this.tsmCustomViews.Name = "tsmCustomViews";
			resources.ApplyResources(this.tsmCustomViews, "tsmCustomViews");
			this.tsmCustomViews.Click += new System.EventHandler(this.tsmCustomViews_Click);
			// 
			// tsmChooseColumns
			// 
			this.tsmChooseColumns.Name = "tsmChooseColumns";
			resources.ApplyResources(this.tsmChooseColumns, "tsmChooseColumns");
			this.tsmChooseColumns.Click += new System.EventHandler(this.tsmChooseColumns_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
			// 
			// tsmNormalView
			// 
			resources.ApplyResources(this.tsmNormalView, "tsmNormalView");
			this.tsmNormalView.Name = "tsmNormalView";
			this.tsmNormalView.Click += new System.EventHandler(this.tsmNormalView_Click);
			// 
			// tsmCmprhnsvVw
			// 
			this.tsmCmprhnsvVw.Name = "tsmCmprhnsvVw";
			resources.ApplyResources(this.tsmCmprhnsvVw, "tsmCmprhnsvVw");
			this.tsmCmprhnsvVw.Click += new System.EventHandler(this.tsmCmprhnsvVw_Click);
			// 
			// tsbRefresh
			// 
			resources.ApplyResources(this.tsbRefresh, "tsbRefresh");
			this.tsbRefresh.Name = "tsbRefresh";
			this.tsbRefresh.Click += new System.EventHandler(this.tsbRefresh_Click);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
			// 
			// tsbClear
			// 
			resources.ApplyResources(this.tsbClear, "tsbClear");
			this.tsbClear.Name = "tsbClear";
			this.tsbClear.Click += new System.EventHandler(this.tsbClear_Click);
			// 
			// tsbClose
			// 
			resources.ApplyResources(this.tsbClose, "tsbClose");
			this.tsbClose.Name = "tsbClose";
			this.tsbClose.Click += new System.EventHandler(this.tsbClose_Click);
			// 
			// tsbBtnClose
			// 
			this.tsbBtnClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tsbBtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbBtnClose, "tsbBtnClose");
			this.tsbBtnClose.Name = "tsbBtnClose";
			this.tsbBtnClose.Click += new System.EventHandler(this.tsbBtnClose_Click);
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
			// tsbHelp
			// 
			resources.ApplyResources(this.tsbHelp, "tsbHelp");
			this.tsbHelp.Name = "tsbHelp";
			this.tsbHelp.Click += new System.EventHandler(this.tsbHelp_Click);
			// 
			// navBarGroup2
			// 
			resources.ApplyResources(this.navBarGroup2, "navBarGroup2");
			this.navBarGroup2.Expanded = true;
			this.navBarGroup2.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
			this.navBarGroup2.Name = "navBarGroup2";
			// 
			// navBarGroup1
			// 
			resources.ApplyResources(this.navBarGroup1, "navBarGroup1");
			this.navBarGroup1.Expanded = true;
			this.navBarGroup1.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
			this.navBarGroup1.Name = "navBarGroup1";
			// 
			// navBarItem2
			// 
			resources.ApplyResources(this.navBarItem2, "navBarItem2");
			this.navBarItem2.Name = "navBarItem2";
			// 
			// cmnuBOMItemMenu
			// 
			this.cmnuBOMItemMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmExpand,
            this.tsmCollapse,
            this.tsmRefresh,
            this.toolStripSeparator13,
            this.tsmAddItem,
            this.cmnuiaddDocumentM,
            this.tsmassignBOM,
            this.tsmEditBOM,
            this.tsmAddFO,
            this.tsmRemoveItem,
            this.toolStripSeparator12,
            this.tsmCopy,
            this.tsmPaste,
            this.tssSep1,
            this.tsmWorkflow,
            this.toolStripSeparator24,
            this.tsmPartProperties,
            this.tsmItemDetails,
            this.tsmBOMProperties,
            this.toolStripMenuItem2,
            this.tsmMapItems,
            this.tsmExportToExcel,
            this.cmnuiunformattedExportExcel,
            this.tsmCompleteBOM,
            this.tsmRevoke,
            this.tsmReviseBOM,
            this.tsmReleaseBOM,
            this.tsmFastTrackRevision});
			this.cmnuBOMItemMenu.Name = "cmnuTasks";
			resources.ApplyResources(this.cmnuBOMItemMenu, "cmnuBOMItemMenu");
			this.cmnuBOMItemMenu.Opening += new System.ComponentModel.CancelEventHandler(this.cmnuBOMItemMenu_Opening);
			// 
			// tsmExpand
			// 
			resources.ApplyResources(this.tsmExpand, "tsmExpand");
			this.tsmExpand.Name = "tsmExpand";
			this.tsmExpand.Click += new System.EventHandler(this.tsmExpand_Click);
			// 
			// tsmCollapse
			// 
			resources.ApplyResources(this.tsmCollapse, "tsmCollapse");
			this.tsmCollapse.Name = "tsmCollapse";
			this.tsmCollapse.Click += new System.EventHandler(this.tsmCollapse_Click);
			// 
			// tsmRefresh
			// 
			resources.ApplyResources(this.tsmRefresh, "tsmRefresh");
			this.tsmRefresh.Name = "tsmRefresh";
			this.tsmRefresh.Click += new System.EventHandler(this.tsmRefresh_Click);
			// 
			// toolStripSeparator13
			// 
			this.toolStripSeparator13.Name = "toolStripSeparator13";
			resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
			// 
			// tsmAddItem
			// 
			resources.ApplyResources(this.tsmAddItem, "tsmAddItem");
			this.tsmAddItem.Name = "tsmAddItem";
			this.tsmAddItem.Click += new System.EventHandler(this.tsmAddItem_Click);
			// 
			// cmnuiaddDocumentM
			// 
			this.cmnuiaddDocumentM.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnuirefer,
            this.cmnuilink});
			this.cmnuiaddDocumentM.Image = global::BOM.Properties.Resources.cmnuAdd_Image;
			this.cmnuiaddDocumentM.Name = "cmnuiaddDocumentM";
			resources.ApplyResources(this.cmnuiaddDocumentM, "cmnuiaddDocumentM");
			// 
			// cmnuirefer
			// 
			this.cmnuirefer.Name = "cmnuirefer";
			resources.ApplyResources(this.cmnuirefer, "cmnuirefer");
			this.cmnuirefer.Click += new System.EventHandler(this.cmnuirefer_Click);
			// 
			// cmnuilink
			// 
			this.cmnuilink.Name = "cmnuilink";
			resources.ApplyResources(this.cmnuilink, "cmnuilink");
			this.cmnuilink.Click += new System.EventHandler(this.cmnuilink_Click);
			// 
			// tsmassignBOM
			// 
			resources.ApplyResources(this.tsmassignBOM, "tsmassignBOM");
			this.tsmassignBOM.Name = "tsmassignBOM";
			this.tsmassignBOM.Click += new System.EventHandler(this.tsmassignBOM_Click);
			// 
			// tsmEditBOM
			// 
			resources.ApplyResources(this.tsmEditBOM, "tsmEditBOM");
			this.tsmEditBOM.Name = "tsmEditBOM";
			this.tsmEditBOM.Click += new System.EventHandler(this.tsmEditBOM_Click);
			// 
			// tsmAddFO
			// 
			resources.ApplyResources(this.tsmAddFO, "tsmAddFO");
			this.tsmAddFO.Image = global::BOM.Properties.Resources.FO_16;
			this.tsmAddFO.Name = "tsmAddFO";
			this.tsmAddFO.Click += new System.EventHandler(this.tsmAddFO_Click);
			// 
			// tsmRemoveItem
			// 
			resources.ApplyResources(this.tsmRemoveItem, "tsmRemoveItem");
			this.tsmRemoveItem.Name = "tsmRemoveItem";
			this.tsmRemoveItem.Click += new System.EventHandler(this.tsmRemoveItem_Click);
			// 
			// toolStripSeparator12
			// 
			this.toolStripSeparator12.Name = "toolStripSeparator12";
			resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
			// 
			// tsmCopy
			// 
			resources.ApplyResources(this.tsmCopy, "tsmCopy");
			this.tsmCopy.Name = "tsmCopy";
			this.tsmCopy.Click += new System.EventHandler(this.tsmCopy_Click);
			// 
			// tsmPaste
			// 
			resources.ApplyResources(this.tsmPaste, "tsmPaste");
			this.tsmPaste.Name = "tsmPaste";
			this.tsmPaste.Click += new System.EventHandler(this.tsmPaste_Click);
			// 
			// tssSep1
			// 
			this.tssSep1.Name = "tssSep1";
			resources.ApplyResources(this.tssSep1, "tssSep1");
			// 
			// tsmWorkflow
			// 
			resources.ApplyResources(this.tsmWorkflow, "tsmWorkflow");
			this.tsmWorkflow.Name = "tsmWorkflow";
			// 
			// toolStripSeparator24
			// 
			this.toolStripSeparator24.Name = "toolStripSeparator24";
			resources.ApplyResources(this.toolStripSeparator24, "toolStripSeparator24");
			// 
			// tsmPartProperties
			// 
			resources.ApplyResources(this.tsmPartProperties, "tsmPartProperties");
			this.tsmPartProperties.Name = "tsmPartProperties";
			this.tsmPartProperties.Click += new System.EventHandler(this.tsmPartProperties_Click);
			// 
			// tsmItemDetails
			// 
			resources.ApplyResources(this.tsmItemDetails, "tsmItemDetails");
			this.tsmItemDetails.Name = "tsmItemDetails";
			this.tsmItemDetails.Click += new System.EventHandler(this.tsmItemDetails_Click);
			// 
			// tsmBOMProperties
			// 
			resources.ApplyResources(this.tsmBOMProperties, "tsmBOMProperties");
			this.tsmBOMProperties.Name = "tsmBOMProperties";
			this.tsmBOMProperties.Click += new System.EventHandler(this.tsmBOMProperties_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
			// 
			// tsmMapItems
			// 
			resources.ApplyResources(this.tsmMapItems, "tsmMapItems");
			this.tsmMapItems.Name = "tsmMapItems";
			this.tsmMapItems.Click += new System.EventHandler(this.tsmMapItems_Click);
			// 
			// tsmExportToExcel
			// 
			this.tsmExportToExcel.Image = global::BOM.Properties.Resources.nbiExportExcel_SmallImage;
			this.tsmExportToExcel.Name = "tsmExportToExcel";
			resources.ApplyResources(this.tsmExportToExcel, "tsmExportToExcel");
			this.tsmExportToExcel.Click += new System.EventHandler(this.tsmExportToExcel_Click);
			// 
			// cmnuiunformattedExportExcel
			// 
			this.cmnuiunformattedExportExcel.Image = global::BOM.Properties.Resources.nbiExportTocsv_SmallImage;
			this.cmnuiunformattedExportExcel.Name = "cmnuiunformattedExportExcel";
			resources.ApplyResources(this.cmnuiunformattedExportExcel, "cmnuiunformattedExportExcel");
			this.cmnuiunformattedExportExcel.Click += new System.EventHandler(this.cmnuiunformattedExportExcel_Click);
			// 
			// tsmCompleteBOM
			// 
			resources.ApplyResources(this.tsmCompleteBOM, "tsmCompleteBOM");
			this.tsmCompleteBOM.Name = "tsmCompleteBOM";
			this.tsmCompleteBOM.Click += new System.EventHandler(this.tsmCompleteBOM_Click);
			// 
			// tsmRevoke
			// 
			this.tsmRevoke.Name = "tsmRevoke";
			resources.ApplyResources(this.tsmRevoke, "tsmRevoke");
			this.tsmRevoke.Click += new System.EventHandler(this.tsmRevoke_Click);
			// 
			// tsmReviseBOM
			// 
			resources.ApplyResources(this.tsmReviseBOM, "tsmReviseBOM");
			this.tsmReviseBOM.Name = "tsmReviseBOM";
			this.tsmReviseBOM.Click += new System.EventHandler(this.tsmReviseBOM_Click);
			// 
			// tsmReleaseBOM
			// 
			resources.ApplyResources(this.tsmReleaseBOM, "tsmReleaseBOM");
			this.tsmReleaseBOM.Name = "tsmReleaseBOM";
			this.tsmReleaseBOM.Click += new System.EventHandler(this.tsmReleaseBOM_Click);
			// 
			// tsmFastTrackRevision
			// 
			resources.ApplyResources(this.tsmFastTrackRevision, "tsmFastTrackRevision");
			this.tsmFastTrackRevision.Name = "tsmFastTrackRevision";
			this.tsmFastTrackRevision.Click += new System.EventHandler(this.tsmFastTrackRevision_Click);
			// 
			// splitContainer1
			// 
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.nbcBOM);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.panel2);
			this.splitContainer1.Panel2.Controls.Add(this.pnlPartFind);
			this.splitContainer1.Panel2.Controls.Add(this.panel1);
			// 
			// nbcBOM
			// 
			this.nbcBOM.ActiveGroup = this.xnbgBOMOperations;
			this.nbcBOM.ContentButtonHint = null;
			resources.ApplyResources(this.nbcBOM, "nbcBOM");
			this.nbcBOM.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.xnbgBOMOperations,
            this.xnbgItemOperations,
            this.xnbgWorkFlowDetails,
            this.xnbgImportExport,
            this.xnbgReports,
            this.xnbgOthers});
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
            this.nbiRefresh,
            this.navBarItem12,
            this.nbiBOMInformation,
            this.nbiShowWF,
            this.navBarItem41,
            this.nbiCompletion,
            this.nbiExpand,
            this.nbiCollapse,
            this.nbiCompletionAll,
            this.nbiAddItem,
            this.nbiInsert,
            this.nbiCopy,
            this.nbiPaste,
            this.nbiItemDetails,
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
            this.nbiValidate,
            this.nbiExpandAll,
            this.nbiCollapseAll,
            this.nbiEditBOM,
            this.nbiReleaseAll,
            this.nbiGeneratedBOM,
            this.nbiRelatedStandardBOM,
            this.navBarItem4,
            this.nbiExportTocsv,
            this.nbiBuildBom,
            this.nbiBOMProperties,
            this.nbiFind,
            this.nbiBOMReport,
            this.nabLink,
            this.nabAddrefer,
            this.nbiFastTrackRevision,
            this.nbiRevoke,
            this.nbiSendToPFolder});
			this.nbcBOM.Name = "nbcBOM";
			this.nbcBOM.OptionsNavPane.ExpandedWidth = ((int)(resources.GetObject("resource.ExpandedWidth")));
			this.nbcBOM.View = new DevExpress.XtraNavBar.ViewInfo.XPExplorerBarViewInfoRegistrator();
			this.nbcBOM.Click += new System.EventHandler(this.nbcBOM_Click);
			// 
			// xnbgBOMOperations
			// 
			resources.ApplyResources(this.xnbgBOMOperations, "xnbgBOMOperations");
			this.xnbgBOMOperations.Expanded = true;
			this.xnbgBOMOperations.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
			this.xnbgBOMOperations.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiRefresh),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiValidate),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiCompletion),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiCompletionAll),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiRevoke),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiRelease),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiReleaseAll),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiRevise),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiDeletedItems),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiAltVar),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiRevisions),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiGeneratedBOM),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiRelatedStandardBOM),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiExpandAll),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiCollapseAll),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiFastTrackRevision),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiSendToPFolder)});
			this.xnbgBOMOperations.Name = "xnbgBOMOperations";
			// 
			// nbiRefresh
			// 
			this.nbiRefresh.CanDrag = false;
			resources.ApplyResources(this.nbiRefresh, "nbiRefresh");
			this.nbiRefresh.Name = "nbiRefresh";
			this.nbiRefresh.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiRefresh_LinkClicked);
			// 
			// nbiValidate
			// 
			this.nbiValidate.CanDrag = false;
			resources.ApplyResources(this.nbiValidate, "nbiValidate");
			this.nbiValidate.Name = "nbiValidate";
			this.nbiValidate.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiValidate_LinkClicked);
			// 
			// nbiCompletion
			// 
			this.nbiCompletion.CanDrag = false;
			resources.ApplyResources(this.nbiCompletion, "nbiCompletion");
			this.nbiCompletion.Name = "nbiCompletion";
			this.nbiCompletion.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiCompletion_LinkClicked);
			// 
			// nbiCompletionAll
			// 
			this.nbiCompletionAll.CanDrag = false;
			resources.ApplyResources(this.nbiCompletionAll, "nbiCompletionAll");
			this.nbiCompletionAll.Name = "nbiCompletionAll";
			this.nbiCompletionAll.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiCompletionAll_LinkClicked);
			// 
			// nbiRevoke
			// 
			resources.ApplyResources(this.nbiRevoke, "nbiRevoke");
			this.nbiRevoke.Name = "nbiRevoke";
			this.nbiRevoke.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiRevoke_LinkClicked);
			// 
			// nbiRelease
			// 
			this.nbiRelease.CanDrag = false;
			resources.ApplyResources(this.nbiRelease, "nbiRelease");
			this.nbiRelease.Name = "nbiRelease";
			this.nbiRelease.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiRelease_LinkClicked);
			// 
			// nbiReleaseAll
			// 
			this.nbiReleaseAll.CanDrag = false;
			resources.ApplyResources(this.nbiReleaseAll, "nbiReleaseAll");
			this.nbiReleaseAll.Name = "nbiReleaseAll";
			this.nbiReleaseAll.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiReleaseAll_LinkClicked);
			// 
			// nbiRevise
			// 
			this.nbiRevise.CanDrag = false;
			resources.ApplyResources(this.nbiRevise, "nbiRevise");
			this.nbiRevise.Name = "nbiRevise";
			this.nbiRevise.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiRevise_LinkClicked);
			// 
			// nbiDeletedItems
			// 
			this.nbiDeletedItems.CanDrag = false;
			resources.ApplyResources(this.nbiDeletedItems, "nbiDeletedItems");
			this.nbiDeletedItems.Name = "nbiDeletedItems";
			this.nbiDeletedItems.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiDeletedItems_LinkClicked);
			// 
			// nbiAltVar
			// 
			this.nbiAltVar.CanDrag = false;
			resources.ApplyResources(this.nbiAltVar, "nbiAltVar");
			this.nbiAltVar.Name = "nbiAltVar";
			this.nbiAltVar.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiAltVar_LinkClicked);
			// 
			// nbiRevisions
			// 
			this.nbiRevisions.CanDrag = false;
			resources.ApplyResources(this.nbiRevisions, "nbiRevisions");
			this.nbiRevisions.Name = "nbiRevisions";
			this.nbiRevisions.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiRevisions_LinkClicked);
			// 
			// nbiGeneratedBOM
			// 
			this.nbiGeneratedBOM.CanDrag = false;
			resources.ApplyResources(this.nbiGeneratedBOM, "nbiGeneratedBOM");
			this.nbiGeneratedBOM.Name = "nbiGeneratedBOM";
			this.nbiGeneratedBOM.Visible = false;
			this.nbiGeneratedBOM.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiGeneratedBOM_LinkClicked);
			// 
			// nbiRelatedStandardBOM
			// 
			this.nbiRelatedStandardBOM.CanDrag = false;
			resources.ApplyResources(this.nbiRelatedStandardBOM, "nbiRelatedStandardBOM");
			this.nbiRelatedStandardBOM.Name = "nbiRelatedStandardBOM";
			this.nbiRelatedStandardBOM.Visible = false;
			this.nbiRelatedStandardBOM.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiRelatedStandardBOM_LinkClicked);
			// 
			// nbiExpandAll
			// 
			this.nbiExpandAll.CanDrag = false;
			resources.ApplyResources(this.nbiExpandAll, "nbiExpandAll");
			this.nbiExpandAll.Name = "nbiExpandAll";
			this.nbiExpandAll.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiExpandAll_LinkClicked);
			// 
			// nbiCollapseAll
			// 
			this.nbiCollapseAll.CanDrag = false;
			resources.ApplyResources(this.nbiCollapseAll, "nbiCollapseAll");
			this.nbiCollapseAll.Name = "nbiCollapseAll";
			this.nbiCollapseAll.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiCollapseAll_LinkClicked);
			// 
			// nbiFastTrackRevision
			// 
			resources.ApplyResources(this.nbiFastTrackRevision, "nbiFastTrackRevision");
			this.nbiFastTrackRevision.Name = "nbiFastTrackRevision";
			this.nbiFastTrackRevision.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiFastTrackRevision_LinkClicked);
			// 
			// nbiSendToPFolder
			// 
			resources.ApplyResources(this.nbiSendToPFolder, "nbiSendToPFolder");
			this.nbiSendToPFolder.Name = "nbiSendToPFolder";
			this.nbiSendToPFolder.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiSendToPFolder_LinkClicked);
			// 
			// xnbgItemOperations
			// 
			resources.ApplyResources(this.xnbgItemOperations, "xnbgItemOperations");
			this.xnbgItemOperations.Expanded = true;
			this.xnbgItemOperations.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
			this.xnbgItemOperations.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiExpand),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiCollapse),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiAddItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nabLink),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nabAddrefer),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiCopy),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiPaste),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiRemoveItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiAssignBOM),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiEditBOM),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiItemDetails),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiPartProp),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiBOMProperties)});
			this.xnbgItemOperations.Name = "xnbgItemOperations";
			// 
			// nbiExpand
			// 
			this.nbiExpand.CanDrag = false;
			resources.ApplyResources(this.nbiExpand, "nbiExpand");
			this.nbiExpand.Name = "nbiExpand";
			this.nbiExpand.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiExpand_LinkClicked);
			// 
			// nbiCollapse
			// 
			this.nbiCollapse.CanDrag = false;
			resources.ApplyResources(this.nbiCollapse, "nbiCollapse");
			this.nbiCollapse.Name = "nbiCollapse";
			this.nbiCollapse.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiCollapse_LinkClicked);
			// 
			// nbiAddItem
			// 
			this.nbiAddItem.CanDrag = false;
			resources.ApplyResources(this.nbiAddItem, "nbiAddItem");
			this.nbiAddItem.Name = "nbiAddItem";
			this.nbiAddItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiAddItem_LinkClicked);
			// 
			// nabLink
			// 
			resources.ApplyResources(this.nabLink, "nabLink");
			this.nabLink.LargeImage = global::BOM.Properties.Resources.cmnuAdd_Image;
			this.nabLink.Name = "nabLink";
			this.nabLink.SmallImage = global::BOM.Properties.Resources.cmnuAdd_Image;
			this.nabLink.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nabLink_LinkClicked);
			// 
			// nabAddrefer
			// 
			resources.ApplyResources(this.nabAddrefer, "nabAddrefer");
			this.nabAddrefer.LargeImage = global::BOM.Properties.Resources.cmnuAdd_Image;
			this.nabAddrefer.Name = "nabAddrefer";
			this.nabAddrefer.SmallImage = global::BOM.Properties.Resources.cmnuAdd_Image;
			this.nabAddrefer.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nabAddrefer_LinkClicked);
			// 
			// nbiCopy
			// 
			this.nbiCopy.CanDrag = false;
			resources.ApplyResources(this.nbiCopy, "nbiCopy");
			this.nbiCopy.Name = "nbiCopy";
			this.nbiCopy.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiCopy_LinkClicked);
			// 
			// nbiPaste
			// 
			this.nbiPaste.CanDrag = false;
			resources.ApplyResources(this.nbiPaste, "nbiPaste");
			this.nbiPaste.Name = "nbiPaste";
			this.nbiPaste.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiPaste_LinkClicked);
			// 
			// nbiRemoveItem
			// 
			this.nbiRemoveItem.CanDrag = false;
			resources.ApplyResources(this.nbiRemoveItem, "nbiRemoveItem");
			this.nbiRemoveItem.Name = "nbiRemoveItem";
			this.nbiRemoveItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiRemoveItem_LinkClicked);
			// 
			// nbiAssignBOM
			// 
			this.nbiAssignBOM.CanDrag = false;
			resources.ApplyResources(this.nbiAssignBOM, "nbiAssignBOM");
			this.nbiAssignBOM.Name = "nbiAssignBOM";
			this.nbiAssignBOM.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiAssignBOM_LinkClicked);
			// 
			// nbiEditBOM
			// 
			this.nbiEditBOM.CanDrag = false;
			resources.ApplyResources(this.nbiEditBOM, "nbiEditBOM");
			this.nbiEditBOM.Name = "nbiEditBOM";
			this.nbiEditBOM.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiEditBOM_LinkClicked);
			// 
			// nbiItemDetails
			// 
			this.nbiItemDetails.CanDrag = false;
			resources.ApplyResources(this.nbiItemDetails, "nbiItemDetails");
			this.nbiItemDetails.Name = "nbiItemDetails";
			this.nbiItemDetails.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiItemDetails_LinkClicked);
			// 
			// nbiPartProp
			// 
			this.nbiPartProp.CanDrag = false;
			resources.ApplyResources(this.nbiPartProp, "nbiPartProp");
			this.nbiPartProp.Name = "nbiPartProp";
			this.nbiPartProp.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiPartProp_LinkClicked);
			// 
			// nbiBOMProperties
			// 
			this.nbiBOMProperties.CanDrag = false;
			resources.ApplyResources(this.nbiBOMProperties, "nbiBOMProperties");
			this.nbiBOMProperties.Name = "nbiBOMProperties";
			this.nbiBOMProperties.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiBOMProperties_LinkClicked);
			// 
			// xnbgWorkFlowDetails
			// 
			resources.ApplyResources(this.xnbgWorkFlowDetails, "xnbgWorkFlowDetails");
			this.xnbgWorkFlowDetails.Expanded = true;
			this.xnbgWorkFlowDetails.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
			this.xnbgWorkFlowDetails.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItem41),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiRoute),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiShow),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiFlush)});
			this.xnbgWorkFlowDetails.Name = "xnbgWorkFlowDetails";
			this.xnbgWorkFlowDetails.Visible = false;
			// 
			// navBarItem41
			// 
			this.navBarItem41.CanDrag = false;
			resources.ApplyResources(this.navBarItem41, "navBarItem41");
			this.navBarItem41.Name = "navBarItem41";
			this.navBarItem41.Visible = false;
			// 
			// nbiRoute
			// 
			this.nbiRoute.CanDrag = false;
			resources.ApplyResources(this.nbiRoute, "nbiRoute");
			this.nbiRoute.Name = "nbiRoute";
			// 
			// nbiShow
			// 
			this.nbiShow.CanDrag = false;
			resources.ApplyResources(this.nbiShow, "nbiShow");
			this.nbiShow.Name = "nbiShow";
			// 
			// nbiFlush
			// 
			this.nbiFlush.CanDrag = false;
			resources.ApplyResources(this.nbiFlush, "nbiFlush");
			this.nbiFlush.Name = "nbiFlush";
			// 
			// xnbgImportExport
			// 
			resources.ApplyResources(this.xnbgImportExport, "xnbgImportExport");
			this.xnbgImportExport.Expanded = true;
			this.xnbgImportExport.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
			this.xnbgImportExport.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiGenerateTemplate),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiImportExcel),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiImportBOM),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiExportExcel),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiExportTocsv),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiBuildBom)});
			this.xnbgImportExport.Name = "xnbgImportExport";
			// 
			// nbiGenerateTemplate
			// 
			this.nbiGenerateTemplate.CanDrag = false;
			resources.ApplyResources(this.nbiGenerateTemplate, "nbiGenerateTemplate");
			this.nbiGenerateTemplate.Name = "nbiGenerateTemplate";
			this.nbiGenerateTemplate.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiGenerateTemplate_LinkClicked);
			// 
			// nbiImportExcel
			// 
			this.nbiImportExcel.CanDrag = false;
			resources.ApplyResources(this.nbiImportExcel, "nbiImportExcel");
			this.nbiImportExcel.Name = "nbiImportExcel";
			this.nbiImportExcel.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiImportExcel_LinkClicked);
			// 
			// nbiImportBOM
			// 
			this.nbiImportBOM.CanDrag = false;
			resources.ApplyResources(this.nbiImportBOM, "nbiImportBOM");
			this.nbiImportBOM.Name = "nbiImportBOM";
			this.nbiImportBOM.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiImportBOM_LinkClicked);
			// 
			// nbiExportExcel
			// 
			this.nbiExportExcel.CanDrag = false;
			resources.ApplyResources(this.nbiExportExcel, "nbiExportExcel");
			this.nbiExportExcel.Name = "nbiExportExcel";
			this.nbiExportExcel.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiExportExcel_LinkClicked);
			// 
			// nbiExportTocsv
			// 
			this.nbiExportTocsv.CanDrag = false;
			resources.ApplyResources(this.nbiExportTocsv, "nbiExportTocsv");
			this.nbiExportTocsv.Name = "nbiExportTocsv";
			this.nbiExportTocsv.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.vbiExportTocsv_LinkClicked);
			// 
			// nbiBuildBom
			// 
			this.nbiBuildBom.CanDrag = false;
			resources.ApplyResources(this.nbiBuildBom, "nbiBuildBom");
			this.nbiBuildBom.Name = "nbiBuildBom";
			this.nbiBuildBom.SmallImage = global::BOM.Properties.Resources._3d16x16;
			this.nbiBuildBom.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiBuildBom_LinkClicked);
			// 
			// xnbgReports
			// 
			resources.ApplyResources(this.xnbgReports, "xnbgReports");
			this.xnbgReports.Expanded = true;
			this.xnbgReports.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
			this.xnbgReports.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiBOMReport)});
			this.xnbgReports.Name = "xnbgReports";
			this.xnbgReports.Visible = false;
			// 
			// nbiBOMReport
			// 
			this.nbiBOMReport.CanDrag = false;
			resources.ApplyResources(this.nbiBOMReport, "nbiBOMReport");
			this.nbiBOMReport.Name = "nbiBOMReport";
			this.nbiBOMReport.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiBOMReport_LinkClicked);
			// 
			// xnbgOthers
			// 
			resources.ApplyResources(this.xnbgOthers, "xnbgOthers");
			this.xnbgOthers.Expanded = true;
			this.xnbgOthers.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
			this.xnbgOthers.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiLegends),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiFind)});
			this.xnbgOthers.Name = "xnbgOthers";
			// 
			// nbiLegends
			// 
			this.nbiLegends.CanDrag = false;
			resources.ApplyResources(this.nbiLegends, "nbiLegends");
			this.nbiLegends.Name = "nbiLegends";
			this.nbiLegends.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiLegends_LinkClicked);
			// 
			// nbiFind
			// 
			this.nbiFind.CanDrag = false;
			resources.ApplyResources(this.nbiFind, "nbiFind");
			this.nbiFind.Name = "nbiFind";
			this.nbiFind.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiFind_LinkClicked);
			// 
			// navBarItem9
			// 
			this.navBarItem9.CanDrag = false;
			resources.ApplyResources(this.navBarItem9, "navBarItem9");
			this.navBarItem9.Name = "navBarItem9";
			// 
			// navBarItem10
			// 
			this.navBarItem10.CanDrag = false;
			resources.ApplyResources(this.navBarItem10, "navBarItem10");
			this.navBarItem10.Name = "navBarItem10";
			// 
			// navBarItem11
			// 
			this.navBarItem11.CanDrag = false;
			resources.ApplyResources(this.navBarItem11, "navBarItem11");
			this.navBarItem11.Name = "navBarItem11";
			// 
			// nbiView
			// 
			this.nbiView.CanDrag = false;
			resources.ApplyResources(this.nbiView, "nbiView");
			this.nbiView.Name = "nbiView";
			// 
			// nbiCopyOut
			// 
			this.nbiCopyOut.CanDrag = false;
			resources.ApplyResources(this.nbiCopyOut, "nbiCopyOut");
			this.nbiCopyOut.Name = "nbiCopyOut";
			// 
			// nbiDetach
			// 
			this.nbiDetach.CanDrag = false;
			resources.ApplyResources(this.nbiDetach, "nbiDetach");
			this.nbiDetach.Name = "nbiDetach";
			// 
			// navBarItem18
			// 
			this.navBarItem18.CanDrag = false;
			resources.ApplyResources(this.navBarItem18, "navBarItem18");
			this.navBarItem18.Name = "navBarItem18";
			// 
			// nbiRevHistory
			// 
			this.nbiRevHistory.CanDrag = false;
			resources.ApplyResources(this.nbiRevHistory, "nbiRevHistory");
			this.nbiRevHistory.Name = "nbiRevHistory";
			// 
			// nbiCheckOut
			// 
			this.nbiCheckOut.CanDrag = false;
			resources.ApplyResources(this.nbiCheckOut, "nbiCheckOut");
			this.nbiCheckOut.Name = "nbiCheckOut";
			// 
			// nbiCheckIn
			// 
			this.nbiCheckIn.CanDrag = false;
			resources.ApplyResources(this.nbiCheckIn, "nbiCheckIn");
			this.nbiCheckIn.Name = "nbiCheckIn";
			// 
			// nbiCancelCheckOut
			// 
			this.nbiCancelCheckOut.CanDrag = false;
			resources.ApplyResources(this.nbiCancelCheckOut, "nbiCancelCheckOut");
			this.nbiCancelCheckOut.Name = "nbiCancelCheckOut";
			// 
			// nbiAddDoc
			// 
			this.nbiAddDoc.CanDrag = false;
			resources.ApplyResources(this.nbiAddDoc, "nbiAddDoc");
			this.nbiAddDoc.Name = "nbiAddDoc";
			// 
			// nbiAdd3DFiles
			// 
			this.nbiAdd3DFiles.CanDrag = false;
			resources.ApplyResources(this.nbiAdd3DFiles, "nbiAdd3DFiles");
			this.nbiAdd3DFiles.Name = "nbiAdd3DFiles";
			// 
			// nbiAssignWFx
			// 
			this.nbiAssignWFx.CanDrag = false;
			resources.ApplyResources(this.nbiAssignWFx, "nbiAssignWFx");
			this.nbiAssignWFx.Name = "nbiAssignWFx";
			// 
			// navBarItem33
			// 
			this.navBarItem33.CanDrag = false;
			resources.ApplyResources(this.navBarItem33, "navBarItem33");
			this.navBarItem33.Name = "navBarItem33";
			// 
			// navBarItem34
			// 
			this.navBarItem34.CanDrag = false;
			resources.ApplyResources(this.navBarItem34, "navBarItem34");
			this.navBarItem34.Name = "navBarItem34";
			this.navBarItem34.Visible = false;
			// 
			// nbiPrintReq
			// 
			this.nbiPrintReq.CanDrag = false;
			resources.ApplyResources(this.nbiPrintReq, "nbiPrintReq");
			this.nbiPrintReq.Name = "nbiPrintReq";
			// 
			// nbiScanReq
			// 
			this.nbiScanReq.CanDrag = false;
			resources.ApplyResources(this.nbiScanReq, "nbiScanReq");
			this.nbiScanReq.Name = "nbiScanReq";
			// 
			// navBarItem12
			// 
			this.navBarItem12.CanDrag = false;
			resources.ApplyResources(this.navBarItem12, "navBarItem12");
			this.navBarItem12.Name = "navBarItem12";
			this.navBarItem12.Visible = false;
			// 
			// nbiBOMInformation
			// 
			this.nbiBOMInformation.CanDrag = false;
			resources.ApplyResources(this.nbiBOMInformation, "nbiBOMInformation");
			this.nbiBOMInformation.Name = "nbiBOMInformation";
			this.nbiBOMInformation.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiBOMInformation_LinkClicked);
			// 
			// nbiShowWF
			// 
			this.nbiShowWF.CanDrag = false;
			resources.ApplyResources(this.nbiShowWF, "nbiShowWF");
			this.nbiShowWF.Name = "nbiShowWF";
			// 
			// nbiInsert
			// 
			this.nbiInsert.CanDrag = false;
			resources.ApplyResources(this.nbiInsert, "nbiInsert");
			this.nbiInsert.Name = "nbiInsert";
			// 
			// navBarItem1
			// 
			this.navBarItem1.CanDrag = false;
			resources.ApplyResources(this.navBarItem1, "navBarItem1");
			this.navBarItem1.Name = "navBarItem1";
			// 
			// navBarItem3
			// 
			this.navBarItem3.CanDrag = false;
			resources.ApplyResources(this.navBarItem3, "navBarItem3");
			this.navBarItem3.Name = "navBarItem3";
			// 
			// navBarItem4
			// 
			this.navBarItem4.CanDrag = false;
			resources.ApplyResources(this.navBarItem4, "navBarItem4");
			this.navBarItem4.Name = "navBarItem4";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.xtlBOM);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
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
            this.tlcItemNo,
            this.tlcItemNoDesc,
            this.tlcSubItemNo,
            this.tlcParentPartId,
            this.tlcParentBOMId,
            this.tlcPartId,
            this.tlcBOMId,
            this.tlcPartDesc,
            this.tlcPartNumber,
            this.tlcPartType,
            this.tlcQty,
            this.tlcUOM,
            this.tlcPartStatusDesc,
            this.tlcbomStatusDesc,
            this.tlcBOMrevno,
            this.tlcPartRevno,
            this.tlcBOMUsage,
            this.tlcBOMType,
            this.tlcBOM_Alt,
            this.tlcPartStatusId,
            this.tlcBOMStatusId,
            this.tlcBOMCategory,
            this.tlcPartGenealogy,
            this.tlcAssemblyDriven,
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
            this.tlcHasSubsitutePart,
            this.tlcHasChildren,
            this.tlcPartLongDesc});
			this.xtlBOM.ContextMenuStrip = this.cmnuBOMItemMenu;
			resources.ApplyResources(this.xtlBOM, "xtlBOM");
			this.xtlBOM.Name = "xtlBOM";
			this.xtlBOM.OptionsBehavior.PopulateServiceColumns = true;
			this.xtlBOM.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.xtlBOM.OptionsSelection.MultiSelect = true;
			this.xtlBOM.OptionsView.AutoWidth = false;
			this.xtlBOM.OptionsView.ShowFocusedFrame = false;
			this.xtlBOM.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riibomCategory,
            this.riibomStatus,
            this.riicHasDoc,
            this.riicitemIndicator,
            this.riiCanView,
            this.riiHasSubstituePart});
			this.xtlBOM.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.xtlBOM_NodeCellStyle);
			this.xtlBOM.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(this.xtlBOM_BeforeExpand);
			this.xtlBOM.AfterExpand += new DevExpress.XtraTreeList.NodeEventHandler(this.xtlBOM_AfterExpand);
			this.xtlBOM.NodeChanged += new DevExpress.XtraTreeList.NodeChangedEventHandler(this.xtlBOM_NodeChanged);
			this.xtlBOM.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.xtlBOM_FocusedNodeChanged);
			this.xtlBOM.SelectionChanged += new System.EventHandler(this.xtlBOM_SelectionChanged);
			this.xtlBOM.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.xtlBOM_MouseDoubleClick);
			// 
			// tlcBOMCategoryId
			// 
			resources.ApplyResources(this.tlcBOMCategoryId, "tlcBOMCategoryId");
			this.tlcBOMCategoryId.FieldName = "BOM_CATEGORY_ID";
			this.tlcBOMCategoryId.Name = "tlcBOMCategoryId";
			this.tlcBOMCategoryId.OptionsColumn.AllowEdit = false;
			this.tlcBOMCategoryId.OptionsColumn.AllowMove = false;
			this.tlcBOMCategoryId.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcBOMCategoryId.OptionsColumn.AllowSort = false;
			this.tlcBOMCategoryId.OptionsColumn.ReadOnly = true;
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
			this.tlcItemIndicator.OptionsColumn.ReadOnly = true;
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
			this.tlcHasDocs.OptionsColumn.ReadOnly = true;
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
			this.tlcDOCPIN.OptionsColumn.ReadOnly = true;
			this.tlcDOCPIN.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcIsDesignDriven
			// 
			resources.ApplyResources(this.tlcIsDesignDriven, "tlcIsDesignDriven");
			this.tlcIsDesignDriven.FieldName = "IS_DESIGN_DRIVEN";
			this.tlcIsDesignDriven.Name = "tlcIsDesignDriven";
			this.tlcIsDesignDriven.OptionsColumn.AllowEdit = false;
			this.tlcIsDesignDriven.OptionsColumn.ReadOnly = true;
			this.tlcIsDesignDriven.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcItemId
			// 
			resources.ApplyResources(this.tlcItemId, "tlcItemId");
			this.tlcItemId.FieldName = "ITEM_ID";
			this.tlcItemId.Name = "tlcItemId";
			this.tlcItemId.OptionsColumn.AllowEdit = false;
			this.tlcItemId.OptionsColumn.ReadOnly = true;
			this.tlcItemId.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcItemNo
			// 
			resources.ApplyResources(this.tlcItemNo, "tlcItemNo");
			this.tlcItemNo.FieldName = "ITEM_NO";
			this.tlcItemNo.Name = "tlcItemNo";
			this.tlcItemNo.OptionsColumn.ReadOnly = true;
			this.tlcItemNo.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcItemNoDesc
			// 
			resources.ApplyResources(this.tlcItemNoDesc, "tlcItemNoDesc");
			this.tlcItemNoDesc.FieldName = "ITEM_NO_DESC";
			this.tlcItemNoDesc.Name = "tlcItemNoDesc";
			this.tlcItemNoDesc.OptionsColumn.ReadOnly = true;
			// 
			// tlcSubItemNo
			// 
			resources.ApplyResources(this.tlcSubItemNo, "tlcSubItemNo");
			this.tlcSubItemNo.FieldName = "SUB_ITEM_NO";
			this.tlcSubItemNo.Name = "tlcSubItemNo";
			this.tlcSubItemNo.OptionsColumn.AllowSort = false;
			this.tlcSubItemNo.OptionsColumn.ReadOnly = true;
			// 
			// tlcParentPartId
			// 
			resources.ApplyResources(this.tlcParentPartId, "tlcParentPartId");
			this.tlcParentPartId.FieldName = "PARENT_PART_ID";
			this.tlcParentPartId.Name = "tlcParentPartId";
			this.tlcParentPartId.OptionsColumn.AllowFocus = false;
			this.tlcParentPartId.OptionsColumn.ReadOnly = true;
			this.tlcParentPartId.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcParentBOMId
			// 
			resources.ApplyResources(this.tlcParentBOMId, "tlcParentBOMId");
			this.tlcParentBOMId.FieldName = "BOM_ID";
			this.tlcParentBOMId.Name = "tlcParentBOMId";
			this.tlcParentBOMId.OptionsColumn.AllowFocus = false;
			this.tlcParentBOMId.OptionsColumn.ReadOnly = true;
			this.tlcParentBOMId.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcPartId
			// 
			resources.ApplyResources(this.tlcPartId, "tlcPartId");
			this.tlcPartId.FieldName = "CHILD_PART_ID";
			this.tlcPartId.Name = "tlcPartId";
			this.tlcPartId.OptionsColumn.AllowFocus = false;
			this.tlcPartId.OptionsColumn.ReadOnly = true;
			this.tlcPartId.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcBOMId
			// 
			resources.ApplyResources(this.tlcBOMId, "tlcBOMId");
			this.tlcBOMId.FieldName = "CHILD_BOM_ID";
			this.tlcBOMId.Name = "tlcBOMId";
			this.tlcBOMId.OptionsColumn.AllowFocus = false;
			this.tlcBOMId.OptionsColumn.ReadOnly = true;
			this.tlcBOMId.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcPartDesc
			// 
			resources.ApplyResources(this.tlcPartDesc, "tlcPartDesc");
			this.tlcPartDesc.FieldName = "PART_DESC";
			this.tlcPartDesc.Name = "tlcPartDesc";
			this.tlcPartDesc.OptionsColumn.ReadOnly = true;
			// 
			// tlcPartNumber
			// 
			resources.ApplyResources(this.tlcPartNumber, "tlcPartNumber");
			this.tlcPartNumber.FieldName = "PART_NO";
			this.tlcPartNumber.Name = "tlcPartNumber";
			this.tlcPartNumber.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcPartNumber.OptionsColumn.AllowSort = false;
			this.tlcPartNumber.OptionsColumn.ReadOnly = true;
			// 
			// tlcPartType
			// 
			resources.ApplyResources(this.tlcPartType, "tlcPartType");
			this.tlcPartType.FieldName = "PART_TYPE_CODE";
			this.tlcPartType.Name = "tlcPartType";
			this.tlcPartType.OptionsColumn.ReadOnly = true;
			// 
			// tlcQty
			// 
			resources.ApplyResources(this.tlcQty, "tlcQty");
			this.tlcQty.FieldName = "DISPLAY_QTY";
			this.tlcQty.Name = "tlcQty";
			this.tlcQty.OptionsColumn.AllowSort = false;
			this.tlcQty.OptionsColumn.ReadOnly = true;
			// 
			// tlcUOM
			// 
			resources.ApplyResources(this.tlcUOM, "tlcUOM");
			this.tlcUOM.FieldName = "UOM";
			this.tlcUOM.Name = "tlcUOM";
			this.tlcUOM.OptionsColumn.AllowSort = false;
			this.tlcUOM.OptionsColumn.ReadOnly = true;
			// 
			// tlcPartStatusDesc
			// 
			resources.ApplyResources(this.tlcPartStatusDesc, "tlcPartStatusDesc");
			this.tlcPartStatusDesc.FieldName = "PART_STATUS_DESC";
			this.tlcPartStatusDesc.Name = "tlcPartStatusDesc";
			this.tlcPartStatusDesc.OptionsColumn.AllowSort = false;
			this.tlcPartStatusDesc.OptionsColumn.ReadOnly = true;
			// 
			// tlcbomStatusDesc
			// 
			resources.ApplyResources(this.tlcbomStatusDesc, "tlcbomStatusDesc");
			this.tlcbomStatusDesc.FieldName = "BOM_STATUS_DESC";
			this.tlcbomStatusDesc.Name = "tlcbomStatusDesc";
			this.tlcbomStatusDesc.OptionsColumn.AllowSort = false;
			this.tlcbomStatusDesc.OptionsColumn.ReadOnly = true;
			// 
			// tlcBOMrevno
			// 
			resources.ApplyResources(this.tlcBOMrevno, "tlcBOMrevno");
			this.tlcBOMrevno.FieldName = "EXTERNAL_REV_NO";
			this.tlcBOMrevno.Name = "tlcBOMrevno";
			this.tlcBOMrevno.OptionsColumn.AllowSort = false;
			this.tlcBOMrevno.OptionsColumn.ReadOnly = true;
			// 
			// tlcPartRevno
			// 
			resources.ApplyResources(this.tlcPartRevno, "tlcPartRevno");
			this.tlcPartRevno.FieldName = "PART_REV_NO";
			this.tlcPartRevno.Name = "tlcPartRevno";
			this.tlcPartRevno.OptionsColumn.AllowSort = false;
			this.tlcPartRevno.OptionsColumn.ReadOnly = true;
			// 
			// tlcBOMUsage
			// 
			resources.ApplyResources(this.tlcBOMUsage, "tlcBOMUsage");
			this.tlcBOMUsage.FieldName = "BOM_USAGE";
			this.tlcBOMUsage.Name = "tlcBOMUsage";
			this.tlcBOMUsage.OptionsColumn.AllowSort = false;
			this.tlcBOMUsage.OptionsColumn.ReadOnly = true;
			// 
			// tlcBOMType
			// 
			resources.ApplyResources(this.tlcBOMType, "tlcBOMType");
			this.tlcBOMType.FieldName = "BOM_TYPE";
			this.tlcBOMType.Name = "tlcBOMType";
			this.tlcBOMType.OptionsColumn.AllowSort = false;
			this.tlcBOMType.OptionsColumn.ReadOnly = true;
			// 
			// tlcBOM_Alt
			// 
			resources.ApplyResources(this.tlcBOM_Alt, "tlcBOM_Alt");
			this.tlcBOM_Alt.FieldName = "BOM_ALT";
			this.tlcBOM_Alt.Name = "tlcBOM_Alt";
			this.tlcBOM_Alt.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcBOM_Alt.OptionsColumn.AllowSort = false;
			this.tlcBOM_Alt.OptionsColumn.ReadOnly = true;
			this.tlcBOM_Alt.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcPartStatusId
			// 
			resources.ApplyResources(this.tlcPartStatusId, "tlcPartStatusId");
			this.tlcPartStatusId.FieldName = "PART_STATUS";
			this.tlcPartStatusId.Name = "tlcPartStatusId";
			this.tlcPartStatusId.OptionsColumn.AllowEdit = false;
			this.tlcPartStatusId.OptionsColumn.ReadOnly = true;
			this.tlcPartStatusId.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcBOMStatusId
			// 
			resources.ApplyResources(this.tlcBOMStatusId, "tlcBOMStatusId");
			this.tlcBOMStatusId.FieldName = "BOM_STATUS";
			this.tlcBOMStatusId.Name = "tlcBOMStatusId";
			this.tlcBOMStatusId.OptionsColumn.AllowEdit = false;
			this.tlcBOMStatusId.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcBOMStatusId.OptionsColumn.AllowSort = false;
			this.tlcBOMStatusId.OptionsColumn.ReadOnly = true;
			this.tlcBOMStatusId.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcBOMCategory
			// 
			resources.ApplyResources(this.tlcBOMCategory, "tlcBOMCategory");
			this.tlcBOMCategory.FieldName = "BOM_CATEGORY_DESC";
			this.tlcBOMCategory.Name = "tlcBOMCategory";
			this.tlcBOMCategory.OptionsColumn.AllowSort = false;
			this.tlcBOMCategory.OptionsColumn.ReadOnly = true;
			// 
			// tlcPartGenealogy
			// 
			resources.ApplyResources(this.tlcPartGenealogy, "tlcPartGenealogy");
			this.tlcPartGenealogy.FieldName = "GENEALOGY_STRING";
			this.tlcPartGenealogy.Name = "tlcPartGenealogy";
			this.tlcPartGenealogy.OptionsColumn.AllowSort = false;
			this.tlcPartGenealogy.OptionsColumn.ReadOnly = true;
			this.tlcPartGenealogy.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcAssemblyDriven
			// 
			resources.ApplyResources(this.tlcAssemblyDriven, "tlcAssemblyDriven");
			this.tlcAssemblyDriven.FieldName = "ASSEMBLY_DRIVEN_STATUS";
			this.tlcAssemblyDriven.Name = "tlcAssemblyDriven";
			this.tlcAssemblyDriven.OptionsColumn.ReadOnly = true;
			// 
			// tlcConfigurableStatus
			// 
			resources.ApplyResources(this.tlcConfigurableStatus, "tlcConfigurableStatus");
			this.tlcConfigurableStatus.FieldName = "CONFIGURABLE_STATUS";
			this.tlcConfigurableStatus.Name = "tlcConfigurableStatus";
			this.tlcConfigurableStatus.OptionsColumn.AllowSort = false;
			this.tlcConfigurableStatus.OptionsColumn.ReadOnly = true;
			// 
			// tlcIsConfig
			// 
			resources.ApplyResources(this.tlcIsConfig, "tlcIsConfig");
			this.tlcIsConfig.FieldName = "IS_CONFIGURABLE";
			this.tlcIsConfig.Name = "tlcIsConfig";
			this.tlcIsConfig.OptionsColumn.ReadOnly = true;
			this.tlcIsConfig.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcCircuitRef
			// 
			resources.ApplyResources(this.tlcCircuitRef, "tlcCircuitRef");
			this.tlcCircuitRef.FieldName = "CIRCUIT_REF";
			this.tlcCircuitRef.Name = "tlcCircuitRef";
			this.tlcCircuitRef.OptionsColumn.AllowSort = false;
			this.tlcCircuitRef.OptionsColumn.ReadOnly = true;
			// 
			// tlcManufacturerPartNo
			// 
			resources.ApplyResources(this.tlcManufacturerPartNo, "tlcManufacturerPartNo");
			this.tlcManufacturerPartNo.FieldName = "MANUFACTURER_PART_NO";
			this.tlcManufacturerPartNo.Name = "tlcManufacturerPartNo";
			this.tlcManufacturerPartNo.OptionsColumn.ReadOnly = true;
			// 
			// tlcVarSize1
			// 
			resources.ApplyResources(this.tlcVarSize1, "tlcVarSize1");
			this.tlcVarSize1.FieldName = "VAR_SIZE1";
			this.tlcVarSize1.Name = "tlcVarSize1";
			this.tlcVarSize1.OptionsColumn.AllowSort = false;
			this.tlcVarSize1.OptionsColumn.ReadOnly = true;
			// 
			// tlcVarSize2
			// 
			resources.ApplyResources(this.tlcVarSize2, "tlcVarSize2");
			this.tlcVarSize2.FieldName = "VAR_SIZE2";
			this.tlcVarSize2.Name = "tlcVarSize2";
			this.tlcVarSize2.OptionsColumn.AllowSort = false;
			this.tlcVarSize2.OptionsColumn.ReadOnly = true;
			// 
			// tlcVarSize3
			// 
			resources.ApplyResources(this.tlcVarSize3, "tlcVarSize3");
			this.tlcVarSize3.FieldName = "VAR_SIZE3";
			this.tlcVarSize3.Name = "tlcVarSize3";
			this.tlcVarSize3.OptionsColumn.AllowSort = false;
			this.tlcVarSize3.OptionsColumn.ReadOnly = true;
			// 
			// tlcVarSize4
			// 
			resources.ApplyResources(this.tlcVarSize4, "tlcVarSize4");
			this.tlcVarSize4.FieldName = "VAR_SIZE4";
			this.tlcVarSize4.Name = "tlcVarSize4";
			this.tlcVarSize4.OptionsColumn.AllowSort = false;
			this.tlcVarSize4.OptionsColumn.ReadOnly = true;
			// 
			// tlcVarSize5
			// 
			resources.ApplyResources(this.tlcVarSize5, "tlcVarSize5");
			this.tlcVarSize5.FieldName = "VAR_SIZE5";
			this.tlcVarSize5.Name = "tlcVarSize5";
			this.tlcVarSize5.OptionsColumn.AllowSort = false;
			this.tlcVarSize5.OptionsColumn.ReadOnly = true;
			// 
			// tlcVarSize6
			// 
			resources.ApplyResources(this.tlcVarSize6, "tlcVarSize6");
			this.tlcVarSize6.FieldName = "VAR_SIZE6";
			this.tlcVarSize6.Name = "tlcVarSize6";
			this.tlcVarSize6.OptionsColumn.AllowSort = false;
			this.tlcVarSize6.OptionsColumn.ReadOnly = true;
			// 
			// tlcVarSize7
			// 
			resources.ApplyResources(this.tlcVarSize7, "tlcVarSize7");
			this.tlcVarSize7.FieldName = "VAR_SIZE7";
			this.tlcVarSize7.Name = "tlcVarSize7";
			this.tlcVarSize7.OptionsColumn.AllowSort = false;
			this.tlcVarSize7.OptionsColumn.ReadOnly = true;
			// 
			// tlcVarSize8
			// 
			resources.ApplyResources(this.tlcVarSize8, "tlcVarSize8");
			this.tlcVarSize8.FieldName = "VAR_SIZE8";
			this.tlcVarSize8.Name = "tlcVarSize8";
			this.tlcVarSize8.OptionsColumn.AllowSort = false;
			this.tlcVarSize8.OptionsColumn.ReadOnly = true;
			// 
			// tlcVarSize9
			// 
			resources.ApplyResources(this.tlcVarSize9, "tlcVarSize9");
			this.tlcVarSize9.FieldName = "VAR_SIZE9";
			this.tlcVarSize9.Name = "tlcVarSize9";
			this.tlcVarSize9.OptionsColumn.AllowSort = false;
			this.tlcVarSize9.OptionsColumn.ReadOnly = true;
			// 
			// tlcSourceName
			// 
			resources.ApplyResources(this.tlcSourceName, "tlcSourceName");
			this.tlcSourceName.FieldName = "SOURCE_NAME";
			this.tlcSourceName.Name = "tlcSourceName";
			this.tlcSourceName.OptionsColumn.AllowSort = false;
			this.tlcSourceName.OptionsColumn.ReadOnly = true;
			// 
			// tlcSourceId
			// 
			resources.ApplyResources(this.tlcSourceId, "tlcSourceId");
			this.tlcSourceId.FieldName = "SOURCE_ID";
			this.tlcSourceId.Name = "tlcSourceId";
			this.tlcSourceId.OptionsColumn.ReadOnly = true;
			this.tlcSourceId.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcBOMTypeNoDesc
			// 
			resources.ApplyResources(this.tlcBOMTypeNoDesc, "tlcBOMTypeNoDesc");
			this.tlcBOMTypeNoDesc.FieldName = "BOM_ALT_DESC";
			this.tlcBOMTypeNoDesc.Name = "tlcBOMTypeNoDesc";
			this.tlcBOMTypeNoDesc.OptionsColumn.AllowSort = false;
			this.tlcBOMTypeNoDesc.OptionsColumn.ReadOnly = true;
			// 
			// tlcCanView
			// 
			resources.ApplyResources(this.tlcCanView, "tlcCanView");
			this.tlcCanView.FieldName = "CAN_VIEW";
			this.tlcCanView.Name = "tlcCanView";
			this.tlcCanView.OptionsColumn.AllowMove = false;
			this.tlcCanView.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcCanView.OptionsColumn.AllowSort = false;
			this.tlcCanView.OptionsColumn.ReadOnly = true;
			this.tlcCanView.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcHasSubsitutePart
			// 
			resources.ApplyResources(this.tlcHasSubsitutePart, "tlcHasSubsitutePart");
			this.tlcHasSubsitutePart.FieldName = "HAS_SUBSTITUE_PARTS";
			this.tlcHasSubsitutePart.Name = "tlcHasSubsitutePart";
			this.tlcHasSubsitutePart.OptionsColumn.AllowMove = false;
			this.tlcHasSubsitutePart.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcHasSubsitutePart.OptionsColumn.AllowSort = false;
			this.tlcHasSubsitutePart.OptionsColumn.ReadOnly = true;
			this.tlcHasSubsitutePart.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcHasChildren
			// 
			resources.ApplyResources(this.tlcHasChildren, "tlcHasChildren");
			this.tlcHasChildren.FieldName = "HAS_CHILDREN";
			this.tlcHasChildren.Name = "tlcHasChildren";
			this.tlcHasChildren.OptionsColumn.ReadOnly = true;
			this.tlcHasChildren.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcPartLongDesc
			// 
			resources.ApplyResources(this.tlcPartLongDesc, "tlcPartLongDesc");
			this.tlcPartLongDesc.FieldName = "PART_LONG_DESC";
			this.tlcPartLongDesc.Name = "tlcPartLongDesc";
			this.tlcPartLongDesc.OptionsColumn.AllowEdit = false;
			// 
			// riibomCategory
			// 
			resources.ApplyResources(this.riibomCategory, "riibomCategory");
			this.riibomCategory.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riibomCategory.Buttons"))), resources.GetString("riibomCategory.Buttons1"), ((int)(resources.GetObject("riibomCategory.Buttons2"))), ((bool)(resources.GetObject("riibomCategory.Buttons3"))), ((bool)(resources.GetObject("riibomCategory.Buttons4"))), ((bool)(resources.GetObject("riibomCategory.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("riibomCategory.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("riibomCategory.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), ((DevExpress.Utils.AppearanceObject)(serializableAppearanceObject1)), resources.GetString("riibomCategory.Buttons8"), resources.GetObject("riibomCategory.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("riibomCategory.Buttons10"))), ((bool)(resources.GetObject("riibomCategory.Buttons11"))))});
			this.riibomCategory.Name = "riibomCategory";
			this.riibomCategory.ShowPopupShadow = false;
			// 
			// riibomStatus
			// 
			resources.ApplyResources(this.riibomStatus, "riibomStatus");
			this.riibomStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riibomStatus.Buttons"))), resources.GetString("riibomStatus.Buttons1"), ((int)(resources.GetObject("riibomStatus.Buttons2"))), ((bool)(resources.GetObject("riibomStatus.Buttons3"))), ((bool)(resources.GetObject("riibomStatus.Buttons4"))), ((bool)(resources.GetObject("riibomStatus.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("riibomStatus.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("riibomStatus.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), ((DevExpress.Utils.AppearanceObject)(serializableAppearanceObject2)), resources.GetString("riibomStatus.Buttons8"), resources.GetObject("riibomStatus.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("riibomStatus.Buttons10"))), ((bool)(resources.GetObject("riibomStatus.Buttons11"))))});
			this.riibomStatus.Name = "riibomStatus";
			this.riibomStatus.ShowPopupShadow = false;
			// 
			// riicHasDoc
			// 
			resources.ApplyResources(this.riicHasDoc, "riicHasDoc");
			this.riicHasDoc.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riicHasDoc.Buttons"))), resources.GetString("riicHasDoc.Buttons1"), ((int)(resources.GetObject("riicHasDoc.Buttons2"))), ((bool)(resources.GetObject("riicHasDoc.Buttons3"))), ((bool)(resources.GetObject("riicHasDoc.Buttons4"))), ((bool)(resources.GetObject("riicHasDoc.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("riicHasDoc.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("riicHasDoc.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), ((DevExpress.Utils.AppearanceObject)(serializableAppearanceObject3)), resources.GetString("riicHasDoc.Buttons8"), resources.GetObject("riicHasDoc.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("riicHasDoc.Buttons10"))), ((bool)(resources.GetObject("riicHasDoc.Buttons11"))))});
			this.riicHasDoc.Name = "riicHasDoc";
			this.riicHasDoc.ShowPopupShadow = false;
			// 
			// riicitemIndicator
			// 
			resources.ApplyResources(this.riicitemIndicator, "riicitemIndicator");
			this.riicitemIndicator.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riicitemIndicator.Buttons"))), resources.GetString("riicitemIndicator.Buttons1"), ((int)(resources.GetObject("riicitemIndicator.Buttons2"))), ((bool)(resources.GetObject("riicitemIndicator.Buttons3"))), ((bool)(resources.GetObject("riicitemIndicator.Buttons4"))), ((bool)(resources.GetObject("riicitemIndicator.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("riicitemIndicator.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("riicitemIndicator.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), ((DevExpress.Utils.AppearanceObject)(serializableAppearanceObject4)), resources.GetString("riicitemIndicator.Buttons8"), resources.GetObject("riicitemIndicator.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("riicitemIndicator.Buttons10"))), ((bool)(resources.GetObject("riicitemIndicator.Buttons11"))))});
			this.riicitemIndicator.Name = "riicitemIndicator";
			this.riicitemIndicator.ShowPopupShadow = false;
			// 
			// riiCanView
			// 
			resources.ApplyResources(this.riiCanView, "riiCanView");
			this.riiCanView.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riiCanView.Buttons"))), resources.GetString("riiCanView.Buttons1"), ((int)(resources.GetObject("riiCanView.Buttons2"))), ((bool)(resources.GetObject("riiCanView.Buttons3"))), ((bool)(resources.GetObject("riiCanView.Buttons4"))), ((bool)(resources.GetObject("riiCanView.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("riiCanView.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("riiCanView.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), ((DevExpress.Utils.AppearanceObject)(serializableAppearanceObject5)), resources.GetString("riiCanView.Buttons8"), resources.GetObject("riiCanView.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("riiCanView.Buttons10"))), ((bool)(resources.GetObject("riiCanView.Buttons11"))))});
			this.riiCanView.Name = "riiCanView";
			// 
			// riiHasSubstituePart
			// 
			resources.ApplyResources(this.riiHasSubstituePart, "riiHasSubstituePart");
			this.riiHasSubstituePart.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riiHasSubstituePart.Buttons"))), resources.GetString("riiHasSubstituePart.Buttons1"), ((int)(resources.GetObject("riiHasSubstituePart.Buttons2"))), ((bool)(resources.GetObject("riiHasSubstituePart.Buttons3"))), ((bool)(resources.GetObject("riiHasSubstituePart.Buttons4"))), ((bool)(resources.GetObject("riiHasSubstituePart.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("riiHasSubstituePart.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("riiHasSubstituePart.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), ((DevExpress.Utils.AppearanceObject)(serializableAppearanceObject6)), resources.GetString("riiHasSubstituePart.Buttons8"), resources.GetObject("riiHasSubstituePart.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("riiHasSubstituePart.Buttons10"))), ((bool)(resources.GetObject("riiHasSubstituePart.Buttons11"))))});
			this.riiHasSubstituePart.Name = "riiHasSubstituePart";
			// 
			// pnlPartFind
			// 
			this.pnlPartFind.Controls.Add(this.tsFindTask);
			resources.ApplyResources(this.pnlPartFind, "pnlPartFind");
			this.pnlPartFind.Name = "pnlPartFind";
			// 
			// tsFindTask
			// 
			resources.ApplyResources(this.tsFindTask, "tsFindTask");
			this.tsFindTask.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmFindClose,
            this.toolStripLabel1,
            this.tsmFindText,
            this.tsmFindIn,
            this.tsmFindCriteria,
            this.tsmFind,
            this.tsmFindPrevious,
            this.tsmFindClear});
			this.tsFindTask.Name = "tsFindTask";
			// 
			// tsmFindClose
			// 
			this.tsmFindClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsmFindClose, "tsmFindClose");
			this.tsmFindClose.Name = "tsmFindClose";
			this.tsmFindClose.Click += new System.EventHandler(this.tsmFindClose_Click);
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
			// 
			// tsmFindText
			// 
			this.tsmFindText.Name = "tsmFindText";
			resources.ApplyResources(this.tsmFindText, "tsmFindText");
			this.tsmFindText.Sorted = true;
			// 
			// tsmFindIn
			// 
			this.tsmFindIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			resources.ApplyResources(this.tsmFindIn, "tsmFindIn");
			this.tsmFindIn.Name = "tsmFindIn";
			// 
			// tsmFindCriteria
			// 
			this.tsmFindCriteria.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tsmFindCriteria.Name = "tsmFindCriteria";
			resources.ApplyResources(this.tsmFindCriteria, "tsmFindCriteria");
			this.tsmFindCriteria.Sorted = true;
			// 
			// tsmFind
			// 
			resources.ApplyResources(this.tsmFind, "tsmFind");
			this.tsmFind.Name = "tsmFind";
			this.tsmFind.Click += new System.EventHandler(this.tsmFind_Click);
			// 
			// tsmFindPrevious
			// 
			resources.ApplyResources(this.tsmFindPrevious, "tsmFindPrevious");
			this.tsmFindPrevious.Name = "tsmFindPrevious";
			this.tsmFindPrevious.Click += new System.EventHandler(this.tsmFindPrevious_Click);
			// 
			// tsmFindClear
			// 
			resources.ApplyResources(this.tsmFindClear, "tsmFindClear");
			this.tsmFindClear.Name = "tsmFindClear";
			this.tsmFindClear.Click += new System.EventHandler(this.tsmFindClear_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.gpbHdr);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// gpbHdr
			// 
			this.gpbHdr.Controls.Add(this.cboBomType);
			this.gpbHdr.Controls.Add(this.label2);
			this.gpbHdr.Controls.Add(this.btnBomUsage);
			this.gpbHdr.Controls.Add(this.btnBrowsePartNo);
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
			this.gpbHdr.Enter += new System.EventHandler(this.gpbHdr_Enter);
			// 
			// cboBomType
			// 
			this.cboBomType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBomType.FormattingEnabled = true;
			this.cboBomType.Items.AddRange(new object[] {
            resources.GetString("cboBomType.Items"),
            resources.GetString("cboBomType.Items1")});
			resources.ApplyResources(this.cboBomType, "cboBomType");
			this.cboBomType.Name = "cboBomType";
			this.cboBomType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboBomType_KeyDown);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// btnBomUsage
			// 
			resources.ApplyResources(this.btnBomUsage, "btnBomUsage");
			this.btnBomUsage.Name = "btnBomUsage";
			this.btnBomUsage.UseVisualStyleBackColor = true;
			this.btnBomUsage.Click += new System.EventHandler(this.btnBomUsage_Click);
			// 
			// btnBrowsePartNo
			// 
			resources.ApplyResources(this.btnBrowsePartNo, "btnBrowsePartNo");
			this.btnBrowsePartNo.Name = "btnBrowsePartNo";
			this.btnBrowsePartNo.UseVisualStyleBackColor = true;
			this.btnBrowsePartNo.Click += new System.EventHandler(this.btnBrowsePartNo_Click);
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
			this.txtAlternate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAlternate_KeyDown);
			this.txtAlternate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAlternate_KeyPress);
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
			this.txtParentPartNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtParentPartNo_KeyDown);
			this.txtParentPartNo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtParentPartNo_KeyUp);
			this.txtParentPartNo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txtParentPartNo_MouseUp);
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
			// frmBOMExplorer
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.tsActions);
			this.KeyPreview = true;
			this.Name = "frmBOMExplorer";
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmBOMExplorer_FormClosing);
			this.Load += new System.EventHandler(this.frmBOMExplorer_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmBOMExplorer_KeyDown);
			this.Resize += new System.EventHandler(this.frmBOMExplorer_Resize);
			this.tsActions.ResumeLayout(false);
			this.tsActions.PerformLayout();
			this.cmnuBOMItemMenu.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nbcBOM)).EndInit();
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.xtlBOM)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.riibomCategory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.riibomStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.riicHasDoc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.riicitemIndicator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.riiCanView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.riiHasSubstituePart)).EndInit();
			this.pnlPartFind.ResumeLayout(false);
			this.pnlPartFind.PerformLayout();
			this.tsFindTask.ResumeLayout(false);
			this.tsFindTask.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.gpbHdr.ResumeLayout(false);
			this.gpbHdr.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
