/*
 * Runs the find panel, document linking and several navigation and tree events of the BOM explorer
 * form. Ctrl+F or the Find link opens the find panel and lists the visible tree columns. Each Find
 * or Previous click then filters oDsBomDtl with DataTable.Select, keeps the matches in
 * oDsPartSearch, steps through them and selects the tree node with the matching SL_NO. The cached
 * matches and the position are kept in form fields (sPrevSearchWord, sPrevSearchKey,
 * iSearchCurrentRow, iSearchRowCount), so a new query runs only when the word or the column
 * changes. The refer and link menu items go through DocumentAdd, which handles several selected
 * parts at once and hands a single selection to DocumentAddSingle; after a completed link, each
 * affected part goes to ReleasePartOnReleasedDocAdd.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraNavBar;
using DevExpress.XtraEditors.Repository;

using Shared;
using WSecurity;
using WMstLogics;
using WBizLogics;
using Utilities;
using Workflow;
using PartMaster;
using System.Data.SqlClient;
using WMsg;
namespace BOM
{
    public partial class frmBOMExplorer : Form
	{
        #region CreateSolidEdgeViewTable
        /// <summary>
        /// Adds two empty, typed tables to the caller's DataSet: SOURCE_DATA with per-document ids,
        /// revisions, source file, mode and sheet size, and CREATION_DATA with the main document
        /// id, revision and mode. Returns the integer value of CEnum.ReturnCodes.SUCCESS, or -1
        /// after showing and logging the error. Calling it twice on the same DataSet fails, because
        /// DataTableCollection.Add throws on a duplicate table name.
        /// </summary>
        private int CreateSolidEdgeViewTable(ref DataSet rDsDocDetails)
        {
            try
            {
                DataTable dt = rDsDocDetails.Tables.Add("SOURCE_DATA");
                dt.Columns.Add("IDOC_ID", Type.GetType("System.Int32"));
                dt.Columns.Add("IORDER_ID", Type.GetType("System.Int32"));
                dt.Columns.Add("IREV_NO", Type.GetType("System.Int32"));
                dt.Columns.Add("SOURCE_FILE", Type.GetType("System.String"));
                dt.Columns.Add("GENOKEY", Type.GetType("System.Int32"));
                dt.Columns.Add("MODE", Type.GetType("System.Int32"));
                dt.Columns.Add("USER_REV_NO", Type.GetType("System.String"));
                dt.Columns.Add("IREV_ID", Type.GetType("System.Int32"));
                dt.Columns.Add("SHEET_SIZE", Type.GetType("System.String"));

                DataTable dt2 = rDsDocDetails.Tables.Add("CREATION_DATA");
                dt2.Columns.Add("MAIN_IDOC_ID", Type.GetType("System.Int32"));
                dt2.Columns.Add("MAIN_IREV_NO", Type.GetType("System.Int32"));
                dt2.Columns.Add("MODE", Type.GetType("System.Int32"));

                rDsDocDetails.AcceptChanges();
                return (int)CEnum.ReturnCodes.SUCCESS;
            }
            catch (System.Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Logging has its own try, so a failure while writing the log cannot escape the
                // handler; the -1 return still happens.
                try { oTools.ErrorLog(Ex.ToString(), Ex.Message, " ", this.Name, " Document"); }
                catch { }
                return -1;
            }

        }
        #endregion

        /// <summary>
        /// For a node that has no child nodes yet, marks it as expandable when its row names a
        /// child BOM (non-empty CHILD_BOM_ID) and HAS_CHILDREN is "1". The tree can then draw an
        /// expand button before any children are added. A null cell value makes ToString throw;
        /// that and any other error is only logged, never shown.
        /// </summary>
        private void xtlBOM_NodeChanged(object sender, NodeChangedEventArgs e)
        {
            try
            {
                if (e.Node.Nodes.Count == 0)
                {
                    if (!e.Node.GetValue("CHILD_BOM_ID").ToString().Equals(string.Empty) && e.Node.GetValue("HAS_CHILDREN").ToString().Equals("1"))
                    {
                        e.Node.HasChildren = true;
                    }
                }
            }
            catch (System.Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "xtlBOM_NodeChanged", this.Name, "BOM");
                }
                catch
                {
                }
            }
            finally
            { }
        }

        private void nbiBOMProperties_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // On any failure the user sees the fixed message M_1253 rather than the exception
                // text, which goes only to the error log.
                ShowBOMDetails();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(MsgManager.GetMessage("M_1253"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }

        #region Search
        /// <summary>
        /// Prepares the find panel. It reloads the look-for combo through CommomSearch for the BOM
        /// module, empties the column list and the search text, and stores the first selected
        /// node's Id (0 when nothing is selected) as both the current and the start position.
        /// sPrevSearchWord, sPrevSearchKey and oDsPartSearch are left as they are, so searching
        /// again for the same word in the same column continues from the previous position. Errors
        /// are swallowed.
        /// </summary>
        private void ActivatePartSearch()
        {
            try
            {
                Search.CommomSearch oSearch = new Search.CommomSearch(ref oTools);
                oSearch.FillSearchCombo(tsmFindText, Search.CommomSearch.SearhModule.BOM);

                tsmFindCriteria.Items.Clear();
                tsmFindText.Text = "";

                iSearchCurrentId = 0;
                if (xtlBOM.Selection.Count > 0)
                    iSearchCurrentId = xtlBOM.Selection[0].Id;
                iSearchItemsFound = 0;
                iSearchStartId = iSearchCurrentId;

                // fill the BOM columns in serach dropdown
                if (iActiveView == 0)
                {
                    foreach (TreeListColumn oColumn in xtlBOM.Columns)
                    {
                        // Hidden columns (VisibleIndex -1) and columns with a blank caption are
                        // skipped. Each entry is the caption, then the padding from
                        // oTools.GetString(" ", 1000), then the field name. SearchPartInTree reads
                        // the field name back as the trimmed text from character 850 onward, so
                        // there must be nothing but blanks between position 850 and the field
                        // name.
                        if (oColumn.VisibleIndex == -1 || oColumn.Caption.ToString().Trim().Length == 0)
                            continue;
                        else
                            tsmFindCriteria.Items.Add(oColumn.Caption + oTools.GetString(" ", 1000) + oColumn.FieldName);
                    }
                }
                // The panel is shown last, so it stays hidden if any step above throws.
                pnlPartFind.Visible = true;
            }
            catch { }
        }

        private void tsmFindClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Only hides the panel; the cached results and the position are kept.
                pnlPartFind.Visible = false;
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }

        private void frmBOMExplorer_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Ctrl+F opens the find panel, the same as the Find link in the navigation bar.
                if (e.Control && e.KeyCode == Keys.F)
                {
                    ActivatePartSearch();
                }
            }
            catch { }
        }

        private void tsmFind_Click(object sender, EventArgs e)
        {
            try
            {
                // Find Next stores the direction in the eSearchType field and searches the tree;
                // other views do nothing. The wait cursor is reset on both the normal and the
                // error path.
                Cursor.Current = Cursors.WaitCursor;
                eSearchType = SearchType.Next;

                //if tree view
                if (iActiveView == 0)
                {
                    SearchPartInTree(eSearchType);
                }
                Cursor.Current = Cursors.Default;
            }
            catch
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void tsmFindPrevious_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Same flow as tsmFind_Click, with SearchType.Previous; SearchPartInTree shows how
                // the position wraps.
                eSearchType = SearchType.Previous;

                //if tree view
                if (iActiveView == 0)
                {
                    SearchPartInTree(eSearchType);
                }
                Cursor.Current = Cursors.Default;
            }
            catch
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Turns a search word that contains % into a DataTable.Select filter on sFieldName. An
        /// ADO.NET expression LIKE allows a wildcard only at the start or end of a pattern, so the
        /// word is split at each % and each piece becomes its own LIKE test, joined with AND. The
        /// first piece is anchored at the start of the value unless the word begins with %; later
        /// pieces may appear anywhere. Example: AB%CD on PART_NO gives PART_NO LIKE 'AB%' AND
        /// PART_NO LIKE '%CD%', which matches ABXCD and also ABXCDY. Returns false with sErr set on
        /// failure.
        /// </summary>
        private bool SearchingSpecialCharacter(string sSearchString, string sFieldName, ref DataRow[] oDrsSelect, ref string sErr)
        {
            string[] SearchStringArray = null;
            string sWhereClause = string.Empty;
            string sSearchWord = string.Empty;
            try
            {
                // RemoveEmptyEntries drops the empty pieces made by leading, trailing or repeated
                // % signs. A word made only of % signs therefore yields no pieces and goes to the
                // fallback at the end.
                SearchStringArray = sSearchString.ToString().Split(new char[] { '%' }, StringSplitOptions.RemoveEmptyEntries);
                for (int iArr = 0; iArr <= SearchStringArray.Length - 1; iArr++)
                {
                    // Each piece passes through oTools.CompileSQL before it is placed between
                    // quotes in the filter.
                    sSearchWord = oTools.CompileSQL(SearchStringArray[iArr].ToString()).Trim();
                    if (SearchStringArray[iArr] != null && SearchStringArray[iArr].ToString() != string.Empty)
                    {
                        if (iArr == 0)
                        {
                            // The test looks at the whole search string, because the split has
                            // already removed the leading % from the piece.
                            if (sSearchString.ToString().Trim().Substring(0, 1) == "%") // if first character is % need to check like containing
                            {
                                sWhereClause = sWhereClause + " " + sFieldName + " LIKE '%" + sSearchWord + "%' AND";
                            }
                            else
                            {
                                sWhereClause = sWhereClause + " " + sFieldName + " LIKE '" + sSearchWord + "%' AND";
                            }
                        }
                        else
                        {
                            sWhereClause = sWhereClause + " " + sFieldName + "  LIKE '%" + sSearchWord + "%' AND";
                        }
                    }
                }
                if (sWhereClause != string.Empty)
                {
                    // Cuts the last three characters, the AND left after the final piece; the
                    // space before it stays and does no harm in the expression.
                    sWhereClause = sWhereClause.Substring(0, sWhereClause.Length - 3);
                    oDrsSelect = oDsBomDtl.Tables[0].Select(sWhereClause);
                }
                else
                {
                    // Reached only when the split found no pieces, for example %%; the raw word is
                    // then used as the pattern as it stands.
                    oDrsSelect = oDsBomDtl.Tables[0].Select(sFieldName + " LIKE '" + oTools.CompileSQL(sSearchString) + "'");
                }
                return true;
            }
            catch (System.Exception Ex)
            {
                sErr = MsgManager.GetMessage("M_6640");
                try
                {
                    oTools.ErrorLog(Ex.ToString(), sErr, "SearchingSpecialCharacter", this.Name, "Wbs");
                }
                catch { }
                return false;
            }
        }

        /// <summary>
        /// Runs one Find Next or Find Previous step on the BOM tree. It reads the field name from
        /// the chosen criteria entry and the trimmed, upper-cased look-for text. It rebuilds the
        /// result set only when either of them differs from the last search, then moves
        /// iSearchCurrentRow one place and selects, focuses and scrolls to the node whose SL_NO
        /// matches that result row. Every problem, including the validation messages thrown below,
        /// ends in the message box in the catch; nothing reaches the click handlers.
        /// </summary>
        private void SearchPartInTree(SearchType eSearchType)
        {
            string sErr = "";
            string sSearchWord = "";
            string sColumnCaption = "";
            DataRow[] oSelectedDataRows = null;

            try
            {
                // Returns without a message before a BOM is loaded or when the BOM has no rows.
                if (iParentBOMId <= 0 || oDsBomDtl.Tables[0].Rows.Count <= 0)
                    return;

                if (tsmFindCriteria.Text.ToString() == "")
                {
                    throw new Exception("Please specify a search criteria.");
                }
                // The field name sits after the padding added in ActivatePartSearch. Text shorter
                // than 850 characters makes Substring throw, which shows up as a message box.
                sColumnCaption = tsmFindCriteria.Text.Substring(850, tsmFindCriteria.Text.Length - 850).Trim();
                if (tsmFindText.Text.ToString() == "")
                {
                    throw new Exception("Please specify Look for");
                }
                sSearchWord = tsmFindText.Text.Trim().ToUpper();

                TreeListNode oNode = null;
                Search.CommomSearch oSearch = new Search.CommomSearch(ref oTools);
                oSearch.SaveSearchCombo(tsmFindText, Search.CommomSearch.SearhModule.BOM);

                xtlBOM.Selection.Clear();

                #region Search
                // The result set is rebuilt only for a new word or a new column; repeated clicks
                // with the same inputs just step through the rows already in oDsPartSearch.
                if (sPrevSearchWord != sSearchWord || sPrevSearchKey != sColumnCaption)
                {
                    iSearchCurrentRow = -1;
                    if (oDsPartSearch == null || oDsPartSearch.Tables.Count == 0)
                    {
                        // oDsPartSearch starts as an empty copy of the oDsBomDtl schema and is
                        // emptied on later rebuilds, so imported rows keep the same columns, SL_NO
                        // among them.
                        oDsPartSearch = oDsBomDtl.Clone();
                    }
                    else
                    {
                        oDsPartSearch.Tables[0].Rows.Clear();
                    }

                    // The column's data type picks the filter: strings use LIKE, every other type
                    // uses an equality test. An unknown field name makes Columns[...] return null,
                    // and the search ends in a message box.
                    switch (oDsBomDtl.Tables[0].Columns[sColumnCaption].DataType.ToString())
                    {
                        case "System.String":
                            try
                            {
                                // A word without % is used as a LIKE pattern with no wildcard, so
                                // it matches only the whole value.
                                if (sSearchWord.Contains("%"))
                                {
                                    if (!SearchingSpecialCharacter(sSearchWord, sColumnCaption, ref oSelectedDataRows, ref sErr))
                                        throw new Exception(sErr);
                                }
                                else
                                {
                                    oSelectedDataRows = oDsBomDtl.Tables[0].Select(sColumnCaption + " LIKE '" + oTools.CompileSQL(sSearchWord) + "'");
                                }
                            }
                            catch (System.Exception)
                            {
                                // Clearing sPrevSearchKey makes the next click rebuild the result
                                // set rather than reuse a failed one.
                                sPrevSearchKey = "";
                                throw new Exception("Please enter a valid search criteria.");
                            }
                            break;
                        default:
                            // Non-string columns need a numeric word, which goes into the filter
                            // without quotes; a non-numeric word is reported as not found.
                            if (Shared.Tools.IsNumeric(sSearchWord))
                            {
                                oSelectedDataRows = oDsBomDtl.Tables[0].Select(sColumnCaption + " = " + sSearchWord);
                            }
                            else
                            {
                                throw new Exception("Finished searching in the BOM. The search item was not found.");
                            }
                            break;
                    }

                    if (oSelectedDataRows.Length != 0)
                    {
                        foreach (DataRow oDR in oSelectedDataRows)
                        {
                            // Rows are copied, so oDsBomDtl is not changed; iSearchRowCount keeps
                            // the number of matches for the stepping below.
                            oDsPartSearch.Tables[0].ImportRow(oDR);
                            oDsPartSearch.AcceptChanges();
                        }
                        iSearchRowCount = oSelectedDataRows.Length;
                    }
                    else
                    {
                        // With no match, the cache keys are cleared so the next click queries
                        // again.
                        iSearchCurrentRow = -1;
                        iSearchRowCount = 0;
                        sPrevSearchWord = "";
                        sPrevSearchKey = "";

                        throw new Exception("Finished searching in the BOM. The search item was not found.");

                    }
                }
                #endregion
                // Reached only once a result set exists; the exceptions above skip this and leave
                // the earlier keys in place.
                sPrevSearchWord = sSearchWord;
                sPrevSearchKey = sColumnCaption;

                // Trace with three matches: a fresh search starts at -1, so Next gives 0, 1, 2 and
                // then 3. Position 3 is out of range and is handled below by focusing the first
                // root node with nothing selected; the click after that wraps to 0. Previous from
                // -1, 0 or 3 goes to the last match, 2.
                if (eSearchType == SearchType.Next)
                {
                    if (iSearchCurrentRow < iSearchRowCount)
                    {
                        iSearchCurrentRow += 1;
                    }
                    else
                    {
                        iSearchCurrentRow = 0;
                    }
                }
                else
                {
                    if (iSearchCurrentRow > 0 && iSearchCurrentRow < iSearchRowCount)
                    {
                        iSearchCurrentRow -= 1;
                    }
                    else
                    {
                        iSearchCurrentRow = iSearchRowCount - 1;
                    }
                }

                if (iSearchCurrentRow > -1 && iSearchCurrentRow < iSearchRowCount && oDsPartSearch.Tables[0].Rows.Count > 0)
                {
                    xtlBOM.Selection.Clear();
                    // The result row is mapped to a tree node through SL_NO; if no node has that
                    // value, the step leaves nothing selected.
                    oNode = xtlBOM.FindNodeByFieldValue("SL_NO", Convert.ToInt32(oDsPartSearch.Tables[0].Rows[iSearchCurrentRow]["SL_NO"].ToString()));
                    if (oNode != null)
                    {
                        xtlBOM.SetFocusedNode(oNode);
                        oNode.Selected = true;
                        xtlBOM.MakeNodeVisible(oNode);
                    }
                }
                else
                {
                    // For an out-of-range position, focus goes back to the first root node and the
                    // selection is cleared, which ends one pass through the matches.
                    if (xtlBOM.Nodes.Count > 0)
                        xtlBOM.SetFocusedNode(xtlBOM.Nodes[0]);
                    xtlBOM.Selection.Clear();
                }
            }
            catch (System.Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void tsmFindClear_Click(object sender, EventArgs e)
        {
            ClearPartSearch();
        }

        /// <summary>
        /// Resets the panel inputs and the position bookkeeping to the current selection, then
        /// reloads the look-for combo. The cached result set, its keys and iSearchCurrentRow are
        /// not touched, so searching the same word in the same column again continues where it
        /// stopped.
        /// </summary>
        private void ClearPartSearch()
        {
            tsmFindCriteria.SelectedIndex = -1;
            tsmFindText.Text = "";
            tsmFindText.Tag = "";
            iSearchItemsFound = 0;

            iSearchCurrentId = 0;
            if (xtlBOM.Selection.Count > 0)
                iSearchCurrentId = xtlBOM.Selection[0].Id;
            iSearchStartId = iSearchCurrentId;

            Search.CommomSearch oSearch = new Search.CommomSearch(ref oTools);
            oSearch.FillSearchCombo(tsmFindText, Search.CommomSearch.SearhModule.BOM);
        }
        #endregion

        private void xtlBOM_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (xtlBOM.Selection.Count == 0)
                    return;

                // Only the first selected node counts, and only when CHILD_PART_ID is present and
                // greater than 1; other rows do nothing. A non-numeric id makes Convert.ToInt32
                // throw, which is shown and logged.
                if (xtlBOM.Selection[0]["CHILD_PART_ID"].ToString() != "" && Convert.ToInt32(xtlBOM.Selection[0]["CHILD_PART_ID"].ToString()) > 1)
                {
                    ShowPartDetails(xtlBOM.Selection[0]["PART_NO"].ToString(), Convert.ToInt32(xtlBOM.Selection[0]["CHILD_PART_ID"].ToString()));
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "BOM");
                }
                catch { }
            }

        }
        
        private void txtParentPartNo_MouseUp(object sender, MouseEventArgs e)
        {
            // Any mouse click in the parent part number box sets isValidPartNo back to false, even
            // when the text does not change.
            isValidPartNo = false;
        }

        /// <summary>
        /// Lists the parts in the given header data whose PART_STATUS equals the OBSOLETED enum
        /// value. oCBOM.DefineErrors gets oDataTable by reference and fills it from the matched
        /// rows; the list dialog opens only when that table has rows. There is no try/catch here,
        /// so any exception reaches the caller.
        /// </summary>
        private void GetObseletedItemDetails(DataSet roDsBomHdr)
        {
            DataTable oDataTable = null;
            BOMUtilities objUtilities = new BOMUtilities(ref oTools);
            string strHeader = string.Empty;

            //Check Obsoleted
            DataRow[] foundRows = roDsBomHdr.Tables[0].Select("PART_STATUS = " + Convert.ToInt32(Enumerators.Part_Status.OBSOLETED));
            if (foundRows != null && foundRows.Length != 0)
            {
                oCBOM.DefineErrors(ref oDataTable, foundRows, "Obsoleted", "Obsoleted Parts");
            }

            if (oDataTable != null && oDataTable.Rows.Count > 0)
            {
                strHeader = "The following Part No(s) are Obsolete.";
                objUtilities.ShowPartStatusUI(oDataTable, strHeader);
            }
        }

        private void txtParentPartNo_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        
        private void nbiFind_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                ActivatePartSearch();
            }
            catch { }
        }

        /// <summary>
        /// Shows the BOM report for the selected part number. It acts only when exactly one node is
        /// selected, and only when that node has no BOM_ID, already has children, or names a child
        /// BOM; otherwise it returns without a message. The finally block resets the cursor on the
        /// early returns too, and errors are only logged.
        /// </summary>
        private void nbiBOMReport_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            BOMUtilities objUtilities = new BOMUtilities(ref oTools);
            Cursor.Current = Cursors.WaitCursor;
            try
            {

                if (xtlBOM.Nodes.Count == 0)
                    return;

                if (xtlBOM.Selection.Count != 1)
                    return;
                if (xtlBOM.Selection[0] != null)
                    xtlBOM.MakeNodeVisible(xtlBOM.Selection[0]);

                if ((xtlBOM.Selection[0]["BOM_ID"].ToString() == "") || (xtlBOM.Selection[0].HasChildren) ||
                     xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString() != "")
                {
                    objUtilities.ShowBOMReport(xtlBOM.Selection[0]["PART_NO"].ToString());
                    return;
                }


            }
            catch (System.Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "nbiBOMReport_LinkClicked", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                objUtilities = null;

            }
        }

        private void cmnuirefer_Click(object sender, EventArgs e)
        {
            try
            {
                // DocumentAdd shows and logs its own errors, so this outer catch only logs what
                // escapes it.
                DocumentAdd(Enumerators.Part_Obj_Relation.REFER);
            }
            catch (System.Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "cmnuirefer_Click", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
            }
        }
        private void cmnuilink_Click(object sender, EventArgs e)
        {
            try
            {
                // The LINK relation is the only one that leads to ReleasePartOnReleasedDocAdd
                // after the dialog.
                DocumentAdd(Enumerators.Part_Obj_Relation.LINK);
            }
            catch (System.Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "cmnuilink_Click", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
            }
        }

        /// <summary>
        /// Links or refers documents to the selected BOM parts. A single selected node goes
        /// straight to DocumentAddSingle. With more than one, it loads details for every selected
        /// part with CHILD_PART_ID above 1 and calls PartTools.DocumentAdd to check them. It then
        /// takes one of four branches, chosen by iReturn, the genealogy result and each row's
        /// OBJECT_PERMISSION. Only the rows that are let through reach frmRelateObject; for LINK,
        /// each permitted row is passed to ReleasePartOnReleasedDocAdd after the dialog closes with
        /// OK.
        /// </summary>
        private void DocumentAdd(Enumerators.Part_Obj_Relation oPart_Obj_Relation)
        {
            int iReturn = -1;
            int iObjID = -1;
            int iObjGenoKey = -1;
            int iPartStatus = -1;
            int iPartIsDesignDriven = -1;
            string sGenealogyString = string.Empty;
            string sMsg = string.Empty;
            PartMaster.PartTools oPartTools = new PartMaster.PartTools(ref this.oTools);
            DataSet oDsAddedDocs = new DataSet();
            DataSet oDsRevErrors = new DataSet();
            int iDocGen = 0;
            DataSet oDsPartInfo = new DataSet();
            CPartMaster oCommonPartMstr = new CPartMaster();
            frmRelateObject frmRelateObject = null;

            string sQuery = string.Empty;
            DataSet dsValidRelationList = new DataSet();
            if (xtlBOM.Selection.Count == 0)
                return;

            try
            {
                sQuery = string.Empty;
                DataSet dsTemp = new DataSet();
                if (xtlBOM.Selection != null && xtlBOM.Selection.Count > 1)
                {
                    for (int i = 0; i < xtlBOM.Selection.Count; i++)
                    {
                        if (xtlBOM.Selection[i]["CHILD_PART_ID"].ToString() != "" && Convert.ToInt32(xtlBOM.Selection[i]["CHILD_PART_ID"].ToString()) > 1)
                        {
                            sQuery += xtlBOM.Selection[i]["CHILD_PART_ID"].ToString() + ",";
                        }
                    }
                    // Drops the trailing comma, so 12,15, becomes PM.PART_ID IN ( 12,15). If no
                    // selected node qualified, the list is empty, Substring(0, -1) throws, and the
                    // catch shows the error.
                    sQuery = " PM.PART_ID IN ( " + sQuery.Substring(0, sQuery.Length - 1) + ")";
                    {
                        if (oCommonPartMstr.GetPartDetails(ref this.oTools, ref oDsPartInfo, sQuery, ref sErr) != CEnum.ReturnCodes.SUCCESS)
                        {
                            MessageBox.Show(MsgManager.GetMessage("M_5983"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    }
                    if (!(oDsPartInfo != null && oDsPartInfo.Tables.Count != 0) || oDsPartInfo.Tables[0].Rows.Count == 0)
                    {
                        MessageBox.Show(MsgManager.GetMessage("M_5983"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        iReturn = -1;
                        return;
                    }

                    // Results come back through ref parameters: iDocGen and sGenealogyString
                    // decide the single-part fallback below, and sErr holds the message when
                    // iReturn is not 1.
                    iReturn = oPartTools.DocumentAdd(oDsPartInfo, oPart_Obj_Relation, ref iDocGen, ref sGenealogyString, ref sMsg, ref sErr);

                    // First branch: the call did not return 1 and no row has OBJECT_PERMISSION 1.
                    // With rows present, the user may open a grid of the failed parts.
                    // dsValidRelationList stays empty, so nothing more happens after this branch.
                    if (iReturn != 1 && (!(oDsPartInfo != null && oDsPartInfo.Tables.Count != 0 && oDsPartInfo.Tables[0].Rows.Count != 0) || oDsPartInfo.Tables[0].Select("OBJECT_PERMISSION =1 ").Length == 0))
                    {
                        if (oDsPartInfo.Tables[0].Rows.Count == 0)
                        {
                            MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            if (MessageBox.Show(MsgManager.GetMessage("M_1131"), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                            {
                                oDsRevErrors = oDsPartInfo.Copy();
                                // The loop reads the columns of the original while removing them
                                // from the copy, so the collection being enumerated never changes;
                                // the five kept columns then get readable captions.
                                foreach (DataColumn oDataColumn in oDsPartInfo.Tables[0].Columns)
                                {
                                    if (oDataColumn.ColumnName != "PART_ID"
                                            && oDataColumn.ColumnName != "PART_NO"
                                            && oDataColumn.ColumnName != "PART_DESC"
                                            && oDataColumn.ColumnName != "SEC_MESSAGE"
                                            && oDataColumn.ColumnName != "GENEALOGY"
                                            )
                                    {
                                        oDsRevErrors.Tables[0].Columns.Remove(oDataColumn.ColumnName);
                                        oDsRevErrors.AcceptChanges();
                                    }
                                }
                                if (oDsRevErrors.Tables[0].Columns.Contains("PART_NO"))
                                    oDsRevErrors.Tables[0].Columns["PART_NO"].Caption = "Part number";

                                if (oDsRevErrors.Tables[0].Columns.Contains("PART_DESC"))
                                    oDsRevErrors.Tables[0].Columns["PART_DESC"].Caption = "Part Descriptions ";

                                if (oDsRevErrors.Tables[0].Columns.Contains("SEC_MESSAGE"))
                                    oDsRevErrors.Tables[0].Columns["SEC_MESSAGE"].Caption = "Message";

                                if (oDsRevErrors.Tables[0].Columns.Contains("GENEALOGY"))
                                    oDsRevErrors.Tables[0].Columns["GENEALOGY"].Caption = "Genealogy";
                                frmHelpGrid oFrm = new frmHelpGrid("Some of the part validations Failed ", oDsRevErrors, "PART_ID");
                                oFrm.ShowDialog();
                            }
                        }
                    }
                    else if (iDocGen == 1 || sGenealogyString != string.Empty)
                    {
                        // Second branch: iDocGen is 1 or a genealogy string came back, so only one
                        // part can take the documents. On Yes, DocumentAddSingle repeats the whole
                        // flow for the first selected node. dsValidRelationList stays empty here.
                        if (MessageBox.Show("Failed to link documents to multiple parts. As per the organization settings document number is related to part number. Linking is possible only with the first selected part. Do you want to continue?", oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                        {
                            //as the part number is related to document number there is no need to show the RELATE OBJECT UI
                            //execute seperately to handle the linking with the first object
                            DocumentAddSingle(oPart_Obj_Relation);
                        }
                    }
                    else if (!(oDsPartInfo != null && oDsPartInfo.Tables.Count != 0 && oDsPartInfo.Tables[0].Rows.Count != 0) || oDsPartInfo.Tables[0].Select("OBJECT_PERMISSION =0").Length != 0)
                    {
                        // Third branch: some rows have OBJECT_PERMISSION 0. Those rows are shown
                        // in frmMessageDetails, and the method stops unless it returns "OK";
                        // otherwise only rows with OBJECT_PERMISSION 1 go on.
                        oDsRevErrors = new DataSet();
                        // Merging a row array into an empty DataSet creates the table there from
                        // the rows' schema.
                        oDsRevErrors.Merge(oDsPartInfo.Tables[0].Select("OBJECT_PERMISSION =0"));

                        frmMessageDetails oFrmMsg = new frmMessageDetails(MessageBoxIcon.Question, ref oTools);
                        oFrmMsg.sShowMessage = " Warning: Failed to link/refer the documents to the Part.";
                        oFrmMsg.sDetailedMsg = "";
                        oFrmMsg.UIFrom = "PART_DOCUMENT_ADD";
                        oFrmMsg.oDsDetails = oDsRevErrors;
                        oFrmMsg.ShowDialog();

                        if (oFrmMsg.DialogResult != "OK")
                        {
                            return;
                        }
                        dsValidRelationList.Merge(oDsPartInfo.Tables[0].Select("OBJECT_PERMISSION =1"));
                    }
                    else
                    {
                        // Fourth branch: no row has OBJECT_PERMISSION 0, so the whole result is
                        // copied; the LINK loop below still filters on OBJECT_PERMISSION = 1.
                        dsValidRelationList = oDsPartInfo.Copy();
                    }

                    if (dsValidRelationList != null && dsValidRelationList.Tables.Count > 0 && dsValidRelationList.Tables[0].Rows.Count > 0)
                    {
                        string strPartIDs = string.Empty;
                        string strGenoKey = string.Empty;
                        string[] strQuery = new string[1];
                        DataSet dsPartGenoKeys = new DataSet();
                        foreach (DataRow drPart in dsValidRelationList.Tables[0].Rows)
                        {
                            if (strPartIDs != string.Empty)
                            {
                                strPartIDs += ",";
                            }
                            strPartIDs += drPart["PART_ID"].ToString();
                        }
                        // Looks up the distinct genealogy strings already linked to these parts.
                        // The dialog gets one as its default only when exactly one row comes back,
                        // otherwise an empty string. The GetData return code is not checked; only
                        // the row count matters.
                        strQuery[0] = "*, SELECT DISTINCT LINKED_GENO_KEY,GENEALOGY_STRING FROM DP_OBJECT_LINK_GENO DOLG INNER JOIN GENEALOGY G ON DOLG.LINKED_GENO_KEY = G.GENO_KEY WHERE OBJECT_ID IN (" + strPartIDs + ")";
                        iReturn = oTools.GetData(oTools.Native, strQuery, ref dsPartGenoKeys, ref sErr);
                        if (dsPartGenoKeys != null && dsPartGenoKeys.Tables.Count>0 && dsPartGenoKeys.Tables[0].Rows.Count==1)
                        {
                            strGenoKey = dsPartGenoKeys.Tables[0].Rows[0]["GENEALOGY_STRING"].ToString();
                        }

                        // The dialog is built from the rows let through above, but its oDsPartInfo
                        // gets every fetched row, including rows without permission.
                        frmRelateObject = new frmRelateObject(ref this.oTools, ref dsValidRelationList, oPart_Obj_Relation, ref oDsAddedDocs);
                        frmRelateObject.StartPosition = FormStartPosition.CenterScreen;

                        if (iDocGen == 1)
                        {
                            MessageBox.Show(MsgManager.GetMessage("M_460"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        frmRelateObject.iDocGen = -1;
                        frmRelateObject.oDsPartInfo = oDsPartInfo;
                        if (strGenoKey != string.Empty)
                        {
                            frmRelateObject.sDocGenealogyString = strGenoKey;
                        }
                        else
                        {
                            frmRelateObject.sDocGenealogyString = "";
                        }
                        frmRelateObject.ShowDialog();

                        if (frmRelateObject.DialogResult != System.Windows.Forms.DialogResult.OK)
                            return;

                        // iObjID is compared as text with "0"; only a non-zero value after OK
                        // counts as a completed relation.
                        if (frmRelateObject.iObjID.ToString() != "0")
                        {
                            if (oPart_Obj_Relation == Enumerators.Part_Obj_Relation.LINK)
                            {
                                // For each permitted row, GENO_KEY, PART_ID and PART_STATUS are
                                // parsed, each becoming 0 when it does not parse, and passed to
                                // ReleasePartOnReleasedDocAdd one part at a time.
                                foreach (DataRow drPart in dsValidRelationList.Tables[0].Select("OBJECT_PERMISSION = 1"))
                                {
                                    int.TryParse(drPart["GENO_KEY"].ToString(), out iObjGenoKey);
                                    int.TryParse(drPart["PART_ID"].ToString(), out iObjID);
                                    int.TryParse(drPart["PART_STATUS"].ToString(), out iPartStatus);
                                    int.TryParse(drPart["IS_DESIGN_DRIVEN"].ToString(), out iPartIsDesignDriven);
                                    ReleasePartOnReleasedDocAdd(iObjID, iPartStatus, iObjGenoKey);
                                }
                            }
                        }
                    }
                }
                else
                {
                    DocumentAddSingle(oPart_Obj_Relation);
                }

            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "cmnuiadd_Click", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                oPartTools = null;
                oCommonPartMstr = null;

            }
        }

        /// <summary>
        /// Single-part form of DocumentAdd, always acting on the first selected node. It needs
        /// CHILD_PART_ID above 1 and a successful detail lookup, reads the part's keys from the
        /// first detail row, and stops with sErr if PartTools.DocumentAdd does not return 1. After
        /// the relate dialog closes with OK and a non-zero iObjID, the node's HAS_DOC is set to 1
        /// and the tree is refreshed; for LINK, the part then goes to ReleasePartOnReleasedDocAdd.
        /// </summary>
        private void DocumentAddSingle(Enumerators.Part_Obj_Relation oPart_Obj_Relation)
        {
            int iReturn = -1;
            int iObjID = -1;
            int iObjGenoKey = -1;
            int iPartStatus = -1;
            int iPartIsDesignDriven = -1;
            string sGenealogyString = string.Empty;
            string sMsg = string.Empty;
            PartMaster.PartTools oPartTools = new PartMaster.PartTools(ref this.oTools);
            DataSet oDsAddedDocs = new DataSet();
            int iDocGen = 0;
            DataSet oDsPartInfo = new DataSet();
            CPartMaster oCPartMstr = new CPartMaster();
            frmRelateObject frmRelateObject = null;

            DataSet dsValidRelationList = new DataSet();

            try
            {
                if (xtlBOM.Selection.Count == 0)
                    return;
                if (xtlBOM.Selection[0]["CHILD_PART_ID"].ToString() != "" && Convert.ToInt32(xtlBOM.Selection[0]["CHILD_PART_ID"].ToString()) > 1)
                {

                  if (oCPartMstr.GetPartDetails(Convert.ToInt32(xtlBOM.Selection[0]["CHILD_PART_ID"].ToString()), ref oDsPartInfo, ref sErr) != CEnum.ReturnCodes.SUCCESS)
                   {
                        MessageBox.Show(MsgManager.GetMessage("M_5983"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(MsgManager.GetMessage("M_5983"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                if (!(oDsPartInfo != null && oDsPartInfo.Tables.Count != 0) || oDsPartInfo.Tables[0].Rows.Count == 0)
                {
                    MessageBox.Show(MsgManager.GetMessage("M_5983"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    iReturn = -1;
                    return;
                }
                // TryParse leaves 0 in any of these when the cell is empty or not an integer.
                int.TryParse(oDsPartInfo.Tables[0].Rows[0]["GENO_KEY"].ToString(), out iObjGenoKey);
                int.TryParse(oDsPartInfo.Tables[0].Rows[0]["PART_ID"].ToString(), out iObjID);
                int.TryParse(oDsPartInfo.Tables[0].Rows[0]["PART_STATUS"].ToString(), out iPartStatus);
                int.TryParse(oDsPartInfo.Tables[0].Rows[0]["IS_DESIGN_DRIVEN"].ToString(), out iPartIsDesignDriven);

                iReturn = oPartTools.DocumentAdd(oDsPartInfo, oPart_Obj_Relation, ref iDocGen, ref sGenealogyString, ref sMsg, ref sErr);

                if (iReturn != 1)
                {
                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                string strPartIDs = string.Empty;
                string strGenoKey = string.Empty;
                string[] strQuery = new string[1];
                DataSet dsPartGenoKeys = new DataSet();
                // Builds the id list for the genealogy lookup the same way as DocumentAdd; the
                // dialog gets a default genealogy string only when exactly one row comes back.
                foreach (DataRow drPart in oDsPartInfo.Tables[0].Rows)
                {
                    if (strPartIDs != string.Empty)
                    {
                        strPartIDs += ",";
                    }
                    strPartIDs += drPart["PART_ID"].ToString();
                }
                strQuery[0] = "*, SELECT DISTINCT LINKED_GENO_KEY,GENEALOGY_STRING FROM DP_OBJECT_LINK_GENO DOLG INNER JOIN GENEALOGY G ON DOLG.LINKED_GENO_KEY = G.GENO_KEY WHERE OBJECT_ID IN (" + strPartIDs + ")";
                iReturn = oTools.GetData(oTools.Native, strQuery, ref dsPartGenoKeys, ref sErr);
                if (dsPartGenoKeys != null && dsPartGenoKeys.Tables.Count > 0 && dsPartGenoKeys.Tables[0].Rows.Count == 1)
                {
                    strGenoKey = dsPartGenoKeys.Tables[0].Rows[0]["GENEALOGY_STRING"].ToString();
                }

                // Unlike the multi-part path, the dialog is built from the single part id plus the
                // genealogy string and the message returned by DocumentAdd.
                frmRelateObject = new frmRelateObject(ref this.oTools, iObjID, sGenealogyString, sMsg, oPart_Obj_Relation, ref oDsAddedDocs);
                frmRelateObject.StartPosition = FormStartPosition.CenterScreen;
                // An iDocGen of 1 from DocumentAdd reaches the dialog through
                // IDocNumberEQLToPartNoGenoCode; the dialog's own iDocGen is set to -1 in every
                // case.
                if (iDocGen == 1)
                {
                    frmRelateObject.IDocNumberEQLToPartNoGenoCode = 1;
                }

                frmRelateObject.iDocGen = -1;
                frmRelateObject.oDsPartInfo = oDsPartInfo;
           
                if (strGenoKey != string.Empty)
                {
                    frmRelateObject.sDocGenealogyString = strGenoKey;
                }
                else
                {
                    frmRelateObject.sDocGenealogyString = "";
                }
                frmRelateObject.ShowDialog();

                if (frmRelateObject.DialogResult != System.Windows.Forms.DialogResult.OK)
                    return;

                if (frmRelateObject.iObjID.ToString() != "0")
                {
                    try
                    {
                        // Setting HAS_DOC lets the refreshed tree show that the node now has a
                        // document. Errors in this follow-up step, the release call included, are
                        // swallowed, so the relation already made is not reported as failed.
                        xtlBOM.Selection[0]["HAS_DOC"] = 1;
                        xtlBOM.RefreshDataSource();
                        xtlBOM.Refresh();
                        
                        if (oPart_Obj_Relation == Enumerators.Part_Obj_Relation.LINK)
                        {
                            ReleasePartOnReleasedDocAdd(iObjID, iPartStatus, iObjGenoKey);
                        }
                    }
                    catch
                    {
                    }
                }
                return;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "cmnuiadd_Click", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                oPartTools = null;
                oCPartMstr = null;
            }
        }
    }

}
