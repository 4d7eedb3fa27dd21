/*
 * Handles the BOM detail form's item-tree clicks, the clear and remove buttons, the workflow links
 * (show, route, flush, reassign resources), the custom-property and part-detail pop-ups,
 * part-number autocomplete, and building one item row for saving an accessory. Each workflow link
 * first refreshes oDsWorkflow and eWFAction for iParentBOMId through BOMUtilities.GetWorkflowData,
 * then decides whether to act from that action together with the CalledFromWorkspace and
 * iCalledForMapItem fields. Removing items checks extended objects and asks the user to confirm.
 * It then deletes each selected tree row through BOMUtilities, collects per-row failures in an
 * error table, and calls HandleLoad once any deletion succeeded. Most handlers show an exception
 * in a message box and then pass it to oTools.ErrorLog inside an empty catch, so a logging failure
 * does not raise a second error.
 */
#region Namespace Inclusions

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using WBizLogics;
using Nucleus_GateWay;
using WMsg;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Utilities;
using Document;
using Shared;

#endregion

namespace BOM
{
    #region Page Events
    public partial class frmBOMDetails : Form
    {
        #region Detailed Evenets
        /// <summary>
        /// ClearValues runs before every guard, so a click always empties the editing controls,
        /// even in map-item mode or with nothing selected. Only then is the first selected node's
        /// item loaded.
        /// </summary>
        private void xtlBOM_Click(object sender, EventArgs e)
        {
            try
            {
                ClearValues();                
                // In map-item mode (iCalledForMapItem == 1) a click only clears the fields and
                // never loads an item.
                if (iCalledForMapItem == 1) return;
                if (xtlBOM.Nodes.Count == 0) return;
                if (xtlBOM.Selection.Count == 0) return;
                if (xtlBOM.Selection[0] != null) xtlBOM.MakeNodeVisible(xtlBOM.Selection[0]);
                                               
                // blFocusChange is reset before FillControls repopulates the controls.
                blFocusChange = false;
                // iItem_id is a form field, so the chosen item stays available to later calls;
                // FillAccessoriesDetailsToSave looks rows up by it. An empty ITEM_ID makes
                // Convert.ToInt32 throw, which lands in the catch below.
                iItem_id = Convert.ToInt32(xtlBOM.Selection[0]["ITEM_ID"].ToString());
                FillControls(iItem_id);               
            }
            catch (Exception ex)
            {
                // The exception text is shown first, then logged; any failure while logging is
                // swallowed.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }

        /// <summary>
        /// Clearing is allowed only while the basic details group is enabled; otherwise message
        /// M_578 is shown and nothing is cleared.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (grbBasicDtl.Enabled)
                {
                    ClearValues();
                }
                else
                {
                    MessageBox.Show(MsgManager.GetMessage("M_578"),
                        oTools.ApplicationName,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }

        /// <summary>
        /// Workflow data is fetched again on every click, so the decision uses the current workflow
        /// state rather than what was loaded with the form.
        /// </summary>
        private void nbiShowWF_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            BOMUtilities oBOMUtilities = new BOMUtilities(ref oTools);
            eWFAction = oBOMUtilities.GetWorkflowData(ref oDsWorkflow, iParentBOMId);

            // The workflow is shown for the edit, resource reassignment and route actions, or
            // whenever the form was opened from the workspace. Any other action gets message
            // M_4101.
            if (eWFAction == CEnum.WorkflowAction.ACTION_EDIT ||
               eWFAction == CEnum.WorkflowAction.ACTION_RESOURCE_REASSIGNMENT ||
               eWFAction == CEnum.WorkflowAction.ACTION_ROUTE ||
                CalledFromWorkspace == 1)
            {
                CallWorkflowFunctions();
            }
            else
            {
                MessageBox.Show(MsgManager.GetMessage("M_4101"), oTools.ApplicationName,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Routing is offered for ACTION_ROUTE, or when opened from the workspace outside map-item
        /// mode. RouteWorkflow(false) opens the Others tab together with the workflow history.
        /// </summary>
        private void nbiRoute_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            BOMUtilities oBOMUtilities = new BOMUtilities(ref oTools);

            // This also refreshes oDsWorkflow, which RouteWorkflow passes straight to the workflow
            // dialog.
            eWFAction = oBOMUtilities.GetWorkflowData(ref oDsWorkflow, iParentBOMId);

            if (eWFAction == CEnum.WorkflowAction.ACTION_ROUTE ||
               (CalledFromWorkspace == 1 && iCalledForMapItem != 1))
            {
                RouteWorkflow(false);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(MsgManager.GetMessage("M_4101"), oTools.ApplicationName,
                           MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Opens the custom characteristic values for the current part. It needs the part id kept
        /// in txtPartNo.Tag and the key kept in xtlGenealogy.Tag.
        /// </summary>
        private void nbiCustom_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            CustomProperties.Custom oCust = new CustomProperties.Custom(ref oTools);
            DataSet oDsCustomInfo = new DataSet();
            try
            {                
                // The part id must be above 1 here (a Tag of 1 is skipped) and the genealogy key
                // above 0. When either check fails, the click does nothing and shows no message.
                if (txtPartNo.Tag != null && Convert.ToInt32(txtPartNo.Tag) > 1 && xtlGenealogy.Tag != null && Convert.ToInt32(xtlGenealogy.Tag) > 0)
                {
                    sErr = string.Empty;
                    // Besides the two ids, the call gets fixed arguments and fills oDsCustomInfo.
                    // A result below 1 is reported to the user as M_651.
                    if (oCust.ShowCustomCharValues(Convert.ToInt32(xtlGenealogy.Tag),
                        Convert.ToInt32(txtPartNo.Tag), 2, 0, ref oDsCustomInfo, 0, 0, true, ref sErr, false, false) < 1)
                    {
                        MessageBox.Show(MsgManager.GetMessage("M_651"), oTools.ApplicationName,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {                
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                // The local references are dropped whether the call succeeded or threw.
                oCust = null;
                oDsCustomInfo = null;
            }
        }

        /// <summary>
        /// Opens the part dialog for the part typed in txtPartNo, identified by the numeric id in
        /// its Tag.
        /// </summary>
        private void nbiPartdetails_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // The Tag must parse as a positive integer and the text must be non-blank. A
                // non-numeric Tag throws and is reported by the catch.
                if (txtPartNo.Tag != null && txtPartNo.Text.Trim() != "" &&
                    Convert.ToInt32(txtPartNo.Tag.ToString()) > 0)
                {
                    // For item category index 2 no part dialog opens, and no message is shown
                    // either.
                    if (cboItemCategory.SelectedIndex != 2)
                    {
                        ShowPartDetails(txtPartNo.Text,
                            Convert.ToInt32(txtPartNo.Tag.ToString()));
                    }
                }
                else if (xtlBOM.DataSource != null && oDsBomChildDetails != null &&
                    oDsBomChildDetails.Tables.Count > 0 && oDsBomChildDetails.Tables[0].Rows.Count > 0)
                {
                    MessageBox.Show(MsgManager.GetMessage("M_2813"), oTools.ApplicationName,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(MsgManager.GetMessage("M_4065"), oTools.ApplicationName,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }


        private void frmBOMDetails_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        #endregion


        #region Private Functions

        /// <summary>
        /// Opens the part detail form modally, centered and out of the taskbar, titled "Part-" plus
        /// the number (for example "Part-A100"). The caller waits until the user closes it.
        /// </summary>
        private void ShowPartDetails(string sPartNo, int iPartID)
        {
            PartMaster.frmPartDetails frm = new PartMaster.frmPartDetails(iPartID, ref oTools);
            frm.Text = "Part-" + sPartNo;
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.ShowInTaskbar = false;
            frm.ShowDialog();
        }

        
        /// <summary>
        /// Opens the workflow dialog on oDsWorkflow. ShowDetails true selects the Details tab;
        /// false selects the Others tab with history and then acts on the dialog's return code.
        /// Afterwards it checks whether the workflow entry is still present and closes the form
        /// when that check returns -1.
        /// </summary>
        private void RouteWorkflow(bool ShowDetails)
        {
            int retCode = -1;
            // This local sErr hides the form field of the same name, so errors from these calls
            // stay inside this method.
            string sErr = string.Empty;
            try
            {
                Workflow.CommonSearch oCommonSrch = new Workflow.CommonSearch(ref oTools);
                Workflow.cWorkFlow oWorkFlow = new Workflow.cWorkFlow(ref oTools);
                if (ShowDetails)
                {
                    retCode = oCommonSrch.ShowWorkFlow(Workflow.cWorkFlow.DefaultWorkflowTab.Details,
                                                       oDsWorkflow, ref sErr);
                }
                else
                {
                    // Only this routing path reacts to specific return codes; the details path
                    // goes straight on to the checks below.
                    retCode = oCommonSrch.ShowWorkFlow(Workflow.cWorkFlow.DefaultWorkflowTab.Others,
                        oDsWorkflow, Workflow.cWorkFlow.SendUIOption.WFHISTORY, ref sErr);

                    // Return code 4 opens the BOM property values for finished-goods or
                    // raw-material BOMs. Other categories get nothing.
                    if (retCode == 4)
                    {
                        BOMUtilities oBOMUtilities = new BOMUtilities(ref oTools);
                        if (eBOMCategory == CEnum.BOMCategory.FINISHED_GOODS)
                        {
                            oBOMUtilities.ShowBOMPropertyValue(iParentBOMId, CEnum.BOMCategory.FINISHED_GOODS);
                        }
                        else if (eBOMCategory == CEnum.BOMCategory.RAW_MATERIAL)
                        {
                            oBOMUtilities.ShowBOMPropertyValue(iParentBOMId, CEnum.BOMCategory.RAW_MATERIAL);
                        }
                    }
                    else if (retCode == 1) // when the user route through the GuideMap
                    {
                        Close();
                    }
                }
                // A dialog result of -1 stops here, so CheckEntryStillThere is skipped.
                if (retCode == -1)
                    return;

                // retCode is reused for the entry check; -1 from it closes the form.
                retCode = oWorkFlow.CheckEntryStillThere(oDsWorkflow, ref sErr);
                if (retCode == -1)
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                // The user sees message M_1668, resolved through oTools.GetMessage with code
                // 2100311, then a blank line and the exception text.
                MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_1668"), 2100311, true) + "\n\n" +
                    ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }

        /// <summary>
        /// Chooses how to show the workflow from CalledFromWorkspace. With 1, BOMUtilities shows it
        /// for the BOM. With 0, RouteWorkflow(true) opens the Details tab. Any other value does
        /// nothing.
        /// </summary>
        private void CallWorkflowFunctions()
        {
            BOMUtilities oBOMUtilities = new BOMUtilities(ref oTools);
            try
            {
                if (CalledFromWorkspace == 1)
                {                    
                    oBOMUtilities.ShowWorkflow(iParentBOMId, "BOM");
                }
                else if (CalledFromWorkspace == 0)
                {
                    RouteWorkflow(true);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_1668"), 2100311, true) + "\n\n" +
                    ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                oBOMUtilities = null;
            }
        }

        /// <summary>
        /// Flushes the BOM's workflow after refreshing the workflow data. It is allowed for the
        /// route and reassignment actions, or from the workspace outside map-item mode.
        /// </summary>
        private void nbiFlushWF_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            BOMUtilities oBOMUtilities = new BOMUtilities(ref oTools);
            try
            {
                eWFAction = oBOMUtilities.GetWorkflowData(ref oDsWorkflow, iParentBOMId);
                if (eWFAction == CEnum.WorkflowAction.ACTION_ROUTE ||
                    eWFAction == CEnum.WorkflowAction.ACTION_RESOURCE_REASSIGNMENT ||
                    (CalledFromWorkspace == 1 && iCalledForMapItem != 1))
                {
                    // The status check runs only when the header dataset has a row. A missing or
                    // empty header skips it, and the flush goes ahead.
                    if (oDsBOMHeader != null && oDsBOMHeader.Tables.Count > 0 &&
                        oDsBOMHeader.Tables[0].Rows.Count > 0)
                    {
                        // A non-zero BOM_STATUS blocks the flush with message M_432. Only status 0
                        // passes.
                        if (Convert.ToInt32(oDsBOMHeader.Tables[0].Rows[0]["BOM_STATUS"].ToString()) != 0)
                        {
                            MessageBox.Show(MsgManager.GetMessage("M_432"), oTools.ApplicationName,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    // Only a return of 1 counts as success. The route, show and reassign links are
                    // then disabled, since no workflow is left for them to act on.
                    if (oBOMUtilities.FlushWorkflow(iParentBOMId) == 1)
                    {
                        nbiRoute.Enabled = false;
                        nbiShowWF.Enabled = false;
                        nbiReassignResource.Enabled = false;
                    }
                }
                else
                {
                    MessageBox.Show(MsgManager.GetMessage("M_4101"), oTools.ApplicationName,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                oBOMUtilities = null;
            }
        }


        /// <summary>
        /// Autocompletes the part number once the trimmed text reaches iParialSearchWidth
        /// characters. The first matching PART_NO is filled in, and its untyped tail is selected so
        /// the next keystroke replaces it. Candidates are cached in oDSPartNos between keystrokes.
        /// </summary>
        private void txtPartNo_KeyUp(object sender, KeyEventArgs e)
        {
            // The trimmed length doubles as the caret position for the highlighted tail, so
            // leading or trailing spaces shift it.
            int tmpSelStart = txtPartNo.Text.Trim().Length;

            try
            {
                // Delete, Backspace and Space never trigger a lookup, so the user can shorten the
                // text without it being completed again.
                if (e.KeyCode != Keys.Delete && e.KeyCode != Keys.Back && e.KeyCode != Keys.Space)
                {
                    // At exactly the search width, candidates are fetched fresh from GetPartNos
                    // for the typed prefix. For example, with width 3 and "ABC" typed, a first
                    // match "ABC123" becomes the text with "123" selected (start 3, length 3).
                    if (tmpSelStart == iParialSearchWidth)
                    {
                        oDSPartNos = new DataSet();
                        oDSPartNos = GetPartNos(txtPartNo.Text.Trim().ToString());
                        if (oDSPartNos != null && oDSPartNos.Tables.Count > 0 &&
                            oDSPartNos.Tables[0].Rows.Count > 0)
                        {
                            txtPartNo.Text = oDSPartNos.Tables[0].Rows[0]["PART_NO"].ToString();
                            txtPartNo.SelectionStart = tmpSelStart;
                            txtPartNo.SelectionLength = txtPartNo.Text.Length - tmpSelStart;
                            txtPartNo.Select();
                        }
                    }
                    else if (tmpSelStart > iParialSearchWidth)
                    {
                        if (oDSPartNos == null)
                        {
                            oDSPartNos = new DataSet();
                            oDSPartNos = GetPartNos(txtPartNo.Text.Trim().Substring(0, iParialSearchWidth));
                        }
                        if (oDSPartNos != null && oDSPartNos.Tables.Count > 0 &&
                            oDSPartNos.Tables[0].Rows.Count > 0)
                        {
                            // Filters the cached rows with a LIKE prefix match. Single quotes are
                            // doubled so an apostrophe in the typed text does not break the
                            // DataTable.Select expression.
                            DataRow[] oDRTemp = oDSPartNos.Tables[0].Select("PART_NO LIKE '" + txtPartNo.Text.Trim().ToString().Replace("'", "''") + "%'");
                            if (oDRTemp.Length > 0)
                            {
                                txtPartNo.Text = oDRTemp[0]["PART_NO"].ToString();
                                txtPartNo.SelectionStart = tmpSelStart;
                                txtPartNo.SelectionLength = txtPartNo.Text.Length - tmpSelStart;
                                txtPartNo.Select();
                            }
                        }
                    }
                    else if (tmpSelStart < 6)
                    {
                        oDSPartNos = null;
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }

        /// <summary>
        /// Writes one item row into table 0 of oDsItemDtls from the chosen accessory and the form's
        /// item controls. It returns 1 on success and -1 when anything throws. A null or tableless
        /// dataset leaves oDrItem null, so the first column assignment throws and the method
        /// returns -1 after showing the message.
        /// </summary>
        private int FillAccessoriesDetailsToSave(DataRow oDrSelectedAccessories, string sBaseQty, ref DataSet oDsItemDtls)
        {
            DataRow oDrItem = null;
            bool blItemExists = false;
            int iRevert = -1;

            try
            {
                if (oDsItemDtls != null && oDsItemDtls.Tables.Count > 0)
                {
                    // Keying the table on ITEM_ID is what lets Rows.Find work below. Setting the
                    // key throws if existing ITEM_ID values repeat or are null.
                    oDsItemDtls.Tables[0].PrimaryKey = new DataColumn[1] { oDsItemDtls.Tables[0].Columns["ITEM_ID"] };
                    // All pending row changes are accepted before the lookup.
                    oDsItemDtls.AcceptChanges();
                    if (eAction == CEnum.Action.ADD)
                    {
                        if (oDsItemDtls.Tables[0].Rows.Count > 0)
                        {
                            // When iItem_id is found, that row is overwritten in place and any
                            // other rows are kept. When it is not found, every row is cleared and
                            // a single new row is built.
                            oDrItem = oDsItemDtls.Tables[0].Rows.Find(iItem_id);
                            if (oDrItem == null)
                            {
                                oDsItemDtls.Tables[0].Rows.Clear();
                                oDrItem = oDsItemDtls.Tables[0].NewRow();
                            }
                            else
                            {
                                blItemExists = true;
                            }
                        }
                        else
                        {
                            oDrItem = oDsItemDtls.Tables[0].NewRow();
                        }
                    }
                    else   // For  Edit
                    {
                        if (oDsItemDtls.Tables[0].Rows.Count > 0)
                        {
                            oDrItem = oDsItemDtls.Tables[0].Rows.Find(iItem_id);
                            if (oDrItem == null)
                            {
                                oDsItemDtls.Tables[0].Rows.Clear();
                                oDrItem = oDsItemDtls.Tables[0].NewRow();

                            }
                            else
                            {
                                blItemExists = true;
                            }
                        }
                        else
                        {
                            oDrItem = oDsItemDtls.Tables[0].NewRow();
                        }
                    }
                }

                // ITEM_ID and ITEM_CAT_ID are written as 0 even when an existing row was matched
                // by iItem_id.
                oDrItem["ITEM_ID"] = 0;
                oDrItem["BOM_ID"] = iParentBOMId;
                oDrItem["CHILD_PART_ID"] = oDrSelectedAccessories["CHILD_PART_ID"];
                oDrItem["ITEM_NO"] = txtItemNumber.Text.Trim();
                oDrItem["SUB_ITEM_NO"] = txtSubItemNo.Text;
                oDrItem["ITEM_CAT_ID"] = 0;
                // ITEM_INDICATOR is 0 for standard, 1 for alternate and 2 for optional. With no
                // radio button checked, the column keeps its current or default value.
                if (rbStandard.Checked)
                {
                    oDrItem["ITEM_INDICATOR"] = 0;
                }
                else if (rbAlternate.Checked)
                {
                    oDrItem["ITEM_INDICATOR"] = 1;
                }
                else if (rbOptional.Checked)
                {
                    oDrItem["ITEM_INDICATOR"] = 2;
                }
                // "As required" stores null base and item quantities and sets QTY_AS_REQD to 1.
                // Otherwise each quantity is parsed when non-blank, for example "2.5" becomes 2.5,
                // and becomes DBNull when blank.
                if (chkAsReqd.Checked)
                {
                    oDrItem["BASE_QTY"] = DBNull.Value;
                    oDrItem["ITEM_QTY"] = DBNull.Value;
                    oDrItem["QTY_AS_REQD"] = 1;
                }
                else
                {
                    if (sBaseQty.Trim() != "")
                    {
                        oDrItem["BASE_QTY"] = Convert.ToDouble(sBaseQty);
                    }
                    else
                    {
                        oDrItem["BASE_QTY"] = DBNull.Value;
                    }

                    if (txtItemQty.Text.Trim() != "")
                    {
                        oDrItem["ITEM_QTY"] = Convert.ToDouble(txtItemQty.Text);
                    }
                    else
                    {
                        oDrItem["ITEM_QTY"] = DBNull.Value;
                    }
                    oDrItem["QTY_AS_REQD"] = 0;
                }
                oDrItem["IS_NON_MOUNTED"] = 0;
                // A database null in BASE_UOM_CODE converts to an empty string, so it falls
                // through to DBNull like a blank code.
                if (oDrSelectedAccessories["BASE_UOM_CODE"] != null && oDrSelectedAccessories["BASE_UOM_CODE"].ToString() != "")
                {
                    oDrItem["BASE_UOM_CODE"] = oDrSelectedAccessories["BASE_UOM_CODE"].ToString();
                }
                else
                {
                    oDrItem["BASE_UOM_CODE"] = DBNull.Value;
                }
                // The plant is always the logged-in plant held in oTools.miPlantID, never a value
                // from the accessory row.
                oDrItem["PLANT_ID"] = oTools.miPlantID;
                oDrItem["IS_DELETED"] = 0;
                // A matched row already belongs to the table, so only a newly built row is added;
                // adding it twice would throw.
                if(!blItemExists)
                    oDsItemDtls.Tables[0].Rows.Add(oDrItem);
                // Accepting changes leaves every row Unchanged, so callers cannot use RowState to
                // see which row was written.
                oDsItemDtls.AcceptChanges();
                iRevert = 1;

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, oTools.ApplicationName,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch { }
            }
            return iRevert;
        }
        #endregion

        #region GUI Events
       
        /// <summary>
        /// Opens the BOM property values for the current category, but only once a BOM id exists.
        /// Errors are logged without a message.
        /// </summary>
        private void lnkMoreBOMInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (iParentBOMId > 0)
                {
                    BOMUtilities oBOMUtilities = new BOMUtilities(ref oTools);
                    oBOMUtilities.ShowBOMPropertyValue(iParentBOMId, eBOMCategory);
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }

        /// <summary>
        /// Opens part details for the substitute under the selection. A blank SUB_PART_ID is
        /// skipped, as are ids of 1 or less; PART_NO gives the dialog title.
        /// </summary>
        private void xtlSubstitutePart_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (xtlSubstitutePart.Selection.Count == 0) return;
                              
                if (xtlSubstitutePart.Selection[0]["SUB_PART_ID"].ToString() != "" &&
                    Convert.ToInt32(xtlSubstitutePart.Selection[0]["SUB_PART_ID"].ToString()) > 1)
                {
                    ShowPartDetails(xtlSubstitutePart.Selection[0]["PART_NO"].ToString(), Convert.ToInt32(xtlSubstitutePart.Selection[0]["SUB_PART_ID"].ToString()));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }        

        /// <summary>
        /// Removing uses the same gate as clearing: the basic details group must be enabled,
        /// otherwise message M_578 is shown.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            try
            {
                if (grbBasicDtl.Enabled)
                {
                    DeleteItem();
                }
                else
                {
                    MessageBox.Show(MsgManager.GetMessage("M_578"),
                        oTools.ApplicationName,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }                       


       

        /// <summary>
        /// Deletes every selected BOM item after the extended-object check and a confirmation. For
        /// each row it re-reads the BOM header to get the status and category, resolves the
        /// category key, and deletes through BOMUtilities.DeleteItems. Rows that fail go into
        /// dtError; each success updates the change note and marks bUpdated.
        /// </summary>
        private void DeleteItem()
        {
            BOMUtilities oBOMUtilities = new BOMUtilities(ref oTools);
            int iStatus = 0;
            int iChildPart_Id = 0;
            int iBOM_Id = 0;
            DataSet oDSet = new DataSet();
            CEnum.BOMCategory eBOM_Category = CEnum.BOMCategory.RAW_MATERIAL;
            int iBOMGenoKey = 0;
            int iReturn = 0;
            DataTable dtSelectedNodes=null;
            DataTable dtError = null;
            DataTable dtChildDetails = null;
            BOMUtilities bomUtilities = new BOMUtilities(ref oTools);

            string sMessage = string.Empty;
            try
            {
                Utilities.DocumentTools oDocumentTools = new Utilities.DocumentTools(ref oTools);
                string sExtObj = string.Empty;
                // When the extended-object check returns -1 with text, that text is thrown so the
                // catch shows it and nothing is deleted. A -1 with empty text lets deletion
                // proceed.
                iReturn = oDocumentTools.CheckExtendedObjects((int)Shared.Enumerators.ObjectType.BOM, "Edit", iParentBOMId, ref sExtObj);
                if (iReturn == -1)
                {
                    if (sExtObj.Length > 0)
                    {
                        throw new Exception(sExtObj);
                    }
                }

                // The extended-object check above runs even when these guards then stop the
                // method.
                if (iParentBOMId <= 0) return;
                if (xtlBOM.Nodes.Count == 0) return;
                if (xtlBOM.Selection.Count == 0) return;
                if (xtlBOM.Selection[0] != null) xtlBOM.MakeNodeVisible(xtlBOM.Selection[0]);

                // A selected node without an ITEM_ID (for example a header-like node) ends the
                // removal silently.
                if (xtlBOM.Selection[0]["ITEM_ID"].ToString() == "") return;

                // Clone copies only the schema, so dtSelectedNodes starts empty with the tree's
                // columns.
                dtSelectedNodes = ((DataView)xtlBOM.DataSource).ToTable().Clone();

                // Each node's row is taken at index oNode.Id from a fresh table built from the
                // view. This relies on node ids matching row positions in the view's current
                // order.
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode oNode in xtlBOM.Selection)
                    dtSelectedNodes.ImportRow(
                        ((DataView)oNode.TreeList.DataSource).ToTable().Rows[oNode.Id]);

                // Several rows get message M_216 and a single row gets M_209. Both default to No,
                // so pressing Enter cancels.
                if (dtSelectedNodes.Rows.Count > 1)
                {
                    if (MessageBox.Show(MsgManager.GetMessage("M_216"),
                        oTools.ApplicationName, MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2) == DialogResult.No) return;
                }
                else if (MessageBox.Show(MsgManager.GetMessage("M_209"),
                    oTools.ApplicationName, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) == DialogResult.No) return;

                DataSet dsParentBOMDetails = new DataSet();
                
                dsParentBOMDetails.Merge(oDsBomChildDetails.Tables[0]);

                dtChildDetails = dtSelectedNodes;
                foreach (DataRow dr in dtChildDetails.Rows)
                {
                    // The header is re-read for every row, so each deletion uses the BOM status as
                    // it stands at that moment.
                    iBOM_Id = Convert.ToInt32(iParentBOMId);
                    iChildPart_Id = Convert.ToInt32(dr["ITEM_ID"].ToString());

                    sErr = string.Empty;
                    // The filter is built by concatenation, for example "BH.BOM_ID=42" for BOM 42.
                    if (oCBOM.GetBOMHdrDetails("BH.BOM_ID=" + iBOM_Id, "", ref oDSet, ref sErr) == CEnum.ReturnCodes.SUCCESS)
                    {
                        if (oDSet != null && oDSet.Tables.Count > 0 && oDSet.Tables[0].Rows.Count > 0)
                        {
                            iStatus = Convert.ToInt32(oDSet.Tables[0].Rows[0]["BOM_STATUS"].ToString());
                            // BOM_CATEGORY_ID 0 means finished goods and any other value means raw
                            // material. If the category key cannot be resolved, the row is
                            // recorded as an error and the loop moves on.
                            if (Convert.ToInt32(oDSet.Tables[0].Rows[0]["BOM_CATEGORY_ID"].ToString()) == 0)
                            {
                                eBOM_Category = CEnum.BOMCategory.FINISHED_GOODS;
                                if ((int)oCBOM.GetBOMCategoryGenoKey(ref iBOMGenoKey, eBOM_Category, ref sErr) == -1)
                                {
                                    DataRow[] oDrrErrRows = new DataRow[] {dr };
                                    oCBOM.DefineErrors(ref dtError, oDrrErrRows, "Error", sErr);
                                    continue;
                                }
                            }
                            else
                            {
                                eBOM_Category = CEnum.BOMCategory.RAW_MATERIAL;
                                if ((int)oCBOM.GetBOMCategoryGenoKey(ref iBOMGenoKey, eBOM_Category, ref sErr) == -1)
                                {
                                    DataRow[] oDrrErrRows = new DataRow[] { dr };
                                    oCBOM.DefineErrors(ref dtError, oDrrErrRows, "Error", sErr);
                                    continue;
                                }
                            }
                            sErr = string.Empty;
                            // A -1 with an empty sErr is not recorded, so that row stays undeleted
                            // without appearing in the failure list.
                            if (oBOMUtilities.DeleteItems(eBOM_Category, iBOMGenoKey, iStatus, iBOM_Id, iChildPart_Id, ref sErr) == -1)
                            {
                                if (sErr != "")
                                {
                                    DataRow[] oDrrErrRows = new DataRow[] { dr };
                                    oCBOM.DefineErrors(ref dtError, oDrrErrRows, "Error", sErr);
                                }
                            }
                            else
                            {
                                DataSet oDsForCI = new DataSet();
                                BOMUtilities oBOMUtilities1 = new BOMUtilities(ref oTools);
                                // The change note is updated for the deleted item by its ITEM_ID
                                // field. bUpdated is a form field; this method sets it and never
                                // clears it.
                                iReturn = oBOMUtilities1.UpdateCN((int)CEnum.BomFields.ITEM_ID, iBOM_Id, iChildPart_Id, "", ref sErr);
                                bUpdated = true;
                                ClearValues();
                            }
                        }
                        else
                        {
                            // M_1332 means the header query returned no row; it is shown once per
                            // selected row.
                            MessageBox.Show(MsgManager.GetMessage("M_1332"), oTools.ApplicationName,
                                                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        // M_1331 means the header query did not return SUCCESS; it is also shown
                        // per row.
                        MessageBox.Show(MsgManager.GetMessage("M_1331"), oTools.ApplicationName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

                // Failures gathered by DefineErrors are listed together after the loop instead of
                // interrupting each deletion.
                if (dtError != null && dtError.Rows.Count > 0)
                {
                    sMessage = "The following Part No(s) are not Deleted.";
                    bomUtilities.ShowPartStatusUI(dtError, sMessage);
                }

                if (bUpdated)
                {
                    // The cached child details are dropped before HandleLoad. The basic details
                    // group and both revise links are then enabled again.
                    oDsBomChildDetails = null; 
                    HandleLoad();
                    grbBasicDtl.Enabled = true;
                    nbiRevise.Enabled = true;
                    nbiFastTrackRevise.Enabled = true;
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
            finally
            {
                oDSet = null;                
            }
        }

        /// <summary>
        /// Lets the user reassign workflow resources, but only when the BOM's workflow is both in
        /// control and a guided workflow. Otherwise message M_4101 is shown.
        /// </summary>
        private void nbiReassignResource_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            Workflow.cWorkFlow oWorkFlow = null;
            string sErr = string.Empty;
            int retCode = -1;
            int iWFTaskID = -1;
            bool blWFInCntrl = false;
            bool blIsGuidedWF = false;
            try
            {
                Workflow.cWorkFlow oTemp = new Workflow.cWorkFlow(ref oTools);

                oTemp.HasWorkFlowIsGuidedWorkflow(iParentBOMId, "BOM", out blWFInCntrl, out blIsGuidedWF, out iWFTaskID, out sErr);
                // With & on two bools, both flags are checked; the result is the same as &&.
                if (blWFInCntrl & blIsGuidedWF)
                {
                    oWorkFlow = new Workflow.cWorkFlow(ref oTools);
                    retCode = oWorkFlow.ShowReassignResources(oTools.LoginName, iParentBOMId,
                            iGenoKey, Shared.Enumerators.ObjectType.BOM, ref sErr);
                    // A negative return code shows the error text returned by the reassignment
                    // dialog.
                    if (retCode < 0)
                    {
                        MessageBox.Show(sErr, oTools.ApplicationName,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    MessageBox.Show(MsgManager.GetMessage("M_4101"), oTools.ApplicationName,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Here the error is logged before the message is shown, and the message uses the
                // information icon.
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "nbiReassignResource_LinkClicked", this.Name, "BOM");
                }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                oWorkFlow = null;
            }
        }

        /// <summary>
        /// A hit test turns the mouse position into grid coordinates, so double-clicks on headers
        /// or empty space do nothing. Only a double-click on a row cell opens the document details.
        /// </summary>
        private void gdcDoc_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            GridView oGridView = null;
            GridHitInfo hInfo = null;
            string sMessage = string.Empty;

            Document.DocumentTools oDocTools = null;

            try
            {
                oDocTools = new Document.DocumentTools(ref oTools);
                oGridView = gdcDoc.DefaultView as GridView;

                hInfo = oGridView.CalcHitInfo(new Point(e.X, e.Y));
                if (hInfo != null && hInfo.InRowCell && hInfo.InRow)
                {                   
                    ShowDocumentDetails();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "gdcDoc_MouseDoubleClick", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                oDocTools = null;
                oGridView = null;
                hInfo = null;
            }
        }

        /// <summary>
        /// The details open only when the focused view has at least one selected row. A focused
        /// view that is not a ColumnView gives null and throws into the catch.
        /// </summary>
        private void cmnuishowDetails_Click(object sender, EventArgs e)
        {
            try
            {
                if ((gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows() != null &&
                    (gdcDoc.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows().Length > 0)
                {
                    ShowDocumentDetails();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "cmnuishowDetails_Click", this.Name, "BOM");
                }
                catch { }
            }
        }

        /// <summary>
        /// Adds a document linked to the current part details under the file relation type;
        /// DocumentAdd does the work.
        /// </summary>
        private void cmnuiadd_Click(object sender, EventArgs e)
        {
            string sErr = string.Empty;
            DataSet oDsRes = new DataSet();
            try
            {
                DocumentAdd(oDsPartDetails, Shared.Enumerators.Part_Obj_Relation.OBJ_FILE_RELATION);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "cmnuiadd_Click", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                oDsRes = null;
            }
        }
        #endregion
    }

    #endregion


}
