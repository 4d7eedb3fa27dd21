namespace BOM
{
    partial class frmGenerateBomMapping
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGenerateBomMapping));
            this.xtlGenerateBOM = new DevExpress.XtraTreeList.TreeList();
            this.tlcItemNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcConfigPartNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcBomUsage = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcNonConfiPartNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcBomExist = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcIsAlternate = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcAlterBOmUsage = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.xtlGenerateBOM)).BeginInit();
            this.SuspendLayout();
            // 
            // xtlGenerateBOM
            // 
            this.xtlGenerateBOM.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcItemNo,
            this.tlcConfigPartNo,
            this.tlcBomUsage,
            this.tlcNonConfiPartNo,
            this.tlcBomExist,
            this.tlcIsAlternate,
            this.tlcAlterBOmUsage});
            resources.ApplyResources(this.xtlGenerateBOM, "xtlGenerateBOM");
            this.xtlGenerateBOM.Name = "xtlGenerateBOM";
            // 
            // tlcItemNo
            // 
            resources.ApplyResources(this.tlcItemNo, "tlcItemNo");
            this.tlcItemNo.FieldName = "Item No";
            this.tlcItemNo.Name = "tlcItemNo";
            // 
            // tlcConfigPartNo
            // 
            resources.ApplyResources(this.tlcConfigPartNo, "tlcConfigPartNo");
            this.tlcConfigPartNo.FieldName = "Configurable Part No";
            this.tlcConfigPartNo.Name = "tlcConfigPartNo";
            // 
            // tlcBomUsage
            // 
            resources.ApplyResources(this.tlcBomUsage, "tlcBomUsage");
            this.tlcBomUsage.FieldName = "Bom Usage";
            this.tlcBomUsage.Name = "tlcBomUsage";
            // 
            // tlcNonConfiPartNo
            // 
            resources.ApplyResources(this.tlcNonConfiPartNo, "tlcNonConfiPartNo");
            this.tlcNonConfiPartNo.FieldName = "Non Configurable Part No";
            this.tlcNonConfiPartNo.Name = "tlcNonConfiPartNo";
            // 
            // tlcBomExist
            // 
            resources.ApplyResources(this.tlcBomExist, "tlcBomExist");
            this.tlcBomExist.FieldName = " Bom Exist";
            this.tlcBomExist.Name = "tlcBomExist";
            // 
            // tlcIsAlternate
            // 
            resources.ApplyResources(this.tlcIsAlternate, "tlcIsAlternate");
            this.tlcIsAlternate.FieldName = "Alternate/Variant";
            this.tlcIsAlternate.Name = "tlcIsAlternate";
            // 
            // tlcAlterBOmUsage
            // 
            resources.ApplyResources(this.tlcAlterBOmUsage, "tlcAlterBOmUsage");
            this.tlcAlterBOmUsage.FieldName = "BOM usage";
            this.tlcAlterBOmUsage.Name = "tlcAlterBOmUsage";
            // 
            // frmGenerateBomMapping
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtlGenerateBOM);
            this.Name = "frmGenerateBomMapping";
            ((System.ComponentModel.ISupportInitialize)(this.xtlGenerateBOM)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTreeList.TreeList xtlGenerateBOM;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcItemNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcConfigPartNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBomUsage;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcNonConfiPartNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBomExist;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcIsAlternate;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcAlterBOmUsage;
    }
}
