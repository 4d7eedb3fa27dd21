// Stand-in for the product's Utilities dialogs (help grid, input box, personal folders, user selection, message details), small Windows Forms.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Shared;

namespace Utilities
{
    /// <summary>Shows the first table of a DataSet in a read-only grid.</summary>
    public class frmHelpGrid : Form
    {
        private DataGridView grdHelp = UiKit.Grid(false);

        public frmHelpGrid(string sCaption, DataSet oDs, string sKeyColumn)
        {
            Button btnOK, btnCancel;
            UiKit.Dialog(this, sCaption, 640, 360, out btnOK, out btnCancel);
            btnCancel.Visible = false;
            btnOK.DialogResult = DialogResult.OK;
            grdHelp.Name = "grdHelp";
            Controls.Add(grdHelp);
            if (oDs != null && oDs.Tables.Count > 0)
            {
                grdHelp.DataSource = oDs.Tables[0];
                grdHelp.DataBindingComplete += delegate
                {
                    if (!string.IsNullOrEmpty(sKeyColumn) && grdHelp.Columns.Contains(sKeyColumn)) grdHelp.Columns[sKeyColumn].Visible = false;
                };
            }
        }
    }

    /// <summary>Asks for one line of text (PropInputText); with bMandatory OK needs a text.</summary>
    public class frmInputBox : Form
    {
        public Label lblPrompt = new Label();
        private TextBox txtInput = new TextBox();
        private bool bMandatory;

        /// <summary>The text entered; empty when cancelled.</summary>
        public string PropInputText { get; private set; }

        public frmInputBox(ref Tools roTools, bool bMandatory)
        {
            this.bMandatory = bMandatory;
            PropInputText = string.Empty;
            Button btnOK, btnCancel;
            UiKit.Dialog(this, "Input", 380, 110, out btnOK, out btnCancel);
            lblPrompt.Dock = DockStyle.Top; lblPrompt.Height = 24; lblPrompt.Name = "lblPrompt";
            txtInput.Dock = DockStyle.Top; txtInput.Name = "txtInput";
            Controls.Add(txtInput);
            Controls.Add(lblPrompt);
            btnOK.Click += delegate
            {
                if (this.bMandatory && txtInput.Text.Trim().Length == 0) { MessageBox.Show("Enter a value.", Text); return; }
                PropInputText = txtInput.Text.Trim();
                DialogResult = DialogResult.OK;
            };
        }
    }

    /// <summary>
    /// The user's personal folders of a type. Called to send objects (the rows given, OBJECT_ID) the picked folder gets them
    /// (EXPLORER_PF_SEND_TO); otherwise the picked folder is returned (iFolderID, sFolderName, sParentFolderName).
    /// </summary>
    public class frmPersonalFolderList : Form
    {
        private Tools oTools;
        private DataTable dtObjects;
        private DataGridView grdFolders = UiKit.Grid(false);

        public bool bWindowCallForSendToPersonalFolder { get; set; }
        public bool bPersonalFolderButton { get; set; }
        public int getFolderType { get; set; }
        public int iFolderID { get; private set; }
        public string sFolderName { get; private set; }
        public string sParentFolderName { get; private set; }

        public frmPersonalFolderList(ref Tools roTools) : this(ref roTools, null) { }

        public frmPersonalFolderList(ref Tools roTools, DataTable dtObjects)
        {
            oTools = PlatformSql.Default(roTools);
            this.dtObjects = dtObjects;
            sFolderName = string.Empty;
            sParentFolderName = string.Empty;
            Button btnOK, btnCancel;
            UiKit.Dialog(this, "Personal Folders", 420, 320, out btnOK, out btnCancel);
            grdFolders.Name = "grdFolders";
            Controls.Add(grdFolders);
            btnOK.Click += delegate { Pick(); };
        }

