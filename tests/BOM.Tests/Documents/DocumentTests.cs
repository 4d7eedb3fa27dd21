/*
 * Drives the WinForms and DevExpress screens of the BOM explorer and the BOM search against a
 * database seeded through Db, then checks the rows the screens wrote. Each test opens a form and
 * sets a Ui.OnDialog callback that recognises dialogs by type name, fills their controls and
 * presses their buttons through Press, which defers the click to the message loop; callbacks
 * return false for dialogs they leave alone. ExplorerOn seeds a parent with two children and opens
 * the explorer with the first child selected. Doc, Folder and PickFolder seed documents and
 * personal folders and answer the folder list, and SearchFolderTests below reuses them.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Xunit;
using static BOM.Tests.Documents.DocumentTests;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace BOM.Tests.Documents
{
    public class DocumentTests
    {
        /// <summary>A control of a form by name, at any depth.</summary>
        internal static T Find<T>(Control c, string sName) where T : Control
        {
            // Searches all nested controls; First throws if no control of that name has type T, so
            // a renamed control fails the test here.
            return c.Controls.Find(sName, true).OfType<T>().First();
        }

        /// <summary>
        /// Presses a button of a dialog after the dialog hook has returned (so that a message box it opens is answered too),
        /// then closes the dialog if it is still open.
        /// </summary>
        internal static bool Press(Form d, string sButton)
        {
            // BeginInvoke needs the dialog's handle to exist; the queued action runs on the UI
            // thread the next time messages are pumped.
            d.BeginInvoke((Action)(() =>
            {
                Find<Button>(d, sButton).PerformClick();
                // Closes the dialog only if the button left it visible with DialogResult still
                // None; a button that set a result or disposed the form is left as it is.
                if (!d.IsDisposed && d.Visible && d.DialogResult == DialogResult.None) d.Close();
            }));
            // Always true, so a dialog hook can end with return Press(...) to report the dialog as
            // handled.
            return true;
        }

        /// <summary>Opens the explorer on a seeded BOM (parent and two children) and selects the first child's node.</summary>
        private static frmBOMExplorer ExplorerOn(out int iParent, out int iChild, out string sParent)
        {
            sParent = "DASSY-" + Db.NextId();
            iParent = Db.Part(sParent);
            Db.Exec("UPDATE PART_MASTER SET IS_ASSEMBLY = 1 WHERE PART_ID = @p0", iParent);
            iChild = Db.Part("DCHILD-" + Db.NextId(), 0);
            // The parent's BOM holds iChild and a second child, DOTHER-; iBom is its BOM_ID.
            int iBom = Db.Bom(iParent, iChild, Db.Part("DOTHER-" + Db.NextId(), 0));
            Db.Exec("UPDATE BOM_HDR SET VALID_FROM = now() WHERE BOM_ID = @p0", iBom);
            frmBOMExplorer f = Explorer.StartTests.Open(sParent);
            TreeList xtlBOM = Ui.Field<TreeList>(f, "xtlBOM");
            int i = iChild;
            // CHILD_PART_ID is compared as text because the cell holds a boxed value; i copies
            // iChild because a lambda cannot use an out parameter.
            TreeListNode n = All(xtlBOM.Nodes).FirstOrDefault(x => x["CHILD_PART_ID"].ToString() == i.ToString());
            // When the child is missing, the message lists every node as CHILD_PART_ID/PART_NO to
            // show what the tree loaded.
            if (n == null) throw new Exception(string.Join(";", All(xtlBOM.Nodes).Select(x => x["CHILD_PART_ID"] + "/" + x.GetValue("PART_NO"))));
            xtlBOM.FocusedNode = n;
            // The selection is cleared and then set to the child alone, matching the focused node.
            xtlBOM.Selection.Clear();
            xtlBOM.Selection.Add(n);
            return f;
        }

        private static System.Collections.Generic.IEnumerable<TreeListNode> All(TreeListNodes ns)
        {
            // Depth-first traversal yields each node before its subtree, so nodes at any depth are
            // found.
            foreach (TreeListNode n in ns) { yield return n; foreach (TreeListNode c in All(n.Nodes)) yield return c; }
        }

        /// <summary>A file with the given text, in the temp folder.</summary>
        internal static string TempFile(string sName, string sText)
        {
            string s = System.IO.Path.Combine(System.IO.Path.GetTempPath(), sName);
            // Overwrites any file of the same name left by an earlier run.
            System.IO.File.WriteAllText(s, sText);
            return s;
        }

        /// <summary>A document with a file in the vault, related to the part (LINK_TYPE 0 link, 1 refer); returns its IDOC_ID.</summary>
        internal static int Doc(int iPart, string sDocNo, int iLinkType = 0)
        {
            Shared.Tools oTools = Db.Tools();
            int iFile = 0; string sErr = "";
            // Add_File stores the temp file in the vault and sets iFile, which becomes the
            // document row's FILE_ID.
            new Utilities.DocumentTools(ref oTools).Add_File(ref iFile, TempFile(sDocNo + ".txt", "content of " + sDocNo), ref sErr, Shared.NucleusEnumerators.Document.DocumentType.OTHER);
            // Takes the larger of the next free IDOC_ID and Db.NextId(): with MAX 500 and NextId
            // 120 the document gets 501, and with MAX 80 it gets 120.
            int iDoc = Convert.ToInt32(Db.Scalar("SELECT GREATEST(COALESCE(MAX(IDOC_ID),0) + 1, @p0) FROM DOC_INFO", Db.NextId()));
            Db.Exec("INSERT INTO DOC_INFO (IDOC_ID, DOC_NO, DOC_DESCRIPTION, DOC_STATUS, IREV_NO, FILE_ID) VALUES (@p0, @p1, @p2, 0, 0, @p3)", iDoc, sDocNo, sDocNo + " description", iFile);
            // With iPart 0, the document is related to no part, as
            // ExplorerRefersTheExistingDocumentClickedFirstInTheList needs.
            if (iPart > 0) Db.Exec("INSERT INTO PART_DOCUMENTS (PART_ID, IDOC_ID, LINK_TYPE) VALUES (@p0, @p1, @p2)", iPart, iDoc, iLinkType);
            return iDoc;
        }

        /// <summary>Requests for outside applications recorded for the document (REQUEST_TYPE list).</summary>
        internal static string Requests(int iDoc)
        {
            // Gives the document's REQUEST_TYPE values, lowest REQUEST_ID first, joined by commas;
            // the result is empty when there are no rows.
            return string.Join(",", Db.Table("SELECT REQUEST_TYPE FROM APP_REQUESTS WHERE IDOC_ID = @p0 ORDER BY REQUEST_ID", iDoc).Rows.Cast<DataRow>().Select(r => r[0].ToString()));
        }

        [Fact]
        public void ExplorerLinksANewDocumentToTheSelectedPartAndReleasesThePart()
        {
            int iParent, iChild; string sParent;
            string sDocNo = "DOC-" + Db.NextId();
            // Answer = Yes answers the message boxes of both link runs.
            using (var ui = new Ui { Answer = DialogResult.Yes })
            {
                ui.OnDialog = d =>
                {
                    // The input box gets the comment that appears in the status history at the
                    // end.
                    if (d.GetType().Name == "frmInputBox") { Find<TextBox>(d, "txtInput").Text = "drawing linked"; return Press(d, "btnOK"); }
                    if (d.GetType().Name != "frmRelateObject") return false;
                    Find<TextBox>(d, "txtDocNo").Text = sDocNo;
                    return Press(d, "btnOK");
                };
                frmBOMExplorer f = ExplorerOn(out iParent, out iChild, out sParent);
                Ui.Field<ToolStripMenuItem>(f, "cmnuilink").PerformClick();   // the setting to release the part with it is off
                // After the first link, with the release setting off, the child's PART_STATUS is
                // still 0.
                Assert.True(0 == Convert.ToInt32(Db.Scalar("SELECT PART_STATUS FROM PART_MASTER WHERE PART_ID = @p0", iChild)), string.Join(" | ", ui.Seen));
                // A new number for the second link, so the assertions below find only the document
                // linked with the setting on.
                sDocNo = "DOC-" + Db.NextId();
                Db.Exec("UPDATE CONFIG_PART SET REL_PART_ON_DOC_REL = 1");
                // The finally block resets the setting even when the click throws, so later tests
                // start with it off.
                try { Ui.Field<ToolStripMenuItem>(f, "cmnuilink").PerformClick(); }
                finally { Db.Exec("UPDATE CONFIG_PART SET REL_PART_ON_DOC_REL = 0"); }
                f.Close();
                // Exactly one LINK_TYPE 0 row joins the child to the second document.
                Assert.Equal(1L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM PART_DOCUMENTS PD JOIN DOC_INFO DI ON DI.IDOC_ID = PD.IDOC_ID WHERE PD.PART_ID = @p0 AND DI.DOC_NO = @p1 AND PD.LINK_TYPE = 0", iChild, sDocNo)));
                // With the setting on, the link moved the child to PART_STATUS 2.
                Assert.True(2 == Convert.ToInt32(Db.Scalar("SELECT PART_STATUS FROM PART_MASTER WHERE PART_ID = @p0", iChild)), string.Join(" | ", ui.Seen));
                // The history row keeps the input box text with " (Released comments)" appended.
                Assert.Equal("drawing linked (Released comments)", Db.Scalar("SELECT COMMENTS FROM PART_STATUS_HISTORY WHERE PART_ID = @p0", iChild));
            }
        }

        /// <summary>A personal folder of BOMs of the session's user; returns its FOLDER_ID.</summary>
        internal static int Folder(string sName)
        {
            int iFolder = Db.NextId();
            // FOLDER_ID comes from Db.NextId, and OBJECT_TYPE 8 matches the FOLDER_TYPE the tests
            // query; the owner is the session's user, looked up by login name.
            Db.Exec("INSERT INTO PERSONAL_FOLDER (FOLDER_ID, FOLDER_NAME, CREATED_USER_ID, OBJECT_TYPE) VALUES (@p0, @p1, dbo.FNGETUSERID(@p2), 8)", iFolder, sName, Db.Tools().LoginName);
            return iFolder;
        }

        /// <summary>Picks the folder in the personal folder list that opens and presses OK.</summary>
        internal static Func<Form, bool> PickFolder(int iFolder)
        {
            return d =>
            {
                if (d.GetType().Name != "frmPersonalFolderList") return false;
                DataGridView g = Find<DataGridView>(d, "grdFolders");
                // Makes the folder's row current and selected; if no row matches, OK is still
                // pressed with the grid's own current row.
                foreach (DataGridViewRow r in g.Rows) if (Convert.ToInt32(r.Cells["FOLDER_ID"].Value) == iFolder) { g.CurrentCell = r.Cells["FOLDER_NAME"]; r.Selected = true; }
                return Press(d, "btnOK");
            };
        }

        [Fact]
        public void ExplorerSendsTheBomToAPersonalFolder()
        {
            int iParent, iChild; string sParent;
            int iFolder = Folder("BOMs " + Db.NextId());
            using (var ui = new Ui { OnDialog = PickFolder(iFolder) })
            {
                frmBOMExplorer f = ExplorerOn(out iParent, out iChild, out sParent);
                // Clicks the send-to item; Pump then lets the queued folder-list answer run before
                // the form is closed.
                Ui.Click(Ui.Field<DevExpress.XtraNavBar.NavBarItem>(f, "nbiSendToPFolder"));
                Ui.Pump();
                f.Close();
                object oBom = Db.Scalar("SELECT BOM_ID FROM BOM_HDR WHERE PARENT_PART_ID = @p0", iParent);
                // One EXPLORER_PF_SEND_TO row ties the folder to the parent's BOM, with
                // FOLDER_TYPE 8.
                Assert.True(1L == Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM EXPLORER_PF_SEND_TO WHERE FOLDER_ID = @p0 AND OBJECT_ID = @p1 AND FOLDER_TYPE = 8", iFolder, oBom)), string.Join(" | ", ui.Seen));
            }
        }

        [Fact]
        public void ExplorerRefusesADocumentAlreadyRelatedToThePart()
        {
            int iParent, iChild; string sParent;
            using (var ui = new Ui())
            {
                frmBOMExplorer f = ExplorerOn(out iParent, out iChild, out sParent);
                // The document is related with LINK_TYPE 1 after the explorer has loaded, and its
                // number is then typed into the relate dialog.
                int iDoc = Doc(iChild, "DDUP-" + Db.NextId(), 1);
                string sNo = Db.Scalar("SELECT DOC_NO FROM DOC_INFO WHERE IDOC_ID = @p0", iDoc).ToString();
                ui.OnDialog = d =>
                {
                    if (d.GetType().Name != "frmRelateObject") return false;
                    Find<TextBox>(d, "txtDocNo").Text = sNo;
                    return Press(d, "btnOK");
                };
                Ui.Field<ToolStripMenuItem>(f, "cmnuirefer").PerformClick();
                f.Close();
                // A message containing "already related" must have been shown, and the document
                // must still have its single PART_DOCUMENTS row.
                Assert.Contains(ui.Seen, x => x.Contains("already related"));
                Assert.Equal(1L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM PART_DOCUMENTS WHERE IDOC_ID = @p0", iDoc)));
            }
        }

        /// <summary>A click on the first existing document (the row already selected) picks it: the part is related to that document.</summary>
        [Fact]
        public void ExplorerRefersTheExistingDocumentClickedFirstInTheList()
        {
            int iParent, iChild; string sParent, sPicked = null;
            // With iPart 0, this document is related to nothing, so the relate dialog can list it.
            Doc(0, "DPICK-" + Db.NextId());
            using (var ui = new Ui())
            {
                frmBOMExplorer f = ExplorerOn(out iParent, out iChild, out sParent);
                ui.OnDialog = d =>
                {
                    if (d.GetType().Name != "frmRelateObject") return false;
                    // OfType on Controls looks only at direct children, so this is the first grid
                    // placed on the dialog itself.
                    DataGridView g = d.Controls.OfType<DataGridView>().First();
                    // Row 0 is clicked, and its DOC_NO is kept to compare with the document the
                    // child ends up related to.
                    Explorer.ExplorerTests.MouseDown(g, 0, MouseButtons.Left);
                    sPicked = g.Rows[0].Cells["DOC_NO"].Value.ToString();
                    return Press(d, "btnOK");
                };
                Ui.Field<ToolStripMenuItem>(f, "cmnuirefer").PerformClick();
                f.Close();
            }
            Assert.Equal(sPicked, Db.Scalar("SELECT DI.DOC_NO FROM PART_DOCUMENTS PD JOIN DOC_INFO DI ON DI.IDOC_ID = PD.IDOC_ID WHERE PD.PART_ID = @p0", iChild));
        }

        [Fact]
        public void ExplorerNavBarLinksOneDocumentToSeveralPartsButNotToAnObsoleteOneAndRefersAnother()
        {
            int iParent, iChild; string sParent;
            string sLinked = "DMULTI-" + Db.NextId(), sReferred = "DREFER-" + Db.NextId(), sDocNo = sLinked;
            bool bWarned = false;
            using (var ui = new Ui())
            {
                frmBOMExplorer f = ExplorerOn(out iParent, out iChild, out sParent);
                TreeList xtlBOM = Ui.Field<TreeList>(f, "xtlBOM");
                // Every node except the parent's own, so ns holds the BOM's items.
                TreeListNode[] ns = All(xtlBOM.Nodes).Where(n => n["CHILD_PART_ID"].ToString() != iParent.ToString()).ToArray();
                int iOther = ns.Select(n => Convert.ToInt32(n["CHILD_PART_ID"])).First(i => i != iChild);
                // The other child gets PART_STATUS 3, which the test name calls obsolete; both
                // items are then added to the selection.
                Db.Exec("UPDATE PART_MASTER SET PART_STATUS = 3 WHERE PART_ID = @p0", iOther);
                foreach (TreeListNode n in ns) xtlBOM.Selection.Add(n);
                ui.OnDialog = d =>
                {
                    // frmMessageDetails is taken as the warning about the refused part, and
                    // bWarned records it.
                    if (d.GetType().Name == "frmMessageDetails") { bWarned = true; return Press(d, "btnOK"); }
                    if (d.GetType().Name != "frmRelateObject") return false;
                    // sDocNo is read each time the dialog opens, so the same hook types the linked
                    // number first and the referred one after the change below.
                    Find<TextBox>(d, "txtDocNo").Text = sDocNo;
                    return Press(d, "btnOK");
                };
                Ui.Click(Ui.Field<DevExpress.XtraNavBar.NavBarItem>(f, "nabLink"));
                Ui.Pump();
                sDocNo = sReferred;
                xtlBOM.Selection.Clear();
                // Only the first child is selected for the refer.
                xtlBOM.Selection.Add(ns.First(n => n["CHILD_PART_ID"].ToString() == iChild.ToString()));
                Ui.Click(Ui.Field<DevExpress.XtraNavBar.NavBarItem>(f, "nabAddrefer"));
                Ui.Pump();
                f.Close();
                Assert.True(bWarned, string.Join(" | ", ui.Seen));
                // The linked document ends up on the first child alone with LINK_TYPE 0, and the
                // status-3 part is left out.
                Assert.Equal(iChild + ":0", string.Join(",", Db.Table("SELECT PD.PART_ID, PD.LINK_TYPE FROM PART_DOCUMENTS PD JOIN DOC_INFO DI ON DI.IDOC_ID = PD.IDOC_ID WHERE DI.DOC_NO = @p0", sLinked).Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1])));
                // The referred document is on the same child with LINK_TYPE 1.
                Assert.Equal(iChild + ":1", string.Join(",", Db.Table("SELECT PD.PART_ID, PD.LINK_TYPE FROM PART_DOCUMENTS PD JOIN DOC_INFO DI ON DI.IDOC_ID = PD.IDOC_ID WHERE DI.DOC_NO = @p0", sReferred).Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1])));
            }
        }
    }

    /// <summary>The personal folder criterion of the BOM search (frmBOMDisplay).</summary>
    public class SearchFolderTests
    {
        /// <summary>The picked folder limits the search to its members and the BOMs its rule selects, also with another criterion.</summary>
        [Fact]
        public void EditPersonalFolderPutsThePickedFolderInTheCriterion()
        {
            string sFolder = "Search BOMs " + Db.NextId(), sRemark = "folder rule " + Db.NextId();
            int iFolder = Folder(sFolder);
            // Four BOMs, each with a new parent and one new child; a BOM's position in iBoms is
            // what the assertions report.
            int[] iBoms = Enumerable.Range(0, 4).Select(i => Db.Bom(Db.Part("PFB" + i + "-" + Db.NextId()), Db.Part("PFC-" + Db.NextId()))).ToArray();
            // members 0 and 1 (1 completed), 2 is selected by the folder's rule, 3 by nothing
            Db.Exec("INSERT INTO EXPLORER_PF_SEND_TO (FOLDER_ID, FOLDER_TYPE, OBJECT_ID) VALUES (@p0, 8, @p1), (@p0, 8, @p2)", iFolder, iBoms[0], iBoms[1]);
            Db.Exec("UPDATE BOM_HDR SET BOM_STATUS = 1 WHERE BOM_ID = @p0", iBoms[1]);
            // BOM 2 gets a remark of its own, and the folder's RULE_INTERNAL is a condition on
            // that remark, so the rule selects BOM 2 without it being a member.
            Db.Exec("UPDATE BOM_HDR SET REMARKS = @p1 WHERE BOM_ID = @p0", iBoms[2], sRemark);
            Db.Exec("UPDATE PERSONAL_FOLDER SET RULE_INTERNAL = @p1 WHERE FOLDER_ID = @p0", iFolder, "REMARKS = '" + sRemark + "'");
            using (var ui = new Ui { OnDialog = PickFolder(iFolder) })
            {
                Shared.Tools oTools = Db.Tools();
                // Opened with the BOM_LIST category; Pump lets the form load before the grid is
                // read.
                var f = new frmBOMDisplay(ref oTools, WBizLogics.CEnum.BOMCategory.BOM_LIST, false);
                f.Show();
                Ui.Pump();
                GridControl grdBOM = Ui.Field<GridControl>(f, "grdBOM");
                GridView v = (GridView)grdBOM.MainView;
                // Finds the criteria row whose FIELD is PERSONAL_FOLDERS and focuses its VALUE
                // cell, so the cell button opens the folder list that PickFolder answers.
                int iRow = Enumerable.Range(0, v.RowCount).First(i => v.GetDataRow(i)["FIELD"].ToString() == "PERSONAL_FOLDERS");
                v.FocusedRowHandle = iRow;
                v.FocusedColumn = v.Columns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().First(c => c.FieldName == "VALUE");
                Search.SearchTests.PressCellButton(grdBOM);
                // The editor shows the picked folder as "Smart Folders---- >" followed by its
                // name.
                string sText = v.ActiveEditor.Text;
                Func<string> found = () =>
                {
                    Search.SearchTests.Click(f, "tsbtnSearch");
                    // Each BOM_ID found is mapped to its index in iBoms, and the indexes are
                    // sorted: hits on BOMs 2, 0 and 1 give 0,1,2, and a BOM outside iBoms would
                    // add -1.
                    return string.Join(",", Search.SearchTests.Results(f).Rows.Cast<DataRow>().Select(r => Array.IndexOf(iBoms, Convert.ToInt32(r["BOM_ID"]))).OrderBy(i => i));
                };
                string sInFolder = found();
                // Adds a second criterion while the folder criterion stays, so only the completed
                // member 1 remains.
                Search.SearchTests.Criterion(f, "BOM_STATUS", "Completed");
                string sCompleted = found();
                f.Close();
                Assert.True(sText == "Smart Folders---- >" + sFolder, sText + " | " + string.Join(" | ", ui.Seen));
                // The form keeps the picked folder's id in iPersonalFolderId.
                Assert.Equal(iFolder, f.iPersonalFolderId);
                Assert.Equal(new[] { "0,1,2", "1" }, new[] { sInFolder, sCompleted });
            }
        }
    }
}
