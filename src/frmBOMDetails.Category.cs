/*
 * Handles item-category changes, part lookup or creation, vendor assignment and shape selection on
 * the BOM detail form. A category change first resets the category-specific controls and then
 * enables only the ones that apply. For the text category it also fills in a fixed TEXT part. The
 * part browse button either searches for an existing part or creates a new one, through the part
 * master dialog or, when the defaults allow it, by generating a number and inserting the part row
 * directly. Each successful part route fills oDsPartDetails and then runs FillPartDetails,
 * GetPartDocumentDetails and ShowCustomProperties, with the two tab-load counters zeroed. Vendors
 * and shapes picked in search dialogs are merged into oDsVendors and oDsPartDetails, and each
 * handler shows exceptions in a message box and logs them through oTools.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Shared;
using BOM;
using WBizLogics;
using Document;
using WMsg;

#region BOM
namespace BOM
{
    public partial class frmBOMDetails : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs on every change of the category combo. It first puts the form into a neutral state,
        /// with every category-specific group and panel disabled and the labels set to their
        /// defaults, and only then enables what the selected index allows. The order matters:
        /// without the reset, controls enabled for the previous category would stay active after
        /// switching.
        /// </summary>
        private void cboItemCategory_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                lblBaseQty.Text = "Quantity: *";
                grbVariableItems.Enabled = false;
                grbCircuitRef.Enabled = false;
                pnlSubstitutePanel.Enabled = false;
                pnlConversionType.Enabled = false;
                pnlSourceVendors.Enabled = false;
                lblTextItem1.Text = "Text Item 1 :";

                // With no selection the form is left in the reset state set just above.
                if (cboItemCategory.SelectedIndex == -1) return;
                // The part number box and browse button are reopened only while adding; in other
                // modes their enabled state is left as it was.
                if (eAction == CEnum.Action.ADD)
                {
                    txtPartNo.Enabled = true;
                    btnPartBrowse.Enabled = true;
                }
                // Indices 0 and 3 share one setup: circuit reference, substitutes and source
                // vendors. In EDIT mode nothing past the reset is enabled, so those areas stay
                // disabled.
                if (cboItemCategory.SelectedIndex == 0 || cboItemCategory.SelectedIndex == 3)
                {
                    if (eAction != CEnum.Action.EDIT)
                    {
                        // When the previous choice was the text category, its placeholder TEXT /
                        // TEXT ITEM pair is still in the boxes and the part number is read-only.
                        // This clears both boxes and unlocks the part number so a real part can be
                        // entered. A part number the user typed is kept.
                        if (txtPartNo.Text == "TEXT" && txtPartDesc.Text == "TEXT ITEM")
                        {
                            txtPartNo.ReadOnly = false;
                            txtPartDesc.Text = "";
                            txtPartNo.Text = "";
                        }
                        grbCircuitRef.Enabled = true;
                        pnlSubstitutePanel.Enabled = true;
                        pnlSourceVendors.Enabled = true;
                        // blFocusChange controls only whether the tab page switches; when it is
                        // false the user stays on the current tab.
                        if (blFocusChange) tbGeneral.SelectedTab = tpBOMView;
                        txtPartNo.Focus();
                    }
                }
                else if (cboItemCategory.SelectedIndex == 1)
                {
                    // Index 1 follows the same pattern as the branch above, but it enables the
                    // variable-items group and the conversion-type panel instead of the circuit
                    // reference and substitutes.
                    if (eAction != CEnum.Action.EDIT)
                    {
                        if (txtPartNo.Text == "TEXT" && txtPartDesc.Text == "TEXT ITEM")
                        {
                            txtPartNo.ReadOnly = false;
                            txtPartDesc.Text = "";
                            txtPartNo.Text = "";
                        }
                        grbVariableItems.Enabled = true;
                        pnlConversionType.Enabled = true;
                        pnlSourceVendors.Enabled = true;
                        if (blFocusChange) tbGeneral.SelectedTab = tpVariableItems;
                        // While adding, the circuit reference text is cleared; the
                        // circuit-reference group stays disabled for this category because of the
                        // reset at the top.
                        if (eAction == CEnum.Action.ADD)
                        {
                            txtCircuitRef.Text = "";
                        }
                        txtPartNo.Focus();
                    }
                }
                else
                {
                    // Any other index is the text item. Unlike the other branches, this one also
                    // runs in EDIT mode. The part fields are forced to the fixed TEXT / TEXT ITEM
                    // pair, the part number Tag is set to 1, and GetPartDetails looks that pair
                    // up.
                    grbTextItems.Enabled = true;
                    lblTextItem1.Text = "Text Item 1 :*";
                    txtPartNo.Text = "TEXT";
                    txtPartDesc.Text = "TEXT ITEM";
                    txtPartNo.Tag = 1;
                    GetPartDetails("TEXT", "TEXT ITEM");
                    // The asterisk is dropped from the quantity label, so quantity is not marked
                    // as required for text items.
                    lblBaseQty.Text = "Quantity: ";
                    // The placeholder part number is locked; the branches for the other categories
                    // unlock it again when they find the placeholder pair.
                    txtPartNo.ReadOnly = true;
                    if (blFocusChange) tbGeneral.SelectedTab = tpTextItems;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown first and then logged. A failure inside the logger is swallowed
                // so it does not replace the message the user already saw.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }
        /// <summary>
        /// Finds or creates the part for the BOM line. When rbExistingPart is checked, a filtered
        /// part search opens. When rbNewPart is checked, a part is created, and the route depends
        /// on whether xtlGenealogy has nodes and on the default properties stored for iPartGenKey.
        /// Every successful route leaves the chosen part in oDsPartDetails and pushes it into the
        /// form with the same FillPartDetails / GetPartDocumentDetails / ShowCustomProperties
        /// sequence.
        /// </summary>
        private void btnPartBrowse_Click(object sender, System.EventArgs e)
        {
            #region Variable Declaration

            string sSearchCriteria = string.Empty;
            string sGenealogyString = string.Empty;
            int iGenMinLevel = -1;
            LevelManager.LevelTools oLevelTools = new LevelManager.LevelTools(ref oTools);
            CPartMaster oPartMaster = new CPartMaster();
            cPlant oPlant = new cPlant(ref oTools);
            System.Data.DataSet oDs = new System.Data.DataSet();
            int iStatusID = 0;
            #endregion
            #region Try
            try
            {
                // These query slots are shared fields. Clearing them means only the statements
                // this method sets are present; the new-part path fills slots 0 and 1 and leaves
                // slot 2 empty.
                sQuery[0] = "";
                sQuery[1] = "";
                sQuery[2] = "";
                // The genealogy string built for the part object is handed to the search dialog.
                // The return code goes into iGenMinLevel, which later in this method also receives
                // the return codes of the generator and the plant calls.
                iGenMinLevel = oLevelTools.Get_Genealogy_String(Enumerators.Objects.Part, iPartGenKey, ref sGenealogyString, ref sErr);
                #region Existing Part

                if (rbExistingPart.Checked == true)
                {
                    // The obsolete status code is kept so that obsolete parts can be excluded from
                    // the search filter.
                    iStatusID = Convert.ToInt32(Enumerators.Part_Status.PartObsolete);

                    // Both branches build the same filter, apart from one space. It excludes part
                    // id 1, the parent part and obsolete parts. Example: iParent_PartID 57 gives "
                    // PART_MASTER.PART_ID!= 1 AND PART_MASTER.PART_ID != 57 AND
                    // PART_MASTER.PART_STATUS != " followed by the obsolete code.
                    if (eBOMCategory == CEnum.BOMCategory.Alternative)
                    {
                        sSearchCriteria = " PART_MASTER.PART_ID!= 1 AND PART_MASTER.PART_ID != " + iParent_PartID + " AND PART_MASTER.PART_STATUS != " + iStatusID;
                    }
                    else
                    {
                        sSearchCriteria = " PART_MASTER.PART_ID!= 1 AND PART_MASTER.PART_ID != " + iParent_PartID + " AND PART_MASTER.PART_STATUS !=" + iStatusID;
                    }

                    // For category 1, only parts with IS_CIR_REF_REQD = 0 are offered; the
                    // circuit-reference group is disabled for that category.
                    if (cboItemCategory.SelectedIndex == 1)
                    {
                        sSearchCriteria = sSearchCriteria + " AND PART_MASTER.IS_CIR_REF_REQD= 0";
                    }
                    // The search runs as a modal dialog. Its results are read after ShowDialog
                    // returns and before Dispose is called.
                    PartMaster.frmPartSearch frmPartSearch = new PartMaster.frmPartSearch(ref oTools, 1, sSearchCriteria);
                    frmPartSearch.GenealogyString = sGenealogyString;
                    frmPartSearch.AllowChange = 1;
                    frmPartSearch.CanChangePlant = Enumerators.CanChangePlant.Yes;
                    frmPartSearch.ObjSharingStatus = Enumerators.ObjectSharingStatus.Private;
                    frmPartSearch.MaximizeBox = false;
                    frmPartSearch.MinimizeBox = false;
                    frmPartSearch.ShowDialog();
                    // oDsPartDetails is overwritten with whatever the dialog returns, even null.
                    // The form fields are refreshed only when at least one row came back.
                    oDsPartDetails = frmPartSearch.PropDsSearchResults;
                    frmPartSearch.Dispose();
                    if (oDsPartDetails != null && oDsPartDetails.Tables.Count > 0 && oDsPartDetails.Tables[0].Rows.Count > 0)
                    {
                        // The tab-load counters are zeroed both before and after the two loaders,
                        // so they are 0 on exit whatever the loaders leave in them.
                        FillPartDetails(oDsPartDetails);
                        iDocumentsTabLoad = 0;
                        iCoustomTabLoad = 0;
                        GetPartDocumentDetails();
                        ShowCustomProperties();
                        iDocumentsTabLoad = 0;
                        iCoustomTabLoad = 0;
                    }
                }
                #endregion
                #region New Part

                else if (rbNewPart.Checked == true)
                {
                    // New-part path. iSelectedLogic holds the id of the part that is created or
                    // returned.
                    DataTable dtGenealogy = new DataTable();
                    PartMaster.frmPartMaster frmPartMaster = null;
                    NumberGenerator.NumberGen oNumberGenerator = new NumberGenerator.NumberGen(ref oTools);
                    string sNumber = string.Empty;
                    DataSet oDsParams = new DataSet();
                    int iSelectedLogic = -1;

                    // An empty genealogy tree opens the part master dialog constructed with true,
                    // and the user enters the part there. Otherwise the stored defaults for
                    // iPartGenKey drive creation.
                    if (xtlGenealogy.Nodes.Count <= 0)
                    {
                        frmPartMaster = new PartMaster.frmPartMaster(ref oTools, true);
                        frmPartMaster.ShowDialog();

                        if (frmPartMaster.oDsPartDetails != null && frmPartMaster.oDsPartDetails.Tables.Count > 0 && frmPartMaster.oDsPartDetails.Tables[0].Rows.Count > 0)
                        {
                            oDsPartDetails = frmPartMaster.oDsPartDetails;
                            // The dialog's part id is written into row 0 before the reload,
                            // because the reload filters on that id. Example: iPartID 812 gives
                            // the filter " PM.PART_ID = 812".
                            iSelectedLogic = frmPartMaster.iPartID;
                            oDsPartDetails.Tables[0].Rows[0]["PART_ID"] = iSelectedLogic;
                            string sWhere = " PM.PART_ID = " + iSelectedLogic + "";
                            // The reload refills oDsPartDetails from the data source. A result
                            // other than SUCCESS is raised as an exception that carries sErr.
                            if (oPartMaster.GetPartDetails(ref oTools, ref oDsPartDetails, sWhere, ref sErr) != CEnum.ReturnCodes.SUCCESS)
                            {
                                throw (new Exception(sErr));
                            }

                            FillPartDetails(oDsPartDetails);
                            iDocumentsTabLoad = 0;
                            iCoustomTabLoad = 0;
                            GetPartDocumentDetails();
                            ShowCustomProperties();
                            iDocumentsTabLoad = 0;
                            iCoustomTabLoad = 0;
                        }

                    }
                    else
                    {
                        CEnum.ReturnCodes eReturn = CEnum.ReturnCodes.FAILURE;
                        string sDate = string.Empty;
                        int iMax = -1;
                        int iNext_Id = -1;
                        DataTable dtGenProps = new DataTable();
                        // Takes a standalone copy of the genealogy tree's current view. The copy
                        // is attached to the defaults and handed to the part master dialogs below.
                        dtGenProps = ((DataView)xtlGenealogy.DataSource).ToTable();

                        // When iPartGenKey is 0 or less, nothing is fetched, and
                        // oDsDefaultProperties keeps whatever it already held.
                        if (iPartGenKey > 0)
                        {
                            oPartMaster.GetDefaultProperties(iPartGenKey, ref oDsDefaultProperties, ref sErr);
                            if (oDsDefaultProperties != null && oDsDefaultProperties.Tables.Count > 0 && oDsDefaultProperties.Tables[0].Rows.Count > 0)
                            {
                                // The tree copy is added as TS_Table1 only when default rows were
                                // found.
                                dtGenProps.TableName = "TS_Table1";
                                oDsDefaultProperties.Tables.Add(dtGenProps);
                            }
                        }

                        // Without default rows this branch ends without showing any dialog or
                        // message.
                        if (oDsDefaultProperties != null && oDsDefaultProperties.Tables.Count > 0 && oDsDefaultProperties.Tables[0].Rows.Count > 0)
                        {
                            // Automatic path, taken when a numbering template id is present and
                            // CheckMandatoryValues succeeds. The else-if branches that follow
                            // cover the other combinations.
                            if (oDsDefaultProperties.Tables[0].Rows[0]["PART_NUM_TMPL_ID"] != DBNull.Value && CheckMandatoryValues(oDsDefaultProperties, ref sErr) == CEnum.ReturnCodes.SUCCESS)
                            {
                                // oDsParams was created empty above, so this always builds its
                                // FIELD_NAME/VALUE table keyed on FIELD_NAME. Because of the key,
                                // adding a second row with the same FIELD_NAME would throw a
                                // ConstraintException.
                                if (oDsParams == null || oDsParams.Tables.Count == 0)
                                {
                                    oDsParams.Tables.Add();
                                    oDsParams.Tables[0].Columns.Add("FIELD_NAME", typeof(string));
                                    oDsParams.Tables[0].Columns.Add("VALUE", typeof(string));
                                    oDsParams.AcceptChanges();
                                    oDsParams.Tables[0].PrimaryKey = new DataColumn[] { oDsParams.Tables[0].Columns["FIELD_NAME"] };
                                    oDsParams.AcceptChanges();
                                }
                                DataSet oDsLevels = new DataSet();
                                DataSet oDsGenLevels = new DataSet();
                                DataRow dr = null;

                                // Builds the generator parameters, mapping each part level's field
                                // name to the level code along the part's genealogy chain. An
                                // empty GENO_KEY skips this, and the generator then receives an
                                // empty parameter table.
                                if (oDsDefaultProperties.Tables[0].Rows[0]["GENO_KEY"].ToString() != string.Empty)
                                {
                                    // The "*," prefix is kept exactly as written in both GetData
                                    // queries. A GetData return of 1 is treated as success; any
                                    // other value skips the parameter rows without an error.
                                    sQuery[0] = "*,SELECT LEVEL_NUMBER,LEVEL_FIELD_NAME FROM LEVEL_MASTER  WHERE LEVEL_NUMBER>=0 AND OBJECT=" + (int)Enumerators.Objects.Part + " ORDER BY LEVEL_NUMBER ";
                                    if (oTools.GetData(oTools.Native, sQuery, ref oDsLevels, ref sErr) == 1)
                                    {
                                        if (oDsLevels != null && oDsLevels.Tables.Count > 0 && oDsLevels.Tables[0].Rows.Count > 0)
                                        {
                                            // A recursive common table expression starts at the
                                            // default GENO_KEY and follows PARENT_GENO_KEY upward,
                                            // keeping ancestors whose LEVEL_NUMBER is 0 or more,
                                            // ordered by level. Example: a node at level 2 whose
                                            // parents sit at levels 1 and 0 yields three rows.
                                            sQuery[0] = "*,WITH GENOLEVEL ( GENO_KEY, PARENT_GENO_KEY, LEVEL_CODE,LEVEL_NUMBER) AS (SELECT ROOT.GENO_KEY, ROOT.PARENT_GENO_KEY, ROOT.LEVEL_CODE,LEVEL_NUMBER FROM GENEALOGY ROOT  WHERE ROOT.GENO_KEY = " + Convert.ToInt32(oDsDefaultProperties.Tables[0].Rows[0]["GENO_KEY"].ToString()) + " UNION ALL  SELECT CHILD.GENO_KEY, CHILD.PARENT_GENO_KEY, CHILD.LEVEL_CODE,CHILD.LEVEL_NUMBER FROM GENOLEVEL PARENT, GENEALOGY CHILD WHERE PARENT.PARENT_GENO_KEY = CHILD.GENO_KEY AND CHILD.LEVEL_NUMBER>=0) SELECT GENO_KEY,  PARENT_GENO_KEY,LEVEL_CODE,LEVEL_NUMBER FROM GENOLEVEL ORDER BY LEVEL_NUMBER";
                                            if (oTools.GetData(oTools.Native, sQuery, ref oDsGenLevels, ref sErr) == 1)
                                            {
                                                if (oDsGenLevels != null && oDsGenLevels.Tables.Count > 0 && oDsGenLevels.Tables[0].Rows.Count > 0)
                                                {
                                                    DataRow[] dRows = null;
                                                    foreach (DataRow drLevel in oDsLevels.Tables[0].Rows)
                                                    {
                                                        dr = null;
                                                        // For each defined level, the chain row at the same
                                                        // level supplies the value, and levels missing from
                                                        // the chain add no row. Example: if level 1 has
                                                        // field name F and the chain's level-1 code is C,
                                                        // the row F = C is added.
                                                        dRows = oDsGenLevels.Tables[0].Select("LEVEL_NUMBER =" + Convert.ToInt32(drLevel["LEVEL_NUMBER"].ToString()));
                                                        if (dRows.Length != 0)
                                                        {
                                                            dr = oDsParams.Tables[0].NewRow();
                                                            dr["FIELD_NAME"] = drLevel["LEVEL_FIELD_NAME"].ToString();
                                                            dr["VALUE"] = dRows[0]["LEVEL_CODE"].ToString();
                                                            oDsParams.Tables[0].Rows.Add(dr);
                                                            oDsParams.AcceptChanges();
                                                        }
                                                    }
                                                }

                                            }

                                        }

                                    }
                                }
                                // The template id is parsed from row 0. oDsUpdateFlag is recreated
                                // so the generator fills a fresh dataset.
                                int iTemplateID = Convert.ToInt32(oDsDefaultProperties.Tables[0].Rows[0]["PART_NUM_TMPL_ID"].ToString());
                                oDsUpdateFlag = null;
                                oDsUpdateFlag = new DataSet();
                                // A CAN_CHANGE_NUM_LOGIC of 0 selects the mode "TEMPLATE", and any
                                // other value selects "CAN_CHANGE_TEMPLATE". The number comes back
                                // in sNumber and the chosen template in iSelectedTempl_id.
                                if (Convert.ToInt32(oDsDefaultProperties.Tables[0].Rows[0]["CAN_CHANGE_NUM_LOGIC"]) == 0)
                                {
                                    iGenMinLevel = oNumberGenerator.Generate(iTemplateID, "TEMPLATE", Type.Missing, ref sNumber, ref sErr, oDsParams, ref oDsUpdateFlag, ref iSelectedTempl_id, false);
                                }
                                else
                                {
                                    iGenMinLevel = oNumberGenerator.Generate(iTemplateID, "CAN_CHANGE_TEMPLATE", Type.Missing, ref sNumber, ref sErr, oDsParams, ref oDsUpdateFlag, ref iSelectedTempl_id, false);
                                }

                                // Only a generator return of 1 continues. Any other value ends
                                // this branch without a message.
                                if (iGenMinLevel == 1)
                                {

                                    txtPartNo.Text = sNumber;
                                    txtPartDesc.Text = oDsDefaultProperties.Tables[0].Rows[0]["PART_DESC"].ToString();
                                    txtUOM.Text = oDsDefaultProperties.Tables[0].Rows[0]["UOM"].ToString();

                                    // Reads the next part id from NEXT_PART_ID in SYS_COUNTERS
                                    // into iMax. A FAILURE result is raised with sErr.
                                    eReturn = CAccessGateway.GetNextID("NEXT_PART_ID", "SYS_COUNTERS", ref iMax, ref sErr);
                                    if (eReturn == CEnum.ReturnCodes.FAILURE)
                                    {
                                        throw (new Exception(sErr));
                                    }
                                    bool bValidate = false;
                                    #region Validate
                                    // Validate works on row 0 of the defaults, so any missing
                                    // columns are added first. Only PART_NO is given a value here;
                                    // the others stay empty.
                                    if (!oDsDefaultProperties.Tables[0].Columns.Contains("PART_NO"))
                                    {
                                        oDsDefaultProperties.Tables[0].Columns.Add("PART_NO", typeof(string));
                                    }
                                    if (!oDsDefaultProperties.Tables[0].Columns.Contains("SHAPE_CODE"))
                                    {
                                        oDsDefaultProperties.Tables[0].Columns.Add("SHAPE_CODE", typeof(string));
                                    }
                                    if (!oDsDefaultProperties.Tables[0].Columns.Contains("WORK_FLOW_TEAM_CODE"))
                                    {
                                        oDsDefaultProperties.Tables[0].Columns.Add("WORK_FLOW_TEAM_CODE", typeof(string));
                                    }
                                    if (!oDsDefaultProperties.Tables[0].Columns.Contains("SOURCE_NAME"))
                                    {
                                        oDsDefaultProperties.Tables[0].Columns.Add("SOURCE_NAME", typeof(string));
                                    }
                                    if (!oDsDefaultProperties.Tables[0].Columns.Contains("SOURCE_ID"))
                                    {
                                        oDsDefaultProperties.Tables[0].Columns.Add("SOURCE_ID", typeof(int));
                                    }
                                    if (!oDsDefaultProperties.Tables[0].Columns.Contains("UOM_CODE"))
                                    {
                                        oDsDefaultProperties.Tables[0].Columns.Add("UOM_CODE", typeof(string));
                                    }
                                    if (!oDsDefaultProperties.Tables[0].Columns.Contains("END_OF_LIFE"))
                                    {
                                        oDsDefaultProperties.Tables[0].Columns.Add("END_OF_LIFE", typeof(string));
                                    }
                                    if (!oDsDefaultProperties.Tables[0].Columns.Contains("SHAPE_ID"))
                                    {
                                        oDsDefaultProperties.Tables[0].Columns.Add("SHAPE_ID", typeof(string));
                                    }
                                    if (!oDsDefaultProperties.Tables[0].Columns.Contains("VALID_FROM"))
                                    {
                                        oDsDefaultProperties.Tables[0].Columns.Add("VALID_FROM", typeof(string));
                                    }
                                    oDsDefaultProperties.AcceptChanges();
                                    // A blank generated number returns from the method without
                                    // creating a part or showing a message.
                                    if (txtPartNo.Text.Trim().Length > 0)
                                    {
                                        oDsDefaultProperties.Tables[0].Rows[0]["PART_NO"] = txtPartNo.Text.Trim();
                                    }
                                    else
                                    {
                                        return;
                                    }
                                    // Only a FAILURE return from Validate stops creation, and it
                                    // is raised as an exception carrying sErr.
                                    if (oPartMaster.Validate(ref oDsDefaultProperties, ref bValidate, "ADD", ref sErr) == CEnum.ReturnCodes.FAILURE)
                                    {
                                        throw (new Exception(sErr));
                                    }
                                    #endregion

                                    // Sets the initial part status. It stays 0 when
                                    // IS_APPROVAL_REQD is "1". Otherwise it is 1 for design-driven
                                    // parts and 2 for all others. Example: approval "0" and
                                    // design-driven "1" give status 1.
                                    int iStatus = 0;

                                    if (oDsDefaultProperties.Tables[0].Rows[0]["IS_APPROVAL_REQD"].ToString() != "1")
                                    {
                                        if (oDsDefaultProperties.Tables[0].Rows[0]["IS_DESIGN_DRIVEN"].ToString() == "1")
                                        {
                                            iStatus = 1;
                                        }
                                        else
                                        {
                                            iStatus = 2;
                                        }
                                    }

                                    // CREATED_ON uses the date returned by GetDate. If the date
                                    // cannot be read, or the part number is blank, the method
                                    // returns without a message.
                                    if (CAccessGateway.GetDate(ref sDate, ref sErr) == CEnum.ReturnCodes.FAILURE) return;
                                    if (txtPartNo.Text.ToString().Trim() == string.Empty) return;
                                    // The insert is built by string concatenation. Text values go
                                    // through oTools.CompileSQL as N'' literals, while
                                    // REV_SERIES_ID is inserted as raw text. ERP_STATUS,
                                    // INT_REV_NO and INT_REV_NO_INDEX are set to 0 and SRV_ID to
                                    // 1. The Convert.ToInt32 calls throw on empty or non-numeric
                                    // flag values, and the catch reports that.
                                    sQuery[0] = "INSERT INTO PART_MASTER(PART_ID,PART_NO,PART_DESC,GENO_KEY,ERP_STATUS,CREATED_BY,PART_STATUS," +
                                        "UOM_CODE,INT_REV_NO,INT_REV_NO_INDEX,REV_SERIES_ID,CREATED_ON,SRV_ID,PART_TYPE_ID, " +
                                        "IS_DESIGN_DRIVEN, IS_CONFIGURABLE,IS_ASSEMBLY, IS_ASSEMBLY_DRIVEN,IS_APPROVAL_REQD) " +
                                        "values(" + iMax + ",N'" + oTools.CompileSQL(txtPartNo.Text.ToString().Trim()) + "',N'" + oTools.CompileSQL(txtPartDesc.Text.ToString().Trim()) + "'," + Convert.ToInt32(oDsDefaultProperties.Tables[0].Rows[0]["GENO_KEY"].ToString()) +
                                        ",0,N'" + oTools.CompileSQL(oTools.LoginName.ToString()) + "'," + iStatus + ",N'" + oTools.CompileSQL(oDsDefaultProperties.Tables[0].Rows[0]["UOM_CODE"].ToString()) +
                                        "',0,0," + oDsDefaultProperties.Tables[0].Rows[0]["REV_SERIES_ID"].ToString() + ",N'" + sDate + "',1," + Convert.ToInt32(oDsDefaultProperties.Tables[0].Rows[0]["PART_TYPE_ID"].ToString()) + "," +
                                        Convert.ToInt32(oDsDefaultProperties.Tables[0].Rows[0]["IS_DESIGN_DRIVEN"].ToString()) + "," + Convert.ToInt32(oDsDefaultProperties.Tables[0].Rows[0]["IS_CONFIGURABLE"].ToString()) + "," +
                                        Convert.ToInt32(oDsDefaultProperties.Tables[0].Rows[0]["IS_ASSEMBLY"].ToString()) + "," + Convert.ToInt32(oDsDefaultProperties.Tables[0].Rows[0]["IS_ASSEMBLY_DRIVEN"].ToString()) + "," +
                                        Convert.ToInt32(oDsDefaultProperties.Tables[0].Rows[0]["IS_APPROVAL_REQD"].ToString()) + " )";
                                    // The counter is advanced to one past the id used. Example:
                                    // iMax 1500 inserts PART_ID 1500 and sets NEXT_PART_ID to
                                    // 1501. iSelectedLogic keeps 1500 for the reload.
                                    iNext_Id = iMax + 1;
                                    sQuery[1] = "UPDATE  SYS_COUNTERS SET NEXT_PART_ID =  " + iNext_Id;
                                    iSelectedLogic = iMax;
                                    // The insert in slot 0 and the counter update in slot 1 are
                                    // submitted in one ExecuteSQL call. Slot 2 is still empty from
                                    // the reset at the top.
                                    if (CAccessGateway.ExecuteSQL(sQuery, ref sQueryStatus, ref sErr) == CEnum.ReturnCodes.FAILURE)
                                    {
                                        throw (new Exception("Failed to create new Part. "));
                                    }

                                    // Links the new part to the current plant miPlantID, reads the
                                    // plant attributes into oDs, and saves their values for the
                                    // new part. Each step must return 1; otherwise an exception
                                    // with that step's own message is raised.
                                    iGenMinLevel = oPlant.LinkToPlant((int)Enumerators.Objects.Part, iMax, CAccessGateway.miPlantID, 0, ref sErr);
                                    if (iGenMinLevel != 1)
                                    {
                                        eReturn = CEnum.ReturnCodes.FAILURE;
                                        throw (new Exception("Failed to retrieve plant related data."));
                                    }
                                    iGenMinLevel = oPlant.GetAttributes(ref oDs, ref sErr);
                                    if (iGenMinLevel != 1)
                                    {
                                        eReturn = CEnum.ReturnCodes.FAILURE;
                                        throw (new Exception("Failed to retrieve attributes related data."));
                                    }
                                    iGenMinLevel = oPlant.SaveAttributeValues(iMax, (int)Enumerators.Objects.Part, 0, CAccessGateway.miPlantID, ref oDs, ref sErr);
                                    if (iGenMinLevel != 1)
                                    {
                                        eReturn = CEnum.ReturnCodes.FAILURE;
                                        throw (new Exception("Failed to save attributes data."));
                                    }

                                    // This reload uses the overload that takes an id. eReturn
                                    // receives its result, but filling the form depends only on
                                    // rows being present.
                                    eReturn = oPartMaster.GetPartDetails(iSelectedLogic, ref oDsPartDetails, ref sErr);

                                    if (oDsPartDetails != null && oDsPartDetails.Tables.Count > 0 && oDsPartDetails.Tables[0].Rows.Count > 0)
                                    {
                                        FillPartDetails(oDsPartDetails);
                                        iDocumentsTabLoad = 0;
                                        iCoustomTabLoad = 0;
                                        GetPartDocumentDetails();
                                        ShowCustomProperties();
                                        iDocumentsTabLoad = 0;
                                        iCoustomTabLoad = 0;
                                    }
                                }
                            }
                            else if (oDsDefaultProperties.Tables[0].Rows[0]["PART_NUM_TMPL_ID"] != DBNull.Value && CheckMandatoryValues(oDsDefaultProperties, ref sErr) == CEnum.ReturnCodes.FAILURE && Convert.ToInt32(oDsDefaultProperties.Tables[0].Rows[0]["CAN_CHANGE_NUM_LOGIC"]) == 0)
                            {
                                // This dialog and the three that follow are built the same way,
                                // with the defaults and the tree copy and with ApplyFalse set
                                // before ShowDialog. The branches differ only in the template,
                                // mandatory-check and change-logic conditions that select them.
                                frmPartMaster = new PartMaster.frmPartMaster(ref oTools, iPartGenKey, ref oDsDefaultProperties, dtGenProps);
                                frmPartMaster.ApplyFalse = true;
                                frmPartMaster.ShowDialog();
                            }
                            else if (oDsDefaultProperties.Tables[0].Rows[0]["PART_NUM_TMPL_ID"] != DBNull.Value && CheckMandatoryValues(oDsDefaultProperties, ref sErr) == CEnum.ReturnCodes.SUCCESS && Convert.ToInt32(oDsDefaultProperties.Tables[0].Rows[0]["CAN_CHANGE_NUM_LOGIC"]) == 1)
                            {
                                frmPartMaster = new PartMaster.frmPartMaster(ref oTools, iPartGenKey, ref oDsDefaultProperties, dtGenProps);
                                frmPartMaster.ApplyFalse = true;
                                frmPartMaster.ShowDialog();
                            }
                            else if (oDsDefaultProperties.Tables[0].Rows[0]["PART_NUM_TMPL_ID"] != DBNull.Value && CheckMandatoryValues(oDsDefaultProperties, ref sErr) == CEnum.ReturnCodes.FAILURE && Convert.ToInt32(oDsDefaultProperties.Tables[0].Rows[0]["CAN_CHANGE_NUM_LOGIC"]) == 1)
                            {
                                frmPartMaster = new PartMaster.frmPartMaster(ref oTools, iPartGenKey, ref oDsDefaultProperties, dtGenProps);
                                frmPartMaster.ApplyFalse = true;
                                frmPartMaster.ShowDialog();
                            }
                            else
                            {
                                frmPartMaster = new PartMaster.frmPartMaster(ref oTools, iPartGenKey, ref oDsDefaultProperties, dtGenProps);
                                frmPartMaster.ApplyFalse = true;
                                frmPartMaster.ShowDialog();
                            }

                            // frmPartMaster is still null when the automatic path ran, so this
                            // reload applies only after one of the dialogs above was shown.
                            if (frmPartMaster != null)
                            {
                                if (frmPartMaster.oDsPartDetails != null && frmPartMaster.oDsPartDetails.Tables.Count > 0 && frmPartMaster.oDsPartDetails.Tables[0].Rows.Count > 0)
                                {
                                    oDsPartDetails = frmPartMaster.oDsPartDetails;
                                    iSelectedLogic = frmPartMaster.iPartID;
                                    oDsPartDetails.Tables[0].Rows[0]["PART_ID"] = iSelectedLogic;
                                    // As in the empty-tree path, the returned id is written into
                                    // row 0 and used as the filter. Example: part 812 gives "
                                    // PM.PART_ID = 812".
                                    string sWhere = " PM.PART_ID = " + iSelectedLogic + "";
                                    if (oPartMaster.GetPartDetails(ref oTools, ref oDsPartDetails, sWhere, ref sErr) != CEnum.ReturnCodes.SUCCESS)
                                    {
                                        throw (new Exception(sErr));
                                    }

                                    FillPartDetails(oDsPartDetails);
                                    iDocumentsTabLoad = 0;
                                    iCoustomTabLoad = 0;
                                    GetPartDocumentDetails();
                                    ShowCustomProperties();
                                    iDocumentsTabLoad = 0;
                                    iCoustomTabLoad = 0;
                                }
                            }
                        }
                    }
                }
                #endregion
            }
            #endregion
            #region Catch
            catch (Exception t)
            {
                System.Windows.Forms.MessageBox.Show(t.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(t.ToString(), t.Message, "", this.Name, "BOM");
                }
                catch { }
            }
            #endregion
            #region Finally
            finally
            {
                // Runs on every exit, including the early returns above.
                sSearchCriteria = null;
            }
            #endregion
        }

        /// <summary>
        /// Pressing Enter with non-blank text looks up the typed part number with an empty
        /// description. The text is passed to GetPartDetails untrimmed.
        /// </summary>
        private void txtPartNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (txtPartNo.Text.Trim() != "")
                {
                    GetPartDetails(txtPartNo.Text, "");
                }
            }
        }

        /// <summary>
        /// Checking the box clears and locks the quantity, clears gross weight, and recalculates
        /// the conversion quantities with the quantity now empty. Unchecking only unlocks the
        /// quantity box; the cleared values are not restored.
        /// </summary>
        private void chkAsReqd_CheckStateChanged(object sender, EventArgs e)
        {
            if (chkAsReqd.CheckState == CheckState.Checked)
            {
                txtQty.Text = "";
                txtQty.ReadOnly = true;
                txtGrossWeight.Text = "";
                UpdateConversionQty(ref oDsConversionTypes);
            }
            else
            {
                txtQty.ReadOnly = false;
            }

        }

        private void chkAsReqd_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Merges the vendors picked in the vendor search into oDsVendors. Codes not already
        /// present are appended, and their priorities continue upward from the current maximum.
        /// </summary>
        private void btnAssign_Click(object sender, EventArgs e)
        {
            int iReturn = -1;
            DataSet oDsVendorList = new DataSet();
            WMstLogics.CSourceMaster oSourceMaster = new WMstLogics.CSourceMaster();
            DataRow drFind;
            DataRow drVendor;
            int iPriority = 1;
            try
            {
                Search.CommomSearch oSearch = new Search.CommomSearch(ref oTools);
                // A Get_Vendor result of 1 means the search succeeded. Any other value, or an
                // empty selection, leaves the vendor list unchanged.
                iReturn = oSearch.Get_Vendor(ref oDsVendorList, ref sErr);
                if (iReturn == 1)
                {
                    if (oDsVendorList != null && oDsVendorList.Tables.Count > 0 && oDsVendorList.Tables[0].Rows.Count > 0)
                    {
                        // When no vendor table has been loaded yet, the approved vendors for id 0
                        // are loaded first. If that load fails, its message is shown and nothing
                        // is merged.
                        if (oDsVendors == null || oDsVendors.Tables.Count == 0)
                        {
                            sErr = string.Empty;
                            if (oSourceMaster.GetApprovedVendors(0, ref oDsVendors, ref sErr) == CEnum.ReturnCodes.FAILURE)
                            {
                                MessageBox.Show(sErr, this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                            // The vendor list shows the new table, as FillVendors shows the one it loads.
                            xtlVendors.DataSource = oDsVendors.Tables[0].DefaultView;
                        }
                        if (oDsVendors != null && oDsVendors.Tables.Count > 0)
                        {
                            if (oDsVendors.Tables[0].Rows.Count > 0)
                            {
                                // Priorities continue from MAX(PRIORITY) + 1, and start at 1 when
                                // the table is empty. Example: existing priorities 1, 2 and 3 plus
                                // two new vendors give 4 and 5. A vendor already in the list is
                                // skipped and does not use up a number.
                                iPriority = Convert.ToInt32(oDsVendors.Tables[0].Compute("MAX(PRIORITY)", ""));
                                iPriority++;
                            }
                            foreach (DataRow drSelected in oDsVendorList.Tables[0].Rows)
                            {
                                // Rows.Find requires the vendor table to have a primary key; the
                                // selected VENDOR_CODE is the value it looks up.
                                drFind = oDsVendors.Tables[0].Rows.Find(drSelected["VENDOR_CODE"]);
                                if (drFind == null)
                                {
                                    drVendor = oDsVendors.Tables[0].NewRow();
                                    drVendor["VENDOR_CODE"] = drSelected["VENDOR_CODE"].ToString();
                                    drVendor["VENDOR_NAME"] = drSelected["VENDOR_NAME"].ToString();
                                    drVendor["PRIORITY"] = iPriority;
                                    oDsVendors.Tables[0].Rows.Add(drVendor);
                                    // Each added row is committed at once, so its RowState is
                                    // Unchanged rather than Added.
                                    oDsVendors.Tables[0].AcceptChanges();
                                    iPriority = iPriority + 1;
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception t)
            {
                System.Windows.Forms.MessageBox.Show(t.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(t.ToString(), t.Message, "", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                oDsVendorList = null;
                oSourceMaster = null;
                drFind = null;
                drVendor = null;
            }
        }

        /// <summary>
        /// Requires a part to be loaded first; otherwise message M_2612 is shown. The search offers
        /// only shapes with a non-empty formula and all nine constants equal to zero. The selected
        /// shape goes to the shape box (its id in Tag), the formula box and row 0 of
        /// oDsPartDetails, and then FillAttributeFromShape runs with 0.
        /// </summary>
        private void btnbrowseShape_Click(object sender, System.EventArgs e)
        {
            #region Variable Declaration
            DataSet oDSShape = new DataSet();
            string sCriteria = string.Empty;
            #endregion

            #region Try
            try
            {
                if (oDsPartDetails == null || oDsPartDetails.Tables.Count == 0 || oDsPartDetails.Tables[0].Rows.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show(MsgManager.GetMessage("M_2612"), this.oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }
                sCriteria = " FORMULA <>'' AND FORMULA IS NOT NULL AND CONSTANT1 = 0 AND CONSTANT2 = 0 AND CONSTANT3 =0" +
                   " AND CONSTANT4 =0 AND CONSTANT5= 0 AND CONSTANT6 = 0 AND CONSTANT7 = 0 AND CONSTANT8 = 0 AND CONSTANT9 = 0 ";
                Search.frmSerach frmSearch = new Search.frmSerach(ref oTools, Enumerators.SearchIds.Shape, Enumerators.SearchSelection.Single, sCriteria);
                frmSearch.Text = "Shape Search";
                frmSearch.ShowDialog();
                oDSShape = new DataSet();
                // Only the first result row is used. The selection mode is Single, and an empty
                // result leaves the fields unchanged.
                oDSShape = (DataSet)frmSearch.PropDsSearchResult;
                if (oDSShape != null && oDSShape.Tables.Count > 0 && oDSShape.Tables[0].Rows.Count > 0)
                {
                    txtShape.Tag = oDSShape.Tables[0].Rows[0]["SHAPE_ID"].ToString();
                    txtShape.Text = oDSShape.Tables[0].Rows[0]["SHAPE_CODE"].ToString();
                    txtFormula.Text = oDSShape.Tables[0].Rows[0]["FORMULA"].ToString();
                    // SHAPE_ID is stored in the part row as an int, while the text box Tag keeps
                    // it as a string. These assignments need the SHAPE_ID, SHAPE_CODE and FORMULA
                    // columns to exist in oDsPartDetails.
                    oDsPartDetails.Tables[0].Rows[0]["SHAPE_ID"] = Convert.ToInt32(oDSShape.Tables[0].Rows[0]["SHAPE_ID"].ToString());
                    oDsPartDetails.Tables[0].Rows[0]["SHAPE_CODE"] = oDSShape.Tables[0].Rows[0]["SHAPE_CODE"].ToString();
                    oDsPartDetails.Tables[0].Rows[0]["FORMULA"] = oDSShape.Tables[0].Rows[0]["FORMULA"].ToString();
                    oDsPartDetails.AcceptChanges();
                    this.FillAttributeFromShape(oDSShape, 0);
                }
            }
            #endregion
            #region Catch
            catch (Exception t)
            {
                // Shape errors use the Information icon, while the other handlers in this file use
                // Exclamation.
                System.Windows.Forms.MessageBox.Show(t.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(t.ToString(), t.Message, "", this.Name, "BOM");
                }
                catch { }
            }
            #endregion
            #region Finally
            finally
            {
                oDSShape = null;
            }
            #endregion
        }
    }
}
#endregion
