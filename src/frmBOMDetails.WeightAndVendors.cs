/*
 * Three form helpers, each using datasets and controls the form has already loaded. The first
 * builds a filter from the first row of oDsBOMHeader, asks oCBOM for matching BOM headers and
 * stores the chosen BOM id in the shared field iChildBOMId. The second puts the values of
 * oDsVariableItems into the shape formula text and evaluates it to a weight string. The third
 * swaps the priorities of the selected vendor node and its neighbour in xtlVendors. Exceptions are
 * shown or returned as text and written to oTools.ErrorLog, and any error from the logging call
 * itself is swallowed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Shared;
using WBizLogics;

namespace BOM
{
	public partial class frmBOMDetails: System.Windows.Forms.Form
	{
		#region BOM Methods

		/// <summary>
		/// The result is returned through iChildBOMId. Ret_Val starts at 1 and is set to -1 only
		/// when GetBOMDtlForPart does not return 1.
		/// </summary>
		private int GetBomForPart(int viPartId)
		{
			int                             Ret_Val = 1;
			DataSet                         odsBom;
			DataSet                         odsBomDtl;
			string                          sCondStr;
			BOMUtilities                    oBomUtil;
            try
            {
				odsBom          = new DataSet();
				odsBomDtl       = new DataSet();
				sCondStr        = string.Empty;
				oBomUtil        = new BOMUtilities(ref oTools);
				// Reset first so any path that finds no BOM leaves the field at 0.
				iChildBOMId     = 0;

				if (oDsBOMHeader != null && oDsBOMHeader.Tables.Count > 0 && oDsBOMHeader.Tables[0].Rows.Count > 0)
				{
                    // A blank BOM_USAGE_ID leaves sCondStr empty, so the header query below is
                    // skipped.
                    if(oDsBOMHeader.Tables[0].Rows[0]["BOM_USAGE_ID"].ToString() != "")
                    {
						// Engineering BOMs are filtered by plant only, while other categories also
						// pin BOM_CATEGORY_ID to the manufacturing value. Non-zero IS_VARIANT adds
						// BOM_GROUP_ID. Example: part 15, usage 2, alt 1, non-variant, plant 3,
						// engineering gives " PARENT_PART_ID = 15 AND BH.BOM_USAGE_ID =2 AND
						// BH.BOM_ALT =1 AND BH.IS_VARIANT=0 AND BH.PLANT_ID =3".
						if(eBOMCategory == CEnum.BOMCategory.BOMENGG)
						{
							// Convert.ToInt32 throws on an empty or non-numeric value, which is
							// handled by the catch block below.
							if (Convert.ToInt32(oDsBOMHeader.Tables[0].Rows[0]["IS_VARIANT"].ToString()) == 0)
							{	
								sCondStr = " PARENT_PART_ID = " + viPartId + " AND BH.BOM_USAGE_ID =" + Convert.ToInt32(oDsBOMHeader.Tables[0].Rows[0]["BOM_USAGE_ID"].ToString()) + " AND BH.BOM_ALT =" + Convert.ToInt32(oDsBOMHeader.Tables[0].Rows[0]["BOM_ALT"].ToString()) + " AND BH.IS_VARIANT=" + Convert.ToInt32(oDsBOMHeader.Tables[0].Rows[0]["IS_VARIANT"].ToString()) + " AND BH.PLANT_ID =" + oTools.miPlantID;
							}
							else
							{
								sCondStr = " PARENT_PART_ID = " + viPartId + " AND BH.BOM_USAGE_ID =" + Convert.ToInt32(oDsBOMHeader.Tables[0].Rows[0]["BOM_USAGE_ID"].ToString()) + " AND BH.BOM_ALT =" + Convert.ToInt32(oDsBOMHeader.Tables[0].Rows[0]["BOM_ALT"].ToString()) + " AND BH.IS_VARIANT=" + Convert.ToInt32(oDsBOMHeader.Tables[0].Rows[0]["IS_VARIANT"].ToString()) + " AND BH.BOM_GROUP_ID=" + Convert.ToInt32(oDsBOMHeader.Tables[0].Rows[0]["BOM_GROUP_ID"].ToString()) + " AND BH.PLANT_ID =" + oTools.miPlantID;
							}
						}
						else
						{
							if (Convert.ToInt32(oDsBOMHeader.Tables[0].Rows[0]["IS_VARIANT"].ToString()) == 0)
							{	
								sCondStr = " PARENT_PART_ID = " + viPartId + " AND BH.BOM_USAGE_ID =" + Convert.ToInt32(oDsBOMHeader.Tables[0].Rows[0]["BOM_USAGE_ID"].ToString()) + " AND BH.BOM_ALT =" + Convert.ToInt32(oDsBOMHeader.Tables[0].Rows[0]["BOM_ALT"].ToString()) + " AND BH.IS_VARIANT=" + Convert.ToInt32(oDsBOMHeader.Tables[0].Rows[0]["IS_VARIANT"].ToString()) + " AND BH.BOM_CATEGORY_ID=" + (int)CEnum.BOMCategory.BOMMFG + " AND BH.PLANT_ID =" + oTools.miPlantID;
							}
							else
							{
								sCondStr = " PARENT_PART_ID = " + viPartId + " AND BH.BOM_USAGE_ID =" + Convert.ToInt32(oDsBOMHeader.Tables[0].Rows[0]["BOM_USAGE_ID"].ToString()) + " AND BH.BOM_ALT =" + Convert.ToInt32(oDsBOMHeader.Tables[0].Rows[0]["BOM_ALT"].ToString()) + " AND BH.IS_VARIANT=" + Convert.ToInt32(oDsBOMHeader.Tables[0].Rows[0]["IS_VARIANT"].ToString()) + " AND BH.BOM_GROUP_ID=" + Convert.ToInt32(oDsBOMHeader.Tables[0].Rows[0]["BOM_GROUP_ID"].ToString()) + " AND BH.BOM_CATEGORY_ID=" + (int)CEnum.BOMCategory.BOMMFG + " AND BH.PLANT_ID =" + oTools.miPlantID;
							}
						}
					}

                    if (sCondStr != "")
                    {
                        // A return of -1 is treated as failure, which leaves iChildBOMId at 0 and
                        // the return value at 1.
                        if ((int)oCBOM.GetBOMHdrDetails(sCondStr, "", ref odsBom, ref sErr) != -1)
                        {
                            if (odsBom != null && odsBom.Tables.Count > 0 && odsBom.Tables[0].Rows.Count > 0)
                            {
                                // When several headers match, BOMUtilities narrows them and the
                                // first row of its result supplies the id.
                                if (odsBom.Tables[0].Rows.Count > 1)
                                {
									if (oBomUtil.GetBOMDtlForPart(odsBom, ref odsBomDtl, ref sErr) == 1)
									{
                                        iChildBOMId = Convert.ToInt32(odsBomDtl.Tables[0].Rows[0]["BOM_ID"].ToString());
									}
									else
									{
										Ret_Val = -1;
									}
                                }
                                else
                                {
                                    iChildBOMId = Convert.ToInt32(odsBom.Tables[0].Rows[0]["BOM_ID"].ToString());
									// With iCalledForMapItem set to 1, the user confirms the
									// single match, and answering No resets the id to 0.
									if(iCalledForMapItem == 1)
									{
										if(MessageBox.Show(WMsg.MsgManager.GetMessage("M_426"),oTools.ApplicationName,MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No)
										{
											iChildBOMId = 0;
										}
									}
								}
                            }

                        }//If SP Executes sucessfully
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
                try
                {
                    // The nested try keeps a failure while logging from escaping the handler.
                    oTools.ErrorLog(e.ToString(),e.Message,"",this.Name,"BOM");
                }
                catch{}
            }
			finally
			{
				odsBom = null;
				odsBomDtl = null;
				sCondStr = null;
				oBomUtil = null;
			}
			return Ret_Val;
		}

		/// <summary>
		/// Returns 1 only when at least one substitution changed the formula and the evaluator
		/// succeeded, with the result left in sWeight. The weight, gross weight and item quantity
		/// boxes are blanked first, so they stay empty on every failure path.
		/// </summary>
		private int CalculateWeight(ref string sWeight, ref string rsErr)
		{
			string                              sCalculateWeightFormula      = string.Empty;
			int                                 Ret_Val     = -1;

            try
            {
				sWeight = string.Empty;
                txtWeight.Text = "";
                txtGrossWeight.Text = "";
                txtItemQty.Text = "";

                if (txtShape.Text.Trim() == "")
                {
					MessageBox.Show(WMsg.MsgManager.GetMessage("M_2961"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return Ret_Val;
                }

				// An empty formula undoes the shape choice: browsing is re-enabled, the variable
				// rows are cleared, and the shape text and tag are blanked.
				if (txtFormula.Text.Trim() == "")
				{
					MessageBox.Show(WMsg.MsgManager.GetMessage("M_4061"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					btnbrowseShape.Enabled = true;
					if (oDsVariableItems != null && oDsVariableItems.Tables.Count > 0)
						oDsVariableItems.Tables[0].Rows.Clear();
                    txtShape.Text = "";
                    txtShape.Tag = "";
					return Ret_Val;
				}

				sCalculateWeightFormula = txtFormula.Text.Trim();

				if (oDsVariableItems != null && oDsVariableItems.Tables.Count > 0 && oDsVariableItems.Tables[0].Rows.Count > 0)
				{
					foreach (DataRow ldr in oDsVariableItems.Tables[0].Rows)
					{
						if (ldr["FIELD_NAME"].ToString().Trim() != "")
						{
							if (ldr["COLUMN_VALUE"].ToString().Trim() == "" || Convert.ToDouble(ldr["COLUMN_VALUE"].ToString().Trim()) == 0)
							{
								MessageBox.Show(WMsg.MsgManager.GetMessage("M_2997") + ldr["PROPERTY_NAME"].ToString() + " .", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return Ret_Val;
							}

							// Plain substring replacement, for example "L*W*D" with L=10, W=5 and
							// D=2 becomes "10*5*2", which evaluates to "100". Because substrings
							// match, row order matters when one property name contains another.
							sCalculateWeightFormula = sCalculateWeightFormula.Replace(ldr["PROPERTY_NAME"].ToString().Trim(), ldr["COLUMN_VALUE"].ToString().Trim());
						}
					}
				
                    // If nothing was substituted, the formula is not evaluated, sWeight stays
                    // empty and -1 is returned.
                    if(sCalculateWeightFormula != txtFormula.Text.Trim())
					{
						try
						{
							sWeight = Evaluator.Evaluator.EvalToString(sCalculateWeightFormula);
							Ret_Val = 1;
						}
						catch
						{
							// Evaluation errors give -1 with no message and no rsErr text.
							Ret_Val = -1;
						}
					}
				}
            }
            catch (Exception e)
            {
				rsErr = e.Message;
                try
                {
                    oTools.ErrorLog(e.ToString(),e.Message,"",this.Name,"BOM");
                }
                catch{}
            }
			finally
			{
				sCalculateWeightFormula = null;
			}
			return Ret_Val;
		}

		/// <summary>
		/// "UP" swaps the selected node with its previous sibling, and any other mode swaps it with
		/// the next one.
		/// </summary>
		private void MoveVenodorUpDown(string sOperMode)
		{
			int iPriority, iOtherPriority;
			DevExpress.XtraTreeList.Nodes.TreeListNode oPrimaryNode = null, oOtherNode = null;
			DataRow oRowOne = null, oRowOtherOne = null;
			DataSet odsVendor = null;

            try
            {
				if (xtlVendors.Nodes.Count == 0)
					return;

				// VENDOR_CODE is made the key so that Rows.Find works and Merge matches rows by
				// code. AcceptChanges clears pending edits before the copy is taken.
				oDsVendors.Tables[0].PrimaryKey = new DataColumn[] {oDsVendors.Tables[0].Columns["VENDOR_CODE"]};
				oDsVendors.Tables[0].AcceptChanges();

				// Edits are made on this copy and merged back into oDsVendors afterwards.
				odsVendor = oDsVendors.Copy();

				// Only a single selected node is moved.
				if (xtlVendors.Selection.Count > 1)
					return;

				oPrimaryNode = xtlVendors.Selection[0];
				if (oPrimaryNode == null)
					return;

				oOtherNode = (sOperMode == "UP")?xtlVendors.Selection[0].PrevNode:xtlVendors.Selection[0].NextNode;
				if (oOtherNode == null)
					return;

				// A blank priority on either node cancels the move.
				if (oPrimaryNode["PRIORITY"].ToString() == "" || oOtherNode["PRIORITY"].ToString() == "")
					return;

				oRowOne			= odsVendor.Tables[0].Rows.Find(oPrimaryNode["VENDOR_CODE"]);
				oRowOtherOne	= odsVendor.Tables[0].Rows.Find(oOtherNode["VENDOR_CODE"]);
			
				if (oRowOne == null || oRowOtherOne == null)
					return;

				iPriority = Convert.ToInt32(oPrimaryNode["PRIORITY"].ToString());
				iOtherPriority = Convert.ToInt32(oOtherNode["PRIORITY"].ToString());
			
				/*To avoid unique key constraint*/
				oRowOne["PRIORITY"] = DBNull.Value;
				// For priorities 2 and 3, the rows pass through null and -1 before taking 3 and 2,
				// so both rows never hold the same value at once.
				oRowOtherOne["PRIORITY"] = -1;

				oRowOne["PRIORITY"]			= iOtherPriority;
				oRowOtherOne["PRIORITY"]	= iPriority;

				try
				{
					// Merge overwrites the original rows' priorities by key, and any merge error
					// is ignored.
					oDsVendors.Merge(odsVendor);
				}
				catch
				{}
				oDsVendors.AcceptChanges();


				// Re-sorting by PRIORITY makes the swapped nodes change places in the tree.
				xtlVendors.ClearSorting();
				xtlVendors.Columns["PRIORITY"].SortOrder = SortOrder.Ascending;
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				try
				{
					oTools.ErrorLog(e.ToString(),e.Message,"",this.Name,"BOM");
				}
				catch{}
			}
		}

		#endregion

	}
}
