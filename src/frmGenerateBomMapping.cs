/*
 * Form whose constructor only builds its designer-defined tree list.
 */
namespace BOM
{
    public partial class frmGenerateBomMapping : System.Windows.Forms.Form
    {
        public frmGenerateBomMapping()
        {
            // Creates the tree list columns and applies resource settings.
            InitializeComponent();
        }
    }
}
