/*
 * Lets the user tick which loggers to pair, reading them from the sensors table and saving the
 * choice in globalclass.attachedsensors as a comma-separated list of MAC addresses. Load adds one
 * entry to the checked list and one to mac for each row it keeps, so an index in the control is
 * also an index into mac. Next turns the ticked indices back into addresses. Next and Cancel leave
 * a FormFreezer in the parent's ff, and Shown releases the one left by the previous page.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace WiFi_TH
{
    public partial class alertset2 : Form
    {
        private outerwin m_parent = null;
        /// <summary>
        /// Holds the MAC address of each item in loggers, in the same order; adding to one list
        /// without the other would make Next pick wrong addresses.
        /// </summary>
        private List<string> mac = new List<string>();

        public alertset2(outerwin form1)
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
        private void alertset2_Shown(object sender, EventArgs e)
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
            List<string> macs = new List<string>();
            // With three loggers listed and items 0 and 2 ticked, the saved value is mac[0] and
            // mac[2] joined by a comma; with none ticked it is an empty string.
            foreach (int at in loggers.CheckedIndices)
            {
                macs.Add(mac[at]);
            }
            globalclass.attachedsensors = string.Join(",", macs.ToArray());
            nextoff.Visible = false;
            Refresh();
            Thread.Sleep(200);
            m_parent.ff = new FormFreezer(this, m_parent, true);
            m_parent.showsuccess();
            nextoff.Visible = true;
        }

        private void backoff_Click(object sender, EventArgs e)
        {
            backoff.Visible = false;
            Refresh();
            Thread.Sleep(200);
            m_parent.hidesensorset2();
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
        /// Lists the loggers in the data file, those already paired (attachedsensors) checked.
        /// </summary>
        private void alertset2_Load(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            OleDbDataAdapter da = new OleDbDataAdapter("SELECT sensorname, macaddress, sensortype from sensors order by so", globalclass.dbconn);
            da.Fill(dt);
            da.Dispose();
            // Wrapping the list in commas makes each address match only as a whole entry: with
            // "AA,AB" stored, paired is ",AA,AB,", so ",AA," is found but ",A," is not. A null
            // list becomes ",," and no item starts ticked.
            string paired = "," + (globalclass.attachedsensors ?? "") + ",";
            foreach (DataRow dr in dt.Rows)
            {
                // Rows whose type contains "alert", in any letter case, go into neither list.
                if (dr["sensortype"].ToString().ToLower().Contains("alert"))
                {
                    continue;
                }
                mac.Add(dr["macaddress"].ToString());
                loggers.Items.Add(dr["sensorname"] + "  (" + dr["macaddress"] + ")", paired.Contains("," + dr["macaddress"] + ","));
            }
        }
    }
}
