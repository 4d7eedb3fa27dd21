/*
 * Lets the user pick one substitute part for a given BOM part in a modal dialog and writes it into
 * a DataSet that the caller hands in through SubstituteParts. A part is chosen either from the
 * part search dialog (Browse) or by typing a part number and pressing Enter, which looks it up
 * through CPartMaster. Both paths fill the number and description and store the part ID in
 * txtPartNo.Tag. OK repeats the lookup, checks the pair with CBom.CheckIntegrity, then either
 * updates REMARKS on a row already in the list or adds a new row. Setting SubstitutePartID before
 * ShowDialog makes Load fill the fields from that row and lock the part number, so only the
 * remarks can be edited.
 */
namespace BOM
{
	#region Namespaces

    using System;
    using System.Data;
    using System.Windows.Forms;
    using WBizLogics;
    using WMsg;

	#endregion

	/// <summary>
	/// Summary description for frmSubstitutePart.
	/// </summary>
	public class frmSubstitutePart : System.Windows.Forms.Form
	{
		#region Windows Controls

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.TextBox txtRemarks;
		private System.Windows.Forms.TextBox txtPartDesc;
		private System.Windows.Forms.TextBox txtPartNo;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Variable and Constructor Declaration

        Shared.Tools oTools;
		/// <summary>
		/// Chooses the search filter. Raw excludes part ID 1, the owning part and released parts;
		/// every other category also excludes configurable parts.
		/// </summary>
		private CEnum.BOMCategory eBomCategory=CEnum.BOMCategory.Config;		
		/// <summary>
		/// ID of the part the substitutes belong to. It is excluded from every search and is passed
		/// to CheckIntegrity as the first ID.
		/// </summary>
		private int iPart_Id=0;
        /// <summary>
        /// The caller's substitute list, edited in place through the same reference. Table 0 needs
        /// a primary key holding the part ID, because Rows.Find is called on it and throws when the
        /// table has no primary key.
        /// </summary>
        private DataSet oDsSubstitueParts = new DataSet();
        /// <summary>
        /// Zero means add mode. A positive value names the row to edit: Load looks it up, and OK
        /// then updates that row instead of refusing it as a duplicate.
        /// </summary>
        private int iSubPart_id = 0;
        #endregion

        #region Constructor for Initialisation
        /// <summary>
        /// Only stores the arguments. SubstituteParts and SubstitutePartID must be assigned after
        /// construction and before ShowDialog, because Load reads them.
        /// </summary>
        public frmSubstitutePart(CEnum.BOMCategory eBomCate,int viPart_id,ref Shared.Tools roTools)
		{
			InitializeComponent();
          
            oTools = roTools;
			eBomCategory=eBomCate;
			iPart_Id=viPart_id;
            
		}
        #endregion

        #region Properties

        public DataSet SubstituteParts
        {
            get { return oDsSubstitueParts; }
            set { oDsSubstitueParts = value; }
        }

        public int SubstitutePartID
        {
            get { return iSubPart_id; }
            set { iSubPart_id = value; }
        }
        #endregion

        #region Events

