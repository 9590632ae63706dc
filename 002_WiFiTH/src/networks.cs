/*
 * A set-up page that lists WiFi networks from a scan of the sensor, keeps the chosen one in
 * globalclass and runs a connection test before moving on to the settings page. The
 * designer-enabled scantimer starts the first scan, and Refresh starts another. Both a list click
 * and Next pass through selectnetwork, which writes the network's name, security and channel into
 * globalclass and shows the password fields to match. Next opens connecttest modally with this
 * page and reads testpass afterwards to decide whether to go to the settings page.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace WiFi_TH
{
    public partial class networks : Form
    {
        private outerwin m_parent = null;
        private serialportform sportfrm;
        private connect m_con;

        public networks(outerwin form1, serialportform sport, connect con)
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            m_parent = form1;
            sportfrm = sport;
            m_con = con;
            this.BackgroundImage = new Bitmap(Properties.Resources.backgroundbig);
            nextoff.Image = Config.getImg("nextoff");
            backoff.Image = Config.getImg("backoff");
            canceloff.Image = Config.getImg("canceloffg");
            // Puts the configured sensor name into the heading wherever the word "sensor" appears.
            label2.Text = label2.Text.Replace("sensor", Config.sensorname);
        }

        /// <summary>
        /// The page is in place, so the picture held by the previous page is released.
        /// </summary>
        private void networks_Shown(object sender, EventArgs e)
        {
            if (m_parent.ff != null)
            {
                m_parent.ff.Unfreeze(true);
                m_parent.ff = null;
            }
            m_parent.Cursor = Cursors.Default;
        }

        private void nextoff_Click(object sender, EventArgs e)
        {
            // List rows match networksfound entries only after a successful scan, so the index is
            // checked against the array itself.
            if (globalclass.networksfound == null || networklist.SelectedIndex < 0 || networklist.SelectedIndex >= globalclass.networksfound.Length)
            {
                MessageBox.Show("Please select the network the sensor should join", "No Network Selected", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The password is only required when selectnetwork has shown the security panel, which
            // it does for any security other than "none".
            if (securitypanel.Visible && password.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the network password", "No Password", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (globalclass.security == "enterprise")
            {
                // A null user name becomes empty, and the password box doubles as the enterprise
                // password.
                globalclass.entusername = globalclass.entusername ?? "";
                globalclass.entpassword = password.Text.Trim();
            }
            // Next stays hidden while the modal test runs and is shown again at the end, whatever
            // the result.
            nextoff.Visible = false;
            Refresh();
            selectnetwork(networklist.SelectedIndex);
            // The address the sensor is given; empty lets the connection test use DHCP.
            globalclass.sensorip = sensorip.Text.Trim();
            // testpass is cleared before the dialog and read after it. Only a check made while
            // connecttest holds this page lets the set-up move on.
            testpass.Checked = false;
            connecttest test = new connecttest(m_parent, this, sportfrm);
            ((CheckBox)test.Controls["p1"].Controls["secure"]).Checked = globalclass.security != "none";
            // Centres the dialog over this page inside the outer window. For example, with a page
            // width of 800 and a dialog width of 400, it sits 200 to the right of the window's
            // left edge plus bwidth.
            test.Left = m_parent.Left + globalclass.bwidth + (this.Width - test.Width) / 2;
            test.Top = m_parent.Top + globalclass.tbar + (this.Height - test.Height) / 2;
            test.ShowDialog();
            test.Dispose();
            if (testpass.Checked)
            {
                // The freezer goes into m_parent.ff, where the arriving page's Shown handler
                // releases it, as networks_Shown does here.
                m_parent.ff = new FormFreezer(this, m_parent, true);
                m_parent.showsettings();
            }
            nextoff.Visible = true;
        }

        private void backoff_Click(object sender, EventArgs e)
        {
            backoff.Visible = false;
            Refresh();
            Thread.Sleep(200);
            m_parent.hidenetworks();
        }

        private void canceloff_Click(object sender, EventArgs e)
        {
            canceloff.Visible = false;
            Refresh();
            Thread.Sleep(200);
            m_parent.ff = new FormFreezer(this, m_parent, true);
            // If the cancel does not go ahead, the button is shown again so the page stays usable.
            if (!m_parent.cancelit())
            {
                canceloff.Visible = true;
            }
        }

        /// <summary>
        /// Scans once the page shows, and lists the networks strongest first.
        /// </summary>
        private void scantimer_Tick(object sender, EventArgs e)
        {
            // The timer is turned off first, so each enable gives exactly one scan.
            scantimer.Enabled = false;
            m_parent.Cursor = Cursors.WaitCursor;
            networklist.Items.Clear();
            if (sportfrm.runNetworkScan() && globalclass.networksfound != null)
            {
                foreach (string found in globalclass.networksfound)
                {
                    // "ssid,security,signal,0,channel"
                    string[] f = found.Split(',');
                    // An entry of "Home,wpa2,-50,0,6" is listed as "Home   (wpa2, signal -50)".
                    networklist.Items.Add(f[0] + "   (" + f[1] + ", signal " + f[2] + ")");
                }
            }
            else
            {
                networklist.Items.Add("No networks found, click refresh to scan again");
            }
            m_parent.Cursor = Cursors.Default;
        }

        private void refresh_Click(object sender, EventArgs e)
        {
            // Refresh drops the earlier test result and address before scanning again.
            clearnetwork();
            scantimer.Enabled = true;
        }

        private void networklist_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (networklist.SelectedIndex >= 0 && globalclass.networksfound != null && networklist.SelectedIndex < globalclass.networksfound.Length)
            {
                selectnetwork(networklist.SelectedIndex);
            }
        }

        /// <summary>
        /// Makes network n of the scan the one the logger joins: its name, security and channel
        /// are what runNetworkTest sends.
        /// </summary>
        public void selectnetwork(int n)
        {
            // An index out of range, or no scan at all, leaves the previous selection as it was.
            if (globalclass.networksfound == null || n < 0 || n >= globalclass.networksfound.Length)
            {
                return;
            }
            string[] f = globalclass.networksfound[n].Split(',');
            globalclass.selnet = n;
            globalclass.ssid = f[0];
            globalclass.security = f[1];
            // The channel is the fifth field. If it is missing, the channel is left empty.
            globalclass.channel = f.Length > 4 ? f[4] : "";
            // The index is only set when it differs, so a call from
            // networklist_SelectedIndexChanged does not set it again.
            if (networklist.SelectedIndex != n)
            {
                networklist.SelectedIndex = n;
            }
            securitypanel.Visible = globalclass.security != "none";
            // The key number applies only to wep.
            keyno.Visible = globalclass.security == "wep";
            keylabel.Visible = keyno.Visible;
        }

        public void clearnetwork()
        {
            testpass.Checked = false;
            sensorip.Text = "";
        }

        private void advanced_Click(object sender, EventArgs e)
        {
            m_parent.shownetadvanced();
        }
    }
}
