/*
 * Dialog for adding an attribute: it builds a view model over the BOM parameter table, gives it
 * the caller's window number, and binds to it before the XAML loads. The view model reports errors
 * and asks the window to close through two messages with fixed tokens.
 */
using GalaSoft.MvvmLight.Messaging;
using Smart3dStyles.Control;
using Smart3dStyles.Dialog;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace Bom
{
    /// <summary>
    /// AddAttribute.xaml 的交互逻辑
    /// </summary>
    public partial class AddAttribute : Smart3dWindow
    {
        private ViewModel.AddAttributeViewModel addAttributeViewModel;
        private Smart3dDialogCoordinator _coordinator = Smart3dDialogCoordinator.Instance;
        public AddAttribute(DataTable BomParameter, int CurrentID)
        {
            this.addAttributeViewModel = new ViewModel.AddAttributeViewModel(BomParameter);
            // Window number of the BOM window that opened this dialog, kept on the view model.
            this.addAttributeViewModel.CurrentID = CurrentID;
            this.DataContext = this.addAttributeViewModel;
            InitializeComponent();
            Messenger.Default.Register<string>(this, "AddAttributeErrorMsg", ShowErrorMsgInfo);
            Messenger.Default.Register<string>(this, "AddAttributeWindowClose", CloseWindow);
        }

        private void CloseWindow(string obj)
        {
            this.Close();
        }

        private void ShowErrorMsgInfo(string msg)
        {
            _coordinator.MsgErrorBoxAsync(this.addAttributeViewModel, msg);
        }
    }
}
