using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace BOM.Tests.Search
{
    public class SearchTests
    {
        /// <summary>Writes a criterion into its row of the criteria grid, as its cell editor posts it.</summary>
        internal static void Criterion(frmBOMDisplay f, string sField, string sValue)
        {
            DataView dv = (DataView)Ui.Field<GridControl>(f, "grdBOM").DataSource;
            dv.Table.Select("FIELD = '" + sField + "'")[0]["VALUE"] = sValue;
        }

        internal static void Click(Form f, string sButton)
        {
            Ui.Field<ToolStripItem>(f, sButton).PerformClick();
            Ui.Pump();
        }

        internal static DataTable Results(frmBOMDisplay f)
        {
            object o = Ui.Field<GridControl>(f, "grdSR").DataSource;
            return o as DataTable ?? (o as DataView)?.Table;
        }

        [Fact]
        public void SearchFromTheExplorerOpensTheChosenBom()
        {
            string sParent = "SRCH-" + Db.NextId();
            int iParent = Db.Part(sParent);
            Db.Bom(iParent, Db.Part("S-BOLT-" + Db.NextId()));
            using (var ui = new Ui())
            {
                int iFound = -1;
                ui.OnDialog = f =>
                {
                    var d = f as frmBOMDisplay;
                    if (d == null) return false;
                    Criterion(d, "PART_NO", sParent);
                    Click(d, "tsbtnSearch");
                    iFound = Results(d).Rows.Count;
                    Click(d, "tsbtnSelect");
                    return true;
                };
                frmBOMExplorer oExplorer = Explorer.StartTests.Open(null);
                Ui.Field<ToolStripSplitButton>(oExplorer, "tsbOpen").PerformButtonClick();
                Ui.Pump();
                Assert.True(1 == iFound, string.Join("|", ui.Seen));
                Assert.Equal(sParent, Ui.Field<TextBox>(oExplorer, "txtParentPartNo").Text);
                oExplorer.Close();
            }
        }
    }
}
