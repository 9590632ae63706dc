using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace WiFi_TH
{
    /// <summary>
    /// The reply handling every run* method waits on, and the scan helpers of runNetworkScan.
    /// </summary>
    public partial class serialportform : Form
    {
        /// <summary>
        /// A whole reply line "#XX:1…" (accepted) or "#XX:2…" (refused). Only complete lines
        /// count, so a long reply such as #SR or #VR is read once it has all arrived.
        /// </summary>
        static readonly Regex okreply = new Regex(@"#[A-Z0-9]{2}:1[^\r\n]*[\r\n]");
        static readonly Regex errreply = new Regex(@"#[A-Z0-9]{2}:2[^\r\n]*[\r\n]");

        /// <summary>
        /// Runs on the UI thread at each checktimer interval and moves checkit on for the wait in
        /// progress. From a waiting value s, an accepted reply gives the value the caller waits
        /// for (s + 1 from an even s, s + 2 from an odd s) and a refusal or a timeout the value
        /// after it. #CT gives 100, after which the #AK answer gives 101 (or 102). #TC:3 (the
        /// connection test needs the logger's address again) gives 150, and the #AN answer then
        /// gives 152.
        /// </summary>
        private void checktimer_Tick(object sender, EventArgs e)
        {
            if (cancelval.Text == "1")
            {
                checkit = 200;
                cancelval.Text = "0";
                return;
            }
            string text = readingval.Text;
            retryval++;
            // The network scan and the connection test wait for the logger's radio.
            int limit = (text.Contains("#SR") || whatdoin == 3 || whatdoin == 6 || whatdoin == 10) ? 60 : 20;
            if (checkit == 100)
            {
                if (text.Contains("#AK:1"))
                {
                    checkit = 101;
                }
                else if (text.Contains("#AK:2") || retryval > limit)
                {
                    checkit = 102;
                }
                return;
            }
            if (checkit == 151)
            {
                if (text.Contains("#AN:1"))
                {
                    checkit = 152;
                }
                else if (text.Contains("#AN:2") || retryval > limit)
                {
                    checkit = 153;
                }
                return;
            }
            int pass = (checkit % 2 == 0) ? checkit + 1 : checkit + 2;
            if (text.Contains("#CT"))
            {
                checkit = 100;
            }
            else if (text.Contains("#TC:3"))
            {
                checkit = 150;
            }
            else if (okreply.IsMatch(text))
            {
                checkit = pass;
            }
            else if (errreply.IsMatch(text) || retryval > limit)
            {
                checkit = pass + 1;
            }
        }

        /// <summary>
        /// SerialPort raises this event on a worker thread, so the read is marshalled to the UI
        /// thread, where readingval is the only receive buffer.
        /// </summary>
        private void serialPort1_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            try
            {
                readingval.BeginInvoke(new myDelegate(myMethod), null);
            }
            catch { }
        }

        public void myMethod()
        {
            try
            {
                readingval.AppendText(serialPort1.ReadExisting());
            }
            catch { }
        }

        public delegate void myDelegate();

        private void serialportform_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Ends any running wait loop, so a pending step returns instead of spinning after the
            // form goes.
            checkit = 200;
            try
            {
                if (serialPort1.IsOpen)
                {
                    serialPort1.DiscardInBuffer();
                    serialPort1.DiscardOutBuffer();
                    serialPort1.Close();
                }
            }
            catch { }
        }

        /// <summary>
        /// Stops the timer and sets 200 to end the current wait. After 2 seconds resetTimer
        /// unchecks the box and sets checkit back to 0.
        /// </summary>
        private void cancelit_CheckedChanged(object sender, EventArgs e)
        {
            if (cancelit.Checked)
            {
                checktimer.Enabled = false;
                checkit = 200;
                resetTimer.Enabled = true;
            }
        }

        private void resetTimer_Tick(object sender, EventArgs e)
        {
            resetTimer.Enabled = false;
            cancelit.Checked = false;
            checkit = 0;
        }

        /// <summary>
        /// The sort key of a scanned network: its dBm as a fixed-length number that grows with
        /// the signal, so "-45" gives "0955" and "-80" gives "0920".
        /// </summary>
        public string getsig2(string dbm)
        {
            int val;
            if (!int.TryParse(dbm.Trim(), out val))
            {
                val = -100;
            }
            return (1000 + val).ToString("0000");
        }

        /// <summary>
        /// The signal shown for a network, as a quality from 0 to 100: -50 dBm and above is 100,
        /// -100 dBm and below is 0.
        /// </summary>
        public string getsig(string dbm)
        {
            int val;
            if (!int.TryParse(dbm.Trim(), out val))
            {
                val = -100;
            }
            return Math.Max(0, Math.Min(100, 2 * (val + 100))).ToString();
        }

        /// <summary>
        /// The security the logger reports, as runNetworkTest names it: wep, wpa, wpa2 or
        /// enterprise, and none for an open network.
        /// </summary>
        public string getsec(string sec)
        {
            string s = sec.ToLower();
            if (s.Contains("ent"))
            {
                return "enterprise";
            }
            if (s.Contains("wpa2"))
            {
                return "wpa2";
            }
            if (s.Contains("wpa"))
            {
                return "wpa";
            }
            if (s.Contains("wep"))
            {
                return "wep";
            }
            return "none";
        }

        /// <summary>
        /// Celsius to Fahrenheit, rounded to a whole degree.
        /// </summary>
        public static double ctof(double c)
        {
            return Math.Round(1.8 * c + 32, 0);
        }
    }
}
