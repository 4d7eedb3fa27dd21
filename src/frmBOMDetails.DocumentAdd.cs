/*
 * Drives the document side of the BOM details form: the document grid's context menu, attaching
 * documents to the loaded part, flushing a document's workflow and filling the two custom-property
 * tabs. Both add menu items go through DocumentAdd, one with the REF relation and one with LINK.
 * DocumentAdd prepares the relation through PartTools, lets the user pick in frmRelateObject,
 * reloads the document grid and, for LINK, may offer to release the part. Most paths need the
 * form's oDsPartDetails to hold a row and txtPartNo.Tag to be non-empty. ShowCustomProperties
 * loads characteristic data and passes it to the two Fill methods, which embed property forms into
 * tab pages.
 */
#region NameSpaces

using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using Utilities;
using WBizLogics;
using Shared;
using Workflow;
using WSecurity;
using Document;
using PartMaster;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Nucleus_GateWay;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Menu;
using CustomProperties;
using DevExpress.Utils;
using System.Runtime.InteropServices;
using RM = BOM.Properties.Resources;
#endregion

namespace BOM
{
    public partial class frmBOMDetails : Form
    {
        #region Functions


        /// <summary>
        /// Flushes the workflow of the first selected document after a chain of guards. The
        /// document must load, must not be checked out, must be in WIP when a status is recorded,
        /// must have a workflow and must not sit in a transmittal. After a Yes on the confirmation
        /// it calls Flush and then deletes the run-stage resource rows kept for that document.
        /// Guard failures are shown and end the method; exceptions are only written to the error
        /// log, with no message to the user.
        /// </summary>
        private void FlushDocWorkflow()
        {
            int iReturn = -1;
            int iRetVal = 0; //For Document Type
            int iValidStatus = -1;
            string sErr = string.Empty;
            string[] sSqlStatement = new string[1];
            string[] sErrRet = new string[1];
            Document.DocumentTools oTools_Cls = new Document.DocumentTools(ref oTools);
            Workflow.cWorkFlow oWorkFlow = new Workflow.cWorkFlow(ref oTools);

            DataSet oDsDocInfo = new DataSet();
            bool bHaveWorkFlow = false;
            int iStatus = -1;

            try
            {
                #region Right to do

                // Only the first selected row is used, so with several rows selected the others
                // are ignored; with none selected the method returns quietly.
                int[] a_iIndex = (gdcDoc.FocusedView as ColumnView).GetSelectedRows();

                if (a_iIndex == null || a_iIndex.Length == 0)
                    return;

                // int.TryParse leaves iRetVal at 0 when IDOC_ID is empty or not numeric, so the
                // lookup below then runs for document 0.
                int.TryParse((gdcDoc.FocusedView as ColumnView).GetDataRow(a_iIndex[0])["IDOC_ID"].ToString(), out iRetVal);

                iReturn = oTools_Cls.Get_DocumentDetails(iRetVal, ref oDsDocInfo, ref sErr);
                if (iReturn != (int)CEnum.ReturnCodes.NORMAL_RETURN)
                {
                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (oDsDocInfo == null || oDsDocInfo.Tables.Count == 0 || oDsDocInfo.Tables[0].Rows.Count == 0)
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_5976"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // A non-blank COUT_BY means the document is held checked out, which blocks the
                // flush.
                if (!oDsDocInfo.Tables[0].Rows[0]["COUT_BY"].ToString().Trim().Equals(""))
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_836"), 713003, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // When DOC_STATUS is empty the status check is skipped and the flush can go on;
                // only a filled status other than WIP is refused.
                if (oDsDocInfo.Tables[0].Rows[0]["DOC_STATUS"].ToString() != string.Empty)
                {
                    int.TryParse(oDsDocInfo.Tables[0].Rows[0]["DOC_STATUS"].ToString(), out iValidStatus);
                    if (iValidStatus != (int)Enumerators.Document_Status.WIP)
                    {
                        MessageBox.Show(oTools.GetMessage("Document is not in Work In Progress status,not possible to flush the workflow.", 713004, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                // HasWorkFlow reports through bHaveWorkFlow; iStatus is filled but not read
                // afterwards in this method.
                iReturn = oWorkFlow.HasWorkFlow(iRetVal, Enumerators.Workflow_Obj_Type.DOC.ToString(), ref bHaveWorkFlow, ref iStatus, ref sErr);
                if (iReturn != (int)CEnum.ReturnCodes.NORMAL_RETURN)
                {
                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (bHaveWorkFlow == false)
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2199"), 713006, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The return code is read inversely here: NORMAL_RETURN means the document was
                // found in a transmittal, which blocks the flush. EXCEPTION ends silently, and any
                // other code lets the flush continue.
                iReturn = oTools_Cls.CheckDocumetInTransmittal(iRetVal, ref sErr);
                if (iReturn == (int)CEnum.ReturnCodes.NORMAL_RETURN)
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_493"), 713006, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else if (iReturn == (int)CEnum.ReturnCodes.EXCEPTION)
                {
                    return;
                }
                #endregion

                #region yes-no

                // Button2 makes No the default, so pressing Enter cancels the flush.
                if (MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_244"), 713007, false),
                    oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    return;

                #endregion

                #region Flush

                // Flush gets the same document id and object type string as HasWorkFlow, so both
                // calls address the same workflow.
                iReturn = oWorkFlow.Flush(iRetVal, Enumerators.Workflow_Obj_Type.DOC.ToString(), ref sErr, false);

                if (iReturn != (int)CEnum.ReturnCodes.NORMAL_RETURN)
                {
                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                #endregion

                #region Delete Resource List PRES

                if (iReturn == (int)CEnum.ReturnCodes.NORMAL_RETURN)
                {
                    // The id is an int and the type is the enum name, so for document 42 the
                    // statement ends with OBJECT_ID=42 AND OBJECT_TYPE='DOC'. These rows are
                    // removed only after Flush returned NORMAL_RETURN.
                    sSqlStatement[0] = "DELETE FROM WF_RUN_STAGE_RES_LIST_PRES WHERE " +
                                       "OBJECT_ID=" + iRetVal + " AND OBJECT_TYPE='" + Enumerators.Workflow_Obj_Type.DOC + "'";

                    iReturn = oTools.ExecuteSQL(oTools.Native, sSqlStatement, ref sErrRet, ref sErr);

                    // Only EXCEPTION is turned into a thrown exception; it reaches the catch below
                    // and is logged, while the flush itself has already been done.
                    if (iReturn == (int)CEnum.ReturnCodes.EXCEPTION)
                        throw new Exception(sErr);
                }

                #endregion
            }
            catch (Exception exp)
            {
                // Logging sits in its own empty catch so a failing logger cannot escape the
                // handler.
                try { oTools.ErrorLog(exp.ToString(), exp.Message, "DocumentView", Name, Shared.Language.Application.BOM.ToString()); }
                catch { }
            }
            finally
            {
                oTools_Cls = null;
                oTools_Cls = null;
                oWorkFlow = null;
                oDsDocInfo = null;
            }
        }

        /// <summary>
        /// Adds a referred (REF) document to the loaded part. It needs a loaded part row and a part
        /// id in txtPartNo.Tag; otherwise a message is shown and nothing else happens.
        /// </summary>
        private void cmnuiaddReferred_Click(object sender, EventArgs e)
        {
            string sErr = string.Empty;
            DataSet oDsPartInfo = new DataSet();
            try
            {
                if (oDsPartDetails != null && oDsPartDetails.Tables.Count > 0 && oDsPartDetails.Tables[0].Rows.Count > 0 &&
                    txtPartNo.Tag != null && txtPartNo.Tag.ToString() != string.Empty)
                {
                    DocumentAdd(oDsPartDetails, Enumerators.Part_Obj_Relation.REF);
                }
                else
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_5983"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception exp)
            {
                // Exceptions here are both shown and logged, unlike FlushDocWorkflow, which only
                // logs.
                MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try { oTools.ErrorLog(exp.ToString(), exp.Message, "cmnuiadd_Click", Name, Shared.Language.Application.BOM.ToString()); }
                catch { }
            }
            finally
            {
                oDsPartInfo = null;
            }
        }

        /// <summary>
        /// Same guard and handling as the referred item but with the LINK relation, which in
        /// DocumentAdd can also lead to the part release prompt.
        /// </summary>
        private void cmnuiaddLinked_Click(object sender, EventArgs e)
        {
            DataSet oDsPartInfo = new DataSet();
            try
            {
                if (oDsPartDetails != null && oDsPartDetails.Tables.Count > 0 && oDsPartDetails.Tables[0].Rows.Count > 0 &&
                    txtPartNo.Tag != null && txtPartNo.Tag.ToString() != string.Empty)
                {
                    DocumentAdd(oDsPartDetails, Enumerators.Part_Obj_Relation.LINK);
                }
                else
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_5983"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try { oTools.ErrorLog(exp.ToString(), exp.Message, "cmnuiadd_Click", Name, Shared.Language.Application.BOM.ToString()); }
                catch { }
            }
            finally
            {
                oDsPartInfo = null;
            }
        }

        /// <summary>
        /// Sets the enabled state of the document context menu items each time the menu opens. It
        /// works from whether a part is loaded, how many grid rows are selected, whether the
        /// focused cell has a value, and the part's design-driven flag and status. Every branch
        /// keeps the same part rules: the linked add needs a design-driven part, a REVISED part
        /// allows neither add item, and a DEPRECATED part allows no linked add.
        /// </summary>
        private void cmnuDocuments_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            int iIsDesignDriven = -1;
            int iLinkType = -1;
            int[] iRow = null;
            int iStatus = -1;

            GridView oFocusedGridView = null;
            try
            {
                // With no loaded part every item is disabled, including both add items, and the
                // method returns before reading any part fields.
                if (txtPartNo.Tag == null || txtPartNo.Tag.ToString() == string.Empty || oDsPartDetails == null ||
                    oDsPartDetails.Tables.Count == 0 || oDsPartDetails.Tables[0].Rows.Count == 0)
                {
                    cmnuishowDetails.Enabled = false;
                    cmnuiaddLinked.Enabled = false;
                    cmnuiaddReferred.Enabled = false;
                    cmnuiAttachments.Enabled = false;
                    cmnuimarkups.Enabled = false;
                    cmnuicommentFiles.Enabled = false;
                    cmnuiclientComments.Enabled = false;
                    cmnuisquadCheckComment.Enabled = false;
                    cmnuispecterFiles.Enabled = false;
                    cmnuidetach.Enabled = false;
                    cmnuidelete.Enabled = false;
                    cmnuicheckOut.Enabled = false;
                    cmnuicheckIn.Enabled = false;
                    cmnuireplace.Enabled = false;
                    cmnuicopyOut.Enabled = false;
                    cmnuiview.Enabled = false;
                    cmnuireviseForMinorChanges.Enabled = false;
                    cmnuireviseForMajorChanges.Enabled = false;
                    cmnuiassignWorkflow.Enabled = false;
                    cmnuishowWorkflow.Enabled = false;
                    cmnuiflushWorkflow.Enabled = false;
                    cmnuiupdateDocumentDetails.Enabled = false;
                    tsmOpenWith.Enabled = false;
                    return;
                }
                // A focused view that is not a GridView leaves oFocusedGridView null; the
                // exception on the next line is caught and logged, and the items keep their
                // previous state.
                oFocusedGridView = gdcDoc.FocusedView as GridView;
                iRow = (oFocusedGridView as ColumnView).GetSelectedRows();

                // Unparsable values become 0, which is then compared against the enum values
                // below.
                int.TryParse(oDsPartDetails.Tables[0].Rows[0]["IS_DESIGN_DRIVEN"].ToString(), out iIsDesignDriven);
                int.TryParse(oDsPartDetails.Tables[0].Rows[0]["PART_STATUS"].ToString(), out iStatus);

                // With no row selected, REVISED turns off both add items below, while DEPRECATED or
                // a part that is not design-driven turns off only the linked one.
                if (iRow.Length == 0)
                {
                    // Nothing is selected, so only the two add items start enabled; the row-bound
                    // items have no target.
                    cmnuishowDetails.Enabled = false;
                    cmnuiaddReferred.Enabled = true;
                    cmnuiaddLinked.Enabled = true;
                    cmnuiAttachments.Enabled = false;
                    cmnuimarkups.Enabled = false;
                    cmnuicommentFiles.Enabled = false;
                    cmnuiclientComments.Enabled = false;
                    cmnuisquadCheckComment.Enabled = false;
                    cmnuispecterFiles.Enabled = false;
                    cmnuidetach.Enabled = false;
                    cmnuidelete.Enabled = false;
                    cmnuicheckOut.Enabled = false;
                    cmnuicheckIn.Enabled = false;
                    cmnuireplace.Enabled = false;
                    cmnuicopyOut.Enabled = false;
                    cmnuiview.Enabled = false;
                    cmnuireviseForMinorChanges.Enabled = false;
                    cmnuireviseForMajorChanges.Enabled = false;
                    cmnuiassignWorkflow.Enabled = false;
                    cmnuishowWorkflow.Enabled = false;
                    cmnuiflushWorkflow.Enabled = false;
                    cmnuiupdateDocumentDetails.Enabled = false;
                    tsmOpenWith.Enabled = false;
                    if (iIsDesignDriven != (int)Enumerators.Design_Driven_Part.YES)
                    {
                        cmnuiaddLinked.Enabled = false;
                    }
                    if (iStatus == (int)Enumerators.Part_Status.REVISED)
                    {
                        cmnuiaddReferred.Enabled = false;
                        cmnuiaddLinked.Enabled = false;
                    }
                    if (iStatus == (int)Enumerators.Part_Status.DEPRECATED)
                    {
                        cmnuiaddLinked.Enabled = false;
                    }
                }
                else if (iRow.Length == 1 && oFocusedGridView.FocusedValue != null)
                {
                    // Open With is enabled only when CheckRightForOpenWith returns NORMAL_RETURN
                    // for the selected document. Any exception in this block is swallowed, and
                    // tsmOpenWith then keeps its previous state.
                    int iIDOC_ID = 0;
                    try
                    {
                        int.TryParse((gdcDoc.FocusedView as ColumnView).GetDataRow(iRow[0])["IDOC_ID"].ToString(), out iIDOC_ID);
                        Document.DocumentTools oDocTools = new Document.DocumentTools(ref oTools);
                        if (oDocTools.CheckRightForOpenWith(iIDOC_ID, -1, -1, ref sErr) == (int)CEnum.ReturnCodes.NORMAL_RETURN)
                        {
                            tsmOpenWith.Enabled = true;
                        }
                        else
                            tsmOpenWith.Enabled = false;
                    }
                    catch
                    {
                    }
                    // One row with a focused value: every item is enabled, and then the same part
                    // rules narrow the two add items.
                    cmnuishowDetails.Enabled = true;
                    cmnuiaddReferred.Enabled = true;
                    cmnuiaddLinked.Enabled = true;
                    cmnuiAttachments.Enabled = true;
                    cmnuimarkups.Enabled = true;
                    cmnuicommentFiles.Enabled = true;
                    cmnuiclientComments.Enabled = true;
                    cmnuisquadCheckComment.Enabled = true;
                    cmnuispecterFiles.Enabled = true;
                    cmnuidetach.Enabled = true;
                    cmnuidelete.Enabled = true;
                    cmnuicheckOut.Enabled = true;
                    cmnuicheckIn.Enabled = true;
                    cmnuireplace.Enabled = true;
                    cmnuicopyOut.Enabled = true;
                    cmnuiview.Enabled = true;
                    cmnuireviseForMinorChanges.Enabled = true;
                    cmnuireviseForMajorChanges.Enabled = true;
                    cmnuiassignWorkflow.Enabled = true;
                    cmnuishowWorkflow.Enabled = true;
                    cmnuiflushWorkflow.Enabled = true;
                    cmnuiupdateDocumentDetails.Enabled = true;

                    if (iIsDesignDriven != (int)Enumerators.Design_Driven_Part.YES)
                    {
                        cmnuiaddLinked.Enabled = false;
                    }
                    if (iStatus == (int)Enumerators.Part_Status.REVISED)
                    {
                        cmnuiaddReferred.Enabled = false;
                        cmnuiaddLinked.Enabled = false;
                    }

                    if (iStatus == (int)Enumerators.Part_Status.DEPRECATED)
                    {
                        cmnuiaddLinked.Enabled = false;
                    }
                }
                else if (iRow.Length > 1 && oFocusedGridView.FocusedValue != null)
                {
                    // Several rows: of the row-bound items only comment files, specter files,
                    // detach, check out, check in, copy out and update details stay enabled. The
                    // two add items are not set in this branch, so they keep their state from the
                    // previous opening except where the rules below turn them off.
                    cmnuishowDetails.Enabled = false;
                    cmnuiAttachments.Enabled = false;
                    cmnuimarkups.Enabled = false;
                    cmnuicommentFiles.Enabled = true;
                    cmnuiclientComments.Enabled = false;
                    cmnuisquadCheckComment.Enabled = false;
                    cmnuispecterFiles.Enabled = true;
                    cmnuidetach.Enabled = true;
                    cmnuidelete.Enabled = false;
                    cmnuicheckOut.Enabled = true;
                    cmnuicheckIn.Enabled = true;
                    cmnuireplace.Enabled = false;
                    cmnuicopyOut.Enabled = true;
                    cmnuiview.Enabled = false;
                    cmnuireviseForMinorChanges.Enabled = false;
                    cmnuireviseForMajorChanges.Enabled = false;
                    cmnuiassignWorkflow.Enabled = false;
                    cmnuishowWorkflow.Enabled = false;
                    cmnuiflushWorkflow.Enabled = false;
                    cmnuiupdateDocumentDetails.Enabled = true;
                    tsmOpenWith.Enabled = false;
                    if (iIsDesignDriven != (int)Enumerators.Design_Driven_Part.YES)
                    {
                        cmnuiaddLinked.Enabled = false;
                    }
                    if (iStatus == (int)Enumerators.Part_Status.REVISED)
                    {
                        cmnuiaddReferred.Enabled = false;
                        cmnuiaddLinked.Enabled = false;
                    }
                    if (iStatus == (int)Enumerators.Part_Status.DEPRECATED)
                    {
                        cmnuiaddLinked.Enabled = false;
                    }

                }
                // This runs after the chain above and covers the case it skips: rows are selected
                // but the focused cell has no value. Both earlier row branches require a non-null
                // FocusedValue, so in this case this block alone decides the items.
                if (iRow.Length != 0 && oFocusedGridView.FocusedValue == null)
                {
                    cmnuishowDetails.Enabled = false;
                    cmnuiAttachments.Enabled = false;
                    cmnuimarkups.Enabled = false;
                    cmnuicommentFiles.Enabled = false;
                    cmnuiclientComments.Enabled = false;
                    cmnuisquadCheckComment.Enabled = false;
                    cmnuispecterFiles.Enabled = false;
                    cmnuidetach.Enabled = false;
                    cmnuidelete.Enabled = false;
                    cmnuicheckOut.Enabled = false;
                    cmnuicheckIn.Enabled = false;
                    cmnuireplace.Enabled = false;
                    cmnuicopyOut.Enabled = false;
                    cmnuiview.Enabled = false;
                    cmnuireviseForMinorChanges.Enabled = false;
                    cmnuireviseForMajorChanges.Enabled = false;
                    cmnuiassignWorkflow.Enabled = false;
                    cmnuishowWorkflow.Enabled = false;
                    cmnuiflushWorkflow.Enabled = false;
                    cmnuiupdateDocumentDetails.Enabled = false;
                    tsmOpenWith.Enabled = false;
                    // The first selected row's LINK_TYPE decides which single add item is offered.
                    // Example: a LINK row on a design-driven part enables only the linked add. A
                    // REF row, or any row of a part that is not design-driven, enables only the
                    // referred add. REVISED and DEPRECATED then apply as in the other branches.
                    int.TryParse((gdcDoc.FocusedView as ColumnView).GetDataRow(iRow[0])["LINK_TYPE"].ToString(), out iLinkType);
                    if (iLinkType == (int)Enumerators.Part_Obj_Relation.LINK && iIsDesignDriven == (int)Enumerators.Design_Driven_Part.YES)
                    {
                        cmnuiaddLinked.Enabled = true;
                        cmnuiaddReferred.Enabled = false;
                    }
                    else
                    {
                        cmnuiaddLinked.Enabled = false;
                        cmnuiaddReferred.Enabled = true;
                    }
                    if (iStatus == (int)Enumerators.Part_Status.REVISED)
                    {
                        cmnuiaddReferred.Enabled = false;
                        cmnuiaddLinked.Enabled = false;
                    }

                    if (iStatus == (int)Enumerators.Part_Status.DEPRECATED)
                    {
                        cmnuiaddLinked.Enabled = false;
                    }
                }
            }
            catch (Exception exp)
            {
                // Errors are only logged; the menu still opens with whatever states were already
                // set.
                try { oTools.ErrorLog(exp.ToString(), exp.Message, "cmnuDocuments_Opening", Name, Shared.Language.Application.BOM.ToString()); }
                catch { }
            }
        }

        /// <summary>
        /// Attaches a document to the part in oDsPartDetails with the given relation.
        /// PartTools.DocumentAdd runs first and returns the part and revision numbers and a
        /// counter. The part details are then reloaded and frmRelateObject is shown modally. On OK
        /// with a created object the document grid is refreshed, and for LINK the release check
        /// follows.
        /// </summary>
        private void DocumentAdd(DataSet oDsPartDetails, Enumerators.Part_Obj_Relation oPart_Obj_Relation)
        {
            int iReturn = -1;
            int iPartId = -1;
            int iGenKey = -1;
            int iPartStatus = -1;
            int iIDesignDriven = -1;

            string sPartNumber = string.Empty;
            string sRevisionNumber = string.Empty;

            PartMaster.PartTools oPartTools = new PartMaster.PartTools(ref oTools);
            DataSet oDsObjectInfo = new DataSet();
            int iCounter = 0;
            try
            {
                if (oDsPartDetails == null || oDsPartDetails.Tables.Count == 0 || oDsPartDetails.Tables[0].Rows.Count == 0)
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_5983"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    iReturn = (int)CEnum.ReturnCodes.EXCEPTION;
                    return;
                }
                // These fields are read before the details are reloaded below, so the iPartStatus
                // passed to the release check is the status from before the add.
                int.TryParse(oDsPartDetails.Tables[0].Rows[0]["GENO_KEY"].ToString(), out iGenKey);
                int.TryParse(oDsPartDetails.Tables[0].Rows[0]["PART_ID"].ToString(), out iPartId);
                int.TryParse(oDsPartDetails.Tables[0].Rows[0]["PART_STATUS"].ToString(), out iPartStatus);
                int.TryParse(oDsPartDetails.Tables[0].Rows[0]["IS_DESIGN_DRIVEN"].ToString(), out iIDesignDriven);
                // sErr is a form-level field shared with the other methods here; it carries the
                // error text back for the message.
                iReturn = oPartTools.DocumentAdd(oDsPartDetails, oPart_Obj_Relation, ref iCounter, ref sPartNumber, ref sRevisionNumber, ref sErr);
                if (iReturn != (int)CEnum.ReturnCodes.NORMAL_RETURN)
                {
                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else
                {
                    CPartMaster Part = new CPartMaster();
                    // The reload fills the parameter oDsPartDetails, which is then given to the
                    // dialog as oDsPartInfo; a failed reload stops the add with the part message.
                    if (Part.GetPartDetails(iPartId, ref oDsPartDetails, ref sErr) != CEnum.ReturnCodes.NORMAL_RETURN)
                    {
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_5983"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    frmRelateObject frm = new frmRelateObject(ref oTools, iPartId, sPartNumber, sRevisionNumber, oPart_Obj_Relation, ref oDsObjectInfo);
                    frm.StartPosition = FormStartPosition.CenterScreen;


                    // Only a counter of exactly 1 sets IDocNumberEQLToPartNoGenoCode; any other
                    // value leaves the dialog's own default.
                    if (iCounter == 1)
                    {
                        frm.IDocNumberEQLToPartNoGenoCode = 1;
                    }
                    // The dialog is given no genealogy: iDocGen is -1 and the genealogy string is
                    // empty.
                    frm.iDocGen = -1;
                    frm.sDocGenealogyString = "";
                    frm.oDsPartInfo = oDsPartDetails;
                    // Cancelling the dialog, or any result other than OK, ends the method without
                    // refreshing the grid.
                    frm.ShowDialog();
                    if (frm.DialogResult != DialogResult.OK)
                        return;
                    // An iObjID of 0 is treated as nothing created, so neither the refresh nor the
                    // release check runs.
                    if (frm.iObjID.ToString() != "0")
                    {
                        GetPartDocumentDetails();

                        // The relation is compared by its upper-cased enum name, so only
                        // Part_Obj_Relation.LINK leads to the release check and REF never does.
                        if (oPart_Obj_Relation.ToString().ToUpper() == "LINK")
                        {
                            ReleasePartOnReleasedDocAdd(iPartId, iPartStatus);
                        }
                    }
                    return;
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try { oTools.ErrorLog(exp.ToString(), exp.Message, "cmnuiadd_Click", Name, Shared.Language.Application.BOM.ToString()); }
                catch { }
            }
            finally
            {
                oPartTools = null;
            }
        }

        /// <summary>
        /// Offers to release the part after a LINK document was added. It goes on only when the
        /// part has no linked document still in WIP and CONFIG_PART.REL_PART_ON_DOC_REL is 1. It
        /// then asks the user, checks MANAGERELEASE rights and runs the release validation. If
        /// validation allows, it collects a mandatory comment and changes the part status to
        /// released. A step that does not pass ends the method quietly or with a message;
        /// exceptions are shown and logged.
        /// </summary>
        private void ReleasePartOnReleasedDocAdd(int iPartId, int iPartStatus)
        {
            CEnum.ReturnCodes iReturn = CEnum.ReturnCodes.EXCEPTION;
            CPartMaster oCPartMaster = new CPartMaster();
            Utilities.DocumentTools oTools_Cls = new Utilities.DocumentTools();

            bool bShowMsgOnRelease = false;
            bool bWarnSub = false;
            string sValidateErr = string.Empty;

            string[] sAryQry = new string[1];
            string[] sAryErr = new string[1];

            DataSet oDsDocLinkCheck = new DataSet();
            DataSet oDsCheck = new DataSet();
            try
            {
                // Counts the PART_DOCUMENTS rows joined to DOC_INFO for this part whose document
                // status is WIP. The part id and the status value are integers concatenated into
                // the statement.
                sAryQry[0] = " *,Select COUNT(PD.PART_ID) AS C_PART FROM PART_DOCUMENTS PD,DOC_INFO DI " +
                             " WHERE PD.IDOC_ID=DI.IDOC_ID AND PART_ID=" + iPartId + " AND DOC_STATUS =" + (int)Enumerators.Document_Status.WIP;

                // The return code is not checked; an empty or missing result simply skips the
                // whole release path.
                iReturn = CAccessGateway.GetData(sAryQry, ref oDsDocLinkCheck, ref sErr);

                if (oDsDocLinkCheck != null && oDsDocLinkCheck.Tables.Count > 0 && oDsDocLinkCheck.Tables[0].Rows.Count > 0)
                {
                    // Example: with one WIP document still linked C_PART is 1 and nothing happens;
                    // only 0 leads on. Convert.ToInt32 throws on a non-numeric value, which lands
                    // in the catch.
                    if (Convert.ToInt32(oDsDocLinkCheck.Tables[0].Rows[0]["C_PART"].ToString()) == 0)
                    {
                        sAryErr[0] = "*,Select REL_PART_ON_DOC_REL"+ 
                                   "  from CONFIG_PART ";

                        // The release path continues only when the first CONFIG_PART row has
                        // REL_PART_ON_DOC_REL equal to 1.
                        iReturn = CAccessGateway.GetData(sAryErr, ref oDsCheck, ref sErr);
                        if (oDsCheck != null && oDsCheck.Tables.Count > 0 && oDsCheck.Tables[0].Rows.Count > 0 && Convert.ToInt32(oDsCheck.Tables[0].Rows[0]["REL_PART_ON_DOC_REL"].ToString()) == 1)
                        {
                            if (MessageBox.Show(WMsg.MsgManager.GetMessage("M_140"),
                            oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                #region Security Check

                                CSecurity oCSecurity = new CSecurity(ref oTools);

                                // A failed MANAGERELEASE check shows the reason from sErr and
                                // stops before any validation.
                                if (!oCSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.PARTMASTER, iPartId, oTools.LoginName,
                                    CSecurity.SecurityAccess.MANAGERELEASE, ref sErr))
                                {
                                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }

                                #endregion Security Check
                                // ShowMessageOnPartRelease reads the form's oDsPartDetails field.
                                // A return other than NORMAL_RETURN, or bShowMsgOnRelease being
                                // false, ends the method without releasing.
                                if (oTools_Cls.ShowMessageOnPartRelease(oDsPartDetails, ref bShowMsgOnRelease, ref sErr) == (int)CEnum.ReturnCodes.NORMAL_RETURN)
                                {
                                    if (!bShowMsgOnRelease)
                                    {
                                        return;
                                    }
                                    if (bShowMsgOnRelease)
                                    {
                                        DataSet oDsTemp = new DataSet();
                                        // Validate sets bWarnSub and may fill oDsTemp with rows
                                        // and sValidateErr with text. Its own return value is not
                                        // read, so these output values alone decide the next step.
                                        oCPartMaster.Validate(iPartId, ref bWarnSub, Enumerators.Part_Actions.RELEASE, ref oDsTemp, ref oTools, ref sValidateErr);

                                        // When bWarnSub is false the release is not done. If
                                        // oDsTemp holds rows the user may open them in a grid;
                                        // otherwise the plain validation text is shown.
                                        if (!bWarnSub)
                                        {
                                            if (oDsTemp != null && oDsTemp.Tables.Count > 0 && oDsTemp.Tables[0].Rows.Count > 0)
                                            {
                                                if (MessageBox.Show(this, oTools.GetMessage(WMsg.MsgManager.GetMessage("M_7692"), 2300165, true),
                                                    oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                                {
                                                    // frmHelpGrid receives the validation text, the
                                                    // result rows and PART_ID as the key column.
                                                    frmHelpGrid frm = new frmHelpGrid(sValidateErr, oDsTemp, "PART_ID");
                                                    frm.ShowDialog();
                                                }
                                            }
                                            else
                                            {
                                                MessageBox.Show(sValidateErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            }
                                        }
                                        else
                                        {
                                            Utilities.PartTools Part_Cls = new Utilities.PartTools(ref oTools);

                                            string sComment = string.Empty;

                                            // When bWarnSub is true the release goes ahead, and it
                                            // needs a comment entered here.
                                            frmInputBox frm = new frmInputBox(ref oTools, true);
                                            frm.lblPrompt.Text = "Comment on Release";
                                            frm.Text = "Add Comments.";
                                            frm.StartPosition = FormStartPosition.CenterScreen;
                                            frm.ShowDialog();

                                            // An empty or null comment cancels the release with a
                                            // message.
                                            if (frm.PropInputText != string.Empty && frm.PropInputText != null)
                                            {
                                                // The text goes through oTools.CompileSQL first. If
                                                // the result is non-empty, " (Released comments)" is
                                                // appended; for text left unchanged, "checked"
                                                // becomes "checked (Released comments)".
                                                sComment = oTools.CompileSQL((string)frm.PropInputText);
                                                if (sComment != string.Empty) sComment += " (Released comments)";
                                            }
                                            else
                                            {
                                                MessageBox.Show(WMsg.MsgManager.GetMessage("M_5440"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                return;
                                            }

                                            Cursor.Current = Cursors.WaitCursor;
                                            // iPartStatus is passed by ref and may be updated by
                                            // ChangeStatusPart. Only an EXCEPTION return is raised
                                            // as an error; other codes pass without a message.
                                            iReturn = Part_Cls.ChangeStatusPart(iPartId, ref iPartStatus, Enumerators.Part_Actions.RELEASE, ref sComment, ref sErr);

                                            if ((int)iReturn == (int)CEnum.ReturnCodes.EXCEPTION)
                                            {
                                                throw new Exception(sErr);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try { oTools.ErrorLog(exp.ToString(), exp.Message, "cmnuiadd_Click", Name, Shared.Language.Application.BOM.ToString()); }
                catch { }
            }
        }

        /// <summary>
        /// Loads the custom characteristic values of the part and of the current BOM item and shows
        /// them in their two tabs. The part data uses the genealogy tree's Tag and the part id in
        /// txtPartNo.Tag. The item data depends on eAction: a new item uses the item genealogy key
        /// alone, and otherwise the ITEM_ID of the matching BOM row is used.
        /// </summary>
        private void ShowCustomProperties()
        {
            CustomProperties.Custom oCustom = new CustomProperties.Custom(ref oTools);
            // oDsCharacters is replaced first, so the part tab never shows characteristics left
            // from an earlier part.
            oDsCharacters = new DataSet();//clear the old data
            int iBOMItemId = -1;

            try
            {
                // Both tags must hold values; otherwise the part tab is still built, with the
                // empty dataset and object id -1. Convert.ToInt32 throws on non-numeric tags, and
                // the catch then shows and logs the error.
                if (((Control)xtlGenealogy).Tag != null && ((Control)xtlGenealogy).Tag.ToString() != string.Empty && txtPartNo.Tag != null && txtPartNo.Tag.ToString() != string.Empty)
                {
                    //Partmaster part,dlg part,Custom_Cls try to get the data
                    oCustom.OpenShowDialogue = false;
                    oCustom.ShowCustomCharValues(Convert.ToInt32(((Control)xtlGenealogy).Tag), Convert.ToInt32(txtPartNo.Tag), (int)Enumerators.Objects.PartMaster,
                        0, ref oDsCharacters, 0, 0, false, ref sErr, false, false);
                    FillCustomProperty(Convert.ToInt32(((Control)xtlGenealogy).Tag), -1, oDsCharacters);
                    // iCoustomTabLoad is set to 1 on both paths once the part tab has been filled.
                    iCoustomTabLoad = 1;
                }
                else
                {
                    FillCustomProperty(-1, -1, oDsCharacters);
                    iCoustomTabLoad = 1;
                }

                oCustom.OpenShowDialogue = false;
                oDsItemCustChara = new DataSet();

                // A new item has no id yet, so its values are requested with -1 as the item id.
                if (eAction == CEnum.Action.NEW)
                {
                    oCustom.ShowCustomCharValues(iItemGenoKey, -1, (int)Enumerators.Objects.BomItems, 0, ref oDsItemCustChara, 0, 0,
                             false, ref sErr, false, false);
                    FillItemCustomProperty(-1, -1, oDsItemCustChara);
                }
                else
                {
                    // Finds the current item in the BOM tree's data by ITEM_NO_DESC. Single quotes
                    // are doubled because the text sits inside a quoted DataTable.Select filter,
                    // so O'Ring is matched as 'O''Ring'. With no match the item tab is left as it
                    // was.
                    DataRow[] oRow = (xtlBOM.DataSource as DataView).ToTable().Select("ITEM_NO_DESC='" + txtItemNumber.Text.Replace("'", "''") + "'");
                    if (oRow.Length != 0)
                    {
                        int.TryParse(oRow[0]["ITEM_ID"].ToString(), out iBOMItemId);
                        if (iBOMItemId != -1)
                        {
                            // Values are fetched with the ItemValues object type, while
                            // FillItemCustomProperty sets BomItems on the embedded form.
                            oCustom.ShowCustomCharValues(iItemGenoKey, iBOMItemId, (int)Enumerators.Objects.ItemValues, 0, ref oDsItemCustChara, 0, 0,
                                false, ref sErr, false, false);
                            FillItemCustomProperty(iBOMItemId, -1, oDsItemCustChara);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try { oTools.ErrorLog(exp.ToString(), exp.Message, "ShowCustomProperties", Name, Shared.Language.Application.BOM.ToString()); }
                catch { }
            }
            finally
            {
                oCustom = null;
            }
        }

        /// <summary>
        /// custom properties for boms
        /// </summary>
        /// <param name="iBOMItemId">Selected bom item id</param>
        /// <param name="oDsChars">Customm chars</param>
        private void FillItemCustomProperty(int iBOMItemId, int iRevNo, DataSet oDsChars)
        {
            // A new property form is created on every call and added to the tab page, and
            // BringToFront puts it above any earlier one in that tab. Both callers here pass -1 as
            // iRevNo, so RevisionNumber keeps the form's default.
            oFrmItemCustom = new frmCUstomCharValues(ref oTools);

            //if no rev number then it is WIP else it is user defined revision
            if (iRevNo >= 0)
                oFrmItemCustom.RevisionNumber = iRevNo;
            // TopLevel must be false before Parent is set, because WinForms refuses to add a
            // top-level form to a control.
            oFrmItemCustom.TopLevel = false;
            oFrmItemCustom.FormBorderStyle = FormBorderStyle.None;
            oFrmItemCustom.Parent = tpItemCustomProperties;
            oFrmItemCustom.ObjectId = iBOMItemId;
            oFrmItemCustom.ObjectType = (int)Enumerators.Objects.BomItems;
            // The item tab is editable except when the form is in VIEW mode.
            if (eAction == CEnum.Action.VIEW)
                oFrmItemCustom.IsUpdatable = 0; //for save
            else
                oFrmItemCustom.IsUpdatable = 1; //for save

            oFrmItemCustom.IsFromDocDetails = 1;

            oFrmItemCustom.Datasourse = oDsChars;
            oFrmItemCustom.Dock = DockStyle.Fill;
            oFrmItemCustom.BringToFront();
            oFrmItemCustom.Show();
        }

        /// <summary>
        /// Builds the part's property form the same way as the item form, but in tpCustomProperties
        /// with the PartMaster object type and always read-only. The caller passes the genealogy
        /// key from the tree's Tag, or -1 when none is set.
        /// </summary>
        private void FillCustomProperty(int ipartGenokey, int iRevNo, DataSet oDsChars)
        {
            oFrmCustom = new frmCUstomCharValues(ref oTools);

            //if no rev number then it is WIP else it is user defined revision
            if (iRevNo >= 0)
                oFrmCustom.RevisionNumber = iRevNo;
            oFrmCustom.TopLevel = false;
            oFrmCustom.FormBorderStyle = FormBorderStyle.None;
            oFrmCustom.Parent = tpCustomProperties;
            oFrmCustom.ObjectId = ipartGenokey;
            oFrmCustom.ObjectType = (int)Enumerators.Objects.PartMaster;
            oFrmCustom.IsUpdatable = 0;

            oFrmCustom.IsFromDocDetails = 1;

            oFrmCustom.Datasourse = oDsChars;
            oFrmCustom.Dock = DockStyle.Fill;
            oFrmCustom.BringToFront();
            oFrmCustom.Show();
        }

        #endregion
    }
}
