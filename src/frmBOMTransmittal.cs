/*
 * Form whose constructor only builds its designer-defined controls.
 */
namespace BOM
{
    public partial class frmBOMTransmittal : System.Windows.Forms.Form
    {
        public frmBOMTransmittal()
        {
            // Creates all controls and applies their resource settings.
            InitializeComponent();
        }
    }
}
