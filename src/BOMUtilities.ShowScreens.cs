/*
 * Helpers for BOM screens: copying BOM detail rows into a display dataset, opening the BOM
 * explorer and property-value dialogs, assigning a workflow to a BOM, and mapping copied items
 * into a BOM. All of them use the class's shared oTools object for data access, the application
 * name and error logging, and ShowBOMPropertyValue also uses oCBOM. FillDataset and
 * ShowBOMExplorer report failures through a ref error string. ShowBOMPropertyValue, AssignWorkflow
 * and MapItemForBOM show failures in message boxes. When an exception is caught it is passed to
 * oTools.ErrorLog, and any failure of that logging call is swallowed so the catch block itself
 * never throws.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace BOM
{
	/// <summary>
	/// Summary description for BOMUtilities.
	/// </summary>
	public partial class BOMUtilities
	{
		/// <summary>
		/// Fill the Bigger Dataset from BOM Details dataset
		/// </summary>
		/// <param name="oDsData">BigDataset that is to be filled</param>
		/// <param name="oDsBomDetails">Smaller Dataset from which BigDataset is to be filled</param>
		/// <param name="rsErr">Error</param>
		/// <returns>1 for Success, -1 for Fail</returns>
		private int FillDataset(ref DataSet oDsData, DataSet oDsBomDetails, ref string rsErr)
		{
			DataRow drNewRow = null;
			int iStatus=-1;
			try
			{
                iStatus = -1;
                // Returns -1 without setting rsErr when the source is null, has no tables, or its
                // first table has no rows. A null source makes the first test true, so the row
                // count is never read on a null. Callers can only tell this case from a caught
                // exception by rsErr being left unchanged.
                if (!(oDsBomDetails != null && oDsBomDetails.Tables.Count != 0) || oDsBomDetails.Tables[0].Rows.Count == 0) return iStatus;

				foreach (DataRow dr in oDsBomDetails.Tables[0].Rows)
				{
					// Both tables must contain every column named below. A missing column throws
					// and ends the copy, and rows already added stay in oDsData.
					drNewRow=oDsData.Tables[0].NewRow();

					drNewRow["LEVEL_CODE"]=dr["LEVEL_CODE"];
					drNewRow["CHILD_BOM_ID"]=dr["CHILD_BOM_ID"];
					drNewRow["ITEM_NO"]=dr["ITEM_NO"];
					drNewRow["ITEM_NO_DESC"]=dr["ITEM_NO_DESC"];
                    drNewRow["SUB_ITEM_NO"] = dr["SUB_ITEM_NO"];
					drNewRow["PART_NO"]=dr["PART_NO"];
					drNewRow["PART_DESC"]=dr["PART_DESC"];
					drNewRow["PART_TYPE_CODE"]=dr["PART_TYPE_CODE"];
					drNewRow["GENEALOGY_STRING"]=dr["GENEALOGY_STRING"];
					drNewRow["PART_STATUS_DESC"]=dr["PART_STATUS_DESC"];
					drNewRow["PART_REV_NO"]=dr["PART_REV_NO"];
					drNewRow["BOM_STATUS_DESC"]=dr["BOM_STATUS_DESC"];
					drNewRow["EXTERNAL_REV_NO"]=dr["EXTERNAL_REV_NO"];
					drNewRow["BOM_CATEGORY_DESC"]=dr["BOM_CATEGORY_DESC"];
					drNewRow["DISPLAY_QTY"]=dr["DISPLAY_QTY"];
					drNewRow["BOM_ALT"]=dr["BOM_ALT"];
					drNewRow["UOM"]=dr["UOM"];
					drNewRow["ITEM_CATEGORY_DESC"]=dr["ITEM_CATEGORY_DESC"];
					drNewRow["BOM_USAGE"]=dr["BOM_USAGE"];
					drNewRow["QTY_AS_REQD"]=dr["QTY_AS_REQD"];
					drNewRow["REV_SERIES_DESCR"]=dr["REV_SERIES_DESCR"];
					drNewRow["SHAPE_CODE"]=dr["SHAPE_CODE"];
					drNewRow["FORMULA"]=dr["FORMULA"];
					drNewRow["NET_VOLUME"]=dr["NET_VOLUME"];
					drNewRow["GROSS_WEIGHT"]=dr["GROSS_WEIGHT"];
					drNewRow["WEIGHT_UOM"]=dr["WEIGHT_UOM"];
					drNewRow["MANUFACTURER_PART_NO"]=dr["MANUFACTURER_PART_NO"];
					drNewRow["DIMENSION1"]=dr["DIMENSION1"];
					drNewRow["VAR_SIZE1"]=dr["VAR_SIZE1"];
					drNewRow["DIMENSION2"]=dr["DIMENSION2"];
					drNewRow["VAR_SIZE2"]=dr["VAR_SIZE2"];
					drNewRow["DIMENSION3"]=dr["DIMENSION3"];
					drNewRow["VAR_SIZE3"]=dr["VAR_SIZE3"];
					drNewRow["DIMENSION4"]=dr["DIMENSION4"];
					drNewRow["VAR_SIZE4"]=dr["VAR_SIZE4"];
					drNewRow["DIMENSION5"]=dr["DIMENSION5"];
					drNewRow["VAR_SIZE5"]=dr["VAR_SIZE5"];
					drNewRow["DIMENSION6"]=dr["DIMENSION6"];
					drNewRow["VAR_SIZE6"]=dr["VAR_SIZE6"];
					drNewRow["DIMENSION7"]=dr["DIMENSION7"];
					drNewRow["VAR_SIZE7"]=dr["VAR_SIZE7"];
					drNewRow["DIMENSION8"]=dr["DIMENSION8"];
					drNewRow["VAR_SIZE8"]=dr["VAR_SIZE8"];
					drNewRow["DIMENSION9"]=dr["DIMENSION9"];
					drNewRow["VAR_SIZE9"]=dr["VAR_SIZE9"];
					drNewRow["CONV_UOM1"]=dr["CONV_UOM1"];
					drNewRow["CONV_FACT1"]=dr["CONV_FACT1"];
					drNewRow["CONV_VOL1"]=dr["CONV_VOL1"];
					drNewRow["CONV_UOM2"]=dr["CONV_UOM2"];
					drNewRow["CONV_FACT2"]=dr["CONV_FACT2"];
					drNewRow["CONV_VOL2"]=dr["CONV_VOL2"];
					drNewRow["CONV_UOM3"]=dr["CONV_UOM3"];
					drNewRow["CONV_FACT3"]=dr["CONV_FACT3"];
					drNewRow["CONV_VOL3"]=dr["CONV_VOL3"];
					drNewRow["CONV_UOM4"]=dr["CONV_UOM4"];
					drNewRow["CONV_FACT4"]=dr["CONV_FACT4"];
					drNewRow["CONV_VOL4"]=dr["CONV_VOL4"];
					drNewRow["CONV_UOM5"]=dr["CONV_UOM5"];
					drNewRow["CONV_FACT5"]=dr["CONV_FACT5"];
					drNewRow["CONV_VOL5"]=dr["CONV_VOL5"];
					drNewRow["TEXT_ITEM1"]=dr["TEXT_ITEM1"];
					drNewRow["TEXT_ITEM2"]=dr["TEXT_ITEM2"];
					drNewRow["CIRCUIT_REF"]=dr["CIRCUIT_REF"];
					drNewRow["SOURCE_NAME"] = dr["SOURCE_NAME"];
					drNewRow["CONFIGURABLE_STATUS"] = dr["CONFIGURABLE_STATUS"];
					// Converts the flag to text, so the target column must accept strings. "1"
					// gives "Yes". "0", "" and DBNull, which converts to an empty string, give
					// "No". Non-numeric text such as "Y" makes Convert.ToInt32 throw, and the
					// catch also gives "No".
					try
					{
						if(dr["IS_DESIGN_DRIVEN"].ToString()!=string.Empty && Convert.ToInt32(dr["IS_DESIGN_DRIVEN"].ToString()) == 1)
						{
							drNewRow["IS_DESIGN_DRIVEN"]="Yes";
						}
						else
						{
							drNewRow["IS_DESIGN_DRIVEN"]="No";
						}
					}
					catch
					{
						drNewRow["IS_DESIGN_DRIVEN"]="No";
					}

					oDsData.Tables[0].Rows.Add(drNewRow);
					// AcceptChanges runs on the whole dataset after each add, so the copied rows
					// end up Unchanged rather than Added.
					oDsData.AcceptChanges();
				}
				
				// Set only after every source row has been copied.
				iStatus=1;
			}
			catch(Exception ex)
			{
				// Only the message reaches the caller; the full exception text goes to the log.
				rsErr = ex.Message;
				try
				{
					this.oTools.ErrorLog(ex.ToString(),ex.Message,"","BOMUtilities","BOM");
				}
				catch
				{;}
			}
			finally
			{
				
			}
			return iStatus;
		}

		/// <summary> 
		/// Displays the BOM Explorer from the selected BOMID supplied
		/// </summary>
		/// <param name="iBomId">BoMID of the Current BOM</param>
		/// <param name="BOMCategory">Category of the BOM</param>
		/// <param name="viGenoKey">Search value if any</param>
		/// <param name="rsErr">Out parameter:If there is an error while performing operation.</param>
		public void ShowBOMExplorer(int iBomId, WBizLogics.CEnum.BOMCategory BOMCategory, int viGenoKey, ref string rsErr)
		{
			int iAcqId = 0;
			string sAcqName = string.Empty;
			int iStatus = -1;
			
			try
			{
				// A status other than 1 means sAcqName holds error text rather than a name.
				// Throwing it routes that text to rsErr through the catch.
				iStatus = GetLastCachedBOMView(ref iAcqId, ref sAcqName);
				if (iStatus != 1)
				{
					throw new Exception(sAcqName);
				}
				// Maps the cached view id to the form's constructor argument: -1 gives 0, -2 gives
				// 1, -3 gives 2. Any other id, for example 5, also gives 1, the same as -2. All
				// branches pass the same BOM id, category and search key.
				if (iAcqId == -1)
				{
					frmBOMExplorerComprehensiveView objfrmBOMExplorerV1 = new frmBOMExplorerComprehensiveView(0,ref this.oTools);
					objfrmBOMExplorerV1.iParentBOMId = iBomId;
					objfrmBOMExplorerV1.eBOMCategory = BOMCategory;
					objfrmBOMExplorerV1.iGenoKey=viGenoKey;
					// ShowDialog is modal, so the method does not return until the explorer is
					// closed.
					objfrmBOMExplorerV1.ShowDialog();
				}
				else if (iAcqId == -2)
				{
					frmBOMExplorerComprehensiveView objfrmBOMExplorerV1 = new frmBOMExplorerComprehensiveView(1,ref this.oTools);
					objfrmBOMExplorerV1.iParentBOMId = iBomId;
					objfrmBOMExplorerV1.eBOMCategory = BOMCategory;
					objfrmBOMExplorerV1.iGenoKey=viGenoKey;
					objfrmBOMExplorerV1.ShowDialog();
				}
				else if (iAcqId == -3)
				{
					frmBOMExplorerComprehensiveView objfrmBOMExplorerV1 = new frmBOMExplorerComprehensiveView(2,ref this.oTools);
					objfrmBOMExplorerV1.iParentBOMId = iBomId;
					objfrmBOMExplorerV1.eBOMCategory = BOMCategory;
                    objfrmBOMExplorerV1.iGenoKey = viGenoKey;
					objfrmBOMExplorerV1.ShowDialog();
				}
				else
				{
					frmBOMExplorerComprehensiveView objfrmBOMExplorerV1 = new frmBOMExplorerComprehensiveView(1,ref this.oTools);
					objfrmBOMExplorerV1.iParentBOMId = iBomId;
					objfrmBOMExplorerV1.eBOMCategory = BOMCategory;
					objfrmBOMExplorerV1.iGenoKey=viGenoKey;
					objfrmBOMExplorerV1.ShowDialog();
				}
			}
			#region catch
			catch(Exception ex)
			{
				// rsErr is written only on failure and is never cleared on success, so the caller
				// has to reset it before the call.
				rsErr = ex.Message;
				try
				{
					oTools.ErrorLog(ex.ToString(),ex.Message,"","BOMUtilities","BOM");
				}
				catch
				{;}
			}
			#endregion
			finally
			{
			}

		}

		/// <summary>
		/// Show the Properties of the Product Structure
		/// </summary>
		/// <param name="iBomID">BOM_ID of the Current BOM</param>
        public void ShowBOMPropertyValue(int iBomID, WBizLogics.CEnum.BOMCategory eCategory)
		{
			int iGenoKey = -1;
			string sErrDescription = string.Empty;
			int iPartID	= -1;
			int iStatus = 0;
			int iObjectType = -1;
			string sPartNo = string.Empty;
			

			try
			{

                // The genokey for the category is looked up first because the property form needs
                // it. A -1 result shows the returned text and opens nothing.
                if ((int)oCBOM.GetBOMCategoryGenoKey(ref iGenoKey, eCategory, ref sErrDescription) == -1)
				{
					MessageBox.Show(sErrDescription,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					return;
				}
				
				//Security
				WSecurity.CSecurity security = new WSecurity.CSecurity(ref oTools);

                // Viewing needs two permissions: view-property-values on the BOM here, and the
                // same right on its part master below. Either denial ends the method after a
                // message.
                if (!security.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.BOM,
                    iBomID, oTools.LoginName, (WSecurity.CSecurity.SecurityAccess)Shared.NucleusEnumerators.ProductStructure.Security.ViewPropertyValues, ref sErrDescription))
				{
					MessageBox.Show(sErrDescription,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					return;
				}

				// Cleared so the part lookup's error text is not mixed with text from the security
				// check.
				sErrDescription = string.Empty;

				// Resolves the BOM's part id and number. Any result other than Success shows
				// message M_6064 and stops before the part-level check.
				if (oCBOM.GetPartDetailsByBOM(iBomID,ref iStatus,ref iPartID,ref sPartNo,ref sErrDescription) ==
					WBizLogics.CEnum.ReturnCodes.Success)
				{
					iObjectType = -1;

                    if (!security.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.PartMaster, iPartID,
                        oTools.LoginName, (WSecurity.CSecurity.SecurityAccess)Shared.NucleusEnumerators.PartMaster.Security.ViewPropertyValues, ref sErrDescription))
					{//View Properties
						// The message text from M_4815 is followed by the part number and ")." so
						// the user can see which part was denied.
						MessageBox.Show(WMsg.MsgManager.GetMessage("M_4815") + sPartNo + ").", oTools.ApplicationName,
							MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
						return;
					}
				}
				else
				{
					MessageBox.Show(WMsg.MsgManager.GetMessage("M_6064"),oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					return;
				}
						

				// The form's genokey, BOM id and category are all set before ShowDialog, and the
				// dialog shows with a fixed title and no maximize box.
				frmBOMPropertyValues frmBOMProperty = new frmBOMPropertyValues(ref oTools);

                frmBOMProperty.GenoKey = iGenoKey;
				frmBOMProperty.MaximizeBox = false;
				frmBOMProperty.BOM_ID = iBomID;
                frmBOMProperty.BOMCategory = eCategory;
				frmBOMProperty.Text = "Product Structure";
				frmBOMProperty.ShowDialog(); 

			}
			catch(Exception ex)
			{
				// The method returns void, so exceptions are only shown and logged and the caller
				// never learns of the failure.
				MessageBox.Show(ex.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				try
				{
					oTools.ErrorLog(ex.ToString(),ex.Message,"","BOMUtilities","BOM");
				}
				catch
				{;}
			}
			finally
			{
				sErrDescription = null;
				sPartNo = null;
			}
		}

		//BOM-WF-St

		public int AssignWorkflow(int iBomID)
		{
			DataSet oDsTeams = new DataSet();
			int iTeamId = 0;
			int iMailReq = 0;
			bool bResult = false;
			bool bWFTeamAssigned =false;
			string sRouteMsg = string.Empty;
			#region Declaration
			Workflow.cWorkFlow objWorkFlow = new Workflow.cWorkFlow(ref oTools);
			int iStatus = -1;
			string sErrDescription = string.Empty;
			string[] sSqlStrings = new string[1];
			DataSet dsData = new DataSet();
			int  iParentPartId = -1;
			bool bAssigned = false;
			int iAssignedStatus =1;
			Nucleus_GateWay.cSecurity oSecurity = new Nucleus_GateWay.cSecurity(ref oTools);
			Shared.NucleusEnumerators.ReturnCode_Nucleus eReturnCode = Shared.NucleusEnumerators.ReturnCode_Nucleus.Invalid;
			DataSet dsSecurity = new DataSet();
			Shared.NucleusEnumerators.SecurityAccess eSecurityAccess = Shared.NucleusEnumerators.SecurityAccess.NONE;
			#endregion
			try
			{
				// A BOM that already has a workflow assigned shows M_4485 and returns 1. This
				// exit, like the other early informational stops below, returns 1 rather than a
				// failure code.
				if (objWorkFlow.HasWorkFlow(iBomID, "BOM", ref bAssigned, ref iAssignedStatus, ref sErrDescription) > 0)
				{
					if (bAssigned == true)
					{
						MessageBox.Show(WMsg.MsgManager.GetMessage("M_4485"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return 1;
					}

				}
				
				// Builds the request in the "*," + text form that each GetData call in this method
				// uses, with the integer BOM id appended directly.
				sSqlStrings[0] = "*" + ",SELECT PARENT_PART_ID FROM BOM_HDR WHERE BOM_ID = " + iBomID;
				iStatus = oTools.GetData(oTools.Native, sSqlStrings, ref dsData, ref sErrDescription);
				if (dsData != null && dsData.Tables.Count > 0 && dsData.Tables[0].Rows.Count > 0) 
				{
					// Reads only the first row. If no row comes back, iParentPartId stays -1 and
					// the parent-part workflow check below is skipped.
					iParentPartId = Convert.ToInt32(dsData.Tables[0].Rows[0]["PARENT_PART_ID"].ToString());
				}
				if (iParentPartId > 0)
				{
					dsData = null;
					// For parent part 42 in plant 3, this builds "*,BOM_WF 42,3".
					sSqlStrings[0] = "*" + ",BOM_WF " + iParentPartId + "," + oTools.miPlantID;
					iStatus = oTools.GetData(oTools.Native, sSqlStrings, ref dsData, ref sErrDescription);
					// A failed lookup shows M_1285 and returns 1, not -1.
					if (iStatus == -1)
					{
						MessageBox.Show(WMsg.MsgManager.GetMessage("M_1285"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return 1;
					}
					if (dsData != null && dsData.Tables.Count > 0 && dsData.Tables[0].Rows.Count > 0) 
					{
						// A TASK_HAS_WF value of 1 blocks assignment with M_1164. A non-numeric
						// value throws and goes to the catch.
						if (Convert.ToInt32(dsData.Tables[0].Rows[0]["TASK_HAS_WF"].ToString()) == 1)
						{
							MessageBox.Show(WMsg.MsgManager.GetMessage("M_1164"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							return 1;
						}
					}

				}
				sErrDescription = string.Empty;			
				eReturnCode = oSecurity.CheckSecurity(iBomID, Shared.NucleusEnumerators.Nucleus_Objects.BOM,
						Shared.NucleusEnumerators.ProductStructure.Security.Workflow,
						oTools.LoginName, ref eSecurityAccess, ref sErrDescription);
				// Returns -1 only when the check fails and also supplies a message. A failure with
				// an empty message falls through to the assignment dialog.
				if (eReturnCode == Shared.NucleusEnumerators.ReturnCode_Nucleus.Failure)
				{
					// Failure
					if (sErrDescription.Length > 0)
					{
						// Intimate the user of the Error that has occured.
						iStatus = -1;
						MessageBox.Show(sErrDescription, oTools.ApplicationName, MessageBoxButtons.OK,
							MessageBoxIcon.Asterisk);
						return iStatus;
					}
				}
				// The dialog's outputs are read after it closes and before Dispose releases it.
				Workflow.frmAssignWF objfrmAssignWF = new Workflow.frmAssignWF(iBomID,
                    (int)(Workflow.cWorkFlow.ObjectType.BOMHeader),
					"BOM", false,ref this.oTools);
				objfrmAssignWF.ICallFrom = 8;
				objfrmAssignWF.ShowWorkflowsWithExternalStages = false;
				objfrmAssignWF.ShowDialog();
				bWFTeamAssigned = objfrmAssignWF.bWFTeamAssigned;
				iMailReq = objfrmAssignWF.iMailRequred;
				if (bWFTeamAssigned)
				{
					// A guided choice uses the team id picked in the dialog, with no user list or
					// route message. An ad hoc choice uses team id 1 together with the dialog's
					// user dataset and route message.
					bResult = objfrmAssignWF.bIsGuided;
					if (objfrmAssignWF.bIsGuided == true)
					{
						iTeamId = objfrmAssignWF.viWFTeamID;
						oDsTeams = null;
						sRouteMsg = string.Empty;
					}
					else
					{
						iTeamId = 1;	// Ad Hoc
						oDsTeams = objfrmAssignWF.oDsMRUsers;
						sRouteMsg = objfrmAssignWF.sRouteMsg;
					}
				}
				objfrmAssignWF.Dispose();

				// If the dialog closes without a team being assigned, Assign is skipped. iStatus
				// then still holds the status of the most recent GetData call, which is what the
				// method returns.
				if (bWFTeamAssigned)
				{
					// Reset before each Assign call.
					objWorkFlow.iMessageboxResult = 0;
					iStatus = objWorkFlow.Assign(iBomID, "BOM", 
						iTeamId, 
                        (int)(Workflow.cWorkFlow.ObjectType.BOMHeader),
						0, 
						0, 
						0, 
						1, //Should Short Cut Approval(TRUE / FALSE)
						0 , 
						oDsTeams, 
						sRouteMsg, 
                        iMailReq,
						ref sErrDescription,false);
					// The negative status is kept in iStatus before the throw, so after the catch
					// shows the message the method returns that negative value.
					if (iStatus < 0)
					{
						throw (new Exception(sErrDescription));
					}
				}

			}
			catch(Exception ex)
			{
				// An exception with an empty message is neither shown nor logged.
				if (ex.Message.Length >0)
				{
					MessageBox.Show(ex.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					try
					{
						oTools.ErrorLog(ex.ToString(),ex.Message,"","BOMUtilities","BOM");
					}
					catch
					{;}
				}
			}
			finally
			{
				sErrDescription =null;
				objWorkFlow = null;
				oDsTeams=null;

			}
			return iStatus;
		}

		//BOM-WF-En

		/// <summary>
		/// Maps the BOM items to the BOM
		/// </summary>
		/// <param name="oDsCopiedRows">Copied Items to be mapped</param>
		/// <param name="oDsBomDtl">BOM Details dataset</param>
		/// <param name="IsUnderRevision">Under revision option</param>
		/// <param name="eBOMStatus">BOM Status</param>
		/// <param name="eBOMCategory">BOM Category</param>
		/// <param name="iOriginalParentBOMID">Current BOM id</param>
		/// <param name="iOriginalParentPartID">Parent part id of the current BOM</param>
		/// <param name="iGenokey">Genokey for the current BOM category</param>
		/// <returns>1 for Success, -1 for Failure</returns>
		public int MapItemForBOM(DataSet oDsCopiedRows, DataSet oDsBomDtl,int IsUnderRevision,WBizLogics.CEnum.BOM_Status eBOMStatus,WBizLogics.CEnum.BOMCategory eBOMCategory,int iOriginalParentBOMID,int iOriginalParentPartID,int iGenokey)
		{
			DataRow[] dr = null;
			DataRow dr1 = null;
			string sErrDescription = string.Empty;
			bool bValidationStatus=	false;
			WBizLogics.CPartMaster objPartMaster = new WBizLogics.CPartMaster();
			WBizLogics.CBom objBOM = new WBizLogics.CBom();
			DataSet oDsPartDetailsParent = new DataSet();
			DataSet oDsBomDtlNew = new DataSet();
			DataSet oDsContext = new DataSet();
			DataSet oDsSubItemSeries = new DataSet();
			int iItemID = 0;
			int iBOMDtlID = 0;
			int iStatus =-1;
			int iItemMapIndex =1;
			try
			{
                // Both datasets must have rows in their first table, otherwise the method returns
                // -1 without showing any message.
                if (!(oDsCopiedRows != null && oDsCopiedRows.Tables.Count != 0) || oDsCopiedRows.Tables[0].Rows.Count == 0) return iStatus;
                if (!(oDsBomDtl != null && oDsBomDtl.Tables.Count != 0) || oDsBomDtl.Tables[0].Rows.Count == 0) return iStatus;
				

				// iItemMapIndex starts at 1 and may be replaced by the default for the genokey.
				// The sub-item series is loaded once and reused for every item.
				GetDefaultData(iGenokey,ref iItemMapIndex); // Get the Default Values
				GetSubItemSeries(ref oDsSubItemSeries);  // Get details of the sub item series


				foreach (DataRow drNew in oDsCopiedRows.Tables[0].Rows) //To Check the Selected Item with CopiedRows from source
				{
					// For ITEM_ID 17 the filter is "ITEM_ID =17", and only the first match is
					// used. Copied rows with no match are skipped silently. A non-numeric or
					// DBNull ITEM_ID makes Convert.ToInt32 throw into the catch.
					dr=oDsBomDtl.Tables[0].Select("ITEM_ID ="+Convert.ToInt32(drNew["ITEM_ID"].ToString())); // Get each item
					iItemID = Convert.ToInt32(drNew["ITEM_ID"].ToString());
					if (dr.Length > 0)
					{
						dr1=dr[0];
						// An item is skipped silently when the lookup of its child part fails or
						// returns no rows.
						if(objPartMaster.GetPartDetails(ref this.oTools,ref oDsPartDetailsParent," PM.PART_ID =" +Convert.ToInt32(dr1["CHILD_PART_ID"].ToString()), ref sErrDescription)==WBizLogics.CEnum.ReturnCodes.Success)
						{// Get the item details and Proceed if this is a valid part
							if ((oDsPartDetailsParent !=null) && oDsPartDetailsParent.Tables.Count >0 && oDsPartDetailsParent.Tables[0].Rows.Count > 0)
							{
								// Create the blank dataset structure for insertion
								if (oDsBomDtlNew == null ||oDsBomDtlNew.Tables.Count == 0)
								{
									sErrDescription = string.Empty;
									if (CreateBOMDtlDataset(ref oDsBomDtlNew, ref sErrDescription) != 1)
									{
										return iStatus; // Error while creating Data Structure
									}
								}
									// Fill in the data structure details for Insertion into Target BOM
								if(FillBOMDtlValues_MapItems(dr1 ,iItemID, iOriginalParentBOMID, iItemMapIndex,oDsSubItemSeries, ref oDsBomDtlNew) == 1)
								{
									// Reset for each item that is filled. If a later item passes
									// ValidateDtl but gets bValidationStatus false, the method
									// returns -1 even though earlier items were inserted.
									iStatus = -1;
								
									// A -1 from validation ends the whole loop after a message,
									// and items already created stay in the BOM.
									if ((int)objBOM.ValidateDtl(true,iOriginalParentPartID, WBizLogics.CEnum.Action.Add,eBOMCategory,oDsPartDetailsParent,IsUnderRevision, eBOMStatus, 
										ref oDsBomDtlNew, ref oDsContext,ref bValidationStatus, ref sErrDescription) == -1)
									{// Validate the Item						
										MessageBox.Show(sErrDescription, oTools.ApplicationName, MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
										sErrDescription = string.Empty;
										return iStatus; // Validation Failed
									}
									
									if (bValidationStatus) // Validation Passed, Insert the Item
									{
										// A create failure throws, so the catch shows and logs it.
										// Because iStatus was reset for this item, the method then
										// returns -1.
										if ((int)objBOM.CreateBOMDtl(ref iBOMDtlID, ref oDsBomDtlNew, ref sErrDescription) == -1)
										{
											throw( new Exception("Failed to create BOM item. "+ sErrDescription));
										}
										else
										{
											iStatus =1;
										}
									}
								}
							}
						}
					}
				}

				// Returns 1 only when the last item that reached validation was created.
				return iStatus;
			}
			#region catch
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				try
				{
					oTools.ErrorLog(ex.ToString(),ex.Message,"","BOMUtilities","BOM");
				}
				catch
				{;}
			}
			#endregion
			finally
			{
				dr = null;
				objPartMaster = null;
				oDsPartDetailsParent = null;
				dr = null;
				objBOM = null;
				oDsBomDtlNew = null;
				oDsContext = null;
				oDsSubItemSeries= null;
			}
			return iStatus;
		}

	}
}
