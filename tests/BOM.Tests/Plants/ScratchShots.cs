using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using Xunit;

namespace BOM.Tests.Plants
{
    public class ScratchShots
    {
        static void Shot(Form f, string name)
        {
            f.Show(); Ui.Pump(800);
            var p = Process.Start("import", "-window root /tmp/h13-" + name + ".png"); p.WaitForExit();
            f.Close();
        }

        [Fact]
        public void Shots()
        {
            using (var ui = new Ui())
            {
                var oTools = Db.Tools();
                int iBom = Db.Bom(Db.Part("H13-SHOT-P"), Db.Part("H13-SHOT-C"));
                Shot(new frmExtendAssignBOM(ref oTools, iBom), "extend");
                DataSet ds = new DataSet();
                Shot(new frmExportToBOM(ref ds, iBom, ref oTools), "export");
                Shot(new frmGenerateBomMapping(), "mapping");
                Shot(new frmBOMTransmittal(), "transmittal");
                foreach (var s in ui.Seen) Console.WriteLine("SEEN " + s);
            }
        }
    }
}
