/*
 * Decides whether the current user may validate one BOM and, if every check passes, hands the BOM
 * to objBom.ValidateHdr with the VALIDATE action. The checks run in a fixed order, and the first
 * failure shows a message and returns -1. The order is: header and status, category key, security
 * on the BOM and its part, workflow stage, loading the BOM rows, then two per-child permission
 * passes over copies of those rows. The method shares oTools, the lazily created oSecurity and
 * ShowHelpUI with the rest of the partial class.
 */
#region "Namespace"

using System;
using System.Data;
using System.Windows.Forms;
using WBizLogics;
using Shared;
using static Shared.NucleusEnumerators;
using static Shared.Enumerators;
using Workflow;
using WSecurity;
using WMsg;

#endregion

namespace BOM
{
    public partial class BOMUtilities
    {
        /// <summary>
        /// Returns 1 only after ValidateHdr succeeds and the success message is shown. A
        /// non-positive id, a failed header call or a header with no rows falls through every
        /// branch and returns -1 with no message.
        /// </summary>
        public int ValidateBOM(int iBOMId)
        {
            // Holds the header's BOM_STATUS; only a value of 0 lets validation continue.
            int iStatus = 0;
            DataTable dtHelpUI = null;
            DataSet dsBomHeader = new DataSet();
            DataSet dsBOM = new DataSet();
            CEnum.BOMCategory enumBOMCategory = CEnum.BOMCategory.MBOM;
            int iBomCategoryGenokey = 0;
            cWorkFlow objWorkFlow = new cWorkFlow(ref oTools);
            CBom objBom = new CBom();
            bool hasWK = false;
            // Starts at 1 so the workflow stage checks run only when HasWorkFlow explicitly sets
            // it to 0.
            int iSingleWFId = 1;
            bool bSingleWF = false;
            int iUsrInActStg = -1;
            bool bApp = false;
            // Stays -1 on every exit except the final success path.
            int iRetVal = -1;
            string sError = string.Empty;
            int iPartGenokey = 0;
            string sPartNumber = string.Empty;
            DataRow[] drBOM = null;
            DataSet dsBomClone = null;
            try
            {
                if (iBOMId > 0)
                {
                    sError = string.Empty;
                    // Builds the filter by concatenating the id, e.g. 42 gives "BH.BOM_ID=42".
                    if (objBom.GetBOMHdrDetails("BH.BOM_ID=" + iBOMId, "", ref dsBomHeader, ref sError) == CEnum.ReturnCodes.RETURN_SUCCESS)
                    {
                        if (dsBomHeader != null)
                        {
                            if (dsBomHeader.Tables.Count > 0)
                            {
                                if (dsBomHeader.Tables[0].Rows.Count > 0)
                                {
                                    // Convert.ToInt32 on the string form throws for a null or
                                    // non-numeric column value, which lands in the catch block and
                                    // returns -1.
                                    iStatus = Convert.ToInt32(dsBomHeader.Tables[0].Rows[0]["BOM_STATUS"].ToString());

                                    // A header category id of 0 is treated as EBOM and any other
                                    // value as MBOM; a -1 from the key lookup aborts with its
                                    // error text.
                                    if (Convert.ToInt32(dsBomHeader.Tables[0].Rows[0]["BOM_CATEGORY_ID"].ToString()) == 0)
                                    {
                                        enumBOMCategory = CEnum.BOMCategory.EBOM;
                                        if ((int)objBom.GetBOMCategoryGenoKey(ref iBomCategoryGenokey, enumBOMCategory, ref sError) == -1)
                                        {
                                            MessageBox.Show(sError, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            return iRetVal;
                                        }
                                    }
                                    else
                                    {
                                        enumBOMCategory = CEnum.BOMCategory.MBOM;
                                        if ((int)objBom.GetBOMCategoryGenoKey(ref iBomCategoryGenokey, enumBOMCategory, ref sError) == -1)
                                        {
                                            MessageBox.Show(sError, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                            return iRetVal;
                                        }
                                    }
                                    
                                    // The category lookup runs before this test, so a lookup error
                                    // is reported ahead of a wrong-status message.
                                    if (iStatus != 0)
                                    {
                                        MessageBox.Show(MsgManager.GetMessage("M_5417"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        return iRetVal;
                                    }
                                    //Security Access Check
                                    if (oSecurity == null)
                                        oSecurity = new CSecurity(ref oTools);
                                    // Once this line runs oSecurity is non-null, so later security
                                    // calls in the method can use it directly. The BOM itself
                                    // needs Validate access.
                                    if (!oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.BOM, iBOMId, oTools.LoginName, CSecurity.SecurityAccess.Validate, ref sError))
                                    {
                                        MessageBox.Show(sError, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        return iRetVal;
                                    }

                                    sError = string.Empty;
                                    int iObjectId = -1;
                                    // The part's object id filled here is what the part security
                                    // check uses. The part needs CompleteBOM rather than Validate
                                    // access, and a failed part lookup aborts with M_6064.
                                    if (objBom.GetPartDetailsByBOM(iBOMId, ref iPartGenokey, ref iObjectId, ref sPartNumber, ref sError) == CEnum.ReturnCodes.RETURN_SUCCESS)
                                    {
                                        //Security Access Check for Part
                                        if (!oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.PART, iObjectId, oTools.LoginName, CSecurity.SecurityAccess.CompleteBOM, ref sError))
                                        {
                                            MessageBox.Show(sError, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            return iRetVal;
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show(MsgManager.GetMessage("M_6064"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        return iRetVal;
                                    }

                                    // Stage checks apply only when the call returns more than 0,
                                    // hasWK is true and iSingleWFId is 0. Otherwise workflow is
                                    // skipped entirely.
                                    if (objWorkFlow.HasWorkFlow(iBOMId, "BOM", ref hasWK, ref iSingleWFId, ref sError) > 0)
                                    {
                                        if (hasWK)
                                        {
                                            if (iSingleWFId == 0)
                                            {
                                                iUsrInActStg = -1;
                                                iUsrInActStg = objWorkFlow.CurrUsrInActStage(iBOMId, "BOM", ref bSingleWF, ref sError);
                                                // Blocks only when the stage query returns a
                                                // positive value and bSingleWF comes back false; a
                                                // result of 0 or less does not block.
                                                if (iUsrInActStg > 0)
                                                {
                                                    if (!bSingleWF)
                                                    {
                                                        MessageBox.Show(MsgManager.GetMessage("M_4400"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                        return iRetVal;
                                                    }
                                                }

                                                // Reuses iUsrInActStg for the approved-stage query.
                                                // Validation is refused only when the result is
                                                // positive and bApp is false.
                                                iUsrInActStg = objWorkFlow.IsObjectInApprovedStage(iBOMId, "BOM", ref bApp, ref sError); // Check if Last Stage is Reached

                                                if (iUsrInActStg > 0)
                                                {
                                                    if (!bApp)
                                                    {
                                                        MessageBox.Show("User can validate the BOM only from the final release stage.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                        return iRetVal;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // The BOM rows loaded here are filtered below for permissions
                                    // and finally passed unmodified to ValidateHdr.
                                    if (objBom.GetBOMDetails(iBOMId, ref dsBOM, true, ref sError) != CEnum.ReturnCodes.RETURN_SUCCESS)
                                    {
                                        MessageBox.Show(MsgManager.GetMessage("M_6047"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        return iRetVal;
                                    }

                                    if(dsBOM == null || dsBOM.Tables.Count < 1)
                                    {
                                        MessageBox.Show(MsgManager.GetMessage("M_6047"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        return iRetVal;
                                    }
                                    
                                    // The message treats a single row as a BOM with no items, so
                                    // at least two rows are required.
                                    if (dsBOM.Tables[0].Rows.Count < 2)
                                    {
                                        MessageBox.Show("Failed to validate BOM. There are no items added to this BOM.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        return iRetVal;
                                    }

                                    int iBomCatGen = 0;
                                    dsBomClone = new DataSet();
                                    // Works on a copy so the rows deleted below never disturb
                                    // dsBOM, which ValidateHdr still needs in full.
                                    dsBomClone = dsBOM.Copy();
                                    // Picks rows that reference a child BOM still at status 0.
                                    drBOM = dsBomClone.Tables[0].Select("BOM_ID IS NOT NULL AND CHILD_BOM_ID IS NOT NULL AND BOM_STATUS =0");
                                    if (drBOM.Length > 0)
                                    {
                                        foreach (DataRow drBomPart in drBOM)
                                        {
                                            iBomCatGen = 0;
                                            sError = string.Empty;
                                            // Each child row's own category picks EBOM or MBOM for
                                            // the key lookup. iBomCatGen is reset per row, and the
                                            // lookup's return code is not checked.
                                            if (Convert.ToInt32(drBomPart["BOM_CATEGORY_ID"].ToString()) == (int)CEnum.BOMCategory.EBOM)
                                            {
                                                objBom.GetBOMCategoryGenoKey(ref iBomCatGen, CEnum.BOMCategory.EBOM, ref sError);
                                            }
                                            else
                                            {
                                                objBom.GetBOMCategoryGenoKey(ref iBomCatGen, CEnum.BOMCategory.MBOM, ref sError);
                                            }
                                            iUsrInActStg = -1;
                                            // Rows the user may validate are deleted, so whatever
                                            // survives is the set lacking permission.
                                            if (oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.CATEGORY, iBomCatGen, oTools.LoginName, CSecurity.SecurityAccess.Validate, ref sError))
                                            {
                                                // Deleting only marks the row; the foreach is over
                                                // the separate array returned by Select, so
                                                // iteration is unaffected.
                                                drBomPart.Delete();
                                            }
                                        }
                                        // AcceptChanges removes the marked rows, so the repeated
                                        // Select returns only refused rows. For example, 3 child
                                        // rows with 2 permitted leave 1 row for DefineErrors.
                                        dsBomClone.AcceptChanges();

                                        drBOM = dsBomClone.Tables[0].Select("BOM_ID IS NOT NULL AND CHILD_BOM_ID IS NOT NULL AND BOM_STATUS =0");
                                        if (drBOM.Length > 0)
                                        {
                                            // DefineErrors fills dtHelpUI from the refused rows.
                                            // The method stops only if that table ends up with
                                            // rows; otherwise it continues.
                                            objBom.DefineErrors(ref dtHelpUI, drBOM, "Failed to Validate BOM", "You do not have permission to Validate/Complete BOM.");
                                            if (dtHelpUI != null)
                                            {
                                                if (dtHelpUI.Rows.Count > 0)
                                                {
                                                    ShowHelpUI(dtHelpUI);
                                                    return iRetVal;
                                                }
                                            }
                                        }
                                    }

                                    // A fresh copy of dsBOM restores every unvalidated child row,
                                    // so the genealogy pass checks all of them again.
                                    dsBomClone = new DataSet();
                                    dsBomClone = dsBOM.Copy();
                                    drBOM = dsBomClone.Tables[0].Select("BOM_ID IS NOT NULL AND CHILD_BOM_ID IS NOT NULL AND BOM_STATUS =0");
                                    if (drBOM.Length > 0)
                                    {
                                        foreach (DataRow drBomPart in drBOM)
                                        {
                                            sError = string.Empty;
                                            iUsrInActStg = -1;
                                            // Each row's PART_GENOKEY is checked for CompleteBOM
                                            // access across the part's genealogy; rows that pass
                                            // are deleted as in the first pass.
                                            if (oSecurity.SM_CheckGenealogySecurity(NucleusEnumerators.Nucleus_Objects.CATEGORY, Convert.ToInt32(drBomPart["PART_GENOKEY"].ToString()), oTools.LoginName, CSecurity.SecurityAccess.CompleteBOM, ref sError))
                                            {
                                                drBomPart.Delete();
                                            }
                                        }
                                        dsBomClone.AcceptChanges();

                                        drBOM = dsBomClone.Tables[0].Select("BOM_ID IS NOT NULL AND CHILD_BOM_ID IS NOT NULL AND BOM_STATUS =0");
                                        if (drBOM.Length > 0)
                                        {
                                            // dtHelpUI is passed by ref again and now describes
                                            // genealogy refusals; it is shown and the method
                                            // returns only if it has rows.
                                            objBom.DefineErrors(ref dtHelpUI, drBOM, "Failed to Validate BOM", "You do not have permission to Validate/Complete BOM for the Part's Genealogy.");
                                            if (dtHelpUI != null)
                                            {
                                                if (dtHelpUI.Rows.Count > 0)
                                                {
                                                    ShowHelpUI(dtHelpUI);
                                                    return iRetVal;
                                                }
                                            }
                                        }
                                    }
                                    

                                    // ValidateHdr receives the original status and the full dsBOM.
                                    // On -1, the help grid is shown if it has rows, otherwise
                                    // sError is shown if non-empty; either way -1 is returned.
                                    if ((int)objBom.ValidateHdr(enumBOMCategory, iBOMId, iStatus, Shared.Enumerators.BOM_Actions.VALIDATE, dsBOM, ref dtHelpUI, ref sError) == -1)
                                    {
                                        if (dtHelpUI != null && dtHelpUI.Rows.Count > 0)
                                        {
                                            ShowHelpUI(dtHelpUI);
                                        }
                                        else
                                        {
                                            if (sError != "")
                                            {
                                                MessageBox.Show(sError, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                                return iRetVal;
                                            }
                                        }
                                        return iRetVal;
                                    }
                                    // Reached only when every earlier check and ValidateHdr have
                                    // passed.
                                    MessageBox.Show(MsgManager.GetMessage("M_444"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    iRetVal = 1;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception text is shown and then logged. Any failure while logging is
                // swallowed so the finally block still runs and -1 is returned.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", "BOMUtilities", "BOM");
                }
                catch
                { }
            }
            finally
            {
                // Runs on every exit, including each early return: it restores the default cursor,
                // calls oTools.Msg() and drops the local references.
                Cursor.Current = Cursors.Default;
                oTools.Msg();
                objBom = null;
                objWorkFlow = null;
                dsBomHeader = null;
                dsBOM = null;
                dtHelpUI = null;
                sError = null;
                sPartNumber = null;
            }
            return iRetVal;
        }
    }
}
