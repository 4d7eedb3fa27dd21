using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace BOM.Tests.Import
{
    public class ImportTests
    {
        /// <summary>Answers the BOM search (frmBOMDisplay): searches the part number and selects the first BOM found.</summary>
        internal static bool PickBom(Form f, string sPartNo)
        {
            if (!(f is frmBOMDisplay)) return false;
            DataSet oDsLocal = Ui.Field<DataSet>(f, "oDsLocal");
            oDsLocal.Tables[0].Select("FIELD = 'PART_NO'")[0]["VALUE"] = sPartNo;
            Ui.Field<ToolStripButton>(f, "tsbtnSearch").PerformClick();
            Ui.Field<DevExpress.XtraGrid.Views.Grid.GridView>(f, "gridViewSR").FocusedRowHandle = 0;
            Ui.Field<ToolStripButton>(f, "tsbtnSelect").PerformClick();
            if (f.Visible) f.Close();
            return true;
        }

        /// <summary>Runs the action on the message loop once the condition holds (a dialog that opens another one first).</summary>
        internal static void When(Func<bool> fReady, Action fDo)
        {
            var t = new Timer { Interval = 50 };
            t.Tick += (s, e) => { if (!fReady()) return; t.Stop(); t.Dispose(); fDo(); };
            t.Start();
        }

        /// <summary>Answers an open/save file dialog with the path.</summary>
        internal static bool FileName(Form f, string sPath)
        {
            if (f.GetType().Name != "DialogForm") return false;
            // answered from the message loop, so that a prompt it raises (create the file) is answered too
            When(() => true, () => Ui.SaveAs(f, sPath));
            return true;
        }

        /// <summary>A workbook (.xls or .xlsx by the extension) whose first sheet holds the rows; row 0 is the header.</summary>
        internal static string Sheet(string sName, params string[][] sRows)
        {
            string sPath = Path.Combine(Path.GetTempPath(), "import-" + Db.NextId() + "-" + sName);
            IWorkbook wb = sPath.EndsWith(".xlsx") ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
            ISheet sh = wb.CreateSheet("BOM");
            for (int r = 0; r < sRows.Length; r++)
                for (int c = 0; c < sRows[r].Length; c++) sh.CreateRow(r).CreateCell(c);
            for (int r = 0; r < sRows.Length; r++)
            {
                IRow row = sh.GetRow(r) ?? sh.CreateRow(r);
                for (int c = 0; c < sRows[r].Length; c++) row.CreateCell(c).SetCellValue(sRows[r][c]);
            }
            using (var fs = new FileStream(sPath, FileMode.Create)) wb.Write(fs);
            return sPath;
        }

        /// <summary>A work-in-progress BOM of a new assembly open in the explorer; returns the explorer and the BOM id.</summary>
        internal static frmBOMExplorer OpenInWork(out int iBomId, out string sParent)
        {
            sParent = "IMPX-" + Db.NextId();
            int iParent = Db.Part(sParent);
            iBomId = Db.Bom(iParent);
            Db.Exec("UPDATE PART_MASTER SET IS_ASSEMBLY = 1, IS_CONFIGURABLE = 0 WHERE PART_ID = @p0", iParent);
            Db.Exec("UPDATE BOM_HDR SET VALID_FROM = now(), BOM_STATUS = 0 WHERE BOM_ID = @p0", iBomId);
            return Explorer.StartTests.Open(sParent);
        }

        internal static TreeListNode Node(TreeList xtl, string sPartNo)
        {
            Func<TreeListNodes, TreeListNode> find = null;
            find = ns => ns.Cast<TreeListNode>().Select(n => Equals(n.GetValue("PART_NO"), sPartNo) ? n : find(n.Nodes)).FirstOrDefault(n => n != null);
            return find(xtl.Nodes);
        }

        /// <summary>
        /// Opens the target part's BOM in the explorer for edit, runs Import BOM on its top node, picks the source BOM in the
        /// search and imports the items of the given parts through the menu item given; a screen the import leaves open is cancelled. Returns what was shown.
        /// </summary>
        internal static string ImportBom(string sTarget, string sSource, string sMenu, params string[] sItems)
        {
            using (var ui = new Ui())
            {
                frmBOMExplorer oExplorer = Explorer.StartTests.Open(sTarget);
                Ui.Field<ToolStripButton>(oExplorer, "tsbEdit").PerformClick();
                Ui.Pump();
                TreeList xtlBOM = Ui.Field<TreeList>(oExplorer, "xtlBOM");
                xtlBOM.FocusedNode = Node(xtlBOM, sTarget);
                ui.OnDialog = f =>
                {
                    if (PickBom(f, sSource)) return true;
                    if (!(f is frmImportBOM)) return false;
                    TreeList xtl = Ui.Field<TreeList>(f, "xtlBOM");
                    When(() => Node(xtl, sItems[0]) != null, () =>
                    {
                        xtl.FocusedNode = Node(xtl, sItems[0]);
                        foreach (string sItem in sItems) xtl.Selection.Add(Node(xtl, sItem));
                        Explorer.ExplorerTests.RightClick(xtl, Node(xtl, sItems[sItems.Length - 1]));
                        ToolStripMenuItem mnu = Ui.Field<ToolStripMenuItem>(f, sMenu);
                        if (mnu.Enabled) mnu.PerformClick(); else ui.Seen.Add(sMenu + " is disabled");
                        if (!f.IsDisposed && f.Visible) Ui.Field<ToolStripButton>(f, "tsbtnCancel").PerformClick();
                    });
                    return true;
                };
                Ui.Click(Ui.Field<DevExpress.XtraNavBar.NavBarItem>(oExplorer, "nbiImportBOM"));
                Ui.Pump();
                oExplorer.Close();
                return string.Join(" | ", ui.Seen);
            }
        }

        /// <summary>A target BOM (one item) and a source BOM of the given child parts, both found by the explorer and the search.</summary>
        internal static int Boms(string sTarget, string sSource, params int[] iSourceItems)
        {
            int iTarget = Db.Part(sTarget), iSource = Db.Part(sSource);
            int iTargetBom = Db.Bom(iTarget, Db.Part("IMPN-" + Db.NextId()));
            Db.Bom(iSource, iSourceItems.Select(i => i == 0 ? iTarget : i).ToArray());
            Db.Exec("UPDATE PART_MASTER SET IS_ASSEMBLY = 1, IS_CONFIGURABLE = 0 WHERE PART_ID IN (@p0, @p1)", iTarget, iSource);
            Db.Exec("UPDATE BOM_HDR SET VALID_FROM = now() WHERE PARENT_PART_ID IN (@p0, @p1)", iTarget, iSource);
            return iTargetBom;
        }

        /// <summary>The explorer's Import BOM searches a BOM and imports the two items selected (then right-clicked) into the open BOM.</summary>
        [Fact]
        public void ImportBomCopiesTheSelectedItemIntoTheOpenBom()
        {
            string sTarget = "IMPT-" + Db.NextId(), sSource = "IMPS-" + Db.NextId(), sBolt = "IMPB-" + Db.NextId(), sNut = "IMPN-" + Db.NextId();
            int iBolt = Db.Part(sBolt), iNut = Db.Part(sNut);
            int iTargetBom = Boms(sTarget, sSource, iBolt, iNut);
            string sSeen = ImportBom(sTarget, sSource, "mnuImportSelectedItem", sBolt, sNut);
            Assert.True(Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM BOM_DTL WHERE BOM_ID = @p0 AND CHILD_PART_ID IN (@p1, @p2)", iTargetBom, iBolt, iNut)) == 2, sSeen);
        }

        /// <summary>A single item that has its own BOM goes through Import BOM (mnuImportBom) and is copied with its sub-assembly.</summary>
        [Fact]
        public void ImportBomCopiesASubAssemblyItem()
        {
            string sTarget = "IMPT-" + Db.NextId(), sSource = "IMPS-" + Db.NextId(), sSub = "IMPA-" + Db.NextId();
            int iSub = Db.Part(sSub);
            int iTargetBom = Boms(sTarget, sSource, iSub);
            int iSubBom = Db.Bom(iSub, Db.Part("IMPB-" + Db.NextId()));
            Db.Exec("UPDATE BOM_DTL SET CHILD_BOM_ID = @p0 WHERE CHILD_PART_ID = @p1", iSubBom, iSub);
            string sSeen = ImportBom(sTarget, sSource, "mnuImportBom", sSub);
            Assert.True(Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM BOM_DTL WHERE BOM_ID = @p0 AND CHILD_PART_ID = @p1 AND CHILD_BOM_ID = @p2", iTargetBom, iSub, iSubBom)) == 1, sSeen);
        }

        /// <summary>When one item of the selection cannot be written (it would make the BOM contain itself), the items written before it are rolled back.</summary>
        [Fact]
        public void ImportBomRollsBackWhenAnItemFails()
        {
            string sTarget = "IMPT-" + Db.NextId(), sSource = "IMPS-" + Db.NextId(), sBolt = "IMPB-" + Db.NextId();
            int iBolt = Db.Part(sBolt);
            int iTargetBom = Boms(sTarget, sSource, iBolt, 0);
            string sSeen = ImportBom(sTarget, sSource, "mnuImportSelectedItem", sBolt, sTarget);
            Assert.Contains("recursive", sSeen);
            Assert.Equal(1L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM BOM_DTL WHERE BOM_ID = @p0", iTargetBom)));
        }

        /// <summary>
        /// Runs the explorer's Import from Excel on the files: selects them one after the other, presses Import BOM and, when the
        /// validation leaves the screen open (errors), closes it. Returns the screen's error line and the rows' errors.
        /// </summary>
        internal static string ExcelImport(Ui ui, out int iBom, params string[] sFiles)
        {
            string sErrors = null, sParent;
            int iFile = 0;
            frmBOMExplorer oExplorer = OpenInWork(out iBom, out sParent);
            ui.OnDialog = f =>
            {
                if (f.GetType().Name == "DialogForm") return FileName(f, sFiles[iFile++]);
                if (!(f is frmExcelBOMEdit)) return false;
                var o = (frmExcelBOMEdit)f;
                When(() => true, () =>
                {
                    foreach (string sFile in sFiles) Ui.Field<Button>(f, "btnSelectXLSfile").PerformClick();
                    o.btnImport.PerformClick();
                    When(() => o.IsDisposed || !o.Visible || o.btnImport.Text == "Import BOM", () =>
                    {
                        if (o.IsDisposed || !o.Visible) return;
                        DataSet ds = Ui.Field<DataSet>(o, "oDsWrenchVsExcel");
                        sErrors = Ui.Field<Label>(o, "lblErrors").Text + " " + (ds == null ? "" : string.Join(" ", ds.Tables[0].Rows.Cast<DataRow>().Select(r => r["IS_ERROR"])));
                        o.btnClose.PerformClick();
                    });
                });
                return true;
            };
            Ui.Click(Ui.Field<DevExpress.XtraNavBar.NavBarItem>(oExplorer, "nbiImportExcel"));
            Ui.Pump();
            oExplorer.Close();
            return sErrors;
        }

        /// <summary>
        /// The explorer's Import from Excel reads a sheet into the work-in-progress BOM, validates it in stages and writes
        /// the items; a sheet chosen after another one (its columns in another order) is linked by its own captions.
        /// </summary>
        [Fact]
        public void ExcelImportWritesTheSheetItemsIntoTheBom()
        {
            string sBolt = "IMXB-" + Db.NextId(), sNut = "IMXN-" + Db.NextId(), sSub = "IMXA-" + Db.NextId(), sWasher = "IMXW-" + Db.NextId();
            int iBolt = Db.Part(sBolt), iNut = Db.Part(sNut), iSub = Db.Part(sSub), iWasher = Db.Part(sWasher);
            Db.Exec("UPDATE PART_MASTER SET IS_ASSEMBLY = 1, IS_CONFIGURABLE = 1 WHERE PART_ID = @p0", iSub);   // the Excel screen checks a BOM it assigns as a standard BOM's: its part is configurable
            string sFirst = Sheet("first.xls", Enumerable.Reverse(Header).ToArray(), new[] { "2", sBolt, "Standard", "Stock Item", "A", "10", "1" });
            // Item 30 is a sub-assembly that the import gives a BOM of its own (no BOM status in the sheet: OPEN), with the washer in it.
            string sFile = Sheet("bom.xls", Header.Concat(new[] { "Circuit Reference", "Assign BOM", "Revision Series", "Qty" }).ToArray(),
                new[] { "1", "10", "A", "Stock Item", "Standard", sBolt, "2", "R1,R2", "", "", "" }, new[] { "2", "20", "A", "Stock Item", "Standard", sNut, "4", "", "", "", "" },
                new[] { "3", "30", "A", "Stock Item", "Standard", sSub, "1", "", "Yes", "NUMERIC", "1" }, new[] { "3.1", "10", "A", "Stock Item", "Standard", sWasher, "3", "", "", "", "" });
            using (var ui = new Ui { Answer = DialogResult.Yes })
            {
                int iBom;
                string sErrors = ExcelImport(ui, out iBom, sFirst, sFile);
                DataTable dt = Db.Table("SELECT ITEM_NO, CHILD_PART_ID, BASE_QTY FROM BOM_DTL WHERE BOM_ID = @p0 ORDER BY ITEM_NO", iBom);
                Assert.True(dt.Rows.Count == 3 && Convert.ToInt32(dt.Rows[1]["CHILD_PART_ID"]) == iNut && Convert.ToDecimal(dt.Rows[1]["BASE_QTY"]) == 4,
                    sErrors + " | " + string.Join(" | ", ui.Seen));
                Assert.Equal("R1,R2", string.Join(",", Db.Table("SELECT C.CIRCUIT_REF FROM BOM_CIRCUIT_REF C JOIN BOM_DTL D ON D.ITEM_ID = C.ITEM_ID WHERE D.BOM_ID = @p0 AND D.CHILD_PART_ID = @p1 ORDER BY 1", iBom, iBolt).Rows.Cast<DataRow>().Select(r => r[0])));
                // The sub-assembly's new BOM holds the washer and is in work (the tree says so, and it can be edited).
                DataTable dtSub = Db.Table("SELECT H.BOM_STATUS, D.CHILD_PART_ID FROM BOM_HDR H JOIN BOM_DTL D ON D.BOM_ID = H.BOM_ID WHERE H.PARENT_PART_ID = @p0", iSub);
                Assert.True(dtSub.Rows.Count == 1 && Convert.ToInt32(dtSub.Rows[0]["CHILD_PART_ID"]) == iWasher, sErrors + " | " + string.Join(" | ", ui.Seen));
                Assert.Equal(0, Convert.ToInt32(dtSub.Rows[0]["BOM_STATUS"]));
                Assert.Equal("WORK-IN-PROGRESS", Db.Scalar("SELECT BOM_STATUS_DESC FROM BOM_TREE_INFO WHERE BOM_ID = @p0 AND CHILD_PART_ID = @p1", iBom, iSub));
            }
        }

        /// <summary>
        /// The Excel screen keeps a loaded sheet as the BOM's open import script (BOM_IMP_HDR and its stored file), offers it again
        /// on the next opening and cancels it; Details, Clear and Write To Excel act on the list.
        /// </summary>
        [Fact]
        public void ExcelImportSavesReloadsAndCancelsTheImportScript()
        {
            string sBolt = "IMXB-" + Db.NextId();
            Db.Part(sBolt);
            string sFile = Sheet("script.xls", Header, new[] { "1", "10", "A", "Stock Item", "Standard", sBolt, "2" });
            string sOut = Path.Combine(Path.GetTempPath(), "import-out-" + Guid.NewGuid().ToString("N") + ".xls");
            using (var ui = new Ui { Answer = DialogResult.Yes })
            {
                int iBom; string sParent;
                frmBOMExplorer oExplorer = OpenInWork(out iBom, out sParent);
                var oShown = new System.Collections.Generic.List<string>();
                bool bSecond = false;
                ui.OnDialog = f =>
                {
                    if (FileName(f, bSecond ? sOut : sFile)) return true;
                    if (!(f is frmExcelBOMEdit)) return false;
                    When(() => true, () =>
                    {
                        Func<string> rows = () => { DataSet ds = Ui.Field<DataSet>(f, "oDsWrenchVsExcel"); return ds == null ? "none" : ds.Tables[0].Rows.Count.ToString(); };
                        if (!bSecond)
                        {
                            Ui.Field<Button>(f, "btnSelectXLSfile").PerformClick();
                            ((frmExcelBOMEdit)f).btnSaveScript.PerformClick();
                        }
                        else
                        {
                            oShown.Add(rows());                                           // the saved script, reloaded
                            Ui.Field<Button>(f, "btnWriteToExcel").PerformClick();
                            bool bData = Ui.Field<GroupBox>(f, "gpbData").Visible;
                            Ui.Field<Button>(f, "btnDetails").PerformClick();
                            oShown.Add(bData + "/" + Ui.Field<GroupBox>(f, "gpbData").Visible);
                            Ui.Field<ToolStripButton>(f, "tsbClear").PerformClick();
                            oShown.Add(rows());
                            Ui.Field<Button>(f, "btnCancelScript").PerformClick();
                        }
                        ((frmExcelBOMEdit)f).btnClose.PerformClick();
                    });
                    return true;
                };
                Ui.Click(Ui.Field<DevExpress.XtraNavBar.NavBarItem>(oExplorer, "nbiImportExcel"));
                Ui.Pump();
                DataTable dtScript = Db.Table("SELECT STATUS, FILE_ID FROM BOM_IMP_HDR WHERE BOM_ID = @p0", iBom);
                Assert.True(dtScript.Rows.Count == 1 && Convert.ToInt32(dtScript.Rows[0]["STATUS"]) == 3 /* PENDING */, string.Join(" | ", ui.Seen));
                bSecond = true;
                Ui.Click(Ui.Field<DevExpress.XtraNavBar.NavBarItem>(oExplorer, "nbiImportExcel"));
                Ui.Pump();
                oExplorer.Close();
                Assert.True(string.Join(",", oShown) == "1,True/False,none", string.Join(",", oShown) + " | " + string.Join(" | ", ui.Seen));
                Assert.Equal(1 /* ABORTED */, Convert.ToInt32(Db.Scalar("SELECT STATUS FROM BOM_IMP_HDR WHERE BOM_ID = @p0", iBom)));
                Assert.True(File.Exists(sOut), string.Join(" | ", ui.Seen));   // the file is made; its rows go through OleDb (Windows only)
            }
        }

        /// <summary>
        /// Advanced (frmBulkImport) links the sheet's columns itself: a link set is saved under a name, loaded and deleted, and the
        /// links taken back to the Excel screen import the sheet.
        /// </summary>
        [Fact]
        public void ExcelImportAdvancedSavesLoadsDeletesLinksAndImports()
        {
            string sBolt = "IMXB-" + Db.NextId(), sLink = "import link " + Db.NextId();
            int iBolt = Db.Part(sBolt);
            string sFile = Sheet("links.xls", Header, new[] { "1", "10", "A", "Stock Item", "Standard", sBolt, "5" });
            using (var ui = new Ui { Answer = DialogResult.Yes })
            {
                int iBom; string sParent;
                frmBOMExplorer oExplorer = OpenInWork(out iBom, out sParent);
                long lSaved = -1, lAfterDelete = -1;
                ui.OnDialog = f =>
                {
                    if (FileName(f, sFile)) return true;
                    if (f is frmBulkImport)
                    {
                        When(() => true, () =>
                        {
                            Ui.Field<Button>(f, "btnSelectXLSfile").PerformClick();
                            Ui.Field<TextBox>(f, "txtLinkName").Text = sLink;
                            Ui.Field<Button>(f, "btnSaveLink").PerformClick();
                            lSaved = Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM BOM_IMP_LINK_DTL D JOIN BOM_IMP_LINK_HDR H ON H.LINK_ID = D.LINK_ID WHERE H.LINK_NAME = @p0", sLink));
                            ComboBox cbo = Ui.Field<ComboBox>(f, "cboLinksSaved");
                            cbo.SelectedIndex = cbo.Items.Cast<DataRowView>().ToList().FindIndex(r => r["LINK_NAME"].ToString().Trim() == sLink);
                            Ui.Field<Button>(f, "btnLinkLoad").PerformClick();
                            Ui.Field<Button>(f, "btnLinkDelete").PerformClick();
                            lAfterDelete = Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM BOM_IMP_LINK_HDR WHERE LINK_NAME = @p0", sLink));
                            Ui.Field<Button>(f, "btnImportToWrench").PerformClick();
                        });
                        return true;
                    }
                    if (!(f is frmExcelBOMEdit)) return false;
                    When(() => true, () =>
                    {
                        Ui.Field<ToolStripButton>(f, "tsbAdvanced").PerformClick();
                        ((frmExcelBOMEdit)f).btnImport.PerformClick();
                    });
                    return true;
                };
                Ui.Click(Ui.Field<DevExpress.XtraNavBar.NavBarItem>(oExplorer, "nbiImportExcel"));
                Ui.Pump();
                oExplorer.Close();
                string sSeen = string.Join(" | ", ui.Seen);
                Assert.True(lSaved > 0 && lAfterDelete == 0, lSaved + "/" + lAfterDelete + " " + sSeen);
                Assert.True(Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM BOM_DTL WHERE BOM_ID = @p0 AND CHILD_PART_ID = @p1 AND BASE_QTY = 5", iBom, iBolt)) == 1, sSeen);
            }
        }

        static readonly string[] Header = { "Level Number", "Item Number", "Sub Item Number", "Item Category", "Item Indicator", "Part Number", "Item Qty" };

        /// <summary>The Excel import writes nothing when a mandatory column is missing, a part is unknown or an item number repeats.</summary>
        [Fact]
        public void ExcelImportRefusesMissingColumnsUnknownPartsAndDuplicateItems()
        {
            string sBolt = "IMXB-" + Db.NextId();
            Db.Part(sBolt);
            var oSheets = new[]
            {
                Sheet("nocat.xlsx", Header.Where(h => h != "Item Category").ToArray(), new[] { "1", "10", "A", "Standard", sBolt, "2" }),
                Sheet("unknown.xls", Header, new[] { "1", "10", "A", "Stock Item", "Standard", "NO-SUCH-" + Db.NextId(), "2" }),
                Sheet("twice.xls", Header, new[] { "1", "10", "A", "Stock Item", "Standard", sBolt, "2" }, new[] { "2", "10", "A", "Stock Item", "Standard", sBolt, "2" }),
            };
            var oExpected = new[] { "Item Category", "Part", "Item" };
            for (int i = 0; i < oSheets.Length; i++)
                using (var ui = new Ui { Answer = DialogResult.Yes })
                {
                    int iBom;
                    string sErrors = ExcelImport(ui, out iBom, oSheets[i]) + " | " + string.Join(" | ", ui.Seen);
                    Assert.True(Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM BOM_DTL WHERE BOM_ID = @p0", iBom)) == 0, sErrors);
                    Assert.Contains(oExpected[i], sErrors);
                }
        }


        /// <summary>A parent (configurable assembly, as a standard BOM needs) and two children, all in the session's plant.</summary>
        internal static int[] WizardParts(string[] sParts)
        {
            int[] iIds = sParts.Select(p => Db.Part(p)).ToArray();
            Db.Exec("UPDATE PART_MASTER SET IS_ASSEMBLY = 1, IS_CONFIGURABLE = 1 WHERE PART_ID = @p0", iIds[0]);
            foreach (int iPart in iIds) Db.Exec("INSERT INTO PLANT_OBJECTS (OBJECT_TYPE, OBJECT_ID, PLANT_ID) VALUES (2, @p0, 1)", iPart);
            return iIds;
        }

        /// <summary>A standard BOM sheet for the wizard: the parent with one item per child part (item numbers 10, 20 ...).</summary>
        internal static string WizardSheet(string sParent, params string[] sChildren)
        {
            return WizardSheet(sParent, sChildren, new string[0], new string[0]);
        }

        /// <summary>As above, with further columns (a header and the value each item row gets).</summary>
        internal static string WizardSheet(string sParent, string[] sChildren, string[] sColumns, string[] sValues)
        {
            string sWip = Shared.Enumerators.BOM_Status.WIP.ToString();   // the status name the wizard compares with
            return Sheet("wizard.xlsx", new[] { WizardHeader.Concat(sColumns).ToArray() }.Concat(sChildren.Select((c, i) =>
                new[] { sParent, "PRODUCTION", "1", sWip, "NUMERIC", "0", c, "Standard", ((i + 1) * 10).ToString(), "A", "Stock Item", (i + 2).ToString() }.Concat(sValues).ToArray())).ToArray());
        }

        /// <summary>Builds the wizard as the larger product does and goes forward: standard BOM, the file, validation and import.</summary>
        internal static frmImportWizard RunWizard(string sFile, out bool bNextBeforeFile, bool bMaterial = false)
        {
            Button oNext;
            frmImportWizard oWizard = OpenOnFilePage(out oNext, bMaterial);
            bNextBeforeFile = oNext.Enabled;
            Ui.Field<Button>(oWizard, "btnBrowseFile").PerformClick();
            Ui.Pump();
            oNext.PerformClick();                                          // -> validation and import
            WaitWizard(oWizard);
            return oWizard;
        }

        /// <summary>Builds the wizard as the larger product does and goes forward to its file page for a standard (or material) BOM.</summary>
        internal static frmImportWizard OpenOnFilePage(out Button oNext, bool bMaterial = false)
        {
            Shared.Tools oTools = Db.Tools();
            var oWizard = new frmImportWizard(ref oTools);
            oWizard.Show();
            Ui.Pump();
            oNext = Ui.Field<Button>(Ui.Field<DevExpress.XtraWizard.WizardControl>(oWizard, "wizardControl"), "oNext");
            oNext.PerformClick();                                          // welcome -> kind of BOM
            Ui.Field<RadioButton>(oWizard, bMaterial ? "rbMaterialBOM" : "rbStandardBOM").Checked = true;
            oNext.PerformClick();                                          // -> file
            return oWizard;
        }

        internal static void ClickLink(Form f, string sLink)
        {
            LinkLabel lnk = Ui.Field<LinkLabel>(f, sLink);
            typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(lnk, new object[] { new LinkLabelLinkClickedEventArgs(lnk.Links.Count > 0 ? lnk.Links[0] : null) });
        }

        internal static string Page(frmImportWizard oWizard)
        {
            var p = Ui.Field<DevExpress.XtraWizard.WizardControl>(oWizard, "wizardControl").SelectedPage;
            return p == null ? "" : p.Name;
        }

        internal static void WaitWizard(frmImportWizard oWizard)
        {
            for (int i = 0; i < 150 && Page(oWizard) == "wpPage3"; i++) Ui.Pump(200);
        }

        internal static DataTable Items(int iParent)
        {
            return Db.Table("SELECT D.CHILD_PART_ID, D.BASE_QTY FROM BOM_HDR H JOIN BOM_DTL D ON D.BOM_ID = H.BOM_ID WHERE H.PARENT_PART_ID = @p0 ORDER BY D.ITEM_NO", iParent);
        }

        static readonly string[] WizardHeader = { "Parent Part Number*", "BOM Usage*", "Qty*", "BOM Status*", "Revision Series*", "Revision Number*",
                                                  "Child Part Number*", "Item Indicator*", "Item Number", "Sub Item Number*", "Item Category*", "Item Qty*" };

        /// <summary>The import wizard, built as the larger product builds it, goes through its pages and creates the BOM of the sheet.</summary>
        [Fact]
        public void ImportWizardCreatesTheBomOfTheSheet()
        {
            string[] sParts = { "IMWP-" + Db.NextId(), "IMWB-" + Db.NextId(), "IMWN-" + Db.NextId() };
            int[] iIds = WizardParts(sParts);
            string sFile = WizardSheet(sParts[0], sParts[1], sParts[2]);
            using (var ui = new Ui { Answer = DialogResult.Yes })
            {
                ui.OnDialog = f => FileName(f, sFile);
                bool bNextBeforeFile;
                frmImportWizard oWizard = RunWizard(sFile, out bNextBeforeFile);
                Assert.False(bNextBeforeFile);
                Assert.Equal("wpComplition", Page(oWizard));
                DataTable dt = Items(iIds[0]);
                Assert.True(dt.Rows.Count == 2 && Convert.ToInt32(dt.Rows[1]["CHILD_PART_ID"]) == iIds[2] && Convert.ToDecimal(dt.Rows[1]["BASE_QTY"]) == 3, string.Join(" | ", ui.Seen));
                Assert.Equal(1L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM PLANT_OBJECTS P JOIN BOM_HDR H ON H.BOM_ID = P.OBJECT_ID AND P.OBJECT_TYPE = 7 WHERE H.PARENT_PART_ID = @p0", iIds[0])));
                oWizard.Close();
            }
        }

        /// <summary>In a material BOM, an item whose part has a BOM of the same usage, type and number is linked to that BOM.</summary>
        [Fact]
        public void ImportWizardLinksAMaterialItemToItsPartsBom()
        {
            string[] sParts = { "IMWP-" + Db.NextId(), "IMWB-" + Db.NextId() };
            int[] iIds = WizardParts(sParts);
            int iChildBom = Db.Bom(iIds[1], Db.Part("IMWC-" + Db.NextId()));
            Db.Exec("UPDATE BOM_HDR SET BOM_CATEGORY_ID = 1, BOM_ALT = 1, IS_VARIANT = 0 WHERE BOM_ID = @p0", iChildBom);
            Db.Exec("INSERT INTO PLANT_OBJECTS (OBJECT_TYPE, OBJECT_ID, PLANT_ID) VALUES (7, @p0, 1)", iChildBom);
            string sFile = WizardSheet(sParts[0], new[] { sParts[1] }, new[] { "BOM Type*", "BOM Type Number*" }, new[] { "Alternate", "1" });
            using (var ui = new Ui { Answer = DialogResult.Yes })
            {
                ui.OnDialog = f => FileName(f, sFile);
                bool bNextBeforeFile;
                RunWizard(sFile, out bNextBeforeFile, true).Close();
                object oLinked = Db.Scalar("SELECT D.CHILD_BOM_ID FROM BOM_DTL D JOIN BOM_HDR H ON H.BOM_ID = D.BOM_ID WHERE H.PARENT_PART_ID = @p0", iIds[0]);
                Assert.True(oLinked != null && Convert.ToInt32(oLinked) == iChildBom, oLinked + " | " + string.Join(" | ", ui.Seen));
            }
        }

        /// <summary>A BOM whose remarks are too long for the database passes validation but is rolled back: the wizard ends saying so.</summary>
        [Fact]
        public void ImportWizardEndsWithTheFailureWhenTheImportIsRolledBack()
        {
            string[] sParts = { "IMWP-" + Db.NextId(), "IMWB-" + Db.NextId() };
            int[] iIds = WizardParts(sParts);
            string sFile = WizardSheet(sParts[0], new[] { sParts[1] }, new[] { "BOM Remarks" }, new[] { new string('r', 2001) });
            using (var ui = new Ui { Answer = DialogResult.Yes })
            {
                ui.OnDialog = f => FileName(f, sFile);
                bool bNextBeforeFile;
                frmImportWizard oWizard = RunWizard(sFile, out bNextBeforeFile);
                var wpComplition = Ui.Field<DevExpress.XtraWizard.CompletionWizardPage>(oWizard, "wpComplition");
                Assert.True("wpComplition" == Page(oWizard) && wpComplition.Text == "Bulk Import Failed.", Page(oWizard) + ": " + wpComplition.Text + " | " + string.Join(" | ", ui.Seen));
                Assert.StartsWith("Import Failed: ", wpComplition.FinishText);
                Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM BOM_HDR WHERE PARENT_PART_ID = @p0", iIds[0])));
                oWizard.Close();
            }
        }

        /// <summary>The circuit references of a sheet row are split and written for the item they belong to.</summary>
        [Fact]
        public void ImportWizardWritesTheCircuitReferencesOfTheItems()
        {
            string[] sParts = { "IMWP-" + Db.NextId(), "IMWB-" + Db.NextId() };
            int[] iIds = WizardParts(sParts);
            string sFile = WizardSheet(sParts[0], new[] { sParts[1] }, new[] { "Circuit Reference" }, new[] { "R1,R2" });
            using (var ui = new Ui { Answer = DialogResult.Yes })
            {
                ui.OnDialog = f => FileName(f, sFile);
                bool bNextBeforeFile;
                RunWizard(sFile, out bNextBeforeFile).Close();
                DataTable dt = Db.Table("SELECT C.CIRCUIT_REF FROM BOM_CIRCUIT_REF C JOIN BOM_HDR H ON H.BOM_ID = C.BOM_ID WHERE H.PARENT_PART_ID = @p0 ORDER BY 1", iIds[0]);
                Assert.True(dt.Rows.Count == 2 && dt.Rows[1][0].ToString() == "R2", string.Join(" | ", ui.Seen));
            }
        }

        /// <summary>The BOM's and the item's custom properties in the sheet are written to their custom property tables.</summary>
        [Fact]
        public void ImportWizardWritesTheCustomPropertiesOfBomAndItem()
        {
            string[] sParts = { "IMWP-" + Db.NextId(), "IMWB-" + Db.NextId() };
            int[] iIds = WizardParts(sParts);
            int iBomChar = Db.NextId(), iItemChar = Db.NextId(), iClass = Db.NextId(), iLink = Db.NextId();
            string sBomChar = "Finish" + iBomChar, sItemChar = "Coating" + iItemChar;
            Db.Exec("ALTER TABLE CUSTOM_PRODUCT_STRUCTURE_CHAR_DETAILS ADD COLUMN IF NOT EXISTS C_FINISH varchar(100)");
            Db.Exec("ALTER TABLE CUSTOM_BOM_CHAR_DETAILS ADD COLUMN IF NOT EXISTS C_COATING varchar(100)");
            Db.Exec("INSERT INTO CUSTOM_CHAR_MSTR (CHAR_ID, CHAR_NAME, FIELD_NAME, TABLE_ID, DATA_TYPE) VALUES (@p0, @p1, 'C_FINISH', 1, 1), (@p2, @p3, 'C_COATING', 2, 1)", iBomChar, sBomChar, iItemChar, sItemChar);
            Db.Exec("INSERT INTO CUSTOM_CLASS_CHAR_MSTR (CLASS_ID, CHAR_ID) VALUES (@p0, @p1), (@p0, @p2)", iClass, iBomChar, iItemChar);
            Db.Exec("INSERT INTO CUSTOM_OBJECT_TYPE_CHAR_LINK (CHAR_ID, OBJECT_TYPE, FIELD_NAME) VALUES (@p0, 8, 'C_FINISH'), (@p1, 7, 'C_COATING')", iBomChar, iItemChar);
            // header properties under the BOM (8) and its usage (9), item properties under the product structure (502, 7)
            Db.Exec("INSERT INTO CUSTOM_OBJ_TYPE_CLASS_LINK (O_C_LINK_ID, OBJ_TYPE, OBJ_TYPE_ID, CLASS_ID, FIELD_OBJECT_TYPE) VALUES " +
                    "(@p0, 8, 1, @p1, 8), (@p0 + 1, 9, 1, @p1, 8), (@p0 + 2, 502, 9, @p1, 7), (@p0 + 3, 7, 9, @p1, 7)", iLink, iClass);
            string sFile = WizardSheet(sParts[0], new[] { sParts[1] }, new[] { sBomChar, sItemChar }, new[] { "Painted", "Zinc" });
            try
            {
                using (var ui = new Ui { Answer = DialogResult.Yes })
                {
                    ui.OnDialog = f => FileName(f, sFile);
                    bool bNextBeforeFile;
                    RunWizard(sFile, out bNextBeforeFile).Close();
                    Assert.Equal("Painted", Db.Scalar("SELECT C.C_FINISH FROM CUSTOM_PRODUCT_STRUCTURE_CHAR_DETAILS C JOIN BOM_HDR H ON H.BOM_ID = C.OBJECT_ID WHERE H.PARENT_PART_ID = @p0", iIds[0]));
                    Assert.Equal("Zinc", Db.Scalar("SELECT C.C_COATING FROM CUSTOM_BOM_CHAR_DETAILS C JOIN BOM_DTL D ON D.ITEM_ID = C.OBJECT_ID WHERE D.CHILD_PART_ID = @p0", iIds[1]));
                }
            }
            finally { Db.Exec("DELETE FROM CUSTOM_OBJ_TYPE_CLASS_LINK WHERE CLASS_ID = @p0", iClass); }
        }

        /// <summary>A sheet row with an unknown part stops the wizard on its error page; corrected in the error list, it is imported from there.</summary>
        [Fact]
        public void ImportWizardImportsRowsCorrectedInTheErrorList()
        {
            string[] sParts = { "IMWP-" + Db.NextId(), "IMWB-" + Db.NextId(), "IMWN-" + Db.NextId() };
            int[] iIds = WizardParts(sParts);
            string sFile = WizardSheet(sParts[0], sParts[1], "NO-SUCH-" + Db.NextId());
            using (var ui = new Ui { Answer = DialogResult.Yes })
            {
                string sShown = null;
                ui.OnDialog = f =>
                {
                    if (FileName(f, sFile)) return true;
                    if (!(f is frmImportErrors)) return false;
                    TreeList xtl = Ui.Field<TreeList>(f, "xtlBOM");
                    TreeListNode oBad = xtl.Nodes.Cast<TreeListNode>().First(n => n.GetValue("IS_ERROR").ToString() != "");
                    sShown = oBad.GetValue("IS_ERROR").ToString();
                    oBad.SetValue("CHILD_PART_NO\\W", sParts[2]);
                    Ui.Field<ToolStripButton>(f, "tsbImportToBOM").PerformClick();
                    return true;
                };
                bool bNextBeforeFile;
                frmImportWizard oWizard = RunWizard(sFile, out bNextBeforeFile);
                Assert.Equal("wpPage4", Page(oWizard));
                Assert.Equal(0, Items(iIds[0]).Rows.Count);
                ClickLink(oWizard, "linkLabel2");
                WaitWizard(oWizard);
                Assert.Contains("Part", sShown);
                Assert.Equal(2, Items(iIds[0]).Rows.Count);
                oWizard.Close();
            }
        }

        /// <summary>On the file page the wizard generates a template from the chosen columns; the choice is saved under a name, saved again under that name, and deleted.</summary>
        [Fact]
        public void ImportWizardTemplateSavesAndDeletesColumnSelections()
        {
            string sName = "import columns " + Db.NextId(), sTemplate = Path.Combine(Path.GetTempPath(), "import-template-" + Guid.NewGuid().ToString("N") + ".xls");
            using (var ui = new Ui { Answer = DialogResult.Yes })
            {
                bool bDelete = false;
                ui.OnDialog = f =>
                {
                    if (FileName(f, sTemplate)) return true;
                    if (f is frmSaveSelection)
                    {
                        When(() => true, () =>
                        {
                            if (!bDelete)
                            {
                                Ui.Field<TextBox>(f, "txtViewName").Text = sName;
                                Ui.Field<CheckBox>(f, "chkDefault").Checked = true;
                                Ui.Field<Button>(f, "btnSave").PerformClick();
                                // saved again under its name, no longer as the default
                                Ui.Field<TextBox>(f, "txtViewName").Text = sName;
                                Ui.Field<Button>(f, "btnSave").PerformClick();
                            }
                            else
                            {
                                DataTable dt = ((DataView)Ui.Field<DevExpress.XtraGrid.GridControl>(f, "grdBulkImportViews").DataSource).Table;
                                Ui.Field<DevExpress.XtraGrid.Views.Grid.GridView>(f, "gvBulkImportView").FocusedRowHandle = dt.Rows.IndexOf(dt.Select("SELECTION_NAME = '" + sName + "'")[0]);
                                Ui.Field<Button>(f, "btnDelete").PerformClick();
                            }
                            if (!f.IsDisposed && f.Visible) Ui.Field<Button>(f, "btnClose").PerformClick();
                        });
                        return true;
                    }
                    if (!(f is frmBOMImportColumnChooser)) return false;
                    When(() => true, () =>
                    {
                        Ui.Field<Button>(f, "btnSaveSelection").PerformClick();
                        if (!bDelete) Ui.Field<Button>(f, "btnGenerateTemplate").PerformClick();
                        if (!f.IsDisposed && f.Visible) Ui.Field<Button>(f, "btnClose").PerformClick();
                    });
                    return true;
                };
                Button oNext;
                frmImportWizard oWizard = OpenOnFilePage(out oNext);
                ClickLink(oWizard, "lblGenerateTemplate");
                Ui.Pump();
                object oId = Db.Scalar("SELECT SELECTION_ID FROM CHOOSE_COLUMN_HDR WHERE SELECTION_NAME = @p0", sName);
                Assert.True(oId != null, string.Join(" | ", ui.Seen));
                Assert.Equal(0, Convert.ToInt32(Db.Scalar("SELECT IS_DEFAULT FROM CHOOSE_COLUMN_HDR WHERE SELECTION_ID = @p0", oId)));
                Assert.True(Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM CHOOSE_COLUMN_DTL WHERE SELECTION_ID = @p0", oId)) > 0);
                Assert.True(File.Exists(sTemplate), string.Join(" | ", ui.Seen));
                bDelete = true;
                ClickLink(oWizard, "lblGenerateTemplate");
                Ui.Pump();
                Assert.Null(Db.Scalar("SELECT SELECTION_ID FROM CHOOSE_COLUMN_HDR WHERE SELECTION_NAME = @p0", sName));
                // Cancel on an unfinished import asks before the wizard closes
                Ui.Field<Button>(Ui.Field<DevExpress.XtraWizard.WizardControl>(oWizard, "wizardControl"), "oCancel").PerformClick();
                Ui.Pump();
                Assert.True(oWizard.IsDisposed && ui.Seen.Any(x => x.Contains("not complete")), string.Join(" | ", ui.Seen));
            }
        }

        /// <summary>The wizard's advanced links (frmImportLinks) link the columns, save the links under a name, and the import goes on with them.</summary>
        [Fact]
        public void ImportWizardImportsWithAdvancedLinks()
        {
            string[] sParts = { "IMWP-" + Db.NextId(), "IMWB-" + Db.NextId() };
            int[] iIds = WizardParts(sParts);
            string sFile = WizardSheet(sParts[0], sParts[1]), sLink = "import wizard link " + Db.NextId();
            using (var ui = new Ui { Answer = DialogResult.Yes })
            {
                long lSaved = -1;
                ui.OnDialog = f =>
                {
                    if (FileName(f, sFile)) return true;
                    if (!(f is frmImportLinks)) return false;
                    When(() => true, () =>
                    {
                        Ui.Field<Button>(f, "btnSelectXLSfile").PerformClick();
                        // each field is linked to the sheet column of its caption, as the user picks it in the Link column
                        DataSet ds = Ui.Field<DataSet>(f, "oDsExcelClone");
                        foreach (DataRow r in ds.Tables["WRENCH_BOM_TABLE"].Rows)
                            foreach (DataRow c in ds.Tables["EXCEL_BOM_COLUMNS"].Rows)
                                if (c["EXCEL_COLUMN_CAPTION"].ToString() == r["CAPTION"].ToString()) r["LINK"] = c["SL_NO"];
                        Ui.Field<TextBox>(f, "txtLinkName").Text = sLink;
                        Ui.Field<Button>(f, "btnSaveLink").PerformClick();
                        lSaved = Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM BOM_IMP_LINK_HDR WHERE LINK_NAME = @p0", sLink));
                        Ui.Field<Button>(f, "btnOK").PerformClick();
                        if (!f.IsDisposed && f.Visible) f.Close();
                    });
                    return true;
                };
                Button oNext;
                frmImportWizard oWizard = OpenOnFilePage(out oNext);
                ClickLink(oWizard, "lblAdvancedOption");
                Ui.Pump();
                oNext.PerformClick();
                WaitWizard(oWizard);
                Assert.True(lSaved == 1 && Page(oWizard) == "wpComplition", lSaved + " " + Page(oWizard) + " " + string.Join(" | ", ui.Seen));
                Assert.Equal(iIds[1], Convert.ToInt32(Items(iIds[0]).Rows[0]["CHILD_PART_ID"]));
                oWizard.Close();
            }
        }
    }
}
