using System;
using System.Drawing;
using System.Windows.Forms;

namespace WiFi_TH
{
    /// <summary>
    /// The "saving settings" dialog of the USB set-up: writes the settings string to the sensor
    /// and the sensor to the data (runAlertSave for an alert module, saveTCP when the sensor
    /// sends to a PC listener over TCP, runFinalSave otherwise) and closes with OK on success.
    /// </summary>
    public partial class finalsave : Form
    {
        Bitmap[] pics = new Bitmap[8];
        int poson = 0;
        bool result;
        outerwin m_parent;
        success m_success;
        serialportform sportfrm;
        string paramstring;

        public finalsave(outerwin form1, success form2, string paramstring, serialportform sport)
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            m_parent = form1;
            m_success = form2;
            this.paramstring = paramstring;
            sportfrm = sport;
        }

        private void finalsave_Load(object sender, EventArgs e)
        {
            for (int i = 0; i < 8; i++)
            {
                pics[i] = new Bitmap(Config.getImg("progress" + (i + 1)));
            }
            progress.Image = pics[0];
            contimer.Enabled = true;
            trysave.Enabled = true;
        }

        private void contimer_Tick(object sender, EventArgs e)
        {
            poson++;
            if (poson > 7)
            {
                poson = 0;
            }
            progress.Image = pics[poson];
            this.Refresh();
        }

        /// <summary>
        /// One-shot: the save runs once per dialog. "1" in success's retry box marks a retry.
        /// </summary>
        private void trysave_Tick(object sender, EventArgs e)
        {
            trysave.Enabled = false;
            string retry = m_success.Controls.Find("retry", true)[0].Text;
            if (globalclass.sensortype.ToLower() == "el-wifi-alert")
            {
                result = sportfrm.runAlertSave(retry, paramstring);
            }
            else if (!string.IsNullOrEmpty(globalclass.realhostip))
            {
                result = sportfrm.saveTCP(paramstring);
            }
            else
            {
                result = sportfrm.runFinalSave(retry, paramstring);
            }
            contimer.Enabled = false;
            if (result)
            {
                progress.Image = new Bitmap(Properties.Resources.progressyes);
                statuslab.Text = "SETTINGS SAVED";
                statuslab.ForeColor = Color.Green;
            }
            else
            {
                progress.Image = new Bitmap(Properties.Resources.progressno);
                statuslab.Text = "SAVE FAILED";
                statuslab.ForeColor = Color.Red;
            }
            closetimer.Enabled = true;
        }

        private void closetimer_Tick(object sender, EventArgs e)
        {
            closetimer.Enabled = false;
            this.DialogResult = result ? DialogResult.OK : DialogResult.Cancel;
            this.Close();
        }
    }
}
