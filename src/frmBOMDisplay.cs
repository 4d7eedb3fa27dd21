/*
 * Provides a window for searching bills of material and, when opened as a picker, returning the
 * chosen rows to the window that opened it. Search criteria are FIELD/VALUE rows shown in the
 * grdBOM grid. frmBOMDisplay_CustomRowCellEdit picks an editor for each row's value cell from its
 * FIELD name. Button editors keep the row handle in their Tag, so click handlers such as
 * RIBEOrderno_ButtonClick can write the looked-up value back to that row. Results are held in oDs
 * and shown in grdSR. SelectBOM copies the selected result rows into coDs for the opener to read,
 * and ClearUI resets the criteria while keeping any values the opener pre-filled through the
 * public properties.
 */
using System;
using System.Windows.Forms;
using System.Data;
using WBizLogics;
using Shared;

namespace BOM
{
    /// <summary>
    /// Helps us to display the new bill off material and perform some operation
    /// </summary>
    public partial class frmBOMDisplay : Form
    {
        /// <summary>
        /// Receives error text by reference from CWEIManager.Initialise during form load.
        /// </summary>
        private String sErr = null;
        private int iRet = -1;
        private bool bShift = false;
        private MouseEventArgs oMEA;
        /// <summary>
        /// Shared helper passed in by reference from every constructor. It supplies data access,
        /// system configuration, status messages, the application name for message boxes and error
        /// logging, so it must be set before any handler runs.
        /// </summary>
        private Tools oTools;
        /// <summary>
        /// Result set for the search grid. It is recreated empty on load, and ClearUI empties its
        /// first table but keeps the schema, so SelectBOM can still clone it.
        /// </summary>
        private DataSet oDs;
        private DataSet oDsGrid = new DataSet();
        /// <summary>
        /// Defaults to Archieve when the form is built with the single-argument constructor; the
        /// other two constructors overwrite it.
        /// </summary>
        public CEnum.BOMCategory eBOMCategory = CEnum.BOMCategory.Archieve;
        private DataSet oDsPersonalFolder = new DataSet();
        private string sDocPersonalFolder = string.Empty;
        /// <summary>
        /// Set only by the constructor that takes bMultiple; on load it decides whether gridViewSR
        /// allows selecting more than one result row.
        /// </summary>
        private bool bMulitpleSelection = false;
        private CBom oCBOM = new CBom();
        /// <summary>
        /// Output for the opener. It starts as an empty DataSet on load, and SelectBOM replaces it
        /// with a copy of oDs's schema that holds only the selected rows.
        /// </summary>
        public DataSet coDs;
        /// <summary>
        /// Criteria rows with FIELD and VALUE columns; ClearUI blanks every VALUE here and then
        /// restores the pre-filled ones.
        /// </summary>
        private DataSet oDsLocal = new DataSet();
        /// <summary>
        /// Receives the order picked in the order lookup; only its first row is read.
        /// </summary>
        private DataSet oDsSearch = new DataSet();
        private DataSet oDsCustomProperties = new DataSet();
        private DataSet oDsCustomLov = new DataSet();
        /// <summary>
        /// Set by the calling-form constructor; the values "CR" and "CN" remove the result grid's
        /// context menu on load.
        /// </summary>
        private string sCallingForm = string.Empty;
        /// <summary>
        /// Pre-fill values supplied by the opener. ClearUI writes each one back after clearing, and
        /// the editor for the matching row becomes read-only when it is non-empty.
        /// </summary>
        private string sGenealogyString = string.Empty;
        private string sPartNo = string.Empty;
        private string sBomStatus = string.Empty;
        private string sSearchCriteria = string.Empty;
        /// <summary>
        /// When true, ClearUI does not restore the genealogy value into the GENO_KEY row, even if
        /// GenealogyString is set.
        /// </summary>
        private bool isTaskrefer=false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip TS_System;
        private System.Windows.Forms.ToolStripButton tsbtnSearch;
        private System.Windows.Forms.ToolStripButton tsbtnClear;
        private System.Windows.Forms.ToolStripButton tsbtnCancel;
        private System.Windows.Forms.ToolStripButton tsbtnSelect;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraGrid.GridControl grdBOM;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gcName;
        private DevExpress.XtraGrid.Columns.GridColumn gcField;
        private DevExpress.XtraGrid.Columns.GridColumn gcValue;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit RITEPartNumber;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit RITEPartDesc;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit RITEBOMUsage;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit RITEBOMGroup;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox RICOBOMType;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit RITEBOMNumber;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit RITEBOMRevisionNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox RICOBOMStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox RICOPlant;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit RIDECreatedFrom;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit RIDECreatedTo;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit RIDEReleasedFrom;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit RIDEReleasedTo;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit RIDECompletedFrom;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit RIDECompletedTo;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit RIBECreatedBy;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit RIBECompletedBy;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit RIBEReleasedBy;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit richkEditShowAllPlantsData;
        private System.Windows.Forms.ContextMenuStrip mnuBOM;
        private System.Windows.Forms.ToolStripMenuItem mnuRevise;
        private System.Windows.Forms.ToolStripMenuItem mnuFastTrackCR;
        private DevExpress.Utils.ToolTipController toolTipController;
        private System.Windows.Forms.ToolStripButton tsbCloseWindow;
        private System.Windows.Forms.ToolStripButton tsbRestore;
        private System.Windows.Forms.ToolStripButton tsbMinimise;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox RICOPARTSTATUS;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit RIBEBomUsage;
        private DevExpress.XtraGrid.GridControl grdCP;
        private DevExpress.XtraGrid.Views.Grid.GridView CPgridView;
        private DevExpress.XtraGrid.Columns.GridColumn gcCPName;
        private DevExpress.XtraGrid.Columns.GridColumn gcCPValue;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riTextValueGC;
        private DevExpress.XtraGrid.Columns.GridColumn gcCPDataType;
        private DevExpress.XtraGrid.Columns.GridColumn gcCPDataWidth;
        private DevExpress.XtraGrid.Columns.GridColumn gcDataTypeExternal;
        private DevExpress.XtraGrid.Columns.GridColumn gcClassID;
        private DevExpress.XtraGrid.Columns.GridColumn gcClassDesc;
        private DevExpress.XtraGrid.Columns.GridColumn gcCharID;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit riNumberEditGC;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riTextEditGC;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit riDateEditGC;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ribtnLov;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private DevExpress.XtraGrid.GridControl grdSR;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewSR;
        private DevExpress.XtraGrid.Columns.GridColumn gcBOMID;
        private DevExpress.XtraGrid.Columns.GridColumn gcPartNumber;
        private DevExpress.XtraGrid.Columns.GridColumn gcPartDescription;
        private DevExpress.XtraGrid.Columns.GridColumn gcPartStatusDesc;
        private DevExpress.XtraGrid.Columns.GridColumn gcBOM_STATUS;
        private DevExpress.XtraGrid.Columns.GridColumn gcBOMRevisionNumber;
        private DevExpress.XtraGrid.Columns.GridColumn gcBOMType;
        private DevExpress.XtraGrid.Columns.GridColumn gcBOMTypeNo;
        private DevExpress.XtraGrid.Columns.GridColumn gcBOMUsage;
        private DevExpress.XtraGrid.Columns.GridColumn gcBOMGroup;
        private DevExpress.XtraGrid.Columns.GridColumn gcCreatedBy;
        private DevExpress.XtraGrid.Columns.GridColumn gcCreatedOn;
        private DevExpress.XtraGrid.Columns.GridColumn gcCompletedBy;
        private DevExpress.XtraGrid.Columns.GridColumn gcCompletedOn;
        private DevExpress.XtraGrid.Columns.GridColumn gcReleasedby;
        private DevExpress.XtraGrid.Columns.GridColumn gcReleasedOn;
        private DevExpress.XtraGrid.Columns.GridColumn gcPartStatuc;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox ricboStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar reprogressBar;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox ricboIcon;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.CheckBox chkShowCustomView;
        private System.Windows.Forms.NumericUpDown nudMaxRecords;
        private System.Windows.Forms.ToolStripDropDownButton tsView;
        private System.Windows.Forms.ToolStripMenuItem tsChooseColumns;
        private System.Windows.Forms.ToolStripMenuItem cmnsexportToExce;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ribePartGenealogy;
        private DevExpress.XtraGrid.Columns.GridColumn gcPartGenealogy;
        private System.Windows.Forms.ToolStripButton tsbtnSaveSearch;
        private System.Windows.Forms.ToolStripComboBox cboSearches;
        private System.Windows.Forms.ToolStripLabel toolStripLabelSelectASerach;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsmViewBOM;
        private System.Windows.Forms.ToolStripMenuItem tsmBOMProperties;
        private System.Windows.Forms.ToolStripMenuItem tsmPartProperties;
        private DevExpress.XtraGrid.Columns.GridColumn gcRemarks;
        private System.Windows.Forms.ToolStripButton tsbHelp;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit RIBEOrderno;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox RICOBOMCategory;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit RIBEBomGroup;
        private System.Windows.Forms.ToolStripButton tsbtnCompare;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox RITESheetSize;
        private DevExpress.XtraGrid.Columns.GridColumn gcPlantDesc;
        private DevExpress.XtraGrid.Columns.GridColumn gcERPstatusCode;
        private DevExpress.XtraGrid.Columns.GridColumn gcERPStatusDesc;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox RITEComboPersonalFolder;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit RITEBtnEditPersonalFolder;

