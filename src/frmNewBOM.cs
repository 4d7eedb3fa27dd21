/*
 * Creates or edits a BOM header in a modal dialog. The opener sets the part and header properties,
 * and for an alternate or variant it also passes the parent header DataSet. On Load the form binds
 * its lists from master tables, merges in that header, copies the values into the controls and
 * locks what may not change. OK runs ModifyBOM for Action.Modify and CreateBOM for every other
 * action. CreateBOM either returns a matching BOM that already exists or inserts BOM_HDR and
 * BOM_PLANT rows in one transaction and then relinks items, and the dialog closes only when the
 * routine returns 1.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Shared;
using WBizLogics;

namespace BOM
{
    /// <summary>
    /// Creates a BOM header (New, Add for an alternate or variant, Assign for an item of a tree)
    /// or changes one (Modify). After ShowDialog, iBOM_iD holds the BOM created or chosen (0 when
    /// the user cancelled) and AddExistingBOM tells that an existing BOM was chosen instead.
    /// </summary>
    public class frmNewBOM : System.Windows.Forms.Form
    {
        /// <summary>
        /// Every query, the server date, the login name, the plant ID and error logging go through
        /// this Tools object from the opener.
        /// </summary>
        private Tools oTools;
        private int iCategoryGenoKey = 0;
        /// <summary>
        /// Written as an int into BOM_CATEGORY_ID of a new header.
        /// </summary>
        private CEnum.BOMCategory eBOMCategory;
        /// <summary>
        /// Together with bFromAltVar this decides the starting BOM type and the window title of a
        /// new alternate or variant; Load reads both flags.
        /// </summary>
        private bool bAlternate = true;
        private bool bFromAltVar = false;
        /// <summary>
        /// Modify is the only action with its own save path (ModifyBOM); every other action saves
        /// through CreateBOM, and Assign changes only the title and locks the part.
        /// </summary>
        private CEnum.Action eAction = CEnum.Action.New;
        /// <summary>
        /// Only row 0 of table 0 is read, and only once in Load.
        /// </summary>
        private DataSet oDsBomHdr = null;

        /// <summary>
        /// These start with the values the opener sets through the properties. Load copies them
        /// into the controls, and TakeHeader and FindPart overwrite part, usage, group, revision
        /// and UOM. The properties must therefore be set before ShowDialog.
        /// </summary>
        private int iPartID = 0;
        private string sPartNo = string.Empty;
        private string sPartDesc = string.Empty;
        private string sPartLongDesc = string.Empty;
        private int iPartGenoKey = 0;
        private int iParentBOMID = 0;
        private int iCurrentBOMID = 0;
        private int iBomRevID = 0;
        private string sBOMRevDesc = string.Empty;
        private string sBOMRemarks = string.Empty;
        private int iBOMTypeNo = 0;
        private int iBomGroupID = 0;
        private string sBOMGroupDesc = string.Empty;
        private int iBomUsageID = 0;
        private string sBOMUsageDesc = string.Empty;
        private string sBOMUOMCode = string.Empty;
        private string sBOMUOMDesc = string.Empty;
        /// <summary>
        /// Clamped into 1..999999 when shown, so a 0 from the opener appears as 1.
        /// </summary>
        private int iBOMBaseQty = 1;
        private bool bAssignBOM = false;
        private bool bGenerateMaterialBOM = false;
        private int iStandardBOMID = 0;
        /// <summary>
        /// Becomes true only when CreateBOM returns a matching BOM that already exists; a new
        /// insert and Cancel both reset it to false.
        /// </summary>
        private bool bAddExistingBOM = false;

        /// <summary>
        /// The BOM created, changed or chosen; 0 when nothing was saved.
        /// </summary>
        public int iBOM_iD = 0;

        private System.Windows.Forms.Label lblPartNo;
        private System.Windows.Forms.TextBox txtPartNo;
        private System.Windows.Forms.Button btnBrowsePart;
        private System.Windows.Forms.Label lblPartDesc;
        private System.Windows.Forms.TextBox txtPartDesc;
        private System.Windows.Forms.Label lblUsage;
        private System.Windows.Forms.ComboBox cboUsage;
        private System.Windows.Forms.Label lblBomType;
        private System.Windows.Forms.ComboBox cboBomType;
        private System.Windows.Forms.Label lblTypeNo;
        private System.Windows.Forms.NumericUpDown nudTypeNo;
        private System.Windows.Forms.Label lblGroup;
        private System.Windows.Forms.ComboBox cboGroup;
        private System.Windows.Forms.Label lblRevSeries;
        private System.Windows.Forms.ComboBox cboRevSeries;
        private System.Windows.Forms.Label lblBaseQty;
        private System.Windows.Forms.NumericUpDown nudBaseQty;
        private System.Windows.Forms.Label lblUOM;
        private System.Windows.Forms.TextBox txtUOM;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        #region Properties
        /// <summary>
        /// Plain accessors. After Load, only the part, UOM, current BOM, standard BOM and
        /// material-BOM fields are read again (by the save routines); everything else is taken from
        /// the controls.
        /// </summary>
        public int PartID { get { return iPartID; } set { iPartID = value; } }
        public string PartNo { get { return sPartNo; } set { sPartNo = value; } }
        public string PartDesc { get { return sPartDesc; } set { sPartDesc = value; } }
        public string PartLongDesc { get { return sPartLongDesc; } set { sPartLongDesc = value; } }
        public int PartGenoKey { get { return iPartGenoKey; } set { iPartGenoKey = value; } }
        public int ParentBOMID { get { return iParentBOMID; } set { iParentBOMID = value; } }
        public int CurrentBOMID { get { return iCurrentBOMID; } set { iCurrentBOMID = value; } }
        public int BomRevID { get { return iBomRevID; } set { iBomRevID = value; } }
        public string BOMRevDesc { get { return sBOMRevDesc; } set { sBOMRevDesc = value; } }
        public string BOMRemarks { get { return sBOMRemarks; } set { sBOMRemarks = value; } }
        public int BOMTypeNo { get { return iBOMTypeNo; } set { iBOMTypeNo = value; } }
        public int BomGroupID { get { return iBomGroupID; } set { iBomGroupID = value; } }
        public string BOMGroupDesc { get { return sBOMGroupDesc; } set { sBOMGroupDesc = value; } }
        public int BomUsageID { get { return iBomUsageID; } set { iBomUsageID = value; } }
        public string BOMUSageDesc { get { return sBOMUsageDesc; } set { sBOMUsageDesc = value; } }
        public string BOMUOMCode { get { return sBOMUOMCode; } set { sBOMUOMCode = value; } }
        public string BOMUOMDESC { get { return sBOMUOMDesc; } set { sBOMUOMDesc = value; } }
        public int BOMBaseQty { get { return iBOMBaseQty; } set { iBOMBaseQty = value; } }
        /// <summary>
        /// The part is given by the opener and cannot be changed.
        /// </summary>
        public bool AssignBOM { get { return bAssignBOM; } set { bAssignBOM = value; } }
        /// <summary>
        /// The BOM is a material BOM generated from the standard BOM StandardBOMID.
        /// </summary>
        public bool GenerateMaterialBOM { get { return bGenerateMaterialBOM; } set { bGenerateMaterialBOM = value; } }
        public int StandardBOMID { get { return iStandardBOMID; } set { iStandardBOMID = value; } }
        /// <summary>
        /// True when the user chose the BOM that already exists for the part, usage and type.
        /// </summary>
        public bool AddExistingBOM { get { return bAddExistingBOM; } }
        #endregion

        #region Constructor
        /// <summary>
        /// Passes a null header, so Load takes nothing over and uses only the properties.
        /// </summary>
        public frmNewBOM(ref Tools roTools, int viGenoKey, CEnum.BOMCategory veBOMCategory, bool vbAlternate, bool vbFromAltVar, CEnum.Action veAction)
            : this(ref roTools, viGenoKey, veBOMCategory, vbAlternate, vbFromAltVar, veAction, null)
        {
        }

        /// <summary>
        /// voDsBomHdr: the header of the BOM an alternate or variant is added to (its part, usage,
        /// group and revision series are taken over).
        /// </summary>
        public frmNewBOM(ref Tools roTools, int viGenoKey, CEnum.BOMCategory veBOMCategory, bool vbAlternate, bool vbFromAltVar, CEnum.Action veAction, DataSet voDsBomHdr)
        {
            // Only stores the arguments; nothing is read from the database until Load.
            oTools = roTools;
            iCategoryGenoKey = viGenoKey;
            eBOMCategory = veBOMCategory;
            bAlternate = vbAlternate;
            bFromAltVar = vbFromAltVar;
            eAction = veAction;
            oDsBomHdr = voDsBomHdr;
            InitializeComponent();
        }
        #endregion

        #region Layout
        /// <summary>
        /// Lays the controls out by hand on a grid: labels at x 12, fields at x 130, rows 30 pixels
        /// apart from y 12. Remarks land at y 222 and are 54 high, so the buttons go 66 lower at y
        /// 288 and the client area ends up 410 by 326.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPartNo = new Label();
            this.txtPartNo = new TextBox();
            this.btnBrowsePart = new Button();
            this.lblPartDesc = new Label();
            this.txtPartDesc = new TextBox();
            this.lblUsage = new Label();
            this.cboUsage = new ComboBox();
            this.lblBomType = new Label();
            this.cboBomType = new ComboBox();
            this.lblTypeNo = new Label();
            this.nudTypeNo = new NumericUpDown();
            this.lblGroup = new Label();
            this.cboGroup = new ComboBox();
            this.lblRevSeries = new Label();
            this.cboRevSeries = new ComboBox();
            this.lblBaseQty = new Label();
            this.nudBaseQty = new NumericUpDown();
            this.lblUOM = new Label();
            this.txtUOM = new TextBox();
            this.lblRemarks = new Label();
            this.txtRemarks = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudTypeNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBaseQty)).BeginInit();
            this.SuspendLayout();

            int iLeft = 12, iField = 130, iRow = 12, iStep = 30;
            PlaceLabel(lblPartNo, "lblPartNo", "Part Number", iLeft, iRow);
            this.txtPartNo.Name = "txtPartNo";
            this.txtPartNo.SetBounds(iField, iRow, 230, 22);
            this.txtPartNo.PreviewKeyDown += new PreviewKeyDownEventHandler(this.txtPartNo_PreviewKeyDown);
            this.txtPartNo.KeyDown += new KeyEventHandler(this.txtPartNo_KeyDown);
            this.btnBrowsePart.Name = "btnBrowsePart";
            this.btnBrowsePart.Text = "...";
            this.btnBrowsePart.SetBounds(iField + 236, iRow - 1, 30, 24);
            this.btnBrowsePart.Click += new EventHandler(this.btnBrowsePart_Click);

            iRow += iStep;
            PlaceLabel(lblPartDesc, "lblPartDesc", "Part Description", iLeft, iRow);
            this.txtPartDesc.Name = "txtPartDesc";
            this.txtPartDesc.ReadOnly = true;
            this.txtPartDesc.SetBounds(iField, iRow, 266, 22);

            iRow += iStep;
            PlaceLabel(lblUsage, "lblUsage", "BOM Usage", iLeft, iRow);
            this.cboUsage.Name = "cboUsage";
            this.cboUsage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboUsage.SetBounds(iField, iRow, 266, 22);

            iRow += iStep;
            PlaceLabel(lblBomType, "lblBomType", "BOM Type", iLeft, iRow);
            this.cboBomType.Name = "cboBomType";
            this.cboBomType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboBomType.Items.AddRange(new object[] { "Alternate", "Variant" });
            this.cboBomType.SetBounds(iField, iRow, 110, 22);
            this.lblTypeNo.Name = "lblTypeNo";
            this.lblTypeNo.Text = "Number";
            this.lblTypeNo.SetBounds(iField + 120, iRow + 3, 60, 20);
            this.nudTypeNo.Name = "nudTypeNo";
            this.nudTypeNo.Minimum = 0;
            this.nudTypeNo.Maximum = 9999;
            this.nudTypeNo.SetBounds(iField + 186, iRow, 80, 22);

            iRow += iStep;
            PlaceLabel(lblGroup, "lblGroup", "BOM Group", iLeft, iRow);
            this.cboGroup.Name = "cboGroup";
            this.cboGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboGroup.SetBounds(iField, iRow, 266, 22);

            iRow += iStep;
            PlaceLabel(lblRevSeries, "lblRevSeries", "Revision Series", iLeft, iRow);
            this.cboRevSeries.Name = "cboRevSeries";
            this.cboRevSeries.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboRevSeries.SetBounds(iField, iRow, 266, 22);

            iRow += iStep;
            PlaceLabel(lblBaseQty, "lblBaseQty", "Base Quantity", iLeft, iRow);
            this.nudBaseQty.Name = "nudBaseQty";
            this.nudBaseQty.Minimum = 1;
            this.nudBaseQty.Maximum = 999999;
            this.nudBaseQty.SetBounds(iField, iRow, 110, 22);
            this.lblUOM.Name = "lblUOM";
            this.lblUOM.Text = "UOM";
            this.lblUOM.SetBounds(iField + 120, iRow + 3, 60, 20);
            this.txtUOM.Name = "txtUOM";
            this.txtUOM.ReadOnly = true;
            this.txtUOM.SetBounds(iField + 186, iRow, 80, 22);

            iRow += iStep;
            PlaceLabel(lblRemarks, "lblRemarks", "Remarks", iLeft, iRow);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Multiline = true;
            this.txtRemarks.MaxLength = 250;
            this.txtRemarks.SetBounds(iField, iRow, 266, 54);

            iRow += 66;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            this.btnOK.SetBounds(iField + 110, iRow, 75, 26);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.SetBounds(iField + 191, iRow, 75, 26);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            this.Controls.AddRange(new Control[] { lblPartNo, txtPartNo, btnBrowsePart, lblPartDesc, txtPartDesc, lblUsage, cboUsage,
                lblBomType, cboBomType, lblTypeNo, nudTypeNo, lblGroup, cboGroup, lblRevSeries, cboRevSeries,
                lblBaseQty, nudBaseQty, lblUOM, txtUOM, lblRemarks, txtRemarks, btnOK, btnCancel });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(iField + 280, iRow + 38);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Name = "frmNewBOM";
            this.Text = "New BOM";
            this.Load += new EventHandler(this.frmNewBOM_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudTypeNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBaseQty)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Sets the label 3 pixels below its field's top so the text lines up with the box, at a
        /// width of 115 that ends at 127, just before the field column at 130.
        /// </summary>
        private void PlaceLabel(Label oLabel, string sName, string sText, int iLeft, int iTop)
        {
            oLabel.Name = sName;
            oLabel.Text = sText;
            oLabel.SetBounds(iLeft, iTop + 3, 115, 20);
        }
        #endregion

        #region Load
        /// <summary>
        /// Order matters here. The lists must be bound before SelectValue can pick a row, and
        /// TakeHeader must run before the fields are copied into the controls. Any failure is shown
        /// and logged, and the form stays open with whatever was already filled.
        /// </summary>
        private void frmNewBOM_Load(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                FillMasters();

                // Adding an alternate or variant takes the part and the header values of the BOM
                // it belongs to.
                if (oDsBomHdr != null && oDsBomHdr.Tables.Count > 0 && oDsBomHdr.Tables[0].Rows.Count > 0)
                    TakeHeader(oDsBomHdr.Tables[0].Rows[0]);

                // The title reflects the first case that applies, in this order: Modify, Assign,
                // material BOM, new alternate or variant; otherwise it stays "New BOM".
                if (eAction == CEnum.Action.Modify)
                {
                    this.Text = "Modify BOM";
                    // A Modify opener may give only ParentBOMID, which then becomes the BOM to
                    // change; ModifyBOM saves nothing while this is 0 or less.
                    if (iCurrentBOMID <= 0) iCurrentBOMID = iParentBOMID;
                }
                else if (eAction == CEnum.Action.Assign)
                    this.Text = "Assign BOM";
                else if (bGenerateMaterialBOM)
                    this.Text = "Generate Material BOM";
                else if (bFromAltVar)
                    this.Text = bAlternate ? "New Variant" : "New Alternate";

                txtPartNo.Text = sPartNo;
                txtPartDesc.Text = sPartDesc;
                txtUOM.Text = sBOMUOMDesc != string.Empty ? sBOMUOMDesc : sBOMUOMCode;
                txtRemarks.Text = sBOMRemarks;
                // Clamped because a Value outside Minimum..Maximum throws; for example, 0 is shown
                // as 1 and 2000000 as 999999.
                nudBaseQty.Value = Math.Max(nudBaseQty.Minimum, Math.Min(nudBaseQty.Maximum, iBOMBaseQty));

                // From the alternates screen the flag says "variant"; elsewhere it says "alternate".
                bool bVariant = bFromAltVar ? bAlternate : !bAlternate;
                cboBomType.SelectedIndex = bVariant ? 1 : 0;
                // A number of 0 leaves the box at its minimum of 0; larger numbers are cut to
                // 9999.
                if (iBOMTypeNo > 0) nudTypeNo.Value = Math.Min(nudTypeNo.Maximum, iBOMTypeNo);

                // A value that is not in a list selects row 0. For the group that is the empty
                // entry; for usage and revision series it is the first name in alphabetical order.
                SelectValue(cboUsage, iBomUsageID);
                SelectValue(cboGroup, iBomGroupID);
                SelectValue(cboRevSeries, iBomRevID);

                // The part of a BOM that exists, or that is assigned to an item, is fixed.
                bool bPartFixed = eAction == CEnum.Action.Modify || bAssignBOM || iParentBOMID > 0 && bFromAltVar;
                txtPartNo.ReadOnly = bPartFixed;
                btnBrowsePart.Enabled = !bPartFixed;
                // The type of an existing BOM and of a new alternate or variant is fixed.
                cboBomType.Enabled = eAction != CEnum.Action.Modify && !bFromAltVar;
                nudTypeNo.Enabled = eAction != CEnum.Action.Modify && !bFromAltVar;
                // The number uses the part and usage from the opener or the header, not from the
                // usage list, and is capped at the box's maximum of 9999.
                if (bFromAltVar && eAction != CEnum.Action.Modify) nudTypeNo.Value = Math.Min(nudTypeNo.Maximum, NextTypeNo(bVariant));
                // The revision series of an existing BOM is locked here, and ModifyBOM does not
                // write it either.
                cboRevSeries.Enabled = eAction != CEnum.Action.Modify;
            }
            catch (Exception err)
            {
                ShowError(err);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Usages, groups (with an empty entry) and BOM revision series for the lists.
        /// </summary>
        private void FillMasters()
        {
            // Table i of the result is read as the answer to sSql[i], so the three statements and
            // the three BindList calls must stay in the same order.
            string[] sSql = new string[3];
            string sErr = string.Empty;
            DataSet oDsMasters = new DataSet();

            sSql[0] = "*,SELECT BOM_USAGE_ID, BOM_USAGE FROM BOM_USAGE_MASTER ORDER BY BOM_USAGE";
            sSql[1] = "*,SELECT BOM_GROUP_ID, BOM_GROUP FROM BOM_GROUP_MASTER ORDER BY BOM_GROUP";
            sSql[2] = "*,SELECT REV_SERIES_ID, DESCR FROM REV_SERIES_HDR_MST WHERE IS_BOM_SERIES = 1 ORDER BY DESCR";
            // Any return other than 1 is raised with GetData's message, which Load then shows and
            // logs.
            if (oTools.GetData(oTools.Native, sSql, ref oDsMasters, ref sErr) != 1)
                throw new Exception(sErr);

            BindList(cboUsage, oDsMasters.Tables[0], "BOM_USAGE_ID", "BOM_USAGE", false);
            // Only the group list gets an empty first entry, so a BOM may have no group, while
            // usage and revision series always start on a real row.
            BindList(cboGroup, oDsMasters.Tables[1], "BOM_GROUP_ID", "BOM_GROUP", true);
            BindList(cboRevSeries, oDsMasters.Tables[2], "REV_SERIES_ID", "DESCR", false);
        }

        /// <summary>
        /// Copies the master rows into a new two-column table with integer IDs, so SelectValue and
        /// SelectedValue can read every list the same way. Rows whose ID does not parse as an
        /// integer are left out.
        /// </summary>
        private void BindList(ComboBox oCombo, DataTable oDtList, string sValueColumn, string sTextColumn, bool bAddEmpty)
        {
            DataTable oDtItems = new DataTable();
            oDtItems.Columns.Add("ID", typeof(int));
            oDtItems.Columns.Add("TEXT", typeof(string));
            // The empty entry has ID 0, which the save routines treat as no group and store as
            // null or leave unset.
            if (bAddEmpty) oDtItems.Rows.Add(0, "");
            foreach (DataRow oDr in oDtList.Rows)
            {
                int iId = 0;
                if (int.TryParse(oDr[sValueColumn].ToString(), out iId))
                    oDtItems.Rows.Add(iId, oDr[sTextColumn].ToString());
            }
            oCombo.DisplayMember = "TEXT";
            oCombo.ValueMember = "ID";
            // DisplayMember and ValueMember are set before DataSource, so the binding uses those
            // columns as soon as it is attached.
            oCombo.DataSource = oDtItems;
        }

        /// <summary>
        /// Runs a linear search over the bound table for the ID; a list that is unbound or has no
        /// rows is left as it is.
        /// </summary>
        private void SelectValue(ComboBox oCombo, int iValue)
        {
            DataTable oDtItems = oCombo.DataSource as DataTable;
            if (oDtItems == null || oDtItems.Rows.Count == 0) return;
            for (int iRow = 0; iRow < oDtItems.Rows.Count; iRow++)
            {
                if (Convert.ToInt32(oDtItems.Rows[iRow]["ID"]) == iValue)
                {
                    oCombo.SelectedIndex = iRow;
                    return;
                }
            }
            oCombo.SelectedIndex = 0;
        }

        /// <summary>
        /// Returns 0 for no selection or for a value that does not parse, the same as the empty
        /// group entry, so callers test "&gt; 0".
        /// </summary>
        private int SelectedValue(ComboBox oCombo)
        {
            if (oCombo.SelectedIndex < 0 || oCombo.SelectedValue == null) return 0;
            int iValue = 0;
            int.TryParse(oCombo.SelectedValue.ToString(), out iValue);
            return iValue;
        }

        /// <summary>
        /// Takes part, usage, group, revision series and UOM from the header of the BOM an
        /// alternate or variant is added to. Values the opener set keep priority.
        /// </summary>
        private void TakeHeader(DataRow oDrHdr)
        {
            DataColumnCollection oColumns = oDrHdr.Table.Columns;
            // Each field is filled only while it is still empty or not positive and the column
            // exists, so the opener's values win. For example, with BomUsageID set to 5 the
            // header's usage is ignored, but its group is taken if BomGroupID is 0.
            if (iPartID <= 0 && oColumns.Contains("PARENT_PART_ID")) int.TryParse(oDrHdr["PARENT_PART_ID"].ToString(), out iPartID);
            if (sPartNo == string.Empty && oColumns.Contains("PART_NO")) sPartNo = oDrHdr["PART_NO"].ToString();
            if (sPartDesc == string.Empty && oColumns.Contains("PART_DESC")) sPartDesc = oDrHdr["PART_DESC"].ToString();
            if (iBomUsageID <= 0 && oColumns.Contains("BOM_USAGE_ID")) int.TryParse(oDrHdr["BOM_USAGE_ID"].ToString(), out iBomUsageID);
            if (iBomGroupID <= 0 && oColumns.Contains("BOM_GROUP_ID")) int.TryParse(oDrHdr["BOM_GROUP_ID"].ToString(), out iBomGroupID);
            if (iBomRevID <= 0 && oColumns.Contains("REV_SERIES_ID")) int.TryParse(oDrHdr["REV_SERIES_ID"].ToString(), out iBomRevID);
            // Both code and description are kept: the UOM box shows the description and falls back
            // to the code when it is empty, and only the code is saved.
            if (sBOMUOMCode == string.Empty && oColumns.Contains("UOM_CODE")) sBOMUOMCode = oDrHdr["UOM_CODE"].ToString();
            if (sBOMUOMDesc == string.Empty && oColumns.Contains("UOM")) sBOMUOMDesc = oDrHdr["UOM"].ToString();
        }
        #endregion

        #region Part
        /// <summary>
        /// Return in an editable part number is the field's own key (the lookup below), not the
        /// form's OK button.
        /// </summary>
        private void txtPartNo_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Marking Return as an input key lets KeyDown receive it instead of the form's
            // AcceptButton running OK. With a read-only part number, Return still saves.
            if (e.KeyCode == Keys.Return && !txtPartNo.ReadOnly) e.IsInputKey = true;
        }

        private void txtPartNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && !txtPartNo.ReadOnly)
            {
                // SuppressKeyPress stops the key from being processed further by the text box once
                // the lookup takes it.
                e.SuppressKeyPress = true;
                FindPart();
            }
        }

        private void btnBrowsePart_Click(object sender, EventArgs e)
        {
            // The button runs the same lookup, using whatever is typed as the prefix; an empty box
            // matches every assembly part that is not obsoleted.
            FindPart();
        }

        /// <summary>
        /// Finds assembly parts whose number starts with the typed text; with several the user
        /// picks one.
        /// </summary>
        private void FindPart()
        {
            string[] sSql = new string[1];
            string sErr = string.Empty;
            DataSet oDsParts = new DataSet();
            DataRow oDrPart = null;
            try
            {
                // Parts with the obsoleted status, and parts that are not assemblies, are never
                // offered.
                int iObsoleted = Convert.ToInt32(Shared.Enumerators.Part_Status.OBSOLETED);
                sSql[0] = "*,SELECT PM.PART_ID, PM.PART_NO, PM.PART_DESC, PM.GENO_KEY, PM.UOM_CODE, UM.UOM FROM PART_MASTER PM " +
                          " LEFT OUTER JOIN UOM_MSTR UM ON UM.UOM_CODE = PM.UOM_CODE " +
                          " WHERE PM.PART_NO LIKE @p0 AND PM.IS_ASSEMBLY = 1 AND PM.PART_STATUS <> @p1 ORDER BY PM.PART_NO";
                // The trimmed text goes in as a parameter with "%" appended, so "A10" matches
                // "A10", "A100" and "A10-X".
                if (oTools.GetData(oTools.Native, sSql, new object[] { txtPartNo.Text.Trim() + "%", iObsoleted }, ref oDsParts, ref sErr) != 1)
                    throw new Exception(sErr);

                if (oDsParts == null || oDsParts.Tables.Count == 0 || oDsParts.Tables[0].Rows.Count == 0)
                {
                    // With no match the message shows the trimmed text, and the part, description
                    // and UOM stay as they were.
                    MessageBox.Show(string.Format(WMsg.MsgManager.GetMessage("M_16001"), txtPartNo.Text.Trim()), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // An exact number wins even among several matches: when "A10" finds "A10" and
                // "A100", "A10" is taken without the grid. Single quotes are doubled to fit the
                // DataTable filter syntax.
                DataRow[] oDrExact = oDsParts.Tables[0].Select("PART_NO = '" + txtPartNo.Text.Trim().Replace("'", "''") + "'");
                if (oDrExact.Length == 1)
                    oDrPart = oDrExact[0];
                else if (oDsParts.Tables[0].Rows.Count == 1)
                    oDrPart = oDsParts.Tables[0].Rows[0];
                else
                {
                    // With several matches and no exact one, the user picks from a grid keyed by
                    // PART_ID; closing it without a choice leaves oDrPart null and nothing
                    // changes.
                    using (Utilities.frmHelpGridPick oPick = new Utilities.frmHelpGridPick("Select Part", oDsParts.Tables[0], "PART_ID", null))
                        if (oPick.ShowDialog() == DialogResult.OK && oPick.oSelected != null) oDrPart = oDsParts.Tables[0].Select("PART_ID = " + oPick.oSelected)[0];
                }
                if (oDrPart == null) return;

                // The chosen part replaces the ID, number, description, GENO_KEY and both UOM
                // fields; a GENO_KEY that does not parse sets iPartGenoKey to 0.
                iPartID = Convert.ToInt32(oDrPart["PART_ID"].ToString());
                sPartNo = oDrPart["PART_NO"].ToString();
                sPartDesc = oDrPart["PART_DESC"].ToString();
                int.TryParse(oDrPart["GENO_KEY"].ToString(), out iPartGenoKey);
                sBOMUOMCode = oDrPart["UOM_CODE"].ToString();
                sBOMUOMDesc = oDrPart["UOM"].ToString();
                txtPartNo.Text = sPartNo;
                txtPartDesc.Text = sPartDesc;
                txtUOM.Text = sBOMUOMDesc != string.Empty ? sBOMUOMDesc : sBOMUOMCode;
            }
            catch (Exception err)
            {
                ShowError(err);
            }
        }
        #endregion

        #region Save
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Modify updates the header in CurrentBOMID; every other action inserts a new
                // header or takes a matching one that already exists.
                int iResult = eAction == CEnum.Action.Modify ? ModifyBOM() : CreateBOM();
                // A result of 0 means a message was shown, the user declined, or there was nothing
                // to save; the dialog stays open so the input can be corrected.
                if (iResult == 1)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception err)
            {
                ShowError(err);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // An iBOM_iD of 0 and AddExistingBOM false is what the opener reads for a cancelled
            // dialog.
            iBOM_iD = 0;
            bAddExistingBOM = false;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Creates the BOM header and its plant row. If the part already has a BOM with the same
        /// usage and type, the user may take that one instead. Returns 1 when a BOM is chosen.
        /// </summary>
        private int CreateBOM()
        {
            string[] sSql = new string[2];
            string sErr = string.Empty;
            string sServerDate = string.Empty;
            string sDateFormat = string.Empty;
            DataSet oDsNew = new DataSet();
            DataSet oDsExisting = new DataSet();
            int iNewBOMId = 0;
            int iUsageId = SelectedValue(cboUsage);
            int iGroupId = SelectedValue(cboGroup);
            int iRevSeriesId = SelectedValue(cboRevSeries);
            // The type list index maps to IS_VARIANT: index 1 ("Variant") gives 1, and "Alternate"
            // or no selection gives 0.
            int iVariant = cboBomType.SelectedIndex == 1 ? 1 : 0;
            int iTypeNo = Convert.ToInt32(nudTypeNo.Value);
            bool bTransaction = false;

            // Part and usage are required: each missing one shows its message, moves the focus to
            // its field and returns 0. Group and revision series may be left empty.
            if (iPartID <= 0)
            {
                MessageBox.Show(WMsg.MsgManager.GetMessage("M_2404"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtPartNo.Focus();
                return 0;
            }
            if (iUsageId <= 0)
            {
                MessageBox.Show(WMsg.MsgManager.GetMessage("M_2398"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                cboUsage.Focus();
                return 0;
            }

            sSql = new string[1];
            // Before any insert, this looks for a BOM with the same part, usage, number and type.
            sSql[0] = "*,SELECT BOM_ID FROM BOM_HDR WHERE PARENT_PART_ID = @p0 AND BOM_USAGE_ID = @p1 AND BOM_ALT = @p2 AND IS_VARIANT = @p3";
            if (oTools.GetData(oTools.Native, sSql, new object[] { iPartID, iUsageId, iTypeNo, iVariant }, ref oDsExisting, ref sErr) != 1)
                throw new Exception(sErr);
            if (oDsExisting.Tables.Count > 0 && oDsExisting.Tables[0].Rows.Count > 0)
            {
                // No keeps the dialog open. Yes returns the first matching BOM as the result and
                // inserts nothing.
                if (MessageBox.Show(WMsg.MsgManager.GetMessage("M_16002"), oTools.ApplicationName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    return 0;
                iBOM_iD = Convert.ToInt32(oDsExisting.Tables[0].Rows[0]["BOM_ID"].ToString());
                bAddExistingBOM = true;
                return 1;
            }

            // A -1 from GetDate stops the save before anything is written; otherwise the server's
            // time, not the workstation's, stamps the new row.
            if (oTools.GetDate(ref sServerDate, ref sDateFormat) == -1)
                throw new Exception(WMsg.MsgManager.GetMessage("M_1793"));
            DateTime dtNow = DateTime.Now;
            DateTime.TryParse(sServerDate, out dtNow);

            // Empty rows of BOM_HDR and BOM_PLANT give the new rows their columns; they go in as
            // data through BulkCopy.
            sSql = new string[2];
            // WHERE 1=0 returns no rows but the full column set, so SetValue can see each column's
            // type and skip any column the table lacks.
            sSql[0] = "*,SELECT * FROM BOM_HDR WHERE 1=0";
            sSql[1] = "*,SELECT * FROM BOM_PLANT WHERE 1=0";
            if (oTools.GetData(oTools.Native, sSql, ref oDsNew, ref sErr) != 1)
                throw new Exception(sErr);

            // The new ID is drawn from the NEXT_BOM_ID counter before the transaction starts; a
            // failure, or an ID of 0 or less, stops the save with message M_16003.
            if (CAccessGateway.GetNextID("NEXT_BOM_ID", "SYS_COUNTERS", ref iNewBOMId, ref sErr) == CEnum.ReturnCodes.FAILURE || iNewBOMId <= 0)
                throw new Exception(WMsg.MsgManager.GetMessage("M_16003") + sErr);

            // This is 0 when no revision series was chosen, and both INT_REV_NO and
            // INT_REV_NO_INDEX are then written as 0.
            int iIntRevNo = FirstRevision(iRevSeriesId);

            DataRow oDrHdr = oDsNew.Tables[0].NewRow();
            SetValue(oDrHdr, "BOM_ID", iNewBOMId);
            SetValue(oDrHdr, "PARENT_PART_ID", iPartID);
            SetValue(oDrHdr, "BOM_USAGE_ID", iUsageId);
            SetValue(oDrHdr, "BOM_ALT", iTypeNo);
            SetValue(oDrHdr, "IS_VARIANT", iVariant);
            // Optional columns (group, revision series, UOM and standard BOM) stay unset when
            // empty rather than being written as 0.
            if (iGroupId > 0) SetValue(oDrHdr, "BOM_GROUP_ID", iGroupId);
            SetValue(oDrHdr, "BOM_CATEGORY_ID", (int)eBOMCategory);
            SetValue(oDrHdr, "BOM_STATUS", 0);
            if (iRevSeriesId > 0) SetValue(oDrHdr, "REV_SERIES_ID", iRevSeriesId);
            if (sBOMUOMCode != string.Empty) SetValue(oDrHdr, "UOM_CODE", sBOMUOMCode);
            SetValue(oDrHdr, "INT_REV_NO", iIntRevNo);
            SetValue(oDrHdr, "INT_REV_NO_INDEX", iIntRevNo);
            SetValue(oDrHdr, "QTY", Convert.ToInt32(nudBaseQty.Value));
            SetValue(oDrHdr, "REMARKS", txtRemarks.Text.Trim());
            // VALID_FROM gets the server date at midnight, while CREATED_ON gets the full server
            // time.
            SetValue(oDrHdr, "VALID_FROM", dtNow.Date);
            SetValue(oDrHdr, "CREATED_BY", oTools.LoginName);
            SetValue(oDrHdr, "CREATED_ON", dtNow);
            SetValue(oDrHdr, "IS_UNDER_REV", 0);
            SetValue(oDrHdr, "PLANT_ID", oTools.miPlantID);
            SetValue(oDrHdr, "BOM_ERP_STATUS", 0);
            // The standard BOM link is written only for a material BOM with a positive
            // StandardBOMID.
            if (bGenerateMaterialBOM && iStandardBOMID > 0) SetValue(oDrHdr, "STD_BOM_ID", iStandardBOMID);
            oDsNew.Tables[0].Rows.Add(oDrHdr);

            // One BOM_PLANT row ties the new BOM to the current plant, the same plant that is
            // written into the header.
            DataRow oDrPlant = oDsNew.Tables[1].NewRow();
            SetValue(oDrPlant, "BOM_ID", iNewBOMId);
            SetValue(oDrPlant, "PLANT_ID", oTools.miPlantID);
            SetValue(oDrPlant, "EXTEND_ASSIGN", 0);
            oDsNew.Tables[1].Rows.Add(oDrPlant);

            try
            {
                // bTransaction is true only between a successful begin and the commit, so the
                // catch rolls back only then and rethrows the original error.
                if (oTools.DBTransaction("B", ref sErr) == -1) throw new Exception(sErr);
                bTransaction = true;

                DataSet oDsHdr = new DataSet();
                DataTable oDtHdr = oDsNew.Tables[0];
                // A DataTable can belong to only one DataSet, so the header table is moved into
                // its own set. After that oDsNew holds only BOM_PLANT, each BulkCopy writes one
                // table, and the header goes in before the plant row that carries the same BOM_ID.
                oDsNew.Tables.Remove(oDtHdr);
                oDsHdr.Tables.Add(oDtHdr);
                if (oTools.BulkCopy(oDsHdr, new string[1], new string[1], "BOM_HDR", ref sErr) == -1) throw new Exception(sErr);
                if (oTools.BulkCopy(oDsNew, new string[1], new string[1], "BOM_PLANT", ref sErr) == -1) throw new Exception(sErr);

                if (oTools.DBTransaction("C", ref sErr) == -1) throw new Exception(sErr);
                bTransaction = false;
            }
            catch
            {
                if (bTransaction)
                {
                    string sRollBackErr = string.Empty;
                    // Any rollback error is ignored, so the exception that is rethrown is always
                    // the original one.
                    oTools.DBTransaction("R", ref sRollBackErr);
                }
                throw;
            }

            // Items of this part in other BOMs now point to the new BOM.
            string[] sLink = new string[] { "UPDATE_CHILD_BOMID @p0, @p1, @p2, @p3, @p4, @p5, @p6" };
            string[] sLinkErr = new string[1];
            sErr = string.Empty;
            // This runs after the commit, outside the transaction, and its result is not checked,
            // so the new BOM is returned whatever the relink reports. When no group was chosen,
            // null is passed for the group.
            oTools.ExecuteSQL(oTools.Native, sLink, new object[] { iVariant, iTypeNo, iUsageId, iGroupId > 0 ? (object)iGroupId : null, iNewBOMId, oTools.miPlantID, iPartID }, ref sLinkErr, ref sErr);

            iBOM_iD = iNewBOMId;
            bAddExistingBOM = false;
            return 1;
        }

        /// <summary>
        /// Saves the changed usage, group, base quantity and remarks of the BOM CurrentBOMID.
        /// Returns 1 when saved.
        /// </summary>
        private int ModifyBOM()
        {
            string[] sSql = new string[1];
            string[] sResult = new string[1];
            string sErr = string.Empty;
            string sServerDate = string.Empty;
            string sDateFormat = string.Empty;
            int iUsageId = SelectedValue(cboUsage);
            int iGroupId = SelectedValue(cboGroup);

            // With no BOM to change it returns 0 without a message, and the dialog stays open.
            if (iCurrentBOMID <= 0) return 0;
            if (iUsageId <= 0)
            {
                MessageBox.Show(WMsg.MsgManager.GetMessage("M_2398"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            if (oTools.GetDate(ref sServerDate, ref sDateFormat) == -1)
                throw new Exception(WMsg.MsgManager.GetMessage("M_1793"));
            DateTime dtNow = DateTime.Now;
            DateTime.TryParse(sServerDate, out dtNow);

            // The edit time is kept to the minute.
            sSql[0] = "UPDATE BOM_HDR SET BOM_USAGE_ID = @p0, BOM_GROUP_ID = @p1, QTY = @p2, REMARKS = @p3, LAST_EDITED_BY = @p4, LAST_EDITED_ON = @p5 WHERE BOM_ID = @p6";
            // Subtracting Ticks modulo TicksPerMinute drops the seconds and fractions, so
            // 14:05:42.300 becomes 14:05:00. A missing group is written as null, which clears any
            // earlier group.
            object[] oValues = { iUsageId, iGroupId > 0 ? (object)iGroupId : null, Convert.ToInt32(nudBaseQty.Value), txtRemarks.Text.Trim(), oTools.LoginName,
                                 dtNow.AddTicks(-(dtNow.Ticks % TimeSpan.TicksPerMinute)), iCurrentBOMID };
            // Only usage, group, base quantity, remarks and the edit stamp change; part, type,
            // number and revision series stay as they were stored.
            if (oTools.ExecuteSQL(oTools.Native, sSql, oValues, ref sResult, ref sErr) == -1)
                throw new Exception(sErr);

            iBOM_iD = iCurrentBOMID;
            return 1;
        }

        /// <summary>
        /// The first internal revision of a revision series, 0 without one.
        /// </summary>
        private int FirstRevision(int iRevSeriesId)
        {
            string[] sSql = new string[1];
            string sErr = string.Empty;
            DataSet oDsRev = new DataSet();
            int iRev = 0;
            // No series gives 0 without a query. A failed query or an empty series also gives 0,
            // since MIN over no rows is null and the parse fails.
            if (iRevSeriesId <= 0) return 0;
            sSql[0] = "*,SELECT MIN(INTERNAL_REV_NO) AS FIRST_REV FROM REV_SERIES_DTL_MSTR WHERE REV_SERIES_ID = @p0";
            if (oTools.GetData(oTools.Native, sSql, new object[] { iRevSeriesId }, ref oDsRev, ref sErr) == 1 && oDsRev.Tables.Count > 0 && oDsRev.Tables[0].Rows.Count > 0)
                int.TryParse(oDsRev.Tables[0].Rows[0][0].ToString(), out iRev);
            return iRev;
        }

        /// <summary>
        /// The next free alternate or variant number of the part and usage.
        /// </summary>
        private int NextTypeNo(bool bVariant)
        {
            string[] sSql = new string[1];
            string sErr = string.Empty;
            DataSet oDsMax = new DataSet();
            int iMax = 0;
            // Without a part there is nothing to count, so numbering starts at 1.
            if (iPartID <= 0) return 1;
            // The usage filter is added only for a known usage; otherwise the maximum is taken
            // over every usage of the part. With 1 and 3 in use the result is 4; with none, MAX is
            // null, the parse gives 0, and the result is 1.
            sSql[0] = "*,SELECT MAX(BOM_ALT) AS MAX_ALT FROM BOM_HDR WHERE PARENT_PART_ID = @p0 AND IS_VARIANT = @p1" + (iBomUsageID > 0 ? " AND BOM_USAGE_ID = @p2" : "");
            if (oTools.GetData(oTools.Native, sSql, new object[] { iPartID, bVariant ? 1 : 0, iBomUsageID }, ref oDsMax, ref sErr) == 1 && oDsMax.Tables.Count > 0 && oDsMax.Tables[0].Rows.Count > 0)
                int.TryParse(oDsMax.Tables[0].Rows[0][0].ToString(), out iMax);
            return iMax + 1;
        }

        /// <summary>
        /// Sets a column the table has, converting to the column's type.
        /// </summary>
        private static void SetValue(DataRow oDr, string sColumn, object oValue)
        {
            // Columns the table lacks are skipped without error, so the same routine fills both
            // header and plant rows, whatever columns each schema has.
            if (!oDr.Table.Columns.Contains(sColumn)) return;
            Type oType = oDr.Table.Columns[sColumn].DataType;
            // A DateTime going into a string column is written as "yyyy/MM/dd HH:mm". A value of
            // any other mismatched type is converted with the invariant culture; for example, the
            // int 0 for BOM_STATUS would become (byte)0 in a Byte column.
            if (oValue == null || oValue == DBNull.Value)
                oDr[sColumn] = DBNull.Value;
            else if (oType == typeof(string) || oType.IsInstanceOfType(oValue))
                oDr[sColumn] = oValue is DateTime && oType == typeof(string) ? ((DateTime)oValue).ToString("yyyy/MM/dd HH:mm") : oValue;
            else
                oDr[sColumn] = Convert.ChangeType(oValue, oType, System.Globalization.CultureInfo.InvariantCulture);
        }
        #endregion

        /// <summary>
        /// Shows the message as a warning, then logs the full exception text under this form's
        /// name. A failure while logging is swallowed, so it cannot replace the first error.
        /// </summary>
        private void ShowError(Exception err)
        {
            MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            try { oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM"); }
            catch { }
        }
    }
}
