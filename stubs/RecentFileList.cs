// Stand-in for the outside RecentFileList menu control (not served), in the namespace 003_LogViewer's MainView.xaml
// names: placed in a menu, it lists the last files opened after itself, keeps them in a file under the user's
// application data, and raises MenuClick with the path of the one picked.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace LogViewer.Models
{
    public class RecentFileList : Separator
    {
        public class MenuClickEventArgs : EventArgs
        {
            public MenuClickEventArgs(string filepath)
            {
                Filepath = filepath;
            }

            public string Filepath { get; private set; }
        }

        private readonly List<MenuItem> items = new List<MenuItem>();
        private readonly string store = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "LogViewer", "recentfiles.txt");

        public RecentFileList()
        {
            MaxNumberOfFiles = 9;
            Loaded += (s, e) => Rebuild();
        }

        public int MaxNumberOfFiles { get; set; }

        public event EventHandler<MenuClickEventArgs> MenuClick;

        private List<string> Files()
        {
            try
            {
                return File.Exists(store) ? File.ReadAllLines(store).Where(l => l.Trim() != "").ToList() : new List<string>();
            }
            catch
            {
                return new List<string>();
            }
        }

        public void InsertFile(string filepath)
        {
            List<string> files = Files();
            files.RemoveAll(f => string.Equals(f, filepath, StringComparison.OrdinalIgnoreCase));
            files.Insert(0, filepath);
            if (files.Count > MaxNumberOfFiles)
                files.RemoveRange(MaxNumberOfFiles, files.Count - MaxNumberOfFiles);
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(store));
                File.WriteAllLines(store, files);
            }
            catch
            {
            }
            Rebuild();
        }

        private void Rebuild()
        {
            ItemsControl menu = Parent as ItemsControl;
            if (menu == null)
                return;
            foreach (MenuItem mi in items)
                menu.Items.Remove(mi);
            items.Clear();
            int at = menu.Items.IndexOf(this) + 1;
            int n = 1;
            foreach (string f in Files().Take(MaxNumberOfFiles))
            {
                MenuItem mi = new MenuItem { Header = "_" + n++ + " " + Path.GetFileName(f), ToolTip = f, Tag = f };
                mi.Click += (s, e) => { if (MenuClick != null) MenuClick(this, new MenuClickEventArgs((string)((MenuItem)s).Tag)); };
                menu.Items.Insert(at++, mi);
                items.Add(mi);
            }
            Visibility = items.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
