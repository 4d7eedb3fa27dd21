// Stand-in for the product's document dialogs (details, bulk update, multiple check-in/out, bulk attach, print request), small Windows Forms.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Shared;
using Utilities;

namespace Document
{
    /// <summary>Properties of one document; the description can be changed and the file viewed.</summary>
    internal class frmDocumentDetails : Form
    {
        private Tools oTools;
        private int iDocId;
        private TextBox txtDesc = new TextBox();
        private DataGridView grdProps = UiKit.Grid(false);
        internal bool bSaved;

        internal frmDocumentDetails(Tools t, int iDoc, int iTab)
        {
            oTools = t; iDocId = iDoc;
            Button btnSave, btnClose;
            string[] sTabs = { "", "Specification files", "Attachments", "Comment files", "Markups", "Squad-check comments", "Client comments" };
            FlowLayoutPanel p = UiKit.Dialog(this, "Document details" + (iTab > 0 && iTab < sTabs.Length ? " - " + sTabs[iTab] : ""), 520, 380, out btnSave, out btnClose);
            btnSave.Text = "Save"; btnClose.Text = "Close";
            Button btnView = new Button(); btnView.Text = "View"; btnView.Name = "btnView";
            p.Controls.Add(btnView);
            txtDesc.Dock = DockStyle.Top; txtDesc.Name = "txtDesc";
            Controls.Add(grdProps);
            Controls.Add(txtDesc);
            Controls.Add(UiKit.Caption("Description"));
            DataTable d = Vault.Doc(t, "DI.IDOC_ID = @p0", iDoc);
            DataTable dtProps = new DataTable();
            dtProps.Columns.Add("PROPERTY"); dtProps.Columns.Add("VALUE");
            if (d.Rows.Count > 0)
            {
                txtDesc.Text = d.Rows[0]["DOC_DESCRIPTION"].ToString();
                foreach (DataColumn c in d.Columns) dtProps.Rows.Add(c.ColumnName, d.Rows[0][c].ToString());
            }
            if (iTab == 2) foreach (DataRow r in t.Query("SELECT A.FILE_ID, F.ORIGINAL_F_NAME FROM DOC_ATTACHMENTS A JOIN FILE_INDEX F ON F.FILE_ID = A.FILE_ID WHERE A.IDOC_ID = @p0", iDoc).Rows)
                    dtProps.Rows.Add("Attachment", r["ORIGINAL_F_NAME"].ToString());
            if (iTab == 4) foreach (DataRow r in t.Query("SELECT REQUEST_TYPE, REQUESTED_BY, REQUESTED_ON FROM APP_REQUESTS WHERE IDOC_ID = @p0 ORDER BY REQUEST_ID", iDoc).Rows)
                    dtProps.Rows.Add(r["REQUEST_TYPE"].ToString(), r["REQUESTED_BY"] + " " + r["REQUESTED_ON"]);
            grdProps.DataSource = dtProps;
            btnSave.Click += delegate
            {
                oTools.Exec("UPDATE DOC_INFO SET DOC_DESCRIPTION = @p1, LAST_EDITED_BY = @p2, LAST_EDITED_ON = now() WHERE IDOC_ID = @p0", iDocId, txtDesc.Text, PlatformSql.Login(oTools));
                bSaved = true;
                DialogResult = DialogResult.OK;
            };
            btnView.Click += delegate
            {
                Tools tt = oTools; string s = string.Empty;
                if (new DocumentTools(ref tt).View(iDocId, ref s, -1, -1) != 1) MessageBox.Show(s, oTools.ApplicationName);
                else MessageBox.Show("The view request was sent.", oTools.ApplicationName);
            };
        }
    }

    /// <summary>Changes the description and status of several documents at once.</summary>
    public class frmBulkDocumentUpdate : Form
    {
        private Tools oTools;
        private List<int> mlDocIds = new List<int>();
        private DataGridView grdDocs = UiKit.Grid(true);
        private TextBox txtDesc = new TextBox();
        private ComboBox cboStatus = new ComboBox();

        public List<int> DocIDList
        {
            get { return mlDocIds; }
            set { mlDocIds = value ?? new List<int>(); Fill(); }
        }

