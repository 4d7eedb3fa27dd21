using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BOM
{
    /// <summary>
    /// Holder of the BOM icons (imlBOM); it is never shown. Index: 0-2 BOM status (work in
    /// progress, completed, released), 3-5 documents (design driven with document, design driven
    /// without document, document), 6-8 item indicator (standard, alternate, optional), 9-10 BOM
    /// category (buy, make), 11 no right to view, 12 substitute parts.
    /// </summary>
    public class frmBOMImages : System.Windows.Forms.Form
    {
        public System.Windows.Forms.ImageList imlBOM;
        private System.ComponentModel.IContainer components = null;

        public frmBOMImages()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imlBOM = new System.Windows.Forms.ImageList(this.components);
            this.imlBOM.ColorDepth = ColorDepth.Depth32Bit;
            this.imlBOM.ImageSize = new Size(16, 16);
            this.imlBOM.TransparentColor = Color.Transparent;

            this.imlBOM.Images.Add(DrawIcon(Color.Gold, "W"));          // 0 BOM work in progress
            this.imlBOM.Images.Add(DrawIcon(Color.RoyalBlue, "C"));     // 1 BOM completed
            this.imlBOM.Images.Add(DrawIcon(Color.ForestGreen, "R"));   // 2 BOM released
            this.imlBOM.Images.Add(DrawDocument(Color.SteelBlue, true));   // 3 design driven, document
            this.imlBOM.Images.Add(DrawDocument(Color.LightGray, true));   // 4 design driven, no document
            this.imlBOM.Images.Add(DrawDocument(Color.SteelBlue, false));  // 5 document
            this.imlBOM.Images.Add(DrawIcon(Color.SlateGray, "S"));     // 6 standard item
            this.imlBOM.Images.Add(DrawIcon(Color.DarkOrange, "A"));    // 7 alternate item
            this.imlBOM.Images.Add(DrawIcon(Color.MediumPurple, "O"));  // 8 optional item
            this.imlBOM.Images.Add(DrawIcon(Color.Teal, "B"));          // 9 buy
            this.imlBOM.Images.Add(DrawIcon(Color.Sienna, "M"));        // 10 make
            this.imlBOM.Images.Add(DrawIcon(Color.Firebrick, "X"));     // 11 no right to view
            this.imlBOM.Images.Add(DrawIcon(Color.DarkCyan, "P"));      // 12 substitute parts

            this.ClientSize = new Size(120, 40);
            this.Name = "frmBOMImages";
            this.ShowInTaskbar = false;
            this.Text = "BOM Images";
        }

        /// <summary>
        /// A filled circle with a letter.
        /// </summary>
        private static Bitmap DrawIcon(Color oColor, string sLetter)
        {
            Bitmap oBitmap = new Bitmap(16, 16);
            using (Graphics oGraphics = Graphics.FromImage(oBitmap))
            using (Brush oBrush = new SolidBrush(oColor))
            using (Font oFont = new Font(FontFamily.GenericSansSerif, 7f, FontStyle.Bold, GraphicsUnit.Point))
            {
                oGraphics.SmoothingMode = SmoothingMode.AntiAlias;
                oGraphics.Clear(Color.Transparent);
                oGraphics.FillEllipse(oBrush, 1, 1, 14, 14);
                StringFormat oFormat = new StringFormat();
                oFormat.Alignment = StringAlignment.Center;
                oFormat.LineAlignment = StringAlignment.Center;
                oGraphics.DrawString(sLetter, oFont, Brushes.White, new RectangleF(0, 0, 16, 16), oFormat);
            }
            return oBitmap;
        }

        /// <summary>
        /// A page; design-driven documents get a pin mark in the corner.
        /// </summary>
        private static Bitmap DrawDocument(Color oColor, bool bDesignDriven)
        {
            Bitmap oBitmap = new Bitmap(16, 16);
            using (Graphics oGraphics = Graphics.FromImage(oBitmap))
            using (Brush oBrush = new SolidBrush(oColor))
            {
                oGraphics.Clear(Color.Transparent);
                oGraphics.FillRectangle(Brushes.White, 3, 1, 10, 14);
                oGraphics.FillRectangle(oBrush, 4, 3, 8, 2);
                oGraphics.FillRectangle(oBrush, 4, 7, 8, 2);
                oGraphics.FillRectangle(oBrush, 4, 11, 6, 2);
                oGraphics.DrawRectangle(Pens.DimGray, 3, 1, 10, 14);
                if (bDesignDriven) oGraphics.FillEllipse(Brushes.Red, 10, 10, 5, 5);
            }
            return oBitmap;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
    }
}
