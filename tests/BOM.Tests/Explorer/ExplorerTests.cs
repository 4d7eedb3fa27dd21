/*
 * Drives the BOM explorer form end to end against a database seeded per test. Seed builds a small
 * two-level BOM, StartTests.Open shows the form and loads a parent part, and the helpers find,
 * select and right-click tree nodes and click commands by their private field names through
 * Ui.Field. Every helper that acts pumps the message loop afterwards, so the form's handlers have
 * run before the test checks the tree, form fields or database rows. Dialogs the form opens go
 * through ui.OnDialog, which each test sets either to fill and press a dialog or just to record
 * it. ui.Seen collects what was shown and is compared with the program's own messages, and Levels
 * reads exported workbooks back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Xunit;

namespace BOM.Tests.Explorer
{
    /// <summary>The explorer's jobs, driven from the start's explorer on seeded BOMs.</summary>
    public class ExplorerTests
    {
        /// <summary>An assembly with BOLT, NUT and a sub-assembly SUB (with its own BOM of one WASHER); returns the parent part number.</summary>
        internal static string Seed(out int iBom, out int iSubBom)
        {
            // Every part number ends in a fresh Db.NextId value, so tests find nodes and rows by
            // prefix such as "EXBOLT-" and never by a whole number.
            string sParent = "EXA-" + Db.NextId();
            int iParent = Db.Part(sParent);
            int iSub = Db.Part("EXSUB-" + Db.NextId());
            // Both the parent and SUB are flagged as assemblies before their BOMs are built.
            Db.Exec("UPDATE PART_MASTER SET IS_ASSEMBLY = 1 WHERE PART_ID IN (@p0, @p1)", iParent, iSub);
            // SUB's BOM is built first because its id is needed to link the parent's SUB line
            // below.
            iSubBom = Db.Bom(iSub, Db.Part("EXWASHER-" + Db.NextId()));
            // The children are given in the order BOLT, NUT, SUB; the export test later expects
            // them as items 10, 20 and 30 in that order.
            iBom = Db.Bom(iParent, Db.Part("EXBOLT-" + Db.NextId()), Db.Part("EXNUT-" + Db.NextId()), iSub);
            // Points the parent's SUB item row at SUB's own BOM through CHILD_BOM_ID; without this
            // link the row carries no reference to the BOM holding WASHER.
            Db.Exec("UPDATE BOM_DTL SET CHILD_BOM_ID = @p0 WHERE BOM_ID = @p1 AND CHILD_PART_ID = @p2", iSubBom, iBom, iSub);
            return sParent;
        }

        /// <summary>
        /// Flattens the whole tree depth first, each node before its children, so index 0 is the
        /// first root node and an empty tree gives an empty list.
        /// </summary>
        internal static List<TreeListNode> Nodes(frmBOMExplorer f)
        {
            var l = new List<TreeListNode>();
            // A lambda cannot name itself in its own declaration, so the recursive add is declared
            // null first and assigned on the next line.
            Action<TreeListNodes> add = null;
            add = ns => { foreach (TreeListNode n in ns) { l.Add(n); add(n.Nodes); } };
            add(Ui.Field<TreeList>(f, "xtlBOM").Nodes);
            return l;
        }

        /// <summary>
        /// Part numbers of all nodes in tree order joined by spaces; tests run Contains and
        /// StartsWith on it, and an empty tree gives "".
        /// </summary>
        internal static string Shown(frmBOMExplorer f) { return string.Join(" ", Nodes(f).Select(n => n.GetValue("PART_NO"))); }

        /// <summary>The level column of an exported workbook, "LEVEL_CODE PART_NO" a row (part numbers cut at their first '-'), with bQty its ITEM_NO and DISPLAY_QTY after them, sorted.</summary>
        internal static string[] Levels(string sFile, bool bQty = false)
        {
            // Row 0 is taken as the header row; col finds a column by its header text, and First
            // throws if the header is missing.
            using (FileStream fs = File.OpenRead(sFile))
            {
                NPOI.SS.UserModel.ISheet sh = new NPOI.HSSF.UserModel.HSSFWorkbook(fs).GetSheetAt(0);
                Func<string, int> col = s => sh.GetRow(0).Cells.First(x => x.StringCellValue == s).ColumnIndex;
                int iLevel = col("LEVEL_CODE"), iPart = col("PART_NO"), iItemNo = bQty ? col("ITEM_NO") : -1, iQty = bQty ? col("DISPLAY_QTY") : -1;
                // LastRowNum is the zero-based index of the last row, so Range(1, LastRowNum)
                // covers every data row. Splitting at '-' drops the generated id, so "1.3.1
                // EXWASHER-123" with quantities becomes "1.3.1 EXWASHER 10 4"; the ordinal sort
                // makes the result independent of the export's row order.
                return Enumerable.Range(1, sh.LastRowNum).Select(i => sh.GetRow(i))
                    .Select(r => r.GetCell(iLevel) + " " + r.GetCell(iPart).ToString().Split('-')[0] + (bQty ? " " + r.GetCell(iItemNo) + " " + r.GetCell(iQty) : "")).OrderBy(x => x, StringComparer.Ordinal).ToArray();
            }
        }

        /// <summary>Selects the node whose part number starts with the prefix, as a click on it does.</summary>
        internal static TreeListNode Select(frmBOMExplorer f, string sPrefix)
        {
            // The tree is the form's private xtlBOM field.
            TreeList xtl = Ui.Field<TreeList>(f, "xtlBOM");
            // First throws when no node matches; the match is by prefix, so a whole part number
            // also works.
            TreeListNode n = Nodes(f).First(x => x.GetValue("PART_NO").ToString().StartsWith(sPrefix));
            // Focus and selection are both set, the selection to this node alone, and the 50 ms
            // pump lets the form's selection handlers run.
            xtl.FocusedNode = n;
            xtl.Selection.Clear();
            xtl.Selection.Add(n);
            Ui.Pump(50);
            return n;
        }

        /// <summary>Presses the mouse button on a row of a grid, as the grid receives it, once the grid shows the row.</summary>
        internal static void MouseDown(DataGridView g, int iRow, MouseButtons eButton)
        {
            // GetCellDisplayRectangle is empty until the row is laid out and shown, so the loop
            // pumps until it has a rectangle; it never ends if the row is never shown.
            System.Drawing.Rectangle r;
            while ((r = g.GetCellDisplayRectangle(0, iRow, false)).IsEmpty) Ui.Pump(10);
            // The protected Control.OnMouseDown is called by reflection so the grid's MouseDown
            // handlers run as for a real press, 5 pixels inside the row's first cell.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(g, new object[] { new MouseEventArgs(eButton, 1, r.X + 5, r.Y + 5, 0) });
        }

        /// <summary>Right-clicks the node's row in the tree's grid (as the context menu is opened).</summary>
        internal static void RightClick(TreeList xtl, TreeListNode n)
        {
            // The tree's rows are drawn by an inner DataGridView held in its field G, and each
            // grid row carries its tree node in Tag.
            DataGridView g = Ui.Field<DataGridView>(xtl, "G");
            DataGridViewRow oRow;
            while ((oRow = g.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Tag == n)) == null) Ui.Pump(10);
            MouseDown(g, oRow.Index, MouseButtons.Right);
        }

        /// <summary>Clicks an enabled nav bar item, tool bar button or menu item of the explorer.</summary>
        internal static void Click(Form f, string sName)
        {
            // The name is a private field of the form; anything that is neither a NavBarItem nor a
            // ToolStripItem fails the cast below.
            object o = Ui.Field<object>(f, sName);
            var nbi = o as NavBarItem;
            // The enabled checks make a disabled command fail the test with its name instead of
            // the click being silently ignored.
            if (nbi != null) { Assert.True(nbi.Enabled, sName + " is disabled"); Ui.Click(nbi); }
            else
            {
                var tsi = (ToolStripItem)o;
                Assert.True(tsi.Enabled, sName + " is disabled");
                // PerformButtonClick raises a split button's ButtonClick, as a press on its button
                // part does; other items get PerformClick.
                if (tsi is ToolStripSplitButton) ((ToolStripSplitButton)tsi).PerformButtonClick(); else tsi.PerformClick();
            }
            // Pumps so the command's handler and anything it posts have run before the caller
            // checks results.
            Ui.Pump();
        }

        /// <summary>
        /// Loads a BOM through the part search and BOM usage dialogs, then checks expand and
        /// collapse, find, and switching to an alternate BOM of the same part.
        /// </summary>
        [Fact]
        public void BrowseAndUsageChooseTheBomAndTheTreeExpandsCollapsesAndFinds()
        {
            int iBom, iSubBom;
            string sParent = Seed(out iBom, out iSubBom);
            using (var ui = new Ui())
            {
                frmBOMExplorer f = StartTests.Open(null);
                // Returns true for the two dialogs it answers and false for any other.
                ui.OnDialog = d =>
                {
                    if (d is PartMaster.frmPartSearch)
                    {
                        Ui.Field<TextBox>(d, "txtPartNo").Text = sParent;
                        ((PartMaster.frmPartSearch)d).Search();
                        // OK is looked up by name anywhere in the dialog's controls, falling back
                        // to its AcceptButton.
                        Button btnOK = (Button)d.Controls.Find("btnOK", true).FirstOrDefault() ?? (Button)d.AcceptButton;
                        // Queued with BeginInvoke so it runs on the dialog's message loop after
                        // this handler returns; the search result's first grid row is taken as the
                        // part.
                        d.BeginInvoke((Action)(() => { Ui.Field<DataGridView>(d, "grdParts").Rows[0].Selected = true; btnOK.PerformClick(); }));
                        return true;
                    }
                    if (d is frmBOMUsageSelection)
                    {
                        TreeList xtl = Ui.Field<TreeList>(d, "xtlBOMUsage");
                        // First throws if the dialog lists no PRODUCTION usage.
                        TreeListNode n = xtl.Nodes.Cast<TreeListNode>().First(x => x.GetValue("BOM_USAGE").ToString() == "PRODUCTION");
                        xtl.Selection.Clear(); xtl.Selection.Add(n);
                        return Documents.DocumentTests.Press(d, "btnSelect");
                    }
                    return false;
                };
                // Each browse button opens one of the dialogs answered above, which fill the part
                // number and usage boxes.
                Ui.Field<Button>(f, "btnBrowsePartNo").PerformClick();
                Ui.Field<Button>(f, "btnBomUsage").PerformClick();
                Ui.Pump();
                Assert.Equal(sParent, Ui.Field<TextBox>(f, "txtParentPartNo").Text);
                Assert.Equal("PRODUCTION", Ui.Field<TextBox>(f, "txtBOMUSage").Text);
                // Return in the part number box, through the protected OnKeyDown, is what loads
                // the BOM.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(Ui.Field<TextBox>(f, "txtParentPartNo"), new object[] { new KeyEventArgs(Keys.Return) });
                Ui.Pump();
                Assert.Equal(iBom, f.iParentBOMId);
                // After loading, the washer below SUB is not yet among the shown nodes.
                Assert.DoesNotContain("EXWASHER", Shown(f));

                // Expand is driven from the nav bar and collapse from the context menu item.
                TreeListNode oSub = Select(f, "EXSUB-");
                Click(f, "nbiExpand");
                Assert.True(oSub.Expanded && Shown(f).Contains("EXWASHER-"));
                Click(f, "tsmCollapse");
                Assert.False(oSub.Expanded);
                Click(f, "nbiCollapseAll");
                // After collapse all, the first root node, the parent, is collapsed.
                Assert.False(Nodes(f)[0].Expanded);
                Click(f, "nbiExpandAll");
                // After expand all, every node that has children must be expanded.
                Assert.True(Nodes(f).Where(n => n.HasChildren).All(n => n.Expanded));

                Click(f, "nbiFind");
                Assert.True(Ui.Field<Panel>(f, "pnlPartFind").Visible);
                ToolStripComboBox cboIn = Ui.Field<ToolStripComboBox>(f, "tsmFindCriteria");
                // Picks the search criterion whose text starts with "Part Number".
                cboIn.SelectedIndex = cboIn.Items.Cast<string>().ToList().FindIndex(s => s.StartsWith("Part Number"));
                // Lower case with a trailing %: the assertion below requires this to find the
                // EXNUT- item.
                Ui.Field<ToolStripComboBox>(f, "tsmFindText").Text = "exnut%";
                Click(f, "tsmFind");
                // Find selects the matching node in the tree.
                Assert.StartsWith("EXNUT-", Ui.Field<TreeList>(f, "xtlBOM").Selection[0].GetValue("PART_NO").ToString());
                Click(f, "tsmFindClear");
                Assert.Equal("", Ui.Field<ToolStripComboBox>(f, "tsmFindText").Text);

                // the header's BOM type and alternate choose among the part's BOMs: alternate 5 opens its own BOM
                int iAlt5 = Db.Bom(Convert.ToInt32(Db.Scalar("SELECT PARENT_PART_ID FROM BOM_HDR WHERE BOM_ID = @p0", iBom)), Db.Part("EXALT-" + Db.NextId()));
                Db.Exec("UPDATE BOM_HDR SET BOM_ALT = 5 WHERE BOM_ID = @p0", iAlt5);
                // The loaded BOM's header already shows the type "Alternate".
                Assert.Equal("Alternate", Ui.Field<ComboBox>(f, "cboBomType").Text);
                TextBox txtAlternate = Ui.Field<TextBox>(f, "txtAlternate");
                txtAlternate.Text = "5";
                // Return in the alternate box reloads the explorer with the part's alternate-5
                // BOM.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(txtAlternate, new object[] { new KeyEventArgs(Keys.Return) });
                Ui.Pump();
                Assert.Equal(iAlt5, f.iParentBOMId);
                Assert.Contains("EXALT-", Shown(f));
                // Besides the two answered dialogs, nothing may have appeared in ui.Seen.
                Assert.Empty(ui.Seen.Where(s => !s.StartsWith("Part Search") && !s.StartsWith("Select BOM Usage")));
                f.Close();
            }
        }

        /// <summary>
        /// Checks that all three refresh commands show rows added behind the form, that clear
        /// empties it, and that the recent list reopens the BOM.
        /// </summary>
        [Fact]
        public void RefreshShowsChangesClearEmptiesAndTheRecentListReopens()
        {
            int iBom, iSubBom;
            string sParent = Seed(out iBom, out iSubBom);
            using (var ui = new Ui())
            {
                frmBOMExplorer f = StartTests.Open(sParent);
                // The failure message carries the shown nodes and everything seen, for diagnosis.
                Assert.True(Shown(f).StartsWith(sParent) && Shown(f).Contains("EXBOLT-") && Shown(f).Contains("EXNUT-"), Shown(f) + " | " + string.Join("|", ui.Seen));
                string sPin = "EXPIN-" + Db.NextId();
                // The pin is written straight to BOM_DTL as item 40, after the seeded 10, 20 and
                // 30, so only a reload from the database can show it.
                Db.Exec("INSERT INTO BOM_DTL (ITEM_ID, BOM_ID, ITEM_NO, CHILD_PART_ID, BASE_QTY, BASE_UOM_CODE, PLANT_ID) VALUES (@p0, @p1, 40, @p2, 1, 'EA', 1)",
                    Db.NextId(), iBom, Db.Part(sPin));
                // The first refresh brings the pin in, and each later refresh must keep it.
                foreach (string s in new[] { "tsbRefresh", "nbiRefresh", "tsmRefresh" })
                {
                    Click(f, s);
                    Assert.Contains(sPin, Shown(f));
                }
                Click(f, "tsbClear");
                Assert.Empty(Nodes(f));
                Assert.Equal("", Ui.Field<TextBox>(f, "txtParentPartNo").Text);
                // The Open split button's first drop-down item must be the BOM just cleared.
                ToolStripItem oRecent = Ui.Field<ToolStripSplitButton>(f, "tsbOpen").DropDownItems[0];
                Assert.StartsWith(sParent, oRecent.Text);
                oRecent.PerformClick();
                Ui.Pump();
                Assert.Equal(iBom, f.iParentBOMId);
                Assert.Contains(sPin, Shown(f));
                f.Close();
            }
        }

        /// <summary>
        /// Empty, unknown and BOM-less part numbers each leave the explorer empty with exactly one
        /// program message.
        /// </summary>
        [Fact]
        public void AWrongPartNumberGetsTheProgramsOwnMessage()
        {
            string sNoBom = "EXNOBOM-" + Db.NextId();
            // An assembly part with no BOM at all.
            Db.Exec("UPDATE PART_MASTER SET IS_ASSEMBLY = 1 WHERE PART_ID = @p0", Db.Part(sNoBom));
            foreach (string sPartNo in new[] { "", "EXUNKNOWN-" + Db.NextId(), sNoBom })
            {
                // A fresh Ui per input, so ui.Seen holds only that input's messages.
                using (var ui = new Ui())
                {
                    frmBOMExplorer f = StartTests.Open(sPartNo);
                    Assert.Empty(Nodes(f));
                    Assert.Equal(0, f.iParentBOMId);
                    // Only the BOM-less assembly gets M_2065; the empty and unknown numbers both
                    // get M_2404.
                    string sExpected = sPartNo == sNoBom ? WMsg.MsgManager.GetMessage("M_2065") : WMsg.MsgManager.GetMessage("M_2404");
                    Assert.Equal(new[] { "BOM: " + sExpected }, ui.Seen.ToArray());
                    f.Close();
                }
            }
        }

        /// <summary>
        /// Creates a BOM for an assembly part through the new BOM dialog and checks that the
        /// explorer opens it.
        /// </summary>
        [Fact]
        public void NewBomIsCreatedAndOpened()
        {
            string sPart = "EXNEW-" + Db.NextId();
            Db.Exec("UPDATE PART_MASTER SET IS_ASSEMBLY = 1 WHERE PART_ID = @p0", Db.Part(sPart));
            string sDesc = null;
            using (var ui = new Ui())
            {
                frmBOMExplorer f = StartTests.Open(null);
                ui.OnDialog = d =>
                {
                    if (!(d is frmNewBOM)) return false;
                    // Deferred with BeginInvoke so the dialog is running its own message loop when
                    // the fields are filled.
                    d.BeginInvoke((Action)(() =>
                    {
                        TextBox txt = Ui.Field<TextBox>(d, "txtPartNo");
                        txt.Text = sPart;
                        // Return in the part number, as the message loop hands it on: it looks the part up
                        Message m = Message.Create(txt.Handle, 0x0100 /* WM_KEYDOWN */, (IntPtr)Keys.Return, IntPtr.Zero);
                        // The message first goes through pre-processing, where the form's key
                        // handling may consume it; only if it is not processed there is it
                        // delivered to the text box's WndProc.
                        if (txt.PreProcessControlMessage(ref m) != PreProcessControlState.MessageProcessed)
                            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(txt, new object[] { m });
                        // The part lookup must have filled the description; it is read before OK
                        // closes the dialog.
                        sDesc = Ui.Field<TextBox>(d, "txtPartDesc").Text;
                        Ui.Field<Button>(d, "btnOK").PerformClick();
                        // Closes the dialog if OK left it open.
                        if (!d.IsDisposed && d.Visible) d.Close();
                    }));
                    return true;
                };
                Click(f, "tsbNew");
                // The new BOM's id is read from the header row joined to the part.
                int iNew = Convert.ToInt32(Db.Scalar("SELECT BOM_ID FROM BOM_HDR H JOIN PART_MASTER P ON P.PART_ID = H.PARENT_PART_ID WHERE P.PART_NO = @p0", sPart));
                Assert.Equal(sPart + " description", sDesc);
                Assert.Equal(iNew, f.iParentBOMId);
                // The new BOM has no items, so the tree shows only its parent part.
                Assert.Equal(sPart, Shown(f));
                // the part's unit goes with the BOM, and the header shows the BOM's own
                Assert.Equal("EA", Db.Scalar("SELECT UOM_CODE FROM BOM_HDR WHERE BOM_ID = @p0", iNew));
                // The header's unit box keeps the unit code in its Tag.
                Assert.Equal("EA", Ui.Field<TextBox>(f, "txtUOM").Tag);
                Assert.Equal("WORK-IN-PROGRESS", Ui.Field<TextBox>(f, "txtStatus").Text);
                f.Close();
            }
        }

        /// <summary>
        /// Saves a sub-assembly's header edit, assigns a BOM to a plain item and saves the whole
        /// BOM.
        /// </summary>
        [Fact]
        public void EditSavesTheHeaderAndAssignsABomToAnItem()
        {
            int iBom, iSubBom;
            string sParent = Seed(out iBom, out iSubBom);
            // Answer Yes accepts every confirmation the form asks.
            using (var ui = new Ui { Answer = DialogResult.Yes })
            {
                frmBOMExplorer f = StartTests.Open(sParent);
                // Edit mode is entered before OnDialog is set, so no handler answers dialogs
                // during that step.
                Click(f, "tsbEdit");
                ui.OnDialog = d =>
                {
                    if (!(d is frmNewBOM)) return false;
                    // Only the Modify BOM dialog gets remarks; any frmNewBOM is then confirmed
                    // with OK.
                    if (d.Text == "Modify BOM") Ui.Field<TextBox>(d, "txtRemarks").Text = "edited in the explorer";
                    return Documents.DocumentTests.Press(d, "btnOK");
                };
                Select(f, "EXSUB-");
                // Edit BOM on the SUB node edits SUB's own header, so the remarks land on iSubBom.
                Click(f, "nbiEditBOM");
                Assert.Equal("edited in the explorer", Db.Scalar("SELECT REMARKS FROM BOM_HDR WHERE BOM_ID = @p0", iSubBom));

                Select(f, "EXBOLT-");
                // Whatever frmNewBOM the assign command opens is confirmed by the same handler;
                // afterwards the bolt's item row must point at a BOM.
                Click(f, "tsmassignBOM");
                object oChild = Db.Scalar("SELECT D.CHILD_BOM_ID FROM BOM_DTL D JOIN PART_MASTER P ON P.PART_ID = D.CHILD_PART_ID WHERE D.BOM_ID = @p0 AND P.PART_NO LIKE 'EXBOLT-%'", iBom);
                Assert.True(oChild is int && (int)oChild > 0, "no BOM assigned: " + string.Join("|", ui.Seen));
                // The tree node's CHILD_BOM_ID must match the database value, so the tree was
                // refreshed after assigning.
                Assert.Equal(oChild.ToString(), Select(f, "EXBOLT-").GetValue("CHILD_BOM_ID").ToString());

                Click(f, "tsbSave");
                Assert.Equal("ADMIN", Db.Scalar("SELECT LAST_EDITED_BY FROM BOM_HDR WHERE BOM_ID = @p0", iBom));
                // Save leaves edit mode, so the edit button is enabled again.
                Assert.True(Ui.Field<ToolStripItem>(f, "tsbEdit").Enabled);
                f.Close();
            }
        }

        /// <summary>
        /// With BOM_STATUS set to 2, edit, remove, add item and Excel import are refused.
        /// </summary>
        [Fact]
        public void AReleasedBomIsNotOpenedForEdit()
        {
            int iBom, iSubBom;
            string sParent = Seed(out iBom, out iSubBom);
            Db.Exec("UPDATE BOM_HDR SET BOM_STATUS = 2 WHERE BOM_ID = @p0", iBom);
            using (var ui = new Ui())
            {
                frmBOMExplorer f = StartTests.Open(sParent);
                Assert.False(Ui.Field<ToolStripItem>(f, "tsbEdit").Enabled);
                Assert.False(Ui.Field<ToolStripItem>(f, "tsbRemove").Enabled);
                // Pressed directly, since Click would fail on its enabled check; the form must
                // still answer with M_437.
                Ui.Field<ToolStripItem>(f, "tsbEdit").PerformClick();
                Ui.Pump();
                Assert.Equal(new[] { "BOM: " + WMsg.MsgManager.GetMessage("M_437") }, ui.Seen.ToArray());
                Assert.False(Ui.Field<NavBarItem>(f, "nbiAddItem").Enabled);
                Click(f, "nbiImportExcel");
                // Skip(1) passes over the edit message, so the import must give the same message a
                // second time.
                Assert.Equal(new[] { "BOM: " + WMsg.MsgManager.GetMessage("M_437") }, ui.Seen.Skip(1).ToArray());
                f.Close();
            }
        }

        /// <summary>
        /// Removing a BOM with confirmation deletes its header row and empties the tree.
        /// </summary>
        [Fact]
        public void RemoveDeletesTheBom()
        {
            string sPart = "EXDEL-" + Db.NextId();
            int iPart = Db.Part(sPart);
            Db.Exec("UPDATE PART_MASTER SET IS_ASSEMBLY = 1 WHERE PART_ID = @p0", iPart);
            int iBom = Db.Bom(iPart, Db.Part("EXDELITEM-" + Db.NextId()));
            using (var ui = new Ui { Answer = DialogResult.Yes })
            {
                frmBOMExplorer f = StartTests.Open(sPart);
                Click(f, "tsbRemove");
                Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM BOM_HDR WHERE BOM_ID = @p0", iBom)));
                Assert.Empty(Nodes(f));
                f.Close();
            }
        }

        /// <summary>
        /// Copies two items from the context menu, removes one while a change notice holds the BOM,
        /// pastes both into the sub-assembly, and checks that the item and part commands open their
        /// dialogs.
        /// </summary>
        [Fact]
        public void ItemsAreRemovedCopiedPastedAndShowTheirDialogs()
        {
            int iBom, iSubBom;
            string sParent = Seed(out iBom, out iSubBom);
            // an open change notice holds the BOM at its revision: the removed item is recorded on it
            int iDcn = Db.NextId();
            // The notice is inserted with STATUS 0 and lists the BOM as object type 8 at revision
            // 0.
            Db.Exec("INSERT INTO DCN_MST (DCN_ID, DCN_NO, STATUS) VALUES (@p0, @p1, 0); INSERT INTO DCN_OBJECTS (DCN_ID, OBJECT_ID, OBJECT_TYPE, REVISION_NO) VALUES (@p0, @p2, 8, 0)", iDcn, "CN" + iDcn, iBom);
            using (var ui = new Ui { Answer = DialogResult.Yes })
            {
                frmBOMExplorer f = StartTests.Open(sParent);
                Click(f, "tsbEdit");
                // Copy from the context menu: a right-click on one of the two selected rows copies both.
                TreeList xtl = Ui.Field<TreeList>(f, "xtlBOM");
                TreeListNode oNut = Nodes(f).First(n => n.GetValue("PART_NO").ToString().StartsWith("EXNUT-"));
                Select(f, "EXBOLT-");
                // BOLT is selected first and NUT is added, so both rows are selected when NUT is
                // right-clicked.
                xtl.Selection.Add(oNut);
                RightClick(xtl, oNut);
                Click(f, "tsmCopy");
                Select(f, "EXNUT-");
                // NUT alone is selected for removal.
                Click(f, "nbiRemoveItem");
                Assert.DoesNotContain("EXNUT-", Shown(f));
                // The row is not deleted but flagged IS_DELETED, so the count covers only flag-0
                // rows.
                Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM BOM_DTL D JOIN PART_MASTER P ON P.PART_ID = D.CHILD_PART_ID WHERE D.BOM_ID = @p0 AND P.PART_NO LIKE 'EXNUT-%' AND D.IS_DELETED = 0", iBom)));
                // The removed item is listed on the notice as object type 10.
                Assert.Equal(1L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM DCN_OBJECTS O JOIN BOM_DTL D ON D.ITEM_ID = O.OBJECT_ID JOIN PART_MASTER P ON P.PART_ID = D.CHILD_PART_ID WHERE O.DCN_ID = @p0 AND O.OBJECT_TYPE = 10 AND P.PART_NO LIKE 'EXNUT-%'", iDcn)));

                Select(f, "EXSUB-");
                // Pasting onto SUB must add both copied items to SUB's BOM: the count of 2 shows
                // the copy held both rows.
                Click(f, "nbiPaste");
                Assert.Equal(2L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM BOM_DTL D JOIN PART_MASTER P ON P.PART_ID = D.CHILD_PART_ID WHERE D.BOM_ID = @p0 AND (P.PART_NO LIKE 'EXBOLT-%' OR P.PART_NO LIKE 'EXNUT-%') AND D.IS_DELETED = 0", iSubBom)));
                TreeListNode oSub = Nodes(f).First(n => n.GetValue("PART_NO").ToString().StartsWith("EXSUB-"));
                // The paste expands SUB and shows the bolt below it.
                Assert.True(oSub.Expanded && oSub.Nodes.Cast<TreeListNode>().Any(n => n.GetValue("PART_NO").ToString().StartsWith("EXBOLT-")), Shown(f) + " | " + string.Join("|", ui.Seen));

                var seenForms = new List<string>();
                // From here dialogs are only recorded by type and caption and left unanswered.
                ui.OnDialog = d => { seenForms.Add(d.GetType().Name + ":" + d.Text); return false; };
                Click(f, "nbiAddItem");
                Select(f, "EXBOLT-");
                Click(f, "nbiPartProp");
                Click(f, "tsmPartProperties");
                typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(Ui.Field<TreeList>(f, "xtlBOM"), new object[] { new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0) });
                Ui.Pump();
                Assert.Equal("frmBOMDetails", seenForms[0].Split(':')[0]);
                // Nav bar item, menu item and double-click each open the part details of BOLT,
                // three in all.
                Assert.Equal(3, seenForms.Skip(1).Count(s => s.StartsWith("frmPartDetails:Part-EXBOLT-")));
                f.Close();
            }
        }

        /// <summary>
        /// Opened from another screen, the explorer hands the selected item back in the caller's
        /// data set and closes.
        /// </summary>
        [Fact]
        public void AddFOHandsTheSelectedItemsBackToTheCaller()
        {
            int iBom, iSubBom;
            string sParent = Seed(out iBom, out iSubBom);
            using (var ui = new Ui())
            {
                Shared.Tools oTools = Db.Tools();
                // Built directly in FO mode; BOMFO and the BOM id are set before Show.
                var f = new frmBOMExplorer(ref oTools, frmBOMExplorer.CalledFrom.FO);
                var oDsFO = new System.Data.DataSet();
                f.BOMFO = oDsFO;
                f.iParentBOMId = iBom;
                f.Show();
                Ui.Pump();
                Select(f, "EXBOLT-");
                // The Add FO item is available in this mode.
                Assert.True(Ui.Field<ToolStripItem>(f, "tsmAddFO").Available);
                Click(f, "tsmAddFO");
                Assert.True(f.IsDisposed);
                // Exactly one row, the selected bolt, goes into the data set's first table.
                System.Data.DataRow r = oDsFO.Tables[0].Rows.Cast<System.Data.DataRow>().Single();
                Assert.StartsWith("EXBOLT-", r["PART_NO"].ToString());
                // PARENT_PART_ID is filled with the parent's part number.
                Assert.Equal(sParent, r["PARENT_PART_ID"].ToString());
                Assert.Equal(iBom.ToString(), r["BOM_ID"].ToString());
            }
        }

        /// <summary>
        /// Saves a column layout as a named view, lists it in the Views menu, restores the normal
        /// view and reloads the saved one.
        /// </summary>
        [Fact]
        public void ViewsAreSavedListedAndReloaded()
        {
            int iBom, iSubBom;
            string sParent = Seed(out iBom, out iSubBom);
            string sView = "EXVIEW-" + Db.NextId();
            using (var ui = new Ui())
            {
                frmBOMExplorer f = StartTests.Open(sParent);
                TreeList xtl = Ui.Field<TreeList>(f, "xtlBOM");
                // The hidden column is the change the saved view must keep.
                xtl.Columns["PART_TYPE_CODE"].Visible = false;
                ui.OnDialog = d =>
                {
                    if (!(d is frmSaveView)) return false;
                    Ui.Field<ComboBox>(d, "cboViewName").Text = sView;
                    return Documents.DocumentTests.Press(d, "btnSave");
                };
                Click(f, "tsmCustomViews");
                // Exactly one view row with that name was written.
                Assert.Equal(1L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM BOM_VIEWS WHERE VIEW_NAME = @p0", sView)));
                ToolStripMenuItem tsmViews = Ui.Field<ToolStripMenuItem>(f, "tsmViews");
                // The saved view appears as a Views menu item named after it.
                ToolStripItem oView = tsmViews.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == sView);

                Click(f, "tsmNormalView");
                Assert.True(xtl.Columns["PART_TYPE_CODE"].Visible);
                oView.PerformClick();
                Ui.Pump();
                // Reloading the saved view hides the column again and keeps the tree's rows.
                Assert.False(xtl.Columns["PART_TYPE_CODE"].Visible);
                Assert.Contains("EXBOLT-", Shown(f));

                Click(f, "tsmChooseColumns");
                // The column chooser opens as its own form titled Customization, listing the
                // columns in a checked list.
                Form oChooser = Application.OpenForms.Cast<Form>().Single(x => x.Text == "Customization");
                Assert.Contains(oChooser.Controls.Cast<Control>(), c => c is CheckedListBox && ((CheckedListBox)c).Items.Count > 0);
                oChooser.Close();
                Click(f, "tsmNormalView");
                f.Close();
            }
        }

        /// <summary>
        /// The comprehensive view replaces the explorer and lists the whole BOM flat.
        /// </summary>
        [Fact]
        public void ComprehensiveViewShowsTheWholeBom()
        {
            int iBom, iSubBom;
            string sParent = Seed(out iBom, out iSubBom);
            using (var ui = new Ui())
            {
                frmBOMExplorer f = StartTests.Open(sParent);
                Click(f, "tsmCmprhnsvVw");
                var v = Application.OpenForms.OfType<frmBOMExplorerComprehensiveView>().Single();
                // The explorer is disposed once the view is shown.
                Assert.True(v.Visible && f.IsDisposed);
                var dt = (System.Data.DataTable)Ui.Field<DataGridView>(v, "dgvStructure").DataSource;
                // Part numbers are trimmed before joining.
                string sShown = string.Join(" ", dt.Rows.Cast<System.Data.DataRow>().Select(r => r["PART_NO"].ToString().Trim()));
                // Parent, then its items in order, with the sub-assembly's washer after SUB.
                Assert.Matches("^" + sParent + " EXBOLT-\\d+ EXNUT-\\d+ EXSUB-\\d+ EXWASHER-\\d+$", sShown);
                v.Close();
            }
        }

        /// <summary>
        /// The report and build commands on the parent node each stop with one message, in this
        /// order.
        /// </summary>
        [Fact]
        public void ReportWithoutItsSetUpAndBuildOfAReleasedPartStopWithTheirMessages()
        {
            int iBom, iSubBom;
            string sParent = Seed(out iBom, out iSubBom);
            using (var ui = new Ui())
            {
                frmBOMExplorer f = StartTests.Open(sParent);
                Select(f, sParent);
                Click(f, "nbiBOMReport");
                Click(f, "nbiBuildBom");
                Assert.Equal(new[] { "BOM: " + WMsg.MsgManager.GetMessage("M_1362"), "BOM: " + WMsg.MsgManager.GetMessage("M_1530") }, ui.Seen.ToArray());
                f.Close();
            }
        }

        /// <summary>
        /// Runs four exports into a temporary folder, checks the level numbering and quantities of
        /// the Excel export, and opens the legends and template dialogs.
        /// </summary>
        [Fact]
        public void ExportsWriteFilesAndTheSmallDialogsOpen()
        {
            int iBom, iSubBom;
            string sParent = Seed(out iBom, out iSubBom);
            // A unique folder, so only this run's files are counted.
            string sDir = Path.Combine(Path.GetTempPath(), "bomexp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sDir);
            using (var ui = new Ui { Answer = DialogResult.Yes })
            {
                frmBOMExplorer f = StartTests.Open(sParent);
                Select(f, sParent);
                int iFile = 0;
                var forms = new List<string>();
                ui.OnDialog = d =>
                {
                    forms.Add(d.GetType().Name);
                    if (d is frmGenerateTemplate) return Documents.DocumentTests.Press(d, "btnOK");
                    // Every other dialog is answered as a save dialog, with files f1, f2 and so
                    // on: .csv when its caption mentions CSV, .xls otherwise.
                    return Ui.SaveAs(d, Path.Combine(sDir, "f" + (++iFile) + (d.Text.Contains("CSV") ? ".csv" : ".xls")));
                };
                foreach (string s in new[] { "nbiExportExcel", "nbiExportTocsv", "tsmExportToExcel", "cmnuiunformattedExportExcel" })
                    Click(f, s);
                string[] sFiles = Directory.GetFiles(sDir);
                // Each of the four commands writes one file.
                Assert.Equal(4, sFiles.Length);
                Assert.All(sFiles, s => Assert.True(new FileInfo(s).Length > 0));
                Assert.All(sFiles, s => Assert.Contains("EXWASHER-", File.ReadAllText(s)));
                // the first file (nbiExportExcel's workbook) numbers the levels from the BOM's own row down to the sub-assembly's washer,
                // keeps each item's item number, and scales the washer's quantity 2 once by the sub-assembly's 2
                Assert.Equal(new[] { "1 EXA 0 1", "1.1 EXBOLT 10 2", "1.2 EXNUT 20 2", "1.3 EXSUB 30 2", "1.3.1 EXWASHER 10 4" }, Levels(sFiles.OrderBy(x => x, StringComparer.Ordinal).First(), true));

                // a sub-assembly used under two parents at one level: each use numbers and scales its own items once
                string sTop = "EXT-" + Db.NextId();
                // Top uses S1 and S2, each of which uses X, and X holds C.
                int iX = Db.Part("EXX-" + Db.NextId()), iS1 = Db.Part("EXS1-" + Db.NextId()), iS2 = Db.Part("EXS2-" + Db.NextId()), iTop = Db.Part(sTop);
                Db.Bom(iX, Db.Part("EXC-" + Db.NextId()));
                Db.Bom(iS1, iX);
                Db.Bom(iS2, iX);
                Db.Bom(iTop, iS1, iS2);
                Db.Exec("UPDATE PART_MASTER SET IS_ASSEMBLY = 1 WHERE PART_ID IN (@p0, @p1, @p2, @p3)", iX, iS1, iS2, iTop);
                // Points every line using X, S1 or S2 at the BOM whose parent is that part.
                Db.Exec("UPDATE BOM_DTL D SET CHILD_BOM_ID = H.BOM_ID FROM BOM_HDR H WHERE H.PARENT_PART_ID = D.CHILD_PART_ID AND D.CHILD_PART_ID IN (@p0, @p1, @p2)", iX, iS1, iS2);
                // The explorer is reopened on the new top part.
                f.Close();
                f = StartTests.Open(sTop);
                Select(f, sTop);
                Click(f, "nbiExportExcel");
                // The one new file is the workbook; numbering restarts under each parent (1.1.1
                // and 1.2.1), and quantities grow per level, X 2 × 2 = 4 and C 2 × 2 × 2 = 8, once
                // for each use.
                Assert.Equal(new[] { "1 EXT 0 1", "1.1 EXS1 10 2", "1.1.1 EXX 10 4", "1.1.1.1 EXC 10 8", "1.2 EXS2 20 2", "1.2.1 EXX 10 4", "1.2.1.1 EXC 10 8" }, Levels(Directory.GetFiles(sDir).Except(sFiles).Single(), true));

                // Both dialogs are only recorded in forms.
                Click(f, "nbiLegends");
                Click(f, "nbiGenerateTemplate");
                Assert.Contains("frmLegends", forms);
                Assert.Contains("frmGenerateTemplate", forms);
                f.Close();
            }
        }
    }
}