        /// <summary>
        /// Wraps iViewFileID, which starts at 0.
        /// </summary>
        public int IViewFileID
        {
            get { return iViewFileID; }
            set { iViewFileID = value; }
        }

        /// <summary>
        /// Setting this to a non-empty string makes the GENO_KEY editor read-only, and ClearUI
        /// keeps the value unless is_task_refer is true.
        /// </summary>
        public string GenealogyString
        {
            get { return sGenealogyString; }
            set { sGenealogyString = value; }
        }

        /// <summary>
        /// Setting this to a non-empty string makes the part number editor read-only and survives
        /// ClearUI, e.g. "P-100" stays in the PART_NO row after Clear.
        /// </summary>
        public string PartNo
        {
            get { return sPartNo; }
            set { sPartNo = value; }
        }

        /// <summary>
        /// When Yes, ClearUI writes sPlantCode into the PLANT_CODE row and makes the BOM category
        /// editor read-only. The default is No.
        /// </summary>
        public Enumerators.CanChangePlant CanChangePlant
        {
            get { return eCanChangePlant; }
            set { eCanChangePlant = value; }
        }

        /// <summary>
        /// A non-empty value is written back into the BOM_STATUS row by ClearUI.
        /// </summary>
        public string BomStatus
        {
            get { return sBomStatus; }
            set { sBomStatus = value; }
        }

