// Stand-in for the product's BOM business logic (WBizLogics.CBom), over the BOM_* tables of the PostgreSQL database.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Shared;

namespace WBizLogics
{
    public class CBom
    {
        private Tools oTools;

        public CBom() { }
        public CBom(ref Tools roTools) { oTools = roTools; }

        private Tools T { get { return PlatformSql.Default(oTools); } }

        private static CEnum.ReturnCodes Ok { get { return CEnum.ReturnCodes.SUCCESS; } }
        private static CEnum.ReturnCodes Fail { get { return CEnum.ReturnCodes.FAILURE; } }

        private CEnum.ReturnCodes Failed(Exception ex, ref string rsErr, string sWhere)
        {
            rsErr = ex.Message;
            PlatformSql.Log(oTools, ex, "CBom." + sWhere);
            return Fail;
        }

        // Status codes of BOM_HDR.BOM_STATUS as the callers test them: 0 work in progress, 1 completed, 2 released.
        internal const int STATUS_WIP = 0, STATUS_COMPLETED = 1, STATUS_RELEASED = 2, STATUS_ARCHIVED = 3;

        /// <summary>Header columns with the descriptions the property screens show; wrapped so that fragments may name BH.x or x.</summary>
        internal const string HDR_SELECT =
            "SELECT * FROM (SELECT H.*, PM.PART_ID, PM.PART_NO, PM.PART_DESC, PM.GENO_KEY AS PART_GENOKEY, PM.UOM_CODE AS UOM, PM.INT_REV_NO AS PART_REV_NO, " +
            "PM.PART_STATUS, CASE PM.PART_STATUS WHEN 0 THEN 'WORK-IN-PROGRESS' WHEN 1 THEN 'APPROVED' WHEN 2 THEN 'RELEASED' ELSE 'OBSOLETED' END AS PART_STATUS_DESC, " +
            "UM.BOM_USAGE, GM.BOM_GROUP, RS.DESCR AS REV_SERIES_DESCR, CM.BOM_CATEGORY AS BOM_CATEGORY_DESC, " +
            "COALESCE((SELECT RD.EXTERNAL_REV_NO FROM REV_SERIES_DTL_MSTR RD WHERE RD.REV_SERIES_ID = H.REV_SERIES_ID AND RD.INTERNAL_REV_NO = H.INT_REV_NO LIMIT 1), CAST(H.INT_REV_NO AS VARCHAR)) AS EXTERNAL_REV_NO, " +
            "CASE H.BOM_STATUS WHEN 0 THEN 'WORK-IN-PROGRESS' WHEN 1 THEN 'COMPLETED' WHEN 2 THEN 'RELEASED' ELSE 'ARCHIVED' END AS BOM_STATUS_DESC, " +
            "CASE COALESCE(H.BOM_ERP_STATUS,0) WHEN 1 THEN 'Transferred' ELSE 'Not Transferred' END AS BOM_ERP_STATUS_DESC, " +
            "CASE WHEN H.BOM_STATUS = 0 THEN 1 ELSE 0 END AS IS_EDITABLE " +
            "FROM BOM_HDR H LEFT JOIN PART_MASTER PM ON PM.PART_ID = H.PARENT_PART_ID " +
            "LEFT JOIN BOM_USAGE_MASTER UM ON UM.BOM_USAGE_ID = H.BOM_USAGE_ID " +
            "LEFT JOIN BOM_GROUP_MASTER GM ON GM.BOM_GROUP_ID = H.BOM_GROUP_ID " +
            "LEFT JOIN REV_SERIES_HDR_MST RS ON RS.REV_SERIES_ID = H.REV_SERIES_ID LEFT JOIN BOM_CATEGORY_MASTER CM ON CM.BOM_CATEGORY_ID = H.BOM_CATEGORY_ID) BH";

        /// <summary>Item columns: BOM_DTL plus the part, genealogy and description columns the item screens show.</summary>
        internal const string DTL_SELECT =
            "SELECT * FROM (SELECT D.*, PM.PART_NO, PM.PART_DESC, PM.UOM_CODE AS UOM, PM.GENO_KEY, G.GENEALOGY_STRING, " +
            "CAST(D.ITEM_NO AS VARCHAR) AS ITEM_NO_DESC, " +
            "CASE COALESCE(D.ITEM_CAT_ID,0) WHEN 1 THEN 'Option' WHEN 2 THEN 'Text' ELSE 'Standard' END AS ITEM_CATEGORY_DESC, " +
            "SM.SOURCE_NAME, SH.SHAPE_DESC AS SHAPE_CODE, WU.UOM AS WEIGHT_UOM_DESC, CH.BOM_STATUS AS CHILD_BOM_STATUS " +
            "FROM BOM_DTL D LEFT JOIN PART_MASTER PM ON PM.PART_ID = D.CHILD_PART_ID " +
            "LEFT JOIN GENEALOGY G ON G.GENO_KEY = PM.GENO_KEY " +
            "LEFT JOIN SOURCE_MASTER SM ON SM.SOURCE_ID = D.SOURCE_ID " +
            "LEFT JOIN SHAPE_MASTER SH ON SH.SHAPE_ID = D.SHAPE_ID " +
            "LEFT JOIN UOM_MSTR WU ON WU.UOM_CODE = D.WEIGHT_UOM " +
            "LEFT JOIN BOM_HDR CH ON CH.BOM_ID = D.CHILD_BOM_ID) BD";

        #region Headers

        /// <summary>Header rows matching a WHERE fragment (aliases BH or bare column names).</summary>
        public CEnum.ReturnCodes GetBOMHdrDetails(string sWhere, string sOrderBy, ref DataSet roDs, ref string rsErr)
        {
            try
            {
                string sSql = HDR_SELECT + (string.IsNullOrEmpty(sWhere) ? "" : " WHERE " + sWhere) + (string.IsNullOrEmpty(sOrderBy) ? "" : " ORDER BY " + sOrderBy);
                roDs = T.QuerySet(sSql);
                try { roDs.Tables[0].PrimaryKey = new DataColumn[] { roDs.Tables[0].Columns["BOM_ID"] }; } catch (Exception) { }
                return Ok;
            }
            catch (Exception ex) { return Failed(ex, ref rsErr, "GetBOMHdrDetails"); }
        }

        /// <summary>Geno key of the category's node (BOM_CATEGORY_MASTER).</summary>
        public CEnum.ReturnCodes GetBOMCategoryGenoKey(ref int riGenoKey, CEnum.BOMCategory eCategory, ref string rsErr)
        {
            try
            {
                object o = T.Scalar("SELECT GENO_KEY FROM BOM_CATEGORY_MASTER WHERE BOM_CATEGORY_ID = @p0", (int)eCategory);
                if (o == null)
                {
                    rsErr = "No genealogy is defined for the BOM category " + eCategory + ".";
                    return Fail;
                }
                riGenoKey = Convert.ToInt32(o);
                return Ok;
            }
            catch (Exception ex) { return Failed(ex, ref rsErr, "GetBOMCategoryGenoKey"); }
        }

        /// <summary>Category and category geno key of a BOM.</summary>
        public CEnum.ReturnCodes GetBOMCategoryGenoKey(int iBOMId, ref int riCategoryId, ref int riGenoKey, ref string rsErr)
        {
            try
            {
                DataTable dt = T.Query("SELECT BH.BOM_CATEGORY_ID, C.GENO_KEY FROM BOM_HDR BH LEFT JOIN BOM_CATEGORY_MASTER C ON C.BOM_CATEGORY_ID = BH.BOM_CATEGORY_ID WHERE BH.BOM_ID = @p0", iBOMId);
                if (dt.Rows.Count == 0) { rsErr = "BOM " + iBOMId + " does not exist."; return Fail; }
                riCategoryId = PlatformSql.ToInt(dt.Rows[0]["BOM_CATEGORY_ID"]);
                riGenoKey = PlatformSql.ToInt(dt.Rows[0]["GENO_KEY"]);
                return Ok;
            }
            catch (Exception ex) { return Failed(ex, ref rsErr, "GetBOMCategoryGenoKey"); }
        }

        /// <summary>Geno key, id and number of the BOM's parent part.</summary>
        public CEnum.ReturnCodes GetPartDetailsByBOM(int iBOMId, ref int riPartGenoKey, ref int riPartId, ref string rsPartNo, ref string rsErr)
        {
            try
            {
                DataTable dt = T.Query("SELECT PM.PART_ID, PM.GENO_KEY, PM.PART_NO FROM BOM_HDR BH JOIN PART_MASTER PM ON PM.PART_ID = BH.PARENT_PART_ID WHERE BH.BOM_ID = @p0", iBOMId);
                if (dt.Rows.Count == 0) { rsErr = "The part of BOM " + iBOMId + " was not found."; return Fail; }
                riPartGenoKey = PlatformSql.ToInt(dt.Rows[0]["GENO_KEY"]);
                riPartId = PlatformSql.ToInt(dt.Rows[0]["PART_ID"]);
                rsPartNo = dt.Rows[0]["PART_NO"].ToString();
                return Ok;
            }
            catch (Exception ex) { return Failed(ex, ref rsErr, "GetPartDetailsByBOM"); }
        }

        public CEnum.ReturnCodes GetPartGenokeyByBOM(int iBOMId, ref int riPartGenoKey, ref string rsPartNo, ref string rsErr)
        {
            int iPartId = 0;
            return GetPartDetailsByBOM(iBOMId, ref riPartGenoKey, ref iPartId, ref rsPartNo, ref rsErr);
        }

        /// <summary>Internal revision of the header and the order (project) it is linked to.</summary>
        public CEnum.ReturnCodes GetBomHdrIntRevNo(int iBOMId, ref int riIntRevNo, ref int riOrderId, ref string rsErr)
        {
            try
            {
                DataTable dt = T.Query("SELECT COALESCE(BH.INT_REV_NO,0) AS INT_REV_NO, COALESCE((SELECT OL.ORDER_ID FROM ORDER_LINE_ITEMS OL WHERE OL.OBJECT_ID = BH.BOM_ID LIMIT 1),0) AS ORDER_ID FROM BOM_HDR BH WHERE BH.BOM_ID = @p0", iBOMId);
                if (dt.Rows.Count == 0) { rsErr = "BOM " + iBOMId + " does not exist."; return Fail; }
                riIntRevNo = PlatformSql.ToInt(dt.Rows[0]["INT_REV_NO"]);
                riOrderId = PlatformSql.ToInt(dt.Rows[0]["ORDER_ID"]);
                return Ok;
            }
            catch (Exception ex) { return Failed(ex, ref rsErr, "GetBomHdrIntRevNo"); }
        }

        public CEnum.ReturnCodes GetBOMUsages(ref DataSet roDs, ref string rsErr)
        {
            try { roDs = T.QuerySet("SELECT BOM_USAGE_ID, BOM_USAGE FROM BOM_USAGE_MASTER ORDER BY BOM_USAGE_ID"); return Ok; }
            catch (Exception ex) { return Failed(ex, ref rsErr, "GetBOMUsages"); }
        }

        /// <summary>Control settings of the BOM module (one row).</summary>
        public CEnum.ReturnCodes GetControlSetting(ref DataSet roDs, ref string rsErr)
        {
            try
            {
                roDs = T.QuerySet("SELECT * FROM BOM_CONTROL_SETTING");
                if (roDs.Tables[0].Rows.Count == 0) { rsErr = "The BOM control settings are missing."; return Fail; }
                return Ok;
            }
            catch (Exception ex) { return Failed(ex, ref rsErr, "GetControlSetting"); }
        }

