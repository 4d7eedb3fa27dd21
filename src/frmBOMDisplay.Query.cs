using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using WBizLogics;
using Shared;

namespace BOM
{
    /// <summary>
    /// frmBOMDisplay: the search itself, the criteria editors' keys and buttons, and the opening
    /// used by the BOM comparison.
    /// </summary>
    public partial class frmBOMDisplay : Form
    {
        private int iFilterItem = 0;

        /// <summary>
        /// Constructor used by the BOM comparison: the calling screen's name, multiple selection
        /// and whether the Select button is offered. Every BOM category can be searched.
        /// </summary>
        public frmBOMDisplay(ref Tools roTools, string sCallingFrom, bool bMultiple, bool bSelection)
        {
            InitializeComponent();
            oTools = roTools;
            sCallingForm = sCallingFrom;
            bMulitpleSelection = bMultiple;
            bEnableSelection = bSelection;
            eBOMCategory = CEnum.BOMCategory.BOM_LIST;
        }

        /// <summary>
        /// The screen that opened the search ("BOMComparison" hides the Compare button).
        /// </summary>
        public string CallingMode
        {
            get { return isCalledFrom; }
            set { isCalledFrom = value; }
        }

        /// <summary>
        /// How many BOM statuses, from work in progress upwards, the search lists: 1 work in
        /// progress only, 2 also completed, 3 also released. 0 (the default) lists every status.
        /// </summary>
        public int FilterItem
        {
            get { return iFilterItem; }
            set { iFilterItem = value; }
        }