        public string SearchCriteria
        {
            get { return sSearchCriteria; }
            set { sSearchCriteria = value; }
        }

        /// <summary>
        /// Exposes isTaskrefer, which controls whether ClearUI restores the genealogy value.
        /// </summary>
        public bool is_task_refer
        {
            get { return isTaskrefer; }
            set { isTaskrefer = value; }
        }

        public bool IsFromPersonalFolder
        {
            get { return bIsFromPersonalFolder; }
            set { bIsFromPersonalFolder = value; }
        }

        /// <summary>
        /// A non-empty name makes the personal-folder editor read-only when its cell editor is
        /// assigned.
        /// </summary>
        public string PersonalFolderName
        {
            get { return sPersonalFolderName; }
            set { sPersonalFolderName = value; }
        }

        public string BOMCategory
        {
            get { return sBOMCategory; }
            set { sBOMCategory = value; }
        }

        public bool IsFromSearchButtonClick
        {
            get { return bIsFromSearchButtonClick; }
            set { bIsFromSearchButtonClick = value; }
        }

        
        /// <summary>
        /// Maximum number of search results. It is loaded from the DefaultNumberOfSearchResults
        /// system setting and falls back to 500 when that read or conversion fails.
        /// </summary>
        public int iMaxCount = 0;
        public int iGeno = -1;
        private int iViewFileID = 0;
        private int iBOMUsageId = -1;
        /// <summary>
        /// When this holds any non-blank text, the order-number lookup button does nothing, so a
        /// supplied order cannot be replaced.
        /// </summary>
        public string sOrderNumber_Supplied = string.Empty;
        /// <summary>
        /// Order number and order id taken from the first row of the order lookup. iProjId becomes
        /// 0 if ORDER_ID does not parse as an integer.
        /// </summary>
        private string sOrderNo1=string.Empty;
        private int iProjId = 0;
        public int iPersonalFolderId = -1;
        public string isCalledFrom = string.Empty;
        /// <summary>
        /// Written into the PLANT_CODE criteria row by ClearUI, but only when CanChangePlant is
        /// Yes.
        /// </summary>
        private string sPlantCode = string.Empty;
        /// <summary>
        /// Holds the PLANT_ID/PLANT_CODE rows loaded by FillPlantCombo; only the codes are copied
        /// into the plant combo.
        /// </summary>
        private DataSet oDsPlants = new DataSet();
        private Enumerators.CanChangePlant eCanChangePlant = Enumerators.CanChangePlant.No;
        public bool bIsFromPersonalFolder = false;
        public string sPersonalFolderName = string.Empty;
        public string sBOMCategory = string.Empty;
        public bool bIsFromSearchButtonClick = false;
        /// <summary>
        /// When true, the Select button stays visible but starts disabled and the window cannot be
        /// minimised; when false, the button is hidden and minimising is allowed.
        /// </summary>
        public bool bEnableSelection = true;

