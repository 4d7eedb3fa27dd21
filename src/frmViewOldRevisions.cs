/*
 * Shows the stored revisions of one bill of materials and lets the user browse each revision's
 * structure read-only. The constructor keeps the shared tools object and the BOM id, and Load
 * queries the revision list into a drop-down. Binding that list raises the selection handler,
 * which shows the approver and approval date, then loads the chosen revision's lines through
 * CBom.GetOldBOM into a tree keyed by generated row numbers. The context menu reuses the selected
 * revision for CR, CN and Excel export. Errors are shown in a message box and written to the local
 * error log.
 */
#pragma warning disable 1591

using System;
using System.Data;
using System.Windows.Forms;

namespace BOM
{
	public class frmViewOldRevisions : Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Shared tools object from the constructor, used for the revision query, CR/CN display,
        /// message box titles and error logging.
        /// </summary>
        private Shared.Tools oTools;
        /// <summary>
        /// Lists one entry per revision, showing EXTERNAL_REV_NO with INT_REV_NO as the value;
        /// every revision-based action reads SelectedValue from here.
        /// </summary>
        public ComboBox cboRevision;
		#region "Windows Form Designer generated code "
		/// <summary>
		/// Set this to 1 before the form loads to disable the close button during Load; any other
		/// value leaves the button enabled.
		/// </summary>
		public int FromBOMProperty
        {
            get
            {
                return iFromBOMProperty;
            }
            set
            {
                iFromBOMProperty = value;
            }
        }
        /// <summary>
        /// Id of the BOM whose revisions are listed, fixed by the constructor and passed to every
        /// query and CR/CN call.
        /// </summary>
        private int iBOMid = 0;
        /// <summary>
        /// Revision rows from FillRevisions, keyed on INT_REV_NO so the selection handler can look
        /// up the chosen row.
        /// </summary>
        private DataSet oDsRevisions = new DataSet();
        /// <summary>
        /// Lines of the revision currently shown, reloaded on each selection and passed to the
        /// Excel export.
        /// </summary>
        private DataSet oDsBOMDtl = new DataSet();
        /// <summary>
        /// PART_NO of the selected revision's row, passed to the Excel export.
        /// </summary>
        private string sParentPartNo = string.Empty;

