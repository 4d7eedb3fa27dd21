// Stand-in for the product's part master logic (WBizLogics.CPartMaster) over PART_MASTER and the part default properties.
using System;
using System.Data;
using Shared;

namespace WBizLogics
{
    public class CPartMaster
    {
        /// <summary>Part columns with descriptions; fragments name PM.x (PART_MASTER).</summary>
        internal const string PART_SELECT =
            "SELECT PM.*, PM.UOM_CODE AS UOM, U.UOM AS UOM_DESC, PTM.PART_TYPE_CODE, G.GENEALOGY_STRING, G.LEVEL_CODE, " +
            "CASE PM.PART_STATUS WHEN 0 THEN 'WORK-IN-PROGRESS' WHEN 1 THEN 'APPROVED' WHEN 2 THEN 'RELEASED' ELSE 'OBSOLETED' END AS PART_STATUS_DESC, " +
            "COALESCE((SELECT RD.EXTERNAL_REV_NO FROM REV_SERIES_DTL_MSTR RD WHERE RD.REV_SERIES_ID = PM.REV_SERIES_ID AND RD.INTERNAL_REV_NO = PM.INT_REV_NO LIMIT 1), CAST(PM.INT_REV_NO AS VARCHAR)) AS REVISION_NO, " +
            "SH.SHAPE_CODE, SH.FORMULA, SRC.SOURCE_NAME " +
            "FROM PART_MASTER PM LEFT JOIN UOM_MSTR U ON U.UOM_CODE = PM.UOM_CODE LEFT JOIN PART_TYPE_MASTER PTM ON PTM.PART_TYPE_ID = PM.PART_TYPE_ID " +
            "LEFT JOIN GENEALOGY G ON G.GENO_KEY = PM.GENO_KEY LEFT JOIN SHAPE_MASTER SH ON SH.SHAPE_ID = PM.SHAPE_ID LEFT JOIN SOURCE_MASTER SRC ON SRC.SOURCE_ID = PM.SOURCE_ID";

        public CPartMaster() { }

        /// <summary>Parts matching a WHERE fragment (alias PM).</summary>
        public CEnum.ReturnCodes GetPartDetails(ref Tools roTools, ref DataSet roDs, string sWhere, ref string rsErr)
        {
            try
            {
                roDs = PlatformSql.Default(roTools).QuerySet(PART_SELECT + (string.IsNullOrEmpty(sWhere) ? "" : " WHERE " + sWhere) + " ORDER BY PM.PART_NO");
                return CEnum.ReturnCodes.SUCCESS;
            }
            catch (Exception ex) { rsErr = ex.Message; return CEnum.ReturnCodes.FAILURE; }
        }

        /// <summary>One part; FAILURE when it does not exist.</summary>
        public CEnum.ReturnCodes GetPartDetails(int iPartId, ref DataSet roDs, ref string rsErr)
        {
            try
            {
                roDs = PlatformSql.Default(null).QuerySet(PART_SELECT + " WHERE PM.PART_ID = @p0", iPartId);
                if (roDs.Tables[0].Rows.Count == 0) { rsErr = "The part does not exist."; return CEnum.ReturnCodes.FAILURE; }
                return CEnum.ReturnCodes.SUCCESS;
            }
            catch (Exception ex) { rsErr = ex.Message; return CEnum.ReturnCodes.FAILURE; }
        }

        /// <summary>
        /// Defaults for a new part of a genealogy node (PART_DEFAULT_PROPERTIES of the node or its nearest parent). Without a setting
        /// the row carries only the geno key and plain defaults (PART_NUM_TMPL_ID null).
        /// </summary>
        public CEnum.ReturnCodes GetDefaultProperties(int iGenoKey, ref DataSet roDs, ref string rsErr)
        {
            try
            {
                Tools t = PlatformSql.Default(null);
                DataTable dt = t.Query(
                    "WITH RECURSIVE UP (GENO_KEY, PARENT_GENO_KEY, DEPTH) AS (SELECT GENO_KEY, PARENT_GENO_KEY, 0 FROM GENEALOGY WHERE GENO_KEY = @p0 " +
                    "UNION ALL SELECT G.GENO_KEY, G.PARENT_GENO_KEY, UP.DEPTH + 1 FROM GENEALOGY G JOIN UP ON G.GENO_KEY = UP.PARENT_GENO_KEY WHERE UP.DEPTH < 50) " +
                    "SELECT @p0 AS GENO_KEY, D.PART_NUM_TMPL_ID, COALESCE(D.CAN_CHANGE_NUM_LOGIC,0) AS CAN_CHANGE_NUM_LOGIC, D.PART_DESC, D.UOM_CODE AS UOM, D.UOM_CODE, " +
                    "COALESCE(D.REV_SERIES_ID,2) AS REV_SERIES_ID, COALESCE(D.PART_TYPE_ID,2) AS PART_TYPE_ID, COALESCE(D.IS_DESIGN_DRIVEN,0) AS IS_DESIGN_DRIVEN, " +
                    "COALESCE(D.IS_CONFIGURABLE,0) AS IS_CONFIGURABLE, COALESCE(D.IS_ASSEMBLY,0) AS IS_ASSEMBLY, COALESCE(D.IS_ASSEMBLY_DRIVEN,0) AS IS_ASSEMBLY_DRIVEN, " +
                    "COALESCE(D.IS_APPROVAL_REQD,0) AS IS_APPROVAL_REQD, G.GENEALOGY_STRING " +
                    "FROM (SELECT 1) X LEFT JOIN LATERAL (SELECT P.* FROM UP JOIN PART_DEFAULT_PROPERTIES P ON P.GENO_KEY = UP.GENO_KEY ORDER BY UP.DEPTH LIMIT 1) D ON TRUE " +
                    "LEFT JOIN GENEALOGY G ON G.GENO_KEY = @p0", iGenoKey);
                if (dt.Rows[0]["UOM"] == DBNull.Value) { dt.Rows[0]["UOM"] = "EA"; dt.Rows[0]["UOM_CODE"] = "EA"; }
                roDs = new DataSet();
                roDs.Tables.Add(dt);
                return CEnum.ReturnCodes.SUCCESS;
            }
            catch (Exception ex) { rsErr = ex.Message; return CEnum.ReturnCodes.FAILURE; }
        }

