extern alias WiFiTHExe;
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using W = WiFiTHExe::WiFi_TH;

namespace Tests.WiFiTH
{
    /// <summary>
    /// The program's data as outerwin_Load leaves it: the data file of the shipped schema open, its
    /// config read, the software's folder in Documents (where readings are archived), and the
    /// upgraded readings template beside the program, which is where the loggers' data files are made.
    /// </summary>
    static class WiFiTHStart
    {
        public static readonly string LoggerFile = Path.Combine(Application.StartupPath, "Sensor_00-1E-C0-11-22-33.sdf");

        public static string Start()
        {
            string db = Repo.MakeDb("002_WiFiTH/src/corewifidata.sql", Path.Combine(Repo.TempDir(), "corewifidata.bdf"));
            W.databits data = new W.databits();
            Assert.True(data.dataconnect(db, true));
            data.populateConfig();
            string documents = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), W.Config.softwarename);
            Directory.CreateDirectory(documents);
            // Readings that an earlier run archived for the test logger are not this run's.
            foreach (string file in Directory.GetFiles(documents, "Sensor00-1E-C0-11-22-33_*.sdf"))
                File.Delete(file);
            AppDomain.CurrentDomain.SetData("DataDirectory", Application.StartupPath);
            File.Delete(Path.Combine(Application.StartupPath, "blsensor.sdf"));
            Repo.MakeDb("002_WiFiTH/src/blsensor.sql", Path.Combine(Application.StartupPath, "blsensor.sdf"));
            Assert.True(W.sqlBits.updateblData());
            File.Delete(LoggerFile);
            W.sqlBits.sqlconns.Clear();
            return db;
        }

        public static void Stop()
        {
            W.sqlBits.sqlconns.Clear();
            W.globalclass.dbconn.Close();
            File.Delete(LoggerFile);
            File.Delete(Path.Combine(Application.StartupPath, "blsensor.sdf"));
        }
    }
}
