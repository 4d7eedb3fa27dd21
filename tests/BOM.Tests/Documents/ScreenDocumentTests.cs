/*
 * xUnit tests that drive the documents area of two WinForms screens: the grid on the documents tab
 * of frmBOMDetails (ItemDocumentTests) and the tree on the documents tab of frmBOMPropertyValues
 * (BomDocumentTests). Each test opens a screen for a BOM of its own and selects documents by
 * IDOC_ID. It then runs context-menu items through Menu, which runs the menu's Opening handlers
 * first and then clicks the item. Lambdas set on ui.OnDialog match each dialog by its type name,
 * fill it in and press OK. The outcome is checked in the database tables, in files on disk and in
 * the texts collected in ui.Seen.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using Xunit;
using static BOM.Tests.Documents.DocumentTests;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace BOM.Tests.Documents
{
    /// <summary>The document grid of the item details (frmBOMDetails) and its context menu.</summary>
    public class ItemDocumentTests
    {
        /// <summary>Opens the item details of a seeded item as the explorer does (BOMUtilities.ShowItemDetails), on the documents tab.</summary>
        private static frmBOMDetails Details(int iChild, CEnumAction eAction = CEnumAction.Edit)
        {
            // The given child goes under a new parent, and the BOM_DTL row is read back for its
            // ITEM_ID, so iItem names the child's line in that BOM; the header DataSet, filtered
            // by BH.BOM_ID, and the Buy category's geno key are the other arguments frmBOMDetails
            // takes.
            int iBom = Db.Bom(Db.Part("DPAR-" + Db.NextId()), iChild);
            int iItem = Convert.ToInt32(Db.Scalar("SELECT ITEM_ID FROM BOM_DTL WHERE BOM_ID = @p0", iBom));
            Shared.Tools oTools = Db.Tools();
            var oCBOM = new WBizLogics.CBom();
            DataSet ds = new DataSet(); string sErr = ""; int iGeno = 0;
            oCBOM.GetBOMHdrDetails("BH.BOM_ID=" + iBom, "", ref ds, ref sErr);
            oCBOM.GetBOMCategoryGenoKey(ref iGeno, WBizLogics.CEnum.BOMCategory.Buy, ref sErr);
            // CEnumAction is mapped by member name, so Edit becomes CEnum.Action.Edit; a name that
            // CEnum.Action lacks makes Enum.Parse throw ArgumentException before the form is
            // built.
            var f = new frmBOMDetails(WBizLogics.CEnum.BOMCategory.Buy, iGeno, iBom, iItem, ds, (WBizLogics.CEnum.Action)Enum.Parse(typeof(WBizLogics.CEnum.Action), eAction.ToString()), ref oTools);
            f.Show();
            Ui.Pump();
            TabControl tb = Ui.Field<TabControl>(f, "tbGeneral");
            // The tab is picked by its page key tpDocuments, and every test of this class reaches
            // gdcDoc and cmnuDocuments through it.
            tb.SelectedTab = tb.TabPages["tpDocuments"];
            Ui.Pump();
            return f;
        }

        /// <summary>
        /// Each member must have a namesake in WBizLogics.CEnum.Action for the Enum.Parse in
        /// Details to succeed.
        /// </summary>
        internal enum CEnumAction { Edit, ReadOnly }

        /// <summary>
        /// The grid's FocusedView is cast to ColumnView so rows can be read and selected; the cast
        /// throws InvalidCastException if the focused view is of another kind.
        /// </summary>
        private static ColumnView Grid(frmBOMDetails f) { return (ColumnView)Ui.Field<GridControl>(f, "gdcDoc").FocusedView; }

        /// <summary>Selects the grid rows of the documents given (none: clears the selection).</summary>
        private static void Select(frmBOMDetails f, params int[] iDocs)
        {
            ColumnView v = Grid(f);
            // Visible indexes 0 to RowCount-1 serve as row handles, which matches DevExpress data
            // rows while the view is not grouped; for ids 7 and 9 sitting in rows 0 and 2 the
            // result is [0, 2]. A row whose IDOC_ID is DBNull makes Convert.ToInt32 throw.
            int[] iRows = Enumerable.Range(0, v.RowCount).Where(i => iDocs.Contains(Convert.ToInt32(v.GetDataRow(i)["IDOC_ID"]))).ToArray();
            // The first match is focused so that actions reading the focused row see a listed
            // document; with no match the focus stays where it was.
            if (iRows.Length > 0) v.FocusedRowHandle = iRows[0];
            // Clearing comes after the focus change, so the selection ends up as exactly the
            // listed rows whatever the focus change selected; an empty list leaves nothing
            // selected.
            v.ClearSelection();
            foreach (int i in iRows) v.SelectRow(i);
        }

        /// <summary>Opens the document grid's context menu (its Opening sets what is enabled) and clicks the item.</summary>
        private static void Menu(frmBOMDetails f, string sItem) { Menu(f, "cmnuDocuments", sItem); }

        /// <summary>Opens the form's context menu (its Opening sets what is enabled) and clicks the item.</summary>
        internal static void Menu(Form f, string sMenu, string sItem)
        {
            ContextMenuStrip m = Ui.Field<ContextMenuStrip>(f, sMenu);
            // OnOpening is protected, so reflection calls it to run the menu's Opening handlers,
            // which set each item's Enabled state, without showing the menu; any Cancel the
            // handlers set is not read.
            typeof(ToolStripDropDown).GetMethod("OnOpening", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(m, new object[] { new System.ComponentModel.CancelEventArgs() });
            // ToolStripItem.PerformClick raises Click only while the item is enabled and
            // available, so an item the Opening handlers switched off does nothing here rather
            // than failing.
            Ui.Field<ToolStripMenuItem>(f, sItem).PerformClick();
            Ui.Pump();
        }

        private static string Shown(frmBOMDetails f)
        {
            ColumnView v = Grid(f);
            // Each row becomes DOC_NO/LR, joined by commas in grid order: a grid holding DCP-4 as
            // a link gives "DCP-4/Link", and an empty grid gives "".
            return string.Join(",", Enumerable.Range(0, v.RowCount).Select(i => v.GetDataRow(i)["DOC_NO"] + "/" + v.GetDataRow(i)["LR"]));
        }

        [Fact]
        public void AddsLinkedDocumentWithFileAndDetachesIt()
        {
            int iChild = Db.Part("DITEM-" + Db.NextId(), 0);
            // The child is flagged IS_DESIGN_DRIVEN = 1 in PART_MASTER before Details opens the
            // form, so the form is opened on a part that already carries the flag.
            Db.Exec("UPDATE PART_MASTER SET IS_DESIGN_DRIVEN = 1 WHERE PART_ID = @p0", iChild);
            string sNo = "DNEW-" + Db.NextId();
            using (var ui = new Ui { Answer = DialogResult.Yes })
            {
                // The handler acts only on frmRelateObject: it types the new document number and a
                // fresh .pdf file into the dialog and presses OK; any other dialog gets false.
                ui.OnDialog = d =>
                {
                    if (d.GetType().Name != "frmRelateObject") return false;
                    Find<TextBox>(d, "txtDocNo").Text = sNo;
                    Find<TextBox>(d, "txtFile").Text = TempFile(sNo + ".pdf", "drawing");
                    return Press(d, "btnOK");
                };
                frmBOMDetails f = Details(iChild);
                Menu(f, "cmnuiaddLinked");
                // Exactly one row must show, the new document as a Link; on failure the message
                // also lists everything in ui.Seen.
                Assert.True(Shown(f) == sNo + "/Link", Shown(f) + " | " + string.Join(" | ", ui.Seen));
                // The new document's IDOC_ID is found by the number typed into the dialog.
                int iDoc = Convert.ToInt32(Db.Scalar("SELECT IDOC_ID FROM DOC_INFO WHERE DOC_NO = @p0", sNo));
                Select(f, iDoc);
                Menu(f, "cmnuidetach");
                // Detach must empty the grid and also remove the document's PART_DOCUMENTS rows;
                // COUNT(*) goes through Convert.ToInt64 so the check does not depend on the
                // integer type the provider returns.
                Assert.Equal("", Shown(f));
                Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM PART_DOCUMENTS WHERE IDOC_ID = @p0", iDoc)));
                f.Close();
            }
        }

        [Fact]
        public void ViewDetailsAndCommentViewsOpenTheSelectedDocument()
        {
            int iChild = Db.Part("DITEM-" + Db.NextId(), 0);
            int iDoc = Doc(iChild, "DVIEW-" + Db.NextId());
            var lShown = new System.Collections.Generic.List<string>();
            using (var ui = new Ui())
            {
                ui.OnDialog = d =>
                {
                    if (d.GetType().Name != "frmDocumentDetails") return false;
                    // Each frmDocumentDetails is recorded as title:description and closed before
                    // the handler returns true.
                    lShown.Add(d.Text + ":" + Find<TextBox>(d, "txtDesc").Text);
                    d.Close();
                    return true;
                };
                frmBOMDetails f = Details(iChild);
                Select(f, iDoc);
                // Seven items are clicked against the same selected document, and the menu is
                // opened afresh before each click so Opening runs every time.
                foreach (string s in new[] { "cmnuiview", "cmnuishowDetails", "cmnuiAttachments", "cmnuimarkups", "cmnuiclientComments", "cmnuisquadCheckComment", "tsmOpenWith" }) Menu(f, s);
                f.Close();
            }
            string sDesc = Db.Scalar("SELECT DOC_DESCRIPTION FROM DOC_INFO WHERE IDOC_ID = @p0", iDoc).ToString();
            // Five of the seven clicks must show frmDocumentDetails carrying the description read
            // after the form closed, one of them titled for client comments; the request list must
            // be VIEW then OPEN_WITH, in that order.
            Assert.Equal(5, lShown.Count(x => x.EndsWith(":" + sDesc)));
            Assert.Contains(lShown, x => x.StartsWith("Document details - Client comments"));
            Assert.Equal("VIEW,OPEN_WITH", Requests(iDoc));
        }

        [Fact]
        public void ChecksOutAndInAndRefusesADocumentCheckedOutBySomeoneElse()
        {
            int iChild = Db.Part("DITEM-" + Db.NextId(), 0);
            int iDoc = Doc(iChild, "DCO-" + Db.NextId()), iOther = Doc(iChild, "DCX-" + Db.NextId());
            // iOther is marked as checked out by SOMEONE in DOC_INFO and in its FILE_INDEX row, in
            // one batch that uses @p0 twice, so both tables agree before the form opens.
            Db.Exec("UPDATE DOC_INFO SET CHECKED_OUT_BY = 'SOMEONE' WHERE IDOC_ID = @p0; UPDATE FILE_INDEX SET COUT_BY = 'SOMEONE' WHERE FILE_ID = (SELECT FILE_ID FROM DOC_INFO WHERE IDOC_ID = @p0)", iOther);
            using (var ui = new Ui())
            {
                frmBOMDetails f = Details(iChild);
                Select(f, iDoc);
                Menu(f, "cmnuicheckOut");
                // The check-out must leave a file at DOC_INFO.CHECKOUT_PATH; writing "edited" into
                // it gives the check-in new content to store, which the copy at the end reads
                // back.
                string sOut = Db.Scalar("SELECT CHECKOUT_PATH FROM DOC_INFO WHERE IDOC_ID = @p0", iDoc).ToString();
                Assert.True(File.Exists(sOut), string.Join(" | ", ui.Seen));
                File.WriteAllText(sOut, "edited");
                Select(f, iDoc);
                Menu(f, "cmnuicheckIn");
                // After check-in CHECKED_OUT_BY must read as DBNull.Value.
                Assert.Equal(DBNull.Value, Db.Scalar("SELECT CHECKED_OUT_BY FROM DOC_INFO WHERE IDOC_ID = @p0", iDoc));
                // Clearing ui.Seen makes the count below cover only the two attempts on iOther.
                ui.Seen.Clear();
                Select(f, iOther);
                Menu(f, "cmnuicheckOut");
                Menu(f, "cmnuicheckIn");
                f.Close();
                // Each of the two attempts on iOther must leave one entry, the first containing
                // message M_827, and the row must keep SOMEONE as its holder.
                Assert.Equal(2, ui.Seen.Count);
                Assert.Contains(WMsg.MsgManager.GetMessage("M_827"), ui.Seen[0]);
                Assert.Equal("SOMEONE", Db.Scalar("SELECT CHECKED_OUT_BY FROM DOC_INFO WHERE IDOC_ID = @p0", iOther));
            }
            Shared.Tools oTools = Db.Tools();
            // Copy_File takes the target path by ref, so the file is read from sCopy as it stands
            // after the call; its text must be the "edited" written before check-in.
            string sCopy = Path.Combine(Path.GetTempPath(), "docs-" + iDoc + ".txt"), sErr = "";
            new Utilities.DocumentTools(ref oTools).Copy_File(Convert.ToInt32(Db.Scalar("SELECT FILE_ID FROM DOC_INFO WHERE IDOC_ID = @p0", iDoc)), ref sCopy, ref sErr);
            Assert.Equal("edited", File.ReadAllText(sCopy));
        }

        [Fact]
        public void ChecksSeveralDocumentsOutAndIn()
        {
            int iChild = Db.Part("DITEM-" + Db.NextId(), 0);
            int iDoc = Doc(iChild, "DMO-" + Db.NextId()), iDoc2 = Doc(iChild, "DMP-" + Db.NextId());
            var lForms = new System.Collections.Generic.List<string>();
            using (var ui = new Ui())
            {
                ui.OnDialog = d =>
                {
                    // The check-out and check-in dialog names both start with frmMultipleCheck, so
                    // one handler records each by type name and presses OK.
                    if (!d.GetType().Name.StartsWith("frmMultipleCheck")) return false;
                    lForms.Add(d.GetType().Name);
                    return Press(d, "btnOK");
                };
                frmBOMDetails f = Details(iChild);
                Select(f, iDoc, iDoc2);
                Menu(f, "cmnuicheckOut");
                // After the two-document check-out, cmnuidelete and cmnuiview must both be
                // disabled; the assertion fails if either is enabled.
                Assert.False(Ui.Field<ToolStripMenuItem>(f, "cmnuidelete").Enabled || Ui.Field<ToolStripMenuItem>(f, "cmnuiview").Enabled);
                // Checked-out rows are counted while the form is open, but every assertion waits
                // until after Close, so a failing check cannot skip the Close; 2 is expected here
                // and 0 after check-in.
                long nOut = Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM DOC_INFO WHERE IDOC_ID IN (@p0, @p1) AND CHECKED_OUT_BY IS NOT NULL", iDoc, iDoc2));
                Select(f, iDoc, iDoc2);
                Menu(f, "cmnuicheckIn");
                f.Close();
                // The multi-document dialogs must appear in order, check-out first, then check-in.
                Assert.Equal("frmMultipleCheckOut,frmMultipleCheckIn", string.Join(",", lForms));
                Assert.Equal(2L, nOut);
                Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM DOC_INFO WHERE IDOC_ID IN (@p0, @p1) AND CHECKED_OUT_BY IS NOT NULL", iDoc, iDoc2)));
            }
        }

        [Fact]
        public void CopiesOutUpdatesAndDeletesDocuments()
        {
            int iChild = Db.Part("DITEM-" + Db.NextId(), 0);
            string sNo = "DCP-" + Db.NextId(), sDesc = "updated " + Db.NextId();
            int iDoc = Doc(iChild, sNo), iDoc2 = Doc(iChild, "DCQ-" + Db.NextId());
            using (var ui = new Ui { Answer = DialogResult.Yes })
            {
                ui.OnDialog = d =>
                {
                    if (d.GetType().Name != "frmBulkDocumentUpdate") return false;
                    Find<TextBox>(d, "txtDesc").Text = sDesc;
                    return Press(d, "btnOK");
                };
                frmBOMDetails f = Details(iChild);
                Select(f, iDoc);
                // The three actions run on different selections: copy out on iDoc, the bulk update
                // on both, delete on iDoc2 alone.
                Menu(f, "cmnuicopyOut");
                Select(f, iDoc, iDoc2);
                Menu(f, "cmnuiupdateDocumentDetails");
                Select(f, iDoc2);
                Menu(f, "cmnuidelete");
                // The grid text is captured before Close; after the delete only iDoc may remain,
                // shown as a Link.
                string sShown = Shown(f);
                f.Close();
                // A copied-out file lands under LocalUserAppDataPath in CopyOut, then a folder
                // named after DOC_NO, then DOC_NO.txt: for DCP-12 the check looks for
                // CopyOut/DCP-12/DCP-12.txt.
                Assert.True(File.Exists(Path.Combine(Db.Tools().LocalUserAppDataPath, "CopyOut", sNo, sNo + ".txt")), string.Join(" | ", ui.Seen));
                // Both documents must carry the new description, iDoc2 included although it is
                // deleted afterwards, so the delete must leave iDoc2's DOC_INFO row in place.
                Assert.Equal(2L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM DOC_INFO WHERE IDOC_ID IN (@p0, @p1) AND DOC_DESCRIPTION = @p2", iDoc, iDoc2, sDesc)));
                Assert.Equal(sNo + "/Link", sShown);
            }
        }

        [Fact]
        public void ReplacesAFileAndAttachesCommentAndSpecificationFiles()
        {
            int iChild = Db.Part("DITEM-" + Db.NextId(), 0);
            int iDoc = Doc(iChild, "DRP-" + Db.NextId()), iDoc2 = Doc(iChild, "DRQ-" + Db.NextId());
            string sNew = TempFile("docs-new-" + iDoc + ".txt", "new content"), sNote = TempFile("docs-note-" + iDoc + ".txt", "note");
            using (var ui = new Ui())
            {
                ui.OnDialog = d =>
                {
                    // frmBulkAttachSpector is accepted unchanged; every other dialog except
                    // frmPickFile gets false.
                    if (d.GetType().Name == "frmBulkAttachSpector") return Press(d, "btnOK");
                    if (d.GetType().Name != "frmPickFile") return false;
                    // A pick dialog whose title starts with Replace gets the new file, and any
                    // other pick gets the note, so both attach actions attach the same note file.
                    Find<TextBox>(d, "txtFile").Text = d.Text.StartsWith("Replace") ? sNew : sNote;
                    return Press(d, "btnOK");
                };
                frmBOMDetails f = Details(iChild);
                Select(f, iDoc);
                Menu(f, "cmnuireplace");
                Select(f, iDoc, iDoc2);
                Menu(f, "cmnuicommentFiles");
                Menu(f, "cmnuispecterFiles");
                f.Close();
                // Each of the two attach actions must report attaching to 2 documents, which gives
                // two matching entries in ui.Seen.
                Assert.True(2 == ui.Seen.Count(x => x.Contains("attached to 2 documents")), string.Join(" | ", ui.Seen));
            }
            Shared.Tools oTools = Db.Tools();
            string sCopy = Path.Combine(Path.GetTempPath(), "docs-r-" + iDoc + ".txt"), sErr = "";
            new Utilities.DocumentTools(ref oTools).Copy_File(Convert.ToInt32(Db.Scalar("SELECT FILE_ID FROM DOC_INFO WHERE IDOC_ID = @p0", iDoc)), ref sCopy, ref sErr);
            // The replacement is shown by reading iDoc's stored file back: it must hold the new
            // content, not the seeded one.
            Assert.Equal("new content", File.ReadAllText(sCopy));
            // Two attach actions times two documents gives four DOC_ATTACHMENTS rows whose
            // FILE_INDEX original name is the note's file name.
            Assert.Equal(4L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM DOC_ATTACHMENTS A JOIN FILE_INDEX F ON F.FILE_ID = A.FILE_ID WHERE A.IDOC_ID IN (@p0, @p1) AND F.ORIGINAL_F_NAME = @p2", iDoc, iDoc2, Path.GetFileName(sNote))));
        }

        [Fact]
        public void AssignsAndFlushesTheWorkflowOfADocument()
        {
            int iChild = Db.Part("DITEM-" + Db.NextId(), 0);
            int iDoc = Doc(iChild, "DWF-" + Db.NextId());
            // The log's length is taken first so that only text appended during this test is
            // searched for (DocumentView) at the end.
            string sLog = Path.Combine(Db.Tools().LocalUserAppDataPath, "ErrorLog.txt");
            int iLogged = File.Exists(sLog) ? File.ReadAllText(sLog).Length : 0;
            // fResources counts the workflow resource rows of this document; it is sampled after
            // the assignment and again after the flush.
            Func<long> fResources = () => Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM WF_RUN_STAGE_RES_LIST_PRES WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 'DOC'", iDoc));
            long lAssigned;
            using (var ui = new Ui { Answer = DialogResult.Yes })
            {
                // The assign-workflow dialog is completed by clicking its AcceptButton, cast to
                // Button.
                ui.OnDialog = d => { if (!(d is Workflow.frmAssignWF)) return false; ((Button)d.AcceptButton).PerformClick(); return true; };
                frmBOMDetails f = Details(iChild);
                Select(f, iDoc);
                Menu(f, "cmnuiassignWorkflow");
                lAssigned = fResources();
                // Show Workflow: the viewer, closed without routing, is all that shows.
                int iSeen = ui.Seen.Count;
                Select(f, iDoc);
                Menu(f, "cmnuishowWorkflow");
                // Only entries added after iSeen count, each cut at its first colon: "Workflow -
                // OpenWorkFlow:..." becomes "Workflow - OpenWorkFlow", and it must be the only
                // one.
                Assert.Equal(new[] { "Workflow - OpenWorkFlow" }, ui.Seen.Skip(iSeen).Select(x => x.Split(':')[0]));
                Select(f, iDoc);
                Menu(f, "cmnuiflushWorkflow");
                f.Close();
                // The assignment must have created at least one resource row, or the zero after
                // the flush would show nothing.
                Assert.True(lAssigned > 0, string.Join(" | ", ui.Seen));
            }
            // After the flush no resource row and no WF_RUN row may remain for the document.
            Assert.Equal(0L, fResources());
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM WF_RUN WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = 'DOC'", iDoc)));
            string sLogged = File.Exists(sLog) ? File.ReadAllText(sLog).Substring(iLogged) : "";
            Assert.DoesNotContain("(DocumentView)", sLogged);
        }

        [Fact]
        public void SendsTheBomToAPersonalFolder()
        {
            int iChild = Db.Part("DITEM-" + Db.NextId(), 0);
            // The dialog handler is built by PickFolder from the new folder's id.
            int iFolder = Folder("Item BOMs " + Db.NextId());
            using (var ui = new Ui { OnDialog = PickFolder(iFolder) })
            {
                frmBOMDetails f = Details(iChild);
                // The send-to command is a nav bar item, not a menu entry, so it is clicked
                // directly instead of through Menu.
                Ui.Click(Ui.Field<DevExpress.XtraNavBar.NavBarItem>(f, "nbiSendToPFolder"));
                Ui.Pump();
                f.Close();
                // Exactly one EXPLORER_PF_SEND_TO row must point at the folder; this check filters
                // on the folder only, while the property-screen test also matches OBJECT_ID.
                Assert.True(1L == Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM EXPLORER_PF_SEND_TO WHERE FOLDER_ID = @p0", iFolder)), string.Join(" | ", ui.Seen));
            }
        }

        [Fact]
        public void WithoutASelectedDocumentTheMenuOffersOnlyTheAddsAndAddsAReferredDocument()
        {
            int iChild = Db.Part("DITEM-" + Db.NextId(), 0);
            // The seeded document keeps the grid from being empty, so the menu state below comes
            // from having no selection, not from having no rows.
            Doc(iChild, "DNONE-" + Db.NextId());
            string sNo = "DREF-" + Db.NextId();
            using (var ui = new Ui())
            {
                ui.OnDialog = d =>
                {
                    if (d.GetType().Name != "frmRelateObject") return false;
                    Find<TextBox>(d, "txtDocNo").Text = sNo;
                    Find<TextBox>(d, "txtFile").Text = TempFile(sNo + ".pdf", "specification");
                    return Press(d, "btnOK");
                };
                frmBOMDetails f = Details(iChild);
                // Select with no ids clears the selection and leaves the focus where it was.
                Select(f);
                Menu(f, "cmnuiaddReferred");
                // The names of the enabled items are collected in menu order after the add;
                // cmnuiaddReferred must be the only one.
                string sOn = string.Join(",", Ui.Field<ContextMenuStrip>(f, "cmnuDocuments").Items.OfType<ToolStripMenuItem>().Where(i => i.Enabled).Select(i => i.Name));
                string sShown = Shown(f);
                f.Close();
                Assert.Equal("cmnuiaddReferred", sOn);
                // Contains is used because the grid also lists the seeded document; the new one
                // must appear as a Refer row.
                Assert.True(sShown.Contains(sNo + "/Refer"), sShown + " | " + string.Join(" | ", ui.Seen));
            }
        }
    }

    /// <summary>The documents tab of the BOM property values (frmBOMPropertyValues) and its context menu.</summary>
    public class BomDocumentTests
    {
        /// <summary>Opens the property values of a seeded BOM as BOMUtilities.ShowBOMPropertyValue builds it, on the documents tab.</summary>
        internal static frmBOMPropertyValues Properties(int iBom)
        {
            Shared.Tools oTools = Db.Tools();
            int iGeno = 0; string sErr = "";
            new WBizLogics.CBom().GetBOMCategoryGenoKey(ref iGeno, WBizLogics.CEnum.BOMCategory.Buy, ref sErr);
            var f = new frmBOMPropertyValues(ref oTools);
            // GenoKey, BOM_ID and BOMCategory are set before Show, so the form already holds them
            // when it first shows.
            f.GenoKey = iGeno;
            f.BOM_ID = iBom;
            f.BOMCategory = WBizLogics.CEnum.BOMCategory.Buy;
            f.Show();
            Ui.Pump();
            TabControl tc = Ui.Field<TabControl>(f, "tcBOM");
            tc.SelectedTab = Ui.Field<TabPage>(f, "tpDocument");
            Ui.Pump();
            return f;
        }

        /// <summary>Selects the nodes of the documents given in the documents tree.</summary>
        private static void Select(frmBOMPropertyValues f, params int[] iDocs)
        {
            TreeList t = Ui.Field<TreeList>(f, "xtlDocs");
            // Only top-level nodes are searched, so the documents must sit at the root of xtlDocs;
            // Convert.ToInt32 throws InvalidCastException on a node whose IDOC_ID is DBNull.
            TreeListNode[] ns = t.Nodes.Cast<TreeListNode>().Where(n => iDocs.Contains(Convert.ToInt32(n["IDOC_ID"]))).ToArray();
            if (ns.Length > 0) t.FocusedNode = ns[0];
            // As in the grid version, the first match is focused and the selection is then reset
            // to exactly the matches; with no ids the selection ends empty.
            t.Selection.Clear();
            foreach (TreeListNode n in ns) t.Selection.Add(n);
        }

        /// <summary>
        /// Same Opening-then-click flow as the item tests, on the form's mnuBOM strip.
        /// </summary>
        private static void Menu(frmBOMPropertyValues f, string sItem) { ItemDocumentTests.Menu(f, "mnuBOM", sItem); }

        /// <summary>A BOM whose parent and child part each have a document; gives the documents.</summary>
        private static int Seed(out int iDocParent, out int iDocChild)
        {
            int iParent = Db.Part("DPV-" + Db.NextId()), iChild = Db.Part("DPVC-" + Db.NextId(), 0);
            // The parent and the child each get one document, the child's call passing an extra 1;
            // the tests then select both documents in the tree by id.
            iDocParent = Doc(iParent, "DPVD-" + Db.NextId());
            iDocChild = Doc(iChild, "DPVE-" + Db.NextId(), 1);
            return Db.Bom(iParent, iChild);
        }

        [Fact]
        public void DoubleClickOnADocumentOpensItsDetails()
        {
            int iDocP, iDocC;
            int iBom = Seed(out iDocP, out iDocC);
            string sDesc = null;
            using (var ui = new Ui())
            {
                ui.OnDialog = d => { if (d.GetType().Name != "frmDocumentDetails") return false; sDesc = Find<TextBox>(d, "txtDesc").Text; d.Close(); return true; };
                frmBOMPropertyValues f = Properties(iBom);
                Select(f, iDocC);
                TreeList t = Ui.Field<TreeList>(f, "xtlDocs");
                // OnMouseDoubleClick is protected, so reflection raises the tree's
                // MouseDoubleClick with a left double click at 5,5; the details shown must be the
                // child's, the node that Select focused.
                typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(t, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0) });
                Ui.Pump();
                f.Close();
                Assert.True(sDesc == Db.Scalar("SELECT DOC_DESCRIPTION FROM DOC_INFO WHERE IDOC_ID = @p0", iDocC).ToString(), sDesc + " | " + string.Join(" | ", ui.Seen));
            }
        }

        [Fact]
        public void BulkCopyCopiesTheFilesOutAndBulkPrintRequestsPrints()
        {
            int iDocP, iDocC;
            int iBom = Seed(out iDocP, out iDocC);
            using (var ui = new Ui())
            {
                frmBOMPropertyValues f = Properties(iBom);
                Select(f, iDocP, iDocC);
                Menu(f, "tsmBulkCopy");
                Menu(f, "tsmBulkPrint");
                f.Close();
                // Bulk copy and bulk print act on both selected documents, so each needs its
                // copied-out file and exactly one PRINT request.
                foreach (int i in new[] { iDocP, iDocC })
                {
                    string sNo = Db.Scalar("SELECT DOC_NO FROM DOC_INFO WHERE IDOC_ID = @p0", i).ToString();
                    Assert.True(File.Exists(Path.Combine(Db.Tools().LocalUserAppDataPath, "CopyOut", sNo, sNo + ".txt")), string.Join(" | ", ui.Seen));
                    Assert.Equal("PRINT", Requests(i));
                }
            }
        }

        [Fact]
        public void UpdateDocumentDetailsChangesTheSelectedDocuments()
        {
            int iDocP, iDocC;
            int iBom = Seed(out iDocP, out iDocC);
            string sDesc = "bulk " + Db.NextId();
            using (var ui = new Ui())
            {
                ui.OnDialog = d =>
                {
                    if (d.GetType().Name != "frmBulkDocumentUpdate") return false;
                    Find<TextBox>(d, "txtDesc").Text = sDesc;
                    return Press(d, "btnOK");
                };
                frmBOMPropertyValues f = Properties(iBom);
                Select(f, iDocP, iDocC);
                Menu(f, "tsmupdateDocumentDetails");
                f.Close();
                // Both the parent's and the child's document must carry the new description.
                Assert.Equal(2L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM DOC_INFO WHERE IDOC_ID IN (@p0, @p1) AND DOC_DESCRIPTION = @p2", iDocP, iDocC, sDesc)));
            }
        }

        [Fact]
        public void PrintScanAndOpenWithRequestsCarryTheDocument()
        {
            int iDocP, iDocC;
            int iBom = Seed(out iDocP, out iDocC);
            // The handler presses OK only on frmPrintRequest; for any other dialog && stops before
            // Press is called and the handler gives false.
            using (var ui = new Ui { OnDialog = d => d.GetType().Name == "frmPrintRequest" && Press(d, "btnOK") })
            {
                frmBOMPropertyValues f = Properties(iBom);
                Select(f, iDocC);
                Menu(f, "tsmPrintRequest");
                Menu(f, "tsmScanRequest");
                Menu(f, "tsmOPenWith");
                f.Close();
                // The three requests must be logged for the child document in click order, one
                // entry must contain message M_3065, and the OPEN_WITH request's FILE_PATH must
                // exist on disk.
                Assert.Equal("PRINT,SCAN,OPEN_WITH", Requests(iDocC));
                Assert.Contains(ui.Seen, x => x.Contains(WMsg.MsgManager.GetMessage("M_3065")));
                Assert.True(File.Exists(Db.Scalar("SELECT FILE_PATH FROM APP_REQUESTS WHERE IDOC_ID = @p0 AND REQUEST_TYPE = 'OPEN_WITH'", iDocC).ToString()));
                // The unselected parent document must have no request at all.
                Assert.Equal("", Requests(iDocP));
            }
        }

        [Fact]
        public void PrintAndScanRequestsForSeveralDocuments()
        {
            int iDocP, iDocC;
            int iBom = Seed(out iDocP, out iDocC);
            using (var ui = new Ui())
            {
                frmBOMPropertyValues f = Properties(iBom);
                Select(f, iDocP, iDocC);
                Menu(f, "tsmPrintRequest");
                Menu(f, "tsmScanRequest");
                f.Close();
                // With both documents selected, each must get PRINT then SCAN.
                Assert.True(Requests(iDocP) == "PRINT,SCAN" && Requests(iDocC) == "PRINT,SCAN", string.Join(" | ", ui.Seen));
            }
        }

        [Fact]
        public void SendsTheBomToAPersonalFolder()
        {
            int iDocP, iDocC;
            int iBom = Seed(out iDocP, out iDocC);
            int iFolder = Folder("Property BOMs " + Db.NextId());
            using (var ui = new Ui { OnDialog = PickFolder(iFolder) })
            {
                frmBOMPropertyValues f = Properties(iBom);
                Ui.Click(Ui.Field<DevExpress.XtraNavBar.NavBarItem>(f, "nbiSendToPFolder"));
                Ui.Pump();
                f.Close();
                // Here the row must match both the folder and this BOM's id as OBJECT_ID.
                Assert.True(1L == Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM EXPLORER_PF_SEND_TO WHERE FOLDER_ID = @p0 AND OBJECT_ID = @p1", iFolder, iBom)), string.Join(" | ", ui.Seen));
            }
        }

        [Fact]
        public void BulkActionsWithoutASelectedDocumentSaySo()
        {
            int iDocP, iDocC;
            int iBom = Seed(out iDocP, out iDocC);
            using (var ui = new Ui())
            {
                frmBOMPropertyValues f = Properties(iBom);
                Select(f);
                Menu(f, "tsmBulkCopy");
                Menu(f, "tsmBulkPrint");
                f.Close();
                // With nothing selected, each bulk action must leave exactly one entry, M_2829
                // from the copy first and then M_2830 from the print, and neither document may get
                // a request.
                Assert.Equal(2, ui.Seen.Count);
                Assert.Contains(WMsg.MsgManager.GetMessage("M_2829"), ui.Seen[0]);
                Assert.Contains(WMsg.MsgManager.GetMessage("M_2830"), ui.Seen[1]);
                Assert.Equal("", Requests(iDocP) + Requests(iDocC));
            }
        }
    }
}