        /// <summary>Alternates (table 0) and variants (table 1) of a part within a BOM group.</summary>
        public CEnum.ReturnCodes GetAlternatesVariants(int iPartId, int iGroupId, ref DataSet roDs, ref string rsErr)
        {
            try
            {
                roDs = new DataSet();
                string sSql = HDR_SELECT + " WHERE BH.PARENT_PART_ID = @p0 AND (@p1 <= 0 OR BH.BOM_GROUP_ID = @p1) AND COALESCE(BH.IS_VARIANT,0) = @p2 ORDER BY BH.BOM_ALT";
                DataTable dtAlt = T.Query(sSql, iPartId, iGroupId, 0); dtAlt.TableName = "ALTERNATES";
                DataTable dtVar = T.Query(sSql, iPartId, iGroupId, 1); dtVar.TableName = "VARIANTS";
                roDs.Tables.Add(dtAlt); roDs.Tables.Add(dtVar);
                return Ok;
            }
            catch (Exception ex) { return Failed(ex, ref rsErr, "GetAlternatesVariants"); }
        }

        /// <summary>Deletes a BOM header with its items, references and plant links.</summary>
        public CEnum.ReturnCodes DeleteHdr(int iBOMId, ref string rsErr)
        {
            try
            {
                Tools t = T;
                t.InTransaction(delegate
                {
                    DeleteItems(t, "BOM_ID", iBOMId);
                    t.Exec("UPDATE BOM_DTL SET CHILD_BOM_ID = NULL WHERE CHILD_BOM_ID = @p0", iBOMId);
                    t.Exec("DELETE FROM BOM_PLANT WHERE BOM_ID = @p0", iBOMId);
                    t.Exec("DELETE FROM BOM_HDR WHERE BOM_ID = @p0", iBOMId);
                });
                return Ok;
            }
            catch (Exception ex) { return Failed(ex, ref rsErr, "DeleteHdr"); }
        }

        /// <summary>True when another BOM uses this one as an item; the message names those BOMs.</summary>
        public CEnum.ReturnCodes IsBOMUsed(int iBOMId, ref bool rbUsed, ref string rsErr)
        {
            try
            {
                DataTable dt = T.Query("SELECT DISTINCT PM.PART_NO, BH.BOM_ALT FROM BOM_DTL BD JOIN BOM_HDR BH ON BH.BOM_ID = BD.BOM_ID LEFT JOIN PART_MASTER PM ON PM.PART_ID = BH.PARENT_PART_ID WHERE BD.CHILD_BOM_ID = @p0 AND COALESCE(BD.IS_DELETED,0) = 0 AND BD.BOM_ID <> @p0", iBOMId);
                rbUsed = dt.Rows.Count > 0;
                if (rbUsed)
                {
                    List<string> l = new List<string>();
                    foreach (DataRow r in dt.Rows) l.Add(r["PART_NO"] + (r["BOM_ALT"] == DBNull.Value ? "" : " (" + r["BOM_ALT"] + ")"));
                    rsErr = "The BOM is used in the following BOMs and cannot be deleted: " + string.Join(", ", l.ToArray());
                }
                return Ok;
            }
            catch (Exception ex) { return Failed(ex, ref rsErr, "IsBOMUsed"); }
        }

        /// <summary>BOMs generated from a standard BOM (BOM_HDR.STD_BOM_ID).</summary>
        public CEnum.ReturnCodes GetGeneratedBOMDetails(int iBOMId, ref DataSet roDs, ref string rsErr)
        {
            try { roDs = T.QuerySet(HDR_SELECT + " WHERE BH.STD_BOM_ID = @p0 ORDER BY BH.BOM_ID", iBOMId); return Ok; }
            catch (Exception ex) { return Failed(ex, ref rsErr, "GetGeneratedBOMDetails"); }
        }

        /// <summary>Documents of the BOM's parent part and of its items' parts (LINK_TYPE 0 linked, 1 referred, 2 attached).</summary>
        public CEnum.ReturnCodes GetBOMDocuments(int iBOMId, ref DataSet roDs, ref string rsErr)
        {
            try
            {
                roDs = T.QuerySet("SELECT DISTINCT DI.IDOC_ID, DI.DOC_NO, DI.DOC_DESCRIPTION, DI.REV_NO_VALUE AS USER_REV_NO, DI.IREV_NO AS REVISION_NO, DI.SHEET_NO, " +
                    "DS.DOC_STATUS_DESC AS DOC_STATUS, DI.DOC_STATUS AS DOC_STATUS_ID, PD.LINK_TYPE, " +
                    "CASE PD.LINK_TYPE WHEN 0 THEN 'Link' WHEN 1 THEN 'Reference' ELSE 'Attachment' END AS LINK_TYPE_DESC, PD.PART_ID, PM.PART_NO, DI.FILE_ID, FI.ORIGINAL_F_NAME, " +
                    "G.GENEALOGY_STRING, CAST(NULL AS INTEGER) AS PARENT_ID, 0 AS FILE_COMPOSITION " +
                    "FROM PART_DOCUMENTS PD JOIN DOC_INFO DI ON DI.IDOC_ID = PD.IDOC_ID LEFT JOIN DOC_STATUS_MSTR DS ON DS.DOC_STATUS_ID = DI.DOC_STATUS " +
                    "LEFT JOIN PART_MASTER PM ON PM.PART_ID = PD.PART_ID LEFT JOIN FILE_INDEX FI ON FI.FILE_ID = DI.FILE_ID LEFT JOIN GENEALOGY G ON G.GENO_KEY = DI.GENO_KEY " +
                    "WHERE PD.PART_ID IN (SELECT PARENT_PART_ID FROM BOM_HDR WHERE BOM_ID = @p0 UNION SELECT CHILD_PART_ID FROM BOM_DTL WHERE BOM_ID = @p0 AND COALESCE(IS_DELETED,0) = 0) ORDER BY DI.DOC_NO", iBOMId);
                return Ok;
            }
            catch (Exception ex) { return Failed(ex, ref rsErr, "GetBOMDocuments"); }
        }

        /// <summary>Task linked to the BOM through the work breakdown (WBS_TASK_LINK).</summary>
        public CEnum.ReturnCodes GetLinkedTaskID(int iBOMId, ref int riTaskId, ref string rsErr)
        {
            try
            {
                object o = T.Scalar("SELECT TASK_ID FROM WBS_TASK_LINK WHERE OBJECT_TYPE = 'BOM' AND OBJECT_ID = @p0 LIMIT 1", iBOMId);
                riTaskId = o == null ? -1 : Convert.ToInt32(o);
                return Ok;
            }
            catch (Exception ex) { return Failed(ex, ref rsErr, "GetLinkedTaskID"); }
        }

        /// <summary>Refuses an item when one of the parent part's BOMs is linked to a task that has a running workflow.</summary>
        public CEnum.ReturnCodes CheckWorkflow(int iParentPartId, int iChildPartId, ref string rsErr)
        {
            try
            {
                int n = T.ScalarInt("SELECT COUNT(*) FROM WBS_TASK_LINK L JOIN BOM_HDR BH ON BH.BOM_ID = L.OBJECT_ID AND L.OBJECT_TYPE = 'BOM' " +
                    "JOIN WF_RUN W ON W.OBJECT_TYPE = 'TSK' AND W.OBJECT_ID = L.TASK_ID AND COALESCE(W.STATUS,0) = 0 WHERE BH.PARENT_PART_ID = @p0", iParentPartId);
                if (n > 0) { rsErr = "Parent BOM is linked to a task having workflow."; return Fail; }
                return Ok;
            }
            catch (Exception ex) { return Failed(ex, ref rsErr, "CheckWorkflow"); }
        }

        #endregion

        #region Structure

        /// <summary>Tree rows: the item view of the database (BOM_TREE_INFO) with the part's geno key and level code.</summary>
        private const string TREE_SELECT = "SELECT I.*, PM.GENO_KEY AS PART_GENOKEY, G.LEVEL_CODE, PM.UNIT_WEIGHT AS PART_UNIT_WEIGHT, CM.BOM_CATEGORY AS CATEGORY_NAME FROM BOM_TREE_INFO I " +
                                           "LEFT JOIN PART_MASTER PM ON PM.PART_ID = I.CHILD_PART_ID LEFT JOIN GENEALOGY G ON G.GENO_KEY = PM.GENO_KEY " +
                                           "LEFT JOIN BOM_CATEGORY_MASTER CM ON CM.BOM_CATEGORY_ID = I.BOM_CATEGORY_ID";

        private static readonly string[] TREE_EXTRA = { "SL_NO", "P_SL_NO", "LEVEL", "ORIGINAL_BOM_ID", "SUB", "IS_SELECTED", "ITEM_ERR_STATUS", "COMP_BOM_CHILD_BOM_REL" };

        /// <summary>
        /// The BOM as a flat tree: row 1 is the BOM itself (LEVEL 0, ITEM_ID 0, BOM_ID null, CHILD_BOM_ID = the BOM), then its items,
        /// and with bAllLevels the items of every child BOM below them. SL_NO / P_SL_NO link each row to its parent row;
        /// DISPLAY_QTY is the item's own quantity in its BOM; callers scale it by the parents. BOM_ID 0 gives the empty layout.
        /// </summary>
        public CEnum.ReturnCodes GetBOMDetails(int iBOMId, ref DataSet roDs, bool bAllLevels, ref string rsErr)
        {
            try
            {
                DataTable dtHdr = T.Query(TREE_SELECT + " WHERE I.CHILD_BOM_ID = @p0 AND (I.BOM_ID IS NULL OR I.BOM_ID = 0 OR I.ITEM_ID <= 0) LIMIT 1", iBOMId);
                DataTable dt = dtHdr.Clone();
                foreach (string c in TREE_EXTRA) if (!dt.Columns.Contains(c)) dt.Columns.Add(c, typeof(int));
                if (!dt.Columns.Contains("DISPLAY_QTY")) dt.Columns.Add("DISPLAY_QTY", typeof(decimal));
                foreach (DataColumn c in dt.Columns) c.ReadOnly = false;
                dt.TableName = "BOM_DETAILS";
                roDs = new DataSet();
                roDs.Tables.Add(dt);
                if (iBOMId <= 0)
                {
                    // the empty layout is the one an item is saved from: it carries every BOM_DTL column
                    foreach (DataColumn c in T.Query("SELECT * FROM BOM_DTL WHERE 1 = 0").Columns)
                        if (!dt.Columns.Contains(c.ColumnName)) dt.Columns.Add(c.ColumnName, c.DataType);
                    return Ok;
                }
                if (dtHdr.Rows.Count == 0) { rsErr = "BOM " + iBOMId + " does not exist."; return Fail; }
                int iCompRel = 0;
                try { iCompRel = T.ScalarInt("SELECT COALESCE(MAX(COMP_BOM_CHILD_BOM_REL),0) FROM BOM_CONTROL_SETTING"); } catch (Exception) { }
                DataRow r = dt.NewRow();
                foreach (DataColumn c in dtHdr.Columns) r[c.ColumnName] = dtHdr.Rows[0][c];
                r["BOM_ID"] = DBNull.Value;
                if (dt.Columns.Contains("BOM_CATEGORY_DESC") && r["CATEGORY_NAME"] != DBNull.Value) r["BOM_CATEGORY_DESC"] = r["CATEGORY_NAME"];
                r["SL_NO"] = 1; r["LEVEL"] = 0; r["SUB"] = 0; r["IS_SELECTED"] = 0; r["ITEM_ERR_STATUS"] = 0; r["ORIGINAL_BOM_ID"] = iBOMId;
                r["COMP_BOM_CHILD_BOM_REL"] = iCompRel; r["DISPLAY_QTY"] = 1m;
                dt.Rows.Add(r);
                int iSl = 1;
                AddItems(dt, iBOMId, 1, 1, bAllLevels, ref iSl, new HashSet<int> { iBOMId }, iCompRel);
                dt.AcceptChanges();
                return Ok;
            }
            catch (Exception ex) { return Failed(ex, ref rsErr, "GetBOMDetails"); }
        }

