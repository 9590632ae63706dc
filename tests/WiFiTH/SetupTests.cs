extern alias WiFiTHExe;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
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
        /// A dual-channel logger on a comma-decimal locale: its fractional channel-2 limits reach the
        /// logger with a decimal point and are stored in the humid* columns when it is added, and a
        /// replace stores its new second probe.
        /// </summary>
        [Fact]
        public void DualChannelSave_OnCommaLocale_StoresChannel2()
        {
            CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // An error message box would wait for a click; it is closed so the failure shows.
            Timer dismiss = new Timer { Interval = 500, Enabled = true };
            dismiss.Tick += (s, e) => Array.ForEach(Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray(), f => f.Close());
            using (StandInLogger logger = new StandInLogger())
            {
                W.globalclass.sensorname = "Freezer";
                W.globalclass.sampleperiod = 60;
                W.globalclass.nosamples = 1;
                W.globalclass.tempunit = 1;
                W.globalclass.sensorip = "000.000.000.000";
                W.globalclass.ssid = "HomeNet";
                W.globalclass.sensortype = "EL-WiFi-DTC";
                W.globalclass.sensorfv = "3.10";
                W.globalclass.fullsensorfv = "2.3.12 / 4";
                W.globalclass.networkadaptor = "";
                W.globalclass.tempmax2 = -18.5; W.globalclass.tempmaxalarm2 = 1;
                W.globalclass.tempmin2 = -25.5; W.globalclass.tempminalarm2 = 1;
                W.globalclass.probetype2 = 2;
                try
                {
                    Assert.True(sport.runPluginTest(logger.Port));
                    System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                    Assert.True(sport.saveTCP("Freezer,60,1,08,02,00,00,1,1,0,0,1,0,0"));
                    W.globalclass.probetype2 = 3;
                    Assert.True(sport.saveTCP("Freezer,60,1,08,02,00,00,1,1,0,0,1,0,0"));
                }
                finally
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                    dismiss.Dispose();
                    W.globalclass.probetype2 = 0;
                }
                Assert.Equal("-18.5,-25.5,3", Repo.Scalar(db, "select humidmax || ',' || humidmin || ',' || probetype2 from sensors"));
                Assert.Contains("#AS=2,17,-18.5,-25.5,", logger.State);
            }
        }

        /// <summary>
        /// The advanced network page's settings reach the logger: the fixed address and the locked
        /// access point in #PS with the fixed-address flag 4, the enterprise login in #S4, and the
        /// TCP data server in #DS, which the save sends when one is given.
        /// </summary>
        [Fact]
        public void AdvancedNetworkSettings_ReachTheLogger()
        {
            using (StandInLogger logger = new StandInLogger())
            {
                W.globalclass.sensorname = "ColdRoom";
                W.globalclass.sampleperiod = 60;
                W.globalclass.nosamples = 1;
                W.globalclass.sensorip = "";
                W.globalclass.sensortype = "EL-WiFi-TH";
                W.globalclass.sensorfv = "3.10";
                W.globalclass.fullsensorfv = "2.3.12 / 4";
                W.globalclass.networkadaptor = "";
                // As the network page and the advanced network page's Next leave them.
                W.globalclass.ssid = "Campus";
                W.globalclass.security = "enterprise";
                W.globalclass.entpassword = "secret";
                W.globalclass.staticipaddr = "192.168.1.50";
                W.globalclass.staticsubnet = "255.255.255.0";
                W.globalclass.staticgateway = "192.168.1.1";
                W.globalclass.lockapmac = "AA:BB:CC:DD:EE:01";
                W.globalclass.entauthentication = "PEAP";
                W.globalclass.entusername = "jsmith";
                W.globalclass.realhostip = "127.0.0.1";
                try
                {
                    Assert.True(sport.runPluginTest(logger.Port));
                    sport.runNetworkTest(new CheckBox { Checked = true }, "secret", "1");
                    Assert.Contains("\"PS\": \"Campus,AA.BB.CC.DD.EE.01,192.168.001.001,", logger.State);
                    Assert.Contains(",192.168.001.050,255.255.255.000,8010,1024,4\"", logger.State);
                    Assert.Contains("\"S4\": \"PEAP,MSCHAP,jsmith,secret,0\"", logger.State);
                    Assert.True(sport.saveTCP("ColdRoom,60,1,08,02,80,20,1,1,0,0,1,0,0"));
                    Assert.Contains("\"DS\": \"127.0.0.1,10080\"", logger.State);
                }
                finally
                {
                    W.globalclass.staticipaddr = "";
                    W.globalclass.lockapmac = "";
                    W.globalclass.realhostip = null;
                }
            }
        }

        /// <summary>
        /// An alert module (model P3001) over USB, found by the network scan's version check: its
        /// test sound (#TA), then the pairing save, which sends the settings and pairing commands
        /// and keeps the module's sound, volume and mute in its sensors row.
        /// </summary>
        [Fact]
        public void AlertSave_PlaysTheTestSoundAndKeepsTheModulesSettings()
        {
            using (StandInLogger logger = new StandInLogger("--model P3001 --fw 1.40"))
            {
                W.globalclass.ssid = "HomeNet";
                W.globalclass.networkadaptor = "";
                Assert.True(sport.runPluginTest(logger.Port));
                Assert.True(sport.runNetworkScan());
                Assert.Equal("EL-WiFi-ALERT", W.globalclass.sensortype);
                // The alert pages: the module's settings are read, then changed and paired.
                Assert.True(sport.getSensorSettings());
                Assert.Equal("Audio 1", W.globalclass.alertsound);
                W.globalclass.sensorname = "Buzzer";
                W.globalclass.alertsound = "Audio 3";
                W.globalclass.alertvol = 7;
                W.globalclass.visualalert = true;
                W.globalclass.alertmute = 15;
                W.globalclass.attachedsensors = "00.1E.C0.44.55.66";
                Assert.True(sport.runAudioTest("3", "7"));
                Assert.Contains("\"TA\": \"3,7\"", logger.State);
                Assert.True(sport.runAlertSave("0", "Buzzer,3,7,1,0,15"));
                Assert.Contains("\"SC\": \"Buzzer,3,7,1,0,15\"", logger.State);
                Assert.Contains("#SK", logger.State);
                Assert.Equal("Buzzer", Repo.Scalar(db, "select sensorname from sensors where sensortype = 'EL-WiFi-ALERT'"));
                Assert.Equal("7,3,15", Repo.Scalar(db, "select alertvol || ',' || alerttone || ',' || alertmute from sensors"));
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
