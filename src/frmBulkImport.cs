/*
 * Lets the user load an Excel sheet and map its columns, by 1-based column number, onto a fixed
 * list of BOM fields, then hands that mapping back to the caller. All the work centres on the
 * shared DataSet oDsExcelClone: WRENCH_BOM_TABLE carries each field with its LINK column number,
 * EXCEL_SHEET holds the sheet rows and EXCEL_BOM_COLUMNS lists the sheet's columns. When the form
 * becomes visible the field table is built, or restored from a previous import; picking a file
 * then loads the sheet and resets the links, and the user sets links in the field tree, where an
 * Excel column can serve only one field at a time. Named link sets can be saved to, loaded from
 * and deleted in BOM_IMP_LINK_HDR and BOM_IMP_LINK_DTL. Import checks the mandatory links,
 * publishes a copy through the public fields, sets bOk and closes.
 */
#region Using Directives
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
#endregion

namespace BOM
{



    #region frmBulkImport
    /// <summary>
    /// Form whose public fields carry the result out: bOk becomes true only after a validated
    /// import, and it is set together with the copied dataset, the column names and the file path.
    /// </summary>
    public class frmBulkImport : Form
    {
        #region Designer Variables
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtExcelFilePath;
        public System.Windows.Forms.Button btnExit;
        public System.Windows.Forms.Button btnClose;
        public System.Windows.Forms.Button btnImportToWrench;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnSelectXLSfile;
        private System.Windows.Forms.OpenFileDialog ofdExcel;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private System.Windows.Forms.Button btnSaveLink;
        private System.Windows.Forms.TextBox txtLinkName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cboLinksSaved;
        private System.Windows.Forms.Button btnLinkDelete;
        private System.Windows.Forms.ToolTip tlpAutoLink;
        private System.Windows.Forms.TabPage tpBOM;
        private DevExpress.XtraTreeList.TreeList xtlDefProperty;
        private DevExpress.XtraTreeList.Columns.TreeListColumn xtlcWrnchSlno;
        private DevExpress.XtraTreeList.Columns.TreeListColumn xtlcWrnchProperties;
        private DevExpress.XtraTreeList.Columns.TreeListColumn xtlcWrnchLink;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox rpoWrenchLinkCombo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn xtlcWrchField;
        private DevExpress.XtraTreeList.TreeList xtlExcelClone;
        private DevExpress.XtraTreeList.Columns.TreeListColumn xtlcSerialNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn xtlcExcelColumns;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabControl tabImport;
        private System.Windows.Forms.Button btnLinkLoad;
        #endregion

        #region private Variables
        /// <summary>
        /// BOM identifier given to the constructor; it is passed to the BOM utilities'
        /// LoadWrenchTable when the field table is first built.
        /// </summary>
        private int iBOMId = -1;
        private Shared.Tools oTools = null;
        /// <summary>
        /// Connection and adapter used by InitializeExcelClone to read the workbook; the connection
        /// is closed again once the sheet has been filled.
        /// </summary>
        private System.Data.OleDb.OleDbConnection oOledbExcelConnection = null;
        private System.Data.OleDb.OleDbDataAdapter oOledbExcelAdapter = null;
        /// <summary>
        /// Dataset shared by the loading, linking, saving and import steps, holding the
        /// WRENCH_BOM_TABLE, EXCEL_SHEET and EXCEL_BOM_COLUMNS tables.
        /// </summary>
        private System.Data.DataSet oDsExcelClone = null;
        /// <summary>
        /// Rows of BOM_IMP_LINK_HDR (LINK_ID, LINK_NAME) bound to cboLinksSaved; btnSaveLink_Click
        /// reloads them through FillLinksCombo while this is still null.
        /// </summary>
        private System.Data.DataSet oDsLinks = null;
        private frmExcelBOMEdit oExcelEdit = null;
        /// <summary>
        /// Built in the constructor from the shared tools object.
        /// </summary>
        private Search.CommomSearch oSearch = null;
        private Utilities.DocumentTools oDocTools = null;
        /// <summary>
        /// Created on first need by the visibility and file-selection handlers, which is why both
        /// of them check for null before using it.
        /// </summary>
        private BOMUtilities oBOMTools = null;
        private string sEmptyString = string.Empty;
        /// <summary>
        /// Column names returned by the BOM utilities' InitializeExcelClone; they are copied to
        /// sExcelColumsPub for the caller.
        /// </summary>
        private string[] sExcelColums = null;
        private int iSelectedIndex = -1;


        #endregion

        #region Public Variables
        /// <summary>
        /// Results handed to the caller after a successful import. When the form is shown again
        /// with a path and a dataset already set here, VisibleChanged restores its state from them
        /// instead of rebuilding it.
        /// </summary>
        public string[] sExcelColumsPub = null;
        public System.Data.DataSet oDsExcelClonePub = null;
        public string sFilePathPub = string.Empty;

        // Indicates whether Ok or cancel is Clicked  
        public bool bOk = false;
        /// <summary>
        /// Passed through to GetFileDetails when the user picks a workbook.
        /// </summary>
        public int iIsTemplate = 0;
        #endregion

        #region Events

        //This event occurs on ok button is clicked
        public event EventHandlerForExcelImport EventValidImport;
        #endregion

        #region Constructor
        /// <summary>
        /// Resets the working and public fields to their defaults before InitializeComponent runs,
        /// then keeps the caller's tools object, which the search helper and the database and
        /// message calls all use.
        /// </summary>
        public frmBulkImport(ref Shared.Tools roTools, int viBOMId)
        {
            EventValidImport = null;
            iBOMId = -1;
            oTools = null;
            oOledbExcelConnection = null;
            oOledbExcelAdapter = null;
            oDsExcelClone = null;
            oDsLinks = null;
            oExcelEdit = null;
            oBOMTools = null;
            sEmptyString = string.Empty;
            sExcelColums = null;
            iSelectedIndex = -1;

            sExcelColumsPub = null;
            oDsExcelClonePub = null;
            sFilePathPub = string.Empty;
            bOk = false;
            iIsTemplate = 0;

            InitializeComponent();
            oTools = roTools;
            oSearch = new Search.CommomSearch(ref oTools);
            iBOMId = viBOMId;
        }
        #endregion

        #region Methods

        #region Methods - Private
        /// <summary>
        /// This method calls when Load event trigerred at initial stage
        /// </summary>
        /// <param name="sender">Form control</param>
        /// <param name="e">Event Value</param>
        private void frmBulkImport_Load(object sender, EventArgs e)
        {
            // Fills cboLinksSaved with the saved link names when the form loads; if this fails,
            // oDsLinks stays null and btnSaveLink_Click tries the load again.
            FillLinksCombo();
        }

