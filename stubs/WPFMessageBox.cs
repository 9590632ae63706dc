// Stand-in for the outside message box WPF.Components.Controls.WPFMessageBox (not served), for 003_LogViewer: shows
// the message and its details in the framework's message box, owned by ParentWindow.
using System.Windows;

namespace WPF.Components.Controls
{
    public enum WPFMessageBoxButtons { OK, OKCancel, YesNo, YesNoCancel }
    public enum WPFMessageBoxImage { None, Information, Alert, Error, Question }
    public enum WPFMessageBoxResult { None, OK, Cancel, Yes, No }

    public static class WPFMessageBox
    {
        public static Window ParentWindow { get; set; }

        public static WPFMessageBoxResult Show(string title, string message, string details, WPFMessageBoxButtons buttons, WPFMessageBoxImage image)
        {
            string text = string.IsNullOrEmpty(details) ? message : message + "\n\n" + details;
            MessageBoxButton b = buttons == WPFMessageBoxButtons.OKCancel ? MessageBoxButton.OKCancel
                : buttons == WPFMessageBoxButtons.YesNo ? MessageBoxButton.YesNo
                : buttons == WPFMessageBoxButtons.YesNoCancel ? MessageBoxButton.YesNoCancel : MessageBoxButton.OK;
            MessageBoxImage i = image == WPFMessageBoxImage.Alert ? MessageBoxImage.Warning
                : image == WPFMessageBoxImage.Error ? MessageBoxImage.Error
                : image == WPFMessageBoxImage.Question ? MessageBoxImage.Question
                : image == WPFMessageBoxImage.Information ? MessageBoxImage.Information : MessageBoxImage.None;
            MessageBoxResult r = ParentWindow != null ? MessageBox.Show(ParentWindow, text, title, b, i) : MessageBox.Show(text, title, b, i);
            switch (r)
            {
                case MessageBoxResult.OK: return WPFMessageBoxResult.OK;
                case MessageBoxResult.Cancel: return WPFMessageBoxResult.Cancel;
                case MessageBoxResult.Yes: return WPFMessageBoxResult.Yes;
                case MessageBoxResult.No: return WPFMessageBoxResult.No;
                default: return WPFMessageBoxResult.None;
            }
        }
    }
}
