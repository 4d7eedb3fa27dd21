/*
 * Shows the deleted rows of one bill of materials in a read-only tree list. The caller passes in a
 * shared Tools object and sets BOMID before the form loads. On Load, FillDeletedITems asks the
 * business layer for rows matching IS_DELETED=1 and the BOM id, then binds the first returned
 * table's default view to the tree. Any exception is shown in a message box and logged, and a
 * failure while logging is swallowed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Shared;


namespace BOM
{
	/// <summary>
	/// Summary description for frmDeletedItems.
	/// </summary>
	public class frmDeletedItems : System.Windows.Forms.Form
	{
        private Tools oTools;

        /// <summary>
        /// Stays 0 unless BOMID is set, so the query would then filter on BOM_ID =0.
        /// </summary>
        private int iBOMid = 0;

        private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnClose;
        /// <summary>
        /// Starts with no tables, so the first FillDeletedITems call fetches data; the business
        /// call fills it by ref.
        /// </summary>
        private DataSet oDsDeletedItems = new DataSet();
        private DevExpress.XtraTreeList.TreeList xtlBOM;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcItemNODesc;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSubItemNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcItemCategory;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartNumber;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartDescription;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartGenealogy;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcQty;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartUOM;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcItemNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcItemID;
        /// <summary>
        /// Error text buffer that the business call fills by ref; it is cleared before each call
        /// and never displayed.
        /// </summary>
        private string sErr = string.Empty;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public frmDeletedItems(ref Tools roTools)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            this.oTools = roTools;
		}

        /// <summary>
        /// Write-only, and it must be set before the form loads, because the query is built from it
        /// in Load.
        /// </summary>
        public int BOMID
        {
            set
            {
                this.iBOMid = value;
            }
        }

        /// <summary>
        /// Shows a status message and the wait cursor before loading; the finally block resets both
        /// even when the fill throws.
        /// </summary>
        private void frmDeletedItems_Load(object sender, System.EventArgs e)
        {
            try
            {
                this.oTools.Msg("Reading BOM details...");
                Cursor.Current = Cursors.WaitCursor;
                WidowsXP.XPVisualize(this);
                FillDeletedITems();
               
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // Logging has its own try so that a logging failure does not escape the Load
                // handler.
                try
                {
                    this.oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch
                {

                }
            }
            finally
            {
                this.oTools.Msg();
                Cursor.Current = Cursors.Default;
            }
        }

        private void FillDeletedITems()
        {
            WBizLogics.CBom oCBOM = new WBizLogics.CBom();
            try
            {
                // Fetches only while the dataset has no tables, so later calls reuse the cached
                // rows; for example, iBOMid 42 gives the filter " IS_DELETED=1 AND BD.BOM_ID =42".
                if (this.oDsDeletedItems == null || this.oDsDeletedItems.Tables.Count == 0)
                {
                    this.sErr = string.Empty;
                    if (oCBOM.GetSelectedBOMDetails(" IS_DELETED=1 AND BD.BOM_ID =" + this.iBOMid, ref this.oDsDeletedItems, ref this.sErr) != WBizLogics.CEnum.ReturnCodes.SUCCESS)
                    {
                        // On any return code other than SUCCESS, shows a warning and returns
                        // without binding.
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_5957"), this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }    
                }
                
                // Checked again because a successful call can still leave the dataset without
                // tables.
                if (this.oDsDeletedItems != null && this.oDsDeletedItems.Tables.Count > 0)
                {
                    
                    this.xtlBOM.KeyFieldName = "ITEM_Id";

                    // After the next statement, ITEM_NO holds the length of SUB_ITEM_NO (for
                    // example, "1.2" gives 3), so rows order by that length first and then by
                    // SUB_ITEM_NO.
                    this.oDsDeletedItems.Tables[0].DefaultView.Sort = "ITEM_NO,SUB_ITEM_NO"; ;

                    //to sort the items according to the level
                    this.oDsDeletedItems.Tables[0].Columns["ITEM_NO"].Expression = "Len(SUB_ITEM_NO)";

                    // Binds the sorted view rather than the table, so the tree follows the view's
                    // order.
                    this.xtlBOM.DataSource = this.oDsDeletedItems.Tables[0].DefaultView;

                    // An empty result leaves no node to select.
                    if (this.xtlBOM.Nodes.FirstNode != null)
                        this.xtlBOM.Nodes.FirstNode.Selected = true;
                }
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                try
                {
                    this.oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch
                {

                }
            }
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDeletedItems));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.xtlBOM = new DevExpress.XtraTreeList.TreeList();
            this.tlcItemNODesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcSubItemNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcItemCategory = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcPartNumber = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcPartDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcPartGenealogy = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcQty = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcPartUOM = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcItemNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcItemID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.btnClose = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlBOM)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.xtlBOM);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // xtlBOM
            // 
            this.xtlBOM.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcItemNODesc,
            this.tlcSubItemNo,
            this.tlcItemCategory,
            this.tlcPartNumber,
            this.tlcPartDescription,
            this.tlcPartGenealogy,
            this.tlcQty,
            this.tlcPartUOM,
            this.tlcItemNo,
            this.tlcItemID});
            resources.ApplyResources(this.xtlBOM, "xtlBOM");
            this.xtlBOM.Name = "xtlBOM";
            this.xtlBOM.OptionsMenu.EnableColumnMenu = false;
            this.xtlBOM.OptionsMenu.EnableFooterMenu = false;
            this.xtlBOM.OptionsView.ShowRoot = false;
            // 
            // tlcItemNODesc
            // 
            resources.ApplyResources(this.tlcItemNODesc, "tlcItemNODesc");
            this.tlcItemNODesc.FieldName = "ITEM_NO_DESC";
            this.tlcItemNODesc.Name = "tlcItemNODesc";
            this.tlcItemNODesc.OptionsColumn.AllowEdit = false;
            this.tlcItemNODesc.OptionsColumn.AllowMove = false;
            this.tlcItemNODesc.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcItemNODesc.OptionsColumn.AllowSort = false;
            this.tlcItemNODesc.OptionsColumn.ShowInCustomizationForm = false;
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
            // tlcItemCategory
            // 
            resources.ApplyResources(this.tlcItemCategory, "tlcItemCategory");
            this.tlcItemCategory.FieldName = "ITEM_CATEGORY_DESC";
            this.tlcItemCategory.Name = "tlcItemCategory";
            this.tlcItemCategory.OptionsColumn.AllowEdit = false;
            this.tlcItemCategory.OptionsColumn.AllowMove = false;
            this.tlcItemCategory.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcItemCategory.OptionsColumn.AllowSort = false;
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
            // tlcPartGenealogy
            // 
            resources.ApplyResources(this.tlcPartGenealogy, "tlcPartGenealogy");
            this.tlcPartGenealogy.FieldName = "GENEALOGY_STRING";
            this.tlcPartGenealogy.Name = "tlcPartGenealogy";
            this.tlcPartGenealogy.OptionsColumn.AllowEdit = false;
            this.tlcPartGenealogy.OptionsColumn.AllowMove = false;
            this.tlcPartGenealogy.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcPartGenealogy.OptionsColumn.AllowSort = false;
            // 
            // tlcQty
            // 
            resources.ApplyResources(this.tlcQty, "tlcQty");
            this.tlcQty.FieldName = "BASE_QTY";
            this.tlcQty.Name = "tlcQty";
            this.tlcQty.OptionsColumn.AllowEdit = false;
            this.tlcQty.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcQty.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcPartUOM
            // 
            resources.ApplyResources(this.tlcPartUOM, "tlcPartUOM");
            this.tlcPartUOM.FieldName = "BASE_UOM_CODE";
            this.tlcPartUOM.Name = "tlcPartUOM";
            this.tlcPartUOM.OptionsColumn.AllowEdit = false;
            this.tlcPartUOM.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcPartUOM.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcItemNo
            // 
            this.tlcItemNo.FieldName = "ITEM_NO";
            this.tlcItemNo.Name = "tlcItemNo";
            // 
            // tlcItemID
            // 
            this.tlcItemID.FieldName = "ITEM_ID";
            this.tlcItemID.Name = "tlcItemID";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmDeletedItems
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDeletedItems";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmDeletedItems_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlBOM)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        
	}
}