        #region Search
        /// <summary>
        /// Searches BOM headers with the criteria entered in the criteria grid and the custom
        /// property grid and shows them in the result grid, at most nudMaxRecords rows. The values
        /// go to the query as parameters (@p0, @p1 ...).
        /// </summary>
        private void SearchNewBOM()
        {
            // The criteria grid, the custom property grid, the genealogy, the status filter and
            // TOP all write into one parameter list in the order their text is built, so each name
            // (@p0, @p1 ...) matches its value's position.
            string[] sSql = new string[1];
            string sErrMsg = string.Empty;
            StringBuilder sbWhere = new StringBuilder();
            List<object> oValues = new List<object>();
            DataSet oDsResult = new DataSet();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                oTools.Msg("Searching, please wait...");
                // PostEditor runs before either grid's rows are read below; a value still being
                // typed is only searched once it has been posted to its row.
                PostEditor();

                iMaxCount = Convert.ToInt32(nudMaxRecords.Value);
                // Zero or a negative spin value falls back to 500 rows instead of a TOP of
                // nothing.
                if (iMaxCount <= 0) iMaxCount = 500;

                if (oDsLocal != null && oDsLocal.Tables.Count > 0)
                {
                    foreach (DataRow oDr in oDsLocal.Tables[0].Rows)
                    {
                        AddCriterion(sbWhere, oValues, oDr["FIELD"].ToString().Trim(), oDr["VALUE"].ToString().Trim());
                    }
                }
                if (oDsCustomProperties != null && oDsCustomProperties.Tables.Count > 0)
                {
                    foreach (DataRow oDr in oDsCustomProperties.Tables[0].Rows)
                    {
                        AddCustomCriterion(sbWhere, oValues, oDr);
                    }
                }

                // A genealogy chosen through the picker searches that genealogy.
                if (iGeno > 0) sbWhere.Append(" AND PM.GENO_KEY = " + Param(oValues, iGeno));
                // Keeps statuses below FilterItem: 2 gives BOM_STATUS < 2, so work in progress (0)
                // and completed (1) are listed and released (2) is not.
                if (iFilterItem > 0) sbWhere.Append(" AND BH.BOM_STATUS < " + Param(oValues, iFilterItem));
                // The opener's own criteria (SearchCriteria) are added as they are.
                if (sSearchCriteria.Trim() != string.Empty) sbWhere.Append(" AND (" + sSearchCriteria + ")");

                // TOP takes its parameter after all WHERE values, so it gets the highest number:
                // two criteria use @p0 and @p1, and TOP becomes @p2.
                sSql[0] = "*,SELECT TOP (" + Param(oValues, iMaxCount) + ") BH.BOM_ID, BH.BOM_CATEGORY_ID, BH.PARENT_PART_ID, BH.BOM_USAGE_ID, BH.BOM_GROUP_ID, BH.BOM_STATUS, BH.BOM_ALT, BH.IS_VARIANT, " +
                          " BH.QTY, BH.REMARKS, BH.VALID_FROM, BH.CREATED_BY, BH.CREATED_ON, BH.PLANT_ID, BH.BOM_ERP_STATUS, BH.INT_REV_NO, " +
                          " BH.APPROVED_BY, BH.APPROVED_ON, BH.RELEASED_BY, BH.RELEASED_ON, " +
                          " PM.PART_ID, PM.PART_NO, PM.PART_DESC, PM.PART_STATUS, PM.GENO_KEY, G.GENEALOGY_STRING, " +
                          " CASE PM.PART_STATUS WHEN 0 THEN 'WORK-IN-PROGRESS' WHEN 1 THEN 'APPROVED' WHEN 2 THEN 'RELEASED' ELSE 'OBSOLETED' END PART_STATUS_DESC, " +
                          " CASE BH.BOM_STATUS WHEN 0 THEN 'WORK-IN-PROGRESS' WHEN 1 THEN 'COMPLETED' ELSE 'RELEASED' END BOM_STATUS_DESC, " +
                          " CASE BH.IS_VARIANT WHEN 0 THEN 'ALTERNATE' ELSE 'VARIANT' END BOM_TYPE, " +
                          " CASE BH.BOM_ERP_STATUS WHEN 1 THEN 'Transferred' ELSE 'Not Transferred' END BOM_ERP_STATUS_DESCRIPTION, " +
                          " RSDM.EXTERNAL_REV_NO, BUM.BOM_USAGE, BGM.BOM_GROUP, UM.UOM, PL.PLANT_CODE, PL.PLANT_DESC " +
                          " FROM BOM_HDR BH INNER JOIN PART_MASTER PM ON PM.PART_ID = BH.PARENT_PART_ID " +
                          " LEFT OUTER JOIN GENEALOGY G ON G.GENO_KEY = PM.GENO_KEY " +
                          " LEFT OUTER JOIN UOM_MSTR UM ON UM.UOM_CODE = PM.UOM_CODE " +
                          " LEFT OUTER JOIN BOM_USAGE_MASTER BUM ON BUM.BOM_USAGE_ID = BH.BOM_USAGE_ID " +
                          " LEFT OUTER JOIN BOM_GROUP_MASTER BGM ON BGM.BOM_GROUP_ID = BH.BOM_GROUP_ID " +
                          " LEFT OUTER JOIN REV_SERIES_DTL_MSTR RSDM ON RSDM.REV_SERIES_ID = BH.REV_SERIES_ID AND RSDM.INTERNAL_REV_NO = BH.INT_REV_NO " +
                          " LEFT OUTER JOIN PLANT_MASTER PL ON PL.PLANT_ID = BH.PLANT_ID " +
                          " WHERE 1 = 1 " + sbWhere.ToString() +
                          " ORDER BY PM.PART_NO, BH.BOM_ALT";

                // GetData signals success with 1; anything else carries its text in sErrMsg and
                // goes to the message box below.
                if (oTools.GetData(oTools.Native, sSql, oValues.ToArray(), ref oDsResult, ref sErrMsg) != 1)
                    throw new Exception(sErrMsg);

                // The previous result is replaced even when no table comes back, so the grid never
                // shows rows from an earlier search.
                oDs = oDsResult;
                if (oDs.Tables.Count > 0)
                {
                    grdSR.DataSource = oDs.Tables[0];
                    lblMessage.Text = oDs.Tables[0].Rows.Count + " Bom(s)";
                    // Select is offered only when the opener allows selection and at least one BOM
                    // was found.
                    tsbtnSelect.Enabled = bEnableSelection && oDs.Tables[0].Rows.Count > 0;
                }
                else
                {
                    grdSR.DataSource = null;
                    lblMessage.Text = "0 Bom(s)";
                    tsbtnSelect.Enabled = false;
                }
                lblMessage.Refresh();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Logging has its own try so a failure while logging cannot escape the handler.
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM"); }
                catch { }
            }
            finally
            {
                // Runs on success and on error, so the status message and wait cursor are always
                // reset.
                oTools.Msg();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Adds the value as the next parameter and returns its name (@p0, @p1 ...).
        /// </summary>
        private static string Param(List<object> oValues, object oValue)
        {
            oValues.Add(oValue);
            // The name is the value's index in the list: the third value added is @p2.
            return "@p" + (oValues.Count - 1);
        }

        /// <summary>
        /// Adds the WHERE part of one criterion. Texts, numbers, dates and status codes go in as
        /// parameters.
        /// </summary>
        private void AddCriterion(StringBuilder sbWhere, List<object> oValues, string sField, string sValue)
        {
            int iValue = 0;
            // An empty value adds no condition, so untouched criterion rows never narrow the
            // search.
            if (sValue == string.Empty) return;
            switch (sField)
            {
                case "PART_NO":
                    sbWhere.Append(" AND PM.PART_NO LIKE " + Param(oValues, LikeText(sValue)));
                    break;
                case "PART_DESC":
                    sbWhere.Append(" AND PM.PART_DESC LIKE " + Param(oValues, LikeText(sValue)));
                    break;
                case "PERSONAL_FOLDERS":
                    // The picked folder's rule or its members (GetPersonalFolderRules) limit the
                    // BOMs; the rule is the folder's stored condition on BOM_HDR.
                    if (iPersonalFolderId > 0)
                    {
                        string sFolder = "SELECT BOM_ID FROM BOM_HDR";
                        string sRule = string.Empty;
                        string sRuleErr = string.Empty;
                        DataSet oDsRule = new DataSet();
                        // This lookup has its own parameter list, separate from oValues; its @p0
                        // does not clash with the search's @p0.
                        if (oTools.GetData(oTools.Native, new string[] { "*,SELECT RULE_INTERNAL FROM PERSONAL_FOLDER WHERE FOLDER_ID = @p0" }, new object[] { iPersonalFolderId }, ref oDsRule, ref sRuleErr) != 1)
                            throw new Exception(sRuleErr);
                        if (oDsRule.Tables[0].Rows.Count > 0) sRule = oDsRule.Tables[0].Rows[0]["RULE_INTERNAL"].ToString().Trim();
                        // sFolder starts as every BOM_ID and is passed by ref; the text it holds
                        // afterwards is inlined without adding to oValues.
                        if (GetPersonalFolderRules(sRule, iPersonalFolderId, ref sFolder, ref sRuleErr) != 1)
                            throw new Exception(sRuleErr);
                        sbWhere.Append(" AND BH.BOM_ID IN (" + sFolder + ")");
                    }
                    break;
                case "PART_STATUS":
                    // Key order is the stored code: a text containing "RELEASE" gives 2 and
                    // "OBSOLET" gives 3.
                    iValue = StatusCode(sValue, new string[] { "PROGRESS", "APPROV", "RELEASE", "OBSOLET" });
                    if (iValue >= 0) sbWhere.Append(" AND PM.PART_STATUS = " + Param(oValues, iValue));
                    break;
                case "PLANT_CODE":
                    sbWhere.Append(" AND PL.PLANT_CODE = " + Param(oValues, sValue));
                    break;
                case "BOM_CATEGORY":
                    if (sValue.ToUpper().StartsWith("STANDARD")) sbWhere.Append(" AND BH.BOM_CATEGORY_ID = " + Param(oValues, CEnum.BOMCategory.STANDARDBOM));
                    else if (sValue.ToUpper().StartsWith("MATERIAL")) sbWhere.Append(" AND BH.BOM_CATEGORY_ID = " + Param(oValues, CEnum.BOMCategory.MATERIAL_BOM));
                    break;
                case "BOM_USAGE":
                    sbWhere.Append(" AND BUM.BOM_USAGE = " + Param(oValues, sValue));
                    break;
                case "BOM_GROUP":
                    sbWhere.Append(" AND BGM.BOM_GROUP = " + Param(oValues, sValue));
                    break;
                case "IS_VARIANT":
                    // Fixed literals 0 and 1 need no parameter; any other text adds no condition.
                    if (sValue.ToUpper().StartsWith("ALT")) sbWhere.Append(" AND BH.IS_VARIANT = 0");
                    else if (sValue.ToUpper().StartsWith("VAR")) sbWhere.Append(" AND BH.IS_VARIANT = 1");
                    break;
                case "BOM_ALT":
                    // A value that is not a whole number adds no condition.
                    if (int.TryParse(sValue, out iValue)) sbWhere.Append(" AND BH.BOM_ALT = " + Param(oValues, iValue));
                    break;
                case "EXTERNAL_REV_NO":
                    sbWhere.Append(" AND RSDM.EXTERNAL_REV_NO = " + Param(oValues, sValue));
                    break;
                case "BOM_STATUS":
                    iValue = StatusCode(sValue, new string[] { "PROGRESS", "COMPLETE", "RELEASE" });
                    // "WIP" contains none of the keys, so it is mapped to work in progress (0)
                    // here.
                    if (iValue < 0 && sValue.ToUpper() == "WIP") iValue = 0;
                    if (iValue >= 0) sbWhere.Append(" AND BH.BOM_STATUS = " + Param(oValues, iValue));
                    break;
                case "CREATED_BY":
                    sbWhere.Append(" AND BH.CREATED_BY = " + Param(oValues, sValue));
                    break;
                case "CREATED_FROM":
                    AddDateCriterion(sbWhere, oValues, "BH.CREATED_ON", sValue, true);
                    break;
                case "CREATED_TO":
                    AddDateCriterion(sbWhere, oValues, "BH.CREATED_ON", sValue, false);
                    break;
                // Completing writes APPROVED_BY/ON of the header; releasing also writes the
                // released revision (BOM_HDR_REV).
                case "APPROVED_BY":
                    sbWhere.Append(" AND BH.APPROVED_BY = " + Param(oValues, sValue));
                    break;
                case "APPROVED_FROM":
                case "APPROVED_TO":
                    // Both fields share one column; the _FROM suffix alone decides lower or upper
                    // bound.
                    AddDateCriterion(sbWhere, oValues, "BH.APPROVED_ON", sValue, sField.EndsWith("_FROM"));
                    break;
                case "RELEASED_BY":
                    sbWhere.Append(" AND EXISTS (SELECT 1 FROM BOM_HDR_REV BHR WHERE BHR.PARENT_PART_ID = BH.PARENT_PART_ID AND BHR.INT_REV_NO = BH.INT_REV_NO AND BHR.RELEASED_BY = " + Param(oValues, sValue) + ")");
                    break;
                case "RELEASED_FROM":
                case "RELEASED_TO":
                    // The date is built apart because it refers to BHR, which exists only inside
                    // the EXISTS; an unreadable date leaves the builder empty and no EXISTS is
                    // added.
                    StringBuilder sbDate = new StringBuilder();
                    AddDateCriterion(sbDate, oValues, "BHR.RELEASED_ON", sValue, sField.EndsWith("_FROM"));
                    if (sbDate.Length > 0)
                        sbWhere.Append(" AND EXISTS (SELECT 1 FROM BOM_HDR_REV BHR WHERE BHR.PARENT_PART_ID = BH.PARENT_PART_ID AND BHR.INT_REV_NO = BH.INT_REV_NO " + sbDate.ToString() + ")");
                    break;
                case "REMARKS":
                    sbWhere.Append(" AND BH.REMARKS LIKE " + Param(oValues, LikeText(sValue)));
                    break;
                case "ORDER_NO":
                    // The entered text only switches this on; the order matched is the one held in
                    // iProjId.
                    if (iProjId > 0) sbWhere.Append(" AND EXISTS (SELECT 1 FROM BOM_DTL BD WHERE BD.BOM_ID = BH.BOM_ID AND BD.ORDER_ID = " + Param(oValues, iProjId) + ")");
                    break;
            }
        }

        /// <summary>
        /// Adds the WHERE part of one row of the custom property grid: the BOM's value of the
        /// property (CUSTOM_PRODUCT_STRUCTURE_CHAR_DETAILS, the column FIELD_NAME, as the import
        /// writes the BOM's values) equals the value, any of the list values picked with "||", or
        /// lies in the range of a date's From/To rows.
        /// </summary>
        private void AddCustomCriterion(StringBuilder sbWhere, List<object> oValues, DataRow oDr)
        {
            string sValue = oDr["CHAR_VALUE"].ToString().Trim();
            // The column name comes from the row's FIELD_NAME as text, because a column cannot be
            // passed as a parameter; an empty FIELD_NAME leaves just "CPS." and the row is
            // skipped.
            string sColumn = "CPS." + oDr["FIELD_NAME"].ToString().Trim();
            if (sValue == string.Empty || sColumn == "CPS.") return;
            StringBuilder sbCond = new StringBuilder();
            if (oDr["DATA_TYPE"].ToString().Trim() == ((int)CustomProperties.Custom.CharacterType.Date).ToString())
            {
                // A date row is an upper bound only when its CHAR_NAME ends with ": To"; every
                // other date row is a lower bound.
                AddDateCriterion(sbCond, oValues, sColumn, sValue, !oDr["CHAR_NAME"].ToString().EndsWith(": To"));
            }
            else
            {
                List<string> sParams = new List<string>();
                // "A||B" becomes IN (@pn, @pn+1); empty pieces such as a trailing "||" are
                // dropped.
                foreach (string sPart in sValue.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    decimal dValue;
                    object oValue = sPart.Trim();
                    // Numeric properties pass a decimal so the match is by number; a piece that
                    // does not parse is still passed as text.
                    if (oDr["DATA_TYPE"].ToString().Trim() == ((int)CustomProperties.Custom.CharacterType.Numeric).ToString() && decimal.TryParse(sPart, out dValue)) oValue = dValue;
                    sParams.Add(Param(oValues, oValue));
                }
                // When every piece is empty there is no IN list, and the check below then adds
                // nothing for this row.
                if (sParams.Count > 0) sbCond.Append(" AND " + sColumn + " IN (" + string.Join(", ", sParams.ToArray()) + ")");
            }
            if (sbCond.Length > 0)
                sbWhere.Append(" AND EXISTS (SELECT 1 FROM CUSTOM_PRODUCT_STRUCTURE_CHAR_DETAILS CPS WHERE CPS.OBJECT_TYPE = " + Param(oValues, NucleusEnumerators.Nucleus_Objects.Product_Structure) +
                               " AND CPS.OBJECT_ID = BH.BOM_ID AND CPS.OBJECT_REV_NO = BH.INT_REV_NO" + sbCond.ToString() + ")");
        }

        /// <summary>
        /// A LIKE pattern: '*' is a wildcard and the text is matched from its start.
        /// </summary>
        private static string LikeText(string sValue)
        {
            // "AB*C" gives "AB%C%" and "AB" gives "AB%"; only a leading '*' lets the match start
            // past the first character.
            string sPattern = sValue.Replace("*", "%");
            // A pattern already ending in '*' is not given a second '%'.
            if (!sPattern.EndsWith("%")) sPattern += "%";
            return sPattern;
        }

        /// <summary>
        /// Index of the first key the text contains (upper case), or -1.
        /// </summary>
        private static int StatusCode(string sValue, string[] sKeys)
        {
            for (int iKey = 0; iKey < sKeys.Length; iKey++)
            {
                // The first key found wins, so keys must be upper case and listed in code order.
                if (sValue.ToUpper().Contains(sKeys[iKey])) return iKey;
            }
            return -1;
        }

        /// <summary>
        /// From: on or after the day; To: before the next day. A text that is not a date adds
        /// nothing.
        /// </summary>
        private static void AddDateCriterion(StringBuilder sbWhere, List<object> oValues, string sColumn, string sValue, bool bFrom)
        {
            DateTime dtValue;
            // The time of day is dropped: From D gives >= D at midnight.
            if (!DateTime.TryParse(sValue, out dtValue)) return;
            if (bFrom)
                sbWhere.Append(" AND " + sColumn + " >= " + Param(oValues, dtValue.Date));
            else
                sbWhere.Append(" AND " + sColumn + " < " + Param(oValues, dtValue.Date.AddDays(1)));
        }
        #endregion

        #region Criteria editors
        private void tsbtnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancel returns no selection to the opener.
                coDs = new DataSet();
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM"); }
                catch { }
            }
        }

