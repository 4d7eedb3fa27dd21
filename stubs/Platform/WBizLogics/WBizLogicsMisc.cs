// Stand-in for smaller parts of the product's business logic (WBizLogics): mail outbox, plants and change notices.
using System;
using System.Data;
using Shared;

namespace WBizLogics
{
    /// <summary>Mail: each message goes to the outbox table MAIL_OUTBOX (one row per recipient), from where a mail service sends it.</summary>
    public class CUtilities_Mail
    {
        private Tools oTools;

        public CUtilities_Mail(ref Tools roTools) { oTools = roTools; }

        /// <summary>
        /// Queues a mail about an object to the users of the DataSet (LOGIN_NAME, MAIL_ID; rows marked CHECKED or all). riCount is the number
        /// of mails queued. 1 when queued, -1 on error.
        /// </summary>
        public int SendMail(DataSet oDsUsers, ref int riCount, string sFrom, string sObjectType, int iObjectId, Enumerators.Mail.ExternalMailList eMail, ref string rsErr)
        {
            try
            {
                Tools t = PlatformSql.Default(oTools);
                riCount = 0;
                if (oDsUsers == null || oDsUsers.Tables.Count == 0 || oDsUsers.Tables[0].Rows.Count == 0) { rsErr = "There is no one to send the mail to."; return -1; }
                string sObject = iObjectId.ToString();
                if ((sObjectType ?? "").ToUpperInvariant() == "BOM")
                {
                    object o = t.Scalar("SELECT PM.PART_NO FROM BOM_HDR BH JOIN PART_MASTER PM ON PM.PART_ID = BH.PARENT_PART_ID WHERE BH.BOM_ID = @p0", iObjectId);
                    if (o != null) sObject = o.ToString();
                }
                string sSubject = sObjectType + " " + sObject + ": " + MailText(eMail);
                string sBody = "The " + sObjectType + " " + sObject + " " + MailText(eMail).ToLowerInvariant() + " by " + sFrom + " on " + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + ".";
                DataTable dt = oDsUsers.Tables[0];
                System.Collections.Generic.HashSet<string> oSent = new System.Collections.Generic.HashSet<string>(StringComparer.OrdinalIgnoreCase);
                int n = 0;
                t.InTransaction(delegate
                {
                    foreach (DataRow r in dt.Rows)
                    {
                        if (r.RowState == DataRowState.Deleted) continue;
                        if (dt.Columns.Contains("_W_SEARCH_RESULT_SEL") && r["_W_SEARCH_RESULT_SEL"] != DBNull.Value && PlatformSql.ToInt(r["_W_SEARCH_RESULT_SEL"]) == 0) continue;
                        string sLogin = dt.Columns.Contains("LOGIN_NAME") ? r["LOGIN_NAME"].ToString() : "";
                        string sMail = dt.Columns.Contains("MAIL_ID") ? r["MAIL_ID"].ToString() : "";
                        if (sMail.Length == 0 && sLogin.Length > 0)
                        {
                            object o = t.Scalar("SELECT MAIL_ID FROM USER_MSTR WHERE UPPER(LOGIN_NAME) = UPPER(@p0)", sLogin);
                            sMail = o == null ? "" : o.ToString();
                        }
                        if (sMail.Length == 0 || !oSent.Add(sMail)) continue;
                        int iId = t.ScalarInt("SELECT COALESCE(MAX(MAIL_ID),0) + 1 FROM MAIL_OUTBOX");
                        t.Exec("INSERT INTO MAIL_OUTBOX (MAIL_ID, MAIL_TYPE, FROM_LOGIN, TO_LOGIN, TO_ADDRESS, SUBJECT, BODY, OBJECT_TYPE, OBJECT_ID, STATUS, QUEUED_ON) " +
                               "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, 0, now())",
                               iId, (int)eMail, sFrom ?? "", sLogin, sMail, sSubject, sBody, sObjectType ?? "", iObjectId);
                        n++;
                    }
                });
                riCount = n;
                if (n == 0) { rsErr = "None of the users has a mail address."; return -1; }
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; PlatformSql.Log(oTools, ex, "CUtilities_Mail.SendMail"); return -1; }
        }

        private static string MailText(Enumerators.Mail.ExternalMailList e)
        {
            switch (e)
            {
                case Enumerators.Mail.ExternalMailList.BOM_Create: return "Created";
                case Enumerators.Mail.ExternalMailList.BOM_Modify: return "Modified";
                case Enumerators.Mail.ExternalMailList.BOM_COMPLETED: return "Completed";
                case Enumerators.Mail.ExternalMailList.BOM_Release: return "Released";
                case Enumerators.Mail.ExternalMailList.BOM_REVISED: return "Revised";
                default: return "Changed";
            }
        }
    }

    /// <summary>Plants of objects and the plant attributes of parts.</summary>
    public class cPlant
    {
        private Tools oTools;

        public cPlant(ref Tools roTools) { oTools = roTools; }

        private Tools T { get { return PlatformSql.Default(oTools); } }

