extern alias WiFiTHExe;
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using W = WiFiTHExe::WiFi_TH;

namespace Tests.WiFiTH
{
    /// <summary>
    /// The sensor list: its rows as updatesensors draws them, and its housekeeping as the context
    /// menu calls globalclass and sqlBits.
    /// </summary>
    public class SensorListTests : IDisposable
    {
        readonly string db;
        readonly string documents = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "WiFi Sensor Software");

        public SensorListTests()
        {
            db = WiFiTHStart.Start();
            Logger(1, "00.1E.C0.11.22.33", "Cold Room", "1", "0", "'" + DateTime.Now.AddSeconds(-5).ToString("yyyy-MM-dd HH:mm:ss") + "'", "-5.8");
        }

        public void Dispose()
        {
            foreach (string file in Directory.GetFiles(documents, "*.sdf"))
                if (file.ToLower().Contains("sensor00-1e-c0-11-22-33_"))
                    File.Delete(file);
            WiFiTHStart.Stop();
        }

        void Logger(int id, string mac, string name, string tempunit, string alarmon, string maxrecdate, string temperature)
        {
            Repo.Scalar(db, "INSERT INTO sensors (sensorid,sensorno,so,macaddress,sensorname,sensortype,firmwareversion,sampleperiod,oldsampleperiod,nosamples,tempunit,updated,listenerbusy,tempmaxalarm,tempminalarm,humidmaxalarm,humidminalarm,tempmax,tempmin,humidmax,humidmin,tempalarmhold,humidalarmhold,maxsamplestart,dateadded,maxrecdate,insync,alarmon,temperature,humidity,adaptorname) "
                + "VALUES (" + id + "," + id + "," + id + ",'" + mac + "','" + name + "','EL-WiFi-TH','3.1',60,60,1," + tempunit + ",0,0,1,1,0,0,8,2,80,20,0,0,0,'2026-12-01 10:00:00'," + maxrecdate + ",1," + alarmon + "," + temperature + ",45,'')");
        }

        /// <summary>
        /// The logger's data file as the listener starts it, with three readings a minute apart.
        /// </summary>
        string Readings()
        {
            Assert.True(W.sqlBits.addConnection(1, "00-1E-C0-11-22-33"));
            string file = WiFiTHStart.LoggerFile;
            Repo.Scalar(file, "INSERT INTO readings (readingdate,reading1,reading2,samplestart,sensorid,audit) VALUES ('2026-12-10 08:00:00',21.5,45,0,1,0),('2026-12-10 08:01:00',22,46,1,1,0),('2026-12-10 08:02:00',9.5,47,2,1,0)");
            return file;
        }

        [Fact]
        public void DeleteReadings_WithArchive_MovesTheReadingsToTheFolder()
        {
            string file = Readings();
            string folder = Repo.TempDir();

            // As deleteReadingsaToolStripMenuItem_Click calls them with an archive folder chosen.
            Assert.True(W.sqlBits.replaceSQLdata(1, true));
            Assert.True(W.globalclass.archiveToFolder(documents, folder, 1));

            string[] archived = Directory.GetFiles(folder, "Sensor00-1E-C0-11-22-33_10_12_2026_8_0_0_*.sdf");
            Assert.Single(archived);
            Assert.Equal(3L, Repo.Scalar(archived[0], "select count(*) from readings"));
            Assert.Equal(0L, Repo.Scalar(file, "select count(*) from readings"));
        }

        [Fact]
        public void DeleteReadings_WithoutArchive_MarksTheArchivedReadingsOld()
        {
            Readings();

            // As deleteReadingsaToolStripMenuItem_Click calls them with no archive folder chosen;
            // the date range page lists no "oldsensor" file.
            Assert.True(W.sqlBits.replaceSQLdata(1, true));
            Assert.True(W.sqlBits.deleteAllData(1));

            Assert.Empty(Directory.GetFiles(documents, "Sensor00-1E-C0-11-22-33_*.sdf"));
            Assert.True(File.Exists(Path.Combine(documents, "oldsensor00-1e-c0-11-22-33_10_12_2026_8_0_0_10_12_2026_8_2_0.sdf")));
        }

        [Fact]
        public void DeleteSensor_ArchivesItsReadingsAndRemovesItsDataFile()
        {
            string file = Readings();

            // As delsensortimer_Tick calls them for the logger chosen in deletesensor.
            Assert.True(W.globalclass.deleteData(1));
            Assert.True(W.globalclass.archiveIt(documents, 1));

            Assert.False(File.Exists(file));
            string[] archived = Directory.GetFiles(documents, "*Sensor00-1E-C0-11-22-33_10_12_2026_8_0_0_*.sdf");
            Assert.Single(archived);
            Assert.Equal(3L, Repo.Scalar(archived[0], "select count(*) from readings"));
        }

        /// <summary>
        /// The rows' state rules: a logger silent for more than 30 s drops out of sync, a logger in
        /// °F shows its °C reading converted, a logger in alarm shows "On", and a TH logger's
        /// reading shows to the nearest half degree, away from zero below it.
        /// </summary>
        [Fact]
        public void Rows_ShowSyncUnitAndAlarm()
        {
            Logger(2, "00.1E.C0.44.55.66", "Freezer", "0", "1", "'" + DateTime.Now.AddSeconds(-40).ToString("yyyy-MM-dd HH:mm:ss") + "'", "20");
            // The view the start reads from config.wft when it holds none.
            W.globalclass.sensorview = "normal";
            W.outerwin main = new W.outerwin();
            W.sensorlist list = new W.sensorlist(main);
            list.Show();
            try
            {
                // The list rereads the loggers every 5 s.
                DateTime until = DateTime.Now.AddSeconds(7);
                while (DateTime.Now < until)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                Assert.Equal("-6", Text(list, "sensortemp_1"));
                Assert.Equal("", Text(list, "sensortempremain_1"));
                Assert.Equal("68", Text(list, "sensortemp_2"));
                Assert.Equal("Enabled", Text(list, "alarm_1"));
                Assert.Equal("On", Text(list, "alarm_2"));
                Assert.True(((CheckBox)list.Controls.Find("insync_1", true)[0]).Checked);
                Assert.False(((CheckBox)list.Controls.Find("insync_2", true)[0]).Checked);
                Assert.False(Convert.ToBoolean(Repo.Scalar(db, "select insync from sensors where sensorid = 2")));
            }
            finally
            {
                list.Close();
            }
        }

        static string Text(Form form, string name)
        {
            return form.Controls.Find(name, true)[0].Text;
        }
    }
}
