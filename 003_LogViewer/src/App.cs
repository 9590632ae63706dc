using System;
using System.Windows;
using LogViewer.Models;
using LogViewer.Views;

namespace LogViewer
{
    /// <summary>
    /// The graph program's start: 002_WiFiTH starts it with the readings file and, optionally, the
    /// name of the program it was started from ("&lt;file&gt;.txt" [name]).
    /// </summary>
    public class App : Application
    {
        [STAThread]
        public static void Main(string[] args)
        {
            App app = new App();
            app.ShutdownMode = ShutdownMode.OnMainWindowClose;
            MainView view = new MainView();
            MainViewModel mvm = (MainViewModel)view.DataContext;
            if (args.Length > 0)
            {
                mvm.FilePath = args[0];
            }
            if (args.Length > 1)
            {
                mvm.OpenFrom = args[1];
            }
            app.Run(view);
        }
    }
}
