/*
 * Drives the BOM search form (frmBOMDisplay), the BOM explorer and their dialogs in xUnit tests,
 * against rows seeded through Db. A test fills the criteria grid by writing into the DataTable
 * behind grdBOM. It presses toolbar items found by field name through Ui.Field, and reads the hits
 * from the data source of grdSR. Any dialog that a form opens goes to the callback assigned to
 * ui.OnDialog, which returns true when it answered that form and false to leave it alone. Tests
 * that add a CUSTOM_OBJ_TYPE_CLASS_LINK row delete it in a finally block, so later tests do not
 * see that usage link.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace BOM.Tests.Search
{
    /// <summary>
    /// Each fact puts Db.NextId into its part numbers and names, so its criteria target the rows it
    /// seeded rather than rows left by other tests.
    /// </summary>
    public class SearchTests
    {
        /// <summary>Writes a criterion into its row of the criteria grid, as its cell editor posts it.</summary>
        internal static void Criterion(frmBOMDisplay f, string sField, string sValue)
        {
            // The cast assumes the criteria grid is bound to a DataView. Each criterion is one row
            // keyed by FIELD, with the entered text in VALUE.
            DataView dv = (DataView)Ui.Field<GridControl>(f, "grdBOM").DataSource;
            // The value goes straight into the row and bypasses the grid editor; writing "" clears
            // a criterion. sField is pasted into the filter expression, and [0] throws when no row
            // has that FIELD.
            dv.Table.Select("FIELD = '" + sField + "'")[0]["VALUE"] = sValue;
        }

        /// <summary>
        /// Each action in this class is followed by Ui.Pump before the caller inspects the form.
        /// </summary>
        internal static void Click(Form f, string sButton)
        {
            Ui.Field<ToolStripItem>(f, sButton).PerformClick();
            Ui.Pump();
        }

        internal static DataTable Results(frmBOMDisplay f)
        {
            object o = Ui.Field<GridControl>(f, "grdSR").DataSource;
            // The result grid may be bound to a DataTable or to a DataView; for a view this
            // returns the underlying table, so rows the view filters out are still counted. It
            // returns null when neither type is bound.
            return o as DataTable ?? (o as DataView)?.Table;
        }

        /// <summary>Builds the search as the explorer's ShowSearchBOM does, shown without waiting.</summary>
        internal static frmBOMDisplay Open()
        {
            Shared.Tools oTools = Db.Tools();
            // Db.Tools is passed by ref because the constructor takes it by ref.
            var f = new frmBOMDisplay(ref oTools, WBizLogics.CEnum.BOMCategory.BOM_LIST, false);
            f.bEnableSelection = true;
            // Show, not ShowDialog, so the test keeps control and drives the open form itself.
            f.Show();
            Ui.Pump();
            return f;
        }

        /// <summary>Searches one part number and focuses the first result.</summary>
        internal static void Find(frmBOMDisplay f, string sPartNo)
        {
            Criterion(f, "PART_NO", sPartNo);
            Click(f, "tsbtnSearch");
            // Row handle 0 is focused without checking that the search returned anything.
            Ui.Field<GridView>(f, "gridViewSR").FocusedRowHandle = 0;
        }

        [Fact]
        public void SearchFromTheExplorerOpensTheChosenBom()
        {
            // The parent gets exactly one child BOM, so a search on its unique part number should
            // return one row.
            string sParent = "SRCH-" + Db.NextId();
            int iParent = Db.Part(sParent);
            Db.Bom(iParent, Db.Part("S-BOLT-" + Db.NextId()));
            using (var ui = new Ui())
            {
                int iFound = -1;
                // The search form opens modally from the explorer, so the whole search runs inside
                // this handler. The hit count is kept in iFound because it can only be asserted
                // after the dialog is gone.
                ui.OnDialog = f =>
                {
                    var d = f as frmBOMDisplay;
                    if (d == null) return false;
                    Criterion(d, "PART_NO", sParent);
                    Click(d, "tsbtnSearch");
                    iFound = Results(d).Rows.Count;
                    Click(d, "tsbtnSelect");
                    return true;
                };
                frmBOMExplorer oExplorer = Explorer.StartTests.Open(null);
                // PerformButtonClick runs the split button's main action rather than opening its
                // drop-down.
                Ui.Field<ToolStripSplitButton>(oExplorer, "tsbOpen").PerformButtonClick();
                Ui.Pump();
                // Assert.True with a message is used so that a failure also shows the joined
                // ui.Seen.
                Assert.True(1 == iFound, string.Join("|", ui.Seen));
                Assert.Equal(sParent, Ui.Field<TextBox>(oExplorer, "txtParentPartNo").Text);
                // Checked after the dialog closed: the explorer must be usable again once the
                // modal search is answered.
                Assert.True(oExplorer.Enabled, "the explorer stayed disabled after the search");
                oExplorer.Close();
            }
        }

        /// <summary>Presses the button of the in-place editor of the grid's focused cell.</summary>
        internal static void PressCellButton(GridControl grd)
        {
            // First() throws when the grid control has no DataGridView child.
            DataGridView g = grd.Controls.OfType<DataGridView>().First();
            // OnKeyDown is protected, so it is called through reflection; F2 opens the in-place
            // editor of the focused cell, and ActiveEditor relies on that.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(g, new object[] { new KeyEventArgs(Keys.F2) });
            Ui.Pump();
            // The first Button inside the active editor is clicked through the protected OnClick,
            // which raises its Click event; this throws if F2 opened no editor.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(((GridView)grd.MainView).ActiveEditor.Controls.OfType<Button>().First(), new object[] { EventArgs.Empty });
            Ui.Pump();
        }

        /// <summary>Presses the button of a criterion's value (its picker) in the criteria grid.</summary>
        internal static void PressCriterion(frmBOMDisplay f, string sField)
        {
            GridControl grdBOM = Ui.Field<GridControl>(f, "grdBOM");
            GridView v = (GridView)grdBOM.MainView;
            // Focuses the first row whose FIELD matches, scanning handles 0 to RowCount-1; First
            // throws InvalidOperationException when none matches.
            v.FocusedRowHandle = Enumerable.Range(0, v.RowCount).First(i => v.GetDataRow(i)["FIELD"].ToString() == sField);
            // The VALUE column must be focused so that the pressed cell button belongs to the
            // value's editor, not to the field name.
            v.FocusedColumn = v.Columns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().First(c => c.FieldName == "VALUE");
            PressCellButton(grdBOM);
        }

        /// <summary>Answers the usage picker with its second usage (ENGINEERING); false for any other form.</summary>
        private static bool PickEngineering(Form d)
        {
            var u = d as frmBOMUsageSelection;
            if (u == null) return false;
            var tree = Ui.Field<DevExpress.XtraTreeList.TreeList>(u, "xtlBOMUsage");
            // Nodes[1] is the second root node of the usage tree, which these tests expect to be
            // ENGINEERING.
            tree.FocusedNode = tree.Nodes[1];
            Ui.Field<Button>(u, "btnSelect").PerformClick();
            return true;
        }

        /// <summary>A text property of usage 2 (ENGINEERING) kept, as the import keeps a BOM's values, in the column sField of
        /// CUSTOM_PRODUCT_STRUCTURE_CHAR_DETAILS; returns its CHAR_ID, and its link in riLink.</summary>
        private static int UsageProperty(string sName, string sField, int iLovType, out int riLink)
        {
            // Fresh ids for the characteristic, its class and the link, so repeated runs never
            // reuse a key.
            int iChar = Db.NextId(), iClass = Db.NextId();
            riLink = Db.NextId();
            // sField is pasted into the DDL, and IF NOT EXISTS makes a second call with the same
            // column name a no-op. Callers pass fixed names.
            Db.Exec("ALTER TABLE CUSTOM_PRODUCT_STRUCTURE_CHAR_DETAILS ADD COLUMN IF NOT EXISTS " + sField + " varchar(100)");
            // DATA_TYPE is fixed at 1; LOV_TYPE comes from the caller, which passes 1 for the
            // Colour list and 0 for the typed project value.
            Db.Exec("INSERT INTO CUSTOM_CHAR_MSTR (CHAR_ID, CHAR_NAME, FIELD_NAME, DATA_TYPE, LOV_TYPE) VALUES (@p0, @p1, @p2, 1, @p3)", iChar, sName + iChar, sField, iLovType);
            Db.Exec("INSERT INTO CUSTOM_CLASS_CHAR_MSTR (CLASS_ID, CHAR_ID) VALUES (@p0, @p1)", iClass, iChar);
            // The link row ties the new class to usage 2. Its id goes back through riLink so the
            // caller can delete it in finally.
            Db.Exec("INSERT INTO CUSTOM_OBJ_TYPE_CLASS_LINK (O_C_LINK_ID, OBJ_TYPE, OBJ_TYPE_ID, CLASS_ID) VALUES (@p0, 35, 2, @p1)", riLink, iClass);
            return iChar;
        }

        /// <summary>
        /// The usage, group and by-user buttons of the criteria grid open their lists and write the choice into their rows; the usage
        /// brings its custom properties, whose list values are picked in frmSearchLOV.
        /// </summary>
        [Fact]
        public void CriteriaPickersWriteTheChosenValueIntoTheirRows()
        {
            int iChar = Db.NextId(), iClass = Db.NextId(), iLink = Db.NextId(), iLov = Db.NextId();
            Db.Exec("INSERT INTO CUSTOM_CHAR_MSTR (CHAR_ID, CHAR_NAME, DATA_TYPE, LOV_TYPE) VALUES (@p0, @p1, 1, 1)", iChar, "Colour" + iChar);
            Db.Exec("INSERT INTO CUSTOM_CLASS_CHAR_MSTR (CLASS_ID, CHAR_ID) VALUES (@p0, @p1)", iClass, iChar);
            // Two list values, Red and Blue, for the same characteristic and class; the second id
            // is @p0 + 1.
            Db.Exec("INSERT INTO CUSTOM_LOV_MSTR (LOV_ID, CHAR_ID, CLASS_ID, LOV_VALUE) VALUES (@p0, @p1, @p2, 'Red'), (@p0 + 1, @p1, @p2, 'Blue')", iLov, iChar, iClass);
            // the custom properties of usage 2 (ENGINEERING), the usage the picker chooses below
            Db.Exec("INSERT INTO CUSTOM_OBJ_TYPE_CLASS_LINK (O_C_LINK_ID, OBJ_TYPE, OBJ_TYPE_ID, CLASS_ID) VALUES (@p0, 35, 2, @p1)", iLink, iClass);
            try
            {
                using (var ui = new Ui())
                {
                    // One handler answers every dialog. The usage picker is handled first and
                    // returns at once. The LOV form gets all rows selected, so both values are
                    // chosen, and the pick-list form gets its last row. Then a button captioned OK
                    // is clicked, found anywhere in the form's control tree; forms without one are
                    // left unanswered.
                    ui.OnDialog = d =>
                    {
                        if (PickEngineering(d)) return true;
                        if (d is CustomProperties.frmSearchLOV)
                        {
                            DataGridView grdLov = Ui.Field<DataGridView>(d, "grdLov");
                            foreach (DataGridViewRow r in grdLov.Rows) r.Selected = true;
                        }
                        if (d is Utilities.frmHelpGridPick)
                        {
                            DataGridView grdPick = d.Controls.OfType<DataGridView>().First();
                            grdPick.ClearSelection();
                            // The assertions expect this last row to be SPARES for the group and,
                            // for CREATED_BY, the enabled login that sorts last.
                            grdPick.Rows[grdPick.Rows.Count - 1].Selected = true;
                        }
                        Button ok = Buttons(d).FirstOrDefault(b => b.Text == "OK");
                        if (ok == null) return false;
                        ok.PerformClick();
                        return true;
                    };
                    frmBOMDisplay f = Open();
                    // BOM_USAGE is pressed first: choosing the usage loads its custom properties
                    // into grdCP, which the next steps edit.
                    foreach (string sField in new[] { "BOM_USAGE", "BOM_GROUP", "CREATED_BY" }) PressCriterion(f, sField);
                    GridControl grdCP = Ui.Field<GridControl>(f, "grdCP");
                    GridView vCP = (GridView)grdCP.MainView;
                    // Relies on row 0 of grdCP being the Colour characteristic linked above.
                    vCP.FocusedRowHandle = 0;
                    vCP.FocusedColumn = vCP.Columns["CHAR_VALUE"];
                    PressCellButton(grdCP);
                    DataTable dt = ((DataView)Ui.Field<GridControl>(f, "grdBOM").DataSource).Table;
                    // The expected user is computed from USER_MSTR rather than fixed, and trimmed
                    // before it is compared with the criterion row.
                    string sLastUser = Db.Scalar("SELECT LOGIN_NAME FROM USER_MSTR WHERE USERDISABLED <> 1 ORDER BY LOGIN_NAME DESC LIMIT 1").ToString().Trim();
                    Func<string, string> value = sField => dt.Select("FIELD = '" + sField + "'")[0]["VALUE"].ToString();
                    // Read before f.Close, while the grid and its row are still in place.
                    string sLov = vCP.GetDataRow(0)["CHAR_VALUE"].ToString();
                    f.Close();
                    Assert.Equal(new[] { "ENGINEERING", "SPARES", sLastUser }, new[] { value("BOM_USAGE"), value("BOM_GROUP"), value("CREATED_BY") });
                    Assert.Equal(new[] { "Blue", "Red" }, sLov.Split(new[] { "||" }, StringSplitOptions.None).OrderBy(x => x));   // "any of them" joins with ||
                }
            }
            finally { Db.Exec("DELETE FROM CUSTOM_OBJ_TYPE_CLASS_LINK WHERE O_C_LINK_ID = @p0", iLink); }
        }

        /// <summary>
        /// Category, custom property, completed by/on: each narrows the part's BOMs to those that match, also with another criterion;
        /// the result and its export show the completed, released, genealogy and ERP status columns.
        /// </summary>
        [Fact]
        public void EachCriterionFindsExactlyTheMatchingBoms()
        {
            // The export path is unique per run, so a file from an earlier run cannot satisfy the
            // assertions.
            string sPrefix = "CRIT" + Db.NextId() + "-", sFile = Path.Combine(Path.GetTempPath(), "search-" + Db.NextId() + ".xls");
            Db.Bom(Db.Part(sPrefix + "PUMP-100"), Db.Part("CR-" + Db.NextId()));
            int iPump2 = Db.Bom(Db.Part(sPrefix + "PUMP-200"), Db.Part("CR-" + Db.NextId()));
            int iValve = Db.Bom(Db.Part(sPrefix + "VALVE-300"), Db.Part("CR-" + Db.NextId()));
            // PUMP-200 gets usage 2, an approval and a status; PUMP-100 keeps the defaults from
            // Db.Bom. The asserts below show which category and status texts these ids answer to.
            Db.Exec("UPDATE BOM_HDR SET BOM_USAGE_ID = 2, BOM_GROUP_ID = 2, BOM_STATUS = 1, APPROVED_BY = 'ENGUSER', APPROVED_ON = '2002-05-10 09:00' WHERE BOM_ID = @p0", iPump2);
            Db.Exec("UPDATE BOM_HDR SET BOM_USAGE_ID = 3, BOM_CATEGORY_ID = 1, BOM_STATUS = 2, APPROVED_BY = 'ADMIN', APPROVED_ON = '2003-01-10', RELEASED_BY = 'ADMIN', RELEASED_ON = '2003-02-10' WHERE BOM_ID = @p0", iValve);
            // Copies the valve's approval and release fields into a revision row; the RELEASED_BY
            // and RELEASED_ON read back from the result below match these values.
            Db.Exec("INSERT INTO BOM_HDR_REV (BOM_ID, PARENT_PART_ID, INT_REV_NO, APPROVED_BY, APPROVED_ON, RELEASED_BY, RELEASED_ON) SELECT BOM_ID, PARENT_PART_ID, INT_REV_NO, APPROVED_BY, APPROVED_ON, RELEASED_BY, RELEASED_ON FROM BOM_HDR WHERE BOM_ID = @p0", iValve);
            // a list property of usage 2 (ENGINEERING); PUMP-200 is Blue, as the import writes a BOM's values
            int iLink, iChar = UsageProperty("Colour", "C_COLOUR", 1, out iLink);
            Db.Exec("INSERT INTO CUSTOM_PRODUCT_STRUCTURE_CHAR_DETAILS (OBJECT_TYPE, OBJECT_ID, OBJECT_REV_NO, C_COLOUR) VALUES (7, @p0, 0, 'Blue')", iPump2);
            try
            {
                using (var ui = new Ui())
                {
                    // || stops at the first handler that answers: the usage picker, otherwise the
                    // save dialog answered with sFile through Ui.SaveAs.
                    ui.OnDialog = d => PickEngineering(d) || Ui.SaveAs(d, sFile);
                    frmBOMDisplay f = Open();
                    // Sets one criterion, or none when sField is null, searches, and returns the
                    // hit part numbers with the prefix cut off, joined by commas. Criteria stay
                    // set between calls, so each assert narrows on top of the earlier ones.
                    Func<string, string, string> found = (sField, sValue) =>
                    {
                        if (sField != null) Criterion(f, sField, sValue);
                        Click(f, "tsbtnSearch");
                        return string.Join(",", Results(f).Rows.Cast<DataRow>().Select(r => r["PART_NO"].ToString().Substring(sPrefix.Length)));
                    };
                    // The bare prefix matches all three seeded parts, as the first results show.
                    Criterion(f, "PART_NO", sPrefix);
                    Assert.Equal("VALVE-300", found("BOM_CATEGORY", "Material BOM"));
                    Assert.Equal("PUMP-100,PUMP-200", found("BOM_CATEGORY", "Standard BOM"));
                    Assert.Equal("PUMP-200", found("APPROVED_BY", "ENGUSER"));
                    // Still filtered on APPROVED_BY = ENGUSER, so the Material BOM valve, approved
                    // by ADMIN, drops out and nothing is left.
                    Assert.Equal("", found("BOM_CATEGORY", "Material BOM"));
                    Criterion(f, "BOM_CATEGORY", "");
                    Criterion(f, "APPROVED_BY", "");
                    Criterion(f, "APPROVED_FROM", new DateTime(2002, 5, 10).ToString());
                    // The from bound is PUMP-200's approval day at midnight and the to bound is
                    // the valve's approval day. Both BOMs fall inside, and PUMP-100, never
                    // approved, drops out.
                    Assert.Equal("PUMP-200,VALVE-300", found("APPROVED_TO", new DateTime(2003, 1, 10).ToString()));
                    Assert.Equal("VALVE-300", found("BOM_STATUS", "Released"));
                    Assert.Equal(new object[] { "ADMIN", new DateTime(2003, 2, 10) }, new[] { Results(f).Rows[0]["RELEASED_BY"], Results(f).Rows[0]["RELEASED_ON"] });
                    // Clears status and the date range, so below only PART_NO and the usage with
                    // its properties narrow the search.
                    Criterion(f, "BOM_STATUS", "");
                    Criterion(f, "APPROVED_FROM", "");
                    Criterion(f, "APPROVED_TO", "");
                    // the usage picker brings the usage's properties into grdCP; "||" between list values is any of them
                    PressCriterion(f, "BOM_USAGE");
                    DataRow oColour = ((DataView)Ui.Field<GridControl>(f, "grdCP").DataSource).Table.Select("CHAR_ID = " + iChar)[0];
                    // Only PUMP-200 holds a Colour value, Blue, so Red alone matches nothing.
                    oColour["CHAR_VALUE"] = "Red";
                    Assert.Equal("", found(null, null));
                    oColour["CHAR_VALUE"] = "Red||Blue";
                    // With Red||Blue, PUMP-200 matches on Blue; the usage criterion set by the
                    // picker also limits the hits to usage 2 BOMs.
                    Assert.Equal("PUMP-200", found(null, null));
                    DataRow oRow = Results(f).Rows[0];
                    Assert.Equal(new object[] { "ENGUSER", new DateTime(2002, 5, 10, 9, 0, 0), @"PARTS\GENERAL", "Not Transferred" },
                                 new[] { oRow["APPROVED_BY"], oRow["APPROVED_ON"], oRow["GENEALOGY_STRING"], oRow["BOM_ERP_STATUS_DESCRIPTION"] });
                    // The export's save dialog is answered through Ui.SaveAs with sFile. The file
                    // is then searched for the cell texts between > and <.
                    Ui.Field<ToolStripMenuItem>(f, "cmnsexportToExce").PerformClick();
                    Ui.Pump();
                    f.Close();
                    string sExport = File.ReadAllText(sFile);
                    Assert.True(sExport.Contains(">ENGUSER<") && sExport.Contains(@">PARTS\GENERAL<") && sExport.Contains(">Not Transferred<"), sExport);
                }
            }
            finally { Db.Exec("DELETE FROM CUSTOM_OBJ_TYPE_CLASS_LINK WHERE O_C_LINK_ID = @p0", iLink); }
        }

        /// <summary>
        /// A BOM's custom property typed on its properties screen and saved there is shown again on reopening and found by the search; the
        /// screen shows a value written as the import writes it. One link of the usage serves the screen and the search's usage picker.
        /// </summary>
        [Fact]
        public void CustomPropertySavedOnThePropertiesScreenIsShownAgainAndFound()
        {
            string sPrefix = "CPRJ" + Db.NextId() + "-";
            int iTyped = Db.Bom(Db.Part(sPrefix + "A"), Db.Part("CR-" + Db.NextId())), iImported = Db.Bom(Db.Part(sPrefix + "B"), Db.Part("CR-" + Db.NextId()));
            Db.Exec("UPDATE BOM_HDR SET BOM_USAGE_ID = 2 WHERE BOM_ID IN (@p0, @p1)", iTyped, iImported);
            int iLink, iChar = UsageProperty("VB Project", "C_VBPROJ", 0, out iLink);
            // B gets its value written directly into the details row, so only A depends on the
            // properties screen saving it.
            Db.Exec("INSERT INTO CUSTOM_PRODUCT_STRUCTURE_CHAR_DETAILS (OBJECT_TYPE, OBJECT_ID, OBJECT_REV_NO, C_VBPROJ) VALUES (7, @p0, 0, 'PRJ-IMPORTED')", iImported);
            // the properties screen as the explorer builds it, on its custom properties tab: the value shown, then the one typed and saved
            Func<int, string, string> screen = (iBom, sTyped) =>
            {
                Shared.Tools t = Db.Tools();
                // BOM_ID and the category are set before Show.
                var p = new frmBOMPropertyValues(ref t) { BOM_ID = iBom, BOMCategory = WBizLogics.CEnum.BOMCategory.CATEGORY_PROCESS, Text = "BOM" };
                p.Show();
                Ui.Field<TabControl>(p, "tcBOM").SelectedTab = Ui.Field<TabPage>(p, "tpBOMCustomProperties");
                var c = Ui.Field<TabPage>(p, "tpBOMCustomProperties").Controls.OfType<CustomProperties.frmCUstomCharValues>().First();
                // Throws unless the custom-property table holds a row for the characteristic
                // created above.
                DataRow r = c.Datasourse.Tables[0].Select("CHAR_ID = " + iChar)[0];
                string sShown = r["CHAR_VALUE"].ToString();
                // The value shown is captured before typing, so a call returns what was stored
                // before this call saved anything.
                if (sTyped != null) { r["CHAR_VALUE"] = sTyped; Buttons(c).First(b => b.Text == "Save").PerformClick(); }
                p.Close();
                return sShown;
            };
            try
            {
                using (var ui = new Ui())
                {
                    ui.OnDialog = PickEngineering;
                    // Nothing is stored for A yet, so it shows ""; this call then types and saves
                    // PRJ-4711.
                    Assert.Equal("", screen(iTyped, "PRJ-4711"));
                    // Reopening shows A's saved value and B's value as the import wrote it.
                    Assert.Equal(new[] { "PRJ-4711", "PRJ-IMPORTED" }, new[] { screen(iTyped, null), screen(iImported, null) });
                    frmBOMDisplay f = Open();
                    Criterion(f, "PART_NO", sPrefix);
                    PressCriterion(f, "BOM_USAGE");
                    ((DataView)Ui.Field<GridControl>(f, "grdCP").DataSource).Table.Select("CHAR_ID = " + iChar)[0]["CHAR_VALUE"] = "PRJ-4711";
                    Click(f, "tsbtnSearch");
                    string sFound = string.Join(",", Results(f).Rows.Cast<DataRow>().Select(r => r["PART_NO"].ToString()));
                    f.Close();
                    Assert.True(sFound == sPrefix + "A", sFound + " | " + string.Join(" | ", ui.Seen));
                }
            }
            finally { Db.Exec("DELETE FROM CUSTOM_OBJ_TYPE_CLASS_LINK WHERE O_C_LINK_ID = @p0", iLink); }
        }

        private static System.Collections.Generic.IEnumerable<Button> Buttons(Control c)
        {
            // Depth-first over the whole control tree: the direct Buttons of c come first, then
            // every button found by recursing into each child control.
            return c.Controls.OfType<Button>().Concat(c.Controls.Cast<Control>().SelectMany(Buttons));
        }

        [Fact]
        public void UsagePickerSelectsByButtonAndDoubleClickAndExitKeepsTheChoice()
        {
            using (var ui = new Ui())
            {
                frmBOMExplorer oExplorer = Explorer.StartTests.Open(null);
                TextBox txtUsage = Ui.Field<TextBox>(oExplorer, "txtBOMUSage");
                // The order matters: exit runs last and expects COSTING, which the double-click
                // run left in the text box.
                foreach (string sWay in new[] { "button", "double-click", "exit" })
                {
                    // The handler is replaced for each pass; each lambda captures its own sWay.
                    ui.OnDialog = f =>
                    {
                        var u = f as frmBOMUsageSelection;
                        if (u == null) return false;
                        var tree = Ui.Field<DevExpress.XtraTreeList.TreeList>(u, "xtlBOMUsage");
                        if (sWay == "button") { tree.FocusedNode = tree.Nodes[1]; Ui.Field<Button>(u, "btnSelect").PerformClick(); }
                        else if (sWay == "double-click")
                        {
                            // Nodes[2] is expected to be COSTING and Nodes[1] ENGINEERING, as the
                            // assertions below check.
                            tree.FocusedNode = tree.Nodes[2];
                            // OnMouseDoubleClick is protected, so it is raised through reflection
                            // with a left-button double click at (5, 5).
                            typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0) });
                        }
                        else { tree.FocusedNode = tree.Nodes[0]; Ui.Field<Button>(u, "btnExit").PerformClick(); }
                        return true;
                    };
                    Ui.Field<Button>(oExplorer, "btnBomUsage").PerformClick();
                    Ui.Pump();
                    Assert.True(oExplorer.Enabled, sWay + ": the explorer stayed disabled");
                    if (sWay == "button") Assert.Equal("ENGINEERING", txtUsage.Text);
                    else Assert.Equal("COSTING", txtUsage.Text);
                }
                oExplorer.Close();
            }
        }

        [Fact]
        public void GenerateFromTheChosenItemsMapsTheNewBomInTheExplorer()
        {
            // TOP holds MID, MID holds the configurable CFG whose standard BOM has two items.
            string sTop = "GTOP-" + Db.NextId(), sNew = "GNEW-" + Db.NextId();
            int iTop = Db.Part(sTop), iMid = Db.Part("GMID-" + Db.NextId()), iCfg = Db.Part("GCFG-" + Db.NextId()), iNew = Db.Part(sNew);
            Db.Exec("UPDATE PART_MASTER SET IS_ASSEMBLY = 1 WHERE PART_ID IN (@p0, @p1, @p2, @p3)", iTop, iMid, iCfg, iNew);
            Db.Exec("UPDATE PART_MASTER SET IS_CONFIGURABLE = 1 WHERE PART_ID = @p0", iCfg);
            int iStd = Db.Bom(iCfg, Db.Part("GX-" + Db.NextId()), Db.Part("GY-" + Db.NextId()));
            int iMidBom = Db.Bom(iMid, iCfg);
            int iTopBom = Db.Bom(iTop, iMid);
            Db.Exec("UPDATE BOM_HDR SET BOM_CATEGORY_ID = 1 WHERE BOM_ID IN (@p0, @p1, @p2)", iStd, iMidBom, iTopBom);
            // CHILD_BOM_ID links each detail line to the child's BOM, so TOP expands to MID and
            // MID to CFG.
            Db.Exec("UPDATE BOM_DTL SET CHILD_BOM_ID = @p0 WHERE BOM_ID = @p1", iMidBom, iTopBom);
            Db.Exec("UPDATE BOM_DTL SET CHILD_BOM_ID = @p0 WHERE BOM_ID = @p1", iStd, iMidBom);
            using (var ui = new Ui())
            {
                string sError = null;
                ui.OnDialog = f =>
                {
                    if (f is frmGenarateBOMSelection)
                    {
                        // BeginInvoke queues the generate click to run after this handler returns
                        // true. An exception is kept in sError instead of escaping on the UI
                        // thread, and the form is closed if the click left it open.
                        f.BeginInvoke((Action)(() =>
                        {
                            try { Ui.Field<Button>(f, "btnGenerateBOM").PerformClick(); }
                            catch (Exception ex) { sError = ex.ToString(); }
                            finally { if (f.Visible) f.Close(); }
                        }));
                        return true;
                    }
                    // The new-BOM form is matched by type name; it gets the new part number,
                    // looked up with the browse button, then confirmed.
                    if (f.GetType().Name != "frmNewBOM") return false;
                    Ui.Field<TextBox>(f, "txtPartNo").Text = sNew;
                    Ui.Field<Button>(f, "btnBrowsePart").PerformClick();
                    Ui.Field<Button>(f, "btnOK").PerformClick();
                    return true;
                };
                frmBOMExplorer oExplorer = Explorer.StartTests.Open(sTop);
                // The explorer is switched to edit mode before items are mapped.
                Ui.Field<ToolStripButton>(oExplorer, "tsbEdit").PerformClick();
                Ui.Pump();
                var tree = Ui.Field<DevExpress.XtraTreeList.TreeList>(oExplorer, "xtlBOM");
                // Nodes[0] is TOP and its first child is MID; MID is expanded so that CFG exists
                // as its first child node.
                var oMid = tree.Nodes[0].Nodes[0];
                oMid.Expanded = true;
                Ui.Pump();
                tree.FocusedNode = tree.Nodes[0].Nodes[0].Nodes[0];
                Ui.Pump();
                Ui.Field<ToolStripMenuItem>(oExplorer, "tsmMapItems").PerformClick();
                Ui.Pump();
                Assert.True(sError == null, sError);
                // N counts the detail lines of each BOM of the new part. Exactly one BOM with
                // CFG's two items is expected.
                DataTable dt = Db.Table("SELECT BH.BOM_ID, BH.BOM_CATEGORY_ID, (SELECT COUNT(*) FROM BOM_DTL D WHERE D.BOM_ID = BH.BOM_ID) N FROM BOM_HDR BH WHERE BH.PARENT_PART_ID = @p0", iNew);
                Assert.True(dt.Rows.Count == 1 && Convert.ToInt32(dt.Rows[0]["N"]) == 2, dt.Rows.Count + " | " + string.Join("|", ui.Seen));
                // MID's BOM must now hold one live line for the new part.
                Assert.Equal(1, Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM BOM_DTL WHERE BOM_ID = @p0 AND CHILD_PART_ID = @p1 AND IS_DELETED = 0", iMidBom, iNew)));
                oExplorer.Close();
            }
        }

        [Fact]
        public void SearchWithoutCriteriaListsBomsUpToTheLimitAndCancelReturnsNone()
        {
            // Two BOMs are seeded so that a limit of 2 can be reached even on an empty database.
            Db.Bom(Db.Part("NOCRIT-" + Db.NextId()), Db.Part("NC-" + Db.NextId()));
            Db.Bom(Db.Part("NOCRIT-" + Db.NextId()), Db.Part("NC-" + Db.NextId()));
            using (var ui = new Ui())
            {
                frmBOMDisplay f = Open();
                Criterion(f, "PART_NO", "NOCRIT-");
                // PART_NO is set first, so the check below shows that Clear resets a filled
                // criterion.
                Click(f, "tsbtnClear");
                DataView dv = (DataView)Ui.Field<GridControl>(f, "grdBOM").DataSource;
                // After Clear, every VALUE is empty except the SHOW_ALL_PLANTS_DATA row, which
                // Clear may leave set.
                Assert.True(dv.Table.Rows.Cast<DataRow>().All(r => r["VALUE"].ToString() == "" || r["FIELD"].ToString() == "SHOW_ALL_PLANTS_DATA"));
                Ui.Field<NumericUpDown>(f, "nudMaxRecords").Value = 2;
                Click(f, "tsbtnSearch");
                Assert.Equal(2, Results(f).Rows.Count);
                // The message label reports the number of rows listed.
                Assert.Equal("2 Bom(s)", Ui.Field<Label>(f, "lblMessage").Text);
                Click(f, "tsbtnCancel");
                Assert.True(f.IsDisposed || !f.Visible);
                // Cancel must also leave no tables in the form's coDs.
                Assert.Empty(f.coDs.Tables.Cast<DataTable>());
            }
        }

        [Fact]
        public void DateRangesBoundTheSearch()
        {
            string sPart = "DATE-" + Db.NextId();
            int iBom = Db.Bom(Db.Part(sPart), Db.Part("D-" + Db.NextId()));
            // A time of day is set, so the day-only bounds below must still include it.
            Db.Exec("UPDATE BOM_HDR SET CREATED_ON = '2001-03-15 10:30' WHERE BOM_ID = @p0", iBom);
            using (var ui = new Ui())
            {
                frmBOMDisplay f = Open();
                Criterion(f, "PART_NO", sPart);
                Criterion(f, "CREATED_FROM", new DateTime(2001, 3, 15).ToString());
                // From and to are both that day at midnight, and the BOM is still found, so the to
                // bound covers the whole day.
                Criterion(f, "CREATED_TO", new DateTime(2001, 3, 15).ToString());
                Click(f, "tsbtnSearch");
                Assert.Equal(1, Results(f).Rows.Count);
                // With from moved to the next day and no upper bound, the BOM falls outside the
                // range.
                Criterion(f, "CREATED_FROM", new DateTime(2001, 3, 16).ToString());
                Criterion(f, "CREATED_TO", "");
                Click(f, "tsbtnSearch");
                Assert.Equal(0, Results(f).Rows.Count);
                f.Close();
            }
        }

        [Fact]
        public void SavedSearchIsReopenedFromTheList()
        {
            string sName = "saved search " + Db.NextId(), sPart = "SAVED-" + Db.NextId();
            using (var ui = new Ui())
            {
                // The save dialog is found by type name; its controls are looked up recursively
                // with Controls.Find.
                ui.OnDialog = d =>
                {
                    if (d.GetType().Name != "frmSaveSearch") return false;
                    d.Controls.Find("txtName", true)[0].Text = sName;
                    ((Button)d.Controls.Find("btnOK", true)[0]).PerformClick();
                    return true;
                };
                frmBOMDisplay f = Open();
                Criterion(f, "PART_NO", sPart);
                Criterion(f, "BOM_STATUS", "WORK-IN-PROGRESS");
                Click(f, "tsbtnSaveSearch");
                Click(f, "tsbtnClear");
                ToolStripComboBox cbo = Ui.Field<ToolStripComboBox>(f, "cboSearches");
                // The saved search is picked by its list text starting with the name and a space.
                // FindIndex gives -1 when it is missing, which selects nothing.
                cbo.SelectedIndex = cbo.Items.Cast<object>().ToList().FindIndex(x => x.ToString().StartsWith(sName + " "));
                Ui.Pump();
                DataTable dt = ((DataView)Ui.Field<GridControl>(f, "grdBOM").DataSource).Table;
                // Selecting the saved search reloads both criteria after Clear emptied them.
                Assert.Equal(sPart, dt.Select("FIELD = 'PART_NO'")[0]["VALUE"]);
                Assert.Equal("WORK-IN-PROGRESS", dt.Select("FIELD = 'BOM_STATUS'")[0]["VALUE"]);
                f.Close();
            }
        }
    }
}
