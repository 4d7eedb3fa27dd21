/*
 * Partial form code behind the BOM item editor, working on DataSets held in form fields and on the
 * form's text boxes and tree lists. FillAttributeFromShape turns a shape's dimension row into rows
 * of oDsVariableItems, filling values from an existing child item when one is given. The vendor,
 * UOM and substitute-part handlers open search or detail dialogs and write the first or selected
 * result back into form fields and DataSets. btnCalc_Click and txtQty_Leave derive gross weight
 * and conversion quantities from txtQty, while btnApply_Click runs two security checks before
 * SaveItem. The event handlers shown here catch exceptions, show the message in a box (GetPartNos
 * only logs), then log it through oTools.ErrorLog, ignoring any failure of the log call itself.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.ViewInfo;
using Shared;

namespace BOM
{
    public partial class frmBOMDetails : System.Windows.Forms.Form
    {
        #region Attributes
        /// <summary>
        /// Rebuilds the variable-attribute table from the first row of oDsDimensions, adding one
        /// row for each non-blank DIMENSION1 to DIMENSION9 column. Each row gets FIELD_NAME
        /// VAR_SIZEn and the dimension label as PROPERTY_NAME. For example, DIMENSION1 "Length",
        /// DIMENSION2 "" and DIMENSION3 "Width" give two rows, VAR_SIZE1 and VAR_SIZE3, in that
        /// order. Values come from the child item when viItemId is positive; otherwise every value
        /// is blank.
        /// </summary>
        private void FillAttributeFromShape(DataSet oDsDimensions, int viItemId)
        {
            DataRow oDrItem = null;

            try
            {
                // Rows are cleared first so repeated calls replace the attribute list rather than
                // append to it; the guard checks only the table count, and the code below uses
                // Tables[0] directly.
                if ((oDsVariableItems != null) && (oDsVariableItems.Tables.Count > 0))
                {
                    oDsVariableItems.Tables[0].Rows.Clear();
                }

                // A positive id means an existing child item, looked up through the primary key of
                // oDsBomChildDetails.Tables[0]. If no row matches, the method returns with the
                // table already cleared, and skips the snapshot copy and the grid handler at the
                // end.
                if (viItemId > 0)
                {
                    oDrItem = oDsBomChildDetails.Tables[0].Rows.Find(viItemId);
                    if (oDrItem == null) return;
                }

                // Only row 0 of oDsDimensions is read; an empty table throws and lands in the
                // catch. A DBNull dimension also converts to an empty string, so it is skipped
                // like a blank one.
                if (oDsDimensions.Tables[0].Rows[0]["DIMENSION1"].ToString() != string.Empty)
                {
                    DataRow oDrVariableItems = oDsVariableItems.Tables[0].NewRow();
                    oDrVariableItems["FIELD_NAME"] = "VAR_SIZE1";
                    oDrVariableItems["PROPERTY_NAME"] = oDsDimensions.Tables[0].Rows[0]["DIMENSION1"].ToString();
                    if (viItemId > 0)
                    {
                        // A stored size is parsed as a double and paired with CONSTANT1 parsed as
                        // an int. For example, VAR_SIZE1 "12.5" and CONSTANT1 "3" give
                        // COLUMN_VALUE 12.5 and PART_ATTRIBUTE 3. Non-numeric text throws, and
                        // rows added before that point stay in the table.
                        if (oDrItem["VAR_SIZE1"].ToString() != "")
                        {
                            oDrVariableItems["COLUMN_VALUE"] = Convert.ToDouble(oDrItem["VAR_SIZE1"].ToString());
                            oDrVariableItems["PART_ATTRIBUTE"] = Convert.ToInt32(oDsDimensions.Tables[0].Rows[0]["CONSTANT1"].ToString());
                        }
                        else
                        {
                            // A blank stored size leaves the value empty and uses 0 as the
                            // attribute, the same as for a new item.
                            oDrVariableItems["COLUMN_VALUE"] = DBNull.Value;
                            oDrVariableItems["PART_ATTRIBUTE"] = 0;
                        }
                    }
                    else
                    {
                        oDrVariableItems["COLUMN_VALUE"] = DBNull.Value;
                        oDrVariableItems["PART_ATTRIBUTE"] = 0;
                    }

                    oDsVariableItems.Tables[0].Rows.Add(oDrVariableItems);
                    // AcceptChanges marks the new row Unchanged, so the built rows do not count as
                    // pending additions; only later edits show as modified.
                    oDsVariableItems.Tables[0].AcceptChanges();
                }
                // The blocks for dimensions 2 to 9 repeat the first block with n in DIMENSIONn,
                // VAR_SIZEn and CONSTANTn. A change to the rule has to be made in all nine blocks
                // to keep them consistent.
                if (oDsDimensions.Tables[0].Rows[0]["DIMENSION2"].ToString() != string.Empty)
                {
                    DataRow oDrVariableItems = oDsVariableItems.Tables[0].NewRow();
                    oDrVariableItems["FIELD_NAME"] = "VAR_SIZE2";
                    oDrVariableItems["PROPERTY_NAME"] = oDsDimensions.Tables[0].Rows[0]["DIMENSION2"].ToString();
                    if (viItemId > 0)
                    {
                        if (oDrItem["VAR_SIZE2"].ToString() != "")
                        {
                            oDrVariableItems["COLUMN_VALUE"] = Convert.ToDouble(oDrItem["VAR_SIZE2"].ToString());
                            oDrVariableItems["PART_ATTRIBUTE"] = Convert.ToInt32(oDsDimensions.Tables[0].Rows[0]["CONSTANT2"].ToString());
                        }
                        else
                        {
                            oDrVariableItems["COLUMN_VALUE"] = DBNull.Value;
                            oDrVariableItems["PART_ATTRIBUTE"] = 0;
                        }
                    }
                    else
                    {
                        oDrVariableItems["COLUMN_VALUE"] = DBNull.Value;
                        oDrVariableItems["PART_ATTRIBUTE"] = 0;
                    }

                    oDsVariableItems.Tables[0].Rows.Add(oDrVariableItems);
                    oDsVariableItems.Tables[0].AcceptChanges();
                }
                if (oDsDimensions.Tables[0].Rows[0]["DIMENSION3"].ToString() != string.Empty)
                {
                    DataRow oDrVariableItems = oDsVariableItems.Tables[0].NewRow();
                    oDrVariableItems["FIELD_NAME"] = "VAR_SIZE3";
                    oDrVariableItems["PROPERTY_NAME"] = oDsDimensions.Tables[0].Rows[0]["DIMENSION3"].ToString();
                    if (viItemId > 0)
                    {
                        if (oDrItem["VAR_SIZE3"].ToString() != "")
                        {
                            oDrVariableItems["COLUMN_VALUE"] = Convert.ToDouble(oDrItem["VAR_SIZE3"].ToString());
                            oDrVariableItems["PART_ATTRIBUTE"] = Convert.ToInt32(oDsDimensions.Tables[0].Rows[0]["CONSTANT3"].ToString());
                        }
                        else
                        {
                            oDrVariableItems["COLUMN_VALUE"] = DBNull.Value;
                            oDrVariableItems["PART_ATTRIBUTE"] = 0;
                        }
                    }
                    else
                    {
                        oDrVariableItems["COLUMN_VALUE"] = DBNull.Value;
                        oDrVariableItems["PART_ATTRIBUTE"] = 0;
                    }

                    oDsVariableItems.Tables[0].Rows.Add(oDrVariableItems);
                    oDsVariableItems.Tables[0].AcceptChanges();
                }
                if (oDsDimensions.Tables[0].Rows[0]["DIMENSION4"].ToString() != string.Empty)
                {
                    DataRow oDrVariableItems = oDsVariableItems.Tables[0].NewRow();
                    oDrVariableItems["FIELD_NAME"] = "VAR_SIZE4";
                    oDrVariableItems["PROPERTY_NAME"] = oDsDimensions.Tables[0].Rows[0]["DIMENSION4"].ToString();
                    if (viItemId > 0)
                    {
                        if (oDrItem["VAR_SIZE4"].ToString() != "")
                        {
                            oDrVariableItems["COLUMN_VALUE"] = Convert.ToDouble(oDrItem["VAR_SIZE4"].ToString());
                            oDrVariableItems["PART_ATTRIBUTE"] = Convert.ToInt32(oDsDimensions.Tables[0].Rows[0]["CONSTANT4"].ToString());
                        }
                        else
                        {
                            oDrVariableItems["COLUMN_VALUE"] = DBNull.Value;
                            oDrVariableItems["PART_ATTRIBUTE"] = 0;
                        }
                    }
                    else
                    {
                        oDrVariableItems["COLUMN_VALUE"] = DBNull.Value;
                        oDrVariableItems["PART_ATTRIBUTE"] = 0;
                    }

                    oDsVariableItems.Tables[0].Rows.Add(oDrVariableItems);
                    oDsVariableItems.Tables[0].AcceptChanges();
                }
                if (oDsDimensions.Tables[0].Rows[0]["DIMENSION5"].ToString() != string.Empty)
                {
                    DataRow oDrVariableItems = oDsVariableItems.Tables[0].NewRow();
                    oDrVariableItems["FIELD_NAME"] = "VAR_SIZE5";
                    oDrVariableItems["PROPERTY_NAME"] = oDsDimensions.Tables[0].Rows[0]["DIMENSION5"].ToString();
                    if (viItemId > 0)
                    {
                        if (oDrItem["VAR_SIZE5"].ToString() != "")
                        {
                            oDrVariableItems["COLUMN_VALUE"] = Convert.ToDouble(oDrItem["VAR_SIZE5"].ToString());
                            oDrVariableItems["PART_ATTRIBUTE"] = Convert.ToInt32(oDsDimensions.Tables[0].Rows[0]["CONSTANT5"].ToString());
                        }
                        else
                        {
                            oDrVariableItems["COLUMN_VALUE"] = DBNull.Value;
                            oDrVariableItems["PART_ATTRIBUTE"] = 0;
                        }
                    }
                    else
                    {
                        oDrVariableItems["COLUMN_VALUE"] = DBNull.Value;
                        oDrVariableItems["PART_ATTRIBUTE"] = 0;
                    }

                    oDsVariableItems.Tables[0].Rows.Add(oDrVariableItems);
                    oDsVariableItems.Tables[0].AcceptChanges();
                }
                if (oDsDimensions.Tables[0].Rows[0]["DIMENSION6"].ToString() != string.Empty)
                {
                    DataRow oDrVariableItems = oDsVariableItems.Tables[0].NewRow();
                    oDrVariableItems["FIELD_NAME"] = "VAR_SIZE6";
                    oDrVariableItems["PROPERTY_NAME"] = oDsDimensions.Tables[0].Rows[0]["DIMENSION6"].ToString();
                    if (viItemId > 0)
                    {
                        if (oDrItem["VAR_SIZE6"].ToString() != "")
                        {
                            oDrVariableItems["COLUMN_VALUE"] = Convert.ToDouble(oDrItem["VAR_SIZE6"].ToString());
                            oDrVariableItems["PART_ATTRIBUTE"] = Convert.ToInt32(oDsDimensions.Tables[0].Rows[0]["CONSTANT6"].ToString());
                        }
                        else
                        {
                            oDrVariableItems["COLUMN_VALUE"] = DBNull.Value;
                            oDrVariableItems["PART_ATTRIBUTE"] = 0;
                        }
                    }
                    else
                    {
                        oDrVariableItems["COLUMN_VALUE"] = DBNull.Value;
                        oDrVariableItems["PART_ATTRIBUTE"] = 0;
                    }

                    oDsVariableItems.Tables[0].Rows.Add(oDrVariableItems);
                    oDsVariableItems.Tables[0].AcceptChanges();
                }
                if (oDsDimensions.Tables[0].Rows[0]["DIMENSION7"].ToString() != string.Empty)
                {
                    DataRow oDrVariableItems = oDsVariableItems.Tables[0].NewRow();
                    oDrVariableItems["FIELD_NAME"] = "VAR_SIZE7";
                    oDrVariableItems["PROPERTY_NAME"] = oDsDimensions.Tables[0].Rows[0]["DIMENSION7"].ToString();
                    if (viItemId > 0)
                    {
                        if (oDrItem["VAR_SIZE7"].ToString() != "")
                        {
                            oDrVariableItems["COLUMN_VALUE"] = Convert.ToDouble(oDrItem["VAR_SIZE7"].ToString());
                            oDrVariableItems["PART_ATTRIBUTE"] = Convert.ToInt32(oDsDimensions.Tables[0].Rows[0]["CONSTANT7"].ToString());
                        }
                        else
                        {
                            oDrVariableItems["COLUMN_VALUE"] = DBNull.Value;
                            oDrVariableItems["PART_ATTRIBUTE"] = 0;
                        }
                    }
                    else
                    {
                        oDrVariableItems["COLUMN_VALUE"] = DBNull.Value;
                        oDrVariableItems["PART_ATTRIBUTE"] = 0;
                    }
                    oDsVariableItems.Tables[0].Rows.Add(oDrVariableItems);
                    oDsVariableItems.Tables[0].AcceptChanges();
                }
                if (oDsDimensions.Tables[0].Rows[0]["DIMENSION8"].ToString() != string.Empty)
                {
                    DataRow oDrVariableItems = oDsVariableItems.Tables[0].NewRow();
                    oDrVariableItems["FIELD_NAME"] = "VAR_SIZE8";
                    oDrVariableItems["PROPERTY_NAME"] = oDsDimensions.Tables[0].Rows[0]["DIMENSION8"].ToString();
                    if (viItemId > 0)
                    {
                        if (oDrItem["VAR_SIZE8"].ToString() != "")
                        {
                            oDrVariableItems["COLUMN_VALUE"] = Convert.ToDouble(oDrItem["VAR_SIZE8"].ToString());
                            oDrVariableItems["PART_ATTRIBUTE"] = Convert.ToInt32(oDsDimensions.Tables[0].Rows[0]["CONSTANT8"].ToString());
                        }
                        else
                        {
                            oDrVariableItems["COLUMN_VALUE"] = DBNull.Value;
                            oDrVariableItems["PART_ATTRIBUTE"] = 0;
                        }
                    }
                    else
                    {
                        oDrVariableItems["COLUMN_VALUE"] = DBNull.Value;
                        oDrVariableItems["PART_ATTRIBUTE"] = 0;
                    }

                    oDsVariableItems.Tables[0].Rows.Add(oDrVariableItems);
                    oDsVariableItems.Tables[0].AcceptChanges();
                }
                if (oDsDimensions.Tables[0].Rows[0]["DIMENSION9"].ToString() != string.Empty)
                {
                    DataRow oDrVariableItems = oDsVariableItems.Tables[0].NewRow();
                    oDrVariableItems["FIELD_NAME"] = "VAR_SIZE9";
                    oDrVariableItems["PROPERTY_NAME"] = oDsDimensions.Tables[0].Rows[0]["DIMENSION9"].ToString();
                    if (viItemId > 0)
                    {
                        if (oDrItem["VAR_SIZE9"].ToString() != "")
                        {
                            oDrVariableItems["COLUMN_VALUE"] = Convert.ToDouble(oDrItem["VAR_SIZE9"].ToString());
                            oDrVariableItems["PART_ATTRIBUTE"] = Convert.ToInt32(oDsDimensions.Tables[0].Rows[0]["CONSTANT9"].ToString());
                        }
                        else
                        {
                            oDrVariableItems["COLUMN_VALUE"] = DBNull.Value;
                            oDrVariableItems["PART_ATTRIBUTE"] = 0;
                        }
                    }
                    else
                    {
                        oDrVariableItems["COLUMN_VALUE"] = DBNull.Value;
                        oDrVariableItems["PART_ATTRIBUTE"] = 0;
                    }

                    oDsVariableItems.Tables[0].Rows.Add(oDrVariableItems);
                    oDsVariableItems.Tables[0].AcceptChanges();
                }
                    
                // Snapshots the table as built, through DataSet.Copy, so edits the user makes
                // later to oDsVariableItems do not change this copy.
                oDsVariableItemsCopy = oDsVariableItems.Copy();
                // Reached only when every block ran without an exception and no early return
                // occurred. Each such call attaches the CustomRowCellEdit handler to
                // grvVariableItems.
                this.grvVariableItems.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.CustomRowCellEdit);
            }
            catch (Exception Ex)
            {
                // The message is shown first, then logged; the inner empty catch keeps a failing
                // logger from raising a second error out of this handler.
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }
        #endregion

        #region Vendor Actions

        /// <summary>
        /// Sets the part's source from the vendor search and reloads the vendor list for it. Only
        /// the first returned row is used, even though the search allows multiple selection.
        /// </summary>
        private void btnBrowseSourse_Click(object sender, EventArgs e)
        {
            DataSet dsResult = new DataSet();
            try
            {
                // Part details must already be loaded, because the chosen source is written into
                // row 0 of oDsPartDetails below.
                if ((oDsPartDetails == null) || (oDsPartDetails.Tables.Count == 0) || (oDsPartDetails.Tables[0].Rows.Count == 0))
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_2612"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                Search.frmSerach oFrmSearch = new Search.frmSerach(ref oTools, Enumerators.SearchIds.Vendor, Enumerators.SearchSelection.MultiSelect, "");
                // ShowDialog blocks until the search closes. A cancelled or empty search leaves
                // the source, the text box and the vendor list as they were.
                oFrmSearch.ShowDialog();
                dsResult = new DataSet();
                dsResult = (System.Data.DataSet)oFrmSearch.PropDsSearchResult;

                if ((dsResult != null) && (dsResult.Tables.Count > 0) && (dsResult.Tables[0].Rows.Count > 0))
                {
                    // The old vendors are cleared only once a result exists, so that FillVendors
                    // starts from an empty list for the new source.
                    if (oDsVendors != null && oDsVendors.Tables.Count > 0) oDsVendors.Tables[0].Rows.Clear();
                    // The Tag keeps the source id as text and the Text shows the name; the same
                    // pair is also written into row 0 of the part details.
                    txtSource.Tag = dsResult.Tables[0].Rows[0]["SOURCE_ID"].ToString();
                    txtSource.Text = dsResult.Tables[0].Rows[0]["SOURCE_NAME"].ToString();
                    oDsPartDetails.Tables[0].Rows[0]["SOURCE_ID"] = Convert.ToInt32(dsResult.Tables[0].Rows[0]["SOURCE_ID"].ToString());
                    oDsPartDetails.Tables[0].Rows[0]["SOURCE_NAME"] = dsResult.Tables[0].Rows[0]["SOURCE_NAME"].ToString();
                    // AcceptChanges on the whole DataSet leaves the new source in row 0 without a
                    // Modified row state.
                    oDsPartDetails.AcceptChanges();
                    // A source id of zero or less skips FillVendors, leaving the vendor list empty
                    // after the clear above.
                    if (Convert.ToInt32(dsResult.Tables[0].Rows[0]["SOURCE_ID"].ToString()) > 0)
                    {
                        FillVendors(Convert.ToInt32(dsResult.Tables[0].Rows[0]["SOURCE_ID"].ToString()), eAction);
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(er.ToString(), er.Message, "", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                dsResult = null;
            }

        }
        #endregion

        /// <summary>
        /// Each key pressed in txtQty is passed to Shared.Tools.AllowOnlyNumbersOnKeyPress, which
        /// may block it.
        /// </summary>
        private void txtQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                Shared.Tools.AllowOnlyNumbersOnKeyPress(sender, e, true);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                try
                {
                    oTools.ErrorLog(er.ToString(), er.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }

        /// <summary>
        /// Computes gross weight as unit weight times quantity once CalculateWeight returns 1 and
        /// fills sWeightUnit. For example, unit weight "2.5" and quantity "4" give gross weight 10.
        /// When the CONFIG_BOM field QTY_SAME_GROSS_WT is greater than zero, txtQty is also
        /// replaced by that gross weight and the conversion quantities are recalculated.
        /// </summary>
        private void btnCalc_Click(object sender, EventArgs e)
        {
            string sWeightUnit = string.Empty;
            string sConvURPG = string.Empty;
            sErr = string.Empty;
            double dGrossWeight = 0;

            try
            {
                // Any return other than 1 ends the handler without a message of its own; sErr may
                // hold text, but it is not shown here.
                if (CalculateWeight(ref sWeightUnit, ref sErr) == 1)
                {
                    // The configuration value is read from the database on every click, and an
                    // ERROR return shows sErr and stops before any field is changed.
                    if ((WBizLogics.CAccessGateway.GetFieldValue("QTY_SAME_GROSS_WT", "CONFIG_BOM", "", ref sConvURPG, ref sErr) == WBizLogics.CEnum.ReturnCodes.ERROR))
                    {
                        MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // The setting is parsed with Convert.ToInt32, so a blank or non-numeric value
                    // throws into the catch.
                    if (Convert.ToInt32(sConvURPG.Trim()) > 0)
                    {
                        if (txtQty.Text.Trim() != "" && Convert.ToDouble(txtQty.Text) > 0)
                        {
                            txtItemQty.Text = txtQty.Text;
                            dGrossWeight = Convert.ToDouble(sWeightUnit) * Convert.ToDouble(txtQty.Text);
                            txtGrossWeight.Text = dGrossWeight.ToString();
                            // From this point txtQty holds the gross weight (10 in the example)
                            // rather than the quantity entered (4). The entered quantity remains
                            // in txtItemQty.
                            txtQty.Text = txtGrossWeight.Text;
                            // Runs after txtQty is overwritten, so the conversion quantities are
                            // based on the gross weight.
                            UpdateConversionQty(ref oDsConversionTypes);
                        }
                        else
                        {
                            // An item marked as required may have no quantity; its gross weight
                            // and item quantity are cleared instead of raising the warning.
                            // Otherwise the handler returns before the weight fields are set.
                            if (chkAsReqd.Checked)
                            {
                                txtGrossWeight.Text = "";
                                txtItemQty.Text = "";
                            }
                            else
                            {
                                MessageBox.Show(WMsg.MsgManager.GetMessage("M_2986"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }

                        }
                    }
                    else
                    {
                        // Without the setting, the same gross weight is computed, but txtQty keeps
                        // the quantity and the conversion quantities are not recalculated.
                        if (txtQty.Text.Trim() != "" && Convert.ToDouble(txtQty.Text) > 0)
                        {
                            txtItemQty.Text = txtQty.Text;
                            dGrossWeight = Convert.ToDouble(sWeightUnit) * Convert.ToDouble(txtQty.Text);
                            txtGrossWeight.Text = dGrossWeight.ToString();
                        }
                        else
                        {
                            if (chkAsReqd.Checked)
                            {
                                txtGrossWeight.Text = "";
                                txtItemQty.Text = "";
                            }
                            else
                            {
                                MessageBox.Show(WMsg.MsgManager.GetMessage("M_2986"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                    }
                    string.Format(sWeightUnit, 6);
                    // Reached only when no branch returned early; the unit weight text from
                    // CalculateWeight is shown in both weight boxes.
                    txtWeight.Text = sWeightUnit;
                    txtUnitWeight.Text = sWeightUnit;
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                try
                {
                    oTools.ErrorLog(er.ToString(), er.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }

        private void txtQty_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Recalculates conversions only for category index 1 with a non-blank quantity and loaded
        /// conversion types; totalWeight runs on every leave. Nothing here catches an exception
        /// thrown by these calls.
        /// </summary>
        private void txtQty_Leave(object sender, EventArgs e)
        {
            if (cboItemCategory.SelectedIndex == 1)
            {
                if (txtQty.Text.Trim() != "")
                {
                    if (oDsConversionTypes != null && oDsConversionTypes.Tables.Count > 0 && oDsConversionTypes.Tables[0].Rows.Count > 0)
                    {
                        UpdateConversionQty(ref oDsConversionTypes);
                    }
                }
            }
            totalWeight();
        }


        /// <summary>
        /// The first row of the UOM search result fills both txtWeightUOM and txtWeightMeasuredIn,
        /// so the two boxes always hold the same code and name after a pick.
        /// </summary>
        private void btnWeightUOM_Click(object sender, EventArgs e)
        {
            DataSet dsResult = new DataSet();
            try
            {
                sErr = string.Empty;
                Search.CommomSearch oCom = new Search.CommomSearch(ref oTools);
                // A return other than 1 is turned into an exception carrying sErr, so it goes to
                // the common message-and-log path.
                if (oCom.Get_UOM(ref dsResult, ref sErr) != 1) throw new Exception(sErr);
                // An empty result changes neither box, so a cancelled pick keeps the earlier UOM.
                if ((dsResult != null) && (dsResult.Tables.Count > 0) && (dsResult.Tables[0].Rows.Count > 0))
                {
                    txtWeightUOM.Text = "";
                    txtWeightUOM.Tag = "";
                    txtWeightUOM.Tag = dsResult.Tables[0].Rows[0]["UOM_CODE"].ToString();
                    txtWeightUOM.Text = dsResult.Tables[0].Rows[0]["UOM"].ToString();
                    txtWeightMeasuredIn.Tag = dsResult.Tables[0].Rows[0]["UOM_CODE"].ToString();
                    txtWeightMeasuredIn.Text = dsResult.Tables[0].Rows[0]["UOM"].ToString();
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(er.ToString(), er.Message, "", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                dsResult = null;
            }
        }

        #region Vendor Actions

        /// <summary>
        /// The up and down buttons pass the direction strings "UP" and "Down" to MoveVenodorUpDown,
        /// written as they stand.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            MoveVenodorUpDown("UP");
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            MoveVenodorUpDown("Down");
        }
        /// <summary>
        /// Removes the selected vendor, then renumbers the remaining priorities as 1..n in priority
        /// order. For example, priorities 1, 2, 3 with vendor 2 removed become 1, 2.
        /// </summary>
        private void btnRemoveVendor_Click(object sender, EventArgs e)
        {
            DataRow oDrVendor = null;
            int iPriority = 1;
            try
            {
                // No vendors, or no selection, means nothing to remove.
                if (xtlVendors.Nodes.Count == 0) return;
                if (xtlVendors.Selection.Count == 0) return;
                if (xtlVendors.Selection[0] != null) xtlVendors.MakeNodeVisible(xtlVendors.Selection[0]);

                // The lookup uses the selected node's VENDOR_CODE as text, so the vendor table's
                // primary key must be that column; no match leaves the list unchanged.
                oDrVendor = oDsVendors.Tables[0].Rows.Find(xtlVendors.Selection[0]["VENDOR_CODE"].ToString());
                if (oDrVendor != null)
                {
                    oDrVendor.Delete();
                    // AcceptChanges right after Delete removes the row from the table entirely, so
                    // it is neither returned by the Select below nor saved later as a deletion.
                    oDsVendors.AcceptChanges();
                    // Select returns an array sorted by the current PRIORITY, so writing new
                    // priorities while looping does not disturb the order being walked.
                    foreach (DataRow dr in oDsVendors.Tables[0].Select("", "PRIORITY"))
                    {
                        dr["PRIORITY"] = iPriority;
                        iPriority += 1;
                        oDsVendors.Tables[0].AcceptChanges();
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(er.ToString(), er.Message, "", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                oDrVendor = null;

            }



        }
        #endregion

        /// <summary>
        /// Gets the Parts which starts with part no in textbox
        /// </summary>
        /// <param name="sPartNO"></param> textbox textbox text
        /// <returns></returns>
        private DataSet GetPartNos(string sPartNO)
        {
            DataSet dsTemp = new DataSet();
            string sCondition = string.Empty;
            WBizLogics.CEnum.ReturnCodes RetCode = WBizLogics.CEnum.ReturnCodes.ERROR;

            try
            {

                // The Locked status is used as its integer value inside the SQL condition text.
                int iLocked = Convert.ToInt32(Shared.Enumerators.Part_Status.Locked);
                // Part 1 and the parent part are always excluded, which keeps the parent from
                // being chosen as its own child. A non-PBOM category also excludes configurable
                // parts.
                if (eBOMCategory == WBizLogics.CEnum.BOMCategory.PBOM)
                {
                    sCondition = " PART_MASTER.PART_ID!= 1 AND PART_MASTER.PART_ID != " + iParent_PartID.ToString() + " AND PART_MASTER.PART_STATUS != " + iLocked;
                }
                else
                {
                    sCondition = " PART_MASTER.PART_ID!= 1 AND PART_MASTER.PART_ID != " + iParent_PartID.ToString() + " AND PART_MASTER.IS_CONFIGURABLE = 0 AND PART_MASTER.PART_STATUS !=" + iLocked;
                }

                // Category index 1 adds a filter that allows only parts with IS_CIR_REF_REQD equal
                // to 0.
                if (cboItemCategory.SelectedIndex == 1)
                {
                    sCondition = sCondition + " AND PART_MASTER.IS_CIR_REF_REQD= 0";
                }
                // The inner join restricts parts to those linked to the current plant through
                // oTools.miPlantID. The prefix comes from the text of txtPartNo, with quotes
                // doubled, and is matched with LIKE followed by "%"; for example, "AB" matches
                // "AB100".
                string[] aStrSqlQry = { "*,SELECT PART_MASTER.PART_ID,PART_MASTER.PART_NO from PART_MASTER INNER JOIN PLANT_OBJECTS ON PART_MASTER.PART_ID = PLANT_OBJECTS.OBJECT_ID AND PLANT_OBJECTS.PLANT_ID= "
                                               + oTools.miPlantID + " WHERE PART_MASTER.PART_NO LIKE N'" + txtPartNo.Text.Trim().Replace("'", "''") + "%' AND " + sCondition + "ORDER BY PART_MASTER.PART_NO ASC" };
                RetCode = WBizLogics.CAccessGateway.GetData(aStrSqlQry, ref dsTemp, ref sErr);
                if (RetCode == WBizLogics.CEnum.ReturnCodes.ERROR)
                {
                    // The error goes to the catch, which logs it without a message box; the
                    // DataSet is returned as it stands, so callers see a failure the same way as
                    // no matches.
                    throw new Exception(sErr);
                }
            }
            catch (Exception er)
            {
                try
                {
                    oTools.ErrorLog(er.ToString(), er.Message, "", this.Name, "BOM");
                }
                catch { }
            }
            return dsTemp;
        }

        #region Alternate Parts
        /// <summary>
        /// Removes the selected substitute part, found by its integer SUB_PART_ID key. Unlike
        /// vendor removal, no numbering is rebuilt afterwards.
        /// </summary>
        private void btnRemoveAltPart_Click(object sender, EventArgs e)
        {

            DataRow oDrSubParts = null;
            try
            {
                if (xtlSubstitutePart.Nodes.Count == 0) return;
                if (xtlSubstitutePart.Selection.Count == 0) return;
                if (xtlSubstitutePart.Selection[0] != null) xtlSubstitutePart.MakeNodeVisible(xtlSubstitutePart.Selection[0]);

                oDrSubParts = oDsSubstituteParts.Tables[0].Rows.Find(Convert.ToInt32(xtlSubstitutePart.Selection[0]["SUB_PART_ID"].ToString()));
                if (oDrSubParts != null)
                {
                    oDrSubParts.Delete();
                    // AcceptChanges drops the deleted row from the table at once, so the removal
                    // is not kept as a pending deletion.
                    oDsSubstituteParts.AcceptChanges();
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(er.ToString(), er.Message, "", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                oDrSubParts = null;
            }
        }

        /// <summary>
        /// Opens frmSubstitutePart for the selected substitute, passing the current part id, and
        /// takes back its DataSet once the modal dialog closes.
        /// </summary>
        private void btnEditAltPart_Click(object sender, EventArgs e)
        {
            int iPartId = 0;
            try
            {
                if (xtlSubstitutePart.Nodes.Count == 0) return;
                if (xtlSubstitutePart.Selection.Count == 0) return;
                if (xtlSubstitutePart.Selection[0] != null) xtlSubstitutePart.MakeNodeVisible(xtlSubstitutePart.Selection[0]);

                // The part id is taken from txtPartNo.Tag only when positive, otherwise it stays
                // 0. A Tag holding non-numeric text throws into the catch.
                if (txtPartNo.Tag != null && Convert.ToInt32 (txtPartNo.Tag) > 0)
                {
                    iPartId = Convert.ToInt32(txtPartNo.Tag);
                }

                frmSubstitutePart oFrmSubstitutePart = new frmSubstitutePart(eBOMCategory, iPartId, ref oTools);
                oFrmSubstitutePart.SubstituteParts = oDsSubstituteParts;
                oFrmSubstitutePart.SubstitutePartID = Convert.ToInt32(xtlSubstitutePart.Selection[0]["SUB_PART_ID"].ToString());
                oFrmSubstitutePart.ShowDialog();
                // The field is replaced by whatever DataSet the dialog returns, whether the dialog
                // edited the same instance or built a new one; the form is disposed only after
                // this read.
                oDsSubstituteParts = oFrmSubstitutePart.SubstituteParts;
                oFrmSubstitutePart.Dispose();


            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(er.ToString(), er.Message, "", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {

            }
        }
        #endregion

        /// <summary>
        /// Saves the item only in edit mode, which is detected by grbBasicDtl being enabled. The
        /// user needs View_Edit access on the ITEM object and ImprovedReviseBOM access on the part
        /// behind the parent BOM. If either part lookup fails, message M_6064 is shown and nothing
        /// is saved.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            int iPartGenKey1 = 0;
            int iPartId = 0;
            string sPartNo = string.Empty;
            try
            {
                if (grbBasicDtl.Enabled) //for edit mode only!
                {
                    WSecurity.CSecurity oSecurity = new WSecurity.CSecurity(ref oTools);
                    //Security Check For ITEM (Edit Access)
                    if (!(oSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.ITEM, iParentBOMId
                        , oTools.LoginName, WSecurity.CSecurity.SecurityAccess.View_Edit, ref sErr)))
                    {
                        MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // sErr is cleared so the part lookups below start without text left over from
                    // the ITEM check.
                    sErr = string.Empty;

                    //Security Check For PART for ImprovedRevision Access
                    if (oCBOM.GetPartGenokeyByBOM(iParentBOMId, ref iPartGenKey1, ref sPartNo, ref sErr) == WBizLogics.CEnum.ReturnCodes.SUCCESS)
                    {
                        // The first lookup fills iPartGenKey1 and the second resolves iPartId,
                        // which is the id the PART security check needs.
                        if (oCBOM.GetPartDetailsByBOM(iParentBOMId, ref iPartGenKey1, ref iPartId, ref sPartNo, ref sErr) == WBizLogics.CEnum.ReturnCodes.SUCCESS)
                        {
                            if (!(oSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.PART, iPartId
                                , oTools.LoginName, WSecurity.CSecurity.SecurityAccess.ImprovedReviseBOM, ref sErr)))
                            {
                                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                        else
                        {
                            MessageBox.Show(WMsg.MsgManager.GetMessage("M_6064"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_6064"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // A failed save with a blank sErr shows nothing; success sets bUpdated and
                    // resets the category to index 0.
                    if (SaveItem(ref sErr) != 1)
                    {
                        if (sErr.Trim() != "") MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        bUpdated = true;
                        cboItemCategory.SelectedIndex = 0;
                    }
                    // Runs whether or not the save succeeded. The part fields are re-enabled and
                    // the genealogy is redrawn from the field iPartGenKey; the local iPartGenKey1
                    // is used only for the security lookups.
                    txtPartNo.Enabled = true;
                    btnPartBrowse.Enabled = true;
                    ShowGenealogy(iPartGenKey);

                }
                else
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_578"), oTools.ApplicationName,
                                               MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(er.ToString(), er.Message, "", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                sPartNo = null;
            }

        }

        /// <summary>
        /// Pads the item number to four digits and derives the sub-item number from the selected
        /// indicator. For example, "7" becomes "0007", while longer text is left unchanged.
        /// </summary>
        private void txtItemNumber_Leave(object sender, EventArgs e)
        {
            string sSubItemNo = string.Empty;
            int iMaxSub_number = 0;
            try
            {
                txtItemNumber.Text = txtItemNumber.Text.ToString().PadLeft(4, '0');
                iMaxSub_number = 0;
                sSubItemNo = string.Empty;
                // Blank text pads to "0000" and parses as 0, while non-digit text throws into the
                // catch. GetItemNoCount fills iMaxSub_number for this item number under the parent
                // BOM.
                GetItemNoCount(System.Convert.ToInt32(txtItemNumber.Text.Trim()), iParentBOMId, ref iMaxSub_number);
                if (rbStandard.Checked)
                {
                    // A standard item always gets sub number 1, whatever iMaxSub_number holds.
                    SetSubItemNo(WBizLogics.CEnum.ItemIndicator.Standard, 1, ref sSubItemNo);
                    txtSubItemNo.Text = sSubItemNo;
                }
                else if (rbAlternate.Checked)
                {
                    // Alternate and optional items take the next number after the current maximum;
                    // for example, a maximum of 2 gives 3. With no radio button checked,
                    // txtSubItemNo is left unchanged.
                    SetSubItemNo(WBizLogics.CEnum.ItemIndicator.Alternate, iMaxSub_number + 1, ref sSubItemNo);
                    txtSubItemNo.Text = sSubItemNo;
                }
                else if (rbOptional.Checked)
                {
                    SetSubItemNo(WBizLogics.CEnum.ItemIndicator.Optional, iMaxSub_number + 1, ref sSubItemNo);
                    txtSubItemNo.Text = sSubItemNo;
                }

            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(er.ToString(), er.Message, "", this.Name, "BOM");
                }
                catch { }
            }

        }

        private void txtPartNo_Leave(object sender, EventArgs e)
        {
            try
            {
                //if cursor is leaving this field and is not on Lookup button,get data and fill the controls corresponding to this input
                if (eAction == WBizLogics.CEnum.Action.ADD)
                {
                    // Details are loaded only when adding, when the part number is non-blank, and
                    // when the new-part option is not selected.
                    if (txtPartNo.Text.Trim() != "" && (!(rbNewPart.Checked)))
                    {
                        GetPartDetails(txtPartNo.Text, "");
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(er.ToString(), er.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }

    }
}
