/*
 * Removes, imports and exports bills of materials (BOMs) for a WinForms client, and reads BOM
 * workflow state. Each method uses the shared oTools context for login name, message captions and
 * error logging, and reports most outcomes to the user through message boxes. RemoveBOM runs a
 * fixed order of checks before it deletes: extended blocks, category key, delete and part-modify
 * permission, status, revision, usage, confirmation and then workflow flush. ImportBOM builds one
 * detail row from a spreadsheet DataSet through CBom fill, validate and create calls. ExporToExcel
 * builds a fixed-column table, fills it and writes it as a workbook or as tab-delimited text.
 */
using System;
using System.Data;
using System.Windows.Forms;
using WBizLogics;
using WSecurity;
using Workflow;
using Utilities;
using LevelManager;
using Shared;
using WMsg;
namespace BOM
{
	/// <summary>
	/// Summary description for BOMUtilities.
	/// </summary>
	public partial class BOMUtilities
	{
		/// <summary>
		/// Returns 1 only after the header row is deleted; 0 when a business rule, the user or the
		/// workflow flush stops the removal; -1 for a non-positive id, a failed category or
		/// security lookup, or any exception. If the header lookup fails or finds no row, it
		/// returns -1 without any message. sBOMStatus is only cleared here.
		/// </summary>
		public int RemoveBOM(int iBOMId, ref string sBOMStatus)
		{
			string sErr = string.Empty;
			int iBOMStatus = 0;
			DataSet oDsHdrInfo = new DataSet();
			CEnum.BOMCategory BOMCategory = CEnum.BOMCategory.Designer;
			int iObjectTypeGenoKey = 0;
			cWorkFlow oWF = new cWorkFlow(ref oTools);
			CBom oBom = new CBom();
			bool bWFExists = false;
			bool bIsCheckedOut = false;
			int iIsDesigner = 1;
			sBOMStatus = string.Empty;
			int iReturnValue = -1;
			string sBomObjName = string.Empty;
			bool bIsUsed = false;
			cWorkFlow oWorkFlow = new cWorkFlow(ref oTools);	
			string sUserName= string.Empty;
			int iRetVal = -1;
			int iPartID = 0;
			int iPartCheckOutStatus = 0;
			string sBomPartNo = string.Empty;
            int iIsUnderRevision = 0;
            Utilities.DocumentTools oDocTools = new Utilities.DocumentTools(ref oTools);
			try 
			{
				// Zero and negative ids return -1 before any lookup.
				if(iBOMId <= 0) return iReturnValue;
				sErr= string.Empty;
				if(oBom.GetBOMHdrDetails("BH.BOM_ID=" + iBOMId,"",ref oDsHdrInfo,ref sErr) == CEnum.ReturnCodes.SUCCESS)
				{
					if(oDsHdrInfo != null && oDsHdrInfo.Tables.Count > 0 && oDsHdrInfo.Tables[0].Rows.Count > 0)
					{
						// A DBNull or non-numeric BOM_STATUS throws here and ends in the catch, so
						// the method returns -1.
						iBOMStatus = Convert.ToInt32(oDsHdrInfo.Tables[0].Rows[0]["BOM_STATUS"].ToString());
						int.TryParse(oDsHdrInfo.Tables[0].Rows[0]["PARENT_PART_ID"].ToString(),out iPartID);
                        // To Check Extended Blocking Properties
                        iRetVal = oDocTools.CheckExtendedObjects((int)NucleusEnumerators.Nucleus_Objects.BOM, "remove", iBOMId, ref sErr);
                        // Any result other than 1 is thrown with the text left in sErr, so the
                        // catch shows it, logs it and returns -1.
                        if (iRetVal != 1)
                        {
                            throw new System.Exception(sErr);
                        }
						// Only the Finished category id selects the Finished genealogy key; every
						// other category id falls back to Designer.
						if(Convert.ToInt32(oDsHdrInfo.Tables[0].Rows[0]["BOM_CATEGORY_ID"].ToString()) == (int)CEnum.BOMCategory.Finished)
						{
							BOMCategory = CEnum.BOMCategory.Finished;
							if(oBom.GetBOMCategoryGenoKey(ref iObjectTypeGenoKey,BOMCategory,ref sErr) == CEnum.ReturnCodes.FAILURE)
							{
								MessageBox.Show(sErr,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
								return iReturnValue;
							}
						}
						else
						{
							BOMCategory = CEnum.BOMCategory.Designer;
							if(oBom.GetBOMCategoryGenoKey(ref iObjectTypeGenoKey,BOMCategory,ref sErr) == CEnum.ReturnCodes.FAILURE)
							{
								MessageBox.Show(sErr,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
								return iReturnValue;
							}
						}
						// Check whether the User having the permissions to delete the object
						LevelTools oLevTools = new LevelTools(ref oTools);
						CSecurity oSecurity = new CSecurity(ref oTools);
						// DELETE access on the BOM is checked before MODIFY access on its parent
						// part; either denial shows sErr and returns -1.
						if(!oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.BOM,iBOMId,oTools.LoginName,CSecurity.SecurityAccess.DELETE,ref sErr))
						{
							MessageBox.Show(sErr,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
							return iReturnValue;
						}
						sErr = string.Empty;
					    int iBomPartId = -1;
					  if( oBom.GetPartDetailsByBOM(iBOMId, ref iPartID, ref iBomPartId,ref sBomPartNo,ref sErr) == CEnum.ReturnCodes.SUCCESS)
					  {
					      // The part-level MODIFY check is given iBomPartId, the part id returned
					      // second, not iPartID, which receives the genealogy key.
					      if(!oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.Parts,iBomPartId, oTools.LoginName, CSecurity.SecurityAccess.MODIFY,ref sErr))
					       {
								MessageBox.Show(sErr,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
								return iReturnValue;
					       }
					    
					  }
					  else
					  {
							// If the part lookup for the BOM fails, removal stops with -1 even
							// before status is checked.
							MessageBox.Show(MsgManager.GetMessage("M_6064"),oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
							return iReturnValue;
					  }
					   
					    // Any status greater than zero blocks removal, and the method returns 0,
					    // not -1, because this is a rule and not an error.
					    if(iBOMStatus > 0)
						{
							MessageBox.Show(MsgManager.GetMessage("M_2309"),
								oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
							return 0;
						}

						// checking for Under Revision condition 
						if(oDsHdrInfo.Tables[0].Rows[0]["IS_UNDER_REV"].ToString() != string.Empty && Convert.ToInt32(oDsHdrInfo.Tables[0].Rows[0]["IS_UNDER_REV"].ToString()) > 0)
						{
							MessageBox.Show(MsgManager.GetMessage("M_435"),
								oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
							return 0; 
						}
						
						//Checking  Assoication 
						if(oBom.IsBOMUsed(iBOMId,ref bIsUsed,ref sErr ) == CEnum.ReturnCodes.FAILURE)
						{
							throw new Exception(sErr);
						}
						if(bIsUsed)
						{
							MessageBox.Show(sErr,
								oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
							return 0;
						}
						// The second button (No) is the default, so pressing Enter cancels, and
						// cancelling returns 0.
						if(MessageBox.Show(MsgManager.GetMessage("M_206"),
							oTools.ApplicationName,MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2) == DialogResult.No)
							return 0;
	
						// Check whether the BOM having work flow associated. !!!
						if(oWF.HasWorkFlow(iBOMId,"BOM",ref bWFExists,ref iIsDesigner,ref sErr) > 0)
						{
							if(bWFExists)
							{
								iRetVal = oWF.Flush(iBOMId,"BOM",ref sErr,false);
								// Any Flush result below 1 stops the removal before the header is
								// deleted, so the BOM is not deleted while its workflow is still
								// attached.
								if(iRetVal < 1)
								{
									MessageBox.Show(MsgManager.GetMessage("M_1301") + sErr,
										oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
									return 0;
								}
							}
						}
					 
						if(oBom.DeleteHdr(iBOMId,ref sErr) == CEnum.ReturnCodes.FAILURE)
						{
							MessageBox.Show(MsgManager.GetMessage("M_1234") + sErr,
								oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
							return 0;
						}
						else
						{
							MessageBox.Show(MsgManager.GetMessage("M_424") + sErr,
								oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
							// The result is set to 1 before the desktop shortcut is removed, so an
							// exception from that removal shows a message but still returns 1.
							iReturnValue = 1;
							oLevTools.DeleteShortCutFromWrenchDesktop(Enumerators.Objects.BOM,iBOMId);
						}
					}
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				try
				{
					oTools.ErrorLog(e.ToString(), e.Message, "","BOMUtilities","BOM");
				}
				catch{}
			}
			finally
			{
				sErr = null;
				oBom = null;
				oWF = null;
				oDsHdrInfo=null;
				sBomObjName = null;
			}
			return iReturnValue;
		}


		/// <summary>
		/// Renames six known columns to display captions, drops the two id columns if present and
		/// shows the table in a modal help grid titled "Status of BOM ". A missing column among the
		/// six renamed throws and ends in the message and log path.
		/// </summary>
		private void ShowHelpUI(DataTable oDtReason)
		{
			try
			{
				// Changing column names to display
				oDtReason.Columns["ITEM_NO_DESC"].ColumnName ="Item Number";
				oDtReason.Columns["SUB_ITEM_NO"].ColumnName ="Sub Item Number";
				oDtReason.Columns["PART_NO"].ColumnName ="Part Number";
				oDtReason.Columns["STATUS"].ColumnName ="Status";
				oDtReason.Columns["DESCRIPTION"].ColumnName ="Description";
				oDtReason.Columns["GENEALOGY_STRING"].ColumnName ="Genealogy";
				// Columns.Remove cannot be undone by RejectChanges; the AcceptChanges calls only
				// commit row state and do not affect column layout.
				oDtReason.AcceptChanges();
				// Removing columns not required to be displayed
				if(oDtReason.Columns.Contains("BOM_ID"))
				{
					oDtReason.Columns.Remove("BOM_ID");
					oDtReason.AcceptChanges();
				}
				if(oDtReason.Columns.Contains("CHILD_PART_ID"))
				{
					oDtReason.Columns.Remove("CHILD_PART_ID");
					oDtReason.AcceptChanges();
				}
				DataSet oDsReason = new DataSet();
				// The caller's DataTable is renamed and trimmed in place and then added to a new
				// DataSet, so the caller sees the changed columns afterwards.
				oDsReason.Tables.Add(oDtReason);
				// "ITEM_ID" is passed as the key column name for the grid.
				frmHelpGrid oRevSeriesUsageHelp = new frmHelpGrid("Status of BOM ",oDsReason,"ITEM_ID");
				oRevSeriesUsageHelp.ShowDialog();
			}
			catch (Exception oExp)
			{
				MessageBox.Show(oExp.Message,
					oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				try
				{
					oTools.ErrorLog(oExp.ToString(), oExp.Message, "","BOMUtilities","BOM");
				}
				catch{}
			}
		}

		/// <summary>
		/// To show part status
		/// </summary>
		/// <param name="oDtReason">all required details like item no, sub item, status etc</param>
		public void ShowPartStatusUI(DataTable oDtReason,string sCaption)
		{
			try
			{
				// Changing column names to display
				oDtReason.Columns["ITEM_NO_DESC"].ColumnName ="Item Number";
				oDtReason.Columns["SUB_ITEM_NO"].ColumnName ="Sub Item Number";
				oDtReason.Columns["PART_NO"].ColumnName ="Part Number";
				oDtReason.Columns["STATUS"].ColumnName ="Status";
				oDtReason.Columns["DESCRIPTION"].ColumnName ="Description";
				oDtReason.Columns["GENEALOGY_STRING"].ColumnName ="Genealogy";
				oDtReason.AcceptChanges();
				// Removing columns not required to be displayed
				if(oDtReason.Columns.Contains("BOM_ID"))
				{
					oDtReason.Columns.Remove("BOM_ID");
					oDtReason.AcceptChanges();
				}
				if(oDtReason.Columns.Contains("CHILD_PART_ID"))
				{
					oDtReason.Columns.Remove("CHILD_PART_ID");
					oDtReason.AcceptChanges();
				}
				DataSet oDsReason = new DataSet();
				// Tables.Add throws if the table already belongs to another DataSet, so callers
				// must pass a table that belongs to no DataSet.
				oDsReason.Tables.Add(oDtReason);
				frmHelpGrid oRevSeriesUsageHelp = new frmHelpGrid(sCaption,oDsReason,"ITEM_ID");
				oRevSeriesUsageHelp.ShowDialog();
			}
			catch (Exception oExp)
			{
				MessageBox.Show(oExp.Message,
					oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				try
				{
					oTools.ErrorLog(oExp.ToString(), oExp.Message, "","BOMUtilities","BOM");
				}
				catch{}
			}
		}


		/// <summary>
		/// Opens the Command template form for viewing the work flow of corresponding Master object :BOM
		/// </summary>
		/// <param name="iBOMID"></param>
		/// <param name="sWorkflowObjectType"></param>
		public void ShowWorkflow(int iBOMID, string sWorkflowObjectType)
		{
			// Only a -1 result from ShowWorkFlow is reported; other results return silently.
			int iReturn = -1 ;
			string sErr="";
			try
			{
				CommonSearch oCmnSearch=new CommonSearch(ref oTools);
				iReturn = oCmnSearch.ShowWorkFlow(cWorkFlow.DefaultWorkflowTab.BOM,iBOMID,sWorkflowObjectType,ref sErr);
				if (iReturn==-1)
				{
					MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_4090"),2100132,true),oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);					
					return;
				}				
			} 
			catch
			{
				MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_1667"),2100133,true),oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}
		}
		/// <summary>
		/// Flushes the Workflow of corresponding Master object : BOM
		/// </summary>
		/// <param name="iBOMID">BOM ID for Item to be flushed</param>
		/// <returns></returns>
		public int FlushWorkflow(int iBOMID)
		{
			// iRetVal is the result and stays -1 unless a flush completes; iReturn only holds the
			// raw Flush result.
			int iReturn=-1;
			int iRetVal=-1;
			string sErr=string.Empty;
			cWorkFlow oWF = new cWorkFlow(ref oTools);  
			bool bWFAssigned=false;
			int iIsDesiner = 0;
			string sCreatedBy = string.Empty;
			string sRetVal = string.Empty;

			try
			{
				// Only 0 is rejected here; negative ids go on to the lookups.
				if(iBOMID == 0)
					return iRetVal;

				WSecurity.Tools oTool = new WSecurity.Tools(ref oTools);
			
				// Non-administrators may flush only BOMs they created. CREATED_BY is trimmed and
				// compared with the login name without regard to case, so " jsmith " matches
				// "JSMITH".
				if (oTool.GetAdminAccess(oTools.LoginName, ref sErr) < 1)
				{
					sErr = string.Empty;
					if(CAccessGateway.GetFieldValue("CREATED_BY","BOM_HDR"," BOM_ID =" + iBOMID,ref sRetVal,ref sErr) == CEnum.ReturnCodes.SUCCESS)
					{
						// An empty CREATED_BY value or a failed lookup does not block the flush;
						// only a non-matching creator returns -1.
						if(sRetVal.Length > 0)
						{
							if(!sRetVal.Trim().ToUpper().Equals(oTools.LoginName.ToUpper()))
							{
								MessageBox.Show(MsgManager.GetMessage("M_2306"),
									oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
								return -1;
							}
						}
					}
				}
			
				if(oWF.HasWorkFlow(iBOMID,"BOM",ref bWFAssigned, ref iIsDesiner,ref sErr) > 0)
				{
					if(bWFAssigned)
					{
						// Only a workflow that is assigned and has iIsDesiner equal to 0 is
						// flushed. With no workflow or a designer workflow, the method returns -1
						// without a message.
						if(iIsDesiner == 0)
						{
							if(MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_249"),2100319,false),
								oTools.ApplicationName,MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2) == DialogResult.No)
								return iRetVal;

							iReturn = oWF.Flush(iBOMID, "BOM", ref sErr, false);
						
							// Only -1 from Flush counts as failure here; any other value sets the
							// result to 1.
							if(iReturn == -1)
								throw new Exception(sErr);
							iRetVal=1;
						}
					}
				}
			}
			catch(Exception oExp)
			{
				MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_1303"),2100320,true) + "\n\n" + oExp.Message,
					oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				try
				{
					oTools.ErrorLog(oExp.ToString(), oExp.Message, "","BOMUtilities","BOM");
				}
				catch{}
			}
			finally
			{
				sErr = null;
				oWF = null;
			}
			return iRetVal;
		}

		/// <summary>
		/// Get the Workflow data to the dataset based on the BOMID
		/// </summary>
		/// <param name="oDsWFData">Based the action(DataSet)</param>
		/// <param name="iBOMID">BOM ID</param>
		/// <returns></returns>
		public CEnum.WorkflowAction GetWorkflowData(ref DataSet oDsWFData,int iBOMID)
		{
			cWorkFlow	oWF=new cWorkFlow(ref oTools); 
			bool		bWFAssigned		= false;			
			int			iIsDesiner		= 1;			
			bool		bIsRspnsbl		= false;			
			int			iRetVal			= -1;			
			CEnum.WorkflowAction actIndex		= CEnum.WorkflowAction.NONE;
			
			try 
			{
				string sErr=string.Empty;

				// If HasWorkFlow returns zero or less, or throws, the result stays NONE.
				if(oWF.HasWorkFlow(iBOMID,"BOM",ref bWFAssigned,ref iIsDesiner,ref sErr) > 0)
				{
					// AssignW/ option will be displayed only for wf assigned objects.
					if(bWFAssigned && iIsDesiner == 0)
					{
						actIndex = CEnum.WorkflowAction.CANAssignW;

						// Responsible for current stage action option will be displayed only for wf assigned objects.
						iRetVal = oWF.CurrUsrInActStage(iBOMID,"BOM",ref bIsRspnsbl,ref sErr);
						
						// Both sides are bools, so the single & still reads as a logical AND. A
						// result of 1 with bIsRspnsbl true raises CANAssignW to CANPmtToNextStep.
						if(iRetVal > 0 & bIsRspnsbl)
						{
							actIndex = CEnum.WorkflowAction.CANPmtToNextStep;

							// Update W/ option will be displayed only for wf assigned objects.					
							if(oWF.GetWorkSpaceObj(ref oDsWFData,"BOM",iBOMID,ref sErr) == 1)
							{
								// CANUpdateW replaces CANPmtToNextStep only when GetWorkSpaceObj
								// returns exactly 1.
								actIndex = CEnum.WorkflowAction.CANUpdateW;
							}
						}						
					}
					else if(!bWFAssigned)
					{
						actIndex = CEnum.WorkflowAction.CANAssignDefW;
					}
					else if(bWFAssigned && iIsDesiner == 1)
					{
						actIndex = CEnum.WorkflowAction.CANAssignW;
					}
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				try
				{
					oTools.ErrorLog(e.ToString(), e.Message, "","BOMUtilities","BOM");
				}
				catch{}
			}
			finally
			{
				oWF		= null;
			}
			return actIndex;
		}

		/// <summary>
		/// to create a dataset of required fileds in BOM
		/// </summary>
		/// <param name="roDsItemInfo">to hold the dataset created</param>
		/// <returns>When success it returns 1 otherwise returns -1 </returns>
		private int CreateBOMDtlDataset(ref DataSet roDsItemInfo,ref string rsErr) 
		{
			int						iReturnValue		= -1;
			CBom					oBom				= new CBom();
		
			try 
			{
				roDsItemInfo		= null;		
				roDsItemInfo		= new DataSet();
				string sErr			= string.Empty;

				// The text GetBOMDetails puts in the local sErr is dropped; callers only get the
				// generic message.
				if(oBom.GetBOMDetails(0,ref roDsItemInfo,true,ref sErr) == CEnum.ReturnCodes.SUCCESS)
				{
					if(roDsItemInfo != null && roDsItemInfo.Tables.Count > 0)
					{
						iReturnValue=1;
					}
					else
					{
						rsErr=MsgManager.GetMessage("M_5918");
					}
				}
				else
				{
					rsErr=MsgManager.GetMessage("M_5918");
				}
			}
			catch (Exception e)
			{
				rsErr=e.Message;
				try
				{
					oTools.ErrorLog(e.ToString(), e.Message, "","BOMUtilities","BOM");
				}
				catch{}
			}
			finally
			{
				oBom				= null;
			}
			return iReturnValue;
		}

		/// <summary>
		/// To import BOM from excel
		/// </summary>
		/// <param name="viITemID"></param>
		/// <param name="oDsBomDtl"></param>
		/// <param name="IsUnderRevision"></param>
		/// <param name="eBOMStatus"></param>
		/// <param name="eBOMCategory">Finished/Designer</param>
		/// <param name="iOriginalParentBOMID">parent BOMID</param>
		/// <param name="iOriginalParentPartID">parent PART ID</param>
		/// <param name="iGenokey"></param>
		/// <returns>SUCCESS if all the childrens BOM details are entered/1,
		/// FAILURE if BOM wasn't entered/-1, else 0</returns>
		public int ImportBOM(int viITemID,DataSet oDsBomDtl,int IsUnderRevision,
			CEnum.BOM_Status eBOMStatus,CEnum.BOMCategory eBOMCategory,
			int iOriginalParentBOMID,int iOriginalParentPartID,int iGenokey)
		{
			DataRow[] drs						= null;
			DataRow dr							= null;
			string sErr							= string.Empty;
			bool bCanCreateBOMDtl				= false;
			CPartMaster oPM						= new CPartMaster();
			CBom oBOM							= new CBom();
			DataSet oDsPartDetails				= new DataSet();
			DataSet oDsBOMDtl					= new DataSet();
			DataSet oDsCircuitRef				= new DataSet();
			DataSet oDsSubItemNo				= new DataSet();
			int iIncrBy							= 1;
			int iReturn							= -1;
	
			try
			{
				if(oDsBomDtl != null && oDsBomDtl.Tables.Count > 0 && oDsBomDtl.Tables[0].Rows.Count > 0)
				{
					//increment by default
					GetDefaultData(iGenokey,ref iIncrBy);

					//subitem no series
					GetSubItemSeries(ref oDsSubItemNo);

					// Only the first row with a matching ITEM_ID is used; any other rows with the
					// same ITEM_ID are ignored.
					drs = oDsBomDtl.Tables[0].Select("ITEM_ID=" + viITemID);
					if(drs.Length > 0)
					{
						dr = drs[0];

						// CHILD_PART_ID must parse as an integer; a blank value throws and turns
						// into the thrown Exception.
						if(oPM.GetPartDetails(ref oTools,ref oDsPartDetails," PM.PART_ID =" + Convert.ToInt32(dr["CHILD_PART_ID"].ToString()),ref sErr) == CEnum.ReturnCodes.SUCCESS)
						{
							if(oDsPartDetails != null && oDsPartDetails.Tables.Count > 0 && oDsPartDetails.Tables[0].Rows.Count > 0)
							{
								//Create a dataset of fields req to fill bom data
								if(oDsBOMDtl == null || oDsBOMDtl.Tables.Count == 0)
								{
									sErr = string.Empty;
									if(this.CreateBOMDtlDataset(ref oDsBOMDtl,ref sErr) != 1)
									{
										return iReturn;
									}
								}

								if(oBOM.FillBOMDtlValues(false,dr,viITemID,iOriginalParentBOMID,iIncrBy,oDsSubItemNo,ref oDsBOMDtl,!((eBOMCategory == CEnum.BOMCategory.Finished) && bCopyItemSubItemNo)) == 1)
									// if we are copying a finsished BOM, the constructed BOM's item and sub item numbers will be the values
									// in Excel sheet.
								{
									// The filter is the original BOM id followed by the item
									// clause; ORIGINAL_BOM_ID 12 and item 5 give "12 AND
									// ITEM_ID=5". The return code is ignored, so a failed lookup
									// leaves the circuit DataSet as it was.
									oBOM.GetCircuitReference(Convert.ToInt32(dr["ORIGINAL_BOM_ID"].ToString()) + " AND ITEM_ID=" + viITemID,ref oDsCircuitRef,ref sErr);
									
									// Validation runs in EDIT mode against the original parent
									// part. A FAILURE code throws, while a SUCCESS with
									// bCanCreateBOMDtl false returns -1 quietly.
									if(oBOM.ValidateDtl(true,iOriginalParentPartID,CEnum.Action.EDIT,eBOMCategory,oDsPartDetails,IsUnderRevision,
										eBOMStatus,ref oDsBOMDtl,ref oDsCircuitRef,ref bCanCreateBOMDtl,ref sErr) == CEnum.ReturnCodes.FAILURE)
									{
										throw new Exception("Failed to validate BOM. " + sErr);
									}

									if(bCanCreateBOMDtl)
									{
										// viITemID is passed by ref, so CreateBOMDtl may change
										// it.
										if(oBOM.CreateBOMDtl(ref viITemID,ref oDsBOMDtl,ref sErr) == CEnum.ReturnCodes.FAILURE)
										{
											throw new Exception("Failed to import BOM. " + sErr);
										}
										iReturn = 1;
									}
								}
							}
						}
					}
				}
			}
			catch(Exception e)
			{
				throw new Exception(e.Message); 
			}
			finally
			{
				drs = null;
				oPM = null;
				oDsPartDetails = null;
				drs = null;
				oBOM = null;
				oDsBOMDtl = null;
				oDsCircuitRef = null;
				oDsSubItemNo = null;
			}
			return iReturn;
		}

		/// <summary>
		/// Gets the Increment by value from dp_level_bom table
		/// </summary>
		/// <param name="iGenoKey">BOM geno key</param>
		/// <param name="iIncrBy">to fill Item/Sub item no in BOM</param>
		private void GetDefaultData(int iGenoKey,ref int iIncrBy)
		{
				
			string sRetVal = string.Empty;
			string sQuery = string.Empty;
			string sErrMsg = string.Empty;
			
			try 
			{
				sQuery = " GENO_KEY =" + iGenoKey;
				if(CAccessGateway.GetFieldValue("ITEM_INCR_BY","DP_LEVEL_BOM",sQuery,ref sRetVal,ref sErrMsg) == CEnum.ReturnCodes.SUCCESS)
				{
					if(sRetVal != "")
					{
						iIncrBy=Convert.ToInt32(sRetVal);
					}
					else
					{
						iIncrBy = 1;
					}
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				try
				{
					oTools.ErrorLog(e.ToString(), e.Message, "","BOMUtilities","BOM");
				}
				catch{}
			}
			

		}
		
		/// <summary>
		/// Getting SubItemSeries using Geno_key 
		/// </summary>
		/// <param name="oDsSubItemSeries">DataSet containing the series </param>
		private void GetSubItemSeries(ref DataSet oDsSubItemSeries)
		{
			string sErr = string.Empty;
			CBom oBom = new CBom();
			try 
			{
				if(oBom.GetSubItemSeries(ref oDsSubItemSeries,ref sErr ) == CEnum.ReturnCodes.FAILURE)
				{
					MessageBox.Show(MsgManager.GetMessage("M_1380") + sErr,
						oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					return;
				}
				else
				{
					if(!(oDsSubItemSeries != null && oDsSubItemSeries.Tables.Count > 0 && oDsSubItemSeries.Tables[0].Rows.Count > 0))
					{
						MessageBox.Show(MsgManager.GetMessage("M_3653"),
							oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
						return;
					}
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				try
				{
					oTools.ErrorLog(e.ToString(), e.Message, "","BOMUtilities","BOM");
				}
				catch{}
			}
			finally
			{
				oBom = null;
			}
		}
		/// <summary>
		///  to exporto BOM to XL
		/// </summary>
		/// <param name="oDsBomDtl">Dataset that contains the details</param>
		/// <param name="sErr">Error return string, if any</param>
		/// <returns>
		/// When everything goes well returns 1,
		/// else returns -1
		/// </returns>
		public int ExporToExcel(DataSet oDsBomDtl,bool bCSVFormat,string sParentPartNo,ref string sErr)
		{
			DataSet oDsBOM = new DataSet();
			int iReturn = -1;
			
			try 
			{
				// The wait cursor is put back in finally, so it is reset on every path, including
				// exceptions.
				Cursor.Current = Cursors.WaitCursor;
				sErr=string.Empty;
				if(this.CreateDataset(ref oDsBOM,ref sErr) == 1)
				{
					sErr=string.Empty;
					if(this.FillDataset(ref oDsBOM,oDsBomDtl,ref sErr) == 1)
					{
						if(oDsBOM != null && oDsBOM.Tables.Count > 0 && oDsBOM.Tables[0].Rows.Count > 0)
						{
							// The sort is set only on the DefaultView; the rows of the table keep
							// the order FillDataset gave them.
							oDsBOM.Tables[0].DefaultView.Sort="ITEM_NO,SUB_ITEM_NO";
							// Export DS to Excel Interface
							AppLink.ExcelInterface oExcelInterface = new AppLink.ExcelInterface(ref oTools);
							// False writes a workbook named from the parent part number; true
							// writes tab-delimited text, and the part number becomes the table
							// name instead.
							if (!bCSVFormat)
							{
								if(oExcelInterface.WriteToExcelBOM(oDsBOM.Tables[0], sParentPartNo, ref sErr) != 1)
									throw new Exception(sErr);
							}
							else
							{
								oDsBOM.Tables[0].TableName = sParentPartNo.ToString();
								if (oExcelInterface.WriteToExcelBOM_TabDelimitedText(oDsBOM.Tables[0], ref sErr) != 1)
									throw new Exception(sErr);
							}
							iReturn=1;
						}
					}
					else
					{
						sErr=MsgManager.GetMessage("M_5906");
					}
				}
				else
				{
					sErr=MsgManager.GetMessage("M_5906");
				}
			}
			catch (Exception e)
			{
				sErr=e.Message;
				try
				{
					oTools.ErrorLog(e.ToString(), e.Message, "","BOMUtilities","BOM");
				}
				catch{}
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				oDsBOM = null;
			}
			return iReturn;
		}

		/// <summary>
		/// to create a dataset of required fileds in BOM
		/// </summary>
		/// <param name="oDsData">to hold the dataset created</param>
		/// <returns>When success it returns 1 otherwise returns -1 </returns>
		private int CreateDataset(ref DataSet oDsData,ref string rsErr)
		{
			int iReturn = -1;

			try 
			{
				oDsData = new DataSet();
				oDsData.Tables.Add();
				oDsData.Tables[0].Columns.Add("LEVEL_CODE");
				oDsData.Tables[0].Columns.Add("CHILD_BOM_ID");
				oDsData.Tables[0].Columns.Add("ITEM_NO");
				oDsData.Tables[0].Columns.Add("ITEM_NO_DESC");
				oDsData.Tables[0].Columns.Add("SUB_ITEM_NO");
				oDsData.Tables[0].Columns.Add("PART_NO");
				oDsData.Tables[0].Columns.Add("PART_DESC");
				oDsData.Tables[0].Columns.Add("PART_TYPE_CODE");
				oDsData.Tables[0].Columns.Add("GENEALOGY_STRING");
				oDsData.Tables[0].Columns.Add("PART_STATUS_DESC");
				oDsData.Tables[0].Columns.Add("PART_REV_NO");
				oDsData.Tables[0].Columns.Add("BOM_STATUS_DESC");
				oDsData.Tables[0].Columns.Add("EXTERNAL_REV_NO");
				oDsData.Tables[0].Columns.Add("BOM_CATEGORY_DESC");
				oDsData.Tables[0].Columns.Add("DISPLAY_QTY");
				oDsData.Tables[0].Columns.Add("BOM_ALT");
				oDsData.Tables[0].Columns.Add("UOM");
				oDsData.Tables[0].Columns.Add("ITEM_CATEGORY_DESC");
				oDsData.Tables[0].Columns.Add("BOM_USAGE");
				oDsData.Tables[0].Columns.Add("QTY_AS_REQD");
				oDsData.Tables[0].Columns.Add("REV_SERIES_DESCR");
				oDsData.Tables[0].Columns.Add("SHAPE_CODE");
				oDsData.Tables[0].Columns.Add("FORMULA");
				oDsData.Tables[0].Columns.Add("NET_VOLUME");
				oDsData.Tables[0].Columns.Add("GROSS_WEIGHT");
				oDsData.Tables[0].Columns.Add("WEIGHT_UOM");
				oDsData.Tables[0].Columns.Add("MANUFACTURER_PART_NO");
				oDsData.Tables[0].Columns.Add("DIMENSION1");
				oDsData.Tables[0].Columns.Add("VAR_SIZE1");
				oDsData.Tables[0].Columns.Add("DIMENSION2");
				oDsData.Tables[0].Columns.Add("VAR_SIZE2");
				oDsData.Tables[0].Columns.Add("DIMENSION3");
				oDsData.Tables[0].Columns.Add("VAR_SIZE3");
				oDsData.Tables[0].Columns.Add("DIMENSION4");
				oDsData.Tables[0].Columns.Add("VAR_SIZE4");
				oDsData.Tables[0].Columns.Add("DIMENSION5");
				oDsData.Tables[0].Columns.Add("VAR_SIZE5");
				oDsData.Tables[0].Columns.Add("DIMENSION6");
				oDsData.Tables[0].Columns.Add("VAR_SIZE6");
				oDsData.Tables[0].Columns.Add("DIMENSION7");
				oDsData.Tables[0].Columns.Add("VAR_SIZE7");
				oDsData.Tables[0].Columns.Add("DIMENSION8");
				oDsData.Tables[0].Columns.Add("VAR_SIZE8");
				oDsData.Tables[0].Columns.Add("DIMENSION9");
				oDsData.Tables[0].Columns.Add("VAR_SIZE9");
				oDsData.Tables[0].Columns.Add("CONV_UOM1");
				oDsData.Tables[0].Columns.Add("CONV_FACT1");
				oDsData.Tables[0].Columns.Add("CONV_VOL1");
				oDsData.Tables[0].Columns.Add("CONV_UOM2");
				oDsData.Tables[0].Columns.Add("CONV_FACT2");
				oDsData.Tables[0].Columns.Add("CONV_VOL2");
				oDsData.Tables[0].Columns.Add("CONV_UOM3");
				oDsData.Tables[0].Columns.Add("CONV_FACT3");
				oDsData.Tables[0].Columns.Add("CONV_VOL3");
				oDsData.Tables[0].Columns.Add("CONV_UOM4");
				oDsData.Tables[0].Columns.Add("CONV_FACT4");
				oDsData.Tables[0].Columns.Add("CONV_VOL4");
				oDsData.Tables[0].Columns.Add("CONV_UOM5");
				oDsData.Tables[0].Columns.Add("CONV_FACT5");
				oDsData.Tables[0].Columns.Add("CONV_VOL5");
				oDsData.Tables[0].Columns.Add("TEXT_ITEM1");
				oDsData.Tables[0].Columns.Add("TEXT_ITEM2");
				oDsData.Tables[0].Columns.Add("CIRCUIT_REF");
				oDsData.Tables[0].Columns.Add("SOURCE_NAME");
				oDsData.Tables[0].Columns.Add("CONFIGURABLE_STATUS");
				oDsData.Tables[0].Columns.Add("IS_DESIGN_DRIVEN");
				// The table has no rows at this point, so AcceptChanges only marks the new DataSet
				// as unchanged.
				oDsData.AcceptChanges();
				iReturn = 1;
			}
			catch (Exception e)
			{
				rsErr=e.Message;
				try
				{
					oTools.ErrorLog(e.ToString(), e.Message, "","BOMUtilities","BOM");
				}
				catch{}
			}
			return iReturn;
		}
	}
}