        /// <summary>
        /// Return in any criterion editor starts the search.
        /// </summary>
        private void SearchOnReturn(KeyEventArgs e)
        {
            // Every criterion editor's KeyDown below routes here, so Return behaves the same in
            // each of them.
            if (e.KeyCode == Keys.Return) SearchNewBOM();
        }

        private void RITEBOMUsage_KeyDown(object sender, KeyEventArgs e) { SearchOnReturn(e); }
        private void RITEBOMGroup_KeyDown(object sender, KeyEventArgs e) { SearchOnReturn(e); }
        private void RICOBOMType_KeyDown(object sender, KeyEventArgs e) { SearchOnReturn(e); }
        private void RITEBOMNumber_KeyDown(object sender, KeyEventArgs e) { SearchOnReturn(e); }
        private void RITEBOMRevisionNo_KeyDown(object sender, KeyEventArgs e) { SearchOnReturn(e); }
        private void RICOBOMStatus_KeyDown(object sender, KeyEventArgs e) { SearchOnReturn(e); }
        private void RICOPlant_KeyDown(object sender, KeyEventArgs e) { SearchOnReturn(e); }
        private void RIDECreatedFrom_KeyDown(object sender, KeyEventArgs e) { SearchOnReturn(e); }
        private void RIDECreatedTo_KeyDown(object sender, KeyEventArgs e) { SearchOnReturn(e); }
        private void RIDEReleasedFrom_KeyDown(object sender, KeyEventArgs e) { SearchOnReturn(e); }
        private void RIDEReleasedTo_KeyDown(object sender, KeyEventArgs e) { SearchOnReturn(e); }
        private void RIDECompletedFrom_KeyDown(object sender, KeyEventArgs e) { SearchOnReturn(e); }
        private void RIDECompletedTo_KeyDown(object sender, KeyEventArgs e) { SearchOnReturn(e); }
        private void RIBECreatedBy_KeyDown(object sender, KeyEventArgs e) { SearchOnReturn(e); }
        private void RIBECompletedBy_KeyDown(object sender, KeyEventArgs e) { SearchOnReturn(e); }
        private void RIBEReleasedBy_KeyDown(object sender, KeyEventArgs e) { SearchOnReturn(e); }

