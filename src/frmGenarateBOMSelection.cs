/*
 * Lets a user pick rows from the top two levels of an existing BOM, then creates a material BOM
 * from them through another dialog and imports the ticked rows. On load, the BOM's details are
 * read into a shared DataSet and trimmed. They are given a computed DOC_PIN column and an
 * IS_SELECTED flag, preselected by SelectOperation and bound to a tree list. Check-box events keep
 * one ticked row per item group and stop ticked child rows from being unticked. The generate
 * button checks those rules again, asks frmNewBOM for the new BOM's id and part, and imports the
 * ticked rows unless an existing BOM was chosen. The caller sets ParentBOMID and the other options
 * before the form loads, and can read NewBOMID afterwards.
 */
namespace BOM
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Data;
	using WBizLogics;
	using Shared;
	using WSecurity;
	using Tools = Shared.Tools;
	using DevExpress.XtraPrinting;
	using CustomProperties;
	using WMstLogics;
	using Search;

	/// <summary>
	/// Summary description for frmGenarateBOMSelection.
	/// </summary>
	public class frmGenarateBOMSelection : System.Windows.Forms.Form
	{
		#region Private member variables

		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riibomCategory;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riibomStatus;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riicHasDoc;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riicitemIndicator;
		private DevExpress.XtraTreeList.TreeList xtlBOM;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMCategoryId;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcItemIndicator;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcHasDocs;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcDOCPIN;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcIsDesignDriven;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcItemId;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcItemNoDesc;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcItemNo;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSubItemNo;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcParentPartId;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcParentBOMId;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartId;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMId;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartNumber;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartDesc;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartGenealogy;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartStatusDesc;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartStatusId;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartRevno;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcbomStatusDesc;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMStatusId;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMrevno;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMCategory;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcQty;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcUOM;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMType;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOM_Alt;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMUsage;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcConfigurableStatus;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcIsConfig;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCircuitRef;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcVarSize1;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcVarSize2;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcVarSize3;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcVarSize4;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcVarSize5;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcVarSize6;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcVarSize7;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcVarSize8;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcVarSize9;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSourceName;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSourceId;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcIsStandard;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit rchkIsStandard;
		private System.Windows.Forms.Button btnGenerateBOM;
		private System.Windows.Forms.Button btnCancel;
		private Shared.Tools oTools = null;
		private int iParentBomId = 0;
		/// <summary>
		/// Working copy of the BOM rows shown in the tree. The load, check-box and generate code
		/// all read and write its IS_SELECTED column.
		/// </summary>
		private System.Data.DataSet oDsBOMDtl = new System.Data.DataSet();
		private CBom oCBOM = new CBom();
		private int iGenoKey = 0;	
		/// <summary>
		/// Id of the BOM created or chosen in frmNewBOM. It stays 0 until that dialog returns one,
		/// and NewBOMID exposes it.
		/// </summary>
		private int iNewBOMID = 0;
		private int iNewParentPartId = 0;
		/// <summary>
		/// Filled by reference from GetBOMCategoryGenoKey for the material BOM category. It is
		/// passed on to frmNewBOM, the import and the BOM explorer.
		/// </summary>
		private int iNewGenokey = 0;
		private int iCalledFromBomExplorer = 0;
		private int iBomUsageId = 0;
		private string sBomUsageDesc = string.Empty;
		private int iBOMTypeNo = 0;
		private int iBOMGroupId = 0;
		private string sBOMGroupDesc = string.Empty;
		private bool bAlternate = false;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMAltNoDesc;
		private System.ComponentModel.IContainer components = null;
		#endregion

		public int GenoKey
		{
			set
			{
				iGenoKey = value;
			}
		}

		/// <summary>
		/// Id of the BOM whose details are loaded on Load. It is also handed to frmNewBOM as
		/// StandardBOMID, so it must be set before the form is shown.
		/// </summary>
		public int ParentBOMID
		{
			set
			{
				iParentBomId = value;
			}

		}

		/// <summary>
		/// A value of 1 makes the generate step pass the usage, type, group and Alternate values to
		/// frmNewBOM. Any other value leaves the form's Alternate argument false. Only 0 makes the
		/// generate step open the BOM explorer for the new BOM.
		/// </summary>
		public int CalledFromBOMExplorer
		{
			set
			{
				iCalledFromBomExplorer = value;
			}
		}

		/// <summary>
		/// Read by the caller after the form closes. It holds 0 if no BOM id came back from
		/// frmNewBOM.
		/// </summary>
		public int NewBOMID
		{
			get
			{
				return iNewBOMID;
			}
		}

		public int BomUsageID
		{
			set
			{
				iBomUsageId = value;
			}
		}

		public string BOMUSageDesc
		{
			set
			{
				sBomUsageDesc = value;
			}
		}

		/// <summary>
		/// Forwarded to frmNewBOM only when greater than 0, and only when CalledFromBOMExplorer is
		/// 1.
		/// </summary>
		public int BOMTypeNo
		{
			set
			{
				iBOMTypeNo = value;
			}
		}

		/// <summary>
		/// Forwarded together with BOMGroupDesc, and only when greater than 0 and
		/// CalledFromBOMExplorer is 1.
		/// </summary>
		public int BomGroupID
		{
			set
			{
				iBOMGroupId = value;
			}
		}

		public string BOMGroupDesc
		{
			set
			{
				sBOMGroupDesc = value;
			}
		}

		public bool Alternate
		{
			set
			{
				bAlternate = value;
			}
		}

		#region Constructors and Destructors
		/// <summary>
		/// The shared tools object supplies the status bar messages, the application name for
		/// message boxes and error logging for every handler here.
		/// </summary>
		public frmGenarateBOMSelection(ref Tools roTools)
		{
			InitializeComponent();
			oTools = roTools;
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Loads the rows before the repository items are filled, because FillRespositoryItems ends
		/// by binding editors to tree columns that exist only once the data source is set.
		/// </summary>
		private void frmGenarateBOMSelection_Load(object sender, System.EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				oTools.Msg("Reading details...");
			
				FillBOMDetails(iParentBomId);
				FillRespositoryItems();
			}
			catch(Exception err)
			{
				MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				// Logging sits in its own try so that a failure while logging cannot escape the
				// handler.
				try
				{
					oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM");
				}
				catch{}
			}
			finally
			{
				oTools.Msg();
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Checks the ticks against the group rules, copies the ticked rows, creates the target BOM
		/// through frmNewBOM and imports the copied rows into it. Every failed check shows a
		/// message and returns with the form still open.
		/// </summary>
		private void btnGenerateBOM_Click(object sender, System.EventArgs e)
		{
			DataSet oDSTempBomDtls = new DataSet();
			DataSet oDSTempParent = new DataSet();
			DataSet oDSTempRef = new DataSet();
			BOMUtilities oBOMUtilities = new BOMUtilities(ref oTools);
			string sMsg = string.Empty;	
			bool bExisting = false;
			try
			{
				// Every child-level row must stay ticked. SelectOperation ticks them on load, and
				// the EditValueChanging handler blocks unticking them.
				DataRow[] drSelectRows = oDsBOMDtl.Tables[0].Select("ITEM_INDICATOR=" + (int)CEnum.BOM_Level_Indicator.Child + " AND IS_SELECTED = 0");
				if(drSelectRows.Length != 0)
				{
					MessageBox.Show(WMsg.MsgManager.GetMessage("M_136"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				DataRow[] drFilteredRows = null;
				DataRow[] drTempRows = null;
				// The top row (the BOM itself, without BOM_ID) belongs to no item group.
				drFilteredRows = oDsBOMDtl.Tables[0].Select("ITEM_INDICATOR=" + (int)CEnum.BOM_Level_Indicator.Parent + " AND BOM_ID IS NOT NULL");
				
				if(drFilteredRows.Length != 0)
				{
					// Parent rows are copied into their own DataSet, so that each group lookup
					// below runs only over parent rows.
					oDSTempParent.Merge(drFilteredRows);
					oDSTempParent.AcceptChanges();

					// A group is the set of parent rows sharing BOM_ID and ITEM_NO, and each group
					// needs exactly one ticked row. The item number in the message is padded to
					// four digits, so ITEM_NO 20 shows as 0020.
					foreach(DataRow drow in oDSTempParent.Tables[0].Rows)
					{
						drTempRows = oDSTempParent.Tables[0].Select("ITEM_INDICATOR=" + (int)CEnum.BOM_Level_Indicator.Parent + " AND BOM_ID=" + Convert.ToInt32(drow["BOM_ID"].ToString()) 
																				+ " AND ITEM_NO=" + Convert.ToInt32(drow["ITEM_NO"].ToString()) + " AND IS_SELECTED=1");
						if(drTempRows.Length == 0)
						{
							MessageBox.Show(WMsg.MsgManager.GetMessage("M_1771") + drow["ITEM_NO"].ToString().PadLeft(4,'0') + " item atleast one item need to be selected.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						}
						
						if(drTempRows.Length > 1)
						{
							MessageBox.Show(WMsg.MsgManager.GetMessage("M_1771") + drow["ITEM_NO"].ToString().PadLeft(4,'0') + " item only one item need to be selected.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						}
					}
				}

				// Reference rows follow a looser rule than parent rows. A group may have no ticked
				// row, but it may not have more than one.
				drFilteredRows = oDsBOMDtl.Tables[0].Select("ITEM_INDICATOR=" + (int)CEnum.BOM_Level_Indicator.Reference + " AND BOM_ID IS NOT NULL");
				if(drFilteredRows.Length != 0)
				{
					oDSTempRef.Merge(drFilteredRows);
					oDSTempRef.AcceptChanges();

					foreach(DataRow drow in oDSTempRef.Tables[0].Rows)
					{
						drTempRows = oDSTempRef.Tables[0].Select("ITEM_INDICATOR=" + (int)CEnum.BOM_Level_Indicator.Reference + " AND BOM_ID=" + Convert.ToInt32(drow["BOM_ID"].ToString()) 
																				+ " AND ITEM_NO=" + Convert.ToInt32(drow["ITEM_NO"].ToString()) + " AND IS_SELECTED=1");
						if(drTempRows.Length > 1)
						{
							MessageBox.Show(WMsg.MsgManager.GetMessage("M_1771") + drow["ITEM_NO"].ToString().PadLeft(4,'0') + " item only one item need to be selected.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						}
					}
				}

				// Only ticked rows that carry a BOM_ID are copied for the import. If none are
				// ticked, message M_1314 is shown instead.
				DataRow[] drTempRows1 = oDsBOMDtl.Tables[0].Select("IS_SELECTED=1 AND BOM_ID IS NOT NULL");
				if(drTempRows1.Length != 0)
				{	
					oDSTempBomDtls.Merge(drTempRows1);
					oDSTempBomDtls.AcceptChanges();

					// The new BOM's genokey must be found before frmNewBOM can be built. If the
					// lookup fails, message M_1346 is shown and nothing is created.
					if(oCBOM.GetBOMCategoryGenoKey(ref iNewGenokey, CEnum.BOMCategory.MATERIAL_BOM, ref sMsg) == CEnum.ReturnCodes.SUCCESS)
					{
						if(iCalledFromBomExplorer == 1)
						{
							// Opens modally, so the id, part and AddExistingBOM flag read below
							// are the values the dialog holds once it is closed. Those values are
							// read before the dialog is disposed.
							frmNewBOM frmNewBomObj = new frmNewBOM(ref oTools,iNewGenokey, CEnum.BOMCategory.MATERIAL_BOM, bAlternate, false, CEnum.Action.New);
							frmNewBomObj.StartPosition = FormStartPosition.CenterScreen;
							frmNewBomObj.GenerateMaterialBOM = true;
							frmNewBomObj.StandardBOMID = iParentBomId;

							if(iCalledFromBomExplorer == 1)
							{
								frmNewBomObj.BomUsageID = iBomUsageId;
								frmNewBomObj.BOMUSageDesc = sBomUsageDesc;
								if(iBOMTypeNo > 0)
									frmNewBomObj.BOMTypeNo = iBOMTypeNo;
								if(iBOMGroupId > 0)
								{
									frmNewBomObj.BomGroupID = iBOMGroupId;
									frmNewBomObj.BOMGroupDesc = sBOMGroupDesc;
								}
							}
							frmNewBomObj.ShowDialog();
							iNewBOMID = frmNewBomObj.iBOM_iD;
							iNewParentPartId = frmNewBomObj.PartID;
							bExisting = frmNewBomObj.AddExistingBOM;
							frmNewBomObj.Dispose();
						}
						else
						{
							// Same dialog, but the alternate flag is always false and no usage,
							// type or group values are passed.
							frmNewBOM frmNewBomObj = new frmNewBOM(ref oTools,iNewGenokey, CEnum.BOMCategory.MATERIAL_BOM, false, false, CEnum.Action.New);
							frmNewBomObj.StartPosition = FormStartPosition.CenterScreen;
							frmNewBomObj.GenerateMaterialBOM = true;
							frmNewBomObj.StandardBOMID = iParentBomId;
							frmNewBomObj.ShowDialog();
							iNewBOMID = frmNewBomObj.iBOM_iD;
							iNewParentPartId = frmNewBomObj.PartID;
							bExisting = frmNewBomObj.AddExistingBOM;
							frmNewBomObj.Dispose();
						}

						// If the dialog returned no positive id, nothing else runs and this form
						// stays open.
						if(iNewBOMID > 0)
						{
							Cursor.Current = Cursors.WaitCursor;

							// When frmNewBOM picked an existing BOM, no rows are imported. The
							// form only closes and may open the explorer.
							if(bExisting == false)
							{
								string sMessage = "";
								// The ticked rows are imported as a draft material BOM under the
								// new BOM id, parent part and genokey. The return code is compared
								// as an int against SUCCESS.
								if(oCBOM.ImportSelectedItems(true,oDSTempBomDtls,oDSTempBomDtls,0, CEnum.BOM_Status.DRAFT, CEnum.BOMCategory.MATERIAL_BOM, iNewBOMID, iNewParentPartId, iNewGenokey, false,ref sMessage) == (int)CEnum.ReturnCodes.SUCCESS)
								{
									MessageBox.Show(WMsg.MsgManager.GetMessage("M_1989"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
									Close();
									sMsg = "";
									Cursor.Current = Cursors.Default;
									// The explorer is opened only when this form was not started
									// from the explorer.
									if(iCalledFromBomExplorer == 0)
									{
										oBOMUtilities.ShowBOMExplorer(iNewBOMID, CEnum.BOMCategory.MATERIAL_BOM, iNewGenokey, ref sMsg);
									}
								}
								else
								{
									// sMessage is filled by reference by ImportSelectedItems. On
									// failure it is shown and the form stays open.
									MessageBox.Show(sMessage, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
									return;
								}
							}
							else
							{
								Close();
								sMsg = "";
								Cursor.Current = Cursors.Default;
								if(iCalledFromBomExplorer == 0)
								{
									oBOMUtilities.ShowBOMExplorer(iNewBOMID, CEnum.BOMCategory.MATERIAL_BOM, iNewGenokey, ref sMsg);
								}
							}
							Cursor.Current = Cursors.Default;
						}
					}
					else
					{
						MessageBox.Show(WMsg.MsgManager.GetMessage("M_1346"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
				else
				{
					MessageBox.Show(WMsg.MsgManager.GetMessage("M_1314"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
			}
			catch (Exception err)
			{
				MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				try
				{
					oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM");
				}
				catch{}
			}
			finally
			{
				oDSTempBomDtls = null;
				oDSTempParent = null;
				oDSTempRef = null;
				oBOMUtilities = null;
			}
		}

		/// <summary>
		/// Closing with Cancel leaves NewBOMID at 0.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		#endregion

		#region Helper Functions

		/// <summary>
		/// Reads the BOM details, keeps the top two levels, adds the DOC_PIN and IS_SELECTED
		/// columns, runs SelectOperation and binds the result to the tree. Errors are shown and
		/// logged here rather than passed to Load.
		/// </summary>
		private void FillBOMDetails(int iBOMid)
		{
			string sMsg = string.Empty;
			try
			{
				if(oCBOM.GetBOMDetails(iBOMid, ref oDsBOMDtl, true,ref sMsg) == CEnum.ReturnCodes.SUCCESS)
				{
					if(oDsBOMDtl != null && oDsBOMDtl.Tables.Count > 0)
					{
						DataSet oDsTempBomDetails = new DataSet();
						// Clone copies only the schema, so the merge below brings in just the rows
						// whose Level is below 2. Rows at Level 2 or deeper are dropped.
						oDsTempBomDetails = oDsBOMDtl.Clone();

						oDsTempBomDetails.Merge(oDsBOMDtl.Tables[0].Select("Level < 2"));
						
						oDsTempBomDetails.AcceptChanges();

						// The rows are cleared and merged back into the same table, so the table
						// object that gets bound to the tree keeps its schema and now holds only
						// the filtered rows.
						oDsBOMDtl.Tables[0].Rows.Clear();
						oDsBOMDtl.Merge(oDsTempBomDetails);
						oDsBOMDtl.Tables[0].AcceptChanges();

						// Computed column built from HAS_DOC and IS_DESIGN_DRIVEN. For example,
						// HAS_DOC 3 with IS_DESIGN_DRIVEN 1 gives 1, HAS_DOC 0 with
						// IS_DESIGN_DRIVEN 1 gives 0, HAS_DOC 2 with IS_DESIGN_DRIVEN 0 gives 2,
						// and HAS_DOC 0 with IS_DESIGN_DRIVEN 0 gives 3. Any other combination
						// gives 4.
						oDsBOMDtl.Tables[0].Columns.Add("DOC_PIN", typeof(int), "IIF((HAS_DOC>0 AND IS_DESIGN_DRIVEN=1),1,IIF((HAS_DOC=0 AND IS_DESIGN_DRIVEN=1) ,0,IIF((HAS_DOC>0 AND IS_DESIGN_DRIVEN=0),2,IIF((HAS_DOC=0 AND IS_DESIGN_DRIVEN=0),3,4))))");
						if(!oDsBOMDtl.Tables[0].Columns.Contains("IS_SELECTED"))
							oDsBOMDtl.Tables[0].Columns.Add("IS_SELECTED", typeof(int));
				
						// Every flag is reset to 0 first, because SelectOperation decides a parent
						// row's tick by looking for rows already ticked in its group.
						foreach (DataRow drowV in oDsBOMDtl.Tables[0].Rows)
						{
							drowV["IS_SELECTED"] = 0;
						}
						oDsBOMDtl.AcceptChanges();
			
						SelectOperation(ref oDsBOMDtl);
						oDsBOMDtl.AcceptChanges();

						xtlBOM.ClearNodes();
						// The tree builds its hierarchy by matching each row's P_SL_No to another
						// row's SL_No.
						xtlBOM.KeyFieldName = "SL_No";
						xtlBOM.ParentFieldName = "P_SL_No";
						// ITEM_NO keeps the loaded item number: the generate and check handlers group
						// the rows of one item position by it.
						oDsBOMDtl.Tables[0].DefaultView.Sort = "ITEM_NO,SUB_ITEM_NO";
						xtlBOM.DataSource = oDsBOMDtl.Tables[0].DefaultView;
						if(xtlBOM.Nodes.FirstNode != null) xtlBOM.Nodes.FirstNode.Selected = true;
						xtlBOM.ExpandAll();
					}
				}
			}
			catch(Exception err)
			{
				MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				try
				{
					oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM");
				}
				catch{} 
			}
		}

		/// <summary>
		/// Fills the four image combo editors, which map cell values to images in the imlBOM list.
		/// The finally block always runs SetCurrentViewLayout, even when this method fails.
		/// </summary>
		private void FillRespositoryItems()
		{
			try
			{

				frmBOMImages objFrmImages = new frmBOMImages();

				
				riibomStatus.SmallImages = objFrmImages.imlBOM;
				riibomStatus.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {					
																										 new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 0),
																										 new DevExpress.XtraEditors.Controls.ImageComboBoxItem("",1,1),
																										 new DevExpress.XtraEditors.Controls.ImageComboBoxItem("",2,2)
																									 });
				xtlBOM.RepositoryItems.Add(riibomStatus);

				riibomCategory.SmallImages = objFrmImages.imlBOM;
				riibomCategory.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
																																  new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 9 ),
																																  new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 10 )
																															  });
				xtlBOM.RepositoryItems.Add(riibomCategory);

				riicitemIndicator.SmallImages = objFrmImages.imlBOM;
				riicitemIndicator.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
																																  new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 6 ),
																																  new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 7 ),
																																  new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 8 )
																															  });
				xtlBOM.RepositoryItems.Add(riicitemIndicator);

				riicHasDoc.SmallImages = objFrmImages.imlBOM;
				// Values 0, 1 and 2 of DOC_PIN have items here. SetCurrentViewLayout attaches this
				// editor to the DOC_PIN column.
				riicHasDoc.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
																									  new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 4  ),
																									  new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 3 ),
																									  new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 5)
																								  });
				xtlBOM.RepositoryItems.Add(riicHasDoc);

			}
			catch(Exception err)
			{
				MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				try
				{
					oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM");
				}
				catch{}
			}
			finally
			{
				SetCurrentViewLayout();
			}
		}

		/// <summary>
		/// Attaches the repository editors to the tree columns by field name. Any exception is
		/// swallowed, which skips every assignment after the one that failed.
		/// </summary>
		private void SetCurrentViewLayout()
		{
			try
			{
				frmBOMImages objFrmImages = new frmBOMImages();
				xtlBOM.Visible = true;
				Refresh();
				xtlBOM.Refresh();
				xtlBOM.ColumnsImageList = objFrmImages.imlBOM;
				xtlBOM.Columns["BOM_STATUS"].ColumnEdit = riibomStatus;
				xtlBOM.Columns["BOM_CATEGORY_ID"].ColumnEdit = riibomCategory;
				xtlBOM.Columns["ITEM_INDICATOR"].ColumnEdit = riicitemIndicator;
				xtlBOM.Columns["DOC_PIN"].ColumnEdit = riicHasDoc;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Sets the initial ticks row by row in table order. Rows without a BOM_ID are left
		/// unticked. Child rows are ticked. In each parent group sharing BOM_ID, ITEM_NO and
		/// ITEM_INDICATOR, only the first row met is ticked. Reference and other rows stay
		/// unticked. For example, parent rows A and B with item 10 give A=1 and B=0. An exception
		/// stops the loop, and later rows keep the 0 set beforehand.
		/// </summary>
		private void SelectOperation(ref DataSet oDsBom)
		{
			int iBOMId = -1;
			int iItemNo = -1;
			int iItemIndi = -1;
			int iSelected = -1;
			try
			{
				foreach (DataRow drowBom in oDsBom.Tables[0].Rows)
				{
					if(drowBom["BOM_ID"] != null && drowBom["BOM_ID"].ToString() != "")
					{
						if(Convert.ToInt32(drowBom["ITEM_INDICATOR"].ToString()) == (int)CEnum.BOM_Level_Indicator.Child)
						{
							drowBom["IS_SELECTED"] = 1;
						}
						else if(Convert.ToInt32(drowBom["ITEM_INDICATOR"].ToString()) == (int)CEnum.BOM_Level_Indicator.Parent)
						{
							iBOMId = Convert.ToInt32(drowBom["BOM_ID"].ToString());
							iItemNo = Convert.ToInt32(drowBom["ITEM_NO"].ToString());
							iItemIndi = Convert.ToInt32(drowBom["ITEM_INDICATOR"].ToString());
							iSelected = Convert.ToInt32(drowBom["IS_SELECTED"].ToString());
					
							// At this point only rows earlier in the loop can be ticked, so an
							// empty result means this row is the first of its group.
							DataRow[] dRows = oDsBom.Tables[0].Select("BOM_ID=" + iBOMId +" AND ITEM_NO=" 
								+ iItemNo +" AND  ITEM_INDICATOR=" + iItemIndi + " AND IS_SELECTED=1");
							if(dRows.Length == 0)
							{
								drowBom["IS_SELECTED"] = 1;
							}
							else
							{
								drowBom["IS_SELECTED"] = 0;
							}
						}
						else
						{
							drowBom["IS_SELECTED"] = 0;
						}
					}
					else
					{
						drowBom["IS_SELECTED"] = 0;
					}
				}
			}
			catch{}
		}

		/// <summary>
		/// Runs before the check box changes. It cancels the edit when the selected node is a
		/// ticked child row, so such rows can never be unticked.
		/// </summary>
		private void rchkIsStandard_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
		{
			try
			{
				if(xtlBOM.Selection.Count > 0)
				{
					if(Convert.ToInt32(xtlBOM.Selection[0]["IS_SELECTED"].ToString()) == 1 && Convert.ToInt32(xtlBOM.Selection[0]["ITEM_INDICATOR"].ToString()) == (int)CEnum.BOM_Level_Indicator.Child)
					{
						e.Cancel = true;
					}
				}
			}
			catch{}
		}

		/// <summary>
		/// Gives radio-button behaviour within a group of rows that share BOM_ID, ITEM_NO and
		/// ITEM_INDICATOR. Ticking a row unticks the others in its group, and unticking simply
		/// clears it. Nothing happens unless exactly one node is selected and that node has a
		/// BOM_ID.
		/// </summary>
		private void rchkIsStandard_CheckStateChanged(object sender, System.EventArgs e)
		{
			int iBOMID = -1;
			int iStatus = -1;
			int iItemIndicator = -1;
			int iItemno = -1;
			string sSubItemNo = string.Empty;
			DataRow[] drTempHasDoc = null;
			try
			{
				if(xtlBOM.Selection.Count == 1)
				{
					if(xtlBOM.Selection[0]["BOM_ID"].ToString() != "")
					{
						iBOMID = Convert.ToInt32(xtlBOM.Selection[0]["BOM_ID"].ToString());
						iStatus = Convert.ToInt32(xtlBOM.Selection[0]["IS_SELECTED"].ToString());
						iItemIndicator = Convert.ToInt32(xtlBOM.Selection[0]["ITEM_INDICATOR"].ToString());
						sSubItemNo = xtlBOM.Selection[0]["SUB_ITEM_NO"].ToString();
						iItemno = Convert.ToInt32(xtlBOM.Selection[0]["ITEM_NO"].ToString());

					
						if(Convert.ToInt32(xtlBOM.Selection[0]["IS_SELECTED"]) == 0)
						{					
							// Looks for rows in the same group that are already ticked.
							drTempHasDoc = oDsBOMDtl.Tables[0].Select("IS_SELECTED = 1 AND BOM_ID=" + iBOMID + " AND ITEM_NO=" + iItemno + " AND ITEM_INDICATOR=" + iItemIndicator);
							if(drTempHasDoc.Length == 0)
							{
								// This branch runs only when the row is unticked, so the toggle
								// always sets it to 1. EndCurrentEdit then pushes the value into
								// the bound row.
								xtlBOM.Selection[0]["IS_SELECTED"] = Convert.ToInt32(xtlBOM.Selection[0]["IS_SELECTED"]) == 1 ? 0 : 1;
								xtlBOM.EndCurrentEdit();
							}
							else
							{
								// If item 10 has row A ticked and the user ticks row B, A is
								// cleared here and B is ticked below, leaving one ticked row per
								// group.
								foreach (DataRow drowV in drTempHasDoc)
								{
									drowV["IS_SELECTED"] = 0;
								}
								oDsBOMDtl.AcceptChanges();
								xtlBOM.Selection[0]["IS_SELECTED"] = 1;
								xtlBOM.EndCurrentEdit();
							}
						}
						else
						{
							xtlBOM.Selection[0]["IS_SELECTED"] = 0;
							xtlBOM.EndCurrentEdit();
						}
					}
				}
			}
			catch(Exception err)
			{
				MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				try
				{
					oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM");
				}
				catch{}
			}
		}
		#endregion

		/// <summary>
		/// Passes the form caption and instance to UIOperations.Close whenever the form closes,
		/// whether by Cancel, after generating, or by the window's own close. Errors are shown and
		/// logged.
		/// </summary>
		private void frmGenarateBOMSelection_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			try
			{
				UIOperations.Close(this.Text, this);
			}
			catch(Exception err)
			{
				MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				try
				{
					oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM");
				}
				catch{}
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Disposes the designer's component container, if one was created, before the base form
		/// cleanup.
		/// </summary>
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

		/// <summary>
		/// Builds the tree columns, editors and buttons. The IS_SELECTED column uses
		/// rchkIsStandard, which stores 1 for checked and 0 for unchecked; those are the values the
		/// selection code reads and writes. Both check-box events, the button clicks, Load and
		/// FormClosing are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGenarateBOMSelection));
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
			this.xtlBOM = new DevExpress.XtraTreeList.TreeList();
			this.tlcBOMCategoryId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcItemIndicator = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcHasDocs = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcDOCPIN = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcIsDesignDriven = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcItemId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcIsStandard = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.rchkIsStandard = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.tlcItemNoDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcItemNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcSubItemNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcParentPartId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcParentBOMId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcPartId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcBOMId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcPartNumber = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcPartDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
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
			this.tlcBOMAltNoDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.riibomCategory = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.riibomStatus = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.riicHasDoc = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.riicitemIndicator = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.btnGenerateBOM = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.xtlBOM)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rchkIsStandard)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.riibomCategory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.riibomStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.riicHasDoc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.riicitemIndicator)).BeginInit();
			this.SuspendLayout();
			// 
			// xtlBOM
			// 
			this.xtlBOM.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
																								  this.tlcBOMCategoryId,
																								  this.tlcItemIndicator,
																								  this.tlcHasDocs,
																								  this.tlcDOCPIN,
																								  this.tlcIsDesignDriven,
																								  this.tlcItemId,
																								  this.tlcIsStandard,
																								  this.tlcItemNoDesc,
																								  this.tlcItemNo,
																								  this.tlcSubItemNo,
																								  this.tlcParentPartId,
																								  this.tlcParentBOMId,
																								  this.tlcPartId,
																								  this.tlcBOMId,
																								  this.tlcPartNumber,
																								  this.tlcPartDesc,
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
																								  this.tlcBOMAltNoDesc});
			resources.ApplyResources(this.xtlBOM, "xtlBOM");
			this.xtlBOM.Name = "xtlBOM";
			this.xtlBOM.OptionsMenu.EnableColumnMenu = false;
			this.xtlBOM.OptionsMenu.EnableFooterMenu = false;
			this.xtlBOM.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.xtlBOM.OptionsView.ShowFocusedFrame = false;
			this.xtlBOM.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
																											this.rchkIsStandard,
																											this.riibomCategory,
																											this.riibomStatus,
																											this.riicHasDoc,
																											this.riicitemIndicator});
			// 
			// tlcBOMCategoryId
			// 
			resources.ApplyResources(this.tlcBOMCategoryId, "tlcBOMCategoryId");
			this.tlcBOMCategoryId.FieldName = "BOM_CATEGORY_ID";
			this.tlcBOMCategoryId.Name = "tlcBOMCategoryId";
			this.tlcBOMCategoryId.OptionsColumn.AllowEdit = false;
			this.tlcBOMCategoryId.OptionsColumn.AllowMove = false;
			this.tlcBOMCategoryId.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcBOMCategoryId.OptionsColumn.AllowSort = false;
			this.tlcBOMCategoryId.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcItemIndicator
			// 
			resources.ApplyResources(this.tlcItemIndicator, "tlcItemIndicator");
			this.tlcItemIndicator.FieldName = "ITEM_INDICATOR";
			this.tlcItemIndicator.Name = "tlcItemIndicator";
			this.tlcItemIndicator.OptionsColumn.AllowEdit = false;
			this.tlcItemIndicator.OptionsColumn.AllowMove = false;
			this.tlcItemIndicator.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcItemIndicator.OptionsColumn.AllowSort = false;
			this.tlcItemIndicator.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcHasDocs
			// 
			this.tlcHasDocs.FieldName = "HAS_DOC";
			this.tlcHasDocs.Name = "tlcHasDocs";
			this.tlcHasDocs.OptionsColumn.AllowEdit = false;
			this.tlcHasDocs.OptionsColumn.AllowMove = false;
			this.tlcHasDocs.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcHasDocs.OptionsColumn.AllowSort = false;
			this.tlcHasDocs.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcDOCPIN
			// 
			resources.ApplyResources(this.tlcDOCPIN, "tlcDOCPIN");
			this.tlcDOCPIN.FieldName = "DOC_PIN";
			this.tlcDOCPIN.Name = "tlcDOCPIN";
			this.tlcDOCPIN.OptionsColumn.AllowEdit = false;
			this.tlcDOCPIN.OptionsColumn.AllowMove = false;
			this.tlcDOCPIN.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcDOCPIN.OptionsColumn.AllowSort = false;
			this.tlcDOCPIN.OptionsColumn.ShowInCustomizationForm = false;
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
			// tlcIsStandard
			// 
			resources.ApplyResources(this.tlcIsStandard, "tlcIsStandard");
			this.tlcIsStandard.ColumnEdit = this.rchkIsStandard;
			this.tlcIsStandard.FieldName = "IS_SELECTED";
			this.tlcIsStandard.Name = "tlcIsStandard";
			// 
			// rchkIsStandard
			// 
			resources.ApplyResources(this.rchkIsStandard, "rchkIsStandard");
			this.rchkIsStandard.Name = "rchkIsStandard";
			this.rchkIsStandard.ValueChecked = 1;
			this.rchkIsStandard.ValueUnchecked = 0;
			this.rchkIsStandard.CheckStateChanged += new System.EventHandler(this.rchkIsStandard_CheckStateChanged);
			this.rchkIsStandard.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.rchkIsStandard_EditValueChanging);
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
			resources.ApplyResources(this.tlcPartStatusId, "tlcPartStatusId");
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
			resources.ApplyResources(this.tlcBOMStatusId, "tlcBOMStatusId");
			this.tlcBOMStatusId.FieldName = "BOM_STATUS";
			this.tlcBOMStatusId.Name = "tlcBOMStatusId";
			this.tlcBOMStatusId.OptionsColumn.AllowEdit = false;
			this.tlcBOMStatusId.OptionsColumn.AllowMove = false;
			this.tlcBOMStatusId.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcBOMStatusId.OptionsColumn.AllowSort = false;
			this.tlcBOMStatusId.OptionsColumn.ShowInCustomizationForm = false;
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
			// tlcBOMAltNoDesc
			// 
			resources.ApplyResources(this.tlcBOMAltNoDesc, "tlcBOMAltNoDesc");
			this.tlcBOMAltNoDesc.FieldName = "BOM_ALT_DESC";
			this.tlcBOMAltNoDesc.Name = "tlcBOMAltNoDesc";
			this.tlcBOMAltNoDesc.OptionsColumn.AllowEdit = false;
			this.tlcBOMAltNoDesc.OptionsColumn.AllowMove = false;
			this.tlcBOMAltNoDesc.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcBOMAltNoDesc.OptionsColumn.AllowSort = false;
			this.tlcBOMAltNoDesc.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// riibomCategory
			// 
			resources.ApplyResources(this.riibomCategory, "riibomCategory");
			this.riibomCategory.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																										new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riibomCategory.Buttons"))), resources.GetString("riibomCategory.Buttons1"), ((int)(resources.GetObject("riibomCategory.Buttons2"))), ((bool)(resources.GetObject("riibomCategory.Buttons3"))), ((bool)(resources.GetObject("riibomCategory.Buttons4"))), ((bool)(resources.GetObject("riibomCategory.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("riibomCategory.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("riibomCategory.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("riibomCategory.Buttons8"), resources.GetObject("riibomCategory.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("riibomCategory.Buttons10"))), ((bool)(resources.GetObject("riibomCategory.Buttons11"))))});
			this.riibomCategory.Name = "riibomCategory";
			// 
			// riibomStatus
			// 
			resources.ApplyResources(this.riibomStatus, "riibomStatus");
			this.riibomStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																									  new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riibomStatus.Buttons"))), resources.GetString("riibomStatus.Buttons1"), ((int)(resources.GetObject("riibomStatus.Buttons2"))), ((bool)(resources.GetObject("riibomStatus.Buttons3"))), ((bool)(resources.GetObject("riibomStatus.Buttons4"))), ((bool)(resources.GetObject("riibomStatus.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("riibomStatus.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("riibomStatus.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("riibomStatus.Buttons8"), resources.GetObject("riibomStatus.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("riibomStatus.Buttons10"))), ((bool)(resources.GetObject("riibomStatus.Buttons11"))))});
			this.riibomStatus.Name = "riibomStatus";
			// 
			// riicHasDoc
			// 
			resources.ApplyResources(this.riicHasDoc, "riicHasDoc");
			this.riicHasDoc.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																									new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riicHasDoc.Buttons"))), resources.GetString("riicHasDoc.Buttons1"), ((int)(resources.GetObject("riicHasDoc.Buttons2"))), ((bool)(resources.GetObject("riicHasDoc.Buttons3"))), ((bool)(resources.GetObject("riicHasDoc.Buttons4"))), ((bool)(resources.GetObject("riicHasDoc.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("riicHasDoc.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("riicHasDoc.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, resources.GetString("riicHasDoc.Buttons8"), resources.GetObject("riicHasDoc.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("riicHasDoc.Buttons10"))), ((bool)(resources.GetObject("riicHasDoc.Buttons11"))))});
			this.riicHasDoc.Name = "riicHasDoc";
			// 
			// riicitemIndicator
			// 
			resources.ApplyResources(this.riicitemIndicator, "riicitemIndicator");
			this.riicitemIndicator.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																										   new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riicitemIndicator.Buttons"))), resources.GetString("riicitemIndicator.Buttons1"), ((int)(resources.GetObject("riicitemIndicator.Buttons2"))), ((bool)(resources.GetObject("riicitemIndicator.Buttons3"))), ((bool)(resources.GetObject("riicitemIndicator.Buttons4"))), ((bool)(resources.GetObject("riicitemIndicator.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("riicitemIndicator.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("riicitemIndicator.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, resources.GetString("riicitemIndicator.Buttons8"), resources.GetObject("riicitemIndicator.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("riicitemIndicator.Buttons10"))), ((bool)(resources.GetObject("riicitemIndicator.Buttons11"))))});
			this.riicitemIndicator.Name = "riicitemIndicator";
			// 
			// btnGenerateBOM
			// 
			resources.ApplyResources(this.btnGenerateBOM, "btnGenerateBOM");
			this.btnGenerateBOM.Name = "btnGenerateBOM";
			this.btnGenerateBOM.UseVisualStyleBackColor = true;
			this.btnGenerateBOM.Click += new System.EventHandler(this.btnGenerateBOM_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmGenarateBOMSelection
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnGenerateBOM);
			this.Controls.Add(this.xtlBOM);
			this.Name = "frmGenarateBOMSelection";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmGenarateBOMSelection_FormClosing);
			this.Load += new System.EventHandler(this.frmGenarateBOMSelection_Load);
			((System.ComponentModel.ISupportInitialize)(this.xtlBOM)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rchkIsStandard)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.riibomCategory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.riibomStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.riicHasDoc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.riicitemIndicator)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
