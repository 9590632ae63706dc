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
    /// Signing in to the Cloud from the start page, against the stand-in Cloud service.
    /// </summary>
    public class CloudTests : IDisposable
    {
        readonly Process service;

        public CloudTests()
        {
            service = Process.Start(new ProcessStartInfo("python3", Path.Combine(Repo.Root, "stubs", "cloud_service.py") + " --port 18080 --dir " + Repo.TempDir())
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            W.globalclass.cloudUrl = service.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            service.Kill();
        }

        static bool SignIn(string email, string password)
        {
            W.outerwin main = new W.outerwin();
            W.startpage start = new W.startpage(main);
            start.Controls["modalPanel"].Controls["loginPanel"].Controls["email"].Text = email;
            start.Controls["modalPanel"].Controls["loginPanel"].Controls["password"].Text = password;
            W.cloudconnect connect = new W.cloudconnect(main, start);
            connect.Show();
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

            W.globalclass.clouduserid = 0;
            Assert.False(SignIn("user@example.com", "wrong"));
            Assert.Equal(0, W.globalclass.clouduserid);
        }
    }
}
