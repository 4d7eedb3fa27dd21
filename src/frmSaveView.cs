/*
 * Lets the user save the explorer's current layout file under a view name for their own login. The
 * view type and the two candidate layout paths come in through the constructor. When the dialog
 * loads, it fills the name list with the views this login already has, so that one can be picked
 * and replaced. On Save, the layout file is added to the document store first, and the new file id
 * is then written to BOM_VIEWS: an existing row for the same name and login is updated after the
 * user confirms, otherwise a new row is bulk-copied in. SaveView returns 1 only after a save,
 * which closes the dialog with OK; any error thrown inside it is shown and logged by the click
 * handler.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Shared;
using WBizLogics;

namespace BOM
{
    /// <summary>
    /// Saves the current explorer layout (the XML file written by the explorer) as a named view
    /// in BOM_VIEWS: the file goes to the document store, the view row names it. A view of the
    /// same name and owner is replaced. Public views are offered to every user.
    /// </summary>
    public class frmSaveView : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shared by every call in this dialog: both queries, the update and the bulk copy, error
        /// logging, the application name in message boxes and the login name that keys each view.
        /// </summary>
        private Tools oTools;
        /// <summary>
        /// Written unchanged into the VIEW_TYPE column of the view row.
        /// </summary>
        private int iActiveView = 0;
        /// <summary>
        /// Preferred layout path; SaveView falls back to sCentralXml only when no file exists at
        /// this path.
        /// </summary>
        private string sLocalXml = string.Empty;
        private string sCentralXml = string.Empty;
        private frmBOMExplorerComprehensiveView oComprehensiveView;

        private System.Windows.Forms.Label lblViewName;
        private System.Windows.Forms.ComboBox cboViewName;
        private System.Windows.Forms.CheckBox chkPublic;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// Fields are set before InitializeComponent, so the Load and Save handlers wired there can
        /// read them.
        /// </summary>
        public frmSaveView(ref Tools roTools, int viActiveView, string vsLocalXml, string vsCentralXml, frmBOMExplorerComprehensiveView voComprehensiveView)
        {
            oTools = roTools;
            iActiveView = viActiveView;
            sLocalXml = vsLocalXml;
            sCentralXml = vsCentralXml;
            oComprehensiveView = voComprehensiveView;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblViewName = new System.Windows.Forms.Label();
            this.cboViewName = new System.Windows.Forms.ComboBox();
            this.chkPublic = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();

            this.lblViewName.Text = "View Name";
            this.lblViewName.Name = "lblViewName";
            this.lblViewName.SetBounds(10, 15, 80, 20);

            this.cboViewName.Name = "cboViewName";
            this.cboViewName.DropDownStyle = ComboBoxStyle.DropDown;
            this.cboViewName.MaxLength = 100;
            this.cboViewName.SetBounds(95, 12, 250, 22);

            this.chkPublic.Text = "Public (available to all users)";
            this.chkPublic.Name = "chkPublic";
            this.chkPublic.SetBounds(95, 42, 250, 22);

            this.btnSave.Text = "Save";
            this.btnSave.Name = "btnSave";
            this.btnSave.SetBounds(189, 76, 75, 26);
            this.btnSave.Click += new EventHandler(this.btnSave_Click);

            this.btnCancel.Text = "Cancel";
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.SetBounds(270, 76, 75, 26);
            this.btnCancel.DialogResult = DialogResult.Cancel;

            this.AcceptButton = this.btnSave;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(356, 112);
            this.Controls.AddRange(new Control[] { this.lblViewName, this.cboViewName, this.chkPublic, this.btnSave, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmSaveView";
            this.Text = "Save View";
            this.Load += new EventHandler(this.frmSaveView_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Offers the user's own views, so one can be replaced.
        /// </summary>
        private void frmSaveView_Load(object sender, EventArgs e)
        {
            string[] sSql = new string[1];
            string sErr = string.Empty;
            DataSet oDsViews = new DataSet();
            try
            {
                // Only this login's views are listed, because the later update and insert are also
                // keyed by LOGIN_NAME. The @p0 placeholder is filled from the object array passed
                // with the query.
                sSql[0] = "*,SELECT VIEW_NAME FROM BOM_VIEWS WHERE LOGIN_NAME = @p0 ORDER BY VIEW_NAME";
                // Any result other than 1 is a failure, and the message returned in sErr is raised
                // as the exception.
                if (oTools.GetData(oTools.Native, sSql, new object[] { oTools.LoginName }, ref oDsViews, ref sErr) != 1)
                    throw new Exception(sErr);
                if (oDsViews != null && oDsViews.Tables.Count > 0)
                {
                    foreach (DataRow oDr in oDsViews.Tables[0].Rows)
                        cboViewName.Items.Add(oDr["VIEW_NAME"].ToString());
                }
            }
            catch (Exception err)
            {
                // A failed load is only logged, so the dialog still opens with an empty list and
                // the user can type a new name. A failure of the logging itself is swallowed.
                try { oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM"); }
                catch { }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // SaveView returns 0 when input is rejected or the user declines to replace a
                // view; the dialog then stays open for another try.
                if (SaveView() == 1)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try { oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM"); }
                catch { }
            }
            finally
            {
                // Restores the cursor on every path, including when an exception was shown.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Stores the layout file and writes or replaces the view row. Returns 1 when saved.
        /// </summary>
        private int SaveView()
        {
            // Trimming means a name of only spaces becomes empty and is rejected below.
            string sViewName = cboViewName.Text.Trim();
            // For example, if the local file is missing, the central path is used; if that file is
            // also missing, the check below stops the save.
            string sLayoutFile = File.Exists(sLocalXml) ? sLocalXml : sCentralXml;
            string sErr = string.Empty;
            string sResult = string.Empty;
            string[] sSql = new string[1];
            string[] sResults = new string[1];
            DataSet oDsView = new DataSet();
            int iFileId = 0;
            int iPublic = chkPublic.Checked ? (int)CEnum.IS_PUBLIC.YES : (int)CEnum.IS_PUBLIC.NO;

            if (sViewName == string.Empty)
            {
                MessageBox.Show(WMsg.MsgManager.GetMessage("M_2534"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                cboViewName.Focus();
                return 0;
            }
            if (sLayoutFile == null || sLayoutFile == string.Empty || !File.Exists(sLayoutFile))
            {
                MessageBox.Show(WMsg.MsgManager.GetMessage("M_16004"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }

            Utilities.DocumentTools oDocTools = new Utilities.DocumentTools(ref oTools);
            // Add_File reports failure as -1, with the reason in sResult. On success, iFileId
            // receives the new file's id through ref.
            if (oDocTools.Add_File(ref iFileId, sLayoutFile, ref sResult, Shared.NucleusEnumerators.Document.DocumentType.OTHER) == -1)
                throw new Exception(sResult);

            // SELECT * fills oDsView with the table's full column set. When no row matches, that
            // empty table is reused below to build the new row with the right columns.
            sSql[0] = "*,SELECT * FROM BOM_VIEWS WHERE VIEW_NAME = @p0 AND LOGIN_NAME = @p1";
            if (oTools.GetData(oTools.Native, sSql, new object[] { sViewName, oTools.LoginName }, ref oDsView, ref sErr) != 1)
                throw new Exception(sErr);

            if (oDsView.Tables[0].Rows.Count > 0)
            {
                // The default button is No, so pressing Enter does not replace an existing view.
                if (MessageBox.Show(string.Format(WMsg.MsgManager.GetMessage("M_16005"), sViewName), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    return 0;
                // The values bind in array order to @p0 through @p4.
                sSql[0] = "UPDATE BOM_VIEWS SET FILE_ID = @p0, VIEW_TYPE = @p1, IS_PUBLIC = @p2 WHERE VIEW_NAME = @p3 AND LOGIN_NAME = @p4";
                if (oTools.ExecuteSQL(oTools.Native, sSql, new object[] { iFileId, iActiveView, iPublic, sViewName, oTools.LoginName }, ref sResults, ref sErr) == -1)
                    throw new Exception(sErr);
            }
            else
            {
                // The new row goes in as data (BulkCopy), not as SQL text.
                DataRow oDrView = oDsView.Tables[0].NewRow();
                oDrView["VIEW_NAME"] = sViewName;
                oDrView["FILE_ID"] = iFileId;
                oDrView["VIEW_TYPE"] = iActiveView;
                oDrView["IS_PUBLIC"] = iPublic;
                oDrView["LOGIN_NAME"] = oTools.LoginName;
                oDsView.Tables[0].Rows.Add(oDrView);
                // The table holds only the new row, because the query above found no match.
                if (oTools.BulkCopy(oDsView, new string[1], new string[1], "BOM_VIEWS", ref sErr) == -1)
                    throw new Exception(sErr);
            }
            // Returning 1 makes btnSave_Click set DialogResult to OK and close the dialog.
            MessageBox.Show(WMsg.MsgManager.GetMessage("M_3483"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return 1;
        }
    }
}