        private int iFromBOMProperty = 0;
		/// <summary>
		/// Stores the tools object and BOM id only; no data is read until Load runs.
		/// </summary>
		public frmViewOldRevisions(ref Shared.Tools roTools, int viBOMId)
		{
			InitializeComponent();
            oTools = roTools;
            iBOMid = viBOMId;
		}


        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // Only the designer component container is released here; the data sets are left to
            // the garbage collector.
            if (disposing)
            {
                if (!(components == null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
		
		//Required by the Windows Form Designer
		
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
        internal GroupBox groupBox1;
        internal Label label1;
        internal TextBox txtApprovedOn;
	    public Label _Label1_24;
        internal TextBox txtApprovadBy;
	    public Label _Label1_21;
        /// <summary>
        /// Tree columns are bound by FieldName, not by their control names: tlcParentBOMId shows
        /// BOM_ID, tlcPartId shows CHILD_PART_ID, and tlcBOMId shows CHILD_BOM_ID.
        /// </summary>
        internal DevExpress.XtraTreeList.TreeList xtlBOM;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcHasDocs;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcIsDesignDriven;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcItemId;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcItemNoDesc;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcItemNo;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcSubItemNo;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcParentPartId;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcParentBOMId;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartId;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMId;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartNumber;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartDesc;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartGenealogy;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartStatusDesc;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartStatusId;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartRevno;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcbomStatusDesc;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMStatusId;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMrevno;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMCategory;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcQty;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcUOM;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMType;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOM_Alt;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMUsage;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcConfigurableStatus;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcIsConfig;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcCircuitRef;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcVarSize1;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcVarSize2;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcVarSize3;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcVarSize4;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcVarSize5;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcVarSize6;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcVarSize7;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcVarSize8;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcVarSize9;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcSourceName;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcSourceId;
        internal Button btnCancel;
        /// <summary>
        /// Its Opening handler enables or disables all three items each time the menu is shown.
        /// </summary>
        internal ContextMenuStrip cmnuDocument;
        internal ToolStripMenuItem tsmShowCR;
        internal ToolStripMenuItem tsmExportToExcel;
        internal ToolStripMenuItem tsmShowCN;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartTypeCode;
        internal DevExpress.XtraTreeList.Columns.TreeListColumn tlcCRNumber;
 TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmViewOldRevisions));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtApprovedOn = new System.Windows.Forms.TextBox();
            this.cboRevision = new System.Windows.Forms.ComboBox();
            this._Label1_24 = new System.Windows.Forms.Label();
            this.txtApprovadBy = new System.Windows.Forms.TextBox();
            this._Label1_21 = new System.Windows.Forms.Label();
            this.xtlBOM = new DevExpress.XtraTreeList.TreeList();
            this.tlcHasDocs = new DevExpress.XtraTreeList.Columns.TreeListColumn();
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
            this.tlcPartTypeCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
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
            this.tlcBOMType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcBOM_Alt = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcBOMUsage = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcConfigurableStatus = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcIsConfig = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcCircuitRef = new DevExpress.XtraTreeList.Columns.TreeListColumn();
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
            this.tlcCRNumber = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.cmnuDocument = new System.Windows.Forms.ContextMenuStrip();
            this.tsmShowCR = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmShowCN = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmExportToExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlBOM)).BeginInit();
            this.cmnuDocument.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtApprovedOn);
            this.groupBox1.Controls.Add(this.cboRevision);
            this.groupBox1.Controls.Add(this._Label1_24);
            this.groupBox1.Controls.Add(this.txtApprovadBy);
            this.groupBox1.Controls.Add(this._Label1_21);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtApprovedOn
            // 
            resources.ApplyResources(this.txtApprovedOn, "txtApprovedOn");
            this.txtApprovedOn.Name = "txtApprovedOn";
            this.txtApprovedOn.ReadOnly = true;
            // 
            // cboRevision
            // 
            this.cboRevision.BackColor = System.Drawing.SystemColors.Window;
            this.cboRevision.Cursor = System.Windows.Forms.Cursors.Default;
            this.cboRevision.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboRevision, "cboRevision");
            this.cboRevision.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cboRevision.FormattingEnabled = true;
            this.cboRevision.Name = "cboRevision";
            this.cboRevision.SelectedIndexChanged += new System.EventHandler(this.cboRevision_SelectedIndexChanged);
            // 
            // _Label1_24
            // 
            this._Label1_24.BackColor = System.Drawing.SystemColors.Control;
            this._Label1_24.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this._Label1_24, "_Label1_24");
            this._Label1_24.ForeColor = System.Drawing.Color.Black;
            this._Label1_24.Name = "_Label1_24";
            // 
            // txtApprovadBy
            // 
            resources.ApplyResources(this.txtApprovadBy, "txtApprovadBy");
            this.txtApprovadBy.Name = "txtApprovadBy";
            this.txtApprovadBy.ReadOnly = true;
            // 
            // _Label1_21
            // 
            this._Label1_21.BackColor = System.Drawing.SystemColors.Control;
            this._Label1_21.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this._Label1_21, "_Label1_21");
            this._Label1_21.ForeColor = System.Drawing.Color.Black;
            this._Label1_21.Name = "_Label1_21";
            // 
            // xtlBOM
            // 
            this.xtlBOM.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcHasDocs,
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
            this.tlcPartTypeCode,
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
            this.tlcBOMType,
            this.tlcBOM_Alt,
            this.tlcBOMUsage,
            this.tlcConfigurableStatus,
            this.tlcIsConfig,
            this.tlcCircuitRef,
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
            this.tlcCRNumber});
            this.xtlBOM.ContextMenuStrip = this.cmnuDocument;
            resources.ApplyResources(this.xtlBOM, "xtlBOM");
            this.xtlBOM.Name = "xtlBOM";
            this.xtlBOM.OptionsBehavior.Editable = false;
            this.xtlBOM.OptionsMenu.EnableColumnMenu = false;
            this.xtlBOM.OptionsMenu.EnableFooterMenu = false;
            this.xtlBOM.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlBOM.OptionsView.ShowFocusedFrame = false;
            // 
            // tlcHasDocs
            // 
            this.tlcHasDocs.FieldName = "HAS_DOC";
            resources.ApplyResources(this.tlcHasDocs, "tlcHasDocs");
            this.tlcHasDocs.Name = "tlcHasDocs";
            this.tlcHasDocs.OptionsColumn.AllowEdit = false;
            this.tlcHasDocs.OptionsColumn.AllowMove = false;
            this.tlcHasDocs.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcHasDocs.OptionsColumn.AllowSort = false;
            this.tlcHasDocs.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcIsDesignDriven
            // 
            this.tlcIsDesignDriven.FieldName = "IS_DESIGN_DRIVEN";
            this.tlcIsDesignDriven.Name = "tlcIsDesignDriven";
            // 
            // tlcItemId
            // 
            this.tlcItemId.FieldName = "ITEM_ID";
            this.tlcItemId.Name = "tlcItemId";
            // 
            // tlcItemNoDesc
            // 
            resources.ApplyResources(this.tlcItemNoDesc, "tlcItemNoDesc");
            this.tlcItemNoDesc.FieldName = "ITEM_NO_DESC";
            this.tlcItemNoDesc.Name = "tlcItemNoDesc";
            this.tlcItemNoDesc.OptionsColumn.AllowEdit = false;
            this.tlcItemNoDesc.OptionsColumn.AllowMove = false;
            this.tlcItemNoDesc.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcItemNoDesc.OptionsColumn.AllowSort = false;
            this.tlcItemNoDesc.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcItemNo
            // 
            this.tlcItemNo.FieldName = "ITEM_NO";
            this.tlcItemNo.Name = "tlcItemNo";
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
            // tlcParentPartId
            // 
            resources.ApplyResources(this.tlcParentPartId, "tlcParentPartId");
            this.tlcParentPartId.FieldName = "PARENT_PART_ID";
            this.tlcParentPartId.Name = "tlcParentPartId";
            // 
            // tlcParentBOMId
            // 
            resources.ApplyResources(this.tlcParentBOMId, "tlcParentBOMId");
            this.tlcParentBOMId.FieldName = "BOM_ID";
            this.tlcParentBOMId.Name = "tlcParentBOMId";
            // 
            // tlcPartId
            // 
            resources.ApplyResources(this.tlcPartId, "tlcPartId");
            this.tlcPartId.FieldName = "CHILD_PART_ID";
            this.tlcPartId.Name = "tlcPartId";
            // 
            // tlcBOMId
            // 
            resources.ApplyResources(this.tlcBOMId, "tlcBOMId");
            this.tlcBOMId.FieldName = "CHILD_BOM_ID";
            this.tlcBOMId.Name = "tlcBOMId";
            // 
            // tlcPartNumber
            // 
            resources.ApplyResources(this.tlcPartNumber, "tlcPartNumber");
            this.tlcPartNumber.FieldName = "PART_NO";
            this.tlcPartNumber.Name = "tlcPartNumber";
            this.tlcPartNumber.OptionsColumn.AllowEdit = false;
            this.tlcPartNumber.OptionsColumn.AllowFocus = false;
            this.tlcPartNumber.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcPartNumber.OptionsColumn.AllowSort = false;
            this.tlcPartNumber.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcPartDesc
            // 
            resources.ApplyResources(this.tlcPartDesc, "tlcPartDesc");
            this.tlcPartDesc.FieldName = "PART_DESC";
            this.tlcPartDesc.Name = "tlcPartDesc";
            this.tlcPartDesc.OptionsColumn.AllowEdit = false;
            this.tlcPartDesc.OptionsColumn.AllowFocus = false;
            this.tlcPartDesc.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcPartDesc.OptionsColumn.AllowSort = false;
            this.tlcPartDesc.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcPartTypeCode
            // 
            resources.ApplyResources(this.tlcPartTypeCode, "tlcPartTypeCode");
            this.tlcPartTypeCode.FieldName = "PART_TYPE_CODE";
            this.tlcPartTypeCode.Name = "tlcPartTypeCode";
            // 
            // tlcPartGenealogy
            // 
            resources.ApplyResources(this.tlcPartGenealogy, "tlcPartGenealogy");
            this.tlcPartGenealogy.FieldName = "GENEALOGY_STRING";
            this.tlcPartGenealogy.Name = "tlcPartGenealogy";
            this.tlcPartGenealogy.OptionsColumn.AllowEdit = false;
            this.tlcPartGenealogy.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcPartGenealogy.OptionsColumn.AllowSort = false;
            this.tlcPartGenealogy.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcPartStatusDesc
            // 
            resources.ApplyResources(this.tlcPartStatusDesc, "tlcPartStatusDesc");
            this.tlcPartStatusDesc.FieldName = "PART_STATUS_DESC";
            this.tlcPartStatusDesc.Name = "tlcPartStatusDesc";
            this.tlcPartStatusDesc.OptionsColumn.AllowEdit = false;
            this.tlcPartStatusDesc.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcPartStatusDesc.OptionsColumn.AllowSort = false;
            this.tlcPartStatusDesc.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcPartStatusId
            // 
            this.tlcPartStatusId.FieldName = "PART_STATUS";
            this.tlcPartStatusId.Name = "tlcPartStatusId";
            // 
            // tlcPartRevno
            // 
            resources.ApplyResources(this.tlcPartRevno, "tlcPartRevno");
            this.tlcPartRevno.FieldName = "PART_REV_NO";
            this.tlcPartRevno.Name = "tlcPartRevno";
            this.tlcPartRevno.OptionsColumn.AllowEdit = false;
            this.tlcPartRevno.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcPartRevno.OptionsColumn.AllowSort = false;
            this.tlcPartRevno.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcbomStatusDesc
            // 
            resources.ApplyResources(this.tlcbomStatusDesc, "tlcbomStatusDesc");
            this.tlcbomStatusDesc.FieldName = "BOM_STATUS_DESC";
            this.tlcbomStatusDesc.Name = "tlcbomStatusDesc";
            this.tlcbomStatusDesc.OptionsColumn.AllowEdit = false;
            this.tlcbomStatusDesc.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcbomStatusDesc.OptionsColumn.AllowSort = false;
            this.tlcbomStatusDesc.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcBOMStatusId
            // 
            this.tlcBOMStatusId.FieldName = "BOM_STATUS";
            this.tlcBOMStatusId.Name = "tlcBOMStatusId";
            // 
            // tlcBOMrevno
            // 
            resources.ApplyResources(this.tlcBOMrevno, "tlcBOMrevno");
            this.tlcBOMrevno.FieldName = "EXTERNAL_REV_NO";
            this.tlcBOMrevno.Name = "tlcBOMrevno";
            this.tlcBOMrevno.OptionsColumn.AllowEdit = false;
            this.tlcBOMrevno.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcBOMrevno.OptionsColumn.AllowSort = false;
            this.tlcBOMrevno.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcBOMCategory
            // 
            resources.ApplyResources(this.tlcBOMCategory, "tlcBOMCategory");
            this.tlcBOMCategory.FieldName = "BOM_CATEGORY_DESC";
            this.tlcBOMCategory.Name = "tlcBOMCategory";
            this.tlcBOMCategory.OptionsColumn.AllowEdit = false;
            this.tlcBOMCategory.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcBOMCategory.OptionsColumn.AllowSort = false;
            this.tlcBOMCategory.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcQty
            // 
            resources.ApplyResources(this.tlcQty, "tlcQty");
            this.tlcQty.FieldName = "DISPLAY_QTY";
            this.tlcQty.Name = "tlcQty";
            this.tlcQty.OptionsColumn.AllowEdit = false;
            this.tlcQty.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcQty.OptionsColumn.AllowSort = false;
            this.tlcQty.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcUOM
            // 
            resources.ApplyResources(this.tlcUOM, "tlcUOM");
            this.tlcUOM.FieldName = "UOM";
            this.tlcUOM.Name = "tlcUOM";
            this.tlcUOM.OptionsColumn.AllowEdit = false;
            this.tlcUOM.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcUOM.OptionsColumn.AllowSort = false;
            this.tlcUOM.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcBOMType
            // 
            resources.ApplyResources(this.tlcBOMType, "tlcBOMType");
            this.tlcBOMType.FieldName = "BOM_TYPE";
            this.tlcBOMType.Name = "tlcBOMType";
            this.tlcBOMType.OptionsColumn.AllowEdit = false;
            this.tlcBOMType.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcBOMType.OptionsColumn.AllowSort = false;
            this.tlcBOMType.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcBOM_Alt
            // 
            resources.ApplyResources(this.tlcBOM_Alt, "tlcBOM_Alt");
            this.tlcBOM_Alt.FieldName = "BOM_ALT";
            this.tlcBOM_Alt.Name = "tlcBOM_Alt";
            this.tlcBOM_Alt.OptionsColumn.AllowEdit = false;
            this.tlcBOM_Alt.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcBOM_Alt.OptionsColumn.AllowSort = false;
            this.tlcBOM_Alt.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcBOMUsage
            // 
            resources.ApplyResources(this.tlcBOMUsage, "tlcBOMUsage");
            this.tlcBOMUsage.FieldName = "BOM_USAGE";
            this.tlcBOMUsage.Name = "tlcBOMUsage";
            this.tlcBOMUsage.OptionsColumn.AllowEdit = false;
            this.tlcBOMUsage.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcBOMUsage.OptionsColumn.AllowSort = false;
            this.tlcBOMUsage.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcConfigurableStatus
            // 
            resources.ApplyResources(this.tlcConfigurableStatus, "tlcConfigurableStatus");
            this.tlcConfigurableStatus.FieldName = "CONFIGURABLE_STATUS";
            this.tlcConfigurableStatus.Name = "tlcConfigurableStatus";
            this.tlcConfigurableStatus.OptionsColumn.AllowEdit = false;
            this.tlcConfigurableStatus.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcConfigurableStatus.OptionsColumn.AllowSort = false;
            this.tlcConfigurableStatus.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcIsConfig
            // 
            this.tlcIsConfig.FieldName = "IS_CONFIGURABLE";
            this.tlcIsConfig.Name = "tlcIsConfig";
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
            // tlcVarSize1
            // 
            resources.ApplyResources(this.tlcVarSize1, "tlcVarSize1");
            this.tlcVarSize1.FieldName = "VAR_SIZE1";
            this.tlcVarSize1.Name = "tlcVarSize1";
            this.tlcVarSize1.OptionsColumn.AllowEdit = false;
            this.tlcVarSize1.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcVarSize1.OptionsColumn.AllowSort = false;
            this.tlcVarSize1.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcVarSize2
            // 
            resources.ApplyResources(this.tlcVarSize2, "tlcVarSize2");
            this.tlcVarSize2.FieldName = "VAR_SIZE2";
            this.tlcVarSize2.Name = "tlcVarSize2";
            this.tlcVarSize2.OptionsColumn.AllowEdit = false;
            this.tlcVarSize2.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcVarSize2.OptionsColumn.AllowSort = false;
            this.tlcVarSize2.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcVarSize3
            // 
            resources.ApplyResources(this.tlcVarSize3, "tlcVarSize3");
            this.tlcVarSize3.FieldName = "VAR_SIZE3";
            this.tlcVarSize3.Name = "tlcVarSize3";
            this.tlcVarSize3.OptionsColumn.AllowEdit = false;
            this.tlcVarSize3.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcVarSize3.OptionsColumn.AllowSort = false;
            this.tlcVarSize3.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcVarSize4
            // 
            resources.ApplyResources(this.tlcVarSize4, "tlcVarSize4");
            this.tlcVarSize4.FieldName = "VAR_SIZE4";
            this.tlcVarSize4.Name = "tlcVarSize4";
            this.tlcVarSize4.OptionsColumn.AllowEdit = false;
            this.tlcVarSize4.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcVarSize4.OptionsColumn.AllowSort = false;
            this.tlcVarSize4.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcVarSize5
            // 
            resources.ApplyResources(this.tlcVarSize5, "tlcVarSize5");
            this.tlcVarSize5.FieldName = "VAR_SIZE5";
            this.tlcVarSize5.Name = "tlcVarSize5";
            this.tlcVarSize5.OptionsColumn.AllowEdit = false;
            this.tlcVarSize5.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcVarSize5.OptionsColumn.AllowSort = false;
            this.tlcVarSize5.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcVarSize6
            // 
            resources.ApplyResources(this.tlcVarSize6, "tlcVarSize6");
            this.tlcVarSize6.FieldName = "VAR_SIZE6";
            this.tlcVarSize6.Name = "tlcVarSize6";
            this.tlcVarSize6.OptionsColumn.AllowEdit = false;
            this.tlcVarSize6.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcVarSize6.OptionsColumn.AllowSort = false;
            this.tlcVarSize6.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcVarSize7
            // 
            resources.ApplyResources(this.tlcVarSize7, "tlcVarSize7");
            this.tlcVarSize7.FieldName = "VAR_SIZE7";
            this.tlcVarSize7.Name = "tlcVarSize7";
            this.tlcVarSize7.OptionsColumn.AllowEdit = false;
            this.tlcVarSize7.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcVarSize7.OptionsColumn.AllowSort = false;
            this.tlcVarSize7.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcVarSize8
            // 
            resources.ApplyResources(this.tlcVarSize8, "tlcVarSize8");
            this.tlcVarSize8.FieldName = "VAR_SIZE8";
            this.tlcVarSize8.Name = "tlcVarSize8";
            this.tlcVarSize8.OptionsColumn.AllowEdit = false;
            this.tlcVarSize8.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcVarSize8.OptionsColumn.AllowSort = false;
            this.tlcVarSize8.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcVarSize9
            // 
            resources.ApplyResources(this.tlcVarSize9, "tlcVarSize9");
            this.tlcVarSize9.FieldName = "VAR_SIZE9";
            this.tlcVarSize9.Name = "tlcVarSize9";
            this.tlcVarSize9.OptionsColumn.AllowEdit = false;
            this.tlcVarSize9.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcVarSize9.OptionsColumn.AllowSort = false;
            this.tlcVarSize9.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcSourceName
            // 
            resources.ApplyResources(this.tlcSourceName, "tlcSourceName");
            this.tlcSourceName.FieldName = "SOURCE_NAME";
            this.tlcSourceName.Name = "tlcSourceName";
            this.tlcSourceName.OptionsColumn.AllowEdit = false;
            this.tlcSourceName.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcSourceName.OptionsColumn.AllowSort = false;
            this.tlcSourceName.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcSourceId
            // 
            this.tlcSourceId.FieldName = "SOURCE_ID";
            this.tlcSourceId.Name = "tlcSourceId";
            // 
            // tlcCRNumber
            // 
            resources.ApplyResources(this.tlcCRNumber, "tlcCRNumber");
            this.tlcCRNumber.FieldName = "CR_REF_NO";
            this.tlcCRNumber.Name = "tlcCRNumber";
            this.tlcCRNumber.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // cmnuDocument
            // 
            this.cmnuDocument.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmShowCR,
            this.tsmShowCN,
            this.tsmExportToExcel});
            this.cmnuDocument.Name = "cmnuRD";
            resources.ApplyResources(this.cmnuDocument, "cmnuDocument");
            this.cmnuDocument.Opening += new System.ComponentModel.CancelEventHandler(this.cmnuDocument_Opening);
            // 
            // tsmShowCR
            // 
            resources.ApplyResources(this.tsmShowCR, "tsmShowCR");
            this.tsmShowCR.Name = "tsmShowCR";
            this.tsmShowCR.Click += new System.EventHandler(this.tsmShowCR_Click);
            // 
            // tsmShowCN
            // 
            this.tsmShowCN.Name = "tsmShowCN";
            resources.ApplyResources(this.tsmShowCN, "tsmShowCN");
            this.tsmShowCN.Click += new System.EventHandler(this.tsmShowCN_Click);
            // 
            // tsmExportToExcel
            // 
            this.tsmExportToExcel.Name = "tsmExportToExcel";
            resources.ApplyResources(this.tsmExportToExcel, "tsmExportToExcel");
            this.tsmExportToExcel.Click += new System.EventHandler(this.tsmExportToExcel_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.xtlBOM, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // frmViewOldRevisions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmViewOldRevisions";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmViewOldRevisions_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlBOM)).EndInit();
            this.cmnuDocument.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// The revision list is filled before CWEIManager.Initialise is given the module name, the
        /// form name and the form itself. Any exception is shown and logged, and the form stays
        /// open.
        /// </summary>
        private void frmViewOldRevisions_Load(object sender, EventArgs e)
        {
            try
            {
                string sMessage = string.Empty;
                Shared.CWEIManager wei = null;
                object oWF = null;

                // Checked at load time only, so changing FromBOMProperty after the form is shown
                // has no effect.
                if (iFromBOMProperty == 1)
                {
                    btnCancel.Enabled = false;
                }

                FillRevisions(iBOMid);

                wei = new Shared.CWEIManager(ref oTools);
                oWF = this;

                wei.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref oWF, ref sMessage);
            }
            catch (Exception exp)
            {

                MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                try
                {
                    //Generate the local error log file
                    oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "BOM");
                }
                catch { }

            }

        }

        /// <summary>
        /// Returns 1 when at least one revision row is bound to the drop-down, and -1 when no rows
        /// come back or the query fails. A failure is also shown to the user and logged.
        /// </summary>
        private int FillRevisions(int viBOMId)
        {
            string[] sTables = new string[1];
            string sMessage = string.Empty;
            int iReturnValue = -1;

            try
            {
                // The BOM id is concatenated into the WHERE clause as an integer. Each revision
                // picks its series detail row through INT_REV_NO_INDEX, or INT_REV_NO + 1 when the
                // index is null. For example, INT_REV_NO 2 with a null index matches
                // INTERNAL_REV_NO 3.
                sTables[0] = "*,SELECT DISTINCT RSDM.EXTERNAL_REV_NO,BHR.INT_REV_NO,BHR.APPROVED_BY," +
                                                  "BHR.APPROVED_ON,BHR.RELEASED_BY,BHR.RELEASED_ON,PART_NO,PART_TYPE_CODE  FROM " +
                                                  "BOM_HDR_REV BHR INNER JOIN PART_MASTER  PM ON" +
                                                  " BHR.PARENT_PART_ID= PM.PART_ID " +
                                                  " LEFT OUTER JOIN PART_TYPE_MASTER PTM ON PTM.PART_TYPE_ID=PM.PART_TYPE_ID "
                                                  + " INNER join REV_SERIES_HDR_MST RSHM on RSHM.REV_SERIES_ID = BHR.REV_SERIES_ID " +
                                                  " INNER join REV_SERIES_DTL_MSTR RSDM on " +
                                                  " RSDM.REV_SERIES_ID=BHR.REV_SERIES_ID  and ISNULL(BHR.INT_REV_NO_INDEX,BHR.INT_REV_NO + 1) = RSDM.INTERNAL_REV_NO WHERE BOM_ID=" + viBOMId;

                // Any return other than SUCCESS is raised as an exception carrying GetData's
                // message, so the catch below shows and logs it.
                if (oTools.GetData(oTools.Native, sTables, ref oDsRevisions, ref sMessage) == Convert.ToInt32(Shared.CommonConstants.ReturnValues.SUCCESS))
                {
                    if (oDsRevisions != null)
                    {
                        if (oDsRevisions.Tables.Count > 0)
                        {
                            if (oDsRevisions.Tables[0].Rows.Count > 0)
                            {
                                // The column indexer falls back to a case-insensitive match, so
                                // "INT_REV_No" finds INT_REV_NO. INT_REV_NO must be unique across
                                // the rows; duplicates make this assignment throw into the catch.
                                oDsRevisions.Tables[0].PrimaryKey = new DataColumn[] { oDsRevisions.Tables[0].Columns["INT_REV_No"] };

                                // Value and display members are set before DataSource because
                                // binding raises SelectedIndexChanged at once. The handler needs
                                // SelectedValue to already be INT_REV_NO for Rows.Find.
                                cboRevision.ValueMember = "INT_REV_NO";
                                cboRevision.DisplayMember = "EXTERNAL_REV_NO";
                                cboRevision.DataSource = oDsRevisions.Tables[0].DefaultView;
                                iReturnValue = 1;
                            }
                        }
                    }
                }
                else
                {
                    throw new Exception(sMessage);
                }

                return iReturnValue;
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    //Generate the local error log file
                    oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "BOM");
                }
                catch { }
                return -1;
            }
        }

        /// <summary>
        /// Runs on every selection, including the one raised when FillRevisions binds the list. It
        /// refreshes the approval fields, remembers the part number and rebuilds the tree for that
        /// revision. If no row matches the selected value, nothing on the form changes.
        /// </summary>
        private void cboRevision_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DataRow oDrRevision;
                int iRev = 0;
                // Looks up the row by the INT_REV_NO primary key that FillRevisions set.
                oDrRevision = oDsRevisions.Tables[0].Rows.Find(cboRevision.SelectedValue);
                if (oDrRevision != null)
                {
                    try
                    {
                        txtApprovadBy.Text = oDrRevision["APPROVED_BY"].ToString();
                        // The date is shown as a two-digit day, an abbreviated English month and a
                        // four-digit year, whatever the user's culture. An empty or unparsable
                        // APPROVED_ON throws here. The inner catch only logs it, so the structure
                        // below still loads and the date box is left empty.
                        txtApprovedOn.Text = string.Empty;
                        txtApprovedOn.Text = Convert.ToDateTime(oDrRevision["APPROVED_ON"].ToString()).ToString("dd/MMM/yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                    }
                    catch (Exception exp)
                    {
                        try
                        {
                            //Generate the local error log file
                            oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "BOM");
                        }
                        catch { }
                    }
                    // Read even if the approval fields failed, because the inner catch lets
                    // execution continue.
                    sParentPartNo = oDrRevision["PART_NO"].ToString();


                        // The selected INT_REV_NO becomes the revision number passed to GetOldBOM.
                        iRev = Convert.ToInt32(cboRevision.SelectedValue);
                        FillBOMDetails(iBOMid, iRev);

                }
            }
            catch (Exception exp)
            {
                // Any failure here, including one from the detail load, shows a fixed catalogue
                // message, not the exception text.
                MessageBox.Show(WMsg.MsgManager.GetMessage("M_1255"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    //Generate the local error log file
                    oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }

        /// <summary>
        /// Display the children data
        /// </summary>
        private void FillBOMDetails(int viBOMid, int iRevNo)
        {
            // Fills oDsBOMDtl for the given BOM and revision, then adds tree keys. SL_NO numbers
            // rows in table order, and P_SL_NO points each row to the line that owns its BOM, or
            // to SL_NO 1 when no line does. The tree and its first-node selection change only when
            // GetOldBOM succeeds and returns a table.
            string sMessage = string.Empty;
            WBizLogics.CBom wBom = new WBizLogics.CBom();
            try
            {
                if (wBom.GetOldBOM(viBOMid, iRevNo, ref oDsBOMDtl, ref sMessage) == WBizLogics.CEnum.ReturnCodes.SUCCESS)
                {
                    if (oDsBOMDtl != null)
                    {
                        if (oDsBOMDtl.Tables.Count > 0)
                        {
                            // DOC_PIN is computed per row. It is 1 for documents and
                            // design-driven, 0 for design-driven without documents, 2 for
                            // documents without design-driven, 3 for neither, and 4 for any other
                            // combination, such as a flag other than 0 or 1. For example, HAS_DOC
                            // 2 with IS_DESIGN_DRIVEN 0 gives 2.
                            oDsBOMDtl.Tables[0].Columns.Add("DOC_PIN", typeof(int), "IIF((HAS_DOC>0 AND IS_DESIGN_DRIVEN=1),1,IIF((HAS_DOC=0 AND IS_DESIGN_DRIVEN=1) ,0,IIF((HAS_DOC>0 AND IS_DESIGN_DRIVEN=0),2,IIF((HAS_DOC=0 AND IS_DESIGN_DRIVEN=0),3,4))))");
                            oDsBOMDtl.AcceptChanges();

                            if (!(oDsBOMDtl.Tables[0].Columns.Contains("SL_NO")))
                            {
                                oDsBOMDtl.Tables[0].Columns.Add("SL_NO", typeof(int));
                                oDsBOMDtl.Tables[0].AcceptChanges();
                            }

                            if (!(oDsBOMDtl.Tables[0].Columns.Contains("P_SL_NO")))
                            {
                                oDsBOMDtl.Tables[0].Columns.Add("P_SL_NO", typeof(int));
                                oDsBOMDtl.Tables[0].AcceptChanges();
                            }
                            // Numbering starts at 1 and follows the table's physical row order,
                            // before the view sort below is applied.
                            int iSlNo = 1;
                            foreach (DataRow dr1 in oDsBOMDtl.Tables[0].Rows)
                            {
                                dr1["SL_NO"] = iSlNo;
                                iSlNo = iSlNo + 1;
                            }
                            oDsBOMDtl.Tables[0].AcceptChanges();

                            // Every row starts with P_SL_NO 1, the first row's key; the pass below
                            // re-parents only rows that belong to a child BOM.
                            foreach (DataRow dr1 in oDsBOMDtl.Tables[0].Rows)
                            {
                                dr1["P_SL_NO"] = 1;
                            }
                            oDsBOMDtl.Tables[0].AcceptChanges();

                            int iBomId = 0;
                            int iSLNo = 1;
                            // Select returns an array, so writing P_SL_NO inside the loop does not
                            // disturb the enumeration. If two lines reference the same child BOM,
                            // the later one in this array overwrites the earlier parent
                            // assignment.
                            foreach (DataRow drSlNo in oDsBOMDtl.Tables[0].Select("CHILD_BOM_ID IS NOT NULL"))
                            {
                                // A failed TryParse sets the value to 0, so rows with an
                                // unparsable CHILD_BOM_ID are skipped by the check below.
                                int.TryParse(drSlNo["CHILD_BOM_ID"].ToString(), out iBomId);
                                int.TryParse(drSlNo["SL_NO"].ToString(), out iSLNo);
                                if (iBomId > 0)
                                {
                                    foreach (DataRow drChild in oDsBOMDtl.Tables[0].Select("BOM_ID =" + iBomId))
                                    {
                                        drChild["P_SL_NO"] = iSLNo;
                                    }
                                    oDsBOMDtl.Tables[0].AcceptChanges();
                                }
                            }

                            oDsBOMDtl.Tables[0].AcceptChanges();

                            // Key and parent field names are set before DataSource so the tree
                            // builds its hierarchy from SL_NO and P_SL_NO when it binds.
                            xtlBOM.ClearNodes();
                            xtlBOM.KeyFieldName = "SL_NO";
                            xtlBOM.ParentFieldName = "P_SL_NO";
                            // Sorting affects only the view order; the SL_NO keys assigned above
                            // keep the table's original order.
                            oDsBOMDtl.Tables[0].DefaultView.Sort = "ITEM_NO,SUB_ITEM_NO";
                            // When a SUB column exists, rows with a non-zero SUB are hidden; null
                            // counts as 0.
                            if (oDsBOMDtl.Tables[0].Columns.Contains("SUB"))
                                oDsBOMDtl.Tables[0].DefaultView.RowFilter = "ISNULL(SUB,0) =0";
                            xtlBOM.DataSource = oDsBOMDtl.Tables[0].DefaultView;
                            if (xtlBOM.Nodes.FirstNode != null)
                                xtlBOM.Nodes.FirstNode.Selected = true;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                try
                {
                    //Generate the local error log file
                    oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                wBom = null;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnShowCR_Click(object sender, EventArgs e)
        {
            try
            {
                if (cboRevision.DataSource == null) return;
                oTools.Show_Cr(iBOMid, Convert.ToInt32(cboRevision.SelectedValue), Convert.ToInt32(Shared.CommonConstants.TransactionType.BOM));
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try
                {
                    //Generate the local error log file
                    oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }

       

        /// <summary>
        /// Starts with all three items disabled and enables them together only when revisions are
        /// bound and the tree has a selected node with an empty BOM_ID. DBNull also converts to an
        /// empty string.
        /// </summary>
        private void cmnuDocument_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

            try
            {
                tsmShowCR.Enabled = false;
                tsmShowCN.Enabled = false;
                tsmExportToExcel.Enabled = false;

                if (!(cboRevision.DataSource == null) && xtlBOM.Nodes.Count > 0 && xtlBOM.Selection.Count > 0)
                {
                    if (xtlBOM.Selection[0]["BOM_ID"].ToString() == "")
                    {
                        tsmShowCR.Enabled = true;
                        tsmShowCN.Enabled = true;
                        tsmExportToExcel.Enabled = true;
                    }

                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try
                {
                    //Generate the local error log file
                    oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }

        /// <summary>
        /// Shows the CR for this BOM and the INT_REV_NO selected in the drop-down, not for the tree
        /// node. It returns silently when no revision list is bound.
        /// </summary>
        private void tsmShowCR_Click(object sender, EventArgs e)
        {
            try
            {
                if (cboRevision.DataSource == null) return;
                oTools.Show_Cr(iBOMid, Convert.ToInt32(cboRevision.SelectedValue), Convert.ToInt32(Shared.CommonConstants.TransactionType.BOM));
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try
                {
                    //Generate the local error log file
                    oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }
        private void tsmExportToExcel_Click(object sender, System.EventArgs e)
        {
            BOMUtilities objBOMUtitlities = new BOMUtilities(ref oTools);
            string sMessage = string.Empty;
            int iRetVal = -1;
            try
            {
                DataSet dsOldRevBOM = new DataSet();
                dsOldRevBOM = objBOMUtitlities.GetLevelDisplayDataSet(oDsBOMDtl);

                // Exports the detail data set of the revision last loaded, with the part number of
                // the selected revision row.
                iRetVal = objBOMUtitlities.ExporToExcel(oDsBOMDtl, false, sParentPartNo, ref sMessage);
                if (iRetVal == -1)
                {
                    // These two message texts get a fixed catalogue message; any other export
                    // failure shows the returned message as it is.
                    if (sMessage.Contains("Call was rejected by callee") || sMessage.Contains("Exception has been thrown " +
                       "by the target of an invocation"))
                    {
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_6615"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(sMessage, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    return;
                }

            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try
                {
                    //Generate the local error log file
                    oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                objBOMUtitlities = null;
            }
        }

        
        /// <summary>
        /// Same checks and arguments as the CR item, but opens the CN for the selected revision.
        /// </summary>
        private void tsmShowCN_Click(object sender, EventArgs e)
        {
            try
            {
                if (cboRevision.DataSource == null) return;
                oTools.ShowCN(iBOMid, Convert.ToInt32(cboRevision.SelectedValue), Convert.ToInt32(Shared.CommonConstants.TransactionType.BOM));
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try
                {
                    //Generate the local error log file
                    oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }
    }
}
#pragma warning restore 1591
