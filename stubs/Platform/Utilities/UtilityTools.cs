// Stand-in for the product's Utilities module (DocumentTools file helpers, PartTools, WBSPublicTools and small shared types).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Shared;

namespace Utilities
{
    /// <summary>Results of the document build checks.</summary>
    public enum DocTypes { NONE = 0, CREATE = 1, EXISTS = 2 }

    /// <summary>Texts of the tool tips and prompts the BOM screens borrow.</summary>
    public static class tooltiptext
    {
        public const string SendMail = "Send mail for";
        public const string CommentRevoke = "Comment on Revoke";
        public const string AddComments = "Add Comments";
    }

    /// <summary>File and object helpers over the vault and the object tables.</summary>
    public class DocumentTools
    {
        private Tools oTools;

        public DocumentTools() { }
        public DocumentTools(ref Tools roTools) { oTools = roTools; }

        private Tools T { get { return PlatformSql.Default(oTools); } }

        /// <summary>Puts a file into the vault; riFileId is its new FILE_ID. 1 when stored, -1 on error.</summary>
        public int Add_File(ref int riFileId, string sPath, ref string rsErr, NucleusEnumerators.Document.DocumentType eType)
        {
            try { riFileId = Document.Vault.Store(T, sPath); return 1; }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        /// <summary>Copies a vault file to rsTarget (a folder gets the original name appended). 1 when copied.</summary>
        public int Copy_File(int iFileId, ref string rsTarget, ref string rsErr)
        {
            try
            {
                if (Directory.Exists(rsTarget)) rsTarget = Path.Combine(rsTarget, Document.Vault.OriginalName(T, iFileId));
                return Document.Vault.Fetch(T, iFileId, rsTarget, ref rsErr) ? 1 : -1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        public int Remove_File(int iFileId, ref string rsErr)
        {
            try { Document.Vault.Delete(T, iFileId); return 1; }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        /// <summary>Copies vault files to TARGET_LOCATION per row (FILE_ID); an existing target is kept unless CAN_OVER_WRITE is 1. 1 when all copied.</summary>
        public int DownloadFile(DataTable dtFiles, ref string rsErr)
        {
            try
            {
                foreach (DataRow r in dtFiles.Rows)
                {
                    string sTarget = r["TARGET_LOCATION"].ToString();
                    bool bOverwrite = !dtFiles.Columns.Contains("CAN_OVER_WRITE") || r["CAN_OVER_WRITE"].ToString() == "1";
                    if (File.Exists(sTarget) && !bOverwrite) continue;
                    if (!Document.Vault.Fetch(T, PlatformSql.ToInt(r["FILE_ID"]), sTarget, ref rsErr)) return -1;
                }
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        /// <summary>1 when no extended object blocks the action on the object (OBJECT_LOCKS); otherwise 0 with the reason.</summary>
        public int CheckExtendedObjects(int iObjectType, string sAction, int iObjectId, ref string rsErr)
        {
            try
            {
                DataTable dt = T.Query("SELECT REASON, LOCKED_BY FROM OBJECT_LOCKS WHERE OBJECT_TYPE = @p0 AND OBJECT_ID = @p1 AND (ACTION = '*' OR UPPER(ACTION) = UPPER(@p2))", iObjectType, iObjectId, sAction ?? "");
                if (dt.Rows.Count == 0) return 1;
                rsErr = "You cannot " + sAction + " this object: " + dt.Rows[0]["REASON"] + (dt.Rows[0]["LOCKED_BY"].ToString().Length > 0 ? " (" + dt.Rows[0]["LOCKED_BY"] + ")" : "");
                return 0;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        /// <summary>1 when checked; rsMsg lists the documents (IDOC_ID rows) that are obsoleted (DOC_STATUS 3), empty when none.</summary>
        public int CheckObsoleteDocuments(DataSet oDs, ref string rsMsg)
        {
            try
            {
                List<string> l = new List<string>();
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Columns.Contains("IDOC_ID"))
                    foreach (DataRow r in oDs.Tables[0].Rows)
                    {
                        object o = T.Scalar("SELECT DOC_NO FROM DOC_INFO WHERE IDOC_ID = @p0 AND DOC_STATUS = 3", PlatformSql.ToInt(r["IDOC_ID"]));
                        if (o != null) l.Add(o.ToString());
                    }
                rsMsg = l.Count == 0 ? string.Empty : "The following documents are obsolete: " + string.Join(", ", l.ToArray());
                return 1;
            }
            catch (Exception ex) { rsMsg = ex.Message; return -1; }
        }

        /// <summary>Asks whether the listed parts (PART_NO / PART_ID rows) may be released; rbGoOn is the answer. 1 when asked.</summary>
        public int ShowMessageOnPartRelease(DataSet oDs, ref bool rbGoOn, ref string rsErr)
        {
            try
            {
                List<string> l = new List<string>();
                if (oDs != null && oDs.Tables.Count > 0)
                {
                    DataTable dt = oDs.Tables[0];
                    foreach (DataRow r in dt.Rows)
                    {
                        if (dt.Columns.Contains("PART_NO")) l.Add(r["PART_NO"].ToString());
                        else if (dt.Columns.Contains("PART_ID"))
                        {
                            object o = T.Scalar("SELECT PART_NO FROM PART_MASTER WHERE PART_ID = @p0", PlatformSql.ToInt(r["PART_ID"]));
                            if (o != null) l.Add(o.ToString());
                        }
                    }
                }
                string s = l.Count == 0 ? "Release the part?" : "The following parts will be released: " + string.Join(", ", l.ToArray()) + ". Continue?";
                rbGoOn = MessageBox.Show(s, T.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }
    }

    /// <summary>Part status changes.</summary>
    public class PartTools
    {
        private Tools oTools;

        public PartTools(ref Tools roTools) { oTools = roTools; }

        /// <summary>Releases the part (PART_STATUS 2) with a comment; riStatus is the new status. SUCCESS when done, NOT_OK when it cannot be released, EXCEPTION on error.</summary>
        public WBizLogics.CEnum.ReturnCodes ChangeStatusPart(int iPartId, ref int riStatus, Enumerators.Part_Actions eAction, ref string rsComment, ref string rsErr)
        {
            try
            {
                Tools t = PlatformSql.Default(oTools);
                int iCur = t.ScalarInt("SELECT PART_STATUS FROM PART_MASTER WHERE PART_ID = @p0", iPartId);
                if (iCur == (int)Enumerators.Part_Status.RELEASED) { rsErr = "The part is already released."; riStatus = iCur; return WBizLogics.CEnum.ReturnCodes.NOT_OK; }
                if (iCur == (int)Enumerators.Part_Status.OBSOLETED) { rsErr = "An obsolete part cannot be released."; riStatus = iCur; return WBizLogics.CEnum.ReturnCodes.NOT_OK; }
                t.Exec("UPDATE PART_MASTER SET PART_STATUS = @p1, LAST_EDITED_BY = @p2, LAST_EDITED_ON = now() WHERE PART_ID = @p0", iPartId, (int)Enumerators.Part_Status.RELEASED, PlatformSql.Login(t));
                t.Exec("INSERT INTO PART_STATUS_HISTORY (PART_ID, OLD_STATUS, NEW_STATUS, COMMENTS, CHANGED_BY, CHANGED_ON) VALUES (@p0, @p1, @p2, @p3, @p4, now())",
                       iPartId, iCur, (int)Enumerators.Part_Status.RELEASED, rsComment ?? "", PlatformSql.Login(t));
                riStatus = (int)Enumerators.Part_Status.RELEASED;
                return WBizLogics.CEnum.ReturnCodes.SUCCESS;
            }
            catch (Exception ex) { rsErr = ex.Message; return WBizLogics.CEnum.ReturnCodes.EXCEPTION; }
        }
    }

    /// <summary>Links of objects to tasks of the work breakdown.</summary>
    public class WBSPublicTools
    {
        private Tools oTools;

        public WBSPublicTools(ref Tools roTools) { oTools = roTools; }

        /// <summary>Task linked to the object (riTaskId, 0 when none); returns FolderType.Resource (1) when the lookup ran, linked or not, -1 on error.</summary>
        public int Get_Task_ID_LinkItem(int iObjectId, ref int riTaskId, string sType, ref string rsErr)
        {
            try
            {
                object o = PlatformSql.Default(oTools).Scalar("SELECT TASK_ID FROM WBS_TASK_LINK WHERE OBJECT_TYPE = @p0 AND OBJECT_ID = @p1 LIMIT 1", (sType ?? "").Trim().ToUpperInvariant(), iObjectId);
                riTaskId = o == null ? 0 : Convert.ToInt32(o);
                return (int)Enumerators.FolderType.Resource;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }
    }
}