        private void AddItems(DataTable dt, int iBOMId, int iParentSl, int iLevel, bool bAllLevels, ref int riSl, HashSet<int> oPath, int iCompRel)
        {
            DataTable dtItems = T.Query(TREE_SELECT + " WHERE I.BOM_ID = @p0 AND COALESCE(I.IS_DELETED,0) = 0 ORDER BY I.ITEM_NO, I.SUB_ITEM_NO, I.ITEM_ID", iBOMId);
            foreach (DataRow i in dtItems.Rows)
            {
                DataRow r = dt.NewRow();
                foreach (DataColumn c in dtItems.Columns) if (dt.Columns.Contains(c.ColumnName)) r[c.ColumnName] = i[c];
                if (dt.Columns.Contains("BOM_CATEGORY_DESC") && i["CATEGORY_NAME"] != DBNull.Value) r["BOM_CATEGORY_DESC"] = i["CATEGORY_NAME"];
                riSl++;
                int iSl = riSl;
                decimal dQty = i["BASE_QTY"] == DBNull.Value ? 0m : Convert.ToDecimal(i["BASE_QTY"]);
                r["SL_NO"] = iSl; r["P_SL_NO"] = iParentSl; r["LEVEL"] = iLevel; r["SUB"] = 0; r["IS_SELECTED"] = 0; r["ITEM_ERR_STATUS"] = 0;
                r["ORIGINAL_BOM_ID"] = iBOMId; r["COMP_BOM_CHILD_BOM_REL"] = iCompRel; r["DISPLAY_QTY"] = dQty;
                dt.Rows.Add(r);
                int iChild = PlatformSql.ToInt(i["CHILD_BOM_ID"]);
                if (bAllLevels && iChild > 0 && !oPath.Contains(iChild))
                {
                    oPath.Add(iChild);
                    AddItems(dt, iChild, iSl, iLevel + 1, true, ref riSl, oPath, iCompRel);
                    oPath.Remove(iChild);
                }
            }
        }

        /// <summary>Items matching a WHERE fragment (alias BD), with the part columns; BD.BOM_ID = 0 gives an empty table of the item layout.</summary>
        public CEnum.ReturnCodes GetSelectedBOMDetails(string sWhere, ref DataSet roDs, ref string rsErr)
        {
            try
            {
                roDs = T.QuerySet(DTL_SELECT + (string.IsNullOrEmpty(sWhere) ? "" : " WHERE " + sWhere) + " ORDER BY BD.ITEM_NO, BD.SUB_ITEM_NO");
                // Keyed by ITEM_ID as the data layer's schema gives it (the item details find their row with Rows.Find).
                try { roDs.Tables[0].PrimaryKey = new DataColumn[] { roDs.Tables[0].Columns["ITEM_ID"] }; } catch (Exception) { }
                return Ok;
            }
            catch (Exception ex) { return Failed(ex, ref rsErr, "GetSelectedBOMDetails"); }
        }

        /// <summary>
        /// A released revision as a flat tree: row 1 is the BOM itself, as GetBOMDetails gives it (LEVEL 0, ITEM_ID 0, BOM_ID null,
        /// CHILD_BOM_ID = the BOM), then the items kept in BOM_DTL_REV when that revision was released (LEVEL 1), then the items
        /// of each sub-assembly's revision released with it (its last release at or before its parent's), one LEVEL deeper.
        /// </summary>
        public CEnum.ReturnCodes GetOldBOM(int iBOMId, int iRevNo, ref DataSet roDs, ref string rsErr)
        {
            try
            {
                string sItems = "SELECT BD.*, (SELECT H.PARENT_PART_ID FROM BOM_HDR H WHERE H.BOM_ID = BD.BOM_ID) AS PARENT_PART_ID, CAST(@p2 AS INTEGER) AS LEVEL, 0 AS SUB, PM.PART_NO, PM.PART_DESC, PM.UOM_CODE AS UOM, COALESCE(PM.IS_DESIGN_DRIVEN,0) AS IS_DESIGN_DRIVEN, " +
                    "(SELECT COUNT(*) FROM PART_DOCUMENTS PD WHERE PD.PART_ID = BD.CHILD_PART_ID) AS HAS_DOC, " +
                    "CAST(BD.ITEM_NO AS VARCHAR) AS ITEM_NO_DESC, BD.BASE_QTY AS DISPLAY_QTY, PM.MANUFACTURER_PART_NO, PM.INT_REV_NO AS PART_REV_NO, " +
                    "CASE PM.PART_STATUS WHEN 0 THEN 'WORK-IN-PROGRESS' WHEN 1 THEN 'APPROVED' WHEN 2 THEN 'RELEASED' ELSE 'OBSOLETED' END AS PART_STATUS_DESC, " +
                    "G.GENEALOGY_STRING, G.LEVEL_CODE, PT.PART_TYPE_CODE " +
                    "FROM BOM_DTL_REV BD LEFT JOIN PART_MASTER PM ON PM.PART_ID = BD.CHILD_PART_ID LEFT JOIN GENEALOGY G ON G.GENO_KEY = PM.GENO_KEY " +
                    "LEFT JOIN PART_TYPE_MASTER PT ON PT.PART_TYPE_ID = PM.PART_TYPE_ID WHERE BD.BOM_ID = @p0 AND BD.INT_REV_NO = @p1 ORDER BY BD.ITEM_NO, BD.SUB_ITEM_NO";
                roDs = T.QuerySet(sItems, iBOMId, iRevNo, 1);
                DataTable dt = roDs.Tables[0];
                // Each sub-assembly's rows follow (the caller hangs them under the row whose CHILD_BOM_ID is their BOM_ID). A release
                // keeps a BOM's items as that revision's copy; a child BOM is released before, or together with, its parent.
                HashSet<int> oSeen = new HashSet<int> { iBOMId };
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow p = dt.Rows[i];
                    int iChild = PlatformSql.ToInt(p["CHILD_BOM_ID"]);
                    if (iChild <= 0 || !oSeen.Add(iChild)) continue;
                    object oRev = T.Scalar("SELECT MAX(C.INT_REV_NO) FROM BOM_HDR_REV C JOIN BOM_HDR_REV P ON P.BOM_ID = @p1 AND P.INT_REV_NO = @p2 " +
                        "WHERE C.BOM_ID = @p0 AND C.RELEASED_ON <= P.RELEASED_ON", iChild, p["BOM_ID"], p["INT_REV_NO"]);
                    if (oRev != null)
                        foreach (DataRow c in T.Query(sItems, iChild, Convert.ToInt32(oRev), PlatformSql.ToInt(p["LEVEL"]) + 1).Rows) dt.ImportRow(c);
                }
                // The item layout the export reads; what a revision does not keep stays empty.
                foreach (string c in new string[] { "BOM_ALT", "BOM_CATEGORY_DESC", "BOM_STATUS_DESC", "BOM_USAGE", "CONFIGURABLE_STATUS", "EXTERNAL_REV_NO", "FORMULA",
                    "ITEM_CATEGORY_DESC", "REV_SERIES_DESCR", "SHAPE_CODE", "SOURCE_NAME", "WEIGHT_UOM" })
                    if (!dt.Columns.Contains(c)) dt.Columns.Add(c);
                DataTable dtHdr = T.Query("SELECT 0 AS ITEM_ID, BH.BOM_ID AS CHILD_BOM_ID, BH.PARENT_PART_ID AS CHILD_PART_ID, 0 AS LEVEL, 0 AS SUB, 1 AS DISPLAY_QTY, PM.PART_NO, PM.PART_DESC, PM.UOM_CODE AS UOM, " +
                    "COALESCE(PM.IS_DESIGN_DRIVEN,0) AS IS_DESIGN_DRIVEN, (SELECT COUNT(*) FROM PART_DOCUMENTS PD WHERE PD.PART_ID = BH.PARENT_PART_ID) AS HAS_DOC, " +
                    "PM.MANUFACTURER_PART_NO, PM.INT_REV_NO AS PART_REV_NO, G.GENEALOGY_STRING, G.LEVEL_CODE, PT.PART_TYPE_CODE, " +
                    "CASE PM.PART_STATUS WHEN 0 THEN 'WORK-IN-PROGRESS' WHEN 1 THEN 'APPROVED' WHEN 2 THEN 'RELEASED' ELSE 'OBSOLETED' END AS PART_STATUS_DESC, " +
                    "COALESCE((SELECT RD.EXTERNAL_REV_NO FROM REV_SERIES_DTL_MSTR RD WHERE RD.REV_SERIES_ID = BH.REV_SERIES_ID AND RD.INTERNAL_REV_NO = COALESCE(BH.INT_REV_NO_INDEX, BH.INT_REV_NO + 1) LIMIT 1), CAST(BH.INT_REV_NO AS VARCHAR)) AS EXTERNAL_REV_NO " +
                    "FROM BOM_HDR_REV BH LEFT JOIN PART_MASTER PM ON PM.PART_ID = BH.PARENT_PART_ID LEFT JOIN GENEALOGY G ON G.GENO_KEY = PM.GENO_KEY " +
                    "LEFT JOIN PART_TYPE_MASTER PT ON PT.PART_TYPE_ID = PM.PART_TYPE_ID WHERE BH.BOM_ID = @p0 AND BH.INT_REV_NO = @p1 LIMIT 1", iBOMId, iRevNo);
                if (dtHdr.Rows.Count > 0)
                {
                    // The BOM's own first row (BOM_ID empty): the revision's items hang under it, and the tree's menu offers its jobs on it.
                    DataRow r = dt.NewRow();
                    foreach (DataColumn c in dtHdr.Columns) if (dt.Columns.Contains(c.ColumnName)) r[c.ColumnName] = dtHdr.Rows[0][c];
                    dt.Rows.InsertAt(r, 0);
                    dt.AcceptChanges();
                }
                return Ok;
            }
            catch (Exception ex) { return Failed(ex, ref rsErr, "GetOldBOM"); }
        }

        /// <summary>Would adding iChildPartId under iParentPartId close a loop? rbRecursive is set when the parent appears below the child.</summary>
        public CEnum.ReturnCodes CheckIntegrity(int iParentPartId, int iChildPartId, ref bool rbRecursive, ref string rsErr)
        {
            try
            {
                rbRecursive = iParentPartId == iChildPartId || PartIsBelow(iChildPartId, iParentPartId);
                if (rbRecursive) rsErr = "Adding this part may cause recursion.";
                return Ok;
            }
            catch (Exception ex) { return Failed(ex, ref rsErr, "CheckIntegrity"); }
        }

        /// <summary>True when iSearchPartId is an item anywhere below the BOMs of iTopPartId.</summary>
        internal bool PartIsBelow(int iTopPartId, int iSearchPartId)
        {
            HashSet<int> oSeen = new HashSet<int>();
            Queue<int> q = new Queue<int>();
            q.Enqueue(iTopPartId);
            while (q.Count > 0)
            {
                int p = q.Dequeue();
                if (!oSeen.Add(p)) continue;
                DataTable dt = T.Query("SELECT DISTINCT BD.CHILD_PART_ID FROM BOM_DTL BD JOIN BOM_HDR BH ON BH.BOM_ID = BD.BOM_ID WHERE BH.PARENT_PART_ID = @p0 AND COALESCE(BD.IS_DELETED,0) = 0 AND BD.CHILD_PART_ID IS NOT NULL", p);
                foreach (DataRow r in dt.Rows)
                {
                    int c = PlatformSql.ToInt(r[0]);
                    if (c == iSearchPartId) return true;
                    q.Enqueue(c);
                }
            }
            return false;
        }

