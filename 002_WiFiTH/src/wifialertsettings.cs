/*
 * Page of the WiFi set-up sequence that edits the alert settings of the first sensor in the chosen
 * list: its name, audio alert on/off, tone, volume and visual alert. On load the sensor's row is
 * read from the sensors table into globalclass fields and from there into the controls. Next
 * checks the name, copies the controls back into globalclass through saveglobs, and asks the
 * parent window for the next page. A FormFreezer kept in the parent's ff field passes between
 * pages: one is created before each page change, and this page's Shown handler releases the one it
 * finds.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace WiFi_TH
{
    public partial class wifialertsettings : Form
    {
        /// <summary>
        /// Owning window given to the constructor; every page change, the shared ff field and the
        /// cursor reset go through it.
        /// </summary>
        private outerwin m_parent = null;

        public wifialertsettings(outerwin form1)
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            m_parent = form1;
            this.BackgroundImage = new Bitmap(Properties.Resources.backgroundbig);
            nextoff.Image = Config.getImg("nextoff");
            backoff.Image = Config.getImg("backoff");
            canceloff.Image = Config.getImg("canceloffg");
            // Replace is case-sensitive, so only the lower-case word "sensor" in the label is
            // swapped for Config.sensorname; "Sensor" would stay as it is.
            label2.Text = label2.Text.Replace("sensor", Config.sensorname);
        }

        /// <summary>
        /// The page is in place, so the picture held by the previous page is released.
        /// </summary>
        private void wifialertsettings_Shown(object sender, EventArgs e)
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
            // The empty case is caught first so the user gets the more specific message rather
            // than the character-set one.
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
            // The edits are copied into globalclass before the parent is asked for the next page.
            saveglobs();
            nextoff.Visible = false;
            Refresh();
            // Hiding the button, repainting at once and pausing 200 ms on the UI thread makes the
            // press visible before the page changes.
            Thread.Sleep(200);
            m_parent.ff = new FormFreezer(this, m_parent, true);
            m_parent.showwifialertsettings2();
            // The button is shown again once showwifialertsettings2 returns.
            nextoff.Visible = true;
        }

        private void backoff_Click(object sender, EventArgs e)
        {
            backoff.Visible = false;
            Refresh();
            Thread.Sleep(200);
            // Back does not call saveglobs, so edits on this page are not copied into globalclass.
            m_parent.hidewifialertsettings();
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
        /// The settings of the first module chosen in the list (sensorlistvals).
        /// </summary>
        private void wifialertsettings_Load(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            OleDbDataAdapter da = new OleDbDataAdapter("SELECT sensorname, sensortype, alertvol, alerttone, visualalert, alertmute from sensors where sensorno = ?", globalclass.dbconn);
            // The first entry of the comma-separated list is used, e.g. "4,7,9" gives "4"; OleDb
            // binds "?" parameters by position, so "@sensorno" is only a label.
            da.SelectCommand.Parameters.AddWithValue("@sensorno", globalclass.sensorlistvals.Split(',')[0]);
            da.Fill(dt);
            da.Dispose();
            DataRow dr = dt.Rows[0];
            globalclass.sensorname = dr["sensorname"].ToString();
            globalclass.sensortype = dr["sensortype"].ToString();
            globalclass.alertvol = Convert.ToInt32(dr["alertvol"]);
            // A stored volume of 0 means the audio alert is off; any positive volume ticks it.
            globalclass.audioalert = globalclass.alertvol > 0;
            // The "Audio " prefix makes the stored tone match the list text, e.g. tone 3 becomes
            // "Audio 3".
            globalclass.alertsound = "Audio " + dr["alerttone"].ToString();
            globalclass.visualalert = Convert.ToBoolean(dr["visualalert"]);
            // alertmute is read but not shown, and saveglobs leaves it as loaded.
            globalclass.alertmute = Convert.ToInt32(dr["alertmute"]);
            sensorname.Text = globalclass.sensorname;
            audioalert.Checked = globalclass.audioalert;
            // IndexOf gives -1 for a tone not in the list, and Math.Max turns that into the first
            // item.
            alertsound.SelectedIndex = Math.Max(0, alertsound.Items.IndexOf(globalclass.alertsound));
            // The volume is clamped into the control's range, e.g. 150 with a Maximum of 100
            // becomes 100.
            alertvol.Value = Math.Max(alertvol.Minimum, Math.Min(alertvol.Maximum, globalclass.alertvol));
            visualalert.Checked = globalclass.visualalert;
        }

        /// <summary>
        /// The volume is kept even when the audio tick is cleared, and the tone is saved with its
        /// "Audio " prefix.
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
