/*
 * Drives the extend/assign screen, the Excel import screen and two designer-only BOM screens end
 * to end. Each test seeds rows through Db, opens a form with a Db.Tools object, and reads or
 * presses the form's private controls through Ui.Field, calling Ui.Pump after each step. It then
 * checks both the form's grids and the tables the form writes. Message texts the screens show are
 * read back from ui.Seen. Plant rows a test creates are dropped in finally blocks. The import
 * tests skip the Windows-only sheet read by calling the form's private loading steps through
 * reflection.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using Xunit;

namespace BOM.Tests.Plants
{
    /// <summary>
    /// The screens the larger product opens from their public constructors: extend/assign a BOM to plants,
    /// import an Excel sheet into a BOM, and the two designer-only screens.
    /// </summary>
    public class PlantsTests
    {
        #region Extend / assign to plants

        /// <summary>
        /// Inserts a plant master row under a new Db.NextId id, using the given code, and a
        /// description made of the code followed by " plant" (PLN3456 gives "PLN3456 plant"). It
        /// returns the id so the test can find the plant in the grids and drop it afterwards.
        /// </summary>
        private static int Plant(string sCode)
        {
            int id = Db.NextId();
            Db.Exec("INSERT INTO PLANT_MASTER (PLANT_ID, PLANT_CODE, PLANT_DESC) VALUES (@p0, @p1, @p2)", id, sCode, sCode + " plant");
            return id;
        }

        private static void DropPlants(params int[] aiPlants)
        {
            // BOM_PLANT rows are deleted before the plant rows they name, in both cases for every
            // given id at once, through ANY over the int array.
            Db.Exec("DELETE FROM BOM_PLANT WHERE PLANT_ID = ANY(@p0)", aiPlants);
            Db.Exec("DELETE FROM PLANT_MASTER WHERE PLANT_ID = ANY(@p0)", aiPlants);
        }

        /// <summary>Row handle of a plant in a plant grid, -1 when it is not listed.</summary>
        private static int Row(GridView v, int iPlantId)
        {
            // Walks the rows in handle order. RowCount counts only the rows the view lists, so a
            // plant that has moved to the other grid also gives -1.
            for (int h = 0; h < v.RowCount; h++)
                if (Convert.ToInt32(v.GetDataRow(h)["PLANT_ID"]) == iPlantId) return h;
            return -1;
        }

        private static frmExtendAssignBOM OpenPlants(int iBomId)
        {
            Shared.Tools oTools = Db.Tools();
            // The constructor takes the Tools object by ref, so it has to pass through a local
            // variable. Show followed by a pump lets the form's load run before the test reads its
            // grids.
            var f = new frmExtendAssignBOM(ref oTools, iBomId);
            f.Show();
            Ui.Pump();
            return f;
        }

        private static int Assigned(int iBomId, int iPlantId)
        {
            // Gives 1 when the BOM is assigned to the plant and 0 when it is not; a value above 1
            // would mean duplicate rows.
            return Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM BOM_PLANT WHERE BOM_ID = @p0 AND PLANT_ID = @p1", iBomId, iPlantId));
        }

        [Fact]
        public void ExtendAssignBom_ExtendsToTickedPlantAndRemovesIt()
        {
            string sPartNo = "PL-EXT-" + Db.NextId();
            int iBom = Db.Bom(Db.Part(sPartNo));
            // Each code takes a separate Db.NextId value modulo 10000, so the code is three
            // letters plus at most four digits; an id of 123456 gives PLN3456.
            int iNorth = Plant("PLN" + Db.NextId() % 10000), iSouth = Plant("PLS" + Db.NextId() % 10000);
            try
            {
                using (var ui = new Ui())
                using (var f = OpenPlants(iBom))
                {
                    // gridView12 holds the plants the BOM is in and gridView1 all the other
                    // plants. A new BOM starts with exactly one assigned plant, and both new
                    // plants are among the others.
                    var vAssigned = Ui.Field<GridView>(f, "gridView12");
                    var vOther = Ui.Field<GridView>(f, "gridView1");
                    Assert.Equal(sPartNo, Ui.Field<TextBox>(f, "txtPartNo").Text);
                    Assert.Equal(1, vAssigned.RowCount);
                    Assert.True(Row(vOther, iNorth) >= 0 && Row(vOther, iSouth) >= 0);

                    // The user ticks the north plant and presses Extend.
                    vOther.GetDataRow(Row(vOther, iNorth))["SELECTED"] = 1;
                    // Extend writes a BOM_PLANT row only for the ticked row. North gets a row and
                    // south none, and north moves from the other grid to the assigned grid.
                    Ui.Field<Button>(f, "btnExtend").PerformClick();
                    Ui.Pump();
                    Assert.Equal(1, Assigned(iBom, iNorth));
                    Assert.Equal(0, Assigned(iBom, iSouth));
                    Assert.True(Row(vAssigned, iNorth) >= 0);
                    Assert.Equal(-1, Row(vOther, iNorth));

                    // Remove the north plant again: it goes back to the other plants, without a message.
                    vAssigned.FocusedRowHandle = Row(vAssigned, iNorth);
                    // Remove works on the focused row of the assigned grid, so focus is set first.
                    // It deletes the BOM_PLANT row and lists the plant among the others again.
                    Ui.Field<Button>(f, "btnRemove").PerformClick();
                    Ui.Pump();
                    Assert.Equal(0, Assigned(iBom, iNorth));
                    Assert.True(Row(vOther, iNorth) >= 0);
                    // ui.Seen has not been cleared since the Ui was created, so an empty list
                    // means neither Extend nor Remove showed any message.
                    Assert.Empty(ui.Seen);

                    // Assign only tells the user how to assign.
                    Ui.Field<Button>(f, "btnAssign").PerformClick();
                    Ui.Pump();
                    // Only part of the message is matched, so the rest of its wording can change.
                    Assert.Contains(ui.Seen, s => s.Contains("press Extend"));
                }
            }
            finally { DropPlants(iNorth, iSouth); }
        }

        [Fact]
        public void ExtendAssignBom_RefusesNoPlantAndOwnPlant_SkipsPlantAlreadyAssigned()
        {
            int iBom = Db.Bom(Db.Part("PL-CHK-" + Db.NextId()));
            int iEast = Plant("PLE" + Db.NextId() % 10000);
            try
            {
                using (var ui = new Ui())
                using (var f = OpenPlants(iBom))
                {
                    var vAssigned = Ui.Field<GridView>(f, "gridView12");
                    var vOther = Ui.Field<GridView>(f, "gridView1");

                    // No plant ticked: Extend says so and writes nothing.
                    Ui.Field<Button>(f, "btnExtend").PerformClick();
                    Ui.Pump();
                    Assert.Contains(ui.Seen, s => s.Contains("Select the plants"));
                    // The single remaining row is the BOM's own plant, so Extend with nothing
                    // ticked added nothing.
                    Assert.Equal(1, Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM BOM_PLANT WHERE BOM_ID = @p0", iBom)));

                    // The east plant is assigned elsewhere while the screen is open; Select All and Extend
                    // then leave its row as it was, and the screen lists it as assigned.
                    Db.Exec("INSERT INTO BOM_PLANT (BOM_ID, PLANT_ID, EXTEND_ASSIGN) VALUES (@p0, @p1, 1)", iBom, iEast);
                    // Select All ticks every row of the other grid, including east, whose
                    // BOM_PLANT row was inserted after the screen loaded its grids.
                    Ui.Field<CheckBox>(f, "chkSelectAll").Checked = true;
                    Ui.Field<Button>(f, "btnExtend").PerformClick();
                    Ui.Pump();
                    Assert.Equal(1, Assigned(iBom, iEast));
                    // Both the count and EXTEND_ASSIGN stay at 1, so Extend neither duplicated
                    // east's row nor rewrote it.
                    Assert.Equal(1, Convert.ToInt32(Db.Scalar("SELECT EXTEND_ASSIGN FROM BOM_PLANT WHERE BOM_ID = @p0 AND PLANT_ID = @p1", iBom, iEast)));
                    Assert.True(Row(vAssigned, iEast) >= 0);
                    // Select All extended the BOM to every other plant, which leaves the other
                    // grid empty.
                    Assert.Equal(0, vOther.RowCount);

                    // The plant the BOM was made in cannot be removed.
                    ui.Seen.Clear();
                    // Plant id 1 is taken as the BOM's own plant; the finally block below also
                    // keeps its row.
                    vAssigned.FocusedRowHandle = Row(vAssigned, 1);
                    Ui.Field<Button>(f, "btnRemove").PerformClick();
                    Ui.Pump();
                    Assert.Contains(ui.Seen, s => s.Contains("cannot be removed"));
                    Assert.Equal(1, Assigned(iBom, 1));
                }
            }
            finally
            {
                // Select All assigned the BOM to every plant, not just east, so every BOM_PLANT
                // row of this BOM except plant 1's is removed before east is dropped.
                Db.Exec("DELETE FROM BOM_PLANT WHERE BOM_ID = @p0 AND PLANT_ID <> 1", iBom);
                DropPlants(iEast);
            }
        }

        #endregion

        #region Export to BOM (Excel sheet into a BOM)

        /// <summary>
        /// These are the fields the import screen's field tree lists, in order. The test sheets use
        /// them as column headers so Auto Link can match them. Links are 1-based column numbers, so
        /// BASE_QTY, the fourth entry, links to "4".
        /// </summary>
        private static readonly string[] FIELDS = { "PART_NO", "ITEM_NO", "SUB_ITEM_NO", "BASE_QTY", "BASE_UOM_CODE", "ITEM_INDICATOR", "CIRCUIT_REF", "TEXT_ITEM1", "UNIT_WEIGHT" };

        private static frmExportToBOM OpenExport(int iBomId)
        {
            Shared.Tools oTools = Db.Tools();
            DataSet oDs = new DataSet();
            // The form takes the DataSet and the Tools by ref; an empty DataSet is passed in.
            var f = new frmExportToBOM(ref oDs, iBomId, ref oTools);
            f.Show();
            Ui.Pump();
            return f;
        }

        /// <summary>
        /// Stands for picking the workbook and its sheet: the form reads sheets through OleDb/Jet, which runs on Windows
        /// only, so the sheet's table is handed to the steps that cboSheets_SelectedIndexChanged runs after its read.
        /// </summary>
        private static void LoadSheet(frmExportToBOM f, DataTable dtSheet)
        {
            DataSet ds = new DataSet();
            // Adding dtSheet makes ds its owner, and a DataTable can belong to only one DataSet. A
            // caller reloading a table that is already loaded therefore passes a copy, as the
            // reload step does.
            ds.Tables.Add(dtSheet);
            // The combo gets the single sheet name Items$, the same name Sheet gives its table.
            Ui.Field<ComboBox>(f, "cboSheets").DataSource = new[] { "Items$" };
            Ui.Field<TextBox>(f, "txtExcelFilePath").Text = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "items.xls");
            // The private steps run in a set order: the sheet's columns fill the Excel tree, the
            // saved link names fill their combo, and the field tree's links are cleared. Last, a
            // copy of the set becomes oDsExcel, which the test later reads back to reload the same
            // sheet.
            BindingFlags bf = BindingFlags.Instance | BindingFlags.NonPublic;
            typeof(frmExportToBOM).GetMethod("FillExcelColumn", bf).Invoke(f, new object[] { ds });
            typeof(frmExportToBOM).GetMethod("FillLinkNames", bf).Invoke(f, null);
            typeof(frmExportToBOM).GetMethod("ClearTree", bf).Invoke(f, null);
            typeof(frmExportToBOM).GetField("oDsExcel", bf).SetValue(f, ds.Copy());
        }

        private static DataTable Sheet(string[] asCols, params string[][] aRows)
        {
            // All columns are typed string. Each row array gives the cells in column order, and
            // DataRowCollection.Add throws if an array holds more values than there are columns.
            DataTable dt = new DataTable("Items$");
            foreach (string s in asCols) dt.Columns.Add(s, typeof(string));
            foreach (string[] r in aRows) dt.Rows.Add(r);
            return dt;
        }

        private static string Link(TreeList t, string sField)
        {
            // First throws when no node carries the field, which fails the test at this point. An
            // unlinked field reads as an empty string.
            return t.Nodes.First(n => n["FIELD"].ToString() == sField)["LINK"].ToString();
        }

        [Fact]
        public void ExportToBom_LinksSheetColumnsAndImportsRows()
        {
            string sA = "PL-IMP-A" + Db.NextId(), sB = "PL-IMP-B" + Db.NextId(), sLink = "PL link " + Db.NextId();
            int iA = Db.Part(sA), iB = Db.Part(sB);
            int iBom = Db.Bom(Db.Part("PL-IMP-P" + Db.NextId()));
            using (var ui = new Ui { Answer = DialogResult.Yes })
            {
                // The form is not wrapped in a using block, because Import is expected to close
                // it, as the end of the test checks.
                var f = OpenExport(iBom);
                var tFields = Ui.Field<TreeList>(f, "xtlCustProperty");
                // The field tree already lists one node per FIELDS entry before any sheet is
                // loaded.
                Assert.Equal(FIELDS.Length, tFields.Nodes.Count);
                // Only the first row has a circuit reference, R1-R2; the second row's cell is
                // empty.
                LoadSheet(f, Sheet(FIELDS,
                    new[] { sA, "10", "0", "3", "EA", "0", "R1-R2", "first", "1.5" },
                    new[] { sB, "20", "0", "5", "EA", "0", "", "second", "2" }));
                // The Excel tree gets one node per sheet column.
                Assert.Equal(FIELDS.Length, Ui.Field<TreeList>(f, "xtlExcelClone").Nodes.Count);

                // Auto Link gives each field the sheet column of the same name.
                Ui.Field<Button>(f, "btnAutoLink").PerformClick();
                // PART_NO is column 1 and UNIT_WEIGHT column 9, matching their positions in
                // FIELDS.
                Assert.Equal("1", Link(tFields, "PART_NO"));
                Assert.Equal("9", Link(tFields, "UNIT_WEIGHT"));

                // Add Link saves the mapping under a name.
                var cboLinks = Ui.Field<ComboBox>(f, "cboLinksSaved");
                cboLinks.Text = sLink;
                Ui.Field<Button>(f, "btnAddLink").PerformClick();
                // Nine detail rows are expected, one per field, under a header row carrying the
                // typed name.
                Assert.Equal(FIELDS.Length, Db.Table("SELECT D.* FROM BOM_IMP_LINK_DTL D JOIN BOM_IMP_LINK_HDR H ON H.LINK_ID = D.LINK_ID WHERE H.LINK_NAME = @p0", sLink).Rows.Count);
                Assert.Contains(sLink, cboLinks.Items.Cast<object>().Select(o => o.ToString()));

                // Choosing the sheet again clears the links; picking the saved name brings them back.
                LoadSheet(f, Ui.Field<DataSet>(f, "oDsExcel").Tables[0].Copy());
                Assert.Equal("", Link(tFields, "BASE_QTY"));
                cboLinks.SelectedItem = sLink;
                // Selecting the saved name restores BASE_QTY's link to its fourth column.
                Assert.Equal("4", Link(tFields, "BASE_QTY"));

                // Remove Link deletes the saved mapping and clears the links.
                Ui.Field<Button>(f, "btnRemoveLink").PerformClick();
                // Assert.Equal compares boxed objects here, so COUNT(*) must come back as a long
                // for 0L to match.
                Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM BOM_IMP_LINK_HDR WHERE LINK_NAME = @p0", sLink));
                Assert.Equal("", Link(tFields, "PART_NO"));

                // Import adds the sheet's rows as items of the BOM and closes the screen.
                Ui.Field<Button>(f, "btnAutoLink").PerformClick();
                Ui.Field<Button>(f, "btnImport").PerformClick();
                Ui.Pump();
                Assert.Contains(ui.Seen, s => s.Contains("imported successfully"));
                Assert.True(f.bImportSucceeded);
                Assert.True(f.IsDisposed || !f.Visible);
                // The rows are ordered by ITEM_NO, 10 then 20, so the child ids run A then B and
                // the quantities run 3 then 5, as in the sheet.
                DataTable dt = Db.Table("SELECT CHILD_PART_ID, ITEM_NO, BASE_QTY, TEXT_ITEM1 FROM BOM_DTL WHERE BOM_ID = @p0 ORDER BY ITEM_NO", iBom);
                Assert.Equal(new[] { iA, iB }, dt.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["CHILD_PART_ID"])).ToArray());
                Assert.Equal(new[] { 3m, 5m }, dt.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["BASE_QTY"])).ToArray());
                // The test expects two circuit reference rows for this BOM, although only the
                // first sheet row had a value, R1-R2.
                Assert.Equal(2L, Db.Scalar("SELECT COUNT(*) FROM BOM_CIRCUIT_REF WHERE BOM_ID = @p0", iBom));
            }
        }

        [Fact]
        public void ExportToBom_ChecksSheetLinkNameAndParts()
        {
            string sTaken = "PL taken " + Db.NextId();
            // The next free LINK_ID is MAX + 1, or 1 on an empty table. The named link is written
            // straight into both tables so that Add Link meets a name that is already taken.
            int iLinkId = Convert.ToInt32(Db.Scalar("SELECT COALESCE(MAX(LINK_ID),0) + 1 FROM BOM_IMP_LINK_HDR"));
            Db.Exec("INSERT INTO BOM_IMP_LINK_HDR (LINK_ID, LINK_NAME) VALUES (@p0, @p1); INSERT INTO BOM_IMP_LINK_DTL (LINK_ID, WRENCH_FIELD, EXCEL_COLUMN, TYPE) VALUES (@p0, 'PART_NO', '1', 0)", iLinkId, sTaken);
            int iBom = Db.Bom(Db.Part("PL-CHK-P" + Db.NextId()));
            try
            {
                using (var ui = new Ui())
                using (var f = OpenExport(iBom))
                {
                    // No sheet chosen yet.
                    Ui.Field<Button>(f, "btnAutoLink").PerformClick();
                    // Auto Link before any sheet is loaded is refused with a message.
                    Assert.Contains(ui.Seen, s => s.Contains("Select a sheet"));

                    // This sheet has only two of the nine fields, so after Auto Link most fields
                    // stay unlinked, which the all-columns check below relies on.
                    LoadSheet(f, Sheet(new[] { "PART_NO", "BASE_QTY" }, new[] { "PL-NO-SUCH-PART", "1" }));
                    Ui.Field<Button>(f, "btnAutoLink").PerformClick();
                    var cboLinks = Ui.Field<ComboBox>(f, "cboLinksSaved");
                    Button btnAdd = Ui.Field<Button>(f, "btnAddLink");

                    // A link needs a name, a new name, and every field linked.
                    cboLinks.Text = "  ";
                    // A name made only of spaces counts as no name.
                    btnAdd.PerformClick();
                    Assert.Contains(ui.Seen, s => s.Contains("Enter a link name"));
                    cboLinks.Text = sTaken;
                    btnAdd.PerformClick();
                    Assert.Contains(ui.Seen, s => s.Contains("already exists"));
                    cboLinks.Text = "PL new " + Db.NextId();
                    btnAdd.PerformClick();
                    Assert.Contains(ui.Seen, s => s.Contains("Link all columns"));
                    // None of the three refusals wrote a header row under the last name tried.
                    Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM BOM_IMP_LINK_HDR WHERE LINK_NAME = @p0", cboLinks.Text));

                    // A row whose part does not exist, or a sheet without a part column, stops the import
                    // before any item is written.
                    Ui.Field<Button>(f, "btnImport").PerformClick();
                    // The import checks every PART_NO value against existing parts, and the
                    // message names the unknown part number.
                    Assert.Contains(ui.Seen, s => s.Contains("PL-NO-SUCH-PART does not exist"));
                    // The headers Part and Qty match no field name, so the reloaded sheet has no
                    // PART_NO column for the import to read.
                    LoadSheet(f, Sheet(new[] { "Part", "Qty" }, new[] { "PL-NO-SUCH-PART", "1" }));
                    Ui.Field<Button>(f, "btnImport").PerformClick();
                    Assert.Contains(ui.Seen, s => s.Contains("no PART_NO column"));
                    Assert.False(f.bImportSucceeded);
                    // Neither refused import wrote any BOM item.
                    Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM BOM_DTL WHERE BOM_ID = @p0", iBom));
                }
            }
            finally { Db.Exec("DELETE FROM BOM_IMP_LINK_DTL WHERE LINK_ID = @p0; DELETE FROM BOM_IMP_LINK_HDR WHERE LINK_ID = @p0", iLinkId); }
        }

        #endregion

        [Fact]
        public void DesignerScreens_OpenWithCaptionsAndLayoutFromResources()
        {
            // Both screens are built through parameterless constructors, then shown and pumped so
            // their layout has run before the checks.
            using (var fMap = new frmGenerateBomMapping())
            using (var fTrans = new frmBOMTransmittal())
            {
                fMap.Show();
                fTrans.Show();
                Ui.Pump();
                Assert.Equal("Generate BOM Mapping", fMap.Text);
                TreeList tMap = Ui.Field<TreeList>(fMap, "xtlGenerateBOM");
                Assert.Equal(DockStyle.Fill, tMap.Dock);
                // Exactly seven columns are visible and carry a caption that is not blank.
                Assert.Equal(7, tMap.Columns.Count(c => c.Visible && c.Caption.Trim().Length > 0));

                Assert.Equal("BOM Transmittal", fTrans.Text);
                // Separators carry no text, so only the other tool strip items must have some.
                Assert.True(Ui.Field<ToolStrip>(fTrans, "tsTrans").Items.Cast<ToolStripItem>().Where(i => !(i is ToolStripSeparator)).All(i => i.Text.Length > 0));
                GroupBox g = Ui.Field<GroupBox>(fTrans, "groupBox1");
                // The group box ends at or above the top of the BOM list, so the two do not
                // overlap vertically.
                Assert.True(g.Bottom <= Ui.Field<TreeList>(fTrans, "xtlBOMList").Top);
            }
        }
    }
}
