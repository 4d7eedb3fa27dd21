using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using Xunit;

namespace BOM.Tests.Explorer
{
    public class StartTests
    {
        /// <summary>Opens the explorer as src/Program.cs does and types a parent part number with Return.</summary>
        internal static frmBOMExplorer Open(string sPartNo)
        {
            Shared.Tools oTools = Db.Tools();
            var oForm = new frmBOMExplorer(ref oTools, frmBOMExplorer.CalledFrom.Explorer);
            oForm.eBOMCategory = WBizLogics.CEnum.BOMCategory.BILL_OF_MATERIAL;
            oForm.Show();
            Ui.Pump();
            if (sPartNo != null)
            {
                TextBox txt = Ui.Field<TextBox>(oForm, "txtParentPartNo");
                txt.Text = sPartNo;
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(txt, new object[] { new KeyEventArgs(Keys.Return) });
                Ui.Pump();
            }
            return oForm;
        }

        [Fact]
        public void ExplorerShowsTheTreeOfASeededBom()
        {
            string sParent = "ASSY-" + Db.NextId();
            int iParent = Db.Part(sParent);
            Db.Exec("UPDATE PART_MASTER SET IS_ASSEMBLY = 1 WHERE PART_ID = @p0", iParent);
            Db.Bom(iParent, Db.Part("BOLT-" + Db.NextId()), Db.Part("NUT-" + Db.NextId()));
            using (var ui = new Ui())
            {
                frmBOMExplorer oForm = Open(sParent);
                TreeList xtlBOM = Ui.Field<TreeList>(oForm, "xtlBOM");
                string sShown = string.Join(" ", xtlBOM.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>()
                    .SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>()))
                    .Select(n => n.GetValue("PART_NO")));
                Assert.True(sShown.Contains(sParent) && sShown.Contains("BOLT-") && sShown.Contains("NUT-"), sShown + " | " + string.Join("|", ui.Seen));
                oForm.Close();
            }
        }
    }
}