        /// <summary>
        /// Constructor
        /// </summary>
        public frmBOMDisplay(ref Tools roTools, CEnum.BOMCategory eBomCate, bool bMultiple)
        {
            // Builds the designer controls before the tools, category and selection mode are
            // stored. Multiple selection is taken only from this constructor.
            InitializeComponent();

            oTools = roTools;
            eBOMCategory = eBomCate;
            bMulitpleSelection = bMultiple;
        }
        
        /// <summary>
        /// Constructor
        /// </summary>
        public frmBOMDisplay(ref Tools roTools, CEnum.BOMCategory eBomCate, string sCallingFrom)
        {
            // Same as above but records the calling form; bMulitpleSelection stays false, so
            // results are single-select.
            InitializeComponent();
            oTools = roTools;
            eBOMCategory = eBomCate;
            sCallingForm = sCallingFrom;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public frmBOMDisplay(ref Tools roTools)
        {
            // Leaves eBOMCategory at Archieve, the calling form empty and multiple selection off.
            InitializeComponent();
            oTools = roTools;
        }

        /// <summary>
        /// Search and Display the new BOMs
        /// </summary>
        private void tsbtnSearch_Click(object sender, EventArgs e) 
        {
            // Any exception from the search is shown as an information message and then logged. A
            // failure inside ErrorLog is swallowed so the handler never throws.
            try
            {
                SearchNewBOM();
            }
            catch (Exception ex)
            {  
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                //Error log for Tool.ErrorLog
                try
                {oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");}catch{} 
            }           
        }

        private void tsbtnNew_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clears All field Values
        /// </summary>
        private void tsbtnClear_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits the value being typed in the criteria grid before ClearUI resets every
                // VALUE, so the open editor does not write it back afterwards.
                grdBOM.MainView.PostEditor();
                ClearUI();
                // Resets the maximum-records box to the configured default, or 500 if that cannot
                // be read.
                Load_DefaultNumberOfSearchResults();
                // Any exception in these steps is ignored, so Clear gives no message on failure.
                this.Validate();
            }
            catch
            { }
        }

