/*
 * Opens the BOM explorer in Explorer mode for the bill of material category, pumps until it is
 * shown, and, when a part number is given, types it and presses Return through the protected
 * OnKeyDown to load that part.
 */
using System.Reflection;
using System.Windows.Forms;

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
            // Null skips loading, while "" still presses Return on an empty box.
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
    }
}
