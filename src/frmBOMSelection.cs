/*
 * Shows a caller-supplied set of BOM rows in a read-only tree list and, when OK is pressed, copies
 * the chosen row into a separate data set that the caller reads back. The caller must assign
 * AvailableBOM before the form loads, because the Load handler binds the list from its first table
 * at that point. SelectedBOM is replaced only on OK and otherwise keeps whatever it held. Errors
 * in loading or selecting are shown in a warning box and sent to the shared error log, whose own
 * failures are ignored.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList;

namespace BOM
{
    public class frmBOMSelection : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shared tools object that supplies the caption for message boxes and the error log used
        /// by every catch block.
        /// </summary>
        private Shared.Tools oTools;
        /// <summary>
        /// Source rows; only Tables[0] is used, and it needs a primary key on the BOM id for
        /// Rows.Find in SelectBOM.
        /// </summary>
        private DataSet oDsAvialableBOM = new DataSet();
        /// <summary>
        /// Result holder; it is an empty data set with no tables until OK copies a row into it.
        /// </summary>
        private DataSet oDsSelectedBOM = new DataSet();
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private DevExpress.XtraTreeList.TreeList xtlBOMList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOM_ID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartNumber;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcAlternate;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcUsage;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMGrp;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ltcBOM_STATUS;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcRevisionNumber;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The caller's reference is stored, so the form uses the same tools instance as the
        /// caller.
        /// </summary>
        public frmBOMSelection(ref Shared.Tools roTools)
        {
            InitializeComponent();
            oTools = roTools;
        }

        /// <summary>
        /// Set this before showing the form, since FillBOM runs only from Load and a later
        /// assignment does not rebind the list.
        /// </summary>
        public DataSet AvailableBOM
        {
            get { return oDsAvialableBOM; }
            set { oDsAvialableBOM = value; }
        }

        /// <summary>
        /// After OK this holds a schema clone of AvailableBOM with zero or one row.
        /// </summary>
        public DataSet SelectedBOM
        {
            get { return oDsSelectedBOM; }
            set { oDsSelectedBOM = value; }
        }

        #region Form Events

        private void frmBOMSelection_Load(object sender, System.EventArgs e)
        {
            try
            {
                Shared.WidowsXP.XPVisualize(this);
                FillBOM();
            }
            catch (System.Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "BOM");
                }
                catch
                {
                    //Do nothing
                }

            }
        }

        /// <summary>
        /// Binds the list to the table's DefaultView, so the list follows that view's sort and
        /// filter. It then focuses and selects the first node, so pressing OK without clicking
        /// picks the first row. A null or table-less data set leaves the list empty.
        /// </summary>
        private void FillBOM()
        {
            try
            {
                xtlBOMList.Nodes.Clear();
                if (oDsAvialableBOM != null && oDsAvialableBOM.Tables.Count > 0)
                {
                    xtlBOMList.KeyFieldName = "BOM_Id";
                    xtlBOMList.DataSource = oDsAvialableBOM.Tables[0].DefaultView;

                    // FirstNode is null for an empty table, so this guard avoids dereferencing it.
                    if (xtlBOMList.Nodes.Count > 0)
                    {
                        xtlBOMList.FocusedNode = xtlBOMList.Nodes.FirstNode;
                        xtlBOMList.MakeNodeVisible(xtlBOMList.Nodes.FirstNode);
                        xtlBOMList.Nodes.FirstNode.Selected = true;
                    }
                }

            }
            catch (System.Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "BOM");
                }
                catch
                {
                    //Do nothing
                }

            }
        }

        /// <summary>
        /// Builds SelectedBOM from the first selected node, for example a node with BOM_ID 42 leads
        /// to Find(42) and gives a one-row table. If nothing is selected, SelectedBOM is left
        /// untouched. If the id is not found, the result is a table with no rows.
        /// </summary>
        private void SelectBOM()
        {
            DataRow drRow = null;

            try
            {
                if (xtlBOMList.Selection.Count > 0)
                {
                    if (xtlBOMList.Selection[0] != null)
                        xtlBOMList.MakeNodeVisible(xtlBOMList.Selection[0]);
                    oDsSelectedBOM = null;

                    oDsSelectedBOM = new DataSet();
                    // Clone copies tables, columns and constraints but no rows, so Tables[0]
                    // exists for the ImportRow below.
                    oDsSelectedBOM = oDsAvialableBOM.Clone();

                    oDsSelectedBOM.AcceptChanges();

                    // Rows.Find throws if the table has no primary key, and a BOM_ID value that is
                    // not an integer throws FormatException; both are caught below.
                    drRow = oDsAvialableBOM.Tables[0].Rows.Find(System.Convert.ToInt32(xtlBOMList.Selection[0]["BOM_ID"].ToString()));

                    if (drRow != null)
                    {
                        // ImportRow copies the row into the clone and leaves the source row in
                        // AvailableBOM.
                        oDsSelectedBOM.Tables[0].ImportRow(drRow);
                    }

                    // Marks the imported row as Unchanged, so the caller sees no pending changes.
                    oDsSelectedBOM.AcceptChanges();
                }

            }
            catch (System.Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "BOM");
                }
                catch
                {
                    //Do nothing
                }
            }
        }
        #endregion
        private void xtlBOMList_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
        }

        private void xtlBOMList_DoubleClick(object sender, System.EventArgs e)
        {
        }

        #region "Events"
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // SelectBOM catches its own errors, so the dialog still ends with OK even if the copy
            // failed.
            SelectBOM();
            // Ending the dialog, not Close, keeps the form and SelectedBOM readable by the caller
            // (Hide would leave the owner disabled under Mono).
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Cancel leaves SelectedBOM as it was before the dialog opened.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;

        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBOMSelection));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.xtlBOMList = new DevExpress.XtraTreeList.TreeList();
            this.tlcBOM_ID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcPartNumber = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcBOMType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcAlternate = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcUsage = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcBOMGrp = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ltcBOM_STATUS = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcRevisionNumber = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlBOMList)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.xtlBOMList);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // xtlBOMList
            // 
            this.xtlBOMList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcBOM_ID,
            this.tlcPartNumber,
            this.tlcBOMType,
            this.tlcAlternate,
            this.tlcUsage,
            this.tlcBOMGrp,
            this.ltcBOM_STATUS,
            this.tlcRevisionNumber});
            resources.ApplyResources(this.xtlBOMList, "xtlBOMList");
            this.xtlBOMList.Name = "xtlBOMList";
            this.xtlBOMList.OptionsBehavior.Editable = false;
            this.xtlBOMList.OptionsMenu.EnableColumnMenu = false;
            this.xtlBOMList.OptionsMenu.EnableFooterMenu = false;
            this.xtlBOMList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlBOMList.OptionsView.ShowFocusedFrame = false;
            this.xtlBOMList.OptionsView.ShowRoot = false;
            this.xtlBOMList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.xtlBOMList_FocusedNodeChanged);
            this.xtlBOMList.DoubleClick += new System.EventHandler(this.xtlBOMList_DoubleClick);
            // 
            // tlcBOM_ID
            // 
            resources.ApplyResources(this.tlcBOM_ID, "tlcBOM_ID");
            this.tlcBOM_ID.FieldName = "BOM_ID";
            this.tlcBOM_ID.Name = "tlcBOM_ID";
            // 
            // tlcPartNumber
            // 
            resources.ApplyResources(this.tlcPartNumber, "tlcPartNumber");
            this.tlcPartNumber.FieldName = "PART_NO";
            this.tlcPartNumber.Name = "tlcPartNumber";
            this.tlcPartNumber.OptionsColumn.AllowEdit = false;
            this.tlcPartNumber.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcPartNumber.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcBOMType
            // 
            resources.ApplyResources(this.tlcBOMType, "tlcBOMType");
            this.tlcBOMType.FieldName = "BOM_TYPE";
            this.tlcBOMType.Name = "tlcBOMType";
            this.tlcBOMType.OptionsColumn.AllowEdit = false;
            this.tlcBOMType.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcBOMType.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcAlternate
            // 
            resources.ApplyResources(this.tlcAlternate, "tlcAlternate");
            this.tlcAlternate.FieldName = "BOM_ALT";
            this.tlcAlternate.Name = "tlcAlternate";
            this.tlcAlternate.OptionsColumn.AllowEdit = false;
            this.tlcAlternate.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcAlternate.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcUsage
            // 
            resources.ApplyResources(this.tlcUsage, "tlcUsage");
            this.tlcUsage.FieldName = "BOM_USAGE";
            this.tlcUsage.Name = "tlcUsage";
            this.tlcUsage.OptionsColumn.AllowEdit = false;
            this.tlcUsage.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcUsage.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcBOMGrp
            // 
            resources.ApplyResources(this.tlcBOMGrp, "tlcBOMGrp");
            this.tlcBOMGrp.FieldName = "BOM_GROUP";
            this.tlcBOMGrp.Name = "tlcBOMGrp";
            this.tlcBOMGrp.OptionsColumn.AllowEdit = false;
            this.tlcBOMGrp.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcBOMGrp.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // ltcBOM_STATUS
            // 
            resources.ApplyResources(this.ltcBOM_STATUS, "ltcBOM_STATUS");
            this.ltcBOM_STATUS.FieldName = "BOM_STATUS_DESC";
            this.ltcBOM_STATUS.Name = "ltcBOM_STATUS";
            this.ltcBOM_STATUS.OptionsColumn.AllowEdit = false;
            this.ltcBOM_STATUS.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.ltcBOM_STATUS.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcRevisionNumber
            // 
            resources.ApplyResources(this.tlcRevisionNumber, "tlcRevisionNumber");
            this.tlcRevisionNumber.FieldName = "EXTERNAL_REV_NO";
            this.tlcRevisionNumber.Name = "tlcRevisionNumber";
            this.tlcRevisionNumber.OptionsColumn.AllowEdit = false;
            this.tlcRevisionNumber.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcRevisionNumber.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmBOMSelection
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBOMSelection";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmBOMSelection_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlBOMList)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
