namespace BOM
{
    partial class frmBOMTransmittal
    {
        private System.Windows.Forms.ToolStrip tsTrans;
        private System.Windows.Forms.ToolStripButton cmdCreate;
        private System.Windows.Forms.ToolStripSplitButton cmdTN;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btnEdit;
        private System.Windows.Forms.ToolStripButton cmdSave;
        private System.Windows.Forms.ToolStripButton cmdDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton cmdAddBOM;
        private System.Windows.Forms.ToolStripButton cmdDeleteBOM;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSplitButton cmdPrint;
        private System.Windows.Forms.ToolStripMenuItem cmdPrintRequest;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton cmdRelease;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton cmdClear;
        private System.Windows.Forms.ToolStripButton cmdExit;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnGenerateTrnNo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtTN;
        private System.Windows.Forms.TextBox txtTS;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button cmdTS;
        private DevExpress.XtraTreeList.TreeList xtlReport;
        private DevExpress.XtraTreeList.Columns.TreeListColumn TransId;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private System.Windows.Forms.Button cmdCC;
        private System.Windows.Forms.TextBox txtCC;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Button cmdTo;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtTo;
        private System.Windows.Forms.Button cmdDL;
        private System.Windows.Forms.TextBox txtDL;
        private System.Windows.Forms.DateTimePicker dtpReleasedOn;
        private System.Windows.Forms.DateTimePicker dtpCreatedOn;
        private System.Windows.Forms.TextBox txtRO;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtRB;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtCO;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtCB;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtStatus;
        private System.Windows.Forms.Label label13;
        private DevExpress.XtraTreeList.TreeList xtlBOMList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOM_ID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartNumber;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartDescription;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcRevisionNumber;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcAlternate;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcUsage;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ltcBOM_STATUS;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMGrp;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBOMTransmittal));
            this.tsTrans = new System.Windows.Forms.ToolStrip();
            this.cmdCreate = new System.Windows.Forms.ToolStripButton();
            this.cmdTN = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnEdit = new System.Windows.Forms.ToolStripButton();
            this.cmdSave = new System.Windows.Forms.ToolStripButton();
            this.cmdDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdAddBOM = new System.Windows.Forms.ToolStripButton();
            this.cmdDeleteBOM = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdPrint = new System.Windows.Forms.ToolStripSplitButton();
            this.cmdPrintRequest = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdRelease = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdClear = new System.Windows.Forms.ToolStripButton();
            this.cmdExit = new System.Windows.Forms.ToolStripButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dtpReleasedOn = new System.Windows.Forms.DateTimePicker();
            this.dtpCreatedOn = new System.Windows.Forms.DateTimePicker();
            this.txtRO = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtRB = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtCO = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtCB = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtStatus = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.xtlReport = new DevExpress.XtraTreeList.TreeList();
            this.TransId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.cmdCC = new System.Windows.Forms.Button();
            this.txtCC = new System.Windows.Forms.TextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.cmdTo = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.txtTo = new System.Windows.Forms.TextBox();
            this.cmdDL = new System.Windows.Forms.Button();
            this.txtDL = new System.Windows.Forms.TextBox();
            this.txtTS = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmdTS = new System.Windows.Forms.Button();
            this.btnGenerateTrnNo = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTN = new System.Windows.Forms.TextBox();
            this.xtlBOMList = new DevExpress.XtraTreeList.TreeList();
            this.tlcBOM_ID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcPartNumber = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcPartDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcRevisionNumber = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcAlternate = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcUsage = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ltcBOM_STATUS = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcBOMGrp = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tsTrans.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlBOMList)).BeginInit();
            this.SuspendLayout();
            // 
            // tsTrans
            // 
            this.tsTrans.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdCreate,
            this.cmdTN,
            this.toolStripSeparator3,
            this.btnEdit,
            this.cmdSave,
            this.cmdDelete,
            this.toolStripSeparator1,
            this.cmdAddBOM,
            this.cmdDeleteBOM,
            this.toolStripSeparator4,
            this.cmdPrint,
            this.toolStripSeparator2,
            this.cmdRelease,
            this.toolStripSeparator5,
            this.cmdClear,
            this.cmdExit});
            resources.ApplyResources(this.tsTrans, "tsTrans");
            this.tsTrans.Name = "tsTrans";
            this.tsTrans.TabStop = true;
            // 
            // cmdCreate
            // 
            resources.ApplyResources(this.cmdCreate, "cmdCreate");
            this.cmdCreate.Name = "cmdCreate";
            // 
            // cmdTN
            // 
            resources.ApplyResources(this.cmdTN, "cmdTN");
            this.cmdTN.Name = "cmdTN";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            // 
            // cmdSave
            // 
            resources.ApplyResources(this.cmdSave, "cmdSave");
            this.cmdSave.Name = "cmdSave";
            // 
            // cmdDelete
            // 
            resources.ApplyResources(this.cmdDelete, "cmdDelete");
            this.cmdDelete.Name = "cmdDelete";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // cmdAddBOM
            // 
            resources.ApplyResources(this.cmdAddBOM, "cmdAddBOM");
            this.cmdAddBOM.Name = "cmdAddBOM";
            // 
            // cmdDeleteBOM
            // 
            resources.ApplyResources(this.cmdDeleteBOM, "cmdDeleteBOM");
            this.cmdDeleteBOM.Name = "cmdDeleteBOM";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // cmdPrint
            // 
            this.cmdPrint.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdPrintRequest});
            resources.ApplyResources(this.cmdPrint, "cmdPrint");
            this.cmdPrint.Name = "cmdPrint";
            // 
            // cmdPrintRequest
            // 
            resources.ApplyResources(this.cmdPrintRequest, "cmdPrintRequest");
            this.cmdPrintRequest.Name = "cmdPrintRequest";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // cmdRelease
            // 
            resources.ApplyResources(this.cmdRelease, "cmdRelease");
            this.cmdRelease.Name = "cmdRelease";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // cmdClear
            // 
            resources.ApplyResources(this.cmdClear, "cmdClear");
            this.cmdClear.Name = "cmdClear";
            // 
            // cmdExit
            // 
            resources.ApplyResources(this.cmdExit, "cmdExit");
            this.cmdExit.Name = "cmdExit";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dtpReleasedOn);
            this.groupBox1.Controls.Add(this.dtpCreatedOn);
            this.groupBox1.Controls.Add(this.txtRO);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.txtRB);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.txtCO);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtCB);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtStatus);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.xtlReport);
            this.groupBox1.Controls.Add(this.cmdCC);
            this.groupBox1.Controls.Add(this.txtCC);
            this.groupBox1.Controls.Add(this.txtDescription);
            this.groupBox1.Controls.Add(this.cmdTo);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.txtTo);
            this.groupBox1.Controls.Add(this.cmdDL);
            this.groupBox1.Controls.Add(this.txtDL);
            this.groupBox1.Controls.Add(this.txtTS);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cmdTS);
            this.groupBox1.Controls.Add(this.btnGenerateTrnNo);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtTN);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // dtpReleasedOn
            // 
            this.dtpReleasedOn.Checked = false;
            resources.ApplyResources(this.dtpReleasedOn, "dtpReleasedOn");
            this.dtpReleasedOn.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpReleasedOn.Name = "dtpReleasedOn";
            // 
            // dtpCreatedOn
            // 
            this.dtpCreatedOn.Checked = false;
            resources.ApplyResources(this.dtpCreatedOn, "dtpCreatedOn");
            this.dtpCreatedOn.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpCreatedOn.Name = "dtpCreatedOn";
            // 
            // txtRO
            // 
            resources.ApplyResources(this.txtRO, "txtRO");
            this.txtRO.Name = "txtRO";
            this.txtRO.ReadOnly = true;
            this.txtRO.TabStop = false;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // txtRB
            // 
            resources.ApplyResources(this.txtRB, "txtRB");
            this.txtRB.Name = "txtRB";
            this.txtRB.ReadOnly = true;
            this.txtRB.TabStop = false;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // txtCO
            // 
            resources.ApplyResources(this.txtCO, "txtCO");
            this.txtCO.Name = "txtCO";
            this.txtCO.ReadOnly = true;
            this.txtCO.TabStop = false;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // txtCB
            // 
            resources.ApplyResources(this.txtCB, "txtCB");
            this.txtCB.Name = "txtCB";
            this.txtCB.ReadOnly = true;
            this.txtCB.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txtStatus
            // 
            resources.ApplyResources(this.txtStatus, "txtStatus");
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.TabStop = false;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // xtlReport
            // 
            this.xtlReport.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.TransId,
            this.tlcCode,
            this.treeListColumn1});
            resources.ApplyResources(this.xtlReport, "xtlReport");
            this.xtlReport.Name = "xtlReport";
            this.xtlReport.OptionsBehavior.Editable = false;
            this.xtlReport.OptionsMenu.EnableColumnMenu = false;
            this.xtlReport.OptionsMenu.EnableFooterMenu = false;
            this.xtlReport.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlReport.OptionsView.ShowRoot = false;
            // 
            // TransId
            // 
            resources.ApplyResources(this.TransId, "TransId");
            this.TransId.FieldName = "TRANS_ID";
            this.TransId.Name = "TransId";
            // 
            // tlcCode
            // 
            resources.ApplyResources(this.tlcCode, "tlcCode");
            this.tlcCode.FieldName = "ORIGINAL_F_NAME";
            this.tlcCode.Name = "tlcCode";
            this.tlcCode.OptionsColumn.AllowEdit = false;
            this.tlcCode.OptionsColumn.AllowMove = false;
            this.tlcCode.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcCode.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "FILE_ID";
            this.treeListColumn1.Name = "treeListColumn1";
            // 
            // cmdCC
            // 
            resources.ApplyResources(this.cmdCC, "cmdCC");
            this.cmdCC.Name = "cmdCC";
            // 
            // txtCC
            // 
            resources.ApplyResources(this.txtCC, "txtCC");
            this.txtCC.Name = "txtCC";
            this.txtCC.ReadOnly = true;
            // 
            // txtDescription
            // 
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            // 
            // cmdTo
            // 
            resources.ApplyResources(this.cmdTo, "cmdTo");
            this.cmdTo.Name = "cmdTo";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // txtTo
            // 
            resources.ApplyResources(this.txtTo, "txtTo");
            this.txtTo.Name = "txtTo";
            this.txtTo.ReadOnly = true;
            // 
            // cmdDL
            // 
            resources.ApplyResources(this.cmdDL, "cmdDL");
            this.cmdDL.Name = "cmdDL";
            // 
            // txtDL
            // 
            resources.ApplyResources(this.txtDL, "txtDL");
            this.txtDL.Name = "txtDL";
            this.txtDL.ReadOnly = true;
            // 
            // txtTS
            // 
            resources.ApplyResources(this.txtTS, "txtTS");
            this.txtTS.Name = "txtTS";
            this.txtTS.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cmdTS
            // 
            resources.ApplyResources(this.cmdTS, "cmdTS");
            this.cmdTS.Name = "cmdTS";
            // 
            // btnGenerateTrnNo
            // 
            resources.ApplyResources(this.btnGenerateTrnNo, "btnGenerateTrnNo");
            this.btnGenerateTrnNo.Name = "btnGenerateTrnNo";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtTN
            // 
            resources.ApplyResources(this.txtTN, "txtTN");
            this.txtTN.Name = "txtTN";
            // 
            // xtlBOMList
            // 
            this.xtlBOMList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcBOM_ID,
            this.tlcPartNumber,
            this.tlcPartDescription,
            this.tlcRevisionNumber,
            this.tlcAlternate,
            this.tlcUsage,
            this.ltcBOM_STATUS,
            this.tlcBOMGrp});
            resources.ApplyResources(this.xtlBOMList, "xtlBOMList");
            this.xtlBOMList.Name = "xtlBOMList";
            this.xtlBOMList.OptionsBehavior.Editable = false;
            this.xtlBOMList.OptionsMenu.EnableColumnMenu = false;
            this.xtlBOMList.OptionsMenu.EnableFooterMenu = false;
            this.xtlBOMList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlBOMList.OptionsView.ShowFocusedFrame = false;
            this.xtlBOMList.OptionsView.ShowRoot = false;
            // 
            // tlcBOM_ID
            // 
            resources.ApplyResources(this.tlcBOM_ID, "tlcBOM_ID");
            this.tlcBOM_ID.FieldName = "BOM ID";
            this.tlcBOM_ID.Name = "tlcBOM_ID";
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
            // tlcRevisionNumber
            // 
            resources.ApplyResources(this.tlcRevisionNumber, "tlcRevisionNumber");
            this.tlcRevisionNumber.FieldName = "EXTERNAL_REV_NO";
            this.tlcRevisionNumber.Name = "tlcRevisionNumber";
            this.tlcRevisionNumber.OptionsColumn.AllowEdit = false;
            this.tlcRevisionNumber.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcRevisionNumber.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcAlternate
            // 
            resources.ApplyResources(this.tlcAlternate, "tlcAlternate");
            this.tlcAlternate.FieldName = "BOM_ALT";
            this.tlcAlternate.Name = "tlcAlternate";
            this.tlcAlternate.OptionsColumn.AllowEdit = false;
            this.tlcAlternate.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcAlternate.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcUsage
            // 
            resources.ApplyResources(this.tlcUsage, "tlcUsage");
            this.tlcUsage.FieldName = "BOM_USAGE";
            this.tlcUsage.Name = "tlcUsage";
            this.tlcUsage.OptionsColumn.AllowEdit = false;
            this.tlcUsage.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcUsage.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // ltcBOM_STATUS
            // 
            resources.ApplyResources(this.ltcBOM_STATUS, "ltcBOM_STATUS");
            this.ltcBOM_STATUS.FieldName = "BOM_STATUS_DESC";
            this.ltcBOM_STATUS.Name = "ltcBOM_STATUS";
            this.ltcBOM_STATUS.OptionsColumn.AllowEdit = false;
            this.ltcBOM_STATUS.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.ltcBOM_STATUS.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcBOMGrp
            // 
            resources.ApplyResources(this.tlcBOMGrp, "tlcBOMGrp");
            this.tlcBOMGrp.FieldName = "BOM_GROUP";
            this.tlcBOMGrp.Name = "tlcBOMGrp";
            this.tlcBOMGrp.OptionsColumn.AllowEdit = false;
            this.tlcBOMGrp.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcBOMGrp.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // frmBOMTransmittal
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtlBOMList);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.tsTrans);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBOMTransmittal";
            this.ShowInTaskbar = false;
            this.tsTrans.ResumeLayout(false);
            this.tsTrans.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlBOMList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
