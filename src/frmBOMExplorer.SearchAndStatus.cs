/*
 * Handles the search side of the BOM explorer form: choosing a BOM usage, resolving a typed parent
 * part number, and loading the matching BOM header into the form before the tree is filled.
 * Pressing Return in the BOM-type box resolves the part through GetPartNos when it is not yet
 * validated, then runs BomSearchWithSelectedCriteria. That method builds a WHERE fragment from the
 * part and usage Tags, fetches one header through GetBOMHeaderDetails, copies it into text boxes
 * and form fields, and calls FillBOMDetails. The Build BOM link either shows the selected child's
 * assembly file or creates a document structure and builds a BOM. The release, complete and revise
 * menu items wrap shared actions in the same show-and-log error pattern.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraNavBar;

using Application = System.Windows.Forms.Application;
using DevExpress.XtraTreeList;
using Microsoft.Win32;
using WBizLogics;
using Utilities;
using BOM;



namespace BOM
{
    public partial class frmBOMExplorer : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fills the usage box from the first row returned by Get_BOMUsage, putting the trimmed ID
        /// in Tag and the name in Text. BomSearchWithSelectedCriteria stops with a message while
        /// either of these is empty, so this click, or another source of the Tag, must come before
        /// a search.
        /// </summary>
        private void btnBomUsage_Click(object sender, System.EventArgs e)
        {
          
            DataSet odsGetBOMUsage = new DataSet();
            BOMUtilities oBOMUtilities = new BOMUtilities(ref oTools);
            try
            {
                // Any return code other than 1 becomes an exception carrying sErr, so the catch
                // below shows and logs it in one place.
                if (oBOMUtilities.Get_BOMUsage(ref odsGetBOMUsage, ref sErr) != 1)
                    throw (new Exception(sErr));

                if (odsGetBOMUsage != null && odsGetBOMUsage.Tables.Count != 0)
                {
                    // When no usage rows come back, the box keeps whatever usage it already held.
                    if (odsGetBOMUsage.Tables[0].Rows.Count != 0)
                    {
                        txtBOMUSage.Tag = odsGetBOMUsage.Tables[0].Rows[0]["BOM_USAGE_ID"].ToString().Trim();
                        txtBOMUSage.Text = odsGetBOMUsage.Tables[0].Rows[0]["BOM_USAGE"].ToString().Trim();
                    }

                }

            }
            catch (Exception Ex)
            {
                // An empty message skips the dialog, but the error is still sent to the log.
                if (Ex.Message != "")
                    MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // A failure while logging is swallowed, so a broken log cannot raise a second
                // error out of the click handler.
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                odsGetBOMUsage = null;
                oBOMUtilities = null;
            
            }
        }


        /// <summary>
        /// Pressing Return starts a search. If the part number is not yet validated, the typed text
        /// is looked up first. On an exact PART_NO match, the number, the PART_ID (into Tag) and
        /// the description are written to the form, and isValidPartNo is set. The search runs
        /// whether or not a match was found. With no match the Tag keeps its earlier value, and the
        /// search's own checks decide what happens.
        /// </summary>
        private void cboBomType_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {

                if (e.KeyCode == Keys.Return)
                {
                    if (!isValidPartNo)
                    {
                        oDSPartNos = new DataSet();
                         oDSPartNos = GetPartNos(txtParentPartNo.Text.Trim().ToString());

                        // GetPartNos returns prefix matches, so several parts can come back, and
                        // the Select below keeps only the exact one. Example: typing A10 may
                        // return A10, A100 and A10-B, and only the A10 row is used.
                        if (oDSPartNos != null && oDSPartNos.Tables.Count > 0 && oDSPartNos.Tables[0].Rows.Count > 0)
                        {
                            // Single quotes are doubled so that a number such as O'RING stays a
                            // valid literal in the DataTable filter expression.
                            DataRow[] oDRParts = oDSPartNos.Tables[0].Select(" PART_NO = '" + txtParentPartNo.Text.Trim().ToString().Replace("'", "''") + "'");
                            if (oDRParts != null && oDRParts.Length > 0)
                            {
                                txtParentPartNo.Text = oDRParts[0]["PART_NO"].ToString();
                                // Tag holds the numeric PART_ID, which the search later reads back
                                // with Convert.ToInt32 and puts into the SQL criteria.
                                txtParentPartNo.Tag = Convert.ToInt32(oDRParts[0]["PART_ID"].ToString());
                                txtPartDesc.Text = oDRParts[0]["PART_DESC"].ToString();
                                isValidPartNo = true;

                            }
                        }
                    }
                    BomSearchWithSelectedCriteria();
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

        }

        /// <summary>
        /// Returns assembly parts that are not obsoleted and whose number starts with the current
        /// text of txtParentPartNo. The configurable flag must be 1 for the product-structure
        /// category and 0 otherwise. On failure the error is only logged, and the DataSet is
        /// returned anyway, possibly with no tables. Callers therefore have to check the table and
        /// row counts rather than rely on an exception.
        /// </summary>
        private DataSet GetPartNos(string sPartNO)
        {
            
            DataSet oSearchDS = new DataSet();

            string SQLCommString = string.Empty;

            CEnum.ReturnCodes iRetval = CEnum.ReturnCodes.FAILED;

            try
            {
                // The obsoleted status is taken from the shared enum and compared as an integer,
                // so its numeric value is written straight into the SQL text.
                int iPartStatus = Convert.ToInt32(Shared.Enumerators.Part_Status.OBSOLETED);

                if (eBOMCategory == CEnum.BOMCategory.PRODUCT_STRUCTURE)
                {
                    SQLCommString = " PART_MASTER.IS_ASSEMBLY = 1 AND PART_MASTER.IS_CONFIGURABLE =1 AND PART_MASTER.PART_STATUS !=  " + iPartStatus;
                }
                else
                {
                    SQLCommString = " PART_MASTER.IS_ASSEMBLY = 1 AND PART_MASTER.IS_CONFIGURABLE = 0 AND PART_MASTER.PART_STATUS !=" + iPartStatus;
                }

                // The gateway takes a one-element string array in the same leading "*," form as
                // the other queries in this form. Quotes in the typed text are doubled before they
                // are placed inside the N'...' literal, and a % is appended to make a prefix
                // match.
                var SQLString = new[]
                    {"*,SELECT PART_MASTER.PART_ID,PART_MASTER.PART_NO,PART_MASTER.PART_DESC from PART_MASTER WHERE PART_MASTER.PART_NO LIKE N'" + txtParentPartNo.Text.Trim().Replace("'", "''") + "%' AND "+SQLCommString+"ORDER BY PART_MASTER.PART_NO ASC",
                };

                // Only FAILED is turned into an exception. Any other return code is treated as
                // success, and the DataSet is returned as filled.
                iRetval = WBizLogics.CAccessGateway.GetData(SQLString, ref oSearchDS, ref sErr);
                if (iRetval == CEnum.ReturnCodes.FAILED)
                {
                    throw (new Exception(sErr));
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
          
            return oSearchDS;
        }

        /// <summary>
        /// Reads PART_PARTIAL_SEARCH_WIDTH from the first CONFIG_PART row into iParialSearchWidth.
        /// An empty column leaves the field as it was, and a resulting zero falls back to 3. A
        /// non-numeric value makes Convert.ToInt32 throw. All errors are rethrown, so the caller
        /// decides how they are shown.
        /// </summary>
        private void GetPartialSearchWidth()
        {
            try
            {
                DataSet odsConfigPart = new DataSet();

                CEnum.ReturnCodes iRetval = CEnum.ReturnCodes.FAILED;

                var SQLString = new[]
                    {"*,SELECT * FROM CONFIG_PART"
                    };

                iRetval = WBizLogics.CAccessGateway.GetData(SQLString, ref odsConfigPart, ref sErr);
                if (iRetval == CEnum.ReturnCodes.FAILED)
                {
                    throw (new Exception(sErr));
                }

                if (odsConfigPart != null && odsConfigPart.Tables.Count > 0 && odsConfigPart.Tables[0].Rows.Count > 0)
                {
                    if (odsConfigPart.Tables[0].Rows[0]["PART_PARTIAL_SEARCH_WIDTH"].ToString() != string.Empty)
                    {
                        iParialSearchWidth = Convert.ToInt32(odsConfigPart.Tables[0].Rows[0]["PART_PARTIAL_SEARCH_WIDTH"].ToString());
                    }
                }

                // Examples: the column holds 5, so the width is 5; the column is empty and the
                // field was still 0, so the width becomes 3; the column holds 0, so the width also
                // becomes 3.
                if (iParialSearchWidth == 0)
                {
                    iParialSearchWidth = 3; //Defaults to 3
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Sets iBOMUsageID and sBOMUsage from the first row returned by CBom.GetBOMUsages. Whether
        /// anything is set depends only on rows coming back, not on the call's return code. If
        /// BOM_USAGE_ID is empty, iBOMUsageID keeps its previous value while sBOMUsage is still
        /// overwritten. Errors are shown and logged here instead of being passed on.
        /// </summary>
        private void GetFirstBomUsageId()
        {
            try
            {
                CBom oCBom = new CBom();
                if (oCBom != null)
                {
                    sErr = string.Empty;
                    DataSet odsBomUsage = new DataSet();
                    oCBom.GetBOMUsages(ref odsBomUsage, ref sErr);

                    if (odsBomUsage != null && odsBomUsage.Tables.Count > 0 && odsBomUsage.Tables[0].Rows.Count > 0)
                    {
                        if (odsBomUsage.Tables[0].Rows[0]["BOM_USAGE_ID"].ToString() != string.Empty)
                        {
                            iBOMUsageID = Convert.ToInt32(odsBomUsage.Tables[0].Rows[0]["BOM_USAGE_ID"].ToString());
                        }

                        sBOMUsage = odsBomUsage.Tables[0].Rows[0]["BOM_USAGE"].ToString();
                    }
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
        }

        /// <summary>
        /// Clears the header fields and the previous tree and search data, then checks that both a
        /// part and a usage are chosen. It builds a WHERE fragment on BOM_HDR (alias BH) and loads
        /// the first matching header. On a hit it copies the columns into the form, retitles the
        /// window, updates the recent list, fills the tree and enables buttons, in that order. With
        /// no hit it shows a message and calls ClearProcess. Exceptions after the reset step are
        /// only logged, not shown.
        /// </summary>
        private void BomSearchWithSelectedCriteria()
        {
            string sCriteria = string.Empty;
            
                
            try
            {
                // The fields are cleared before validation, so a search that stops early leaves
                // the form blank instead of showing the previous BOM.
                txtQty.Text = "";
                txtRemarks.Text = "";
                txtRevNo.Text = "";
                txtRevNo.Tag = 0;
                txtStatus.Text = "";
                txtStatus.Tag = 0;
                txtUOM.Text = "";
                txtUOM.Tag = 0;
                txtValidFrom.Text = "";
                // The reset has its own try block, so a failure while clearing is shown and
                // logged, but the search still goes on.
                try
                {
                    xtlBOM.DataSource = null;
                    oDsBomHdr = null;
                    oDsBomDtl = null;
                    sPrevSearchWord = string.Empty;
                    if (oDsPartSearch != null && oDsPartSearch.Tables.Count > 0 && oDsPartSearch.Tables[0].Rows.Count > 0)
                    {
                        oDsPartSearch.Tables[0].Rows.Clear();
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

                // Both Text and Tag must be set, because the query uses the Tag. Text typed
                // without a successful lookup, which leaves Tag null or empty, stops here with a
                // message.
                if (txtParentPartNo.Text == string.Empty || txtParentPartNo.Tag == null || txtParentPartNo.Tag.ToString() == string.Empty)
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_2404"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (txtBOMUSage.Text == string.Empty || txtBOMUSage.Tag == null || txtBOMUSage.Tag.ToString() == string.Empty)
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_2398"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The Tags are converted to int before they go into the SQL text, so a non-numeric
                // Tag throws here and ends in the logging catch. Example: part Tag 1520 and usage
                // Tag 2 give " BH.PARENT_PART_ID= 1520 AND BH.BOM_USAGE_ID =2".
                sCriteria = " BH.PARENT_PART_ID= " + Convert.ToInt32(txtParentPartNo.Tag.ToString());
                sCriteria = sCriteria + " AND BH.BOM_USAGE_ID =" + Convert.ToInt32(txtBOMUSage.Tag.ToString());

                // The type and alternate filters apply only to the bill-of-material category.
                // Product-structure searches match on part and usage alone.
                if (eBOMCategory == CEnum.BOMCategory.BILL_OF_MATERIAL)
                {
                    // The selected item is compared upper-cased. ALTERNATE maps to IS_VARIANT 0
                    // and VARIANT to 1, matching the BOM_TYPE CASE in GetBOMHeaderDetails. Any
                    // other item adds no IS_VARIANT filter.
                    if (cboBomType.SelectedItem.ToString().ToUpper().Equals("ALTERNATE"))
                    {
                        sCriteria +=" AND BH.IS_VARIANT = 0";
                    }
                    else if (cboBomType.SelectedItem.ToString().ToUpper().Equals("VARIANT"))
                    {
                        sCriteria +=" AND BH.IS_VARIANT = 1";
                    }

                    // A non-numeric alternate makes Convert.ToInt32 throw, and the search ends in
                    // the catch with only a log entry. Example: alternate 2 appends " AND
                    // BH.BOM_ALT =2".
                    if (txtAlternate.Text.ToString() != string.Empty)
                    {
                        sCriteria = sCriteria + " AND BH.BOM_ALT =" + Convert.ToInt32(txtAlternate.Text.ToString());
                    }
 
                }
                

                sErr = string.Empty;

               DataSet  oDsSearch;

                // Any result other than 1 shows a message and stops. GetBOMHeaderDetails has
                // already shown sErr by then, so the user can see two dialogs in a row.
                if (GetBOMHeaderDetails(sCriteria, out oDsSearch) != 1)
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_1332"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Only the first row is read, which matches the TOP (1) in the header query.
                if (oDsSearch != null && oDsSearch.Tables.Count > 0 && oDsSearch.Tables[0].Rows.Count > 0)
                {
                    oDsBomHdr = oDsSearch;
                    DataRow odrSearch = oDsSearch.Tables[0].Rows[0];

                    if (odrSearch != null)
                    {
                        if (odrSearch["BOM_ALT"].ToString() != string.Empty && Convert.ToInt32(odrSearch["BOM_ALT"].ToString()) > 0)
                        {
                            txtAlternate.Text = odrSearch["BOM_ALT"].ToString();
                        }
                        txtQty.Text = odrSearch["QTY"].ToString();
                        txtRemarks.Text = odrSearch["REMARKS"].ToString();
                        txtRevNo.Text = odrSearch["EXTERNAL_REV_NO"].ToString();
                        // Text shows the external revision label from the revision-series join,
                        // while Tag holds the internal revision number as a string. With no
                        // internal revision, Tag keeps the 0 set during the reset.
                        if (odrSearch["INT_REV_NO"].ToString() != "") txtRevNo.Tag = odrSearch["INT_REV_NO"].ToString();
                        txtUOM.Text = odrSearch["UOM"].ToString();
                        // VALID_FROM is parsed from its string form under the current culture. It
                        // is then shown with a two-digit day, an English abbreviated month and a
                        // four-digit year, whatever the user's culture is.
                        txtValidFrom.Text = Convert.ToDateTime(odrSearch["VALID_FROM"].ToString()).ToString("dd/MMM/yyyy", CultureInfo.CreateSpecificCulture("en-US"));
                        txtStatus.Text = odrSearch["BOM_STATUS_DESC"].ToString();

                        if (odrSearch["BOM_STATUS"].ToString() != string.Empty)
                        {
                            // BOM_STATUS 0, 1 and anything else correspond to the
                            // work-in-progress, completed and released texts produced for
                            // BOM_STATUS_DESC in the header query.
                            txtStatus.Tag = Convert.ToInt32(odrSearch["BOM_STATUS"].ToString());
                        }

                        if (odrSearch["IS_UNDER_REV"].ToString() != string.Empty)
                        {
                            IsUnderRevision = Convert.ToInt32(odrSearch["IS_UNDER_REV"].ToString());
                        }
                      
                        // After this line the alternate box always holds BOM_ALT exactly as
                        // returned, including 0 or an empty value.
                        txtAlternate.Text = odrSearch["BOM_ALT"].ToString();
                        if (odrSearch["IS_VARIANT"].ToString() != string.Empty)
                        {
                            // bAlternate becomes true when IS_VARIANT is 0 and false otherwise.
                            // nbiBuildBom_LinkClicked reads this field later.
                            bAlternate = Convert.ToInt32(odrSearch["IS_VARIANT"].ToString()) == 0 ? true : false;
                        }

                        #region BOMGroupMaster
                        // The group fields are reset to 0 and empty when the header has no group,
                        // so values from a previously loaded BOM do not carry over.
                        if (odrSearch["BOM_GROUP_ID"].ToString() != "")
                        {
                            iBOMGroupID = Convert.ToInt32(odrSearch["BOM_GROUP_ID"].ToString());
                            sBOMGroupDesc = odrSearch["BOM_GROUP"].ToString();
                        }
                        else
                        {
                            iBOMGroupID = 0;
                            sBOMGroupDesc = string.Empty;
                        }
                        #endregion

                        #region BOMUsageMaster
                        // The usage box is refreshed from the row. If the row has no usage ID, the
                        // box keeps the usage the user chose.
                        if (odrSearch["BOM_USAGE_ID"].ToString() != string.Empty)
                        {
                            txtBOMUSage.Text = odrSearch["BOM_USAGE"].ToString();
                            txtBOMUSage.Tag = Convert.ToInt32(odrSearch["BOM_USAGE_ID"].ToString());
                            
                        }
                        #endregion

                        #region BOMSTD_BOM_ID
                        // Like the group fields, iStandardBOMId is set to 0 when the header has no
                        // standard BOM, so an earlier value is not reused.
                        if (odrSearch["STD_BOM_ID"].ToString() != "")
                        {
                            iStandardBOMId = Convert.ToInt32(odrSearch["STD_BOM_ID"].ToString());
                        }
                        else
                        {
                            iStandardBOMId = 0;
                        }
                        #endregion

                        // iParentBOMId changes only when BOM_ID has a value. ReviseBOM does
                        // nothing while this field is 0 or less.
                        if (odrSearch["BOM_ID"].ToString() != string.Empty)
                        {
                            iParentBOMId = Convert.ToInt32(odrSearch["BOM_ID"].ToString());
                        }

                        // A window titled Product Structure keeps its title. Other windows are
                        // named "BOM-" plus the part number and renamed through the shared UI
                        // helper only when the title differs. Example: part 4711 gives "BOM-4711".
                        if (this.Text != "Product Structure")
                        {
                            if ("BOM-" + txtParentPartNo.Text.ToString() != this.Text)
                            {
                                this.Text = "BOM-" + txtParentPartNo.Text.ToString();
                                Shared.UIOperations.Rename(this.Text, this);
                            }
                        }
                        // The recent list and the tree are both keyed by iParentBOMId.
                        // EnableButtons runs last, so the buttons reflect the BOM that was just
                        // loaded.
                        SaveAndUpdate_RecentList(iParentBOMId);
                        FillBOMDetails(iParentBOMId, false);

                     
                        EnableButtons();
                    }
                }
                else
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_2065"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ClearProcess();
                    return;
                }

            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }

        /// <summary>
        /// Runs one query for the first BOM header that matches sCriteria. The header is joined to
        /// its parent part, unit, usage and group names, the revision series of both header and
        /// part, the part type, and any DCN object row for this BOM revision. Returns 1 on success.
        /// An empty criteria skips the query and returns the FAILED code. Any result other than 1
        /// shows sErr before returning, and exceptions are rethrown.
        /// </summary>
        private Int32 GetBOMHeaderDetails(string sCriteria, out DataSet oDsSearch)
        {
            Int32 iRetVal = (int)CEnum.ReturnCodes.FAILED;
            oDsSearch = new DataSet();
            try
            {
                var SQLString = new string[0];

                sErr = string.Empty;
                if (sCriteria != string.Empty)
                {
                    // The CASE columns turn status numbers into text: BOM_STATUS, PART_STATUS and
                    // IS_VARIANT (0 is ALTERNATE, anything else VARIANT). The revision joins match
                    // on both series ID and internal revision number. EXTERNAL_REV_NO is therefore
                    // the label of the header's revision and PART_REV_NO that of the part's. TOP
                    // (1) has no ORDER BY, so when several headers match, the database decides
                    // which one is returned.
                    SQLString = new[]
                    { "*,SELECT TOP (1) BH.*,BUM.BOM_USAGE,BGM.BOM_GROUP,RSHM.DESCR as REV_SERIES_DESCR, CASE BOM_STATUS WHEN 0 THEN 'WORK-IN-PROGRESS' WHEN 1 THEN 'COMPLETED' ELSE 'RELEASED' END BOM_STATUS_DESC, PM.PART_ID,PM.PART_NO,PM.PART_DESC,PART_TYPE_CODE,RSDM.EXTERNAL_REV_NO,UM.UOM " +
                    ", PM.PART_STATUS, PART_RSDM.EXTERNAL_REV_NO PART_REV_NO, CASE PM.PART_STATUS when 0 " +
                    " then 'WORK-IN-PROGRESS' when 1 then 'APPROVED' when 2 then 'RELEASED' ELSE 'OBSOLETED' END PART_STATUS_DESC, "+
                    "CASE BH.IS_VARIANT WHEN 0 THEN 'ALTERNATE' ELSE 'VARIANT' END BOM_TYPE,PM.UOM_CODE ,DO.DCN_ID "+
                    " FROM PART_MASTER PM " +

                    " INNER JOIN BOM_HDR BH ON " +
                    " PM.PART_ID= BH.PARENT_PART_ID " +
                    
                    " LEFT OUTER JOIN UOM_MSTR UM ON UM.UOM_CODE=PM.UOM_CODE " +

                    " LEFT OUTER JOIN BOM_USAGE_MASTER BUM ON BH.BOM_USAGE_ID = BUM.BOM_USAGE_ID "+
                    " LEFT OUTER JOIN BOM_GROUP_MASTER BGM ON BH.BOM_GROUP_ID = BGM.BOM_GROUP_ID "+
                    " LEFT OUTER JOIN REV_SERIES_HDR_MST RSHM ON " +
                    " RSHM.REV_SERIES_ID=BH.REV_SERIES_ID " + 
                    
                    " LEFT OUTER JOIN REV_SERIES_DTL_MSTR RSDM ON "+
                    " RSDM.REV_SERIES_ID=RSHM.REV_SERIES_ID "+
                    " AND BH.INT_REV_NO= RSDM.INTERNAL_REV_NO "+

                    " LEFT OUTER JOIN REV_SERIES_HDR_MST PART_RSHM ON " +
                    " PART_RSHM.REV_SERIES_ID=PM.REV_SERIES_ID " +

                    " LEFT OUTER JOIN REV_SERIES_DTL_MSTR PART_RSDM ON " +
                    " PART_RSDM.REV_SERIES_ID=PART_RSHM.REV_SERIES_ID " +
                    " AND PM.INT_REV_NO= PART_RSDM.INTERNAL_REV_NO " +
                    " " +

                    "LEFT OUTER JOIN PART_TYPE_MASTER PTM ON PTM.PART_TYPE_ID=PM.PART_TYPE_ID "+
                    "LEFT OUTER JOIN DCN_OBJECTS DO ON DO.OBJECT_ID=BH.BOM_ID AND DO.REVISION_NO=BH.INT_REV_NO AND DO.OBJECT_TYPE="+(int)Shared.Enumerators.ModuleObjects.BOM+
                    " WHERE " + sCriteria +""
                    };
                    // Unlike GetPartNos, this query goes through oTools.GetData with oTools.Native
                    // instead of CAccessGateway, and the return code is compared with 1.
                    iRetVal = oTools.GetData(oTools.Native, SQLString, ref oDsSearch, ref sErr);
                }

                // When sCriteria was empty, sErr was just cleared, so this dialog appears with an
                // empty message.
                if (iRetVal != 1)
                {
                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

            }
            catch (Exception)
            {
                throw;
            }
            return iRetVal;
        }

        /// <summary>
        /// Locks the same five controls that EnableSearchControls unlocks: part number, alternate,
        /// BOM type and the two lookup buttons. A control added to one method has to be added to
        /// the other as well.
        /// </summary>
        private void DisableSearchControls()
        {
          
            txtParentPartNo.ReadOnly = true;
            txtAlternate.ReadOnly = true;
            cboBomType.Enabled = false;
            btnBrowsePartNo.Enabled = false;
            btnBomUsage.Enabled = false;

        }

        private void EnableSearchControls()
        {
            txtParentPartNo.ReadOnly = false;
            btnBrowsePartNo.Enabled = true;
            btnBomUsage.Enabled = true;
            txtAlternate.ReadOnly = false;
            cboBomType.Enabled = true;
            
        }
      
        /// <summary>
        /// Copies the selected tree row's detail rows into a clone of oDsBomDtl and looks for an
        /// assembly document (.ASM, .SLDASM or .IAM) linked to the child part. If one is found, it
        /// is downloaded to a temp folder and passed to SHOWBOM. Otherwise, once
        /// BuildBOMValidations allows creation, a document number is chosen from CONFIG_PART flags,
        /// CreateDocStructure runs, and BuildBOM follows. Released parts are refused with a
        /// message.
        /// </summary>
        private void nbiBuildBom_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            DataSet odsBOMChild = new DataSet();

            DataSet odsBOMDtlTemp = new DataSet();
            DataSet odsIDocId = new DataSet();
            DataSet odsPart = new DataSet();
            DataSet oDsPartData = new DataSet();
            CEnum.BOMCategory eBOMCategory = CEnum.BOMCategory.BILL_OF_MATERIAL;
            bool bAlternate = false;
            int iGenoKey = 0;
            int iStatus = -1;
            bool bFromTree = true;
            bool bShowExplorer = true;
            string[] strResult = new string[1];
            string strFileType = string.Empty;
            DataRow odrSolidWRevId = null;
            int iDocSourceRev = -1;
            string sDocNo = string.Empty;
            string sDocDescr = string.Empty;
            DataSet oDsConfig = new DataSet();
            int iDocNo = -1;
            CEnum.ReturnCodes iRetval = CEnum.ReturnCodes.FAILED;
            
            try
            {
                // oDocumentTools is a form field that is replaced on each click. iObjID is reset
                // so a document ID from an earlier click is not reused.
                oDocumentTools = new Document.DocumentTools(ref oTools);
                iObjID = 0;
                iDocSourceRev = 0;
                // Clone copies only the schema, so the temp table starts empty and later receives
                // just the rows for the selected ITEM_ID. This runs before the selection check, so
                // oDsBomDtl must already be loaded.
                odsBOMDtlTemp = oDsBomDtl.Clone();

                if (xtlBOM.Selection.Count == 0) return;
                // Throwing here sends the release message to the catch below, which shows it as a
                // warning and logs it.
                if((Convert.ToInt32(xtlBOM.Selection[0]["PART_STATUS"].ToString()) == (int)Shared.Enumerators.Part_Status.RELEASED))
                {
                    throw (new Exception(WMsg.MsgManager.GetMessage("M_1530")));
                }

                // Bom or Product Structure Button Click

                if (xtlBOM.Selection[0]["IS_CONFIGURABLE"].ToString() != "" && Convert.ToInt32(xtlBOM.Selection[0]["IS_CONFIGURABLE"].ToString()) == 1)
                {
                    eBOMCategory = CEnum.BOMCategory.PRODUCT_STRUCTURE;
                    bAlternate = this.bAlternate;
                }
                else
                {
                    eBOMCategory = CEnum.BOMCategory.BILL_OF_MATERIAL;
                    bAlternate = this.bAlternate;
                }
                sErr = string.Empty;

                // Work continues only when GetBOMCategoryGenoKey returns SUCCESS. Otherwise the
                // click ends without a message.
                if (oCBOM.GetBOMCategoryGenoKey(ref iGenoKey, eBOMCategory, ref sErr) == CEnum.ReturnCodes.SUCCESS)
                {
                    // ITEM_ID is converted to int, so the filter reads like "ITEM_ID=37". Every
                    // detail row with that ID is imported into the temp table.
                    DataRow[] drPart = (oDsBomDtl.Tables[0].Select("ITEM_ID=" + Convert.ToInt32(xtlBOM.Selection[0]["ITEM_ID"])));
                    foreach (DataRow oRow in drPart)
                    {
                        odsBOMDtlTemp.Tables[0].ImportRow(oRow);
                    }
                    // Row 0 of the temp table supplies CHILD_PART_ID. If no detail row matched,
                    // this indexing throws and the catch shows the error. Only documents whose
                    // file type is one of the three assembly extensions are returned.
                    strResult[0] = "*,SELECT DI.* FROM DOC_INFO DI " +
                        "LEFT JOIN FILE_INDEX FI ON FI.FILE_ID = DI.FILE_ID " +
                        "LEFT OUTER JOIN PART_DOCUMENTS PD ON PD.IDOC_ID=DI.IDOC_ID " +
                        "WHERE PD.PART_ID=" + odsBOMDtlTemp.Tables[0].Rows[0]["CHILD_PART_ID"].ToString() + " AND (FI.FILE_TYPE='.ASM' OR  FI.FILE_TYPE='.SLDASM' OR  FI.FILE_TYPE='.IAM') ";
                    
                    if (oTools.GetData(oTools.Native, strResult, ref odsPart, ref sErr) == (Int32)CEnum.ReturnCodes.SUCCESS)
                    
                    {
                        if (odsPart != null && odsPart.Tables.Count > 0 && odsPart.Tables[0].Rows.Count > 0)
                        {
                            // The extension comes from the original file name and is upper-cased.
                            // For example, frame.sldasm gives .SLDASM, the form compared in the
                            // branch test further down.
                            strFileType = System.IO.Path.GetExtension(odsPart.Tables[0].Rows[0]["ORIGINAL_F_NAME"].ToString()).ToUpper();
                            iObjID = Convert.ToInt32(odsPart.Tables[0].Rows[0]["IDOC_ID"]);
                            iDocSourceRev = Convert.ToInt32(odsPart.Tables[0].Rows[0]["INT_REV_NO"]);

                            // The download goes to a fixed subfolder of the user's temp path. The
                            // folder is created if missing and given a trailing backslash before
                            // the file name is appended.
                            string sTargetLocation = System.IO.Path.GetTempPath() + "WRENCHTEMP";
                            string sFileName = string.Empty;
                            string sTLoc = string.Empty;
                            string strOriFileName = System.IO.Path.GetFileName(odsPart.Tables[0].Rows[0]["ORIGINAL_F_NAME"].ToString());

                            if (!System.IO.Directory.Exists(sTargetLocation))
                                System.IO.Directory.CreateDirectory(sTargetLocation);

                            if (!sTargetLocation[sTargetLocation.Length - 1].ToString().Equals(@"\"))
                            {
                                sTargetLocation += @"\";
                            }
                            sTLoc = sTargetLocation;

                            // Spaces become underscores in the saved name. For example, main
                            // frame.asm is downloaded as main_frame.asm.
                            if (strOriFileName.Contains(" "))
                            {
                                strOriFileName = strOriFileName.Replace(" ", "_");
                            }

                            sTargetLocation += strOriFileName;

                            // The download table describes a single file. The three flags are set
                            // to 1, and TARGET_LOCATION is the full temp path. FILE_ID is filled
                            // only when the DOC_INFO query returned that column.
                            DataTable dtbDownload = new DataTable("DOWNLOAD");
                            
                            dtbDownload.Columns.Add("TARGET_FILE_EXISTS", typeof(string));
                            dtbDownload.Columns.Add("CAN_OVER_WRITE", typeof(string));
                            dtbDownload.Columns.Add("NEEDS_OVER_WRITE", typeof(string));
                          
                            dtbDownload.Columns.Add("FILE_ID", typeof(string));
                            dtbDownload.Columns.Add("TARGET_LOCATION", typeof(string));
                            DataRow dr = dtbDownload.NewRow();
                            dr["TARGET_FILE_EXISTS"] = 1;
                            dr["CAN_OVER_WRITE"] = 1;
                            dr["NEEDS_OVER_WRITE"] = 1;
                            if (odsPart.Tables[0].Columns.Contains("FILE_ID"))
                                dr["FILE_ID"] = odsPart.Tables[0].Rows[0]["FILE_ID"].ToString();
                            dr["TARGET_LOCATION"] = sTargetLocation;
                            dtbDownload.Rows.Add(dr);
                            dtbDownload.AcceptChanges();

                            Utilities.DocumentTools oDownloadTools = new Utilities.DocumentTools(ref oTools);
                            // Only -1 counts as a failed download. It shows a message and ends the
                            // click without showing or building anything.
                            iRet = oDownloadTools.DownloadFile(dtbDownload, ref sErr);
                            if (iRet != -1)
                            {
                                string sSourceFile = sTargetLocation;
                                string strOriginalFileName = string.Empty;
                                string strFileDesc = string.Empty;
                                Document.DocumentTools oDocTools = new Document.DocumentTools(ref oTools);
                                if (sSourceFile != string.Empty)
                                {
                                    if (System.IO.File.Exists(sSourceFile))
                                    {
                                        // When the downloaded file's native application is Solid
                                        // Edge, oDocumentTools is told so before SHOWBOM uses it.
                                        // GetOriginalFileName takes strFileType by ref, so it can
                                        // change the value the branch below tests.
                                        int AssoApplication = oDocTools.GetNativeApplication(sSourceFile);
                                        oDocumentTools.GetOriginalFileName(sSourceFile, ref strOriginalFileName, ref strFileType, ref strFileDesc);
                                        if (AssoApplication == (int)Shared.Enumerators.Applications.SolidEdge)
                                            oDocumentTools.AssoApplication = (int)Shared.Enumerators.Applications.SolidEdge;
                                    }
                                }
                            }
                            else
                            {
                                MessageBox.Show(WMsg.MsgManager.GetMessage("M_1738"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                    // When no assembly document was found, strFileType stays empty, and the build
                    // path in the else branch is taken instead.
                    if (strFileType != string.Empty && (strFileType == ".ASM" || strFileType == ".SLDASM" || strFileType == ".IAM"))
                    {
                        bFromTree = true;
                        // SOURCE_DATA gets one row for the found document and CREATION_DATA gets
                        // one row. Only IDOC_ID, the revision, SOURCE_LOCATION and GENO_KEY come
                        // from the query, and the other values are fixed numbers passed as they
                        // stand.
                        CreateSolidEdgeViewTable(ref oDsPartData);
                        DataRow drSolidWRev = oDsPartData.Tables["SOURCE_DATA"].NewRow();
                        drSolidWRev["IDOC_ID"] = odsPart.Tables[0].Rows[0]["IDOC_ID"].ToString();
                        drSolidWRev["IORDER_ID"] = -2;
                        drSolidWRev["IREV_NO"] = odsPart.Tables[0].Rows[0]["INT_REV_NO"].ToString();
                        drSolidWRev["SOURCE_FILE"] = odsPart.Tables[0].Rows[0]["SOURCE_LOCATION"].ToString();
                        drSolidWRev["GENOKEY"] = odsPart.Tables[0].Rows[0]["GENO_KEY"].ToString();
                        drSolidWRev["MODE"] = 1;
                        drSolidWRev["USER_REV_NO"] = -1;
                        drSolidWRev["IREV_ID"] = -1;
                        drSolidWRev["SHEET_SIZE"] = -1;
                        oDsPartData.Tables["SOURCE_DATA"].Rows.Add(drSolidWRev);
                        oDsPartData.AcceptChanges();
                        odrSolidWRevId = null;
                        odrSolidWRevId = oDsPartData.Tables["CREATION_DATA"].NewRow();
                        odrSolidWRevId["MAIN_IDOC_ID"] = -1;
                        odrSolidWRevId["MAIN_IREV_NO"] = -1;
                        odrSolidWRevId["MODE"] = 1;
                        oDsPartData.Tables["CREATION_DATA"].Rows.Add(odrSolidWRevId);
                        oDsPartData.AcceptChanges();
                        iRet = oDocumentTools.SHOWBOM(odsBOMDtlTemp, oDsPartData, iObjID, iDocSourceRev, bFromTree, ref sErr);
                        /*If Solid Edge Document*/
                    }
                    else
                    {
                        bShowExplorer = true;
                        // Only a DocTypes.CREATE status continues. Any other status ends the click
                        // with no message from this method.
                        iStatus = oDocumentTools.BuildBOMValidations(odsBOMDtlTemp, ref sErr);

                        if (iStatus != (int)DocTypes.CREATE)
                        {
                            return;
                        }
                        // The CONFIG_PART flags are checked in order, and the first one equal to
                        // "1" decides the number: part number plus part type code, part number
                        // alone, or part number with iDocNo set to 1. With no flag set, sDocNo
                        // stays empty. Example: part P-100 of type code AS with the first flag on
                        // gives P-100AS.
                        strResult[0] = " *, SELECT DOC_NO_EQLTO_PART_NO,DOC_NO_EQLTO_PART_NO_PART_TYPE,DOC_NO_EQLTO_PART_NO_GENO_CODE FROM CONFIG_PART";

                        iRetval = WBizLogics.CAccessGateway.GetData(strResult, ref oDsConfig, ref sErr);
                        if (oDsConfig != null && oDsConfig.Tables.Count > 0 && oDsConfig.Tables[0].Rows.Count > 0)
                        {
                            if (oDsConfig.Tables[0].Rows[0]["DOC_NO_EQLTO_PART_NO_PART_TYPE"].ToString() == "1")
                            {
                                sDocNo = xtlBOM.Selection[0]["PART_NO"].ToString();
                                string PartType = string.Empty;
                                string strsql = "Select Part_Type_code from part_type_master,part_master where part_type_master.part_type_id=part_master.part_type_id and part_master.part_no = N'" + xtlBOM.Selection[0]["PART_NO"].ToString().Replace("'", "''") + "'";
                                // The return code of the type lookup is not checked. If the lookup
                                // yields nothing, PartType stays empty and the number is just the
                                // part number.
                                iRetval = WBizLogics.CAccessGateway.GetFieldValue(strsql, ref PartType, ref sErr);
                                sDocNo = sDocNo + PartType;

                            }
                            else if (oDsConfig.Tables[0].Rows[0]["DOC_NO_EQLTO_PART_NO"].ToString() == "1")
                            {
                                sDocNo = xtlBOM.Selection[0]["PART_NO"].ToString();
                            }
                            else if (oDsConfig.Tables[0].Rows[0]["DOC_NO_EQLTO_PART_NO_GENO_CODE"].ToString() == "1")
                            {
                                sDocNo = xtlBOM.Selection[0]["PART_NO"].ToString();
                                iDocNo = 1;
                            }
                            // The description is set only when a CONFIG_PART row exists. Otherwise
                            // sDocDescr stays empty along with sDocNo.
                            sDocDescr = xtlBOM.Selection[0]["PART_DESC"].ToString();
                        }

                        // The child part ID, chosen number, description and iDocNo go to
                        // CreateDocStructure, which fills odsBOMChild and may update iObjID. A
                        // non-success result shows sErr when it is non-empty and stops.
                        iRet = oDocumentTools.CreateDocStructure(Convert.ToInt32(xtlBOM.Selection[0]["CHILD_PART_ID"].ToString()), sDocNo, sDocDescr, iDocNo, odsBOMDtlTemp, out odsBOMChild, ref iObjID, ref sErr);
                        if (iRet != (Int32)CEnum.ReturnCodes.SUCCESS)
                        {
                            if (sErr.Length > 0) MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // iRet is SUCCESS at this point, so BuildBOM runs whenever
                        // CreateDocStructure produced a child set. BuildBOM replaces odsBOMChild
                        // through its out argument.
                        if (iRet == (Int32)CEnum.ReturnCodes.SUCCESS && odsBOMChild != null)
                        {
                            iRet = oDocumentTools.BuildBOM(odsBOMDtlTemp, odsBOMChild, out odsBOMChild, ref iObjID, bShowExplorer, ref sErr);

                        }
                    }
                    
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
                odsBOMChild = null;

            }

        }


        /// <summary>
        /// Wraps ReleaseBOM, so any exception it lets out is shown and logged here instead of
        /// escaping the menu handler.
        /// </summary>
        private void tsmReleaseBOM_Click(object sender, System.EventArgs e)
        {

            try
            {
                ReleaseBOM();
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

        }

        /// <summary>
        /// Uses the same show-and-log wrapper around CompleteBOM.
        /// </summary>
        private void tsmCompleteBOM_Click(object sender, System.EventArgs e)
        {
            try
            {
                CompleteBOM();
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
        }

        #region Revise BOM
        /// <summary>
        /// Reads the selected row's CHILD_BOM_ID and, when it is positive, raises the BOM
        /// change-request event through oTools. While this runs, the tree's selection and focus
        /// handlers are detached, bEnableSelectionChange is cleared and the tree state is saved.
        /// The finally block restores all of these.
        /// </summary>
        private void ReviseBOM()
        {
            Int32 iInternalRevNo = 0;

            BOMUtilities Bom = new BOMUtilities(ref oTools);
            string sErr = string.Empty;
            // These returns come before the try block, so the finally block below does not
            // reattach handlers that were never detached or load a state that was never saved.
            if (iParentBOMId <= 0) return;

            if (xtlBOM.Nodes.Count == 0)
                return;
            if (xtlBOM.Selection.Count == 0)
                return;
            try
            {
                // Removing a handler with a new delegate instance works because delegate equality
                // compares target and method, so the registered handlers are the ones taken off.
                xtlBOM.SelectionChanged -= new EventHandler(xtlBOM_SelectionChanged);
                this.xtlBOM.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(this.xtlBOM_FocusedNodeChanged);
                bEnableSelectionChange = false;
                SaveTreeGridState();
                if (xtlBOM.Selection[0] != null)
                    xtlBOM.MakeNodeVisible(xtlBOM.Selection[0]);

                // A row without a child BOM has an empty CHILD_BOM_ID, and nothing is revised.
                if (xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString() == "") return;

                // Example: CHILD_BOM_ID "88" raises the change-request event with 88 and 0.
                iInternalRevNo = Convert.ToInt32(xtlBOM.Selection[0]["CHILD_BOM_ID"].ToString());

                if (iInternalRevNo > 0)
                {
                    oTools.RaiseBOMCR_Event(iInternalRevNo, 0);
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
                // This block runs on every exit path after the try begins, including the early
                // return above, so the tree state and handlers are restored even when nothing was
                // revised.
                Bom = null;
                sErr = null;
                // The tree state is loaded while the handlers are still detached, so restoring the
                // layout cannot trigger them. They are attached again only afterwards.
                LoadTreeGridState();
                bEnableSelectionChange = true;
                xtlBOM.SelectionChanged += new EventHandler(xtlBOM_SelectionChanged);
                this.xtlBOM.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.xtlBOM_FocusedNodeChanged);
            }
        }
        #endregion

        /// <summary>
        /// ReviseBOM catches its own errors inside its try block. This wrapper mainly catches
        /// failures in the lines before that block, such as the BOMUtilities constructor.
        /// </summary>
        private void tsmReviseBOM_Click(object sender, System.EventArgs e)
        {
            try
            {
                ReviseBOM();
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
        }
    }
}
