/*
 * Waits for a sensor to appear as a serial port and then opens a plugintest dialog on that port. A
 * warning panel must be dismissed first; until then contimer's ticks do nothing. contimer polls
 * WMI about once a second, and timer1 shows the "no sensor" label after 20 seconds without a
 * match. On a match, the screen area behind a centred 463x281 rectangle is saved to a temp bitmap
 * and used as the dialog's background. The dialog's result then either moves the parent to
 * showFirm or restarts both timers for another scan.
 */
using System;
using System.Windows.Forms;
using System.Management;
using System.IO;
using System.IO.Ports;
using System.Drawing;
namespace FieldUpdate
{
    public partial class connect : Form
    {
        /// <summary>
        /// Parent window. It is called back through hideconnect, cancelit and showFirm, and its
        /// position places the plugintest dialog.
        /// </summary>
        outerwin m_parent;
        serialportform sportfrm;
        /// <summary>
        /// State set by checktimer: 0 waiting, 1 after #AK:OK, 2 after #AK:ERROR, a timeout or form
        /// closing, 3 after #CS:OK, 4 after #CS:ERROR or a later timeout.
        /// </summary>
        int checkit = 0;
        /// <summary>
        /// Counts checktimer ticks; checktimer uses it as the timeout for both reply phases.
        /// </summary>
        int retrycnt = 0;
        int concnt = 0;
        /// <summary>
        /// Set by the back and cancel buttons so that a device found on a pending tick does not
        /// open the dialog.
        /// </summary>
        bool dontshow=false;
        public connect(outerwin outr,serialportform sport)
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint |
            ControlStyles.AllPaintingInWmPaint |
            ControlStyles.OptimizedDoubleBuffer, true);
               m_parent = outr;
                sportfrm = sport;
                this.BackgroundImage = new Bitmap(Properties.Resources.backgroundbig);

                panel1.BackgroundImage = new Bitmap(Properties.Resources.connectscreen);

                // Puts the configured names into the label texts. For example, a softwarename of
                // "X Software" turns "SytaVan WiFi software" into "X Software software", which the
                // two Replace calls below collapse to "X Software".
                label1.Text = label1.Text.Replace("sensor", Config.sensorname);
                warnlab.Text = warnlab.Text.Replace("sensor", Config.sensorname);

                label5.Text = label5.Text.Replace("sensor", Config.sensorname);
                label5.Text = label5.Text.Replace("SytaVan WiFi", Config.softwarename);

                label6.Text = label6.Text.Replace("SytaVan WiFi", Config.softwarename);

