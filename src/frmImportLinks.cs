/*
 * Lets the user map the columns of a chosen Excel workbook to BOM fields, save and reload those
 * mappings as named links, and hand the mapped data back to the caller. The working data is
 * oDsExcelClone: its EXCEL_BOM_COLUMNS table lists the workbook columns, and its WRENCH_BOM_TABLE
 * table holds one row per field, whose LINK value is a 1-based Excel column number. Saved links
 * live in BOM_IMP_LINK_HDR and BOM_IMP_LINK_DTL rows, scoped by iBOMCategoryId, so the caller must
 * set that field before showing the form. On show, the form either builds a fresh field table
 * through clsBulkImport or copies the dataset the caller passed in. OK validates the mapping and
 * copies it back into the public fields.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BOM
{
	/// <summary>
	/// Summary description for frmImportLinks.
	/// </summary>
	public class frmImportLinks : System.Windows.Forms.Form
	{
		private Search.CommomSearch oSearch;
		
		private Utilities.DocumentTools oDocTools;
		
		private System.Windows.Forms.Label label1;
		
		private System.Windows.Forms.TextBox txtExcelFilePath;
		
		public System.Windows.Forms.Button btnExit;
		
		public System.Windows.Forms.Button btnClose;
		
		private System.Windows.Forms.GroupBox groupBox1;
		
		private System.Windows.Forms.Button btnSelectXLSfile;
		
		private System.Windows.Forms.Label label2;
		
		private System.Windows.Forms.Label label3;
		
		private System.ComponentModel.IContainer components;
		
		private System.Windows.Forms.OpenFileDialog ofdExcel;
		/// <summary>
		/// Shows the TYPE 'W' rows of WRENCH_BOM_TABLE; only the LINK column is editable, through
		/// rpoWrenchLinkTaskCombo.
		/// </summary>
		private DevExpress.XtraTreeList.TreeList xtlBOMProperty;
		private DevExpress.XtraTreeList.Columns.TreeListColumn xtlcWrnchSlno;
		private DevExpress.XtraTreeList.Columns.TreeListColumn xtlcWrnchProperties;
		private DevExpress.XtraTreeList.Columns.TreeListColumn xtlcWrnchLink;
		/// <summary>
		/// Read-only list of the workbook columns from EXCEL_BOM_COLUMNS; CellValueChanged focuses
		/// the node whose SL_NO matches a newly chosen link.
		/// </summary>
		private DevExpress.XtraTreeList.TreeList xtlExcelClone;
		private DevExpress.XtraTreeList.Columns.TreeListColumn xtlcSerialNo;
		private DevExpress.XtraTreeList.Columns.TreeListColumn xtlcExcelColumns;
		private DevExpress.XtraTreeList.Columns.TreeListColumn xtlcWrchField;
		private System.Windows.Forms.TabControl tabImport;
		private System.Windows.Forms.TabPage tpBOM;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private System.Windows.Forms.Button btnSaveLink;
        private System.Windows.Forms.TextBox txtLinkName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// Shows the TYPE 'C' rows of the same WRENCH_BOM_TABLE, so edits here and in
        /// xtlBOMProperty land in one table.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList xtlCustomProperty;
        private DevExpress.XtraTreeList.Columns.TreeListColumn xtlcWrnchCustomSlno;
        private DevExpress.XtraTreeList.Columns.TreeListColumn xtlcWrnchCustomCaption;
        private DevExpress.XtraTreeList.Columns.TreeListColumn xtlcWrnchCustomLink;
        private DevExpress.XtraTreeList.Columns.TreeListColumn xtlcWrnchCustomField;
        /// <summary>
        /// Both link combos hold the numbers 1..n that FillGrid adds, one for each workbook column.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox rpoWrenchLinkTaskCombo;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox rpoWrenchCustomLinkTaskCombo;
        private Label label10;
        /// <summary>
        /// Bound by FillLinksCombo to the first table of oDsLinks, showing LINK_NAME with LINK_ID
        /// as the value.
        /// </summary>
        private ComboBox cboLinksSaved;
        private Button btnLinkDelete;
        private ToolTip tlpAutoLink;
        private Button btnOK;
        /// <summary>
        /// Raised only from EventHandler_EventValidImport, which hides the form before raising it
        /// and closes it afterwards.
        /// </summary>
        public event EventHandlerForExcelImport EventValidImport;
		private Button btnLinkLoad;

		#region MEMBER FIELDS
		private Shared.Tools oTools;

        /// <summary>
        /// Working copy of the workbook columns and the field mapping, shared by every handler
        /// below; btnSelectXLSfile_Click refills it through ReadExcel.
        /// </summary>
        private DataSet oDsExcelClone;
		/// <summary>
		/// Saved link headers for the current BOM category; null until FillLinksCombo has run and
		/// after it has cleared the set.
		/// </summary>
		private DataSet oDsLinks;
		private string sEmptyString;
		/// <summary>
		/// Two-way exchange with the caller: read on show when sFilePathPub is also set, and
		/// overwritten with a copy when OK succeeds.
		/// </summary>
		public DataSet oDsExcelClonePub;
		/// <summary>
		/// Set to true only after btnOK_Click validates and copies the mapping back; it stays false
		/// when the form is closed any other way.
		/// </summary>
		public bool bOk;
		public string sFilePathPub;
        /// <summary>
        /// Defaults to -1; it filters the saved links and is written into each new link header, so
        /// set it before the form is shown.
        /// </summary>
        public int iBOMCategoryId;		
		#endregion
		/// <summary>
		/// The same Shared.Tools instance is passed on to the search and document helpers, so all
		/// of them share one connection context.
		/// </summary>
		public frmImportLinks(ref Shared.Tools roTools)
		{			
			EventValidImport = null;
			oTools = null;
			oDsExcelClone = null;
			oDsLinks = null;
			sEmptyString = string.Empty;
			oDsExcelClonePub = null;
			bOk = false;
			sFilePathPub = string.Empty;
            iBOMCategoryId = -1;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			#region 3.2 Make an Instance to Search in FORM LOAD

			oTools		   = roTools;						// Common tools			
			oSearch		   = new Search.CommomSearch(ref oTools);
			oDocTools	   = new Utilities.DocumentTools(ref oTools);				
			#endregion Make an Instance to Search in FORM LOAD
		}

		/// <summary>
		/// Fills the saved-links combo for iBOMCategoryId, then applies the UI localisation.
		/// </summary>
		private void frmImportLinks_Load(object sender, System.EventArgs e)
		{
			// 3.a Initialize Screen Controls
			FillLinksCombo();					

			// 3.s Localise			
			//
			Localise();
		}

        /// <summary>
        /// The result of CustomiseUI is ignored and any exception is swallowed, so a localisation
        /// failure leaves the designer texts in place.
        /// </summary>
        private void Localise()
        {

            Shared.CGuiApi GuiApi = new Shared.CGuiApi();
            Form tForm = null;

            string sErrString = string.Empty;

            try
            {
                tForm = this;
                if (GuiApi.CustomiseUI(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, ref tForm, ref sErrString) == 1)
                {
                }
            }
            catch (Exception)
            {
            }
        }

		#region METHODS

		
		/// <summary>
		/// Each time the form becomes visible it reloads the mapping: without a path or dataset
		/// from the caller it asks clsBulkImport for a fresh field table, otherwise it restores the
		/// caller's earlier file and mapping.
		/// </summary>
		private void frmImportLinks_VisibleChanged(object sender, System.EventArgs e)
		{
			bool bReturn = false;
			clsBulkImport oBulkImport = new clsBulkImport(ref oTools);
			string sErrString = string.Empty;

			if(this.Visible == true)
			{
				oTools.Msg("Loading...");
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				// Either value missing counts as no earlier import, so a path without a dataset
				// still starts fresh.
				if(this.sFilePathPub == string.Empty || this.oDsExcelClonePub == null)
				{
					oBulkImport.BOMCategoryID = this.iBOMCategoryId;
					bReturn = oBulkImport.LoadWrenchTable(ref oDsExcelClone, ref sErrString);
					this.btnLinkLoad.Enabled = false;
					this.btnSaveLink.Enabled = false;
					this.btnLinkDelete.Enabled = false;
				}
				else
				{
					this.txtExcelFilePath.Text = this.sFilePathPub;
					// Works on a copy, so edits reach the caller's dataset only when btnOK_Click
					// copies them back.
					this.oDsExcelClone = this.oDsExcelClonePub.Copy();
					this.xtlExcelClone.DataSource = oDsExcelClone.Tables["EXCEL_BOM_COLUMNS"].DefaultView;
					this.xtlExcelClone.KeyFieldName = "SL_No";
					if(this.xtlExcelClone.Nodes.Count > 0)
						this.xtlExcelClone.Nodes.FirstNode.Selected = true;
				}
				// The property lists are bound only when the first table has rows, which leaves
				// them unbound after a failed load.
				if(this.oDsExcelClone !=null && this.oDsExcelClone.Tables.Count >0 && this.oDsExcelClone.Tables[0].Rows.Count >0)
				{
					this.SetTreeListView();
				}
				// The link buttons start disabled in both branches;
				// cboLinksSaved_SelectedIndexChanged and txtLinkName_TextChanged enable them
				// again.
				this.btnLinkLoad.Enabled = false;
				this.btnSaveLink.Enabled = false;
				this.btnLinkDelete.Enabled = false;
				oTools.Msg();
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}					
		#endregion METHODS

		#region FORM CONTROLS EVENTS

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportLinks));
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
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
            this.btnExit = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.ofdExcel = new System.Windows.Forms.OpenFileDialog();
            this.xtlBOMProperty = new DevExpress.XtraTreeList.TreeList();
            this.xtlcWrnchSlno = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtlcWrnchProperties = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtlcWrnchLink = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.rpoWrenchLinkTaskCombo = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.xtlcWrchField = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtlExcelClone = new DevExpress.XtraTreeList.TreeList();
            this.xtlcSerialNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtlcExcelColumns = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tabImport = new System.Windows.Forms.TabControl();
            this.tpBOM = new System.Windows.Forms.TabPage();
            this.xtlCustomProperty = new DevExpress.XtraTreeList.TreeList();
            this.xtlcWrnchCustomSlno = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtlcWrnchCustomCaption = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtlcWrnchCustomLink = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.rpoWrenchCustomLinkTaskCombo = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.xtlcWrnchCustomField = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.label8 = new System.Windows.Forms.Label();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.btnSaveLink = new System.Windows.Forms.Button();
            this.tlpAutoLink = new System.Windows.Forms.ToolTip();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlBOMProperty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpoWrenchLinkTaskCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlExcelClone)).BeginInit();
            this.tabImport.SuspendLayout();
            this.tpBOM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlCustomProperty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpoWrenchCustomLinkTaskCombo)).BeginInit();
            this.SuspendLayout();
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
            // xtlBOMProperty
            // 
            this.xtlBOMProperty.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.xtlcWrnchSlno,
            this.xtlcWrnchProperties,
            this.xtlcWrnchLink,
            this.xtlcWrchField});
            resources.ApplyResources(this.xtlBOMProperty, "xtlBOMProperty");
            this.xtlBOMProperty.Name = "xtlBOMProperty";
            this.xtlBOMProperty.OptionsBehavior.AutoMoveRowFocus = true;
            this.xtlBOMProperty.OptionsMenu.EnableColumnMenu = false;
            this.xtlBOMProperty.OptionsMenu.EnableFooterMenu = false;
            this.xtlBOMProperty.OptionsSelection.MultiSelect = true;
            this.xtlBOMProperty.OptionsView.ShowRoot = false;
            this.xtlBOMProperty.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rpoWrenchLinkTaskCombo});
            this.xtlBOMProperty.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.xtlBOMProperty_CellValueChanged);
            this.xtlBOMProperty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Linkable_TreeList_KeyDown);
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
            this.xtlcWrnchLink.ColumnEdit = this.rpoWrenchLinkTaskCombo;
            this.xtlcWrnchLink.FieldName = "LINK";
            this.xtlcWrnchLink.Name = "xtlcWrnchLink";
            this.xtlcWrnchLink.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // rpoWrenchLinkTaskCombo
            // 
            resources.ApplyResources(this.rpoWrenchLinkTaskCombo, "rpoWrenchLinkTaskCombo");
            this.rpoWrenchLinkTaskCombo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("rpoWrenchLinkTaskCombo.Buttons"))))});
            this.rpoWrenchLinkTaskCombo.HideSelection = false;
            this.rpoWrenchLinkTaskCombo.ImmediatePopup = true;
            this.rpoWrenchLinkTaskCombo.Name = "rpoWrenchLinkTaskCombo";
            this.rpoWrenchLinkTaskCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.rpoWrenchLinkTaskCombo.Enter += new System.EventHandler(this.RepositaryCombo_Focused);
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
            this.xtlExcelClone.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.xtlcSerialNo,
            this.xtlcExcelColumns});
            resources.ApplyResources(this.xtlExcelClone, "xtlExcelClone");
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
            // tabImport
            // 
            this.tabImport.Controls.Add(this.tpBOM);
            resources.ApplyResources(this.tabImport, "tabImport");
            this.tabImport.Name = "tabImport";
            this.tabImport.SelectedIndex = 0;
            this.tabImport.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            // 
            // tpBOM
            // 
            this.tpBOM.Controls.Add(this.xtlCustomProperty);
            this.tpBOM.Controls.Add(this.label8);
            this.tpBOM.Controls.Add(this.xtlBOMProperty);
            this.tpBOM.Controls.Add(this.xtlExcelClone);
            this.tpBOM.Controls.Add(this.label3);
            this.tpBOM.Controls.Add(this.label2);
            resources.ApplyResources(this.tpBOM, "tpBOM");
            this.tpBOM.Name = "tpBOM";
            this.tpBOM.UseVisualStyleBackColor = true;
            // 
            // xtlCustomProperty
            // 
            this.xtlCustomProperty.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.xtlcWrnchCustomSlno,
            this.xtlcWrnchCustomCaption,
            this.xtlcWrnchCustomLink,
            this.xtlcWrnchCustomField});
            resources.ApplyResources(this.xtlCustomProperty, "xtlCustomProperty");
            this.xtlCustomProperty.Name = "xtlCustomProperty";
            this.xtlCustomProperty.OptionsMenu.EnableColumnMenu = false;
            this.xtlCustomProperty.OptionsMenu.EnableFooterMenu = false;
            this.xtlCustomProperty.OptionsSelection.MultiSelect = true;
            this.xtlCustomProperty.OptionsView.ShowRoot = false;
            this.xtlCustomProperty.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rpoWrenchCustomLinkTaskCombo});
            this.xtlCustomProperty.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.xtlBOMProperty_CellValueChanged);
            this.xtlCustomProperty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Linkable_TreeList_KeyDown);
            // 
            // xtlcWrnchCustomSlno
            // 
            resources.ApplyResources(this.xtlcWrnchCustomSlno, "xtlcWrnchCustomSlno");
            this.xtlcWrnchCustomSlno.FieldName = "SL_NO";
            this.xtlcWrnchCustomSlno.Name = "xtlcWrnchCustomSlno";
            this.xtlcWrnchCustomSlno.OptionsColumn.AllowEdit = false;
            this.xtlcWrnchCustomSlno.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // xtlcWrnchCustomCaption
            // 
            resources.ApplyResources(this.xtlcWrnchCustomCaption, "xtlcWrnchCustomCaption");
            this.xtlcWrnchCustomCaption.FieldName = "CAPTION";
            this.xtlcWrnchCustomCaption.Name = "xtlcWrnchCustomCaption";
            this.xtlcWrnchCustomCaption.OptionsColumn.AllowEdit = false;
            this.xtlcWrnchCustomCaption.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // xtlcWrnchCustomLink
            // 
            resources.ApplyResources(this.xtlcWrnchCustomLink, "xtlcWrnchCustomLink");
            this.xtlcWrnchCustomLink.ColumnEdit = this.rpoWrenchCustomLinkTaskCombo;
            this.xtlcWrnchCustomLink.FieldName = "LINK";
            this.xtlcWrnchCustomLink.Name = "xtlcWrnchCustomLink";
            this.xtlcWrnchCustomLink.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // rpoWrenchCustomLinkTaskCombo
            // 
            resources.ApplyResources(this.rpoWrenchCustomLinkTaskCombo, "rpoWrenchCustomLinkTaskCombo");
            this.rpoWrenchCustomLinkTaskCombo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("rpoWrenchCustomLinkTaskCombo.Buttons"))))});
            this.rpoWrenchCustomLinkTaskCombo.Name = "rpoWrenchCustomLinkTaskCombo";
            this.rpoWrenchCustomLinkTaskCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.rpoWrenchCustomLinkTaskCombo.Enter += new System.EventHandler(this.RepositaryCombo_Focused);
            // 
            // xtlcWrnchCustomField
            // 
            resources.ApplyResources(this.xtlcWrnchCustomField, "xtlcWrnchCustomField");
            this.xtlcWrnchCustomField.FieldName = "FIELD_NAME";
            this.xtlcWrnchCustomField.Name = "xtlcWrnchCustomField";
            this.xtlcWrnchCustomField.OptionsColumn.AllowEdit = false;
            this.xtlcWrnchCustomField.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // label8
            // 
            this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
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
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.Control;
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmImportLinks
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnSaveLink);
            this.Controls.Add(this.tabImport);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnExit);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImportLinks";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmImportLinks_Load);
            this.VisibleChanged += new System.EventHandler(this.frmImportLinks_VisibleChanged);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlBOMProperty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpoWrenchLinkTaskCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlExcelClone)).EndInit();
            this.tabImport.ResumeLayout(false);
            this.tpBOM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlCustomProperty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpoWrenchCustomLinkTaskCombo)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Saves the current mapping as a new named link: one header row plus one detail row for
		/// each linked field, sent together in a single ExecuteSQL call.
		/// </summary>
		private void btnSaveLink_Click(object sender, System.EventArgs e)
		{
			int iRows				  = -1;
			int i;
			int iSlNo				  = -1;
			string sErrString         = string.Empty;
			string sCurrentDate       = string.Empty;
			string [] sQury;
			string [] sTransaction    = null;

			// A workbook must be loaded first, and the link list is fetched again if it was never
			// loaded, so the duplicate-name check has data to compare against.
			if(this.txtExcelFilePath.Text.Trim() == string.Empty)
			{
				MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3231"), 2100001, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);				
				return;
			}
			else if(this.oDsLinks == null && this.FillLinksCombo() == false)
			{
				MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1730"), 2100002, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);				
				return;
			}

			// The processed name is written back into the text box, so the empty check, the
			// duplicate check and the INSERT all see the same text.
			this.txtLinkName.Text = this.oTools.CompileSQL(this.txtLinkName.Text.Trim());
			if(this.oTools.CompileSQL(this.txtLinkName.Text).Trim() == string.Empty)
			{
				MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3623"), 2100004, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);				
				this.txtLinkName.Focus();
				return;

			}

			// The duplicate check compares the trimmed stored name with the processed name using
			// an exact, case-sensitive match.
			foreach(DataRowView oDrvLink in this.cboLinksSaved.Items)
			{
				if(oDrvLink["LINK_NAME"].ToString().Trim() == this.txtLinkName.Text)
				{
					MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_7825"), 2100005, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);				
					this.txtLinkName.Focus();
					return;
				}
			}
			DataRow dr;
			ArrayList al;
			try
			{
				oTools.Msg("Collecting data...");
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				// The server date becomes CREATED_ON; -1 means the query failed.
				iRows = oTools.GetDate(ref sCurrentDate, ref sErrString);
				if(iRows == -1)
				{
					throw new Exception(this.oTools.GetMessage("Fetching current date failed at server...", 2100006, true));
				}
				

				// GetMaxID returns 0 on any failure, so any value of 0 or less aborts the save
				// before anything is written.
				iSlNo = this.GetMaxID();
				if(iSlNo <= 0)
				{
					throw new Exception(this.oTools.GetMessage("Creating identification for this link failed at server...", 2100007, true));
				}
				#region DEFINING COMMANDS
				
				al = new ArrayList();

				al.Add("INSERT INTO BOM_IMP_LINK_HDR(LINK_ID,LINK_NAME,CREATED_ON,CREATED_BY,BOM_CATEGORY) VALUES(" + iSlNo + ",N'" + oTools.CompileSQL(this.txtLinkName.Text) + "',N'" + oTools.CompileSQL(sCurrentDate) + "',N'" + oTools.CompileSQL(this.oTools.LoginName) + "',"+ this.iBOMCategoryId +")");

				// Every row of WRENCH_BOM_TABLE is scanned, both the W and the C rows. Only links
				// above 0 are stored, and each gets TYPE 0, which is the value btnLinkLoad_Click
				// filters on.
				foreach(DataRow dro in this.oDsExcelClone.Tables["WRENCH_BOM_TABLE"].Rows)
				{
					if(dro["LINK"] != DBNull.Value)
					{
						// A LINK value that is not an integer makes int.Parse throw, which drops
						// the whole save into the catch block.
						int iExcelColumn = int.Parse(dro["LINK"].ToString());
						if(iExcelColumn > 0)
						{
							al.Add("INSERT INTO BOM_IMP_LINK_DTL(LINK_ID,WRENCH_FIELD,EXCEL_COLUMN,TYPE) VALUES(" + iSlNo + ", N'" + oTools.CompileSQL(dro["FIELD_NAME"].ToString()) + "'," + iExcelColumn + ",0)");
						}
					}
				}
				#endregion DEFINING COMMANDS
				
				sQury              = new string[al.Count];
				for(i=0; i<al.Count; i++)
					sQury[i]       = al[i].ToString().Trim();

				// A return of -1 means failure; in that case the header and detail statements are
				// reported together with sErrString.
				iRows = oTools.ExecuteSQL(oTools.Native, sQury, ref sTransaction, ref sErrString);
				if(iRows == -1)
					throw new Exception(this.oTools.GetMessage("Saving the link information failed...\n\n" + sErrString, 2100008, true));

				// Adding the new header to the cached table makes it show up in the bound combo at
				// once, without another query.
				if( this.oDsLinks != null)
				{
					dr = oDsLinks.Tables[0].NewRow();

					dr["LINK_NAME"] = this.txtLinkName.Text;
					dr["LINK_ID"]   = iSlNo;
					
					oDsLinks.Tables[0].Rows.Add(dr);
					oDsLinks.Tables[0].AcceptChanges();
				}
				if(this.oDsLinks !=null && this.oDsLinks.Tables.Count >0 && this.oDsLinks.Tables[0].Rows.Count >0)
					this.EnbleDisableButton();
				// Clearing the name fires txtLinkName_TextChanged, which disables the save button
				// again.
				this.txtLinkName.Text = "";
			}
			catch(Exception exc)
			{
				// Logging has its own try block, so a logging failure cannot hide the message
				// shown below.
				try { oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name , "BOM");} catch { }
				oTools.Msg();
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				
				MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			
			oTools.Msg();
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			MessageBox.Show(this.oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1935"), 2100009, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);				
				
		}

		/// <summary>
		/// Opens the drop-down as soon as a link cell's editor gets focus; typing is disabled for
		/// these editors.
		/// </summary>
		private void RepositaryCombo_Focused(object sender, EventArgs e)
		{
			DevExpress.XtraEditors.ComboBoxEdit combo = (sender as DevExpress.XtraEditors.ComboBoxEdit);
			combo.ShowPopup();
		}

		/// <summary>
		/// Applies a saved link to the current workbook: it clears every LINK value, then sets the
		/// fields listed in the link's TYPE 0 detail rows.
		/// </summary>
		private void btnLinkLoad_Click(object sender, System.EventArgs e)
		{
			bool bReturn		  = false;			
			string sErrString	  = string.Empty;
            string [] sTableName, sConstraints;
            string[][] sFields;
			DataSet oTempDS		  = null;
			clsBulkImport oBulkImport = new clsBulkImport(ref oTools);

			#region Validation
			if(this.cboLinksSaved.SelectedIndex <= -1)
			{
				MessageBox.Show(this.oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3235"), 2100010, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);				
				return;
			}
			#endregion Validation			
			sTableName   = new string[]{"BOM_IMP_LINK_DTL"};
			// Reads LINK_ID from the selected DataRowView; the validation above guarantees there
			// is a selection.
			sConstraints = new string[]{"LINK_ID=" + ((DataRowView)this.cboLinksSaved.SelectedItem)["LINK_ID"]};
			sFields      = new string[][]{new string[]{	"WRENCH_FIELD","EXCEL_COLUMN", "TYPE"}};			
			bReturn      = this.SelectGeneric(sFields,
				sTableName, sConstraints, ref oTempDS, ref sErrString);

			if(bReturn == true && oTempDS.Tables[0] != null)
			{
				try
				{
					oTools.Msg("Mapping links...");
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					// Clearing first means any field not named in the saved link ends up unlinked.
					oBulkImport.ClearLinks(ref oDsExcelClone);
					oTempDS.Tables[0].DefaultView.RowFilter = "TYPE = 0";
					foreach(DataRow drLink in oTempDS.Tables[0].DefaultView.ToTable().Rows)
					{
						// Columns beyond the current workbook are skipped; for example, a link
						// saved with column 12 is ignored against a 10-column workbook.
						if(drLink["EXCEL_COLUMN"]!= DBNull.Value && int.Parse(drLink["EXCEL_COLUMN"].ToString())<= xtlExcelClone.Nodes.Count)
						{
							// Rows.Find looks up WRENCH_FIELD against the primary key of
							// WRENCH_BOM_TABLE; a field that is no longer present is simply
							// skipped.
							DataRow drField = this.oDsExcelClone.Tables["WRENCH_BOM_TABLE"].Rows.Find(drLink["WRENCH_FIELD"]);
							if(drField != null)
								drField["LINK"] = drLink["EXCEL_COLUMN"];
						}						
					}
					// Rows applied before an exception stay in place, because the empty catch
					// below does not roll them back.
					oDsExcelClone.AcceptChanges();											
				}
				catch(Exception)
				{					

				}
				oTools.Msg();
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Shows the order-type selector modally and ignores its result.
		/// </summary>
		private void btnSearchOrderType_Click(object sender, System.EventArgs e)
		{
			Search.frmSelectOrderType oOrder = new Search.frmSelectOrderType();
			oOrder.ShowDialog();
		}

		/// <summary>
		/// Loads a workbook: the user picks the file, its write access is checked, it is read into
		/// oDsExcelClone, the column list is prepared, all links are cleared and the grids are
		/// refilled.
		/// </summary>
		private void btnSelectXLSfile_Click(object sender, System.EventArgs e)
		{
			string sFilePath	  = this.sEmptyString;
            string sErrString     = string.Empty;
			clsBulkImport oBulkImport = new clsBulkImport(ref oTools);							

			try
			{
				// Clearing the name also disables the save button through txtLinkName_TextChanged.
				this.txtLinkName.Text = string.Empty;					
				this.ofdExcel = new OpenFileDialog();
				this.ofdExcel.Filter = "Excel Files(*.xlsx*)|*.xls*";
				if(this.ofdExcel.ShowDialog() != DialogResult.Cancel)
				{
					oTools.Msg("Loading Data...");
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					#region EXCEL WRITE OPERATION CHECK
					if(!this.ofdExcel.FileName.Trim().Equals(string.Empty))
					{
						// A file that CanWrite rejects aborts the load with a message before any
						// data is read.
						if(oTools.CanWrite(this.ofdExcel.FileName.Trim(), ref sErrString) == false)
							throw new Exception("Bulk Import operation aborted!\nThe selected file is opened outside wrench or READ-ONLY. Close the file and try again.");
					}
					#endregion EXCEL WRITE OPERATION CHECK

					sFilePath			= this.ofdExcel.FileName;											
				}
				else
				{
					// Cancelling returns here; the finally block still resets the status text and
					// the cursor.
					return;
				}
				AppLink.Excel_Interface oExcelIface = new AppLink.Excel_Interface();

				// Reading data from excel.
				if(oExcelIface.ReadExcel(ref this.oDsExcelClone, sFilePath, false, ref sErrString) < 1) throw new Exception(sErrString);
				// Modifying the columns for columns display and serial number appending
				if(oBulkImport.InitializeExcelClone(ref this.oDsExcelClone, ref sErrString) == false) throw new Exception(sErrString);
				// Links from an earlier workbook are cleared, since their column numbers do not
				// apply to the new file.
				oBulkImport.ClearLinks(ref this.oDsExcelClone);
				this.txtExcelFilePath.Text = sFilePath;	

				#region FILLING GRID
				
				FillGrid();
				#endregion FILLING GRID
				

			}
			catch(Exception exc)
			{
				try { oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name , "BOM");} catch { }
				MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			finally
			{
				oTools.Msg();
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// Deletes the selected link after a Yes/No prompt that defaults to No; the detail rows are
		/// deleted before the header.
		/// </summary>
		private void btnLinkDelete_Click(object sender, System.EventArgs e)
		{
            int iRows               = -1;
			string sErrString       = sEmptyString;
			string[] sTransaction   = null;						
			string[] sQury		    = null;
			if(this.cboLinksSaved.SelectedIndex <= -1)
			{
				MessageBox.Show(this.oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3234"), 2100012, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);				
				return;
			}
			if(MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_180"), 2100013, false) + "\n\n Link Name : " + ((DataRowView)this.cboLinksSaved.SelectedItem)["LINK_NAME"].ToString().Trim(), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
			{ 
				return;
			}			
			sQury= new string[]{"DELETE FROM BOM_IMP_LINK_DTL WHERE LINK_ID = " + ((DataRowView)this.cboLinksSaved.SelectedItem)["LINK_ID"], "DELETE FROM BOM_IMP_LINK_HDR WHERE LINK_ID = " + ((DataRowView)this.cboLinksSaved.SelectedItem)["LINK_ID"]};

			// Any count below 1 is treated as failure, so the cached row is left as it is.
			iRows = oTools.ExecuteSQL(this.oTools.Native, sQury, ref sTransaction, ref sErrString);
			if(iRows < 1)
			{
				MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_698"), 2100014, true) + "\n\n" + sErrString, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			else
			{
				((this.cboLinksSaved.Items[this.cboLinksSaved.SelectedIndex]) as DataRowView).Row.Delete();
				// Deleting the row and accepting the change removes it from the DefaultView, which
				// drops it from the combo.
				this.oDsLinks.AcceptChanges();
				this.txtLinkName.Text = "";
			}
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

        #endregion

		#region USER DATA ACCESS AND MANIPULATION METHODS

		/// <summary>
		/// Keeps each Excel column linked to at most one field. By the time this handler runs the
		/// edited row already holds its new value, so every other row of WRENCH_BOM_TABLE with the
		/// same LINK is cleared. For example, if field B had 3 and field A is set to 3, B becomes
		/// empty. Both property lists use this handler, so a clash is cleared across both.
		/// </summary>
		private void xtlBOMProperty_CellValueChanged(object sender, DevExpress.XtraTreeList.CellValueChangedEventArgs e)
		{
			if(e.Node == null)
				return;

			if(e.Column.FieldName == "LINK")
			{
				DataTable dt				     = oDsExcelClone.Tables["WRENCH_BOM_TABLE"];
				DataRow drTemp				     = dt.Rows.Find(e.Node["FIELD_NAME"]);				
				// The matching workbook-column node is looked up by SL_NO and then selected and
				// focused, so the user sees which column was chosen.
				DevExpress.XtraTreeList.Nodes.TreeListNode tTemp = xtlExcelClone.FindNodeByFieldValue("SL_NO", e.Value);

				foreach(DataRow dr in dt.Rows)
				{
					if(dr == drTemp || dr["LINK"] == DBNull.Value)
						continue;
					else if(dr["LINK"].Equals(drTemp["LINK"]))
					{
						dr["LINK"] = DBNull.Value;						
					}
				}
				oDsExcelClone.AcceptChanges();
				if(tTemp != null)
				{
					tTemp.Selected = true;
					xtlExcelClone.FocusedNode = tTemp;
					xtlExcelClone.SetFocusedNode(tTemp);
				}
			}
		}

		/// <summary>
		/// Delete clears LINK on the first selected node only, even when several nodes are
		/// selected.
		/// </summary>
		private void Linkable_TreeList_KeyDown(object sender, KeyEventArgs e)
		{
			DataRowView drv;
			DevExpress.XtraTreeList.TreeList xtlTreList = (sender as DevExpress.XtraTreeList.TreeList);
			if(e.KeyCode == System.Windows.Forms.Keys.Delete)
			{
				try
				{
					if(xtlTreList == null || xtlTreList.Selection.Count <=0)
						return;
					drv = xtlTreList.GetDataRecordByNode(xtlTreList.Selection[0]) as DataRowView;
					if(drv == null)
						return;
					drv.Row["LINK"] = DBNull.Value;
					(xtlTreList.DataSource as DataView).Table.AcceptChanges();
					xtlTreList.Refresh();
				}
				catch{}
			}
		}

		/// <summary>
		/// Builds one SELECT for each table and runs them all in one GetData call. For example,
		/// fields {LINK_ID, LINK_NAME}, table BOM_IMP_LINK_HDR and constraint "BOM_CATEGORY = 5"
		/// give "*,SELECT LINK_ID,LINK_NAME FROM BOM_IMP_LINK_HDR WHERE BOM_CATEGORY = 5". It
		/// returns true only when GetData reports more than zero rows, but roDs keeps whatever
		/// GetData set, even on false.
		/// </summary>
		private bool SelectGeneric(string [][] vsFieldNames, string [] vsTableNames, string [] vsConstraints, ref DataSet roDs , ref string rsErr)
		{
			roDs				  = null;
			rsErr				  = string.Empty;
			int iRows			  = -1;
					
			try
			{
				// The field and table arrays must be non-null and of equal length; the constraint
				// array may be shorter or null, and a blank constraint leaves out the WHERE
				// clause.
				if(vsTableNames == null || vsTableNames.Length == 0 || vsFieldNames == null)
				{
					rsErr = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6285"), 2100016, true);
					return false;
				}				
				else if(vsFieldNames.Length != vsTableNames.Length)
				{
					rsErr = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6337"), 2100017, true);
					return false;
				}				

				oTools.Msg("Collecting data...");
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;		

				string [] sQuries      = new string[vsFieldNames.Length];
				for(int i=0; i<vsFieldNames.Length; i++)
				{
					sQuries[i]     = "*,SELECT ";
					foreach(string sF in vsFieldNames[i])
						sQuries[i] += sF + ",";
					// Removes the trailing comma left by the field loop.
					if(sQuries[i].Substring(sQuries[i].Length - 1) == ",")
						sQuries[i] = sQuries[i].Substring(0,sQuries[i].Length - 1);
					sQuries[i]    += " FROM " + vsTableNames[i];
					if(vsConstraints != null && vsConstraints.Length > i && vsConstraints[i].Trim() != string.Empty)
						sQuries[i]+=" WHERE " + vsConstraints[i].Trim();
				}			
				
				iRows			 = oTools.GetData(oTools.Native,  sQuries, ref roDs, ref rsErr);
			}
			catch(Exception exc)
			{				
				try { oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name , "BOM");} catch { }
				rsErr += "\n\nError:" + exc.Message;
				iRows  = -1;
			}

			oTools.Msg();
			System.Windows.Forms.Cursor.Current				= System.Windows.Forms.Cursors.Default;
			
			if(iRows <= 0)
				return false;
			else
				return true;
		}

		#endregion USER DATA ACCESS AND MANIPULATION METHODS		

		/// <summary>
		/// Rebuilds both link combos with one number for each workbook column and rebinds the
		/// workbook-column list. It returns false after showing its own error message.
		/// </summary>
		private bool FillGrid()
		{
			clsBulkImport oBulkImport = new clsBulkImport(ref oTools);
			int iRows				  = -1;
			int iCommencedRow		  = 1;
			int iDisplayComboCount    = 0;
            string sErrString         = string.Empty;			 
						
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				this.oTools.Msg("Processing Columns...");
				
				//Clearing the columns dllColumn.				
				this.rpoWrenchLinkTaskCombo.Items.Clear();
				this.rpoWrenchCustomLinkTaskCombo.Items.Clear();

				// The display count comes back by ref; the returned row count is not used.
				iRows = oBulkImport.InitializeFieldMapping(ref oDsExcelClone, iCommencedRow, ref iDisplayComboCount, ref sErrString);
				
				// For example, a count of 5 gives the items 1 to 5 in both combos, which matches
				// the 1-based LINK values.
				for(int i = 0; i < iDisplayComboCount; i++)
				{
					this.rpoWrenchLinkTaskCombo.Items.Add(i+1);
					this.rpoWrenchCustomLinkTaskCombo.Items.Add(i+1);
				}

				if(this.oDsExcelClone != null && this.oDsExcelClone.Tables.Count >0 && this.oDsExcelClone.Tables[0].Rows.Count >0)
				{
					this.xtlExcelClone.DataSource = oDsExcelClone.Tables["EXCEL_BOM_COLUMNS"].DefaultView;
					this.xtlExcelClone.KeyFieldName = "SL_No";
					if(this.xtlExcelClone.Nodes.Count > 0)
						this.xtlExcelClone.Nodes.FirstNode.Selected = true;
				}
				
				return true;
			}
			catch(Exception exc)
			{
				try { oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name , "BOM");} catch { }
				
				MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1735") + exc.Message, 2100019, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			finally
			{
				sErrString = null;
				Cursor.Current = Cursors.Default;
				oTools.Msg();
			}
		}

		/// <summary>
		/// Splits WRENCH_BOM_TABLE into two views, TYPE 'W' and TYPE 'C', each sorted by SL_NO.
		/// Both views are over one table, so a change in either list reaches the same rows.
		/// </summary>
		private bool SetTreeListView()
		{
			DataView dvDocProperty;
			DataView dvDocCustomProperty;
			dvDocProperty = new DataView(oDsExcelClone.Tables["WRENCH_BOM_TABLE"], "TYPE='W'", "SL_NO", DataViewRowState.CurrentRows);
			dvDocCustomProperty = new DataView(oDsExcelClone.Tables["WRENCH_BOM_TABLE"], "TYPE='C'", "SL_NO", DataViewRowState.CurrentRows);

			this.xtlBOMProperty.DataSource = dvDocProperty;
			this.xtlBOMProperty.KeyFieldName = "SL_No";

			this.xtlCustomProperty.DataSource = dvDocCustomProperty;
			this.xtlCustomProperty.KeyFieldName = "SL_No";
			return true;
		}

		/// <summary>
		/// Gives the next LINK_ID as the largest stored ID plus one. For example, a maximum of 7
		/// gives 8, and an empty table, where ISNULL yields 0, gives 1. Any query or conversion
		/// failure returns 0, which btnSaveLink_Click treats as an error.
		/// </summary>
		private int GetMaxID()
		{
			string sTableName	  = "BOM_IMP_LINK_HDR";
			string sFieldName	  = "LINK_ID";
			string [] sSql		  = {"*,SELECT ISNULL(MAX(" + sFieldName + "),0) as MaxValue FROM " + sTableName + string.Empty};
			string sErr			  = string.Empty;

			System.Data.DataSet oDataSetTemp = null;
			try
			{
				if(oTools.GetData(oTools.Native, sSql, ref oDataSetTemp, ref sErr) == -1)
					return 0;


				try
				{
					if(oDataSetTemp.Tables[0].Rows[0]["MaxValue"].ToString().Equals(string.Empty))
						return 1;
					return 1 + System.Convert.ToInt32(oDataSetTemp.Tables[0].Rows[0][0].ToString());
				}
				catch(Exception)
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
			if (null != EventValidImport)
                EventValidImport(sender, e);
			this.Close();
		}

		/// <summary>
		/// Reloads the saved links for iBOMCategoryId into cboLinksSaved, first discarding the
		/// previous set.
		/// </summary>
		private bool FillLinksCombo()
		{			
			bool bReturn			= false;
			string sError			= string.Empty;
			this.cboLinksSaved.Items.Clear();
			this.cboLinksSaved.DataSource	  = null;
			
			if(this.oDsLinks !=null)
			{
				this.oDsLinks.Clear();
				this.oDsLinks			= null;
			}
			
			string [] sTable            =  new string[]{"BOM_IMP_LINK_HDR"};			
			string [][] sFields			= new string[][]{new string[]{"LINK_ID","LINK_NAME"}};
			string [] sConstraints      = new string[]{"BOM_CATEGORY = " + this.iBOMCategoryId};
			
			bReturn						=this.SelectGeneric(sFields, sTable, sConstraints,ref this.oDsLinks, ref sError);

			// Success is set from whether a table came back rather than from SelectGeneric's
			// result, so a category with no saved links still counts as loaded when GetData
			// returns an empty table.
			if(this.oDsLinks != null && this.oDsLinks.Tables.Count > 0)
			{
				bReturn = true;
				this.cboLinksSaved.DataSource = this.oDsLinks.Tables[0].DefaultView;
				this.cboLinksSaved.DisplayMember  = "LINK_NAME";
				this.cboLinksSaved.ValueMember = "LINK_ID";				
			}

			// No link is preselected, so Load and Delete stay disabled until the user picks one.
			this.cboLinksSaved.SelectedIndex = -1;
			return bReturn;
		}

		private void cboLinksSaved_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.EnbleDisableButton();
		}

		/// <summary>
		/// Delete needs a selected link; Load also needs a loaded workbook path.
		/// </summary>
		private void EnbleDisableButton()
		{
			try
			{
				if(this.cboLinksSaved.Text.ToString().Trim().Equals("")||this.cboLinksSaved.SelectedIndex <0)
				{
					this.btnLinkLoad.Enabled = false;
					this.btnLinkDelete.Enabled = false;

				}
				else
				{
					this.btnLinkDelete.Enabled= true;
					if(!this.txtExcelFilePath.Text.ToString().Trim().Equals(""))
						this.btnLinkLoad.Enabled = true;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Save is enabled only while the link name has non-blank text.
		/// </summary>
		private void txtLinkName_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if(!this.txtLinkName.Text.ToString().Trim().Equals(""))
				{
					this.btnSaveLink.Enabled = true;
				}
				else
				{
					this.btnSaveLink.Enabled = false;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Checks the mapping with ValidateBOMFields for the current category. If it passes, the
		/// dataset and path are copied to the public fields, bOk is set and the form closes; on
		/// failure the form stays open with the message shown.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			clsBulkImport oBulkImport      = new clsBulkImport(ref oTools);
			string sErrString			   = string.Empty;
			try
			{
				oBulkImport.BOMCategoryID =  iBOMCategoryId;
				if(oBulkImport.ValidateBOMFields(this.oDsExcelClone, ref sErrString)== false)
				{					
					throw new Exception(sErrString);
				}
				this.oDsExcelClonePub	  = oDsExcelClone.Copy();
				this.sFilePathPub		  = txtExcelFilePath.Text;
				this.bOk				  = true;

				this.Close();
			}
			catch (Exception exc)
			{
				try { oTools.ErrorLog(exc.ToString(), exc.Message, "", "btnOK", "frmImportLinks");} catch { }
				MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				
			}
		}
	}
}
