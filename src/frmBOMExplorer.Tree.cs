/*
 * Handles the tree-list side of the BOM explorer. It scales display quantities through nested BOM
 * rows, restores the saved grid layout, expands and collapses nodes, and runs the item actions
 * (details, add item, map a configurable item, copy and paste) on the selected row. Most actions
 * read columns of the selected node such as BOM_ID, CHILD_BOM_ID and SL_NO, call the oCBOM and
 * BOMUtilities layers, and then refill the form's data with FillBOMDetails. Before a refill,
 * SaveTreeGridState records the selected and expanded rows by serial number in iSelITems, and
 * LoadTreeGridState reapplies them afterwards, so the two are used as a pair around a reload.
 * While an action runs, the selection and focus handlers are detached and bEnableSelectionChange
 * is cleared so the refill does not trigger them, and the finally blocks restore both. CopyBOM and
 * PasteBOM share the file at sClipBoardFileName, and the expand, collapse and state helpers act
 * only when iActiveView is 0.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.IO;

using Shared;
using static Shared.NucleusEnumerators;
using WBizLogics;
using WSecurity;
using Workflow;
using Document;
using Utilities;
using CustomProperties;
using NumberGenerator;
using PartMaster;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using DevExpress.XtraPrinting;
using DevExpress.XtraWizard;

namespace BOM
{
    /// <summary>
    /// BOM Explorer form for viewing and editing the BOM with single item or Multiple selection.
    /// </summary>
    public partial class frmBOMExplorer : System.Windows.Forms.Form
    {
        /// <summary>
        /// Update the display quantity of the child rows of the given node and their childs
        /// </summary>
        private void UpdateDisplayQtyValue(ref DataSet oDsUpdate, int iSlNo, int iPartID, double displayQty)
        {
            // Any exception ends the walk silently, and rows already rescaled keep their new
            // values.
            try
            {
                if ((oDsUpdate != null && oDsUpdate.Tables.Count > 0 && oDsUpdate.Tables[0].Rows.Count > 0))
                {
                    // Picks the rows whose P_SL_NO equals the given serial number and whose
                    // PARENT_PART_ID equals the given part, that is, the direct children of that
                    // node in the flat detail table.
                    DataRow[] drUpdate = oDsUpdate.Tables[0].Select("P_SL_NO=" + iSlNo + "AND PARENT_PART_ID = " + iPartID);
                    if (drUpdate != null && drUpdate.Length > 0)
                    {
                        // These variables are reused across rows. int.TryParse and double.TryParse
                        // set them to 0 when parsing fails, so the iChildSlNo > 0 and bomQty > 0
                        // test below skips rows whose values cannot be read.
                        int iChildSlNo = -1;
                        double bomQty = 0.0; int childPartId = -1;
                        foreach (DataRow oRow in drUpdate)
                        {
                            // Only rows with a positive display quantity are rescaled, to BASE_QTY
                            // times the parent's quantity with three decimals: BASE_QTY 2 under a
                            // parent quantity of 3 gives "6.000". Rows with a zero or null display
                            // quantity keep their value.
                            if (oRow["DISPLAY_QTY"] != DBNull.Value && Convert.ToDouble(oRow["DISPLAY_QTY"]) > 0)
                                oRow["DISPLAY_QTY"] = Convert.ToDouble(Convert.ToDouble(oRow["BASE_QTY"]) * displayQty).ToString("0.000");
                            // A row with a CHILD_BOM_ID has children of its own. The walk recurses
                            // with that row's SL_NO and CHILD_PART_ID as the new parent keys and
                            // its newly computed display quantity as the multiplier: continuing
                            // the example, a grandchild with BASE_QTY 0.5 becomes "3.000".
                            if (oRow["CHILD_BOM_ID"].ToString() != string.Empty)
                            {
                                int.TryParse(oRow["SL_NO"].ToString(), out iChildSlNo);
                                int.TryParse(oRow["CHILD_PART_ID"].ToString(), out childPartId);
                                double.TryParse(oRow["DISPLAY_QTY"].ToString(), out bomQty);
                                if (iChildSlNo > 0 && bomQty > 0)
                                {
                                    // The recursive call works on the form's oDsBomDtl data set,
                                    // and its depth follows the nesting depth of the BOM.
                                    this.UpdateDisplayQtyValue(ref oDsBomDtl, iChildSlNo, childPartId, bomQty);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Add the child nodes on expand
        /// </summary>
        private void AddChildOnExpand(DataTable roDtChild, double iParentQty
            , ref TreeListNode oNode, ref string AddChildOnExpandMsg)
        {
            // Exceptions are swallowed, and rows imported before a failure stay in oDsBomDtl.
            try
            {

                // A null or empty child table adds nothing.
                if (roDtChild == null || roDtChild.Rows.Count == 0)
                    return;

                foreach (DataRow drRow in roDtChild.Rows)
                {
                    // oChildNode is overwritten with a fresh clone of oNode for every row, so
                    // after the loop it holds the clone made for the last row.
                    this.oChildNode = (TreeListNode)oNode.Clone();
                    // DBNull passes the null test, but its ToString is empty, so the length check
                    // is what skips rows with no display quantity. Other rows are scaled by the
                    // parent's quantity: iParentQty 2 and DISPLAY_QTY 1.5 give "3.000".
                    if (drRow["DISPLAY_QTY"] != null && (drRow["DISPLAY_QTY"]).ToString().Length > 0)
                        drRow["DISPLAY_QTY"] = Convert.ToDouble(iParentQty * Convert.ToDouble(drRow["DISPLAY_QTY"])).ToString("0.000");
                    // The scaled value is written into roDtChild's own row before ImportRow copies
                    // it into the first table of oDsBomDtl, so the caller's table changes as well.
                    oDsBomDtl.Tables[0].ImportRow(drRow);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Restores the tree's column layout from the user's cache, preferring BOMCurrentView.xml
        /// and falling back to BOMTreeList_Default.xml; if neither file exists, the current layout
        /// stays. It then reattaches the header image list and the repository editors for the
        /// status, category, indicator, view, document and substitute columns.
        /// </summary>
        private void SetCurrentViewLayout()
        {
            String sFile = "";

            try
            {
                // The inner catch swallows any failure, so if one step throws, the steps after it
                // are skipped without telling the user. The outer finally does nothing.
                try
                {
                    // This form is created only to borrow its imlBOM image list for the column
                    // headers.
                    BOM.frmBOMImages frmIcons = new BOM.frmBOMImages();

                    this.xtlBOM.Visible = true;
                    this.xtlBOM.Refresh();
                    // The cache folder lies under the local application data path from oTools, so
                    // the layout file is kept per user.
                    sFile = oTools.LocalUserAppDataPath + @"\Cache\BOMCurrentView.xml";


                    if (File.Exists(sFile))
                    {
                        this.xtlBOM.RestoreLayoutFromXml(sFile);
                    }
                    else
                    {
                        sFile = oTools.LocalUserAppDataPath + @"\Cache\BOMTreeList_Default.xml";
                        if (File.Exists(sFile))
                            this.xtlBOM.RestoreLayoutFromXml(sFile);
                    }

                    // These are set after the restore so they apply whichever layout file, if any,
                    // was loaded.
                    this.xtlBOM.ColumnsImageList = frmIcons.imlBOM;
                    this.xtlBOM.Columns["BOM_STATUS"].ColumnEdit = riibomStatus;
                    this.xtlBOM.Columns["BOM_CATEGORY_ID"].ColumnEdit = riibomCategory;
                    this.xtlBOM.Columns["ITEM_INDICATOR"].ColumnEdit = riicitemIndicator;
                    this.xtlBOM.Columns["CAN_VIEW"].ColumnEdit = riiCanView;
                    this.xtlBOM.Columns["DOC_PIN"].ColumnEdit = riicHasDoc;
                    this.xtlBOM.Columns["HAS_SUBSTITUE_PARTS"].ColumnEdit = riiHasSubstituePart;
                    // Reactivates the part search when its panel is already showing.
                    if (this.pnlPartFind.Visible) this.ActivatePartSearch();
                }
                catch
                {
                }
            }
            finally
            {
            }
        }


        /// <summary>
        /// Expands every node in the tree view and shows a status message and wait cursor while it
        /// runs; in any other view only the message and cursor change.
        /// </summary>
        private void ExpandAllItems()
        {
            oTools.Msg("Processing, please wait...");
            Cursor.Current = Cursors.WaitCursor;

            if (iActiveView == 0)
            {
                xtlBOM.ExpandAll();
            }
            else
            {
            }


            oTools.Msg();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Collapse counterpart of ExpandAllItems, with the same view check and the same status and
        /// cursor handling.
        /// </summary>
        private void CollapseAllItems()
        {
            oTools.Msg("Processing, please wait...");
            Cursor.Current = Cursors.WaitCursor;

            if (iActiveView == 0)
            {
                xtlBOM.CollapseAll();
            }
            else
            {
            }

            oTools.Msg();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Expands the first selected node together with all of its descendants, in the tree view
        /// only. If reading the selection fails, the catch ignores the failure.
        /// </summary>
        private void ExpandSelected()
        {
            try
            {
                if (iActiveView == 0)
                {
                    if (this.xtlBOM.Selection[0] != null) this.xtlBOM.Selection[0].ExpandAll();
                }
                else if (iActiveView == 1)
                {
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Collapses only the first selected node; its descendants keep their own Expanded values.
        /// </summary>
        private void CollapseSelected()
        {
            try
            {
                if (iActiveView == 0)
                {
                    if (this.xtlBOM.Selection[0] != null) this.xtlBOM.Selection[0].Expanded = false;
                }
                else if (iActiveView == 1)
                {
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows the current item details
        /// </summary>
        private void ShowItemDetails()
        {
            BOMUtilities oBomUtilities = new BOMUtilities(ref oTools);

            int iBomStatus = 0;
            int iPartId = 0;
            int iBomId = 0;

            DataSet oDsBOMDetails = new DataSet();
            CEnum.BOMCategory eBomCategory = CEnum.BOMCategory.Make;
            int iBomCategoryGenoKey = 0;
            bool bIsAnyBomDtlModified = false;


            try
            {
                // Nothing happens until a parent BOM is loaded and a row is selected. The selected
                // node is scrolled into view before its dialog opens.
                if (iParentBOMId <= 0) return;

                if (this.xtlBOM.Nodes.Count == 0) return;
                if (this.xtlBOM.Selection.Count == 0) return;
                if (this.xtlBOM.Selection[0] != null) this.xtlBOM.MakeNodeVisible(this.xtlBOM.Selection[0]);

                // ITEM_ID is converted before the BOM_ID check, so an empty or non-numeric ITEM_ID
                // throws here and is reported by the catch below.
                iPartId = Convert.ToInt32(this.xtlBOM.Selection[0]["ITEM_ID"].ToString());
                // A row without a BOM_ID has no header to open, so the method returns; the finally
                // block still runs and reattaches the handlers.
                if (this.xtlBOM.Selection[0]["BOM_ID"].ToString() == "") return;


                // The cleared flag and the detached handlers keep selection, focus and
                // double-click events from firing while the dialog is open and the tree is
                // refilled.
                bEnableSelectionChange = false;
                xtlBOM.SelectionChanged -= new EventHandler(this.xtlBOM_SelectionChanged);
                xtlBOM.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(this.xtlBOM_FocusedNodeChanged);
                xtlBOM.MouseDoubleClick -= new MouseEventHandler(this.xtlBOM_MouseDoubleClick);


                // Records the selection and expanded rows so they can be restored if the details
                // change and the tree is refilled.
                this.SaveTreeGridState();

                iBomId = Convert.ToInt32(this.xtlBOM.Selection[0]["BOM_ID"].ToString());
                sErr = string.Empty;
                // The header is loaded for the BOM the selected row belongs to (its BOM_ID), not
                // for the row's child BOM.
                if (this.oCBOM.GetBOMHdrDetails("BH.BOM_ID=" + iBomId, "", ref oDsBOMDetails, ref sErr) == CEnum.ReturnCodes.DBReturnSuccess)
                {
                    if (oDsBOMDetails != null && oDsBOMDetails.Tables.Count > 0 &&
             oDsBOMDetails.Tables[0].Rows.Count > 0)
                    {
                        iBomStatus = Convert.ToInt32(oDsBOMDetails.Tables[0].Rows[0]["BOM_STATUS"].ToString());
                        // A category id of 0 maps to Buy and any other value maps to Make. The
                        // matching category key is then fetched, and if that fails the error text
                        // is shown and the method stops.
                        if (Convert.ToInt32(oDsBOMDetails.Tables[0].Rows[0]["BOM_CATEGORY_ID"].ToString()) == 0)
                        {
                            eBomCategory = CEnum.BOMCategory.Buy;
                            if ((int)oCBOM.GetBOMCategoryGenoKey(ref iBomCategoryGenoKey, eBomCategory, ref sErr) == -1)
                            {
                                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                        }
                        else
                        {
                            eBomCategory = CEnum.BOMCategory.Make;
                            if ((int)oCBOM.GetBOMCategoryGenoKey(ref iBomCategoryGenoKey, eBomCategory, ref sErr) == -1)
                            {
                                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                        }
                        sErr = string.Empty;
                        // The dialog opens for editing only in Edit mode with the BOM under
                        // construction. Any other status, or any other operation mode, gets a
                        // read-only dialog.
                        if (this.eOperationMode == OperationMode.Edit)
                        {
                            if (iBomStatus != (int)Shared.Enumerators.BOM_Status.UnderConstruction)
                            {
                                if (oBomUtilities.ShowItemDetails(eBomCategory, iBomCategoryGenoKey, iBomStatus, iBomId, iPartId,
                                    oDsBOMDetails, CEnum.Action.ReadOnly, ref bIsAnyBomDtlModified, ref sErr) == -1)
                                {
                                    if (sErr != "")
                                        MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                }
                            }
                            else
                            {
                                if (oBomUtilities.ShowItemDetails(eBomCategory, iBomCategoryGenoKey, iBomStatus, iBomId, iPartId,
                                                                     oDsBOMDetails, CEnum.Action.Edit, ref bIsAnyBomDtlModified, ref sErr) == -1)
                                {
                                    if (sErr != "")
                                        MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                }
                            }
                        }
                        else
                        {

                            if (oBomUtilities.ShowItemDetails(eBomCategory, iBomCategoryGenoKey, iBomStatus, iBomId, iPartId,oDsBOMDetails
                                , CEnum.Action.ReadOnly, ref bIsAnyBomDtlModified, ref sErr) == -1)
                            {
                                if (sErr != "")
                                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                        }

                        // The utility reports through bIsAnyBomDtlModified whether anything was
                        // changed. Only then is the whole parent BOM reloaded and the saved tree
                        // state reapplied.
                        if (bIsAnyBomDtlModified == true)
                        {
                            FillBOMDetails(this.iParentBOMId, false);
                            this.LoadTreeGridState();
                        }
                    }
                    else
                    {
                        // Reached when the header query succeeds but returns no rows. Message
                        // M_1331 below is for a failed query.
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_1332"), oTools.ApplicationName,
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                else
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_1331"), oTools.ApplicationName, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                }


            }
            catch (Exception e)
            {
                // The error is shown first, and any failure while logging it is ignored.
                MessageBox.Show(e.Message, oTools.ApplicationName,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(e.ToString(), e.Message, "", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                oDsBOMDetails = null;

                bEnableSelectionChange = true;
                // Each handler is removed before it is added, and removing a handler that is not
                // attached does nothing. This way the block does not subscribe a handler twice,
                // whether an early return came before or after the handlers were detached.
                xtlBOM.SelectionChanged -= new EventHandler(this.xtlBOM_SelectionChanged);
                xtlBOM.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(this.xtlBOM_FocusedNodeChanged);
                xtlBOM.MouseDoubleClick -= new MouseEventHandler(this.xtlBOM_MouseDoubleClick);
                xtlBOM.SelectionChanged += new EventHandler(this.xtlBOM_SelectionChanged);
                xtlBOM.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.xtlBOM_FocusedNodeChanged);
                xtlBOM.MouseDoubleClick += new MouseEventHandler(this.xtlBOM_MouseDoubleClick);
            }
        }

        /// <summary>
        /// Adds new item
        /// </summary>
        private void AddNewItem()
        {
            int iBomStatus = 0;
            int iBomId = 0;
            DataSet oDsBOMDetails = new DataSet();
            CEnum.BOMCategory eBomCategory = CEnum.BOMCategory.Make;

            int iBomCategoryGenoKey = 0;

            try
            {
                if (this.xtlBOM.Selection.Count == 0) return;

                // The flag is cleared before the parent-BOM check, so on that early return the
                // finally block is what sets it back.
                bEnableSelectionChange = false;
                if (iParentBOMId <= 0) return;


                this.xtlBOM.SelectionChanged -= new EventHandler(this.xtlBOM_SelectionChanged);
                xtlBOM.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(this.xtlBOM_FocusedNodeChanged);

                this.SaveTreeGridState();


                // If the selected row has no BOM_ID, the item is added to the top-level BOM using
                // a copy of the cached header oDsBomHdr. Otherwise it goes into the BOM named by
                // the row's CHILD_BOM_ID, whose header is read from the database.
                if (this.xtlBOM.Selection[0]["BOM_ID"].ToString() == "" && oDsBomHdr != null)
                {
                    iBomId = iParentBOMId;
                    if (oDsBomHdr != null)
                    {
                        oDsBOMDetails = oDsBomHdr.Copy();
                    }
                }
                else
                {
                    // An empty CHILD_BOM_ID makes this conversion throw, which ends in the M_1139
                    // message from the catch.
                    iBomId = Convert.ToInt32(this.xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString());
                    if (!(this.oCBOM.GetBOMHdrDetails("BH.BOM_ID=" + iBomId, "", ref oDsBOMDetails, ref sErr) == CEnum.ReturnCodes.DBReturnSuccess))
                    {
                        // A failed header read is turned into an exception so that it takes the
                        // catch's message and log path.
                        throw (new Exception(sErr));
                    }
                }
                sErr = string.Empty;

                if (oDsBOMDetails != null && oDsBOMDetails.Tables.Count > 0 &&
                    oDsBOMDetails.Tables[0].Rows.Count > 0)
                {
                    iBomStatus = Convert.ToInt32(oDsBOMDetails.Tables[0].Rows[0]["BOM_STATUS"].ToString());
                    // Uses the same category mapping as ShowItemDetails: 0 is Buy, any other value
                    // is Make.
                    if (Convert.ToInt32(oDsBOMDetails.Tables[0].Rows[0]["BOM_CATEGORY_ID"].ToString()) == 0)
                    {
                        eBomCategory = CEnum.BOMCategory.Buy;
                        if ((int)oCBOM.GetBOMCategoryGenoKey(ref iBomCategoryGenoKey, eBomCategory, ref sErr) == -1)
                        {
                            MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    }
                    else
                    {
                        eBomCategory = CEnum.BOMCategory.Make;
                        if ((int)oCBOM.GetBOMCategoryGenoKey(ref iBomCategoryGenoKey, eBomCategory, ref sErr) == -1)
                        {
                            MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    }

                    #region Save

                    BOMUtilities oBomUtilities = new BOMUtilities(ref oTools);
                    sErr = string.Empty;
                    bool bIsDocModified = false;
                    // A result below 1 counts as failure and its error text is shown.
                    // bIsDocModified tells whether the dialog saved anything.
                    if (oBomUtilities.AddNewItem(eBomCategory, iBomCategoryGenoKey, iBomStatus, iBomId,
                                                    oDsBOMDetails, ref bIsDocModified, ref sErr) < 1)
                    {
                        MessageBox.Show(sErr, oTools.ApplicationName,
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    // Only a saved change triggers the reload of the parent BOM and the refresh of
                    // which item actions are enabled.
                    if (bIsDocModified == true)
                    {
                        FillBOMDetails(this.iParentBOMId, false);
                        this.EnableItemOptions();
                    }

                    #endregion
                }

            }
            catch (Exception e)
            {
                MessageBox.Show(WMsg.MsgManager.GetMessage("M_1139") + e.Message, oTools.ApplicationName,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(e.ToString(), e.Message, "", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                oDsBOMDetails = null;
                // The saved tree state is reapplied on every exit, early returns included. On the
                // return that happens before SaveTreeGridState runs, it reuses whatever iSelITems
                // still holds from an earlier save.
                this.LoadTreeGridState();

                bEnableSelectionChange = true;
                xtlBOM.SelectionChanged -= new EventHandler(this.xtlBOM_SelectionChanged);
                xtlBOM.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(this.xtlBOM_FocusedNodeChanged);
                xtlBOM.SelectionChanged += new EventHandler(this.xtlBOM_SelectionChanged);
                xtlBOM.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.xtlBOM_FocusedNodeChanged);
            }
        }

        /// <summary>
        /// Mapps configurable BOM item No of child Bom changes part
        /// </summary>
        private int MapNewItemForConfigPart(int iMapITemNo)
        {
            // Stays -1 on every path except a successful mapping, including the caught exceptions,
            // and becomes 1 only at the end of the success path.
            int iRes = -1;
            int iBomStatus = 0;
            int iBomId = 0;
            DataSet oDsBOMDetails = new DataSet();
            CEnum.BOMCategory eBomCategory = CEnum.BOMCategory.Make;
            int iBomCategoryGenoKey = 0;

            try
            {
                if (this.xtlBOM.Selection.Count == 0) return iRes;
                if (iParentBOMId <= 0) return iRes;


                // Uses the selected row's BOM_ID with no fallback to the parent header. Unlike
                // AddNewItem, this method does not touch the tree state, the event handlers or the
                // grid contents.
                iBomId = Convert.ToInt32(this.xtlBOM.Selection[0]["BOM_ID"].ToString());
                if (!(this.oCBOM.GetBOMHdrDetails("BH.BOM_ID=" + iBomId, "", ref oDsBOMDetails, ref sErr) == CEnum.ReturnCodes.DBReturnSuccess))
                {
                    throw (new Exception(sErr));
                }

                sErr = string.Empty;

                if (oDsBOMDetails != null && oDsBOMDetails.Tables.Count > 0 &&
                    oDsBOMDetails.Tables[0].Rows.Count > 0)
                {

                    iBomStatus = Convert.ToInt32(oDsBOMDetails.Tables[0].Rows[0]["BOM_STATUS"].ToString());
                    if (Convert.ToInt32(oDsBOMDetails.Tables[0].Rows[0]["BOM_CATEGORY_ID"].ToString()) == 0)
                    {
                        eBomCategory = CEnum.BOMCategory.Buy;
                        if ((int)oCBOM.GetBOMCategoryGenoKey(ref iBomCategoryGenoKey, eBomCategory, ref sErr) == -1)
                        {
                            MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return iRes;
                        }
                    }
                    else
                    {
                        eBomCategory = CEnum.BOMCategory.Make;
                        if ((int)oCBOM.GetBOMCategoryGenoKey(ref iBomCategoryGenoKey, eBomCategory, ref sErr) == -1)
                        {
                            MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return iRes;
                        }
                    }

                    #region Save

                    BOMUtilities oBomUtilities = new BOMUtilities(ref oTools);
                    sErr = string.Empty;

                    // iMapITemNo and the fixed 1 are passed through to MapItemForConfigPart. A
                    // result below 1 counts as failure, and the error is shown only when the
                    // utility supplied text.
                    if (oBomUtilities.MapItemForConfigPart(eBomCategory, iBomCategoryGenoKey, iBomStatus, iBomId,
                                                                                        oDsBOMDetails, iMapITemNo, 1, ref sErr) < 1)
                    {
                        if (sErr != "")
                        {
                            MessageBox.Show(sErr, oTools.ApplicationName,
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        return iRes;
                    }
                    iRes = 1;
                    #endregion
                }

            }
            catch (Exception e)
            {
                MessageBox.Show(WMsg.MsgManager.GetMessage("M_1139") + e.Message, oTools.ApplicationName,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(e.ToString(), e.Message, "", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                oDsBOMDetails = null;
            }
            return iRes;
        }

        /// <summary>
        /// Copies the selected BOM items to the clipboard file
        /// </summary>
        private void CopyBOM()
        {
            try
            {
                oTools.Msg("Copying to clipboard");
                Cursor.Current = Cursors.WaitCursor;

                // An empty tree or an empty selection returns at once; the finally block still
                // clears the status message and the cursor.
                if (xtlBOM.Nodes.Count < 1 || this.xtlBOM.Selection.Count < 1) return;
                // When the helper reports that the selected nodes are not all from the same level,
                // nothing is copied and no message is shown.
                if (!XTreeTools.IsSelectionFromSameLevel(this.xtlBOM.Selection)) return;

                DataSet oDsBomData = new DataSet();
                // Clone copies only the schema of the tree's bound view, so the file has the same
                // columns as the grid.
                oDsBomData.Tables.Add(((DataView)this.xtlBOM.DataSource).ToTable().Clone());
                oDsBomData.AcceptChanges();
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode oNode in this.xtlBOM.Selection)
                {
                    // Each selected node's Id is used as a row index into a table built from the
                    // bound DataView, and rows are written in the order the selection lists them.
                    // ToTable builds a new table for every node.
                    oDsBomData.Tables[0].ImportRow(((DataView)oNode.TreeList.DataSource).ToTable().Rows[oNode.Id]);
                    oDsBomData.Tables[0].AcceptChanges();
                }
                // Creates the folder for the clipboard file on first use.
                if (!Directory.Exists(Path.GetDirectoryName(sClipBoardFileName)))
                    Directory.CreateDirectory(Path.GetDirectoryName(sClipBoardFileName));
                // WriteSchema stores the column definitions with the data, which PasteBOM needs
                // because it reads the file back with XmlReadMode.ReadSchema. Each copy overwrites
                // the previous file.
                oDsBomData.WriteXml(sClipBoardFileName, XmlWriteMode.WriteSchema);

            }
            catch (Exception e)
            {
                {
                    MessageBox.Show(e.Message, oTools.ApplicationName,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    try
                    {
                        oTools.ErrorLog(e.ToString(), e.Message, "", this.Name, "BOM");
                    }
                    catch { }
                }
            }
            finally
            {
                oTools.Msg();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Pastes the BOM from the cut or Copied BOM
        /// </summary>
        private void PasteBOM()
        {
            // Pastes into the selected row's child BOM. It checks BOM edit rights, then edit
            // rights on the part, then the workflow stage, and finally requires the BOM to be
            // under construction before it adds the copied items and reloads the tree.
            int iBomId = 0;
            // iParentPartID holds the selected row's CHILD_PART_ID and is passed to the mapping
            // call. iParentPartId, with a lower-case d, is a separate variable that receives the
            // part from the BOM lookups.
            int iParentPartID = 0;
            int iUnderRev = 0;

            BOMUtilities oBomUtilities = new BOMUtilities(ref oTools);

            // These defaults are replaced from the selected row before they are used.
            Shared.Enumerators.BOM_Status oBomStatus = Shared.Enumerators.BOM_Status.UnderConstruction;
            CEnum.BOMCategory eBomCategory = CEnum.BOMCategory.Make;
            CSecurity oSecurity = new CSecurity(ref oTools);
            cWorkFlow oWorkFlow = new cWorkFlow(ref oTools);
            bool bHasWorkFlow = false; int iWorkFlowStatus = 1;
            bool bCanAct = false;
            int iCurrUsrStg = -1;
            int iBomCategoryGenoKey = 0;
            int iParentPartId = 0;
            int iChildPartId = 0;
            string sParentPartNo=string.Empty;
            

            try
            {
                sErr = string.Empty;
                oTools.Msg("Initilizing paste...");

                Cursor.Current = Cursors.WaitCursor;

                // The BOM edit right is checked against the top-level BOM before the clipboard
                // file or the selection are looked at.
                if(!oSecurity.SM_CheckSecurity(Nucleus_Objects.BOM_New, this.iParentBOMId, oTools.LoginName, CSecurity.SecurityAccess.Edit, ref sErr))
                {
                    MessageBox.Show(sErr, oTools.ApplicationName,
                          MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // A missing clipboard file, no loaded BOM, an empty tree or no selection ends the
                // paste silently.
                if (!File.Exists(sClipBoardFileName)) return;
                if (this.iParentBOMId <= 0) return;
                if (this.xtlBOM.Nodes.Count == 0) return;
                if (this.xtlBOM.Selection.Count == 0) return;

                xtlBOM.SelectionChanged -= new EventHandler(this.xtlBOM_SelectionChanged);
                this.xtlBOM.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(this.xtlBOM_FocusedNodeChanged);


                bEnableSelectionChange = false;

                SaveTreeGridState();

                if (this.xtlBOM.Selection[0] != null) this.xtlBOM.MakeNodeVisible(this.xtlBOM.Selection[0]);
                // The paste target is the BOM under the selected row. A row without a CHILD_BOM_ID
                // leaves iBomId at 0, which leads to message M_3414 at the end.
                if (this.xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString() != "")
                {
                    iBomId = Convert.ToInt32(this.xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString());
                    iParentPartID = Convert.ToInt32(this.xtlBOM.Selection[0]["CHILD_PART_ID"].ToString());
                    iUnderRev = Convert.ToInt32(this.xtlBOM.Selection[0]["IS_UNDER_REV"].ToString());

                }
                if (iBomId > 0)
                {
                    sErr = string.Empty;
                    // If no part is found for the target BOM, M_6064 is shown and nothing is
                    // pasted.
                    if (oCBOM.GetPartGenokeyByBOM(iBomId,ref iParentPartId,ref sParentPartNo, ref sErr) == CEnum.ReturnCodes.DBReturnSuccess)
                    {
                        iRet = -1;
                        // The part-level EditBOM right is checked only when the part details
                        // lookup succeeds; if that lookup fails, the paste goes on to the workflow
                        // check.
                        if (oCBOM.GetPartDetailsByBOM(iBomId, ref iParentPartId, ref iChildPartId, ref sParentPartNo, ref sErr) == CEnum.ReturnCodes.DBReturnSuccess)
                        {
                            if (!oSecurity.SM_CheckSecurity(Nucleus_Objects.Part, iChildPartId, oTools.LoginName, CSecurity.SecurityAccess.EditBOM, ref sErr))
                            {
                                MessageBox.Show(sErr, oTools.ApplicationName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_6064"), oTools.ApplicationName,
                                   MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;

                    }

                     // BOM is already there
                    {
                        // The workflow blocks the paste only when HasWorkFlow reports a workflow
                        // with status 0 and the user is in a current stage but may not act in it.
                        if (oWorkFlow.HasWorkFlow(iBomId, "BOM", ref bHasWorkFlow, ref iWorkFlowStatus, ref sErr) > 0)
                        {
                            if (bHasWorkFlow && iWorkFlowStatus == 0)
                            {
                                iCurrUsrStg = -1;
                                iCurrUsrStg = oWorkFlow.CurrUsrInActStage(iBomId, "BOM", ref bCanAct, ref sErr);
                                if (iCurrUsrStg > 0 && !bCanAct)
                                {
                                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_4400"), oTools.ApplicationName,
                                          MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    return;
                                }
                            }
                        }
                        // The status comes from the BOM_STATUS column of the selected row as shown
                        // in the grid: 0 is under construction, 1 is KIV, any other value is
                        // released.
                        if (Convert.ToInt32(xtlBOM.Selection[0]["BOM_STATUS"].ToString()) == 0)
                            oBomStatus = Shared.Enumerators.BOM_Status.UnderConstruction;
                        else if (Convert.ToInt32(xtlBOM.Selection[0]["BOM_STATUS"].ToString()) == 1)
                            oBomStatus = Shared.Enumerators.BOM_Status.KIV;
                        else
                            oBomStatus = Shared.Enumerators.BOM_Status.Released;

                        // Here category 1 maps to Make and any other value maps to Buy. For the
                        // values 0 and 1 this gives the same result as the test in the other
                        // methods.
                        if (Convert.ToInt32(xtlBOM.Selection[0]["BOM_CATEGORY_ID"].ToString()) == 1)
                        {
                            eBomCategory = CEnum.BOMCategory.Make;
                            if ((int)oCBOM.GetBOMCategoryGenoKey(ref iBomCategoryGenoKey, eBomCategory, ref sErr) == -1)
                            {
                                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                        else
                        {
                            eBomCategory = CEnum.BOMCategory.Buy;
                            if ((int)oCBOM.GetBOMCategoryGenoKey(ref iBomCategoryGenoKey, eBomCategory, ref sErr) == -1)
                            {
                                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                        }

                        // Only a BOM under construction accepts pasted items; any other status
                        // shows M_437.
                        if (oBomStatus != Shared.Enumerators.BOM_Status.UnderConstruction)
                        {
                            MessageBox.Show(WMsg.MsgManager.GetMessage("M_437"), oTools.ApplicationName,
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    }
                    #region Add

                    DataSet oDsTemp = new DataSet();
                    // The clipboard file is read with its stored schema, and a file with no tables
                    // or no rows ends the paste.
                    oDsTemp.ReadXml(sClipBoardFileName, XmlReadMode.ReadSchema);

                    if (!(oDsTemp != null && oDsTemp.Tables.Count > 0 && oDsTemp.Tables[0].Rows.Count > 0)) return;

                    // The copied rows become items of the target BOM, numbered on after its last
                    // item; a row that fails validation is reported there and stops the rest.
                    oBomUtilities.MapItemForBOM(oDsTemp, oDsTemp, iUnderRev, CEnum.BOM_Status.BOM_UNDER_EDIT, eBomCategory, iBomId, iParentPartID, iBomCategoryGenoKey);

                    // The whole parent BOM is reloaded and the item actions refreshed after
                    // MapItemForBOM, whatever its outcome.
                    FillBOMDetails(this.iParentBOMId, true);
                    this.EnableItemOptions();

                    #endregion
                }
                else
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_3414"), oTools.ApplicationName,
                              MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, oTools.ApplicationName,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(e.ToString(), e.Message, "", this.Name, "BOM");
                }
                catch { }

            }
            finally
            {
                oTools.Msg();
                Cursor.Current = Cursors.Default;
                oSecurity = null;
                // The tree state is restored and the handlers reattached on every exit, with the
                // same remove-then-add order as in ShowItemDetails so each handler is not added
                // twice by this block.
                this.LoadTreeGridState();
                bEnableSelectionChange = true;
                oBomUtilities = null;
                oWorkFlow = null;

                xtlBOM.SelectionChanged -= new EventHandler(this.xtlBOM_SelectionChanged);
                this.xtlBOM.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(this.xtlBOM_FocusedNodeChanged);
                xtlBOM.SelectionChanged += new EventHandler(this.xtlBOM_SelectionChanged);
                this.xtlBOM.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.xtlBOM_FocusedNodeChanged);
            }
        }


        /// <summary>
        /// Stores the view state in iSelITems. Element 0 is the SL_NO of the first selected node (0
        /// when there is none), and each later element is the SL_NO of an expanded node. Serial
        /// numbers are kept rather than nodes because LoadTreeGridState finds nodes by SL_NO after
        /// a refill. Example: selected row 12 with rows 3 and 7 expanded gives [12, 3, 7].
        /// </summary>
        private void SaveTreeGridState()
        {
            try
            {
                if (iActiveView == 0)
                {
                    iSelITems = new int[1];
                    iSelITems[0] = this.xtlBOM.Selection[0] != null ? Convert.ToInt32(this.xtlBOM.Selection[0]["SL_NO"].ToString()) : 0;

                    // Visits node IDs from 0 up to the row count of oDsBomDtl's first table. Any
                    // exception, such as a null node from the lookup, stops the scan and keeps the
                    // entries gathered so far.
                    for (int i = 0; i < oDsBomDtl.Tables[0].Rows.Count; i++)
                    {
                        TreeListNode ofindNode = this.xtlBOM.FindNodeByID(i);
                        {
                            if (ofindNode.Expanded)
                            {
                                // The array grows by one element for each expanded node.
                                iSelITems = (int[])this.oTools.ResizeArray(iSelITems, iSelITems.Length + 1);
                                iSelITems[iSelITems.Length - 1] = Convert.ToInt32(ofindNode.GetValue("SL_NO").ToString());
                            }
                        }
                    }
                }
                else if (iActiveView == 1)
                {
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reapplies what SaveTreeGridState stored. With no saved state it selects and shows the
        /// first root node; otherwise it expands every listed node and then reselects the saved
        /// one.
        /// </summary>
        private void LoadTreeGridState()
        {
            TreeListNode oFindnode = null;
            try
            {
                if (iActiveView == 0)
                {
                    if (iSelITems == null)
                    {
                        if (this.xtlBOM.Nodes.FirstNode == null) return;
                        oFindnode = this.xtlBOM.Nodes.FirstNode;
                        this.xtlBOM.Selection.Clear();
                        this.xtlBOM.MakeNodeVisible(oFindnode);
                        oFindnode.Selected = true;
                        return;
                    }

                    // The loop also covers element 0, so the previously selected node is expanded
                    // as well. Serial numbers that no longer match a node are skipped.
                    foreach (int iItem in iSelITems)
                    {
                        oFindnode = this.xtlBOM.FindNodeByFieldValue("SL_NO", iItem);
                        if (oFindnode != null)
                            oFindnode.Expanded = true;
                    }

                    // A saved selection of 0 leaves the current selection unchanged. If the saved
                    // node no longer exists, the method returns without changing the selection.
                    if (iSelITems[0] > 0)
                    {
                        oFindnode = xtlBOM.FindNodeByFieldValue("SL_NO", iSelITems[0]);
                        if (oFindnode == null) return;
                        this.xtlBOM.Selection.Clear();
                        this.xtlBOM.MakeNodeVisible(oFindnode);
                        oFindnode.Selected = true;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows the Part Details for the child part
        /// </summary>
        private void ShowPartDetails(string sPartNo, int iPartID)
        {
            // Opens the part details form modally for iPartID, centred and without a taskbar
            // entry, so the call blocks until the form is closed. sPartNo is used only in the
            // window title.
            PartMaster.frmPartDetails oPartsForm =
                    new PartMaster.frmPartDetails(iPartID, ref oTools);
            oPartsForm.Text = "Part-" + sPartNo;
            oPartsForm.StartPosition = FormStartPosition.CenterScreen;
            oPartsForm.ShowInTaskbar = false;
            oPartsForm.ShowDialog();
        }

        /// <summary>
        /// Looks for an open form whose title equals sFormText exactly, including case. It focuses
        /// the first match and returns 1, or returns -1 when there is none; it never opens a form
        /// itself.
        /// </summary>
        private int ShowExistingForm(string sFormText)
        {
            int iRet = -1;

            foreach (System.Windows.Forms.Form fExitingForm in System.Windows.Forms.Application.OpenForms)
            {
                if (fExitingForm.Text == sFormText)
                {
                    fExitingForm.Focus();
                    iRet = 1;
                    break;
                }
            }
            return iRet;
        }
    }
}
