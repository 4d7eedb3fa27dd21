// Stand-in for the product's master data logic (WMstLogics: vendors of parts and items, shapes) over SOURCE_MASTER and SHAPE_MASTER.
using System;
using System.Data;
using Shared;
using WBizLogics;

namespace WMstLogics
{
    public class CSourceMaster
    {
        private const string VENDOR_COLUMNS = "SM.SOURCE_ID, SM.SOURCE_ID AS VENDOR_ID, SM.SOURCE_CODE AS VENDOR_CODE, SM.SOURCE_NAME AS VENDOR_NAME, COALESCE(V.VENDOR_REMARKS,'') AS VENDOR_REMARKS, V.PRIORITY";

        public CSourceMaster() { }

        private static Tools T { get { return PlatformSql.Default(null); } }

        /// <summary>Vendors approved for the item (BOM_ITEM_VENDORS): SOURCE_ID, VENDOR_CODE, VENDOR_NAME, VENDOR_REMARKS, PRIORITY;
        /// VENDOR_CODE is the table's key, as the callers find vendors by it.</summary>
        public CEnum.ReturnCodes GetApprovedVendors(int iItemId, ref DataSet roDs, ref string rsErr)
        {
            try
            {
                roDs = T.QuerySet("SELECT " + VENDOR_COLUMNS + " FROM BOM_ITEM_VENDORS V JOIN SOURCE_MASTER SM ON SM.SOURCE_ID = V.SOURCE_ID WHERE V.ITEM_ID = @p0 ORDER BY V.PRIORITY, SM.SOURCE_CODE", iItemId);
                roDs.Tables[0].PrimaryKey = new DataColumn[] { roDs.Tables[0].Columns["VENDOR_CODE"] };
                return CEnum.ReturnCodes.SUCCESS;
            }
            catch (Exception ex) { rsErr = ex.Message; return CEnum.ReturnCodes.FAILURE; }
        }

        /// <summary>Vendors approved for the part (PART_VENDORS, in the current plant or any plant).</summary>
        public CEnum.ReturnCodes FillVendorList(int iPartId, ref DataSet roDs, ref string rsErr)
        {
            try
            {
                roDs = T.QuerySet("SELECT " + VENDOR_COLUMNS + " FROM PART_VENDORS V JOIN SOURCE_MASTER SM ON SM.SOURCE_ID = V.SOURCE_ID " +
                    "WHERE V.PART_ID = @p0 AND V.IS_APPROVED = 1 AND (V.PLANT_ID IS NULL OR V.PLANT_ID = @p1) ORDER BY V.PRIORITY, SM.SOURCE_CODE", iPartId, T.miPlantID);
                return CEnum.ReturnCodes.SUCCESS;
            }
            catch (Exception ex) { rsErr = ex.Message; return CEnum.ReturnCodes.FAILURE; }
        }

        /// <summary>Vendors of an item: its own list when it has one, otherwise those approved for its part.</summary>
        public CEnum.ReturnCodes FillVendorList(int iItemId, int iPartId, ref DataSet roDs, ref string rsErr)
        {
            if (GetApprovedVendors(iItemId, ref roDs, ref rsErr) != CEnum.ReturnCodes.SUCCESS) return CEnum.ReturnCodes.FAILURE;
            if (roDs.Tables[0].Rows.Count > 0) return CEnum.ReturnCodes.SUCCESS;
            return FillVendorList(iPartId, ref roDs, ref rsErr);
        }
    }

    public class CShapeMaster
    {
        public CShapeMaster() { }

        /// <summary>The shape with its dimension names (DIMENSION1..9), constants and formula; SHAPE_CODE is its description.</summary>
        public CEnum.ReturnCodes GetShapeDetails(int iShapeId, ref DataSet roDs, ref string rsErr)
        {
            try
            {
                roDs = PlatformSql.Default(null).QuerySet("SELECT S.*, S.SHAPE_DESC AS SHAPE_CODE FROM SHAPE_MASTER S WHERE S.SHAPE_ID = @p0", iShapeId);
                if (roDs.Tables[0].Rows.Count == 0) { rsErr = "The shape does not exist."; return CEnum.ReturnCodes.FAILURE; }
                return CEnum.ReturnCodes.SUCCESS;
            }
            catch (Exception ex) { rsErr = ex.Message; return CEnum.ReturnCodes.FAILURE; }
        }
    }
}