        /// <summary>
        /// Resets the criteria and results to their starting state while keeping the values the
        /// opener fixed through the public properties.
        /// </summary>
        private void ClearUI()
        {
            try
            {
                // Custom property rows are removed but the table itself is kept.
                if (oDsCustomProperties != null)
                {
                    if (oDsCustomProperties.Tables.Count > 0)
                    {
                        oDsCustomProperties.Tables[0].Rows.Clear();
                    }
                }
                if (oDsLocal != null)
                {
                    // Reads the first table of oDsLocal without checking that it exists; an
                    // exception here is caught by the empty catch below.
                    foreach (DataRow oDr in oDsLocal.Tables[0].Rows)
                    {
                        // Every value is blanked first, and the checks below then put back only
                        // the pre-filled ones, so a field with no pre-fill ends up as an empty
                        // string.
                        oDr["VALUE"] = "";
                        if (oDr["FIELD"].ToString().Trim().Equals("GENO_KEY"))
                        {
                            // Example: with GenealogyString set and is_task_refer false, the
                            // GENO_KEY row gets the genealogy string back; with is_task_refer
                            // true, it stays empty.
                            if (sGenealogyString != string.Empty && !is_task_refer)
                            {
                                oDr["VALUE"] = sGenealogyString;
                            }
                        }
                        // The show-all-plants flag is reset to 0 rather than to an empty string.
                        if (oDr["FIELD"].ToString().Trim().Equals("SHOW_ALL_PLANTS_DATA"))
                        {
                            oDr["VALUE"] = 0;
                        }
                        if (oDr["FIELD"].ToString().Trim().Equals("PART_NO"))
                        {
                            if (sPartNo != string.Empty)
                            {
                                oDr["VALUE"] = sPartNo;
                            }
                        }
                        if (oDr["FIELD"].ToString().Trim().Equals("BOM_STATUS"))
                        {
                            if (sBomStatus != string.Empty)
                            {
                                oDr["VALUE"] = sBomStatus;
                            }
                        }
                        if (oDr["FIELD"].ToString().Trim().Equals("BOM_CATEGORY"))
                        {
                            if (eBOMCategory.ToString() != string.Empty)
                            {
                            }
                        }

                        // The plant row is changed only when CanChangePlant is Yes; otherwise it
                        // keeps the empty value written above.
                        if (oDr["FIELD"].ToString().Trim().Equals("PLANT_CODE"))
                        {
                            if (eBOMCategory.ToString() != string.Empty)
                            {
                                if (eCanChangePlant == Enumerators.CanChangePlant.Yes)
                                {
                                    // The plant code is restored, and the category editor is
                                    // locked at the same time.
                                    oDr["VALUE"] = sPlantCode;
                                    ((DevExpress.XtraEditors.Repository.RepositoryItem)this.RICOBOMCategory).ReadOnly = true;
                                }
                            }
                        }
                    }
                    // Marks the reset values as unchanged so the rows carry no pending edits
                    // afterwards.
                    oDsLocal.AcceptChanges();
                }
               

                // The count label is reset to match the emptied results; Refresh repaints it
                // immediately instead of waiting for the next paint.
                lblMessage.Text = "0 Bom(s)";
                lblMessage.Refresh();
               

                if (oDs != null)
                {
                    if (oDs.Tables.Count > 0)
                    {
                        // Only the rows are cleared; the columns stay so the results grid and
                        // SelectBOM's clone keep their schema.
                        oDs.Tables[0].Rows.Clear();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets both the NumericUpDown and iMaxCount from one system setting, using 500 for both
        /// when reading or converting the setting throws.
        /// </summary>
        private void Load_DefaultNumberOfSearchResults()
        {
            try
            {
                // A value outside nudMaxRecords' Minimum/Maximum makes setting Value throw
                // ArgumentOutOfRangeException, which also sends both values to 500.
                nudMaxRecords.Value = Convert.ToInt32(oTools.get_SysConfigData(Tools.SysConfig_FieldName.DefaultNumberOfSearchResults));
                iMaxCount = Convert.ToInt32(oTools.get_SysConfigData(Tools.SysConfig_FieldName.DefaultNumberOfSearchResults));
            }
            catch
            {
                nudMaxRecords.Value = 500;
                iMaxCount = 500;
            }
        }

        /// <summary>
        /// window onload function
        /// </summary>
        private void frmBOMDisplay_Load(object sender, EventArgs e)
        {
            try
            {
                CWEIManager _oWEIMgr;
                object _oWEIForm;
                // Commits any pending edit in both grids before the window is set up.
                PostEditor();
                Shared.WidowsXP.XPVisualize(this);

                //-----------------------------------------//
                oDs = new DataSet();
                // coDs starts empty, so an opener that reads it after the window closes without a
                // selection finds no rows.
                coDs = new DataSet();
                
                //If this window id open as a selection window we disable the context menu
                if (sCallingForm == "CR" || sCallingForm == "CN")
                {
                    // Removing the context menu keeps the result grid to selection only when the
                    // window is opened from "CR" or "CN".
                    this.grdSR.ContextMenuStrip = null;
                }

                // Select starts disabled; it is expected to be enabled elsewhere once a result can
                // be picked.
                if (bEnableSelection == true)
                {
                    tsbtnSelect.Enabled = false;
                    this.MinimizeBox = false;
                }
                else
                {
                    tsbtnSelect.Visible = false;
                    this.MinimizeBox = true;
                }

                FillPlantCombo();
                AddFields();

                // Multi-select follows the constructor flag; with it off, GetSelectedRows in
                // SelectBOM returns at most the focused row.
                if (bMulitpleSelection)
                {
                    this.gridViewSR.OptionsSelection.MultiSelect = true;
                }
                else
                {
                    this.gridViewSR.OptionsSelection.MultiSelect = false;
                }
                // Attached after the plant list is loaded and AddFields runs, so every criteria
                // value cell gets its editor from the handler below.
                this.gridView1.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(frmBOMDisplay_CustomRowCellEdit);

                //Clear Status
                oTools.Msg();
                Cursor.Current = Cursors.Default;

                if(isCalledFrom == "BOMComparison")
                {
                    tsbtnCompare.Visible = false;
                }
                // These three loads are wrapped separately so a failure in any of them is ignored
                // and loading still goes on to the check box and the CWEIManager set-up.
                try
                {
                    Load_DefaultNumberOfSearchResults();
                    FillSavedSearchDetails();
                    FillPersonalFolders();
                }
                catch
                { }

                // The custom-view check box is always checked when the window opens.
                chkShowCustomView.Checked = true;
                //Object
                _oWEIMgr = new CWEIManager(ref oTools);
                _oWEIForm = (object)this;
                // Passes the module name of the running assembly, the form name and the form
                // itself by reference, and collects any error text in sErr.
                if (_oWEIMgr.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref _oWEIForm, ref sErr) != CConstant.C_INT_SUCCESS)
                {
                }
                //------------------------------------------
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                //Error log for Tool.ErrorLog
                try
                { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM"); }
                catch { }
            }
        }
        

        /// <summary>
        /// Fills the Plant Code data in the Combo Box
        /// </summary>
        private void FillPlantCombo()
        {
            int iRetVal = -1;
            string sErrMesg = "";
            string[] saFind = new string[1];
            // Cleared before the query so a failed lookup leaves the combo empty instead of
            // keeping earlier items.
            RICOPlant.Items.Clear();
            try
            {
                // The query string is passed to oTools.GetData in this exact form, leading "*,"
                // included.
                saFind[0] = "*, SELECT PLANT_ID, PLANT_CODE FROM PLANT_MASTER ORDER BY PLANT_CODE";
                iRetVal = oTools.GetData(oTools.Native, saFind, ref oDsPlants, ref sErrMesg);

                // On failure the error text from GetData is shown and the combo stays empty.
                if (iRetVal != CConstant.C_INT_SUCCESS)
                {
                    MessageBox.Show(sErrMesg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Only a first table that has rows adds items; an empty plant table leaves the
                // combo empty without a message.
                if (oDsPlants != null && oDsPlants.Tables.Count > 0 && oDsPlants.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow oDr in oDsPlants.Tables[0].Rows)
                    {
                        // Only PLANT_CODE is listed; PLANT_ID stays in oDsPlants.
                        RICOPlant.Items.Add(oDr["PLANT_CODE"]);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void tsbtnSelect_Click(object sender, EventArgs e) 
        {
            try
            {
                // Errors from SelectBOM are shown as an information message and logged; logging
                // failures are swallowed.
                SelectBOM();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                //Error log for Tool.ErrorLog
                try
                { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM"); }
                catch { }
            }
        }

        /// <summary>
        /// Handles the ORDER_NO lookup button. The row to update is found through the row handle
        /// that frmBOMDisplay_CustomRowCellEdit stores in the button's Tag.
        /// </summary>
        private void RIBEOrderno_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            int iRetVal = -1;
            string sErrMesg = "";
            try
            {
                // A supplied order number locks the field, so the lookup is skipped entirely.
                if(!sOrderNumber_Supplied.Trim().Equals(""))
                {
                    return;
                }
                // Only the first button of the editor starts the lookup.
                if (e.Button.Index == 0)
                {
                    // The Tag holds the row handle set when this editor was assigned, so this
                    // resolves to the criteria row being edited.
                    DataRow oDr = ((DevExpress.XtraGrid.Views.Grid.GridView)grdBOM.MainView).GetDataRow(int.Parse(e.Button.Tag.ToString()));
                    // Guards against the shared editor being clicked from a row other than
                    // ORDER_NO.
                    if(!oDr["FIELD"].ToString().Equals("ORDER_NO"))
                    {
                        return; 
                    }
                    Search.CommomSearch oCmd = new Search.CommomSearch(ref oTools);
                    // The chosen order comes back in oDsSearch; any non-success result shows
                    // sErrMesg and leaves the row unchanged.
                    iRetVal = oCmd.Get_Order(ref  oDsSearch,false, ref sErrMesg, "",false);

                    if (iRetVal != CConstant.C_INT_SUCCESS)
                    {
                        MessageBox.Show(sErrMesg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    // No dataset, no table or no row means nothing was chosen, and the current
                    // value is kept.
                    if (oDsSearch == null)
                    { return; }
                    if (oDsSearch.Tables.Count == 0)
                    { return; }
                    if (oDsSearch.Tables[0].Rows.Count == 0)
                    { return; }
                  
                        // Only the first returned row is used, even if the lookup returned
                        // several.
                        oDr["VALUE"] = oDsSearch.Tables[0].Rows[0]["ORDER_NO"].ToString().Trim();
                        sOrderNo1 = oDsSearch.Tables[0].Rows[0]["ORDER_NO"].ToString().Trim();
                        // TryParse sets iProjId to 0 when ORDER_ID is empty or not numeric, rather
                        // than throwing.
                        int.TryParse(oDsSearch.Tables[0].Rows[0]["ORDER_ID"].ToString(), out iProjId); 
                        // Refreshes the grid so the new order number shows in the cell.
                        grdBOM.MainView.RefreshData();                   
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                //Error log for Tool.ErrorLog
                try { oTools.ErrorLog(ex.ToString(), ex.Message, " ", this.Name, " Document"); }
                catch { }
            }
        }

        /// <summary>
        /// Picks the editor for each criteria value cell by its trimmed FIELD name. Fields not
        /// listed keep the column's default editor.
        /// </summary>
        void frmBOMDisplay_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            // Only the value column gets a custom editor; name and field cells are left alone.
            if (e.Column != gcValue) return;
            DataRow oDr = ((DevExpress.XtraGrid.Views.Grid.GridView)grdBOM.MainView).GetDataRow(e.RowHandle);
            // Button editors also get the row handle in Buttons[0].Tag so their click handlers can
            // find the row. Each repository item is shared, so the Tag holds the handle of the
            // last row given that editor.
            switch (oDr["FIELD"].ToString().Trim())
            {
                case "PART_NO":
                    e.RepositoryItem = this.RITEPartNumber;
                    // ReadOnly is set on the shared repository item, so a pre-filled part number
                    // locks that editor wherever it is used.
                    if (sPartNo != string.Empty)
                    {
                        this.RITEPartNumber.ReadOnly = true;
                    }
                    break;
                case "GENO_KEY":
                    e.RepositoryItem = this.ribePartGenealogy;
                    // Stores the row handle for the genealogy button, and locks the editor when a
                    // genealogy string was supplied.
                    ribePartGenealogy.Buttons[0].Tag = e.RowHandle;
                    if (sGenealogyString != string.Empty)
                    {
                        this.ribePartGenealogy.ReadOnly = true;
                    }
                    break;
                case "PART_STATUS":
                    e.RepositoryItem = this.RICOPARTSTATUS;
                    break;
                case "EXTERNAL_REV_NO":
                    e.RepositoryItem = this.RITEBOMRevisionNo;
                    break;
                case "PART_DESC":
                    e.RepositoryItem = this.RITEPartDesc;
                    break;
                case "BOM_USAGE":
                    e.RepositoryItem = this.RIBEBomUsage;
                    this.RIBEBomUsage.Buttons[0].Tag = e.RowHandle;
                    break;
                case "BOM_GROUP":
                    e.RepositoryItem = this.RIBEBomGroup;
                    this.RIBEBomGroup.Buttons[0].Tag = e.RowHandle;
                    break;
                case "IS_VARIANT":
                    e.RepositoryItem = this.RICOBOMType;
                    break;
                case "BOM_ALT":
                    e.RepositoryItem = this.RITEBOMNumber;
                    break;
                case "BOM_STATUS":
                    e.RepositoryItem = this.RICOBOMStatus;
                    break;
                case "BOM_CATEGORY":
                    e.RepositoryItem = this.RICOBOMCategory;
                    break;
                case "CREATED_BY":
                    e.RepositoryItem = this.RIBECreatedBy;
                    this.RIBECreatedBy.Buttons[0].Tag = e.RowHandle;
                    break;
                case "CREATED_FROM":
                    e.RepositoryItem = this.RIDECreatedFrom;
                    break;
                case "CREATED_TO":
                    e.RepositoryItem = this.RIDECreatedTo;
                    break;
                case "APPROVED_BY":
                    e.RepositoryItem = this.RIBECompletedBy;
                    this.RIBECompletedBy.Buttons[0].Tag = e.RowHandle;
                    break;
                case "APPROVED_FROM":
                    e.RepositoryItem = this.RIDECompletedFrom;
                    break;
                case "APPROVED_TO":
                    e.RepositoryItem = this.RIDECompletedTo;
                    break;
                case "RELEASED_BY":
                    e.RepositoryItem = this.RIBEReleasedBy;
                    this.RIBEReleasedBy.Buttons[0].Tag = e.RowHandle;
                    break;
                case "RELEASED_FROM":
                    e.RepositoryItem = this.RIDEReleasedFrom;
                    break;
                case "RELEASED_TO":
                    e.RepositoryItem = this.RIDEReleasedTo;
                    break;
                case "ORDER_NO":
                    e.RepositoryItem = this.RIBEOrderno;
                    this.RIBEOrderno.Buttons[0].Tag = e.RowHandle;
                    break;
                case "PLANT_CODE":
                    e.RepositoryItem = this.RICOPlant;
                    break;
                case "PERSONAL_FOLDERS":
                    e.RepositoryItem = this.RITEBtnEditPersonalFolder;
                    this.RITEBtnEditPersonalFolder.Buttons[0].Tag = e.RowHandle;
                    // A supplied personal folder name makes the folder editor read-only.
                    if (sPersonalFolderName != string.Empty)
                    {
                        this.RITEBtnEditPersonalFolder.ReadOnly = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Selects the Valid BOM and Writes it to dataset
        /// </summary>
        private void SelectBOM()
        {
            // Copies the selected result rows into coDs and then ends the dialog, or hides the
            // window when it is not modal, so the opener can read them.
            object[] saFind = new object[1];

            try
            {
                // Cloning copies only the tables and columns of oDs, so coDs starts empty with the
                // same schema even if the method returns early.
                coDs = oDs.Clone();
                //For Multiple Selection
                if (this.grdSR.FocusedView == null) return;
                // Returns row handles of the selected rows; with multi-select off this is at most
                // the focused row.
                int[] iaSelectedRows = (this.grdSR.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows();
                if (iaSelectedRows.Length > 0)
                {
                    DataRow[] pDRs = new DataRow[iaSelectedRows.Length];
                    for (int i = 0; i < iaSelectedRows.Length; i++)
                    {
                        // Turns each row handle into the DataRow behind it in the results table.
                        pDRs[i] = (this.grdSR.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetDataRow(iaSelectedRows[i]);
                    }
                    // Merge copies the rows into the table of the same name in the clone, so coDs
                    // holds just the selection with the original schema.
                    coDs.Merge(pDRs);
                    //Accept the changes
                    coDs.AcceptChanges();
                }
                else
                    return;

                //Accept the changes
                coDs.AcceptChanges();
                // Hide, not Close, so the form object and coDs are still there for the opener to
                // read after the dialog returns. A dialog is ended through its result, which also
                // enables its owner again under Mono (a hidden dialog leaves it disabled there).
                if (this.Modal) this.DialogResult = DialogResult.OK; else this.Hide();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                //Error log for Tool.ErrorLog
                try {oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");}
                catch{}
            }
        }

        /// <summary>
        /// Commits the values being typed in the custom-property grid and the criteria grid view;
        /// any exception from either is ignored.
        /// </summary>
        private void PostEditor()
        {
            try
            {
                this.CPgridView.PostEditor();
                this.gridView1.PostEditor();
            }
            catch { }
        }
    }
}
