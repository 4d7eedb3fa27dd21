/*
 * Handles the user actions of the BOM details form: switching tabs, opening an attached document,
 * choosing a part genealogy, toggling new-part mode, weight entry and calculation, sub-item number
 * checks, starting edit, revise and fast-track revise of the parent BOM, and sending that BOM to a
 * personal folder. The handlers share form state: iParentBOMId identifies the BOM, oDsBOMHeader
 * holds its header row, oDsDefaultProperties and oDsPartDetails hold part data, and sErr carries
 * error text between calls. Most handlers catch every exception, show its message, then log it
 * through oTools.ErrorLog; a failure inside logging is swallowed so it cannot hide the first
 * error. Edit must run before revise, because the edit handler is what enables the revise links.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using BOM;

namespace BOM
{
	public partial class frmBOMDetails : System.Windows.Forms.Form
	{
        #region "Event Procedures"
        /// <summary>
        /// Runs on every tab change. Document details load whenever iDocumentsTabLoad is not 1,
        /// whichever tab was picked. Custom properties load only when one of the two custom tabs
        /// becomes selected and iCoustomTabLoad is not 1. This handler reads the load flags but
        /// never sets them.
        /// </summary>
        private void tbGeneral_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Load the document details if they are not loaded yet
                if (iDocumentsTabLoad != 1) GetPartDocumentDetails();

                //Check for whether User Defined tab is selected(Custom Tab), if it is selected then load data
                if (tbGeneral.SelectedTab.Name == tbGeneral.TabPages["tpItemCustomProperties"].Name ||
                    tbGeneral.SelectedTab.Name == tbGeneral.TabPages["tpCustomProperties"].Name)
                {
                    if (iCoustomTabLoad != 1) ShowCustomProperties();
                }
            }
            catch (System.Exception ex)
            {
                // The message is shown first and then logged, so the user sees the error even when
                // logging fails.
                System.Windows.Forms.MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "tbGeneral_SelectedIndexChanged", this.Name, "BOM"); }
                catch { }
            }
        }


        /// <summary>
        /// Opens the document in the first selected row of the focused documents grid view through
        /// the "open with" route of DocumentTools.
        /// </summary>
        private void tsmOpenWith_Click(object sender, System.EventArgs e)
        {
            int iReturn = -1;
            int iDocId = 0;
            string sErr = string.Empty;
            Document.DocumentTools oDocumentTools = new Document.DocumentTools(ref oTools);

            try
            {
                int[] oRow;
                // GetSelectedRows returns row handles of the focused view. Only the first handle
                // is used, so with several rows selected only one document opens.
                oRow = ((DevExpress.XtraGrid.Views.Base.ColumnView)gdcDoc.FocusedView).GetSelectedRows();

                if (oRow != null)
                {
                    if (oRow.Length != 0)
                    {
                        // If IDOC_ID does not parse as an integer, TryParse leaves iDocId at 0 and
                        // the open call still runs with 0.
                        int.TryParse(((DevExpress.XtraGrid.Views.Base.ColumnView)gdcDoc.FocusedView).GetDataRow(oRow[0])["IDOC_ID"].ToString(), out iDocId);
                        // A return of 1 means the document opened. Any other value shows the text
                        // that DocumentOpenWith placed in sErr.
                        iReturn = oDocumentTools.DocumentOpenWith(iDocId, -1, -1, ref sErr);
                        if (iReturn != 1)
                            System.Windows.Forms.MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }

            }
            catch (System.Exception ex)
            {
                // Errors in this handler are only logged. Unlike the tab handler, no message is
                // shown.
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "DocumentView", this.Name, "BOM"); }
                catch { }
            }
            finally
            {
                oDocumentTools = null;
            }
        }

        private void btnPartGenealogy_Click(object sender, System.EventArgs e)
        {
            SelectPartGenealogy();
        }
        /// <summary>
        /// Lets the user pick a part genealogy. It checks add permission for a positive key, loads
        /// the genealogy tree, and fills the part description and UOM from that genealogy's default
        /// properties. If the user cancels the search, Get_Genealogy does not return 1 and nothing
        /// on the form changes.
        /// </summary>
        private void SelectPartGenealogy()
        {
            string sTables = "";
            string[] sMultiJoin = new string[1];
            LevelManager.LevelTools lvlTools = new LevelManager.LevelTools(ref oTools);
            WBizLogics.CPartMaster oPartMaster = new WBizLogics.CPartMaster();
            WBizLogics.CEnum.ReturnCodes iRretun = WBizLogics.CEnum.ReturnCodes.FAILURE;
           
            try
            {
                System.Data.DataTable dtTable = new System.Data.DataTable();
                int iGenealogyKey = 0;
                Search.CommomSearch frmComm = new Search.CommomSearch(ref oTools);
                // On success, Get_Genealogy fills iGenealogyKey with the chosen node and dtTable
                // with the flat genealogy rows. The same sTables string is then passed by
                // reference to the security and default-property calls.
                if (frmComm.Get_Genealogy(Shared.Enumerators.Objects.Part, ref iGenealogyKey, ref dtTable, ref sTables, false) == 1)
                {
               
                    
                    // The permission check runs only for a key above 0. A key of 0 skips it and
                    // continues loading.
                    if (iGenealogyKey > 0)
                    {
                        WSecurity.CSecurity oSecurity = new WSecurity.CSecurity(ref oTools);
                        if (!oSecurity.SM_CheckGenealogySecurity(Shared.NucleusEnumerators.Nucleus_Objects.Part, iGenealogyKey, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.Allow_Access, ref sTables))
                        {
                            throw new System.Exception("You do not have permission to add a Part to this genealogy.");
                        }
                    }
                    // The tree builds its hierarchy from the flat table: each row's parent column
                    // points at another row's key column.
                    xtlGenealogy.KeyFieldName = "GENO_KEy";
                    xtlGenealogy.ParentFieldName = "PARENT_GENO_KEy";
                    xtlGenealogy.DataSource = dtTable.DefaultView;
                    if (xtlGenealogy.FocusedNode != null)
                        xtlGenealogy.FocusedNode.ExpandAll();

                    // The chosen key is stored both on the tree's Tag and in iPartGenKey, so other
                    // code can read it from either place.
                    xtlGenealogy.Tag = iGenealogyKey;

                    if (iPartGenKey != iGenealogyKey)
                    {
                        iPartGenKey = iGenealogyKey;
                    }
                    
                    // The row for the chosen key supplies the root node's genealogy string. If no
                    // row has GENO_KEY equal to the key, indexing [0] throws, and the catch below
                    // shows and logs the error.
                    xtlGenealogy.Nodes[0].Tag = dtTable.Select("GENO_KEY=" + iGenealogyKey)[0]["GENEALOGY_STRING"].ToString();
                    // Description and UOM come from the first row of the first default-properties
                    // table. The genealogy table is then added to the same DataSet as an extra
                    // table.
                    iRretun = oPartMaster.GetDefaultProperties(iGenealogyKey, ref oDsDefaultProperties, ref sTables);
                    if ((oDsDefaultProperties != null) && (oDsDefaultProperties.Tables.Count > 0))
                    {
                        oDsDefaultProperties.Tables.Add(dtTable);
                        txtPartDesc.Text = oDsDefaultProperties.Tables[0].Rows[0]["PART_DESC"].ToString();
                        txtUOM.Text = oDsDefaultProperties.Tables[0].Rows[0]["UOM"].ToString();
                    }
                    // After every successful pick the part number and quantity are cleared, so
                    // values entered for an earlier genealogy do not carry over.
                    txtPartNo.Text = string.Empty;
                    txtQty.Text = string.Empty;
                }
            }
            catch (System.Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "PartMaster"); }
                catch { }
                System.Windows.Forms.MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Returns SUCCESS only when the first table has at least one row and that first row has a
        /// part type, description, UOM and revision series, and IS_WF_REQD is exactly "0". For
        /// example, a fully filled row with IS_WF_REQD "1" returns FAILURE. rsErr is never written.
        /// </summary>
        private WBizLogics.CEnum.ReturnCodes CheckMandatoryValues(DataSet oDsValues, ref string rsErr)
        {
            if (oDsValues != null && oDsValues.Tables.Count > 0 && oDsValues.Tables[0].Rows.Count > 0)
            {
                if (oDsValues.Tables[0].Rows[0]["PART_TYPE_ID"].ToString() != string.Empty &&
                    oDsValues.Tables[0].Rows[0]["PART_DESC"].ToString() != string.Empty &&
                    oDsValues.Tables[0].Rows[0]["UOM"].ToString() != string.Empty &&
                    oDsValues.Tables[0].Rows[0]["IS_WF_REQD"].ToString() == "0" &&
                    oDsValues.Tables[0].Rows[0]["REV_SERIES_ID"] != System.DBNull.Value &&
                    oDsValues.Tables[0].Rows[0]["REV_SERIES_ID"].ToString() != string.Empty ) return WBizLogics.CEnum.ReturnCodes.SUCCESS;
                else return WBizLogics.CEnum.ReturnCodes.FAILURE;
            }
            else return WBizLogics.CEnum.ReturnCodes.FAILURE;
        }
        /// <summary>
        /// Fires both when the radio is checked and when it is unchecked. Either way it clears the
        /// part number and its Tag, and drops up to the first two tables of oDsPartDetails. The
        /// second RemoveAt(0) removes the table that moved into index 0.
        /// </summary>
        private void rbNewPart_CheckedChanged(object sender, EventArgs e)
        {
            string[] sTables = new string[1];
            string rsErr = string.Empty;
            WBizLogics.CEnum.ReturnCodes iReturn = WBizLogics.CEnum.ReturnCodes.FAILURE;

            System.Data.DataSet oTmpTable = new System.Data.DataSet();
            try
            {
                txtPartNo.Text = "";
                txtPartNo.Tag = string.Empty;
                if (oDsPartDetails != null && oDsPartDetails.Tables.Count > 0)
                {
                    oDsPartDetails.Tables.RemoveAt(0);
                    if (oDsPartDetails.Tables.Count > 0) oDsPartDetails.Tables.RemoveAt(0);
                }
                if (rbNewPart.Checked)
                {
                    // The request reads the PART_NUM_AUTOGEN setting from CONFIG_PART through the
                    // gateway's string-array request form.
                    sTables[0] = "*, Select PART_NUM_AUTOGEN From CONFIG_PART";
                    iReturn = WBizLogics.CAccessGateway.GetData(sTables, ref oTmpTable, ref rsErr);
                    if (iReturn == WBizLogics.CEnum.ReturnCodes.SUCCESS)
                    {
                        if (oTmpTable != null && oTmpTable.Tables.Count > 0 && oTmpTable.Tables[0].Rows.Count > 0)
                        {
                            // A nonzero setting makes the part number read-only, and a setting of
                            // 0 lets the user type it. If the query fails or returns no rows,
                            // ReadOnly keeps its previous value. Exceptions, such as
                            // Convert.ToInt32 on a DBNull value, are swallowed by the empty catch
                            // without a message.
                            if (Convert.ToInt32(oTmpTable.Tables[0].Rows[0]["PART_NUM_AUTOGEN"]) != 0)
                            {
                                txtPartNo.ReadOnly = true;
                            }
                            else
                            {
                                txtPartNo.ReadOnly = false;
                            }
                        }
                    }

                }
                else
                {
                    // In existing-part mode the part number is always editable.
                    txtPartNo.ReadOnly = false;
                }
            }
            catch { }
            finally
            {
                sTables = null;
                rsErr = string.Empty;
                oTmpTable = null;
            }
        }

        /// <summary>
        /// Event handler of link click event of nbiHelp
        /// This code raises the help event to display help
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nbiHelp_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            oTools.ShowHelp_Event();
        }

        private void txtUnitWeight_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The total is recalculated when the total-weight box gets focus. Editing the unit weight
        /// alone does not update it.
        /// </summary>
        private void txtTotalWeight_Enter(object sender, EventArgs e)
        {
            totalWeight();
        }
        #endregion

        private void txtUnitWeight_KeyPress(object sender, KeyPressEventArgs e)
        {

            try
            {
                // Every key press is passed to the shared numeric filter, which decides whether to
                // reject it.
                Shared.Tools.AllowOnlyNumbersOnKeyPress(sender, e, true);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM"); }
                catch { }
            }  
        }

        /// <summary>
        /// Lets the user pick the unit in which weight is measured. IncludeBomWeight is set to 1
        /// before Get_UOM is called. The first returned row supplies the code, kept in the box's
        /// Tag, and the display text.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            DataSet oDsTmp = new DataSet();
            try{
                // The shared sErr is reset so that stale text from an earlier call cannot be
                // thrown as this call's error.
                sErr = string.Empty;
                Search.CommomSearch oCommom = new Search.CommomSearch(ref oTools);
                oCommom.IncludeBomWeight =1;
                // Any return other than 1 is treated as failure, and the error text is raised as
                // an exception.
                if (oCommom.Get_UOM(ref oDsTmp, ref sErr) != 1)
                    throw new System.Exception(sErr);

                if (oDsTmp != null && oDsTmp.Tables.Count > 0 && oDsTmp.Tables[0].Rows.Count > 0)
                {
                    txtWeightMeasuredIn.Tag = oDsTmp.Tables[0].Rows[0]["UOM_CODE"].ToString();
                    txtWeightMeasuredIn.Text = oDsTmp.Tables[0].Rows[0]["UOM"].ToString();
                }
                
            }catch(System.Exception ex){
                System.Windows.Forms.MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM"); }
                catch { }
            }
            finally
            {
                oDsTmp = null;
            }
            
        }

        /// <summary>
        /// This funcion calculates Total Weight
        /// </summary>
        private void totalWeight() {
            // Whether chkAsReqd is checked or not, an empty quantity or an empty unit weight ends
            // the calculation silently and leaves the total unchanged. The two branches differ
            // only in form.
            try
            {
                string sErrDescription = string.Empty;
                if (txtQty.Text == "" || txtUnitWeight.Text == "")
                {
                    if (chkAsReqd.Checked)
                    { return; }
                    else
                    {
                        if (txtQty.Text == "")
                        { return; }
                        if (txtUnitWeight.Text == "")
                        { return;}
                    }
                }

                double dbQty = Convert.ToDouble(txtQty.Text.ToString());
                double dbUnitWeight = Convert.ToDouble(txtUnitWeight.Text.ToString());
                double dbTotalWeight = -1;
                BOMUtilities oBomUtilit = new BOMUtilities(ref oTools);
                
                oBomUtilit.calculateTotalWeight(dbQty, dbUnitWeight, ref dbTotalWeight, ref sErrDescription);
                // A total of 0 or less clears the box and raises an error only when an error
                // description came back. Without a description, the old total stays on screen.
                if (dbTotalWeight <= 0)
                {
                    if (sErrDescription.Length > 0)
                    {
                        txtTotalWeight.Text = "";
                        throw new Exception(sErrDescription);
                    }
                }
                else {
                    // The value is converted through decimal so the text is written in plain
                    // positional form rather than double's exponent notation. Convert.ToDecimal
                    // keeps at most 15 significant digits of the double.
                    decimal TotalWeight = 1;
                    string totalweightvalue = string.Empty;
                    TotalWeight = Convert.ToDecimal(dbTotalWeight);
                    totalweightvalue = TotalWeight.ToString();
                    txtTotalWeight.Text = totalweightvalue;
                }
                
            }
            catch (System.Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "PartMaster"); }
                catch { }
                System.Windows.Forms.MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }

        private void txtUnitWeight_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtTotalWeight_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On leaving the box, the sub-item number must match an EXTERNAL_SERIES_ID row in the
        /// first sub-item series table whose SUB_ITEM_VAL fits the checked radio: 0 for standard, 1
        /// for alternate, 2 for optional. If none of the three radios is checked, nothing is
        /// validated. On failure the message is shown, but focus is not held in the box.
        /// </summary>
        private void txtSubItemNo_Leave(object sender, EventArgs e)
        {
            try
            {
                // Single quotes are doubled so the value stays inside the quoted filter literal;
                // for example, A'1 becomes A''1.
                string sSubItemNo = txtSubItemNo.Text.Replace("'", "''");
                if (rbStandard.Checked)
                {
                    if (oDsSubItemSeries.Tables[0].Select("SUB_ITEM_VAL=0 AND EXTERNAL_SERIES_ID='" + sSubItemNo + "'").Length == 0)
                    {
                        throw new System.Exception("Sub item number does not exist.");
                    }
                }
                else if (rbAlternate.Checked)
                {
                    if (oDsSubItemSeries.Tables[0].Select("SUB_ITEM_VAL=1 AND EXTERNAL_SERIES_ID='" + sSubItemNo + "'").Length == 0)
                    {
                        throw new System.Exception("Sub item number does not exist.");
                    }
                }
                else if (rbOptional.Checked)
                {
                    if (oDsSubItemSeries.Tables[0].Select("SUB_ITEM_VAL=2 AND EXTERNAL_SERIES_ID='" + sSubItemNo + "'").Length == 0)
                    {
                        throw new System.Exception("Sub item number does not exist.");
                    }
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "txtSubItemNo_Leave", this.Name, "BOM"); }
                catch { }
            }
            finally { }

        }

        /// <summary>
        /// To Edit BOm
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nbiEditBOM_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // Checks each requirement in turn before unlocking BOM editing: the extended-object
            // rule for "Edit", modify access on the BOM, that a part genealogy exists for the BOM,
            // and revise access on its part. The edit link, the revise links and the basic-details
            // group are switched only after all checks pass.
            int iReturn = -1;
            int iGenkey = -1;
            string sTables2 = string.Empty;
            int iPartID = 0;
            try
            {
                WBizLogics.CBom oBom = new WBizLogics.CBom();
                Utilities.DocumentTools oDocHlp = new Utilities.DocumentTools(ref oTools);
                string rsErr = string.Empty;
                iReturn = oDocHlp.CheckExtendedObjects(8, "Edit", iParentBOMId, ref rsErr);
                // A -1 result blocks editing only when it comes with error text. A -1 with an
                // empty message lets editing continue.
                if (iReturn == -1)
                {
                    if (rsErr.Length > 0)
                    {
                        throw new System.Exception(rsErr);
                    }
                }

                // Checks for BOM Edit access
                WSecurity.CSecurity oSecurity = new WSecurity.CSecurity(ref oTools);
                // Access is checked against iParentBOMId with the login name. On denial, the
                // security message is shown and the form is left unchanged.
                if (!oSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.BOM, iParentBOMId, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.Modify_Access, ref sErr))
                {
                    System.Windows.Forms.MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                sErr = string.Empty;
                // Gets BOM Part Genealogy key from BOM header
                if (oBom.GetPartGenokeyByBOM(iParentBOMId, ref iGenkey, ref sTables2, ref sErr) == WBizLogics.CEnum.ReturnCodes.SUCCESS)
                {
                    iReturn = -1;

                    // The part revise-access check runs only when the part details lookup
                    // succeeds. If that lookup fails, editing continues without the part check.
                    if (oBom.GetPartDetailsByBOM(iParentBOMId, ref iGenkey, ref iPartID, ref sTables2, ref sErr) == WBizLogics.CEnum.ReturnCodes.SUCCESS)
                    {
                        if (!oSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.Part, iPartID, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.Revise_Access, ref sErr))
                        {
                            System.Windows.Forms.MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
                else
                {
                    // No genealogy key for the BOM stops editing with a fixed message instead of
                    // an exception.
                    System.Windows.Forms.MessageBox.Show(WMsg.MsgManager.GetMessage("M_6064"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // Both revise links are enabled whenever the edit link was enabled, whatever the
                // BOM status.
                if (nbiEditBOM.Enabled)
                {
                    nbiRevise.Enabled = true;
                    nbiFastTrackRevise.Enabled = true;
                    if (oDsBOMHeader != null && oDsBOMHeader.Tables.Count > 0 && oDsBOMHeader.Tables[0].Rows.Count > 0)
                    {
                        // A status of 0 unlocks the basic-details group and disables the edit
                        // link. Any other status keeps the group locked, leaves the edit link
                        // enabled and shows a notice. A non-numeric status throws, and the catch
                        // below reports it.
                        if (Convert.ToInt32(oDsBOMHeader.Tables[0].Rows[0]["BOM_STATUS"].ToString()) != 0)
                        {
                            nbiEditBOM.Enabled = true;
                            grbBasicDtl.Enabled = false;
                            System.Windows.Forms.MessageBox.Show(WMsg.MsgManager.GetMessage("M_2310"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        }
                        else
                        {
                            nbiEditBOM.Enabled = false;
                            grbBasicDtl.Enabled = true;
                        }

                    }

                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "nbiEditBOM_LinkClicked", this.Name, "BOM"); }
                catch { }
            }
        }

        /// <summary>
        /// This method is to to call Revise Bom process in parent window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nbiRevise_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // Starts a BOM revision by raising RaiseBOMCR_Event for iParentBOMId. Unlike edit, any
            // -1 from the extended-object check aborts, using the returned text or the fixed
            // message M_5207 when no text came back.
            try
            {
                Utilities.DocumentTools oDocHlp = new Utilities.DocumentTools(ref oTools);
                string rsErr = string.Empty;
                int iReturn = -1;
                iReturn = oDocHlp.CheckExtendedObjects(8, "Revise", iParentBOMId, ref rsErr);
                if (iReturn == -1)
                {
                    if (rsErr.Length > 0)
                    {
                        // The error text is also stored in the shared sErr, so it is still there
                        // after this handler returns.
                        sErr = rsErr;
                        throw new System.Exception(sErr);
                    }
                    else
                    {
                        sErr = WMsg.MsgManager.GetMessage("M_5207");
                        throw new System.Exception(sErr);
                    }
                }

                // Any id of 0 or more raises the event, and a negative id raises nothing and shows
                // no message.
                if (iParentBOMId >= 0) oTools.RaiseBOMCR_Event(iParentBOMId, 0);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "nbiRevise_LinkClicked", this.Name, "BOM"); }
                catch { }
            }
        }

        /// <summary>
        /// This method is to call Fast track Revise Bom process in parent window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nbiFastTrackRevise_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // Follows the same steps as the revise handler, but checks the "Fast Track Revise"
            // rule and raises FastTrakBOMCR_Event instead.
            Utilities.DocumentTools oDocHlp = new Utilities.DocumentTools(ref oTools);
            try
            {
                string rsErr = string.Empty;
                int iReturn = -1;
                iReturn = oDocHlp.CheckExtendedObjects(8, "Fast Track Revise", iParentBOMId, ref rsErr);
                if (iReturn == -1)
                {
                    if (rsErr.Length > 0)
                    {
                        sErr = rsErr;
                        throw new System.Exception(sErr);
                    }
                    else
                    {
                        sErr = WMsg.MsgManager.GetMessage("M_5207");
                        throw new System.Exception(sErr);
                    }
                }
                if (iParentBOMId >= 0) oTools.FastTrakBOMCR_Event(iParentBOMId, 0);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "nbiFastTrackRevise_LinkClicked", this.Name, "BOM"); }
                catch { }
            }
        }

        private void nbiSendToPFolder_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            sendToPersonalFolder();
        }

        /// <summary>
        /// Offers to add the parent BOM to one of the user's personal folders. It passes a one-row
        /// table to the folder list form with OBJECT_ID set and OBJECT_NAME left null.
        /// </summary>
        private void sendToPersonalFolder()
        {
            DataSet oDS = new DataSet();
            int iReturn = -1;
            string sErr = string.Empty;

            try
            {
                int iTmp = 1;
                int[] aiObjects = new int[iTmp];

                for (int j = 0; j < iTmp; j++)
                {
                    aiObjects[j] = this.iParentBOMId;
                }
                DataRow dRow;
                dRow = null;
                DataTable dtBOM = new DataTable();
                dtBOM.Columns.Add("OBJECT_ID", typeof(int));
                dtBOM.Columns.Add("OBJECT_NAME", typeof(string));
                dRow = dtBOM.NewRow();
                dRow["OBJECT_ID"] = iParentBOMId;
                dtBOM.Rows.Add(dRow);

                Utilities.frmPersonalFolderList frmObj = new Utilities.frmPersonalFolderList(ref oTools, dtBOM);
                frmObj.bWindowCallForSendToPersonalFolder = true;
                // The folder list is opened with folder type 8, the same number given to
                // CheckExtendedObjects in the BOM handlers above.
                frmObj.getFolderType = 8;
                // A return of 1 means the folder list was read. Any other return is thrown with
                // its error text and then only logged, so the user sees no message.
                iReturn = frmObj.GetPFolderList(ref oDS, ref sErr);
                if (iReturn == 1)
                {
                    // A null DataSet, no tables, or an empty first table means the user has no
                    // personal folders. A message is shown and the dialog never opens.
                    if (oDS == null || (oDS != null && oDS.Tables.Count < 1) || (oDS != null && oDS.Tables[0].Rows.Count < 1))
                    {                        
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_4022"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // The dialog is shown modally, so this method returns only after the user
                    // closes it.
                    frmObj.ShowDialog();
                }
                else { throw new Exception(sErr); }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "sendToPersonalFolder", this.Name, "BOM"); }
                catch { }
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true, that is, from an
            // explicit Dispose call. The base form is always disposed.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
