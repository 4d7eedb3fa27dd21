/*
 * Builds a readable change log for an edited BOM item by comparing data held in form fields, whose
 * values are printed as the old side (oDrSelectCopy, oDsVariableItemsCopy, oDsSubstitutePartsCopy,
 * oDsVendorsCopy1), against current data, and appending "old to new" phrases to a caller-supplied
 * string. CaptureItemChanges compares the item row field by field, looks up old source and shape
 * names through oTools.GetData, and hands the variable-item comparison to
 * CaptureVariableItemChanges. Sub parts and vendors are compared by their own methods. Each method
 * appends to sChanges by ref instead of returning text, so a caller can chain them into one log.
 * Each returns 1 when it finishes and -1 after logging an error and showing a message box.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using Shared;
using System.Data;
using WSecurity;
using WMsg;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;


namespace BOM
{
    public partial class frmBOMDetails : System.Windows.Forms.Form
    {

        /// <summary>
        /// Compares the row oDrSelectCopy with the row of the same ITEM_ID in
        /// oDsItemDtls.Tables[0]. For each changed field it appends one "-Label[old] to [new]"
        /// phrase, in a fixed field order. Returns 1 when done or when there is nothing to compare,
        /// and -1 when the name lookup fails or an exception is caught. Phrases appended before a
        /// failure stay in sChanges.
        /// </summary>
        private int CaptureItemChanges(ref string sChanges, DataSet oDsItemDtls)
        {
            try
            {
                DataRow oDr = null;
                double dTemp1 = 0, dTemp2 = 0;

                // A missing snapshot row or empty current data is not an error: nothing is
                // appended and 1 is returned.
                if (oDrSelectCopy == null || oDsItemDtls == null || oDsItemDtls.Tables.Count == 0 || oDsItemDtls.Tables[0].Rows.Count == 0)
                {
                    return 1;
                }

                try
                {
                    // Rows.Find needs a primary key on the table. If the table has none, or the
                    // key cannot be converted, the exception is swallowed and oDr stays null, so
                    // the method returns 1 with nothing logged.
                    oDr = oDsItemDtls.Tables[0].Rows.Find(oDrSelectCopy["ITEM_ID"].ToString());
                }
                catch
                {
                    //No need to do anything, if the item is not found the method simply returns.
                }

                if (oDr == null)
                    return 1;

                // Numeric fields are compared twice. First they are compared as trimmed text,
                // which skips parsing when nothing changed, then as doubles, so that format-only
                // differences are not logged. For example "2" against "2.00" differ as text but
                // both parse to 2, so no entry is written. A value that does not parse counts as
                // 0, so two unparseable values never produce an entry.
                if (oDrSelectCopy["BASE_QTY"].ToString().Trim() != oDr["BASE_QTY"].ToString().Trim())
                {
                    dTemp1 = 0; dTemp2 = 0;
                    double.TryParse(oDrSelectCopy["BASE_QTY"].ToString(), out dTemp1);
                    double.TryParse(oDr["BASE_QTY"].ToString(), out dTemp2);
                    if (dTemp1 != dTemp2)
                    {
                        // Produces text such as "-Quantity[2] to [3]", with the old value first
                        // and no separator before the next phrase other than its leading dash.
                        sChanges += "-Quantity[" + oDrSelectCopy["BASE_QTY"].ToString() + "] to [" + oDr["BASE_QTY"].ToString() + "]";
                    }
                }

                if (oDrSelectCopy["NET_VOLUME"].ToString().Trim() != oDr["NET_VOLUME"].ToString().Trim())
                {
                    dTemp1 = 0; dTemp2 = 0;
                    double.TryParse(oDrSelectCopy["NET_VOLUME"].ToString(), out dTemp1);
                    double.TryParse(oDr["NET_VOLUME"].ToString(), out dTemp2);
                    if (dTemp1 != dTemp2)
                    {
                        sChanges += "-Unit Weight[" + oDrSelectCopy["NET_VOLUME"].ToString() + "] to [" + oDr["NET_VOLUME"].ToString() + "]";
                    }
                }

                // Text fields are compared only as trimmed strings, so a change of letter case
                // alone is logged.
                if (oDrSelectCopy["TEXT_ITEM1"].ToString().Trim() != oDr["TEXT_ITEM1"].ToString().Trim())
                {
                    sChanges += "-Text Item 1[" + oDrSelectCopy["TEXT_ITEM1"].ToString() + "] to [" + oDr["TEXT_ITEM1"].ToString() + "]";
                }

                if (oDrSelectCopy["TEXT_ITEM2"].ToString().Trim() != oDr["TEXT_ITEM2"].ToString().Trim())
                {
                    sChanges += "-Text Item 2[" + oDrSelectCopy["TEXT_ITEM2"].ToString() + "] to [" + oDr["TEXT_ITEM2"].ToString() + "]";
                }

                if (oDrSelectCopy["CIRCUIT_REF"].ToString().Trim() != oDr["CIRCUIT_REF"].ToString().Trim())
                {
                    sChanges += "-Circute Ref.[" + oDrSelectCopy["CIRCUIT_REF"].ToString() + "] to [" + oDr["CIRCUIT_REF"].ToString() + "]";
                }

                if (oDrSelectCopy["WEIGHT_UOM"].ToString().Trim() != oDr["WEIGHT_UOM"].ToString().Trim())
                {
                    dTemp1 = 0; dTemp2 = 0;
                    double.TryParse(oDrSelectCopy["WEIGHT_UOM"].ToString(), out dTemp1);
                    double.TryParse(oDr["WEIGHT_UOM"].ToString(), out dTemp2);
                    if (dTemp1 != dTemp2)
                    {
                        sChanges += "-Weight UOM[" + oDrSelectCopy["WEIGHT_UOM"].ToString() + "] to [" + oDr["WEIGHT_UOM"].ToString() + "]";
                    }
                }

                if (oDrSelectCopy["ITEM_QTY"].ToString().Trim() != oDr["ITEM_QTY"].ToString().Trim())
                {
                    dTemp1 = 0; dTemp2 = 0;
                    double.TryParse(oDrSelectCopy["ITEM_QTY"].ToString(), out dTemp1);
                    double.TryParse(oDr["ITEM_QTY"].ToString(), out dTemp2);
                    if (dTemp1 != dTemp2)
                    {
                        sChanges += "-Item Quantity[" + oDrSelectCopy["ITEM_QTY"].ToString() + "] to [" + oDr["ITEM_QTY"].ToString() + "]";
                    }
                }

                if (oDrSelectCopy["GROSS_WEIGHT"].ToString().Trim() != oDr["GROSS_WEIGHT"].ToString().Trim())
                {
                    dTemp1 = 0; dTemp2 = 0;
                    double.TryParse(oDrSelectCopy["GROSS_WEIGHT"].ToString(), out dTemp1);
                    double.TryParse(oDr["GROSS_WEIGHT"].ToString(), out dTemp2);
                    if (dTemp1 != dTemp2)
                    {
                        sChanges += "-Gross Weight[" + oDrSelectCopy["GROSS_WEIGHT"].ToString() + "] to [" + oDr["GROSS_WEIGHT"].ToString() + "]";
                    }
                }



                // iQry becomes 1 when an old source or shape name must be looked up. sSQLArray
                // holds the two lookups, with the source statement in slot 0 and the shape
                // statement in slot 1.
                int iQry = 0, iRetVal = 0;
                string[] sSQLArray = new string[2];
                DataSet oDsTemp = new DataSet();
                string sKeyVal = string.Empty;
                long lKeyVal = 0;
                if (oDrSelectCopy["SOURCE_ID"].ToString() != oDr["SOURCE_ID"].ToString())
                {
                    if (oDrSelectCopy["SOURCE_ID"].ToString().Trim() != string.Empty)
                    {
                        // The old source ID is reduced to a number by long.TryParse before it goes
                        // into the SQL text, and anything unparseable becomes 0. A blank old ID
                        // also becomes 0 but does not set iQry, because a blank old source has no
                        // name to look up.
                        sKeyVal = long.TryParse(oDrSelectCopy["SOURCE_ID"].ToString().Trim(), out lKeyVal) ? lKeyVal.ToString() : "0";
                        iQry = 1;
                    }
                    else
                    {
                        sKeyVal = "0";
                    }

                    sSQLArray[0] = "*,SELECT SOURCE_ID,SOURCE_NAME FROM SOURCE_MASTER WHERE SOURCE_ID =" + sKeyVal;
                }
                else
                {
                    // An unchanged source still fills slot 0 with a key of -1. This keeps the
                    // shape statement second, since the code below reads source results from
                    // Tables[0] and shape results from Tables[1].
                    sSQLArray[0] = "*,SELECT SOURCE_ID,SOURCE_NAME FROM SOURCE_MASTER WHERE SOURCE_ID=-1";
                }

                if (oDrSelectCopy["SHAPE_ID"].ToString().Trim() != oDr["SHAPE_ID"].ToString().Trim())
                {
                    sKeyVal = string.Empty;
                    if (oDrSelectCopy["SHAPE_ID"].ToString().Trim() != string.Empty)
                    {
                        sKeyVal = long.TryParse(oDrSelectCopy["SHAPE_ID"].ToString().Trim(), out lKeyVal) ? lKeyVal.ToString() : "0";
                        iQry = 1;
                    }
                    else
                    {
                        sKeyVal = "0";
                    }

                    sSQLArray[1] = "*,SELECT SHAPE_ID,SHAPE_DESC FROM SHAPE_MASTER WHERE SHAPE_ID =" + sKeyVal;
                    // Unlike the source, any shape change sets iQry, even when the old shape is
                    // blank.
                    iQry = 1;
                }
                else
                {
                    sSQLArray[1] = "*,SELECT SHAPE_ID,SHAPE_DESC,FORMULA FROM SHAPE_MASTER WHERE SHAPE_ID=-1";
                }

                if (iQry == 1)
                {
                    // Both statements are sent in one call. A result other than 1 is treated as a
                    // failed lookup.
                    iRetVal = oTools.GetData(oTools.Native, sSQLArray, ref oDsTemp, ref sErr);
                    if (iRetVal == 1)
                    {
                        if (oDsTemp != null && oDsTemp.Tables.Count > 0 && oDsTemp.Tables[0].Rows.Count > 0)
                        {
                            // The old source name comes from the lookup and the new one from the
                            // txtSource box, not from oDr. If the lookup returned no row for the
                            // old ID, no source entry is written.
                            if (oDrSelectCopy["SOURCE_ID"].ToString().Trim() != oDr["SOURCE_ID"].ToString().Trim())
                            {
                                sChanges += "- Source[" + oDsTemp.Tables[0].Rows[0]["SOURCE_NAME"].ToString() + "] to [" + txtSource.Text.Trim() + "]";
                            }
                        }
                        if (oDsTemp != null && oDsTemp.Tables.Count > 0)
                        {
                            // Three cases are handled. A changed shape whose old name was found is
                            // logged as a shape change, and every current variable item is listed
                            // as new. A shape set where none was set before is logged as added. An
                            // unchanged, non-blank shape writes no shape entry. The last two run
                            // the ordinary variable-item comparison, and any other combination
                            // writes nothing for shape or variable items.
                            if (oDrSelectCopy["SHAPE_ID"].ToString().Trim() != oDr["SHAPE_ID"].ToString().Trim() && oDsTemp.Tables[1].Rows.Count > 0)
                            {
                                sChanges += "-Shape[" + oDsTemp.Tables[1].Rows[0]["SHAPE_DESC"].ToString() + "] to [" + txtShape.Text.Trim() + "]";
                                CaptureVariableItemChanges(ref sChanges, "SHAPE_CHANGED");
                            }
                            else if (oDrSelectCopy["SHAPE_ID"].ToString().Trim() != oDr["SHAPE_ID"].ToString().Trim() && oDrSelectCopy["SHAPE_ID"].ToString().Trim() == string.Empty)
                            {
                                sChanges += "- New Shape[" + txtShape.Text.Trim() + "] added";
                                CaptureVariableItemChanges(ref sChanges, "");
                            }
                            else if (oDrSelectCopy["SHAPE_ID"].ToString().Trim() == oDr["SHAPE_ID"].ToString().Trim() && oDr["SHAPE_ID"].ToString().Trim() != string.Empty)
                            {
                                CaptureVariableItemChanges(ref sChanges, "");
                            }
                        }
                    }
                    else
                    {
                        // On a failed lookup the method stops here, so the conversion quantities
                        // below are not compared.
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_1704"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return -1 ;
                    }
                }
                else
                {
                    // Without a query, a source difference can only mean the old source was blank,
                    // because a non-blank old source sets iQry. It is therefore logged as newly
                    // added.
                    if (oDrSelectCopy["SOURCE_ID"].ToString().Trim() != oDr["SOURCE_ID"].ToString().Trim())
                    {
                        if (oDrSelectCopy["SOURCE_ID"].ToString().Trim() == string.Empty)
                        {
                            sChanges += "- New Source[" + txtSource.Text.Trim() + "] added";
                        }
                    }
                    if (oDrSelectCopy["SHAPE_ID"].ToString().Trim() != oDr["SHAPE_ID"].ToString().Trim())
                    {
                        if (oDrSelectCopy["SHAPE_ID"].ToString().Trim() == string.Empty)
                        {
                            sChanges += "- New Shape[" + txtShape.Text.Trim() + "] added";
                            CaptureVariableItemChanges(ref sChanges, "");
                        }
                    }
                    else if (oDrSelectCopy["SHAPE_ID"].ToString().Trim() == oDr["SHAPE_ID"].ToString().Trim())
                    {
                        CaptureVariableItemChanges(ref sChanges, "");
                    }
                }

                // Each conversion quantity is logged with its UOM label taken from the snapshot
                // row, e.g. "-Convertion quantity[5] to [6] of convertion UOM[KG]". The same
                // text-then-double check as above decides whether it changed.
                if (oDrSelectCopy["CONV_VOL1"].ToString().Trim() != oDr["CONV_VOL1"].ToString().Trim())
                {
                    dTemp1 = 0; dTemp2 = 0;
                    double.TryParse(oDrSelectCopy["CONV_VOL1"].ToString(), out dTemp1);
                    double.TryParse(oDr["CONV_VOL1"].ToString(), out dTemp2);
                    if (dTemp1 != dTemp2)
                    {
                        sChanges += "-Convertion quantity[" + oDrSelectCopy["CONV_VOL1"].ToString() + "] to [" + oDr["CONV_VOL1"].ToString() + "] of convertion UOM[" + oDrSelectCopy["CONV_UOM1"].ToString() + "]";
                    }
                }

                if (oDrSelectCopy["CONV_VOL2"].ToString().Trim() != oDr["CONV_VOL2"].ToString().Trim())
                {
                    dTemp1 = 0; dTemp2 = 0;
                    double.TryParse(oDrSelectCopy["CONV_VOL2"].ToString(), out dTemp1);
                    double.TryParse(oDr["CONV_VOL2"].ToString(), out dTemp2);
                    if (dTemp1 != dTemp2)
                    {
                        sChanges += "-Convertion quantity[" + oDrSelectCopy["CONV_VOL2"].ToString() + "] to [" + oDr["CONV_VOL2"].ToString() + "] of convertion UOM[" + oDrSelectCopy["CONV_UOM2"].ToString() + "]";
                    }
                }

                if (oDrSelectCopy["CONV_VOL3"].ToString().Trim() != oDr["CONV_VOL3"].ToString().Trim())
                {
                    dTemp1 = 0; dTemp2 = 0;
                    double.TryParse(oDrSelectCopy["CONV_VOL3"].ToString(), out dTemp1);
                    double.TryParse(oDr["CONV_VOL3"].ToString(), out dTemp2);
                    if (dTemp1 != dTemp2)
                    {
                        sChanges += "-Convertion quantity[" + oDrSelectCopy["CONV_VOL3"].ToString() + "] to [" + oDr["CONV_VOL3"].ToString() + "] of convertion UOM[" + oDrSelectCopy["CONV_UOM3"].ToString() + "]";
                    }
                }

                if (oDrSelectCopy["CONV_VOL4"].ToString().Trim() != oDr["CONV_VOL4"].ToString().Trim())
                {
                    dTemp1 = 0; dTemp2 = 0;
                    double.TryParse(oDrSelectCopy["CONV_VOL4"].ToString(), out dTemp1);
                    double.TryParse(oDr["CONV_VOL4"].ToString(), out dTemp2);
                    if (dTemp1 != dTemp2)
                    {
                        sChanges += "-Convertion quantity[" + oDrSelectCopy["CONV_VOL4"].ToString() + "] to [" + oDr["CONV_VOL4"].ToString() + "] of convertion UOM[" + oDrSelectCopy["CONV_UOM4"].ToString() + "]";
                    }
                }

                if (oDrSelectCopy["CONV_VOL5"].ToString().Trim() != oDr["CONV_VOL5"].ToString().Trim())
                {
                    dTemp1 = 0; dTemp2 = 0;
                    double.TryParse(oDrSelectCopy["CONV_VOL5"].ToString(), out dTemp1);
                    double.TryParse(oDr["CONV_VOL5"].ToString(), out dTemp2);
                    if (dTemp1 != dTemp2)
                    {
                        sChanges += "-Convertion quantity[" + oDrSelectCopy["CONV_VOL5"].ToString() + "] to [" + oDr["CONV_VOL5"].ToString() + "] of convertion UOM[" + oDrSelectCopy["CONV_UOM5"].ToString() + "]";
                    }
                }

                return 1;

            }
            catch (Exception e)
            {
                // ErrorLog runs in its own try, so a logging failure cannot replace the original
                // error or stop the message box.
                try
                {
                    oTools.ErrorLog(e.ToString(), e.Message, "", this.Name, "BOM");
                }
                catch
                {
                    //No need to do anything, coz if the Error Log had any propblem, we can not do anything, and this block should not throw the error
                }

                // The user sees the raw exception message, and the caller gets -1.
                System.Windows.Forms.MessageBox.Show(e.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return -1;
            }
        }

        /// <summary>
        /// Compares variable items. oDsVariableItemsCopy holds the old set and oDsVariableItems the
        /// current set, each read as rows of PROPERTY_NAME, FIELD_NAME and COLUMN_VALUE. Results
        /// are gathered in three buffers. With sAction "SHAPE_CHANGED" the old set is ignored and
        /// every current item is listed as new. The callers in this file ignore the return value.
        /// </summary>
        private int CaptureVariableItemChanges(ref string sChanges, string sAction)
        {
            try
            {
                string sAddedItems = string.Empty, sDeletedItems = string.Empty, sModifiedItems = string.Empty;
                double dTemp1 = 0, dTemp2 = 0;

                if (sAction == "SHAPE_CHANGED")
                {
                    if (oDsVariableItems != null && oDsVariableItems.Tables.Count > 0 && oDsVariableItems.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drow in oDsVariableItems.Tables[0].Rows)
                        {
                            // The comma check runs before the header is set, so the first item
                            // gets the header and no comma. Two rows A=1 and B=2 give " - New
                            // variable item(s) and values : [A - 1],[B - 2]".
                            if (sAddedItems != string.Empty)
                                sAddedItems += ",";
                            if (sAddedItems == string.Empty)
                                sAddedItems = " - New variable item(s) and values : ";
                            sAddedItems += "[" + drow["PROPERTY_NAME"].ToString().Trim() + " - " + drow["COLUMN_VALUE"].ToString().Trim() + "]";
                        }
                    }
                }
                else
                {
                    // When there are no old items, every current item is reported as new.
                    if (oDsVariableItemsCopy == null || oDsVariableItemsCopy.Tables.Count == 0 || oDsVariableItemsCopy.Tables[0].Rows.Count == 0)
                    {
                        if (oDsVariableItems != null && oDsVariableItems.Tables.Count > 0 && oDsVariableItems.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow drow in oDsVariableItems.Tables[0].Rows)
                            {
                                if (sAddedItems != string.Empty)
                                    sAddedItems += ",";
                                if (sAddedItems == string.Empty)
                                    sAddedItems = " - New variable item(s) and values : ";
                                sAddedItems += "[" + drow["PROPERTY_NAME"].ToString().Trim() + " - " + drow["COLUMN_VALUE"].ToString().Trim() + "]";
                            }
                        }
                    }
                    else
                    {
                        if (oDsVariableItemsCopy != null && oDsVariableItemsCopy.Tables.Count > 0 && oDsVariableItemsCopy.Tables[0].Rows.Count > 0)
                        {
                            // When there are old items but no current ones, every old item is
                            // reported under the "Old variable item(s)" header.
                            if (oDsVariableItems == null || oDsVariableItems.Tables.Count == 0 || oDsVariableItems.Tables[0].Rows.Count == 0)
                            {
                                foreach (DataRow drow in oDsVariableItemsCopy.Tables[0].Rows)
                                {
                                    if (sDeletedItems != string.Empty)
                                        sDeletedItems += ",";
                                    if (sDeletedItems == string.Empty)
                                        sDeletedItems = " - Old variable item(s) and values : ";
                                    sDeletedItems += "[" + drow["PROPERTY_NAME"].ToString().Trim() + " - " + drow["COLUMN_VALUE"].ToString().Trim() + "]";
                                }
                            }
                        }

                        if (oDsVariableItems != null && oDsVariableItems.Tables.Count > 0 && oDsVariableItems.Tables[0].Rows.Count > 0)
                        {
                            // When both sets have rows, only items matched by FIELD_NAME are
                            // compared, so an item present in only one set is not reported on this
                            // path.
                            if (oDsVariableItemsCopy != null && oDsVariableItemsCopy.Tables.Count > 0 && oDsVariableItemsCopy.Tables[0].Rows.Count > 0)
                            {
                                DataRow[] drows = null;
                                foreach (DataRow drow in oDsVariableItems.Tables[0].Rows)
                                {
                                    drows = null;
                                    // Single quotes are doubled so that a FIELD_NAME containing a
                                    // quote stays a valid DataTable filter literal. Only the first
                                    // matching old row is used.
                                    drows = oDsVariableItemsCopy.Tables[0].Select("FIELD_NAME='" + drow["FIELD_NAME"].ToString().Replace("'", "''") + "'");
                                    if (drows.Length > 0)
                                    {
                                        dTemp1 = 0; dTemp2 = 0;
                                        // Values are compared as doubles, so "1.0" and "1" are
                                        // equal and unparseable values count as 0. The entry shows
                                        // the old row's PROPERTY_NAME and the trimmed texts, e.g.
                                        // "Width[10] to [12]".
                                        double.TryParse(drows[0]["COLUMN_VALUE"].ToString(), out dTemp1);
                                        double.TryParse(drow["COLUMN_VALUE"].ToString(), out dTemp2);
                                        if (dTemp1 != dTemp2)
                                        {
                                            if (sModifiedItems != string.Empty)
                                                sModifiedItems += ",";
                                            if (sModifiedItems == string.Empty)
                                                sModifiedItems = " - Modified values of Variable item(s) : ";
                                            sModifiedItems += drows[0]["PROPERTY_NAME"].ToString().Trim() + "[" + drows[0]["COLUMN_VALUE"].ToString().Trim() + "] to [" + drow["COLUMN_VALUE"].ToString().Trim() + "]";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The appended order is fixed: old items, then new items, then modified values.
                // Empty buffers add nothing.
                sChanges += sDeletedItems + sAddedItems + sModifiedItems;

                return 1;

            }
            catch (Exception e)
            {
                try
                {
                    oTools.ErrorLog(e.ToString(), e.Message, "", this.Name, "BOM");
                }
                catch
                {
                    //No need to do anything, coz if the Error Log had any propblem, we can not do anything, and this block should not throw the error
                }

                System.Windows.Forms.MessageBox.Show(e.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return -1;
            }
        }

        /// <summary>
        /// Reports substitute parts added or removed, matching by PART_NO. The old set is
        /// oDsSubstitutePartsCopy and the current set is the oDsSubParts argument. Parts present in
        /// both sets are not reported, whatever else about them changed.
        /// </summary>
        private int CaptureSubPartChanges(ref string sChanges, DataSet oDsSubParts)
        {
            try
            {
                string sAddedSubPart = string.Empty, sDeletedSubPart = string.Empty;

                // When there are no old parts, every current part counts as added. If both sets
                // are empty, 1 is returned with nothing appended.
                if (oDsSubstitutePartsCopy == null || oDsSubstitutePartsCopy.Tables.Count == 0 || oDsSubstitutePartsCopy.Tables[0].Rows.Count == 0)
                {
                    if (oDsSubParts == null || oDsSubParts.Tables.Count == 0 || oDsSubParts.Tables[0].Rows.Count == 0)
                    {
                        return 1;
                    }
                    else
                    {
                        foreach (DataRow drow in oDsSubParts.Tables[0].Rows)
                        {
                            if (sAddedSubPart != string.Empty)
                                sAddedSubPart += ",";
                            sAddedSubPart += drow["PART_NO"].ToString();
                        }
                    }
                }
                else
                {
                    // When there are old parts but no current ones, every old part counts as
                    // deleted.
                    if (oDsSubParts == null || oDsSubParts.Tables.Count == 0 || oDsSubParts.Tables[0].Rows.Count == 0)
                    {
                        foreach (DataRow drow in oDsSubstitutePartsCopy.Tables[0].Rows)
                        {
                            if (sDeletedSubPart != string.Empty)
                                sDeletedSubPart += ",";
                            sDeletedSubPart += drow["PART_NO"].ToString();
                        }
                    }
                    else
                    {
                        // Two passes are made. Current parts missing from the old set are added,
                        // and old parts missing from the current set are deleted. With old P1,P2
                        // and current P2,P3 this appends " -Deleted Substitute Part(s)[P1] -Added
                        // Substitute Part(s)[P3]".
                        DataRow[] drows = null;
                        foreach (DataRow dr in oDsSubParts.Tables[0].Rows)
                        {
                            // The looked-up PART_NO is trimmed and its quotes doubled before it is
                            // placed in the filter string.
                            drows = oDsSubstitutePartsCopy.Tables[0].Select("PART_NO ='" + dr["PART_NO"].ToString().Trim().Replace("'", "''") + "'");
                            if (drows.Length == 0)
                            {
                                if (sAddedSubPart != string.Empty)
                                    sAddedSubPart += ",";
                                sAddedSubPart += dr["PART_NO"].ToString();
                            }
                        }

                        drows = null;

                        foreach (DataRow dr in oDsSubstitutePartsCopy.Tables[0].Rows)
                        {
                            drows = oDsSubParts.Tables[0].Select("PART_NO ='" + dr["PART_NO"].ToString().Trim().Replace("'", "''") + "'");
                            if (drows.Length == 0)
                            {
                                if (sDeletedSubPart != string.Empty)
                                    sDeletedSubPart += ",";
                                sDeletedSubPart += dr["PART_NO"].ToString();
                            }
                        }
                    }

                }
                // Deleted parts are written before added ones, and each list is written only if it
                // is non-empty.
                if (sDeletedSubPart != string.Empty)
                {
                    sChanges += " -Deleted Substitute Part(s)[" + sDeletedSubPart + "]";
                }
                if (sAddedSubPart != string.Empty)
                {
                    sChanges += " -Added Substitute Part(s)[" + sAddedSubPart + "]";
                }

                return 1;

            }
            catch (Exception e)
            {
                try
                {
                    oTools.ErrorLog(e.ToString(), e.Message, "", this.Name, "BOM");
                }
                catch
                {
                    //No need to do anything, coz if the Error Log had any propblem, we can not do anything, and this block should not throw the error
                }

                System.Windows.Forms.MessageBox.Show(e.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return -1;
            }
        }

        /// <summary>
        /// Compares vendors as whole lists. Each side becomes a comma-joined string of
        /// VENDOR_NAME[PRIORITY] in row order, built from oDsVendorsCopy1 for the old list and from
        /// the oDsVendors argument for the current one.
        /// </summary>
        private int CaptureVendorsChanges(ref string sChanges, DataSet oDsVendors)
        {
            try
            {
                string sOldVenders = string.Empty, sNewVenders = string.Empty;

                if (oDsVendorsCopy1 != null && oDsVendorsCopy1.Tables.Count != 0 && oDsVendorsCopy1.Tables[0].Rows.Count != 0)
                {
                    foreach (DataRow dr in oDsVendorsCopy1.Tables[0].Rows)
                    {
                        if (sOldVenders != string.Empty)
                            sOldVenders += ",";
                        sOldVenders += dr["VENDOR_NAME"].ToString() + "[" + dr["PRIORITY"].ToString() + "]";
                    }
                }

                if (oDsVendors != null && oDsVendors.Tables.Count != 0 && oDsVendors.Tables[0].Rows.Count != 0)
                {
                    foreach (DataRow dr in oDsVendors.Tables[0].Rows)
                    {
                        if (sNewVenders != string.Empty)
                            sNewVenders += ",";
                        sNewVenders += dr["VENDOR_NAME"].ToString() + "[" + dr["PRIORITY"].ToString() + "]";
                    }
                }

                // Neither list has rows, so there is nothing to report.
                if (sOldVenders == string.Empty && sNewVenders == string.Empty)
                {
                    return 1;
                }

                // A list that became empty is logged as deleted, and one that was empty before is
                // logged as added, each printing the full non-empty list.
                if (sOldVenders != string.Empty && sNewVenders == string.Empty)
                {
                    sChanges += "- Deleted Venders and their priority " + sOldVenders;
                }
                else if (sOldVenders == string.Empty && sNewVenders != string.Empty)
                {
                    sChanges += "- Added Venders and their priority " + sNewVenders;
                }
                else if (sOldVenders != sNewVenders)
                {
                    // Both lists are present but their text differs. Because row order counts, old
                    // "A[1],B[2]" and new "B[2],A[1]" are reported as modified even though the
                    // vendors and priorities match. A single changed priority also prints both
                    // full lists.
                    sChanges += "- Venders or their priority is modified [" + sOldVenders + "] to [" + sNewVenders + "]";
                }

                return 1;

            }
            catch (Exception e)
            {
                try
                {
                    oTools.ErrorLog(e.ToString(), e.Message, "", this.Name, "BOM");
                }
                catch
                {
                    //No need to do anything, coz if the Error Log had any propblem, we can not do anything, and this block should not throw the error
                }

                System.Windows.Forms.MessageBox.Show(e.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return -1;
            }
        }

        private int CaptureConversionTypesChanges(ref string sChanges, DataSet oDsConversionTypes)
        {
            try
            {
                return 1;
            }
            catch (Exception e)
            {
                try
                {
                    oTools.ErrorLog(e.ToString(), e.Message, "", this.Name, "BOM");
                }
                catch
                {
                    //No need to do anything, coz if the Error Log had any propblem, we can not do anything, and this block should not throw the error
                }

                System.Windows.Forms.MessageBox.Show(e.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return -1;
            }
        }
    }
}
