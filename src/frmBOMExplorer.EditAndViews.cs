/*
 * Implements the editing and view-management actions of the BOM explorer tree list. EditBOM,
 * AssignBom and DeleteItem each act on the nodes selected in xtlBOM: they read the node's cell
 * values, check status, security and workflow through the business, security and workflow objects,
 * then open frmNewBOM or delete items, and finally reload the form's data. They share form state
 * such as oTools, oCBOM, sErr, iParentBOMId, oDsBomDtl and oDsBomHdr. SaveViews, Get_DefaultView
 * and RestoreDefaults manage the user's saved layouts. They pass layouts through one cached file,
 * BOMCurrentView.xml, under the user's local app-data Cache folder, and they keep iActiveView and
 * iViewFileId in step with the USER_MSTR and BOM_VIEWS tables.
 */
#region Using Directives
using System;
using System.Data;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using Shared;
using WBizLogics;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.StyleFormatConditions;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList.Print;
using DevExpress.Utils;
#endregion Using Directives

namespace BOM
{
    public partial class frmBOMExplorer : Form
    {

        #region Methods

        /// <summary>
        /// Opens the modify dialog for one selected BOM node. It goes on only if every check
        /// passes: status, category key, edit permission, part lookup, image permission and
        /// workflow stage. Afterwards it reloads the header dataset. Any failed check shows a
        /// message and returns without opening the dialog. Exceptions are shown to the user and
        /// logged.
        /// </summary>
        private void EditBOM()
        {
            Shared.Enumerators.BOM_Status eBOM_Status;
            WBizLogics.CEnum.BOMCategory eBOMCategory;
            WSecurity.CSecurity oSecurity = new WSecurity.CSecurity(ref oTools);
            int iCategoryKey = 0;
            Workflow.cWorkFlow oWorkFlow = new Workflow.cWorkFlow(ref oTools);
            bool bInWorkFlow = false;
            int iStatus = 1;
            bool bInstaged = false;
            int iUserID = -1;
            bool bAlternate = false;
            int iPartID = 0;
            int iPartGenokey = 0;
            int iPrimCatGenokey = 0;
            string sPartNo = string.Empty;
            try
            {
                // Editing needs exactly one selected node; an empty tree or a multi-selection does
                // nothing.
                if (xtlBOM.Nodes.Count == 0)
                    return;
                if (xtlBOM.Selection.Count != 1)
                    return;
                if (xtlBOM.Selection[0] != null)
                    xtlBOM.MakeNodeVisible(xtlBOM.Selection[0]);

                // Goes on when the node has no BOM_ID, has children, or carries a CHILD_BOM_ID.
                // For example, a leaf with BOM_ID "12" and an empty CHILD_BOM_ID is skipped
                // without a message.
                if (!(xtlBOM.Selection[0]["BOM_ID"].ToString() != "" && !xtlBOM.Selection[0].HasChildren) || xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString() != "")
                {
                    // Maps the numeric status: 0 gives Work_In_Progress, 1 gives Approved, and any
                    // other value gives Draft.
                    if (Convert.ToInt32(xtlBOM.Selection[0]["BOM_STATUS"].ToString()) == 0)
                    {
                        eBOM_Status = Shared.Enumerators.BOM_Status.Work_In_Progress;
                    }
                    else if (Convert.ToInt32(xtlBOM.Selection[0]["BOM_STATUS"].ToString()) == 1)
                    {
                        eBOM_Status = Shared.Enumerators.BOM_Status.Approved;
                    }
                    else
                    {
                        eBOM_Status = Shared.Enumerators.BOM_Status.Draft;
                    }
                    // A category id equal to the Manufacturing enum value selects Manufacturing;
                    // any other id falls to Engineering.
                    if (Convert.ToInt32(xtlBOM.Selection[0]["BOM_CATEGORY_ID"].ToString()) == (int)WBizLogics.CEnum.BOMCategory.Manufacturing)
                    {
                        eBOMCategory = CEnum.BOMCategory.Manufacturing;
                        if (oCBOM.GetBOMCategoryGenoKey(ref iCategoryKey, eBOMCategory, ref sErr) == CEnum.ReturnCodes.RC_FAILURE)
                        {
                            System.Windows.Forms.MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        // For Manufacturing, IS_VARIANT 0 sets bAlternate to true and any other
                        // value sets it to false. Engineering always passes true.
                        if (Convert.ToInt32(xtlBOM.Selection[0]["IS_VARIANT"].ToString()) == 0)
                        {
                            bAlternate = true;
                        }
                        else
                        {
                            bAlternate = false;
                        }
                    }
                    else
                    {
                        eBOMCategory = CEnum.BOMCategory.Engineering;
                        if (oCBOM.GetBOMCategoryGenoKey(ref iCategoryKey, eBOMCategory, ref sErr) == CEnum.ReturnCodes.RC_FAILURE)
                        {
                            System.Windows.Forms.MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        bAlternate = true;
                    }

                    // Not allow to modify to be done for approved BOM.
                    if (eBOM_Status != Shared.Enumerators.BOM_Status.Work_In_Progress)
                    {
                        System.Windows.Forms.MessageBox.Show(WMsg.MsgManager.GetMessage("M_437"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Check for Security-objects
                    // Check for BOM-Edit 

                    int oBomId = -1;
                    // If CHILD_BOM_ID is empty or not numeric, TryParse leaves 0, so the
                    // permission check runs against id 0.
                    int.TryParse(xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString(), out oBomId);
                    if (!oSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.Bom, oBomId, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.CheckPermission, ref sErr))
                    {
                        System.Windows.Forms.MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    sErr = string.Empty;
                    // The part genokey lookup must succeed, or the edit stops with a message. The
                    // genokey found here is passed to the dialog as PartGenoKey.
                    if (oCBOM.GetPartGenokeyByBOM(Convert.ToInt32(xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString()), ref iPartGenokey, ref sPartNo, ref sErr) == WBizLogics.CEnum.ReturnCodes.RC_SUCCESS)
                    { 
                        iPrimCatGenokey = -1;
                        // The image permission check runs only when the part details are found. If
                        // that lookup fails, the edit still goes on without this check.
                        if (oCBOM.GetPartDetailsByBOM(Convert.ToInt32(xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString()), ref iPartGenokey, ref iPartID, ref sPartNo, ref sErr) == WBizLogics.CEnum.ReturnCodes.RC_SUCCESS)
                        {
                            // Check for Image-ManagePartBOM
                            if (!oSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.Image, iPartID, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.AllowExtendedActions_1, ref sErr))
                            {
                                System.Windows.Forms.MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(WMsg.MsgManager.GetMessage("M_6064"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    // Blocks the edit while the BOM is in an active workflow (status 0) and the
                    // returned stage user id is positive but the current user is not in that
                    // stage.
                    if (oWorkFlow.HasWorkFlow(Convert.ToInt32(xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString()), "BOM", ref bInWorkFlow, ref iStatus, ref sErr) > 0)
                    {
                        if (bInWorkFlow && iStatus == 0)
                        {
                            iUserID = -1;
                            iUserID = oWorkFlow.CurrUsrInActStage(Convert.ToInt32(xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString()), "BOM", ref bInstaged, ref sErr);
                            if (iUserID > 0 && !bInstaged)
                            {
                                MessageBox.Show(WMsg.MsgManager.GetMessage("M_4400"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }

                    // The dialog is opened in Modify mode with the category key and alternate flag
                    // resolved above. Its properties are then filled from the selected node's
                    // cells.
                    frmNewBOM frmNewBOM_NewBOM = new frmNewBOM(ref oTools, iCategoryKey, eBOMCategory, bAlternate, false, CEnum.Action.Modify);
                    frmNewBOM_NewBOM.StartPosition = FormStartPosition.CenterScreen;
                    frmNewBOM_NewBOM.PartID = Convert.ToInt32(xtlBOM.Selection[0]["CHILD_PART_ID"].ToString());
                    frmNewBOM_NewBOM.PartNo = xtlBOM.Selection[0]["PART_NO"].ToString();
                    frmNewBOM_NewBOM.PartDesc = xtlBOM.Selection[0]["PART_DESC"].ToString();
                    frmNewBOM_NewBOM.PartLongDesc = xtlBOM.Selection[0]["PART_LONG_DESC"].ToString();
                    frmNewBOM_NewBOM.PartGenoKey = iPartGenokey;
                    frmNewBOM_NewBOM.BomUsageID = Convert.ToInt32(xtlBOM.Selection[0]["BOM_USAGE_ID"].ToString());
                    frmNewBOM_NewBOM.BOMUSageDesc = xtlBOM.Selection[0]["BOM_USAGE"].ToString();
                    frmNewBOM_NewBOM.BomRevID = Convert.ToInt32(xtlBOM.Selection[0]["BOM_REV_SERIES_ID"].ToString());
                    frmNewBOM_NewBOM.BOMRevDesc = xtlBOM.Selection[0]["REV_SERIES_DESCR"].ToString();
                    frmNewBOM_NewBOM.BOMRemarks = xtlBOM.Selection[0]["BOM_REMARKS"].ToString();
                    // ParentBOMID and the base quantity are set only when CHILD_BOM_ID has a
                    // value; otherwise the base quantity defaults to 1.
                    if (xtlBOM.Selection[0]["CHILD_BOM_ID"] != System.DBNull.Value && xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString() != string.Empty)
                    {
                        frmNewBOM_NewBOM.ParentBOMID = int.Parse(xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString());

                        // for BaseQuantity
                        DataRow[] dr = oDsBomDtl.Tables[0].Select(" CHILD_BOM_ID = " + int.Parse(xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString()));
                        if (dr.Length > 0)
                        {
                            // The detail base quantity is rounded up to a whole number. For
                            // example, 2.3 becomes 3. If no detail row matches, the dialog keeps
                            // its own default.
                            frmNewBOM_NewBOM.BOMBaseQty = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(dr[0]["BOM_BASE_QTY"].ToString())));
                        }
                    }
                    else
                        frmNewBOM_NewBOM.BOMBaseQty = 1;
                    frmNewBOM_NewBOM.BOMUOMCode = xtlBOM.Selection[0]["PART_UOM_CODE"].ToString();
                    frmNewBOM_NewBOM.BOMUOMDESC = xtlBOM.Selection[0]["UOM"].ToString();
                    frmNewBOM_NewBOM.CurrentBOMID = Convert.ToInt32(xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString());

                    // A positive BOM_ALT becomes the type number; an empty or non-positive value
                    // gives 0.
                    if (xtlBOM.Selection[0]["BOM_ALT"].ToString() != "" && Convert.ToInt32(xtlBOM.Selection[0]["BOM_ALT"].ToString()) > 0)
                    {
                        frmNewBOM_NewBOM.BOMTypeNo = Convert.ToInt32(xtlBOM.Selection[0]["BOM_ALT"].ToString());
                    }
                    else
                    {
                        frmNewBOM_NewBOM.BOMTypeNo = 0;
                    }
                    // The group is passed only when BOM_GROUP_ID is positive; otherwise the
                    // dialog's group properties are left unset.
                    if (xtlBOM.Selection[0]["BOM_GROUP_ID"].ToString() != "" && Convert.ToInt32(xtlBOM.Selection[0]["BOM_GROUP_ID"].ToString()) > 0)
                    {
                        frmNewBOM_NewBOM.BomGroupID = Convert.ToInt32(xtlBOM.Selection[0]["BOM_GROUP_ID"].ToString());
                        frmNewBOM_NewBOM.BOMGroupDesc = xtlBOM.Selection[0]["BOM_GROUP"].ToString();
                    }

                    frmNewBOM_NewBOM.AssignBOM = true;
                    // The dialog is modal, so the header reload below runs only after it closes.
                    frmNewBOM_NewBOM.ShowDialog();
                    frmNewBOM_NewBOM.Dispose();

                    // A fresh DataSet replaces the old one so the reload starts from empty tables
                    // and does not merge with stale rows.
                    oDsBomHdr = new DataSet();
                    FillBomHeaderDtls(ref oDsBomHdr);
                }
            }
            catch (System.Exception oException)
            {

                MessageBox.Show(oException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(oException.ToString(), oException.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
            }
            finally
            {
                // These references are cleared on every exit path, including the early returns
                // above.
                oWorkFlow = null;
                sPartNo = null;
            }

        }

        /// <summary>
        /// Opens frmNewBOM in Assign mode for a selected leaf node. Usage, type and group values
        /// come from the matching detail row, not from the node. After the dialog closes, the tree
        /// is reloaded for iParentBOMId.
        /// </summary>
        private void AssignBom()
        {
            WBizLogics.CEnum.BOMCategory eCateory = CEnum.BOMCategory.Manufacturing;
            bool bAlternate = false;
            int iCategoryKeyID = 0;
            DataSet oDSBOMDetails = new DataSet();
            DataRow[] oDataRows = null;
            try
            {
                if (xtlBOM.Nodes.Count == 0)
                    return;
                if (xtlBOM.Selection.Count != 1)
                    return;
                if (xtlBOM.Selection[0] != null)
                    xtlBOM.MakeNodeVisible(xtlBOM.Selection[0]);
                // Only nodes without children can be assigned a BOM; a parent node is ignored.
                if (!(xtlBOM.Selection[0].HasChildren))
                {
                    // IS_CONFIGURABLE 1 selects Engineering, and any other or empty value selects
                    // Manufacturing. Both branches take the alternate flag from the form field
                    // this.bAlternate.
                    if (xtlBOM.Selection[0]["IS_CONFIGURABLE"].ToString() != "" && Convert.ToInt32(xtlBOM.Selection[0]["IS_CONFIGURABLE"].ToString()) == 1)
                    {
                        eCateory = CEnum.BOMCategory.Engineering;
                        bAlternate = this.bAlternate;
                    }
                    else
                    {
                        eCateory = CEnum.BOMCategory.Manufacturing;
                        bAlternate = this.bAlternate;
                    }

                    // For getting the genoky....
                    oDataRows = oDsBomDtl.Tables[0].Select("CHILD_BOM_ID=" + Convert.ToInt32(xtlBOM.Selection[0]["BOM_ID"].ToString()));
                    oDSBOMDetails = oDsBomDtl.Clone();
                    oDSBOMDetails.Tables[0].ImportRow(oDataRows[0]);

                    sErr = string.Empty;
                    if (oCBOM.GetBOMCategoryGenoKey(ref iCategoryKeyID, eCateory, ref sErr) == CEnum.ReturnCodes.RC_SUCCESS)
                    {
                        frmNewBOM frmNewBOM_NewBOM = new frmNewBOM(ref oTools, iCategoryKeyID, eCateory, bAlternate, false, CEnum.Action.Assign);
                        frmNewBOM_NewBOM.StartPosition = FormStartPosition.CenterScreen;
                        frmNewBOM_NewBOM.PartID = Convert.ToInt32(xtlBOM.Selection[0]["CHILD_PART_ID"].ToString());
                        frmNewBOM_NewBOM.PartNo = xtlBOM.Selection[0]["PART_NO"].ToString();
                        frmNewBOM_NewBOM.PartDesc = xtlBOM.Selection[0]["PART_DESC"].ToString();
                        frmNewBOM_NewBOM.PartLongDesc = xtlBOM.Selection[0]["PART_LONG_DESC"].ToString();
                        frmNewBOM_NewBOM.PartGenoKey = int.Parse(xtlBOM.Selection[0]["PART_GENOKEY"].ToString());
                        frmNewBOM_NewBOM.BomUsageID = Convert.ToInt32(oDSBOMDetails.Tables[0].Rows[0]["BOM_USAGE_ID"].ToString());
                        frmNewBOM_NewBOM.BOMUSageDesc = oDSBOMDetails.Tables[0].Rows[0]["BOM_USAGE"].ToString();
                        frmNewBOM_NewBOM.BOMUOMCode = xtlBOM.Selection[0]["PART_UOM_CODE"].ToString();
                        frmNewBOM_NewBOM.BOMUOMDESC = xtlBOM.Selection[0]["UOM"].ToString();

                        // BOMTypeNo is set only for a positive BOM_ALT; otherwise the dialog keeps
                        // its own default.
                        if (oDSBOMDetails.Tables[0].Rows[0]["BOM_ALT"].ToString() != "" && Convert.ToInt32(oDSBOMDetails.Tables[0].Rows[0]["BOM_ALT"].ToString()) > 0)
                        {
                            frmNewBOM_NewBOM.BOMTypeNo = Convert.ToInt32(oDSBOMDetails.Tables[0].Rows[0]["BOM_ALT"].ToString());
                        }

                        if (oDSBOMDetails.Tables[0].Rows[0]["BOM_GROUP_ID"].ToString() != "" && Convert.ToInt32(oDSBOMDetails.Tables[0].Rows[0]["BOM_GROUP_ID"].ToString()) > 0)
                        {
                            frmNewBOM_NewBOM.BomGroupID = Convert.ToInt32(oDSBOMDetails.Tables[0].Rows[0]["BOM_GROUP_ID"].ToString());
                            frmNewBOM_NewBOM.BOMGroupDesc = oDSBOMDetails.Tables[0].Rows[0]["BOM_GROUP"].ToString();
                        }
                        frmNewBOM_NewBOM.AssignBOM = true;
                        frmNewBOM_NewBOM.ShowDialog();
                        frmNewBOM_NewBOM.Dispose();

                        // Shows the wait cursor while the tree reloads. The finally block restores
                        // the default cursor on every exit.
                        Cursor.Current = Cursors.WaitCursor;
                        FillBOMDetails(iParentBOMId, false);
                    }
                }
            }
            catch (System.Exception oException)
            {

                MessageBox.Show(oException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(oException.ToString(), oException.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                oDSBOMDetails = null;
                oDataRows = null;
            }
        }

        /// <summary>
        /// Deletes the items behind every selected node, but only in edit mode with a loaded parent
        /// BOM. A failure on one row is collected and does not stop the rest. All failures are then
        /// shown together, and the tree is reloaded if any deletion went through.
        /// </summary>
        private void DeleteItem()
        {
            BOMUtilities oBOMUtilities = new BOMUtilities(ref oTools);
            int iBomID = 0;
            int iItemID = 0;
            int iUserID = 0;
            DataSet oBOMHeader = new DataSet();
            WBizLogics.CEnum.BOMCategory eCKey = CEnum.BOMCategory.Manufacturing;
            int iCKey = 0;
            int iResult = 0;
            int iStatus = 0;
            DataTable oEditTable = null;
            bool bEditHeader = false;
            DataTable oErrorInfo = null;
            BOMUtilities objutil = new BOMUtilities(ref oTools);
            string sMessage = string.Empty;
            try
            {

                if (eOperationMode != OperationMode.Edit)
                    return;
                if (iParentBOMId <= 0)
                    return;
                if (xtlBOM.Nodes.Count == 0)
                    return;
                if (xtlBOM.Selection.Count == 0)
                    return;
                if (xtlBOM.Selection[0] != null)
                    xtlBOM.MakeNodeVisible(xtlBOM.Selection[0]);
                if (xtlBOM.Selection[0]["BOM_ID"].ToString() == "")
                    return;

                // Selection, focus and double-click events are turned off while rows are gathered
                // and the tree may be reloaded. This keeps those handlers from firing on
                // intermediate states. The finally block turns them back on.
                bEnableSelectionChange = false;

                xtlBOM.SelectionChanged -= new EventHandler(xtlBOM_SelectionChanged);
                xtlBOM.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(xtlBOM_FocusedNodeChanged);
                xtlBOM.MouseDoubleClick -= new MouseEventHandler(xtlBOM_MouseDoubleClick);

                // Remembers the tree's expand and selection state. LoadTreeGridState in the
                // finally block restores it after the reload.
                SaveTreeGridState();

                // Builds an empty table with the grid's schema, then copies each selected node's
                // row into it. This takes the row at the node's Id position, so it depends on node
                // ids matching row positions in the table made from the DataView.
                oEditTable = ((DataView)xtlBOM.DataSource).ToTable().Clone();

                foreach (TreeListNode _Node in xtlBOM.Selection)
                    oEditTable.ImportRow(((DataView)_Node.TreeList.DataSource).ToTable().Rows[_Node.Id]);

                // Asks for confirmation with a different message for one row and for several. The
                // default button is No, and answering No returns through the finally block.
                if (oEditTable.Rows.Count > 1)
                {
                    if (MessageBox.Show(WMsg.MsgManager.GetMessage("M_216"), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        return;
                }
                else
                {
                    if (MessageBox.Show(WMsg.MsgManager.GetMessage("M_209"), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;
                }

                if (oEditTable == null || oEditTable.Rows.Count < 1) return;

                // Marks the imported rows as unchanged, so the table only serves as a list of what
                // to delete.
                oEditTable.AcceptChanges();

                foreach (DataRow Row in oEditTable.Rows)
                {
                    iBomID = Convert.ToInt32(Row["BOM_ID"].ToString());
                    iItemID = Convert.ToInt32(Row["ITEM_ID"].ToString());
                    sErr = string.Empty;
                    // Loads the header of the row's own BOM to get its current status and category
                    // before deleting.
                    if (oCBOM.GetBOMHdrDetails("BH.BOM_ID=" + iBomID, "", ref oBOMHeader, ref sErr) == CEnum.ReturnCodes.RC_SUCCESS)
                    {
                        if (oBOMHeader != null && oBOMHeader.Tables.Count > 0 && oBOMHeader.Tables[0].Rows.Count > 0)
                        {
                            iStatus = Convert.ToInt32(oBOMHeader.Tables[0].Rows[0]["BOM_STATUS"].ToString());
                            // Here category id 0 means Engineering and any other value means
                            // Manufacturing. Failing to get the category genokey records the row
                            // as an error and moves to the next one.
                            if (Convert.ToInt32(oBOMHeader.Tables[0].Rows[0]["BOM_CATEGORY_ID"].ToString()) == 0)
                            {
                                eCKey = CEnum.BOMCategory.Engineering;
                                if (oCBOM.GetBOMCategoryGenoKey(ref iCKey, eCKey, ref sErr) == CEnum.ReturnCodes.RC_FAILURE)
                                {
                                    oCBOM.DefineErrors(ref oErrorInfo, new DataRow[] { Row }, "Error", sErr);
                                    continue;
                                }
                            }
                            else
                            {
                                eCKey = CEnum.BOMCategory.Manufacturing;
                                if (oCBOM.GetBOMCategoryGenoKey(ref iCKey, eCKey, ref sErr) == CEnum.ReturnCodes.RC_FAILURE)
                                {
                                    oCBOM.DefineErrors(ref oErrorInfo, new DataRow[] { Row }, "Error", sErr);
                                    continue;
                                }
                            }

                            sErr = string.Empty;
                            // A return of -1 means the deletion failed. The row is added to the
                            // error list only when a message came back.
                            if (oBOMUtilities.DeleteItems(eCKey, iCKey, iStatus, iBomID, iItemID, ref sErr) == -1)
                            {
                                if (sErr != "")
                                {
                                    oCBOM.DefineErrors(ref oErrorInfo, new DataRow[] { Row }, "Error", sErr);
                                }
                            }
                            else
                            {
                                DataSet dsBOM = new DataSet();
                                BOMUtilities oBOMUtils = new BOMUtilities(ref oTools);
                                // After a successful deletion, UpdateCN is called for the same BOM
                                // and item. bEditHeader marks that the tree needs reloading.
                                iResult = oBOMUtils.UpdateCN(0, iBomID, iItemID, "", ref sErr);

                                bEditHeader = true;
                            }

                        }
                        else
                        {
                            // A missing header row or a failed header query shows a message for
                            // that row, and the loop continues.
                            MessageBox.Show(WMsg.MsgManager.GetMessage("M_1332"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                    else
                    {
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_1331"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }

                // Failed rows gathered by DefineErrors are shown in one status window.
                if (oErrorInfo != null && oErrorInfo.Rows.Count > 0)
                {
                    sMessage = "The following Part No(s) are not Deleted.";
                    objutil.ShowPartStatusUI(oErrorInfo, sMessage);
                }

                // The tree is reloaded only if at least one item was deleted.
                if (bEditHeader)
                    FillBOMDetails(iParentBOMId, false);
            }
            catch (System.Exception oException)
            {
                MessageBox.Show(oException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(oException.ToString(), oException.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
            }
            finally
            {
                oBOMHeader = null;
                // Restores the tree state saved before the deletion and turns selection handling
                // back on.
                LoadTreeGridState();

                bEnableSelectionChange = true;

                // Each handler is removed before it is added, so the subscription count stays at
                // one however this method was left.
                xtlBOM.SelectionChanged -= new EventHandler(xtlBOM_SelectionChanged);
                xtlBOM.SelectionChanged += new EventHandler(xtlBOM_SelectionChanged);

                xtlBOM.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(xtlBOM_FocusedNodeChanged);
                xtlBOM.FocusedNodeChanged += new FocusedNodeChangedEventHandler(xtlBOM_FocusedNodeChanged);

                xtlBOM.MouseDoubleClick -= new MouseEventHandler(xtlBOM_MouseDoubleClick);
                xtlBOM.MouseDoubleClick += new MouseEventHandler(xtlBOM_MouseDoubleClick);
            }
        }

        #region Save Views
        /// <summary>
        /// Writes the current tree layout to the cached view file and opens the save-view dialog.
        /// Then it rebuilds the view menu, applies the layout and reloads the tree. Any exception
        /// is ignored.
        /// </summary>
        private void SaveViews()
        {
            string sLocalXml = "";
            string sCentralXml = "";
            try
            {
                sLocalXml = oTools.LocalUserAppDataPath + @"\Cache\" + "BOMCurrentView.xml";

                // Only view 0, the tree list, is written to the cache file; view 1 writes nothing.
                // The dialog receives an empty central path.
                if (iActiveView == 0)
                {
                    xtlBOM.SaveLayoutToXml(sLocalXml);
                }
                else if (iActiveView == 1)
                {
                }

                frmBOMExplorerComprehensiveView comrof = new frmBOMExplorerComprehensiveView();
                oSaveView = new frmSaveView(ref oTools, iActiveView, sLocalXml, sCentralXml, comrof);
                oSaveView.ShowDialog();
                // Runs after the modal dialog closes. It reloads the menu and layout the user may
                // have just changed, then refills the data.
                Get_DefaultView();
                SetCurrentViewLayout();
                FillBOMDetails(iParentBOMId, true);
            }
            catch
            {
            }
        }
        #endregion

        #region Get Default View
        /// <summary>
        /// To load the views available to the user
        /// </summary>
        private void Get_DefaultView()
        {
            // Reads the user's default view and rebuilds the Views menu from the public views and
            // the user's private views. Along the way it sets iActiveView and iViewFileId and
            // copies the chosen layout into the cache file. Any failure resets both to 0.
            int iResult = -1;
            string sResult = "";
            string sLocalXml = "";
            string[] sCriteria = new string[3];
            DataSet oViewDs = new DataSet();
            Utilities.DocumentTools objDocTool;
            ToolStripItem tsmViews_Item = null;
            bool bSelect = false;
            try
            {
                objDocTool = new Utilities.DocumentTools(ref oTools);
                sLocalXml = oTools.LocalUserAppDataPath + @"\" + "Cache" + @"\BOMCurrentView.xml";
                // Removes the old cached layout first, so a later layout load cannot pick up a
                // previous view when no new file is copied.
                if (System.IO.File.Exists(sLocalXml)) System.IO.File.Delete(sLocalXml);
                // Single quotes in the login name are doubled so the name stays inside the quoted
                // literals below.
                string sLoginName = (oTools.LoginName ?? string.Empty).Replace("'", "''");
                // Three queries run in one call and come back as three tables. Table 0 holds the
                // user's default view file id with its type, table 1 the public views, and table 2
                // this user's private views.
                sCriteria[0] = "*,SELECT USER_MSTR.BOM_VIEW_FILE_ID, BOM_VIEWS.VIEW_TYPE " +
                                " FROM USER_MSTR LEFT OUTER JOIN " +
                                " BOM_VIEWS ON USER_MSTR.BOM_VIEW_FILE_ID = BOM_VIEWS.FILE_ID " +
                                " WHERE USER_MSTR.LOGIN_NAME=N'" + sLoginName + "'";
                sCriteria[1] = "*,SELECT VIEW_NAME, FILE_ID, VIEW_TYPE FROM BOM_VIEWS WHERE " +
                               " IS_PUBLIC=" + 1;
                sCriteria[2] = "*,SELECT VIEW_NAME, FILE_ID, VIEW_TYPE FROM BOM_VIEWS WHERE " +
                    " IS_PUBLIC=" + 0 + " AND LOGIN_NAME=N'" + sLoginName + "'";
                iResult = oTools.GetData(oTools.Native, sCriteria, ref oViewDs, ref sResult);
                if (iResult != (int)CEnum.ReturnValues.Success) throw (new Exception(sResult));
                if (oViewDs == null || oViewDs.Tables.Count == 0 || oViewDs.Tables[0].Rows.Count == 0) return;
                // Maps special default ids: "1" selects view 1. "-1" and "-2" keep the tree view
                // with those ids. Any other value gives view 0 and id 0 until the check below.
                if (oViewDs.Tables[0].Rows[0]["BOM_VIEW_FILE_ID"].ToString() == "1")
                {
                    this.iActiveView = 1;
                    this.iViewFileId = 1;
                }
                else if (oViewDs.Tables[0].Rows[0]["BOM_VIEW_FILE_ID"].ToString() == "-1")
                {
                    this.iActiveView = 0;
                    this.iViewFileId = -1;
                }
                else if (oViewDs.Tables[0].Rows[0]["BOM_VIEW_FILE_ID"].ToString() == "-2")
                {
                    this.iActiveView = 0;
                    this.iViewFileId = -2;
                }
                else
                {
                    this.iActiveView = 0;
                    this.iViewFileId = 0;
                }
                // When both a file id and a joined view type are present, the stored layout is
                // copied to the cache path and its type becomes the active view. If the copy
                // fails, the view falls back to 0 and 0.
                if (oViewDs.Tables[0].Rows[0]["BOM_VIEW_FILE_ID"].ToString() != "" &&
                    oViewDs.Tables[0].Rows[0]["VIEW_TYPE"].ToString() != "")
                {
                    this.iViewFileId = Convert.ToInt32(oViewDs.Tables[0].Rows[0]["BOM_VIEW_FILE_ID"].ToString());
                    iResult = objDocTool.Copy_File(iViewFileId, ref sLocalXml, ref sResult);
                    if (iResult != (int)CEnum.ReturnValues.Success)
                    {
                        this.iActiveView = 0;
                        this.iViewFileId = 0;
                    }
                    else
                        this.iActiveView = Convert.ToInt32(oViewDs.Tables[0].Rows[0]["VIEW_TYPE"].ToString());
                }

                tsmNormalView.Image = null;

                // Strips the earlier dynamically added entries and keeps the designer items named
                // with the "tsm" or "tss" prefix. The index steps back after each removal so the
                // next item is not skipped.
                for (int iIndex = 0; iIndex < tsmViews.DropDownItems.Count; iIndex++)
                {
                    tsmViews_Item = tsmViews.DropDownItems[iIndex];
                    if (!tsmViews_Item.Name.StartsWith("tsm") && !tsmViews_Item.Name.StartsWith("tss"))
                    {
                        tsmViews.DropDownItems.Remove(tsmViews_Item);
                        iIndex--;
                    }
                }

                // Public views come first after a separator. Each item keeps its file id in Tag
                // and its view type in AccessibleName for the Get_View handler. The bullet image
                // marks the item matching iViewFileId.
                if (oViewDs.Tables[1].Rows.Count > 0)
                {
                    tsmViews.DropDownItems.Add(new ToolStripSeparator());
                    foreach (System.Data.DataRow dr in oViewDs.Tables[1].Rows)
                    {
                        tsmViews_Item = new ToolStripMenuItem();
                        tsmViews_Item.Tag = dr["FILE_ID"].ToString();
                        tsmViews_Item.AccessibleName = dr["VIEW_TYPE"].ToString();
                        if (iViewFileId == Convert.ToInt32(dr["FILE_ID"].ToString()))
                        {
                            ((ToolStripMenuItem)tsmViews_Item).Image = this.oBullet;
                            bSelect = true;
                        }
                        else
                        {
                            ((ToolStripMenuItem)tsmViews_Item).Image = this.oBlankImage;
                        }
                        tsmViews_Item.Text = dr["VIEW_NAME"].ToString();
                        tsmViews_Item.Click += new System.EventHandler(Get_View);
                        tsmViews.DropDownItems.Add(tsmViews_Item);
                    }
                }

                // The user's private views are added the same way after their own separator.
                if (oViewDs.Tables[2].Rows.Count > 0)
                {
                    tsmViews.DropDownItems.Add(new ToolStripSeparator());
                    foreach (System.Data.DataRow dr in oViewDs.Tables[2].Rows)
                    {
                        tsmViews_Item = new ToolStripMenuItem();
                        tsmViews_Item.Tag = dr["FILE_ID"].ToString();
                        tsmViews_Item.AccessibleName = dr["VIEW_TYPE"].ToString();
                        if (iViewFileId == Convert.ToInt32(dr["FILE_ID"].ToString()))
                        {
                            ((ToolStripMenuItem)tsmViews_Item).Image = this.oBullet;
                            bSelect = true;
                        }
                        else
                        {
                            ((ToolStripMenuItem)tsmViews_Item).Image = this.oBlankImage;
                        }
                        tsmViews_Item.Text = dr["VIEW_NAME"].ToString();
                        tsmViews_Item.Click += new System.EventHandler(Get_View);
                        tsmViews.DropDownItems.Add(tsmViews_Item);
                    }
                }
                // If no listed view matched the current file id, the bullet goes on the Normal
                // View item instead.
                if (!bSelect)
                {
                    tsmNormalView.Image = this.oBullet;
                }
            }
            catch
            {
                // Any error leaves the tree view with file id 0.
                this.iViewFileId = 0;
                this.iActiveView = 0;
            }
        }
        #endregion

        #region Restore Defaults
        //Allow users to restore the default view layout
        private void RestoreDefaults()
        {
            // Clears the cached layout and copies in the default file for the active view:
            // BOMTreeList_Default for view 0 or BOMGridView_Default for view 1. It then applies
            // the layout, rebuilds the menus and saves iViewFileId as the user's view in
            // USER_MSTR.
            int iResult = -1;
            string sResult = "";
            string sLocalXml = "";
            string sDefaultFile = "";
            string[] sUpdateCriteria = new string[1];
            string[] sUpdateResult = new string[1];
            try
            {
                sLocalXml = oTools.LocalUserAppDataPath + @"\" + "Cache" + @"\BOMCurrentView.xml";
                if (System.IO.File.Exists(sLocalXml)) System.IO.File.Delete(sLocalXml);
                if (this.iActiveView == 0)
                {
                    sDefaultFile = oTools.LocalUserAppDataPath + @"\Cache" + @"\BOMTreeList_Default.xml";
                    // If the default file is missing, nothing is copied, and the layout is applied
                    // with no cached file present.
                    if (System.IO.File.Exists(sDefaultFile)) System.IO.File.Copy(sDefaultFile, sLocalXml);
                }
                else if (this.iActiveView == 1)
                {
                    sDefaultFile = oTools.LocalUserAppDataPath + @"\Cache" + @"\BOMGridView_Default.xml";
                    if (System.IO.File.Exists(sDefaultFile)) System.IO.File.Copy(sDefaultFile, sLocalXml);
                }
                SetCurrentViewLayout();
                FillViews();
                //Update the user with the currently selected default view
                sUpdateCriteria[0] = "UPDATE USER_MSTR SET BOM_VIEW_FILE_ID=" + iViewFileId + " WHERE LOGIN_NAME=N'" + (oTools.LoginName ?? string.Empty).Replace("'", "''") + "'";
                iResult = oTools.ExecuteSQL(oTools.Native, sUpdateCriteria, ref sUpdateResult, ref sResult);
                // A failed update is turned into an exception so it reaches the message and log
                // below.
                if (iResult != (int)CEnum.ReturnValues.Success) throw (new Exception(sResult));
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1635"), 2100242, true) + "\n\n" +
                    ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch
                {

                }
            }
        }
        #endregion

        #endregion Methods
    }
}
