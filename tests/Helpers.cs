/*
 * Repo finds the repository root by climbing from the test binaries to the first folder that holds
 * a stubs directory, makes unique temporary folders, builds SQLite files by running a shipped
 * schema script, and runs single SQL statements on a fresh connection each time. StandInLogger
 * runs the stub logger script with its own temporary folder, takes the first line the script
 * prints as the port to talk to, and reads the script's state file whenever State is asked for.
 */
using System;
using System.Diagnostics;
using System.IO;
using Mono.Data.Sqlite;

namespace Tests
{
    /// <summary>
    /// Paths in the repository, and data files made from the schemas the parts ship.
    /// </summary>
    static class Repo
    {
        public static string Root
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!Directory.Exists(Path.Combine(dir, "stubs")))
                {
                    // BaseDirectory ends in a separator, and trimming the '/' makes
                    // GetDirectoryName step up to the parent: '/a/b/' becomes '/a' rather than
                    // '/a/b'.
                    dir = Path.GetDirectoryName(dir.TrimEnd('/'));
                }
                return dir;
            }
        }

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "wifith-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Makes a database file from a shipped schema, as the build does beside the exe.
        /// </summary>
        public static string MakeDb(string schema, string file)
        {
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + file + ";Version=3;"))
            {
                conn.Open();
                using (SqliteCommand cmd = new SqliteCommand(File.ReadAllText(Path.Combine(Root, schema)), conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            return file;
        }

        public static object Scalar(string file, string sql)
        {
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + file + ";Version=3;"))
            {
                conn.Open();
                using (SqliteCommand cmd = new SqliteCommand(sql, conn))
                {
                    // Returns the first column of the first row; count(*) comes back as a long,
                    // which is why the tests compare it with 2L.
                    return cmd.ExecuteScalar();
                }
            }
        }
    }

    /// <summary>
    /// The stand-in logger (stubs/standin_logger.py) on a pseudo-terminal, for the serial jobs.
    /// </summary>
    sealed class StandInLogger : IDisposable
    {
        readonly Process process;
        public readonly string Dir;
        public readonly string Port;

        public StandInLogger(string extra = "")
        {
            Dir = Repo.TempDir();
            process = Process.Start(new ProcessStartInfo("python3", Path.Combine(Repo.Root, "stubs", "standin_logger.py") + " --dir " + Dir + " " + extra)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // ReadLine blocks until the script prints its first line, so the constructor returns
            // only once the port is known.
            Port = process.StandardOutput.ReadLine();
        }

        public string State
        {
            get { return File.ReadAllText(Path.Combine(Dir, "logger-state.json")); }
        }

        public void Dispose()
        {
            try
            {
                process.Kill();
                process.WaitForExit(2000);
            }
            catch
            {
            }
        }
    }
}
