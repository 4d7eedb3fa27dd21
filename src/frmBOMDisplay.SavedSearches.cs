/*
 * Handles the saved-search, lookup-button, result-context-menu and personal-folder parts of the
 * BOM display form, working on the criteria rows of oDsLocal (FIELD/VALUE pairs) and the form's
 * oDsCustomProperties table. Saving copies non-blank criteria and custom property values into
 * datasets from CommomSearch and hands them back through Open_SaveSearch; afterwards cboSearches
 * is refilled with every saved name tagged with a trailing M or C. Choosing a name runs
 * ShowSearch, which loads that search, writes its values back into oDsLocal and
 * oDsCustomProperties, turns a stored genealogy key back into text, reloads BOM-usage properties
 * and may restore a saved grid layout for gridViewSR. Shared form state ties these steps together:
 * iGeno and sGenealogyString hold the genealogy choice, IViewFileID the layout file id, and
 * iBOMUsageId the usage looked up. The context menu handlers act only when exactly one row of
 * grdSR's focused view is selected.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Imaging;
using PartMaster;

using Shared;
using WBizLogics;
using WSecurity;

using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;

namespace BOM
{
    public partial class frmBOMDisplay : System.Windows.Forms.Form
    {
        #region Grid events

        #region ButtonClick
        /// <summary>
        /// Event Handler for Grid Button Click
        /// Creates the respective Object Dataset and passes to the CommonSearch Class
        /// to open the assigned form
        /// </summary>
        /// <param name="sender">Control Object</param>
        /// <param name="e">ButtonPressedEventArgs</param>
        private void ribePartGenealogy_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            int iRet = -1;
            string sErr = "";
            string sValue = "";
            DataRow drTemp;
            DataTable dtTemp = new DataTable();
            int iPartID = -1;
            string sPartNo = "";

            try
            {
                // Once sGenealogyString holds text (ShowSearch sets it when loading a saved
                // GENO_KEY criterion), the picker opens only while is_task_refer is true;
                // otherwise the click is ignored.
                if (sGenealogyString != String.Empty)
                {
                    if (!is_task_refer)
                        return;
                }


                // Only the first button of the editor is handled. Its Tag carries the grid row
                // handle as text, so a Tag that is not numeric throws and ends in the catch below.
                if (e.Button.Index == 0)
                {
                    drTemp = this.gridView1.GetDataRow(Convert.ToInt32(e.Button.Tag.ToString()));
                    if (drTemp == null)
                        return;

                    //Open part Genealogy
                    if (drTemp["FIELD"].ToString().Equals("GENO_KEY"))
                    {
                        // The return code of Get_Genealogy is not checked; a null or empty dtTemp
                        // is treated as the user cancelling and leaves the row unchanged.
                        Search.CommomSearch oSearch = new Search.CommomSearch(ref oTools);

                        iRet = oSearch.Get_Genealogy(Enumerators.Objects.Part, false, ref iPartID, ref sPartNo, ref dtTemp, ref sErr);
                        if (dtTemp == null || dtTemp.Rows.Count == 0)
                            return;

                        // The chosen genealogy text is written into the data row and into the
                        // active editors of both the main view and the focused view, so the cell
                        // shows it before the editor is closed.
                        drTemp["VALUE"] = dtTemp.Rows[0]["GENEALOGY_STRING"].ToString().Trim();
                        grdBOM.MainView.ActiveEditor.Text = dtTemp.Rows[0]["GENEALOGY_STRING"].ToString().Trim();

                        DevExpress.XtraGrid.Views.Grid.GridView gridView = (DevExpress.XtraGrid.Views.Grid.GridView)grdBOM.FocusedView;

                        if (gridView != null)
                            gridView.ActiveEditor.Text = dtTemp.Rows[0]["GENEALOGY_STRING"].ToString().Trim();

                        grdBOM.MainView.RefreshData();
                        // The numeric GENO_KEY is kept in iGeno; the save branch of
                        // ShowOpenSaveSearch stores this number, not the displayed text, for the
                        // GENO_KEY criterion. A key of -1 skips reloading the custom property
                        // list.
                        iGeno = Convert.ToInt32(dtTemp.Rows[0]["GENO_KEY"].ToString().Trim());
                        if (iGeno != -1)
                        {
                            ShowCustomPropertyList(iGeno, 2);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure while logging is swallowed so the message box is still shown.
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "PartMaster");
                }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
        }


        #endregion Button Click

        #endregion Grid Events


        #region ToolStrip Click Events
        private void tsbtnSaveSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // Focus is moved through grdSR and grdCP and ends on grdBOM before the criteria
                // are read for saving.
                grdSR.Focus();
                grdCP.Focus();
                grdBOM.Focus();

                // Mode 0 saves with search type 3; the combo is then refilled, also with type 3,
                // so a newly saved name appears in the list. Exceptions are only logged, with no
                // message to the user.
                ShowOpenSaveSearch(0, 3);

                FillSavedSearchDetails();

            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "tsbtnSaveSearch_Click ", "frmSearch", " Document");
                }
                catch { }
            }
        }
        #endregion

        #region ShowOpenSaveSearch

        /// <summary>
        /// iSave_Open_Staus 0 saves the current criteria and 1 opens a search into them; any other
        /// value does nothing. iType is passed unchanged to Open_SaveSearch. Every exception is
        /// swallowed without logging or a message.
        /// </summary>
        private void ShowOpenSaveSearch(int iSave_Open_Staus, int iType)
        {
            int iLocSeqNo = 0;
            int iRet = -1;
            int iRowsAffected = 0;

            string sErrorMsg = "";
            string sLocType = "";
            string sClassID = "";
            string sCharID = "";

            DataSet orDsSearchEntry = new DataSet();
            DataSet orDsCustomProperties = new DataSet();
            DataRow drNewRow = null;
            DataRow drNewCPRow = null;

            Search.CommomSearch oSearch = new Search.CommomSearch(ref oTools);

            try
            {
                // Get_Save_Search_Dataset supplies the datasets to fill, with BASIC_TABLE and
                // CUSTOM_TABLE. A return of -1 shows its message and stops; 0 skips the copying
                // but still reaches the empty check below.
                if (iSave_Open_Staus == 0) //Save search
                {
                     //Get Search Summary and Custom property data locations
                    iRet = oSearch.Get_Save_Search_Dataset(ref orDsSearchEntry, ref orDsCustomProperties, ref sErrorMsg);

                    if (iRet == -1)
                    {
                        MessageBox.Show(sErrorMsg, oTools.ApplicationName, MessageBoxButtons.OK,
                                                    MessageBoxIcon.Asterisk);
                        return;
                    }

                    if (iRet > 0)
                    {
                        // Each criterion with a non-blank VALUE becomes one BASIC_TABLE row,
                        // CONTROL_NAME being the FIELD and CONTROL_VALUE the trimmed value.
                        foreach (DataRow dr in this.oDsLocal.Tables[0].Rows)
                        {
                            if (!dr["VALUE"].ToString().Trim().Equals(""))
                            {
                                switch (dr["FIELD"].ToString())
                                {
                                    // The four flag fields are saved only when their value is not
                                    // "0". The continue inside the switch moves to the next row of
                                    // the foreach, while break only leaves the switch:
                                    // CONTAINS_MARKUP = "0" is skipped, "1" is saved.
                                    case "CONTAINS_SPECTER":
                                    case "CONTAINS_ATTACHMENT":
                                    case "CONTAINS_MARKUP":
                                    case "CONTAINS_COMMENT":
                                        {
                                            if (dr["VALUE"].ToString().Trim().Equals("0"))
                                                continue;
                                            break;
                                        }
                                }
                                drNewRow = orDsSearchEntry.Tables["BASIC_TABLE"].NewRow();
                                
                                drNewRow["CONTROL_NAME"] = dr["FIELD"].ToString().Trim();
                                           // For GENO_KEY, iGeno (the key picked in
                                           // ribePartGenealogy_ButtonClick or loaded by
                                           // ShowSearch) is stored instead of the genealogy text,
                                           // so ShowSearch can rebuild the text later through
                                           // Get_Genealogy_String.
                                           if(dr["FIELD"].ToString().Trim().ToUpper()=="GENO_KEY")
                                           {
                                               drNewRow["CONTROL_VALUE"] = iGeno;
                                           }
                                           else
                                           {
                                               drNewRow["CONTROL_VALUE"] = dr["VALUE"].ToString().Trim();
                                           }
                                orDsSearchEntry.Tables["BASIC_TABLE"].Rows.Add(drNewRow);
                            }

                        }
                        /////Custom Properties
                        if (this.oDsCustomProperties != null)
                        {
                            if (oDsCustomProperties.Tables.Count > 0)
                            {
                                foreach (DataRow dr in this.oDsCustomProperties.Tables[0].Rows)
                                {
                                    // A new row is created for every property, but only rows with
                                    // a non-blank CHAR_VALUE are added to CUSTOM_TABLE; the others
                                    // are dropped.
                                    drNewCPRow = orDsCustomProperties.Tables["CUSTOM_TABLE"].NewRow();
                                    if (!dr["CHAR_VALUE"].ToString().Trim().Equals(""))
                                    {
                                        drNewCPRow["CHAR_ID"] = dr["CHAR_ID"].ToString();
                                        drNewCPRow["CLASS_ID"] = dr["CLASS_ID"].ToString();
                                        drNewCPRow["CHAR_VALUE"] = dr["CHAR_VALUE"].ToString();
                                        drNewCPRow["CHAR_NAME"] = dr["CHAR_NAME"].ToString();
                                        orDsCustomProperties.Tables["CUSTOM_TABLE"].Rows.Add(drNewCPRow);
                                    }

                                }
                            }
                        }


                    }
                    // When neither table received a row, message M_4079 is shown and nothing is
                    // saved.
                    if (orDsSearchEntry.Tables[0].Rows.Count == 0
                        && orDsCustomProperties.Tables[0].Rows.Count == 0)
                    {
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_4079"), 713029, true),
                               oTools.ApplicationName, MessageBoxButtons.OK,
                               MessageBoxIcon.Exclamation);
                        return;
                    }

                    // IViewFileID, the layout file id that ShowSearch sets after restoring a
                    // layout, is passed along with the search being saved.
                    oSearch.iSave_Open_Staus = 0;
                    oSearch.IViewFileID = IViewFileID;
                    iRet = oSearch.Open_SaveSearch(iType, ref orDsSearchEntry, ref orDsCustomProperties,
                                                          ref sErrorMsg, Convert.ToInt32(0));
                    if (iRet == -1)
                    {
                        return;
                    }
                }
                // The open branch uses the same Open_SaveSearch call with status 1, which fills
                // orDsSearchEntry with basic values and orDsCustomProperties with custom property
                // values.
                if (iSave_Open_Staus == 1) //Open Search
                {
                    oSearch.iSave_Open_Staus = 1;

                    iRet = oSearch.Open_SaveSearch(iType, ref orDsSearchEntry, ref orDsCustomProperties,
                                                          ref sErrorMsg, Convert.ToInt32(0));

                    if (iRet == -1)
                    {
                        return;
                    }

                    if (iRet > 0)
                    {
                        // The form is cleared only when the loaded basic table or the form's own
                        // custom property table has rows.
                        if ((orDsSearchEntry.Tables[0].Rows.Count > 0) || (oDsCustomProperties.Tables[0].Rows.Count > 0))
                        {
                            ClearUI();
                        }
                        //Set Basic Search Values
                        foreach (DataRow dr in oDsLocal.Tables[0].Rows)
                        {
                            foreach (DataRow drr in orDsSearchEntry.Tables[0].Rows)
                            {
                                if (dr["FIELD"].ToString().Trim().ToUpper().Equals(drr["SEARCH_LOCATION"].ToString().Trim().ToUpper()))
                                {
                                    dr["VALUE"] = drr["SEARCH_VALUE"].ToString();
                                }
                            }
                        }
                        // The copied values are marked unchanged, so later change tracking on
                        // oDsLocal does not see them as user edits.
                        oDsLocal.AcceptChanges();
                        
                        // A non-blank DOC_TYPE_CODE criterion reloads the custom property list for
                        // iGeno with the same argument 2 used in ribePartGenealogy_ButtonClick.
                        foreach (DataRow dr in oDsLocal.Tables[0].Rows)
                        {
                            if (dr["FIELD"].ToString().Trim().ToUpper().Equals("DOC_TYPE_CODE"))
                            {
                                if (!dr["VALUE"].ToString().Trim().Equals(""))
                                {
                                    ShowCustomPropertyList(iGeno,2);
                                }
                            }
                        }

                        //Custom properties search values
                        if ((orDsCustomProperties.Tables[0].Rows.Count > 0) && (oDsCustomProperties.Tables[0].Rows.Count > 0))
                        {
                            foreach (DataRow drrr in oDsCustomProperties.Tables[0].Rows)
                            {
                                foreach (DataRow drr in orDsCustomProperties.Tables[0].Rows)
                                {
                                    iLocSeqNo = drr["SEARCH_LOCATION"].ToString().IndexOf("-");
                                    sCharID = drr["SEARCH_LOCATION"].ToString().Substring(0, iLocSeqNo);
                                    sClassID = drr["SEARCH_LOCATION"].ToString().Substring(iLocSeqNo + 1);

                                    if ((Convert.ToInt32(drrr["CHAR_ID"].ToString()) == Convert.ToInt32(sCharID)) && (Convert.ToInt32(drrr["CLASS_ID"].ToString()) == Convert.ToInt32(sClassID)))
                                    {
                                        drrr["CHAR_VALUE"] = drr["SEARCH_VALUE"].ToString();

                                    }
                                    else continue;
                                }
                            }
                        }
                    }
                }
            }
            catch { }
        }

        #endregion

        #region FillSavedSearchDetails
        /// <summary>
        /// Rebuilds cboSearches from the two tables returned by Get_Saved_Searches for type 3.
        /// Names from the first table get a trailing "M" and names from the second a trailing "C",
        /// after a separator from oTools.GetString(" ", 1000). ShowSearch relies on this tail to
        /// choose the search type and to strip it off again.
        /// </summary>
        private void FillSavedSearchDetails()
        {
            int iRet = -1;
            int iCount = 0, icount1 = 0;
            string sErr = "";
            DataSet oDs = new DataSet();
            DataSet Ods1 = new DataSet();

            try
            {
                // The combo is cleared first, so any failure below leaves it empty.
                cboSearches.Items.Clear();
                DataRow dr;

                Search.CommomSearch oSearch = new Search.CommomSearch(ref oTools);
                iRet = oSearch.Get_Saved_Searches(3, ref oDs, ref sErr);

                // Any return other than 1 leaves the combo empty.
                if (iRet != 1)
                    return;



                // A one-column MergedTable collects both lists so they can be sorted together into
                // one order.
                Ods1.Tables.Add("MergedTable");
                Ods1.Tables["MergedTable"].Columns.Add("SearchName", typeof(System.String));

                icount1 = oDs.Tables[0].Rows.Count;

                for (iCount = 0; iCount < icount1; iCount++)
                {
                    dr = Ods1.Tables[0].NewRow();
                    dr["SearchName"] = oDs.Tables[0].Rows[iCount]["SEARCH_NAME"].ToString() + oTools.GetString(" ", 1000) + "M";
                    Ods1.Tables[0].Rows.Add(dr);
                }



                icount1 = oDs.Tables[1].Rows.Count;

                for (iCount = 0; iCount < icount1; iCount++)
                {
                    dr = Ods1.Tables[0].NewRow();
                    dr["SearchName"] = oDs.Tables[1].Rows[iCount]["SEARCH_NAME"].ToString() + oTools.GetString(" ", 1000) + "C";
                    Ods1.Tables[0].Rows.Add(dr);
                }

                // The first ToTable copies the merged rows; setting Sort on that copy's view and
                // calling ToTable again gives a table already ordered by SearchName, whose rows
                // are then added in that order.
                DataTable dtbl = Ods1.Tables[0].DefaultView.ToTable();
                dtbl.DefaultView.Sort = "SearchName";
                dtbl = dtbl.DefaultView.ToTable();
                foreach (DataRow drr in dtbl.Rows)
                {
                    cboSearches.Items.Add(drr["SearchName"].ToString());
                }

            }
            catch { }
        }
        #endregion


        #region  cboSearches_SelectedIndexChanged

        /// <summary>
        /// Loads the chosen search; every exception from ShowSearch is ignored.
        /// </summary>
        private void cboSearches_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ShowSearch();
            }
            catch (System.Exception)
            {
            }
        }

        #endregion

        #region ShowSearch
        /// <summary>
        /// Loads the saved search named in cboSearches into the criteria grid and the custom
        /// property table, then restores its grid layout if it has one. The status text and wait
        /// cursor are reset on every path: explicitly before the early returns, and at the end
        /// after the try, which is also reached after a swallowed exception.
        /// </summary>
        private void ShowSearch()
        {
            int iLocSeqNo = 0;
            int iRet = 1;
            int iSearchType = 0;
            string sErrorMsg = "";
            string sLocType = "";
            string sClassID = "";
            string sCharID = "";
            string sName = string.Empty;

            DataSet ods = new DataSet();
            DataSet Ods1 = new DataSet();

            Search.CommomSearch oSearch = new Search.CommomSearch(ref oTools);
            LevelManager.LevelTools oLeveTools = new LevelManager.LevelTools(ref oTools);

            oTools.Msg("Reading Searches");
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                sName = cboSearches.Text.ToString().Trim();
                // An empty selection just clears the criteria.
                if (sName.Equals(""))
                {
                    ClearUI();
                    oTools.Msg();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // Setting the search type
                iSearchType = sName[sName.Length - 1].ToString().Equals("M") ? 0 : 1;
                sName = sName.Substring(0, sName.Length - 2).ToString().Trim();


                // This overload looks the search up by name, type and search type 3, filling ods
                // with basic values and Ods1 with custom property values.
                iRet = oSearch.Open_SaveSearch(sName, iSearchType,
                                                          3, ref ods, ref Ods1,
                                                          ref sErrorMsg);

                if (iRet == -1)
                {
                    oTools.Msg();
                    Cursor.Current = Cursors.Default;
                    return;
                }
                if (iRet > 0)
                {
                    // The form is cleared when no basic rows came back, or when the form currently
                    // holds custom property rows.
                    if ((ods == null || ods.Tables.Count <= 0 || ods.Tables[0].Rows.Count <= 0) || (oDsCustomProperties != null && oDsCustomProperties.Tables.Count > 0 && oDsCustomProperties.Tables[0].Rows.Count > 0))
                    {
                        ClearUI();
                    }

                    foreach (DataRow dr in oDsLocal.Tables[0].Rows)
                    {
                        foreach (DataRow drr in ods.Tables[0].Rows)
                        {
                            if (dr["FIELD"].ToString().Trim().ToUpper().Equals(drr["SEARCH_LOCATION"].ToString().Trim().ToUpper()))
                            {
                                // GENO_KEY is saved as a number and is turned back into display
                                // text here; on success, VALUE, sGenealogyString and iGeno are all
                                // updated. If the lookup fails, VALUE keeps its previous text. A
                                // non-numeric saved value throws into the outer catch and stops
                                // the rest of the load.
                                if (dr["FIELD"].ToString().Trim().ToUpper().Equals("GENO_KEY"))
                                {
                                    if (oLeveTools.Get_Genealogy_String(Enumerators.Objects.Part, Convert.ToInt32(drr["SEARCH_VALUE"].ToString()), ref sGenealogyString, ref sErrorMsg) == 1)
                                    {
                                        dr["VALUE"] = sGenealogyString;
                                        iGeno = Convert.ToInt32(drr["SEARCH_VALUE"].ToString());
                                    }
                                }
                                else
                                    dr["VALUE"] = drr["SEARCH_VALUE"].ToString();
                            }
                        }
                    }

                    // Marks the loaded values as unchanged, as in the open branch of
                    // ShowOpenSaveSearch.
                    oDsLocal.AcceptChanges();

                    foreach (DataRow dr in oDsLocal.Tables[0].Rows)
                    {
                        // A non-blank BOM_USAGE is resolved to its BOM_USAGE_ID, passing the text
                        // through oTools.CompileSQL; the id is kept in iBOMUsageId and the custom
                        // property list is reloaded with argument 502. The first result row is
                        // read directly, so a usage not found throws into the outer catch.
                        if (dr["FIELD"].ToString().Trim().ToUpper().Equals("BOM_USAGE"))
                        {
                            if (!dr["VALUE"].ToString().Trim().Equals(""))
                            {
                                CEnum.ReturnCodes eRetCode = CEnum.ReturnCodes.UNKNOWNERROR;
                                DataSet WBizDS = new DataSet();
                                string[] sSearch = new string[1];
                                sSearch[0] = "*,SELECT BOM_USAGE_ID FROM BOM_USAGE_MASTER WHERE BOM_USAGE =N'" + oTools.CompileSQL(dr["VALUE"].ToString().Trim()) + "'";
                                eRetCode = CAccessGateway.GetData(sSearch, ref WBizDS, ref sErrorMsg);
                                if (eRetCode == CEnum.ReturnCodes.SUCCESS)
                                {
                                    iBOMUsageId = Convert.ToInt32(WBizDS.Tables[0].Rows[0]["BOM_USAGE_ID"].ToString());
                                    ShowCustomPropertyList(iBOMUsageId, 502);
                                }
                            }
                        }
                    }

                    //Custom properties search values
                    if ((Ods1.Tables[0].Rows.Count > 0) && oDsCustomProperties != null && oDsCustomProperties.Tables.Count > 0 && (oDsCustomProperties.Tables[0].Rows.Count > 0))
                    {
                        foreach (DataRow drr in oDsCustomProperties.Tables[0].Rows)
                        {
                            foreach (DataRow drr1 in Ods1.Tables[0].Rows)
                            {
                                iLocSeqNo = drr1["SEARCH_LOCATION"].ToString().IndexOf("-");
                                sCharID = drr1["SEARCH_LOCATION"].ToString().Substring(0, iLocSeqNo);
                                sClassID = drr1["SEARCH_LOCATION"].ToString().Substring(iLocSeqNo + 1);

                                if ((Convert.ToInt32(drr["CHAR_ID"].ToString()) == Convert.ToInt32(sCharID)) && (Convert.ToInt32(drr["CLASS_ID"].ToString()) == Convert.ToInt32(sClassID)))
                                {
                                    drr["CHAR_VALUE"] = drr1["SEARCH_VALUE"].ToString();
                                }
                                else continue;
                            }
                        }

                    }
                    // FILE_ID is read from the first basic row; TryParse leaves 0 when it is blank
                    // or not numeric, which means no layout. With no basic rows, this index throws
                    // into the outer catch and the layout is left as it was.
                    int iViewFileID = 0;
                    Int32.TryParse(ods.Tables[0].Rows[0]["FILE_ID"].ToString(), out iViewFileID);
                    if (iViewFileID > 0)
                    {
                        //Copy the xml file to applicationdirectories
                        string sFileToOpen = Application.StartupPath + "\\CurrentSearchGridView.XML";
                        if (System.IO.File.Exists(sFileToOpen))
                            System.IO.File.SetAttributes(sFileToOpen, System.IO.FileAttributes.Normal);
                        Utilities.DocumentTools DocTools = new Utilities.DocumentTools(ref oTools);
                        int fileStatus = DocTools.Copy_File(iViewFileID, ref sFileToOpen, ref sErrorMsg);
                        // A failed copy shows the message and resets the status, but the grids are
                        // still refreshed below.
                        if (fileStatus != 1)
                        {
                            MessageBox.Show(sErrorMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            oTools.Msg();
                            Cursor.Current = Cursors.Default;
                        }
                        else
                        {

                            // The layout is applied only when the file exists after the copy, and
                            // IViewFileID is kept so that saving the search again passes the same
                            // layout id.
                            if (File.Exists(sFileToOpen))
                            {
                                gridViewSR.RestoreLayoutFromXml(sFileToOpen);
                                IViewFileID = iViewFileID;
                            }
                        }
                    }
                    else
                    {

                        // With no layout file, the custom-view check box is unchecked. sErrorMsg
                        // is shared with the earlier calls in this method, so any text they left
                        // in it is also shown by the finally block.
                        int iresult = 1;
                        try
                        {
                            chkShowCustomView.Checked = false;
                        }
                        catch (System.Exception errs)
                        {
                            sErrorMsg = errs.Message;
                            try
                            {
                                oTools.ErrorLog(errs.ToString(), errs.Message, "tsDefaultView_Click ", this.Name, " Document");
                            }
                            catch { }
                        }
                        finally
                        {
                            if (sErrorMsg != string.Empty)
                            {
                                MessageBox.Show(sErrorMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                    }
                }
            }
            catch { }
            // Both grids are refreshed after every load, including one ended by a swallowed
            // exception.
            grdBOM.RefreshDataSource();
            grdBOM.Refresh();

            grdCP.RefreshDataSource();
            grdCP.Refresh();

            oTools.Msg();
            Cursor.Current = Cursors.Default;
        }

        #endregion

        #region Search Result Grid Context menu Events

        /// <summary>
        /// Opens the BOM of the single selected search result. BOM_ID and BOM_CATEGORY_ID are
        /// parsed with TryParse, so unparseable values become 0; a BOM id below 1 does nothing. The
        /// genealogy key of the BOM's category is looked up first, and the details open only if
        /// that lookup succeeds, with -1 as the last argument.
        /// </summary>
        private void tsmViewBOM_Click(object sender, EventArgs e)
        {
            int iBOMID = -1;
            int iGenoKey = 0;
            int iBOMCategoryId = 0;
            
            try
            {
                DevExpress.XtraGrid.Views.Grid.GridView gridView = (DevExpress.XtraGrid.Views.Grid.GridView)grdSR.FocusedView;
                if (gridView.SelectedRowsCount != 1)//multiselct in not applicable here
                    return;
                DataRow dr = gridView.GetDataRow(gridView.GetSelectedRows()[0]);
                if (dr == null)
                    return;

                Int32.TryParse(dr["BOM_ID"].ToString(), out iBOMID);
                Int32.TryParse(dr["BOM_CATEGORY_ID"].ToString(), out iBOMCategoryId);
                if (iBOMID < 1)
                    return;
                if (iBOMID > 0)
                {
                    CBom oBomObj = new CBom();

                    if (oBomObj.GetBOMCategoryGenoKey(ref iGenoKey, (CEnum.BOMCategory)iBOMCategoryId, ref sErr) == CEnum.ReturnCodes.SUCCESS)
                    {
                        oTools.ShowBOMDetails(iBOMCategoryId, iGenoKey, iBOMID,-1);

                    }
                }
            }
            catch { }            
        }

        /// <summary>
        /// Opens the part details of the single selected result; it needs both a positive PART_ID
        /// and a non-empty PART_NO. Exceptions from ShowPartDetails, including its failed plant
        /// lookup, are swallowed here.
        /// </summary>
        private void tsmPartProperties_Click(object sender, EventArgs e)
        {
            int iPartID = 0;
            string sPartNo=string.Empty;
            try
            {
                DevExpress.XtraGrid.Views.Grid.GridView gridView = (DevExpress.XtraGrid.Views.Grid.GridView)grdSR.FocusedView;
                if (gridView.SelectedRowsCount != 1)//multiselct in not applicable here
                    return;
                DataRow dr = gridView.GetDataRow(gridView.GetSelectedRows()[0]);
                if (dr == null)
                    return;

                Int32.TryParse(dr["PART_ID"].ToString(), out iPartID);
                sPartNo=dr["PART_NO"].ToString();
                if (iPartID > 0 && sPartNo != string.Empty)
                {
                    ShowPartDetails(sPartNo, iPartID);
                }
                else return;                
            }
            catch { }           
        }
        /// <summary>
        /// Like tsmViewBOM_Click, but iGenoKey is not looked up and stays 0, and the details open
        /// on the PROPERTIES tab.
        /// </summary>
        private void tsmBOMProperties_Click(object sender, EventArgs e)
        {
            int iBOMID = -1;
            int iGenoKey = 0;
            int iBOMCategoryId = 0;            
            try
            {
                DevExpress.XtraGrid.Views.Grid.GridView gridView = (DevExpress.XtraGrid.Views.Grid.GridView)grdSR.FocusedView;
                if (gridView.SelectedRowsCount != 1)//multiselct in not applicable here
                    return;
                DataRow dr = gridView.GetDataRow(gridView.GetSelectedRows()[0]);
                if (dr == null)
                    return;

                Int32.TryParse(dr["BOM_ID"].ToString(), out iBOMID);
                Int32.TryParse(dr["BOM_CATEGORY_ID"].ToString(), out iBOMCategoryId);
                if (iBOMID < 1)
                    return;
                if (iBOMID > 0)
                {
                    if (iBOMID > 0)
                    {
                        oTools.ShowBOMDetails(iBOMCategoryId, iGenoKey, iBOMID, Convert.ToInt32(Enumerators.BOM_DISPLAY_TABS.PROPERTIES));
                    }
                }
            }
            catch { }            
        }
        #endregion
        #region ShowPartDetails
        /// <summary>
        /// Finds the part's plant in PLANT_OBJECTS and opens the part details form modally. A
        /// failed query throws with its message for the caller to handle; when no row matches,
        /// PlantID stays -1; otherwise the first column of the first row is used.
        /// </summary>
        private void ShowPartDetails(string sPartNo, int iPartID)
        {
            string[] sSQlSmnt = new string[1];
            string sErrorMessage = string.Empty;
            int iPlantID = -1;
            DataSet dsTemp = new DataSet();
            sSQlSmnt[0] = "*, select PLANT_ID from PLANT_OBJECTS where OBJECT_ID =" + iPartID + " and OBJECT_TYPE = 2 and OPERATION_TYPE = 0";
            iRet = oTools.GetData(oTools.Native, sSQlSmnt, ref dsTemp, ref sErrorMessage);
            if (iRet != 1)
            {
                throw new Exception(sErrorMessage);
            }
            if (dsTemp != null && dsTemp.Tables.Count > 0 && dsTemp.Tables[0].Rows.Count > 0)
            {
                Int32.TryParse(dsTemp.Tables[0].Rows[0][0].ToString(), out iPlantID);
            }
            PartMaster.frmPartDetails fpartdetails = new PartMaster.frmPartDetails(iPartID, ref oTools);
            fpartdetails.Text = "Part-" + sPartNo;
            fpartdetails.StartPosition = FormStartPosition.CenterScreen;
            fpartdetails.ShowInTaskbar = false;
            fpartdetails.PlantID = iPlantID;
            fpartdetails.ShowDialog();
        }
        #endregion
        #region Tool Strip Buttons

        /// <summary>
        /// Shows help through oTools.
        /// </summary>
        private void tsbHelp_Click(object sender, EventArgs e)
        {
            oTools.ShowHelp_Event();
            
        }                

        #endregion

        #region Search logic
        /// <summary>
        /// Fills the ORDER_NO criterion from the order picker. It does nothing when an order number
        /// was already supplied to the form (sOrderNumber_Supplied non-blank), when a button other
        /// than the first is pressed, or when the row is not ORDER_NO.
        /// </summary>
        private void RIBEOrderno_ButtonClick_1(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            int iRet = -1;
            string sErr = "";
            try
            {
                if (!sOrderNumber_Supplied.Trim().Equals(""))
                {
                    return;
                }
                if (e.Button.Index == 0)
                {

                    DataRow drTemp = this.gridView1.GetDataRow(Convert.ToInt32(e.Button.Tag.ToString()));
                    if (!drTemp["FIELD"].ToString().Equals("ORDER_NO"))
                        return;

                    Search.CommomSearch frmSearch = new Search.CommomSearch(ref oTools);

                    // Get_Order fills the form field oDsSearch; a failure shows its message. A
                    // null, table-less or empty result is treated as a cancel.
                    iRet = frmSearch.Get_Order(ref oDsSearch, false, ref sErr, "",false);
                    if (iRet != 1)
                    {
                        MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (oDsSearch == null)
                        return;

                    if (oDsSearch.Tables.Count == 0)
                        return;

                    if (oDsSearch.Tables[0].Rows.Count == 0)
                        return;

                    // The first order found is written to the row, the active editor and
                    // sOrderNo1, and its ORDER_ID goes to iProjId, which becomes 0 if it is not
                    // numeric.
                    drTemp["VALUE"] = oDsSearch.Tables[0].Rows[0]["ORDER_NO"].ToString().Trim();
                    grdBOM.MainView.ActiveEditor.Text = oDsSearch.Tables[0].Rows[0]["ORDER_NO"].ToString().Trim();
                    sOrderNo1 = oDsSearch.Tables[0].Rows[0]["ORDER_NO"].ToString().Trim();
                    Int32.TryParse(oDsSearch.Tables[0].Rows[0]["ORDER_ID"].ToString(), out iProjId);
                    grdBOM.MainView.RefreshData();


                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, " ", this.Name, " Document");
                }
                catch { }
            }
        }

        /// <summary>
        /// Enter in the order editor runs SearchNewBOM.
        /// </summary>
        private void RIBEOrderno_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SearchNewBOM();
            }
        }

        /// <summary>
        /// Builds the list of BOM ids from coDs, read right after SelectBOM, and opens the
        /// comparison dialog with them. With no rows, message M_2777 is shown instead. A
        /// non-numeric BOM_ID, or a null coDs, ends in the catch, which shows the exception text.
        /// </summary>
        private void tsbtnCompare_Click(object sender, EventArgs e)
        {
            List<int> LstBOM_ids = new List<int>();
            DataSet dtTempbom = new DataSet();
            try
            {
                SelectBOM();
                dtTempbom = coDs.Copy();
                if (coDs.Tables.Count != 0 && coDs.Tables[0].Rows.Count != 0)
                {
                    foreach (DataRow dr in dtTempbom.Tables[0].Rows)
                    {
                        LstBOM_ids.Add(Convert.ToInt32(dr["BOM_ID"].ToString()));
                    }
                    frmBOMComparison oBomCompDisplay = new frmBOMComparison(ref oTools);

                    oBomCompDisplay.BOM_id = LstBOM_ids.ToArray();
                    oBomCompDisplay.ShowDialog();
                }
                else
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_2777"), oTools.ApplicationName, MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
            }
        }
        #endregion
       
        #region Personal Folder
        /// <summary>
        /// Loads the current login's personal folders with OBJECT_TYPE 8 into oDsPersonalFolder and
        /// lists their names in RITEComboPersonalFolder in the same order, so list index i matches
        /// table row i. An empty entry is appended after the names. A failed query shows its
        /// message; an exception is only logged.
        /// </summary>
        private void FillPersonalFolders()
        {
            int iResult = -1;
            string sError = string.Empty;
            string[] ssql = new string[1];
            this.RITEComboPersonalFolder.Items.Clear();
            try
            {
                ssql[0] = "*,SELECT FOLDER_ID,FOLDER_NAME, RULE_INTERNAL AS RULE_DESC FROM PERSONAL_FOLDER EF  WHERE  \r\n                             CREATED_USER_ID=DBO.FNGETUSERID(N'" + oTools.CompileSQL(oTools.LoginName) + "') AND OBJECT_TYPE = 8 ";
                iResult = oTools.GetData(oTools.Native, ssql, ref this.oDsPersonalFolder, ref sError);
                if (iResult != 1)
                {
                    MessageBox.Show(sError, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                for (int i = 0; i < this.oDsPersonalFolder.Tables[0].Rows.Count; i++)
                {
                    this.RITEComboPersonalFolder.Items.Add(this.oDsPersonalFolder.Tables[0].Rows[i]["FOLDER_NAME"]);
                }
                this.RITEComboPersonalFolder.Items.Add("");
            }
            catch (Exception err)
            {
                try
                {
                    oTools.ErrorLog(err.Message, " ", "FillPersonalFolders()", this.Name, "BOM");
                }
                catch { }
            }
        }
        /// <summary>
        /// Appends a WHERE clause to sWhere for a personal folder, joining its rule text with the
        /// BOM ids listed for the folder. Enumerators.ViewDomain.Bom.ToString() yields "Bom", so
        /// ids 4 and 7 with rule "X" add " WHERE  ( X OR Bom_ID IN (4,7))". Returns 1 on success
        /// and -1 on an exception, with rsErr set.
        /// </summary>
        private int GetPersonalFolderRules(
                                            string sRuleDesc,                                            
                                            int iPersonalFolderId, ref string sWhere, ref string rsErr
                                            )
        {

            int iRetVal = -1;
            string sId = string.Empty;
            string sType = string.Empty;
            string sOperator = string.Empty;
            string[] sSqlStmt = new string[1];
            DataSet oDs = new DataSet();
            try
            {
                sSqlStmt[0] = "*,SELECT OBJECT_ID,FOLDER_TYPE from "
                                + " EXPLORER_PF_SEND_TO where FOLDER_ID=" + iPersonalFolderId;
                // If the id query fails, sId stays empty and the clause is built from the rule
                // text alone; the method still returns 1.
                if (oTools.GetData(oTools.Native, sSqlStmt, ref oDs, ref rsErr) > 0)
                {
                    if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i < oDs.Tables[0].Rows.Count; i++)
                        {

                            // Each id is followed by a comma, and the last comma is removed below:
                            // 4 and 7 give "4,7".
                            sId = sId + oDs.Tables[0].Rows[i]["OBJECT_ID"].ToString() + ",";

                        }
                        if (sId.Length > 0)
                            sId = sId.Substring(0, sId.Length - 1);
                    }
                }
                string sAdditonalCond = string.Empty;
                // The four branches cover every combination of empty and non-empty sId and
                // sRuleDesc, so sOperator is always set and " WHERE " is always appended; sWhere
                // passed in must not already contain a WHERE. With neither ids nor rule, a fixed
                // condition on the id column is used. A null sRuleDesc throws and returns -1.
                if (sId.Length > 0 && sRuleDesc.Length > 0)
                {
                    sAdditonalCond= " OR " + Enumerators.ViewDomain.Bom.ToString() + "_ID IN (" + sId + ")";
                    sOperator = " ( " + sRuleDesc + sAdditonalCond + ")";
                }
                if (sId.Length > 0 && sRuleDesc.Length == 0)
                {
                    sOperator = " ( " + Enumerators.ViewDomain.Bom.ToString() + "_ID IN (" + sId + "))";
                }
                if (sId.Length == 0 && sRuleDesc.Length > 0)
                {
                    sOperator = " ( " + sRuleDesc + ")";
                }
                if (sId.Length == 0 && sRuleDesc.Length == 0)
                {
                    sOperator = " (" + Enumerators.ViewDomain.Bom.ToString () + "_ID =-999)";
                }
                if (sOperator != string.Empty)
                {
                    sWhere = sWhere + " WHERE " + sOperator;
                }
                iRetVal = 1;
            }
            catch (Exception errMsg)
            {
                try
                {
                    oTools.ErrorLog(errMsg.ToString(), errMsg.Message, "GetPersonalFolderRules",
                                 this.Name, "Bom");
                }
                catch { }
                rsErr = errMsg.Message;
            }            
            return iRetVal;

        }

        #endregion
        /// <summary>
        /// Lets the user pick a personal folder of type 8 and shows it in the active editor. An
        /// empty folder list shows M_4022 and stops. A failed list load throws and is only logged,
        /// so the code after the dialog runs only when the load succeeded.
        /// </summary>
        private void RITEBtnEditPersonalFolder_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            DataSet vdsFolderList = new DataSet();
            int iRet = -1;
            string sErrorMessage = string.Empty;
            try
            {

                Utilities.frmPersonalFolderList frmSelFolder = new Utilities.frmPersonalFolderList(ref oTools);
                frmSelFolder.getFolderType = 8;
                iRet = frmSelFolder.GetPFolderList(ref vdsFolderList, ref sErrorMessage);
                if (iRet == 1)
                {
                    if (vdsFolderList == null || vdsFolderList.Tables.Count < 1 || vdsFolderList.Tables[0].Rows.Count < 1)
                    {
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_4022"), oTools.ApplicationName,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    frmSelFolder.bPersonalFolderButton = true;
                    frmSelFolder.ShowDialog();
                }

                else
                    throw new Exception (sErrorMessage);

                // Only a non-empty parent folder name updates the editor text, sDocPersonalFolder
                // and iPersonalFolderId; otherwise the previous choice is kept.
                if (frmSelFolder.sParentFolderName.Length > 0)
                {                   

                    grdBOM.MainView.ActiveEditor.Text = "Smart Folders---- >" + frmSelFolder.sParentFolderName;
                    sDocPersonalFolder = frmSelFolder.sFolderName;
                    iPersonalFolderId = frmSelFolder.iFolderID;
                }
                
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "RITEBtnEditPersonalFolder_ButtonClick", this.Name, "Document");
                }
                catch { }
            }
        }

        /// <summary>
        /// Releases the designer components when disposing explicitly, then lets the base Form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
       
    }
}
