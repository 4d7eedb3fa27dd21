// Stand-in for the Smart3dStyles library (styled window and dialog coordinator) and the MahApps dialog types it passes, built on plain WPF.
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using MahApps.Metro.Controls.Dialogs;

namespace Smart3dStyles.Control
{
    /// <summary>The styled window the tool's windows derive from: a plain WPF window here.</summary>
    public class Smart3dWindow : Window
    {
    }
}

namespace Smart3dStyles.Controls
{
    /// <summary>Buttons of a plain message box for a MahApps dialog style.</summary>
    internal static class DialogButtons
    {
        internal static MessageBoxButton For(MessageDialogStyle style) => style == MessageDialogStyle.AffirmativeAndNegative ? MessageBoxButton.YesNo : MessageBoxButton.OK;
    }
}

namespace Smart3dStyles.Dialog
{
    /// <summary>Shows the tool's messages as plain WPF message boxes and returns the user's answer.</summary>
    public class Smart3dDialogCoordinator
    {
        public static Smart3dDialogCoordinator Instance { get; } = new Smart3dDialogCoordinator();

        private static MessageDialogResult Show(string title, string message, MessageDialogStyle style, MessageBoxImage image)
        {
            MessageBoxResult result = MessageBox.Show(message, title, Smart3dStyles.Controls.DialogButtons.For(style), image);
            return result == MessageBoxResult.No ? MessageDialogResult.Negative : MessageDialogResult.Affirmative;
        }

        public Task MsgBoxAsync(object context, string message) => Task.FromResult(Show("提示", message, MessageDialogStyle.Affirmative, MessageBoxImage.Information));

        public Task MsgErrorBoxAsync(object context, string message) => Task.FromResult(Show("错误", message, MessageDialogStyle.Affirmative, MessageBoxImage.Error));

        public Task<MessageDialogResult> MsgYesNoBoxAsync(object context, string message) => Task.FromResult(Show("提示", message, MessageDialogStyle.AffirmativeAndNegative, MessageBoxImage.Question));

        /// <summary>A plain message box cannot rename its buttons, so the settings' button texts go into the message: Yes stands for the affirmative text, No for the negative one.</summary>
        public Task<MessageDialogResult> CustomMsgBoxAsync(object context, string title, string message, MessageDialogStyle style, MetroDialogSettings settings)
        {
            string text = settings == null ? message : message + "\n\n是: " + settings.AffirmativeButtonText + "    否: " + settings.NegativeButtonText;
            return Task.FromResult(Show(title, text, style, MessageBoxImage.Question));
        }

        public Task ShowAboutUsAsync(object context)
        {
            AssemblyName name = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName();
            return Task.FromResult(Show("关于", name.Name + " " + name.Version, MessageDialogStyle.Affirmative, MessageBoxImage.Information));
        }
    }
}

namespace MahApps.Metro.Controls.Dialogs
{
    public enum MessageDialogStyle { Affirmative = 0, AffirmativeAndNegative = 1 }

    public enum MessageDialogResult { Negative = 0, Affirmative = 1 }

    public class MetroDialogSettings
    {
        public string AffirmativeButtonText { get; set; }
        public string NegativeButtonText { get; set; }
    }
}
