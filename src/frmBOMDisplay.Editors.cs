/*
 * Event handlers for the BOM display form. Enter in the search editors runs SearchNewBOM, and the
 * context menu revises the selected BOM after a pre-process check. Double-clicks on the results
 * grid open BOM details, or user details when Shift is held. Mouse-down and key handlers store the
 * last mouse event in oMEA and the Shift state in bShift; the double-click handler reads both, so
 * a MouseDown must come before it. Choosing a BOM usage loads its custom characteristics into
 * grdCP through ShowCustomPropertyList. SelectEditor then sets the CHAR_VALUE editor for each
 * focused row, and the LOV button writes chosen values back and keeps them as a CHAR_LOV table in
 * oDsCustomProperties.
 */
namespace BOM
{
	#region NameSpaces
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Drawing2D;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using DevExpress.Utils;

using WBizLogics;
using WSecurity;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Data;
#endregion

	public partial class frmBOMDisplay : System.Windows.Forms.Form
	{
        #region EventHandling
        /// <summary>
        /// Enter in the part description editor runs the same search as Enter in the part number
        /// editor; other keys do nothing.
        /// </summary>
        void RITEPartDesc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SearchNewBOM();
            }
        }

        /// <summary>
        /// SearchNewBOM is called here without its own try/catch, unlike the riXxxGC Enter handlers
        /// further down.
        /// </summary>
        private void RITEPartNumber_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SearchNewBOM();
            }
        }

        /// <summary>
        /// Starts a revision for a BOM chosen in the focused results view, once
        /// CheckExtendedObjects has cleared it for the Revise pre-process event.
        /// </summary>
        void mnuRevise_Click(object sender, System.EventArgs e)
        {
            Utilities.DocumentTools oDT = new Utilities.DocumentTools(ref oTools);
            try
            {
                int iBOMId = 0;
                if (grdSR.FocusedView == null)
                    return;
                int[] selRows = (grdSR.FocusedView as ColumnView).GetSelectedRows();
                if (selRows.Length != 0)
                {
                    DataRow[] oSelRows = new DataRow[selRows.Length];
                    for (int i = 0; i < selRows.Length; i++)
                    {
                        oSelRows[i] = (grdSR.FocusedView as ColumnView).GetDataRow(selRows[i]);
                    }
                    // The BOM_ID of the first row in the selection is the one revised. Int32.Parse
                    // throws on an empty or non-numeric value, and the catch below shows that
                    // error.
                    iBOMId = Int32.Parse(oSelRows[0]["BOM_ID"].ToString());

                }
                else
                    return;

                String CheckErr = string.Empty;

                // The handler stops only when the check returns -1 with a message: the message is
                // thrown and shown by the catch. A -1 with an empty CheckErr, or any other result,
                // lets the revision go ahead.
                iRet = oDT.CheckExtendedObjects((Int32)CEnum.PreProcessEvents.Revise, "Revise", (Int32)iBOMId, ref CheckErr);
                if (iRet == -1)
                {
                    if (CheckErr.Length > 0)
                    {
                        throw new Exception(CheckErr);
                    }
                }
                // A BOM_ID that parsed to 0 raises no event.
                if (iBOMId != 0)
                    oTools.RaiseBOMCR_Event(iBOMId, 0);

            }
            catch (Exception ex)
            {
                // Errors appear as information boxes. The logging call has its own empty catch, so
                // a failing log cannot throw a second error out of the handler.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM"); }
                catch { }
            }

        }

        /// <summary>
        /// Follows the same steps as mnuRevise_Click. The check is labelled "Fast Track Revise" but
        /// still uses the Revise pre-process event, and the handler ends in FastTrakBOMCR_Event
        /// instead of RaiseBOMCR_Event.
        /// </summary>
        void mnuFastTrackCR_Click(object sender, System.EventArgs e)
        {

            Utilities.DocumentTools oDT = new Utilities.DocumentTools(ref oTools);
            try
            {
                int iBOMId = 0;
                if (grdSR.FocusedView == null)
                    return;
                int[] selRows = (grdSR.FocusedView as ColumnView).GetSelectedRows();
                if (selRows.Length != 0)
                {
                    DataRow[] oSelRows = new DataRow[selRows.Length];
                    for (int i = 0; i < selRows.Length; i++)
                    {
                        oSelRows[i] = (grdSR.FocusedView as ColumnView).GetDataRow(selRows[i]);
                    }
                    iBOMId = Int32.Parse(oSelRows[0]["BOM_ID"].ToString());

                }
                else
                    return;

                String CheckErr = string.Empty;

                iRet = oDT.CheckExtendedObjects((Int32)CEnum.PreProcessEvents.Revise, "Fast Track Revise", (Int32)iBOMId, ref CheckErr);
                if (iRet == -1)
                {
                    if (CheckErr.Length > 0)
                    {
                        throw new Exception(CheckErr);
                    }
                }
                if (iBOMId != 0)
                    oTools.FastTrakBOMCR_Event(iBOMId, 0);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM"); }
                catch { }
            }
        }

        /// <summary>
        /// Passes the window caption and the form to Shared.UIOperations.Close whenever the form
        /// starts closing; the close is not cancelled here.
        /// </summary>
        private void frmBOMDisplay_FormClosing(object sender, FormClosingEventArgs e)
        {
            Shared.UIOperations.Close(this.Text, this);
        }

        /// <summary>
        /// Gives a Shift + double-click hint over data cells of the gcCreatedBy, gcCompletedBy and
        /// gcReleasedby columns in grdSR. Anywhere else e.Info stays unset, so no tooltip is shown,
        /// and exceptions are discarded.
        /// </summary>
        private void toolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            try
            {
                string newToolTipStr = string.Empty;
                DataRow drRowData;
                object objInfo;
                ToolTipControlInfo toolTipControlInfo = null; // Create a variable to store the information to display inside a tooltip.
                if (e.SelectedControl == grdSR)
                {
                    GridView gv = grdSR.GetViewAt(e.ControlMousePosition) as GridView;
                    if (gv == null) return;
                    GridHitInfo info = gv.CalcHitInfo(e.ControlMousePosition); //get hit info
                    if (info.HitTest == GridHitTest.RowCell)
                    {
                        if (info.Column == gcCreatedBy || info.Column == gcCompletedBy || info.Column == gcReleasedby)
                        {
                            // The hit-test name is passed as the object that identifies the
                            // tooltip.
                            objInfo = info.HitTest.ToString();
                            drRowData = gv.GetDataRow(info.RowHandle);
                            // If GetDataRow returns null, the text stays empty but e.Info is still
                            // assigned.
                            if (drRowData != null)
                                newToolTipStr = "Shift + Double click to view user details.";
                            toolTipControlInfo = new ToolTipControlInfo(objInfo, newToolTipStr);
                            // Supply tooltip information by passing the created object to the e.Info property.
                            e.Info = toolTipControlInfo;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// bShift becomes true only for Shift on its own. Shift with Alt or Control, or any key
        /// without Shift, clears it, and gridViewSR_DoubleClick reads it.
        /// </summary>
        private void xtlBOMList_KeyDown(object sender, KeyEventArgs e)
        {
            if (!e.Alt && !e.Control && e.Shift)
            {
                bShift = (true);
            }
            else
            {
                bShift = (false);
            }
        }

        /// <summary>
        /// Releasing any key clears the flag, even while Shift is still held down.
        /// </summary>
        private void xtlBOMList_KeyUp(object sender, KeyEventArgs e)
        {
            bShift = false;
        }

        /// <summary>
        /// Keeps this mouse-down in the shared oMEA field; the double-click handler hit-tests its
        /// coordinates.
        /// </summary>
        private void xtlBOMList_MouseDown(object sender, MouseEventArgs e)
        {
            oMEA = e;
        }

        /// <summary>
        /// The three window buttons are shown only while the form is maximized and are hidden in
        /// the Normal and Minimized states.
        /// </summary>
        private void frmBOMDisplay_Resize(object sender, System.EventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                tsbMinimise.Visible = true;
                tsbRestore.Visible = true;
                tsbCloseWindow.Visible = true;
            }
            else
            {
                tsbMinimise.Visible = false;
                tsbRestore.Visible = false;
                tsbCloseWindow.Visible = false;
            }
        }

        private void tsbMinimise_Click(object sender, EventArgs e)
        {
            try
            {
                WindowState = FormWindowState.Minimized;
            }
            catch { }
        }

        private void tsbRestore_Click(object sender, EventArgs e)
        {
            try
            {
                WindowState = FormWindowState.Normal;
            }
            catch { }
        }

        /// <summary>
        /// Close raises FormClosing, which runs frmBOMDisplay_FormClosing.
        /// </summary>
        private void tsbCloseWindow_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch { }
        }

        /// <summary>
        /// Handles the first button (index 0) of the BOM group editor in grdBOM. The button's Tag
        /// holds a row handle as text, which is parsed back to find the data row, and only a row
        /// whose FIELD is BOM_GROUP is changed.
        /// </summary>
        private void RIBEBomGroup_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            int iRetVal = -1;
            int iErr = 0;
            string strErr = string.Empty;

            try
            {
                if (e.Button.Index == 0)
                {
                    DataRow oDr = (grdBOM.MainView as DevExpress.XtraGrid.Views.Grid.GridView).GetDataRow(int.Parse(e.Button.Tag.ToString()));

                    if (oDr["FIELD"].ToString().Equals("BOM_GROUP"))
                    {
                        
                        BOMUtilities oBomTools = new BOMUtilities(ref oTools);
                        // The value comes from the first row of the first table in oDsSearch. If
                        // no such row exists, the exception ends the handler silently and nothing
                        // is written.
                        iRetVal = oBomTools.Get_BOMGroup(iErr, ref oDsSearch, ref strErr);
                       
                            oDr["VALUE"] = oDsSearch.Tables[0].Rows[0]["BOM_GROUP"].ToString().Trim();
                            // Both the data row and the open editor get the value, and RefreshData
                            // then redraws the view.
                            grdBOM.MainView.ActiveEditor.Text = oDsSearch.Tables[0].Rows[0]["BOM_GROUP"].ToString().Trim();
                            grdBOM.MainView.RefreshData();
                      
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Works like RIBEBomGroup_ButtonClick for the BOM_USAGE row, but writes only when
        /// Get_BOMUsage returns 1 and at least one row comes back. It then loads the custom
        /// characteristics linked to the chosen usage.
        /// </summary>
        private void RIBEBomUsage_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            int iRetVal = -1;
            string strErr = string.Empty;
            DataRow oDr;
            try
            {
                if (e.Button.Index == 0)
                {
                    oDr = (grdBOM.MainView as DevExpress.XtraGrid.Views.Grid.GridView).GetDataRow(int.Parse(e.Button.Tag.ToString()));

                    if (oDr["FIELD"].ToString().Equals("BOM_USAGE"))
                    {
                        BOMUtilities oBomTools = new BOMUtilities(ref oTools);
                        iRetVal = oBomTools.Get_BOMUsage(ref oDsSearch, ref strErr);
                        if (iRetVal == 1)
                        {
                            if (oDsSearch != null && oDsSearch.Tables.Count > 0 && oDsSearch.Tables[0].Rows.Count > 0)
                            {
                                oDr["VALUE"] = oDsSearch.Tables[0].Rows[0]["BOM_USAGE"].ToString().Trim();
                                grdBOM.MainView.ActiveEditor.Text = oDsSearch.Tables[0].Rows[0]["BOM_USAGE"].ToString().Trim();

                               
                                //Claiming Custom Character if any for BOM Usage
                                if (oDsSearch.Tables[0].Rows[0]["BOM_USAGE_ID"].ToString() != string.Empty)
                                {
                                    string[] sFilter = new string[1];
                                    DataSet dsExObj = null;
                                    // iBOMUsageId is a form field, so the chosen usage id is still
                                    // available after this handler ends.
                                    iBOMUsageId = Convert.ToInt32(oDsSearch.Tables[0].Rows[0]["BOM_USAGE_ID"].ToString());
                                    // The query text becomes sFilter[0] for oTools.GetData, with
                                    // the level and usage id joined in as integers. The result is
                                    // used only to test whether any CUSTOM_OBJ_TYPE_CLASS_LINK row
                                    // exists for this usage.
                                    sFilter[0] = "*,SELECT CASE CUSTOM_OBJ_TYPE_CLASS_LINK.OBJ_TYPE WHEN 35 THEN 'BOM USAGE' END,CUSTOM_OBJ_TYPE_CLASS_LINK.OBJ_TYPE FROM  CUSTOM_OBJ_TYPE_CLASS_LINK WHERE CUSTOM_OBJ_TYPE_CLASS_LINK.OBJ_TYPE=" + (Int32)CustomProperties.Custom.Levels.BOMUSAGE + " AND CUSTOM_OBJ_TYPE_CLASS_LINK.OBJ_TYPE_ID=" + iBOMUsageId + "";
                                    iRetVal = oTools.GetData(oTools.Native, sFilter, ref dsExObj, ref strErr);
                                    if (iRetVal == 1)
                                    {
                                        if (dsExObj != null && dsExObj.Tables.Count > 0 && dsExObj.Tables[0].Rows.Count > 0)
                                        {
                                            // At least one link row was found, so the
                                            // characteristics for this usage are read and shown in
                                            // grdCP.
                                            ShowCustomPropertyList(iBOMUsageId, (Int32)CustomProperties.Custom.Levels.BOMUSAGE);
                                        }
                                        else
                                        {
                                            // With no link rows, both custom datasets are dropped
                                            // and grdCP is unbound, so characteristics from an
                                            // earlier usage do not stay on screen.
                                            oDsCustomProperties = null;
                                            oDsCustomLov = null;
                                            grdCP.DataSource = null;

                                        }
                                    }
                                    else
                                    {
                                        // The same clearing happens when the query itself does not
                                        // return 1.
                                        oDsCustomProperties = null;
                                        oDsCustomLov = null;
                                        grdCP.DataSource = null;
                                    }
                                }
                                // Runs whenever a usage was written, even when BOM_USAGE_ID was
                                // empty and no custom lookup took place.
                                grdBOM.MainView.RefreshData();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Here errors are shown as warnings and logged, while the BOM group handler
                // discards them.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM"); }
                catch { }
            }
            finally
            {
                oDr = null;
                strErr = null;
            }
        }

        /// <summary>
        /// Replaces oDsCustomProperties with the characteristics GetCustomChar returns for the
        /// object and level. It adds DATA_TYPE_EXTERNAL and SL_NO columns and binds table 0 to
        /// grdCP through CPgridView. The status message and wait cursor are reset after the
        /// try/catch, so they are reset on error too. oDsCustomLov ends as a new, empty DataSet, so
        /// LOV choices made for an earlier object are dropped.
        /// </summary>
        private void ShowCustomPropertyList(int iObjectid, int iObjType)
        {
            int iRetVal = -1;
            int iErr = 0;
            int DataType = 0;
            int iLOV = 0;
            string strErr = "";

            DataSet copyDs = new DataSet();

            oTools.Msg("Reading custom properties...");
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            string sCharname = string.Empty;
            try
            {
                oDsCustomProperties = null;
                oDsCustomProperties = new DataSet();
                CustomProperties.Custom oCustom = new CustomProperties.Custom(ref oTools);
                // Tables[0] must exist after this call; if it does not, the next line throws into
                // the catch below.
                iRetVal = oCustom.GetCustomChar(iObjectid, iObjType, ref oDsCustomProperties, ref strErr);

                // The columns are added before the copy, so the copy and the emptied original
                // share the same schema.
                oDsCustomProperties.Tables[0].Columns.Add("DATA_TYPE_EXTERNAL");
                oDsCustomProperties.Tables[0].Columns.Add("SL_NO", typeof(int));
                oDsCustomProperties.Tables[0].AcceptChanges();
                // The loop reads the copy while rows are imported back into the original. Clear
                // removes every row but keeps the columns.
                copyDs = oDsCustomProperties.Copy();
                oDsCustomProperties.Clear();

                int iSlopo = 1;
                DataRow dRow = null;
                foreach (DataRow dr in copyDs.Tables[0].Rows)
                {
                    DataType = Convert.ToInt32(dr["DATA_TYPE"].ToString().Trim());

                    // A data type other than Text, Numeric or Date leaves DATA_TYPE_EXTERNAL
                    // empty, but the row is still imported.
                    switch (DataType)
                    {
                        case (int)CustomProperties.Custom.CharacterType.Text:
                            dr["DATA_TYPE_EXTERNAL"] = "Text";
                            break;

                        case (int)CustomProperties.Custom.CharacterType.Numeric:
                            dr["DATA_TYPE_EXTERNAL"] = "Numeric";
                            break;

                        case (int)CustomProperties.Custom.CharacterType.Date:
                            dr["DATA_TYPE_EXTERNAL"] = "Date";

                            // A Date characteristic is split into two rows, labelled From and To.
                            sCharname = dr["CHAR_NAME"].ToString();

                            dr["CHAR_NAME"] = sCharname + ": From";

                            dRow = dr;
                            break;
                    }
                    dr["SL_NO"] = iSlopo;
                    // ImportRow copies the row, so renaming dr afterwards through dRow does not
                    // change the copy already added. Example: Text "Colour", Date "Expiry" and
                    // Numeric "Weight" become SL_NO 1 Colour, 2 "Expiry: From", 3 "Expiry: To" and
                    // 4 Weight.
                    oDsCustomProperties.Tables[0].ImportRow(dr);
                    iSlopo = iSlopo + 1;
                    if (dRow != null)
                    {
                        dRow["CHAR_NAME"] = sCharname + ": To";
                        dRow["SL_NO"] = iSlopo;
                        iSlopo = iSlopo + 1;
                        oDsCustomProperties.Tables[0].ImportRow(dRow);
                    }
                    // Reset on every pass, so only Date rows are imported a second time.
                    dRow = null;
                }

                grdCP.MainView = CPgridView;
                grdCP.DataSource = oDsCustomProperties.Tables[0].DefaultView;
                CPgridView.ExpandAllGroups();
                // A new LOV dataset; ribtnLov_ButtonClick filters it and adds to it for each
                // characteristic.
                oDsCustomLov = new DataSet();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, " ", this.Name, " CR"); }
                catch { }
            }
            oTools.Msg();
            Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Picks the editor for the CHAR_VALUE column from the focused grdCP row: an LOV button, a
        /// length-limited text editor, a bounded number editor or a date editor. It runs on every
        /// focused-row change in CPgridView, so the column editor follows the current row, and any
        /// exception is discarded.
        /// </summary>
        private void SelectEditor()
        {
            int DataType = 0;
            int FieldSize = 0;

            try
            {
                GridView oGridView = grdCP.FocusedView as GridView;

                // With no rows, or nothing selected, the previous editor stays in place.
                if (oGridView.RowCount == 0 || oGridView.SelectedRowsCount == 0)
                {
                    return;
                }

                DataRow drCurrent = oGridView.GetDataRow(oGridView.FocusedRowHandle);

                // An empty DATA_TYPE or FIELD_SIZE keeps the default of 0.
                if (drCurrent["DATA_TYPE"].ToString() != string.Empty)
                    DataType = Convert.ToInt32(drCurrent["DATA_TYPE"].ToString());

                if (drCurrent["FIELD_SIZE"].ToString() != string.Empty)
                    FieldSize = Convert.ToInt32(drCurrent["FIELD_SIZE"].ToString());

                // The editor is cleared first, so a row that matches no branch gets the grid's
                // default editor instead of the previous row's.
                CPgridView.Columns["CHAR_VALUE"].ColumnEdit = null;
                //if LOV_TYPE == 1 then the character has LOV attached   we can show LOV only when the Char is not Date type ie DataType != 3 
                if(drCurrent["LOV_TYPE"].ToString()!=string.Empty && Convert.ToInt32(drCurrent["LOV_TYPE"].ToString())==1 && DataType != 3)
                {
                    CPgridView.Columns["CHAR_VALUE"].ColumnEdit = ribtnLov;
                }
                else if (DataType == (int)CustomProperties.Custom.CharacterType.Text)
                {
                    // FieldSize sets the maximum text length.
                    riTextEditGC.MaxLength = FieldSize;
                    CPgridView.Columns["CHAR_VALUE"].ColumnEdit = riTextEditGC;
                }
                else if (DataType == (int)CustomProperties.Custom.CharacterType.Numeric)
                {

                    // Allows FieldSize digits for positive values and one digit fewer for negative
                    // ones. Example: FieldSize 3 gives MaxValue 10^3 - 1 = 999 and MinValue -(10^2
                    // - 1) = -99.
                    riNumberEditGC.MaxValue = Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(FieldSize)) - 1);
                    riNumberEditGC.MinValue = 0 - (Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(FieldSize - 1)) - 1));
                    CPgridView.Columns["CHAR_VALUE"].ColumnEdit = riNumberEditGC;
                }
                else if (DataType == (int)CustomProperties.Custom.CharacterType.Date)
                {

                    CPgridView.Columns["CHAR_VALUE"].ColumnEdit = riDateEditGC;
                }
            }
            catch { }
        }
        #endregion EventHandling

        private void CPgridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            SelectEditor();
        }

        /// <summary>
        /// Enter in this characteristic value editor runs SearchNewBOM with a status message and
        /// wait cursor. The catch does not rethrow, so both are reset even when the search fails.
        /// </summary>
        private void riTextValueGC_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                oTools.Msg("Searching...");
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                try
                {
                    SearchNewBOM();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM"); }
                    catch { }


                }
                oTools.Msg();
                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Same Enter-to-search steps as riTextValueGC_KeyDown, for the numeric editor.
        /// </summary>
        private void riNumberEditGC_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                oTools.Msg("Searching...");
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                try
                {
                    SearchNewBOM();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM"); }
                    catch { }


                }
                oTools.Msg();
                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Same Enter-to-search steps, for the text editor.
        /// </summary>
        private void riTextEditGC_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                oTools.Msg("Searching...");
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                try
                {
                    SearchNewBOM();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM"); }
                    catch { }


                }
                oTools.Msg();
                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Same Enter-to-search steps, for the date editor.
        /// </summary>
        private void riDateEditGC_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                oTools.Msg("Searching...");
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                try
                {
                    SearchNewBOM();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM"); }
                    catch { }


                }
                oTools.Msg();
                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Opens frmSearchLOV for the focused characteristic and writes the chosen values into
        /// CHAR_VALUE. The choice is also kept in oDsCustomLov and as a CHAR_LOV table inside
        /// oDsCustomProperties. Errors are only logged; no message box is shown.
        /// </summary>
        private void ribtnLov_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string strErr = string.Empty;
            string strValue = string.Empty;

            try
            {
                
                int DataType = 0;
                int LOVType = 0;
                int ClassId = 0;
                int CharId = 0;

                GridView oGridView;
                DataRow drSelectedRow;
                DataTable dtLov = new DataTable();
                CustomProperties.Custom oCustom = null;

                oGridView = grdCP.FocusedView as GridView;

                if (oGridView.RowCount == 0 || oGridView.SelectedRowsCount == 0)
                    return;

                drSelectedRow = oGridView.GetDataRow(oGridView.FocusedRowHandle);
                // TryParse leaves 0 for an empty or non-numeric cell, so a bad value does not
                // throw into the catch.
                Int32.TryParse(drSelectedRow["DATA_TYPE"].ToString(), out DataType);
                Int32.TryParse(drSelectedRow["LOV_TYPE"].ToString(), out LOVType);
                Int32.TryParse(drSelectedRow["CLASS_ID"].ToString(), out ClassId);
                Int32.TryParse(drSelectedRow["CHAR_ID"].ToString(), out CharId);


                if (oDsCustomLov != null && oDsCustomLov.Tables.Count > 0)
                {
                    // Filters the LOVs already collected down to this characteristic and passes
                    // them to the dialog as a table. If none have been collected, dtLov stays an
                    // empty table.
                    oDsCustomLov.Tables[0].DefaultView.RowFilter = "CHAR_ID=" + CharId;
                    dtLov = oDsCustomLov.Tables[0].DefaultView.ToTable();

                }
                CustomProperties.frmSearchLOV oLov = new CustomProperties.frmSearchLOV(ref oTools, ClassId, CharId, -1, -1, 0, dtLov, true);
                oLov.StartPosition = FormStartPosition.CenterScreen;
                // The dialog is modal; the choice is read from coDs after it closes.
                oLov.ShowDialog();
                DataSet dsLov = oLov.coDs;

                if (dsLov != null && dsLov.Tables.Count > 0 && dsLov.Tables[0].Rows.Count > 0)
                {
                    string strSeparator = "&&";

                    // The LOGIC value of the first row sets the joiner for every value: "0" gives
                    // "||" and anything else gives "&&".
                    if (dsLov.Tables[0].Rows[0]["LOGIC"].ToString().Trim().Equals("0"))
                        strSeparator = "||";

                    foreach (DataRow dr in dsLov.Tables[0].Rows)
                        strValue = strValue + dr["LOV_VALUE"].ToString() + strSeparator;

                    // Each value is followed by a two-character separator, which is trimmed off at
                    // the end. Example: A and B with LOGIC 1 give "A&&B&&", cut to "A&&B". Text
                    // longer than 98 characters is cut to its first 98 and "..." is added, making
                    // 101 characters; no separator is trimmed in that case.
                    if (strValue.Length > 98)
                        strValue = strValue.Substring(0, 98) + "...";
                    else
                        strValue = strValue.Substring(0, strValue.Length - 2);

                    drSelectedRow["CHAR_VALUE"] = strValue.ToString();
                    grdCP.RefreshDataSource();
                    
                    if (oCustom == null)
                        oCustom = new CustomProperties.Custom(ref oTools);

                    // A -1 result turns strErr into an exception, which the catch below logs.
                    if (oCustom.CollectingCustomLovs(ref oDsCustomLov, dsLov, CharId, true, ref strErr, 0) == -1)
                        throw (new Exception(strErr));
                }
                else if (dsLov != null && dsLov.Tables.Count > 0)
                {
                    // The dialog returned a table with no rows, so CHAR_VALUE is emptied and the
                    // empty choice is still passed to CollectingCustomLovs.
                    drSelectedRow["CHAR_VALUE"] = strValue.ToString();
                    grdCP.RefreshDataSource();
                    if (oCustom == null)
                        oCustom = new CustomProperties.Custom(ref oTools);

                    if (oCustom.CollectingCustomLovs(ref oDsCustomLov, dsLov, CharId, true, ref strErr, 0) == -1)
                        throw (new Exception(strErr));
                }
                // Any earlier CHAR_LOV table is removed before a copy of oDsCustomLov's first
                // table is added under that name, so oDsCustomProperties holds at most one
                // CHAR_LOV table. The source table in oDsCustomLov is renamed to CHAR_LOV as well.
                if (oDsCustomProperties != null && oDsCustomProperties.Tables.Count > 0 && oDsCustomLov.Tables.Count > 0)
                {
                    if (oDsCustomProperties.Tables.Contains("CHAR_LOV"))
                    {
                        oDsCustomProperties.Tables.Remove(oDsCustomProperties.Tables["CHAR_LOV"]);
                        oDsCustomProperties.AcceptChanges();
                    }
                    oDsCustomLov.Tables[0].TableName = "CHAR_LOV";
                    oDsCustomProperties.Tables.Add(oDsCustomLov.Tables[0].Copy());
                    oDsCustomProperties.AcceptChanges();
                }

            }
            catch (Exception ex)
            {
                strErr = ex.Message;
                try { oTools.ErrorLog(ex.ToString(), ex.Message, " Document ", this.Name, " Document"); }
                catch { }
            }

        }

        /// <summary>
        /// Handles a double-click on the search results. The clicked row is found by hit-testing
        /// the point stored in oMEA by the last MouseDown. Without Shift it opens BOM details, or
        /// calls SelectBOM when bEnableSelection is set; with Shift on a user column it shows that
        /// user. Exceptions are discarded.
        /// </summary>
        private void gridViewSR_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // With no mouse-down recorded yet, the click position is unknown.
                if (oMEA == null) return;
                GridHitInfo info;
                DataRow drSelRow = null;
                GridView oFocusedView = null;
                GridView oSenderView = null;
                // Check the clicked view is the focused one.
                oSenderView = sender as GridView;
                oFocusedView = (sender as GridView).GridControl.FocusedView as GridView;
                // A click that reaches a view other than the grid's focused view is ignored.
                if (oSenderView != oFocusedView)
                {
                    return;
                }

                int rowHandle; // Focused row Index.
                // Starts from the first selected row; an empty selection ends the handler.
                if (oFocusedView.GetSelectedRows() == null || oFocusedView.GetSelectedRows().Length < 1 ||
                    (rowHandle = oFocusedView.GetSelectedRows()[0]) == int.MinValue) // selected row Index.
                {
                    return;
                }
               
                Point oPoint = new Point(oMEA.X, oMEA.Y);
                info = gridViewSR.CalcHitInfo(oPoint);
                // If the click landed on another row that is not yet selected, every selection is
                // cleared first. Either way the clicked row is selected and becomes the row used
                // below.
                if (info.RowHandle != rowHandle) // Not the focused one.
                {
                    if (!oFocusedView.IsRowSelected(info.RowHandle))// Clicked another unselected row other than focused one.
                    {
                        foreach (int selectdRow in oFocusedView.GetSelectedRows())
                            oFocusedView.UnselectRow(selectdRow);
                    }
                    oFocusedView.SelectRow(rowHandle = info.RowHandle);
                }
              
                drSelRow = oFocusedView.GetDataRow(rowHandle);
                drSelRow = oFocusedView.GetDataRow(rowHandle); // Data associated with the current row.
                // The plain double-click path always returns here, so the Shift branch below runs
                // only while bShift is true.
                if (!bShift)
                {
                    if (!bEnableSelection)
                    {
                        if (grdSR.FocusedView == null)
                            return;

                        int[] selRows = (grdSR.FocusedView as ColumnView).GetSelectedRows();
                        if (selRows.Length != 0)
                        {
                            DataRow[] oSelRows = new DataRow[selRows.Length];
                            for (int i = 0; i < selRows.Length; i++)
                            {
                                oSelRows[i] = (grdSR.FocusedView as ColumnView).GetDataRow(selRows[i]);
                            }
                            // Details come from the first row of the current selection in grdSR's
                            // focused view. A missing or non-numeric id becomes 0 through
                            // TryParse.
                            int iBomCatId = 0;
                            int iBomId = 0;
                            int iGeniKey = 0;

                            Int32.TryParse(oSelRows[0]["BOM_CATEGORY_ID"].ToString(), out iBomCatId);
                            Int32.TryParse(oSelRows[0]["BOM_ID"].ToString() , out iBomId);
                            sErr = string.Empty;
                            // The category id is cast to CEnum.BOMCategory to look up iGeniKey. On
                            // FAILURE the message is shown and nothing opens.
                            if ((int)oCBOM.GetBOMCategoryGenoKey(ref iGeniKey,(CEnum.BOMCategory)iBomCatId,ref sErr) == (int)CEnum.Status.FAILURE)
                            {
                                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }

                            oTools.ShowBOMDetails(iBomCatId, iGeniKey , iBomId, 0);
                            
                        }
                    }
                    else
                    {
                        SelectBOM();
                    }
                    return;
                }

                // On the Shift path, only a left-button click on the CREATED_BY, APPROVED_BY or
                // RELEASED_BY column opens user details.
                if (oMEA.Clicks >= 1 && oMEA.Button == MouseButtons.Left)
                {
                    if (bShift)
                    {
                        if ((info.Column.FieldName == "CREATED_BY") || (info.Column.FieldName == "APPROVED_BY") ||
                            (info.Column.FieldName == "RELEASED_BY"))
                        {
                            string UserName = string.Empty;
                            if (info.Column.FieldName == "CREATED_BY")
                            {
                                UserName = drSelRow["CREATED_BY"].ToString();
                            }
                            else if (info.Column.FieldName == "APPROVED_BY")
                            {
                                UserName = drSelRow["APPROVED_BY"].ToString();
                            }
                            else if (info.Column.FieldName == "RELEASED_BY")
                            {
                                UserName = drSelRow["RELEASED_BY"].ToString();
                            }
                            // With an empty user name nothing opens and bShift stays set.
                            if (UserName == "") return;
                            oTools.ShowUser_Event(UserName);
                            // Cleared after the user is shown, so the next double-click takes the
                            // plain path unless Shift is pressed again.
                            bShift = false;
                        }
                    }
                }
               
            }
            catch { }
        }

        /// <summary>
        /// Applies the same Shift rule as xtlBOMList_KeyDown to the results grid.
        /// </summary>
        private void gridViewSR_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (!e.Alt && !e.Control && e.Shift)
                {
                    bShift = (true);
                }
                else
                {
                    bShift = (false);
                }
            }
            catch { }
        }

        private void gridViewSR_KeyUp(object sender, KeyEventArgs e)
        {
            bShift = false;
        }

        /// <summary>
        /// Both this handler and xtlBOMList_MouseDown write the single oMEA field, so the
        /// double-click hit-tests the most recent mouse-down from either control.
        /// </summary>
        private void gridViewSR_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                oMEA = e;
            }
            catch
            { }
        }

        /// <summary>
        /// Both states keep grdSR visible and on top; the check box only switches the group panel
        /// on or off.
        /// </summary>
        private void chkShowCustomView_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkShowCustomView.Checked)
                {
                    grdSR.Visible = true;
                    grdSR.BringToFront();
                    gridViewSR.OptionsView.ShowGroupPanel = true;
                }
                else
                {
                    grdSR.Visible = true;
                    grdSR.BringToFront();
                    gridViewSR.OptionsView.ShowGroupPanel = false;
                }
            }
            catch { }
        }

        private void tsChooseColumns_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the grid's column chooser. Failures are logged under "frmSearch" rather
                // than this form's name.
                gridViewSR.ColumnsCustomization();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "tsChooseColumns_Click ", "frmSearch", " Document"); }
                catch { }
            }
        }

        private void cmnsexportToExce_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing is exported when the focused view has no rows.
                if (grdSR.FocusedView.RowCount > 0)
                {
                    SaveFileDialog saveDialog = new SaveFileDialog();
                    saveDialog.RestoreDirectory = true;
                    saveDialog.OverwritePrompt = true;
                    saveDialog.CheckFileExists = false;
                    saveDialog.CheckPathExists = false;
                    // The default file name carries the current date and time, and OverwritePrompt
                    // asks before an existing file is replaced.
                    saveDialog.FileName = "BOM Search Results - " + DateTime.Now.ToString("dd-MMM-yyyy HHmmssnn") + ".XLS";
                    if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        grdSR.ExportToXls(saveDialog.FileName);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// The four menu items are enabled together only when the focused results view has at least
        /// one row; otherwise all four are disabled.
        /// </summary>
        private void mnuBOM_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (grdSR.FocusedView.RowCount > 0)
                {
                    cmnsexportToExce.Enabled = true;
                    tsmBOMProperties.Enabled = true;
                    tsmPartProperties.Enabled = true;
                    tsmViewBOM.Enabled = true;
                    
                }
                else
                {
                    cmnsexportToExce.Enabled = false;
                    tsmBOMProperties.Enabled = false;
                    tsmPartProperties.Enabled = false;
                    tsmViewBOM.Enabled = false;
                    
                }
            }
            catch { }
        }

        private void grdCP_Click(object sender, EventArgs e)
        {

        }

	}
}
