/*
 * About window built entirely in code, showing the program's name and the version taken from the
 * executing assembly, with one OK button that closes it.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace LogViewer.Views
{
    /// <summary>
    /// The about box of the graph program when it is started from another program: its name and
    /// version.
    /// </summary>
    public class C_AboutBox : Window
    {
        public C_AboutBox(Window parent)
        {
            Owner = parent;
            Title = "About";
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // The version comes from the assembly's own metadata, so it follows the build rather
            // than any text here.
            AssemblyName name = Assembly.GetExecutingAssembly().GetName();
            StackPanel panel = new StackPanel { Margin = new Thickness(20) };
            panel.Children.Add(new TextBlock { Text = "Graph", FontWeight = FontWeights.Bold, FontSize = 16 });
            panel.Children.Add(new TextBlock { Text = "Version " + name.Version.ToString(), Margin = new Thickness(0, 6, 0, 12) });
            // OK is both default and cancel button, so Enter, Escape and a click all close the
            // window.
            Button ok = new Button { Content = "OK", Width = 75, IsDefault = true, IsCancel = true, HorizontalAlignment = HorizontalAlignment.Right };
            ok.Click += (s, e) => Close();
            panel.Children.Add(ok);
            Content = panel;
        }
    }
}
