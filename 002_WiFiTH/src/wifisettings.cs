/*
 * Lets the user edit the general settings of one sensor or a group of sensors: name, temperature
 * scale, sample period and how often the sensor communicates. On Load, the sample-rate list is
 * built, then getsettings reads the database rows into globalclass and fills the controls from
 * them. Both drop-downs are panels of small named rows whose name suffix carries a number of
 * seconds; a click decodes that suffix, updates currentSampleRateIndex or accun, and rebuilds the
 * communication list so it only offers intervals at least as long as the sample period.
 * Temperature limits in globalclass are converted between °C and °F as the scale toggles. Next
 * validates the name, writes the choices back through saveglobs and asks the parent to show the
 * next page, while Back and Cancel ask the parent to hide this one. Paired on/off picture boxes
 * act as buttons: hiding the off picture reveals the on picture at the same spot.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace WiFi_TH
{
    public partial class wifisettings : Form
    {
        /// <summary>
        /// Owning window: this form calls its hidewifisettings and showwifisensorset, sets its
        /// Cursor, and stores or releases the FormFreezer held in its ff field.
        /// </summary>
        outerwin m_parent;
        int checkit = 0;
        int retryval = 0;
        /// <summary>
        /// Seconds between communications with the PC, chosen in the second drop-down. At load it
        /// is sample period × samples per communication. accunit_TextChanged reads it to pick the
        /// battery picture, so it must be assigned before accunit.Text changes.
        /// </summary>
        int accun = 0;
        /// <summary>
        /// Re-entry guard for colorSlider1_ValueChanged.
        /// </summary>
        bool ignoreme = false;
        /// <summary>
        /// Label lists filled by populateSampleRateStrings and populateAccStrings. They are created
        /// in startpage_Load and stay null until the form loads.
        /// </summary>
        List<String> sampleRateStrings;
        List<String> accRateStrings;
        /// <summary>
        /// Despite its name, on the popSampleRates path this holds the sample period in seconds
        /// (10, 30, 60 … 43200), taken from a clicked row's name suffix or from
        /// globalclass.sampleperiod. It is -1 until one of those sets it. It filters the
        /// communication list and is the divisor that turns accun into samples per communication.
        /// </summary>
        private int currentSampleRateIndex = -1;
        private int currentAccIndex = -1;

        /// <summary>
        /// Builds the controls from InitializeComponent, then restyles them from Config: the theme
        /// colour for the heading and step numbers, themed pictures for the name and scale steps,
        /// and the word sensor in three labels swapped for Config's names. Sections 2 and 3 can be
        /// hidden as a whole. When they are, saveglobs takes those values from Config instead of
        /// from the hidden controls (see newGetSample and newGetAccSample).
        /// </summary>
        public wifisettings(outerwin outr)
        {
            InitializeComponent();

            // Flicker free
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer |
                          ControlStyles.AllPaintingInWmPaint |
                          ControlStyles.UserPaint, true);

            m_parent = outr;
            this.BackgroundImage = new Bitmap(WiFi_TH.Properties.Resources.backgroundbig);            
            this.BackgroundImageLayout = ImageLayout.Stretch;
            
            // Overrides the fixed green set in InitializeComponent with the configured theme
            // colour.
            label1.ForeColor = Config.getColour();
            label8.ForeColor = Config.getColour();
            label9.ForeColor = Config.getColour();
            label10.ForeColor = Config.getColour();
            label12.ForeColor = Config.getColour();
            pictureBox7.Image = Config.getImg("sensorname");

            // Replace is case-sensitive: label2 contains "Sensor" while labels 6 and 13 contain
            // lowercase "sensor", so each call matches its own label's text.
            label2.Text = label2.Text.Replace("Sensor", Config.sensortitlename);
            label6.Text = label6.Text.Replace("sensor", Config.sensorname);
            label13.Text = label13.Text.Replace("sensor", Config.sensorname);
            // Each on/off pair shares one location, with the off picture in front. Showing or
            // hiding the off picture therefore decides which state the user sees.
            tempc_off.Image = Config.getImg("temp1off");
            tempc_on.Image = Config.getImg("temp1on");
            tempf_off.Image = Config.getImg("temp2off");
            tempf_on.Image = Config.getImg("temp2on");

            // Section 2 is the sample-rate step: step number 3, its labels, its drop-down and the
            // divider line below it.
            if (Config.hideSection(2))
            {
                pictureBox3.Visible = false;
                label5.Visible = false;
                label6.Visible = false;
                label10.Visible = false;
                sampleunit.Visible = false;
                timelistbox.Visible = false;
                pictureBox4.Visible = false;
            }

            // Section 3 is the communication-interval step together with the battery picture.
            if (Config.hideSection(3))
            {
                batlevel.Visible = false;
                label7.Visible = false;
                label12.Visible = false;
                label13.Visible = false;
                accunit.Visible = false;
                accListBox.Visible = false;
            }
        }

        /// <summary>
        /// Order matters here. Both label lists must exist before getsettings reaches
        /// populateAccStrings, which adds to accRateStrings. popSampleRates must also build the
        /// sample rows before any click looks them up by name. Both drop-downs start hidden and
        /// open only through timelistbox_Click or acclistbox_Click.
        /// </summary>
        private void startpage_Load(object sender, EventArgs e)
        {
            sampleRateStrings = new List<String>();
            accRateStrings = new List<String>();
            popSampleRates();
            getsettings();
            System.Drawing.Drawing2D.GraphicsPath pth = new System.Drawing.Drawing2D.GraphicsPath();
            pth.AddPolygon(new Point[] { new Point(0, 55), new Point(10, 35), new Point(20, 55), });
            sampleListPanel.Visible = false;
            accListPanel.Visible = false;
        }

        /// <summary>
        /// Builds the eight fixed sample-rate choices 20 pixels apart, so the rows sit at tops 0,
        /// 20 … 140. The id passed is the period in seconds, so the rows are named sampleRatePnl_10
        /// … sampleRatePnl_43200 and a click yields seconds directly. Clearing first stops a
        /// rebuild from stacking rows with duplicate names.
        /// </summary>
        private void popSampleRates()
        {
            int top = 0;
            sampleListPanel.Controls.Clear();
            createPanelForItem(10, top, "10 Seconds", "sampleRatePnl_", "sampleRateLbl_", sampleListPanel);
            top += 20;
            createPanelForItem(30, top, "30 Seconds", "sampleRatePnl_", "sampleRateLbl_", sampleListPanel);
            top += 20;
            createPanelForItem(60, top, "1 Minute", "sampleRatePnl_", "sampleRateLbl_", sampleListPanel);
            top += 20;
            createPanelForItem(300, top, "5 Minutes", "sampleRatePnl_", "sampleRateLbl_", sampleListPanel);
            top += 20;            
            createPanelForItem(1800, top, "30 Minutes", "sampleRatePnl_", "sampleRateLbl_", sampleListPanel);
            top += 20;
            createPanelForItem(3600, top, "1 Hour", "sampleRatePnl_", "sampleRateLbl_", sampleListPanel);
            top += 20;
            createPanelForItem(21600, top, "6 Hours", "sampleRatePnl_", "sampleRateLbl_", sampleListPanel);
            top += 20;
            createPanelForItem(43200, top, "12 Hours", "sampleRatePnl_", "sampleRateLbl_", sampleListPanel);
        }

        /// <summary>
        /// Adds one clickable row: a 91×22 panel named panelName+i, holding a label named
        /// labelName+i, placed at toppos. Rows are 22 high but spaced 20 apart, so each overlaps
        /// the next by 2 pixels. The click handlers recover i by splitting the name at '_' and
        /// reading the second part, so a prefix must contain exactly one underscore, at its end.
        /// </summary>
        private void createPanelForItem(int i, int toppos, String itemText, String panelName, String labelName, Panel panel)
        {
            Panel pnl = new Panel();
            pnl.Width = 91;
            pnl.Height = 22;
            pnl.BackColor = Color.FromArgb(35, 31, 32);
            pnl.Left = 2;
            pnl.Top = toppos;
            pnl.Name = panelName + i;
            Label lbl = new Label();
            lbl.Text = itemText;
            Font newFont = new Font("Franklin Gothic Medium", 10);
            lbl.Font = newFont;
            lbl.ForeColor = Color.White;
            lbl.AutoSize = true;
            lbl.Top = 5;
            lbl.Left = 2;
            lbl.Name = labelName + i;

            // Only these two prefixes get handlers; rows built with any other prefix ignore
            // clicks. Both the panel and its label are wired so a click on the text counts too.
            if (panelName.Equals("sampleRatePnl_"))
            {
                lbl.Click += new EventHandler(sampleRateItem_Click);
                pnl.Click += new EventHandler(sampleRateItem_Click);
            }
            else if (panelName.Equals("accRatePnl_"))
            {
                lbl.Click += new EventHandler(accRateItem_Click);
                pnl.Click += new EventHandler(accRateItem_Click);
            }
            pnl.Controls.Add(lbl);
            panel.Controls.Add(pnl);

        }

        /// <summary>
        /// Builds an alternative list of 121 rows named by position rather than by seconds.
        /// Positions 0–49 read "10 seconds" to "59 seconds", 50–108 read "1 minutes" to "59
        /// minutes", and 109–120 read "1 hours" to "12 hours". convertSampleIndexToSampleriod turns
        /// these positions back into seconds.
        /// </summary>
        private void populateSampleRateStrings()
        {
            int top = 0;
            sampleListPanel.Controls.Clear();
            String labelString = "";
            for (int i = 0; i < 50; i++)
            {
                // Seconds band: position i shows i+10, so 0 gives "10 seconds" and 49 gives "59
                // seconds".
                labelString = (i + 10).ToString() + " seconds";
                sampleRateStrings.Add(labelString);
                createPanelForItem(i, top, labelString, "sampleRatePnl_", "sampleRateLbl_", sampleListPanel);
                top += 20;
            }
            for (int i = 50; i < 109; i++)
            {
                // Minutes band: 50 + 10 − 59 = 1 minute, and position 108 gives 59 minutes.
                labelString = (i + 10 - 59).ToString() + " minutes";
                sampleRateStrings.Add(labelString);
                createPanelForItem(i, top, labelString, "sampleRatePnl_", "sampleRateLbl_", sampleListPanel);
                top += 20;
            }
            for (int i = 109; i < 121; i++)
            {
                // Hours band: 109 + 10 − 118 = 1 hour, and position 120 gives 12 hours.
                labelString = (i + 10 - 59 - 59).ToString() + " hours";
                sampleRateStrings.Add(labelString);
                createPanelForItem(i, top, labelString, "sampleRatePnl_", "sampleRateLbl_", sampleListPanel);
                top += 20;
            }
        }

        /// <summary>
        /// Handles a click on a sample-rate row or on its label. The sender is cast to Panel first;
        /// a Label sender throws InvalidCastException, which drops into the second attempt. If both
        /// attempts fail, idString stays -1.
        /// </summary>
        private void sampleRateItem_Click(object sender, EventArgs e)
        {
            String[] text;
            int idString = -1;
            Label selectedLabel;
            Panel selectedPanel;
            try
            {
                selectedPanel = (Panel)sender;
                String senderString = selectedPanel.Name;
                text = senderString.Split('_');
                idString = Convert.ToInt32(text[1]);
            }
            catch
            {
                try
                {
                    selectedLabel = (Label)sender;
                    String senderString = selectedLabel.Name;
                    text = senderString.Split('_');
                    idString = Convert.ToInt32(text[1]);
                }
                catch 
                { 
                }
            }
            // The decoded number becomes both the form's current period and
            // globalclass.sampleperiod.
            currentSampleRateIndex = idString;
            globalclass.sampleperiod = currentSampleRateIndex;
            // Finds the row again by rebuilding its name, so idString must match a suffix created
            // by popSampleRates.
            sampleunit.Text = sampleListPanel.Controls["sampleRatePnl_" + idString].Controls["sampleRateLbl_" + idString].Text;
            // Rebuilds the communication list so it only offers intervals at least as long as the
            // new sample period.
            populateAccStrings();
            // A communication interval shorter than the new period is raised to equal it. With
            // accun 600 and a new period of 1800, accun becomes 1800 and the box reads "30
            // Minutes". The text change also refreshes the battery picture. globalclass.nosamples
            // is left for saveglobs to recompute.
            if (accun < currentSampleRateIndex)
            {
                accun = currentSampleRateIndex;
                if (accun == 60) {
                    accunit.Text = ((accun / 60).ToString()) + " Minute";
                }
                else if (accun < 3600)
                {
                    accunit.Text = ((accun / 60).ToString()) + " Minutes";
                }
                else if (accun == 3600)
                {
                    accunit.Text = ((accun / 60 / 60).ToString()) + " Hour";
                }
                else
                {
                    accunit.Text = ((accun / 60 / 60).ToString()) + " Hours";
                }
            }            
            // Closes the drop-down once a choice is made.
            sampleListPanel.Visible = false;
        }

        /// <summary>
        /// Period that saveglobs stores: Config's fixed value when the sample step is hidden,
        /// otherwise the one chosen on this form.
        /// </summary>
        private int newGetSample()
        {
            if (Config.hideSection(2))
            {
                return Config.sampleperiod;
            }
            return currentSampleRateIndex;
        }

        /// <summary>
        /// Turns a position from populateSampleRateStrings into seconds. Positions 0–49 add 10 (0 →
        /// 10 s). Positions 50–108 become minutes × 60 (50 → 60 s, 108 → 3540 s). Positions 109–120
        /// become hours × 3600 (109 → 3600 s, 120 → 43200 s). Negative or larger inputs come back
        /// unchanged.
        /// </summary>
        int convertSampleIndexToSampleriod(int i)
        {
            if (i >= 0 && i < 50)
            {
                i += 10;
            }
            else if (i >= 0 && i < 109)
            {
                i = (i + 10 - 59) * 60;
            }
            else if (i >= 0 && i < 121)
            {
                i = (i + 10 - 59 - 59) * 60 * 60;
            }
            return i;
        }

        /// <summary>
        /// Maps seconds toward a list position. 10–59 s subtract 10 (30 → 20). 60–3599 s return
        /// whole minutes plus 49 and also store a position in currentSampleRateIndex (300 → 5 + 49
        /// = 54). From 3600 up to 215999 s the input is returned unchanged and only
        /// currentSampleRateIndex is written (3600 → 0 + 0 − 10 + 118 + 1 = 109). Below 10 or from
        /// 216000 upward the result is -1.
        /// </summary>
        int convertSampleriodToSampleIndex(int i)
        {
            if (i >= 10 && i < 60)
            {
                i -= 10;
            }
            else if (i >= 10 && i < (60*60))
            {
                double convMin = Math.Floor((double)i / 60);
                double residualSec = i % 60;
                int offSetSec = (int)(Math.Round(60 * residualSec));
                int accumNoTimesLooped = (int)(Math.Floor(convMin)) + offSetSec - 10 + 59;
                currentSampleRateIndex = accumNoTimesLooped;
                double srMinutes = (double)i / 60;
                i = ((int)(Math.Floor(convMin))) + 59 - 10;
            }
            else if (i > 10 && i < (60 * 60 * 60))
            {
                double convMin = Math.Floor((double)i / 60);
                double residualSec = i % 60;
                int offSetSec = (int)(Math.Round(60 * residualSec));
                double convHour = Math.Floor((double)offSetSec / 60);
                double residualMin = offSetSec % 60;
                int offSetMin = (int)(Math.Round(60 * residualMin));
                int accumNoTimesLooped = (int)(Math.Floor(convHour)) + offSetMin - 10 + 59 + 59 + (int)(Math.Floor((double)convMin / 60));
                currentSampleRateIndex = accumNoTimesLooped;
                double srHours = (double)i / 60 / 60;
            }
            else
            {
                return -1;
            }
            return i;
        }

        /// <summary>
        /// Turns one of the eight preset periods, in seconds, into the text shown in the sample
        /// box, matching the labels popSampleRates creates. Any other value falls back to "10
        /// Seconds" and leaves currentSampleRateIndex as it was.
        /// </summary>
        String convertSampleIndexToCorrespondingString(int i)
        {
            String stringfied = "";
            if (i == 10)
            {
                stringfied = "10 Seconds";
            }
            else if (i == 30)
            {
                stringfied = "30 Seconds";
            }
            else if (i == 60)
            {
                stringfied = "1 Minute";
            }
            else if (i == 300)
            {
                stringfied = "5 Minutes";
            }
            else if (i == 1800)
            {
                stringfied = "30 Minutes";
            }
            else if (i == 3600)
            {
                stringfied = "1 Hour";
            }
            else if(i == 21600) {
                stringfied = "6 Hours";
            }
            else if (i == 43200)
            {
                stringfied = "12 Hours";
            }
            else
            {
                // Overwritten straight away, because both callers assign the returned string to
                // sampleunit.Text.
                sampleunit.Text = "10";
                stringfied = "10 Seconds";
            }
            return stringfied;
        }

        /// <summary>
        /// Rebuilds the communication list from a fixed table of seconds, keeping only entries at
        /// least as long as the current sample period. Each row's name carries its seconds, so
        /// accRateItem_Click reads the interval straight from it. The panel is then resized to fit
        /// and moved so its bottom meets the top of accListBox, making it open upward. With a 300 s
        /// period, 13 of 15 entries remain: height is 13 × 20 + 5 = 265 and top is 360 − 265 = 95.
        /// </summary>
        private void populateAccStrings()
        {
            int top = 0;            
            // Clearing first keeps repeated calls from stacking rows with duplicate names.
            accListPanel.Controls.Clear();
            String labelString = "";
            int[] sampleRates = { 60, 120, 300, 600, 900, 1800, 3600, 5400, 7200, 10800, 14400, 18000, 21600, 43200, 86400 };
            int actual = 0;
            foreach (int i in sampleRates)
            {
                if (i >= currentSampleRateIndex)
                {
                    actual++;
                    if (i == 60)
                    {
                        // Only 60 s takes the singular form, "1 Minute".
                        labelString = ((i/60).ToString()) + " Minute";
                    }
                    else if (i < 3600)
                    {
                        // Below an hour, whole minutes: 900 → "15 Minutes", 1800 → "30 Minutes".
                        labelString = ((i / 60).ToString()) + " Minutes";
                    }
                    else if (i == 3600)
                    {
                        labelString = ((i / 60 / 60).ToString()) + " Hour";
                    }
                    else
                    {
                        // Hours are divided as a double, so 5400 → "1.5 Hours" and 86400 → "24
                        // Hours".
                        labelString = (Convert.ToDouble((double)Convert.ToDouble(i, CultureInfo.InvariantCulture) / 60 / 60, CultureInfo.InvariantCulture)).ToString() + " Hours";
                    }
                    accRateStrings.Add(labelString);
                    createPanelForItem(i, top, labelString, "accRatePnl_", "accRateLbl_", accListPanel);
                    top += 20;
                    
                }
            }
            // 20 pixels per row plus a 5-pixel margin; with all 15 entries this is 305.
            accListPanel.Height = (actual) * 20 + 5;
            // Placing the panel above the drop-down box depends on accListBox.Top set in
            // InitializeComponent.
            accListPanel.Top = (accListBox.Top) - (accListPanel.Height);
        }

        /// <summary>
        /// Handles a click on a communication row or its label. It decodes the interval in seconds
        /// from the name suffix the same way sampleRateItem_Click does: Panel cast first, then
        /// Label, and -1 if both fail.
        /// </summary>
        private void accRateItem_Click(object sender, EventArgs e)
        {
            String[] text;
            int idString = -1;
            Label selectedLabel;
            Panel selectedPanel;
            try
            {
                selectedPanel = (Panel)sender;
                String senderString = selectedPanel.Name;
                text = senderString.Split('_');
                idString = Convert.ToInt32(text[1]);
            }
            catch
            {
                try
                {
                    selectedLabel = (Label)sender;
                    String senderString = selectedLabel.Name;
                    text = senderString.Split('_');
                    idString = Convert.ToInt32(text[1]);
                }
                catch
                {
                }
            }
            accun = idString;
            // Samples per communication uses integer division by the current period, so 1800 / 300
            // = 6 and 5400 / 3600 = 1. The period must already be set by getsettings or a sample
            // click.
            globalclass.nosamples = accun / currentSampleRateIndex;
            // Same label rules as populateAccStrings, so the box reads the same as the chosen row.
            // Setting the text also triggers accunit_TextChanged, which updates the battery
            // picture.
            if (accun == 60)
            {
                accunit.Text = ((accun / 60).ToString()) + " Minute";
            }
            else if (accun < 3600)
            {
                accunit.Text = ((accun / 60).ToString()) + " Minutes";
            }
            else if (accun == 3600)
            {
                accunit.Text = ((accun / 60 / 60).ToString()) + " Hour";
            }
            else
            {
                accunit.Text = (Convert.ToDouble((double)Convert.ToDouble(accun, CultureInfo.InvariantCulture) / 60 / 60, CultureInfo.InvariantCulture)).ToString() + " Hours";
            }

            // Closes the list once an interval is picked.
            accListPanel.Visible = false;
        }

        /// <summary>
        /// Samples per communication for saveglobs: Config's value when the communication step is
        /// hidden, otherwise accun divided by the period with the remainder dropped.
        /// </summary>
        private int newGetAccSample()
        {
            if (Config.hideSection(3))
            {
                return Config.nosamples;
            }
            return ((accun / currentSampleRateIndex));
        }

        private void accScrollBar_Scroll(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Hides the nettick_ child of each connection_0 … connection_N−1 control in
        /// sampleListPanel, where N is sampleRateStrings.Count, then shows only the one for
        /// sensorin. It relies on sampleListPanel holding controls with those names.
        /// </summary>
        public void selectnetwork(int sensorin)
        {
            for (int j = 0; j < sampleRateStrings.Count; j++)
            {
                sampleListPanel.Controls["connection_" + j].Controls["nettick_" + j].Visible = false;
            }
            sampleListPanel.Controls["connection_" + sensorin].Controls["nettick_" + sensorin].Visible = true;
        }

        /// <summary>
        /// Loads settings into globalclass and the controls. globalclass.sensorlistvals holds
        /// either one sensor number or several joined by commas. For one sensor it reads that
        /// sensor's row from sensors and, when present, from sensorsup; most values come from
        /// sensorsup when that row exists. For a group it applies fixed defaults, the first
        /// sensor's type and the lowest firmware among them. If any temperature limit came from a
        /// plain column, convTemps2 runs at the end.
        /// </summary>
        public void getsettings()
        {
            // Set when a *_label column cannot be converted and the plain limit column is read
            // instead.
            bool convflag = false;
            String[] sensarr;
            // No comma means a single sensor number.
            if (globalclass.sensorlistvals.IndexOf(",") < 0)
            {
                DataSet dsUser = new DataSet();
                // Columns are read both by name and by position. Positions follow this SELECT
                // list: 0 sensorname, 1 sampleperiod, 2 nosamples, 3 tempmax, 4 tempmin, 5
                // humidmax, 6 humidmin, 7–10 the four alarm columns, 11 tempunit, 12
                // tempalarmhold, 13 humidalarmhold. Reordering the list changes what those index
                // reads return.
                OleDbDataAdapter dscmd = new OleDbDataAdapter("SELECT sensorname, sampleperiod, nosamples, tempmax, tempmin, humidmax, humidmin, tempmaxalarm, tempminalarm, humidmaxalarm, humidminalarm, tempunit, tempalarmhold, humidalarmhold, sensortype, firmwareversion, probetype, alarmdelay, audit, probetype2, channel2alarmdelay, tempmin_label, tempmax_label, humidmin_label, humidmax_label, maxnoprobes, ch1name, ch2name from sensors where sensorno = ?", globalclass.dbconn);
                dscmd.SelectCommand.Parameters.AddWithValue("@sensorno", globalclass.sensorlistvals);
                dscmd.Fill(dsUser);

                DataSet dsUserup = new DataSet();
                // sensorsup uses its own column order: 0 sensorname, 1 tempminalarm, 2 tempmin, 3
                // tempmaxalarm, 4 tempmax, 5 humidminalarm, 6 humidmin, 7 humidmaxalarm, 8
                // humidmax, 9 sampleperiod. The positional reads of currRowup below use these
                // numbers.
                dscmd = new OleDbDataAdapter("SELECT sensorname,tempminalarm,tempmin,tempmaxalarm,tempmax,humidminalarm,humidmin,humidmaxalarm,humidmax,sampleperiod, probetype, alarmdelay, audit, probetype2, channel2alarmdelay, tempmin_label, tempmax_label, humidmin_label, humidmax_label, nosamples, ch1name, ch2name from sensorsup where sensorsup.sensorno = ?", globalclass.dbconn);
                dscmd.SelectCommand.Parameters.AddWithValue("@sensorno", globalclass.sensorlistvals);
                // Errors from the sensorsup query are swallowed here.
                try
                {
                    dscmd.Fill(dsUserup);
                }
                catch { }
                dscmd.Dispose();

                // Row 0 is read without a count check, so the sensors row must exist.
                DataRow currRow = dsUser.Tables[0].Rows[0];

                // Kept in its stored case for the switch below and lowered afterwards.
                globalclass.sensortype = currRow["sensortype"].ToString();

                DataRow currRowup = null;
                // With no sensorsup row, currRowup stays null and every value comes from sensors.
                if (dsUserup.Tables[0].Rows.Count > 0)
                {
                    currRowup = dsUserup.Tables[0].Rows[0];
                }
                // The sensorsup row takes precedence for name, sample period and sample count.
                if (currRowup != null)
                {
                    globalclass.sensorname = currRowup[0].ToString().Trim();
                }
                else
                {
                    globalclass.sensorname = currRow[0].ToString().Trim();
                }
                if (currRowup != null)
                {
                    globalclass.sampleperiod = Convert.ToInt32(currRowup[9]);
                }
                else
                {
                    globalclass.sampleperiod = Convert.ToInt32(currRow[1]);
                }
                if (currRowup != null)
                {
                    globalclass.nosamples = Convert.ToInt32(currRowup["nosamples"]);
                }
                else
                {
                    globalclass.nosamples = Convert.ToInt32(currRow[2]);
                }

                // Channel names by model. Case matters because the type is not yet lowered, which
                // is why "El-WiFi-TH" is listed next to "EL-WiFi-TH".
                switch (globalclass.sensortype)
                {
                    case "EL-WiFi-TP":
                    case "EL-WiFi-TP+":
                    case "EL-WiFi-TC":
                    case "EL-WiFi-T":
                    case "EL-WiFi-T+":
                        globalclass.channel1name = "Temperature";
                        break;
                    case "El-WiFi-TH":
                    case "EL-WiFi-TH":
                    case "EL-WiFi-TH+":
                        globalclass.channel1name = "Temperature";
                        globalclass.channel2name = "Humidity";
                        break;
                    case "EL-WiFi-DTC":
                    case "EL-WiFi-DTP+":
                        // For two-channel models the display name comes from sensorsup when set
                        // there, and origchannel1name holds the sensors value (empty when null).
                        // Without a sensorsup name both come from sensors. With neither, the name
                        // defaults to "Ch1 Temperature". Channel 2 below follows the same rules.
                        if (currRowup != null)
                        {
                            if (currRowup["ch1name"] != DBNull.Value)
                            {
                                globalclass.channel1name = currRowup["ch1name"].ToString().Trim();
                                if (currRow["ch1name"] != DBNull.Value)
                                {
                                    globalclass.origchannel1name = currRow["ch1name"].ToString().Trim();
                                }
                                else
                                {
                                    globalclass.origchannel1name = "";
                                }
                            }
                            else if (currRow["ch1name"] != DBNull.Value)
                            {
                                globalclass.channel1name = currRow["ch1name"].ToString().Trim();
                                globalclass.origchannel1name = globalclass.channel1name;
                            }
                            else
                            {
                                globalclass.channel1name = "Ch1 Temperature";
                                globalclass.origchannel1name = "";
                            }
                        }
                        else
                        {
                            if (currRow["ch1name"] != DBNull.Value)
                            {
                                globalclass.channel1name = currRow["ch1name"].ToString().Trim();
                                globalclass.origchannel1name = globalclass.channel1name;
                            }
                            else
                            {
                                globalclass.channel1name = "Ch1 Temperature";
                                globalclass.origchannel1name = "";
                            }
                        }
                        if (currRowup != null)
                        {
                            if (currRowup["ch2name"] != DBNull.Value)
                            {
                                globalclass.channel2name = currRowup["ch2name"].ToString().Trim();
                                if (currRow["ch2name"] != DBNull.Value)
                                {
                                    globalclass.origchannel2name = currRow["ch2name"].ToString().Trim();
                                }
                                else
                                {
                                    globalclass.origchannel2name = "";
                                }
                            }
                            else if (currRow["ch2name"] != DBNull.Value)
                            {
                                globalclass.channel2name = currRow["ch2name"].ToString().Trim();
                                globalclass.origchannel2name = globalclass.channel2name;
                            }
                            else
                            {
                                globalclass.channel2name = "Ch2 Temperature";
                                globalclass.origchannel2name = "";
                            }
                        }
                        else
                        {
                            if (currRow["ch2name"] != DBNull.Value)
                            {
                                globalclass.channel2name = currRow["ch2name"].ToString().Trim();
                                globalclass.origchannel2name = globalclass.channel2name;
                            }
                            else
                            {
                                globalclass.channel2name = "Ch2 Temperature";
                                globalclass.origchannel2name = "";
                            }
                        }
                        break;
                    default:
                        globalclass.channel1name = "";
                        globalclass.channel2name = "";
                        break;
                }

                // From here on, type checks compare lowercase text.
                globalclass.sensortype = globalclass.sensortype.ToLower();
                // Both probe counts are taken from the same maxnoprobes column.
                globalclass.noprobes = Convert.ToInt32(currRow["maxnoprobes"]);
                globalclass.noprobes2 = Convert.ToInt32(currRow["maxnoprobes"]);
                // Temperature limits prefer the *_label columns. A DBNull or unconvertible label
                // throws, and then the plain column is read instead (currRowup[4] or currRow[3]
                // for the maximum), which sets convflag.
                if (currRowup != null)
                {
                    try
                    {
                        globalclass.tempmax = Convert.ToSingle(currRowup["tempmax_label"], CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                        convflag = true;
                        globalclass.tempmax = Convert.ToSingle(currRowup[4], CultureInfo.InvariantCulture);
                    }
                }
                else
                {
                    try
                    {
                        globalclass.tempmax = Convert.ToSingle(currRow["tempmax_label"], CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                        convflag = true;
                        globalclass.tempmax = Convert.ToSingle(currRow[3], CultureInfo.InvariantCulture);
                    }
                }
                // Minimum limit: the same fallback, using sensorsup position 2 or sensors position
                // 4.
                if (currRowup != null)
                {
                    try
                    {
                        globalclass.tempmin = Convert.ToSingle(currRowup["tempmin_label"], CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                        convflag = true;
                        globalclass.tempmin = Convert.ToSingle(currRowup[2], CultureInfo.InvariantCulture);
                    }
                }
                else
                {
                    try
                    {
                        globalclass.tempmin = Convert.ToSingle(currRow["tempmin_label"], CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                        convflag = true;
                        globalclass.tempmin = Convert.ToSingle(currRow[4], CultureInfo.InvariantCulture);
                    }
                }

                // Humidity models read humidity limits. These fallbacks do not set convflag, so
                // humidity values are never passed through convTemps2.
                if (currRow["sensortype"].ToString().ToLower() == "el-wifi-th" || currRow["sensortype"].ToString().ToLower() == "el-wifi-th+")
                {
                    if (currRowup != null)
                    {
                        try
                        {
                            globalclass.humidmax = Convert.ToSingle(currRowup["humidmax_label"]);
                            globalclass.humidmin = Convert.ToSingle(currRowup["humidmin_label"]);
                        }
                        catch
                        {
                            globalclass.humidmax = Convert.ToInt32(currRowup[8]);
                            globalclass.humidmin = Convert.ToInt32(currRowup[6]);
                        }
                    }
                    else
                    {
                        try
                        {
                            globalclass.humidmax = Convert.ToSingle(currRow["humidmax_label"]);
                            globalclass.humidmin = Convert.ToSingle(currRow["humidmin_label"]);
                        }
                        catch
                        {
                            globalclass.humidmax = Convert.ToInt32(currRow[5]);
                            globalclass.humidmin = Convert.ToInt32(currRow[6]);
                        }
                    }
                }
                else if (currRow["sensortype"].ToString().ToLower() == "el-wifi-dtc" || currRow["sensortype"].ToString().ToLower().Contains("dtp"))
                {
                    // Two-temperature models keep the second channel's limits in the humidity
                    // columns and read them into tempmax2/tempmin2. A fallback here does set
                    // convflag.
                    if (currRowup != null)
                    {
                        try
                        {
                            globalclass.tempmax2 = Convert.ToDouble(currRowup["humidmax_label"]);
                            globalclass.tempmin2 = Convert.ToDouble(currRowup["humidmin_label"]);
                        }
                        catch
                        {
                            convflag = true;
                            globalclass.tempmax2 = Convert.ToDouble(currRowup[8]);
                            globalclass.tempmin2 = Convert.ToDouble(currRowup[6]);
                        }
                    }
                    else
                    {
                        try
                        {
                            globalclass.tempmax2 = Convert.ToDouble(currRow["humidmax_label"]);
                            globalclass.tempmin2 = Convert.ToDouble(currRow["humidmin_label"]);
                        }
                        catch
                        {
                            convflag = true;
                            globalclass.tempmax2 = Convert.ToDouble(currRow[5]);
                            globalclass.tempmin2 = Convert.ToDouble(currRow[6]);
                        }
                    }
                }
                else
                {
                    // Single-channel models clear the humidity limits.
                    globalclass.humidmax = 0;
                    globalclass.humidmin = 0;
                }
                // A null firmware version counts as "1".
                if (currRow["firmwareversion"] != DBNull.Value)
                {
                    globalclass.minsensorfv = currRow["firmwareversion"].ToString();
                }
                else
                {
                    globalclass.minsensorfv = "1";
                }

                // Keeps only dots and decimal digits so the version parses as a number: "v3.10b"
                // becomes "3.10".
                string sfvstring = "";
                for (int fvchar = 0; fvchar < globalclass.minsensorfv.Length; fvchar++)
                {
                    if (globalclass.minsensorfv.Substring(fvchar, 1) == ".")
                    {
                        sfvstring += ".";
                    }
                    else
                    {
                        try
                        {
                            // Convert.ToByte accepts a single character only if it is a digit;
                            // anything else throws and is dropped.
                            Byte tst = Convert.ToByte(globalclass.minsensorfv.Substring(fvchar, 1));
                            sfvstring += tst.ToString();
                        }
                        catch { }
                    }

                }
                globalclass.minsensorfv = sfvstring;
                
                // If probe type cannot be read, the error is ignored and globalclass keeps its
                // earlier value.
                try
                {
                    if (currRowup != null)
                    {
                        globalclass.probetype = Convert.ToInt32(currRowup["probetype"]);
                    }
                    else
                    {
                        globalclass.probetype = Convert.ToInt32(currRow["probetype"]);
                    }
                }
                catch { }
                // Alarm columns by position: sensorsup 3/1 for temperature and 7/5 for the second
                // channel, sensors 7/8 and 9/10. Two-temperature models put the second channel
                // into tempmaxalarm2/tempminalarm2. A failure anywhere in this block skips every
                // later assignment in it, including tempunit and the hold values.
                try
                {
                    if (currRowup != null)
                    {
                        globalclass.tempmaxalarm = Convert.ToInt32(currRowup[3]);
                        globalclass.tempminalarm = Convert.ToInt32(currRowup[1]);
                        if (currRow["sensortype"].ToString().ToLower() == "el-wifi-th" || currRow["sensortype"].ToString().ToLower() == "el-wifi-th+")
                        {
                            globalclass.humidmaxalarm = Convert.ToInt32(currRowup[7]);
                            globalclass.humidminalarm = Convert.ToInt32(currRowup[5]);
                        }
                        else if (currRow["sensortype"].ToString().ToLower() == "el-wifi-dtc" || currRow["sensortype"].ToString().ToLower().Contains("dtp"))
                        {
                            globalclass.tempmaxalarm2 = Convert.ToInt32(currRowup[7]);
                            globalclass.tempminalarm2 = Convert.ToInt32(currRowup[5]);
                        }
                        else
                        {
                            globalclass.humidmaxalarm = 0;
                            globalclass.humidminalarm = 0;
                        }
                    }
                    else
                    {
                        globalclass.tempmaxalarm = Convert.ToInt32(currRow[7]);
                        globalclass.tempminalarm = Convert.ToInt32(currRow[8]);
                        if (currRow["sensortype"].ToString().ToLower() == "el-wifi-th" || currRow["sensortype"].ToString().ToLower() == "el-wifi-th+")
                        {
                            globalclass.humidmaxalarm = Convert.ToInt32(currRow[9]);
                            globalclass.humidminalarm = Convert.ToInt32(currRow[10]);
                        }
                        else if (currRow["sensortype"].ToString().ToLower() == "el-wifi-dtc" || currRow["sensortype"].ToString().ToLower().Contains("dtp"))
                        {
                            globalclass.tempmaxalarm2 = Convert.ToInt32(currRow[9]);
                            globalclass.tempminalarm2 = Convert.ToInt32(currRow[10]);
                        }
                        else
                        {
                            globalclass.humidmaxalarm = 0;
                            globalclass.humidminalarm = 0;
                        }
                    }

                    // Scale and hold settings always come from sensors. humidalarmhold and
                    // tempalarmhold2 share column 13.
                    globalclass.tempunit = Convert.ToInt32(currRow[11]);
                    globalclass.tempalarmhold = Convert.ToInt32(currRow[12]);
                    globalclass.humidalarmhold = Convert.ToInt32(currRow[13]);
                    globalclass.tempalarmhold2 = Convert.ToInt32(currRow[13]);
                }
                catch { }
                // The el-wifi-tc model reads probe type, audit and alarm delay, from sensorsup
                // when that row exists.
                if (currRow["sensortype"].ToString().ToLower() == "el-wifi-tc")
                {
                    if (currRowup != null)
                    {
                        globalclass.probetype = Convert.ToInt32(currRowup["probetype"]);
                        globalclass.audit = Convert.ToByte(currRowup["audit"]);
                        globalclass.alarmdelay = Convert.ToInt32(currRowup["alarmdelay"]);
                    }
                    else
                    {
                        globalclass.probetype = Convert.ToInt32(currRow["probetype"]);
                        globalclass.audit = Convert.ToByte(currRow["audit"]);
                        globalclass.alarmdelay = Convert.ToInt32(currRow["alarmdelay"]);
                    }
                }
                else if (currRow["sensortype"].ToString().ToLower() == "el-wifi-dtc" || currRow["sensortype"].ToString().ToLower().Contains("dtp"))
                {
                    // Two-channel models also read the second probe type and a second alarm delay.
                    // The delay falls back to 0 if its column cannot be converted.
                    if (currRowup != null)
                    {
                        globalclass.probetype = Convert.ToInt32(currRowup["probetype"]);
                        globalclass.audit = Convert.ToByte(currRowup["audit"]);
                        globalclass.alarmdelay = Convert.ToInt32(currRowup["alarmdelay"]);
                        globalclass.probetype2 = Convert.ToInt32(currRowup["probetype2"]);
                        try
                        {
                            globalclass.alarmdelay2 = Convert.ToInt32(currRowup["channel2alarmdelay"]);
                        }
                        catch
                        {
                            globalclass.alarmdelay2 = 0;
                        }
                    }
                    else
                    {
                        globalclass.probetype = Convert.ToInt32(currRow["probetype"]);
                        globalclass.audit = Convert.ToByte(currRow["audit"]);
                        globalclass.alarmdelay = Convert.ToInt32(currRow["alarmdelay"]);
                        globalclass.probetype2 = Convert.ToInt32(currRow["probetype2"]);
                        try
                        {
                            globalclass.alarmdelay2 = Convert.ToInt32(currRow["channel2alarmdelay"]);
                        }
                        catch
                        {
                            globalclass.alarmdelay2 = 0;
                        }
                    }
                }
                else if (Convert.ToDouble(globalclass.minsensorfv, CultureInfo.InvariantCulture) >= 3)
                {
                    // Other models whose cleaned firmware version is 3 or above read audit and
                    // alarm delay. TH models, including th+ through Contains, also read the
                    // second-channel delay.
                    if (currRowup != null)
                    {
                        globalclass.audit = Convert.ToByte(currRowup["audit"]);
                        globalclass.alarmdelay = Convert.ToInt32(currRowup["alarmdelay"]);
                    }
                    else
                    {
                        globalclass.audit = Convert.ToByte(currRow["audit"]);
                        globalclass.alarmdelay = Convert.ToInt32(currRow["alarmdelay"]);
                    }
                    if (currRow["sensortype"].ToString().ToLower().Contains("el-wifi-th"))
                    {
                        if (currRowup != null)
                        {
                            globalclass.alarmdelay2 = Convert.ToInt32(currRowup["channel2alarmdelay"]);
                        }
                        else
                        {
                            globalclass.alarmdelay2 = Convert.ToInt32(currRow["channel2alarmdelay"]);
                        }
                    }
                }
                // Setting Text fires wifithname_TextChanged, which closes the drop-down lists.
                if (globalclass.sensorname != null)
                {
                    wifithname.Text = globalclass.sensorname;
                }

                // tempunit 1 shows Celsius: tempc_off is hidden so tempc_on shows, and tempf_off
                // stays visible. saveglobs later reads the choice back from tempc_off.Visible.
                if (globalclass.tempunit == 1)
                {
                    tempc_off.Visible = false;
                    tempf_off.Visible = true;
                    selectedtemp.Text = "°C";
                }
                else
                {
                    tempc_off.Visible = true;
                    tempf_off.Visible = false;
                    selectedtemp.Text = "°F";
                }

                // Focuses the name box with the caret at the start.
                this.wifithname.Focus();
                this.wifithname.SelectionStart = 0;

                // Sample period in seconds from the database. A value outside the eight presets
                // shows as "10 Seconds" in the box.
                currentSampleRateIndex = globalclass.sampleperiod;
                sampleunit.Text = convertSampleIndexToCorrespondingString(currentSampleRateIndex);
                // Must run after currentSampleRateIndex is set so the list is filtered by the
                // loaded period.
                populateAccStrings();
                // Interval in seconds = period × samples per communication, for example 300 × 6 =
                // 1800, shown as "30 Minutes". accun is assigned before accunit.Text so the
                // battery picture sees the new value.
                accun = currentSampleRateIndex * globalclass.nosamples;
                if (accun == 60)
                {
                    accunit.Text = ((accun / 60).ToString()) + " Minute";
                }
                else if (accun < 3600)
                {
                    accunit.Text = ((accun / 60).ToString()) + " Minutes";
                }
                else if (accun == 3600)
                {
                    accunit.Text = ((accun / 60 / 60).ToString()) + " Hour";
                }
                else
                {
                    accunit.Text = (Convert.ToDouble((double)Convert.ToDouble(accun, CultureInfo.InvariantCulture) / 60 / 60, CultureInfo.InvariantCulture)).ToString() + " Hours";
                }
            }
            else
            {
                // Group of sensors: shared defaults replace per-sensor values and the name is
                // fixed to "Multiple".
                globalclass.sensorname = "Multiple";
                globalclass.sampleperiod = 10;
                globalclass.nosamples = 6;
                globalclass.tempmax = 40;
                globalclass.tempmin = 0;
                globalclass.humidmax = 60;
                globalclass.humidmin = 15;
                globalclass.tempmax2 = 40;
                globalclass.tempmin2 = 0;
                globalclass.tempmax2 = 60;
                globalclass.tempmin2 = 15;
                try
                {
                    globalclass.tempmaxalarm = 0;
                    globalclass.tempminalarm = 0;
                    globalclass.humidmaxalarm = 0;
                    globalclass.humidminalarm = 0;
                    globalclass.tempmaxalarm2 = 0;
                    globalclass.tempminalarm2 = 0;
                    globalclass.tempmaxalarm2 = 0;
                    globalclass.tempminalarm2 = 0;
                    globalclass.tempunit = 1;
                }
                catch { }
                globalclass.probetype = 1;
                globalclass.audit = 1;
                globalclass.alarmdelay = 10;
                globalclass.probetype2 = 1;
                globalclass.alarmdelay2 = 10;
                // The first listed sensor's type decides the channel names for the whole group.
                sensarr = globalclass.sensorlistvals.Split(',');
                OleDbCommand cmdsensor = new OleDbCommand("SELECT sensortype from sensors where sensorno = ?", globalclass.dbconn);
                cmdsensor.Parameters.AddWithValue("@sensorno", sensarr[0].ToString());
                // ExecuteScalar returns the sensortype column of the first matching row.
                globalclass.sensortype = cmdsensor.ExecuteScalar().ToString();
                cmdsensor.Dispose();
                // Starts high so the loop keeps the lowest version in the group: versions "3.1"
                // and "2.5" leave "2.5".
                globalclass.minsensorfv = "1000";
                for (int sens = 0; sens < sensarr.Length; sens++)
                {
                    cmdsensor = new OleDbCommand("SELECT firmwareversion from sensors where sensorno = ?", globalclass.dbconn);
                    cmdsensor.Parameters.AddWithValue("@sensorno", sensarr[sens].ToString());
                    // Each version is cleaned the same way as in the single-sensor path, and an
                    // empty result counts as "1".
                    string thisfv = cmdsensor.ExecuteScalar().ToString();
                    cmdsensor.Dispose();
                    String sfvstring = "";
                    for (int fvchar = 0; fvchar < thisfv.Length; fvchar++)
                    {
                        if (thisfv.Substring(fvchar, 1) == ".")
                        {
                            sfvstring += ".";
                        }
                        else
                        {
                            try
                            {
                                Byte tst = Convert.ToByte(thisfv.Substring(fvchar, 1));
                                sfvstring += tst.ToString();
                            }
                            catch { }
                        }
                    }
                    if (sfvstring == "")
                    {
                        sfvstring = "1";
                    }
                    // Compared as numbers in invariant culture, so "10.0" ranks above "9.5".
                    if (Convert.ToDouble(sfvstring, CultureInfo.InvariantCulture) < Convert.ToDouble(globalclass.minsensorfv, CultureInfo.InvariantCulture))
                    {
                        globalclass.minsensorfv = sfvstring;
                    }
                }
                // Same mapping as the single-sensor switch, but two-temperature models get fixed
                // default names, and only the exact type strings listed here match.
                switch (globalclass.sensortype)
                {
                    case "EL-WiFi-TP":
                    case "EL-WiFi-TP+":
                    case "EL-WiFi-TC":
                    case "EL-WiFi-T":
                    case "EL-WiFi-T+":
                        globalclass.channel1name = "Temperature";
                        break;
                    case "El-WiFi-TH":
                    case "EL-WiFi-TH":
                    case "EL-WiFi-TH+":
                        globalclass.channel1name = "Temperature";
                        globalclass.channel2name = "Humidity";
                        break;
                    case "EL-WiFi-DTC":
                    case "EL-WiFi-DTP":
                        globalclass.channel1name = "Ch1 Temperature";
                        globalclass.channel2name = "Ch2 Temperature";
                        break;
                    default:
                        globalclass.channel1name = "";
                        globalclass.channel2name = "";
                        break;
                }
                if (globalclass.sensorname != null)
                {
                    wifithname.Text = globalclass.sensorname;
                }

                // A group's name cannot be edited.
                wifithname.Enabled = false;
                if (globalclass.tempunit == 1)
                {
                    tempc_off.Visible = false;
                    tempf_off.Visible = true;
                    selectedtemp.Text = "°C";
                }
                else
                {
                    tempc_off.Visible = true;
                    tempf_off.Visible = false;
                    selectedtemp.Text = "°F";
                }

                currentSampleRateIndex = globalclass.sampleperiod;
                sampleunit.Text = convertSampleIndexToCorrespondingString(currentSampleRateIndex);
                populateAccStrings();
                accun = currentSampleRateIndex * globalclass.nosamples;
                if (accun == 60)
                {
                    accunit.Text = ((accun / 60).ToString()) + " Minute";
                }
                else if (accun < 3600)
                {
                    accunit.Text = ((accun / 60).ToString()) + " Minutes";
                }
                else if (accun == 3600)
                {
                    accunit.Text = ((accun / 60 / 60).ToString()) + " Hour";
                }
                else
                {
                    accunit.Text = ((accun / 60 / 60).ToString()) + " Hours";
                }
            }
            // Limits read from plain columns are converted to Fahrenheit when °F is showing.
            if (convflag)
            {
                convTemps2();
            }
        }

        /// <summary>
        /// Back: closes the lists and hides the back picture so backon shows beneath it. Refresh
        /// paints that at once, because the Sleep that follows blocks the message loop for 200 ms.
        /// The parent then hides this page.
        /// </summary>
        private void backoff_Click(object sender, EventArgs e)
        {
            settings_Click(null, null);
            backoff.Visible = false;
            this.Refresh();
            System.Threading.Thread.Sleep(200);
            m_parent.hidewifisettings();
        }

        /// <summary>
        /// Same press effect as backoff_Click, and the parent hides this page in the same way.
        /// </summary>
        private void canceloff_Click(object sender, EventArgs e)
        {
            settings_Click(null, null);
            canceloff.Visible = false;
            this.Refresh();
            System.Threading.Thread.Sleep(200);
            m_parent.hidewifisettings();
        }

        /// <summary>
        /// Next: after the press effect, an empty name, or one rejected by
        /// globalclass.checkValidCharacters, shows a warning, returns focus to the name box and
        /// restores the button. Otherwise the choices are written to globalclass, a FormFreezer
        /// over this form is stored on the parent, and the parent shows the sensor-setup page.
        /// </summary>
        private void nextoff_Click(object sender, EventArgs e)
        {
            settings_Click(null, null);
            nextoff.Visible = false;
            this.Refresh();

            System.Threading.Thread.Sleep(200);
            if (wifithname.Text == null || wifithname.Text == "")
            {
                MessageBox.Show("You have not entered a name for the sensor", "Missing Name", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                wifithname.Focus();
                nextoff.Visible = true;
            }
            else if (!globalclass.checkValidCharacters(wifithname.Text))
            {
                MessageBox.Show("You have not entered a valid sensor name, it must be alphanumeric or the following symbols: -+*#_.()@&", "Invalid Sensor Name", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                wifithname.Focus();
                nextoff.Visible = true;
            }
            else
            {
               // The wait cursor and the stored freezer are the kind that settings_Shown releases
               // when this form appears.
               m_parent.Cursor = Cursors.WaitCursor;
                saveglobs();
                m_parent.ff = new FormFreezer(this, m_parent, true);
                m_parent.showwifisensorset();
                nextoff.Visible = true;
            }
        }

        /// <summary>
        /// Celsius chosen: the Celsius off picture hides, revealing tempc_on, and the Fahrenheit
        /// off picture returns. convTemps then converts the limits if the stored unit differs.
        /// </summary>
        private void tempc_off_Click(object sender, EventArgs e)
        {
            settings_Click(null, null);
            tempf_off.Visible = true;
            tempc_off.Visible = false;
            selectedtemp.Text = "°C";
            convTemps();
        }

        /// <summary>
        /// Mirror of tempc_off_Click for Fahrenheit.
        /// </summary>
        private void tempf_off_Click(object sender, EventArgs e)
        {
            settings_Click(null, null);
            tempc_off.Visible = true;
            tempf_off.Visible = false;
            selectedtemp.Text = "°F";
            convTemps();
        }
        
        private void colorSlider2_ValueChanged(object sender, EventArgs e)
        {
            MB.Controls.ColorSlider tst = sender as MB.Controls.ColorSlider;
            double cvtst = tst.Value;
        }

        /// <summary>
        /// Converts globalclass.tempmax/tempmin toward the scale now shown, but only when it
        /// differs from globalclass.tempunit, the unit from load or from the last saveglobs. Stored
        /// Fahrenheit (0) with °C showing goes through ftoc; stored Celsius (1) with °F showing
        /// goes through ctof. Second-channel limits are not touched.
        /// </summary>
        public void convTemps()
        {
            if (selectedtemp.Text == "°C")
            {
                if (globalclass.tempunit == 0)
                {
                    globalclass.tempmax = ftoc(globalclass.tempmax);
                    globalclass.tempmin = ftoc(globalclass.tempmin);
                }
            }
            else
            {
                if (globalclass.tempunit == 1)
                {
                    globalclass.tempmax = Convert.ToSingle(ctof(globalclass.tempmax), CultureInfo.InvariantCulture);
                    globalclass.tempmin = Convert.ToSingle(ctof(globalclass.tempmin), CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Converts all four limits to Fahrenheit when °F is showing, without checking tempunit.
        /// getsettings calls it only when a limit came from a plain column.
        /// </summary>
        public void convTemps2()
        {
            if (selectedtemp.Text == "°F")
            {
                globalclass.tempmax = Convert.ToSingle(ctof(globalclass.tempmax), CultureInfo.InvariantCulture);
                globalclass.tempmin = Convert.ToSingle(ctof(globalclass.tempmin), CultureInfo.InvariantCulture);
                globalclass.tempmax2 = Convert.ToSingle(ctof(globalclass.tempmax2), CultureInfo.InvariantCulture);
                globalclass.tempmin2 = Convert.ToSingle(ctof(globalclass.tempmin2), CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Celsius to Fahrenheit, rounded to one decimal and then to the nearest half degree.
        /// Example: 21.3 → 70.34 → 70.3 → doubled 140.6 → 141 → 70.5.
        /// </summary>
        public static double ctof(double c)
        {
            double convval = Math.Round(((1.8*c)+32),1);
            convval = Math.Round(convval*2, MidpointRounding.AwayFromZero);
            return Math.Round(convval / 2, 1);
        }

        /// <summary>
        /// Fahrenheit to Celsius to the nearest half degree. Example: 70 → 21.11 → doubled 42.22 →
        /// 42 → 21.0. Returns -300 if the conversion throws.
        /// </summary>
        public static float ftoc(double f)
        {
            try
            {
                double convval = ((f - 32)/1.8);
                convval = Math.Round(convval * 2, MidpointRounding.AwayFromZero);
                return Convert.ToSingle(Math.Round(convval / 2, 1), CultureInfo.InvariantCulture);
            }
            catch
            {
                return -300;
            }
        }

        private void accsample_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Lets digits 0–9 (codes 48–57) and backspace (8) through; every other typed key is
        /// swallowed by setting Handled.
        /// </summary>
        private void textBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            string strng = Convert.ToString(((TextBox)sender).Text);
            TextBox tmp = (TextBox)sender;
            int st = tmp.SelectionStart;
            int ln = tmp.SelectionLength;

            if (e.KeyChar >= 48 && e.KeyChar <= 57)
            {
                e.Handled = false;
            }
            else if (e.KeyChar == 8)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Each tick disables the timer, so once enabled it fires just once, after the 1500 ms
        /// interval set in InitializeComponent.
        /// </summary>
        private void fftimer_Tick(object sender, EventArgs e)
        {
            fftimer.Enabled = false;
        }

        /// <summary>
        /// When this form appears, releases and clears the parent's FormFreezer if one is set, then
        /// restores the parent's default cursor. This ends the freeze and wait cursor of a page
        /// switch.
        /// </summary>
        private void settings_Shown(object sender, EventArgs e)
        {
            if (m_parent.ff != null)
            {
                m_parent.ff.Unfreeze(true);
                m_parent.ff = null;
            }
            m_parent.Cursor = Cursors.Default;
        }

        /// <summary>
        /// While ignoreme is set, nested calls do nothing. Otherwise the handler only reads the
        /// slider value.
        /// </summary>
        private void colorSlider1_ValueChanged(object sender, EventArgs e)
        {
            if (!ignoreme)
            {
                MB.Controls.ColorSlider tst = sender as MB.Controls.ColorSlider;
                double cvtst = tst.Value;

                ignoreme = true;
                
                ignoreme = false;
            }
        }

        private void samplerate_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Copies the form's choices into globalclass. newsession is raised when the name or sample
        /// period changes, or when the scale changes and the minimum firmware is 3 or above; it is
        /// never cleared here. The scale is read from tempc_off.Visible: hidden means Celsius (1),
        /// visible means Fahrenheit (0).
        /// </summary>
        private void saveglobs()
        {
            if (wifithname.Text != globalclass.sensorname)
            {
                globalclass.newsession = true;
            }
            globalclass.sensorname = wifithname.Text;
            // Computed before sampleperiod is overwritten. Both values come from
            // currentSampleRateIndex and accun, or from Config when their steps are hidden.
            globalclass.nosamples = newGetAccSample();

            if (newGetSample() != globalclass.sampleperiod)
            {
                globalclass.newsession = true;
            }
            globalclass.sampleperiod = newGetSample();

            if (!tempc_off.Visible)
            {
                if (globalclass.tempunit != 1 && Convert.ToDouble(globalclass.minsensorfv, CultureInfo.InvariantCulture) >= 3)
                {
                    globalclass.newsession = true;
                }
                globalclass.tempunit = 1;
            }
            else
            {
                if (globalclass.tempunit != 0 && Convert.ToDouble(globalclass.minsensorfv, CultureInfo.InvariantCulture) >= 3)
                {
                    globalclass.newsession = true;
                }
                globalclass.tempunit = 0;
            }
        }

        /// <summary>
        /// Converts an amount and a unit word to seconds: (5, "Minutes") → 300, (2, "Hours") →
        /// 7200. Any other unit returns the amount unchanged.
        /// </summary>
        private int getsample(int ratein, String unitin)
        {
            if (unitin == "Hours")
            {
                return (ratein * 60) * 60;
            }
            if (unitin == "Minutes")
            {
                return (ratein * 60);
            }
            else
            {
                return ratein;
            }
        }

        /// <summary>
        /// One-shot like fftimer, using the 1200 ms interval.
        /// </summary>
        private void droptimer_Tick(object sender, EventArgs e)
        {
            droptimer.Enabled = false;
        }

        /// <summary>
        /// Toggles the sample list and always closes the communication list, so at most one is
        /// open. BringToFront lifts the panel above overlapping controls.
        /// </summary>
        private void timelistbox_Click(object sender, EventArgs e)
        {
            if (sampleListPanel.Visible)
            {
                sampleListPanel.Visible = false;
            }
            else
            {
                sampleListPanel.Visible = true;
                sampleListPanel.BringToFront();
            }
            accListPanel.Visible = false;
        }

        /// <summary>
        /// Toggles the communication list, which populateAccStrings has already placed above
        /// accListBox, and closes the sample list.
        /// </summary>
        private void acclistbox_Click(object sender, EventArgs e)
        {
            if (accListPanel.Visible)
            {
                accListPanel.Visible = false;
            }
            else
            {
                accListPanel.Visible = true;
                accListPanel.BringToFront();
            }
            sampleListPanel.Visible = false;
        }

        private void timelistbox_MouseEnter(object sender, EventArgs e)
        {
        }

        private void acclistbox_MouseEnter(object sender, EventArgs e)
        {
        }

        private void settings_MouseEnter(object sender, EventArgs e)
        {
        }

        private void timelistopt1_Click(object sender, EventArgs e)
        {
            try
            {
                Label selectedLabel = (Label)sender;
            }
            catch
            {
                TextBox selectedtext = (TextBox)sender;
            }
        }

        /// <summary>
        /// Wired to the form and most static labels and pictures, and called first in the button
        /// handlers: any click outside a list closes both lists.
        /// </summary>
        private void settings_Click(object sender, EventArgs e)
        {
            sampleListPanel.Visible = false;
            accListPanel.Visible = false;
        }

        /// <summary>
        /// Typing in the name box closes any open list.
        /// </summary>
        private void wifithname_TextChanged(object sender, EventArgs e)
        {
            settings_Click(null, null);
        }

        /// <summary>
        /// Filters typed name characters: digits, '@' and A–Z, a–z, '(' and ')', + # &amp; - _,
        /// space and backspace pass, and everything else is swallowed. MaxLength 12 caps the
        /// length. Text set in code, such as the stored name in getsettings, does not pass through
        /// this filter; nextoff_Click checks the final text with checkValidCharacters.
        /// </summary>
        private void wifithname_KeyPress(object sender, KeyPressEventArgs e)
        {
            string strng = Convert.ToString(((TextBox)sender).Text);
            TextBox tmp = (TextBox)sender;
            if (e.KeyChar >= 48 && e.KeyChar <= 57)
            {
                e.Handled = false;
            }
            else if ((e.KeyChar >= '@' && e.KeyChar <= 'Z') || (e.KeyChar >= 'a' && e.KeyChar <= 'z') || (e.KeyChar >= '(' && e.KeyChar <= ')') || 
                e.KeyChar == '+' || e.KeyChar == '#' || e.KeyChar == '&' || e.KeyChar == '-' || e.KeyChar == '_' || (e.KeyChar >= '0' && e.KeyChar <= '9'))
            {
                e.Handled = false;
            }
            else if (e.KeyChar == 8 || e.KeyChar == ' ')
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Picks the battery picture from accun, which must already hold the new interval. Up to
        /// 600 s shows low, up to 7200 s shows medium, and anything longer shows full. For example,
        /// 1800 s shows medium and 10800 s shows full.
        /// </summary>
        private void accunit_TextChanged(object sender, EventArgs e)
        {
            if ((accun) <= 600)
            {                
                batlevel.Image = WiFi_TH.Properties.Resources.batterylow;                
            }
            else if ((accun) <= 7200)
            {
                batlevel.Image = WiFi_TH.Properties.Resources.batterymed;                
            }
            else
            {                
                batlevel.Image = WiFi_TH.Properties.Resources.batteryfull;
            }
        }
    }
}
