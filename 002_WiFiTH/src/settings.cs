/*
 * Edits a sensor's name, sample period, readings per transmission and temperature unit on one page
 * hosted by the outerwin parent. Half a second after construction the timer fires once, asks the
 * serial-port form for the sensor's settings and copies them from globalclass into the controls.
 * Next checks the name, writes the controls back into globalclass and leaves a FormFreezer in the
 * parent's ff for the following page to release, as settings_Shown does here with the one left by
 * the page before.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace WiFi_TH
{
    public partial class settings : Form
    {
        protected outerwin m_parent = null;
        private serialportform sportfrm;

        public settings(outerwin form1, serialportform sport)
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            m_parent = form1;
            sportfrm = sport;
            this.BackgroundImage = new Bitmap(Properties.Resources.backgroundbig);
            nextoff.Image = Config.getImg("nextoff");
            backoff.Image = Config.getImg("backoff");
            canceloff.Image = Config.getImg("canceloffg");
            // Puts the configured sensor name in place of the word "sensor" in the subtitle set by
            // the designer.
            label2.Text = label2.Text.Replace("sensor", Config.sensorname);
        }

        /// <summary>
        /// The page is in place, so the picture held by the previous page is released.
        /// </summary>
        private void settings_Shown(object sender, EventArgs e)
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
            if (sensorname.Text == null || sensorname.Text == "")
            {
                MessageBox.Show("You have not entered a name for the sensor", "Missing Name", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                sensorname.Focus();
                return;
            }
            if (!globalclass.checkValidCharacters(sensorname.Text))
            {
                MessageBox.Show("You have not entered a valid sensor name, it must be alphanumeric or the following symbols: -+*#_.()@&", "Invalid Sensor Name", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                sensorname.Focus();
                return;
            }
            saveglobs();
            nextoff.Visible = false;
            Refresh();
            // The button stays hidden for at least 200 ms, so the click shows before the page
            // changes.
            Thread.Sleep(200);
            m_parent.Cursor = Cursors.WaitCursor;
            // Kept in the parent so the next page's Shown handler can unfreeze and clear it.
            m_parent.ff = new FormFreezer(this, m_parent, true);
            shownext();
            nextoff.Visible = true;
        }

        private void backoff_Click(object sender, EventArgs e)
        {
            backoff.Visible = false;
            Refresh();
            Thread.Sleep(200);
            hideit();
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
        /// Seconds for each sampleperiod entry in list order, so an index converts either way: "5
        /// Minutes" is index 3 and 300.
        /// </summary>
        static readonly int[] periods = { 10, 30, 60, 300, 600, 1800, 3600 };

        /// <summary>
        /// Reads the sensor's present settings (#SG, #AG, #GM) once the page shows.
        /// </summary>
        private void readtimer_Tick(object sender, EventArgs e)
        {
            // Disabled first so the read happens once; the designer starts the timer enabled with
            // a 500 ms interval.
            readtimer.Enabled = false;
            m_parent.Cursor = Cursors.WaitCursor;
            sportfrm.getSensorSettings();
            sensorname.Text = globalclass.sensorname;
            int at = Array.IndexOf(periods, globalclass.sampleperiod);
            // A period not in the table selects index 2, the 60-second "1 Minute" entry.
            sampleperiod.SelectedIndex = at >= 0 ? at : 2;
            // Clamped to the control's 1 to 60 range, since a Value outside it throws; 0 shows as
            // 1, 75 as 60.
            nosamples.Value = Math.Max(nosamples.Minimum, Math.Min(nosamples.Maximum, globalclass.nosamples));
            tempc.Checked = globalclass.tempunit == 1;
            // A unit other than 0 or 1 leaves both boxes unchecked, and saveglobs then stores 0.
            tempf.Checked = globalclass.tempunit == 0;
            m_parent.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The page after this one: the alarm settings of the USB set-up.
        /// </summary>
        protected virtual void shownext()
        {
            m_parent.showsensorset();
        }

        protected virtual void hideit()
        {
            m_parent.hidesettings();
        }

        private void saveglobs()
        {
            globalclass.sensorname = sensorname.Text;
            // Relies on the list and periods sharing order; index 4 stores 600.
            globalclass.sampleperiod = periods[sampleperiod.SelectedIndex];
            globalclass.nosamples = (int)nosamples.Value;
            globalclass.tempunit = tempc.Checked ? 1 : 0;
        }
    }
}
