/*
 * Runs the home page, which stays under the other pages and hands each button to a method on the
 * outerwin parent. Cloud sign-in state lives in globalclass. updatelogin reads it to show either
 * the signed-in label with sign-out or the sign-in button, and it also hides the sign-in panel, so
 * calling it after the cloudconnect dialog closes that panel whatever the result.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace WiFi_TH
{
    /// <summary>
    /// The home page: set up a new sensor over USB, the existing sensors, set-up for the Cloud,
    /// the firmware updater, and signing in to the Cloud. It stays open under the other pages.
    /// </summary>
    public partial class startpage : Form
    {
        /// <summary>
        /// The outer window that owns this page; its ff field and page methods are shared with the
        /// other pages.
        /// </summary>
        private outerwin m_parent = null;

        public startpage(outerwin form1)
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            m_parent = form1;
            this.BackgroundImage = new Bitmap(Properties.Resources.backgroundbig);
            pcsetup.Image = Config.getImg("pcsetup");
            existing.Image = Config.getImg("homeoff");
            cloudsetup.Image = Config.getImg("setupoff");
            update.Image = Config.getImg("usbout");
            signin.Image = Config.getImg("cloudsignin");
            signout.Image = Config.getImg("cloudsignout");
            // Replace changes every match, so a "sensors" in this label would also become the
            // configured name plus "s".
            pcsetuplab.Text = pcsetuplab.Text.Replace("sensor", Config.sensorname);
            existinglab.Text = existinglab.Text.Replace("sensors", Config.sensorname + "s");
        }

        private void startpage_Shown(object sender, EventArgs e)
        {
            // The ff is cleared after unfreezing so that no later Shown handler unfreezes it
            // again.
            if (m_parent.ff != null)
            {
                m_parent.ff.Unfreeze(true);
                m_parent.ff = null;
            }
            updatelogin();
        }

        /// <summary>
        /// Shows who is signed in to the Cloud, or the sign-in button.
        /// </summary>
        public void updatelogin()
        {
            // Any id above zero counts as signed in; zero, as set by sign-out, or a negative id
            // shows the sign-in button.
            if (globalclass.localclouduserid > 0)
            {
                loginlab.Text = "Signed in as " + globalclass.cloudusersname + " (" + globalclass.cloudaccountname + ")";
                signin.Visible = false;
                signout.Visible = true;
            }
            else
            {
                loginlab.Text = "Not signed in to the Cloud";
                signin.Visible = true;
                signout.Visible = false;
            }
            modalPanel.Visible = false;
        }

        /// <summary>
        /// Set up a new sensor over USB; from the sensor list the list is closed first.
        /// </summary>
        private void pcsetup_Click(object sender, EventArgs e)
        {
            if (globalclass.openforms.Contains("exist"))
            {
                m_parent.showexistconnect();
            }
            else
            {
                m_parent.showconnect();
            }
        }

        private void existing_Click(object sender, EventArgs e)
        {
            m_parent.showexisting();
        }

        private void cloudsetup_Click(object sender, EventArgs e)
        {
            m_parent.showconnectcloud();
        }

        private void update_Click(object sender, EventArgs e)
        {
            m_parent.loadUpdate();
        }

        private void signin_Click(object sender, EventArgs e)
        {
            modalPanel.Visible = true;
            modalPanel.BringToFront();
            email.Focus();
        }

        private void signout_Click(object sender, EventArgs e)
        {
            // Only the ids are cleared; the stored names stay but are not shown, because
            // updatelogin tests the id alone.
            globalclass.localclouduserid = 0;
            globalclass.clouduserid = 0;
            updatelogin();
        }

        private void logincancel_Click(object sender, EventArgs e)
        {
            modalPanel.Visible = false;
        }

        /// <summary>
        /// cloudconnect signs in with the email and password of loginPanel.
        /// </summary>
        private void loginbut_Click(object sender, EventArgs e)
        {
            // The email is trimmed before the empty test but the password is not, so a password of
            // only spaces passes.
            if (email.Text.Trim() == "" || password.Text == "")
            {
                MessageBox.Show("Please enter your email address and password", "Sign In", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            cloudconnect cc = new cloudconnect(m_parent, this);
            // Centres the dialog over this page, offset by globalclass.bwidth and
            // globalclass.tbar; a page 800 wide and a dialog 400 wide give the parent's Left +
            // bwidth + 200.
            cc.Left = m_parent.Left + globalclass.bwidth + (this.Width - cc.Width) / 2;
            cc.Top = m_parent.Top + globalclass.tbar + (this.Height - cc.Height) / 2;
            cc.ShowDialog();
            if (cc.DialogResult == DialogResult.OK)
            {
                // On any result but OK the password is kept for another attempt.
                password.Text = "";
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // after its result is read.
            cc.Dispose();
            updatelogin();
        }
    }
}