        private void RIBECreatedBy_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            SelectUser(e, "CREATED_BY");
        }

        private void RIBECompletedBy_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            SelectUser(e, "APPROVED_BY");
        }

        private void RIBEReleasedBy_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            SelectUser(e, "RELEASED_BY");
        }

        /// <summary>
        /// Lets the user pick a login from USER_MSTR for the criterion row the button belongs to
        /// (its Tag holds the row handle, as for RIBEBomGroup_ButtonClick).
        /// </summary>
        private void SelectUser(DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e, string sField)
        {
            string[] sSql = new string[1];
            string sErrMsg = string.Empty;
            DataSet oDsUsers = new DataSet();
            try
            {
                // Only the editor's first button opens the picker.
                if (e.Button.Index != 0) return;
                DataRow oDr = (grdBOM.MainView as DevExpress.XtraGrid.Views.Grid.GridView).GetDataRow(int.Parse(e.Button.Tag.ToString()));
                // The row under the button must belong to this field, so a button press never
                // writes a login into another criterion's row.
                if (oDr == null || !oDr["FIELD"].ToString().Equals(sField)) return;

                // A NULL in USERDISABLED also fails "<> 1" in SQL, so such users are not offered.
                sSql[0] = "*,SELECT LOGIN_NAME FROM USER_MSTR WHERE USERDISABLED <> 1 ORDER BY LOGIN_NAME";
                if (oTools.GetData(oTools.Native, sSql, ref oDsUsers, ref sErrMsg) != 1)
                    throw new Exception(sErrMsg);
                if (oDsUsers == null || oDsUsers.Tables.Count == 0 || oDsUsers.Tables[0].Rows.Count == 0) return;

                string sLogin = null;
                using (Utilities.frmHelpGridPick oPick = new Utilities.frmHelpGridPick("Select User", oDsUsers.Tables[0], "LOGIN_NAME", null))
                    if (oPick.ShowDialog() == DialogResult.OK && oPick.oSelected != null) sLogin = oPick.oSelected.ToString().Trim();
                // Cancel, or closing the picker without a choice, leaves the row unchanged.
                if (sLogin == null) return;

                oDr["VALUE"] = sLogin;
                if (grdBOM.MainView.ActiveEditor != null)
                    grdBOM.MainView.ActiveEditor.Text = sLogin;
                grdBOM.MainView.RefreshData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM"); }
                catch { }
            }
        }
        #endregion
    }
}
