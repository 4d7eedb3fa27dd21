// Stand-in for the product's workflow module (Workflow.cWorkFlow) over the WF_* tables: a run per object, ordered stages, stage users.
using System;
using System.Data;
using Shared;

namespace Workflow
{
    /// <summary>
    /// Tables: WF_TEAM_MST (workflow teams), WF_TEAM_STAGE_DET (their stages, in STAGE_SEQ order), WF_TEAM_STAGE_USERS (users of a stage),
    /// WF_RUN (one run per object: OBJECT_TYPE/OBJECT_ID, CURRENT_STAGE_ID, STATUS 0 running / 1 finished, PURPOSE, IS_GUIDED),
    /// WF_RUN_STAGE_RES_LIST_PRES (the users of each stage of a run).
    /// </summary>
    public class cWorkFlow
    {
        public enum DefaultWorkflowTab { BOM, Details, OpenWorkFlow, Others, ProcessPlan, Task }
        public enum ObjectType { BOMHeader = 8 }
        public enum SendUIOption { Normal, WFHISTORY }

        private Tools oTools;
        private bool bOwnTransaction;

        /// <summary>Answer of the last question the workflow asked (0 = none).</summary>
        public int iMessageboxResult { get; set; }

        public cWorkFlow(ref Tools roTools) { oTools = roTools; }

        private Tools T { get { return PlatformSql.Default(oTools); } }

        /// <summary>OBJECT_TYPE of the WF tables: the type name as the callers pass it ("BOM", "DOC", "TSK" ...), as given SQL reads it (OBJECT_TYPE='DOC').</summary>
        internal static string TypeCode(string sType)
        {
            return (sType ?? "").Trim().ToUpperInvariant();
        }

