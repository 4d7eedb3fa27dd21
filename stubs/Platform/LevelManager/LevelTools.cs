// Stand-in for the product's genealogy (classification tree) helpers (LevelManager.LevelTools) over GENEALOGY.
using System;
using System.Data;
using Shared;

namespace LevelManager
{
    public class LevelTools
    {
        private Tools oTools;

        public LevelTools(ref Tools roTools) { oTools = roTools; }

        private Tools T { get { return PlatformSql.Default(oTools); } }

        /// <summary>GENEALOGY_STRING of a node. 1 when found, 0 when the node does not exist, -1 on error.</summary>
        public int Get_Genealogy_String(Enumerators.Objects eObject, int iGenoKey, ref string rsGenealogy, ref string rsErr)
        {
            try
            {
                object o = T.Scalar("SELECT GENEALOGY_STRING FROM GENEALOGY WHERE GENO_KEY = @p0", iGenoKey);
                if (o == null) { rsErr = "The genealogy " + iGenoKey + " does not exist."; return 0; }
                rsGenealogy = o.ToString();
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        /// <summary>Root genealogy node of an object type (GENEALOGY.OBJECT, no parent). 1 when found, 0 when the type has none, -1 on error.</summary>
        public int GetObjectGenokey(Enumerators.Objects eObject, ref int riGenoKey, ref string rsErr)
        {
            try
            {
                object o = T.Scalar("SELECT GENO_KEY FROM GENEALOGY WHERE OBJECT = @p0 ORDER BY CASE WHEN PARENT_GENO_KEY IS NULL THEN 0 ELSE 1 END, LEVEL_NUMBER, GENO_KEY LIMIT 1", (int)eObject);
                riGenoKey = o == null ? 0 : Convert.ToInt32(o);
                return o == null ? 0 : 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        /// <summary>The path from the root to the node (GENO_KEY, PARENT_GENO_KEY, LEVEL_CODE, LEVEL_DESCRIPTION, LEVEL_NUMBER, GENEALOGY_STRING, LVL_CODE_DISP_STRING).</summary>
        public int GetSelectedGenealogy(Enumerators.Objects eObject, int iGenoKey, ref DataTable rdt, out string rsErr)
        {
            rsErr = string.Empty;
            try
            {
                rdt = T.Query("WITH RECURSIVE UP (GENO_KEY, PARENT_GENO_KEY, DEPTH) AS (SELECT GENO_KEY, PARENT_GENO_KEY, 0 FROM GENEALOGY WHERE GENO_KEY = @p0 " +
                    "UNION ALL SELECT G.GENO_KEY, G.PARENT_GENO_KEY, UP.DEPTH + 1 FROM GENEALOGY G JOIN UP ON G.GENO_KEY = UP.PARENT_GENO_KEY WHERE UP.DEPTH < 50) " +
                    "SELECT G.GENO_KEY, G.PARENT_GENO_KEY, G.LEVEL_CODE, G.LEVEL_CODE AS LEVEL_DESCRIPTION, G.LEVEL_NUMBER, G.OBJECT, G.GENEALOGY_STRING, " +
                    "G.LEVEL_CODE AS LVL_CODE_DISP_STRING FROM UP JOIN GENEALOGY G ON G.GENO_KEY = UP.GENO_KEY ORDER BY UP.DEPTH DESC", iGenoKey);
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        /// <summary>Removes the object's shortcuts from the users' folders (EXPLORER_PF_SEND_TO). Returns the number removed, -1 on error.</summary>
        public int DeleteShortCutFromWrenchDesktop(Enumerators.Objects eObject, int iObjectId)
        {
            try { return T.Exec("DELETE FROM EXPLORER_PF_SEND_TO WHERE OBJECT_ID = @p0 AND (FOLDER_TYPE IS NULL OR FOLDER_TYPE = @p1)", iObjectId, (int)eObject); }
            catch (Exception ex) { PlatformSql.Log(oTools, ex, "LevelTools.DeleteShortCutFromWrenchDesktop"); return -1; }
        }
    }
}
