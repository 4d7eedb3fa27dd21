using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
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
            Ui.Field<ToolStripButton>(f, "tsbtnSelect").PerformClick();
            if (f.Visible) f.Close();
            return true;
        }

        internal static TreeListNode Node(TreeList xtl, string sPartNo)
        {
            Func<TreeListNodes, TreeListNode> find = null;
            find = ns => ns.Cast<TreeListNode>().Select(n => Equals(n.GetValue("PART_NO"), sPartNo) ? n : find(n.Nodes)).FirstOrDefault(n => n != null);
            return find(xtl.Nodes);
        }

        /// <summary>Job 1: the explorer's Import BOM searches a BOM and imports one of its items into the open BOM.</summary>
        [Fact]
        public void ImportBomCopiesTheSelectedItemIntoTheOpenBom()
        {
            string sTarget = "IMPT-" + Db.NextId(), sSource = "IMPS-" + Db.NextId(), sBolt = "IMPB-" + Db.NextId();
            int iTarget = Db.Part(sTarget), iSource = Db.Part(sSource), iBolt = Db.Part(sBolt);
            int iTargetBom = Db.Bom(iTarget, Db.Part("IMPN-" + Db.NextId()));
            Db.Bom(iSource, iBolt);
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
                    xtl.FocusedNode = Node(xtl, sBolt);
                    Ui.Field<ToolStripMenuItem>(f, "mnuImportSelectedItem").PerformClick();
                    return true;
                };
                Ui.Click(Ui.Field<DevExpress.XtraNavBar.NavBarItem>(oExplorer, "nbiImportBOM"));
                Ui.Pump();
                Assert.True(Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM BOM_DTL WHERE BOM_ID = @p0 AND CHILD_PART_ID = @p1", iTargetBom, iBolt)) == 1, string.Join(" | ", ui.Seen));
                oExplorer.Close();
            }
        }
    }
}
