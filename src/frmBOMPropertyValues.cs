/*
 * A Windows Forms window that shows the property values of one bill of materials and, when it
 * loads, turns its navigation-bar commands on or off. The caller sets the BOM id, category and
 * other context through the public properties before the form is shown, because the Load handler
 * reads these fields directly. Load calls ShowBOMProperties first, then checks the workflow state,
 * the linked task, the action mode, the BOM creator and admin rights to set which commands are
 * visible and enabled. The UPDATE path and the other path treat the workflow-driven commands
 * differently.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Shared;
using WBizLogics;
using Search;
using Document;
using System.Security;

namespace BOM
{
    public partial class frmBOMPropertyValues : System.Windows.Forms.Form
    {
        #region CONTROLS

        /// <summary>
        /// Form used for the old-revisions view; the tab and panel fields further down belong to
        /// the same layout.
        /// </summary>
        private frmViewOldRevisions ofmOldRevision;
        private DevExpress.XtraNavBar.NavBarItem nbiRemoveItem;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupSearchOptions;
        private DevExpress.XtraNavBar.NavBarItem nbiGenerateTemplate;
        private DevExpress.XtraNavBar.NavBarItem nbiLegends;
        private DevExpress.XtraTreeList.TreeList xtlBP;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcDPName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcDPValue;
        private System.Windows.Forms.TabPage tpBOMView;
        private DevExpress.XtraNavBar.NavBarItem nbiExportExcel;
        private DevExpress.XtraNavBar.NavBarItem navBarItem3;
        private DevExpress.XtraNavBar.NavBarItem nbiInsert;
        private DevExpress.XtraNavBar.NavBarItem navBarItem1;
        private DevExpress.XtraNavBar.NavBarItem nbiCopy;
        private DevExpress.XtraNavBar.NavBarItem nbiAddItem;
        private DevExpress.XtraNavBar.NavBarItem nbiPaste;
        private DevExpress.XtraNavBar.NavBarItem nbiAssignBOM;
        private DevExpress.XtraNavBar.NavBarItem nbiBOMProp;
        private DevExpress.XtraNavBar.NavBarItem nbiPartProp;
        private DevExpress.XtraTreeList.TreeList xtlDocs;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcLinkType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcDocumentNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcDocDesc;
        private System.Windows.Forms.TabPage tpDocument;
        private DevExpress.XtraNavBar.NavBarItem nbiCollapse;
        private DevExpress.XtraNavBar.NavBarItem nbiExpand;
        private DevExpress.XtraNavBar.NavBarGroup xnbgWorkFlowDetails;
        private DevExpress.XtraNavBar.NavBarItem navBarItem41;
        private DevExpress.XtraNavBar.NavBarItem nbiRoute;
        private DevExpress.XtraNavBar.NavBarItem nbiShow;
        private DevExpress.XtraNavBar.NavBarItem nbiFlush;
        private DevExpress.XtraNavBar.NavBarItem nbiRevisions;
        private DevExpress.XtraNavBar.NavBarItem nbiImportExcel;
        private DevExpress.XtraNavBar.NavBarItem nbiAltVar;
        private DevExpress.XtraNavBar.NavBarItem nbiDeletedItems;
        private System.Windows.Forms.TabPage tpBOMDetails;
        /// <summary>
        /// Navigation bar that holds the BOM commands; in UPDATE mode Load disables every item in
        /// its Items collection before turning a few back on.
        /// </summary>
        private DevExpress.XtraNavBar.NavBarControl nbcBOM;
        private DevExpress.XtraNavBar.NavBarGroup xnbgBOMOperations;
        private DevExpress.XtraNavBar.NavBarItem nbiView;
        private DevExpress.XtraNavBar.NavBarItem nbiCompletion;
        private DevExpress.XtraNavBar.NavBarItem nbiRelease;
        private DevExpress.XtraNavBar.NavBarItem nbiRevise;
        private DevExpress.XtraNavBar.NavBarItem navBarItem9;
        private DevExpress.XtraNavBar.NavBarItem navBarItem10;
        private DevExpress.XtraNavBar.NavBarItem navBarItem11;
        private DevExpress.XtraNavBar.NavBarItem nbiCopyOut;
        private DevExpress.XtraNavBar.NavBarItem nbiDetach;
        private DevExpress.XtraNavBar.NavBarItem nbiImportBOM;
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
        private System.Windows.Forms.TabControl tcBOM;
        private System.Windows.Forms.Button btnExit;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcFilename;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcRevisionNo;
        private DevExpress.XtraNavBar.NavBarItem nbiFastTrakCR;
        private System.Windows.Forms.ContextMenuStrip mnuBOM;
        private System.Windows.Forms.ToolStripMenuItem mnuRevise;
        private System.Windows.Forms.ToolStripMenuItem mnuFastTrackCR;
        private DevExpress.XtraTreeList.TreeList xtlBOM;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMCategoryId;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcItemIndicator;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcHasDocs;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcDOCPIN;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcIsDesignDriven;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcItemId;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcItemNoDesc;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcItemNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSubItemNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcParentPartId;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcParentBOMId;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartId;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMId;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartNumber;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartDesc;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartGenealogy;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartStatusDesc;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartStatusId;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartRevno;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcbomStatusDesc;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMStatusId;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMrevno;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMCategory;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcQty;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcUOM;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOM_Alt;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMUsage;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcConfigurableStatus;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcIsConfig;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCircuitRef;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcVarSize1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcVarSize2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcVarSize3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcVarSize4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcVarSize5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcVarSize6;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcVarSize7;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcVarSize8;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcVarSize9;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSourceName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSourceId;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riibomCategory;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riibomStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riicHasDoc;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riicitemIndicator;
        private System.Windows.Forms.TabPage tpOldRevisions;
        private System.Windows.Forms.Panel pnlOldRev;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcDocPartNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcDocPartId;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tsmBulkCopy;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcIDOC_ID;
        private DevExpress.XtraNavBar.NavBarItem nbiGeneratedBOM;
        private DevExpress.XtraNavBar.NavBarItem nbiRelatedStandardBOM;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMTypeNoDesc;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCanView;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riiCanView;
        private System.Windows.Forms.TabPage tpBOMCustomProperties;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcDOC_STATUS;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcManufacturerPartNo;
        private System.Windows.Forms.ToolStripMenuItem tsmBulkPrint;
        private DevExpress.XtraNavBar.NavBarItem navBarItemReassignResource;
        private System.Windows.Forms.ToolStripMenuItem tsmupdateDocumentDetails;
        private System.Windows.Forms.ToolStripMenuItem tsmOPenWith;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcIsAssemblyDriven;
        private DevExpress.XtraNavBar.NavBarItem navBarItemTaskWorkflow;
        private DevExpress.XtraNavBar.NavBarGroup nbgInformation;
        private DevExpress.XtraNavBar.NavBarItem nbiHelp;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcReleasedPartRevisionNumber;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcWeight;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcWeightMeasuredIn;
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// Tool strip that holds the custom close, restore and minimize buttons, which Load hides
        /// when the form is not maximized.
        /// </summary>
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbClose;
        private System.Windows.Forms.ToolStripButton tsbRestore;
        private System.Windows.Forms.ToolStripButton tsbMinimize;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraNavBar.NavBarItem nbiViewItemDetails;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmPrintRequest;
        private System.Windows.Forms.ToolStripMenuItem tsmScanRequest;
        private DevExpress.XtraNavBar.NavBarItem nbiSendToPFolder;

        #endregion

        #region ATTRIBUTES

        /// <summary>
        /// Shared tools instance from the constructor; it supplies messages, the login name and
        /// error logging, and is passed on to each helper that Load creates.
        /// </summary>
        private Shared.Tools oTools = null;
        /// <summary>
        /// Created in Load only when it is still null, so the instance is reused if Load runs
        /// again; it is used to look up the task linked to this BOM.
        /// </summary>
        private Utilities.WBSPublicTools oWBSTools = null;

        private int iGenoKey = 0;
        /// <summary>
        /// Defaults to STANDARD; when it is ALTERNATE, Load disables nbiAltVar, and outside UPDATE
        /// mode it also shows the generated-BOM command.
        /// </summary>
        private WBizLogics.CEnum.BOMCategory eBOMCategory = CEnum.BOMCategory.STANDARD;
        /// <summary>
        /// Id of the BOM this form shows, read and written through BOM_ID; it is 0 until the caller
        /// sets it, and every workflow, task and header lookup in Load uses it.
        /// </summary>
        private int iParentBomId = 0;
        private string sErr = string.Empty;
        /// <summary>
        /// Set only through the write-only WS_CalledFromWorkspace property.
        /// </summary>
        private int iCalledFromWS = 0;

        private WBizLogics.CBom oCBOM = new WBizLogics.CBom();
        private System.Data.DataSet oDsBOMHdr = new System.Data.DataSet();
        private System.Data.DataSet oDsBOMDtl = new System.Data.DataSet();
        /// <summary>
        /// Data sets for this BOM's header, detail and document data; each one starts empty when
        /// the form is created.
        /// </summary>
        private System.Data.DataSet oDsBomDocument = new System.Data.DataSet();

        /// <summary>
        /// Per-tab counters that start at 0 when the form is created.
        /// </summary>
        private int iVisitedBOMViewTab = 0;
        private int iVisitedOldRevision = 0;
        private int iVisitedDOCViewTab = 0;
        private int iVisitedBOMCustomCharacteristic = 0;

        /// <summary>
        /// Load shows and enables nbiRelatedStandardBOM only when this is greater than 0 and the
        /// category is not ALTERNATE.
        /// </summary>
        private int iStandardBOMId = 0;

        /// <summary>
        /// Defaults to VIEW; only UPDATE sends Load down the path that disables all commands first.
        /// </summary>
        private WBizLogics.CEnum.Action eAction = CEnum.Action.VIEW;
        /// <summary>
        /// Filled by reference when Load calls GetWorkflowData for the current BOM.
        /// </summary>
        private System.Data.DataSet oDsWorkflow = new System.Data.DataSet();
        /// <summary>
        /// When true, Load disables nbiView on the path that is not UPDATE.
        /// </summary>
        private bool bIsFromProductStructure = false;

        private WBizLogics.CBom objExtendPlants = new WBizLogics.CBom();
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Builds the form in the default VIEW mode, keeping the caller's shared tools.
        /// </summary>
        public frmBOMPropertyValues(ref Shared.Tools roTools)
        {
            InitializeComponent();
            oTools = roTools;
        }

        /// <summary>
        /// Builds the form in the mode given by reAction; pass UPDATE to get the restricted command
        /// set in Load.
        /// </summary>
        public frmBOMPropertyValues(ref Shared.Tools roTools, WBizLogics.CEnum.Action reAction)
        {
            InitializeComponent();
            oTools = roTools;
            eAction = reAction;
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Gets or sets iParentBomId; set it before the form loads so the workflow and header
        /// lookups target the right BOM.
        /// </summary>
        public int BOM_ID
        {
            get
            {
                return iParentBomId;
            }
            set
            {
                iParentBomId = value;
            }
        }

        /// <summary>
        /// Write-only; there is no getter, so the value can only be read inside the form.
        /// </summary>
        public int WS_CalledFromWorkspace
        {
            set
            {
                iCalledFromWS = value;
            }
        }

        /// <summary>
        /// Gets or sets the category that decides how Load treats the alternate and generated-BOM
        /// commands.
        /// </summary>
        public WBizLogics.CEnum.BOMCategory BOMCategory
        {
            get
            {
                return eBOMCategory;
            }
            set
            {
                eBOMCategory = value;
            }
        }

        public int GenoKey
        {
            get
            {
                return iGenoKey;
            }
            set
            {
                iGenoKey = value;
            }
        }

        /// <summary>
        /// Set this to true before showing the form to keep the View command disabled on the path
        /// that is not UPDATE.
        /// </summary>
        public bool IsFromProductStructure
        {
            get
            {
                return bIsFromProductStructure;
            }

            set
            {
                bIsFromProductStructure = value;
            }
        }
        #endregion


        #region EVENTS

        /// <summary>
        /// Sets up the form on Load: shows a status message and wait cursor, loads the properties,
        /// then decides command state from workflow and access checks. Any exception is reported in
        /// a message box and logged, and the finally block always restores the status line and
        /// cursor.
        /// </summary>
        private void frmBOMPropertyValues_Load(object sender, System.EventArgs e)
        {
            BOMUtilities objBomUtilities = new BOMUtilities(ref oTools);
            CEnum.WorkflowAction eAssociatedAction = CEnum.WorkflowAction.NONE;
            Workflow.cWorkFlow aWorkFlow = new Workflow.cWorkFlow(ref oTools);
            bool bIsWorkflowSubmitted = false;
            bool bIsGuidedWorkflow = false;
            // Starts at -1 and is filled by reference from the workflow lookup.
            int iWorkflowId = -1;
            string sMsg = string.Empty;
            try
            {
                Shared.CWEIManager cWeiManager = null;
                Object m_obj = null;
                oTools.Msg("Reading BOM details...");
                Cursor.Current = Cursors.WaitCursor;
                Shared.WidowsXP.XPVisualize(this);

                // Runs before the workflow checks, so the properties are loaded whatever command
                // state follows.
                ShowBOMProperties();
                // Starts at -1 and is overwritten by reference only if the task lookup finds a
                // linked task.
                int BOM_TASK_ID = -1;
                string sMsgString = String.Empty;
                if (oWBSTools == null)
                    oWBSTools = new Utilities.WBSPublicTools(ref oTools);

                // Fills the submitted flag, the guided flag and the workflow id by reference for
                // this BOM in the BOM module; the flags drive all the visibility choices below.
                aWorkFlow.HasWorkFlowIsGuidedWorkflow(iParentBomId, CConstant.MODULENAME_BOM, ref bIsWorkflowSubmitted, ref bIsGuidedWorkflow, ref iWorkflowId, ref sMsg);

                // A submitted workflow shows nbiShow and hides the task-workflow command. Resource
                // reassignment is enabled only when that workflow is guided.
                if (bIsWorkflowSubmitted)
                {
                    if (bIsGuidedWorkflow)
                    {
                        navBarItemReassignResource.Enabled = true;
                    }
                    else
                    {
                        navBarItemReassignResource.Enabled = false;
                    }
                    nbiShow.Visible = true;
                    navBarItemTaskWorkflow.Visible = false;
                }
                else
                {
                    navBarItemReassignResource.Enabled = false;
                    // Visibility changes only when the lookup returns 1; for any other return both
                    // items keep their previous visibility. For example, a return of 1 with
                    // BOM_TASK_ID = 7 hides nbiShow and shows navBarItemTaskWorkflow, while a task
                    // id of 0 or less does the reverse.
                    if (oWBSTools.Get_Task_ID_LinkItem(BOM_ID, ref BOM_TASK_ID, CConstant.WBSLinkInput.BOM, ref sMsgString) == 1)
                    {
                        if (BOM_TASK_ID > 0)
                        {
                            nbiShow.Visible = false;
                            navBarItemTaskWorkflow.Visible = true;
                        }
                        else
                        {
                            nbiShow.Visible = true;
                            navBarItemTaskWorkflow.Visible = false;
                        }
                    }

                }

                // In UPDATE mode every command is disabled first, then only nbiAltVar (for
                // non-alternate BOMs), nbiDeletedItems and possibly nbiShow are turned back on.
                if (eAction == CEnum.Action.UPDATE)
                {
                    foreach (DevExpress.XtraNavBar.NavBarItem nbiMenu in nbcBOM.Items) nbiMenu.Enabled = false;
                    if (eBOMCategory == CEnum.BOMCategory.ALTERNATE)
                    {
                        nbiAltVar.Enabled = false;
                    }
                    else
                    {
                        nbiAltVar.Enabled = true;
                    }
                    nbiDeletedItems.Enabled = true;

                    // In UPDATE mode each of the three routing states enables only nbiShow. Any
                    // other state, including ASSIGN, leaves it disabled after the loop above.
                    eAssociatedAction = objBomUtilities.GetWorkflowData(ref oDsWorkflow, iParentBomId);
                    switch (eAssociatedAction)
                    {
                        case CEnum.WorkflowAction.ROUTED_FOR_APPROVAL:
                              nbiShow.Enabled = true;
                            break;
                        case CEnum.WorkflowAction.ROUTED_FOR_APPROVAL_2:
                              nbiShow.Enabled = true;
                            break;
                        case CEnum.WorkflowAction.STEP_BY_STEP_EXECUTION:
                              nbiShow.Enabled = true;
                            break;
                    }
                }
                else
                {
                    // For an ALTERNATE BOM, alternate/variant creation is disabled and the
                    // generated-BOM command is shown. Any other category enables it and may show
                    // the related standard BOM.
                    if (eBOMCategory == CEnum.BOMCategory.ALTERNATE)
                    {
                        nbiAltVar.Enabled = false;
                        nbiGeneratedBOM.Visible = true;
                        nbiGeneratedBOM.Enabled = true;
                    }
                    else
                    {
                        nbiAltVar.Enabled = true;
                        if (iStandardBOMId > 0)
                        {
                            nbiRelatedStandardBOM.Visible = true;
                            nbiRelatedStandardBOM.Enabled = true;
                        }
                    }

                    // These four commands are reset to disabled so that only the workflow state
                    // below, and the creator or admin checks after it, can turn them back on.
                    nbiRoute.Enabled = false;
                    nbiShow.Enabled=false;
                    nbiFlush.Enabled = false;
                    nbiAssignWFx.Enabled = false;

                    // Each state enables more commands: ROUTED_FOR_APPROVAL enables Show;
                    // ROUTED_FOR_APPROVAL_2 enables Show and Flush; STEP_BY_STEP_EXECUTION enables
                    // Show, Flush and Route; ASSIGN enables only AssignWFx. Any other value leaves
                    // all four disabled.
                    eAssociatedAction = objBomUtilities.GetWorkflowData(ref oDsWorkflow, iParentBomId);
                    switch (eAssociatedAction)
                    {
                        case CEnum.WorkflowAction.ROUTED_FOR_APPROVAL:
                                nbiShow.Enabled = true;
                            break;
                        case CEnum.WorkflowAction.ROUTED_FOR_APPROVAL_2:
                                nbiShow.Enabled = true;
                                nbiFlush.Enabled = true;
                            break;
                        case CEnum.WorkflowAction.STEP_BY_STEP_EXECUTION:
                                nbiShow.Enabled = true;
                                nbiFlush.Enabled = true;
                                nbiRoute.Enabled = true;
                            break;
                        case CEnum.WorkflowAction.ASSIGN:
                                nbiAssignWFx.Enabled = true;
                            break;
                    }

                    string sCriteria = "BOM_ID=" + iParentBomId + "";
                    string sModifiedDate = string.Empty;
                    string sCreatedBy = string.Empty;
                    // Reads CREATED_BY from BOM_HDR for this BOM, with sModifiedDate passed as the
                    // second output buffer. The creator check is skipped if the gateway fails or
                    // returns an empty name.
                    if (CAccessGateway.GetFieldValue("CREATED_BY", "BOM_HDR", " BOM_ID =" + iParentBomId + "", ref sCreatedBy, ref sModifiedDate) != CEnum.ReturnCodes.GATEWAY_FAILED)
                    {
                        if (sCreatedBy.Length > 0)
                        {
                            // The compare trims the stored name and ignores case, so a stored "abc
                            // " matches a login of "ABC". The creator then gets Flush, but only if
                            // a workflow has been submitted.
                            if (sCreatedBy.Trim().ToUpper().Equals(oTools.LoginName.ToUpper()) == true)
                            {
                                if (bIsWorkflowSubmitted)
                                    nbiFlush.Enabled = true;
                            }
                        }
                    }

                    WSecurity.Tools aWSTools = new WSecurity.Tools(ref oTools);
                    // A return of 1 means the login has admin access, which also enables Flush for
                    // a submitted workflow. sModifiedDate is reused here only as the output
                    // buffer.
                    if (aWSTools.GetAdminAccess(oTools.LoginName, ref sModifiedDate) == 1)
                    {
                        if (bIsWorkflowSubmitted)
                            nbiFlush.Enabled = true;
                    }
                    if (bIsFromProductStructure)
                        nbiView.Enabled = false;
                }

                // Initialises CWEIManager with this form as the target object; Load takes no
                // action on its return code.
                cWeiManager = new Shared.CWEIManager(ref oTools);
                m_obj = this;
                if (cWeiManager.Initialise("BOM.dll", "frmBOMPropertyValues", ref m_obj, ref sMsg) == CEnum.ReturnCodes.APP_FAILED)
                {
                }
            }
            catch (Exception oException)
            {
                // The exception message is shown to the user first. The logging call that follows
                // has its own empty catch, so a failure to log cannot throw out of Load.
                System.Windows.Forms.MessageBox.Show(oException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(oException.ToString(), oException.Message, "", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                // Always clears the status message and restores the default cursor, whether
                // loading succeeded or failed.
                oTools.Msg();
                Cursor.Current = Cursors.Default;
                // The custom minimize, restore and close buttons stay visible only when the form
                // is maximized.
                if (this.WindowState != System.Windows.Forms.FormWindowState.Maximized)
                {
                    this.tsbMinimize.Visible = false;
                    this.tsbRestore.Visible = false;
                    this.tsbClose.Visible = false;
                }
            }
        }
        #endregion
    }
}
