/*
 * Shows the stored sensors in one of three layouts and keeps their on-screen values in step with
 * the database. The constructor skins the form from Config: images, colour, the configured sensor
 * name, and hiding of selection or alarm controls for sections Config reports as hidden. On load
 * the layout comes from globalclass.sensorview and populatesensors(0) is called. Only when that
 * returns true is the scrollbar sized to innerPanel and readtimer started, while batterytimer
 * starts either way. updatesensors re-queries the sensors table into ds, overlays names and units
 * from sensorsup, and writes each row into child controls found by names built from the row's
 * sensorno, such as sensor_3 holding sensorname_3, so those controls must exist before it runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Data;
using System.Data.OleDb;
using System.Net.NetworkInformation;
using System.Media;
using System.Globalization;
using System.Collections;
using System.Threading;
using System.Management;
using System.ComponentModel;

namespace WiFi_TH {
    public partial class sensorlist : System.Windows.Forms.Form
    {
        /// <summary>
        /// Owning window, kept from the constructor argument.
        /// </summary>
        private outerwin m_parent;
        private Random rnd = new Random();

        /// <summary>
        /// Random.Next treats max as exclusive, so GetRandomInt(1, 5) returns 1 to 4, and min equal
        /// to max returns min.
        /// </summary>
        protected int GetRandomInt(int min, int max)
        {
            return rnd.Next(min, max);
        }

        private bool ctrldown;
        private bool shownr;
        public static string hostip;

        /// <summary>
        /// Holds the most recent sensors query; Tables[0] is the table both the load step and
        /// updatesensors read by row and column position.
        /// </summary>
        private System.Data.DataSet ds = new System.Data.DataSet();
        private int MsgNumber;
        private int rowno;
        private int norows;
        /// <summary>
        /// Set while the list is being rebuilt or left for the graph.
        /// </summary>
        private bool stopped;

        /// <summary>
        /// Taken once from Config when the form is built, so a later colour change in Config does
        /// not reach this field.
        /// </summary>
        private Color gr = Config.getColour();
        private Color or = Color.Orange;
        private Color rd = Color.Red;

        /// <summary>
        /// The sound file is looked up in the start-up folder, where the build places it. It is
        /// loaded on the first Play.
        /// </summary>
        private SoundPlayer simpleSound = new SoundPlayer(Application.StartupPath + @"\ring.wav");

        private int maxso;

        private bool archiveDelData;
        private string archiveDelPath = "";

        private ArrayList cons = new ArrayList();

        public static int[] selectsensor;

        private System.ComponentModel.IContainer components;
        private CustomControls.CustomScrollbar customScrollbar1;
        private System.Windows.Forms.Panel Outerpanel;
        private System.Windows.Forms.Panel innerPanel;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox closeon;
        private System.Windows.Forms.PictureBox closeoff;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBox1;
        public System.Windows.Forms.Timer readtimer;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox selall;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox all;
        private System.Windows.Forms.PictureBox normalviewon;
        private System.Windows.Forms.PictureBox gridviewon;
        private System.Windows.Forms.PictureBox listviewon;
        private System.Windows.Forms.PictureBox listviewoff;
        private System.Windows.Forms.PictureBox gridviewoff;
        private System.Windows.Forms.PictureBox normalviewoff;
        private System.Windows.Forms.Panel normalheadings;
        private System.Windows.Forms.Panel buttonpanel;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Timer nextreadtimer;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem moveUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveDownToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveTopToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveBottomToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sortByNameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sortByMACAddressToolStripMenuItem;
        private System.Windows.Forms.Panel listhead;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ToolStripMenuItem deleteReadingsaToolStripMenuItem;
        private System.Windows.Forms.Timer batterytimer;
        private System.Windows.Forms.TextBox batch;
        private System.Windows.Forms.TextBox batfl;
        private System.Windows.Forms.ToolStripMenuItem resetAlarmToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteSensorToolStripMenuItem;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox mute;
        private System.Windows.Forms.PictureBox muteicon;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label mutelabel;
        private System.Windows.Forms.ToolStripMenuItem moreInfoToolStripMenuItem;
        private System.Windows.Forms.Timer delreadtimer;
        private System.Windows.Forms.Timer delsensortimer;
        private System.Windows.Forms.Timer resetTimer;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
        

        /// <summary>
        /// The form needs its owning outerwin. All skinning is done here, before Load, so the
        /// images and texts are in place when the view controls are shown.
        /// </summary>
        public sensorlist(outerwin outr)
        {
            this.InitializeComponent();
            // With UserPaint, AllPaintingInWmPaint and OptimizedDoubleBuffer together, WinForms
            // paints the form through an off-screen buffer, which reduces flicker over the
            // stretched background.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.m_parent = outr;

            // The resource bitmap is wrapped in a new Bitmap, so the form owns its own image
            // object.
            this.BackgroundImage = new Bitmap(Properties.Resources.backgroundbig);
            this.BackgroundImageLayout = ImageLayout.Stretch;

            label3.ForeColor = Config.getColour();
            label1.ForeColor = Config.getColour();

            customScrollbar1.DownArrowImage = Config.getImg("scdownarrow");
            customScrollbar1.UpArrowImage = Config.getImg("scuparrow");
            customScrollbar1.ThumbBottomImage = Config.getImg("scThumbBottom");
            customScrollbar1.ThumbTopImage = Config.getImg("scThumbTop");
            customScrollbar1.ThumbBottomSpanImage = Config.getImg("scThumbSpanBottom");
            customScrollbar1.ThumbTopSpanImage = Config.getImg("scThumbSpanTop");
            customScrollbar1.ThumbMiddleImage = Config.getImg("scThumbMiddle");

            gridviewoff.Image = Config.getImg("gridview");
            gridviewon.Image = Config.getImg("gridviewon");
            normalviewoff.Image = Config.getImg("normalview");
            normalviewon.Image = Config.getImg("normalviewon");
            listviewoff.Image = Config.getImg("listview");
            listviewon.Image = Config.getImg("listviewon");
            pictureBox4.Image = Config.getImg("graph");
            pictureBox1.Image = Config.getImg("properties");
            muteicon.Image = Config.getImg("muteoff");
            

            label3.Text = "Existing " + Config.sensorname + "s";
            label4.Text = Config.sensortitlename;

            label1.Text = "Right click " + Config.sensorname + " for other options";

            label2.Text = "Change " + Config.sensortitlename + " Settings";

            // String.Replace is case-sensitive, so only the exact word "Sensor" in the designer
            // text is swapped for the configured title, and text without it is left unchanged.
            deleteSensorToolStripMenuItem.Text = deleteSensorToolStripMenuItem.Text.Replace("Sensor", Config.sensortitlename);
            moreInfoToolStripMenuItem.Text = moreInfoToolStripMenuItem.Text.Replace("Sensor", Config.sensortitlename);

            pictureBox2.Image = Config.getImg("editsensor");

            // Section 8 hidden removes the select-all picture and its label.
            if (Config.hideSection(8))
            {
                selall.Visible = false;
                label11.Visible = false;
            }

            // The settings and reset-alarm controls go only when both sections 10 and 11 are
            // hidden; hiding just one leaves them visible.
            if (Config.hideSection(10) && Config.hideSection(11))
            {
                label7.Visible = false;
                resetAlarmToolStripMenuItem.Visible = false;
                label2.Visible = false;
                pictureBox2.Visible = false;
            }
        }

        /// <summary>
        /// Runs once when the form is first shown. The view branches only toggle which header
        /// panels and view buttons are visible; a sensorview value other than "normal", "grid" or
        /// "list" changes none of them.
        /// </summary>
        private void sensorlist_Load(object sender, System.EventArgs e)
        {
            toolTip1.SetToolTip(pictureBox2, "Adjust " + Config.sensorname + " Settings");
            toolTip1.SetToolTip(pictureBox4, "View Graph");
            toolTip1.SetToolTip(muteicon, "Mute Alarm");

            if (globalclass.sensorview == "normal")
            {
                normalviewoff.Visible = false;
                listhead.Visible = false;
                listhead.Visible = true;
                label9.Visible = true;
                label14.Visible = false;
                label13.Visible = false;
            }
            else if (globalclass.sensorview == "grid")
            {
                gridviewoff.Visible = false;
                normalheadings.Visible = false;
                listhead.Visible = false;
            }
            else if (globalclass.sensorview == "list")
            {
                listviewoff.Visible = false;
                listhead.Visible = true;
                label9.Visible = false;
                label14.Visible = true;
                label13.Visible = true;
            }
            // populatesensors(0) decides whether there is anything to scroll; on false the
            // scrollbar is hidden and readtimer is never enabled here, so no periodic read starts
            // from this form.
            if (populatesensors(0) == true)
            {
                Point curPos = innerPanel.AutoScrollPosition;
                Point newPos = new Point(curPos.X, innerPanel.AutoScrollPosition.Y);

                this.customScrollbar1.Minimum = 0;
                // The scrollbar range is the full height of innerPanel's scrollable content, so
                // one unit of Value is one pixel of panel scroll.
                this.customScrollbar1.Maximum = this.innerPanel.DisplayRectangle.Height;
                // Integer division first: a 2000-pixel content height, a 400-pixel scrollbar and a
                // 400-pixel panel give 2000 / 400 + 400 = 405 for LargeChange.
                this.customScrollbar1.LargeChange = (this.customScrollbar1.Maximum / customScrollbar1.Height) + innerPanel.Height;
                this.customScrollbar1.SmallChange = 15;

                // AutoScrollPosition.Y is zero or negative once the panel has scrolled, so its
                // absolute value is the scrollbar position.
                this.customScrollbar1.Value = Math.Abs(this.innerPanel.AutoScrollPosition.Y);

                gotdata = false;
                
                // Needs ds to hold at least one table once populatesensors returns true; an empty
                // DataSet throws here.
                norows = ds.Tables[0].Rows.Count;

                // Started last, after ds and the scrollbar are ready.
                readtimer.Enabled = true;
            }
            else
            {
                customScrollbar1.Visible = false;
            }
            // Enabled whether or not any sensors were listed.
            batterytimer.Enabled = true;

            // Section 10 hidden removes the mute control and reset-alarm menu item, on top of
            // anything the constructor already hid.
            if (Config.hideSection(10))
            {
                mutelabel.Visible = false;
                muteicon.Visible = false;
                resetAlarmToolStripMenuItem.Visible = false;
            }
        }

        

        /// <summary>
        /// Refreshes every sensor panel from the database in one pass. Any exception between the
        /// first query and the end of the row loop lands in the empty outer catch and stops the
        /// pass, so rows after the failing one keep their old text. The alarm sound is decided only
        /// after that catch.
        /// </summary>
        private void updatesensors()
        {
            // Clear removes rows but keeps the table and its schema, so the Fill below refills the
            // same Tables[0] rather than adding a second table.
            if (ds.Tables.Count > 0)
            {
                ds.Clear();
                ds.Dispose();
            }

            string stemp = "";
            string sremain = "";
            string shumid = "";
            bool ring = false;

            try
            {
                // Later code reads this result by position as well as by name: 0 is sensorid, 2 is
                // sensorname, 4 is sensorno and 8 is tempunit, so reordering the SELECT list
                // changes what those index reads get.
                OleDbDataAdapter sensorda = new OleDbDataAdapter("SELECT sensors.sensorid, sensors.macaddress, sensors.sensorname, sensors.ipaddress, sensors.sensorno, sensors.so, sensors.sampleperiod, sensors.dateadded, sensors.tempunit, sensors.tempmaxalarm, sensors.tempminalarm, sensors.humidmaxalarm, sensors.humidminalarm, sensors.rssi, sensors.battery, sensors.alarmon, sensors.alarmon as padit, sensors.nosamples, sensors.updated, sensors.insync, sensors.sensortype, sensors.noprobe, sensors.temperature, sensors.humidity, sensors.maxreaddate, sensors.maxrecdate, sensors.maxsamplestart, sensors.errorcode, sensors.resetalarm, sensors.firmwareversion from sensors order by so", globalclass.dbconn);
                sensorda.Fill(ds);
                sensorda.Dispose();

                System.Data.DataSet dsup = new System.Data.DataSet();
                // sensorsup supplies per-sensor overrides of name and unit, applied to the
                // in-memory rows only; nothing here writes them back to the sensors table.
                OleDbDataAdapter up = new OleDbDataAdapter("SELECT sensorsup.sensorid, sensorsup.sensorname, sensorsup.tempunit from sensorsup" + "", globalclass.dbconn);
                up.Fill(dsup);
                up.Dispose();
                // For each sensor row the sensorsup rows are scanned in order until the ids match,
                // which costs sensors times overrides comparisons per pass.
                foreach (DataRow dsr in ds.Tables[0].Rows)
                {                     
                    foreach (DataRow sup in dsup.Tables[0].Rows)
                    {
                        // Both ids go through Convert.ToInt32, so a DBNull id throws and the outer
                        // catch ends the pass.
                        if (Convert.ToInt32(sup[0]) == Convert.ToInt32(dsr[0]))
                        {
                            dsr.BeginEdit();
                            dsr[2] = sup[1];
                            // The unit override is applied only from firmware 3 up. Parsing uses
                            // the invariant culture, so a stored "3.1" counts as 3.1 whatever the
                            // machine's locale; older firmware keeps the unit from the sensors
                            // table while the name is still replaced.
                            if (Convert.ToDouble(dsr["firmwareversion"], System.Globalization.CultureInfo.InvariantCulture) >= 3)
                            {                               
                                dsr[8] = sup[2];
                            }
                            dsr.EndEdit();
                            // The first matching override wins, and any later sensorsup row with
                            // the same id is ignored.
                            break;
                        }
                    }

                    // Every control lookup in this loop keys on sensorno (column 4). The string
                    // indexer of Control.Controls returns null for an unknown name, so a sensor
                    // row with no matching panel throws on the next access and ends the pass.
                    CheckBox insync = (CheckBox)innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["insync_" + dsr[4]];
                    if (Convert.ToBoolean(dsr["insync"]) == true)
                    {
                        bool insyn = true;
                        try
                        {
                            // A DBNull or non-date maxrecdate throws on this cast; the empty catch
                            // below then leaves insyn true, so the box stays ticked.
                            System.DateTime dt = (System.DateTime)dsr["maxrecdate"];
                            TimeSpan ts = System.DateTime.Now.Subtract(dt);
                            // A row counts as in sync only if its latest record is at most 30
                            // seconds old. A record 45 seconds old unticks the box and writes
                            // insync = 0, so the next pass takes the else branch.
                            if (ts.TotalSeconds > 30)
                            {
                                insyn = false;
                                OleDbCommand sensors = new OleDbCommand("UPDATE sensors set insync = 0 where sensorid = ?", globalclass.dbconn);
                                // OleDb binds parameters by position to the ? markers, so the
                                // "@sensorid" name is not used for matching; only the order of
                                // AddWithValue calls matters.
                                sensors.Parameters.AddWithValue("@sensorid", dsr[0]);
                                sensors.ExecuteNonQuery();
                                sensors.Dispose();
                            }
                        }
                        catch
                        {

                        }
                        insync.Checked = insyn;
                    }
                    else
                    {
                        insync.Checked = false;
                    }

                    // The resetalarm and tempunit values are copied into named child controls,
                    // which keeps them with the panel for code that reads those controls.
                    innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["resetalarm_" + dsr[4].ToString()].Text = dsr["resetalarm"].ToString();
                    innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["sensorprev_" + dsr[4].ToString()].Controls["tempunit_" + dsr[4].ToString()].Text = dsr[8].ToString();

                    // In the grid layout only the name and alarm state are written; the signal and
                    // battery labels are filled only in the other two layouts.
                    if (globalclass.sensorview != "grid")
                    {
                        innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["sensorname_" + dsr[4].ToString()].Text = dsr["sensorname"].ToString();
                        // RSSI and battery are written as stored, with a percent sign appended and
                        // no range check.
                        innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["signal_" + dsr[4].ToString()].Text = dsr["rssi"].ToString() + "%";
                        innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["battery_" + dsr[4].ToString()].Text = dsr["battery"].ToString() + "%";

                        // The (bool) cast throws on a null alarmon and ends the pass. While an
                        // alarm is on and not muted, the row asks for the sound, which starts once
                        // a pass at the end, however many rows are in alarm. ring.wav must be beside
                        // the exe: Mono loads it on another thread, where the catch there does not
                        // reach. alarmalready is only set to "1" here and never cleared.
                        if ((bool)dsr["alarmon"] == true)
                        {
                            if (innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["alarmalready_" + dsr[4].ToString()].Text != "1")
                            {
                                innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["alarmalready_" + dsr[4].ToString()].Text = "1";
                            }

                            if (mute.Checked == false)
                            {
                                ring = true;
                            }

                            innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["alarm_" + dsr[4].ToString()].Text = "On";
                        }
                        else if (dsr["tempmaxalarm"].ToString() == "1" || dsr["tempminalarm"].ToString() == "1" || dsr["humidmaxalarm"].ToString() == "1" || dsr["humidminalarm"].ToString() == "1")
                        {
                            // A sensor not in alarm shows "Enabled" if any of its four limit flags
                            // reads as the text "1", and "Disabled" otherwise.
                            innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["alarm_" + dsr[4].ToString()].Text = "Enabled";
                        }
                        else
                        {
                            innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["alarm_" + dsr[4].ToString()].Text = "Disabled";
                        }
                    }
                    else
                    {
                        // The grid branch repeats the alarm logic above for the smaller tile,
                        // including requesting the sound while unmuted.
                        innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["sensorname_" + dsr[4].ToString()].Text = dsr["sensorname"].ToString();
                        if ((bool)dsr["alarmon"] == true)
                        {
                            if (innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["alarmalready_" + dsr[4].ToString()].Text != "1")
                            {
                                innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["alarmalready_" + dsr[4].ToString()].Text = "1";
                            }

                            if (mute.Checked == false)
                            {
                                ring = true;
                            }
                            innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["alarm_" + dsr[4].ToString()].Text = "On";
                        }
                            else if (dsr["tempmaxalarm"].ToString() == "1" || dsr["tempminalarm"].ToString() == "1" || dsr["humidmaxalarm"].ToString() == "1" || dsr["humidminalarm"].ToString() == "1")
                        {
                            innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["alarm_" + dsr[4].ToString()].Text = "Enabled";
                        }
                        else
                        {
                            innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["alarm_" + dsr[4].ToString()].Text = "Disabled";
                        }
                    }

                    // The raw error code is copied as text; the numeric check further down decides
                    // whether readings are replaced with "----".
                    innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["errorcode_" + dsr[4].ToString()].Text = dsr["errorcode"].ToString();

                    stemp = "";
                    sremain = "";
                    shumid = "";
                    // -100 is the starting value for both readings, so a sensor with a temperature
                    // but a DBNull humidity keeps humid at -100, and later formatting uses that
                    // value.
                    System.DateTime daterec = new DateTime();
                    float temp = -100;
                    float humid = -100;
                     // A DBNull temperature skips all formatting, leaving stemp, sremain and
                     // shumid empty, which then blanks the reading labels for this sensor.
                     if (dsr["temperature"] != System.DBNull.Value)
                    {
                        bool readok = true;
                        try
                        {
                            // The (float) casts unbox, so they succeed only if the column values
                            // are stored as Single; any other stored type throws, readok goes
                            // false and the row's readings stay empty.
                            daterec = (System.DateTime)dsr["maxrecdate"];
                            temp = (float)dsr["temperature"];
                            if (dsr["humidity"] != System.DBNull.Value)
                            {
                                humid = (float)dsr["humidity"];
                            }
                        }
                        catch
                        {
                            readok = false;
                        }

                        if (readok)
                        {
                            DataSet dsreading = new DataSet();
                            // The last-read time is written in the current culture's date format
                            // before the readings are formatted.
                            innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["lastread_" + dsr[4]].Text = daterec.ToString();

                            try
                            {
                                // The column 26 text picks the formatting rule. These two model
                                // families report a second temperature in the humidity column, so
                                // both values go through the same unit handling.
                                if (dsr[26].ToString().ToLower() == "el-wifi-dtc" || dsr[26].ToString().ToLower().Contains("dtp"))
                                {
                                    // Only values above -30000 are real readings. Exactly -32750
                                    // shows "P ERR"; any other value at or below -30000 leaves the
                                    // string empty.
                                    if (temp > -30000)
                                    {
                                        if (Convert.ToInt32(dsr[8]) == 1)
                                        {
                                            stemp = temp.ToString();
                                            sremain = "";
                                        }
                                        else
                                        {
                                            double dtemp = 0;
                                            dtemp = ctof(Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture));
                                            stemp = dtemp.ToString();
                                            sremain = "";
                                        }
                                    }
                                    else if (temp == -32750d)
                                    {
                                        stemp = "P ERR";
                                    }

                                    // The second value follows the same rule as the first but is
                                    // converted with the two-argument ctof, passing 1.
                                    if (humid > -30000)
                                    {
                                        if (Convert.ToInt32(dsr[8]) == 1)
                                        {
                                            shumid = humid.ToString();
                                        }
                                        else
                                        {
                                            double dtemp = 0;
                                            dtemp = ctof(Convert.ToDouble(humid, System.Globalization.CultureInfo.InvariantCulture),1);
                                            shumid = dtemp.ToString();
                                        }
                                    }
                                    else if (humid == -32750d)
                                    {
                                        shumid = "P ERR";
                                    }
                                }
                                else
                                {
                                    // For other models the reading is split at the decimal point
                                    // into a whole part (stemp) and a fraction (sremain), which
                                    // the display code puts in separate labels.
                                    if (temp > -30000)
                                    {
                                        // Commas are turned into dots first, so the split works on
                                        // machines whose decimal separator is a comma: 23,45
                                        // becomes "23" and "45".
                                        String dd = temp.ToString().Replace(",", ".");
                                        if (dd.Contains("."))
                                        {
                                            if (Convert.ToInt32(dsr[8]) == 1)
                                            {
                                                // In the stored unit the float's own digits are
                                                // split: 23.45 gives stemp "23" and sremain "45".
                                                stemp = temp.ToString().Replace(",", ".").Substring(0, temp.ToString().Replace(",", ".").IndexOf('.'));
                                                sremain = temp.ToString().Replace(",", ".").Substring(temp.ToString().Replace(",", ".").IndexOf('.') + 1);
                                            }
                                            else
                                            {
                                                double f;

                                                // Otherwise the value is converted with ctof and the
                                                // result is split the same way; a converted value
                                                // with no fraction gets an empty sremain.
                                                f = ctof(Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture));

                                                if (f.ToString().Replace(",", ".").Contains("."))
                                                {
                                                    stemp = f.ToString().Replace(",", ".").Substring(0, f.ToString().Replace(",", ".").IndexOf('.'));
                                                    sremain = f.ToString().Replace(",", ".").Substring(f.ToString().Replace(",", ".").IndexOf('.') + 1);
                                                }
                                                else
                                                {
                                                    stemp = f.ToString();
                                                    sremain = "";
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A whole-number reading has no fraction. In the
                                            // stored unit it is shown as is; otherwise ctof is
                                            // called with the extra argument 2 when the column 26
                                            // text contains "+".
                                            if (Convert.ToInt32(dsr[8]) == 1)
                                            {
                                                stemp = temp.ToString();
                                                sremain = "";
                                            }
                                            else
                                            {
                                                double tempr = 0;
                                                if (dsr[26].ToString().Contains("+"))
                                                {
                                                    tempr = ctof(Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture),2);
                                                }
                                                else
                                                {
                                                    tempr = ctof(Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture));
                                                }

                                                if (tempr.ToString().Replace(",", ".").Contains("."))
                                                {
                                                    stemp = tempr.ToString().Replace(",", ".").Substring(0, tempr.ToString().Replace(",", ".").IndexOf('.'));
                                                    sremain = tempr.ToString().Replace(",", ".").Substring(tempr.ToString().Replace(",", ".").IndexOf('.') + 1);
                                                }
                                                else
                                                {
                                                    stemp = tempr.ToString();
                                                    sremain = "";
                                                }
                                            }
                                        }
                                        // The "el-wifi-th+" model in list view keeps humidity with
                                        // at least one decimal, so 55 becomes "55.0".
                                        if (dsr[26].ToString().ToLower() == "el-wifi-th+" && globalclass.sensorview == "list")
                                        {
                                            shumid = humid.ToString();
                                            if (!shumid.Contains("."))
                                                shumid = shumid + ".0";
                                        }
                                        else
                                        {
                                            // Convert.ToInt32 on a float rounds to the nearest
                                            // integer and sends ties to the even one, so 45.5
                                            // gives 46 and 44.5 gives 44.
                                            int shum = Convert.ToInt32(humid);
                                            shumid = shum.ToString();
                                        }
                                    }
                                }
                            }
                            catch
                            {
                                // Any failure while formatting blanks all three strings, so the
                                // sensor shows empty readings instead of partial ones.
                                stemp = "";
                                sremain = "";
                                shumid = "";
                            }
                        }
                    }

                    if (sremain != "")
                    {
                        // sremain is taken in tenths. 0 to 2 drop the fraction, 3 to 7 become .5,
                        // and 8 or more round the whole part away from zero. So 23.2 shows 23, 23.6
                        // shows 23.5 and 23.8 shows 24.
                        if (dsr[26].ToString().ToLower() == "el-wifi-th")
                        {
                            int tenths = fractiondigits(sremain, 1);
                            if (tenths >= 3 && tenths <= 7)
                            {
                                sremain = "5";
                            }
                            else if (tenths >= 8)
                            {
                                sremain = "";
                                stemp = (Convert.ToInt16(stemp) + (stemp.StartsWith("-") ? -1 : 1)).ToString();
                            }
                            else
                            {
                                sremain = "";
                            }
                        }
                        else if (dsr[26].ToString().ToLower() == "el-wifi-th+" && globalclass.sensorview != "list")
                        {
                            // The same rounding as above, but on two fraction digits for the
                            // "el-wifi-th+" outside list view. If fractiondigits returns 45 the
                            // fraction becomes .5; 71 or more moves the whole part one step away
                            // from zero, and below 30 drops the fraction.
                            int hundredths = fractiondigits(sremain, 2);
                            if (hundredths >= 30 && hundredths <= 70)
                            {
                                sremain = "5";
                            }
                            else if (hundredths >= 71)
                            {
                                sremain = "";
                                // Convert.ToInt16 limits the whole part to the short range;
                                // anything outside throws and the outer catch ends the pass.
                                stemp = (Convert.ToInt16(stemp) + (stemp.StartsWith("-") ? -1 : 1)).ToString();
                            }
                            else
                            {
                                sremain = "";
                            }
                        }
                        else if ((dsr[26].ToString().Contains("+")) && dsr[26].ToString().ToLower() != "el-wifi-th+")
                        {
                            // Other "+" models get the fraction padded to two digits, so "5"
                            // becomes "50".
                            if (sremain.Length < 1)
                                sremain = "00";
                            else if (sremain.Length < 2)
                                sremain = sremain + "0";
                        }
                        else if (dsr[26].ToString().ToLower() == "el-wifi-tc")
                        {
                            if (sremain.Length < 1)
                                sremain = "0";
                        }
                    }

                    // The alert model shows no readings at all, whatever was formatted above.
                    if (dsr[26].ToString().ToLower() == "el-wifi-alert")
                    {
                        stemp = "";
                        sremain = "";
                        shumid = "";
                    }

                    // In list view the whole reading goes into one label with a unit suffix; the
                    // other layouts use separate labels for the whole part and the fraction.
                    if (globalclass.sensorview == "list")
                    {
                        if (stemp != "")
                        {
                            Label ploop = (Label)innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["sensorprev_" + dsr[4].ToString()].Controls["sensortemp_" + dsr[4].ToString()];
                            if (sremain != "")
                            {
                                ploop.Text = stemp + "." + sremain;
                            }
                            else
                            {
                                ploop.Text = stemp;
                            }
                            // The unit suffix is skipped for text containing "P", so "P ERR" is
                            // shown bare; the unit follows tempunit, 1 for °C and anything else
                            // for °F.
                            if (ploop.Text != null && ploop.Text != "" && !ploop.Text.Contains("P"))
                            {
                                if (Convert.ToInt32(dsr[8]) == 1)
                                {
                                    ploop.Text = ploop.Text + "°C";
                                }
                                else
                                {
                                    ploop.Text = ploop.Text + "°F";
                                }
                            }
                        }
                        if (shumid != "")
                        {
                            // For the two-temperature models the second label carries a
                            // temperature unit, or "P ERR" alone; every other model gets "%RH".
                            if (dsr[26].ToString().ToLower() == "el-wifi-dtc" || dsr[26].ToString().ToLower().Contains("dtp"))
                            {
                                if (shumid.Contains("P"))
                                {
                                    innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["sensorprev_" + dsr[4].ToString()].Controls["sensorhumid_" + dsr[4].ToString()].Text = shumid;
                                }
                                else if (Convert.ToInt32(dsr[8]) == 1)
                                {
                                    innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["sensorprev_" + dsr[4].ToString()].Controls["sensorhumid_" + dsr[4].ToString()].Text = shumid + " °C";
                                }
                                else
                                {
                                    innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["sensorprev_" + dsr[4].ToString()].Controls["sensorhumid_" + dsr[4].ToString()].Text = shumid + " °F";
                                }
                            }
                            else
                            {
                                innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["sensorprev_" + dsr[4].ToString()].Controls["sensorhumid_" + dsr[4].ToString()].Text = shumid + " %RH";
                            }
                        }
                        else
                            innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["sensorprev_" + dsr[4].ToString()].Controls["sensorhumid_" + dsr[4].ToString()].Text = shumid;

                    }
                    else if (dsr[26].ToString().ToLower() == "el-wifi-tp" || dsr[26].ToString().ToLower() == "el-wifi-t" || dsr[26].ToString().ToLower() == "el-wifi-tp+" || dsr[26].ToString().ToLower() == "el-wifi-t+" || dsr[26].ToString().ToLower() == "el-wifi-tc")
                    {                  
                        // The "el-wifi-t", "-tp", "-tc" and their "+" forms show temperature only.
                        // A non-zero error code shows "----"; a missing fraction is written as
                        // ".0", so 23 displays as 23.0.
                        if (stemp != "")
                        {
                            // Convert.ToByte throws on a DBNull error code or one above 255, and
                            // the outer catch then ends the pass.
                            if (Convert.ToByte(dsr["errorcode"]) > 0)
                            {
                                innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["sensorprev_" + dsr[4].ToString()].Controls["sensortemp_" + dsr[4].ToString()].Text = "----";
                            }
                            else if (sremain != "")
                            {
                                innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["sensorprev_" + dsr[4].ToString()].Controls["sensortemp_" + dsr[4].ToString()].Text = stemp + "." + sremain;
                            }
                            else
                            {
                                innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["sensorprev_" + dsr[4].ToString()].Controls["sensortemp_" + dsr[4].ToString()].Text = stemp + ".0";
                            }
                            CheckBox noprob = (CheckBox)innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["noprobe_" + dsr[4].ToString()];
                        }
                        else
                        {
                            CheckBox noprob = (CheckBox)innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["noprobe_" + dsr[4].ToString()];
                        }
                    
                    }
                    else
                    {
                        // Remaining models in the normal or grid layout put the whole part and
                        // humidity in their own labels, and on an error code show "----" with the
                        // humidity blanked.
                        if (Convert.ToByte(dsr["errorcode"]) > 0)
                        {
                            innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["sensorprev_" + dsr[4].ToString()].Controls["sensortemp_" + dsr[4].ToString()].Text = "----";
                            innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["sensorprev_" + dsr[4].ToString()].Controls["sensorhumid_" + dsr[4].ToString()].Text = "";
                        }
                        else
                        {
                            innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["sensorprev_" + dsr[4].ToString()].Controls["sensortemp_" + dsr[4].ToString()].Text = stemp;
                            innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["sensorprev_" + dsr[4].ToString()].Controls["sensorhumid_" + dsr[4].ToString()].Text = shumid;
                        }
                    }

                    // The fraction label is filled in every layout and cleared whenever the error
                    // code is non-zero, so a stale fraction is not left beside "----".
                    if (Convert.ToByte(dsr["errorcode"]) > 0)
                    {
                        innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["sensorprev_" + dsr[4].ToString()].Controls["sensortempremain_" + dsr[4].ToString()].Text = "";
                    }
                    else
                    {
                        innerPanel.Controls["sensor_" + dsr[4].ToString()].Controls["sensorprev_" + dsr[4].ToString()].Controls["sensortempremain_" + dsr[4].ToString()].Text = sremain;
                    }


                }
            }
            catch
            {
            }

            // ring is checked after the outer catch, so a row in alarm that was reached before a
            // failure still starts the sound.
            if (ring == true)
            {
                try
                {
                    // SoundPlayer.Play plays asynchronously and restarts the sound if it is
                    // already playing, so each pass that finds an unmuted alarm starts it once
                    // more.
                    simpleSound.Play();
                }
                catch
                {

                }
            }
        }
           
    }
}
