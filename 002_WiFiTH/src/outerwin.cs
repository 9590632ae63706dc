/*
 * Hosts every screen of the program as MDI child windows inside one fixed-size main window and
 * moves the user between them. Loading relocates files left in older folders, calls d.getdata and
 * continues only on success: it resets sensor flags in the database, prepares a temp folder under
 * Documents, then opens the UDP and TCP listener forms behind the start page. Most show methods
 * create a child form sized to the client area less 4 pixels and add a short key to
 * globalclass.openforms; the matching hide method closes and disposes that form. cancelit,
 * cancelit1 and closeit walk that list from its end to tear down whatever the current flow opened,
 * then call resetglobs to empty it. Closing can be deferred through closetimer, and FormClosing
 * ends with d.saveconfig and d.closedata.
 */
using System;
using System.Windows.Forms;

namespace WiFi_TH
{
    public partial class outerwin : Form
    {
        /// <summary>
        /// Child form references. Each show method replaces its field with a new instance and each
        /// hide method closes and disposes the instance the field holds, so after a hide the field
        /// still points at a disposed form until the next show.
        /// </summary>
        startpage sp;
        connect con;
        networks net;
        settings set;
        sensorset senset;
        sensorset2 senset2;
        /// <summary>
        /// sensettc and sensettc2 share one form type; showsensorset builds it with 1 as the second
        /// argument and showsensorset2 with 2, and each is closed by a different hide method.
        /// </summary>
        sensorset_tc sensettc;
        sensorset_tc sensettc2;
        success suc;
        final fin;
        sensorlist exist;
        modal md;
        wifisettings wifis;
        wifisensorset wifiset1;
        wifisensorset2 wifiset2;
        /// <summary>
        /// Same pairing as sensettc/sensettc2: wifiset_tc is built with 1 and wifiset_tc2 with 2,
        /// and each has its own hide method.
        /// </summary>
        wifisensorset_tc wifiset_tc;
        wifisensorset_tc wifiset_tc2;
        wifisuccess wsuc;
        serialportform sport;
        /// <summary>
        /// Created by showlistener and recreated by hidelistener when it is asked to restart; it is
        /// not recorded in openforms, so the cancel paths leave it running.
        /// </summary>
        NewUDPListener udpl;
        daterange drange;
        connect_cloud concloud;
        alertset alset;
        alertsettings aset;
        alertset2 alset2;
        final2 fin2;
        wifialertsettings waset;
        wifialertset waset2;
        cloudsettings clset;
        cloudlogin cllog;
        cloudSuccess cs;
        /// <summary>
        /// TCP counterpart of udpl, created by showTCPlistener and recreated by hideTCPlistener
        /// when restartit is true; it is not recorded in openforms either.
        /// </summary>
        newTCPlistener tcpl;
        networkadvanced netadv;

        /// <summary>
        /// Created once with the window. outerwin_Load calls its getdata and populateConfig and the
        /// closing handler calls saveconfig and closedata, so the same instance serves the whole
        /// window lifetime.
        /// </summary>
        databits d = new databits();

        /// <summary>
        /// Shown after Config.softwarename in the title bar, which outerwin_Load sets.
        /// </summary>
        string versionno = "1.30.02";
        /// <summary>
        /// Set by loadUpdate so that the closing handler skips its information message when the
        /// window closes for the update.
        /// </summary>
        bool hidemess = false;
        /// <summary>
        /// Public so other code can change it; it decides which of the two closing messages
        /// outerwin_FormClosing shows.
        /// </summary>
        public bool showCloud = true;
        /// <summary>
        /// showdaterange assigns ff and calls Freeze on it. The cancel and close paths call
        /// Unfreeze(true) on ff and set it to null; fftimeout_Tick calls Unfreeze(true) but leaves
        /// the reference in place.
        /// </summary>
        public FormFreezer ff, loadff;

        public outerwin()
        {
            // The controls and timers from the designer must exist before the paint styles are set
            // and before Load runs.
            InitializeComponent();
            // User painting, painting only in WM_PAINT and optimized double buffering together
            // make the form draw through an off-screen buffer, which reduces flicker while child
            // forms are swapped.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// NativeMethods.WM_SHOWME is a custom window message; on receipt the window is brought
        /// forward. The message still goes to base.WndProc, so default processing is unchanged.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == NativeMethods.WM_SHOWME)
            {
                ShowMe();
            }
            base.WndProc(ref m);
        }

        private void ShowMe()
        {
            // A minimized window is restored first, because raising it in z-order alone would
            // leave it minimized and out of view.
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            // get our current "TopMost" value
            bool top = TopMost;
            // make our form jump to the top of everything
            TopMost = true;
            // set it back to whatever it was
            TopMost = top;
        }

