// Stand-in helpers for the product's small dialogs: plain Windows Forms pieces the dialog stand-ins are built from.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Utilities
{
    internal static class UiKit
    {
        /// <summary>Sets up a fixed dialog with OK / Cancel buttons at the bottom; returns the button panel.</summary>
        internal static FlowLayoutPanel Dialog(Form f, string sTitle, int iWidth, int iHeight, out Button btnOK, out Button btnCancel)
        {
            f.Text = sTitle;
            f.ClientSize = new Size(iWidth, iHeight);
            f.StartPosition = FormStartPosition.CenterParent;
            f.MinimizeBox = false;
            f.ShowInTaskbar = false;
            FlowLayoutPanel p = new FlowLayoutPanel();
            p.Dock = DockStyle.Bottom;
            p.FlowDirection = FlowDirection.RightToLeft;
            p.Height = 36;
            btnCancel = new Button(); btnCancel.Text = "Cancel"; btnCancel.Name = "btnCancel"; btnCancel.DialogResult = DialogResult.Cancel;
            btnOK = new Button(); btnOK.Text = "OK"; btnOK.Name = "btnOK";
            p.Controls.Add(btnCancel);
            p.Controls.Add(btnOK);
            f.Controls.Add(p);
            f.AcceptButton = btnOK;
            f.CancelButton = btnCancel;
            return p;
        }

        internal static DataGridView Grid(bool bMultiSelect)
        {
            DataGridView g = new DataGridView();
            g.Dock = DockStyle.Fill;
            g.AllowUserToAddRows = false;
            g.AllowUserToDeleteRows = false;
            g.ReadOnly = true;
            g.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            g.MultiSelect = bMultiSelect;
            g.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            g.RowHeadersVisible = false;
            return g;
        }

        /// <summary>Copies the selected rows of a grid bound to a DataTable (or DataView) into a new table of the same layout.</summary>
        internal static DataTable Selected(DataGridView g)
        {
            DataTable src = g.DataSource as DataTable;
            if (src == null && g.DataSource is DataView) src = ((DataView)g.DataSource).Table;
            if (src == null) return null;
            DataTable dt = src.Clone();
            foreach (DataGridViewRow r in g.SelectedRows)
            {
                DataRowView v = r.DataBoundItem as DataRowView;
                if (v != null) dt.ImportRow(v.Row);
            }
            if (dt.Rows.Count == 0 && g.CurrentRow != null && g.CurrentRow.DataBoundItem is DataRowView)
                dt.ImportRow(((DataRowView)g.CurrentRow.DataBoundItem).Row);
            return dt;
        }

        internal static Label Caption(string s)
        {
            Label l = new Label();
            l.Text = s;
            l.Dock = DockStyle.Top;
            l.Height = 22;
            l.TextAlign = ContentAlignment.MiddleLeft;
            return l;
        }
    }

    /// <summary>Asks for a file: its path typed in, or chosen with Browse (the system's open-file dialog).</summary>
    internal class frmPickFile : Form
    {
        private TextBox txtFile = new TextBox();

        internal string FileName { get { return txtFile.Text.Trim(); } }

        internal frmPickFile(string sTitle)
        {
            Button btnOK, btnCancel;
            UiKit.Dialog(this, sTitle, 480, 70, out btnOK, out btnCancel);
            txtFile.Dock = DockStyle.Top; txtFile.Name = "txtFile";
            Button btnBrowse = new Button(); btnBrowse.Text = "Browse..."; btnBrowse.Name = "btnBrowse";
            ((FlowLayoutPanel)btnOK.Parent).Controls.Add(btnBrowse);
            Controls.Add(txtFile);
            Controls.Add(UiKit.Caption("File"));
            btnBrowse.Click += delegate { using (OpenFileDialog d = new OpenFileDialog()) if (d.ShowDialog() == DialogResult.OK) txtFile.Text = d.FileName; };
            btnOK.Click += delegate
            {
                if (!System.IO.File.Exists(FileName)) { MessageBox.Show("The file " + FileName + " does not exist.", Text); return; }
                DialogResult = DialogResult.OK;
            };
        }

        /// <summary>The chosen file, or null when cancelled.</summary>
        internal static string Ask(string sTitle)
        {
            using (frmPickFile f = new frmPickFile(sTitle)) return f.ShowDialog() == DialogResult.OK ? f.FileName : null;
        }
    }
}
