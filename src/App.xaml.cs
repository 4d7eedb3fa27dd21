using GalaSoft.MvvmLight.Messaging;
using System.Windows;

namespace BOM
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
    }
}
