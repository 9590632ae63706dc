// Stand-in for the maker's library Lansano.Library.Component.Utils.Common (not served), for 003_LogViewer: starting
// a file with its program, and a path relative to the program's folder.
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Lansano.Library.Component.Utils
{
    public static class Common
    {
        public static void StartProcess(string path)
        {
            Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
        }

        /// <summary>
        /// The folder levelsUp above the entry program's folder, joined with relativePath.
        /// </summary>
        public static string GetRelativePathFromAssembly(int levelsUp, string relativePath)
        {
            string dir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            for (int i = 0; i < levelsUp && Directory.GetParent(dir) != null; i++)
            {
                dir = Directory.GetParent(dir).FullName;
            }
            return Path.Combine(dir, relativePath);
        }
    }
}
