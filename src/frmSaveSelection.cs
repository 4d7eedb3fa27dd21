/*
 * Lets the user name, save, mark as default and delete saved column views, which are header rows
 * in CHOOSE_COLUMN_HDR with their column lists in CHOOSE_COLUMN_DTL. The grid is bound to the
 * first table of a DataSet passed in by the caller. Focusing a row copies its name, id and default
 * flag into the edit controls. Saving looks up the typed name in that table: a match rewrites the
 * view's flag and columns, and no match inserts a new header with the next free id. Either way the
 * rows in SelectedColumns become detail rows, all statements run in one ExecuteSQL call, and on
 * success the in-memory table is updated to match. The handlers rely on oTools and oDsViews, which
 * only the three-argument constructor sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Shared;
using WMsg;
using System.Collections;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using System.Drawing.Printing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using WSecurity;
using Tools = Shared.Tools;

namespace BOM
{
    public class frmSaveSelection : Form
    {
        /// <summary>
        /// The caller's views DataSet. Table 0 is read through SELECTION_ID, SELECTION_NAME and
        /// IS_DEFAULT, and after a save rows are added to it or changed in place.
        /// </summary>
        private DataSet oDsViews = null;
        private Tools oTools;
        /// <summary>
        /// Table 0 rows need COLUMN_NAME and OBJECT_TYPE, and each row becomes one detail insert.
        /// An empty or missing table saves a header with no details.
        /// </summary>
        DataSet oDsSelectedCols = new DataSet();
        /// <summary>
        /// SELECTION_ID as text. The load handler reads it to focus a row, and SaveView overwrites
        /// it with the id it saves.
        /// </summary>
        private string sSelectedValue = string.Empty;
        /// <summary>
        /// Stays -1 unless the caller passes a value. It filters every header UPDATE and is stored
        /// in new header rows.
        /// </summary>
        private int iOperationType = -1;
        private Panel panel1;
        private GridControl grdBulkImportViews;
        private GridView gvBulkImportView;
        private GridColumn gcSaveSelectionView;
        private GridColumn gcSetAsDefault;
        private Panel panel2;
        private TextBox txtViewName;
        private Label label1;
        private Button btnClose;
        private Button btnDelete;
        private Button btnSave;
        private RepositoryItemCheckEdit rcSetasDefault;
        private Label label2;
        private CheckBox chkDefault;
        private GridColumn gcSelectionID;

        /// <summary>
        /// Columns to be saved with the view
        /// </summary>
        public DataSet SelectedColumns
        {
            get
            {
                return oDsSelectedCols;
            }
            set
            {
                oDsSelectedCols = value;
            }
        }

        /// <summary>
        /// View Selected in save dialog
        /// </summary>
        public String SelectedValue
        {
            get
            {
                return sSelectedValue;
            }

            set
            {
                sSelectedValue = value;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public frmSaveSelection()
        {
            InitializeComponent();
        }
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="roTools"></param>
        /// <param name="roDsViews"></param>
        /// <param name="riOperationType"></param>
        public frmSaveSelection(ref Tools roTools, ref DataSet roDsViews, int riOperationType)
        {
            InitializeComponent();
            oTools = roTools;
            // Keeps the same DataSet object the caller holds, so rows SaveView adds or edits are
            // visible through the caller's reference too.
            oDsViews = roDsViews;
            iOperationType = riOperationType;
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            string sErrMsg = null;
            try
            {
                // A blank or whitespace-only name stops here with a warning, before SaveView runs.
                if (txtViewName.Text.ToString().Trim().Equals(""))
                {
                    System.Windows.Forms.MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_2534"), 714004, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // SaveView catches its own exceptions and returns -1, so most failures arrive here
                // through sErrMsg rather than the catch below.
                if (SaveView(ref sErrMsg) == -1)
                    System.Windows.Forms.MessageBox.Show("The view could not be saved." + "\n\n" + sErrMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("The view could not be saved." + "\n\n" + ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }
        /// <summary>
        /// Deletes the saved view from CHOOSE_COLUMN_HDR and CHOOSE_COLUMN_DTL.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            String sErrMsg = "";
            String[] sStatements = new String[2];
            String[] sSelectInto = new String[1];
            int iRowsAffected = -1;
            int iSelectionId = -1;

            try
            {
                // No is the default button, so pressing Enter does not delete.
                if (MessageBox.Show(this, oTools.GetMessage("Are you sure you want to delete this record ?", 2100069, false), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    return;

                DataRow oRow = gvBulkImportView.GetDataRow(gvBulkImportView.FocusedRowHandle);

                // The default view cannot be deleted. A row flagged "1" gets a message and returns
                // before any SQL runs.
                if (oRow != null && oRow["IS_DEFAULT"].ToString() == "1")
                {
                    System.Windows.Forms.MessageBox.Show(MsgManager.GetMessage("M_4609"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (oRow != null)
                {
                    // The unboxing cast needs the column to hold Int32 values.
                    iSelectionId = (int)oRow["SELECTION_ID"];
                }
                else
                    return;

                // The header and detail rows for the id are sent together in one ExecuteSQL call.
                sStatements[0] = "DELETE FROM CHOOSE_COLUMN_HDR WHERE SELECTION_ID = " + iSelectionId;
                sStatements[1] = "DELETE FROM CHOOSE_COLUMN_DTL WHERE SELECTION_ID = " + iSelectionId;

                iRowsAffected = oTools.ExecuteSQL(oTools.Native, sStatements, ref sSelectInto, ref sErrMsg);

                // Any count other than 1 goes to the catch with the returned message, and the grid
                // row is kept.
                if (iRowsAffected != 1)
                    throw new Exception(sErrMsg);

                // The row is removed from the bound view only after the database call passes, and
                // then the edit controls are cleared so they no longer show the deleted view.
                gvBulkImportView.DeleteRow(gvBulkImportView.FocusedRowHandle);
                gvBulkImportView.RefreshData();
                txtViewName.Text = string.Empty;
                txtViewName.Tag = string.Empty;
                chkDefault.Checked = false;

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_1247"), 2100073, true) + "\n\n" + ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch
                {
                }

            }

        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmSaveSelection_Load(object sender, EventArgs e)
        {
            try
            {
                grdBulkImportViews.DataSource = null;
                // Binds to the table's DefaultView, so the grid shows the same rows SaveView later
                // adds to or changes.
                grdBulkImportViews.DataSource = oDsViews.Tables[0].DefaultView;
                string args = this.sSelectedValue;
                var view = this.gvBulkImportView;
                view.ClearSelection();

                var viewColumn = view.Columns["SELECTION_ID"];
                if (viewColumn != null)
                {
                    // Searches the SELECTION_ID column from row 0 for display text equal to
                    // SelectedValue. For example, "3" focuses and selects the row showing id 3,
                    // and no match leaves the focus untouched.
                    var rowHandle = view.LocateByDisplayText(0, viewColumn, args);
                    if (rowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle)
                    {
                        view.FocusedRowHandle = rowHandle;
                        view.FocusedColumn = viewColumn;
                        view.SelectRow(rowHandle);
                    }
                }

            }
            catch (Exception ex)
            {
                // Load errors are only logged, so the form still opens with whatever binding
                // succeeded.
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// This method will save entered Name and also saves selected columns.
        /// </summary>
        private int SaveView(ref String srErrIns)
        {
            // Returns -1 on any failure, with srErrIns set, or otherwise the count from
            // ExecuteSQL. Statements are collected in alStatements and sent in a single call at
            // the end.
            int RowsAffected = -1;
            int iSelectionId = -1;
            string sErrMsg = string.Empty;
            string[] sStatements = new string[1];
            string[] sSelectInto = new string[1];
            DataRow[] oDataRows = null;
            int iIsDefault = 0;
            ArrayList alStatements = new ArrayList();
            String sSQL = string.Empty;
            DataRow oViewRow;
            var ssql1 = "";
            bool boolViewModified = false;

            try
            {
                sSelectInto[0] = "";
                iIsDefault = chkDefault.Checked == true ? 1 : 0;
                // The trimmed name goes through CompileSQL and then FindIllegalCharacters, and a
                // result below 1 aborts with that check's message.
                ssql1 = oTools.CompileSQL(txtViewName.Text.Trim());
                if (oTools.FindIllegalCharacters(ssql1, ref sErrMsg) < 1)
                    throw new Exception(sErrMsg);
                if (oDsViews != null && oDsViews.Tables.Count > 0 && oDsViews.Tables[0].Rows.Count > 0)
                {
                    // Matches an existing view by exact name in memory. Quotes are doubled for
                    // DataTable.Select syntax, so O'Neil becomes SELECTION_NAME='O''Neil'.
                    oDataRows = oDsViews.Tables[0].Select("SELECTION_NAME='" + txtViewName.Text.Replace("'", "''") + "'");
                }

                // Existing view: the header keeps its name, only IS_DEFAULT changes, and its old
                // detail rows are deleted so the inserts below replace the whole column list.
                if (oDataRows != null && oDataRows.Length > 0)
                {
                    boolViewModified = true;
                    // The id to update comes from the row matched by name.
                    int.TryParse(oDataRows[0]["SELECTION_ID"].ToString(), out iSelectionId);

                    sSQL = "UPDATE CHOOSE_COLUMN_HDR SET IS_DEFAULT=" + iIsDefault + " WHERE SELECTION_ID=" + iSelectionId + " AND SCOPE = " + 1 + " AND OPERATION_TYPE = " + iOperationType;
                    alStatements.Add(sSQL);

                    sSQL = "DELETE FROM CHOOSE_COLUMN_DTL WHERE SELECTION_ID = " + iSelectionId;
                    alStatements.Add(sSQL);
                }
                else
                {
                    DataSet p_dsNextId = new DataSet();
                    // The new id is one more than the largest in the whole header table, or 1 when
                    // the table is empty. For example, ids 1, 2 and 5 give 6.
                    sStatements[0] = "*, select ISNULL(MAX(SELECTION_ID),0)+1 from CHOOSE_COLUMN_HDR ";
                    RowsAffected = oTools.GetData(oTools.Native, sStatements, ref p_dsNextId, ref sErrMsg);
                    if (RowsAffected == -1)
                        throw new Exception("");
                    int.TryParse(p_dsNextId.Tables[0].Rows[0][0].ToString(), out iSelectionId);
                    // The new header stores scope 1, the current login name and the default flag
                    // chosen above.
                    sSQL = "INSERT INTO CHOOSE_COLUMN_HDR(SELECTION_ID,SELECTION_NAME,LOGIN_NAME, SCOPE,OPERATION_TYPE,IS_DEFAULT) VALUES (" + iSelectionId + ",N'" + oTools.CompileSQL(txtViewName.Text.ToString().Trim()) + "',N'" + oTools.CompileSQL(oTools.LoginName.ToString()) + "'," + 1 + "," + iOperationType + " ," + iIsDefault + " )";
                    alStatements.Add(sSQL);
                }

                // Set before the statements run, so it holds this id even when execution later
                // fails.
                sSelectedValue = iSelectionId.ToString();

                // Marking this view as default clears IS_DEFAULT on other defaults with the same
                // scope and operation type. In memory only the first such row is cleared.
                if (iIsDefault == 1)
                {
                    sSQL = "UPDATE CHOOSE_COLUMN_HDR SET IS_DEFAULT=0 WHERE SCOPE = " + 1 + " AND OPERATION_TYPE = " + iOperationType + " AND IS_DEFAULT = 1 AND SELECTION_ID != " + iSelectionId;
                    alStatements.Add(sSQL);
                    DataRow[] rows = oDsViews.Tables[0].Select("SELECTION_ID <> " + iSelectionId + " AND IS_DEFAULT = 1");

                    if (rows.Length > 0)
                    {
                        rows[0]["IS_DEFAULT"] = 0;
                    }
                }

                // Adding selected rows for SELECTION ID in CHOOSE_COLUMN_DTL table
                if (oDsSelectedCols != null && oDsSelectedCols.Tables.Count > 0 && oDsSelectedCols.Tables[0].Rows.Count > 0)
                {
                    // One insert per selected column, appended after the header statements for the
                    // same id.
                    for (int iRow = 0; iRow < oDsSelectedCols.Tables[0].Rows.Count; iRow++)
                    {
                        sSQL = "INSERT INTO CHOOSE_COLUMN_DTL (SELECTION_ID,COLUMN_NAME,OBJECT_TYPE) VALUES (" + iSelectionId + ",N'" + oTools.CompileSQL(oDsSelectedCols.Tables[0].Rows[iRow]["COLUMN_NAME"].ToString()) + "'," + oDsSelectedCols.Tables[0].Rows[iRow]["OBJECT_TYPE"] + ")";
                        alStatements.Add(sSQL);
                    }
                }

                if (alStatements.Count > 0)
                {
                    string[] sStatementsw = new string[alStatements.Count];
                    String[] sSelectInto1 = new String[alStatements.Count];
                    alStatements.CopyTo(sStatementsw);
                    // Runs every collected statement in one call. A result of -1 hands its message
                    // back through srErrIns and leaves the in-memory table unchanged.
                    RowsAffected = oTools.ExecuteSQL(oTools.Native, sStatementsw, ref sSelectInto, ref sErrMsg);
                    if (RowsAffected == -1)
                    {
                        srErrIns = sErrMsg;
                    }
                    else
                    {
                        if (!boolViewModified)
                        {
                            // New view: the row is appended and AcceptChanges leaves it Unchanged,
                            // so the DataSet does not report it as a pending edit.
                            oViewRow = oDsViews.Tables[0].NewRow();
                            oViewRow["SELECTION_NAME"] = txtViewName.Text;
                            oViewRow["SELECTION_ID"] = iSelectionId;
                            oViewRow["IS_DEFAULT"] = iIsDefault;
                            oDsViews.Tables[0].Rows.Add(oViewRow);
                            oDsViews.AcceptChanges();

                        }
                        else if (oDataRows != null && oDataRows.Length > 0)
                        {
                            // Existing view: only the default flag is copied, because the name
                            // matched and the columns live in the database.
                            oDataRows[0]["IS_DEFAULT"] = iIsDefault;
                            oDsViews.AcceptChanges();
                        }

                        // Success clears the inputs, refreshes the grid and shows the confirmation
                        // here, so btnSave_Click adds no message of its own.
                        txtViewName.Text = string.Empty;
                        txtViewName.Tag = string.Empty;
                        chkDefault.Checked = false;
                        gvBulkImportView.RefreshData();
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_3483"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                // Returns sErrMsg, not ex.Message, so an exception not raised from that message
                // can return empty text. The full exception goes to the log.
                srErrIns = sErrMsg;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
                RowsAffected = -1;
            }
            return RowsAffected;
        }

        private void gvBulkImportView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try
            {
                // The Tag keeps the SELECTION_ID of the focused view. An invalid handle gives no
                // row, and the exception is only logged.
                txtViewName.Text = gvBulkImportView.GetDataRow(e.FocusedRowHandle)["SELECTION_NAME"].ToString();
                txtViewName.Tag = gvBulkImportView.GetDataRow(e.FocusedRowHandle)["SELECTION_ID"].ToString();

                // The check box mirrors the focused row's flag, so pressing Save again keeps it
                // unless the user changes it.
                if (gvBulkImportView.GetDataRow(e.FocusedRowHandle)["IS_DEFAULT"].ToString() == "1")
                    chkDefault.Checked = true;
                else
                    chkDefault.Checked = false;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Contains all the designed components
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not from the finalizer
            // path.
            if (disposing && (components != null))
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSaveSelection));
            this.panel1 = new System.Windows.Forms.Panel();
            this.grdBulkImportViews = new DevExpress.XtraGrid.GridControl();
            this.gvBulkImportView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcSaveSelectionView = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcSetAsDefault = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rcSetasDefault = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gcSelectionID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.chkDefault = new System.Windows.Forms.CheckBox();
            this.txtViewName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdBulkImportViews)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBulkImportView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcSetasDefault)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.grdBulkImportViews);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // grdBulkImportViews
            // 
            resources.ApplyResources(this.grdBulkImportViews, "grdBulkImportViews");
            this.grdBulkImportViews.MainView = this.gvBulkImportView;
            this.grdBulkImportViews.Name = "grdBulkImportViews";
            this.grdBulkImportViews.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rcSetasDefault});
            this.grdBulkImportViews.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvBulkImportView});
            // 
            // gvBulkImportView
            // 
            this.gvBulkImportView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcSaveSelectionView,
            this.gcSetAsDefault,
            this.gcSelectionID});
            this.gvBulkImportView.GridControl = this.grdBulkImportViews;
            this.gvBulkImportView.Name = "gvBulkImportView";
            this.gvBulkImportView.OptionsView.ShowGroupPanel = false;
            this.gvBulkImportView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvBulkImportView_FocusedRowChanged);
            // 
            // gcSaveSelectionView
            // 
            resources.ApplyResources(this.gcSaveSelectionView, "gcSaveSelectionView");
            this.gcSaveSelectionView.FieldName = "SELECTION_NAME";
            this.gcSaveSelectionView.Name = "gcSaveSelectionView";
            this.gcSaveSelectionView.OptionsColumn.AllowEdit = false;
            this.gcSaveSelectionView.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gcSaveSelectionView.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gcSetAsDefault
            // 
            resources.ApplyResources(this.gcSetAsDefault, "gcSetAsDefault");
            this.gcSetAsDefault.ColumnEdit = this.rcSetasDefault;
            this.gcSetAsDefault.FieldName = "IS_DEFAULT";
            this.gcSetAsDefault.Name = "gcSetAsDefault";
            this.gcSetAsDefault.OptionsColumn.AllowEdit = false;
            this.gcSetAsDefault.OptionsColumn.AllowFocus = false;
            this.gcSetAsDefault.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gcSetAsDefault.OptionsColumn.AllowMove = false;
            this.gcSetAsDefault.OptionsColumn.ReadOnly = true;
            this.gcSetAsDefault.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // rcSetasDefault
            // 
            resources.ApplyResources(this.rcSetasDefault, "rcSetasDefault");
            this.rcSetasDefault.Name = "rcSetasDefault";
            this.rcSetasDefault.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.rcSetasDefault.ValueChecked = 1;
            this.rcSetasDefault.ValueUnchecked = 0;
            // 
            // gcSelectionID
            // 
            resources.ApplyResources(this.gcSelectionID, "gcSelectionID");
            this.gcSelectionID.FieldName = "SELECTION_ID";
            this.gcSelectionID.Name = "gcSelectionID";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.chkDefault);
            this.panel2.Controls.Add(this.txtViewName);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.btnClose);
            this.panel2.Controls.Add(this.btnDelete);
            this.panel2.Controls.Add(this.btnSave);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // chkDefault
            // 
            resources.ApplyResources(this.chkDefault, "chkDefault");
            this.chkDefault.Name = "chkDefault";
            this.chkDefault.UseVisualStyleBackColor = true;
            // 
            // txtViewName
            // 
            resources.ApplyResources(this.txtViewName, "txtViewName");
            this.txtViewName.Name = "txtViewName";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // frmSaveSelection
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSaveSelection";
            this.Load += new System.EventHandler(this.frmSaveSelection_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdBulkImportViews)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBulkImportView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcSetasDefault)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
