// Stand-in for the product's number generator (NumberGenerator.NumberGen) over NUMBER_TEMPLATE.
using System;
using System.Data;
using System.Text.RegularExpressions;
using Shared;

namespace NumberGenerator
{
    public class NumberGen
    {
        private Tools oTools;

        public NumberGen(ref Tools roTools) { oTools = roTools; }

        /// <summary>
        /// Next number of a template: its PATTERN with {FIELD} tokens replaced from oDsParams (FIELD_NAME, VALUE), then the serial
        /// padded to NO_OF_DIGITS; the serial moves on unless bPreview. riTemplateId is the template used. 1 when generated.
        /// </summary>
        public int Generate(int iTemplateId, string sMode, object oMissing, ref string rsNumber, ref string rsErr, DataSet oDsParams, ref DataSet roDsUpdate, ref int riTemplateId, bool bPreview)
        {
            try
            {
                Tools t = PlatformSql.Default(oTools);
                int iId = iTemplateId;
                if ((sMode ?? "").ToUpperInvariant() == "CAN_CHANGE_TEMPLATE")
                {
                    using (Utilities.frmHelpGridPick f = new Utilities.frmHelpGridPick("Select the number template", t.Query("SELECT TEMPLATE_ID, TEMPLATE_NAME, PATTERN FROM NUMBER_TEMPLATE ORDER BY TEMPLATE_ID"), "TEMPLATE_ID", iTemplateId))
                        if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK && f.oSelected != null) iId = Convert.ToInt32(f.oSelected);
                }
                DataTable dt = t.Query("SELECT PATTERN, NO_OF_DIGITS, NEXT_SERIAL_NO FROM NUMBER_TEMPLATE WHERE TEMPLATE_ID = @p0", iId);
                if (dt.Rows.Count == 0) { rsErr = "The number template " + iId + " does not exist."; return -1; }
                string s = dt.Rows[0]["PATTERN"].ToString();
                s = Regex.Replace(s, @"\{([A-Za-z0-9_]+)\}", delegate (Match m)
                {
                    if (oDsParams != null && oDsParams.Tables.Count > 0 && oDsParams.Tables[0].Columns.Contains("FIELD_NAME"))
                        foreach (DataRow r in oDsParams.Tables[0].Rows)
                            if (string.Equals(r["FIELD_NAME"].ToString(), m.Groups[1].Value, StringComparison.OrdinalIgnoreCase)) return r["VALUE"].ToString();
                    return string.Empty;
                });
                s = s.Replace("--", "-");
                int iSerial = PlatformSql.ToInt(dt.Rows[0]["NEXT_SERIAL_NO"]);
                int iDigits = Math.Max(1, PlatformSql.ToInt(dt.Rows[0]["NO_OF_DIGITS"]));
                // skip numbers already used by parts
                while (t.ScalarInt("SELECT COUNT(*) FROM PART_MASTER WHERE PART_NO = @p0", s + iSerial.ToString().PadLeft(iDigits, '0')) > 0) iSerial++;
                rsNumber = s + iSerial.ToString().PadLeft(iDigits, '0');
                if (!bPreview) t.Exec("UPDATE NUMBER_TEMPLATE SET NEXT_SERIAL_NO = @p1 WHERE TEMPLATE_ID = @p0", iId, iSerial + 1);
                riTemplateId = iId;
                DataTable dtU = new DataTable("UPDATE_FLAG");
                dtU.Columns.Add("TEMPLATE_ID", typeof(int)); dtU.Columns.Add("SERIAL_NO", typeof(int));
                dtU.Rows.Add(iId, iSerial);
                roDsUpdate = new DataSet();
                roDsUpdate.Tables.Add(dtU);
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }
    }
}
