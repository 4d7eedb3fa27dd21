/*
 * Dialog for replacing attribute values. It wraps the BOM parameter table in a new view model that
 * carries the caller's window number, and binds to it. The view model talks back through three
 * messages with fixed tokens: one for a plain notice, one for an error box and one to close the
 * window.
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
    /// ReplaceAttribute.xaml 的交互逻辑
    /// </summary>
    public partial class ReplaceAttribute : Smart3dWindow
    {
        private ViewModel.ReplaceAttributeViewModel replaceAttributeViewModel;
        private Smart3dDialogCoordinator _coordinator = Smart3dDialogCoordinator.Instance;
        public ReplaceAttribute(DataTable BomParameter, int CurrentID)
        {
            this.replaceAttributeViewModel = new ViewModel.ReplaceAttributeViewModel(BomParameter);
            this.replaceAttributeViewModel.CurrentID = CurrentID;
            // The data context is set before InitializeComponent, so bindings created while the
            // XAML loads already find the view model.
            this.DataContext = this.replaceAttributeViewModel;
            InitializeComponent();
            Messenger.Default.Register<string>(this, "ReplaceAttributeViewMsg", ShowMsgInfo);
            Messenger.Default.Register<string>(this, "ReplaceAttributeErrorMsg", ShowErrorMsgInfo);
            Messenger.Default.Register<string>(this, "ReplaceAttributeCloseWindow", CloseWindow);
        }

        private void CloseWindow(string obj)
        {
            this.Close();
        }

        private void ShowErrorMsgInfo(string msg)
        {
            _coordinator.MsgErrorBoxAsync(this.replaceAttributeViewModel, msg);
        }

        private void ShowMsgInfo(string msg)
        {
            _coordinator.MsgBoxAsync(this.replaceAttributeViewModel, msg);
        }

    }
}