        /// <summary>Can the part be released? rbOk is true when it is not obsolete or already released; the reasons go to the DataSet.</summary>
        public CEnum.ReturnCodes Validate(int iPartId, ref bool rbOk, Enumerators.Part_Actions eAction, ref DataSet roDs, ref Tools roTools, ref string rsErr)
        {
            try
            {
                Tools t = PlatformSql.Default(roTools);
                DataTable dt = t.Query("SELECT PART_ID, PART_NO, PART_DESC, PART_STATUS FROM PART_MASTER WHERE PART_ID = @p0", iPartId);
                DataTable dtErr = new DataTable("ERRORS");
                dtErr.Columns.Add("PART_NO", typeof(string)); dtErr.Columns.Add("DESCRIPTION", typeof(string));
                if (dt.Rows.Count == 0) dtErr.Rows.Add("", "The part does not exist.");
                else
                {
                    int s = PlatformSql.ToInt(dt.Rows[0]["PART_STATUS"]);
                    if (s == (int)Enumerators.Part_Status.OBSOLETED) dtErr.Rows.Add(dt.Rows[0]["PART_NO"], "The part is obsolete.");
                    else if (s == (int)Enumerators.Part_Status.RELEASED) dtErr.Rows.Add(dt.Rows[0]["PART_NO"], "The part is already released.");
                }
                rbOk = dtErr.Rows.Count == 0;
                roDs = new DataSet();
                roDs.Tables.Add(dtErr);
                if (!rbOk) rsErr = dtErr.Rows[0]["DESCRIPTION"].ToString();
                return CEnum.ReturnCodes.SUCCESS;
            }
            catch (Exception ex) { rsErr = ex.Message; return CEnum.ReturnCodes.FAILURE; }
        }

        /// <summary>Checks a new part's row (PART_NO given, not yet used, a unit). FAILURE with the reason when it is not valid.</summary>
        public CEnum.ReturnCodes Validate(ref DataSet roDs, ref bool rbOk, string sMode, ref string rsErr)
        {
            rbOk = false;
            try
            {
                if (roDs == null || roDs.Tables.Count == 0 || roDs.Tables[0].Rows.Count == 0) { rsErr = "There is no part to validate."; return CEnum.ReturnCodes.FAILURE; }
                DataRow r = roDs.Tables[0].Rows[0];
                string sNo = r.Table.Columns.Contains("PART_NO") ? r["PART_NO"].ToString().Trim() : "";
                if (sNo.Length == 0) { rsErr = "Enter the part number."; return CEnum.ReturnCodes.FAILURE; }
                int iId = r.Table.Columns.Contains("PART_ID") ? PlatformSql.ToInt(r["PART_ID"]) : 0;
                if (PlatformSql.Default(null).ScalarInt("SELECT COUNT(*) FROM PART_MASTER WHERE UPPER(PART_NO) = UPPER(@p0) AND PART_ID <> @p1", sNo, iId) > 0)
                { rsErr = "The part number " + sNo + " already exists."; return CEnum.ReturnCodes.FAILURE; }
                if (r.Table.Columns.Contains("UOM_CODE") && r["UOM_CODE"].ToString().Length == 0 && (!r.Table.Columns.Contains("UOM") || r["UOM"].ToString().Length == 0))
                { rsErr = "Select the unit of measure."; return CEnum.ReturnCodes.FAILURE; }
                rbOk = true;
                return CEnum.ReturnCodes.SUCCESS;
            }
            catch (Exception ex) { rsErr = ex.Message; return CEnum.ReturnCodes.FAILURE; }
        }
    }
}
