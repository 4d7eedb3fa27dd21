// Stand-in for the product's configured reports (Reports.SPBR.cSPBRBizLogics): runs the report's database function and writes the result to Excel with NPOI.
using System;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Shared;

namespace Reports.SPBR
{
    public class cSPBRBizLogics
    {
        private Tools oTools;

        public cSPBRBizLogics(ref Tools roTools) { oTools = roTools; }

        /// <summary>
        /// Runs the report function named in SP_NAME of the configuration rows with their SELECTED_ID values (in PARAM_ID order) as
        /// arguments; the result goes to roDsReport. 1 when run, -1 on error.
        /// </summary>
        public int SwitchSP(DataSet oDsConfig, ref DataSet roDsReport, ref string rsErr)
        {
            try
            {
                if (oDsConfig == null || oDsConfig.Tables.Count == 0 || oDsConfig.Tables[0].Rows.Count == 0) { rsErr = "The report is not configured."; return -1; }
                DataTable dt = oDsConfig.Tables[0];
                string sSp = dt.Rows[0]["SP_NAME"].ToString().Trim();
                if (!Regex.IsMatch(sSp, "^[A-Za-z_][A-Za-z0-9_.]*$")) { rsErr = "The report procedure '" + sSp + "' is not valid."; return -1; }
                System.Collections.Generic.List<object> lArgs = new System.Collections.Generic.List<object>();
                foreach (DataRow r in dt.Select("", "PARAM_ID"))
                    if (r["SELECTED_ID"] != DBNull.Value && r["SELECTED_ID"].ToString().Length > 0) lArgs.Add(r["SELECTED_ID"].ToString());
                string[] sP = new string[lArgs.Count];
                for (int i = 0; i < sP.Length; i++) sP[i] = "@p" + i;
                roDsReport = PlatformSql.Default(oTools).QuerySet("SELECT * FROM " + sSp + "(" + string.Join(", ", sP) + ")", lArgs.ToArray());
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        /// <summary>Writes the report to an Excel file in the user's report folder and records an open request for it. Returns the file path.</summary>
        public string MappingToExecl(DataSet oDsReport, int iTemplateId)
        {
            Tools t = PlatformSql.Default(oTools);
            HSSFWorkbook wb = new HSSFWorkbook();
            ISheet sh = wb.CreateSheet("Report");
            DataTable dt = oDsReport != null && oDsReport.Tables.Count > 0 ? oDsReport.Tables[0] : new DataTable();
            IRow h = sh.CreateRow(0);
            for (int c = 0; c < dt.Columns.Count; c++) h.CreateCell(c).SetCellValue(dt.Columns[c].ColumnName);
            for (int r = 0; r < dt.Rows.Count; r++)
            {
                IRow row = sh.CreateRow(r + 1);
                for (int c = 0; c < dt.Columns.Count; c++) row.CreateCell(c).SetCellValue(dt.Rows[r][c].ToString());
            }
            string sDir = Path.Combine(t.LocalUserAppDataPath, "Reports");
            Directory.CreateDirectory(sDir);
            string sPath = Path.Combine(sDir, "BOMReport_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".xls");
            using (FileStream fs = new FileStream(sPath, FileMode.Create, FileAccess.Write)) wb.Write(fs);
            try { Document.Vault.Request(t, "OPEN", 0, 0, 0, sPath, "template=" + iTemplateId); } catch (Exception ex) { PlatformSql.Log(oTools, ex, "cSPBRBizLogics"); }
            return sPath;
        }
    }
}