        /// <summary>Adds one help-grid row per DataRow (columns as the help grid shows them).</summary>
        public void DefineErrors(ref DataTable rdtErrors, DataRow[] aoRows, string sStatus, string sDescription)
        {
            if (rdtErrors == null)
            {
                rdtErrors = new DataTable("ERRORS");
                foreach (string s in new string[] { "BOM_ID", "CHILD_PART_ID", "ITEM_NO_DESC", "SUB_ITEM_NO", "PART_NO", "STATUS", "DESCRIPTION", "GENEALOGY_STRING" })
                    rdtErrors.Columns.Add(s, typeof(string));
            }
            if (aoRows == null) return;
            foreach (DataRow dr in aoRows)
            {
                DataRow e = rdtErrors.NewRow();
                foreach (string s in new string[] { "BOM_ID", "CHILD_PART_ID", "SUB_ITEM_NO", "PART_NO", "GENEALOGY_STRING" })
                    if (dr.Table.Columns.Contains(s)) e[s] = dr[s].ToString();
                e["ITEM_NO_DESC"] = dr.Table.Columns.Contains("ITEM_NO_DESC") ? dr["ITEM_NO_DESC"].ToString() : (dr.Table.Columns.Contains("ITEM_NO") ? dr["ITEM_NO"].ToString() : "");
                e["STATUS"] = sStatus;
                e["DESCRIPTION"] = sDescription;
                rdtErrors.Rows.Add(e);
            }
        }

        #endregion

        #region Validation and status

        /// <summary>
        /// Checks a header before a status change. Rows that block it go to rdtErrors (help-grid layout); returns FAILURE when any does.
        /// Completing needs items and (single BOM) completed child BOMs; releasing needs a completed BOM, released item parts and (single BOM) released child BOMs.
        /// </summary>
        public CEnum.ReturnCodes ValidateHdr(CEnum.BOMCategory eCategory, int iBOMId, int iStatus, Enumerators.BOM_Actions eAction, DataSet oDsBOM, ref DataTable rdtErrors, ref string rsErr)
        {
            try
            {
                DataTable dt = oDsBOM != null && oDsBOM.Tables.Count > 0 ? oDsBOM.Tables[0] : null;
                if (dt == null || dt.Rows.Count < 2)
                {
                    DataSet ds = null;
                    if (GetBOMDetails(iBOMId, ref ds, true, ref rsErr) != Ok) return Fail;
                    dt = ds.Tables[0];
                }
                if (dt.Rows.Count < 2) { rsErr = "There are no items added to this BOM."; return Fail; }
                string sAction = eAction.ToString().ToUpperInvariant();
                bool bAll = sAction.EndsWith("ALL");
                bool bRelease = sAction.StartsWith("RELEASE");
                List<DataRow> lBad = new List<DataRow>();
                List<DataRow> lObs = new List<DataRow>();
                List<DataRow> lQty = new List<DataRow>();
                List<DataRow> lPart = new List<DataRow>();
                foreach (DataRow r in dt.Rows)
                {
                    if (r["BOM_ID"] == DBNull.Value) continue;
                    if (dt.Columns.Contains("PART_STATUS") && PlatformSql.ToInt(r["PART_STATUS"]) == 3) lObs.Add(r);
                    else if (bRelease && dt.Columns.Contains("PART_STATUS") && PlatformSql.ToInt(r["PART_STATUS"]) < 2) lPart.Add(r);
                    if (dt.Columns.Contains("BASE_QTY") && r["BASE_QTY"] != DBNull.Value && Convert.ToDouble(r["BASE_QTY"]) < 0) lQty.Add(r);
                    if (bAll || r["CHILD_BOM_ID"] == DBNull.Value || r["BOM_STATUS"] == DBNull.Value) continue;
                    int iChildStatus = PlatformSql.ToInt(r["BOM_STATUS"]);
                    if (bRelease ? iChildStatus < STATUS_RELEASED : iChildStatus < STATUS_COMPLETED) lBad.Add(r);
                }
                if (bRelease && iStatus < STATUS_COMPLETED) rsErr = "Only a completed BOM can be released.";
                if (lBad.Count > 0) DefineErrors(ref rdtErrors, lBad.ToArray(), bRelease ? "Failed to Release BOM" : "Failed to Validate BOM", bRelease ? "The child BOM is not released." : "The child BOM is not completed.");
                if (lObs.Count > 0) DefineErrors(ref rdtErrors, lObs.ToArray(), "Failed to Validate BOM", "The part is obsolete.");
                if (lQty.Count > 0) DefineErrors(ref rdtErrors, lQty.ToArray(), "Failed to Validate BOM", "The quantity is negative.");
                if (lPart.Count > 0) DefineErrors(ref rdtErrors, lPart.ToArray(), "Failed to Release BOM", "The part is not released.");
                return (rdtErrors != null && rdtErrors.Rows.Count > 0) || rsErr.Length > 0 ? Fail : Ok;
            }
            catch (Exception ex) { return Failed(ex, ref rsErr, "ValidateHdr"); }
        }

        /// <summary>
        /// Changes the status of a BOM (and with Release and the ...ALL actions of its child BOMs). Returns 1 when done, -1 on error.
        /// Out values: the users to inform (LOGIN_NAME, MAIL_ID, _W_SEARCH_RESULT_ID, _W_SEARCH_RESULT_SEL) and the mail subject and text;
        /// for Revoke the BOM number and the old and new status.
        /// </summary>
        public int ChangeStatus(CEnum.BOMCategory eCategory, int iBOMId, Enumerators.BOM_Actions eAction, string sComments, DataSet oDsHdr, DataSet oDsItems, ref DataSet roDsResult, ref string rs1, ref string rs2, ref string rsErr)
        {
            string s3 = string.Empty;
            return ChangeStatus(eCategory, iBOMId, eAction, sComments, oDsHdr, oDsItems, ref roDsResult, ref rs1, ref rs2, ref s3, ref rsErr);
        }

        public int ChangeStatus(CEnum.BOMCategory eCategory, int iBOMId, Enumerators.BOM_Actions eAction, string sComments, DataSet oDsHdr, DataSet oDsItems, ref DataSet roDsResult, ref string rs1, ref string rs2, ref string rs3, ref string rsErr)
        {
            try
            {
                Tools t = T;
                string sLogin = PlatformSql.Login(oTools);
                string sAction = eAction.ToString().ToUpperInvariant();
                List<int> lBoms = new List<int> { iBOMId };
                // Releasing takes the child BOMs along: a single release has found them released already, "release all" releases them.
                if ((sAction.EndsWith("ALL") || sAction == "RELEASE") && oDsItems != null && oDsItems.Tables.Count > 0 && oDsItems.Tables[0].Columns.Contains("CHILD_BOM_ID"))
                    foreach (DataRow r in oDsItems.Tables[0].Rows)
                    {
                        int c = PlatformSql.ToInt(r["CHILD_BOM_ID"]);
                        if (c > 0 && !lBoms.Contains(c)) lBoms.Add(c);
                    }
                int iOld = t.ScalarInt("SELECT BOM_STATUS FROM BOM_HDR WHERE BOM_ID = @p0", iBOMId);
                int iNew;
                t.InTransaction(delegate
                {
                    foreach (int b in lBoms)
                    {
                        int iCur = t.ScalarInt("SELECT BOM_STATUS FROM BOM_HDR WHERE BOM_ID = @p0", b);
                        if (sAction.StartsWith("VALIDATE") || sAction == "COMPLETED")
                        {
                            if (iCur != STATUS_WIP) continue;
                            t.Exec("UPDATE BOM_HDR SET BOM_STATUS = @p1, APPROVED_BY = @p2, APPROVED_ON = now(), COMMENT_ON_COMPLETE = @p3, LAST_EDITED_BY = @p2, LAST_EDITED_ON = now() WHERE BOM_ID = @p0", b, STATUS_COMPLETED, sLogin, sComments ?? "");
                        }
                        else if (sAction.StartsWith("RELEASE"))
                        {
                            if (iCur >= STATUS_RELEASED) continue;
                            t.Exec("UPDATE BOM_HDR SET BOM_STATUS = @p1, RELEASED_BY = @p2, RELEASED_ON = now(), COMMENT_ON_RELEASE = @p3, IS_UNDER_REV = 0, LAST_EDITED_BY = @p2, LAST_EDITED_ON = now() WHERE BOM_ID = @p0", b, STATUS_RELEASED, sLogin, sComments ?? "");
                            t.Exec("DELETE FROM BOM_HDR_REV WHERE BOM_ID = @p0 AND INT_REV_NO = (SELECT INT_REV_NO FROM BOM_HDR WHERE BOM_ID = @p0)", b);
                            t.Exec("INSERT INTO BOM_HDR_REV (BOM_ID, PARENT_PART_ID, INT_REV_NO, INT_REV_NO_INDEX, REV_SERIES_ID, APPROVED_BY, APPROVED_ON, RELEASED_BY, RELEASED_ON) " +
                                   "SELECT BOM_ID, PARENT_PART_ID, INT_REV_NO, INT_REV_NO_INDEX, REV_SERIES_ID, APPROVED_BY, APPROVED_ON, RELEASED_BY, RELEASED_ON FROM BOM_HDR WHERE BOM_ID = @p0", b);
                            // The released items are kept with the header, as the revision's own copy (old revisions read it).
                            t.Exec("DELETE FROM BOM_DTL_REV WHERE BOM_ID = @p0 AND INT_REV_NO = (SELECT COALESCE(INT_REV_NO,0) FROM BOM_HDR WHERE BOM_ID = @p0)", b);
                            SnapshotItems(t, b);
                        }
                        else if (sAction == "REVOKE")
                        {
                            t.Exec("UPDATE BOM_HDR SET BOM_STATUS = @p1, APPROVED_BY = NULL, APPROVED_ON = NULL, REVOKED_BY = @p2, REVOKED_ON = now(), COMMENT_ON_REVOKE = @p3, LAST_EDITED_BY = @p2, LAST_EDITED_ON = now() WHERE BOM_ID = @p0", b, STATUS_WIP, sLogin, sComments ?? "");
                        }
                        else if (sAction == "REVISIONUP" || sAction == "REVISE")
                        {
                            // The released items are kept as the snapshot of the revision being left.
                            t.Exec("DELETE FROM BOM_DTL_REV WHERE BOM_ID = @p0 AND INT_REV_NO = (SELECT COALESCE(INT_REV_NO,0) FROM BOM_HDR WHERE BOM_ID = @p0)", b);
                            SnapshotItems(t, b);
                            t.Exec("UPDATE BOM_HDR SET INT_REV_NO = COALESCE(INT_REV_NO,0) + 1, INT_REV_NO_INDEX = COALESCE(INT_REV_NO_INDEX,0) + 1, BOM_STATUS = @p1, IS_UNDER_REV = 1, " +
                                   "APPROVED_BY = NULL, APPROVED_ON = NULL, RELEASED_BY = NULL, RELEASED_ON = NULL, LAST_EDITED_BY = @p2, LAST_EDITED_ON = now() WHERE BOM_ID = @p0", b, STATUS_WIP, sLogin);
                        }
                        else throw new Exception("The action " + eAction + " cannot change a BOM's status.");
                        t.Exec("INSERT INTO BOM_STATUS_HISTORY (BOM_ID, ACTION, OLD_STATUS, NEW_STATUS, COMMENTS, CHANGED_BY, CHANGED_ON) SELECT @p0, @p1, @p2, BOM_STATUS, @p3, @p4, now() FROM BOM_HDR WHERE BOM_ID = @p0",
                               b, eAction.ToString(), iCur, sComments ?? "", sLogin);
                    }
                });
                iNew = t.ScalarInt("SELECT BOM_STATUS FROM BOM_HDR WHERE BOM_ID = @p0", iBOMId);
                DataTable dtHdr = t.Query(HDR_SELECT + " WHERE BH.BOM_ID = @p0", iBOMId);
                string sBom = dtHdr.Rows.Count > 0 ? dtHdr.Rows[0]["PART_NO"] + (PlatformSql.ToInt(dtHdr.Rows[0]["BOM_ALT"]) > 0 ? "/" + dtHdr.Rows[0]["BOM_ALT"] : "") : iBOMId.ToString();
                roDsResult = new DataSet();
                roDsResult.Tables.Add(UsersToInform(t, iBOMId));
                if (sAction == "REVOKE")
                {
                    rs1 = sBom; rs2 = StatusText(iOld); rs3 = StatusText(iNew);
                }
                else
                {
                    rs1 = "BOM " + sBom + " " + StatusText(iNew);
                    rs2 = "The BOM " + sBom + " was changed from " + StatusText(iOld) + " to " + StatusText(iNew) + " by " + sLogin + "." + (string.IsNullOrEmpty(sComments) ? "" : " Comments: " + sComments);
                }
                return 1;
            }
            catch (Exception ex) { Failed(ex, ref rsErr, "ChangeStatus"); return -1; }
        }

