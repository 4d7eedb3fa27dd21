/*
 * Lists each icon of the BOM image list beside its group and meaning. Row i of sLegends is shown
 * with image index i, so the array's order must follow the order in which frmBOMImages adds its
 * images. The Close button carries DialogResult OK and serves as both accept and cancel button, so
 * it closes the dialog without a handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BOM
{
    /// <summary>
    /// Shows what each icon of the BOM tree (frmBOMImages.imlBOM) means.
    /// </summary>
    public class frmLegends : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ListView lvwLegends;
        private System.Windows.Forms.Button btnClose;
        /// <summary>
        /// A private frmBOMImages instance is created only so the list view can use its image list;
        /// this form owns it.
        /// </summary>
        private frmBOMImages oBOMImages;

        // Legend text of each image index of imlBOM.
        private static readonly string[,] sLegends = new string[,] {
            { "BOM Status", "Work in progress" },
            { "BOM Status", "Completed" },
            { "BOM Status", "Released" },
            { "Documents", "Design driven, document attached" },
            { "Documents", "Design driven, no document attached" },
            { "Documents", "Document attached" },
            { "Item Indicator", "Standard item" },
            { "Item Indicator", "Alternate item" },
            { "Item Indicator", "Optional item" },
            { "BOM Category", "Buy" },
            { "BOM Category", "Make" },
            { "Access", "No right to view this BOM" },
            { "Substitute Parts", "Item has substitute parts" } };

        public frmLegends()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.oBOMImages = new frmBOMImages();
            this.lvwLegends = new System.Windows.Forms.ListView();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();

            this.lvwLegends.View = View.Details;
            this.lvwLegends.FullRowSelect = true;
            this.lvwLegends.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lvwLegends.SmallImageList = this.oBOMImages.imlBOM;
            this.lvwLegends.Columns.Add("Icon", 150);
            this.lvwLegends.Columns.Add("Meaning", 250);
            this.lvwLegends.SetBounds(8, 8, 420, 300);
            this.lvwLegends.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvwLegends.Name = "lvwLegends";
            for (int iImage = 0; iImage < sLegends.GetLength(0); iImage++)
            {
                ListViewItem oItem = new ListViewItem(sLegends[iImage, 0], iImage);
                oItem.SubItems.Add(sLegends[iImage, 1]);
                this.lvwLegends.Items.Add(oItem);
            }

            this.btnClose.Text = "Close";
            this.btnClose.Name = "btnClose";
            this.btnClose.SetBounds(353, 316, 75, 26);
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.DialogResult = DialogResult.OK;

            this.AcceptButton = this.btnClose;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(436, 350);
            this.Controls.Add(this.lvwLegends);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.Name = "frmLegends";
            this.Text = "Legends";
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing the helper form also disposes its components container, and with it the
            // ImageList the list view was showing.
            if (disposing && oBOMImages != null) oBOMImages.Dispose();
            base.Dispose(disposing);
        }
    }
}