        /// <summary>
        /// Runs once when the window first loads. Every later step sits inside the d.getdata()
        /// branch, so when that call fails the program only shows an error and closes.
        /// </summary>
        private void outerwin_Load(object sender, EventArgs e)
        {
            // With IsMdiContainer set, the form holds an MdiClient control that is the grey area
            // behind the children. The cast throws for every other control, the empty catch skips
            // those, and only the MdiClient takes the form's grey RGB(85,85,85) background.
            foreach(Control o in this.Controls)
            {
                try
                {
                    MdiClient c = (MdiClient)o;
                    c.BackColor = this.BackColor;
                }
                catch { }
            }
            
            // Per-flow globals start empty, so no static IP, gateway, subnet, locked AP MAC,
            // password or adaptor from an earlier flow carries into the first one.
            globalclass.lockapmac = "";
            globalclass.staticipaddr = "";
            globalclass.staticgateway = "";
            globalclass.staticsubnet = "";
            globalclass.lockapmac = "";
            globalclass.password = "";
            globalclass.inDates = false;
            globalclass.networkadaptor = "";
            // The outer size minus the client size gives the window frame. For example, with Width
            // 820 and ClientSize.Width 814, bwidth is (820-814)/2 = 3; with Height 529 and
            // ClientSize.Height 501, tbar is 529-501-3 = 25, the title bar height.
            // outerwin_SizeChanged recomputes both.
            globalclass.bwidth = (this.Width - this.ClientSize.Width) / 2;
            globalclass.tbar = this.Height - this.ClientSize.Height - globalclass.bwidth;
            globalclass.localclouduserid = 0;

            // Files from a legacy folder under Program Files (x86) are moved into the program's
            // startup folder. Any same-named copy there is deleted first because File.Move throws
            // when the target exists; failed deletes are ignored, and the move then fails on its
            // own.
            string folderPath = d.ProgramFilesx86() + "\\EasyLog WiFi";
            if(System.IO.Directory.Exists(folderPath))
            {
                bool movecomplete = true;
                string[] files = System.IO.Directory.GetFiles(folderPath);
                foreach (string s in files)
                {
                    try
                    {
                        System.IO.File.Delete(Application.StartupPath + "\\" + System.IO.Path.GetFileName(s));
                    }
                    catch
                    {

                    }
                    try
                    {
                        System.IO.File.Move(s, Application.StartupPath + "\\" + System.IO.Path.GetFileName(s));
                    }
                    catch 
                    {
                        // One failed move keeps the legacy folder in place, so the files still in
                        // it are tried again on the next start.
                        movecomplete = false; 
                    }
                }
                // Only after every file has moved is the legacy folder removed with its contents,
                // together with config.wft in the user's Documents folder.
                if (movecomplete)
                {
                    System.IO.Directory.Delete(folderPath, true);
                    System.IO.File.Delete(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\config.wft");
                }
            }

            // Everything that reads the database or Config depends on this call returning true. On
            // false, the else branch shows the error and shuts down.
            if (d.getdata())
            {
                d.populateConfig();
                Config.getSensorNames(Application.StartupPath);
                // Clears listenerbusy on every sensor row so that no sensor stays marked busy from
                // an earlier run. A failure is ignored and the command is still disposed.
                System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("UPDATE sensors set listenerbusy = 0", globalclass.dbconn);
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch { }
                cmd.Dispose();
                // The two sqlBits calls run only when globalclass.useSQL is set, after the config
                // has been populated.
                if (globalclass.useSQL)
                {
                    sqlBits.updateblData();
                    sqlBits.updateData();
                }
                this.Icon = Config.getIcon();
                this.Text = Config.softwarename + " " + versionno;
                // Temp folder under Documents\<softwarename>\temp. It depends on
                // Config.softwarename, so it can only be built after populateConfig.
                string wfe = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + Config.softwarename + "\\temp";
                // The single testnum value from testdec is read as text. If that text contains a
                // comma, checknum becomes ","; otherwise it becomes ".". For example "1,5" gives
                // "," and "1.5" gives ".". ExecuteScalar returns null when the table is empty, and
                // ToString then throws.
                cmd = new System.Data.OleDb.OleDbCommand("SELECT testnum from testdec", globalclass.dbconn);
                globalclass.checknum = cmd.ExecuteScalar().ToString();
                cmd.Dispose();
                if (globalclass.checknum.Contains(","))
                { globalclass.checknum = ","; }
                else
                { globalclass.checknum = "."; }
                // temppath is set before the folder is cleaned. wfe is reassigned in the else
                // branch but ends on the same temp path, so the value stored here stays valid.
                globalclass.temppath = wfe;
                //delete older guff
                try
                {
                    // An existing temp folder is deleted with all its contents so each run starts
                    // with an empty one. When it is absent, the Documents\<softwarename> parent is
                    // created first. Errors at either step are swallowed.
                    if (System.IO.Directory.Exists(wfe))
                    {
                        System.IO.Directory.Delete(wfe, true);
                    }
                    else
                    {
                        try
                        {
                            wfe = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + Config.softwarename;
                            if (!System.IO.Directory.Exists(wfe))
                            {
                                System.IO.Directory.CreateDirectory(wfe);
                            }
                            wfe = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + Config.softwarename + "\\temp";
                        }
                        catch { }
                    }
                }
                catch { }
                try
                {
                    // Recreates the temp folder after it was deleted, or creates it for the first
                    // time. Errors are swallowed, so temppath may name a folder that does not
                    // exist.
                    System.IO.Directory.CreateDirectory(wfe);
                }
                catch
                { }
                // Applies only when Config.softwarename equals this exact name.
                if(Config.softwarename == "WiFi Sensor Software")
                {
                    // Files in an older folder under Documents are moved into
                    // Documents\<softwarename>. No target file is deleted first, so a name already
                    // present makes that move throw, clears movecomplete and keeps the older
                    // folder.
                    string directoryCompat = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\EasyLog WiFi";
                    if (System.IO.Directory.Exists(directoryCompat))
                    {
                        bool movecomplete = true;
                        string dirNeed = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + Config.softwarename;
                        string[] files = System.IO.Directory.GetFiles(directoryCompat);
                        foreach (string s in files)
                        {
                            try
                            {
                                System.IO.File.Move(s, dirNeed + "\\" + System.IO.Path.GetFileName(s));
                            }
                            catch { movecomplete = false; }
                        }
                        if (movecomplete)
                        {
                            System.IO.Directory.Delete(directoryCompat, true);
                        }
                    }
                    // An older executable left in the startup folder is deleted when present; a
                    // failed delete, such as while it is running, is ignored.
                    if (System.IO.File.Exists(Application.StartupPath + "\\WiFi-TH.exe"))
                    {
                        try
                        {
                            System.IO.File.Delete(Application.StartupPath + "\\WiFi-TH.exe");
                        }
                        catch { }
                    }
                }


                // Clears openforms, commport, networkadaptor and localclouduserid before any
                // screen is shown.
                resetglobs();
                //set every sensor to not in sync
                try
                {
                    // All sensors are marked out of sync and rows with updated = 2 go back to 1.
                    // Both updates share one try, so if the first throws, the second is skipped.
                    cmd = new System.Data.OleDb.OleDbCommand("UPDATE sensors set insync = 0", globalclass.dbconn);
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    cmd = new System.Data.OleDb.OleDbCommand("UPDATE sensors set updated = 1 where updated = 2", globalclass.dbconn);
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                }
                catch { }
                // The first line of datapath.ini in the startup folder becomes datacopypath. A
                // missing file gives an empty string; an empty file gives null, because ReadLine
                // returns null at end of stream.
                if (System.IO.File.Exists(Application.StartupPath + "\\datapath.ini"))
                {
                    
                    System.IO.TextReader tr = new System.IO.StreamReader(Application.StartupPath + "\\datapath.ini");
                    globalclass.datacopypath = tr.ReadLine();
                    tr.Close();
                    tr.Dispose();
                }
                else
                {
                    globalclass.datacopypath = "";
                }
                // Opens the listeners and start page only after the database, globals and folders
                // are ready.
                showstartpage();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Error connecting to data file, please restart and try again", "Error Connecting", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                // Closing is not called from inside Load. closetimer fires after 200 ms, once Load
                // has returned, and its tick closes the window.
                closetimer.Enabled = true;
            }
        }
        /// <summary>
        /// The listener is an MDI child placed at 0,0 and sent to the back of the z-order, so the
        /// start page and the setup screens cover it.
        /// </summary>
        public void showlistener()
        {
            udpl = new NewUDPListener(this);
            udpl.MdiParent = this;
            udpl.Left = 0;
            udpl.Top = 0;
            udpl.Show();
            udpl.SendToBack();
        }
        /// <summary>
        /// Same placement as showlistener: at 0,0 and sent behind the other children.
        /// </summary>
        public void showTCPlistener()
        {
            tcpl = new newTCPlistener(this);
            tcpl.MdiParent = this;
            tcpl.Left = 0;
            tcpl.Top = 0;
            tcpl.Show();
            tcpl.SendToBack();
        }
        /// <summary>
        /// Close errors are ignored but Dispose is not guarded, so tcpl must not be null. With
        /// restartit, the calling thread waits 2000 ms before a new listener form is created and
        /// shown.
        /// </summary>
        public void hideTCPlistener(bool restartit)
        {
            try
            {
                tcpl.Close();
            }
            catch { }
            tcpl.Dispose();
            if(restartit)
            {
                System.Threading.Thread.Sleep(2000);
                showTCPlistener();
            }
        }
        /// <summary>
        /// Same as hideTCPlistener but with no wait before the new UDP listener starts.
        /// </summary>
        public void hidelistener(bool restartit)
        {
            try
            {
                udpl.Close();
            }
            catch { }
            udpl.Dispose();
            if (restartit)
            {
                showlistener();
            }
        }
        public void restartlistener()
        { 
        }
        /// <summary>
        /// Both listeners start before the start page. The start page fills the client area less 4
        /// pixels and is not added to openforms, so the cancel paths never close it; they call
        /// sp.updatelogin instead.
        /// </summary>
        public void showstartpage()
        {
            showlistener();
            showTCPlistener();
            sp = new startpage(this);
            sp.MdiParent = this;
            sp.Width = this.ClientSize.Width - 4;
            sp.Height = this.ClientSize.Height - 4;
            sp.Show();
        }
        /// <summary>
        /// Failures closing either listener are caught separately so the other listener and the
        /// start page still get closed; the start page steps themselves are not guarded.
        /// </summary>
        public void hidestartpage()
        {
            try
            {
                udpl.Close();
                udpl.Dispose();
            }
            catch { }
            try
            {
                tcpl.Close();
                tcpl.Dispose();
            }
            catch { }
            sp.Close();
            sp.Dispose();
        }
        /// <summary>
        /// hideexisting dereferences exist without a guard, so showexisting must have run before
        /// this is called. The sensor list is closed first and reopened by hidewifisettings.
        /// </summary>
        public void showwifisettings()
        {
            hideexisting();
            wifis = new wifisettings(this);
            wifis.MdiParent = this;
            wifis.Width = this.ClientSize.Width - 4;
            wifis.Height = this.ClientSize.Height - 4;
            globalclass.openforms.Add("wifi");
            wifis.Show();
        }
        /// <summary>
        /// Follows the same pattern as showwifisettings: it closes the sensor list, registers
        /// "waset", and hidewifialertsettings brings the list back.
        /// </summary>
        public void showwifialertsettings()
        {
            hideexisting();
            waset = new wifialertsettings(this);
            waset.MdiParent = this;
            waset.Width = this.ClientSize.Width - 4;
            waset.Height = this.ClientSize.Height - 4;
            globalclass.openforms.Add("waset");
            waset.Show();
        }
        /// <summary>
        /// showexisting creates a new sensor list rather than reusing the closed one.
        /// </summary>
        public void hidewifisettings()
        {
            wifis.Close();
            wifis.Dispose();
            showexisting();
        }
        /// <summary>
        /// Opens over waset without closing it, so both keys sit in openforms.
        /// hidewifialertsettings2 does not return to the sensor list.
        /// </summary>
        public void showwifialertsettings2()
        {
            waset2 = new wifialertset(this);
            waset2.MdiParent = this;
            waset2.Width = this.ClientSize.Width - 4;
            waset2.Height = this.ClientSize.Height - 4;
            globalclass.openforms.Add("waset2");
            waset2.Show();
        }
        public void hidewifialertsettings2()
        {
            waset2.Close();
            waset2.Dispose();
        }
        public void hidewifialertsettings()
        {
            waset.Close();
            waset.Dispose();
            showexisting();
        }
        
        /// <summary>
        /// Chooses the first sensor-settings screen of the WiFi flow. Every form opened here is
        /// registered under "wifisensorset", so hidewifisensorset tries both wifiset1 and
        /// wifiset_tc.
        /// </summary>
        public void showwifisensorset()
        {
            if(Config.hideSection(10))
            {
                // When Config.hideSection(10) is true, the temperature alarm limits and holds for
                // both channels are zeroed before any screen is chosen, so a skipped screen leaves
                // no old limits behind.
                globalclass.tempminalarm = 0;
                globalclass.tempmaxalarm = 0;
                globalclass.tempminalarm2 = 0;
                globalclass.tempmaxalarm2 = 0;
                globalclass.tempalarmhold = 0;
                globalclass.tempalarmhold2 = 0;
                // sensorfv is parsed with the invariant culture, so "3.1" reads as 3.1 whatever
                // the PC's decimal separator. At 3 or above the standard screen opens; "2.9" falls
                // through to the type checks. A null sensorfv converts to 0 and non-numeric text
                // throws.
                if (Convert.ToDouble(globalclass.sensorfv, System.Globalization.CultureInfo.InvariantCulture) >= 3d)
                {
                    wifiset1 = new wifisensorset(this);
                    wifiset1.MdiParent = this;
                    wifiset1.Width = this.ClientSize.Width - 4;
                    wifiset1.Height = this.ClientSize.Height - 4;
                    globalclass.openforms.Add("wifisensorset");
                    wifiset1.Show();
                }
                else
                {
                    // Below firmware 3, sensortype is lowercased before comparing, so any casing
                    // matches. The first pair of types skips straight to the success screen, types
                    // in the third branch get the channel-1 form, and unmatched types go on to
                    // showwifisensorset2.
                    if (globalclass.sensortype.ToLower() == "el-wifi-t" || globalclass.sensortype.ToLower() == "el-wifi-t+")
                    {
                        showwifisuccess();
                    }
                    else if (globalclass.sensortype.ToLower() == "el-wifi-tp" || globalclass.sensortype.ToLower() == "el-wifi-tp+")
                    {
                        wifiset1 = new wifisensorset(this);
                        wifiset1.MdiParent = this;
                        wifiset1.Width = this.ClientSize.Width - 4;
                        wifiset1.Height = this.ClientSize.Height - 4;
                        globalclass.openforms.Add("wifisensorset");
                        wifiset1.Show();
                    }
                    else if(globalclass.sensortype.ToLower() == "el-wifi-tc" || globalclass.sensortype.ToLower() == "el-wifi-dtc" || 
                        globalclass.sensortype.ToLower().Contains("el-wifi-dtp"))
                    {
                        wifiset_tc = new wifisensorset_tc(this, 1);
                        wifiset_tc.MdiParent = this;
                        wifiset_tc.Width = this.ClientSize.Width - 4;
                        wifiset_tc.Height = this.ClientSize.Height - 4;
                        globalclass.openforms.Add("wifisensorset");
                        wifiset_tc.Show();
                    }
                    else
                    {
                        showwifisensorset2();
                    }
                }
            }
            else
            {
                // When Config.hideSection(10) is false, firmware is not checked: the same
                // channel-1 type test picks wifisensorset_tc, and every other type gets
                // wifisensorset.
                if (globalclass.sensortype.ToLower() == "el-wifi-tc" || globalclass.sensortype.ToLower() == "el-wifi-dtc" ||
                    globalclass.sensortype.ToLower().Contains("el-wifi-dtp"))
                {
                    wifiset_tc = new wifisensorset_tc(this, 1);
                    wifiset_tc.MdiParent = this;
                    wifiset_tc.Width = this.ClientSize.Width - 4;
                    wifiset_tc.Height = this.ClientSize.Height - 4;
                    globalclass.openforms.Add("wifisensorset");
                    wifiset_tc.Show();
                }
                else
                {
                    wifiset1 = new wifisensorset(this);
                    wifiset1.MdiParent = this;
                    wifiset1.Width = this.ClientSize.Width - 4;
                    wifiset1.Height = this.ClientSize.Height - 4;
                    globalclass.openforms.Add("wifisensorset");
                    wifiset1.Show();
                }
            }
        }
        /// <summary>
        /// Each close sits in its own try, so the form that was never created (null) or is already
        /// disposed does not stop the other from closing.
        /// </summary>
        public void hidewifisensorset()
        {
            try
            {
                wifiset1.Close();
                wifiset1.Dispose();
            }
            catch
            { }
            try
            {
                wifiset_tc.Close();
                wifiset_tc.Dispose();
            }
            catch
            { }
        }
        /// <summary>
        /// ff.Freeze is called before the date range form opens. inDates tells outerwin_FormClosing
        /// to close only this form. hidedaterange does not unfreeze ff; the cancel and close paths
        /// do.
        /// </summary>
        public void showdaterange(long sensorid)
        {
            ff = new FormFreezer(this, this, true);
            ff.Freeze();
            drange = new daterange(this, sensorid);
            drange.MdiParent = this;
            drange.Width = this.ClientSize.Width - 4;
            drange.Height = this.ClientSize.Height - 4;
            globalclass.inDates = true;
            globalclass.openforms.Add("daterange");
            drange.Show();
        }
        /// <summary>
        /// Clearing inDates between Close and Dispose lets the next window close go ahead normally.
        /// </summary>
        public void hidedaterange()
        {
            drange.Close();
            globalclass.inDates = false;
            drange.Dispose();
        }
        /// <summary>
        /// When Config.hideSection(11) is true, the humidity alarm limits and hold are zeroed and
        /// the flow jumps straight to the WiFi success screen. Otherwise, types matching the dual
        /// or dtp test get the channel-2 form and every other type gets wifisensorset2; both
        /// register "wifisensorset2".
        /// </summary>
        public void showwifisensorset2()
        {
            if (Config.hideSection(11))
            {
                globalclass.humidminalarm = 0;
                globalclass.humidmaxalarm = 0;
                globalclass.humidalarmhold = 0;
                showwifisuccess();
            }
            else
            {
                if (globalclass.sensortype.ToLower() == "el-wifi-dtc" || globalclass.sensortype.ToLower().Contains("el-wifi-dtp"))
                {
                    wifiset_tc2 = new wifisensorset_tc(this, 2);
                    wifiset_tc2.MdiParent = this;
                    wifiset_tc2.Width = this.ClientSize.Width - 4;
                    wifiset_tc2.Height = this.ClientSize.Height - 4;
                    globalclass.openforms.Add("wifisensorset2");
                    wifiset_tc2.Show();
                }
                else
                {
                    wifiset2 = new wifisensorset2(this);
                    wifiset2.MdiParent = this;
                    wifiset2.Width = this.ClientSize.Width - 4;
                    wifiset2.Height = this.ClientSize.Height - 4;
                    globalclass.openforms.Add("wifisensorset2");
                    wifiset2.Show();
                }
            }
        }
        /// <summary>
        /// Only one of the two forms normally exists; each close is guarded separately, so a null
        /// or disposed field is skipped.
        /// </summary>
        public void hidewifisensorset2()
        {
            try
            {
                wifiset_tc2.Close();
                wifiset_tc2.Dispose();
            }
            catch { }
            try
            {
                wifiset2.Close();
                wifiset2.Dispose();
            }
            catch
            { }
        }
        public void showwifisuccess()
        {
            wsuc = new wifisuccess(this);
            wsuc.MdiParent = this;
            wsuc.Width = this.ClientSize.Width - 4;
            wsuc.Height = this.ClientSize.Height - 4;
            globalclass.openforms.Add("wifisuccess");
            wsuc.Show();
        }
        public void hidewifisuccess()
        {
            wsuc.Close();
            wsuc.Dispose();
        }
        /// <summary>
        /// md is not added to openforms, so none of the cancel paths close it; only hidemodal does.
        /// </summary>
        public void showmodal()
        {
            md = new modal();
            md.MdiParent = this;
            md.Width = this.ClientSize.Width - 4;
            md.Height = this.ClientSize.Height - 4;
            md.Show();
        }
        public void hidemodal()
        {
            md.Close();
            md.Dispose();
        }
        /// <summary>
        /// userid is passed to the new form's constructor; the form registers as "cs" like the
        /// other flow screens.
        /// </summary>
        public void showcloudsuccess(int userid)
        {
            cs = new cloudSuccess(this, userid );
            cs.MdiParent = this;
            cs.Width = this.ClientSize.Width - 4;
            cs.Height = this.ClientSize.Height - 4;
            globalclass.openforms.Add("cs");
            cs.Show();
        }
        public void hidecloudsuccess()
        {
            cs.Close();
            cs.Dispose();
        }
        /// <summary>
        /// commport is cleared before the serial port form is created, and that form is handed to
        /// connect. The same sport instance is later passed to the networks, settings, cloud login
        /// and success screens, so it must stay open until the flow ends through hideserial.
        /// </summary>
        public void showconnect()
        {
            globalclass.commport = null;
            sport = new serialportform(this);
            sport.MdiParent = this;
            sport.Left = 0;
            sport.Top = 0;
            sport.Show();
            con = new connect(this, sport);
            con.MdiParent = this;
            con.Width = this.ClientSize.Width - 4;
            con.Height = this.ClientSize.Height - 4;
            globalclass.openforms.Add("con");
            con.Show();
        }
        /// <summary>
        /// Same serial port setup as showconnect, but the connect_cloud form is registered as
        /// "concloud" and is closed by hideconnectcloud.
        /// </summary>
        public void showconnectcloud()
        {
            globalclass.commport = null;
            sport = new serialportform(this);
            sport.MdiParent = this;
            sport.Left = 0;
            sport.Top = 0;
            sport.Show();
            concloud = new connect_cloud(this, sport);
            concloud.MdiParent = this;
            concloud.Width = this.ClientSize.Width - 4;
            concloud.Height = this.ClientSize.Height - 4;
            globalclass.openforms.Add("concloud");
            concloud.Show();
        }
        /// <summary>
        /// Opened from the sensor list: the list is closed first, and unlike showconnect, commport
        /// is left as it is.
        /// </summary>
        public void showexistconnect()
        {
            hideexisting();
            sport = new serialportform(this);
            sport.MdiParent = this;
            sport.Left = 0;
            sport.Top = 0;
            sport.Show();
            con = new connect(this, sport);
            con.MdiParent = this;
            con.Width = this.ClientSize.Width - 4;
            con.Height = this.ClientSize.Height - 4;
            globalclass.openforms.Add("con");
            con.Show();
        }
        /// <summary>
        /// The serial port form is released before the connect form that was built on it.
        /// </summary>
        public void hideconnect()
        {
            hideserial();
            con.Close();
            con.Dispose();
            
        }
        public void hideconnectcloud()
        {
            hideserial();
            concloud.Close();
            concloud.Dispose();
        }
        /// <summary>
        /// After Close and Dispose, sport is set to null. A second call throws on the null
        /// reference inside the try, which is caught, so calling it twice is harmless; this happens
        /// in the cancel paths, where hideconnect follows hideserial.
        /// </summary>
        public void hideserial()
        {
            try
            {
                sport.Close();
                sport.Dispose();
                sport = null;
            }
            catch { }
        }
        /// <summary>
        /// Needs the sport and con created by a connect screen. Those references are passed in as
        /// they stand, so calling this after hideserial passes a null port.
        /// </summary>
        public void shownetworks()
        {
            net = new networks(this, sport, con);
            net.MdiParent = this;
            net.Width = this.ClientSize.Width - 4;
            net.Height = this.ClientSize.Height - 4;
            globalclass.openforms.Add("net");
            net.Show();
        }
        public void hidenetworks()
        {
            net.Close();
            net.Dispose();
        }
        /// <summary>
        /// doingCloud picks the cloud settings screen ("clset"). Otherwise the alert type, compared
        /// in lowercase, gets alertsettings and all other types get settings; both of those
        /// register as "set", which is why hidesettings tries both.
        /// </summary>
        public void showsettings()
        {
            if (globalclass.doingCloud)
            {
                //CLOUD NEW SETUP BIT
                clset = new cloudsettings(this, sport);
                clset.MdiParent = this;
                clset.Width = this.ClientSize.Width - 4;
                clset.Height = this.ClientSize.Height - 4;
                globalclass.openforms.Add("clset");
                clset.Show();
            }
            else
            {
                if (globalclass.sensortype.ToLower() == "el-wifi-alert")
                {
                    aset = new alertsettings(this, sport);
                    aset.MdiParent = this;
                    aset.Width = this.ClientSize.Width - 4;
                    aset.Height = this.ClientSize.Height - 4;
                    globalclass.openforms.Add("set");
                    aset.Show();
                }
                else
                {
                    set = new settings(this, sport);
                    set.MdiParent = this;
                    set.Width = this.ClientSize.Width - 4;
                    set.Height = this.ClientSize.Height - 4;
                    globalclass.openforms.Add("set");
                    set.Show();
                }
            }
        }
        /// <summary>
        /// Receives the shared sport like the other setup screens and registers as "cllog".
        /// </summary>
        public void showcloudlogin()
        {
            cllog = new cloudlogin(this, sport);
            cllog.MdiParent = this;
            cllog.Width = this.ClientSize.Width - 4;
            cllog.Height = this.ClientSize.Height - 4;
            globalclass.openforms.Add("cllog");
            cllog.Show();
        }
        public void hidecloudsettings()
        {
            clset.Close();
            clset.Dispose();
        }
        public void hidecloudlogin()
        {
            cllog.Close();
            cllog.Dispose();
        }
        /// <summary>
        /// Tries both aset and set in separate guards, because the "set" key can stand for either
        /// form.
        /// </summary>
        public void hidesettings()
        {
            
            try
            {
                aset.Close();
                aset.Dispose();
            }
            catch { }
            try
            {
                set.Close();
                set.Dispose();
            }
            catch { }
        }
        
        /// <summary>
        /// Serial-flow counterpart of showwifisensorset. The alert type never enters the first
        /// branch and always gets alertset. All three forms register as "senset", so hidesensorset
        /// tries all three.
        /// </summary>
        public void showsensorset()
        {
            if(Config.hideSection(10) && globalclass.sensortype.ToLower() != "el-wifi-alert")
            {
                // Besides the temperature limits and holds, both alarm delays are zeroed here; the
                // WiFi flow does not zero them.
                globalclass.tempminalarm = 0;
                globalclass.tempmaxalarm = 0;
                globalclass.tempminalarm2 = 0;
                globalclass.tempmaxalarm2 = 0;
                globalclass.tempalarmhold = 0;
                globalclass.tempalarmhold2 = 0;
                globalclass.alarmdelay = 0;
                globalclass.alarmdelay2 = 0;
                // Same invariant-culture firmware test as the WiFi flow: for example "3.0" opens
                // sensorset, and anything below 3 resets audit to 0 and falls through to the type
                // checks.
                if (Convert.ToDouble(globalclass.sensorfv, System.Globalization.CultureInfo.InvariantCulture) >= 3d)
                {
                    senset = new sensorset(this);
                    senset.MdiParent = this;
                    senset.Width = this.ClientSize.Width - 4;
                    senset.Height = this.ClientSize.Height - 4;
                    globalclass.openforms.Add("senset");
                    senset.Show();
                }
                else
                {
                    globalclass.audit = 0;
                    // These type checks compare exact strings with no lowercasing, so a sensortype
                    // that differs only in case falls to showsensorset2.
                    if (globalclass.sensortype == "EL-WiFi-T" || globalclass.sensortype == "EL-WiFi-T+")
                    {
                        showsuccess();
                    }
                    else if (globalclass.sensortype == "EL-WiFi-TP" || globalclass.sensortype == "EL-WiFi-TP+")
                    {
                        senset = new sensorset(this);
                        senset.MdiParent = this;
                        senset.Width = this.ClientSize.Width - 4;
                        senset.Height = this.ClientSize.Height - 4;
                        globalclass.openforms.Add("senset");
                        senset.Show();
                    }
                    else if (globalclass.sensortype == "EL-WiFi-TC" ||
                        globalclass.sensortype == "EL-WiFi-DTC" || globalclass.sensortype == "EL-WiFi-DTP+")
                    {
                        sensettc = new sensorset_tc(this, 1);
                        sensettc.MdiParent = this;
                        sensettc.Width = this.ClientSize.Width - 4;
                        sensettc.Height = this.ClientSize.Height - 4;
                        globalclass.openforms.Add("senset");
                        sensettc.Show();
                    }
                    else
                    {
                        showsensorset2();
                    }
                }
            }
            else
            {
                // When Config.hideSection(10) is false or the type is alert, firmware is ignored:
                // alert gets alertset with the shared port, the three channel-1 types get
                // sensorset_tc, and the rest get sensorset.
                if (globalclass.sensortype.ToLower() == "el-wifi-alert")
                {
                    alset = new alertset(this, sport);
                    alset.MdiParent = this;
                    alset.Width = this.ClientSize.Width - 4;
                    alset.Height = this.ClientSize.Height - 4;
                    globalclass.openforms.Add("senset");
                    alset.Show();
                }
                else if (globalclass.sensortype == "EL-WiFi-TC" || globalclass.sensortype == "EL-WiFi-DTC" || 
                    globalclass.sensortype == "EL-WiFi-DTP+")
                {
                    sensettc = new sensorset_tc(this, 1);
                    sensettc.MdiParent = this;
                    sensettc.Width = this.ClientSize.Width - 4;
                    sensettc.Height = this.ClientSize.Height - 4;
                    globalclass.openforms.Add("senset");
                    sensettc.Show();
                }
                else
                {
                    senset = new sensorset(this);
                    senset.MdiParent = this;
                    senset.Width = this.ClientSize.Width - 4;
                    senset.Height = this.ClientSize.Height - 4;
                    globalclass.openforms.Add("senset");
                    senset.Show();
                }
            }
        }
        /// <summary>
        /// One key, "senset", covers three possible forms; each is closed in its own guard so any
        /// unused or disposed ones are skipped.
        /// </summary>
        public void hidesensorset()
        {
            try
            {
                alset.Close();
                alset.Dispose();
            }
            catch { }
            try
            {
                sensettc.Close();
                sensettc.Dispose();
            }
            catch { }
            try
            {
                senset.Close();
                senset.Dispose();
            }
            catch { }
        }
        /// <summary>
        /// When Config.hideSection(11) is true, the humidity limits and hold are zeroed and the
        /// flow jumps to showsuccess. Otherwise an exact-case match on the alert type gets
        /// alertset2, the two dual types get the channel-2 form, and every other type gets
        /// sensorset2, all registered as "senset2".
        /// </summary>
        public void showsensorset2()
        {
            if (Config.hideSection(11))
            {
                globalclass.humidminalarm = 0;
                globalclass.humidmaxalarm = 0;
                globalclass.humidalarmhold = 0;
                showsuccess();
            }
            else
            {
                if (globalclass.sensortype == "EL-WiFi-ALERT")
                {
                    alset2 = new alertset2(this);
                    alset2.MdiParent = this;
                    alset2.Width = this.ClientSize.Width - 4;
                    alset2.Height = this.ClientSize.Height - 4;
                    globalclass.openforms.Add("senset2");
                    alset2.Show();
                }
                else if (globalclass.sensortype == "EL-WiFi-DTC" || globalclass.sensortype == "EL-WiFi-DTP+")
                {
                    sensettc2 = new sensorset_tc(this, 2);
                    sensettc2.MdiParent = this;
                    sensettc2.Width = this.ClientSize.Width - 4;
                    sensettc2.Height = this.ClientSize.Height - 4;
                    globalclass.openforms.Add("senset2");
                    sensettc2.Show();
                }
                else
                {
                    senset2 = new sensorset2(this);
                    senset2.MdiParent = this;
                    senset2.Width = this.ClientSize.Width - 4;
                    senset2.Height = this.ClientSize.Height - 4;
                    globalclass.openforms.Add("senset2");
                    senset2.Show();
                }
            }
        }
        /// <summary>
        /// Closes whichever of the three "senset2" forms exist, each guarded separately.
        /// </summary>
        public void hidesensorset2()
        {
            try
            {
                alset2.Close();
                alset2.Dispose();
            }
            catch { }
            try
            {
                senset2.Close();
                senset2.Dispose();
            }
            catch
            { }
            try
            {
                sensettc2.Close();
                sensettc2.Dispose();
            }
            catch
            { }
        }
        /// <summary>
        /// The success screen still receives sport, so hideserial must not run before this in a
        /// normal flow.
        /// </summary>
        public void showsuccess()
        {
            suc = new success(this, sport);
            suc.MdiParent = this;
            suc.Width = this.ClientSize.Width - 4;
            suc.Height = this.ClientSize.Height - 4;
            globalclass.openforms.Add("suc");
            suc.Show();
        }
        public void hidesuccess()
        {
            suc.Close();
            suc.Dispose();
        }
        public void showfinal()
        {
            fin = new final(this);
            fin.MdiParent = this;
            fin.Width = this.ClientSize.Width - 4;
            fin.Height = this.ClientSize.Height - 4;
            globalclass.openforms.Add("fin");
            fin.Show();
        }
        
        public void hidefinal()
        {
            fin.Close();
            fin.Dispose();
        }
        public void showfinal2()
        {
            fin2 = new final2(this);
            fin2.MdiParent = this;
            fin2.Width = this.ClientSize.Width - 4;
            fin2.Height = this.ClientSize.Height - 4;
            globalclass.openforms.Add("fin2");
            fin2.Show();
        }
        public void hidefinal2()
        {
            fin2.Close();
            fin2.Dispose();
        }
        /// <summary>
        /// Always builds a new sensor list and registers "exist", so the cancel paths close it
        /// along with the setup screens. The methods that reopen it afterwards call this again.
        /// </summary>
        public void showexisting()
        {
            exist = new sensorlist(this);
            exist.MdiParent = this;
            exist.Width = this.ClientSize.Width - 4;
            exist.Height = this.ClientSize.Height - 4;
            globalclass.openforms.Add("exist");
            exist.Show();
        }
        public void hideexisting()
        {
            exist.Close();
            exist.Dispose();
        }
        /// <summary>
        /// Needs net from shownetworks, which is passed to the new form.
        /// </summary>
        public void shownetadvanced()
        {
            netadv = new networkadvanced(this, net);
            netadv.MdiParent = this;
            netadv.Width = this.ClientSize.Width - 4;
            netadv.Height = this.ClientSize.Height - 4;
            globalclass.openforms.Add("netadv");
            netadv.Show();
        }
        public void hidenetadvanced()
        {
            netadv.Close();
            netadv.Dispose();
        }
        /// <summary>
        /// Returns false only when forms are open and the user answers No; the default button is
        /// No. With nothing open there is no prompt: ff is released and the result is true.
        /// </summary>
        public bool cancelit()
        {
            if (globalclass.openforms.Count > 0)
            {
                if (MessageBox.Show("Are you sure you want to cancel the current configuration?", "Ok To Cancel", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // fftimeout is armed for the length of the teardown and turned off at the end.
                    // As a UI-thread timer, it can tick only if messages are pumped while the
                    // forms close.
                    fftimeout.Enabled = true;
                    hideserial();
                    // The loop runs from the last key to the first, so screens close in the
                    // reverse of the order they were opened. Keys with no branch, such as one for
                    // the start page, are ignored. The list itself is left alone until resetglobs
                    // clears it after the loop.
                    for (int i = globalclass.openforms.Count - 1; i >= 0; i--)
                    {
                        if (globalclass.openforms[i] == "con")
                        {
                            hideconnect();
                        }
                        else if (globalclass.openforms[i] == "concloud")
                        {
                            hideconnectcloud();
                        }
                        else if (globalclass.openforms[i] == "net")
                        {
                            hidenetworks();
                        }
                        else if (globalclass.openforms[i] == "set")
                        {
                            hidesettings();
                        }
                        else if (globalclass.openforms[i] == "senset")
                        {
                            hidesensorset();
                        }
                        else if (globalclass.openforms[i] == "senset2")
                        {
                            hidesensorset2();
                        }
                        else if (globalclass.openforms[i] == "suc")
                        {
                            hidesuccess();
                        }
                        else if (globalclass.openforms[i] == "fin")
                        {
                            hidefinal();
                        }
                        else if (globalclass.openforms[i] == "fin2")
                        {
                            hidefinal2();
                        }
                        else if (globalclass.openforms[i] == "exist")
                        {
                            hideexisting();
                        }
                        else if (globalclass.openforms[i] == "wifi")
                        {
                            hidewifisettings();
                        }
                        else if (globalclass.openforms[i] == "wifisensorset")
                        {
                            hidewifisensorset();
                        }
                        else if (globalclass.openforms[i] == "wifisensorset2")
                        {
                            hidewifisensorset2();
                        }
                        else if (globalclass.openforms[i] == "wifisuccess")
                        {
                            hidewifisuccess();
                        }
                        else if (globalclass.openforms[i] == "daterange")
                        {
                            hidedaterange();
                        }
                        else if (globalclass.openforms[i] == "clset")
                        {
                            hidecloudsettings();
                        }
                        else if (globalclass.openforms[i] == "cllog")
                        {
                            hidecloudlogin();
                        }
                        else if (globalclass.openforms[i] == "cs")
                        {
                            hidecloudsuccess();
                        }
                        else if (globalclass.openforms[i] == "waset")
                        {
                            hidewifialertsettings();
                        }
                        else if (globalclass.openforms[i] == "waset2")
                        {
                            hidewifialertsettings2();
                        }
                        else if (globalclass.openforms[i] == "netadv")
                        {
                            hidenetadvanced();
                        }
                    }
                    // resetglobs empties openforms, so a later cancel finds nothing to close.
                    // sp.updatelogin is then called on the start page.
                    resetglobs();
                    sp.updatelogin();
                    if (ff != null)
                    {
                        ff.Unfreeze(true);
                        ff = null;
                    }
                    fftimeout.Enabled = false;
                }
                else
                {
                    // Answering No leaves every form open but still releases ff.
                    if (ff != null)
                    {
                        ff.Unfreeze(true);
                        ff = null;
                    }
                    return false;
                }
            }
            if (ff != null)
            {
                ff.Unfreeze(true);
                ff = null;
            }
            return true;
        }
        /// <summary>
        /// Identical to cancelit except that after a confirmed cancel, or when nothing was open, it
        /// also opens a new sensor list. The No path returns false without showing it.
        /// </summary>
        public bool cancelit1()
        {
            if (globalclass.openforms.Count > 0)
            {
                if (MessageBox.Show("Are you sure you want to cancel the current configuration?", "Ok To Cancel", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    fftimeout.Enabled = true;
                    hideserial();
                    for (int i = globalclass.openforms.Count - 1; i >= 0; i--)
                    {
                        if (globalclass.openforms[i] == "con")
                        {
                            hideconnect();
                        }
                        else if (globalclass.openforms[i] == "concloud")
                        {
                            hideconnectcloud();
                        }
                        else if (globalclass.openforms[i] == "net")
                        {
                            hidenetworks();
                        }
                        else if (globalclass.openforms[i] == "set")
                        {
                            hidesettings();
                        }
                        else if (globalclass.openforms[i] == "senset")
                        {
                            hidesensorset();
                        }
                        else if (globalclass.openforms[i] == "senset2")
                        {
                            hidesensorset2();
                        }
                        else if (globalclass.openforms[i] == "suc")
                        {
                            hidesuccess();
                        }
                        else if (globalclass.openforms[i] == "fin")
                        {
                            hidefinal();
                        }
                        else if (globalclass.openforms[i] == "fin2")
                        {
                            hidefinal2();
                        }
                        else if (globalclass.openforms[i] == "exist")
                        {
                            hideexisting();
                        }
                        else if (globalclass.openforms[i] == "wifi")
                        {
                            hidewifisettings();
                        }
                        else if (globalclass.openforms[i] == "wifisensorset")
                        {
                            hidewifisensorset();
                        }
                        else if (globalclass.openforms[i] == "wifisensorset2")
                        {
                            hidewifisensorset2();
                        }
                        else if (globalclass.openforms[i] == "wifisuccess")
                        {
                            hidewifisuccess();
                        }
                        else if (globalclass.openforms[i] == "daterange")
                        {
                            hidedaterange();
                        }
                        else if (globalclass.openforms[i] == "clset")
                        {
                            hidecloudsettings();
                        }
                        else if (globalclass.openforms[i] == "cllog")
                        {
                            hidecloudlogin();
                        }
                        else if (globalclass.openforms[i] == "cs")
                        {
                            hidecloudsuccess();
                        }
                        else if (globalclass.openforms[i] == "waset")
                        {
                            hidewifialertsettings();
                        }
                        else if (globalclass.openforms[i] == "waset2")
                        {
                            hidewifialertsettings2();
                        }
                        else if (globalclass.openforms[i] == "netadv")
                        {
                            hidenetadvanced();
                        }
                    }
                    resetglobs();
                    sp.updatelogin();
                    if (ff != null)
                    {
                        ff.Unfreeze(true);
                        ff = null;
                    }
                    fftimeout.Enabled = false;
                }
                else
                {
                    if (ff != null)
                    {
                        ff.Unfreeze(true);
                        ff = null;
                    }
                    return false;
                }
            }
            if (ff != null)
            {
                ff.Unfreeze(true);
                ff = null;
            }
            showexisting();
            return true;
        }
        /// <summary>
        /// closeit always returns true, so the sensor list is always reopened and this method
        /// always returns true.
        /// </summary>
        public bool closewifi()
        {
            if(closeit())
            {
                showexisting();
            }
            return true;
        }
        /// <summary>
        /// Tears down the current flow without asking. With nothing open, the loop and resetglobs
        /// are skipped, but start page updating, clearing of macaddress and localclouduserid, ff
        /// release and the cursor reset still run.
        /// </summary>
        public bool closeit()
        {
            // Armed even when nothing is open, and turned off before the method returns.
            fftimeout.Enabled = true;
            if (globalclass.openforms.Count > 0)
            {
                    hideserial();
                    // Same reverse walk over openforms as cancelit, with the same key-to-hide
                    // mapping.
                    for (int i = globalclass.openforms.Count - 1; i >= 0; i--)
                    {
                        if (globalclass.openforms[i] == "con")
                        {
                            hideconnect();
                        }
                        else if (globalclass.openforms[i] == "concloud")
                        {
                            hideconnectcloud();
                        }
                        else if (globalclass.openforms[i] == "net")
                        {
                            hidenetworks();
                        }
                        else if (globalclass.openforms[i] == "set")
                        {
                            hidesettings();
                        }
                        else if (globalclass.openforms[i] == "senset")
                        {
                            hidesensorset();
                        }
                        else if (globalclass.openforms[i] == "senset2")
                        {
                            hidesensorset2();
                        }
                        else if (globalclass.openforms[i] == "suc")
                        {
                            hidesuccess();
                        }
                        else if (globalclass.openforms[i] == "fin")
                        {
                            hidefinal();
                        }
                        else if (globalclass.openforms[i] == "fin2")
                        {
                            hidefinal2();
                        }
                        else if (globalclass.openforms[i] == "exist")
                        {
                            hideexisting();
                        }
                        else if (globalclass.openforms[i] == "wifi")
                        {
                            hidewifisettings();
                        }
                        else if (globalclass.openforms[i] == "wifisensorset")
                        {
                            hidewifisensorset();
                        }
                        else if (globalclass.openforms[i] == "wifisensorset2")
                        {
                            hidewifisensorset2();
                        }
                        else if (globalclass.openforms[i] == "wifisuccess")
                        {
                            hidewifisuccess();
                        }
                        else if (globalclass.openforms[i] == "daterange")
                        {
                            hidedaterange();
                        }
                        else if (globalclass.openforms[i] == "clset")
                        {
                            hidecloudsettings();
                        }
                        else if (globalclass.openforms[i] == "cllog")
                        {
                            hidecloudlogin();
                        }
                        else if (globalclass.openforms[i] == "cs")
                        {
                            hidecloudsuccess();
                        }
                        else if (globalclass.openforms[i] == "waset")
                        {
                            hidewifialertsettings();
                        }
                        else if (globalclass.openforms[i] == "waset2")
                        {
                            hidewifialertsettings2();
                        }
                        else if (globalclass.openforms[i] == "netadv")
                        {
                            hidenetadvanced();
                        }
                    }
                    resetglobs();
            }
            sp.updatelogin();
            globalclass.macaddress = "";
            globalclass.localclouduserid = 0;
            if (ff != null)
            {
                ff.Unfreeze(true);
                ff = null;
            }
            fftimeout.Enabled = false;
            // Puts the cursor back to the default in case a screen left a wait cursor on the form.
            this.Cursor = Cursors.Default;
            return true;
        }
        /// <summary>
        /// After closeit, the updater executable in the startup folder is started. A launch failure
        /// shows a message pointing to the Start menu shortcut. Either way hidemess is set and
        /// closetimer closes the window 200 ms later, without the closing message.
        /// </summary>
        public void loadUpdate()
        {
            if (closeit())
            {
                try
                {
                    System.Diagnostics.Process.Start(System.Windows.Forms.Application.StartupPath + "\\FieldUpdate.exe");
                }
                catch { MessageBox.Show("Error launching update program, please use the shortcut within your start menu to load the updater", "Error Loading Updater", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); }
                hidemess = true;
                closetimer.Enabled = true;
            }
        }
        /// <summary>
        /// Called at startup and after every teardown: clears the open-form keys, the selected
        /// port, the network adaptor and the local cloud user id.
        /// </summary>
        public void resetglobs()
        {
            globalclass.openforms.Clear();
            globalclass.commport = null;
            globalclass.networkadaptor = "";
            globalclass.localclouduserid = 0;
        }

        /// <summary>
        /// The timer disables itself first, so the program is closed once per arming. Closing the
        /// main window closes the listeners first, while the data file is still open, and ends
        /// the program (Mono's Application.Exit loses its quit to the listeners' DoEvents).
        /// </summary>
        private void closetimer_Tick(object sender, EventArgs e)
        {
            closetimer.Enabled = false;
            Close();
        }

        /// <summary>
        /// While the date range form is open, the first close request only closes that form and is
        /// cancelled; the next request goes ahead. Otherwise the message matching showCloud is
        /// shown unless hidemess is set, sensorview is reset to "normal", and d.saveconfig and
        /// d.closedata run.
        /// </summary>
        private void outerwin_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (globalclass.inDates)
            {
                hidedaterange();
                e.Cancel = true;
            }
            else
            {
                if (!hidemess)
                {
                    if (showCloud)
                    {
                        MessageBox.Show("If you have devices setup on this PC, closing the software will put them into sleep mode. They will wake up again when the software is re-opened. No readings will be lost. Devices setup on the Cloud are not affected by closing the software.", "Closing Software", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("Closing the software will put sensors into sleep mode. They will awake again when the software is re-opened, no readings will be lost.", "Closing Software", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                globalclass.sensorview = "normal";
                d.saveconfig();
                d.closedata();
            }
        }

        /// <summary>
        /// Fires 2000 ms after arming. It unfreezes ff when present but leaves the field set, then
        /// turns itself off so it fires once per arming.
        /// </summary>
        private void fftimeout_Tick(object sender, EventArgs e)
        {
            if (ff != null)
            {
                ff.Unfreeze(true);
            }
            fftimeout.Enabled = false;
        }

        /// <summary>
        /// Only the start page follows the window's size; other children keep the size they were
        /// given when shown. bwidth and tbar are recomputed the same way as at load.
        /// </summary>
        private void outerwin_SizeChanged(object sender, EventArgs e)
        {
            if (sp != null)
            {
                sp.Width = this.ClientSize.Width - 4;
                sp.Height = this.ClientSize.Height - 4;
            }
            globalclass.bwidth = (this.Width - this.ClientSize.Width) / 2;
            globalclass.tbar = this.Height - this.ClientSize.Height - globalclass.bwidth;
        }
    }
}
