/*
 * Collects the alert mute and snooze values as one page of a step-by-step sequence run by the
 * outerwin parent. Load copies the stored values from globalclass into the spin boxes, and Next
 * writes them back before asking the parent for the next page. Next and Cancel put a new
 * FormFreezer in the parent's ff before changing page, and Shown releases the one left by the
 * previous page.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace WiFi_TH
{
    public partial class alertset : Form
    {
        private outerwin m_parent = null;
        private serialportform sportfrm;

        public alertset(outerwin form1, serialportform sport)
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
        private void alertset_Shown(object sender, EventArgs e)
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
            // The values are saved before the page changes, so they are already in globalclass
            // when showsensorset2 runs.
            globalclass.alertmute = (int)alertmute.Value;
            globalclass.alertsnooze = (int)alertsnooze.Value;
            // Hiding the button, forcing a repaint and pausing 200 ms shows the press before the
            // page changes; the button is shown again once showsensorset2 returns.
            nextoff.Visible = false;
            Refresh();
            Thread.Sleep(200);
            m_parent.ff = new FormFreezer(this, m_parent, true);
            m_parent.showsensorset2();
            nextoff.Visible = true;
        }

        private void backoff_Click(object sender, EventArgs e)
        {
            backoff.Visible = false;
            Refresh();
            Thread.Sleep(200);
            // Unlike Next and Cancel, Back leaves no FormFreezer in the parent's ff before
            // leaving.
            m_parent.hidesensorset();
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

        private void alertset_Load(object sender, EventArgs e)
        {
            // NumericUpDown.Value throws outside Minimum..Maximum, so the stored value is clamped
            // first; with a range of 1 to 10, a stored 0 becomes 1 and 25 becomes 10.
            alertmute.Value = Math.Max(alertmute.Minimum, Math.Min(alertmute.Maximum, globalclass.alertmute));
            alertsnooze.Value = Math.Max(alertsnooze.Minimum, Math.Min(alertsnooze.Maximum, globalclass.alertsnooze));
        }
    }
}