        public frmBulkDocumentUpdate(ref Tools roTools)
        {
            oTools = PlatformSql.Default(roTools);
            Button btnOK, btnCancel;
            UiKit.Dialog(this, "Bulk document update", 560, 380, out btnOK, out btnCancel);
            btnOK.Text = "Update";
            txtDesc.Dock = DockStyle.Top; txtDesc.Name = "txtDesc";
            cboStatus.Dock = DockStyle.Top; cboStatus.DropDownStyle = ComboBoxStyle.DropDownList; cboStatus.Name = "cboStatus";
            Controls.Add(grdDocs);
            Controls.Add(cboStatus); Controls.Add(UiKit.Caption("New status (leave as is to keep)"));
            Controls.Add(txtDesc); Controls.Add(UiKit.Caption("New description (empty to keep)"));
            DataTable dtStatus = oTools.Query("SELECT -1 AS DOC_STATUS_ID, '(keep)' AS DOC_STATUS_DESC UNION ALL SELECT DOC_STATUS_ID, DOC_STATUS_DESC FROM DOC_STATUS_MSTR ORDER BY 1");
            cboStatus.DataSource = dtStatus; cboStatus.DisplayMember = "DOC_STATUS_DESC"; cboStatus.ValueMember = "DOC_STATUS_ID";
            btnOK.Click += delegate { Apply(); };
        }

        private void Fill()
        {
            grdDocs.DataSource = Vault.Doc(oTools, "DI.IDOC_ID = ANY(@p0)", (object)mlDocIds.ToArray());
        }

