/*
 * Handles the user's actions on the BOM property form: tab switches, navigation-bar commands,
 * document context-menu commands and tree-list events. Each tab loads its data the first time it
 * is shown, guarded by the iVisited... flags. A flag is set to 1 only after its load succeeds. The
 * commands that change the BOM reset all four flags to 0, usually after ShowBOMProperties
 * refreshes the header, so each tab reloads on its next visit. Revise, route, flush, fast-track
 * and assign-workflow first ask DocumentTools.CheckExtendedObjects whether the action is allowed,
 * and turn a -1 result into an exception. Most handlers catch their own exceptions, show the
 * message, and write to the error log inside a nested try that discards any failure of the logging
 * itself.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using WBizLogics;
using Shared;

using WSecurity;
using Utilities;
using DevExpress.XtraTreeList.Columns;

namespace BOM
{
    public partial class frmBOMPropertyValues : Form
    {
        /// <summary>
        /// Runs when the user changes tabs and loads the selected tab's contents on demand. Each
        /// branch checks its own visited flag, so switching back to a tab that is already loaded
        /// does no work. The document tab is the exception, because part of its work runs on every
        /// visit.
        /// </summary>
        private void tcBOM_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The Exit button is shown for every tab and then hidden again further down only when
            // the custom-properties tab is selected.
            btnExit.Visible = true;
            if (tcBOM.SelectedTab == tpBOMView)
            {
                // A value of 0 means the BOM view has not been loaded since the form opened or
                // since the last BOM-changing command. The flag is set to 1 only after both fill
                // calls succeed, so if either one throws, the load is tried again on the next
                // visit.
                if (iVisitedBOMViewTab == 0)
                {
                    try
                    {
                        // The wait cursor and the status text are set before loading and are
                        // always cleared in the finally block, whether the load succeeds or fails.
                        Cursor.Current = Cursors.WaitCursor;
                        oTools.Msg("Reading details...");
                        FillBOMDetails(iParentBomId);
                        FillRespositoryItems();
                        iVisitedBOMViewTab = 1;
                    }
                    catch (Exception oEx)
                    {
                        MessageBox.Show(oEx.Message, oTools.ApplicationName, MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                        // Logging is wrapped in its own try so that a failure while writing the
                        // log cannot replace the error the user has just been shown.
                        try
                        {
                            oTools.ErrorLog(oEx.ToString(), oEx.Message, "", this.Name, WBSModules.BOM.ToString());
                        }
                        catch { }
                    }
                    finally
                    {
                        oTools.Msg();
                        Cursor.Current = Cursors.Default;
                    }
                }
            }
            else if (tcBOM.SelectedTab == tpOldRevisions)
            {
                // The old-revisions tab hosts a separate form inside pnlOldRev instead of filling
                // controls on this form.
                if (iVisitedOldRevision == 0)
                {
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        oTools.Msg("Reading details...");
                        // The embedded form is rebuilt when it has never been created or has been
                        // disposed. Otherwise the existing instance is configured again and
                        // re-shown.
                        if (ofmOldRevision == null)
                            ofmOldRevision = new frmViewOldRevisions(ref oTools, iParentBomId);
                        if (ofmOldRevision.IsDisposed)
                            ofmOldRevision = new frmViewOldRevisions(ref oTools, iParentBomId);
                        // TopLevel must be false before Parent is assigned, because Windows Forms
                        // refuses to add a top-level form to a parent control. Removing the border
                        // makes the hosted form look like part of this tab.
                        ofmOldRevision.TopLevel = false;
                        ofmOldRevision.FormBorderStyle = FormBorderStyle.None;
                        ofmOldRevision.Parent = pnlOldRev;
                        ofmOldRevision.Dock = DockStyle.Fill;
                        ofmOldRevision.Width = 875;
                        ofmOldRevision.Height = 527;
                        // Tells the hosted form that it was opened from the BOM property screen.
                        ofmOldRevision.FromBOMProperty = (int) FromProperty.FromBOMProperty;
                        ofmOldRevision.Show();
                        ofmOldRevision.BringToFront();
                        ofmOldRevision.Focus();
                        iVisitedOldRevision = 1;
                    }
                    catch (Exception oEx)
                    {
                        MessageBox.Show(oEx.Message, oTools.ApplicationName, MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                        try
                        {
                            oTools.ErrorLog(oEx.ToString(), oEx.Message, "", this.Name, WBSModules.BOM.ToString());
                        }
                        catch { }
                    }
                    finally
                    {
                        oTools.Msg();
                        Cursor.Current = Cursors.Default;
                    }
                }
            }
            else if (tcBOM.SelectedTab == tpDocument)
            {
                // The documents tab loads its list only on the first visit, but the
                // obsolete-document check below runs on every visit.
                if (iVisitedDOCViewTab == 0)
                {
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        oTools.Msg("Reading details...");
                        FillBOMDocuments(iParentBomId);
                        iVisitedDOCViewTab = 1;
                    }
                    catch (Exception oEx)
                    {
                        MessageBox.Show(oEx.Message, oTools.ApplicationName, MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                        try
                        {
                            oTools.ErrorLog(oEx.ToString(), oEx.Message, "", this.Name, WBSModules.BOM.ToString());
                        }
                        catch { }
                    }
                    finally
                    {
                        oTools.Msg();
                        Cursor.Current = Cursors.Default;
                    }
                }
                // The check runs only when the document dataset exists and its first table has at
                // least one row. With no documents loaded, no message is shown.
                if (oDsBomDocument != null && oDsBomDocument.Tables.Count > 0 && oDsBomDocument.Tables[0].Rows.Count > 0)
                {
                    var objDocumentTools = new DocumentTools(ref oTools);
                    var iNotAuthorized = -1;
                    var strMessage = string.Empty;
                    var oAuthorziedDs = new DataSet();
                    var oDemo = new DataTable();
                    
                    // Clone copies only the schema, so oDemo starts empty with the same columns,
                    // and ImportRow then copies the matching rows across with their values.
                    oDemo = oDsBomDocument.Tables[0].Clone();
                    // Only rows whose LINK_TYPE is 0 are checked. If none match,
                    // CheckObsoleteDocuments is not called at all.
                    var oUserDocuments = oDsBomDocument.Tables[0].Select("LINK_TYPE=0");
                    if (oUserDocuments.Length != 0)
                    {
                        foreach (DataRow row in oUserDocuments)
                        {
                            oDemo.ImportRow(row);
                        }
                        oAuthorziedDs.Tables.Add(oDemo);
                        // CheckObsoleteDocuments fills strMessage by reference. The information
                        // box appears only when it returns 1 and the message is non-empty; any
                        // other result is ignored.
                        iNotAuthorized = objDocumentTools.CheckObsoleteDocuments(oAuthorziedDs, ref strMessage);
                        if (iNotAuthorized == 1 && strMessage.Length > 0)
                        {
                            MessageBox.Show(strMessage, oTools.ApplicationName, MessageBoxButtons.OK,
                                            MessageBoxIcon.Information);
                        }
                    }
                    objDocumentTools = null;
                    oAuthorziedDs = null;
                    oDemo = null;
                }
            }

            else if (tcBOM.SelectedTab == tpBOMCustomProperties)
            {
                // Errors in this branch are only logged, with no dialog, unlike the other tabs.
                try
                {
                    // The Exit button is hidden only while the custom-properties tab is selected;
                    // any other tab shows it again at the top of this handler.
                    btnExit.Visible = false;
                    if (iVisitedBOMCustomCharacteristic == 0)
                    {
                        // The flag is set after ShowCustomProperties returns, so if it throws, the
                        // properties are built again on the next visit.
                        ShowCustomProperties();
                        iVisitedBOMCustomCharacteristic = 1;
                    }
                }
                catch (Exception oEx)
                {
                    try
                    {
                        oTools.ErrorLog(oEx.ToString(), oEx.Message, "", this.Name, WBSModules.BOM.ToString());
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Opens the deleted-items dialog for this BOM as a modal window centred on the screen.
        /// </summary>
        private void nbiDeletedItems_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            

            try
            {
                var ofmdeletedItems = new frmDeletedItems(ref oTools)
                    {
                        StartPosition = FormStartPosition.CenterScreen,
                        BOMID = iParentBomId
                    };
                ofmdeletedItems.ShowDialog();
                // Dispose is called explicitly because a form shown with ShowDialog is hidden, not
                // disposed, when it closes.
                ofmdeletedItems.Dispose();
            }
            catch (Exception oEx)
            {
                MessageBox.Show(oEx.Message, oTools.ApplicationName, MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(oEx.ToString(), oEx.Message, "", this.Name, WBSModules.BOM.ToString());
                }
                catch { }
            }
        }

        /// <summary>
        /// Passes the form's caption and the form itself to UIOperations.Close while the form is
        /// closing. A failure is reported and logged, but e.Cancel is never set, so the form still
        /// closes.
        /// </summary>
        private void frmBOMPropertyValues_FormClosing(object sender, FormClosingEventArgs e)
        {
            #region UIOPERATION

            try
            {
                UIOperations.Close(this.Text, this);
            }
            catch (Exception oEx)
            {
                MessageBox.Show(oEx.Message, oTools.ApplicationName, MessageBoxButtons.OK,
                               MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(oEx.ToString(), oEx.Message, "", this.Name, WBSModules.BOM.ToString());
                }
                catch { }
            }

            #endregion UIOPERATION
        }

        /// <summary>
        /// Opens the alternate-and-variant dialog for this BOM. It does this only when the header
        /// dataset has a first row; otherwise the click does nothing.
        /// </summary>
        private void nbiAltVar_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                if (oDsBOMHdr != null && oDsBOMHdr.Tables.Count > 0 && oDsBOMHdr.Tables[0].Rows.Count > 0)
                {
                    var ofmAlternateAndVariant = new frmAlternateandVariant(eBOMCategory, iGenoKey, eAction,
                                                                            ref oTools)
                        {StartPosition = FormStartPosition.CenterScreen};
                    // An empty BOM_GROUP_ID, which is also what a DBNull value turns into through
                    // ToString, is passed on as group 0 instead of being converted.
                    if (oDsBOMHdr.Tables[0].Rows[0]["BOM_GROUP_ID"].ToString() != "")
                    {
                        ofmAlternateAndVariant.BOMGroupID = Convert.ToInt32(oDsBOMHdr.Tables[0].Rows[0]["BOM_GROUP_ID"].ToString());
                    }
                    else ofmAlternateAndVariant.BOMGroupID = 0;
                    // PARENT_PART_ID has no such fallback. An empty value makes Convert.ToInt32
                    // throw a FormatException, which the catch below shows and logs, and the
                    // dialog is not opened.
                    ofmAlternateAndVariant.ParentPartID = Convert.ToInt32(oDsBOMHdr.Tables[0].Rows[0]["PARENT_PART_ID"].ToString());
                    ofmAlternateAndVariant.BOMHeader = oDsBOMHdr;
                    ofmAlternateAndVariant.ParentBOMID = iParentBomId;
                    ofmAlternateAndVariant.ShowDialog();
                }
            }
            catch (Exception oEx)
            {
                MessageBox.Show(oEx.Message, oTools.ApplicationName, MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(oEx.ToString(), oEx.Message, "", this.Name, WBSModules.BOM.ToString());
                }
                catch { }
            }
        }

        private void xtlBOM_DoubleClick(object sender, EventArgs e)
        {


            try
            {
            }
            catch (Exception oEx)
            {
                MessageBox.Show(oEx.Message, oTools.ApplicationName, MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(oEx.ToString(), oEx.Message, "", this.Name, WBSModules.BOM.ToString());
                }
                catch { }
            }
        }

        /// <summary>
        /// Marks the BOM as complete, passing true for manual completion. Only a return value of 1
        /// refreshes the header and clears the four tab flags. Any other return leaves the form as
        /// it is, and the text that CompleteBOM writes into strMsg is not shown here.
        /// </summary>
        private void nbiCompletion_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            var strMsg = string.Empty;
            var oBOMUtilities = new BOMUtilities(ref oTools);
            var bManualCompleted = true;

            try
            {
                if (oBOMUtilities.CompleteBOM(iParentBomId, bManualCompleted, ref strMsg) == 1)
                {
                    ShowBOMProperties();
                    iVisitedBOMViewTab = 0;
                    iVisitedOldRevision = 0;
                    iVisitedDOCViewTab = 0;
                    iVisitedBOMCustomCharacteristic = 0;
                }
            }
            catch (Exception oEx)
            {
                MessageBox.Show(oEx.Message, oTools.ApplicationName, MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(oEx.ToString(), oEx.Message, "", this.Name, WBSModules.BOM.ToString());
                }
                catch { }
            }
            finally
            {
                strMsg = null;
            }
        }

        /// <summary>
        /// Releases the BOM through BOMUtilities.ReleaseBOM with the Release action. It follows the
        /// same rule as completion: only a return value of 1 refreshes the header and forces every
        /// tab to reload on its next visit.
        /// </summary>
        private void nbiRelease_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            var strMsg = string.Empty;
            var oBOMUtilities = new BOMUtilities(ref oTools);
            try
            {
                if (oBOMUtilities.ReleaseBOM(iParentBomId, Enumerators.BOM_Actions.Release, ref strMsg) == 1)
                {
                    ShowBOMProperties();
                    iVisitedBOMViewTab = 0;
                    iVisitedOldRevision = 0;
                    iVisitedDOCViewTab = 0;
                    iVisitedBOMCustomCharacteristic = 0;
                }
            }
            catch (Exception oEx)
            {
                MessageBox.Show(oEx.Message, oTools.ApplicationName, MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(oEx.ToString(), oEx.Message, "", this.Name, WBSModules.BOM.ToString());
                }
                catch { }
            }
            finally
            {
                strMsg = null;
            }
        }

        /// <summary>
        /// Starts a change request for this BOM after confirming that the Revise action is allowed
        /// for it.
        /// </summary>
        private void nbiRevise_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            var objDocumentTools = new DocumentTools(ref oTools);
            try
            {
                var strRetMessage = string.Empty;
                var iValue = -1;
                // CheckExtendedObjects returns -1 when the action is not allowed. It may place an
                // explanation in strRetMessage by reference.
                iValue = objDocumentTools.CheckExtendedObjects((int)WBSModules.BOM, Enumerators.BOM_Actions.Revise.ToString(), BOM_ID, ref strRetMessage);
                if (iValue == -1)
                {
                    // The returned explanation is preferred. Only when it is empty is the message
                    // looked up by key used instead.
                    if (strRetMessage.Length > 0)
                    {
                        sErr = strRetMessage;
                        // Throwing here passes the text to the catch below, which shows it as an
                        // error and logs it. Nothing after this point runs.
                        throw new Exception(sErr);
                    }
                    sErr = WMsg.MsgManager.GetMessage("M_5207");
                    throw new Exception(sErr);
                }
                // The change-request event is raised only for a non-negative parent BOM id, but
                // the refresh and the flag reset run either way.
                if (iParentBomId >= 0)
                    oTools.RaiseBOMCR_Event(iParentBomId, 0);
                ShowBOMProperties();
                iVisitedBOMViewTab = 0;
                iVisitedOldRevision = 0;
                iVisitedDOCViewTab = 0;
                iVisitedBOMCustomCharacteristic = 0;
            }
            catch (Exception oEx)
            {
                MessageBox.Show(oEx.Message, oTools.ApplicationName, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                try
                {
                    oTools.ErrorLog(oEx.ToString(), oEx.Message, "", this.Name, WBSModules.BOM.ToString());
                }
                catch { }
            }
        }

        /// <summary>
        /// Shows the workflow dialog on its Task tab for the data in oDsWorkflow, which
        /// nbiAssignWFx_LinkClicked fills through GetWorkflowData. If the dialog returns -1,
        /// nothing else happens. Otherwise CheckEntryStillThere is asked about the same data, and a
        /// -1 from it closes this form.
        /// </summary>
        private void RouteWorkflow()
        {
            int retVal = -1;
            string sModule = string.Empty;
            try
            {
                Workflow.CommonSearch oWorkflowCommonSearch = new Workflow.CommonSearch(ref oTools);
                Workflow.cWorkFlow objWorkFlow = new Workflow.cWorkFlow(ref oTools);
                retVal = oWorkflowCommonSearch.ShowWorkFlow(Workflow.cWorkFlow.DefaultWorkflowTab.Task, oDsWorkflow, Workflow.cWorkFlow.SendUIOption.Normal, ref sModule);
                if (retVal == -1) return;
                retVal = objWorkFlow.CheckEntryStillThere(oDsWorkflow, ref sModule);
                if (retVal == -1)
                {
                    Close();
                }
            }

            catch (Exception oEx)
            {
                // The error text is a module-specific message looked up by key, then a blank line,
                // then the exception's own message.
                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1668"), (int)ETCommon.WBSModules.BOM, true) + "\n\n" + oEx.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                try
                {
                    oTools.ErrorLog(oEx.ToString(), oEx.Message, "", this.Name, WBSModules.BOM.ToString());
                }
                catch { }
            }
        }

        private void xtlDocs_FocusedNodeChanged(object sender,DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
        }

        /// <summary>
        /// Routes the BOM into its workflow after checking that the Send action is allowed. After
        /// RouteWorkflow the tab flags are cleared, but ShowBOMProperties is not called here, so
        /// the header is not refreshed. RouteWorkflow may also have closed the form already.
        /// </summary>
        private void nbiRoute_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            var objDocumentTools = new DocumentTools(ref oTools);
            try
            {
                var strRetMessage = string.Empty;
                var iValue = -1;
                iValue = objDocumentTools.CheckExtendedObjects((int)WBSModules.BOM, Enumerators.BOM_Actions.Send.ToString(), BOM_ID, ref strRetMessage);

                if (iValue == -1)
                {
                   if (strRetMessage.Length > 0)
                    {
                        sErr = strRetMessage;
                        throw new Exception(sErr);
                    }
                    sErr = WMsg.MsgManager.GetMessage("M_5207");
                    throw new Exception(sErr);
                }
                RouteWorkflow();
                iVisitedBOMViewTab = 0;
                iVisitedOldRevision = 0;
                iVisitedDOCViewTab = 0;
                iVisitedBOMCustomCharacteristic = 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                try
                {
                    // This handler logs with the literal module name "BOM" instead of the enum's
                    // string form.
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch { }

            }
        }

        /// <summary>
        /// Shows the workflow for the parent BOM, identified to BOMUtilities by the module name
        /// "BOM".
        /// </summary>
        private void nbiShow_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            var oBOMUtilities = new BOMUtilities(ref oTools);
            try
            {
                oBOMUtilities.ShowWorkflow(iParentBomId, "BOM");
            }
            catch (Exception oEx)
            {
                MessageBox.Show(oEx.Message, oTools.ApplicationName, MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(oEx.ToString(), oEx.Message, "", this.Name, WBSModules.BOM.ToString());
                }
                catch { }
            }
            finally
            {
                oBOMUtilities = null;
            }
        }

        /// <summary>
        /// Clears the workflow assigned to the BOM and resets the navigation items so that a new
        /// workflow can be assigned.
        /// </summary>
        private void nbiFlush_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            var oBOMUtilities = new BOMUtilities(ref oTools);
            var objDocumentTools = new DocumentTools(ref oTools);
            
            try
            {
                var strRetMessage = string.Empty;
                var iValue = -1;
                // The action text is passed exactly as written, including its leading space.
                iValue = objDocumentTools.CheckExtendedObjects((int)WBSModules.BOM, " Flush Workflow".ToString()+ " of", BOM_ID, ref strRetMessage);
                if (iValue == -1)
                {
                   if (strRetMessage.Length > 0)
                    {
                        sErr = strRetMessage;
                        throw new Exception(sErr);
                    }
                    sErr = WMsg.MsgManager.GetMessage("M_5207");
                    throw new Exception(sErr);
                }
                // The status guard applies only when a header row is present. Without one, the
                // status check is skipped and the flush goes ahead.
                if (oDsBOMHdr!=null && oDsBOMHdr.Tables.Count>0 && oDsBOMHdr.Tables[0].Rows.Count>0)
                {
                    // Only a BOM whose BOM_STATUS equals UnderWork may be flushed. Any other
                    // status shows an information message and returns before FlushWorkflow is
                    // called.
                    if(Convert.ToInt32(oDsBOMHdr.Tables[0].Rows[0]["BOM_STATUS"].ToString()) != (int)Enumerators.ObjectStatus.UnderWork)
                    {
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_432"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
                // A return value of 1 means the flush succeeded. Route, Show, Flush and
                // reassign-resource are disabled, the task-workflow item is hidden, and only
                // Assign Workflow stays enabled for the next step.
                if (oBOMUtilities.FlushWorkflow(iParentBomId) == 1)
                {
                    nbiRoute.Enabled = false;

                    nbiShow.Enabled = false;
                    nbiAssignWFx.Enabled = true;
                    nbiFlush.Enabled = false;
                    ShowBOMProperties();
                    iVisitedBOMViewTab = 0;
                    iVisitedOldRevision = 0;
                    iVisitedDOCViewTab = 0;
                    iVisitedBOMCustomCharacteristic = 0;
                    navBarItemReassignResource.Enabled = false;
                    nbiShow.Enabled = false;
                    navBarItemTaskWorkflow.Visible = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, WBSModules.BOM.ToString());
                }
                catch { }


            }
            finally
            {
                oBOMUtilities = null;
            }
        }

        private void nbcBOM_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Closes the form, which raises the FormClosing handler above.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void nbcBOM_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {

        }

        /// <summary>
        /// Raises a fast-track change request for the BOM. It uses the same permission check, with
        /// the action text "Fast Track Revise", and the same refresh and flag reset as the normal
        /// revise.
        /// </summary>
        private void nbiFastTrakCR_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {

            var objDocumentTools = new DocumentTools(ref oTools);
            try
            {
                var strRetMessage = string.Empty;
                var iValue = -1;
                iValue = objDocumentTools.CheckExtendedObjects((int)WBSModules.BOM, "Fast Track Revise", BOM_ID, ref strRetMessage);
                if (iValue == -1)
                {
                   if (strRetMessage.Length > 0)
                    {
                        sErr = strRetMessage;
                        throw new Exception(sErr);
                    }
                    sErr = WMsg.MsgManager.GetMessage("M_5207");
                    throw new Exception(sErr);
                }
                if (iParentBomId >= 0)
                    oTools.FastTrakBOMCR_Event(iParentBomId, 0);
                ShowBOMProperties();
                iVisitedBOMViewTab = 0;
                iVisitedOldRevision = 0;
                iVisitedDOCViewTab = 0;
                iVisitedBOMCustomCharacteristic = 0;
            }
            catch (Exception oEx)
            {
                MessageBox.Show(oEx.Message, oTools.ApplicationName, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                try
                {
                    oTools.ErrorLog(oEx.ToString(), oEx.Message, "", this.Name, WBSModules.BOM.ToString());
                }
                catch { }
            }
        }

        /// <summary>
        /// Starts a change request for the single document selected in the documents tree.
        /// </summary>
        private void mnuRevise_Click(object sender, EventArgs e)
        {
            try
            {
                int iIdocID = -1;
                // With an empty tree, the menu item returns silently without a message.
                if (xtlDocs.Nodes.Count == 0) return;
                if (xtlDocs.Selection[0] != null) xtlDocs.MakeNodeVisible(xtlDocs.Selection[0]);
                // Exactly one selected node is required. Zero or several selected nodes show an
                // information message and stop.
                if (xtlDocs.Selection.Count != 1)
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_3322"), oTools.ApplicationName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The document id is read from the node's IDOC_ID column. A value below 1 is
                // rejected with a message, so neither 0 nor -1 ever reaches the change-request
                // event.
                iIdocID = Convert.ToInt32(xtlDocs.Selection[0]["IDOC_ID"].ToString());
                if (iIdocID < 1)
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_3353"), oTools.ApplicationName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Raises the document change-request event with 0 as the second argument, then
                // refreshes the BOM and forces all tabs to reload.
                oTools.RaiseDocumentCR_Event(iIdocID, 0);
                ShowBOMProperties();
                iVisitedBOMViewTab = 0;
                iVisitedOldRevision = 0;
                iVisitedDOCViewTab = 0;
                iVisitedBOMCustomCharacteristic = 0;
            }
            catch (Exception oEx)
            {

                MessageBox.Show(oEx.Message, oTools.ApplicationName, MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(oEx.ToString(), oEx.Message, "", this.Name, WBSModules.BOM.ToString());
                }
                catch { }
            }
        }

        /// <summary>
        /// Does the same as mnuRevise_Click, with the same selection and id checks, but raises the
        /// fast-track document change request instead.
        /// </summary>
        private void mnuFastTrackCR_Click(object sender, EventArgs e)
        {
            try
            {
                int iIdocID = -1;
                if (xtlDocs.Nodes.Count == 0) return;
                if (xtlDocs.Selection[0] != null) xtlDocs.MakeNodeVisible(xtlDocs.Selection[0]);
                if (xtlDocs.Selection.Count != 1)
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_3322"), oTools.ApplicationName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                iIdocID = Convert.ToInt32(xtlDocs.Selection[0]["IDOC_ID"].ToString());
                if (iIdocID < 1)
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_3353"), oTools.ApplicationName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                oTools.FastTrakDocumentCR_Event(iIdocID, 0);
                ShowBOMProperties();
                iVisitedBOMViewTab = 0;
                iVisitedOldRevision = 0;
                iVisitedDOCViewTab = 0;
                iVisitedBOMCustomCharacteristic = 0;
            }
            catch (Exception oEx)
            {

                MessageBox.Show(oEx.Message, oTools.ApplicationName, MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(oEx.ToString(), oEx.Message, "", this.Name, WBSModules.BOM.ToString());
                }
                catch { }
            }
        }

        /// <summary>
        /// Paints configurable nodes of a multi-level BOM tree with a light-grey background and
        /// black text. Single-level BOMs are never restyled. The focused node keeps the tree's own
        /// focus appearance.
        /// </summary>
        private void xtlBOM_NodeCellStyle(object sender, DevExpress.XtraTreeList.GetCustomNodeCellStyleEventArgs e)
        {
            try
            {
                if (eBOMCategory == CEnum.BOMCategory.SingleLevel) return;
                if (e.Node == xtlBOM.FocusedNode) return;
                // A node whose IS_CONFIGURABLE value is missing or not numeric throws here. The
                // empty catch then leaves that cell in its default style, without logging, so
                // painting continues.
                if (Convert.ToInt32(e.Node.GetValue("IS_CONFIGURABLE").ToString()) == 1)
                {
                    e.Appearance.BackColor = Color.LightGray;
                    e.Appearance.ForeColor = Color.Black;
                }
            }
            catch { }
        }

        /// <summary>
        /// Assigns a workflow to the BOM and then sets up the workflow navigation items to match
        /// the kind of workflow that was assigned.
        /// </summary>
        private void nbiAssignWFx_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            var oBOMUtilities = new BOMUtilities(ref oTools);
            var iRetVal = (CEnum.WorkflowAction)0; 
            var objDocumentTools = new DocumentTools(ref oTools);
            var oDocumentWorkflow = new Workflow.cWorkFlow(ref oTools);
            bool sMyWorkflow=false;
            bool isGuidedWorkflow = false;
            int iWorkflow_ID = -1;
            string strWorkflowName = string.Empty;

            try
            {
                var strRetMessage = string.Empty;
                var iValue = -1;
                iValue = objDocumentTools.CheckExtendedObjects((int)WBSModules.BOM, "Assign Workflow to" , BOM_ID, ref strRetMessage);
                if (iValue == -1)
                {
                   if (strRetMessage.Length > 0)
                    {
                        sErr = strRetMessage;
                        throw new Exception(sErr);
                    }
                    sErr = WMsg.MsgManager.GetMessage("M_5207");
                    throw new Exception(sErr);
                }
                // Uses the same UnderWork status guard as the flush command. A missing header row
                // skips the check.
                if (oDsBOMHdr != null && oDsBOMHdr.Tables.Count > 0 && oDsBOMHdr.Tables[0].Rows.Count > 0)
                {
                    if (Convert.ToInt32(oDsBOMHdr.Tables[0].Rows[0]["BOM_STATUS"].ToString()) != (int)Enumerators.ObjectStatus.UnderWork)
                    {
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_432"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
                // A return value of 1 means the workflow was assigned. Any other value leaves the
                // navigation items and the tabs unchanged.
                if (oBOMUtilities.AssignWorkflow(iParentBomId) == 1)
                {
                    nbiAssignBOM.Enabled = false;
                    int iTaskId = -1;
                    string sModule = string.Empty;
                    // The public-tools object is created once and kept in the field, so later
                    // clicks reuse it.
                    if (oWBSTools == null)
                        oWBSTools = new WBSPublicTools(ref oTools);
                    // GetWorkflowData fills oDsWorkflow by reference. RouteWorkflow later passes
                    // that dataset to the workflow dialog and to CheckEntryStillThere.
                    iRetVal = oBOMUtilities.GetWorkflowData(ref oDsWorkflow, iParentBomId);

                    // Fills sMyWorkflow, isGuidedWorkflow, the workflow id and the workflow name
                    // through its ref parameters; only the two flags are used below.
                    oDocumentWorkflow.HasWorkFlowIsGuidedWorkflow(iParentBomId, "BOM", ref sMyWorkflow, ref isGuidedWorkflow, ref iWorkflow_ID, ref strWorkflowName);
                    // When sMyWorkflow is true, reassigning resources is enabled only for a guided
                    // workflow, and the Show item is visible. When it is false,
                    // Get_Task_ID_LinkItem decides: a Resource folder type with a positive task id
                    // shows the task-workflow item instead of Show.
                    if(sMyWorkflow)
                    {
                        if (isGuidedWorkflow)
                        {                            
                            navBarItemReassignResource.Enabled = true;
                        }
                        else
                        {                            
                            navBarItemReassignResource.Enabled = false;
                        }
                        nbiShow.Visible = true;
                        navBarItemTaskWorkflow.Visible = false;
                    }
                    else
                    {
                        navBarItemReassignResource.Enabled = false;
                        if (oWBSTools.Get_Task_ID_LinkItem(BOM_ID, ref iTaskId, "BOM", ref sModule) == (int)Enumerators.FolderType.Resource && iTaskId > 0)
                        {
                            nbiShow.Visible = false;
                            navBarItemTaskWorkflow.Visible = true;
                        }
                        else
                        {
                            nbiShow.Visible = true;
                            navBarItemTaskWorkflow.Visible = false;
                        }
                    }

                    // A validated result enables Show and Flush. An aborted result also enables
                    // Route. Any other result leaves those three items as they were.
                    if (iRetVal == CEnum.WorkflowAction.validated)
                    {
                        nbiShow.Enabled = true;
                        nbiFlush.Enabled = true;
                    }
                    else if (iRetVal == CEnum.WorkflowAction.aborted)
                    {
                        nbiRoute.Enabled = true;
                        nbiFlush.Enabled = true;
                        nbiShow.Enabled = true;
                    }
                    ShowBOMProperties();
                    iVisitedBOMViewTab = 0;
                    iVisitedOldRevision = 0;
                    iVisitedDOCViewTab = 0;
                    iVisitedBOMCustomCharacteristic = 0;
                }
            }
            catch (Exception oEx)
            {

                MessageBox.Show(oEx.Message, oTools.ApplicationName, MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(oEx.ToString(), oEx.Message, "", this.Name, WBSModules.BOM.ToString());
                }
                catch { }
            }
            finally
            {
                oBOMUtilities = null;
            }
        }

        /// <summary>
        /// Wraps BulkCopy so that any failure is shown and logged instead of escaping the menu
        /// click.
        /// </summary>
        private void tsmBulkCopy_Click(object sender, EventArgs e)
        {
            try
            {
                BulkCopy();
            }
            catch (Exception oEx)
            {

                MessageBox.Show(oEx.Message, oTools.ApplicationName, MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(oEx.ToString(), oEx.Message, "", this.Name, WBSModules.BOM.ToString());
                }
                catch { }
            }
        }

        /// <summary>
        /// Scales the displayed quantity of each child node by its parent's displayed quantity the
        /// first time the parent is expanded.
        /// </summary>
        private void xtlBOM_AfterExpand(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            double dbQty = 0;
            try
            {//DISPLAY_QTY
                // A null Tag means this node's children have not been scaled yet. Tag is set to 1
                // afterwards, so collapsing and expanding again does not multiply a second time.
                if (e.Node.Tag == null)
                {
                    // The parent's DISPLAY_QTY has itself already been scaled if its own parent
                    // was expanded earlier, so quantities multiply down the levels. For example, a
                    // grandparent of 2 and a parent of 3 give the parent 6.000, and a grandchild
                    // of 0.5 then shows 3.000.
                    dbQty = Convert.ToDouble(e.Node.GetValue("DISPLAY_QTY").ToString());
                    for (int iCount = 0; iCount < e.Node.Nodes.Count; iCount++)
                    {
                        // Only direct children are updated here. Deeper nodes are scaled when
                        // their own parent is expanded. Each value is stored as text with three
                        // decimals, so 2 × 1.5 is shown as 3.000.
                        e.Node.Nodes[iCount].SetValue("DISPLAY_QTY", Convert.ToDouble(dbQty * Convert.ToDouble(e.Node.Nodes[iCount].GetValue("DISPLAY_QTY").ToString())).ToString("0.000"));
                    }
                    e.Node.Tag = 1;
                }
                // Turns off automatic column widths so that BestFit can size the status column to
                // its contents. This runs on every expansion, not only the first.
                xtlBOM.OptionsView.AutoWidth = false;
                tlcBOMStatusId.BestFit();
            }
            catch(Exception oEx) 
            {
                try
                {
                    oTools.ErrorLog(oEx.ToString(), oEx.Message, "", this.Name, WBSModules.BOM.ToString());
                }
                catch { }
            }
        }

        /// <summary>
        /// Stops a node from expanding when its CAN_VIEW value is 0. If CAN_VIEW is missing or not
        /// numeric, the exception is swallowed and e.CanExpand is left unchanged.
        /// </summary>
        private void xtlBOM_BeforeExpand(object sender, DevExpress.XtraTreeList.BeforeExpandEventArgs e)
        {
            try
            {
                if (Convert.ToInt32(e.Node.GetValue("CAN_VIEW").ToString()) == 0)
                {
                    e.CanExpand = false;
                }
            }
            catch { }
        }

        /// <summary>
        /// Shows the generated BOM for this parent BOM through BOMUtilities.
        /// </summary>
        private void nbiGeneratedBOM_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            
            var oBOMUtilities = new BOMUtilities(ref oTools);
            try
            {
                oBOMUtilities.ShowGeneratedBOM(iParentBomId);
            }
            catch (Exception oEx)
            {
                MessageBox.Show(oEx.Message, oTools.ApplicationName, MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(oEx.ToString(), oEx.Message, "", this.Name, WBSModules.BOM.ToString());
                }
                catch { }
            }
            finally
            {
                oBOMUtilities = null;
            }
        }

        /// <summary>
        /// Opens the property form of the related standard BOM as a single-level BOM. Ids below 1
        /// make the click do nothing.
        /// </summary>
        private void nbiRelatedStandardBOM_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
 
            var oBOMUtilities = new BOMUtilities(ref oTools);
            try
            {
                if (iStandardBOMId < 1) return;
                oBOMUtilities.ShowBOMPropertyValue(iStandardBOMId, CEnum.BOMCategory.SingleLevel);
            }
            catch (Exception oEx)
            {
                MessageBox.Show(oEx.Message, oTools.ApplicationName, MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(oEx.ToString(), oEx.Message, "", this.Name, WBSModules.BOM.ToString());
                }
                catch { }
            }
            finally
            {
                oBOMUtilities = null;
            }
        }

        /// <summary>
        /// Shows the minimize, restore and close toolstrip buttons only while the form is
        /// maximized, and hides them in every other window state.
        /// </summary>
        private void frmBOMPropertyValues_Resize(object sender, EventArgs e)
        {
            try
            {
                if (WindowState == FormWindowState.Maximized)
                {
                    tsbMinimize.Visible = true;
                    tsbRestore.Visible = true;
                    tsbClose.Visible = true;
                }
                else
                {
                    tsbMinimize.Visible = false;
                    tsbRestore.Visible = false;
                    tsbClose.Visible = false;
                }
            }
            catch { }
        }

    }
}