        /// <summary>Links the object to the plant (PLANT_OBJECTS). 1 when linked.</summary>
        public int LinkToPlant(int iObjectType, int iObjectId, int iPlantId, int iOperation, ref string rsErr)
        {
            try
            {
                T.Exec("INSERT INTO PLANT_OBJECTS (OBJECT_TYPE, OBJECT_ID, PLANT_ID, OPERATION_TYPE) SELECT @p0, @p1, @p2, @p3 WHERE NOT EXISTS (SELECT 1 FROM PLANT_OBJECTS WHERE OBJECT_TYPE = @p0 AND OBJECT_ID = @p1 AND PLANT_ID = @p2)",
                       iObjectType, iObjectId, iPlantId, iOperation);
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        /// <summary>The plant attributes with their default values (ATTRIBUTE_ID, ATTRIBUTE_NAME, ATTRIBUTE_VALUE). 1 when read.</summary>
        public int GetAttributes(ref DataSet roDs, ref string rsErr)
        {
            try
            {
                roDs = T.QuerySet("SELECT ATTRIBUTE_ID, ATTRIBUTE_NAME, DEFAULT_VALUE AS ATTRIBUTE_VALUE FROM PLANT_ATTRIBUTES ORDER BY ATTRIBUTE_ID");
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        /// <summary>Saves the attribute values (rows ATTRIBUTE_ID, ATTRIBUTE_VALUE) of the object in the plant. 1 when saved.</summary>
        public int SaveAttributeValues(int iObjectId, int iObjectType, int iRevNo, int iPlantId, ref DataSet roDs, ref string rsErr)
        {
            try
            {
                Tools t = T;
                DataSet ds = roDs;
                t.InTransaction(delegate
                {
                    t.Exec("DELETE FROM PLANT_OBJECT_ATTRIBUTES WHERE OBJECT_TYPE = @p0 AND OBJECT_ID = @p1 AND PLANT_ID = @p2", iObjectType, iObjectId, iPlantId);
                    if (ds != null && ds.Tables.Count > 0)
                        foreach (DataRow r in ds.Tables[0].Rows)
                            t.Exec("INSERT INTO PLANT_OBJECT_ATTRIBUTES (OBJECT_TYPE, OBJECT_ID, PLANT_ID, ATTRIBUTE_ID, ATTRIBUTE_VALUE) VALUES (@p0, @p1, @p2, @p3, @p4)",
                                   iObjectType, iObjectId, iPlantId, PlatformSql.ToInt(r["ATTRIBUTE_ID"]), r["ATTRIBUTE_VALUE"].ToString());
                });
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }
    }

    /// <summary>Change notices (DCN_MST / DCN_OBJECTS) an object is released through.</summary>
    public class cCommon
    {
        private Tools oTools;

        public cCommon(ref Tools roTools) { oTools = roTools; }

        /// <summary>
        /// The open change notice that holds the object: riReqId, rsReqNo and riRevNo (0, "" and -1 when there is none). The notice's
        /// objects go to dtObjects when it has columns. 1 (SUCCESS) when looked up, -1 on error.
        /// </summary>
        public int ValidateCN_Rel(int iObjectId, int iObjectType, ref int riReqId, ref string rsReqNo, ref int riRevNo, DataTable dtObjects, ref string rsErr)
        {
            try
            {
                Tools t = PlatformSql.Default(oTools);
                DataTable dt = t.Query("SELECT M.DCN_ID, M.DCN_NO, O.REVISION_NO FROM DCN_OBJECTS O JOIN DCN_MST M ON M.DCN_ID = O.DCN_ID WHERE O.OBJECT_ID = @p0 AND O.OBJECT_TYPE = @p1 AND COALESCE(M.STATUS,0) = 0 ORDER BY M.DCN_ID DESC LIMIT 1", iObjectId, iObjectType);
                if (dt.Rows.Count == 0) { riReqId = 0; rsReqNo = string.Empty; riRevNo = -1; return 1; }
                riReqId = PlatformSql.ToInt(dt.Rows[0]["DCN_ID"]);
                rsReqNo = dt.Rows[0]["DCN_NO"].ToString();
                riRevNo = PlatformSql.ToInt(dt.Rows[0]["REVISION_NO"]);
                if (dtObjects != null && dtObjects.Columns.Contains("OBJECT_ID"))
                    foreach (DataRow r in t.Query("SELECT OBJECT_ID, OBJECT_TYPE, REVISION_NO FROM DCN_OBJECTS WHERE DCN_ID = @p0", riReqId).Rows)
                    {
                        DataRow n = dtObjects.NewRow();
                        n["OBJECT_ID"] = r["OBJECT_ID"];
                        if (dtObjects.Columns.Contains("OBJECT_TYPE")) n["OBJECT_TYPE"] = r["OBJECT_TYPE"];
                        if (dtObjects.Columns.Contains("REVISION_NO")) n["REVISION_NO"] = r["REVISION_NO"];
                        dtObjects.Rows.Add(n);
                    }
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        /// <summary>Releases the change notice (STATUS 2). 1 when released, -1 when it does not exist or on error.</summary>
        public int ReleaseCN(string sReqNo, int iRevNo, int iReqId, ref string rsErr)
        {
            try
            {
                if (PlatformSql.Default(oTools).Exec("UPDATE DCN_MST SET STATUS = 2 WHERE DCN_ID = @p0", iReqId) == 0) { rsErr = "The change notice " + sReqNo + " does not exist."; return -1; }
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }
    }
}
