// Stand-in for the product's service gateway (Nucleus_GateWay: security, workflow operations, work breakdown).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;
using Shared;

namespace Nucleus_GateWay
{
    /// <summary>Rights through the gateway: like WSecurity, a user in USER_MSTR who is not disabled has the right.</summary>
    public class cSecurity
    {
        private Tools oTools;

        public cSecurity(ref Tools roTools) { oTools = roTools; }

        /// <summary>Success with reAccess ViewRights when the user may act; Failure with reAccess NONE and the reason otherwise.</summary>
        public NucleusEnumerators.ReturnCode_Nucleus CheckSecurity<TRight>(int iObjectId, NucleusEnumerators.Nucleus_Objects eObject, TRight eRight, string sLogin, ref NucleusEnumerators.SecurityAccess reAccess, ref string rsErr)
        {
            bool b = WSecurity.CSecurity.UserActive(PlatformSql.Default(oTools), sLogin, ref rsErr);
            reAccess = b ? NucleusEnumerators.SecurityAccess.ViewRights : NucleusEnumerators.SecurityAccess.NONE;
            return b ? NucleusEnumerators.ReturnCode_Nucleus.Success : NucleusEnumerators.ReturnCode_Nucleus.Failure;
        }
    }

    /// <summary>Workflow operations through the gateway (INPUT_MAIN rows: PROCESS_ID, RUN_ID, ROUTING_ID, ROUTING_SUB_ID, ROUTING_COMMENTS).</summary>
    public class cWorkFlow
    {
        private Tools oTools;

        public cWorkFlow(ref Tools roTools) { oTools = roTools; }

        public NucleusEnumerators.ReturnCode_Nucleus GetSchema(NucleusEnumerators.WorkFlow.Operations eOperation, ref DataSet roDs, ref string[] rsErrors)
        {
            roDs = new DataSet("WORKFLOW");
            DataTable dt = roDs.Tables.Add("INPUT_MAIN");
            dt.Columns.Add("PROCESS_ID", typeof(int)); dt.Columns.Add("RUN_ID", typeof(int)); dt.Columns.Add("ROUTING_ID", typeof(int));
            dt.Columns.Add("ROUTING_SUB_ID", typeof(int)); dt.Columns.Add("ROUTING_COMMENTS", typeof(string));
            return NucleusEnumerators.ReturnCode_Nucleus.Success;
        }

        /// <summary>Closes the current stage of each run given (it moves on, or finishes after its last stage); errors go to rsErrors.</summary>
        public NucleusEnumerators.ReturnCode_Nucleus ValidateWFProcess(NucleusEnumerators.WorkFlow.Operations eOperation, ref DataSet roDs, ref string[] rsErrors)
        {
            List<string> l = new List<string>();
            try
            {
                Tools t = PlatformSql.Default(oTools);
                Workflow.cWorkFlow w = new Workflow.cWorkFlow(ref t);
                foreach (DataRow r in roDs.Tables["INPUT_MAIN"].Rows)
                {
                    int iRun = PlatformSql.ToInt(r["RUN_ID"]);
                    if (t.ScalarInt("SELECT COUNT(*) FROM WF_RUN WHERE RUN_ID = @p0 AND COALESCE(STATUS,0) = 0", iRun) == 0) { l.Add("<E>The workflow " + iRun + " is not running.</E>"); continue; }
                    if (r["ROUTING_ID"] != DBNull.Value && t.ScalarInt("SELECT COALESCE(CURRENT_STAGE_ID,0) FROM WF_RUN WHERE RUN_ID = @p0", iRun) != PlatformSql.ToInt(r["ROUTING_ID"]))
                    { l.Add("<E>The workflow " + iRun + " is no longer in that stage.</E>"); continue; }
                    string s = string.Empty;
                    if (w.Route(iRun, ref s) < 0) l.Add("<E>" + s + "</E>");
                    else t.Exec("UPDATE WF_RUN SET REMARKS = @p1 WHERE RUN_ID = @p0", iRun, r["ROUTING_COMMENTS"].ToString());
                }
            }
            catch (Exception ex) { l.Add("<E>" + ex.Message + "</E>"); }
            rsErrors = l.ToArray();
            return l.Count == 0 ? NucleusEnumerators.ReturnCode_Nucleus.Success : NucleusEnumerators.ReturnCode_Nucleus.Failed;
        }

        /// <summary>The text of a gateway message without its tags ("&lt;E&gt;text&lt;/E&gt;" gives "text").</summary>
        public string RemoveMessageTag(string sMessage)
        {
            return Regex.Replace(sMessage ?? string.Empty, "<[^>]*>", string.Empty).Trim();
        }
    }

    /// <summary>Work breakdown: tasks linked to objects.</summary>
    public class cWorkBreakdownStructure
    {
        private Tools oTools;

        public cWorkBreakdownStructure(ref Tools roTools) { oTools = roTools; }

        /// <summary>Marks the tasks linked to the object as updated now (WBS_TASK_LINK.UPDATED_ON).</summary>
        public NucleusEnumerators.ReturnCode_Nucleus UpdateRelatedTaskDetails(int iObjectId, NucleusEnumerators.Nucleus_Objects eObject, ref string rsErr)
        {
            try
            {
                PlatformSql.Default(oTools).Exec("UPDATE WBS_TASK_LINK SET UPDATED_ON = now() WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = @p1", iObjectId, eObject == NucleusEnumerators.Nucleus_Objects.BOM ? "BOM" : eObject.ToString().ToUpperInvariant());
                return NucleusEnumerators.ReturnCode_Nucleus.Success;
            }
            catch (Exception ex) { rsErr = ex.Message; return NucleusEnumerators.ReturnCode_Nucleus.Failed; }
        }
    }
}
