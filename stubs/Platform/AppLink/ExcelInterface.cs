// Stand-in for the product's Excel link (AppLink.ExcelInterface / Excel_Interface): real .xls/.xlsx files written and read with NPOI.
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Shared;

namespace AppLink
{
    internal static class Xl
    {
        internal static IWorkbook NewBook(string sPath)
        {
            return (Path.GetExtension(sPath) ?? "").ToLowerInvariant() == ".xlsx" ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
        }

        internal static string SheetName(string s)
        {
            if (string.IsNullOrEmpty(s)) return "Sheet1";
            StringBuilder b = new StringBuilder();
            foreach (char c in s) b.Append("[]:*?/\\".IndexOf(c) >= 0 ? '_' : c);
            string r = b.ToString();
            return r.Length > 31 ? r.Substring(0, 31) : r;
        }

        /// <summary>Writes a table as a sheet: captions in row 0, then the rows of its DefaultView.</summary>
        internal static void AddSheet(IWorkbook wb, DataTable dt, string sName)
        {
            string sSheet = SheetName(sName ?? dt.TableName);
            for (int k = 2; wb.GetSheet(sSheet) != null; k++) sSheet = SheetName((sName ?? dt.TableName) + k);
            ISheet sh = wb.CreateSheet(sSheet);
            IRow h = sh.CreateRow(0);
            for (int c = 0; c < dt.Columns.Count; c++) h.CreateCell(c).SetCellValue(dt.Columns[c].Caption);
            int r = 1;
            foreach (DataRowView v in dt.DefaultView)
            {
                IRow row = sh.CreateRow(r++);
                for (int c = 0; c < dt.Columns.Count; c++)
                {
                    object o = v.Row[c];
                    if (o == null || o == DBNull.Value) continue;
                    ICell cell = row.CreateCell(c);
                    if (o is int || o is long || o is short || o is decimal || o is double || o is float) cell.SetCellValue(Convert.ToDouble(o));
                    else if (o is DateTime) cell.SetCellValue(((DateTime)o).ToString("yyyy-MM-dd HH:mm:ss"));
                    else cell.SetCellValue(o.ToString());
                }
            }
        }

        internal static void Save(IWorkbook wb, string sPath)
        {
            string d = Path.GetDirectoryName(sPath);
            if (!string.IsNullOrEmpty(d)) Directory.CreateDirectory(d);
            using (FileStream fs = new FileStream(sPath, FileMode.Create, FileAccess.Write)) wb.Write(fs);
        }

