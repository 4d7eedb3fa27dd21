/*
 * Copies a bill-of-materials item's entries from the form's controls into DataSet rows, and
 * updates the sub-item number when the item-indicator radio buttons change. FillBOMDtlValues
 * writes one row keyed by ITEM_ID with the stored columns, including up to five unit-conversion
 * slots and the parent header's revision and order ids. FillDatasetForItemTreelist writes a
 * similar row into a dataset that can hold many items, and adds display text such as part number,
 * category name, padded item number and genealogy string. Both find the row for the form's
 * iItem_id, update it in place or append a new one, and end with AcceptChanges, so every row reads
 * as Unchanged afterwards. CreateBOMDtlDataset fetches a details dataset for id 0, and the
 * indicator handlers rebuild the sub-item number from the count of existing entries for the item
 * number.
 */
using System;
using System.Data;
using System.Windows.Forms;

using WBizLogics;
using PartMaster;

using Shared;
using LevelManager;



namespace BOM
{
    public partial class frmBOMDetails:System.Windows.Forms.Form
    {
        /// <summary>
        /// Fills the row in table 0 whose ITEM_ID equals iItem_id from the form's controls. Returns
        /// 1 on success and -1 when any step throws. An exception is shown in a message box and
        /// logged, not rethrown. The dataset is changed in place; the ref parameter is never
        /// reassigned.
        /// </summary>
        private int FillBOMDtlValues(ref DataSet oDsItemDtls)
        {
            DataRow drItemDtl = null;
            bool bAdd = false;
            DataRow dr = null;
            // Set to 1 only after the final AcceptChanges, so every earlier failure path returns
            // -1.
            int iRetValue = -1;
            // Next conversion slot to fill, from 1 to 5. The slot number is appended to the column
            // names, as in CONV_UOM1.
            int iAppendValue = 1;
            int iIntRevNo = 0;
            try
            {
                // If there is no dataset or no table, no row is chosen here. The first column
                // write below then throws, the catch runs, and the method returns -1.
                if (oDsItemDtls != null && oDsItemDtls.Tables.Count > 0)
                {
                    // Rows.Find below needs a primary key. Setting ITEM_ID as the key throws if
                    // the column holds duplicate values.
                    oDsItemDtls.Tables[0].PrimaryKey = new DataColumn[] { oDsItemDtls.Tables[0].Columns["ITEM_ID"] };
                    // Commits any pending changes before the item row is located.
                    oDsItemDtls.AcceptChanges();

                    // The Add and Edit branches take identical steps, so eAction does not change
                    // how the row is chosen.
                    if (this.eAction == CEnum.Action.Add)
                    {
                        if (oDsItemDtls.Tables[0].Rows.Count > 0)
                        {
                            // Find matches iItem_id against the ITEM_ID key just set and returns
                            // null when no row has it.
                            drItemDtl = oDsItemDtls.Tables[0].Rows.Find(iItem_id);
                            if (drItemDtl == null)
                            {
                                // When the current item is not in the table, every other row is
                                // discarded. This method therefore leaves at most one item row in
                                // the dataset.
                                oDsItemDtls.Tables[0].Rows.Clear();
                                drItemDtl = oDsItemDtls.Tables[0].NewRow();
                            }
                            else
                            {
                                // bAdd means the row already belongs to the table. The closing
                                // Rows.Add is skipped and the edits stay on that row.
                                bAdd = true;
                            }

                        }
                        else
                        {
                            drItemDtl = oDsItemDtls.Tables[0].NewRow();
                        }

                    }
                    else //Edit
                    {
                        if (oDsItemDtls.Tables[0].Rows.Count > 0)
                        {
                            drItemDtl = oDsItemDtls.Tables[0].Rows.Find(iItem_id);
                            if (drItemDtl == null)
                            {
                                oDsItemDtls.Tables[0].Rows.Clear();
                                drItemDtl = oDsItemDtls.Tables[0].NewRow();
                            }
                            else
                            {
                                bAdd = true;
                            }
                        }
                        else
                        {
                            drItemDtl = oDsItemDtls.Tables[0].NewRow();
                        }

                    }
                }

                // For a found row, ITEM_ID is rewritten with the same value. BOM_ID links the item
                // to the parent BOM held by the form.
                drItemDtl["ITEM_ID"] = iItem_id;
                drItemDtl["BOM_ID"] = iParentBOMId;

                // The part chosen in txtPartNo keeps its id in Tag. With no choice, CHILD_PART_ID
                // becomes 0, not DBNull. A non-numeric Tag makes Convert.ToInt32 throw into the
                // catch.
                if (this.txtPartNo.Tag != null && txtPartNo.Tag.ToString() != "")
                {
                    drItemDtl["CHILD_PART_ID"] = Convert.ToInt32(txtPartNo.Tag);
                }
                else
                {
                    drItemDtl["CHILD_PART_ID"] = 0;
                }

                drItemDtl["ITEM_NO"] = this.txtItemNumber.Text.Trim();
                drItemDtl["SUB_ITEM_NO"] = this.txtSubItemNo.Text;

                // Only a positive child BOM id is stored; 0 or a negative value becomes DBNull.
                if (iChildBOMId > 0)
                {
                    drItemDtl["CHILD_BOM_ID"] = iChildBOMId;
                }
                else
                {
                    drItemDtl["CHILD_BOM_ID"] = System.DBNull.Value;
                }
                drItemDtl["STD_BOM_ITEM_ID"] = 0;
                // ITEM_CAT_ID stores the combo position itself, so the order of the combo's items
                // defines the category codes. Index 1 selects the variable-item branch further
                // down.
                drItemDtl["ITEM_CAT_ID"] = this.cboItemCategory.SelectedIndex;
                // Indicator codes are 0 for standard, 1 for alternate and 2 for optional. With no
                // button checked the column is not written and keeps whatever the row already
                // held.
                if (this.rbStandard.Checked)
                {
                    drItemDtl["ITEM_INDICATOR"] = 0;
                }
                else if (this.rbAlternate.Checked)
                {
                    drItemDtl["ITEM_INDICATOR"] = 1;
                }
                else if (this.rbOptional.Checked)
                {
                    drItemDtl["ITEM_INDICATOR"] = 2;
                }

                // PLMCPL-286
                if (this.chkAsReqd.Checked)
                {
                    // With as-required set, both quantity columns are cleared and the flag is
                    // stored as 1. Anything typed in the quantity boxes is ignored.
                    drItemDtl["BASE_QTY"] = DBNull.Value;
                    drItemDtl["ITEM_QTY"] = DBNull.Value;
                    drItemDtl["QTY_AS_REQD"] = 1;
                }
                else
                {
                    //ITEM_QTY
                    if (this.txtQty.Text.Trim() != "")
                    {
                        drItemDtl["BASE_QTY"] = Convert.ToDouble(this.txtQty.Text);
                    }
                    else
                    {
                        drItemDtl["BASE_QTY"] = DBNull.Value;
                    }
                    if (this.txtItemQty.Text.Trim() != "")
                    {
                        drItemDtl["ITEM_QTY"] = Convert.ToDouble(this.txtItemQty.Text);
                    }
                    else
                    {
                        drItemDtl["ITEM_QTY"] = DBNull.Value;
                    }
                    // Typed quantities are kept only when the flag is off, and QTY_AS_REQD 0
                    // records that.
                    drItemDtl["QTY_AS_REQD"] = 0;
                }
                // PLMCPL-286

                drItemDtl["IS_NON_MOUNTED"] = 0;

                // Unit codes come from the lookup box's Tag, not its visible text. A null or empty
                // Tag stores DBNull.
                if (this.txtUOM.Tag != null && txtUOM.Tag.ToString() != "")
                {
                    drItemDtl["BASE_UOM_CODE"] = this.txtUOM.Tag;
                }
                else
                {
                    drItemDtl["BASE_UOM_CODE"] = DBNull.Value;
                }
                // WEIGHT_UOM written here is replaced from txtWeightUOM further down when the
                // category index is 1.
                if (txtWeightMeasuredIn.Tag != null && txtWeightMeasuredIn.Tag.ToString() != "")
                {                    
                    drItemDtl["WEIGHT_UOM"] = this.txtWeightMeasuredIn.Tag;
                }
                else
                {
                    drItemDtl["WEIGHT_UOM"] = DBNull.Value;
                }
                if (txtUnitWeight.Text != null)
                {
                    if (this.txtUnitWeight.Text.ToString().Length > 0)
                    {
                        drItemDtl["UNIT_WEIGHT"] = Convert.ToDouble(this.txtUnitWeight.Text);
                    }
                    else
                    {
                        drItemDtl["UNIT_WEIGHT"] = DBNull.Value;
                    }
                }
                else
                {
                    drItemDtl["UNIT_WEIGHT"] = DBNull.Value;
                }
                // NET_WEIGHT_UOM takes the same unit as the first WEIGHT_UOM write, from
                // txtWeightMeasuredIn. It is not changed by the later txtWeightUOM override.
                if (txtWeightMeasuredIn.Tag != null && txtWeightMeasuredIn.Tag.ToString() != "")
                {
                    drItemDtl["NET_WEIGHT_UOM"] = this.txtWeightMeasuredIn.Tag;
                }
                else
                {
                    drItemDtl["NET_WEIGHT_UOM"] = DBNull.Value;
                }

                // Shape, the nine variable sizes, net volume, gross weight and the conversion
                // slots are filled only for category index 1. Every other index clears them in the
                // else branch.
                if (this.cboItemCategory.SelectedIndex == 1)
                {
                    if (txtShape.Tag != null && txtShape.Tag.ToString() != "")
                    {
                        drItemDtl["SHAPE_ID"] = Convert.ToInt32(this.txtShape.Tag);

                        // If the variable-item dataset is missing or has no rows, VAR_SIZE1 to
                        // VAR_SIZE9 are not written at all. An existing row then keeps its
                        // previous sizes.
                        if (this.oDsVariableItems != null && this.oDsVariableItems.Tables.Count > 0 && this.oDsVariableItems.Tables[0].Rows.Count > 0)
                        {
                            // Find requires a primary key on the variable-item table, whose key
                            // values are looked up as the names VAR_SIZE1 to VAR_SIZE9. A missing
                            // name or an empty COLUMN_VALUE stores DBNull for that size.
                            dr = this.oDsVariableItems.Tables[0].Rows.Find("VAR_SIZE1");
                            if (dr != null && dr["COLUMN_VALUE"].ToString() != "")
                            {
                                drItemDtl["VAR_SIZE1"] = dr["COLUMN_VALUE"];
                            }
                            else
                            {
                                drItemDtl["VAR_SIZE1"] = DBNull.Value;
                            }
                            dr = this.oDsVariableItems.Tables[0].Rows.Find("VAR_SIZE2");
                            if (dr != null && dr["COLUMN_VALUE"].ToString() != "")
                            {
                                drItemDtl["VAR_SIZE2"] = dr["COLUMN_VALUE"];
                            }
                            else
                            {
                                drItemDtl["VAR_SIZE2"] = DBNull.Value;
                            }
                            dr = this.oDsVariableItems.Tables[0].Rows.Find("VAR_SIZE3");
                            if (dr != null && dr["COLUMN_VALUE"].ToString() != "")
                            {
                                drItemDtl["VAR_SIZE3"] = dr["COLUMN_VALUE"];
                            }
                            else
                            {
                                drItemDtl["VAR_SIZE3"] = DBNull.Value;
                            }
                            dr = this.oDsVariableItems.Tables[0].Rows.Find("VAR_SIZE4");
                            if (dr != null && dr["COLUMN_VALUE"].ToString() != "")
                            {
                                drItemDtl["VAR_SIZE4"] = dr["COLUMN_VALUE"];
                            }
                            else
                            {
                                drItemDtl["VAR_SIZE4"] = DBNull.Value;
                            }
                            dr = this.oDsVariableItems.Tables[0].Rows.Find("VAR_SIZE5");
                            if (dr != null && dr["COLUMN_VALUE"].ToString() != "")
                            {
                                drItemDtl["VAR_SIZE5"] = dr["COLUMN_VALUE"];
                            }
                            else
                            {
                                drItemDtl["VAR_SIZE5"] = DBNull.Value;
                            }
                            dr = this.oDsVariableItems.Tables[0].Rows.Find("VAR_SIZE6");
                            if (dr != null && dr["COLUMN_VALUE"].ToString() != "")
                            {
                                drItemDtl["VAR_SIZE6"] = dr["COLUMN_VALUE"];
                            }
                            else
                            {
                                drItemDtl["VAR_SIZE6"] = DBNull.Value;
                            }
                            dr = this.oDsVariableItems.Tables[0].Rows.Find("VAR_SIZE7");
                            if (dr != null && dr["COLUMN_VALUE"].ToString() != "")
                            {
                                drItemDtl["VAR_SIZE7"] = dr["COLUMN_VALUE"];
                            }
                            else
                            {
                                drItemDtl["VAR_SIZE7"] = DBNull.Value;
                            }
                            dr = this.oDsVariableItems.Tables[0].Rows.Find("VAR_SIZE8");
                            if (dr != null && dr["COLUMN_VALUE"].ToString() != "")
                            {
                                drItemDtl["VAR_SIZE8"] = dr["COLUMN_VALUE"];
                            }
                            else
                            {
                                drItemDtl["VAR_SIZE8"] = DBNull.Value;
                            }
                            dr = this.oDsVariableItems.Tables[0].Rows.Find("VAR_SIZE9");
                            if (dr != null && dr["COLUMN_VALUE"].ToString() != "")
                            {
                                drItemDtl["VAR_SIZE9"] = dr["COLUMN_VALUE"];
                            }
                            else
                            {
                                drItemDtl["VAR_SIZE9"] = DBNull.Value;
                            }
                        }

                    }
                    else
                    {
                        // A variable item with no shape chosen clears the shape and all nine
                        // sizes. Volume, weight, weight unit and conversions are still written
                        // below.
                        drItemDtl["SHAPE_ID"] = System.DBNull.Value;
                        drItemDtl["VAR_SIZE1"] = System.DBNull.Value;
                        drItemDtl["VAR_SIZE2"] = System.DBNull.Value;
                        drItemDtl["VAR_SIZE3"] = System.DBNull.Value;
                        drItemDtl["VAR_SIZE4"] = System.DBNull.Value;
                        drItemDtl["VAR_SIZE5"] = System.DBNull.Value;
                        drItemDtl["VAR_SIZE6"] = System.DBNull.Value;
                        drItemDtl["VAR_SIZE7"] = System.DBNull.Value;
                        drItemDtl["VAR_SIZE8"] = System.DBNull.Value;
                        drItemDtl["VAR_SIZE9"] = System.DBNull.Value;
                    }

                    if (this.txtWeight.Text != "")
                    {
                        drItemDtl["NET_VOLUME"] = Convert.ToDouble(this.txtWeight.Text);
                    }
                    else
                    {
                        drItemDtl["NET_VOLUME"] = System.DBNull.Value;
                    }
                    if (this.txtGrossWeight.Text != "")
                    {
                        drItemDtl["GROSS_WEIGHT"] = Convert.ToDouble(this.txtGrossWeight.Text);
                    }
                    else
                    {
                        drItemDtl["GROSS_WEIGHT"] = System.DBNull.Value;
                    }
                    // Replaces the WEIGHT_UOM written earlier from txtWeightMeasuredIn; a blank
                    // Tag here clears it.
                    if (this.txtWeightUOM.Tag != null && txtWeightUOM.Tag.ToString() != "")
                    {
                        drItemDtl["WEIGHT_UOM"] = this.txtWeightUOM.Tag; 
                    }
                    else
                    {
                        drItemDtl["WEIGHT_UOM"] = System.DBNull.Value;
                    }
                    // The row has five conversion slots: CONV_UOM, CONV_FACT and CONV_VOL, each
                    // numbered 1 to 5. They are filled from the conversion rows in table order.
                    if (this.oDsConversionTypes != null && this.oDsConversionTypes.Tables.Count > 0 && this.oDsConversionTypes.Tables[0].Rows.Count > 0)
                    {
                        iAppendValue = 1;
                        foreach (DataRow row in this.oDsConversionTypes.Tables[0].Rows)
                        {
                            // Rows past the fifth are skipped without error. For example, 7
                            // conversion rows fill slots 1 to 5 and leave iAppendValue at 6.
                            if (iAppendValue < 6)
                            {
                                drItemDtl["CONV_UOM" + iAppendValue] = row["CON_UOM"].ToString();
                                drItemDtl["CONV_FACT" + iAppendValue] = Convert.ToDouble(row["CON_FACT"].ToString());
                                drItemDtl["CONV_VOL" + iAppendValue] = Convert.ToDouble(row["CONV_VOL"].ToString());
                                iAppendValue++;
                            }

                        }

                        // Unused slots are cleared so values from an earlier fill of this row do
                        // not remain. For example, 3 conversion rows leave iAppendValue at 4, and
                        // slots 4 and 5 become DBNull.
                        if (iAppendValue < 6)
                        {
                            for (int iCon = iAppendValue; iCon < 6; iCon++)
                            {
                                drItemDtl["CONV_UOM" + iCon] = DBNull.Value;
                                drItemDtl["CONV_FACT" + iCon] = DBNull.Value;
                                drItemDtl["CONV_VOL" + iCon] = DBNull.Value;
                            }
                        }
                    }
                    else
                    {
                        // With no conversion rows, all five slots are cleared.
                        for (int iCon = 1; iCon < 6; iCon++)
                        {
                            drItemDtl["CONV_UOM" + iCon] = DBNull.Value;
                            drItemDtl["CONV_FACT" + iCon] = DBNull.Value;
                            drItemDtl["CONV_VOL" + iCon] = DBNull.Value;
                        }
                    }
                }
                else
                {
                    // Any category other than index 1 clears every variable-item column and all
                    // conversion slots. WEIGHT_UOM keeps the unit from txtWeightMeasuredIn.
                    drItemDtl["SHAPE_ID"] = System.DBNull.Value;
                    drItemDtl["VAR_SIZE1"] = System.DBNull.Value;
                    drItemDtl["VAR_SIZE2"] = System.DBNull.Value;
                    drItemDtl["VAR_SIZE3"] = System.DBNull.Value;
                    drItemDtl["VAR_SIZE4"] = System.DBNull.Value;
                    drItemDtl["VAR_SIZE5"] = System.DBNull.Value;
                    drItemDtl["VAR_SIZE6"] = System.DBNull.Value;
                    drItemDtl["VAR_SIZE7"] = System.DBNull.Value;
                    drItemDtl["VAR_SIZE8"] = System.DBNull.Value;
                    drItemDtl["VAR_SIZE9"] = System.DBNull.Value;
                    drItemDtl["NET_VOLUME"] = System.DBNull.Value;
                    drItemDtl["GROSS_WEIGHT"] = System.DBNull.Value;

                    for (int iCon = 1; iCon < 6; iCon++)
                    {
                        drItemDtl["CONV_UOM" + iCon] = DBNull.Value;
                        drItemDtl["CONV_FACT" + iCon] = DBNull.Value;
                        drItemDtl["CONV_VOL" + iCon] = DBNull.Value;
                    }
                }

                // Free-text and circuit-reference entries are trimmed. PLANT_ID comes from the
                // shared tools object, not from a form control.
                drItemDtl["TEXT_ITEM1"] = this.txtText1.Text.Trim();
                drItemDtl["TEXT_ITEM2"] = this.txtText2.Text.Trim();
                drItemDtl["CIRCUIT_REF"] = this.txtCircuitRef.Text.Trim();
                drItemDtl["PLANT_ID"] = this.oTools.miPlantID;
                // IS_DELETED is written as 0 on every fill, including for a row that was already
                // in the table.
                drItemDtl["IS_DELETED"] = 0;

                // A source chosen in the lookup box supplies its id from Tag; a blank Tag stores
                // DBNull.
                if (txtSource.Tag != null && txtSource.Tag.ToString() != "")
                    drItemDtl["SOURCE_ID"] = Convert.ToInt32(this.txtSource.Tag);
                else
                    drItemDtl["SOURCE_ID"] = DBNull.Value;


                int iOrderID;
                iIntRevNo = 0;
                 iOrderID = 0;

                // Reads the parent BOM header's internal revision number and order id. On any
                // result other than Success, both columns are left unwritten, so a new row keeps
                // its column defaults.
                if (oCBOM.GetBomHdrIntRevNo(this.iParentBOMId, ref iIntRevNo, ref iOrderID, ref sErr) == CEnum.ReturnCodes.Success)
                {
                    drItemDtl["LAST_MODIFIED_BOM_INT_REV_NO"] = iIntRevNo;
                    drItemDtl["ORDER_ID"] = iOrderID;
                }

                // A new row is attached only here, after every column is set. A found row is
                // already in the table.
                if (!bAdd)
                    oDsItemDtls.Tables[0].Rows.Add(drItemDtl);
                // AcceptChanges marks every row Unchanged, so after this call RowState no longer
                // tells new rows from edited ones.
                oDsItemDtls.AcceptChanges();
                iRetValue = 1;

            }
            catch (Exception oExp)
            {
                // The user sees the exception message. The logging call is wrapped in its own try,
                // so a failure while logging is swallowed and -1 is still returned.
                System.Windows.Forms.MessageBox.Show(oExp.Message, this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try { oTools.ErrorLog(oExp.ToString(), oExp.Message, "", this.Name, "BOM"); }
                catch { }
            }
            return iRetValue;
        }

        /// <summary>
        /// Writes the current item into a dataset that can hold many items, storing display text
        /// next to the ids: part number and description, genealogy key and string, padded item
        /// number, category name, unit, weight unit and source names. Returns 1 on success, and -1
        /// on a failed initial fetch or any exception. Unlike FillBOMDtlValues, it keeps other rows
        /// and writes no BOM_ID, conversion slots or header revision.
        /// </summary>
        int FillDatasetForItemTreelist(ref DataSet oDsItemDtls)
        {
            DataRow drItemDtl = null;
            bool bAdd = false;
            DataRow dr = null;
            int iRetValue = -1;
            // This helper is used only to turn the genealogy key into its display string.
            LevelTools oLevelmanager = new LevelTools(ref oTools);
            string sGenealogyString = string.Empty;

            try
            {
                // With no dataset yet, one is fetched through GetSelectedBOMDetails using the
                // filter text " BD.BOM_ID =0" to get the table layout. A -1 from that call ends
                // the method with -1.
                if (oDsItemDtls == null || oDsItemDtls.Tables.Count == 0)
                {
                    // sErr is cleared so that afterwards it holds only text set by this fetch.
                    sErr = string.Empty;

                    if ((int)this.oCBOM.GetSelectedBOMDetails(" BD.BOM_ID =0", ref oDsItemDtls, ref sErr) == -1)
                        return -1;
                }
                if (oDsItemDtls != null && oDsItemDtls.Tables.Count > 0)
                {
                    // Sets ITEM_ID as the key so that Rows.Find can locate the item.
                    oDsItemDtls.Tables[0].PrimaryKey = new DataColumn[] { oDsItemDtls.Tables[0].Columns["ITEM_ID"] };
                    oDsItemDtls.AcceptChanges();

                    if (this.eAction == CEnum.Action.Add)
                    {
                        if (oDsItemDtls.Tables[0].Rows.Count > 0)
                        {
                            drItemDtl = oDsItemDtls.Tables[0].Rows.Find(iItem_id);
                            // Unlike FillBOMDtlValues, a missing item does not clear the table.
                            // The new row is appended beside the items already listed.
                            if (drItemDtl == null)
                            {
                                drItemDtl = oDsItemDtls.Tables[0].NewRow();
                            }
                            else
                            {
                                bAdd = true;
                            }

                        }
                        else
                        {
                            drItemDtl = oDsItemDtls.Tables[0].NewRow();
                        }
                    }
                    else //Edit
                    {
                        if (oDsItemDtls.Tables[0].Rows.Count > 0)
                        {
                            drItemDtl = oDsItemDtls.Tables[0].Rows.Find(iItem_id);
                            if (drItemDtl == null)
                            {
                                drItemDtl = oDsItemDtls.Tables[0].NewRow();
                            }
                            else
                            {
                                bAdd = true;
                            }
                        }
                        else
                        {
                            drItemDtl = oDsItemDtls.Tables[0].NewRow();
                        }
                    }
                }
                // Uses the same identity, part, indicator, quantity and unit rules as
                // FillBOMDtlValues, and also stores the texts the user sees.
                drItemDtl["ITEM_ID"] = iItem_id;
                if (this.txtPartNo.Tag != null && txtPartNo.Tag.ToString() != "")
                {
                    drItemDtl["CHILD_PART_ID"] = Convert.ToInt32(txtPartNo.Tag);
                }
                else
                {
                    drItemDtl["CHILD_PART_ID"] = 0;
                }
                drItemDtl["PART_NO"] = this.txtPartNo.Text;
                drItemDtl["PART_DESC"] = this.txtPartDesc.Text;

                // The genealogy control's Tag holds the key. An empty Tag stores key 0 and no
                // genealogy string.
                if (this.xtlGenealogy.Tag.ToString() != "")
                {
                    drItemDtl["GENO_KEY"] = this.xtlGenealogy.Tag;
                    // Get_Genealogy_String returns 1 when it has produced the string. Any other
                    // result stores DBNull but still keeps the key.
                    if (oLevelmanager.Get_Genealogy_String(Shared.Enumerators.Objects.BOM, Convert.ToInt32(this.xtlGenealogy.Tag), ref sGenealogyString, ref sErr) == 1)
                    {
                        drItemDtl["GENEALOGY_STRING"] = sGenealogyString;
                    }
                    else
                    {
                        drItemDtl["GENEALOGY_STRING"] = DBNull.Value;
                    }

                }
                else
                {
                    drItemDtl["GENO_KEY"] = 0;
                    drItemDtl["GENEALOGY_STRING"] = DBNull.Value;
                }
                drItemDtl["ITEM_NO"] = this.txtItemNumber.Text.Trim();
                // Left-pads the item number with zeros to four characters, so "7" becomes "0007"
                // and "12345" stays unchanged. Text comparison of numbers up to four digits then
                // matches numeric order.
                drItemDtl["ITEM_NO_DESC"] = this.txtItemNumber.Text.Trim().PadLeft(4, '0');
                drItemDtl["SUB_ITEM_NO"] = this.txtSubItemNo.Text;
                // Here iChildBOMId is stored as it is, so 0 stays 0 instead of becoming DBNull as
                // in FillBOMDtlValues.
                drItemDtl["CHILD_BOM_ID"] = this.iChildBOMId;
                drItemDtl["STD_BOM_ITEM_ID"] = 0;
                drItemDtl["ITEM_CAT_ID"] = this.cboItemCategory.SelectedIndex;

                // The category name follows the combo index: 0, 1 and 2 get fixed names. Any other
                // index, including -1 when nothing is selected, is labelled "Z Item".
                if (cboItemCategory.SelectedIndex == 0)
                    drItemDtl["ITEM_CATEGORY_DESC"] = "Stock Item";
                else if (cboItemCategory.SelectedIndex == 1)
                    drItemDtl["ITEM_CATEGORY_DESC"] = "Variable Item";
                else if (cboItemCategory.SelectedIndex == 2)
                    drItemDtl["ITEM_CATEGORY_DESC"] = "Text Item";
                else
                    drItemDtl["ITEM_CATEGORY_DESC"] = "Z Item";

                // Same indicator codes as FillBOMDtlValues. With no button checked, the column
                // keeps its current value.
                if (this.rbStandard.Checked)
                {
                    drItemDtl["ITEM_INDICATOR"] = 0;
                }
                else if (this.rbAlternate.Checked)
                {
                    drItemDtl["ITEM_INDICATOR"] = 1;
                }
                else if (this.rbOptional.Checked)
                {
                    drItemDtl["ITEM_INDICATOR"] = 2;
                }

                // PLMCPL-286
                if (this.chkAsReqd.Checked)
                {
                    // As-required clears both quantities and sets the flag, the same as in
                    // FillBOMDtlValues.
                    drItemDtl["BASE_QTY"] = DBNull.Value;
                    drItemDtl["ITEM_QTY"] = DBNull.Value;
                    drItemDtl["QTY_AS_REQD"] = 1;
                }
                else
                {
                    //ITEM_QTY
                    if (this.txtQty.Text.Trim() != "")
                    {
                        drItemDtl["BASE_QTY"] = Convert.ToDouble(this.txtQty.Text);
                    }
                    else
                    {
                        drItemDtl["BASE_QTY"] = DBNull.Value;
                    }
                    if (this.txtItemQty.Text.Trim() != "")
                    {
                        drItemDtl["ITEM_QTY"] = Convert.ToDouble(this.txtItemQty.Text);
                    }
                    else
                    {
                        drItemDtl["ITEM_QTY"] = DBNull.Value;
                    }
                    drItemDtl["QTY_AS_REQD"] = 0;
                }
                // PLMCPL-286

                if (this.txtUOM.Tag != null && txtUOM.Tag.ToString() != "")
                {
                    // The stored unit code and the text shown in the box are written together.
                    // They are also cleared together when the Tag is blank.
                    drItemDtl["BASE_UOM_CODE"] = this.txtUOM.Tag;
                    drItemDtl["UOM"] = this.txtUOM.Text;
                }
                else
                {
                    drItemDtl["BASE_UOM_CODE"] = DBNull.Value;
                    drItemDtl["UOM"] = DBNull.Value;
                }
                if (this.txtWeightMeasuredIn.Tag != null && txtWeightMeasuredIn.Tag.ToString() != "")
                {
                    // Only txtWeightMeasuredIn sets the weight unit here. This method reads no
                    // weight unit from txtWeightUOM.
                    drItemDtl["WEIGHT_UOM"] = this.txtWeightMeasuredIn.Tag;
                    drItemDtl["WEIGHT_UOM_DESC"] = this.txtWeightMeasuredIn.Text;
                }
                else
                {
                    drItemDtl["WEIGHT_UOM"] = DBNull.Value;
                    drItemDtl["WEIGHT_UOM_DESC"] = DBNull.Value;
                }
                // Blank weight text stores DBNull; any other text must parse as a double or the
                // catch runs.
                if (this.txtUnitWeight.Text != "")
                {
                    drItemDtl["UNIT_WEIGHT"] = Convert.ToDouble(this.txtUnitWeight.Text);
                }
                else
                {
                    drItemDtl["UNIT_WEIGHT"] = DBNull.Value;
                }

                // Same category-index-1 rule as FillBOMDtlValues. Shape code and formula text are
                // also kept for display.
                if (this.cboItemCategory.SelectedIndex == 1)
                {
                    if (txtShape.Tag != null && txtShape.Tag.ToString() != "")
                    {
                        drItemDtl["SHAPE_ID"] = Convert.ToInt32(this.txtShape.Tag);
                        drItemDtl["SHAPE_CODE"] = this.txtShape.Text;
                        drItemDtl["FORMULA"] = this.txtFormula.Text;

                        if (this.oDsVariableItems != null && this.oDsVariableItems.Tables.Count > 0 && this.oDsVariableItems.Tables[0].Rows.Count > 0)
                        {
                            // Unlike FillBOMDtlValues, an empty COLUMN_VALUE is copied as it is
                            // instead of becoming DBNull. A size name missing from the table still
                            // stores DBNull.
                            dr = this.oDsVariableItems.Tables[0].Rows.Find("VAR_SIZE1");
                            if (dr != null)
                            {
                                drItemDtl["VAR_SIZE1"] = dr["COLUMN_VALUE"];
                            }
                            else
                            {
                                drItemDtl["VAR_SIZE1"] = System.DBNull.Value;
                            }
                            dr = this.oDsVariableItems.Tables[0].Rows.Find("VAR_SIZE2");
                            if (dr != null)
                            {
                                drItemDtl["VAR_SIZE2"] = dr["COLUMN_VALUE"];
                            }
                            else
                            {
                                drItemDtl["VAR_SIZE2"] = System.DBNull.Value;
                            }
                            dr = this.oDsVariableItems.Tables[0].Rows.Find("VAR_SIZE3");
                            if (dr != null)
                            {
                                drItemDtl["VAR_SIZE3"] = dr["COLUMN_VALUE"];
                            }
                            else
                            {
                                drItemDtl["VAR_SIZE3"] = System.DBNull.Value;
                            }
                            dr = this.oDsVariableItems.Tables[0].Rows.Find("VAR_SIZE4");
                            if (dr != null)
                            {
                                drItemDtl["VAR_SIZE4"] = dr["COLUMN_VALUE"];
                            }
                            else
                            {
                                drItemDtl["VAR_SIZE4"] = System.DBNull.Value;
                            }
                            dr = this.oDsVariableItems.Tables[0].Rows.Find("VAR_SIZE5");
                            if (dr != null)
                            {
                                drItemDtl["VAR_SIZE5"] = dr["COLUMN_VALUE"];
                            }
                            else
                            {
                                drItemDtl["VAR_SIZE5"] = System.DBNull.Value;
                            }
                            dr = this.oDsVariableItems.Tables[0].Rows.Find("VAR_SIZE6");
                            if (dr != null)
                            {
                                drItemDtl["VAR_SIZE6"] = dr["COLUMN_VALUE"];
                            }
                            else
                            {
                                drItemDtl["VAR_SIZE6"] = System.DBNull.Value;
                            }
                            dr = this.oDsVariableItems.Tables[0].Rows.Find("VAR_SIZE7");
                            if (dr != null)
                            {
                                drItemDtl["VAR_SIZE7"] = dr["COLUMN_VALUE"];
                            }
                            else
                            {
                                drItemDtl["VAR_SIZE7"] = System.DBNull.Value;
                            }
                            dr = this.oDsVariableItems.Tables[0].Rows.Find("VAR_SIZE8");
                            if (dr != null)
                            {
                                drItemDtl["VAR_SIZE8"] = dr["COLUMN_VALUE"];
                            }
                            else
                            {
                                drItemDtl["VAR_SIZE8"] = System.DBNull.Value;
                            }
                            dr = this.oDsVariableItems.Tables[0].Rows.Find("VAR_SIZE9");
                            if (dr != null)
                            {
                                drItemDtl["VAR_SIZE9"] = dr["COLUMN_VALUE"];
                            }
                            else
                            {
                                drItemDtl["VAR_SIZE9"] = System.DBNull.Value;
                            }
                        }
                    }
                    else
                    {
                        // No shape chosen clears the shape, formula and sizes. Volume and gross
                        // weight below are still written for this category.
                        drItemDtl["SHAPE_CODE"] = System.DBNull.Value;
                        drItemDtl["SHAPE_ID"] = System.DBNull.Value;
                        drItemDtl["FORMULA"] = System.DBNull.Value;
                        drItemDtl["VAR_SIZE1"] = System.DBNull.Value;
                        drItemDtl["VAR_SIZE2"] = System.DBNull.Value;
                        drItemDtl["VAR_SIZE3"] = System.DBNull.Value;
                        drItemDtl["VAR_SIZE4"] = System.DBNull.Value;
                        drItemDtl["VAR_SIZE5"] = System.DBNull.Value;
                        drItemDtl["VAR_SIZE6"] = System.DBNull.Value;
                        drItemDtl["VAR_SIZE7"] = System.DBNull.Value;
                        drItemDtl["VAR_SIZE8"] = System.DBNull.Value;
                        drItemDtl["VAR_SIZE9"] = System.DBNull.Value;
                    }
                    // For category index 1 this method writes volume and gross weight, but no
                    // conversion slots.
                    if (this.txtWeight.Text != "")
                    {
                        drItemDtl["NET_VOLUME"] = Convert.ToDouble(this.txtWeight.Text);
                    }
                    else
                    {
                        drItemDtl["NET_VOLUME"] = DBNull.Value;
                    }
                    if (this.txtGrossWeight.Text != "")
                    {
                        drItemDtl["GROSS_WEIGHT"] = Convert.ToDouble(this.txtGrossWeight.Text);
                    }
                    else
                    {
                        drItemDtl["GROSS_WEIGHT"] = DBNull.Value;
                    }
                }
                else
                {
                    // Every category other than index 1 clears shape, formula, sizes, volume and
                    // gross weight.
                    drItemDtl["SHAPE_CODE"] = System.DBNull.Value;
                    drItemDtl["SHAPE_ID"] = System.DBNull.Value;
                    drItemDtl["FORMULA"] = System.DBNull.Value;
                    drItemDtl["VAR_SIZE1"] = System.DBNull.Value;
                    drItemDtl["VAR_SIZE2"] = System.DBNull.Value;
                    drItemDtl["VAR_SIZE3"] = System.DBNull.Value;
                    drItemDtl["VAR_SIZE4"] = System.DBNull.Value;
                    drItemDtl["VAR_SIZE5"] = System.DBNull.Value;
                    drItemDtl["VAR_SIZE6"] = System.DBNull.Value;
                    drItemDtl["VAR_SIZE7"] = System.DBNull.Value;
                    drItemDtl["VAR_SIZE8"] = System.DBNull.Value;
                    drItemDtl["VAR_SIZE9"] = System.DBNull.Value;
                    drItemDtl["NET_VOLUME"] = System.DBNull.Value;
                    drItemDtl["GROSS_WEIGHT"] = System.DBNull.Value;
                }
                drItemDtl["TEXT_ITEM1"] = this.txtText1.Text.Trim();
                drItemDtl["TEXT_ITEM2"] = this.txtText2.Text.Trim();
                drItemDtl["CIRCUIT_REF"] = this.txtCircuitRef.Text.Trim();
                drItemDtl["PLANT_ID"] = this.oTools.miPlantID;
                drItemDtl["IS_DELETED"] = 0;
                // Source id and source name are set or cleared together, based on the lookup Tag.
                if (txtSource.Tag != null && txtSource.Tag.ToString() != "")
                {
                    drItemDtl["SOURCE_ID"] = Convert.ToInt32(this.txtSource.Tag);
                    drItemDtl["SOURCE_NAME"] = this.txtSource.Text;
                }
                else
                {
                    drItemDtl["SOURCE_ID"] = DBNull.Value;
                    drItemDtl["SOURCE_NAME"] = DBNull.Value;
                }
                // Only a row not already in the table is added, once all its columns are filled.
                if (!bAdd)
                    oDsItemDtls.Tables[0].Rows.Add(drItemDtl);
                // Leaves the dataset with no pending changes, like FillBOMDtlValues.
                oDsItemDtls.AcceptChanges();
                iRetValue = 1;
            }
            catch (Exception oExp)
            {
                // Same reporting as FillBOMDtlValues: a message box, then logging whose own
                // failure is swallowed.
                System.Windows.Forms.MessageBox.Show(oExp.Message, this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try { oTools.ErrorLog(oExp.ToString(), oExp.Message, "", this.Name, "BOM"); }
                catch { }
            }
            return iRetValue;
        }

       
       
      
        /// <summary>
        /// Replaces roDsItemInfo with a new dataset filled by GetBOMDetails for id 0. Returns 1
        /// only if that call reports Success and at least one table came back. Otherwise rsErr gets
        /// the text for message key M_5918 and the result is -1.
        /// </summary>
        int CreateBOMDtlDataset(ref DataSet roDsItemInfo, ref string rsErr)
        {
            int iRetValue = -1;
            
            try
            {
                roDsItemInfo = null;
                roDsItemInfo = new DataSet();
                // The call's own error text goes into the form field sErr, not into rsErr. The
                // third argument is passed as false.
                if (this.oCBOM.GetBOMDetails(0, ref roDsItemInfo,false, ref sErr) == CEnum.ReturnCodes.Success)
                {
                    if (roDsItemInfo != null && roDsItemInfo.Tables.Count > 0)
                    {
                        iRetValue = 1;
                    }
                    else
                    {
                        rsErr = WMsg.MsgManager.GetMessage("M_5918");
                    }
                }
                else
                {
                    rsErr = WMsg.MsgManager.GetMessage("M_5918");
                }
            }
            catch (Exception exp)
            {
                // An exception puts its message in rsErr and is logged. Unlike the fill methods,
                // no message box is shown here.
                rsErr = exp.Message;
                try { oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "BOM"); }
                catch { }
            }
            return iRetValue;
        }
        /**
         * Event Handlers
         */

        private void rbStandard_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // CheckedChanged fires both when the button is checked and when it is cleared, and
                // only the checked case acts. A standard item is given sub-item position 1, with
                // no count of existing entries.
                if (rbStandard.Checked)
                {
                    // sNewSubItem is a form field shared by the three indicator handlers. It is
                    // cleared so that SetSubItemNo fills it from empty.
                    sNewSubItem = string.Empty;
                    SetSubItemNo(WBizLogics.CEnum.ItemIndicator.Standard, 1, ref sNewSubItem);
                    txtSubItemNo.Text = sNewSubItem;
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try { oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "BOM"); }
                catch { }
            }
        }

