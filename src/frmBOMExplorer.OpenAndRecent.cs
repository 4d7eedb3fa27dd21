using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using WBizLogics;

namespace BOM
{
    /// <summary>
    /// BOM Explorer: opening, loading, locking and removing a BOM, and the button states.
    /// </summary>
    public partial class frmBOMExplorer : System.Windows.Forms.Form
    {
        // Number of BOMs kept in the recent list (tsbOpen drop down).
        private const int iMaxRecentBOMs = 10;

        #region Create and Search
        /// <summary>
        /// Opens the new BOM dialog. When a BOM was created (or an existing one was chosen), it is
        /// loaded into the explorer.
        /// </summary>
        private void ShowCreateNewBOM()
        {
            int iCategoryKey = iGenoKey;
            int iNewBOMId = 0;
            frmNewBOM oNewBOM = null;
            try
            {
                sErr = string.Empty;
                // The genokey of the category is looked up only when the opener did not give one.
                if (iCategoryKey <= 0)
                {
                    if ((int)oCBOM.GetBOMCategoryGenoKey(ref iCategoryKey, eBOMCategory, ref sErr) == -1)
                        throw new Exception(sErr);
                }

                oNewBOM = new frmNewBOM(ref oTools, iCategoryKey, eBOMCategory, bAlternate, false, CEnum.Action.New);
                oNewBOM.StartPosition = FormStartPosition.CenterScreen;
                // The first usage is offered as the default, as for the header search.
                if (iBOMUsageID > 0)
                {
                    oNewBOM.BomUsageID = iBOMUsageID;
                    oNewBOM.BOMUSageDesc = sBOMUsage;
                }
                if (bCreateMaterialFromStandard && iStandardBOMId > 0)
                {
                    oNewBOM.GenerateMaterialBOM = true;
                    oNewBOM.StandardBOMID = iStandardBOMId;
                }
                oNewBOM.ShowDialog();
                iNewBOMId = oNewBOM.iBOM_iD;

                if (iNewBOMId > 0)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    iParentBOMId = iNewBOMId;
                    isBOMLoadedForNew = 0;
                    if (GetHeaderDetails(eBOMCategory, iParentBOMId) == (int)CEnum.ReturnCodes.SUCCESS)
                    {
                        FillBomHeaderDtls(ref oDsBomHdr);
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try { oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM"); }
                catch { }
            }
            finally
            {
                if (oNewBOM != null) oNewBOM.Dispose();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the BOM search (frmBOMDisplay) and loads the BOM the user selects. Cancelling
        /// leaves the explorer as it was.
        /// </summary>
        private void ShowSearchBOM()
        {
            frmBOMDisplay oBOMDisplay = null;
            DataSet oDsSelected = null;
            int iSelectedBOMId = 0;
            try
            {
                // The explorer shows BOMs of every category, so the search is not bound to one.
                oBOMDisplay = new frmBOMDisplay(ref oTools, CEnum.BOMCategory.BOM_LIST, false);
                oBOMDisplay.StartPosition = FormStartPosition.CenterScreen;
                oBOMDisplay.bEnableSelection = true;
                oBOMDisplay.ShowDialog();
                oDsSelected = oBOMDisplay.coDs;

                if (oDsSelected == null || oDsSelected.Tables.Count == 0 || oDsSelected.Tables[0].Rows.Count == 0)
                    return;

                int.TryParse(oDsSelected.Tables[0].Rows[0]["BOM_ID"].ToString(), out iSelectedBOMId);
                if (iSelectedBOMId <= 0) return;

                // A BOM under edit is not left silently: the user confirms first.
                if (eOperationMode == OperationMode.Edit && iSelectedBOMId != iParentBOMId)
                {
                    if (MessageBox.Show(WMsg.MsgManager.GetMessage("M_16006"), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        return;
                    eOperationMode = OperationMode.None;
                    EnableSearchControls();
                }

                OpenBOM(iSelectedBOMId);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try { oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM"); }
                catch { }
            }
            finally
            {
                if (oBOMDisplay != null) oBOMDisplay.Dispose();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Loads the header and the tree of the given BOM.
        /// </summary>
        private void OpenBOM(int iBOMId)
        {
            Cursor.Current = Cursors.WaitCursor;
            iParentBOMId = iBOMId;
            isBOMLoadedForNew = 0;
            if (GetHeaderDetails(eBOMCategory, iParentBOMId) == (int)CEnum.ReturnCodes.SUCCESS)
            {
                FillBomHeaderDtls(ref oDsBomHdr);
            }
        }

        /// <summary>
        /// Lets the user pick a BOM usage (frmBOMUsageSelection) for the header search. Returns 1
        /// when the picker ran (with or without a choice) and -1 on a failure.
        /// </summary>
        private int GetBOMUsage(string sCode)
        {
            DataSet oDsUsage = new DataSet();
            BOMUtilities oBOMUtilities = new BOMUtilities(ref oTools);
            // Get_BOMUsage gives -1 with an empty text when the picker was closed without a choice.
            if (oBOMUtilities.Get_BOMUsage(ref oDsUsage, ref sCode) == 1)
            {
                txtBOMUSage.Tag = Convert.ToInt32(oDsUsage.Tables[0].Rows[0]["BOM_USAGE_ID"].ToString());
                txtBOMUSage.Text = oDsUsage.Tables[0].Rows[0]["BOM_USAGE"].ToString().Trim();
                return 1;
            }
            return sCode == string.Empty ? 1 : -1;
        }
        #endregion

        #region Header
        /// <summary>
        /// Reads the header of the BOM into oDsBomHdr. Returns 1 when a header row was found.
        /// </summary>
        private int GetHeaderDetails(CEnum.BOMCategory eCategory, int iBOMId)
        {
            DataSet oDsHeader = null;
            int iCategoryKey = 0;
            try
            {
                if (iBOMId <= 0) return -1;

                if (GetBOMHeaderDetails(" BH.BOM_ID = " + iBOMId, out oDsHeader) != 1)
                    return -1;

                if (oDsHeader == null || oDsHeader.Tables.Count == 0 || oDsHeader.Tables[0].Rows.Count == 0)
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_2065"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return -1;
                }

                oDsBomHdr = oDsHeader;

                // The category genokey is kept for the dialogs opened from the explorer.
                if (iGenoKey <= 0)
                {
                    sErr = string.Empty;
                    if ((int)oCBOM.GetBOMCategoryGenoKey(ref iCategoryKey, eCategory, ref sErr) != -1)
                        iGenoKey = iCategoryKey;
                }
                return (int)CEnum.ReturnCodes.SUCCESS;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try { oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM"); }
                catch { }
                return -1;
            }
        }

        /// <summary>
        /// Shows the header row in the header boxes, then loads the tree. An empty set, or a set
        /// without the explorer's header columns, is read again from iParentBOMId.
        /// </summary>
        private void FillBomHeaderDtls(ref DataSet roDsBomHdr)
        {
            DataSet oDsHeader = null;
            DataRow oDrHdr = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (roDsBomHdr == null || roDsBomHdr.Tables.Count == 0 || roDsBomHdr.Tables[0].Rows.Count == 0
                    || !roDsBomHdr.Tables[0].Columns.Contains("BOM_STATUS_DESC"))
                {
                    if (iParentBOMId <= 0) return;
                    if (GetBOMHeaderDetails(" BH.BOM_ID = " + iParentBOMId, out oDsHeader) != 1) return;
                    roDsBomHdr = oDsHeader;
                }
                if (roDsBomHdr == null || roDsBomHdr.Tables.Count == 0 || roDsBomHdr.Tables[0].Rows.Count == 0) return;

                oDsBomHdr = roDsBomHdr;
                oDrHdr = roDsBomHdr.Tables[0].Rows[0];

                if (oDrHdr["BOM_ID"].ToString() != string.Empty)
                    iParentBOMId = Convert.ToInt32(oDrHdr["BOM_ID"].ToString());

                txtParentPartNo.Text = oDrHdr["PART_NO"].ToString();
                if (oDrHdr["PARENT_PART_ID"].ToString() != string.Empty)
                    txtParentPartNo.Tag = Convert.ToInt32(oDrHdr["PARENT_PART_ID"].ToString());
                txtPartDesc.Text = oDrHdr["PART_DESC"].ToString();
                isValidPartNo = true;

                txtAlternate.Text = oDrHdr["BOM_ALT"].ToString();
                txtQty.Text = oDrHdr["QTY"].ToString();
                txtRemarks.Text = oDrHdr["REMARKS"].ToString();
                txtRevNo.Text = oDrHdr["EXTERNAL_REV_NO"].ToString();
                txtRevNo.Tag = oDrHdr["INT_REV_NO"].ToString() != string.Empty ? Convert.ToInt32(oDrHdr["INT_REV_NO"].ToString()) : 0;
                txtUOM.Text = oDrHdr["UOM"].ToString();
                txtUOM.Tag = oDrHdr["UOM_CODE"].ToString();

                // A date that does not parse is shown as stored.
                DateTime dtValidFrom;
                if (DateTime.TryParse(oDrHdr["VALID_FROM"].ToString(), out dtValidFrom))
                    txtValidFrom.Text = dtValidFrom.ToString("dd/MMM/yyyy", CultureInfo.CreateSpecificCulture("en-US"));
                else
                    txtValidFrom.Text = oDrHdr["VALID_FROM"].ToString();

                txtStatus.Text = oDrHdr["BOM_STATUS_DESC"].ToString();
                txtStatus.Tag = oDrHdr["BOM_STATUS"].ToString() != string.Empty ? Convert.ToInt32(oDrHdr["BOM_STATUS"].ToString()) : 0;

                IsUnderRevision = oDrHdr["IS_UNDER_REV"].ToString() != string.Empty ? Convert.ToInt32(oDrHdr["IS_UNDER_REV"].ToString()) : 0;

                if (oDrHdr["IS_VARIANT"].ToString() != string.Empty)
                {
                    bAlternate = Convert.ToInt32(oDrHdr["IS_VARIANT"].ToString()) == 0;
                    // The type box shows the loaded BOM's type when the list offers it.
                    string sType = bAlternate ? "ALTERNATE" : "VARIANT";
                    for (int iIndex = 0; iIndex < cboBomType.Items.Count; iIndex++)
                    {
                        if (cboBomType.Items[iIndex].ToString().ToUpper().Equals(sType))
                        {
                            cboBomType.SelectedIndex = iIndex;
                            break;
                        }
                    }
                }

                if (oDrHdr["BOM_GROUP_ID"].ToString() != string.Empty)
                {
                    iBOMGroupID = Convert.ToInt32(oDrHdr["BOM_GROUP_ID"].ToString());
                    sBOMGroupDesc = oDrHdr["BOM_GROUP"].ToString();
                }
                else
                {
                    iBOMGroupID = 0;
                    sBOMGroupDesc = string.Empty;
                }

                if (oDrHdr["BOM_USAGE_ID"].ToString() != string.Empty)
                {
                    txtBOMUSage.Text = oDrHdr["BOM_USAGE"].ToString();
                    txtBOMUSage.Tag = Convert.ToInt32(oDrHdr["BOM_USAGE_ID"].ToString());
                }

                if (roDsBomHdr.Tables[0].Columns.Contains("STD_BOM_ID") && oDrHdr["STD_BOM_ID"].ToString() != string.Empty)
                    iStandardBOMId = Convert.ToInt32(oDrHdr["STD_BOM_ID"].ToString());
                else
                    iStandardBOMId = 0;

                // The caption follows the part, except for Product Structure windows.
                if (this.Text != "Product Structure")
                {
                    if ("BOM-" + txtParentPartNo.Text != this.Text)
                    {
                        this.Text = "BOM-" + txtParentPartNo.Text;
                        Shared.UIOperations.Rename(this.Text, this);
                    }
                }

                SaveAndUpdate_RecentList(iParentBOMId);
                FillBOMDetails(iParentBOMId, false);
                EnableButtons();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try { oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM"); }
                catch { }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        #region Tree
        /// <summary>
        /// Loads the structure of the BOM into xtlBOM through the BOMTree procedure. The root row
        /// is the BOM itself. Without bFullStructure only the root and its direct items are kept;
        /// deeper levels are loaded when a node is expanded (BOMTreeOnExpand).
        /// </summary>
        private void FillBOMDetails(int iBOMId, bool bFullStructure)
        {
            string sErrMsg = string.Empty;
            DataSet oDsTree = new DataSet();
            DataTable oDtTree = null;
            try
            {
                if (iBOMId <= 0) return;

                Cursor.Current = Cursors.WaitCursor;
                oTools.Msg("Loading BOM structure, please wait...");

                if (new BOMUtilities(ref oTools).GetBOMTree(iBOMId, ref oDsTree, ref sErrMsg) != 1)
                    throw new Exception(sErrMsg);

                if (oDsTree == null || oDsTree.Tables.Count == 0) return;

                oDtTree = oDsTree.Tables[0];
                oDsTree.Tables.Remove(oDtTree);

                // Without the full structure, rows below the first item level are dropped; the
                // tree asks for them again when their parent is expanded.
                if (!bFullStructure && oDtTree.Columns.Contains("LEVEL") && oDtTree.Rows.Count > 0)
                {
                    object oMinLevel = oDtTree.Compute("MIN(LEVEL)", "");
                    if (oMinLevel != DBNull.Value)
                    {
                        int iRootLevel = Convert.ToInt32(oMinLevel);
                        foreach (DataRow oDrDeep in oDtTree.Select("LEVEL > " + (iRootLevel + 1)))
                        {
                            oDrDeep.Delete();
                        }
                    }
                }

                // DOC_PIN joins HAS_DOC and IS_DESIGN_DRIVEN into the document icon value, as in
                // xtlBOM_AfterExpand.
                if (!oDtTree.Columns.Contains("DOC_PIN") && oDtTree.Columns.Contains("HAS_DOC") && oDtTree.Columns.Contains("IS_DESIGN_DRIVEN"))
                {
                    oDtTree.Columns.Add("DOC_PIN", typeof(int), "IIF((HAS_DOC>0 AND IS_DESIGN_DRIVEN=1),1,IIF((HAS_DOC=0 AND IS_DESIGN_DRIVEN=1) ,0,IIF((HAS_DOC>0 AND IS_DESIGN_DRIVEN=0),2,IIF((HAS_DOC=0 AND IS_DESIGN_DRIVEN=0),3,4))))");
                }
                oDtTree.AcceptChanges();

                oDsBomDtl = new DataSet();
                oDsBomDtl.Tables.Add(oDtTree);
                if (oDtTree.Columns.Contains("ITEM_NO") && oDtTree.Columns.Contains("SUB_ITEM_NO"))
                    oDtTree.DefaultView.Sort = "ITEM_NO,SUB_ITEM_NO";

                try
                {
                    // Handlers are detached while the tree binds, so no selection or expand logic
                    // runs against a half-built tree.
                    xtlBOM.SelectionChanged -= new EventHandler(xtlBOM_SelectionChanged);
                    xtlBOM.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(xtlBOM_FocusedNodeChanged);
                    xtlBOM.BeforeExpand -= new BeforeExpandEventHandler(xtlBOM_BeforeExpand);
                    xtlBOM.AfterExpand -= new NodeEventHandler(xtlBOM_AfterExpand);

                    xtlBOM.KeyFieldName = "SL_NO";
                    xtlBOM.ParentFieldName = "P_SL_NO";
                    xtlBOM.DataSource = oDsBomDtl.Tables[0].DefaultView;

                    // The root (the BOM itself) is opened so that its items show at once.
                    if (xtlBOM.Nodes.FirstNode != null)
                    {
                        xtlBOM.Nodes.FirstNode.Expanded = true;
                        if (bFullStructure) xtlBOM.Nodes.FirstNode.ExpandAll();
                        xtlBOM.Nodes.FirstNode.Selected = true;
                    }
                }
                finally
                {
                    xtlBOM.SelectionChanged += new EventHandler(xtlBOM_SelectionChanged);
                    xtlBOM.FocusedNodeChanged += new FocusedNodeChangedEventHandler(xtlBOM_FocusedNodeChanged);
                    xtlBOM.BeforeExpand += new BeforeExpandEventHandler(xtlBOM_BeforeExpand);
                    xtlBOM.AfterExpand += new NodeEventHandler(xtlBOM_AfterExpand);
                }

                bFullStructureDisplayed = bFullStructure;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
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
        /// Gives the image columns of the tree their icon editors (images of frmBOMImages).
        /// </summary>
        private void FillRespositoryItems()
        {
            try
            {
                BOM.frmBOMImages ofrmBOMImages = new BOM.frmBOMImages();

                // Each editor's cell values with their images in imlBOM. BOM status: 0 work in
                // progress, 1 completed, 2 released; can view: only "no right to view" has an
                // icon; substitute parts: only items that have them show an icon.
                FillImageEditor(riibomStatus, ofrmBOMImages, 0, 0, 1, 1, 2, 2);
                FillImageEditor(riibomCategory, ofrmBOMImages, 0, 9, 1, 10);
                FillImageEditor(riicitemIndicator, ofrmBOMImages, 0, 6, 1, 7, 2, 8);
                FillImageEditor(riicHasDoc, ofrmBOMImages, 0, 4, 1, 3, 2, 5);
                FillImageEditor(riiCanView, ofrmBOMImages, 0, 11);
                FillImageEditor(riiHasSubstituePart, ofrmBOMImages, 1, 12);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try { oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM"); }
                catch { }
            }
            finally
            {
                // The editors are bound to their columns even if filling them failed.
                SetCurrentViewLayout();
            }
        }

        /// <summary>
        /// Gives the editor the images of imlBOM for its values (pairs of value and image index)
        /// and adds it to the tree's editors.
        /// </summary>
        private void FillImageEditor(DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riiEditor, BOM.frmBOMImages ofrmBOMImages, params int[] iValueImages)
        {
            riiEditor.SmallImages = ofrmBOMImages.imlBOM;
            for (int iPair = 0; iPair < iValueImages.Length; iPair += 2)
                riiEditor.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", iValueImages[iPair], iValueImages[iPair + 1]));
            xtlBOM.RepositoryItems.Add(riiEditor);
        }
        #endregion

        #region Button states
        /// <summary>
        /// Sets the tool bar and nav bar items from the loaded BOM, its status (txtStatus.Tag: 0
        /// work in progress, 1 completed, 2 released) and the operation mode.
        /// </summary>
        private void EnableButtons()
        {
            try
            {
                bool bLoaded = iParentBOMId > 0 && oDsBomHdr != null && oDsBomHdr.Tables.Count > 0 && oDsBomHdr.Tables[0].Rows.Count > 0;
                int iStatus = -1;
                if (bLoaded && txtStatus.Tag != null && txtStatus.Tag.ToString() != string.Empty)
                    int.TryParse(txtStatus.Tag.ToString(), out iStatus);
                bool bEdit = bLoaded && eOperationMode == OperationMode.Edit;
                bool bWIP = bLoaded && iStatus == 0;

                // Without a loaded BOM the usage box offers the default usage, so that a search
                // needs only the part number.
                if (!bLoaded && txtBOMUSage.Text == string.Empty && iBOMUsageID > 0)
                {
                    txtBOMUSage.Text = sBOMUsage;
                    txtBOMUSage.Tag = iBOMUsageID;
                }
                // The recent BOMs are offered under Open from the first call on.
                if (tsbOpen.DropDownItems.Count == 0) FillRecentMenu(ReadRecentList());

                tsbNew.Enabled = eOperationMode != OperationMode.Edit;
                tsbOpen.Enabled = eOperationMode != OperationMode.Edit;
                tsbEdit.Enabled = bWIP && eOperationMode == OperationMode.None;
                tsbSave.Enabled = bEdit;
                tsbRemove.Enabled = bWIP && eOperationMode == OperationMode.None;
                tsbRefresh.Enabled = bLoaded;
                tsbClear.Enabled = eOperationMode != OperationMode.Edit;

                // BOM operations
                nbiRefresh.Enabled = bLoaded;
                nbiValidate.Enabled = bLoaded;
                nbiCompletion.Enabled = bWIP;
                nbiCompletionAll.Enabled = bWIP;
                nbiRevoke.Enabled = bLoaded && iStatus == 1;
                nbiRelease.Enabled = bLoaded && iStatus == 1;
                nbiReleaseAll.Enabled = bLoaded && iStatus == 1;
                nbiRevise.Enabled = bLoaded && iStatus == 2 && IsUnderRevision == 0;
                nbiFastTrackRevision.Enabled = bLoaded && iStatus == 2 && IsUnderRevision == 0;
                nbiDeletedItems.Enabled = bLoaded;
                nbiAltVar.Enabled = bLoaded;
                nbiRevisions.Enabled = bLoaded;
                nbiGeneratedBOM.Enabled = bLoaded;
                nbiRelatedStandardBOM.Enabled = bLoaded && iStandardBOMId > 0;
                nbiExpandAll.Enabled = bLoaded;
                nbiCollapseAll.Enabled = bLoaded;
                nbiBOMProperties.Enabled = bLoaded;

                // Import and export
                nbiImportExcel.Enabled = bLoaded;
                nbiImportBOM.Enabled = bEdit;
                nbiExportExcel.Enabled = bLoaded;
                nbiExportTocsv.Enabled = bLoaded;

                EnableItemOptions();
            }
            catch (Exception err)
            {
                try { oTools.ErrorLog(err.ToString(), err.Message, "EnableButtons", this.Name, "BOM"); }
                catch { }
            }
        }

        /// <summary>
        /// Sets the item operations (nav bar and context menu) from the selected tree node. Items
        /// are added, removed, pasted or given a BOM only in edit mode.
        /// </summary>
        private void EnableItemOptions()
        {
            try
            {
                bool bLoaded = iParentBOMId > 0 && xtlBOM.Nodes.Count > 0;
                bool bSelected = bLoaded && xtlBOM.Selection.Count > 0 && xtlBOM.Selection[0] != null;
                bool bSingle = bSelected && xtlBOM.Selection.Count == 1;
                bool bEdit = bLoaded && eOperationMode == OperationMode.Edit;
                bool bRoot = false;
                bool bHasChildBOM = false;
                int iSelStatus = -1;

                if (bSelected)
                {
                    // The root row (the BOM itself) has no parent BOM (BOM_ID empty or 0) and item 0;
                    // a sub-assembly has a CHILD_BOM_ID.
                    string sParentBOM = xtlBOM.Selection[0]["BOM_ID"].ToString();
                    bRoot = sParentBOM == string.Empty || sParentBOM == "0" || xtlBOM.Selection[0]["ITEM_ID"].ToString() == "0";
                    bHasChildBOM = xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString() != string.Empty;
                    if (xtlBOM.Selection[0]["BOM_STATUS"].ToString() != string.Empty)
                        int.TryParse(xtlBOM.Selection[0]["BOM_STATUS"].ToString(), out iSelStatus);
                }

                nbiExpand.Enabled = bSelected;
                nbiCollapse.Enabled = bSelected;
                nbiItemDetails.Enabled = bSingle && !bRoot;
                nbiPartProp.Enabled = bSingle;
                nbiCopy.Enabled = bSelected && !bRoot;
                // Items are added to a BOM: the root or a node that has a child BOM.
                nbiAddItem.Enabled = bEdit && bSingle && (bRoot || bHasChildBOM);
                nbiRemoveItem.Enabled = bEdit && bSelected && !bRoot;
                nbiPaste.Enabled = bEdit && bSingle && File.Exists(sClipBoardFileName);
                nbiEditBOM.Enabled = bEdit && bSingle && bHasChildBOM;
                nbiAssignBOM.Enabled = bEdit && bSingle && !bRoot && !bHasChildBOM;

                tsmExpand.Enabled = bSelected;
                tsmCollapse.Enabled = bSelected;
                tsmRefresh.Enabled = bLoaded;
                tsmItemDetails.Enabled = bSingle && !bRoot;
                tsmPartProperties.Enabled = bSingle;
                tsmBOMProperties.Enabled = bSingle && bHasChildBOM;
                tsmCopy.Enabled = bSelected && !bRoot;
                tsmAddItem.Enabled = bEdit && bSingle && (bRoot || bHasChildBOM);
                tsmRemoveItem.Enabled = bEdit && bSelected && !bRoot;
                tsmPaste.Enabled = bEdit && bSingle && File.Exists(sClipBoardFileName);
                tsmEditBOM.Enabled = bEdit && bSingle && bHasChildBOM;
                tsmassignBOM.Enabled = bEdit && bSingle && !bRoot && !bHasChildBOM;
                tsmMapItems.Enabled = bEdit && bSingle;
                tsmCompleteBOM.Enabled = bSingle && bHasChildBOM && iSelStatus == 0;
                tsmRevoke.Enabled = bSingle && bHasChildBOM && iSelStatus == 1;
                tsmReleaseBOM.Enabled = bSingle && bHasChildBOM && iSelStatus == 1;
                tsmReviseBOM.Enabled = bSingle && bHasChildBOM && iSelStatus == 2;
                tsmAddFO.Visible = eCalledFrom == CalledFrom.FO;
            }
            catch (Exception err)
            {
                try { oTools.ErrorLog(err.ToString(), err.Message, "EnableItemOptions", this.Name, "BOM"); }
                catch { }
            }
        }
        #endregion

        #region Clear, Lock and Delete
        /// <summary>
        /// Empties the header and the tree, so that another BOM can be searched.
        /// </summary>
        private void ClearProcess()
        {
            try
            {
                xtlBOM.DataSource = null;
                oDsBomHdr = new DataSet();
                oDsBomDtl = new DataSet();
                iParentBOMId = 0;
                iStandardBOMId = 0;
                iBOMGroupID = 0;
                sBOMGroupDesc = string.Empty;
                IsUnderRevision = 0;
                isValidPartNo = false;
                bFullStructureDisplayed = false;
                oDSPartNos = null;

                txtParentPartNo.Text = string.Empty;
                txtParentPartNo.Tag = null;
                txtPartDesc.Text = string.Empty;
                txtAlternate.Text = string.Empty;
                txtQty.Text = string.Empty;
                txtRemarks.Text = string.Empty;
                txtRevNo.Text = string.Empty;
                txtRevNo.Tag = 0;
                txtUOM.Text = string.Empty;
                txtUOM.Tag = 0;
                txtValidFrom.Text = string.Empty;
                txtStatus.Text = string.Empty;
                txtStatus.Tag = 0;
                // The usage goes back to the default one.
                txtBOMUSage.Text = sBOMUsage;
                txtBOMUSage.Tag = iBOMUsageID > 0 ? (object)iBOMUsageID : null;

                if (this.Text != "Product Structure" && this.Text.StartsWith("BOM-"))
                {
                    this.Text = "BOM Explorer";
                    Shared.UIOperations.Rename(this.Text, this);
                }

                eOperationMode = OperationMode.None;
                EnableSearchControls();
                EnableButtons();
                txtParentPartNo.Focus();
            }
            catch (Exception err)
            {
                try { oTools.ErrorLog(err.ToString(), err.Message, "ClearProcess", this.Name, "BOM"); }
                catch { }
            }
        }

        /// <summary>
        /// Opens the loaded BOM for edit. Only a work-in-progress BOM that the user may edit can be
        /// locked; the header search is locked with it until Save.
        /// </summary>
        private void LockBOM()
        {
            WSecurity.CSecurity oSecurity = new WSecurity.CSecurity(ref oTools);
            int iStatus = -1;
            try
            {
                if (iParentBOMId <= 0) return;

                if (txtStatus.Tag != null && txtStatus.Tag.ToString() != string.Empty)
                    int.TryParse(txtStatus.Tag.ToString(), out iStatus);
                if (iStatus != 0)
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_437"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                sErr = string.Empty;
                if (!oSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.BOM, iParentBOMId, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.EDIT, ref sErr))
                {
                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                eOperationMode = OperationMode.Edit;
                DisableSearchControls();
                EnableButtons();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try { oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM"); }
                catch { }
            }
            finally
            {
                oSecurity = null;
            }
        }

        /// <summary>
        /// Removes the loaded BOM (BOMUtilities.RemoveBOM asks the user and runs the checks) and
        /// empties the explorer when it is gone.
        /// </summary>
        private void DeleteBOM()
        {
            BOMUtilities oBOMUtilities = new BOMUtilities(ref oTools);
            string sStatus = string.Empty;
            int iBOMId = iParentBOMId;
            try
            {
                if (iBOMId <= 0) return;
                if (oBOMUtilities.RemoveBOM(iBOMId, ref sStatus) == 1)
                {
                    iBOMDeleted = 1;
                    RemoveFromRecentList(iBOMId);
                    ClearProcess();
                }
            }
            finally
            {
                oBOMUtilities = null;
            }
        }
        #endregion

        #region Recent list
        /// <summary>
        /// Puts the BOM on top of the user's recent list (sBOM_RecentList, at most iMaxRecentBOMs
        /// entries) and rebuilds the tsbOpen drop down from it.
        /// </summary>
        private void SaveAndUpdate_RecentList(int iBOMId)
        {
            DataTable oDtRecent = null;
            try
            {
                if (iBOMId <= 0) return;
                oDtRecent = ReadRecentList();

                foreach (DataRow oDrOld in oDtRecent.Select("BOM_ID = " + iBOMId))
                    oDtRecent.Rows.Remove(oDrOld);

                DataRow oDrNew = oDtRecent.NewRow();
                oDrNew["BOM_ID"] = iBOMId;
                oDrNew["CAPTION"] = RecentCaption();
                oDtRecent.Rows.InsertAt(oDrNew, 0);

                while (oDtRecent.Rows.Count > iMaxRecentBOMs)
                    oDtRecent.Rows.RemoveAt(oDtRecent.Rows.Count - 1);

                WriteRecentList(oDtRecent);
                FillRecentMenu(oDtRecent);
            }
            catch (Exception err)
            {
                // The recent list is a convenience: a failure is only logged.
                try { oTools.ErrorLog(err.ToString(), err.Message, "SaveAndUpdate_RecentList", this.Name, "BOM"); }
                catch { }
            }
        }

        private void RemoveFromRecentList(int iBOMId)
        {
            try
            {
                DataTable oDtRecent = ReadRecentList();
                foreach (DataRow oDrOld in oDtRecent.Select("BOM_ID = " + iBOMId))
                    oDtRecent.Rows.Remove(oDrOld);
                WriteRecentList(oDtRecent);
                FillRecentMenu(oDtRecent);
            }
            catch { }
        }

        /// <summary>
        /// Text of a recent entry: part number, usage and BOM type number of the loaded header.
        /// </summary>
        private string RecentCaption()
        {
            string sCaption = txtParentPartNo.Text;
            if (txtBOMUSage.Text != string.Empty) sCaption += " (" + txtBOMUSage.Text + ")";
            if (txtAlternate.Text != string.Empty) sCaption += " " + (bAlternate ? "ALT: " : "VAR: ") + txtAlternate.Text;
            return sCaption;
        }

        private DataTable ReadRecentList()
        {
            DataSet oDsRecent = new DataSet();
            if (File.Exists(sBOM_RecentList))
            {
                try
                {
                    oDsRecent.ReadXml(sBOM_RecentList, XmlReadMode.ReadSchema);
                }
                catch
                {
                    oDsRecent = new DataSet();
                }
            }
            if (oDsRecent.Tables.Count == 0 || !oDsRecent.Tables[0].Columns.Contains("BOM_ID"))
            {
                oDsRecent = new DataSet("BOM_RECENT_LIST");
                DataTable oDt = oDsRecent.Tables.Add("BOM");
                oDt.Columns.Add("BOM_ID", typeof(int));
                oDt.Columns.Add("CAPTION", typeof(string));
            }
            return oDsRecent.Tables[0];
        }

        private void WriteRecentList(DataTable oDtRecent)
        {
            string sFolder = Path.GetDirectoryName(sBOM_RecentList);
            if (sFolder != null && sFolder.Length > 0 && !Directory.Exists(sFolder))
                Directory.CreateDirectory(sFolder);
            oDtRecent.AcceptChanges();
            oDtRecent.DataSet.WriteXml(sBOM_RecentList, XmlWriteMode.WriteSchema);
        }

        private void FillRecentMenu(DataTable oDtRecent)
        {
            tsbOpen.DropDownItems.Clear();
            foreach (DataRow oDr in oDtRecent.Rows)
            {
                ToolStripMenuItem oItem = new ToolStripMenuItem(oDr["CAPTION"].ToString());
                oItem.Tag = oDr["BOM_ID"];
                oItem.Click += new EventHandler(RecentBOM_Click);
                tsbOpen.DropDownItems.Add(oItem);
            }
        }

        private void RecentBOM_Click(object sender, EventArgs e)
        {
            int iBOMId = 0;
            try
            {
                if (eOperationMode == OperationMode.Edit) return;
                int.TryParse(((ToolStripItem)sender).Tag.ToString(), out iBOMId);
                if (iBOMId > 0) OpenBOM(iBOMId);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try { oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM"); }
                catch { }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion
    }
}