        /// <summary>The user's folders of getFolderType (FOLDER_ID, FOLDER_NAME, PARENT_FOLDER_NAME). 1 when read.</summary>
        public int GetPFolderList(ref DataSet roDs, ref string rsErr)
        {
            try
            {
                roDs = oTools.QuerySet("SELECT F.FOLDER_ID, F.FOLDER_NAME, P.FOLDER_NAME AS PARENT_FOLDER_NAME FROM PERSONAL_FOLDER F LEFT JOIN PERSONAL_FOLDER P ON P.FOLDER_ID = F.PARENT_FOLDER_ID " +
                    "WHERE COALESCE(F.OBJECT_TYPE, @p0) = @p0 AND (F.CREATED_USER_ID IS NULL OR F.CREATED_USER_ID = dbo.FNGETUSERID(@p1)) ORDER BY F.FOLDER_NAME", getFolderType, PlatformSql.Login(oTools));
                grdFolders.DataSource = roDs.Tables[0];
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        private void Pick()
        {
            DataTable dt = UiKit.Selected(grdFolders);
            if (dt == null || dt.Rows.Count == 0) { MessageBox.Show("Select a folder.", oTools.ApplicationName); return; }
            DataRow r = dt.Rows[0];
            iFolderID = PlatformSql.ToInt(r["FOLDER_ID"]);
            sFolderName = r["FOLDER_NAME"].ToString();
            sParentFolderName = r["PARENT_FOLDER_NAME"].ToString().Length > 0 ? r["PARENT_FOLDER_NAME"] + "\\" + sFolderName : sFolderName;
            if (bWindowCallForSendToPersonalFolder && dtObjects != null)
            {
                Tools t = oTools;
                int n = 0;
                t.InTransaction(delegate
                {
                    foreach (DataRow o in dtObjects.Rows)
                        n += t.Exec("INSERT INTO EXPLORER_PF_SEND_TO (FOLDER_ID, FOLDER_TYPE, OBJECT_ID) SELECT @p0, @p1, @p2 WHERE NOT EXISTS (SELECT 1 FROM EXPLORER_PF_SEND_TO WHERE FOLDER_ID = @p0 AND FOLDER_TYPE = @p1 AND OBJECT_ID = @p2)",
                                    iFolderID, getFolderType, PlatformSql.ToInt(o["OBJECT_ID"]));
                });
                MessageBox.Show(n + " object(s) sent to the folder " + sFolderName + ".", oTools.ApplicationName);
            }
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// Picks the users a mail goes to (USER_MSTR, preselected from the DataSet given). PropoDsUsers holds the chosen users
    /// (LOGIN_NAME, USER_NAME, MAIL_ID); IDoNotShowMessage is 1 when the user asked not to be asked again.
    /// </summary>
    public class frmSelectUsers : Form
    {
        private Tools oTools;
        private DataGridView grdUsers = UiKit.Grid(true);
        private CheckBox chkDoNotShow = new CheckBox();
        private TextBox txtMessage = new TextBox();

        public bool BShowMailConfigure { get; set; }
        public int IForDocUpdationMail { get; set; }
        public int IObjectId { get; set; }
        public string SObjectType { get; set; }
        public bool BOKButtonClicked { get; private set; }
        public DataSet PropoDsUsers { get; private set; }
        public int IDoNotShowMessage { get { return chkDoNotShow.Checked ? 1 : 0; } }
        internal string sSubject;
        internal string sMessage { get { return txtMessage.Text; } }

        public frmSelectUsers(ref Tools roTools, ref DataSet roDsSelected, string sSubject, string sMessage, NucleusEnumerators.Nucleus_Objects eObject)
        {
            oTools = PlatformSql.Default(roTools);
            this.sSubject = sSubject;
            Button btnOK, btnCancel;
            UiKit.Dialog(this, "Select Users", 480, 380, out btnOK, out btnCancel);
            chkDoNotShow.Text = "Do not show this again"; chkDoNotShow.Dock = DockStyle.Bottom; chkDoNotShow.Name = "chkDoNotShow";
            txtMessage.Multiline = true; txtMessage.Height = 60; txtMessage.Dock = DockStyle.Bottom; txtMessage.Text = sMessage ?? ""; txtMessage.Name = "txtMessage";
            grdUsers.Name = "grdUsers";
            Controls.Add(grdUsers);
            Controls.Add(UiKit.Caption("Subject: " + sSubject));
            Controls.Add(txtMessage);
            Controls.Add(chkDoNotShow);
            DataTable dt = oTools.Query("SELECT LOGIN_NAME, USER_NAME, MAIL_ID FROM USER_MSTR WHERE COALESCE(USERDISABLED,0) = 0 ORDER BY LOGIN_NAME");
            grdUsers.DataSource = dt;
            DataSet dsPre = roDsSelected;
            grdUsers.DataBindingComplete += delegate
            {
                if (dsPre == null || dsPre.Tables.Count == 0 || !dsPre.Tables[0].Columns.Contains("LOGIN_NAME")) return;
                HashSet<string> h = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                foreach (DataRow r in dsPre.Tables[0].Rows) h.Add(r["LOGIN_NAME"].ToString());
                foreach (DataGridViewRow g in grdUsers.Rows) g.Selected = h.Contains(g.Cells["LOGIN_NAME"].Value.ToString());
            };
            btnOK.Click += delegate
            {
                DataTable sel = UiKit.Selected(grdUsers) ?? dt.Clone();
                sel.Columns.Add("_W_SEARCH_RESULT_ID", typeof(string));
                sel.Columns.Add("_W_SEARCH_RESULT_SEL", typeof(int));
                int i = 1;
                foreach (DataRow r in sel.Rows) { r["_W_SEARCH_RESULT_ID"] = (i++).ToString(); r["_W_SEARCH_RESULT_SEL"] = 1; }
                sel.AcceptChanges();
                PropoDsUsers = new DataSet();
                PropoDsUsers.Tables.Add(sel);
                BOKButtonClicked = true;
                DialogResult = DialogResult.OK;
            };
        }
    }

    /// <summary>A message with details (a DataSet shown as a grid); DialogResult is "OK" or "CANCEL" as text.</summary>
    public class frmMessageDetails : Form
    {
        private Label lblMessage = new Label();
        private TextBox txtDetails = new TextBox();
        private DataGridView grdDetails = UiKit.Grid(false);
        private string msResult = "CANCEL";

        public string sShowMessage { get { return lblMessage.Text; } set { lblMessage.Text = value; } }
        public string sDetailedMsg { get { return txtDetails.Text; } set { txtDetails.Text = value; txtDetails.Visible = !string.IsNullOrEmpty(value); } }
        public string UIFrom { get; set; }
        public DataSet oDsDetails { set { grdDetails.DataSource = value != null && value.Tables.Count > 0 ? value.Tables[0] : null; } }
        public new string DialogResult { get { return msResult; } }

        public frmMessageDetails(MessageBoxIcon eIcon, ref Tools roTools)
        {
            Button btnOK, btnCancel;
            UiKit.Dialog(this, PlatformSql.Default(roTools).ApplicationName, 560, 360, out btnOK, out btnCancel);
            btnCancel.Visible = eIcon == MessageBoxIcon.Question;
            lblMessage.Dock = DockStyle.Top; lblMessage.Height = 40; lblMessage.Name = "lblMessage";
            txtDetails.Dock = DockStyle.Top; txtDetails.Multiline = true; txtDetails.Height = 60; txtDetails.ReadOnly = true; txtDetails.Visible = false;
            Controls.Add(grdDetails);
            Controls.Add(txtDetails);
            Controls.Add(lblMessage);
            btnOK.Click += delegate { msResult = "OK"; base.DialogResult = System.Windows.Forms.DialogResult.OK; };
            btnCancel.Click += delegate { msResult = "CANCEL"; };
        }
    }
}

namespace Utilities
{
    /// <summary>Picks one row of a table; oSelected is the key column's value of the chosen row.</summary>
    public class frmHelpGridPick : System.Windows.Forms.Form
    {
        private System.Windows.Forms.DataGridView grd = UiKit.Grid(false);
        public object oSelected;

        public frmHelpGridPick(string sCaption, System.Data.DataTable dt, string sKey, object oDefault)
        {
            System.Windows.Forms.Button btnOK, btnCancel;
            UiKit.Dialog(this, sCaption, 480, 320, out btnOK, out btnCancel);
            Controls.Add(grd);
            grd.DataSource = dt;
            oSelected = oDefault;
            btnOK.Click += delegate
            {
                System.Data.DataTable s = UiKit.Selected(grd);
                if (s != null && s.Rows.Count > 0) oSelected = s.Rows[0][sKey];
                DialogResult = System.Windows.Forms.DialogResult.OK;
            };
        }
    }
}
