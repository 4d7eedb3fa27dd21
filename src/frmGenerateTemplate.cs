/*
 * Holds a modal choice between the basic and the full BOM template. OK, or Return through
 * AcceptButton, sets bOk and copies the radio state into bBasic. Cancel, Esc through CancelButton,
 * or closing the window leaves bOk false, and the caller reads both public fields afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Shared;

namespace BOM
{
    /// <summary>
    /// Asks which BOM Excel template to generate: the basic one or the full one. After
    /// ShowDialog, bOk tells whether the user confirmed and bBasic which template was chosen.
    /// </summary>
    public class frmGenerateTemplate : System.Windows.Forms.Form
    {
        private Tools oTools;
        public bool bOk = false;
        public bool bBasic = true;

        private System.Windows.Forms.GroupBox gpbTemplate;
        private System.Windows.Forms.RadioButton rdoBasic;
        private System.Windows.Forms.RadioButton rdoAdvanced;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public frmGenerateTemplate(ref Tools roTools)
        {
            oTools = roTools;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.gpbTemplate = new System.Windows.Forms.GroupBox();
            this.rdoBasic = new System.Windows.Forms.RadioButton();
            this.rdoAdvanced = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gpbTemplate.SuspendLayout();
            this.SuspendLayout();

            this.rdoBasic.Text = "Basic template (BOM header and item fields)";
            this.rdoBasic.Name = "rdoBasic";
            this.rdoBasic.Checked = true;
            this.rdoBasic.SetBounds(12, 22, 330, 22);

            this.rdoAdvanced.Text = "Full template (with master lists and custom properties)";
            this.rdoAdvanced.Name = "rdoAdvanced";
            this.rdoAdvanced.SetBounds(12, 48, 330, 22);

            this.gpbTemplate.Text = "Template";
            this.gpbTemplate.Name = "gpbTemplate";
            this.gpbTemplate.SetBounds(10, 8, 356, 84);
            this.gpbTemplate.Controls.Add(this.rdoBasic);
            this.gpbTemplate.Controls.Add(this.rdoAdvanced);

            this.btnOK.Text = "OK";
            this.btnOK.Name = "btnOK";
            this.btnOK.SetBounds(210, 102, 75, 26);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            this.btnCancel.Text = "Cancel";
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.SetBounds(291, 102, 75, 26);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(376, 138);
            this.Controls.Add(this.gpbTemplate);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmGenerateTemplate";
            this.Text = "Generate Template";
            this.gpbTemplate.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            bOk = true;
            // bBasic is written only on OK, so after a cancel it keeps its start value of true.
            bBasic = rdoBasic.Checked;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            bOk = false;
            Close();
        }
    }
}
