/*
 * Shows the BOMs generated from one standard BOM in a read-only DevExpress tree list, and opens
 * the property values of the BOM the user double-clicks. StandardBOMId must be set before the form
 * loads. Load passes it to CBom.GetGeneratedBOMDetails and binds table 0, keyed on BOM_Id, to the
 * tree. Double-clicking a single selected node opens frmBOMPropertyValues modally with that node's
 * BOM ID, its category (Raw, otherwise Config) and the category key fetched from CBom.
 */
namespace BOM
{
	#region NameSpaces

    using System;
    using System.Data;    
    using System.Windows.Forms;
	using WBizLogics;    
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using WMsg;

	#endregion

	/// <summary>
	/// Summary description for frmViewGeneratedBOM.
	/// </summary>
	public class frmViewGeneratedBOM : System.Windows.Forms.Form
	{
		#region Windows Controls

		private System.Windows.Forms.GroupBox groupBox1;
		private DevExpress.XtraTreeList.TreeList xtlBOM;
		private System.Windows.Forms.Button btnCancel;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMid;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartId;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcParentPartno;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcParentPartDesc;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMType;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMTypeNo;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMUSage;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMgroup;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMStatus;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCreatedON;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCreatedBY;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcRevisionSeries;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcExtRevNo;
		private System.ComponentModel.IContainer components = null;
        #endregion

        #region Property

        /// <summary>
        /// Write-only and read once, by Load, so setting it after the form has loaded has no
        /// effect.
        /// </summary>
        public int StandardBOMId
        {
            set { iStandardBOMID = value; }
        }

        #endregion

        #region Constructor for Initialisation

        public frmViewGeneratedBOM(ref Shared.Tools roTools)
		{
			InitializeComponent();
			oTools = roTools;
		}

        #endregion

        #region Variables

        Shared.Tools oTools;
		private int iStandardBOMID = 0;
		/// <summary>
		/// Filled by GetGeneratedBOMDetails, and stays bound to the tree through the DefaultView of
		/// its first table.
		/// </summary>
		private DataSet oDsGeneratedBOM = new DataSet();

        #endregion

        #region Events

        /// <summary>
        /// Closes the form without a DialogResult, since the form has no other result.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void frmViewGeneratedBOM_Load(object sender, System.EventArgs e)
		{
            try
            {
                // Any exception here is reported and logged, and the form stays open with an empty
                // tree.
                FillGeneratedBOM(iStandardBOMID);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM"); }
                catch { };
            }
        }

		#endregion

		#region Generated BOM

