/*
 * Tests the BOM comparison screen reached from the search screen's Compare button and from
 * Get_BOM. Each test seeds parts and BOMs through Db, then sets ui.OnDialog to handle whichever
 * form opens: it returns true for the forms it drives and false for the rest. Work inside a dialog
 * is queued with BeginInvoke on that dialog, caught into a string, and always ends by closing the
 * dialog, so the test asserts only after the dialog is gone. Tick clicks the check box cell of the
 * grid's inner DataGridView through reflection.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using Xunit;

namespace BOM.Tests.Search
{
    public class CompareTests
    {
        /// <summary>Ticks the check box of a BOM in the comparison's BOM list, as a click on its cell does.</summary>
        internal static void Tick(frmBOMComparison f, int iRow)
        {
            // This grid wraps a DataGridView held in the private field Grid. Each DataGridView
            // column's Tag holds the matching GridColumn, which is how the ICHK column is found by
            // field name.
            GridControl gc = Ui.Field<GridControl>(f, "gcBOMInfo");
            Ui.Field<GridView>(f, "gvBOMInfo").FocusedRowHandle = iRow;
            DataGridView g = Ui.Field<DataGridView>(gc, "Grid");
            int iCol = g.Columns.Cast<DataGridViewColumn>().First(c => ((DevExpress.XtraGrid.Columns.GridColumn)c.Tag).FieldName == "ICHK").Index;
            // The DataGridView gets focus and its current cell, and the queue is pumped before the
            // protected OnCellClick is invoked with the same column and row, as a mouse click
            // would raise CellClick.
            g.Focus();
            g.CurrentCell = g.Rows[iRow].Cells[iCol];
            Ui.Pump();
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(g, new object[] { new DataGridViewCellEventArgs(iCol, iRow) });
            Ui.Pump();
        }

        [Fact]
        public void CompareTwoBomsColoursTheDifferencesAndExports()
        {
            // The bolt goes into both BOMs, the nut only into A and the pin only into B, so the
            // comparison is expected to hold three rows.
            int iBolt = Db.Part("C-BOLT-" + Db.NextId()), iNut = Db.Part("C-NUT-" + Db.NextId()), iPin = Db.Part("C-PIN-" + Db.NextId());
            string sA = "CMPA-" + Db.NextId(), sB = "CMPB-" + Db.NextId();
            Db.Bom(Db.Part(sA), iBolt, iNut);
            Db.Bom(Db.Part(sB), iBolt, iPin);
            string sDir = Path.Combine(Path.GetTempPath(), "cmp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sDir);
            // The queued steps run inside the dialog's loop, so they store their results and any
            // exception text in these locals for the asserts at the end.
            DataTable dtComp = null;
            string sError = null;
            bool bCleared = false;
            string sBoltColour = null, sNutColour = null;
            using (var ui = new Ui())
            {
                ui.OnDialog = f =>
                {
                    // This is the search opened from the comparison to add a BOM: it finds B and
                    // selects it.
                    if (f is frmBOMDisplay)
                    {
                        SearchTests.Find((frmBOMDisplay)f, sB);
                        SearchTests.Click(f, "tsbtnSelect");
                        return true;
                    }
                    var c = f as frmBOMComparison;
                    if (c == null) return false;
                    // Driven from the dialog's own loop, so that the dialogs it opens are answered too.
                    c.BeginInvoke((Action)(() =>
                    {
                        try
                        {
                            // Pressing this button opens the search dialog handled above, which
                            // adds B to the BOM list.
                            Ui.Field<Button>(c, "buttonBOMComparison").PerformClick();
                            Ui.Pump();
                            // Rows 0 and 1 of the BOM list are ticked before checkBoxSelectAll is
                            // set, after which gcBOMComparison is read as having a DataView
                            // source.
                            Tick(c, 0);
                            Tick(c, 1);
                            Ui.Field<CheckBox>(c, "checkBoxSelectAll").Checked = true;
                            Ui.Pump();
                            GridControl gc = Ui.Field<GridControl>(c, "gcBOMComparison");
                            // A copy keeps the rows for the final asserts after Clear takes the
                            // data source away.
                            dtComp = ((DataView)gc.DataSource).Table.Copy();
                            DataGridView g = Ui.Field<DataGridView>(gc, "Grid");
                            // Cell formatting is raised by hand for each row's AVAILABILITY_C cell
                            // through the protected OnCellFormatting. The back colour the handlers
                            // leave in the fresh style is then recorded for the bolt row and the
                            // nut row.
                            int iAvail = g.Columns.Cast<DataGridViewColumn>().First(x => ((DevExpress.XtraGrid.Columns.GridColumn)x.Tag).FieldName == "AVAILABILITY_C").Index;
                            foreach (DataGridViewRow r in g.Rows)
                            {
                                var e = new DataGridViewCellFormattingEventArgs(iAvail, r.Index, r.Cells[iAvail].Value, typeof(string), new DataGridViewCellStyle());
                                typeof(DataGridView).GetMethod("OnCellFormatting", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(DataGridViewCellFormattingEventArgs) }, null).Invoke(g, new object[] { e });
                                string sPart = ((DataRowView)r.DataBoundItem)["PART_NO"].ToString();
                                if (sPart.StartsWith("C-BOLT")) sBoltColour = e.CellStyle.BackColor.Name;
                                if (sPart.StartsWith("C-NUT")) sNutColour = e.CellStyle.BackColor.Name;
                            }
                            // Each export item opens a save dialog. OnDialog is swapped before
                            // each click so Ui.SaveAs answers that dialog with this item's own
                            // file in the temp folder.
                            foreach (var x in new[] { Tuple.Create("ExcellStripMenuItem1", "cmp.xls"), Tuple.Create("HTMLToolStripMenuItem", "cmp.htm"),
                                Tuple.Create("landscapeToolStripMenuItem", "land.pdf"), Tuple.Create("normalToolStripMenuItem", "port.pdf") })
                            {
                                ui.OnDialog = d => Ui.SaveAs(d, Path.Combine(sDir, x.Item2));
                                Ui.Field<ToolStripMenuItem>(c, x.Item1).PerformClick();
                                Ui.Pump();
                            }
                            Ui.Field<ToolStripMenuItem>(c, "tsmClear").PerformClick();
                            // Clear counts as having worked only when the comparison grid has no
                            // data source left.
                            bCleared = gc.DataSource == null;
                        }
                        catch (Exception ex) { sError = ex.ToString(); }
                        finally { c.Close(); }
                    }));
                    // Returning true hands the comparison to the steps queued above, which close
                    // it when they are done.
                    return true;
                };
                // Compare is pressed only after A has been found, so the comparison opens on A;
                // the handler above then adds B.
                frmBOMDisplay oSearch = SearchTests.Open();
                SearchTests.Find(oSearch, sA);
                SearchTests.Click(oSearch, "tsbtnCompare");
                oSearch.Close();
            }
            // The assert message carries the exception text caught inside the dialog, if there was
            // one.
            Assert.True(sError == null, sError);
            Assert.True(dtComp != null && dtComp.Rows.Count == 3, dtComp == null ? "no comparison" : dtComp.Rows.Count.ToString());
            // The bolt, which is in both BOMs, is SIMILAR and shown LawnGreen. The pin is
            // DIFFERENT, and the nut, which is only in A, is shown OrangeRed.
            Assert.Equal("SIMILAR", dtComp.Select("PART_NO LIKE 'C-BOLT%'")[0]["AVAILABILITY_C"]);
            Assert.Equal("DIFFERENT", dtComp.Select("PART_NO LIKE 'C-PIN%'")[0]["AVAILABILITY_C"]);
            Assert.Equal("LawnGreen", sBoltColour);
            Assert.Equal("OrangeRed", sNutColour);
            foreach (string sFile in new[] { "cmp.xls", "cmp.htm", "land.pdf", "port.pdf" })
                Assert.True(File.Exists(Path.Combine(sDir, sFile)), sFile + " missing");
            Assert.True(bCleared, "clear left the comparison");
            // 842 by 595 points is A4 in landscape, so this page box marks the landscape export.
            Assert.Contains("/MediaBox [0 0 842 595]", File.ReadAllText(Path.Combine(sDir, "land.pdf")));
        }

        /// <summary>Opens the comparison on one BOM from the search and runs the given steps in it.</summary>
        static void InComparison(Ui ui, string sPartNo, Action<frmBOMComparison> aSteps)
        {
            string sError = null;
            // Only the comparison is driven here; any other form gets false. The steps run from
            // the comparison's own loop and record any exception, and the comparison is always
            // closed afterwards.
            ui.OnDialog = f =>
            {
                var c = f as frmBOMComparison;
                if (c == null) return false;
                c.BeginInvoke((Action)(() =>
                {
                    try { aSteps(c); }
                    catch (Exception ex) { sError = ex.ToString(); }
                    finally { c.Close(); }
                }));
                return true;
            };
            frmBOMDisplay oSearch = SearchTests.Open();
            SearchTests.Find(oSearch, sPartNo);
            SearchTests.Click(oSearch, "tsbtnCompare");
            oSearch.Close();
            // An exception thrown inside the steps fails the test here, with its text as the
            // message.
            Assert.True(sError == null, sError);
        }

        [Fact]
        public void CompareWithoutASelectedBomIsRefused()
        {
            string sA = "CMPN-" + Db.NextId();
            Db.Bom(Db.Part(sA), Db.Part("N-" + Db.NextId()));
            using (var ui = new Ui())
            {
                frmBOMDisplay f = SearchTests.Open();
                // Compare is pressed twice: once before any search, and once after a search that
                // finds nothing. Each press gives the refusal, for a count of 2, and no text in
                // ui.Seen starts with BOM Comparison.
                SearchTests.Click(f, "tsbtnCompare");
                SearchTests.Find(f, "NO-SUCH-PART-" + Db.NextId());
                SearchTests.Click(f, "tsbtnCompare");
                f.Close();
                Assert.Equal(2, ui.Seen.Count(x => x.Contains("No BOMs were selected for comparison")));
                Assert.DoesNotContain(ui.Seen, x => x.StartsWith("BOM Comparison"));
                // The comparison is opened on A but no BOM is ticked, so setting the availability
                // check box is refused.
                InComparison(ui, sA, c => Ui.Field<CheckBox>(c, "checkBoxAvailiability").Checked = true);
                Assert.Contains(ui.Seen, x => x.Contains("Select a BOM to compare first"));
            }
        }

        [Fact]
        public void AddToComparisonTakesTheNewBomOfAnItem()
        {
            string sA = "CMPW-" + Db.NextId(), sSub = "CMPWS-" + Db.NextId();
            int iSub = Db.Part(sSub);
            // The sub part is flagged IS_ASSEMBLY and then made an item of A's BOM.
            Db.Exec("UPDATE PART_MASTER SET IS_ASSEMBLY = 1 WHERE PART_ID = @p0", iSub);
            Db.Bom(Db.Part(sA), iSub, Db.Part("W-" + Db.NextId()));
            string[] sListed = null;
            using (var ui = new Ui())
            {
                // The item's BOM is made on the New BOM screen of the explorer.
                frmBOMExplorer ex = Explorer.StartTests.Open(null);
                // The New BOM dialog gets the sub part number and Browse Part is pressed. OK is
                // queued with BeginInvoke so that it is pressed from within the dialog's own loop.
                ui.OnDialog = d =>
                {
                    if (!(d is frmNewBOM)) return false;
                    Ui.Field<TextBox>(d, "txtPartNo").Text = sSub;
                    Ui.Field<Button>(d, "btnBrowsePart").PerformClick();
                    d.BeginInvoke((Action)(() => Ui.Field<Button>(d, "btnOK").PerformClick()));
                    return true;
                };
                Ui.Field<ToolStripButton>(ex, "tsbNew").PerformClick();
                Ui.Pump();
                ex.Close();
                InComparison(ui, sA, c =>
                {
                    // Row 0 of the BOM list is A. With A ticked and the sub part's row focused in
                    // the banded grid, Add to Comparison is expected to list the sub part's BOM.
                    Tick(c, 0);
                    BandedGridView v = Ui.Field<BandedGridView>(c, "bandedGridView1");
                    v.FocusedRowHandle = Enumerable.Range(0, v.RowCount).First(i => v.GetDataRow(i)["PART_NO"].ToString() == sSub);
                    Ui.Field<ToolStripMenuItem>(c, "tsmAddToComparison").PerformClick();
                    Ui.Pump();
                    sListed = ((DataView)Ui.Field<GridControl>(c, "gcBOMInfo").DataSource).Cast<DataRowView>().Select(r => r["BOM_ID"].ToString()).ToArray();
                });
                Assert.DoesNotContain(ui.Seen, x => x.Contains("No BOM was found"));
            }
            // The BOM made on the New BOM screen is the WIP one for the sub part. The list is
            // expected to hold exactly two ids, A's and that one.
            object oNew = Db.Scalar("SELECT BOM_ID FROM BOM_HDR WHERE PARENT_PART_ID = @p0 AND STATUS = 'WIP'", iSub);
            Assert.True(oNew != null, "no new BOM in work");
            Assert.Equal(2, sListed.Length);
            Assert.Contains(oNew.ToString(), sListed);
        }

        [Fact]
        public void TheSameBomIsNotAddedTwice()
        {
            string sA = "CMPS-" + Db.NextId();
            Db.Bom(Db.Part(sA), Db.Part("S-" + Db.NextId()));
            int iListed = 0;
            using (var ui = new Ui())
            {
                InComparison(ui, sA, c =>
                {
                    // Inside the comparison, the add button's search picks A again, the BOM
                    // already listed, so the list is expected to stay at one row.
                    ui.OnDialog = d =>
                    {
                        if (!(d is frmBOMDisplay)) return false;
                        SearchTests.Find((frmBOMDisplay)d, sA);
                        SearchTests.Click(d, "tsbtnSelect");
                        return true;
                    };
                    Ui.Field<Button>(c, "buttonBOMComparison").PerformClick();
                    Ui.Pump();
                    iListed = ((DataView)Ui.Field<GridControl>(c, "gcBOMInfo").DataSource).Count;
                });
                Assert.Contains(ui.Seen, x => x.Contains("The BOM is already in the list"));
                Assert.Equal(1, iListed);
            }
        }

        [Fact]
        public void SeveralBomsPickedInTheSearchAreListedUnderTheirOwnIdsAndLabels()
        {
            string sPrefix = "CMPM" + Db.NextId() + "-";
            // Z is created before A, yet the list is expected in the order A then Z.
            int iZ = Db.Bom(Db.Part(sPrefix + "Z"), Db.Part("MZ-" + Db.NextId()));
            int iA = Db.Bom(Db.Part(sPrefix + "A"), Db.Part("MA-" + Db.NextId()));
            string[] sListed = null;
            string sError = null;
            using (var ui = new Ui())
            {
                ui.OnDialog = f =>
                {
                    var d = f as frmBOMDisplay;
                    if (d != null)
                    {
                        // the search of Get_BOM with several rows allowed: both results are picked and compared
                        d.BeginInvoke((Action)(() =>
                        {
                            SearchTests.Find(d, sPrefix);
                            // SelectRow(1) adds the second result to the selection, so both BOMs
                            // go to Compare.
                            Ui.Field<GridView>(d, "gridViewSR").SelectRow(1);
                            SearchTests.Click(d, "tsbtnCompare");
                            d.Close();
                        }));
                        return true;
                    }
                    var c = f as frmBOMComparison;
                    if (c == null) return false;
                    c.BeginInvoke((Action)(() =>
                    {
                        // Each listed row is rendered as its BOM_ID and the first word of
                        // BOM_DETAILS; the final assert expects that word to be the part number.
                        try { sListed = ((DataView)Ui.Field<GridControl>(c, "gcBOMInfo").DataSource).Cast<DataRowView>().Select(r => r["BOM_ID"] + " " + r["BOM_DETAILS"].ToString().Split(' ')[0]).ToArray(); }
                        catch (Exception ex) { sError = ex.ToString(); }
                        finally { c.Close(); }
                    }));
                    return true;
                };
                Shared.Tools oTools = Db.Tools();
                DataSet oDs = null;
                string sErr = "";
                // Get_BOM is called with the BOM_LIST category and the flag true, which opens the
                // search that allows several rows. The DataSet and the error text it returns by
                // ref are not checked.
                new BOMUtilities(ref oTools).Get_BOM(WBizLogics.CEnum.BOMCategory.BOM_LIST, ref oDs, true, ref sErr, 0, false);
                Assert.True(sError == null, sError);
                // If nothing was listed, the assert message shows every text the Ui saw, joined by
                // bars.
                Assert.True(sListed != null, string.Join(" | ", ui.Seen));
            }
            Assert.Equal(new[] { iA + " " + sPrefix + "A", iZ + " " + sPrefix + "Z" }, sListed);
        }
    }
}
