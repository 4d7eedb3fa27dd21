/*
 * Lets the user pick an existing BOM, shows its header and its component tree, and copies either a
 * whole child BOM or chosen rows into the BOM being edited by the caller. Loading the form runs
 * the same BOM search as the Search button. A successful search fills the read-only header boxes,
 * binds the detail rows to xtlBOM and then attaches the image editors to the grid columns.
 * Selection and focus changes decide which of the two context-menu imports is enabled. Each import
 * opens a server transaction through oTools and ends it in its finally block, with "C" after a
 * successful import and "R" otherwise, then closes the form when the import succeeds.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;

namespace BOM
{
	public partial class frmImportBOM : System.Windows.Forms.Form
	{
		#region CLASS LEVEL DECLARATIONS

        /// <summary>
        /// Shared tools object from the caller, used for messages, error logging, the application
        /// name and the DBTransaction calls that wrap each import.
        /// </summary>
        private Shared.Tools oTools;
        /// <summary>
        /// BOM category the search is limited to and the imports are tagged with; the constructor
        /// replaces the ALL default.
        /// </summary>
        private WBizLogics.CEnum.BOMCategory eBOMCategory = WBizLogics.CEnum.BOMCategory.ALL;
        /// <summary>
        /// Business object that loads the selected BOM's detail rows and performs the multi-row
        /// import.
        /// </summary>
        private WBizLogics.CBom oCBOM = new WBizLogics.CBom();
        private System.Data.DataSet oDsSubItemSeries = new System.Data.DataSet();

        /// <summary>
        /// Detail rows of the BOM found by the search, filled by FillBOMDetails; its first table
        /// backs the tree, and the whole set is handed to ImportBOM.
        /// </summary>
        private System.Data.DataSet oDsBomDtl = new System.Data.DataSet();
        private string sSubItemNo = string.Empty;
        /// <summary>
        /// BOM_ID of the searched BOM. It stays 0 until a search returns a row, and both import
        /// handlers return without importing while it is 0 or less.
        /// </summary>
        private int iParentBOMId = 0;
        /// <summary>
        /// Passed unchanged to both import calls; set through BOMISUnderRevision.
        /// </summary>
        private int IsUnderRevision = 0;
        /// <summary>
        /// Key given by the caller and passed unchanged to both import calls.
        /// </summary>
        private int iGenoKey = 0;
        /// <summary>
        /// Target BOM and part ids for the import, supplied by the caller through the write-only
        /// properties and only read when an import runs.
        /// </summary>
        private int iOriginalParentBOMID = 0;
        private int iOriginalParentPartID = 0;
        /// <summary>
        /// Status passed to both import calls; the constructor overwrites this default.
        /// </summary>
        private WBizLogics.CEnum.BOM_Status eBOMStatus = default(WBizLogics.CEnum.BOM_Status);
        private System.Windows.Forms.ToolStrip TS_System;
        private System.Windows.Forms.ToolStripButton tsbtnSearch;
        private System.Windows.Forms.ToolStripButton tsbtnCancel;
        private System.Windows.Forms.ContextMenuStrip mnuBOM;
        private System.Windows.Forms.ToolStripMenuItem mnuImportBom;
        private System.Windows.Forms.ToolStripMenuItem mnuImportSelectedItem;
        private System.Windows.Forms.GroupBox gpbHdr;
        private System.Windows.Forms.TextBox txtQty;
        private System.Windows.Forms.TextBox txtAlternate;
        private System.Windows.Forms.TextBox txtValidFrom;
        private System.Windows.Forms.TextBox txtBOMUSage;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtUOM;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.TextBox txtRevNo;
        private System.Windows.Forms.TextBox txtPartDesc;
        private System.Windows.Forms.TextBox txtStatus;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtParentPartNo;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label lblUsage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label24;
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
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riicHasDoc;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riibomStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riibomCategory;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riicitemIndicator;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMTypeNoDesc;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCanView;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riiCanView;
        private CheckBox chkCopyItemSubItemNo;

		#endregion

		#region PUBLIC PROPERTIES

        /// <summary>
        /// Write-only setters. Their values are read only inside the import handlers, so the caller
        /// must set them before the user chooses an import.
        /// </summary>
        public int OriginalBOMID { set { iOriginalParentBOMID = value; } }

        public int OriginalParentPartID { set { iOriginalParentPartID = value; } }

        public int BOMISUnderRevision { set { IsUnderRevision = value; } }

		#endregion

		#region CONSTRUCTOR

        /// <summary>
        /// Stores the caller's tools, category, key and status for the later search and import
        /// calls. The search itself does not run here; it starts from the Load event.
        /// </summary>
        public frmImportBOM(ref Shared.Tools roTools, WBizLogics.CEnum.BOMCategory eBOMCate, int viGenoKey, WBizLogics.CEnum.BOM_Status eStatus)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            oTools = roTools;
            eBOMCategory = eBOMCate;
            iGenoKey = viGenoKey;
            eBOMStatus = eStatus;
        }
		#endregion
        
        #region FUNCTIONS

        /// <summary>
        /// Runs the search again, so a new pick replaces the header fields and reloads the tree.
        /// </summary>
        private void tsbtnSearch_Click(object sender, System.EventArgs e)
        {
            ShowSearchBOM();
        }

        /// <summary>
        /// Asks BOMUtilities.Get_BOM for one BOM of the current category and shows its first row. A
        /// return of -1 closes the form. Any value other than 1 is rethrown with the returned error
        /// text, so the message box below shows it. Because Load calls this method, cancelling the
        /// first search closes the form before the user sees it.
        /// </summary>
        private void ShowSearchBOM()
        {
            int liRetVal = -1;
            string lsErrMsg = "";
            System.Data.DataSet oDsSearch = new System.Data.DataSet();
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                oTools.Msg("Initialising, please wait...");

                BOMUtilities oBOMUtil = new BOMUtilities(ref oTools);

                // The search fills oDsSearch by reference; only the first row of its first table
                // is used.
                liRetVal = oBOMUtil.Get_BOM(eBOMCategory, ref oDsSearch, false, ref lsErrMsg, 0, false);
                if (liRetVal == -1)
                {
                    // user cancel
                    Close();
                    return;
                }
                else if (liRetVal != 1)
                {
                    throw (new Exception(lsErrMsg));
                }

                // An empty result leaves the header, the tree and iParentBOMId as they were.
                if (oDsSearch != null && oDsSearch.Tables.Count > 0 && oDsSearch.Tables[0].Rows.Count > 0)
                {
                    // Ids are parsed from text, so a DBNull value becomes "" and throws a
                    // FormatException, which is reported by the catch below. The parent part,
                    // usage and status ids are kept in the Tag properties of their text boxes.
                    iParentBOMId = Convert.ToInt32(oDsSearch.Tables[0].Rows[0]["BOM_ID"].ToString());

                    txtParentPartNo.Text = oDsSearch.Tables[0].Rows[0]["PART_NO"].ToString();
                    txtPartDesc.Text = oDsSearch.Tables[0].Rows[0]["PART_DESC"].ToString();
                    txtParentPartNo.Tag = Convert.ToInt32(oDsSearch.Tables[0].Rows[0]["PARENT_PART_ID"].ToString());
                    txtAlternate.Text = oDsSearch.Tables[0].Rows[0]["BOM_ALT"].ToString();
                    txtBOMUSage.Text = oDsSearch.Tables[0].Rows[0]["BOM_USAGE"].ToString();
                    txtBOMUSage.Tag = Convert.ToInt32(oDsSearch.Tables[0].Rows[0]["BOM_USAGE_ID"].ToString());
                    txtQty.Text = oDsSearch.Tables[0].Rows[0]["QTY"].ToString();
                    txtRemarks.Text = oDsSearch.Tables[0].Rows[0]["REMARKS"].ToString();
                    txtRevNo.Text = oDsSearch.Tables[0].Rows[0]["EXTERNAL_REV_NO"].ToString();
                    txtUOM.Text = oDsSearch.Tables[0].Rows[0]["UOM"].ToString();
                    txtValidFrom.Text = oDsSearch.Tables[0].Rows[0]["VALID_FROM"].ToString();
                    txtStatus.Text = oDsSearch.Tables[0].Rows[0]["BOM_STATUS_DESC"].ToString();
                    txtStatus.Tag = Convert.ToInt32(oDsSearch.Tables[0].Rows[0]["BOM_STATUS"].ToString());
                    
                    // The cursor is set again before the slower detail load. The finally block
                    // restores it on every exit path.
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    oTools.Msg("Loading selected BOM details, please wait...");
                    // Order matters here: the tree is bound first, and the repository editors are
                    // then linked to the columns that the binding brought in.
                    FillBOMDetails(iParentBOMId);
                    FillRespositoryItems();
                    
                }
            }
            catch(Exception _excp)
            {
                System.Windows.Forms.MessageBox.Show(_excp.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                try { oTools.ErrorLog(_excp.ToString(), _excp.Message, "", this.Name, "BOM"); }
                catch { }
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                oTools.Msg();
            
            }
        }

        /// <summary>
        /// Loads the detail rows for a BOM id and binds them to xtlBOM as a self-referencing tree.
        /// Binding happens only when GetBOMDetails reports DBOPERATIONSUCCESS and returns at least
        /// one table. EnableMenu runs in the finally block whatever the outcome, so the menu always
        /// matches the tree that ends up shown.
        /// </summary>
        private void FillBOMDetails(Int32 iBOMid)
        {
            string sMsg = string.Empty;

            try
            {
                if (oCBOM.GetBOMDetails(iBOMid, ref oDsBomDtl, true, ref sMsg) == WBizLogics.CEnum.ReturnCodes.DBOPERATIONSUCCESS)
                {
                    if (oDsBomDtl != null && oDsBomDtl.Tables.Count > 0)
                    {
                        // Adds a computed DOC_PIN column that the riicHasDoc editor displays.
                        // Design-driven rows with documents give 1 and without give 0. Other rows
                        // with documents give 2, rows with HAS_DOC=0 and IS_DESIGN_DRIVEN=0 give
                        // 3, and any other combination gives 4. For example, HAS_DOC=2 with
                        // IS_DESIGN_DRIVEN=0 gives 2. Only 0, 1 and 2 have image entries in
                        // riicHasDoc.
                        oDsBomDtl.Tables[0].Columns.Add("DOC_PIN", typeof(Int32),
                                    "IIF((HAS_DOC>0 AND IS_DESIGN_DRIVEN=1),1,"
                                    + "IIF((HAS_DOC=0 AND IS_DESIGN_DRIVEN=1) ,0,"
                                    + "IIF((HAS_DOC>0 AND IS_DESIGN_DRIVEN=0),2,"
                                    + "IIF((HAS_DOC=0 AND IS_DESIGN_DRIVEN=0),3,4))))");
                        oDsBomDtl.AcceptChanges();
                        // The tree is bound to this DefaultView, so this sort and the filter below
                        // set which rows appear and in what order. Rows are ordered by item number
                        // first and then by sub-item number.
                        oDsBomDtl.Tables[0].DefaultView.Sort = "ITEM_NO,SUB_ITEM_NO";
                        // When the SUB column exists, rows whose SUB value is non-zero are hidden,
                        // and a null SUB counts as 0.
                        if (oDsBomDtl.Tables[0].Columns.Contains("SUB"))
                            oDsBomDtl.Tables[0].DefaultView.RowFilter = "ISNULL(SUB,0) =0";

                        // SL_No and P_SL_No form the parent–child links that DevExpress uses to
                        // build the node hierarchy from the flat rows.
                        xtlBOM.KeyFieldName = "SL_No";
                        xtlBOM.ParentFieldName = "P_SL_No";

                        try
                        {
                            // The handlers are detached so that rebinding does not fire EnableMenu
                            // or the expand handlers on a half-built tree. The finally block
                            // reattaches them even if the binding throws.
                            xtlBOM.SelectionChanged -= xtlBOM_SelectionChanged;
                            xtlBOM.BeforeExpand -= xtlBOM_BeforeExpand;
                            xtlBOM.AfterExpand -= xtlBOM_AfterExpand;
                            xtlBOM.FocusedNodeChanged -= xtlBOM_FocusedNodeChanged;
                            
                            xtlBOM.DataSource = oDsBomDtl.Tables[0].DefaultView;
                        }
                        finally
                        {
                            xtlBOM.SelectionChanged += xtlBOM_SelectionChanged;
                            xtlBOM.BeforeExpand += xtlBOM_BeforeExpand;
                            xtlBOM.AfterExpand += xtlBOM_AfterExpand;
                            xtlBOM.FocusedNodeChanged += xtlBOM_FocusedNodeChanged;
                        }

                        // Sorting by ITEM_NO_DESC is applied after binding. A change to this
                        // column's sort order changes what the user sees as the first node.
                        tlcItemNoDesc.SortOrder = SortOrder.Ascending;

                        // Selecting the first node gives EnableMenu a selection to work from when
                        // it runs in the finally block.
                        if (xtlBOM.Nodes.FirstNode != null)
                            xtlBOM.Nodes.FirstNode.Selected = true;
                    }
                }
            }
            catch (Exception _excp)
            {
                System.Windows.Forms.MessageBox.Show(_excp.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                try { oTools.ErrorLog(_excp.ToString(), _excp.Message, "", this.Name, "BOM"); }
                catch { }
            }
            finally
            {
                EnableMenu();
            }
        }

        /// <summary>
        /// Fills the image combo editors so that numeric status, category, indicator, DOC_PIN and
        /// CAN_VIEW values are drawn as icons from the shared frmBOMImages image list. Each item
        /// maps a cell value (second argument) to an image index (third argument). The finally
        /// block runs SetCurrentViewLayout even if filling fails.
        /// </summary>
        private void FillRespositoryItems()
        {
            try
            {
                frmBOMImages ofrmBOMImages = new frmBOMImages();

                // BOM Status
                riibomStatus.SmallImages = ofrmBOMImages.imlBOM;
                // BOM status values 0, 1 and 2 map to images 0, 1 and 2.
                riibomStatus.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] { 
                            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 0)
                            , new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 1)
                            , new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 2)});
                xtlBOM.RepositoryItems.Add(riibomStatus);

                // BOM Category
                riibomCategory.SmallImages = ofrmBOMImages.imlBOM;
                // Category values 0 and 1 map to images 9 and 10.
                riibomCategory.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] { 
                            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 9)
                            , new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 10)});
                xtlBOM.RepositoryItems.Add(riibomCategory);

                // Item Indicator
                riicitemIndicator.SmallImages = ofrmBOMImages.imlBOM;
                // Item indicator values 0, 1 and 2 map to images 6, 7 and 8.
                riicitemIndicator.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] { 
                            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 6)
                            , new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 7)
                            , new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 8)});
                xtlBOM.RepositoryItems.Add(riicitemIndicator);

                // Has Docs
                riicHasDoc.SmallImages = ofrmBOMImages.imlBOM;
                // DOC_PIN values map as 0→4, 1→3 and 2→5.
                riicHasDoc.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] { 
                            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 4)
                            , new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 3)
                            , new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 5)});
                xtlBOM.RepositoryItems.Add(riicHasDoc);


                // Can View
                riiCanView.SmallImages = ofrmBOMImages.imlBOM;
                // Only CAN_VIEW value 0 has an image (11); other values get no image item.
                riiCanView.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] { 
                            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 11)});
                xtlBOM.RepositoryItems.Add(riiCanView);
            }
            catch (Exception _excp)
            {
                System.Windows.Forms.MessageBox.Show(_excp.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                try { oTools.ErrorLog(_excp.ToString(), _excp.Message, "", this.Name, "BOM"); }
                catch { }
            }
            finally
            {
                SetCurrentViewLayout();
            }
        }

        /// <summary>
        /// Makes the tree visible and attaches each image editor to its column. The column indexer
        /// looks the columns up by their FieldName strings, so those strings must match the
        /// FieldName values set in the designer. Any exception here is swallowed without a message.
        /// </summary>
        private void SetCurrentViewLayout()
        {
            try
            {
                // Set Image List
                frmBOMImages ofrmBOMImages = new frmBOMImages();

                xtlBOM.Visible = true;
                this.Refresh();
                xtlBOM.Refresh();

                xtlBOM.ColumnsImageList = ofrmBOMImages.imlBOM;
                xtlBOM.Columns["BOM_STATUS"].ColumnEdit = riibomStatus;
                xtlBOM.Columns["BOM_CATEGORY_ID"].ColumnEdit = riibomCategory;
                xtlBOM.Columns["ITEM_INDICATOR"].ColumnEdit = riicitemIndicator;
                xtlBOM.Columns["DOC_PIN"].ColumnEdit = riicHasDoc;
                xtlBOM.Columns["CAN_VIEW"].ColumnEdit = riiCanView;
            }
            catch { }
            finally
            { }
        }


        /// <summary>
        /// Sets the two context-menu items from the current selection. Both are disabled first, so
        /// an empty tree or a failed lookup leaves both off. Two or more selected nodes enable only
        /// the selected-items import. A single node enables the whole-BOM import when its
        /// CHILD_BOM_ID is above 0, and the selected-items import otherwise. For example, one node
        /// with CHILD_BOM_ID 57 enables the whole-BOM import, and one node with a blank id enables
        /// the other.
        /// </summary>
        private void EnableMenu()
        {
            try
            {
                mnuImportBom.Enabled = false;
                mnuImportSelectedItem.Enabled = false;

                System.Data.DataRow oSelDataRow = null;

                if (xtlBOM.Nodes.Count > 0)
                {
                    if (xtlBOM.Selection.Count > 1)
                    {
                        mnuImportSelectedItem.Enabled = true;
                    }
                    else
                    {
                        if (xtlBOM.Selection[0] != null)
                        {
                            // The row is found by using the node Id as an index into a table
                            // copied from the bound DataView.
                            oSelDataRow = ((System.Data.DataView)xtlBOM.Selection[0].TreeList.DataSource).ToTable().Rows[xtlBOM.Selection[0].Id];

                            if (oSelDataRow != null)
                            {
                                // The blank check comes first so that a DBNull id is never passed
                                // to Convert.ToInt32.
                                if (oSelDataRow["CHILD_BOM_ID"].ToString() != ""
                                    && Convert.ToInt32(oSelDataRow["CHILD_BOM_ID"].ToString()) > 0)
                                {
                                    mnuImportBom.Enabled = true;
                                }
                                else
                                {
                                    mnuImportSelectedItem.Enabled = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception _excp)
            {
                System.Windows.Forms.MessageBox.Show(_excp.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                try { oTools.ErrorLog(_excp.ToString(), _excp.Message, "", this.Name, "BOM"); }
                catch { }
            }
        }

        /// <summary>
        /// Focus and selection changes both recompute the menu state. FillBOMDetails detaches both
        /// handlers during rebinding.
        /// </summary>
        private void xtlBOM_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            EnableMenu();
        }

        private void xtlBOM_SelectionChanged(object sender, System.EventArgs e)
        {
            EnableMenu();
        }

        /// <summary>
        /// Imports the whole child BOM under the one selected node through BOMUtilities.ImportBOM.
        /// The transaction is started before the guards. Any early return therefore reaches the
        /// finally block with liRetVal 1 and liTransBegin 0, and the transaction is ended with "R".
        /// A failed start throws, which leaves liRetVal at -1, so neither end call runs.
        /// </summary>
        private void mnuImportBom_Click(object sender, System.EventArgs e)
        {
            Int32 iSelecteditemid = 0;
            Int32 iSelectedChildBOMId = 0;

            int liRetVal = -1;
            int liTransBegin = 0;
            string lsErrMsg = string.Empty;
            BOMUtilities oBOMUtil = new BOMUtilities(ref oTools);

            try
            {
                // The transaction is begun before any checks so that the finally block's end logic
                // covers every path after a successful start.
                liRetVal = this.oTools.DBTransaction("B", ref lsErrMsg);
                if (liRetVal == -1) throw (new Exception("Server transaction failed." + "\n\n" + lsErrMsg));

                if (iParentBOMId <= 0) return;

                if (xtlBOM.Nodes.Count == 0) return;

                if (xtlBOM.Selection.Count == 0) return;

                // A multi-row selection is rejected here; those rows go through
                // mnuImportSelectedItem_Click instead.
                if (xtlBOM.Selection.Count > 1) return;

                if (xtlBOM.Selection[0] != null)
                    xtlBOM.MakeNodeVisible(xtlBOM.Selection[0]);

                // The ids are parsed from the node's cell text, so a blank value throws and is
                // reported by the catch block.
                iSelecteditemid = Convert.ToInt32(xtlBOM.Selection[0]["ITEM_ID"].ToString());
                iSelectedChildBOMId = Convert.ToInt32(xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString());

                // A node without a child BOM imports nothing, and the finally block then ends the
                // transaction with "R".
                if (iSelectedChildBOMId > 0)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    // The checkbox value is copied to the utility before the import reads it.
                    oBOMUtil.CopyItemSubItemNo = this.chkCopyItemSubItemNo.Checked;

                    // Only a return of 1 marks the import as done. This leads to the "C" call in
                    // the finally block and closes the form. Any other return keeps the form open
                    // and ends the transaction with "R".
                    if (oBOMUtil.ImportBOM(iSelecteditemid, oDsBomDtl, IsUnderRevision, eBOMStatus, eBOMCategory, iOriginalParentBOMID, iOriginalParentPartID, iGenoKey) == 1)
                    {
                        liTransBegin = 1;

                        Close();
                    }
                }
            }
            catch (Exception _excp)
            {
                System.Windows.Forms.MessageBox.Show(_excp.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                try { oTools.ErrorLog(_excp.ToString(), _excp.Message, "", this.Name, "BOM"); }
                catch { }
            }
            finally
            {
                try
                {
                    // The transaction is ended with "C" after a successful import and with "R"
                    // after any other path that began one. If beginning failed, liRetVal is -1 and
                    // neither call runs.
                    if (liRetVal == 1 && liTransBegin == 1)
                    {
                        if (oTools.DBTransaction("C", ref lsErrMsg) == -1)
                        {
                            System.Windows.Forms.MessageBox.Show("Server transaction failed." + "\n\n" + lsErrMsg, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        }
                    }
                    else if (liRetVal == 1 && liTransBegin == 0)
                    {
                        if (oTools.DBTransaction("R", ref lsErrMsg) == -1)
                        {
                            System.Windows.Forms.MessageBox.Show(WMsg.MsgManager.GetMessage("M_3490") + lsErrMsg, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        }
                    }
                }
                catch (Exception _excp)
                {
                    System.Windows.Forms.MessageBox.Show(WMsg.MsgManager.GetMessage("M_3490")
                            + "\n\n" + _excp.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);

                    try { oTools.ErrorLog(_excp.ToString(), _excp.Message, "mnuImportBom_Click", this.Name, "BOM"); }
                    catch { }
                }

                // Runs after the end-of-transaction handling, including when that handling threw
                // and was reported.
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                oBOMUtil = null;
            }
        }

        /// <summary>
        /// Copies the selected rows into a new dataset and passes them to CBom.ImportSelectedItems.
        /// This works for one or several nodes, as long as all the nodes sit on the same tree
        /// level. The transaction handling matches mnuImportBom_Click: every return after the begin
        /// call ends the transaction with "R" unless the import returned 1.
        /// </summary>
        private void mnuImportSelectedItem_Click(object sender, System.EventArgs e)
        {
            int liRetVal = -1;
            int liTransBegin = 0;
            string lsErrMsg = string.Empty;

            BOMUtilities oBOMUtil = new BOMUtilities(ref oTools);

            try
            {
                liRetVal = this.oTools.DBTransaction("B", ref lsErrMsg);
                if (liRetVal == -1) throw (new Exception("Server transaction failed." + "\n\n" + lsErrMsg));

                if (iParentBOMId <= 0) return;

                if (xtlBOM.Nodes.Count == 0) return;

                if (xtlBOM.Selection.Count == 0) return;

                if (xtlBOM.Selection[0] != null)
                    xtlBOM.MakeNodeVisible(xtlBOM.Selection[0]);

                if (xtlBOM.Nodes.Count < 1 || xtlBOM.Selection.Count < 1) return;

                // A selection mixed across tree levels is refused with message M_4541, and the
                // transaction is then ended with "R".
                if (!Shared.XTreeTools.IsSelectionFromSameLevel(xtlBOM.Selection))
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_4541"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                System.Data.DataSet oDs = new System.Data.DataSet();
                // Clone copies only the schema of the bound view's table, so the new table starts
                // empty and the selected rows are then imported into it.
                oDs.Tables.Add(((System.Data.DataView)xtlBOM.DataSource).ToTable().Clone());
                oDs.AcceptChanges();

                TreeListNode oNode = null;

                foreach (TreeListNode yNode in xtlBOM.Selection)
                {
                    oNode = yNode;
                    // Each selected node's row is taken by its node Id from a fresh table copy of
                    // the view, the same way EnableMenu finds a row.
                    oDs.Tables[0].ImportRow(((System.Data.DataView)xtlBOM.DataSource).ToTable().Rows[oNode.Id]);
                    oDs.AcceptChanges();
                }

                if (oDs != null && oDs.Tables.Count > 0)
                {
                    #region

                    if (oDs.Tables[0].Rows.Count > 0)
                    {

                        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                        string sMsg = "";
                        bool Item_Sub_Consistent = true;
                        oBOMUtil.CopyItemSubItemNo = this.chkCopyItemSubItemNo.Checked;

                        // For EBOM with the copy checkbox ticked, the consistency flag passed to
                        // ImportSelectedItems is set to false. In every other case it stays true.
                        if (eBOMCategory == WBizLogics.CEnum.BOMCategory.EBOM && this.chkCopyItemSubItemNo.Checked == true)
                            Item_Sub_Consistent = false;

                        // The same dataset is given for both table arguments. A return of 1 leads
                        // to the "C" call and closes the form. Any other value shows the returned
                        // message, and the finally block ends the transaction with "R".
                        if (oCBOM.ImportSelectedItems(false, oDs, oDs, IsUnderRevision, eBOMStatus, eBOMCategory, iOriginalParentBOMID, iOriginalParentPartID, iGenoKey, Item_Sub_Consistent, ref sMsg) == 1)
                        {
                            liTransBegin = 1;
                            Close();
                        }
                        else
                        {
                            MessageBox.Show(sMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                    else
                    {
                        // An empty row table reports M_15668 and ends the transaction with "R".
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_15668"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    #endregion
                }
            }
            catch (Exception _excp)
            {
                System.Windows.Forms.MessageBox.Show(_excp.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                try { oTools.ErrorLog(_excp.ToString(), _excp.Message, "", this.Name, "BOM"); }
                catch { }
            }
            finally
            {
                try
                {
                    if (liRetVal == 1 && liTransBegin == 1)
                    {
                        if (oTools.DBTransaction("C", ref lsErrMsg) == -1)
                        {
                            System.Windows.Forms.MessageBox.Show("Server transaction failed." + "\n\n" + lsErrMsg, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        }
                    }
                    else if (liRetVal == 1 && liTransBegin == 0)
                    {
                        if (oTools.DBTransaction("R", ref lsErrMsg) == -1)
                        {
                            System.Windows.Forms.MessageBox.Show(WMsg.MsgManager.GetMessage("M_3490") + lsErrMsg, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        }
                    }
                }
                catch (Exception _excp)
                {
                    System.Windows.Forms.MessageBox.Show(WMsg.MsgManager.GetMessage("M_3490")
                            + "\n\n" + _excp.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);

                    try { oTools.ErrorLog(_excp.ToString(), _excp.Message, "mnuImportSelectedItem_Click", this.Name, "BOM"); }
                    catch { }
                }

                System.Windows.Forms.Cursor.Current = Cursors.Default;
                oBOMUtil = null;
            }
        }

        #endregion

        #region EVENTS

        /// <summary>
        /// Starts the search as soon as the form loads, so the form opens on the search prompt. A
        /// cancel there closes the form.
        /// </summary>
        private void frmImportBOM_Load(object sender, System.EventArgs e)
        {
            try
            {
                ShowSearchBOM();
            }
            catch (Exception _excp)
            {
                System.Windows.Forms.MessageBox.Show(_excp.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                try { oTools.ErrorLog(_excp.ToString(), _excp.Message, "", this.Name, "BOM"); }
                catch { }
            }
        }

        private void tsbtnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// On the first expansion of a node, each direct child's DISPLAY_QTY is multiplied by the
        /// node's own DISPLAY_QTY and stored with three decimals. Tag is then set so that later
        /// expansions do not multiply again. Because a child's value is already scaled before the
        /// child is expanded, quantities build up down the tree. For example, a parent at 2 and a
        /// child at 1.5 give 3.000, and a grandchild at 4 then gives 12.000. Errors are logged
        /// without a message box.
        /// </summary>
        private void xtlBOM_AfterExpand(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            try
            {
                if (e.Node.Tag == null)
                {
                    double _vdQty = Convert.ToDouble(e.Node.GetValue("DISPLAY_QTY").ToString());
                    for (int i = 0; i < e.Node.Nodes.Count; i++)
                    {
                        e.Node.Nodes[i].SetValue("DISPLAY_QTY", (Convert.ToDouble(_vdQty * Convert.ToDouble(e.Node.Nodes[i].GetValue("DISPLAY_QTY").ToString()))).ToString("0.000"));
                    }
                    e.Node.Tag = 1;
                }
            }
            catch (Exception _excp)
            {
                try { oTools.ErrorLog(_excp.ToString(), _excp.Message, "", this.Name, "BOM"); }
                catch { }
            }
        }

        /// <summary>
        /// Stops expansion of any node whose CAN_VIEW value is 0. A value that cannot be parsed
        /// throws, the exception is swallowed, and the expand decision is left as it was.
        /// </summary>
        private void xtlBOM_BeforeExpand(object sender, DevExpress.XtraTreeList.BeforeExpandEventArgs e)
        {
            try
            {
                if (Convert.ToInt32(e.Node.GetValue("CAN_VIEW").ToString()) == 0)
                {
                    e.CanExpand = false;
                }
            }
            catch { }
        }


        #endregion
    
    }
}
