/*
 * Shows a progress dialog while FirmUpdate uploads firmware. Load builds eight animation frames,
 * sets the progress bar maximum to the packet count, and starts both the animation timer and a
 * one-shot timer. That timer's first tick calls fup.uploadfirmware on the UI thread and, unless
 * the user cancelled, shows success or failure and starts closetimer. closetimer then sets
 * DialogResult from the stored result and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Threading;

namespace FieldUpdate
{
    public partial class updateFirmware : Form
    {
        public updateFirmware(outerwin form1, serialportform sport, FirmUpdate frmup, int packets)
        {
            InitializeComponent();
            // Paints through an off-screen buffer, so the animation frame swaps every 600 ms
            // redraw without flicker.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            m_parent = form1;
            fup = frmup;
            sportfrm = sport;
            totalPackets = packets;
        }

        bool result;
        outerwin m_parent;
        FirmUpdate fup;
        serialportform sportfrm;
        Bitmap[] pics = new Bitmap[8];
        int poson = 0;
        Random rnd = new Random();
        string lookfor = "";
        bool cancelit = false;
        int totalPackets = 0;

        private void contimer_Tick(object sender, EventArgs e)
        {
            // Cycles the frame index through 0..7: after 7 it wraps to 0, so index 8 is never
            // read.
            poson++;
            if (poson > 7)
            {
                poson = 0;
            }
            progress.Image = pics[poson];
            this.Refresh();
        }

        private void connecttest_Load(object sender, EventArgs e)
        {
            pics[0] = new Bitmap(Properties.Resources.progress1);
            pics[1] = new Bitmap(Properties.Resources.progress2);
            pics[2] = new Bitmap(Properties.Resources.progress3);
            pics[3] = new Bitmap(Properties.Resources.progress4);
            pics[4] = new Bitmap(Properties.Resources.progress5);
            pics[5] = new Bitmap(Properties.Resources.progress6);
            pics[6] = new Bitmap(Properties.Resources.progress7);
            pics[7] = new Bitmap(Properties.Resources.progress8);
            progress.Image = pics[0];
            // A negative packet count would throw here, because a ProgressBar's Maximum cannot go
            // below 0.
            progressBar1.Maximum = totalPackets;
            this.Refresh();
            contimer.Enabled = true;
            tryconnect.Enabled = true;
        }

        private void tryconnect_Tick(object sender, EventArgs e)
        {
            // Turned off at once, so the upload runs only on the first tick.
            tryconnect.Enabled = false;
            if (!fup.uploadfirmware())
            {
                // The cancel flag is checked after uploadfirmware returns, so a dialog already
                // closed through the cancel picture gets no status change and no closetimer.
                if (!cancelit)
                {
                    result = false;
                    progress.Image = new Bitmap(Properties.Resources.progressno);
                    statuslab.Text = "FAILED";
                    statuslab.ForeColor = Color.Red;
                    contimer.Enabled = false;
                    // Failure closes the dialog 5 s later with Cancel.
                    closetimer.Enabled = true;
                }
            }
            else
            {
                if (!cancelit)
                {
                    result = true;
                    progress.Image = new Bitmap(Properties.Resources.progressyes);
                    statuslab.Text = "RESTARTING " + Config.sensorname.ToUpper();
                    statuslab.ForeColor = Color.Green;
                    contimer.Enabled = false;
                    // Success closes the dialog with OK, and FirmUpdate then checks the sensor.
                    closetimer.Enabled = true;
                }
            }
        }

        private void canceloff_Click(object sender, EventArgs e)
        {
            canceloff.Visible = false;
            this.Refresh();
            // Refresh repaints the hidden button at once, before this 200 ms pause, which blocks
            // the UI thread.
            Thread.Sleep(200);
            cancelit = true;
            this.Close();
        }

        private void closetimer_Tick(object sender, EventArgs e)
        {
            closetimer.Enabled = false;
            // true gives OK; false, which is also the field's default, gives Cancel.
            if (result == true)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
            }
            this.Close();
        }
    }
}
