namespace BOM
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Threading;
    using System.Collections;
    using System.Windows.Forms;
    using DevExpress.XtraWizard;
    using Nucleus_GateWay;
    using System.IO;
    using Shared;
    using WSecurity;
    using Tools = Shared.Tools;
    using System.Globalization;
    using ReturnCode = WBizLogics.CEnum.ReturnCodes;

    /// <summary>
    /// Holds the whole import state in fields shared by the UI thread and the validation thread
    /// that ValidateImport starts. That thread reads and writes the DataSets directly, but it
    /// changes controls only through Invoke, via CProgressBarManager and ProcessImportResult.
    /// iBomCategoryID, chosen on page 1, decides which columns, duplicate keys and header fields
    /// apply in nearly every method below.
    /// </summary>
    public class frmImportWizard : Form
    {
        #region Class Constructors and Destructors

        /// <summary>
        /// frmImportWizard constructor.
        /// </summary>
        public frmImportWizard(ref Tools roTools)
        {
            // Required for Windows Form Designer support.
            InitializeComponent();
            // The same Tools instance carries the database, message and logging calls of this
            // form. The progress manager created on the next line is replaced by a fresh one in
            // frmImportWizard_Load, so the instance in use after loading is the Load handler's.
            oTools = roTools;
            //Instantiate objects.
            oProgressManager = new CProgressBarManager(this, roTools);
        }

        #endregion
        #region Initialization & Cancel Methods
        /// <summary>
        /// Points at the running validation thread from the moment ValidateImport starts it until
        /// ValidateThread clears it just before handing back, or until StopAllThreads ends it.
        /// ValidateImport tests IsAlive on it to choose between starting a new run and offering to
        /// stop the current one, so a stale reference to a finished thread simply lets a new run
        /// start.
        /// </summary>
        public System.Threading.Thread oValidateThread = null;
        public System.Threading.Thread oValidateCustomThread = null;
        //Flag to indicate stopping all threads.
        public bool bStopThread = false;
        /// <summary>
        /// Becomes true in ProcessImportResult after an error-free validation. SelectedPageChanging
        /// reads it when the user moves forward from page 3, going to the completion page when true
        /// and to the failure page wpPage4 when false.
        /// </summary>
        public bool bIsSuccess = false;
        /// <summary>
        /// Written by ValidateThread as 'PopulateErrors counted zero error rows' and passed
        /// straight into ProcessImportResult; warning rows do not affect it.
        /// </summary>
        public bool bErrorFreeValidation;
        #endregion

        Tools oTools;
        /// <summary>
        /// Created in ValidateImport just before the thread starts, because
        /// ValidateCustomProperties calls ForceFormat on it for date characteristics; without it
        /// the first date value would throw, and the per-row handler there would record the
        /// exception as a row error.
        /// </summary>
        private CDateTimeFormatter oFormatter;
        private WizardControl wizardControl;
        private WelcomeWizardPage wpWelcome;
        private WizardPage wpPage2;
        private CompletionWizardPage wpComplition;
        private System.ComponentModel.IContainer components = null;

        #region Declarations

        /// <summary>
        /// The central working set. FillBOMList fills its WRENCH_EXCEL_BOM table, validation
        /// annotates that table, ProcessImportResult adds a CHAR_LOV table, and BulkImport reads
        /// both. It is set to null when a new file or mapping is loaded and after a successful
        /// import, so a later validation without a new file returns -1.
        /// </summary>
        public DataSet oDsWrenchVsExcel = null;
        /// <summary>
        /// Lookup tables reloaded from the database at the start of each ValidateChildItems run.
        /// FillMasterClonesForBulkImport names its fifteen tables by position, and validation finds
        /// them only by those names.
        /// </summary>
        public DataSet oDsMastersClone = null;
        /// <summary>
        /// A copy of the mapped workbook data taken in PopulateDatafromExcel; it is the source from
        /// which the column choices and the BOM list are filled.
        /// </summary>
        public DataSet oDsExcel = null;
        /// <summary>
        /// Column-choice rows produced by FillChooseColumnDataSet. linkLabel1 searches its first
        /// table with Rows.Find by data column name, which needs a primary key on that table, and
        /// frmImportErrors receives it as oDsExcelData.
        /// </summary>
        public DataSet oDsChooseColumn = null;
        /// <summary>
        /// True while a corrected data set from frmImportErrors is being revalidated.
        /// SelectedPageChanged then validates whatever page is entered, and SelectedPageChanging
        /// lets a backward move to page 3 through instead of redirecting it to page 2.
        /// </summary>
        private bool bBulkUpdateonGrid = false;
        /// <summary>
        /// Characteristic-to-LOV links (table CHAR_LOV) gathered by ValidateCustomProperties for
        /// values matched against a list of values. CreateDataStructure replaces it with an empty
        /// table before each run, and ProcessImportResult copies it into oDsWrenchVsExcel ahead of
        /// BulkImport.
        /// </summary>
        public DataTable oDtCustomLov = new DataTable();
        /// <summary>
        /// Set by GetItemIncrimentBy from the genealogy default properties; when false,
        /// ValidateChildItems adds an error to rows with a blank item number that would otherwise
        /// be numbered automatically.
        /// </summary>
        private bool bItemIncrSpecified = true;
        private bool bAutoItemNum = false;
        /// <summary>
        /// Result of the latest CheckSecurity call; SelectedPageChanging closes the wizard when it
        /// is false.
        /// </summary>
        bool bCSecurity = false;
        /// <summary>
        /// When false, frmImportWizard_FormClosing closes without the confirmation prompt.
        /// CheckSecurity and a failed GetItemIncrimentBy clear it before the form is closed, so
        /// those exits do not ask the user.
        /// </summary>
        bool bValidateClose = true;
        /// <summary>
        /// Genealogy key for the chosen category, read in CheckSecurity. It feeds the security
        /// checks and the DP_LEVEL_BOM criterion in GetItemIncrimentBy; it stays -1 until
        /// CheckSecurity runs and becomes 0 when the looked-up text does not parse.
        /// </summary>
        int iGenoKey = -1;
        /// <summary>
        /// Step and start for automatic item numbers in CreateBOMDtl, both read from DP_LEVEL_BOM
        /// and both 1 by default. With start 10 and step 10, three blank rows of one BOM get 10, 20
        /// and 30.
        /// </summary>
        int iItemIncrimentBy = 1;
        int iItemStartBy = 1;
        /// <summary>
        /// Template column rows built by GenerateColumnList and handed by reference to
        /// frmBOMImportColumnChooser.
        /// </summary>
        DataSet oDsColumns = null;
        /// <summary>
        /// 2 when the Standard radio button is checked and 1 otherwise (see GetBOMCategory); -1
        /// only before the first call. The checks below compare against 1 and 2 directly.
        /// </summary>
        int iBomCategoryID = -1;
        /// <summary>
        /// Workbook data as read and mapped by PopulateDatafromExcel, or as returned by
        /// frmImportLinks. The advanced-option dialog starts from it and replaces it on OK.
        /// </summary>
        private DataSet oDsExcelClone = null;
        /// <summary>
        /// Set to 1 after an accepted column mapping and to -1 when ValidateBOMFields rejects the
        /// automatic mapping.
        /// </summary>
        int iLinkValidated = 0;
        /// <summary>
        /// Per-row scratch values for ValidateChildItems. Each row resets them before use, and the
        /// child-BOM lookup reads iBOMUsageId and iBOMAlt as set by the current row.
        /// </summary>
        int iParentPartId = -1;
        /// <summary>
        /// Receives the BOM_ID allocated by each CreateBOMHdr call, so after the header loop in
        /// BulkImport it holds the last new BOM. The change-notice update in BulkImport and the
        /// circuit query in ValidateChildItems read it.
        /// </summary>
        int iBOMId = -1;
        int iBOMUsageId = -1;
        int iBOMGroupId = -1;
        int iBOMAlt = -1;
        int iImportID = -1;
        int iImportFileID = -1;
        int iIsTemplate = 1;
        /// <summary>
        /// Index handed to InitializeFieldMapping; PopulateDatafromExcel sets it to 0 before the
        /// call.
        /// </summary>
        int iSelectedIndex = -1;
        int iIsImportPending = 0;
        int iIsStandardBom = -1;
        private bool blImported = false;

        #endregion

        #region Initializer

        private WizardPage wpPage3;
        private WizardPage wpPage1;
        private GroupBox grbSelectCategory;
        private RadioButton rbMaterialBOM;
        private RadioButton rbStandardBOM;
        private System.Windows.Forms.Button btnBrowseFile;
        private System.Windows.Forms.TextBox txtFilePath;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel lblGenerateTemplate;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.LinkLabel lblAdvancedOption;
        private WizardPage wpPage4;
        public Panel pnlProgress;
        public ProgressBar pbrTotal;
        public Label lblTotalProgress;
        private LinkLabel linkLabel2;
        private LinkLabel linkLabel1;
        private Label label15;
        private Label label14;
        private Label lblValidation;
        public CheckBox chkImport;
        private Label lblStaticText;
        public CheckBox chkPopulateErrors;
        public CheckBox chkLIneItemCustomProps;
        public CheckBox chkBOMCustomProperties;
        public CheckBox chkInitial;
        public CheckBox chkChildBoms;
        public CheckBox chkChildParts;

        #endregion
        /// <summary>
        /// Both this handler and the Click handler below open the column chooser. GenerateTemplate
        /// already logs its own errors, so the empty catch only keeps a failure of that logging
        /// from escaping the event.
        /// </summary>
        private void lblGenerateTemplate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //Generate Columns list
            try
            {
                GenerateTemplate();
            }
            catch
            {

            }
        }
        /// <summary>
        /// Wired to the same label's Click event as well as its LinkClicked event, with the same
        /// body.
        /// </summary>
        private void lblGenerateTemplate_Click(object sender, EventArgs e)
        {
            try
            {
                GenerateTemplate();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Reads the category from the radio buttons on load. The designer sets
        /// rbStandardBOM.Checked, so a fresh form starts with iBomCategoryID 2.
        /// </summary>
        private void frmImportWizard_Load(object sender, EventArgs e)
        {
            try
            {
                GetBOMCategory();
                oProgressManager = new CProgressBarManager(this, oTools);
            }
            catch (Exception ex)
            {
                oTools.ErrorLog(ex.ToString(), ex.Message, "", Name, "BOM");
            }
        }

        #region GenerateColumnList
        /// <summary>
        /// Refreshes the category, then shows frmBOMImportColumnChooser modally with the column
        /// rows that GenerateColumnList built when page 2 was entered; the dialog receives
        /// oDsColumns by reference. Afterwards Next on page 2 is enabled again if a file path is
        /// already shown.
        /// </summary>
        private void GenerateTemplate()
        {
            try
            {
                GetBOMCategory();
                frmBOMImportColumnChooser oBOMColumnChooser = new frmBOMImportColumnChooser(ref oTools, ref oDsColumns, iBomCategoryID);
                oBOMColumnChooser.ShowDialog();
                if (!txtFilePath.Text.ToString().Trim().Equals(String.Empty))
                    wpPage2.AllowNext = true;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", Name, "BOM");
                }
                catch
                {

                }
            }
        }
        // To Check weather a Standard BOM or Material BOM template daownloading.
        // Based on that we will show/hide new columns to download template.
        private void GetBOMCategory()
        {
            try
            {
                // Standard maps to 2 and anything else to 1. ValidateChildItems, CreateBOMHdr,
                // CheckSecurity and the other category branches test for exactly these two values.
                if (rbStandardBOM.Checked)
                    iBomCategoryID = 2;
                else
                    iBomCategoryID = 1;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", Name, "BOM");
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Builds oDsColumns with one row per importable column: first the fixed header and detail
        /// columns of the current category, then the custom characteristics configured for BOM
        /// usages and product structures. LINK numbers run from 0 across both groups, and MANDATORY
        /// and SELECTED start at 1 for required columns and 0 otherwise. OBJECT_TYPE 0 and 1 mark
        /// fixed header and detail columns, 2 and 3 custom header and item characteristics. Errors
        /// are logged and leave whatever rows were added so far.
        /// </summary>
        private void GenerateColumnList()
        {
            string[] SQL = new string[1];
            string[] ArrSql = new string[1];
            string[,] ColumnList;
            string sError = null;
            int iResult = -1;
            // One counter for LINK across both loops, so custom rows continue after the fixed
            // ones; with the 28 Standard columns the first custom row gets LINK 28.
            int iIncrement = 0;
            DataSet oCustomData = null;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                //Creating Dataset
                oDsColumns = new DataSet();
                DataRow dr;
                DataTable dt = oDsColumns.Tables.Add();
                // COLUMN_NAME holds the data column name and FIELD_NAME the caption shown to the
                // user; the integer columns are flags or codes set in the loops below.
                dt.Columns.AddRange(new[]
                                      {
                                          new DataColumn("COLUMN_NAME", typeof(string)),
                                          new DataColumn("FIELD_NAME", typeof(string)),
                                          new DataColumn("LINK", typeof(int)),
                                          new DataColumn("SELECTED", typeof(int)),
                                          new DataColumn("MANDATORY", typeof(int)),
                                          new DataColumn("OBJECT_TYPE", typeof(int)),
                                          new DataColumn("OBJECT_TYPE_DESC", typeof(string)),
                                          new DataColumn("IS_CUSTOM", typeof(int))
                                      });

                if (rbStandardBOM.Checked) //Standard BOM Excludes "Variant/Alternate","BOM Type Number*" columns
                {
                    // Each entry holds the caption, the data column name and H (header) or D
                    // (detail); a * in the caption marks the column as mandatory.
                    ColumnList = new[,]
                            {
                                { "Parent Part Number*", "PARENT_PART_NO", "H" }, 
                                { "BOM Usage*", "BOM_USAGE", "H" },
                                { "Qty*", "QTY", "H" }, 
                                { "BOM Weight Measured In", "WEIGHT_UOM", "H" }, 
                                { "BOM Remarks", "REMARKS", "H" },
                                {"Valid From", "VALID_FROM", "H"},
                                { "Effective Date", "EFFECTIVE_DATE", "H" }, 
                                { "BOM Status*", "BOM_STATUS", "H" }, 
                                { "BOM Routing Required", "ROUTING_REQD", "H" },
                                {"Created By", "CREATED_BY", "H"}, 
                                { "Created On", "CREATED_ON", "H" }, 
                                { "Workflow Team", "WORK_FLOW_TEAM_ID", "H" },
                                 { "Revision Series*", "REV_SERIES_ID", "H"}, 
                                { "Revision Number*", "INT_REV_NO", "H" }, 
                                { "ERP Status", "ERP_STATUS", "H" },
                                //Detail
                                { "Child Part Number*", "CHILD_PART_NO", "D"}, 
                                { "Item Indicator*", "ITEM_INDICATOR", "D" }, 
                                { "Item Number", "ITEM_NO", "D" },
                                { "Sub Item Number*", "SUB_ITEM_NO", "D"},
                                { "Item Category*", "ITEM_CATEGORY", "D" }, 
                                { "Item Qty*", "BASE_QTY", "D" }, 
                                { "Weight Measured In", "NET_WEIGHT_UOM", "D" },
                                { "Quantity as required", "QTY_AS_REQD", "D"}, 
                                { "Text Item1", "TEXT_ITEM1", "D"}, 
                                { "Text Item2", "TEXT_ITEM2", "D"},
                                { "Substitute Part No.", "SUBSTITUTE_PART_NO", "D" },
                                { "Circuit Reference", "CIRCUIT_REF", "D" }, 
                                { "Source", "SOURCE_NAME", "D" }
                            };
                }
                else
                {
                    // The Material list adds BOM Type, BOM Type Number and BOM Group to the header
                    // and leaves Item Indicator and Sub Item Number out of the details, giving 29
                    // entries against Standard's 28.
                    ColumnList = new[,]
                            {
                                { "Parent Part Number*", "PARENT_PART_NO", "H" }, 
                                { "BOM Type*", "IS_VARIANT", "H" }, 
                                { "BOM Type Number*", "BOM_ALT", "H" }, 
                                { "BOM Usage*", "BOM_USAGE", "H" }, 
                                { "BOM Group", "BOM_GROUP", "H" },
                                { "Qty*", "QTY", "H" }, 
                                { "BOM Weight Measured In", "WEIGHT_UOM", "H" }, 
                                { "BOM Remarks", "REMARKS", "H" },
                                {"Valid From", "VALID_FROM", "H"},
                                { "Effective Date", "EFFECTIVE_DATE", "H" }, 
                                { "BOM Status*", "BOM_STATUS", "H" }, 
                                { "BOM Routing Required", "ROUTING_REQD", "H" },
                                {"Created By", "CREATED_BY", "H"}, 
                                { "Created On", "CREATED_ON", "H" }, 
                                { "Workflow Team", "WORK_FLOW_TEAM_ID", "H" },
                                 { "Revision Series*", "REV_SERIES_ID", "H"}, 
                                { "Revision Number*", "INT_REV_NO", "H" }, 
                                { "ERP Status", "ERP_STATUS", "H" },
                                //Detail
                                { "Child Part Number*", "CHILD_PART_NO", "D"}, 
                                { "Item Number", "ITEM_NO", "D" }, 
                                { "Item Category*", "ITEM_CATEGORY", "D" }, 
                                { "Item Qty*", "BASE_QTY", "D" }, 
                                { "Weight Measured In", "NET_WEIGHT_UOM", "D" },
                                { "Quantity as required", "QTY_AS_REQD", "D"}, 
                                { "Text Item1", "TEXT_ITEM1", "D"}, 
                                { "Text Item2", "TEXT_ITEM2", "D"},
                                { "Substitute Part No.", "SUBSTITUTE_PART_NO", "D" },
                                { "Circuit Reference", "CIRCUIT_REF", "D" }, 
                                { "Source", "SOURCE_NAME", "D" }
                            };
                }
                // Length of a two-dimensional array counts every element, so dividing by the three
                // fields per entry gives the entry count: 87 / 3 = 29 for the Material list.
                for (int index = 0; index < ColumnList.Length / 3; index++)
                {
                    dr = dt.NewRow();
                    // FIELD_NAME receives the caption (first element of the entry) and COLUMN_NAME
                    // the data column name (second element).
                    dr["FIELD_NAME"] = ColumnList[index, 0];
                    dr["COLUMN_NAME"] = ColumnList[index, 1];
                    dr["LINK"] = iIncrement++;
                    if (ColumnList[index, 2] == "H")
                    {
                        dr["OBJECT_TYPE"] = 0;
                        dr["OBJECT_TYPE_DESC"] = "BOM Header";
                    }
                    else
                    {
                        dr["OBJECT_TYPE"] = 1;
                        dr["OBJECT_TYPE_DESC"] = "BOM Details";
                    }

                    // A caption containing * makes the column mandatory and preselected: 'Qty*'
                    // gives MANDATORY 1 and SELECTED 1, while 'BOM Remarks' gives 0 and 0.
                    if (ColumnList[index, 0].Contains("*"))
                    {
                        dr["MANDATORY"] = 1;
                        dr["SELECTED"] = 1;
                    }
                    else
                    {
                        dr["MANDATORY"] = 0;
                        dr["SELECTED"] = 0;
                    }
                    dr["IS_CUSTOM"] = 0;
                    dt.Rows.Add(dr);
                }


                // Reads the characteristics linked to BOM usages (tagged BM) and to product
                // structures (tagged BD) in one UNION, keeping only those with a field name on
                // non-obsolete class links, sorted by characteristic name.
                SQL[0] = "*,SELECT DISTINCT CHAR_NAME,COT.FIELD_NAME,CM.CHAR_ID,'BM' as OBJECT_TYPE,CM.IS_MANDATORY " +
                         "FROM CUSTOM_OBJ_TYPE_CLASS_LINK CL " +
                         "LEFT JOIN CUSTOM_CLASS_CHAR_MSTR CLC ON CL.CLASS_ID=CLC.CLASS_ID " +
                         "LEFT JOIN CUSTOM_CHAR_MSTR CM ON CLC.CHAR_ID=CM.CHAR_ID " +
                         "LEFT JOIN CUSTOM_OBJECT_TYPE_CHAR_LINK COT ON CM.CHAR_ID = COT.CHAR_ID AND COT.OBJECT_TYPE = CL.FIELD_OBJECT_TYPE " +
                         "WHERE CL.OBJ_TYPE=" + (int)Shared.NucleusEnumerators.Nucleus_Objects.BOM_Usage +
                         "  AND CM.FIELD_NAME IS NOT NULL AND CLC.IS_OBSOLETE=0 " +

                         "UNION " +
                         "SELECT DISTINCT CHAR_NAME,COT.FIELD_NAME,CM.CHAR_ID,'BD' as OBJECT_TYPE,CM.IS_MANDATORY " +
                         "FROM CUSTOM_OBJ_TYPE_CLASS_LINK CL " +
                         "LEFT JOIN CUSTOM_CLASS_CHAR_MSTR CLC ON CL.CLASS_ID=CLC.CLASS_ID " +
                         "LEFT JOIN CUSTOM_CHAR_MSTR CM ON CLC.CHAR_ID=CM.CHAR_ID " +
                         "LEFT JOIN CUSTOM_OBJECT_TYPE_CHAR_LINK COT ON CM.CHAR_ID = COT.CHAR_ID AND COT.OBJECT_TYPE = CL.FIELD_OBJECT_TYPE " +
                         "WHERE CL.OBJ_TYPE=" + (int)Shared.NucleusEnumerators.Nucleus_Objects.Product_Structure +
                         " AND CM.FIELD_NAME IS NOT NULL AND CLC.IS_OBSOLETE=0 " +
                         "ORDER BY CHAR_NAME";
                // The return code is not used; an empty or missing result simply adds no custom
                // rows.
                iResult = oTools.GetData(oTools.Native, SQL, ref oCustomData, ref sError);
                if (oCustomData != null && oCustomData.Tables.Count > 0 && oCustomData.Tables[0].Rows.Count > 0)
                {

                    foreach (DataRow row in oCustomData.Tables[0].Rows)
                    {
                        dr = dt.NewRow();
                        dr["LINK"] = iIncrement++;
                        dr["FIELD_NAME"] = row["CHAR_NAME"].ToString();
                        dr["COLUMN_NAME"] = row["FIELD_NAME"].ToString();
                        // BM rows become OBJECT_TYPE 2 (BOM custom properties) and every other row
                        // 3 (item custom properties).
                        if (row["OBJECT_TYPE"].ToString() == "BM")
                        {
                            dr["OBJECT_TYPE"] = 2;
                            dr["OBJECT_TYPE_DESC"] = "BOM Custom Properties";
                        }
                        else
                        {
                            dr["OBJECT_TYPE"] = 3;
                            dr["OBJECT_TYPE_DESC"] = "Item Custom Properties";
                        }
                        // Mandatory characteristics get the same * suffix as the fixed columns, so
                        // the chooser shows both kinds alike.
                        if (Convert.ToInt32(row["IS_MANDATORY"]) == 1)
                        {
                            dr["FIELD_NAME"] = dr["FIELD_NAME"] + "*";
                            dr["MANDATORY"] = 1;
                            dr["SELECTED"] = 1;
                        }
                        else
                        {
                            dr["MANDATORY"] = 0;
                            dr["SELECTED"] = 0;
                        }
                        dr["IS_CUSTOM"] = 1;
                        dt.Rows.Add(dr);
                    }

                }
                // Accepting changes leaves every row Unchanged before the dialog edits them.
                oDsColumns.AcceptChanges();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", Name, "BOM");
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Both radio handlers recompute the category; switching the selection raises
        /// CheckedChanged on both buttons, and either call yields the same value.
        /// </summary>
        private void rbStandardBOM_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                GetBOMCategory();
            }
            catch { }
        }

        private void rbMaterialBOM_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                GetBOMCategory();
            }
            catch { }
        }

        #endregion

        #region AdvancedOption

        /// <summary>
        /// Opens the advanced column-mapping dialog; ImportColMapping shows and logs its own
        /// errors, so this catch only covers anything escaping it.
        /// </summary>
        private void lblAdvancedOption_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                ImportColMapping();
            }
            catch (Exception ex)
            {

                try
                {

                    oTools.ErrorLog(ex.ToString(), ex.Message
                                                                 , "", Name, "ImportWizard");
                }
                catch
                {


                }
            }
        }
        /// <summary>
        /// Lets the user remap workbook columns in frmImportLinks. On OK the mapped data replaces
        /// oDsExcelClone, and a copy of it regenerates oDsChooseColumn and oDsWrenchVsExcel through
        /// clsBulkImport, the same two steps PopulateDatafromExcel runs after an automatic mapping.
        /// Next on page 2 is then enabled when a path is shown; cancelling the dialog leaves all
        /// state as it was.
        /// </summary>
        private void ImportColMapping()
        {
            string sErr = string.Empty;
            string SQL = string.Empty;
            int iResult = -1;
            DataSet oDsCloneOriginal = new DataSet();
            clsBulkImport oclsImport = new clsBulkImport(ref oTools);
            try
            {
                // The dialog receives the current mapped data, category and path, and returns its
                // edits through the same public fields together with bOk.
                frmImportLinks frmImportLinks = new frmImportLinks(ref oTools);
                frmImportLinks.oDsExcelClonePub = oDsExcelClone;
                frmImportLinks.iBOMCategoryId = iBomCategoryID;
                frmImportLinks.sFilePathPub = txtFilePath.Text.ToString();
                frmImportLinks.ShowDialog();
                if (frmImportLinks.bOk)
                {
                    oDsExcelClone = frmImportLinks.oDsExcelClonePub;
                    // The lists are filled from a copy, so they do not share tables with
                    // oDsExcelClone, which the dialog may receive again.
                    oDsCloneOriginal = oDsExcelClone.Copy();
                    // Cleared first so FillBOMList builds the BOM list from scratch.
                    oDsWrenchVsExcel = null;

                    iResult = oclsImport.FillChooseColumnDataSet(oDsCloneOriginal, ref oDsChooseColumn, ref sErr);

                    // A negative result from FillChooseColumnDataSet aborts with its message,
                    // which the catch below shows and logs.
                    if (iResult < 0)
                        throw (new Exception(sErr));
                    // When the BOM list cannot be built the form is closed; the statements after
                    // Close still run, and FormClosing still asks for confirmation unless
                    // bValidateClose is false.
                    if (!oclsImport.FillBOMList(oDsCloneOriginal, ref oDsWrenchVsExcel, ref sErr))
                        Close();
                    // Populating File Name
                    txtFilePath.Text = frmImportLinks.sFilePathPub;
                    iLinkValidated = 1;
                    if (!txtFilePath.Text.ToString().Trim().Equals(string.Empty))
                    {
                        wpPage2.AllowNext = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {

                    oTools.ErrorLog(ex.ToString(), ex.Message, "ImportColMapping", Name, "frmImportWizard");
                }
                catch (Exception)
                {

                }
            }

        }

        #endregion

        #region Validation

        /// <summary>
        /// Checks that there is something to validate and starts ValidateThread with the server
        /// date, returning 1 when the thread was started and -1 when a check failed. When a
        /// validation thread is already alive it instead offers to stop it through StopAllThreads,
        /// returning -1 if the user declines and 1 after stopping; no new run starts in that case.
        /// Failures here show their message box on the UI thread.
        /// </summary>
        private int ValidateImport()
        {
            string SQL = string.Empty;
            string sCurrentDate = string.Empty;
            try
            {
                // The server date must be readable; its text is then parsed with
                // Convert.ToDateTime, so an unparsable value ends in the catch below.
                if (oTools.GetDate(ref sCurrentDate, ref SQL) != 1)
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_5994"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return -1;
                }
                DateTime dtmCurrentDate = Convert.ToDateTime(sCurrentDate);
                // Without a data set holding tables there is nothing to validate, and the method
                // returns -1 without a message.
                if (oDsWrenchVsExcel == null || !(oDsWrenchVsExcel.Tables.Count > 0))
                    return -1;
                // Only one validation thread at a time: a live one sends control to the stop
                // branch below.
                if (oValidateThread == null || !oValidateThread.IsAlive)
                {
                    if (oDsWrenchVsExcel == null || !(oDsWrenchVsExcel.Tables.Count > 0))
                    {
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2095"), (int)NucleusEnumerators.ReturnCode_Nucleus.Stock_is_Empty, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return -1;
                    }
                    // The WRENCH_EXCEL_BOM table must hold at least one row; if the table is
                    // missing, this line throws and the catch reports it.
                    if (!(oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].Rows.Count > 0))
                    {
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2095"), (int)NucleusEnumerators.ReturnCode_Nucleus.Invalid_Column_Records, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return -1;
                    }
                    // The date is read again and must parse with DateTime.TryParse; this second
                    // value is the one passed to the thread.
                    if (oTools.GetDate(ref sCurrentDate, ref SQL) == -1 || !DateTime.TryParse(sCurrentDate, out dtmCurrentDate))
                    {
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1793"), (int)NucleusEnumerators.ReturnCode_Nucleus.Could_Not_Get_Date, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return -1;
                    }
                    // Created before the thread starts because ValidateCustomProperties uses it
                    // for date characteristics.
                    oFormatter = new CDateTimeFormatter();
                    // Resets oDtCustomLov to an empty six-column CHAR_LOV table, so links found in
                    // an earlier run are discarded before the new run gathers its own.
                    if (CreateDataStructure(ref SQL) != 1)
                    {
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_1232") + SQL.ToString(), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return -1;
                    }
                    // The stop flag is cleared before the start; otherwise the thread's first
                    // check would end it at once.
                    bStopThread = false;
                    oValidateThread = new Thread(ValidateThread);
                    // The date travels as the thread's object parameter and is cast back in
                    // ValidateThread.
                    oValidateThread.Start(dtmCurrentDate);
                    return 1;
                }
                // Stopping the running thread asks the user first; declining keeps it running and
                // returns -1.
                if (!StopAllThreads(true))
                    return -1;
                return 1;
            }
            catch (Exception oEx)
            {
                MessageBox.Show(oEx.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(oEx.ToString(), oEx.Message, "ValidateIMport", Name, "frmImportWizard");
                }
                catch
                {

                }
                return -1;
            }
        }

        /// <summary>
        /// Loads fifteen lookup tables in one GetData call and names them by position, so the order
        /// of SQL[0] to SQL[14] must match the renames below. ValidateChildItems and
        /// ValidateCustomProperties find the tables only by these names. Returns Success, or shows
        /// the error and returns Failure.
        /// </summary>
        private int FillMasterClonesForBulkImport()
        {
            int iResult = -1;
            string sErrorInfo = String.Empty;
            string[] SQL = new string[15];
            try
            {
                // A new DataSet replaces the previous one, so lookups never mix tables from two
                // runs; if loading fails, the new set has no named tables.
                oDsMastersClone = new DataSet();
                // Part numbers with their assembly, configurable and circuit-reference flags plus
                // base and weight units; rows with PART_ID 1 or lower are left out.
                SQL[0] = "*, SELECT DISTINCT PART_ID,PART_NO,IS_ASSEMBLY,IS_CONFIGURABLE,IS_CIR_REF_REQD,UOM_CODE,WEIGHT_UOM FROM PART_MASTER WHERE PART_ID >1";
                // Enabled login names, used to check 'Created By'.
                SQL[1] = "*, SELECT LOGIN_NAME FROM USER_MSTR WHERE USERDISABLED<>1 ORDER BY LOGIN_NAME DESC";
                // Active workflow teams, leaving out teams that have a stage of type 2 or 3 or
                // that need a transmittal; routing validation matches team names against this
                // list.
                SQL[2] = "*, SELECT WF_TEAM_ID,WF_TEAM_NAME FROM WF_TEAM_MST WHERE STATUS=1 AND WF_TEAM_MST.WF_TEAM_ID NOT IN(SELECT DISTINCT WF_TEAM_ID FROM  WF_TEAM_STAGE_DET WHERE STAGE_TYPE = 2 OR STAGE_TYPE = 3 OR TRANSMITTAL_NEEDED=1)ORDER BY WF_TEAM_NAME DESC";
                SQL[3] = "*, SELECT BOM_USAGE_ID,BOM_USAGE FROM  BOM_USAGE_MASTER ";
                SQL[4] = "*, SELECT BOM_GROUP_ID,BOM_GROUP FROM  BOM_GROUP_MASTER ";
                // BOM revision series by description; REV_SERIES_DTL_MSTR on the next line joins
                // their external and internal revision numbers.
                SQL[5] = "*, SELECT REV_SERIES_ID,DESCR FROM  REV_SERIES_HDR_MST WHERE IS_BOM_SERIES =1";
                SQL[6] = "*, SELECT INTERNAL_REV_NO,REV_SERIES_DTL_MSTR.EXTERNAL_REV_NO,REV_SERIES_DTL_MSTR.REV_SERIES_ID,REV_SERIES_HDR_MST.DESCR FROM  REV_SERIES_DTL_MSTR  INNER JOIN  REV_SERIES_HDR_MST ON REV_SERIES_DTL_MSTR.REV_SERIES_ID = REV_SERIES_HDR_MST.REV_SERIES_ID  WHERE IS_BOM_SERIES =1";
                SQL[7] = "*, SELECT SOURCE_ID,SOURCE_CODE FROM  SOURCE_MASTER ";
                // Existing BOM headers with their parent part number, usage, group, alternate
                // number and variant flag, one row per plant they belong to; used to find child
                // BOMs and headers that already exist.
                SQL[8] = "*, SELECT DISTINCT BOM_ID,PART_NO AS PARENT_PART_NO,BOM_USAGE_ID, BOM_GROUP_ID ,BOM_ALT,IS_VARIANT ,PLANT_OBJECTS.PLANT_ID FROM BOM_HDR INNER JOIN PART_MASTER ON BOM_HDR.PARENT_PART_ID =PART_MASTER.PART_ID INNER JOIN PLANT_OBJECTS ON BOM_HDR.BOM_ID =PLANT_OBJECTS.OBJECT_ID AND PLANT_OBJECTS.OBJECT_TYPE=" + (int)Shared.NucleusEnumerators.Nucleus_Objects.Product_Structure;
                // Detail rows whose BOM_ID is 0 and which are not deleted, with their item and
                // part numbers; ValidateChildItems checks item and part duplicates against these.
                SQL[9] = "*, SELECT ITEM_ID,ITEM_NO,PART_NO,CHILD_BOM_ID FROM  BOM_DTL INNER JOIN PART_MASTER ON BOM_DTL.CHILD_PART_ID =PART_MASTER.PART_ID AND BOM_DTL.IS_DELETED=0 AND BOM_DTL.BOM_ID=0";
                // Sub-item series IDs per SUB_ITEM_VAL, the code that ValidateChildItems derives
                // from the item indicator.
                SQL[10] = "*, SELECT DISTINCT EXTERNAL_SERIES_ID,SUB_ITEM_VAL FROM SUB_ITEM_SERIES_MASTER ORDER BY SUB_ITEM_VAL";
                // Full characteristic definitions (data type, sizes, mandatory flag, LOV type,
                // class and obsolete flag) for product structures and BOM usages, read by
                // ValidateCustomProperties as CHAR_DETAILS.
                SQL[11] = "*, SELECT DISTINCT COT.FIELD_NAME,CM.CHAR_NAME, CM.CHAR_ID, CM.DATA_TYPE, CM.FIELD_SIZE, CM.DECIMAL_SIZE, CM.IS_MANDATORY, CM.LOV_TYPE, CM.DEFAULT_VALUE, CL.OBJ_TYPE, " +
                          " CL.OBJ_TYPE_ID,CM.TABLE_ID,CL.CLASS_ID,CLC.IS_OBSOLETE   FROM CUSTOM_OBJ_TYPE_CLASS_LINK CL LEFT OUTER JOIN " +
                          " CUSTOM_CLASS_CHAR_MSTR CLC ON " +
                          " CL.CLASS_ID = CLC.CLASS_ID LEFT OUTER JOIN CUSTOM_CHAR_MSTR CM ON " +
                          " CLC.CHAR_ID = CM.CHAR_ID LEFT JOIN CUSTOM_OBJECT_TYPE_CHAR_LINK COT ON CM.CHAR_ID = COT.CHAR_ID AND COT.OBJECT_TYPE = CL.FIELD_OBJECT_TYPE WHERE (CL.OBJ_TYPE = " + (int)NucleusEnumerators.Nucleus_Objects.Product_Structure + " OR CL.OBJ_TYPE = " + (int)NucleusEnumerators.Nucleus_Objects.BOM_Usage + ") AND (CM.FIELD_NAME IS NOT NULL)";
                // LOV values for the characteristics of the listed class-link object types, looked
                // up as LOV_DETAILS by characteristic and class.
                SQL[12] = "*, SELECT CHAR_ID,LOV_VALUE,CLASS_ID,LOV_ID FROM CUSTOM_LOV_MSTR WHERE CHAR_ID IN (SELECT DISTINCT CM.CHAR_ID " +
                          " FROM CUSTOM_OBJ_TYPE_CLASS_LINK CL LEFT JOIN CUSTOM_CLASS_CHAR_MSTR CLC " +
                          " ON CL.CLASS_ID=CLC.CLASS_ID LEFT JOIN CUSTOM_CHAR_MSTR CM " +
                          " ON CLC.CHAR_ID=CM.CHAR_ID WHERE " +
                          " (CL.OBJ_TYPE=15 OR CL.OBJ_TYPE=35 ) " +
                          " AND CM.FIELD_NAME IS NOT NULL )";
                SQL[13] = "*, SELECT * FROM PLANT_OBJECTS WHERE OBJECT_TYPE=2";
                // To get UOM Code
                SQL[14] = "*, SELECT UOM_CODE,UOM FROM UOM_MSTR";
                // Any non-success code is turned into an exception carrying the error text, so the
                // caller gets Failure after a message box.
                iResult = oTools.GetData(oTools.Native, SQL, ref oDsMastersClone, ref sErrorInfo);
                if (iResult != (int)NucleusEnumerators.ReturnCode_Nucleus.Success)
                    throw (new Exception(sErrorInfo));

                oDsMastersClone.Tables[0].TableName = "PART_MASTER";
                oDsMastersClone.Tables[1].TableName = "USER_MSTR";
                oDsMastersClone.Tables[2].TableName = "WF_TEAM_MST";
                oDsMastersClone.Tables[3].TableName = "BOM_USAGE_MASTER";
                oDsMastersClone.Tables[4].TableName = "BOM_GROUP_MASTER";
                oDsMastersClone.Tables[5].TableName = "REV_SERIES_HDR_MST";
                oDsMastersClone.Tables[6].TableName = "REV_SERIES_DTL_MSTR";
                oDsMastersClone.Tables[7].TableName = "SOURCE_MASTER";
                oDsMastersClone.Tables[8].TableName = "BOM_HDR";
                oDsMastersClone.Tables[9].TableName = "BOM_DTL";
                oDsMastersClone.Tables[10].TableName = "SUB_ITEM_SERIES_MASTER";
                oDsMastersClone.Tables[11].TableName = "CHAR_DETAILS";
                oDsMastersClone.Tables[12].TableName = "LOV_DETAILS";
                oDsMastersClone.Tables[13].TableName = "PLANT_OBJECTS";
                oDsMastersClone.Tables[14].TableName = "UOM_MSTR";
                return (int)NucleusEnumerators.ReturnCode_Nucleus.Success;
            }
            catch (Exception oEx)
            {
                MessageBox.Show(oEx.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(oEx.ToString(), oEx.Message, "btnImport", "", "WorkBreakDown");
                }
                catch
                {

                }
                return (int)NucleusEnumerators.ReturnCode_Nucleus.Failure;
            }

        }

        /// <summary>
        /// Recreates oDtCustomLov with its six columns and no rows, returning 1, or -1 with the
        /// error text in sErr. ValidateCustomProperties rebuilds it when fewer than six columns
        /// exist, and ProcessImportResult copies it only when it has more than five columns and at
        /// least one row.
        /// </summary>
        private int CreateDataStructure(ref string sErr)
        {
            try
            {
                oDtCustomLov = new DataTable("CHAR_LOV");
                oDtCustomLov.Columns.Add("OBJECT", typeof(int));
                oDtCustomLov.Columns.Add("OD_ID", typeof(string));
                oDtCustomLov.Columns.Add("OBJECT_ID", typeof(int));
                oDtCustomLov.Columns.Add("OBJECT_REV_NO", typeof(int));
                oDtCustomLov.Columns.Add("CHAR_ID", typeof(int));
                oDtCustomLov.Columns.Add("LOV_ID", typeof(int));
                oDtCustomLov.AcceptChanges();
                return 1;
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, " CreateDataStructure ", "", "ImportWizard");
                }
                catch
                {

                }
                return -1;
            }

        }

        /// <summary>
        /// Function for validating the similar BOM master details,child part details,custom properties etc
        /// </summary>
        /// <param name="oCurrentDate">System Date</param>
        private void ValidateThread(object oCurrentDate)
        {
            // Runs on the worker thread started in ValidateImport. The stages run in a fixed
            // order: clear old messages, validate rows and resolve their IDs, check BOM header
            // consistency, check custom properties, count errors. ValidateChildBOMs and
            // ValidateCustomProperties read IDs that ValidateChildItems writes, and
            // ValidateChildBOMs sets the ASSIGN_BOM flag that BulkImport needs, so the order
            // cannot change. bStopThread is tested between stages so a stop request ends the run
            // at the next test.
            try
            {
                if (bStopThread)
                    return;
                Int64 lErrorCount;
                int iWarnCount = 0;
                // Cast back from the object parameter that ValidateImport passed to Thread.Start.
                DateTime dtmCurrentDate = (DateTime)oCurrentDate;
                // Level 0 with maximum 2: ClearErrors advances it to 1 and the Increment(true)
                // below completes it.
                oProgressManager.SetLevel(0, 2);
                #region ClearErrorInformationInEachRow

                if (bStopThread)
                    return;
                ClearErrors();

                #endregion

                #region Increment for ClearErrorInformationInEachRow
                if (bStopThread)
                    return;
                // Completing a level sets the bar to its maximum, which ticks that stage's
                // checkbox on the panel.
                oProgressManager.Increment(true);
                #endregion

                #region ValidateChildItems
                if (bStopThread)
                    return;
                // The maximum equals the row count because ValidateChildItems advances the bar
                // once per row.
                oProgressManager.SetLevel(2, oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].Rows.Count);
                ValidateChildItems(dtmCurrentDate);
                #endregion
                #region Increment for ValidateChildItems
                oProgressManager.Increment(true);
                #endregion

                #region Validate Child Boms
                // ValidateChildBOMs does not advance the bar, so this level goes from 0 straight
                // to complete.
                oProgressManager.SetLevel(3, oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].Rows.Count);
                ValidateChildBOMs(dtmCurrentDate);
                #endregion

                #region Increment for Child Boms
                oProgressManager.Increment(true);
                #endregion

                #region Validate Header CustomProperties
                // ValidateCustomProperties advances once per row it reaches; when no custom
                // columns exist it returns before its row loop and the bar goes straight to
                // complete.
                oProgressManager.SetLevel(4, oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].Rows.Count);
                ValidateCustomProperties();
                #endregion

                #region Increment of Header CustomProperties
                if (bStopThread)
                    return;
                oProgressManager.Increment(true);
                #endregion

                #region Populating Errors

                oProgressManager.SetLevel(6, 2 + oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].Rows.Count);
                // Counts rows with a non-empty IS_ERROR and, through iWarnCount, rows with a
                // non-empty IS_WARNING; only the error count decides success.
                lErrorCount = PopulateErrors(ref iWarnCount);
                bErrorFreeValidation = lErrorCount == 0;
                oProgressManager.Increment(true);
                #endregion

                // Cleared before handing back so ValidateImport can start a fresh run once the
                // result page is shown.
                oValidateThread = null;
                // Invoke runs ProcessImportResult on the UI thread and waits for it, so the bulk
                // import that follows a clean run also executes while this thread waits here.
                Invoke((DelegateProcessImportResult)ProcessImportResult, bErrorFreeValidation, lErrorCount, iWarnCount);
            }
            catch (Exception oEx)
            {
                // A failure in any stage lands here and ProcessImportResult is not called; the
                // message box is shown from this worker thread.
                MessageBox.Show(oEx.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(oEx.ToString(), oEx.Message, "btnImport", Name, "WorkBreakDown");
                }
                catch
                {

                }
            }
        }
        /// <summary>
        /// Function to clear the error & warning informations in each row
        /// </summary>
        /// <returns>true-If the clear operation is success
        /// false-If the clear operation fails</returns>
        private bool ClearErrors()
        {
            try
            {
                // Removes each message and result column and adds it back empty at its old
                // position, dropping values from a previous run (for example after corrections in
                // frmImportErrors) while keeping the column order the grid shows.
                // Columns.Add(name) creates string columns, so these columns hold text afterwards.
                // Returns false when a listed column is missing.
                int iIndex;
                string[] sColumns = { "IS_ERROR", "IS_WARNING", "ASSIGN_BOM", "REV_SERIES_ID", "BOM_STATUS", "ASSIGN_BOM" };
                DataTable oDt = oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"];
                foreach (string sColumn in sColumns)
                {
                    iIndex = oDt.Columns[sColumn].Ordinal;
                    oDt.Columns.Remove(sColumn);
                    // DBNull as default means a new message starts from nothing: IS_ERROR += 'A;'
                    // on a DBNull cell yields 'A;', because DBNull converts to an empty string in
                    // the concatenation.
                    oDt.Columns.Add(sColumn).DefaultValue = DBNull.Value;
                    oDt.Columns[sColumn].SetOrdinal(iIndex);
                }

                // Captions are set again because the re-added columns lost them.
                oDt.Columns["IS_ERROR"].Caption = "Errors";
                oDt.Columns["IS_WARNING"].Caption = "Warnings";
                oDt.Columns["ASSIGN_BOM"].Caption = "Assign BOM";
                oDt.Columns["REV_SERIES_ID"].Caption = "Revision Series Id";
                oDt.Columns["BOM_STATUS"].Caption = "BOM Status";
                // One step of the level-0 bar, whose maximum ValidateThread set to 2.
                oProgressManager.Increment(false);
                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Function to validate BOMDetails,child items,custom properties etc
        /// </summary>
        /// <param name="vdtmCurrentDate"> current date</param>
        /// <returns>true-If validation is sucess
        /// false-If validation fails</returns>
        private bool ValidateChildItems(DateTime vdtmCurrentDate)
        {
            // Validates every sheet row and resolves its IDs in place. For each row it checks the
            // line (indicator, category, parts and plants, quantities, units, duplicates, sub-item
            // and item numbers, circuit references, source) and, when the parent part was found,
            // the header fields (part type, revision, creator, status, type and group, usage,
            // quantity, ERP status, existing BOMs, dates, routing) plus a recursion check.
            // Problems are appended to IS_ERROR as 'text;' pieces. baSelf[0] marks a found parent
            // and baSelf[1] a usable child. The method returns true even when rows fail.
            bool[] baSelf = new bool[2];
            DataTable oDt;
            DataRow[] oFind = null;
            int iErr = -1;
            int iItemNumber = -1;
            int iItemSequence = 0;
            int iIsVariant = 0;
            string strSelectIndicator = null;
            DateTime dtItemDate;
            string strItemNo = string.Empty;
            bool blnWarning = false;
            bool bCircuitRefRequired = false;
            bool bAllowDuplicatePart = false;

            DataSet odsControlSetting = new DataSet();
            DataSet odsresult = new DataSet();
            string sError = string.Empty;
            string strCircuitRef = string.Empty;
            string strcircuit = string.Empty;
            string strweight_UOM = string.Empty;
            ReturnCode rcode = ReturnCode.Failure;
            WBizLogics.CBom oBom = new WBizLogics.CBom();

            // Paired with PrintDiagResult at the end of the method.
            oTools.DiagStart();
            try
            {
                oDt = oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"];

                //To check the allow part no duplicate bom setting is there or not
                oBom.GetControlSetting(ref odsControlSetting, ref sError);
                // Reloads the lookup tables on every run, so database changes made between runs
                // are seen. iErr is not checked: if loading failed, the lookups on the missing
                // tables throw inside the row loop and each row records the exception through its
                // catch.
                iErr = FillMasterClonesForBulkImport();
                // Duplicate parts under one parent are allowed only when the first control-setting
                // row has ALLOW_PART_NO_DUPLICATE_BOM '1'; a missing table or row keeps them
                // disallowed.
                if (odsControlSetting != null && odsControlSetting.Tables.Count > 0 && odsControlSetting.Tables[0].Rows.Count > 0)
                {
                    if ((odsControlSetting.Tables[0].Rows[0]["ALLOW_PART_NO_DUPLICATE_BOM"] != null) && (odsControlSetting.Tables[0].Rows[0]["ALLOW_PART_NO_DUPLICATE_BOM"].ToString() == "1"))
                    {
                        bAllowDuplicatePart = true;
                    }
                }

                // Each row has its own try, so an exception marks only that row with 'Error:' and
                // the loop goes on with the next row.
                for (int r = 0; r < oDt.Rows.Count; r++)
                {
                    try
                    {
                        #region Increment
                        // One step per row on the level that ValidateThread sized to the row
                        // count.
                        oProgressManager.Increment(false);
                        #endregion
                        // Per-row state is reset first; iParentPartId becomes 0 so the
                        // parent-equals-child test does not compare against a previous row's
                        // parent.
                        baSelf[0] = false;
                        baSelf[1] = false;
                        blnWarning = false;
                        iIsVariant = 0;
                        iBOMAlt = -1;
                        iBOMUsageId = -1;
                        iParentPartId = 0;

                        // A CAN_AVOID value of '1' makes the row tolerant: the checks below still
                        // run and still fill the resolved columns, but most skip their error text.
                        // The ERP status and recursion checks, the BOM-usage failure and the
                        // item-increment message append regardless.
                        if (oDt.Rows[r]["CAN_AVOID"].ToString().Trim() == "1")
                        {
                            blnWarning = true;
                        }

                        // Copies the entered part numbers into the unsuffixed columns; later
                        // filters across rows compare on PARENT_PART_NO and CHILD_PART_NO, so
                        // these must be filled before any such search reaches this row.
                        oDt.Rows[r]["PARENT_PART_NO"] = oDt.Rows[r]["PARENT_PART_NO\\W"].ToString();
                        oDt.Rows[r]["CHILD_PART_NO"] = oDt.Rows[r]["CHILD_PART_NO\\W"].ToString();

                        int iIIE = 0;
                        // Indicator text maps to 0 for Standard, 2 for Optional and 1 for anything
                        // else; without the column (Material imports) it is 0. iIIE carries the
                        // same code into the sub-item series lookup for Standard BOMs.
                        if (oDt.Columns.Contains("ITEM_INDICATOR\\W"))
                        {
                            if (oDt.Rows[r]["ITEM_INDICATOR\\W"].ToString() == "Standard")
                                oDt.Rows[r]["ITEM_INDICATOR"] = 0;
                            else if (oDt.Rows[r]["ITEM_INDICATOR\\W"].ToString() == "Optional")
                                oDt.Rows[r]["ITEM_INDICATOR"] = 2;
                            else
                                oDt.Rows[r]["ITEM_INDICATOR"] = 1;

                            if (!int.TryParse(oDt.Rows[r]["ITEM_INDICATOR"].ToString(), out iIIE))
                                iIIE = -1;
                        }
                        else
                        {
                            oDt.Rows[r]["ITEM_INDICATOR"] = 0;
                            iIIE = 0;
                        }

                        //To Check Weather item category is present.
                        if (oDt.Rows[r]["ITEM_CATEGORY\\W"].ToString() == string.Empty)
                        {
                            if (!blnWarning)
                                oDt.Rows[r]["IS_ERROR"] += "Item Category required;";
                        }
                        else
                        {
                            // Category text maps to ITEM_CAT_ID 0 (Stock Item), 1 (Variable Item),
                            // 2 (Text Item) and 3 for any other non-empty text; an empty category
                            // is an error instead.
                            if (oDt.Rows[r]["ITEM_CATEGORY\\W"].ToString() == "Stock Item")
                                oDt.Rows[r]["ITEM_CAT_ID"] = 0;
                            else if (oDt.Rows[r]["ITEM_CATEGORY\\W"].ToString() == "Variable Item")
                                oDt.Rows[r]["ITEM_CAT_ID"] = 1;
                            else if (oDt.Rows[r]["ITEM_CATEGORY\\W"].ToString() == "Text Item")
                                oDt.Rows[r]["ITEM_CAT_ID"] = 2;
                            else
                                oDt.Rows[r]["ITEM_CAT_ID"] = 3;
                        }
                        // PARENT_PART_ID may already hold an ID from an earlier run or from the
                        // loaded data, and that part must then be linked to the current plant.
                        // When the column is empty this check is skipped, and the lookup below
                        // fills it for later runs.
                        if (!oDt.Rows[r]["PARENT_PART_ID"].ToString().Trim().Equals(string.Empty))
                        {
                            oFind = null;
                            oFind = oDsMastersClone.Tables["PLANT_OBJECTS"].Select("[OBJECT_ID]=" + Convert.ToInt32(oDt.Rows[r]["PARENT_PART_ID"].ToString().Trim()) + " AND OBJECT_TYPE = 2 AND PLANT_ID=" + oTools.PlantID);
                            if (oFind.Length == 0)
                            {
                                if (!blnWarning)
                                    oDt.Rows[r]["IS_ERROR"] += "Parent Part Number not exist in current Plant;";
                            }
                        }
                        // The parent part number is required and must exist in PART_MASTER; on
                        // success its ID goes into the row and iParentPartId, and baSelf[0]
                        // enables the header checks further down. The text passes through
                        // oTools.CompileSQL before being placed inside the quoted filter
                        // expression.
                        if (oDt.Rows[r]["PARENT_PART_NO\\W"] == DBNull.Value ||
                        oDt.Rows[r]["PARENT_PART_NO\\W"].ToString().Trim().Equals(string.Empty))
                        {
                            if (!blnWarning)
                                oDt.Rows[r]["IS_ERROR"] += "Parent Part Number required;";
                        }
                        else
                        {
                            oFind = null;
                            oFind = oDsMastersClone.Tables["PART_MASTER"].Select("[PART_NO]='" + oTools.CompileSQL(oDt.Rows[r]["PARENT_PART_NO\\W"].ToString().Trim()) + "'");
                            if (oFind.Length == 0)
                            {
                                if (!blnWarning)
                                    oDt.Rows[r]["IS_ERROR"] += "Invalid Part Number;";
                            }
                            else
                            {
                                oDt.Rows[r]["PARENT_PART_ID"] = oFind[0]["PART_ID"];
                                iParentPartId = Convert.ToInt32(oFind[0]["PART_ID"]);
                                baSelf[0] = true;
                            }
                        }
                        // The child part follows the same lookup; resolving to the parent's own ID
                        // is an error, e.g. parent and child both giving PART_ID 1001. A usable
                        // child fills CHILD_PART_ID and BASE_UOM, and sets the default weight unit
                        // and whether circuit references are required.
                        if (oDt.Rows[r]["CHILD_PART_NO\\W"] == DBNull.Value ||
                          oDt.Rows[r]["CHILD_PART_NO\\W"].ToString().Trim().Equals(string.Empty))
                        {
                            if (!blnWarning)
                                oDt.Rows[r]["IS_ERROR"] += "Part Number required;";
                        }
                        else
                        {
                            oFind = null;
                            oFind = oDsMastersClone.Tables["PART_MASTER"].Select("[PART_NO]='" + oTools.CompileSQL(oDt.Rows[r]["CHILD_PART_NO\\W"].ToString().Trim()) + "'");

                            if (oFind.Length == 0)
                            {
                                if (!blnWarning)
                                    oDt.Rows[r]["IS_ERROR"] += "Invalid Part Number;";
                            }
                            else if (iParentPartId == Convert.ToInt32(oFind[0]["PART_ID"].ToString()))
                            {
                                if (!blnWarning)
                                    oDt.Rows[r]["IS_ERROR"] += "Both parent and child Part Number are same;";
                            }
                            else
                            {
                                baSelf[1] = true;
                                oDt.Rows[r]["CHILD_PART_ID"] = oFind[0]["PART_ID"];
                                oDt.Rows[r]["BASE_UOM"] = oFind[0]["UOM_CODE"];
                                strweight_UOM = oFind[0]["WEIGHT_UOM"].ToString();
                                if (oFind[0]["IS_CIR_REF_REQD"].ToString() == "1")
                                {
                                    bCircuitRefRequired = true;
                                }
                                else
                                {
                                    bCircuitRefRequired = false;
                                }
                            }
                        }

                        // When 'Quantity as required' is blank or 'No', Item Qty is required and
                        // must parse as a whole number, so '2.5' is invalid. Otherwise a positive
                        // Item Qty is an error: 'Yes' with Item Qty '3' gets the 'cannot be
                        // numeric' message, and non-integer text there makes Convert.ToInt32 throw
                        // into the row catch.
                        if (!(oDt.Rows[r]["QTY_AS_REQD\\W"] != DBNull.Value && !oDt.Rows[r]["QTY_AS_REQD\\W"].ToString().Trim().Equals(string.Empty)) || oDt.Rows[r]["QTY_AS_REQD\\W"].ToString().Trim() == "No")
                        {
                            if (oDt.Rows[r]["BASE_QTY\\W"] == DBNull.Value || oDt.Rows[r]["BASE_QTY\\W"].ToString().Trim().Equals(string.Empty))
                            {
                                if (!blnWarning)
                                    oDt.Rows[r]["IS_ERROR"] += " Item Quantity Required;";
                            }
                            else
                            {
                                iItemNumber = 0;
                                if (!int.TryParse(oDt.Rows[r]["BASE_QTY\\W"].ToString().Trim(), out iItemNumber))
                                {
                                    if (!blnWarning)
                                        oDt.Rows[r]["IS_ERROR"] += "Invalid Item Quantity;";
                                }
                            }
                        }
                        else
                        {
                            if (oDt.Rows[r]["BASE_QTY\\W"] != DBNull.Value && !oDt.Rows[r]["BASE_QTY\\W"].ToString().Trim().Equals(string.Empty) && (Convert.ToInt32(oDt.Rows[r]["BASE_QTY\\W"].ToString().Trim()) > 0))
                            {
                                if (!blnWarning)
                                    oDt.Rows[r]["IS_ERROR"] += " Quantity cannot be numeric value if 'Quantity As Required' is specified;";
                            }
                        }

                        // A given weight unit must exist in UOM_MSTR; a blank one takes the weight
                        // unit of the child part found above, carried in strweight_UOM.
                        if (oDt.Rows[r]["NET_WEIGHT_UOM\\W"] != DBNull.Value && !oDt.Rows[r]["NET_WEIGHT_UOM\\W"].ToString().Trim().Equals(string.Empty))
                        {
                            oFind = null;
                            oFind = oDsMastersClone.Tables["UOM_MSTR"].Select("[UOM_CODE]='" + oTools.CompileSQL(oDt.Rows[r]["NET_WEIGHT_UOM\\W"].ToString().Trim()) + "'");
                            if (oFind.Length == 0)
                            {
                                if (!blnWarning)
                                    oDt.Rows[r]["IS_ERROR"] += "Invalid Weight Measured In;";
                            }
                            else
                            {
                                oDt.Rows[r]["NET_WEIGHT_UOM"] = oFind[0]["UOM_CODE"];
                            }
                        }
                        else
                        {
                            oDt.Rows[r]["NET_WEIGHT_UOM"] = strweight_UOM;
                        }

                        // A resolved child part must also be linked to the current plant.
                        if (oDt.Rows[r]["CHILD_PART_ID"] != null && !oDt.Rows[r]["CHILD_PART_ID"].ToString().Trim().Equals(string.Empty))
                        {
                            oFind = null;
                            oFind = oDsMastersClone.Tables["PLANT_OBJECTS"].Select("[OBJECT_ID]=" + Convert.ToInt32(oDt.Rows[r]["CHILD_PART_ID"].ToString().Trim()) + " AND OBJECT_TYPE = 2 AND PLANT_ID=" + oTools.PlantID);
                            if (oFind.Length == 0)
                            {
                                if (!blnWarning)
                                    oDt.Rows[r]["IS_ERROR"] += "Part Number not exist in current Plant;";
                            }
                        }

                        // When duplicates are not allowed, a usable child is searched in other
                        // sheet rows (different SL_NO) with the same parent and child, and for
                        // Material also the same type and type number. A matching sheet row adds
                        // nothing here; without one, a BOM_DTL master row with this part number
                        // gives 'Part Number already exists'.
                        if (baSelf[1] && !bAllowDuplicatePart)
                        {
                            oFind = null;
                            if (oDt.Rows[r]["PARENT_PART_NO"].ToString() != string.Empty)
                            {
                                if (iBomCategoryID == 1)
                                {
                                    oFind = oDt.Select("[CHILD_PART_NO\\W]='" + oTools.CompileSQL(oDt.Rows[r]["CHILD_PART_NO\\W"].ToString().Trim()) +
                        "' AND SL_NO <>" + oDt.Rows[r]["SL_NO"].ToString().Trim() +
                        " AND PARENT_PART_NO = '" + oDt.Rows[r]["PARENT_PART_NO\\W"].ToString().Trim() +
                        "' AND [IS_VARIANT\\W] = '" + oDt.Rows[r]["IS_VARIANT\\W"].ToString().Trim() +
                        "' AND [BOM_ALT\\W] = '" + oDt.Rows[r]["BOM_ALT\\W"].ToString().Trim() + "'");
                                }
                                else
                                {
                                    oFind = oDt.Select("[CHILD_PART_NO\\W]='" + oTools.CompileSQL(oDt.Rows[r]["CHILD_PART_NO\\W"].ToString().Trim()) +
                               "' AND SL_NO <>" + oDt.Rows[r]["SL_NO"].ToString().Trim() +
                               " AND PARENT_PART_NO = '" + oDt.Rows[r]["PARENT_PART_NO\\W"].ToString().Trim() + "'");
                                }
                            }
                            if (oFind != null && oFind.Length != 0)
                            {
                                // duplicate records
                            }
                            else
                            {
                                oFind = null;
                                oFind = oDsMastersClone.Tables["BOM_DTL"].Select("[PART_NO]='" + oTools.CompileSQL(oDt.Rows[r]["CHILD_PART_NO\\W"].ToString().Trim()) + "'");

                                if (oFind.Length != 0)
                                {
                                    if (!blnWarning)
                                        oDt.Rows[r]["IS_ERROR"] += "Part Number already exists;";
                                }
                            }
                        }

                        // Standard BOMs need a sub-item number that exists in
                        // SUB_ITEM_SERIES_MASTER for this row's indicator code, so an Optional
                        // line (code 2) is checked against SUB_ITEM_VAL 2. Material BOMs take the
                        // series ID of the first SUB_ITEM_VAL 0 entry, or 0 when there is none.
                        if (iBomCategoryID == 2)
                        {
                            if (oDt.Rows[r]["SUB_ITEM_NO\\W"] == DBNull.Value || oDt.Rows[r]["SUB_ITEM_NO\\W"].ToString().Trim().Equals(string.Empty))
                            {
                                if (!blnWarning)
                                    oDt.Rows[r]["IS_ERROR"] += "Sub Item Number required;";
                            }
                            else
                            {

                                var drArray = oDsMastersClone.Tables["SUB_ITEM_SERIES_MASTER"].Select("SUB_ITEM_VAL = " + iIIE + " AND EXTERNAL_SERIES_ID='" + oTools.CompileSQL(oDt.Rows[r]["SUB_ITEM_NO\\W"].ToString().Trim()) + "'");

                                if (drArray.Length == 0)
                                {
                                    if (!blnWarning)
                                        oDt.Rows[r]["IS_ERROR"] += "Sub Item Number is not valid;";
                                }
                                else
                                {
                                    oDt.Rows[r]["SUB_ITEM_NO"] = oDt.Rows[r]["SUB_ITEM_NO\\W"].ToString();
                                }
                            }
                        }
                        else
                        {
                            var drArray = oDsMastersClone.Tables["SUB_ITEM_SERIES_MASTER"].Select("SUB_ITEM_VAL = 0");
                            if (drArray.Length != 0)
                            {
                                oDt.Rows[r]["SUB_ITEM_NO"] = drArray[0]["EXTERNAL_SERIES_ID"];
                            }
                            else
                            {
                                oDt.Rows[r]["SUB_ITEM_NO"] = 0;
                            }
                        }
                        // Stays 0 for a blank item number, which skips the duplicate check further
                        // down.
                        Int32 iItemID = 0;

                        //To Check Weather Item number is present.
                        if (oDt.Rows[r]["ITEM_NO\\W"] == null || oDt.Rows[r]["ITEM_NO\\W"].ToString().Trim().Equals(string.Empty))
                        {
                            // Blank item numbers are accepted only when all rows of the same BOM
                            // are blank, so CreateBOMDtl can number them in sequence. The first
                            // count covers all rows of the BOM key and the second the blank ones:
                            // a BOM with four rows where one has '10' gives 4 and 3, so its blank
                            // rows get 'Item Number required'. With all four blank the counts
                            // match, and then only missing increment settings raise an error.
                            oFind = null;
                            if (iBomCategoryID == 2)
                            {
                                oFind = oDt.Select(
                                   "PARENT_PART_NO = '" + oDt.Rows[r]["PARENT_PART_NO"].ToString().Trim() +
                                    "' AND [BOM_USAGE\\W]='" + oDt.Rows[r]["BOM_USAGE\\W"].ToString().Trim() + "'");
                                iItemSequence = oFind.Length;
                                oFind = null;
                                oFind = oDt.Select(
                                    "([ITEM_NO\\W] IS NULL OR TRIM([ITEM_NO\\W])='' ) AND PARENT_PART_NO = '" +
                                   oDt.Rows[r]["PARENT_PART_NO"].ToString().Trim() +
                                   "' AND [BOM_USAGE\\W]='" + oDt.Rows[r]["BOM_USAGE\\W"].ToString().Trim() + "'");
                            }
                            else if (iBomCategoryID == 1)
                            {
                                oFind = oDt.Select(
                                  " [IS_VARIANT\\W]='" + oDt.Rows[r]["IS_VARIANT\\W"].ToString().Trim() +
                                   "' AND [BOM_ALT\\W]='" + oDt.Rows[r]["BOM_ALT\\W"].ToString().Trim() +
                                   "' AND [BOM_USAGE\\W]='" + oDt.Rows[r]["BOM_USAGE\\W"].ToString().Trim() +
                                    "' AND [PARENT_PART_NO\\W] = '" + oDt.Rows[r]["PARENT_PART_NO"].ToString().Trim() + "'");
                                iItemSequence = oFind.Length;
                                oFind = null;
                                oFind = oDt.Select(
                                    "([ITEM_NO\\W] IS NULL OR TRIM([ITEM_NO\\W])='')  AND [IS_VARIANT\\W]='" + oDt.Rows[r]["IS_VARIANT\\W"].ToString().Trim() +
                                    "' AND [BOM_ALT\\W]='" + oDt.Rows[r]["BOM_ALT\\W"].ToString().Trim() +
                                    "' AND [PARENT_PART_NO\\W] = '" + oDt.Rows[r]["PARENT_PART_NO"].ToString().Trim() +
                                   "' AND [BOM_USAGE\\W]='" + oDt.Rows[r]["BOM_USAGE\\W"].ToString().Trim() + "'");
                            }
                            if (!blnWarning && oFind.Length != iItemSequence)
                            {
                                oDt.Rows[r]["IS_ERROR"] += "Item Number required;";
                            }
                            else if (!bItemIncrSpecified)
                            {
                                // For setting automatic item number checking the controlsetting value.
                                oDt.Rows[r]["IS_ERROR"] += "Value for the field 'Item Number Incremented By' or 'Item Number Starts By' is  not specified in the genealogy default properties";
                            }
                        }
                        else
                        {
                            // A supplied item number must be a whole number from 1 to 9999.
                            if (!int.TryParse(oDt.Rows[r]["ITEM_NO\\W"].ToString().Trim(), out iItemID))
                            {
                                if (!blnWarning)
                                    oDt.Rows[r]["IS_ERROR"] += "Invalid Item Number;";
                            }
                            else
                            {
                                if (iItemID > 9999 || iItemID < 1)
                                {
                                    if (!blnWarning)
                                        oDt.Rows[r]["IS_ERROR"] += " Item Number should be in between 1 to 9999;";
                                }
                            }
                        }

                        // A numbered item must be unique within its BOM in the sheet (same parent
                        // and usage, plus type and type number for Material) and absent from the
                        // BOM_DTL master rows.
                        if (iItemID > 0)
                        {
                            oFind = null;
                            if (iBomCategoryID == 2)
                            {
                                oFind = oDt.Select(
                                    "[ITEM_NO\\W]='" + oDt.Rows[r]["ITEM_NO\\W"].ToString().Trim() +
                                    "' AND PARENT_PART_NO = '" + oDt.Rows[r]["PARENT_PART_NO"].ToString().Trim() +
                                    "' AND [BOM_USAGE\\W]='" + oDt.Rows[r]["BOM_USAGE\\W"].ToString().Trim() +
                                    "' AND SL_NO <>" + oDt.Rows[r]["SL_NO"].ToString().Trim()
                                    );
                            }
                            else if (iBomCategoryID == 1)
                            {
                                oFind = oDt.Select(
                                    "[ITEM_NO\\W]='" + oDt.Rows[r]["ITEM_NO\\W"].ToString().Trim() +
                                    "' AND [IS_VARIANT\\W]='" + oDt.Rows[r]["IS_VARIANT\\W"].ToString().Trim() +
                                    "' AND [BOM_ALT\\W]='" + oDt.Rows[r]["BOM_ALT\\W"].ToString().Trim() +
                                    "' AND [PARENT_PART_NO\\W] = '" + oDt.Rows[r]["PARENT_PART_NO"].ToString().Trim() +
                                    "' AND [BOM_USAGE\\W]='" + oDt.Rows[r]["BOM_USAGE\\W"].ToString().Trim() +
                                    "' AND SL_NO <>" + oDt.Rows[r]["SL_NO"].ToString().Trim()
                                    );
                            }
                            if (oFind != null && oFind.Length != 0)
                            {
                                if (!blnWarning)
                                    oDt.Rows[r]["IS_ERROR"] += "Duplicate Item Number;";
                            }
                            else
                            {
                                oFind = null;
                                // The item number is placed unquoted, so it is compared as a
                                // number; it parsed as an integer above.
                                oFind = oDsMastersClone.Tables["BOM_DTL"].Select("[ITEM_NO]=" + oDt.Rows[r]["ITEM_NO\\W"].ToString().Trim());
                                if (oFind.Length != 0)
                                {
                                    if (!blnWarning)
                                        oDt.Rows[r]["IS_ERROR"] += "Item Number already exists;";
                                }
                            }
                        }

                        // A part that requires circuit references only gets a warning when none
                        // are given. Given references are expanded by CreateCircuitRefList; an
                        // expansion error is appended as returned, and a count that differs from
                        // Item Qty is an error, e.g. three expanded references with Item Qty 4.
                        if (bCircuitRefRequired && (oDt.Rows[r]["CIRCUIT_REF\\W"] == DBNull.Value || oDt.Rows[r]["CIRCUIT_REF\\W"].ToString().Trim().Equals(string.Empty)))
                        {
                            if (!blnWarning)
                                oDt.Rows[r]["IS_WARNING"] += "Circuit Reference required;";
                        }
                        else if (oDt.Rows[r]["CIRCUIT_REF\\W"] != DBNull.Value && !oDt.Rows[r]["CIRCUIT_REF\\W"].ToString().Trim().Equals(string.Empty))
                        {
                            odsresult = null;
                            strCircuitRef = string.Empty;
                            sError = string.Empty;
                            if (oBom.CreateCircuitRefList(0, 0, oDt.Rows[r]["CIRCUIT_REF\\W"].ToString().Trim(), ref odsresult, ref sError) == ReturnCode.Failure)
                            {

                                if (!blnWarning)
                                    oDt.Rows[r]["IS_ERROR"] += sError + ";";

                            }
                            else if (odsresult != null && odsresult.Tables.Count > 0 && odsresult.Tables[0].Rows.Count > 0)
                            {
                                if (oDt.Rows[r]["BASE_QTY\\W"] != null && !oDt.Rows[r]["BASE_QTY\\W"].ToString().Equals(string.Empty) && Convert.ToDouble(oDt.Rows[r]["BASE_QTY\\W"].ToString().Trim()) != odsresult.Tables[0].Rows.Count)
                                {
                                    if (!blnWarning)
                                        oDt.Rows[r]["IS_ERROR"] += "Mismatch between item quantity specified and circuit reference.;";
                                }
                                else
                                {
                                    // Builds a comma-terminated list such as 'R1,R2,R3,' and
                                    // checks each reference against the stored lists of other
                                    // children of the same parent. 'R1,' is searched at the start
                                    // of a list and after a comma, so 'R1' does not match 'R10,'.
                                    // Only rows whose CIRCUIT_REF has been filled, earlier in this
                                    // loop or in a previous run, can match.
                                    foreach (DataRow _dr in odsresult.Tables[0].Rows)
                                    {
                                        strSelectIndicator = string.Empty;
                                        strCircuitRef = strCircuitRef + _dr["CIRCUIT_REF"].ToString() + ",";
                                        strSelectIndicator = _dr["CIRCUIT_REF"].ToString() + ",";

                                        oFind = null;
                                        if (oDt.Rows[r]["PARENT_PART_NO"].ToString() != string.Empty)
                                        {
                                            oFind = oDt.Select("CHILD_PART_NO <> '" + oTools.CompileSQL(oDt.Rows[r]["CHILD_PART_NO"].ToString().Trim()) +
                                                                   "' AND PARENT_PART_NO = '" + oTools.CompileSQL(oDt.Rows[r]["PARENT_PART_NO"].ToString().Trim()) + "'" +
                                                                   " AND (CIRCUIT_REF LIKE '" + oTools.CompileSQL(strSelectIndicator) + "%'" +
                                                                   " OR CIRCUIT_REF LIKE '%," + oTools.CompileSQL(strSelectIndicator) + "%')");
                                        }
                                        if (oFind != null && oFind.Length != 0)
                                        {
                                            // duplicate records
                                            if (!blnWarning)
                                                oDt.Rows[r]["IS_ERROR"] += "Duplicate Circuit Reference;";
                                        }
                                    }
                                    // Verifying that circuit reference is already defined for other BomItems or not.
                                    try
                                    {
                                        if (oDt.Rows[r]["PARENT_SL_NO"] != null && oDt.Rows[r]["PARENT_SL_NO"].ToString() == "0")
                                        {
                                            if (strCircuitRef.Length > 1)
                                            {
                                                string[] SQL = new string[1];
                                                DataSet ods = null;

                                                SQL[0] = "*,SELECT BCR.BOM_ID,BCR.ITEM_ID,BCR.CIRCUIT_REF FROM BOM_CIRCUIT_REF BCR " +
                                                        " INNER JOIN BOM_DTL BD ON BD.BOM_ID=BCR.BOM_ID AND IS_DELETED=0" +
                                                        " WHERE BD.BOM_ID=" + iBOMId;

                                                if (WBizLogics.CAccessGateway.GetData(SQL, ref ods, ref sError) == ReturnCode.Success)
                                                {
                                                    if (ods != null && ods.Tables.Count > 0)
                                                    {
                                                        rcode = ReturnCode.Success;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch { }

                                }
                                // The stored list keeps its trailing comma, and CreateBOMDtl
                                // splits it on commas and drops the empty last piece. After a
                                // count mismatch the list stays empty, so the column is cleared.
                                oDt.Rows[r]["CIRCUIT_REF"] = strCircuitRef.ToString();
                            }
                        }

                        // The optional source must match a SOURCE_CODE; its ID goes to SOURCE_ID.
                        if (oDt.Columns.Contains("SOURCE_ID\\W") && !oDt.Rows[r]["SOURCE_ID\\W"].ToString().Trim().Equals(string.Empty))
                        {
                            oFind = null;
                            oFind = oDsMastersClone.Tables["SOURCE_MASTER"].Select("[SOURCE_CODE]='" + oTools.CompileSQL(oDt.Rows[r]["SOURCE_ID\\W"].ToString().Trim()) + "'");
                            if (oFind.Length == 0)
                            {
                                if (!blnWarning)
                                    oDt.Rows[r]["IS_ERROR"] += "Invalid Source;";
                            }
                            else
                            {
                                oDt.Rows[r]["SOURCE_ID"] = oFind[0]["SOURCE_ID"];
                            }
                        }

                        // Header checks run only when the parent part was found. Material rows get
                        // BOM_CATEGORY_ID 1 and need an assembly parent; Standard rows get 0 and
                        // need a parent that is both configurable and an assembly. These part-type
                        // checks run only when the child was usable too.
                        if (baSelf[0])
                        {
                            if (iBomCategoryID == 1)
                            {
                                oDt.Rows[r]["BOM_CATEGORY_ID"] = 1;

                                if (baSelf[1])
                                {
                                    oFind = null;
                                    oFind = oDsMastersClone.Tables["PART_MASTER"].Select("[PART_NO]='" + oTools.CompileSQL(oDt.Rows[r]["PARENT_PART_NO\\W"].ToString().Trim()) + "' AND [IS_ASSEMBLY]=1");
                                    if (oFind == null || oFind.Length == 0)
                                    {
                                        if (!blnWarning)
                                            oDt.Rows[r]["IS_ERROR"] += "Specified part number is not an assembly part;";
                                    }
                                }
                            }
                            else
                            {
                                oDt.Rows[r]["BOM_CATEGORY_ID"] = 0;

                                if (baSelf[1])
                                {
                                    oFind = null;
                                    oFind = oDsMastersClone.Tables["PART_MASTER"].Select("[PART_NO]='" + oTools.CompileSQL(oDt.Rows[r]["PARENT_PART_NO\\W"].ToString().Trim()) + "' AND [IS_CONFIGURABLE]=1 AND [IS_ASSEMBLY]=1");
                                    if (oFind == null || oFind.Length == 0)
                                    {
                                        if (!blnWarning)
                                            oDt.Rows[r]["IS_ERROR"] += "Specified part number is not a configurable part;";
                                    }
                                }
                            }

                            // Revision Series For BOM
                            if (oDt.Rows[r]["REV_SERIES_ID\\W"] == DBNull.Value || oDt.Rows[r]["REV_SERIES_ID\\W"].ToString().Trim().Equals(string.Empty))
                            {
                                if (!blnWarning)
                                    oDt.Rows[r]["IS_ERROR"] += "Revision Series required;";
                            }
                            else
                            {
                                // The revision series is matched by its description, and its ID is
                                // stored as text in REV_SERIES_ID.
                                oFind = null;
                                oFind = oDsMastersClone.Tables["REV_SERIES_HDR_MST"].Select("[DESCR]='" + oTools.CompileSQL(oDt.Rows[r]["REV_SERIES_ID\\W"].ToString().Trim()) + "'");
                                if (oFind.Length == 0)
                                {
                                    if (!blnWarning)
                                        oDt.Rows[r]["IS_ERROR"] += "Invalid Revision Series ;";
                                }
                                else
                                {
                                    oDt.Rows[r]["REV_SERIES_ID"] = oFind[0]["REV_SERIES_ID"].ToString();
                                }
                            }
                            // Validation For 'Created By' 
                            if (oDt.Rows[r]["CREATED_BY\\W"] == DBNull.Value || oDt.Rows[r]["CREATED_BY\\W"].ToString().Trim().Equals(string.Empty))
                            {
                                // A blank 'Created By' defaults to the current login; a given one
                                // must be an enabled login name.
                                oDt.Rows[r]["CREATED_BY"] = oTools.LoginName;
                            }
                            else
                            {
                                oFind = null;
                                oFind = oDsMastersClone.Tables["USER_MSTR"].Select("[LOGIN_NAME]='" + oTools.CompileSQL(oDt.Rows[r]["CREATED_BY\\W"].ToString().Trim()) + "'");
                                if (oFind.Length == 0)
                                {
                                    if (!blnWarning)
                                        oDt.Rows[r]["IS_ERROR"] += "Invalid entry in'Created By' ;";
                                }
                                else
                                {
                                    oDt.Rows[r]["CREATED_BY"] = oFind[0]["LOGIN_NAME"].ToString();
                                }
                            }

                            //To Check Weather revce number is present.
                            if (!oDt.Rows[r]["INT_REV_NO\\W"].ToString().Trim().Equals(string.Empty))
                            {
                                // A revision number is matched on EXTERNAL_REV_NO, narrowed to the
                                // chosen series description when the detail table carries those
                                // columns, and stored as INTERNAL_REV_NO; a blank one stores 0. If
                                // that master table is empty, oFind stays null and the length test
                                // throws into the row catch.
                                oFind = null;

                                if (oDsMastersClone.Tables["REV_SERIES_DTL_MSTR"] != null && oDsMastersClone.Tables["REV_SERIES_DTL_MSTR"].Rows.Count > 0)
                                {
                                    if (oDsMastersClone.Tables["REV_SERIES_DTL_MSTR"].Columns.Contains("REV_SERIES_ID")
                                        && oDsMastersClone.Tables["REV_SERIES_DTL_MSTR"].Columns.Contains("DESCR"))
                                    {
                                        oFind = oDsMastersClone.Tables["REV_SERIES_DTL_MSTR"].Select("[EXTERNAL_REV_NO]='" + oTools.CompileSQL(oDt.Rows[r]["INT_REV_NO\\W"].ToString().Trim()) + "'AND [DESCR]='" + oTools.CompileSQL(oDt.Rows[r]["REV_SERIES_ID\\W"].ToString().Trim()) + "'");
                                    }
                                    else
                                    {
                                        oFind = oDsMastersClone.Tables["REV_SERIES_DTL_MSTR"].Select("[EXTERNAL_REV_NO]='" + oTools.CompileSQL(oDt.Rows[r]["INT_REV_NO\\W"].ToString().Trim()) + "'");

                                    }
                                }
                                if (oFind.Length == 0)
                                {
                                    if (!blnWarning)
                                        oDt.Rows[r]["IS_ERROR"] += "Invalid Revision Number ;";
                                }
                                else
                                {
                                    oDt.Rows[r]["INT_REV_NO"] = oFind[0]["INTERNAL_REV_NO"].ToString();
                                }
                            }
                            else
                            {
                                oDt.Rows[r]["INT_REV_NO"] = 0;
                            }

                            //Validation for BOM Status
                            if (oDt.Rows[r]["BOM_STATUS\\W"] == DBNull.Value || oDt.Rows[r]["BOM_STATUS\\W"].ToString().Trim().Equals(string.Empty))
                            {
                                if (!blnWarning)
                                    oDt.Rows[r]["IS_ERROR"] += "BOM Status required;";
                            }
                            else
                            {
                                // Status text must equal the enum name WIP, Released or Archived
                                // exactly after trimming, and is stored as that member's integer
                                // value.
                                string strstatus = oDt.Rows[r]["BOM_STATUS\\W"].ToString().Trim();
                                if (strstatus != (Shared.Enumerators.BOM_Status.WIP).ToString() && strstatus != (Shared.Enumerators.BOM_Status.Released).ToString() && strstatus != (Shared.Enumerators.BOM_Status.Archived).ToString())
                                {
                                    if (!blnWarning)
                                        oDt.Rows[r]["IS_ERROR"] += "Invalid  BOM Status;";
                                }
                                else
                                {
                                    if (strstatus == Shared.Enumerators.BOM_Status.WIP.ToString())
                                        oDt.Rows[r]["BOM_STATUS"] = (int)Shared.Enumerators.BOM_Status.WIP;
                                    else if (strstatus == Shared.Enumerators.BOM_Status.Released.ToString())
                                        oDt.Rows[r]["BOM_STATUS"] = (int)Shared.Enumerators.BOM_Status.Released;
                                    else if (strstatus == Shared.Enumerators.BOM_Status.Archived.ToString())
                                        oDt.Rows[r]["BOM_STATUS"] = (int)Shared.Enumerators.BOM_Status.Archived;
                                }
                            }
                            // Material-only header fields. 'Variant' sets IS_VARIANT 1 and
                            // 'Alternate' 0, while other non-empty text leaves IS_VARIANT unset
                            // without a message. Variants need a BOM group and other types may
                            // give one; a given group must exist and its ID goes to BOM_GROUP. The
                            // type number must be a whole number from 1 to 9999 and also feeds
                            // iBOMAlt for the child-BOM lookup.
                            if (iBomCategoryID == 1)
                            {
                                // To Check Weather BOM Type/Variant is present.

                                if (oDt.Rows[r]["IS_VARIANT\\W"] == DBNull.Value || oDt.Rows[r]["IS_VARIANT\\W"].ToString().Trim().Equals(string.Empty))
                                {
                                    if (!blnWarning)
                                        oDt.Rows[r]["IS_ERROR"] += "BOM Type required;";
                                }
                                else
                                {
                                    if ((oDt.Rows[r]["IS_VARIANT\\W"].ToString().Trim()) == "Variant")
                                    {
                                        oDt.Rows[r]["IS_VARIANT"] = 1;
                                        iIsVariant = 1;
                                    }
                                    else if ((oDt.Rows[r]["IS_VARIANT\\W"].ToString().Trim()) == "Alternate")
                                    {
                                        oDt.Rows[r]["IS_VARIANT"] = 0;
                                        iIsVariant = 0;
                                    }

                                }

                                if (oDt.Rows[r]["IS_VARIANT\\W"].ToString().Trim() == "Variant")
                                {
                                    if (!oDt.Columns.Contains("BOM_GROUP\\W") || oDt.Rows[r]["BOM_GROUP\\W"] == DBNull.Value || oDt.Rows[r]["BOM_GROUP\\W"].ToString().Trim().Equals(string.Empty))
                                    {
                                        if (!blnWarning)
                                            oDt.Rows[r]["IS_ERROR"] += "BOM Group required;";
                                    }
                                    else
                                    {

                                        if (oDsMastersClone.Tables["BOM_GROUP_MASTER"] != null && oDsMastersClone.Tables["BOM_GROUP_MASTER"].Rows.Count > 0)
                                        {
                                            if (oDsMastersClone.Tables["BOM_GROUP_MASTER"].Columns.Contains("BOM_GROUP_ID")
                                                && oDsMastersClone.Tables["BOM_GROUP_MASTER"].Columns.Contains("BOM_GROUP"))
                                            {
                                                oFind = oDsMastersClone.Tables["BOM_GROUP_MASTER"].Select("[BOM_GROUP]='" + oTools.CompileSQL(oDt.Rows[r]["BOM_GROUP\\W"].ToString().Trim()) + "'");

                                            }
                                        }
                                        if (oFind.Length == 0)
                                        {
                                            if (!blnWarning)
                                                oDt.Rows[r]["IS_ERROR"] += "Invalid BOM Group ;";
                                        }
                                        else
                                        {
                                            oDt.Rows[r]["BOM_GROUP"] = oFind[0]["BOM_GROUP_ID"].ToString();
                                        }

                                    }
                                }

                                if (oDt.Rows[r]["IS_VARIANT\\W"].ToString().Trim() != "Variant")
                                {
                                    if (oDt.Rows[r]["BOM_GROUP\\W"] == DBNull.Value || oDt.Rows[r]["BOM_GROUP\\W"].ToString().Trim().Equals(string.Empty))
                                    {
                                    }
                                    else
                                    {

                                        if (oDsMastersClone.Tables["BOM_GROUP_MASTER"] != null && oDsMastersClone.Tables["BOM_GROUP_MASTER"].Rows.Count > 0)
                                        {
                                            if (oDsMastersClone.Tables["BOM_GROUP_MASTER"].Columns.Contains("BOM_GROUP_ID")
                                                && oDsMastersClone.Tables["BOM_GROUP_MASTER"].Columns.Contains("BOM_GROUP"))
                                            {
                                                oFind = oDsMastersClone.Tables["BOM_GROUP_MASTER"].Select("[BOM_GROUP]='" + oTools.CompileSQL(oDt.Rows[r]["BOM_GROUP\\W"].ToString().Trim()) + "'");

                                            }
                                        }
                                        if (oFind.Length == 0)
                                        {
                                            if (!blnWarning)
                                                oDt.Rows[r]["IS_ERROR"] += "Invalid BOM Group ;";
                                        }
                                        else
                                        {
                                            oDt.Rows[r]["BOM_GROUP"] = oFind[0]["BOM_GROUP_ID"].ToString();
                                        }

                                    }
                                }

                                if (oDt.Rows[r]["BOM_ALT\\W"] == DBNull.Value || oDt.Rows[r]["BOM_ALT\\W"].ToString().Trim().Equals(string.Empty))
                                {
                                    if (!blnWarning)
                                        oDt.Rows[r]["IS_ERROR"] += "BOM Type Number required;";
                                }
                                else
                                {
                                    if (!int.TryParse(oDt.Rows[r]["BOM_ALT\\W"].ToString().Trim(), out iItemNumber))
                                    {
                                        if (!blnWarning)
                                            oDt.Rows[r]["IS_ERROR"] += "Invalid Bom Type Number;";
                                    }
                                    else
                                    {
                                        if (iItemNumber > 9999 || iItemNumber < 1)
                                        {
                                            if (!blnWarning)
                                                oDt.Rows[r]["IS_ERROR"] += " BOM Type Number should be in between 1 to 9999;";
                                        }
                                        else
                                            oDt.Rows[r]["BOM_ALT"] = iBOMAlt = Convert.ToInt32(oDt.Rows[r]["BOM_ALT\\W"]);
                                    }
                                }
                            }

                            //Validate BOM usage
                            if (oDt.Rows[r]["BOM_USAGE\\W"] == DBNull.Value || oDt.Rows[r]["BOM_USAGE\\W"].ToString().Trim().Equals(string.Empty))
                            {
                                if (!blnWarning)
                                    oDt.Rows[r]["IS_ERROR"] += "BOM Usage required;";
                            }
                            else
                            {
                                // The usage must match BOM_USAGE_MASTER by name; its ID fills
                                // BOM_USAGE_ID and iBOMUsageId, which the child-BOM lookup below
                                // and ValidateChildBOMs depend on.
                                oFind = null;
                                oFind = oDsMastersClone.Tables["BOM_USAGE_MASTER"].Select("[BOM_USAGE]='" + oTools.CompileSQL(oDt.Rows[r]["BOM_USAGE\\W"].ToString().Trim()) + "'");
                                if (oFind == null || oFind.Length == 0)
                                {
                                    if (!blnWarning)
                                        oDt.Rows[r]["IS_ERROR"] += "Invalid BOM Usage;";
                                }
                                else
                                {
                                    oDt.Rows[r]["BOM_USAGE_ID"] = oFind[0]["BOM_USAGE_ID"];
                                    iBOMUsageId = Convert.ToInt32(oFind[0]["BOM_USAGE_ID"]);
                                }
                            }

                            //Validate BOM QTY
                            if (oDt.Rows[r]["QTY\\W"] == DBNull.Value || oDt.Rows[r]["QTY\\W"].ToString().Trim().Equals(string.Empty))
                            {
                                if (!blnWarning)
                                    oDt.Rows[r]["IS_ERROR"] += "BOM Quantity required;";
                            }
                            else if (oDt.Rows[r]["QTY\\W"] != DBNull.Value && !oDt.Rows[r]["QTY\\W"].ToString().Trim().Equals(string.Empty))
                            {
                                // The header quantity must be a whole number from 1 to 9999.
                                iItemNumber = 0;
                                if (!int.TryParse(oDt.Rows[r]["QTY\\W"].ToString().Trim(), out iItemNumber))
                                {
                                    if (!blnWarning)
                                        oDt.Rows[r]["IS_ERROR"] += "Invalid BOM Quantity;";
                                }
                                else
                                {
                                    if (iItemNumber > 9999 || iItemNumber < 1)
                                    {
                                        if (!blnWarning)
                                            oDt.Rows[r]["IS_ERROR"] += " BOM Quantity should be in between 1 to 999;";
                                    }
                                }
                            }

                            //Validate Weight Uom
                            if (oDt.Rows[r]["WEIGHT_UOM\\W"] != DBNull.Value && !oDt.Rows[r]["WEIGHT_UOM\\W"].ToString().Trim().Equals(string.Empty))
                            {
                                // A given header weight unit must exist in UOM_MSTR; a blank one
                                // leaves WEIGHT_UOM empty, and CreateBOMHdr then writes DBNull.
                                oFind = null;
                                oFind = oDsMastersClone.Tables["UOM_MSTR"].Select("[UOM_CODE]='" + oTools.CompileSQL(oDt.Rows[r]["WEIGHT_UOM\\W"].ToString().Trim()) + "'");
                                if (oFind.Length == 0)
                                {
                                    if (!blnWarning)
                                        oDt.Rows[r]["IS_ERROR"] += "Invalid Weight UOM;";
                                }
                                else
                                {
                                    oDt.Rows[r]["WEIGHT_UOM"] = oFind[0]["UOM_CODE"];
                                }
                            }

                            //Validate ERPStatus
                            if (oDt.Rows[r]["ERP_STATUS\\W"] != DBNull.Value && !oDt.Rows[r]["ERP_STATUS\\W"].ToString().Trim().Equals(string.Empty))
                            {
                                // ERP status text maps to 0 to 3 in the order listed, and blank
                                // gives 0. Unknown text is an error even on CAN_AVOID rows.
                                if (oDt.Rows[r]["ERP_STATUS\\W"].ToString() == "Created in Wrench")
                                {
                                    oDt.Rows[r]["ERP_STATUS"] = 0;
                                }
                                else if (oDt.Rows[r]["ERP_STATUS\\W"].ToString() == "Available in Wrench & ERP")
                                {
                                    oDt.Rows[r]["ERP_STATUS"] = 1;
                                }
                                else if (oDt.Rows[r]["ERP_STATUS\\W"].ToString() == "Available in Interface Tables")
                                {
                                    oDt.Rows[r]["ERP_STATUS"] = 2;
                                }
                                else if (oDt.Rows[r]["ERP_STATUS\\W"].ToString() == "Data Error")
                                {
                                    oDt.Rows[r]["ERP_STATUS"] = 3;
                                }
                                else
                                {
                                    oDt.Rows[r]["IS_ERROR"] += "Invalid ERP Status;";
                                }

                            }
                            else
                                oDt.Rows[r]["ERP_STATUS"] = 0;

                            //Getting Child BOM ID

                            oFind = null;
                            // Looks for an existing BOM of the child part in the current plant
                            // with this row's usage (and, for Material, the same type number and
                            // variant flag); a match links the line to it through CHILD_BOM_ID. An
                            // invalid usage leaves iBOMUsageId at -1, which matches nothing.
                            if (iBomCategoryID == 2)
                                oFind = oDsMastersClone.Tables["BOM_HDR"].Select("[PARENT_PART_NO]='" + oTools.CompileSQL(oDt.Rows[r]["CHILD_PART_NO"].ToString().Trim()) + "'" + "AND BOM_USAGE_ID = " + iBOMUsageId + " AND PLANT_ID=" + oTools.PlantID);
                            else
                                oFind = oDsMastersClone.Tables["BOM_HDR"].Select("[PARENT_PART_NO]='" + oTools.CompileSQL(oDt.Rows[r]["CHILD_PART_NO"].ToString().Trim()) + "'" + " AND BOM_USAGE_ID = " + iBOMUsageId + " AND BOM_ALT = " + iBOMAlt + " AND IS_VARIANT = " + iIsVariant + " AND PLANT_ID=" + oTools.PlantID);

                            if (oFind.Length != 0)
                            {
                                oDt.Rows[r]["CHILD_BOM_ID"] = oFind[0]["BOM_ID"];
                            }

                            //To Check if BOM already exists

                            if (oDt.Rows[r]["BOM_USAGE\\W"] != null && !oDt.Rows[r]["BOM_USAGE\\W"].ToString().Trim().Equals(string.Empty))
                            {
                                oFind = null;

                                // An existing BOM for the parent with the same usage (plus type
                                // and number for Material) in this plant makes the row an error,
                                // and its ID is copied to CHILD_BOM_ID. A filter that cannot be
                                // evaluated, such as one with an empty usage ID, becomes 'Failed
                                // to check BOM usage'.
                                try
                                {
                                    if (iBomCategoryID == 2)
                                        oFind = oDsMastersClone.Tables["BOM_HDR"].Select("[PARENT_PART_NO]='" + oTools.CompileSQL(oDt.Rows[r]["PARENT_PART_NO\\W"].ToString().Trim()) + "' AND BOM_USAGE_ID = " + oDt.Rows[r]["BOM_USAGE_ID"] + " AND PLANT_ID=" + oTools.PlantID);
                                    else if (oDt.Rows[r]["BOM_ALT\\W"] != null && !oDt.Rows[r]["BOM_ALT\\W"].ToString().Trim().Equals(string.Empty))
                                        oFind = oDsMastersClone.Tables["BOM_HDR"].Select("[PARENT_PART_NO]='" + oTools.CompileSQL(oDt.Rows[r]["PARENT_PART_NO\\W"].ToString().Trim()) + "' AND BOM_USAGE_ID = " + oDt.Rows[r]["BOM_USAGE_ID"] + " AND IS_VARIANT = " + oDt.Rows[r]["IS_VARIANT"] + " AND BOM_ALT = " + oDt.Rows[r]["BOM_ALT\\W"] + " AND PLANT_ID=" + oTools.PlantID);

                                    if (oFind != null && oFind.Length != 0 && baSelf[0])
                                    {
                                        if (!blnWarning)
                                            oDt.Rows[r]["IS_ERROR"] += "BOM already assigned ;";

                                        oDt.Rows[r]["CHILD_BOM_ID"] = oFind[0]["BOM_ID"];

                                    }
                                    else if (oFind != null && oFind.Length != 0)
                                    {
                                        oDt.Rows[r]["CHILD_BOM_ID"] = oFind[0]["BOM_ID"];
                                    }
                                }
                                catch
                                {
                                    oDt.Rows[r]["IS_ERROR"] += "Failed to check BOM usage;";
                                }
                            }
                            // A blank 'Valid From' is replaced in the \W column itself by the
                            // server date, because CreateBOMHdr reads VALID_FROM from the \W
                            // column.
                            if (oDt.Columns.Contains("VALID_FROM\\W"))
                            {
                                if (!oDt.Rows[r]["VALID_FROM\\W"].ToString().Trim().Equals(string.Empty))
                                {
                                    if (!DateTime.TryParse(oDt.Rows[r]["VALID_FROM\\W"].ToString().Trim(), out dtItemDate))
                                    {
                                        if (!blnWarning)
                                            oDt.Rows[r]["IS_ERROR"] += "Invalid Valid From Date ;";
                                    }
                                }
                                else
                                {
                                    oDt.Rows[r]["VALID_FROM\\W"] = vdtmCurrentDate;
                                }
                            }
                            // 'Created On' defaults to the server date. A given date is cut to
                            // whole minutes through an en-US text round trip and must not be later
                            // than the server date: with a server time of 10:00, 10:05 the same
                            // day is rejected.
                            if (oDt.Rows[r]["CREATED_ON\\W"] == DBNull.Value || oDt.Rows[r]["CREATED_ON\\W"].ToString().Trim().Equals(string.Empty))
                            {
                                oDt.Rows[r]["CREATED_ON"] = vdtmCurrentDate;
                            }
                            else
                            {
                                if (!DateTime.TryParse(oDt.Rows[r]["CREATED_ON\\W"].ToString().Trim(), out dtItemDate))
                                {
                                    if (!blnWarning)
                                        oDt.Rows[r]["IS_ERROR"] += "Invalid Date in 'Created On';";
                                }
                                else
                                {
                                    if (Convert.ToDateTime(dtItemDate.ToString("yyyy/MM/dd HH:mm", CultureInfo.CreateSpecificCulture("en-US"))) > vdtmCurrentDate)
                                    {
                                        if (!blnWarning)
                                            oDt.Rows[r]["IS_ERROR"] += "'Created On' should be less than current date.;";
                                    }
                                    else
                                    {
                                        oDt.Rows[r]["CREATED_ON"] = Convert.ToDateTime(dtItemDate.ToString("yyyy/MM/dd HH:mm", CultureInfo.CreateSpecificCulture("en-US")));
                                    }
                                }
                            }
                            // Routing 'Yes' sets ROUTING_REQD 1 and requires a workflow team name
                            // from the filtered team list, whose ID goes to WORK_FLOW_TEAM_ID;
                            // CreateBOMHdr then queues a workflow assignment. Any other value
                            // leaves the routing columns untouched.
                            if (oDt.Columns.Contains("ROUTING_REQD\\W") && !oDt.Rows[r]["ROUTING_REQD\\W"].ToString().Trim().Equals(string.Empty))
                            {
                                if (oDt.Rows[r]["ROUTING_REQD\\W"].ToString() == "Yes")
                                {
                                    oDt.Rows[r]["ROUTING_REQD"] = 1;
                                    if (oDt.Rows[r]["WORK_FLOW_TEAM_ID\\W"].ToString().Trim().Equals(string.Empty))
                                    {
                                        if (!blnWarning)
                                            oDt.Rows[r]["IS_ERROR"] += "Workflow Team cannot be empty;";
                                    }
                                    else
                                    {
                                        oFind = null;
                                        oFind = oDsMastersClone.Tables["WF_TEAM_MST"].Select("[WF_TEAM_NAME]='" + oTools.CompileSQL(oDt.Rows[r]["WORK_FLOW_TEAM_ID\\W"].ToString().Trim()) + "'");

                                        if (oFind.Length == 0)
                                        {
                                            if (!blnWarning)
                                                oDt.Rows[r]["IS_ERROR"] += "Invalid Workflow Team;";
                                        }
                                        else
                                        {
                                            oDt.Rows[r]["WORK_FLOW_TEAM_ID"] = oFind[0]["WF_TEAM_ID"];
                                        }
                                    }
                                }
                            }
                            // Two-step recursion check: if this row's parent appears as a child
                            // under some part P, and this parent also lists P as a child, the row
                            // is flagged. Rows A→B and B→A both hit it. The message is added even
                            // on CAN_AVOID rows.
                            oFind = null;
                            oFind = oDt.Select("[CHILD_PART_NO]='" + oDt.Rows[r]["PARENT_PART_NO"].ToString().Trim() + "'");
                            if (oFind.Length != 0)
                            {
                                strItemNo = oFind[0]["PARENT_PART_NO"].ToString();
                                oFind = null;
                                oFind = oDt.Select("[PARENT_PART_NO]='" + oDt.Rows[r]["PARENT_PART_NO"].ToString().Trim() + "' AND CHILD_PART_NO='" + strItemNo.ToString().Trim() + "'");
                                if (oFind.Length != 0)
                                {
                                    oDt.Rows[r]["IS_ERROR"] += "Adding this Part may cause recursive ;";
                                }
                            }
                        }
                        // Accepts the row's edits so the data set carries no pending changes into
                        // the next stage.
                        oDsWrenchVsExcel.AcceptChanges();
                    }
                    catch (ThreadAbortException)
                    {
                    }
                    catch (Exception oInnerEx)
                    {
                        // ThreadAbortException from StopAllThreads is caught separately above
                        // without a message; the runtime raises it again at the end of that catch,
                        // so the loop still ends. Any other exception is recorded as the row's
                        // error, except on CAN_AVOID rows, and logged.
                        if (!blnWarning)
                            oDt.Rows[r]["IS_ERROR"] += "Error:" + oInnerEx.Message + ";";
                        try
                        {
                            oTools.ErrorLog(oInnerEx.ToString(), oInnerEx.Message, " ", Name, " BOM");
                        }
                        catch
                        {
                        }
                    }
                }

            }
            catch (Exception ex)
            {

                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, " ", Name, " BOM");
                }
                catch
                {

                }
            }
            // Closes the timing started by DiagStart; the method returns true whatever the rows
            // contain.
            oTools.PrintDiagResult("Validate ChildItems Finished");
            return true;
        }
        #region Validate BomHeader informations
        /// <summary>
        /// Function to Validate the child bom informations
        /// </summary>
        /// <param name="vdtmCurrentDate">current date</param>
        /// <returns>true-If validation is sucess
        /// false-If validation fails.</returns>
        private bool ValidateChildBOMs(DateTime vdtmCurrentDate)
        {
            // Checks that the rows of one BOM agree on its header data and marks one row per BOM
            // for creation. BOMs are keyed by parent part and usage for Standard, plus variant
            // flag and type number for Material. If the rows of a key differ in any compared
            // header column, all of them get 'Data mismatch in BOM Header information'; if they
            // agree, the first gets ASSIGN_BOM 1, and BulkImport creates one header per such row.
            // Three rows where two have status 1 and one has 2 give two distinct header rows, so
            // all three are flagged.
            DataRow[] drArray = null;
            string Err = string.Empty;
            DataTable dtblBoms, dtblBomsDistinct;
            DataSet dsBoms;
            WBizLogics.CBom oBom = new WBizLogics.CBom();

            try
            {

                // ToTable(true, ...) keeps distinct combinations only, giving one row per BOM key.
                if (iBomCategoryID == 2)
                    dtblBoms = new DataView(oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"]).ToTable(true, new[] { "PARENT_PART_NO", "BOM_USAGE_ID" });
                else
                    dtblBoms = new DataView(oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"]).ToTable(true, new[] { "PARENT_PART_NO", "BOM_USAGE_ID", "IS_VARIANT", "BOM_ALT" });
                for (int iRow = 0; iRow < dtblBoms.Rows.Count; iRow++)
                {
                    // Rows of this key are selected from the full table; the numeric key values
                    // are compared unquoted.
                    if (iBomCategoryID == 2)
                        drArray = oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].Select("PARENT_PART_NO='" + dtblBoms.Rows[iRow]["PARENT_PART_NO"].ToString() + "' AND BOM_USAGE_ID=" + dtblBoms.Rows[iRow]["BOM_USAGE_ID"]);
                    else if (dtblBoms.Rows[iRow]["BOM_ALT"] != null && !dtblBoms.Rows[iRow]["BOM_ALT"].ToString().Trim().Equals(string.Empty))
                        drArray = oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].Select("PARENT_PART_NO='" + dtblBoms.Rows[iRow]["PARENT_PART_NO"].ToString() + "' AND BOM_USAGE_ID=" + dtblBoms.Rows[iRow]["BOM_USAGE_ID"] + " AND IS_VARIANT=" + dtblBoms.Rows[iRow]["IS_VARIANT"] + " AND [BOM_ALT]=" + dtblBoms.Rows[iRow]["BOM_ALT"]);

                    //For Duplicate BOM
                    if (drArray != null && drArray.Length != 0)
                    {
                        dsBoms = new DataSet();
                        // Merge copies the rows into a new table with the same columns, so the
                        // distinct view below sees only this key's rows.
                        dsBoms.Merge(drArray);//Merge all boms
                        if (iBomCategoryID == 2)
                            dtblBomsDistinct = new DataView(dsBoms.Tables[0]).ToTable(true, new[] { "PARENT_PART_NO", "BOM_USAGE_ID", "BOM_STATUS", "REV_SERIES_ID", "INT_REV_NO", "CREATED_BY", "CREATED_ON" });
                        else
                            dtblBomsDistinct = new DataView(dsBoms.Tables[0]).ToTable(true, new[] { "PARENT_PART_NO", "BOM_USAGE_ID", "IS_VARIANT", "BOM_ALT", "BOM_STATUS", "REV_SERIES_ID", "INT_REV_NO", "QTY\\W", "CREATED_BY", "CREATED_ON" });
                        if (dtblBomsDistinct.Rows.Count > 1)
                        {
                            for (int I = 0; I < drArray.Length; I++)
                            {
                                DataRow dr = drArray[I];
                                // The message goes to all rows of the key, so each of them shows
                                // up among the error rows.
                                dr["IS_ERROR"] += "Data mismatch in BOM Header information;";
                            }
                        }
                        else if (dtblBomsDistinct.Rows.Count == 1)//Can Assign BOM
                        {
                            // Only the first row of the key is marked; its header fields stand for
                            // the whole BOM in CreateBOMHdr.
                            drArray[0]["ASSIGN_BOM"] = 1;
                        }
                    }

                }
                // Accepts the flags and messages so the next stage starts from committed rows.
                oDsWrenchVsExcel.AcceptChanges();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, " ", Name, "BOM");
                }
                catch
                {

                }
            }
            finally
            {
                oBom = null;
            }
            return true;
        }

        #endregion
        /// <summary>
        /// Stops a running validation thread, first asking the user when vbAskConfirmation is true;
        /// a 'No' answer returns false and leaves it running. The thread is ended with
        /// Thread.Abort, and the control box is hidden while the wait cursor and status message are
        /// shown. Whenever the method gets past the confirmation, the progress panel is reset and
        /// true is returned, even if no thread was running.
        /// </summary>
        private bool StopAllThreads(bool vbAskConfirmation)
        {
            if (oValidateThread != null && oValidateThread.IsAlive)
            {
                if (vbAskConfirmation)
                    if (MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_4411"), (int)NucleusEnumerators.ReturnCode_Nucleus.Import_Thread_Is_Running, false), oTools.ApplicationName
                                       , MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        return false;
                try
                {
                    if (oValidateThread != null && oValidateThread.IsAlive)
                    {
                        ControlBox = false;
                        Cursor.Current = Cursors.WaitCursor;
                        oTools.Msg("Ending validation process.(This may take several minutes), Please wait...");
                        if (oValidateThread != null && oValidateThread.IsAlive)
                            oValidateThread.Abort();
                        ControlBox = true;
                        oTools.Msg();
                        Cursor.Current = Cursors.Default;
                    }
                }
                catch
                {

                }
                // Cleared so ValidateImport starts a new thread on its next call.
                oValidateThread = null;
            }
            oProgressManager.ClearAll();
            return true;
        }

        #endregion

        /// <summary>
        /// Counts rows with a non-empty IS_ERROR and rows with a non-empty IS_WARNING by setting a
        /// RowFilter on the table's DefaultView and reading its Count, then clears the filter so
        /// views bound to the table show all rows again. The warning count is added to the value
        /// passed in, which ValidateThread sets to 0; ten rows with three errors and one warning
        /// return 3 and leave iWarningCount 1. On an exception it returns the error count reached
        /// so far.
        /// </summary>
        private long PopulateErrors(ref int iWarningCount)
        {
            int iObjOrd;
            long iErrorCount = 0;

            try
            {
                if (oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].Rows.Count > 0)
                {
                    oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].DefaultView.RowFilter = "IS_ERROR<>'' and IS_ERROR is not null";
                    iErrorCount = iErrorCount + oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].DefaultView.Count;
                    oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].DefaultView.RowFilter = "IS_WARNING<>'' and IS_WARNING is not null";
                    iWarningCount = iWarningCount + oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].DefaultView.Count;
                    oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].DefaultView.RowFilter = "";
                }

                return iErrorCount;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", Name, "ImportWizard");
                }
                catch
                {

                }
                return iErrorCount;
            }
        }

        /// <summary>
        /// Checks the custom characteristic columns of every row: a column whose name ends in \C
        /// carries a value for the characteristic named between '#' and that suffix. For rows with
        /// a positive BOM_USAGE_ID, the characteristics defined for that usage or for OBJ_TYPE_ID 9
        /// are matched by name, skipping obsolete ones. List-type values must match the LOV table
        /// and produce CHAR_LOV rows; other values are checked for length, numeric format or date.
        /// Messages go to IS_ERROR, and the method returns false only when CHAR_LOV cannot be
        /// created.
        /// </summary>
        private bool ValidateCustomProperties()
        {
            // To Validate the Custom Data Of BOM
            bool bValidCode, bIsCustomIncluded = false;

            int iPos = -1, iDataType, iFieldSize, iDecimalSize, iFloat, iIntegerPlace;
            int iOBsolete = 0;
            int iValue = 0;
            int iSelfApproved = 0;
            int iCount = 0;
            decimal dColValue;
            decimal dLOVValue;
            string sCustomValue = string.Empty;
            string sRevNo, sSQL = null;
            string sValueAfterDecimal = string.Empty;
            string sValueBeforeDecimal = string.Empty;

            DataRow[] drLovList = null;
            DataRow[] drLovValues = null;
            DataTable dtbl;
            ArrayList dtlItemLovValue = new ArrayList(0);
            ArrayList arCount = new ArrayList(0);
            string[] sCustomFields = null;
            string[] sDistinctList = null;

            try
            {
                #region LoadCustomHeaderData()
                dtbl = oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"];
                if (dtbl.Rows.Count <= 0)
                    return true;

                // The CHAR_LOV table is rebuilt if it is missing or incomplete; ValidateImport
                // normally creates it before the thread starts.
                if (oDtCustomLov == null || oDtCustomLov.Columns.Count < 6)
                    if (CreateDataStructure(ref sCustomValue) != 1)
                        return false;
                foreach (DataColumn col in dtbl.Columns)
                {
                    if (this.bStopThread)
                        return true;
                    // Only names whose last two characters are a backslash and C count; a column
                    // name shorter than two characters makes Substring throw, which ends the
                    // method through the outer catch.
                    if (col.ColumnName.Substring(col.ColumnName.Length - 2, 2) != "\\C")
                    {
                        continue;
                    }
                    bIsCustomIncluded = true;
                    try
                    {
                        dtlItemLovValue.Capacity = dtlItemLovValue.Capacity + 1;
                        dtlItemLovValue.Add(col.ColumnName.ToString());
                    }
                    catch (Exception oCrEx)
                    {
                        try
                        {
                            oTools.ErrorLog(oCrEx.ToString(), oCrEx.Message, " ", "", " BOM");
                        }
                        catch
                        {

                        }
                    }

                }

                // Without custom columns the method returns before the row loop, so this level's
                // bar is not advanced row by row.
                if (bIsCustomIncluded == false)
                    return true;

                sCustomFields = new string[dtlItemLovValue.Count];
                for (int i = 0; i < dtlItemLovValue.Count; i++)
                {
                    if (this.bStopThread)
                        return true;
                    sCustomFields[i] = dtlItemLovValue[i].ToString();
                }
                #endregion

                foreach (DataRow dr in dtbl.Rows)
                {
                    #region For Storing In Class Details
                    try
                    {
                        if (this.bStopThread)
                            return true;
                        #region Increment for 5

                        oProgressManager.Increment(false);
                        #endregion

                        // Rows without a positive usage ID, such as rows whose usage was invalid,
                        // are skipped entirely, as are rows whose usage has no characteristics.
                        if (dr["BOM_USAGE_ID"].ToString().Trim() != string.Empty
                            && dr["BOM_USAGE_ID"] != DBNull.Value
                            && Convert.ToInt32(dr["BOM_USAGE_ID"].ToString()) > 0)
                        {
                            drLovList = oDsMastersClone.Tables["CHAR_DETAILS"].Select("OBJ_TYPE_ID=" + dr["BOM_USAGE_ID"] + " OR OBJ_TYPE_ID=9");

                            if (drLovList == null || drLovList.Length == 0)
                            {
                                continue;
                            }
                        }
                        else
                            continue;

                        foreach (string scol in sCustomFields)
                        {

                            if (this.bStopThread)
                                return true;
                            // Extracts the characteristic name: for 'COL1#Colour\C' the '#' is at
                            // 4 and the length is 13, so Substring(5, 13 - 7) gives 'Colour'.
                            iValue = scol.IndexOf("#");
                            sRevNo = scol.Substring(iValue + 1, scol.Length - (iValue + 3));

                            foreach (DataRow drLov in drLovList)
                            {
                                Int32.TryParse(drLov["IS_OBSOLETE"].ToString().Trim(), out iOBsolete);
                                // Obsolete characteristics and those with another name are passed
                                // over; the first non-obsolete one with the same name is the one
                                // checked.
                                if (iOBsolete == 1)
                                {
                                    continue;
                                }
                                if (sRevNo != drLov["CHAR_NAME"].ToString().Trim())
                                    continue; // characteristic names do not match
                                try
                                {
                                    sCustomValue = dr[scol].ToString().Trim();
                                }
                                catch (Exception oEx)
                                {
                                    try
                                    {
                                        oTools.ErrorLog(oEx.ToString(), oEx.Message, " ", "", " BOM");
                                    }
                                    catch
                                    {

                                    }
                                }
                                // An empty value is an error only for mandatory characteristics;
                                // otherwise nothing more is checked for it.
                                if (sCustomValue.Equals(string.Empty))
                                {
                                    if (Int32.Parse(drLov["IS_MANDATORY"].ToString()) == 1)
                                    {
                                        DataRow row = dr;
                                        row["IS_ERROR"] += "Value is mandatory for " + sRevNo + ";";
                                    }
                                    continue;
                                }
                                iDataType = Int32.Parse(drLov["DATA_TYPE"].ToString());

                                // List-type characteristics: the value may hold several
                                // comma-separated items, and each must equal one LOV value of this
                                // characteristic and class. Dates compare by day, types 0 and 2
                                // compare as decimals (so '5' matches '5.00'), and other types
                                // compare as trimmed text. Each match adds a CHAR_LOV row, and the
                                // first unmatched item stops the loop and flags the value.
                                if (Int32.Parse(drLov["LOV_TYPE"].ToString()) == 1) // LOV - for list types
                                {
                                    drLovValues = oDsMastersClone.Tables["LOV_DETAILS"].Select("CHAR_ID=" + drLov["CHAR_ID"] + " AND CLASS_ID=" + drLov["CLASS_ID"]);
                                    bValidCode = false;
                                    if (drLovValues.Length != 0)
                                    {
                                        //Validations for LOV Choosables.
                                        if (sCustomValue.Length > 0)
                                            sDistinctList = sCustomValue.Split(',');

                                        iCount = sDistinctList.Length;
                                        arCount = new ArrayList(0);
                                        if (sDistinctList == null || sDistinctList.Length == 0)
                                            continue;
                                        foreach (string sLovItem in sDistinctList)
                                        {
                                            bValidCode = false;
                                            // A repeated item stops the loop with bValidCode
                                            // false, so 'Red,Red' is flagged even when Red itself
                                            // is valid.
                                            if (arCount.Contains(sLovItem.Trim()))
                                                break;
                                            arCount.Add(sLovItem.Trim());
                                            foreach (DataRow drLvX in drLovValues)
                                            {
                                                // Both sides are formatted as en-US dd-MMM-yyyy, so
                                                // the time of day is ignored; text that
                                                // Convert.ToDateTime cannot parse throws into the
                                                // row catch.
                                                if (iDataType == 3)//date
                                                {
                                                    if (
                                                        Convert.ToDateTime(sLovItem).ToString("dd-MMM-yyyy", CultureInfo.CreateSpecificCulture("en-US")).Trim() ==
                                                            Convert.ToDateTime(drLvX["LOV_VALUE"].ToString()).ToString("dd-MMM-yyyy", CultureInfo.CreateSpecificCulture("en-US")).Trim())
                                                    {
                                                        bValidCode = true;
                                                    }
                                                }
                                                else if (iDataType == 0 || iDataType == 2)
                                                {

                                                    decimal.TryParse(sLovItem.Trim(), out dColValue);
                                                    decimal.TryParse(drLvX["LOV_VALUE"].ToString().Trim(), out dLOVValue);
                                                    if (dColValue == dLOVValue)
                                                        bValidCode = true;
                                                }
                                                else if (drLvX["LOV_VALUE"].ToString().Trim().Equals(sLovItem.Trim()))
                                                {
                                                    bValidCode = true;
                                                }
                                                if (bValidCode)
                                                {
                                                    // The CHAR_LOV row records the usage object type,
                                                    // the row's SL_NO as OD_ID, its resolved internal
                                                    // revision and the matched CHAR_ID and LOV_ID;
                                                    // OBJECT_ID stays empty here.
                                                    sSQL = dr["INT_REV_NO"].ToString();
                                                    Int32.TryParse(sSQL, out iSelfApproved);
                                                    DataRow dr1DataRow = oDtCustomLov.NewRow();
                                                    dr1DataRow["OBJECT"] = (int)NucleusEnumerators.Nucleus_Objects.BOM_Usage;
                                                    dr1DataRow["OD_ID"] = dr["SL_NO"].ToString();
                                                    dr1DataRow["OBJECT_REV_NO"] = iSelfApproved;
                                                    dr1DataRow["CHAR_ID"] = drLvX["CHAR_ID"];
                                                    dr1DataRow["LOV_ID"] = drLvX["LOV_ID"];
                                                    oDtCustomLov.Rows.Add(dr1DataRow);
                                                    break;
                                                }
                                            }
                                            if (!bValidCode)
                                            {
                                                // An unmatched item ends the item loop with
                                                // bValidCode false, which triggers the error just
                                                // below.
                                                break;
                                            }
                                        }
                                        if (!bValidCode)
                                        {
                                            //If Invalid LOV
                                            DataRow row = dr;
                                            row["IS_ERROR"] += sRevNo + ":Char Value is LOV and has invalid  value;";
                                        }
                                    }
                                    else if (!bValidCode)
                                    {
                                        //If category not in master list
                                        DataRow row = dr;
                                        // Reached when the characteristic has no LOV values at
                                        // all: nothing can match, so the value is flagged.
                                        row["IS_ERROR"] += sRevNo + ":Char Value is LOV and has invalid  value;";
                                    }
                                }
                                else
                                {
                                    switch (iDataType)
                                    {
                                        case 1: //String Type
                                            // Text values may not exceed FIELD_SIZE characters.
                                            iFieldSize = Int32.Parse(drLov["FIELD_SIZE"].ToString());
                                            if (sCustomValue.Length > iFieldSize)
                                            {
                                                DataRow row = dr;
                                                row["IS_ERROR"] += sRevNo + ":Text length is greater than the defined length [" + iFieldSize + "];";
                                            }
                                            break;
                                        case 0: //Numeric Type
                                        case 2: //Floating Type
                                            // Numbers must first pass Tools.IsNumeric. FIELD_SIZE
                                            // counts all digits and DECIMAL_SIZE those after the
                                            // point, so integer places are their difference. With
                                            // sizes 8 and 2, '123456.78' passes, '1.234' fails the
                                            // decimal check, '1234567.5' fails the integer check
                                            // and '0000000.5' is rewritten as '.5'. The integer
                                            // type (0) rejects any point; a float without a point
                                            // may have at most the integer places, an integer at
                                            // most FIELD_SIZE digits.
                                            if (!Tools.IsNumeric(sCustomValue))
                                            {
                                                DataRow row = dr;
                                                row["IS_ERROR"] += sRevNo + ": Must be numeric;";
                                                break;
                                            }
                                            iFieldSize = Int32.Parse(drLov["FIELD_SIZE"].ToString());
                                            iPos = sCustomValue.IndexOf('.');
                                            if ((iDataType == 2) && iPos >= 0)
                                                iFloat = 1;
                                            else
                                                iFloat = 0;
                                            if (iPos >= 0)
                                            {

                                                sValueAfterDecimal = sCustomValue.Substring(iPos + 1, sCustomValue.Length - iPos - 1);
                                                sValueBeforeDecimal = sCustomValue.Substring(0, iPos);
                                                iDecimalSize = Int32.Parse(drLov["DECIMAL_SIZE"].ToString());
                                                iIntegerPlace = iFieldSize - iDecimalSize;
                                                if (sValueAfterDecimal.Length > iDecimalSize)
                                                {
                                                    DataRow row = dr;
                                                    row["IS_ERROR"] += sRevNo + ":Number of digits after the decimal point is greater than the defined length [" + iDecimalSize + "];";
                                                    break;
                                                }
                                                if ((iDataType == 2) && iIntegerPlace < iPos)
                                                {
                                                    int iTemp;
                                                    if (int.TryParse(sValueBeforeDecimal, out iTemp) && iTemp == 0)
                                                    {
                                                        dr[scol] = "." + sValueAfterDecimal;
                                                    }
                                                    else
                                                    {
                                                        DataRow row = dr;
                                                        row["IS_ERROR"] += sRevNo + ":Number of digits before the decimal point is greater than the defined length [" + iIntegerPlace + "];";
                                                        break;
                                                    }
                                                }
                                                else if (iDataType == 0)//Error as int type has iPos>0
                                                {
                                                    DataRow row = dr;
                                                    row["IS_ERROR"] += sRevNo + ":does not allow decimel values;";
                                                    break;
                                                }
                                            }
                                            else if (iDataType == 2)
                                            {
                                                iDecimalSize = Int32.Parse(drLov["DECIMAL_SIZE"].ToString());
                                                iIntegerPlace = iFieldSize - iDecimalSize;
                                                if (sCustomValue.Length > iIntegerPlace)
                                                {
                                                    DataRow row = dr;
                                                    row["IS_ERROR"] += sRevNo + ":Number of digits before the decimal point is greater than the defined length [" + iIntegerPlace + "];";
                                                    break;
                                                }
                                            }
                                            else if (sCustomValue.Length > iFieldSize)
                                            {
                                                DataRow row = dr;
                                                row["IS_ERROR"] += sRevNo + ":Numeric Value length is greater than the defined length [" + iFieldSize + "];";
                                                break;
                                            }
                                            break;

                                        case 3: // Date Type
                                            DateTime oDt = new DateTime();
                                            String sError = string.Empty;
                                            // Dates go through oFormatter.ForceFormat; a valid one
                                            // is written back in DateTime.ToString() form, which
                                            // follows the current culture of this thread.
                                            Boolean bIsValid = oFormatter.ForceFormat(sCustomValue, ref oDt, ref sError);
                                            if (!bIsValid) //Invalid Date
                                            {
                                                DataRow row = dr;
                                                row["IS_ERROR"] += sRevNo + ":Must be a valid date;";
                                                break;
                                            }
                                            dr[scol] = oDt.ToString();
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception oInnerEx)
                    {
                        // Any exception while checking a row appends its message to that row and
                        // moves on to the next row.
                        DataRow row = dr;
                        row["IS_ERROR"] += oInnerEx.Message + "; ";
                        try
                        {
                            oTools.ErrorLog(oInnerEx.ToString(), oInnerEx.Message, " ", "", " BOM");
                        }
                        catch
                        {
                        }
                    }
                    #endregion
                }
            }
            catch (Exception oEx)
            {
                try
                {
                    oTools.ErrorLog(oEx.ToString(), oEx.Message, " ", "", " BOM");
                }
                catch
                {

                }
            }
            finally
            {
                drLovList = null;
                drLovValues = null;
                dtbl = null;
                dtlItemLovValue = null;
                arCount = null;
            }
            return true;
        }



        /// <summary>
        /// Runs on the UI thread through Invoke from ValidateThread. With errors it switches to
        /// wpPage4, shows the export and correction links and returns. Without errors it marks
        /// success, clears the progress panel, attaches a copy of the CHAR_LOV table to the data
        /// set, runs BulkImport, and shows the completion page with BulkImport's outcome. The
        /// finally block re-enables Next on whichever page ends up selected.
        /// </summary>
        private void ProcessImportResult(bool vbErrorFreeValidation, long vlErrorCount, int iWarnCount)
        {

            Cursor.Current = Cursors.WaitCursor;
            string sErr = string.Empty;
            ReturnCode rcode = ReturnCode.Failure;
            try
            {
                Cursor.Current = Cursors.Default;
                if (!vbErrorFreeValidation)
                {
                    if (vlErrorCount > 0)
                    {
                        wizardControl.SelectedPage = wpPage4;
                        wizardControl.SelectedPage.AllowBack = false;
                        wpComplition.Text = "Bulk Import Failed.";
                        wpPage4.Text = "Bulk Import Failed.";
                        wpPage4.DescriptionText = "";
                        linkLabel2.Visible = true;
                        label15.Visible = true;
                        // The links and labels are re-parented to wpPage4 and shown again, because
                        // linkLabel2_LinkClicked hides them before a revalidation.
                        linkLabel1.Parent = wpPage4;
                        label14.Parent = wpPage4;
                        linkLabel1.Visible = true;
                        label14.Visible = true;
                        lblValidation.Text = "Your import operation was not successful. Please remove the errors by selecting any of the below options and try again.";
                        linkLabel2.Enabled = true;
                        linkLabel2.Parent = wpPage4;
                        label15.Parent = wpPage4;
                        return;
                    }
                }
                else
                {
                    // Warnings do not stop the import; both branches mark success.
                    if (iWarnCount > 0)
                    {
                        bIsSuccess = true;
                    }
                    else
                    {
                        bIsSuccess = true;
                    }

                    // Cancel Threads
                    oProgressManager.ClearAll();
                    // The progress panel is cleared and the thread references dropped before the
                    // import runs on this thread.
                    oValidateThread = oValidateCustomThread = null;
                    this.Activate();
                    // Only a complete six-column table with rows is attached; a CHAR_LOV table
                    // left from an earlier attempt is removed first.
                    if (oDtCustomLov != null && oDtCustomLov.Columns.Count > 5 && oDtCustomLov.Rows.Count > 0)
                    {
                        if (oDsWrenchVsExcel.Tables.Contains("CHAR_LOV"))
                            oDsWrenchVsExcel.Tables.Remove("CHAR_LOV");
                        // A copy is added, leaving oDtCustomLov itself outside the data set.
                        oDsWrenchVsExcel.Tables.Add(oDtCustomLov.Copy());
                        oDsWrenchVsExcel.AcceptChanges();
                    }
                    // BulkImport commits or rolls back by itself; on failure its message becomes
                    // the completion page's finish text.
                    rcode = BulkImport(oDsWrenchVsExcel, ref sErr);

                    wizardControl.SelectedPage = wpComplition;
                    wpComplition.Text = rcode == ReturnCode.Success ? "Bulk Import was Successful." : "Bulk Import Failed.";
                    wpComplition.FinishText = rcode == ReturnCode.Success ? "You have successfully completed the import operation." : sErr;
                    return;

                }
            }
            catch (Exception oEx)
            {
                MessageBox.Show(oEx.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(oEx.ToString(), oEx.Message, "btnImport", Name, "WorkBreakDown");
                }
                catch
                {

                }
            }
            finally
            {
                // Runs on every path, including after the early return for errors.
                wizardControl.SelectedPage.AllowNext = true;
                wpPage4.DescriptionText = "";

                // Back stays allowed on the failure page so the user can return to it.
                if (wizardControl.SelectedPage == wpPage4)
                    wpPage4.AllowBack = true;
            }
        }
        /// <summary>
        /// Picks and loads a workbook; SelectImportFile shows and logs its own errors, so this
        /// catch only covers anything escaping it.
        /// </summary>
        private void btnBrowseFile_Click(object sender, EventArgs e)
        {
            try
            {
                SelectImportFile();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message
                                                                , "", Name, "ImportWizard");
                }
                catch
                {

                }
            }
        }

        #region SelectFile

        /// <summary>
        /// Asks for a file and loads it. GetFileDetails returns -1 with a message on error, 0 when
        /// the dialog was cancelled and 1 with the chosen path; a cancelled dialog changes nothing,
        /// while a load failure is shown in a message box. Next on page 2 is enabled once a path is
        /// displayed.
        /// </summary>
        private void SelectImportFile()
        {
            string sFileName = String.Empty;
            string sErr = String.Empty;
            int iResult = -1;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                sFileName = String.Empty;

                iResult = GetFileDetails(ref sFileName, ref sErr);
                if (iResult == -1)
                    throw new Exception(sErr);
                if (iResult == 0 || sFileName == String.Empty)
                    return;
                if (PopulateDatafromExcel(sFileName, ref sErr) != 1)
                    throw new Exception(sErr);
                if (!txtFilePath.Text.ToString().Trim().Equals(string.Empty))
                    wpPage2.AllowNext = true;
            }
            catch (Exception oEx)
            {
                MessageBox.Show(oEx.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(oEx.ToString(), oEx.Message,
                                                                "", Name, "ImportWizard");
                }
                catch
                {

                }
            }
            finally
            {
                sFileName = null;
            }
        }
        #region File Selection

        /// <summary>
        /// Shows the open dialog and rejects a file that oTools.CanWrite reports as not writable,
        /// such as one open in another program or marked read-only, returning -1 with the message
        /// in sErr.
        /// </summary>
        private int GetFileDetails(ref String sFieName, ref string sErr)
        {

            String sFileSelected = String.Empty;
            OpenFileDialog ofd;

            try
            {
                ofd = new OpenFileDialog();
                // The pattern *.xls* lists files whose extension starts with .xls, which covers
                // both .xls and .xlsx.
                ofd.Filter = "Excel Files(*.xlsx*)|*.xls*";
                if (ofd.ShowDialog() != DialogResult.Cancel)
                {
                    oTools.Msg("Loading Data...");
                    Cursor.Current = Cursors.WaitCursor;
                    if (!ofd.FileName.Trim().Equals(String.Empty))
                    {
                        if (
                            !oTools.CanWrite(ofd.FileName.Trim(), ref sErr))
                            throw new Exception("Bulk Import operation aborted!\nThe selected file is opened outside wrench or READ-ONLY. Close the file and try again.");
                    }
                    sFileSelected = ofd.FileName;
                }
                // No selection gives 0, so the caller returns without a message.
                if (sFileSelected == String.Empty)
                    return 0;

                sFieName = sFileSelected;
                return 1;
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                return -1;
            }
            finally
            {
                ofd = null;
            }
        }
        #endregion

        #region PopulatedatafromExcel
        /// <summary>
        /// Reads the workbook into oDsExcelClone and turns it into the BOM list in a fixed
        /// sequence: load the table layout for the category, read the sheet, reduce it to BOM
        /// columns, map fields, auto-link them, check the mapping, copy to oDsExcel, then fill the
        /// column choices and the BOM list. A failing step ends with -1 and its message in sErr; an
        /// empty first table gives the M_7145 message. Returns 1 on success.
        /// </summary>
        private int PopulateDatafromExcel(String sFile, ref string sErr)
        {
            AppLink.Excel_Interface oExcelInterface = new AppLink.Excel_Interface();
            clsBulkImport oclsImport = new clsBulkImport(ref oTools);
            BOMUtilities oBOMUtilities = null;
            DataRow dr = null;
            int iResult = -1;
            int iIndex = 0;
            try
            {

                oclsImport.BOMCategoryID = iBomCategoryID;
                //To load a single worksheet
                if (!oclsImport.LoadWrenchTable(ref oDsExcelClone, ref sErr))
                    throw new Exception(sErr);
                //Fills the WrenchExcelMaster dataset
                if (oExcelInterface.ReadExcel(ref oDsExcelClone, sFile, false, ref sErr) < 1)
                    throw new Exception(sErr);
                //Changing the WrenchExcelMaster dataset to include the BOM details only
                if (!oclsImport.InitializeExcelClone(ref oDsExcelClone, ref sErr))
                    throw new Exception(sErr);
                // The path is shown as soon as the sheet has been read, before the mapping is
                // checked.
                txtFilePath.Text = sFile;
                if (oDsExcelClone != null && oDsExcelClone.Tables.Count > 0 &&
                    oDsExcelClone.Tables[0].Rows.Count > 0)
                {
                    iSelectedIndex = iIndex;
                    iResult = oclsImport.InitializeFieldMapping(ref oDsExcelClone, iSelectedIndex, ref iIndex, ref sErr);
                    if (iResult < 0)
                        throw new Exception(sErr);

                    if (oBOMUtilities == null)
                        oBOMUtilities = new BOMUtilities(ref oTools);
                    // The auto-link result is not used; ValidateBOMFields below decides whether
                    // the mapping can be used.
                    iResult = oBOMUtilities.AutoLinkFields(ref oDsExcelClone, ref sErr);
                    if (oDsExcelClone != null && oDsExcelClone.Tables.Count > 0)
                    {
                        // A rejected automatic mapping marks iLinkValidated -1 and points the user
                        // to the advanced option, where frmImportLinks lets the links be set by
                        // hand.
                        if (!oclsImport.ValidateBOMFields(oDsExcelClone, ref sErr))
                        {
                            iLinkValidated = -1;
                            throw new Exception(sErr + "\nPlease go through advanced option to check it.");
                        }

                        //Fills the selected column in the new dataset
                        oDsExcel = oDsExcelClone.Copy();
                        // Cleared so FillBOMList builds a new list for this file.
                        oDsWrenchVsExcel = null;

                        iResult = oclsImport.FillChooseColumnDataSet(oDsExcel, ref oDsChooseColumn, ref sErr);

                        if (iResult < 0)
                            throw (new Exception(sErr));

                        // If the BOM list cannot be built the form closes; the method still
                        // returns 1 afterwards.
                        if (!oclsImport.FillBOMList(oDsExcel, ref oDsWrenchVsExcel, ref sErr))
                            Close();

                    }
                    iResult = 1;
                }
                else
                {
                    iResult = -1;
                    sErr = WMsg.MsgManager.GetMessage("M_7145");
                }
                return iResult;
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                return -1;
            }
            finally
            {
                oExcelInterface = null;
                oclsImport = null;
            }
        }


        #endregion
        #endregion

        /// <summary>
        /// Writes the validated BOMs inside a transaction begun with 'B' and ended with 'C' on
        /// success or 'R' on any exception. It builds empty tables shaped like BOM_DTL, BOM_HDR,
        /// BOM_PLANT and BOM_CIRCUIT_REF, adds one header per ASSIGN_BOM row with the detail and
        /// circuit rows of that BOM, bulk-copies the tables, starts workflows, runs the queued
        /// child-BOM and plant statements, saves custom properties, advances the item counter and
        /// updates change notices. Returns Success with a summary in SBulckImportMsg, or Failure
        /// with 'Import Failed: ' and the reason.
        /// </summary>
        private ReturnCode BulkImport(DataSet roDsWrenchVsExcel, ref string SBulckImportMsg)
        {
            ReturnCode rcode = ReturnCode.Failure;
            WBizLogics.CBom oBOM = new WBizLogics.CBom();
            BOMUtilities oBOMUtilities = new BOMUtilities(ref oTools);
            cSecurity oSecurity = new cSecurity(ref oTools);
            Shared.NucleusEnumerators.ReturnCode_Nucleus iLevelStatus = Shared.NucleusEnumerators.ReturnCode_Nucleus.UnknownError;
            Shared.NucleusEnumerators.SecurityAccess vAccessType = Shared.NucleusEnumerators.SecurityAccess.ViewRights;
            string[] SQL = new string[4], sArrCondition;
            ArrayList sUpdateBOMId = new ArrayList();
            ArrayList sUpdatePlant = new ArrayList();
            ArrayList oArCustomLov = null;
            string[] sMultipleSourceInsertString = new string[1], SQLArr = new string[1];
            string[] sMultipleSourceUpdateString = new string[1], SQLArr1 = new string[1];
            DataSet oDsImportDetail = new DataSet();
            DataSet oDsbtEmptyBOM = null;
            string sCurrentDate = string.Empty;
            DataTable oDtBOMExcel = new DataTable();
            DataTable oDtBOMMaster = new DataTable();
            DataTable oDtBOMDetail = new DataTable();
            DataTable oDtBOMPlant = new DataTable();
            DataTable oDtBOMCircuitRef = new DataTable();

            DataRow[] oFind, OResultRows;
            string sErr = string.Empty;
            int iResult = -1;
            int iIndex = 0;
            int iValue = 0;
            int iItemId1 = -1;
            bool bDuplicateCheck = false;
            try
            {
                oTools.DBTransaction("B", ref sErr);
                rcode = WBizLogics.CAccessGateway.GetDate(ref sCurrentDate, ref sErr);
                if (rcode == ReturnCode.Failure)
                {
                    throw new Exception(sErr);
                }
                // NEXT_ITEM_ID gives the base for new item IDs. CreateBOMDtl adds 1 before each
                // item, so with a base of 500 and three items the IDs are 501, 502 and 503, and
                // the counter is later set to 504.
                if (WBizLogics.CAccessGateway.GetNextID("NEXT_ITEM_ID", "SYS_COUNTERS", ref iIndex, ref sErr) == ReturnCode.Failure)
                {
                    throw new Exception(sErr);
                }

                #region Create Sample Structure

                //Creating Temp WF Table
                DataTable oDTWF = new DataTable();
                // Collects one workflow request per new BOM that needs routing, linked to its
                // sheet row by SL_NO for reporting.
                oDTWF.Columns.Add("SL_NO", typeof(int));
                oDTWF.Columns.Add("OBJECT_ID", typeof(int));
                oDTWF.Columns.Add("WF_ID", typeof(int));

                oDtBOMExcel = roDsWrenchVsExcel.Tables[0];
                // WHERE 1=0 returns no rows but the full column layout, so the copied tables match
                // their target tables for BulkCopy.
                SQL[0] = "*, SELECT * FROM  BOM_DTL WHERE  1=0";
                SQL[1] = "*, SELECT * FROM  BOM_HDR WHERE 1=0";
                SQL[2] = "*, SELECT * FROM  BOM_PLANT WHERE 1=0";
                SQL[3] = "*, SELECT * FROM  BOM_CIRCUIT_REF WHERE 1=0";
                iResult = oTools.GetData(oTools.Native, SQL, ref oDsImportDetail, ref sErr);
                if (iResult == (int)ReturnCode.Failure)
                    throw new Exception(sErr);
                oDtBOMDetail = oDsImportDetail.Tables[0].Copy();
                oDtBOMMaster = oDsImportDetail.Tables[1].Copy();
                oDtBOMPlant = oDsImportDetail.Tables[2].Copy();
                oDtBOMCircuitRef = oDsImportDetail.Tables[3].Copy();
                #endregion

                //Get All ,'Assign BOM' Rows
                OResultRows = roDsWrenchVsExcel.Tables[0].Select("ASSIGN_BOM=1");
                // One marked row per BOM, set by ValidateChildBOMs; a header creation failure
                // aborts the whole import through the exception below.
                if (OResultRows != null && OResultRows.Length != 0)
                {
                    for (int iResultCnt = 0; iResultCnt < OResultRows.Length; iResultCnt++)
                    {
                        DataRow odrHeader = OResultRows[iResultCnt];
                        iResult = CreateBOMHdr(odrHeader, ref oDtBOMMaster, ref oDtBOMPlant, ref oDTWF, ref sUpdateBOMId, ref sUpdatePlant, ref iBOMId, ref sErr);
                        if (iResult > 0)
                        {
                            // The new BOM_ID is stored on the marked row; MakeSqlForCustomProperty
                            // later treats rows with a BOM_ID as header rows.
                            OResultRows[iResultCnt]["BOM_ID"] = iBOMId;
                            oFind = null;
                            // Selects all sheet rows of the same BOM key, the marked one included,
                            // as its detail lines.
                            if (iBomCategoryID == 2)
                                oFind = oDtBOMExcel.Select("PARENT_PART_NO = '" + OResultRows[iResultCnt]["PARENT_PART_NO"].ToString().Trim() + "' AND BOM_USAGE_ID=" + OResultRows[iResultCnt]["BOM_USAGE_ID"]);
                            else
                                oFind = oDtBOMExcel.Select("PARENT_PART_NO = '" + OResultRows[iResultCnt]["PARENT_PART_NO"].ToString().Trim() + "' AND BOM_USAGE_ID=" + OResultRows[iResultCnt]["BOM_USAGE_ID"] + " AND [BOM_ALT\\W]=" + OResultRows[iResultCnt]["BOM_ALT\\W"] + " AND IS_VARIANT=" + OResultRows[iResultCnt]["IS_VARIANT"]);
                            if (oFind != null && oFind.Length != 0)
                            {
                                // iIndex is passed by reference and keeps rising across BOMs, so
                                // item IDs stay distinct within the import.
                                iResult = CreateBOMDtl(oFind, ref oDtBOMDetail, ref oDtBOMCircuitRef, iBOMId, ref iIndex, ref sErr);
                                if (iResult == (int)ReturnCode.Failure)
                                    throw new Exception(sErr);
                            }

                        }
                        else
                            throw new Exception(sErr);
                    }
                }

                // Bulk copies run in the order header, plant, detail, circuit reference; empty
                // tables are skipped and a Failure code aborts with a rollback.
                if (oDtBOMMaster.Rows.Count > 0)
                {
                    oProgressManager.Increment(false);
                    DataSet oDsInsert = new DataSet();
                    sErr = string.Empty;
                    oDsInsert.Tables.Add(oDtBOMMaster);
                    iValue = oTools.BulkCopy(oDsInsert, sMultipleSourceInsertString, sMultipleSourceUpdateString, "BOM_HDR", ref sErr);

                    if (iValue == (int)ReturnCode.Failure)
                    {
                        throw new Exception(sErr);
                    }
                    oProgressManager.Increment(false);
                }
                if (oDtBOMPlant.Rows.Count > 0)
                {
                    oProgressManager.Increment(false);
                    DataSet oDsInsert = new DataSet();
                    sErr = string.Empty;
                    oDsInsert.Tables.Add(oDtBOMPlant);
                    iValue = oTools.BulkCopy(oDsInsert, sMultipleSourceInsertString, sMultipleSourceUpdateString, "BOM_PLANT", ref sErr);

                    if (iValue == (int)ReturnCode.Failure)
                    {
                        throw new Exception(sErr);
                    }
                    oProgressManager.Increment(false);
                }
                if (oDtBOMDetail.Rows.Count > 0)
                {
                    oProgressManager.Increment(false);
                    DataSet oDsInsert = new DataSet();
                    sErr = string.Empty;
                    oDsInsert.Tables.Add(oDtBOMDetail);
                    iValue = oTools.BulkCopy(oDsInsert, sMultipleSourceInsertString, sMultipleSourceUpdateString, "BOM_DTL", ref sErr);

                    if (iValue == (int)ReturnCode.Failure)
                    {
                        throw new Exception(sErr);
                    }
                    oProgressManager.Increment(false);
                }


                if (oDtBOMCircuitRef.Rows.Count > 0)
                {
                    oProgressManager.Increment(false);
                    DataSet oDsInsert = new DataSet();
                    sErr = string.Empty;
                    oDsInsert.Tables.Add(oDtBOMCircuitRef);
                    iValue = oTools.BulkCopy(oDsInsert, sMultipleSourceInsertString, sMultipleSourceUpdateString, "BOM_CIRCUIT_REF", ref sErr);

                    if (iValue == (int)ReturnCode.Failure)
                    {
                        throw new Exception(sErr);
                    }
                    oProgressManager.Increment(false);
                }

                // For each BOM needing routing, the current user's Edit access on the new BOM is
                // checked. On success with no message the workflow is assigned; a security message
                // or a failed assignment is written into IS_ERROR of the sheet row behind
                // 'Imported Successfully', and bDuplicateCheck switches the summary text. A
                // non-success security result leaves the row as it is.
                if (oDTWF != null && oDTWF.Rows.Count > 0)
                {
                    Workflow.cWorkFlow oWF = new Workflow.cWorkFlow(ref oTools);
                    oFind = null;
                    for (int c = 0; c < oDTWF.Rows.Count; c++)
                    {
                        oDsbtEmptyBOM = null;
                        oProgressManager.Increment(false);
                        sErr = string.Empty;
                        Int32.TryParse(oDTWF.Rows[c]["OBJECT_ID"].ToString(), out iItemId1);

                        iLevelStatus = oSecurity.CheckSecurity<Shared.NucleusEnumerators.ProductStructure.Security>(
                           iItemId1,
                           NucleusEnumerators.Nucleus_Objects.Product_Structure,
                           NucleusEnumerators.ProductStructure.Security.Edit,
                           oTools.LoginName,
                           ref vAccessType, ref sErr);

                        if (iLevelStatus == NucleusEnumerators.ReturnCode_Nucleus.Success)
                        {
                            if (sErr.Length > 0)
                            {
                                oFind = roDsWrenchVsExcel.Tables[0].Select("SL_NO = " + oDTWF.Rows[c]["SL_NO"].ToString());
                                if (oFind.Length != 0)
                                {
                                    oFind[0]["IS_ERROR"] = "Imported Successfully," + sErr;
                                    bDuplicateCheck = true;
                                }
                            }
                            else
                            {
                                iResult = oWF.Assign(Convert.ToInt32(oDTWF.Rows[c]["OBJECT_ID"].ToString()), "BOM",
                                            Convert.ToInt32(oDTWF.Rows[c]["WF_ID"].ToString()),
                                            -2, 0, 0, 0, 0, 0, oDsbtEmptyBOM, string.Empty, 0, ref sErr, false);
                                if (iResult < 0)
                                {
                                    oFind = roDsWrenchVsExcel.Tables[0].Select("SL_NO = " + oDTWF.Rows[c]["SL_NO"].ToString());
                                    if (oFind.Length != 0)
                                    {
                                        oFind[0]["IS_ERROR"] = "Imported Successfully, but failed to start workflow";
                                        bDuplicateCheck = true;
                                    }

                                }
                            }
                        }
                    }
                    // Accepts the notes written above so the sheet keeps them without pending
                    // changes.
                    roDsWrenchVsExcel.Tables[0].AcceptChanges();
                }
                // The UPDATE_CHILD_BOMID and PLANT_OBJECTS statements queued by CreateBOMHdr run
                // one per call, after the headers have been bulk-copied.
                if (sUpdateBOMId.Count > 0)
                {
                    for (int iCnt = 0; iCnt < sUpdateBOMId.Count; iCnt++)
                    {
                        sErr = string.Empty;
                        sArrCondition = new string[1];
                        string[] sArray = new string[1];
                        sArrCondition[0] = sUpdateBOMId[iCnt].ToString();
                        rcode = WBizLogics.CAccessGateway.ExecuteSQL(sArrCondition, ref sArray, ref sErr);

                    }
                }
                if (sUpdatePlant.Count > 0)
                {
                    for (int iCnt = 0; iCnt < sUpdatePlant.Count; iCnt++)
                    {
                        sErr = string.Empty;
                        sArrCondition = new string[1];
                        string[] sArray = new string[1];
                        sArrCondition[0] = sUpdatePlant[iCnt].ToString();
                        rcode = WBizLogics.CAccessGateway.ExecuteSQL(sArrCondition, ref sArray, ref sErr);

                    }
                }
                //To Insert Custom Property Details
                if (roDsWrenchVsExcel != null && roDsWrenchVsExcel.Tables.Count > 0)
                {
                    // Custom properties are written after the headers and items, using the BOM_ID
                    // and ITEM_ID values stored on the sheet rows; a Failure result rolls
                    // everything back.
                    iResult = MakeSqlForCustomProperty(ref roDsWrenchVsExcel, ref sErr);
                    if (iResult == (int)ReturnCode.Failure)
                        throw new Exception(sErr);
                    if (roDsWrenchVsExcel != null && roDsWrenchVsExcel.Tables[0].Rows.Count > 0)
                    {
                        CustomProperties.Custom oCustom = new CustomProperties.Custom(ref oTools);

                        iResult = oCustom.SaveCustomLovInObjects(ref oArCustomLov, oDtBOMMaster, -1, -1, -1, ref sErr);
                        oCustom = null;
                    }



                }
                // Stores the next free item ID: the last one used plus one.
                iIndex = iIndex + 1;

                SQLArr[0] = " UPDATE SYS_COUNTERS SET NEXT_ITEM_ID = " + iIndex;


                // A failure updating the counter rolls back the whole import.
                rcode = WBizLogics.CAccessGateway.ExecuteSQL(SQLArr, ref SQLArr1, ref sErr);
                if (rcode != ReturnCode.Success)
                {
                    throw new Exception(sErr);
                }

                #region Update Plant Info for DCN


                oDtBOMDetail.AcceptChanges();

                // Change-notice update for the BOM in iBOMId, the last header created. When that
                // header is linked to a DCN with a change request, the DCN status is 1 or lower
                // and the header is under revision, each new detail item with an ID is passed to
                // UpdateCN; a failure there rolls back the import. Only the first DCN row returned
                // is read.
                if (oDtBOMDetail != null && oDtBOMDetail.Rows.Count > 0)
                {
                    int iItemId = 0;
                    string[] SqlArr = new string[1];
                    DataSet oDsDCN = null;
                    int iCR_ID = 0;
                    int iIsUnderREV = 0;
                    int iDCNStatus = 0;
                    SqlArr[0] = "*, Select DO.DCN_ID,BH.IS_UNDER_REV,DCN_MST.STATUS FROM DCN_OBJECTS DO " +
                       " INNER JOIN DCN_MST on DO.DCN_ID=DCN_MST.DCN_ID AND CR_ID IS NOT NULL AND CR_ID>0 " +
                       " INNER JOIN BOM_HDR BH ON DO.OBJECT_ID= BH.BOM_ID AND BOM_ID= " + iBOMId +
                       " AND DO.REVISION_NO=BH.INT_REV_NO WHERE DO.OBJECT_TYPE=" + (int)NucleusEnumerators.Nucleus_Objects.Product_Structure + "";
                    iResult = oTools.GetData(oTools.Native, SqlArr, ref oDsDCN, ref sErr);
                    if (iResult == 1)
                    {
                        if (oDsDCN != null && oDsDCN.Tables.Count != 0 && oDsDCN.Tables[0].Rows.Count != 0)
                        {
                            Int32.TryParse(oDsDCN.Tables[0].Rows[0]["STATUS"].ToString(), out iDCNStatus);
                            Int32.TryParse(oDsDCN.Tables[0].Rows[0]["DCN_ID"].ToString(), out iCR_ID);
                            Int32.TryParse(oDsDCN.Tables[0].Rows[0]["IS_UNDER_REV"].ToString(), out iIsUnderREV);
                            if (iDCNStatus <= 1 && iCR_ID > 0 && iIsUnderREV == 1)
                            {
                                for (int i = 0; i < oDtBOMDetail.Rows.Count; i++)
                                {
                                    Int32.TryParse(oDtBOMDetail.Rows[i]["ITEM_ID"].ToString(), out iItemId);
                                    if (iItemId > 0)
                                    {
                                        sErr = string.Empty;
                                        if (oBOMUtilities.UpdateCN(1, iBOMId, iItemId, string.Empty, ref sErr) != 1)
                                        {
                                            throw new Exception(sErr);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
                if (bDuplicateCheck)
                {
                    SBulckImportMsg = "Imported Successfully, but failed to start workflow, See Details....";
                }
                else
                {
                    SBulckImportMsg = "Imported Successfully";
                }
                rcode = ReturnCode.Success;
                oTools.DBTransaction("C", ref sErr);
            }
            catch (Exception oEx)
            {
                // Any exception rolls the transaction back, and its message becomes the text the
                // completion page shows.
                oTools.DBTransaction("R", ref sErr);
                rcode = ReturnCode.Failure;

                SBulckImportMsg = "Import Failed: " + oEx.Message;
            }

            return rcode;
        }

        /// <summary>
        /// Appends one BOM_HDR row for a marked sheet row and queues the statements that must run
        /// after the bulk copy. The new BOM_ID comes from the NEXT_BOM_ID counter and is also
        /// returned through iNewBOMID. Material headers take type number, variant flag and group
        /// from the row, while Standard headers get 0 for the first two. It also adds a workflow
        /// request when routing is required, and queues an UPDATE_CHILD_BOMID call and a
        /// PLANT_OBJECTS insert. Returns Success or -1 with rsErr set.
        /// </summary>
        private int CreateBOMHdr(DataRow oDr, ref DataTable oBOM_HDR, ref DataTable oBOM_PLANT, ref DataTable oDtWF, ref ArrayList sUpdateBOMId, ref ArrayList sUpdatePlant, ref int iNewBOMID, ref string rsErr)
        {

            DataRow oBOM_ROW;
            DataSet oDsBOMCount = null;
            string[] SQL = new string[2];
            int iResult = -1;
            DataRow drWf = null;
            int iPlant = -1;
            string sPlant = string.Empty;
            string sDate = string.Empty;
            ReturnCode rcode = ReturnCode.Failure;
            try
            {
                rcode = WBizLogics.CAccessGateway.GetDate(ref sDate, ref rsErr);
                if (rcode == ReturnCode.Failure)
                {
                    throw new Exception(rsErr);
                }
                if (WBizLogics.CAccessGateway.GetNextID("NEXT_BOM_ID", "SYS_COUNTERS", ref iNewBOMID, ref rsErr) == ReturnCode.Failure)
                {
                    throw new Exception(rsErr);
                }
                oBOM_ROW = oBOM_HDR.NewRow();
                oBOM_ROW["BOM_ID"] = iNewBOMID;
                oBOM_ROW["PARENT_PART_ID"] = oDr["PARENT_PART_ID"];
                oBOM_ROW["BOM_USAGE_ID"] = oDr["BOM_USAGE_ID"];
                oBOM_ROW["BOM_CATEGORY_ID"] = oDr["BOM_CATEGORY_ID"];
                if (iBomCategoryID == 1)
                {
                    oBOM_ROW["BOM_ALT"] = oDr["BOM_ALT\\W"];
                    oBOM_ROW["IS_VARIANT"] = oDr["IS_VARIANT"];
                    oBOM_ROW["BOM_GROUP_ID"] = oDr["BOM_GROUP"];
                }
                else
                {
                    oBOM_ROW["BOM_ALT"] = 0;
                    oBOM_ROW["IS_VARIANT"] = 0;
                }
                oBOM_ROW["BOM_STATUS"] = oDr["BOM_STATUS"];
                oBOM_ROW["REV_SERIES_ID"] = oDr["REV_SERIES_ID"];
                oBOM_ROW["INT_REV_NO"] = oDr["INT_REV_NO"];
                oBOM_ROW["INT_REV_NO_INDEX"] = oDr["INT_REV_NO"];
                // An empty header quantity becomes 0; the test uses the \W text.
                if (!oDr["QTY\\W"].ToString().Trim().Equals(string.Empty) && oDr["QTY\\W"].ToString() != "")
                    oBOM_ROW["QTY"] = oDr["QTY\\W"];
                else
                    oBOM_ROW["QTY"] = 0;

                if (oDr["WEIGHT_UOM"].ToString().Trim().Equals(string.Empty))
                    oBOM_ROW["WEIGHT_UOM"] = DBNull.Value;
                else
                    oBOM_ROW["WEIGHT_UOM"] = oDr["WEIGHT_UOM"];

                // A blank Valid From gets the server date as 'yyyy/MM/dd HH:mm' text formatted
                // with en-US.
                if (!oDr["VALID_FROM\\W"].ToString().Trim().Equals(string.Empty) && oDr["VALID_FROM\\W"].ToString() != "")
                    oBOM_ROW["VALID_FROM"] = oDr["VALID_FROM\\W"];
                else
                    oBOM_ROW["VALID_FROM"] = Convert.ToDateTime(sDate).ToString("yyyy/MM/dd HH:mm", CultureInfo.CreateSpecificCulture("en-US"));
                oBOM_ROW["REMARKS"] = oDr["REMARKS\\W"];
                oBOM_ROW["CREATED_BY"] = oDr["CREATED_BY"];
                oBOM_ROW["CREATED_ON"] = oDr["CREATED_ON"];
                // A row without IS_UNDER_REV data creates a header with IS_UNDER_REV 0.
                if (!oDr["IS_UNDER_REV"].ToString().Trim().Equals(string.Empty) && oDr["IS_UNDER_REV"].ToString() != "")
                    oBOM_ROW["IS_UNDER_REV"] = oDr["IS_UNDER_REV"];
                else
                    oBOM_ROW["IS_UNDER_REV"] = 0;
                // The header belongs to the plant in oTools.miPlantID.
                oBOM_ROW["PLANT_ID"] = oTools.miPlantID;

                if (!oDr["ERP_STATUS"].ToString().Trim().Equals(string.Empty) && oDr["ERP_STATUS"].ToString() != "")
                {
                    oBOM_ROW["BOM_ERP_STATUS"] = oDr["ERP_STATUS"];
                }
                else
                {
                    oBOM_ROW["BOM_ERP_STATUS"] = 0;
                }
                // DBNull.Value.ToString() is an empty string, so this condition means routing flag
                // '1' and a non-empty workflow team ID.
                if (oDr["ROUTING_REQD"].ToString() == "1" && oDr["WORK_FLOW_TEAM_ID"].ToString() != DBNull.Value.ToString())
                {
                    drWf = oDtWF.NewRow();
                    drWf["SL_NO"] = oDr["SL_NO"].ToString();
                    drWf["OBJECT_ID"] = iNewBOMID;
                    drWf["WF_ID"] = oDr["WORK_FLOW_TEAM_ID"].ToString();
                    oDtWF.Rows.Add(drWf);
                    oDtWF.AcceptChanges();
                }

                // The row exists only in the DataTable until BulkImport bulk-copies it.
                oBOM_HDR.Rows.Add(oBOM_ROW);
                if (WBizLogics.CAccessGateway.GetFieldValue("PLANT_ID", "BOM_HDR", " BOM_ID =" + iNewBOMID, ref sPlant, ref rsErr) == ReturnCode.Success)
                {
                    if (sPlant.Length > 0)
                        Int32.TryParse(sPlant, out iPlant);
                }
                // The queued text calls UPDATE_CHILD_BOMID with variant flag, type number, usage,
                // group, new BOM ID, plant and parent part. Standard passes 0, 0 and null in the
                // variant, number and group places; Material passes an empty string when no group
                // is set.
                if (iBomCategoryID == 2)
                {
                    //Update child bom id
                    SQL[0] = "  UPDATE_CHILD_BOMID " + 0 + "," + 0 + "," + oDr["BOM_USAGE_ID"].ToString() + ", null," + iNewBOMID.ToString() + "," + oTools.miPlantID + "," + oDr["PARENT_PART_ID"].ToString();
                    sUpdateBOMId.Add(SQL[0]);
                }
                else
                {
                    if (!oDr["BOM_GROUP"].ToString().Trim().Equals(string.Empty) && oDr["BOM_GROUP"].ToString() != "")
                    {
                        //Update child bom id
                        SQL[0] = "  UPDATE_CHILD_BOMID " + Convert.ToInt32(oDr["IS_VARIANT"].ToString()) + "," + oDr["BOM_ALT\\W"].ToString() + "," + oDr["BOM_USAGE_ID"].ToString() + "," + oDr["BOM_GROUP"].ToString() + "," + iNewBOMID.ToString() + "," + oTools.miPlantID + "," + oDr["PARENT_PART_ID"].ToString();
                    }
                    else
                    {
                        //Update child bom id
                        SQL[0] = "  UPDATE_CHILD_BOMID " + Convert.ToInt32(oDr["IS_VARIANT"].ToString()) + "," + oDr["BOM_ALT\\W"].ToString() + "," + oDr["BOM_USAGE_ID"].ToString() + ",''," + iNewBOMID.ToString() + "," + oTools.miPlantID + "," + oDr["PARENT_PART_ID"].ToString();
                    }
                    sUpdateBOMId.Add(SQL[0]);
                }
                //Plant Id
                SQL[0] = "INSERT INTO PLANT_OBJECTS" +
                         "(OBJECT_TYPE, OBJECT_ID, PLANT_ID, OPERATION_TYPE)" +
                         " VALUES" +
                         "(" + (int)Shared.NucleusEnumerators.Nucleus_Objects.Product_Structure + "," + iNewBOMID + "," + oTools.miPlantID + ",0)";
                // Registers the new BOM in the current plant; the statement runs later from
                // sUpdatePlant in BulkImport.
                sUpdatePlant.Add(SQL[0]);
                iResult = (int)ReturnCode.Success;
            }
            catch (Exception oEx)
            {
                rsErr = oEx.Message;
            }
            return iResult;
        }

        /// <summary>
        /// Appends one BOM_DTL row per child sheet row of a new BOM and one BOM_CIRCUIT_REF row per
        /// stored circuit reference. iItemId, shared across calls by reference, gives each item its
        /// ID, and the ID is written back to the sheet row. Returns Success, or Failure with rsErr
        /// set.
        /// </summary>
        private int CreateBOMDtl(DataRow[] oDrChilds, ref DataTable oBOM_DTL, ref DataTable oBOM_CIR_REF, int iNewBOMID, ref int iItemId, ref string rsErr)
        {
            DataRow oBOM_ROW = null;

            WBizLogics.CBom oBom = new WBizLogics.CBom();
            string sWeight = string.Empty;
            string errMessage = string.Empty;
            string SqlCrit = string.Empty;


            string[] arrCircuitRef = null;

            int iIntRevNo = 0;
            int iResult = -1;
            // Automatic item numbers start at iItemStartBy and advance by iItemIncrimentBy on
            // every row, numbered or not: with start 10 and step 10, rows blank, '25', blank get
            // 10, 25 and 30.
            int iIncrementBy = iItemStartBy;
            DataRow oDr1;
            try
            {
                if (oDrChilds.Length != 0)
                {
                    #region Creating BOM_DTL ROWS
                    for (int iItem = 0; iItem < oDrChilds.Length; iItem++)
                    {
                        iItemId = iItemId + 1;
                        oBOM_ROW = oBOM_DTL.NewRow();
                        oBOM_ROW["BOM_ID"] = iNewBOMID;
                        oBOM_ROW["CHILD_BOM_ID"] = oDrChilds[iItem]["CHILD_BOM_ID"];
                        oBOM_ROW["CHILD_PART_ID"] = oDrChilds[iItem]["CHILD_PART_ID"];
                        oBOM_ROW["SUB_ITEM_NO"] = oDrChilds[iItem]["SUB_ITEM_NO"];
                        if (oDrChilds[iItem]["ITEM_NO\\W"].ToString().Trim().Equals(string.Empty))
                        {
                            oBOM_ROW["ITEM_NO"] = iIncrementBy;
                        }
                        else
                        {
                            oBOM_ROW["ITEM_NO"] = oDrChilds[iItem]["ITEM_NO\\W"];
                        }

                        // A blank item quantity is stored as NULL rather than 0.
                        if (oDrChilds[iItem]["BASE_QTY\\W"].ToString().Trim().Equals(string.Empty))
                            oBOM_ROW["BASE_QTY"] = DBNull.Value;
                        else
                            oBOM_ROW["BASE_QTY"] = oDrChilds[iItem]["BASE_QTY\\W"];
                        if (oDrChilds[iItem]["BASE_UOM"].ToString().Trim().Equals(string.Empty))
                            oBOM_ROW["BASE_UOM_CODE"] = DBNull.Value;
                        else
                            oBOM_ROW["BASE_UOM_CODE"] = oDrChilds[iItem]["BASE_UOM"];
                        if (oDrChilds[iItem]["NET_WEIGHT_UOM"].ToString().Trim().Equals(string.Empty))
                            oBOM_ROW["NET_WEIGHT_UOM"] = DBNull.Value;
                        else
                            oBOM_ROW["NET_WEIGHT_UOM"] = oDrChilds[iItem]["NET_WEIGHT_UOM"];
                        // Set here and again below; the later assignment, which falls back to 0
                        // when the value is empty, is the one kept.
                        oBOM_ROW["QTY_AS_REQD"] = oDrChilds[iItem]["QTY_AS_REQD"];
                        oBOM_ROW["SOURCE_ID"] = oDrChilds[iItem]["SOURCE_ID"];
                        // The detail row takes the entered circuit text, while the circuit table
                        // below uses the list expanded during validation.
                        oBOM_ROW["CIRCUIT_REF"] = oDrChilds[iItem]["CIRCUIT_REF\\W"];
                        oBOM_ROW["ITEM_ID"] = iItemId;
                        oBOM_ROW["ITEM_CAT_ID"] = oDrChilds[iItem]["ITEM_CAT_ID"];
                        oBOM_ROW["ITEM_INDICATOR"] = oDrChilds[iItem]["ITEM_INDICATOR"];
                        if (oDrChilds[iItem]["QTY_AS_REQD"] != null && !oDrChilds[iItem]["QTY_AS_REQD"].ToString().Equals(string.Empty))
                            oBOM_ROW["QTY_AS_REQD"] = oDrChilds[iItem]["QTY_AS_REQD"];
                        else
                            oBOM_ROW["QTY_AS_REQD"] = 0;

                        // MakeSqlForCustomProperty relies on this ID to find item rows.
                        oDrChilds[iItem]["ITEM_ID"] = iItemId;
                        iIntRevNo = 0;
                        int iRevBomId = -1;
                        // The last-modified revision is filled only when the header revision can
                        // be read.
                        if (oBom.GetBomHdrIntRevNo(iNewBOMID, ref iIntRevNo, ref iRevBomId, ref rsErr) == ReturnCode.Success)
                        {
                            oBOM_ROW["LAST_MODIFIED_BOM_INT_REV_NO"] = iIntRevNo;
                        }

                        // UNIT_WEIGHT is copied from the child part when it has one.
                        SqlCrit = "PART_ID = " + Convert.ToInt32(oDrChilds[iItem]["CHILD_PART_ID"].ToString());
                        if (oTools.GetFieldValue("UNIT_WEIGHT", "PART_MASTER", SqlCrit, ref sWeight, ref errMessage) == Shared.Enumerators.ReturnCodes.Success)
                        {
                            if (sWeight.Length > 0)
                                oBOM_ROW["UNIT_WEIGHT"] = sWeight;
                        }
                        oBOM_ROW["PLANT_ID"] = oTools.miPlantID;
                        oBOM_DTL.Rows.Add(oBOM_ROW);

                        // The expanded list ends with a comma, so Split yields an empty last
                        // piece, which the check below skips.
                        if (oDrChilds[iItem]["CIRCUIT_REF"] != null && !oDrChilds[iItem]["CIRCUIT_REF"].ToString().Equals(string.Empty))
                        {
                            arrCircuitRef = null;
                            arrCircuitRef = oDrChilds[iItem]["CIRCUIT_REF"].ToString().Split(',');

                            //Inserting data  in to BOM_CIRCUIT_REF table
                            for (int i = 0; i < arrCircuitRef.Length; i++)
                            {
                                if (arrCircuitRef[i].ToString() != string.Empty)
                                {
                                    oDr1 = oBOM_CIR_REF.NewRow();

                                    oDr1["BOM_ID"] = iNewBOMID;
                                    oDr1["ITEM_ID"] = iItemId;
                                    oDr1["CIRCUIT_REF"] = arrCircuitRef[i].ToString();
                                    oBOM_CIR_REF.Rows.Add(oDr1);
                                }
                            }
                        }
                        // The step is added after each row, including rows with an explicit item
                        // number.
                        iIncrementBy = iIncrementBy + iItemIncrimentBy;
                    }
                    oBOM_DTL.AcceptChanges();
                    #endregion Creating BOM_DTL ROWS
                }


                iResult = (int)ReturnCode.Success;


            }
            catch (Exception oEx)
            {
                rsErr = oEx.Message;
                iResult = (int)ReturnCode.Failure;
            }
            return iResult;
        }
        #region LinkLabel Error & Warning
        /// <summary>
        /// Exports the checked data for the user: IS_ERROR and IS_WARNING first, then each data
        /// column that has an entry in oDsChooseColumn, written through
        /// Excel_Interface.WriteToExcel under a name stamped with the local time in dd-MMM-yyyy
        /// HH_mm_ss form.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string[] strColName;
            int iColumnCount = 0;
            int iInc = 2;
            AppLink.Excel_Interface oExcel = new AppLink.Excel_Interface();
            string sErr = string.Empty;
            try
            {
                iColumnCount = oDsChooseColumn.Tables[0].Rows.Count;
                // Room for the two message columns plus one per column choice.
                strColName = new string[iColumnCount + 2];

                strColName[0] = "IS_ERROR";
                strColName[1] = "IS_WARNING";

                DataRow oDRfind;
                for (int iColumn = 0; iColumn < oDsWrenchVsExcel.Tables[0].Columns.Count; iColumn++)
                {
                    // Dataset columnName is the wrenchcolumn name

                    oDRfind = oDsChooseColumn.Tables[0].Rows.Find(oDsWrenchVsExcel.Tables[0].Columns[iColumn].ColumnName);
                    // The lookup key is the data column name; the found entry's FIELD_NAME is then
                    // used as the name of the column to export.
                    if (oDRfind != null)
                    {
                        strColName[iInc] = oDRfind["FIELD_NAME"].ToString();
                        iInc++;
                    }
                }


                DataView oView = new DataView(oDsWrenchVsExcel.Tables[0]);

                //To write error file after checking data.

                DataTable oDtExcelFormatted = oView.ToTable(false, strColName);
                oDtExcelFormatted.TableName = "BOM IMPORT ERRORS -" + DateTime.Now.ToString("dd-MMM-yyyy HH_mm_ss", CultureInfo.CreateSpecificCulture("en-US"));
                oExcel.WriteToExcel(oDtExcelFormatted, ref sErr);

            }
            catch (Exception oEx)
            {
                MessageBox.Show(oEx.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(oEx.ToString(), oEx.Message, " ", Name, " BOM");
                }
                catch
                {
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                oExcel = null;
            }
        }


        /// <summary>
        /// Opens frmImportErrors on the current data so the user can correct rows. When it returns
        /// with bImport set, the corrected copy replaces oDsWrenchVsExcel and the wizard
        /// revalidates it: bBulkUpdateonGrid marks the revalidation for the page-change handlers,
        /// the links on page 4 are hidden and page 3 is selected before ValidateImport runs.
        /// </summary>
        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                frmImportErrors frmImportErrors = new frmImportErrors(ref oTools);
                frmImportErrors.oDsImportData = oDsWrenchVsExcel;
                frmImportErrors.oDsExcelData = oDsChooseColumn;
                frmImportErrors.ShowDialog();
                if (frmImportErrors.bImport)
                {
                    oDsWrenchVsExcel = new DataSet();
                    // The dialog's data set is copied and then disposed, so the wizard keeps its
                    // own instance.
                    oDsWrenchVsExcel = frmImportErrors.oDsImportData.Copy();
                    frmImportErrors.oDsImportData.Dispose();
                    bBulkUpdateonGrid = true;
                    wpPage3.Text = "";
                    wpPage3.DescriptionText = "Please wait while wrench completes the validations";
                    linkLabel1.Visible = false;
                    label14.Visible = false;
                    linkLabel2.Visible = false;
                    label15.Visible = false;
                    wpPage4.Refresh();
                    wizardControl.SelectedPage = wpPage3;
                    ValidateImport();
                    bBulkUpdateonGrid = false;
                }
            }
            catch (Exception oEx)
            {
                MessageBox.Show(oEx.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(oEx.ToString(), oEx.Message, " ", Name, " BOM");
                }
                catch
                {

                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }


        /// <summary>
        /// Builds and runs the SQL that stores custom characteristic values of the imported BOMs.
        /// Header rows (with BOM_ID) use columns ending in \CH and the characteristics of their
        /// usage; item rows (with ITEM_ID) use columns ending in \CD and the product-structure
        /// characteristics for OBJ_TYPE_ID 9. Each column name holds the target field before '#'
        /// and the characteristic name after it. The first value for an object and characteristic
        /// table gives an INSERT and later ones an UPDATE of that row, and all statements run in
        /// one ExecuteSQL call.
        /// </summary>
        private int MakeSqlForCustomProperty(ref DataSet oDsExcelCustom, ref string rsErr)
        {
            int iResult = -1;
            string sCharName = string.Empty;
            string sColName = string.Empty;
            string sCustomValue = string.Empty;
            string strKeys = "CUSTOM_OBJECT_CHAR_DETAILS";
            string strcol, strval;
            string strInsertQry = string.Empty;
            string strSqlInsert = string.Empty;
            string strCriteria = string.Empty;
            string strCustomValue = string.Empty;
            string[] sCustomFields = null;
            string[] _strArrQry = null;
            ArrayList altblQry = new ArrayList(0);
            ArrayList arCount = new ArrayList(0);
            ArrayList alItemIDs = new ArrayList(0);
            DataSet tblCharDetadis = new DataSet();
            DataTable oDtblMaster = null;
            DataRow[] drLovList = null;
            int iValue;
            int i = 0;
            int iOBsolete = 0;
            bool bBOMStatus = true;

            try
            {
                _strArrQry = new string[2];
                _strArrQry[0] = "*,SELECT DISTINCT CM.CHAR_NAME,COT.FIELD_NAME,CM.TABLE_ID " +
                                ",CL.OBJ_TYPE, CL.OBJ_TYPE_ID,  CM.DATA_TYPE,CM.LOV_TYPE,CLC.IS_OBSOLETE FROM CUSTOM_OBJ_TYPE_CLASS_LINK CL LEFT OUTER JOIN " +
                                " CUSTOM_CLASS_CHAR_MSTR CLC ON " +
                                " CL.CLASS_ID = CLC.CLASS_ID LEFT OUTER JOIN " +
                                " CUSTOM_CHAR_MSTR CM ON " +
                                " CLC.CHAR_ID = CM.CHAR_ID LEFT JOIN CUSTOM_OBJECT_TYPE_CHAR_LINK COT ON CM.CHAR_ID = COT.CHAR_ID AND COT.OBJECT_TYPE = CL.FIELD_OBJECT_TYPE WHERE CL.OBJ_TYPE = " + (int)Shared.NucleusEnumerators.Nucleus_Objects.BOM_Usage +
                                " AND (CM.FIELD_NAME IS NOT NULL)";
                _strArrQry[1] = "*,SELECT DISTINCT CM.CHAR_NAME,COT.FIELD_NAME,CM.TABLE_ID " +
                                ",CL.OBJ_TYPE, CL.OBJ_TYPE_ID,  CM.DATA_TYPE,CM.LOV_TYPE,CLC.IS_OBSOLETE FROM CUSTOM_OBJ_TYPE_CLASS_LINK CL LEFT OUTER JOIN " +
                                " CUSTOM_CLASS_CHAR_MSTR CLC ON " +
                                " CL.CLASS_ID = CLC.CLASS_ID LEFT OUTER JOIN " +
                                " CUSTOM_CHAR_MSTR CM ON " +
                                " CLC.CHAR_ID = CM.CHAR_ID LEFT JOIN CUSTOM_OBJECT_TYPE_CHAR_LINK COT ON CM.CHAR_ID = COT.CHAR_ID AND COT.OBJECT_TYPE = " + (int)NucleusEnumerators.Nucleus_Objects.Product_Structure + "  WHERE CL.OBJ_TYPE = " + (int)Shared.NucleusEnumerators.Nucleus_Objects.Product_Structure +
                                " AND (CM.FIELD_NAME IS NOT NULL)";
                // Table 0 holds usage-level characteristics and table 1 product-structure ones.
                iResult = oTools.GetData(oTools.Native, _strArrQry, ref tblCharDetadis, ref rsErr);
                if (iResult != (int)ReturnCode.Success)
                    throw new Exception(rsErr);
                // The loop body runs once; i only moves from 0 to 1.
                while (i < 1)
                {
                    oDtblMaster = oDsExcelCustom.Tables[0];
                    arCount = new ArrayList(0);
                    foreach (DataColumn dcols in oDtblMaster.Columns)
                    {
                        // Names ending in \CD or \CH are collected and the others are ignored.
                        if (dcols.ColumnName.Substring(dcols.ColumnName.Length - 3, 3) == "\\CD" || dcols.ColumnName.Substring(dcols.ColumnName.Length - 3, 3) == "\\CH")
                        {
                            try
                            {
                                arCount.Capacity = arCount.Capacity;
                                arCount.Add(dcols.ColumnName.ToString());
                            }
                            catch (Exception oEx)
                            {
                                try
                                {
                                    oTools.ErrorLog(oEx.ToString(), oEx.Message, "MakeSqlForCustomProperty", Name, "BOM");
                                }
                                catch
                                {
                                }
                            }
                            continue;
                        }
                        continue;

                    }
                    if (!(arCount.Count > 0))
                    {
                        i++;
                        continue;
                    }
                    sCustomFields = new string[arCount.Count];
                    for (int s = 0; s < arCount.Count; s++)
                    {
                        sCustomFields[s] = arCount[s].ToString();
                    }

                    // Header rows are those that BulkImport gave a BOM_ID.
                    DataRow[] drArray = oDtblMaster.Select("BOM_ID IS NOT NULL");
                    for (int iRow = 0; iRow < drArray.Length; iRow++)
                    {
                        drLovList = tblCharDetadis.Tables[0].Select("OBJ_TYPE_ID=" + drArray[iRow]["BOM_USAGE_ID"] + " AND OBJ_TYPE =" + (int)NucleusEnumerators.Nucleus_Objects.BOM_Usage);
                        if (drLovList == null || drLovList.Length == 0)
                            continue;
                        sCharName = string.Empty;
                        sColName = string.Empty;
                        iValue = 0;

                        foreach (string scol in sCustomFields)
                        {
                            // Header rows take only \CH columns.
                            if (scol.EndsWith("CD"))
                                continue;
                            iValue = scol.IndexOf("#");
                            // Takes the text between '#' and the three-character suffix: for
                            // 'COL1#Size\CH' (length 12, '#' at 4) Substring(5, 4) gives 'Size'.
                            strcol = scol.Substring(iValue + 1, scol.Length - iValue - 4);
                            foreach (DataRow drLov in drLovList)
                            {
                                Int32.TryParse(drLov["IS_OBSOLETE"].ToString().Trim(), out iOBsolete);
                                if (iOBsolete == 1)
                                {
                                    continue;
                                }
                                if (strcol != drLov["CHAR_NAME"].ToString().Trim())
                                    continue;// char names do not match
                                try
                                {
                                    strval = string.Empty;
                                    strval = drArray[iRow][scol].ToString().Trim();
                                    // Empty values store nothing.
                                    if (strval == string.Empty)
                                        continue;
                                }
                                catch (Exception oEx)
                                {
                                    try
                                    {
                                        oTools.ErrorLog(oEx.ToString(), oEx.Message, "MakeSqlForCustomProperty", Name, "BOM");
                                    }
                                    catch
                                    {
                                    }
                                    continue;
                                }
                                if (strval != string.Empty)
                                {
                                    // Key for one stored row: BOM ID, entered revision and
                                    // characteristic table. The first value for a key starts an
                                    // INSERT and a later one for the same key becomes an UPDATE,
                                    // so two characteristics of one table end up in the same row.
                                    sCharName = drArray[iRow]["BOM_ID"].ToString().Trim() + "_" + drArray[iRow]["INT_REV_NO\\W"].ToString().Trim() + "_" + drLov["TABLE_ID"].ToString().Trim();

                                    if (alItemIDs.Contains(sCharName))
                                        bBOMStatus = false;
                                    else
                                    {
                                        bBOMStatus = true;
                                        alItemIDs.Add(sCharName);
                                    }
                                    if (bBOMStatus)
                                    {
                                        // For an INSERT the field name and the value each carry a
                                        // trailing comma, which is removed when the statement is
                                        // assembled.
                                        strInsertQry = scol.Substring(0, iValue) + ",";
                                        if (drLov["LOV_TYPE"].ToString().Trim().Equals("1"))
                                            strCustomValue = "N\'" + oTools.CompileSQL(strval) + "\',";
                                        else
                                        {
                                            // Numbers go in unquoted in invariant form, dates as
                                            // en-US 'yyyy/MM/dd HH:mm tt' text, and other values,
                                            // list values included, as N'...' text passed through
                                            // CompileSQL.
                                            if (drLov["DATA_TYPE"].ToString() == "0" || drLov["DATA_TYPE"].ToString() == "2") // to store in numeric type filed and for float type filed
                                            {
                                                strCustomValue = FormatNumericValue(strval) + ",";
                                            }
                                            else if (drLov["DATA_TYPE"].ToString() == "3")
                                            {
                                                strCustomValue = "N\'" + Convert.ToDateTime(strval).ToString("yyyy/MM/dd HH:mm tt", CultureInfo.CreateSpecificCulture("en-US")) + "\',";
                                            }
                                            else
                                                strCustomValue = "N\'" + oTools.CompileSQL(strval) + "\',";
                                        }
                                    }
                                    else
                                    {
                                        // For an UPDATE the value becomes a 'field=value'
                                        // assignment.
                                        strInsertQry = scol.Substring(0, iValue);
                                        if (drLov["LOV_TYPE"].ToString().Trim().Equals("1"))
                                            strCustomValue = strInsertQry + "=N\'" + oTools.CompileSQL(strval) + "\'";
                                        else
                                        {
                                            if (drLov["DATA_TYPE"].ToString() == "0" || drLov["DATA_TYPE"].ToString() == "2") // to store in numeric type filed and for float type filed
                                            {
                                                strCustomValue = strInsertQry + "=" + FormatNumericValue(strval);
                                            }
                                            else if (drLov["DATA_TYPE"].ToString() == "3")
                                            {
                                                strCustomValue = strInsertQry + "=N\'" + Convert.ToDateTime(strval).ToString("yyyy/MM/dd HH:mm tt", CultureInfo.CreateSpecificCulture("en-US")) + "\'";
                                            }
                                            else
                                                strCustomValue = strInsertQry + "=N\'" + oTools.CompileSQL(strval) + "\'";

                                        }
                                    }
                                    if (strCustomValue != string.Empty)
                                    {
                                        if (bBOMStatus)
                                        {
                                            // For BOM 42 at revision 0, field COL1 and value text
                                            // v this yields INSERT INTO
                                            // CUSTOM_PRODUCT_STRUCTURE_CHAR_DETAILS (
                                            // OBJECT_TYPE,OBJECT_ID,OBJECT_REV_NO,COL1) VALUES
                                            // (product-structure code,42,0,N'v').
                                            strSqlInsert = "INSERT INTO CUSTOM_PRODUCT_STRUCTURE_CHAR_DETAILS ( OBJECT_TYPE,OBJECT_ID,OBJECT_REV_NO," + strInsertQry.Substring(0, strInsertQry.Length - 1) + ") VALUES (";
                                            strSqlInsert = strSqlInsert + (int)Shared.NucleusEnumerators.Nucleus_Objects.Product_Structure + "," + drArray[iRow]["BOM_ID"].ToString().Trim() + "," + drArray[iRow]["INT_REV_NO"].ToString().Trim() + ",";
                                            strSqlInsert = strSqlInsert + strCustomValue.Substring(0, strCustomValue.Length - 1) + ")";
                                        }
                                        else
                                        {
                                            // The update targets the row that the earlier INSERT
                                            // for the same key creates, since both statements run
                                            // in list order.
                                            strSqlInsert = "UPDATE CUSTOM_PRODUCT_STRUCTURE_CHAR_DETAILS SET " + strCustomValue + "  WHERE " +
                                            "   OBJECT_TYPE=" + (int)Shared.NucleusEnumerators.Nucleus_Objects.Product_Structure + " AND OBJECT_ID=" + drArray[iRow]["BOM_ID"].ToString().Trim() + " AND OBJECT_REV_NO=" + drArray[iRow]["INT_REV_NO"].ToString().Trim();

                                        }
                                        altblQry.Add(strSqlInsert);
                                        strInsertQry = string.Empty;
                                        strCustomValue = string.Empty;

                                    }
                                    // Only the first non-obsolete characteristic with a matching
                                    // name is used for a column.
                                    break;
                                }
                            }
                        }
                    }

                    drArray = null;
                    drArray = oDtblMaster.Select("ITEM_ID IS NOT NULL");
                    for (int iRows = 0; iRows < drArray.Length; iRows++)
                    {
                        // Item rows all use the same characteristic selection: OBJ_TYPE_ID 9 in
                        // table 1.
                        drLovList = tblCharDetadis.Tables[1].Select("OBJ_TYPE_ID=9" + " AND OBJ_TYPE =" + (int)NucleusEnumerators.Nucleus_Objects.Product_Structure);
                        if (drLovList == null || drLovList.Length == 0)
                            continue;
                        sCharName = string.Empty;
                        sColName = string.Empty;
                        iValue = 0;

                        foreach (string scol in sCustomFields)
                        {
                            // Item rows take only \CD columns.
                            if (scol.EndsWith("CH"))
                                continue;
                            iValue = scol.IndexOf("#");
                            strcol = scol.Substring(iValue + 1, scol.Length - iValue - 4);
                            foreach (DataRow drLov in drLovList)
                            {
                                Int32.TryParse(drLov["IS_OBSOLETE"].ToString().Trim(), out iOBsolete);
                                if (iOBsolete == 1)
                                {
                                    continue;
                                }
                                if (strcol != drLov["CHAR_NAME"].ToString().Trim())
                                    continue;// char names do not match
                                try
                                {
                                    strval = string.Empty;
                                    strval = drArray[iRows][scol].ToString().Trim();
                                    if (strval == string.Empty)
                                        continue;
                                }
                                catch (Exception oEx)
                                {
                                    try
                                    {
                                        oTools.ErrorLog(oEx.ToString(), oEx.Message, "MakeSqlForCustomProperty", Name, "BOM");
                                    }
                                    catch
                                    {

                                    }
                                    continue;
                                }
                                if (strval != string.Empty)
                                {
                                    // Item keys use the item ID, a fixed revision 0 and the
                                    // characteristic table.
                                    sCharName = drArray[iRows]["ITEM_ID"].ToString().Trim() + "_0_" + drLov["TABLE_ID"].ToString().Trim();

                                    if (alItemIDs.Contains(sCharName))
                                        bBOMStatus = false;
                                    else
                                    {
                                        bBOMStatus = true;
                                        alItemIDs.Add(sCharName);
                                    }

                                    if (bBOMStatus)
                                    {

                                        strInsertQry = scol.Substring(0, iValue) + ",";
                                        if (drLov["LOV_TYPE"].ToString().Trim().Equals("1"))
                                            strCustomValue = "N\'" + oTools.CompileSQL(strval) + "\',";
                                        else
                                        {
                                            if (drLov["DATA_TYPE"].ToString() == "0" || drLov["DATA_TYPE"].ToString() == "2") // to store in numeric type filed and for float type filed
                                            {
                                                strCustomValue = FormatNumericValue(strval) + ",";
                                            }
                                            else if (drLov["DATA_TYPE"].ToString() == "3")
                                            {
                                                strCustomValue = "N\'" + Convert.ToDateTime(strval).ToString("yyyy/MM/dd HH:mm tt", CultureInfo.CreateSpecificCulture("en-US")) + "\',";
                                            }
                                            else
                                                strCustomValue = "N\'" + oTools.CompileSQL(strval) + "\',";
                                        }
                                    }
                                    else
                                    {
                                        strInsertQry = scol.Substring(0, iValue);
                                        if (drLov["LOV_TYPE"].ToString().Trim().Equals("1"))
                                            strCustomValue = strInsertQry + "=N\'" + oTools.CompileSQL(strval) + "\'";
                                        else
                                        {
                                            if (drLov["DATA_TYPE"].ToString() == "0" || drLov["DATA_TYPE"].ToString() == "2") // to store in numeric type filed and for float type filed
                                            {
                                                strCustomValue = strInsertQry + "=" + FormatNumericValue(strval);
                                            }
                                            else if (drLov["DATA_TYPE"].ToString() == "3")
                                            {
                                                strCustomValue = strInsertQry + "=N\'" + Convert.ToDateTime(strval).ToString("yyyy/MM/dd HH:mm tt", CultureInfo.CreateSpecificCulture("en-US")) + "\'";
                                            }
                                            else
                                                strCustomValue = strInsertQry + "=N\'" + oTools.CompileSQL(strval) + "\'";

                                        }
                                    }


                                    if (strCustomValue != string.Empty)
                                    {
                                        if (bBOMStatus)
                                        {
                                            strSqlInsert = "INSERT INTO CUSTOM_BOM_CHAR_DETAILS ( OBJECT_TYPE,OBJECT_ID,OBJECT_REV_NO," + strInsertQry.Substring(0, strInsertQry.Length - 1) + ") VALUES (";
                                            // Item values are stored against the Bill_of_Material
                                            // object type with revision 0.
                                            strSqlInsert = strSqlInsert + (int)Shared.NucleusEnumerators.Nucleus_Objects.Bill_of_Material + "," + drArray[iRows]["ITEM_ID"].ToString().Trim() + ",0," + strCustomValue.Substring(0, strCustomValue.Length - 1) + ")";
                                        }
                                        else
                                        {
                                            strSqlInsert = "UPDATE CUSTOM_BOM_CHAR_DETAILS SET " + strCustomValue + "  WHERE " +
                                            "   OBJECT_TYPE=" + (int)Shared.NucleusEnumerators.Nucleus_Objects.Bill_of_Material + " AND OBJECT_ID=" + drArray[iRows]["ITEM_ID"].ToString().Trim() + " AND OBJECT_REV_NO=0";
                                        }
                                        altblQry.Add(strSqlInsert);
                                        strInsertQry = string.Empty;
                                        strCustomValue = string.Empty;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    i++;
                }

                // Nothing is executed when no custom values were found.
                if (altblQry.Count > 0)
                {
                    _strArrQry = new string[altblQry.Count + 1];
                    string[] sFailedQueries = new string[altblQry.Count + 1];
                    for (int iInc = 0; iInc < altblQry.Count; iInc++)
                    {
                        _strArrQry[iInc] = altblQry[iInc].ToString();
                    }

                    // All statements run in one call; a non-success result fails the import, which
                    // BulkImport rolls back.
                    iResult = oTools.ExecuteSQL(oTools.Native, _strArrQry, ref sFailedQueries, ref rsErr);
                    if (iResult != (int)ReturnCode.Success)
                        throw new Exception(rsErr);
                }

                return (int)ReturnCode.Success;
            }
            catch (Exception oEx)
            {
                rsErr = WMsg.MsgManager.GetMessage("M_6158") + oEx.Message;
                return (int)ReturnCode.Failure;
            }
        }

        /// <summary>
        /// Normalises a number for SQL with the invariant culture: '1e3' becomes '1000' and '1.50'
        /// stays '1.50'. A comma decimal such as '1,5' throws a FormatException, which fails
        /// MakeSqlForCustomProperty.
        /// </summary>
        private static string FormatNumericValue(string sValue)
        {
            return decimal.Parse(sValue, NumberStyles.Float, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }
        #endregion

        #region Wizard Control

        /// <summary>
        /// Reacts after a forward move: entering page 2 rebuilds the template column list for the
        /// chosen category, entering page 3 (or any page during a revalidation) locks Back and Next
        /// and starts validation, and entering the completion page allows Back.
        /// </summary>
        private void wizardControl_SelectedPageChanged(object sender, DevExpress.XtraWizard.WizardPageChangedEventArgs e)
        {
            string sError = string.Empty;
            try
            {
                if (e.Direction == DevExpress.XtraWizard.Direction.Forward)
                {
                    if (e.Page == wpPage2)
                    {
                        GenerateColumnList();
                    }
                    else if (e.Page == wpPage3 || bBulkUpdateonGrid)
                    {
                        e.Page.AllowNext = false;
                        e.Page.AllowBack = false;
                        ValidateImport();
                        // The revalidation flag is used once and cleared here.
                        bBulkUpdateonGrid = false;
                    }
                    else if (e.Page == wpComplition)
                    {
                        e.Page.AllowBack = true;
                    }

                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", Name, "Import Message");
                }
                catch { }
            }
        }

        private void wizardControl_CancelClick(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Redirects moves before they happen. Forward from page 3 goes to wpPage4 or the
        /// completion page depending on bIsSuccess; forward onto page 2 checks the user's rights
        /// and reads the item numbering defaults, closing the wizard on failure. Backward onto page
        /// 3 is redirected to page 2 unless a revalidation is running, and backward onto the
        /// completion page goes to wpPage4.
        /// </summary>
        private void wizardControl_SelectedPageChanging(object sender, DevExpress.XtraWizard.WizardPageChangingEventArgs e)
        {
            string sError = string.Empty;
            try
            {
                if (e.Direction == DevExpress.XtraWizard.Direction.Forward)
                {
                    if (e.PrevPage == wpPage3)
                    {
                        if (bIsSuccess == false)
                        {
                            e.Page = wpPage4;
                            wpComplition.Text = "Bulk Import Failed.";
                            wpComplition.FinishText = "Your import operation was not successful.";
                            e.Page.AllowBack = true;
                        }
                        else
                        {
                            e.Page = wpComplition;
                            wpComplition.Text = "Bulk Import was Successful.";
                            wpComplition.FinishText = "You have successfully completed the import operation.";
                            // A successful import drops its data set.
                            oDsWrenchVsExcel = null;
                            e.Page.AllowBack = false;
                        }
                    }
                    else if (e.Page == wpPage2)
                    {
                        // Rights and numbering defaults depend on iBomCategoryID, which the radio
                        // buttons of page 1 have set by this point.
                        CheckSecurity();
                        if (GetItemIncrimentBy(ref sError) != 1)
                        {
                            bValidateClose = false;
                            Close();
                            // The exception carries the lookup error to the message box in the
                            // catch below.
                            throw new Exception(sError);
                        }
                        if (bCSecurity == false)
                        {
                            Close();
                        }
                        // Next stays disabled until a file has been chosen.
                        if (txtFilePath.Text.ToString().Trim().Equals(string.Empty))
                            e.Page.AllowNext = false;
                    }

                }
                else
                {

                    if (e.Page == wpPage3 && bBulkUpdateonGrid == false)
                    {
                        e.Page.AllowNext = true;
                        e.Page.AllowBack = true;
                        e.Page = wpPage2;
                    }
                    else if (e.Page == wpComplition)
                    {
                        e.Page.AllowBack = false;
                        e.Page = wpPage4;
                    }

                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", Name, "Import Message");
                }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Asks for confirmation unless the wizard is on the completion page or bValidateClose was
        /// cleared; answering No cancels the close.
        /// </summary>
        private void frmImportWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (wizardControl.SelectedPage != wpComplition && bValidateClose)
                {
                    if (MessageBox.Show(WMsg.MsgManager.GetMessage("M_729"), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        e.Cancel = true;
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion
        #region Security Check
        /// <summary>
        /// Reads the genealogy key for the Standard or Material BOM level and checks View, then
        /// EditTransfer access for the current login. A failed check shows its message, clears
        /// bValidateClose and leaves bCSecurity false, which makes SelectedPageChanging close the
        /// wizard without prompting.
        /// </summary>
        private void CheckSecurity()
        {
            CSecurity Security = new CSecurity(ref oTools);
            string strCriteria = string.Empty;
            string sErr = string.Empty, strGenokey = string.Empty;
            Shared.Enumerators.ReturnCodes rcode = Shared.Enumerators.ReturnCodes.UnknownError;
            try
            {
                if (iBomCategoryID == 2)
                {
                    strCriteria = "SELECT GENO_KEY FROM GENEALOGY WHERE OBJECT = " + (int)NucleusEnumerators.Nucleus_Objects.Product_Structure + " AND LEVEL_CODE = 'Standard BOM'";
                }
                else
                {
                    strCriteria = "SELECT GENO_KEY FROM GENEALOGY WHERE OBJECT = " + (int)NucleusEnumerators.Nucleus_Objects.Product_Structure + " AND LEVEL_CODE = 'Material BOM'";
                }
                rcode = oTools.GetFieldValue(strCriteria, ref strGenokey, ref sErr);
                // A missing or unparsable key becomes 0.
                Int32.TryParse(strGenokey, out iGenoKey);

                bCSecurity = Security.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.MTD_Structure
                  , iGenoKey, oTools.LoginName, CSecurity.SecurityAccess.View, ref sErr);
                if (!bCSecurity)
                {
                    bValidateClose = false;
                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                bCSecurity = Security.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.MTD_Structure
                   , iGenoKey, oTools.LoginName, CSecurity.SecurityAccess.EditTransfer, ref sErr);
                if (!bCSecurity)
                {
                    bValidateClose = false;
                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", Name, "Import Message");
                }
                catch { }
            }

        }
        #endregion
        #region GetItemIncrimentBy

        /// <summary>
        /// Reads ITEM_INCR_BY and ITEM_START_BY from DP_LEVEL_BOM for iGenoKey into the numbering
        /// fields used by CreateBOMDtl. A failed lookup returns -1; an empty value leaves its field
        /// as it was and clears bItemIncrSpecified. Returns 1 when both lookups succeed.
        /// </summary>
        private int GetItemIncrimentBy(ref string sErr)
        {
            string SResult = string.Empty;
            string Criteria = string.Empty;
            try
            {
                Criteria = " GENO_KEY =" + iGenoKey;
                if (WBizLogics.CAccessGateway.GetFieldValue("ITEM_INCR_BY", "DP_LEVEL_BOM", Criteria, ref SResult, ref sErr) == ReturnCode.Success)
                {
                    if (SResult != string.Empty)
                    {
                        // Unparsable text makes TryParse set the field to 0.
                        Int32.TryParse(SResult, out iItemIncrimentBy);
                        bItemIncrSpecified = true;
                    }
                    else
                    {
                        bItemIncrSpecified = false;
                    }
                }
                else
                {
                    return -1;
                }
                if (WBizLogics.CAccessGateway.GetFieldValue("ITEM_START_BY", "DP_LEVEL_BOM", Criteria, ref SResult, ref sErr) == ReturnCode.Success)
                {
                    if (SResult != string.Empty)
                    {
                        Int32.TryParse(SResult, out iItemStartBy);
                        bItemIncrSpecified = true;

                    }
                    else
                    {
                        bItemIncrSpecified = false;
                    }
                }
                else
                {
                    return -1;
                }
                return 1;
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", Name, "BOM");
                }
                catch { }
                return -1;
            }
        }
        #endregion
        #region Dispose

        /// <summary>
        /// Disposes designer components when called through Dispose(); the base Form then disposes
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportWizard));
            this.wizardControl = new DevExpress.XtraWizard.WizardControl();
            this.wpWelcome = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.wpPage2 = new DevExpress.XtraWizard.WizardPage();
            this.label10 = new System.Windows.Forms.Label();
            this.lblAdvancedOption = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblGenerateTemplate = new System.Windows.Forms.LinkLabel();
            this.btnBrowseFile = new System.Windows.Forms.Button();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.wpComplition = new DevExpress.XtraWizard.CompletionWizardPage();
            this.wpPage3 = new DevExpress.XtraWizard.WizardPage();
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.pbrTotal = new System.Windows.Forms.ProgressBar();
            this.lblTotalProgress = new System.Windows.Forms.Label();
            this.chkImport = new System.Windows.Forms.CheckBox();
            this.lblStaticText = new System.Windows.Forms.Label();
            this.chkPopulateErrors = new System.Windows.Forms.CheckBox();
            this.chkLIneItemCustomProps = new System.Windows.Forms.CheckBox();
            this.chkBOMCustomProperties = new System.Windows.Forms.CheckBox();
            this.chkInitial = new System.Windows.Forms.CheckBox();
            this.chkChildBoms = new System.Windows.Forms.CheckBox();
            this.chkChildParts = new System.Windows.Forms.CheckBox();
            this.wpPage1 = new DevExpress.XtraWizard.WizardPage();
            this.grbSelectCategory = new System.Windows.Forms.GroupBox();
            this.rbMaterialBOM = new System.Windows.Forms.RadioButton();
            this.rbStandardBOM = new System.Windows.Forms.RadioButton();
            this.wpPage4 = new DevExpress.XtraWizard.WizardPage();
            this.lblValidation = new System.Windows.Forms.Label();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).BeginInit();
            this.wizardControl.SuspendLayout();
            this.wpPage2.SuspendLayout();
            this.wpPage3.SuspendLayout();
            this.pnlProgress.SuspendLayout();
            this.wpPage1.SuspendLayout();
            this.grbSelectCategory.SuspendLayout();
            this.wpPage4.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl
            // 
            this.wizardControl.Controls.Add(this.wpWelcome);
            this.wizardControl.Controls.Add(this.wpPage2);
            this.wizardControl.Controls.Add(this.wpComplition);
            this.wizardControl.Controls.Add(this.wpPage3);
            this.wizardControl.Controls.Add(this.wpPage1);
            this.wizardControl.Controls.Add(this.wpPage4);
            resources.ApplyResources(this.wizardControl, "wizardControl");
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.wpWelcome,
            this.wpPage1,
            this.wpPage2,
            this.wpPage3,
            this.wpPage4,
            this.wpComplition});
            this.wizardControl.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.wizardControl_SelectedPageChanged);
            this.wizardControl.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.wizardControl_SelectedPageChanging);
            this.wizardControl.CancelClick += new System.ComponentModel.CancelEventHandler(this.wizardControl_CancelClick);
            // 
            // wpWelcome
            // 
            resources.ApplyResources(this.wpWelcome, "wpWelcome");
            this.wpWelcome.Name = "wpWelcome";
            // 
            // wpPage2
            // 
            this.wpPage2.Controls.Add(this.label10);
            this.wpPage2.Controls.Add(this.lblAdvancedOption);
            this.wpPage2.Controls.Add(this.label1);
            this.wpPage2.Controls.Add(this.lblGenerateTemplate);
            this.wpPage2.Controls.Add(this.btnBrowseFile);
            this.wpPage2.Controls.Add(this.txtFilePath);
            resources.ApplyResources(this.wpPage2, "wpPage2");
            this.wpPage2.Name = "wpPage2";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // lblAdvancedOption
            // 
            resources.ApplyResources(this.lblAdvancedOption, "lblAdvancedOption");
            this.lblAdvancedOption.Name = "lblAdvancedOption";
            this.lblAdvancedOption.TabStop = true;
            this.lblAdvancedOption.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblAdvancedOption_LinkClicked);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblGenerateTemplate
            // 
            resources.ApplyResources(this.lblGenerateTemplate, "lblGenerateTemplate");
            this.lblGenerateTemplate.Name = "lblGenerateTemplate";
            this.lblGenerateTemplate.TabStop = true;
            this.lblGenerateTemplate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblGenerateTemplate_LinkClicked);
            this.lblGenerateTemplate.Click += new System.EventHandler(this.lblGenerateTemplate_Click);
            // 
            // btnBrowseFile
            // 
            resources.ApplyResources(this.btnBrowseFile, "btnBrowseFile");
            this.btnBrowseFile.Name = "btnBrowseFile";
            this.btnBrowseFile.UseVisualStyleBackColor = true;
            this.btnBrowseFile.Click += new System.EventHandler(this.btnBrowseFile_Click);
            // 
            // txtFilePath
            // 
            resources.ApplyResources(this.txtFilePath, "txtFilePath");
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.ReadOnly = true;
            // 
            // wpComplition
            // 
            this.wpComplition.Name = "wpComplition";
            resources.ApplyResources(this.wpComplition, "wpComplition");
            // 
            // wpPage3
            // 
            this.wpPage3.Controls.Add(this.pnlProgress);
            resources.ApplyResources(this.wpPage3, "wpPage3");
            this.wpPage3.Name = "wpPage3";
            // 
            // pnlProgress
            // 
            this.pnlProgress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlProgress.Controls.Add(this.pbrTotal);
            this.pnlProgress.Controls.Add(this.lblTotalProgress);
            this.pnlProgress.Controls.Add(this.chkImport);
            this.pnlProgress.Controls.Add(this.lblStaticText);
            this.pnlProgress.Controls.Add(this.chkPopulateErrors);
            this.pnlProgress.Controls.Add(this.chkLIneItemCustomProps);
            this.pnlProgress.Controls.Add(this.chkBOMCustomProperties);
            this.pnlProgress.Controls.Add(this.chkInitial);
            this.pnlProgress.Controls.Add(this.chkChildBoms);
            this.pnlProgress.Controls.Add(this.chkChildParts);
            resources.ApplyResources(this.pnlProgress, "pnlProgress");
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.UseWaitCursor = true;
            // 
            // pbrTotal
            // 
            resources.ApplyResources(this.pbrTotal, "pbrTotal");
            this.pbrTotal.Name = "pbrTotal";
            this.pbrTotal.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbrTotal.UseWaitCursor = true;
            // 
            // lblTotalProgress
            // 
            resources.ApplyResources(this.lblTotalProgress, "lblTotalProgress");
            this.lblTotalProgress.Name = "lblTotalProgress";
            this.lblTotalProgress.UseWaitCursor = true;
            // 
            // chkImport
            // 
            resources.ApplyResources(this.chkImport, "chkImport");
            this.chkImport.Name = "chkImport";
            this.chkImport.UseWaitCursor = true;
            // 
            // lblStaticText
            // 
            resources.ApplyResources(this.lblStaticText, "lblStaticText");
            this.lblStaticText.Name = "lblStaticText";
            this.lblStaticText.UseWaitCursor = true;
            // 
            // chkPopulateErrors
            // 
            resources.ApplyResources(this.chkPopulateErrors, "chkPopulateErrors");
            this.chkPopulateErrors.Name = "chkPopulateErrors";
            this.chkPopulateErrors.UseWaitCursor = true;
            // 
            // chkLIneItemCustomProps
            // 
            resources.ApplyResources(this.chkLIneItemCustomProps, "chkLIneItemCustomProps");
            this.chkLIneItemCustomProps.Name = "chkLIneItemCustomProps";
            this.chkLIneItemCustomProps.UseWaitCursor = true;
            // 
            // chkBOMCustomProperties
            // 
            resources.ApplyResources(this.chkBOMCustomProperties, "chkBOMCustomProperties");
            this.chkBOMCustomProperties.Name = "chkBOMCustomProperties";
            this.chkBOMCustomProperties.UseWaitCursor = true;
            // 
            // chkInitial
            // 
            resources.ApplyResources(this.chkInitial, "chkInitial");
            this.chkInitial.Name = "chkInitial";
            this.chkInitial.UseWaitCursor = true;
            // 
            // chkChildBoms
            // 
            resources.ApplyResources(this.chkChildBoms, "chkChildBoms");
            this.chkChildBoms.Name = "chkChildBoms";
            this.chkChildBoms.UseWaitCursor = true;
            // 
            // chkChildParts
            // 
            resources.ApplyResources(this.chkChildParts, "chkChildParts");
            this.chkChildParts.Name = "chkChildParts";
            this.chkChildParts.UseWaitCursor = true;
            // 
            // wpPage1
            // 
            this.wpPage1.Controls.Add(this.grbSelectCategory);
            resources.ApplyResources(this.wpPage1, "wpPage1");
            this.wpPage1.Name = "wpPage1";
            // 
            // grbSelectCategory
            // 
            this.grbSelectCategory.Controls.Add(this.rbMaterialBOM);
            this.grbSelectCategory.Controls.Add(this.rbStandardBOM);
            resources.ApplyResources(this.grbSelectCategory, "grbSelectCategory");
            this.grbSelectCategory.Name = "grbSelectCategory";
            this.grbSelectCategory.TabStop = false;
            // 
            // rbMaterialBOM
            // 
            resources.ApplyResources(this.rbMaterialBOM, "rbMaterialBOM");
            this.rbMaterialBOM.Name = "rbMaterialBOM";
            this.rbMaterialBOM.UseVisualStyleBackColor = true;
            this.rbMaterialBOM.CheckedChanged += new System.EventHandler(this.rbMaterialBOM_CheckedChanged);
            // 
            // rbStandardBOM
            // 
            resources.ApplyResources(this.rbStandardBOM, "rbStandardBOM");
            this.rbStandardBOM.Checked = true;
            this.rbStandardBOM.Name = "rbStandardBOM";
            this.rbStandardBOM.TabStop = true;
            this.rbStandardBOM.UseVisualStyleBackColor = true;
            this.rbStandardBOM.CheckedChanged += new System.EventHandler(this.rbStandardBOM_CheckedChanged);
            // 
            // wpPage4
            // 
            this.wpPage4.Controls.Add(this.lblValidation);
            this.wpPage4.Controls.Add(this.linkLabel2);
            this.wpPage4.Controls.Add(this.linkLabel1);
            this.wpPage4.Controls.Add(this.label15);
            this.wpPage4.Controls.Add(this.label14);
            resources.ApplyResources(this.wpPage4, "wpPage4");
            this.wpPage4.Name = "wpPage4";
            // 
            // lblValidation
            // 
            resources.ApplyResources(this.lblValidation, "lblValidation");
            this.lblValidation.Name = "lblValidation";
            // 
            // linkLabel2
            // 
            resources.ApplyResources(this.linkLabel2, "linkLabel2");
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.TabStop = true;
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // frmImportWizard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wizardControl);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImportWizard";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmImportWizard_FormClosing);
            this.Load += new System.EventHandler(this.frmImportWizard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).EndInit();
            this.wizardControl.ResumeLayout(false);
            this.wpPage2.ResumeLayout(false);
            this.wpPage2.PerformLayout();
            this.wpPage3.ResumeLayout(false);
            this.pnlProgress.ResumeLayout(false);
            this.pnlProgress.PerformLayout();
            this.wpPage1.ResumeLayout(false);
            this.grbSelectCategory.ResumeLayout(false);
            this.grbSelectCategory.PerformLayout();
            this.wpPage4.ResumeLayout(false);
            this.wpPage4.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #region CProgressBarManager
        /// <summary>
        /// Drives the form's progress panel from the validation thread. SetLevel starts a stage
        /// with its maximum and a helper thread that turns queued Increment() calls into bar steps;
        /// Increment(bool) advances or completes the bar; ClearAll stops the helper and resets the
        /// panel. UpdateControls applies each change on the UI thread, and levels 0 to 5 select the
        /// checkbox whose text and tick show the state of that stage.
        /// </summary>
        public class CProgressBarManager
        {
            /// <summary>
            /// Signature used when UpdateControls is invoked through the form: code, level, value.
            /// </summary>
            public delegate void DelegateUpdateControls(int viCode, int viLevel, int viValue);
            /// <summary>
            /// Keeps InternalIncrement looping; cleared by KillThread and by completion of a level
            /// above 5.
            /// </summary>
            private bool bContinue;
            /// <summary>
            /// CallCounter class. This class is introduced in order to avoid calling the InvokeRequired parameter
            /// of the Form on every increment call.
            /// </summary>
            private class CCallCounter
            {
                /// <summary>
                /// Pending increment count, guarded by locking the counter object itself.
                /// </summary>
                private int iCallCounter;
                public CCallCounter()
                {
                    Reset();
                }
                public void Reset()
                {
                    iCallCounter = 0;
                }
                /// <summary>
                /// C# requires &gt; and &lt; to be declared as a pair; both compare the count with
                /// an int.
                /// </summary>
                public static bool operator >(CCallCounter roCallCounter, int iValue)
                {
                    return roCallCounter.iCallCounter > iValue;
                }
                public static bool operator <(CCallCounter roCallCounter, int iValue)
                {
                    return roCallCounter.iCallCounter < iValue;
                }
                /// <summary>
                /// ++ and -- change the object in place and return the same instance, so
                /// 'oCallCounter++' assigns the same reference back and the object used for locking
                /// stays the same.
                /// </summary>
                public static CCallCounter operator ++(CCallCounter roCallCounter)
                {
                    roCallCounter.iCallCounter = roCallCounter.iCallCounter + 1;
                    return roCallCounter;
                }
                public static CCallCounter operator --(CCallCounter roCallCounter)
                {
                    roCallCounter.iCallCounter = roCallCounter.iCallCounter - 1;
                    return roCallCounter;
                }
            }
            private CCallCounter oCallCounter;
            private int iLevel;
            private Thread oThread;

            /// <summary>
            /// The form whose controls are updated; changes are marshalled to its UI thread.
            /// </summary>
            readonly frmImportWizard oBOMEditDlg;
            readonly Tools oTools;
            /// <summary>
            /// Applies a panel change on the UI thread, re-invoking itself through the form when
            /// called from another thread. Code 0 resets each stage text and tick and hides the
            /// panel; code 1 starts a level, showing the panel with that stage in bold and the bar
            /// at 0 of viValue; code 2 sets the bar to viValue and, on reaching the maximum, marks
            /// the stage done.
            /// </summary>
            private void UpdateControls(int viCode, int viLevel, int viValue)
            {
                try
                {
                    if (oBOMEditDlg.InvokeRequired)
                    {
                        // JobCompleted has the same signature as UpdateControls, so the call
                        // repeats unchanged on the UI thread.
                        oBOMEditDlg.Invoke(new JobCompleted(UpdateControls), viCode, viLevel, viValue);
                    }
                    else
                    {
                        Font oFont;
                        switch (viCode)
                        {
                            case 0://Reset
                                // Falls back to a clone of the form's font if Tahoma cannot be
                                // created.
                                try { oFont = new Font("Tahoma", (float)8.25, FontStyle.Regular); }
                                catch { oFont = (Font)oBOMEditDlg.Font.Clone(); }

                                oBOMEditDlg.lblTotalProgress.Text = "Completed 0%";
                                oBOMEditDlg.chkInitial.Text = "Initialization";
                                oBOMEditDlg.chkInitial.Checked = false;
                                oBOMEditDlg.chkInitial.Font = oFont;
                                oBOMEditDlg.chkChildParts.Text = "Validation of Child Parts";
                                oBOMEditDlg.chkChildParts.Checked = false;
                                oBOMEditDlg.chkChildParts.Font = oFont;
                                oBOMEditDlg.chkChildBoms.Text = "Validation of Child Boms";
                                oBOMEditDlg.chkChildBoms.Checked = false;
                                oBOMEditDlg.chkChildBoms.Font = oFont;
                                oBOMEditDlg.chkBOMCustomProperties.Text = "Validation of BOM Custom Properties";
                                oBOMEditDlg.chkBOMCustomProperties.Checked = false;
                                oBOMEditDlg.chkBOMCustomProperties.Font = oFont;
                                oBOMEditDlg.chkLIneItemCustomProps.Text = "Validation of Line Item custom properties";
                                oBOMEditDlg.chkLIneItemCustomProps.Checked = false;
                                oBOMEditDlg.chkLIneItemCustomProps.Font = oFont;
                                oBOMEditDlg.chkPopulateErrors.Text = "Population of errors";
                                oBOMEditDlg.chkPopulateErrors.Checked = false;
                                oBOMEditDlg.chkPopulateErrors.Font = oFont;
                                oBOMEditDlg.chkImport.Text = "Import Data";
                                oBOMEditDlg.chkImport.Checked = false;
                                oBOMEditDlg.chkImport.Font = oFont;

                                oBOMEditDlg.pbrTotal.Value = oBOMEditDlg.pbrTotal.Minimum;
                                oBOMEditDlg.pnlProgress.Visible = false;
                                oBOMEditDlg.pbrTotal.Minimum = 0;
                                break;
                            case 1://Set Level
                                try { oFont = new Font("Tahoma", (float)8.25, FontStyle.Bold); }
                                catch { oFont = (Font)oBOMEditDlg.Font.Clone(); }
                                oBOMEditDlg.pnlProgress.Visible = true;
                                oBOMEditDlg.pnlProgress.BringToFront();
                                oBOMEditDlg.lblTotalProgress.Text = "Completed 0%";
                                // A maximum of at least 1 keeps the percentage below from dividing
                                // by zero when a stage has no rows.
                                oBOMEditDlg.pbrTotal.Maximum = (viValue > 0 ? viValue : 1);
                                oBOMEditDlg.pbrTotal.Value = 0;

                                switch (viLevel)
                                {
                                    case 0:
                                        oBOMEditDlg.chkInitial.Text = "Initializing...";
                                        oBOMEditDlg.chkInitial.Font = oFont;
                                        break;
                                    case 1:
                                        oBOMEditDlg.chkChildParts.Text = "Validating Child Parts...";
                                        oBOMEditDlg.chkChildParts.Font = oFont;
                                        break;
                                    case 2:
                                        oBOMEditDlg.chkChildBoms.Text = "Validating Child Boms...";
                                        oBOMEditDlg.chkChildBoms.Font = oFont;
                                        break;
                                    case 3:
                                        oBOMEditDlg.chkBOMCustomProperties.Text = "Validating BOM Custom Properties...";
                                        oBOMEditDlg.chkBOMCustomProperties.Font = oFont;
                                        break;
                                    case 4:
                                        oBOMEditDlg.chkLIneItemCustomProps.Text = "Validating line item custom properties validating...";
                                        oBOMEditDlg.chkLIneItemCustomProps.Font = oFont;
                                        break;
                                    case 5:
                                        oBOMEditDlg.chkImport.Text = "Importing Data...";
                                        oBOMEditDlg.chkImport.Font = oFont;
                                        break;
                                    default:
                                        oBOMEditDlg.chkPopulateErrors.Text = "Populating errors...";
                                        oBOMEditDlg.chkPopulateErrors.Font = oFont;
                                        break;

                                }
                                if (oBOMEditDlg.pnlProgress.Visible)
                                    oBOMEditDlg.pnlProgress.Refresh();
                                break;
                            case 2://Update Progress
                                try { oFont = new Font("Tahoma", (float)8.25, FontStyle.Regular); }
                                catch { oFont = (Font)oBOMEditDlg.Font.Clone(); }
                                oBOMEditDlg.pnlProgress.Visible = true;
                                oBOMEditDlg.pnlProgress.BringToFront();
                                oBOMEditDlg.pbrTotal.Value = viValue;
                                // Integer percentage of the bar: value 10 of maximum 40 shows
                                // 'Completed 25%'.
                                oBOMEditDlg.lblTotalProgress.Text = "Completed " + ((oBOMEditDlg.pbrTotal.Value * 100) / oBOMEditDlg.pbrTotal.Maximum) + "%";
                                // Reaching the maximum marks the level's stage done; the default
                                // case, for levels above 5, also hides the panel and stops the
                                // helper loop.
                                if (oBOMEditDlg.pbrTotal.Value == oBOMEditDlg.pbrTotal.Maximum)
                                {
                                    switch (viLevel)
                                    {
                                        case 0:
                                            oBOMEditDlg.chkInitial.Text = "Initialized";
                                            oBOMEditDlg.chkInitial.Checked = true;
                                            oBOMEditDlg.chkInitial.Font = oFont;
                                            break;
                                        case 1:
                                            oBOMEditDlg.chkChildParts.Text = "Levels validated";
                                            oBOMEditDlg.chkChildParts.Checked = true;
                                            oBOMEditDlg.chkChildParts.Font = oFont;
                                            break;
                                        case 2:
                                            oBOMEditDlg.chkChildBoms.Text = "BOM validated";
                                            oBOMEditDlg.chkChildBoms.Checked = true;
                                            oBOMEditDlg.chkChildBoms.Font = oFont;
                                            break;
                                        case 3:
                                            oBOMEditDlg.chkBOMCustomProperties.Text = "BOM custom properties validated";
                                            oBOMEditDlg.chkBOMCustomProperties.Checked = true;
                                            oBOMEditDlg.chkBOMCustomProperties.Font = oFont;
                                            break;
                                        case 4:
                                            oBOMEditDlg.chkLIneItemCustomProps.Text = "Line Item custom properties validated";
                                            oBOMEditDlg.chkLIneItemCustomProps.Checked = true;
                                            oBOMEditDlg.chkLIneItemCustomProps.Font = oFont;
                                            break;
                                        case 5:
                                            oBOMEditDlg.chkLIneItemCustomProps.Text = "Import Data";
                                            oBOMEditDlg.chkLIneItemCustomProps.Checked = true;
                                            oBOMEditDlg.chkLIneItemCustomProps.Font = oFont;
                                            break;
                                        default:
                                            oBOMEditDlg.chkPopulateErrors.Text = "Errors populated";
                                            oBOMEditDlg.chkPopulateErrors.Checked = true;
                                            oBOMEditDlg.pnlProgress.Visible = false;
                                            oBOMEditDlg.chkPopulateErrors.Font = oFont;
                                            bContinue = false;
                                            break;
                                    }
                                }
                                if (oBOMEditDlg.pnlProgress.Visible)
                                    oBOMEditDlg.pnlProgress.Refresh();
                                break;


                        }
                    }
                }
                catch (Exception ex)
                {
                    try
                    {
                        oTools.ErrorLog(ex.ToString(), ex.Message, "UpdateControls", "CprogressBarManager", "ImportWizard");
                    }
                    catch { }
                }
            }
            string sCallFrom = string.Empty;
            /// <summary>
            /// Only stores the form and Tools; no helper thread runs until SetLevel.
            /// </summary>
            public CProgressBarManager(frmImportWizard roBOMEditDlg, Tools roTools)
            {
                oCallCounter = new CCallCounter();
                oBOMEditDlg = roBOMEditDlg;
                oTools = roTools;
            }
            /// <summary>
            /// Stops the helper thread: clears bContinue, drops pending increments, then waits with
            /// Join until the thread leaves its loop.
            /// </summary>
            private void KillThread()
            {
                try
                {
                    bContinue = false;
                    if (oThread != null && oThread.IsAlive)
                    {
                        lock (oCallCounter)
                        {
                            oCallCounter.Reset();
                        }
                        oThread.Join();
                        oThread = null;
                    }
                }
                catch { }
            }
            /// <summary>
            /// The finalizer stops a helper thread that is still running.
            /// </summary>
            ~CProgressBarManager()
            {
                KillThread();
            }

            /// <summary>
            /// Stops the helper, resets the panel through code 0 and sets iLevel to -1, after which
            /// Increment(bool) only repeats this reset.
            /// </summary>
            public void ClearAll()
            {
                try
                {
                    KillThread();
                    oBOMEditDlg.Invoke(new DelegateUpdateControls(UpdateControls), 0, 0, 0);
                    iLevel = -1;
                }
                catch (Exception ex)
                {
                    try
                    {
                        oTools.ErrorLog(ex.ToString(), ex.Message, "ClearAll", "CprogressBarManager", "ImportWizard");
                    }
                    catch { }
                }
            }
            /// <summary>
            /// Starts a stage for levels 0 to 5; other values change nothing. It stops the previous
            /// helper, completes the previous level by calling Increment(true) with iLevel one
            /// lower, shows the new level, resets the queue and starts a fresh helper thread. For
            /// level 0 the previous level is -1, so that Increment(true) resets the whole panel
            /// first.
            /// </summary>
            public void SetLevel(int viLevel, int viMaxValue)
            {
                try
                {
                    if (viLevel >= 0 && viLevel <= 5)
                    {
                        KillThread();
                        iLevel = viLevel - 1;
                        Increment(true);
                        iLevel = viLevel;
                        UpdateControls(1, iLevel, viMaxValue);
                        oBOMEditDlg.Invoke(new DelegateUpdateControls(UpdateControls), 1, iLevel, viMaxValue);
                        oCallCounter.Reset();
                        oThread = new Thread(InternalIncrement);
                        bContinue = true;
                        oThread.Start();

                    }
                }
                catch (Exception ex)
                {
                    try
                    {
                        oTools.ErrorLog(ex.ToString(), ex.Message, "SetLevel", "CprogressBarManager", "ImportWizard");
                    }
                    catch { }
                }
            }
            /// <summary>
            /// Queues one step for the helper thread instead of touching the form; the step appears
            /// when InternalIncrement drains the count.
            /// </summary>
            public void Increment()
            {
                lock (oCallCounter)
                {
                    oCallCounter++;
                }
            }
            /// <summary>
            /// Helper thread body: while bContinue holds, it turns each queued count into one
            /// Increment(false), decrementing under the lock, and clears oThread when the loop
            /// ends.
            /// </summary>
            private void InternalIncrement()
            {
                try
                {
                    // Each pass yields, so the loop rereads bContinue and lets the runtime stop this
                    // thread for a collection.
                    while (bContinue)
                    {
                        while (oCallCounter > 0)
                        {
                            Increment(false);
                            lock (oCallCounter)
                            {
                                oCallCounter--;
                            }
                            Thread.Sleep(0);
                        }
                        Thread.Sleep(0);
                    }
                    oThread = null;
                }
                catch (Exception ex)
                {
                    try
                    {
                        oTools.ErrorLog(ex.ToString(), ex.Message, "InternalIncrement", "CProgrssBarManager", "ImportWizard");
                    }
                    catch { }
                }
            }
            /// <summary>
            /// Moves the bar of the current level one step, capped at the maximum, or straight to
            /// the maximum when vbIsComplete is true; a negative iLevel resets the panel instead.
            /// The new value is computed from the bar's current value and applied through Invoke on
            /// the form.
            /// </summary>
            public void Increment(bool vbIsComplete)
            {
                try
                {
                    if (iLevel < 0)
                    {
                        ClearAll();
                        return;
                    }
                    int iValue;
                    if (vbIsComplete)
                    {
                        iValue = oBOMEditDlg.pbrTotal.Maximum;
                    }
                    else
                    {
                        iValue = (oBOMEditDlg.pbrTotal.Value + 1);
                        if (iValue > oBOMEditDlg.pbrTotal.Maximum)
                            iValue = oBOMEditDlg.pbrTotal.Maximum;
                    }
                    oBOMEditDlg.Invoke(new DelegateUpdateControls(UpdateControls), 2, iLevel, iValue);
                }
                catch (Exception ex)
                {
                    try
                    {
                        oTools.ErrorLog(ex.ToString(), ex.Message, "Increment", "CProgrssBarManager", "ImportWizard");
                    }
                    catch
                    { }
                }
            }
        }
        #endregion
        //For Showing ProgressBar
        public CProgressBarManager oProgressManager;

        /// <summary>
        /// Signature used by ValidateThread to invoke ProcessImportResult on the UI thread.
        /// </summary>
        public delegate void DelegateProcessImportResult(bool vbErrorFreeValidation, long vlErrorCount, int iWarnCount);
        /// <summary>
        /// Signature used by UpdateControls to re-invoke itself on the UI thread.
        /// </summary>
        public delegate void JobCompleted(int viCode, int viLevel, int viValue);

    }
}