        private DataRow ActiveRun(int iObjectId, string sType)
        {
            DataTable dt = T.Query("SELECT * FROM WF_RUN WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = @p1 AND COALESCE(STATUS,0) = 0 ORDER BY RUN_ID DESC LIMIT 1", iObjectId, TypeCode(sType));
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        private int Fail(Exception ex, ref string rsErr, string sWhere)
        {
            rsErr = ex.Message;
            PlatformSql.Log(oTools, ex, "cWorkFlow." + sWhere);
            return -1;
        }

        /// <summary>1 when looked up: rbHasWF tells whether a running workflow is assigned, riPurpose its purpose (0 internal, 1 release).</summary>
        public int HasWorkFlow(int iObjectId, string sType, ref bool rbHasWF, ref int riPurpose, ref string rsErr)
        {
            try
            {
                DataRow r = ActiveRun(iObjectId, sType);
                rbHasWF = r != null;
                riPurpose = r == null ? 0 : PlatformSql.ToInt(r["PURPOSE"]);
                return 1;
            }
            catch (Exception ex) { return Fail(ex, ref rsErr, "HasWorkFlow"); }
        }

        public int HasWorkFlowIsGuidedWorkflow(int iObjectId, string sType, ref bool rbHasWF, ref bool rbGuided, ref int riWorkflowId, ref string rsErr)
        {
            try
            {
                DataRow r = ActiveRun(iObjectId, sType);
                rbHasWF = r != null;
                rbGuided = r != null && PlatformSql.ToInt(r["IS_GUIDED"]) == 1;
                riWorkflowId = r == null ? 0 : PlatformSql.ToInt(r["RUN_ID"]);
                return 1;
            }
            catch (Exception ex) { return Fail(ex, ref rsErr, "HasWorkFlowIsGuidedWorkflow"); }
        }

        /// <summary>RUN_ID of the running workflow (0 when none); rbInStage tells whether the user is a user of its current stage.</summary>
        public int CurrUsrInActStage(int iObjectId, string sType, ref bool rbInStage, ref string rsErr)
        {
            try
            {
                DataRow r = ActiveRun(iObjectId, sType);
                rbInStage = false;
                if (r == null) return 0;
                rbInStage = T.ScalarInt("SELECT COUNT(*) FROM WF_RUN_STAGE_RES_LIST_PRES WHERE RUN_ID = @p0 AND STAGE_ID = @p1 AND UPPER(LOGIN_NAME) = UPPER(@p2)",
                    r["RUN_ID"], r["CURRENT_STAGE_ID"], PlatformSql.Login(oTools)) > 0;
                return PlatformSql.ToInt(r["RUN_ID"]);
            }
            catch (Exception ex) { return Fail(ex, ref rsErr, "CurrUsrInActStage"); }
        }

        /// <summary>RUN_ID of the running workflow (0 when none); rbApproved tells whether its current stage is the last (final release) stage.</summary>
        public int IsObjectInApprovedStage(int iObjectId, string sType, ref bool rbApproved, ref string rsErr)
        {
            try
            {
                DataRow r = ActiveRun(iObjectId, sType);
                rbApproved = false;
                if (r == null) return 0;
                int iLast = T.ScalarInt("SELECT STAGE_ID FROM WF_RUN_STAGE_RES_LIST_PRES WHERE RUN_ID = @p0 ORDER BY STAGE_SEQ DESC LIMIT 1", r["RUN_ID"]);
                rbApproved = iLast == PlatformSql.ToInt(r["CURRENT_STAGE_ID"]);
                return PlatformSql.ToInt(r["RUN_ID"]);
            }
            catch (Exception ex) { return Fail(ex, ref rsErr, "IsObjectInApprovedStage"); }
        }

        /// <summary>The running workflow of the object with its current stage (one row per stage user); 1 when read.</summary>
        public int GetWorkSpaceObj(ref DataSet roDs, string sType, int iObjectId, ref string rsErr)
        {
            try
            {
                roDs = T.QuerySet("SELECT R.RUN_ID, R.WF_TEAM_ID, R.OBJECT_ID, R.OBJECT_TYPE, R.CURRENT_STAGE_ID AS STAGE_ID, R.CURRENT_STAGE_ID AS ROUTING_ID, COALESCE(S.STAGE_SEQ,0) AS ROUTING_SUB_ID, S.LOGIN_NAME, S.STAGE_SEQ, S.STATUS " +
                    "FROM WF_RUN R LEFT JOIN WF_RUN_STAGE_RES_LIST_PRES S ON S.RUN_ID = R.RUN_ID AND S.STAGE_ID = R.CURRENT_STAGE_ID " +
                    "WHERE R.OBJECT_ID = @p0 AND R.OBJECT_TYPE = @p1 AND COALESCE(R.STATUS,0) = 0", iObjectId, TypeCode(sType));
                return 1;
            }
            catch (Exception ex) { return Fail(ex, ref rsErr, "GetWorkSpaceObj"); }
        }

        /// <summary>Closes the runs listed in the DataSet (RUN_ID): their stages are done and the run finished with the given remark.</summary>
        public int CloseWFActiveStages(ref DataSet roDs, string sRemarks, ref string rsErr)
        {
            try
            {
                if (roDs == null || roDs.Tables.Count == 0) return 1;
                foreach (DataRow r in roDs.Tables[0].Rows)
                {
                    if (!roDs.Tables[0].Columns.Contains("RUN_ID") || r["RUN_ID"] == DBNull.Value) continue;
                    T.Exec("UPDATE WF_RUN_STAGE_RES_LIST_PRES SET STATUS = 1 WHERE RUN_ID = @p0", r["RUN_ID"]);
                    T.Exec("UPDATE WF_RUN SET STATUS = 1, REMARKS = @p1, FINISHED_ON = now() WHERE RUN_ID = @p0", r["RUN_ID"], sRemarks ?? "");
                }
                return 1;
            }
            catch (Exception ex) { return Fail(ex, ref rsErr, "CloseWFActiveStages"); }
        }

        /// <summary>1 while the run named in the DataSet (RUN_ID) is still running, -1 when it is gone or finished.</summary>
        public int CheckEntryStillThere(DataSet oDs, ref string rsErr)
        {
            try
            {
                if (oDs == null || oDs.Tables.Count == 0 || oDs.Tables[0].Rows.Count == 0 || !oDs.Tables[0].Columns.Contains("RUN_ID")) return -1;
                return T.ScalarInt("SELECT COUNT(*) FROM WF_RUN WHERE RUN_ID = @p0 AND COALESCE(STATUS,0) = 0", oDs.Tables[0].Rows[0]["RUN_ID"]) > 0 ? 1 : -1;
            }
            catch (Exception ex) { return Fail(ex, ref rsErr, "CheckEntryStillThere"); }
        }

        /// <summary>Removes the object's workflow runs; 1 when done.</summary>
        public int Flush(int iObjectId, string sType, ref string rsErr, bool bAsk)
        {
            try
            {
                Tools t = T;
                string s = TypeCode(sType);
                t.InTransaction(delegate
                {
                    t.Exec("DELETE FROM WF_RUN_STAGE_RES_LIST_PRES WHERE RUN_ID IN (SELECT RUN_ID FROM WF_RUN WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = @p1)", iObjectId, s);
                    t.Exec("DELETE FROM WF_RUN WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = @p1", iObjectId, s);
                });
                return 1;
            }
            catch (Exception ex) { return Fail(ex, ref rsErr, "Flush"); }
        }

        /// <summary>
        /// Starts a workflow run of team iTeamId on the object: its stages and users are copied from the team (or, for the ad hoc
        /// team, one stage with the users of oDsUsers). Returns 1 (the callers test for 1), -1 on error.
        /// </summary>
        public int Assign(int iObjectId, string sType, int iTeamId, int iObjectTypeId, int iPurpose, int i2, int i3, int iShortCut, int i5, DataSet oDsUsers, string sRouteMsg, int iMail, ref string rsErr, bool bGuided)
        {
            try
            {
                Tools t = T;
                int iRun = 0;
                string s = TypeCode(sType);
                t.InTransaction(delegate
                {
                    if (t.ScalarInt("SELECT COUNT(*) FROM WF_RUN WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = @p1 AND COALESCE(STATUS,0) = 0", iObjectId, s) > 0)
                        throw new Exception("A workflow is already assigned to this object.");
                    iRun = t.ScalarInt("SELECT COALESCE(MAX(RUN_ID),0) + 1 FROM WF_RUN");
                    DataTable dtStages = t.Query("SELECT STAGE_ID, COALESCE(STAGE_SEQ, STAGE_ID) AS STAGE_SEQ FROM WF_TEAM_STAGE_DET WHERE WF_TEAM_ID = @p0 ORDER BY 2", iTeamId);
                    int iFirst = dtStages.Rows.Count > 0 ? PlatformSql.ToInt(dtStages.Rows[0]["STAGE_ID"]) : 1;
                    t.Exec("INSERT INTO WF_RUN (RUN_ID, WF_TEAM_ID, OBJECT_ID, OBJECT_TYPE, CURRENT_STAGE_ID, STATUS, PURPOSE, IS_GUIDED, ROUTE_MSG, MAIL_REQUIRED, STARTED_BY, STARTED_ON) " +
                           "VALUES (@p0, @p1, @p2, @p3, @p4, 0, @p5, @p6, @p7, @p8, @p9, now())",
                           iRun, iTeamId, iObjectId, s, iFirst, iPurpose, (bGuided || oDsUsers == null) ? 1 : 0, sRouteMsg ?? "", iMail, PlatformSql.Login(t));
                    if (oDsUsers != null && oDsUsers.Tables.Count > 0 && oDsUsers.Tables[0].Columns.Contains("LOGIN_NAME"))
                    {
                        foreach (DataRow u in oDsUsers.Tables[0].Rows)
                            t.Exec("INSERT INTO WF_RUN_STAGE_RES_LIST_PRES (RUN_ID, STAGE_ID, STAGE_SEQ, OBJECT_ID, OBJECT_TYPE, LOGIN_NAME, STATUS) VALUES (@p0, @p1, 1, @p2, @p3, @p4, 0)",
                                   iRun, iFirst, iObjectId, s, u["LOGIN_NAME"].ToString());
                    }
                    else
                    {
                        t.Exec("INSERT INTO WF_RUN_STAGE_RES_LIST_PRES (RUN_ID, STAGE_ID, STAGE_SEQ, OBJECT_ID, OBJECT_TYPE, LOGIN_NAME, STATUS) " +
                               "SELECT @p0, S.STAGE_ID, COALESCE(S.STAGE_SEQ, S.STAGE_ID), @p2, @p3, U.LOGIN_NAME, 0 FROM WF_TEAM_STAGE_DET S JOIN WF_TEAM_STAGE_USERS U ON U.WF_TEAM_ID = S.WF_TEAM_ID AND U.STAGE_ID = S.STAGE_ID WHERE S.WF_TEAM_ID = @p1",
                               iRun, iTeamId, iObjectId, s);
                    }
                    if (t.ScalarInt("SELECT COUNT(*) FROM WF_RUN_STAGE_RES_LIST_PRES WHERE RUN_ID = @p0", iRun) == 0)
                        t.Exec("INSERT INTO WF_RUN_STAGE_RES_LIST_PRES (RUN_ID, STAGE_ID, STAGE_SEQ, OBJECT_ID, OBJECT_TYPE, LOGIN_NAME, STATUS) VALUES (@p0, @p1, 1, @p2, @p3, @p4, 0)",
                               iRun, iFirst, iObjectId, s, PlatformSql.Login(t));
                });
                return 1;
            }
            catch (Exception ex) { return Fail(ex, ref rsErr, "Assign"); }
        }

        /// <summary>Moves the run on to its next stage, or finishes it after the last one. 1 when moved, 2 when finished.</summary>
        internal int Route(int iRunId, ref string rsErr)
        {
            try
            {
                DataTable dt = T.Query("SELECT CURRENT_STAGE_ID FROM WF_RUN WHERE RUN_ID = @p0", iRunId);
                if (dt.Rows.Count == 0) { rsErr = "The workflow no longer exists."; return -1; }
                int iCur = PlatformSql.ToInt(dt.Rows[0][0]);
                int iSeq = T.ScalarInt("SELECT COALESCE(MAX(STAGE_SEQ),0) FROM WF_RUN_STAGE_RES_LIST_PRES WHERE RUN_ID = @p0 AND STAGE_ID = @p1", iRunId, iCur);
                T.Exec("UPDATE WF_RUN_STAGE_RES_LIST_PRES SET STATUS = 1 WHERE RUN_ID = @p0 AND STAGE_ID = @p1", iRunId, iCur);
                object oNext = T.Scalar("SELECT STAGE_ID FROM WF_RUN_STAGE_RES_LIST_PRES WHERE RUN_ID = @p0 AND STAGE_SEQ > @p1 ORDER BY STAGE_SEQ LIMIT 1", iRunId, iSeq);
                if (oNext == null)
                {
                    T.Exec("UPDATE WF_RUN SET STATUS = 1, FINISHED_ON = now() WHERE RUN_ID = @p0", iRunId);
                    return 2;
                }
                T.Exec("UPDATE WF_RUN SET CURRENT_STAGE_ID = @p1 WHERE RUN_ID = @p0", iRunId, Convert.ToInt32(oNext));
                return 1;
            }
            catch (Exception ex) { return Fail(ex, ref rsErr, "Route"); }
        }

        /// <summary>Lets the user replace the users of the current stage of the object's workflow. 1 when changed, 0 when cancelled, -1 on error.</summary>
        public int ShowReassignResources(string sLogin, int iObjectId, int iGenoKey, Enumerators.ObjectType eType, ref string rsErr)
        {
            try
            {
                DataRow r = ActiveRun(iObjectId, "BOM");
                if (r == null) { rsErr = "No workflow is assigned to this BOM."; return -1; }
                DataSet dsUsers = new DataSet();
                Tools t = T;
                using (frmSelectUsersList f = new frmSelectUsersList(t, "Reassign users of the current stage"))
                {
                    if (f.ShowDialog() != System.Windows.Forms.DialogResult.OK || f.SelectedLogins.Count == 0) return 0;
                    t.InTransaction(delegate
                    {
                        int iSeq = t.ScalarInt("SELECT COALESCE(MAX(STAGE_SEQ),1) FROM WF_RUN_STAGE_RES_LIST_PRES WHERE RUN_ID = @p0 AND STAGE_ID = @p1", r["RUN_ID"], r["CURRENT_STAGE_ID"]);
                        t.Exec("DELETE FROM WF_RUN_STAGE_RES_LIST_PRES WHERE RUN_ID = @p0 AND STAGE_ID = @p1", r["RUN_ID"], r["CURRENT_STAGE_ID"]);
                        foreach (string u in f.SelectedLogins)
                            t.Exec("INSERT INTO WF_RUN_STAGE_RES_LIST_PRES (RUN_ID, STAGE_ID, STAGE_SEQ, OBJECT_ID, OBJECT_TYPE, LOGIN_NAME, STATUS) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, 0)",
                                   r["RUN_ID"], r["CURRENT_STAGE_ID"], iSeq, iObjectId, "BOM", u);
                    });
                }
                return 1;
            }
            catch (Exception ex) { return Fail(ex, ref rsErr, "ShowReassignResources"); }
        }

        public int BeginTrans(ref bool rbStarted, ref string rsErr)
        {
            rbStarted = false;
            if (PlatformSql.TransactionOpen) return 1;
            int i = T.DBTransaction("B", ref rsErr);
            rbStarted = bOwnTransaction = i == 1;
            return i;
        }

        public int Commit(ref bool rbStarted, ref string rsErr)
        {
            if (!bOwnTransaction || !PlatformSql.TransactionOpen) { rbStarted = false; return 1; }
            int i = T.DBTransaction("C", ref rsErr);
            bOwnTransaction = false;
            rbStarted = false;
            return i;
        }

        public int RollBack(ref bool rbStarted)
        {
            string s = string.Empty;
            if (!bOwnTransaction || !PlatformSql.TransactionOpen) { rbStarted = false; return 1; }
            int i = T.DBTransaction("R", ref s);
            bOwnTransaction = false;
            rbStarted = false;
            return i;
        }
    }
}

namespace Shared
{
    /// <summary>Forms of cWorkFlow calls that differ only in out/ref from the instance method (C# cannot overload on that).</summary>
    public static class cWorkFlowOutCalls
    {
        public static int HasWorkFlowIsGuidedWorkflow(this Workflow.cWorkFlow oWF, int iObjectId, string sType, out bool rbHasWF, out bool rbGuided, out int riWorkflowId, out string rsErr)
        {
            bool a = false, b = false; int i = 0; string s = string.Empty;
            int r = oWF.HasWorkFlowIsGuidedWorkflow(iObjectId, sType, ref a, ref b, ref i, ref s);
            rbHasWF = a; rbGuided = b; riWorkflowId = i; rsErr = s;
            return r;
        }
    }
}
