// Stand-in for the product's file vault: document files are kept in the vault folder of the settings (Tools.VaultPath), indexed by FILE_INDEX.
using System;
using System.Data;
using System.IO;
using Shared;

namespace Document
{
    internal static class Vault
    {
        /// <summary>Folder of the vault (created on first use).</summary>
        internal static string Folder(Tools t)
        {
            string s = t.VaultPath;
            if (string.IsNullOrEmpty(s)) s = Path.Combine(t.LocalUserAppDataPath ?? Path.GetTempPath(), "Vault");
            Directory.CreateDirectory(s);
            return s;
        }

        internal static string PathOf(Tools t, int iFileId)
        {
            return Path.Combine(Folder(t), iFileId.ToString("D8") + ".bin");
        }

        /// <summary>Copies a file into the vault under a new FILE_ID and indexes it; returns the id.</summary>
        internal static int Store(Tools t, string sSource)
        {
            if (!File.Exists(sSource)) throw new FileNotFoundException("The file " + sSource + " does not exist.", sSource);
            int iId = t.ScalarInt("SELECT COALESCE(MAX(FILE_ID),0) + 1 FROM FILE_INDEX");
            File.Copy(sSource, PathOf(t, iId), true);
            t.Exec("INSERT INTO FILE_INDEX (FILE_ID, FILE_TYPE, ORIGINAL_F_NAME) VALUES (@p0, @p1, @p2)",
                   iId, Path.GetExtension(sSource).ToUpperInvariant(), Path.GetFileName(sSource));
            return iId;
        }

        /// <summary>Replaces the content of a vault file.</summary>
        internal static void Replace(Tools t, int iFileId, string sSource)
        {
            if (!File.Exists(sSource)) throw new FileNotFoundException("The file " + sSource + " does not exist.", sSource);
            File.Copy(sSource, PathOf(t, iFileId), true);
            t.Exec("UPDATE FILE_INDEX SET ORIGINAL_F_NAME = @p1, FILE_TYPE = @p2 WHERE FILE_ID = @p0", iFileId, Path.GetFileName(sSource), Path.GetExtension(sSource).ToUpperInvariant());
        }

        /// <summary>Copies a vault file to sTarget (folders are created); false when the file is not in the vault.</summary>
        internal static bool Fetch(Tools t, int iFileId, string sTarget, ref string rsErr)
        {
            string s = PathOf(t, iFileId);
            if (t.ScalarInt("SELECT COUNT(*) FROM FILE_INDEX WHERE FILE_ID = @p0", iFileId) == 0 || !File.Exists(s))
            {
                rsErr = "The file " + iFileId + " is not in the vault.";
                return false;
            }
            string sDir = Path.GetDirectoryName(sTarget);
            if (!string.IsNullOrEmpty(sDir)) Directory.CreateDirectory(sDir);
            if (File.Exists(sTarget)) File.SetAttributes(sTarget, FileAttributes.Normal);
            File.Copy(s, sTarget, true);
            return true;
        }

        internal static void Delete(Tools t, int iFileId)
        {
            string s = PathOf(t, iFileId);
            if (File.Exists(s)) File.Delete(s);
            t.Exec("DELETE FROM FILE_INDEX WHERE FILE_ID = @p0", iFileId);
        }

        internal static string OriginalName(Tools t, int iFileId)
        {
            object o = t.Scalar("SELECT ORIGINAL_F_NAME FROM FILE_INDEX WHERE FILE_ID = @p0", iFileId);
            return o == null ? iFileId + ".bin" : o.ToString();
        }

        /// <summary>Records a request for an outside application (viewer, printer, scanner, open-with) in APP_REQUESTS.</summary>
        internal static int Request(Tools t, string sType, int iDocId, int iRevNo, int iFileId, string sPath, string sParams)
        {
            int iId = t.ScalarInt("SELECT COALESCE(MAX(REQUEST_ID),0) + 1 FROM APP_REQUESTS");
            t.Exec("INSERT INTO APP_REQUESTS (REQUEST_ID, REQUEST_TYPE, IDOC_ID, REVISION_NO, FILE_ID, FILE_PATH, PARAMS, STATUS, REQUESTED_BY, REQUESTED_ON) " +
                   "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, 0, @p7, now())", iId, sType, iDocId, iRevNo, iFileId, sPath ?? "", sParams ?? "", PlatformSql.Login(t));
            return iId;
        }

        /// <summary>The document row with its status, file and the part it belongs to.</summary>
        internal static DataTable Doc(Tools t, string sWhere, params object[] args)
        {
            return t.Query("SELECT DI.IDOC_ID, DI.DOC_NO, DI.DOC_DESCRIPTION, DI.DOC_STATUS, DS.DOC_STATUS_DESC, DI.DOC_TYPE, DI.FILE_ID, DI.REV_NO_VALUE, " +
                "DI.IREV_NO AS REVISION_NO, DI.IREV_NO AS VERSION_NO, DI.SHEET_NO, DI.NO_OF_SHEETS, DI.SHEET_SIZE, DI.CHECKED_OUT_BY, DI.CHECKOUT_PATH, " +
                "FI.ORIGINAL_F_NAME, FI.FILE_TYPE, FI.COUT_BY, DI.GENO_KEY, G.GENEALOGY_STRING, " +
                "(SELECT MIN(PD.PART_ID) FROM PART_DOCUMENTS PD WHERE PD.IDOC_ID = DI.IDOC_ID) AS PART_ID " +
                "FROM DOC_INFO DI LEFT JOIN DOC_STATUS_MSTR DS ON DS.DOC_STATUS_ID = DI.DOC_STATUS LEFT JOIN FILE_INDEX FI ON FI.FILE_ID = DI.FILE_ID " +
                "LEFT JOIN GENEALOGY G ON G.GENO_KEY = DI.GENO_KEY WHERE " + sWhere + " ORDER BY DI.DOC_NO", args);
        }
    }
}
