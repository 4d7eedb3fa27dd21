/*
 * Loads an Excel sheet through a field mapping into a WRENCH_EXCEL_BOM table, shows it in a tree
 * list, validates it on a background thread and bulk-inserts it as BOM details, new child BOM
 * headers, plant rows and circuit references. FillDisplyList builds the table from oDsExcel.
 * ValidateThread runs ValidateLevel, ValidateChildItems, ValidateChildBOMs and PopulateErrors in
 * that order. ProcessImportResult, invoked back on the UI thread, then either shows the errors or
 * calls BulckImport and closes. The same table can be saved as an XML import script or written to
 * a new Excel file, while the nested CProgressBarManager drives the stage checkboxes and progress
 * bar.
 */
namespace BOM
{
    using System;
    using System.Data;
    using System.Threading;
    using System.Drawing;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using System.Collections;
    using System.Data.OleDb;
    using System.IO;

    using Shared;
    using Document;
    using WSecurity;
    using BOM;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraNavBar;
    using DevExpress.XtraTreeList.ViewInfo;
    using WBizLogics;
    using Nucleus_GateWay;
    using DevExpress.Data;
    using Utilities;

    /// <summary>
    /// Excel BOM Editor page
    /// </summary>
    public class frmExcelBOMEdit : Form
    {
        /// <summary>
        /// Part id of the BOM being edited. ValidateChildItems rejects a child whose PART_ID equals
        /// it, and ValidateChildBOMs checks level-1 rows against it. The -1 default, like that of
        /// the other ids here, stands until the constructor sets the real value.
        /// </summary>
        private int iParentPartId = -1;
        /// <summary>
        /// Target BOM id. Top-level rows become BOM_DTL items under it, GetMasterDetails reads its
        /// existing details, and import scripts are looked up by it. Load and VisibleChanged do
        /// their BOM lookups only when it is above zero.
        /// </summary>
        private int iBOMId = -1;
        private int iBOMUsageId = -1;
        /// <summary>
        /// Stays -1 in this class. BulckImport writes BOM_GROUP_ID only when the value is above
        /// zero, but still passes it into every queued UPDATE_CHILD_BOMID command.
        /// </summary>
        private int iBOMGroupId = -1;
        private int iBOMAlt = -1;
        /// <summary>
        /// Filled by reference through GetOpenImportScript. iImportID is the BOM_IMP_HDR key, and
        /// iImportFileID is the stored document that holds the script XML.
        /// </summary>
        private int iImportID = -1;
        private int iImportFileID = -1;
        /// <summary>
        /// Passed unchanged to GetFileDetails when the user picks a sheet; the constructor replaces
        /// this default.
        /// </summary>
        private int iIsTemplate = 1;
        /// <summary>
        /// Set to the number of sheet columns found by InitializeExcelClone and handed to
        /// InitializeFieldMapping.
        /// </summary>
        private int iSelectedIndex = -1;
        /// <summary>
        /// Only the value 1 makes VisibleChanged reload a saved script when no mapping has been
        /// loaded.
        /// </summary>
        private int iIsImportPending = 0; // 1 if import is pending
        /// <summary>
        /// Column names read from the selected sheet. The advanced mapping dialog receives them and
        /// can replace them on OK.
        /// </summary>
        private string[] sExcelColums = null;
        /// <summary>
        /// Event Handler to be called if validate Succeeded
        /// </summary>
        public event EventHandlerForExcelImport EventValidImport = null;
        /// <summary>
        /// Written on the validation thread as error count equal to zero, and reset by
        /// btnImport_Click before each run.
        /// </summary>
        private bool bErrorFreeValidation;
        /// <summary>
        /// Worker running ValidateThread. Null or not alive means btnImport starts a run; alive
        /// means btnImport stops it. ValidateThread clears it before handing results to the UI
        /// thread, so a later close does not prompt.
        /// </summary>
        private Thread oValidateThread;
        /// <summary>
        /// Holds the WRENCH_EXCEL_BOM table that the grid binds to, validation edits, scripts save
        /// and BulckImport reads. Null means it must be rebuilt, and FillDisplyList returns at once
        /// whenever it is not null.
        /// </summary>
        private DataSet oDsWrenchVsExcel = null;
        private CDateTimeFormatter oFormatter;
        /// <summary>
        /// Mapping set with the WRENCH_BOM_TABLE, EXCEL_BOM_COLUMNS and EXCEL_SHEET tables that
        /// FillDisplyList reads. btnSelectXLSfile stores a copy of the clone here, while the
        /// advanced dialog stores the clone instance itself.
        /// </summary>
        private DataSet oDsExcel = null;
        /// <summary>
        /// Master lookup tables loaded by GetMasterDetails at the start of ValidateChildItems,
        /// named by position after the query order.
        /// </summary>
        private DataSet oDsMastersClone = null;
        /// <summary>
        /// Working mapping set that sheet selection and the advanced dialog modify before it is
        /// published to oDsExcel.
        /// </summary>
        private DataSet oDsExcelClone = null;
        /// <summary>
        /// Opened in SaveScriptToExcel and closed at its end. AddRowToExcelFromTable runs its
        /// INSERTs through the command bound to this connection.
        /// </summary>
        private OleDbConnection oOledbExcelConnection = null;
        private OleDbCommand oOledbExcelCommand = null;
        private Shared.Tools oTools = null;
        /// <summary>
        /// Built with a reference to this form so it can send its control updates through Invoke
        /// from the validation worker.
        /// </summary>
        private frmExcelBOMEdit.CProgressBarManager oProgressManager;
        private BOMUtilities oBOMFuns;
        private WSecurity.Tools oSecurity;
        private Document.DocumentTools oDocumentTools;
        /// <summary>
        /// Stays -1 until Load reads the BOM category; it is 1 when the category id is 0, otherwise
        /// 0. Checks that test for 0 treat -1 like 1, but the sibling item-number check in
        /// ValidateChildItems tests for 0 and for 1, so it runs for neither when the value is -1.
        /// </summary>
        int iIsStandardBom = -1;
        /// <summary>
        /// Set false at the start of ProcessImportResult and true only after BulckImport succeeds.
        /// It is public so the opener can read it after the form has closed.
        /// </summary>
        public bool bIsImportSuccess;

        private System.Windows.Forms.SaveFileDialog sfdExcel;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbAdvanced;
        private System.Windows.Forms.ToolStripButton tsbClear;
        private System.Windows.Forms.GroupBox gpbControls;
        private System.Windows.Forms.Button btnDetails;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnSelectXLSfile;
        private System.Windows.Forms.TextBox txtExcelFilePath;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Button btnImport;
        public System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.GroupBox gpbData;
        private System.Windows.Forms.Panel pnlProgress;
        private System.Windows.Forms.CheckBox chkConclude;
        private System.Windows.Forms.Label lblStaticText;
        private System.Windows.Forms.Label lblTotalProgress;
        private System.Windows.Forms.CheckBox chkBOMs;
        private System.Windows.Forms.CheckBox chkInitial;
        private System.Windows.Forms.CheckBox chkParts;
        private System.Windows.Forms.CheckBox chkLevel;
        private System.Windows.Forms.ProgressBar pbrProgressBar;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblErrors;
        private DevExpress.XtraTreeList.TreeList xtlBOM;
        private System.Windows.Forms.Button btnWriteToExcel;
        private System.Windows.Forms.Button btnCancelScript;
        public System.Windows.Forms.Button btnSaveScript;
        private System.Windows.Forms.CheckBox chkImport;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Matches CanSkipField, which SaveScriptToExcel calls through this delegate to choose the
        /// sheet's columns.
        /// </summary>
        private delegate bool DelegateCanSkipColumn(DataColumn voCol, ref DataRow roRow);
        /// <summary>
        /// Matches ProcessImportResult so ValidateThread can pass its results to Control.Invoke and
        /// run it on the UI thread.
        /// </summary>
        private delegate void DelegateProcessImportResult(bool vbErrorFreeValidation, long vlErrorCount, int iWarnCount);

        // Class specific functions
        #region "Miscellaneous"

