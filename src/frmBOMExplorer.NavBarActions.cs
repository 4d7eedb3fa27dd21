/*
 * Handles the BOM explorer's navigation-bar and context-menu commands: completing, releasing and
 * importing the BOM on the selected tree row, export, copy and paste, view reset, BOM properties,
 * row shading and remapping of configurable items. The handlers that act on data take their input
 * from the first selected node of the xtlBOM tree. They read string cells such as CHILD_BOM_ID and
 * BOM_ID and convert them to integers. The handlers that change data share one sequence: detach
 * the tree's SelectionChanged and FocusedNodeChanged handlers, clear bEnableSelectionChange, save
 * the tree state, do the work and refill the tree through FillBOMDetails(iParentBOMId, false). A
 * finally block then reloads the tree state, sets the flag and reattaches the handlers. Errors are
 * shown in a message box and passed to oTools.ErrorLog, and any failure of the logging itself is
 * swallowed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Shared;
using static Shared.NucleusEnumerators;
using WSecurity;
using WMsg;
using WBizLogics;
using Workflow;

using DevExpress.XtraTreeList;


namespace BOM
{
    public partial class frmBOMExplorer : System.Windows.Forms.Form
    {
        #region Tool Bar Functions

        /// <summary>
        /// Runs CompleteBOM on the BOM named by the first selected row's CHILD_BOM_ID, with the
        /// form field bCompleteSingle set to false just before the call. The tree is refilled only
        /// when CompleteBOM returns 1 and hands back a non-empty status through sStatus.
        /// </summary>
        private void nbiCompletionAll_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            int iBOMID = 0;
            BOMUtilities oBOMTools = new BOMUtilities(ref oTools);
            string sStatus = string.Empty;

            try
            {
                // An unloaded parent BOM, an empty tree or an empty selection ends the handler
                // before anything is detached, but the finally block still runs on these returns.
                if (iParentBOMId <= 0) return;
                if (xtlBOM.Nodes.Count == 0) return;
                if (xtlBOM.Selection.Count == 0) return;

                // The handlers are detached and bEnableSelectionChange is cleared so that
                // MakeNodeVisible and the later refill do not run the selection logic while the
                // command is in progress. Finally restores both.
                xtlBOM.SelectionChanged -= new EventHandler(xtlBOM_SelectionChanged);
                xtlBOM.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(xtlBOM_FocusedNodeChanged);
                bEnableSelectionChange = false;

                SaveTreeGridState();

                if (xtlBOM.Selection[0] != null)
                    xtlBOM.MakeNodeVisible(xtlBOM.Selection[0]);

                // A row with an empty CHILD_BOM_ID has no BOM of its own. Returning here also
                // avoids Convert.ToInt32(""), which throws a FormatException.
                if (xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString() == "") return;
                iBOMID = Convert.ToInt32(xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString());

                if (iBOMID > 0)
                {
                    bCompleteSingle = false;
                    // Only a return value of 1 counts as success. Any other value leaves both the
                    // tree and the status box as they were.
                    if (oBOMTools.CompleteBOM(iBOMID, bCompleteSingle, ref sStatus) == 1)
                    {
                        if (sStatus != "")
                        {
                            // The status box is written only when the selected row's BOM_ID cell
                            // is empty. Its Tag gets 1 here, where the release handler stores 2.
                            if (xtlBOM.Selection[0]["BOM_ID"].ToString() == "")
                            {
                                txtStatus.Text = sStatus;
                                txtStatus.Tag = 1;
                            }

                            // The refill uses the loaded top-level id iParentBOMId, not iBOMID, so
                            // the whole displayed structure reloads and not just the completed
                            // sub-BOM.
                            FillBOMDetails(iParentBOMId, false);
                            EnableItemOptions();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // The user sees the exception message. A failure inside ErrorLog is swallowed so
                // it can neither hide the first error nor escape the click handler.
                MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                oBOMTools = null;
                sStatus = null;

                // Runs on every exit path, including the early returns above. It reapplies the
                // saved tree state and re-enables selection processing.
                LoadTreeGridState();
                bEnableSelectionChange = true;
                // Removing each handler before adding it leaves exactly one subscription. Removing
                // a delegate that is not attached does nothing, so the pair works whether or not
                // the try block got as far as detaching.
                xtlBOM.SelectionChanged -= new EventHandler(xtlBOM_SelectionChanged);
                xtlBOM.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(xtlBOM_FocusedNodeChanged);
                xtlBOM.SelectionChanged += new EventHandler(xtlBOM_SelectionChanged);
                xtlBOM.FocusedNodeChanged += new FocusedNodeChangedEventHandler(xtlBOM_FocusedNodeChanged);
            }
        }

        /// <summary>
        /// Delegates to ShowImport. Any exception is shown and logged instead of escaping the click
        /// event.
        /// </summary>
        private void nbiImportExcel_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                ShowImport();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }

        /// <summary>
        /// Opens frmImportBOM for the selected row's BOM after a chain of gates: edit access on the
        /// loaded parent BOM, a part genealogy lookup, modify-BOM access for the part's plant, the
        /// workflow stage check, a category genealogy key lookup and the rule that only a BOM under
        /// edit can be imported into. Each failed gate shows a message and returns.
        /// </summary>
        private void nbiImportBOM_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            int iBOMID = 0;
            int iPartID = 0;
            int iIsUnderRevision = 0;
            BOMUtilities oBOMTools = new BOMUtilities(ref oTools);
            CEnum.BOM_Status eStatus = CEnum.BOM_Status.BOM_UNDER_EDIT;
            CEnum.BOMCategory eBOMCategory = CEnum.BOMCategory.CATEGORY_MATERIAL;
            CSecurity osecurity = new CSecurity(ref oTools);
            cWorkFlow oWorkFlow = new cWorkFlow(ref oTools);

            bool boolIsMyAccessStage = false;
            // WF_Type starts at 1, so the workflow stage check below runs only if HasWorkFlow
            // writes 0 into it.
            int WF_Type = 1;
            bool boolWFMoveAccess = false;
            int iCurrUsrWF = -1;
            int iGenoKey = 0;
            int iPartGenoKey = 0;

            int iPlantID = 0;
            string strGenoLabel = string.Empty;

            try
            {
                sErr = string.Empty;
                iRet = -1;

                // Create-or-edit access on the loaded parent BOM is checked first. A denial shows
                // the reason that the check returns in sErr.
                if (!osecurity.SM_CheckSecurity(Nucleus_Objects.BOM, iParentBOMId, oTools.LoginName, CSecurity.SecurityAccess.CreateOrEditAccess, ref sErr))
                {
                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (iParentBOMId <= 0) return;
                if (xtlBOM.Nodes.Count == 0) return;
                if (xtlBOM.Selection.Count == 0) return;

                xtlBOM.SelectionChanged -= new EventHandler(xtlBOM_SelectionChanged);
                xtlBOM.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(xtlBOM_FocusedNodeChanged);
                bEnableSelectionChange = false;

                SaveTreeGridState();

                if (xtlBOM.Selection[0] != null)
                    xtlBOM.MakeNodeVisible(xtlBOM.Selection[0]);

                // When CHILD_BOM_ID is empty, all three ids stay 0, and the flow ends at the
                // M_3414 message in the final else branch. CHILD_PART_ID and IS_UNDER_REV are
                // converted without an empty check, so an empty cell there throws into the catch
                // block.
                if (xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString() != "")
                {
                    iBOMID = Convert.ToInt32(xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString());
                    iPartID = Convert.ToInt32(xtlBOM.Selection[0]["CHILD_PART_ID"].ToString());
                    iIsUnderRevision = Convert.ToInt32(xtlBOM.Selection[0]["IS_UNDER_REV"].ToString());
                }

                if (iBOMID > 0)
                {
                    sErr = string.Empty;
                    // The genealogy lookup must succeed, or the import stops with M_6064. The
                    // details lookup supplies iPlantID for the plant-level check. If
                    // GetPartDetailsByBOM does not return SUCCESS, no plant check runs and the
                    // flow goes on to the workflow check.
                    if (oCBOM.GetPartGenokeyByBOM(iBOMID, ref iPartGenoKey, ref strGenoLabel, ref sErr) == CEnum.ReturnCodes.SUCCESS)
                    {
                        iRet = -1;
                        if (oCBOM.GetPartDetailsByBOM(iBOMID, ref iPartGenoKey, ref iPlantID, ref strGenoLabel, ref sErr) == CEnum.ReturnCodes.SUCCESS)
                        {
                            // Access is checked on the part master keyed by the plant id, with
                            // ModifyBomAccess rights.
                            if (!osecurity.SM_CheckSecurity(Nucleus_Objects.PARTMASTER, iPlantID, oTools.LoginName, CSecurity.SecurityAccess.ModifyBomAccess, ref sErr))
                            {
                                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(MsgManager.GetMessage("M_6064"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    // With a positive HasWorkFlow result, move access and WF_Type 0,
                    // CurrUsrInActStage is consulted. A positive result that leaves
                    // boolIsMyAccessStage false blocks the import with M_4400.
                    if (oWorkFlow.HasWorkFlow(iBOMID, "BOM", ref boolWFMoveAccess, ref WF_Type, ref sErr) > 0)
                    {
                        if (boolWFMoveAccess && WF_Type == 0)
                        {
                            iCurrUsrWF = -1;
                            iCurrUsrWF = oWorkFlow.CurrUsrInActStage(iBOMID, "BOM", ref boolIsMyAccessStage, ref sErr);

                            if (iCurrUsrWF > 0 && !boolIsMyAccessStage)
                            {
                                MessageBox.Show(MsgManager.GetMessage("M_4400"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                    }

                    // BOM_STATUS maps as follows: 0 gives BOM_UNDER_EDIT, 1 gives BOM_RELEASED,
                    // and any other value, for example 2, gives BOM_FROZEN.
                    if (Convert.ToInt32(xtlBOM.Selection[0]["BOM_STATUS"].ToString()) == 0)
                    {
                        eStatus = CEnum.BOM_Status.BOM_UNDER_EDIT;
                    }
                    else if (Convert.ToInt32(xtlBOM.Selection[0]["BOM_STATUS"].ToString()) == 1)
                    {
                        eStatus = CEnum.BOM_Status.BOM_RELEASED;
                    }
                    else
                    {
                        eStatus = CEnum.BOM_Status.BOM_FROZEN;
                    }

                    // BOM_CATEGORY_ID 1 selects the material category, and every other value,
                    // including 0, selects process. That category's genealogy key is fetched into
                    // the local iGenoKey, and a -1 result stops with sErr shown.
                    if (Convert.ToInt32(xtlBOM.Selection[0]["BOM_CATEGORY_ID"].ToString()) == 1)
                    {
                        eBOMCategory = CEnum.BOMCategory.CATEGORY_MATERIAL;

                        if ((int)oCBOM.GetBOMCategoryGenoKey(ref iGenoKey, eBOMCategory, ref sErr) == -1)
                        {
                            MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                    else
                    {
                        eBOMCategory = CEnum.BOMCategory.CATEGORY_PROCESS;
                        if ((int)oCBOM.GetBOMCategoryGenoKey(ref iGenoKey, eBOMCategory, ref sErr) == -1)
                        {
                            MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }

                    // Only a BOM under edit can be imported into. Released or frozen BOMs stop
                    // here with M_437.
                    if (eStatus != CEnum.BOM_Status.BOM_UNDER_EDIT)
                    {
                        MessageBox.Show(MsgManager.GetMessage("M_437"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    // The dialog gets the category, its genealogy key and the status. It also gets
                    // the original BOM id, its part id and the under-revision flag read from the
                    // selected row.
                    frmImportBOM oFrmImportBOM = new frmImportBOM(ref oTools, eBOMCategory, iGenoKey, eStatus);

                    oFrmImportBOM.OriginalBOMID = iBOMID;
                    oFrmImportBOM.OriginalParentPartID = iPartID;
                    oFrmImportBOM.BOMISUnderRevision = iIsUnderRevision;
                    oFrmImportBOM.ShowDialog();

                    // The refill runs after the modal dialog closes whatever happened inside it,
                    // because the ShowDialog result is not examined.
                    FillBOMDetails(iParentBOMId, false);
                    EnableItemOptions();
                }
                else
                {
                    // Reached when the selected row has no CHILD_BOM_ID value or that value
                    // converts to 0 or below.
                    MessageBox.Show(MsgManager.GetMessage("M_3414"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                osecurity = null;

                // As in the other commands, this restores the tree state and selection processing
                // on every exit and leaves each tree handler attached once.
                LoadTreeGridState();
                bEnableSelectionChange = true;

                oBOMTools = null;
                oWorkFlow = null;

                xtlBOM.SelectionChanged -= new EventHandler(xtlBOM_SelectionChanged);
                xtlBOM.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(xtlBOM_FocusedNodeChanged);
                xtlBOM.SelectionChanged += new EventHandler(xtlBOM_SelectionChanged);
                xtlBOM.FocusedNodeChanged += new FocusedNodeChangedEventHandler(xtlBOM_FocusedNodeChanged);

                strGenoLabel = null;
            }
        }

        /// <summary>
        /// The release counterpart of the completion handler. It calls ReleaseBOM with RELEASE_ALL
        /// on the selected row's CHILD_BOM_ID and refreshes only when that call returns 1 with a
        /// non-empty status.
        /// </summary>
        private void nbiReleaseAll_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            int iBOMID = 0;
            BOMUtilities oBOMTools = new BOMUtilities(ref oTools);
            string sStatus = string.Empty;

            try
            {
                if (iParentBOMId <= 0) return;
                if (xtlBOM.Nodes.Count == 0) return;
                if (xtlBOM.Selection.Count == 0) return;

                xtlBOM.SelectionChanged -= new EventHandler(xtlBOM_SelectionChanged);
                xtlBOM.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(xtlBOM_FocusedNodeChanged);
                bEnableSelectionChange = false;

                SaveTreeGridState();

                if (xtlBOM.Selection[0] != null)
                    xtlBOM.MakeNodeVisible(xtlBOM.Selection[0]);

                // The same empty check as in completion keeps Convert.ToInt32 from throwing on a
                // row without its own BOM.
                if (xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString() == "") return;
                iBOMID = Convert.ToInt32(xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString());

                if (iBOMID > 0)
                {
                    if (oBOMTools.ReleaseBOM(iBOMID, Shared.Enumerators.BOM_Actions.RELEASE_ALL, ref sStatus) == 1)
                    {
                        if (sStatus != "")
                        {
                            // For a row with an empty BOM_ID, the status box gets the release
                            // message with Tag 2, and the form's IsUnderRevision is reset to 0.
                            if (xtlBOM.Selection[0]["BOM_ID"].ToString() == "")
                            {
                                txtStatus.Text = sStatus;
                                txtStatus.Tag = 2;
                                IsUnderRevision = 0;
                            }

                            FillBOMDetails(iParentBOMId, false);
                            EnableItemOptions();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                oBOMTools = null;
                sStatus = null;

                LoadTreeGridState();
                bEnableSelectionChange = true;
                xtlBOM.SelectionChanged -= new EventHandler(xtlBOM_SelectionChanged);
                xtlBOM.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(xtlBOM_FocusedNodeChanged);
                xtlBOM.SelectionChanged += new EventHandler(xtlBOM_SelectionChanged);
                xtlBOM.FocusedNodeChanged += new FocusedNodeChangedEventHandler(xtlBOM_FocusedNodeChanged);
            }
        }

        private void nbiExportExcel_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            ExportToExcel(false);
        }

        /// <summary>
        /// Copy and paste each have a navigation-bar entry and a context-menu entry that call the
        /// same CopyBOM and PasteBOM methods, so both routes behave alike.
        /// </summary>
        private void nbiCopy_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            CopyBOM();
        }

        private void tsmCopy_Click(object sender, EventArgs e)
        {
            CopyBOM();
        }

        private void nbiPaste_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            PasteBOM();
        }

        private void tsmPaste_Click(object sender, EventArgs e)
        {
            PasteBOM();
        }

        private void tsmChooseColumns_Click(object sender, EventArgs e)
        {
            ShowColCustomization();
        }

        private void tsmCustomViews_Click(object sender, EventArgs e)
        {
            SaveViews();
        }

        /// <summary>
        /// Returns to the default view: iActiveView and iViewFileId go to 0, defaults are restored
        /// and the tree is refilled under a wait cursor. Exceptions are swallowed without a
        /// message, and finally restores the cursor either way.
        /// </summary>
        private void tsmNormalView_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                iActiveView = 0;
                iViewFileId = 0;
                RestoreDefaults();
                FillBOMDetails(iParentBOMId, false);
            }
            catch { }
            finally
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        private void nbiLegends_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            ShowLegands();
        }

        #endregion

        #region Context Menu Functions

        /// <summary>
        /// The navigation-bar entry and the context-menu entry both open ShowItemDetails.
        /// </summary>
        private void nbiItemDetails_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            ShowItemDetails();
        }

        private void tsmItemDetails_Click(object sender, EventArgs e)
        {
            ShowItemDetails();
        }

        /// <summary>
        /// Wraps ShowBOMDetails. An exception escaping it shows M_1253 instead of the exception
        /// text and is logged.
        /// </summary>
        private void tsmBOMProperties_Click(object sender, EventArgs e)
        {
            try
            {
                ShowBOMDetails();
            }
            catch (Exception exc)
            {
                MessageBox.Show(MsgManager.GetMessage("M_1253"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }

        /// <summary>
        /// Opens frmBOMPropertyValues only when exactly one row is selected and it has a positive
        /// CHILD_BOM_ID. The form receives the BOM id, the category and that category's genealogy
        /// key. Selecting two or more rows does nothing.
        /// </summary>
        private void ShowBOMDetails()
        {
            int genokey = -1;

            try
            {
                if (xtlBOM.Nodes.Count == 0) return;
                if (xtlBOM.Selection.Count != 1) return;

                if (xtlBOM.Selection[0] != null)
                    xtlBOM.MakeNodeVisible(xtlBOM.Selection[0]);

                if (xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString() == "") return;
                if (Convert.ToInt32(xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString()) <= 0) return;

                frmBOMPropertyValues FrmBomProperties = new frmBOMPropertyValues(ref oTools);
                FrmBomProperties.BOM_ID = Convert.ToInt32(xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString());

                // Here the mapping is keyed on 0: BOM_CATEGORY_ID 0 gives process and any other
                // value, such as 1, gives material. A -1 from the genealogy key lookup shows sErr,
                // and the dialog is not opened.
                if (Convert.ToInt32(xtlBOM.Selection[0]["BOM_CATEGORY_ID"].ToString()) == 0)
                {
                    FrmBomProperties.BOMCategory = CEnum.BOMCategory.CATEGORY_PROCESS;

                    if ((int)oCBOM.GetBOMCategoryGenoKey(ref genokey, CEnum.BOMCategory.CATEGORY_PROCESS, ref sErr) == -1)
                    {
                        MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    else
                    {
                        FrmBomProperties.GenoKey = genokey;
                    }
                }
                else
                {
                    FrmBomProperties.BOMCategory = CEnum.BOMCategory.CATEGORY_MATERIAL;

                    if ((int)oCBOM.GetBOMCategoryGenoKey(ref genokey, CEnum.BOMCategory.CATEGORY_MATERIAL, ref sErr) == -1)
                    {
                        MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    else
                    {
                        FrmBomProperties.GenoKey = genokey;
                    }
                }

                // The title is "BOM-" followed by the row's PART_NO, so a part number A100 gives
                // "BOM-A100".
                FrmBomProperties.Text = "BOM" + "-" + xtlBOM.Selection[0]["PART_NO"].ToString();

                // IsFromProductStructure is set only when the selected row's BOM is the loaded
                // top-level BOM itself.
                if (Convert.ToInt32(xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString()) == iParentBOMId)
                    FrmBomProperties.IsFromProductStructure = true;

                FrmBomProperties.ShowDialog();
            }
            catch (Exception exc)
            {
                MessageBox.Show(MsgManager.GetMessage("M_1254"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }

        /// <summary>
        /// Shades configurable material rows. Process BOMs and the focused node keep the default
        /// look. A row whose IS_CONFIGURABLE converts to 1 gets a light gray background with black
        /// text. The empty-string test guards the conversion, and any other exception is swallowed
        /// so cell painting continues.
        /// </summary>
        private void xtlBOM_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            try
            {
                if (eBOMCategory == CEnum.BOMCategory.CATEGORY_PROCESS) return;
                // Skipping the focused node leaves the tree's own focus appearance visible on that
                // row.
                if (e.Node == xtlBOM.FocusedNode) return;
                if (e.Node.GetValue("IS_CONFIGURABLE").ToString() != "" && Convert.ToInt32(e.Node.GetValue("IS_CONFIGURABLE").ToString()) == 1)
                {
                    e.Appearance.BackColor = Color.LightGray;
                    e.Appearance.ForeColor = Color.Black;
                }
            }
            catch { }
        }

        /// <summary>
        /// This Event Will modify Variant MAterial BOM Association
        /// </summary>
        private void tsmMapItems_Click(object sender, EventArgs e)
        {
            // Replaces a configurable item under a material BOM. The guards require one selected
            // row, the material category, loaded detail data, a positive PARENT_PART_ID and
            // BOM_ID, and a parent row in oDsBomDtl whose category is not 0. A leaf item is
            // remapped through MapNewItemForConfigPart. An item with children gets a BOM generated
            // through frmGenarateBOMSelection, and its detail row is rewritten to point at it.
            int iSelPartID = 0;
            int iMapedBOMID = 0;
            int iNewBomID = 0;
            int iNewItemNo = 0;

            DataSet ds = new DataSet();
            DataSet dstemp = new DataSet();

            int iParentPartID = 0;
            int iParentBOMID = 0;
            int iIsVariant = 0;
            int iBomUsageID = 0;
            int iBomAltID = 0;
            int iNewBomGroupID = 0;
            int iNewParentPartID = 0;
            int iPlantID = 0;

            DataRow[] drfilter = null;
            DataRow[] drCheck = null;

            CSecurity oCSecurity1 = new CSecurity(ref oTools);
            BOMUtilities oBOMTools = new BOMUtilities(ref oTools);

            string newPartName = string.Empty;
            int iMaterialGenokey = 0;

            try
            {
                if (xtlBOM.Nodes.Count == 0) return;
                if (xtlBOM.Selection.Count != 1) return;
                if (eBOMCategory == CEnum.BOMCategory.CATEGORY_PROCESS) return;
                // Stops when oDsBomDtl is null, has no tables or has an empty first table. The
                // combined test short-circuits, so Tables[0] is read only when a table exists.
                if (!(oDsBomDtl != null && oDsBomDtl.Tables.Count != 0) || oDsBomDtl.Tables[0].Rows.Count == 0) return;

                if (xtlBOM.Selection[0] != null)
                    xtlBOM.MakeNodeVisible(xtlBOM.Selection[0]);

                if (xtlBOM.Selection[0]["PARENT_PART_ID"].ToString() != "" && Convert.ToInt32(xtlBOM.Selection[0]["PARENT_PART_ID"].ToString()) > 0)
                {
                    iParentPartID = Convert.ToInt32(xtlBOM.Selection[0]["PARENT_PART_ID"].ToString());
                }

                if (iParentPartID < 1)
                {
                    MessageBox.Show(MsgManager.GetMessage("M_1357"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (xtlBOM.Selection[0]["BOM_ID"].ToString() != "" && Convert.ToInt32(xtlBOM.Selection[0]["BOM_ID"].ToString()) > 0)
                {
                    iParentBOMID = Convert.ToInt32(xtlBOM.Selection[0]["BOM_ID"].ToString());
                }

                if (iParentBOMID < 1)
                {
                    MessageBox.Show(MsgManager.GetMessage("M_1356"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // drCheck holds the detail row whose CHILD_BOM_ID equals the selected row's
                // BOM_ID, which is the parent BOM's own row. Its usage, variant flag, alternative,
                // plant and group are compared with the generated BOM further down.
                drCheck = oDsBomDtl.Tables[0].Select("CHILD_BOM_ID=" + iParentBOMID);

                if (drCheck.Length == 0)
                {
                    MessageBox.Show(MsgManager.GetMessage("M_1355"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // A parent row with BOM_CATEGORY_ID 0 stops with M_7707. An empty value does not
                // stop here.
                if (drCheck[0]["BOM_CATEGORY_ID"].ToString() != "" && Convert.ToInt32(drCheck[0]["BOM_CATEGORY_ID"].ToString()) == 0)
                {
                    MessageBox.Show(MsgManager.GetMessage("M_7707"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // From here on, the handlers are detached, and every return below passes through
                // finally, which reattaches them.
                bEnableSelectionChange = false;
                xtlBOM.SelectionChanged -= new EventHandler(xtlBOM_SelectionChanged);
                xtlBOM.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(xtlBOM_FocusedNodeChanged);
                SaveTreeGridState();

                // ITEM_ID and ITEM_NO are converted without an empty check. iSelPartID is the item
                // id passed to DeleteBomItem, PermanentDeletion_BomItem and RevokeBomItem.
                iSelPartID = Convert.ToInt32(xtlBOM.Selection[0]["ITEM_ID"].ToString());
                iNewItemNo = Convert.ToInt32(xtlBOM.Selection[0]["ITEM_NO"].ToString());

                // In both branches, a row that is not configurable falls through with no action.
                if (!xtlBOM.Selection[0].HasChildren)
                {
                    if (xtlBOM.Selection[0]["IS_CONFIGURABLE"].ToString() != "" && Convert.ToInt32(xtlBOM.Selection[0]["IS_CONFIGURABLE"].ToString()) == 1)
                    {
                        if (iSelPartID > 0 && iNewItemNo > 0)
                        {
                            sErr = string.Empty;

                            // The item is deleted first, and then MapNewItemForConfigPart runs
                            // with its item number. A result of 1 is followed by
                            // PermanentDeletion_BomItem and a refill, and any other result by
                            // RevokeBomItem on the same id without a refill. If DeleteBomItem
                            // fails, neither follow-up call is made.
                            if (oCBOM.DeleteBomItem(iSelPartID, ref sErr) == CEnum.ReturnCodes.SUCCESS)
                            {
                                if (MapNewItemForConfigPart(iNewItemNo) == 1)
                                {
                                    oCBOM.PermanentDeletion_BomItem(iSelPartID, ref sErr);
                                    FillBOMDetails(iParentBOMId, false);
                                }
                                else
                                {
                                    oCBOM.RevokeBomItem(iSelPartID, ref sErr);
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (xtlBOM.Selection[0]["IS_CONFIGURABLE"].ToString() != "" && Convert.ToInt32(xtlBOM.Selection[0]["IS_CONFIGURABLE"].ToString()) == 1)
                    {
                        if (xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString() != "" && Convert.ToInt32(xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString()) > 0)
                        {
                            iMapedBOMID = Convert.ToInt32(xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString());
                        }

                        // An item with children must reference a positive CHILD_BOM_ID, otherwise
                        // the handler stops with M_1333.
                        if (iMapedBOMID < 1)
                        {
                            MessageBox.Show(MsgManager.GetMessage("M_1333"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // There are two access checks: create access on the form's BOM genealogy
                        // key, then edit-BOM-item access on the mapped BOM's part genealogy. A
                        // failed part genealogy lookup stops with M_6064.
                        if (!oCSecurity1.SM_CheckGenealogySecurity(Nucleus_Objects.BOM, this.iGenoKey, oTools.LoginName, CSecurity.SecurityAccess.CreateAccess, ref sErr))
                        {
                            MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        sErr = string.Empty;

                        if (oCBOM.GetPartGenokeyByBOM(iMapedBOMID, ref iMaterialGenokey, ref newPartName, ref sErr) == CEnum.ReturnCodes.SUCCESS)
                        {
                            iRet = -1;
                            if (!oCSecurity1.SM_CheckGenealogySecurity(Nucleus_Objects.PARTMASTER, iMaterialGenokey, oTools.LoginName, CSecurity.SecurityAccess.EditBomItemAccess, ref sErr))
                            {
                                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                        else
                        {
                            MessageBox.Show(MsgManager.GetMessage("M_6064"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        // The dialog is seeded from form state: the genealogy key, the mapped BOM
                        // as parent, bAlternate, and the usage id and text from the first row of
                        // oDsBomHdr. The alternative number comes from txtAlternate when it is not
                        // empty, and the BOM group is passed only when iBOMGroupID is positive.
                        frmGenarateBOMSelection oFrmSelectionMapping = new frmGenarateBOMSelection(ref oTools);

                        oFrmSelectionMapping.GenoKey = this.iGenoKey;
                        oFrmSelectionMapping.ParentBOMID = iMapedBOMID;
                        oFrmSelectionMapping.Text = "Generate Material BOM ";
                        oFrmSelectionMapping.StartPosition = FormStartPosition.CenterScreen;
                        oFrmSelectionMapping.CalledFromBOMExplorer = 1;
                        oFrmSelectionMapping.Alternate = bAlternate;
                        oFrmSelectionMapping.BomUsageID = Convert.ToInt32(oDsBomHdr.Tables[0].Rows[0]["BOM_USAGE_ID"].ToString());
                        oFrmSelectionMapping.BOMUSageDesc = oDsBomHdr.Tables[0].Rows[0]["BOM_USAGE"].ToString();
                        if (txtAlternate.Text.ToString() != "")
                            oFrmSelectionMapping.BOMTypeNo = Convert.ToInt32(txtAlternate.Text.ToString());

                        if (iBOMGroupID > 0)
                        {
                            oFrmSelectionMapping.BomGroupID = iBOMGroupID;
                            oFrmSelectionMapping.BOMGroupDesc = sBOMGroupDesc;
                        }

                        oFrmSelectionMapping.ShowDialog();

                        // NewBOMID is read before Dispose. A value of 0 or below ends the handler
                        // with nothing changed.
                        iNewBomID = oFrmSelectionMapping.NewBOMID;

                        oFrmSelectionMapping.Dispose();

                        if (iNewBomID > 0 && iSelPartID > 0)
                        {
                            // The generated BOM's header is loaded with a "BOM_ID=" filter, and
                            // its parent part, variant flag, usage, alternative, group and plant
                            // feed the comparison below. An empty BOM_GROUP_ID leaves
                            // iNewBomGroupID at 0.
                            if (oCBOM.GetBOMHdrDetails("BOM_ID=" + (iNewBomID), "", ref dstemp, ref sErr) == CEnum.ReturnCodes.SUCCESS)
                            {
                                if (dstemp != null && dstemp.Tables.Count > 0 && dstemp.Tables[0].Rows.Count > 0)
                                {
                                    iNewParentPartID = Convert.ToInt32(dstemp.Tables[0].Rows[0]["PARENT_PART_ID"].ToString());
                                    iIsVariant = Convert.ToInt32(dstemp.Tables[0].Rows[0]["IS_VARIANT"].ToString());
                                    iBomUsageID = Convert.ToInt32(dstemp.Tables[0].Rows[0]["BOM_USAGE_ID"].ToString());
                                    iBomAltID = Convert.ToInt32(dstemp.Tables[0].Rows[0]["BOM_ALT"].ToString());
                                    if (dstemp.Tables[0].Rows[0]["BOM_GROUP_ID"].ToString() != "")
                                    {
                                        iNewBomGroupID = Convert.ToInt32(dstemp.Tables[0].Rows[0]["BOM_GROUP_ID"].ToString());
                                    }
                                    iPlantID = Convert.ToInt32(dstemp.Tables[0].Rows[0]["PLANT_ID"].ToString());
                                    // drfilter[0] is the item's row inside oDsBomDtl, so the edits
                                    // below change the loaded detail data itself. ds is made by
                                    // Clone, which copies the schema without rows, so it ends up
                                    // holding only the imported copy.
                                    drfilter = oDsBomDtl.Tables[0].Select("ITEM_ID =" + (iSelPartID));
                                    ds = oDsBomDtl.Clone();

                                    drfilter[0]["CHILD_PART_ID"] = iNewParentPartID;

                                    // This decides the CHILD_BOM_ID link. For a non-variant
                                    // parent, usage, variant flag, alternative and plant must all
                                    // equal the parent row's values, and a variant parent must
                                    // also match BOM_GROUP_ID. Example: a parent with usage 1,
                                    // alternative 1 and plant 10, and a generated BOM with usage
                                    // 1, alternative 2 and plant 10, gives CHILD_BOM_ID 0, so the
                                    // row points at the new part with no BOM link.
                                    if (Convert.ToInt32(drCheck[0]["IS_VARIANT"].ToString()) == 0)
                                    {
                                        if (iBomUsageID == Convert.ToInt32(drCheck[0]["BOM_USAGE_ID"].ToString()) && iIsVariant == Convert.ToInt32(drCheck[0]["IS_VARIANT"].ToString()) && iBomAltID == Convert.ToInt32(drCheck[0]["BOM_ALT"].ToString())
                                            && iPlantID == Convert.ToInt32(drCheck[0]["PLANT_ID"].ToString()))
                                        {
                                            drfilter[0]["CHILD_BOM_ID"] = iNewBomID;
                                        }
                                        else
                                        {
                                            drfilter[0]["CHILD_BOM_ID"] = 0;
                                        }
                                    }
                                    else
                                    {
                                        if (iBomUsageID == Convert.ToInt32(drCheck[0]["BOM_USAGE_ID"].ToString())
                                            && iIsVariant == Convert.ToInt32(drCheck[0]["IS_VARIANT"].ToString())
                                            && iBomAltID == Convert.ToInt32(drCheck[0]["BOM_ALT"].ToString())
                                            && iPlantID == Convert.ToInt32(drCheck[0]["PLANT_ID"].ToString())
                                            && iNewBomGroupID == Convert.ToInt32(drCheck[0]["BOM_GROUP_ID"].ToString()))
                                        {
                                            drfilter[0]["CHILD_BOM_ID"] = iNewBomID;
                                        }
                                        else
                                        {
                                            drfilter[0]["CHILD_BOM_ID"] = 0;
                                        }
                                    }

                                    // ITEM_CAT_ID is reset to 0. AcceptChanges on the row before
                                    // ImportRow, and then on ds, leaves the copied row in the
                                    // Unchanged state.
                                    drfilter[0]["ITEM_CAT_ID"] = 0;
                                    drfilter[0].AcceptChanges();

                                    ds.Tables[0].ImportRow(drfilter[0]);
                                    ds.AcceptChanges();

                                    sErr = string.Empty;
                                    // Follows the same delete-then-resolve sequence as the leaf
                                    // branch. MapItemForBOM gets ds as both data arguments, the
                                    // under-edit status, the material category, the parent BOM and
                                    // part ids and the form's iGenoKey. A return of 1 leads to
                                    // PermanentDeletion_BomItem and a refill, and anything else
                                    // leads to RevokeBomItem.
                                    if (oCBOM.DeleteBomItem(iSelPartID, ref sErr) == CEnum.ReturnCodes.SUCCESS)
                                    {
                                        if (oBOMTools.MapItemForBOM(ds, ds, 0, CEnum.BOM_Status.BOM_UNDER_EDIT, CEnum.BOMCategory.CATEGORY_MATERIAL, iParentBOMID, iParentPartID, iGenoKey) == 1)
                                        {
                                            oCBOM.PermanentDeletion_BomItem(iSelPartID, ref sErr);
                                            FillBOMDetails(iParentBOMId, false);
                                        }
                                        else
                                        {
                                            oCBOM.RevokeBomItem(iSelPartID, ref sErr);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                oCSecurity1 = null;
                drfilter = null;

                // Restores the tree state and a single subscription of each tree handler on every
                // exit, including the returns that happen before the handlers were detached.
                LoadTreeGridState();
                bEnableSelectionChange = true;
                xtlBOM.SelectionChanged -= new EventHandler(xtlBOM_SelectionChanged);
                xtlBOM.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(xtlBOM_FocusedNodeChanged);
                xtlBOM.SelectionChanged += new EventHandler(xtlBOM_SelectionChanged);
                xtlBOM.FocusedNodeChanged += new FocusedNodeChangedEventHandler(xtlBOM_FocusedNodeChanged);
                newPartName = null;
            }
        }
        #endregion
    }
}
