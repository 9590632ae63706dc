extern alias WiFiTHExe;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Xunit;
using W = WiFiTHExe::WiFi_TH;

namespace Tests.WiFiTH
{
    /// <summary>
    /// Signing in to the Cloud from the start page, and setting a logger up for the Cloud, against
    /// the stand-in Cloud service.
    /// </summary>
    public class CloudTests : IDisposable
    {
        readonly Process service;
        readonly string dir = Repo.TempDir();
        readonly string url;

        public CloudTests()
        {
            service = Process.Start(new ProcessStartInfo("python3", Path.Combine(Repo.Root, "stubs", "cloud_service.py") + " --port 18080 --dir " + dir)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            url = service.StandardOutput.ReadLine();
            W.globalclass.cloudUrl = url;
        }

        public void Dispose()
        {
            service.Kill();
        }

        static bool SignIn(string email, string password)
        {
            W.outerwin main = new W.outerwin();
            W.startpage start = new W.startpage(main);
            // The credentials are typed into the start page's controls, found by name through
            // modalPanel and loginPanel; cloudconnect is then built with that page.
            start.Controls["modalPanel"].Controls["loginPanel"].Controls["email"].Text = email;
            start.Controls["modalPanel"].Controls["loginPanel"].Controls["password"].Text = password;
            W.cloudconnect connect = new W.cloudconnect(main, start);
            connect.Show();
            // Pumps messages for up to 8 s while the window stays visible; a window still open at
            // the deadline leaves its DialogResult other than OK, which counts as a failed
            // sign-in.
            DateTime until = DateTime.Now.AddSeconds(8);
            while (connect.Visible && DateTime.Now < until)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return connect.DialogResult == DialogResult.OK;
        }

        [Fact]
        public void SignIn_KeepsTheAccountAndRefusesAWrongPassword()
        {
            W.globalclass.clouduserid = 0;
            Assert.True(SignIn("user@example.com", "secret"));
            Assert.Equal(12, W.globalclass.clouduserid);
            Assert.Equal(34, W.globalclass.cloudaccountid);
            Assert.Equal("Example User", W.globalclass.cloudusersname);

            // Zeroed again, so the 0 read after the refused password shows that the failed sign-in
            // stored no account.
            W.globalclass.clouduserid = 0;
            Assert.False(SignIn("user@example.com", "wrong"));
            Assert.Equal(0, W.globalclass.clouduserid);
        }

        /// <summary>
        /// cloudconnect2 as cloudlogin opens it: the logger is registered with the account, its
        /// settings and the Cloud listener's address go to the logger, and when the logger refuses
        /// them the registration is removed again.
        /// </summary>
        [Fact]
        public void Setup_RegistersTheLoggerAndRemovesItWhenTheLoggerRefuses()
        {
            WiFiTHStart.Start();
            W.globalclass.cloudUrl = url;
            W.serialportform sport = new W.serialportform(null);
            sport.Show();
            try
            {
                W.globalclass.clouduserid = 12;
                W.globalclass.cloudaccountid = 34;
                W.globalclass.sensorname = "ColdRoom";
                W.globalclass.sensortype = "EL-WiFi-TH";
                W.globalclass.ssid = "HomeNet";
                W.globalclass.fullsensorfv = "2.3.12 / 4";
                W.globalclass.sampleperiod = 60;
                W.globalclass.nosamples = 1;
                using (StandInLogger logger = new StandInLogger())
                {
                    // Each logger is first tested through the form on its port, and Register then
                    // works through that same form.
                    Assert.True(sport.runPluginTest(logger.Port));
                    Assert.True(Register(sport));
                    Assert.Contains("\"100\": {", File.ReadAllText(Path.Combine(dir, "cloud-state.json")));
                    Assert.Contains("\"DS\": \"" + W.globalclass.listenerUrl + "," + W.globalclass.listenerPort + "\"", logger.State);
                }
                using (StandInLogger logger = new StandInLogger("--fail DS"))
                {
                    Assert.True(sport.runPluginTest(logger.Port));
                    Assert.False(Register(sport));
                    string state = File.ReadAllText(Path.Combine(dir, "cloud-state.json"));
                    // The first registration took id 100 and the refused one took 101, so the
                    // counter stands at 102 while entry 101 is gone from the state.
                    Assert.Contains("\"nextid\": 102", state);
                    Assert.DoesNotContain("\"101\": {", state);
                }
            }
            finally
            {
                sport.Close();
                WiFiTHStart.Stop();
            }
        }

        static bool Register(W.serialportform sport)
        {
            W.cloudconnect2 connect = new W.cloudconnect2(new W.outerwin(), null, sport);
            connect.Show();
            Control status = connect.Controls.Find("statuslab", true)[0];
            // Waits up to 20 s for statuslab to read SUCCESS or FAILED; any other text at the
            // deadline returns false.
            DateTime until = DateTime.Now.AddSeconds(20);
            while (status.Text != "SUCCESS" && status.Text != "FAILED" && DateTime.Now < until)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            bool done = status.Text == "SUCCESS";
            connect.Close();
            return done;
        }
    }
}
