/*
 * Settings window that shares the caller's view model, stamps it with the caller's window number
 * and listens on messages whose tokens end in that number. Closing it never destroys it: OnClosing
 * and the HideWindow message both only hide it, so the same instance and its state can be shown
 * again.
 */
using GalaSoft.MvvmLight.Messaging;
using Smart3dStyles.Dialog;
using System.Windows;
using System.Windows.Controls;

namespace Bom
{
    /// <summary>
    /// BomSetting.xaml 的交互逻辑
    /// </summary>
    public partial class BomSetting : Smart3dStyles.Control.Smart3dWindow
    {
        private ViewModel.BothWayBindViewModel bothWayBindViewModel2;
        private Smart3dDialogCoordinator _coordinator = Smart3dDialogCoordinator.Instance;
        public BomSetting(ViewModel.BothWayBindViewModel bothWayBindViewModel,int CurrentID)
        {
            InitializeComponent();
            // Writes the number onto the shared view model, replacing any ID set on it earlier.
            bothWayBindViewModel.CurrentID = CurrentID;
            this.DataContext = bothWayBindViewModel;
            bothWayBindViewModel2 = bothWayBindViewModel;
            
            Messenger.Default.Register<string>(this, $"ViewMsg2{CurrentID}", ShowMsgInfo);
            Messenger.Default.Register<string>(this, $"HideWindow{CurrentID}", HideWindow);
        }

        private void HideWindow(string msg)
        {
            this.Hide();
        }

        //异常信息
        private void ShowMsgInfo(string msg)
        {
            // Messages sent as ViewMsg2 are shown as error boxes.
            _coordinator.MsgErrorBoxAsync(this.DataContext,msg);
        }


        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            this.Hide();
            e.Cancel = true;
        }


    }
}