        /// <summary>Writes the table as sheet sSheet to an Excel file the user chooses (sName.xls suggested; without a name
        /// both are the table's name). 1 when written, 0 when cancelled, -1 on error.</summary>
        internal static int WriteSheet(DataTable dt, string sName, string sSheet, ref string rsErr)
        {
            try
            {
                if (sName == null) sName = sSheet = SheetName(dt.TableName);
                string sPath = AskPath(sName + ".xls", "Excel files (*.xls)|*.xls|Excel 2007 files (*.xlsx)|*.xlsx");
                if (sPath == null) return 0;
                IWorkbook wb = NewBook(sPath);
                AddSheet(wb, dt, sSheet);
                Save(wb, sPath);
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        /// <summary>Asks where to save; null when cancelled.</summary>
        internal static string AskPath(string sDefaultName, string sFilter)
        {
            using (SaveFileDialog d = new SaveFileDialog())
            {
                d.FileName = sDefaultName;
                d.Filter = sFilter;
                d.OverwritePrompt = true;
                return d.ShowDialog() == DialogResult.OK ? d.FileName : null;
            }
        }

        internal static string CellText(ICell c)
        {
            if (c == null) return string.Empty;
            switch (c.CellType)
            {
                case CellType.Numeric: return DateUtil.IsCellDateFormatted(c) ? c.DateCellValue.ToString("yyyy-MM-dd HH:mm:ss") : c.NumericCellValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                case CellType.Boolean: return c.BooleanCellValue ? "TRUE" : "FALSE";
                case CellType.Formula:
                    try { return c.CachedFormulaResultType == CellType.Numeric ? c.NumericCellValue.ToString(System.Globalization.CultureInfo.InvariantCulture) : c.StringCellValue; }
                    catch (Exception) { return c.CellFormula; }
                case CellType.Blank: return string.Empty;
                default: return c.ToString();
            }
        }

        /// <summary>A BOM import template: one header row of the given captions, plus one sheet per master table.</summary>
        internal static void Template(string sPath, string[] sColumns, DataSet oDsMasters)
        {
            IWorkbook wb = NewBook(sPath);
            ISheet sh = wb.CreateSheet("BOM");
            IRow h = sh.CreateRow(0);
            for (int c = 0; c < sColumns.Length; c++) h.CreateCell(c).SetCellValue(sColumns[c]);
            if (oDsMasters != null) foreach (DataTable dt in oDsMasters.Tables) AddSheet(wb, dt, dt.TableName);
            Save(wb, sPath);
        }
    }

    /// <summary>BOM export and template generation.</summary>
    public class ExcelInterface
    {
        private Tools oTools;

        public ExcelInterface() { }
        public ExcelInterface(ref Tools roTools) { oTools = roTools; }

        /// <summary>Writes the BOM table (sorted as its DefaultView) to an Excel file the user chooses. 1 when written or cancelled, -1 on error.</summary>
        public int WriteToExcelBOM(DataTable dt, string sParentPartNo, ref string rsErr)
        {
            return Xl.WriteSheet(dt, sParentPartNo ?? "BOM", sParentPartNo, ref rsErr) == -1 ? -1 : 1;
        }

        /// <summary>Writes the table as tab-delimited text (named after the table) to a file the user chooses. 1 when written or cancelled.</summary>
        public int WriteToExcelBOM_TabDelimitedText(DataTable dt, ref string rsErr)
        {
            try
            {
                string sPath = Xl.AskPath((dt.TableName ?? "BOM") + ".txt", "Text files (*.txt)|*.txt|CSV files (*.csv)|*.csv");
                if (sPath == null) return 1;
                StringBuilder b = new StringBuilder();
                string[] h = new string[dt.Columns.Count];
                for (int c = 0; c < h.Length; c++) h[c] = dt.Columns[c].Caption;
                b.AppendLine(string.Join("\t", h));
                foreach (DataRowView v in dt.DefaultView)
                {
                    string[] s = new string[dt.Columns.Count];
                    for (int c = 0; c < s.Length; c++) s[c] = v.Row[c].ToString().Replace("\t", " ").Replace("\r", " ").Replace("\n", " ");
                    b.AppendLine(string.Join("\t", s));
                }
                File.WriteAllText(sPath, b.ToString(), Encoding.UTF8);
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        /// <summary>An import template: the BOM columns (basic or full) and the master lists. 1 when written, 0 when cancelled.</summary>
        public int GenerateBOMExcelTemplate(DataSet oDsMasters, bool bBasic, ref string rsErr)
        {
            try
            {
                string sPath = Xl.AskPath("BOM_Template.xls", "Excel files (*.xls)|*.xls|Excel 2007 files (*.xlsx)|*.xlsx");
                if (sPath == null) { rsErr = "No file was chosen."; return 0; }
                string[] sBasic = { "LEVEL", "PART_NO", "PART_DESC", "ITEM_NO", "SUB_ITEM_NO", "BASE_QTY", "BASE_UOM_CODE", "CIRCUIT_REF" };
                string[] sFull = { "LEVEL", "PART_NO", "PART_DESC", "ITEM_NO", "SUB_ITEM_NO", "BASE_QTY", "BASE_UOM_CODE", "CIRCUIT_REF", "ITEM_INDICATOR", "ITEM_CAT_ID",
                                   "QTY_AS_REQD", "SOURCE_ID", "TEXT_ITEM1", "UNIT_WEIGHT", "NET_WEIGHT_UOM", "BOM_USAGE", "BOM_GROUP", "BOM_ALT", "REMARKS" };
                Xl.Template(sPath, bBasic ? sBasic : sFull, oDsMasters);
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }
    }

    /// <summary>Reading sheets, writing error lists and templates.</summary>
    public class Excel_Interface
    {
        public Excel_Interface() { }

        /// <summary>
        /// Reads the first sheet into table EXCEL_SHEET of roDs (other tables are kept): columns F1..Fn, one row per sheet row
        /// (with bHeader the first row names the columns instead). Returns the number of rows read, -1 on error.
        /// </summary>
        public int ReadExcel(ref DataSet roDs, string sPath, bool bHeader, ref string rsErr)
        {
            try
            {
                if (!File.Exists(sPath)) { rsErr = "The file " + sPath + " does not exist."; return -1; }
                IWorkbook wb;
                using (FileStream fs = new FileStream(sPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) wb = WorkbookFactory.Create(fs);
                ISheet sh = wb.GetSheetAt(0);
                int iCols = 0;
                for (int r = sh.FirstRowNum; r <= sh.LastRowNum; r++) { IRow row = sh.GetRow(r); if (row != null) iCols = Math.Max(iCols, row.LastCellNum); }
                DataTable dt = new DataTable("EXCEL_SHEET");
                int iFirst = sh.FirstRowNum;
                for (int c = 0; c < iCols; c++)
                {
                    string sName = "F" + (c + 1);
                    if (bHeader && sh.GetRow(iFirst) != null)
                    {
                        string s = Xl.CellText(sh.GetRow(iFirst).GetCell(c)).Trim();
                        if (s.Length > 0 && !dt.Columns.Contains(s)) sName = s;
                    }
                    dt.Columns.Add(sName, typeof(string));
                }
                for (int r = bHeader ? iFirst + 1 : iFirst; r <= sh.LastRowNum; r++)
                {
                    IRow row = sh.GetRow(r);
                    DataRow d = dt.NewRow();
                    bool bAny = false;
                    for (int c = 0; c < iCols; c++)
                    {
                        string s = row == null ? string.Empty : Xl.CellText(row.GetCell(c));
                        d[c] = s;
                        if (s.Length > 0) bAny = true;
                    }
                    if (bAny) dt.Rows.Add(d);
                }
                if (roDs == null) roDs = new DataSet();
                if (roDs.Tables.Contains("EXCEL_SHEET")) roDs.Tables.Remove("EXCEL_SHEET");
                roDs.Tables.Add(dt);
                dt.AcceptChanges();
                if (dt.Rows.Count == 0) { rsErr = "The sheet is empty."; return 0; }
                return dt.Rows.Count;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        /// <summary>Writes the table to an Excel file the user chooses (the table name is the suggested file and sheet name). 1 when written, 0 when cancelled.</summary>
        public int WriteToExcel(DataTable dt, ref string rsErr)
        {
            return Xl.WriteSheet(dt, null, null, ref rsErr);
        }

        /// <summary>Creates an empty workbook (one sheet "Sheet1") at the path. 1 when created.</summary>
        public int CreateExcelFile(string sPath, ref string rsErr)
        {
            try
            {
                IWorkbook wb = Xl.NewBook(sPath);
                wb.CreateSheet("Sheet1");
                Xl.Save(wb, sPath);
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        /// <summary>
        /// An import template from the chosen columns (rows of table 0: FIELD_NAME / CAPTION, optional IS_SELECTED), or from the
        /// master lists (the import columns, each list on its own sheet), and the chosen custom properties (CHAR_NAME). 1 when
        /// written, 0 when cancelled.
        /// </summary>
        public int GenerateBOMExcelTemplate(DataSet oDsColumns, DataSet oDsCustom, bool bBasic, ref string rsErr)
        {
            try
            {
                System.Collections.Generic.List<string> l = new System.Collections.Generic.List<string>();
                DataSet oDsMasters = null;
                if (oDsColumns != null && oDsColumns.Tables.Count > 0 && !oDsColumns.Tables[0].Columns.Contains("CAPTION") && !oDsColumns.Tables[0].Columns.Contains("FIELD_NAME"))
                {
                    // the master lists (parts, usages, series ...): the template gets the import columns and one sheet per list
                    oDsMasters = oDsColumns;
                    l.AddRange(new[] { "Parent Part Number*", "BOM Usage*", "Qty*", "BOM Status*", "Revision Series*", "Revision Number*", "BOM Remarks",
                                       "Child Part Number*", "Item Indicator*", "Item Number", "Sub Item Number*", "Item Category*", "Item Qty*", "Circuit Reference", "Source" });
                }
                else if (oDsColumns != null && oDsColumns.Tables.Count > 0)
                {
                    DataTable dt = oDsColumns.Tables[0];
                    string sCol = dt.Columns.Contains("CAPTION") ? "CAPTION" : (dt.Columns.Contains("FIELD_NAME") ? "FIELD_NAME" : dt.Columns[0].ColumnName);
                    foreach (DataRow r in dt.Rows)
                    {
                        if (r.RowState == DataRowState.Deleted) continue;
                        if (dt.Columns.Contains("IS_SELECTED") && r["IS_SELECTED"].ToString() != "" && r["IS_SELECTED"].ToString() != "1" && r["IS_SELECTED"].ToString().ToLower() != "true") continue;
                        l.Add(r[sCol].ToString());
                    }
                }
                if (oDsCustom != null && oDsCustom.Tables.Count > 0 && oDsCustom.Tables[0].Columns.Contains("CHAR_NAME"))
                    foreach (DataRow r in oDsCustom.Tables[0].Rows) if (r.RowState != DataRowState.Deleted) l.Add(r["CHAR_NAME"].ToString());
                if (l.Count == 0) { rsErr = "No columns were chosen for the template."; return -1; }
                string sPath = Xl.AskPath("BOM_Template.xls", "Excel files (*.xls)|*.xls|Excel 2007 files (*.xlsx)|*.xlsx");
                if (sPath == null) { rsErr = "No file was chosen."; return 0; }
                Xl.Template(sPath, l.ToArray(), oDsMasters);
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }
    }
}
