/*
 * Waits for the USB device to show up as a serial port, runs the plug-in test dialog on it, and
 * settles any data already stored for the same device before passing control back to the parent
 * window for network setup. contimer polls WMI every second and timer1 shows a warning if nothing
 * is found after 20 seconds. The parent outerwin handles navigation through hideconnect, cancelit
 * and shownetworks, and it holds a FormFreezer in m_parent.ff. This form creates that freezer
 * before it hands control away and releases it once it is shown. checktimer turns acknowledgement
 * text placed in readingval into the checkit state.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WiFi_TH.Properties;
using System.Management;
using Microsoft.Win32;
using System.Threading;
using System.Data.OleDb;


namespace WiFi_TH
{
    public partial class connect : Form
    {
        public delegate void myDelegate();
        /// <summary>
        /// Handshake state written by checktimer_Tick and FormClosing: 0 waiting, 1 "#AK:OK" seen,
        /// 2 AK error or timeout (also set on closing), 3 "#CS:OK" seen, 4 CS error or timeout.
        /// </summary>
        int checkit = 0;
        /// <summary>
        /// Counts checktimer ticks across both handshake phases; the phase limits compare against
        /// this running total.
        /// </summary>
        int retrycnt = 0;
        int concnt = 0;
        outerwin m_parent;
        /// <summary>
        /// Set when the user presses back or cancel, so a detection tick that is already under way
        /// does not open the plug-in test dialog over a form that is leaving.
        /// </summary>
        bool dontshow;
        serialportform sportfrm;
        /// <summary>
        /// The serialportform is only passed on to plugintest when a device is found.
        /// </summary>
        public connect(outerwin outr,serialportform sport)
        {
            InitializeComponent();
            // Custom double buffering, added to the designer's DoubleBuffered, keeps the stretched
            // background bitmap from flickering when Refresh is called before screen captures.
            SetStyle(ControlStyles.OptimizedDoubleBuffer |
           ControlStyles.UserPaint |
           ControlStyles.AllPaintingInWmPaint, true);

            m_parent = outr;
            sportfrm = sport;
            BackgroundImage = new Bitmap(Resources.backgroundbig);
            this.BackgroundImageLayout = ImageLayout.Stretch;
            panel1.BackgroundImage = Config.getImg("connectscreen");
            panel1.BackgroundImageLayout = ImageLayout.Stretch;
            // The designer text holds the generic word "sensor", which is replaced with the
            // configured name in both the instruction label and the warning label.
            label1.Text = label1.Text.Replace("sensor", Config.sensorname);
            this.warnlab.Text = warnlab.Text.Replace("sensor", Config.sensorname);

        }

        private void connect_Load(object sender, EventArgs e)
        {
            // timer1 fires after 20000 ms and shows the warning unless a detection disables it
            // first; contimer starts the one-second port search.
            timer1.Enabled = true;
            contimer.Enabled = true;
        }

        /// <summary>
        /// Appends every serial port name to the hidden comport list and always returns true;
        /// existing items are not cleared, so each call adds the names again.
        /// </summary>
        private bool getcoms()
        {
            string[] ports = System.IO.Ports.SerialPort.GetPortNames();
            for (int x = 0; x < ports.Length; x++)
            {
                comport.Items.Add(ports[x]);
            }

            return true;
        }

        private void backoff_Click(object sender, EventArgs e)
        {
            // Hiding backoff reveals backon, which sits at the same location, so the pressed image
            // shows during the 200 ms pause before the parent hides this step. contimer_Tick also
            // calls this with null arguments to back out.
            dontshow = true;
            backoff.Visible = false;
            this.Refresh();
            Thread.Sleep(200);
            m_parent.hideconnect();
        }

        private void canceloff_Click(object sender, EventArgs e)
        {
            dontshow = true;
            canceloff.Visible = false;
            this.Refresh();
            Thread.Sleep(200);
            // The freezer is created before cancelit so the parent can release it. If the parent
            // declines the cancel, the button and dontshow are restored so detection can open the
            // test dialog again.
            m_parent.ff = new FormFreezer(this,m_parent,true);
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
            // Stops itself on its first tick, so each enabling gives a single 500 ms delay.
            fftimer.Enabled = false;
        }

        private void connect_Shown(object sender, EventArgs e)
        {
            // Releases the freezer that the previous step left in m_parent.ff and clears it, so a
            // later Shown event does not unfreeze it twice.
            if (m_parent.ff != null)
            {
                m_parent.ff.Unfreeze(true);
                m_parent.ff = null;
            }
            m_parent.Cursor = Cursors.Default;
        }

        private void contimer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped for the whole handler because the body opens modal dialogs. The
            // tick is re-armed only at the end or on the test-failed branch; branches that
            // navigate away return without re-arming it.
            contimer.Enabled = false;
            var searcher = new ManagementObjectSearcher("select * from Win32_SerialPort");

            // A port already set in globalclass.commport skips the search; restartCon clears it to
            // resume searching.
            if (globalclass.commport == null || globalclass.commport == "")
            {
                string name = "";
                foreach (ManagementObject queryObj in searcher.Get())
                {
                    try
                    {
                        // Reading Name can throw for some WMI entries; the object's own string
                        // form is used as the name in that case.
                        name = queryObj["Name"].ToString();
                    }
                    catch
                    {
                        name = queryObj.ToString();
                    }
                    // The first port whose name contains this text counts as the device; the loop
                    // stops looking once a dialog branch returns.
                    if (name.Contains("STMicroelectronics"))
                    {
                        timer1.Enabled = false;
                        warnlab.Visible = false;
                        // The port name is taken from the parentheses at the end of the WMI name,
                        // for example "Device (COM5)" gives "COM5)" after the "(", then "COM5"
                        // once ")" is removed and the text is trimmed.
                        string com = name.Substring(name.IndexOf("(") + 1).Replace(")", "").Trim();
                        // The form is repainted first so the screen copy below holds the current
                        // panel and not stale pixels.
                        this.Refresh();
                        // The 463x281 region is centred on the form. With the designer's 800x489
                        // client size, xp = 400 - 231 = 169 and yp = 244 - 140 = 104.
                        int xp = this.Width / 2 - 231;
                        int yp = this.Height / 2 - 140;
                                                    Graphics screensh = this.CreateGraphics();
                        Rectangle size = new Rectangle(xp, yp, 463, 281);
                        PictureBox pb = new PictureBox();
                        pb.Image = new Bitmap(size.Width, size.Height, screensh);
                        Graphics gra;
                        gra = Graphics.FromImage(pb.Image);
                        // The captured pixels become plugintest's background, and the dialog is
                        // placed over the same screen spot. That spot is offset by the parent's
                        // border width and title bar height plus 2, so the dialog appears to open
                        // inside this form.
                        gra.CopyFromScreen(this.PointToScreen(new Point(xp, yp)), new Point(0, 0), new Size(463, 281));
                        gra.Dispose();

                        try
                        {
                            // Failure to create the temp folder is ignored here.
                            System.IO.Directory.CreateDirectory(globalclass.temppath);
                        }
                        catch
                        {

                        }
                        int errcount = 0;
                        Random rnd = new Random();
                        int filenum = rnd.Next(10, 999);
                        if (!dontshow)
                        {
                            plugintest pt = new plugintest(m_parent,this, com,sportfrm);
                            pt.BackgroundImage = pb.Image;
                            pt.Left = m_parent.Left + globalclass.bwidth + xp + 2;
                            pt.Top = m_parent.Top + globalclass.tbar + yp + 2;
                            // Blocks until the test dialog closes; contimer stays disabled
                            // meanwhile, so no second dialog can open.
                            pt.ShowDialog();
                            if (pt.DialogResult == DialogResult.OK)
                            {
                                int existingsensorid = 0;
                                bool deletit = false;
                                bool archiveToFolder = false;
                                string archDir = "";
                                // Looks up the MAC reported by the test. With no matching row
                                // ExecuteScalar returns null, which is not DBNull, and
                                // Convert.ToInt32(null) gives 0, so existingsensorid stays 0 and
                                // the new-device branch runs.
                                OleDbCommand checksensors = new OleDbCommand("SELECT sensorid from sensors where macaddress = ?", globalclass.dbconn);
                                checksensors.Parameters.AddWithValue("@macaddress", globalclass.sensormac.ToString());

                                if (checksensors.ExecuteScalar() != DBNull.Value)
                                {
                                    existingsensorid = Convert.ToInt32(checksensors.ExecuteScalar());

                                }
                                checksensors.Dispose();

                                if (existingsensorid > 0)
                                {
                                    // Three-button question. Cancel backs out of the step, Retry
                                    // archives to a user-chosen folder and then deletes, and any
                                    // other result deletes after the default archive.
                                    errorBox eb = new errorBox("This device has previously been set-up on this PC." + Environment.NewLine + Environment.NewLine + "What would you like to do with the existing data?", "Question", "", "", "", 450, 200, (int)errorBox.numbutts.three);
                                    eb.ShowDialog();

                                    if (eb.DialogResult == DialogResult.Cancel)
                                    {
                                        searcher.Dispose();
                                        pt.Dispose();
                                        backoff_Click(null, null);
                                        return;
                                    }
                                    else
                                    {
                                        if (eb.DialogResult == DialogResult.Retry)
                                        {
                                            FolderBrowserDialog fbd = new FolderBrowserDialog();
                                            // Dismissing the folder picker is treated like Cancel
                                            // and backs out of the step.
                                            if (fbd.ShowDialog() == DialogResult.OK)
                                            {
                                                archiveToFolder = true;
                                                deletit = true;
                                                archDir = fbd.SelectedPath;
                                            }
                                            else
                                            {
                                                searcher.Dispose();
                                                pt.Dispose();
                                                backoff_Click(null, null);
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            deletit = true;
                                        }
                                        eb.Dispose();
                                    }

                                    if (deletit)
                                    {
                                        // Order: stored data is removed through deleteData, then
                                        // archiveIt writes to a folder named after the software
                                        // under the user's Documents folder. archiveToFolder then
                                        // copies from there to the chosen folder. Any archive
                                        // failure returns with contimer still stopped.
                                        if (globalclass.deleteData(existingsensorid))
                                        {
                                            string masterDir;
                                            string archFolder;
                                            masterDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                                            archFolder = Path.Combine(masterDir, Config.softwarename);
                                            if (!globalclass.archiveIt(archFolder, existingsensorid))
                                            {
                                                MessageBox.Show("Error archiving data, please restart and try again", "Error Archiving", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                                return;

                                            }

                                            if (archiveToFolder)
                                            {
                                                if (!globalclass.archiveToFolder(archFolder, archDir, existingsensorid))
                                                {
                                                    MessageBox.Show("Error archiving data, please restart and try again", "Error Archiving", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                                    return;

                                                }
                                                // The old row's so value is read before the row is
                                                // deleted, because the final UPDATE needs it to
                                                // close the gap.
                                                int seqtel = 0;
                                                OleDbCommand get_seqtel = new OleDbCommand("SELECT so from sensors where sensorid = " + existingsensorid.ToString(), globalclass.dbconn);

                                                if (get_seqtel.ExecuteScalar() != DBNull.Value)
                                                {
                                                    seqtel = Convert.ToInt32(get_seqtel.ExecuteScalar());
                                                }
                                                // The device's rows are deleted from sensors,
                                                // sensorsup and oldsensors in turn; the first
                                                // failure shows a message and stops the sequence
                                                // there.
                                                OleDbCommand delsen = new OleDbCommand("DELETE from sensors where sensorid = " + existingsensorid.ToString(), globalclass.dbconn);

                                                try
                                                {
                                                    delsen.ExecuteNonQuery();
                                                }
                                                catch
                                                {

                                                    MessageBox.Show("Error deleting " + Config.sensorname + ", please restart and try again", "Error Connecting", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                                    return;
                                                }
                                                OleDbCommand delsenu = new OleDbCommand("DELETE from sensorsup where sensorid = " + existingsensorid.ToString(), globalclass.dbconn);

                                                try
                                                {
                                                    delsenu.ExecuteNonQuery();
                                                }
                                                catch
                                                {
                                                    MessageBox.Show("Error deleting " + Config.sensorname + ", please restart and try again", "Error Connecting", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                                    return;
                                                }
                                                OleDbCommand deloldsen = new OleDbCommand("DELETE from oldsensors where sensorid = " + existingsensorid.ToString(), globalclass.dbconn);

                                                try
                                                {
                                                    deloldsen.ExecuteNonQuery();
                                                }
                                                catch
                                                {
                                                    MessageBox.Show("Error deleting " + Config.sensorname + ", please restart and try again", "Error Connecting", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                                    return;
                                                }

                                                // Signals elsewhere that stored data must be rebuilt
                                                // after rows were removed.
                                                globalclass.recreateData = true;

                                                // Keeps so contiguous. With so values 1, 2, 3 and
                                                // the device at 2, the row at 3 becomes 2.
                                                OleDbCommand updateData = new OleDbCommand("UPDATE sensors set so = so - 1 where so > " + seqtel.ToString(), globalclass.dbconn);
                                                updateData.ExecuteNonQuery();
                                                updateData.Dispose();
                                            }
                                            else
                                            {
                                                // Same delete sequence as the archive-to-folder
                                                // branch, without the extra folder copy.
                                                int seqtel = 0;
                                                OleDbCommand get_seqtel = new OleDbCommand("SELECT so from sensors where sensorid = " + existingsensorid.ToString(), globalclass.dbconn);

                                                if (get_seqtel.ExecuteScalar() != DBNull.Value)
                                                {
                                                    seqtel = Convert.ToInt32(get_seqtel.ExecuteScalar());
                                                }
                                                OleDbCommand delsen = new OleDbCommand("DELETE from sensors where sensorid = " + existingsensorid.ToString(), globalclass.dbconn);

                                                try
                                                {
                                                    delsen.ExecuteNonQuery();
                                                }
                                                catch
                                                {
                                                    MessageBox.Show("Error deleting " + Config.sensorname + ", please restart and try again", "Error Connecting", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                                    return;
                                                }
                                                OleDbCommand delsenu = new OleDbCommand("DELETE from sensorsup where sensorid = " + existingsensorid.ToString(), globalclass.dbconn);

                                                try
                                                {
                                                    delsenu.ExecuteNonQuery();
                                                }
                                                catch
                                                {
                                                    MessageBox.Show("Error deleting " + Config.sensorname + ", please restart and try again", "Error Connecting", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                                    return;
                                                }
                                                OleDbCommand deloldsen = new OleDbCommand("DELETE from oldsensors where sensorid = " + existingsensorid.ToString(), globalclass.dbconn);

                                                try
                                                {
                                                    deloldsen.ExecuteNonQuery();
                                                }
                                                catch
                                                {
                                                    MessageBox.Show("Error deleting sensor, please restart and try again", "Error Connecting", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                                    return;
                                                }
                                                globalclass.recreateData = true;

                                                OleDbCommand updateData = new OleDbCommand("UPDATE sensors set so = so - 1 where so > " + seqtel.ToString(), globalclass.dbconn);

                                                updateData.ExecuteNonQuery();
                                                updateData.Dispose();
                                            }
                                        }

                                    }
                                    // Success path: freeze the display before handing over so the
                                    // parent can show the network step, which unfreezes it in its
                                    // own Shown handling.
                                    warnlab.Visible = false;
                                    m_parent.ff = new FormFreezer(this,m_parent, true);
                                    globalclass.doingCloud = false;
                                    m_parent.shownetworks();
                                    searcher.Dispose();
                                    pt.Dispose();
                                    return;
                                }
                                else
                                {
                                    // New device with no stored data goes straight to network
                                    // setup by the same steps.
                                    warnlab.Visible = false;
                                    m_parent.ff = new FormFreezer(this,m_parent, true);
                                    globalclass.doingCloud = false;
                                    m_parent.shownetworks();
                                    searcher.Dispose();
                                    pt.Dispose();
                                    return;
                                }
                                
                            }
                            else
                            {
                                // Test dialog not accepted: both timers are re-armed so the search
                                // and the 20-second warning start again.
                                timer1.Enabled = true;
                                contimer.Enabled = true;
                                searcher.Dispose();
                                pt.Dispose();
                                return;
                            }
                        }

                    }
                }
                searcher.Dispose();
            }
            // Reached when no port matched, a port was already set, or dontshow suppressed the
            // dialog; polling continues.
            contimer.Enabled = true;
        }

        /// <summary>
        /// Two-phase acknowledgement parser. While checkit is 0 only the first tick can accept
        /// "#AK:" text, and the second tick forces 2. Any other checkit value uses the "#CS:"
        /// phase, which accepts answers until retrycnt reaches 5 and then forces 4.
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
                        // Clearing the text keeps an answer from one phase from being matched
                        // again in the next.
                        readingval.Text = null;
                        return;
                    }
                    if (readingval.Text.Contains("#AK:ERROR"))
                    {
                        checkit = 2;
                        readingval.Text = null;
                        return;
                    }
                }
                else
                {
                    checkit = 2;
                    readingval.Text = null;
                    return;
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
                        return;
                    }
                    if (readingval.Text.Contains("#CS:ERROR"))
                    {
                        checkit = 4;
                        readingval.Text = null;
                        return;
                    }
                }
                else
                {
                    checkit = 4;
                    readingval.Text = null;
                    return;
                }
            }
        }

        /// <summary>
        /// Lists the COM port names of USB devices whose registry key name contains "VID_04D8",
        /// reading each instance's Device Parameters\PortName.
        /// </summary>
        public static string[] getpossibles()
        {
            // Fixed 100-slot array; unused slots stay null, so callers must stop at the first
            // null.
            string[] possibles = new string[100];
            int poscnt = -1;
            
            // Read-only open of the USB enumeration key under HKLM.
            string[] usbs = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum\\USB", false).GetSubKeyNames();
            if (usbs[0] != null && usbs[0] != "")
            {
                for (int tel = 0; tel < usbs.Length; tel++)
                {
                    if (usbs[tel].Contains("VID_04D8"))
                    {
                        string[] usbtop = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum\\USB\\" + usbs[tel], false).GetSubKeyNames();
                        if (usbtop[0] != null && usbtop[0] != "")
                        {
                            for (int td = 0; td < usbtop.Length; td++)
                            {
                                try
                                {
                                    // Instances without a Device Parameters key or PortName value
                                    // throw here and are skipped.
                                    string comport = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum\\USB\\" + usbs[tel] + "\\" + usbtop[td] + "\\Device Parameters", false).GetValue("PortName").ToString();
                                    poscnt++;
                                    possibles[poscnt] = comport;
                                }
                                catch
                                {
                                    continue;
                                }
                            }
                        }

                    }
                }
                // Returns null when no matching port was found, and also after the no-keys
                // message.
                if (possibles[0] != null)
                {
                    return possibles;
                }
            }
            else
                System.Windows.Forms.MessageBox.Show("No USB registry keys found");
            
            return null;

        }
        
        private void connect_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Marks the handshake as failed so code waiting on checkit does not keep waiting after
            // the form closes.
            checkit = 2;
        }

        /// <summary>
        /// Lets the parent re-run detection. Clearing commport makes the next contimer tick search
        /// WMI again, and the warning timer restarts its 20 seconds.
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
            // Shows the pressed image for 200 ms before the parent hides this step. Unlike
            // backoff_Click, dontshow is not set here.
            backbut.Image = Resources.backon2;
            this.Refresh();
            Thread.Sleep(200);
            m_parent.hideconnect();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stays enabled after firing, so it keeps setting the warning visible every 20 seconds
            // until a detection turns it off.
            warnlab.Visible = true;
        }
    }
}
