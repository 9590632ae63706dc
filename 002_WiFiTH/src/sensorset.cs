/*
 * Alarm-settings page that loads the temperature alarm limits, their on/off flags, the hold flag
 * and the alarm delay from globalclass into its controls, checks them when Next is clicked, and
 * writes them back through saveglobs before asking the outerwin parent to show the next page. Back
 * and Cancel hand control to the parent. Page changes share m_parent.ff: Next and Cancel store a
 * FormFreezer there, and the Shown handler unfreezes and clears whatever freezer it finds.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;

namespace WiFi_TH
{
    public partial class sensorset : Form
    {
        /// <summary>
        /// Owner of the page flow; every navigation call and the shared freezer go through it.
        /// </summary>
        private outerwin m_parent = null;

        public sensorset(outerwin form1)
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            m_parent = form1;
            this.BackgroundImage = new Bitmap(Properties.Resources.backgroundbig);
            nextoff.Image = Config.getImg("nextoff");
            backoff.Image = Config.getImg("backoff");
            canceloff.Image = Config.getImg("canceloffg");
            label2.Text = label2.Text.Replace("sensor", Config.sensorname);
        }

        /// <summary>
        /// The page is in place, so the picture held by the previous page is released.
        /// </summary>
        private void sensorset_Shown(object sender, EventArgs e)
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
            double low, high;
            // A ticked box must hold a number; an unticked one is not checked here, so its text
            // may be anything.
            if (lowalarm.Checked && !double.TryParse(lowalarmval.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out low))
            {
                MessageBox.Show("You have not entered a low alarm value", "Missing Alarm Level", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (highalarm.Checked && !double.TryParse(highalarmval.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out high))
            {
                MessageBox.Show("You have not entered a high alarm value", "Missing Alarm Level", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // A box that holds no number counts as 0, as an empty one does, so an unticked box
            // never stops the save.
            if (!double.TryParse(lowalarmval.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out low)) lowalarmval.Text = "0";
            if (!double.TryParse(highalarmval.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out high)) highalarmval.Text = "0";
            if (lowalarm.Checked && highalarm.Checked)
            {
                // Equal values are refused as well, so low 30 and high 25 stops here and 25 and 25
                // stops at the next check; only a low value strictly below the high one passes.
                if (Convert.ToDouble(lowalarmval.Text, CultureInfo.InvariantCulture) > Convert.ToDouble(highalarmval.Text, CultureInfo.InvariantCulture))
                {
                    MessageBox.Show("You cannot set a low alarm higher than the high alarm", "Invalid Alarm Levels", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (Convert.ToDouble(lowalarmval.Text, CultureInfo.InvariantCulture) == Convert.ToDouble(highalarmval.Text, CultureInfo.InvariantCulture))
                {
                    MessageBox.Show("You cannot set a low alarm and high alarm to the same value", "Invalid Alarm Levels", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            m_parent.Cursor = Cursors.WaitCursor;
            saveglobs();
            nextoff.Visible = false;
            // Refresh repaints at once, so the hidden button shows as pressed during the 200 ms
            // pause, which blocks the UI thread.
            Refresh();
            Thread.Sleep(200);
            // The freezer is stored before the next page is shown, so that page's Shown handler
            // can release it.
            m_parent.ff = new FormFreezer(this, m_parent, true);
            m_parent.showsensorset2();
            // The button is made visible again once showsensorset2 returns.
            nextoff.Visible = true;
        }

        private void backoff_Click(object sender, EventArgs e)
        {
            backoff.Visible = false;
            Refresh();
            Thread.Sleep(200);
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

        /// <summary>
        /// Delay in seconds for each entry of delaytext, in the same order as the list added on
        /// Load. Index 4 is "5 Minutes" and maps to 300, so the two lists must be kept in step.
        /// </summary>
        static readonly int[] delays = { 0, 10, 30, 60, 300, 1800, 3600, 21600, 43200 };

        private void sensorset_Load(object sender, EventArgs e)
        {
            string unit = globalclass.tempunit == 1 ? "°C" : "°F";
            highalarm.Text = "High alarm (" + unit + ")";
            lowalarm.Text = "Low alarm (" + unit + ")";
            highalarm.Checked = globalclass.tempmaxalarm == 1;
            lowalarm.Checked = globalclass.tempminalarm == 1;
            highalarmval.Text = globalclass.tempmax.ToString(CultureInfo.InvariantCulture);
            lowalarmval.Text = globalclass.tempmin.ToString(CultureInfo.InvariantCulture);
            hold.Checked = globalclass.tempalarmhold == 1;
            delaytext.Items.AddRange(new object[] { "No Delay", "10 Seconds", "30 Seconds", "1 Minute", "5 Minutes", "30 Minutes", "1 Hour", "6 Hours", "12 Hours" });
            // A stored delay that is not in the table gives IndexOf -1, which Math.Max turns into
            // 0, "No Delay". For example, 300 selects index 4.
            delaytext.SelectedIndex = Math.Max(0, Array.IndexOf(delays, globalclass.alarmdelay));
            // The delay list is shown only when sensorfv reads as 3.0 or higher.
            delaytext.Visible = Convert.ToDouble(globalclass.sensorfv, CultureInfo.InvariantCulture) >= 3.0;
            // Setting Checked to a value it already holds raises no CheckedChanged event, so the
            // text boxes are brought into step here by an explicit call.
            alarm_CheckedChanged(null, null);
        }

        private void alarm_CheckedChanged(object sender, EventArgs e)
        {
            highalarmval.Enabled = highalarm.Checked;
            lowalarmval.Enabled = lowalarm.Checked;
        }

        /// <summary>
        /// The channel-1 limits of the sensor, kept as wifisensorset keeps them.
        /// </summary>
        private void saveglobs()
        {
            // This relies on nextoff_Click having already replaced any non-numeric text with "0".
            globalclass.tempmin = Convert.ToDouble(lowalarmval.Text, CultureInfo.InvariantCulture);
            globalclass.tempminalarm = lowalarm.Checked ? 1 : 0;
            globalclass.tempmax = Convert.ToDouble(highalarmval.Text, CultureInfo.InvariantCulture);
            globalclass.tempmaxalarm = highalarm.Checked ? 1 : 0;
            globalclass.tempalarmhold = hold.Checked ? 1 : 0;
            // While the list is hidden, alarmdelay keeps its previous value.
            if (delaytext.Visible)
            {
                globalclass.alarmdelay = delays[delaytext.SelectedIndex];
            }
        }
    }
}