        /// <summary>
        /// Builds the alternate sub-item number from the number of entries already using this item
        /// number in the parent BOM. When the button is cleared, it puts the item number saved in
        /// sNewItemNo back into the box.
        /// </summary>
        private void rbAlternate_CheckedChanged(object sender, EventArgs e)
        {
            
            try
            {
                if (rbAlternate.Checked)
                {
                    // With no item number there is nothing to count, so the sub-item box is
                    // emptied.
                    if (txtItemNumber.Text.Trim() != "")
                    {
                        sNewSubItem = string.Empty;
                        iCount = 0;
                        // GetItemNoCount fills iCount for this item number within iParentBOMId,
                        // and the next position is iCount + 1. For example, 2 existing entries
                        // make SetSubItemNo receive 3. Text that is not a whole number makes
                        // Convert.ToInt32 throw into the catch.
                        GetItemNoCount(Convert.ToInt32(txtItemNumber.Text.Trim()), iParentBOMId, ref iCount);
                        SetSubItemNo(WBizLogics.CEnum.ItemIndicator.Alternate, iCount + 1, ref sNewSubItem);
                        txtSubItemNo.Text = sNewSubItem;
                    }
                    else
                    {
                        txtSubItemNo.Text = "";
                    }

                }
                else
                {
                    // Only a non-empty saved item number is written back; otherwise the box is
                    // left alone.
                    if (sNewItemNo != "")
                    {
                        txtItemNumber.Text = sNewItemNo;
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try { oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "BOM"); }
                catch { }
            }
        }

        /// <summary>
        /// Counts existing entries the same way as the alternate handler, but with the Optional
        /// indicator. Nothing is restored when the button is cleared.
        /// </summary>
        private void rbOptional_CheckedChanged(object sender, EventArgs e)
        {
            // Runs before the Checked test, so clearing the button also empties sNewSubItem.
            sNewSubItem =string.Empty;

            try
            {

                if (rbOptional.Checked)
                {
                    if (txtItemNumber.Text.Trim() != "")
                    {
                        iCount = 0;
                        GetItemNoCount(Convert.ToInt32(txtItemNumber.Text.Trim()), iParentBOMId, ref iCount);
                        SetSubItemNo(WBizLogics.CEnum.ItemIndicator.Optional, iCount + 1, ref sNewSubItem);
                        txtSubItemNo.Text = sNewSubItem;
                    }
                    else
                    {
                        txtSubItemNo.Text = "";
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try { oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "BOM"); }
                catch { }
            }
        }

        private void txtItemNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keystrokes go through the shared Tools helper, with true passed as its third
            // argument. An exception it raises is shown and logged like the other handlers.
            try
            {
                //Function to allow only numeric input
                Tools.AllowOnlyNumbersOnKeyPress(sender, e, true);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try { oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "BOM"); }
                catch { }
            }
        }
    }
}
