/*
 * Shows the progress of one attempt to connect a sensor to the network chosen on the networks
 * form, then reports the outcome. After Load fills the animation frames, contimer cycles them
 * while tryconnect runs one synchronous network test through the serial port form, using the
 * password and key typed on the networks form. On success the sensor address goes back to the
 * networks form and closetimer closes the form after two seconds, copying the outcome into its
 * testpass checkbox. On failure the form stays open with help text and a connect button that
 * retries. The shared globalclass values sensorip, selnet, extranet and hostip carry data between
 * forms.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WiFi_TH
{
    public partial class connecttest : Form
    {
        private outerwin m_parent;
        private networks m_net;
        private serialportform sportfrm;
        /// <summary>
        /// Index into pics of the frame on show, kept in 0..7 by wrapping.
        /// </summary>
        private int poson = 0;
        Random rnd = new Random();
        /// <summary>
        /// Filled in connecttest_Load, so the animation timers are enabled only after that.
        /// </summary>
        private Bitmap[] pics = new Bitmap[8];
        /// <summary>
        /// Outcome of the last test, read by closetimer_Tick.
        /// </summary>
        private bool result = false;
        /// <summary>
        /// Set by cancel, so a test finishing afterwards leaves the form and the networks form
        /// untouched.
        /// </summary>
        private bool cancelit = false;
        private string lookfor = "";

        public connecttest(outerwin form1, networks form2,serialportform sp)
        {
            InitializeComponent();
            // Double buffering cuts flicker while frames are swapped several times a second.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            m_parent = form1;
            m_net = form2;
            sportfrm = sp;
            // Set Images
            canceloff.Image = (Image)Config.getImg("canceloffg");
            cancelon.Image = (Image)Config.getImg("cancelong");
            connectoff.Image = (Image)Config.getImg("connectoff");
            connecton.Image = (Image)Config.getImg("connecton");
        }

        /// <summary>
        /// Every 600 ms shows the next frame: poson 7 becomes 8, wraps to 0, and pics[0] is shown.
        /// </summary>
        private void contimer_Tick(object sender, EventArgs e)
        {
            poson++;
            if (poson > 7)
            {
                poson = 0;
            }
            progress.Image = (Image)pics[poson];
            this.Refresh();
        }

        private void connecttest_Load(object sender, EventArgs e)
        {
            statuslab2.Text = "To help your sensor connect to the selected network:" + System.Environment.NewLine + System.Environment.NewLine + "1) Check your password" + System.Environment.NewLine + "2) Click on the software refresh button" + System.Environment.NewLine + "3) Re-orientate the position of your sensor" + System.Environment.NewLine + "4) Ensure your WiFi router is turned on and within range of the sensor";
            pics[0] = new Bitmap((Image)Config.getImg("progress1"));
            pics[1] = new Bitmap((Image)Config.getImg("progress2"));
            pics[2] = new Bitmap((Image)Config.getImg("progress3"));
            pics[3] = new Bitmap((Image)Config.getImg("progress4"));
            pics[4] = new Bitmap((Image)Config.getImg("progress5"));
            pics[5] = new Bitmap((Image)Config.getImg("progress6"));
            pics[6] = new Bitmap((Image)Config.getImg("progress7"));
            pics[7] = new Bitmap((Image)Config.getImg("progress8"));
            progress.Image = (Image)pics[0];
            this.Refresh();
            // An empty address becomes the all-zero placeholder before the test reads it.
            if (globalclass.sensorip == "")
            {
                globalclass.sensorip = "000.000.000.000";
            }
            contimer.Enabled = true;
            tryconnect.Enabled = true;
        }

        /// <summary>
        /// Disables itself first, so each enable runs the test once; connectoff_Click enables it
        /// again to retry.
        /// </summary>
        private void tryconnect_Tick(object sender, EventArgs e)
        {
            tryconnect.Enabled = false;
            // Reads the fields by name through nested Controls lookups; a renamed control makes
            // the lookup return null and .Text throw.
            if (sportfrm.runNetworkTest(secure, m_net.Controls["securitypanel"].Controls["password"].Text.Trim(), m_net.Controls["securitypanel"].Controls["keyno"].Text.Trim()))
            {
                if (cancelit == false)
                {
                    result = true;
                    progress.Image = (Image)new Bitmap((Image)WiFi_TH.Properties.Resources.progressyes);
                    statuslab.Text = "CONNECTED";
                    statuslab.ForeColor = Color.Green;
                    contimer.Enabled = false;
                    canceloff.Visible = false;
                    cancelon.Visible = false;
                    // Copies the found address to the networks form before closetimer closes this
                    // form.
                    m_net.Controls["panel1"].Controls["sensorip"].Text = globalclass.sensorip;
                    m_net.selectnetwork(globalclass.selnet);
                    closetimer.Enabled = true;
                }
            }
            else
            {
                if (cancelit == false)
                {
                    result = false;
                    progress.Image = (Image)new Bitmap((Image)WiFi_TH.Properties.Resources.progressno);
                    statuslab.Text = "NOT CONNECTED";
                    statuslab.ForeColor = Color.Red;
                    contimer.Enabled = false;
                    m_net.Controls["panel1"].Controls["sensorip"].Text = "";
                    m_net.clearnetwork();
                    globalclass.sensorip = "000.000.000.000";
                    // Moves cancel left from 194 to 146 to make room for the connect button at
                    // 242; connectoff_Click restores it.
                    canceloff.Left = 146;
                    cancelon.Left = 146;
                    // A non-empty extranet message replaces the default help text.
                    if (globalclass.extranet != "")
                    {
                        statuslab2.Text = globalclass.extranet;
                    }
                    statuslab2.Visible = true;
                    connectoff.Visible = true;
                    connecton.Visible = true;
                    connectoff.BringToFront();
                }
            }
        }

        /// <summary>
        /// Hiding canceloff reveals cancelon at the same spot, and the 200 ms pause keeps that
        /// pressed look visible before the form closes. The serial port form's cancelit checkbox is
        /// also ticked.
        /// </summary>
        private void canceloff_Click(object sender, EventArgs e)
        {
            canceloff.Visible = false;
            this.Refresh();
            System.Threading.Thread.Sleep(200);
            CheckBox cb = (CheckBox)sportfrm.Controls["cancelit"];
            cb.Checked = true;
            cancelit = true;
            this.Close();
        }

        /// <summary>
        /// Runs once and passes result to the networks form's testpass checkbox, then closes.
        /// </summary>
        private void closetimer_Tick(object sender, EventArgs e)
        {
            closetimer.Enabled = false;
            CheckBox cb = (CheckBox)m_net.Controls["testpass"];
            if (result == true)
            {
                cb.Checked = true;
            }
            else
            {
                cb.Checked = false;
            }
            this.Close();
        }

        private void findiptimer_Tick(object sender, EventArgs e)
        {
            findiptimer.Enabled = false;
            string hostip = globalclass.hostip;
            string[] hst = hostip.Split('.');
            int start = 10;
            // ToInt32 drops zero padding, so "001" becomes "1" and IPAddress.Parse gets plain
            // octets.
            string baseip = System.Convert.ToInt32(hst[0]).ToString() + "." + System.Convert.ToInt32(hst[1]).ToString() + "." + System.Convert.ToInt32(hst[2]).ToString();
            bool ineed = true;
            if (System.Convert.ToInt32(hst[3]) < 254)
            {
                start = 254;
                ineed = false;
            }

            // At most 244 addresses, each waiting up to 1000 ms on the UI thread.
            for (int i = 0; i < 244; i++)
            {
                poson++;
                if (poson > 7)
                {
                    poson = 0;
                }
                progress.Image = (Image)pics[poson];
                this.Refresh(); // refresh the screen here, otherwise there is a delay
                System.Net.IPAddress ip = System.Net.IPAddress.Parse(baseip + "." + start.ToString());
                System.Net.NetworkInformation.Ping p = new System.Net.NetworkInformation.Ping();
                System.Net.NetworkInformation.PingReply pr = p.Send(ip, 1000);
                if (pr.Status == System.Net.NetworkInformation.IPStatus.Success)
                {
                    if (ineed == false)
                    {
                        start--;
                    }
                    else
                    {
                        start++;
                    }
                    // Leaving 1..254 ends the scan with no address found.
                    if (start > 254)
                    {
                        closetimer.Enabled = true;
                        break;
                    }
                    if (start < 1)
                    {
                        closetimer.Enabled = true;
                        break;
                    }
                }
                else
                {
                    // set the IP address
                    globalclass.sensorip = System.Convert.ToInt32(hst[0]).ToString("D3") + "." + System.Convert.ToInt32(hst[1]).ToString("D3") + "." + System.Convert.ToInt32(hst[2]).ToString("D3") + "." + start.ToString("D3");
                    // try again
                    contimer.Enabled = true;
                    tryconnect.Enabled = true;
                    return;
                }
            }
            closetimer.Enabled = true;
        }

        /// <summary>
        /// Retry: hiding connectoff shows connecton beneath for 200 ms as a press effect. The form
        /// then returns to its connecting state, with the cancel button back at 194.
        /// </summary>
        private void connectoff_Click(object sender, EventArgs e)
        {
            cancelit = false;
            connectoff.Visible = false;
            this.Refresh();
            System.Threading.Thread.Sleep(200);
            tryconnect.Enabled = true;
            contimer.Enabled = true;
            statuslab.Text = "CONNECTING";
            statuslab.ForeColor = System.Drawing.Color.Black;
            connecton.Visible = false;
            connectoff.Visible = false;
            canceloff.Left = 194;
            cancelon.Left = 194;
            statuslab2.Visible = false;
        }

    }

}
