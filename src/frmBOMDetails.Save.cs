/*
 * Validates and saves one BOM item entered on the form, in add or edit mode, and then resets the
 * form for the next entry. SaveItem runs its checks in a fixed order: the extended-object check,
 * the change-notice (DCN) lookup, the workflow stage, the item and sub-item numbers, and the
 * custom properties. It then writes the item through oCBOM, followed by circuit references,
 * substitute parts, vendors, the change-notice text and custom characteristics. After an add it
 * can also insert the part's accessories as further items. SaveItemCustomChara stores the
 * characteristics held by oFrmItemCustom against the saved item's id, so it must run after the
 * create or update has set iItem_id. Both methods work on form-level state such as eAction,
 * iItem_id, iDcnId and oDsItemInfo.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;

using WSecurity;
using WBizLogics;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList;
using Shared;
using WMsg;
using Utilities;
using WMstLogics;
using System.Linq;
namespace BOM
{
    public partial class frmBOMDetails : System.Windows.Forms.Form
    {
        #region "   Functions   "
        /// <summary>
        /// Returns -1 when a check stops the save or an exception is caught. A caught exception
        /// leaves its message in rsErr, while checks that show their own message box may leave
        /// rsErr empty. A successful edit returns 1, and a successful add returns the result of the
        /// user-key UPDATE near the end. A checked sub-item radio button requires oDsSubItemSeries
        /// to hold at least one table.
        /// </summary>
        private int SaveItem(ref string rsErr)
        {
            // Starts at -1 so that any path returning before a result is set reports failure.
            int iRetVal = -1;
            Workflow.cWorkFlow oCWorkFlow = new Workflow.cWorkFlow(ref oTools);
            bool bIsBOMInWF = false;
            // Defaults to 1 so that the active-stage check below is skipped unless HasWorkFlow
            // sets it to 0.
            int iIsBOMStarWF = 1;
            bool bIsActive = false;
            int iActStageId = -1;
            // A single-element array that is reused for each SQL statement passed to GetData and
            // ExecuteSQL.
            string[] sSql = new string[1];
            // Out-parameter for ExecuteSQL; its content is not read afterwards.
            string[] sDummyGetIdQuery = null;
            // Set by ValidateDtl and ValidateAccessoriesDtl; records are written only while it is
            // true.
            bool bIsValidateSuccess = false;

            oTools.Msg("Saving Item...");
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // Stays empty in add mode, so the AddItem change-notice update receives empty text. In
            // edit mode the Capture methods fill it.
            string sChanges = string.Empty;
            BOMUtilities oBomUtil = new BOMUtilities(ref oTools);
            CustomProperties.Custom oCustomProperties = new CustomProperties.Custom(ref oTools);

            try
            {

                // A -1 result with error text throws to the outer catch. A -1 with empty error
                // text lets the save continue.
                DocumentTools oDocTools = new DocumentTools(ref oTools);
                string sError = string.Empty;
                iRetVal = oDocTools.CheckExtendedObjects(8, "Edit", iParentBOMId, ref sError);
                if (iRetVal == -1)
                {
                    if (sError.Length > 0)
                        throw (new Exception(sError));
                }
                // The DCN is looked up only while the BOM is under revision and no DCN id is known
                // yet. The id found is kept in the form field iDcnId, so later saves on this form
                // skip the query.
                if (iIsUnderRevision == 1 && iDcnId == 0)
                {
                    DataSet oDsDcnId = new DataSet();
                    // Selects open notices (STATUS below 2) with a positive CR_ID that are linked
                    // to this BOM at its current internal revision.
                    sSql[0] = "*, SELECT DM.DCN_ID FROM DCN_MST  DM "
                                    + "INNER JOIN  DCN_OBJECTS DO ON DM.DCN_ID=DO.DCN_ID AND OBJECT_ID=" + iParentBOMId + " AND OBJECT_TYPE = " + (int)CEnum.BOMEnums.ObjectTypes.BOM + " "
                                    + "INNER JOIN BOM_HDR on BOM_ID=DO.OBJECT_ID AND INT_REV_NO=DO.REVISION_NO \n "
                                    + "WHERE CR_ID IS NOT NULL AND CR_ID>0 AND DM.STATUS < 2 ";

                    // Lookup errors go to the form's sErr and are not checked; if nothing is
                    // found, iDcnId stays 0 and the later change-notice updates are skipped.
                    iRetVal = oTools.GetData(oTools.Native, sSql, ref oDsDcnId, ref sErr);
                    if (iRetVal == 1)
                    {
                        if (oDsDcnId != null && oDsDcnId.Tables.Count > 0 && oDsDcnId.Tables[0].Rows.Count > 0)
                        {
                            // Only the first matching row is used, and a DCN_ID that does not
                            // parse leaves iDcnId at 0.
                            Int32.TryParse(oDsDcnId.Tables[0].Rows[0]["DCN_ID"].ToString(), out iDcnId);
                        }
                    }
                }

                // Whether the bom is in a workflow and if it so whether it is active

                if (oCWorkFlow.HasWorkFlow(iParentBOMId, "BOM", ref bIsBOMInWF, ref iIsBOMStarWF, ref rsErr) > 0)
                {
                    // The stage check applies only when the BOM is in a workflow and iIsBOMStarWF
                    // came back as 0. An active stage id with bIsActive false stops the save with
                    // message M_4400 in rsErr.
                    if (bIsBOMInWF && iIsBOMStarWF == 0)
                    {
                        // Returns the stage id and reports through bIsActive whether the current
                        // user is active in that stage.
                        iActStageId = oCWorkFlow.CurrUsrInActStage(iParentBOMId, "BOM", ref bIsActive, ref rsErr);
                        if (iActStageId > 0 && !bIsActive)
                        {
                            rsErr = WMsg.MsgManager.GetMessage("M_4400");
                            // Returning inside the try still runs the finally block, which
                            // restores the cursor and clears the status message.
                            return -1;
                        }
                    }
                }

                // oDsItemInfo is built on the first save and reused by later saves on the same
                // form.
                if (oDsItemInfo == null || oDsItemInfo.Tables.Count == 0)
                {
                    if (CreateBOMDtlDataset(ref oDsItemInfo, ref rsErr) != 1)
                    {
                        return -1;
                    }
                }
                // Validate if Item number is specified
                if (txtItemNumber.Text.Trim().Length == 0)
                {
                    // A blank item number stops the save after message M_2412; rsErr is left
                    // unchanged.
                    System.Windows.Forms.MessageBox.Show(WMsg.MsgManager.GetMessage("M_2412"), oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return -1;
                }
                // The sub-item number typed must exist in oDsSubItemSeries under the indicator of
                // the checked radio button. If none of the three buttons is checked, no check
                // runs.
                if (rbStandard.Checked)
                {
                    // The filter matches SUB_ITEM_VAL to the Standard enum value and
                    // EXTERNAL_SERIES_ID to the exact text in txtSubItemNo.
                    if (oDsSubItemSeries.Tables[0].Select("SUB_ITEM_VAL=" + (int)CEnum.ItemIndicator.Standard + " AND EXTERNAL_SERIES_ID='" + txtSubItemNo.Text + "'").Length == 0)
                    {
                        System.Windows.Forms.MessageBox.Show(WMsg.MsgManager.GetMessage("M_3651"), oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        return -1;
                    }
                }
                else if (rbAlternate.Checked)
                {
                    if (oDsSubItemSeries.Tables[0].Select("SUB_ITEM_VAL=" + (int)CEnum.ItemIndicator.Alternate + " AND EXTERNAL_SERIES_ID='" + txtSubItemNo.Text + "'").Length == 0)
                    {
                        System.Windows.Forms.MessageBox.Show(WMsg.MsgManager.GetMessage("M_3651"), oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        return -1;
                    }

                }
                else if (rbOptional.Checked)
                {
                    if (oDsSubItemSeries.Tables[0].Select("SUB_ITEM_VAL=" + (int)CEnum.ItemIndicator.Optional + " AND EXTERNAL_SERIES_ID='" + txtSubItemNo.Text + "'").Length == 0)
                    {
                        System.Windows.Forms.MessageBox.Show(WMsg.MsgManager.GetMessage("M_3651"), oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        return -1;
                    }
                }

                // Copies the form values into oDsItemInfo. Any result other than 1 skips both
                // branches, and the method returns whatever the earlier calls left in iRetVal.
                if (FillBOMDtlValues(ref oDsItemInfo) == 1)
                {
                    // Applies only to category positions 0 and 3, and only when a circuit
                    // reference and a quantity are both entered.
                    if (cboItemCategory.SelectedIndex == 0 || cboItemCategory.SelectedIndex == 3)
                    {
                        if (txtCircuitRef.Text != "" && txtQty.Text != "")
                        {
                            // Non-numeric quantity text throws here and reaches the outer catch,
                            // which puts the message in rsErr.
                            if (Convert.ToDouble(txtQty.Text) == 0)
                            {
                                // A zero quantity asks message M_3975. Answering Yes marks the
                                // first item row as non-mounted.
                                if (MessageBox.Show(MsgManager.GetMessage("M_3975"), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    oDsItemInfo.Tables[0].Rows[0]["IS_NON_MOUNTED"] = 1;
                                    // AcceptChanges commits every pending change in oDsItemInfo,
                                    // so its rows no longer report Added or Modified state.
                                    oDsItemInfo.AcceptChanges();
                                }
                            }
                        }
                    }
                    // New item is to be added
                    if (eAction == CEnum.Action.Add)
                    {
                        rsErr = string.Empty;
                        oTools.Msg("Validating Data.");
                        // ValidateDtl can rewrite oDsItemInfo and oDsCircuitRef through their ref
                        // parameters. On Failed its text is shown, rsErr is cleared and the save
                        // stops.
                        if (oCBOM.ValidateDtl(false, iParent_PartID, CEnum.Action.Add, eBOMCategory, oDsPartDetails, iIsUnderRevision, eBOMStatus, ref oDsItemInfo, ref oDsCircuitRef, ref bIsValidateSuccess, ref rsErr) == CEnum.ReturnCodes.Failed)
                        {
                            System.Windows.Forms.MessageBox.Show(rsErr, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                            rsErr = string.Empty;
                            return -1;
                        }
                        // If User doesn't enter Circuit reference while saving, then give a confirmation msg
                        if (oDsPartDetails.Tables[0].Rows[0]["IS_CIR_REF_REQD"].ToString() != "" && Convert.ToInt32(oDsPartDetails.Tables[0].Rows[0]["IS_CIR_REF_REQD"].ToString()) == 1)
                        {
                            // A circuit reference counts as entered only when the first row holds
                            // non-blank CIRCUIT_REF text.
                            if (oDsCircuitRef != null && oDsCircuitRef.Tables.Count != 0 && oDsCircuitRef.Tables[0].Rows.Count != 0 && oDsCircuitRef.Tables[0].Rows[0]["CIRCUIT_REF"].ToString().Trim().Length != 0)
                            {
                                //DO Nothing
                            }
                            else
                            {
                                // With the as-required box unchecked the user is asked message
                                // M_565. No moves to the circuit reference tab and cancels the
                                // save, and Yes carries on without a reference.
                                if (chkAsReqd.CheckState == CheckState.Unchecked)
                                {

                                    if (System.Windows.Forms.MessageBox.Show(WMsg.MsgManager.GetMessage("M_565"), oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                                    {
                                        tbGeneral.SelectedTab = tpCircuitReference;
                                        return -1;
                                    }

                                }
                            }
                        }
                        //CustomData Validating
                        if (oFrmItemCustom.oDsCharacters.Tables.Count > 0)
                        {
                            if (oCustomProperties.CheckMandatoryEntered(oFrmItemCustom.oDsCharacters, ref rsErr) == 0)
                            {
                                tbGeneral.SelectedTab = tpItemCustomProperties;
                                System.Windows.Forms.MessageBox.Show(WMsg.MsgManager.GetMessage("M_1917"), oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                return -1;
                            }
                        }
                        else
                        {
                            oFrmItemCustom.oDsCharacters = oFrmItemCustom.Datasourse;
                            if (oCustomProperties.CheckMandatoryEntered(oFrmItemCustom.Datasourse, ref rsErr) == 0)
                            {
                                tbGeneral.SelectedTab = tpItemCustomProperties;
                                System.Windows.Forms.MessageBox.Show(WMsg.MsgManager.GetMessage("M_1917"), oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                return -1;
                            }
                        }

                        // If ValidateDtl did not return Failed but left this flag false, nothing
                        // is written and iRetVal keeps its earlier value.
                        if (bIsValidateSuccess)
                        {
                            rsErr = string.Empty;
                            oTools.Msg("Saving Data.");
                            // CreateBOMDtl sets the form field iItem_id through ref, and every
                            // following save call in this branch uses that id. A failure throws to
                            // the outer catch.
                            if (oCBOM.CreateBOMDtl(ref iItem_id, ref oDsItemInfo, ref rsErr) == CEnum.ReturnCodes.Failed)
                            {
                                throw new Exception("Failed to create BOM item. " + rsErr);
                            }

                            // The results of the circuit reference, substitute part and vendor
                            // saves are not checked. rsErr is cleared before each call so that
                            // text from one call does not carry into the next.
                            oTools.Msg("Saving Circuit Reference.");
                            rsErr = string.Empty;
                            oCBOM.SaveCircuitReference(iItem_id, oDsCircuitRef, ref rsErr);

                            // Save Substitute Parts
                            oTools.Msg("Saving Substitute Parts.");
                            rsErr = string.Empty;
                            oCBOM.SaveSubstituteParts(iItem_id, oDsSubstituteParts, iParentBOMId, ref rsErr);

                            // Save Vendors
                            oTools.Msg("Saving Vendors.");
                            rsErr = string.Empty;
                            oCBOM.AssignVendorsToSource(iItem_id, oDsVendors, ref rsErr);

                            oTools.Msg("Saving Changes in to related CN.");
                            rsErr = string.Empty;
                            DataSet odsCAPAId = new DataSet();

                            // A change-notice entry for the added item is written only when a DCN
                            // id is known.
                            if (iIsUnderRevision == 1 && iDcnId > 0)
                            {
                                oBomUtil.UpdateCN((int)CEnum.CAPAActionType.AddItem, iParentBOMId, iItem_id, sChanges, ref rsErr);
                            }
                            oTools.Msg("Saving Item Custom charaecteristics.");
                            rsErr = string.Empty;
                            // A -1 result raises an exception that carries rsErr to the outer
                            // catch.
                            iRetVal = SaveItemCustomChara(ref rsErr);
                            if (iRetVal == -1)
                                throw new Exception(rsErr);
                            DataSet dsAccessories = new DataSet();
                            bool bIsAccessoryInserted = false;
                            // The accessory step has its own try. Any exception in it is logged
                            // and swallowed, so the item already saved still counts as a success.
                            try
                            {
                                // txtPartNo.Tag holds the selected part's id. Without one,
                                // accessories are not offered.
                                if (txtPartNo.Tag != null && txtPartNo.Tag.ToString() != "")
                                {
                                    if (oCBOM.GetAccessoriesForPart(Convert.ToInt32(txtPartNo.Tag), ref dsAccessories, ref sErr) == CEnum.ReturnCodes.Success)
                                    {
                                        // Accessories are offered only when GetAccessoriesForPart
                                        // returns Success, and the user must answer Yes to message
                                        // M_93.
                                        if (MessageBox.Show(MsgManager.GetMessage("M_93"), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                        {
                                            // The dialog edits the accessory dataset, which is
                                            // read back from its Accessories property after
                                            // ShowDialog returns and before Dispose.
                                            frmAccessoriesList ofrmAccessoriesList = new frmAccessoriesList(Convert.ToInt32(txtPartNo.Tag), ref oTools);
                                            ofrmAccessoriesList.Accessories = dsAccessories;
                                            ofrmAccessoriesList.ShowDialog();
                                            dsAccessories = ofrmAccessoriesList.Accessories;
                                            ofrmAccessoriesList.Dispose();
                                            // Only rows the user marked with IS_SELECTED = 1
                                            // become items.
                                            DataRow[] drSelected = dsAccessories.Tables[0].Select("IS_SELECTED =1");

                                            if (drSelected.Length != 0)
                                            {
                                                // The parent's quantity is read before the loop
                                                // because ClearValues inside the loop resets the
                                                // text boxes; each accessory gets that same
                                                // quantity.
                                                string iQuantity = string.Empty;
                                                iQuantity = txtQty.Text;
                                                foreach (DataRow dr in drSelected)
                                                {


                                                    // Previous Item No
                                                    sPreviousItemNo = txtItemNumber.Text;

                                                    ClearValues();

                                                    // next Item No
                                                    sNewItemNo = txtItemNumber.Text;

                                                    // An alternate keeps the previous item number and
                                                    // numbers its sub-item one past the count from
                                                    // GetItemNoCount. For example, a count of 2 sets
                                                    // bAddedSecondAlternate and builds sub-item position
                                                    // 3.
                                                    if (rbAlternate.Checked)
                                                    {
                                                        iCount = 0;
                                                        sNewSubItem = string.Empty;
                                                        txtItemNumber.Text = sPreviousItemNo;
                                                        GetItemNoCount(Convert.ToInt32(sPreviousItemNo), iParentBOMId, ref iCount);
                                                        bAlternateItemAdded = true;
                                                        if (iCount == 2)
                                                        {
                                                            bAddedSecondAlternate = true;
                                                        }
                                                        SetSubItemNo(CEnum.ItemIndicator.Alternate, iCount + 1, ref sNewSubItem);
                                                        txtSubItemNo.Text = sNewSubItem;

                                                    }
                                                    // An optional entry counts under the item number
                                                    // left in the box after ClearValues. Text that is
                                                    // not an integer throws, and the accessory catch
                                                    // handles it.
                                                    if (rbOptional.Checked)
                                                    {
                                                        iCount = 0;
                                                        sNewSubItem = string.Empty;
                                                        GetItemNoCount(Convert.ToInt32(txtItemNumber.Text.Trim()), iParentBOMId, ref iCount);
                                                        SetSubItemNo(CEnum.ItemIndicator.Optional, iCount + 1, ref sNewSubItem);
                                                        txtSubItemNo.Text = sNewSubItem;
                                                    }
                                                    if (rbStandard.Checked)
                                                    {
                                                        GetNextItemNo();
                                                    }
                                                    // Loads the accessory row and the saved quantity
                                                    // into oDsItemInfo, replacing the values of the item
                                                    // just saved.
                                                    if (FillAccessoriesDetailsToSave(dr, iQuantity, ref oDsItemInfo) == 1)
                                                    {
                                                        // A validation failure shows message M_1122 with the
                                                        // reason and breaks out of the loop. Accessories
                                                        // saved before it stay saved.
                                                        if (oCBOM.ValidateAccessoriesDtl(iParent_PartID, CEnum.Action.Add, eBOMCategory, iIsUnderRevision, eBOMStatus, ref oDsItemInfo, ref bIsValidateSuccess, ref rsErr) == CEnum.ReturnCodes.Failed)
                                                        {
                                                            System.Windows.Forms.MessageBox.Show(WMsg.MsgManager.GetMessage("M_1122") + rsErr, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                                            rsErr = string.Empty;
                                                            break;
                                                        }
                                                        if (bIsValidateSuccess)
                                                        {
                                                            // A failed insert shows message M_1123 and ends the
                                                            // loop.
                                                            if (oCBOM.AddAccessoriesToBOMItem(ref iItem_id, ref oDsItemInfo, ref rsErr) == CEnum.ReturnCodes.Failed)
                                                            {
                                                                System.Windows.Forms.MessageBox.Show(WMsg.MsgManager.GetMessage("M_1123"), oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                                                break;
                                                            }

                                                            // Marks that the tree was rebuilt here, so the
                                                            // reload after the success message is skipped.
                                                            bIsAccessoryInserted = true;
                                                        }

                                                    }

                                                }
                                            }
                                            // Whenever the dialog was accepted, the first cached
                                            // table is dropped from oDsBomChildDetails before the
                                            // tree is rebuilt.
                                            if (oDsBomChildDetails != null && oDsBomChildDetails.Tables.Count > 0)
                                            {
                                                DataTable dtrow = new DataTable();
                                                dtrow = oDsBomChildDetails.Tables[0];
                                                oDsBomChildDetails.Tables.Remove(dtrow);
                                                oDsBomChildDetails.AcceptChanges();
                                                dtrow = null;
                                            }
                                            FillItemTreeList(ref oDsBomChildDetails);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Failures in logging are ignored so that the save result is not
                                // lost.
                                try
                                {
                                    oTools.ErrorLog(ex.ToString(), ex.Message, string.Empty, this.Name, "BOM");
                                }
                                catch
                                {
                                }
                            }
                            // Message M_1913 is shown once, whatever happened with the
                            // accessories.
                            System.Windows.Forms.MessageBox.Show(WMsg.MsgManager.GetMessage("M_1913"), oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                            // DataSet.Copy takes a copy of both the structure and the data of
                            // oDsVariableItems.
                            oDsVariableItemsCopy = oDsVariableItems.Copy();

                            iRetVal = 1;
                            // Records that an item was saved during this form session.
                            iMapItemAdded = 1;
                            // The tree reloads from the database unless the accessory step has
                            // already rebuilt it.
                            if (!bIsAccessoryInserted)
                            {
                                if (FillDatasetForItemTreelist(ref oDsBomChildDetails) == 1)
                                {
                                    FillItemTreeList(ref oDsBomChildDetails);
                                }
                            }
                            // From here on iRetVal holds the result of the UPDATE below, and
                            // SaveItem returns that result for an added item.
                            iRetVal = -1;
                            sErr = string.Empty;
                            // Increment ID Gen value
                            sSql[0] = "UPDATE USER_MSTR SET PRT_GENO_KEY =" + iPartGenKey + " WHERE LOGIN_NAME = N'" + oTools.CompileSQL(oTools.LoginName) + "'";
                            iRetVal = oTools.ExecuteSQL(oTools.Native, sSql, ref sDummyGetIdQuery, ref sErr);

                            // Add Mode, again clear all the controls
                            sPreviousItemNo = txtItemNumber.Text;
                            ClearValues();
                            // Set next Item No

                            // next Item No
                            sNewItemNo = txtItemNumber.Text;

                            if (rbAlternate.Checked)
                            {
                                iCount = 0;
                                sNewSubItem = string.Empty;
                                // The alternate keeps the saved item number so the next entry is
                                // another alternate of the same item.
                                txtItemNumber.Text = sPreviousItemNo;
                                GetItemNoCount(Convert.ToInt32(sPreviousItemNo), iParentBOMId, ref iCount);
                                bAlternateItemAdded = true;
                                if (iCount == 2)
                                {
                                    bAddedSecondAlternate = true;
                                }
                                SetSubItemNo(CEnum.ItemIndicator.Alternate, iCount + 1, ref sNewSubItem);
                                txtSubItemNo.Text = sNewSubItem;

                            }
                            if (rbOptional.Checked)
                            {
                                iCount = 0;
                                sNewSubItem = string.Empty;
                                // The item number left by ClearValues must parse as an integer, or
                                // the outer catch turns the exception into a -1 result.
                                GetItemNoCount(Convert.ToInt32(txtItemNumber.Text.Trim()), iParentBOMId, ref iCount);
                                SetSubItemNo(CEnum.ItemIndicator.Optional, iCount + 1, ref sNewSubItem);
                                txtSubItemNo.Text = sNewSubItem;
                            }
                            if (rbStandard.Checked)
                            {
                                GetNextItemNo();
                            }


                        }
                    }
                    else if (eAction == CEnum.Action.Edit)
                    {
                        rsErr = string.Empty;
                        oTools.Msg("Validating Data.");
                        // Edit uses the same ValidateDtl call with CEnum.Action.Edit; on Failed
                        // its text is shown, rsErr is cleared and the save stops.
                        if (oCBOM.ValidateDtl(false, iParent_PartID, CEnum.Action.Edit, eBOMCategory, oDsPartDetails, iIsUnderRevision, eBOMStatus, ref oDsItemInfo, ref oDsCircuitRef, ref bIsValidateSuccess, ref rsErr) == CEnum.ReturnCodes.Failed)
                        {
                            System.Windows.Forms.MessageBox.Show(rsErr, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                            rsErr = string.Empty;
                            return -1;
                        }
                        //CustomData Validating
                        if (iCoustomTabLoad != 1)
                            ShowCustomProperties();
                        if (oFrmItemCustom.oDsCharacters.Tables.Count > 0)
                        {
                            if (oCustomProperties.CheckMandatoryEntered(oFrmItemCustom.oDsCharacters, ref rsErr) == 0)
                            {
                                tbGeneral.SelectedTab = tpItemCustomProperties;
                                System.Windows.Forms.MessageBox.Show(WMsg.MsgManager.GetMessage("M_1917"), oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                return -1;
                            }
                        }
                        else
                        {
                            if (oCustomProperties.CheckMandatoryEntered(oFrmItemCustom.Datasourse, ref rsErr) == 0)
                            {
                                tbGeneral.SelectedTab = tpItemCustomProperties;
                                System.Windows.Forms.MessageBox.Show(WMsg.MsgManager.GetMessage("M_1917"), oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                return -1;
                            }
                        }
                        if (bIsValidateSuccess)
                        {
                            rsErr = string.Empty;
                            sChanges = string.Empty;
                            // Change text is built only when a DCN id is known. It is captured
                            // before UpdateBomDtl, which also receives it.
                            if (iIsUnderRevision == 1 && iDcnId > 0)
                            {
                                CaptureItemChanges(ref sChanges, oDsItemInfo);
                                CaptureSubPartChanges(ref sChanges, oDsSubstituteParts);
                                CaptureVendorsChanges(ref sChanges, oDsVendors);
                            }
                            oTools.Msg("Saving Data.");
                            // Item exists, so change it
                            if (oCBOM.UpdateBomDtl(iItem_id, ref oDsItemInfo, sChanges, ref rsErr) == CEnum.ReturnCodes.Failed)
                            {
                                throw new Exception("Failed to update BOM item. " + rsErr);
                            }
                            oTools.Msg("Saving Circuit Reference.");
                            rsErr = string.Empty;
                            oCBOM.SaveCircuitReference(iItem_id, oDsCircuitRef, ref rsErr);

                            // Save Substitute Parts
                            oTools.Msg("Saving Substitute Parts.");
                            rsErr = string.Empty;
                            oCBOM.SaveSubstituteParts(iItem_id, oDsSubstituteParts, iParentBOMId, ref rsErr);

                            // Save Vendors
                            oTools.Msg("Saving Vendors.");
                            rsErr = string.Empty;
                            oCBOM.AssignVendorsToSource(iItem_id, oDsVendors, ref rsErr);
                            DataSet odsCAPAId = new DataSet();

                            if (iIsUnderRevision == 1 && iDcnId > 0)
                            {
                                // A change-notice entry is written only when some change was
                                // captured. For example, item 10 with part P-1 gives "Item No[10]
                                // Part No[P-1] changed " followed by the captured text. Errors go
                                // to sErr.
                                if (sChanges != string.Empty)
                                {
                                    sChanges = "Item No["+txtItemNumber.Text+"] Part No["+txtPartNo.Text+"] changed " + sChanges;
                                    oBomUtil.UpdateCN((int)CEnum.CAPAActionType.Modify, iParentBOMId, iItem_id, sChanges, ref sErr);
                                }
                            }
                            oTools.Msg("Saving Item Custom charaecteristics.");
                            rsErr = string.Empty;
                            // A -1 result raises an exception that carries rsErr to the outer
                            // catch.
                            iRetVal = SaveItemCustomChara(ref rsErr);
                            if (iRetVal == -1)
                                throw new Exception(rsErr);

                            System.Windows.Forms.MessageBox.Show(WMsg.MsgManager.GetMessage("M_1924"), oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                            oDsVariableItemsCopy = oDsVariableItems.Copy();

                            // No later line changes iRetVal, so a successful edit returns 1.
                            iRetVal = 1;
                            iMapItemAdded = 1;
                            // In edit mode the tree always reloads from the database after saving.
                            if (FillDatasetForItemTreelist(ref oDsBomChildDetails) == 1)
                            {
                                FillItemTreeList(ref oDsBomChildDetails);
                            }

                            // Again clear all the controls
                            sPreviousItemNo = txtItemNumber.Text;
                            ClearValues();
                            // Set next Item No

                            // next Item No
                            sNewItemNo = txtItemNumber.Text;

                            if (rbAlternate.Checked)
                            {
                                iCount = 0;
                                sNewSubItem = string.Empty;
                                txtItemNumber.Text = sPreviousItemNo;
                                GetItemNoCount(Convert.ToInt32(sPreviousItemNo), iParentBOMId, ref iCount);
                                bAlternateItemAdded = true;
                                if (iCount == 2)
                                {
                                    bAddedSecondAlternate = true;
                                }
                                SetSubItemNo(CEnum.ItemIndicator.Alternate, iCount + 1, ref sNewSubItem);
                                txtSubItemNo.Text = sNewSubItem;

                            }
                            if (rbOptional.Checked)
                            {
                                iCount = 0;
                                sNewSubItem = string.Empty;
                                GetItemNoCount(Convert.ToInt32(txtItemNumber.Text.Trim()), iParentBOMId, ref iCount);
                                SetSubItemNo(CEnum.ItemIndicator.Optional, iCount + 1, ref sNewSubItem);
                                txtSubItemNo.Text = sNewSubItem;
                            }
                            if (rbStandard.Checked)
                            {
                                GetNextItemNo();
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the checks or saves ends here: the result becomes -1, rsErr
                // gets the message, and the full exception is logged with its logging errors
                // ignored.
                iRetVal = -1;
                rsErr = ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, string.Empty, this.Name, "BOM");
                }
                catch
                {
                }
            }
            finally
            {
                // Runs on every return, including early ones, so the status bar message and the
                // wait cursor are always reset.
                oCustomProperties = null;
                oTools.Msg();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            return iRetVal;
        }

        /// <summary>
        /// Saves the characteristics held in oFrmItemCustom.oDsCharacters, which are also kept in
        /// the form field oDsItemCustChara. Returns 1 when there is nothing to save or no matching
        /// item, and -1 when any exception occurs. Error text goes to the form's sErr; rsErr is not
        /// written.
        /// </summary>
        private int SaveItemCustomChara(ref string rsErr)
        {
            CustomProperties.Custom oCustomProp = new CustomProperties.Custom(ref oTools);
            oDsItemCustChara = oFrmItemCustom.oDsCharacters;
            DataRow[] foundRows;
            int iItemId = -1;
            try
            {
                if (oDsItemCustChara != null && oDsItemCustChara.Tables.Count > 0 && oDsItemCustChara.Tables[0].Rows.Count > 0)
                {
                    if (eAction == CEnum.Action.Add)
                    {
                        if (oDsItemCustChara != null && oDsItemCustChara.Tables.Count > 0 && oDsItemCustChara.Tables[0].Rows.Count > 0)
                        {
                            // Add mode saves against iItem_id, which CreateBOMDtl has just set. A
                            // -1 result throws and is turned into a -1 return below.
                            if (oCustomProp.SaveCustomChar(iItem_id, (int)CEnum.ObjectType.BomItem, 0, ref oDsItemCustChara, ref sErr, false) == -1)
                            {
                                throw new Exception(sErr);
                            }
                        }
                    }
                    else if (eAction == CEnum.Action.Edit)
                    {
                        // Edit mode finds the item id by matching ITEM_NO_DESC in the tree's data
                        // to the item number box, and only the first match is used. If the tree's
                        // DataSource is not a DataView the cast throws, and the method returns -1.
                        foundRows = ((DataView)xtlBOM.DataSource).ToTable().Select("ITEM_NO_DESC='" + txtItemNumber.Text + "'");
                        if (foundRows.Length != 0)
                        {
                            // iItemId gets the parsed ITEM_ID, or 0 when the value is not numeric.
                            Int32.TryParse(foundRows[0]["ITEM_ID"].ToString(), out iItemId);
                            if (iItemId != -1)
                                if (oCustomProp.SaveCustomChar(iItemId, (int)CEnum.ObjectType.BomItem, 0, ref oDsItemCustChara, ref sErr, false) == -1)
                                {
                                    throw new Exception(sErr);
                                }
                        }

                    }
                }
                // Also reached when no rows were found, so a missing tree row does not count as a
                // failure.
                return 1;
            }
            catch (Exception)
            {
                return -1;
            }
            finally
            {
                oCustomProp = null;
                foundRows = null;
            }
        }
        #endregion
    }
}