        private void Apply()
        {
            int iStatus = cboStatus.SelectedValue == null ? -1 : Convert.ToInt32(cboStatus.SelectedValue);
            Tools t = oTools;
            t.InTransaction(delegate
            {
                foreach (int i in mlDocIds)
                {
                    if (txtDesc.Text.Trim().Length > 0) t.Exec("UPDATE DOC_INFO SET DOC_DESCRIPTION = @p1 WHERE IDOC_ID = @p0", i, txtDesc.Text.Trim());
                    if (iStatus >= 0) t.Exec("UPDATE DOC_INFO SET DOC_STATUS = @p1 WHERE IDOC_ID = @p0", i, iStatus);
                    t.Exec("UPDATE DOC_INFO SET LAST_EDITED_BY = @p1, LAST_EDITED_ON = now() WHERE IDOC_ID = @p0", i, PlatformSql.Login(t));
                }
            });
            Fill();
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>Checks several documents in or out; miOperationStatus is 1 when all went through.</summary>
    public class frmMultipleCheckIn : Form
    {
        protected Tools oTools;
        protected List<int> mlDocIds;
        private DataGridView grdDocs = UiKit.Grid(false);
        protected bool bCheckOut;

        public int miOperationStatus { get; protected set; }

        public frmMultipleCheckIn(ref Tools roTools, ref List<int> rlDocIds) : this(ref roTools, ref rlDocIds, false) { }

        protected frmMultipleCheckIn(ref Tools roTools, ref List<int> rlDocIds, bool bOut)
        {
            oTools = PlatformSql.Default(roTools);
            mlDocIds = rlDocIds ?? new List<int>();
            bCheckOut = bOut;
            Button btnOK, btnCancel;
            UiKit.Dialog(this, bOut ? "Check out documents" : "Check in documents", 560, 340, out btnOK, out btnCancel);
            btnOK.Text = bOut ? "Check Out" : "Check In";
            Controls.Add(grdDocs);
            grdDocs.DataSource = Vault.Doc(oTools, "DI.IDOC_ID = ANY(@p0)", (object)mlDocIds.ToArray());
            btnOK.Click += delegate { Run(); };
        }

        private void Run()
        {
            Tools t = oTools;
            DocumentTools d = new DocumentTools(ref t);
            List<string> lErr = new List<string>();
            foreach (int i in mlDocIds)
            {
                DataSet ds = null; string s = string.Empty;
                int r = bCheckOut ? d.Checkout(i, ref ds, ref s) : d.Checkin(i, ref ds, ref s);
                if (r != 1) lErr.Add(i + ": " + s);
            }
            miOperationStatus = lErr.Count == 0 ? 1 : 0;
            if (lErr.Count > 0) MessageBox.Show(string.Join(Environment.NewLine, lErr.ToArray()), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            DialogResult = DialogResult.OK;
        }
    }

    public class frmMultipleCheckOut : frmMultipleCheckIn
    {
        public frmMultipleCheckOut(ref Tools roTools, ref List<int> rlDocIds) : base(ref roTools, ref rlDocIds, true) { }
    }

    /// <summary>Attaches one file to several documents (DOC_ATTACHMENTS).</summary>
    public class frmBulkAttachSpector : Form
    {
        private Tools oTools;
        private DataGridView grdDocs = UiKit.Grid(false);
        private DataTable dtDocs;

        public frmBulkAttachSpector(bool bReadOnly, ref Tools roTools, int iObjectType, int iMode, DataTable dtDocuments)
        {
            oTools = PlatformSql.Default(roTools);
            dtDocs = dtDocuments;
            Button btnOK, btnCancel;
            UiKit.Dialog(this, "Attach file to documents", 560, 340, out btnOK, out btnCancel);
            btnOK.Text = "Attach File..."; btnOK.Enabled = !bReadOnly;
            Controls.Add(grdDocs);
            grdDocs.DataSource = dtDocs;
            btnOK.Click += delegate { Attach(); };
        }

        private void Attach()
        {
            string sFile = frmPickFile.Ask("Attach file to documents");
            if (sFile != null)
            {
                Tools t = oTools;
                t.InTransaction(delegate
                {
                    int iFile = Vault.Store(t, sFile);
                    foreach (DataRow r in dtDocs.Rows)
                        t.Exec("INSERT INTO DOC_ATTACHMENTS (IDOC_ID, FILE_ID, ATTACHED_BY, ATTACHED_ON) VALUES (@p0, @p1, @p2, now())", PlatformSql.ToInt(r["IDOC_ID"]), iFile, PlatformSql.Login(t));
                });
                MessageBox.Show("The file was attached to " + dtDocs.Rows.Count + " documents.", oTools.ApplicationName);
                DialogResult = DialogResult.OK;
            }
        }
    }

    /// <summary>Number of copies and purpose of a print request (defaults from SYS_CONFIG).</summary>
    public class frmPrintRequest : Form
    {
        private NumericUpDown numCopies = new NumericUpDown();
        private ComboBox cboPurpose = new ComboBox();

        internal int iCopies { get { return (int)numCopies.Value; } }
        internal int iPurpose { get { return cboPurpose.SelectedValue == null ? 0 : Convert.ToInt32(cboPurpose.SelectedValue); } }

        public frmPrintRequest(ref Tools roTools)
        {
            Tools t = PlatformSql.Default(roTools);
            Button btnOK, btnCancel;
            UiKit.Dialog(this, "Print request", 320, 140, out btnOK, out btnCancel);
            numCopies.Minimum = 1; numCopies.Maximum = 999; numCopies.Dock = DockStyle.Top; numCopies.Name = "numCopies";
            cboPurpose.Dock = DockStyle.Top; cboPurpose.DropDownStyle = ComboBoxStyle.DropDownList; cboPurpose.Name = "cboPurpose";
            Controls.Add(cboPurpose); Controls.Add(UiKit.Caption("Purpose"));
            Controls.Add(numCopies); Controls.Add(UiKit.Caption("Copies"));
            DataTable dtP = t.Query("SELECT * FROM PRINT_PURPOSE_MSTR");
            if (dtP.Columns.Count > 1) { cboPurpose.DataSource = dtP; cboPurpose.ValueMember = dtP.Columns[0].ColumnName; cboPurpose.DisplayMember = dtP.Columns[1].ColumnName; }
            try
            {
                DataTable s = t.Query("SELECT PR_DEFAULT_COPIES, PR_DEFAULT_PURPOSE FROM SYS_CONFIG");
                if (s.Rows.Count > 0)
                {
                    numCopies.Value = Math.Max(1, PlatformSql.ToInt(s.Rows[0][0]));
                    if (s.Rows[0][1] != DBNull.Value && dtP.Columns.Count > 1) cboPurpose.SelectedValue = s.Rows[0][1];
                }
            }
            catch (Exception) { }
            btnOK.Click += delegate { DialogResult = DialogResult.OK; };
        }
    }
}

namespace Document
{
    /// <summary>Replaces the files of several documents: for each listed document the user picks the new file.</summary>
    public class frmMultipleReplace : Form
    {
        private Tools oTools;
        private List<int> mlDocIds;
        private DataGridView grdDocs = UiKit.Grid(false);

        public int miOperationStatus { get; private set; }

        public frmMultipleReplace(ref Tools roTools, ref List<int> rlDocIds)
        {
            oTools = PlatformSql.Default(roTools);
            mlDocIds = rlDocIds ?? new List<int>();
            Button btnOK, btnCancel;
            UiKit.Dialog(this, "Replace document files", 560, 340, out btnOK, out btnCancel);
            btnOK.Text = "Replace...";
            Controls.Add(grdDocs);
            grdDocs.DataSource = Vault.Doc(oTools, "DI.IDOC_ID = ANY(@p0)", (object)mlDocIds.ToArray());
            btnOK.Click += delegate
            {
                Tools t = oTools;
                DocumentTools d = new DocumentTools(ref t);
                int n = 0;
                foreach (int i in mlDocIds)
                {
                    DataSet ds = null; string s = string.Empty;
                    if (d.Replace_Doc(i, ref ds, ref s) == 1) n++;
                    else if (s.Length > 0) MessageBox.Show(s, oTools.ApplicationName);
                }
                miOperationStatus = n == mlDocIds.Count ? 1 : 0;
                DialogResult = DialogResult.OK;
            };
        }
    }
}
