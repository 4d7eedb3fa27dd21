/*
 * Shows a splash image at startup, closed automatically once the application has loaded.
 */
using System.Windows;

namespace BOM工具
{
    public class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            SplashScreen sp = new SplashScreen("20080320132823923.gif");
            sp.Show(true);
            base.OnStartup(e);
        }
    }
}
