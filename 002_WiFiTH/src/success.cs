/*
 * Builds a comma-separated settings string from the static globalclass values when the form loads,
 * then hands it to a modal finalsave dialog and moves the host window on according to the dialog's
 * result. Load fills paramstring and only then enables fftimer, so the dialog always receives a
 * finished string. On OK the shown readings are copied back into globalclass and the host's final
 * page is shown; otherwise the user can retry the same tick or close. Page changes pass through
 * m_parent.ff: a FormFreezer is created before switching, and success_Shown unfreezes and clears
 * the one left for this form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace WiFi_TH
{
    /// <summary>
    /// Frameless page hosted by outerwin; it only works with the globalclass fields filled in by
    /// earlier steps.
    /// </summary>
    public class success : Form
    {
        /// <summary>
        /// Host window, used for its ff freezer slot, cursor, position and the showfinal,
        /// hideserial and closeit calls.
        /// </summary>
        private outerwin m_parent = null;
        private int checkit = 0;
        private int retryval = 0;
        private int poson;
        private int MsgNumber = 0;

        /// <summary>
        /// Settings line built in startpage_Load and passed unchanged to finalsave on every
        /// attempt.
        /// </summary>
        private string paramstring = "";
        private string maccode = "";

        public static bool gotdata = false;

        private System.Drawing.Bitmap[] pics = new System.Drawing.Bitmap[8];

        /// <summary>
        /// Set to true when the user leaves through nextoff.
        /// </summary>
        private bool disabletimer = false;
        private serialportform sportfrm;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox nextoff;
        private System.Windows.Forms.PictureBox nexton;
        private System.Windows.Forms.Timer fftimer;
        private System.Windows.Forms.TextBox readingval;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Timer updatereadtimer;
        private System.Windows.Forms.Timer closetimer;
        private System.Windows.Forms.TextBox retry;
        private System.Windows.Forms.Label humidvalue;
        private System.Windows.Forms.Label tempvalue;
        private System.Windows.Forms.Label tempdecvalue;
        private System.Windows.Forms.Panel sensor;
        private System.Windows.Forms.PictureBox tpprobe;

        /// <summary>
        /// The style flags make the form paint itself double-buffered, which keeps the stretched
        /// background image from flickering.
        /// </summary>
        public success(outerwin outr, serialportform sport)
        {
            InitializeComponent();

            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);




            m_parent = outr;
            this.sportfrm = sport;

            this.BackgroundImage = (System.Drawing.Image)new Bitmap(global::WiFi_TH.Properties.Resources.backgroundbig);
            this.BackgroundImageLayout = ImageLayout.Stretch;
        }

        /// <summary>
        /// Converts to Fahrenheit rounded to the nearest 0.5: for c = 23.4, 1.8*23.4+32 = 74.12
        /// rounds to 74.1, doubled is 148.2, rounded is 148, halved is 74.0.
        /// </summary>
        public static double ctof(double c)
        {
            double num = Math.Round((1.8 * c) + 32.0, 1);
            num = Math.Round((num * 2.0), MidpointRounding.AwayFromZero);
            return Math.Round(num / 2.0, 2);
        }

        /// <summary>
        /// Converts to Celsius rounded to the nearest 0.5: for f = 75, 43/1.8 = 23.89, doubled is
        /// 47.78, rounded away from zero is 48, halved is 24. Any exception returns -300, which the
        /// &gt; -300 checks in startpage_Load treat as an unset limit.
        /// </summary>
        public static float ftoc(double f)
        {
            try
            {
                double num = (f - 32.0) / 1.8;
                num = Math.Round((num * 2.0), MidpointRounding.AwayFromZero);
                return Convert.ToSingle(Math.Round(num / 2.0, 2), System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            {
                return (float)-300;
            }
        }

        /// <summary>
        /// Produces one of two field layouts, selected by sensor type, and ends by starting fftimer
        /// so that the save runs 500 ms after loading.
        /// </summary>
        private void startpage_Load(object sender, EventArgs e)
        {
            label1.Visible = false;
            // Raises the probe count to at least 1 for code that reads it later.
            if (globalclass.noprobes < 1)
            {
                globalclass.noprobes = 1;
            }
            int num;

            if (globalclass.sensortype.ToLower() == "el-wifi-alert")
            {
                // Alert layout is name, sound, volume, visual flag, a fixed 0, mute. For example
                // name "Lab", sound "Audio 3", volume 5, visual on, mute 0 gives "Lab,3,5,1,0,0".
                this.paramstring = globalclass.sensorname + ",";
                this.paramstring = this.paramstring + globalclass.alertsound.Replace("Audio", "").Trim() + ",";
                if (!globalclass.audioalert)
                {
                    // Turning the audio alert off also writes volume 0 back into globalclass, so
                    // the sent volume is 0.
                    globalclass.alertvol = 0;
                }
                this.paramstring = this.paramstring + globalclass.alertvol.ToString() + ",";
                if (globalclass.visualalert)
                {
                    this.paramstring = this.paramstring + "1,";
                }
                else
                {
                    this.paramstring = this.paramstring + "0,";
                }
                this.paramstring = this.paramstring + "0,";
                this.paramstring = this.paramstring + globalclass.alertmute.ToString();
            }
            else
            {
                this.paramstring = globalclass.sensorname + ",";
                this.paramstring = this.paramstring + globalclass.sampleperiod.ToString() + ",";
                this.paramstring = this.paramstring + globalclass.nosamples.ToString() + ",";
                // The label copies are taken before conversion, so they keep the limits as
                // entered.
                globalclass.tempmax_label = globalclass.tempmax;
                globalclass.tempmin_label = globalclass.tempmin;
                globalclass.tempmax2_label = globalclass.humidmax;
                globalclass.tempmin2_label = globalclass.humidmin;
                // With tempunit 0 the limits are converted with ftoc and the result overwrites
                // globalclass.tempmax and tempmin.
                if (globalclass.tempunit == 0)
                {
                    globalclass.tempmax = ftoc(globalclass.tempmax);
                    globalclass.tempmin = ftoc(globalclass.tempmin);
                }
                // Temperature limits get one decimal, or two when the sensor type contains "+".
                num = 1;
                if (globalclass.sensortype.Contains("+"))
                {
                    num = 2;
                }
                if (globalclass.tempmax > -3E+2)
                {
                    // Commas are replaced so a culture with a decimal comma still yields a dot. A
                    // single-character result other than "0" is padded, so 5 is sent as "05".
                    string target = Math.Round((double)globalclass.tempmax, num).ToString().Replace(",", ".");
                    bool flag = (target != "0") & (target.Length < 2);
                    if (flag)
                    {
                        target = "0" + target;
                    }
                    this.paramstring = this.paramstring + target + ",";
                }
                else
                {
                    this.paramstring += "0,";
                }
                if (globalclass.tempmin > -3E+2)
                {
                    string target2 = Math.Round((double)globalclass.tempmin, num).ToString().Replace(",", ".");
                    bool flag2 = (target2 != "0") & (target2.Length < 2);
                    if (flag2)
                    {
                        target2 = "0" + target2;
                    }
                    this.paramstring = this.paramstring + target2 + ",";
                }
                else
                {
                    this.paramstring = this.paramstring + 0 + ",";
                }
                // Humidity limits at or below -1 are sent as 0; others are rounded to one decimal
                // with no padding.
                if (globalclass.humidmax > -1f)
                {
                    this.paramstring = this.paramstring + Math.Round((double)globalclass.humidmax, 1).ToString().Replace(",", ".") + ",";
                }
                else
                {
                    this.paramstring += "0,";
                }
                if (globalclass.humidmin > -1f)
                {
                    this.paramstring += Math.Round((double)globalclass.humidmin, 1).ToString().Replace(",", ".");
                }
                else
                {
                    this.paramstring += "0";
                }
                // label5 shows the string up to the humidity minimum, before the alarm fields are
                // appended. It sits in the hidden panel1.
                this.label5.Text = this.paramstring;

                // Seven more fields follow in fixed order: four alarm flags, the temperature unit,
                // then the temperature and humidity hold values.
                this.paramstring = this.paramstring + "," + globalclass.tempmaxalarm.ToString();
                this.paramstring = this.paramstring + "," + globalclass.tempminalarm.ToString();
                this.paramstring = this.paramstring + "," + globalclass.humidmaxalarm.ToString();
                this.paramstring = this.paramstring + "," + globalclass.humidminalarm.ToString();
                this.paramstring = this.paramstring + "," + globalclass.tempunit.ToString();
                this.paramstring = this.paramstring + "," + globalclass.tempalarmhold.ToString();
                this.paramstring = this.paramstring + "," + globalclass.humidalarmhold.ToString();

                // An empty sensor address is replaced with a zero-filled dotted address.
                if (globalclass.sensorip == "")
                {
                    globalclass.sensorip = "000.000.000.000";
                }
            }
            this.fftimer.Enabled = true;
        }

        /// <summary>
        /// Ignored while label1 reads "SAVING SETTINGS" or "SET-UP FAILED". Otherwise it stops the
        /// read timer, stores the readings without unit suffixes in globalclass, and leaves a
        /// freezer for the next page before showfinal.
        /// </summary>
        private void nextoff_Click(object sender, EventArgs e)
        {
            if (label1.Text != "SAVING SETTINGS" && label1.Text != "SET-UP FAILED")
            {
                disabletimer = true;
                nextoff.Visible = false;
                this.Refresh();
                updatereadtimer.Enabled = false;
                Thread.Sleep(200);
                m_parent.Cursor = Cursors.WaitCursor;
                globalclass.tempback = label2.Text.Replace("°C", "").Replace("°F", "");
                globalclass.humidback = label3.Text.Replace("%RH", "").Replace("%rh", "");
                m_parent.ff = new FormFreezer(this, m_parent, true);
                m_parent.showfinal();
                nextoff.Visible = true;
            }
        }

        /// <summary>
        /// The timer disables itself first, so each enable gives exactly one save attempt.
        /// </summary>
        private void fftimer_Tick(object sender, EventArgs e)
        {
            m_parent.ff = new FormFreezer(this, m_parent, false);

            label1.Visible = false;
            this.fftimer.Enabled = false;
            this.Refresh();

            // take screenshot
            int mleft = (this.Width / 2) - (463 / 2);
            int mtop = (this.Height / 2) - (281 / 2);
            Graphics g = this.CreateGraphics();
            Rectangle r =
            new Rectangle(mleft, mtop, 463, 281);
            PictureBox picbox = new PictureBox();
            picbox.Image =
                new Bitmap(r.Width, r.Height, g);
            Graphics g2 = Graphics.FromImage(picbox.Image);
            // The captured screen pixels become finalsave's background. The dialog is placed over
            // the same area using globalclass border and title offsets, so it looks drawn onto
            // this page.
            g2.CopyFromScreen(this.PointToScreen(new Point(mleft, mtop)), new Point(0, 0),
                            new Size(463, 281));
            g2.Dispose();
            try
            {
                // Failure to create the temp folder is ignored, and the save continues.
                Directory.CreateDirectory(globalclass.temppath);
            }
            catch
            {
            }

            finalsave ff = new finalsave(m_parent, this, paramstring, sportfrm);
            ff.BackgroundImage = picbox.Image;
            ff.Left = m_parent.Left + globalclass.bwidth + mleft + 2;
            ff.Top = m_parent.Top + globalclass.tbar + mtop + 2;

            // Blocks until the dialog closes; its DialogResult alone decides the outcome.
            ff.ShowDialog();

            // Success stores the readings and switches to the final page through a new freezer,
            // then hides the serial view.
            if (ff.DialogResult == DialogResult.OK)
            {
                globalclass.tempback = label2.Text.Replace("°C", "").Replace("°F", "");
                globalclass.humidback = label3.Text.Replace("%RH", "").Replace("%rh", "");
                m_parent.ff = new FormFreezer(this, m_parent, true);
                m_parent.showfinal();

                ff.Dispose();
                m_parent.hideserial();
            }
            else
            {
                this.tpprobe.Visible = false;
                label1.Visible = true;
                label1.Text = "SET-UP FAILED";
                label1.ForeColor = Color.Red;

                ff.Dispose();
                // No hides the serial view and starts closetimer. Yes marks retry and re-enables
                // fftimer, which repeats this whole tick with the same paramstring.
                DialogResult result = MessageBox.Show("Set-Up failed, do you want to retry?", "Retry?", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    this.m_parent.hideserial();
                    this.closetimer.Enabled = true;
                }
                else
                {
                    this.retry.Text = "1";
                    this.fftimer.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Copies the stored readings into the display labels. On sensor types other than
        /// "EL-WiFi-TP", a temperature with a dot is split from globalclass.tempback, so "23.5"
        /// shows "23" and "5". Humidity is upper-cased with the percent text removed, so "75%rh"
        /// shows "75".
        /// </summary>
        public void showread()
        {
            this.label2.Text = globalclass.tempback;
            this.label2.Text = this.label2.Text.Replace("°C", "").Replace("°F", "");

            this.label3.Text = globalclass.humidback;
            if (globalclass.sensortype == "EL-WiFi-TP")
            {
                this.tempvalue.Text = this.label2.Text;
            }
            else
            {
                if (this.label2.Text.Contains("."))
                {
                    string[] templist;
                    templist = globalclass.tempback.Split('.');
                    this.tempvalue.Text = templist[0].ToString();
                    this.tempdecvalue.Text = templist[1].ToString();
                }
                else
                {
                    this.tempvalue.Text = this.label2.Text;
                    this.tempdecvalue.Text = "";
                }
            }

            this.humidvalue.Text = this.label3.Text.ToUpper().Replace("%RH", "").Replace("%", "");
        }

        private delegate void SetTextCallback(string text);

        private delegate void SetTextCallback2(string text);

        /// <summary>
        /// Releases the freezer left by the previous page and restores the cursor set to waiting
        /// during the switch.
        /// </summary>
        private void success_Shown(object sender, EventArgs e)
        {
            if (m_parent.ff != null)
            {
                m_parent.ff.Unfreeze(true);
                m_parent.ff = null;
            }
            m_parent.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Clears the text box and re-runs the save tick.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            readingval.Text = "";
            fftimer.Enabled = true;
        }

        private void updatereadtimer_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs once: it disables itself, leaves a freezer, then asks the host to close.
        /// </summary>
        private void closetimer_Tick(object sender, EventArgs e)
        {
            this.closetimer.Enabled = false;
            m_parent.ff = new FormFreezer(this, m_parent, true);
            m_parent.closeit();
        }

        /// <summary>
        /// Exceptions raised while disposing child components are swallowed so the base Form still
        /// disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                try
                {
                    components.Dispose();
                }
                catch { }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(success));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.nextoff = new System.Windows.Forms.PictureBox();
            this.nexton = new System.Windows.Forms.PictureBox();
            this.fftimer = new System.Windows.Forms.Timer(this.components);
            this.readingval = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.updatereadtimer = new System.Windows.Forms.Timer(this.components);
            this.closetimer = new System.Windows.Forms.Timer(this.components);
            this.retry = new System.Windows.Forms.TextBox();
            this.humidvalue = new System.Windows.Forms.Label();
            this.tempvalue = new System.Windows.Forms.Label();
            this.tempdecvalue = new System.Windows.Forms.Label();
            this.sensor = new System.Windows.Forms.Panel();
            this.tpprobe = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextoff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nexton)).BeginInit();
            this.panel1.SuspendLayout();
            this.sensor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tpprobe)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(358, 29);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(85, 85);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(100, 128);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(600, 24);
            this.label1.TabIndex = 34;
            this.label1.Text = "SAVING SETTINGS";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.Visible = false;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Franklin Gothic Medium", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(181)))), ((int)(((byte)(74)))));
            this.label2.Location = new System.Drawing.Point(556, 233);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(144, 37);
            this.label2.TabIndex = 69;
            this.label2.Text = "23°C";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label2.Visible = false;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Franklin Gothic Medium", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(181)))), ((int)(((byte)(74)))));
            this.label3.Location = new System.Drawing.Point(545, 182);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(144, 37);
            this.label3.TabIndex = 70;
            this.label3.Text = "75%";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label3.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Franklin Gothic Medium", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(308, 439);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(185, 20);
            this.label4.TabIndex = 71;
            this.label4.Text = "Your sensor is now working";
            this.label4.Visible = false;
            // 
            // nextoff
            // 
            this.nextoff.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nextoff.BackColor = System.Drawing.Color.Transparent;
            this.nextoff.Cursor = System.Windows.Forms.Cursors.Hand;
            this.nextoff.Image = ((System.Drawing.Image)(resources.GetObject("nextoff.Image")));
            this.nextoff.Location = new System.Drawing.Point(691, 442);
            this.nextoff.Name = "nextoff";
            this.nextoff.Size = new System.Drawing.Size(92, 30);
            this.nextoff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.nextoff.TabIndex = 73;
            this.nextoff.TabStop = false;
            this.nextoff.Visible = false;
            this.nextoff.Click += new System.EventHandler(this.nextoff_Click);
            // 
            // nexton
            // 
            this.nexton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nexton.BackColor = System.Drawing.Color.Transparent;
            this.nexton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.nexton.Image = ((System.Drawing.Image)(resources.GetObject("nexton.Image")));
            this.nexton.Location = new System.Drawing.Point(691, 442);
            this.nexton.Name = "nexton";
            this.nexton.Size = new System.Drawing.Size(92, 30);
            this.nexton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.nexton.TabIndex = 72;
            this.nexton.TabStop = false;
            this.nexton.Visible = false;
            // 
            // fftimer
            // 
            this.fftimer.Interval = 500;
            this.fftimer.Tick += new System.EventHandler(this.fftimer_Tick);
            // 
            // readingval
            // 
            this.readingval.Location = new System.Drawing.Point(15, 97);
            this.readingval.Multiline = true;
            this.readingval.Name = "readingval";
            this.readingval.Size = new System.Drawing.Size(168, 155);
            this.readingval.TabIndex = 74;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(65, 260);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 75;
            this.button1.Text = "Retry";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.readingval);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Location = new System.Drawing.Point(34, 127);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(199, 290);
            this.panel1.TabIndex = 76;
            this.panel1.Visible = false;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(10, 7);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(179, 85);
            this.label5.TabIndex = 76;
            this.label5.Text = "label5";
            // 
            // updatereadtimer
            // 
            this.updatereadtimer.Interval = 1000;
            this.updatereadtimer.Tick += new System.EventHandler(this.updatereadtimer_Tick);
            // 
            // closetimer
            // 
            this.closetimer.Interval = 500;
            this.closetimer.Tick += new System.EventHandler(this.closetimer_Tick);
            // 
            // retry
            // 
            this.retry.Location = new System.Drawing.Point(724, 280);
            this.retry.Name = "retry";
            this.retry.Size = new System.Drawing.Size(59, 20);
            this.retry.TabIndex = 77;
            this.retry.Visible = false;
            // 
            // humidvalue
            // 
            this.humidvalue.Font = new System.Drawing.Font("WIFI-TH-LCD", 36F);
            this.humidvalue.Location = new System.Drawing.Point(11, 146);
            this.humidvalue.Name = "humidvalue";
            this.humidvalue.Size = new System.Drawing.Size(130, 55);
            this.humidvalue.TabIndex = 80;
            this.humidvalue.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // tempvalue
            // 
            this.tempvalue.Font = new System.Drawing.Font("WIFI-TH-LCD", 36F);
            this.tempvalue.Location = new System.Drawing.Point(11, 74);
            this.tempvalue.Name = "tempvalue";
            this.tempvalue.Size = new System.Drawing.Size(130, 55);
            this.tempvalue.TabIndex = 79;
            this.tempvalue.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // tempdecvalue
            // 
            this.tempdecvalue.Font = new System.Drawing.Font("WIFI-TH-LCD", 21.75F);
            this.tempdecvalue.Location = new System.Drawing.Point(137, 96);
            this.tempdecvalue.Name = "tempdecvalue";
            this.tempdecvalue.Size = new System.Drawing.Size(28, 37);
            this.tempdecvalue.TabIndex = 81;
            this.tempdecvalue.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // sensor
            // 
            this.sensor.BackColor = System.Drawing.Color.Transparent;
            this.sensor.Controls.Add(this.tempdecvalue);
            this.sensor.Controls.Add(this.tempvalue);
            this.sensor.Controls.Add(this.humidvalue);
            this.sensor.Location = new System.Drawing.Point(284, 161);
            this.sensor.Name = "sensor";
            this.sensor.Size = new System.Drawing.Size(233, 269);
            this.sensor.TabIndex = 82;
            //
            // tpprobe
            //
            this.tpprobe.BackColor = System.Drawing.Color.Transparent;
            this.tpprobe.Image = global::WiFi_TH.Properties.Resources.tpprobe;
            this.tpprobe.Location = new System.Drawing.Point(112, 68);
            this.tpprobe.Name = "tpprobe";
            this.tpprobe.Size = new System.Drawing.Size(172, 360);
            this.tpprobe.TabIndex = 83;
            this.tpprobe.TabStop = false;
            this.tpprobe.Visible = false;
            // 
            // success
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(800, 489);
            this.ControlBox = false;
            this.Controls.Add(this.tpprobe);
            this.Controls.Add(this.sensor);
            this.Controls.Add(this.retry);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.nextoff);
            this.Controls.Add(this.nexton);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "success";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "success";
            this.Load += new System.EventHandler(this.startpage_Load);
            this.Shown += new System.EventHandler(this.success_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextoff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nexton)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.sensor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tpprobe)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
