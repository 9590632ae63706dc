/*
 * The Cloud sign-in page of the set-up. When a user id is already held, Load hides the login
 * fields and names the signed-in user, and Next skips signing in. Otherwise signin calls the
 * CloudService LogIn method and fills the globalclass user and account fields from the row it
 * returns. Next then shows cloudconnect2 as a modal dialog centred over the page. On OK it stores
 * a FormFreezer and asks outerwin to show the success page, which releases that freezer when
 * shown.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Data;

namespace WiFi_TH
{
    public partial class cloudlogin : Form
    {
        private outerwin m_parent = null;
        /// <summary>
        /// This value is only passed on to cloudconnect2.
        /// </summary>
        private serialportform sportfrm;

        public cloudlogin(outerwin form1, serialportform sport)
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            m_parent = form1;
            sportfrm = sport;
            this.BackgroundImage = new Bitmap(Properties.Resources.backgroundbig);
            nextoff.Image = Config.getImg("nextoff");
            backoff.Image = Config.getImg("backoff");
            canceloff.Image = Config.getImg("canceloffg");
            label2.Text = label2.Text.Replace("sensor", Config.sensorname);
        }

        /// <summary>
        /// The page is in place, so the picture held by the previous page is released.
        /// </summary>
        private void cloudlogin_Shown(object sender, EventArgs e)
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
            // Because of short-circuit evaluation, signin runs only when globalclass.clouduserid
            // is 0 or less.
            if (globalclass.clouduserid <= 0 && !signin())
            {
                MessageBox.Show("Unable to sign in to the Cloud, please check your email address and password", "Sign In Failed", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The button stays hidden while the dialog is open and is restored after it closes,
            // whatever the result.
            nextoff.Visible = false;
            Refresh();
            // Registers the sensor with the account and sends it its settings and the Cloud listener.
            cloudconnect2 connect = new cloudconnect2(m_parent, this, sportfrm);
            // The dialog is centred over this page by adding the parent's border width and half
            // the width difference. For example, on an 800-wide page with a 400-wide dialog, Left
            // = m_parent.Left + bwidth + 200. Top does the same with the title bar height.
            connect.Left = m_parent.Left + globalclass.bwidth + (this.Width - connect.Width) / 2;
            connect.Top = m_parent.Top + globalclass.tbar + (this.Height - connect.Height) / 2;
            connect.ShowDialog();
            // Any result other than OK leaves the user on this page.
            if (connect.DialogResult == DialogResult.OK)
            {
                m_parent.ff = new FormFreezer(this, m_parent, true);
                m_parent.showcloudsuccess(globalclass.clouduserid);
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            connect.Dispose();
            nextoff.Visible = true;
        }

        private void backoff_Click(object sender, EventArgs e)
        {
            backoff.Visible = false;
            Refresh();
            Thread.Sleep(200);
            m_parent.hidecloudlogin();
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

        private void cloudlogin_Load(object sender, EventArgs e)
        {
            // Load runs before the page is first shown, so an earlier sign-in is reflected from
            // the start.
            if (globalclass.clouduserid > 0)
            {
                label2.Text = "Signed in as " + globalclass.cloudusersname + " (" + globalclass.cloudaccountname + ")";
                loginPanel.Visible = false;
            }
        }

        /// <summary>
        /// Signs in with the Cloud service as cloudconnect does on the start page.
        /// </summary>
        private bool signin()
        {
            try
            {
                cloudservice.CloudService c = new cloudservice.CloudService();
                c.Url = globalclass.cloudUrl + "/cloudservice.asmx";
                // Only the email is trimmed, so spaces around it are dropped, while the password
                // is sent exactly as typed.
                DataTable result = c.LogIn("YOUR_CLOUD_API_KEY", email.Text.Trim(), password.Text);
                c.Dispose();
                // An empty table makes Rows[0] throw, and the catch turns that into a failed
                // sign-in.
                DataRow row = result.Rows[0];
                // Column 0 is the user id, and a value of 0 or less means the sign-in was refused.
                // Columns 1 to 3 hold the account id, account name and user name.
                if (Convert.ToInt32(row[0]) <= 0)
                {
                    return false;
                }
                globalclass.clouduserid = Convert.ToInt32(row[0]);
                globalclass.localclouduserid = Convert.ToInt32(row[0]);
                globalclass.cloudaccountid = Convert.ToInt32(row[1]);
                globalclass.cloudaccountname = row[2].ToString();
                globalclass.cloudusersname = row[3].ToString();
                return true;
            }
            catch
            {
                // Any error, such as no connection or a value that does not convert, becomes
                // false, and nextoff_Click then shows the sign-in message.
                return false;
            }
        }
    }
}
