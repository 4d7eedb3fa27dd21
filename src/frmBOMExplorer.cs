/*
 * Hosts a bill-of-materials tree and its header fields, and hands the header, item-detail and FO
 * datasets to callers through properties that return and replace the form's own DataSet instances.
 * On load it prepares a per-user cache folder and a default tree layout, localizes the form, and
 * loads views, repository items and usage data. It then either opens in new-BOM mode and returns
 * early, or loads the header for an existing BOM id before it sets window buttons, flags obsolete
 * items, resets the mode and starts extension hooks. Callers must set iParentBOMId,
 * isBOMLoadedForNew and the caller kind before the form loads, because Load reads them once. Nav
 * bar handlers open modal dialogs keyed on iParentBOMId or the first header row. Errors are shown
 * in a message box and then logged, and a failure while logging is swallowed.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList;

namespace BOM
{
	/// <summary>
	/// Summary description for frmBOMExplorer.
	/// </summary>
	public partial class frmBOMExplorer: System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared tools object passed in by ref through either constructor; it supplies the
		/// application name for message boxes, error logging, localization and the cache root used
		/// in Load.
		/// </summary>
		private Shared.Tools oTools;
		private frmSaveView oSaveView;
		private System.Drawing.Image oBullet;
		public TreeListNode oChildNode;
		/// <summary>
		/// Decides in Load whether the minimize and maximize boxes are shown: only the Explorer
		/// caller gets them. Set by the second constructor or by IsCalledFrom.
		/// </summary>
		private frmBOMExplorer.CalledFrom eCalledFrom;
		private Document.DocumentTools oDocumentTools;
		public int iObjID;
		private System.Windows.Forms.Panel pnlPartFind;
		private System.Windows.Forms.ContextMenuStrip cmnuBOMItemMenu;
		private System.Windows.Forms.ToolStripMenuItem tsmCollapse;
		private System.Windows.Forms.ToolStripMenuItem tsmRefresh;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
		private System.Windows.Forms.ToolStripMenuItem tsmAddItem;
		private System.Windows.Forms.ToolStripMenuItem tsmRemoveItem;
		private System.Windows.Forms.ToolStripMenuItem tsmCopy;
		private System.Windows.Forms.ToolStripMenuItem tsmPaste;
        private System.Windows.Forms.ToolStripMenuItem tsmReviseBOM;
        /// <summary>
        /// Returns and replaces the same DataSet the form reads as its header (oDsBomHdr), with no
        /// copy. Row 0 of its first table must carry BOM_GROUP_ID and PARENT_PART_ID for the
        /// alternate and variant action.
        /// </summary>
        public System.Data.DataSet BOMParentdtl
        {
            get
            {
                return this.oDsBomHdr;
            }
            set
            {
                this.oDsBomHdr = value;
            }
        }

        /// <summary>
        /// Backs oDsBomDtl. Load passes it to GetObseletedItemDetails only when its first table has
        /// at least one row.
        /// </summary>
        public System.Data.DataSet BOMChildDtl
        {
            get
            {
                return this.oDsBomDtl;
            }
            set
            {
                this.oDsBomDtl = value;
            }
        }

        /// <summary>
        /// Backs oDsBOMFO. The getter returns the same instance the form holds, so a caller's
        /// changes to it are seen by the form.
        /// </summary>
        public System.Data.DataSet BOMFO
        {
            get
            {
                return this.oDsBOMFO;
            }
            set
            {
                this.oDsBOMFO = value;
            }
        }
		
        System.Data.DataSet oDsSearchResults = new System.Data.DataSet();
		private int iRet = -1;
		private string sErr = string.Empty;
		private int iPartId = 0;
		private WBizLogics.CBom oCBOM = new WBizLogics.CBom();
        /// <summary>
        /// Write-only alternative to the second constructor's argument. It must be set before the
        /// form loads to affect the minimize and maximize boxes.
        /// </summary>
        public frmBOMExplorer.CalledFrom IsCalledFrom
        {
            set
            {
                eCalledFrom = value;
            }
        }
		public int FolderID {
			get {
				return iFolderID;
			}
			set {
				iFolderID = value;
			}
		}
		private System.Data.DataSet oDsBomHdr = new DataSet();
		private System.Data.DataSet oDsBomDtl = new DataSet();
		/// <summary>
		/// Built from Application.LocalUserAppDataPath when the form is constructed, not from the
		/// oTools path that Load uses to create the Cache folder.
		/// </summary>
		private string sBOM_RecentList = System.Windows.Forms.Application.LocalUserAppDataPath + @"\Cache\BOM_RecentList.xml";
		private string sClipBoardFileName = System.Windows.Forms.Application.StartupPath + @"\WRENCH TEMP\BOM_ClipBoard.XML";
		private int IsUnderRevision = 0;
		/// <summary>
		/// Starts as None and is reset to None during an existing-BOM load. When it is Edit, the
		/// alternate and variant dialog opens in ADD mode instead of View.
		/// </summary>
		private frmBOMExplorer.OperationMode eOperationMode = frmBOMExplorer.OperationMode.None;
		/// <summary>
		/// True by default; the first constructor turns it off, while the second leaves it on.
		/// </summary>
		private bool bEnableSelectionChange = true;
		/// <summary>
		/// 0 selects the tree list; ShowColCustomization opens the column chooser only for this
		/// value.
		/// </summary>
		private int iActiveView = 0;
		private int[] iSelITems = null;
		private bool bAlternate = true;
		private int iBOMGroupID = 0;
		private string sBOMGroupDesc = string.Empty;
		private int iViewFileId = 0;
		private System.Drawing.Image oBlankImage = null;
		private int iStandardBOMId = 0;
		private int iParialSearchWidth = 0;
		private int iBOMUsageID = 0;
		private string sBOMUsage = string.Empty;
		
		private bool bFullStructureDisplayed = false;
		private int iSearchCurrentId = 0;
		private int iSearchStartId = 0;
		private int iSearchItemsFound = 0;
		private SearchType eSearchType = SearchType.Next;
		private string sPrevSearchWord = string.Empty;
		private string sPrevSearchKey = string.Empty;
		private int iSearchRowCount = 0;
		/// <summary>
		/// -1 means no search row is current yet.
		/// </summary>
		private int iSearchCurrentRow = -1;
		/// <summary>
		/// -1 until a caller sets FolderID.
		/// </summary>
		private int iFolderID = -1;
		private DataSet oDsPartSearch = new System.Data.DataSet();
		private bool bCompleteSingle = false;

        /// <summary>
        /// 1 together with iParentBOMId 0 sends Load down the create-new path; 0 with a positive
        /// iParentBOMId loads an existing header.
        /// </summary>
        public int isBOMLoadedForNew = 0;
 
		private System.Data.DataSet oDSPartNos = null;
		private bool isValidPartNo = false;
		
		/// <summary>
		/// Id of the BOM being shown. Load, the revisions, deleted-items and alternate dialogs, and
		/// the integration hook all read it.
		/// </summary>
		public int iParentBOMId = 0;
		
		public WBizLogics.CEnum.BOMCategory eBOMCategory = WBizLogics.CEnum.BOMCategory.MF;
		public bool bCreateMaterialFromStandard = false;
		
		/// <summary>
		/// Passed straight into the alternate and variant dialog's constructor.
		/// </summary>
		public int iGenoKey = 0;
		public int iBOMDeleted = 0;
		
        private System.Data.DataSet oDsBOMFO = new DataSet();
		#region Designer Code
		private System.Windows.Forms.ToolStrip tsActions;
		private System.Windows.Forms.ToolStripButton tsbNew;
		private System.Windows.Forms.ToolStripSplitButton tsbOpen;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripButton tsbSave;
		private System.Windows.Forms.ToolStripButton tsbEdit;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripButton tsbRemove;
		private System.Windows.Forms.ToolStripDropDownButton btnOptions;
		private System.Windows.Forms.ToolStripButton tsbRefresh;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripButton tsbClose;
		private System.Windows.Forms.ToolStripButton tsbClear;
		private DevExpress.XtraNavBar.NavBarGroup navBarGroup2;
		private DevExpress.XtraNavBar.NavBarGroup navBarGroup1;
		private DevExpress.XtraNavBar.NavBarItem navBarItem2;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.ToolStripMenuItem tsmViews;
		private System.Windows.Forms.ToolStripMenuItem tsmCustomViews;
		private System.Windows.Forms.ToolStripMenuItem tsmChooseColumns;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem tsmNormalView;
		private System.Windows.Forms.ToolStripMenuItem tsmExpand;
		private System.Windows.Forms.ToolStripSeparator tssSep1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator24;
		private System.Windows.Forms.ToolStripMenuItem tsmPartProperties;
		private System.Windows.Forms.ToolStripMenuItem tsmassignBOM;
		private System.Windows.Forms.ToolStripMenuItem tsmItemDetails;
		private System.Windows.Forms.ToolStripMenuItem tsmWorkflow;
		private DevExpress.XtraTreeList.TreeList xtlBOM;
		private TreeListColumn tlcItemId;
		private TreeListColumn tlcParentPartId;
		private TreeListColumn tlcParentBOMId;
		private TreeListColumn tlcPartId;
		private TreeListColumn tlcBOMId;
		private TreeListColumn tlcPartNumber;
		private TreeListColumn tlcBOMUsage;
		private TreeListColumn tlcBOM_Alt;
		private TreeListColumn tlcQty;
		private TreeListColumn tlcUOM;
		private TreeListColumn tlcbomStatusDesc;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riibomCategory;
		private GroupBox gpbHdr;
		private TextBox txtQty;
		private TextBox txtAlternate;
		private TextBox txtValidFrom;
		private TextBox txtBOMUSage;
		private Label label25;
		private TextBox txtUOM;
		private Label label17;
		private Label label23;
		private TextBox txtRemarks;
		private TextBox txtRevNo;
		private TextBox txtPartDesc;
		private TextBox txtStatus;
		private Label label22;
		private Label label20;
		private TextBox txtParentPartNo;
		private Label label19;
		private Label label16;
        private Label label21;
        private Label lblUsage;
			private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label24;
        DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riibomStatus;
		private TreeListColumn tlcSubItemNo;
		private TreeListColumn tlcItemNo;
		private TreeListColumn tlcPartGenealogy;
		private TreeListColumn tlcBOMStatusId;
		private TreeListColumn tlcPartStatusDesc;
		private TreeListColumn tlcPartStatusId;
		private TreeListColumn tlcPartRevno;
		private TreeListColumn tlcBOMType;
		private TreeListColumn tlcConfigurableStatus;
		private TreeListColumn tlcIsConfig;
		private TreeListColumn tlcCircuitRef;
		private TreeListColumn tlcVarSize1;
		private TreeListColumn tlcVarSize2;
		private TreeListColumn tlcVarSize3;
		private TreeListColumn tlcVarSize4;
		private TreeListColumn tlcVarSize5;
		private TreeListColumn tlcVarSize6;
		private TreeListColumn tlcVarSize7;
		private TreeListColumn tlcVarSize8;
		private TreeListColumn tlcVarSize9;
		private TreeListColumn tlcSourceName;
		private TreeListColumn tlcSourceId;
		private TreeListColumn tlcBOMrevno;
		private TreeListColumn tlcBOMCategory;
		private TreeListColumn tlcBOMCategoryId;
		private TreeListColumn tlcItemIndicator;
		private TreeListColumn tlcHasDocs;
		private TreeListColumn tlcDOCPIN;
		private TreeListColumn tlcIsDesignDriven;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riicHasDoc;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riicitemIndicator;
		private ToolStripMenuItem tsmEditBOM;
		private ToolStripMenuItem tsmBOMProperties;
		private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem tsmMapItems;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMTypeNoDesc;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riiCanView;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCanView;
        private ToolStripButton tsbBtnClose;
		private ToolStripButton tsbRestore;
		private ToolStripButton tsbMinimise;
		private DevExpress.XtraNavBar.NavBarControl nbcBOM;
		private DevExpress.XtraNavBar.NavBarGroup xnbgBOMOperations;
		private DevExpress.XtraNavBar.NavBarItem nbiRefresh;
		private DevExpress.XtraNavBar.NavBarItem nbiValidate;
		private DevExpress.XtraNavBar.NavBarItem nbiCompletion;
		private DevExpress.XtraNavBar.NavBarItem nbiCompletionAll;
		private DevExpress.XtraNavBar.NavBarItem nbiRelease;
		private DevExpress.XtraNavBar.NavBarItem nbiReleaseAll;
		private DevExpress.XtraNavBar.NavBarItem nbiRevise;
		private DevExpress.XtraNavBar.NavBarItem nbiDeletedItems;
		private DevExpress.XtraNavBar.NavBarItem nbiAltVar;
		private DevExpress.XtraNavBar.NavBarItem nbiRevisions;
		private DevExpress.XtraNavBar.NavBarItem nbiGeneratedBOM;
		private DevExpress.XtraNavBar.NavBarItem nbiRelatedStandardBOM;
		private DevExpress.XtraNavBar.NavBarItem nbiExpandAll;
		private DevExpress.XtraNavBar.NavBarItem nbiCollapseAll;
		private DevExpress.XtraNavBar.NavBarGroup xnbgItemOperations;
		private DevExpress.XtraNavBar.NavBarItem nbiExpand;
		private DevExpress.XtraNavBar.NavBarItem nbiCollapse;
		private DevExpress.XtraNavBar.NavBarItem nbiAddItem;
		private DevExpress.XtraNavBar.NavBarItem nbiCopy;
		private DevExpress.XtraNavBar.NavBarItem nbiPaste;
		private DevExpress.XtraNavBar.NavBarItem nbiRemoveItem;
		private DevExpress.XtraNavBar.NavBarItem nbiAssignBOM;
		private DevExpress.XtraNavBar.NavBarItem nbiEditBOM;
		private DevExpress.XtraNavBar.NavBarItem nbiItemDetails;
		private DevExpress.XtraNavBar.NavBarItem nbiPartProp;
		private DevExpress.XtraNavBar.NavBarGroup xnbgWorkFlowDetails;
		private DevExpress.XtraNavBar.NavBarItem navBarItem41;
		private DevExpress.XtraNavBar.NavBarItem nbiRoute;
		private DevExpress.XtraNavBar.NavBarItem nbiShow;
		private DevExpress.XtraNavBar.NavBarItem nbiFlush;
		private DevExpress.XtraNavBar.NavBarGroup xnbgImportExport;
		private DevExpress.XtraNavBar.NavBarItem nbiGenerateTemplate;
		private DevExpress.XtraNavBar.NavBarItem nbiImportExcel;
		private DevExpress.XtraNavBar.NavBarItem nbiImportBOM;
		private DevExpress.XtraNavBar.NavBarItem nbiExportExcel;
		private DevExpress.XtraNavBar.NavBarItem nbiExportTocsv;
		private DevExpress.XtraNavBar.NavBarGroup xnbgOthers;
		private DevExpress.XtraNavBar.NavBarItem nbiLegends;
		private DevExpress.XtraNavBar.NavBarItem navBarItem9;
		private DevExpress.XtraNavBar.NavBarItem navBarItem10;
		private DevExpress.XtraNavBar.NavBarItem navBarItem11;
		private DevExpress.XtraNavBar.NavBarItem nbiView;
		private DevExpress.XtraNavBar.NavBarItem nbiCopyOut;
		private DevExpress.XtraNavBar.NavBarItem nbiDetach;
		private DevExpress.XtraNavBar.NavBarItem navBarItem18;
		private DevExpress.XtraNavBar.NavBarItem nbiRevHistory;
		private DevExpress.XtraNavBar.NavBarItem nbiCheckOut;
		private DevExpress.XtraNavBar.NavBarItem nbiCheckIn;
		private DevExpress.XtraNavBar.NavBarItem nbiCancelCheckOut;
		private DevExpress.XtraNavBar.NavBarItem nbiAddDoc;
		private DevExpress.XtraNavBar.NavBarItem nbiAdd3DFiles;
		private DevExpress.XtraNavBar.NavBarItem nbiAssignWFx;
		private DevExpress.XtraNavBar.NavBarItem navBarItem33;
		private DevExpress.XtraNavBar.NavBarItem navBarItem34;
		private DevExpress.XtraNavBar.NavBarItem nbiPrintReq;
		private DevExpress.XtraNavBar.NavBarItem nbiScanReq;
		private DevExpress.XtraNavBar.NavBarItem navBarItem12;
		private DevExpress.XtraNavBar.NavBarItem nbiBOMInformation;
		private DevExpress.XtraNavBar.NavBarItem nbiShowWF;
		private DevExpress.XtraNavBar.NavBarItem nbiInsert;
		private DevExpress.XtraNavBar.NavBarItem navBarItem1;
		private DevExpress.XtraNavBar.NavBarItem navBarItem3;
		private DevExpress.XtraNavBar.NavBarItem navBarItem4;
		private ToolStripMenuItem tsmExportToExcel;
		private Button btnBrowsePartNo;
		private Button btnBomUsage;
		private ComboBox cboBomType;
		private Label label2;
		private DevExpress.XtraNavBar.NavBarItem nbiBuildBom;
		
		#endregion Designer Code
		private System.ComponentModel.IContainer components = null;
		private ToolStripMenuItem tsmCompleteBOM;
		private ToolStripMenuItem tsmReleaseBOM;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riiHasSubstituePart;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcHasSubsitutePart;
		private DevExpress.XtraNavBar.NavBarItem nbiBOMProperties;
		private DevExpress.XtraNavBar.NavBarItem nbiFind;
		private ToolStrip tsFindTask;
		private ToolStripButton tsmFindClose;
		private ToolStripLabel toolStripLabel1;
		private ToolStripComboBox tsmFindText;
		private ToolStripLabel tsmFindIn;
		private ToolStripComboBox tsmFindCriteria;
		private ToolStripButton tsmFind;
		private ToolStripButton tsmFindPrevious;
		private ToolStripButton tsmFindClear;
		private Panel panel1;
		private Panel panel2;
		private TreeListColumn tlcManufacturerPartNo;
		private DevExpress.XtraNavBar.NavBarGroup xnbgReports;
		private DevExpress.XtraNavBar.NavBarItem nbiBOMReport;
		private TreeListColumn tlcItemNoDesc;
		private TreeListColumn tlcPartType;
		private TreeListColumn tlcPartDesc;
		private ToolStripMenuItem cmnuiaddDocumentM;
		private ToolStripMenuItem cmnuilink;
		private ToolStripMenuItem cmnuirefer;
		private DevExpress.XtraNavBar.NavBarItem nabLink;
		private DevExpress.XtraNavBar.NavBarItem nabAddrefer;
		private TreeListColumn tlcAssemblyDriven;
		private ToolStripMenuItem cmnuiunformattedExportExcel;
		private ToolStripMenuItem tsmCmprhnsvVw;
		private TreeListColumn tlcHasChildren;
		private ToolStripMenuItem tsmAddFO;
		private TreeListColumn tlcPartLongDesc;
		private DevExpress.XtraNavBar.NavBarItem nbiFastTrackRevision;
		private ToolStripMenuItem tsmFastTrackRevision;
        private ToolStripButton tsbHelp;
        private DevExpress.XtraNavBar.NavBarItem nbiRevoke;
        private ToolStripMenuItem tsmRevoke;
        private DevExpress.XtraNavBar.NavBarItem nbiSendToPFolder;
		#region Constructor
		
		
		/// <summary>
		/// InitializeComponent must run first so the designer controls exist before anything else
		/// touches them. This overload leaves eCalledFrom at the enum's default value and disables
		/// selection-change handling.
		/// </summary>
		public frmBOMExplorer(ref Shared.Tools roTools)
		{
			InitializeComponent();
			oTools = roTools;
			bEnableSelectionChange = false;
		}
		
		/// <summary>
		/// Same setup, but it records the caller kind that Load uses for the minimize and maximize
		/// boxes, and it keeps selection-change handling enabled.
		/// </summary>
		public frmBOMExplorer(ref Shared.Tools roTools, frmBOMExplorer.CalledFrom IsCalledFrom ) {
			InitializeComponent();
			oTools = roTools;
			eCalledFrom = IsCalledFrom;
		}
		#endregion Constructor

		#region Common Events & Functions

		private void btnShowSearch_Click(object sender, System.EventArgs e) {
			string sRet = string.Empty;
			string sCode = string.Empty;

			try {
			}
			catch( Exception oException ) {
				// The message is shown before logging. The inner empty catch keeps a failing
				// ErrorLog call from escaping the handler.
				MessageBox.Show( oException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
				try
				{
					oTools.ErrorLog(oException.ToString(), oException.Message, "", this.Name, "BOM");
				}
				catch
				{
				}
			}
		}
		#endregion Common Events & Functions

		#region Other Events

		/// <summary>
		/// The order matters here: the cache folder comes before layout saving, and the view,
		/// repository and usage setup come before the new or existing BOM branch, because that
		/// branch may return early.
		/// </summary>
		private void frmBOMExplorer_Load(object sender, System.EventArgs e) {
			try 
			{
                Shared.CWEIManager oWEIManager = null;
                object oSender = null;
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				
				// The Cache folder is created first, because SaveLayoutToXml below writes into it.
				if (!Directory.Exists(oTools.LocalUserAppDataPath + @"\Cache"))
					Directory.CreateDirectory(oTools.LocalUserAppDataPath + @"\Cache");

				// The layout is saved only when the file is absent, so the first run captures the
				// designer layout and later runs never overwrite it.
				if (!File.Exists(oTools.LocalUserAppDataPath + @"\Cache\BOMTreeList_Default.xml"))
					xtlBOM.SaveLayoutToXml(oTools.LocalUserAppDataPath + @"\Cache\BOMTreeList_Default.xml");
				
				oTools.Localize(this, Shared.Enumerators.FormID.BOMExplorer);
				// Keeps the normal-view menu image as the bullet image for later use.
				oBullet = this.tsmNormalView.Image;
 
				Get_DefaultView();
				FillRespositoryItems();
				GetPartialSearchWidth();
				
				GetFirstBomUsageId();
				// Example: iParentBOMId 0 and isBOMLoadedForNew 1 runs ShowCreateNewBOM, loads the
				// comprehensive view when iViewFileId is -1 or -2, hides the find panel and
				// returns. That path skips the header load, the window-button setup, EnableButtons
				// and the extension hooks.
				if(iParentBOMId == 0 && isBOMLoadedForNew == 1)
				{
					ShowCreateNewBOM();
                    if (iViewFileId == -1)
                    {
                        LoadComperhensive(false);
                    }
                    else if (iViewFileId == -2)
                    {
                        LoadComperhensive(false);
                    }
                    this.pnlPartFind.Visible = false;
					return;
				}
				// Example: iParentBOMId 42 with isBOMLoadedForNew 0 marks the part number valid
				// and fills the header. A combination such as 0 and 0 matches neither branch and
				// continues with an unchanged header.
				if(iParentBOMId > 0 && isBOMLoadedForNew == 0)
				{
					isValidPartNo = true;
					FillBomHeaderDtls(ref oDsBomHdr);
				}
				
				if (eCalledFrom == frmBOMExplorer.CalledFrom.Explorer) {
					MinimizeBox = true;
					MaximizeBox = true;
				}
				else {
					MinimizeBox = false;
					MaximizeBox = false;
				}

				// The guard covers a null dataset, no tables and an empty first table, so the
				// obsolete-item check only runs on real rows.
				if (oDsBomDtl != null && oDsBomDtl.Tables.Count > 0 && oDsBomDtl.Tables[0].Rows.Count > 0 )  GetObseletedItemDetails(oDsBomDtl);
				
				// The mode is set to None before EnableButtons runs.
				eOperationMode = frmBOMExplorer.OperationMode.None;
				EnableButtons();

				this.pnlPartFind.Visible = false;
				
				Localise();
				int iResult = 0;
				string CurrentFilePath="";
				// The manager is built from the shared tools and initialised with the library
				// name, the form name and this form as sender. Its return code is stored in
				// iResult.
				oWEIManager = new Shared.CWEIManager(ref oTools);
				oSender = this;
				iResult = oWEIManager.Initialise(  "BOM.dll",
					"frmBomExplorer", ref oSender, ref CurrentFilePath);

                #region EXTENDED
				// Unified extension loading for the BOM edit page
				try
				{
                    object obj = null;
                        System.Reflection.Assembly assembly = null;
                        System.Reflection.Assembly Resourceassembly = null;
                        System.Type[] oType = null;
                        object myType = null;
                        string DLLName = "Integration";

                    // Loads the integration library from the startup folder and picks the first
                    // type whose name equals "Integration", ignoring case, creating it through its
                    // parameterless constructor. A missing file, a missing type or a failing
                    // Initialise call ends up in the inner catch, which only logs, so the form
                    // still finishes loading.
                    assembly = System.Reflection.Assembly.LoadFrom(Path.Combine(System.Windows.Forms.Application.StartupPath, "SELDAVIO_ERPINTEGRATION.dll"));
                    oType = assembly.GetTypes();
                    for (Int32 i = 0; i < oType.Length; i++)
                    {
                        if (oType[i].Name.ToUpper().Equals(DLLName.ToUpper()))
                        {
                            myType = Activator.CreateInstance(oType[i]);
                            break;
                        }
                    }
					// The argument order is the form, the tools, the boxed parent BOM id and the
					// status text box's Tag. Initialise is resolved by reflection at run time, so
					// this array must match its parameters.
					object[] objArgs = new object[4];
					objArgs[0]=this;
					objArgs[1]=oTools;
					objArgs[2]=(object)iParentBOMId;
					objArgs[3]=this.txtStatus.Tag;
                        obj = myType.GetType().InvokeMember("Initialise", System.Reflection.BindingFlags.InvokeMethod, null, myType, objArgs);
                
                }
				
                catch (Exception ex)
				{
				 try {

                        oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
				 }
				 catch {
				 }
                }
				#endregion EXTENDED

			}
			catch( Exception oException ) {
				MessageBox.Show( oException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
				try {
					oTools.ErrorLog(oException.ToString(), oException.Message, "", this.Name, "BOM");
				}
				catch 
				{
				}
			}
			finally {
				// Runs on the early return from the new-BOM path as well, so the wait cursor is
				// always restored.
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// A GetBOMUsage result other than 1 becomes an exception that carries sCode. A message box
		/// appears only when that message is non-empty, but the error is logged either way.
		/// </summary>
		private void btnBOMUsageSelect_Click(object sender, System.EventArgs e) {
			string sCode = string.Empty;

			try {
				if( GetBOMUsage( sCode ) != 1 ) throw( new System.Exception( sCode ) );
			}
			catch( Exception exc ) {
				if( exc.Message != "" ) MessageBox.Show( exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
				try {
					oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name, "BOM");
				}
				catch 
				{
				}
			}
		}
		/// <summary>
		/// Delegates to AddNewItem, which has no local error handling here.
		/// </summary>
		private void nbiAddItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e) {
            AddNewItem();
		}

		/// <summary>
		/// Runs only when the header has a first row. Edit mode opens the dialog in ADD mode; any
		/// other mode opens it in View mode.
		/// </summary>
		private void nbiAltVar_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e) {
			try {
				if (oDsBomHdr != null && oDsBomHdr.Tables.Count > 0 && oDsBomHdr.Tables[0].Rows.Count > 0 )
				{
					WBizLogics.CEnum.Action eOperation = WBizLogics.CEnum.Action.View;
					if (eOperationMode == OperationMode.Edit)
						eOperation = WBizLogics.CEnum.Action.ADD;
					else
						eOperation = WBizLogics.CEnum.Action.View;

					frmAlternateandVariant oVarAlt = new frmAlternateandVariant( eBOMCategory, iGenoKey ,eOperation, ref this.oTools);
					oVarAlt.StartPosition = FormStartPosition.CenterScreen;
					// An empty BOM_GROUP_ID becomes 0; for example "" gives 0 and "12" gives 12.
					// PARENT_PART_ID has no such fallback and must convert to an int, or the catch
					// reports the error.
					if (oDsBomHdr.Tables[0].Rows[0]["BOM_GROUP_ID"].ToString() != "")
					{
						oVarAlt.BOMGroupID = System.Convert.ToInt32(oDsBomHdr.Tables[0].Rows[0]["BOM_GROUP_ID"].ToString());
					}
					else
					{
						oVarAlt.BOMGroupID = 0;
					}
					oVarAlt.ParentPartID = System.Convert.ToInt32(this.oDsBomHdr.Tables[0].Rows[0]["PARENT_PART_ID"].ToString());
					oVarAlt.BOMHeader = oDsBomHdr;
					oVarAlt.ParentBOMID = iParentBOMId;
                    oVarAlt.ShowDialog();
				}
			}
			catch( Exception exc ) {
				System.Windows.Forms.MessageBox.Show( exc.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation );
				try {
					oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name, "BOM");
				}
				catch 
				{
				}
			}
		}

		/// <summary>
		/// Opens the revision list for the current parent BOM id as a modal dialog, without a local
		/// try block.
		/// </summary>
		private void nbiRevisions_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e) {
			frmViewOldRevisions oViewBOM;
			oViewBOM = new frmViewOldRevisions(ref oTools, this.iParentBOMId);
			oViewBOM.StartPosition = FormStartPosition.CenterScreen;
			oViewBOM.ShowDialog();
		}

		private void nbiBOMInformation_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			 
		}

		private void nbiDeletedItems_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			try {
				// ShowDialog does not dispose the form when it closes, so the dialog is disposed
				// explicitly after it returns.
				frmDeletedItems odeleteditems = new frmDeletedItems( ref oTools);
				odeleteditems.StartPosition = FormStartPosition.CenterScreen;
				odeleteditems.BOMID = this.iParentBOMId;
				odeleteditems.ShowDialog();
				odeleteditems.Dispose();
			}
			catch( Exception exc ) {
				System.Windows.Forms.MessageBox.Show( exc.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation );
				try {
					oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name, "BOM");
				}
				catch 
				{
				}
			}
		}

		private void frmBOMExplorer_FormClosing(object sender, FormClosingEventArgs e)
		{
			try {	
				// Calls the shared close routine twice with the window text and the form; the
				// second call also passes the close reason as a string.
				Shared.UIOperations.Close(this.Text, this);
				Shared.UIOperations.Close(this.Text, this, e.CloseReason.ToString());
			}
			catch( Exception exc ) {
				System.Windows.Forms.MessageBox.Show( exc.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation );
				try {
					oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name, "BOM");
				}
				catch 
				{
				}
			}
		}

		/// <summary>
		/// Opens the tree list's column chooser only when iActiveView is 0. Any exception is
		/// swallowed without a message or a log entry.
		/// </summary>
		private void ShowColCustomization() {
			try {
				 if (this.iActiveView == 0) {
                     xtlBOM.ColumnsCustomization();
				 }
				 else if (this.iActiveView == 1) {
				 }
			}
			catch {
			}
		}

		#endregion Other Events
		
	}
}
