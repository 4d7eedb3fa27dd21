/*
 * Startup window that waits five seconds on a background task, then creates and shows the main
 * BomControl window and closes itself. Work only starts a second task that runs Begin, so the
 * constructor returns at once.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace Bom
{
    /// <summary>
    /// UserControl1.xaml 的交互逻辑
    /// </summary>
    public partial class UserControl1 : Window
    {
        public UserControl1()
        {
            InitializeComponent();

            Task.Factory.StartNew(new Action(Work));//开启工作线程

        }

        private void MediaElement_MediaEnded(object sender, RoutedEventArgs e)
        {
            ((MediaElement)sender).Position = ((MediaElement)sender).Position.Add(new TimeSpan(0, 0, 0, 0, 1));
        }

        private void Work()
        {
            Task t = new Task(new Action(()=> {  // 启动一个线程

                Begin();
            }));
            t.Start();

        }

        private void Begin()
        {
            System.Threading.Thread.Sleep(5000); //等待5秒，然后加载主窗体。

            // The window must be created, shown and closed on the UI thread, so this work is sent
            // through the dispatcher.
            Application.Current.Dispatcher.Invoke(new Action(() => {

                BomControl w = new BomControl();
                w.Show();
                this.Close();
            }));
        }
    }
}