		/// <summary>
		/// Leaves the tree empty when the call does not return OK or returns no rows, without
		/// showing sErrorDescription. When rows come back, the first node is focused, scrolled into
		/// view and selected.
		/// </summary>
		private void FillGeneratedBOM(int iBOMId)
		{
			CBom oBOM = new CBom();
			string sErrorDescription=string.Empty;
            try
            {
                if (oBOM.GetGeneratedBOMDetails(iBOMId, ref oDsGeneratedBOM, ref sErrorDescription) == CEnum.ReturnCodes.OK)
                {
                    if (oDsGeneratedBOM != null && oDsGeneratedBOM.Tables.Count > 0 && oDsGeneratedBOM.Tables[0].Rows.Count > 0)
                    {
                        // The key field is set before DataSource, so the tree builds its nodes
                        // with BOM_Id as their key.
                        xtlBOM.KeyFieldName = "BOM_Id";
                        xtlBOM.DataSource = oDsGeneratedBOM.Tables[0].DefaultView;

                        if (xtlBOM.Nodes.Count > 0)
                        {
                            xtlBOM.FocusedNode = xtlBOM.Nodes.FirstNode;
                            xtlBOM.MakeNodeVisible(xtlBOM.Nodes.FirstNode);
                            xtlBOM.Nodes.FirstNode.Selected = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM"); }
                catch { };
            }
            finally 
            {
                oBOM = null;
                sErrorDescription = null;
            }
		}

		#endregion 

		/// <summary>
		/// Returns without action on an empty tree or when the selection is not exactly one node.
		/// </summary>
		private void xtlBOM_DoubleClick(object sender, System.EventArgs e)
		{
			string sCategoryDesc=string.Empty;
			int icategoryGenID = 0;
            CBom oBOM = new CBom();
			try
			{
				if (xtlBOM.Nodes.Count == 0)
					return;

                if (xtlBOM.Selection.Count != 1)
					return;

				if (xtlBOM.Selection[0] != null)
					xtlBOM.MakeNodeVisible(xtlBOM.Selection[0]);

				frmBOMPropertyValues oBOMPropUI = new frmBOMPropertyValues(ref oTools);
				// BOM_ID is read as text from the node and converted, so a null or non-numeric
				// value throws and ends in the catch below.
				oBOMPropUI.BOM_ID = Convert.ToInt32((xtlBOM.Selection[0]["BOM_ID"]).ToString());
				oBOMPropUI.MaximizeBox = false;
				
                // Any BOM_CATEGORY_ID other than the Raw value is treated as Config.
                if (Convert.ToInt32((xtlBOM.Selection[0]["BOM_CATEGORY_ID"]).ToString()) == (int)CEnum.BOMCategory.Raw)
				{
					oBOMPropUI.BOMCategory = CEnum.BOMCategory.Raw;

                    // A return of -1 means the key was not fetched. sCategoryDesc then carries the
                    // text shown, and the property dialog is not opened.
                    if ((int)oBOM.GetBOMCategoryGenoKey(ref icategoryGenID, CEnum.BOMCategory.Raw, ref sCategoryDesc) == -1)
					{
                        MessageBox.Show(sCategoryDesc, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}

					oBOMPropUI.GenoKey = icategoryGenID;
				}
				else
				{					
					oBOMPropUI.BOMCategory = CEnum.BOMCategory.Config;

                    // The same check as the Raw branch, made with the Config category.
                    if ((int)oBOM.GetBOMCategoryGenoKey(ref icategoryGenID, CEnum.BOMCategory.Config, ref sCategoryDesc) == -1)
					{
                        MessageBox.Show(sCategoryDesc, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}

					oBOMPropUI.GenoKey = icategoryGenID;
				}
				
                // Shown modally; the tree is not reloaded after it closes.
                oBOMPropUI.ShowDialog();

			}
			catch(Exception ex)
			{
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM"); }
                catch { };
			}
            finally
            {
                sCategoryDesc = null;
            }
        }

        #region Windows Generated Code

		/// <summary>
		/// Disposes the designer container only when called with disposing true, then defers to the
		/// base form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmViewGeneratedBOM));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.xtlBOM = new DevExpress.XtraTreeList.TreeList();
            this.tlcBOMid = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcPartId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcParentPartno = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcParentPartDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcBOMType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcBOMTypeNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcBOMUSage = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcBOMgroup = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcBOMStatus = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcCreatedON = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcCreatedBY = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcRevisionSeries = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcExtRevNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.btnCancel = new System.Windows.Forms.Button();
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
            this.tlcBOMid,
            this.tlcPartId,
            this.tlcParentPartno,
            this.tlcParentPartDesc,
            this.tlcBOMType,
            this.tlcBOMTypeNo,
            this.tlcBOMUSage,
            this.tlcBOMgroup,
            this.tlcBOMStatus,
            this.tlcCreatedON,
            this.tlcCreatedBY,
            this.tlcRevisionSeries,
            this.tlcExtRevNo});
            resources.ApplyResources(this.xtlBOM, "xtlBOM");
            this.xtlBOM.Name = "xtlBOM";
            this.xtlBOM.OptionsMenu.EnableColumnMenu = false;
            this.xtlBOM.OptionsMenu.EnableFooterMenu = false;
            this.xtlBOM.OptionsView.ShowRoot = false;
            this.xtlBOM.DoubleClick += new System.EventHandler(this.xtlBOM_DoubleClick);
            // 
            // tlcBOMid
            // 
            this.tlcBOMid.FieldName = "BOM_ID";
            this.tlcBOMid.Name = "tlcBOMid";
            // 
            // tlcPartId
            // 
            this.tlcPartId.FieldName = "PART_ID";
            this.tlcPartId.Name = "tlcPartId";
            // 
            // tlcParentPartno
            // 
            resources.ApplyResources(this.tlcParentPartno, "tlcParentPartno");
            this.tlcParentPartno.FieldName = "PART_NO";
            this.tlcParentPartno.Name = "tlcParentPartno";
            this.tlcParentPartno.OptionsColumn.AllowEdit = false;
            this.tlcParentPartno.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcParentPartno.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcParentPartDesc
            // 
            resources.ApplyResources(this.tlcParentPartDesc, "tlcParentPartDesc");
            this.tlcParentPartDesc.FieldName = "PART_DESC";
            this.tlcParentPartDesc.Name = "tlcParentPartDesc";
            this.tlcParentPartDesc.OptionsColumn.AllowEdit = false;
            this.tlcParentPartDesc.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcParentPartDesc.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcBOMType
            // 
            resources.ApplyResources(this.tlcBOMType, "tlcBOMType");
            this.tlcBOMType.FieldName = "BOM_TYPE";
            this.tlcBOMType.Name = "tlcBOMType";
            this.tlcBOMType.OptionsColumn.AllowEdit = false;
            this.tlcBOMType.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcBOMType.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcBOMTypeNo
            // 
            resources.ApplyResources(this.tlcBOMTypeNo, "tlcBOMTypeNo");
            this.tlcBOMTypeNo.FieldName = "BOM_ALT";
            this.tlcBOMTypeNo.Name = "tlcBOMTypeNo";
            this.tlcBOMTypeNo.OptionsColumn.AllowEdit = false;
            this.tlcBOMTypeNo.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcBOMTypeNo.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcBOMUSage
            // 
            resources.ApplyResources(this.tlcBOMUSage, "tlcBOMUSage");
            this.tlcBOMUSage.FieldName = "BOM_USAGE";
            this.tlcBOMUSage.Name = "tlcBOMUSage";
            this.tlcBOMUSage.OptionsColumn.AllowEdit = false;
            this.tlcBOMUSage.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcBOMUSage.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcBOMgroup
            // 
            resources.ApplyResources(this.tlcBOMgroup, "tlcBOMgroup");
            this.tlcBOMgroup.FieldName = "BOM_GROUP";
            this.tlcBOMgroup.Name = "tlcBOMgroup";
            this.tlcBOMgroup.OptionsColumn.AllowEdit = false;
            this.tlcBOMgroup.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcBOMgroup.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcBOMStatus
            // 
            resources.ApplyResources(this.tlcBOMStatus, "tlcBOMStatus");
            this.tlcBOMStatus.FieldName = "BOM_STATUS_DESC";
            this.tlcBOMStatus.Name = "tlcBOMStatus";
            this.tlcBOMStatus.OptionsColumn.AllowEdit = false;
            this.tlcBOMStatus.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcBOMStatus.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcCreatedON
            // 
            resources.ApplyResources(this.tlcCreatedON, "tlcCreatedON");
            this.tlcCreatedON.FieldName = "CREATED_ON";
            this.tlcCreatedON.Name = "tlcCreatedON";
            this.tlcCreatedON.OptionsColumn.AllowEdit = false;
            this.tlcCreatedON.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcCreatedON.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcCreatedBY
            // 
            resources.ApplyResources(this.tlcCreatedBY, "tlcCreatedBY");
            this.tlcCreatedBY.FieldName = "CREATED_BY";
            this.tlcCreatedBY.Name = "tlcCreatedBY";
            this.tlcCreatedBY.OptionsColumn.AllowEdit = false;
            this.tlcCreatedBY.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcCreatedBY.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcRevisionSeries
            // 
            resources.ApplyResources(this.tlcRevisionSeries, "tlcRevisionSeries");
            this.tlcRevisionSeries.FieldName = "REV_SERIES_DESCR";
            this.tlcRevisionSeries.Name = "tlcRevisionSeries";
            this.tlcRevisionSeries.OptionsColumn.AllowEdit = false;
            this.tlcRevisionSeries.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcRevisionSeries.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcExtRevNo
            // 
            resources.ApplyResources(this.tlcExtRevNo, "tlcExtRevNo");
            this.tlcExtRevNo.FieldName = "EXTERNAL_REV_NO";
            this.tlcExtRevNo.Name = "tlcExtRevNo";
            this.tlcExtRevNo.OptionsColumn.AllowEdit = false;
            this.tlcExtRevNo.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcExtRevNo.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmViewGeneratedBOM
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmViewGeneratedBOM";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmViewGeneratedBOM_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlBOM)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        #endregion
    }
}
