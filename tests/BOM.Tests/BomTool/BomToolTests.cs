/*
 * Runs the tool's export, model opening, tree building, property writing and attribute dialog
 * against an SwApplication that the constructor fills with a Bolt part and a Frame assembly
 * holding two Bolt components. Messages sent under the ErrorMsg7 and ViewMsg7 tokens go into one
 * list in arrival order. The tests check that list together with the files, documents and
 * properties the calls leave behind. The export tests build a 41-row BOM table, run
 * ExportExcelClass on a template from the BOM folder under the test output directory, and read the
 * written workbook back with NPOI.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Bom.Controller;
using Bom.Model;
using GalaSoft.MvvmLight.Messaging;
using MD_SW_ConnectSW;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace BOM.Tests.BomTool
{
    // The tool's jobs under Mono, as far as their classes hold no WPF type (see README).
    public class BomToolTests
    {
        /// <summary>
        /// Both registrations in the constructor add to this one list, so an assertion on the whole
        /// list also shows that no other message came on either token.
        /// </summary>
        private readonly List<string> oMessages = new List<string>();
        private readonly SwApplication oApp = new SwApplication();
        /// <summary>
        /// Frame holds the same Bolt document twice; the tests expect its components to be named
        /// Bolt-1 and Bolt-2 and the property changes to land on oBolt.
        /// </summary>
        private readonly SwDocument oAsm, oBolt;

        public BomToolTests()
        {
            // Assigned before any file is added; the tests then expect the classes they call to
            // act on oApp, for example OpenSwFile making oAsm its ActiveDocument.
            ConnectSW.iSwApp = oApp;
            oBolt = oApp.AddFile("/models/Bolt.SLDPRT");
            // ChangeParameterWritesPropertyBackAndSaves later overwrites this configuration
            // property with B-02 and then B-03.
            oBolt.Configuration("Default").Properties.Add2("代号", 30, "B-01");
            oAsm = oApp.AddFile("/models/Frame.SLDASM");
            oAsm.AddComponent(oBolt);
            oAsm.AddComponent(oBolt);
            // xUnit makes a new instance for each test, so each test registers afresh; the token
            // suffix 7 matches the CurrentID = 7 set on every object under test.
            Messenger.Default.Register<string>(this, "ErrorMsg7", m => oMessages.Add(m));
            Messenger.Default.Register<string>(this, "ViewMsg7", m => oMessages.Add(m));
        }

        /// <summary>
        /// Columns 0 and 1 mark each row's level: the first row, Frame, has 0 in column 0, and the
        /// 40 parts Part2 to Part41 have 1 in column 1, with sort numbers 2 to 41 and a quantity of
        /// 2 each.
        /// </summary>
        private static DataTable Bom()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("0"); dt.Columns.Add("1");
            dt.Columns.Add("$排序号", typeof(int)); dt.Columns.Add("$文件名"); dt.Columns.Add("$材质");
            dt.Columns.Add("$总数量", typeof(int)); dt.Columns.Add("代号(配置)");
            dt.Rows.Add("0", null, 1, "Frame", "", 1, "F-00");
            for (int i = 2; i <= 41; i++) dt.Rows.Add(null, "1", i, "Part" + i, "Q235", 2, "P-" + i);
            return dt;
        }

        [Theory]
        [InlineData("单表单页")] [InlineData("单表多页")] [InlineData("多表横向")] [InlineData("多表纵向")] [InlineData("无表尾单页")] [InlineData("无表尾级别")]
        public void ExportFillsEachShippedTemplate(string sName)
        {
            string sSave = Path.Combine(Path.GetTempPath(), "bomtool-" + sName + ".xls");
            new ExportExcelClass { CurrentID = 7 }.Export(Bom(), "", sSave, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BOM", "Bom" + sName + ".xls"));
            Assert.Contains("导出Excel完成！", oMessages);
            List<string> lCells = new List<string>();
            using (FileStream fs = File.OpenRead(sSave))
            {
                IWorkbook wb = new HSSFWorkbook(fs);
                // Stops one short of NumberOfSheets, so the workbook's last sheet is not read;
                // each row becomes its cells' texts joined by |.
                for (int s = 0; s < wb.NumberOfSheets - 1; s++)
                    foreach (IRow row in wb.GetSheetAt(s))
                        lCells.Add(string.Join("|", row.Cells.ConvertAll(c => c.ToString())));
            }
            // The last part must appear whole on some sheet, whatever the template's layout: sort
            // number 41 first, then its code P-41, then file name, material and quantity in that
            // order.
            Assert.Contains(lCells, c => c.StartsWith("41|") && c.Contains("P-41|") && c.Contains("Part41|Q235|2"));
        }

        [Fact]
        public void ExportOfWholeBlocksPutsEachFooterAfterItsBlock()
        {
            // 40 rows fill two blocks of the template's 20 rows between footers exactly
            string sSave = Path.Combine(Path.GetTempPath(), "bomtool-blocks.xls");
            DataTable dt = Bom();
            // Dropping Part41 leaves sort numbers 1 to 40, Frame included.
            dt.Rows.RemoveAt(dt.Rows.Count - 1);
            new ExportExcelClass { CurrentID = 7 }.Export(dt, "", sSave, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BOM", "Bom多表横向.xls"));
            List<string> lFirst = new List<string>();
            using (FileStream fs = File.OpenRead(sSave))
                foreach (IRow row in new HSSFWorkbook(fs).GetSheetAt(0))
                    lFirst.Add(row.Cells.Count == 0 ? "" : row.Cells[0].ToString());
            while (lFirst[lFirst.Count - 1] == "") lFirst.RemoveAt(lFirst.Count - 1);
            string[] sFooter = { "设计", "日期" };
            // This is the expected first column of sheet 0 once trailing blank rows are trimmed:
            // the two title captions, 1 to 20, the footer's two first cells, 21 to 40, then the
            // footer again.
            Assert.Equal(new[] { "明细表", "序号" }.Concat(Enumerable.Range(1, 20).Select(i => i.ToString())).Concat(sFooter)
                .Concat(Enumerable.Range(21, 20).Select(i => i.ToString())).Concat(sFooter), lFirst);
        }

        [Fact]
        public void ExportWithFootersOffNeedsNoFooterRange()
        {
            string sTemplate = Path.Combine(Path.GetTempPath(), "bomtool-nofooterrange.xls"), sSave = sTemplate + ".out.xls";
            HSSFWorkbook wb;
            using (FileStream fs = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BOM", "Bom单表单页.xls"))) wb = new HSSFWorkbook(fs);
            // Finds the Setup row captioned 每n行后插入表尾, sets its value in column 1 to 否 and removes
            // its cell in column 3, which gives the case the test name describes.
            foreach (IRow row in wb.GetSheet("Setup"))
                if (row.GetCell(0) != null && row.GetCell(0).ToString() == "每n行后插入表尾") { row.GetCell(1).SetCellValue("否"); row.RemoveCell(row.GetCell(3)); }
            using (FileStream fs = File.Create(sTemplate)) wb.Write(fs);
            // The output is deleted first, so File.Exists afterwards shows that this run wrote it.
            File.Delete(sSave);
            new ExportExcelClass { CurrentID = 7 }.Export(Bom(), "", sSave, sTemplate);
            // Equal on the whole list means the completion message is the only one, so the removed
            // cell raised no error.
            Assert.Equal(new[] { "导出Excel完成！" }, oMessages);
            Assert.True(File.Exists(sSave));
        }

        [Fact]
        public void ExportRefusesTemplateWithoutSetupSheet()
        {
            string sTemplate = Path.Combine(Path.GetTempPath(), "bomtool-nosetup.xls"), sSave = sTemplate + ".out.xls";
            HSSFWorkbook wb = new HSSFWorkbook();
            // The only sheet is BOM; with no Setup sheet, the export must report the error as its
            // first message and write no file.
            wb.CreateSheet("BOM");
            using (FileStream fs = File.Create(sTemplate)) wb.Write(fs);
            File.Delete(sSave);
            new ExportExcelClass { CurrentID = 7 }.Export(Bom(), "", sSave, sTemplate);
            Assert.Equal("此模板没有\"Setup\"配置页，无法生成Excel!", oMessages[0]);
            Assert.False(File.Exists(sSave));
        }

        [Fact]
        public void OpenAssemblyAndBuildTree()
        {
            // Cleared so that the ActiveDocument check below can only pass if OpenSwFile opened
            // the assembly itself.
            oApp.OpenDocuments.Clear();
            oApp.ActiveDocument = null;
            new BulidingBomData { CurrentID = 7 }.OpenSwFile("/models/Frame.SLDASM");
            Assert.Same(oAsm, oApp.ActiveDocument);
            // This path was never added to oApp; the expected message is first in the list, so the
            // successful open above sent none.
            new BulidingBomData { CurrentID = 7 }.OpenSwFile("/models/Missing.SLDASM");
            Assert.Equal("当前工具对接SolidWorks2022，无法打开未来版本的模型文件", oMessages[0]);

            // Node 0 is the root, and each component becomes a node with the next ID (1, 2) and
            // ParentsID 0; getTree(-1, ...) is expected to return the root alone, with both
            // components as its children.
            List<BomBodyModel> lNodes = new List<BomBodyModel> { new BomBodyModel { ID = 0, ParentsID = 0, TreeHeader = "Frame[Default]" } };
            foreach (SwComponent oChild in oAsm.Configuration("Default").Components)
                lNodes.Add(new BomBodyModel { ID = lNodes.Count, ParentsID = 0, TreeTag = oChild, TreeHeader = oChild.Name2 });
            List<BomBodyModel> lTree = new BulidingBomData().getTree(-1, lNodes);
            Assert.Equal("Frame[Default]", Assert.Single(lTree).TreeHeader);
            Assert.Equal(new[] { "Bolt-1", "Bolt-2" }, lTree[0].Children.ConvertAll(p => p.TreeHeader));
        }

        [Fact]
        public void ChangeParameterWritesPropertyBackAndSaves()
        {
            SwComponent oComp = oAsm.Configuration("Default").Components[0];
            List<BomBodyModel> lTree = new List<BomBodyModel> { new BomBodyModel { TreeHeader = "Frame[Default]" } };
            lTree[0].Children.Add(new BomBodyModel { TreeHeader = "Bolt[Default]", TreeTag = oComp });

            // The column suffix picks the target: 代号(配置) is checked in the Default configuration's
            // properties and 材料(自定义) in the document's own properties; each call returns true and
            // saves the part once, hence SaveCount 2.
            Assert.True(new ChangeSwParameterClass().ChangeSwParameter(lTree, "B-02", "Bolt[Default]", "代号(配置)", "Default"));
            Assert.True(new ChangeSwParameterClass().ChangeSwParameter(lTree, "Steel", "Bolt[Default]", "材料(自定义)", "Default"));
            oBolt.Configuration("Default").Properties.Get2("代号", out string sValue, out string sResolved);
            oBolt.Properties.Get2("材料", out string sMaterial, out sResolved);
            Assert.Equal(new[] { "B-02", "Steel" }, new[] { sValue, sMaterial });
            Assert.Equal(2, oBolt.SaveCount);
            // No tree node has this header, so the change is refused.
            Assert.False(new ChangeSwParameterClass().ChangeSwParameter(lTree, "x", "Nut[Default]", "代号(配置)", "Default"));
            oApp.OpenDocuments.Remove(oBolt);   // a part whose document is not loaded is opened as a part
            Assert.True(new ChangeSwParameterClass().ChangeSwParameter(lTree, "B-03", "Bolt[Default]", "代号(配置)", "Default"));
            oBolt.Configuration("Default").Properties.Get2("代号", out sValue, out sResolved);
            Assert.Equal("B-03", sValue);
        }

        [Fact]
        public void OpenSwPartActivatesOrReportsMissing()
        {
            OpenSwPartClass.OpenSwPart("/models/Bolt.SLDPRT", 7);
            Assert.Same(oBolt, oApp.ActiveDocument);
            // Equal on the whole list means opening the existing part sent no message.
            OpenSwPartClass.OpenSwPart("/models/Nut.SLDPRT", 7);
            Assert.Equal(new[] { "找不到零件，请确认零件是否存在？" }, oMessages);
        }

        [Fact]
        public void AddAttributeSendsTypedNameAndValue()
        {
            AddAttributeModel oSent = null;
            Messenger.Default.Register<AddAttributeModel>(this, "AddAttribute7", m => oSent = m);
            var oVm = new Bom.ViewModel.AddAttributeViewModel(Bom()) { CurrentID = 7 };
            // Built from Bom(), the fields start with the first column's name 0 and its bracketed
            // form [0].
            Assert.Equal(new[] { "0", "[0]" }, new[] { oVm.AttributeNameText, oVm.AttributeValueText });
            oVm.AttributeNameText = "重量";
            oVm.AttributeValueText = "[$文件名]";
            oVm.WriteAttributes.Execute(null);
            // The sent model carries the typed name and value unchanged, with IsWriteToConfig
            // true.
            Assert.Equal(new object[] { "重量", "[$文件名]", true }, new object[] { oSent.AttributeName, oSent.AttributeValue, oSent.IsWriteToConfig });
        }
    }
}