        /// <summary>
        /// Occurs on VisibleChanged event of frmBulkImport Form
        /// Intialise the WrenchBOM clone and also intiaise members used by TreeList controls
        /// </summary>
        /// <param name="sender">Form control</param>
        /// <param name="e">Event Value</param>
        private void frmBulkImport_VisibleChanged(object sender, EventArgs e)
        {
            string sErrMsg = string.Empty;

            try
            {
                // The BOM utilities are created the first time the form is shown and reused on
                // later visibility changes.
                if (oBOMTools == null) oBOMTools = new BOMUtilities(ref oTools);
                // VisibleChanged also fires when the form hides or closes; only the change to
                // visible does any work.
                if (this.Visible)
                {
                    oTools.Msg("Loading...");
                    Cursor.Current = Cursors.WaitCursor;
                    // With no published path or dataset this is a fresh start, so the field table
                    // is built for iBOMId and the buttons that need a sheet or a link name stay
                    // off until a workbook is picked. Otherwise the form reopens on the copy
                    // published by an earlier import, so the earlier links reappear.
                    if ((sFilePathPub == string.Empty) || (oDsExcelClonePub == null))
                    {
                        oTools.Localize(this, Shared.Enumerators.FormID.BOMeXCELLINKS);
                        // LoadWrenchTable fills oDsExcelClone by reference; a false result carries
                        // its reason in sErrMsg and is raised as an exception, so the outer catch
                        // reports it and closes the form.
                        if (!oBOMTools.LoadWrenchTable(ref oDsExcelClone, iBOMId, ref sErrMsg)) throw new Exception(sErrMsg);
                        btnImportToWrench.Enabled = false;
                        btnLinkLoad.Enabled = false;
                        btnSaveLink.Enabled = false;
                        btnLinkDelete.Enabled = false;
                    }
                    else
                    {
                        txtExcelFilePath.Text = sFilePathPub;
                        // A copy is taken so edits made now leave the published dataset unchanged
                        // unless the user imports again.
                        oDsExcelClone = oDsExcelClonePub.Copy();
                        xtlExcelClone.DataSource = oDsExcelClone.Tables["EXCEL_BOM_COLUMNS"].DefaultView;
                        // SL_No is the key field of the column list; selecting the first node
                        // gives that list a visible starting row.
                        xtlExcelClone.KeyFieldName = "SL_No";
                        if (xtlExcelClone.Nodes.Count > 0) xtlExcelClone.Nodes.FirstNode.Selected = true;
                    }
                    // Binds the field tree to the filtered view of WRENCH_BOM_TABLE on both paths.
                    SetTreeListView();


                    try
                    {
                        // The link editor offers column numbers 1..N, one for each sheet column,
                        // so with 5 sheet columns the choices are 1 to 5. On a fresh start there
                        // is no EXCEL_SHEET table yet and nothing is added; any error here is
                        // ignored so the form still opens.
                        if (oDsExcelClone != null && oDsExcelClone.Tables.Contains("EXCEL_SHEET"))
                        {
                            for (int i = 1; i <= oDsExcelClone.Tables["EXCEL_SHEET"].Columns.Count; i++)
                            {
                                rpoWrenchLinkCombo.Items.Add(i);
                            }
                        }
                    }
                    catch (Exception) { }
                    oTools.Msg();
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                // Any failure shows its message, tries to write it to the error log (a logging
                // failure is ignored) and closes the form, because the form cannot work without
                // the field table.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "WorkBreakdown");
                }
                catch { }
                this.Close();
            }
        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on an explicit Dispose call, not from the
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion


        /// <summary>
        /// Designer-built layout. Besides placing the controls, it wires the button clicks, the
        /// saved-link combo, the link-name box, the field tree's Delete key and cell edits, the
        /// link editor's Enter event, and the form's Load and VisibleChanged events to the handlers
        /// in this class.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBulkImport));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnLinkDelete = new System.Windows.Forms.Button();
            this.btnLinkLoad = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.cboLinksSaved = new System.Windows.Forms.ComboBox();
            this.txtLinkName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnSelectXLSfile = new System.Windows.Forms.Button();
            this.txtExcelFilePath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnImportToWrench = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.ofdExcel = new System.Windows.Forms.OpenFileDialog();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.btnSaveLink = new System.Windows.Forms.Button();
            this.tlpAutoLink = new System.Windows.Forms.ToolTip();
            this.tpBOM = new System.Windows.Forms.TabPage();
            this.xtlDefProperty = new DevExpress.XtraTreeList.TreeList();
            this.xtlcWrnchSlno = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtlcWrnchProperties = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtlcWrnchLink = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.rpoWrenchLinkCombo = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.xtlcWrchField = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtlExcelClone = new DevExpress.XtraTreeList.TreeList();
            this.xtlcSerialNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtlcExcelColumns = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tabImport = new System.Windows.Forms.TabControl();
            this.groupBox1.SuspendLayout();
            this.tpBOM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlDefProperty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpoWrenchLinkCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlExcelClone)).BeginInit();
            this.tabImport.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnLinkDelete);
            this.groupBox1.Controls.Add(this.btnLinkLoad);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.cboLinksSaved);
            this.groupBox1.Controls.Add(this.txtLinkName);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.btnSelectXLSfile);
            this.groupBox1.Controls.Add(this.txtExcelFilePath);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnLinkDelete
            // 
            resources.ApplyResources(this.btnLinkDelete, "btnLinkDelete");
            this.btnLinkDelete.Name = "btnLinkDelete";
            this.btnLinkDelete.Click += new System.EventHandler(this.btnLinkDelete_Click);
            // 
            // btnLinkLoad
            // 
            resources.ApplyResources(this.btnLinkLoad, "btnLinkLoad");
            this.btnLinkLoad.Name = "btnLinkLoad";
            this.btnLinkLoad.Click += new System.EventHandler(this.btnLinkLoad_Click);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // cboLinksSaved
            // 
            this.cboLinksSaved.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLinksSaved.FormattingEnabled = true;
            resources.ApplyResources(this.cboLinksSaved, "cboLinksSaved");
            this.cboLinksSaved.Name = "cboLinksSaved";
            this.cboLinksSaved.SelectedIndexChanged += new System.EventHandler(this.cboLinksSaved_SelectedIndexChanged);
            // 
            // txtLinkName
            // 
            resources.ApplyResources(this.txtLinkName, "txtLinkName");
            this.txtLinkName.Name = "txtLinkName";
            this.txtLinkName.TextChanged += new System.EventHandler(this.txtLinkName_TextChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // btnSelectXLSfile
            // 
            resources.ApplyResources(this.btnSelectXLSfile, "btnSelectXLSfile");
            this.btnSelectXLSfile.Name = "btnSelectXLSfile";
            this.btnSelectXLSfile.Click += new System.EventHandler(this.btnSelectXLSfile_Click);
            // 
            // txtExcelFilePath
            // 
            resources.ApplyResources(this.txtExcelFilePath, "txtExcelFilePath");
            this.txtExcelFilePath.Name = "txtExcelFilePath";
            this.txtExcelFilePath.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnImportToWrench
            // 
            this.btnImportToWrench.BackColor = System.Drawing.SystemColors.Control;
            this.btnImportToWrench.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.btnImportToWrench, "btnImportToWrench");
            this.btnImportToWrench.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnImportToWrench.Name = "btnImportToWrench";
            this.btnImportToWrench.UseVisualStyleBackColor = false;
            this.btnImportToWrench.Click += new System.EventHandler(this.btnImportToWrench_Click);
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.SystemColors.Control;
            this.btnExit.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnExit.Name = "btnExit";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.SystemColors.Control;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "SL_NO";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // treeListColumn2
            // 
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.FieldName = "CAPTION";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.OptionsColumn.AllowEdit = false;
            this.treeListColumn2.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // treeListColumn3
            // 
            resources.ApplyResources(this.treeListColumn3, "treeListColumn3");
            this.treeListColumn3.FieldName = "LINK";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // treeListColumn4
            // 
            resources.ApplyResources(this.treeListColumn4, "treeListColumn4");
            this.treeListColumn4.FieldName = "FIELD_NAME";
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.OptionsColumn.AllowEdit = false;
            this.treeListColumn4.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // treeListColumn5
            // 
            resources.ApplyResources(this.treeListColumn5, "treeListColumn5");
            this.treeListColumn5.FieldName = "SL_NO";
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.OptionsColumn.AllowEdit = false;
            this.treeListColumn5.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // treeListColumn6
            // 
            resources.ApplyResources(this.treeListColumn6, "treeListColumn6");
            this.treeListColumn6.FieldName = "EXCEL_COLUMN_NAME";
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.OptionsColumn.AllowEdit = false;
            this.treeListColumn6.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // btnSaveLink
            // 
            this.btnSaveLink.BackColor = System.Drawing.SystemColors.Control;
            this.btnSaveLink.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.btnSaveLink, "btnSaveLink");
            this.btnSaveLink.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSaveLink.Name = "btnSaveLink";
            this.btnSaveLink.UseVisualStyleBackColor = false;
            this.btnSaveLink.Click += new System.EventHandler(this.btnSaveLink_Click);
            // 
            // tpBOM
            // 
            this.tpBOM.Controls.Add(this.xtlDefProperty);
            this.tpBOM.Controls.Add(this.xtlExcelClone);
            this.tpBOM.Controls.Add(this.label3);
            this.tpBOM.Controls.Add(this.label2);
            resources.ApplyResources(this.tpBOM, "tpBOM");
            this.tpBOM.Name = "tpBOM";
            this.tpBOM.UseVisualStyleBackColor = true;
            // 
            // xtlDefProperty
            // 
            resources.ApplyResources(this.xtlDefProperty, "xtlDefProperty");
            this.xtlDefProperty.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.xtlcWrnchSlno,
            this.xtlcWrnchProperties,
            this.xtlcWrnchLink,
            this.xtlcWrchField});
            this.xtlDefProperty.Name = "xtlDefProperty";
            this.xtlDefProperty.OptionsBehavior.AutoMoveRowFocus = true;
            this.xtlDefProperty.OptionsMenu.EnableColumnMenu = false;
            this.xtlDefProperty.OptionsMenu.EnableFooterMenu = false;
            this.xtlDefProperty.OptionsSelection.MultiSelect = true;
            this.xtlDefProperty.OptionsView.ShowRoot = false;
            this.xtlDefProperty.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rpoWrenchLinkCombo});
            this.xtlDefProperty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Linkable_TreeList_KeyDown);
            this.xtlDefProperty.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.xtlDefProperty_CellValueChanged);
            // 
            // xtlcWrnchSlno
            // 
            resources.ApplyResources(this.xtlcWrnchSlno, "xtlcWrnchSlno");
            this.xtlcWrnchSlno.FieldName = "SL_NO";
            this.xtlcWrnchSlno.Name = "xtlcWrnchSlno";
            this.xtlcWrnchSlno.OptionsColumn.AllowEdit = false;
            this.xtlcWrnchSlno.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // xtlcWrnchProperties
            // 
            resources.ApplyResources(this.xtlcWrnchProperties, "xtlcWrnchProperties");
            this.xtlcWrnchProperties.FieldName = "CAPTION";
            this.xtlcWrnchProperties.Name = "xtlcWrnchProperties";
            this.xtlcWrnchProperties.OptionsColumn.AllowEdit = false;
            this.xtlcWrnchProperties.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // xtlcWrnchLink
            // 
            resources.ApplyResources(this.xtlcWrnchLink, "xtlcWrnchLink");
            this.xtlcWrnchLink.ColumnEdit = this.rpoWrenchLinkCombo;
            this.xtlcWrnchLink.FieldName = "LINK";
            this.xtlcWrnchLink.Name = "xtlcWrnchLink";
            this.xtlcWrnchLink.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // rpoWrenchLinkCombo
            // 
            resources.ApplyResources(this.rpoWrenchLinkCombo, "rpoWrenchLinkCombo");
            this.rpoWrenchLinkCombo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("rpoWrenchLinkCombo.Buttons"))))});
            this.rpoWrenchLinkCombo.HideSelection = false;
            this.rpoWrenchLinkCombo.ImmediatePopup = true;
            this.rpoWrenchLinkCombo.Name = "rpoWrenchLinkCombo";
            this.rpoWrenchLinkCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.rpoWrenchLinkCombo.Enter += new EventHandler(RepositaryCombo_Focused);
            // 
            // xtlcWrchField
            // 
            resources.ApplyResources(this.xtlcWrchField, "xtlcWrchField");
            this.xtlcWrchField.FieldName = "FIELD_NAME";
            this.xtlcWrchField.Name = "xtlcWrchField";
            this.xtlcWrchField.OptionsColumn.AllowEdit = false;
            this.xtlcWrchField.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // xtlExcelClone
            // 
            resources.ApplyResources(this.xtlExcelClone, "xtlExcelClone");
            this.xtlExcelClone.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.xtlcSerialNo,
            this.xtlcExcelColumns});
            this.xtlExcelClone.Name = "xtlExcelClone";
            this.xtlExcelClone.OptionsBehavior.AutoFocusNewNode = true;
            this.xtlExcelClone.OptionsBehavior.AutoMoveRowFocus = true;
            this.xtlExcelClone.OptionsMenu.EnableColumnMenu = false;
            this.xtlExcelClone.OptionsMenu.EnableFooterMenu = false;
            this.xtlExcelClone.OptionsView.ShowRoot = false;
            // 
            // xtlcSerialNo
            // 
            resources.ApplyResources(this.xtlcSerialNo, "xtlcSerialNo");
            this.xtlcSerialNo.FieldName = "SL_NO";
            this.xtlcSerialNo.Name = "xtlcSerialNo";
            this.xtlcSerialNo.OptionsColumn.AllowEdit = false;
            this.xtlcSerialNo.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // xtlcExcelColumns
            // 
            resources.ApplyResources(this.xtlcExcelColumns, "xtlcExcelColumns");
            this.xtlcExcelColumns.FieldName = "EXCEL_COLUMN_CAPTION";
            this.xtlcExcelColumns.Name = "xtlcExcelColumns";
            this.xtlcExcelColumns.OptionsColumn.AllowEdit = false;
            this.xtlcExcelColumns.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";

            // 
            // tabImport
            // 
            this.tabImport.Controls.Add(this.tpBOM);
            resources.ApplyResources(this.tabImport, "tabImport");
            this.tabImport.Name = "tabImport";
            this.tabImport.SelectedIndex = 0;
            this.tabImport.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            // 
            // frmBulkImport
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnSaveLink);
            this.Controls.Add(this.tabImport);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnImportToWrench);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBulkImport";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmBulkImport_Load);
            this.VisibleChanged += new System.EventHandler(this.frmBulkImport_VisibleChanged);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tpBOM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlDefProperty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpoWrenchLinkCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlExcelClone)).EndInit();
            this.tabImport.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        private void btnSaveLink_Click(object sender, EventArgs e)
        {
            int iRetVal = -1, iLinkNo = -1;
            string sDate = string.Empty, sDateTime = string.Empty;
            string[] sSQLs;
            string[] sErrSQLs = null;
            // The checks run in this order: a workbook must be loaded, the saved-link list must be
            // available (it is reloaded here if an earlier load failed), the name must not be
            // blank after CompileSQL, and it must not match an existing saved name. Each failed
            // check shows a message and stops.
            if (txtExcelFilePath.Text.Trim() == string.Empty)
            {
                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3232"), 2100001, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (oDsLinks == null && !FillLinksCombo())
            {
                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1731"), 2100002, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // A name that CompileSQL turns into blank text is refused; the same call is applied to
            // the name when it goes into the INSERT.
            if (oTools.CompileSQL(txtLinkName.Text).Trim() == string.Empty)
            {
                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3624"), 2100004, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txtLinkName.Focus();
                return;
            }

            // cboLinksSaved is bound to oDsLinks, so each of its items is a DataRowView carrying
            // LINK_NAME.
            foreach (DataRowView lrow in cboLinksSaved.Items)
            {
                if (lrow["LINK_NAME"].ToString().Trim() == txtLinkName.Text)
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_7824"), 2100005, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtLinkName.Focus();
                    return;
                }
            }
            try
            {
                oTools.Msg("Collecting data...");
                Cursor.Current = Cursors.WaitCursor;

                // GetDate fills sDateTime for CREATED_ON; a result of -1 means the server call
                // failed.
                iRetVal = oTools.GetDate(ref sDateTime, ref sDate);
                if (iRetVal == -1)
                {
                    throw new Exception(oTools.GetMessage("Fetching current date failed at server...", 2100006, true));
                }

                // GetMaxID returns one more than the highest stored LINK_ID, or 0 on failure, so
                // any value of 0 or less stops the save before anything is written.
                iLinkNo = GetMaxID();
                if (iLinkNo <= 0)
                {
                    throw new Exception(oTools.GetMessage("Creating identification for this link failed at server...", 2100007, true));
                }
                ArrayList oAList = new ArrayList();
                // The header row is placed first in the batch, ahead of the detail rows that carry
                // the same LINK_ID.
                oAList.Add("INSERT INTO BOM_IMP_LINK_HDR(LINK_ID,LINK_NAME,CREATED_ON,CREATED_BY) VALUES(" + iLinkNo + ",N'" + oTools.CompileSQL(txtLinkName.Text) + "',N'" + sDateTime + "',N'" + oTools.LoginName + "')");
                // Adding WRENCH details to datatable


                foreach (DataRow loDr in oDsExcelClone.Tables["WRENCH_BOM_TABLE"].Rows)
                {
                    // Only fields with a positive LINK are stored, each as its FIELD_NAME plus the
                    // column number with TYPE 0; unlinked fields get no detail row. If two fields
                    // are linked to columns 2 and 5, two detail rows are written.
                    if (loDr["LINK"] != System.DBNull.Value && int.Parse(loDr["LINK"].ToString()) > 0)
                    {
                        oAList.Add("INSERT INTO BOM_IMP_LINK_DTL(LINK_ID,WRENCH_FIELD,EXCEL_COLUMN,TYPE) VALUES(" + iLinkNo + ",N'" + loDr["FIELD_NAME"] + "'," + loDr["LINK"] + ",0)");
                    }
                }

                // The list is copied into a string array because ExecuteSQL takes the whole batch
                // in one call.
                sSQLs = new string[oAList.Count];
                for (int liRow = 0; liRow < oAList.Count; liRow++) sSQLs[liRow] = oAList[liRow].ToString().Trim();
                // sDate is reused here to receive the error text, which is added to the message
                // when the save fails.
                iRetVal = oTools.ExecuteSQL(oTools.Native, sSQLs, ref sErrSQLs, ref sDate);
                if (iRetVal == -1) throw new Exception(oTools.GetMessage("Saving the link information failed.\n\n" + sDate, 2100008, true));
                // The new link is added to the local table instead of reloading from the server,
                // so the combo shows it at once; AcceptChanges keeps the row from being held as a
                // pending insert.
                DataRow loDrLink = oDsLinks.Tables[0].NewRow();
                loDrLink["LINK_NAME"] = txtLinkName.Text;
                loDrLink["LINK_ID"] = iLinkNo;
                oDsLinks.Tables[0].Rows.Add(loDrLink);
                oDsLinks.Tables[0].AcceptChanges();
                // Refreshes the load and delete buttons now that at least one saved link exists.
                if (oDsLinks != null && oDsLinks.Tables.Count > 0 && !(oDsLinks.Tables[0].Rows.Count < 1)) EnbleDisableButton();
                // Clears the selection and the name box; clearing the name also disables the save
                // button through txtLinkName_TextChanged.
                cboLinksSaved.SelectedIndex = -1;
                txtLinkName.Text = "";
            }
            catch (Exception ex)
            {
                // On failure the status and cursor are reset and no success message is shown.
                oTools.Msg();
                Cursor.Current = Cursors.Default;
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            oTools.Msg();
            Cursor.Current = Cursors.Default;
            // Reached only when ExecuteSQL did not report -1.
            MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1937"), 2100009, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void RepositaryCombo_Focused(object sender, EventArgs e)
        {
            // Opens the drop-down as soon as the link editor gets focus, so a column number can be
            // picked with one click; sender is the in-place editor built from rpoWrenchLinkCombo.
            DevExpress.XtraEditors.ComboBoxEdit oCbe = sender as DevExpress.XtraEditors.ComboBoxEdit;
            oCbe.ShowPopup();
        }



        private void btnLinkLoad_Click(object sender, EventArgs e)
        {
            bool lbRetVal = false;
            string sErrMsg = string.Empty;
            string[] sTables, sCons = null;
            string[][] sFields;
            DataSet oLinks = null;
            // A saved link must be selected; its LINK_ID is read from the bound DataRowView.
            if (cboLinksSaved.SelectedIndex < 0)
            {
                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3235"), 2100010, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Reads the detail rows of the chosen link through SelectGeneric: one table, one field
            // list and one LINK_ID condition.
            sTables = new string[] { "BOM_IMP_LINK_DTL" };
            sCons = new string[] { "LINK_ID=" + ((DataRowView)cboLinksSaved.SelectedItem)["LINK_ID"] };
            sFields = new string[][] { new string[] { "WRENCH_FIELD", "EXCEL_COLUMN", "TYPE" } };
            lbRetVal = SelectGeneric(sFields, sTables, sCons, ref oLinks, ref sErrMsg);
            if (lbRetVal)
            {
                if (oLinks.Tables[0] != null)
                {
                    try
                    {
                        oTools.Msg("Mapping links...");
                        Cursor.Current = Cursors.WaitCursor;
                        // Existing links are wiped first, so the loaded set replaces the current
                        // mapping instead of merging with it.
                        ClearLinks();
                        // Only TYPE 0 rows are applied, which is the type btnSaveLink_Click
                        // writes; ToTable takes a snapshot of the filtered rows.
                        oLinks.Tables[0].DefaultView.RowFilter = "TYPE = 0";
                        foreach (DataRow loDr in oLinks.Tables[0].DefaultView.ToTable().Rows)
                        {
                            // A saved column beyond the current sheet's column count is skipped.
                            // With a 10-column sheet, a link to column 12 is ignored while a link
                            // to column 10 is applied.
                            if (loDr["EXCEL_COLUMN"] != System.DBNull.Value && !(int.Parse(loDr["EXCEL_COLUMN"].ToString()) > xtlExcelClone.Nodes.Count))
                            {
                                // Rows.Find uses the FIELD_NAME primary key of WRENCH_BOM_TABLE,
                                // so WRENCH_FIELD must hold the same FIELD_NAME text that was
                                // saved.
                                oDsExcelClone.Tables["WRENCH_BOM_TABLE"].Rows.Find(loDr["WRENCH_FIELD"])["LINK"] = loDr["EXCEL_COLUMN"];
                            }
                        }
                        // Commits the new LINK values so later code reads them as current values,
                        // not as modified ones.
                        oDsExcelClone.AcceptChanges();
                    }
                    catch { }
                    // Status and cursor are reset whether or not the mapping succeeded, since the
                    // catch above discards errors.
                    oTools.Msg();
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closes without setting bOk, so the caller sees the import as cancelled.
            Close();
        }



        private void btnSearchOrderType_Click(object sender, EventArgs e)
        {
            Search.frmSelectOrderType loChangeTypeFrm = new Search.frmSelectOrderType();
            loChangeTypeFrm.ShowDialog();
        }

        private void btnSelectXLSfile_Click(object sender, EventArgs e)
        {
            string sFilePath = sEmptyString;
            string sMsg = string.Empty;
            int liTotalColumns = 0;
            int liTotalRows = 0;
            int lIRetVal = -1;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (oBOMTools == null) oBOMTools = new BOMUtilities(ref oTools);
                // A selected saved link and a typed link name are cleared, because they belong to
                // the previous sheet.
                cboLinksSaved.SelectedIndex = -1;
                txtLinkName.Text = string.Empty;
                // GetFileDetails returns -1 on error, with the reason in sMsg, and 0 when no file
                // was chosen; only other results continue.
                lIRetVal = oBOMTools.GetFileDetails(ref sFilePath, iIsTemplate, ref sMsg);
                if (lIRetVal == -1) throw new Exception(sMsg);
                if (lIRetVal == 0 || sFilePath == string.Empty) return;

                AppLink.Excel_Interface oExcelInterface = new AppLink.Excel_Interface();

                // ReadExcel fills oDsExcelClone with the sheet; a result below 1 counts as
                // failure.
                if (oExcelInterface.ReadExcel(ref oDsExcelClone, sFilePath, false, ref sMsg) < 1) throw new Exception(sMsg);

                // Builds the column data from the sheet and returns the column names in
                // sExcelColums.
                if (!oBOMTools.InitializeExcelClone(ref oDsExcelClone, ref sExcelColums, ref sMsg)) throw new Exception(sMsg);
                // Links made for an earlier sheet are cleared, since the same column numbers may
                // now point at other columns.
                ClearLinks();
                // The published column list is replaced only when the new sheet produced names.
                if (sExcelColums != null && sExcelColums.Length != 0)
                {
                    sExcelColumsPub = sExcelColums;
                }
                txtExcelFilePath.Text = sFilePath;

                // The column count of the new sheet sets the link editor's choices and is passed
                // to the field mapping.
                liTotalColumns = oDsExcelClone.Tables["EXCEL_SHEET"].Columns.Count;

                if (oBOMTools == null) oBOMTools = new BOMUtilities(ref oTools);
                btnImportToWrench.Enabled = true;
                if (!txtLinkName.Text.ToString().Trim().Equals("")) btnSaveLink.Enabled = true;
                lIRetVal = oBOMTools.InitializeFieldMapping(ref oDsExcelClone, liTotalColumns, ref liTotalRows, ref sMsg);
                if (lIRetVal < 0) throw new Exception(sMsg);
                lIRetVal = oBOMTools.InitializeFieldMapping(ref oDsExcelClone, liTotalColumns, ref liTotalRows, ref sMsg);
                if (lIRetVal < 0) throw new Exception(sMsg);
                // The editor list is rebuilt as 1..N, so a 4-column sheet offers 1, 2, 3 and 4 as
                // LINK values.
                rpoWrenchLinkCombo.Items.Clear();
                for (int i = 0; i < liTotalColumns; i++)
                {
                    rpoWrenchLinkCombo.Items.Add(i + 1);
                }
                // Rebinds the column list to the refreshed EXCEL_BOM_COLUMNS table.
                xtlExcelClone.DataSource = oDsExcelClone.Tables["EXCEL_BOM_COLUMNS"].DefaultView;
                xtlExcelClone.KeyFieldName = "SL_No";
                if (xtlExcelClone.Nodes.Count > 0) xtlExcelClone.Nodes.FirstNode.Selected = true;

                if (oBOMTools == null) oBOMTools = new BOMUtilities(ref oTools);
                // Lets the BOM utilities set links on oDsExcelClone, then commits the dataset's
                // pending changes.
                lIRetVal = oBOMTools.AutoLinkFields(ref oDsExcelClone, ref sMsg);
                oDsExcelClone.AcceptChanges();





            }
            catch (Exception ex)
            {
                // Errors are shown and the form stays open; the finally block resets status and
                // cursor after success, early return and failure alike.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
                oTools.Msg();
                Cursor.Current = Cursors.Default;
            }
        }

        private void btnImportToWrench_Click(object sender, EventArgs e)
        {
            // Import stops here if a mandatory field has no link.
            if (!ValidateBOMFields()) return;
            // A copy is published so later edits in this form do not change what the caller
            // received; bOk tells the caller that the import was confirmed.
            oDsExcelClonePub = oDsExcelClone.Copy();
            sExcelColumsPub = sExcelColums;
            sFilePathPub = txtExcelFilePath.Text;
            bOk = true;
            this.Close();
        }


        private void btnLinkDelete_Click(object sender, EventArgs e)
        {
            int lIRetVal = -1;
            string sMsg = string.Empty;
            string[] sSQLs;
            string[] sErrSQLs = null;

            // A saved link must be selected before it can be deleted.
            if (cboLinksSaved.SelectedIndex < 0)
            {
                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3234"), 2100012, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The confirmation names the link being removed and defaults to No (Button2).
            if (MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_219"), 2100013, false) + "\n\n Link Name : " + ((DataRowView)cboLinksSaved.SelectedItem)["LINK_NAME"].ToString().Trim(), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }


            // Detail rows are deleted before the header row, and both statements go in one
            // ExecuteSQL batch.
            sSQLs = new string[]{   "DELETE FROM BOM_IMP_LINK_DTL WHERE LINK_ID = "+((DataRowView)cboLinksSaved.SelectedItem)["LINK_ID"],
                                    "DELETE FROM BOM_IMP_LINK_HDR WHERE LINK_ID = "+((DataRowView)cboLinksSaved.SelectedItem)["LINK_ID"]};
            lIRetVal = oTools.ExecuteSQL(oTools.Native, sSQLs, ref sErrSQLs, ref sMsg);
            // Any result below 1 counts as failure, and the local list is then left unchanged.
            if (lIRetVal < 1)
            {
                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_698"), 2100014, true) + "\n\n" + sMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            ((DataRowView)cboLinksSaved.SelectedItem).Row.Delete();
            oDsLinks.AcceptChanges();
            txtLinkName.Text = "";
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Closes without setting bOk, like btnClose_Click.
            Close();
        }

        private void Linkable_TreeList_KeyDown(object sender, KeyEventArgs e)
        {
            DataRowView oView;
            DevExpress.XtraTreeList.TreeList oTList = sender as DevExpress.XtraTreeList.TreeList;
            // Delete clears the link of the first selected field only, even when several fields
            // are selected; AcceptChanges commits the change and Refresh redraws the tree. Errors
            // are ignored.
            if (e.KeyCode == Keys.Delete)
            {
                try
                {
                    if (oTList == null || !(oTList.Selection.Count > 0)) return;
                    oView = oTList.GetDataRecordByNode(oTList.Selection[0]) as DataRowView;
                    if (oView == null) return;
                    oView.Row["LINK"] = DBNull.Value;
                    ((DataView)oTList.DataSource).Table.AcceptChanges();
                    oTList.Refresh();
                }
                catch { }
            }
        }

        private string GetTemplate()
        {
            bool lbRetVal;
            int lIRetVal = -1;
            int liTemplateID = -1;
            string sMsg = sEmptyString;
            string sFilePath = sEmptyString;
            string sOriginalFileName;
            DataSet oTemplates = null;
            try
            {
                lIRetVal = oSearch.Get_NonMappedTemplates(ref oTemplates, ref sMsg);
                if (lIRetVal == -1) return sEmptyString;
                lbRetVal = int.TryParse(oTemplates.Tables[0].Rows[0]["FILE_ID"].ToString(), out liTemplateID);
                if (!lbRetVal) return sEmptyString;
                sOriginalFileName = oTemplates.Tables[0].Rows[0]["ORIGINAL_F_NAME"].ToString().Trim();
                sFilePath = System.IO.Path.GetTempPath() + "\\" + sOriginalFileName;
                lIRetVal = oDocTools.Copy_File(liTemplateID, ref sFilePath, ref sMsg);
                if (lIRetVal == -1)
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_5539"), 2100015, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return sEmptyString;
                }
            }
            catch { }
            return sFilePath;
        }


        #endregion

        #region Method - Protected

        #endregion

        #region Method - Public
        private bool SelectGeneric(string[][] vsFieldNames, string[] vsTableNames, string[] vsConstraints, ref DataSet roDs, ref string rsErr)
        {
            // Outputs are reset first, so a caller gets null and an empty message on any early
            // failure.
            roDs = null;
            rsErr = string.Empty;
            int liRetVal;
            try
            {
                //Validation Checks
                if (vsTableNames == null || vsTableNames.Length <= 0 || vsFieldNames == null)
                {
                    rsErr = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6285"), 2100016, true);
                    return false;
                }

                // Field lists and table names pair up by index, so their counts must match.
                if (vsFieldNames.Length != vsTableNames.Length)
                {
                    rsErr = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6337"), 2100017, true);
                    return false;
                }
                //End Validation Checks

                oTools.Msg("Collecting data...");
                Cursor.Current = Cursors.WaitCursor;
                //Initializing variables with default values
                string[] sSqlArray = new string[vsFieldNames.Length];

                // Each table produces one statement. For fields {LINK_ID, LINK_NAME} and table
                // BOM_IMP_LINK_HDR with no condition, the loop appends "LINK_ID,LINK_NAME,", drops
                // the trailing comma and adds " FROM BOM_IMP_LINK_HDR" after the fixed prefix.
                for (int liRow = 0; liRow < vsFieldNames.Length; liRow++)
                {
                    //Build Select Statement
                    sSqlArray[liRow] = "*,SELECT ";
                    foreach (string sFieldElem in vsFieldNames[liRow])
                    {
                        sSqlArray[liRow] += sFieldElem + ",";
                    }
                    if (sSqlArray[liRow].Substring(sSqlArray[liRow].Length - 1) == ",")
                        sSqlArray[liRow] = sSqlArray[liRow].Substring(0, sSqlArray[liRow].Length - 1);
                    sSqlArray[liRow] += " FROM " + vsTableNames[liRow];

                    // For where condition
                    if (vsConstraints != null && vsConstraints.Length > liRow && vsConstraints[liRow].Trim() != string.Empty)
                    {
                        // A condition is appended only when one exists at the same index and is
                        // not blank; a null conditions array means no WHERE clauses at all.
                        sSqlArray[liRow] += " WHERE " + vsConstraints[liRow].Trim();
                    }
                }
                // GetData runs the statements and fills roDs; any result above 0 counts as
                // success.
                liRetVal = oTools.GetData(oTools.Native, sSqlArray, ref roDs, ref rsErr);
            }
            catch (Exception e)
            {
                // An exception adds its message to rsErr and counts as failure.
                rsErr += "\n\nError:" + e.Message;
                liRetVal = -1;
            }
            oTools.Msg();
            Cursor.Current = Cursors.Default;
            return liRetVal > 0 ? true : false;
        }

        private bool InitializeExcelClone(string vsExcelFileName)
        {
            int i = 0;
            DataTable oDtColumns;
            CExcelConnectionDetails oDescConnection;
            try
            {
                // A previous EXCEL_SHEET table is removed so that Fill creates a fresh one.
                if (oDsExcelClone.Tables["EXCEL_SHEET"] != null) oDsExcelClone.Tables.Remove(oDsExcelClone.Tables["EXCEL_SHEET"]);

                // HDR=NO makes the first sheet row come back as data, which the loop below uses
                // for captions; IMEX=1 asks the driver to read mixed columns as text.
                oOledbExcelConnection = new System.Data.OleDb.OleDbConnection("provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + vsExcelFileName + ";Extended Properties=\"Excel 8.0;HDR=NO;IMEX=1;\"");
                try
                {
                    //Check for MS Access database engine
                    Microsoft.Win32.RegistryKey o64bitOfix = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("Microsoft.ACE.OLEDB.12.0");
                    // The ACE provider is used when its class is registered; otherwise Jet is
                    // used, and a registry error also falls back to Jet.
                    if (o64bitOfix != null)
                    {
                        oOledbExcelConnection = new System.Data.OleDb.OleDbConnection("provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + vsExcelFileName + ";Extended Properties=\"Excel 8.0;HDR=NO;IMEX=1;\"");
                    }
                    else
                    {
                        o64bitOfix = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\JET\4.0\Engines\Excel");
                        if (o64bitOfix != null)
                        {
                            oOledbExcelConnection = new System.Data.OleDb.OleDbConnection("provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + vsExcelFileName + ";Extended Properties=\"Excel 8.0;HDR=NO;IMEX=1;\"");
                        }
                    }

                }
                catch (Exception) { oOledbExcelConnection = new System.Data.OleDb.OleDbConnection("provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + vsExcelFileName + ";Extended Properties=\"Excel 8.0;HDR=NO;IMEX=1;\""); }


                oOledbExcelConnection.Open();
                try
                {
                    // The first table name reported by the provider's schema is used as the sheet.
                    // If that fails, for example because an empty name gives an invalid SELECT,
                    // the sheet named Sheet1 is tried instead.
                    oDescConnection = new CExcelConnectionDetails(ref oOledbExcelConnection);
                    oOledbExcelAdapter = new System.Data.OleDb.OleDbDataAdapter("SELECT * FROM " + oDescConnection.FirstSheetName, oOledbExcelConnection);
                    oOledbExcelAdapter.Fill(oDsExcelClone, "EXCEL_SHEET");
                }
                catch
                {
                    oOledbExcelAdapter = new System.Data.OleDb.OleDbDataAdapter("SELECT * FROM [Sheet1$]", oOledbExcelConnection);
                    oOledbExcelAdapter.Fill(oDsExcelClone, "EXCEL_SHEET");
                }



                //Remove columns with no caption and take the captions of the others from the first row
                for (i = 0; i < oDsExcelClone.Tables["EXCEL_SHEET"].Columns.Count; i++)
                {
                    // A column whose first-row cell is blank is removed, and i is stepped back so
                    // the column that shifts into its place is also checked. For first-row cells
                    // A, blank, C, the blank column is dropped and C is then examined at index 1.
                    if (oDsExcelClone.Tables["EXCEL_SHEET"].Rows[0][i].ToString().Trim() != "")
                    {
                        oDsExcelClone.Tables["EXCEL_SHEET"].Columns[i].Caption = oDsExcelClone.Tables["EXCEL_SHEET"].Rows[0][i].ToString().Trim();
                    }
                    else
                    {
                        oDsExcelClone.Tables["EXCEL_SHEET"].Columns.Remove(oDsExcelClone.Tables["EXCEL_SHEET"].Columns[i]);
                        i--;
                    }
                }
                // AcceptChanges followed by removing row 0 drops the header row from the data once
                // its captions have been copied.
                oDsExcelClone.Tables["EXCEL_SHEET"].AcceptChanges();
                oDsExcelClone.Tables["EXCEL_SHEET"].Rows.RemoveAt(0);

                // EXCEL_BOM_COLUMNS is created with SL_NO as its primary key on first use, or
                // emptied when it already exists.
                oDtColumns = oDsExcelClone.Tables["EXCEL_BOM_COLUMNS"];
                if (oDtColumns == null)
                {
                    oDtColumns = oDsExcelClone.Tables.Add();
                    oDtColumns.TableName = "EXCEL_BOM_COLUMNS";
                    oDtColumns.Columns.Add(new DataColumn("SL_NO", typeof(int)));
                    oDtColumns.Columns.Add(new DataColumn("EXCEL_COLUMN_NAME", typeof(string)));
                    oDtColumns.Columns.Add(new DataColumn("EXCEL_COLUMN_CAPTION", typeof(string)));
                    oDtColumns.PrimaryKey = new DataColumn[] { oDtColumns.Columns["SL_NO"] };
                }
                else
                {
                    oDtColumns.Rows.Clear();
                }
                // The connection is closed once the sheet is in memory.
                oOledbExcelConnection.Close();

                ClearLinks();

            }
            catch (Exception e)
            {
                // On failure the connection is closed if it is still open, and errors from closing
                // are ignored.
                try { if (oOledbExcelConnection.State != ConnectionState.Closed) oOledbExcelConnection.Close(); }
                catch { }
                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1092"), 2100018, true) + "\n\n" + e.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        private void ClearLinks()
        {
            DataTable oTmptbl;
            // There is nothing to clear until oDsExcelClone exists and has at least one table.
            if (oDsExcelClone == null || !(oDsExcelClone.Tables.Count > 0)) return;
            // Clear any previous links configured
            for (int j = 1; j <= 2; j++)
            {
                oTmptbl = oDsExcelClone.Tables["WRENCH_BOM_TABLE"];
                if (oTmptbl != null)
                {
                    foreach (DataRow loDr in oTmptbl.Rows)
                    {
                        // DBNull is the value the rest of the form treats as "not linked".
                        loDr["LINK"] = DBNull.Value;
                    }
                }
            }
            // Commits so the cleared links become current values.
            oDsExcelClone.AcceptChanges();
        }

        private bool InitializeFieldMapping()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                oTools.Msg("Processing Columns...");

                // The editor list, the column table and the existing links are all reset before
                // the rebuild.
                rpoWrenchLinkCombo.Items.Clear();
                DataRow loDr;
                DataTable oDTColumns = oDsExcelClone.Tables["EXCEL_BOM_COLUMNS"];
                oDTColumns.Rows.Clear();
                ClearLinks();

                btnImportToWrench.Enabled = true;
                if (!txtLinkName.Text.ToString().Trim().Equals("")) btnSaveLink.Enabled = true;
                foreach (DataColumn loDc in oDsExcelClone.Tables["EXCEL_SHEET"].Columns)
                {
                    loDr = oDTColumns.NewRow();
                    // SL_NO is the 1-based column ordinal: the third sheet column gets 3, which is
                    // the number offered in the link editor and stored in LINK.
                    loDr["SL_NO"] = loDc.Ordinal + 1;
                    rpoWrenchLinkCombo.Items.Add(int.Parse(loDr["SL_NO"].ToString()));
                    loDr["EXCEL_COLUMN_NAME"] = loDc.ColumnName;
                    loDr["EXCEL_COLUMN_CAPTION"] = loDc.Caption;
                    oDTColumns.Rows.Add(loDr);
                }
                oDsExcelClone.AcceptChanges();
                xtlExcelClone.DataSource = oDsExcelClone.Tables["EXCEL_BOM_COLUMNS"].DefaultView;
                xtlExcelClone.KeyFieldName = "SL_No";
                if (xtlExcelClone.Nodes.Count > 0) xtlExcelClone.Nodes.FirstNode.Selected = true;
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1734") + e.Message, 2100019, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                oTools.Msg();
            }
        }

        private bool LoadWrenchTable()
        {
            string sMsg = string.Empty;
            DataTable oDtTemp;
            DataSet roDs = null;
            // Returns at once when the dataset already exists, so links set earlier are kept.
            if (oDsExcelClone != null) { return true; }
            try
            {
                // A result other than 1, a missing dataset or an empty first table counts as
                // failure.
                if (LoadWrenchFields(ref roDs) != 1 || roDs == null || roDs.Tables.Count <= 0 || !(roDs.Tables[0].Rows.Count > 0))
                {
                    throw new Exception(oTools.GetMessage("Data retrieval failed at server...", 2100020, true));
                }
                // Works on a copy of the first table, to which LINK and SL_NO are added.
                oDtTemp = roDs.Tables[0].Copy();
                roDs = null;
                oDtTemp.Columns.Add("LINK", typeof(int));
                oDtTemp.Columns.Add("SL_NO", typeof(int));
                foreach (DataRow loDr in oDtTemp.Rows)
                {
                    // SL_NO numbers the rows from 1 in list order, and FIELD_NAME gets the type
                    // appended after a backslash, so LEVEL_NO with TYPE W becomes LEVEL_NO\W, the
                    // form that ValidateBOMFields and SetTreeListView look for.
                    loDr["SL_NO"] = loDr.Table.Rows.IndexOf(loDr) + 1;
                    loDr["LINK"] = DBNull.Value;
                    loDr["FIELD_NAME"] = loDr["FIELD_NAME"].ToString().Trim() + "\\" + loDr["TYPE"].ToString().Trim();
                }
                oDtTemp.TableName = "WRENCH_BOM_TABLE";
                // FIELD_NAME becomes the primary key so that Rows.Find can look fields up by name.
                oDtTemp.PrimaryKey = new DataColumn[] { oDtTemp.Columns["FIELD_NAME"] };
                oDsExcelClone = new DataSet();
                oDsExcelClone.Tables.Add(oDtTemp);
                oDsExcelClone.AcceptChanges();

                SetTreeListView();
            }
            catch (Exception e)
            {
                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1949"), 2100023, true) + "\n\n" + e.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        private bool SetTreeListView()
        {
            try
            {
                // Shows only TYPE W fields except IS_LATEST\W, ordered by SL_NO; the doubled
                // backslash is the C# escape for a single one. Errors are ignored and the method
                // returns true in every case.
                DataView lTreelistDataView = new DataView(oDsExcelClone.Tables["WRENCH_BOM_TABLE"], "TYPE='W' AND FIELD_NAME <> 'IS_LATEST\\W'", "SL_NO", DataViewRowState.CurrentRows);
                xtlDefProperty.DataSource = lTreelistDataView;
                xtlDefProperty.KeyFieldName = "SL_No";
            }
            catch (Exception) { }
            return true;
        }

        private bool ValidateBOMFields()
        {
            DataTable oDtLinks;
            DataSet oMissingLinks = new DataSet();
            try
            {
                oDtLinks = oDsExcelClone.Tables["WRENCH_BOM_TABLE"];
                DataRow loDr;
                string sFieldName = string.Empty;
                // Missing links are gathered into a one-column ERROR table so they can be shown in
                // the help grid.
                oMissingLinks.Tables.Add("ERROR");
                oMissingLinks.Tables[0].Columns.Add("MESSAGE", typeof(string));
                oMissingLinks.Tables[0].Columns["MESSAGE"].Caption = "Wrench Properties";
                foreach (DataRow loDr1 in oDtLinks.Rows)
                {
                    try
                    {
                        // A field counts as missing when it is one of the six mandatory names and
                        // its LINK is null or not positive.
                        if ((loDr1["FIELD_NAME"].ToString() == "LEVEL_NO\\W" || loDr1["FIELD_NAME"].ToString() == "ITEM_NO\\W" || loDr1["FIELD_NAME"].ToString() == "SUB_ITEM_NO\\W" || loDr1["FIELD_NAME"].ToString() == "ITEM_CAT_ID\\W" || loDr1["FIELD_NAME"].ToString() == "CHILD_PART_ID\\W" || loDr1["FIELD_NAME"].ToString() == "ITEM_INDICATOR\\W") && (loDr1["LINK"] == DBNull.Value || !(int.Parse(loDr1["LINK"].ToString()) > 0)))
                        {
                            loDr = oMissingLinks.Tables[0].NewRow();
                            loDr["MESSAGE"] = loDr1["CAPTION"].ToString();
                            oMissingLinks.Tables[0].Rows.Add(loDr);

                            // The captions are also joined with commas; a non-empty result is what
                            // marks the check as failed.
                            if (sFieldName.Length > 0) sFieldName = sFieldName + "," + loDr1["CAPTION"].ToString();
                            else sFieldName += loDr1["CAPTION"].ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        // A row that cannot be checked, such as one whose LINK is not an integer,
                        // stops validation with a message.
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3514"), 2100025, true) + "\n\nProperty : " + ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
                if (sFieldName.Length > 0)
                {
                    // The user may choose to view the list of missing fields; either answer makes
                    // the method return false.
                    if (MessageBox.Show(WMsg.MsgManager.GetMessage("M_3519"), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        Utilities.frmHelpGrid foHelpGrd = new Utilities.frmHelpGrid("Following mandatory fields are not linked. ", oMissingLinks, "");
                        foHelpGrd.ShowDialog();
                    }

                    return false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_436"), 2100026, true) + "\n\n" + ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        private int GetMaxID()
        {
            string sTableName = "BOM_IMP_LINK_HDR";
            string sFieldName = "LINK_ID";
            // ISNULL turns the MAX of an empty table into 0, so the first link gets ID 1; when the
            // highest stored ID is 7, the next one is 8.
            string[] sSqlArr = new string[] { "*,SELECT ISNULL(MAX(" + sFieldName + "),0) as MaxValue FROM " + sTableName + string.Empty };
            string sErr = string.Empty;
            DataSet oDs = null;
            try
            {
                // Any failure yields 0, which btnSaveLink_Click treats as an error.
                if (oTools.GetData(oTools.Native, sSqlArr, ref oDs, ref sErr) == -1) return 0;
                try
                {
                    if (oDs.Tables[0].Rows[0]["MaxValue"].ToString().Equals(string.Empty)) return 1;
                    return 1 + Convert.ToInt32(oDs.Tables[0].Rows[0][0].ToString());
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            catch
            {
                return 0;
            }
        }



        private void EventHandler_EventValidImport(object sender, EventArgumentForExcelImport e)
        {
            this.Hide();
            //Raise ok event to higher layers
            if (EventValidImport != null) EventValidImport(sender, e);
            Close();
        }




        #endregion

        #endregion

        #region Theme Methods

        #endregion

        private bool FillLinksCombo()
        {
            bool lbRetVal = false;
            string sErr = string.Empty;
            // The items, the data source and oDsLinks are cleared before the reload, so a failed
            // query leaves the combo unbound.
            cboLinksSaved.Items.Clear();
            cboLinksSaved.DataSource = null;
            if (oDsLinks != null) { oDsLinks.Clear(); oDsLinks = null; }
            string[] sTables = new string[] { "BOM_IMP_LINK_HDR" };
            string[][] sFields = new string[][] { new string[] { "LINK_ID", "LINK_NAME" } };
            lbRetVal = SelectGeneric(sFields, sTables, null, ref oDsLinks, ref sErr);

            if (lbRetVal)
            {
                // The combo shows LINK_NAME and keeps LINK_ID as its value; the other handlers
                // read both fields from the selected DataRowView.
                cboLinksSaved.DataSource = oDsLinks.Tables[0].DefaultView;
                cboLinksSaved.DisplayMember = "LINK_NAME";
                cboLinksSaved.ValueMember = "LINK_ID";
            }
            // No link is selected after a reload.
            cboLinksSaved.SelectedIndex = -1;
            return lbRetVal;
        }

        internal static int LoadWrenchFields(ref DataSet roDs)
        {
            int i;
            int liCnt = 1;
            string[,] sFieldDetails, sDocFieldDetails;
            DataRow oRow;
            DataTable oTempTable;
            string sMsg = string.Empty;
            try
            {
                // Each pair is a display caption followed by a field name.
                sFieldDetails = new string[,] { {"Level Number:*","LEVEL_NO"},
                                                {"Item Number:*","ITEM_NO"},
                                                {"Part Number:*","CHILD_PART_ID"},
                                                {"Item Qty","BASE_QTY"},                                                
                                                {"Assign BOM","ASSIGN_BOM"},
                                                {"Revision Series:","REV_SERIES_ID"},
                                                {"BOM Revision Number","INT_REV_NO"},
                                                {"Qty","QTY"},
                                                {"Effective Date","VALID_FROM"},
                                                {"BOM Status","BOM_STATUS"},
                                                {"BOM Routing Required","ROUTING_REQD"},
                                                {"Workflow Team","WORK_FLOW_TEAM_ID"},
                                                {"Circuit Reference","CIRCUIT_REF"},
                                                {"Source","SOURCE_ID"},
                                                {"Remarks","REMARKS"},
                                                {"Is Latest","IS_LATEST"}};
                roDs = new DataSet();

                do
                {
                    oTempTable = roDs.Tables.Add();
                    oTempTable.Columns.AddRange(new DataColumn[] { new DataColumn("CAPTION", typeof(string)), new DataColumn("FIELD_NAME", typeof(string)), new DataColumn("TYPE", typeof(string)) });
                    // TYPE defaults to W for each row added here.
                    oTempTable.Columns["TYPE"].DefaultValue = "W";

                    sDocFieldDetails = sFieldDetails;
                    // Length of a two-dimensional array counts every element, so 16 pairs give 32
                    // and the loop runs 16 times.
                    for (i = 0; i < sDocFieldDetails.Length / 2; i++)
                    {
                        oRow = oTempTable.NewRow();
                        oRow["CAPTION"] = sDocFieldDetails[i, 0];
                        oRow["FIELD_NAME"] = sDocFieldDetails[i, 1];
                        oTempTable.Rows.Add(oRow);
                    }
                } while (++liCnt <= 2);
                roDs.AcceptChanges();

            }
            catch (Exception e)
            {
                sMsg = e.Message;
                return -1;
            }
            // Returns 1 on success and -1 on error; LoadWrenchTable accepts only 1.
            return 1;
        }

        private void txtLinkName_TextChanged(object sender, EventArgs e)
        {
            // Saving a link needs a link name that is not blank.
            if (!txtLinkName.Text.ToString().Trim().Equals(""))
            {
                btnSaveLink.Enabled = true;
            }
            else
                btnSaveLink.Enabled = false;
               
        }

        private void cboLinksSaved_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnbleDisableButton();
        }

        private void EnbleDisableButton()
        {
            try
            {
                // Without a selected saved link, load and delete are turned off. Delete needs only
                // a selection; load also needs a workbook path, because links are column numbers
                // of the loaded sheet.
                if (cboLinksSaved.Text.ToString().Trim().Equals("") || cboLinksSaved.SelectedIndex < 0)
                {
                    btnLinkLoad.Enabled = false;
                    btnLinkDelete.Enabled = false;
                }
                else
                {
                    btnLinkDelete.Enabled = true;
                    if (!txtExcelFilePath.Text.ToString().Trim().Equals(""))
                        btnLinkLoad.Enabled = true;
                }
            }
            catch { }
        }

        private void xtlDefProperty_CellValueChanged(object sender, DevExpress.XtraTreeList.CellValueChangedEventArgs e)
        {
            DataTable lDtLinks;
            DataRow lDrCurField;

            if (e.Node == null) return;
            // Only edits to the link column are handled here.
            if (e.Column.FieldName == "LINK")
            {
                // Finds the Excel column whose SL_NO equals the chosen number, so it can be
                // focused afterwards.
                DevExpress.XtraTreeList.Nodes.TreeListNode oNode = xtlExcelClone.FindNodeByFieldValue("SL_NO", e.Value);

                lDtLinks = oDsExcelClone.Tables["WRENCH_BOM_TABLE"];
                lDrCurField = lDtLinks.Rows.Find(e.Node["FIELD_NAME"]);
                // Keeps each Excel column linked to at most one field: any other field holding the
                // same number loses its link. If Part Number is on column 3 and the user sets Item
                // Number to 3, Part Number's link is cleared.
                foreach (DataRow ldRow in lDtLinks.Rows)
                {
                    if (ldRow == lDrCurField || ldRow["LINK"] == DBNull.Value) continue;
                    else if (ldRow["LINK"].Equals(lDrCurField["LINK"]))
                    {
                        ldRow["LINK"] = DBNull.Value;
                    }
                }
                oDsExcelClone.AcceptChanges();
                // Selects and focuses the matching column in the Excel list so the user sees which
                // column was linked.
                if (oNode != null)
                {
                    oNode.Selected = true;
                    xtlExcelClone.FocusedNode = oNode;
                    xtlExcelClone.SetFocusedNode(oNode);
                }
            }
        }

        #region private class CExcelConnectionDetails
        /// <summary>
        /// Reads sheet names from an OLE DB Excel connection that it holds by reference.
        /// </summary>
        private class CExcelConnectionDetails
        {
            private System.Data.OleDb.OleDbConnection oOledbConnectionToExcel;
            public CExcelConnectionDetails(ref System.Data.OleDb.OleDbConnection roOledbConnectionToExcel)
            {
                oOledbConnectionToExcel = roOledbConnectionToExcel;
            }
            public string this[int viTableIndex]
            {
                get
                {
                    try
                    {
                        // Opens the connection if needed, lists the tables of type TABLE and
                        // returns the name at the given index in brackets; any error, including an
                        // index past the end, yields an empty string.
                        if (oOledbConnectionToExcel.State != ConnectionState.Open)
                        {
                            oOledbConnectionToExcel.Open();
                        }
                        object[] loRestriction = { null, null, null, "TABLE" };
                        DataTable ldtTablesList = oOledbConnectionToExcel.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, loRestriction);
                        return "[" + ldtTablesList.Rows[viTableIndex]["TABLE_NAME"].ToString().Trim() + "]";
                    }
                    catch { return string.Empty; }
                }
            }
            public string FirstSheetName
            {
                // Index 0 is the first table the provider reports.
                get { return this[0]; }
            }
        }
        #endregion
    }
    #endregion
}
