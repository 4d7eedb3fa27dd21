/*
 * Runs a modal checklist dialog over a DataSet the caller supplies. The caller assigns the DataSet
 * through Accessories before showing the form. On Load, FillAccessories binds the default view of
 * the first table to the tree list. Each click on the check editor flips IS_SELECTED between 1 and
 * 0 on the focused row and commits it to the bound row. OK accepts all changes and ends the
 * dialog, so the caller reads the selections back from the same DataSet; every handler logs its
 * exceptions through Tools.ErrorLog and swallows them.
 */
using System;
using System.Data;
using System.Windows.Forms;
using WSecurity;
using Tools = Shared.Tools;
using WMsg;
using Shared;
using WBizLogics;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System.Collections.Generic;

namespace BOM
    {
    /// <summary>
    /// This Class is used to view the accessories list.
    /// </summary>
    public class frmAccessoriesList : System.Windows.Forms.Form
        {
        #region Declarations

        private int iPart_id = 0;
        /// <summary>
        /// Starts as an empty DataSet with no tables, so until the caller assigns Accessories,
        /// FillAccessories passes its null check but binds nothing.
        /// </summary>
        private DataSet oDsAccessories = new DataSet();
        private Tools oTools;
        private DevExpress.XtraTreeList.TreeList xtlAccessories;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPart_Id;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartDesc;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSelected;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit rpiSelect;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Properties

        /// <summary>
        /// Must be set before the form loads, because Load binds whatever DataSet is held at that
        /// moment; assigning null makes FillAccessories skip binding. The getter returns the same
        /// object the grid edits, so the caller sees the toggled IS_SELECTED values through it.
        /// </summary>
        public DataSet Accessories
            {
            set
                {
                oDsAccessories = value;
                }
            get
                {
                return oDsAccessories;
                }
            }
        #endregion

        #region Constructor
        public frmAccessoriesList(int iPART_ID, ref Tools roTools)
            {
            InitializeComponent();
            // The form keeps this reference only for error logging in its handlers.
            oTools = roTools;
            iPart_id = iPART_ID;
            }
        #endregion

        #region Event Handlers

        /// <summary>
        /// This method is called when the form is loaded.
        /// </summary>
        /// <param name="sender">Object wich fires this event.</param>
        /// <param name="e">Event data associated with this event.</param>
        private void frmAccessoriesList_Load(object sender, System.EventArgs e)
            {
            try
                {
                // FillAccessories catches and logs its own exceptions, so this outer catch only
                // sees what escapes that.
                this.FillAccessories();
                }
            catch (Exception ex)
                {
                // The nested try keeps a failing logger from throwing out of the Load event.
                try
                    {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                    }
                catch { }
                }
            }

        /// <summary>
        /// This event is fired when the system requests to cancel the action.
        /// </summary>
        /// <param name="sender">Object which fires the event.</param>
        /// <param name="e">Event data associated with this event.</param>
        private void btnCancel_Click(object sender, System.EventArgs e)
            {
            // On a modal form, setting DialogResult closes it and returns Cancel to the caller;
            // this handler does not touch the DataSet.
            this.DialogResult = DialogResult.Cancel;
            }

        /// <summary>
        /// This event is fired when the value in the Checkbox is changed.
        /// </summary>
        /// <param name="sender">Object which fires the event.</param>
        /// <param name="e">Event data associated with this event.</param>
        private void rpiSelect_CheckStateChanged(object sender, System.EventArgs e)
            {
            try
                {
                // Without a focused node there is no row to toggle, so the click is ignored.
                if (xtlAccessories.FocusedNode != null)
                    {
                    // Flips IS_SELECTED on the focused (clicked) node only: 1 becomes 0, anything
                    // else becomes 1. The stored ints match rpiSelect's ValueChecked = 1 and
                    // ValueUnchecked = 0.
                    xtlAccessories.FocusedNode["IS_SELECTED"] = Convert.ToInt32(xtlAccessories.FocusedNode["IS_SELECTED"]) == 1 ? 0 : 1;
                    // Commits the new value to the bound row at once, so the DataSet already holds
                    // the toggle before OK is pressed.
                    xtlAccessories.EndCurrentEdit();
                    }
                }
            catch (Exception ex)
                {
                try
                    {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                    }
                catch { }
                }
            }

        /// <summary>
        /// This event is fired when the system requests to end the action.
        /// </summary>
        /// <param name="sender">Object which fires the event.</param>
        /// <param name="e">Event data associated with this event.</param>
        private void btnOK_Click(object sender, System.EventArgs e)
            {
            try
                {
                // AcceptChanges marks every row as Unchanged, so after OK the caller cannot use
                // RowState to find toggled rows and must read IS_SELECTED itself.
                oDsAccessories.AcceptChanges();
                // Ending the dialog, not Close, keeps the instance and its DataSet alive for the
                // caller to read (Hide would leave the owner disabled under Mono).
                this.DialogResult = DialogResult.OK;
                }
            catch (Exception ex)
                {
                try
                    {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                    }
                catch { }
                }
            }
        #endregion

        #region Methods
        /// <summary>
        /// This method fills the Accessories list in the TreeList.
        /// </summary>
        private void FillAccessories()
            {
            string strMessage = string.Empty;
            try
                {
                // A null DataSet, or one without tables, leaves the tree empty and raises no
                // error.
                if (oDsAccessories != null)
                    {
                    if (oDsAccessories.Tables.Count > 0)
                        {
                        xtlAccessories.ClearNodes();

                        // The key field ties each node to its row in the bound table.
                        xtlAccessories.KeyFieldName = "CHILD_PART_Id";
                        // Binding the DefaultView means any RowFilter or Sort the caller set on
                        // that view decides which rows appear and in what order.
                        xtlAccessories.DataSource = oDsAccessories.Tables[0].DefaultView;

                        // Focuses and selects the first node so the focused node, read by the
                        // checkbox handler, is set.
                        if (xtlAccessories.Nodes.Count > 0)
                            {
                            xtlAccessories.FocusedNode = xtlAccessories.Nodes.FirstNode;
                            xtlAccessories.MakeNodeVisible(xtlAccessories.Nodes.FirstNode);
                            // MultiSelect is enabled in InitializeComponent; this adds the first
                            // node to the selection as well as focusing it.
                            xtlAccessories.Nodes.FirstNode.Selected = true;
                            }
                        }
                    }
                }
            catch (Exception ex)
                {
                try
                    {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                    }
                catch { }
                }
            finally
                {
                strMessage = null;
                }
            }
        #endregion Methods

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
            {
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        /// <summary>
        /// Captions, sizes and positions come from the form's resources. The part number and
        /// description columns are read-only. The IS_SELECTED column edits through rpiSelect, which
        /// maps checked to 1 and unchecked to 0 and raises rpiSelect_CheckStateChanged.
        /// </summary>
        private void InitializeComponent()
            {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAccessoriesList));
            this.xtlAccessories = new DevExpress.XtraTreeList.TreeList();
            this.tlcPart_Id = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcPartNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcPartDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcSelected = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.rpiSelect = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.xtlAccessories)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiSelect)).BeginInit();
            this.SuspendLayout();
            // 
            // xtlAccessories
            // 
            this.xtlAccessories.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcPart_Id,
            this.tlcPartNo,
            this.tlcPartDesc,
            this.tlcSelected});
            resources.ApplyResources(this.xtlAccessories, "xtlAccessories");
            this.xtlAccessories.Name = "xtlAccessories";
            this.xtlAccessories.OptionsMenu.EnableColumnMenu = false;
            this.xtlAccessories.OptionsMenu.EnableFooterMenu = false;
            this.xtlAccessories.OptionsSelection.MultiSelect = true;
            this.xtlAccessories.OptionsView.ShowRoot = false;
            this.xtlAccessories.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rpiSelect});
            // 
            // tlcPart_Id
            // 
            this.tlcPart_Id.FieldName = "CHILD_PART_ID";
            this.tlcPart_Id.Name = "tlcPart_Id";
            // 
            // tlcPartNo
            // 
            resources.ApplyResources(this.tlcPartNo, "tlcPartNo");
            this.tlcPartNo.FieldName = "PART_NO";
            this.tlcPartNo.Name = "tlcPartNo";
            this.tlcPartNo.OptionsColumn.AllowEdit = false;
            this.tlcPartNo.OptionsColumn.AllowMove = false;
            this.tlcPartNo.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcPartNo.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcPartDesc
            // 
            resources.ApplyResources(this.tlcPartDesc, "tlcPartDesc");
            this.tlcPartDesc.FieldName = "PART_DESC";
            this.tlcPartDesc.Name = "tlcPartDesc";
            this.tlcPartDesc.OptionsColumn.AllowEdit = false;
            this.tlcPartDesc.OptionsColumn.AllowMove = false;
            this.tlcPartDesc.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcPartDesc.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcSelected
            // 
            this.tlcSelected.ColumnEdit = this.rpiSelect;
            this.tlcSelected.FieldName = "IS_SELECTED";
            this.tlcSelected.Name = "tlcSelected";
            this.tlcSelected.OptionsColumn.AllowMove = false;
            this.tlcSelected.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcSelected.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcSelected, "tlcSelected");
            // 
            // rpiSelect
            // 
            resources.ApplyResources(this.rpiSelect, "rpiSelect");
            this.rpiSelect.Name = "rpiSelect";
            this.rpiSelect.ValueChecked = 1;
            this.rpiSelect.ValueUnchecked = 0;
            this.rpiSelect.CheckStateChanged += new System.EventHandler(this.rpiSelect_CheckStateChanged);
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
            // frmAccessoriesList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.xtlAccessories);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAccessoriesList";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmAccessoriesList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.xtlAccessories)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiSelect)).EndInit();
            this.ResumeLayout(false);
            }
        #endregion
        }
    }