                label5.Text = label5.Text.Replace("Software software", "Software");
                label6.Text = label6.Text.Replace("Software software", "Software");
        }

        private void connect_Load(object sender, EventArgs e)
        {
            // The warning is meant to lie over panel1; Mono stacks panel1 above it, so panel1 is
            // shown only once the warning is dismissed.
            panel1.Visible = false;
            timer1.Enabled = true;
            contimer.Enabled = true;
        }
        /// <summary>
        /// Adds every name from SerialPort.GetPortNames to the comport list, appending to what is
        /// already there, and always returns true.
        /// </summary>
        bool getcoms()
        {
            string[] ports = SerialPort.GetPortNames();
            for (int i = 0; i <= ports.Length-1; i++)
            {
                comport.Items.Add(ports[i]);
            }
            return true;
        }
        /// <summary>
        /// Hides the button and repaints before the 200 ms sleep. The sleep blocks the UI thread,
        /// so without Refresh the change would not show before the parent hides this form.
        /// </summary>
        private void backoff_Click(object sender, EventArgs e)
        {
            dontshow = true;
            backoff.Visible = false;
            this.Refresh();
            System.Threading.Thread.Sleep(200);
            m_parent.hideconnect();
     
        }

        private void canceloff_Click(object sender, EventArgs e)
        {
            dontshow = true;
            canceloff.Visible = false;
            this.Refresh();
            System.Threading.Thread.Sleep(200);
         // If the parent's cancelit returns false, the cancel did not go ahead, so the button and
         // normal detection are restored.
         if (!m_parent.cancelit())
            {
                dontshow = false;
                canceloff.Visible = true;
            }
        }

        private void nextoff_Click(object sender, EventArgs e)
        {
        }

        private void fftimer_Tick(object sender, EventArgs e)
        {
            // Stops itself on its first tick and does nothing else.
            fftimer.Enabled = false;
        }

        private void connect_Shown(object sender, EventArgs e)
        {
            m_parent.Cursor = Cursors.Default;
        }

        private void contimer_Tick(object sender, EventArgs e)
        {
            // Detection waits until the warning is dismissed; the timer stays enabled, so it
            // checks again next tick.
            if (warnpanel.Visible)
                return;
            // Stopped during the WMI query and the modal dialog so ticks cannot re-enter. Every
            // path that does not hand off to showFirm turns it back on.
            contimer.Enabled = false;

            var searcher = new ManagementObjectSearcher("select * from Win32_SerialPort");

            // A serial port is searched for only when globalclass.commport is empty; otherwise the
            // timer just re-arms.
            if (globalclass.commport == null || globalclass.commport == "")
            {
                string devname = "";
                foreach (ManagementObject queryObj in searcher.Get())
                {
                    try
                    {
                        // Reading Name can throw, for example when it is null; the object's own
                        // string is then used for matching.
                        devname = queryObj["Name"].ToString();
                    }
                    catch
                    {
                        devname = queryObj.ToString();
                    }
                    if (devname.Contains("WiFi-TH") || devname.Contains("Silicon") || devname.Contains("STMicroelectronics"))
                    {
                        globalclass.doingfinal = false;
                        timer1.Enabled = false;
                        warnlab.Visible = false;
                        // Takes the text after the first "(" and removes ")", so "USB Serial
                        // Device (COM5)" gives "COM5". Without a "(" IndexOf returns -1, and the
                        // whole name is kept.
                        string portname = devname.Substring(devname.IndexOf("(") + 1).Replace(")", "").Trim();
                        this.Refresh();
                        // Centres the capture on the form. With the 800x489 size set in the
                        // designer, this gives x = 400 - 231 = 169 and y = 244 - 140 = 104, using
                        // integer division.
                        int pxpos = (this.Width / 2) - (463 / 2);
                        int pypos = (this.Height / 2) - (281 / 2);
                        Graphics myGraphics = this.CreateGraphics();
                        //Create a rectangle
                        Rectangle rectSreen = new Rectangle(pxpos, pypos, 463, 281);
                        PictureBox pRect = new PictureBox();

                        //Create an image
                        pRect.Image = new Bitmap(rectSreen.Width, rectSreen.Height, myGraphics);

                        //Create a graphics object from the image
                        Graphics memoryGraphics = Graphics.FromImage(pRect.Image);

                        //Copy the screen to the rectangle
                        memoryGraphics.CopyFromScreen(this.PointToScreen(new Point(pxpos, pypos)), new Point(0, 0), new Size(463,281));

                        memoryGraphics.Dispose();
                       
                        try
                        {
                            Directory.CreateDirectory(globalclass.temppath);
                        }
                        catch
                        { }
                        // Tries to save the capture under a random name from 10 to 998. After 20
                        // failed saves it tells the user and restarts the application.
                        int badsavecnt = 0;
                        int rndnum;
                        while (true)
                        {
                            Random rnd = new Random();
                            rndnum = rnd.Next(10, 999);
                            try
                            {
                                pRect.Image.Save(globalclass.temppath +"\\nets"+rndnum+".bmp", System.Drawing.Imaging.ImageFormat.Bmp);
                                break;
                            }
                            catch
                            {
                                badsavecnt++;
                                if (badsavecnt < 20)
                                    continue;
                                MessageBox.Show("Error saving information, the software will now restart", "Error Saving", MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                                Application.Restart();
                                break;
                            }
                        }
                        if (!dontshow)
                        {
                            plugintest plugin = new plugintest(m_parent, portname,sportfrm);

                            plugin.BackgroundImage = new Bitmap(globalclass.temppath + "\\nets" + rndnum + ".bmp");
                            // Converts the capture's form coordinates to screen coordinates, using
                            // the parent's position plus the globalclass offsets, so the dialog
                            // sits over the captured area.
                            plugin.Left = m_parent.Left + globalclass.bwidth + pxpos+2;
                            plugin.Top = m_parent.Top + globalclass.tbar + pypos + 2;
                            

                            plugin.ShowDialog();
                            
                            // OK hands control to the parent and leaves both timers off. Any other
                            // result re-arms the 20-second warning and the scan.
                            if (plugin.DialogResult == DialogResult.OK)
                            {
                                warnlab.Visible = false;
                                m_parent.showFirm();
                                searcher.Dispose();
                                plugin.Dispose();
                                return;
                            }
                            else
                            {
                                timer1.Enabled = true;
                                contimer.Enabled = true;
                                searcher.Dispose();
                                plugin.Dispose();
                                return;
                            }
                        }
                    }
                }
                searcher.Dispose();
            }
            // Reached when nothing matched or commport was already set; re-enables polling for the
            // next second.
            contimer.Enabled = true;
        }

   

        /// <summary>
        /// Two phases, driven by markers written into readingval. While checkit is 0, only the
        /// first tick (retrycnt 1) can accept #AK; the second tick sets 2. After that, #CS markers
        /// are looked for until retrycnt reaches 5, which sets 4. The text is cleared after each
        /// outcome so a marker is not read twice.
        /// </summary>
        private void checktimer_Tick(object sender, EventArgs e)
        {
            retrycnt++;
            if (checkit < 1)
            {
                if (retrycnt < 2)
                {
                    if (readingval.Text.Contains("#AK:OK"))
                    {
                        checkit = 1;
                        readingval.Text = null;
                    }
                    else
                        if (readingval.Text.Contains("#AK:ERROR"))
                        {
                            checkit = 2;
                            readingval.Text = null;
                        }
                }
                else
                {
                    checkit = 2;
                    readingval.Text = null;
                }
            }
            else
            {
                if (retrycnt < 5)
                {
                    if (readingval.Text.Contains("#CS:OK"))
                    {
                        checkit = 3;
                        readingval.Text = null;
                    }
                    else
                        if (readingval.Text.Contains("#CS:ERROR"))
                        {
                            checkit = 4;
                            readingval.Text = null;
                        }
                }
                else
                {
                    checkit = 4;
                    readingval.Text = null;
                }
            }
        }
        /// <summary>
        /// Looks under HKLM USB enumeration keys whose names contain VID_04D8, and reads PortName
        /// from each instance's Device Parameters. Instances without that key or value are skipped.
        /// The 100-slot array is filled from index 0, with unused slots left null. Returns null
        /// when no port name was found.
        /// </summary>
        static public string[] getpossibles()
        {
            string[] possibles = new string[100];
            int gg = -1;
            string[] TopKeys = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum\\USB").GetSubKeyNames();
                    if (TopKeys[0] != null && TopKeys[0] != "")
                    {
                        for (int ii = 0; ii < TopKeys.Length; ii++)
                        {
                            if (TopKeys[ii].Contains("VID_04D8"))
                            {
                                string[] GrandKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum\\USB\\" + TopKeys[ii]).GetSubKeyNames();
                                if (GrandKey[0] != null && GrandKey[0] != "")
                                {
                                    for (int iii = 0; iii < GrandKey.Length; iii++)
                                    {
                                        try
                                        {
                                            string id = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum\\USB\\" + TopKeys[ii] + "\\" + GrandKey[iii] + "\\Device Parameters").GetValue("PortName").ToString();
                                            gg++;
                                            possibles[gg] = id;

                                        }
                                        catch
                                        {
                                        }                                 

                                    }
                                }
                            }
                        }
                        if (possibles[0] != null)
                            return possibles;
                        else
                            return null;
                    }
                    else
                    {
                        MessageBox.Show("No USB registry keys found");
                        return null;
                    }

        }

     
        private void connect_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Sets the phase-one failure state so that anything reading checkit sees a failure
            // once the form is closing.
            checkit = 2;
        }

      /// <summary>
      /// Clears commport so the next contimer tick searches WMI again, and restarts the 20-second
      /// warning countdown.
      /// </summary>
      public void restartCon()
        {
            timer1.Enabled = true;
            warnlab.Visible = false;
            globalclass.commport = null;
            contimer.Enabled = true;
            
        }

  

        private void backbut_Click(object sender, EventArgs e)
        {
            // Shows the pressed image and repaints it before the blocking 200 ms pause and the
            // hide.
            backbut.Image = Properties.Resources.backon2;
            this.Refresh();
            System.Threading.Thread.Sleep(200);
            m_parent.hideconnect();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // timer1 keeps running, so this only re-shows the label on every 20-second tick until
            // detection or restartCon hides it.
            warnlab.Visible = true;
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            // Dismissing the warning reveals panel1, which connect_Load hid, and lets
            // contimer_Tick start searching on its next tick.
            warnpanel.Visible = false;
            panel1.Visible = true;
        }

        public delegate void myDelegate();
    }
}
