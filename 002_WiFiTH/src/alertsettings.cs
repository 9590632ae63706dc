/*
 * Edits one sensor's name and alert options: audio on or off, sound, volume and visual alert. A
 * timer that the designer leaves enabled fires once after the page opens, asks the serial port
 * form for the module's settings, and copies the resulting globalclass values into the controls.
 * Next checks the name, writes the controls back through saveglobs and asks the parent for the
 * next page. Test Sound sends the chosen sound number and volume to the module through the serial
 * port form.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace WiFi_TH
{
    public partial class alertsettings : Form
    {
        private outerwin m_parent = null;
        private serialportform sportfrm;

        public alertsettings(outerwin form1, serialportform sport)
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
        private void alertsettings_Shown(object sender, EventArgs e)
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
            // Saving and navigation happen only if the name is non-empty and passes
            // checkValidCharacters. If a check fails, the page stays as it is and focus returns to
            // the name box, which itself caps input at 12 characters.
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
            Thread.Sleep(200);
            m_parent.ff = new FormFreezer(this, m_parent, true);
            m_parent.showsensorset();
            nextoff.Visible = true;
        }

        private void backoff_Click(object sender, EventArgs e)
        {
            backoff.Visible = false;
            Refresh();
            Thread.Sleep(200);
            m_parent.hidesettings();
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
        /// Reads the module's present settings (#SG) once the page shows.
        /// </summary>
        private void readtimer_Tick(object sender, EventArgs e)
        {
            // The timer turns itself off first, so the read happens on the first 500 ms tick only;
            // any later tick would overwrite the user's edits.
            readtimer.Enabled = false;
            m_parent.Cursor = Cursors.WaitCursor;
            sportfrm.getSensorSettings();
            sensorname.Text = globalclass.sensorname;
            audioalert.Checked = globalclass.audioalert;
            // IndexOf returns -1 for a sound not in the list, and Max turns that into 0, so "Audio
            // 1" is chosen; a stored "Audio 4" selects index 3.
            alertsound.SelectedIndex = Math.Max(0, alertsound.Items.IndexOf(globalclass.alertsound));
            // Volume is clamped to the box's 1 to 10 range because Value throws outside it: a
            // stored 0 shows as 1, and 15 as 10.
            alertvol.Value = Math.Max(alertvol.Minimum, Math.Min(alertvol.Maximum, globalclass.alertvol));
            visualalert.Checked = globalclass.visualalert;
            m_parent.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The module plays the chosen sound at the chosen volume (#TA).
        /// </summary>
        private void testsound_Click(object sender, EventArgs e)
        {
            m_parent.Cursor = Cursors.WaitCursor;
            // Only the number is sent, so "Audio 3" goes as "3", and the volume goes as its
            // decimal text, such as "7".
            if (!sportfrm.runAudioTest(alertsound.Text.Replace("Audio", "").Trim(), alertvol.Value.ToString()))
            {
                MessageBox.Show("The sound could not be played, please check the connection", "Test Sound", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            m_parent.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Only Next calls this, after the name checks pass, so Back and Cancel write nothing to
        /// globalclass from this page.
        /// </summary>
        private void saveglobs()
        {
            globalclass.sensorname = sensorname.Text;
            globalclass.audioalert = audioalert.Checked;
            globalclass.alertsound = alertsound.Text;
            globalclass.alertvol = (int)alertvol.Value;
            globalclass.visualalert = visualalert.Checked;
        }
    }
}