        /// <summary>Users to tell about a BOM's change: its creator and editors, the users already informed about it and its workflow users.</summary>
        internal static DataTable UsersToInform(Tools t, int iBOMId)
        {
            DataTable dt = t.Query("SELECT DISTINCT U.LOGIN_NAME, U.USER_NAME, U.MAIL_ID FROM USER_MSTR U WHERE COALESCE(U.USERDISABLED,0) = 0 AND UPPER(U.LOGIN_NAME) IN (" +
                "SELECT UPPER(CREATED_BY) FROM BOM_HDR WHERE BOM_ID = @p0 UNION SELECT UPPER(LAST_EDITED_BY) FROM BOM_HDR WHERE BOM_ID = @p0 " +
                "UNION SELECT UPPER(LOGIN_NAME) FROM OBJECT_INFORMED_USERLIST WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 8 " +
                "UNION SELECT UPPER(LOGIN_NAME) FROM WF_RUN_STAGE_RES_LIST_PRES WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 'BOM') ORDER BY U.LOGIN_NAME", iBOMId);
            dt.Columns.Add("_W_SEARCH_RESULT_ID", typeof(string));
            dt.Columns.Add("_W_SEARCH_RESULT_SEL", typeof(int));
            int i = 1;
            foreach (DataRow r in dt.Rows) { r["_W_SEARCH_RESULT_ID"] = (i++).ToString(); r["_W_SEARCH_RESULT_SEL"] = 1; }
            dt.AcceptChanges();
            return dt;
        }

        internal static string StatusText(int i)
        {
            switch (i) { case 0: return "WORK-IN-PROGRESS"; case 1: return "COMPLETED"; case 2: return "RELEASED"; case 3: return "ARCHIVED"; default: return i.ToString(); }
        }

        private static void SnapshotItems(Tools t, int iBOMId)
        {
            List<string> lRev = t.Columns("BOM_DTL_REV");
            List<string> lCols = new List<string>();
            foreach (string c in t.Columns("BOM_DTL")) if (lRev.Contains(c) && c != "INT_REV_NO") lCols.Add(c);
            string s = string.Join(",", lCols.ToArray());
            t.Exec("INSERT INTO BOM_DTL_REV (INT_REV_NO," + s + ") SELECT (SELECT COALESCE(INT_REV_NO,0) FROM BOM_HDR WHERE BOM_ID = @p0)," + s + " FROM BOM_DTL WHERE BOM_ID = @p0 AND COALESCE(IS_DELETED,0) = 0", iBOMId);
        }

        /// <summary>
        /// Checks one item row before it is saved: a part, no loop, not obsolete, a quantity, no duplicate item/sub-item number,
        /// a released child BOM when the BOM is released. rbOk tells whether it may be saved; an invalid item returns FAILURE with the reason.
        /// </summary>
        public CEnum.ReturnCodes ValidateDtl(bool bImport, int iParentPartId, CEnum.Action eAction, CEnum.BOMCategory eCategory, DataSet oDsPartDetails, int iIsUnderRevision, CEnum.BOM_Status eStatus, ref DataSet roDsItem, ref DataSet roDsCircuitRef, ref bool rbOk, ref string rsErr)
        {
            rbOk = false;
            try
            {
                if (roDsItem == null || roDsItem.Tables.Count == 0 || roDsItem.Tables[0].Rows.Count == 0) { rsErr = "There is no item to validate."; return Fail; }
                DataRow dr = roDsItem.Tables[0].Rows[roDsItem.Tables[0].Rows.Count - 1];
                DataTable dt = dr.Table;
                int iChildPart = dt.Columns.Contains("CHILD_PART_ID") ? PlatformSql.ToInt(dr["CHILD_PART_ID"]) : 0;
                int iCat = dt.Columns.Contains("ITEM_CAT_ID") ? PlatformSql.ToInt(dr["ITEM_CAT_ID"]) : 0;
                if (iChildPart <= 0 && iCat != 2) { rsErr = "Select a part for the item."; return Fail; }
                if (iChildPart > 0)
                {
                    bool bLoop = false;
                    CheckIntegrity(iParentPartId, iChildPart, ref bLoop, ref rsErr);
                    if (bLoop) { rsErr = "The part cannot be added: adding it would make the BOM recursive."; return Fail; }
                    int iPartStatus = T.ScalarInt("SELECT COALESCE(PART_STATUS,0) FROM PART_MASTER WHERE PART_ID = @p0", iChildPart);
                    if (iPartStatus == 3) { rsErr = "The part is obsolete and cannot be added."; return Fail; }
                }
                if (dt.Columns.Contains("BASE_QTY") && dr["BASE_QTY"] != DBNull.Value && dr["BASE_QTY"].ToString() != "")
                {
                    double d;
                    if (!double.TryParse(dr["BASE_QTY"].ToString(), out d) || d < 0) { rsErr = "The quantity must be a number of zero or more."; return Fail; }
                    int nRefs = roDsCircuitRef != null && roDsCircuitRef.Tables.Count > 0 ? roDsCircuitRef.Tables[0].Select("CIRCUIT_REF IS NOT NULL AND CIRCUIT_REF <> ''").Length : 0;
                    if (nRefs > 0 && iCat == 0 && Math.Abs(d - nRefs) > 0.0001 && d != 0)
                    { rsErr = "Mismatch between item quantity specified and circuit reference."; return Fail; }
                }
                int iBOMId = dt.Columns.Contains("BOM_ID") ? PlatformSql.ToInt(dr["BOM_ID"]) : 0;
                int iItemId = dt.Columns.Contains("ITEM_ID") ? PlatformSql.ToInt(dr["ITEM_ID"]) : 0;
                if (iBOMId > 0 && dt.Columns.Contains("ITEM_NO") && dr["ITEM_NO"] != DBNull.Value)
                {
                    bool bAdd = eAction.ToString().ToUpperInvariant() == "ADD";
                    int n = T.ScalarInt("SELECT COUNT(*) FROM BOM_DTL WHERE BOM_ID = @p0 AND ITEM_NO = @p1 AND COALESCE(SUB_ITEM_NO,'') = @p2 AND COALESCE(IS_DELETED,0) = 0 AND (@p3 OR ITEM_ID <> @p4)",
                        iBOMId, PlatformSql.ToInt(dr["ITEM_NO"]), dt.Columns.Contains("SUB_ITEM_NO") ? dr["SUB_ITEM_NO"].ToString() : "", bAdd, iItemId);
                    if (n > 0) { rsErr = "Item number " + dr["ITEM_NO"] + (dt.Columns.Contains("SUB_ITEM_NO") && dr["SUB_ITEM_NO"].ToString() != "" ? "/" + dr["SUB_ITEM_NO"] : "") + " already exists in this BOM."; return Fail; }
                    int iHdrStatus = T.ScalarInt("SELECT COALESCE(BOM_STATUS,0) FROM BOM_HDR WHERE BOM_ID = @p0", iBOMId);
                    if (iHdrStatus != STATUS_WIP && iIsUnderRevision != 1) { rsErr = "Items can be changed only while the BOM is in work."; return Fail; }
                }
                rbOk = true;
                return Ok;
            }
            catch (Exception ex) { return Failed(ex, ref rsErr, "ValidateDtl"); }
        }

        /// <summary>Validates an accessory row as an ordinary item of the BOM.</summary>
        public CEnum.ReturnCodes ValidateAccessoriesDtl(int iParentPartId, CEnum.Action eAction, CEnum.BOMCategory eCategory, int iIsUnderRevision, CEnum.BOM_Status eStatus, ref DataSet roDsItem, ref bool rbOk, ref string rsErr)
        {
            DataSet dsNone = null;
            return ValidateDtl(false, iParentPartId, eAction, eCategory, null, iIsUnderRevision, eStatus, ref roDsItem, ref dsNone, ref rbOk, ref rsErr);
        }

        #endregion

        #region Items

