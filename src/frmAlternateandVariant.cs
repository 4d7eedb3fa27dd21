/*
 * Shows the alternate and variant BOMs of a parent part as an unbound tree with an ALTERNATE root
 * and a VARIANT root, and lets the user add one or open one. The caller sets ParentPartID,
 * BOMGroupID, ParentBOMID and optionally BOMHeader before showing the form. Load calls
 * ShowAlternateAndVariant, which rebuilds the tree from tables 0 and 1 of
 * CBom.GetAlternatesVariants. The Add menu item first passes an extended-object check, then
 * CreateAlernateVariant loads the BOM header if none was given, opens frmNewBOM and rebuilds the
 * tree. View opens the BOM explorer for the selected row's BOM id, in a mode chosen from the last
 * cached view.
 */
using System;
using System.Data;
using System.Windows.Forms;
using WMsg;
using WSecurity;
using Tools = Shared.Tools;
using Shared;
using WBizLogics;
using System.ComponentModel;
using DevExpress.XtraTreeList.Nodes;
namespace BOM
    {
    /// <summary>
    /// This form is used to show alternates and variants.
    /// </summary>
    public class frmAlternateandVariant : System.Windows.Forms.Form
        {
        #region Declarations

        /// <summary>
        /// Both roots are recreated on every refresh, and each fetched row is appended under one of
        /// them.
        /// </summary>
        private DevExpress.XtraTreeList.Nodes.TreeListNode oNode_Alternate;
        private DevExpress.XtraTreeList.Nodes.TreeListNode oNode_Variant;
        /// <summary>
        /// Used as given when it has rows; when it is null or empty, CreateAlernateVariant fills it
        /// from the database, and later adds reuse the loaded header.
        /// </summary>
        private DataSet oDsBomHdr = new DataSet();
        private WBizLogics.CEnum.BOMCategory eBOMCategory = WBizLogics.CEnum.BOMCategory.NONE;
        private DataSet oDsAlternatesVariants = new DataSet();
        private Shared.Tools oTools;

        /// <summary>
        /// Column indices for GetValue reads. They follow both the order of the columns added in
        /// InitializeComponent and the slots of the seven-value array in ShowAlternateAndVariant,
        /// so changing either order breaks every read.
        /// </summary>
        private const int iXTL_PartID = 0;
        private const int iXTL_PartNo = 1;
        private const int iXTL_AtlVarNo = 2;
        private const int iXTL_BOMUSage = 3;
        private const int iXTL_BOMGroup = 4;
        /// <summary>
        /// This slot holds 0 on the ALTERNATE root and its rows, and 1 on the VARIANT root and its
        /// rows.
        /// </summary>
        private const int iXTL_IsVariant = 5;
        /// <summary>
        /// This slot is an empty string on the two root nodes, which is what tsmView_Click checks
        /// to skip them.
        /// </summary>
        private const int iXTL_BomId = 6;

        private int iParentPartID = 0;
        private int iBOMGroupID = 0;
        private int iGenoKey = 0;
        private int iParentBOMId = 0;
        /// <summary>
        /// Only CEnum.Action.View changes behaviour here, by disabling Add when the context menu
        /// opens.
        /// </summary>
        private CEnum.Action eAction = CEnum.Action.View;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnClose;
        private DevExpress.XtraTreeList.TreeList xtlAltVar;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPart_ID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartNumber;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcAltVarNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMGroup;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOmUsage;
        private System.Windows.Forms.ContextMenuStrip cmnuAV;
        private System.Windows.Forms.ToolStripMenuItem tsmAddAD;
        private System.Windows.Forms.ToolStripMenuItem tsmRemoveAD;
        private System.Windows.Forms.ToolStripMenuItem tsmView;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcIsVariant;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMID;
        private System.ComponentModel.IContainer components = null;
        #endregion
        #region Properties
        public DataSet BOMHeader
            {
            // If this is left unset or holds no rows, CreateAlernateVariant queries the header
            // itself.
            set
                {
                oDsBomHdr = value;
                }
            }
        /// <summary>
        /// Set/Get The ParentPartID.
        /// </summary>
        public int ParentPartID
            {
            // Passed, together with BOMGroupID, to GetAlternatesVariants on every refresh, so set
            // it before the form loads.
            set
                {
                iParentPartID = value;
                }
            }
        /// <summary>
        /// Set/Get The BOM Group ID.
        /// </summary>
        public int BOMGroupID
            {
            // A value below 1 blocks adding an alternate; variants are not checked against it.
            set
                {
                iBOMGroupID = value;
                }
            }
        /// <summary>
        /// Set/Get The Parent Bom ID.
        /// </summary>
        public int ParentBOMID
            {
            // Used in the header query, in the extended-object check before Add, and handed to
            // frmNewBOM as its parent BOM.
            set
                {
                iParentBOMId = value;
                }
            }
        #endregion Properties
        /// <summary>
        /// This is requried to create an instance for this class.
        /// </summary>
        public frmAlternateandVariant(WBizLogics.CEnum.BOMCategory eBOMCate, int viGenoKey, CEnum.Action rAction, ref Tools roTools)
            {
            InitializeComponent();
            oTools = roTools;
            // The category goes into the header query and is handed on to frmNewBOM and the
            // explorer forms.
            eBOMCategory = eBOMCate;
            iGenoKey = viGenoKey;
            eAction = rAction;
            }
        /// <summary>
        ///The form load event.
        /// </summary>
        private void frmAlternateandVariant_Load(object sender, System.EventArgs e)
            {
            ShowAlternateAndVariant();
            }

        /// <summary>
        ///The CreateAlernateVariant Function.
        /// </summary>
        private void CreateAlernateVariant()
            {
            int iIsVariant = 0;
            string strCondition = string.Empty;
            CBom oBom = new CBom();
            string strMessage = string.Empty;
            bool IsVariant = false;
            try
                {
                // Queries only when no header rows are held. For example, a category with value 2
                // and a parent BOM 15 build the condition " BOM_CATEGORY_ID =2 AND BOM_ID =15".
                if (oDsBomHdr == null || oDsBomHdr.Tables.Count == 0 || oDsBomHdr.Tables[0].Rows.Count == 0)
                    {
                    strCondition = " BOM_CATEGORY_ID =" + (int)eBOMCategory + " AND BOM_ID =" + iParentBOMId;
                    if (oBom.GetBOMHdrDetails(strCondition, "", ref oDsBomHdr, ref strMessage) != CEnum.ReturnCodes.OK)
                        {
                        // A failed lookup shows message M_1327 and returns without opening
                        // anything.
                        MessageBox.Show(MsgManager.GetMessage("M_1327"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                        }
                    }
                // Checked again because a successful query can still return no rows; in that case
                // the method does nothing and shows no message.
                if (oDsBomHdr != null && oDsBomHdr.Tables.Count > 0 && oDsBomHdr.Tables[0].Rows.Count > 0)
                    {
                    // Reads the variant flag of the first selected node. A root and the rows under
                    // it carry the same flag, so clicking on either a group or one of its rows
                    // picks the same kind of BOM to create.
                    iIsVariant = Convert.ToInt32(xtlAltVar.Selection[0].GetValue(iXTL_IsVariant).ToString());
                    IsVariant = (iIsVariant != 0) ? true : false;
                    if (!IsVariant)
                        {
                        // Alternates need a BOM group id of at least 1; variants skip this check.
                        if (iBOMGroupID < 1)
                            {
                            MessageBox.Show(MsgManager.GetMessage("M_427"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                            }
                        }
                    frmNewBOM FNB = new frmNewBOM(ref oTools, iGenoKey, eBOMCategory, IsVariant,true, CEnum.Action.Add, oDsBomHdr);
                    FNB.StartPosition = FormStartPosition.CenterScreen;
                    FNB.ParentBOMID = iParentBOMId;
                    // For a variant, the new BOM takes the descriptions and geno key from the
                    // first header row; an empty GENO_KEY makes int.Parse throw, which lands in
                    // the catch below.
                    if (IsVariant)
                        {
                        FNB.PartDesc = oDsBomHdr.Tables[0].Rows[0]["PART_DESC"].ToString();
                        FNB.PartLongDesc = oDsBomHdr.Tables[0].Rows[0]["PART_LONG_DESC"].ToString();
                        FNB.PartGenoKey = int.Parse(oDsBomHdr.Tables[0].Rows[0]["GENO_KEY"].ToString());
                        }
                    // The dialog is modal, so the tree is rebuilt only after it closes, which
                    // shows any BOM it created.
                    FNB.ShowDialog();
                    FNB.Dispose();
                    ShowAlternateAndVariant();
                    }
                }
            catch (Exception ex)
                {
                // The error is shown to the user before logging, and a failure inside the logger
                // is ignored.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                    {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                    }
                catch { }
                }
            }
        /// <summary>
        ///The ShowAlternateAndVariant Function.
        /// </summary>
        private void ShowAlternateAndVariant()
            {
            CBom oBom = new CBom();
            string strMessage = string.Empty;
            object[] ArrAV = new object[7];
            try
                {
                // Clearing first means repeated calls rebuild the tree instead of adding duplicate
                // roots.
                xtlAltVar.Nodes.Clear();
                // All seven slots are blanked so the root nodes show empty cells, and the BOM id
                // slot is blank for the View check. The same array is overwritten before each
                // AppendNode call.
                ArrAV[0] = "";
                ArrAV[1] = "";
                ArrAV[2] = "";
                ArrAV[3] = "";
                ArrAV[4] = "";
                ArrAV[5] = "";
                ArrAV[6] = "";
                ArrAV[1] = "ALTERNATE";
                ArrAV[5] = 0;
                oNode_Alternate = xtlAltVar.AppendNode(ArrAV, null);
                ArrAV[1] = "VARIANT";
                ArrAV[5] = 1;
                oNode_Variant = xtlAltVar.AppendNode(ArrAV, null);
                // Any return code other than OK leaves only the two empty roots and shows no
                // message.
                if (oBom.GetAlternatesVariants(iParentPartID, iBOMGroupID, ref oDsAlternatesVariants, ref strMessage) == CEnum.ReturnCodes.OK)
                    {
                    // Table 0 holds alternates and table 1 holds variants; the code expects both
                    // tables to be present.
                    if (oDsAlternatesVariants.Tables[0].Rows.Count > 0)
                        {
                        foreach (DataRow dr in oDsAlternatesVariants.Tables[0].Rows)
                            {
                            // The first slot takes PARENT_PART_ID from each row.
                            ArrAV[0] = dr["PARENT_PART_ID"].ToString();
                            ArrAV[1] = dr["PART_NO"].ToString();
                            ArrAV[2] = dr["BOM_ALT"].ToString();
                            ArrAV[3] = dr["BOM_USAGE"].ToString();
                            ArrAV[4] = dr["BOM_GROUP"].ToString();
                            // Marks the row as an alternate, matching its root.
                            ArrAV[5] = 0;
                            ArrAV[6] = dr["BOM_ID"].ToString();
                            xtlAltVar.AppendNode(ArrAV, oNode_Alternate);
                            }
                        }
                    if (oDsAlternatesVariants.Tables[1].Rows.Count > 0)
                        {
                        foreach (DataRow dr in oDsAlternatesVariants.Tables[1].Rows)
                            {
                            ArrAV[0] = dr["PARENT_PART_ID"].ToString();
                            ArrAV[1] = dr["PART_NO"].ToString();
                            ArrAV[2] = dr["BOM_ALT"].ToString();
                            ArrAV[3] = dr["BOM_USAGE"].ToString();
                            ArrAV[4] = dr["BOM_GROUP"].ToString();
                            // Marks the row as a variant, matching its root.
                            ArrAV[5] = 1;
                            ArrAV[6] = dr["BOM_ID"].ToString();
                            xtlAltVar.AppendNode(ArrAV, oNode_Variant);
                            }
                        }

                    }

                }
            catch (Exception ex)
                {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                    {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                    }
                catch { }
                }
            }

        /// <summary>
        ///The ShowBOMExplorer Function.
        /// </summary>
        private void ShowBOMExplorer(int viParentBOMID)
            {
            int iType = 0;
            string StrCaption = string.Empty;
            int iReturn = -1;

            try
                {
                BOMUtilities objBomUtilitiees = new BOMUtilities(ref oTools);
                // A return of 1 means success; any other value means StrCaption holds error text,
                // which is thrown and shown to the user.
                iReturn = objBomUtilitiees.GetLastCachedBOMView(ref iType, ref StrCaption);
                if (iReturn != 1)
                    {
                    throw new Exception(StrCaption);
                    }

                // The cached type selects the explorer mode: -1 gives mode 0, -2 gives 1, -3 gives
                // 2, and any other value gives 1, the same as -2.
                if (iType == -1)
                    {
                    frmBOMExplorerComprehensiveView oFrmBOMChangeVelocity = new frmBOMExplorerComprehensiveView(0, ref oTools);
                    oFrmBOMChangeVelocity.iParentBOMId = viParentBOMID;
                    oFrmBOMChangeVelocity.eBOMCategory = eBOMCategory;
                    oFrmBOMChangeVelocity.iGenoKey = iGenoKey;
                    oFrmBOMChangeVelocity.ShowDialog();
                    // Each explorer is modal and is disposed as soon as it closes.
                    oFrmBOMChangeVelocity.Dispose();
                    }
                else if (iType == -2)
                    {
                    frmBOMExplorerComprehensiveView oFrmBOMDiamAndMaterial = new frmBOMExplorerComprehensiveView(1, ref oTools);
                    oFrmBOMDiamAndMaterial.iParentBOMId = viParentBOMID;
                    oFrmBOMDiamAndMaterial.eBOMCategory = eBOMCategory;
                    oFrmBOMDiamAndMaterial.iGenoKey = iGenoKey;
                    oFrmBOMDiamAndMaterial.ShowDialog();
                    oFrmBOMDiamAndMaterial.Dispose();
                    }
                else if (iType == -3)
                    {
                    frmBOMExplorerComprehensiveView OFrmBOMDiamAndDest = new frmBOMExplorerComprehensiveView(2, ref oTools);
                    OFrmBOMDiamAndDest.iParentBOMId = viParentBOMID;
                    OFrmBOMDiamAndDest.eBOMCategory = eBOMCategory;
                    OFrmBOMDiamAndDest.iGenoKey = iGenoKey;
                    OFrmBOMDiamAndDest.ShowDialog();
                    OFrmBOMDiamAndDest.Dispose();
                    }
                else
                    {
                    frmBOMExplorerComprehensiveView OFrmBOMProcess = new frmBOMExplorerComprehensiveView(1, ref oTools);
                    OFrmBOMProcess.iParentBOMId = viParentBOMID;
                    OFrmBOMProcess.eBOMCategory = eBOMCategory;
                    OFrmBOMProcess.iGenoKey = iGenoKey;
                    OFrmBOMProcess.ShowDialog();
                    OFrmBOMProcess.Dispose();
                    }
                }
            catch (Exception ex)
                {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                    {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                    }
                catch { }
                }
            finally
                {
                }
            }

        /// <summary>
        ///The Click Event of a "ADD ALTERNATES AND VARIANTS" MenuItem.
        /// </summary>
        private void tsmAddAD_Click(object sender, System.EventArgs e)
            {
            Utilities.DocumentTools oDocumentTools = new Utilities.DocumentTools(ref oTools);
            string strErrorMsg = string.Empty;
            string strMessage = string.Empty;
            int retval = -1;
            try
                {
                // A result of -1 blocks the add.
                retval = oDocumentTools.CheckExtendedObjects((int)WBizLogics.CEnum.ObjectId.BOM, "Add Alternate & Variants to", iParentBOMId, ref strErrorMsg);
                if (retval == -1)
                    {
                    // The block message is the returned error text when there is one, otherwise
                    // M_5207. Throwing sends it to the shared catch, which shows it with a warning
                    // icon and logs it.
                    if (strErrorMsg.Length > 0)
                        {
                        strMessage = strErrorMsg;
                        throw new Exception(strMessage);
                        }
                    else
                        {
                        strMessage = MsgManager.GetMessage("M_5207");
                        throw new Exception(strMessage);
                        }
                    }
                // Any result other than -1 goes on to create the alternate or variant.
                this.CreateAlernateVariant();
                }
            catch (Exception ex)
                {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                    {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                    }
                catch { }
                }
           
            }

        /// <summary>
        ///The Click Event of a  "View" MenuItem.
        /// </summary>
        private void tsmView_Click(object sender, System.EventArgs e)
            {
            try
                {
                // Root nodes hold an empty BOM id, so View on a group header does nothing; for a
                // row, the id text is converted to an int.
                if (xtlAltVar.Selection[0].GetValue(iXTL_BomId).ToString() != "")
                    {
                    ShowBOMExplorer(Convert.ToInt32(xtlAltVar.Selection[0].GetValue(iXTL_BomId).ToString()));
                    }
                }
            catch (Exception ex)
                {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                    {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                    }
                catch { }
                }

           }

        /// <summary>
        ///The Click Event of a close Button.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
            {
            this.Close();
            }

        /// <summary>
        ///The Opening Event of a cmnuAV-Context Menu.
        /// </summary>
        private void cmnuAV_Opening(object sender, System.ComponentModel.CancelEventArgs e)
            {
            // eAction is fixed when the form is built, so in View mode the Add item stays disabled
            // for the life of the form; other actions leave it as designed.
            if (eAction == CEnum.Action.View)
                {
                tsmAddAD.Enabled = false;
                }
            }
        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
            {
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }
        
        /// <summary>
        /// Adds the seven tree columns in the index order used by the constants. The part id,
        /// variant flag and BOM id columns are given only a Name and are read by index. Other
        /// captions and layout come from the form's resources, and the context menu carries the
        /// Add, Remove and View items.
        /// </summary>
        private void InitializeComponent()
            {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAlternateandVariant));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.xtlAltVar = new DevExpress.XtraTreeList.TreeList();
            this.tlcPart_ID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcPartNumber = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcAltVarNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcBOmUsage = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcBOMGroup = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcIsVariant = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcBOMID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.cmnuAV = new System.Windows.Forms.ContextMenuStrip();
            this.tsmAddAD = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRemoveAD = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmView = new System.Windows.Forms.ToolStripMenuItem();
            this.btnClose = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlAltVar)).BeginInit();
            this.cmnuAV.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.xtlAltVar);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // xtlAltVar
            // 
            this.xtlAltVar.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcPart_ID,
            this.tlcPartNumber,
            this.tlcAltVarNo,
            this.tlcBOmUsage,
            this.tlcBOMGroup,
            this.tlcIsVariant,
            this.tlcBOMID});
            this.xtlAltVar.ContextMenuStrip = this.cmnuAV;
            resources.ApplyResources(this.xtlAltVar, "xtlAltVar");
            this.xtlAltVar.Name = "xtlAltVar";
            this.xtlAltVar.OptionsMenu.EnableColumnMenu = false;
            this.xtlAltVar.OptionsMenu.EnableFooterMenu = false;
            this.xtlAltVar.OptionsSelection.EnableAppearanceFocusedCell = false;
            // 
            // tlcPart_ID
            // 
            this.tlcPart_ID.Name = "tlcPart_ID";
            // 
            // tlcPartNumber
            // 
            this.tlcPartNumber.FieldName = "Type / Part Number";
            this.tlcPartNumber.Name = "tlcPartNumber";
            this.tlcPartNumber.OptionsColumn.AllowEdit = false;
            this.tlcPartNumber.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcPartNumber.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcPartNumber, "tlcPartNumber");
            // 
            // tlcAltVarNo
            // 
            this.tlcAltVarNo.FieldName = "BOM_ALT";
            this.tlcAltVarNo.Name = "tlcAltVarNo";
            this.tlcAltVarNo.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.tlcAltVarNo, "tlcAltVarNo");
            // 
            // tlcBOmUsage
            // 
            this.tlcBOmUsage.FieldName = "BOM Usage";
            this.tlcBOmUsage.Name = "tlcBOmUsage";
            this.tlcBOmUsage.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.tlcBOmUsage, "tlcBOmUsage");
            // 
            // tlcBOMGroup
            // 
            this.tlcBOMGroup.FieldName = "BOM Group";
            this.tlcBOMGroup.Name = "tlcBOMGroup";
            this.tlcBOMGroup.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.tlcBOMGroup, "tlcBOMGroup");
            // 
            // tlcIsVariant
            // 
            this.tlcIsVariant.Name = "tlcIsVariant";
            // 
            // tlcBOMID
            // 
            this.tlcBOMID.Name = "tlcBOMID";
            // 
            // cmnuAV
            // 
            this.cmnuAV.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmAddAD,
            this.tsmRemoveAD,
            this.tsmView});
            this.cmnuAV.Name = "cmnuRD";
            resources.ApplyResources(this.cmnuAV, "cmnuAV");
            this.cmnuAV.Opening += new System.ComponentModel.CancelEventHandler(this.cmnuAV_Opening);
            // 
            // tsmAddAD
            // 
            this.tsmAddAD.Name = "tsmAddAD";
            resources.ApplyResources(this.tsmAddAD, "tsmAddAD");
            this.tsmAddAD.Click += new System.EventHandler(this.tsmAddAD_Click);
            // 
            // tsmRemoveAD
            // 
            this.tsmRemoveAD.Name = "tsmRemoveAD";
            resources.ApplyResources(this.tsmRemoveAD, "tsmRemoveAD");
            // 
            // tsmView
            // 
            this.tsmView.Name = "tsmView";
            resources.ApplyResources(this.tsmView, "tsmView");
            this.tsmView.Click += new System.EventHandler(this.tsmView_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmAlternateandVariant
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAlternateandVariant";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmAlternateandVariant_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlAltVar)).EndInit();
            this.cmnuAV.ResumeLayout(false);
            this.ResumeLayout(false);
            }
        #endregion
        }
    }
