/*
 * Watches for the sensor on a USB serial port and, once it appears, runs the step that hands it
 * over to the Cloud. contimer polls WMI's Win32_SerialPort list each second while
 * globalclass.commport is empty. When a port name contains a fixed marker, it screenshots the
 * middle of the form and opens plugintestcloud modally over that image. On OK it looks up the
 * sensor's MAC in the database; an existing record is deleted, optionally after archiving to a
 * chosen folder, before the parent moves on to shownetworks. timer1 shows a warning if no device
 * turns up in time, and restartCon starts the cycle again.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Management;
using System.Threading;
using System.Data.OleDb;

namespace WiFi_TH
{
    public partial class connect_cloud : Form
    {
        /// <summary>
        /// Reply state driven by checktimer: 0 while waiting for "#AK", 1 after "#AK:OK", 2 after
        /// "#AK:ERROR" or a timeout, 3 after "#CS:OK", 4 after "#CS:ERROR" or a timeout.
        /// </summary>
        private int checkit = 0;
        /// <summary>
        /// Counts checktimer ticks and is compared with 2 in the "#AK" phase and with 5 in the
        /// "#CS" phase; nothing shown here resets it.
        /// </summary>
        private int retrycnt = 0;
        private int concnt = 0;
        public delegate void myDelegate();
        outerwin m_parent;
        /// <summary>
        /// Set by the back and cancel buttons so that a contimer tick that finds the device does
        /// not open plugintestcloud while this step is being left.
        /// </summary>
        bool dontshow = false;
        /// <summary>
        /// Not used by this form itself; it is passed through to plugintestcloud.
        /// </summary>
        serialportform sportfrm;

        public connect_cloud(outerwin outr, serialportform sport)
        {
            InitializeComponent();

            // User painting plus double buffering keeps the stretched background image from
            // flickering when the form repaints, which matters because the buttons call Refresh
            // before sleeping.
            this.SetStyle(
                ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);

            m_parent = outr;
            sportfrm = sport;
            // Wrapping the resource in a new Bitmap gives the form an image object of its own.
            this.BackgroundImage = new System.Drawing.Bitmap(global::WiFi_TH.Properties.Resources.backgroundbig);
            this.BackgroundImageLayout = ImageLayout.Stretch;
            panel1.BackgroundImage = Config.getImg("connectscreencl");
            panel1.BackgroundImageLayout = ImageLayout.Stretch;
            // Only texts that contain the word "sensor" change; each occurrence becomes
            // Config.sensorname, and other text is left as it is.
            label1.Text = label1.Text.Replace("sensor", Config.sensorname);
            warnlab.Text = warnlab.Text.Replace("sensor", Config.sensorname);
        }
        /// <summary>
        /// Arms the warning timer, which first fires after 20000 ms, and the device poll, which
        /// first fires after 1000 ms.
        /// </summary>
        private void connect_Load(object sender, EventArgs e)
        {
            timer1.Enabled = true;
            contimer.Enabled = true;
        }
        /// <summary>
        /// Appends every name from SerialPort.GetPortNames to the combo box and always returns
        /// true. The list is not cleared first, so calling it twice lists each port twice.
        /// </summary>
        private bool getcoms()
        {
            string[] possibles = SerialPort.GetPortNames();
            for (int i = 0; i < possibles.Length; i++)
            {
                comport.Items.Add(possibles[i]);
            }
            return true;
        }
        /// <summary>
        /// dontshow is set before anything else so that a contimer tick running during the 200 ms
        /// pause will not open the test dialog.
        /// </summary>
        private void backoff_Click(object sender, EventArgs e)
        {
            dontshow = true;
            backoff.Visible = false;
            // Refresh repaints right away, so the hidden button shows during the blocking Sleep
            // before the parent swaps screens.
            this.Refresh();
            Thread.Sleep(200);
            m_parent.hideconnectcloud();
        }
        private void canceloff_Click(object sender, EventArgs e)
        {
            dontshow = true;
             canceloff.Visible = false;
            this.Refresh();
            Thread.Sleep(200);
            // The freezer is stored on the parent before cancelit runs; connect_Shown here
            // releases such a stored freezer when a form is shown.
            m_parent.ff = new FormFreezer(this, m_parent, true);
            // A false result means the cancel did not go ahead, so dontshow and the button are
            // restored and the step stays usable.
            if (!m_parent.cancelit())
            {
                dontshow = false;
                canceloff.Visible = true;
            }
        }
        private void nextoff_Click(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// One-shot: the first tick switches the timer off.
        /// </summary>
        private void fftimer_Tick(object sender, EventArgs e)
        {
            fftimer.Enabled = false;
        }
        private void connect_Shown(object sender, EventArgs e)
        {
            // Releases a freezer left by the screen that opened this one, then clears it so a
            // later Shown does not unfreeze it a second time.
            if (m_parent.ff != null)
            {
                m_parent.ff.Unfreeze(true);
                m_parent.ff = null;
            }
            m_parent.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// The timer is stopped at the start so that a slow WMI query or the modal dialogs below
        /// cannot cause a tick to re-enter. It is only re-armed when the method reaches its end, so
        /// every early return leaves polling stopped until restartCon runs.
        /// </summary>
        private void contimer_Tick(object sender, EventArgs e)
        {
            contimer.Enabled = false;

            ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_SerialPort");
            
                // Searches only while no port is stored; once globalclass.commport holds a value,
                // each tick just re-arms the timer.
                if (globalclass.commport == null || globalclass.commport == "")
                {
                    string portname = "";
                     foreach (ManagementObject currObj in searcher.Get())
                    {
                        try
                        {
                            // Uses the WMI Name property; if reading it throws, the object's own
                            // ToString is used for the marker test instead.
                            portname = currObj["Name"].ToString();
                        }
                        catch
                        {
                            portname = currObj.ToString();
                        }
                        if (portname.Contains("STMicroelectronics"))
                        {
						    // Once a device is found, the "no device" warning is stopped and
						    // hidden.
						    timer1.Enabled = false;
						    warnlab.Visible = false;
                            // Takes the text after the first "(" and removes ")": a name ending in
                            // "(COM7)" gives "COM7". If there is no "(", IndexOf returns -1, the
                            // substring starts at 0, and the whole name is used with its ")"
                            // characters removed.
                            string comport = portname.Substring(portname.IndexOf("(") + 1).Replace(")", "").Trim();
                            this.Refresh();

                            // Centres a 463x281 area on the form. With the 800x489 client size and
                            // no border, x = 400 - 231 = 169 and y = 244 - 140 = 104.
                            int x = this.Width / 2 - 231;
                            int y = this.Height / 2 - 140;
                            Graphics graphics = this.CreateGraphics();
                            Rectangle rectDest = new Rectangle(x, y, 463, 281);
                            PictureBox imageshot = new PictureBox();
                            // Copies that screen area into a bitmap, which becomes the background
                            // of plugtest so the dialog looks like part of this form.
                            imageshot.Image = new Bitmap(rectDest.Width, rectDest.Height, graphics);
                            Graphics myGraphics = Graphics.FromImage(imageshot.Image);
                            myGraphics.CopyFromScreen(this.PointToScreen(new Point(x, y)), new Point(0, 0), new Size(463, 281));
                            myGraphics.Dispose();

                            try
                            {
                                // Any failure to create the temp folder is ignored, and the flow
                                // carries on.
                                System.IO.Directory.CreateDirectory(globalclass.temppath);
                            }
                            catch { }

                            if (!dontshow)
                            {
                                // Cleared before the dialog so that a non-empty value afterwards
                                // shows that plugtest read a firmware version; the non-OK branch
                                // uses this to decide whether to show the firmware warning.
                                globalclass.sensorfv = "";
                                plugintestcloud plugtest = new plugintestcloud(m_parent, this, comport, sportfrm);
                                plugtest.BackgroundImage = imageshot.Image;
                                // Converts the form-relative x and y to screen coordinates by
                                // adding the parent's position plus its border width and title bar
                                // height, plus 2.
                                plugtest.Left = m_parent.Left + globalclass.bwidth + x + 2;
                                plugtest.Top = m_parent.Top + globalclass.tbar + y + 2;
                                plugtest.ShowDialog();
                                if (plugtest.DialogResult == DialogResult.OK)
                                {
                                    int sensorid = 0;
                                    bool dodel = false;
                                    bool doarch = false;
                                    string archpath = "";

                                    // Looks up an existing record by MAC. ExecuteScalar runs
                                    // twice. When no row matches it returns null rather than
                                    // DBNull, and Convert.ToInt32(null) gives 0, so sensorid stays
                                    // 0 and the clean-up is skipped.
                                    OleDbCommand cmdgs = new OleDbCommand("SELECT sensorid from sensors where macaddress = ?", globalclass.dbconn);
                                    cmdgs.Parameters.AddWithValue("@macaddress", globalclass.sensormac.ToString());
                                    if (cmdgs.ExecuteScalar() != DBNull.Value)
                                    {
                                        sensorid = Convert.ToInt32(cmdgs.ExecuteScalar());
                                    }
                                    cmdgs.Dispose();

                                    if (sensorid > 0)
                                    {
                                        errorBox msg = new errorBox("This device has previously been set-up on this PC." + Environment.NewLine + Environment.NewLine +
                                            "REMEMBER: Once you have connected a sensor to the Cloud it will no longer appear on the PC software and any existing data will be removed." + Environment.NewLine + Environment.NewLine + "What would you like to do with the existing data?", "Question", "", "", "", 450, 220, 2);

                                        // Cancel goes back a step, Retry asks for an archive
                                        // folder and then deletes, and any other result deletes
                                        // without a folder copy.
                                        msg.ShowDialog();
                                        if (msg.DialogResult == DialogResult.Cancel)
                                        {
                                            searcher.Dispose();
                                            plugtest.Dispose();
                                            backoff_Click(null, null);
                                            return;
                                        }
                                        else if (msg.DialogResult == DialogResult.Retry)
                                        {
                                            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
                                            if (folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                            {
                                                doarch = true;
                                                dodel = true;
                                                archpath = folderBrowserDialog1.SelectedPath;
                                            }
                                            else
                                            {
                                                // A cancelled folder choice returns at once, so
                                                // contimer stays off until restartCon is called.
                                                return;
                                            }

                                        }
                                        else
                                        {
                                            dodel = true;

                                        }
                                        msg.Dispose();

                                        // Nothing below runs unless deleteData reports success.
                                        // archiveIt then always runs on the data folder under the
                                        // user's Documents, whether or not a folder copy was asked
                                        // for.
                                        if (dodel && globalclass.deleteData(sensorid))
                                        {
                                            string dbPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                                            string sensdbPath = System.IO.Path.Combine(dbPath, Config.softwarename);
                                            if (!globalclass.archiveIt(sensdbPath, sensorid))
                                            {
                                                MessageBox.Show("Error archiving data, please restart and try again", "Error Archiving", MessageBoxButtons.OK,
                                                                    MessageBoxIcon.Warning);
                                                return;
                                            }

                                            if (doarch)
                                            {
                                                // The extra copy to the chosen folder comes after
                                                // archiveIt and before any rows are removed, so a
                                                // failure here leaves the sensor's rows in place.
                                                if (!globalclass.archiveToFolder(sensdbPath, archpath, sensorid))
                                                {
                                                    MessageBox.Show("Error archiving data, please restart and try again", "Error Archiving", MessageBoxButtons.OK,
                                                                        MessageBoxIcon.Warning);
                                                    return;
                                                }

                                                // The sort position is read before the row is
                                                // deleted so the remaining rows can be renumbered
                                                // afterwards. A DBNull value leaves it at 0.
                                                int osort = 0;
                                                cmdgs = new OleDbCommand("SELECT so from sensors where sensorid = " + sensorid.ToString(), globalclass.dbconn);
                                                if (cmdgs.ExecuteScalar() != DBNull.Value)
                                                {
                                                    osort = Convert.ToInt32(cmdgs.ExecuteScalar());
                                                }

                                                // Rows are removed from sensors, then sensorsup,
                                                // then oldsensors. If one delete fails, a message is
                                                // shown and the method returns, and the rows already
                                                // removed stay removed.
                                                cmdgs = new OleDbCommand("DELETE from sensors where sensorid = " + sensorid.ToString(), globalclass.dbconn);
                                                try
                                                {
                                                    cmdgs.ExecuteNonQuery();
                                                }
                                                catch
                                                {
                                                    MessageBox.Show("Error deleting " + Config.sensorname + ", please restart and try again", "Error Connecting", MessageBoxButtons.OK,
                                                            MessageBoxIcon.Warning);
                                                    return;
                                                }

                                                cmdgs = new OleDbCommand("DELETE from sensorsup where sensorid = " + sensorid.ToString(), globalclass.dbconn);
                                                try
                                                {
                                                    cmdgs.ExecuteNonQuery();
                                                }
                                                catch
                                                {
                                                    MessageBox.Show("Error deleting " + Config.sensorname + ", please restart and try again", "Error Connecting", MessageBoxButtons.OK,
                                                            MessageBoxIcon.Warning);
                                                    return;
                                                }

                                                cmdgs = new OleDbCommand("DELETE from oldsensors where sensorid = " + sensorid.ToString(), globalclass.dbconn);
                                                try
                                                {
                                                    cmdgs.ExecuteNonQuery();
                                                }
                                                catch
                                                {
                                                    MessageBox.Show("Error deleting " + Config.sensorname + ", please restart and try again", "Error Connecting", MessageBoxButtons.OK,
                                                            MessageBoxIcon.Warning);
                                                    return;
                                                }
                                                globalclass.recreateData = true;

                                                // Closes the gap in the order: if the removed sensor
                                                // had so = 3, rows with 4 and 5 become 3 and 4. With
                                                // osort 0, every row whose so is above 0 is shifted
                                                // down.
                                                cmdgs = new OleDbCommand("UPDATE sensors set so = so - 1 where so > " + osort.ToString(), globalclass.dbconn);
                                                cmdgs.ExecuteNonQuery();
                                                cmdgs.Dispose();
                                            }
                                            else
                                            {
                                                // Same clean-up as the archive branch, minus the
                                                // copy to a chosen folder.
                                                int osort = 0;
                                                cmdgs = new OleDbCommand("SELECT so from sensors where sensorid = " + sensorid.ToString(), globalclass.dbconn);
                                                if (cmdgs.ExecuteScalar() != DBNull.Value)
                                                {
                                                    osort = Convert.ToInt32(cmdgs.ExecuteScalar());
                                                }

                                                cmdgs = new OleDbCommand("DELETE from sensors where sensorid = " + sensorid.ToString(), globalclass.dbconn);
                                                try
                                                {
                                                    cmdgs.ExecuteNonQuery();
                                                }
                                                catch
                                                {
                                                    MessageBox.Show("Error deleting " + Config.sensorname + ", please restart and try again", "Error Connecting", MessageBoxButtons.OK,
                                                            MessageBoxIcon.Warning);
                                                    return;
                                                }

                                                cmdgs = new OleDbCommand("DELETE from sensorsup where sensorid = " + sensorid.ToString(), globalclass.dbconn);
                                                try
                                                {
                                                    cmdgs.ExecuteNonQuery();
                                                }
                                                catch
                                                {
                                                    MessageBox.Show("Error deleting " + Config.sensorname + ", please restart and try again", "Error Connecting", MessageBoxButtons.OK,
                                                            MessageBoxIcon.Warning);
                                                    return;
                                                }

                                                cmdgs = new OleDbCommand("DELETE from oldsensors where sensorid = " + sensorid.ToString(), globalclass.dbconn);
                                                try
                                                {
                                                    cmdgs.ExecuteNonQuery();
                                                }
                                                catch
                                                {
                                                    MessageBox.Show("Error deleting sensor, please restart and try again", "Error Connecting", MessageBoxButtons.OK,
                                                            MessageBoxIcon.Warning);
                                                    return;
                                                }
                                                globalclass.recreateData = true;

                                                cmdgs = new OleDbCommand("UPDATE sensors set so = so - 1 where so > " + osort.ToString(), globalclass.dbconn);
                                                cmdgs.ExecuteNonQuery();
                                                cmdgs.Dispose();
                                         }

                                        }                                          
                                    }
                                    // All paths that accept the device end here. The flag is set,
                                    // a freezer is left on the parent for the next screen to
                                    // release, and the parent moves to network setup. contimer
                                    // stays off.
                                    globalclass.doingCloud = true;
                                    warnlab.Visible = false;
                                    m_parent.ff = new FormFreezer(this, m_parent, true);
                                    m_parent.shownetworks();
                                    searcher.Dispose();
                                    plugtest.Dispose();
                                    return;
                                }
                                else
                                {
                                    searcher.Dispose();
                                    plugtest.Dispose();
                                    // A non-empty firmware value after a non-OK result means the
                                    // device answered with firmware that cannot be used, so the
                                    // user is told to update and the form goes back. With no
                                    // value, the loop goes on to the next port and polling
                                    // resumes.
                                    if (globalclass.sensorfv != "")
                                    {
                                        MessageBox.Show("The device firmware is incompatible with the Cloud, you need to update it." + Environment.NewLine +
                                                    "Run the WiFi Sensor Firmware Updater software and follow the on-screen instructions", "Update Firmware",
                                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        backoff_Click(null, null);
                                        return;
                                    }
                                }
                            }
                        }
                    }
                     searcher.Dispose();
                }
                contimer.Enabled = true;
        }

        /// <summary>
        /// Each tick reads the hidden readingval text. Example: on tick 1 retrycnt is 1, so "#AK"
        /// replies are checked; on tick 2 retrycnt is 2, and with no answer checkit becomes 2. Any
        /// checkit of 1 or more moves to the "#CS" checks, which time out once retrycnt reaches 5.
        /// A matched reply clears the text.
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
                    else if (readingval.Text.Contains("#AK:ERROR"))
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
                    else if (readingval.Text.Contains("#CS:ERROR"))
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
        /// Reads the registry under HKLM Enum\USB and collects the PortName of every device
        /// instance whose key contains a fixed vendor-ID substring.
        /// </summary>
        public static string[] getpossibles()
        {
            // Holds at most 100 names. A write past that throws inside the try below and is
            // dropped. The array comes back with trailing nulls after the last name found.
            string[] send = new string[100];
            int sendcnt = -1;

            Microsoft.Win32.RegistryKey rk, den;
            string[] list1;

            rk = Microsoft.Win32.Registry.LocalMachine;
            den = rk.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum\\USB", false);
            list1 = den.GetSubKeyNames();
            if (list1[0] != null && list1[0] != "")
            {
                for (int i = 0; i < list1.Length; i++)
                {
                    if (list1[i].Contains("VID_04D8"))
                    {
                        Microsoft.Win32.RegistryKey serdet;
                        string[] serlist;

                        serdet = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum\\USB\\" + list1[i], false);

                        serlist = serdet.GetSubKeyNames();
                        if (serlist[0] != null && serlist[0] != "")
                        {
                            for (int j = 0; j < serlist.Length; j++)
                            {
                                try
                                {
                                    Microsoft.Win32.RegistryKey keyname;
                                    keyname = Microsoft.Win32.Registry.LocalMachine;


                                    string foundcom;
                                    foundcom = keyname.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum\\USB\\" + list1[i] + "\\" +
                                            serlist[j] + "\\Device Parameters", false).GetValue("PortName").ToString();

                                    // The counter only advances after PortName has been read, so
                                    // an instance without that value leaves no gap in the array.
                                    sendcnt++;
                                    send[sendcnt] = foundcom;
                                }
                                catch { }
                            }
                        }
                    }

                }
                // Returns null when nothing matched, so callers have to check for null before use.
                if (send[0] != null)
                {
                    return send;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                MessageBox.Show("No USB registry keys found");
                return null;
            }
        }

        private void connect_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Sets the same value as a failed "#AK" reply, which moves checktimer into its "#CS"
            // branch.
            checkit = 2;
        }
        /// <summary>
        /// Clearing the stored port lets the guard in contimer_Tick search again. Both timers are
        /// armed once more, and the warning is hidden.
        /// </summary>
        public void restartCon()
        {
            timer1.Enabled = true;
            warnlab.Visible = false;
            globalclass.commport = null;
            contimer.Enabled = true;
        }

        /// <summary>
        /// Shows the pressed image and repaints before the pause. Unlike backoff_Click, it does not
        /// set dontshow.
        /// </summary>
        private void backbut_Click(object sender, EventArgs e)
        {
            backbut.Image = global::WiFi_TH.Properties.Resources.backon2;
            this.Refresh();
            Thread.Sleep(200);
            m_parent.hideconnectcloud();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stays visible from the first tick on; the device branch of contimer_Tick stops this
            // timer and hides the label.
            warnlab.Visible = true;
        }

    }
}