        private static DataRow LastRow(DataSet ds)
        {
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0) return null;
            DataTable dt = ds.Tables[0];
            for (int i = dt.Rows.Count - 1; i >= 0; i--)
                if (dt.Rows[i].RowState != DataRowState.Deleted) return dt.Rows[i];
            return null;
        }

        /// <summary>Inserts the item row of the DataSet into BOM_DTL under a new ITEM_ID, returned in riItemId.</summary>
        public CEnum.ReturnCodes CreateBOMDtl(ref int riItemId, ref DataSet roDsItem, ref string rsErr)
        {
            try
            {
                DataRow dr = LastRow(roDsItem);
                if (dr == null) { rsErr = "There is no item to save."; return Fail; }
                Tools t = T;
                int iItemId = t.NextId("NEXT_ITEM_ID");
                Dictionary<string, object> oSet = new Dictionary<string, object>();
                oSet["ITEM_ID"] = iItemId;
                oSet["IS_DELETED"] = 0;
                if (!dr.Table.Columns.Contains("PLANT_ID") || dr["PLANT_ID"] == DBNull.Value) oSet["PLANT_ID"] = t.miPlantID;
                t.InsertRow("BOM_DTL", dr, oSet);
                if (dr.Table.Columns.Contains("ITEM_ID"))
                {
                    bool bRo = dr.Table.Columns["ITEM_ID"].ReadOnly;
                    dr.Table.Columns["ITEM_ID"].ReadOnly = false;
                    dr["ITEM_ID"] = iItemId;
                    dr.Table.Columns["ITEM_ID"].ReadOnly = bRo;
                }
                riItemId = iItemId;
                TouchHeader(t, dr);
                return Ok;
            }
            catch (Exception ex) { return Failed(ex, ref rsErr, "CreateBOMDtl"); }
        }

        private static void TouchHeader(Tools t, DataRow dr)
        {
            if (dr != null && dr.Table.Columns.Contains("BOM_ID") && dr["BOM_ID"] != DBNull.Value)
                t.Exec("UPDATE BOM_HDR SET LAST_EDITED_BY = @p1, LAST_EDITED_ON = now() WHERE BOM_ID = @p0", PlatformSql.ToInt(dr["BOM_ID"]), PlatformSql.Login(t));
        }

        public CEnum.ReturnCodes AddAccessoriesToBOMItem(ref int riItemId, ref DataSet roDsItem, ref string rsErr)
        {
            return CreateBOMDtl(ref riItemId, ref roDsItem, ref rsErr);
        }

        /// <summary>Writes the item row back to BOM_DTL; the change text goes to the item's change log.</summary>
        public CEnum.ReturnCodes UpdateBomDtl(int iItemId, ref DataSet roDsItem, string sChanges, ref string rsErr)
        {
            try
            {
                DataRow dr = null;
                if (roDsItem != null && roDsItem.Tables.Count > 0 && roDsItem.Tables[0].Columns.Contains("ITEM_ID"))
                    foreach (DataRow r in roDsItem.Tables[0].Rows)
                        if (r.RowState != DataRowState.Deleted && PlatformSql.ToInt(r["ITEM_ID"]) == iItemId) { dr = r; break; }
                if (dr == null) dr = LastRow(roDsItem);
                if (dr == null) { rsErr = "There is no item to save."; return Fail; }
                Tools t = T;
                t.UpdateRow("BOM_DTL", dr, null, "ITEM_ID", iItemId);
                if (!string.IsNullOrEmpty(sChanges))
                    t.Exec("INSERT INTO BOM_ITEM_CHANGES (ITEM_ID, CHANGES, CHANGED_BY, CHANGED_ON) VALUES (@p0, @p1, @p2, now())", iItemId, sChanges, PlatformSql.Login(t));
                TouchHeader(t, dr);
                return Ok;
            }
            catch (Exception ex) { return Failed(ex, ref rsErr, "UpdateBomDtl"); }
        }

        /// <summary>Marks an item deleted (it can be revoked until it is deleted for good).</summary>
        public CEnum.ReturnCodes DeleteBomItem(int iItemId, ref string rsErr)
        {
            return SetItemDeleted(iItemId, 1, ref rsErr, "DeleteBomItem");
        }

        public CEnum.ReturnCodes RevokeBomItem(int iItemId, ref string rsErr)
        {
            return SetItemDeleted(iItemId, 0, ref rsErr, "RevokeBomItem");
        }

        private CEnum.ReturnCodes SetItemDeleted(int iItemId, int iDeleted, ref string rsErr, string sWhere)
        {
            try
            {
                if (T.Exec("UPDATE BOM_DTL SET IS_DELETED = @p1 WHERE ITEM_ID = @p0", iItemId, iDeleted) == 0) { rsErr = "The item does not exist."; return Fail; }
                return Ok;
            }
            catch (Exception ex) { return Failed(ex, ref rsErr, sWhere); }
        }

        public CEnum.ReturnCodes PermanentDeletion_BomItem(int iItemId, ref string rsErr)
        {
            try
            {
                Tools t = T;
                t.InTransaction(delegate { DeleteItems(t, "ITEM_ID", iItemId); });
                return Ok;
            }
            catch (Exception ex) { return Failed(ex, ref rsErr, "PermanentDeletion_BomItem"); }
        }

        /// <summary>Deletes the items whose sColumn (BOM_ID or ITEM_ID) is iId, with their circuit references, substitutes and vendors.</summary>
        private static void DeleteItems(Tools t, string sColumn, int iId)
        {
            t.Exec("DELETE FROM BOM_CIRCUIT_REF WHERE " + sColumn + " = @p0", iId);
            t.Exec("DELETE FROM BOM_SUBSTITUTE_PARTS WHERE " + sColumn + " = @p0", iId);
            t.Exec("DELETE FROM BOM_ITEM_VENDORS WHERE ITEM_ID IN (SELECT ITEM_ID FROM BOM_DTL WHERE " + sColumn + " = @p0)", iId);
            t.Exec("DELETE FROM BOM_DTL WHERE " + sColumn + " = @p0", iId);
        }

        /// <summary>
        /// Copies rows into a BOM as new items (generated lists, imports). Each row needs CHILD_PART_ID; in a new list (bNewList) rows with IS_SELECTED 0 and the
        /// BOM's own row (BOM_ID null) are skipped. With bRenumber the items are numbered on from the BOM's highest item number by the
        /// genealogy's increment, otherwise their ITEM_NO/SUB_ITEM_NO are kept. Returns 1 when all rows were added, -1 otherwise.
        /// </summary>
        public int ImportSelectedItems(bool bNewList, DataSet oDsItems, DataSet oDsAll, int iIsUnderRevision, CEnum.BOM_Status eStatus, CEnum.BOMCategory eCategory, int iBOMId, int iParentPartId, int iGenoKey, bool bRenumber, ref string rsErr)
        {
            try
            {
                if (oDsItems == null || oDsItems.Tables.Count == 0 || oDsItems.Tables[0].Rows.Count == 0) { rsErr = "There are no items to import."; return -1; }
                Tools t = T;
                int iIncr = 10;
                try { iIncr = Math.Max(1, t.ScalarInt("SELECT COALESCE(MAX(ITEM_INCR_BY),10) FROM DP_LEVEL_BOM WHERE GENO_KEY = @p0", iGenoKey)); } catch { }
                int iNext = t.ScalarInt("SELECT COALESCE(MAX(ITEM_NO),0) FROM BOM_DTL WHERE BOM_ID = @p0 AND COALESCE(IS_DELETED,0) = 0", iBOMId);
                string sLog = string.Empty;
                t.InTransaction(delegate
                {
                    foreach (DataRow dr in oDsItems.Tables[0].Rows)
                    {
                        if (dr.RowState == DataRowState.Deleted) continue;
                        if (bNewList && dr.Table.Columns.Contains("IS_SELECTED") && dr["IS_SELECTED"] != DBNull.Value && PlatformSql.ToInt(dr["IS_SELECTED"]) == 0) continue;
                        int iPart = dr.Table.Columns.Contains("CHILD_PART_ID") ? PlatformSql.ToInt(dr["CHILD_PART_ID"]) : 0;
                        if (iPart <= 0 || dr.Table.Columns.Contains("BOM_ID") && dr.Table.Columns.Contains("SL_NO") && dr["BOM_ID"] == DBNull.Value) continue;
                        bool bLoop = false; string s = string.Empty;
                        CheckIntegrity(iParentPartId, iPart, ref bLoop, ref s);
                        if (bLoop) throw new Exception("Part " + (dr.Table.Columns.Contains("PART_NO") ? dr["PART_NO"].ToString() : iPart.ToString()) + " would make the BOM recursive.");
                        Dictionary<string, object> oSet = new Dictionary<string, object>();
                        oSet["ITEM_ID"] = t.NextId("NEXT_ITEM_ID");
                        oSet["BOM_ID"] = iBOMId;
                        oSet["IS_DELETED"] = 0;
                        oSet["PLANT_ID"] = t.miPlantID;
                        if (bRenumber || !dr.Table.Columns.Contains("ITEM_NO") || dr["ITEM_NO"] == DBNull.Value)
                        {
                            iNext += iIncr;
                            oSet["ITEM_NO"] = iNext;
                        }
                        if (dr.Table.Columns.Contains("BASE_QTY") && dr["BASE_QTY"] == DBNull.Value) oSet["BASE_QTY"] = 1;
                        int iRev = t.ScalarInt("SELECT COALESCE(INT_REV_NO,0) FROM BOM_HDR WHERE BOM_ID = @p0", iBOMId);
                        oSet["LAST_MODIFIED_BOM_INT_REV_NO"] = iRev;
                        t.InsertRow("BOM_DTL", dr, oSet);
                        if (dr.Table.Columns.Contains("CIRCUIT_REF") && dr["CIRCUIT_REF"].ToString().Trim() != "")
                        {
                            DataSet dsRefs = null; string e = string.Empty;
                            if (CreateCircuitRefList(iBOMId, (int)oSet["ITEM_ID"], dr["CIRCUIT_REF"].ToString(), ref dsRefs, ref e) == Ok)
                                foreach (DataRow rr in dsRefs.Tables[0].Rows)
                                    t.Exec("INSERT INTO BOM_CIRCUIT_REF (BOM_ID, ITEM_ID, CIRCUIT_REF) VALUES (@p0, @p1, @p2)", iBOMId, oSet["ITEM_ID"], rr["CIRCUIT_REF"].ToString());
                        }
                    }
                    t.Exec("UPDATE BOM_HDR SET LAST_EDITED_BY = @p1, LAST_EDITED_ON = now() WHERE BOM_ID = @p0", iBOMId, PlatformSql.Login(t));
                });
                return 1;
            }
            catch (Exception ex) { Failed(ex, ref rsErr, "ImportSelectedItems"); return -1; }
        }

        /// <summary>
        /// Fills the item row of roDsBOMDtl from a source row (copy of an item): keeps the source's item and sub-item numbers when
        /// bNewNumbers is false, otherwise numbers the item on by iIncrBy after the last item of the BOM. Returns 1 when done.
        /// </summary>
        public int FillBOMDtlValues(bool bKeepId, DataRow drSource, int iItemId, int iBOMId, int iIncrBy, DataSet oDsSubItemNo, ref DataSet roDsBOMDtl, bool bNewNumbers)
        {
            try
            {
                if (roDsBOMDtl == null || roDsBOMDtl.Tables.Count == 0)
                {
                    string s = string.Empty;
                    if (GetSelectedBOMDetails(" BD.BOM_ID = 0", ref roDsBOMDtl, ref s) != Ok) return -1;
                }
                DataTable dt = roDsBOMDtl.Tables[0];
                foreach (DataColumn c in dt.Columns) c.ReadOnly = false;
                dt.Rows.Clear();
                DataRow dr = dt.NewRow();
                foreach (DataColumn c in dt.Columns)
                    if (drSource.Table.Columns.Contains(c.ColumnName))
                    {
                        try { dr[c] = drSource[c.ColumnName]; } catch { }
                    }
                dr["BOM_ID"] = iBOMId;
                if (!bKeepId) dr["ITEM_ID"] = DBNull.Value; else dr["ITEM_ID"] = iItemId;
                if (bNewNumbers)
                {
                    int iLast = T.ScalarInt("SELECT COALESCE(MAX(ITEM_NO),0) FROM BOM_DTL WHERE BOM_ID = @p0 AND COALESCE(IS_DELETED,0) = 0", iBOMId);
                    dr["ITEM_NO"] = iLast + Math.Max(1, iIncrBy);
                    string sSub = "0";
                    if (oDsSubItemNo != null && oDsSubItemNo.Tables.Count > 0 && dt.Columns.Contains("ITEM_INDICATOR"))
                    {
                        try
                        {
                            DataRow[] a = oDsSubItemNo.Tables[0].Select("SUB_ITEM_VAL = '" + PlatformSql.ToInt(dr["ITEM_INDICATOR"]) + "'");
                            if (a.Length > 0) sSub = a[0]["EXTERNAL_SERIES_ID"].ToString();
                        }
                        catch (Exception) { }
                    }
                    if (dt.Columns.Contains("SUB_ITEM_NO")) dr["SUB_ITEM_NO"] = sSub;
                }
                if (dt.Columns.Contains("IS_DELETED")) dr["IS_DELETED"] = 0;
                dt.Rows.Add(dr);
                return 1;
            }
            catch (Exception ex) { string s = string.Empty; Failed(ex, ref s, "FillBOMDtlValues"); return -1; }
        }

        public CEnum.ReturnCodes GetSubItemSeries(ref DataSet roDs, ref string rsErr)
        {
            try { roDs = T.QuerySet("SELECT * FROM SUB_ITEM_SERIES_MASTER ORDER BY 1, 2"); return Ok; }
            catch (Exception ex) { return Failed(ex, ref rsErr, "GetSubItemSeries"); }
        }

        /// <summary>Unit conversions of a part (columns in the order the item screen addresses them).</summary>
        public int GetConversionTypes(int iPartId, out DataSet roDs, out string rsErr)
        {
            rsErr = string.Empty;
            roDs = null;
            try
            {
                roDs = T.QuerySet("SELECT C.CON_UOM, C.CON_FACT, CAST(0 AS DOUBLE PRECISION) AS CONV_VOL, C.CON_ID, PM.UOM_CODE AS UOM, C.CON_TYPE, C.CON_FORMULA, C.PART_ID " +
                    "FROM PART_UOM_CONVERSION C JOIN PART_MASTER PM ON PM.PART_ID = C.PART_ID WHERE C.PART_ID = @p0 ORDER BY C.CON_ID", iPartId);
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; PlatformSql.Log(oTools, ex, "CBom.GetConversionTypes"); return -1; }
        }

        #endregion

        #region Circuit references, substitutes, vendors, accessories

        /// <summary>Circuit references; the criterion continues "BCR.BOM_ID = ", e.g. "12 AND BCR.ITEM_ID = 7".</summary>
        public int GetCircuitReference(string sCriteria, ref DataSet roDs, ref string rsErr)
        {
            try
            {
                roDs = T.QuerySet("SELECT CAST(ROW_NUMBER() OVER (ORDER BY BCR.CIRCUIT_REF) AS INTEGER) AS SL_NO, BCR.CIRCUIT_REF, BCR.ITEM_ID, BCR.BOM_ID FROM BOM_CIRCUIT_REF BCR WHERE BCR.BOM_ID = " + sCriteria + " ORDER BY BCR.CIRCUIT_REF");
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; PlatformSql.Log(oTools, ex, "CBom.GetCircuitReference"); return -1; }
        }

        /// <summary>Replaces the item's circuit references with the rows of the DataSet.</summary>
        public CEnum.ReturnCodes SaveCircuitReference(int iItemId, DataSet oDsRefs, ref string rsErr)
        {
            try
            {
                Tools t = T;
                int iBOMId = t.ScalarInt("SELECT BOM_ID FROM BOM_DTL WHERE ITEM_ID = @p0", iItemId);
                t.InTransaction(delegate
                {
                    t.Exec("DELETE FROM BOM_CIRCUIT_REF WHERE ITEM_ID = @p0", iItemId);
                    if (oDsRefs != null && oDsRefs.Tables.Count > 0 && oDsRefs.Tables[0].Columns.Contains("CIRCUIT_REF"))
                        foreach (DataRow r in oDsRefs.Tables[0].Rows)
                        {
                            if (r.RowState == DataRowState.Deleted) continue;
                            string s = r["CIRCUIT_REF"].ToString().Trim();
                            if (s.Length > 0) t.Exec("INSERT INTO BOM_CIRCUIT_REF (BOM_ID, ITEM_ID, CIRCUIT_REF) VALUES (@p0, @p1, @p2)", iBOMId, iItemId, s);
                        }
                });
                return Ok;
            }
            catch (Exception ex) { return Failed(ex, ref rsErr, "SaveCircuitReference"); }
        }

        /// <summary>
        /// Expands a circuit reference text into one row per reference: "R1,R2" gives R1 and R2, "R1-R4" gives R1 to R4.
        /// A range whose ends differ in prefix or run backwards is an error.
        /// </summary>
        public CEnum.ReturnCodes CreateCircuitRefList(int iBOMId, int iItemId, string sRefs, ref DataSet roDs, ref string rsErr)
        {
            try
            {
                DataTable dt = new DataTable("BOM_CIRCUIT_REF");
                dt.Columns.Add("BOM_ID", typeof(int)); dt.Columns.Add("ITEM_ID", typeof(int)); dt.Columns.Add("CIRCUIT_REF", typeof(string));
                HashSet<string> oSeen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                foreach (string sPart in (sRefs ?? "").Split(new char[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string p = sPart.Trim();
                    List<string> l = new List<string>();
                    int iDash = p.IndexOf('-');
                    if (iDash > 0)
                    {
                        string a = p.Substring(0, iDash).Trim(), b = p.Substring(iDash + 1).Trim();
                        string pa = a.TrimEnd("0123456789".ToCharArray()), pb = b.TrimEnd("0123456789".ToCharArray());
                        int na, nb;
                        if (pa != pb || !int.TryParse(a.Substring(pa.Length), out na) || !int.TryParse(b.Substring(pb.Length), out nb) || nb < na)
                        { rsErr = "Invalid circuit reference range " + p + "."; return Fail; }
                        for (int n = na; n <= nb; n++) l.Add(pa + n);
                    }
                    else l.Add(p);
                    foreach (string s in l)
                    {
                        if (!oSeen.Add(s)) { rsErr = "Duplicate circuit reference " + s + "."; return Fail; }
                        dt.Rows.Add(iBOMId, iItemId, s);
                    }
                }
                roDs = new DataSet();
                roDs.Tables.Add(dt);
                return Ok;
            }
            catch (Exception ex) { return Failed(ex, ref rsErr, "CreateCircuitRefList"); }
        }

        private const string SUB_SELECT = "SELECT PM.PART_NO, PM.PART_DESC, PM.UOM_CODE AS UOM, S.SUB_PART_ID, S.ITEM_ID, S.BOM_ID, S.PRIORITY, S.REMARKS " +
                                          "FROM BOM_SUBSTITUTE_PARTS S JOIN PART_MASTER PM ON PM.PART_ID = S.SUB_PART_ID";

        /// <summary>The substitutes of an item are keyed on the substitute part (the item screen finds rows by it).</summary>
        private static void SubKey(DataSet ds)
        {
            try { ds.Tables[0].PrimaryKey = new DataColumn[] { ds.Tables[0].Columns["SUB_PART_ID"] }; } catch (Exception) { }
        }

        public CEnum.ReturnCodes GetSubstituteParts(int iItemId, ref DataSet roDs, ref string rsErr)
        {
            try { roDs = T.QuerySet(SUB_SELECT + " WHERE S.ITEM_ID = @p0 ORDER BY S.PRIORITY, PM.PART_NO", iItemId); SubKey(roDs); return Ok; }
            catch (Exception ex) { return Failed(ex, ref rsErr, "GetSubstituteParts"); }
        }

        /// <summary>Substitutes of an item, narrowed by a criterion on PM (part master) columns.</summary>
        public int GetExistingSubstitutePart(int iItemId, string sCriteria, ref DataSet roDs, out string rsErr)
        {
            rsErr = string.Empty;
            try
            {
                roDs = T.QuerySet(SUB_SELECT + " WHERE S.ITEM_ID = @p0" + (string.IsNullOrEmpty(sCriteria) ? "" : " AND " + sCriteria) + " ORDER BY S.PRIORITY, PM.PART_NO", iItemId);
                SubKey(roDs);
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; PlatformSql.Log(oTools, ex, "CBom.GetExistingSubstitutePart"); return -1; }
        }

        /// <summary>Replaces the item's substitute parts with the rows of the DataSet (SUB_PART_ID).</summary>
        public CEnum.ReturnCodes SaveSubstituteParts(int iItemId, DataSet oDs, int iBOMId, ref string rsErr)
        {
            try
            {
                Tools t = T;
                t.InTransaction(delegate
                {
                    t.Exec("DELETE FROM BOM_SUBSTITUTE_PARTS WHERE ITEM_ID = @p0", iItemId);
                    if (oDs != null && oDs.Tables.Count > 0)
                    {
                        string sCol = oDs.Tables[0].Columns.Contains("SUB_PART_ID") ? "SUB_PART_ID" : (oDs.Tables[0].Columns.Contains("PART_ID") ? "PART_ID" : null);
                        int iPrio = 0;
                        if (sCol != null)
                            foreach (DataRow r in oDs.Tables[0].Rows)
                            {
                                if (r.RowState == DataRowState.Deleted || r[sCol] == DBNull.Value) continue;
                                t.Exec("INSERT INTO BOM_SUBSTITUTE_PARTS (ITEM_ID, BOM_ID, SUB_PART_ID, PRIORITY, REMARKS) VALUES (@p0, @p1, @p2, @p3, @p4)", iItemId, iBOMId, PlatformSql.ToInt(r[sCol]), ++iPrio,
                                    r.Table.Columns.Contains("REMARKS") && r["REMARKS"] != DBNull.Value ? r["REMARKS"].ToString() : null);
                            }
                    }
                });
                return Ok;
            }
            catch (Exception ex) { return Failed(ex, ref rsErr, "SaveSubstituteParts"); }
        }

        /// <summary>Replaces the item's vendors with the rows of the DataSet (SOURCE_ID, VENDOR_ID or VENDOR_CODE; PRIORITY, VENDOR_REMARKS).</summary>
        public CEnum.ReturnCodes AssignVendorsToSource(int iItemId, DataSet oDs, ref string rsErr)
        {
            try
            {
                Tools t = T;
                t.InTransaction(delegate
                {
                    t.Exec("DELETE FROM BOM_ITEM_VENDORS WHERE ITEM_ID = @p0", iItemId);
                    if (oDs == null || oDs.Tables.Count == 0) return;
                    DataColumnCollection c = oDs.Tables[0].Columns;
                    int iPrio = 0;
                    foreach (DataRow r in oDs.Tables[0].Rows)
                    {
                        if (r.RowState == DataRowState.Deleted) continue;
                        object oSource = null;
                        if (c.Contains("SOURCE_ID") && r["SOURCE_ID"] != DBNull.Value) oSource = PlatformSql.ToInt(r["SOURCE_ID"]);
                        else if (c.Contains("VENDOR_ID") && r["VENDOR_ID"] != DBNull.Value) oSource = PlatformSql.ToInt(r["VENDOR_ID"]);
                        else if (c.Contains("VENDOR_CODE") && r["VENDOR_CODE"].ToString() != "") oSource = t.Scalar("SELECT SOURCE_ID FROM SOURCE_MASTER WHERE SOURCE_CODE = @p0", r["VENDOR_CODE"].ToString());
                        if (oSource == null) continue;
                        iPrio++;
                        t.Exec("INSERT INTO BOM_ITEM_VENDORS (ITEM_ID, SOURCE_ID, PRIORITY, VENDOR_REMARKS) VALUES (@p0, @p1, @p2, @p3)", iItemId, Convert.ToInt32(oSource),
                               c.Contains("PRIORITY") && r["PRIORITY"] != DBNull.Value ? PlatformSql.ToInt(r["PRIORITY"]) : iPrio, c.Contains("VENDOR_REMARKS") ? r["VENDOR_REMARKS"].ToString() : "");
                    }
                });
                return Ok;
            }
            catch (Exception ex) { return Failed(ex, ref rsErr, "AssignVendorsToSource"); }
        }

        /// <summary>Accessories defined for a part (PART_ACCESSORIES); FAILURE when it has none.</summary>
        public CEnum.ReturnCodes GetAccessoriesForPart(int iPartId, ref DataSet roDs, ref string rsErr)
        {
            try
            {
                roDs = T.QuerySet("SELECT 0 AS IS_SELECTED, A.ACC_PART_ID AS PART_ID, A.ACC_PART_ID AS CHILD_PART_ID, PM.UOM_CODE AS BASE_UOM_CODE, PM.PART_NO, PM.PART_DESC, PM.UOM_CODE, PM.GENO_KEY, A.QTY " +
                    "FROM PART_ACCESSORIES A JOIN PART_MASTER PM ON PM.PART_ID = A.ACC_PART_ID WHERE A.PART_ID = @p0 ORDER BY PM.PART_NO", iPartId);
                if (roDs.Tables[0].Rows.Count == 0) { rsErr = "The part has no accessories."; return Fail; }
                return Ok;
            }
            catch (Exception ex) { return Failed(ex, ref rsErr, "GetAccessoriesForPart"); }
        }

        #endregion

        #region Plants

        /// <summary>Table 0: plants the BOM is assigned to (with PART_NO); table 1: the other plants, with a SELECTED flag.</summary>
        public int GetBOMPlantDetails(int iBOMId, ref DataSet roDs, ref string rsErr)
        {
            try
            {
                roDs = new DataSet();
                DataTable dt0 = T.Query("SELECT P.PLANT_ID, P.PLANT_CODE, P.PLANT_DESC, BP.EXTEND_ASSIGN, PM.PART_NO, PM.PART_DESC FROM BOM_PLANT BP JOIN PLANT_MASTER P ON P.PLANT_ID = BP.PLANT_ID " +
                    "JOIN BOM_HDR BH ON BH.BOM_ID = BP.BOM_ID LEFT JOIN PART_MASTER PM ON PM.PART_ID = BH.PARENT_PART_ID WHERE BP.BOM_ID = @p0 ORDER BY P.PLANT_CODE", iBOMId);
                dt0.TableName = "ASSIGNED";
                DataTable dt1 = T.Query("SELECT 0 AS SELECTED, P.PLANT_ID, P.PLANT_CODE, P.PLANT_DESC FROM PLANT_MASTER P WHERE P.PLANT_ID NOT IN (SELECT PLANT_ID FROM BOM_PLANT WHERE BOM_ID = @p0) ORDER BY P.PLANT_CODE", iBOMId);
                dt1.TableName = "AVAILABLE";
                roDs.Tables.Add(dt0); roDs.Tables.Add(dt1);
                return 1;
            }
            catch (Exception ex) { Failed(ex, ref rsErr, "GetBOMPlantDetails"); return -1; }
        }

        /// <summary>Assigns (iExtend 0) or extends (1) the BOM to the plants flagged SELECTED in table 1.</summary>
        public int ExtendAssignBOMToPlants(int iBOMId, ref DataSet roDs, int iExtend, ref string rsErr)
        {
            try
            {
                if (roDs == null || roDs.Tables.Count < 2) { rsErr = "There are no plants to assign."; return -1; }
                DataRow[] a = roDs.Tables[1].Select("SELECTED = 1 OR SELECTED = true");
                if (a.Length == 0) { rsErr = "Select the plants to assign the BOM to."; return -1; }
                Tools t = T;
                t.InTransaction(delegate
                {
                    foreach (DataRow r in a)
                        t.Exec("INSERT INTO BOM_PLANT (BOM_ID, PLANT_ID, EXTEND_ASSIGN) SELECT @p0, @p1, @p2 WHERE NOT EXISTS (SELECT 1 FROM BOM_PLANT WHERE BOM_ID = @p0 AND PLANT_ID = @p1)",
                            iBOMId, PlatformSql.ToInt(r["PLANT_ID"]), iExtend);
                });
                return 1;
            }
            catch (Exception ex) { Failed(ex, ref rsErr, "ExtendAssignBOMToPlants"); return -1; }
        }

        /// <summary>Removes the BOM from a plant; the BOM's own plant cannot be removed.</summary>
        public int DeleteBOMFromPlant(int iBOMId, int iPlantId, ref string rsErr)
        {
            try
            {
                if (T.ScalarInt("SELECT COALESCE(PLANT_ID,0) FROM BOM_HDR WHERE BOM_ID = @p0", iBOMId) == iPlantId)
                { rsErr = "The BOM cannot be removed from the plant it was created in."; return 0; }
                return T.Exec("DELETE FROM BOM_PLANT WHERE BOM_ID = @p0 AND PLANT_ID = @p1", iBOMId, iPlantId) > 0 ? 1 : 0;
            }
            catch (Exception ex) { Failed(ex, ref rsErr, "DeleteBOMFromPlant"); return -1; }
        }

        #endregion

        #region Excel links and bulk import

        private static readonly string[] WRENCH_FIELDS = { "PART_NO", "ITEM_NO", "SUB_ITEM_NO", "BASE_QTY", "BASE_UOM_CODE", "ITEM_INDICATOR", "CIRCUIT_REF", "TEXT_ITEM1", "UNIT_WEIGHT" };

        /// <summary>The item fields a sheet column can be linked to (FIELD, LINK empty).</summary>
        public int FillWrenchDefaultFields(ref DataSet roDs, ref string rsErr)
        {
            DataTable dt = new DataTable("FIELDS");
            dt.Columns.Add("FIELD", typeof(string));
            dt.Columns.Add("LINK", typeof(string));
            foreach (string s in WRENCH_FIELDS) dt.Rows.Add(s, "");
            roDs = new DataSet();
            roDs.Tables.Add(dt);
            return 1;
        }

        /// <summary>Saves the FIELD/LINK pairs of the view under a link name (replacing one of the same name). Returns rows written, -1 on error.</summary>
        public int SaveLink(string sName, ref DataView roView, ref string rsErr)
        {
            try
            {
                if (string.IsNullOrEmpty(sName) || sName.Trim().Length == 0) { rsErr = "Enter a name for the link."; return -1; }
                Tools t = T;
                int n = 0;
                DataView v = roView;
                t.InTransaction(delegate
                {
                    t.Exec("DELETE FROM BOM_IMP_LINK_DTL WHERE LINK_ID IN (SELECT LINK_ID FROM BOM_IMP_LINK_HDR WHERE LINK_NAME = @p0)", sName.Trim());
                    t.Exec("DELETE FROM BOM_IMP_LINK_HDR WHERE LINK_NAME = @p0", sName.Trim());
                    int iId = t.ScalarInt("SELECT COALESCE(MAX(LINK_ID),0) + 1 FROM BOM_IMP_LINK_HDR");
                    t.Exec("INSERT INTO BOM_IMP_LINK_HDR (LINK_ID, LINK_NAME, CREATED_BY, CREATED_ON) VALUES (@p0, @p1, @p2, now())", iId, sName.Trim(), PlatformSql.Login(t));
                    foreach (DataRowView r in v)
                        n += t.Exec("INSERT INTO BOM_IMP_LINK_DTL (LINK_ID, WRENCH_FIELD, EXCEL_COLUMN, TYPE) VALUES (@p0, @p1, @p2, 0)", iId, r["FIELD"].ToString(), r["LINK"].ToString());
                });
                return n;
            }
            catch (Exception ex) { Failed(ex, ref rsErr, "SaveLink"); return -1; }
        }

        public int RemoveLink(string sName, ref string rsErr)
        {
            try
            {
                Tools t = T;
                int n = 0;
                t.InTransaction(delegate
                {
                    t.Exec("DELETE FROM BOM_IMP_LINK_DTL WHERE LINK_ID IN (SELECT LINK_ID FROM BOM_IMP_LINK_HDR WHERE LINK_NAME = @p0)", sName);
                    n = t.Exec("DELETE FROM BOM_IMP_LINK_HDR WHERE LINK_NAME = @p0", sName);
                });
                return n;
            }
            catch (Exception ex) { Failed(ex, ref rsErr, "RemoveLink"); return -1; }
        }

        public int GetSavedLinks(string sName, ref DataSet roDs, ref string rsErr)
        {
            try
            {
                roDs = T.QuerySet("SELECT D.WRENCH_FIELD, D.EXCEL_COLUMN AS EXCEL_COL, D.TYPE FROM BOM_IMP_LINK_DTL D JOIN BOM_IMP_LINK_HDR H ON H.LINK_ID = D.LINK_ID WHERE H.LINK_NAME = @p0", sName);
                return roDs.Tables[0].Rows.Count;
            }
            catch (Exception ex) { Failed(ex, ref rsErr, "GetSavedLinks"); return -1; }
        }

        public int GetLinkNames(ref DataSet roDs, ref string rsErr)
        {
            try
            {
                roDs = T.QuerySet("SELECT LINK_ID, LINK_NAME FROM BOM_IMP_LINK_HDR WHERE EXISTS (SELECT 1 FROM BOM_IMP_LINK_DTL D WHERE D.LINK_ID = BOM_IMP_LINK_HDR.LINK_ID) ORDER BY LINK_NAME");
                return roDs.Tables[0].Rows.Count;
            }
            catch (Exception ex) { Failed(ex, ref rsErr, "GetLinkNames"); return -1; }
        }

        /// <summary>Masters a bulk import checks against: parts (0), units (1), sub-item series (2).</summary>
        public int GetDataToValidateBulckImport(ref DataSet roDs, ref string rsErr)
        {
            try
            {
                roDs = new DataSet();
                DataTable a = T.Query("SELECT PART_ID, PART_NO, UOM_CODE, PART_STATUS FROM PART_MASTER"); a.TableName = "PART_MASTER"; roDs.Tables.Add(a);
                DataTable b = T.Query("SELECT UOM_CODE, UOM FROM UOM_MSTR"); b.TableName = "UOM_MSTR"; roDs.Tables.Add(b);
                DataTable c = T.Query("SELECT * FROM SUB_ITEM_SERIES_MASTER"); c.TableName = "SUB_ITEM_SERIES_MASTER"; roDs.Tables.Add(c);
                return 1;
            }
            catch (Exception ex) { Failed(ex, ref rsErr, "GetDataToValidateBulckImport"); return -1; }
        }

        /// <summary>Adds the rows of a sheet (columns named as the item fields; PART_NO resolves the part) as items of the BOM.</summary>
        public int BulckImportDtl(int iBOMId, ref DataSet roDs, ref string rsErr)
        {
            try
            {
                if (roDs == null || roDs.Tables.Count == 0 || roDs.Tables[0].Rows.Count == 0) { rsErr = "There are no rows to import."; return -1; }
                Tools t = T;
                DataTable dt = roDs.Tables[0].Copy();
                foreach (DataColumn c in dt.Columns) c.ColumnName = c.ColumnName.Trim().ToUpperInvariant().Replace(' ', '_');
                if (!dt.Columns.Contains("PART_NO") && !dt.Columns.Contains("CHILD_PART_ID")) { rsErr = "The sheet has no PART_NO column."; return -1; }
                if (!dt.Columns.Contains("CHILD_PART_ID")) dt.Columns.Add("CHILD_PART_ID", typeof(int));
                int iParentPart = t.ScalarInt("SELECT PARENT_PART_ID FROM BOM_HDR WHERE BOM_ID = @p0", iBOMId);
                int iLine = 0;
                foreach (DataRow r in dt.Rows)
                {
                    iLine++;
                    if (r["CHILD_PART_ID"] == DBNull.Value && dt.Columns.Contains("PART_NO"))
                    {
                        object o = t.Scalar("SELECT PART_ID FROM PART_MASTER WHERE PART_NO = @p0", r["PART_NO"].ToString().Trim());
                        if (o == null) { rsErr = "Row " + iLine + ": part " + r["PART_NO"] + " does not exist."; return -1; }
                        r["CHILD_PART_ID"] = o;
                    }
                }
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                int iGeno = 0;
                return ImportSelectedItems(true, ds, ds, 0, CEnum.BOM_Status.WIP, CEnum.BOMCategory.EBOM, iBOMId, iParentPart, iGeno, !dt.Columns.Contains("ITEM_NO"), ref rsErr);
            }
            catch (Exception ex) { Failed(ex, ref rsErr, "BulckImportDtl"); return -1; }
        }

        #endregion
    }
}

namespace Shared
{
    /// <summary>Forms of CBom calls that differ only in out/ref from the instance method (C# cannot overload on that).</summary>
    public static class CBomOutCalls
    {
        public static int GetCircuitReference(this WBizLogics.CBom oBom, string sCriteria, out DataSet roDs, out string rsErr)
        {
            DataSet ds = null; string s = string.Empty;
            int i = oBom.GetCircuitReference(sCriteria, ref ds, ref s);
            roDs = ds; rsErr = s;
            return i;
        }
    }
}
