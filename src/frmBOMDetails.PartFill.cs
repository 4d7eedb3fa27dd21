/*
 * Loads a selected part's details into the BOM details form: its identity, units, weight unit,
 * shape attributes, conversion rows, genealogy, source vendors, substitute parts and circuit
 * references. FillPartDetails is the entry point: it reads the first row of a part data set, fills
 * the text boxes, and then calls the other fill methods depending on the item category and on
 * which codes the row carries. Each list is filled the same way: clear the tree list, ask oCBOM or
 * oTools for a data set, bind its first table, then set column captions and widths by position and
 * focus the first node. The loaded data sets are kept in form fields so other parts of the form
 * can read them later. Exceptions are shown to the user and logged, and never rethrown.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Shared;
using LevelManager;

namespace BOM
{
    public partial class frmBOMDetails : System.Windows.Forms.Form
    {

        #region User Defined Methods

        #region Bom Tab Details

        /// <summary>
        /// Fills the Previosly Assigned Parts into the parts tree list for the Selected Part
        /// </summary>
        private void FillExistingSubStitutePart(int iITemId, string sCriteria)
        {
            try
            {
                sErr = string.Empty;
                // The old nodes are cleared before the lookup, so when the lookup fails or returns
                // no table the substitute list is left empty rather than stale.
                xtlSubstitutePart.Nodes.Clear();

                // Each call starts a new DataSet, which the lookup fills through the ref argument;
                // the form field then holds only this call's rows.
                oDsSubstituteParts = new DataSet();

                // A return of -1 means the lookup failed; sErr receives its text, which this
                // method does not show, and the list simply stays empty.
                if (oCBOM.GetExistingSubstitutePart(iITemId, sCriteria, ref oDsSubstituteParts, out sErr) != -1)
                {
                    if (oDsSubstituteParts != null && oDsSubstituteParts.Tables.Count > 0)
                    {
                        // Binding needs the key column name to match a column of the returned
                        // table; SUB_PART_Id identifies each substitute row.
                        xtlSubstitutePart.KeyFieldName = "SUB_PART_Id";
                        xtlSubstitutePart.DataSource = oDsSubstituteParts.Tables[0].DefaultView;

                        // Columns are addressed by position, so this depends on the lookup
                        // returning part number, description and UOM as its first three columns.
                        xtlSubstitutePart.Columns[0].Visible = true;
                        xtlSubstitutePart.Columns[1].Visible = true;
                        xtlSubstitutePart.Columns[2].Visible = true;
                        xtlSubstitutePart.Columns[0].Caption = "Sub Pt No.";
                        xtlSubstitutePart.Columns[1].Caption = "Sub Pt Desc";
                        xtlSubstitutePart.Columns[2].Caption = "UOM";

                        xtlSubstitutePart.Columns[0].Width = 22;
                        xtlSubstitutePart.Columns[1].Width = 23;
                        xtlSubstitutePart.Columns[2].Width = 15;

                        // Focuses, scrolls to and selects the first row only when at least one row
                        // was bound, so an empty result does not touch FirstNode.
                        if (xtlSubstitutePart.Nodes.Count > 0)
                        {
                            xtlSubstitutePart.FocusedNode = xtlSubstitutePart.Nodes.FirstNode;
                            xtlSubstitutePart.MakeNodeVisible(xtlSubstitutePart.Nodes.FirstNode);
                            xtlSubstitutePart.Nodes.FirstNode.Selected = true;
                        }
                    }
                }
            }
            catch (Exception excep)
            {
                // Shows the error first, then logs it; the inner empty catch keeps a failing log
                // call from raising a second exception out of the method.
                MessageBox.Show(excep.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(excep.ToString(), excep.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }

        /// <summary>
        /// Fill the Circuit Reference details
        /// </summary>
        /// <param name="viITemId"></param>
        private void FillCircuitReference(int viITemId)
        {
            string sCriteria = string.Empty;
            DataSet oDsCircuitRef = new DataSet();
            // Serial numbers shown in the grid start at 1 and rise by one per circuit-reference
            // row.
            int iSlNo = 1;

            try
            {
                sErr = string.Empty; ;
                // The criteria string begins with the parent BOM id and appends a filter on the
                // item; for iParentBOMId 12 and item 5 it reads "12 AND BCR.ITEM_ID =5", and
                // GetCircuitReference supplies the text that comes before it.
                sCriteria = iParentBOMId.ToString() + " AND BCR.ITEM_ID =" + viITemId.ToString();
                // Cleared before the lookup so a failed lookup leaves no rows from a previously
                // selected item.
                xtlCircuitref.Nodes.Clear();

                if (oCBOM.GetCircuitReference(sCriteria, out oDsCircuitRef, out sErr) != -1)
                {
                    if (oDsCircuitRef != null && oDsCircuitRef.Tables.Count > 0)
                    {
                        // SLNO is not part of the lookup result; it is added here as an integer
                        // column and committed so the new schema counts as unchanged.
                        oDsCircuitRef.Tables[0].Columns.Add("SLNO", typeof(System.Int32));
                        oDsCircuitRef.AcceptChanges();

                        // Rows are numbered in the order the table holds them: three rows get SLNO
                        // 1, 2 and 3. AcceptChanges after each assignment keeps the rows in the
                        // Unchanged state.
                        foreach (DataRow drcircit in oDsCircuitRef.Tables[0].Rows)
                        {
                            drcircit["SLNO"] = iSlNo;
                            oDsCircuitRef.AcceptChanges();
                            iSlNo++;
                        }

                        // DataSet.Copy takes a separate snapshot of the numbered rows into
                        // oDsDisplayCircuitRefCopy, so later edits to the bound table do not
                        // change it.
                        oDsDisplayCircuitRefCopy = oDsCircuitRef.Copy();

                        // The tree list is bound to the default view of the numbered table, with
                        // the serial column named as its key.
                        xtlCircuitref.KeyFieldName = "SLNo";
                        xtlCircuitref.DataSource = oDsCircuitRef.Tables[0].DefaultView;

                        // Only the first two columns are given captions and widths here; their
                        // order comes from the bound table.
                        xtlCircuitref.Columns[0].Visible = true;
                        xtlCircuitref.Columns[1].Visible = true;
                        xtlCircuitref.Columns[0].Caption = "Sl No.";
                        xtlCircuitref.Columns[1].Caption = "Ref Desig";
                        xtlCircuitref.Columns[0].Width = 15;
                        xtlCircuitref.Columns[1].Width = 85;

                        // Moves focus to the first circuit reference when any row came back, so
                        // the list opens with a selection.
                        if (xtlCircuitref.Nodes.Count > 0)
                        {
                            xtlCircuitref.FocusedNode = xtlCircuitref.Nodes.FirstNode;
                            xtlCircuitref.MakeNodeVisible(xtlCircuitref.Nodes.FirstNode);
                            xtlCircuitref.Nodes.FirstNode.Selected = true;
                        }
                    }
                }
            }
            catch (Exception excep)
            {
                // Same pattern as the other fill methods: report, then log, and ignore any failure
                // of the logging itself.
                MessageBox.Show(excep.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(excep.ToString(), excep.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }

        /// <summary>
        /// Fills the conversion Types
        /// </summary>
        /// <param name="viITemId"></param>
        private void FillConversionTypes(int viITemId, int iPartID)
        {
            try
            {
                sErr = string.Empty;
                // Cleared first so a failed lookup leaves the conversion list empty instead of
                // showing another part's units.
                xtlUOMDetails.Nodes.Clear();

                // Conversion rows are looked up by part id; viITemId only decides below whether
                // quantities are filled in from the form.
                if (oCBOM.GetConversionTypes(iPartID, out oDsConversionTypes, out sErr) != -1)
                {

                    if (oDsConversionTypes != null && oDsConversionTypes.Tables.Count > 0)
                    {
                        // When an item id is set, every conversion row gets the quantity typed in
                        // txtQty and the converted volume; for a new item the rows stay as loaded.
                        if (viITemId > 0)
                        {
                            UpdateConversionQty(ref oDsConversionTypes);
                        }

                        // This assignment makes oDsConversionTypesCopy refer to the same DataSet
                        // object, so changes made through either field are seen through both.
                        oDsConversionTypesCopy = oDsConversionTypes;
                        xtlUOMDetails.KeyFieldName = "CON_Id";
                        // CON_Id must be a column of the returned table for the binding key to
                        // resolve.
                        xtlUOMDetails.DataSource = oDsConversionTypes.Tables[0].DefaultView;

                        // Captions and visibility are set by index, which assumes at least eight
                        // columns in a fixed order: columns 3, 5, 6 and 7 are hidden and the other
                        // four shown.
                        xtlUOMDetails.Columns[0].Caption = "Conv. UOM";
                        xtlUOMDetails.Columns[1].Caption = "Conv. Factor";
                        xtlUOMDetails.Columns[2].Caption = "Conv. Quantity";
                        xtlUOMDetails.Columns[3].Visible = false;
                        xtlUOMDetails.Columns[4].Caption = "UOM";
                        xtlUOMDetails.Columns[5].Visible = false;
                        xtlUOMDetails.Columns[6].Visible = false;
                        xtlUOMDetails.Columns[7].Visible = false;

                        // The four visible columns are given equal widths of 33.
                        xtlUOMDetails.Columns[0].Width = 33;
                        xtlUOMDetails.Columns[1].Width = 33;
                        xtlUOMDetails.Columns[2].Width = 33;
                        xtlUOMDetails.Columns[4].Width = 33;

                        // Selects the first conversion row only when rows exist.
                        if (xtlUOMDetails.Nodes.Count > 0)
                        {
                            xtlUOMDetails.FocusedNode = xtlUOMDetails.Nodes.FirstNode;
                            xtlUOMDetails.MakeNodeVisible(xtlUOMDetails.Nodes.FirstNode);
                            xtlUOMDetails.Nodes.FirstNode.Selected = true;
                        }
                    }
                }
            }

            catch (Exception excep)
            {
                MessageBox.Show(excep.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(excep.ToString(), excep.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }

        /// <summary>
        /// Updates the quantity into the conversion qty
        /// </summary>
        /// <param name="roDsConversionTypes"></param>
        private void UpdateConversionQty(ref DataSet roDsConversionTypes)
        {
            try
            {
                // Does nothing when the data set is null, has no table, or the table has no rows.
                if (roDsConversionTypes != null && (roDsConversionTypes.Tables.Count > 0) && (roDsConversionTypes.Tables[0].Rows.Count > 0))
                {
                    // With an empty quantity box the rows keep their loaded values; nothing is
                    // computed.
                    if (txtQty.Text != null && txtQty.Text.Length > 0)
                    {
                        // Every row gets the same input quantity, and its converted volume is that
                        // quantity times the row's own factor.
                        foreach (DataRow drConv in roDsConversionTypes.Tables[0].Rows)
                        {
                            drConv["INPUT_QTY"] = Convert.ToDouble(txtQty.Text);
                            drConv["CONV_VOL"] = Convert.ToDouble(txtQty.Text) * Convert.ToDouble(drConv["CON_FACT"].ToString());
                            // The input UOM is overwritten only when the form has a UOM; otherwise
                            // the loaded value stays.
                            if (txtUOM.Text != "")
                            {
                                drConv["INPUT_UOM"] = txtUOM.Text;
                            }
                            // Committing after each row keeps the table free of pending changes.
                            roDsConversionTypes.AcceptChanges();
                        }
                    }
                }
            }
            catch (Exception excep)
            {
                // Reports a parse or column error to the user and logs it; the data set keeps
                // whatever rows were updated before the failure.
                MessageBox.Show(excep.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(excep.ToString(), excep.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }

        /// <summary>
        /// Fills the Part details which is selected 
        /// </summary>
        /// <param name="roDsParts"></param>
        private void FillPartDetails(DataSet roDsParts)
        {
            try
            {
                // Holds the filter for the substitute-part lookup; it stays empty unless the item
                // category is 0 or 3.
                string sPrimary = "";

                // Only the first row of the first table is read; a missing or empty table shows
                // the message below instead.
                if (roDsParts != null && (roDsParts.Tables.Count > 0) && (roDsParts.Tables[0].Rows.Count > 0))
                {
                    // A part id of zero or less skips the fill and shows the message, but
                    // GetPartDocumentDetails below still runs.
                    if (Convert.ToInt32(roDsParts.Tables[0].Rows[0]["PART_ID"].ToString()) > 0)
                    {
                        // The fields are filled only when GetBomForPart returns 1 for this part;
                        // any other result leaves the form as it was.
                        if (GetBomForPart(Convert.ToInt32(roDsParts.Tables[0].Rows[0]["PART_ID"].ToString())) == 1)
                        {
                            // For every category except index 2, the part number, description,
                            // weight and the part id (kept in txtPartNo.Tag) are copied from the
                            // row.
                            if (cboItemCategory.SelectedIndex != 2)
                            {
                                txtPartNo.Text = roDsParts.Tables[0].Rows[0]["PART_NO"].ToString();
                                txtPartDesc.Text = roDsParts.Tables[0].Rows[0]["PART_DESC"].ToString();
                                txtPartNo.Tag = Convert.ToInt32(roDsParts.Tables[0].Rows[0]["PART_ID"].ToString());
                                txtUnitWeight.Text = roDsParts.Tables[0].Rows[0]["UNIT_WEIGHT"].ToString();
                            }

                            // Category index 2 clears the unit, source and shape fields and all
                            // four lists, and drops the cached data sets, instead of loading the
                            // part's details.
                            if (cboItemCategory.SelectedIndex == 2)
                            {
                                txtUOM.Text = "";
                                txtUOM.Tag = "";
                                txtSource.Text = "";
                                txtSource.Tag = "";
                                txtShape.Text = "";
                                txtShape.Tag = "";

                                // Emptying the tree lists here matches setting the backing data
                                // set fields to null further down.
                                xtlVendors.Nodes.Clear();
                                xtlSubstitutePart.Nodes.Clear();
                                xtlUOMDetails.Nodes.Clear();
                                xtlCircuitref.Nodes.Clear();

                                // Only the rows are removed; the variable-items table and its
                                // columns stay so FillAttributesFromPart can add rows later.
                                if (oDsVariableItems != null)
                                    if (oDsVariableItems.Tables.Count > 0)
                                        oDsVariableItems.Tables[0].Rows.Clear();

                                oDsCircuitRef = null;
                                oDsVendors = null;
                                oDsSubstituteParts = null;
                            }
                            else
                            {
                                // The UOM text and code are copied together, or both cleared, so
                                // Text and Tag always describe the same unit.
                                if (roDsParts.Tables[0].Rows[0]["UOM_CODE"].ToString() != "")
                                {
                                    txtUOM.Text = roDsParts.Tables[0].Rows[0]["UOM"].ToString();
                                    txtUOM.Tag = roDsParts.Tables[0].Rows[0]["UOM_CODE"].ToString();
                                }
                                else
                                {
                                    txtUOM.Text = "";
                                    txtUOM.Tag = "";
                                }

                                // The weight UOM code goes into the Tag at once; its display name
                                // comes from a separate lookup in UOM_MSTR.
                                if (roDsParts.Tables[0].Rows[0]["WEIGHT_UOM"].ToString() != "")
                                {
                                    txtWeightMeasuredIn.Tag = roDsParts.Tables[0].Rows[0]["WEIGHT_UOM"].ToString();
                                    DataSet oDsWeightUOM = null;
                                    string[] soFields = new string[1];

                                    // The lookup statement is passed as the field list to GetData,
                                    // with the code run through CompileSQL before it is embedded.
                                    soFields[0] = "*,SELECT  UOM FROM  UOM_MSTR WHERE UOM_CODE=N'" + oTools.CompileSQL(roDsParts.Tables[0].Rows[0]["WEIGHT_UOM"].ToString()) + "'";
                                    oTools.GetData(oTools.Native, soFields, out oDsWeightUOM, out sErr);

                                    // When the lookup returns no row, the Tag holds the new code
                                    // while the Text keeps its previous value.
                                    if (oDsWeightUOM != null && oDsWeightUOM.Tables.Count > 0 && oDsWeightUOM.Tables[0].Rows.Count > 0)
                                    {
                                        txtWeightMeasuredIn.Text = oDsWeightUOM.Tables[0].Rows[0]["UOM"].ToString();
                                    }

                                }
                                else
                                {
                                    txtWeightMeasuredIn.Text = "";
                                    txtWeightMeasuredIn.Tag = "";
                                }

                                // A shape code drives three things: the dimension rows, the
                                // formula text and the conversion list; the shape browse button is
                                // disabled because the part already fixes the shape.
                                if (roDsParts.Tables[0].Rows[0]["SHAPE_CODE"].ToString() != "")
                                {
                                    txtShape.Text = roDsParts.Tables[0].Rows[0]["SHAPE_CODE"].ToString();
                                    txtShape.Tag = Convert.ToInt32(roDsParts.Tables[0].Rows[0]["SHAPE_ID"].ToString());
                                    // Dimension attributes are loaded only for a positive shape
                                    // id; Convert.ToInt32 on an empty SHAPE_ID throws and ends the
                                    // fill in the catch.
                                    if (Convert.ToInt32(roDsParts.Tables[0].Rows[0]["SHAPE_ID"].ToString()) > 0)
                                    {
                                        FillAttributesFromPart(roDsParts);
                                    }
                                    txtFormula.Text = roDsParts.Tables[0].Rows[0]["FORMULA"].ToString();
                                    btnbrowseShape.Enabled = false;
                                    // Conversion rows are reloaded only for parts with a shape;
                                    // iItem_id decides whether their quantities are computed from
                                    // txtQty.
                                    FillConversionTypes(iItem_id, Convert.ToInt32(roDsParts.Tables[0].Rows[0]["PART_ID"].ToString()));
                                }
                                else
                                {
                                    // Without a shape code the user may browse for a shape, and
                                    // the conversion list keeps whatever it held before.
                                    txtShape.Text = "";
                                    txtShape.Tag = "";
                                    btnbrowseShape.Enabled = true;
                                }
                                // The part's genealogy key is stored in iPartGenKey before the
                                // tree is drawn, so other code reads the key of the part on
                                // display.
                                iPartGenKey = Convert.ToInt32(roDsParts.Tables[0].Rows[0]["GENO_KEY"].ToString());
                                ShowGenealogy(iPartGenKey);

                                // The empty-string test comes first so Convert.ToInt32 never sees
                                // an empty source id; a positive id loads that source's vendors
                                // for this part.
                                if (roDsParts.Tables[0].Rows[0]["SOURCE_ID"].ToString() != "" && Convert.ToInt32(roDsParts.Tables[0].Rows[0]["SOURCE_ID"].ToString()) > 0)
                                {
                                    txtSource.Tag = Convert.ToInt32(roDsParts.Tables[0].Rows[0]["SOURCE_ID"].ToString());
                                    txtSource.Text = roDsParts.Tables[0].Rows[0]["SOURCE_NAME"].ToString();
                                    FillPartVendors(Convert.ToInt32(roDsParts.Tables[0].Rows[0]["SOURCE_ID"].ToString()), Convert.ToInt32(roDsParts.Tables[0].Rows[0]["PART_ID"].ToString()), eAction);
                                    // With a source fixed by the part, browsing for another source
                                    // is disabled; without one, the vendor list and its data set
                                    // are cleared.
                                    btnBrowseSourse.Enabled = false;
                                }
                                else
                                {
                                    btnBrowseSourse.Enabled = true;
                                    txtSource.Text = "";
                                    txtSource.Tag = "";
                                    xtlVendors.Nodes.Clear();
                                    oDsVendors = null;
                                }

                                // Categories 0 and 3 show the substitutes already stored for the
                                // part; the filter always excludes PART_STATUS 3, and a
                                // configurable BOM also excludes configurable parts.
                                if ((cboItemCategory.SelectedIndex == 0) || (cboItemCategory.SelectedIndex == 3))
                                {
                                    if (eBOMCategory == WBizLogics.CEnum.BOMCategory.CONFIGURABLE)
                                    {
                                        sPrimary = " PM.IS_CONFIGURABLE = 0 AND PM.PART_STATUS !=3";
                                    }
                                    else
                                    {
                                        sPrimary = " PM.PART_STATUS != 3";
                                    }
                                    // The lookup uses the part id stored in txtPartNo.Tag; when
                                    // the Tag is null the substitute list keeps its earlier
                                    // content.
                                    if (txtPartNo.Tag != null)
                                        FillExistingSubStitutePart(int.Parse(txtPartNo.Tag.ToString()), sPrimary);
                                }
                                else
                                {
                                    // Other categories call FillSubstitueParts with 0 instead of
                                    // the stored-substitute lookup.
                                    FillSubstitueParts(0);
                                }
                            }

                            // Runs for every category: a part with no unit weight also gets its
                            // total weight cleared.
                            if (roDsParts.Tables[0].Rows[0]["UNIT_WEIGHT"].ToString() == string.Empty)
                            {
                                txtTotalWeight.Text = "";
                            }
                        }
                    }
                    else
                    {
                        // Shown when the part id is not positive; the message text comes from the
                        // message manager by key.
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_1876"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    // Document details are loaded whenever the data set had a row, whether or not
                    // the fields above were filled.
                    GetPartDocumentDetails();
                }

                else
                {
                    // Shown when no part row was supplied at all; nothing else on the form
                    // changes.
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_1876"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception excep)
            {
                // Any conversion or lookup failure above stops the fill at that step; fields
                // already set keep their new values.
                MessageBox.Show(excep.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(excep.ToString(), excep.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }

        /// <summary>
        /// The Genealogy Key for the Place is gottem from Default user Table
        /// </summary>
        private void LoadGenealogy()
        {
            // Only the first slot of this two-slot array is filled before each GetData call.
            string[] oSQLFields = new string[2];
            // This local sErr hides the form's field, so errors from these lookups never reach the
            // shared error text.
            string sErr = String.Empty;
            int iRetVal = -1;

            int GenealogyID = -1;
            int Object = -1;
            DataSet oDs = new DataSet();
            try
            {
                // First lookup: the genealogy key stored for the logged-in user.
                oSQLFields[0] = "*, SELECT PRT_GENO_KEY FROM USER_MSTR WHERE LOGIN_NAME = N'" + oTools.CompileSQL(oTools.LoginName) + "'";
                iRetVal = oTools.GetData(oTools.Native, oSQLFields, out oDs, out sErr);
                // Any result other than the True value shows the error text and stops, so no
                // genealogy is drawn.
                if (!(iRetVal == (int)Shared.Enumerators.Boolean.True))
                {
                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // When no user row comes back, GenealogyID stays at -1; when the value cannot be
                // parsed, TryParse sets it to 0.
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    Int32.TryParse(oDs.Tables[0].Rows[0]["PRT_GENO_KEY"].ToString(), out GenealogyID);
                }

                // Reset so the second lookup starts with no error text and no data set from the
                // first.
                sErr = String.Empty;
                iRetVal = -1;
                oDs = null;

                // Second lookup: which kind of object that genealogy key belongs to.
                oSQLFields[0] = "*, SELECT OBJECT FROM GENEALOGY WHERE GENO_KEY = " + GenealogyID;
                iRetVal = oTools.GetData(oTools.Native, oSQLFields, out oDs, out sErr);
                // A failed second lookup is reported and ends the method, leaving iPartGenKey
                // unchanged.
                if (!(iRetVal == (int)Shared.Enumerators.Boolean.True))
                {
                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    Int32.TryParse(oDs.Tables[0].Rows[0]["OBJECT"].ToString(), out Object);
                }

                // The user's key is used only when it is not 0 and belongs to an ITEM genealogy;
                // example: key 7 with object ITEM sets iPartGenKey to 7 and draws its tree.
                if (GenealogyID != 0 && Object == (int)Shared.Enumerators.Objects.ITEM)
                {
                    iPartGenKey = GenealogyID;
                    ShowGenealogy(iPartGenKey);
                }
            }
            catch { }
        }

        /// <summary>
        /// The Genealogy Key for the part is drawn from the part master
        /// </summary>
        /// <param name="iPartGenoKey"></param>

        private void ShowGenealogy(int iPartGenoKey)
        {
            // The table is created empty and filled by the level manager through the ref argument.
            DataTable dt = new DataTable();
            WBizLogics.CPartMaster oPart = new WBizLogics.CPartMaster();
            try
            {
                // A LevelTools instance is built over the form's oTools for each call.
                LevelTools odoLevelManager = new LevelTools(ref oTools);
                // Fetches the ITEM genealogy rows for the given key; its error text lands in the
                // form's sErr.
                odoLevelManager.GetSelectedGenealogy(Shared.Enumerators.Objects.ITEM, iPartGenoKey, ref dt, out sErr);
                // When no rows come back the tree keeps its previous data and its Tag is not
                // updated.
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The tree hierarchy comes from these two columns: each row's parent key
                    // points at another row's key.
                    xtlGenealogy.KeyFieldName = "GENO_KEy";
                    xtlGenealogy.ParentFieldName = "PARENT_GENO_KEy";
                    xtlGenealogy.DataSource = dt.DefaultView;
                    // Expands the branch under the focused node, when the binding left one
                    // focused.
                    if (xtlGenealogy.FocusedNode != null)
                        xtlGenealogy.FocusedNode.ExpandAll();
                    // The Tag records which genealogy key the tree now shows.
                    xtlGenealogy.Tag = iPartGenoKey;
                }
            }
            catch (Exception excep)
            {
                // Reports and logs the failure; the finally block still runs afterwards.
                MessageBox.Show(excep.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(excep.ToString(), excep.Message, "", this.Name, "BOM");
                }
                catch { }
            }
            finally { dt = null; }
        }

        /// <summary>
        /// The Attributes of the typical part which inherits from the Part Select form shape are posted
        /// here and accordingly the row data is added into the table structure.
        /// </summary>
        /// <param name="oDsPartSearchRslt"></param>
        private void FillAttributesFromPart(DataSet oDsPartSearchRslt)
        {
            try
            {
                // Nothing is cleared when the search result is null or has no table or no rows, so
                // the existing dimension rows stay.
                if (oDsPartSearchRslt != null && (oDsPartSearchRslt.Tables.Count > 0))
                {
                    if (oDsPartSearchRslt.Tables[0].Rows.Count > 0)
                    {
                        // oDsVariableItems must already hold a table with FIELD_NAME,
                        // PROPERTY_NAME, COLUMN_VALUE and PART_ATTRIBUTE columns; its old rows are
                        // dropped before the new ones are added.
                        oDsVariableItems.Tables[0].Rows.Clear();

                        // Each of the nine dimension slots adds a row only when its name is not
                        // empty, so a part with two named dimensions yields two rows.
                        if (oDsPartSearchRslt.Tables[0].Rows[0]["DIMENSION1"].ToString() != String.Empty)
                        {
                            DataRow dr = oDsVariableItems.Tables[0].NewRow();
                            // FIELD_NAME keeps the slot number even when earlier slots are
                            // skipped, so dimension 3 is always VAR_SIZE3.
                            dr["FIELD_NAME"] = "VAR_SIZE1";
                            dr["PROPERTY_NAME"] = oDsPartSearchRslt.Tables[0].Rows[0]["DIMENSION1"].ToString();
                            // An empty value becomes DBNull; any other text must parse as a double
                            // or the catch ends the fill with the rows added so far.
                            if (oDsPartSearchRslt.Tables[0].Rows[0]["DIM_VALUE_1"].ToString() != "")
                            {
                                dr["COLUMN_VALUE"] = Convert.ToDouble(oDsPartSearchRslt.Tables[0].Rows[0]["DIM_VALUE_1"].ToString());
                            }
                            else
                            {
                                dr["COLUMN_VALUE"] = DBNull.Value;
                            }
                            // Example: DIMENSION1 "Length", DIM_VALUE_1 "12.5", CONSTANT1 "1" give
                            // a row VAR_SIZE1 / Length / 12.5 / 1; an empty constant throws in
                            // Convert.ToInt32.
                            dr["PART_ATTRIBUTE"] = Convert.ToInt32(oDsPartSearchRslt.Tables[0].Rows[0]["CONSTANT1"].ToString());
                            // The row is added and committed at once, so the table holds no
                            // pending changes between slots.
                            oDsVariableItems.Tables[0].Rows.Add(dr);
                            oDsVariableItems.Tables[0].AcceptChanges();
                        }
                        // Slot 2 follows the same rules as slot 1, with its own name, value and
                        // constant columns.
                        if (oDsPartSearchRslt.Tables[0].Rows[0]["DIMENSION2"].ToString() != String.Empty)
                        {
                            DataRow dr = oDsVariableItems.Tables[0].NewRow();
                            dr["FIELD_NAME"] = "VAR_SIZE2";
                            dr["PROPERTY_NAME"] = oDsPartSearchRslt.Tables[0].Rows[0]["DIMENSION2"].ToString();
                            if (oDsPartSearchRslt.Tables[0].Rows[0]["DIM_VALUE_2"].ToString() != "")
                            {
                                dr["COLUMN_VALUE"] = Convert.ToDouble(oDsPartSearchRslt.Tables[0].Rows[0]["DIM_VALUE_2"].ToString());
                            }
                            else
                            {
                                dr["COLUMN_VALUE"] = DBNull.Value;
                            }
                            dr["PART_ATTRIBUTE"] = Convert.ToInt32(oDsPartSearchRslt.Tables[0].Rows[0]["CONSTANT2"].ToString());
                            oDsVariableItems.Tables[0].Rows.Add(dr);
                            oDsVariableItems.Tables[0].AcceptChanges();
                        }
                        // Slot 3, handled like slot 1.
                        if (oDsPartSearchRslt.Tables[0].Rows[0]["DIMENSION3"].ToString() != String.Empty)
                        {
                            DataRow dr = oDsVariableItems.Tables[0].NewRow();
                            dr["FIELD_NAME"] = "VAR_SIZE3";
                            dr["PROPERTY_NAME"] = oDsPartSearchRslt.Tables[0].Rows[0]["DIMENSION3"].ToString();
                            if (oDsPartSearchRslt.Tables[0].Rows[0]["DIM_VALUE_3"].ToString() != "")
                            {
                                dr["COLUMN_VALUE"] = Convert.ToDouble(oDsPartSearchRslt.Tables[0].Rows[0]["DIM_VALUE_3"].ToString());
                            }
                            else
                            {
                                dr["COLUMN_VALUE"] = DBNull.Value;
                            }
                            dr["PART_ATTRIBUTE"] = Convert.ToInt32(oDsPartSearchRslt.Tables[0].Rows[0]["CONSTANT3"].ToString());
                            oDsVariableItems.Tables[0].Rows.Add(dr);
                            oDsVariableItems.Tables[0].AcceptChanges();
                        }
                        // Slot 4, handled like slot 1.
                        if (oDsPartSearchRslt.Tables[0].Rows[0]["DIMENSION4"].ToString() != String.Empty)
                        {
                            DataRow dr = oDsVariableItems.Tables[0].NewRow();
                            dr["FIELD_NAME"] = "VAR_SIZE4";
                            dr["PROPERTY_NAME"] = oDsPartSearchRslt.Tables[0].Rows[0]["DIMENSION4"].ToString();
                            if (oDsPartSearchRslt.Tables[0].Rows[0]["DIM_VALUE_4"].ToString() != "")
                            {
                                dr["COLUMN_VALUE"] = Convert.ToDouble(oDsPartSearchRslt.Tables[0].Rows[0]["DIM_VALUE_4"].ToString());
                            }
                            else
                            {
                                dr["COLUMN_VALUE"] = DBNull.Value;
                            }
                            dr["PART_ATTRIBUTE"] = Convert.ToInt32(oDsPartSearchRslt.Tables[0].Rows[0]["CONSTANT4"].ToString());
                            oDsVariableItems.Tables[0].Rows.Add(dr);
                            oDsVariableItems.Tables[0].AcceptChanges();
                        }
                        // Slot 5, handled like slot 1.
                        if (oDsPartSearchRslt.Tables[0].Rows[0]["DIMENSION5"].ToString() != String.Empty)
                        {
                            DataRow dr = oDsVariableItems.Tables[0].NewRow();
                            dr["FIELD_NAME"] = "VAR_SIZE5";
                            dr["PROPERTY_NAME"] = oDsPartSearchRslt.Tables[0].Rows[0]["DIMENSION5"].ToString();
                            if (oDsPartSearchRslt.Tables[0].Rows[0]["DIM_VALUE_5"].ToString() != "")
                            {
                                dr["COLUMN_VALUE"] = Convert.ToDouble(oDsPartSearchRslt.Tables[0].Rows[0]["DIM_VALUE_5"].ToString());
                            }
                            else
                            {
                                dr["COLUMN_VALUE"] = DBNull.Value;
                            }
                            dr["PART_ATTRIBUTE"] = Convert.ToInt32(oDsPartSearchRslt.Tables[0].Rows[0]["CONSTANT5"].ToString());
                            oDsVariableItems.Tables[0].Rows.Add(dr);
                            oDsVariableItems.Tables[0].AcceptChanges();
                        }
                        // Slot 6, handled like slot 1.
                        if (oDsPartSearchRslt.Tables[0].Rows[0]["DIMENSION6"].ToString() != String.Empty)
                        {
                            DataRow dr = oDsVariableItems.Tables[0].NewRow();
                            dr["FIELD_NAME"] = "VAR_SIZE6";
                            dr["PROPERTY_NAME"] = oDsPartSearchRslt.Tables[0].Rows[0]["DIMENSION6"].ToString();
                            if (oDsPartSearchRslt.Tables[0].Rows[0]["DIM_VALUE_6"].ToString() != "")
                            {
                                dr["COLUMN_VALUE"] = Convert.ToDouble(oDsPartSearchRslt.Tables[0].Rows[0]["DIM_VALUE_6"].ToString());
                            }
                            else
                            {
                                dr["COLUMN_VALUE"] = DBNull.Value;
                            }
                            dr["PART_ATTRIBUTE"] = Convert.ToInt32(oDsPartSearchRslt.Tables[0].Rows[0]["CONSTANT6"].ToString());
                            oDsVariableItems.Tables[0].Rows.Add(dr);
                            oDsVariableItems.Tables[0].AcceptChanges();
                        }
                        // Slot 7, handled like slot 1.
                        if (oDsPartSearchRslt.Tables[0].Rows[0]["DIMENSION7"].ToString() != String.Empty)
                        {
                            DataRow dr = oDsVariableItems.Tables[0].NewRow();
                            dr["FIELD_NAME"] = "VAR_SIZE7";
                            dr["PROPERTY_NAME"] = oDsPartSearchRslt.Tables[0].Rows[0]["DIMENSION7"].ToString();
                            if (oDsPartSearchRslt.Tables[0].Rows[0]["DIM_VALUE_7"].ToString() != "")
                            {
                                dr["COLUMN_VALUE"] = Convert.ToDouble(oDsPartSearchRslt.Tables[0].Rows[0]["DIM_VALUE_7"].ToString());
                            }
                            else
                            {
                                dr["COLUMN_VALUE"] = DBNull.Value;
                            }
                            dr["PART_ATTRIBUTE"] = Convert.ToInt32(oDsPartSearchRslt.Tables[0].Rows[0]["CONSTANT7"].ToString());
                            oDsVariableItems.Tables[0].Rows.Add(dr);
                            oDsVariableItems.Tables[0].AcceptChanges();
                        }
                        // Slot 8, handled like slot 1.
                        if (oDsPartSearchRslt.Tables[0].Rows[0]["DIMENSION8"].ToString() != String.Empty)
                        {
                            DataRow dr = oDsVariableItems.Tables[0].NewRow();
                            dr["FIELD_NAME"] = "VAR_SIZE8";
                            dr["PROPERTY_NAME"] = oDsPartSearchRslt.Tables[0].Rows[0]["DIMENSION8"].ToString();
                            if (oDsPartSearchRslt.Tables[0].Rows[0]["DIM_VALUE_8"].ToString() != "")
                            {
                                dr["COLUMN_VALUE"] = Convert.ToDouble(oDsPartSearchRslt.Tables[0].Rows[0]["DIM_VALUE_8"].ToString());
                            }
                            else
                            {
                                dr["COLUMN_VALUE"] = DBNull.Value;
                            }
                            dr["PART_ATTRIBUTE"] = Convert.ToInt32(oDsPartSearchRslt.Tables[0].Rows[0]["CONSTANT8"].ToString());
                            oDsVariableItems.Tables[0].Rows.Add(dr);
                            oDsVariableItems.Tables[0].AcceptChanges();
                        }
                        // Slot 9 is the last slot read; any dimensions beyond nine are not looked
                        // at.
                        if (oDsPartSearchRslt.Tables[0].Rows[0]["DIMENSION9"].ToString() != String.Empty)
                        {
                            DataRow dr = oDsVariableItems.Tables[0].NewRow();
                            dr["FIELD_NAME"] = "VAR_SIZE9";
                            dr["PROPERTY_NAME"] = oDsPartSearchRslt.Tables[0].Rows[0]["DIMENSION9"].ToString();
                            if (oDsPartSearchRslt.Tables[0].Rows[0]["DIM_VALUE_9"].ToString() != "")
                            {
                                dr["COLUMN_VALUE"] = Convert.ToDouble(oDsPartSearchRslt.Tables[0].Rows[0]["DIM_VALUE_9"].ToString());
                            }
                            else
                            {
                                dr["COLUMN_VALUE"] = DBNull.Value;
                            }
                            dr["PART_ATTRIBUTE"] = Convert.ToInt32(oDsPartSearchRslt.Tables[0].Rows[0]["CONSTANT9"].ToString());
                            oDsVariableItems.Tables[0].Rows.Add(dr);
                            oDsVariableItems.Tables[0].AcceptChanges();
                        }

                        // The grid view's CustomRowCellEdit event is wired to the form's handler
                        // only after the rows are in place, and only when the search result had a
                        // row.
                        grvVariableItems.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(CustomRowCellEdit);
                    }
                }

            }
            catch (Exception excep)
            {
                // Reports and logs a failed conversion or a missing column; the rows added before
                // the failure stay in the table.
                MessageBox.Show(excep.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(excep.ToString(), excep.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }

        #endregion

        #endregion
    }
}
