/*
 * Shows a borderless progress dialog while a device on a serial port is checked for cloud set-up,
 * then closes with the outcome. On Load, eight frames are built, contimer animates them every 600
 * ms and tryconnect fires once after 1000 ms. That tick passes three gates in order:
 * globalclass.checkOnline(), the serialportform's plugin test, then its firmware check. An offline
 * PC or a failed firmware check drops closetimer to 10 ms so the form closes almost at once with
 * result still false. closetimer_Tick writes globalclass.cloudErrorType, 0 on success and 1
 * otherwise, alongside DialogResult OK or Cancel, so the caller can read both.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Management;
using System.Net.NetworkInformation;
using System.IO.Ports;

namespace WiFi_TH
{
    public class plugintestcloud : System.Windows.Forms.Form
    {
        /// <summary>
        /// Index of the frame on screen; contimer_Tick keeps it in 0..7.
        /// </summary>
        private int poson;
        Bitmap[] pics = new Bitmap[8];
        Random rnd = new Random();
        string lookfor = "";
        /// <summary>
        /// Port name passed to the test; stored in globalclass.commport only when every gate
        /// passes.
        /// </summary>
        string comin = "";
        /// <summary>
        /// Stays false on every path except full success, and closetimer_Tick maps it to both
        /// cloudErrorType and the DialogResult.
        /// </summary>
        bool result;
        outerwin m_parent;
        connect_cloud m_net;
        serialportform sportfrm;
        /// <summary>
        /// Set by the cancel click; while true, a finished test leaves the status, globals and
        /// timers alone.
        /// </summary>
        bool cancelit;
        private System.ComponentModel.IContainer components;
        private BlueActivity.Controls.AlphaGradientPanel p1;
        private BlueActivity.Controls.ColorWithAlpha colorWithAlpha1;
        private System.Windows.Forms.Label statuslab;
        private System.Windows.Forms.PictureBox progress;
        private System.Windows.Forms.Timer contimer;
        private System.Windows.Forms.Timer tryconnect;
        private System.Windows.Forms.PictureBox canceloff;
        private System.Windows.Forms.PictureBox cancelon;
        private System.Windows.Forms.CheckBox secure;
        private System.Windows.Forms.Timer closetimer;
        private TextBox readingval;
        private System.Windows.Forms.Timer findiptimer;

        public plugintestcloud(outerwin form1, connect_cloud form2, string comport, serialportform sport)
        {
            // Must run first, since the two cancel images set below replace the ones assigned
            // here.
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            m_parent = form1;
            m_net = form2;
            comin = comport;
            sportfrm = sport;
            canceloff.Image = Config.getImg("canceloff");
            cancelon.Image = Config.getImg("cancelon");
        }

        private void contimer_Tick(object sender, EventArgs e)
        {
            // Advance one frame and wrap: poson 7 becomes 8, which resets to 0.
            poson = poson + 1;
            if (poson > 7)
            {
                poson = 0;
            }
            progress.Image = pics[poson];
            this.Refresh();
        }


        private void connecttest_Load(object sender, EventArgs e)
        {
            pics[0] = new Bitmap(Config.getImg("progress1"));
            pics[1] = new Bitmap(Config.getImg("progress2"));
            pics[2] = new Bitmap(Config.getImg("progress3"));
            pics[3] = new Bitmap(Config.getImg("progress4"));
            pics[4] = new Bitmap(Config.getImg("progress5"));
            pics[5] = new Bitmap(Config.getImg("progress6"));
            pics[6] = new Bitmap(Config.getImg("progress7"));
            pics[7] = new Bitmap(Config.getImg("progress8"));
            progress.Image = pics[0];
            this.Refresh();
            // The timers start only after pics is filled, because contimer_Tick indexes it.
            contimer.Enabled = true;
            tryconnect.Enabled = true;
        }
        private void tryconnect_Tick(object sender, EventArgs e)
        {
            // Disabled first so the gates run only once.
            tryconnect.Enabled = false;
            // Checked before touching the port; when offline the user is warned and the port test
            // never runs.
            if (!globalclass.checkOnline())
            {
                MessageBox.Show("We were unable to detect an active internet connection on this PC. Internet connection is required to set-up your sensor on the Easylog Cloud." + Environment.NewLine + Environment.NewLine + "Please check this and then try the set-up process again", "No Active Internet Connection Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Interval drops from 2000 to 10 ms so the form closes right after the message
                // box; result is still false, giving cloudErrorType 1 and DialogResult Cancel.
                closetimer.Interval = 10;
                closetimer.Enabled = true;
                return ;
            }
            bool outcome = sportfrm.runPluginTest(comin);
            if (outcome)
            {
                // Reached only after a successful plugin test; both must pass before CONNECTED is
                // shown.
                if (sportfrm.runFirmWareCheck())
                {
                    if (cancelit == false)
                    {
                        progress.Image = new Bitmap(WiFi_TH.Properties.Resources.progressyes);
                        statuslab.Text = "CONNECTED";
                        statuslab.ForeColor = System.Drawing.Color.Green;
                        contimer.Enabled = false;
                        canceloff.Visible = false;
                        cancelon.Visible = false;

                        globalclass.commport = comin;
                        result = true;
                        closetimer.Enabled = true;
                    }
                }
                else
                {
                    // Firmware check failed: the form closes within 10 ms with result false,
                    // without showing NOT CONNECTED and without this method changing
                    // globalclass.commport.
                    closetimer.Interval = 10;
                    closetimer.Enabled = true;
                    return;
                }
            }
            else
            {
                if (cancelit == false)
                {
                    progress.Image = new Bitmap(WiFi_TH.Properties.Resources.progressno);
                    statuslab.Text = "NOT CONNECTED";
                    statuslab.ForeColor = System.Drawing.Color.Red;
                    contimer.Enabled = false;
                    canceloff.Visible = false;
                    cancelon.Visible = false;

                    // Cleared so later code sees no chosen port after a failed test.
                    globalclass.commport = null;
                    result = false;
                    closetimer.Enabled = true;
                }
            }
        }

        private void canceloff_Click(object sender, EventArgs e)
        {
            canceloff.Visible = false;
            this.Refresh();
            System.Threading.Thread.Sleep(200);
            // The cast needs sportfrm to hold a control named "cancelit" that is a CheckBox;
            // checking it reports the cancel to that form.
            CheckBox cb = (CheckBox)sportfrm.Controls["cancelit"];
            cb.Checked = true;
            cancelit = true;
            // Closing here skips closetimer_Tick, so cloudErrorType keeps whatever value it
            // already had.
            this.Close();
        }

        private void closetimer_Tick(object sender, EventArgs e)
        {
            closetimer.Enabled = false;
            if (result == true)
            {
                // 0 only for full success; every other route into this tick, including the offline
                // and firmware exits, writes 1 below.
                globalclass.cloudErrorType = 0;
                this.DialogResult = DialogResult.OK;

            }
            else
            {
                globalclass.cloudErrorType = 1;
                this.DialogResult = DialogResult.Cancel;
            }
            this.Close();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.p1 = new BlueActivity.Controls.AlphaGradientPanel();
            this.colorWithAlpha1 = new BlueActivity.Controls.ColorWithAlpha();
            this.readingval = new System.Windows.Forms.TextBox();
            this.secure = new System.Windows.Forms.CheckBox();
            this.statuslab = new System.Windows.Forms.Label();
            this.contimer = new System.Windows.Forms.Timer(this.components);
            this.tryconnect = new System.Windows.Forms.Timer(this.components);
            this.closetimer = new System.Windows.Forms.Timer(this.components);
            this.findiptimer = new System.Windows.Forms.Timer(this.components);
            this.canceloff = new System.Windows.Forms.PictureBox();
            this.cancelon = new System.Windows.Forms.PictureBox();
            this.progress = new System.Windows.Forms.PictureBox();
            this.p1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.canceloff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progress)).BeginInit();
            this.SuspendLayout();
            // 
            // p1
            // 
            this.p1.BackColor = System.Drawing.Color.Transparent;
            this.p1.Border = true;
            this.p1.BorderColor = System.Drawing.Color.Black;
            this.p1.Colors.Add(this.colorWithAlpha1);
            this.p1.ContentPadding = new System.Windows.Forms.Padding(0);
            this.p1.Controls.Add(this.readingval);
            this.p1.Controls.Add(this.secure);
            this.p1.Controls.Add(this.canceloff);
            this.p1.Controls.Add(this.cancelon);
            this.p1.Controls.Add(this.progress);
            this.p1.Controls.Add(this.statuslab);
            this.p1.CornerRadius = 10;
            this.p1.Corners = ((BlueActivity.Controls.Corner)((BlueActivity.Controls.Corner.TopLeft | BlueActivity.Controls.Corner.BottomLeft)));
            this.p1.Gradient = false;
            this.p1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.p1.GradientOffset = 1F;
            this.p1.GradientSize = new System.Drawing.Size(0, 0);
            this.p1.GradientWrapMode = System.Drawing.Drawing2D.WrapMode.Tile;
            this.p1.Grayscale = false;
            this.p1.Image = null;
            this.p1.ImageAlpha = ((short)(75));
            this.p1.ImagePadding = new System.Windows.Forms.Padding(5);
            this.p1.ImagePosition = BlueActivity.Controls.ImagePosition.Center;
            this.p1.ImageSize = new System.Drawing.Size(48, 48);
            this.p1.Location = new System.Drawing.Point(0, 0);
            this.p1.Name = "p1";
            this.p1.Rounded = true;
            this.p1.Size = new System.Drawing.Size(463, 281);
            this.p1.TabIndex = 0;
            // 
            // colorWithAlpha1
            // 
            this.colorWithAlpha1.Alpha = ((byte)(180));
            this.colorWithAlpha1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.colorWithAlpha1.Parent = this.p1;
            // 
            // readingval
            // 
            this.readingval.Location = new System.Drawing.Point(22, 12);
            this.readingval.Multiline = true;
            this.readingval.Name = "readingval";
            this.readingval.Size = new System.Drawing.Size(100, 257);
            this.readingval.TabIndex = 6;
            this.readingval.Visible = false;
            // 
            // secure
            // 
            this.secure.AutoSize = true;
            this.secure.Location = new System.Drawing.Point(371, 252);
            this.secure.Name = "secure";
            this.secure.Size = new System.Drawing.Size(60, 17);
            this.secure.TabIndex = 5;
            this.secure.Text = "Secure";
            this.secure.UseVisualStyleBackColor = true;
            this.secure.Visible = false;
            // 
            // statuslab
            // 
            this.statuslab.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statuslab.ForeColor = System.Drawing.Color.Black;
            this.statuslab.Location = new System.Drawing.Point(12, 169);
            this.statuslab.Name = "statuslab";
            this.statuslab.Size = new System.Drawing.Size(439, 37);
            this.statuslab.TabIndex = 0;
            this.statuslab.Text = "CONNECTING";
            this.statuslab.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // contimer
            // 
            this.contimer.Interval = 600;
            this.contimer.Tick += new System.EventHandler(this.contimer_Tick);
            // 
            // tryconnect
            // 
            this.tryconnect.Interval = 1000;
            this.tryconnect.Tick += new System.EventHandler(this.tryconnect_Tick);
            // 
            // closetimer
            // 
            this.closetimer.Interval = 2000;
            this.closetimer.Tick += new System.EventHandler(this.closetimer_Tick);
            // 
            // findiptimer
            // 
            this.findiptimer.Interval = 1000;
            // 
            // canceloff
            // 
            this.canceloff.Cursor = System.Windows.Forms.Cursors.Hand;
            this.canceloff.Image = global::WiFi_TH.Properties.Resources.canceloffg;
            this.canceloff.Location = new System.Drawing.Point(194, 223);
            this.canceloff.Name = "canceloff";
            this.canceloff.Size = new System.Drawing.Size(75, 25);
            this.canceloff.TabIndex = 3;
            this.canceloff.TabStop = false;
            this.canceloff.Click += new System.EventHandler(this.canceloff_Click);
            // 
            // cancelon
            // 
            this.cancelon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cancelon.Image = global::WiFi_TH.Properties.Resources.cancelong;
            this.cancelon.Location = new System.Drawing.Point(194, 223);
            this.cancelon.Name = "cancelon";
            this.cancelon.Size = new System.Drawing.Size(75, 25);
            this.cancelon.TabIndex = 2;
            this.cancelon.TabStop = false;
            // 
            // progress
            // 
            this.progress.Location = new System.Drawing.Point(155, 28);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(162, 130);
            this.progress.TabIndex = 1;
            this.progress.TabStop = false;
            // 
            // plugintestcloud
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(43)))), ((int)(((byte)(43)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(463, 281);
            this.Controls.Add(this.p1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "plugintestcloud";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "plugintestcloud";
            this.Load += new System.EventHandler(this.connecttest_Load);
            this.p1.ResumeLayout(false);
            this.p1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.canceloff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progress)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
     
        
    }
}
