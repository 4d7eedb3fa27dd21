/*
 * A borderless form, kept out of the taskbar, that shows a work-in-progress panel with two
 * pictures and a percentage label. On load it passes itself to CGuiApi.CustomiseUI, along with the
 * executing assembly's name, so that call can adjust its controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Shared;

namespace BOM
{
    ///<summary>
    /// This class is used to display the work in progress in all the modules.
    ///</summary>
    public class frmBOMProcessing : System.Windows.Forms.Form
    {
        private Shared.Tools oTools;

        private System.Windows.Forms.Panel pnlWorkInProgress;
        private System.Windows.Forms.PictureBox imgWIPGear;
        private System.Windows.Forms.PictureBox imgWIPStatic;
        private System.Windows.Forms.Label lblWIPPercentage;
        private System.ComponentModel.IContainer components = null;

        public frmBOMProcessing(ref Shared.Tools roTools)
        {
            InitializeComponent();
            oTools = roTools;
        }

        /// <summary>
        /// Load is the only place Localise runs, so customisation happens once, when the form is
        /// first shown.
        /// </summary>
        private void frmBOMProcessing_Load(object sender, System.EventArgs e)
        {
            Localise();
        }

        #region General...
        ///<summary>
        /// This method is used to localise all the controls according to the selected language.
        ///</summary>
        private void Localise()
        {
            CGuiApi oGuiApi = new CGuiApi();
            System.Windows.Forms.Form oForm = null;
            string sErrorMessage = string.Empty;

            try
            {
                oForm = this;
                // The form goes by ref to CustomiseUI together with the executing assembly's short
                // name; any result other than 1 returns without further action.
                if (oGuiApi.CustomiseUI(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, ref oForm, ref sErrorMessage) != 1)
                {
                    return;
                }
            }
            catch (Exception e)
            {
                // Exceptions from the customisation are shown in a plain message box and not
                // logged.
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's container before the base form's cleanup.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBOMProcessing));
            this.pnlWorkInProgress = new System.Windows.Forms.Panel();
            this.imgWIPGear = new System.Windows.Forms.PictureBox();
            this.imgWIPStatic = new System.Windows.Forms.PictureBox();
            this.lblWIPPercentage = new System.Windows.Forms.Label();
            this.pnlWorkInProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgWIPGear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgWIPStatic)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlWorkInProgress
            // 
            this.pnlWorkInProgress.BackColor = System.Drawing.SystemColors.Control;
            this.pnlWorkInProgress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlWorkInProgress.Controls.Add(this.imgWIPGear);
            this.pnlWorkInProgress.Controls.Add(this.imgWIPStatic);
            this.pnlWorkInProgress.Controls.Add(this.lblWIPPercentage);
            resources.ApplyResources(this.pnlWorkInProgress, "pnlWorkInProgress");
            this.pnlWorkInProgress.Name = "pnlWorkInProgress";
            // 
            // imgWIPGear
            // 
            resources.ApplyResources(this.imgWIPGear, "imgWIPGear");
            this.imgWIPGear.Name = "imgWIPGear";
            this.imgWIPGear.TabStop = false;
            // 
            // imgWIPStatic
            // 
            resources.ApplyResources(this.imgWIPStatic, "imgWIPStatic");
            this.imgWIPStatic.Name = "imgWIPStatic";
            this.imgWIPStatic.TabStop = false;
            // 
            // lblWIPPercentage
            // 
            resources.ApplyResources(this.lblWIPPercentage, "lblWIPPercentage");
            this.lblWIPPercentage.Name = "lblWIPPercentage";
            // 
            // frmBOMProcessing
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlWorkInProgress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBOMProcessing";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmBOMProcessing_Load);
            this.pnlWorkInProgress.ResumeLayout(false);
            this.pnlWorkInProgress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgWIPGear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgWIPStatic)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
