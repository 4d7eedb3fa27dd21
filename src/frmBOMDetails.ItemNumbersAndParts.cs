/*
 * Loads and resets the item-entry side of the BOM details form. It works out the effective BOM
 * category, proposes the next item number and sub-item number, and fills the part, document,
 * vendor and substitute-part views. HandleLoad runs its setup in a fixed order: GetSubItemSeries
 * fills the series table before SetSubItemNo reads it, and GetDefaultData sets the increment box
 * before GetNextItemNo adds it to the highest existing item number. ClearValues returns the form
 * to a blank add state between entries and refreshes the documents grid. Most methods catch their
 * own exceptions, show the message and try to log it, so a failure ends only that method;
 * GetPartialSearchWidth rethrows instead.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraNavBar;
using WBizLogics;
using WMstLogics;
using WSecurity;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
namespace BOM
{
	public partial class frmBOMDetails : System.Windows.Forms.Form
	{
		/// <summary>
		/// Runs the form's load sequence. An exception in any step is shown and logged, and the
		/// steps after it are skipped.
		/// </summary>
		private void HandleLoad()
		{			
			string sBOMCategoryId=string.Empty;
			int iRetVal=-1;
			string[] saFSrchCriteria = new string[2];
			string sFieldVal=string.Empty;
			try
			{
				// A material BOM whose parent header records a model or costing category is
				// switched to that category. Its geno key is reloaded so that later lookups such
				// as GetDefaultData use the matching settings.
				if(eBOMCategory==CEnum.BOMCategory.MATERIAL_BOM)
				{
					if(CAccessGateway.GetFieldValue("BOM_CATEGORY_ID","BOM_HDR", "BOM_ID=" + iParentBOMId,ref sBOMCategoryId,ref sFieldVal)==CEnum.ReturnCodes.SUCCESS)
					{
						if(sBOMCategoryId.Trim()!="")
						{
							// A category id that is not numeric throws here and ends the load
							// through the catch block.
							if(Convert.ToInt32(sBOMCategoryId)==(int)CEnum.BOMCategory.MODEL_BOM)
							{
								eBOMCategory=CEnum.BOMCategory.MODEL_BOM;
												
								// A -1 result stops the load before any control is filled, and the
								// message shown comes back in sFieldVal.
								if((int)oCBOM.GetBOMCategoryGenoKey(ref iGenoKey,eBOMCategory,ref sFieldVal)==-1)
								{
									MessageBox.Show(sFieldVal,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
									return;
								}
							}
							else if(Convert.ToInt32(sBOMCategoryId)==(int)CEnum.BOMCategory.COSTING_BOM)
							{
								eBOMCategory=CEnum.BOMCategory.COSTING_BOM;

								if((int)oCBOM.GetBOMCategoryGenoKey(ref iGenoKey,eBOMCategory,ref sFieldVal)==-1)
								{
									MessageBox.Show(sFieldVal,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
									return;
								}
							}
							
						}
					}
				}
			
				FillHeaderDtls(oDsBOMHeader);	

				FillItemTreeList(ref oDsBomChildDetails);

				PopulateDisplaySettings();

				CreateBaseTable();

				// This must run before the SetSubItemNo calls further down, which look up sub-item
				// numbers in the series table loaded here.
				GetSubItemSeries();

				grbBasicDtl.Enabled=false;					
				nbiRevise.Enabled=false;
				nbiFastTrackRevise.Enabled = false;
				// Sets txtIncrement, which GetNextItemNo reads when it proposes the next item
				// number, so this call must stay ahead of it.
				GetDefaultData();

				// This method rethrows when the config read fails, which ends the load in the
				// catch below.
				GetPartialSearchWidth();

				LoadGenealogy();

				// Every action except add loads the existing item. Add mode proposes a new number
				// instead.
				if(eAction!=CEnum.Action.ADD)
				{
					FillControls(iItem_id);
				
					if(iChildItemDetails == 1)
						xtlBOM.Selection.Clear();
				}
				else
				{
					// In map-item mode the number is fixed to iMapITemNo and padded to four
					// digits, so 7 becomes 0007. The user can neither edit that number nor apply
					// it.
					if(iCalledForMapItem==1)
					{
						txtItemNumber.Text= iMapITemNo.ToString().PadLeft(4,'0');
						txtItemNumber.Enabled=false;
						btnApply.Enabled=false;
					}
					else
					{
						GetNextItemNo();						
					}
						
					cboItemCategory.Focus();					
					cboItemCategory.SelectedIndex = 0;
					txtPartNo.Enabled= true;
					btnPartBrowse.Enabled= true;
				}
				// Fills the documents grid for the part id held in txtPartNo.Tag. When the tag
				// holds no positive id, the grid ends up with no data source.
				GetPartDocumentDetails();

				string sItemNumber=string.Empty;
				if (eAction==CEnum.Action.ADD)
				{
					// Model BOMs are limited to standard items here. The alternate and optional
					// choices are disabled, and the sub-item number comes from the standard series
					// with internal id 1.
					if(eBOMCategory==CEnum.BOMCategory.MODEL_BOM)
					{
						rbAlternate.Enabled=false;
						rbOptional.Enabled=false;
						SetSubItemNo(CEnum.ItemIndicator.STD,1,ref sItemNumber);
						txtSubItemNo.Text=sItemNumber ;
					}
					else
					{
						// For other categories a sub-item number is proposed only when Standard is
						// selected; other indicators leave txtSubItemNo as it is.
						if(rbStandard.Checked)
						{
							SetSubItemNo(CEnum.ItemIndicator.STD,1,ref sItemNumber);
							txtSubItemNo.Text=sItemNumber ;
						}
							
					}
				}
			
			}
			catch(Exception excp) 
			{
				MessageBox.Show(excp.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(excp.ToString(), excp.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
			}
			finally
			{
				sBOMCategoryId =null;
			}
		}		
		/// <summary>
		/// Loads the documents linked to the current part and binds them to gdcDoc, together with
		/// the file-type icons used to display them.
		/// </summary>
		private void GetPartDocumentDetails()
		{
			int iRetVal=-1;
			string sErrMsg=string.Empty;
			string[] sSearchCriteria=new string[1];
			int nPart_Id = -1;

			try
			{
				// Starting from an empty dataset means the grid is left unbound when no valid part
				// id is present.
				oDsPartDocumentDetails= null;
				oDsPartDocumentDetails = new System.Data.DataSet();

				if(txtPartNo.Tag != null && txtPartNo.Tag.ToString() != string.Empty)
				{
					// A tag that is not a whole number leaves nPart_Id at 0 after TryParse, so the
					// query is skipped.
					int.TryParse(txtPartNo.Tag.ToString(), out nPart_Id);

					if(nPart_Id > 0)
					{
						// Returns each linked document with its revision labels and a Link/Refer
						// label, where LINK_TYPE 0 gives Link. FILE_ICONS is '.CHECKOUTICON' for a
						// checked-out file, otherwise the upper-cased file type, or '.UNKNOWN'
						// when no type is set.
						sSearchCriteria[0]="*,SELECT  PD.PART_ID,DI.IDOC_ID , DI.DOC_NO ,DI.DOC_DESCRIPTION,DI.SHEET_SIZE,DI.REV_NO_VALUE,DI.SHEET_NO,DI.NO_OF_SHEETS,DI.SHEET_SIZE , DOC_SIZE_MSTR.SHT_DESC ,RSDM.EXTERNAL_REV_NO,  COUT_BY ,  ( select D.EXTERNAL_REV_NO_MINOR from REV_SERIES_DTL_MSTR D where D.REV_SERIES_ID=PM.REV_SERIES_ID AND  D.INTERNAL_REV_NO=PM.INT_VER_NO )as EXTERNAL_REV_NO_MINOR,  (select case PD.LINK_TYPE when 0 then 'Link' else 'Refer' end) as LR , PD.LINK_TYPE , DOC_SIZE_MSTR.SHT_DESC,LINKED_REFERED_DESC ,UPPER(CASE ISNULL(FI.COUT_BY,'')  WHEN '' THEN (CASE ISNULL(FI.FILE_TYPE,'') WHEN '' THEN '.UNKNOWN' ELSE FI.FILE_TYPE END)  ELSE '.CHECKOUTICON' END) AS FILE_ICONS  ,DI.DOC_STATUS, DSM.DOC_STATUS_DESC  FROM  PART_DOCUMENTS PD  INNER JOIN DOC_INFO DI ON PD.IDOC_ID=DI.IDOC_ID INNER JOIN FILE_INDEX FI  ON FI.FILE_ID = DI.FILE_ID  INNER JOIN DOC_STATUS_MSTR DSM ON DSM.DOC_STATUS_ID = DI.DOC_STATUS  LEFT JOIN PART_MASTER  PM ON PD.PART_ID=PM.PART_ID  LEFT OUTER JOIN REV_SERIES_DTL_MSTR RSDM on RSDM.REV_SERIES_ID=PM.REV_SERIES_ID AND  RSDM.INTERNAL_REV_NO=PM.INT_REV_NO  LEFT JOIN DOC_SIZE_MSTR ON DI.SHEET_SIZE = DOC_SIZE_MSTR.SHT_SIZE  WHERE PD.PART_ID= " + nPart_Id ;

						iRetVal = oTools.GetData(oTools.Native,sSearchCriteria,ref oDsPartDocumentDetails,ref sErrMsg);

						// If the query fails the message is shown, but iDocumentsTabLoad is still
						// set to 1 below.
						if (iRetVal == -1)
						{
							MessageBox.Show(sErrMsg,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
						}
						iDocumentsTabLoad=1;
					}
				}

				// The image list is rebuilt on every call, with 16x16 images.
				imgFileIcons = new System.Windows.Forms.ImageList();

				objIconArray = oTools.objIconArray;
				objAListIcon = oTools.objAListIcon;
				imgFileIcons.ImageSize = new System.Drawing.Size(16, 16);

				// In each icon entry, index 2 holds the image and index 1 the file-type key. Each
				// combo item's value is that key upper-cased, so it matches the FILE_ICONS values
				// from the query. Its image index is the loop position, the same position the
				// image takes in imgFileIcons.
				for(int i=0;i< objAListIcon.Count ;i++)
				{
					imgFileIcons.Images.Add((System.Drawing.Icon)objIconArray[0,i,2]);
					riImgCmbo.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("",objIconArray[0,i,1].ToString().ToUpper(),i));
				}
				gdcDoc.RepositoryItems.Add(rpiImages);
				riImgCmbo.SmallImages = imgFileIcons;

				// Only the first table of the result is bound to the grid.
				if(oDsPartDocumentDetails != null && oDsPartDocumentDetails.Tables.Count > 0)
				{
					gdcDoc.DataSource =oDsPartDocumentDetails.Tables[0].DefaultView;
				}
				else
				{
					gdcDoc.DataSource = null;
				}
			}
			catch(Exception excp) 
			{
				MessageBox.Show(excp.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(excp.ToString(), excp.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
			}
			finally
			{
				sSearchCriteria=null;
			}
		}
		/// <summary>
		/// Reads PART_PARTIAL_SEARCH_WIDTH from the first CONFIG_PART row into iParialSearchWidth.
		/// If the width is still 0 afterwards, it falls back to 3.
		/// </summary>
		private void GetPartialSearchWidth()
		{
			try
			{
				DataSet dsConfigPart=new DataSet();
				CEnum.ReturnCodes retVal=CEnum.ReturnCodes.FAILURE;
				string[] sConfigType=new string[1];
				sConfigType[0]="*,SELECT * FROM CONFIG_PART";
				retVal=CAccessGateway.GetData(sConfigType,ref dsConfigPart,ref sErr);
				// A failed read becomes an exception carrying sErr. The catch below only rethrows,
				// so the caller's handler reports it.
				if(retVal==CEnum.ReturnCodes.FAILURE)
				{
					throw new Exception(sErr);
				}
				if(dsConfigPart!=null && dsConfigPart.Tables.Count > 0 && dsConfigPart.Tables[0].Rows.Count > 0)
				{
					// An empty or DBNull value leaves the current width unchanged, and a
					// non-numeric value throws from Convert.ToInt32.
					if(dsConfigPart.Tables[0].Rows[0]["PART_PARTIAL_SEARCH_WIDTH"].ToString()!=string.Empty)
					{
						iParialSearchWidth=Convert.ToInt32(dsConfigPart.Tables[0].Rows[0]["PART_PARTIAL_SEARCH_WIDTH"].ToString());
					}
				}
				// A configured width of 0 is replaced in the same way as a missing one.
				if(iParialSearchWidth==0)
				{
					//This is the default value if no pattern is specified
					iParialSearchWidth=3;
				}
			}
			catch(Exception)
			{
				throw;
			}
		}
		/// <summary>
		/// Blanks the item fields and the cached datasets so the next entry starts empty. Unless
		/// the form is in edit mode, it then switches to add mode and proposes new item and
		/// sub-item numbers.
		/// </summary>
		private void ClearValues()
		{
			string sItemNumber=string.Empty;
			try
			{
				// The standard sub-item number is kept across entries. Alternate and optional
				// numbers are cleared here and reassigned further down.
				if(!rbStandard.Checked)
				{
					txtSubItemNo.Text="";
				}

				blFocusChange=true;

				txtPartNo.Text="";
				// Clearing the tag removes the part id that GetPartDocumentDetails and FillVendors
				// read.
				txtPartNo.Tag ="";
				txtPartDesc.Text="";
				txtUOM.Text="";
				txtQty.Text="";

				chkAsReqd.CheckState=CheckState.Unchecked;

				txtCircuitRef.Text="";
				xtlCircuitref.Nodes.Clear();

				if(oDsVariableItems!=null && oDsVariableItems.Tables.Count>0)
					oDsVariableItems.Tables[0].Rows.Clear();

				txtShape.Text="";
				txtShape.Tag ="";
				txtFormula.Text="";
				txtGrossWeight.Text="";
				txtWeight.Text="";
				txtWeightUOM.Text="";
				txtItemQty.Text="";
				txtText1.Text="";
				txtText2.Text="";
				xtlUOMDetails.Nodes.Clear();
				xtlSubstitutePart.Nodes.Clear();
				xtlVendors.Nodes.Clear();
				xtlCircuitref.Nodes.Clear();

				txtSource.Text="";
				txtSource.Tag =""; ;
				txtUnitWeight.Text="";
				txtTotalWeight.Text="";
				txtWeightMeasuredIn.Text="";
				iItem_id=0;

				// Dropping these copies discards the snapshots taken when the previous item's
				// lists were loaded, such as oDsVendorsCopy1 from the vendor loaders and
				// oDsSubstitutePartsCopy from FillSubstitueParts.
				oDrSelectCopy=null;
				oDsDisplayCircuitRefCopy=null;
				oDsSubstitutePartsCopy=null;
				oDsVendorsCopy1=null;
				oDsConversionTypesCopy=null;

			
				//******************************		Genealogy		*********************************
				((Control)xtlGenealogy).Tag=string.Empty;
				xtlGenealogy.Nodes.Clear();				

				if(oDsVariableItems != null && oDsVariableItems.Tables.Count > 0)
					oDsVariableItems.Tables[0].Clear();

				if(oDsVariableItemsCopy != null && oDsVariableItemsCopy.Tables.Count > 0)
					oDsVariableItemsCopy.Tables[0].Clear();

				// Removes up to two tables from the part-details dataset, so no rows from the
				// previous part's lookup remain.
				if(oDsPartDetails!=null && oDsPartDetails.Tables.Count >0)
				{
					oDsPartDetails.Tables.RemoveAt(0);
					
					if(oDsPartDetails.Tables.Count > 0)
						oDsPartDetails.Tables.RemoveAt(0);
				}

				// In every mode except edit, the form is put into add mode with a fresh number;
				// edit mode keeps both its mode and its item number.
				if(eAction!=CEnum.Action.EDIT)
				{
					eAction=CEnum.Action.ADD;

					if(iCalledForMapItem==0)
					{
						GetNextItemNo();
						
						// Alternate and optional items get the first number of their own series,
						// internal id 1.
						if(rbAlternate.Checked)
						{
							SetSubItemNo(CEnum.ItemIndicator.ALT,1,ref sItemNumber);
							txtSubItemNo.Text=sItemNumber ;
						}
						else if(rbOptional.Checked)
						{
							SetSubItemNo(CEnum.ItemIndicator.OPT,1,ref sItemNumber);
							txtSubItemNo.Text=sItemNumber ;
						}
					}
					else
					{
						txtItemNumber.Text= iMapITemNo.ToString().PadLeft(4, '0');
						txtItemNumber.Enabled=false;
						btnApply.Enabled=false;
					}
				}
				// The tab flags are reset both before and after the reload. The second reset
				// covers GetPartDocumentDetails, which can set iDocumentsTabLoad to 1.
				iDocumentsTabLoad=0;
				iCoustomTabLoad=0;
				ShowCustomProperties();
				GetPartDocumentDetails();

				iDocumentsTabLoad=0;
				iCoustomTabLoad=0;
			}
			catch(Exception excp) 
			{
				MessageBox.Show(excp.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(excp.ToString(), excp.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
			}
		}
		/// <summary>
		/// Loads the sub-item series table into oDsSubItemSeries. A failure or an empty table only
		/// shows a message; SetSubItemNo then returns an empty number.
		/// </summary>
		private void GetSubItemSeries()
		{
			if((int)oCBOM.GetSubItemSeries(ref oDsSubItemSeries,ref sErr)==-1)
			{
				MessageBox.Show(WMsg.MsgManager.GetMessage("M_1380") + sErr, oTools.ApplicationName,MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// A dataset with no tables passes without any message.
			if(oDsSubItemSeries!=null && oDsSubItemSeries.Tables.Count!=0)
			{
				if(oDsSubItemSeries.Tables[0].Rows.Count==0)
				{
					MessageBox.Show(WMsg.MsgManager.GetMessage("M_3653"),oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}
			}
		}

		/// <summary>
		/// Sets which controls are available from the action, item category, caller and workflow
		/// state. Later blocks override earlier ones, so the order of the checks decides the
		/// result.
		/// </summary>
		private void EnableDisableControls()
		{
			string sItemNumber=string.Empty;
			Workflow.cWorkFlow oWorkFlow = new Workflow.cWorkFlow(ref oTools);
			bool blIsRouted = false;
			bool blIsGuidedWorkflow = false;
			int iStep = -1;
			CEnum.WorkflowAction eWFaction=CEnum.WorkflowAction.WF_NONE;
			BOMUtilities utilBOM=new BOMUtilities(ref oTools);
			
			try
			{
				// Every nav bar item starts disabled, and the blocks below enable only what
				// applies.
				foreach(NavBarItem oNavBarItem in nbcItems.Items)
				{
					oNavBarItem.Enabled=false;
				}		

				grbCircuitRef.Enabled=false;
				grbVariableItems.Enabled=false;
				pnlConversionType.Enabled=false;
				pnlSubstitutePanel.Enabled=false;
				pnlSourceVendors.Enabled=false;

				if(eAction==CEnum.Action.ADD)
				{		
					if(eBOMCategory==CEnum.BOMCategory.MODEL_BOM)
					{
						rbAlternate.Enabled=false;
						rbOptional.Enabled=false;
						SetSubItemNo(CEnum.ItemIndicator.STD,1,ref sItemNumber);
						txtSubItemNo.Text=sItemNumber ;
					}
					else
					{
						if(rbStandard.Checked)
						{
							SetSubItemNo(CEnum.ItemIndicator.STD,1,ref sItemNumber);
							txtSubItemNo.Text=sItemNumber ;
						}
							
					}
				}

				// Every action except add locks the item number, indicator, part and category. The
				// block after this one reverses the lock for add.
				if(eAction!=CEnum.Action.ADD)
				{
					txtItemNumber.ReadOnly=true;
					pnlItemIndicator.Enabled=false;
					txtPartNo.ReadOnly=true;
					btnPartBrowse.Enabled=false;
					cboItemCategory.Enabled=false;
				}
				if(eAction==CEnum.Action.ADD)
				{
					txtItemNumber.ReadOnly=false;
					pnlItemIndicator.Enabled=true;
					txtPartNo.ReadOnly=false;
					btnPartBrowse.Enabled=true;
					cboItemCategory.Enabled=true;
				}

				// View mode keeps part details and the workflow display available but blocks
				// saving, removing and quantity edits.
				if(eAction==CEnum.Action.VIEW)
				{
					btnOk.Enabled=false;
					btnApply.Enabled=false;
					nbiPartdetails.Enabled=true;
					nbiShowWF.Enabled=true;
					txtQty.Enabled=false;
					btnRemove.Enabled=false;
				}

				// Properties mode reopens the item number for editing after the lock above.
				if(eAction==CEnum.Action.PROPERTIES)
				{					
					nbiPartdetails.Enabled=true;
					btnPartBrowse.Enabled=false;
					txtItemNumber.Enabled=true;
					txtItemNumber.ReadOnly=false;
				}

				// Category index 2 has no part details entry. The same index also changes the
				// filter that GetPartDetails builds.
				if(cboItemCategory.SelectedIndex==2)
				{
					nbiPartdetails.Enabled=false;
				}

				// When called from the workspace, route and show are switched on. Otherwise the
				// workflow state of the parent BOM decides, each level enabling more: details
				// allows show, workflow adds flush, and route adds route.
				if(CalledFromWorkspace==1)
				{
					nbiRoute.Enabled=true;
					nbiShowWF.Enabled=true;
					nbiFlushWF.Enabled=false;
				}
				else
				{
					nbiRoute.Enabled=false;
					nbiShowWF.Enabled=false;
					nbiFlushWF.Enabled=false;

					eWFaction=utilBOM.GetWorkflowData(ref oDsWorkflow , iParentBOMId);

					if(eWFaction==CEnum.WorkflowAction.WF_DETAILS)
					{
						nbiShowWF.Enabled=true;
					}
					else if(eWFaction==CEnum.WorkflowAction.WF_WORKFLOW)
					{
						nbiShowWF.Enabled=true;
					
						nbiFlushWF.Enabled=true;
					}
					else if(eWFaction==CEnum.WorkflowAction.WF_ROUTE)
					{
						nbiShowWF.Enabled=true;
					
						nbiFlushWF.Enabled=true;

						nbiRoute.Enabled=true;
					}
				}

				// Map-item mode overrides the workflow settings above, so this block must stay
				// after them.
				if(iCalledForMapItem==1)
				{
					txtItemNumber.Enabled=false;
					btnApply.Enabled=false;
					nbiRoute.Enabled=false;					
					nbiFlushWF.Enabled=false;
				}

				// Reassign is offered only when the parent BOM is both routed and in a guided
				// workflow.
				oWorkFlow.HasWorkFlowIsGuidedWorkflow(iParentBOMId, "BOM", ref blIsRouted, ref blIsGuidedWorkflow, ref iStep , ref sErr);
				// On two bools, & evaluates both sides and gives the same result as && would here.
				if (blIsRouted & blIsGuidedWorkflow)
				{
					nbiReassignResource.Enabled = true;
				}
				else nbiReassignResource.Enabled = false;

				nbiHelp.Enabled=true;
			}
			catch(Exception excp) 
			{
				MessageBox.Show(excp.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(excp.ToString(), excp.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
			}
			finally
			{
				oWorkFlow = null;
				utilBOM=null;
			}
		}
		/// <summary>
		/// Fills txtIncrement with ITEM_INCR_BY for the current geno key, or with 1 when that value
		/// is empty. A failed lookup leaves the box unchanged.
		/// </summary>
		private void GetDefaultData()
		{
			string sFieldValue=string.Empty;
			string sCondition=string.Empty;
			
			try
			{
				sCondition=" GENO_KEY =" + iGenoKey;
				if(CAccessGateway.GetFieldValue("ITEM_INCR_BY","DP_LEVEL_BOM", sCondition,ref sFieldValue,ref sErr)==CEnum.ReturnCodes.SUCCESS)
				{
					if(sFieldValue!="")
					{
						txtIncrement.Text=sFieldValue;
					}
					else
					{
						txtIncrement.Text="1";
					}	
				}
			}
			catch(Exception excp) 
			{
				MessageBox.Show(excp.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(excp.ToString(), excp.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
			}
		}
		/// <summary>
		/// Proposes the next item number as the parent BOM's highest ITEM_NO plus the increment,
		/// padded to four digits. For example, a highest number of 20 with an increment of 10 gives
		/// 0030. With no rows, ISNULL yields 0, so an increment of 10 gives 0010.
		/// </summary>
		private void GetNextItemNo()
		{
			string sItemvalue=string.Empty;
			string sCondition=string.Empty;			
			string sFieldValue=string.Empty;
			int iItemNo=0;

			try
			{				
				sCondition=" BOM_ID =" + iParentBOMId;

				if(CAccessGateway.GetFieldValue(" ISNULL(MAX(ITEM_NO),0) AS ITEM_VALUE ","BOM_DTL", sCondition,ref sItemvalue,ref sErr)==CEnum.ReturnCodes.SUCCESS)
				{
					if(sItemvalue!="")
					{
						// An empty or non-positive increment falls back to a step of 1. A
						// non-numeric increment throws and is reported by the catch.
						if(txtIncrement.Text!="" && Convert.ToInt32(txtIncrement.Text)>0)
						{
							iItemNo=(Convert.ToInt32(sItemvalue)+Convert.ToInt32(txtIncrement.Text));
						}
						else
						{
							iItemNo=(Convert.ToInt32(sItemvalue)+1);
						}
						sItemvalue=iItemNo.ToString();
					}
					else
					{
						// An empty result starts numbering at 1 whatever the increment is.
						sItemvalue="1";
					}
					// PadLeft only widens shorter values, so 12345 stays five digits long.
					txtItemNumber.Text=sItemvalue.ToString().PadLeft(4,'0') ;
				}		
			}
			catch(Exception excp) 
			{
				MessageBox.Show(excp.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(excp.ToString(), excp.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
			}
		}
		/// <summary>
		/// Looks up the external sub-item label for an indicator and internal series id in
		/// oDsSubItemSeries. It returns an empty string when the table is missing or has no match,
		/// and the first matching row wins.
		/// </summary>
		private void SetSubItemNo(CEnum.ItemIndicator eItemIndicator,int iInteralID,ref string sSubItemNo)
		{
			DataRow[] drItemNo=null;
			
			try
			{
				sSubItemNo=string.Empty;
				if(oDsSubItemSeries!=null && oDsSubItemSeries.Tables.Count>0 &&  oDsSubItemSeries.Tables[0].Rows.Count>0)
				{
					// For example, ALT with id 1 selects rows whose SUB_ITEM_VAL equals the ALT
					// enum's integer value and whose INTERNAL_SERIES_ID is 1.
					drItemNo=oDsSubItemSeries.Tables[0].Select("SUB_ITEM_VAL =" + (int)eItemIndicator +" AND INTERNAL_SERIES_ID =" + iInteralID + "");

					if(drItemNo.Length!=0)
					{
						sSubItemNo=drItemNo[0]["EXTERNAL_SERIES_ID"].ToString();
					}
				}
			}
			catch(Exception excp) 
			{
				MessageBox.Show(excp.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(excp.ToString(), excp.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
			}

		}
		/// <summary>
		/// Counts the non-deleted rows of the given BOM that already use an item number. riCount
		/// stays 0 when the query fails or throws.
		/// </summary>
		private void GetItemNoCount(int iItemNo,int iBomId,ref int riCount)
		{
			string sSql=string.Empty;
			string sRetVal=string.Empty;
			riCount=0;
			CSourceMaster oCSourceMaster=new CSourceMaster();			
			try
			{
				sSql="SELECT COUNT(*) AS CNT FROM BOM_DTL WHERE IS_DELETED=0 AND BOM_ID=" + iBomId +" AND ITEM_NO=" + iItemNo+"";
				sErr=string.Empty;

				if (CAccessGateway.GetFieldValue(sSql,ref sRetVal,ref sErr) == CEnum.ReturnCodes.SUCCESS)
				{
					// A non-numeric result throws before this assignment is made, so the catch
					// leaves riCount at 0.
					riCount=Convert.ToInt32(sRetVal);
				}
				else
				{
					riCount=0;
				}
			}
			catch(Exception excp) 
			{
				MessageBox.Show(excp.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(excp.ToString(), excp.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
			}

		}
		/// <summary>
		/// Builds a filter from the part number, the description or both, loads matching parts into
		/// oDsPartDetails and fills the part fields from them. When nothing matches, txtPartNo is
		/// cleared.
		/// </summary>
		private void GetPartDetails(string sPartNo,string sPartDesc)
		{	
			CPartMaster oCPartMaster=new CPartMaster();
			CSourceMaster oCSourceMaster=new CSourceMaster();
			string sFilter=string.Empty;
			DataSet dsVendorList=new DataSet();
			DataSet dsRetVal=new DataSet();
			string sInsPartno=string.Empty;
			xtlVendors.Nodes.Clear();
			DataRow dr=null;
			int idrc=1;
			try
			{
				if(sPartNo!="")
				{
					// Outside category index 2, the part with id 1 is also excluded. Both branches
					// exclude iParent_PartID.
					if(cboItemCategory.SelectedIndex!=2)
					{
						// Text values pass through oTools.CompileSQL and are sent as N'' Unicode
						// literals.
						sFilter=" PM.PART_ID !=1 AND PM.PART_ID != " + iParent_PartID + " AND  PM.PART_NO=N'" + oTools.CompileSQL(sPartNo) + "'";
					}
					else
					{
						sFilter=" PM.PART_ID != " + iParent_PartID + " AND  PM.PART_NO=N'" + oTools.CompileSQL(sPartNo) + "'";
					}
				}

				// A description alone is combined with the parent-part exclusion. Otherwise it is
				// ANDed onto the part-number condition.
				if(sPartDesc!="")
				{
					if(sFilter!="")
						sFilter = sFilter + " AND PM.PART_DESC=N'" + oTools.CompileSQL(sPartDesc) + "'";
					else
						sFilter = " PM.PART_ID != " + iParent_PartID + " AND PM.PART_DESC=N'" + oTools.CompileSQL(sPartDesc) + "'";
				}

					
				// Outside category index 2, parts in MODIFIED status are dropped; both branches
				// add the same condition.
				if(cboItemCategory.SelectedIndex!=2)
				{
					if(eBOMCategory==CEnum.BOMCategory.MATERIAL_BOM)
					{	
						sFilter = sFilter + " AND PM.PART_STATUS != " + (int)CEnum.PartStatus.MODIFIED;
					}
					else
					{
						sFilter = sFilter + " AND PM.PART_STATUS !=" + (int)CEnum.PartStatus.MODIFIED;
					}
				}

				// FillPartDetails is called only when at least one row comes back, and it receives
				// the whole dataset.
				if(oCPartMaster.GetPartDetails(ref oTools,ref oDsPartDetails,sFilter,ref sErr)==CEnum.ReturnCodes.SUCCESS)
				{
					if(oDsPartDetails!=null && oDsPartDetails.Tables.Count>0 &&  oDsPartDetails.Tables[0].Rows.Count>0)
					{
						FillPartDetails(oDsPartDetails);
					}
					else
					{
						MessageBox.Show(WMsg.MsgManager.GetMessage("M_1876"),oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Information);  
						txtPartNo.Text="";
						return;
					}
				}
				else
				{
					MessageBox.Show(sErr,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);  
				}
			}
			catch(Exception excp) 
			{
				MessageBox.Show(excp.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(excp.ToString(), excp.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
			}
		}
		/// <summary>
		/// Loads the approved vendors for source iValue and the current part into xtlVendors, and
		/// keeps a copy in oDsVendorsCopy1. A non-positive source leaves the list empty.
		/// </summary>
		private void FillVendors(int iValue, WBizLogics.CEnum.Action eAction)
		{
			BOMUtilities utilBOM=new BOMUtilities(ref oTools);
			try
			{
				xtlVendors.Nodes.Clear();
				oDsVendors=new DataSet();				
				if(iValue > 0)
				{
					// Requires a numeric part id in txtPartNo.Tag. An empty tag, as set by
					// ClearValues, throws here and is reported by the catch.
					if(utilBOM.GetApprovedListofVendors(iValue,Convert.ToInt32(txtPartNo.Tag),eAction,ref oDsVendors,ref sErr)==-1)
					{
						//Vendors for each source may not be available, so don't alert the user.
						return;
					}
					if(oDsVendors!=null &&oDsVendors.Tables.Count>0)
					{
						// The copy keeps the list as it was loaded, apart from later edits to the
						// bound table.
						oDsVendorsCopy1=oDsVendors.Copy();
						xtlVendors.KeyFieldName = "VENDOR_CODe";
						xtlVendors.DataSource = oDsVendors.Tables[0].DefaultView ;
						// The first vendor is focused and selected so the list opens with a
						// current row.
						if(xtlVendors.Nodes.Count>0)
						{		
							xtlVendors.FocusedNode = xtlVendors.Nodes.FirstNode;
							xtlVendors.MakeNodeVisible(xtlVendors.Nodes.FirstNode);
							xtlVendors.Nodes.FirstNode.Selected=true;
						}
					}
				}
			}
			catch(Exception excp) 
			{
				MessageBox.Show(excp.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(excp.ToString(), excp.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
			}
		}
		/// <summary>
		/// Starts from the item's approved vendors. If the part has its own vendor list, those rows
		/// are replaced by that list in its order, with PRIORITY numbered from 1.
		/// </summary>
		private void FillPartVendors(int iTemID, int iPartID,WBizLogics.CEnum.Action eAction)
		{
			CSourceMaster oCSourceMaster=new CSourceMaster();
			string sFilter=string.Empty;
			DataSet dsVendorList=new DataSet();
			string sInsPartno=string.Empty;
			xtlVendors.Nodes.Clear();
			DataRow dr=null;
			int idrc=1;
			try
			{
				if((int)oCSourceMaster.GetApprovedVendors(iTemID, ref oDsVendors,ref sErr)==-1)
				{
					return;
				}
				if((int)oCSourceMaster.FillVendorList(Convert.ToInt32(iPartID),ref dsVendorList,ref sErr)==-1)
				{
					
					return;
				}
				if(dsVendorList != null && dsVendorList.Tables.Count > 0 && dsVendorList.Tables[0].Rows.Count > 0)
				{
					// New rows are built from the schema of the first table that
					// GetApprovedVendors returned. That table must therefore have VENDOR_CODE,
					// VENDOR_NAME, VENDOR_REMARKS and PRIORITY columns.
					oDsVendors.Tables[0].Clear();
					foreach(System.Data.DataRow r in dsVendorList.Tables[0].Rows)
					{	
						// Rows with an empty vendor code are skipped and do not use up a priority
						// number. For example, codes A, empty, B become A with priority 1 and B
						// with priority 2.
						if(r["VENDOR_CODE"].ToString() !="")
						{
							dr=oDsVendors.Tables[0].NewRow();
							dr["VENDOR_CODE"]=r["VENDOR_CODE"].ToString();
							dr["VENDOR_NAME"]=r["VENDOR_NAME"].ToString();
							dr["VENDOR_REMARKS"]=r["VENDOR_REMARKS"].ToString();
							dr["PRIORITY"]=idrc;
							oDsVendors.Tables[0].Rows.Add(dr);
							// Accepting each row clears its pending-add state, so the copy taken
							// below holds the rows as unchanged.
							oDsVendors.Tables[0].AcceptChanges();
							idrc++;
						}
					}
				}
				if(oDsVendors!=null &&oDsVendors.Tables.Count>0)
				{
					oDsVendorsCopy1=oDsVendors.Copy();
					xtlVendors.KeyFieldName = "VENDOR_CODe";
					xtlVendors.DataSource = oDsVendors.Tables[0].DefaultView ;
					if(xtlVendors.Nodes.Count>0)
					{		
						xtlVendors.FocusedNode = xtlVendors.Nodes.FirstNode;
						xtlVendors.MakeNodeVisible(xtlVendors.Nodes.FirstNode);
						xtlVendors.Nodes.FirstNode.Selected=true;
					}
				}
			}
			catch(Exception excp) 
			{
				MessageBox.Show(excp.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(excp.ToString(), excp.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
			}
		}
		/// <summary>
		/// Loads the item's substitute parts into xtlSubstitutePart, keyed on SUB_PART_Id, and
		/// keeps a copy in oDsSubstitutePartsCopy. A -1 result returns without showing a message.
		/// </summary>
		private void FillSubstitueParts(int iITemId)
		{
			try
			{
				sErr = string.Empty;
				// The tree is cleared first so that an early return leaves no nodes from the
				// previous item.
				xtlSubstitutePart.Nodes.Clear();
							
				oDsSubstituteParts = new DataSet();

				if((int)oCBOM.GetSubstituteParts(iITemId,ref oDsSubstituteParts,ref sErr)==-1)
				{
					return;
				}

				if (oDsSubstituteParts != null && oDsSubstituteParts.Tables.Count > 0)
				{
					oDsSubstitutePartsCopy = oDsSubstituteParts.Copy();

					xtlSubstitutePart.KeyFieldName = "SUB_PART_Id";
					xtlSubstitutePart.DataSource = oDsSubstituteParts.Tables[0].DefaultView;

					if(xtlSubstitutePart.Nodes.Count>0)
					{
						xtlSubstitutePart.FocusedNode = xtlSubstitutePart.Nodes.FirstNode;
						xtlSubstitutePart.MakeNodeVisible(xtlSubstitutePart.Nodes.FirstNode);
						xtlSubstitutePart.Nodes.FirstNode.Selected=true;
					}
				}
			}
			catch(Exception excp) 
			{
				MessageBox.Show(excp.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(excp.ToString(), excp.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
			}
		}
	}
}
