/*
 * Loads BOM usage rows through the business layer when the form opens, shows them in a tree list,
 * and on Select or a double-click copies the chosen row into the public oDsSelect data set.
 * FillBOMUsage returns 1 on success and -1 otherwise, and passes a message back by reference. The
 * Load handler raises that message as an exception, so a single catch block shows and logs it.
 * Selecting ends a modal dialog with OK or hides a modeless one, while Exit closes the form and
 * leaves oDsSelect unchanged.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList;

namespace BOM
{
    public class frmBOMUsageSelection : System.Windows.Forms.Form
    {
        private Shared.Tools oTools;
        /// <summary>
        /// Filled by GetBOMUsages; FillBOMUsage then sets a primary key on BOM_USAGE_ID so that
        /// Rows.Find works in SelectBOMUsage.
        /// </summary>
        private DataSet oDsBOMUsage = new DataSet();
        private WBizLogics.CBom oCBom = new WBizLogics.CBom();
        /// <summary>
        /// Public result that callers read after the form ends; it holds a one-row schema clone
        /// once a usage has been found.
        /// </summary>
        public DataSet oDsSelect = new DataSet();
        private DevExpress.XtraTreeList.TreeList xtlBOMUsage;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMUsage_ID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMUsageCode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBOMUsageDesc;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnSelect;

        private System.ComponentModel.IContainer components = null;

        public frmBOMUsageSelection(ref Shared.Tools roTools)
        {
            InitializeComponent();
            oTools = roTools;
        }

        #region Form Events
        /// <summary>
        /// A failed load becomes an exception carrying the returned description. If that
        /// description is empty, no box is shown, but the failure is still logged.
        /// </summary>
        private void frmBOMUsageSelection_Load(object sender, System.EventArgs e)
        {
            string sErrDescription = string.Empty;

            try
            {
                if (FillBOMUsage(ref sErrDescription) != 1)
                    throw (new Exception(sErrDescription));
            }
            catch (Exception Ex)
            {
                // An empty message would give a blank box, so in that case the failure is only
                // logged.
                if (Ex.Message != "")
                    MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "BOM");
                }
                catch
                {
                    //Do nothing
                }
            }
            finally
            {
                sErrDescription = null;
            }
        }
        #endregion

        #region Fill Data
        /// <summary>
        /// iRetVal stays -1 unless the business call returns SUCCESS and at least one table comes
        /// back. When the call does not succeed, rsErr keeps whatever GetBOMUsages put there. When
        /// no table comes back, rsErr gets message M_1600. An exception puts its message in rsErr
        /// and is logged.
        /// </summary>
        private int FillBOMUsage(ref string rsErr)
        {
            int iRetVal = -1;

            try
            {
                if (oCBom.GetBOMUsages(ref oDsBOMUsage, ref rsErr) == WBizLogics.CEnum.ReturnCodes.SUCCESS)
                {
                    if (oDsBOMUsage != null && oDsBOMUsage.Tables.Count > 0)
                    {
                        // The key must be set before any selection, because Rows.Find needs a
                        // primary key.
                        oDsBOMUsage.Tables[0].PrimaryKey = new DataColumn[] { oDsBOMUsage.Tables[0].Columns["BOM_USAGE_ID"] };
                        // Rows are marked Unchanged, so rows imported into oDsSelect later carry
                        // no pending state.
                        oDsBOMUsage.AcceptChanges();

                        xtlBOMUsage.Nodes.Clear();
                        xtlBOMUsage.DataSource = oDsBOMUsage.Tables[0].DefaultView;
                        xtlBOMUsage.KeyFieldName = "BOM_USAGE_Id";

                        // Focusing and selecting the first node lets Select work without a click
                        // and pick the first usage.
                        if (xtlBOMUsage.Nodes.Count > 0)
                        {
                            xtlBOMUsage.FocusedNode = xtlBOMUsage.Nodes.FirstNode;
                            xtlBOMUsage.MakeNodeVisible(xtlBOMUsage.Nodes.FirstNode);
                            xtlBOMUsage.Nodes.FirstNode.Selected = true;
                        }
                        // Success is reported even when the table has no rows, in which case the
                        // list is simply empty.
                        iRetVal = 1;
                    }
                    else
                        rsErr = WMsg.MsgManager.GetMessage("M_1600");
                }
            }
            catch (Exception Ex)
            {
                rsErr = Ex.Message;
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "BOM");
                }
                catch
                {
                    //Do nothing
                }
            }
            return iRetVal;
        }
        #endregion

        private void btnSelect_Click(object sender, System.EventArgs e)
        {
            SelectBOMUsage();
        }

        #region SelectBOMUsage
        /// <summary>
        /// Copies the first selected usage into oDsSelect; for example, BOM_USAGE_ID 7 leads to
        /// Find(7) and gives one row. If the id is not found, oDsSelect keeps its previous value
        /// but the form still ends. With nothing selected, the form stays open.
        /// </summary>
        private void SelectBOMUsage()
        {
            DataRow drRow = null;

            try
            {
                if (xtlBOMUsage.Selection.Count > 0)
                {
                    if (oDsBOMUsage != null && oDsBOMUsage.Tables.Count > 0 && oDsBOMUsage.Tables[0].Rows.Count > 0)
                    {
                        // A BOM_USAGE_ID value that is not an integer throws FormatException,
                        // which is caught below and leaves the form open.
                        drRow = oDsBOMUsage.Tables[0].Rows.Find(System.Convert.ToInt32(xtlBOMUsage.Selection[0]["BOM_USAGE_ID"].ToString()));
                        if (drRow != null)
                        {
                            // Clone carries over the schema and key, so Tables[0] exists for
                            // ImportRow.
                            oDsSelect = oDsBOMUsage.Clone();
                            oDsSelect.Tables[0].ImportRow(drRow);
                            oDsSelect.AcceptChanges();
                        }
                    }
                    // Ended through its result, so that Mono enables the owner again (a hidden
                    // dialog leaves it disabled there).
                    if (this.Modal) this.DialogResult = DialogResult.OK; else this.Hide();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "BOM");
                }
                catch
                {
                    //Do nothing
                }
            }
            finally
            {
                drRow = null;
            }
        }

        #endregion

        /// <summary>
        /// When the form is shown modally, Close ends it with a Cancel result and leaves oDsSelect
        /// unchanged.
        /// </summary>
        private void btnExit_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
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
        /// Runs the same selection as the Select button. SelectBOMUsage handles its own exceptions,
        /// so the fixed M_1606 message here appears only for an exception that escapes it.
        /// </summary>
        private void xtlBOMUsage_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                SelectBOMUsage();
            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(WMsg.MsgManager.GetMessage("M_1606"), oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBOMUsageSelection));
            this.xtlBOMUsage = new DevExpress.XtraTreeList.TreeList();
            this.tlcBOMUsage_ID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcBOMUsageCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcBOMUsageDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.xtlBOMUsage)).BeginInit();
            this.SuspendLayout();
            // 
            // xtlBOMUsage
            // 
            this.xtlBOMUsage.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcBOMUsage_ID,
            this.tlcBOMUsageCode,
            this.tlcBOMUsageDesc});
            resources.ApplyResources(this.xtlBOMUsage, "xtlBOMUsage");
            this.xtlBOMUsage.Name = "xtlBOMUsage";
            this.xtlBOMUsage.OptionsMenu.EnableColumnMenu = false;
            this.xtlBOMUsage.OptionsMenu.EnableFooterMenu = false;
            this.xtlBOMUsage.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlBOMUsage.OptionsView.ShowRoot = false;
            this.xtlBOMUsage.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.xtlBOMUsage_MouseDoubleClick);
            // 
            // tlcBOMUsage_ID
            // 
            this.tlcBOMUsage_ID.FieldName = "BOM_USAGE_ID";
            this.tlcBOMUsage_ID.Name = "tlcBOMUsage_ID";
            // 
            // tlcBOMUsageCode
            // 
            resources.ApplyResources(this.tlcBOMUsageCode, "tlcBOMUsageCode");
            this.tlcBOMUsageCode.FieldName = "BOM_USAGE";
            this.tlcBOMUsageCode.Name = "tlcBOMUsageCode";
            this.tlcBOMUsageCode.OptionsColumn.AllowEdit = false;
            this.tlcBOMUsageCode.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcBOMUsageCode.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcBOMUsageDesc
            // 
            resources.ApplyResources(this.tlcBOMUsageDesc, "tlcBOMUsageDesc");
            this.tlcBOMUsageDesc.FieldName = "BOM_USAGE_DESC";
            this.tlcBOMUsageDesc.Name = "tlcBOMUsageDesc";
            this.tlcBOMUsageDesc.OptionsColumn.AllowEdit = false;
            this.tlcBOMUsageDesc.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcBOMUsageDesc.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // btnExit
            // 
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.Name = "btnExit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnSelect
            // 
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // frmBOMUsageSelection
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.xtlBOMUsage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBOMUsageSelection";
            this.Load += new System.EventHandler(this.frmBOMUsageSelection_Load);
            ((System.ComponentModel.ISupportInitialize)(this.xtlBOMUsage)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
