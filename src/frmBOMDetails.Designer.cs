namespace BOM
{
    public partial class frmBOMDetails : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBOMDetails));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.nbcItems = new DevExpress.XtraNavBar.NavBarControl();
            this.nbgPart = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbiPartdetails = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiEditBOM = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiRevise = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiFastTrackRevise = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiSendToPFolder = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.lnkMoreBOMInfo = new System.Windows.Forms.LinkLabel();
            this.lblPartDesc = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblQty = new System.Windows.Forms.Label();
            this.lblUOM = new System.Windows.Forms.Label();
            this.lblRevno = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.lblAternateNo = new System.Windows.Forms.Label();
            this.lblAlterCaption = new System.Windows.Forms.Label();
            this.lblPPartNo = new System.Windows.Forms.Label();
            this.lblUsage = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.nbgWorkflow = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbiRoute = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiShowWF = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiFlushWF = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiReassignResource = new DevExpress.XtraNavBar.NavBarItem();
            this.nbgInformation = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbiHelp = new DevExpress.XtraNavBar.NavBarItem();
            this.nbgParentPartInfo = new DevExpress.XtraNavBar.NavBarGroup();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tbGeneral = new System.Windows.Forms.TabControl();
            this.tpBOMView = new System.Windows.Forms.TabPage();
            this.xtlBOM = new DevExpress.XtraTreeList.TreeList();
            this.tlcItemNODesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcSubItemNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcItemCategory = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcPartNumber = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcPartDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcPartGenealogy = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcQty = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcPartUOM = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcItemNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcItemID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tpDocuments = new System.Windows.Forms.TabPage();
            this.pnlDocuments = new System.Windows.Forms.Panel();
            this.pnlDocument = new System.Windows.Forms.Panel();
            this.gdcDoc = new DevExpress.XtraGrid.GridControl();
            this.cmnuDocuments = new System.Windows.Forms.ContextMenuStrip();
            this.cmnuishowDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuiaddLinked = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuiaddReferred = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmnuiAttachments = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuimarkups = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuicommentFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuiclientComments = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuisquadCheckComment = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuispecterFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cmnuidetach = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuidelete = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuicheckOut = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuicheckIn = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuireplace = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuicopyOut = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuiview = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmOpenWith = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.cmnuireviseForMinorChanges = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuireviseForMajorChanges = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.cmnuiassignWorkflow = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuishowWorkflow = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuiflushWorkflow = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuiupdateDocumentDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.gvMainDoc = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcRelation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcFileIcons = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riImgCmbo = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imgFileIcons = new System.Windows.Forms.ImageList();
            this.gcRefNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcDescr = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcSheetNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdclNoSheets = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdSheetSize = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdDocStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcRevisionNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdclSHEET_SIZE = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdcolIDOC_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdLINK_TYPE = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riDocStatus = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.tpCircuitReference = new System.Windows.Forms.TabPage();
            this.grbCircuitRef = new System.Windows.Forms.GroupBox();
            this.xtlCircuitref = new DevExpress.XtraTreeList.TreeList();
            this.tlcSlno = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcCircuitRef = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.label16 = new System.Windows.Forms.Label();
            this.txtCircuitRef = new System.Windows.Forms.TextBox();
            this.tpVariableItems = new System.Windows.Forms.TabPage();
            this.pnlVar = new System.Windows.Forms.Panel();
            this.grbVariableItems = new System.Windows.Forms.GroupBox();
            this.btnbrowseShape = new System.Windows.Forms.Button();
            this.btnWeightUOM = new System.Windows.Forms.Button();
            this.grdDimension = new DevExpress.XtraGrid.GridControl();
            this.grvVariableItems = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcAttribute = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcFieldName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riValue1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.riValue2 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.riValue3 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.riValue4 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.riValue5 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.riValue6 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.riValue7 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.riValue8 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.riValue9 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.btnCalc = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtWeightUOM = new System.Windows.Forms.TextBox();
            this.txtItemQty = new System.Windows.Forms.TextBox();
            this.txtGrossWeight = new System.Windows.Forms.TextBox();
            this.txtWeight = new System.Windows.Forms.TextBox();
            this.txtFormula = new System.Windows.Forms.TextBox();
            this.txtShape = new System.Windows.Forms.TextBox();
            this.tpTextItems = new System.Windows.Forms.TabPage();
            this.grbTextItems = new System.Windows.Forms.GroupBox();
            this.lblTextItem1 = new System.Windows.Forms.Label();
            this.txtText2 = new System.Windows.Forms.TextBox();
            this.txtText1 = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tpUOMDetails = new System.Windows.Forms.TabPage();
            this.pnlConversionType = new System.Windows.Forms.Panel();
            this.xtlUOMDetails = new DevExpress.XtraTreeList.TreeList();
            this.tlcConversionType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcInputQty = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcInputUOM = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcConversionFormula = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcConversionFactor = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcConversionQty = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcConversionUOM = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tpSubstitute = new System.Windows.Forms.TabPage();
            this.pnlSubstitutePanel = new System.Windows.Forms.Panel();
            this.spcSubtituteParts = new System.Windows.Forms.SplitContainer();
            this.xtlSubstitutePart = new DevExpress.XtraTreeList.TreeList();
            this.tlcAltPartNumber = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcAltPartDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcRemarks = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcPartID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnEditAltPart = new System.Windows.Forms.Button();
            this.btnRemoveAltPart = new System.Windows.Forms.Button();
            this.btnAddAltPart = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.tbSource = new System.Windows.Forms.TabPage();
            this.pnlSourceVendors = new System.Windows.Forms.Panel();
            this.btnBrowseSourse = new System.Windows.Forms.Button();
            this.label30 = new System.Windows.Forms.Label();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.xtlVendors = new DevExpress.XtraTreeList.TreeList();
            this.tlcPriority = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcVendors = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcVendorRemarks = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnRemoveVendor = new System.Windows.Forms.Button();
            this.btnAssign = new System.Windows.Forms.Button();
            this.txtSource = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.tpCustomProperties = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.xtlProperty = new DevExpress.XtraTreeList.TreeList();
            this.clmClass = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.clmProperty = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.clmValue = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.clmMandatory = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.chkIsMandatory = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.treeListColumn13 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.chkHasLov = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.clmCanView = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.chkCanView = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.clmCanEdit = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.chkCanModify = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.tclData_type = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tclCL_ID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tclCH_ID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcIsObsolete = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.chkCanAdd = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.riTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.riNumberEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.riDateEdit = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.riButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.tpItemCustomProperties = new System.Windows.Forms.TabPage();
            this.panel6 = new System.Windows.Forms.Panel();
            this.grbBasicDtl = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.txtWeightMeasuredIn = new System.Windows.Forms.TextBox();
            this.lblWeightMeasuredIn = new System.Windows.Forms.Label();
            this.txtTotalWeight = new System.Windows.Forms.TextBox();
            this.lblTotalWeight = new System.Windows.Forms.Label();
            this.txtUnitWeight = new System.Windows.Forms.TextBox();
            this.lblUnitWeight = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.rbNewPart = new System.Windows.Forms.RadioButton();
            this.rbExistingPart = new System.Windows.Forms.RadioButton();
            this.label14 = new System.Windows.Forms.Label();
            this.pnlItemIndicator = new System.Windows.Forms.Panel();
            this.rbStandard = new System.Windows.Forms.RadioButton();
            this.rbAlternate = new System.Windows.Forms.RadioButton();
            this.rbOptional = new System.Windows.Forms.RadioButton();
            this.chkAsReqd = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnPartGenealogy = new System.Windows.Forms.Button();
            this.xtlGenealogy = new DevExpress.XtraTreeList.TreeList();
            this.tlcGenoKey = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcParentGenoyKey = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcLevelNumber = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcObject = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcLevelCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcLevelDescr = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcLevelDispString = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.btnPartBrowse = new System.Windows.Forms.Button();
            this.cboItemCategory = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblBaseQty = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtIncrement = new System.Windows.Forms.TextBox();
            this.txtSubItemNo = new System.Windows.Forms.TextBox();
            this.txtUOM = new System.Windows.Forms.TextBox();
            this.txtQty = new System.Windows.Forms.TextBox();
            this.txtPartDesc = new System.Windows.Forms.TextBox();
            this.txtPartNo = new System.Windows.Forms.TextBox();
            this.txtItemNumber = new System.Windows.Forms.TextBox();
            this.splitContainer6 = new System.Windows.Forms.SplitContainer();
            this.panel12 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.xtlPredecessors = new DevExpress.XtraTreeList.TreeList();
            this.tlcPtaskid = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcPtaskname = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcPlinkmode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcTaskCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcLag = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.riicPlinkmode = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.xtlProjectTeam = new DevExpress.XtraTreeList.TreeList();
            this.tlcWBSpermission = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcGroup = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panel18 = new System.Windows.Forms.Panel();
            this.btnAddUsers = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.btnRemovePrjTeam = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnApply = new System.Windows.Forms.Button();
            this.panel17 = new System.Windows.Forms.Panel();
            this.gridView10 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView11 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView12 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.gridView9 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView13 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView14 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView15 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gdcDocumentCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdcDocumentType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdcDocumentNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdcRevisionNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdcDocumentDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdcSheetNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdcFile = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdcFileType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rpiImages = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.gdcChekINOUT = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView7 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView5 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView6 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel24 = new System.Windows.Forms.Panel();
            this.btnAddBoard = new System.Windows.Forms.Button();
            this.btnBoardDetails = new System.Windows.Forms.Button();
            this.btnRemoveBoard = new System.Windows.Forms.Button();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcCustomerApprovalCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcFirstAnticipated = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcCustomercode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtlAM = new DevExpress.XtraTreeList.TreeList();
            this.tlcApprovalCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcRevisionRequired = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtlBoard = new DevExpress.XtraTreeList.TreeList();
            this.tlcBoardName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcNextSerialNumber = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panel23 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.label53 = new System.Windows.Forms.Label();
            this.tableLayoutPanel17 = new System.Windows.Forms.TableLayoutPanel();
            this.xtlRefO = new DevExpress.XtraTreeList.TreeList();
            this.tlcOrderNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcOrderDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panel26 = new System.Windows.Forms.Panel();
            this.btnGotoNew = new System.Windows.Forms.Button();
            this.tableLayoutPanel16 = new System.Windows.Forms.TableLayoutPanel();
            this.label55 = new System.Windows.Forms.Label();
            this.xtlRO = new DevExpress.XtraTreeList.TreeList();
            this.tlcRefOrderNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcOrderName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.btnGoto = new System.Windows.Forms.Button();
            this.panel27 = new System.Windows.Forms.Panel();
            this.txtNotes = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.tableLayoutPanel15 = new System.Windows.Forms.TableLayoutPanel();
            this.panel25 = new System.Windows.Forms.Panel();
            this.btnDelete = new System.Windows.Forms.Button();
            this.label54 = new System.Windows.Forms.Label();
            this.tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel14 = new System.Windows.Forms.TableLayoutPanel();
            this.txtRevisionSeries = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.btnSelectRevSeries = new System.Windows.Forms.Button();
            this.nudManHourRate = new System.Windows.Forms.NumericUpDown();
            this.nudPercentageWork = new System.Windows.Forms.NumericUpDown();
            this.nudAgeingDays = new System.Windows.Forms.NumericUpDown();
            this.label25 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.xtlSystem = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcPartDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcSystemidentifier = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcGroupDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcUOM = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcQuantity = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcStructureId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcVendorList = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcSystemResources = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panel20 = new System.Windows.Forms.Panel();
            this.btnAddSystem = new System.Windows.Forms.Button();
            this.btnStructureDetails = new System.Windows.Forms.Button();
            this.btnRemoveSystem = new System.Windows.Forms.Button();
            this.lblCostPerHr = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.txtWBSDescription = new System.Windows.Forms.TextBox();
            this.txtWBSCode = new System.Windows.Forms.TextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.panel19 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.btnRemoveTransmittal = new System.Windows.Forms.Button();
            this.btnTransDetails = new System.Windows.Forms.Button();
            this.tlcTransMitalTypeCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtlTSC = new DevExpress.XtraTreeList.TreeList();
            this.tlcTransMitalDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcSeriesCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcSeriesIdntifier = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcNextTransNumber = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcNumberofDigits = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcSeparator = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.label52 = new System.Windows.Forms.Label();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.panel21 = new System.Windows.Forms.Panel();
            this.btnAddTransmittal = new System.Windows.Forms.Button();
            this.panel22 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.rileDocType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.panel10 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nbcItems)).BeginInit();
            this.nbcItems.SuspendLayout();
            this.navBarGroupControlContainer1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tbGeneral.SuspendLayout();
            this.tpBOMView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlBOM)).BeginInit();
            this.tpDocuments.SuspendLayout();
            this.pnlDocuments.SuspendLayout();
            this.pnlDocument.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdcDoc)).BeginInit();
            this.cmnuDocuments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvMainDoc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riImgCmbo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riDocStatus)).BeginInit();
            this.tpCircuitReference.SuspendLayout();
            this.grbCircuitRef.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlCircuitref)).BeginInit();
            this.tpVariableItems.SuspendLayout();
            this.pnlVar.SuspendLayout();
            this.grbVariableItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDimension)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvVariableItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riValue1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riValue2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riValue3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riValue4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riValue5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riValue6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riValue7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riValue8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riValue9)).BeginInit();
            this.tpTextItems.SuspendLayout();
            this.grbTextItems.SuspendLayout();
            this.tpUOMDetails.SuspendLayout();
            this.pnlConversionType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlUOMDetails)).BeginInit();
            this.tpSubstitute.SuspendLayout();
            this.pnlSubstitutePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spcSubtituteParts)).BeginInit();
            this.spcSubtituteParts.Panel1.SuspendLayout();
            this.spcSubtituteParts.Panel2.SuspendLayout();
            this.spcSubtituteParts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlSubstitutePart)).BeginInit();
            this.panel1.SuspendLayout();
            this.tbSource.SuspendLayout();
            this.pnlSourceVendors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlVendors)).BeginInit();
            this.panel3.SuspendLayout();
            this.tpCustomProperties.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlProperty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsMandatory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkHasLov)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCanView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCanModify)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCanAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riNumberEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riDateEdit.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riDateEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riButtonEdit)).BeginInit();
            this.tpItemCustomProperties.SuspendLayout();
            this.grbBasicDtl.SuspendLayout();
            this.panel5.SuspendLayout();
            this.pnlItemIndicator.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlGenealogy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer6)).BeginInit();
            this.splitContainer6.Panel1.SuspendLayout();
            this.splitContainer6.Panel2.SuspendLayout();
            this.splitContainer6.SuspendLayout();
            this.panel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlPredecessors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riicPlinkmode)).BeginInit();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlProjectTeam)).BeginInit();
            this.panel18.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel17.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView6)).BeginInit();
            this.panel24.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlAM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlBoard)).BeginInit();
            this.panel23.SuspendLayout();
            this.tableLayoutPanel12.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            this.tableLayoutPanel17.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlRefO)).BeginInit();
            this.panel26.SuspendLayout();
            this.tableLayoutPanel16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlRO)).BeginInit();
            this.panel27.SuspendLayout();
            this.tableLayoutPanel15.SuspendLayout();
            this.panel25.SuspendLayout();
            this.tableLayoutPanel13.SuspendLayout();
            this.tableLayoutPanel14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudManHourRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPercentageWork)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAgeingDays)).BeginInit();
            this.tableLayoutPanel7.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlSystem)).BeginInit();
            this.panel20.SuspendLayout();
            this.panel19.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlTSC)).BeginInit();
            this.tableLayoutPanel10.SuspendLayout();
            this.panel21.SuspendLayout();
            this.panel22.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rileDocType)).BeginInit();
            this.panel10.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.nbcItems);
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel1);
            // 
            // nbcItems
            // 
            this.nbcItems.ActiveGroup = this.nbgPart;
            this.nbcItems.ContentButtonHint = null;
            this.nbcItems.Controls.Add(this.navBarGroupControlContainer1);
            resources.ApplyResources(this.nbcItems, "nbcItems");
            this.nbcItems.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.nbgPart,
            this.nbgWorkflow,
            this.nbgInformation,
            this.nbgParentPartInfo});
            this.nbcItems.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.nbiShowWF,
            this.nbiPartdetails,
            this.nbiFlushWF,
            this.nbiRoute,
            this.nbiReassignResource,
            this.nbiHelp,
            this.nbiEditBOM,
            this.nbiRevise,
            this.nbiFastTrackRevise,
            this.nbiSendToPFolder});
            this.nbcItems.Name = "nbcItems";
            this.nbcItems.OptionsNavPane.ExpandedWidth = ((int)(resources.GetObject("resource.ExpandedWidth")));
            this.nbcItems.View = new DevExpress.XtraNavBar.ViewInfo.XPExplorerBarViewInfoRegistrator();
            // 
            // nbgPart
            // 
            resources.ApplyResources(this.nbgPart, "nbgPart");
            this.nbgPart.Expanded = true;
            this.nbgPart.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
            this.nbgPart.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiPartdetails),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiEditBOM),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiRevise),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiFastTrackRevise),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiSendToPFolder)});
            this.nbgPart.Name = "nbgPart";
            // 
            // nbiPartdetails
            // 
            this.nbiPartdetails.CanDrag = false;
            resources.ApplyResources(this.nbiPartdetails, "nbiPartdetails");
            this.nbiPartdetails.Name = "nbiPartdetails";
            this.nbiPartdetails.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiPartdetails_LinkClicked);
            // 
            // nbiEditBOM
            // 
            resources.ApplyResources(this.nbiEditBOM, "nbiEditBOM");
            this.nbiEditBOM.Name = "nbiEditBOM";
            this.nbiEditBOM.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiEditBOM_LinkClicked);
            // 
            // nbiRevise
            // 
            resources.ApplyResources(this.nbiRevise, "nbiRevise");
            this.nbiRevise.Name = "nbiRevise";
            this.nbiRevise.SmallImage = global::BOM.Properties.Resources.nbiExportExcel_SmallImage;
            this.nbiRevise.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiRevise_LinkClicked);
            // 
            // nbiFastTrackRevise
            // 
            resources.ApplyResources(this.nbiFastTrackRevise, "nbiFastTrackRevise");
            this.nbiFastTrackRevise.Name = "nbiFastTrackRevise";
            this.nbiFastTrackRevise.SmallImage = global::BOM.Properties.Resources.nbiFastTrackRevision_SmallImage;
            this.nbiFastTrackRevise.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiFastTrackRevise_LinkClicked);
            // 
            // nbiSendToPFolder
            // 
            resources.ApplyResources(this.nbiSendToPFolder, "nbiSendToPFolder");
            this.nbiSendToPFolder.Name = "nbiSendToPFolder";
            this.nbiSendToPFolder.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiSendToPFolder_LinkClicked);
            // 
            // navBarGroupControlContainer1
            // 
            this.navBarGroupControlContainer1.Controls.Add(this.lnkMoreBOMInfo);
            this.navBarGroupControlContainer1.Controls.Add(this.lblPartDesc);
            this.navBarGroupControlContainer1.Controls.Add(this.lblStatus);
            this.navBarGroupControlContainer1.Controls.Add(this.lblQty);
            this.navBarGroupControlContainer1.Controls.Add(this.lblUOM);
            this.navBarGroupControlContainer1.Controls.Add(this.lblRevno);
            this.navBarGroupControlContainer1.Controls.Add(this.label34);
            this.navBarGroupControlContainer1.Controls.Add(this.label31);
            this.navBarGroupControlContainer1.Controls.Add(this.label28);
            this.navBarGroupControlContainer1.Controls.Add(this.label33);
            this.navBarGroupControlContainer1.Controls.Add(this.lblAternateNo);
            this.navBarGroupControlContainer1.Controls.Add(this.lblAlterCaption);
            this.navBarGroupControlContainer1.Controls.Add(this.lblPPartNo);
            this.navBarGroupControlContainer1.Controls.Add(this.lblUsage);
            this.navBarGroupControlContainer1.Controls.Add(this.label29);
            this.navBarGroupControlContainer1.Controls.Add(this.label23);
            this.navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
            resources.ApplyResources(this.navBarGroupControlContainer1, "navBarGroupControlContainer1");
            // 
            // lnkMoreBOMInfo
            // 
            resources.ApplyResources(this.lnkMoreBOMInfo, "lnkMoreBOMInfo");
            this.lnkMoreBOMInfo.BackColor = System.Drawing.Color.Transparent;
            this.lnkMoreBOMInfo.Name = "lnkMoreBOMInfo";
            this.lnkMoreBOMInfo.TabStop = true;
            this.lnkMoreBOMInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkMoreBOMInfo_LinkClicked);
            // 
            // lblPartDesc
            // 
            this.lblPartDesc.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblPartDesc, "lblPartDesc");
            this.lblPartDesc.Name = "lblPartDesc";
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Name = "lblStatus";
            // 
            // lblQty
            // 
            resources.ApplyResources(this.lblQty, "lblQty");
            this.lblQty.BackColor = System.Drawing.Color.Transparent;
            this.lblQty.Name = "lblQty";
            // 
            // lblUOM
            // 
            resources.ApplyResources(this.lblUOM, "lblUOM");
            this.lblUOM.BackColor = System.Drawing.Color.Transparent;
            this.lblUOM.Name = "lblUOM";
            // 
            // lblRevno
            // 
            resources.ApplyResources(this.lblRevno, "lblRevno");
            this.lblRevno.BackColor = System.Drawing.Color.Transparent;
            this.lblRevno.Name = "lblRevno";
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.BackColor = System.Drawing.Color.Transparent;
            this.label34.Name = "label34";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.BackColor = System.Drawing.Color.Transparent;
            this.label31.Name = "label31";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.BackColor = System.Drawing.Color.Transparent;
            this.label28.Name = "label28";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.BackColor = System.Drawing.Color.Transparent;
            this.label33.Name = "label33";
            // 
            // lblAternateNo
            // 
            resources.ApplyResources(this.lblAternateNo, "lblAternateNo");
            this.lblAternateNo.BackColor = System.Drawing.Color.Transparent;
            this.lblAternateNo.Name = "lblAternateNo";
            // 
            // lblAlterCaption
            // 
            resources.ApplyResources(this.lblAlterCaption, "lblAlterCaption");
            this.lblAlterCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblAlterCaption.Name = "lblAlterCaption";
            // 
            // lblPPartNo
            // 
            this.lblPPartNo.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblPPartNo, "lblPPartNo");
            this.lblPPartNo.Name = "lblPPartNo";
            // 
            // lblUsage
            // 
            resources.ApplyResources(this.lblUsage, "lblUsage");
            this.lblUsage.BackColor = System.Drawing.Color.Transparent;
            this.lblUsage.Name = "lblUsage";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.BackColor = System.Drawing.Color.Transparent;
            this.label29.Name = "label29";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.Name = "label23";
            // 
            // nbgWorkflow
            // 
            this.nbgWorkflow.Expanded = true;
            this.nbgWorkflow.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
            this.nbgWorkflow.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiRoute),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiShowWF),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiFlushWF),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiReassignResource)});
            this.nbgWorkflow.Name = "nbgWorkflow";
            resources.ApplyResources(this.nbgWorkflow, "nbgWorkflow");
            // 
            // nbiRoute
            // 
            this.nbiRoute.CanDrag = false;
            resources.ApplyResources(this.nbiRoute, "nbiRoute");
            this.nbiRoute.Name = "nbiRoute";
            this.nbiRoute.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiRoute_LinkClicked);
            // 
            // nbiShowWF
            // 
            this.nbiShowWF.CanDrag = false;
            resources.ApplyResources(this.nbiShowWF, "nbiShowWF");
            this.nbiShowWF.Name = "nbiShowWF";
            this.nbiShowWF.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiShowWF_LinkClicked);
            // 
            // nbiFlushWF
            // 
            this.nbiFlushWF.CanDrag = false;
            resources.ApplyResources(this.nbiFlushWF, "nbiFlushWF");
            this.nbiFlushWF.Name = "nbiFlushWF";
            this.nbiFlushWF.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiFlushWF_LinkClicked);
            // 
            // nbiReassignResource
            // 
            resources.ApplyResources(this.nbiReassignResource, "nbiReassignResource");
            this.nbiReassignResource.Name = "nbiReassignResource";
            this.nbiReassignResource.SmallImage = global::BOM.Properties.Resources.nbiReassignUser_SmallImage;
            this.nbiReassignResource.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiReassignResource_LinkClicked);
            // 
            // nbgInformation
            // 
            this.nbgInformation.Expanded = true;
            this.nbgInformation.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
            this.nbgInformation.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiHelp)});
            this.nbgInformation.Name = "nbgInformation";
            resources.ApplyResources(this.nbgInformation, "nbgInformation");
            // 
            // nbiHelp
            // 
            resources.ApplyResources(this.nbiHelp, "nbiHelp");
            this.nbiHelp.Name = "nbiHelp";
            this.nbiHelp.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiHelp_LinkClicked);
            // 
            // nbgParentPartInfo
            // 
            this.nbgParentPartInfo.ControlContainer = this.navBarGroupControlContainer1;
            this.nbgParentPartInfo.GroupClientHeight = 235;
            this.nbgParentPartInfo.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.nbgParentPartInfo.Name = "nbgParentPartInfo";
            resources.ApplyResources(this.nbgParentPartInfo, "nbgParentPartInfo");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tbGeneral, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.grbBasicDtl, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tbGeneral
            // 
            this.tbGeneral.Controls.Add(this.tpBOMView);
            this.tbGeneral.Controls.Add(this.tpDocuments);
            this.tbGeneral.Controls.Add(this.tpCircuitReference);
            this.tbGeneral.Controls.Add(this.tpVariableItems);
            this.tbGeneral.Controls.Add(this.tpTextItems);
            this.tbGeneral.Controls.Add(this.tpUOMDetails);
            this.tbGeneral.Controls.Add(this.tpSubstitute);
            this.tbGeneral.Controls.Add(this.tbSource);
            this.tbGeneral.Controls.Add(this.tpCustomProperties);
            this.tbGeneral.Controls.Add(this.tpItemCustomProperties);
            resources.ApplyResources(this.tbGeneral, "tbGeneral");
            this.tbGeneral.Multiline = true;
            this.tbGeneral.Name = "tbGeneral";
            this.tbGeneral.SelectedIndex = 0;
            this.tbGeneral.SelectedIndexChanged += new System.EventHandler(this.tbGeneral_SelectedIndexChanged);
            // 
            // tpBOMView
            // 
            this.tpBOMView.Controls.Add(this.xtlBOM);
            resources.ApplyResources(this.tpBOMView, "tpBOMView");
            this.tpBOMView.Name = "tpBOMView";
            this.tpBOMView.UseVisualStyleBackColor = true;
            // 
            // xtlBOM
            // 
            this.xtlBOM.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcItemNODesc,
            this.tlcSubItemNo,
            this.tlcItemCategory,
            this.tlcPartNumber,
            this.tlcPartDescription,
            this.tlcPartGenealogy,
            this.tlcQty,
            this.tlcPartUOM,
            this.tlcItemNo,
            this.tlcItemID});
            resources.ApplyResources(this.xtlBOM, "xtlBOM");
            this.xtlBOM.Name = "xtlBOM";
            this.xtlBOM.OptionsMenu.EnableColumnMenu = false;
            this.xtlBOM.OptionsMenu.EnableFooterMenu = false;
            this.xtlBOM.OptionsSelection.MultiSelect = true;
            this.xtlBOM.OptionsView.ShowRoot = false;
            this.xtlBOM.Click += new System.EventHandler(this.xtlBOM_Click);
            // 
            // tlcItemNODesc
            // 
            resources.ApplyResources(this.tlcItemNODesc, "tlcItemNODesc");
            this.tlcItemNODesc.FieldName = "ITEM_NO_DESC";
            this.tlcItemNODesc.Name = "tlcItemNODesc";
            this.tlcItemNODesc.OptionsColumn.AllowEdit = false;
            this.tlcItemNODesc.OptionsColumn.AllowMove = false;
            this.tlcItemNODesc.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcItemNODesc.OptionsColumn.AllowSort = false;
            this.tlcItemNODesc.OptionsColumn.ShowInCustomizationForm = false;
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
            // tlcItemCategory
            // 
            resources.ApplyResources(this.tlcItemCategory, "tlcItemCategory");
            this.tlcItemCategory.FieldName = "ITEM_CATEGORY_DESC";
            this.tlcItemCategory.Name = "tlcItemCategory";
            this.tlcItemCategory.OptionsColumn.AllowEdit = false;
            this.tlcItemCategory.OptionsColumn.AllowMove = false;
            this.tlcItemCategory.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcItemCategory.OptionsColumn.AllowSort = false;
            // 
            // tlcPartNumber
            // 
            resources.ApplyResources(this.tlcPartNumber, "tlcPartNumber");
            this.tlcPartNumber.FieldName = "PART_NO";
            this.tlcPartNumber.Name = "tlcPartNumber";
            this.tlcPartNumber.OptionsColumn.AllowEdit = false;
            this.tlcPartNumber.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcPartNumber.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcPartDescription
            // 
            resources.ApplyResources(this.tlcPartDescription, "tlcPartDescription");
            this.tlcPartDescription.FieldName = "PART_DESC";
            this.tlcPartDescription.Name = "tlcPartDescription";
            this.tlcPartDescription.OptionsColumn.AllowEdit = false;
            this.tlcPartDescription.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcPartDescription.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcPartGenealogy
            // 
            resources.ApplyResources(this.tlcPartGenealogy, "tlcPartGenealogy");
            this.tlcPartGenealogy.FieldName = "GENEALOGY_STRING";
            this.tlcPartGenealogy.Name = "tlcPartGenealogy";
            this.tlcPartGenealogy.OptionsColumn.AllowEdit = false;
            this.tlcPartGenealogy.OptionsColumn.AllowMove = false;
            this.tlcPartGenealogy.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcPartGenealogy.OptionsColumn.AllowSort = false;
            // 
            // tlcQty
            // 
            resources.ApplyResources(this.tlcQty, "tlcQty");
            this.tlcQty.FieldName = "BASE_QTY";
            this.tlcQty.Name = "tlcQty";
            this.tlcQty.OptionsColumn.AllowEdit = false;
            this.tlcQty.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcQty.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcPartUOM
            // 
            resources.ApplyResources(this.tlcPartUOM, "tlcPartUOM");
            this.tlcPartUOM.FieldName = "BASE_UOM_CODE";
            this.tlcPartUOM.Name = "tlcPartUOM";
            this.tlcPartUOM.OptionsColumn.AllowEdit = false;
            this.tlcPartUOM.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcPartUOM.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcItemNo
            // 
            this.tlcItemNo.FieldName = "ITEM_NO";
            this.tlcItemNo.Name = "tlcItemNo";
            // 
            // tlcItemID
            // 
            this.tlcItemID.FieldName = "ITEM_ID";
            this.tlcItemID.Name = "tlcItemID";
            // 
            // tpDocuments
            // 
            this.tpDocuments.Controls.Add(this.pnlDocuments);
            resources.ApplyResources(this.tpDocuments, "tpDocuments");
            this.tpDocuments.Name = "tpDocuments";
            this.tpDocuments.UseVisualStyleBackColor = true;
            // 
            // pnlDocuments
            // 
            this.pnlDocuments.Controls.Add(this.pnlDocument);
            resources.ApplyResources(this.pnlDocuments, "pnlDocuments");
            this.pnlDocuments.Name = "pnlDocuments";
            // 
            // pnlDocument
            // 
            this.pnlDocument.Controls.Add(this.gdcDoc);
            resources.ApplyResources(this.pnlDocument, "pnlDocument");
            this.pnlDocument.Name = "pnlDocument";
            // 
            // gdcDoc
            // 
            this.gdcDoc.AllowDrop = true;
            this.gdcDoc.ContextMenuStrip = this.cmnuDocuments;
            resources.ApplyResources(this.gdcDoc, "gdcDoc");
            this.gdcDoc.MainView = this.gvMainDoc;
            this.gdcDoc.Name = "gdcDoc";
            this.gdcDoc.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riImgCmbo,
            this.riDocStatus});
            this.gdcDoc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMainDoc});
            this.gdcDoc.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.gdcDoc_MouseDoubleClick);
            // 
            // cmnuDocuments
            // 
            this.cmnuDocuments.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnuishowDetails,
            this.cmnuiaddLinked,
            this.cmnuiaddReferred,
            this.toolStripSeparator1,
            this.cmnuiAttachments,
            this.cmnuimarkups,
            this.cmnuicommentFiles,
            this.cmnuiclientComments,
            this.cmnuisquadCheckComment,
            this.cmnuispecterFiles,
            this.toolStripSeparator2,
            this.cmnuidetach,
            this.cmnuidelete,
            this.cmnuicheckOut,
            this.cmnuicheckIn,
            this.cmnuireplace,
            this.cmnuicopyOut,
            this.cmnuiview,
            this.tsmOpenWith,
            this.toolStripSeparator3,
            this.cmnuireviseForMinorChanges,
            this.cmnuireviseForMajorChanges,
            this.toolStripSeparator4,
            this.cmnuiassignWorkflow,
            this.cmnuishowWorkflow,
            this.cmnuiflushWorkflow,
            this.cmnuiupdateDocumentDetails});
            this.cmnuDocuments.Name = "cmnuDocuments";
            resources.ApplyResources(this.cmnuDocuments, "cmnuDocuments");
            this.cmnuDocuments.Opening += new System.ComponentModel.CancelEventHandler(this.cmnuDocuments_Opening);
            // 
            // cmnuishowDetails
            // 
            this.cmnuishowDetails.Image = global::BOM.Properties.Resources.cmnuShowDetails_Image;
            this.cmnuishowDetails.Name = "cmnuishowDetails";
            resources.ApplyResources(this.cmnuishowDetails, "cmnuishowDetails");
            this.cmnuishowDetails.Click += new System.EventHandler(this.cmnuishowDetails_Click);
            // 
            // cmnuiaddLinked
            // 
            this.cmnuiaddLinked.Image = global::BOM.Properties.Resources.cmnuAdd_Image;
            this.cmnuiaddLinked.Name = "cmnuiaddLinked";
            resources.ApplyResources(this.cmnuiaddLinked, "cmnuiaddLinked");
            this.cmnuiaddLinked.Click += new System.EventHandler(this.cmnuiaddLinked_Click);
            // 
            // cmnuiaddReferred
            // 
            this.cmnuiaddReferred.Image = global::BOM.Properties.Resources.cmnuAdd_Image;
            this.cmnuiaddReferred.Name = "cmnuiaddReferred";
            resources.ApplyResources(this.cmnuiaddReferred, "cmnuiaddReferred");
            this.cmnuiaddReferred.Click += new System.EventHandler(this.cmnuiaddReferred_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // cmnuiAttachments
            // 
            this.cmnuiAttachments.Image = global::BOM.Properties.Resources.cmnuAttachments_Image;
            this.cmnuiAttachments.Name = "cmnuiAttachments";
            resources.ApplyResources(this.cmnuiAttachments, "cmnuiAttachments");
            this.cmnuiAttachments.Click += new System.EventHandler(this.cmnuiAttachments_Click);
            // 
            // cmnuimarkups
            // 
            this.cmnuimarkups.Image = global::BOM.Properties.Resources.cmnuMarkups_Image;
            this.cmnuimarkups.Name = "cmnuimarkups";
            resources.ApplyResources(this.cmnuimarkups, "cmnuimarkups");
            this.cmnuimarkups.Click += new System.EventHandler(this.cmnuimarkups_Click);
            // 
            // cmnuicommentFiles
            // 
            this.cmnuicommentFiles.Image = global::BOM.Properties.Resources.cmnuComments_Image;
            this.cmnuicommentFiles.Name = "cmnuicommentFiles";
            resources.ApplyResources(this.cmnuicommentFiles, "cmnuicommentFiles");
            this.cmnuicommentFiles.Click += new System.EventHandler(this.cmnuicommentFiles_Click);
            // 
            // cmnuiclientComments
            // 
            this.cmnuiclientComments.Image = global::BOM.Properties.Resources.cmnuClientComments_Image;
            this.cmnuiclientComments.Name = "cmnuiclientComments";
            resources.ApplyResources(this.cmnuiclientComments, "cmnuiclientComments");
            this.cmnuiclientComments.Click += new System.EventHandler(this.cmnuiclientComments_Click);
            // 
            // cmnuisquadCheckComment
            // 
            this.cmnuisquadCheckComment.Name = "cmnuisquadCheckComment";
            resources.ApplyResources(this.cmnuisquadCheckComment, "cmnuisquadCheckComment");
            this.cmnuisquadCheckComment.Click += new System.EventHandler(this.cmnuisquadCheckComment_Click);
            // 
            // cmnuispecterFiles
            // 
            this.cmnuispecterFiles.Name = "cmnuispecterFiles";
            resources.ApplyResources(this.cmnuispecterFiles, "cmnuispecterFiles");
            this.cmnuispecterFiles.Click += new System.EventHandler(this.cmnuispecterFiles_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // cmnuidetach
            // 
            this.cmnuidetach.Image = global::BOM.Properties.Resources.cmnuRemove_Image;
            this.cmnuidetach.Name = "cmnuidetach";
            resources.ApplyResources(this.cmnuidetach, "cmnuidetach");
            this.cmnuidetach.Click += new System.EventHandler(this.cmnuidetach_Click);
            // 
            // cmnuidelete
            // 
            this.cmnuidelete.Image = global::BOM.Properties.Resources.nbiFlushWF_SmallImage;
            this.cmnuidelete.Name = "cmnuidelete";
            resources.ApplyResources(this.cmnuidelete, "cmnuidelete");
            this.cmnuidelete.Click += new System.EventHandler(this.cmnuidelete_Click);
            // 
            // cmnuicheckOut
            // 
            this.cmnuicheckOut.Image = global::BOM.Properties.Resources.cmnuCheckOut_Image;
            this.cmnuicheckOut.Name = "cmnuicheckOut";
            resources.ApplyResources(this.cmnuicheckOut, "cmnuicheckOut");
            this.cmnuicheckOut.Click += new System.EventHandler(this.cmnuicheckOut_Click);
            // 
            // cmnuicheckIn
            // 
            this.cmnuicheckIn.Image = global::BOM.Properties.Resources.cmnucheckIn_Image;
            this.cmnuicheckIn.Name = "cmnuicheckIn";
            resources.ApplyResources(this.cmnuicheckIn, "cmnuicheckIn");
            this.cmnuicheckIn.Click += new System.EventHandler(this.cmnuicheckIn_Click);
            // 
            // cmnuireplace
            // 
            this.cmnuireplace.Image = global::BOM.Properties.Resources.cmnuReplace_Image;
            this.cmnuireplace.Name = "cmnuireplace";
            resources.ApplyResources(this.cmnuireplace, "cmnuireplace");
            this.cmnuireplace.Click += new System.EventHandler(this.cmnuireplace_Click);
            // 
            // cmnuicopyOut
            // 
            this.cmnuicopyOut.Image = global::BOM.Properties.Resources.cmnuCopy_Image;
            this.cmnuicopyOut.Name = "cmnuicopyOut";
            resources.ApplyResources(this.cmnuicopyOut, "cmnuicopyOut");
            this.cmnuicopyOut.Click += new System.EventHandler(this.cmnuicopyOut_Click);
            // 
            // cmnuiview
            // 
            this.cmnuiview.Image = global::BOM.Properties.Resources.cmnuOldView_Image;
            this.cmnuiview.Name = "cmnuiview";
            resources.ApplyResources(this.cmnuiview, "cmnuiview");
            this.cmnuiview.Click += new System.EventHandler(this.cmnuiview_Click);
            // 
            // tsmOpenWith
            // 
            this.tsmOpenWith.Name = "tsmOpenWith";
            resources.ApplyResources(this.tsmOpenWith, "tsmOpenWith");
            this.tsmOpenWith.Click += new System.EventHandler(this.tsmOpenWith_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // cmnuireviseForMinorChanges
            // 
            this.cmnuireviseForMinorChanges.Image = global::BOM.Properties.Resources.cmnuRevise_Image;
            this.cmnuireviseForMinorChanges.Name = "cmnuireviseForMinorChanges";
            resources.ApplyResources(this.cmnuireviseForMinorChanges, "cmnuireviseForMinorChanges");
            this.cmnuireviseForMinorChanges.Click += new System.EventHandler(this.reviseForMinorChangesToolStripMenuItem_Click);
            // 
            // cmnuireviseForMajorChanges
            // 
            this.cmnuireviseForMajorChanges.Image = global::BOM.Properties.Resources.cmiReviseMajor_Image;
            this.cmnuireviseForMajorChanges.Name = "cmnuireviseForMajorChanges";
            resources.ApplyResources(this.cmnuireviseForMajorChanges, "cmnuireviseForMajorChanges");
            this.cmnuireviseForMajorChanges.Click += new System.EventHandler(this.reviseForMajorChangesToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // cmnuiassignWorkflow
            // 
            this.cmnuiassignWorkflow.Image = global::BOM.Properties.Resources.cmnuAssignWorkflow_Image;
            this.cmnuiassignWorkflow.Name = "cmnuiassignWorkflow";
            resources.ApplyResources(this.cmnuiassignWorkflow, "cmnuiassignWorkflow");
            this.cmnuiassignWorkflow.Click += new System.EventHandler(this.assignWorkflowToolStripMenuItem_Click);
            // 
            // cmnuishowWorkflow
            // 
            this.cmnuishowWorkflow.Image = global::BOM.Properties.Resources.cmnuShowWorkflow_Image;
            this.cmnuishowWorkflow.Name = "cmnuishowWorkflow";
            resources.ApplyResources(this.cmnuishowWorkflow, "cmnuishowWorkflow");
            this.cmnuishowWorkflow.Click += new System.EventHandler(this.showWorkflowToolStripMenuItem_Click);
            // 
            // cmnuiflushWorkflow
            // 
            this.cmnuiflushWorkflow.Image = global::BOM.Properties.Resources.cmnuFlushWorkflow_Image;
            this.cmnuiflushWorkflow.Name = "cmnuiflushWorkflow";
            resources.ApplyResources(this.cmnuiflushWorkflow, "cmnuiflushWorkflow");
            this.cmnuiflushWorkflow.Click += new System.EventHandler(this.flushWorkflowToolStripMenuItem_Click);
            // 
            // cmnuiupdateDocumentDetails
            // 
            this.cmnuiupdateDocumentDetails.Image = global::BOM.Properties.Resources.cmuUpdateDocDetails_Image;
            this.cmnuiupdateDocumentDetails.Name = "cmnuiupdateDocumentDetails";
            resources.ApplyResources(this.cmnuiupdateDocumentDetails, "cmnuiupdateDocumentDetails");
            this.cmnuiupdateDocumentDetails.Click += new System.EventHandler(this.updateDocumentDetailsToolStripMenuItem_Click);
            // 
            // gvMainDoc
            // 
            this.gvMainDoc.Appearance.GroupPanel.BackColor = System.Drawing.SystemColors.Control;
            this.gvMainDoc.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvMainDoc.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcRelation,
            this.gcFileIcons,
            this.gcRefNo,
            this.gcDescr,
            this.gcSheetNo,
            this.grdclNoSheets,
            this.grdSheetSize,
            this.grdDocStatus,
            this.gcRevisionNo,
            this.grdclSHEET_SIZE,
            this.grdcolIDOC_ID,
            this.grdLINK_TYPE});
            this.gvMainDoc.GridControl = this.gdcDoc;
            this.gvMainDoc.GroupCount = 1;
            resources.ApplyResources(this.gvMainDoc, "gvMainDoc");
            this.gvMainDoc.Name = "gvMainDoc";
            this.gvMainDoc.OptionsMenu.EnableColumnMenu = false;
            this.gvMainDoc.OptionsMenu.EnableFooterMenu = false;
            this.gvMainDoc.OptionsMenu.EnableGroupPanelMenu = false;
            this.gvMainDoc.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvMainDoc.OptionsSelection.MultiSelect = true;
            this.gvMainDoc.OptionsView.ColumnAutoWidth = false;
            this.gvMainDoc.OptionsView.ShowGroupPanel = false;
            this.gvMainDoc.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gcRelation, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // gcRelation
            // 
            this.gcRelation.FieldName = "LR";
            this.gcRelation.Name = "gcRelation";
            this.gcRelation.OptionsColumn.AllowEdit = false;
            this.gcRelation.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcRelation.OptionsColumn.AllowMove = false;
            this.gcRelation.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcRelation.OptionsColumn.ShowInCustomizationForm = false;
            this.gcRelation.OptionsFilter.AllowAutoFilter = false;
            this.gcRelation.OptionsFilter.AllowFilter = false;
            // 
            // gcFileIcons
            // 
            resources.ApplyResources(this.gcFileIcons, "gcFileIcons");
            this.gcFileIcons.ColumnEdit = this.riImgCmbo;
            this.gcFileIcons.FieldName = "FILE_ICONS";
            this.gcFileIcons.Name = "gcFileIcons";
            this.gcFileIcons.OptionsColumn.AllowEdit = false;
            this.gcFileIcons.OptionsColumn.AllowFocus = false;
            this.gcFileIcons.OptionsColumn.AllowMove = false;
            this.gcFileIcons.OptionsFilter.AllowAutoFilter = false;
            this.gcFileIcons.OptionsFilter.AllowFilter = false;
            // 
            // riImgCmbo
            // 
            resources.ApplyResources(this.riImgCmbo, "riImgCmbo");
            this.riImgCmbo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riImgCmbo.Buttons"))))});
            this.riImgCmbo.Name = "riImgCmbo";
            this.riImgCmbo.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.riImgCmbo.SmallImages = this.imgFileIcons;
            // 
            // imgFileIcons
            // 
            this.imgFileIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgFileIcons.ImageStream")));
            this.imgFileIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imgFileIcons.Images.SetKeyName(0, "attachment-16x16.png");
            // 
            // gcRefNo
            // 
            resources.ApplyResources(this.gcRefNo, "gcRefNo");
            this.gcRefNo.FieldName = "DOC_NO";
            this.gcRefNo.Name = "gcRefNo";
            this.gcRefNo.OptionsColumn.AllowEdit = false;
            this.gcRefNo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcRefNo.OptionsColumn.AllowMove = false;
            this.gcRefNo.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcRefNo.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gcDescr
            // 
            resources.ApplyResources(this.gcDescr, "gcDescr");
            this.gcDescr.FieldName = "DOC_DESCRIPTION";
            this.gcDescr.Name = "gcDescr";
            this.gcDescr.OptionsColumn.AllowEdit = false;
            this.gcDescr.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcDescr.OptionsColumn.AllowMove = false;
            this.gcDescr.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcDescr.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gcSheetNo
            // 
            resources.ApplyResources(this.gcSheetNo, "gcSheetNo");
            this.gcSheetNo.FieldName = "SHEET_NO";
            this.gcSheetNo.Name = "gcSheetNo";
            this.gcSheetNo.OptionsColumn.AllowEdit = false;
            this.gcSheetNo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcSheetNo.OptionsColumn.AllowMove = false;
            this.gcSheetNo.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcSheetNo.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // grdclNoSheets
            // 
            resources.ApplyResources(this.grdclNoSheets, "grdclNoSheets");
            this.grdclNoSheets.FieldName = "NO_OF_SHEETS";
            this.grdclNoSheets.Name = "grdclNoSheets";
            this.grdclNoSheets.OptionsColumn.AllowEdit = false;
            // 
            // grdSheetSize
            // 
            resources.ApplyResources(this.grdSheetSize, "grdSheetSize");
            this.grdSheetSize.FieldName = "SHT_DESC";
            this.grdSheetSize.Name = "grdSheetSize";
            this.grdSheetSize.OptionsColumn.AllowEdit = false;
            // 
            // grdDocStatus
            // 
            resources.ApplyResources(this.grdDocStatus, "grdDocStatus");
            this.grdDocStatus.FieldName = "DOC_STATUS_DESC";
            this.grdDocStatus.Name = "grdDocStatus";
            this.grdDocStatus.OptionsColumn.AllowEdit = false;
            // 
            // gcRevisionNo
            // 
            resources.ApplyResources(this.gcRevisionNo, "gcRevisionNo");
            this.gcRevisionNo.FieldName = "USER_REV_NO";
            this.gcRevisionNo.Name = "gcRevisionNo";
            this.gcRevisionNo.OptionsColumn.AllowEdit = false;
            this.gcRevisionNo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcRevisionNo.OptionsColumn.AllowMove = false;
            this.gcRevisionNo.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcRevisionNo.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // grdclSHEET_SIZE
            // 
            resources.ApplyResources(this.grdclSHEET_SIZE, "grdclSHEET_SIZE");
            this.grdclSHEET_SIZE.FieldName = "SHEET_SIZE";
            this.grdclSHEET_SIZE.Name = "grdclSHEET_SIZE";
            this.grdclSHEET_SIZE.OptionsColumn.AllowEdit = false;
            this.grdclSHEET_SIZE.OptionsColumn.ShowInCustomizationForm = false;
            this.grdclSHEET_SIZE.OptionsFilter.AllowAutoFilter = false;
            this.grdclSHEET_SIZE.OptionsFilter.AllowFilter = false;
            // 
            // grdcolIDOC_ID
            // 
            resources.ApplyResources(this.grdcolIDOC_ID, "grdcolIDOC_ID");
            this.grdcolIDOC_ID.FieldName = "IDOC_ID";
            this.grdcolIDOC_ID.Name = "grdcolIDOC_ID";
            this.grdcolIDOC_ID.OptionsColumn.AllowEdit = false;
            this.grdcolIDOC_ID.OptionsColumn.ShowInCustomizationForm = false;
            this.grdcolIDOC_ID.OptionsFilter.AllowAutoFilter = false;
            this.grdcolIDOC_ID.OptionsFilter.AllowFilter = false;
            // 
            // grdLINK_TYPE
            // 
            resources.ApplyResources(this.grdLINK_TYPE, "grdLINK_TYPE");
            this.grdLINK_TYPE.FieldName = "LINK_TYPE";
            this.grdLINK_TYPE.Name = "grdLINK_TYPE";
            this.grdLINK_TYPE.OptionsColumn.AllowEdit = false;
            this.grdLINK_TYPE.OptionsColumn.ShowInCustomizationForm = false;
            this.grdLINK_TYPE.OptionsFilter.AllowAutoFilter = false;
            this.grdLINK_TYPE.OptionsFilter.AllowFilter = false;
            // 
            // riDocStatus
            // 
            resources.ApplyResources(this.riDocStatus, "riDocStatus");
            this.riDocStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riDocStatus.Buttons"))))});
            this.riDocStatus.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("riDocStatus.Items"), resources.GetObject("riDocStatus.Items1"), ((int)(resources.GetObject("riDocStatus.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("riDocStatus.Items3"), resources.GetObject("riDocStatus.Items4"), ((int)(resources.GetObject("riDocStatus.Items5")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("riDocStatus.Items6"), resources.GetObject("riDocStatus.Items7"), ((int)(resources.GetObject("riDocStatus.Items8")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("riDocStatus.Items9"), resources.GetObject("riDocStatus.Items10"), ((int)(resources.GetObject("riDocStatus.Items11")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("riDocStatus.Items12"), resources.GetObject("riDocStatus.Items13"), ((int)(resources.GetObject("riDocStatus.Items14"))))});
            this.riDocStatus.Name = "riDocStatus";
            // 
            // tpCircuitReference
            // 
            this.tpCircuitReference.Controls.Add(this.grbCircuitRef);
            resources.ApplyResources(this.tpCircuitReference, "tpCircuitReference");
            this.tpCircuitReference.Name = "tpCircuitReference";
            this.tpCircuitReference.UseVisualStyleBackColor = true;
            // 
            // grbCircuitRef
            // 
            this.grbCircuitRef.Controls.Add(this.xtlCircuitref);
            this.grbCircuitRef.Controls.Add(this.label16);
            this.grbCircuitRef.Controls.Add(this.txtCircuitRef);
            resources.ApplyResources(this.grbCircuitRef, "grbCircuitRef");
            this.grbCircuitRef.Name = "grbCircuitRef";
            this.grbCircuitRef.TabStop = false;
            // 
            // xtlCircuitref
            // 
            this.xtlCircuitref.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcSlno,
            this.tlcCircuitRef});
            resources.ApplyResources(this.xtlCircuitref, "xtlCircuitref");
            this.xtlCircuitref.Name = "xtlCircuitref";
            this.xtlCircuitref.OptionsMenu.EnableColumnMenu = false;
            this.xtlCircuitref.OptionsMenu.EnableFooterMenu = false;
            this.xtlCircuitref.OptionsView.ShowRoot = false;
            // 
            // tlcSlno
            // 
            resources.ApplyResources(this.tlcSlno, "tlcSlno");
            this.tlcSlno.FieldName = "SLNO";
            this.tlcSlno.Name = "tlcSlno";
            this.tlcSlno.OptionsColumn.AllowEdit = false;
            this.tlcSlno.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcSlno.OptionsColumn.AllowSort = false;
            this.tlcSlno.OptionsColumn.ShowInCustomizationForm = false;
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
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // txtCircuitRef
            // 
            resources.ApplyResources(this.txtCircuitRef, "txtCircuitRef");
            this.txtCircuitRef.Name = "txtCircuitRef";
            // 
            // tpVariableItems
            // 
            this.tpVariableItems.Controls.Add(this.pnlVar);
            resources.ApplyResources(this.tpVariableItems, "tpVariableItems");
            this.tpVariableItems.Name = "tpVariableItems";
            this.tpVariableItems.UseVisualStyleBackColor = true;
            // 
            // pnlVar
            // 
            this.pnlVar.Controls.Add(this.grbVariableItems);
            resources.ApplyResources(this.pnlVar, "pnlVar");
            this.pnlVar.Name = "pnlVar";
            // 
            // grbVariableItems
            // 
            this.grbVariableItems.Controls.Add(this.btnbrowseShape);
            this.grbVariableItems.Controls.Add(this.btnWeightUOM);
            this.grbVariableItems.Controls.Add(this.grdDimension);
            this.grbVariableItems.Controls.Add(this.btnCalc);
            this.grbVariableItems.Controls.Add(this.label13);
            this.grbVariableItems.Controls.Add(this.label10);
            this.grbVariableItems.Controls.Add(this.label22);
            this.grbVariableItems.Controls.Add(this.label36);
            this.grbVariableItems.Controls.Add(this.label20);
            this.grbVariableItems.Controls.Add(this.label7);
            this.grbVariableItems.Controls.Add(this.txtWeightUOM);
            this.grbVariableItems.Controls.Add(this.txtItemQty);
            this.grbVariableItems.Controls.Add(this.txtGrossWeight);
            this.grbVariableItems.Controls.Add(this.txtWeight);
            this.grbVariableItems.Controls.Add(this.txtFormula);
            this.grbVariableItems.Controls.Add(this.txtShape);
            resources.ApplyResources(this.grbVariableItems, "grbVariableItems");
            this.grbVariableItems.Name = "grbVariableItems";
            this.grbVariableItems.TabStop = false;
            // 
            // btnbrowseShape
            // 
            resources.ApplyResources(this.btnbrowseShape, "btnbrowseShape");
            this.btnbrowseShape.Name = "btnbrowseShape";
            this.btnbrowseShape.UseVisualStyleBackColor = true;
            this.btnbrowseShape.Click += new System.EventHandler(this.btnbrowseShape_Click);
            // 
            // btnWeightUOM
            // 
            resources.ApplyResources(this.btnWeightUOM, "btnWeightUOM");
            this.btnWeightUOM.Name = "btnWeightUOM";
            this.btnWeightUOM.UseVisualStyleBackColor = true;
            this.btnWeightUOM.Click += new System.EventHandler(this.btnWeightUOM_Click);
            // 
            // grdDimension
            // 
            resources.ApplyResources(this.grdDimension, "grdDimension");
            this.grdDimension.MainView = this.grvVariableItems;
            this.grdDimension.Name = "grdDimension";
            this.grdDimension.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riValue1,
            this.riValue2,
            this.riValue3,
            this.riValue4,
            this.riValue5,
            this.riValue6,
            this.riValue7,
            this.riValue8,
            this.riValue9});
            this.grdDimension.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvVariableItems});
            // 
            // grvVariableItems
            // 
            this.grvVariableItems.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcAttribute,
            this.gcValue,
            this.gcFieldName});
            this.grvVariableItems.GridControl = this.grdDimension;
            this.grvVariableItems.Name = "grvVariableItems";
            this.grvVariableItems.OptionsView.ShowGroupPanel = false;
            // 
            // gcAttribute
            // 
            resources.ApplyResources(this.gcAttribute, "gcAttribute");
            this.gcAttribute.FieldName = "PROPERTY_NAME";
            this.gcAttribute.Name = "gcAttribute";
            // 
            // gcValue
            // 
            resources.ApplyResources(this.gcValue, "gcValue");
            this.gcValue.FieldName = "COLUMN_VALUE";
            this.gcValue.Name = "gcValue";
            // 
            // gcFieldName
            // 
            resources.ApplyResources(this.gcFieldName, "gcFieldName");
            this.gcFieldName.FieldName = "FIELD_NAME";
            this.gcFieldName.Name = "gcFieldName";
            // 
            // riValue1
            // 
            resources.ApplyResources(this.riValue1, "riValue1");
            this.riValue1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.riValue1.Mask.EditMask = resources.GetString("riValue1.Mask.EditMask");
            this.riValue1.MaxValue = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.riValue1.Name = "riValue1";
            // 
            // riValue2
            // 
            resources.ApplyResources(this.riValue2, "riValue2");
            this.riValue2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.riValue2.Mask.EditMask = resources.GetString("riValue2.Mask.EditMask");
            this.riValue2.MaxValue = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.riValue2.Name = "riValue2";
            // 
            // riValue3
            // 
            resources.ApplyResources(this.riValue3, "riValue3");
            this.riValue3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.riValue3.Mask.EditMask = resources.GetString("riValue3.Mask.EditMask");
            this.riValue3.MaxValue = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.riValue3.Name = "riValue3";
            // 
            // riValue4
            // 
            resources.ApplyResources(this.riValue4, "riValue4");
            this.riValue4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.riValue4.Mask.EditMask = resources.GetString("riValue4.Mask.EditMask");
            this.riValue4.MaxValue = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.riValue4.Name = "riValue4";
            // 
            // riValue5
            // 
            resources.ApplyResources(this.riValue5, "riValue5");
            this.riValue5.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.riValue5.Mask.EditMask = resources.GetString("riValue5.Mask.EditMask");
            this.riValue5.MaxValue = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.riValue5.Name = "riValue5";
            // 
            // riValue6
            // 
            resources.ApplyResources(this.riValue6, "riValue6");
            this.riValue6.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.riValue6.Mask.EditMask = resources.GetString("riValue6.Mask.EditMask");
            this.riValue6.MaxValue = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.riValue6.Name = "riValue6";
            // 
            // riValue7
            // 
            resources.ApplyResources(this.riValue7, "riValue7");
            this.riValue7.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.riValue7.Mask.EditMask = resources.GetString("riValue7.Mask.EditMask");
            this.riValue7.MaxValue = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.riValue7.Name = "riValue7";
            // 
            // riValue8
            // 
            resources.ApplyResources(this.riValue8, "riValue8");
            this.riValue8.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.riValue8.Mask.EditMask = resources.GetString("riValue8.Mask.EditMask");
            this.riValue8.MaxValue = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.riValue8.Name = "riValue8";
            // 
            // riValue9
            // 
            resources.ApplyResources(this.riValue9, "riValue9");
            this.riValue9.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.riValue9.Mask.EditMask = resources.GetString("riValue9.Mask.EditMask");
            this.riValue9.MaxValue = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.riValue9.Name = "riValue9";
            // 
            // btnCalc
            // 
            resources.ApplyResources(this.btnCalc, "btnCalc");
            this.btnCalc.Name = "btnCalc";
            this.btnCalc.UseVisualStyleBackColor = true;
            this.btnCalc.Click += new System.EventHandler(this.btnCalc_Click);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            this.label22.Click += new System.EventHandler(this.label7_Click);
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            this.label36.Click += new System.EventHandler(this.label7_Click);
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            this.label20.Click += new System.EventHandler(this.label7_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.label7.Click += new System.EventHandler(this.label7_Click);
            // 
            // txtWeightUOM
            // 
            resources.ApplyResources(this.txtWeightUOM, "txtWeightUOM");
            this.txtWeightUOM.Name = "txtWeightUOM";
            this.txtWeightUOM.ReadOnly = true;
            // 
            // txtItemQty
            // 
            resources.ApplyResources(this.txtItemQty, "txtItemQty");
            this.txtItemQty.Name = "txtItemQty";
            this.txtItemQty.ReadOnly = true;
            // 
            // txtGrossWeight
            // 
            resources.ApplyResources(this.txtGrossWeight, "txtGrossWeight");
            this.txtGrossWeight.Name = "txtGrossWeight";
            this.txtGrossWeight.ReadOnly = true;
            // 
            // txtWeight
            // 
            resources.ApplyResources(this.txtWeight, "txtWeight");
            this.txtWeight.Name = "txtWeight";
            this.txtWeight.ReadOnly = true;
            // 
            // txtFormula
            // 
            resources.ApplyResources(this.txtFormula, "txtFormula");
            this.txtFormula.Name = "txtFormula";
            this.txtFormula.ReadOnly = true;
            // 
            // txtShape
            // 
            resources.ApplyResources(this.txtShape, "txtShape");
            this.txtShape.Name = "txtShape";
            this.txtShape.ReadOnly = true;
            // 
            // tpTextItems
            // 
            this.tpTextItems.Controls.Add(this.grbTextItems);
            resources.ApplyResources(this.tpTextItems, "tpTextItems");
            this.tpTextItems.Name = "tpTextItems";
            this.tpTextItems.UseVisualStyleBackColor = true;
            // 
            // grbTextItems
            // 
            this.grbTextItems.Controls.Add(this.lblTextItem1);
            this.grbTextItems.Controls.Add(this.txtText2);
            this.grbTextItems.Controls.Add(this.txtText1);
            this.grbTextItems.Controls.Add(this.label11);
            resources.ApplyResources(this.grbTextItems, "grbTextItems");
            this.grbTextItems.Name = "grbTextItems";
            this.grbTextItems.TabStop = false;
            // 
            // lblTextItem1
            // 
            resources.ApplyResources(this.lblTextItem1, "lblTextItem1");
            this.lblTextItem1.Name = "lblTextItem1";
            // 
            // txtText2
            // 
            resources.ApplyResources(this.txtText2, "txtText2");
            this.txtText2.Name = "txtText2";
            // 
            // txtText1
            // 
            resources.ApplyResources(this.txtText1, "txtText1");
            this.txtText1.Name = "txtText1";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // tpUOMDetails
            // 
            this.tpUOMDetails.Controls.Add(this.pnlConversionType);
            resources.ApplyResources(this.tpUOMDetails, "tpUOMDetails");
            this.tpUOMDetails.Name = "tpUOMDetails";
            this.tpUOMDetails.UseVisualStyleBackColor = true;
            // 
            // pnlConversionType
            // 
            this.pnlConversionType.Controls.Add(this.xtlUOMDetails);
            resources.ApplyResources(this.pnlConversionType, "pnlConversionType");
            this.pnlConversionType.Name = "pnlConversionType";
            // 
            // xtlUOMDetails
            // 
            this.xtlUOMDetails.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcConversionType,
            this.tlcInputQty,
            this.tlcInputUOM,
            this.tlcConversionFormula,
            this.tlcConversionFactor,
            this.tlcConversionQty,
            this.tlcConversionUOM});
            resources.ApplyResources(this.xtlUOMDetails, "xtlUOMDetails");
            this.xtlUOMDetails.Name = "xtlUOMDetails";
            this.xtlUOMDetails.OptionsMenu.EnableColumnMenu = false;
            this.xtlUOMDetails.OptionsMenu.EnableFooterMenu = false;
            this.xtlUOMDetails.OptionsView.ShowRoot = false;
            // 
            // tlcConversionType
            // 
            resources.ApplyResources(this.tlcConversionType, "tlcConversionType");
            this.tlcConversionType.FieldName = "CON_TYPE";
            this.tlcConversionType.Name = "tlcConversionType";
            this.tlcConversionType.OptionsColumn.AllowEdit = false;
            this.tlcConversionType.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcConversionType.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcInputQty
            // 
            resources.ApplyResources(this.tlcInputQty, "tlcInputQty");
            this.tlcInputQty.FieldName = "INPUT_QTY";
            this.tlcInputQty.Name = "tlcInputQty";
            this.tlcInputQty.OptionsColumn.AllowEdit = false;
            this.tlcInputQty.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcInputQty.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcInputUOM
            // 
            resources.ApplyResources(this.tlcInputUOM, "tlcInputUOM");
            this.tlcInputUOM.FieldName = "INPUT_UOM";
            this.tlcInputUOM.Name = "tlcInputUOM";
            this.tlcInputUOM.OptionsColumn.AllowEdit = false;
            this.tlcInputUOM.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcInputUOM.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcConversionFormula
            // 
            resources.ApplyResources(this.tlcConversionFormula, "tlcConversionFormula");
            this.tlcConversionFormula.FieldName = "CON_FORMULA";
            this.tlcConversionFormula.Name = "tlcConversionFormula";
            this.tlcConversionFormula.OptionsColumn.AllowEdit = false;
            this.tlcConversionFormula.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcConversionFormula.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcConversionFactor
            // 
            resources.ApplyResources(this.tlcConversionFactor, "tlcConversionFactor");
            this.tlcConversionFactor.FieldName = "CON_FACT";
            this.tlcConversionFactor.Name = "tlcConversionFactor";
            this.tlcConversionFactor.OptionsColumn.AllowEdit = false;
            this.tlcConversionFactor.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcConversionFactor.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcConversionQty
            // 
            resources.ApplyResources(this.tlcConversionQty, "tlcConversionQty");
            this.tlcConversionQty.FieldName = "CONV_VOL";
            this.tlcConversionQty.Name = "tlcConversionQty";
            this.tlcConversionQty.OptionsColumn.AllowEdit = false;
            this.tlcConversionQty.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcConversionQty.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcConversionUOM
            // 
            resources.ApplyResources(this.tlcConversionUOM, "tlcConversionUOM");
            this.tlcConversionUOM.FieldName = "CON_UOM";
            this.tlcConversionUOM.Name = "tlcConversionUOM";
            this.tlcConversionUOM.OptionsColumn.AllowEdit = false;
            this.tlcConversionUOM.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcConversionUOM.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tpSubstitute
            // 
            this.tpSubstitute.Controls.Add(this.pnlSubstitutePanel);
            this.tpSubstitute.Controls.Add(this.label19);
            resources.ApplyResources(this.tpSubstitute, "tpSubstitute");
            this.tpSubstitute.Name = "tpSubstitute";
            this.tpSubstitute.UseVisualStyleBackColor = true;
            // 
            // pnlSubstitutePanel
            // 
            this.pnlSubstitutePanel.Controls.Add(this.spcSubtituteParts);
            resources.ApplyResources(this.pnlSubstitutePanel, "pnlSubstitutePanel");
            this.pnlSubstitutePanel.Name = "pnlSubstitutePanel";
            // 
            // spcSubtituteParts
            // 
            resources.ApplyResources(this.spcSubtituteParts, "spcSubtituteParts");
            this.spcSubtituteParts.Name = "spcSubtituteParts";
            // 
            // spcSubtituteParts.Panel1
            // 
            this.spcSubtituteParts.Panel1.Controls.Add(this.xtlSubstitutePart);
            // 
            // spcSubtituteParts.Panel2
            // 
            this.spcSubtituteParts.Panel2.Controls.Add(this.panel1);
            // 
            // xtlSubstitutePart
            // 
            this.xtlSubstitutePart.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcAltPartNumber,
            this.tlcAltPartDesc,
            this.tlcRemarks,
            this.tlcPartID});
            resources.ApplyResources(this.xtlSubstitutePart, "xtlSubstitutePart");
            this.xtlSubstitutePart.Name = "xtlSubstitutePart";
            this.xtlSubstitutePart.OptionsMenu.EnableColumnMenu = false;
            this.xtlSubstitutePart.OptionsMenu.EnableFooterMenu = false;
            this.xtlSubstitutePart.OptionsView.ShowRoot = false;
            this.xtlSubstitutePart.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.xtlSubstitutePart_MouseDoubleClick);
            // 
            // tlcAltPartNumber
            // 
            resources.ApplyResources(this.tlcAltPartNumber, "tlcAltPartNumber");
            this.tlcAltPartNumber.FieldName = "PART_NO";
            this.tlcAltPartNumber.Name = "tlcAltPartNumber";
            this.tlcAltPartNumber.OptionsColumn.AllowEdit = false;
            this.tlcAltPartNumber.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcAltPartNumber.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcAltPartDesc
            // 
            resources.ApplyResources(this.tlcAltPartDesc, "tlcAltPartDesc");
            this.tlcAltPartDesc.FieldName = "PART_DESC";
            this.tlcAltPartDesc.Name = "tlcAltPartDesc";
            this.tlcAltPartDesc.OptionsColumn.AllowEdit = false;
            this.tlcAltPartDesc.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcAltPartDesc.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcRemarks
            // 
            resources.ApplyResources(this.tlcRemarks, "tlcRemarks");
            this.tlcRemarks.FieldName = "REMARKS";
            this.tlcRemarks.Name = "tlcRemarks";
            this.tlcRemarks.OptionsColumn.AllowEdit = false;
            this.tlcRemarks.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcRemarks.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcPartID
            // 
            this.tlcPartID.FieldName = "SUB_PART_ID";
            this.tlcPartID.Name = "tlcPartID";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnEditAltPart);
            this.panel1.Controls.Add(this.btnRemoveAltPart);
            this.panel1.Controls.Add(this.btnAddAltPart);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnEditAltPart
            // 
            resources.ApplyResources(this.btnEditAltPart, "btnEditAltPart");
            this.btnEditAltPart.Name = "btnEditAltPart";
            this.btnEditAltPart.UseVisualStyleBackColor = true;
            this.btnEditAltPart.Click += new System.EventHandler(this.btnEditAltPart_Click);
            // 
            // btnRemoveAltPart
            // 
            resources.ApplyResources(this.btnRemoveAltPart, "btnRemoveAltPart");
            this.btnRemoveAltPart.Name = "btnRemoveAltPart";
            this.btnRemoveAltPart.UseVisualStyleBackColor = true;
            this.btnRemoveAltPart.Click += new System.EventHandler(this.btnRemoveAltPart_Click);
            // 
            // btnAddAltPart
            // 
            resources.ApplyResources(this.btnAddAltPart, "btnAddAltPart");
            this.btnAddAltPart.Name = "btnAddAltPart";
            this.btnAddAltPart.UseVisualStyleBackColor = true;
            this.btnAddAltPart.Click += new System.EventHandler(this.btnAddAltPart_Click);
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // tbSource
            // 
            this.tbSource.Controls.Add(this.pnlSourceVendors);
            resources.ApplyResources(this.tbSource, "tbSource");
            this.tbSource.Name = "tbSource";
            this.tbSource.UseVisualStyleBackColor = true;
            // 
            // pnlSourceVendors
            // 
            this.pnlSourceVendors.Controls.Add(this.btnBrowseSourse);
            this.pnlSourceVendors.Controls.Add(this.label30);
            this.pnlSourceVendors.Controls.Add(this.splitContainer3);
            this.pnlSourceVendors.Controls.Add(this.txtSource);
            this.pnlSourceVendors.Controls.Add(this.label32);
            resources.ApplyResources(this.pnlSourceVendors, "pnlSourceVendors");
            this.pnlSourceVendors.Name = "pnlSourceVendors";
            // 
            // btnBrowseSourse
            // 
            resources.ApplyResources(this.btnBrowseSourse, "btnBrowseSourse");
            this.btnBrowseSourse.Name = "btnBrowseSourse";
            this.btnBrowseSourse.UseVisualStyleBackColor = true;
            this.btnBrowseSourse.Click += new System.EventHandler(this.btnBrowseSourse_Click);
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // splitContainer3
            // 
            resources.ApplyResources(this.splitContainer3, "splitContainer3");
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.btnUp);
            this.splitContainer3.Panel1.Controls.Add(this.btnDown);
            this.splitContainer3.Panel1.Controls.Add(this.xtlVendors);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.panel3);
            // 
            // btnUp
            // 
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.Name = "btnUp";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.Name = "btnDown";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // xtlVendors
            // 
            this.xtlVendors.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcPriority,
            this.tlcVendors,
            this.tlcVendorRemarks});
            resources.ApplyResources(this.xtlVendors, "xtlVendors");
            this.xtlVendors.Name = "xtlVendors";
            this.xtlVendors.OptionsMenu.EnableColumnMenu = false;
            this.xtlVendors.OptionsMenu.EnableFooterMenu = false;
            this.xtlVendors.OptionsView.ShowRoot = false;
            // 
            // tlcPriority
            // 
            resources.ApplyResources(this.tlcPriority, "tlcPriority");
            this.tlcPriority.FieldName = "PRIORITY";
            this.tlcPriority.Name = "tlcPriority";
            this.tlcPriority.OptionsColumn.AllowEdit = false;
            this.tlcPriority.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcPriority.OptionsColumn.AllowSort = false;
            this.tlcPriority.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcVendors
            // 
            resources.ApplyResources(this.tlcVendors, "tlcVendors");
            this.tlcVendors.FieldName = "VENDOR_NAME";
            this.tlcVendors.Name = "tlcVendors";
            this.tlcVendors.OptionsColumn.AllowEdit = false;
            this.tlcVendors.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcVendors.OptionsColumn.AllowSort = false;
            this.tlcVendors.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcVendorRemarks
            // 
            resources.ApplyResources(this.tlcVendorRemarks, "tlcVendorRemarks");
            this.tlcVendorRemarks.FieldName = "VENDOR_REMARKS";
            this.tlcVendorRemarks.Name = "tlcVendorRemarks";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnRemoveVendor);
            this.panel3.Controls.Add(this.btnAssign);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // btnRemoveVendor
            // 
            resources.ApplyResources(this.btnRemoveVendor, "btnRemoveVendor");
            this.btnRemoveVendor.Name = "btnRemoveVendor";
            this.btnRemoveVendor.UseVisualStyleBackColor = true;
            this.btnRemoveVendor.Click += new System.EventHandler(this.btnRemoveVendor_Click);
            // 
            // btnAssign
            // 
            resources.ApplyResources(this.btnAssign, "btnAssign");
            this.btnAssign.Name = "btnAssign";
            this.btnAssign.UseVisualStyleBackColor = true;
            this.btnAssign.Click += new System.EventHandler(this.btnAssign_Click);
            // 
            // txtSource
            // 
            resources.ApplyResources(this.txtSource, "txtSource");
            this.txtSource.Name = "txtSource";
            this.txtSource.ReadOnly = true;
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // tpCustomProperties
            // 
            this.tpCustomProperties.Controls.Add(this.panel4);
            resources.ApplyResources(this.tpCustomProperties, "tpCustomProperties");
            this.tpCustomProperties.Name = "tpCustomProperties";
            this.tpCustomProperties.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.xtlProperty);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // xtlProperty
            // 
            this.xtlProperty.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.clmClass,
            this.clmProperty,
            this.clmValue,
            this.clmMandatory,
            this.treeListColumn13,
            this.clmCanView,
            this.clmCanEdit,
            this.tclData_type,
            this.tclCL_ID,
            this.tclCH_ID,
            this.tlcIsObsolete});
            resources.ApplyResources(this.xtlProperty, "xtlProperty");
            this.xtlProperty.Name = "xtlProperty";
            this.xtlProperty.OptionsBehavior.PopulateServiceColumns = true;
            this.xtlProperty.OptionsMenu.EnableColumnMenu = false;
            this.xtlProperty.OptionsMenu.EnableFooterMenu = false;
            this.xtlProperty.OptionsView.ShowRoot = false;
            this.xtlProperty.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.chkCanAdd,
            this.chkCanView,
            this.chkCanModify,
            this.chkIsMandatory,
            this.chkHasLov,
            this.riTextEdit,
            this.riNumberEdit,
            this.riDateEdit,
            this.riButtonEdit});
            // 
            // clmClass
            // 
            resources.ApplyResources(this.clmClass, "clmClass");
            this.clmClass.FieldName = "CLASS_NAME";
            this.clmClass.Name = "clmClass";
            this.clmClass.OptionsColumn.AllowEdit = false;
            this.clmClass.OptionsColumn.AllowMove = false;
            // 
            // clmProperty
            // 
            resources.ApplyResources(this.clmProperty, "clmProperty");
            this.clmProperty.FieldName = "CHAR_NAME";
            this.clmProperty.Name = "clmProperty";
            this.clmProperty.OptionsColumn.AllowEdit = false;
            this.clmProperty.OptionsColumn.AllowMove = false;
            // 
            // clmValue
            // 
            resources.ApplyResources(this.clmValue, "clmValue");
            this.clmValue.FieldName = "CHAR_VALUE";
            this.clmValue.Name = "clmValue";
            this.clmValue.OptionsColumn.AllowMove = false;
            // 
            // clmMandatory
            // 
            resources.ApplyResources(this.clmMandatory, "clmMandatory");
            this.clmMandatory.ColumnEdit = this.chkIsMandatory;
            this.clmMandatory.FieldName = "IS_MANDATORY";
            this.clmMandatory.Name = "clmMandatory";
            this.clmMandatory.OptionsColumn.AllowEdit = false;
            this.clmMandatory.OptionsColumn.AllowMove = false;
            // 
            // chkIsMandatory
            // 
            resources.ApplyResources(this.chkIsMandatory, "chkIsMandatory");
            this.chkIsMandatory.Name = "chkIsMandatory";
            // 
            // treeListColumn13
            // 
            resources.ApplyResources(this.treeListColumn13, "treeListColumn13");
            this.treeListColumn13.ColumnEdit = this.chkHasLov;
            this.treeListColumn13.FieldName = "LOV_TYPE";
            this.treeListColumn13.Name = "treeListColumn13";
            this.treeListColumn13.OptionsColumn.AllowEdit = false;
            this.treeListColumn13.OptionsColumn.AllowMove = false;
            // 
            // chkHasLov
            // 
            resources.ApplyResources(this.chkHasLov, "chkHasLov");
            this.chkHasLov.Name = "chkHasLov";
            // 
            // clmCanView
            // 
            resources.ApplyResources(this.clmCanView, "clmCanView");
            this.clmCanView.ColumnEdit = this.chkCanView;
            this.clmCanView.FieldName = "CAN_VIEW";
            this.clmCanView.Name = "clmCanView";
            this.clmCanView.OptionsColumn.AllowEdit = false;
            this.clmCanView.OptionsColumn.AllowMove = false;
            // 
            // chkCanView
            // 
            resources.ApplyResources(this.chkCanView, "chkCanView");
            this.chkCanView.Name = "chkCanView";
            // 
            // clmCanEdit
            // 
            resources.ApplyResources(this.clmCanEdit, "clmCanEdit");
            this.clmCanEdit.ColumnEdit = this.chkCanModify;
            this.clmCanEdit.FieldName = "CAN_MODIFY";
            this.clmCanEdit.Name = "clmCanEdit";
            this.clmCanEdit.OptionsColumn.AllowEdit = false;
            this.clmCanEdit.OptionsColumn.AllowMove = false;
            // 
            // chkCanModify
            // 
            resources.ApplyResources(this.chkCanModify, "chkCanModify");
            this.chkCanModify.Name = "chkCanModify";
            // 
            // tclData_type
            // 
            resources.ApplyResources(this.tclData_type, "tclData_type");
            this.tclData_type.FieldName = "DATA_TYPE";
            this.tclData_type.Name = "tclData_type";
            this.tclData_type.OptionsColumn.AllowMove = false;
            // 
            // tclCL_ID
            // 
            resources.ApplyResources(this.tclCL_ID, "tclCL_ID");
            this.tclCL_ID.FieldName = "CLASS_ID";
            this.tclCL_ID.Name = "tclCL_ID";
            this.tclCL_ID.OptionsColumn.AllowMove = false;
            // 
            // tclCH_ID
            // 
            resources.ApplyResources(this.tclCH_ID, "tclCH_ID");
            this.tclCH_ID.FieldName = "CHAR_ID";
            this.tclCH_ID.Name = "tclCH_ID";
            this.tclCH_ID.OptionsColumn.AllowMove = false;
            // 
            // tlcIsObsolete
            // 
            resources.ApplyResources(this.tlcIsObsolete, "tlcIsObsolete");
            this.tlcIsObsolete.FieldName = "IS_OBSOLETE";
            this.tlcIsObsolete.Name = "tlcIsObsolete";
            // 
            // chkCanAdd
            // 
            resources.ApplyResources(this.chkCanAdd, "chkCanAdd");
            this.chkCanAdd.Name = "chkCanAdd";
            // 
            // riTextEdit
            // 
            resources.ApplyResources(this.riTextEdit, "riTextEdit");
            this.riTextEdit.Name = "riTextEdit";
            // 
            // riNumberEdit
            // 
            resources.ApplyResources(this.riNumberEdit, "riNumberEdit");
            this.riNumberEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.riNumberEdit.Name = "riNumberEdit";
            // 
            // riDateEdit
            // 
            resources.ApplyResources(this.riDateEdit, "riDateEdit");
            this.riDateEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riDateEdit.Buttons"))))});
            this.riDateEdit.Name = "riDateEdit";
            this.riDateEdit.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // riButtonEdit
            // 
            resources.ApplyResources(this.riButtonEdit, "riButtonEdit");
            this.riButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.riButtonEdit.Name = "riButtonEdit";
            // 
            // tpItemCustomProperties
            // 
            this.tpItemCustomProperties.Controls.Add(this.panel6);
            resources.ApplyResources(this.tpItemCustomProperties, "tpItemCustomProperties");
            this.tpItemCustomProperties.Name = "tpItemCustomProperties";
            this.tpItemCustomProperties.UseVisualStyleBackColor = true;
            // 
            // panel6
            // 
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // grbBasicDtl
            // 
            this.grbBasicDtl.Controls.Add(this.button2);
            this.grbBasicDtl.Controls.Add(this.txtWeightMeasuredIn);
            this.grbBasicDtl.Controls.Add(this.lblWeightMeasuredIn);
            this.grbBasicDtl.Controls.Add(this.txtTotalWeight);
            this.grbBasicDtl.Controls.Add(this.lblTotalWeight);
            this.grbBasicDtl.Controls.Add(this.txtUnitWeight);
            this.grbBasicDtl.Controls.Add(this.lblUnitWeight);
            this.grbBasicDtl.Controls.Add(this.panel5);
            this.grbBasicDtl.Controls.Add(this.label14);
            this.grbBasicDtl.Controls.Add(this.pnlItemIndicator);
            this.grbBasicDtl.Controls.Add(this.chkAsReqd);
            this.grbBasicDtl.Controls.Add(this.groupBox1);
            this.grbBasicDtl.Controls.Add(this.btnPartBrowse);
            this.grbBasicDtl.Controls.Add(this.cboItemCategory);
            this.grbBasicDtl.Controls.Add(this.label2);
            this.grbBasicDtl.Controls.Add(this.label4);
            this.grbBasicDtl.Controls.Add(this.label3);
            this.grbBasicDtl.Controls.Add(this.label9);
            this.grbBasicDtl.Controls.Add(this.lblBaseQty);
            this.grbBasicDtl.Controls.Add(this.label12);
            this.grbBasicDtl.Controls.Add(this.label6);
            this.grbBasicDtl.Controls.Add(this.label5);
            this.grbBasicDtl.Controls.Add(this.label1);
            this.grbBasicDtl.Controls.Add(this.txtIncrement);
            this.grbBasicDtl.Controls.Add(this.txtSubItemNo);
            this.grbBasicDtl.Controls.Add(this.txtUOM);
            this.grbBasicDtl.Controls.Add(this.txtQty);
            this.grbBasicDtl.Controls.Add(this.txtPartDesc);
            this.grbBasicDtl.Controls.Add(this.txtPartNo);
            this.grbBasicDtl.Controls.Add(this.txtItemNumber);
            resources.ApplyResources(this.grbBasicDtl, "grbBasicDtl");
            this.grbBasicDtl.Name = "grbBasicDtl";
            this.grbBasicDtl.TabStop = false;
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // txtWeightMeasuredIn
            // 
            resources.ApplyResources(this.txtWeightMeasuredIn, "txtWeightMeasuredIn");
            this.txtWeightMeasuredIn.Name = "txtWeightMeasuredIn";
            this.txtWeightMeasuredIn.ReadOnly = true;
            // 
            // lblWeightMeasuredIn
            // 
            resources.ApplyResources(this.lblWeightMeasuredIn, "lblWeightMeasuredIn");
            this.lblWeightMeasuredIn.Name = "lblWeightMeasuredIn";
            // 
            // txtTotalWeight
            // 
            resources.ApplyResources(this.txtTotalWeight, "txtTotalWeight");
            this.txtTotalWeight.Name = "txtTotalWeight";
            this.txtTotalWeight.ReadOnly = true;
            this.txtTotalWeight.TextChanged += new System.EventHandler(this.txtTotalWeight_TextChanged);
            this.txtTotalWeight.Enter += new System.EventHandler(this.txtTotalWeight_Enter);
            // 
            // lblTotalWeight
            // 
            resources.ApplyResources(this.lblTotalWeight, "lblTotalWeight");
            this.lblTotalWeight.Name = "lblTotalWeight";
            // 
            // txtUnitWeight
            // 
            resources.ApplyResources(this.txtUnitWeight, "txtUnitWeight");
            this.txtUnitWeight.Name = "txtUnitWeight";
            this.txtUnitWeight.ReadOnly = true;
            this.txtUnitWeight.TextChanged += new System.EventHandler(this.txtUnitWeight_TextChanged);
            this.txtUnitWeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUnitWeight_KeyPress);
            this.txtUnitWeight.Leave += new System.EventHandler(this.txtUnitWeight_Leave);
            // 
            // lblUnitWeight
            // 
            resources.ApplyResources(this.lblUnitWeight, "lblUnitWeight");
            this.lblUnitWeight.Name = "lblUnitWeight";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.rbNewPart);
            this.panel5.Controls.Add(this.rbExistingPart);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // rbNewPart
            // 
            resources.ApplyResources(this.rbNewPart, "rbNewPart");
            this.rbNewPart.Name = "rbNewPart";
            this.rbNewPart.UseVisualStyleBackColor = true;
            this.rbNewPart.CheckedChanged += new System.EventHandler(this.rbNewPart_CheckedChanged);
            // 
            // rbExistingPart
            // 
            resources.ApplyResources(this.rbExistingPart, "rbExistingPart");
            this.rbExistingPart.Checked = true;
            this.rbExistingPart.Name = "rbExistingPart";
            this.rbExistingPart.TabStop = true;
            this.rbExistingPart.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // pnlItemIndicator
            // 
            this.pnlItemIndicator.Controls.Add(this.rbStandard);
            this.pnlItemIndicator.Controls.Add(this.rbAlternate);
            this.pnlItemIndicator.Controls.Add(this.rbOptional);
            resources.ApplyResources(this.pnlItemIndicator, "pnlItemIndicator");
            this.pnlItemIndicator.Name = "pnlItemIndicator";
            // 
            // rbStandard
            // 
            resources.ApplyResources(this.rbStandard, "rbStandard");
            this.rbStandard.Checked = true;
            this.rbStandard.Name = "rbStandard";
            this.rbStandard.TabStop = true;
            this.rbStandard.UseVisualStyleBackColor = true;
            this.rbStandard.CheckedChanged += new System.EventHandler(this.rbStandard_CheckedChanged);
            // 
            // rbAlternate
            // 
            resources.ApplyResources(this.rbAlternate, "rbAlternate");
            this.rbAlternate.Name = "rbAlternate";
            this.rbAlternate.UseVisualStyleBackColor = true;
            this.rbAlternate.CheckedChanged += new System.EventHandler(this.rbAlternate_CheckedChanged);
            // 
            // rbOptional
            // 
            resources.ApplyResources(this.rbOptional, "rbOptional");
            this.rbOptional.Name = "rbOptional";
            this.rbOptional.UseVisualStyleBackColor = true;
            this.rbOptional.CheckedChanged += new System.EventHandler(this.rbOptional_CheckedChanged);
            // 
            // chkAsReqd
            // 
            resources.ApplyResources(this.chkAsReqd, "chkAsReqd");
            this.chkAsReqd.Name = "chkAsReqd";
            this.chkAsReqd.UseVisualStyleBackColor = true;
            this.chkAsReqd.CheckedChanged += new System.EventHandler(this.chkAsReqd_CheckedChanged);
            this.chkAsReqd.CheckStateChanged += new System.EventHandler(this.chkAsReqd_CheckStateChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnPartGenealogy);
            this.groupBox1.Controls.Add(this.xtlGenealogy);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnPartGenealogy
            // 
            resources.ApplyResources(this.btnPartGenealogy, "btnPartGenealogy");
            this.btnPartGenealogy.Name = "btnPartGenealogy";
            this.btnPartGenealogy.UseVisualStyleBackColor = true;
            this.btnPartGenealogy.Click += new System.EventHandler(this.btnPartGenealogy_Click);
            // 
            // xtlGenealogy
            // 
            this.xtlGenealogy.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcGenoKey,
            this.tlcParentGenoyKey,
            this.tlcLevelNumber,
            this.tlcObject,
            this.tlcLevelCode,
            this.tlcLevelDescr,
            this.tlcLevelDispString});
            resources.ApplyResources(this.xtlGenealogy, "xtlGenealogy");
            this.xtlGenealogy.Name = "xtlGenealogy";
            this.xtlGenealogy.OptionsBehavior.Editable = false;
            this.xtlGenealogy.OptionsView.ShowColumns = false;
            this.xtlGenealogy.OptionsView.ShowHorzLines = false;
            this.xtlGenealogy.OptionsView.ShowIndicator = false;
            this.xtlGenealogy.TabStop = false;
            this.xtlGenealogy.Tag = "";
            // 
            // tlcGenoKey
            // 
            resources.ApplyResources(this.tlcGenoKey, "tlcGenoKey");
            this.tlcGenoKey.FieldName = "GENO_KEY";
            this.tlcGenoKey.Name = "tlcGenoKey";
            this.tlcGenoKey.OptionsColumn.AllowEdit = false;
            this.tlcGenoKey.OptionsColumn.AllowFocus = false;
            this.tlcGenoKey.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcGenoKey.OptionsColumn.ReadOnly = true;
            this.tlcGenoKey.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcParentGenoyKey
            // 
            resources.ApplyResources(this.tlcParentGenoyKey, "tlcParentGenoyKey");
            this.tlcParentGenoyKey.FieldName = "PARENT_GENO_KEY";
            this.tlcParentGenoyKey.Name = "tlcParentGenoyKey";
            this.tlcParentGenoyKey.OptionsColumn.AllowEdit = false;
            this.tlcParentGenoyKey.OptionsColumn.AllowFocus = false;
            this.tlcParentGenoyKey.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcParentGenoyKey.OptionsColumn.ReadOnly = true;
            this.tlcParentGenoyKey.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcLevelNumber
            // 
            resources.ApplyResources(this.tlcLevelNumber, "tlcLevelNumber");
            this.tlcLevelNumber.FieldName = "LEVEL_NUMBER";
            this.tlcLevelNumber.Name = "tlcLevelNumber";
            // 
            // tlcObject
            // 
            resources.ApplyResources(this.tlcObject, "tlcObject");
            this.tlcObject.FieldName = "OBJECT";
            this.tlcObject.Name = "tlcObject";
            // 
            // tlcLevelCode
            // 
            resources.ApplyResources(this.tlcLevelCode, "tlcLevelCode");
            this.tlcLevelCode.FieldName = "LEVEL_CODE";
            this.tlcLevelCode.Name = "tlcLevelCode";
            this.tlcLevelCode.OptionsColumn.AllowEdit = false;
            this.tlcLevelCode.OptionsColumn.AllowFocus = false;
            this.tlcLevelCode.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcLevelCode.OptionsColumn.ReadOnly = true;
            this.tlcLevelCode.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcLevelDescr
            // 
            resources.ApplyResources(this.tlcLevelDescr, "tlcLevelDescr");
            this.tlcLevelDescr.FieldName = "LEVEL_DESCRIPTION";
            this.tlcLevelDescr.Name = "tlcLevelDescr";
            // 
            // tlcLevelDispString
            // 
            resources.ApplyResources(this.tlcLevelDispString, "tlcLevelDispString");
            this.tlcLevelDispString.FieldName = "LVL_CODE_DISP_STRING";
            this.tlcLevelDispString.Name = "tlcLevelDispString";
            // 
            // btnPartBrowse
            // 
            resources.ApplyResources(this.btnPartBrowse, "btnPartBrowse");
            this.btnPartBrowse.Name = "btnPartBrowse";
            this.btnPartBrowse.UseVisualStyleBackColor = true;
            this.btnPartBrowse.Click += new System.EventHandler(this.btnPartBrowse_Click);
            // 
            // cboItemCategory
            // 
            this.cboItemCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboItemCategory.FormattingEnabled = true;
            this.cboItemCategory.Items.AddRange(new object[] {
            resources.GetString("cboItemCategory.Items"),
            resources.GetString("cboItemCategory.Items1"),
            resources.GetString("cboItemCategory.Items2"),
            resources.GetString("cboItemCategory.Items3")});
            resources.ApplyResources(this.cboItemCategory, "cboItemCategory");
            this.cboItemCategory.Name = "cboItemCategory";
            this.cboItemCategory.SelectedIndexChanged += new System.EventHandler(this.cboItemCategory_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // lblBaseQty
            // 
            resources.ApplyResources(this.lblBaseQty, "lblBaseQty");
            this.lblBaseQty.Name = "lblBaseQty";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtIncrement
            // 
            resources.ApplyResources(this.txtIncrement, "txtIncrement");
            this.txtIncrement.Name = "txtIncrement";
            this.txtIncrement.ReadOnly = true;
            // 
            // txtSubItemNo
            // 
            resources.ApplyResources(this.txtSubItemNo, "txtSubItemNo");
            this.txtSubItemNo.Name = "txtSubItemNo";
            this.txtSubItemNo.Leave += new System.EventHandler(this.txtSubItemNo_Leave);
            // 
            // txtUOM
            // 
            resources.ApplyResources(this.txtUOM, "txtUOM");
            this.txtUOM.Name = "txtUOM";
            this.txtUOM.ReadOnly = true;
            // 
            // txtQty
            // 
            resources.ApplyResources(this.txtQty, "txtQty");
            this.txtQty.Name = "txtQty";
            this.txtQty.TextChanged += new System.EventHandler(this.txtQty_TextChanged);
            this.txtQty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtQty_KeyPress);
            this.txtQty.Leave += new System.EventHandler(this.txtQty_Leave);
            // 
            // txtPartDesc
            // 
            resources.ApplyResources(this.txtPartDesc, "txtPartDesc");
            this.txtPartDesc.Name = "txtPartDesc";
            this.txtPartDesc.ReadOnly = true;
            // 
            // txtPartNo
            // 
            resources.ApplyResources(this.txtPartNo, "txtPartNo");
            this.txtPartNo.Name = "txtPartNo";
            this.txtPartNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPartNo_KeyDown);
            this.txtPartNo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtPartNo_KeyUp);
            this.txtPartNo.Leave += new System.EventHandler(this.txtPartNo_Leave);
            // 
            // txtItemNumber
            // 
            resources.ApplyResources(this.txtItemNumber, "txtItemNumber");
            this.txtItemNumber.Name = "txtItemNumber";
            this.txtItemNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtItemNumber_KeyPress);
            this.txtItemNumber.Leave += new System.EventHandler(this.txtItemNumber_Leave);
            // 
            // splitContainer6
            // 
            resources.ApplyResources(this.splitContainer6, "splitContainer6");
            this.splitContainer6.Name = "splitContainer6";
            // 
            // splitContainer6.Panel1
            // 
            this.splitContainer6.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer6.Panel1.Controls.Add(this.panel12);
            resources.ApplyResources(this.splitContainer6.Panel1, "splitContainer6.Panel1");
            // 
            // splitContainer6.Panel2
            // 
            this.splitContainer6.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer6.Panel2.Controls.Add(this.xtlPredecessors);
            resources.ApplyResources(this.splitContainer6.Panel2, "splitContainer6.Panel2");
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.label8);
            resources.ApplyResources(this.panel12, "panel12");
            this.panel12.Name = "panel12";
            // 
            // label8
            // 
            this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // xtlPredecessors
            // 
            this.xtlPredecessors.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcPtaskid,
            this.tlcPtaskname,
            this.tlcPlinkmode,
            this.tlcTaskCode,
            this.tlcType,
            this.tlcLag});
            resources.ApplyResources(this.xtlPredecessors, "xtlPredecessors");
            this.xtlPredecessors.Name = "xtlPredecessors";
            this.xtlPredecessors.OptionsBehavior.Editable = false;
            this.xtlPredecessors.OptionsMenu.EnableColumnMenu = false;
            this.xtlPredecessors.OptionsMenu.EnableFooterMenu = false;
            this.xtlPredecessors.OptionsView.ShowButtons = false;
            this.xtlPredecessors.OptionsView.ShowRoot = false;
            this.xtlPredecessors.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riicPlinkmode});
            // 
            // tlcPtaskid
            // 
            resources.ApplyResources(this.tlcPtaskid, "tlcPtaskid");
            this.tlcPtaskid.FieldName = "TASK_ID";
            this.tlcPtaskid.Name = "tlcPtaskid";
            this.tlcPtaskid.OptionsColumn.AllowEdit = false;
            this.tlcPtaskid.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcPtaskid.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcPtaskname
            // 
            resources.ApplyResources(this.tlcPtaskname, "tlcPtaskname");
            this.tlcPtaskname.FieldName = "TASK_NAME";
            this.tlcPtaskname.Name = "tlcPtaskname";
            this.tlcPtaskname.OptionsColumn.AllowEdit = false;
            this.tlcPtaskname.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcPtaskname.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcPlinkmode
            // 
            this.tlcPlinkmode.Name = "tlcPlinkmode";
            this.tlcPlinkmode.OptionsColumn.AllowEdit = false;
            this.tlcPlinkmode.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcPlinkmode.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcPlinkmode, "tlcPlinkmode");
            // 
            // tlcTaskCode
            // 
            resources.ApplyResources(this.tlcTaskCode, "tlcTaskCode");
            this.tlcTaskCode.FieldName = "TASK_CODE";
            this.tlcTaskCode.Name = "tlcTaskCode";
            this.tlcTaskCode.OptionsColumn.AllowEdit = false;
            this.tlcTaskCode.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcTaskCode.OptionsColumn.ReadOnly = true;
            // 
            // tlcType
            // 
            resources.ApplyResources(this.tlcType, "tlcType");
            this.tlcType.FieldName = "TYPE";
            this.tlcType.Name = "tlcType";
            this.tlcType.OptionsColumn.AllowEdit = false;
            this.tlcType.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcType.OptionsColumn.ReadOnly = true;
            // 
            // tlcLag
            // 
            resources.ApplyResources(this.tlcLag, "tlcLag");
            this.tlcLag.FieldName = "LAG";
            this.tlcLag.Name = "tlcLag";
            this.tlcLag.OptionsColumn.AllowEdit = false;
            this.tlcLag.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcLag.OptionsColumn.ReadOnly = true;
            // 
            // riicPlinkmode
            // 
            resources.ApplyResources(this.riicPlinkmode, "riicPlinkmode");
            this.riicPlinkmode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riicPlinkmode.Buttons"))))});
            this.riicPlinkmode.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("riicPlinkmode.Items"), resources.GetObject("riicPlinkmode.Items1"), ((int)(resources.GetObject("riicPlinkmode.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("riicPlinkmode.Items3"), resources.GetObject("riicPlinkmode.Items4"), ((int)(resources.GetObject("riicPlinkmode.Items5")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("riicPlinkmode.Items6"), resources.GetObject("riicPlinkmode.Items7"), ((int)(resources.GetObject("riicPlinkmode.Items8")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("riicPlinkmode.Items9"), resources.GetObject("riicPlinkmode.Items10"), ((int)(resources.GetObject("riicPlinkmode.Items11"))))});
            this.riicPlinkmode.Name = "riicPlinkmode";
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.label15, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel6, 0, 1);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.xtlProjectTeam, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.panel18, 1, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // xtlProjectTeam
            // 
            this.xtlProjectTeam.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcWBSpermission,
            this.treeListColumn1,
            this.treeListColumn2,
            this.tlcGroup});
            resources.ApplyResources(this.xtlProjectTeam, "xtlProjectTeam");
            this.xtlProjectTeam.Name = "xtlProjectTeam";
            this.xtlProjectTeam.OptionsMenu.EnableColumnMenu = false;
            this.xtlProjectTeam.OptionsMenu.EnableFooterMenu = false;
            this.xtlProjectTeam.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlProjectTeam.OptionsView.ShowFocusedFrame = false;
            this.xtlProjectTeam.OptionsView.ShowRoot = false;
            // 
            // tlcWBSpermission
            // 
            resources.ApplyResources(this.tlcWBSpermission, "tlcWBSpermission");
            this.tlcWBSpermission.FieldName = "WBS_PERMISSION";
            this.tlcWBSpermission.Name = "tlcWBSpermission";
            this.tlcWBSpermission.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcWBSpermission.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "LOGIN_NAME";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn1.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn2
            // 
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.FieldName = "USER_NAME";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.OptionsColumn.AllowEdit = false;
            this.treeListColumn2.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn2.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcGroup
            // 
            resources.ApplyResources(this.tlcGroup, "tlcGroup");
            this.tlcGroup.FieldName = "GROUP_DESC";
            this.tlcGroup.Name = "tlcGroup";
            this.tlcGroup.OptionsColumn.AllowEdit = false;
            this.tlcGroup.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcGroup.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // panel18
            // 
            this.panel18.Controls.Add(this.btnAddUsers);
            this.panel18.Controls.Add(this.button1);
            this.panel18.Controls.Add(this.btnRemovePrjTeam);
            resources.ApplyResources(this.panel18, "panel18");
            this.panel18.Name = "panel18";
            // 
            // btnAddUsers
            // 
            resources.ApplyResources(this.btnAddUsers, "btnAddUsers");
            this.btnAddUsers.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAddUsers.Name = "btnAddUsers";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button1.Name = "button1";
            // 
            // btnRemovePrjTeam
            // 
            resources.ApplyResources(this.btnRemovePrjTeam, "btnRemovePrjTeam");
            this.btnRemovePrjTeam.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnRemovePrjTeam.Name = "btnRemovePrjTeam";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.splitContainer1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // panel17
            // 
            this.panel17.Controls.Add(this.tableLayoutPanel5);
            resources.ApplyResources(this.panel17, "panel17");
            this.panel17.Name = "panel17";
            // 
            // gridView10
            // 
            this.gridView10.Name = "gridView10";
            // 
            // gridView11
            // 
            this.gridView11.Name = "gridView11";
            // 
            // gridView12
            // 
            this.gridView12.Name = "gridView12";
            // 
            // repositoryItemImageComboBox1
            // 
            resources.ApplyResources(this.repositoryItemImageComboBox1, "repositoryItemImageComboBox1");
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBox1.Buttons"))))});
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items"), resources.GetObject("repositoryItemImageComboBox1.Items1"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items3"), resources.GetObject("repositoryItemImageComboBox1.Items4"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items5")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items6"), resources.GetObject("repositoryItemImageComboBox1.Items7"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items8")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items9"), resources.GetObject("repositoryItemImageComboBox1.Items10"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items11")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items12"), resources.GetObject("repositoryItemImageComboBox1.Items13"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items14")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items15"), resources.GetObject("repositoryItemImageComboBox1.Items16"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items17")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items18"), resources.GetObject("repositoryItemImageComboBox1.Items19"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items20")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items21"), resources.GetObject("repositoryItemImageComboBox1.Items22"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items23")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items24"), resources.GetObject("repositoryItemImageComboBox1.Items25"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items26")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items27"), resources.GetObject("repositoryItemImageComboBox1.Items28"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items29")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items30"), resources.GetObject("repositoryItemImageComboBox1.Items31"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items32")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items33"), resources.GetObject("repositoryItemImageComboBox1.Items34"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items35")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items36"), resources.GetObject("repositoryItemImageComboBox1.Items37"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items38")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items39"), resources.GetObject("repositoryItemImageComboBox1.Items40"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items41")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items42"), resources.GetObject("repositoryItemImageComboBox1.Items43"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items44")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items45"), resources.GetObject("repositoryItemImageComboBox1.Items46"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items47")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items48"), resources.GetObject("repositoryItemImageComboBox1.Items49"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items50"))))});
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            // 
            // gridView9
            // 
            this.gridView9.Name = "gridView9";
            // 
            // gridView13
            // 
            this.gridView13.Name = "gridView13";
            // 
            // gridView14
            // 
            this.gridView14.Name = "gridView14";
            // 
            // gridView15
            // 
            this.gridView15.Name = "gridView15";
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.gridView;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rpiImages});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView,
            this.gridView7,
            this.gridView1,
            this.gridView2,
            this.gridView3,
            this.gridView4,
            this.gridView5,
            this.gridView6});
            // 
            // gridView
            // 
            this.gridView.Appearance.GroupPanel.BackColor = System.Drawing.SystemColors.Control;
            this.gridView.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gridView.Appearance.GroupRow.BackColor = System.Drawing.SystemColors.Window;
            this.gridView.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridView.Appearance.HeaderPanel.BackColor = System.Drawing.SystemColors.Control;
            this.gridView.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gdcDocumentCategory,
            this.gdcDocumentType,
            this.gdcDocumentNo,
            this.gdcRevisionNo,
            this.gdcDocumentDescription,
            this.gdcSheetNo,
            this.gdcFile,
            this.gdcFileType,
            this.gdcChekINOUT});
            this.gridView.GridControl = this.gridControl1;
            this.gridView.GroupCount = 2;
            resources.ApplyResources(this.gridView, "gridView");
            this.gridView.Name = "gridView";
            this.gridView.OptionsMenu.EnableColumnMenu = false;
            this.gridView.OptionsMenu.EnableFooterMenu = false;
            this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gdcDocumentCategory, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gdcDocumentType, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // gdcDocumentCategory
            // 
            resources.ApplyResources(this.gdcDocumentCategory, "gdcDocumentCategory");
            this.gdcDocumentCategory.FieldName = "CATE_DESC";
            this.gdcDocumentCategory.Name = "gdcDocumentCategory";
            this.gdcDocumentCategory.OptionsColumn.AllowEdit = false;
            this.gdcDocumentCategory.OptionsColumn.AllowMove = false;
            this.gdcDocumentCategory.OptionsColumn.ShowInCustomizationForm = false;
            this.gdcDocumentCategory.OptionsFilter.AllowFilter = false;
            // 
            // gdcDocumentType
            // 
            resources.ApplyResources(this.gdcDocumentType, "gdcDocumentType");
            this.gdcDocumentType.FieldName = "DESCR";
            this.gdcDocumentType.Name = "gdcDocumentType";
            this.gdcDocumentType.OptionsColumn.AllowEdit = false;
            this.gdcDocumentType.OptionsColumn.AllowMove = false;
            this.gdcDocumentType.OptionsColumn.ShowInCustomizationForm = false;
            this.gdcDocumentType.OptionsFilter.AllowFilter = false;
            // 
            // gdcDocumentNo
            // 
            resources.ApplyResources(this.gdcDocumentNo, "gdcDocumentNo");
            this.gdcDocumentNo.FieldName = "DOC_NO";
            this.gdcDocumentNo.Name = "gdcDocumentNo";
            this.gdcDocumentNo.OptionsColumn.AllowEdit = false;
            this.gdcDocumentNo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gdcDocumentNo.OptionsColumn.AllowMove = false;
            this.gdcDocumentNo.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gdcDocumentNo.OptionsColumn.ShowInCustomizationForm = false;
            this.gdcDocumentNo.OptionsFilter.AllowFilter = false;
            // 
            // gdcRevisionNo
            // 
            resources.ApplyResources(this.gdcRevisionNo, "gdcRevisionNo");
            this.gdcRevisionNo.FieldName = "REVISION_NO";
            this.gdcRevisionNo.Name = "gdcRevisionNo";
            this.gdcRevisionNo.OptionsColumn.AllowEdit = false;
            this.gdcRevisionNo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gdcRevisionNo.OptionsColumn.AllowMove = false;
            this.gdcRevisionNo.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gdcRevisionNo.OptionsColumn.ShowInCustomizationForm = false;
            this.gdcRevisionNo.OptionsFilter.AllowFilter = false;
            // 
            // gdcDocumentDescription
            // 
            resources.ApplyResources(this.gdcDocumentDescription, "gdcDocumentDescription");
            this.gdcDocumentDescription.FieldName = "DOC_DESCRIPTION";
            this.gdcDocumentDescription.Name = "gdcDocumentDescription";
            this.gdcDocumentDescription.OptionsColumn.AllowEdit = false;
            this.gdcDocumentDescription.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gdcDocumentDescription.OptionsColumn.AllowMove = false;
            this.gdcDocumentDescription.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gdcDocumentDescription.OptionsColumn.ShowInCustomizationForm = false;
            this.gdcDocumentDescription.OptionsFilter.AllowFilter = false;
            // 
            // gdcSheetNo
            // 
            resources.ApplyResources(this.gdcSheetNo, "gdcSheetNo");
            this.gdcSheetNo.FieldName = "SHEET_NO";
            this.gdcSheetNo.Name = "gdcSheetNo";
            this.gdcSheetNo.OptionsColumn.AllowEdit = false;
            this.gdcSheetNo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gdcSheetNo.OptionsColumn.AllowMove = false;
            this.gdcSheetNo.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gdcSheetNo.OptionsColumn.ShowInCustomizationForm = false;
            this.gdcSheetNo.OptionsFilter.AllowFilter = false;
            // 
            // gdcFile
            // 
            resources.ApplyResources(this.gdcFile, "gdcFile");
            this.gdcFile.FieldName = "ORIGINAL_F_NAME";
            this.gdcFile.Name = "gdcFile";
            this.gdcFile.OptionsColumn.AllowEdit = false;
            this.gdcFile.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gdcFile.OptionsColumn.AllowMove = false;
            this.gdcFile.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gdcFile.OptionsColumn.ShowInCustomizationForm = false;
            this.gdcFile.OptionsFilter.AllowFilter = false;
            // 
            // gdcFileType
            // 
            resources.ApplyResources(this.gdcFileType, "gdcFileType");
            this.gdcFileType.ColumnEdit = this.rpiImages;
            this.gdcFileType.FieldName = "FILE_TYPE";
            this.gdcFileType.Name = "gdcFileType";
            this.gdcFileType.OptionsColumn.AllowEdit = false;
            this.gdcFileType.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gdcFileType.OptionsColumn.AllowMove = false;
            this.gdcFileType.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gdcFileType.OptionsColumn.ShowInCustomizationForm = false;
            this.gdcFileType.OptionsFilter.AllowFilter = false;
            // 
            // rpiImages
            // 
            resources.ApplyResources(this.rpiImages, "rpiImages");
            this.rpiImages.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("rpiImages.Buttons"))))});
            this.rpiImages.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("rpiImages.Items"), resources.GetObject("rpiImages.Items1"), ((int)(resources.GetObject("rpiImages.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("rpiImages.Items3"), resources.GetObject("rpiImages.Items4"), ((int)(resources.GetObject("rpiImages.Items5")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("rpiImages.Items6"), resources.GetObject("rpiImages.Items7"), ((int)(resources.GetObject("rpiImages.Items8")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("rpiImages.Items9"), resources.GetObject("rpiImages.Items10"), ((int)(resources.GetObject("rpiImages.Items11")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("rpiImages.Items12"), resources.GetObject("rpiImages.Items13"), ((int)(resources.GetObject("rpiImages.Items14")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("rpiImages.Items15"), resources.GetObject("rpiImages.Items16"), ((int)(resources.GetObject("rpiImages.Items17")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("rpiImages.Items18"), resources.GetObject("rpiImages.Items19"), ((int)(resources.GetObject("rpiImages.Items20")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("rpiImages.Items21"), resources.GetObject("rpiImages.Items22"), ((int)(resources.GetObject("rpiImages.Items23")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("rpiImages.Items24"), resources.GetObject("rpiImages.Items25"), ((int)(resources.GetObject("rpiImages.Items26")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("rpiImages.Items27"), resources.GetObject("rpiImages.Items28"), ((int)(resources.GetObject("rpiImages.Items29")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("rpiImages.Items30"), resources.GetObject("rpiImages.Items31"), ((int)(resources.GetObject("rpiImages.Items32")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("rpiImages.Items33"), resources.GetObject("rpiImages.Items34"), ((int)(resources.GetObject("rpiImages.Items35")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("rpiImages.Items36"), resources.GetObject("rpiImages.Items37"), ((int)(resources.GetObject("rpiImages.Items38")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("rpiImages.Items39"), resources.GetObject("rpiImages.Items40"), ((int)(resources.GetObject("rpiImages.Items41")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("rpiImages.Items42"), resources.GetObject("rpiImages.Items43"), ((int)(resources.GetObject("rpiImages.Items44")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("rpiImages.Items45"), resources.GetObject("rpiImages.Items46"), ((int)(resources.GetObject("rpiImages.Items47")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("rpiImages.Items48"), resources.GetObject("rpiImages.Items49"), ((int)(resources.GetObject("rpiImages.Items50"))))});
            this.rpiImages.Name = "rpiImages";
            // 
            // gdcChekINOUT
            // 
            resources.ApplyResources(this.gdcChekINOUT, "gdcChekINOUT");
            this.gdcChekINOUT.FieldName = "CHECK_INOUT";
            this.gdcChekINOUT.Name = "gdcChekINOUT";
            this.gdcChekINOUT.OptionsColumn.AllowEdit = false;
            this.gdcChekINOUT.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gdcChekINOUT.OptionsColumn.AllowMove = false;
            this.gdcChekINOUT.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gdcChekINOUT.OptionsColumn.ShowInCustomizationForm = false;
            this.gdcChekINOUT.OptionsFilter.AllowFilter = false;
            // 
            // gridView7
            // 
            this.gridView7.GridControl = this.gridControl1;
            this.gridView7.Name = "gridView7";
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gridControl1;
            this.gridView2.Name = "gridView2";
            // 
            // gridView3
            // 
            this.gridView3.GridControl = this.gridControl1;
            this.gridView3.Name = "gridView3";
            // 
            // gridView4
            // 
            this.gridView4.GridControl = this.gridControl1;
            this.gridView4.Name = "gridView4";
            // 
            // gridView5
            // 
            this.gridView5.GridControl = this.gridControl1;
            this.gridView5.Name = "gridView5";
            // 
            // gridView6
            // 
            this.gridView6.GridControl = this.gridControl1;
            this.gridView6.Name = "gridView6";
            // 
            // panel24
            // 
            this.panel24.Controls.Add(this.gridControl1);
            resources.ApplyResources(this.panel24, "panel24");
            this.panel24.Name = "panel24";
            // 
            // btnAddBoard
            // 
            resources.ApplyResources(this.btnAddBoard, "btnAddBoard");
            this.btnAddBoard.Name = "btnAddBoard";
            // 
            // btnBoardDetails
            // 
            resources.ApplyResources(this.btnBoardDetails, "btnBoardDetails");
            this.btnBoardDetails.Name = "btnBoardDetails";
            // 
            // btnRemoveBoard
            // 
            resources.ApplyResources(this.btnRemoveBoard, "btnRemoveBoard");
            this.btnRemoveBoard.Name = "btnRemoveBoard";
            // 
            // treeListColumn4
            // 
            resources.ApplyResources(this.treeListColumn4, "treeListColumn4");
            this.treeListColumn4.FieldName = "APPR_PERCENT";
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn4.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Integer;
            // 
            // tlcDescription
            // 
            resources.ApplyResources(this.tlcDescription, "tlcDescription");
            this.tlcDescription.FieldName = "DESCRIPTION";
            this.tlcDescription.Name = "tlcDescription";
            this.tlcDescription.OptionsColumn.AllowEdit = false;
            this.tlcDescription.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // tlcCustomerApprovalCode
            // 
            resources.ApplyResources(this.tlcCustomerApprovalCode, "tlcCustomerApprovalCode");
            this.tlcCustomerApprovalCode.FieldName = "CLIENT_CODE";
            this.tlcCustomerApprovalCode.Name = "tlcCustomerApprovalCode";
            this.tlcCustomerApprovalCode.OptionsColumn.AllowEdit = false;
            this.tlcCustomerApprovalCode.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcCustomerApprovalCode.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            // 
            // tlcFirstAnticipated
            // 
            resources.ApplyResources(this.tlcFirstAnticipated, "tlcFirstAnticipated");
            this.tlcFirstAnticipated.FieldName = "FIRST_ANTICIPATED";
            this.tlcFirstAnticipated.Name = "tlcFirstAnticipated";
            this.tlcFirstAnticipated.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // tlcCustomercode
            // 
            resources.ApplyResources(this.tlcCustomercode, "tlcCustomercode");
            this.tlcCustomercode.FieldName = "CUSTOMER_CODE";
            this.tlcCustomercode.Name = "tlcCustomercode";
            this.tlcCustomercode.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // xtlAM
            // 
            this.xtlAM.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcCustomercode,
            this.tlcApprovalCode,
            this.tlcDescription,
            this.treeListColumn4,
            this.tlcFirstAnticipated,
            this.tlcCustomerApprovalCode,
            this.tlcRevisionRequired});
            resources.ApplyResources(this.xtlAM, "xtlAM");
            this.xtlAM.Name = "xtlAM";
            this.xtlAM.OptionsMenu.EnableColumnMenu = false;
            this.xtlAM.OptionsMenu.EnableFooterMenu = false;
            this.xtlAM.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlAM.OptionsSelection.MultiSelect = true;
            this.xtlAM.OptionsView.ShowFocusedFrame = false;
            this.xtlAM.OptionsView.ShowRoot = false;
            // 
            // tlcApprovalCode
            // 
            resources.ApplyResources(this.tlcApprovalCode, "tlcApprovalCode");
            this.tlcApprovalCode.FieldName = "APP_STAT_CODE";
            this.tlcApprovalCode.Name = "tlcApprovalCode";
            this.tlcApprovalCode.OptionsColumn.AllowEdit = false;
            this.tlcApprovalCode.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // tlcRevisionRequired
            // 
            resources.ApplyResources(this.tlcRevisionRequired, "tlcRevisionRequired");
            this.tlcRevisionRequired.FieldName = "REVISION_REQUIRED";
            this.tlcRevisionRequired.Name = "tlcRevisionRequired";
            // 
            // xtlBoard
            // 
            this.xtlBoard.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcBoardName,
            this.tlcNextSerialNumber});
            resources.ApplyResources(this.xtlBoard, "xtlBoard");
            this.xtlBoard.Name = "xtlBoard";
            this.xtlBoard.OptionsBehavior.Editable = false;
            this.xtlBoard.OptionsMenu.EnableColumnMenu = false;
            this.xtlBoard.OptionsMenu.EnableFooterMenu = false;
            this.xtlBoard.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlBoard.OptionsView.ShowFocusedFrame = false;
            this.xtlBoard.OptionsView.ShowRoot = false;
            // 
            // tlcBoardName
            // 
            resources.ApplyResources(this.tlcBoardName, "tlcBoardName");
            this.tlcBoardName.FieldName = "DESCRIPTION";
            this.tlcBoardName.Name = "tlcBoardName";
            this.tlcBoardName.OptionsColumn.AllowEdit = false;
            this.tlcBoardName.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcBoardName.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcNextSerialNumber
            // 
            resources.ApplyResources(this.tlcNextSerialNumber, "tlcNextSerialNumber");
            this.tlcNextSerialNumber.FieldName = "NEXT_SERIAL_NO";
            this.tlcNextSerialNumber.Name = "tlcNextSerialNumber";
            this.tlcNextSerialNumber.OptionsColumn.AllowEdit = false;
            this.tlcNextSerialNumber.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcNextSerialNumber.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // panel23
            // 
            this.panel23.Controls.Add(this.btnAddBoard);
            this.panel23.Controls.Add(this.btnBoardDetails);
            this.panel23.Controls.Add(this.btnRemoveBoard);
            resources.ApplyResources(this.panel23, "panel23");
            this.panel23.Name = "panel23";
            // 
            // tableLayoutPanel12
            // 
            resources.ApplyResources(this.tableLayoutPanel12, "tableLayoutPanel12");
            this.tableLayoutPanel12.Controls.Add(this.xtlBoard, 0, 0);
            this.tableLayoutPanel12.Controls.Add(this.panel23, 1, 0);
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            // 
            // tableLayoutPanel11
            // 
            resources.ApplyResources(this.tableLayoutPanel11, "tableLayoutPanel11");
            this.tableLayoutPanel11.Controls.Add(this.label53, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.tableLayoutPanel12, 0, 1);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            // 
            // label53
            // 
            resources.ApplyResources(this.label53, "label53");
            this.label53.Name = "label53";
            // 
            // tableLayoutPanel17
            // 
            resources.ApplyResources(this.tableLayoutPanel17, "tableLayoutPanel17");
            this.tableLayoutPanel17.Controls.Add(this.xtlRefO, 0, 0);
            this.tableLayoutPanel17.Controls.Add(this.panel26, 1, 0);
            this.tableLayoutPanel17.Name = "tableLayoutPanel17";
            // 
            // xtlRefO
            // 
            this.xtlRefO.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcOrderNo,
            this.tlcOrderDesc});
            resources.ApplyResources(this.xtlRefO, "xtlRefO");
            this.xtlRefO.Name = "xtlRefO";
            this.xtlRefO.OptionsBehavior.Editable = false;
            this.xtlRefO.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlRefO.OptionsView.ShowFocusedFrame = false;
            this.xtlRefO.OptionsView.ShowRoot = false;
            // 
            // tlcOrderNo
            // 
            resources.ApplyResources(this.tlcOrderNo, "tlcOrderNo");
            this.tlcOrderNo.FieldName = "ORDER_NO";
            this.tlcOrderNo.Name = "tlcOrderNo";
            this.tlcOrderNo.OptionsColumn.AllowEdit = false;
            this.tlcOrderNo.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // tlcOrderDesc
            // 
            resources.ApplyResources(this.tlcOrderDesc, "tlcOrderDesc");
            this.tlcOrderDesc.FieldName = "ORDER_NAME";
            this.tlcOrderDesc.Name = "tlcOrderDesc";
            this.tlcOrderDesc.OptionsColumn.AllowEdit = false;
            this.tlcOrderDesc.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // panel26
            // 
            this.panel26.Controls.Add(this.btnGotoNew);
            resources.ApplyResources(this.panel26, "panel26");
            this.panel26.Name = "panel26";
            // 
            // btnGotoNew
            // 
            resources.ApplyResources(this.btnGotoNew, "btnGotoNew");
            this.btnGotoNew.Name = "btnGotoNew";
            // 
            // tableLayoutPanel16
            // 
            resources.ApplyResources(this.tableLayoutPanel16, "tableLayoutPanel16");
            this.tableLayoutPanel16.Controls.Add(this.tableLayoutPanel17, 0, 1);
            this.tableLayoutPanel16.Controls.Add(this.label55, 0, 0);
            this.tableLayoutPanel16.Name = "tableLayoutPanel16";
            // 
            // label55
            // 
            resources.ApplyResources(this.label55, "label55");
            this.label55.Name = "label55";
            // 
            // xtlRO
            // 
            this.xtlRO.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcRefOrderNo,
            this.tlcOrderName});
            resources.ApplyResources(this.xtlRO, "xtlRO");
            this.xtlRO.Name = "xtlRO";
            this.xtlRO.OptionsBehavior.Editable = false;
            this.xtlRO.OptionsMenu.EnableColumnMenu = false;
            this.xtlRO.OptionsMenu.EnableFooterMenu = false;
            this.xtlRO.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlRO.OptionsView.ShowFocusedFrame = false;
            this.xtlRO.OptionsView.ShowRoot = false;
            // 
            // tlcRefOrderNo
            // 
            resources.ApplyResources(this.tlcRefOrderNo, "tlcRefOrderNo");
            this.tlcRefOrderNo.FieldName = "ORDER_NO";
            this.tlcRefOrderNo.Name = "tlcRefOrderNo";
            this.tlcRefOrderNo.OptionsColumn.AllowEdit = false;
            this.tlcRefOrderNo.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcRefOrderNo.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcOrderName
            // 
            resources.ApplyResources(this.tlcOrderName, "tlcOrderName");
            this.tlcOrderName.FieldName = "ORDER_NAME";
            this.tlcOrderName.Name = "tlcOrderName";
            this.tlcOrderName.OptionsColumn.AllowEdit = false;
            this.tlcOrderName.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcOrderName.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // btnGoto
            // 
            resources.ApplyResources(this.btnGoto, "btnGoto");
            this.btnGoto.Name = "btnGoto";
            // 
            // panel27
            // 
            this.panel27.Controls.Add(this.txtNotes);
            resources.ApplyResources(this.panel27, "panel27");
            this.panel27.Name = "panel27";
            // 
            // txtNotes
            // 
            this.txtNotes.AcceptsReturn = true;
            resources.ApplyResources(this.txtNotes, "txtNotes");
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.ReadOnly = true;
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            // 
            // tableLayoutPanel15
            // 
            resources.ApplyResources(this.tableLayoutPanel15, "tableLayoutPanel15");
            this.tableLayoutPanel15.Controls.Add(this.panel25, 1, 0);
            this.tableLayoutPanel15.Controls.Add(this.xtlRO, 0, 0);
            this.tableLayoutPanel15.Name = "tableLayoutPanel15";
            // 
            // panel25
            // 
            this.panel25.Controls.Add(this.btnAdd);
            this.panel25.Controls.Add(this.btnDelete);
            this.panel25.Controls.Add(this.btnGoto);
            resources.ApplyResources(this.panel25, "panel25");
            this.panel25.Name = "panel25";
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            // 
            // label54
            // 
            resources.ApplyResources(this.label54, "label54");
            this.label54.Name = "label54";
            // 
            // tableLayoutPanel13
            // 
            resources.ApplyResources(this.tableLayoutPanel13, "tableLayoutPanel13");
            this.tableLayoutPanel13.Controls.Add(this.tableLayoutPanel14, 0, 0);
            this.tableLayoutPanel13.Controls.Add(this.tableLayoutPanel16, 1, 0);
            this.tableLayoutPanel13.Name = "tableLayoutPanel13";
            // 
            // tableLayoutPanel14
            // 
            resources.ApplyResources(this.tableLayoutPanel14, "tableLayoutPanel14");
            this.tableLayoutPanel14.Controls.Add(this.label54, 0, 0);
            this.tableLayoutPanel14.Controls.Add(this.tableLayoutPanel15, 0, 1);
            this.tableLayoutPanel14.Name = "tableLayoutPanel14";
            // 
            // txtRevisionSeries
            // 
            resources.ApplyResources(this.txtRevisionSeries, "txtRevisionSeries");
            this.txtRevisionSeries.Name = "txtRevisionSeries";
            this.txtRevisionSeries.ReadOnly = true;
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // btnSelectRevSeries
            // 
            resources.ApplyResources(this.btnSelectRevSeries, "btnSelectRevSeries");
            this.btnSelectRevSeries.Name = "btnSelectRevSeries";
            // 
            // nudManHourRate
            // 
            resources.ApplyResources(this.nudManHourRate, "nudManHourRate");
            this.nudManHourRate.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.nudManHourRate.Name = "nudManHourRate";
            // 
            // nudPercentageWork
            // 
            resources.ApplyResources(this.nudPercentageWork, "nudPercentageWork");
            this.nudPercentageWork.Name = "nudPercentageWork";
            // 
            // nudAgeingDays
            // 
            resources.ApplyResources(this.nudAgeingDays, "nudAgeingDays");
            this.nudAgeingDays.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.nudAgeingDays.Name = "nudAgeingDays";
            // 
            // label25
            // 
            this.label25.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.Controls.Add(this.label35, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.tableLayoutPanel8, 0, 1);
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.Controls.Add(this.xtlSystem, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.panel20, 1, 0);
            resources.ApplyResources(this.tableLayoutPanel8, "tableLayoutPanel8");
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            // 
            // xtlSystem
            // 
            this.xtlSystem.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn3,
            this.tlcPartDesc,
            this.tlcSystemidentifier,
            this.tlcCode,
            this.tlcGroupDescription,
            this.tlcUOM,
            this.tlcQuantity,
            this.tlcStructureId,
            this.tlcVendorList,
            this.tlcSystemResources});
            resources.ApplyResources(this.xtlSystem, "xtlSystem");
            this.xtlSystem.Name = "xtlSystem";
            this.xtlSystem.OptionsBehavior.Editable = false;
            this.xtlSystem.OptionsMenu.EnableColumnMenu = false;
            this.xtlSystem.OptionsMenu.EnableFooterMenu = false;
            this.xtlSystem.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlSystem.OptionsView.ShowFocusedFrame = false;
            this.xtlSystem.OptionsView.ShowRoot = false;
            // 
            // treeListColumn3
            // 
            resources.ApplyResources(this.treeListColumn3, "treeListColumn3");
            this.treeListColumn3.FieldName = "PART_NO";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.OptionsColumn.AllowEdit = false;
            this.treeListColumn3.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn3.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcPartDesc
            // 
            resources.ApplyResources(this.tlcPartDesc, "tlcPartDesc");
            this.tlcPartDesc.FieldName = "DESCRIPTION";
            this.tlcPartDesc.Name = "tlcPartDesc";
            this.tlcPartDesc.OptionsColumn.AllowEdit = false;
            this.tlcPartDesc.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcPartDesc.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcSystemidentifier
            // 
            resources.ApplyResources(this.tlcSystemidentifier, "tlcSystemidentifier");
            this.tlcSystemidentifier.FieldName = "SI_NO";
            this.tlcSystemidentifier.Name = "tlcSystemidentifier";
            this.tlcSystemidentifier.OptionsColumn.AllowEdit = false;
            this.tlcSystemidentifier.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcSystemidentifier.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcCode
            // 
            resources.ApplyResources(this.tlcCode, "tlcCode");
            this.tlcCode.FieldName = "GROUP_CODE";
            this.tlcCode.Name = "tlcCode";
            this.tlcCode.OptionsColumn.AllowEdit = false;
            this.tlcCode.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcCode.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcGroupDescription
            // 
            resources.ApplyResources(this.tlcGroupDescription, "tlcGroupDescription");
            this.tlcGroupDescription.FieldName = "GROUP_DESC";
            this.tlcGroupDescription.Name = "tlcGroupDescription";
            this.tlcGroupDescription.OptionsColumn.AllowEdit = false;
            this.tlcGroupDescription.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcGroupDescription.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcUOM
            // 
            resources.ApplyResources(this.tlcUOM, "tlcUOM");
            this.tlcUOM.FieldName = "UOM";
            this.tlcUOM.Name = "tlcUOM";
            this.tlcUOM.OptionsColumn.AllowEdit = false;
            this.tlcUOM.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcUOM.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcQuantity
            // 
            resources.ApplyResources(this.tlcQuantity, "tlcQuantity");
            this.tlcQuantity.FieldName = "QTY";
            this.tlcQuantity.Name = "tlcQuantity";
            this.tlcQuantity.OptionsColumn.AllowEdit = false;
            this.tlcQuantity.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcQuantity.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcStructureId
            // 
            resources.ApplyResources(this.tlcStructureId, "tlcStructureId");
            this.tlcStructureId.FieldName = "STRUCTURE_ID";
            this.tlcStructureId.Name = "tlcStructureId";
            this.tlcStructureId.OptionsColumn.AllowEdit = false;
            this.tlcStructureId.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcStructureId.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcVendorList
            // 
            resources.ApplyResources(this.tlcVendorList, "tlcVendorList");
            this.tlcVendorList.FieldName = "VENDOR_NAME";
            this.tlcVendorList.Name = "tlcVendorList";
            this.tlcVendorList.OptionsColumn.AllowEdit = false;
            this.tlcVendorList.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcVendorList.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcSystemResources
            // 
            resources.ApplyResources(this.tlcSystemResources, "tlcSystemResources");
            this.tlcSystemResources.FieldName = "SYSTEM_RES";
            this.tlcSystemResources.Name = "tlcSystemResources";
            this.tlcSystemResources.OptionsColumn.AllowEdit = false;
            this.tlcSystemResources.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcSystemResources.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // panel20
            // 
            this.panel20.Controls.Add(this.btnAddSystem);
            this.panel20.Controls.Add(this.btnStructureDetails);
            this.panel20.Controls.Add(this.btnRemoveSystem);
            resources.ApplyResources(this.panel20, "panel20");
            this.panel20.Name = "panel20";
            // 
            // btnAddSystem
            // 
            resources.ApplyResources(this.btnAddSystem, "btnAddSystem");
            this.btnAddSystem.Name = "btnAddSystem";
            // 
            // btnStructureDetails
            // 
            resources.ApplyResources(this.btnStructureDetails, "btnStructureDetails");
            this.btnStructureDetails.Name = "btnStructureDetails";
            // 
            // btnRemoveSystem
            // 
            resources.ApplyResources(this.btnRemoveSystem, "btnRemoveSystem");
            this.btnRemoveSystem.Name = "btnRemoveSystem";
            // 
            // lblCostPerHr
            // 
            this.lblCostPerHr.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.lblCostPerHr, "lblCostPerHr");
            this.lblCostPerHr.Name = "lblCostPerHr";
            // 
            // label26
            // 
            this.label26.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // label27
            // 
            this.label27.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // txtWBSDescription
            // 
            resources.ApplyResources(this.txtWBSDescription, "txtWBSDescription");
            this.txtWBSDescription.Name = "txtWBSDescription";
            this.txtWBSDescription.ReadOnly = true;
            // 
            // txtWBSCode
            // 
            resources.ApplyResources(this.txtWBSCode, "txtWBSCode");
            this.txtWBSCode.Name = "txtWBSCode";
            this.txtWBSCode.ReadOnly = true;
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // label17
            // 
            this.label17.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // panel19
            // 
            this.panel19.Controls.Add(this.groupBox3);
            resources.ApplyResources(this.panel19, "panel19");
            this.panel19.Name = "panel19";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtWBSDescription);
            this.groupBox3.Controls.Add(this.txtWBSCode);
            this.groupBox3.Controls.Add(this.groupBox5);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Controls.Add(this.txtRevisionSeries);
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.label24);
            this.groupBox3.Controls.Add(this.btnSelectRevSeries);
            this.groupBox3.Controls.Add(this.nudManHourRate);
            this.groupBox3.Controls.Add(this.nudPercentageWork);
            this.groupBox3.Controls.Add(this.nudAgeingDays);
            this.groupBox3.Controls.Add(this.label25);
            this.groupBox3.Controls.Add(this.lblCostPerHr);
            this.groupBox3.Controls.Add(this.label26);
            this.groupBox3.Controls.Add(this.label27);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label18
            // 
            this.label18.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // btnRemoveTransmittal
            // 
            resources.ApplyResources(this.btnRemoveTransmittal, "btnRemoveTransmittal");
            this.btnRemoveTransmittal.Name = "btnRemoveTransmittal";
            // 
            // btnTransDetails
            // 
            resources.ApplyResources(this.btnTransDetails, "btnTransDetails");
            this.btnTransDetails.Name = "btnTransDetails";
            // 
            // tlcTransMitalTypeCode
            // 
            resources.ApplyResources(this.tlcTransMitalTypeCode, "tlcTransMitalTypeCode");
            this.tlcTransMitalTypeCode.FieldName = "TRANS_TYPE_CODE";
            this.tlcTransMitalTypeCode.Name = "tlcTransMitalTypeCode";
            this.tlcTransMitalTypeCode.OptionsColumn.AllowEdit = false;
            this.tlcTransMitalTypeCode.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcTransMitalTypeCode.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // xtlTSC
            // 
            this.xtlTSC.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcTransMitalTypeCode,
            this.tlcTransMitalDescription,
            this.tlcSeriesCode,
            this.tlcSeriesIdntifier,
            this.tlcNextTransNumber,
            this.tlcNumberofDigits,
            this.tlcSeparator});
            resources.ApplyResources(this.xtlTSC, "xtlTSC");
            this.xtlTSC.Name = "xtlTSC";
            this.xtlTSC.OptionsBehavior.Editable = false;
            this.xtlTSC.OptionsMenu.EnableColumnMenu = false;
            this.xtlTSC.OptionsMenu.EnableFooterMenu = false;
            this.xtlTSC.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlTSC.OptionsView.ShowFocusedFrame = false;
            this.xtlTSC.OptionsView.ShowRoot = false;
            // 
            // tlcTransMitalDescription
            // 
            resources.ApplyResources(this.tlcTransMitalDescription, "tlcTransMitalDescription");
            this.tlcTransMitalDescription.FieldName = "TRANS_DESC";
            this.tlcTransMitalDescription.Name = "tlcTransMitalDescription";
            this.tlcTransMitalDescription.OptionsColumn.AllowEdit = false;
            this.tlcTransMitalDescription.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcTransMitalDescription.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcSeriesCode
            // 
            resources.ApplyResources(this.tlcSeriesCode, "tlcSeriesCode");
            this.tlcSeriesCode.FieldName = "TRANS_SERIES";
            this.tlcSeriesCode.Name = "tlcSeriesCode";
            this.tlcSeriesCode.OptionsColumn.AllowEdit = false;
            this.tlcSeriesCode.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcSeriesCode.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcSeriesIdntifier
            // 
            resources.ApplyResources(this.tlcSeriesIdntifier, "tlcSeriesIdntifier");
            this.tlcSeriesIdntifier.FieldName = "SERIES_IDENTIFIER";
            this.tlcSeriesIdntifier.Name = "tlcSeriesIdntifier";
            this.tlcSeriesIdntifier.OptionsColumn.AllowEdit = false;
            this.tlcSeriesIdntifier.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcSeriesIdntifier.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcNextTransNumber
            // 
            resources.ApplyResources(this.tlcNextTransNumber, "tlcNextTransNumber");
            this.tlcNextTransNumber.FieldName = "NEXT_INTR_NO";
            this.tlcNextTransNumber.Name = "tlcNextTransNumber";
            this.tlcNextTransNumber.OptionsColumn.AllowEdit = false;
            this.tlcNextTransNumber.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcNextTransNumber.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcNumberofDigits
            // 
            resources.ApplyResources(this.tlcNumberofDigits, "tlcNumberofDigits");
            this.tlcNumberofDigits.FieldName = "NO_OF_DIGITS";
            this.tlcNumberofDigits.Name = "tlcNumberofDigits";
            this.tlcNumberofDigits.OptionsColumn.AllowEdit = false;
            this.tlcNumberofDigits.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcNumberofDigits.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcSeparator
            // 
            resources.ApplyResources(this.tlcSeparator, "tlcSeparator");
            this.tlcSeparator.FieldName = "SEPARATOR";
            this.tlcSeparator.Name = "tlcSeparator";
            this.tlcSeparator.OptionsColumn.AllowEdit = false;
            this.tlcSeparator.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcSeparator.OptionsColumn.AllowSize = false;
            this.tlcSeparator.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // label52
            // 
            resources.ApplyResources(this.label52, "label52");
            this.label52.Name = "label52";
            // 
            // tableLayoutPanel10
            // 
            this.tableLayoutPanel10.Controls.Add(this.panel21, 1, 0);
            this.tableLayoutPanel10.Controls.Add(this.xtlTSC, 0, 0);
            resources.ApplyResources(this.tableLayoutPanel10, "tableLayoutPanel10");
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            // 
            // panel21
            // 
            this.panel21.Controls.Add(this.btnAddTransmittal);
            this.panel21.Controls.Add(this.btnRemoveTransmittal);
            this.panel21.Controls.Add(this.btnTransDetails);
            resources.ApplyResources(this.panel21, "panel21");
            this.panel21.Name = "panel21";
            // 
            // btnAddTransmittal
            // 
            resources.ApplyResources(this.btnAddTransmittal, "btnAddTransmittal");
            this.btnAddTransmittal.Name = "btnAddTransmittal";
            // 
            // panel22
            // 
            this.panel22.Controls.Add(this.xtlAM);
            resources.ApplyResources(this.panel22, "panel22");
            this.panel22.Name = "panel22";
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.Controls.Add(this.label52, 0, 0);
            resources.ApplyResources(this.tableLayoutPanel9, "tableLayoutPanel9");
            this.tableLayoutPanel9.Controls.Add(this.tableLayoutPanel10, 0, 1);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.btnOk, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnCancel, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnApply, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnClear, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnRemove, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // rileDocType
            // 
            resources.ApplyResources(this.rileDocType, "rileDocType");
            this.rileDocType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("rileDocType.Buttons"))))});
            this.rileDocType.Name = "rileDocType";
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.Transparent;
            this.panel10.Controls.Add(this.splitContainer6);
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Name = "panel10";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.tableLayoutPanel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBOMDetails";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmBOMDetails_FormClosing);
            this.Load += new System.EventHandler(this.frmBOMDetails_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nbcItems)).EndInit();
            this.nbcItems.ResumeLayout(false);
            this.navBarGroupControlContainer1.ResumeLayout(false);
            this.navBarGroupControlContainer1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tbGeneral.ResumeLayout(false);
            this.tpBOMView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlBOM)).EndInit();
            this.tpDocuments.ResumeLayout(false);
            this.pnlDocuments.ResumeLayout(false);
            this.pnlDocument.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gdcDoc)).EndInit();
            this.cmnuDocuments.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvMainDoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riImgCmbo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riDocStatus)).EndInit();
            this.tpCircuitReference.ResumeLayout(false);
            this.grbCircuitRef.ResumeLayout(false);
            this.grbCircuitRef.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlCircuitref)).EndInit();
            this.tpVariableItems.ResumeLayout(false);
            this.pnlVar.ResumeLayout(false);
            this.grbVariableItems.ResumeLayout(false);
            this.grbVariableItems.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDimension)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvVariableItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riValue1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riValue2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riValue3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riValue4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riValue5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riValue6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riValue7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riValue8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riValue9)).EndInit();
            this.tpTextItems.ResumeLayout(false);
            this.grbTextItems.ResumeLayout(false);
            this.grbTextItems.PerformLayout();
            this.tpUOMDetails.ResumeLayout(false);
            this.pnlConversionType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlUOMDetails)).EndInit();
            this.tpSubstitute.ResumeLayout(false);
            this.tpSubstitute.PerformLayout();
            this.pnlSubstitutePanel.ResumeLayout(false);
            this.spcSubtituteParts.Panel1.ResumeLayout(false);
            this.spcSubtituteParts.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spcSubtituteParts)).EndInit();
            this.spcSubtituteParts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlSubstitutePart)).EndInit();
            this.panel1.ResumeLayout(false);
            this.tbSource.ResumeLayout(false);
            this.pnlSourceVendors.ResumeLayout(false);
            this.pnlSourceVendors.PerformLayout();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlVendors)).EndInit();
            this.panel3.ResumeLayout(false);
            this.tpCustomProperties.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlProperty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsMandatory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkHasLov)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCanView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCanModify)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCanAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riNumberEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riDateEdit.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riDateEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riButtonEdit)).EndInit();
            this.tpItemCustomProperties.ResumeLayout(false);
            this.grbBasicDtl.ResumeLayout(false);
            this.grbBasicDtl.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.pnlItemIndicator.ResumeLayout(false);
            this.pnlItemIndicator.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlGenealogy)).EndInit();
            this.splitContainer6.Panel1.ResumeLayout(false);
            this.splitContainer6.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer6)).EndInit();
            this.splitContainer6.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlPredecessors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riicPlinkmode)).EndInit();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlProjectTeam)).EndInit();
            this.panel18.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel17.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridView10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView6)).EndInit();
            this.panel24.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlAM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlBoard)).EndInit();
            this.panel23.ResumeLayout(false);
            this.tableLayoutPanel12.ResumeLayout(false);
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel17.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlRefO)).EndInit();
            this.panel26.ResumeLayout(false);
            this.tableLayoutPanel16.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlRO)).EndInit();
            this.panel27.ResumeLayout(false);
            this.panel27.PerformLayout();
            this.tableLayoutPanel15.ResumeLayout(false);
            this.panel25.ResumeLayout(false);
            this.tableLayoutPanel13.ResumeLayout(false);
            this.tableLayoutPanel14.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudManHourRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPercentageWork)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAgeingDays)).EndInit();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlSystem)).EndInit();
            this.panel20.ResumeLayout(false);
            this.panel19.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlTSC)).EndInit();
            this.tableLayoutPanel10.ResumeLayout(false);
            this.panel21.ResumeLayout(false);
            this.panel22.ResumeLayout(false);
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rileDocType)).EndInit();
            this.panel10.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
