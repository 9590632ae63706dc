using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace WiFi_TH
{
    public partial class networkadvanced : Form
    {
        private outerwin m_parent = null;
        private networks m_net;

        public networkadvanced(outerwin form1, networks net)
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            m_parent = form1;
            m_net = net;
            this.BackgroundImage = new Bitmap(Properties.Resources.backgroundbig);
            nextoff.Image = Config.getImg("nextoff");
            backoff.Image = Config.getImg("backoff");
            canceloff.Image = Config.getImg("canceloffg");
            label2.Text = label2.Text.Replace("sensor", Config.sensorname);
            staticip.Text = globalclass.staticipaddr;
            subnet.Text = globalclass.staticsubnet;
            gateway.Text = globalclass.staticgateway;
            apmac.Text = globalclass.lockapmac;
            entauth.Text = globalclass.entauthentication;
            entuser.Text = globalclass.entusername;
            tcpserver.Text = globalclass.realhostip;
        }

        /// <summary>
        /// The page is in place, so the picture held by the previous page is released.
        /// </summary>
        private void networkadvanced_Shown(object sender, EventArgs e)
        {
            if (m_parent.ff != null)
            {
                m_parent.ff.Unfreeze(true);
                m_parent.ff = null;
            }
            m_parent.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Keeps the settings for the set-up: the fixed address (dotted, sent in #PS when the
        /// address is not empty), the access point's MAC (with colons), the enterprise login
        /// (#S4, with the network page's password) and the TCP data server (#DS).
        /// </summary>
        private void nextoff_Click(object sender, EventArgs e)
        {
            globalclass.staticipaddr = staticip.Text.Trim();
            globalclass.staticsubnet = subnet.Text.Trim();
            globalclass.staticgateway = gateway.Text.Trim();
            globalclass.lockapmac = apmac.Text.Trim();
            globalclass.entauthentication = entauth.Text.Trim();
            globalclass.entusername = entuser.Text.Trim();
            globalclass.realhostip = tcpserver.Text.Trim();
            nextoff.Visible = false;
            Refresh();
            Thread.Sleep(200);
            // Back to the network page, which is still open and shown, as the Back button does.
            m_parent.hidenetadvanced();
        }

        private void backoff_Click(object sender, EventArgs e)
        {
            backoff.Visible = false;
            Refresh();
            Thread.Sleep(200);
            m_parent.hidenetadvanced();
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
    }
}
