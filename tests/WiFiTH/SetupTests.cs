extern alias WiFiTHExe;
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using W = WiFiTHExe::WiFi_TH;

namespace Tests.WiFiTH
{
    /// <summary>
    /// Setting a logger up over USB through serialportform, against the stand-in logger.
    /// </summary>
    public class SetupTests : IDisposable
    {
        readonly string db;
        readonly W.serialportform sport = new W.serialportform(null);

        public SetupTests()
        {
            db = WiFiTHStart.Start();
            sport.Show();
        }

        public void Dispose()
        {
            sport.Close();
            WiFiTHStart.Stop();
        }

        /// <summary>
        /// The final save: the settings string reaches the logger and the logger stands in the
        /// sensors table with them, with its data file.
        /// </summary>
        [Fact]
        public void FinalSave_WritesSettingsToLoggerAndSensorsRow()
        {
            using (StandInLogger logger = new StandInLogger())
            {
                W.globalclass.sensorname = "ColdRoom";
                W.globalclass.sampleperiod = 60;
                W.globalclass.nosamples = 1;
                W.globalclass.tempunit = 1;
                W.globalclass.tempmax = 8; W.globalclass.tempmaxalarm = 1;
                W.globalclass.tempmin = 2; W.globalclass.tempminalarm = 1;
                W.globalclass.sensorip = "000.000.000.000";
                W.globalclass.ssid = "HomeNet";
                W.globalclass.sensortype = "EL-WiFi-TH";
                W.globalclass.sensorfv = "3.10";
                W.globalclass.fullsensorfv = "2.3.12 / 4";
                W.globalclass.networkadaptor = "";
                string settings = "ColdRoom,60,1,08,02,80,20,1,1,0,0,1,0,0";
                Assert.True(sport.runPluginTest(logger.Port));
                Assert.True(sport.runFinalSave("0", settings));
                Assert.Contains("\"SC\": \"" + settings + "\"", logger.State);
                Assert.Equal("ColdRoom", Repo.Scalar(db, "select sensorname from sensors where macaddress = '00.1E.C0.11.22.33'"));
                Assert.Equal(8.0, Convert.ToDouble(Repo.Scalar(db, "select tempmax from sensors")));
                Assert.True(File.Exists(WiFiTHStart.LoggerFile));
            }
        }

        /// <summary>
        /// The reply rules every wait rests on: #CT is acknowledged and the command sent again, an
        /// error reply fails the step, and the cancel box ends a wait.
        /// </summary>
        [Fact]
        public void Replies_CtErrorAndCancel()
        {
            using (StandInLogger logger = new StandInLogger("--ct 1"))
            {
                Assert.True(sport.runPluginTest(logger.Port));
                Assert.Equal("00.1E.C0.11.22.33", W.globalclass.sensormac);
            }
            using (StandInLogger logger = new StandInLogger("--fail MR"))
            {
                Assert.False(sport.runPluginTest(logger.Port));
            }
            using (StandInLogger logger = new StandInLogger("--mute MR"))
            {
                Timer cancel = new Timer { Interval = 1000 };
                cancel.Tick += (s, e) => { cancel.Enabled = false; ((CheckBox)sport.Controls["cancelit"]).Checked = true; };
                cancel.Enabled = true;
                DateTime started = DateTime.Now;
                Assert.False(sport.runPluginTest(logger.Port));
                Assert.True(DateTime.Now - started < TimeSpan.FromSeconds(8));
            }
        }
    }
}
