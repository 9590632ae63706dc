/*
 * Runs one page of the sensor setup wizard, where the user sets the temperature alarms that
 * globalclass holds: low and high levels and whether each is on, alarm hold, and, for firmware 3
 * or later, alarm delay, audit check and probe type. On load it picks a range and unit from the
 * sensor type, firmware and unit setting. It then builds scrollable pick lists in half-degree
 * steps and gives each level a slider whose value is twice the temperature. The ignoreme and
 * dontupdate flags stop the text-box and slider handlers from rewriting each other. Back and Next
 * call saveglobs, which validates the page and writes it to globalclass, then hand navigation to
 * the parent outerwin. Cancel asks the parent without saving, and sensor types containing "+" have
 * their levels typed and checked by KeyPress and Leave instead of picked from the lists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Management;
using CustomControls;
using System.Globalization;

namespace WiFi_TH
{
    public partial class wifisensorset : Form
    {
        private int currentLowAlarmIndex = -40;
        private int currentHighAlarmIndex = -40;
        /// <summary>
        /// Inclusive bounds for both alarm levels in the display unit. startpage_Load overwrites
        /// these defaults for each sensor type and unit before the lists and slider ranges are
        /// built from them. TextChanged and Leave clamp to them, and saveglobs rejects values
        /// outside them.
        /// </summary>
        private int LOWESTALARMVAL = -20;
        private int HIGHESTALARMVAL = 70;
        private string tempUnit = "°C";
        /// <summary>
        /// Probe names for el-wifi-tp+ sensors: probe number i is shown as letters[i], so 1 is A
        /// and 26 is Z. Index 0 is a blank placeholder so the numbers line up, and saveglobs maps a
        /// letter back by searching from index 1.
        /// </summary>
        private string[] letters = { "", "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };

        // Track parent form
        private outerwin m_parent;

        // Toggle to ignore ValueChanged event
        private bool ignoreme;

        // Lists
        // Low alarm list
        private List<String> lowAlarmList;
        // High alarm list
        private List<String> highAlarmList;

        /// <summary>
        /// While true, both slider ValueChanged handlers return at once. Code can then set a slider
        /// Value without the slider writing its half-degree text back into the alarm box.
        /// startpage_Load sets it for el-wifi-t and the plus types, and the Leave handlers hold it
        /// around their slider updates.
        /// </summary>
        private bool dontupdate;

        // Constructor
        public wifisensorset(outerwin outr)
        {
            // Must run first, because every later line touches controls it creates.
            InitializeComponent();

            // User painting with optimized double buffering makes the form draw into an off-screen
            // buffer before showing it, which covers the stretched background and the many
            // transparent controls.
            this.SetStyle(ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);

            this.m_parent = outr;
            // The background is a new Bitmap built from the resource image and stretched over the
            // client area.
            this.BackgroundImage = new Bitmap(WiFi_TH.Properties.Resources.backgroundbig);
            this.BackgroundImageLayout = ImageLayout.Stretch;

            // Initiate lists
            lowAlarmList = new List<String>();
            highAlarmList = new List<String>();

            // Set strings
            label13.Text = label13.Text.Replace("sensor", Config.sensorname);
            // String.Replace is case sensitive, so only the lower-case word "sensor" in these
            // three notes is swapped for the configured sensor name. The upper-case heading is
            // handled separately below.
            label17.Text = label17.Text.Replace("sensor", Config.sensorname);
            label27.Text = label27.Text.Replace("sensor", Config.sensorname);

            // Set custom images
            this.label1.ForeColor = Config.getColour();

            // Arrows, thumbs and drop-down boxes take their images from Config, replacing the ones
            // the designer loaded from the resource file.
            this.lowAlarmScroll.UpArrowImage = Config.getImg("scuparrow");
            this.lowAlarmScroll.DownArrowImage = Config.getImg("scdownarrow");
            this.lowAlarmScroll.ThumbMiddleImage = Config.getImg("scthumbbutsmall");

            this.highAlarmScroll.UpArrowImage = Config.getImg("scuparrow");
            this.highAlarmScroll.DownArrowImage = Config.getImg("scdownarrow");
            this.highAlarmScroll.ThumbMiddleImage = Config.getImg("scthumbbutsmall");

            this.lowAlarmDropDown.Image = Config.getImg("dropDownShort1");
            this.highAlarmDropDown.Image = Config.getImg("dropDownShort1");
            this.delayDropDown.Image = Config.getImg("dropDownShort1");
            this.probetypeDropDown.Image = Config.getImg("dropDownShort1");

            this.probeTypeScrollBar.UpArrowImage = Config.getImg("scuparrow");
            this.probeTypeScrollBar.DownArrowImage = Config.getImg("scdownarrow");
            this.probeTypeScrollBar.ThumbMiddleImage = Config.getImg("scthumbbutsmall");

            // Hide panels if defaults are used
            if (Config.hideSection(10))
            {
                // Heading
                label1.Text = "SENSOR SETTINGS";
                // With section 10 hidden, the heading becomes the sensor name in upper case
                // followed by SETTINGS, and the alarm, hold and delay controls below are hidden.
                // saveglobs checks the same section and then skips validating and storing the
                // alarm levels, hold and delay.
                label1.Text = label1.Text.Replace("SENSOR", Config.sensorname.ToUpper());
                // Low alarm
                label5.Visible = false;
                label2.Visible = false;
                label9.Visible = false;
                label10.Visible = false;
                label7.Visible = false;
                label8.Visible = false;
                lowalarmon.Visible = false;
                lowalarmoff.Visible = false;
                panel1.Visible = false;
                label4.Visible = false;
                label12.Visible = false;
                label11.Visible = false;
                label6.Visible = false;
                label3.Visible = false;

                // High Alarm
                highalarmon.Visible = false;
                highalarmoff.Visible = false;
                panel2.Visible = false;
                label13.Visible = false;
                label17.Visible = false;

                // Alarm Hold
                label16.Visible = false;
                label15.Visible = false;
                label14.Visible = false;
                holdoff.Visible = false;
                holdon.Visible = false;
                // Ticker
                pictureBox1.Visible = false;
                label20.Visible = false;
                label22.Visible = false;
                label21.Visible = false;
                delayDropDown.Visible = false;
                delaytext.Visible = false;
            }
        }

        /// <summary>
        /// Runs on Load, before the form is first shown. It picks the range and unit, builds the
        /// pick lists and slider ranges from them, and copies the stored alarm, hold, audit, delay
        /// and probe settings into the controls. It also lays the page out for the sensor firmware.
        /// Order matters: the lists and sliders read LOWESTALARMVAL, HIGHESTALARMVAL and tempUnit,
        /// so those are set first.
        /// </summary>
        private void startpage_Load(object sender, EventArgs e)
        {
            // Set readonly values
            lowalarmval.ReadOnly = true;
            // Read-only is the starting state. Only the branches below for the plus types and
            // el-wifi-t make the boxes editable; other types pick levels from the drop-down lists
            // or sliders.
            highalarmval.ReadOnly = true;
            #region Unit decision
            // A globalclass.tempunit of 0 means Fahrenheit; any other value means Celsius. The
            // wide TP range needs firmware 1.26 or later, read with the invariant culture so
            // "1.26" parses the same in any locale. An older TP falls through to the standard
            // range at the end of this chain. The two unit pairs cover the same span: -40 °C is
            // -40 °F, and 125 °C is 257 °F (125 × 1.8 + 32).
            if (globalclass.sensortype.ToLower() == "el-wifi-tp" && Convert.ToDouble(globalclass.minsensorfv, CultureInfo.InvariantCulture) >= 1.26)
            {
                    // Fahrenheit chosen
                    if (globalclass.tempunit == 0)
                    {
                        LOWESTALARMVAL = -40;
                        HIGHESTALARMVAL = 257;
                        tempUnit = "°F";
                    }
                    // Celcius chosen
                    else
                    {
                        LOWESTALARMVAL = -40;
                        HIGHESTALARMVAL = 125;
                        tempUnit = "°C";
                    }
            }
            else if (globalclass.sensortype.ToLower() == "el-wifi-th+" || globalclass.sensortype.ToLower() == "el-wifi-t+")
            {
                // Typed entry for enhanced sensors. dontupdate is set so no slider event rewrites
                // the boxes while loading, the drop-down image becomes a plain box, and the boxes
                // become editable. The flag stays set until the formatting pass after the stored
                // levels are loaded.
                dontupdate = true;
                this.lowAlarmDropDown.Image = WiFi_TH.Properties.Resources.alarmbox;
                this.highAlarmDropDown.Image = WiFi_TH.Properties.Resources.alarmbox;
                lowalarmval.ReadOnly = false;
                highalarmval.ReadOnly = false;
                // Fahrenheit chosen
                if (globalclass.tempunit == 0)
                {

                    // The two pairs cover the same span: -20 °C is -4 °F, and 60 °C is 140 °F.
                    LOWESTALARMVAL = -4;
                    HIGHESTALARMVAL = 140;
                    tempUnit = "°F";
                }
                // Celcius chosen
                else
                {
                    LOWESTALARMVAL = -20;
                    HIGHESTALARMVAL = 60;
                    tempUnit = "°C";
                }
            }
            else if (globalclass.sensortype.ToLower() == "el-wifi-tp+")
            {
                dontupdate = true;
                this.lowAlarmDropDown.Image = WiFi_TH.Properties.Resources.alarmbox;
                this.highAlarmDropDown.Image = WiFi_TH.Properties.Resources.alarmbox;
                lowalarmval.ReadOnly = false;
                highalarmval.ReadOnly = false;
                // Fahrenheit chosen
                if (globalclass.tempunit == 0)
                {
                    // tp+ gets the same wide range as a TP with firmware 1.26 or later, but with
                    // no firmware condition.
                    LOWESTALARMVAL = -40;
                    HIGHESTALARMVAL = 257;
                    tempUnit = "°F";
                }
                // Celcius chosen
                else
                {
                    LOWESTALARMVAL = -40;
                    HIGHESTALARMVAL = 125;
                    tempUnit = "°C";
                }
            }
            else if (globalclass.sensortype.ToLower() == "el-wifi-t")
            {
                dontupdate = true;
                // el-wifi-t becomes editable like the plus types but uses a different box image.
                // Its name has no "+", so the drop-down, TextChanged and Leave handlers still
                // treat it as a standard sensor.
                this.lowAlarmDropDown.Image = WiFi_TH.Properties.Resources.alarmbox3;
                this.highAlarmDropDown.Image = WiFi_TH.Properties.Resources.alarmbox3;
                lowalarmval.ReadOnly = false;
                highalarmval.ReadOnly = false;
                // Fahrenheit chosen
                if (globalclass.tempunit == 0)
                {

                    LOWESTALARMVAL = -4;
                    HIGHESTALARMVAL = 140;
                    tempUnit = "°F";
                }
                // Celcius chosen
                else
                {
                    LOWESTALARMVAL = -20;
                    HIGHESTALARMVAL = 60;
                    tempUnit = "°C";
                }
            }
            // Fahrenheit chosen
            else if (globalclass.tempunit == 0)
            {

                // Every other sensor type, including an el-wifi-tp below firmware 1.26, uses the
                // standard range.
                LOWESTALARMVAL = -4;
                HIGHESTALARMVAL = 140;
                tempUnit = "°F";
            }
            // Celcius chosen
            else
            {
                LOWESTALARMVAL = -20;
                HIGHESTALARMVAL = 60;
                tempUnit = "°C";
            }
            // Both unit labels get the chosen unit. They start hidden and are made visible only
            // for sensor types containing "+".
            tempunit1.Text = tempUnit;
            tempunit2.Text = tempUnit;
            #endregion
            // Populate alarm lists
            populateLowAlarmList();
            // Must come after the range decision: each list runs from HIGHESTALARMVAL down to
            // LOWESTALARMVAL in 0.5 steps and sets its slider's range.
            populateHighAlarmList();

            // Create rotator thumbs
            GraphicsPath path = new GraphicsPath();
            // The three points make a triangle 20 pixels wide, with its tip at (10, 35) and its
            // base at y 55. The same path object becomes the thumb shape of both sliders.
            Point[] curvePts = { new Point(0, 55), new Point(10, 35), new Point(20, 55) };
            path.AddPolygon(curvePts);
            colorSlider1.ThumbCustomShape = path;
            colorSlider2.ThumbCustomShape = path;

            // Set values from global
            if (globalclass.tempminalarm == 1)
            {
                // Low alarm on: the tick goes on "On", and the value box, drop-down and slider are
                // shown and enabled. The unit label is shown only for "+" types, whose value is
                // typed.
                if (globalclass.sensortype.Contains("+"))
                {
                    tempunit1.Visible = true;
                }
                lowalarmon.Image = Config.getImg("checkon");
                lowalarmoff.Image = Config.getImg("checkoff");
                lowalarmval.Enabled = true;
                lowalarmval.Visible = true;
                lowAlarmDropDown.Visible = true;
                this.colorSlider1.Visible = true;
                // Rounds to one decimal place and turns a comma decimal separator into a point, so
                // the box holds point-separated text that saveglobs parses with the invariant
                // culture.
                lowalarmval.Text = Math.Round(globalclass.tempmin, 1).ToString().Replace(",", ".");
                
                {
                    // ignoreme blocks the TextChanged clamping while ".0" is appended, so a stored
                    // 5 shows as "5.0". The assignment just above is not guarded: for standard
                    // sensors it does run TextChanged, which clamps the value and moves the
                    // slider.
                    ignoreme = true;
                    if (lowalarmval.Text.IndexOf('.') < 0)
                    {
                        lowalarmval.Text = lowalarmval.Text + ".0";
                    }
                    ignoreme = false;
                }
            }
            else
            {
                if (globalclass.sensortype.Contains("+"))
                {
                    tempunit1.Visible = false;
                }
                lowalarmoff.Image = Config.getImg("checkon");
                lowalarmon.Image = Config.getImg("checkoff");
                lowalarmval.Enabled = false;
                lowalarmval.Visible = false;
                lowAlarmDropDown.Visible = false;
                this.colorSlider1.Visible = false;
                // With the low alarm off, the box is hidden and disabled but still filled from the
                // stored value. saveglobs writes tempmin from this text whether or not the alarm
                // is on.
                lowalarmval.Text = Math.Round(globalclass.tempmin, 1).ToString().Replace(",", ".");
                
                {
                    ignoreme = true;
                    if (lowalarmval.Text.IndexOf('.') < 0)
                    {
                        lowalarmval.Text = lowalarmval.Text + ".0";
                    }
                    ignoreme = false;
                }
            }

            if (globalclass.tempmaxalarm == 1)
            {
                if (globalclass.sensortype.Contains("+"))
                {
                    tempunit2.Visible = true;
                }
                highalarmon.Image = Config.getImg("checkon");
                highalarmoff.Image = Config.getImg("checkoff");
                highalarmval.Enabled = true;
                highalarmval.Visible = true;
                highAlarmDropDown.Visible = true;
                this.colorSlider2.Visible = true;
                highalarmval.Text = Math.Round(globalclass.tempmax, 1).ToString().Replace(",", ".");
                
                {
                    ignoreme = true;
                    if (highalarmval.Text.IndexOf('.') < 0)
                    {
                        highalarmval.Text = highalarmval.Text + ".0";
                    }
                    ignoreme = false;
                }
            }
            else
            {
                if (globalclass.sensortype.Contains("+"))
                {
                    tempunit2.Visible = false;
                }
                highalarmoff.Image = Config.getImg("checkon");
                highalarmon.Image = Config.getImg("checkoff");
                highalarmval.Enabled = false;
                highalarmval.Visible = false;
                highAlarmDropDown.Visible = false;
                this.colorSlider2.Visible = false;
                highalarmval.Text = Math.Round(globalclass.tempmax, 1).ToString().Replace(",", ".");
                
                {
                    ignoreme = true;
                    if (highalarmval.Text.IndexOf('.') < 0)
                    {
                        highalarmval.Text = highalarmval.Text + ".0";
                    }
                    ignoreme = false;
                }
            }
            // For el-wifi-t and the plus types, the Leave handlers run once to clamp and format
            // the loaded levels. For "+" types they also move the sliders to match.
            if (dontupdate)
            {
                lowalarmval_Leave(null, null);
                // lowalarmval_Leave clears dontupdate when it finishes on a "+" sensor. So the
                // flag is set again before the high box is processed, and cleared only after both
                // are done.
                dontupdate = true;
                highalarmval_Leave(null, null);
                dontupdate = false;
            }
            #region Alarms hold
            // hold is a hidden checkbox that carries the hold choice to saveglobs; the two images
            // only display it. checkhold at the end of load may still grey the option out and
            // clear it if both alarms are off.
            if (globalclass.tempalarmhold == 1)
            {
                holdon.Image = Config.getImg("checkon");
                holdoff.Image = Config.getImg("checkoff");
                hold.Checked = true;
            }
            else
            {
                holdoff.Image = Config.getImg("checkon");
                holdon.Image = Config.getImg("checkoff");
                hold.Checked = false;
            }
            #endregion

            #region 3.x only
            // Firmware 3 or later shows the extra panel with delay and audit. TP types with a
            // known probe count (noprobes not -1) also get the probe type choice. saveglobs stores
            // these settings only while this panel is visible.
            if (Convert.ToDouble(globalclass.minsensorfv, CultureInfo.InvariantCulture) >= 3)
            {
                v3_panel.Visible = true;
                if ((globalclass.sensortype.ToLower() == "el-wifi-tp" && globalclass.noprobes != -1) || (globalclass.sensortype.ToLower() == "el-wifi-tp+" && globalclass.noprobes != -1))
                {
                    tp_panel.Visible = true;
                    populateProbeTypeList();
                }

                if (globalclass.audit == 1)
                {
                    // audit and auditdis are hidden checkboxes kept opposite to each other;
                    // saveglobs reads audit.
                    audit.Checked = true;
                    auditdis.Checked = false;
                    auditon.Image = Config.getImg("checkon");
                    auditoff.Image = Config.getImg("checkoff");
                }
                else
                {
                    audit.Checked = false;
                    auditdis.Checked = true;
                    auditon.Image = Config.getImg("checkoff");
                    auditoff.Image = Config.getImg("checkon");
                }

                // Turns the stored delay in seconds into the text of the matching list item. A
                // value not in this list leaves the designer's "No Delay" text, which saveglobs
                // then maps to 0.
                switch (globalclass.alarmdelay)
                {
                    case 0:
                        delaytext.Text = "No Delay";
                        break;
                    case 10:
                        delaytext.Text = "10 Seconds";
                        break;
                    case 30:
                        delaytext.Text = "30 Seconds";
                        break;
                    case 60:
                        delaytext.Text = "1 Minute";
                        break;
                    case 300:
                        delaytext.Text = "5 Minutes";
                        break;
                    case 1800:
                        delaytext.Text = "30 Minutes";
                        break;
                    case 3600:
                        delaytext.Text = "1 Hour";
                        break;
                    case 21600:
                        delaytext.Text = "6 Hours";
                        break;
                    case 43200:
                        delaytext.Text = "12 Hours";
                        break;
                }
            }
            else
            {
                // Without the extra panel, every alarm and hold control moves down 50 pixels
                // together, so their positions relative to each other stay the same.
                this.lowAlarmDropDown.Top += 50;
                this.lowalarmval.Top += 50;
                this.tempunit1.Top += 50;
                this.lowAlarmScroll.Top += 50;
                this.lowAlarmPanel.Top += 50;

                this.highAlarmDropDown.Top += 50;
                this.highalarmval.Top += 50;
                this.tempunit2.Top += 50;
                this.highAlarmScroll.Top += 50;
                this.highAlarmPanel.Top += 50;

                this.label2.Top += 50;
                this.label9.Top += 50;
                this.label10.Top += 50;
                this.label7.Top += 50;
                this.label8.Top += 50;
                this.panel1.Top += 50;
                this.lowalarmon.Top += 50;
                this.lowalarmoff.Top += 50;

                this.label4.Top += 50;
                this.label12.Top += 50;
                this.label11.Top += 50;
                this.label3.Top += 50;
                this.label6.Top += 50;
                this.panel2.Top += 50;
                this.highalarmon.Top += 50;
                this.highalarmoff.Top += 50;

                this.pictureBox1.Top += 50;
                this.label13.Top += 50;
                this.label17.Top += 50;

                this.label16.Top += 50;
                this.label15.Top += 50;
                this.label14.Top += 50;
                this.holdon.Top += 50;
                this.holdoff.Top += 50;
            }
            #endregion

            // checkhold runs after both alarm states are set, so the hold option can be greyed out
            // when neither alarm is on. The pick lists start closed.
            checkhold();
            this.lowAlarmPanel.Visible = false;
            this.lowAlarmScroll.Visible = false;
            this.highAlarmPanel.Visible = false;
            this.highAlarmScroll.Visible = false;
        }

        #region Probe Type
        /// <summary>
        /// Builds one clickable 20-pixel row per probe in probeTypePanel and sets the probetype box
        /// from globalclass.probetype. tp+ sensors name probes by letter (probe 2 is "B"); other TP
        /// sensors use a two-digit number (probe 3 is "03"). A "Custom" row is added only when the
        /// stored type is already 255.
        /// </summary>
        private void populateProbeTypeList()
        {
            int numPanels = 0;
            probeTypePanel.Controls.Clear();
            if (globalclass.sensortype.ToString().ToLower() == "el-wifi-tp+")
            {
                for (int i = 1; i <= globalclass.noprobes; i++)
                {
                    // letters has 27 entries, so this lookup needs noprobes to be 26 or fewer.
                    string probenum = letters[i];
                    createPanelForAlarmItem(i, numPanels, probenum, "probeTypePnl_", "probeTypeLbl_", probeTypePanel);
                    if (globalclass.probetype == i)
                    {
                        probetype.Text = probenum;
                    }                    
                    numPanels += 20;
                }
                if (globalclass.probetype == 255)
                {
                    createPanelForAlarmItem(255, numPanels, "Custom", "probeTypePnl_", "probeTypeLbl_", probeTypePanel);
                    probetype.Text = "Custom";
                }
            }
            else
            {
                for (int i = 1; i <= globalclass.noprobes; i++)
                {
                    string probenum = "";
                    if (i < 10)
                    {
                        probenum = "0" + i.ToString();
                    }
                    else
                    {
                        probenum = i.ToString();
                    }
                    createPanelForAlarmItem(i, numPanels, probenum, "probeTypePnl_", "probeTypeLbl_", probeTypePanel);
                    numPanels += 20;
                }
                // Outside tp+, the box text comes from the stored number rather than from a
                // matching row: 255 shows "Custom", 7 shows "07" and 12 shows "12".
                if (globalclass.probetype == 255)
                {
                    createPanelForAlarmItem(255, numPanels, "Custom", "probeTypePnl_", "probeTypeLbl_", probeTypePanel);
                    probetype.Text = "Custom";
                }
                else if (globalclass.probetype < 10)
                {
                    probetype.Text = "0" + globalclass.probetype.ToString();
                }
                else
                {
                    probetype.Text = globalclass.probetype.ToString();
                }
            }
            // Left align
            this.probetype.SelectionStart = 0;

            // Set the scroll max
            Point currScrollPosition = this.probeTypePanel.AutoScrollPosition;
            Point newPoint = new Point(currScrollPosition.X, (this.probeTypePanel.AutoScrollPosition.Y));
            probeTypeScrollBar.Minimum = 0;
            // The scrollbar's range is the height of the panel's content less 50 pixels, and it
            // starts at the panel's current offset. AutoScrollPosition reports that offset as a
            // negative number, hence Math.Abs.
            probeTypeScrollBar.Maximum = this.probeTypePanel.DisplayRectangle.Height - 50;
            probeTypeScrollBar.Value = Math.Abs(this.probeTypePanel.AutoScrollPosition.Y);

        }
        #endregion    
        #region Alarm List Population
        /// <summary>
        /// Fills lowAlarmPanel with one 20-pixel row per half degree, from HIGHESTALARMVAL at the
        /// top down to LOWESTALARMVAL. The Celsius standard range of -20 to 60 gives (60 + 20) × 2
        /// + 1 = 161 rows. Each value has globalclass.checknum replaced by a point, so names and
        /// labels hold point-separated numbers such as "59.5"; whole numbers appear as "60".
        /// </summary>
        private void populateLowAlarmList()
        {
            int numPanels = 0;
            lowAlarmPanel.Controls.Clear();
            int i = 0;
            for (double d = HIGHESTALARMVAL; d >= LOWESTALARMVAL; d -= 0.5)
            {
                // Adjust counter
                i++;
                // Convert to string
                string alarmval1 = d.ToString().Replace(globalclass.checknum, ".");
                // Add string to temperature list
                lowAlarmList.Add(alarmval1);

                // Rows are stacked at numPanels, which grows by 20 each time to match the row
                // height.
                createPanelForAlarmItem(i, numPanels, alarmval1, "lowAlarmPnl_", "lowAlarmLbl_", lowAlarmPanel);
                numPanels += 20;
            }
            // Set the scroll max
            Point currScrollPosition1 = this.lowAlarmPanel.AutoScrollPosition;
            Point newPoint1 = new Point(currScrollPosition1.X, (this.lowAlarmPanel.AutoScrollPosition.Y));
            lowAlarmScroll.Minimum = 0;
            // Same scroll setup as the probe list: content height less 50, starting at the panel's
            // current offset.
            lowAlarmScroll.Maximum = this.lowAlarmPanel.DisplayRectangle.Height - 50;
            lowAlarmScroll.Value = Math.Abs(this.lowAlarmPanel.AutoScrollPosition.Y);

            // Adjust rotator thumb
            this.colorSlider1.Minimum = LOWESTALARMVAL * 2;
            // The slider works in half degrees: its range is the temperature range doubled, so -20
            // to 60 °C becomes -40 to 120, and each step is 0.5 degrees.
            this.colorSlider1.Maximum = HIGHESTALARMVAL * 2;
            this.label7.Text = LOWESTALARMVAL.ToString() + tempUnit;
            this.label8.Text = HIGHESTALARMVAL.ToString() + tempUnit;
        }

        /// <summary>
        /// Builds the high list and slider range the same way as the low one, using the high
        /// prefixes so the rows call highAlarmItem_Click.
        /// </summary>
        private void populateHighAlarmList()
        {
            int numPanels = 0;
            highAlarmPanel.Controls.Clear();
            int i = 0;
            for (double d = HIGHESTALARMVAL; d >= LOWESTALARMVAL; d -= 0.5)
            {
                // Adjust counter
                i++;
                // Adjust string values
                string alarmval2 = d.ToString().Replace(globalclass.checknum, ".");
                // Add string to temperature list
                highAlarmList.Add(alarmval2);

                createPanelForAlarmItem(i, numPanels, alarmval2, "highAlarmPnl_", "highAlarmLbl_", highAlarmPanel);
                numPanels += 20;
            }
            // Set the scroll max
            Point currScrollPosition2 = this.highAlarmPanel.AutoScrollPosition;
            Point newPoint2 = new Point(currScrollPosition2.X, (this.highAlarmPanel.AutoScrollPosition.Y));
            highAlarmScroll.Minimum = 0;
            highAlarmScroll.Maximum = this.highAlarmPanel.DisplayRectangle.Height - 50;
            highAlarmScroll.Value = Math.Abs(this.highAlarmPanel.AutoScrollPosition.Y);

            // Adjust rotator thumb
            this.colorSlider2.Minimum = LOWESTALARMVAL * 2;
            this.colorSlider2.Maximum = HIGHESTALARMVAL * 2;
            this.label6.Text = LOWESTALARMVAL.ToString() + tempUnit;
            this.label3.Text = HIGHESTALARMVAL.ToString() + tempUnit;
        }

        /// <summary>
        /// Setup a clickable panel with a label for a list item
        /// </summary>
        private void createPanelForAlarmItem(int i, int toppos, string valueText, string panelName, string labelName, Panel panel)
        {
            // Each row is a 60 by 20 panel holding an auto-sized label. Both are named prefix plus
            // value text, for example "lowAlarmPnl_-19.5" and "lowAlarmLbl_-19.5". The click
            // handlers recover the value by splitting the name at '_', and the drop-down handlers
            // find a row's label by that name.
            Panel panel1 = new Panel();
            panel1.Width = 60;
            panel1.Height = 20;
            panel1.BackColor = System.Drawing.Color.FromArgb(35, 31, 32);
            panel1.Left = 0;
            panel1.Top = toppos;
            panel1.Name = panelName + valueText;
            Label label1 = new Label();
            label1.Text = valueText;

            {
                Font font1 = new Font("Franklin Gothic Medium", 10);
                label1.Font = font1;
            }
            label1.ForeColor = Color.White;
            label1.AutoSize = true;
            label1.Top = 5;
            label1.Left = 2;
            label1.Name = labelName + valueText;

            // The prefix decides which click handler the panel and its label both get; any other
            // prefix gives a row that does nothing when clicked. Both controls are wired because a
            // click on a WinForms Label is raised on the label, not on the panel under it.
            if (panelName.Equals("lowAlarmPnl_"))
            {
                label1.Click += new EventHandler(lowAlarmItem_Click);
                panel1.Click += new EventHandler(lowAlarmItem_Click);
            }
            else if (panelName.Equals("highAlarmPnl_"))
            {
                label1.Click += new EventHandler(highAlarmItem_Click);
                panel1.Click += new EventHandler(highAlarmItem_Click);
            }
            else if (panelName.Equals("probeTypePnl_"))
            {
                label1.Click += new EventHandler(probeTypeItem_Click);
                panel1.Click += new EventHandler(probeTypeItem_Click);
            }

            panel1.Controls.Add(label1);
            panel.Controls.Add(panel1);
        }
        #endregion

        #region Probe type        
        /// <summary>
        /// Toggles the probe list. The list panel is 88 pixels tall and rows are 20, so four rows
        /// fit. The scrollbar is shown only for five or more rows, counting the extra Custom row
        /// when the stored type is 255.
        /// </summary>
        private void probetypeDropDown_Click(object sender, EventArgs e)
        {
            if (this.probeTypePanel.Visible == true)
            {
                this.probeTypePanel.Visible = false;
                this.probeTypeScrollBar.Visible = false;
            }
            else
            {
                probeTypePanel.Visible = true;
                // Brought to the front because the list sits at form level, where it overlaps the
                // extra panel.
                probeTypePanel.BringToFront();
                if (globalclass.noprobes > 4 || (globalclass.noprobes > 3 && globalclass.probetype == 255))
                {
                    this.probeTypeScrollBar.Visible = true;
                }
            }
        }

        /// <summary>
        /// Works out the clicked probe from the sender's name; the part after '_' is a letter,
        /// "Custom" or the number text. The sender is tried as a Panel first. A click on the label
        /// makes that cast throw, so the Label path is tried next.
        /// </summary>
        private void probeTypeItem_Click(object sender, EventArgs e)
        {
            if (globalclass.sensortype.ToLower() == "el-wifi-tp+")
            {
                String str = "";

                try
                {
                    Panel p = (Panel)sender;
                    String[] strfields = p.Name.Split(new char[] { '_' });
                    str = strfields[1];
                }
                catch
                {
                    try
                    {
                        Label l = (Label)sender;
                        String[] strfields = l.Name.Split(new char[] { '_' });
                        str = strfields[1];
                    }
                    catch
                    {

                    }
                }
                // For tp+ the name part is copied as it is, so "B" or "Custom" goes straight into
                // the box; if neither cast works the box is left empty.
                this.probetype.Text = str;
            }
            else
            {
                // Other TP sensors parse the number, so "07" gives 7 and is shown again as "07";
                // -20 is kept if parsing fails.
                int i = -20;
                try
                {
                    Panel p = (Panel)sender;
                    String[] strfields = p.Name.Split(new char[] { '_' });

                    i = Convert.ToInt32(strfields[1]);
                }
                catch
                {
                    try
                    {
                        Label l = (Label)sender;
                        String[] strfields = l.Name.Split(new char[] { '_' });
                        i = Convert.ToInt32(strfields[1]);
                    }
                    catch
                    {

                    }
                }
                if (i < 10)
                {
                    this.probetype.Text = "0" + i.ToString();
                }
                else if (i == 255)
                {
                    this.probetype.Text = "Custom";
                }
                else
                {
                    this.probetype.Text = i.ToString();
                }
            }
            // Choosing a row closes the list and its scrollbar.
            this.probeTypePanel.Visible = false;
            this.probeTypeScrollBar.Visible = false;
        }
        #endregion

        #region low alarm setting

        /// <summary>
        /// Reads the value from the sender's name: "lowAlarmPnl_-19.5" splits into "lowAlarmPnl"
        /// and "-19.5". The point is swapped for globalclass.checknum before the culture-dependent
        /// Convert.ToSingle, which reverses the swap made when the list was built. -20 is kept if
        /// both casts fail.
        /// </summary>
        private void lowAlarmItem_Click(object sender, EventArgs e)
        {
            float i = -20;
            try
            {
                Panel p = (Panel)sender;
                String[] strfields = p.Name.Split(new char[] { '_' });
                i = Convert.ToSingle(strfields[1].Replace(".", globalclass.checknum));
            }
            catch
            {
                try
                {
                    Label l = (Label)sender;
                    String[] strfields = l.Name.Split(new char[] { '_' });
                    i = Convert.ToSingle(strfields[1].Replace(".", globalclass.checknum));
                }
                catch
                {

                }
            }
            // The value is written back with a point; a whole value such as 20 appears as "20",
            // without ".0". For standard sensors, TextChanged then clamps it and sets the slider
            // to twice the value.
            lowalarmval.Text = i.ToString().Replace(",", ".");
            this.lowAlarmPanel.Visible = false;
            this.lowAlarmScroll.Visible = false;
        }

        /// <summary>
        /// Moves the list to the scrollbar's offset. DoEvents lets the panel repaint while the
        /// thumb is still being dragged.
        /// </summary>
        private void lowAlarm_Scroll(object sender, EventArgs e)
        {
            this.lowAlarmPanel.AutoScrollPosition = new Point(0, lowAlarmScroll.Value);
            this.lowAlarmScroll.Invalidate();
            Application.DoEvents();
        }

        /// <summary>
        /// Sensors whose type contains "+" type their level, so clicks here do nothing for them.
        /// For other types it toggles the list, but only while the low alarm is on.
        /// </summary>
        private void lowAlarmDropDown_Click(object sender, EventArgs e)
        {
            if (globalclass.sensortype.Contains("+"))
            {
                return;
            }
            if (this.lowalarmval.Enabled == true)
            {
                if (this.lowAlarmPanel.Visible == true)
                {
                    this.lowAlarmPanel.Visible = false;
                    this.lowAlarmScroll.Visible = false;
                }
                else
                {
                    // Before opening, the row whose value equals the box text is scrolled into
                    // view, so the list opens at the current level. Rows that fail to parse are
                    // skipped by the empty catch, and the search stops at the first match. Both
                    // sides are read with the invariant culture, matching the point-separated
                    // text.
                    if (lowalarmval.Text != null && !lowalarmval.Text.Equals(""))
                    {
                        foreach(Control cntrl in this.lowAlarmPanel.Controls) 
                        {
                            try
                            {
                                Panel pnl = (Panel)cntrl;
                                string name = pnl.Name.Replace("lowAlarmPnl_", "");
                                Label lbl = (Label)pnl.Controls["lowAlarmLbl_" + name];
                                float fval = Convert.ToSingle(lbl.Text, CultureInfo.InvariantCulture);
                                if (fval == Convert.ToSingle(lowalarmval.Text, CultureInfo.InvariantCulture))
                                {
                                    this.lowAlarmPanel.ScrollControlIntoView(lbl);
                                    break;
                                }

                            }
                            catch
                            {
                            }
                        }
                    }
                    this.lowAlarmPanel.Visible = true;
                    this.lowAlarmScroll.Visible = true;
                    // The scrollbar is set from the panel's new offset, made positive, and the
                    // panel is then set back from the scrollbar, so the two agree after the jump.
                    this.lowAlarmScroll.Value = Math.Abs(this.lowAlarmPanel.AutoScrollPosition.Y);

                    this.lowAlarmPanel.AutoScrollPosition = new Point(0, lowAlarmScroll.Value);
                    this.lowAlarmScroll.Invalidate();
                }
                // Opening or closing one alarm list always closes the other.
                this.highAlarmPanel.Visible = false;
                this.highAlarmScroll.Visible = false;
            }
        }
        #endregion
        #region high alarm setting

        /// <summary>
        /// Reads the high rows' names the same way lowAlarmItem_Click reads the low ones, then
        /// writes the value to the high box.
        /// </summary>
        private void highAlarmItem_Click(object sender, EventArgs e)
        {
            float i = -20;
            try
            {
                Panel p = (Panel)sender;
                String[] strfields = p.Name.Split(new char[] { '_' });
                i = Convert.ToSingle(strfields[1].Replace(".", globalclass.checknum));
            }
            catch
            {
                try
                {
                    Label l = (Label)sender;
                    String[] strfields = l.Name.Split(new char[] { '_' });
                    i = Convert.ToSingle(strfields[1].Replace(".", globalclass.checknum));
                }
                catch
                {

                }
            }
            highalarmval.Text = i.ToString().Replace(",", ".");
            this.highAlarmPanel.Visible = false;
            this.highAlarmScroll.Visible = false;
        }

        /// <summary>
        /// Maps an item number to a temperature as i / 2 - 21: item 2 gives -20, item 83 gives 20.5
        /// and item 0 gives -21. The text uses the current culture's decimal separator.
        /// </summary>
        private string convertItemNumToVal(int i)
        {
            string valtoreturn = "";
            float temp = (float)i;
            valtoreturn = ((temp / 2) - 21).ToString();
            return valtoreturn;
        }

        private void highAlarm_Scroll(object sender, EventArgs e)
        {
            this.highAlarmPanel.AutoScrollPosition = new Point(0, highAlarmScroll.Value);
            this.highAlarmScroll.Invalidate();
            Application.DoEvents();
        }

        /// <summary>
        /// Mirror of lowAlarmDropDown_Click for the high list, and it closes the low list.
        /// </summary>
        private void highAlarmDropDown_Click(object sender, EventArgs e)
        {
            if (globalclass.sensortype.Contains("+"))
            {
                return;
            }
            if (this.highalarmval.Enabled == true)
            {
                if (this.highAlarmPanel.Visible == true)
                {
                    this.highAlarmPanel.Visible = false;
                    this.highAlarmScroll.Visible = false;
                }
                else
                {
                    if (highalarmval.Text != null && !highalarmval.Text.Equals(""))
                    {
                        foreach (Control cntrl in this.highAlarmPanel.Controls)
                        {
                            try
                            {
                                Panel pnl = (Panel)cntrl;
                                string name = pnl.Name.Replace("highAlarmPnl_", "");
                                Label lbl = (Label)pnl.Controls["highAlarmLbl_" + name];
                                float fval = Convert.ToSingle(lbl.Text, CultureInfo.InvariantCulture);
                                if (fval == Convert.ToSingle(highalarmval.Text, CultureInfo.InvariantCulture))
                                {
                                    this.highAlarmPanel.ScrollControlIntoView(lbl);
                                    break;
                                }

                            }
                            catch
                            {
                            }
                        }
                    }
                    this.highAlarmPanel.Visible = true;
                    this.highAlarmScroll.Visible = true;
                    this.highAlarmScroll.Value = Math.Abs(this.highAlarmPanel.AutoScrollPosition.Y);

                    this.highAlarmPanel.AutoScrollPosition = new Point(0, highAlarmScroll.Value);
                    this.highAlarmScroll.Invalidate();
                }
                this.lowAlarmPanel.Visible = false;
                this.lowAlarmScroll.Visible = false;
            }
        }
        #endregion

        #region buttons
        /// <summary>
        /// Closes any open list, then saves; if saveglobs fails, its message is shown and the page
        /// stays. On success the off image is hidden so the pressed image at the same spot shows.
        /// The form is repainted at once and held for 200 ms before the parent hides this page.
        /// </summary>
        private void backoff_Click(object sender, EventArgs e)
        {
            wifisensorset_Click(null, null);
            if (saveglobs() == false)
            {
                return;
            }
            this.backoff.Visible = false;
            this.Refresh();
            System.Threading.Thread.Sleep(200);
            m_parent.hidewifisensorset();
        }

        /// <summary>
        /// Cancel does not save. The button shows pressed for 200 ms, then the parent decides; if
        /// cancelit1 returns false, the button comes back and the page stays open.
        /// </summary>
        private void canceloff_Click(object sender, EventArgs e)
        {
            wifisensorset_Click(null, null);
            this.canceloff.Visible = false;
            this.Refresh();
            System.Threading.Thread.Sleep(200);
            if (m_parent.cancelit1() == false)
            {
                this.canceloff.Visible = true;
                return;
            }

        }

        /// <summary>
        /// Saves first, like Back. Before moving on it sets the parent's wait cursor and stores a
        /// FormFreezer in the parent's ff. sensorset_Shown shows how that pair is released when a
        /// page is shown.
        /// </summary>
        private void nextoff_Click(object sender, EventArgs e)
        {
            wifisensorset_Click(null, null);
            if (saveglobs() == false)
            {
                return;
            }

            this.nextoff.Visible = false;
            this.Refresh();
            System.Threading.Thread.Sleep(200);
		
            this.m_parent.Cursor = Cursors.WaitCursor;
            this.m_parent.ff = new FormFreezer(this, m_parent,true);
            // TP and T sensors, with or without "+", go straight to the success page; every other
            // type, el-wifi-th+ among them, gets the second settings page.
            if (globalclass.sensortype.ToLower() == "el-wifi-tp" || globalclass.sensortype.ToLower() == "el-wifi-t" || globalclass.sensortype.ToLower() == "el-wifi-tp+" || globalclass.sensortype.ToLower() == "el-wifi-t+")
            {
                m_parent.showwifisuccess();
            }
            else
            {
                m_parent.showwifisensorset2();
            }
            // The off image is shown again so the button looks normal if this page is shown later.
            this.nextoff.Visible = true;
        }
        #endregion

        #region select alarm setting
        /// <summary>
        /// Turning the low alarm on shows its value box, drop-down and slider, and the unit label
        /// for "+" types. checkhold then makes a greyed hold option usable again.
        /// </summary>
        private void lowalarmon_Click(object sender, EventArgs e)
        {
            wifisensorset_Click(null, null);
            lowalarmon.Image = Config.getImg("checkon");
            lowalarmoff.Image = Config.getImg("checkoff");
            lowalarmval.Enabled = true;
            lowalarmval.Visible = true;
            lowAlarmDropDown.Visible = true;
            this.colorSlider1.Visible = true;
            if (globalclass.sensortype.Contains("+"))
            {
                tempunit1.Visible = true;
            }
            checkhold();
        }

        /// <summary>
        /// Turning it off hides and disables those controls and closes the list. Because the box is
        /// disabled, saveglobs stores tempminalarm as 0, though it still writes tempmin from the
        /// hidden text.
        /// </summary>
        private void lowalarmoff_Click(object sender, EventArgs e)
        {
            wifisensorset_Click(null, null);
            lowalarmoff.Image = Config.getImg("checkon");
            lowalarmon.Image = Config.getImg("checkoff");
            lowalarmval.Enabled = false;
            lowalarmval.Visible = false;
            lowAlarmDropDown.Visible = false;
            this.colorSlider1.Visible = false;
            tempunit1.Visible = false;

            checkhold();
            this.lowAlarmPanel.Visible = false;
            this.lowAlarmScroll.Visible = false;
        }

        private void highalarmon_Click(object sender, EventArgs e)
        {
            wifisensorset_Click(null, null);
            highalarmon.Image = Config.getImg("checkon");
            highalarmoff.Image = Config.getImg("checkoff");
            highalarmval.Enabled = true;
            highalarmval.Visible = true;
            highAlarmDropDown.Visible = true;
            if (globalclass.sensortype.Contains("+"))
            {
                tempunit2.Visible = true;
            }
            this.colorSlider2.Visible = true;
            checkhold();
        }

        /// <summary>
        /// Mirror of lowalarmoff_Click for the high box, colorSlider2 and the high list.
        /// </summary>
        private void highalarmoff_Click(object sender, EventArgs e)
        {
            wifisensorset_Click(null, null);
            highalarmoff.Image = Config.getImg("checkon");
            highalarmon.Image = Config.getImg("checkoff");
            highalarmval.Enabled = false;
            highalarmval.Visible = false;
            highAlarmDropDown.Visible = false;
            this.colorSlider2.Visible = false;
            tempunit2.Visible = false;

            checkhold();
            this.highAlarmPanel.Visible = false;
            this.highAlarmScroll.Visible = false;
        }
        #endregion
        #region hold alarm setting

        /// <summary>
        /// Keeps the hold option in line with the alarms. With both alarms off, hold shows greyed
        /// with Off selected, hold is cleared and holddis is set as a flag. When an alarm comes
        /// back on with holddis set, normal images return with Off selected and holddis is cleared;
        /// hold stays false, so the earlier choice is not restored. With holddis clear, nothing
        /// changes.
        /// </summary>
        private void checkhold()
        {
            if (highalarmval.Enabled == false && lowalarmval.Enabled == false)
            {
                holdoff.Image = new Bitmap(WiFi_TH.Properties.Resources.checkondis);
                holdon.Image = new Bitmap(WiFi_TH.Properties.Resources.checkoffdis);
                this.hold.Checked = false;
                this.label16.ForeColor = Color.Silver;
                this.holddis.Checked = true;
            }
            else
            {
                if (this.holddis.Checked == true)
                {
                    holdoff.Image = Config.getImg("checkon");
                    holdon.Image = Config.getImg("checkoff");
                    this.label16.ForeColor = System.Drawing.Color.White;
                    this.holddis.Checked = false;
                }
            }
        }
        #endregion

        #region alarm setting text boxes

        /// <summary>
        /// Only standard sensors clamp while typing; "+" types are handled by lowalarmval_Leave.
        /// Unless ignoreme is set, a non-empty box is clamped to the range and the slider follows
        /// it.
        /// </summary>
        private void lowalarmval_TextChanged(object sender, EventArgs e)
        {
            if (globalclass.sensortype.Contains("+"))
            {
                return;
            }
            if (!this.ignoreme)
            {
                if (lowalarmval.Text != null && !(lowalarmval.Text.Equals("")))
                {
                    try
                    {
                        // The point is swapped for globalclass.checknum before the
                        // culture-dependent Convert.ToSingle. A failed parse is swallowed and
                        // leaves the text and slider as they were. Writing the clamped value runs
                        // this handler again, which then finds the value in range.
                        if (Convert.ToSingle(lowalarmval.Text.Replace(".", globalclass.checknum)) > HIGHESTALARMVAL)
                        {
                            lowalarmval.Text = HIGHESTALARMVAL.ToString().Replace(",",".");
                        }
                        else if (Convert.ToSingle(lowalarmval.Text.Replace(".", globalclass.checknum)) < LOWESTALARMVAL)
                        {
                            lowalarmval.Text = LOWESTALARMVAL.ToString().Replace(",", ".");
                        }
                        // The slider holds twice the value, rounded to a whole number by
                        // Convert.ToInt16: 20.5 gives 41, and 20.3 gives 40.6, which rounds to 41.
                        // So the slider lands on the nearest half degree.
                        this.colorSlider1.Value = (short)System.Convert.ToInt16(Convert.ToSingle(lowalarmval.Text.Replace(".", globalclass.checknum)) * 2);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of lowalarmval_TextChanged for the high box and colorSlider2.
        /// </summary>
        private void highalarmval_TextChanged(object sender, EventArgs e)
        {
            if (globalclass.sensortype.Contains("+"))
            {
                return;
            }
            if (!this.ignoreme)
            {
                if (highalarmval.Text != null && !(highalarmval.Text.Equals("")))
                {
                    try
                    {
                        if (Convert.ToSingle(highalarmval.Text.Replace(".", globalclass.checknum)) > HIGHESTALARMVAL)
                        {
                            highalarmval.Text = HIGHESTALARMVAL.ToString().Replace(",", ".");
                        }
                        else if (Convert.ToSingle(highalarmval.Text.Replace(".", globalclass.checknum)) < LOWESTALARMVAL)
                        {
                            highalarmval.Text = LOWESTALARMVAL.ToString().Replace(",", ".");
                        }
                        this.colorSlider2.Value = (short)Convert.ToInt16(Convert.ToSingle(highalarmval.Text.Replace(".", globalclass.checknum)) * 2);
                    }
                    catch
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Writes the slider position back as degrees, half the slider value: 41 gives "20.5", and
        /// 40 gives "20", which then gets ".0". Returns at once while dontupdate is set.
        /// </summary>
        private void colorSlider2_ValueChanged(System.Object sender, EventArgs e)
        {
            if (this.dontupdate)
            {
                return;
            }
            MB.Controls.ColorSlider slider = sender as MB.Controls.ColorSlider;
            // The first text assignment runs highalarmval_TextChanged for standard sensors, which
            // clamps the value and sets the slider to the same position. Only the ".0" append is
            // shielded by ignoreme.
            float f = (Convert.ToSingle(slider.Value, CultureInfo.InvariantCulture)) / 2;
            highalarmval.Text = f.ToString().Replace(",", ".");
            {
                ignoreme = true;
                if (highalarmval.Text.IndexOf('.') < 0)
                {
                    highalarmval.Text = highalarmval.Text + ".0";
                }
                ignoreme = false;
            }
        }

        /// <summary>
        /// Mirror of colorSlider2_ValueChanged for the low box.
        /// </summary>
        private void colorSlider1_ValueChanged(System.Object sender, EventArgs e)
        {
            if (this.dontupdate)
            {
                return;
            }
            MB.Controls.ColorSlider slider = sender as MB.Controls.ColorSlider;
            float f = (Convert.ToSingle(slider.Value, CultureInfo.InvariantCulture)) / 2;
            lowalarmval.Text = f.ToString().Replace(",", ".");
            {
                ignoreme = true;
                if (lowalarmval.Text.IndexOf('.') < 0)
                {
                    lowalarmval.Text = lowalarmval.Text + ".0";
                }
                ignoreme = false;
            }
        }
        #endregion

        /// <summary>
        /// Filters keys in both alarm boxes. Digits, one '-' at the start, one '.' and Backspace
        /// pass; every other key is swallowed by setting Handled. TH+, TP+ and T+ sensors also
        /// limit the value to one digit after the point.
        /// </summary>
        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            String current = Convert.ToString(((TextBox)sender).Text);
            TextBox txt = (TextBox)sender;
            int selstart = txt.SelectionStart;
            int sellen = txt.SelectionLength;
            if (globalclass.sensortype.ToLower() == "el-wifi-th+" || globalclass.sensortype.ToLower() == "el-wifi-tp+" || globalclass.sensortype.ToLower() == "el-wifi-t+")
            {
                // Num Pad
                if (e.KeyChar >= '0' && e.KeyChar <= '9')
                {
                    // The one-decimal rule applies only when a point exists past the first
                    // character. With "12.5", typing after the 5 (caret 4, point at 2, one decimal
                    // present) is blocked, while typing before the point is allowed. A selection
                    // that reaches the point or beyond lets the digit through, since it replaces
                    // the selected text.
                    if (current.IndexOf(".") > 0)
                    {
                        String[] strfields = current.Split(new char[] { '.' });
                        if (sellen > 0)
                        {
                            if (selstart + sellen >= current.IndexOf("."))
                            {
                                e.Handled = false;
                            }
                            else if (strfields[1].Length >= 1 && selstart > current.IndexOf("."))
                            {
                                e.Handled = true;
                            }
                            else
                            {
                                e.Handled = false;
                            }
                        }
                        else
                        {
                            if (strfields[1].Length >= 1 && selstart > current.IndexOf("."))
                            {
                                e.Handled = true;
                            }
                            else
                            {
                                e.Handled = false;
                            }
                        }
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else if (e.KeyChar == '-')
                {
                    // A minus is accepted only when the box has none yet and the caret is at the
                    // start, so "-5" can be typed but "5-" cannot.
                    if (txt.Text.IndexOf("-") > -1)
                    {
                        e.Handled = true;
                    }
                    else if (selstart > 0)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                // Decimal point
                else if (e.KeyChar == '.')
                {
                    // A second decimal point is refused.
                    if (txt.Text.IndexOf('.') > -1)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                // Backspace
                else if (e.KeyChar == (char)8)
                {
                    // Backspace arrives as character 8.
                    e.Handled = false;
                }
                // Any other key
                else
                {
                    e.Handled = true;
                }
            }
            else
            {
                // Num Pad
                if (e.KeyChar >= '0' && e.KeyChar <= '9')
                {
                    // Other sensor types have no decimal-place limit here; their values are
                    // clamped in TextChanged or formatted on Leave instead.
                    e.Handled = false;
                }
                else if (e.KeyChar == '-')
                {
                    if (txt.Text.IndexOf("-") > -1)
                    {
                        e.Handled = true;
                    }
                    else if (selstart > 0)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                // Decimal point
                else if (e.KeyChar == '.')
                {
                    if (txt.Text.IndexOf('.') > -1)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                // Backspace
                else if (e.KeyChar == (char)8)
                {
                    e.Handled = false;
                }
                // Any other key
                else
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Hold can be changed only while at least one alarm is on; otherwise the click is ignored
        /// and the greyed images from checkhold stay.
        /// </summary>
        private void holdon_Click(object sender, EventArgs e)
        {
            wifisensorset_Click(null, null);
            if (highalarmval.Enabled == true || lowalarmval.Enabled == true)
            {
                holdon.Image = Config.getImg("checkon");
                holdoff.Image = Config.getImg("checkoff");
                hold.Checked = true;
                this.holddis.Checked = false;
            }
        }

        /// <summary>
        /// Mirror of holdon_Click, selecting Off and clearing hold.
        /// </summary>
        private void holdoff_Click(object sender, EventArgs e)
        {
            wifisensorset_Click(null ,null);
            if (highalarmval.Enabled == true || lowalarmval.Enabled == true)
            {
                holdoff.Image = Config.getImg("checkon");
                holdon.Image = Config.getImg("checkoff");
                this.holddis.Checked = false;
                hold.Checked = false;
            }
        }

        /// <summary>
        /// One-shot: the timer switches itself off on its first tick.
        /// </summary>
        private void fftimer_Tick(object sender, EventArgs e)
        {
            fftimer.Enabled = false;
        }

        /// <summary>
        /// Releases any FormFreezer held in the parent's ff, such as the one nextoff_Click stores,
        /// and resets the parent's cursor. The null check lets the page be shown when no freezer is
        /// held.
        /// </summary>
        private void sensorset_Shown(object sender, EventArgs e)
        {
            if (m_parent.ff != null)
            {
                m_parent.ff.Unfreeze(true);
                m_parent.ff = null;
            }
            m_parent.Cursor = Cursors.Default;
            // A TP sensor below firmware 1.26 gets the standard range in startpage_Load; this
            // notice tells the user that a firmware update widens it.
            if (globalclass.sensortype.ToLower() == "el-wifi-tp" && Convert.ToDouble(globalclass.minsensorfv, CultureInfo.InvariantCulture) < 1.26)
            {
                MessageBox.Show("If updated, your TP sensor can support a wider range or alarm levels. To update, run the update program. (Start/Wifi Sensor Software/WiFi Sensor Firmware Updater)",
                    "Sensor Update Notice", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Validates the visible alarm boxes, then copies the page into globalclass. It returns
        /// false after showing a message, before any global is changed, or true once everything is
        /// stored. Any change to a level or to an alarm's on/off state sets globalclass.newsession.
        /// With section 10 hidden, levels, hold and delay are skipped, but audit and probe type are
        /// still stored when the extra panel is visible.
        /// </summary>
        private bool saveglobs()
        {
            if (!Config.hideSection(10))
            {
                #region Validation
                double parsedval;
                // Visible is the test because the on/off handlers set Visible and Enabled
                // together; a hidden box is skipped here but its text is still stored below. The
                // text must parse with the invariant culture, so a point-separated number such as
                // "20.5" is expected.
                if (lowalarmval.Visible)
                {
                    // Check for an empty value or one that is not a number
                    if (lowalarmval.Text == null || lowalarmval.Text.Trim() == "" || !double.TryParse(lowalarmval.Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out parsedval))
                    {
                        MessageBox.Show("You have not entered a low alarm value", "Missing Alarm Level", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        lowalarmval.Focus();
                        return false;
                    }
                    // Check for too low value
                    else if (Convert.ToDouble(lowalarmval.Text, CultureInfo.InvariantCulture) < LOWESTALARMVAL)
                    {
                        MessageBox.Show("You cannot set a low alarm lower than " + LOWESTALARMVAL + " " + tempUnit, "Invalid Alarm Level", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        lowalarmval.Focus();
                        return false;
                    }
                    // Check for too high value
                    else if (Convert.ToDouble(lowalarmval.Text, CultureInfo.InvariantCulture) > HIGHESTALARMVAL)
                    {
                        MessageBox.Show("You cannot set a low alarm higher than " + HIGHESTALARMVAL + " " + tempUnit, "Invalid Alarm Level", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        lowalarmval.Focus();
                        return false;
                    }
                }

                // The high box gets the same three checks, testing the upper bound first.
                if (highalarmval.Visible)
                {
                    // Check for an empty value or one that is not a number
                    if (highalarmval.Text == null || highalarmval.Text.Trim() == "" || !double.TryParse(highalarmval.Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out parsedval))
                    {
                        MessageBox.Show("You have not entered a high alarm value", "Missing Alarm Level", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        highalarmval.Focus();
                        return false;
                    }
                    // Check for too high value
                    else if (Convert.ToDouble(highalarmval.Text, CultureInfo.InvariantCulture) > HIGHESTALARMVAL)
                    {
                        MessageBox.Show("You cannot set a high alarm higher than " + HIGHESTALARMVAL + " " + tempUnit, "Invalid Alarm Level", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        highalarmval.Focus();
                        return false;
                    }
                    // Check for too low value
                    else if (Convert.ToDouble(highalarmval.Text, CultureInfo.InvariantCulture) < LOWESTALARMVAL)
                    {
                        MessageBox.Show("You cannot set a high alarm lower than " + LOWESTALARMVAL + " " + tempUnit, "Invalid Alarm Level", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        highalarmval.Focus();
                        return false;
                    }
                }

                // Check for low value greater than high value
                if (lowalarmval.Visible && highalarmval.Visible)
                {
                    // With both alarms on, the low level must be strictly below the high one: 20.0
                    // with 20.0 is refused, and so is 21.0 with 20.0. No box is focused for these
                    // two messages.
                    if (Convert.ToDouble(lowalarmval.Text, CultureInfo.InvariantCulture) > Convert.ToDouble(highalarmval.Text, CultureInfo.InvariantCulture))
                    {
                        MessageBox.Show("You cannot set a low alarm higher than the high alarm", "Invalid Alarm Levels", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                    else if (Convert.ToDouble(lowalarmval.Text, CultureInfo.InvariantCulture) == Convert.ToDouble(highalarmval.Text, CultureInfo.InvariantCulture))
                    {
                        MessageBox.Show("You cannot set a low alarm and high alarm to the same value", "Invalid Alarm Levels", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }
                #endregion
                
                #region set values
                // Low alarm value
                if (Convert.ToSingle(lowalarmval.Text, CultureInfo.InvariantCulture) != globalclass.tempmin)
                {
                    // This method only ever sets newsession to true. For example, a stored tempmin
                    // of 2 with box text "2.5" sets it.
                    globalclass.newsession = true;
                }
                // tempmin is written from the text even when the low alarm is off; Enabled, not
                // the text, decides tempminalarm.
                globalclass.tempmin = Convert.ToSingle(lowalarmval.Text, CultureInfo.InvariantCulture);
                // Low alarm mode
                if (lowalarmval.Enabled)
                {
                    // Switching the alarm on or off also sets newsession, even if the level is
                    // unchanged.
                    if (globalclass.tempminalarm != 1)
                    {
                        globalclass.newsession = true;
                    }
                    globalclass.tempminalarm = 1;
                }
                else
                {
                    if (globalclass.tempminalarm != 0)
                    {
                        globalclass.newsession = true;
                    }
                    globalclass.tempminalarm = 0;
                }
                // High alar value
                if (Convert.ToSingle(highalarmval.Text, CultureInfo.InvariantCulture) != globalclass.tempmax)
                {
                    globalclass.newsession = true;
                }
                globalclass.tempmax = Convert.ToSingle(highalarmval.Text, CultureInfo.InvariantCulture);
                // High alarm mode
                if (highalarmval.Enabled)
                {
                    if (globalclass.tempmaxalarm != 1)
                    {
                        globalclass.newsession = true;
                    }
                    globalclass.tempmaxalarm = 1;
                }
                else
                {
                    if (globalclass.tempmaxalarm != 0)
                    {
                        globalclass.newsession = true;
                    }
                    globalclass.tempmaxalarm = 0;
                }
                // Alarm hold
                if (hold.Checked)
                {
                    // hold is the hidden checkbox set by the hold images and by checkhold.
                    globalclass.tempalarmhold = 1;
                }
                else
                {
                    globalclass.tempalarmhold = 0;
                }
                #endregion
            }

            #region 3.x only
            // The extra-panel settings are stored only when that panel was shown, which needs
            // firmware 3 or later.
            if (v3_panel.Visible)
            {
                if (!Config.hideSection(10))
                {
                    #region alarm delay
                    // Reverses the load-time mapping from seconds to text, so "5 Minutes" stores
                    // 300. Text outside this list leaves alarmdelay unchanged.
                    switch (delaytext.Text)
                    {
                        case "No Delay":
                            globalclass.alarmdelay = 0;
                            break;
                        case "10 Seconds":
                            globalclass.alarmdelay = 10;
                            break;
                        case "30 Seconds":
                            globalclass.alarmdelay = 30;
                            break;
                        case "1 Minute":
                            globalclass.alarmdelay = 60;
                            break;
                        case "5 Minutes":
                            globalclass.alarmdelay = 300;
                            break;
                        case "30 Minutes":
                            globalclass.alarmdelay = 1800;
                            break;
                        case "1 Hour":
                            globalclass.alarmdelay = 3600;
                            break;
                        case "6 Hours":
                            globalclass.alarmdelay = 21600;
                            break;
                        case "12 Hours":
                            globalclass.alarmdelay = 43200;
                            break;
                    }
                    #endregion
                }
                #region Audit
                // Audit comes from the hidden checkbox, so it is stored even when section 10 is
                // hidden.
                if (this.audit.Checked)
                {
                    globalclass.audit = 1;
                }
                else
                {
                    globalclass.audit = 0;
                }
                #endregion
                #region Probe type
                // Plain TP stores the number parsed from the two-digit text, so "07" gives 7, or
                // 255 for Custom.
                if (globalclass.sensortype.ToLower() == "el-wifi-tp")
                {
                    if (probetype.Text.ToLower() == "custom")
                    {
                        globalclass.probetype = 255;
                    }
                    else
                    {
                        globalclass.probetype = Convert.ToInt32(probetype.Text);
                    }
                }
                else if (globalclass.sensortype.ToLower() == "el-wifi-tp+")
                {
                    if (probetype.Text.ToLower() == "custom")
                    {
                        globalclass.probetype = 255;
                    }
                    else
                    {
                        // tp+ maps the letter back to its index, searching from 1, so "B" stores
                        // 2. Text that matches no letter leaves probetype unchanged.
                        for (int i = 1; i < letters.Length;i++)
                        {
                            if (letters[i] == probetype.Text)
                            {
                                globalclass.probetype = i;
                                break;
                            }
                        }
                    }
                }
                #endregion
            }
            #endregion

            return true;
        }

        /// <summary>
        /// Closes every list and scrollbar. Clicks on the form background and its labels come here,
        /// and each button handler calls it first, so no list stays open over the next step.
        /// </summary>
        private void wifisensorset_Click(object sender, EventArgs e)
        {
            this.lowAlarmPanel.Visible = false;
            this.lowAlarmScroll.Visible = false;
            this.highAlarmPanel.Visible = false;
            this.highAlarmScroll.Visible = false;
            delayPanel.Visible = false;
            probeTypePanel.Visible = false;
            this.probeTypeScrollBar.Visible = false;
        }

        /// <summary>
        /// For "+" sensors, leaving the box parses it with the invariant culture, clamps it to the
        /// range, adds ".0" if there is no point, then moves the slider. With a range of -20 to 60,
        /// "75" becomes "60", then "60.0", and the slider goes to 120. startpage_Load also calls it
        /// with null arguments to format the loaded value.
        /// </summary>
        private void lowalarmval_Leave(object sender, EventArgs e)
        {
            // If enhanced sensor
            if (globalclass.sensortype.Contains("+"))
            {
                float parsedval;
                if (lowalarmval.Text != null && !(lowalarmval.Text.Equals("")) && float.TryParse(lowalarmval.Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out parsedval))
                {
                    if (Convert.ToSingle(lowalarmval.Text, CultureInfo.InvariantCulture) > HIGHESTALARMVAL)
                    {
                        lowalarmval.Text = HIGHESTALARMVAL.ToString().Replace(",", ".");
                    }
                    else if (Convert.ToSingle(lowalarmval.Text, CultureInfo.InvariantCulture) < LOWESTALARMVAL)
                    {
                        lowalarmval.Text = LOWESTALARMVAL.ToString().Replace(",", ".");
                    }
                    if (lowalarmval.Text.IndexOf('.') < 0)
                    {
                        ignoreme = true;
                        lowalarmval.Text = lowalarmval.Text + ".0";
                        ignoreme = false;
                    }
                }
                else
                {
                    // An empty or unreadable low box on leave falls back to the lowest allowed
                    // level, so saveglobs never sees such a value for "+" sensors.
                    lowalarmval.Text = LOWESTALARMVAL.ToString().Replace(",", ".");
                }
                // dontupdate stops colorSlider1_ValueChanged from writing the slider's half-degree
                // value over the text just set; the flag is cleared right after.
                dontupdate = true;
                this.colorSlider1.Value = (short)System.Convert.ToInt16(Convert.ToSingle(lowalarmval.Text, CultureInfo.InvariantCulture) * 2);
                dontupdate = false;
            }
            else
            {
                // Standard sensors only get the ".0" suffix here; clamping already happened in
                // TextChanged.
                if (lowalarmval.Text.IndexOf('.') < 0)
                {
                    ignoreme = true;
                    lowalarmval.Text = lowalarmval.Text + ".0";
                    ignoreme = false;
                }
            }
        }

        /// <summary>
        /// Mirror of lowalarmval_Leave for the high box and colorSlider2.
        /// </summary>
        private void highalarmval_Leave(object sender, EventArgs e)
        {
            // If enhanced sensor
            if (globalclass.sensortype.Contains("+"))
            {
                float parsedval;
                if (highalarmval.Text != null && !(highalarmval.Text.Equals("")) && float.TryParse(highalarmval.Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out parsedval))
                {
                    if (Convert.ToSingle(highalarmval.Text, CultureInfo.InvariantCulture) > HIGHESTALARMVAL)
                    {
                        highalarmval.Text = HIGHESTALARMVAL.ToString().Replace(",", ".");
                    }
                    else if (Convert.ToSingle(highalarmval.Text, CultureInfo.InvariantCulture) < LOWESTALARMVAL)
                    {
                        highalarmval.Text = LOWESTALARMVAL.ToString().Replace(",", ".");
                    }
                    if (highalarmval.Text.IndexOf('.') < 0)
                    {
                        ignoreme = true;
                        highalarmval.Text = highalarmval.Text + ".0";
                        ignoreme = false;
                    }
                }
                else
                {
                    // An empty or unreadable high box falls back to the highest allowed level, the
                    // opposite end from the low box.
                    highalarmval.Text = HIGHESTALARMVAL.ToString().Replace(",", ".");
                }
                dontupdate = true;
                this.colorSlider2.Value = (short)System.Convert.ToInt16(Convert.ToSingle(highalarmval.Text, CultureInfo.InvariantCulture) * 2);
                dontupdate = false;
            }
            else
            {
                if (highalarmval.Text.IndexOf('.') < 0)
                {
                    ignoreme = true;
                    highalarmval.Text = highalarmval.Text + ".0";
                    ignoreme = false;
                }
            }
        }

        /// <summary>
        /// Toggles the delay list; BringToFront keeps it above the extra panel it overlaps.
        /// </summary>
        private void delayDropDown_Click(object sender, EventArgs e)
        {
            if (this.delayPanel.Visible == true)
            {
                this.delayPanel.Visible = false;
            }
            else
            {
                delayPanel.Visible = true;
                delayPanel.BringToFront();
            }
        }

        /// <summary>
        /// Each delay label is named delayLbl_ followed by its seconds, such as delayLbl_300 for "5
        /// Minutes". The senders here are labels, so the Panel cast throws and the Label path reads
        /// the number. The i &gt; -20 test lets 0 ("No Delay") through; a parse failure leaves -20
        /// and selects "10 Seconds".
        /// </summary>
        private void delayItem_Click(object sender, EventArgs e)
        {
            float i = -20;
            try
            {
                Panel p = (Panel)sender;
                String[] strfields = p.Name.Split(new char[] { '_' });
                i = Convert.ToSingle(strfields[1].Replace(".", globalclass.checknum));
            }
            catch
            {
                try
                {
                    Label l = (Label)sender;
                    String[] strfields = l.Name.Split(new char[] { '_' });
                    i = Convert.ToSingle(strfields[1].Replace(".", globalclass.checknum));
                }
                catch
                {

                }
            }
            if (i > -20)
            {
                // The float is turned back into text to rebuild the label name, 300 giving
                // "delayLbl_300". That label's text goes into the box, which saveglobs maps back
                // to seconds.
                delaytext.Text = ((Label)delayPanel.Controls["delayLbl_" + i]).Text;
            }
            else
            {
                delaytext.Text = "10 Seconds";
            }
            this.delayPanel.Visible = false;
        }

        /// <summary>
        /// Audit state lives in the hidden audit and auditdis checkboxes, kept opposite to each
        /// other; the images only show which one is chosen.
        /// </summary>
        private void auditon_Click(object sender, EventArgs e)
        {
            audit.Checked = true;
            auditdis.Checked = false;
            auditon.Image = Config.getImg("checkon");
            auditoff.Image = Config.getImg("checkoff");
        }

        /// <summary>
        /// Mirror of auditon_Click, selecting Disable.
        /// </summary>
        private void auditoff_Click(object sender, EventArgs e)
        {
            audit.Checked = false;
            auditdis.Checked = true;
            auditoff.Image = Config.getImg("checkon");
            auditon.Image = Config.getImg("checkoff");
        }
    }

}
