// Stand-in for the product's workflow dialogs (Workflow.CommonSearch viewer, frmAssignWF), small Windows Forms over the WF_* tables.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Shared;
using Utilities;

namespace Workflow
{
    /// <summary>Opens the workflow of an object (or of the run named in a DataSet) in a viewer that can route it to its next stage.</summary>
    public class CommonSearch
    {
        private Tools oTools;

        public CommonSearch(ref Tools roTools) { oTools = roTools; }

        /// <summary>Viewer for the running workflow of an object. Returns 1 when it was shown and closed, 0 when the object has none, -1 on error.</summary>
        public int ShowWorkFlow(cWorkFlow.DefaultWorkflowTab eTab, int iObjectId, string sType, ref string rsErr)
        {
            try
            {
                object o = PlatformSql.Default(oTools).Scalar("SELECT RUN_ID FROM WF_RUN WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = @p1 ORDER BY COALESCE(STATUS,0), RUN_ID DESC LIMIT 1", iObjectId, cWorkFlow.TypeCode(sType));
                if (o == null) { rsErr = "No workflow is assigned to this object."; return 0; }
                Show(Convert.ToInt32(o), eTab.ToString(), ref rsErr);
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        public int ShowWorkFlow(cWorkFlow.DefaultWorkflowTab eTab, DataSet oDs, ref string rsErr)
        {
            return ShowWorkFlow(eTab, oDs, cWorkFlow.SendUIOption.Normal, ref rsErr);
        }

        public int ShowWorkFlow(cWorkFlow.DefaultWorkflowTab eTab, DataSet oDs, cWorkFlow.SendUIOption eOption, ref string rsErr)
        {
            try
            {
                if (oDs == null || oDs.Tables.Count == 0 || oDs.Tables[0].Rows.Count == 0) { rsErr = "No workflow was given."; return -1; }
                DataTable dt = oDs.Tables[0];
                if (dt.Columns.Contains("RUN_ID")) return Show(PlatformSql.ToInt(dt.Rows[0]["RUN_ID"]), eTab + (eOption == cWorkFlow.SendUIOption.WFHISTORY ? " (history)" : ""), ref rsErr);
                if (dt.Columns.Contains("OBJECT_ID") && dt.Columns.Contains("OBJECT_TYPE"))
                    return ShowWorkFlow(eTab, PlatformSql.ToInt(dt.Rows[0]["OBJECT_ID"]), dt.Rows[0]["OBJECT_TYPE"].ToString(), ref rsErr);
                rsErr = "The workflow entry has no run id.";
                return -1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        private int Show(int iRunId, string sTab, ref string rsErr)
        {
            Tools t = PlatformSql.Default(oTools);
            using (frmWorkflowViewer f = new frmWorkflowViewer(t, iRunId, sTab))
            {
                f.ShowDialog();
                rsErr = f.sErr;
                return f.iResult;
            }
        }
    }

    internal class frmWorkflowViewer : Form
    {
        private Tools oTools;
        private int iRunId;
        private DataGridView grdStages = UiKit.Grid(false);
        private Label lblInfo = UiKit.Caption("");
        internal int iResult;
        internal string sErr = string.Empty;

        internal frmWorkflowViewer(Tools t, int iRun, string sTab)
        {
            oTools = t; iRunId = iRun;
            Button btnRoute, btnClose;
            FlowLayoutPanel p = UiKit.Dialog(this, "Workflow - " + sTab, 620, 360, out btnRoute, out btnClose);
            btnRoute.Text = "Route"; btnRoute.Name = "btnRoute"; btnClose.Text = "Close";
            AcceptButton = null;
            Controls.Add(grdStages);
            Controls.Add(lblInfo);
            btnRoute.Click += delegate
            {
                string s = string.Empty;
                Tools tt = oTools;
                cWorkFlow w = new cWorkFlow(ref tt);
                int i = w.Route(iRunId, ref s);
                if (i < 0) { sErr = s; MessageBox.Show(s, oTools.ApplicationName); return; }
                iResult = 1;
                Fill();
            };
            Fill();
        }

        private void Fill()
        {
            DataTable r = oTools.Query("SELECT R.*, T.WF_TEAM_NAME FROM WF_RUN R LEFT JOIN WF_TEAM_MST T ON T.WF_TEAM_ID = R.WF_TEAM_ID WHERE R.RUN_ID = @p0", iRunId);
            if (r.Rows.Count > 0)
                lblInfo.Text = "Workflow " + r.Rows[0]["WF_TEAM_NAME"] + " on " + r.Rows[0]["OBJECT_TYPE"] + " " + r.Rows[0]["OBJECT_ID"] +
                               (PlatformSql.ToInt(r.Rows[0]["STATUS"]) == 1 ? " - finished" : " - current stage " + r.Rows[0]["CURRENT_STAGE_ID"]);
            grdStages.DataSource = oTools.Query("SELECT STAGE_SEQ, STAGE_ID, LOGIN_NAME, CASE STATUS WHEN 1 THEN 'Done' ELSE 'Open' END AS STATE FROM WF_RUN_STAGE_RES_LIST_PRES WHERE RUN_ID = @p0 ORDER BY STAGE_SEQ, LOGIN_NAME", iRunId);
        }
    }

    /// <summary>Picks users of USER_MSTR (not disabled).</summary>
    internal class frmSelectUsersList : Form
    {
        private DataGridView grdUsers = UiKit.Grid(true);
        internal List<string> SelectedLogins = new List<string>();
        internal DataTable SelectedRows;

        internal frmSelectUsersList(Tools t, string sTitle)
        {
            Button btnOK, btnCancel;
            UiKit.Dialog(this, sTitle, 420, 320, out btnOK, out btnCancel);
            Controls.Add(grdUsers);
            grdUsers.DataSource = t.Query("SELECT LOGIN_NAME, USER_NAME, MAIL_ID FROM USER_MSTR WHERE COALESCE(USERDISABLED,0) = 0 ORDER BY LOGIN_NAME");
            btnOK.Click += delegate
            {
                SelectedRows = UiKit.Selected(grdUsers);
                if (SelectedRows != null) foreach (DataRow r in SelectedRows.Rows) SelectedLogins.Add(r["LOGIN_NAME"].ToString());
                DialogResult = DialogResult.OK;
            };
        }
    }

    /// <summary>Assign a workflow: pick a team (or ad hoc users with a route message), guided or not, with or without mail.</summary>
    public class frmAssignWF : Form
    {
        private Tools oTools;
        private int iObjectId;
        private string sObjectType;
        private ComboBox cboTeam = new ComboBox();
        private CheckBox chkGuided = new CheckBox();
        private CheckBox chkMail = new CheckBox();
        private TextBox txtRouteMsg = new TextBox();
        private DataGridView grdUsers = UiKit.Grid(true);

        public int ICallFrom { get; set; }
        public bool ShowWorkflowsWithExternalStages { get; set; }
        public bool bWFTeamAssigned { get; private set; }
        public bool bIsGuided { get; private set; }
        public int iMailRequred { get; private set; }
        public int viWFTeamID { get; private set; }
        public DataSet oDsMRUsers { get; private set; }
        public string sRouteMsg { get; private set; }

        public frmAssignWF(int iObjectId, int iObjectTypeId, string sObjectType, bool bFlag, ref Tools roTools)
        {
            oTools = PlatformSql.Default(roTools);
            this.iObjectId = iObjectId;
            this.sObjectType = sObjectType;
            sRouteMsg = string.Empty;
            Button btnOK, btnCancel;
            UiKit.Dialog(this, "Assign Workflow", 480, 400, out btnOK, out btnCancel);
            TableLayoutPanel tl = new TableLayoutPanel();
            tl.Dock = DockStyle.Top; tl.Height = 130; tl.ColumnCount = 2;
            tl.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120));
            tl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            cboTeam.DropDownStyle = ComboBoxStyle.DropDownList; cboTeam.Dock = DockStyle.Fill; cboTeam.Name = "cboTeam";
            chkGuided.Text = "Guided workflow (use the team's stages)"; chkGuided.Checked = true; chkGuided.AutoSize = true; chkGuided.Name = "chkGuided";
            chkMail.Text = "Send mail"; chkMail.AutoSize = true; chkMail.Name = "chkMail";
            txtRouteMsg.Dock = DockStyle.Fill; txtRouteMsg.Name = "txtRouteMsg";
            tl.Controls.Add(new Label { Text = "Workflow team", AutoSize = true }, 0, 0); tl.Controls.Add(cboTeam, 1, 0);
            tl.Controls.Add(chkGuided, 1, 1);
            tl.Controls.Add(chkMail, 1, 2);
            tl.Controls.Add(new Label { Text = "Route message", AutoSize = true }, 0, 3); tl.Controls.Add(txtRouteMsg, 1, 3);
            Controls.Add(grdUsers);
            Controls.Add(UiKit.Caption("Users (ad hoc routing)"));
            Controls.Add(tl);
            grdUsers.Dock = DockStyle.Fill;
            DataTable dtTeams = oTools.Query("SELECT WF_TEAM_ID, WF_TEAM_NAME FROM WF_TEAM_MST WHERE STATUS = 1 ORDER BY WF_TEAM_NAME");
            cboTeam.DataSource = dtTeams; cboTeam.DisplayMember = "WF_TEAM_NAME"; cboTeam.ValueMember = "WF_TEAM_ID";
            grdUsers.DataSource = oTools.Query("SELECT LOGIN_NAME, USER_NAME, MAIL_ID FROM USER_MSTR WHERE COALESCE(USERDISABLED,0) = 0 ORDER BY LOGIN_NAME");
            chkGuided.CheckedChanged += delegate { grdUsers.Enabled = !chkGuided.Checked; txtRouteMsg.Enabled = !chkGuided.Checked; };
            grdUsers.Enabled = false; txtRouteMsg.Enabled = false;
            btnOK.Click += delegate { Accept(); };
        }

        private void Accept()
        {
            bIsGuided = chkGuided.Checked;
            iMailRequred = chkMail.Checked ? 1 : 0;
            if (bIsGuided)
            {
                if (cboTeam.SelectedValue == null) { MessageBox.Show("Select a workflow team.", oTools.ApplicationName); return; }
                viWFTeamID = Convert.ToInt32(cboTeam.SelectedValue);
            }
            else
            {
                DataTable dt = UiKit.Selected(grdUsers);
                if (dt == null || dt.Rows.Count == 0) { MessageBox.Show("Select the users to route to.", oTools.ApplicationName); return; }
                oDsMRUsers = new DataSet();
                oDsMRUsers.Tables.Add(dt);
                sRouteMsg = txtRouteMsg.Text;
                viWFTeamID = 1;
            }
            bWFTeamAssigned = true;
            DialogResult = DialogResult.OK;
        }
    }
}
