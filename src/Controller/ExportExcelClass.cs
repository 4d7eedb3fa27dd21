/*
 * Builds .xls workbooks with NPOI from a DataTable, either as a plain sheet with a title row and a
 * column-name row, or by filling a template workbook. For a template, the public Export reads the
 * "Setup" sheet into instance fields and a list of column mappings. The private Export then writes
 * values into the template's existing cells, spreads rows over copied sheets or inserts repeated
 * footer blocks, fills labels, and returns the bytes in a MemoryStream. The row-copy,
 * merge-removal and column-letter helpers serve that footer and label work. Checked failures and
 * completion are sent as strings over the MvvmLight Messenger.
 */
using Bom.Model;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Bom.Controller
{
    /// <summary>
    /// Settings read from the Setup sheet are held in instance fields between the public template
    /// Export and the private one. Nothing resets them, so values from an earlier call stay until a
    /// later Setup sheet overwrites them.
    /// </summary>
    class ExportExcelClass
    {
        #region 公共枚举
        public enum HSSFCellType
        {
            Unknown = -1,
            NUMERIC = 0,
            STRING = 1,
            FORMULA = 2,
            BLANK = 3,
            BOOLEAN = 4,
            ERROR = 5,
        }
        #endregion

        #region 自定义变量
        /// <summary>
        /// Rows per data page from the "每页行数" key. A value of 0 means unset: the private Export
        /// replaces it with 65536, and it also routes a footer export to the single-sheet path.
        /// </summary>
        int maxRowNum;
        /// <summary>
        /// True only when the "是否删除空行" value is exactly "是". It makes the last footer follow the
        /// last data row instead of a full block of rows.
        /// </summary>
        bool deleteEmptyRows;
        /// <summary>
        /// Candidate DataTable column names from the "装配名称" key. The first one that matches a
        /// column supplies the value written at assemblyNameLocation.
        /// </summary>
        string[] assemblyNames;
        /// <summary>
        /// Set by the "每n行后插入表尾" key. Footers are inserted only when this is true and
        /// tableEndLocation is not empty.
        /// </summary>
        bool insertTableEnd;
        /// <summary>
        /// Number of data rows per footer block, read from a numeric cell. It must be above zero
        /// for the single-sheet footer path to build any blocks.
        /// </summary>
        int tableEndCount;

        // 模板起始行，默认为第1行
        int startRowNum = 1;
        /// <summary>
        /// Page label text. Before it is written, every "n" in it is replaced by the page number;
        /// in allSheet, every "n" is replaced by the page total.
        /// </summary>
        string fromSheet = string.Empty;
        string allSheet = string.Empty;
        /// <summary>
        /// Cell addresses such as "B3". The leading letters give the column through GetExcelColNum,
        /// and the first run of digits gives the 1-based row.
        /// </summary>
        string fromSheetLocation = string.Empty;
        string allSheetLocation = string.Empty;
        string assemblyNameLocation = string.Empty;
        /// <summary>
        /// Footer template given as "start:end" 1-based row numbers; a full-width colon is also
        /// accepted.
        /// </summary>
        string tableEndLocation = string.Empty;
        /// <summary>
        /// 设置一个公共的int变量
        /// </summary>
        public int CurrentID;
        #endregion

        #region 自定义模板导出方法
        /// <summary>
        /// 自定义模板导出方法
        /// </summary>
        /// <param name="dtSource"></param>
        /// <param name="strHeaderText"></param>
        /// <param name="strFileName"></param>
        /// <param name="listID"></param>
        public void Export(DataTable dtSource, string strHeaderText, string strFileName, List<int> listID)
        {
            // The static overload builds the whole workbook in memory first, so the target file is
            // only created or truncated after that succeeds.
            using (MemoryStream ms = Export(dtSource, strHeaderText, listID))
            {
                using (FileStream fs = new FileStream(strFileName, FileMode.Create, FileAccess.Write))
                {
                    byte[] data = ms.ToArray();
                    fs.Write(data, 0, data.Length);
                    fs.Flush();
                }
            }
        }
        /// <summary>
        /// 自定义模板导出方法
        /// </summary>
        /// <param name="dtSource"></param>
        /// <param name="strHeaderText"></param>
        /// <param name="strFileName"></param>
        /// <param name="filePath"></param>
        public void Export(DataTable dtSource, string strHeaderText, string strFileName, string filePath)
        {
            FileStream file;
            try
            {
                // Any failure to open the template, including the file being held open elsewhere,
                // is reported on the "ErrorMsg" + CurrentID token, and the export stops.
                file = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            }
            catch (Exception)
            {
                GalaSoft.MvvmLight.Messaging.Messenger.Default.Send("导出前，请先关闭模板页！", "ErrorMsg" + CurrentID);
                return;
            }
            HSSFWorkbook hssfworkbook = new HSSFWorkbook(file);

            string[] columnInfo;
            List<ExportExcelModel> ColumnsInf = new List<ExportExcelModel>();
            // The configuration sheet is looked up by the exact name "Setup". Without that sheet,
            // or without its row 0, nothing is written.
            HSSFSheet ConfigSheet = (HSSFSheet)hssfworkbook.GetSheet("Setup");
            if (ConfigSheet == null)
            {
                GalaSoft.MvvmLight.Messaging.Messenger.Default.Send("此模板没有\"Setup\"配置页，无法生成Excel!", "ErrorMsg" + CurrentID);
                return;
            }
            if (ConfigSheet.GetRow(0) == null)
            {
                GalaSoft.MvvmLight.Messaging.Messenger.Default.Send("此模板没有\"对应列\"配置页，无法生成Excel!", "ErrorMsg" + CurrentID);
                return;
            }
            // LastCellNum is one past the last cell index of row 0, so every used column of the
            // mapping row is visited.
            int ConfigColNum = ConfigSheet.GetRow(0).LastCellNum;
            int ConfigLastRowNum = ConfigSheet.LastRowNum;
            for (int i = 0; i < ConfigColNum; i++)
            {
                if (GetCellValue(ConfigSheet.GetRow(0).GetCell(i)) != "")
                {
                    // Row 0 holds DataTable column names, several per cell, separated by ASCII or
                    // full-width commas; e.g. "Code，PartNo" yields two mappings.
                    columnInfo = GetCellValue(ConfigSheet.GetRow(0).GetCell(i)).Replace("，", ",").Split(',');
                    foreach (string name in columnInfo)
                    {
                        ExportExcelModel field = new ExportExcelModel();
                        field.ColumnName = name;
                        // Row 1 of the same column must be a numeric cell holding the 1-based
                        // target column, stored zero-based: 3 becomes 2. All names from one cell
                        // share that index, and the write loop treats them as a fallback chain.
                        field.ColumnCount = (int)ConfigSheet.GetRow(1).GetCell(i).NumericCellValue - 1;
                        ColumnsInf.Add(field);
                    }
                }
            }
            // Rows from 2 on are key/value settings: column 0 holds the key and columns 1 to 3
            // hold its values.
            for (int i = 2; i <= ConfigLastRowNum; i++)
            {
                // GetCellValue returns null for a missing, blank or formula cell, so the first
                // such key cell ends the settings. A key cell holding an empty string is skipped
                // instead.
                if (ConfigSheet.GetRow(i) == null || GetCellValue(ConfigSheet.GetRow(i).GetCell(0)) == null)
                    break;
                if (GetCellValue(ConfigSheet.GetRow(i).GetCell(0)) != "" && GetCellValue(ConfigSheet.GetRow(i).GetCell(0)) != null)
                {
                    // Keys starting with "第n" or "共n" are themselves the label templates, and
                    // column 1 holds the address to write them to.
                    if (GetCellValue(ConfigSheet.GetRow(i).GetCell(0)).StartsWith("第n"))
                    {
                        fromSheet = GetCellValue(ConfigSheet.GetRow(i).GetCell(0));
                        if (GetCellValue(ConfigSheet.GetRow(i).GetCell(1)) != null)
                        {
                            fromSheetLocation = GetCellValue(ConfigSheet.GetRow(i).GetCell(1));
                        }
                    }
                    else if (GetCellValue(ConfigSheet.GetRow(i).GetCell(0)).StartsWith("共n"))
                    {
                        allSheet = GetCellValue(ConfigSheet.GetRow(i).GetCell(0));
                        if (GetCellValue(ConfigSheet.GetRow(i).GetCell(1)) != null)
                        {
                            allSheetLocation = GetCellValue(ConfigSheet.GetRow(i).GetCell(1));
                        }
                    }
                    else if (GetCellValue(ConfigSheet.GetRow(i).GetCell(0)).Equals("每页行数"))
                    {
                        if (GetCellValue(ConfigSheet.GetRow(i).GetCell(1)) != null)
                        {
                            // Numeric settings are read with NumericCellValue, so their value cell
                            // must be a numeric cell, not text.
                            maxRowNum = (int)ConfigSheet.GetRow(i).GetCell(1).NumericCellValue;
                        }
                    }
                    else if (GetCellValue(ConfigSheet.GetRow(i).GetCell(0)).Equals("起始行号"))
                    {
                        if (GetCellValue(ConfigSheet.GetRow(i).GetCell(1)) != null)
                        {
                            // The start row is 1-based here; the private Export turns it into a
                            // zero-based index.
                            startRowNum = (int)ConfigSheet.GetRow(i).GetCell(1).NumericCellValue;
                        }
                    }
                    else if (GetCellValue(ConfigSheet.GetRow(i).GetCell(0)).Equals("装配名称"))
                    {
                        if (GetCellValue(ConfigSheet.GetRow(i).GetCell(1)) != null)
                        {
                            assemblyNameLocation = GetCellValue(ConfigSheet.GetRow(i).GetCell(1));
                        }
                        if (GetCellValue(ConfigSheet.GetRow(i).GetCell(2)) != null)
                        {
                            assemblyNames = GetCellValue(ConfigSheet.GetRow(i).GetCell(2)).Replace("，", ",").Split(',');
                        }
                    }
                    else if (GetCellValue(ConfigSheet.GetRow(i).GetCell(0)).Equals("是否删除空行"))
                    {
                        if (GetCellValue(ConfigSheet.GetRow(i).GetCell(1)) != null)
                        {
                            deleteEmptyRows = GetCellValue(ConfigSheet.GetRow(i).GetCell(1)).Equals("是") ? true : false;
                        }
                    }
                    else if (GetCellValue(ConfigSheet.GetRow(i).GetCell(0)).Equals("每n行后插入表尾"))
                    {
                        if (GetCellValue(ConfigSheet.GetRow(i).GetCell(1)) != null && GetCellValue(ConfigSheet.GetRow(i).GetCell(1)).Equals("是"))
                        {
                            insertTableEnd = true;
                            // With footers switched on, both the block size and the range must be
                            // present. Otherwise an error is sent and the export stops before
                            // anything is written.
                            if (GetCellValue(ConfigSheet.GetRow(i).GetCell(2)) == null || GetCellValue(ConfigSheet.GetRow(i).GetCell(3)) == null)
                            {
                                GalaSoft.MvvmLight.Messaging.Messenger.Default.Send("在\"每n行后插入表尾\"填入是后请填入相应配置，否则无法生成Excel!", "ErrorMsg" + CurrentID);
                                return;
                            }
                            tableEndCount = (int)ConfigSheet.GetRow(i).GetCell(2).NumericCellValue;
                            tableEndLocation = GetCellValue(ConfigSheet.GetRow(i).GetCell(3));
                        }
                        else
                        {
                            insertTableEnd = false;
                            // With footers off, the range is not used, so a blank range cell is
                            // left unread.
                            if (GetCellValue(ConfigSheet.GetRow(i).GetCell(3)) != null)
                            {
                                tableEndLocation = GetCellValue(ConfigSheet.GetRow(i).GetCell(3));
                            }
                        }
                    }
                }
            }
            // The configured workbook is rendered in memory first. A failure to create the output
            // file, such as the file being open elsewhere, is reported on the ErrorMsg token, and
            // the success message is not sent.
            using (MemoryStream ms = Export(hssfworkbook, dtSource, strHeaderText, ColumnsInf))
            {
                try
                {
                    using (FileStream fs = new FileStream(strFileName, FileMode.Create, FileAccess.Write))
                    {
                        byte[] data = ms.ToArray();
                        fs.Write(data, 0, data.Length);
                        fs.Flush();
                    }
                }
                catch (Exception)
                {
                    GalaSoft.MvvmLight.Messaging.Messenger.Default.Send("无法导出到已打开的Excel文件中，请先关闭" + Path.GetFileName(strFileName), "ErrorMsg" + CurrentID);
                    return;
                }
            }
            // Completion goes out on the "ViewMsg" token, while every failure in this method uses
            // "ErrorMsg". Both end in CurrentID, so only receivers registered with this instance's
            // id get them.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send("导出Excel完成！", "ViewMsg" + CurrentID);
        }

        /// <summary>
        /// Fills the template's first sheet from dtSource using the fields read from Setup, then
        /// returns the workbook bytes. CreateFileNum ends as 0 when no page size was set, 1 when
        /// all rows fit on one page, or otherwise the page count. A value of 0 selects the
        /// single-sheet footer path further down; any other value selects the per-page label and
        /// footer pass.
        /// </summary>
        private MemoryStream Export(HSSFWorkbook hssfworkbook, DataTable dtSource, string strHeaderText, List<ExportExcelModel> ColumnsInf)
        {
            #region 自定义模板导出方法
            //表示需要生成的文件个数
            int CreateFileNum = 0;
            //获得第一个Sheet
            HSSFSheet sheet1 = (HSSFSheet)hssfworkbook.GetSheetAt(0);

            //创建日期显示格式
            HSSFCellStyle dateStyle = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            HSSFDataFormat format = (HSSFDataFormat)hssfworkbook.CreateDataFormat();
            // One date style is shared by every date cell that SetCellValue writes.
            dateStyle.DataFormat = format.GetFormat("yyyy-mm-dd");
            //未设置Maxrownum,指定为65536
            if (maxRowNum == 0)
                maxRowNum = 65536;
            //如果数据行数多于最大行数，将Sheet1界面复制为多个界面，将数据分段写入新复制出的界面
            //写入界面的个数为：数据总行数除于每界面最大行数，除不尽的话向上取整
            else if (dtSource.Rows.Count > maxRowNum)
            {
                // e.g. 250 rows at 100 per page give Ceiling(2.5) = 3 pages, so two copies are
                // made.
                CreateFileNum = Convert.ToInt16(Math.Ceiling((Convert.ToDouble(dtSource.Rows.Count) / Convert.ToDouble(maxRowNum))));
                for (int i = 1; i < CreateFileNum; i++)
                {
                    // Each copy is taken from the previous copy, named "Sheet2", "Sheet3" and so
                    // on, then moved to the second-to-last position. Pages are later fetched by
                    // positions 0 to CreateFileNum - 1, which lines up with these copies when the
                    // template holds only the data sheet and one other sheet.
                    sheet1 = (HSSFSheet)(sheet1.CopySheet("Sheet" + (i + 1)));
                    hssfworkbook.SetSheetOrder(sheet1.SheetName, hssfworkbook.NumberOfSheets - 2);
                }
            }
            //数据行数小于最大行数，界面数置为1
            else
                CreateFileNum = 1;

            //获取每列长度信息，按照最长信息将每列宽度设置一致
            int[] arrColWidth = new int[dtSource.Columns.Count];
            foreach (DataColumn item in dtSource.Columns)
            {
                arrColWidth[item.Ordinal] = Encoding.GetEncoding(936).GetBytes(item.ColumnName.ToString()).Length;
            }
            for (int i = 0; i < dtSource.Rows.Count; i++)
            {
                for (int j = 0; j < dtSource.Columns.Count; j++)
                {
                    int intTemp = Encoding.GetEncoding(936).GetBytes(dtSource.Rows[i][j].ToString()).Length;
                    if (intTemp > arrColWidth[j])
                    {
                        arrColWidth[j] = intTemp;
                    }
                }
            }

            /* 把数据导出到Excel中 */
            startRowNum--;
            // startRowNum has just been made zero-based in place; rowIndex is the sheet row for
            // the next data row.
            int rowIndex = startRowNum;
            int sheetIndex = 0;

            foreach (DataRow row in dtSource.Rows)
            {
                // The first data row starts at the zero-based start row of sheet 0; maxRowNum is
                // non-zero by this point.
                if (maxRowNum != 0 && dtSource.Rows.IndexOf(row) == 0)
                {
                    rowIndex = startRowNum;
                    sheetIndex = 0;
                    //切换界面
                    sheet1 = (HSSFSheet)hssfworkbook.GetSheetAt(sheetIndex);
                }
                else if (dtSource.Rows.IndexOf(row) == 0)
                {
                    rowIndex = startRowNum;
                }
                // A full page moves on to the next sheet at the same start row. e.g. with start
                // row 5 (index 4) and 100 per page, data rows 0 to 99 fill sheet rows 4 to 103,
                // and data row 100 goes to row 4 of sheet 1.
                if (maxRowNum != 0 && rowIndex - startRowNum == maxRowNum)
                {
                    rowIndex = startRowNum;
                    //切换界面
                    sheetIndex++;
                    sheet1 = (HSSFSheet)hssfworkbook.GetSheetAt(sheetIndex);
                }
                // Rows and cells are fetched, not created. The template must therefore already
                // hold a row at every data row index and a cell at every mapped column.
                HSSFRow dataRow = (HSSFRow)sheet1.GetRow(rowIndex);
                //将数据循环写入当前行
                string newValue = string.Empty;
                // colCount holds the target column last written for this data row. A mapping whose
                // column matches it is skipped, so among consecutive names sharing a Setup cell,
                // the first one with a non-empty value wins.
                int colCount = -1;
                foreach (ExportExcelModel eeModel in ColumnsInf)
                {
                    if (colCount != eeModel.ColumnCount)
                    {

                        foreach (DataColumn column in dtSource.Columns)
                        {
                            // Names match case-insensitively. An empty value leaves the template
                            // cell as it is.
                            if (eeModel.ColumnName.ToUpper().Equals(column.ColumnName.ToUpper()))
                            {
                                if (!string.IsNullOrEmpty(row[column].ToString()))
                                {
                                    newValue = row[column].ToString();
                                    colCount = eeModel.ColumnCount;
                                    HSSFCell newCell = (HSSFCell)dataRow.GetCell(colCount);
                                    SetCellValue(column, newCell, newValue, dateStyle);
                                }
                                // continue only skips the other tests for this DataTable column;
                                // later columns are still compared. If several columns match one
                                // name, the last non-empty one is written.
                                continue;
                            }
                            // Full-width and mixed brackets around "自定义" and "配置" in the Setup
                            // name are made half-width before comparing; e.g. "Qty（配置）" matches a
                            // column named "Qty(配置)".
                            if (eeModel.ColumnName.Replace("（自定义）", "(自定义)").Replace("（自定义)", "(自定义)").Replace("(自定义）", "(自定义)").Replace("（配置）", "(配置)").Replace("（配置)", "(配置)").Replace("(配置）", "(配置)").ToUpper().Equals(column.ColumnName.ToUpper()))
                            {
                                if (!string.IsNullOrEmpty(row[column].ToString()))
                                {
                                    newValue = row[column].ToString();
                                    colCount = eeModel.ColumnCount;
                                    HSSFCell newCell = (HSSFCell)dataRow.GetCell(colCount);
                                    SetCellValue(column, newCell, newValue, dateStyle);
                                }
                                continue;
                            }
                            // A plain Setup name also matches a DataTable column that carries a
                            // "(自定义)" or "(配置)" suffix.
                            if ((eeModel.ColumnName + "(自定义)").ToUpper().Equals(column.ColumnName.ToUpper()) || (eeModel.ColumnName + "(配置)").ToUpper().Equals(column.ColumnName.ToUpper()))
                            {
                                if (!string.IsNullOrEmpty(row[column].ToString()))
                                {
                                    newValue = row[column].ToString();
                                    colCount = eeModel.ColumnCount;
                                    HSSFCell newCell = (HSSFCell)dataRow.GetCell(colCount);
                                    SetCellValue(column, newCell, newValue, dateStyle);
                                }
                            }
                        }
                    }

                }
                rowIndex++;
            }
            int colIndex = 0;
            // Per-page pass: runs only when CreateFileNum is above 0, and writes labels and
            // footers into each page sheet.
            for (int i = 0; i < CreateFileNum; i++)
            {
                sheet1 = (HSSFSheet)hssfworkbook.GetSheetAt(i);
                if (!string.IsNullOrEmpty(fromSheetLocation))
                {
                    // e.g. "B3" gives column 2 - 1 = 1 and row 3 - 1 = 2. Each "n" of the label
                    // becomes i + 1, the page number.
                    colIndex = GetExcelColNum(fromSheetLocation.ToUpper()) - 1;
                    rowIndex = int.Parse(Regex.Match(fromSheetLocation, "[0-9]+").Value) - 1;
                    ((HSSFCell)((HSSFRow)sheet1.GetRow(rowIndex)).GetCell(colIndex)).SetCellValue(fromSheet.Replace("n", (i + 1).ToString()));
                }
                // The total label gets CreateFileNum in place of each "n".
                if (!string.IsNullOrEmpty(allSheetLocation))
                {
                    colIndex = GetExcelColNum(allSheetLocation.ToUpper()) - 1;
                    rowIndex = int.Parse(Regex.Match(allSheetLocation, "[0-9]+").Value) - 1;
                    ((HSSFCell)((HSSFRow)sheet1.GetRow(rowIndex)).GetCell(colIndex)).SetCellValue(allSheet.Replace("n", CreateFileNum.ToString()));
                }
                // The assembly value needs both a location and at least one candidate name.
                if (!string.IsNullOrEmpty(assemblyNameLocation) && assemblyNames != null && assemblyNames.Length != 0)
                {
                    string value = string.Empty;
                    foreach (string columnName in assemblyNames)
                    {
                        if (!string.IsNullOrEmpty(value))
                        {
                            break;
                        }
                        foreach (DataColumn column in dtSource.Columns)
                        {
                            // Unlike the data mapping, this comparison is case-sensitive. It
                            // strips "(自定义)" and "(配置)" from the DataTable column name rather than
                            // from the candidate.
                            if (columnName.Equals(column.ColumnName.Replace("(自定义)", "").Replace("(配置)", "")))
                            {
                                value = column.ColumnName;
                                break;
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(value))
                    {
                        // The value is read from the first data row, so every page shows the same
                        // value, and dtSource needs at least one row here.
                        colIndex = GetExcelColNum(assemblyNameLocation.ToUpper()) - 1;
                        rowIndex = int.Parse(Regex.Match(assemblyNameLocation, "[0-9]+").Value) - 1;
                        ((HSSFCell)((HSSFRow)sheet1.GetRow(rowIndex)).GetCell(colIndex)).SetCellValue(dtSource.Rows[0][value].ToString());
                    }
                }
                // templeteCount starts at 1 and becomes the footer height, end - start + 1 rows.
                int templeteCount = 1;
                if (!string.IsNullOrEmpty(tableEndLocation) && insertTableEnd)
                {
                    // location[0] and location[1] are 1-based template rows; e.g. "1：3" becomes
                    // start 1 and end 3.
                    string[] location = tableEndLocation.Replace("：", ":").Split(':');
                    int count = 0;
                    // count is the number of data rows the footer follows. With deleteEmptyRows it
                    // is the real rows on this page (the last page of 250 rows at 100 per page
                    // gets 250 - 2 * 100 = 50); otherwise it is tableEndCount.
                    if (deleteEmptyRows)
                    {
                        if (i == CreateFileNum - 1)
                        {
                            count = dtSource.Rows.Count - i * maxRowNum;
                        }
                        else
                        {
                            count = maxRowNum;
                        }
                    }
                    else
                    {
                        count = tableEndCount;
                    }
                    // The footer template is copied, without shifting, to the row just after the
                    // counted data rows, count + startRowNum, overwriting whatever the template
                    // had there.
                    copyRows(sheet1, int.Parse(location[0]), int.Parse(location[1]), count + startRowNum, false);
                    templeteCount += (int.Parse(location[1]) - int.Parse(location[0]));
                    // Everything below the copied footer is removed, so unused template rows do
                    // not remain on the page.
                    for (int j = sheet1.LastRowNum; j >= count + startRowNum + templeteCount; j--)
                    {
                        sheet1.RemoveRow(sheet1.GetRow(j));
                    }
                    // Removes zero-based rows start - 1 to templeteCount - 1. That is the whole
                    // footer template when it begins at row 1; e.g. rows 1 to 3 give templeteCount
                    // 3, and rows 0 to 2 are removed.
                    for (int j = int.Parse(location[0]) - 1; j < templeteCount; j++)
                    {
                        sheet1.RemoveRow(sheet1.GetRow(j));
                    }
                    // With these arguments, the merge removal covers zero-based rows end -
                    // templeteCount to end - 1, and the rows from end on then move up by the
                    // footer height. For a template at rows 1 to 3, merges on rows 0 to 2 are
                    // dropped and row 3 becomes row 0.
                    ResetRowsStyle(sheet1, startRowNum + 1, startRowNum + 1 + templeteCount, int.Parse(location[1]) - templeteCount);
                    sheet1.ShiftRows(int.Parse(location[1]), sheet1.LastRowNum, -templeteCount);
                }
            }
            // Single-sheet footer path: taken when no page size was set and footers are on.
            // CreateFileNum is reused here as the number of footer blocks.
            if (CreateFileNum == 0 && insertTableEnd)
            {
                if (tableEndCount > 0)
                {
                    // e.g. 25 rows with a block of 10 give Ceiling(2.5) = 3 blocks. With
                    // tableEndCount 0, it stays 0 and no block is built.
                    CreateFileNum = Convert.ToInt16(Math.Ceiling(Convert.ToDouble(dtSource.Rows.Count) / Convert.ToDouble(tableEndCount)));
                }
                string[] location;
                if (!string.IsNullOrEmpty(tableEndLocation))
                {
                    location = tableEndLocation.Replace("：", ":").Split(':');
                }
                else
                {
                    // This one-element placeholder only keeps location assigned; it is indexed
                    // only inside branches that require a non-empty range.
                    location = new string[1];
                }
                // excCount is the footer height, and excOffset is how many rows the last footer
                // moves up when the final block is short.
                int excCount = 1;
                int excOffset = 0;
                for (int i = 0; i < CreateFileNum; i++)
                {
                    // Every pass writes the same cells of the one sheet. The labels left at the
                    // end therefore show the last pass's values, which is CreateFileNum for both.
                    if (!string.IsNullOrEmpty(fromSheetLocation))
                    {
                        colIndex = GetExcelColNum(fromSheetLocation.ToUpper()) - 1;
                        rowIndex = int.Parse(Regex.Match(fromSheetLocation, "[0-9]+").Value) - 1;
                        ((HSSFCell)((HSSFRow)sheet1.GetRow(rowIndex)).GetCell(colIndex)).SetCellValue(fromSheet.Replace("n", (i + 1).ToString()));
                    }
                    if (!string.IsNullOrEmpty(allSheetLocation))
                    {
                        colIndex = GetExcelColNum(allSheetLocation.ToUpper()) - 1;
                        rowIndex = int.Parse(Regex.Match(allSheetLocation, "[0-9]+").Value) - 1;
                        ((HSSFCell)((HSSFRow)sheet1.GetRow(rowIndex)).GetCell(colIndex)).SetCellValue(allSheet.Replace("n", CreateFileNum.ToString()));
                    }
                    if (!string.IsNullOrEmpty(assemblyNameLocation) && assemblyNames != null && assemblyNames.Length != 0)
                    {
                        string value = string.Empty;
                        foreach (string columnName in assemblyNames)
                        {
                            if (!string.IsNullOrEmpty(value))
                            {
                                break;
                            }
                            foreach (DataColumn column in dtSource.Columns)
                            {
                                if (columnName.Equals(column.ColumnName.Replace("(自定义)", "").Replace("(配置)", "")))
                                {
                                    value = column.ColumnName;
                                    break;
                                }
                            }
                        }
                        if (!string.IsNullOrEmpty(value))
                        {
                            colIndex = GetExcelColNum(assemblyNameLocation.ToUpper()) - 1;
                            rowIndex = int.Parse(Regex.Match(assemblyNameLocation, "[0-9]+").Value) - 1;
                            ((HSSFCell)((HSSFRow)sheet1.GetRow(rowIndex)).GetCell(colIndex)).SetCellValue(dtSource.Rows[0][value].ToString());
                        }
                    }
                    if (!string.IsNullOrEmpty(tableEndLocation) && insertTableEnd)
                    {
                        if (deleteEmptyRows && i == CreateFileNum - 1)
                        {
                            // The last block's shortfall is (tableEndCount - rows % tableEndCount)
                            // % tableEndCount; e.g. 25 rows in blocks of 10 give (10 - 5) % 10 =
                            // 5, and an exact multiple gives 0.
                            excOffset = (tableEndCount - dtSource.Rows.Count % tableEndCount) % tableEndCount;
                        }
                        location = tableEndLocation.Replace("：", ":").Split(':');
                        excCount = int.Parse(location[1]) - int.Parse(location[0]) + 1;

                        // Footer i goes after i + 1 full blocks of data plus the i footers already
                        // inserted; copyRows first shifts the rows below it down. With zero-based
                        // start 4, blocks of 10 and a 2-row footer: footer 0 goes at row 14,
                        // footer 1 at 26, and the last footer for 25 rows at 30 - 5 + 4 + 4 = 33.
                        copyRows(sheet1, int.Parse(location[0]), int.Parse(location[1]), (i + 1) * tableEndCount - excOffset + startRowNum + i * excCount, true);

                    }
                }
                if (!string.IsNullOrEmpty(tableEndLocation) && insertTableEnd)
                {
                    // Rows after the end of the last footer are removed; in the example above,
                    // that is row 35 onward.
                    for (int j = sheet1.LastRowNum; j >= CreateFileNum * tableEndCount + startRowNum + CreateFileNum * excCount - excOffset; j--)
                    {
                        sheet1.RemoveRow(sheet1.GetRow(j));
                    }
                    // excOffset is recomputed from the row count whether or not deleteEmptyRows is
                    // set, and it then bounds the shift below.
                    excOffset = (tableEndCount - dtSource.Rows.Count % tableEndCount) % tableEndCount;
                    // Removes the footer template itself, zero-based rows start - 1 to end - 1.
                    for (int j = int.Parse(location[0]) - 1; j < int.Parse(location[1]); j++)
                    {
                        sheet1.RemoveRow(sheet1.GetRow(j));
                    }
                    // Drops the template's merged regions on the excCount rows starting at start -
                    // 1. The rows after the template then move up by the footer height to close
                    // the gap.
                    ResetRowsStyle(sheet1, startRowNum, startRowNum + excCount, int.Parse(location[0]) - 1);
                    sheet1.ShiftRows(int.Parse(location[1]), CreateFileNum * tableEndCount + startRowNum + CreateFileNum * excCount - excOffset, -excCount);
                }
            }
            hssfworkbook.SetActiveSheet(0);

            // The MemoryStream is returned from inside its using block, so it is disposed on
            // return. Both callers only call ToArray, which still returns the written bytes from a
            // disposed MemoryStream.
            using (MemoryStream ms = new MemoryStream())
            {
                hssfworkbook.Write(ms);
                ms.Flush();
                ms.Position = 0;
                return ms;
            }
            #endregion
        }

        /// <summary>
        /// Writes drValue into an existing template cell as the type named by the column's
        /// DataType. A value that fails to parse writes the type's default: DateTime.MinValue,
        /// false or 0. Int64 values go through int parsing and Decimal values through double
        /// parsing, so an Int64 outside the int range writes 0. Types not listed, such as Guid,
        /// write an empty string.
        /// </summary>
        private void SetCellValue(DataColumn column, HSSFCell newCell, string drValue, HSSFCellStyle dateStyle)
        {
            switch (column.DataType.ToString())
            {
                case "System.String":   //字符串类型
                    newCell.SetCellValue(drValue);
                    break;
                case "System.DateTime": //日期类型
                    System.DateTime dateV;
                    System.DateTime.TryParse(drValue, out dateV);
                    newCell.SetCellValue(dateV);
                    newCell.CellStyle = dateStyle;  //格式化显示
                    break;
                case "System.Boolean":  //布尔型
                    bool boolV = false;
                    bool.TryParse(drValue, out boolV);
                    newCell.SetCellValue(boolV);
                    break;
                case "System.Int16":    //整型
                case "System.Int32":
                case "System.Int64":
                case "System.Byte":
                    int intV = 0;
                    int.TryParse(drValue, out intV);
                    newCell.SetCellValue(intV);
                    break;
                case "System.Decimal":  //浮点型
                case "System.Double":
                    double doubV = 0;
                    double.TryParse(drValue, out doubV);
                    newCell.SetCellValue(doubV);
                    break;
                case "System.DBNull":   //空值处理
                    newCell.SetCellValue("");
                    break;
                default:
                    newCell.SetCellValue("");
                    break;
            }
        }


        /// <summary>
        /// Turns the leading capital letters of an address into a 1-based column number. Callers
        /// must upper-case the address first and subtract 1 to get NPOI's zero-based index. An
        /// address with no leading letters gives 0.
        /// </summary>
        public static int GetExcelColNum(string colName)
        {
            //去除非字母的部分
            colName = Regex.Match(colName, "[A-Z]*").Value;
            char[] chars = colName.ToCharArray();
            //前置量，用于补足非26进制进位不足的部分
            int topCount = 0;
            for (int i = 0; i < chars.Length; i++)
            {
                // First adds the count of all shorter names plus one, 1 + 26 + ...; for two
                // letters, that is 27.
                topCount += (int)Math.Round(Math.Pow(26, i), 0);
            }
            for (int i = 0; i < chars.Length; i++)
            {
                // Then adds the letters as base-26 digits with A as 0: "AB" is 27 + 0 * 26 + 1 =
                // 28, and "B" is 1 + 1 = 2.
                topCount += (int)Math.Round(Math.Pow(26, chars.Length - i - 1), 0) * ((int)chars[i] - 65);
            }
            return topCount;
        }

        /// <summary>
        /// 在不新建行的情况下，复制行信息，并往下添加指定行
        /// </summary>
        /// <param name="sheet">目标表</param>
        /// <param name="startRowIndex">插入起始行</param>
        /// <param name="sourceRowIndex">行源位置</param>
        /// <param name="insertCount">需要插入的行数</param>
        public static void CopyRow(ISheet sheet, int startRowIndex, int sourceRowIndex, int insertCount)
        {
            // lastCellNum is the cell count of the source row before the shift; the cell whose
            // index + 1 equals it closes a merge run that is still open.
            IRow sourceRow = sheet.GetRow(sourceRowIndex);
            int lastCellNum = sourceRow.Cells.Count;
            // Rows from startRowIndex on move down by insertCount, keeping their heights, to open
            // the gap. Each new row then copies the row at sourceRowIndex + offset as the sheet
            // stands after the shift.
            sheet.ShiftRows(startRowIndex, sheet.LastRowNum, insertCount, true, false);
            int mergeStartCol = -1;
            for (int i = startRowIndex; i < startRowIndex + insertCount; i++)
            {
                sourceRow = sheet.GetRow(sourceRowIndex + i - startRowIndex);
                IRow newCreatedRow = null;
                ICell newCell = null;
                // Only the height, style and cell type are copied; values are not.
                newCreatedRow = sheet.CreateRow(i);
                newCreatedRow.Height = sourceRow.Height;
                for (int j = sourceRow.FirstCellNum; j < sourceRow.LastCellNum; j++)
                {
                    newCell = sourceRow.GetCell(j);
                    if (newCell != null)
                    {
                        ICell createCell = newCreatedRow.CreateCell(j);
                        createCell.CellStyle = newCell.CellStyle;
                        createCell.SetCellType(newCell.CellType);
                        // Merges are rebuilt within each row from runs of merged cells. A run
                        // closes at the next unmerged cell, where it spans up to j - 1, or at the
                        // last cell counted by lastCellNum.
                        if (newCell.IsMergedCell)
                        {
                            if (mergeStartCol <= 0)
                            {
                                mergeStartCol = j;
                            }
                            else if (mergeStartCol > 0 && lastCellNum == j + 1)
                            {
                                sheet.AddMergedRegion(new CellRangeAddress(i, i, mergeStartCol, j));
                                mergeStartCol = -1;
                            }
                        }
                        else if (mergeStartCol >= 0)
                        {
                            sheet.AddMergedRegion(new CellRangeAddress(i, i, mergeStartCol, j - 1));
                            mergeStartCol = -1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 移除目标区域内的合并单元格
        /// </summary>
        /// <param name="currentSheet">Excel工作表</param>
        /// <param name="startRow">起始行 从1开始算　</param>
        /// <param name="endRow">终止行</param>
        /// <param name="pPosition">目标地址</param>
        public static void ResetRowsStyle(HSSFSheet currentSheet, int startRow, int endRow, int pPosition)
        {
            // Only endRow - startRow matters here. Merged regions lying wholly within zero-based
            // rows pPosition to pPosition + (endRow - startRow) - 1 are removed; e.g. (1, 4, 10)
            // clears merges inside rows 10 to 12.
            CellRangeAddress oldRegion = null;
            // Regions are visited from the last index down, so each removal leaves the indices
            // still to be visited unchanged.
            for (int i = currentSheet.NumMergedRegions - 1; i >= 0; i--)
            {
                oldRegion = currentSheet.GetMergedRegion(i);
                if (oldRegion.FirstRow >= pPosition && oldRegion.LastRow <= pPosition + endRow - startRow - 1)
                {
                    currentSheet.RemoveMergedRegion(i);
                }
            }
        }

        /// <summary>
        /// 拷贝行数据
        /// </summary>
        /// <param name="currentSheet">Excel工作表</param>
        /// <param name="startRow">起始行 从1开始算　</param>
        /// <param name="endRow">终止行</param>
        /// <param name="pPosition">目标地址</param>
        /// <param name="dy">是否移动数据</param>
        public static void copyRows(HSSFSheet currentSheet, int startRow, int endRow, int pPosition, bool dy)
        {
            // startRow and endRow are 1-based, and pPosition is a zero-based destination; e.g. (2,
            // 3, 10) copies rows 1 and 2 to rows 10 and 11.
            int beginIndex = startRow - 1;
            int endIndex = endRow - 1;
            if (dy)
            {
                // With dy, the rows from pPosition on move down by the block height, keeping their
                // heights, so the copy is inserted instead of overwriting.
                currentSheet.ShiftRows(pPosition, currentSheet.LastRowNum, endIndex - beginIndex + 1, true, false);
            }
            CellRangeAddress oldRegion = null;
            // Merges lying wholly inside the destination rows pPosition to pPosition + (endRow -
            // startRow) are dropped first, so only the copied merges remain there.
            for (int i = currentSheet.NumMergedRegions - 1; i >= 0; i--)
            {
                oldRegion = currentSheet.GetMergedRegion(i);
                if (oldRegion.FirstRow >= pPosition && oldRegion.LastRow <= pPosition + endRow - startRow)
                {
                    currentSheet.RemoveMergedRegion(i);
                }
            }
            // A start or end row of 0 stops here, after the destination merges have been cleared.
            if (beginIndex == -1 || endIndex == -1)
            {
                return;
            }
            for (int i = 0; i < currentSheet.NumMergedRegions; i++)
            {
                oldRegion = currentSheet.GetMergedRegion(i);
                // Each merge lying wholly within the source rows is re-added at the same offset
                // from pPosition, keeping its columns.
                if (oldRegion.FirstRow >= beginIndex && oldRegion.LastRow <= endIndex)
                {
                    int newFistRow = oldRegion.FirstRow - beginIndex + pPosition;
                    int newLastRow = oldRegion.LastRow - beginIndex + pPosition;
                    CellRangeAddress newRegion = oldRegion.Copy();
                    newRegion.FirstRow = newFistRow;
                    newRegion.FirstColumn = oldRegion.FirstColumn;
                    newRegion.LastRow = newLastRow;
                    newRegion.LastColumn = oldRegion.LastColumn;
                    currentSheet.AddMergedRegion(newRegion);
                }
            }
            for (int i = beginIndex; i <= endIndex; i++)
            {
                HSSFRow sourceRow = (HSSFRow)currentSheet.GetRow(i);
                if (sourceRow != null)
                {
                    int lastCellNum = sourceRow.LastCellNum;
                    // CreateRow replaces any row already at the destination. Missing source rows
                    // are skipped, which leaves the destination row as it was.
                    HSSFRow destination = (HSSFRow)currentSheet.CreateRow(pPosition - beginIndex + i);
                    destination.Height = sourceRow.Height;
                    for (int j = 0; j < lastCellNum; j++)
                    {
                        HSSFCell oldCell = (HSSFCell)sourceRow.GetCell(j);
                        if (oldCell != null)
                        {
                            HSSFCell destinateCell = (HSSFCell)destination.CreateCell(j);
                            copyCell(oldCell, destinateCell);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 赋值单元格
        /// </summary>
        /// <param name="srcCell">源地址</param>
        /// <param name="distCell">目标地址</param>
        public static void copyCell(HSSFCell srcCell, HSSFCell distCell)
        {
            // The style object is reused rather than cloned, and the numeric, formula or string
            // value is carried over.
            distCell.CellStyle = srcCell.CellStyle;
            if (srcCell.CellComment != null)
            {
                distCell.CellComment = srcCell.CellComment;
            }
            // Boolean, error and blank cells take the last branch and are read through
            // StringCellValue.
            distCell.SetCellType(srcCell.CellType);
            if (srcCell.CellType == NPOI.SS.UserModel.CellType.Numeric)
                distCell.SetCellValue(srcCell.NumericCellValue);
            else if (srcCell.CellType == NPOI.SS.UserModel.CellType.Formula)
                distCell.SetCellFormula(srcCell.CellFormula);
            else
                distCell.SetCellValue(srcCell.StringCellValue);
        }

        /// <summary>
        /// Reads a Setup cell as text: numbers come back through the cell's ToString, and booleans
        /// and error codes as their .NET text. Missing, blank and formula cells all give null,
        /// which callers treat as an absent setting.
        /// </summary>
        private static string GetCellValue(NPOI.SS.UserModel.ICell cell)
        {
            if (cell == null)
            {
                return null;
            }
            switch (cell.CellType)
            {
                case NPOI.SS.UserModel.CellType.Blank:
                    return null;
                case NPOI.SS.UserModel.CellType.Boolean:
                    return cell.BooleanCellValue.ToString();
                case NPOI.SS.UserModel.CellType.Numeric:
                    return cell.ToString();
                case NPOI.SS.UserModel.CellType.String:
                    return cell.StringCellValue;
                case NPOI.SS.UserModel.CellType.Error:
                    return cell.ErrorCellValue.ToString();
                default:
                    return null;
            }
        }
        #endregion

        /// <summary>
        /// 列表根据ID的导出Excel
        /// </summary>
        /// <returns>返回一个Excel文件</returns>
        public static MemoryStream Export(DataTable dtSource, string strHeaderText, List<int> listID)
        {
            #region new
            // Builds a new workbook with no template, so the Setup-driven fields play no part
            // here.
            HSSFWorkbook hssfworkbook = new HSSFWorkbook();
            HSSFSheet sheet1 = (HSSFSheet)hssfworkbook.CreateSheet();

            //创建日期显示格式
            HSSFCellStyle dateStyle = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            HSSFDataFormat format = (HSSFDataFormat)hssfworkbook.CreateDataFormat();
            dateStyle.DataFormat = format.GetFormat("yyyy-mm-dd");

            //获取每列长度信息，按照最长信息将每列宽度设置一致
            int[] arrColWidth = new int[dtSource.Columns.Count];
            // Column widths come from the longest text in each column, headers included, counted
            // as bytes under code page 936; e.g. a longest value of 10 bytes gives a width of (10
            // + 1) * 256 units.
            foreach (DataColumn item in dtSource.Columns)
            {
                arrColWidth[item.Ordinal] = Encoding.GetEncoding(936).GetBytes(item.ColumnName.ToString()).Length;
            }
            for (int i = 0; i < dtSource.Rows.Count; i++)
            {
                for (int j = 0; j < dtSource.Columns.Count; j++)
                {
                    int intTemp = Encoding.GetEncoding(936).GetBytes(dtSource.Rows[i][j].ToString()).Length;
                    if (intTemp > arrColWidth[j])
                    {
                        arrColWidth[j] = intTemp;
                    }
                }
            }
            /* 把数据导出到Excel中 */
            int rowIndex = 0;
            foreach (DataRow row in dtSource.Rows)
            {
                // A row is exported when its "$排序号" value is in listID, or every row is exported
                // when listID is empty. Because Contains is evaluated first, the column must exist
                // and hold int values in both cases.
                if (listID.Contains((int)row["$排序号"]) || listID.Count<=0)
                {
                    //新建表，填充表头，填充列头，样式
                    if (rowIndex == 65535 || rowIndex == 0)
                    {
                        // A new sheet starts on the first kept row and whenever rowIndex reaches
                        // 65535. Each sheet gets the title row, the column-name row and the
                        // widths, and data resumes at row 2.
                        if (rowIndex != 0)
                        {
                            sheet1 = (HSSFSheet)hssfworkbook.CreateSheet();
                        }
                        HSSFRow headerRow = (HSSFRow)sheet1.CreateRow(0);
                        headerRow.HeightInPoints = 25; //标题行高度
                        headerRow.CreateCell(0).SetCellValue(strHeaderText);
                        HSSFCellStyle headStyle = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                        HSSFFont font = (HSSFFont)hssfworkbook.CreateFont();
                        font.FontHeightInPoints = 20;
                        font.Boldweight = 700;   //字体加粗
                        headStyle.SetFont(font);
                        headerRow.GetCell(0).CellStyle = headStyle;
                        // The title cell is merged across row 0 over every DataTable column.
                        sheet1.AddMergedRegion(new Region(0, 0, 0, dtSource.Columns.Count - 1));
                        HSSFRow headerRow1 = (HSSFRow)sheet1.CreateRow(1);
                        HSSFCellStyle headStyle1 = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                        HSSFFont font1 = (HSSFFont)hssfworkbook.CreateFont();
                        font1.FontHeightInPoints = 10;
                        font1.Boldweight = 700;
                        headStyle1.SetFont(font1);
                        foreach (DataColumn column in dtSource.Columns)
                        {
                            headerRow1.CreateCell(column.Ordinal).SetCellValue(column.ColumnName);
                            headerRow1.GetCell(column.Ordinal).CellStyle = headStyle1;
                            //设置列宽
                            sheet1.SetColumnWidth(column.Ordinal, (arrColWidth[column.Ordinal] + 1) * 256);
                        }
                        rowIndex = 2;
                    }
                    //填充内容
                    HSSFRow dataRow = (HSSFRow)sheet1.CreateRow(rowIndex);
                    foreach (DataColumn column in dtSource.Columns)
                    {
                        HSSFCell newCell = (HSSFCell)dataRow.CreateCell(column.Ordinal);
                        string drValue = row[column].ToString();
                        // Same type mapping as SetCellValue, applied here to newly created cells;
                        // failed parses write the type's default.
                        switch (column.DataType.ToString())
                        {
                            case "System.String"://字符串类型
                                newCell.SetCellValue(drValue);
                                break;
                            case "System.DateTime"://日期类型
                                System.DateTime dateV;
                                System.DateTime.TryParse(drValue, out dateV);
                                newCell.SetCellValue(dateV);
                                newCell.CellStyle = dateStyle;//格式化显示
                                break;
                            case "System.Boolean"://布尔型
                                bool boolV = false;
                                bool.TryParse(drValue, out boolV);
                                newCell.SetCellValue(boolV);
                                break;
                            case "System.Int16"://整型
                            case "System.Int32":
                            case "System.Int64":
                            case "System.Byte":
                                int intV = 0;
                                int.TryParse(drValue, out intV);
                                newCell.SetCellValue(intV);
                                break;
                            case "System.Decimal"://浮点型
                            case "System.Double":
                                double doubV = 0;
                                double.TryParse(drValue, out doubV);
                                newCell.SetCellValue(doubV);
                                break;
                            case "System.DBNull"://空值处理
                                newCell.SetCellValue("");
                                break;
                            default:
                                newCell.SetCellValue("");
                                break;
                        }
                    }

                    rowIndex++;
                }
            }
            // As in the template path, the stream is returned from inside its using block, and the
            // caller reads it with ToArray.
            using (MemoryStream ms = new MemoryStream())
            {
                hssfworkbook.Write(ms);
                ms.Flush();
                ms.Position = 0;
                return ms;
            }
            #endregion
        }
    }
}
