/*
 * Drives the BOM screens through their real forms and checks the outcome in the database and in
 * what the screens show. Each test seeds its own parts and BOMs through Db, opens the explorer or
 * the properties screen, and clicks nav bar or menu items. The Ui helper is open around each run:
 * its OnDialog callback gets each dialog the program opens and returns whether the test took that
 * dialog, and Seen collects shown texts for the assertions. Header status 0 shows as
 * WORK-IN-PROGRESS, 1 as COMPLETED and 2 as RELEASED.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList;
using WBizLogics;
using Xunit;

namespace BOM.Tests.Lifecycle
{
    /// <summary>
    /// The BOM's life cycle (validate, complete, release, revoke, revise, fast-track), its workflow, and the screens
    /// around it (properties, old revisions, deleted items, alternates, generated BOMs), opened as the explorer opens them.
    /// </summary>
    public class LifecycleTests
    {
        /// <summary>
        /// Answer types this text into every input box, so the revoke, complete and release comment
        /// columns and the "Comment on Release" property are asserted against it.
        /// </summary>
        private const string Comment = "checked by test";

        /// <summary>
        /// Asks Db for a Tools object on each call; the forms take it by ref in their constructors.
        /// </summary>
        private static Shared.Tools Tools() { return Db.Tools(); }

        /// <summary>A BOM of a released part with two items whose parts have the status given.</summary>
        private static int NewBom(int iItemPartStatus = 2)
        {
            // The parent part gets Db.Part's default status; only the two item parts take
            // iItemPartStatus. The default of 2 matches the status the release rule accepts, and a
            // caller passing 0 gets the "The part is not released." rows. Tests later address the
            // second item as ITEM_NO 20.
            int iParent = Db.Part("LC" + Db.NextId());
            return Db.Bom(iParent, Db.Part("LC" + Db.NextId(), iItemPartStatus), Db.Part("LC" + Db.NextId(), iItemPartStatus));
        }

        private static DataRow Hdr(int iBomId)
        {
            // Rows[0] throws when the id has no header row, so a wrong id fails here rather than
            // yielding a default.
            return Db.Table("SELECT * FROM BOM_HDR WHERE BOM_ID = @p0", iBomId).Rows[0];
        }

        /// <summary>
        /// Status is read fresh from the database each time, so it reflects what the last click
        /// committed.
        /// </summary>
        private static int Status(int iBomId) { return Convert.ToInt32(Hdr(iBomId)["BOM_STATUS"]); }

        private static NavBarItem Nbi(Form f, string sName) { return Ui.Field<NavBarItem>(f, sName); }

        /// <summary>Clicks a nav bar item the screen offers (enabled and shown).</summary>
        private static void Click(Form f, string sName)
        {
            // Asserting Enabled and Visible first makes a test fail on an item the screen does not
            // offer, instead of firing its handler regardless.
            NavBarItem n = Nbi(f, sName);
            Assert.True(n.Enabled && n.Visible, sName + " is not offered");
            Ui.Click(n);
        }

        /// <summary>Clicks a context menu item of the explorer for its selected row.</summary>
        private static void Menu(Form f, string sName)
        {
            // PerformClick does nothing on a disabled item, so the Enabled check turns a refused
            // menu action into a test failure.
            ToolStripMenuItem m = Ui.Field<ToolStripMenuItem>(f, sName);
            Assert.True(m.Enabled, sName + " is not offered");
            m.PerformClick();
        }

        /// <summary>The explorer on the BOM, with its root row selected.</summary>
        private static frmBOMExplorer Explorer(int iBomId, Shared.Tools t = null)
        {
            // Callers that need a particular login, such as the rights test, pass their own Tools;
            // the others get a new one.
            if (t == null) t = Tools();
            // iParentBOMId is set in the initializer, before Show, so the form's load already has
            // the BOM to show.
            frmBOMExplorer ex = new frmBOMExplorer(ref t, frmBOMExplorer.CalledFrom.Explorer) { iParentBOMId = iBomId };
            ex.Show();
            // The pump gives the form's load and tree fill time to run before the tree is touched.
            Ui.Pump(500);
            // Selecting the root puts the BOM row under the explorer's actions.
            Select(Ui.Field<TreeList>(ex, "xtlBOM"), 0);
            return ex;
        }

        private static void Select(TreeList tl, int iNode)
        {
            // Index 0 is the root; any other index n is the (n-1)th child of the root, so
            // Select(tl, 1) picks the first item. Other levels can't be reached.
            var n = iNode == 0 ? tl.Nodes[0] : tl.Nodes[0].Nodes[iNode - 1];
            tl.FocusedNode = n;
            // Focus is set first, then the selection is cleared and holds only this node, so the
            // focused and selected rows agree.
            tl.Selection.Clear();
            tl.Selection.Add(n);
        }

        /// <summary>The BOM properties, built as the explorer's ShowBOMDetails builds them (category 0 is process).</summary>
        private static frmBOMPropertyValues Properties(int iBomId, CEnum.BOMCategory eCategory = CEnum.BOMCategory.CATEGORY_PROCESS)
        {
            Shared.Tools t = Tools();
            // Text "BOM" and the category are set before Show, as the explorer sets them before
            // opening the screen.
            frmBOMPropertyValues f = new frmBOMPropertyValues(ref t) { BOM_ID = iBomId, BOMCategory = eCategory, Text = "BOM" };
            f.Show();
            // Pumped so the property tree is filled before Property reads it.
            Ui.Pump(400);
            return f;
        }

        private static string Property(frmBOMPropertyValues f, string sName)
        {
            TreeList tl = Ui.Field<TreeList>(f, "xtlBP");
            // Column 0 holds the property name and column 1 its value. First throws when no row
            // has the name, and a null cell would throw on ToString.
            return tl.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Where(n => n.GetValue(0).ToString() == sName).Select(n => n.GetValue(1).ToString()).First();
        }

        /// <summary>Answers the life cycle's dialogs: a comment in the input box, the preselected users in the mail dialog.</summary>
        private static bool Answer(Form f)
        {
            // Only these two dialog types are taken; any other form returns false so callers can
            // chain Answer after their own checks.
            if (f is Utilities.frmInputBox)
            {
                // The comment goes into txtInput before the accept button is clicked, so the
                // program reads it back as the user's comment.
                Ui.Field<TextBox>(f, "txtInput").Text = Comment;
                ((Button)f.AcceptButton).PerformClick();
                return true;
            }
            if (f is Utilities.frmSelectUsers)
            {
                ((Button)f.AcceptButton).PerformClick();
                return true;
            }
            return false;
        }

        /// <summary>Runs a dialog's steps from its own message loop (a modal form they open gets answered in turn), then closes it.</summary>
        private static bool Later(Form f, Action run)
        {
            // BeginInvoke queues run on the dialog's own message loop, so it runs while the dialog
            // is shown and any modal form it opens reaches OnDialog in turn. The finally closes
            // the dialog even when an assertion in run throws, so the code that opened it can
            // return.
            f.BeginInvoke((Action)delegate { try { run(); } finally { f.Close(); } });
            // Returning true tells Ui the dialog is taken.
            return true;
        }

        private static List<int> Raised(Action<EventHandler<Shared.HostEventArgs>> add, Action<EventHandler<Shared.HostEventArgs>> remove, Action run)
        {
            List<int> l = new List<int>();
            // Records the first value of each raise, or 0 when the event carries no values, so a
            // test can compare both the count of raises and the ids.
            EventHandler<Shared.HostEventArgs> h = (s, e) => l.Add(e.Values.Length > 0 ? e.Values[0] : 0);
            add(h);
            // The handler is removed even when run throws, so it can't collect raises from later
            // steps.
            try { run(); } finally { remove(h); }
            return l;
        }

        #region Jobs

        [Fact]
        public void Properties_FromExplorer_ShowHeaderItemsAndTabs()
        {
            int b = NewBom();
            // Reads the parent's part number through the header join, to compare with what the
            // properties screen shows.
            string sPartNo = Db.Scalar("SELECT PART_NO FROM PART_MASTER P JOIN BOM_HDR H ON H.PARENT_PART_ID = P.PART_ID WHERE H.BOM_ID = @p0", b).ToString();
            string sPart = null, sStatus = null;
            int iItems = -1;
            Control oOldRevisions = null, oCustom = null;
            using (var ui = new Ui())
            {
                ui.OnDialog = f =>
                {
                    var p = f as frmBOMPropertyValues;
                    if (p == null) return false;
                    // Reading the dialog from inside Later lets its tabs build their contents on
                    // its own loop before the test reads them.
                    return Later(p, delegate
                    {
                    sPart = Property(p, "Parent Part Number");
                    sStatus = Property(p, "BOM Status");
                    TabControl tc = Ui.Field<TabControl>(p, "tcBOM");
                    // Each tab is selected before its contents are read.
                    tc.SelectedTab = Ui.Field<TabPage>(p, "tpBOMView");
                    // Counts the children of the root row; NewBom gave the BOM two items.
                    iItems = Ui.Field<TreeList>(p, "xtlBOM").Nodes[0].Nodes.Count;
                    tc.SelectedTab = Ui.Field<TabPage>(p, "tpOldRevisions");
                    // The old revisions screen is hosted as a child control inside pnlOldRev, so
                    // it is looked up there, not opened as a dialog.
                    oOldRevisions = Ui.Field<Panel>(p, "pnlOldRev").Controls.OfType<frmViewOldRevisions>().FirstOrDefault();
                    tc.SelectedTab = Ui.Field<TabPage>(p, "tpBOMCustomProperties");
                    // FirstOrDefault leaves null when the custom properties control is missing;
                    // the NotNull assertions below catch that.
                    oCustom = Ui.Field<TabPage>(p, "tpBOMCustomProperties").Controls.OfType<CustomProperties.frmCUstomCharValues>().FirstOrDefault();
                    });
                };
                frmBOMExplorer ex = Explorer(b);
                Click(ex, "nbiBOMProperties");
                ex.Close();
            }
            Assert.Equal(sPartNo, sPart);
            Assert.Equal("WORK-IN-PROGRESS", sStatus);
            Assert.Equal(2, iItems);
            Assert.NotNull(oOldRevisions);
            Assert.NotNull(oCustom);
        }

        [Fact]
        public void Properties_NavBarAndItemDoubleClick_OpenViewRelatedStandardBOMHelpAndPartDetails()
        {
            int iStd = NewBom();
            int b = NewBom();
            // Linking b to iStd gives nbiRelatedStandardBOM a standard BOM to open.
            Db.Exec("UPDATE BOM_HDR SET STD_BOM_ID = @p1 WHERE BOM_ID = @p0", b, iStd);
            var opened = new List<string>();
            int iRelated = 0;
            using (var ui = new Ui())
            {
                ui.OnDialog = f =>
                {
                    opened.Add(f.GetType().Name);
                    // The properties form opened by the related standard BOM item carries its BOM
                    // id; it is kept to check it is iStd.
                    if (f is frmBOMPropertyValues) iRelated = ((frmBOMPropertyValues)f).BOM_ID;
                    // Returning false leaves every form to Ui; the test only records the order in
                    // which they open.
                    return false;
                };
                frmBOMPropertyValues p = Properties(b);
                // Help opens no form: it raises HelpRequested on Tools, which Raised counts.
                List<int> help = Raised(h => Tools().HelpRequested += h, h => Tools().HelpRequested -= h, () =>
                {
                    // The order of the clicks matters: the opened list below must start with the
                    // view, then the related BOM's properties.
                    foreach (string s in new[] { "nbiView", "nbiRelatedStandardBOM", "nbiHelp" }) Click(p, s);
                });
                Ui.Field<TabControl>(p, "tcBOM").SelectedTab = Ui.Field<TabPage>(p, "tpBOMView");
                TreeList tl = Ui.Field<TreeList>(p, "xtlBOM");
                Select(tl, 1);
                // OnMouseDoubleClick is protected on Control, so it is invoked by reflection on
                // the tree with the first item selected; it should open that item's part details.
                typeof(Control).GetMethod("OnMouseDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(tl, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0) });
                Ui.Pump(300);
                p.Close();
                // Exactly one HelpRequested raise, from nbiHelp.
                Assert.Single(help);
            }
            Assert.Equal(new[] { "frmBOMExplorerComprehensiveView", "frmBOMPropertyValues", "frmPartDetails" }, opened.ToArray());
            Assert.Equal(iStd, iRelated);
        }

        /// <summary>Completes and releases the BOM through its properties screen, as the user does.</summary>
        private static void Release(int iBomId)
        {
            // Answer set to Yes with Answer as the dialog callback confirms each step and fills in
            // the comment and mail dialogs.
            using (new Ui { Answer = DialogResult.Yes, OnDialog = Answer })
            {
                frmBOMPropertyValues p = Properties(iBomId);
                // Completion must come before release; the release rule tested below refuses a BOM
                // that is not completed.
                Click(p, "nbiCompletion");
                Click(p, "nbiRelease");
                p.Close();
            }
            Assert.Equal(2, Status(iBomId));
        }

        /// <summary>The host's change process (nothing in this program revises): the BOM goes to revision 1, in work, without item 20.</summary>
        private static void Revise(int iBomId)
        {
            // Status 0 with IS_UNDER_REV set puts the BOM back in work at revision 1, as the
            // change process leaves it.
            Db.Exec("UPDATE BOM_HDR SET INT_REV_NO = 1, INT_REV_NO_INDEX = 1, BOM_STATUS = 0, IS_UNDER_REV = 1 WHERE BOM_ID = @p0", iBomId);
            // Item 20 is marked deleted, not removed, so the current revision no longer lists it
            // while its row stays.
            Db.Exec("UPDATE BOM_DTL SET IS_DELETED = 1 WHERE BOM_ID = @p0 AND ITEM_NO = 20", iBomId);
        }

        [Fact]
        public void OldRevisions_ShowTheReleasedItemsUnderTheBOMExportThemAndRequestCRAndCN()
        {
            // Revision 0 of the BOM: item 10 and, as item 20, a sub-assembly with its own BOM of two items.
            string[] sParts = { "LCTOP", "LCITEM", "LCSUB", "LCS1", "LCS2" };
            // Each part number gets a unique suffix after a dash; the tree check later splits at
            // the dash to compare by the fixed prefix.
            int[] iParts = sParts.Select(x => Db.Part(x + "-" + Db.NextId())).ToArray();
            // The sub-assembly BOM is LCSUB with items LCS1 and LCS2.
            int iSubBom = Db.Bom(iParts[2], iParts[3], iParts[4]);
            int b = Db.Bom(iParts[0], iParts[1], iParts[2]);
            // Linking the LCSUB item row to the sub-assembly's BOM lets the old revision tree
            // expand it.
            Db.Exec("UPDATE BOM_DTL SET CHILD_BOM_ID = @p0 WHERE BOM_ID = @p1 AND CHILD_PART_ID = @p2", iSubBom, b, iParts[2]);
            // Both are completed and released through the program (the sub-assembly first), which keeps their items with the revision.
            Release(iSubBom);
            Release(b);
            // Later both move to revision 1 and drop item 20; the sub-assembly's revision 1 is released too.
            Revise(b);
            // Revising the sub-assembly and releasing its revision 1 means the tree of revision 0
            // must show the items released with revision 0, not the current ones.
            Revise(iSubBom);
            Release(iSubBom);
            // The file is deleted first, so its existence at the end proves the export wrote it.
            string sFile = Path.Combine(Path.GetTempPath(), "lc-oldrev-" + b + ".xls");
            File.Delete(sFile);
            int iRevisions = 0, iRoots = 0;
            var shown = new List<string>();
            var offered = new List<bool>();
            string sSeen = "";
            using (var ui = new Ui())
            {
                ui.OnDialog = f =>
                {
                    var r = f as frmViewOldRevisions;
                    if (r != null) return Later(r, delegate
                    {
                        // Only revision 0 lies before the current revision 1, so one entry is
                        // expected in the combo.
                        iRevisions = Ui.Field<ComboBox>(r, "cboRevision").Items.Count;
                        TreeList tl = Ui.Field<TreeList>(r, "xtlBOM");
                        iRoots = tl.Nodes.Count;
                        Action<DevExpress.XtraTreeList.Nodes.TreeListNode, string> add = null;
                        // Walks the tree depth first, adding one space of indent per level, so
                        // nesting shows in the recorded strings.
                        add = (n, sIndent) =>
                        {
                            shown.Add(sIndent + n["PART_NO"].ToString().Split('-')[0]);
                            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode c in n.Nodes) add(c, sIndent + " ");
                        };
                        add(tl.Nodes[0], "");
                        Select(tl, 0);
                        ContextMenuStrip m = Ui.Field<ContextMenuStrip>(r, "cmnuDocument");
                        // OnOpening is protected, so it is invoked by reflection to run the menu's
                        // opening logic, which sets which items are enabled, before their state is
                        // read.
                        typeof(ToolStripDropDown).GetMethod("OnOpening", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .Invoke(m, new object[] { new System.ComponentModel.CancelEventArgs() });
                        foreach (string s in new[] { "tsmShowCN", "tsmShowCR", "tsmExportToExcel" })
                        {
                            ToolStripMenuItem i = Ui.Field<ToolStripMenuItem>(r, s);
                            offered.Add(i.Enabled);
                            // Each item is clicked after its Enabled state is recorded, whether or
                            // not it is offered.
                            i.PerformClick();
                        }
                    });
                    // The type and text of each dialog are kept for the message of the file
                    // assertion, to show what appeared when the export wrote nothing.
                    sSeen += f.GetType().FullName + ": " + Ui.Text(f) + ";";
                    // Ui.SaveAs returns true when it took the dialog as a save dialog and answered
                    // it with sFile.
                    if (Ui.SaveAs(f, sFile)) return true;
                    return false;
                };
                frmBOMExplorer ex = Explorer(b);
                Click(ex, "nbiRevisions");
                ex.Close();
            }
            Assert.Equal(1, iRevisions);
            Assert.Equal(1, iRoots);
            // The sub-assembly shows the two items of its revision released with the BOM's revision 0.
            Assert.Equal(new[] { "LCTOP", " LCITEM", " LCSUB", "  LCS1", "  LCS2" }, shown.ToArray());
            Assert.Equal(new[] { true, true, true }, offered.ToArray());
            // Nothing of the host takes Show CN / Show CR here: they are recorded as requests for revision 0 of the BOM.
            Assert.Equal(1L, Db.Scalar("SELECT COUNT(*) FROM APP_REQUESTS WHERE REQUEST_TYPE = 'ShowCN' AND PARAMS = @p0", "ids=" + b + ",0,8"));
            Assert.Equal(1L, Db.Scalar("SELECT COUNT(*) FROM APP_REQUESTS WHERE REQUEST_TYPE = 'Show_Cr' AND PARAMS = @p0", "ids=" + b + ",0,8"));
            Assert.True(File.Exists(sFile), sSeen);
            // Levels reads the exported sheet back as outline numbers and part numbers, so the
            // export must keep the same nesting as the tree.
            Assert.Equal(new[] { "1 LCTOP", "1.1 LCITEM", "1.2 LCSUB", "1.2.1 LCS1", "1.2.2 LCS2" }, global::BOM.Tests.Explorer.ExplorerTests.Levels(sFile));
        }

        [Fact]
        public void DeletedItems_ListTheItemsDeletedFromTheBOM()
        {
            int b = NewBom();
            // The second item is marked deleted, so exactly one row should be listed.
            Db.Exec("UPDATE BOM_DTL SET IS_DELETED = 1 WHERE BOM_ID = @p0 AND ITEM_NO = 20", b);
            int iRows = -1;
            using (var ui = new Ui())
            {
                ui.OnDialog = f =>
                {
                    // The list is read inside the handler, then the form is closed and taken.
                    if (!(f is frmDeletedItems)) return false;
                    iRows = Ui.Field<TreeList>(f, "xtlBOM").Nodes.Count;
                    f.Close();
                    return true;
                };
                frmBOMExplorer ex = Explorer(b);
                Click(ex, "nbiDeletedItems");
                ex.Close();
            }
            Assert.Equal(1, iRows);
        }

        [Fact]
        public void AlternatesAndVariants_ListAddAndView()
        {
            int b = NewBom();
            // The alternate is a second BOM on the same parent part, with one item of its own.
            int iAlt = Db.Bom(Convert.ToInt32(Hdr(b)["PARENT_PART_ID"]), Db.Part("LC" + Db.NextId()));
            // BOM_ALT = 1 with IS_VARIANT = 0 makes it an alternate rather than a variant.
            Db.Exec("UPDATE BOM_HDR SET BOM_ALT = 1, IS_VARIANT = 0 WHERE BOM_ID = @p0", iAlt);
            var opened = new List<string>();
            var listed = new List<string>();
            using (var ui = new Ui())
            {
                ui.OnDialog = f =>
                {
                    opened.Add(f.GetType().Name);
                    var a = f as frmAlternateandVariant;
                    if (a == null) return false;
                    return Later(a, delegate
                    {
                    TreeList tl = Ui.Field<TreeList>(a, "xtlAltVar");
                    // Column 6 of each child row holds a BOM id as text, which is compared with
                    // iAlt.
                    foreach (DevExpress.XtraTreeList.Nodes.TreeListNode n in tl.Nodes[0].Nodes) listed.Add(n.GetValue(6).ToString());
                    Select(tl, 0);
                    // With the root selected, Add opens the new BOM dialog; with the first child
                    // selected, View opens the comprehensive view.
                    Ui.Field<ToolStripMenuItem>(a, "tsmAddAD").PerformClick();
                    tl.FocusedNode = tl.Nodes[0].Nodes[0]; tl.Selection.Clear(); tl.Selection.Add(tl.Nodes[0].Nodes[0]);
                    Ui.Field<ToolStripMenuItem>(a, "tsmView").PerformClick();
                    });
                };
                frmBOMPropertyValues p = Properties(b);
                Click(p, "nbiAltVar");
                p.Close();
            }
            Assert.Contains(iAlt.ToString(), listed);
            // The order of the opened forms is checked: the list, then the add dialog, then the
            // view.
            Assert.Equal(new[] { "frmAlternateandVariant", "frmNewBOM", "frmBOMExplorerComprehensiveView" }, opened.ToArray());
        }

        [Fact]
        public void GeneratedBOM_ListsTheBOMsOfAStandardBOMAndOpensTheirProperties()
        {
            int iStd = NewBom();
            int iGen = NewBom();
            // Category 1 on both, with iGen's STD_BOM_ID pointing at iStd, makes iGen a BOM
            // generated from the standard BOM.
            Db.Exec("UPDATE BOM_HDR SET BOM_CATEGORY_ID = 1 WHERE BOM_ID = @p0", iStd);
            Db.Exec("UPDATE BOM_HDR SET STD_BOM_ID = @p1, BOM_CATEGORY_ID = 1 WHERE BOM_ID = @p0", iGen, iStd);
            int iRows = -1, iOpened = 0;
            string sPart = null;
            using (var ui = new Ui())
            {
                ui.OnDialog = f =>
                {
                    var p = f as frmBOMPropertyValues;
                    // The properties form opened by the double click is read and closed at once,
                    // so its id and parent part can be asserted.
                    if (p != null) { iOpened = p.BOM_ID; sPart = Property(p, "Parent Part Number"); p.Close(); return true; }
                    if (!(f is frmViewGeneratedBOM)) return false;
                    return Later(f, delegate
                    {
                        TreeList tl = Ui.Field<TreeList>(f, "xtlBOM");
                        iRows = tl.Nodes.Count;
                        Select(tl, 0);
                        // OnDoubleClick is protected, so the tree's double click is raised by
                        // reflection on the first row.
                        typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(tl, new object[] { EventArgs.Empty });
                    });
                };
                // A material BOM's properties offer its generated BOMs (the explorer's link is hidden).
                frmBOMPropertyValues p = Properties(iStd, CEnum.BOMCategory.CATEGORY_MATERIAL);
                // This item opens the list of generated BOMs for the standard BOM.
                Click(p, "nbiGeneratedBOM");
                p.Close();
            }
            Assert.Equal(1, iRows);
            Assert.Equal(iGen, iOpened);
            Assert.StartsWith("LC", sPart);
        }

        [Fact]
        public void Lifecycle_FromExplorer_ValidateCompleteRevokeRelease()
        {
            int b = NewBom();
            // Counts existing mails first, so the final check only counts what this run sent.
            int iMails = Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM MAIL_OUTBOX WHERE OBJECT_ID = @p0", b));
            using (var ui = new Ui { Answer = DialogResult.Yes, OnDialog = Answer })
            {
                frmBOMExplorer ex = Explorer(b);
                TreeList tl = Ui.Field<TreeList>(ex, "xtlBOM");
                Select(tl, 1);
                Click(ex, "nbiValidate");                   // a plain item row has no BOM of its own to validate
                // Validating an item row shows nothing, so Seen is still empty.
                Assert.Empty(ui.Seen);
                Select(tl, 0);
                // Validation of the root leaves the status at 0; only completion moves it.
                Click(ex, "nbiValidate");
                Assert.Equal(0, Status(b));
                Menu(ex, "tsmCompleteBOM");
                Assert.Equal(1, Status(b));
                // The root is reselected before each action, so each one acts on the BOM row.
                Select(tl, 0);
                // Revoke takes a completed BOM back to 0 and stores the comment given in the input
                // box.
                Click(ex, "nbiRevoke");
                DataRow r = Hdr(b);
                Assert.Equal(0, Convert.ToInt32(r["BOM_STATUS"]));
                Assert.Equal(Comment, r["COMMENT_ON_REVOKE"]);
                Select(tl, 0);
                // Completed again, then released through the context menu.
                Click(ex, "nbiCompletion");
                Select(tl, 0);
                Menu(ex, "tsmReleaseBOM");
                ex.Close();
                Assert.Contains(ui.Seen, s => s.Contains("validated successfully"));
                // Guards against the validation query failing with a database error that would
                // still show a message.
                Assert.DoesNotContain(ui.Seen, s => s.Contains("syntax error"));
            }
            DataRow h = Hdr(b);
            Assert.Equal(2, Convert.ToInt32(h["BOM_STATUS"]));
            Assert.Equal("RELEASED", h["STATUS"]);
            Assert.Equal(Comment, h["COMMENT_ON_COMPLETE"]);
            Assert.Equal(Comment, h["COMMENT_ON_RELEASE"]);
            // Trimmed because the column may hold padded text.
            Assert.Equal("ADMIN", h["RELEASED_BY"].ToString().Trim());
            // Releasing writes one history row for the BOM.
            Assert.Equal(1L, Db.Scalar("SELECT COUNT(*) FROM BOM_HDR_REV WHERE BOM_ID = @p0", b));
            // Three more mails to ADMIN are expected from this sequence.
            Assert.Equal(iMails + 3, Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM MAIL_OUTBOX WHERE OBJECT_ID = @p0 AND TO_LOGIN = 'ADMIN'", b)));
        }

        [Fact]
        public void Lifecycle_CompleteAllAndReleaseAll_ChangeTheChildBOMsToo()
        {
            int iChildPart = Db.Part("LC" + Db.NextId());
            int iChildBom = Db.Bom(iChildPart, Db.Part("LC" + Db.NextId()));
            int b = Db.Bom(Db.Part("LC" + Db.NextId()), iChildPart);
            // The child BOM is linked to b's single item, so "all" actions have a child BOM to
            // reach.
            Db.Exec("UPDATE BOM_DTL SET CHILD_BOM_ID = @p1 WHERE BOM_ID = @p0", b, iChildBom);
            using (var ui = new Ui { Answer = DialogResult.Yes, OnDialog = Answer })
            {
                frmBOMExplorer ex = Explorer(b);
                Click(ex, "nbiCompletionAll");
                // Completion for all moves both the BOM and its child BOM to status 1.
                Assert.Equal(new[] { 1, 1 }, new[] { Status(b), Status(iChildBom) });
                // Reselects the root before releasing all, as the other tests do after each
                // action.
                Select(Ui.Field<TreeList>(ex, "xtlBOM"), 0);
                Click(ex, "nbiReleaseAll");
                ex.Close();
            }
            Assert.Equal(new[] { 2, 2 }, new[] { Status(b), Status(iChildBom) });
        }

        [Fact]
        public void Lifecycle_FromProperties_CompleteAndReleaseRefreshTheHeader()
        {
            int b = NewBom();
            using (var ui = new Ui { Answer = DialogResult.Yes, OnDialog = Answer })
            {
                frmBOMPropertyValues p = Properties(b);
                Click(p, "nbiCompletion");
                // The header is read straight from the open screen after each click, so the screen
                // must refresh itself.
                Assert.Equal("COMPLETED", Property(p, "BOM Status"));
                Click(p, "nbiRelease");
                Assert.Equal("RELEASED", Property(p, "BOM Status"));
                Assert.Equal(Comment, Property(p, "Comment on Release"));
                p.Close();
            }
            Assert.Equal(2, Status(b));
        }

        [Fact]
        public void ReviseAndFastTrack_OfAReleasedBOM_RecordTheHostsChangeRequests()
        {
            int b = NewBom();
            // Set released directly in the database, since only a released BOM is offered revise
            // and fast track.
            Db.Exec("UPDATE BOM_HDR SET BOM_STATUS = 2 WHERE BOM_ID = @p0", b);
            using (new Ui())
            {
                frmBOMExplorer ex = Explorer(b);
                frmBOMPropertyValues p = Properties(b);
                // Three revise clicks (explorer item, explorer menu, properties item) and two
                // fast-track clicks must each record one request.
                Click(ex, "nbiRevise");
                Select(Ui.Field<TreeList>(ex, "xtlBOM"), 0);
                Menu(ex, "tsmReviseBOM");
                Click(p, "nbiRevise");
                Click(ex, "nbiFastTrackRevision");
                Click(p, "nbiFastTrakCR");
                p.Close();
                ex.Close();
            }
            // Nothing of the host takes the change requests here: each is recorded for the host (kind and ids).
            Func<string, long> requests = k => (long)Db.Scalar("SELECT COUNT(*) FROM APP_REQUESTS WHERE REQUEST_TYPE = @p0 AND PARAMS LIKE @p1", k, "ids=" + b + ",%");
            Assert.Equal(3L, requests("RaiseBOMCR"));
            Assert.Equal(2L, requests("FastTrakBOMCR"));
        }

        [Fact]
        public void CompletionReleaseAndReviseWithNoRowSelectedLeaveOneTreeHandlerEach()
        {
            int b = NewBom();
            // Each status gets the one action offered at it; clearing the selection means the
            // action has no row to act on.
            string[] sItems = { "nbiCompletion", "nbiRelease", "nbiRevise" };   // offered for a BOM of status 0, 1, 2
            for (int iStatus = 0; iStatus < sItems.Length; iStatus++)
            {
                // Status is set per round, so each round starts at the status its action needs.
                Db.Exec("UPDATE BOM_HDR SET BOM_STATUS = @p1 WHERE BOM_ID = @p0", b, iStatus);
                using (new Ui { Answer = DialogResult.Yes, OnDialog = Answer })
                {
                    frmBOMExplorer ex = Explorer(b);
                    TreeList tl = Ui.Field<TreeList>(ex, "xtlBOM");
                    tl.Selection.Clear();
                    Click(ex, sItems[iStatus]);
                    // Reads the private delegate field that TreeList keeps for the named event by
                    // reflection and counts its handlers.
                    Func<string, int> handlers = e => ((Delegate)typeof(TreeList).GetField(e, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(tl)).GetInvocationList().Length;
                    // Exactly one handler on each event means the action, run without a selection,
                    // left the tree's handlers as it found them rather than dropping or doubling
                    // them.
                    Assert.True(handlers("SelectionChanged") == 1 && handlers("FocusedNodeChanged") == 1, sItems[iStatus]);
                    ex.Close();
                }
                // With no row selected the action changes nothing, so the status stays at the
                // round's value.
                Assert.Equal(iStatus, Status(b));
            }
        }

        [Fact]
        public void ReviseAndFastTrack_OfADocumentOfTheBOM_RaiseItsChangeRequests()
        {
            int b = NewBom();
            int iDoc = Db.NextId();
            // A released document, status 2, so revise and fast track are offered on it.
            Db.Exec("INSERT INTO DOC_INFO (IDOC_ID, DOC_NO, DOC_DESCRIPTION, DOC_STATUS) VALUES (@p0, @p1, 'drawing', 2)", iDoc, "DOC" + iDoc);
            // The document is linked to the BOM's parent part, which is how the properties'
            // document tab finds it.
            Db.Exec("INSERT INTO PART_DOCUMENTS (PART_ID, IDOC_ID, LINK_TYPE) VALUES (@p0, @p1, 1)", Hdr(b)["PARENT_PART_ID"], iDoc);
            Shared.Tools t = Tools();
            using (new Ui())
            {
                frmBOMPropertyValues p = Properties(b);
                Ui.Field<TabControl>(p, "tcBOM").SelectedTab = Ui.Field<TabPage>(p, "tpDocument");
                Select(Ui.Field<TreeList>(p, "xtlDocs"), 0);
                // Each menu item should raise its Tools event once with the document's id as the
                // first value.
                List<int> revise = Raised(h => t.DocumentCRRaised += h, h => t.DocumentCRRaised -= h, () => Ui.Field<ToolStripMenuItem>(p, "mnuRevise").PerformClick());
                List<int> fast = Raised(h => t.FastTrakDocumentCRRaised += h, h => t.FastTrakDocumentCRRaised -= h, () => Ui.Field<ToolStripMenuItem>(p, "mnuFastTrackCR").PerformClick());
                p.Close();
                Assert.Equal(new[] { iDoc }, revise);
                Assert.Equal(new[] { iDoc }, fast);
            }
        }

        [Fact]
        public void Workflow_AssignReassignShowRouteAndFlushFromProperties()
        {
            int b = NewBom();
            // The BOM's workflow run, if any; one row after assigning, none after flushing.
            Func<DataTable> run = () => Db.Table("SELECT CURRENT_STAGE_ID, STATUS FROM WF_RUN WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 'BOM'", b);
            using (var ui = new Ui { Answer = DialogResult.Yes })
            {
                ui.OnDialog = f =>
                {
                    if (f is Workflow.frmAssignWF) { ((Button)f.AcceptButton).PerformClick(); return true; }
                    // Matched by type name, like the workflow viewer below.
                    if (f.GetType().Name == "frmSelectUsersList")
                    {
                        DataGridView g = f.Controls.OfType<DataGridView>().First();
                        // Selects the ADMIN row so reassigning puts ADMIN on the current stage.
                        g.Rows.Cast<DataGridViewRow>().First(x => x.Cells["LOGIN_NAME"].Value.ToString() == "ADMIN").Selected = true;
                        ((Button)f.AcceptButton).PerformClick();
                        return true;
                    }
                    if (f.GetType().Name != "frmWorkflowViewer") return false;
                    f.Close();
                    return true;
                };
                frmBOMPropertyValues p = Properties(b);
                Click(p, "nbiAssignWFx");
                Assert.Equal(1, run().Rows.Count);
                // Replaces the stage's resources with another login, so reassigning has something
                // to change back to ADMIN.
                Db.Exec("UPDATE WF_RUN_STAGE_RES_LIST_PRES SET LOGIN_NAME = 'NOBODY' WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 'BOM'", b);
                Click(p, "navBarItemReassignResource");
                // Joins on the run's current stage, so only ADMIN as a resource of the current
                // stage counts.
                Assert.Equal(1L, Db.Scalar("SELECT COUNT(*) FROM WF_RUN_STAGE_RES_LIST_PRES S JOIN WF_RUN R ON R.RUN_ID = S.RUN_ID AND R.CURRENT_STAGE_ID = S.STAGE_ID " +
                                            "WHERE R.OBJECT_ID = @p0 AND R.OBJECT_TYPE = 'BOM' AND S.LOGIN_NAME = 'ADMIN'", b));
                p.Close();

                // Reopened, the properties offer the running workflow: show, flush and (stage user) route.
                p = Properties(b);
                // While a workflow runs, assigning another is not offered.
                Assert.False(Nbi(p, "nbiAssignWFx").Enabled);
                Click(p, "nbiShow");
                Click(p, "nbiRoute");
                // The viewer titles in Seen show that both the BOM's workflow and the task route
                // were opened.
                Assert.Contains(ui.Seen, s => s.StartsWith("Workflow - BOM"));
                Assert.Contains(ui.Seen, s => s.StartsWith("Workflow - Task"));
                Click(p, "nbiFlush");
                // Flush ends the run, so assigning is offered again.
                Assert.True(Nbi(p, "nbiAssignWFx").Enabled);
                p.Close();
            }
            Assert.Equal(0, run().Rows.Count);
        }

        [Fact]
        public void TaskWorkflow_OfALinkedBOMIsShown_OfAnUnlinkedOneIsRefusedWithTheProgramsMessage()
        {
            int b = NewBom();
            int iTask = Db.NextId(), iRun = Db.NextId();
            // Links a task to the BOM and gives that task a running workflow, as the task module
            // does.
            Db.Exec("INSERT INTO WBS_TASK_LINK (TASK_ID, OBJECT_TYPE, OBJECT_ID) VALUES (@p0, 'BOM', @p1)", iTask, b);
            Db.Exec("INSERT INTO WF_RUN (RUN_ID, WF_TEAM_ID, OBJECT_ID, OBJECT_TYPE, CURRENT_STAGE_ID, STATUS, PURPOSE, IS_GUIDED) VALUES (@p0, 1, @p1, 'TSK', 1, 0, 0, 1)", iRun, iTask);
            using (var ui = new Ui())
            {
                frmBOMPropertyValues p = Properties(b);
                // A BOM linked to a task hides its own workflow item in favour of the task's.
                Assert.False(Nbi(p, "nbiShow").Visible);
                string sLog = Path.Combine(Db.Tools().LocalUserAppDataPath, "ErrorLog.txt");
                Func<string> fLog = () => File.Exists(sLog) ? File.ReadAllText(sLog) : "";
                // The log's length before the click, so only what this click writes is searched
                // for the form's name.
                int iLogged = fLog().Length;
                Click(p, "navBarItemTaskWorkflow");
                Assert.Contains(ui.Seen, x => x.StartsWith("Workflow - ProcessPlan: Workflow") && x.Contains("on TSK " + iTask));
                // An error logged from the properties form would show its name in the new part of
                // the log.
                Assert.DoesNotContain("frmBOMPropertyValues", fLog().Substring(iLogged));
                // Once the task module unlinks the BOM, the same item tells that no task is linked.
                Db.Exec("DELETE FROM WBS_TASK_LINK WHERE TASK_ID = @p0", iTask);
                Click(p, "navBarItemTaskWorkflow");
                p.Close();
                Assert.Contains(ui.Seen, x => x.Contains("This BOM is not linked to any tasks"));
            }
            // Reopened, the unlinked BOM offers its own workflow instead of the task's.
            using (new Ui())
            {
                frmBOMPropertyValues p = Properties(b);
                // Without the link the screen shows its own workflow item and hides the task's.
                Assert.True(Nbi(p, "nbiShow").Visible);
                Assert.False(Nbi(p, "navBarItemTaskWorkflow").Visible);
                p.Close();
            }
        }

        #endregion

        #region Rules

        [Fact]
        public void Release_IsRefusedForABOMThatIsNotCompleted()
        {
            int b = NewBom();
            using (var ui = new Ui { Answer = DialogResult.Yes, OnDialog = Answer })
            {
                frmBOMPropertyValues p = Properties(b);
                Click(p, "nbiRelease");
                p.Close();
                // The refusal message is shown and, as the status check below proves, nothing
                // changes.
                Assert.Contains(ui.Seen, s => s.Contains("Only a completed BOM can be released"));
            }
            Assert.Equal(0, Status(b));
        }

        [Fact]
        public void Release_IsRefusedWhileItemPartsAreNotReleased()
        {
            // Item parts at status 0 are not released, while the BOM itself is set completed so
            // only the item rule can refuse.
            int b = NewBom(0);
            Db.Exec("UPDATE BOM_HDR SET BOM_STATUS = 1 WHERE BOM_ID = @p0", b);
            DataTable dtShown = null;
            using (var ui = new Ui { Answer = DialogResult.Yes })
            {
                ui.OnDialog = f =>
                {
                    // Every other dialog goes to Answer; the help grid's table is kept and the
                    // grid left to Ui.
                    if (!(f is Utilities.frmHelpGrid)) return Answer(f);
                    dtShown = (DataTable)Ui.Field<DataGridView>(f, "grdHelp").DataSource;
                    return false;
                };
                frmBOMExplorer ex = Explorer(b);
                Click(ex, "nbiRelease");
                ex.Close();
            }
            Assert.Equal(1, Status(b));
            // One "not released" row for each of the two item parts.
            Assert.Equal(2, dtShown.Select("DESCRIPTION = 'The part is not released.'").Length);
        }

        [Fact]
        public void Release_OfABOMUnderRevisionReleasesItsChangeNotice()
        {
            int b = NewBom();
            // A completed BOM at revision 1 under revision, with a change notice holding it at
            // that revision.
            Db.Exec("UPDATE BOM_HDR SET BOM_STATUS = 1, INT_REV_NO = 1, INT_REV_NO_INDEX = 1, IS_UNDER_REV = 1 WHERE BOM_ID = @p0", b);
            int iDcn = Db.NextId();
            Db.Exec("INSERT INTO DCN_MST (DCN_ID, DCN_NO, STATUS) VALUES (@p0, @p1, 0)", iDcn, "CN" + iDcn);
            Db.Exec("INSERT INTO DCN_OBJECTS (DCN_ID, OBJECT_ID, OBJECT_TYPE, REVISION_NO) VALUES (@p0, @p1, 8, 1)", iDcn, b);
            using (new Ui { Answer = DialogResult.Yes, OnDialog = Answer })
            {
                frmBOMExplorer ex = Explorer(b);
                Click(ex, "nbiRelease");
                ex.Close();
            }
            DataRow h = Hdr(b);
            Assert.Equal(2, Convert.ToInt32(h["BOM_STATUS"]));
            Assert.Equal(0, Convert.ToInt32(h["IS_UNDER_REV"]));
            // Releasing the BOM also moves its change notice to status 2.
            Assert.Equal(2, Convert.ToInt32(Db.Scalar("SELECT STATUS FROM DCN_MST WHERE DCN_ID = @p0", iDcn)));
            // The history row is written for revision 1.
            Assert.Equal(1L, Db.Scalar("SELECT COUNT(*) FROM BOM_HDR_REV WHERE BOM_ID = @p0 AND INT_REV_NO = 1", b));
        }

        [Fact]
        public void LifeCycle_IsRefusedToAUserWithoutRights()
        {
            int b = NewBom();
            string sLogin = "LCOFF" + Db.NextId();
            // USERDISABLED = 1 makes the new login a disabled user.
            Db.Exec("INSERT INTO USER_MSTR (USER_ID, LOGIN_NAME, USER_NAME, USERDISABLED) VALUES (@p1, @p0, @p0, 1)", sLogin, Db.NextId());
            Shared.Tools t = new Shared.Tools();
            // The login name is held in a private field of Tools, so it is set by reflection
            // before the explorer takes this Tools.
            typeof(Shared.Tools).GetField("msLoginName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(t, sLogin);
            using (var ui = new Ui { Answer = DialogResult.Yes, OnDialog = Answer })
            {
                frmBOMExplorer ex = Explorer(b, t);
                // The root is reselected before each click, so both actions target the BOM and are
                // refused for the login.
                foreach (string s in new[] { "nbiValidate", "nbiCompletion" }) { Select(Ui.Field<TreeList>(ex, "xtlBOM"), 0); Click(ex, s); }
                ex.Close();
                // One "is disabled" message for each of the two refused actions.
                Assert.Equal(2, ui.Seen.Count(x => x.Contains(sLogin + " is disabled")));
            }
            // Neither action went through, so the BOM stays in work.
            Assert.Equal(0, Status(b));
        }

        #endregion
    }
}