        private void Initialize_External_Modules(ref Shared.Tools roTools)
        {
            // oTools is stored first because each helper built next receives it by reference. The
            // progress manager needs this form so it can marshal its updates onto the UI thread.
            oTools = roTools;
            //Initialise Modules
            oBOMFuns = new BOMUtilities(ref oTools);
            oSecurity = new WSecurity.Tools(ref oTools);
            oDocumentTools = new Document.DocumentTools(ref oTools);
            oProgressManager = new CProgressBarManager(this);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="roTools">Tools object</param>
        /// <param name="viParentPartId">int</param>
        /// <param name="viBOMID">int</param>
        /// <param name="viBOMUsageId">int</param>
        /// <param name="viIsTemplate">int (0/1)</param>
        /// <param name="viBOMAlt">int</param>
        /// <param name="viIsImportPending">int</param>
        internal frmExcelBOMEdit(ref Shared.Tools roTools, int viParentPartId, int viBOMID, int viBOMUsageId, int viBOMAlt, int viIsTemplate, int viIsImportPending)
        {
            // Controls are created first because the progress manager built next writes to them.
            // The ids follow, and no data is loaded until the form becomes visible.
            InitializeComponent();
            Initialize_External_Modules(ref roTools);
            iParentPartId = viParentPartId;
            iBOMId = viBOMID;
            iBOMUsageId = viBOMUsageId;
            iBOMAlt = viBOMAlt;
            iIsTemplate = viIsTemplate;
            iIsImportPending = viIsImportPending;
        }
        /// <summary>
        /// Finalizer to kill thread resources
        /// </summary>
        ~frmExcelBOMEdit()
        {
            // Aborts any live validation thread without asking and clears the progress display.
            StopAllThreads(false);
        }

        #endregion

        /// <summary>
        ///  Saves the current import script
        /// </summary>
        /// <param name="sender">Sender of event (Button)</param>
        /// <param name="e">EventArguments</param>
        private void btnSaveScript_Click(object sender, System.EventArgs e)
        {
            try
            {
                bool bIsAdd;
                int iResult = -1;
                string sResult = string.Empty;
                string sTempFile = string.Empty;

                // A script can be saved only once a grid table exists. A missing set, or one with
                // no tables, shows a message and stops here.
                if ((oDsWrenchVsExcel == null) || (!(oDsWrenchVsExcel.Tables.Count > 0)))
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2060"), 2100030, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                oTools.Msg("Analyzing Information.");
                Cursor.Current = Cursors.WaitCursor;
                // GetOpenImportScript returns -1 on failure, which ends the save without a
                // message. A result of 0 means this BOM has no open script, so a new header is
                // inserted. Any other value means the ids it filled by reference point at an
                // existing script that is overwritten.
                iResult = oBOMFuns.GetOpenImportScript(iBOMId, ref iImportID, ref iImportFileID);
                if (iResult == -1) return;
                bIsAdd = (iResult == 0);
                // The existing script's stored file is removed before the new one is added, so the
                // header is left pointing at a single document.
                if(!bIsAdd) DeleteCurrentScript(iImportFileID);
                sTempFile = Path.Combine(Path.GetTempPath(), "TempScript.xml");
                // AcceptChanges commits the validation edits before WriteXml runs. WriteSchema
                // embeds column types, captions and the SL_NO key, so ReloadScript can read the
                // file back with ReadSchema into the same table shape.
                oDsWrenchVsExcel.AcceptChanges(); oDsWrenchVsExcel.WriteXml(sTempFile, XmlWriteMode.WriteSchema);
                Utilities.DocumentTools oIntDocumentTools = new Utilities.DocumentTools(ref oTools);
                // iImportFileID is passed by reference. Whatever value it holds after this call is
                // the FILE_ID that AddOrUpdateImportScript records.
                iResult = oIntDocumentTools.Add_File(ref iImportFileID, sTempFile, ref sResult, NucleusEnumerators.Document.DocumentType.OTHER);
                if (iResult == -1)
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3196"), 2100031, true) + "\n\n" + sResult, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // Inserts or updates the BOM_IMP_HDR row. That method shows its own success or
                // failure message, so nothing more is shown here.
                AddOrUpdateImportScript(iBOMId, oTools.LoginName, iImportFileID, bIsAdd, iImportID);
            }
            catch (Exception oException)
            {
                MessageBox.Show(oException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try { oTools.ErrorLog(oException.ToString(), oException.Message, "", this.Name, "BOM"); }
                catch { }
            }
            finally
            {
                // Pairs with the status text set above and restores the cursor, even when a step
                // returned early or threw.
                oTools.Msg();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Closes form
        /// </summary>
        /// <param name="sender">Sender of event (Button)</param>
        /// <param name="e">EventArguments</param>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Close raises FormClosing. When validation is running, FormClosing asks before
                // stopping it and can cancel the close.
                Close();
            }
            catch (Exception oException)
            {
                MessageBox.Show(oException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try { oTools.ErrorLog(oException.ToString(), oException.Message, "", this.Name, "BOM"); }
                catch { }
            }
            finally
            {
            }
        }


        /// <summary>
        /// Cancels the entire Script
        /// </summary>
        /// <param name="sender">Sender of event (Button)</param>
        /// <param name="e">EventArguments</param>
        private void btnCancelScript_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Reads the current open script into iImportID and iImportFileID; -1 means the
                // lookup itself failed.
                int iResult = oBOMFuns.GetOpenImportScript(iBOMId, ref iImportID, ref iImportFileID);
                if (iResult == -1)
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_4271"), 2100032, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // An import id of zero or less means this BOM has no open script to cancel.
                if (!(iImportID > 0))
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_4208"), 2100033, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // No is the default button, so pressing Enter leaves the script untouched.
                if (MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_284"), 2100034, false), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }
                // The stored XML is deleted first, when there is one, and then the header is
                // marked ABORTED. The header row itself stays; only its status changes.
                if(iImportFileID > 0) DeleteCurrentScript(iImportFileID);
                UpdateScriptStatus(EBOM_IMPORT_STATUS.ABORTED, iImportID);
                return;
            }
            catch (Exception oException)
            {
                MessageBox.Show(oException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try { oTools.ErrorLog(oException.ToString(), oException.Message, "", this.Name, "BOM"); }
                catch { }
            }
            finally
            {
            }
        }


        /// <summary>
        /// Writes the list to an Excel file
        /// </summary>
        /// <param name="sender">Sender of event (Button)</param>
        /// <param name="e">EventArguments</param>
        private void btnWriteToExcel_Click(object sender, System.EventArgs e)
        {
            int result = -1;
            string sResult = "";
            try
            {
                // The export reads the grid table, so a form with nothing loaded throws here and
                // the catch shows the message.
                if (oDsWrenchVsExcel == null || oDsWrenchVsExcel.Tables.Count == 0)
                    throw new Exception("No proper data to write.");
                // CreatePrompt asks before a file that does not exist is created. The filter
                // offers .xls names, matching the Excel 8.0 connection that SaveScriptToExcel
                // opens.
                sfdExcel.CreatePrompt = true;
                sfdExcel.Filter = "Excel Files|*.xls";
                if (sfdExcel.ShowDialog(this) != DialogResult.Cancel)
                {
                    if (sfdExcel.FileName != string.Empty)
                    {
                        AppLink.Excel_Interface oExcelInt = new AppLink.Excel_Interface();
                        // CreateExcelFile signals success with 1. Any other result throws with the
                        // text it returned in sResult.
                        result = oExcelInt.CreateExcelFile(sfdExcel.FileName, ref sResult);
                        if (result != 1)
                            throw new Exception(sResult);
                        // SaveScriptToExcel opens the workbook through OLE DB, so it runs only
                        // once the file exists on disk.
                        if (File.Exists(sfdExcel.FileName))
                            SaveScriptToExcel(sfdExcel.FileName);
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try { oTools.ErrorLog(err.ToString(), err.Message, " ", this.Name, " BOM"); }
                catch { }
            }
        }


        /// <summary>
        /// Resurrect the grid with current data source
        /// </summary>
        private void ResurrectGrid()
        {
            // Rebuilds the tree list columns from the current table and rebinds the grid. It runs
            // after loading, after a script is reloaded, and after every validation run or stop.
            Cursor.Current = Cursors.WaitCursor;

            // Unbinding and clearing nodes and columns first keeps columns from an earlier table
            // layout out of the new grid.
            oDsWrenchVsExcel.AcceptChanges();
            xtlBOM.DataSource = null;
            xtlBOM.Nodes.Clear();
            xtlBOM.Columns.Clear();
            try
            {
                int iIndex = -1;
                DevExpress.XtraTreeList.Columns.TreeListColumn oColumn;
                // One grid column is added per table column, in table order. Visible indexes count
                // up only for the columns that are shown, so the first shown column gets 0.
                for (int iLoop = 0; iLoop < oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].Columns.Count; iLoop++)
                {
                    oColumn = xtlBOM.Columns.AddField(oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].Columns[iLoop].ColumnName);
                    oColumn.Caption = oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].Columns[iLoop].Caption;

                    switch (oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].Columns[iLoop].ColumnName)
                    {
                        // These system columns hold resolved ids, hierarchy links and flags used
                        // by validation and BulckImport. They stay in the table but are hidden
                        // with VisibleIndex -1.
                        case "SL_NO":
                        case "PARENT_SL_NO":
                        case "ROOT_PARENT_SL_NO":
                        case "CHILD_PART_ID":
                        case "BOM_GROUP_ID":
                        case "BOM_USAGE_ID":
                        case "REV_SERIES_ID":
                        case "WORK_FLOW_TEAM_ID":
                        case "SOURCE_ID":
                        case "GENO_KEY":
                        case "INT_REV_NO":
                        case "BOM_STATUS":
                        case "SUB_ITEM_NO":
                        case "IS_VARIANT":
                        case "IS_CONFIGURABLE":
                        case "ITEM_CAT_ID":
                        case "LEVEL":
                        case "CHILD_BOM_ID":
                        case "IS_UNDER_REV":
                        case "ITEM_ID":
                        case "ITEM_INDICATOR":
                        case "BASE_UOM_CODE":
                        case "QTY_AS_REQD":
                        case "ROUTING_REQD":
                        case "WORKFLOW_TEAM_ID":
                        case "BOM_CATEGORY_ID":
                        case "CAN_AVOID":
                        case "CIRCUIT_REF":
                        // This verbatim string contains a literal backslash, so it is the same
                        // name FillDisplyList writes with an escaped backslash. Names ending in \W
                        // are the mapped sheet fields.
                        case @"IS_LATEST\W":
                            
                            oColumn.VisibleIndex = -1;
                            break;
                        default:
                            switch (oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].Columns[iLoop].ColumnName.Trim ())
                            {
                                case "IS_ERROR" :
                                    oColumn.OptionsColumn.AllowEdit = false;
                                    break;
                                default:
                                    oColumn.OptionsColumn.AllowEdit = true;
                                    break;
                            }
                            switch (oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].Columns[iLoop].ColumnName.Trim())
                            {
                                case "IS_WARNING":
                                    oColumn.OptionsColumn.AllowEdit = false;
                                    break;
                                default:
                                    oColumn.OptionsColumn.AllowEdit = true;
                                    break; 
                            
                            }
                            oColumn.VisibleIndex = ++iIndex;
                            oColumn.BestFit();
                            oColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
                            break;
                    }
                    if (oColumn.Name == "colIS_ERROR")
                    {
                        oColumn.Width = 257;
                    }
                }
                iIndex = -1;
                // IS_ERROR is moved to the second visible position once all columns exist.
                // ProcessImportResult hides it again when it shows warnings instead.
                xtlBOM.Columns["IS_ERROR"].VisibleIndex = 1;
                oTools.Msg("Building list, Please wait...");
                oDsWrenchVsExcel.AcceptChanges();
                // SetLevelAndParent and PopulateErrors both leave a RowFilter on this DefaultView,
                // and the grid binds to the view. The filter must be emptied here, or the grid
                // would show only the rows matched by the last validation filter.
                oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].DefaultView.RowFilter = string.Empty;
                xtlBOM.Nodes.Clear();
                xtlBOM.RootValue = null;
                // The grid is bound to the view rather than the table, so the cleared filter
                // decides which rows appear.
                xtlBOM.DataSource = oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].DefaultView;
                oTools.Msg();
                xtlBOM.BringToFront();
                // The label counts table rows, which is also the number shown now that the filter
                // is empty.
                lblErrors.Text = "Number of Items : " + oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].Rows.Count.ToString().Trim();
                xtlBOM.Enabled = true;
                Cursor.Current = Cursors.Default;
            }
            catch (Exception oException)
            {
                // Failures are only logged. The caller gets no signal, and the grid can be left
                // unbound.
                try { oTools.ErrorLog(oException.ToString(), oException.Message, "RessurrectGrid", this.Name, "BOM"); }
                catch { }
            }
        }

        /// <summary>
        /// Fills the DataTable with Field Mappings from Wrench
        /// </summary>
        private bool FillDisplyList()
        {
            Type oFieldType;
            object oField;
            DataRow oRow;
            int iSNo = 0;
            try
            {
                // Acts as a cache. btnSelectXLSfile, tsbAdvanced and VisibleChanged set
                // oDsWrenchVsExcel to null first when they want a rebuild.
                if (oDsWrenchVsExcel != null)
                    return true;

                oTools.Msg("Loading Data...");
                Cursor.Current = Cursors.WaitCursor;
                oDsWrenchVsExcel = new DataSet();
                // Tables.Add() creates a table with a generated name. It is renamed
                // WRENCH_EXCEL_BOM only after all rows are in, and from then on other methods can
                // find it by that name.
                DataTable oDisplayList = oDsWrenchVsExcel.Tables.Add();
                //Add System Defined list.
                oDisplayList.Columns.Add("IS_ERROR", typeof(string)).Caption = "Error";
                // These fixed columns carry validation output. IS_ERROR and IS_WARNING collect
                // messages, the SL_NO columns describe the hierarchy, and the id columns receive
                // values resolved from the masters. The captions are what the grid and the Excel
                // export show.
                oDisplayList.Columns.Add("IS_WARNING", typeof(string)).Caption = "Warning";
                oDisplayList.Columns.Add("SL_NO", typeof(int)).Caption = "Sl.No";
                oDisplayList.Columns.Add("PARENT_SL_NO", typeof(int)).Caption = "Parent Sl.No";
                oDisplayList.Columns.Add("ROOT_PARENT_SL_NO", typeof(int)).Caption = "Root Parent Sl.No";
                oDisplayList.Columns.Add("CHILD_PART_ID", typeof(int)).Caption = "Part Number";
                oDisplayList.Columns.Add("BOM_GROUP_ID", typeof(int)).Caption = "BOM Group";
                oDisplayList.Columns.Add("BOM_USAGE_ID", typeof(int)).Caption = "BOM Usage";
                oDisplayList.Columns.Add("REV_SERIES_ID", typeof(int)).Caption = "Revision Series";
                oDisplayList.Columns.Add("WORK_FLOW_TEAM_ID", typeof(string)).Caption = "Workflow Team";
                oDisplayList.Columns.Add("SOURCE_ID", typeof(string)).Caption = "Source";
                oDisplayList.Columns.Add("GENO_KEY", typeof(int)).Caption = "Genealogy Id";
                oDisplayList.Columns.Add("INT_REV_NO", typeof(int)).Caption = "Revision No";
                oDisplayList.Columns.Add("BOM_STATUS", typeof(int)).Caption = "Revision No";
                oDisplayList.Columns.Add("SUB_ITEM_NO", typeof(string)).Caption = "Sub Item No";
                oDisplayList.Columns.Add("IS_VARIANT", typeof(int)).Caption = "BOM type";
                oDisplayList.Columns.Add("IS_CONFIGURABLE", typeof(int)).Caption = "Configurable";
                oDisplayList.Columns.Add("ITEM_CAT_ID", typeof(int)).Caption = "Item Category";
                oDisplayList.Columns.Add("CHILD_BOM_ID", typeof(int)).Caption = "Child BOM Id";
                oDisplayList.Columns.Add("IS_UNDER_REV", typeof(int)).Caption = "Is Under Rev";
                oDisplayList.Columns.Add("ITEM_ID", typeof(int)).Caption = "Item Id";
                oDisplayList.Columns.Add("ITEM_INDICATOR", typeof(int)).Caption = "Item Indicator";
                oDisplayList.Columns.Add("BASE_UOM_CODE", typeof(string)).Caption = "Base UOM Code";
                oDisplayList.Columns.Add("QTY_AS_REQD", typeof(int)).Caption = "Qty As Reqd";
                oDisplayList.Columns.Add("ROUTING_REQD", typeof(int)).Caption = "rOUTING rEQD";
                oDisplayList.Columns.Add("BOM_CATEGORY_ID", typeof(int)).Caption = "BOM Category Id";

                // LEVEL receives the segment count of the sheet level, so 1.2.4 gives 3. A
                // CAN_AVOID of 1 suppresses most later error messages on that row.
                oDisplayList.Columns.Add("LEVEL", typeof(int)).Caption = "Level"; ;
                oDisplayList.Columns.Add("CAN_AVOID", typeof(int)).Caption = "Can Avoid";
                // CIRCUIT_REF holds the expanded, comma-joined list built by ValidateChildItems,
                // which is separate from the raw CIRCUIT_REF\W field.
                oDisplayList.Columns.Add("CIRCUIT_REF", typeof(string)).Caption = "Circuit Ref(Split)";
               
                // Every mapped field becomes a string column, so sheet values are kept as text and
                // parsed during validation.
                oFieldType = typeof(string);

                //Add Database defined columns.
                for (int iLoop = 0; iLoop < oDsExcel.Tables["WRENCH_BOM_TABLE"].Rows.Count; iLoop++)
                {
                    // One column is added per WRENCH_BOM_TABLE row. It is named by FIELD_NAME,
                    // which gives the \W names that validation reads, and captioned with CAPTION.
                    oDisplayList.Columns.Add(oDsExcel.Tables["WRENCH_BOM_TABLE"].Rows[iLoop]["FIELD_NAME"].ToString().Trim(), oFieldType).Caption = oDsExcel.Tables["WRENCH_BOM_TABLE"].Rows[iLoop]["CAPTION"].ToString().Trim();

                }
                //build a row for each Part number
                string sExcelColumnForPart_No = oDsExcel.Tables["EXCEL_BOM_COLUMNS"].Rows.Find(oDsExcel.Tables["WRENCH_BOM_TABLE"].Rows.Find("ITEM_NO\\W")["LINK"])["EXCEL_COLUMN_NAME"].ToString().Trim();
                // sExcelColumnForPart_No is the sheet column linked to the ITEM_NO\W field.
                // Rows.Find goes from that mapping row to its LINK, and from the LINK to
                // EXCEL_COLUMN_NAME in EXCEL_BOM_COLUMNS, so both tables need primary keys.
                DataTable oTable = oDsExcel.Tables["EXCEL_SHEET"];
                oTable.AcceptChanges();
                iSNo = 0;
                oRow = null;
                for (int iLoop = 0; iLoop < oDsExcel.Tables["EXCEL_SHEET"].Rows.Count; iLoop++)
                {
                    // Sheet rows whose linked cell is DBNull or blank are skipped, so SL_NO counts
                    // the kept rows. For example, sheet rows 1, 2 and 3 with row 2 blank become
                    // SL_NO 1 and 2.
                    if (oDsExcel.Tables["EXCEL_SHEET"].Rows[iLoop][sExcelColumnForPart_No] != System.DBNull.Value && !oDsExcel.Tables["EXCEL_SHEET"].Rows[iLoop][sExcelColumnForPart_No].ToString().Trim().Equals(string.Empty))
                    {
                        oRow = oDisplayList.NewRow();
                        try
                        {
                            // SL_NO is assigned before any field is copied, so a row whose copying
                            // throws still gets a unique key.
                            oRow["SL_NO"] = ++iSNo;
                            for (int jLoop = 0; jLoop < oDsExcel.Tables["WRENCH_BOM_TABLE"].Rows.Count; jLoop++)
                            {
                                // IS_LATEST\W is filled with Y rather than read from the sheet.
                                // SetLevelAndParent filters levels on the first letter of this
                                // field.
                                if (oDsExcel.Tables["WRENCH_BOM_TABLE"].Rows[jLoop]["FIELD_NAME"].ToString().Trim() == "IS_LATEST\\W")
                                    oRow[oDsExcel.Tables["WRENCH_BOM_TABLE"].Rows[jLoop]["FIELD_NAME"].ToString().Trim()] = "Y";
                                else
                                {
                                    oField = oDsExcel.Tables["WRENCH_BOM_TABLE"].Rows[jLoop]["LINK"];
                                    // Fields with no sheet column linked stay DBNull.
                                    if (oField == DBNull.Value)
                                        continue;
                                    try
                                    {
                                        // The field's LINK finds its EXCEL_COLUMN_NAME, and that
                                        // cell of the current sheet row is copied. A failed lookup
                                        // or conversion stores DBNull for this field only.
                                        oRow[oDsExcel.Tables["WRENCH_BOM_TABLE"].Rows[jLoop]["FIELD_NAME"].ToString().Trim()] = oDsExcel.Tables["EXCEL_SHEET"].Rows[iLoop][oDsExcel.Tables["EXCEL_BOM_COLUMNS"].Rows.Find(oField)["EXCEL_COLUMN_NAME"].ToString().Trim()];
                                    }
                                    catch
                                    {
                                        oRow[oDsExcel.Tables["WRENCH_BOM_TABLE"].Rows[jLoop]["FIELD_NAME"].ToString().Trim()] = System.DBNull.Value;
                                    }
                                }
                            }
                        }
                        catch { }
                        // The row is added even if the copy loop threw partway, keeping whatever
                        // fields were filled before the error.
                        oDisplayList.Rows.Add(oRow);
                    }
                }
                oDisplayList.TableName = "WRENCH_EXCEL_BOM";
                // SL_NO becomes the primary key, so no two rows share a number. PARENT_SL_NO
                // values and the Select filters in validation and import refer to it.
                oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].PrimaryKey = new DataColumn[] { oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].Columns["SL_NO"] };
                oDsWrenchVsExcel.AcceptChanges();
                ResurrectGrid();
            }
            catch (Exception oException)
            {
                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_160"), 2100038, true) + "\n\n" + oException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try { oTools.ErrorLog(oException.ToString(), oException.Message, " ", this.Name, " BOM"); }
                catch { }
            }
            finally
            {
                oTools.Msg();
                Cursor.Current = Cursors.Default;
            }
            // The result is true on every path. Failures are reported only by the message box in
            // the catch.
            return true;
        }
        private bool ValidateLevel()
        {
            // First validation stage. For every row it clears CIRCUIT_REF and lets
            // SetLevelAndParent set LEVEL, ROOT_PARENT_SL_NO and PARENT_SL_NO. The later stages
            // use those columns to find parents and siblings.
            DataTable oDataTable = oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"];
            DataRow oDataRow;
            try
            {
                for (int iLoop = 0; iLoop < oDataTable.Rows.Count; iLoop++)
                {
                    // One progress step per row, matching the row count ValidateThread gave
                    // SetLevel as this stage's maximum.
                    oProgressManager.Increment(false);
                    oDataRow = oDataTable.Rows[iLoop];
                    try
                    {
                        // Because every resolved list is cleared here, only rows that
                        // ValidateChildItems has already processed carry a CIRCUIT_REF during its
                        // run. Its duplicate check depends on that.
                        oDataRow["CIRCUIT_REF"] = System.DBNull.Value;
                        // The return value is ignored; problems reach the user only through text
                        // appended to IS_ERROR.
                        SetLevelAndParent(ref oDataRow, ref oDataTable, "LEVEL_NO\\W", @"IS_LATEST\W", @"ASSIGN_BOM\W");
                    }
                    catch (System.Threading.ThreadAbortException) { }
                    catch (Exception oException)
                    {
                        // Catching ThreadAbortException above does not end an abort, because the
                        // runtime raises it again at the end of that catch, so StopAllThreads
                        // still stops the loop. Other exceptions are appended to the row's
                        // IS_ERROR. Using += on a DBNull cell yields just the new text, since
                        // DBNull.Value adds no characters when concatenated.
                        oDataRow["IS_ERROR"] += "Error:" + oException.Message;
                        try { oTools.ErrorLog(oException.ToString(), oException.Message, " ", this.Name, " BOM"); }
                        catch { }
                    }
                }
            }
            catch (Exception)
            {
                // Only a failure outside the per-row handling returns false.
                return false;
            }
            return true;
        }
        //Sets the level number and parent numbers
        private bool SetLevelAndParent(ref DataRow roNewRow, ref DataTable roTable, string vsLevelMappedField, string vsIsLatestMappedField, string vsAssignBOMMappedField)
        {
            // Parses a dotted level such as 2.3.1 from the mapped level field and finds the row it
            // hangs under. Each problem appends to IS_ERROR and either returns at once or clears
            // bLevelOK. The method leaves a RowFilter on roTable.DefaultView, which ResurrectGrid
            // and PopulateErrors replace later.
            bool bLevelOK = true;
            //filter condition : if multiple item are there in the same level then both should be the parent of next child 🠶 if they are alternate part number
            try
            {
                int[] iLevel;
                int iLoop;
                string sLevel, sPreviousLevelNo, sLevelMainpart;
                string[] sSplitted;
                DataView ov;
                DataRow roNewRow11;

                //Check level
                if (!(roNewRow[vsLevelMappedField] != null && !roNewRow[vsLevelMappedField].ToString().Trim().Equals(string.Empty)) || roNewRow[vsLevelMappedField].ToString().Equals(DBNull.Value))
                {
                    // A missing or blank level is rejected. roNewRow11 is only another name for
                    // the same row.
                    roNewRow11 = roNewRow;
                    roNewRow11["IS_ERROR"] += "Level Number Required; ";
                    return false;
                }
                sLevel = roNewRow[vsLevelMappedField].ToString().Trim();
                // A level that starts or ends with a dot is rejected before splitting. An inner
                // empty segment, as in 1..2, fails the parse below instead.
                if (sLevel.Substring(0, 1).Equals(".") || sLevel.Substring(sLevel.Length - 1, 1).Equals("."))
                {
                    roNewRow11 = roNewRow;
                    roNewRow11["IS_ERROR"] += "Invalid Level Number specified;";
                    return false;
                }
                sSplitted = sLevel.Split(new char[] { '.' });
                if (sSplitted.Length == 0)
                {
                    roNewRow11 = roNewRow;
                    roNewRow11["IS_ERROR"] += "Level Number not specified;";
                    return false;
                }
                iLevel = new int[sSplitted.Length];
                // Each segment must parse as an int above zero, so 1.0.2 and 1.x are rejected. For
                // 2.3.1, iLevel becomes {2, 3, 1}.
                for (iLoop = 0; iLoop < sSplitted.Length; iLoop++)
                {
                    if (!int.TryParse(sSplitted[iLoop], out iLevel[iLoop]) || iLevel[iLoop] <= 0)
                    {
                        roNewRow11 = roNewRow;
                        roNewRow11["IS_ERROR"] += "Invalid Level Number;";
                        return false;
                    }
                }

                // The item-type field must be filled; FillDisplyList writes Y into it for every
                // row.
                if (roNewRow[vsIsLatestMappedField].ToString().Trim() == string.Empty)
                {
                    roNewRow11 = roNewRow;
                    roNewRow11["IS_ERROR"] += "Type of Item unspecified;";
                    return false;
                }


                // Counts rows with the same trimmed level whose item type begins with Y. When the
                // current row also begins with Y, it is part of that count, so more than one means
                // a duplicate. The segment checks above leave sLevel as parsable numbers and dots,
                // so it cannot contain a quote.
                roTable.DefaultView.RowFilter = "TRIM([" + vsLevelMappedField + "])='" + sLevel + @"' AND SUBSTRING(TRIM([" + vsIsLatestMappedField + @"]),1,1) = 'Y'";
                ov = roTable.DefaultView;
                if (roNewRow[vsIsLatestMappedField].ToString().Trim().Substring(0, 1).ToUpper().Equals("Y"))
                {
                    if (ov.Count > 1)
                    {
                        // Non-standard BOMs reject any shared level. Other BOMs allow sharing only
                        // when ITEM_CAT_ID\W is exactly Alternate.
                        if (iIsStandardBom == 0)
                        {
                            roNewRow11 = roNewRow;
                            roNewRow11["IS_ERROR"] += "Level Number already used;";
                            return false;
                        }
                        else
                        {
                            if (roNewRow["ITEM_CAT_ID\\W"].ToString() != "Alternate")
                            {
                                roNewRow11 = roNewRow;
                                roNewRow11["IS_ERROR"] += "Level Number already used;";
                                return false;
                            }
                        }
                    }
                }
                // LEVEL is the segment count, so 2.3.1 gives 3 and a single segment gives 1.
                // ROOT_PARENT_SL_NO receives the first segment, 2 in this example, not a serial
                // number.
                roNewRow["LEVEL"] = iLevel.Length;
                //identify the parent
                roNewRow["ROOT_PARENT_SL_NO"] = iLevel[0].ToString().Trim();
                // A single-segment level gets PARENT_SL_NO 0, which BulckImport uses to add the
                // row directly to the target BOM.
                if (iLevel.Length == 1)
                {
                    roNewRow["PARENT_SL_NO"] = 0;
                }
                else
                {
                    sPreviousLevelNo = sLevelMainpart = string.Empty;
                    // Builds the parent level and a prefix for the sibling check. For 2.3.1,
                    // sPreviousLevelNo becomes 2.3 and sLevelMainpart becomes 2.3. with a trailing
                    // dot.
                    for (iLoop = 0; iLoop < iLevel.Length - 1; iLoop++)
                    {
                        sPreviousLevelNo += iLevel[iLoop].ToString().Trim() + ((iLoop < iLevel.Length - 2) ? "." : string.Empty);
                        sLevelMainpart += iLevel[iLoop].ToString().Trim() + ".";
                    }
                    // Exactly one Y-type row must hold the parent level; finding none and finding
                    // several give different errors.
                    roTable.DefaultView.RowFilter = "TRIM([" + vsLevelMappedField + "])='" + sPreviousLevelNo + @"' AND SUBSTRING(TRIM([" + vsIsLatestMappedField + @"]),1,1) = 'Y' ";
                    ov = roTable.DefaultView;
                    if (!(ov.Count > 0))
                    {
                        roNewRow11 = roNewRow;
                        roNewRow11["IS_ERROR"] += "No Parent specified Or  Parent is not Assigned as BOM ;";
                        bLevelOK = false;
                    }
                    else if (ov.Count > 1)
                    {
                        roNewRow11 = roNewRow;
                        roNewRow11["IS_ERROR"] += "Multiple parents specified;";
                        bLevelOK = false;
                    }
                    else
                    {
                        // The single parent must also have its assign-BOM field equal to Yes,
                        // since only such rows become new child BOMs in BulckImport.
                        roTable.DefaultView.RowFilter = "TRIM([" + vsLevelMappedField + "])='" + sPreviousLevelNo + @"' AND SUBSTRING(TRIM([" + vsIsLatestMappedField + @"]),1,1) = 'Y' AND TRIM([" + vsAssignBOMMappedField + "])= 'Yes'";
                        ov = roTable.DefaultView;
                        if (!(ov.Count > 0))
                        {
                            roNewRow11 = roNewRow;
                            roNewRow11["IS_ERROR"] += "Parent is not Assigned as BOM ;";
                            bLevelOK = false;
                        }
                    }
                    if (!bLevelOK)
                    {
                        return bLevelOK;
                    }
                    // Reached only when the narrowed filter found the parent row, whose SL_NO
                    // becomes this row's PARENT_SL_NO.
                    roNewRow["PARENT_SL_NO"] = ov[0]["SL_NO"];
                    // When the last segment is above 1, the previous sibling must exist, so 2.3.4
                    // requires a Y-type row at 2.3.3. A last segment of 1 needs no sibling.
                    if (iLevel[iLevel.Length - 1] > 1)
                    {
                        roTable.DefaultView.RowFilter = "TRIM([" + vsLevelMappedField + "])='" + sLevelMainpart + (iLevel[iLevel.Length - 1] - 1).ToString().Trim() + @"' AND SUBSTRING(TRIM([" + vsIsLatestMappedField + @"]),1,1) = 'Y' ";
                        ov = roTable.DefaultView;
                        if (!(ov.Count > 0))
                        {
                            roNewRow11 = roNewRow;
                            roNewRow11["IS_ERROR"] += "Immediate previous Level Number missing ;";
                            bLevelOK = false;
                        }
                        else if (ov.Count > 1)
                        {
                            // Several rows at the previous sibling level are accepted on standard
                            // BOMs only when this row's ITEM_CAT_ID\W is Alternate or Optional.
                            // Any other category returns at once with the error.
                            if (iIsStandardBom == 0)
                            {
                                roNewRow11 = roNewRow;
                                roNewRow11["IS_ERROR"] += "Immediate previous Level Number used multiple times;";
                                bLevelOK = false;
                            }
                            else
                            {
                                if (roNewRow["ITEM_CAT_ID\\W"].ToString() != "Alternate")
                                {
                                    if (roNewRow["ITEM_CAT_ID\\W"].ToString() != "Optional")
                                    {
                                        roNewRow11 = roNewRow;
                                        roNewRow11["IS_ERROR"] += "Immediate previous Level Number used multiple times;";
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }

                try
                {
                    // Repeats the duplicate-level test without the item-type condition, so rows of
                    // every type count. Here a failure only clears bLevelOK; the parent values set
                    // above stay.
                    roTable.DefaultView.RowFilter = "TRIM([" + vsLevelMappedField + "])='" + sLevel + @"' ";
                    ov = roTable.DefaultView;
                    if (ov.Count > 1)
                    {
                        if (iIsStandardBom == 0)
                        {
                            roNewRow11 = roNewRow;
                            roNewRow11["IS_ERROR"] += "Level Number already used;";
                            bLevelOK = false;
                        }
                        else
                        {
                            if (roNewRow["ITEM_CAT_ID\\W"].ToString() != "Alternate")
                            {
                                roNewRow11 = roNewRow;
                                roNewRow11["IS_ERROR"] += "Level Number already used;";
                                bLevelOK = false;
                            }
                        }
                    }
                }
                catch
                {
                }
            }


            catch (Exception oException)
            {
                // An unexpected error shows a message and is logged. bLevelOK keeps its current
                // value, so the method can still return true.
                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_160"), 2100038, true) + "\n\n" + oException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try { oTools.ErrorLog(oException.ToString(), oException.Message, " ", this.Name, " BOM"); }
                catch { }
            }
            finally
            {
                oTools.Msg();
                Cursor.Current = Cursors.Default;
            }
            return bLevelOK;
        }
        //Updates the BOM Script Stutus

        private int UpdateScriptStatus(EBOM_IMPORT_STATUS veBOMScriptStat, int viImportID)
        {
            // Sets BOM_IMP_HDR.STATUS to the enum's integer for one import id. It returns 1, or -1
            // after logging; it shows no message.
            int iResult = -1;
            string sErr = string.Empty;
            string[] sSQL;
            string[] sTables = null;
            // Both values are integers, so the statement is built by concatenation without
            // quoting.
            sSQL = new string[1] { "UPDATE BOM_IMP_HDR SET STATUS = " + (int)veBOMScriptStat + " WHERE IMPORT_ID = " + viImportID };
            try
            {
                iResult = oTools.ExecuteSQL(oTools.Native, sSQL, ref sTables, ref sErr);
                if (iResult == -1)
                    throw new Exception(oTools.GetMessage("Saving the data failed at server.", 2100040, true) + "\n\n" + sErr);
                return 1;
            }
            catch (Exception err)
            {
                try { oTools.ErrorLog(err.ToString(), err.Message, " ", this.Name, " BOM"); }
                catch { }
                return -1;
            }
        }
        /// <summary>
        /// This function returns next progressive ID
        /// </summary>
        /// <returns>returns ID (In case of Fail returns 0) </returns>
        private int GetMaxID()
        {
            // Returns the next IMPORT_ID as the maximum plus one: with 41 as the highest id it
            // returns 42, and for an empty table ISNULL gives 0, so the result is 1. Zero means
            // failure, which AddOrUpdateImportScript turns into an exception.
            string sTables = "BOM_IMP_HDR";
            string sIndex = "IMPORT_ID";
            // Every query handed to a GetData call in this file starts with this *, prefix.
            string[] sSQL = { "*," + "SELECT ISNULL(MAX(" + sIndex + "),0) as MaxValue FROM " + sTables + string.Empty };
            string sErr = string.Empty;
            DataSet oDs = null;
            try
            {
                if (oTools.GetData(oTools.Native, sSQL, ref oDs, ref sErr) == -1)
                    return 0;

                try
                {
                    // A blank MaxValue is also treated as no rows and gives 1.
                    if (oDs.Tables[0].Rows[0]["MaxValue"].ToString().Equals(string.Empty))
                        return 1;
                    return (1 + Convert.ToInt32(oDs.Tables[0].Rows[0][0].ToString()));
                }
                catch (Exception err)
                {
                    try { oTools.ErrorLog(err.ToString(), err.Message, " ", this.Name, " BOM"); }
                    catch { }
                    return 0;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }
        /// <summary>
        /// Add or Updates a Script in the DB
        /// </summary>
        /// <param name="viBOMid">int</param>
        /// <param name="vsUserName">string</param>
        /// <param name="viFileID">int</param>
        /// <param name="vbIsAdd">bool</param>
        /// <param name="viImportID">int</param>
        /// <returns>int(1=success)</returns>
        private int AddOrUpdateImportScript(int viBOMid, string vsUserName, int viFileID, bool vbIsAdd, int viImportID)
        {
            // Writes the BOM_IMP_HDR row that points at a saved script file. For an add it inserts
            // a fresh IMPORT_ID with PENDING status; otherwise it updates the timestamp, user and
            // FILE_ID of viImportID. It returns 1 or -1 and shows a message in both cases.
            int iResult = -1;

            int iMaxImportId = -1;

            string sTS = string.Empty;
            string sErr = string.Empty;

            string[] sSQL;
            string[] sTables = null;

            try
            {
                // The timestamp comes from the server through GetDate, not from the local clock,
                // and is embedded as text.
                iResult = oTools.GetDate(ref sTS, ref sErr);
                if (iResult == -1)
                    throw new Exception(oTools.GetMessage("Getting current date failed at server.", 2100043, true) + "\n\n" + sErr);


                if (vbIsAdd)
                {
                    // A new id is needed only for inserts. GetMaxID returns 0 when it fails, which
                    // stops the save here.
                    if (!((iMaxImportId = GetMaxID()) > 0))
                        throw new Exception(oTools.GetMessage("Generating Identification failed at server...", 2100044, true));
                }
                // Single quotes in the login name are doubled for the N'…' literal, so x'y appears
                // as x''y in the statement and is stored as x'y.
                string sSafeUserName = (vsUserName ?? string.Empty).Replace("'", "''");
                // The update branch does not touch STATUS, so a re-saved script keeps whatever
                // status its header already had.
                sSQL = new string[]{   vbIsAdd ? "INSERT INTO BOM_IMP_HDR(IMPORT_ID,BOM_ID,CREATED_ON,CREATED_BY,STATUS,FILE_ID) " +
                                                 "VALUES(" + iMaxImportId + "," + viBOMid + ",N'" + sTS + "',N'" + sSafeUserName + "'," + (int)EBOM_IMPORT_STATUS.PENDING + "," + viFileID + ")" :
                                                 "UPDATE BOM_IMP_HDR SET " +
                                                 "CREATED_ON = N'" + sTS + "',CREATED_BY =N'" + sSafeUserName +"',FILE_ID=" + viFileID + " WHERE IMPORT_ID = " + viImportID  };

                iResult = oTools.ExecuteSQL(oTools.Native, sSQL, ref sTables, ref sErr);
                if (iResult == -1)
                    throw new Exception(oTools.GetMessage("Saving the data failed at server.", 2100045, true) + "\n\n" + sErr);
                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1829"), 2100046, false), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return 1;
            }
            catch (Exception err)
            {
                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1830"), 2100047, true) + "\n\n" + err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try { oTools.ErrorLog(err.ToString(), err.Message, " ", this.Name, " BOM"); }
                catch { }
                return -1;
            }
        }
        /// <summary>
        /// Deletes a file
        /// </summary>
        /// <param name="iImportFileID">integer</param>
        /// <returns>integer (-1/1)</returns>
        private int DeleteCurrentScript(int iImportFileID)
        {
            // Removes the stored script document by id, returning 1, or -1 after a message and a
            // log entry. The parameter hides the field of the same name, so the field is left as
            // it was.
            int iResult = -1;
            string sMessage = string.Empty;
            try
            {
                Utilities.DocumentTools oIntDocumentTools = new Utilities.DocumentTools(ref oTools);
                iResult = oIntDocumentTools.Remove_File(iImportFileID, ref sMessage);
                if (iResult == -1)
                    throw new Exception(sMessage);
                return 1;
            }
            catch (Exception oException)
            {
                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3131"), 2100048, true) + "\n\n" + oException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try { oTools.ErrorLog(oException.ToString(), oException.Message, " ", this.Name, " BOM"); }
                catch { }
                return -1;
            }
        }

        private bool ReloadScript(int viImportFileID)
        {
            // Restores a saved script by copying the stored document to the temp path, reading it
            // into a new oDsWrenchVsExcel and rebuilding the grid. Copy_File takes the path by
            // reference, and the file is read from whatever path it leaves there.
            int iResult = -1;
            string sFilePath;
            string sResult = string.Empty;

            try
            {
                sFilePath = Path.Combine(Path.GetTempPath(), "TempScript.xml");
                Utilities.DocumentTools oIntDocumentTools = new Utilities.DocumentTools(ref oTools);
                iResult = oIntDocumentTools.Copy_File(viImportFileID, ref sFilePath, ref sResult);
                if(iResult == -1)
                    throw new Exception(sResult);
                oDsWrenchVsExcel = new DataSet();
                // ReadSchema uses the schema that btnSaveScript_Click wrote, so column types,
                // captions and the SL_NO key come back as they were saved.
                oDsWrenchVsExcel.ReadXml(sFilePath, XmlReadMode.ReadSchema);
                oDsWrenchVsExcel.AcceptChanges();
                ResurrectGrid();
                return true;
            }
            catch (Exception oException)
            {
                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1950"), 2100049, true) + "\n\n" + oException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try { oTools.ErrorLog(oException.ToString(), oException.Message, " ", this.Name, " BOM"); }
                catch { }
                return false;
            }
        }
        //Validate the Child Items
        private bool ValidateChildItems(DateTime vdtmCurrentDate)
        {
            // Second validation stage. It resolves each row's sheet text against the master tables
            // into the id columns and appends errors or warnings; most checks add their message
            // only when CAN_AVOID is not 1. It needs LEVEL, PARENT_SL_NO and SL_NO from
            // ValidateLevel, and it leaves CHILD_PART_ID filled for ValidateChildBOMs.
            bool bChildValid, bIsAssemebly;
            DataTable oTable;
            DataRow[] ofilteredRows = null;

            int iNextItemNo;
            int iTmp = -1;
            DateTime dtInDate;
            string sErr = string.Empty;
            bool bIsCanAvoid = false;
            bool bIsCirReqd = false;
            bool bIsAllowDuplicatePartPOBOMs = false;
            DataSet oContorlsetting = new DataSet();
            DataSet ods = new DataSet();
            string retcircref = string.Empty;
            string displayerror = string.Empty;

            CEnum.ReturnCodes retVal = CEnum.ReturnCodes.FAILURE;
            CBom oBom = new CBom();
            CEnum.ReturnCodes ret = CEnum.ReturnCodes.FAILURE;
            oTools.DiagStart();
            try
            {
                //extract data
                oTable = oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"];

                //Get control setting

                oBom.GetControlSetting(ref oContorlsetting, ref sErr);

                //Get MasterDetails
                int iMasterStatus = GetMasterDetails(iBOMId, ref oDsMastersClone, ref sErr);

                #region  GetALLOW_PART_NO_DUPLICATE_BOM

                // A value of 1 for ALLOW_PART_NO_DUPLICATE_BOM in the first control-setting row
                // turns off two checks: the same-parent duplicate-part check and the check against
                // parts already in the target BOM.
                if (oContorlsetting != null && oContorlsetting.Tables.Count > 0 && oContorlsetting.Tables[0].Rows.Count > 0)
                {
                    if (oContorlsetting.Tables[0].Rows[0]["ALLOW_PART_NO_DUPLICATE_BOM"] != null && oContorlsetting.Tables[0].Rows[0]["ALLOW_PART_NO_DUPLICATE_BOM"].ToString() == "1")
                    {
                        bIsAllowDuplicatePartPOBOMs = true;
                    }
                }
                //End Get ALLOW_PART_NO_DUPLICATE_BOM

                #endregion
                DataRow[] rowArrComp = null;

                // Each row's work has its own try, so an exception marks that row and the loop
                // moves on.
                for (int iLoop = 0; iLoop < oTable.Rows.Count; iLoop++)
                {
                    try
                    {
                        oProgressManager.Increment(false);
                        bChildValid = false;
                        bIsAssemebly = false;
                        bIsCanAvoid = false;

                        // CAN_AVOID is read fresh for each row. ClearErrors does not reset it, so
                        // a flag set during an earlier validation run still applies.
                        if (oTable.Rows[iLoop]["CAN_AVOID"].ToString().Trim() == "1")
                        {
                            bIsCanAvoid = true;
                        }
                        // SUB_ITEM_NO starts as row 0's value and is overwritten from
                        // SUB_ITEM_NO\W further down.
                        oTable.Rows[iLoop]["SUB_ITEM_NO"] = oTable.Rows[0]["SUB_ITEM_NO"].ToString();
                        // Every imported row is typed as a child, non-configurable item that is
                        // not under revision.
                        oTable.Rows[iLoop]["IS_VARIANT"] = (int)WBizLogics.CEnum.BOM_VARIANT_TYPE.CHILD;
                        oTable.Rows[iLoop]["IS_CONFIGURABLE"] = (int)WBizLogics.CEnum.BOM_CONFIGURE_TYPE.NORMAL;
                        oTable.Rows[iLoop]["IS_UNDER_REV"] = 0;

                        // Standard maps to 0, Optional to 2, and any other text, including a
                        // blank, to 1. The result is copied into iTmp as the SUB_ITEM_VAL that the
                        // sub-item series lookup must match.
                        if (oTable.Rows[iLoop]["ITEM_INDICATOR\\W"].ToString() == "Standard")
                        {
                            oTable.Rows[iLoop]["ITEM_INDICATOR"] = 0;
                        }
                        else if (oTable.Rows[iLoop]["ITEM_INDICATOR\\W"].ToString() == "Optional")
                        {
                            oTable.Rows[iLoop]["ITEM_INDICATOR"] = 2;
                        }
                        else
                        {
                            oTable.Rows[iLoop]["ITEM_INDICATOR"] = 1;
                        }
                        iTmp = 0;
                        if (!int.TryParse(oTable.Rows[iLoop]["ITEM_INDICATOR"].ToString(), out iTmp))
                        {
                            iTmp = -1;
                        }
                        // A blank category is an error. Stock Item, Variable Item and Text Item
                        // map to enum values, and any other text is stored as 3.
                        if (oTable.Rows[iLoop]["ITEM_CAT_ID\\W"].ToString() == "")
                        {
                            if(!bIsCanAvoid)
                                 oTable.Rows[iLoop]["IS_ERROR"] += "Item Category required;";
                        }
                        else if (oTable.Rows[iLoop]["ITEM_CAT_ID\\W"].ToString() == "Stock Item")
                        {
                            oTable.Rows[iLoop]["ITEM_CAT_ID"] = (int)WBizLogics.CEnum.ITEM_CATEGORY.STANDARD;
                        }
                        else if (oTable.Rows[iLoop]["ITEM_CAT_ID\\W"].ToString() == "Variable Item")
                        {
                            oTable.Rows[iLoop]["ITEM_CAT_ID"] = (int)WBizLogics.CEnum.ITEM_CATEGORY.OPTION;
                        }
                        else if (oTable.Rows[iLoop]["ITEM_CAT_ID\\W"].ToString() == "Text Item")
                        {
                            oTable.Rows[iLoop]["ITEM_CAT_ID"] = (int)WBizLogics.CEnum.ITEM_CATEGORY.TEXT;
                        }
                        else
                        {
                            oTable.Rows[iLoop]["ITEM_CAT_ID"] = 3;
                        }


                        // QTY_AS_REQD becomes 1 when no base quantity is given and 0 when one is.
                        if (oTable.Rows[iLoop]["BASE_QTY\\W"].ToString() == string.Empty)
                        {
                            oTable.Rows[iLoop]["QTY_AS_REQD"] = 1;
                        }
                        else
                        {
                            oTable.Rows[iLoop]["QTY_AS_REQD"] = 0;
                        }
                        oTable.Rows[iLoop]["ROUTING_REQD"] = 0;
                        oTable.Rows[iLoop]["WORK_FLOW_TEAM_ID"] = DBNull.Value;
                        // A DataRow cell holds DBNull.Value rather than null, so it is the
                        // blank-text test in checks like this that catches empty cells.
                        if (oTable.Rows[iLoop]["CHILD_PART_ID\\W"] == null || oTable.Rows[iLoop]["CHILD_PART_ID\\W"].ToString().Trim().Equals(string.Empty))
                        {
                            if (!bIsCanAvoid)
                                oTable.Rows[iLoop]["IS_ERROR"] += "Part Number required;";
                        }
                        else
                        {
                            //Validate Child Part
                            rowArrComp = null;
                            // Looks the sheet part number up in PART_MASTER. The text goes through
                            // oTools.CompileSQL before being placed inside the quoted filter.
                            rowArrComp = oDsMastersClone.Tables["PART_MASTER"].Select("[PART_NO]='" + oTools.CompileSQL(oTable.Rows[iLoop]["CHILD_PART_ID\\W"].ToString().Trim()) + "'");
                            if (rowArrComp.Length == 0)
                            {
                               
                                if (!bIsCanAvoid)
                                    oTable.Rows[iLoop]["IS_ERROR"] += "Invalid Part Number;";
                            }
                            else if (iParentPartId == Convert.ToInt32(rowArrComp[0]["PART_ID"].ToString()))
                            {
                                //parent and child cannot be same
                                if (!bIsCanAvoid)
                                    oTable.Rows[iLoop]["IS_ERROR"] += "Both parent and child Part Number are same;";
                              }
                            else
                            {
                                // A resolved part stores its PART_ID and unit of measure. Its
                                // IS_CIR_REF_REQD flag decides whether a blank circuit reference
                                // is warned about further down.
                                bChildValid = true;
                                oTable.Rows[iLoop]["CHILD_PART_ID"] = rowArrComp[0]["PART_ID"];
                                oTable.Rows[iLoop]["BASE_UOM_CODE"] = rowArrComp[0]["UOM_CODE"];
                                if (rowArrComp[0]["IS_CIR_REF_REQD"].ToString() == "1")
                                {
                                    bIsCirReqd = true;
                                }
                                else { bIsCirReqd = false; }
                            }
                        }
                        //Check BOM Category
                        if (iIsStandardBom == 0) oTable.Rows[iLoop]["BOM_CATEGORY_ID"] = (int)WBizLogics.CEnum.BOMCategory.PROJECT_SPECIFIC_TEMPLATE;
                        else
                        {
                            // Any value other than 0 gives the STANDARD category. A row that is to
                            // be built as a BOM must then name a configurable part.
                            oTable.Rows[iLoop]["BOM_CATEGORY_ID"] = (int)WBizLogics.CEnum.BOMCategory.STANDARD;
                            if (bChildValid)
                            {
                                if (oTable.Rows[iLoop]["ASSIGN_BOM\\W"].ToString().Trim() == "Yes")
                                {
                                    rowArrComp = null;
                                    rowArrComp = oDsMastersClone.Tables["PART_MASTER"].Select("[PART_NO]='" + oTools.CompileSQL(oTable.Rows[iLoop]["CHILD_PART_ID\\W"].ToString().Trim()) + "' AND [IS_CONFIGURABLE]=1");
                                   
                                    if (rowArrComp == null || rowArrComp.Length == 0)
                                    {
                                        if (!bIsCanAvoid)
                                            oTable.Rows[iLoop]["IS_ERROR"] += "Specified part number is not a configurable part;";
                                   }
                                }
                            }
                        }
                        // Duplicate checks run only for resolved parts, and only when the control
                        // setting does not allow duplicates.
                        if (bChildValid && !bIsAllowDuplicatePartPOBOMs)
                        {
                            //Validate Duplication of child part
                            rowArrComp = null;
                            if (oTable.Rows[iLoop]["PARENT_SL_NO"].ToString() != string.Empty)
                            {
                                // Another row with the same sheet part number under the same
                                // PARENT_SL_NO is a duplicate; the SL_NO <> term keeps the row
                                // from matching itself.
                                rowArrComp = oTable.Select("[CHILD_PART_ID\\W]='" + oTools.CompileSQL(oTable.Rows[iLoop]["CHILD_PART_ID\\W"].ToString().Trim()) + "' AND SL_NO <>" + oTable.Rows[iLoop]["SL_NO"].ToString().Trim() + " AND PARENT_SL_NO = " + oTable.Rows[iLoop]["PARENT_SL_NO"].ToString().Trim() + "");
                            }
                            if (rowArrComp != null && rowArrComp.Length != 0)
                            {
                                if (!bIsCanAvoid)
                                    oTable.Rows[iLoop]["IS_ERROR"] += "Duplicate Part Number;";
                            }
                            else
                            {
                                //Validate existance of child part
                                rowArrComp = null;
                                // A part already present among the target BOM's non-deleted
                                // details cannot be added again.
                                rowArrComp = oDsMastersClone.Tables["BOM_DTL"].Select("[PART_NO]='" + oTools.CompileSQL(oTable.Rows[iLoop]["CHILD_PART_ID\\W"].ToString().Trim()) + "'");
                                if (rowArrComp.Length != 0)
                                {
                                    if (!bIsCanAvoid)
                                        oTable.Rows[iLoop]["IS_ERROR"] += "Part Number already exists;";
                                }
                            }
                        }
                        //validate Sub Item Number
                        if (oTable.Rows[iLoop]["SUB_ITEM_NO\\W"] != null)
                        {
                            //Sub item series for each group
                            oTable.Rows[iLoop]["SUB_ITEM_NO"] = oTable.Rows[iLoop]["SUB_ITEM_NO\\W"];

                        }

                        // Because cells hold DBNull.Value rather than null, the copy above runs
                        // for every row and SUB_ITEM_NO takes the sheet text. A blank is an error.
                        // Otherwise the series master must hold this code with SUB_ITEM_VAL equal
                        // to the indicator, for example 2 for Optional.
                        if (oTable.Rows[iLoop]["SUB_ITEM_NO\\W"] == null || oTable.Rows[iLoop]["SUB_ITEM_NO\\W"].ToString().Trim().Equals(string.Empty))
                        {
                            if (!bIsCanAvoid)
                                oTable.Rows[iLoop]["IS_ERROR"] += "Sub Item Number required;";
                        }
                        else
                        {
                            ofilteredRows = oDsMastersClone.Tables["SUB_ITEM_SERIES_MASTER"].Select("SUB_ITEM_VAL = " + iTmp + " AND EXTERNAL_SERIES_ID='" + oTools.CompileSQL(oTable.Rows[iLoop]["SUB_ITEM_NO"].ToString()) + "'");
                            if (ofilteredRows.Length == 0)
                            {
                                if (!bIsCanAvoid)
                                    oTable.Rows[iLoop]["IS_ERROR"] += "Sub Item Number is not valid;";
                            }
                        }
                        //Validate Item Number
                        iTmp = 0;
                        // iTmp is reset to 0 and reused for the item number. A failed parse also
                        // leaves it at 0, which skips the duplicate checks below.
                        if (oTable.Rows[iLoop]["ITEM_NO\\W"] == null || oTable.Rows[iLoop]["ITEM_NO\\W"].ToString().Trim().Equals(string.Empty))
                        {
                            if (!bIsCanAvoid)
                                oTable.Rows[iLoop]["IS_ERROR"] += "Item Number required;";
                        }
                        else
                        {
                            if (!int.TryParse(oTable.Rows[iLoop]["ITEM_NO\\W"].ToString().Trim(), out iTmp))
                            {
                               if (!bIsCanAvoid)
                                    oTable.Rows[iLoop]["IS_ERROR"] += "Invalid Item Number;";
                            }
                            else
                            {
                              
                                // Valid item numbers run from 1 to 9999. Values above the range
                                // are still positive, so they still go through the duplicate
                                // checks.
                                if (iTmp > 9999 || iTmp < 1)
                                {
                                    if (!bIsCanAvoid)
                                        oTable.Rows[iLoop]["IS_ERROR"] += " Item Number should be in between 1 to 9999;";

                                }
                            }
                        }
                        // Sibling duplicates are searched for only when the row has a
                        // PARENT_SL_NO.
                        if(iTmp>0)
                        {
                            rowArrComp = null;
                            if (oTable.Rows[iLoop]["PARENT_SL_NO"].ToString() != string.Empty) 
                            {
                                // On non-standard BOMs the item number must be unique among
                                // siblings. On standard BOMs only the pair of item and sub-item
                                // number must be unique. When iIsStandardBom is -1, neither branch
                                // runs.
                                if (iIsStandardBom == 0) 
                                    rowArrComp = oTable.Select("[ITEM_NO\\W]='" + oTable.Rows[iLoop]["ITEM_NO\\W"].ToString().Trim() + "' AND SL_NO<>" + oTable.Rows[iLoop]["SL_NO"].ToString().Trim() + "AND PARENT_SL_NO = " +oTable.Rows[iLoop]["PARENT_SL_NO"].ToString().Trim()+ "");
                                else if(iIsStandardBom == 1) 
                                    rowArrComp = oTable.Select("[ITEM_NO\\W]='" + oTable.Rows[iLoop]["ITEM_NO\\W"].ToString().Trim() + "' AND [SUB_ITEM_NO\\W] ='" +oTable.Rows[iLoop]["SUB_ITEM_NO\\W"].ToString().Trim()+ "' AND SL_NO<>" + oTable.Rows[iLoop]["SL_NO"].ToString().Trim() + "AND PARENT_SL_NO = " +oTable.Rows[iLoop]["PARENT_SL_NO"].ToString().Trim()+ "");
                            }
                                    
                            if (rowArrComp != null && rowArrComp.Length != 0)
                            {
                                if (!bIsCanAvoid)
                                    oTable.Rows[iLoop]["IS_ERROR"] += "Duplicate Item Number;";
                            }
                            else
                            {
                                rowArrComp = null;
                                // The check against the target BOM's details compares ITEM_NO as
                                // an unquoted number.
                                rowArrComp = oDsMastersClone.Tables["BOM_DTL"].Select("[ITEM_NO]=" + oTable.Rows[iLoop]["ITEM_NO\\W"].ToString().Trim() + "");
                                if (rowArrComp.Length != 0)
                                {
                                    if (!bIsCanAvoid)
                                        oTable.Rows[iLoop]["IS_ERROR"] += "Item Number already exists;";
                                }
                            }
                        }
                       
                        // A base quantity is optional, but when present it must parse as an int.
                        if (oTable.Rows[iLoop]["BASE_QTY\\W"] == null || oTable.Rows[iLoop]["BASE_QTY\\W"].ToString().Trim().Equals(string.Empty))
                        {
                        }
                        else
                        {
                            iTmp = 0;
                            if (!int.TryParse(oTable.Rows[iLoop]["BASE_QTY\\W"].ToString().Trim(), out iTmp))
                            {
                                if (!bIsCanAvoid)
                                    oTable.Rows[iLoop]["IS_ERROR"] += "Invalid Item Quantity;";
                            }
                        }


                        //Validate Circuit Ref
                        if (bIsCirReqd && (oTable.Rows[iLoop]["CIRCUIT_REF\\W"] == null || oTable.Rows[iLoop]["CIRCUIT_REF\\W"].ToString().Trim().Equals(string.Empty)))
                        {
                            // A part that requires circuit references but has none gets a warning,
                            // not an error. PopulateErrors counts it separately, and the import
                            // can still go ahead after the user confirms.
                            if (!bIsCanAvoid)
                                oTable.Rows[iLoop]["IS_WARNING"] += "Circuit Reference required;";
                        }
                        else if (oTable.Rows[iLoop]["CIRCUIT_REF\\W"] != null && !oTable.Rows[iLoop]["CIRCUIT_REF\\W"].ToString().Trim().Equals(string.Empty))
                        {
                            ods = null;
                            retcircref = string.Empty;
                            sErr = string.Empty;
                            // CreateCircuitRefList expands the sheet text into one row per
                            // reference. On FAILURE, its sErr becomes the row's error.
                            if (oBom.CreateCircuitRefList(0, 0, oTable.Rows[iLoop]["CIRCUIT_REF\\W"].ToString().Trim(), ref ods, ref sErr) == CEnum.ReturnCodes.FAILURE)
                            {
                                if (!bIsCanAvoid)
                                    oTable.Rows[iLoop]["IS_ERROR"] += sErr + ";";
                            }
                            else if (ods != null && ods.Tables.Count > 0 && ods.Tables[0].Rows.Count > 0)
                            {
                                // When a base quantity is given, it must equal the number of
                                // expanded references; for example, base quantity 3 with four
                                // references is a mismatch.
                                if (oTable.Rows[iLoop]["BASE_QTY\\W"] != null && !oTable.Rows[iLoop]["BASE_QTY\\W"].ToString().Equals(string.Empty) && Convert.ToDouble(oTable.Rows[iLoop]["BASE_QTY\\W"].ToString().Trim()) != ods.Tables[0].Rows.Count)
                                {
                                    if (!bIsCanAvoid)
                                        oTable.Rows[iLoop]["IS_ERROR"] += "Mismatch between item quantity specified and circuit reference.;";
                                }
                                else
                                {
                                    // Each reference is appended with a trailing comma, so
                                    // references A and B give A,B, with a final comma. BulckImport
                                    // later splits this text and skips the empty last piece.
                                    foreach (DataRow rowDr in ods.Tables[0].Rows)
                                    {
                                        displayerror = string.Empty;
                                        retcircref += rowDr["CIRCUIT_REF"].ToString() + ",";
                                        displayerror = rowDr["CIRCUIT_REF"].ToString() + ",";
                                        //Checking Duplicates
                                        //Filter_Condition For Retrieving Same Circuit Ref Multiple Times
                                        rowArrComp = null;
                                        if (oTable.Rows[iLoop]["PARENT_SL_NO"].ToString() != string.Empty)
                                        {
                                            // Another row under the same parent whose CIRCUIT_REF
                                            // starts with this reference, or contains it after a
                                            // comma, is a duplicate. The pattern includes the
                                            // trailing comma, so A matches A, but not AB,.
                                            // ValidateLevel cleared CIRCUIT_REF on every row, so
                                            // only already-processed rows can match, and the later
                                            // of two duplicates is the one marked.
                                            rowArrComp = oTable.Select("SL_NO <>" + oTable.Rows[iLoop]["SL_NO"].ToString().Trim() + " AND PARENT_SL_NO = " + oTable.Rows[iLoop]["PARENT_SL_NO"].ToString().Trim() + " AND (CIRCUIT_REF LIKE '" + oTools.CompileSQL(displayerror) + "%'" + " OR CIRCUIT_REF LIKE '%," + oTools.CompileSQL(displayerror) + "%')");
                                        }
                                        if (rowArrComp != null && rowArrComp.Length != 0)
                                        {
                                             if (!bIsCanAvoid)
                                                oTable.Rows[iLoop]["IS_ERROR"] += "Duplicate Circuit Reference;";
                                            
                                        }
                                    }

                                   
                                    try
                                    {
                                        if (oTable.Rows[iLoop]["PARENT_SL_NO"] != null && oTable.Rows[iLoop]["PARENT_SL_NO"].ToString() == "0")
                                        {
                                            if (retcircref.Length > 1)
                                            {

                                                string[] SrSearch = new string[1];
                                                DataSet ro_ds = null;
                                                SrSearch[0] = "*,SELECT BCR.BOM_ID,BCR.ITEM_ID,BCR.CIRCUIT_REF FROM BOM_CIRCUIT_REF BCR " +
                                                                                    " INNER JOIN BOM_DTL BD ON BD.BOM_ID=BCR.BOM_ID AND IS_DELETED=0 " +
                                                                                    " WHERE BD.BOM_ID=" + iBOMId + "";

                                                if (CAccessGateway.GetData(SrSearch, ref ro_ds, ref sErr) == CEnum.ReturnCodes.SUCCESS)
                                                {
                                                    if (ro_ds != null && ro_ds.Tables.Count > 0)
                                                    {
                                                        retVal = CEnum.ReturnCodes.SUCCESS;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    { }

                                }
                                // The resolved list is stored whenever expansion returned rows;
                                // after a quantity mismatch it is empty.
                                oTable.Rows[iLoop]["CIRCUIT_REF"] = retcircref.ToString();
                            }
                        }
                        //Validate Source
                        if (!oTable.Rows[iLoop]["SOURCE_ID\\W"].ToString().Trim().Equals(string.Empty))
                        {
                            rowArrComp = null;
                            // A source code, when given, must exist in SOURCE_MASTER, and its
                            // SOURCE_ID is stored.
                            rowArrComp = oDsMastersClone.Tables["SOURCE_MASTER"].Select("[SOURCE_CODE]='" + oTools.CompileSQL(oTable.Rows[iLoop]["SOURCE_ID\\W"].ToString().Trim()) + "'");
                            if (rowArrComp.Length == 0)
                            {
                                if (!bIsCanAvoid)
                                    oTable.Rows[iLoop]["IS_ERROR"] += "Invalid Source;";
                            }
                            else
                            {
                                oTable.Rows[iLoop]["SOURCE_ID"] = rowArrComp[0]["SOURCE_ID"];
                            }
                        }
                        if (oTable.Rows[iLoop]["ASSIGN_BOM\\W"].ToString().Trim() == "Yes")
                        {
                            bIsAssemebly = true;
                        }
                        if (bChildValid)
                        {
                            rowArrComp = null;
                            // Looks for an existing BOM_HDR whose parent part is this child, with
                            // the same usage and alternative as the target BOM.
                            rowArrComp = oDsMastersClone.Tables["BOM_HDR"].Select("[PARENT_PART_NO]='" + oTools.CompileSQL(oTable.Rows[iLoop]["CHILD_PART_ID\\W"].ToString().Trim()) + "' AND BOM_USAGE_ID = " + iBOMUsageId + " AND BOM_ALT = " + iBOMAlt);
                            // When a row to be built as a BOM names a part that already has such a
                            // BOM, this is an error. The existing id is recorded, every direct
                            // child row gets an error and CAN_AVOID 1, and the remaining checks
                            // for this row are skipped.
                            if (rowArrComp.Length != 0 & bIsAssemebly)
                            {
                                if(!bIsCanAvoid)
                                    oTable.Rows[iLoop]["IS_ERROR"] += "BOM already assigned ;";
                                oTable.Rows[iLoop]["CHILD_BOM_ID"] = rowArrComp[0]["BOM_ID"];
                                rowArrComp = null;
                                rowArrComp = oTable.Select("[PARENT_SL_NO]=" + oTable.Rows[iLoop]["SL_NO"].ToString().Trim());
                                if (rowArrComp.Length != 0)
                                {
                                    foreach (DataRow rowDr in rowArrComp)
                                    {
                                        rowDr["IS_ERROR"] += "Parent Part already assigned as BOM,Remove the row from excel ;";
                                        rowDr["CAN_AVOID"] = 1;
                                    }
                                    oTable.AcceptChanges();
                                }
                                continue;
                            }
                            // A part that already has a matching BOM, but is not being built as
                            // one, links to it through CHILD_BOM_ID.
                            if (rowArrComp.Length != 0)
                            {
                                oTable.Rows[iLoop]["CHILD_BOM_ID"] = rowArrComp[0]["BOM_ID"];
                            }
                        }
                        // The checks from here on apply only to rows that BulckImport will turn
                        // into new BOM headers.
                        if (bIsAssemebly)
                        {
                            if (bChildValid)
                            {
                                rowArrComp = null;
                                // The part must be marked as an assembly in PART_MASTER.
                                rowArrComp = oDsMastersClone.Tables["PART_MASTER"].Select("[PART_NO]='" + oTools.CompileSQL(oTable.Rows[iLoop]["CHILD_PART_ID\\W"].ToString().Trim()) + "' AND IS_ASSEMBLY =1 ");
                                if (rowArrComp.Length == 0)
                                {
                                    if (!bIsCanAvoid)
                                        oTable.Rows[iLoop]["IS_ERROR"] += "Part Number is not an assembly type;";
                                }
                            }
                            if (oTable.Rows[iLoop]["REV_SERIES_ID\\W"] == null || oTable.Rows[iLoop]["REV_SERIES_ID\\W"].ToString().Trim().Equals(string.Empty))
                            {
                                if (!bIsCanAvoid)
                                    oTable.Rows[iLoop]["IS_ERROR"] += "Revision Series required;";
                            }
                            else
                            {
                                //Validate Revision Series
                                rowArrComp = null;
                                // The revision series is matched by its description text and
                                // stored as REV_SERIES_ID.
                                rowArrComp = oDsMastersClone.Tables["REV_SERIES_HDR_MST"].Select("[DESCR]='" + oTools.CompileSQL(oTable.Rows[iLoop]["REV_SERIES_ID\\W"].ToString().Trim()) + "'");
                                if (rowArrComp.Length == 0)
                                {
                                    if (!bIsCanAvoid)
                                        oTable.Rows[iLoop]["IS_ERROR"] += "Invalid Revision Series ;";
                                }
                                else
                                {
                                    oTable.Rows[iLoop]["REV_SERIES_ID"] = rowArrComp[0]["REV_SERIES_ID"];
                                }
                            }
                            //Validate Revision No
                            if (!oTable.Rows[iLoop]["INT_REV_NO\\W"].ToString().Trim().Equals(string.Empty))
                            {
                                rowArrComp = null;
                                // The external revision is matched within the named series when
                                // the detail table has both the REV_SERIES_ID and DESCR columns,
                                // and INTERNAL_REV_NO is stored. A blank revision gives INT_REV_NO
                                // 0.
                                if (oDsMastersClone.Tables["REV_SERIES_DTL_MSTR"] != null && oDsMastersClone.Tables["REV_SERIES_DTL_MSTR"].Rows.Count > 0)
                                {
                                    if (oDsMastersClone.Tables["REV_SERIES_DTL_MSTR"].Columns.Contains("REV_SERIES_ID") && oDsMastersClone.Tables["REV_SERIES_DTL_MSTR"].Columns.Contains("DESCR"))
                                    {
                                        rowArrComp = oDsMastersClone.Tables["REV_SERIES_DTL_MSTR"].Select("[EXTERNAL_REV_NO]='" + oTools.CompileSQL(oTable.Rows[iLoop]["INT_REV_NO\\W"].ToString().Trim()) + "'" +
                                        "AND [DESCR]='" + oTools.CompileSQL(oTable.Rows[iLoop]["REV_SERIES_ID\\W"].ToString().Trim()) + "'");
                                    }
                                    else
                                    {
                                        rowArrComp = oDsMastersClone.Tables["REV_SERIES_DTL_MSTR"].Select("[EXTERNAL_REV_NO]='" + oTools.CompileSQL(oTable.Rows[iLoop]["INT_REV_NO\\W"].ToString().Trim()) + "'");
                                    }
                                }
                                if (rowArrComp.Length == 0)
                                {
                                    if (!bIsCanAvoid)
                                        oTable.Rows[iLoop]["IS_ERROR"] += "Invalid Revision Number ;";
                                }
                                else
                                {
                                    oTable.Rows[iLoop]["INT_REV_NO"] = rowArrComp[0]["INTERNAL_REV_NO"];
                                }
                            }
                            else
                            {
                                oTable.Rows[iLoop]["INT_REV_NO"] = 0;
                            }
                            // The BOM quantity is required and must be an int from 1 to 9999.
                            if (oTable.Rows[iLoop]["QTY\\W"] == null || oTable.Rows[iLoop]["QTY\\W"].ToString().Trim().Equals(string.Empty))
                            {
                                if (!bIsCanAvoid)
                                    oTable.Rows[iLoop]["IS_ERROR"] += "BOM Quantity required;";
                            }
                            else
                            {
                                iTmp = 0;
                                if (!int.TryParse(oTable.Rows[iLoop]["QTY\\W"].ToString().Trim(), out iTmp))
                                {
                                    if (!bIsCanAvoid)
                                        oTable.Rows[iLoop]["IS_ERROR"] += "Invalid BOM Quantity;";
                                }
                                else
                                {
                                    if (iTmp > 9999 || iTmp < 1)
                                    {
                                        if (!bIsCanAvoid)
                                            oTable.Rows[iLoop]["IS_ERROR"] += " BOM Quantity should be in between 1 to 999;";
                                    }
                                }
                            }

                            //Validate Effective date
                            if (!oTable.Rows[iLoop]["VALID_FROM\\W"].ToString().Trim().Equals(string.Empty))
                            {
                                // A given effective date must parse. A blank one takes the server
                                // date passed in from btnImport_Click, written into the string
                                // column as text.
                                if (!DateTime.TryParse(oTable.Rows[iLoop]["VALID_FROM\\W"].ToString().Trim(), out dtInDate))
                                {
                                    if (!bIsCanAvoid)
                                        oTable.Rows[iLoop]["IS_ERROR"] += "Invalid  Effective Date ;";
                                }
                            }
                            else
                            {
                                oTable.Rows[iLoop]["VALID_FROM\\W"] = vdtmCurrentDate;
                            }
                            //Validate BOM Status
                            if (!oTable.Rows[iLoop]["BOM_STATUS\\W"].ToString().Trim().Equals(string.Empty))
                            {
                                string sStat = oTable.Rows[iLoop]["BOM_STATUS\\W"].ToString().Trim();
                                // The status text must equal an enum member name as ToString
                                // returns it, compared case-sensitively. A blank status means
                                // OPEN.
                                if (sStat != ((Enumerators.BOM_Status)Enumerators.BOM_Status.APPROVED).ToString()
                                    && sStat != ((Enumerators.BOM_Status)Enumerators.BOM_Status.NEW_BOM).ToString()
                                    && sStat != ((Enumerators.BOM_Status)Enumerators.BOM_Status.OPEN).ToString()
                                    )
                                {
                                    if (!bIsCanAvoid)
                                        oTable.Rows[iLoop]["IS_ERROR"] += "Invalid  BOM Status;";

                                }
                                else
                                {
                                    if (sStat == ((Enumerators.BOM_Status)Enumerators.BOM_Status.APPROVED).ToString())
                                        oTable.Rows[iLoop]["BOM_STATUS"] = (int)Enumerators.BOM_Status.APPROVED;
                                    else if (sStat == ((Enumerators.BOM_Status)Enumerators.BOM_Status.NEW_BOM).ToString())
                                        oTable.Rows[iLoop]["BOM_STATUS"] = (int)Enumerators.BOM_Status.NEW_BOM;
                                    else if (sStat == ((Enumerators.BOM_Status)Enumerators.BOM_Status.OPEN).ToString())
                                        oTable.Rows[iLoop]["BOM_STATUS"] = (int)Enumerators.BOM_Status.OPEN;
                                }
                            }
                            else
                            {
                                oTable.Rows[iLoop]["BOM_STATUS"] = (int)Enumerators.BOM_Status.OPEN;
                            }
                            //Validate Work Flow Required
                            if (!oTable.Rows[iLoop]["ROUTING_REQD\\W"].ToString().Trim().Equals(string.Empty))
                            {
                                // Only the exact text Yes turns routing on, and then a workflow
                                // team named in WF_TEAM_MST is required. Any other non-blank text
                                // sets ROUTING_REQD to 0.
                                if (oTable.Rows[iLoop]["ROUTING_REQD\\W"].ToString() == "Yes")
                                {
                                    oTable.Rows[iLoop]["ROUTING_REQD"] = 1;
                                    if (oTable.Rows[iLoop]["WORK_FLOW_TEAM_ID\\W"].ToString().Trim().Equals(string.Empty))
                                    {
                                        if (!bIsCanAvoid)
                                            oTable.Rows[iLoop]["IS_ERROR"] += "Workflow Team cannot be empty;";
                                    }
                                    else
                                    {
                                        //Validate Work Flow Team
                                        rowArrComp = null;
                                        rowArrComp = oDsMastersClone.Tables["WF_TEAM_MST"].Select("[WF_TEAM_NAME]='" + oTools.CompileSQL(oTable.Rows[iLoop]["WORK_FLOW_TEAM_ID\\W"].ToString().Trim()) + "'");
                                        if (rowArrComp.Length == 0)
                                        {
                                            if (!bIsCanAvoid)
                                                oTable.Rows[iLoop]["IS_ERROR"] += "Invalid Workflow Team;";
                                        }
                                        else
                                        {
                                            oTable.Rows[iLoop]["WORK_FLOW_TEAM_ID"] = rowArrComp[0]["WF_TEAM_ID"];
                                        }
                                    }

                                }
                                else
                                {
                                    oTable.Rows[iLoop]["ROUTING_REQD"] = 0;
                                }
                            }


                        }

                    }
                    catch (System.Threading.ThreadAbortException) { }
                    catch (Exception oException)
                    {
                        // Abort messages are not written to the row. Other errors are appended
                        // unless the row is avoidable, and every caught error is logged.
                        if (oException.Message.Contains("Thread was being Aborted"))
                        { }
                        else
                        {
                            if (!bIsCanAvoid)
                                oTable.Rows[iLoop]["IS_ERROR"] += "Error:" + oException.Message + ";";
                        }
                        try { oTools.ErrorLog(oException.ToString(), oException.Message, " ", this.Name, " BOM"); }
                        catch { }
                    }


                }

            }
            catch (Exception oException)
            {
                try { oTools.ErrorLog(oException.ToString(), oException.Message, " ", this.Name, " BOM"); }
                catch { }
            }

            oTools.PrintDiagResult("ValidateChildItems Finished");

            // Returns true whenever the method completes; the results live in the IS_ERROR and
            // IS_WARNING columns.
            return true;
        }

        private bool ValidateChildBOMs()
        {
            // Third stage. It checks each resolved child part for recursion through
            // CBom.CheckIntegrity: level-1 rows against the edited BOM's parent part, deeper rows
            // against their parent row's part. Then it looks for the same sheet part repeated at
            // another depth of the same root branch.
            bool bAutoCorrect;
            DataTable oTable;
            DataRow[] ofilteredRows = null;
            string sErr = string.Empty;
            bool bIsCanAvoid = false;
            CBom oBom = new CBom();
            oTools.DiagStart();
            try
            {
                try
                {
                    //extract data
                    oTable = oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"];
                    for (int iLoop = 0; iLoop < oTable.Rows.Count; iLoop++)
                    {
                        try
                        {
                            oProgressManager.Increment(false);
                            bAutoCorrect = false;
                            bIsCanAvoid = false;
                            if (oTable.Rows[iLoop]["CAN_AVOID"].ToString().Trim() == "1")
                            {
                                bIsCanAvoid = true;
                            }

                            if (!oTable.Rows[iLoop]["CHILD_PART_ID"].ToString().Equals(string.Empty))
                            {
                                // LEVEL was set by ValidateLevel; 1 means the row hangs directly
                                // under the BOM being edited.
                                if (oTable.Rows[iLoop]["LEVEL"] != null && !oTable.Rows[iLoop]["LEVEL"].ToString().Equals(string.Empty) && oTable.Rows[iLoop]["LEVEL"].ToString() == "1")
                                {
                                    //compare with parent and child
                                    oBom.CheckIntegrity(iParentPartId, Convert.ToInt32(oTable.Rows[iLoop]["CHILD_PART_ID"].ToString().Trim()), ref bAutoCorrect, ref sErr);

                                }
                                else
                                {
                                    //compare with its parents
                                    if (oTable.Rows[iLoop]["PARENT_SL_NO"].ToString() != string.Empty)
                                    {
                                        ofilteredRows = null;
                                        // PARENT_SL_NO names a row by SL_NO, and the check runs
                                        // only when that row resolved a part.
                                        ofilteredRows = oTable.Select("[SL_NO]=" + oTable.Rows[iLoop]["PARENT_SL_NO"].ToString().Trim());
                                        //if Same level no mapped for 2 labels.
                                        if (ofilteredRows.Length != 0 && !ofilteredRows[0]["CHILD_PART_ID"].ToString().Equals(string.Empty))
                                        {
                                            oBom.CheckIntegrity(Convert.ToInt32(ofilteredRows[0]["CHILD_PART_ID"].ToString()), Convert.ToInt32(oTable.Rows[iLoop]["CHILD_PART_ID"].ToString().Trim()), ref bAutoCorrect, ref sErr);
                                        }
                                    }
                                }
                                // A true bAutoCorrect from CheckIntegrity is reported as a
                                // recursion risk.
                                if (bAutoCorrect)
                                {
                                    if (!bIsCanAvoid)
                                        oTable.Rows[iLoop]["IS_ERROR"] += "Adding this Part may cause recursive;";
                                }
                                else if (oTable.Rows[iLoop]["LEVEL"].ToString().Length > 0)
                                {

                                    ofilteredRows = null;
                                    // Finds the same sheet part under the same first level segment
                                    // at a different depth. For example, a part at 1.2 and again
                                    // at 1.2.1 shares root 1 at levels 2 and 3. The first match,
                                    // not the current row, receives the error and CAN_AVOID 1.
                                    ofilteredRows = oTable.Select("[CHILD_PART_ID\\W]='" + oTable.Rows[iLoop]["CHILD_PART_ID\\W"].ToString().Trim() + "' AND ROOT_PARENT_SL_NO =" + Convert.ToInt32(oTable.Rows[iLoop]["ROOT_PARENT_SL_NO"].ToString()) + " AND LEVEL <> " + Convert.ToInt32(oTable.Rows[iLoop]["LEVEL"].ToString()) + "");
                                    if (ofilteredRows.Length != 0)
                                    {
                                        if (!bIsCanAvoid)
                                        {
                                            ofilteredRows[0]["IS_ERROR"] += "Adding this Part may cause recursive;";
                                            ofilteredRows[0]["CAN_AVOID"] = 1;
                                        }
                                      }
                                }

                            }
                        }
                        catch (System.Threading.ThreadAbortException) { }
                        catch (Exception oException)
                        {
                            if (!bIsCanAvoid)
                                oTable.Rows[iLoop]["IS_ERROR"] += "Error:" + oException.Message + ";";
                            try { oTools.ErrorLog(oException.ToString(), oException.Message, " ", this.Name, "BOM"); }
                            catch { }
                        }
                       

                    }

                    oTools.PrintDiagResult("ValidateChildBOMs Finished");
                }
                catch (Exception oException)
                {
                    try { oTools.ErrorLog(oException.ToString(), oException.Message, " ", this.Name, "BOM"); }
                    catch { }
                }
            }
            finally
            {
                oBom = null;
            }
            return true;
        }
        private void ValidateWFLinks()
        {
            // Checks each resolved child with CBom.CheckWorkflow against the BOM's parent part.
            // FAILURE appends an error and sets CAN_AVOID 1 on that row, and exceptions are
            // appended as Error text.
            DataTable oTable;
            bool bIsCanAvoid = false;
            CBom oBom = new CBom();
            string sErr = string.Empty;
            //extract data
            oTable = oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"];
            foreach (DataRow rowSingle in oTable.Rows)
            {
                try
                {
                    oProgressManager.Increment(false);

                    if (rowSingle["CAN_AVOID"].ToString().Trim() == "1")
                    {
                        bIsCanAvoid = true;
                    }

                    if (!rowSingle["CHILD_PART_ID"].ToString().Equals(string.Empty))
                    {
                        if (oBom.CheckWorkflow(iParentPartId, Convert.ToInt32(rowSingle["CHILD_PART_ID"].ToString()), ref sErr) == CEnum.ReturnCodes.FAILURE)
                        {
                            if (!bIsCanAvoid)
                            {
                                rowSingle["IS_ERROR"] += "Parent BOM is linked to a task having workflow;";
                                rowSingle["CAN_AVOID"] = 1;
                            }
                        }
                    }
                }
                catch (Exception err)
                {
                    if (!bIsCanAvoid)
                        rowSingle["IS_ERROR"] += "Error:" + err.Message + ";";
                    try { oTools.ErrorLog(err.ToString(), err.Message, " ", this.Name, " BOM"); }
                    catch { }
                }
            }
        }
        private int GetMasterDetails(int iBOMId, ref DataSet oDsMasters, ref string rsErr)
        {
            // Loads eleven master queries in one GetData call and names the result tables by
            // position, so the order of sSQL and the renaming below must stay in step. The
            // parameter hides the field iBOMId. It returns 1, or -1 with the message in rsErr.
            int iResult = -1;
            string sSql = string.Empty;
            string[] sSQL = new string[11];
            try
            {
                oDsMasters = new DataSet();
                // IS_CIR_REF_REQD and UOM_CODE feed the circuit-reference warning and the unit
                // copied in ValidateChildItems.
                sSQL[0] = "*, SELECT DISTINCT PART_ID,PART_NO,IS_ASSEMBLY,IS_CONFIGURABLE,IS_CIR_REF_REQD,UOM_CODE FROM PART_MASTER WHERE PART_ID >1";
                sSQL[1] = "*, SELECT LOGIN_NAME FROM USER_MSTR WHERE USERDISABLED<>1 ORDER BY LOGIN_NAME DESC";
                // Teams that appear in WF_TEAM_STAGE_DET with the listed stage types or the
                // transmittal flag are left out.
                sSQL[2] = "*, SELECT WF_TEAM_ID,WF_TEAM_NAME FROM WF_TEAM_MST WHERE STATUS=1 AND WF_TEAM_MST.WF_TEAM_ID NOT IN(SELECT DISTINCT WF_TEAM_ID FROM " +
                                               " WF_TEAM_STAGE_DET WHERE STAGE_TYPE = 2 OR STAGE_TYPE = 3 OR TRANSMITTAL_NEEDED=1)" +
                                               "ORDER BY WF_TEAM_NAME DESC";
                sSQL[3] = "*, SELECT BOM_USAGE_ID,BOM_USAGE FROM  BOM_USAGE_MASTER ";
                sSQL[4] = "*, SELECT BOM_GROUP_ID,BOM_GROUP FROM  BOM_GROUP_MASTER ";
                sSQL[5] = "*, SELECT REV_SERIES_ID,DESCR FROM  REV_SERIES_HDR_MST WHERE IS_BOM_SERIES =1";
                sSQL[6] = "*, SELECT INTERNAL_REV_NO,REV_SERIES_DTL_MSTR.EXTERNAL_REV_NO,REV_SERIES_DTL_MSTR.REV_SERIES_ID,REV_SERIES_HDR_MST.DESCR FROM " +
                          " REV_SERIES_DTL_MSTR " +
                          " INNER JOIN  REV_SERIES_HDR_MST ON REV_SERIES_DTL_MSTR.REV_SERIES_ID = REV_SERIES_HDR_MST.REV_SERIES_ID " +
                          " WHERE IS_BOM_SERIES =1";
                sSQL[7] = "*, SELECT SOURCE_ID,SOURCE_CODE FROM  SOURCE_MASTER ";
                // BOM_HDR rows carry the parent part number as PARENT_PART_NO, so the assigned-BOM
                // check can filter by the sheet text.
                sSQL[8] = "*, SELECT BOM_ID,PART_NO as PARENT_PART_NO,BOM_USAGE_ID,BOM_GROUP_ID " +
                           ",BOM_ALT FROM  BOM_HDR " +
                           "INNER JOIN PART_MASTER ON BOM_HDR.PARENT_PART_ID =PART_MASTER.PART_ID ";
                // BOM_DTL is limited to non-deleted items of the target BOM, which is what the
                // already-exists checks compare against.
                sSQL[9] = "*, SELECT ITEM_ID,ITEM_NO,PART_NO,CHILD_BOM_ID FROM  BOM_DTL INNER JOIN PART_MASTER ON BOM_DTL.CHILD_PART_ID =PART_MASTER.PART_ID " +
                       "AND BOM_DTL.IS_DELETED=0 AND BOM_DTL.BOM_ID= " + iBOMId + "";
                sSQL[10] = "*, SELECT DISTINCT EXTERNAL_SERIES_ID,SUB_ITEM_VAL FROM SUB_ITEM_SERIES_MASTER ORDER BY SUB_ITEM_VAL";

                iResult = oTools.GetData(oTools.Native, sSQL, ref oDsMasters, ref rsErr);
                if (iResult != 1)
                    throw new Exception(rsErr);

                // Validation finds these tables by name. If fewer tables came back, the renaming
                // throws, and the message returns through rsErr.
                oDsMasters.Tables[0].TableName = "PART_MASTER";
                oDsMasters.Tables[1].TableName = "USER_MSTR";
                oDsMasters.Tables[2].TableName = "WF_TEAM_MST";
                oDsMasters.Tables[3].TableName = "BOM_USAGE_MASTER";
                oDsMasters.Tables[4].TableName = "BOM_GROUP_MASTER";
                oDsMasters.Tables[5].TableName = "REV_SERIES_HDR_MST";
                oDsMasters.Tables[6].TableName = "REV_SERIES_DTL_MSTR";
                oDsMasters.Tables[7].TableName = "SOURCE_MASTER";
                oDsMasters.Tables[8].TableName = "BOM_HDR";
                oDsMasters.Tables[9].TableName = "BOM_DTL";
                oDsMasters.Tables[10].TableName = "SUB_ITEM_SERIES_MASTER";
                
                return 1;
            }
            catch (Exception oException)
            {
                rsErr = oException.Message;
                return -1;
            }
        }

        /// <summary>
        /// Kills all thread resources
        /// </summary>
        /// <param name="vbAskConfirmation">bool</param>
        private bool StopAllThreads(bool vbAskConfirmation)
        {
            // Ends a running validation, asking first when vbAskConfirmation is true. It returns
            // false only when the user answers No, which FormClosing turns into a cancelled close;
            // otherwise the progress display is cleared.
            if (oValidateThread != null && oValidateThread.IsAlive)
            {
                if (vbAskConfirmation)
                    if (MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_4411"), 2100053, false), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    return false;
                try
                {
                    if (oValidateThread != null && oValidateThread.IsAlive)
                    {
                        // The close box and the grouped buttons are disabled while the abort is
                        // requested, then enabled again.
                        ControlBox = false;
                        btnImport.Enabled = btnClose.Enabled = false;
                        Cursor.Current = Cursors.WaitCursor;
                        oTools.Msg("Ending validation process.(This may take several minutes), Please wait...");
                        if (oValidateThread != null && oValidateThread.IsAlive)
                            oValidateThread.Abort();
                        btnImport.Enabled = btnClose.Enabled = true;
                        ControlBox = true;
                        oTools.Msg();
                        Cursor.Current = Cursors.Default;
                    }
                }
                catch { }
                // The thread reference is dropped even if the abort threw.
                oValidateThread = null;
            }
            oProgressManager.ClearAll();
            return true;
        }

        /// <summary>
        /// Change the disable or enable property of the form's control
        /// </summary>
        /// <param name="vbIsEnable">bool</param>
        private void ChangeButtonModes(bool vbIsEnable)
        {
            try
            {
                // Only buttons placed directly on the form are toggled: btnWriteToExcel,
                // btnCancelScript and btnSaveScript. The buttons inside gpbControls are not in
                // this collection, and btnClose is enabled separately.
                foreach (Control oControl in Controls)
                    if (oControl is Button)
                        oControl.Enabled = vbIsEnable;
                btnClose.Enabled = true;
            }
            catch { }
        }

        //Update the status after the validation
        private void ProcessImportResult(bool vbErrorFreeValidation, long vlErrorCount, int iWarnCount)
        {
            // Runs on the UI thread after validation. It rebinds the grid, then either reports
            // errors and opens the details panel, or asks whether to import. On yes it runs
            // BulckImport, cleans up the open script and closes the form, whether the import
            // succeeded or not.
            int iActiveID = -1;
            string sMsg = string.Empty;
            CEnum.ReturnCodes iRet = CEnum.ReturnCodes.FAILURE;
            try
            {
                btnImport.Text = "Import BOM";
                Cursor.Current = Cursors.WaitCursor;
                bIsImportSuccess = false;
                ResurrectGrid();
                ChangeButtonModes(true);
                Cursor.Current = Cursors.Default;
                // vlErrorCount is the number of rows with a non-null IS_ERROR, not the number of
                // messages.
                if (!vbErrorFreeValidation)
                {
                    if (vlErrorCount > 0)
                    {
                        lblErrors.Text = "Please correct the rows having errors with them [" + vlErrorCount.ToString().Trim() + " rows].";
                        try
                        {
                            // Expands the details panel with the same sizes HideAndShow uses, so
                            // the rows with errors can be seen.
                            if (!gpbData.Visible)
                            {
                                btnDetails.Text = "Hide &Details >>";
                                gpbData.Show();
                                gpbData.Visible = true;
                                ClientSize = new Size(894, 626);
                                gpbControls.Size = new Size(875, 84);
                            }
                        }
                        catch { }
                    }
                    else lblErrors.Text = "Cannot import BOM";
                }
                else
                {
                    // Warnings do not block the import. Declining shows the warnings column in
                    // place of the errors column and keeps the form open.
                    if (iWarnCount > 0)
                    {
                        if (MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_4415"), 2100054, false), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                        {
                            xtlBOM.Columns["IS_WARNING"].VisibleIndex = 1;
                            xtlBOM.Columns["IS_ERROR"].VisibleIndex = -1;
                          lblErrors.Text = "Validation Success with warnings, 0 Errors";
                            return;
                        }
                    }
                    else
                    {
                        if (MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_4419"), 2100054, false), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                        {
                            lblErrors.Text = "Validation Success, 0 Errors";
                            return;
                        }
                    }
                    // Level 5 is the import stage of the progress panel, sized at the row count
                    // plus 500 steps.
                    oProgressManager.SetLevel(5, oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].Rows.Count + 500);
                    iRet = BulckImport(oDsWrenchVsExcel, ref sMsg);

                    if (iRet == CEnum.ReturnCodes.SUCCESS)
                    {
                        // After a successful import, the open script for this BOM is looked up.
                        // Its stored file is deleted and its header marked COMPLETED; both steps
                        // are skipped when no file id is found.
                        iActiveID= oBOMFuns.GetOpenImportScript(iBOMId, ref iImportID, ref iImportFileID);

                        if (iImportFileID > 0) DeleteCurrentScript(iImportFileID);
                        if (iImportFileID > 0) UpdateScriptStatus(EBOM_IMPORT_STATUS.COMPLETED, iImportID);

                        oProgressManager.Increment(true);
                        bIsImportSuccess = true;
                    }
                    if (sMsg != string.Empty)
                    {
                        MessageBox.Show(sMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    // Progress is cleared and the thread reference dropped before Close, so
                    // FormClosing finds no live validation and does not prompt.
                    oProgressManager.ClearAll();
                    oValidateThread = null;

                    oTools.PrintDiagResult("Import Finished");
                    Close();
                    return;
                }
                // Reached only on the error path; the other branches return earlier.
                xtlBOM.Enabled = true;
            }
            catch (Exception)
            {
            }
        }
        //Imports the data

        private CEnum.ReturnCodes BulckImport(DataSet roDsWrenchVsExcel, ref string SBulckImportMsg)
        {
            // Writes the validated table to the database inside one transaction. Top-level rows
            // become BOM_DTL items of the target BOM. Rows marked as BOMs get a new BOM_HDR, a
            // BOM_PLANT row and BOM_DTL items for their direct children, and expanded circuit
            // references become BOM_CIRCUIT_REF rows. Workflows and child-BOM updates follow the
            // bulk copies, and the result is SUCCESS or FAILURE with a message for the user.
            CEnum.ReturnCodes iRet = CEnum.ReturnCodes.FAILURE;
            CEnum.ReturnCodes iRetVal = CEnum.ReturnCodes.FAILURE;
            CBom oBom = new CBom();
            // These locals hide the fields of the same names.
            BOMUtilities oBOMFuns = new BOMUtilities(ref oTools);
            cSecurity oSecurity = new cSecurity(ref oTools);
            NucleusEnumerators.ReturnCode_Nucleus iSecRetVal = NucleusEnumerators.ReturnCode_Nucleus.Failure;
            DataSet ods = new DataSet();
            NucleusEnumerators.SecurityAccess Perms = NucleusEnumerators.SecurityAccess.NA;
            string[] sTable = new string[4];
            ArrayList sSQLLines = new ArrayList();
            string[] sFileds = new string[1];
            string[] sValues = new string[1];
            string[] sVals = new string[1];
            string[] sFld = new string[1];
            DataSet oDs = new DataSet();
            DataSet oParentDs = new DataSet();
            DataSet oRetVal;
            DataSet oBomDs = null;
            DataSet oDsDcn = new DataSet();
            string sErr = string.Empty;
            DataTable oDtExcel = new DataTable();
            DataTable oDtBomDtl = new DataTable();
            DataTable oDtBomHdr = new DataTable();
            DataTable oDtBomPlant = new DataTable();
            DataTable oDtBomCircuitRef = new DataTable();
            DataRow oRow, oRow1, oRow2, oRow3, oRow4, oWFRow;
            DataRow[] oRows, rows;
            bool isFailedToStartWorkflow = false;
            string ts = string.Empty;
            int iResult = -1;
            int iNextBomId = 0;
            int iNextItemNo = 0;

            int updCN = 0;
            int issuedID = -1;
            int revNo = 0;
            string retPlantIDVal = string.Empty;
            string[] sCircuitRefs = null;


            bool bIsAssemebly;
            try
            {
                iRetVal = CAccessGateway.GetDate(ref ts, ref sErr);
                if (iRetVal == CEnum.ReturnCodes.FAILURE)
                {
                    throw new Exception(sErr);
                }

                // Collects one entry per new BOM that needs a workflow: the sheet row, the new BOM
                // id and the team id.
                DataTable susSWorkFlow = new DataTable();
                susSWorkFlow.Columns.Add("SL_NO", typeof(int));
                susSWorkFlow.Columns.Add("OBJECT_ID", typeof(int));
                susSWorkFlow.Columns.Add("WF_ID", typeof(int));

                oDtExcel = roDsWrenchVsExcel.Tables[0];
                //get data structure

                sTable[0] = "*, SELECT * FROM  BOM_DTL WHERE  1=0";
                // Queries with WHERE 1=0 return no rows, only each table's columns, giving empty
                // tables shaped like their targets.
                sTable[1] = "*, SELECT * FROM  BOM_HDR WHERE 1=0";
                sTable[2] = "*, SELECT * FROM  BOM_PLANT WHERE 1=0";
                sTable[3] = "*, SELECT * FROM  BOM_CIRCUIT_REF WHERE 1=0";
                iResult = oTools.GetData(oTools.Native, sTable, ref oDs, ref sErr);
                if (iResult == -1)
                    throw new Exception(sErr);

                // Copy detaches each table from oDs, so it can later be added to a fresh DataSet
                // for BulkCopy; a table cannot belong to two DataSets.
                oDtBomDtl = oDs.Tables[0].Copy();
                oDtBomHdr = oDs.Tables[1].Copy();
                oDtBomPlant = oDs.Tables[2].Copy();
                oDtBomCircuitRef = oDs.Tables[3].Copy();
                // Reserves as many item ids as there are rows, because each row yields at most one
                // BOM_DTL row, either as a top-level item or as a child of its parent's new BOM.
                // iNextItemNo is incremented before each use.
                iResult = oTools.GetNextIDs("NEXT_ITEM_ID", "SYS_COUNTERS", oDtExcel.Rows.Count, ref iNextItemNo, ref sErr);
                if (iResult != 1)
                {
                    throw new Exception("Failed to generate next Item ID. " + sErr);
                }

                // The B call comes before any write. The C call at the end of the success path and
                // the R call in the catch close the same transaction.
                oTools.DBTransaction("B", ref sErr);

                for (int iLoopInt = 0; iLoopInt < oDtExcel.Rows.Count; iLoopInt++)
                {
                    oProgressManager.Increment(false);
                    bIsAssemebly = false;
                    iNextBomId = 0;
                    if (oDtExcel.Rows[iLoopInt]["ASSIGN_BOM\\W"].ToString().Trim() == "Yes")
                    {
                        bIsAssemebly = true;
                    }
                    oRow = oDtBomDtl.NewRow();
                    // A PARENT_SL_NO of 0 marks a top-level row, which becomes an item of the
                    // target BOM. Deeper rows are written only when their parent row is processed
                    // below.
                    if (oDtExcel.Rows[iLoopInt]["PARENT_SL_NO"] == null || oDtExcel.Rows[iLoopInt]["PARENT_SL_NO"].ToString() == "0")
                    {
                        ++iNextItemNo;
                        oRow["BOM_ID"] = iBOMId;
                        oRow["CHILD_PART_ID"] = oDtExcel.Rows[iLoopInt]["CHILD_PART_ID"];
                        oRow["SUB_ITEM_NO"] = oDtExcel.Rows[iLoopInt]["SUB_ITEM_NO"];
                        oRow["ITEM_NO"] = oDtExcel.Rows[iLoopInt]["ITEM_NO\\W"];
                        oRow["BASE_QTY"] = oDtExcel.Rows[iLoopInt]["BASE_QTY\\W"];
                        oRow["QTY_AS_REQD"] = oDtExcel.Rows[iLoopInt]["QTY_AS_REQD"];
                        oRow["SOURCE_ID"] = oDtExcel.Rows[iLoopInt]["SOURCE_ID"];
                        oRow["CIRCUIT_REF"] = oDtExcel.Rows[iLoopInt]["CIRCUIT_REF\\W"];
                        oRow["CHILD_BOM_ID"] = oDtExcel.Rows[iLoopInt]["CHILD_BOM_ID"];
                        oRow["ITEM_CAT_ID"] = oDtExcel.Rows[iLoopInt]["ITEM_CAT_ID"];
                        oRow["ITEM_INDICATOR"] = oDtExcel.Rows[iLoopInt]["ITEM_INDICATOR"];
                        oRow["BASE_UOM_CODE"] = oDtExcel.Rows[iLoopInt]["BASE_UOM_CODE"];
                        oRow["QTY_AS_REQD"] = oDtExcel.Rows[iLoopInt]["QTY_AS_REQD"];
                        oRow["CHILD_BOM_ID"] = oDtExcel.Rows[iLoopInt]["CHILD_BOM_ID"];
                        oRow["TEXT_ITEM1"] = oDtExcel.Rows[iLoopInt]["REMARKS\\W"];
                        oRow["ITEM_ID"] = iNextItemNo;
                        int intOrderNo = 0;
                        // Each new item records the BOM's current internal revision and order id
                        // when the lookup succeeds.
                        if (oBom.GetBomHdrIntRevNo(iBOMId, ref revNo, ref intOrderNo, ref sErr) == CEnum.ReturnCodes.SUCCESS)
                        {
                            oRow["LAST_MODIFIED_BOM_INT_REV_NO"] = revNo;
                            oRow["ORDER_ID"] = intOrderNo;
                        }
                        oRow["PLANT_ID"] = oTools.miPlantID;

                        //Imports Circuit Ref
                        if (oDtExcel.Rows[iLoopInt]["CIRCUIT_REF"] != null && !oDtExcel.Rows[iLoopInt]["CIRCUIT_REF"].ToString().Equals(string.Empty))
                        {
                            // The resolved list ends with a comma, so splitting A,B, gives A, B
                            // and an empty piece; only the two non-empty pieces become rows.
                            sCircuitRefs = null;
                            sCircuitRefs = oDtExcel.Rows[iLoopInt]["CIRCUIT_REF"].ToString().Split(new char[] { ',' });
                            for (int jLoopInt = 0; jLoopInt < sCircuitRefs.Length; jLoopInt++)
                            {
                                if (sCircuitRefs[jLoopInt].ToString() != string.Empty)
                                {
                                    oRow1 = oDtBomCircuitRef.NewRow();
                                    oRow1["BOM_ID"] = iBOMId;
                                    oRow1["ITEM_ID"] = iNextItemNo;
                                    oRow1["CIRCUIT_REF"] = sCircuitRefs[jLoopInt].ToString();
                                    oDtBomCircuitRef.Rows.Add(oRow1);
                                }
                            }
                        }
                    }

                    // A row to be built as a BOM takes a new id from the NEXT_BOM_ID counter and a
                    // header filled from its validated columns.
                    if (bIsAssemebly) // start for child bom
                    {
                        if (CAccessGateway.GetNextID("NEXT_BOM_ID", "SYS_COUNTERS", ref iNextBomId, ref sErr) == CEnum.ReturnCodes.FAILURE)
                        {
                            throw new Exception(sErr); //if Fail any situation...!
                        }
                        oRow2 = oDtBomHdr.NewRow();
                        oRow2["BOM_ID"] = iNextBomId;
                        oRow2["PARENT_PART_ID"] = oDtExcel.Rows[iLoopInt]["CHILD_PART_ID"];
                        oRow2["BOM_USAGE_ID"] = iBOMUsageId;
                        oRow2["BOM_ALT"] = iBOMAlt;
                        // BOM_GROUP_ID is written only for a positive group id.
                        if (iBOMGroupId > 0)
                            oRow2["BOM_GROUP_ID"] = iBOMGroupId;
                        oRow2["BOM_CATEGORY_ID"] = oDtExcel.Rows[iLoopInt]["BOM_CATEGORY_ID"];
                        oRow2["BOM_STATUS"] = oDtExcel.Rows[iLoopInt]["BOM_STATUS"];
                        oRow2["REV_SERIES_ID"] = oDtExcel.Rows[iLoopInt]["REV_SERIES_ID"];
                        oRow2["INT_REV_NO"] = oDtExcel.Rows[iLoopInt]["INT_REV_NO"];
                        oRow2["INT_REV_NO_INDEX"] = oDtExcel.Rows[iLoopInt]["INT_REV_NO"];
                        oRow2["QTY"] = oDtExcel.Rows[iLoopInt]["QTY\\W"];
                        oRow2["VALID_FROM"] = oDtExcel.Rows[iLoopInt]["VALID_FROM\\W"];
                        oRow2["REMARKS"] = oDtExcel.Rows[iLoopInt]["REMARKS\\W"];
                        oRow2["IS_VARIANT"] = oDtExcel.Rows[iLoopInt]["IS_VARIANT"];
                        oRow2["CREATED_BY"] = oTools.LoginName.ToString();

                        // The server timestamp is reformatted as yyyy/MM/dd HH:mm text for
                        // CREATED_ON.
                        oRow2["CREATED_ON"] = Convert.ToDateTime(ts).ToString("yyyy/MM/dd HH:mm");
                        oRow2["IS_UNDER_REV"] = oDtExcel.Rows[iLoopInt]["IS_UNDER_REV"];
                        oRow2["PLANT_ID"] = oTools.miPlantID;

                        // BOM_ERP_STATUS comes from the table when it has a column of that name
                        // with a value, and is 0 otherwise.
                        if (oDtExcel.Columns.Contains("BOM_ERP_STATUS") && (oDtExcel.Rows[iLoopInt]["BOM_ERP_STATUS"] != DBNull.Value))
                        {
                            oRow2["BOM_ERP_STATUS"] = oDtExcel.Rows[iLoopInt]["BOM_ERP_STATUS"];
                        }
                        else
                        {
                            oRow2["BOM_ERP_STATUS"] = 0;
                        }

                        // Routing set to 1 together with a team id queues this BOM for a workflow
                        // assignment after the bulk copies.
                        if (oDtExcel.Rows[iLoopInt]["ROUTING_REQD"].ToString() == "1" && oDtExcel.Rows[iLoopInt]["WORK_FLOW_TEAM_ID"].ToString() != DBNull.Value.ToString())
                        {
                            oWFRow = susSWorkFlow.NewRow();
                            oWFRow["SL_NO"] = oDtExcel.Rows[iLoopInt]["SL_NO"].ToString();
                            oWFRow["OBJECT_ID"] = iNextBomId;
                            oWFRow["WF_ID"] = oDtExcel.Rows[iLoopInt]["WORK_FLOW_TEAM_ID"].ToString();
                            susSWorkFlow.Rows.Add(oWFRow);
                            susSWorkFlow.AcceptChanges();
                        }

                        oDtBomHdr.Rows.Add(oRow2);

                        if (CAccessGateway.GetFieldValue("PLANT_ID", "BOM_HDR", " BOM_ID =" + iNextBomId + "", ref retPlantIDVal, ref sErr) == CEnum.ReturnCodes.SUCCESS)
                        {
                            if (retPlantIDVal.Length > 0)
                            {
                                int.TryParse(retPlantIDVal, out issuedID);
                            }
                        }

                        // Queues an UPDATE_CHILD_BOMID command carrying the variant flag,
                        // alternative, usage, group, new BOM id, plant and child part. The
                        // commands run one at a time after the bulk copies.
                        sSQLLines.Add("  UPDATE_CHILD_BOMID " + Convert.ToInt32(oDtExcel.Rows[iLoopInt]["IS_VARIANT"].ToString()) + "," + iBOMAlt.ToString() + "," + iBOMUsageId.ToString() + "," + iBOMGroupId.ToString() + "," + iNextBomId + "," + oRow2["PLANT_ID"].ToString() + "," + oDtExcel.Rows[iLoopInt]["CHILD_PART_ID"].ToString());

                        //Imports Child Items
                        oRows = null;
                        // Only direct children, the rows whose PARENT_SL_NO equals this row's
                        // SL_NO, become items of the new BOM, each with its own item id and
                        // circuit-reference rows.
                        oRows = oDtExcel.Select("PARENT_SL_NO = " + oDtExcel.Rows[iLoopInt]["SL_NO"]);
                        if (oRows.Length != 0)
                        {
                            for (int jLoopInt = 0; jLoopInt < oRows.Length; jLoopInt++)
                            {
                                ++iNextItemNo;
                                oRow3 = oDtBomDtl.NewRow();
                                oRow3["BOM_ID"] = iNextBomId;

                                oRow3["CHILD_PART_ID"] = oRows[jLoopInt]["CHILD_PART_ID"];
                                oRow3["SUB_ITEM_NO"] = oRows[jLoopInt]["SUB_ITEM_NO"];
                                oRow3["ITEM_NO"] = oRows[jLoopInt]["ITEM_NO\\W"];
                                oRow3["BASE_QTY"] = oRows[jLoopInt]["BASE_QTY\\W"];
                                oRow3["QTY_AS_REQD"] = oRows[jLoopInt]["QTY_AS_REQD"];
                                oRow3["SOURCE_ID"] = oRows[jLoopInt]["SOURCE_ID"];
                                oRow3["CIRCUIT_REF"] = oRows[jLoopInt]["CIRCUIT_REF\\W"];
                                oRow3["ITEM_ID"] = iNextItemNo;
                                oRow3["ITEM_CAT_ID"] = oRows[jLoopInt]["ITEM_CAT_ID"];
                                oRow3["ITEM_INDICATOR"] = oRows[jLoopInt]["ITEM_INDICATOR"];
                                oRow3["BASE_UOM_CODE"] = oRows[jLoopInt]["BASE_UOM_CODE"];
                                oRow3["QTY_AS_REQD"] = oRows[jLoopInt]["QTY_AS_REQD"];
                                oRow3["TEXT_ITEM1"] = oRows[jLoopInt]["REMARKS\\W"];



                                revNo = 0;
                                int intOrderNo = 0;
                                // At this point the new header exists only in oDtBomHdr. Whether
                                // this lookup succeeds decides if the revision and order fields
                                // are filled.
                                if (oBom.GetBomHdrIntRevNo(iNextBomId, ref revNo, ref intOrderNo, ref sErr) == CEnum.ReturnCodes.SUCCESS)
                                {
                                    oRow3["LAST_MODIFIED_BOM_INT_REV_NO"] = revNo;
                                    oRow3["ORDER_ID"] = intOrderNo;
                                }

                                oRow3["PLANT_ID"] = oTools.miPlantID;

                                oDtBomDtl.Rows.Add(oRow3);
                                //Import Circuit Ref
                                if (oRows[jLoopInt]["CIRCUIT_REF"] != null && !oRows[jLoopInt]["CIRCUIT_REF"].ToString().Equals(string.Empty))
                                {
                                    sCircuitRefs = null;
                                    sCircuitRefs = oRows[jLoopInt]["CIRCUIT_REF"].ToString().Split(new char[] { ',' });
                                    for (int kLoopInt = 0; kLoopInt < sCircuitRefs.Length; kLoopInt++)
                                    {
                                        if (sCircuitRefs[kLoopInt].ToString() != string.Empty)
                                        {
                                            oRow1 = oDtBomCircuitRef.NewRow();
                                            oRow1["BOM_ID"] = iNextBomId;
                                            oRow1["ITEM_ID"] = iNextItemNo;
                                            oRow1["CIRCUIT_REF"] = sCircuitRefs[kLoopInt].ToString();
                                            oDtBomCircuitRef.Rows.Add(oRow1);
                                        }
                                    }
                                }
                            }
                            oDtExcel.AcceptChanges();
                        }
                        // Each new BOM also gets a BOM_PLANT row for the current plant with
                        // EXTEND_ASSIGN 1.
                        oRow4 = oDtBomPlant.NewRow();
                        oRow4["BOM_ID"] = iNextBomId;
                        oRow4["PLANT_ID"] = oTools.miPlantID;
                        oRow4["EXTEND_ASSIGN"] = 1;
                        oDtBomPlant.Rows.Add(oRow4);

                    }
                    // The top-level item is added after the BOM branch, so that when a new BOM was
                    // created for it, CHILD_BOM_ID can point at the new id.
                    if (oDtExcel.Rows[iLoopInt]["PARENT_SL_NO"] == null || oDtExcel.Rows[iLoopInt]["PARENT_SL_NO"].ToString() == "0")
                    {
                        if (iNextBomId > 0)
                            oRow["CHILD_BOM_ID"] = iNextBomId;
                        oDtBomDtl.Rows.Add(oRow);
                    }

                }


                // Bulk copies run in the order header, plant, detail, circuit reference. Any
                // failure throws, which sends control to the catch and its R call.
                if (oDtBomHdr.Rows.Count > 0) //BomHdr
                {
                    oProgressManager.Increment(false);
                    oRetVal = new DataSet();
                    sErr = string.Empty;
                    oRetVal.Tables.Add(oDtBomHdr);
                    iResult = oTools.BulkCopy(oRetVal, sFileds, sValues, "BOM_HDR", ref sErr);
                    if (iResult == -1)
                    {
                        throw new Exception(sErr); //if Fail at any situation...!
                    }
                    oProgressManager.Increment(false);
                }

                if (oDtBomPlant.Rows.Count > 0)
                {
                    oProgressManager.Increment(false);
                    oRetVal = new DataSet();
                    sErr = string.Empty;
                    oRetVal.Tables.Add(oDtBomPlant);
                    iResult = oTools.BulkCopy(oRetVal, sFileds, sValues, "BOM_PLANT", ref sErr);
                    if (iResult == -1)
                    {
                        throw new Exception(sErr); //if Fail at any situation...!
                    }
                    oProgressManager.Increment(false);
                }
                if (oDtBomDtl.Rows.Count > 0) //BomDtl
                {
                    oProgressManager.Increment(false);
                    oRetVal = new DataSet();
                    sErr = string.Empty;
                    oRetVal.Tables.Add(oDtBomDtl);
                    iResult = oTools.BulkCopy(oRetVal, sFileds, sValues, "BOM_DTL", ref sErr);
                    if (iResult == -1)
                    {
                        throw new Exception(sErr); //if Fail at any situation...!
                    }
                    oProgressManager.Increment(false);
                }
                if (oDtBomCircuitRef.Rows.Count > 0) //BOM_CIRCUIT_REF
                {
                    oProgressManager.Increment(false);
                    oRetVal = new DataSet();
                    sErr = string.Empty;
                    oRetVal.Tables.Add(oDtBomCircuitRef);
                    iResult = oTools.BulkCopy(oRetVal, sFileds, sValues, "BOM_CIRCUIT_REF", ref sErr);
                    if (iResult == -1)
                    {
                        throw new Exception(sErr); //if Fail at any situation...!
                    }
                    oProgressManager.Increment(false);
                }
                // Workflow problems do not undo the import. They overwrite the row's IS_ERROR with
                // an Imported Successfully note and change the final message.
                if (susSWorkFlow != null && susSWorkFlow.Rows.Count > 0)
                {
                    Workflow.cWorkFlow oWF = new Workflow.cWorkFlow(ref oTools);
                    rows = null;
                    for (int irws = 0; irws < susSWorkFlow.Rows.Count; irws++)
                    {
                        oBomDs = null;
                        oProgressManager.Increment(false);
                        sErr = string.Empty;
                        int.TryParse(susSWorkFlow.Rows[irws]["OBJECT_ID"].ToString(), out issuedID);
                        // An EDIT security check on the new BOM comes first. If it succeeds but
                        // leaves a message in sErr, that message is recorded on the row instead of
                        // assigning the workflow.
                        iSecRetVal = oSecurity.CheckSecurity<NucleusEnumerators.ProductStructure.Security>(issuedID, NucleusEnumerators.Nucleus_Objects.BOM, NucleusEnumerators.ProductStructure.Security.EDIT, oTools.LoginName, ref Perms, ref sErr);
                        if (iSecRetVal == NucleusEnumerators.ReturnCode_Nucleus.Success)
                        {
                            if (sErr.Length > 0)
                            {
                                rows = oDtExcel.Select("SL_NO = " + susSWorkFlow.Rows[irws]["SL_NO"].ToString());
                                if (rows.Length != 0)
                                {
                                    rows[0]["IS_ERROR"] = "Imported Successfully," + sErr + "";
                                    isFailedToStartWorkflow = true;
                                }
                            }
                            else
                            {
                                // Assigns the queued team's workflow to the new BOM, and a
                                // negative result is noted on the matching sheet row.
                                iResult = oWF.Assign(Convert.ToInt32(susSWorkFlow.Rows[irws]["OBJECT_ID"].ToString()), "BOM", Convert.ToInt32(susSWorkFlow.Rows[irws]["WF_ID"].ToString()), -2, 0, 0, 0, 0, 0, oBomDs, "", 0, ref sErr, false);

                                if (iResult < 0)
                                {
                                    rows = oDtExcel.Select("SL_NO = " + susSWorkFlow.Rows[irws]["SL_NO"].ToString());

                                    if (rows.Length != 0)
                                    {
                                        rows[0]["IS_ERROR"] = "Imported Successfully, but failed to start workflow";
                                        isFailedToStartWorkflow = true;
                                    }
                                }
                            }

                        }
                    }
                    oDtExcel.AcceptChanges();
                }

                if (sSQLLines.Count > 0)
                {
                    for (int iLoopInt = 0; iLoopInt < sSQLLines.Count; iLoopInt++)
                    {
                        sErr = string.Empty;
                        string[] strSQLLines = new string[1];
                        string[] strErr = new string[1];

                        strSQLLines[0] = sSQLLines[iLoopInt].ToString();
                        // Each queued command runs on its own; iRetVal is overwritten on each pass
                        // and is not tested.
                        iRetVal = CAccessGateway.ExecuteSQL(strSQLLines, ref strErr, ref sErr);
                    }
                }
                oDtBomDtl.AcceptChanges();
                if (oDtBomDtl != null && oDtBomDtl.Rows.Count > 0)
                {
                    int iItemID = 0;
                    string[] SrSearch = new string[1];
                    oDsDcn = null;
                    int issued = 0;
                    int dcID = 0;
                    int isUnderRev = 0;
                    // Looks for a change notice, linked through a change request, that covers the
                    // target BOM's current revision.
                    SrSearch[0] = "*, Select DO.DCN_ID,BH.IS_UNDER_REV,DCN_MST.STATUS FROM DCN_OBJECTS DO " +
                           " INNER JOIN DCN_MST on DO.DCN_ID=DCN_MST.DCN_ID AND CR_ID IS NOT NULL AND CR_ID>0 " +
                           " INNER JOIN BOM_HDR BH ON DO.OBJECT_ID= BH.BOM_ID AND BOM_ID= " + iBOMId + " AND DO.REVISION_NO=BH.INT_REV_NO" +
                           " WHERE DO.OBJECT_TYPE=" + (int)NucleusEnumerators.Nucleus_Objects.BOM;

                    iResult = oTools.GetData(oTools.Native, SrSearch, ref oDsDcn, ref sErr);
                    if (iResult == 1)
                    {
                        if (oDsDcn != null && oDsDcn.Tables.Count != 0 && oDsDcn.Tables[0].Rows.Count != 0)
                        {
                            int.TryParse(oDsDcn.Tables[0].Rows[0]["STATUS"].ToString(), out issued);
                            int.TryParse(oDsDcn.Tables[0].Rows[0]["DCN_ID"].ToString(), out dcID);
                            int.TryParse(oDsDcn.Tables[0].Rows[0]["IS_UNDER_REV"].ToString(), out isUnderRev);
                            // When STATUS is at most 1, DCN_ID is positive and IS_UNDER_REV is 1,
                            // every new detail item is passed to UpdateCN. A failure there throws
                            // and sends the whole import into the catch.
                            if (issued <= 1 && dcID > 0 && isUnderRev == 1)
                            {
                                for (int iLoopIntcn = 0; iLoopIntcn < oDtBomDtl.Rows.Count; iLoopIntcn++)
                                {
                                    int.TryParse(oDtBomDtl.Rows[iLoopIntcn]["ITEM_ID"].ToString(), out iItemID);
                                    if (iItemID > 0)
                                    {
                                        sErr = string.Empty;
                                        updCN = oBOMFuns.UpdateCN(1, iBOMId, iItemID, string.Empty, ref sErr);
                                        if (updCN != 1)
                                        {
                                            throw new Exception(sErr);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (isFailedToStartWorkflow)
                {
                    SBulckImportMsg = "Imported Successfully, but failed to start workflow, See Details....";
                }
                else
                {
                    SBulckImportMsg = "Imported Successfully";
                }
                iRet = CEnum.ReturnCodes.SUCCESS;
                oTools.DBTransaction("C", ref sErr);
            }
            catch (Exception oException)
            {
                // Any exception thrown above lands here and returns FAILURE with its text in the
                // message.
                oTools.DBTransaction("R", ref sErr);
                iRet = CEnum.ReturnCodes.FAILURE;
                SBulckImportMsg = "Import Failed: " + oException.Message;
            }
            return iRet;
        }

        /// <summary>
        /// Thread to do validation.
        /// On stopping being alive updates results.
        /// </summary>
        private void ValidateThread(object oCurrentDate)
        {
            // Worker body. It runs the stages in a fixed order, because each needs columns filled
            // by the one before, and opens a progress level sized to the row count before each
            // stage. The date arrives boxed through Thread.Start.
            long lErrorCount;
            int warnCount = 0;
            DateTime dtCurrentDate = (DateTime)oCurrentDate;
            try
            {
               // Stage 0 has two steps: ClearErrors adds one, and the forced completion adds the
               // other.
               oProgressManager.SetLevel(0, 2);
                // ClearErrors empties IS_ERROR and IS_WARNING, so the counts reflect only this
                // run.
                ClearErrors();
                oProgressManager.Increment(true);

                oProgressManager.SetLevel(1, oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].Rows.Count);
                ValidateLevel();
                oProgressManager.Increment(true);

                oProgressManager.SetLevel(2, oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].Rows.Count);
                ValidateChildItems(dtCurrentDate);
                oProgressManager.Increment(true);

                oProgressManager.SetLevel(3, oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].Rows.Count);
                ValidateChildBOMs();
                oProgressManager.Increment(true);

                oProgressManager.SetLevel(4, oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].Rows.Count);
                // PopulateErrors returns the number of rows with errors and adds the number of
                // rows with warnings into warnCount.
                lErrorCount = PopulateErrors(ref warnCount);
                bErrorFreeValidation = (lErrorCount == 0);
                oProgressManager.Increment(true);

                // The reference is cleared before the UI call, so ProcessImportResult and a later
                // close see no live validation.
                oValidateThread = null;

                // Invoke runs ProcessImportResult on the UI thread and blocks this worker until it
                // returns.
                Invoke(new DelegateProcessImportResult(ProcessImportResult), bErrorFreeValidation, lErrorCount, warnCount);
                
            }
            catch { }
        }
        /// <summary>
        /// Populates Erros/ Status of Validation.
        /// </summary>
        private long PopulateErrors(ref int iWarningCount)
        {
            // Counts rows whose IS_ERROR is not null, then adds rows whose IS_WARNING is not null
            // to iWarningCount. ISNULL maps null to N, so empty cells are excluded. The filter
            // left on the view is cleared later by ResurrectGrid.
            long lErrorCount = 0;
            try
            {
                oDsWrenchVsExcel.AcceptChanges();
                oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].DefaultView.RowFilter = "ISNULL(IS_ERROR,'N') <> 'N'";
                lErrorCount += oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].DefaultView.Count;

                oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].DefaultView.RowFilter = "ISNULL(IS_WARNING,'N') <> 'N'";
                iWarningCount += oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].DefaultView.Count;
                oProgressManager.Increment(false);
            }
            catch { }
            return lErrorCount;
        }

        /// <summary>
        /// Clears Errors
        /// </summary>
        /// <returns>bool</returns>
        private bool ClearErrors()
        {
            // Empties both message columns for all rows at once by removing each and re-adding it
            // at the same ordinal. For example, IS_ERROR at ordinal 0 is appended at the end and
            // then moved back to 0. The new columns are string columns with DBNull as the default.
            try
            {
                int iColumn;
                string[] sColsToClear = new string[] { "IS_ERROR", "IS_WARNING" };
                DataTable oTable = oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"];
                foreach (string sColToClear in sColsToClear)
                {
                    iColumn = oTable.Columns[sColToClear].Ordinal;
                    oTable.Columns.Remove(sColToClear);
                    oTable.Columns.Add(sColToClear).DefaultValue = DBNull.Value;
                    oTable.Columns[sColToClear].SetOrdinal(iColumn);
                }
                oTable.Columns["IS_ERROR"].Caption = "Errors";
                oTable.Columns["IS_WARNING"].Caption = "Warnings";
                oProgressManager.Increment(false);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Saves what is in the list to a Excel File.
        /// Assumes Excel File Name is valid.
        /// </summary>
        /// <param name="vsExcelFileName">String of File Name (Full Path) of the Excel File</param>
        private bool SaveScriptToExcel(string vsExcelFileName)
        {
            // Writes the grid table into Sheet1 of the given workbook over OLE DB. It probes for
            // the sheet, drops and recreates it with one MEMO column per exported caption, then
            // inserts one row per table row. It returns false after showing a message when any
            // step fails.
            bool bResult = true;
            int iRows;
            string sInsertString;
            DataTable oTable, oDataTable;
            DataRow oRow = null;
            DelegateCanSkipColumn oCanSkipColumn;
            ArrayList arrCaption = new ArrayList();
            ArrayList arrCaptionDuplicate = new ArrayList();
            try
            {
                if (oDsWrenchVsExcel == null || oDsWrenchVsExcel.Tables.Count == 0)
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2150"), 2100056, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                //Open Connection
                try
                {
                    // The ACE provider is used when its ProgID is registered under
                    // HKEY_CLASSES_ROOT; otherwise Jet is used when its Excel engine key exists.
                    // An exception while reading the registry falls back to Jet.
                    RegistryKey rKey = Registry.ClassesRoot.OpenSubKey("Microsoft.ACE.OLEDB.12.0");
                    if (rKey != null)
                    {
                        oOledbExcelConnection = new OleDbConnection(@"provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + vsExcelFileName + ";Extended Properties=Excel 8.0");
                    }
                    else
                    {
                        rKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\JET\4.0\Engines\Excel");
                        if (rKey != null)
                        {
                            oOledbExcelConnection = new OleDbConnection(@"provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + vsExcelFileName + ";Extended Properties=Excel 8.0");
                        }
                    }
                }
                catch (Exception)
                {
                    oOledbExcelConnection = new OleDbConnection(@"provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + vsExcelFileName + ";Extended Properties=Excel 8.0");
                }
                oOledbExcelConnection.Open();
                oOledbExcelCommand = new OleDbCommand(string.Empty, oOledbExcelConnection);
                try
                {
                    //Creates a dummy table
                    oOledbExcelCommand.CommandText = "CREATE TABLE Sheet1 (TEST_FIELD TEXT(1))";
                    // Creating Sheet1 succeeds only on a workbook without such a sheet. A failure
                    // is taken to mean the sheet exists, and the user must agree to overwrite it.
                    oOledbExcelCommand.ExecuteNonQuery();
                }
                catch
                {
                    if (MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_4216"), 2100057, false), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        throw new Exception(oTools.GetMessage("Saving to excel aborted by user...!", 2100058, true));
                    }
                }
                //Build data
                oTools.Msg("Saving to Excel file...");
                Cursor.Current = Cursors.WaitCursor;
                //Builds the schema and the insert string
                oOledbExcelCommand.CommandText = "DROP TABLE Sheet1";
                // Sheet1 is dropped whether it was just created as a probe or already existed, and
                // is then rebuilt with the real columns.
                oOledbExcelCommand.ExecuteNonQuery();
                sInsertString = "CREATE TABLE Sheet1 (";
                try
                {
                    oTable = oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"];
                    oCanSkipColumn = new DelegateCanSkipColumn(CanSkipField);
                    foreach (DataColumn oCol in oTable.Columns)
                    {
                        // CanSkipField gets a null row here, so it only decides and changes no
                        // data.
                        if (oCanSkipColumn(oCol, ref oRow))
                            continue;
                        else
                        {
                            // LINK_TYPE and OBJECT_TYPE are also left out of the sheet's columns.
                            if (oCol.ColumnName == "LINK_TYPE" || oCol.ColumnName == "OBJECT_TYPE")
                            {
                                continue;
                            }

                            // A caption seen before is still added as a column and is also
                            // recorded in arrCaptionDuplicate, which is passed to
                            // AddRowToExcelFromTable.
                            if (arrCaption.Contains(oCol.Caption))
                            {
                                //Captions cna be same as validated in First Part.
                                sInsertString += "[" + oCol.Caption + "] MEMO,";
                                arrCaptionDuplicate.Capacity = arrCaptionDuplicate.Capacity + 1;
                                arrCaptionDuplicate.Add(oCol.Caption);
                            }
                            else
                            {
                                sInsertString += "[" + oCol.Caption + "] MEMO,";
                                arrCaption.Capacity = arrCaption.Capacity + 1;
                                arrCaption.Add(oCol.Caption);

                            }

                        }
                    }
                }
                catch { }

                // Drops the trailing comma; captions Error and Warning give CREATE TABLE Sheet1
                // ([Error] MEMO,[Warning] MEMO).
                sInsertString = sInsertString.Substring(0, sInsertString.Length - 1) + ")";
                oOledbExcelCommand.CommandText = sInsertString;
                oOledbExcelCommand.ExecuteNonQuery();
                //Insert Real Data
                foreach (DataRow oArow in oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].Rows)
                    if (!AddRowToExcelFromTable(oArow, oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"], arrCaptionDuplicate))
                        bResult = false;
                // One failed row makes the whole save report failure, though rows already inserted
                // stay in the file.
                if (!bResult)
                    throw new Exception(oTools.GetMessage("Failed to write some record(s) to the Excel file...", 2100059, true));
                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_4512"), 2100060, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception err)
            {
                bResult = false;
                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_4510"), 2100061, false) + "\n\n" + err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try { oTools.ErrorLog(err.ToString(), err.Message, " ", this.Name, " BOM"); }
                catch { }
            }
            try
            {
                // The connection is closed on both outcomes, and a failure to close is ignored.
                oOledbExcelConnection.Close();
            }
            catch { }
            oTools.Msg();
            Cursor.Current = Cursors.Default;
            return bResult;
        }
        /// <summary>
        /// Writes a row of the grid to a excel row
        /// </summary>
        /// <param name="voRow">DataRow</param>
        /// <param name="voTable">DataTable</param>
        /// <param name="oArrCol">ArrayList</param>
        /// <returns>bool</returns>
        private bool AddRowToExcelFromTable(DataRow voRow, DataTable voTable, ArrayList oArrCol)
        {
            // Builds one INSERT INTO [Sheet1] from every column CanSkipField lets through: each
            // caption in brackets, and each value as a quoted string passed through
            // oTools.CompileSQL. It runs through oOledbExcelCommand, so it works only while
            // SaveScriptToExcel holds the connection open. It returns false after logging a
            // failure.
            string sFields, sValue;
            DataRow oRow = null;
            try
            {
                sFields = "INSERT INTO [Sheet1](";
                sValue = "(";
                foreach (DataColumn dcColToExport in voTable.Columns)
                    if (CanSkipField(dcColToExport, ref oRow))
                        continue;
                    else if (oArrCol.Contains(dcColToExport.Caption))
                    {
                        sFields += "[" + dcColToExport.Caption + "] ,";
                        sValue += "'" + oTools.CompileSQL(voRow[dcColToExport].ToString()) + "',";
                    }
                    else
                    {
                        sFields += "[" + dcColToExport.Caption + "] ,";
                        sValue += "'" + oTools.CompileSQL(voRow[dcColToExport].ToString()) + "',";
                    }
                // Removes the trailing comma from both lists before joining them into the column
                // list and the VALUES list.
                sValue = sValue.Substring(0, sValue.Length - 1) + ")";
                sFields = sFields.Substring(0, sFields.Length - 1) + ") VALUES " + sValue;
                oOledbExcelCommand.CommandText = sFields;
                oOledbExcelCommand.ExecuteNonQuery();
            }
            catch (Exception err)
            {
                try { oTools.ErrorLog(err.ToString(), err.Message, " ", this.Name, " BOM"); }
                catch { }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Doesn't allow Unwanted Columns in Excel creation
        /// </summary>
        /// <param name="roCol">DataColumn</param>
        /// <param name="roRow">ref DataRow</param>
        /// <returns>bool</returns>
        private bool CanSkipField(DataColumn roCol, ref DataRow roRow)
        {
            // Decides which columns stay out of the Excel export. The serial and link columns,
            // CIRCUIT_REF and IS_LATEST\W are skipped as they are. The resolved id and flag
            // columns are skipped too, and when a row is passed they are cleared to DBNull in that
            // row. IS_ERROR, IS_WARNING and the other mapped fields are exported.
            try
            {
                switch (roCol.ColumnName)
                {
                    case "SL_NO":
                    case "PARENT_SL_NO":
                    case "ROOT_PARENT_SL_NO":

                    case "CIRCUIT_REF":
                    case @"IS_LATEST\W":
                        return true;
                    case "CHILD_PART_ID":
                    case "BOM_GROUP_ID":
                    case "BOM_USAGE_ID":
                    case "REV_SERIES_ID":
                    case "WORK_FLOW_TEAM_ID":
                    case "SOURCE_ID":
                    case "GENO_KEY":
                    case "INT_REV_NO":
                    case "BOM_STATUS":
                    case "SUB_ITEM_NO":
                    case "IS_VARIANT":
                    case "IS_CONFIGURABLE":
                    case "ITEM_CAT_ID":

                    case "LEVEL":
                    case "CHILD_BOM_ID":
                    case "IS_UNDER_REV":
                    case "ITEM_ID":
                    case "ITEM_INDICATOR":
                    case "BASE_UOM_CODE":
                    case "QTY_AS_REQD":
                    case "ROUTING_REQD":
                    case "WORKFLOW_TEAM_ID":
                    case "BOM_CATEGORY_ID":
                    case "CAN_AVOID":
                        if (roRow != null)
                            roRow[roCol] = System.DBNull.Value;
                        return true;
                    default:
                        return false;
                }
            }
            catch { return false; }
        }
        /// <summary>
        /// Event:Clciked. Calls visibial options for the grid view
        /// </summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">Event Data</param>
        private void btnDetails_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Failures only go to the error log.
                HideAndShow();
            }
            catch (Exception errMsg)
            {
                try { oTools.ErrorLog(errMsg.ToString(), errMsg.Message, "", this.Name, "BOM"); }
                catch { }
            }
        }

        /// <summary>
        /// Hides or Shows the datagrid for excel script
        /// </summary>
        private void HideAndShow()
        {
            // Toggles the data group box and resizes the form: 580x118 collapsed, 894x626
            // expanded. Load calls it once, so the starting state is the opposite of the one the
            // resources set.
            if (gpbData.Visible == true)
            {
                btnDetails.Text = "<< Show &Details";
                gpbData.Hide();
                gpbData.Visible = false;

                ClientSize = new Size(580, 118);
                gpbControls.Size = new Size(565, 84);
            }
            else
            {
                btnDetails.Text = "Hide &Details >>";
                gpbData.Show();
                gpbData.Visible = true;
                ClientSize = new Size(894, 626);
                gpbControls.Size = new Size(875, 84);
            }
        }
        /// <summary>
        /// Selects Excel file
        /// </summary>
        /// <param name="sender">Sender of event (Button)</param>
        /// <param name="e">EventArguments</param>
        private void btnSelectXLSfile_Click(object sender, System.EventArgs e)
        {
            // Loads a new sheet and its mapping, then rebuilds the grid. The steps run in order on
            // oDsExcelClone: load this BOM's mapping table, ask for the file, read the sheet,
            // collect its columns, initialize and auto-link the field mapping, and validate it.
            // The result is copied to oDsExcel, and the display set is nulled so FillDisplyList
            // rebuilds it.
            string sUserName = string.Empty;
            string sErr = string.Empty;
            int iNotMatched = 0;
            int iResult = -1;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                AppLink.Excel_Interface oExcelInt;
                // This local hides the field of the same name.
                BOMUtilities oBOMFuns = new BOMUtilities(ref oTools);
                //Load WRENCH Mapped XLS
                if (!oBOMFuns.LoadWrenchTable(ref oDsExcelClone, iBOMId, ref sErr))
                    throw new Exception(sErr);
                //Self Construct Dialog
                iResult = oBOMFuns.GetFileDetails(ref sUserName, iIsTemplate, ref sErr);
                if (iResult == -1)
                    throw new Exception(sErr);
                // A zero result or an empty path means no file was chosen, so the method returns
                // without a message.
                if (iResult == 0 || sUserName == string.Empty)
                    return;
                oExcelInt = new AppLink.Excel_Interface();
                if (oExcelInt.ReadExcel(ref oDsExcelClone, sUserName, false, ref sErr) < 1)
                    throw new Exception(sErr);
                //Initialize Clone
                if (!oBOMFuns.InitializeExcelClone(ref oDsExcelClone, ref sExcelColums, ref sErr))
                    throw new Exception(sErr);
                txtExcelFilePath.Text = sUserName;
                // At least one sheet column is needed, and their count is what
                // InitializeFieldMapping receives.
                if (sExcelColums != null && sExcelColums.Length != 0)
                {
                    iSelectedIndex = sExcelColums.Length;
                    iResult = oBOMFuns.InitializeFieldMapping(ref oDsExcelClone, iSelectedIndex, ref iNotMatched, ref sErr);
                    if (iResult < 0) throw new Exception(sErr);
                    if (oBOMFuns.AutoLinkFields(ref oDsExcelClone, ref sErr) < 0)
                        throw new Exception(sErr);
                    if (oDsExcelClone != null && oDsExcelClone.Tables.Count > 0)
                    {
                        // A mapping that fails ValidateBOMFields stops here, and the message
                        // points the user to the advanced option.
                        if (!oBOMFuns.ValidateBOMFields(oDsExcelClone, ref sErr))
                            throw new Exception(sErr + "\n\nPlease go through advanced option to check it.");
                        // oDsExcel gets a copy, so later edits to the clone reach it only when the
                        // advanced dialog returns OK.
                        oDsExcel = oDsExcelClone.Copy();
                        oDsWrenchVsExcel = null;
                        if (!FillDisplyList())
                            Close();
                    }
                }
                else throw new Exception("There is no valid columns in the selected excel sheet.");
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try { oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM"); }
                catch { }
            }
            finally
            {
                oTools.Msg();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Validates, if no error saves the script.
        /// </summary>
        /// <param name="sender">Sender of event (Button)</param>
        /// <param name="e">EventArguments</param>
        private void btnImport_Click(object sender, System.EventArgs e)
        {
            // Starts validation when none is running and stops it otherwise. The button text
            // switches between Stop Validation and Import BOM to match.
            string sDbTS = string.Empty;
            string sErr = string.Empty;
            DateTime dtCurrentDate = DateTime.Now;
            int iResult = -1;
            oTools.PrintDiagResult("Import Started");
            try
            {
                bErrorFreeValidation = false;
                lblErrors.Text = string.Empty;
                if (oValidateThread == null || !oValidateThread.IsAlive)
                {
                    // Both a missing table set and a table with no rows are refused before any
                    // thread starts.
                    if ((oDsWrenchVsExcel == null) || (!(oDsWrenchVsExcel.Tables.Count > 0)))
                    {
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2095"), 2100035, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    if (!(oDsWrenchVsExcel.Tables["WRENCH_EXCEL_BOM"].Rows.Count > 0))
                    {
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2095"), 2100036, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // The server date is required; it becomes the default effective date in
                    // ValidateChildItems.
                    if (oTools.GetDate(ref sDbTS, ref sErr) == -1 || !DateTime.TryParse(sDbTS, out dtCurrentDate))
                    {
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1793"), 2100037, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    oFormatter = new CDateTimeFormatter();
                    // The form's buttons are disabled, but btnImport is enabled again so it can
                    // stop the run.
                    ChangeButtonModes(false);
                    btnImport.Enabled = true;
                    // The grid is unbound while the worker edits the table, so the UI thread does
                    // not read the table during the run. ProcessImportResult or the stop branch
                    // rebinds it.
                    xtlBOM.DataSource = null;
                    xtlBOM.Enabled = false;

                    oValidateThread = new Thread(ValidateThread);
                    // SetApartmentState must be called before Start; the worker runs as a
                    // single-threaded apartment.
                    oValidateThread.SetApartmentState(ApartmentState.STA);
                    
                    oValidateThread.Start(dtCurrentDate);
                    btnImport.Text = "Stop Validation";
                }
                else
                {
                    // StopAllThreads returns false when the user chooses not to stop, which leaves
                    // the run going.
                    if (!StopAllThreads(true))
                        return;
                    xtlBOM.Enabled = true;
                    ResurrectGrid();
                    ChangeButtonModes(true);
                    btnImport.Text = "Import BOM";
                }
            }
            catch (Exception oException)
            {
                MessageBox.Show(oException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try { oTools.ErrorLog(oException.ToString(), oException.Message, "", this.Name, "BOM"); }
                catch { }
            }
        }

        /// <summary>
        /// Opens the advanced field mapping
        /// </summary>
        /// <param name="sender">Sender of event (Button)</param>
        /// <param name="e">EventArguments</param>
        private void tsbAdvanced_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Hands the current clone, column list and file path to the mapping dialog. The
                // iIsTemplate of 0 is set on the dialog, not on this form.
                frmBulkImport dlgFieldMap = new frmBulkImport(ref oTools, iBOMId);
                dlgFieldMap.oDsExcelClonePub = oDsExcelClone;
                dlgFieldMap.sExcelColumsPub = sExcelColums;
                dlgFieldMap.iIsTemplate = 0;
                dlgFieldMap.sFilePathPub = txtExcelFilePath.Text.ToString();

                dlgFieldMap.ShowDialog();

                // On OK, oDsExcel and oDsExcelClone both take the dialog's set as the same
                // instance, unlike btnSelectXLSfile, which stores a copy.
                if (dlgFieldMap.bOk)
                {
                    sExcelColums = dlgFieldMap.sExcelColumsPub;
                    oDsExcel = dlgFieldMap.oDsExcelClonePub;
                    oDsExcelClone = dlgFieldMap.oDsExcelClonePub;
                    txtExcelFilePath.Text = dlgFieldMap.sFilePathPub;
                    if (oDsExcel != null && oDsExcel.Tables.Count > 0)
                    {
                        // Nulling the display set and calling the VisibleChanged handler directly
                        // makes it rebuild the grid from the new mapping, because the form is
                        // visible.
                        oDsWrenchVsExcel = null;
                        frmExcelBOMEdit_VisibleChanged(sender, e);
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try { oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM"); }
                catch { }
            }
        }

        /// <summary>
        /// Clears all blanks
        /// </summary>
        /// <param name="sender">Sender of event (Button)</param>
        /// <param name="e">EventArguments</param>
        private void tsbClear_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Drops the grid data and the path text but keeps oDsExcel, so the next time the
                // form becomes visible, FillDisplyList rebuilds from the same mapping.
                xtlBOM.DataSource = null;
                oDsWrenchVsExcel = null;
                txtExcelFilePath.Text = string.Empty;
                lblErrors.Text = string.Empty;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try { oTools.ErrorLog(err.ToString(), err.Message, " ", this.Name, " BOM"); }
                catch { }
            }
        }


        /// <summary>
        /// Event:VisisbleChanged: Used to refresh Language
        /// </summary>
        /// <param name="sender">Sender of event</param>
        /// <param name="e">EventArguments</param>
        private void frmExcelBOMEdit_VisibleChanged(object sender, System.EventArgs e)
        {
            // Runs on every visibility change but acts only when the form is shown. It localizes
            // the controls and then builds the grid from oDsExcel, or reloads a pending saved
            // script; when a grid set already exists, it drops that set and clears the grid.
            int iReturn = -1;
            try
            {
                if (this.Visible == true)
                {
                    tsbAdvanced.Enabled = true;
                    oTools.Localize(this, Enumerators.FormID.EXCELBOM);
                    if (oDsWrenchVsExcel == null)
                    {
                        if (oDsExcel != null)
                        {
                            if (!FillDisplyList())
                                Close();
                        }
                        else if (iBOMId > 0 && iIsImportPending == 1)
                        {
                            // A pending script is reloaded only when the constructor flagged one
                            // and no mapping is loaded, and the details panel is then toggled.
                            iReturn = oBOMFuns.GetOpenImportScript(iBOMId, ref iImportID, ref iImportFileID);
                            if (iReturn != -1)
                            {
                                if (iImportFileID > 0)
                                {
                                    ReloadScript(iImportFileID);
                                    HideAndShow();
                                }
                            }
                        }
                    }
                    else
                    {
                        // An existing set is discarded and the grid emptied. The next time the
                        // form is shown, the branch above rebuilds it from oDsExcel.
                        oDsWrenchVsExcel = null;
                        xtlBOM.Nodes.Clear();
                        xtlBOM.Columns.Clear();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Event:Closing: Makes sure that this review, which supports threading is terminated
        /// </summary>
        /// <param name="sender">Sender of event</param>
        /// <param name="e">EventArguments</param>
        private void frmExcelBOMEdit_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                // Answering No to the stop prompt cancels the close, and validation keeps running.
                e.Cancel = !StopAllThreads(true);
            }
            catch { }
        }

        /// <summary>
        /// Event:Load: Collapses the details and determines whether the BOM is a standard BOM
        /// </summary>
        /// <param name="sender">Sender of event</param>
        /// <param name="e">EventArguments</param>
        private void frmExcelBOMEdit_Load(object sender, System.EventArgs e)
        {
            // Collapses the details panel and sets iIsStandardBom from the BOM category. With no
            // BOM id, the value stays -1.
            string sContextMenu = string.Empty;
            string sErrMsg = string.Empty;
            string sDbTS = string.Empty;
            try
            {
                lblTotalProgress.BackColor = Color.Transparent;
                HideAndShow();
                if (iBOMId > 0)
                {
                    int iBOMCatID = -1;
                    int iGenoKey = -1;
                    CBom oBom = new CBom();
                    oBom.GetBOMCategoryGenoKey(iBOMId, ref iBOMCatID, ref iGenoKey, ref sErrMsg);
                    // Category id 0 makes the BOM standard (1). Any other value, including -1 if
                    // the call leaves it unset, gives 0.
                    if (iBOMCatID == 0)
                        iIsStandardBom = 1;
                    else
                        iIsStandardBom = 0;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Handels InvalidValue Exceptions on the grid
        /// </summary>
        /// <param name="sender">Sender of event</param>
        /// <param name="e">EventArguments</param>
        private void xtlBOM_InvalidValueException(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            try
            {
                // Replaces the grid's own message for a rejected cell value with a fixed text.
                e.ErrorText = "Please provide valid data";
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, " ", this.Name, " BOM"); }
                catch { }
            }
        }

        private void chkInitial_Click(Object sender, System.EventArgs e)
        {
            // A CheckBox with AutoCheck on flips Checked before raising Click, so this handler
            // flips it back and a user's click leaves the box unchanged. Only the progress manager
            // changes these boxes.
            if (chkInitial.Checked)
                chkInitial.Checked = false;
            else
                chkInitial.Checked = true;
        }

        private void chkLevel_Click(Object sender, System.EventArgs e)
        {
            // Same reversal as chkInitial_Click, so the user cannot change this stage box.
            if (chkLevel.Checked)
                chkLevel.Checked = false;
            else
                chkLevel.Checked = true;
        }
        private void chkParts_Click(Object sender, System.EventArgs e)
        {
            // Same reversal as chkInitial_Click, so the user cannot change this stage box.
            if (chkParts.Checked)
                chkParts.Checked = false;
            else
                chkParts.Checked = true;
        }
        private void chkBOMs_Click(Object sender, System.EventArgs e)
        {
            // Same reversal as chkInitial_Click, so the user cannot change this stage box.
            if (chkBOMs.Checked)
                chkBOMs.Checked = false;
            else
                chkBOMs.Checked = true;
        }
        private void chkConclude_Click(Object sender, System.EventArgs e)
        {
            // Same reversal as chkInitial_Click, so the user cannot change this stage box.
            if (chkConclude.Checked)
                chkConclude.Checked = false;
            else
                chkConclude.Checked = true;
        }
        private void chkImport_Click(Object sender, System.EventArgs e)
        {
            // Same reversal as chkInitial_Click, so the user cannot change this stage box.
            if (chkImport.Checked)
                chkImport.Checked = false;
            else
                chkImport.Checked = true;
        }

        //Controls and design

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container when called from Dispose(), then lets the base form
            // dispose its controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, applies their sizes and texts from the form's resources, and
        /// attaches every event handler this class defines.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExcelBOMEdit));
            this.sfdExcel = new System.Windows.Forms.SaveFileDialog();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbAdvanced = new System.Windows.Forms.ToolStripButton();
            this.tsbClear = new System.Windows.Forms.ToolStripButton();
            this.gpbControls = new System.Windows.Forms.GroupBox();
            this.btnDetails = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.btnSelectXLSfile = new System.Windows.Forms.Button();
            this.txtExcelFilePath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.gpbData = new System.Windows.Forms.GroupBox();
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.chkImport = new System.Windows.Forms.CheckBox();
            this.chkConclude = new System.Windows.Forms.CheckBox();
            this.lblStaticText = new System.Windows.Forms.Label();
            this.lblTotalProgress = new System.Windows.Forms.Label();
            this.chkBOMs = new System.Windows.Forms.CheckBox();
            this.chkInitial = new System.Windows.Forms.CheckBox();
            this.chkParts = new System.Windows.Forms.CheckBox();
            this.chkLevel = new System.Windows.Forms.CheckBox();
            this.pbrProgressBar = new System.Windows.Forms.ProgressBar();
            this.label2 = new System.Windows.Forms.Label();
            this.lblErrors = new System.Windows.Forms.Label();
            this.xtlBOM = new DevExpress.XtraTreeList.TreeList();
            this.btnWriteToExcel = new System.Windows.Forms.Button();
            this.btnCancelScript = new System.Windows.Forms.Button();
            this.btnSaveScript = new System.Windows.Forms.Button();
            this.toolStrip1.SuspendLayout();
            this.gpbControls.SuspendLayout();
            this.gpbData.SuspendLayout();
            this.pnlProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlBOM)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAdvanced,
            this.tsbClear});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tsbAdvanced
            // 
            this.tsbAdvanced.Image = global::BOM.Properties.Resources.nbiImpExcelFile_SmallImage;
            resources.ApplyResources(this.tsbAdvanced, "tsbAdvanced");
            this.tsbAdvanced.Name = "tsbAdvanced";
            this.tsbAdvanced.Click += new System.EventHandler(this.tsbAdvanced_Click);
            // 
            // tsbClear
            // 
            this.tsbClear.Image = global::BOM.Properties.Resources.clear;
            resources.ApplyResources(this.tsbClear, "tsbClear");
            this.tsbClear.Name = "tsbClear";
            this.tsbClear.Click += new System.EventHandler(this.tsbClear_Click);
            // 
            // gpbControls
            // 
            this.gpbControls.Controls.Add(this.btnDetails);
            this.gpbControls.Controls.Add(this.label10);
            this.gpbControls.Controls.Add(this.btnSelectXLSfile);
            this.gpbControls.Controls.Add(this.txtExcelFilePath);
            this.gpbControls.Controls.Add(this.label1);
            this.gpbControls.Controls.Add(this.btnImport);
            this.gpbControls.Controls.Add(this.btnClose);
            resources.ApplyResources(this.gpbControls, "gpbControls");
            this.gpbControls.Name = "gpbControls";
            this.gpbControls.TabStop = false;
            // 
            // btnDetails
            // 
            this.btnDetails.BackColor = System.Drawing.SystemColors.Control;
            this.btnDetails.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.btnDetails, "btnDetails");
            this.btnDetails.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDetails.Name = "btnDetails";
            this.btnDetails.UseVisualStyleBackColor = false;
            this.btnDetails.Click += new System.EventHandler(this.btnDetails_Click);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // btnSelectXLSfile
            // 
            resources.ApplyResources(this.btnSelectXLSfile, "btnSelectXLSfile");
            this.btnSelectXLSfile.Name = "btnSelectXLSfile";
            this.btnSelectXLSfile.Click += new System.EventHandler(this.btnSelectXLSfile_Click);
            // 
            // txtExcelFilePath
            // 
            resources.ApplyResources(this.txtExcelFilePath, "txtExcelFilePath");
            this.txtExcelFilePath.Name = "txtExcelFilePath";
            this.txtExcelFilePath.ReadOnly = true;
            this.txtExcelFilePath.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnImport
            // 
            this.btnImport.BackColor = System.Drawing.SystemColors.Control;
            this.btnImport.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnImport.Name = "btnImport";
            this.btnImport.UseVisualStyleBackColor = false;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.SystemColors.Control;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // gpbData
            // 
            this.gpbData.Controls.Add(this.pnlProgress);
            this.gpbData.Controls.Add(this.label2);
            this.gpbData.Controls.Add(this.lblErrors);
            this.gpbData.Controls.Add(this.xtlBOM);
            resources.ApplyResources(this.gpbData, "gpbData");
            this.gpbData.Name = "gpbData";
            this.gpbData.TabStop = false;
            // 
            // pnlProgress
            // 
            this.pnlProgress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlProgress.Controls.Add(this.chkImport);
            this.pnlProgress.Controls.Add(this.chkConclude);
            this.pnlProgress.Controls.Add(this.lblStaticText);
            this.pnlProgress.Controls.Add(this.lblTotalProgress);
            this.pnlProgress.Controls.Add(this.chkBOMs);
            this.pnlProgress.Controls.Add(this.chkInitial);
            this.pnlProgress.Controls.Add(this.chkParts);
            this.pnlProgress.Controls.Add(this.chkLevel);
            this.pnlProgress.Controls.Add(this.pbrProgressBar);
            resources.ApplyResources(this.pnlProgress, "pnlProgress");
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.UseWaitCursor = true;
            // 
            // chkImport
            // 
            resources.ApplyResources(this.chkImport, "chkImport");
            this.chkImport.Name = "chkImport";
            this.chkImport.UseWaitCursor = true;
            this.chkImport.Click += new System.EventHandler(this.chkImport_Click);
            // 
            // chkConclude
            // 
            resources.ApplyResources(this.chkConclude, "chkConclude");
            this.chkConclude.Name = "chkConclude";
            this.chkConclude.UseWaitCursor = true;
            this.chkConclude.Click += new System.EventHandler(this.chkConclude_Click);
            // 
            // lblStaticText
            // 
            resources.ApplyResources(this.lblStaticText, "lblStaticText");
            this.lblStaticText.Name = "lblStaticText";
            this.lblStaticText.UseWaitCursor = true;
            // 
            // lblTotalProgress
            // 
            resources.ApplyResources(this.lblTotalProgress, "lblTotalProgress");
            this.lblTotalProgress.Name = "lblTotalProgress";
            this.lblTotalProgress.UseWaitCursor = true;
            // 
            // chkBOMs
            // 
            resources.ApplyResources(this.chkBOMs, "chkBOMs");
            this.chkBOMs.Name = "chkBOMs";
            this.chkBOMs.UseWaitCursor = true;
            this.chkBOMs.Click += new System.EventHandler(this.chkBOMs_Click);
            // 
            // chkInitial
            // 
            resources.ApplyResources(this.chkInitial, "chkInitial");
            this.chkInitial.Name = "chkInitial";
            this.chkInitial.UseWaitCursor = true;
            this.chkInitial.Click += new System.EventHandler(this.chkInitial_Click);
            // 
            // chkParts
            // 
            resources.ApplyResources(this.chkParts, "chkParts");
            this.chkParts.Name = "chkParts";
            this.chkParts.UseWaitCursor = true;
            this.chkParts.Click += new System.EventHandler(this.chkParts_Click);
            // 
            // chkLevel
            // 
            resources.ApplyResources(this.chkLevel, "chkLevel");
            this.chkLevel.Name = "chkLevel";
            this.chkLevel.UseWaitCursor = true;
            this.chkLevel.Click += new System.EventHandler(this.chkLevel_Click);
            // 
            // pbrProgressBar
            // 
            resources.ApplyResources(this.pbrProgressBar, "pbrProgressBar");
            this.pbrProgressBar.Name = "pbrProgressBar";
            this.pbrProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbrProgressBar.UseWaitCursor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblErrors
            // 
            resources.ApplyResources(this.lblErrors, "lblErrors");
            this.lblErrors.Name = "lblErrors";
            // 
            // xtlBOM
            // 
            resources.ApplyResources(this.xtlBOM, "xtlBOM");
            this.xtlBOM.Name = "xtlBOM";
            this.xtlBOM.OptionsMenu.EnableColumnMenu = false;
            this.xtlBOM.OptionsMenu.EnableFooterMenu = false;
            this.xtlBOM.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlBOM.OptionsSelection.MultiSelect = true;
            this.xtlBOM.OptionsView.AutoWidth = false;
            this.xtlBOM.OptionsView.ShowIndicator = false;
            this.xtlBOM.OptionsView.ShowRoot = false;
            this.xtlBOM.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.xtlBOM_InvalidValueException);
            // 
            // btnWriteToExcel
            // 
            this.btnWriteToExcel.BackColor = System.Drawing.SystemColors.Control;
            this.btnWriteToExcel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.btnWriteToExcel, "btnWriteToExcel");
            this.btnWriteToExcel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnWriteToExcel.Name = "btnWriteToExcel";
            this.btnWriteToExcel.UseVisualStyleBackColor = false;
            this.btnWriteToExcel.Click += new System.EventHandler(this.btnWriteToExcel_Click);
            // 
            // btnCancelScript
            // 
            this.btnCancelScript.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancelScript.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.btnCancelScript, "btnCancelScript");
            this.btnCancelScript.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancelScript.Name = "btnCancelScript";
            this.btnCancelScript.UseVisualStyleBackColor = false;
            this.btnCancelScript.Click += new System.EventHandler(this.btnCancelScript_Click);
            // 
            // btnSaveScript
            // 
            this.btnSaveScript.BackColor = System.Drawing.SystemColors.Control;
            this.btnSaveScript.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.btnSaveScript, "btnSaveScript");
            this.btnSaveScript.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSaveScript.Name = "btnSaveScript";
            this.btnSaveScript.UseVisualStyleBackColor = false;
            this.btnSaveScript.Click += new System.EventHandler(this.btnSaveScript_Click);
            // 
            // frmExcelBOMEdit
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnWriteToExcel);
            this.Controls.Add(this.btnCancelScript);
            this.Controls.Add(this.btnSaveScript);
            this.Controls.Add(this.gpbData);
            this.Controls.Add(this.gpbControls);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExcelBOMEdit";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmExcelBOMEdit_FormClosing);
            this.Load += new System.EventHandler(this.frmExcelBOMEdit_Load);
            this.VisibleChanged += new System.EventHandler(this.frmExcelBOMEdit_VisibleChanged);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.gpbControls.ResumeLayout(false);
            this.gpbControls.PerformLayout();
            this.gpbData.ResumeLayout(false);
            this.pnlProgress.ResumeLayout(false);
            this.pnlProgress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlBOM)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region CProgressBarManager
        /// <summary>
        /// Progress Bar and Percentage message Manager
        /// </summary>
        class CProgressBarManager
        {
            /// <summary>
            /// Matches UpdateControls, so calls from any thread can be sent through Control.Invoke
            /// on the form.
            /// </summary>
            delegate void DelegateUpdateControls(int viCode, int viLevel, int viValue);
            /// <summary>
            /// Updates Controls
            /// </summary>
            /// <param name="viCode">Sets a level.SHOULD BE 1 to Levels-1, 0 for Clearing</param>
            /// <param name="viLevel">Level to Set
            /// 0=Total Level</param>
            /// <param name="viValue">value to Set
            /// Max if -1</param>
            private void UpdateControls(int viCode, int viLevel, int viValue)
            {
                // Applies one progress command on the UI thread. Code 0 resets every stage box to
                // its idle text and hides the panel. Code 1 opens a stage: it shows the panel,
                // bolds that stage's box and sets the bar's maximum to viValue, or to 1 when
                // viValue is zero or less. Code 2 moves the bar to viValue and, at the maximum,
                // ticks the stage's box.
                Font oFont;
                switch (viCode)
                {
                    case 0:
                        //Clear All Controls for New Setting
                        try
                        {
                            // When the Font constructor throws, the form's own font is cloned
                            // instead.
                            oFont = new Font("Tahoma", 8.25f, FontStyle.Regular);
                        }
                        catch
                        {
                            oFont = oBOMEditDlg.Font.Clone() as Font;

                        }
                        oBOMEditDlg.lblTotalProgress.Text = "Completed 0%";

                        oBOMEditDlg.chkInitial.Text = "Initialization";
                        oBOMEditDlg.chkInitial.Checked = false;
                        oBOMEditDlg.chkInitial.Font = oFont;
                        oBOMEditDlg.chkLevel.Text = "Validation of levels";
                        oBOMEditDlg.chkLevel.Checked = false;
                        oBOMEditDlg.chkLevel.Font = oFont;
                        oBOMEditDlg.chkParts.Text = "Validation of Child Parts";
                        oBOMEditDlg.chkParts.Checked = false;
                        oBOMEditDlg.chkParts.Font = oFont;
                        oBOMEditDlg.chkBOMs.Text = "Validation of  Child BOMs";
                        oBOMEditDlg.chkBOMs.Checked = false;
                        oBOMEditDlg.chkBOMs.Font = oFont;
                        oBOMEditDlg.chkConclude.Text = "Population of errors";
                        oBOMEditDlg.chkConclude.Checked = false;
                        oBOMEditDlg.chkConclude.Font = oFont;
                        oBOMEditDlg.chkImport.Text = "Import";
                        oBOMEditDlg.chkImport.Checked = false;
                        oBOMEditDlg.chkImport.Visible = true;
                        oBOMEditDlg.chkImport.Font = oFont;
                        oBOMEditDlg.pbrProgressBar.Value = oBOMEditDlg.pbrProgressBar.Minimum;
                        oBOMEditDlg.pnlProgress.Visible = false;
                        oBOMEditDlg.pbrProgressBar.Minimum = 0;
                        break;
                    case 1:
                        try
                        {
                            oFont = new Font("Tahoma", 8.25f, FontStyle.Bold);
                        }
                        catch
                        {
                            oFont = oBOMEditDlg.Font.Clone() as Font;

                        }
                        oBOMEditDlg.pnlProgress.Visible = true;
                        oBOMEditDlg.pnlProgress.BringToFront();
                        oBOMEditDlg.lblTotalProgress.Text = "Completed 0%";
                        // A maximum of at least 1 keeps the percentage division in code 2 from
                        // dividing by zero.
                        oBOMEditDlg.pbrProgressBar.Maximum = (viValue > 0) ? viValue : 1;
                        oBOMEditDlg.pbrProgressBar.Value = 0;
                        // Levels 0 to 4 are the validation stages in ValidateThread order. Any
                        // other level, such as 5 from ProcessImportResult, is the import stage.
                        switch (viLevel)
                        {
                            case 0:
                                oBOMEditDlg.chkInitial.Text = "Initializing...";
                                oBOMEditDlg.chkInitial.Font = oFont;
                                break;
                            case 1:
                                oBOMEditDlg.chkLevel.Text = "Validating Levels...";
                                oBOMEditDlg.chkLevel.Font = oFont;
                                break;
                            case 2:
                                oBOMEditDlg.chkParts.Text = "Validating Child Parts...";
                                oBOMEditDlg.chkParts.Font = oFont;
                                break;
                            case 3:
                                oBOMEditDlg.chkBOMs.Text = "Validating Child BOMs...";
                                oBOMEditDlg.chkBOMs.Font = oFont;
                                break;
                            case 4:
                                oBOMEditDlg.chkConclude.Text = "Populating errors...";
                                oBOMEditDlg.chkConclude.Font = oFont;
                                break;
                            default:
                                oBOMEditDlg.chkImport.Text = "Importing...";
                                oBOMEditDlg.chkImport.Font = oFont;
                                break;
                        }
                        if (oBOMEditDlg.pnlProgress.Visible)
                            oBOMEditDlg.pnlProgress.Refresh();
                        break;
                    case 2:
                        try
                        {
                            oFont = new Font("Tahoma", 8.25f, FontStyle.Regular);
                        }
                        catch
                        {
                            oFont = oBOMEditDlg.Font.Clone() as Font;

                        }
                        oBOMEditDlg.pnlProgress.Visible = true;
                        oBOMEditDlg.pnlProgress.BringToFront();
                        oBOMEditDlg.pbrProgressBar.Value = viValue;
                        // The percentage uses integer division, so a value of 37 against a maximum
                        // of 50 shows Completed 74%.
                        oBOMEditDlg.lblTotalProgress.Text = "Completed " + ((oBOMEditDlg.pbrProgressBar.Value * 100) / oBOMEditDlg.pbrProgressBar.Maximum).ToString() + "%";
                        if (oBOMEditDlg.pbrProgressBar.Value == oBOMEditDlg.pbrProgressBar.Maximum)
                        {
                            switch (viLevel)
                            {
                                case 0:
                                    oBOMEditDlg.chkInitial.Text = "Initialized";
                                    oBOMEditDlg.chkInitial.Checked = true;
                                    oBOMEditDlg.chkInitial.Font = oFont;
                                    break;
                                case 1:
                                    oBOMEditDlg.chkLevel.Text = "Levels validated";
                                    oBOMEditDlg.chkLevel.Checked = true;
                                    oBOMEditDlg.chkLevel.Font = oFont;
                                    break;
                                case 2:
                                    oBOMEditDlg.chkParts.Text = "Child Parts validated";
                                    oBOMEditDlg.chkParts.Checked = true;
                                    oBOMEditDlg.chkParts.Font = oFont;
                                    break;
                                case 3:
                                    oBOMEditDlg.chkBOMs.Text = "Child BOMs validated";
                                    oBOMEditDlg.chkBOMs.Checked = true;
                                    oBOMEditDlg.chkBOMs.Font = oFont;
                                    break;
                                case 4:
                                    oBOMEditDlg.chkConclude.Text = "Errors populated";
                                    oBOMEditDlg.chkConclude.Checked = true;
                                    oBOMEditDlg.chkConclude.Font = oFont;
                                    break;
                                default:
                                    oBOMEditDlg.chkImport.Text = "Imported";
                                    oBOMEditDlg.chkImport.Checked = true;
                                    oBOMEditDlg.chkImport.Font = oFont;
                                    // Completing the import stage also clears bContinue, which
                                    // ends InternalIncrement's loop.
                                    bContinue = false;
                                    break;
                            }

                        }
                        if (oBOMEditDlg.pnlProgress.Visible)
                            oBOMEditDlg.pnlProgress.Refresh();
                        break;
                }
            }
            /// <summary>
            /// Loop flag of InternalIncrement. SetLevel sets it before starting the thread;
            /// KillThread and completion of the import stage clear it.
            /// </summary>
            bool bContinue;
            /// <summary>
            /// Pending-step counter that InternalIncrement drains. Its reset in KillThread and its
            /// decrement happen under a lock on the counter itself.
            /// </summary>
            CCallCounter oCallCounter;
            /// <summary>
            /// Current stage from 0 to 5. ClearAll sets -1, after which the next Increment clears
            /// again instead of moving the bar.
            /// </summary>
            int iLevel;
            /// <summary>
            /// The form whose controls are updated and whose Invoke moves each update onto its UI
            /// thread.
            /// </summary>
            frmExcelBOMEdit oBOMEditDlg;
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="roBOMEditDlg">Parent Form</param>
            public CProgressBarManager(frmExcelBOMEdit roBOMEditDlg)
            {
                // The counter starts at zero; iLevel holds 0 until ClearAll first sets it to -1.
                oCallCounter = new CCallCounter();
                oBOMEditDlg = roBOMEditDlg;
            }
            /// <summary>
            /// Background thread running InternalIncrement for the current level, or null when none
            /// is running.
            /// </summary>
            Thread oThread = null;
            /// <summary>
            /// Kills internal thread 
            /// if Exists
            /// </summary>
            private void KillThread()
            {
                // Clears bContinue first so InternalIncrement leaves its loop, resets the counter
                // under the lock so nothing more is drained, then waits with Join for the thread
                // to end.
                try
                {
                    bContinue = false;
                    if (oThread != null && oThread.IsAlive)
                    {
                        lock (oCallCounter)
                        {
                            oCallCounter.Reset();
                        }
                        oThread.Join();
                        oThread = null;
                    }
                }
                catch { }
            }

            /// <summary>
            /// Destructor
            /// </summary>
            ~CProgressBarManager()
            {
                // Stops a live background thread when the manager is collected.
                KillThread();
            }
            /// <summary>
            /// Clears the controls
            /// </summary>
            public void ClearAll()
            {
                // Stops the background thread, resets the controls on the UI thread with code 0,
                // and sets iLevel to -1. A failing Invoke is ignored.
                KillThread();
                try
                {
                    oBOMEditDlg.Invoke(new DelegateUpdateControls(UpdateControls), 0, 0, 0);
                }
                catch { }
                iLevel = -1;
            }
            /// <summary>
            /// Sets progress level
            /// </summary>
            /// <param name="viLevel">progress level</param>
            /// <param name="viMaxValue">possible max vlaue</param>
            public void SetLevel(int viLevel, int viMaxValue)
            {
                // Levels outside 0 to 5 are ignored.
                if (viLevel < 0 || viLevel > 5)
                    return;

                //Stop Existing Timer
                KillThread();

                //Compelete previous Timer
                iLevel = viLevel - 1;
                // Before a level opens, the previous one is completed: iLevel is set one lower and
                // Increment is forced to the maximum, which ticks that stage's box. For level 0
                // this makes iLevel -1, so Increment calls ClearAll and resets every box instead.
                Increment(true);

                //Initialize for new level
                iLevel = viLevel;
                // Opens the new level on the UI thread with its maximum. When the caller is
                // already on the UI thread, as ProcessImportResult is, Invoke runs the update
                // directly.
                oBOMEditDlg.Invoke(new DelegateUpdateControls(UpdateControls), 1, iLevel, viMaxValue);

                //Start new timer
                oCallCounter.Reset();
                // A fresh background thread is started for each level, after the counter has been
                // reset.
                oThread = new Thread(InternalIncrement);
                bContinue = true;
                oThread.Start();
            }
            /// <summary>
            /// Increments Number of Calls
            /// </summary>
            private class CCallCounter
            {
                /// <summary>
                /// Kept inside a class so a single instance can be shared with the background
                /// thread and used as the lock object.
                /// </summary>
                private int iCallCounter;
                /// <summary>
                /// Constructor
                /// </summary>
                public CCallCounter()
                {
                    Reset();
                }
                /// <summary>
                /// Resets Counter
                /// </summary>
                public void Reset()
                {
                    iCallCounter = 0;
                }
                /// <summary>
                /// Greater than Operator
                /// </summary>
                /// <param name="roCallCounter">self</param>
                /// <param name="iValue">value</param>
                /// <returns></returns>
                public static bool operator >(CCallCounter roCallCounter, int iValue)
                {
                    // Lets the counter be compared with an int, as in the drain loop's
                    // oCallCounter > 0.
                    return roCallCounter.iCallCounter > iValue;
                }
                /// <summary>
                /// Less than Operator
                /// </summary>
                /// <param name="roCallCounter">self</param>
                /// <param name="iValue">value</param>
                /// <returns></returns>
                public static bool operator <(CCallCounter roCallCounter, int iValue)
                {
                    return roCallCounter.iCallCounter < iValue;
                }
                /// <summary>
                /// Postfix Increment
                /// </summary>
                /// <param name="roCallCounter">value</param>
                /// <returns>self</returns>
                public static CCallCounter operator ++(CCallCounter roCallCounter)
                {
                    // Changes the instance itself and returns it, so the shared counter is the one
                    // that moves.
                    roCallCounter.iCallCounter++;
                    return roCallCounter;
                }
                /// <summary>
                /// Postfix Decrement
                /// </summary>
                /// <param name="roCallCounter">value</param>
                /// <returns>self</returns>
                public static CCallCounter operator --(CCallCounter roCallCounter)
                {
                    // Decrements in place and returns the same instance, so oCallCounter-- in the
                    // drain loop changes the object that KillThread also resets, not a copy.
                    roCallCounter.iCallCounter--;
                    return roCallCounter;
                }
            }
            /// <summary>
            /// Internal incrementer
            /// </summary>
            private void InternalIncrement()
            {
                // This spins while bContinue is true, and drains any queued calls. Each pass yields,
                // so the loop rereads bContinue and lets the runtime stop this thread for a
                // collection.
                while (bContinue)
                {
                    while (oCallCounter > 0)
                    {
                        Increment(false);
                        lock (oCallCounter)
                        {
                            oCallCounter--;
                        }
                        System.Threading.Thread.Sleep(0);
                    }
                    System.Threading.Thread.Sleep(0);
                }
                // Clearing oThread on exit lets a later KillThread skip Join once the loop has
                // ended.
                oThread = null;
            }
            /// <summary>
            /// Increments Progress with timeout till compeleteness
            /// </summary>
            /// <param name="vbIsComplete">bool to force complete the progress</param>
            public void Increment(bool vbIsComplete)
            {
                // Every call sends one update to the UI thread through Invoke, so a validation
                // worker that calls it once per row waits on the UI each time.
                int iValue;
                // A cleared manager, with iLevel at -1, resets the controls again instead of
                // moving the bar.
                if (iLevel < 0)
                {
                    ClearAll();
                }
                else
                {
                    if (vbIsComplete)
                    {
                        // Completion jumps straight to the maximum. A normal step adds 1 and is
                        // capped at the maximum, so calls past the row count leave the bar full.
                        iValue = oBOMEditDlg.pbrProgressBar.Maximum;
                    }
                    else
                    {
                        iValue = oBOMEditDlg.pbrProgressBar.Value + 1;
                        if (iValue > oBOMEditDlg.pbrProgressBar.Maximum)
                            iValue = oBOMEditDlg.pbrProgressBar.Maximum;
                    }
                    oBOMEditDlg.Invoke(new DelegateUpdateControls(UpdateControls), 2, iLevel, iValue);
                }
            }
        }
        #endregion
    }
}
