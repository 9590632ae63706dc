/*
 * Page of the WiFi set-up sequence that edits a sensor's humidity alarms: a high and a low limit,
 * each with its own tick, a hold option and an alarm delay. Load fills the controls from
 * globalclass and shows the delay list only when the sensor firmware version sensorfv is 3.0 or
 * above. Next checks the limits, writes them back through saveglobs and asks the parent for the
 * success page, passing a FormFreezer through the parent's ff field as the other pages do. The
 * delay names in Load and the seconds array used in Load and saveglobs must stay in the same
 * order.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;

namespace WiFi_TH
{
    public partial class wifisensorset2 : Form
    {
        /// <summary>
        /// Owning window; page changes, the shared ff field and the cursor go through it.
        /// </summary>
        private outerwin m_parent = null;

        public wifisensorset2(outerwin form1)
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            m_parent = form1;
            this.BackgroundImage = new Bitmap(Properties.Resources.backgroundbig);
            nextoff.Image = Config.getImg("nextoff");
            backoff.Image = Config.getImg("backoff");
            canceloff.Image = Config.getImg("canceloffg");
            // Only the lower-case word "sensor" is replaced, as Replace is case-sensitive.
            label2.Text = label2.Text.Replace("sensor", Config.sensorname);
        }

        /// <summary>
        /// The page is in place, so the picture held by the previous page is released.
        /// </summary>
        private void wifisensorset2_Shown(object sender, EventArgs e)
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
            // Only ticked limits must parse, and they parse with the invariant culture without
            // thousands separators, e.g. "45.5" is accepted and "45,5" is rejected.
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
            // The Shown handler of the page that follows in this set sets the cursor back to
            // Default.
            m_parent.Cursor = Cursors.WaitCursor;
            saveglobs();
            nextoff.Visible = false;
            Refresh();
            // Hiding the button, repainting and pausing 200 ms makes the press visible before the
            // page changes.
            Thread.Sleep(200);
            m_parent.ff = new FormFreezer(this, m_parent, true);
            m_parent.showwifisuccess();
            nextoff.Visible = true;
        }

        private void backoff_Click(object sender, EventArgs e)
        {
            backoff.Visible = false;
            Refresh();
            Thread.Sleep(200);
            // Back does not save, so edits here are not copied into globalclass.
            m_parent.hidewifisensorset2();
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

        private void wifisensorset2_Load(object sender, EventArgs e)
        {
            // The flags are held as integers: only 1 ticks a box, any other value leaves it clear.
            highalarm.Checked = globalclass.humidmaxalarm == 1;
            lowalarm.Checked = globalclass.humidminalarm == 1;
            // Invariant formatting keeps the text in the form that nextoff_Click and saveglobs
            // parse back.
            highalarmval.Text = globalclass.humidmax.ToString(CultureInfo.InvariantCulture);
            lowalarmval.Text = globalclass.humidmin.ToString(CultureInfo.InvariantCulture);
            hold.Checked = globalclass.humidalarmhold == 1;
            delaytext.Items.AddRange(new object[] { "No Delay", "10 Seconds", "30 Seconds", "1 Minute", "5 Minutes", "30 Minutes", "1 Hour", "6 Hours", "12 Hours" });
            // Seconds matching the list items by position, e.g. index 4 "5 Minutes" is 300; a
            // stored delay not in the array, such as 45, gives -1 and so "No Delay".
            int[] delays = { 0, 10, 30, 60, 300, 1800, 3600, 21600, 43200 };
            delaytext.SelectedIndex = Math.Max(0, Array.IndexOf(delays, globalclass.alarmdelay2));
            // sensorfv is parsed with the invariant culture, so "3.1" shows the delay list and
            // "2.9" hides it.
            delaytext.Visible = Convert.ToDouble(globalclass.sensorfv, CultureInfo.InvariantCulture) >= 3.0;
            // Setting Checked raises CheckedChanged only when the value changes, so a box left
            // unticked would keep its text box enabled without this direct call.
            alarm_CheckedChanged(null, null);
        }

        /// <summary>
        /// Shared by both alarm ticks: each limit box can be edited only while its tick is set.
        /// </summary>
        private void alarm_CheckedChanged(object sender, EventArgs e)
        {
            highalarmval.Enabled = highalarm.Checked;
            lowalarmval.Enabled = lowalarm.Checked;
        }

        /// <summary>
        /// The humidity limits of the sensor, as sensorset2 keeps them for the USB set-up.
        /// </summary>
        private void saveglobs()
        {
            // Both texts are numbers by now, as nextoff_Click wrote "0" into any box that did not
            // parse; limits are saved even when their alarm is off.
            globalclass.humidmin = Convert.ToSingle(lowalarmval.Text, CultureInfo.InvariantCulture);
            globalclass.humidminalarm = lowalarm.Checked ? 1 : 0;
            globalclass.humidmax = Convert.ToSingle(highalarmval.Text, CultureInfo.InvariantCulture);
            globalclass.humidmaxalarm = highalarm.Checked ? 1 : 0;
            globalclass.humidalarmhold = hold.Checked ? 1 : 0;
            // With the list hidden (firmware below 3.0) alarmdelay2 keeps the value it had.
            if (delaytext.Visible)
            {
                int[] delays = { 0, 10, 30, 60, 300, 1800, 3600, 21600, 43200 };
                globalclass.alarmdelay2 = delays[delaytext.SelectedIndex];
            }
        }
    }
}
