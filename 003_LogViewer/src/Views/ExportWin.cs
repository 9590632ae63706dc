/*
 * Dialog that asks whether a zoomed chart's export covers the current view or the whole session.
 * OK stores the choice in the application properties and sets DialogResult to true; Cancel, also
 * reached with Escape, leaves the stored value unchanged.
 */
using System.Windows;
using System.Windows.Controls;

namespace LogViewer.Views
{
    /// <summary>
    /// Asks, for a zoomed chart, whether to export the current view or the whole session: OK sets
    /// Properties["ExportData"] to "current" or "full".
    /// </summary>
    public class ExportWin : Window
    {
        /// <summary>
        /// Both radio buttons sit in the same StackPanel with no GroupName, so checking one clears
        /// the other; "Current view" starts checked.
        /// </summary>
        private readonly RadioButton current = new RadioButton { Content = "Current view", IsChecked = true, Margin = new Thickness(10, 10, 10, 4) };
        private readonly RadioButton full = new RadioButton { Content = "Complete session", Margin = new Thickness(10, 4, 10, 10) };

        public ExportWin()
        {
            Title = "Export Data";
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Button ok = new Button { Content = "OK", Width = 75, Margin = new Thickness(5), IsDefault = true };
            Button cancel = new Button { Content = "Cancel", Width = 75, Margin = new Thickness(5), IsCancel = true };
            ok.Click += (s, e) =>
            {
                // IsChecked is a nullable bool, so only true counts as the current view and
                // anything else stores "full".
                Application.Current.Properties["ExportData"] = current.IsChecked == true ? "current" : "full";
                // Setting DialogResult closes a window opened with ShowDialog and makes that call
                // return true.
                DialogResult = true;
            };
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);
            StackPanel panel = new StackPanel { Margin = new Thickness(10) };
            panel.Children.Add(current);
            panel.Children.Add(full);
            panel.Children.Add(buttons);
            Content = panel;
        }
    }
}
