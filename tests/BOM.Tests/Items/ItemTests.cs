/*
 * Tests the item dialog frmBOMDetails by driving the real WinForms screens: each test seeds parts
 * and BOM rows with SQL, maps dialog names to step actions through Driver, then opens the dialog
 * from the explorer, from the map-items menu or from the BOM properties screen. A step runs later
 * on the dialog's own message loop. It fills controls, clicks buttons and captures values into
 * locals, and the test asserts on them once the explorer is closed. Results are checked three
 * ways: the captured control text, the strings gathered in ui.Seen, and the rows left in BOM_DTL
 * and its related tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList;
using WBizLogics;
using Xunit;

namespace BOM.Tests.Items
{
    /// <summary>
    /// Item jobs of frmBOMDetails: opened from the BOM Explorer (add item, item details, map items) or through
    /// BOMUtilities as the explorer and the BOM properties open it; its dialogs are driven as a user would.
    /// </summary>
    public class ItemTests
    {

        /// <summary>
        /// Forwards to Ui.Field with the control's field name, so tests reach private controls by
        /// the names the forms declare; a wrong type argument or name surfaces at the call site.
        /// </summary>
        private static T F<T>(object o, string s) { return Ui.Field<T>(o, s); }

        /// <summary>
        /// Calls a protected On… method of the control through reflection, so its event handlers
        /// run without focus moving or a real click.
        /// </summary>
        private static void Raise(Control c, string sMethod, EventArgs e)
        {
            // The lookup wants exactly one parameter of e's runtime type, so OnLinkClicked is
            // matched by passing LinkLabelLinkClickedEventArgs. If no such method exists,
            // GetMethod yields null and Invoke throws. An exception inside the handler arrives
            // wrapped in TargetInvocationException.
            c.GetType().GetMethod(sMethod, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
        }

        /// <summary>Drives the dialogs named in oSteps (after they have shown); other dialogs get ui.Answer or Cancel.</summary>
        private static Ui Driver(Dictionary<string, Action<Form>> oSteps, DialogResult eAnswer = DialogResult.OK)
        {
            // eAnswer is stored on the Ui for every dialog the step table does not cover; tests
            // that must confirm a question pass DialogResult.Yes here.
            var ui = new Ui { Answer = eAnswer };
            // The handler returns true to claim a dialog and false to leave it alone; its only
            // state is oSteps and ui.Seen, which is shared by all steps of one test.
            ui.OnDialog = f =>
            {
                Action<Form> a;
                // The form's Name is tried before its type name, so a step keyed by Name wins when
                // both would match; a form matching neither key is not claimed.
                if (!oSteps.TryGetValue(f.Name, out a) && !oSteps.TryGetValue(f.GetType().Name, out a)) return false;
                // The step is queued with BeginInvoke instead of run inline, so the handler
                // returns first and the action works on a form whose message loop is running;
                // nested dialogs opened by the step are claimed the same way.
                f.BeginInvoke(new Action(() =>
                {
                    // A throwing step is recorded as a "step failed:" entry in ui.Seen rather than
                    // propagated, so a test must check ui.Seen (as the vendor test does) to notice
                    // it.
                    try { a(f); }
                    catch (Exception e) { ui.Seen.Add("step failed: " + e); }
                    finally { if (!f.IsDisposed && f.Visible) f.Close(); }
                }));
                // The dialog stays claimed even though its step has not run yet.
                return true;
            };
            // The Ui is returned undisposed; every caller wraps it in using, so its lifetime spans
            // the opening of the explorer and the closing of it.
            return ui;
        }

        /// <summary>The explorer on a BOM, opened for edit (toolbar Edit), with the row of iItemId (or the BOM row) selected.</summary>
        private static frmBOMExplorer Explorer(int iBomId, int iItemId = 0)
        {
            // The frmBOMExplorer constructor takes the tools by ref, hence the local.
            Shared.Tools oTools = Db.Tools();
            // iParentBOMId is set in the initializer, before Show, so the form loads that BOM.
            var ex = new frmBOMExplorer(ref oTools, frmBOMExplorer.CalledFrom.Explorer) { iParentBOMId = iBomId };
            ex.Show();
            Ui.Pump(200);
            // Clicking tsbEdit before selecting a node means the selection below is made in edit
            // mode, which the add, edit and map actions rely on.
            F<ToolStripButton>(ex, "tsbEdit").PerformClick();
            TreeList tl = F<TreeList>(ex, "xtlBOM");
            // Clearing first leaves exactly one selected node. FindNodeByFieldValue returns null
            // for an unknown ITEM_ID, and setting Selected on it then throws.
            tl.Selection.Clear();
            (iItemId > 0 ? tl.FindNodeByFieldValue("ITEM_ID", iItemId) : tl.Nodes.FirstNode).Selected = true;
            return ex;
        }

        /// <summary>Edit BOM on the form's nav bar unlocks the item fields; then the part is typed and the field left.</summary>
        private static void EnterPart(Form f, string sPartNo, string sQty)
        {
            // The order matters: nbiEditBOM first, then the part number, then OnLeave. This lets
            // the leave handlers see the part before the quantity is typed.
            Ui.Click(F<NavBarItem>(f, "nbiEditBOM"));
            TextBox txtPartNo = F<TextBox>(f, "txtPartNo");
            txtPartNo.Text = sPartNo;
            // Leave is raised by hand because setting Text does not move focus.
            Raise(txtPartNo, "OnLeave", EventArgs.Empty);
            F<TextBox>(f, "txtQty").Text = sQty;
        }

        /// <summary>
        /// Reads the detail row id of one child part in one BOM; tests use it to select that row in
        /// the explorer and to query the row after the save.
        /// </summary>
        private static int ItemId(int iBomId, int iChildPartId)
        {
            return Convert.ToInt32(Db.Scalar("SELECT ITEM_ID FROM BOM_DTL WHERE BOM_ID=@p0 AND CHILD_PART_ID=@p1", iBomId, iChildPartId));
        }

        /// <summary>
        /// Appends the value returned by Db.NextId to the prefix, so part numbers such as ITC…
        /// carry a numeric suffix.
        /// </summary>
        private static string N(string s) { return s + Db.NextId(); }

        /// <summary>A work-in-progress BOM whose items are standard items (sub-item A of the series).</summary>
        private static int Bom(int iParent, params int[] iChildren)
        {
            // Called with no children, as several tests do, it gives an empty BOM and the UPDATE
            // below touches no rows.
            int iBom = Db.Bom(iParent, iChildren);
            // Every detail row of this BOM is reset to sub-item A with indicator and category 0,
            // whatever Db.Bom wrote there.
            Db.Exec("UPDATE BOM_DTL SET SUB_ITEM_NO='A', ITEM_INDICATOR=0, ITEM_CAT_ID=0 WHERE BOM_ID=@p0", iBom);
            return iBom;
        }

        [Fact]
        public void AddItem_FromExplorer_SavesTheItemWithNextNumber()
        {
            // sNew is kept as text because EnterPart types the part number, while iNew is what the
            // query after the save filters on.
            string sNew = N("ITA");
            int iParent = Db.Part(N("ITP")), iOld = Db.Part(N("ITC")), iNew = Db.Part(sNew);
            // The BOM starts with one item, iOld, so the added item is the second; the assertion
            // below expects number 20 next to the first item's 10.
            int iBom = Bom(iParent, iOld);
            using (var ui = Driver(new Dictionary<string, Action<Form>> {
                { "frmBOMDetails", f => { EnterPart(f, sNew, "3"); F<Button>(f, "btnOk").PerformClick(); } } }))
            {
                frmBOMExplorer ex = Explorer(iBom);
                Ui.Click(F<NavBarItem>(ex, "nbiAddItem"));
                ex.Close();
                // This is checked inside the using, while the Ui that gathered the messages is
                // still alive.
                Assert.Contains(ui.Seen, s => s.Contains("saved successfully"));
            }
            // BASE_UOM_CODE is selected but not asserted; the checks are one row, item number 20,
            // sub-item A and base quantity 3 from the typed "3".
            DataTable dt = Db.Table("SELECT ITEM_NO, SUB_ITEM_NO, BASE_QTY, BASE_UOM_CODE FROM BOM_DTL WHERE BOM_ID=@p0 AND CHILD_PART_ID=@p1", iBom, iNew);
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal(20, Convert.ToInt32(dt.Rows[0]["ITEM_NO"]));
            Assert.Equal("A", dt.Rows[0]["SUB_ITEM_NO"]);
            Assert.Equal(3m, Convert.ToDecimal(dt.Rows[0]["BASE_QTY"]));
        }

        [Fact]
        public void EditItem_FromExplorerItemDetails_SavesTheQuantity()
        {
            int iParent = Db.Part(N("ITP")), iChild = Db.Part(N("ITC"));
            int iBom = Bom(iParent, iChild);
            int iItem = ItemId(iBom, iChild);
            // Captured by the step, because the dialog exists only while the explorer runs.
            string sShown = null;
            using (var ui = Driver(new Dictionary<string, Action<Form>> {
                { "frmBOMDetails", f => {
                    // Read before Edit BOM is clicked, so it shows what the dialog loaded for the
                    // selected item.
                    sShown = F<TextBox>(f, "txtPartNo").Text;
                    Ui.Click(F<NavBarItem>(f, "nbiEditBOM"));
                    F<TextBox>(f, "txtQty").Text = "5";
                    F<Button>(f, "btnOk").PerformClick(); } } }))
            {
                frmBOMExplorer ex = Explorer(iBom, iItem);
                Ui.Click(F<NavBarItem>(ex, "nbiItemDetails"));
                ex.Close();
            }
            // The shown text must equal the child's PART_NO, proving the dialog opened on the
            // selected row and not on the BOM row.
            Assert.Equal(Db.Scalar("SELECT PART_NO FROM PART_MASTER WHERE PART_ID=@p0", iChild), sShown);
            Assert.Equal(5m, Convert.ToDecimal(Db.Scalar("SELECT BASE_QTY FROM BOM_DTL WHERE ITEM_ID=@p0", iItem)));
        }

        [Fact]
        public void RemoveItem_AsksAndMarksTheItemDeleted()
        {
            // A second child is added so the test can prove the removal touches only the selected
            // item.
            int iParent = Db.Part(N("ITP")), iChild = Db.Part(N("ITC")), iOther = Db.Part(N("ITC"));
            int iBom = Bom(iParent, iChild, iOther);
            int iItem = ItemId(iBom, iChild);
            using (var ui = Driver(new Dictionary<string, Action<Form>> {
                { "frmBOMDetails", f => {
                    Ui.Click(F<NavBarItem>(f, "nbiEditBOM"));
                    F<Button>(f, "btnRemove").PerformClick();
                    // DialogResult.Yes answers the removal question; the dialog is then left with
                    // Cancel, and the removal is still expected to have reached the table.
                    F<Button>(f, "btnCancel").PerformClick(); } } }, DialogResult.Yes))
            {
                frmBOMExplorer ex = Explorer(iBom, iItem);
                Ui.Click(F<NavBarItem>(ex, "nbiItemDetails"));
                ex.Close();
            }
            // The row stays in BOM_DTL with IS_DELETED set to 1, while the other child keeps 0.
            Assert.Equal(1, Convert.ToInt32(Db.Scalar("SELECT IS_DELETED FROM BOM_DTL WHERE ITEM_ID=@p0", iItem)));
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("SELECT IS_DELETED FROM BOM_DTL WHERE BOM_ID=@p0 AND CHILD_PART_ID=@p1", iBom, iOther)));
        }
    
        [Fact]
        public void AddItem_PartWithSeveralBoms_AsksWhichBomTheItemUses()
        {
            string sSub = N("ITS");
            int iParent = Db.Part(N("ITP")), iSub = Db.Part(sSub), iLeaf = Db.Part(N("ITC"));
            int iBom = Bom(iParent);
            // Both sub-BOMs share the parent iSub and the same leaf; only BOM_GROUP_ID tells them
            // apart after the UPDATE below.
            int iSubBom1 = Bom(iSub, iLeaf), iSubBom2 = Bom(iSub, iLeaf);
            Db.Exec("UPDATE BOM_HDR SET BOM_GROUP_ID=2 WHERE BOM_ID=@p0", iSubBom2);
            int iOffered = 0;
            using (var ui = Driver(new Dictionary<string, Action<Form>> {
                { "frmBOMDetails", f => { EnterPart(f, sSub, "1"); F<Button>(f, "btnOk").PerformClick(); } },
                { "frmBOMSelection", f => {
                    TreeList tl = F<TreeList>(f, "xtlBOMList");
                    // Counted before selecting, so iOffered records how many BOMs were offered; 2
                    // is expected.
                    iOffered = tl.Nodes.Count;
                    tl.Selection.Clear();
                    tl.FindNodeByFieldValue("BOM_ID", iSubBom2).Selected = true;
                    F<Button>(f, "btnOK").PerformClick(); } } }))
            {
                frmBOMExplorer ex = Explorer(iBom);
                Ui.Click(F<NavBarItem>(ex, "nbiAddItem"));
                ex.Close();
            }
            Assert.Equal(2, iOffered);
            // The new item's CHILD_BOM_ID must be the BOM picked in the selection dialog, not the
            // first one created.
            Assert.Equal(iSubBom2, Convert.ToInt32(Db.Scalar("SELECT CHILD_BOM_ID FROM BOM_DTL WHERE BOM_ID=@p0 AND CHILD_PART_ID=@p1", iBom, iSub)));
        }

        [Fact]
        public void AddItem_PartWithAccessories_AddsTheChosenAccessories()
        {
            string sMain = N("ITM");
            int iParent = Db.Part(N("ITP")), iMain = Db.Part(sMain), iAcc1 = Db.Part(N("ITX")), iAcc2 = Db.Part(N("ITX"));
            // One multi-row INSERT links both accessory parts to iMain with quantity 1 each.
            Db.Exec("INSERT INTO PART_ACCESSORIES (PART_ID, ACC_PART_ID, QTY) VALUES (@p0, @p1, 1), (@p0, @p2, 1)", iMain, iAcc1, iAcc2);
            int iBom = Bom(iParent);
            using (var ui = Driver(new Dictionary<string, Action<Form>> {
                { "frmBOMDetails", f => { EnterPart(f, sMain, "2"); F<Button>(f, "btnOk").PerformClick(); } },
                { "frmAccessoriesList", f => {
                    DataTable dt = ((frmAccessoriesList)f).Accessories.Tables[0];
                    // Only iAcc2 is ticked in the dialog's DataSet; iAcc1 is left unselected and
                    // must not be added.
                    dt.Select("PART_ID=" + iAcc2)[0]["IS_SELECTED"] = 1;
                    F<Button>(f, "btnOK").PerformClick(); } } }, DialogResult.Yes))
            {
                frmBOMExplorer ex = Explorer(iBom);
                Ui.Click(F<NavBarItem>(ex, "nbiAddItem"));
                ex.Close();
                // A message starting with "Accessories" must have been seen, the question that
                // DialogResult.Yes answered.
                Assert.Contains(ui.Seen, s => s.StartsWith("Accessories"));
            }
            DataTable dtItems = Db.Table("SELECT CHILD_PART_ID, BASE_QTY FROM BOM_DTL WHERE BOM_ID=@p0 AND IS_DELETED=0 ORDER BY ITEM_NO", iBom);
            // Ordered by ITEM_NO, the live items must be exactly the main part followed by the
            // ticked accessory, so the unticked one stayed out.
            Assert.Equal(new[] { iMain, iAcc2 }, dtItems.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["CHILD_PART_ID"])).ToArray());
        }

        [Fact]
        public void MapItems_ConfigurablePart_ReplacesTheItemAtItsNumber()
        {
            string sNew = N("ITN");
            int iParent = Db.Part(N("ITP")), iConfig = Db.Part(N("ITK")), iNew = Db.Part(sNew);
            // The selected item must be a configurable part in a BOM whose category is set to 1
            // below for the map-items path to run.
            Db.Exec("UPDATE PART_MASTER SET IS_CONFIGURABLE=1 WHERE PART_ID=@p0", iConfig);
            int iBom = Bom(iParent, iConfig);
            Db.Exec("UPDATE BOM_HDR SET BOM_CATEGORY_ID=1 WHERE BOM_ID=@p0", iBom);
            int iItem = ItemId(iBom, iConfig);
            string sItemNo = null;
            using (var ui = Driver(new Dictionary<string, Action<Form>> {
                { "frmBOMDetails", f => {
                    // The item number is read before the part is replaced; the first item of the
                    // BOM is expected to show as "0010".
                    sItemNo = F<TextBox>(f, "txtItemNumber").Text;
                    EnterPart(f, sNew, "2"); F<Button>(f, "btnOk").PerformClick(); } } }, DialogResult.Yes))
            {
                frmBOMExplorer ex = Explorer(iBom, iItem);
                // Mapping is started from the menu item rather than the nav bar, with
                // DialogResult.Yes answering its questions.
                F<ToolStripMenuItem>(ex, "tsmMapItems").PerformClick();
                ex.Close();
            }
            Assert.Equal("0010", sItemNo);
            // The old ITEM_ID no longer exists at all, not even marked deleted, while the new part
            // takes item number 10, the old item's number.
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM BOM_DTL WHERE ITEM_ID=@p0", iItem)));
            Assert.Equal(10, Convert.ToInt32(Db.Scalar("SELECT ITEM_NO FROM BOM_DTL WHERE BOM_ID=@p0 AND CHILD_PART_ID=@p1", iBom, iNew)));
        }

        [Fact]
        public void Substitutes_AddEditRemove_AreSavedWithTheNewItem()
        {
            string sPart = N("ITC"), sSub1 = N("ITU"), sSub3 = N("ITU");
            // The substitutes are made with Db.Part(…, 0), unlike the main part, which uses the
            // one-argument form.
            int iParent = Db.Part(N("ITP")), iPart = Db.Part(sPart), iSub1 = Db.Part(sSub1, 0), iSub3 = Db.Part(sSub3, 0);
            int iBom = Bom(iParent);
            // Feeds the part numbers to the two frmSubstitutePart dialogs opened for adding, in
            // click order; a third add would make Dequeue throw and show up as a step failure.
            var oSubs = new Queue<string>(new[] { sSub1, sSub3 });
            using (var ui = Driver(new Dictionary<string, Action<Form>> {
                { "frmBOMDetails", f => {
                    EnterPart(f, sPart, "1");
                    F<TabControl>(f, "tbGeneral").SelectedTab = F<TabPage>(f, "tpSubstitute");
                    TreeList tl = F<TreeList>(f, "xtlSubstitutePart");
                    F<Button>(f, "btnAddAltPart").PerformClick();            // sSub1
                    F<Button>(f, "btnAddAltPart").PerformClick();            // sSub3
                    // Selection is set only after both adds, so the node for iSub1 exists in the
                    // tree.
                    tl.Selection.Clear(); tl.FindNodeByFieldValue("SUB_PART_ID", iSub1).Selected = true;
                    F<Button>(f, "btnEditAltPart").PerformClick();           // remarks of sSub1
                    tl.Selection.Clear(); tl.FindNodeByFieldValue("SUB_PART_ID", iSub3).Selected = true;
                    F<Button>(f, "btnRemoveAltPart").PerformClick();

                    F<Button>(f, "btnOk").PerformClick(); } },
                { "frmSubstitutePart", f => {
                    // SubstitutePartID above zero is how the step tells the edit dialog from the
                    // add dialogs; only the edit gets remarks, which is why an empty queue is
                    // never hit.
                    if (((frmSubstitutePart)f).SubstitutePartID > 0) F<TextBox>(f, "txtRemarks").Text = "second source";
                    else F<TextBox>(f, "txtPartNo").Text = oSubs.Dequeue();
                    F<Button>(f, "btnOK").PerformClick(); } } }))
            {
                frmBOMExplorer ex = Explorer(iBom);
                Ui.Click(F<NavBarItem>(ex, "nbiAddItem"));
                ex.Close();
            }
            // Joined through BOM_DTL, because the substitute rows hang off the new item's ITEM_ID.
            DataTable dt = Db.Table("SELECT S.SUB_PART_ID, S.REMARKS FROM BOM_SUBSTITUTE_PARTS S JOIN BOM_DTL D ON D.ITEM_ID=S.ITEM_ID WHERE D.BOM_ID=@p0", iBom);
            // Two were added and iSub3 removed, so one row is left: iSub1 carrying the remarks
            // from the edit.
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal(iSub1, Convert.ToInt32(dt.Rows[0]["SUB_PART_ID"]));
            Assert.Equal("second source", dt.Rows[0]["REMARKS"]);
        }

        [Fact]
        public void ViewItemDetails_FromBomProperties_ShowsTheItemsOfTheBom()
        {
            int iParent = Db.Part(N("ITP")), iChild1 = Db.Part(N("ITC")), iChild2 = Db.Part(N("ITC"));
            int iBom = Bom(iParent, iChild1, iChild2);
            int iNodes = 0; string sParent = null;
            Shared.Tools oTools = Db.Tools();
            using (var ui = Driver(new Dictionary<string, Action<Form>> {
                { "frmBOMPropertyValues", f => Ui.Click(F<NavBarItem>(f, "nbiViewItemDetails")) },
                { "frmBOMDetails", f => {
                    iNodes = F<TreeList>(f, "xtlBOM").Nodes.Count;
                    sParent = F<Label>(f, "lblPPartNo").Text;
                    F<Button>(f, "btnCancel").PerformClick(); } } }))
            {
                // Here the dialog is reached through BOMUtilities instead of the explorer; the
                // call opens frmBOMPropertyValues for the BOM with category Buy.
                new BOMUtilities(ref oTools).ShowBOMPropertyValue(iBom, CEnum.BOMCategory.Buy);
            }
            // With two children, the tree is expected to hold two top-level nodes, and the parent
            // label to show the parent's PART_NO.
            Assert.Equal(2, iNodes);
            Assert.Equal(Db.Scalar("SELECT PART_NO FROM PART_MASTER WHERE PART_ID=@p0", iParent), sParent);
        }

        /// <summary>Adds an item from the explorer with the fields set by fFill; returns the messages the save showed.</summary>
        private static List<string> TryAdd(int iBom, Action<Form> fFill, DialogResult eAnswer = DialogResult.OK)
        {
            // Unlike EnterPart, the step clicks nbiEditBOM itself and then lets fFill set the
            // fields, so fFill can leave the part empty.
            using (var ui = Driver(new Dictionary<string, Action<Form>> {
                { "frmBOMDetails", f => { Ui.Click(F<NavBarItem>(f, "nbiEditBOM")); fFill(f); F<Button>(f, "btnOk").PerformClick(); } } }, eAnswer))
            {
                frmBOMExplorer ex = Explorer(iBom);
                Ui.Click(F<NavBarItem>(ex, "nbiAddItem"));
                ex.Close();
                // Returns the Seen list taken from the Ui before it is disposed; each call builds
                // a new Driver, so attempts do not share messages.
                return ui.Seen;
            }
        }

        private static void Set(Form f, string sPartNo, string sQty)
        {
            TextBox txtPartNo = F<TextBox>(f, "txtPartNo");
            txtPartNo.Text = sPartNo;
            // Leave is skipped for an empty part number, so the empty-part case reaches the save
            // with no part handling at all.
            if (sPartNo != "") Raise(txtPartNo, "OnLeave", EventArgs.Empty);
            F<TextBox>(f, "txtQty").Text = sQty;
        }

        [Fact]
        public void Save_RefusesItemsThatBreakTheRules()
        {
            // sOk is a valid part, and the rejections come from the other fields; sObsolete is
            // made with status argument 3 for the obsolete case.
            string sOk = N("ITC"), sObsolete = N("ITO");
            int iParent = Db.Part(N("ITP")), iOld = Db.Part(N("ITC"));
            Db.Part(sOk); Db.Part(sObsolete, 3);
            int iBom = Bom(iParent, iOld);
            // With no part, the save must ask for one.
            Assert.Contains(TryAdd(iBom, f => Set(f, "", "1")), s => s.Contains("Select a part for the item"));
            // Item number 0010 is the number the existing item already holds.
            Assert.Contains(TryAdd(iBom, f => { Set(f, sOk, "1"); F<TextBox>(f, "txtItemNumber").Text = "0010"; }), s => s.Contains("already exists in this BOM"));
            // An empty item number must raise message M_2412 and a sub-item of "Z" message M_3651;
            // the texts come from WMsg.MsgManager, so the check follows the message catalogue.
            Assert.Contains(TryAdd(iBom, f => { Set(f, sOk, "1"); F<TextBox>(f, "txtItemNumber").Text = ""; }), s => s.Contains(WMsg.MsgManager.GetMessage("M_2412")));
            Assert.Contains(TryAdd(iBom, f => { Set(f, sOk, "1"); F<TextBox>(f, "txtSubItemNo").Text = "Z"; }), s => s.Contains(WMsg.MsgManager.GetMessage("M_3651")));
            Assert.Contains(TryAdd(iBom, f => Set(f, sObsolete, "1")), s => s.Contains("obsolete"));
            // One row, the original item, is left, so none of the five attempts saved anything.
            Assert.Equal(1L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM BOM_DTL WHERE BOM_ID=@p0", iBom)));
        }

        [Fact]
        public void Save_ZeroQuantityWithCircuitReference_AsksAndMarksNonMounted()
        {
            string sPart = N("ITC");
            int iParent = Db.Part(N("ITP")), iPart = Db.Part(sPart);
            int iBom = Bom(iParent);
            // Quantity 0 with a circuit reference brings up message M_3975, and Yes accepts it.
            List<string> oSeen = TryAdd(iBom, f => { Set(f, sPart, "0"); F<TextBox>(f, "txtCircuitRef").Text = "R1"; }, DialogResult.Yes);
            Assert.Contains(oSeen, s => s.Contains(WMsg.MsgManager.GetMessage("M_3975")));
            // Accepting stores the item with IS_NON_MOUNTED set to 1 instead of refusing the zero
            // quantity.
            Assert.Equal(1, Convert.ToInt32(Db.Scalar("SELECT IS_NON_MOUNTED FROM BOM_DTL WHERE BOM_ID=@p0 AND CHILD_PART_ID=@p1", iBom, iPart)));
        }

        [Fact]
        public void NavBar_OpensTheScreensOfTheItemAndItsBom()
        {
            int iParent = Db.Part(N("ITP")), iChild = Db.Part(N("ITC"));
            int iBom = Bom(iParent, iChild);
            int iItem = ItemId(iBom, iChild);
            Documents.DocumentTests.Folder(N("ITF"));
            var oRaised = new List<string>();
            // Only the event names are recorded; the same handler is attached to three
            // Shared.Tools events.
            EventHandler<Shared.HostEventArgs> fOn = (o, e) => oRaised.Add(e.Name);
            Shared.Tools oTools = Db.Tools();
            oTools.BOMCRRaised += fOn; oTools.FastTrakBOMCRRaised += fOn; oTools.HelpRequested += fOn;
            List<string> oSeen;
            using (var ui = Driver(new Dictionary<string, Action<Form>> {
                { "frmBOMDetails", f => {
                    // Each nav item is clicked in this order in one step, and any dialog or event
                    // they cause is handled or recorded while the step is still running.
                    foreach (string s in new[] { "nbiPartdetails", "nbiEditBOM", "nbiRevise", "nbiFastTrackRevise", "nbiShowWF", "nbiSendToPFolder", "nbiHelp" })
                        Ui.Click(F<NavBarItem>(f, s));
                    // The link is triggered through OnLinkClicked with a null link, so the handler
                    // runs without a mouse click.
                    Raise(F<LinkLabel>(f, "lnkMoreBOMInfo"), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
                    F<Button>(f, "btnCancel").PerformClick(); } } }))
            {
                frmBOMExplorer ex = Explorer(iBom, iItem);
                Ui.Click(F<NavBarItem>(ex, "nbiItemDetails"));
                ex.Close();
                oSeen = ui.Seen;
            }
            // The handler is detached only after the using has closed every dialog, so late events
            // are still counted.
            oTools.BOMCRRaised -= fOn; oTools.FastTrakBOMCRRaised -= fOn; oTools.HelpRequested -= fOn;
            // The part screen must open with a title starting "Part-" and the child's part number,
            // which shows that nbiPartdetails used the selected item.
            Assert.Contains(oSeen, s => s.StartsWith("Part-" + Db.Scalar("SELECT PART_NO FROM PART_MASTER WHERE PART_ID=@p0", iChild)));
            Assert.Contains(oSeen, s => s.StartsWith("Personal Folders"));
            Assert.Contains(oSeen, s => s.StartsWith("Product Structure"));
            Assert.Contains(oSeen, s => s.Contains("workflow details cannot be shown"));
            // Exactly three events must have fired across the three subscriptions.
            Assert.Equal(3, oRaised.Count);
        }

        [Fact]
        public void ItemCharacteristics_EnteredOnTheTab_AreSavedAndShownAgain()
        {
            string sPart = N("ITC");
            int iParent = Db.Part(N("ITP")), iPart = Db.Part(sPart);
            int iBom = Bom(iParent);
            int iChar = Db.NextId(), iClass = Db.NextId(), iLink = Db.NextId();
            // Picks one GENEALOGY key for object 10: rows with no parent sort first, then the
            // lowest LEVEL_NUMBER, then the lowest key; LIMIT 1 keeps the first.
            int iItemGeno = Convert.ToInt32(Db.Scalar("SELECT GENO_KEY FROM GENEALOGY WHERE OBJECT=10 ORDER BY CASE WHEN PARENT_GENO_KEY IS NULL THEN 0 ELSE 1 END, LEVEL_NUMBER, GENO_KEY LIMIT 1"));
            // The value table needs a C_FINISH column for the characteristic's FIELD_NAME; IF NOT
            // EXISTS lets the test run again on the same database.
            Db.Exec("ALTER TABLE CUSTOM_BOM_CHAR_DETAILS ADD COLUMN IF NOT EXISTS C_FINISH varchar(100)");
            Db.Exec("INSERT INTO CUSTOM_CHAR_MSTR (CHAR_ID, CHAR_NAME, FIELD_NAME, DATA_TYPE) VALUES (@p0, 'Finish', 'C_FINISH', 1)", iChar);
            Db.Exec("INSERT INTO CUSTOM_CLASS_CHAR_MSTR (CLASS_ID, CHAR_ID) VALUES (@p0, @p1)", iClass, iChar);
            // Linking the class to object type 10 under that genealogy key is what makes the
            // Finish characteristic appear on the item tab.
            Db.Exec("INSERT INTO CUSTOM_OBJ_TYPE_CLASS_LINK (O_C_LINK_ID, OBJ_TYPE, OBJ_TYPE_ID, CLASS_ID) VALUES (@p0, 10, @p1, @p2)", iLink, iItemGeno, iClass);
            try
            {
                using (var ui = Driver(new Dictionary<string, Action<Form>> {
                    { "frmBOMDetails", f => {
                        EnterPart(f, sPart, "1");
                        F<TabControl>(f, "tbGeneral").SelectedTab = F<TabPage>(f, "tpItemCustomProperties");
                        var oChars = F<CustomProperties.frmCUstomCharValues>(f, "oFrmItemCustom");
                        // The value is written straight into the DataSet behind the embedded
                        // characteristics form, bypassing its grid editing.
                        oChars.Datasourse.Tables[0].Select("CHAR_ID=" + iChar)[0]["CHAR_VALUE"] = "Painted";
                        F<Button>(f, "btnOk").PerformClick(); } } }))
                {
                    frmBOMExplorer ex = Explorer(iBom);
                    Ui.Click(F<NavBarItem>(ex, "nbiAddItem"));
                    ex.Close();
                }
                // kept where the import writes an item's values
                Assert.Equal("Painted", Db.Scalar("SELECT V.C_FINISH FROM CUSTOM_BOM_CHAR_DETAILS V JOIN BOM_DTL D ON D.ITEM_ID=V.OBJECT_ID WHERE V.OBJECT_TYPE=8 AND V.OBJECT_REV_NO=0 AND D.BOM_ID=@p0", iBom));
                // The second pass reopens the saved item and reads the value back from the same
                // DataSet.
                string sShown = null;
                using (Driver(new Dictionary<string, Action<Form>> {
                    { "frmBOMDetails", f => {
                        F<TabControl>(f, "tbGeneral").SelectedTab = F<TabPage>(f, "tpItemCustomProperties");
                        sShown = F<CustomProperties.frmCUstomCharValues>(f, "oFrmItemCustom").Datasourse.Tables[0].Select("CHAR_ID=" + iChar)[0]["CHAR_VALUE"].ToString();
                        F<Button>(f, "btnCancel").PerformClick(); } } }))
                {
                    // The explorer is opened on the new item's row, found by its child part after
                    // the first save.
                    frmBOMExplorer ex = Explorer(iBom, ItemId(iBom, iPart));
                    Ui.Click(F<NavBarItem>(ex, "nbiItemDetails"));
                    ex.Close();
                }
                Assert.Equal("Painted", sShown);
            }
            finally { Db.Exec("DELETE FROM CUSTOM_OBJ_TYPE_CLASS_LINK WHERE O_C_LINK_ID=@p0", iLink); }
        }

        [Fact]
        public void AddItem_PartBrowseFillsThePart_ClearEmptiesIt_CancelSavesNothing()
        {
            string sPart = N("ITB");
            int iParent = Db.Part(N("ITP")), iPart = Db.Part(sPart);
            int iBom = Bom(iParent);
            string sBrowsed = null, sCleared = null, sUom = null;
            using (var ui = Driver(new Dictionary<string, Action<Form>> {
                { "frmBOMDetails", f => {
                    Ui.Click(F<NavBarItem>(f, "nbiEditBOM"));
                    // The browse button opens frmPartSearch, and its step picks the part before
                    // control returns here, so the text can be read right after the click.
                    F<Button>(f, "btnPartBrowse").PerformClick();
                    // The UOM is taken from the part chosen by browsing; "EA" is expected.
                    sBrowsed = F<TextBox>(f, "txtPartNo").Text; sUom = F<TextBox>(f, "txtUOM").Text;
                    F<Button>(f, "btnClear").PerformClick();
                    sCleared = F<TextBox>(f, "txtPartNo").Text;
                    F<Button>(f, "btnCancel").PerformClick(); } },
                { "frmPartSearch", f => {
                    // The search is run explicitly after typing the number, and btnOK is then
                    // found with a recursive Controls.Find because it sits inside a container.
                    F<TextBox>(f, "txtPartNo").Text = sPart;
                    ((PartMaster.frmPartSearch)f).Search();
                    ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick(); } } }))
            {
                frmBOMExplorer ex = Explorer(iBom);
                Ui.Click(F<NavBarItem>(ex, "nbiAddItem"));
                ex.Close();
            }
            Assert.Equal(sPart, sBrowsed);
            Assert.Equal("EA", sUom);
            Assert.Equal("", sCleared);
            // The dialog is left with Cancel after Clear, so the BOM must still have no items.
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM BOM_DTL WHERE BOM_ID=@p0", iBom)));
        }

        [Fact]
        public void Vendors_SourceBrowseAssignOrderAndRemove_AreSavedWithTheItem()
        {
            string sPart = N("ITV");
            int iParent = Db.Part(N("ITP")), iPart = Db.Part(sPart);
            int iSource = Db.NextId();
            string sVendor = "ITVEN" + iSource;
            Db.Exec("INSERT INTO SOURCE_MASTER (SOURCE_ID, SOURCE_CODE, SOURCE_NAME) VALUES (@p0, @p1, 'Subcontracted')", iSource, sVendor);
            // The part gets two vendor rows, sources 1 and 2 with priorities 1 and 2; the frmPick
            // step chooses among them by SOURCE_ID.
            Db.Exec("INSERT INTO PART_VENDORS (PART_ID, SOURCE_ID, PRIORITY) VALUES (@p0, 1, 1), (@p0, 2, 2)", iPart);
            int iBom = Bom(iParent);
            // iPick is captured by the frmPick step and reassigned between the two Assign clicks,
            // so each pick dialog selects a different set.
            int[] iPick = { 2 };
            string sFirst = null;
            using (var ui = Driver(new Dictionary<string, Action<Form>> {
                { "frmBOMDetails", f => {
                    EnterPart(f, sPart, "1");
                    F<TabControl>(f, "tbGeneral").SelectedTab = F<TabPage>(f, "tbSource");
                    TreeList tl = F<TreeList>(f, "xtlVendors");
                    F<Button>(f, "btnAssign").PerformClick();                // before a source: BUY alone
                    // The tree is flattened to "code=priority" pairs, so the first state is
                    // compared as one string, "BUY=1".
                    sFirst = string.Join(",", tl.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Select(x => x["VENDOR_CODE"] + "=" + x["PRIORITY"]));
                    F<Button>(f, "btnBrowseSourse").PerformClick();         // the part's vendors: MAKE, BUY
                    iPick = new[] { 2, iSource };
                    F<Button>(f, "btnAssign").PerformClick();                // BUY is listed already, the new vendor comes last
                    tl.Selection.Clear(); tl.FindNodeByFieldValue("VENDOR_CODE", sVendor).Selected = true;
                    F<Button>(f, "btnUp").PerformClick();                    // MAKE, the new vendor, BUY
                    tl.Selection.Clear(); tl.FindNodeByFieldValue("VENDOR_CODE", "MAKE").Selected = true;
                    F<Button>(f, "btnDown").PerformClick();                  // the new vendor, MAKE, BUY
                    // This removes whichever node is still selected after btnDown.
                    F<Button>(f, "btnRemoveVendor").PerformClick();
                    F<Button>(f, "btnOk").PerformClick(); } },
                { "frmSerach", f => {
                    DataGridView g = (DataGridView)f.Controls.Find("grdResult", true)[0];
                    g.ClearSelection();
                    // The search grid row is matched on SOURCE_ID through its bound DataRowView,
                    // so the new vendor is chosen regardless of row order.
                    g.Rows.Cast<DataGridViewRow>().First(r => Convert.ToInt32(((DataRowView)r.DataBoundItem)["SOURCE_ID"]) == iSource).Selected = true;
                    ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick(); } },
                { "frmPick", f => {
                    DataGridView g = (DataGridView)f.Controls.Find("grdPick", true)[0];
                    g.ClearSelection();
                    // Every row's Selected is set, not just the wanted ones, so rows selected by
                    // default are cleared as well.
                    foreach (DataGridViewRow r in g.Rows) r.Selected = iPick.Contains(Convert.ToInt32(((DataRowView)r.DataBoundItem)["SOURCE_ID"]));
                    ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick(); } } }, DialogResult.Yes))
            {
                frmBOMExplorer ex = Explorer(iBom);
                Ui.Click(F<NavBarItem>(ex, "nbiAddItem"));
                ex.Close();
                // ui.Seen is joined into the failure message, so a key violation or a failed step
                // shows its text.
                Assert.False(ui.Seen.Any(x => x.Contains("primary key") || x.StartsWith("step failed")), string.Join(" | ", ui.Seen));
            }
            Assert.Equal("BUY=1", sFirst);
            DataTable dt = Db.Table("SELECT V.SOURCE_ID, V.PRIORITY FROM BOM_ITEM_VENDORS V JOIN BOM_DTL D ON D.ITEM_ID=V.ITEM_ID WHERE D.BOM_ID=@p0 ORDER BY V.PRIORITY", iBom);
            // Saved vendors, ordered by priority, must be the new source at 1 and source 2 at 2.
            Assert.Equal(new[] { iSource + ":1", "2:2" }, dt.Rows.Cast<DataRow>().Select(r => r["SOURCE_ID"] + ":" + r["PRIORITY"]).ToArray());
            // The item's own SOURCE_ID must point to the vendor chosen by browsing; ?? "none"
            // turns a missing row into a readable mismatch.
            Assert.Equal("Subcontracted", Db.Scalar("SELECT SM.SOURCE_NAME FROM BOM_DTL D JOIN SOURCE_MASTER SM ON SM.SOURCE_ID=D.SOURCE_ID WHERE D.BOM_ID=@p0", iBom) ?? "none");
        }

        [Fact]
        public void Weight_ShapeBrowseCalcAndUnit_FillTheItemWeights()
        {
            string sPart = N("ITW");
            int iParent = Db.Part(N("ITP")), iPart = Db.Part(sPart);
            int iBom = Bom(iParent);
            int iShape = Db.NextId();
            // The shape's formula multiplies its two dimensions LEN and WID by 2, with every
            // constant 0.
            Db.Exec("INSERT INTO SHAPE_MASTER (SHAPE_ID, SHAPE_CODE, SHAPE_DESC, FORMULA, DIMENSION1, DIMENSION2, CONSTANT1, CONSTANT2, CONSTANT3, CONSTANT4, CONSTANT5, CONSTANT6, CONSTANT7, CONSTANT8, CONSTANT9) " +
                    "VALUES (@p0, @p1, @p1, 'LEN*WID*2', 'LEN', 'WID', 0, 0, 0, 0, 0, 0, 0, 0, 0)", iShape, "ITSH" + iShape);
            string sShape = null, sWeight = null, sGross = null, sUnit = null; List<string> oSeen;
            using (var ui = Driver(new Dictionary<string, Action<Form>> {
                { "frmBOMDetails", f => {
                    Ui.Click(F<NavBarItem>(f, "nbiEditBOM"));
                    // The category is set before the part so the variable-item tab applies to this
                    // item.
                    F<ComboBox>(f, "cboItemCategory").SelectedIndex = 1;      // a variable item (weighed by its shape)
                    Set(f, sPart, "2");
                    F<TabControl>(f, "tbGeneral").SelectedTab = F<TabPage>(f, "tpVariableItems");
                    F<Button>(f, "btnbrowseShape").PerformClick();
                    sShape = F<TextBox>(f, "txtShape").Text;
                    // Rows without a FIELD_NAME are skipped; LEN gets 3 and every other dimension,
                    // here WID, gets 5.
                    foreach (DataRow r in F<DataSet>(f, "oDsVariableItems").Tables[0].Rows)
                        if (r["FIELD_NAME"].ToString() != "") r["COLUMN_VALUE"] = r["PROPERTY_NAME"].ToString() == "LEN" ? 3 : 5;
                    // Calc evaluates the formula: 3 × 5 × 2 gives a weight of 30, and the quantity
                    // of 2 gives a gross weight of 60.
                    F<Button>(f, "btnCalc").PerformClick();
                    sWeight = F<TextBox>(f, "txtWeight").Text; sGross = F<TextBox>(f, "txtGrossWeight").Text;
                    F<Button>(f, "btnWeightUOM").PerformClick();
                    sUnit = F<TextBox>(f, "txtWeightUOM").Text;
                    F<Button>(f, "btnCancel").PerformClick(); } },
                { "frmSerach", f => {
                    DataGridView g = (DataGridView)f.Controls.Find("grdResult", true)[0];
                    g.ClearSelection();
                    g.Rows.Cast<DataGridViewRow>().First(r => Convert.ToInt32(((DataRowView)r.DataBoundItem)["SHAPE_ID"]) == iShape).Selected = true;
                    ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick(); } },
                { "frmPick", f => {
                    // Here the grid is the first DataGridView among the form's top-level controls,
                    // not a named one as in the vendor test.
                    DataGridView g = f.Controls.OfType<DataGridView>().First();
                    g.ClearSelection();
                    // The KG row is chosen by UOM_CODE, and the test expects the text box to show
                    // that row's UOM value.
                    g.Rows.Cast<DataGridViewRow>().First(r => ((DataRowView)r.DataBoundItem)["UOM_CODE"].ToString() == "KG").Selected = true;
                    ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick(); } } }))
            {
                frmBOMExplorer ex = Explorer(iBom);
                Ui.Click(F<NavBarItem>(ex, "nbiAddItem"));
                ex.Close();
                oSeen = ui.Seen;
            }
            // Assert.True is used instead of Assert.Equal so a failed shape pick reports the
            // collected messages.
            Assert.True(sShape == "ITSH" + iShape, string.Join("|", oSeen));
            Assert.Equal("30", sWeight);
            Assert.Equal("60", sGross);
            Assert.Equal(Db.Scalar("SELECT UOM FROM UOM_MSTR WHERE UOM_CODE='KG'"), sUnit);
        }
    }
}
