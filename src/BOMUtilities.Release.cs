/*
 * Releases a bill of materials through one interactive Windows Forms flow, reporting each failure
 * in a message box or a help grid. ReleaseBOM loads the BOM header and runs extension, category,
 * security and workflow checks. It confirms the logged-in user may release every unreleased child
 * BOM and its part genealogy, validates the header, then asks for confirmation and a release
 * comment. Only then does it open one transaction to release any related change request, change
 * the BOM status, close workflow stages and stamp child part revisions before committing. Mail
 * recipients and task links are recorded after the commit; ShowCustomProps is called from the
 * workflow pre-check when mandatory custom properties are reported missing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

using WBizLogics;
using Workflow;
using WSecurity;
using Nucleus_GateWay;
using WMsg;
using Utilities;


namespace BOM
{
    public partial class BOMUtilities
    {
        #region Method ReleaseBOM

        /// <summary>
        /// Returns Shared.ReturnValues.SUCCESS once the transaction has committed, and sets
        /// sBOMStatus to "Released" then. Validation failures return FAIL, and a failed BeginTrans
        /// returns its own code. Answering No at the confirmation prompt returns SUCCESS without
        /// releasing anything. A non-positive id or a missing header returns -1. eBOMAction is only
        /// passed through to ValidateHdr; ChangeStatus is always called with Release.
        /// </summary>
        public int ReleaseBOM(int iBOMId, Shared.Enumerators.BOM_Actions eBOMAction, ref string sBOMStatus)
        {
            string sRoutingComments = string.Empty;
            int iOldStatus = 0;
            string sRoutingId = string.Empty;
            string sRoutingSubId = string.Empty;

            // oDSValueLists is filled by ChangeStatus and later supplies both SelectUsers_Mail and
            // the list of users recorded as informed.
            DataSet oDSValueLists = new DataSet();
            DataTable oDTReturn = null;

            DataSet oDsWFData = new DataSet();
            DataSet oDsBOMHdr = new DataSet();
            DataSet oDsOutBOMDetailsDs = new DataSet();

            CEnum.BOMCategory eBOMCategory = CEnum.BOMCategory.BASE;
            CEnum.ReturnCodes eReturnCode = CEnum.ReturnCodes.FAILED;

            int iBOMCatGenoKey = 0;
            Workflow.cWorkFlow oWFProcess = new Workflow.cWorkFlow(ref oTools);
            CBom oBom = new CBom();
            bool bISWorkFlowExist = false;
            int iWorkFlowCount = 1;
            bool bIsFound = false;
            int iResult = Shared.ReturnValues.FAIL;
            bool bIsApproved = false;

            // Cleared first, so sBOMStatus stays empty on every path except a committed release.
            sBOMStatus = string.Empty;

            // iReturnValue stays -1 unless the commit succeeds; it is what the method returns
            // after the try block, including after a caught exception.
            int iReturnValue = -1;
            string sMessage = string.Empty;
            Workflow.cWorkFlow oTransWF = new Workflow.cWorkFlow(ref oTools);
            // iReleaseSuccess decides the transaction outcome: 1 means commit, 0 means roll back,
            // and -1 means nothing is open or it has already been settled. The catch block reads
            // it to settle a transaction that is still open.
            int iReleaseSuccess = -1;
            // Passed by ref to BeginTrans, Commit and RollBack so all three calls share the same
            // transaction state.
            bool bBeginTransCalled = false;
            string sDbMessage = string.Empty;
            // Becomes 1 only when the BOM is in an active workflow that passed the stage checks.
            // It gates both the pre-transaction close validation and the CloseWFActiveStages call
            // after the release.
            int iWorkFlowFlag = -1;
            int iResult_Trans = -1;

            int iPartID = 0;
            int iMailId = 0;
            String sPartNo = String.Empty;
            int iPartGenoKey = -1;

            DataRow[] drSelected = null;
            DataSet odsCopy = null;
            DataTable odtError = null;

            StringBuilder sSB = null;
            int iTargetRevNo = 0;
            Utilities.DocumentTools objDT = new Utilities.DocumentTools(ref oTools);

            try
            {
                // A non-positive id, a failed header lookup or an empty header skip every step and
                // fall through to return -1 without a message.
                if (iBOMId > 0)
                {
                    sMessage = string.Empty;
                    if (oBom.GetBOMHdrDetails("BH.BOM_ID=" + iBOMId, "", ref oDsBOMHdr, ref sMessage) == CEnum.ReturnCodes.SUCCESS)
                    {
                        if (oDsBOMHdr != null && oDsBOMHdr.Tables.Count > 0 && oDsBOMHdr.Tables[0].Rows.Count > 0)
                        {
                            // iOldStatus is the status before release, handed to ValidateHdr so
                            // header validation can judge the transition from it.
                            iOldStatus = Convert.ToInt32(oDsBOMHdr.Tables[0].Rows[0]["BOM_STATUS"].ToString());
                            int.TryParse(oDsBOMHdr.Tables[0].Rows[0]["PARENT_PART_ID"].ToString(), out iTargetRevNo);
                            // Extension objects registered for BOM release can veto it: any result
                            // other than 1 is thrown, and the catch block shows sMessage. No
                            // transaction is open yet, so iReleaseSuccess is -1 and nothing is
                            // committed or rolled back.
                            iResult_Trans = objDT.CheckExtendedObjects((int)Shared.NucleusEnumerators.Nucleus_Objects.BOM, "release", iBOMId, ref sMessage);
                            if (iResult_Trans != 1)
                            {
                                throw new Exception(sMessage);
                            }

                            #region Validation for CONFIG BOM

                            // Any category id other than EBOM is treated as BASE. The category's
                            // genealogy key is fetched here only so that a failed lookup stops the
                            // release; iBOMCatGenoKey is reset before it is used again below.
                            if (Convert.ToInt32(oDsBOMHdr.Tables[0].Rows[0]["BOM_CATEGORY_ID"].ToString()) == (int)CEnum.BOMCategory.EBOM)
                            {
                                eBOMCategory = CEnum.BOMCategory.EBOM;
                                if ((int)oBom.GetBOMCategoryGenoKey(ref iBOMCatGenoKey, CEnum.BOMCategory.EBOM, ref sMessage) == (int)CEnum.ReturnCodes.FAILED)
                                {
                                    MessageBox.Show(sMessage, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    return Shared.ReturnValues.FAIL;
                                }
                            }
                            else
                            {
                                eBOMCategory = CEnum.BOMCategory.BASE;
                                if ((int)oBom.GetBOMCategoryGenoKey(ref iBOMCatGenoKey, CEnum.BOMCategory.BASE, ref sMessage) == (int)CEnum.ReturnCodes.FAILED)
                                {
                                    MessageBox.Show(sMessage, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    return Shared.ReturnValues.FAIL;
                                }
                            }
                            #endregion Validation for CONFIG BOM

                            #region CheckSecurity

                            WSecurity.CSecurity oSecurity = new WSecurity.CSecurity(ref oTools);

                            // Release permission is checked on the BOM itself. The release then
                            // also requires Obsolete access on the owning part's genealogy key,
                            // which is resolved through GetPartDetailsByBOM.
                            if (!oSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.BOM, iBOMId, oTools.LoginName, CSecurity.SecurityAccess.Release, ref sMessage))
                            {
                                MessageBox.Show(sMessage, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return Shared.ReturnValues.FAIL;
                            }

                            sMessage = string.Empty;

                            // If the owning part cannot be resolved, the release stops with a
                            // message instead of skipping the part check.
                            if (oBom.GetPartDetailsByBOM(iBOMId, ref iPartID, ref iPartGenoKey, ref sPartNo, ref sMessage) == CEnum.ReturnCodes.SUCCESS)
                            {
                                iResult = -1;
                                if (!oSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.Part, iPartGenoKey, oTools.LoginName, CSecurity.SecurityAccess.Obsolete, ref sMessage))
                                {
                                    MessageBox.Show(sMessage, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return Shared.ReturnValues.FAIL;
                                }
                            }
                            else
                            {
                                MessageBox.Show(MsgManager.GetMessage("M_6064"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return Shared.ReturnValues.FAIL;

                            }
                            #endregion CheckSecurity

                            #region WorkFlow

                            //Section: WorkFlow
                            //To check BOM is associated with workflow process

                            if (oWFProcess.HasWorkFlow(iBOMId, "BOM", ref bISWorkFlowExist, ref iWorkFlowCount, ref sMessage) > 0)
                            {
                                // Only an existing workflow with iWorkFlowCount of 0 is treated as
                                // active. The user must be in the active stage, and the object
                                // must be in its approved stage. If either query itself returns 0
                                // or less, that check is skipped rather than failing, and the flag
                                // is still set to 1.
                                if (bISWorkFlowExist == true && iWorkFlowCount == 0)
                                {
                                    iResult = oWFProcess.CurrUsrInActStage(iBOMId, "BOM", ref bIsFound, ref sMessage);
                                    if (iResult > 0)
                                    {
                                        if (bIsFound == false)
                                        {
                                            MessageBox.Show(MsgManager.GetMessage("M_4400"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            return Shared.ReturnValues.FAIL;
                                        }
                                    }

                                    iResult = oWFProcess.IsObjectInApprovedStage(iBOMId, "BOM", ref bIsApproved, ref sMessage);
                                    if (iResult > 0)
                                    {
                                        if (bIsApproved == false)
                                        {
                                            MessageBox.Show("User can release the BOM only from the Final Release stage.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            return Shared.ReturnValues.FAIL;
                                        }
                                    }
                                    iWorkFlowFlag = 1;
                                }
                            }

                            // Runs the CloseWFActiveStages validation as a dry run before any
                            // transaction, using the first workspace row's run and routing ids. A
                            // workflow that would refuse to close therefore stops the release
                            // before any data changes; the real close happens after ChangeStatus
                            // succeeds.
                            if (iWorkFlowFlag == 1)//Workflow Update
                            {
                                //Get Work Space info
                                if (oWFProcess.GetWorkSpaceObj(ref oDsWFData, "BOM", iBOMId, ref sMessage) == Shared.ReturnValues.SUCCESS)
                                {
                                    if (oDsWFData != null && oDsWFData.Tables.Count > 0 && oDsWFData.Tables[0].Rows.Count > 0)
                                    {
                                        // Populate Routing paramters.
                                        DataSet oDsRelease = new DataSet();
                                        string[] sErrorCodes = null;
                                        DataRow drUserValues;

                                        Nucleus_GateWay.cWorkFlow oNucWF = new Nucleus_GateWay.cWorkFlow(ref oTools);
                                        Shared.NucleusEnumerators.ReturnCode_Nucleus eReturnCode_NUCLEUS = Shared.NucleusEnumerators.ReturnCode_Nucleus.Failed;

                                        // GetSchema supplies a dataset shaped for the operation,
                                        // whose INPUT_MAIN table receives the single request row
                                        // below.
                                        eReturnCode_NUCLEUS = oNucWF.GetSchema(Shared.NucleusEnumerators.WorkFlow.Operations.CloseWFActiveStages, ref oDsRelease, ref sErrorCodes);
                                        if (eReturnCode_NUCLEUS == Shared.NucleusEnumerators.ReturnCode_Nucleus.Failed)
                                        {
                                            throw new Exception(MsgManager.GetMessage("M_5988"));
                                        }

                                        drUserValues = oDsWFData.Tables[0].Rows[0];

                                        // PROCESS_ID is set to Approve, and the run and routing
                                        // ids are converted from the workspace row. A blank id
                                        // would throw from Convert.ToInt32 and be reported by the
                                        // catch block.
                                        DataRow drMain = oDsRelease.Tables["INPUT_MAIN"].NewRow();
                                        drMain["PROCESS_ID"] = (int)Shared.Enumerators.NUClusProcesses.Approve;
                                        drMain["RUN_ID"] = Convert.ToInt32(drUserValues["RUN_ID"].ToString().Trim());
                                        drMain["ROUTING_ID"] = Convert.ToInt32(drUserValues["ROUTING_ID"].ToString().Trim());
                                        drMain["ROUTING_SUB_ID"] = Convert.ToInt32(drUserValues["ROUTING_SUB_ID"].ToString().Trim());
                                        drMain["ROUTING_COMMENTS"] = "BOM Released.";
                                        oDsRelease.Tables["INPUT_MAIN"].Rows.Add(drMain);
                                        oDsRelease.AcceptChanges();

                                        eReturnCode_NUCLEUS = Shared.NucleusEnumerators.ReturnCode_Nucleus.Failed;
                                        eReturnCode_NUCLEUS = oNucWF.ValidateWFProcess(Shared.NucleusEnumerators.WorkFlow.Operations.CloseWFActiveStages, ref oDsRelease, ref sErrorCodes);


                                        // The failure text comes from the _NUCLEUS_ERROR_MESSAGE_
                                        // column when the validator added one, otherwise from the
                                        // last entry in sErrorCodes with its message tag stripped.
                                        // When the text reports unset mandatory custom properties,
                                        // the custom-property form is opened so the user can fill
                                        // them before trying again. The release still returns
                                        // FAIL.
                                        if (eReturnCode_NUCLEUS == Shared.NucleusEnumerators.ReturnCode_Nucleus.Failed)
                                        {
                                            if (oDsRelease.Tables["INPUT_MAIN"].Columns.Contains("_NUCLEUS_ERROR_MESSAGE_"))
                                                sMessage = MsgManager.GetMessage("M_6071") + oDsRelease.Tables["INPUT_MAIN"].Rows[0]["_NUCLEUS_ERROR_MESSAGE_"].ToString();
                                            else
                                                sMessage = MsgManager.GetMessage("M_6071") + oNucWF.RemoveMessageTag(sErrorCodes[sErrorCodes.Length - 1].ToString());
                                            MessageBox.Show(sMessage, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            if (sMessage.Contains("Mandatory Custom properties are not updated"))
                                            {
                                                ShowCustomProps(oDsWFData);
                                            }
                                            return Shared.ReturnValues.FAIL;
                                        }
                                    }
                                }
                            }

                            int iTaskID = -1;

                            //Check if task is Linked and has Workflow
                            if (oBom.GetLinkedTaskID(iBOMId, ref iTaskID, ref sMessage) == CEnum.ReturnCodes.SUCCESS)
                            {
                                if (iTaskID > 0)
                                {
                                    if (oWFProcess.HasWorkFlow(iTaskID, "TSK", ref bISWorkFlowExist, ref iWorkFlowCount, ref sMessage) > 0)
                                    {
                                        if (bISWorkFlowExist == true && iWorkFlowCount == 0)
                                        {
                                            MessageBox.Show(MsgManager.GetMessage("M_6073"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            return Shared.ReturnValues.FAIL;
                                        }
                                    }
                                }
                            }
                            //End Section : WorkFlow

                            #endregion WorkFlow

                            #region Release BOM

                            if (oBom.GetBOMDetails(iBOMId, ref oDsOutBOMDetailsDs, true, ref sMessage) != CEnum.ReturnCodes.SUCCESS)
                            {
                                MessageBox.Show(MsgManager.GetMessage("M_6047"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return Shared.ReturnValues.FAIL;
                            }
                            #region PER BUSINESS RULES
                            if (oDsOutBOMDetailsDs == null || oDsOutBOMDetailsDs.Tables.Count < 1)
                            {
                                MessageBox.Show(MsgManager.GetMessage("M_6047"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return Shared.ReturnValues.FAIL;
                            }

                            // A details table with fewer than two rows is rejected with a warning.
                            if (oDsOutBOMDetailsDs.Tables[0].Rows.Count < 2)
                            {
                                MessageBox.Show(MsgManager.GetMessage("M_6070"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return Shared.ReturnValues.FAIL;
                            }

                            #region CHECK IF USER HAS RELEASE AUTHORIZATION TO ALL CHILDREN
                            // Resetting the key for each row keeps a failed lookup from reusing
                            // the previous row's key.
                            iBOMCatGenoKey = 0;
                            odsCopy = new DataSet();
                            // Working on a copy means deleting the permitted rows leaves
                            // oDsOutBOMDetailsDs intact for later steps.
                            odsCopy = oDsOutBOMDetailsDs.Copy();
                            // Selects child-BOM rows not yet released. Rows the user may release
                            // are deleted from the copy, and AcceptChanges removes them, so the
                            // second Select returns only rows lacking permission. Example: with
                            // three unreleased children where the user can release two, one row
                            // remains, and DefineErrors turns it into the error grid.
                            drSelected = odsCopy.Tables[0].Select("BOM_ID IS NOT NULL AND CHILD_BOM_ID IS NOT NULL AND BOM_STATUS <>" + (int)CEnum.BOMStatusCodes.RELEASED);
                            if (drSelected.Length > 0)
                            {
                                foreach (DataRow dr in drSelected)
                                {
                                    iBOMCatGenoKey = 0;
                                    sMessage = string.Empty;

                                    // Each child's release permission is checked against its
                                    // category's genealogy key, EBOM or BASE, rather than against
                                    // the child BOM itself. A failed lookup leaves the key at 0
                                    // for the security check.
                                    if (Convert.ToInt32(dr["BOM_CATEGORY_ID"].ToString()) == (int)CEnum.BOMCategory.EBOM)
                                    {
                                        oBom.GetBOMCategoryGenoKey(ref iBOMCatGenoKey, CEnum.BOMCategory.EBOM, ref sMessage);
                                    }
                                    else
                                    {
                                        oBom.GetBOMCategoryGenoKey(ref iBOMCatGenoKey, CEnum.BOMCategory.BASE, ref sMessage);
                                    }

                                    iResult = -1;
                                    if (oSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.Genealogy, iBOMCatGenoKey, oTools.LoginName, CSecurity.SecurityAccess.Release, ref sMessage))
                                    {
                                        // Deleting rows while looping works because Select
                                        // returned a separate array; the rows only leave the table
                                        // at AcceptChanges.
                                        dr.Delete();
                                    }
                                }
                                odsCopy.AcceptChanges();
                                drSelected = odsCopy.Tables[0].Select("BOM_ID IS NOT NULL AND CHILD_BOM_ID IS NOT NULL AND BOM_STATUS <>" + (int)CEnum.BOMStatusCodes.RELEASED);

                                if (drSelected.Length > 0)
                                {
                                    // DefineErrors fills oDTReturn from the failing rows. The
                                    // release stops only when that table ends up with rows.
                                    oBom.DefineErrors(ref oDTReturn, drSelected, "Failed to Release BOM", "You do not have permission to Release BOM.");
                                    if (oDTReturn != null)
                                    {
                                        if (oDTReturn.Rows.Count > 0)
                                        {
                                            ShowHelpUI(oDTReturn);
                                            return Shared.ReturnValues.FAIL;
                                        }
                                    }
                                }
                            }
                            #endregion CHECK IF USER HAS RELEASE AUTHORIZATION TO ALL CHILDREN

                            #region CHECK IF USER HAS OBSOLETE AUTHORIZATION TO GENEALOGY OF THE BOM'S PART
                            // Same delete-then-reselect pattern on a fresh copy, now checking
                            // ObsoleteGenealogy access on each unreleased child's PART_GENOKEY.
                            odsCopy = new DataSet();
                            odsCopy = oDsOutBOMDetailsDs.Copy();
                            drSelected = odsCopy.Tables[0].Select("BOM_ID IS NOT NULL AND CHILD_BOM_ID IS NOT NULL AND BOM_STATUS <>" + (int)CEnum.BOMStatusCodes.RELEASED);
                            if (drSelected.Length > 0)
                            {
                                foreach (DataRow dr in drSelected)
                                {
                                    sMessage = string.Empty;
                                    iResult = -1;
                                    if (oSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.Genealogy, Convert.ToInt32(dr["PART_GENOKEY"].ToString()), oTools.LoginName, CSecurity.SecurityAccess.ObsoleteGenealogy, ref sMessage))
                                    {
                                        dr.Delete();
                                    }
                                }
                                odsCopy.AcceptChanges();
                                drSelected = odsCopy.Tables[0].Select("BOM_ID IS NOT NULL AND CHILD_BOM_ID IS NOT NULL AND BOM_STATUS <>" + (int)CEnum.BOMStatusCodes.RELEASED);

                                if (drSelected.Length > 0)
                                {
                                    oBom.DefineErrors(ref oDTReturn, drSelected, "Failed to Release BOM", "You do not have permission to Release BOM for the Part's Genealogy.");
                                    if (oDTReturn != null)
                                    {
                                        if (oDTReturn.Rows.Count > 0)
                                        {
                                            ShowHelpUI(oDTReturn);
                                            return Shared.ReturnValues.FAIL;
                                        }
                                    }
                                }
                            }
                            #endregion CHECK IF USER HAS OBSOLETE AUTHORIZATION TO GENEALOGY OF THE BOM'S PART
                            #endregion PER BUSINESS RULES
                            //BOM Validations
                            if ((int)oBom.ValidateHdr(eBOMCategory, iBOMId, iOldStatus, eBOMAction, oDsOutBOMDetailsDs, ref oDTReturn, ref sMessage) == (int)CEnum.ReturnCodes.FAILED)
                            {
                                if (oDTReturn != null && oDTReturn.Rows.Count > 0)
                                    ShowHelpUI(oDTReturn);
                                else
                                {
                                    if (sMessage != "")
                                    {
                                        MessageBox.Show(sMessage, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        return Shared.ReturnValues.FAIL;
                                    }
                                }
                                return Shared.ReturnValues.FAIL;

                            }//End If oBom.ValidateHdr(...)

                            #region Release ECO

                            int iReqId = -1;
                            string sRequestNo = string.Empty;
                            int iRevisionNo = -1;
                            DataTable odTReqInfo = new DataTable();

                            // Get Details of related requests
                            cCommon oCommon = new cCommon(ref oTools);
                            // Finds the change request related to this BOM. An iRevisionNo above 0
                            // means one exists, and it is released inside the transaction. A
                            // lookup failure stops before the confirmation prompt.
                            if (oCommon.ValidateCN_Rel(iBOMId, (int)Shared.NucleusEnumerators.Nucleus_Objects.BOM, ref iReqId, ref sRequestNo, ref iRevisionNo, odTReqInfo, ref sMessage) != Shared.ReturnValues.SUCCESS)
                            {
                                MessageBox.Show(sMessage, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return Shared.ReturnValues.FAIL;
                            }

                            //ASK FOR RELEASE COMMENTS
                            sMessage = string.Empty;

                            // The confirmation defaults to No. Declining returns SUCCESS even
                            // though nothing was released, and sBOMStatus stays empty.
                            if (MessageBox.Show(MsgManager.GetMessage("M_261"), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                return Shared.ReturnValues.SUCCESS;
                            frmInputBox oInput = new frmInputBox(ref oTools, true);
                            oInput.lblPrompt.Text = "Comment on Release";
                            oInput.Text = "Add Comments";
                            oInput.StartPosition = FormStartPosition.CenterScreen;
                            oInput.ShowDialog();
                            // A release comment is required, and it is passed through CompileSQL
                            // before it reaches ChangeStatus as the routing comment. Cancelling or
                            // leaving it blank returns FAIL.
                            if ((string)oInput.PropInputText != string.Empty && (string)oInput.PropInputText != null)
                            {
                                sRoutingComments = oTools.CompileSQL((string)oInput.PropInputText);
                            }
                            else
                            {
                                MessageBox.Show(MsgManager.GetMessage("M_459"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return Shared.ReturnValues.FAIL;
                            }

                            sMessage = string.Empty;

                            //Transaction START
                            iResult_Trans = oTransWF.BeginTrans(ref bBeginTransCalled, ref sDbMessage);
                            if (iResult_Trans != Shared.ReturnValues.SUCCESS)
                            {
                                iReleaseSuccess = 0;
                                MessageBox.Show(MsgManager.GetMessage("M_5846") + sDbMessage, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return iResult_Trans;
                            }
                            //RELEASE ECO
                            if (iRevisionNo > 0)
                            {
                                sMessage = string.Empty;
                                // A failed change-request release sets iResult to 0, so
                                // ChangeStatus is skipped and the transaction is rolled back
                                // below. The composed message is shown at the end.
                                if (oCommon.ReleaseCN(sRequestNo, iRevisionNo, iReqId, ref sMessage) != Shared.ReturnValues.SUCCESS)
                                {
                                    sMessage = MsgManager.GetMessage("M_6079") + sRequestNo + "). \r\nError : " + sMessage;
                                    iResult = 0;
                                    iReleaseSuccess = 0;
                                }
                                else
                                {
                                    iResult = 1;
                                    iReleaseSuccess = 1;
                                }
                            }
                            else
                            {
                                // Without a related request the BOM is still released (iResult 1),
                                // while iReleaseSuccess stays 0 until ChangeStatus succeeds.
                                iResult = 1;
                                iReleaseSuccess = 0;
                            }

                            #endregion Release ECO


                            //RELEASE BOM

                            if (iResult == 1)
                            {
                                // ChangeStatus performs the release with the comment and fills
                                // oDSValueLists, sRoutingId and sRoutingSubId, which
                                // SelectUsers_Mail uses after the commit.
                                iResult = oBom.ChangeStatus(eBOMCategory, iBOMId, Shared.Enumerators.BOM_Actions.Release, sRoutingComments, oDsBOMHdr, oDsOutBOMDetailsDs, ref oDSValueLists, ref sRoutingId, ref sRoutingSubId, ref sMessage);
                            }
                            // A result of 0 or less marks the transaction for rollback, and 1
                            // marks it for commit. A result above 1 leaves iReleaseSuccess as the
                            // change-request step set it.
                            if (iResult <= 0)//Release Failed
                            {
                                iReleaseSuccess = 0;
                            }
                            else if (iResult == 1) // Release Success
                            {
                                iReleaseSuccess = 1;
                                BOMUtilities oBOMUtilities = new BOMUtilities(ref oTools);
                                sMessage = string.Empty;

                                // Closes the active workflow stages inside the same transaction.
                                // If closing fails, the whole release is rolled back, and a
                                // fallback message from the database is used when none was
                                // returned.
                                if (iWorkFlowFlag == 1)//Workflow Update
                                {
                                    //Get Work Space info
                                    if (oWFProcess.GetWorkSpaceObj(ref oDsWFData, "BOM", iBOMId, ref sMessage) == Shared.ReturnValues.SUCCESS)
                                    {
                                        if (oDsWFData != null && oDsWFData.Tables.Count > 0 && oDsWFData.Tables[0].Rows.Count > 0)
                                        {
                                            iResult_Trans = oWFProcess.CloseWFActiveStages(ref oDsWFData, "BOM Released.", ref sMessage);
                                            if (iResult_Trans != Shared.ReturnValues.SUCCESS)
                                            {
                                                iReleaseSuccess = 0;
                                                if (sMessage.Trim() == "")
                                                {
                                                    sMessage = oTools.GetMessage(MsgManager.GetMessage("M_7292"), (int)CEnum.Messages.MESSAGES_IN_DB, true);
                                                }
                                            }
                                        }
                                    }
                                }
                            }


                            // Commit path: stamp the revision numbers first, then commit, then do
                            // post-commit work whose failures no longer undo the release.
                            if (iReleaseSuccess == 1)
                            {
                                DataSet oCheckPartsDS = new DataSet();
                                List<string> stringBuilder = new List<string>();
                                int iRetValue = -1;
                                int isSuccessFaliure = 0;
                                int iBOMID = Convert.ToInt32(oDsBOMHdr.Tables[0].Rows[0]["BOM_ID"]);
                                // Selects the released BOM's direct detail rows. Each row gets an
                                // UPDATE that copies the child part's current INT_REV_NO into
                                // ITEM_PART_REV_NO_ON_RELEASE. Rows with HAS_CHILDREN of 1 also go
                                // through UpdatePartRevesion with their CHILD_BOM_ID, which adds
                                // statements to the same list. Example: two direct rows, one of
                                // them with children, give two statements plus whatever that call
                                // adds.
                                DataRow[] drSpec = oDsOutBOMDetailsDs.Tables[0].Select("BOM_ID=" + iBOMID);

                                // Sized to the number of direct rows and passed by ref to
                                // ExecuteSQL.
                                string[] sArrOutputFields = new string[drSpec.Length];
                                foreach (DataRow dr in drSpec)
                                {
                                    int iPartId = Convert.ToInt32(dr["CHILD_PART_ID"]);
                                    int iItemid = Convert.ToInt32(dr["ITEM_ID"]);
                                    stringBuilder.Add("UPDATE BOM_DTL SET ITEM_PART_REV_NO_ON_RELEASE =(SELECT INT_REV_NO FROM PART_MASTER WHERE PART_ID=" + iPartId + ")WHERE CHILD_PART_ID=" + iPartId + " AND ITEM_ID = "+ iItemid);

                                    if (Convert.ToInt32(dr["HAS_CHILDREN"]) == 1)
                                    {
                                        int iChildId = Convert.ToInt32(dr["CHILD_BOM_ID"]);
                                        UpdatePartRevesion(oDsOutBOMDetailsDs, iChildId, dr, ref stringBuilder);
                                    }
                                    isSuccessFaliure++;
                                }

                                iRetValue = oTools.ExecuteSQL(oTools.Native, stringBuilder.ToArray(), ref sArrOutputFields, ref sMessage);
                                // The statements run before the commit; on failure the
                                // transaction is rolled back and the method returns FAIL.
                                if (iRetValue < 0)
                                {
                                    oTransWF.RollBack(ref bBeginTransCalled);
                                    iReleaseSuccess = -1;
                                    MessageBox.Show(sMessage, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    return Shared.ReturnValues.FAIL;
                                }

                                // A failed commit attempts a rollback and returns FAIL, leaving
                                // sBOMStatus empty.
                                iResult_Trans = oTransWF.Commit(ref bBeginTransCalled, ref sDbMessage);
                                if (iResult_Trans != Shared.ReturnValues.SUCCESS)
                                {
                                    oTransWF.RollBack(ref bBeginTransCalled);
                                    iReleaseSuccess = -1;
                                    MessageBox.Show(sDbMessage, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    return Shared.ReturnValues.FAIL;
                                }

                                // Runs only after the commit, so its result decides whether
                                // notifications are recorded but cannot undo the release. The
                                // iMailId it returns is stored with each informed user.
                                iResult = SelectUsers_Mail(iBOMId, ref iMailId, Shared.Enumerators.BOM_Actions.Release, oDSValueLists, sRoutingId, sRoutingSubId, ref sMessage);
                                sBOMStatus = "Released";
                                iReturnValue = Shared.ReturnValues.SUCCESS;

                                // Marks the transaction as settled, so a later exception neither
                                // commits nor rolls back again in the catch block. iReturnValue is
                                // already SUCCESS, so the method still returns SUCCESS after
                                // showing that exception's message.
                                iReleaseSuccess = -1;

                                //RELATE BOM TO TASK
                                Shared.NucleusEnumerators.ReturnCode_Nucleus eReturnCode_NUCLEUS = Shared.NucleusEnumerators.ReturnCode_Nucleus.Failed;
                                string sErrorCodes = string.Empty;
                                Nucleus_GateWay.cWorkBreakdownStructure objWBS = new Nucleus_GateWay.cWorkBreakdownStructure(ref oTools);
                                // The return code of linking the BOM to its task is not read; the
                                // release stands either way.
                                eReturnCode_NUCLEUS = objWBS.UpdateRelatedTaskDetails(iBOMId, Shared.NucleusEnumerators.Nucleus_Objects.BOM, ref sErrorCodes);
                                //END RELATE
                               
                                //Send Mail
                                if (iResult == Shared.ReturnValues.SUCCESS)
                                {
                                    if (oDSValueLists == null || oDSValueLists.Tables.Count == 0)
                                    {
                                        // This exception is caught below after the commit, so the
                                        // caller still receives SUCCESS.
                                        throw new ArgumentNullException("Invalid User List");
                                    }
                                    // Only rows flagged _W_SEARCH_RESULT_SEL=1 are notified.
                                    // ToTable with distinct set to true keeps one row per
                                    // LOGIN_NAME, so a user selected twice is recorded once.
                                    oDSValueLists.Tables[0].DefaultView.RowFilter = "_W_SEARCH_RESULT_SEL=1";
                                    odtError = oDSValueLists.Tables[0].DefaultView.ToTable(true, new string[] { "LOGIN_NAME" });

                                    if (odtError.Rows.Count > 0)
                                    {
                                        sSB = new StringBuilder();

                                        string[] output = null;
                                        string messages = string.Empty;

                                        // Builds one semicolon-separated batch with an INSERT per
                                        // login. Each carries the BOM id, entity type, header
                                        // INT_REV_NO, the login name passed through CompileSQL,
                                        // the purpose and the mail id. The batch runs as a single
                                        // statement, and its result is not read.
                                        foreach (DataRow dr in odtError.Rows)
                                        {
                                            sSB.Append("INSERT INTO OBJECT_INFORMED_USERLIST(OBJECT_ID, OBJECT_TYPE, OBJECT_REV_NO, LOGIN_NAME, PURPOSE, MAIL_ID) VALUES");
                                            sSB.Append("( ");
                                            sSB.Append(oDsBOMHdr.Tables[0].Rows[0]["BOM_ID"].ToString());
                                            sSB.Append(",");
                                            sSB.Append((int)Shared.EntityTypes.BillofMaterial);
                                            sSB.Append(",");
                                            sSB.Append(oDsBOMHdr.Tables[0].Rows[0]["INT_REV_NO"].ToString());
                                            sSB.Append(",N'");
                                            sSB.Append(oTools.CompileSQL(dr["LOGIN_NAME"].ToString()));
                                            sSB.Append("',");
                                            sSB.Append((int)Shared.Enumerators.Notification.ReleaseEffectivity);
                                            sSB.Append(",");
                                            sSB.Append(iMailId);
                                            sSB.Append(" )");
                                            sSB.Append(";");
                                        }
                                        if (sSB.ToString() != string.Empty && sSB.ToString() != null)
                                        {
                                            output = new string[1];
                                        oTools.ExecuteSQL(oTools.Native, new string[] { sSB.ToString() }, ref output, ref messages);
                                        }
                                    }
                                }
                                else MessageBox.Show(MsgManager.GetMessage("M_3553"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else if (iReleaseSuccess == 0)//RollBack Release Failed
                            {
                                //Call RollBack Transaction
                                oTransWF.RollBack(ref bBeginTransCalled);
                                // Clears the flag after the rollback so the catch block cannot act
                                // on the transaction a second time.
                                iReleaseSuccess = -1;
                            }

                            // Shows any message left by ReleaseCN, CloseWFActiveStages or the mail
                            // steps, passed through oTools.GetMessage with W_MESSAGES.
                            if (sMessage != string.Empty)
                                MessageBox.Show(oTools.GetMessage(sMessage, (int)CEnum.Messages.W_MESSAGES, false), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                            #endregion Release BOM

                        }

                    }
                }
            }
            catch (Exception Ex)
            {
                // Exceptions from any step land here: the message is shown, failures while logging
                // are swallowed, and an open transaction is settled according to iReleaseSuccess.
                // A value of 1 means ChangeStatus and the workflow close succeeded but the
                // explicit commit was not reached, so that work is committed here. A value of 0
                // rolls it back.
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", "BOMUtilities", "BOM");
                }
                catch { }
                if (iReleaseSuccess == 1)//Commit Transaction
                {
                    iResult_Trans = oTransWF.Commit(ref bBeginTransCalled, ref sDbMessage);
                    iReleaseSuccess = -1;
                }
                else if (iReleaseSuccess == 0)//RollBack Transaction
                {
                    oTransWF.RollBack(ref bBeginTransCalled);
                    iReleaseSuccess = -1;
                }
            }
            finally
            {
                // Only local references are cleared here; the value returned below is unaffected.
                sRoutingComments = null;
                sRoutingId = null;
                sRoutingSubId = null;
                oDSValueLists = null;
                oDsOutBOMDetailsDs = null;
                sMessage = null;
                oBom = null;
                oWFProcess = null;
                oDsBOMHdr = null;
                oDTReturn = null;
                sPartNo = null;
            }
            // -1 unless the commit path set SUCCESS.
            return iReturnValue;
        }
        #endregion Method ReleaseBOM

        /// <summary>
        /// Opens the custom-property form for the BOM's current workflow stage so mandatory
        /// properties can be filled. It reads RUN_ID, OBJECT_ID and STAGE_ID from the first
        /// workspace row and resolves the workflow team and workflow ids from the run. It then
        /// queries the properties linked to that stage by team and by workflow, and shows the form
        /// in workflow mode when either query returns rows. Database failures throw, and
        /// ReleaseBOM's catch block reports them; no transaction exists at that point.
        /// </summary>
        private void ShowCustomProps(DataSet oDsWFData)
        {
            int iProcessId = -1;
            int iStageID = -1;
            int iWFId = -1;
            int iWFTeamId = -1;
            int iGenokey = -1;
            int iNoOfRecs = -1;
            int iResult = -1;
            int iObjTypeId = -1;
            string[] sQuery = null;
            DataSet oDsValue = new DataSet();
            DataSet oDsSelectDS = new DataSet();
            DataSet odsResult = new DataSet();
            string sMessage = "";
            string sOutMessage = "";

            // Without a positive RUN_ID, iWFId and iWFTeamId stay -1 and the later queries are
            // built with -1.
            int.TryParse(oDsWFData.Tables[0].Rows[0]["RUN_ID"].ToString(), out iProcessId);
            if (iProcessId > 0)
            {

                sQuery = new string[1];
                sQuery[0] = "*,SELECT WR.WF_TEAM_ID,WTM.WF_ID FROM WF_RUN WR JOIN WF_TEAM_MST WTM ON WR.WF_TEAM_ID = WTM.WF_TEAM_ID WHERE WR.RUN_ID = " + iProcessId + "";

                iResult = oTools.GetData((String)oTools.Native, sQuery, ref oDsValue, ref sMessage);
                if (iResult != Shared.ReturnValues.SUCCESS) throw new Exception(sMessage);

                if (oDsValue != null && oDsValue.Tables.Count > 0 && oDsValue.Tables[0].Rows.Count > 0)
                {
                    // Empty values are skipped, so the ids keep -1 instead of the 0 that a failed
                    // TryParse would write.
                    if (oDsValue.Tables[0].Rows[0]["WF_ID"].ToString() != "")
                    {
                        int.TryParse(oDsValue.Tables[0].Rows[0]["WF_ID"].ToString(), out iWFId);
                    }
                    if (oDsValue.Tables[0].Rows[0]["WF_TEAM_ID"].ToString() != "")
                    {
                        int.TryParse(oDsValue.Tables[0].Rows[0]["WF_TEAM_ID"].ToString(), out iWFTeamId);
                    }
                }

            }
            // OBJECT_ID becomes the genealogy key handed to ShowCustomCharValues; it stays -1 when
            // empty.
            if (oDsWFData.Tables[0].Rows[0]["OBJECT_ID"].ToString() != "")
            {
                int.TryParse(oDsWFData.Tables[0].Rows[0]["OBJECT_ID"].ToString(), out iGenokey);
            }

            iObjTypeId = 1;
            // iNoOfRecs carries the form mode CustFormMode.Release into ShowCustomCharValues.
            iNoOfRecs = (int)Shared.Enumerators.CustFormMode.Release;

            if (oDsWFData.Tables[0].Rows[0]["STAGE_ID"].ToString() != "")
            {
                int.TryParse(oDsWFData.Tables[0].Rows[0]["STAGE_ID"].ToString(), out iStageID);
            }

            // Two queries run in one GetData call: the first finds characteristics linked to the
            // stage through the workflow team, the second those linked directly to the workflow.
            // odsResult is then read as tables 0 and 1 in that order.
            sQuery = new string[2];
            sQuery[0] = String.Format(@"*,
                                        SELECT CWL.CHAR_ID,COT.FIELD_NAME,CWL.IS_MANDATORY 
                                        FROM CUSTOM_OBJ_TYPE_CLASS_LINK CTCL 
	                        INNER JOIN	CUSTOM_CLASS_WORKFLOW_LINK CWL ON CWL.O_C_LINK_ID = CTCL.O_C_LINK_ID
	                        INNER JOIN  CUSTOM_CHAR_MSTR CCM ON CWL.CHAR_ID = CCM.CHAR_ID
                            INNER JOIN  CUSTOM_OBJECT_TYPE_CHAR_LINK COT ON CCM.CHAR_ID = COT.CHAR_ID AND COT.OBJECT_TYPE = 8
	                        INNER JOIN  WF_TEAM_MST WTM ON WTM.WF_TEAM_ID = CWL.WF_TEAM_ID
	                        INNER JOIN  WF_STAGE_DET WSD ON WSD.WF_ID = WTM.WF_ID 
			                        WHERE CTCL.OBJ_TYPE_ID = {0} AND WSD.STAGE_ID = {1}  AND CWL.WF_STAGE_ID = {1}
                                        AND CWL.WF_TEAM_ID = {2}", iObjTypeId,iStageID, iWFTeamId);
            sQuery[1] = String.Format(@"*,SELECT CWL.CHAR_ID,COT.FIELD_NAME,CWL.IS_MANDATORY
				                        FROM CUSTOM_OBJ_TYPE_CLASS_LINK CTCL 
	                        INNER JOIN	CUSTOM_CLASS_WORKFLOW_LINK CWL ON CWL.O_C_LINK_ID = CTCL.O_C_LINK_ID
	                        INNER JOIN  CUSTOM_CHAR_MSTR CCM ON CWL.CHAR_ID = CCM.CHAR_ID	
                            INNER JOIN CUSTOM_OBJECT_TYPE_CHAR_LINK COT ON CCM.CHAR_ID = COT.CHAR_ID AND COT.OBJECT_TYPE = 8
	                        INNER JOIN  WF_STAGE_DET WSD ON WSD.WF_ID = CWL.WF_ID
			                        WHERE CTCL.OBJ_TYPE_ID = {0} AND WSD.STAGE_ID = {1} AND CWL.WF_STAGE_ID = {1}
                                        AND CWL.WF_ID = {2}", iObjTypeId, iStageID, iWFId);

            iResult = oTools.GetData(oTools.Native, sQuery, ref odsResult, ref sMessage);
            // A GetData result other than 1 throws with its message.
            if (iResult != 1) throw new Exception(sMessage);
            // The form opens when either the team-linked or the workflow-linked table has rows.
            if (odsResult != null && odsResult.Tables.Count > 0 && (odsResult.Tables[0].Rows.Count > 0 || odsResult.Tables[1].Rows.Count > 0))
            {
                if (iResult == 1)
                {
                    CustomProperties.Custom oCustom = new CustomProperties.Custom(ref oTools);
                    // IsForWorkflow and odsWf are set before ShowCustomCharValues and cleared
                    // after a successful call. On failure the method returns after the warning
                    // without clearing them.
                    oCustom.IsForWorkflow = true;
                    oCustom.odsWf = new DataSet();
                    oCustom.odsWf = odsResult;
                    iResult = oCustom.ShowCustomCharValues(iObjTypeId, iGenokey, iNoOfRecs, 0, ref oDsSelectDS, 1, 1, true, ref sOutMessage, false, false);
                    if (iResult != 1)
                    {
                        MessageBox.Show(MsgManager.GetMessage("M_656") + sOutMessage, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    oCustom.IsForWorkflow = false;
                    oCustom.odsWf = null;
                }
            }
        }

    }
}
