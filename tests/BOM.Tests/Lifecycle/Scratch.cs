using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Xunit.Abstractions;

namespace BOM.Tests.Lifecycle
{
    public class Scratch
    {
        private readonly ITestOutputHelper o;
        public Scratch(ITestOutputHelper o) { this.o = o; }

        [Fact]
        public void Explore()
        {
            var oTools = Db.Tools();
            int p = Db.Part("H9P" + Db.NextId()); int c1 = Db.Part("H9C" + Db.NextId()); int c2 = Db.Part("H9D" + Db.NextId());
            int b = Db.Bom(p, c1, c2);
            using (var ui = new Ui())
            {
                ui.OnDialog = f => { o.WriteLine("DIALOG " + f.GetType().FullName + " " + f.Text); if (f is frmBOMPropertyValues) { Ui.Pump(1500); var img = new System.Drawing.Bitmap(f.Width, f.Height); f.DrawToBitmap(img, new System.Drawing.Rectangle(0,0,f.Width,f.Height)); img.Save("/tmp/h9-props.png"); } return false; };
                var ex = new frmBOMExplorer(ref oTools, frmBOMExplorer.CalledFrom.Explorer);
                ex.iParentBOMId = b;
                ex.Show(); Ui.Pump(1000);
                var tl = Ui.Field<DevExpress.XtraTreeList.TreeList>(ex, "xtlBOM");
                o.WriteLine("nodes " + tl.Nodes.Count);
                tl.FocusedNode = tl.Nodes[0]; tl.Selection.Clear(); tl.Selection.Add(tl.Nodes[0]);
                Ui.Click(Ui.Field<DevExpress.XtraNavBar.NavBarItem>(ex, "nbiBOMProperties"));
                Ui.Pump(500);
                foreach (var s in ui.Seen) o.WriteLine(s);
                ex.Close();
            }
        }
    }
}
