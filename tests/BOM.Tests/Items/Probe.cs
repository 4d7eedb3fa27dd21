using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using Xunit;

namespace BOM.Tests.Items
{
    public class Probe
    {
        [Fact]
        public void Open()
        {
            var oTools = Db.Tools();
            int p = Db.Part("H8P" + Db.NextId()); int c1 = Db.Part("H8C" + Db.NextId());
            int bom = Db.Bom(p, c1);
            var oCBOM = new WBizLogics.CBom();
            DataSet ds = new DataSet(); string sErr = "";
            oCBOM.GetBOMHdrDetails("BH.BOM_ID=" + bom, "", ref ds, ref sErr);
            int gk = 0; oCBOM.GetBOMCategoryGenoKey(ref gk, WBizLogics.CEnum.BOMCategory.Buy, ref sErr);
            using (var ui = new Ui())
            {
                var f = new frmBOMDetails(WBizLogics.CEnum.BOMCategory.Buy, gk, bom, 0, ds, WBizLogics.CEnum.Action.ADD, ref oTools);
                f.Show(); Ui.Pump(1500);
                Process.Start("import", "-window root /tmp/h8probe.png").WaitForExit();
                Console.WriteLine(string.Join("\n", ui.Seen));
                System.IO.File.WriteAllText("/tmp/h8seen.txt", string.Join("\n", ui.Seen));
                f.Close();
            }
        }
    }
}
