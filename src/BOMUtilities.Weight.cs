/*
 * Computes BOM weights over a detail DataSet and loads custom characteristic definitions for BOM
 * headers and details. updateDisplayWeight recurses depth-first through nested BOMs, so child line
 * weights are set before they are summed into the rows that reference the child BOM. The recursion
 * shares one DataSet, passed by ref, that every level reads and writes. GetCustomProperty builds
 * three query statements and hands them to CAccessGateway.GetData in one call.
 */
using System;
using System.Data;
using WBizLogics;
using Shared;
namespace BOM
{
    public partial class BOMUtilities
    {
        /// <summary>
        /// Rows whose BOM_ID is iBOMID are the lines of that BOM; rows with HAS_CHILDREN=1 point to
        /// a nested BOM through CHILD_BOM_ID. Any exception stops the walk, is logged, and is not
        /// rethrown, so earlier writes to the DataSet stay in place.
        /// </summary>
        public void updateDisplayWeight(int iBOMID, ref DataSet oDsBOMDetail, ref DataRow oDrCurRow, DataSet voDsWeightCalc)
        {
            try
            {
                double dShowWeight = 0;
                int iCurrDetRow = 0;
                int iNestChildBOMID = -1;
                //Get all lines
                DataRow[] darrAllDet = oDsBOMDetail.Tables[0].Select("BOM_ID=" + iBOMID);
                if (darrAllDet.Length > 0)
                {
                    for (iCurrDetRow = 0; iCurrDetRow < darrAllDet.Length; iCurrDetRow++)
                    {
                        // A nested line is recursed into first, so the child BOM's NET_WEIGHT
                        // values exist before the rollup below sums them.
                        if (Convert.ToInt32(darrAllDet[iCurrDetRow]["HAS_CHILDREN"]) == 1)
                        {
                            iNestChildBOMID = Convert.ToInt32(darrAllDet[iCurrDetRow]["CHILD_BOM_ID"].ToString());
                            this.updateDisplayWeight(iNestChildBOMID, ref oDsBOMDetail, ref darrAllDet[iCurrDetRow], voDsWeightCalc);
                            
                        }
                        else
                        {
                            // A leaf gets a new NET_WEIGHT only if its unit weight is non-negative
                            // and its NET_WEIGHT_UOM appears as a UOM_CODE in the first table of
                            // voDsWeightCalc. Otherwise its existing NET_WEIGHT is kept.
                            if (darrAllDet[iCurrDetRow]["UNIT_WEIGHT"].ToString() != string.Empty
                                && Convert.ToDouble(darrAllDet[iCurrDetRow]["UNIT_WEIGHT"]) >= 0)
                            {
                                double dQty = Convert.ToDouble(darrAllDet[iCurrDetRow]["DISPLAY_QTY"] == System.DBNull.Value ? "0": darrAllDet[iCurrDetRow]["DISPLAY_QTY"].ToString());
                                double dUnitWeight = Convert.ToDouble(darrAllDet[iCurrDetRow]["UNIT_WEIGHT"] == System.DBNull.Value ? "0" : darrAllDet[iCurrDetRow]["UNIT_WEIGHT"].ToString());
                                if (voDsWeightCalc != null && voDsWeightCalc.Tables.Count > 0)
                                {
                                    if (voDsWeightCalc.Tables[0].Rows.Count > 0)
                                    {
                                        // Quotes are doubled so a UOM code containing an
                                        // apostrophe stays valid inside the DataTable filter
                                        // string.
                                        if (voDsWeightCalc.Tables[0].Select("UOM_CODE='" + darrAllDet[iCurrDetRow]["NET_WEIGHT_UOM"].ToString().Replace("'", "''") + "'").Length > 0)
                                        {
                                            // For example, quantity 3 and unit weight 0.1234567
                                            // give 0.3703701 after rounding to six places.
                                            double dNwt = Math.Round(dQty * dUnitWeight,  6);
                                            darrAllDet[iCurrDetRow]["NET_WEIGHT"] = dNwt;
                                        }
                                    }
                                }
                            }
                        }
                        
                    }
                }
                // These are the parent lines that use this BOM as their child. Only those with a
                // DISPLAY_QTY are updated.
                DataRow[] daNest = oDsBOMDetail.Tables[0].Select("HAS_CHILDREN=1 AND DISPLAY_QTY IS NOT NULL AND CHILD_BOM_ID=" + iBOMID);
                foreach (DataRow drThisRow in daNest)
                {
                    // If no line has a NET_WEIGHT, the sum is DBNull and converts to an empty
                    // string. TryParse then fails and leaves the weight at 0.
                    double.TryParse(oDsBOMDetail.Tables[0].Compute("SUM(NET_WEIGHT)", "BOM_ID=" + iBOMID).ToString(), out dShowWeight);
                    // The sum is divided by the number of rows naming this BOM as child, counted
                    // whether or not they have a DISPLAY_QTY. For example, lines weighing 2.5 and
                    // 1.5 total 4. With two referencing rows, each gets a unit weight of 2, and a
                    // quantity of 3 gives a net weight of 6.
                    dShowWeight /= oDsBOMDetail.Tables[0].Select("CHILD_BOM_ID=" + iBOMID).Length; 
                    double dQty = Convert.ToDouble(drThisRow["DISPLAY_QTY"].ToString());
                    drThisRow["UNIT_WEIGHT"] = dShowWeight;
                    drThisRow["NET_WEIGHT"] = Math.Round(dShowWeight * dQty,  6);
                    // An existing NET_WEIGHT_UOM is kept. An empty one is filled from WEIGHT_UOM
                    // only when that code is in the weight-calc table.
                    if (drThisRow["NET_WEIGHT_UOM"].ToString().Length == 0)
                    {
                        if (voDsWeightCalc != null
                            && voDsWeightCalc.Tables.Count > 0
                            && voDsWeightCalc.Tables[0].Rows.Count > 0
                            && voDsWeightCalc.Tables[0].Select("UOM_CODE='" + drThisRow["WEIGHT_UOM"].ToString().Replace("'", "''") + "'").Length > 0
                            )
                        {
                            drThisRow["NET_WEIGHT_UOM"] = drThisRow["WEIGHT_UOM"].ToString();
                        }
                    }
                }
            }
            catch (Exception err)
            {
                try
                {
                    // Logging has its own empty catch, so a failure to log never escapes this
                    // method.
                    oTools.ErrorLog(err.ToString(), err.Message, "CalculateTotalWeight", "BOM Utilities", "BOM");
                }
                catch { }
            }
        }
        /// <summary>
        /// oDsCustomChar is replaced with a new DataSet. The method returns SUCCESS, or UNPROCESSED
        /// with the message in rsErr.
        /// </summary>
        public CEnum.ReturnCodes GetCustomProperty(ref DataSet oDsCustomChar, ref string rsErr)
        {
            string sSql = string.Empty;
            string[] saBind = new string[3];
            CEnum.ReturnCodes scFuncReturn = CEnum.ReturnCodes.UNPROCESSED;
            CEnum.ReturnCodes retValue = CEnum.ReturnCodes.UNPROCESSED;
            try
            {
                oDsCustomChar = new DataSet();
                // Header characteristics are tagged 'BH' and detail ones 'BD'. Both are restricted
                // to those with a FIELD_NAME and a non-obsolete class link.
                saBind[0] = "*,SELECT DISTINCT CHAR_NAME ,CM.CHAR_ID, CM.DATA_TYPE,CM.FIELD_SIZE, CM.DECIMAL_SIZE, CM.IS_MANDATORY, CM.LOV_TYPE, CM.DEFAULT_VALUE,'BH' AS BOM_TYPE FROM CUSTOM_OBJ_TYPE_CLASS_LINK CL LEFT JOIN CUSTOM_CLASS_CHAR_MSTR CLC  ON CL.CLASS_ID=CLC.CLASS_ID LEFT JOIN CUSTOM_CHAR_MSTR CM ON CLC.CHAR_ID=CM.CHAR_ID WHERE CL.OBJ_TYPE=" + (int)CEnum.eOBJECT_TYPES.BOM_HEADER + " AND CM.FIELD_NAME IS NOT NULL AND CLC.IS_OBSOLETE=0" +
            " UNION SELECT DISTINCT CHAR_NAME ,CM.CHAR_ID, CM.DATA_TYPE,CM.FIELD_SIZE, CM.DECIMAL_SIZE, CM.IS_MANDATORY, CM.LOV_TYPE, CM.DEFAULT_VALUE,'BD' AS BOM_TYPE  FROM CUSTOM_OBJ_TYPE_CLASS_LINK CL LEFT JOIN CUSTOM_CLASS_CHAR_MSTR CLC  ON CL.CLASS_ID=CLC.CLASS_ID LEFT JOIN CUSTOM_CHAR_MSTR CM ON CLC.CHAR_ID=CM.CHAR_ID WHERE CL.OBJ_TYPE=" + (int)CEnum.eOBJECT_TYPES.BOMDETAIL + "  AND CM.FIELD_NAME IS NOT NULL AND CLC.IS_OBSOLETE=0 " +
            " ORDER BY CHAR_NAME"; ;
                saBind[1] = "*,SELECT DISTINCT CHAR_NAME ,CM.CHAR_ID, CM.DATA_TYPE,CM.FIELD_SIZE, CM.DECIMAL_SIZE, CM.IS_MANDATORY, CM.LOV_TYPE, CM.DEFAULT_VALUE,0 AS LOV " +
            " FROM CUSTOM_OBJ_TYPE_CLASS_LINK CL LEFT JOIN CUSTOM_CLASS_CHAR_MSTR CLC  ON CL.CLASS_ID=CLC.CLASS_ID LEFT JOIN CUSTOM_CHAR_MSTR CM ON CLC.CHAR_ID=CM.CHAR_ID WHERE (CL.OBJ_TYPE= " + (int)CEnum.eOBJECT_TYPES.BOM_HEADER +
            " OR CL.OBJ_TYPE=" + (int)CEnum.eOBJECT_TYPES.BOMDETAIL + ")" +
            " AND CM.FIELD_NAME IS NOT NULL AND CLC.IS_OBSOLETE=0 " +
            "  ORDER BY CHAR_NAME";
                // This statement selects the LOV values for the same set of header and detail
                // characteristics.
                saBind[2] = "*," + "SELECT CHAR_ID,LOV_VALUE FROM CUSTOM_LOV_MSTR WHERE CHAR_ID IN " +
            " (SELECT DISTINCT CM.CHAR_ID FROM CUSTOM_OBJ_TYPE_CLASS_LINK CL LEFT JOIN " +
            " CUSTOM_CLASS_CHAR_MSTR CLC ON CL.CLASS_ID=CLC.CLASS_ID LEFT JOIN CUSTOM_CHAR_MSTR CM " +
            " ON CLC.CHAR_ID=CM.CHAR_ID WHERE (CL.OBJ_TYPE= " + (int)CEnum.eOBJECT_TYPES.BOM_HEADER + " OR CL.OBJ_TYPE=" + (int)CEnum.eOBJECT_TYPES.BOMDETAIL + ") AND CM.FIELD_NAME IS NOT NULL AND CLC.IS_OBSOLETE=0)";
                
                scFuncReturn = CAccessGateway.GetData(saBind, ref oDsCustomChar,ref rsErr);
                // ERR_ERROR is turned into an exception, so the catch below records rsErr and
                // SUCCESS is never set.
                if (scFuncReturn ==CEnum.ReturnCodes.ERR_ERROR) throw new Exception(rsErr);
                retValue=CEnum.ReturnCodes.SUCCESS;
            }
            catch (Exception err) { rsErr = err.Message; }
            finally { }
            return retValue;
        }
        /// <summary>
        /// Because the field is static, one value is shared by every BOMUtilities instance. It
        /// starts at -1.
        /// </summary>
        public static int iAltIds = -1;
    }
}
