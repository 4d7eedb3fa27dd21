/*
 * Turns a flat bill-of-materials table into a level-display export and also holds several smaller
 * BOM helpers. GetLevelDisplayDataSet makes two passes over the caller's table. The first pass
 * writes dotted LEVEL_CODE values through CreatLevelString; the three-argument overload also
 * scales quantities through MultiplywithParentQty. The second pass copies rows into the
 * fixed-schema table built by CreateDatasetForLevelDisplay, using AddItemToExport and
 * FindChildrenOfSelectedBOM. Codes and quantities are written into the rows in place, so a parent
 * row must be visited before its children. The other methods run a configured Excel BOM report,
 * read the user's last BOM view, look up a matching DCN for an object, queue release-revision
 * updates and compute a total weight.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using WSecurity;
using Reports.SPBR;
using WMsg;
using Utilities;
using Shared;
using System.Linq;
namespace BOM
{
    /// <summary>
    /// Summary description for BOMUtilities.
    /// </summary>
    public partial class BOMUtilities
    {
        /// <summary>
        /// Builds the empty one-table DataSet that both GetLevelDisplayDataSet overloads fill and
        /// return, so its column names and order set the export layout. Returns 1 on success. On
        /// failure it returns -1, puts the exception message in rsErr and logs the error.
        /// </summary>
        private int CreateDatasetForLevelDisplay(ref DataSet oDsData, ref string rsErr)
        {
            int iRetVal = -1;
            try
            {
                // The ref parameter is replaced with a new DataSet, so anything the caller passed
                // in is discarded. Columns added by name only get the default string type.
                oDsData = new DataSet();
                oDsData.Tables.Add();
                oDsData.Tables[0].Columns.Add("LEVEL_CODE");
                oDsData.Tables[0].Columns.Add("BOM_ID");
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
                // Commits the schema so the new table starts with no pending changes.
                oDsData.AcceptChanges();
                
                iRetVal = 1;
            }
            catch (Exception err)
            {
                // The message goes back to the caller, and the logging call is wrapped so that a
                // failure to log cannot hide the original error.
                rsErr = err.Message;
                try
                {
                oTools.ErrorLog(err.ToString(), err.Message, "", "BOMUtilities", "BOM");
                }
                catch
                { }
            }

            return iRetVal;
        }

        /// <summary>
        /// Numbers the given sibling rows under sLevelString. A row whose SUB value is 0 gets the
        /// next number in sequence, and any other row is marked "OR" and does not use up a number.
        /// For example, parent "1.2" with rows whose SUB values are 0, 1, 0 gives "1.2.1", "OR",
        /// "1.2.2".
        /// </summary>
        private void CreatLevelString(ref DataRow[] oDRChildRows, string sLevelString)
        {
            try
            {
                DataTable oDtChildren = new DataTable();
                int iCount = 1;
                foreach (DataRow drWork in oDRChildRows)
                {
                    // SUB is converted through its string form, so an empty or DBNull value throws
                    // a FormatException. That exception is logged and rethrown to the caller.
                    if (Convert.ToInt32(drWork["SUB"].ToString()) == 0)
                    {
                        // iCount only advances for numbered rows, which keeps the numbering
                        // gap-free when "OR" rows sit between them.
                        drWork["LEVEL_CODE"] = sLevelString+"."+iCount;
                        iCount++;
                    }
                    else
                    {
                        // Rows with a nonzero SUB value share the literal code "OR" rather than
                        // getting a position in the sequence.
                        drWork["LEVEL_CODE"] = "OR";
                    }
                   
                }
            }
            catch (Exception Err)
            {
               
                try
                {
                        oTools.ErrorLog(Err.ToString(), Err.Message, "CreatLevelString", "BOMUtilities", "BOM");
                }
                catch
                { }
                // Rethrowing after logging stops the calling GetLevelDisplayDataSet at the first
                // bad row.
                throw;
            }

        }

        /// <summary>
        /// Multiplies the quantity of each child row with the parent quantity
        /// </summary>
        /// <param name="oDRChildRows"> REference for Child Rows</param>
        /// <param name="iParentQty"> Qantity of Parent Item </param>
        private void MultiplywithParentQty(ref DataRow[] oDRChildRows, double iParentQty)
        {
            // Scales each child's DISPLAY_QTY in place by the parent quantity. Because the
            // three-argument GetLevelDisplayDataSet visits parents before children, a child's
            // already scaled value then becomes the multiplier for its own children.
            try
            {
                double iChildQty = 0;
                DataTable oDtChildren = new DataTable();
                foreach (DataRow drWork in oDRChildRows)
                {
                    // A value that cannot be parsed leaves iChildQty at 0. So non-numeric, zero
                    // and negative quantities are left unchanged rather than multiplied.
                    double.TryParse(drWork["DISPLAY_QTY"].ToString(), out iChildQty);
                    if (iChildQty > 0)
                {
                        // For example, a child quantity of 2.5 under a parent quantity of 4 is
                        // stored back as 10.
                        drWork["DISPLAY_QTY"] = Convert.ToDouble(Convert.ToDouble(drWork["DISPLAY_QTY"]) * iParentQty);
                }
            }
            }
            catch (Exception Err)
            {
                try
                {
                    oTools.ErrorLog(Err.ToString(), Err.Message, "MultiplywithParentQty", "BOMUtilities", "BOM");
                }
                catch
                { }
                // Errors are logged and then rethrown, so the caller's pass over the table stops.
                throw;
            }
        }
        /// <summary>
        /// Master BOm Function for level display
        /// </summary>
        /// <param name="oDSSeletedBOM"></param>
        /// <returns></returns>
        public DataSet GetLevelDisplayDataSet(DataSet oDSSeletedBOM)
        {
            // Two-pass level display for a whole selected BOM. This overload keeps the table in
            // its incoming order and matches children on P_SL_NO as well as on the parent part. It
            // does not scale quantities.
            DataRow[] oDRChildRows = null; DataSet oDsAllData = null;
            
            string sErr = string.Empty;
            try
            {//Level code column is mnot there in Dataset
                // The LEVEL_CODE and LEVEL_ADD columns are added to the caller's own table when
                // they are missing, so the input DataSet is changed by this call.
                if (!oDSSeletedBOM.Tables[0].Columns.Contains("LEVEL_CODE"))
                {
                    oDSSeletedBOM.Tables[0].Columns.Add("LEVEL_CODE", typeof(string));
                    oDSSeletedBOM.AcceptChanges();
                }
                //Level_Add column is mnot there in Dataset
                if (!oDSSeletedBOM.Tables[0].Columns.Contains("LEVEL_ADD"))
                {
                    oDSSeletedBOM.Tables[0].Columns.Add("LEVEL_ADD", typeof(int));
                    oDSSeletedBOM.AcceptChanges();
                }
                // First pass, which assigns LEVEL_CODE values. A row reads its own LEVEL_CODE when
                // it numbers its children, so this relies on every parent appearing earlier in the
                // table than its children.
                foreach (DataRow oDrWork in oDSSeletedBOM.Tables[0].Rows)
                {
                    // The row whose ITEM_ID is "0" is the top of the hierarchy and always gets
                    // code "1".
                    if (oDrWork["ITEM_ID"].ToString() == "0")  //find the level based on Parent
                    {
                        oDrWork["LEVEL_CODE"] = "1";// Parent level of Hirarchial structure will be 1
                        // Direct children of the top row are the rows whose parent part is the top
                        // row's part and whose P_SL_NO points back to the top row's SL_NO. No
                        // LEVEL filter is applied here.
                        oDRChildRows = oDSSeletedBOM.Tables[0].Select("PARENT_PART_ID = " + oDrWork["CHILD_PART_ID"].ToString() + " AND P_SL_NO = " + oDrWork["SL_NO"].ToString());

                        if (oDRChildRows.Length != 0)
                        {
                            // Gives the direct children codes "1.1", "1.2" and so on.
                            CreatLevelString(ref oDRChildRows, "1");
                        }

                        // If the top row plus its direct children account for every row in the
                        // table, there is nothing deeper to number, so the pass stops early.
                        if (oDRChildRows.Length + 1 == oDSSeletedBOM.Tables[0].Rows.Count)
                        {
                            break;// didnt find any items
                        }
                    }
                    else if (oDrWork["CHILD_BOM_ID"].ToString() != string.Empty && oDrWork["CHILD_PART_ID"].ToString() != string.Empty)//Level Code
                    {
                        // A row with both a child BOM and a child part is a sub-assembly. Its
                        // LEVEL_CODE, already set when its own parent was processed, becomes the
                        // prefix for its children's codes.
                        string sLevelCode = oDrWork["LEVEL_CODE"].ToString();
                        int iLevel = Convert.ToInt32(oDrWork["LEVEL"].ToString());
                        iLevel++;
                        // Children are taken from exactly one LEVEL deeper, under this row's part
                        // and SL_NO. A part that appears elsewhere in the tree is therefore not
                        // picked up by mistake.
                        oDRChildRows = oDSSeletedBOM.Tables[0].Select("PARENT_PART_ID = " + oDrWork["CHILD_PART_ID"].ToString() + " AND LEVEL = " + iLevel + " AND P_SL_NO = " + oDrWork["SL_NO"].ToString());
                        if (oDRChildRows.Length != 0)
                        {
                            CreatLevelString(ref oDRChildRows, sLevelCode);
                        }
                    }
                }
                //Creat A data set for level Display
                CreateDatasetForLevelDisplay(ref oDsAllData, ref sErr);

                // Second pass, which copies rows into the export table. LEVEL_ADD is compared by
                // its string form, so a DBNull value counts as "not yet added".
                foreach (DataRow oDrWork in oDSSeletedBOM.Tables[0].Rows)
                {
                    if (oDrWork["ITEM_ID"].ToString() == "0")   //Add Parent
                    {
                        // The top row is always exported.
                        AddItemToExport(ref oDsAllData, oDrWork);
                    }

                    else if (oDrWork["CHILD_BOM_ID"].ToString() != string.Empty && oDrWork["CHILD_PART_ID"].ToString() != string.Empty && oDrWork["LEVEL_ADD"].ToString() != "1"
                        && oDrWork["SUB"].ToString() == "0")    //Find and Add Child
                    {
                        // A sub-assembly whose SUB value is "0" is exported, and then each of its
                        // next-level children is handed to FindChildrenOfSelectedBOM.
                        AddItemToExport(ref oDsAllData, oDrWork);
                        int iLevel = Convert.ToInt32(oDrWork["LEVEL"].ToString());
                        iLevel++;
                        // Uses the same child filter as the first pass: this row's part, the next
                        // LEVEL and this row's SL_NO.
                        oDRChildRows = oDSSeletedBOM.Tables[0].Select("PARENT_PART_ID = " + oDrWork["CHILD_PART_ID"].ToString() + " AND LEVEL = " + iLevel + " AND P_SL_NO = " + oDrWork["SL_NO"].ToString());


                        if (oDRChildRows.Length != 0)
                        {
                            foreach (DataRow oDrWork1 in oDRChildRows)
                            {
                            // The export table is passed by ref, so every row added for this
                            // subtree lands in the same table.
                            FindChildrenOfSelectedBOM(ref oDsAllData, oDSSeletedBOM, oDrWork1);
                        }
                    }
                    }
                    else
                    {
                        // All remaining rows are exported unless LEVEL_ADD is "1".
                        if (oDrWork["LEVEL_ADD"].ToString() != "1")
                        {
                            AddItemToExport(ref oDsAllData, oDrWork);
                        }
                    }
                }

               
               
               
            }
            catch (Exception)
            {
                throw;
            }
            return oDsAllData;

        }

        /// <summary>
        /// Level display with quantity roll-up. It can optionally narrow the table to one BOM and
        /// its immediate children, and it sorts rows by LEVEL before numbering so that parents come
        /// first.
        /// </summary>
        public DataSet GetLevelDisplayDataSet(DataSet oDSSeletedBOM, int iSelectedBOMId, bool bExportImmediateChildrenOnly)
        {
            DataRow[] oDRChildRows = null; DataSet oDsAllData = null;

            string sErr = string.Empty;
            try
            {//Level code column is mnot there in Dataset
                if (!oDSSeletedBOM.Tables[0].Columns.Contains("LEVEL_CODE"))
                {
                    oDSSeletedBOM.Tables[0].Columns.Add("LEVEL_CODE", typeof(string));
                    oDSSeletedBOM.AcceptChanges();
                }
                //Level_Add column is mnot there in Dataset
                if (!oDSSeletedBOM.Tables[0].Columns.Contains("LEVEL_ADD"))
                {
                    oDSSeletedBOM.Tables[0].Columns.Add("LEVEL_ADD", typeof(int));
                    oDSSeletedBOM.AcceptChanges();
                }

                // When only immediate children are requested, the table is cut down to the row for
                // the selected BOM plus the rows whose parent part is that BOM's part.
                if (bExportImmediateChildrenOnly)
                {
                    // Finds the row whose CHILD_BOM_ID is the selected BOM. Only the first match
                    // is used.
                    DataRow[] oDRFilter = oDSSeletedBOM.Tables[0].Select("CHILD_BOM_ID="+iSelectedBOMId);
                    if(oDRFilter.Length >0)
                    {
                        int iChildPartID = 0;
                        // A missing or non-numeric part ID leaves iChildPartID at 0, which skips
                        // the narrowing and keeps the full table.
                        Int32.TryParse(oDRFilter[0]["CHILD_PART_ID"].ToString(),out iChildPartID);
                        if (iChildPartID > 0)
                        {
                            // The OR keeps the selected BOM's own row alongside its children.
                            DataRow[] oDRImmediateRows = oDSSeletedBOM.Tables[0].Select("PARENT_PART_ID = " + iChildPartID +
                                                                                     " OR CHILD_BOM_ID=" + iSelectedBOMId);

                            if (oDRImmediateRows.Length > 0)
                            {
                                // The original table is dropped and the chosen rows are merged
                                // back in as a new table. If no row matched, the table is left
                                // untouched.
                                oDSSeletedBOM.Tables.Clear();
                                oDSSeletedBOM.Merge(oDRImmediateRows);
                            }

                        }
                    }
                }
                // Sorting by LEVEL puts parent rows ahead of their children, which both passes
                // below depend on. ITEM_NO and SUB_ITEM_NO then order the siblings.
                oDSSeletedBOM.Tables[0].DefaultView.Sort = "LEVEL,ITEM_NO,SUB_ITEM_NO";
                DataTable dtExport = new DataTable();
                dtExport = oDSSeletedBOM.Tables[0].DefaultView.ToTable();
                oDSSeletedBOM.Tables.Clear();
                // The sorted copy replaces the original table, so the loops below see rows in
                // sorted order.
                oDSSeletedBOM.Tables.Add(dtExport);

                // First pass: assigns LEVEL_CODE and scales quantities down the tree.
                foreach (DataRow oDrWork in oDSSeletedBOM.Tables[0].Rows)
                {
                    if (oDrWork["ITEM_ID"].ToString() == "0")  //find the level based on Parent
                    {
                        oDrWork["LEVEL_CODE"] = "1";// Parent level of Hirarchial structure will be 1
                        // Unlike the two-argument overload, the top row's children are matched on
                        // parent part alone, with no P_SL_NO filter.
                        oDRChildRows = oDSSeletedBOM.Tables[0].Select("PARENT_PART_ID = " + oDrWork["CHILD_PART_ID"].ToString());
                        if (oDRChildRows.Length != 0)
                        {
                            CreatLevelString(ref oDRChildRows, "1");
                        }
                        // Quantities are only scaled when the parent has children and a positive
                        // DISPLAY_QTY.
                        if (oDRChildRows.Length != 0 && oDrWork["DISPLAY_QTY"] != DBNull.Value && Convert.ToInt32(oDrWork["DISPLAY_QTY"]) > 0)
                        {
                            // The top row's quantity multiplies its children. Each sub-assembly
                            // row later multiplies its own children with its already scaled value.
                            // For example, top 2, child 3 and grandchild 5 end up as 2, 6 and 30.
                            MultiplywithParentQty(ref oDRChildRows, Convert.ToDouble(oDrWork["DISPLAY_QTY"]));
                        }
                        // Stops early when the top row and its direct children make up the whole
                        // table.
                        if (oDRChildRows.Length + 1 == oDSSeletedBOM.Tables[0].Rows.Count)
                        {
                            break;// didnt find any items
                        }
                    }
                    else if (oDrWork["CHILD_BOM_ID"].ToString() != string.Empty && oDrWork["CHILD_PART_ID"].ToString() != string.Empty && oDrWork["SUB"].ToString() != "1")//Level Code
                    {
                        // Sub-assemblies with SUB "1" are skipped, so their children get neither
                        // level codes nor scaled quantities from this branch.
                        string sLevelCode = oDrWork["LEVEL_CODE"].ToString();
                        int iLevel = Convert.ToInt32(oDrWork["LEVEL"].ToString());
                        iLevel++;
                        // Children are matched on this row's part, the next LEVEL and this row's
                        // SL_NO.
                        oDRChildRows = oDSSeletedBOM.Tables[0].Select("PARENT_PART_ID = " + oDrWork["CHILD_PART_ID"].ToString() + " AND LEVEL = " + iLevel + " AND P_SL_NO = " + oDrWork["SL_NO"].ToString());
                        if (oDRChildRows.Length != 0)
                        {
                            CreatLevelString(ref oDRChildRows, sLevelCode);
                        }
                        // Passes the parent's current DISPLAY_QTY, which the earlier scaling may
                        // already have multiplied.
                        if (oDRChildRows.Length != 0 && oDrWork["DISPLAY_QTY"] != DBNull.Value && Convert.ToDouble(oDrWork["DISPLAY_QTY"]) > 0)
                        {
                            MultiplywithParentQty(ref oDRChildRows, Convert.ToDouble(oDrWork["DISPLAY_QTY"]));
                        }
                    }
                }
                //Creat A data set for level Display
                CreateDatasetForLevelDisplay(ref oDsAllData, ref sErr);

                // Second pass: builds the export in the sorted row order.
                foreach (DataRow oDrWork in oDSSeletedBOM.Tables[0].Rows)
                {
                    if (oDrWork["ITEM_ID"].ToString() == "0")    //Add Parent
                    {
                        AddItemToExport(ref oDsAllData, oDrWork);
                    }

                    else if (oDrWork["CHILD_BOM_ID"].ToString() != string.Empty && oDrWork["CHILD_PART_ID"].ToString() != string.Empty && oDrWork["LEVEL_ADD"].ToString() != "1")
                    //Find and Add Child
                    {
                        AddItemToExport(ref oDsAllData, oDrWork);
                        int iLevel = Convert.ToInt32(oDrWork["LEVEL"].ToString());
                        iLevel++;
                        // Here children are matched on parent part and LEVEL only. Unlike the
                        // first pass, there is no P_SL_NO filter.
                        oDRChildRows = oDSSeletedBOM.Tables[0].Select("PARENT_PART_ID = " + oDrWork["CHILD_PART_ID"].ToString() + " AND LEVEL = " + iLevel);
                        if (oDRChildRows.Length != 0)
                        {
                            foreach (DataRow oDrWork1 in oDRChildRows)
                            {
                                // Each child row starts a subtree walk that writes into the shared
                                // export table.
                                FindChildrenOfSelectedBOM(ref oDsAllData, oDSSeletedBOM, oDrWork1);
                            }
                        }
                    }
                    else
                    {
                        // Rows that are neither the top row nor sub-assemblies are exported unless
                        // LEVEL_ADD is "1".
                        if (oDrWork["LEVEL_ADD"].ToString() != "1")
                        {
                            AddItemToExport(ref oDsAllData, oDrWork);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return oDsAllData;

        }

        /// <summary>
        /// To Show a Report in formated XLS
        /// </summary>
        /// <param name="sBOMNo">BOM ID for report</param>
        public void ShowBOMReport(string sBOMNo)
        {
            // Loads the configured report definition and runs it for the given BOM number. The
            // report is only produced after an access check, and all exceptions are logged and
            // swallowed.
            string[] sSql = new string[1];
            string sErr = string.Empty;
            DataSet oDs = new DataSet();
            DataSet oDsReport = new DataSet();
            // The security object works with the shared oTools instance and is used only for
            // public reports.
            CSecurity oSecure = new CSecurity(ref oTools);
            int iReportTemplateID = -1;
            try
            {
                // Reads the report configuration joined with its parameters and stored-procedure
                // details, selected by the configured report name.
                sSql[0] = "*,SELECT SCR.CONFIG_REPORT_ID,SCR.CONFIG_REPORT_NAME,SCR.REPORT_TEMPLATE_ID,  SGRD.GEN_REPORT_ID,SGRD.PARAM_ID,SGRD.SELECTED_ID,SGRD.SELECTED_VALUE,SGRD.IS_VARIABLE, SIPD.PARAM_ID,SIPD.PARAM_NAME,SIPD.FIELD_NAME,SIPD.SELECTION_TYPE,SIPD.INPUT_TYPE, SSD.SP_NAME,SSD.SP_ID,SCR.CREATED_BY,'' as SELECTION,SCR.ACCESSIBILITY FROM SPR_CONFIG_REPORT SCR  LEFT OUTER JOIN SPR_GEN_REPORT_DTLS SGRD ON SGRD.CONFIG_REPORT_ID=SCR.CONFIG_REPORT_ID LEFT OUTER JOIN SPR_INPUT_PARM_DEF SIPD ON SIPD.PARAM_ID=SGRD.PARAM_ID LEFT OUTER JOIN SPR_SP_INPUTS SSI ON SSI.PARAM_ID=SIPD.PARAM_ID LEFT OUTER JOIN SPR_SP_DETAILS SSD ON SSD.SP_ID=SSI.SP_ID WHERE SCR.CONFIG_REPORT_NAME='TORLANIA BOM Report'";
                // Only a positive return from GetData counts as success. Otherwise nothing is
                // shown.
                if (oTools.GetData(oTools.Native, sSql, ref oDs, ref sErr) > 0)
                {
                    if (oDs != null && oDs.Tables.Count > 0)
                    {
                        if (oDs.Tables[0].Rows.Count > 0)
                        {
                            // The template ID comes from the first row. A DBNull value converts to
                            // an empty string and throws, which the catch block logs.
                            iReportTemplateID = Convert.ToInt32(oDs.Tables[0].Rows[0]["REPORT_TEMPLATE_ID"].ToString());
                            // The BOM number is written into the first row as the parameter's
                            // selected ID and value, and the change is accepted so the report sees
                            // it as committed data.
                            oDs.Tables[0].Rows[0]["SELECTED_ID"] = sBOMNo;
                            oDs.Tables[0].Rows[0]["SELECTED_VALUE"] = sBOMNo;
                            oDs.Tables[0].AcceptChanges();
                            //To check whether the report is public or private

                            if (Convert.ToInt32(oDs.Tables[0].Rows[0]["ACCESSIBILITY"].ToString()) == 0)
                            {
                                // An ACCESSIBILITY of 0 means only the report's creator may run
                                // it. The login names are compared after upper-casing, so case
                                // does not matter.
                                if (!oTools.LoginName.ToString().ToUpper().Equals(oDs.Tables[0].Rows[0]["CREATED_BY"].ToString().ToUpper()))
                                {
                                    MessageBox.Show(MsgManager.GetMessage("M_4928"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return;
                                }
                            }
                            else
                            {
                                // Any other ACCESSIBILITY value requires view access on security
                                // object 16 for the current login.
                                if (!oSecure.SM_CheckSecurity((NucleusEnumerators.Nucleus_Objects)16, -1, oTools.LoginName, CSecurity.SecurityAccess.saf_View, ref sErr))
                                {
                                    MessageBox.Show(MsgManager.GetMessage("M_4928"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return;
                                }
                            }

                            //Generate Output
                            cSPBRBizLogics oSPBR = new cSPBRBizLogics(ref oTools);
                            // SwitchSP fills oDsReport from the configured stored procedure. Any
                            // result other than 1 shows sErr as a warning.
                            if (!(oSPBR.SwitchSP(oDs, ref oDsReport, ref sErr) == 1))
                            {
                                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            if (oDsReport != null && oDsReport.Tables.Count > 0 && oDsReport.Tables[0].Rows.Count > 0)
                            {
                            }
                            else
                            {
                                // Warns the user when the procedure returned no rows.
                                MessageBox.Show(MsgManager.GetMessage("M_2093"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            //Generate report
                            oSPBR.MappingToExecl(oDsReport, iReportTemplateID);
                        }
                        else
                        {
                            // No configuration row matched the report name.
                            MessageBox.Show(MsgManager.GetMessage("M_1362"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Logging is wrapped in its own try so that a failure to log cannot escape the
                // method.
                try
                {
                    oTools.ErrorLog(err.ToString(), err.Message, "ShowBOMReport", "BOM Utilities", "BOM");
                }
                catch
                { }
            }
            finally
            {
                // The local references are cleared on every exit path, including the early returns
                // after a failed access check.
                oDs = null;
                oDsReport = null;
                oSecure = null;
                sSql = null;
                sErr = null;
            }
        }
        /// <summary>
        /// This function returns the last updated BOM view
        /// Returns 1 if it is default grid format, 0 for other formats
        /// </summary>
        /// <param name="iLastCachedBOMVw"></param>
        /// <param name="sErr"></param>
        /// <returns></returns>
        public int GetLastCachedBOMView(ref int iLastCachedBOMVw, ref string sErr)
        {
            // Reads the current user's saved BOM view and maps it to a code in iLastCachedBOMVw.
            // Returns 1 on success and -1 on any failure, in which case the out value is left
            // unchanged.
            string[] sSQL = new string[1];
            int iRetVal = -1;
            DataSet dsData = new DataSet();
            try
            {
                // A LEFT OUTER JOIN keeps the user row even when it has no matching BOM_VIEWS
                // entry. The login name is wrapped in an N'' literal with its single quotes
                // doubled.
                sSQL[0] = "*,SELECT USER_MSTR.BOM_VIEW_FILE_ID, BOM_VIEWS.VIEW_TYPE,BOM_COMP_DOC_VIEW,IS_GRID  " +
                          "FROM USER_MSTR LEFT OUTER JOIN  BOM_VIEWS ON USER_MSTR.BOM_VIEW_FILE_ID = BOM_VIEWS.FILE_ID " +
                          " WHERE USER_MSTR.LOGIN_NAME=N'" + (oTools.LoginName ?? string.Empty).Replace("'", "''") + "'";

                iRetVal = oTools.GetData(oTools.Native, sSQL, ref dsData, ref sErr);
                // Only an exact return value of 1 counts as success here.
                if (iRetVal != 1) throw new Exception(sErr);

                // No user row is treated as a failure. The thrown exception is caught below and
                // turned into -1.
                if (dsData == null || dsData.Tables.Count == 0 || dsData.Tables[0].Rows.Count == 0) throw new Exception(sErr);

                // VIEW_TYPE 1 selects a default view. IS_GRID then decides between grid (-1) and
                // flow chart (-2).
                if (dsData.Tables[0].Rows[0]["VIEW_TYPE"].ToString() == "1")
                {
                    if (dsData.Tables[0].Rows[0]["IS_GRID"].ToString() == "1") iLastCachedBOMVw = -1; //Default Grid View
                    else iLastCachedBOMVw = -2;      //Default Flow Chart View
                }
                else if (dsData.Tables[0].Rows[0]["VIEW_TYPE"].ToString() == "2")
                {
                    // VIEW_TYPE 2 maps to -3.
                    iLastCachedBOMVw = -3;  //Hierarchical view
                }
                else iLastCachedBOMVw = 0;    //Any other format
                // Any other VIEW_TYPE maps to 0. This includes DBNull when no BOM_VIEWS row
                // joined, since it reads as an empty string.
                return 1;

            }
            catch (Exception)
            {
                // Every failure, including a thrown sErr, returns -1 without passing the message
                // back to the caller.
                return -1;
            }
        }

        /// <summary> FindAutoCreatedCN
        /// This function returns the DCN ,to which particular object is associated 
        /// </summary>
        /// <param name="iObjectType"></param>
        /// <param name="iObjectID"></param>
        /// <param name="iCNId"></param>
        public void FindAutoCreatedCN(int iObjectType, int iObjectID, ref int iCNId)
        {

            // Finds a DCN whose object list matches something in the object's root BOM tree. iCNId
            // is set to the first match, and it is left unchanged when nothing matches or an error
            // occurs.
            string[] sSql = new string[1];
            string sErr = string.Empty;
            CSecurity oSecure = new CSecurity(ref oTools);
            int iBOMTreeID = -1;
            int iPartID = -1;
            DataSet oDsRootTree = new DataSet();
            DataSet oDsBOMIdocTree = new DataSet();
            DataSet oDsPart = new DataSet();
            DataSet oDsObjects = new DataSet();
            string sPath = null;
            string sFilename = null;
            DataRow[] oDrPartObj = null;
            bool bObjectFound = false;
            int iRetVal = -1;
            int iPlantID = -1;
            string sPlantID = string.Empty;

            try
            {
                // Object type 0 is resolved to its part through PART_DOCUMENTS. Type 8 uses the
                // BOM's parent part, and type 2 is already a part ID.
                if (iObjectType == 0)//IDOC
                {
                    sSql[0] = "*, SELECT PART_ID FROM PART_DOCUMENTS WHERE IDOC_ID= " + iObjectID;
                    if (oTools.GetData(oTools.Native, sSql, ref oDsPart, ref sErr) > 0)
                    {
                        if (oDsPart != null && oDsPart.Tables.Count > 0 && oDsPart.Tables[0].Rows.Count > 0)
                            int.TryParse(oDsPart.Tables[0].Rows[0]["PART_ID"].ToString(), out iPartID);
                    }
                }
                else if (iObjectType == 8)//BOM
                {
                    // A missing BOM_HDR row leaves iPartID at -1, which skips the whole search
                    // below.
                    sSql[0] = "*, SELECT PARENT_PART_ID FROM BOM_HDR WHERE BOM_ID= " + iObjectID;
                    if (oTools.GetData(oTools.Native, sSql, ref oDsPart, ref sErr) > 0)
                    {
                        if (oDsPart != null && oDsPart.Tables.Count > 0 && oDsPart.Tables[0].Rows.Count > 0)
                            int.TryParse(oDsPart.Tables[0].Rows[0]["PARENT_PART_ID"].ToString(), out iPartID);
                    }
                }
                else if (iObjectType == 2)//PART
                {
                    // Object types other than 0, 8 and 2 leave iPartID at -1, so no DCN is looked
                    // up for them.
                    iPartID = iObjectID;

                }

                // GET_PARENT_BOMS_ROOT gives the BOM at the root of the trees that use this part.
                // Only the first row's BOM_ID is read.
                sSql[0] = " *, GET_PARENT_BOMS_ROOT " + iPartID;
                if (oTools.GetData(oTools.Native, sSql, ref oDsRootTree, ref sErr) > 0)
                {
                    if (oDsRootTree != null && oDsRootTree.Tables.Count > 0 && oDsRootTree.Tables[0].Rows.Count > 0)
                        int.TryParse(oDsRootTree.Tables[0].Rows[0]["BOM_ID"].ToString(), out iBOMTreeID);
                }
                //This will handle the case ,if the current object is BOM and doing where used on this BOM
                if (iBOMTreeID == 0 && iObjectType == 8)
                {
                    // A root BOM_ID of 0 for a BOM object falls back to the BOM itself.
                    iBOMTreeID = iObjectID;
                }


                // Everything below needs a resolved part ID.
                if (iPartID > 0)
                {
                    #region Find the  CN ID

                    // Loads every DCN object row from DCN_MST entries with STATUS 0, then filters
                    // it in memory for each tree row.
                    sSql[0] = "*, SELECT DM.DCN_ID,OBJECT_ID,OBJECT_TYPE,REVISION_NO FROM DCN_OBJECTS DO INNER JOIN DCN_MST DM ON DM.DCN_ID=DO.DCN_ID WHERE STATUS=0 ";

                    iRetVal = oTools.GetData(oTools.Native, sSql, ref oDsObjects, ref sErr);

                    if (iRetVal != 1)
                        iRetVal = -1;

                    // The plant comes from the root BOM's header row. If it is missing or not
                    // numeric, iPlantID stays -1.
                    if (WBizLogics.CAccessGateway.GetFieldValue("PLANT_ID", "BOM_HDR", " BOM_ID =" + iBOMTreeID, ref sPlantID, ref sErr) == WBizLogics.CEnum.ReturnCodes.DBI_SUCCESS)
                    {
                        if (sPlantID.Length > 0)
                        {
                            int.TryParse(sPlantID, out iPlantID);
                        }
                    }
                    // The tree search needs a positive root BOM ID. The document search below runs
                    // either way.
                    if (iBOMTreeID > 0)
                    {
                        // sPath and sFilename are null, and string concatenation turns null into
                        // an empty string, so those two procedure arguments are sent as N''. The
                        // login name goes through CompileSQL.
                        sSql[0] = "*, BOMTree " + iBOMTreeID + ", " + iPlantID + ", N'" + oTools.CompileSQL(oTools.LoginName) + "', N'" + sPath + "', N'" + sFilename + "'";
                        if (oTools.GetData(oTools.Native, sSql, ref oDsBOMIdocTree, ref sErr) > 0)
                        {
                            if (oDsBOMIdocTree != null && oDsBOMIdocTree.Tables.Count > 0 && oDsBOMIdocTree.Tables[0].Rows.Count > 0)
                            {
                                foreach (DataRow oDrIdoc in oDsBOMIdocTree.Tables[0].Rows)
                                {
                                    if (oDsObjects != null && oDsObjects.Tables.Count > 0 && oDsObjects.Tables[0].Rows.Count > 0)
                                    {
                                        int iRevNo = -1;
                                        if (oDrIdoc["CHILD_BOM_ID"].ToString().Trim().Length > 0)
                                        {
                                            // A BOM row is matched on revision EXTERNAL_REV_NO
                                            // minus one. For example, external revision 3 looks
                                            // for REVISION_NO 2 with OBJECT_TYPE 8.
                                            iRevNo = Convert.ToInt32(oDrIdoc["EXTERNAL_REV_NO"].ToString()) - 1;
                                            oDrPartObj = oDsObjects.Tables[0].Select("OBJECT_ID =" + oDrIdoc["CHILD_BOM_ID"].ToString() + " AND OBJECT_TYPE =8 AND REVISION_NO =" + iRevNo);
                                            if (oDrPartObj.Length != 0)
                                            {
                                                // The first matching tree row sets iCNId, and the
                                                // break ends the scan.
                                                int.TryParse(oDrPartObj[0]["DCN_ID"].ToString(), out iCNId);
                                                bObjectFound = true;
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            iRevNo = Convert.ToInt32(oDrIdoc["PART_REV_NO"].ToString()) - 1;
                                            // A row with no child BOM is treated as a part: it is
                                            // matched on CHILD_PART_ID with OBJECT_TYPE 2 at
                                            // PART_REV_NO minus one.
                                            oDrPartObj = oDsObjects.Tables[0].Select("OBJECT_ID =" + oDrIdoc["CHILD_PART_ID"].ToString() + " AND OBJECT_TYPE =2 AND REVISION_NO =" + iRevNo);
                                            if (oDrPartObj.Length != 0)
                                            {
                                                int.TryParse(oDrPartObj[0]["DCN_ID"].ToString(), out iCNId);
                                                bObjectFound = true;
                                                break;
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                    // Only when no BOM or part matched are the tree's documents checked.
                    if (!bObjectFound)
                    {

                        // This reuses the tree DataSet for the BOM_DOCUMENT results of the same
                        // root BOM and plant.
                        sSql[0] = "*, BOM_DOCUMENT " + iBOMTreeID + ", " + iPlantID;
                        if (oTools.GetData(oTools.Native, sSql, ref oDsBOMIdocTree, ref sErr) > 0)
                        {
                            if (oDsBOMIdocTree != null && oDsBOMIdocTree.Tables.Count > 0 && oDsBOMIdocTree.Tables[0].Rows.Count > 0)
                            {
                                foreach (DataRow oDrIdoc in oDsBOMIdocTree.Tables[0].Rows)
                                {
                                    if (oDsObjects != null && oDsObjects.Tables.Count > 0 && oDsObjects.Tables[0].Rows.Count > 0)
                                    {
                                        int iRevNo = -1;
                                        // Documents are matched on REVISION_NO exactly, with no
                                        // minus one, and with OBJECT_TYPE 0.
                                        iRevNo = Convert.ToInt32(oDrIdoc["REVISION_NO"].ToString());
                                        oDrPartObj = oDsObjects.Tables[0].Select("OBJECT_ID =" + oDrIdoc["IDOC_ID"].ToString() + " AND OBJECT_TYPE =0 AND REVISION_NO =" + iRevNo);

                                        if (oDrPartObj.Length != 0)
                                        {
                                            int.TryParse(oDrPartObj[0]["DCN_ID"].ToString(), out iCNId);
                                            bObjectFound = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }
            }
            catch (Exception err)
            {
                try
                {
                    oTools.ErrorLog(err.ToString(), err.Message, "ShowBOMReport", "BOM Utilities", "BOM");
                }
                catch
                { }
            }
            finally
            {
                // Releases the local DataSets on every exit path.
                oDsObjects = null;
                oDsBOMIdocTree = null;
                oDsRootTree = null;
                oDsPart = null;
                sSql = null;
                sErr = null;
            }
        }

        /// <summary>
        /// To Update the part Rev No into BOM Dtl for BOM release.
        /// </summary>
        /// <param name="oDsImmediateBOMDtl"></param>
        /// <param name="ChildBOMId"></param>
        /// <param name="oDrChildBOM"></param>
        private void UpdatePartRevesion(DataSet oDsImmediateBOMDtl, int ChildBOMId, DataRow oDrChildBOM,ref List<string> sSql)
        {
            // Appends one UPDATE per detail row of ChildBOMId to sSql, then recurses into child
            // BOMs. Nothing is run here; the caller owns and executes the list.
            DataRow[] oDrBomDtl = oDsImmediateBOMDtl.Tables[0].Select("BOM_ID=" + ChildBOMId);
            foreach (DataRow oDrBomDtlIndv in oDrBomDtl)
            {

                int iChildPartId = Convert.ToInt32(oDrBomDtlIndv["CHILD_PART_ID"]);
                
                    int iItemID = Convert.ToInt32(oDrBomDtlIndv["ITEM_ID"]);
                    // Each statement copies the part's current INT_REV_NO from PART_MASTER into
                    // ITEM_PART_REV_NO_ON_RELEASE, only for that child part on that item.
                    sSql.Add("UPDATE BOM_DTL SET ITEM_PART_REV_NO_ON_RELEASE =(SELECT INT_REV_NO FROM PART_MASTER WHERE PART_ID=" + iChildPartId + ")"
                                                           + "WHERE CHILD_PART_ID=" + iChildPartId + " AND ITEM_ID = " + iItemID);
                
                    // A row with HAS_CHILDREN equal to 1 leads into its CHILD_BOM_ID, so the whole
                    // subtree below ChildBOMId is queued in depth-first order.
                    if (Convert.ToInt32(oDrBomDtlIndv["HAS_CHILDREN"]) == 1 && Convert.ToInt32(oDrBomDtlIndv["BOM_ID"]) == ChildBOMId)
                    {
                        //to get part and BOM id of child BOMs
                        int iChildChildPartId = Convert.ToInt32(oDrBomDtlIndv["CHILD_PART_ID"]);
                        int iChildChildBomId = Convert.ToInt32(oDrBomDtlIndv["CHILD_BOM_ID"]);
                        // The same sSql list is passed down, so statements from every level
                        // collect in one list.
                        UpdatePartRevesion(oDsImmediateBOMDtl, iChildChildBomId, oDrChildBOM, ref sSql);
                    }

            }
        }
        /// <summary>
        /// Sets dTotalWeight to quantity times weight. When either input is zero, it leaves
        /// dTotalWeight unchanged and returns a message in sErr.
        /// </summary>
        public void calculateTotalWeight(double dQuantity, double dWeight, ref double dTotalWeight, ref string sErr)
        {
            string sStatus = string.Empty;
            try
            {
                // A zero quantity reports M_6650 and stops before a weight check.
                if (dQuantity == 0)
                {
                    sErr = MsgManager.GetMessage("M_6650");
                    return;
                }
                if (dWeight == 0)
                {
                    sErr = MsgManager.GetMessage("M_6654");
                    return;
                }
                // The product is only computed while sErr is empty, so the caller must pass in an
                // empty, non-null string. A null sErr throws here and is logged.
                if (sErr.Length == 0)
                {
                    // For example, quantity 4 and weight 2.5 give a total weight of 10.
                    dTotalWeight = dQuantity * dWeight;
                }
               
            }
            catch (Exception err)
            {                
                try
                {
                    oTools.ErrorLog(err.ToString(), err.Message, "CalculateTotalWeight", "BOM Utilities", "BOM");
                }
                catch
                { }
            }
        }

    }
}