        /// <summary>
        /// Builds an SQL filter with the same exclusions as eBomCategory describes, opens the part
        /// search modally with plant changes and shared objects allowed, and copies the first
        /// result row into the fields.
        /// </summary>
        private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			string sFilter = string.Empty;
            DataSet oSearchDataset = new DataSet();
            int iStatus = 0;	 						
			try
			{

                iStatus = Convert.ToInt32(Shared.Enumerators.Part_Status.Release);

				if (eBomCategory == CEnum.BOMCategory.Raw)
				{
                    sFilter = " PART_MASTER.PART_ID!= 1 AND PART_MASTER.PART_ID != " + iPart_Id + " AND PART_MASTER.PART_STATUS != " + iStatus + "";
				}
				else
				{
                    sFilter = " PART_MASTER.PART_ID!= 1 AND PART_MASTER.PART_ID != " + iPart_Id + " AND PART_MASTER.IS_CONFIGURABLE = 0 AND PART_MASTER.PART_STATUS !="+iStatus+"";
				}

                PartMaster.frmPartSearch oPartSearchUI = new PartMaster.frmPartSearch(ref oTools, (int)Shared.Enumerators.PartSearchCriteria.PartList, sFilter);						
				oPartSearchUI.CanChangePlant = Shared.Enumerators.CanChangePlant.Yes;
                oPartSearchUI.ObjSharingStatus = Shared.Enumerators.ObjectSharingStatus.SharedAll;
                oPartSearchUI.MaximizeBox = false;
                oPartSearchUI.MinimizeBox = false;
				oPartSearchUI.ShowDialog();				
                oSearchDataset = oPartSearchUI.PropDsSearchResults;
				oPartSearchUI.Dispose();

				// A search that returns no rows changes nothing. A first row whose PART_ID is zero
				// or less is reported with M_2717 and not taken.
				if (oSearchDataset!=null && oSearchDataset.Tables.Count>0 && oSearchDataset.Tables[0].Rows.Count > 0)
				{
                    if (Convert.ToInt32(oSearchDataset.Tables[0].Rows[0]["PART_ID"].ToString()) > 0)
					{
                        txtPartNo.Text = oSearchDataset.Tables[0].Rows[0]["PART_NO"].ToString();
                        txtPartDesc.Text = oSearchDataset.Tables[0].Rows[0]["PART_DESC"].ToString();
                        // The Tag holds the chosen part ID as an int, and OK, the duplicate Find
                        // and the new row all read it from here.
                        txtPartNo.Tag = Convert.ToInt32(oSearchDataset.Tables[0].Rows[0]["PART_ID"].ToString());
					}
					else
					{
                        MessageBox.Show(MsgManager.GetMessage("M_2717"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}				
			}
			catch(Exception ex)
			{
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				
				// A failure while logging is swallowed, so the message box stays the only visible
				// effect of the original error.
				try{oTools.ErrorLog(ex.ToString(),ex.Message,"",this.Name,"BOM");}catch{};
			}
			finally
			{
                oSearchDataset = null;
			}
		}		

		/// <summary>
		/// Enter runs the same lookup that OK runs, so the description appears before OK is
		/// pressed.
		/// </summary>
		private void txtPartNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{	
			if(e.KeyCode == Keys.Return)
			{
				if (txtPartNo.Text.Trim() != "")
				{
					GetPartDetails(txtPartNo.Text);
				}
			}		
		}

		/// <summary>
		/// Matches the typed part number exactly, with the same exclusions as Browse, fills the
		/// fields from the first row and returns 1. It returns -1 when nothing matches (after
		/// clearing the number and Tag), when the lookup returns anything other than OK (showing
		/// sErrDesc), or on an exception.
		/// </summary>
		private int GetPartDetails(string sPartNo)
		{
			CPartMaster oPartMaster = new CPartMaster();
            DataSet oPartDataset = new DataSet();
			string sWhereClause=string.Empty;
			string sErrDesc = string.Empty;
            int iReturn = -1;					
			try
			{
				if (sPartNo != "")
				{
					// For iPart_Id 42 the clause starts " PM.PART_ID !=1 AND  PM.PART_ID != 42 AND
					// PM.PART_NO=N'…'", and the status and configurable conditions are appended
					// below. The number passes through oTools.CompileSQL before it is embedded.
					sWhereClause = " PM.PART_ID !=1 AND  PM.PART_ID != " + iPart_Id + " AND PM.PART_NO=N'" + oTools.CompileSQL(sPartNo) + "'";
				}

				if (eBomCategory == CEnum.BOMCategory.Raw)
				{
					sWhereClause = sWhereClause + " AND PM.PART_STATUS != " + (int)Shared.Enumerators.Part_Status.Release;
				}
				else
				{
					sWhereClause = sWhereClause + " AND PM.IS_CONFIGURABLE = 0 AND PM.PART_STATUS !=" + (int)Shared.Enumerators.Part_Status.Release;
				}
				
                if (oPartMaster.GetPartDetails(ref oTools, ref oPartDataset, sWhereClause, ref sErrDesc) == CEnum.ReturnCodes.OK)
				{
                    if (oPartDataset != null && oPartDataset.Tables.Count > 0 && oPartDataset.Tables[0].Rows.Count > 0)
					{
                        txtPartNo.Text = oPartDataset.Tables[0].Rows[0]["PART_NO"].ToString();
                        txtPartDesc.Text = oPartDataset.Tables[0].Rows[0]["PART_DESC"].ToString();
                        txtPartNo.Tag = Convert.ToInt32(oPartDataset.Tables[0].Rows[0]["PART_ID"].ToString());
						iReturn = 1;
					}
					else
					{
                        MessageBox.Show(MsgManager.GetMessage("M_1876"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
						txtPartNo.Text="";
						txtPartNo.Tag="";
                        return iReturn;
					}
				}
                else
                {
                    MessageBox.Show(sErrDesc, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
			}
			catch(Exception ex)
			{
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				
				try{oTools.ErrorLog(ex.ToString(),ex.Message,"",this.Name,"BOM");}catch{};
			}
			finally
			{
                oPartDataset = null;
				sWhereClause = null;
				sErrDesc = null;
			}
			return iReturn;
		}

		/// <summary>
		/// Checks run in order, and each failure returns with the dialog still open: blank number,
		/// failed lookup, non-positive ID, a pair CheckIntegrity reports as existing, then a part
		/// already in the list while adding.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
            DataRow oExistDataRow = null;
            DataRow oNewDataRow = null;
            int iStatus = -1;
            CBom oBOM = new CBom();
            string sError = string.Empty;
			bool bExists =false;


            try
            {

                if (txtPartNo.Text.Trim() == "")
                {
                    MessageBox.Show(MsgManager.GetMessage("M_2346"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (txtPartNo.Text.Trim() != "")
                {
                    // Repeating the lookup covers a number typed without pressing Enter or edited
                    // after Browse, and it refreshes the Tag from the database.
                    iStatus = GetPartDetails(txtPartNo.Text);
                    if (iStatus != 1)
                        return;
                }

                if (txtPartNo.Tag != null && Convert.ToInt32(txtPartNo.Tag) < 1)
                {
                    MessageBox.Show(MsgManager.GetMessage("M_2938"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (txtPartNo.Tag != null)
                {
                    // Only bExists is acted on; sError is not shown here.
                    oBOM.CheckIntegrity(iPart_Id, Convert.ToInt32(txtPartNo.Tag), ref bExists, ref sError);
                    if (bExists)
                    {
                        MessageBox.Show(MsgManager.GetMessage("M_2"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }

				if (oDsSubstitueParts!=null && oDsSubstitueParts.Tables.Count > 0)
				{
                    oExistDataRow = oDsSubstitueParts.Tables[0].Rows.Find(Convert.ToInt32(txtPartNo.Tag));

					if (oExistDataRow != null)
					{
						// In add mode a part already in the list is refused and the fields are
						// cleared. In edit mode the part number is read-only, so the row found is
						// the one being edited.
						if (iSubPart_id == 0)
						{
                            MessageBox.Show(MsgManager.GetMessage("M_3445"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
							txtPartNo.Text = "";
							txtPartNo.Tag = "";
							txtPartDesc.Text = "";
							return;
						}

                        oExistDataRow["REMARKS"] = txtRemarks.Text.Trim();
                        // AcceptChanges leaves the edited row Unchanged, so the caller cannot tell
                        // it apart by RowState.
                        oDsSubstitueParts.AcceptChanges();
					}
					else
					{
                        // The new row gets SUB_PART_ID, PART_NO, PART_DESC and REMARKS. Any other
                        // columns in the caller's table keep their defaults, and AcceptChanges
                        // leaves the row Unchanged rather than Added.
                        oNewDataRow = oDsSubstitueParts.Tables[0].NewRow();
                        oNewDataRow["SUB_PART_ID"] = Convert.ToInt32(txtPartNo.Tag);
						
                        oNewDataRow["PART_NO"] = txtPartNo.Text;
                        oNewDataRow["PART_DESC"] = txtPartDesc.Text;
                        oNewDataRow["REMARKS"] = txtRemarks.Text.Trim();
                         oDsSubstitueParts.Tables[0].Rows.Add(oNewDataRow);
                        oDsSubstitueParts.Tables[0].AcceptChanges();
					}
					
					// OK and Cancel only end the dialog (Hide would leave the owner disabled under
					// Mono), so the caller reads the result from SubstituteParts after it returns.
					this.DialogResult = System.Windows.Forms.DialogResult.OK;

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
                oExistDataRow=null;
                oNewDataRow = null;
            }
        }

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		/// <summary>
		/// Acts only in edit mode. It fills the fields from the row keyed by SubstitutePartID,
		/// locks the part number and Browse so the key cannot change, and moves focus to the
		/// remarks. An empty list shows M_5576; a key that is not found leaves the form blank.
		/// </summary>
		private void frmSubstitutePart_Load(object sender, System.EventArgs e)
		{
            DataRow oDataRow = null;
            try
            {
				if (iSubPart_id > 0)
                {

                    if (oDsSubstitueParts != null && oDsSubstitueParts.Tables.Count > 0 && oDsSubstitueParts.Tables[0].Rows.Count > 0)
                    {
                        oDataRow = oDsSubstitueParts.Tables[0].Rows.Find(iSubPart_id);
                        if (oDataRow != null)
                        {
                            txtPartNo.Text = oDataRow["PART_NO"].ToString();
                            txtRemarks.Text = oDataRow["REMARKS"].ToString();
                            txtPartDesc.Text = oDataRow["PART_DESC"].ToString();
                            txtPartNo.Tag = iSubPart_id;
                            txtPartNo.ReadOnly = true;
                            btnBrowse.Enabled = false;
                            txtRemarks.Focus();
                        }
                    }
                    else
                    {
                        MessageBox.Show(MsgManager.GetMessage("M_5576"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    
				}
			}
			catch(Exception ex)
			{
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM"); }
                catch { };
			}

        }

        #endregion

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSubstitutePart));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.txtPartDesc = new System.Windows.Forms.TextBox();
            this.txtPartNo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnBrowse);
            this.groupBox1.Controls.Add(this.txtRemarks);
            this.groupBox1.Controls.Add(this.txtPartDesc);
            this.groupBox1.Controls.Add(this.txtPartNo);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtRemarks
            // 
            resources.ApplyResources(this.txtRemarks, "txtRemarks");
            this.txtRemarks.Name = "txtRemarks";
            // 
            // txtPartDesc
            // 
            resources.ApplyResources(this.txtPartDesc, "txtPartDesc");
            this.txtPartDesc.Name = "txtPartDesc";
            this.txtPartDesc.ReadOnly = true;
            // 
            // txtPartNo
            // 
            resources.ApplyResources(this.txtPartNo, "txtPartNo");
            this.txtPartNo.Name = "txtPartNo";
            this.txtPartNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPartNo_KeyDown);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmSubstitutePart
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSubstitutePart";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmSubstitutePart_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        #endregion
    }
}
