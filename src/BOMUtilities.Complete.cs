/*
 * Completes a checked-in BOM (bill of materials), for one BOM or for its whole tree, after a chain
 * of checks. Each failed check shows a message box or the help grid and returns early. The header
 * is read first and fixes the category, status and parent part. Then come security and workflow
 * checks, the item load, and several passes over checked-in child BOMs. Each pass works on a fresh
 * copy of the item set, deletes the rows that pass, and reports whatever is left. Next come
 * ValidateHdr and a standard-BOM alternate/optional check, then the user's confirmation and
 * comment, ChangeStatus and the notification mail. The code reuses the class fields oTools,
 * oSecurity and oDsStdBOM.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Shared;
using Utilities;
using WBizLogics;
using WMsg;
using WSecurity;
using Workflow;

namespace BOM
{
    public partial class BOMUtilities
    {
        /// <summary>
        /// Object type passed to SM_CheckSecurity in both child-BOM access passes of CompleteBOM.
        /// </summary>
        private const NucleusEnumerators.Nucleus_Objects GenealogyObject = (NucleusEnumerators.Nucleus_Objects)10;
        /// <summary>
        /// Access level checked on the parent part's genealogy key and on each checked-in child
        /// row's PART_GENOKEY.
        /// </summary>
        private const CSecurity.SecurityAccess PartCompleteAccess = (CSecurity.SecurityAccess)37;

        #region Complete BOM
        /// <summary>
        /// bCompleteSingle picks Validate over ValidateAll and skips the tree-only workflow and
        /// item passes. sBOMStatus is cleared on entry and set to "Completed" only when
        /// ChangeStatus returns exactly 1. A No at the confirmation prompt returns 0.
        /// </summary>
        public int CompleteBOM(int iBOMId, bool bCompleteSingle, ref string sBOMStatus)
        {
            string strComments = string.Empty;
            int iBOMStatus = 0;
            string sSqlQry = string.Empty;
            string sCompleteHdrSql = string.Empty;
            DataSet dsHdrTableData = new DataSet();
            DataTable oHelpErrTable = null;
            DataSet dsBOMHdr = new DataSet();
            DataSet dsBOMItems = new DataSet();
            CEnum.BOMCategory enBOMCategory = CEnum.BOMCategory.MaterialBOM;
            int iBOMCategoryGenoKey = 0;
            cWorkFlow oWF = new cWorkFlow(ref oTools);
            CBom oLevelMgr = new CBom();
            bool bInUserGrp = false;
            int iHasRelease2 = 1;
            bool bIsReleaseStg = false;
            int iRet = -1;
            bool bOwner = false;
            int iReturn = -1;
            sBOMStatus = string.Empty;
            string sErr = string.Empty;
            int iPartGenoKey = 0;
            string sRev = string.Empty;
            // Holds the rows returned by each Select below and is overwritten at the start of
            // every pass.
            DataRow[] iBOMCompleted = null;
            DataSet dsBom = null;
            int iLogStatus = 0;
            int iinboomid = 0;
            Utilities.DocumentTools oDocumentTool = new DocumentTools(ref oTools);
            try
            {

                // A non-positive id returns -1 with no message.
                if (iBOMId <= 0)
                    return iReturn;

                sErr = string.Empty;

                // Stays true unless the standard-BOM check finds a required optional item missing.
                // Its value picks which confirmation prompt is shown later.
                bool bcheek = true;

                // Every check below sits inside this block. If the header read fails or returns no
                // rows, the method returns before the confirmation and status change.
                if (oLevelMgr.GetBOMHdrDetails("BH.BOM_ID=" + iBOMId, "", ref dsBOMHdr, ref sErr) == CEnum.ReturnCodes.SUCCESS)
                {
                    if (dsBOMHdr != null && dsBOMHdr.Tables.Count > 0 && dsBOMHdr.Tables[0].Rows.Count > 0)
                    {
                        // A blank or non-numeric BOM_STATUS makes Convert.ToInt32 throw, and the
                        // catch shows and logs that error.
                        iBOMStatus = Convert.ToInt32(dsBOMHdr.Tables[0].Rows[0]["BOM_STATUS"].ToString());
                        // TryParse leaves 0 when PARENT_PART_ID is empty or not numeric.
                        int.TryParse(dsBOMHdr.Tables[0].Rows[0]["PARENT_PART_ID"].ToString(), out iinboomid);
                        // Any result other than 1 throws with sErr. So from here on iReturn holds
                        // 1, and every early return below returns that value; only sBOMStatus
                        // shows whether the status really changed.
                        iReturn = oDocumentTool.CheckExtendedObjects((int)NucleusEnumerators.Nucleus_Objects.BOM, "complete", iBOMId, ref sErr);
                        if (iReturn != 1)
                            throw new Exception(sErr);
                        // A category id of 0 selects ProductBOM and any other value selects
                        // MaterialBOM. The resulting geno key is fetched, but only enBOMCategory
                        // is passed on to ValidateHdr and ChangeStatus.
                        if (Convert.ToInt32(dsBOMHdr.Tables[0].Rows[0]["BOM_CATEGORY_ID"].ToString()) == 0)
                        {
                            enBOMCategory = CEnum.BOMCategory.ProductBOM;
                            if (oLevelMgr.GetBOMCategoryGenoKey(ref iBOMCategoryGenoKey, enBOMCategory, ref sErr) == CEnum.ReturnCodes.FAILURE)
                            {
                                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return iReturn;
                            }

                        }
                        else
                        {
                            enBOMCategory = CEnum.BOMCategory.MaterialBOM;
                            if (oLevelMgr.GetBOMCategoryGenoKey(ref iBOMCategoryGenoKey, enBOMCategory, ref sErr) == CEnum.ReturnCodes.FAILURE)
                            {
                                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return iReturn;
                            }

                        }
                        // Only a BOM whose status equals CheckedIn can go on; every other status
                        // stops here.
                        if (iBOMStatus != (int)NucleusEnumerators.BOM_Status.CheckedIn)
                        {
                            MessageBox.Show(MsgManager.GetMessage("M_5417"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return iReturn;
                        }

                        // The security object is created lazily and kept in the field, so later
                        // calls in this class reuse it.
                        if (oSecurity == null)
                            oSecurity = new CSecurity(ref oTools);

                        // The user needs COMPLETE access on the BOM itself before any part or
                        // child checks run.
                        if (!oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.BOM, iBOMId, oTools.LoginName, CSecurity.SecurityAccess.COMPLETE, ref sErr))
                        {
                            MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return iReturn;
                        }

                        sErr = string.Empty;
                        int genokey = -1;
                        // Fills genokey, which the following check uses for the part's access. If
                        // the lookup fails, the method stops with a message instead of skipping
                        // the check.
                        if (oLevelMgr.GetPartDetailsByBOM(iBOMId, ref iPartGenoKey, ref genokey, ref sRev, ref sErr) == CEnum.ReturnCodes.SUCCESS)
                        {
                            iRet = -1;
                            if (!oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.Part, genokey, oTools.LoginName, PartCompleteAccess, ref sErr))
                            {
                                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return iReturn;
                            }
                        }
                        else
                        {
                            MessageBox.Show(MsgManager.GetMessage("M_6064"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return iReturn;
                        }

                        // The stage checks apply only when a workflow exists, the user is in its
                        // group, and iHasRelease2 comes back 0.
                        if (oWF.HasWorkFlow(iBOMId, "BOM", ref bInUserGrp, ref iHasRelease2, ref sErr) > 0)
                        {
                            if (bInUserGrp && iHasRelease2 == 0)
                            {
                                iRet = -1;
                                iRet = oWF.CurrUsrInActStage(iBOMId, "BOM", ref bOwner, ref sErr);
                                // A non-positive result from CurrUsrInActStage is treated as no
                                // answer and lets the check pass; only a successful call that
                                // reports a non-owner blocks.
                                if (iRet > 0 && !bOwner)
                                {
                                    MessageBox.Show(MsgManager.GetMessage("M_4400"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return iReturn;
                                }

                                // The same rule applies here: only a successful call that reports
                                // a stage other than the approved stage blocks.
                                iRet = oWF.IsObjectInApprovedStage(iBOMId, "BOM", ref bIsReleaseStg, ref sErr);
                                if (iRet > 0 && !bIsReleaseStg)
                                {
                                    MessageBox.Show("User can complete the BOM only from the final release stage.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return iReturn;
                                }
                            }
                        }


                        // Loads the item set that every later pass copies and that ValidateHdr and
                        // ChangeStatus receive unchanged.
                        if (oLevelMgr.GetBOMDetails(iBOMId, ref dsBOMItems, true, ref sErr) != CEnum.ReturnCodes.SUCCESS)
                        {
                            MessageBox.Show(MsgManager.GetMessage("M_6047"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return iReturn;
                        }

                        if (dsBOMItems == null || dsBOMItems.Tables.Count < 1)
                        {
                            MessageBox.Show(MsgManager.GetMessage("M_6047"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return iReturn;
                        }

                        // An item table with fewer than two rows stops the method here. For
                        // example, a result holding a single row is rejected with M_5879.
                        if (dsBOMItems.Tables[0].Rows.Count < 2)
                        {
                            MessageBox.Show(MsgManager.GetMessage("M_5879"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return iReturn;
                        }

                        int iBOMGenoKeyToCheckSecurity = 0;

                        // Passes delete rows from this copy only, so dsBOMItems keeps every row
                        // for the later passes and for ChangeStatus.
                        DataSet oDsBOMDtl = new DataSet();
                        oDsBOMDtl = dsBOMItems.Copy();

                        // Child rows are those with both BOM_ID and CHILD_BOM_ID set and status
                        // CheckedIn.
                        iBOMCompleted = oDsBOMDtl.Tables[0].Select("BOM_ID IS NOT NULL AND CHILD_BOM_ID IS NOT NULL AND BOM_STATUS =" + (int)NucleusEnumerators.BOM_Status.CheckedIn);

                        if (iBOMCompleted.Length != 0)
                        {

                            foreach (DataRow drBOMCompleted in iBOMCompleted)
                            {

                                // The key is reset for each row. If GetBOMCategoryGenoKey fails,
                                // its result is not checked, and the security call runs with
                                // whatever key it left.
                                iBOMGenoKeyToCheckSecurity = 0;
                                sErr = string.Empty;
                                if (Convert.ToInt32(drBOMCompleted["BOM_CATEGORY_ID"].ToString()) == 0)
                                {
                                    oLevelMgr.GetBOMCategoryGenoKey(ref iBOMGenoKeyToCheckSecurity, CEnum.BOMCategory.ProductBOM, ref sErr);
                                }
                                else
                                {
                                    oLevelMgr.GetBOMCategoryGenoKey(ref iBOMGenoKeyToCheckSecurity, CEnum.BOMCategory.MaterialBOM, ref sErr);
                                }

                                iRet = -1;

                                // Rows the user may complete are deleted, so the rows left are
                                // those the user lacks access to.
                                if (oSecurity.SM_CheckSecurity(GenealogyObject, iBOMGenoKeyToCheckSecurity, oTools.LoginName, CSecurity.SecurityAccess.COMPLETE, ref sErr))
                                {
                                    drBOMCompleted.Delete();
                                }

                            }

                            // Commits the deletions so the deleted rows leave the copy's table
                            // before the next Select.
                            oDsBOMDtl.AcceptChanges();

                            DataSet dsCtrlSetng = new DataSet();
                            string sCtrlSetngErr = string.Empty;
                            // The control setting is read only when checked-in child rows exist. A
                            // read failure stops the method with M_5965 and the error text
                            // appended.
                            if (oLevelMgr.GetControlSetting(ref dsCtrlSetng, ref sCtrlSetngErr) != CEnum.ReturnCodes.SUCCESS)
                            {
                                sCtrlSetngErr = MsgManager.GetMessage("M_5965") + sCtrlSetngErr;
                                MessageBox.Show(sCtrlSetngErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return iReturn;
                            }

                            // The setting is read from the first row of the first table. A value
                            // of 1 makes the access failures left by this pass blocking; any other
                            // value lets them through. This Select also drops the BOM_ID IS NOT
                            // NULL condition.
                            if (Convert.ToInt32(dsCtrlSetng.Tables[0].Rows[0]["COMP_BOM_CHILD_BOM_REL"].ToString()) == 1)
                            {
                                iBOMCompleted = oDsBOMDtl.Tables[0].Select(" CHILD_BOM_ID IS NOT NULL AND BOM_STATUS =" + (int)NucleusEnumerators.BOM_Status.CheckedIn);
                                if (iBOMCompleted.Length != 0)
                                {
                                    oLevelMgr.DefineErrors(ref oHelpErrTable, iBOMCompleted, "Failed to Complete BOM", "You do not have permission to Validate/Complete BOM.");
                                    if (oHelpErrTable != null && oHelpErrTable.Rows.Count > 0)
                                    {
                                        ShowHelpUI(oHelpErrTable);
                                        return iReturn;
                                    }
                                }

                            }
                        }


                        // A fresh copy restores the rows deleted in the previous pass.
                        oDsBOMDtl = new DataSet();
                        oDsBOMDtl = dsBOMItems.Copy();


                        iBOMCompleted = oDsBOMDtl.Tables[0].Select("BOM_ID IS NOT NULL AND CHILD_BOM_ID IS NOT NULL AND BOM_STATUS =" + (int)NucleusEnumerators.BOM_Status.CheckedIn);
                        if (iBOMCompleted.Length != 0)
                        {
                            foreach (DataRow drBOMCompleted in iBOMCompleted)
                            {

                                sErr = string.Empty;
                                iRet = -1;

                                // The second pass checks each child row's own PART_GENOKEY with
                                // the part access level. Unlike the first pass, its failures
                                // always block, whatever the control setting says.
                                if (oSecurity.SM_CheckSecurity(GenealogyObject, Convert.ToInt32(drBOMCompleted["PART_GENOKEY"].ToString()), oTools.LoginName, PartCompleteAccess, ref sErr))
                                {
                                    drBOMCompleted.Delete();
                                }

                            }

                            oDsBOMDtl.AcceptChanges();

                            iBOMCompleted = oDsBOMDtl.Tables[0].Select("BOM_ID IS NOT NULL AND CHILD_BOM_ID IS NOT NULL AND BOM_STATUS =" + (int)NucleusEnumerators.BOM_Status.CheckedIn);
                            if (iBOMCompleted.Length != 0)
                            {
                                oLevelMgr.DefineErrors(ref oHelpErrTable, iBOMCompleted, "Failed to Complete BOM", "You do not have permission to Validate/Complete BOM for the Part's Genealogy.");
                                if (oHelpErrTable != null && oHelpErrTable.Rows.Count > 0)
                                {
                                    ShowHelpUI(oHelpErrTable);
                                    return iReturn;
                                }
                            }

                        }


                        // When completing the full tree, check the checked-in child BOMs for workflow stage and items

                        #region Issue- Complete for Tree Structure even if the work flow is under routing
                        if (!bCompleteSingle)
                        {
                            // Workflow ownership pass, run only for a full-tree completion.
                            oDsBOMDtl = new DataSet();
                            oDsBOMDtl = dsBOMItems.Copy();

                            iBOMCompleted = oDsBOMDtl.Tables[0].Select("BOM_ID IS NOT NULL AND CHILD_BOM_ID IS NOT NULL AND BOM_STATUS =" + (int)NucleusEnumerators.BOM_Status.CheckedIn);
                            if (iBOMCompleted.Length != 0)
                            {
                                foreach (DataRow drBOMCompleted in iBOMCompleted)
                                {

                                    sErr = string.Empty;
                                    iRet = -1;
                                    // Current user is the owner of the object
                                    if (oWF.HasWorkFlow(Convert.ToInt32(drBOMCompleted["CHILD_BOM_ID"].ToString()), "BOM", ref bInUserGrp, ref iHasRelease2, ref sErr) > 0)
                                    {
                                        if (bInUserGrp && iHasRelease2 == 0)
                                        {
                                            iRet = -1;
                                            iRet = oWF.CurrUsrInActStage(Convert.ToInt32(drBOMCompleted["CHILD_BOM_ID"].ToString()), "BOM", ref bOwner, ref sErr);
                                            if (iRet > 0 && bOwner)
                                            {
                                                drBOMCompleted.Delete();
                                            }
                                        }
                                    }// Work flow exists
                                    // When no workflow applies, iRet stays -1 and the row is
                                    // deleted here as well. A row survives only when
                                    // CurrUsrInActStage succeeded (iRet > 0) and reported the user
                                    // as not the owner. bOwner from an earlier row matters only
                                    // when iRet was set in this iteration.
                                    if (drBOMCompleted.RowState != DataRowState.Deleted && !(iRet > 0 && !bOwner))
                                    {
                                        drBOMCompleted.Delete();
                                    }

                                }

                                oDsBOMDtl.AcceptChanges();

                                iBOMCompleted = oDsBOMDtl.Tables[0].Select("BOM_ID IS NOT NULL AND CHILD_BOM_ID IS NOT NULL AND BOM_STATUS =" + (int)NucleusEnumerators.BOM_Status.CheckedIn);
                                if (iBOMCompleted.Length != 0)
                                {
                                    oLevelMgr.DefineErrors(ref oHelpErrTable, iBOMCompleted, "Failed to Complete BOM", MsgManager.GetMessage("M_4400"));
                                    if (oHelpErrTable != null && oHelpErrTable.Rows.Count > 0)
                                    {
                                        ShowHelpUI(oHelpErrTable);
                                        return iReturn;
                                    }
                                }
                            }

                            // Approved-stage pass. A row is deleted when its child is in the
                            // approved stage or when the user is outside the workflow group. A
                            // child with no workflow, or with a nonzero iHasRelease2 while the
                            // user is in the group, keeps its row, and that row is reported below.
                            oDsBOMDtl = new DataSet();
                            oDsBOMDtl = dsBOMItems.Copy();
                            iBOMCompleted = oDsBOMDtl.Tables[0].Select("BOM_ID IS NOT NULL AND CHILD_BOM_ID IS NOT NULL AND BOM_STATUS =" + (int)NucleusEnumerators.BOM_Status.CheckedIn);
                            if (iBOMCompleted.Length != 0)
                            {
                                foreach (DataRow dtrow in iBOMCompleted)
                                {

                                    sErr = string.Empty;
                                    iRet = -1;

                                    if (oWF.HasWorkFlow(Convert.ToInt32(dtrow["CHILD_BOM_ID"].ToString()), "BOM", ref bInUserGrp, ref iHasRelease2, ref sErr) > 0)
                                    {
                                        if (bInUserGrp && iHasRelease2 == 0)
                                        {
                                            iRet = -1;
                                            iRet = oWF.IsObjectInApprovedStage(Convert.ToInt32(dtrow["CHILD_BOM_ID"].ToString()), "BOM", ref bIsReleaseStg, ref sErr);

                                            if (iRet > 0 && bIsReleaseStg)
                                            {
                                                dtrow.Delete();
                                            }
                                        }
                                        else if (!bInUserGrp)
                                        {
                                            dtrow.Delete();
                                        }


                                    }

                                }

                                oDsBOMDtl.AcceptChanges();

                                iBOMCompleted = oDsBOMDtl.Tables[0].Select("BOM_ID IS NOT NULL AND CHILD_BOM_ID IS NOT NULL AND BOM_STATUS =" + (int)NucleusEnumerators.BOM_Status.CheckedIn);
                                if (iBOMCompleted.Length != 0)
                                {
                                    oLevelMgr.DefineErrors(ref oHelpErrTable, iBOMCompleted, "Failed to Complete BOM", "User can complete the BOM only from the final release stage.");
                                    if (oHelpErrTable != null && oHelpErrTable.Rows.Count > 0)
                                    {
                                        ShowHelpUI(oHelpErrTable);
                                        return iReturn;
                                    }
                                }

                            }

                            // Empty-child pass. Each checked-in child must itself appear as a
                            // BOM_ID in the full item set.
                            oDsBOMDtl = new DataSet();
                            oDsBOMDtl = dsBOMItems.Copy();
                            iBOMCompleted = oDsBOMDtl.Tables[0].Select("BOM_ID IS NOT NULL AND CHILD_BOM_ID IS NOT NULL AND BOM_STATUS =" + (int)NucleusEnumerators.BOM_Status.CheckedIn);
                            if (iBOMCompleted.Length != 0)
                            {
                                foreach (DataRow dtrow in iBOMCompleted)
                                {

                                    sErr = string.Empty;
                                    iRet = -1;

                                    // Searches the unfiltered dsBOMItems. Reassigning
                                    // iBOMCompleted here does not disturb the loop, because
                                    // foreach evaluates its array once. For example, a child id 42
                                    // with no row whose BOM_ID is 42 keeps its row and is reported
                                    // as having no items.
                                    iBOMCompleted = dsBOMItems.Tables[0].Select("BOM_ID=" + Convert.ToInt32(dtrow["CHILD_BOM_ID"].ToString()));
                                    if (iBOMCompleted.Length != 0)
                                    {
                                        dtrow.Delete();
                                    }
                                }

                                oDsBOMDtl.AcceptChanges();

                                iBOMCompleted = oDsBOMDtl.Tables[0].Select("BOM_ID IS NOT NULL AND CHILD_BOM_ID IS NOT NULL AND BOM_STATUS =" + (int)NucleusEnumerators.BOM_Status.CheckedIn);
                                if (iBOMCompleted.Length != 0)
                                {
                                    oLevelMgr.DefineErrors(ref oHelpErrTable, iBOMCompleted, "Failed to Complete BOM", "There are no items added to this BOM.");
                                    if (oHelpErrTable != null && oHelpErrTable.Rows.Count > 0)
                                    {
                                        ShowHelpUI(oHelpErrTable);
                                        return iReturn;
                                    }
                                }
                            }

                        }
                        #endregion


                        // Validate checks the BOM alone; ValidateAll covers the whole tree. Both
                        // write row errors to oHelpErrTable and may set sErr.
                        if (bCompleteSingle)
                        {
                            oLevelMgr.ValidateHdr(enBOMCategory, iBOMId, iBOMStatus, Enumerators.BOM_Actions.Validate, dsBOMItems, ref oHelpErrTable, ref sErr);
                        }
                        else
                        {
                            oLevelMgr.ValidateHdr(enBOMCategory, iBOMId, iBOMStatus, Enumerators.BOM_Actions.ValidateAll, dsBOMItems, ref oHelpErrTable, ref sErr);
                        }

                        // Row errors take priority and show in the help grid; sErr is shown only
                        // when that table is empty.
                        if (oHelpErrTable != null && oHelpErrTable.Rows.Count > 0)
                        {
                            ShowHelpUI(oHelpErrTable);
                            return iReturn;
                        }
                        else
                        {

                            if (sErr != "")
                            {
                                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return iReturn;
                            }
                            else
                            {
                                dsBom = new DataSet();
                                // The category is read from the first item row and compared with
                                // the literal text "Material BOM". Other categories skip the
                                // standard-BOM check.
                                string strBomCategoryDesc = dsBOMItems.Tables[0].Rows[0]["BOM_CATEGORY_DESC"].ToString();
                                if (strBomCategoryDesc == "Material BOM")
                                {
                                    int iStdBOMId;
                                    int.TryParse(dsBOMHdr.Tables[0].Rows[0]["STD_BOM_ID"].ToString(), out iStdBOMId);

                                    if (iStdBOMId > 0)
                                    {
                                        // The oDsStdBOM field, when already filled, supplies
                                        // precomputed ITEM_ERR_STATUS flags. Otherwise the
                                        // standard BOM is loaded and checked against the current
                                        // items.
                                        if (oDsStdBOM == null || oDsStdBOM.Tables.Count == 0)
                                        {
                                            if (oLevelMgr.GetBOMDetails(iStdBOMId, ref dsBom, true, ref sErr) == CEnum.ReturnCodes.SUCCESS)
                                            {

                                                if (dsBom != null && dsBom.Tables.Count > 0 && dsBom.Tables[0].Rows.Count > 0)
                                                {
                                                    string[] selectedColumns = new[] { "ITEM_INDICATOR", "ITEM_NO", "BOM_ID", "P_SL_NO" };
                                                    // Passing true to ToTable keeps one row per distinct
                                                    // combination of the four columns. Each alternate or
                                                    // optional group is then checked once, not once per
                                                    // duplicate row.
                                                    DataTable oDtblDistinctBOM = dsBom.Tables[0].DefaultView.ToTable(true, selectedColumns);
                                                    DataRow[] oDrsAlternateItems = oDtblDistinctBOM.Select("ITEM_INDICATOR=1");
                                                    DataRow[] oDrsOptionalItems = oDtblDistinctBOM.Select("ITEM_INDICATOR=2");

                                                    int iDistinctBOMid = 0;
                                                    bool bAlternateItemSelected = true;

                                                    // The call may set bcheek to false when an optional
                                                    // item is missing, and bAlternateItemSelected to
                                                    // false when no alternate of a group is present.
                                                    ValidateSelectedAlternatesandOptional(dsBOMItems, ref bcheek, dsBom, oDrsAlternateItems, oDrsOptionalItems, ref iDistinctBOMid, ref bAlternateItemSelected);

                                                    // A missing alternate blocks in both cases, and the
                                                    // message depends on whether an optional item is
                                                    // also missing. A missing optional item alone lets
                                                    // the method go on, and only changes the
                                                    // confirmation prompt.
                                                    if (!bAlternateItemSelected && !bcheek)
                                                    {
                                                        MessageBox.Show(MsgManager.GetMessage("M_4041"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                        return iReturn;
                                                    }
                                                    if (!bAlternateItemSelected && bcheek)
                                                    {
                                                        MessageBox.Show(MsgManager.GetMessage("M_2803"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                        return iReturn;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // The cached set carries ITEM_ERR_STATUS per row: 1
                                            // marks a missing alternate and 2 marks a missing
                                            // optional item.
                                            dsBom = oDsStdBOM;

                                            if (dsBom != null && dsBom.Tables.Count > 0 && dsBom.Tables[0].Rows.Count > 0)
                                            {
                                                bool bAlternateItemSelected = true;
                                                bcheek = true;
                                                // A tree completion counts flags on any row, while a
                                                // single completion counts only rows at the lowest
                                                // P_SL_NO.
                                                if (!bCompleteSingle)
                                                {
                                                    if (dsBom.Tables[0].Select("ITEM_ERR_STATUS=1").Length != 0)
                                                        bAlternateItemSelected = false;
                                                    if (dsBom.Tables[0].Select("ITEM_ERR_STATUS=2").Length != 0)
                                                        bcheek = false;
                                                }
                                                else
                                                {
                                                    // For example, with P_SL_NO values 3, 5 and 7, only
                                                    // rows with P_SL_NO=3 and status 1 count. If every
                                                    // P_SL_NO is null, Compute yields DBNull and the int
                                                    // cast throws into the catch.
                                                    if (dsBom.Tables[0].Select("ITEM_ERR_STATUS=1 AND P_SL_NO=" + (int)dsBom.Tables[0].Compute("MIN(P_SL_NO)", "P_SL_NO IS NOT NULL")).Length != 0)
                                                        bAlternateItemSelected = false;
                                                    if (dsBom.Tables[0].Select("ITEM_ERR_STATUS=2 AND P_SL_NO=" + (int)dsBom.Tables[0].Compute("MIN(P_SL_NO)", "P_SL_NO IS NOT NULL")).Length != 0)
                                                        bcheek = false;
                                                }

                                                if (!bAlternateItemSelected && !bcheek)
                                                {
                                                    MessageBox.Show(MsgManager.GetMessage("M_4041"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                    return iReturn;
                                                }
                                                if (!bAlternateItemSelected && bcheek)
                                                {
                                                    MessageBox.Show(MsgManager.GetMessage("M_2803"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                    return iReturn;
                                                }

                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The item set is loaded only after the header was read and checked.
                if (dsBOMItems == null || dsBOMItems.Tables.Count == 0)
                    return iReturn;

                // The item set was checked above; from here on the method only confirms, collects
                // a comment and applies the change.
                sErr = string.Empty;

                // Both prompts default to No, and answering No returns 0, which differs from the
                // early-return value. M_4043 is shown only when an optional item was found
                // missing.
                if (!bcheek)
                {
                    if (System.Windows.Forms.MessageBox.Show(WMsg.MsgManager.GetMessage("M_4043"), oTools.ApplicationName,
                         MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        return 0;
                }
                else
                {
                    if (System.Windows.Forms.MessageBox.Show(WMsg.MsgManager.GetMessage("M_201"), oTools.ApplicationName,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        return 0;
                 }

                // The comment is required. An empty or null input shows M_5440 and returns before
                // any status change.
                Utilities.frmInputBox oFrmInputBox = new Utilities.frmInputBox(ref oTools, true);
                oFrmInputBox.lblPrompt.Text = "Comment on Complete";
                oFrmInputBox.Text = "Add Comments";
                oFrmInputBox.StartPosition = FormStartPosition.CenterScreen;
                oFrmInputBox.ShowDialog();

                // The text passes through oTools.CompileSQL, and ChangeStatus receives that result
                // rather than the raw input.
                if (oFrmInputBox.PropInputText != String.Empty && oFrmInputBox.PropInputText != null)
                {
                    strComments = oTools.CompileSQL(oFrmInputBox.PropInputText);
                }
                else
                {
                    MessageBox.Show(MsgManager.GetMessage("M_5440"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    return iReturn;
                }

                sErr = string.Empty;

                // The same Validate or ValidateAll choice as in ValidateHdr. ChangeStatus fills
                // dsHdrTableData, sSqlQry and sCompleteHdrSql, and those are handed straight to
                // the mail step.
                if (bCompleteSingle)
                {
                    iRet = oLevelMgr.ChangeStatus(enBOMCategory, iBOMId, Enumerators.BOM_Actions.Validate, strComments, dsBOMHdr, dsBOMItems, ref dsHdrTableData, ref sSqlQry, ref sCompleteHdrSql, ref sErr);
                }
                else
                {
                    iRet = oLevelMgr.ChangeStatus(enBOMCategory, iBOMId, Enumerators.BOM_Actions.ValidateAll, strComments, dsBOMHdr, dsBOMItems, ref dsHdrTableData, ref sSqlQry, ref sCompleteHdrSql, ref sErr);
                }

                // A negative result throws with sErr into the catch, and exactly 1 counts as
                // success. Any other value skips the mail and leaves sBOMStatus empty.
                if (iRet < 0)
                {
                    throw new Exception(sErr);
                }
                else if (iRet == 1)
                {

                    // The mail runs on a new BOMUtilities built from the same oTools. A mail
                    // failure surfaces only through sErr, shown below, and does not undo the
                    // status change.
                    BOMUtilities objBrUtil = new BOMUtilities(ref oTools);
                    sErr = string.Empty;
                    iRet = objBrUtil.SelectUsers_Mail(iBOMId, ref iLogStatus, Enumerators.BOM_Actions.Validate, dsHdrTableData, sSqlQry, sCompleteHdrSql, ref sErr);

                    iReturn = 1;
                    sBOMStatus = "Completed";

                }

                // sErr is formatted through oTools.GetMessage with code 1100031 and shown as
                // information.
                if (sErr != string.Empty)
                    MessageBox.Show(oTools.GetMessage(sErr, 1100031, false), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            catch (Exception ex)
            {
                // Every exception, including those thrown for CheckExtendedObjects and
                // ChangeStatus, is shown and then logged. A failure inside ErrorLog is swallowed,
                // and the method returns whatever iReturn held when the exception was raised.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", "BOMUtilities", "BOM");
                }
                catch
                {

                }

            }
            finally
            {
                // Clears local references. The ref parameter sBOMStatus is not touched, so the
                // caller still sees its value.
                dsHdrTableData = null;
                sSqlQry = null;
                strComments = null;
                sCompleteHdrSql = null;
                sErr = null;
                oHelpErrTable = null;
                dsBOMHdr = null;
                dsBOMItems = null;
                oWF = null;
                oLevelMgr = null;
                sRev = null;
            }

            return iReturn;



        }

        /// <summary>
        /// Static check of a BOM built from a standard BOM. The distinct alternate and optional
        /// rows of the standard BOM are matched against the BOM's own items through
        /// STD_BOM_ITEM_ID. bOptionalItemSelected is only ever set to false here, so the caller
        /// must pass it in as true.
        /// </summary>
        private static void ValidateSelectedAlternatesandOptional(DataSet oDsImmediateBOMDtl, ref bool bOptionalItemSelected, DataSet oDsStdBom, DataRow[] oDrsAlternateItems, DataRow[] oDrsOptionalItems, ref int iDistinctBOMid, ref bool bAlternateItemSelected)
        {
            // With no alternate rows, bAlternateItemSelected keeps the value the caller passed in.
            if (oDrsAlternateItems.Length != 0)
            {
                DataRow[] drsAlternateItems = null;
                DataRow[] drsAlternateItemsInUserSelBOM = null;

                int iAlternateCnt = 0;

                for (int result = 0; result < oDrsAlternateItems.Length; result++)
                {
                    bAlternateItemSelected = true;
                    iDistinctBOMid = 0;
                    bool bHasAltern = true;
                    // Rows with a missing, non-numeric or non-positive BOM_ID are skipped.
                    // iDistinctBOMid keeps the last value parsed.
                    if (Int32.TryParse(oDrsAlternateItems[result]["BOM_ID"].ToString(), out iDistinctBOMid) && iDistinctBOMid > 0)
                    {
                        int itemid = 0;

                        // Finds the parent row whose SL_NO equals this row's P_SL_NO. If none
                        // exists, indexing [0] throws, and CompleteBOM's catch reports it. Only a
                        // nonzero parent ITEM_ID refreshes drsAlternateItems with the group
                        // sharing ITEM_NO and BOM_ID.
                        if (Int32.TryParse(oDsStdBom.Tables[0].Select("SL_NO=" + oDrsAlternateItems[result]["P_SL_NO"].ToString())[0]["ITEM_ID"].ToString(), out itemid) && itemid != 0)
                            drsAlternateItems = oDsStdBom.Tables[0].Select("ITEM_NO=" + oDrsAlternateItems[result]["ITEM_NO"].ToString() + " AND BOM_ID=" + iDistinctBOMid + " AND ITEM_INDICATOR = 1");

                        iAlternateCnt = 0;

                        // Walks the group until one alternate is present in the BOM, which ends
                        // the walk with the flag still true.
                        if (drsAlternateItems != null)
                        {
                            foreach (DataRow drAlternateitem in drsAlternateItems)
                            {
                                iAlternateCnt++;
                                drsAlternateItemsInUserSelBOM = oDsImmediateBOMDtl.Tables[0].Select("STD_BOM_ITEM_ID=" + drAlternateitem["ITEM_ID"].ToString());

                                if (drsAlternateItemsInUserSelBOM != null && drsAlternateItemsInUserSelBOM.Length == 0)
                                {
                                    // The flag turns false only when the last alternate of the
                                    // group is also absent. For example, with three alternates and
                                    // none present, the count reaches 3, which equals the length.
                                    if (iAlternateCnt == drsAlternateItems.Length && bHasAltern == true)
                                    {
                                        bAlternateItemSelected = false;
                                        break;
                                    }

                                }
                                else
                                {
                                    break;
                                }
                            }

                        }
                        // The first group with no alternate selected ends the outer loop, so the
                        // false result is not reset by the next group's true.
                        if (bAlternateItemSelected == false)
                        {
                            break;
                        }

                    }
                }
            }

            // Unlike the alternate loop, this loop does not stop early. A false set for one group
            // stays false, because nothing here sets it back to true.
            if (oDrsOptionalItems.Length != 0)
            {

                DataRow[] drsOptionalItems = null;
                DataRow[] drsOptionalItemsInUserSelBOM = null;
                int iOptionalItemCount = 0;
                for (int result = 0; result < oDrsOptionalItems.Length; result++)
                {

                    iDistinctBOMid = 0;
                    if (Int32.TryParse(oDrsOptionalItems[result]["BOM_ID"].ToString(), out iDistinctBOMid) && iDistinctBOMid > 0)
                    {
                        bool hasoption = false;
                        int itemid = 0;
                        // hasoption becomes true when the parent item appears in the BOM; for
                        // example, 2 matching rows convert to true and 0 to false.
                        if (Int32.TryParse(oDsStdBom.Tables[0].Select("SL_NO=" + oDrsOptionalItems[result]["P_SL_NO"].ToString())[0]["ITEM_ID"].ToString(), out itemid) && itemid != 0)
                            hasoption = Convert.ToBoolean(oDsImmediateBOMDtl.Tables[0].Select("STD_BOM_ITEM_ID=" + oDsStdBom.Tables[0].Select("SL_NO=" + oDrsOptionalItems[result]["P_SL_NO"].ToString())[0]["ITEM_ID"].ToString() + "").Length);

                        // A parent at Level 0 always requires an option. A non-numeric Level makes
                        // int.Parse throw.
                        if (int.Parse(oDsStdBom.Tables[0].Select("SL_NO=" + oDrsOptionalItems[result]["P_SL_NO"].ToString())[0]["Level"].ToString()) == 0)
                            hasoption = true;

                        // The optional group is the standard BOM's rows that share ITEM_NO and
                        // BOM_ID and have ITEM_INDICATOR 2.
                        drsOptionalItems = oDsStdBom.Tables[0].Select("ITEM_NO=" + oDrsOptionalItems[result]["ITEM_NO"].ToString() + " AND BOM_ID=" + iDistinctBOMid + " AND ITEM_INDICATOR = 2");
                        iOptionalItemCount = 0;
                        foreach (DataRow drOptionalitem in drsOptionalItems)
                        {
                            iOptionalItemCount++;

                            drsOptionalItemsInUserSelBOM = oDsImmediateBOMDtl.Tables[0].Select("STD_BOM_ITEM_ID=" + drOptionalitem["ITEM_ID"].ToString());

                            // Any optional item present in the BOM ends the walk for this group.
                            if (drsOptionalItemsInUserSelBOM != null && drsOptionalItemsInUserSelBOM.Length == 0)
                            {
                                // Reaching the last option with none present marks a missing
                                // option only when the parent requires one. A parent absent from
                                // the BOM needs no option.
                                if (iOptionalItemCount == drsOptionalItems.Length && hasoption == true)
                                {
                                    bOptionalItemSelected = false;
                                    break;
                                }

                            }
                            else
                            {
                                break;
                            }
                        }
                    }

                }
            }
        }
        #endregion
    }
}
