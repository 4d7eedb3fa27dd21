/*
 * Runs the BOM explorer form's menu, toolbar, navigation-bar and tree-list handlers: building the
 * Views menu from stored view records, switching the active view layout, stamping header edits,
 * and releasing, completing, validating or lazily expanding the child BOM of the selected tree
 * row. State is shared through form fields: iViewFileId and iActiveView hold the chosen view,
 * iParentBOMId names the open BOM, oDsBomDtl holds the loaded tree rows, and
 * bEnableSelectionChange gates button refreshes. Methods that rebuild the tree first detach the
 * tree's event handlers and call SaveTreeGridState. Afterwards they call LoadTreeGridState and
 * reattach the handlers, in that order, so restoring the layout triggers none of them. Most
 * handlers catch exceptions, show a warning box and write to the error log.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
namespace BOM

{
    public partial class frmBOMExplorer : System.Windows.Forms.Form
    {
        /// <summary>
        /// Rebuilds the dynamic part of the Views drop-down in three steps: remove previously added
        /// entries, add one item per public view, then add one per view owned by the current login.
        /// Both queries go through one GetData call. Any failure, including the exception thrown
        /// for a bad return code, ends in the empty catch below, so the menu is left as far as it
        /// got and nothing is shown.
        /// </summary>
        private void FillViews()
        {
            int iRetVal = -1;
            string err = "";
            String[] sSql = new String[2];
            DataSet oGetDs = new DataSet();
            ToolStripItem menu = null;

            try
            {
                //Common views
                sSql[0] = "*,SELECT VIEW_NAME, FILE_ID, VIEW_TYPE FROM BOM_VIEWS WHERE  IS_PUBLIC=" + (int)WBizLogics.CEnum.IS_PUBLIC.YES;
                //My views
                sSql[1] = "*,SELECT VIEW_NAME, FILE_ID, VIEW_TYPE FROM BOM_VIEWS WHERE  IS_PUBLIC=" + (int)WBizLogics.CEnum.IS_PUBLIC.NO.GetHashCode() + " AND LOGIN_NAME=N'" + oTools.CompileSQL(oTools.LoginName) + "'";

                // The code below reads Tables[0] as the public views and Tables[1] as the user's
                // own views, which is the order of the two entries in sSql.
                iRetVal = oTools.GetData(oTools.Native, sSql, ref oGetDs, ref err);

                if (iRetVal != (int)WBizLogics.CEnum.ReturnCodes.SUCCESS)
                    throw new Exception(err);

                // Returning here, before the removal loop, keeps the previous menu entries when no
                // tables come back.
                if (oGetDs == null || oGetDs.Tables.Count == 0) return;

                // The Normal view bullet is cleared first and is set again at the end only when no
                // stored view is active.
                tsmNormalView.Image = null;
                //Remove All Currently Existing Menu Items
                for (int iCounter = 0; iCounter < tsmViews.DropDownItems.Count; iCounter++)
                {
                    // Items built at design time have names starting with tsm or tss and are kept.
                    // Items and separators added by this method get no Name, so an empty name
                    // fails both tests and the item is removed.
                    menu = (ToolStripItem)tsmViews.DropDownItems[iCounter];
                    if (!(menu.Name.StartsWith("tsm") || menu.Name.StartsWith("tss")))
                    {
                        tsmViews.DropDownItems.Remove(menu);
                        // Removing shifts the later items down by one, so the counter is stepped
                        // back to visit the same index again. Example: with items [tsmNormalView,
                        // separator, View A], the separator at index 1 is removed, View A moves to
                        // index 1, the counter goes back to 0 and the loop increment brings it
                        // back to 1.
                        iCounter--;
                    }
                }
                //Common Menu Items
                if (oGetDs.Tables[0].Rows.Count > 0)
                {
                    // A separator is added only when the group has at least one row, so an empty
                    // group leaves no dangling divider.
                    tsmViews.DropDownItems.Add(new ToolStripSeparator());

                    foreach (DataRow oDataRow in oGetDs.Tables[0].Rows)
                    {
                        menu = new ToolStripMenuItem();
                        // The FILE_ID is kept as a string in Tag and the VIEW_TYPE in
                        // AccessibleName. Get_View reads both back with Convert.ToInt32 when the
                        // item is clicked.
                        menu.Tag = oDataRow["FILE_ID"].ToString();
                        menu.AccessibleName = oDataRow["VIEW_TYPE"].ToString();
                        ((ToolStripMenuItem)menu).Image = iViewFileId == Convert.ToInt32(oDataRow["FILE_ID"].ToString()) ? oBullet : oBlankImage;
                        menu.Text = oDataRow["VIEW_NAME"].ToString();
                        // Every generated item shares the same click handler and is told apart
                        // only by its Tag and AccessibleName.
                        menu.Click += Get_View;
                        tsmViews.DropDownItems.Add(menu);
                    }
                }
                //MyViews
                if (oGetDs.Tables[1].Rows.Count > 0)
                {
                    // This second group repeats the steps above for the views saved by the current
                    // login.
                    tsmViews.DropDownItems.Add(new ToolStripSeparator());

                    foreach (DataRow oDataRow in oGetDs.Tables[1].Rows)
                    {
                        menu = new ToolStripMenuItem();
                        menu.Tag = oDataRow["FILE_ID"].ToString();
                        menu.AccessibleName = oDataRow["VIEW_TYPE"].ToString();
                        ((ToolStripMenuItem)menu).Image = iViewFileId == Convert.ToInt32(oDataRow["FILE_ID"].ToString()) ? oBullet : oBlankImage;
                        menu.Text = oDataRow["VIEW_NAME"].ToString();
                        menu.Click += Get_View;
                        tsmViews.DropDownItems.Add(menu);
                    }
                }

                // A view file id of 0 means no stored view is active, so the built-in Normal view
                // carries the bullet.
                if (iViewFileId == 0)
                {
                    tsmNormalView.Image = oBullet;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Switches to the view behind the clicked menu item. It marks the item with the bullet,
        /// copies that view's file into a local cache file, applies the layout and saves the choice
        /// to the user's record. If the copy fails, the previous view and file ids are put back,
        /// the defaults are restored and a warning is shown. Execution then still continues to
        /// SetCurrentViewLayout and the database update, which use the restored ids.
        /// </summary>
        private void Get_View(object sender, EventArgs e)
        {
            int iRetVal = -1;
            string sErrorMessage = "";
            string sViewFileName = "";
            string[] sSql = new string[1];
            string[] sResult = new string[1];
            DataSet oGetDs = new DataSet();
            Utilities.DocumentTools oDocTools;
            int iOldView = 0;
            int iOldFile = 0;

            try
            {
                //Store Original view
                iOldView = iActiveView;
                // These old values are what the failure branch below puts back.
                iOldFile = iViewFileId;

                oDocTools = new Utilities.DocumentTools(ref oTools);

                for (int iCounter = 0; iCounter < tsmViews.DropDownItems.Count;iCounter++ )
                {
                    // The full type name is compared, so separators and any other item types are
                    // skipped and only plain menu items have their bullet cleared.
                    if (tsmViews.DropDownItems[iCounter].GetType().ToString() == "System.Windows.Forms.ToolStripMenuItem")
                        ((ToolStripMenuItem)tsmViews.DropDownItems[iCounter]).Image=oBlankImage;
                }

                ((ToolStripMenuItem)sender).Image = oBullet;

                // The Tag and AccessibleName set in FillViews carry the FILE_ID and VIEW_TYPE as
                // text. Both are converted here, and a non-numeric value throws into the catch
                // below.
                iViewFileId = Convert.ToInt32(((ToolStripMenuItem)sender).Tag);
                iActiveView = Convert.ToInt32(((ToolStripMenuItem)sender).AccessibleName);

                // Each view uses the same fixed cache path, so every switch replaces the file left
                // by the previous one.
                sViewFileName = oTools.LocalUserAppDataPath + @"\Cache\BOMCurrentView.xml";

                // The old file is removed before copying, so the path does not keep the previously
                // chosen view's file.
                if (System.IO.File.Exists(sViewFileName))
                    System.IO.File.Delete(sViewFileName);

                iRetVal = oDocTools.Copy_File(iViewFileId, ref sViewFileName, ref sErrorMessage);

                if (iRetVal != (int)WBizLogics.CEnum.ReturnCodes.SUCCESS)
                {
                    iActiveView = iOldView;
                    iViewFileId = iOldFile;
                    RestoreDefaults();
                    System.Windows.Forms.MessageBox.Show(sErrorMessage, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }

                SetCurrentViewLayout();

                // Stores the chosen view per login in USER_MSTR. After a failed copy this writes
                // the restored old id. The login name passes through CompileSQL before it is
                // placed inside the N'' literal.
                sSql[0] = "UPDATE USER_MSTR SET BOM_VIEW_FILE_ID=" + iViewFileId + " WHERE LOGIN_NAME=N'" + oTools.CompileSQL(oTools.LoginName) + "'";

                iRetVal = oTools.ExecuteSQL(oTools.Native, sSql, ref sResult, ref sErrorMessage);               
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                // Logging has its own try/catch, so a failure while writing the log cannot escape
                // the handler. The other handlers below use the same pattern.
                try{ oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM"); }catch { }
            }
            finally
            { }
        }
        /// <summary>
        /// Shows the legends window modally, so this call returns only after the dialog is closed.
        /// </summary>
        private void ShowLegands()
        {
            frmLegends oLegends = new frmLegends();            
            oLegends.ShowDialog();
        }
        /// <summary>
        /// Wraps ShowCreateNewBOM so any exception it throws is shown as a warning and logged
        /// instead of leaving the click handler.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            try
            {
                ShowCreateNewBOM();
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                 try{ oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM"); }catch { }
            }
            finally
            { }
        }
        private void tsbOpen_ButtonClick(object sender, EventArgs e)
        {
            ShowSearchBOM();
        }
        private void nbiAssignBOM_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            AssignBom();
        }
        /// <summary>
        /// The operation mode is cleared and the buttons and search controls are refreshed before
        /// the save. Save_BomEdit catches its own errors, so these refresh steps take effect
        /// whatever the save does.
        /// </summary>
        private void tsbSave_Click(object sender, EventArgs e)
        {
            eOperationMode = OperationMode.None;
            EnableButtons();
            EnableSearchControls();
            Save_BomEdit();
        }
        /// <summary>
        /// Stamps the header row of the open BOM (iParentBOMId) with the current login and the
        /// server's date and time. Nothing else in BOM_HDR is written here.
        /// </summary>
        private void Save_BomEdit()
        {
            String[] sSqlBom = null;
            String[] sResult = null;
            int iRetVal = -1;
            string sErrorMessage = string.Empty;
            string sCurrentServerDate = string.Empty;
            string sServerDateFormat = string.Empty;


            try
            {
                // The server date is read inside the try block, so a failure here is shown and
                // logged below.
                iRetVal = oTools.GetDate(ref sCurrentServerDate, ref sServerDateFormat);

                if (iRetVal != (int)WBizLogics.CEnum.ReturnCodes.SUCCESS)
                {
                    throw new Exception("Failed to get server date.");
                }

                // The server's date text is parsed with the client culture by Convert.ToDateTime
                // and rewritten with an en-US culture in yyyy/MM/dd HH:mm form. The stored text
                // therefore always has slash separators, a 24-hour clock and no seconds.
                sCurrentServerDate = Convert.ToDateTime(sCurrentServerDate).ToString("yyyy/MM/dd HH:mm", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));


                sSqlBom = new string[1];
                sResult = new string[1];

                // Both the login and the formatted date go in as N'' string literals. The WHERE
                // clause limits the update to the single BOM_ID.
                sSqlBom[0] = "UPDATE BOM_HDR SET LAST_EDITED_BY = N'" + oTools.CompileSQL(oTools.LoginName) + "',LAST_EDITED_ON =  N'" + sCurrentServerDate + "' WHERE BOM_ID = " + iParentBOMId + " ";
                iRetVal = oTools.ExecuteSQL(oTools.Native, sSqlBom, ref sResult, ref sErrorMessage);

                // Only a return of -1 is logged here, and no message is shown to the user for it.
                if (iRetVal == -1)
                {
                    try{ oTools.ErrorLog(sErrorMessage.ToString(), sErrorMessage, "", this.Name, "BOM"); }catch { }
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                try{ oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM"); }catch { }
            }
            finally
            { }
        }
        /// <summary>
        /// The toolbar Edit button only calls LockBOM and adds no exception handling of its own.
        /// </summary>
        private void tsbEdit_Click(object sender, EventArgs e)
        {
            LockBOM();
        }
        private void tsbRemove_Click(object sender, EventArgs e)
        {
            try
            {
                DeleteBOM();
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                 try{ oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM"); }catch { }
            }
            finally
            { }
        }

        /// <summary>
        /// Attached to the actions strip but left empty, so clicks on the strip itself do nothing
        /// extra.
        /// </summary>
        private void tsActions_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }
        /// <summary>
        /// FillBomHeaderDtls runs only when GetHeaderDetails reports success for the current
        /// category and parent BOM. On any other code the displayed header stays unchanged. The
        /// navigation-bar and context-menu refresh handlers below follow the same steps.
        /// </summary>
        private void tsbRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                if (GetHeaderDetails(eBOMCategory, iParentBOMId) == (int)WBizLogics.CEnum.ReturnCodes.SUCCESS)
                {
                    FillBomHeaderDtls(ref oDsBomHdr);
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                try{ oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM"); }catch { }
            }
            finally
            { }
        }
        private void tsbClear_Click(object sender, EventArgs e)
        {
            ClearProcess();
        }
        private void nbiRefresh_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                if (GetHeaderDetails(eBOMCategory, iParentBOMId) == (int)WBizLogics.CEnum.ReturnCodes.SUCCESS)
                {
                    FillBomHeaderDtls(ref oDsBomHdr);
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                try{ oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM"); }catch { }
            }
            finally
            { }
        }
        private void nbiRelease_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                ReleaseBOM();
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                try{ oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM"); }catch { }
            }
            finally
            { }
        }
        /// <summary>
        /// Releases the child BOM of the first selected tree row through BOMUtilities. Only a
        /// successful call that also returns a non-empty message reloads the tree, so an empty
        /// message leaves the display untouched.
        /// </summary>
        private void ReleaseBOM()
        {
            int iChildId = 0;
            BOMUtilities oBOMUtilities = new BOMUtilities(ref oTools);
            string sMessage = string.Empty;

            // These returns come before the try block, so the finally block below does not
            // reattach handlers that were never detached.
            if (iParentBOMId <= 0) return;
            if (xtlBOM.Nodes.Count == 0) return;
            if (xtlBOM.Selection.Count == 0) return;

            try
            {
                // Selection and focus handlers are detached while the release runs. The finally
                // block reattaches them on every later path, including the early return below.
                xtlBOM.SelectionChanged -= new EventHandler(xtlBOM_SelectionChanged);
                xtlBOM.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(xtlBOM_FocusedNodeChanged);
                bEnableSelectionChange = false;

                // The tree layout is saved before FillBOMDetails can rebuild the nodes. The
                // finally block restores it on every path that enters the try.
                SaveTreeGridState();

                // Selection.Count was checked above, so Selection[0] exists here. The row is
                // scrolled into view before the work starts.
                if (xtlBOM.Selection[0] != null) xtlBOM.MakeNodeVisible(xtlBOM.Selection[0]);

                // A row with an empty CHILD_BOM_ID has no child BOM to release. Returning here
                // still runs the finally block, which restores the layout and reattaches the
                // handlers.
                if (xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString() == "") return;
                iChildId = Convert.ToInt32(xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString());

                // Only positive ids are sent. A value of 0 or less skips the release, and the
                // finally block still runs.
                if (iChildId > 0)
                {
                    if (oBOMUtilities.ReleaseBOM(iChildId, Shared.Enumerators.BOM_Actions.Release, ref sMessage) == (int)WBizLogics.CEnum.ReturnCodes.SUCCESS)
                    {
                        if (sMessage != "")
                        {
                            // When the selected row's BOM_ID is empty, the returned message also
                            // becomes the header status text, with Tag 2, and IsUnderRevision is
                            // reset to 0.
                            if (xtlBOM.Selection[0]["BOM_ID"].ToString() == "")
                            {
                                txtStatus.Text = sMessage;
                                txtStatus.Tag = 2;
                                IsUnderRevision = 0;
                            }

                            // The tree is reloaded for the parent BOM with false as the second
                            // argument, and the item options are refreshed to match the new row
                            // states.
                            FillBOMDetails(iParentBOMId, false);
                            EnableItemOptions();
                        }
                    }
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                try{ oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM"); }catch { }
            }
            finally
            {
                oBOMUtilities = null;
                sMessage = null;
                // LoadTreeGridState runs while the handlers are still detached, so restoring the
                // saved selection and focus fires neither handler. The handlers are reattached
                // only afterwards.
                LoadTreeGridState();
                bEnableSelectionChange = true;
                xtlBOM.SelectionChanged += new EventHandler(xtlBOM_SelectionChanged);
                xtlBOM.FocusedNodeChanged += new FocusedNodeChangedEventHandler(xtlBOM_FocusedNodeChanged);
            }
        }
        private void nbiRevise_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                ReviseBOM();
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                try{ oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM"); }catch { }
            }
            finally
            { }
        }
        private void nbiExpand_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            ExpandSelected();
        }
        private void nbiCollapse_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            CollapseSelected();
        }
        /// <summary>
        /// The first Expand All loads the full structure with FillBOMDetails(…, true) and sets
        /// bFullStructureDisplayed. Later clicks skip the reload and only expand the nodes already
        /// loaded.
        /// </summary>
        private void nbiExpandAll_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            if (bFullStructureDisplayed)
            {
                ExpandAllItems();
            }
            else
            {
                FillBOMDetails(iParentBOMId, true);
                bFullStructureDisplayed = true;
                ExpandAllItems();
            }
        }
        private void nbiCollapseAll_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            CollapseAllItems();
        }
        /// <summary>
        /// Loads a node's children on demand the first time it is expanded. This happens only when
        /// the node has no child nodes yet and a positive CHILD_BOM_ID. The rows come from the
        /// BOMTreeOnExpand call, are given a DOC_PIN column and are added under the node by
        /// AddChildOnExpand. The tree handlers are detached while this runs. Errors are only
        /// logged, and the wait cursor is always reset.
        /// </summary>
        private void xtlBOM_AfterExpand(object sender, NodeEventArgs e)
        {
            double dParentQty = 0;
            DataSet oGetDs = new DataSet();
            TreeListNode oExpandedNode;
            int iPlantID = -1;
            string sPlantID = string.Empty;
            string err = string.Empty;
            String[] sSql = new String[1];
            try
            {  
                Cursor.Current = Cursors.WaitCursor;
                // The Nodes.Count == 0 test keeps an already loaded node from being fetched again
                // on later expands. The CHILD_BOM_ID tests skip plain part rows.
                if (e.Node.Nodes.Count == 0 && !e.Node.GetValue("CHILD_BOM_ID").ToString().Equals(string.Empty) && Convert.ToInt32(e.Node.GetValue("CHILD_BOM_ID").ToString()) > 0)
                {
                    // The new rows continue numbering after the highest SL_NO loaded so far.
                    // Example: if the highest SL_NO in oDsBomDtl is 41, 42 is passed as the
                    // starting number. The direct (int) cast needs a non-null integer result, so
                    // an empty table throws into the outer catch and is only logged.
                    int iMaxSLNo = (int)(oDsBomDtl.Tables[0].Compute("MAX(SL_NO)", ""));
                    iMaxSLNo++;
                    // The expanded node's own SL_NO and Level are passed on so the fetched rows
                    // can be placed beneath it.
                    int iParentLvl = Convert.ToInt32(e.Node.GetValue("SL_NO").ToString());
                    int ilvl = Convert.ToInt32(e.Node.GetValue("Level").ToString());

                    // The child BOM's PLANT_ID is looked up in BOM_HDR. iPlantID stays -1 when the
                    // lookup fails or returns empty text. int.TryParse sets it to 0 when the text
                    // is not an integer.
                    if (WBizLogics.CAccessGateway.GetFieldValue("PLANT_ID", "BOM_HDR", " BOM_ID =" + Convert.ToInt32(e.Node.GetValue("CHILD_BOM_ID").ToString()), ref sPlantID, ref err) == WBizLogics.CEnum.ReturnCodes.SUCCESS)
                    {
                        if (sPlantID.Length>0)
                        {
                            int.TryParse(sPlantID, out iPlantID);
                        }                       
                    }
                    
                        
                    // The arguments are, in order: the child BOM id, the node level, the next
                    // SL_NO, the parent's SL_NO, the plant id, the login name as an N'' literal,
                    // and two empty strings.
                    sSql[0] = "*, BOMTreeOnExpand " + Convert.ToInt32(e.Node.GetValue("CHILD_BOM_ID").ToString())
                                                    + "," + ilvl
                                                    + "," + iMaxSLNo
                                                    + "," + iParentLvl
                                                    + "," + iPlantID
                                                    + ", N'" + oTools.CompileSQL(oTools.LoginName) + "'"
                                                    + ",'',''";
                    // Only a FAILED code throws. Any other code carries on to the dataset checks
                    // below, which skip the load if no rows came back.
                    if (WBizLogics.CAccessGateway.GetData(sSql, ref oGetDs, ref err) == WBizLogics.CEnum.ReturnCodes.FAILED)
                        throw new Exception(err);

                    if (oGetDs != null && oGetDs.Tables.Count > 0
                        && oGetDs.Tables[0].Rows.Count > 0)
                    {
                        try
                        {
                            // While the children are added and the layout restored, none of these
                            // six handlers runs, including this AfterExpand handler itself. The
                            // inner finally block reattaches all six even if adding the rows
                            // fails.
                            xtlBOM.SelectionChanged -= new EventHandler(xtlBOM_SelectionChanged);
                            xtlBOM.MouseDoubleClick -= new MouseEventHandler(xtlBOM_MouseDoubleClick);
                            xtlBOM.NodeCellStyle -= new GetCustomNodeCellStyleEventHandler(xtlBOM_NodeCellStyle);
                            xtlBOM.BeforeExpand -= new DevExpress.XtraTreeList.BeforeExpandEventHandler(xtlBOM_BeforeExpand);
                            xtlBOM.AfterExpand -= new DevExpress.XtraTreeList.NodeEventHandler(xtlBOM_AfterExpand);
                            xtlBOM.FocusedNodeChanged -= new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(xtlBOM_FocusedNodeChanged);
                            // DOC_PIN is derived from HAS_DOC and IS_DESIGN_DRIVEN: 1 when there
                            // are documents and the row is design driven, 0 when there are none
                            // and it is design driven, 2 when there are documents and it is not
                            // design driven, 3 when neither holds, and 4 for anything else, such
                            // as IS_DESIGN_DRIVEN equal to 2. Example: HAS_DOC=3 with
                            // IS_DESIGN_DRIVEN=0 gives 2.
                            oGetDs.Tables[0].Columns.Add("DOC_PIN", typeof(int), "IIF((HAS_DOC>0 AND IS_DESIGN_DRIVEN=1),1,IIF((HAS_DOC=0 AND IS_DESIGN_DRIVEN=1) ,0,IIF((HAS_DOC>0 AND IS_DESIGN_DRIVEN=0),2,IIF((HAS_DOC=0 AND IS_DESIGN_DRIVEN=0),3,4))))");

                            oExpandedNode = e.Node;

                            // The parent's DISPLAY_QTY is handed to AddChildOnExpand with the new
                            // rows. A non-numeric value leaves dParentQty at 0.
                            double.TryParse(e.Node.GetValue("DISPLAY_QTY").ToString(), out dParentQty);
                            SaveTreeGridState();
                            AddChildOnExpand(oGetDs.Tables[0], dParentQty, ref oExpandedNode, ref err);

                            // AcceptChanges marks every pending change in oDsBomDtl as committed,
                            // so the rows just added are no longer flagged as added.
                            oDsBomDtl.AcceptChanges();
                            LoadTreeGridState();
                        }
                        catch
                        {
                        }
                        finally
                        {
                            xtlBOM.SelectionChanged += new EventHandler(xtlBOM_SelectionChanged);
                            xtlBOM.MouseDoubleClick += new MouseEventHandler(xtlBOM_MouseDoubleClick);
                            xtlBOM.NodeCellStyle += new GetCustomNodeCellStyleEventHandler(xtlBOM_NodeCellStyle);
                            xtlBOM.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(xtlBOM_BeforeExpand);
                            xtlBOM.AfterExpand += new DevExpress.XtraTreeList.NodeEventHandler(xtlBOM_AfterExpand);
                            xtlBOM.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(xtlBOM_FocusedNodeChanged);
                        }
                    }
                }

                // These two steps run after every expand, including ones that loaded nothing, and
                // size the status column to its content.
                xtlBOM.OptionsView.AutoWidth = false;
                tlcBOMStatusId.BestFit();
                
            }
            catch (Exception err_1)
            {

                // Failures in this handler are logged but not shown to the user.
                try { oTools.ErrorLog(err_1.ToString(), err_1.Message, "", this.Name, "BOM"); } catch { }

            }
            finally
            {
                // The default cursor is restored on every path, including the logged failures.
                Cursor.Current = Cursors.Default;
            }
        }
        private void nbiEditBOM_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            EditBOM();
        }
        /// <summary>
        /// The item context menu recomputes its enabled options each time it opens, so they match
        /// the current selection.
        /// </summary>
        private void cmnuBOMItemMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            EnableItemOptions();
        }
        /// <summary>
        /// Scrolls the first selected row into view and, unless bEnableSelectionChange is off,
        /// refreshes the buttons. The Excel and CSV exports are enabled only when the selected row
        /// has a positive CHILD_BOM_ID. Any exception is swallowed.
        /// </summary>
        private void xtlBOM_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (xtlBOM.Selection[0] != null) xtlBOM.MakeNodeVisible(xtlBOM.Selection[0]);
                if (bEnableSelectionChange) EnableButtons();

                if (xtlBOM.Nodes.Count > 0)
                {
                    if (xtlBOM.Selection[0] != null)
                    {
                        // The DataView behind the tree is copied to a table and indexed by the
                        // node's Id, which assumes the Id equals the row's position in that view.
                        DataRow oDataRow = ((DataView)xtlBOM.Selection[0].TreeList.DataSource).ToTable().Rows[xtlBOM.Selection[0].Id];
                        if ((oDataRow["CHILD_BOM_ID"].ToString() != string.Empty  && Convert.ToInt32(oDataRow["CHILD_BOM_ID"].ToString()) > 0))
                        {
                            nbiExportExcel.Enabled = true;
                            nbiExportTocsv.Enabled = true;
                        }
                        else
                        {
                            nbiExportTocsv.Enabled = false;
                            nbiExportExcel.Enabled = false;
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Failures from AddNewItem are logged only, with no message box, as in the other
        /// context-menu handlers that lack one.
        /// </summary>
        private void tsmAddItem_Click(object sender, EventArgs e)
        {
            try
            {
                AddNewItem();
            }

            catch (Exception err_1)
            {
                try{ oTools.ErrorLog(err_1.ToString(), err_1.Message, "", this.Name, "BOM"); }catch { }
            }
        }
        private void tsmRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                if (GetHeaderDetails(eBOMCategory, iParentBOMId) == (int)WBizLogics.CEnum.ReturnCodes.SUCCESS)
                {
                    FillBomHeaderDtls(ref oDsBomHdr);
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                try{ oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM"); }catch { }
            }
            finally
            { }
        }
        private void tsmExpand_Click(object sender, EventArgs e)
        {
            try
            {
                ExpandSelected();
            }
            catch (Exception err)
            {
                try{ oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM"); }catch { }
            }
        }
        private void tsmCollapse_Click(object sender, EventArgs e)
        {
            try
            {
                CollapseSelected();
            }
            catch (Exception err)
            {
                try{ oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM"); }catch { }
            }
        }
        private void tsmassignBOM_Click(object sender, EventArgs e)
        {
            try
            {
                AssignBom();
            }
            catch (Exception err)
            {
                try{ oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM"); }catch { }
            }
        }
        private void tsmEditBOM_Click(object sender, EventArgs e)
        {
            try
            {
                EditBOM();
            }
            catch (Exception err)
            {
                try{ oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM"); }catch { }
            }
        }

        /// <summary>
        /// Left empty, but ReleaseBOM, CompleteBOM and xtlBOM_AfterExpand still detach and reattach
        /// it.
        /// </summary>
        private void xtlBOM_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
        }
        /// <summary>
        /// Part properties open only for a selected row whose CHILD_PART_ID is non-empty and
        /// greater than 1. The id and the row's PART_NO are passed on. The context-menu version
        /// below has the same checks.
        /// </summary>
        private void nbiPartProp_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                if (xtlBOM.Selection.Count == 0) return;

                if (xtlBOM.Selection[0]["CHILD_PART_ID"].ToString() != "" && Convert.ToInt32(xtlBOM.Selection[0]["CHILD_PART_ID"].ToString()) > 1)
                {
                    ShowPartDetails(xtlBOM.Selection[0]["PART_NO"].ToString(), Convert.ToInt32(xtlBOM.Selection[0]["CHILD_PART_ID"].ToString()));
                }
            }
            catch (Exception err_1)
            {
                System.Windows.Forms.MessageBox.Show(err_1.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);                
                try{ oTools.ErrorLog(err_1.ToString(), err_1.Message, "", this.Name, "BOM"); }catch { }
            }
            finally
            { }
        }
        private void tsmPartProperties_Click(object sender, EventArgs e)
        {
            try
            {
                if (xtlBOM.Selection.Count == 0) return;

                if (xtlBOM.Selection[0]["CHILD_PART_ID"].ToString() != "" && Convert.ToInt32(xtlBOM.Selection[0]["CHILD_PART_ID"].ToString()) > 1)
                {
                    ShowPartDetails(xtlBOM.Selection[0]["PART_NO"].ToString(), Convert.ToInt32(xtlBOM.Selection[0]["CHILD_PART_ID"].ToString()));
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                try{ oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM"); }catch { }
            }
            finally
            { }
        }
        private void nbiRemoveItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                DeleteItem();
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                try{ oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM"); }catch { }
            }
            finally
            { }
        }
        private void tsmRemoveItem_Click(object sender, EventArgs e)
        {
            try
            {
                DeleteItem();
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                try{ oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM"); }catch { }
            }
            finally
            { }
        }
        /// <summary>
        /// Validates the child BOM of the first selected row. Unlike release and completion, it
        /// does not save the tree layout or detach any handlers, and the tree is not reloaded
        /// afterwards.
        /// </summary>
        private void nbiValidate_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            int iChildId = 0;
            BOMUtilities oBOMUtilities = new BOMUtilities(ref oTools);
            try
            {
                if (iParentBOMId <= 0) return;
                if (xtlBOM.Nodes.Count == 0) return;
                if (xtlBOM.Selection.Count == 0) return;

                if (xtlBOM.Selection[0] != null) xtlBOM.MakeNodeVisible(xtlBOM.Selection[0]);
                // An empty CHILD_BOM_ID or a value of 0 or less ends the handler without
                // validating.
                if (xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString() == "") return;
                iChildId = Convert.ToInt32(xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString());

                if (iChildId > 0)
                {
                    oBOMUtilities.ValidateBOM(iChildId);
                }
            }
            catch (Exception err_1)
            {
                System.Windows.Forms.MessageBox.Show(err_1.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                try{ oTools.ErrorLog(err_1.ToString(), err_1.Message, "", this.Name, "BOM"); }catch { }
            }
            finally
            {
                oBOMUtilities = null;
            }
        }
        private void nbiCompletion_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                CompleteBOM();
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                try{ oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM"); }catch { }
            }
            finally
            { }
        }
        /// <summary>
        /// Marks the child BOM of the first selected row as complete through BOMUtilities. It
        /// follows the same steps as ReleaseBOM: guard checks, detached handlers, saved and
        /// restored layout, and a tree reload only on success with a non-empty message.
        /// </summary>
        private void CompleteBOM()
        {
            int iChildId = 0;
            BOMUtilities oBOMUtilities = new BOMUtilities(ref oTools);
            string sMessage = string.Empty;

            // These returns come before the try block, so the finally block below does not
            // reattach handlers that were never detached.
            if (iParentBOMId <= 0) return;
            if (xtlBOM.Nodes.Count == 0) return;
            if (xtlBOM.Selection.Count == 0) return;

            try
            {
                // Selection and focus handlers are detached while the completion runs. The finally
                // block reattaches them on every later path.
                xtlBOM.SelectionChanged -= new EventHandler(xtlBOM_SelectionChanged);
                xtlBOM.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(xtlBOM_FocusedNodeChanged);
                bEnableSelectionChange = false;

                SaveTreeGridState();

                if (xtlBOM.Selection[0] != null) xtlBOM.MakeNodeVisible(xtlBOM.Selection[0]);

                if (xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString() == "") return;
                iChildId = Convert.ToInt32(xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString());

                if (iChildId > 0)
                {
                    // bCompleteSingle is a form field. It is set to true before the call and is
                    // not reset afterwards.
                    bCompleteSingle = true;
                    if (oBOMUtilities.CompleteBOM(iChildId, bCompleteSingle, ref sMessage) == (int)WBizLogics.CEnum.ReturnCodes.SUCCESS)
                    {
                        if (sMessage != "")
                        {
                            // For a row with an empty BOM_ID the message becomes the header status
                            // with Tag 1. Unlike ReleaseBOM, IsUnderRevision is left unchanged.
                            if (xtlBOM.Selection[0]["BOM_ID"].ToString() == "")
                            {
                                txtStatus.Text = sMessage;
                                txtStatus.Tag = 1;
                            }

                            FillBOMDetails(iParentBOMId, false);
                            EnableItemOptions();
                        }
                    }
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                try{ oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM"); }catch { }
            }
            finally
            {
                oBOMUtilities = null;
                sMessage = null;
                // As in ReleaseBOM, the layout is restored before bEnableSelectionChange is turned
                // back on and the handlers are reattached.
                LoadTreeGridState();
                bEnableSelectionChange = true;

                xtlBOM.SelectionChanged += new EventHandler(xtlBOM_SelectionChanged);
                xtlBOM.FocusedNodeChanged += new FocusedNodeChangedEventHandler(xtlBOM_FocusedNodeChanged);

            }
        }
    }
}
