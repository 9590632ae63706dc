/*
 * Shows and edits one channel's temperature alarm settings: low and high limits, probe type,
 * trigger delay, alarm hold, audit check and channel name, all read from and written back to
 * globalclass fields (the ...2 set when the channel number is 2). startpage_Load fills the
 * controls, picks the allowed limit range from the temperature unit and probe type, and clamps the
 * loaded limits through the Leave handlers; probeTypeItem_Click repeats that range choice when the
 * probe changes. Picture boxes act as on/off toggles and drop-down buttons, while hidden check
 * boxes (hold, holddis, audit, auditdis) and the Enabled and Visible flags of the limit boxes
 * carry the state that saveglobs later reads. Back and Next run saveglobs, which validates and
 * stores the values, before asking the outerwin parent to move to another page; Cancel stores
 * nothing. Most handlers first call sensorset_Click so any open drop-down list closes.
 */
using System.Data.SqlServerCe;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WiFi_TH
{
    public partial class sensorset_tc : Form
    {
        /// <summary>
        /// Builds the controls, swaps designer images for ones from Config and applies the
        /// hideSection(10) layout; only the channel number is stored here, and the channel-specific
        /// values are loaded later in startpage_Load, which the designer wires to Load.
        /// </summary>
        public sensorset_tc(outerwin outr, int channelno)
        {
            InitializeComponent();

            // User painting with optimized double buffering, on top of the designer's
            // DoubleBuffered setting, cuts flicker when the stretched background image is
            // repainted.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            m_parent = outr;

            // The background is a new Bitmap built from the resource image and stretched over the
            // 800x489 client area set in the designer.
            this.BackgroundImage = new Bitmap(WiFi_TH.Properties.Resources.backgroundbig);
            this.BackgroundImageLayout = ImageLayout.Stretch;

            lowAlarmList = new System.Collections.Generic.List<string>();
            highAlarmList = new System.Collections.Generic.List<string>();

            // String.Replace swaps each occurrence of the lower-case word "sensor" in the
            // alarm-icon hint for Config.sensorname.
            label13.Text = label13.Text.Replace("sensor", Config.sensorname);

            label1.ForeColor = Config.getColour();

            // Drop-down and channel badge images are fetched from Config.getImg by name, replacing
            // the Properties.Resources images the designer assigned.
            probetypeDropDown.Image = (Bitmap)Config.getImg("dropDownShort1");
            delayDropDown.Image = (Bitmap)Config.getImg("dropDownShort1");
            chnumber.Image = (Bitmap)Config.getImg("channel1");

            // With section 10 hidden, the alarm captions, on/off toggles, delay selector, hold
            // toggles and divider lines are hidden; the limit boxes, probe type and audit controls
            // are not touched here.
            if (Config.hideSection(10))
            {
                label13.Visible = false;
                label17.Visible = false;
                holdon.Visible = false;
                holdoff.Visible = false;
                label15.Visible = false;
                label14.Visible = false;
                label16.Visible = false;
                label9.Visible = false;
                label10.Visible = false;
                label11.Visible = false;
                label12.Visible = false;
                label2.Visible = false;
                label4.Visible = false;
                alarmlimittext.Visible = false;

                // Only the literal is lowered, so a title name "Probe" gives "Probe settings".
                label1.Text = Config.sensortitlename + " Settings".ToLower();
                label5.Visible = false;
                label7.Visible = false;
                label8.Visible = false;
                label21.Visible = false;
                delayDropDown.Visible = false;
                delaytext.Visible = false;
                pictureBox3.Visible = false;
                pictureBox1.Visible = false;
                lowalarmon.Visible = false;
                lowalarmoff.Visible = false;
                highalarmon.Visible = false;
                highalarmoff.Visible = false;
            }

            // Field initialisers have already copied the channel-1 globals; startpage_Load
            // switches to the channel-2 set when this is 2.
            channelon = channelno;
        }

        /// <summary>
        /// Parent window that performs navigation (hidesensorset, hidesensorset2, showsensorset2,
        /// showsuccess, cancelit) and holds the ff FormFreezer handed between pages.
        /// </summary>
        outerwin m_parent;

        /// <summary>
        /// Raised while code appends ".0" to a limit box; the TextChanged clamps in this class
        /// return without clamping while it is true.
        /// </summary>
        bool ignoreme = false;

        System.Collections.Generic.List<string> lowAlarmList;
        System.Collections.Generic.List<string> highAlarmList;
        private int currentLowAlarmIndex = -40;
        private int currentHighAlarmIndex = -40;

        /// <summary>
        /// Allowed limit range in the current unit, used by the Leave clamps, the saveglobs checks
        /// and the alarmlimittext caption; the defaults are the Celsius range for a non-probe
        /// sensor and are replaced in startpage_Load and probeTypeItem_Click.
        /// </summary>
        private int LOWESTALARMVAL = -20;
        private int HIGHESTALARMVAL = 70;
        /// <summary>
        /// Unit suffix copied into tempunit1 and tempunit2; captions and messages read it back from
        /// those labels.
        /// </summary>
        private string tempUnit = "°C";

        /// <summary>
        /// startpage_Load treats only 2 as the second channel, while saveglobs treats anything
        /// other than 1 as the second channel.
        /// </summary>
        private int channelon = 1;
        private bool dontupdate = false;

        /// <summary>
        /// Copies of the channel-1 globals taken when the form is constructed; startpage_Load
        /// overwrites them with the channel-2 set for channel 2 and reads them once, while
        /// saveglobs writes straight to globalclass.
        /// </summary>
        int tminalarm = globalclass.tempminalarm;
        double tminalarmval = globalclass.tempmin;
        int tmaxalarm = globalclass.tempmaxalarm;
        double tmaxalarmval = globalclass.tempmax;
        int alarmdel = globalclass.alarmdelay;
        int probe = globalclass.probetype;
        int alhold = globalclass.tempalarmhold;

        /// <summary>
        /// Index 0 is empty so a probe number maps straight to its letter: 1 gives "A", 11 gives
        /// "K", 26 gives "Z"; saveglobs searches the array to turn a letter back into a number.
        /// </summary>
        string[] letters = new string[] { "", "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };

        /// <summary>
        /// Fills every control from the channel's stored values in a fixed order: unit and base
        /// range, channel values, alarm toggles and texts, probe type with its range, the caption,
        /// a clamp of both limit texts, audit, delay, hold, channel header and finally checkhold.
        /// </summary>
        private void startpage_Load(object sender, EventArgs e)
        {
            // tempunit 0 selects Fahrenheit; -4..158 °F is the same span as the -20..70 °C used
            // otherwise (-20 × 1.8 + 32 = -4, 70 × 1.8 + 32 = 158).
            if (globalclass.tempunit == 0)
            {
                LOWESTALARMVAL = -4;
                HIGHESTALARMVAL = 158;
                tempUnit = "°F";
            }
            else
            {
                LOWESTALARMVAL = -20;
                HIGHESTALARMVAL = 70;
                tempUnit = "°C";
            }

            tempunit1.Text = tempUnit;
            tempunit2.Text = tempUnit;

            // Only sensor types containing "DTC" offer the designer's "Disabled" row in the probe
            // list.
            if (globalclass.sensortype.Contains("DTC"))
            {
                probetype_dis.Visible = true;
            }

            // The second channel swaps in its own stored values and name before any control is
            // filled.
            if (channelon == 2)
            {
                tminalarm = globalclass.tempminalarm2;
                tminalarmval = globalclass.tempmin2;
                tmaxalarm = globalclass.tempmaxalarm2;
                tmaxalarmval = globalclass.tempmax2;
                alarmdel = globalclass.alarmdelay2;
                probe = globalclass.probetype2;
                alhold = globalclass.tempalarmhold2;

                chname.Text = globalclass.channel2name;
            }
            else
            {
                chname.Text = globalclass.channel1name;
            }

            // A flag of 1 means the low alarm is on: the "on" box shows the ticked image and the
            // text box, unit label and drop-down frame are shown and enabled; saveglobs later
            // reads Enabled for the flag and Visible for validation.
            if (tminalarm == 1)
            {
                lowalarmon.Image = (Bitmap)(Config.getImg("checkon"));
                lowalarmoff.Image = (Bitmap)(Config.getImg("checkoff"));

                lowalarmval.Enabled = true;
                lowalarmval.Visible = true;
                tempunit1.Visible = true;
                lowAlarmDropDown.Visible = true;

                // Rounded to one decimal and printed with the current culture, so a comma
                // separator is swapped for a dot: 3.14159 becomes "3,1" on a comma culture and
                // then "3.1".
                lowalarmval.Text = Math.Round(tminalarmval, 1).ToString().Replace(",", ".");

                // A whole value prints without a decimal part, so 5 becomes "5.0"; ignoreme is
                // raised around the append.
                ignoreme = true;
                if (lowalarmval.Text.IndexOf('.') < 0)
                    lowalarmval.Text += ".0";
                ignoreme = false;
            }
            else
            {
                // The text is still filled with the alarm off, because saveglobs converts it into
                // the stored limit whatever the toggle says.
                lowalarmoff.Image = (Bitmap)(Config.getImg("checkon"));
                lowalarmon.Image = (Bitmap)(Config.getImg("checkoff"));
                lowalarmval.Enabled = false;
                lowalarmval.Visible = false;
                tempunit1.Visible = false;
                lowAlarmDropDown.Visible = false;

                lowalarmval.Text = Math.Round(tminalarmval, 1).ToString().Replace(",", ".");

                ignoreme = true;
                if (lowalarmval.Text.IndexOf('.') < 0)
                    lowalarmval.Text += ".0";
                ignoreme = false;
            }

            // The high alarm follows the same rules with its own controls and tempunit2.
            if (tmaxalarm == 1)
            {
                highalarmon.Image = (Bitmap)(Config.getImg("checkon"));
                highalarmoff.Image = (Bitmap)(Config.getImg("checkoff"));

                highalarmval.Enabled = true;
                highalarmval.Visible = true;
                tempunit2.Visible = true;
                highAlarmDropDown.Visible = true;

                highalarmval.Text = Math.Round(tmaxalarmval, 1).ToString().Replace(",", ".");

                ignoreme = true;
                if (highalarmval.Text.IndexOf('.') < 0)
                    highalarmval.Text += ".0";
                ignoreme = false;
            }
            else
            {
                highalarmoff.Image = (Bitmap)(Config.getImg("checkon"));
                highalarmon.Image = (Bitmap)(Config.getImg("checkoff"));
                highalarmval.Enabled = false;
                highalarmval.Visible = false;
                tempunit2.Visible = false;
                highAlarmDropDown.Visible = false;

                highalarmval.Text = Math.Round(tmaxalarmval, 1).ToString().Replace(",", ".");

                ignoreme = true;
                if (highalarmval.Text.IndexOf('.') < 0)
                    highalarmval.Text += ".0";
                ignoreme = false;
            }

            // Sensor types containing "TC" (which includes "DTC") use thermocouple letters K, J, N
            // and T for probe numbers 1 to 4, each with its own range; the Fahrenheit figures are
            // the Celsius ones converted, e.g. K's -180..1300 °C gives -292..2372 °F.
            if (globalclass.sensortype.Contains("TC"))
            {
                if (probe == 1)
                {
                    probetype.Text = "K";
                    if (globalclass.tempunit == 0)
                    {
                        LOWESTALARMVAL = -292;
                        HIGHESTALARMVAL = 2372;
                    }
                    else
                    {
                        LOWESTALARMVAL = -180;
                        HIGHESTALARMVAL = 1300;
                    }
                }
                else if (probe == 2)
                {
                    probetype.Text = "J";
                    if (globalclass.tempunit == 0)
                    {
                        LOWESTALARMVAL = -292;
                        HIGHESTALARMVAL = 1472;
                    }
                    else
                    {
                        LOWESTALARMVAL = -180;
                        HIGHESTALARMVAL = 800;
                    }
                }
                else if (probe == 3)
                {
                    probetype.Text = "N";
                    if (globalclass.tempunit == 0)
                    {
                        LOWESTALARMVAL = -454;
                        HIGHESTALARMVAL = 2372;
                    }
                    else
                    {
                        LOWESTALARMVAL = -270;
                        HIGHESTALARMVAL = 1300;
                    }
                }
                else if (probe == 4)
                {
                    probetype.Text = "T";
                    if (globalclass.tempunit == 0)
                    {
                        LOWESTALARMVAL = -418;
                        HIGHESTALARMVAL = 752;
                    }
                    else
                    {
                        LOWESTALARMVAL = -250;
                        HIGHESTALARMVAL = 400;
                    }
                }
                else
                {
                    // Any other number, including 0, shows "Disabled" with the widest of the four
                    // ranges, forces both alarms off through their click handlers (which ignore
                    // sender, so null is accepted) and locks all four alarm toggles.
                    probetype.Text = "Disabled";
                    if (globalclass.tempunit == 0)
                    {
                        LOWESTALARMVAL = -454;
                        HIGHESTALARMVAL = 2372;
                    }
                    else
                    {
                        LOWESTALARMVAL = -270;
                        HIGHESTALARMVAL = 1300;
                    }

                    lowalarmoff_Click(null, null);
                    highalarmoff_Click(null, null);
                    lowalarmoff.Enabled = false;
                    highalarmoff.Enabled = false;
                    lowalarmon.Enabled = false;
                    highalarmon.Enabled = false;
                    alarmlimittext.Visible = false;
                }
            }
            else
            {
                // Other sensor types show the probe number as a letter, or nothing when it is
                // outside 0..26, with a fixed -40..125 °C (-40..257 °F) range.
                probetype.Text = (probe >= 0 && probe < letters.Length) ? letters[probe] : "";

                if (globalclass.tempunit == 0)
                {
                    LOWESTALARMVAL = -40;
                    HIGHESTALARMVAL = 257;
                }
                else
                {
                    LOWESTALARMVAL = -40;
                    HIGHESTALARMVAL = 125;
                }

                // One 20-pixel row per probe is stacked in tp_probeTypePanel and named by number:
                // probe 3 gets a row at top 40 named "tp_ProbeTypePnl_3" with the label "C", and
                // the stored probe's letter is put in the box.
                int top = 0;
                for (int i = 1; i <= globalclass.noprobes; i++)
                {
                    string probeName = letters[i];
                    createPanelForAlarmItem(i, top, probeName, "tp_ProbeTypePnl_", "tp_ProbeTypeLabel_", tp_probeTypePanel);
                    if (probe == i)
                        probetype.Text = probeName;
                    top = top + 20;
                }
                probetype.SelectionStart = 0;

                // The scrollbar range comes from probeTypePanel's scrollable height less 50, and
                // its position from AutoScrollPosition.Y, which WinForms reports as zero or
                // negative, hence Math.Abs.
                probeTypeScrollBar.Minimum = 0;
                probeTypeScrollBar.Maximum = probeTypePanel.DisplayRectangle.Height - 50;
                probeTypeScrollBar.Value = Math.Abs(probeTypePanel.AutoScrollPosition.Y);
              
                // The "Disabled" row uses number -100 and sits below the last probe; its name
                // "tp_ProbeTypePnl_-100" parses to -100, which probeTypeItem_Click treats as
                // disabled.
                createPanelForAlarmItem(-100, top, "Disabled", "tp_ProbeTypePnl_", "tp_ProbeTypeLabel_", tp_probeTypePanel);

                // A stored 255 adds a "Custom" row, placed in probeTypePanel rather than
                // tp_probeTypePanel, and shows "Custom" in the box.
                if (probe == 255)
                {
                    createPanelForAlarmItem(255, top, "Custom", "tp_ProbeTypePnl_", "tp_ProbeTypeLabel_", probeTypePanel);
                    probetype.Text = "Custom";
                }
            }

            // Built after the range is final, e.g. "Alarm values must be between -180°C and
            // 1300°C" for a K probe in Celsius.
            alarmlimittext.Text = "Alarm values must be between " + LOWESTALARMVAL + tempunit1.Text + " and " + HIGHESTALARMVAL + tempunit1.Text;

            // Both limit texts are clamped into the chosen range and given a decimal: a stored low
            // of 1500 with a K probe in Celsius becomes "1300.0".
            lowalarmval_Leave(null, null);
            highalarmval_Leave(null, null);

            // Audit is read and saved only on the channel-1 page; the channel-2 page hides all its
            // controls and captions.
            if (channelon == 1)
            {
                if (globalclass.audit == 1)
                {
                    audit.Checked = true;
                    auditdis.Checked = false;
                    auditon.Image = (Bitmap)(Config.getImg("checkon"));
                    auditoff.Image = (Bitmap)(Config.getImg("checkoff"));
                }
                else
                {
                    audit.Checked = false;
                    auditdis.Checked = true;
                    auditon.Image = (Bitmap)(Config.getImg("checkoff"));
                    auditoff.Image = (Bitmap)(Config.getImg("checkon"));
                }
            }
            else
            {
                audit.Visible = false;
                auditdis.Visible = false;
                auditon.Visible = false;
                auditoff.Visible = false;

                label18.Visible = false;
                label19.Visible = false;
                label20.Visible = false;
                label3.Visible = false;
                label6.Visible = false;
            }

            // Maps stored seconds to the delay list text; saveglobs and the delayLbl_ names use
            // the same nine texts and numbers, and any other value leaves the designer's "No
            // Delay".
            if (alarmdel == 0)
                delaytext.Text = "No Delay";
            else if (alarmdel == 10)
                delaytext.Text = "10 Seconds";
            else if (alarmdel == 30)
                delaytext.Text = "30 Seconds";
            else if (alarmdel == 60)
                delaytext.Text = "1 Minute";
            else if (alarmdel == 300)
                delaytext.Text = "5 Minutes";
            else if (alarmdel == 1800)
                delaytext.Text = "30 Minutes";
            else if (alarmdel == 3600)
                delaytext.Text = "1 Hour";
            else if (alarmdel == 21600)
                delaytext.Text = "6 Hours";
            else if (alarmdel == 43200)
                delaytext.Text = "12 Hours";

            if (dontupdate)
            {
                lowalarmval_Leave(null, null);
                dontupdate = true;
                highalarmval_Leave(null, null);
                dontupdate = false;
            }

            // When section 5 is hidden the hold flag in globalclass is cleared immediately, before
            // any save, and the toggles then mirror the global value.
            if (channelon == 1)
            {
                if (Config.hideSection(5))
                    globalclass.tempalarmhold = 0;

                if (globalclass.tempalarmhold == 1)
                {
                    holdon.Image = (Bitmap)(Config.getImg("checkon"));
                    holdoff.Image = (Bitmap)(Config.getImg("checkoff"));
                    hold.Checked = true;
                }
                else
                {
                    holdoff.Image = (Bitmap)(Config.getImg("checkon"));
                    holdon.Image = (Bitmap)(Config.getImg("checkoff"));
                    hold.Checked = false;
                }
            }
            else
            {
                if (Config.hideSection(5))
                    globalclass.tempalarmhold2 = 0;

                if (globalclass.tempalarmhold2 == 1)
                {
                    holdon.Image = (Bitmap)(Config.getImg("checkon"));
                    holdoff.Image = (Bitmap)(Config.getImg("checkoff"));
                    hold.Checked = true;
                }
                else
                {
                    holdoff.Image = (Bitmap)(Config.getImg("checkon"));
                    holdon.Image = (Bitmap)(Config.getImg("checkoff"));
                    hold.Checked = false;
                }
            }

            // The channel header and name box appear only for the exact type "EL-WiFi-DTC" or
            // types containing "DTP"; while hidden, saveglobs neither checks nor saves the name.
            if (globalclass.sensortype != "EL-WiFi-DTC" && !globalclass.sensortype.Contains("DTP"))
            {
                chlabel.Visible = false;
                chline.Visible = false;
                chnumber.Visible = false;
                chnamelab.Visible = false;
                chname.Visible = false;
                chnamebg.Visible = false;
            }
            else
            {
                // The channel-2 page swaps the badge for the second channel image.
                if (channelon == 2)
                    chnumber.Image = (Bitmap)Config.getImg("channel2");
            }

            // Run last so the hold toggles reflect whichever alarms ended up on, including those
            // forced off for a disabled probe.
            checkhold();
        }

        private void createPanelForItem(int i, int toppos, string itemText, string panelName, string labelName, Panel panel)
        {
            Panel aPanel = new Panel();
            aPanel.Width = 91;
            aPanel.Height = 22;
            aPanel.BackColor = System.Drawing.Color.FromArgb(35, 31, 32);
            aPanel.Left = 2;
            aPanel.Top = toppos;
            aPanel.Name = panelName + i;

            Label aLabel = new Label();
            aLabel.Text = itemText;
            System.Drawing.Font aFont = new System.Drawing.Font("Franklin Gothic Medium", 10f);
            aLabel.Font = aFont;
            aLabel.ForeColor = System.Drawing.Color.White;
            aLabel.AutoSize = true;

            aLabel.Top = 5;
            aLabel.Left = 2;
            aLabel.Name = labelName + i;
            if (panelName.Equals("delayPnl_"))
            {
                aLabel.Click += delayItem_Click;
                aPanel.Click += delayItem_Click;
            }

            aPanel.Controls.Add(aLabel);

            panel.Controls.Add(aPanel);
        }

        /// <summary>
        /// Builds one clickable list row, a 60x20 panel holding an auto-sized label, and adds it to
        /// the given panel; the list handlers recover the row's value from the panel or label Name,
        /// so the naming here and the parsing there must match.
        /// </summary>
        private void createPanelForAlarmItem(int i, int toppos, string valueText, string panelName, string labelName, Panel panel)
        {
            Panel aPanel = new Panel();
            aPanel.Width = 60;
            aPanel.Height = 20;
            aPanel.BackColor = System.Drawing.Color.FromArgb(35, 31, 32);
            aPanel.Left = 0;
            aPanel.Top = toppos;
            // Probe rows are named by number, e.g. "tp_ProbeTypePnl_3"; other rows by their text,
            // e.g. "lowAlarmPnl_-5.5".
            if (panelName.Equals("tp_ProbeTypePnl_"))
                aPanel.Name = panelName + i.ToString();
            else
                aPanel.Name = panelName + valueText;

            Label aLabel = new Label();
            aLabel.Text = valueText;
            System.Drawing.Font aFont = new System.Drawing.Font("Franklin Gothic Medium", 10f);
            aLabel.Font = aFont;
            aLabel.ForeColor = System.Drawing.Color.White;
            aLabel.AutoSize = true;

            aLabel.Top = 5;
            aLabel.Left = 2;
            if (panelName.Equals("tp_ProbeTypePnl_"))
                aLabel.Name = labelName + i.ToString();
            else
                aLabel.Name = labelName + valueText;
            // The handler goes on both the panel and its label so a click anywhere on the row
            // selects it; the name prefix chooses which handler.
            if (panelName.Equals("lowAlarmPnl_"))
            {
                aLabel.Click += lowAlarmItem_Click;
                aPanel.Click += lowAlarmItem_Click;
            }
            else if (panelName.Equals("highAlarmPnl_"))
            {
                aLabel.Click += highAlarmItem_Click;
                aPanel.Click += highAlarmItem_Click;
            }
            else if (panelName.Equals("tp_ProbeTypePnl_") ||panelName.Equals("ProbeTypePnl_"))
            {
                aLabel.Click += probeTypeItem_Click;
                aPanel.Click += probeTypeItem_Click;
            }

            aPanel.Controls.Add(aLabel);

            panel.Controls.Add(aPanel);
        }

        /// <summary>
        /// Sets the low limit text from the value encoded after the first underscore in the clicked
        /// row's name; -20 is kept if neither name can be read.
        /// </summary>
        private void lowAlarmItem_Click(object sender, EventArgs e)
        {
            float panelFloat = -20;

            try
            {
                // The sender is cast to Panel first; a label sender makes the cast throw, and the
                // catch retries it as a Label.
                Panel aPanel = (Panel)sender;
                string panelName = aPanel.Name;
                string[] sName = panelName.Split('_');
                // Each '.' becomes globalclass.checknum before Convert.ToSingle, which reads with
                // the current culture: "lowAlarmPnl_-2.5" gives -2.5, printed back as "-2.5" with
                // any comma turned into a dot.
                panelFloat = Convert.ToSingle(sName[1].Replace(".", globalclass.checknum));
            }
            catch
            {
                try
                {
                    Label aLabel = (Label)sender;
                    string labelName = aLabel.Name;
                    string[] lName = labelName.Split('_');
                    panelFloat = Convert.ToSingle(lName[1].Replace(".", globalclass.checknum));
                }
                catch
                {
                }
            }

            lowalarmval.Text = panelFloat.ToString().Replace(",", ".");
        }

        /// <summary>
        /// The designer's delay labels carry their seconds in the name: clicking delayLbl_300
        /// parses 300, looks up the control "delayLbl_300" in delayPanel and copies its text "5
        /// Minutes" into delaytext.
        /// </summary>
        private void delayItem_Click(object sender, EventArgs e)
        {
            float panelFloat = -20;

            try
            {
                Panel aPanel = (Panel)sender;
                string panelName = aPanel.Name;
                string[] sName = panelName.Split('_');
                panelFloat = Convert.ToSingle(sName[1].Replace(".", globalclass.checknum));
            }
            catch
            {
                try
                {
                    Label aLabel = (Label)sender;
                    string labelName = aLabel.Name;
                    string[] lName = labelName.Split('_');
                    panelFloat = Convert.ToSingle(lName[1].Replace(".", globalclass.checknum));
                }
                catch
                {
                }
            }

            // Only -20, the value left when no name could be read, gives "10 Seconds"; the lookup
            // relies on the float printing without decimals, as 300 prints "300".
            if (panelFloat > -20)
                delaytext.Text = delayPanel.Controls["delayLbl_" + panelFloat].Text;
            else
                delaytext.Text = "10 Seconds";

            delayPanel.Visible = false;
        }

        /// <summary>
        /// Mirror of lowAlarmItem_Click for the high limit box.
        /// </summary>
        private void highAlarmItem_Click(object sender, EventArgs e)
        {
            float panelFloat = -20;

            try
            {
                Panel aPanel = (Panel)sender;
                string panelName = aPanel.Name;
                string[] sName = panelName.Split('_');
                panelFloat = Convert.ToSingle(sName[1].Replace(".", globalclass.checknum));
            }
            catch
            {
                try
                {
                    Label aLabel = (Label)sender;
                    string labelName = aLabel.Name;
                    string[] lName = labelName.Split('_');
                    panelFloat = Convert.ToSingle(lName[1].Replace(".", globalclass.checknum));
                }
                catch
                {
                }
            }

            highalarmval.Text = panelFloat.ToString().Replace(",", ".");
        }

        /// <summary>
        /// Applies a probe choice from a list row; the branch depends on sensor type because each
        /// list names its rows differently, and each branch closes a probe list on the way out.
        /// </summary>
        private void probeTypeItem_Click(object sender, EventArgs e)
        {
            // For the exact type "el-wifi-tp+" in any case, the text after the first underscore is
            // shown as is, so a row named "ProbeTypePnl_A" would show "A"; ranges and alarm
            // toggles are left alone.
            if (globalclass.sensortype.ToLower() == "el-wifi-tp+")
            {
                string panelName = "";
                try
                {
                    Panel aPanel = (Panel)sender;
                    panelName = aPanel.Name;
                    string[] sName = panelName.Split('_');
                    panelName = sName[1];
                }
                catch
                {
                    try
                    {
                        Label aLabel = (Label)sender;
                        panelName = aLabel.Name;
                        string[] lName = panelName.Split('_');
                        panelName = lName[1];
                    }
                    catch
                    {
                    }
                }
                probetype.Text = panelName;
                probeTypePanel.Visible = false;
                return;
            }

            if (globalclass.sensortype.ToLower().Contains("dtp"))
            {
                // DTP rows are named "tp_ProbeTypePnl_<n>", so Split('_') gives three parts and
                // the number is the third: "tp_ProbeTypePnl_3" yields 3.
                int panelInt = -20;
                try
                {
                    Panel aPanel = (Panel)sender;
                    string panelName = aPanel.Name;
                    string[] sName = panelName.Split('_');
                    panelInt = Convert.ToInt32(sName[2]);
                }
                catch
                {
                    try
                    {
                        Label aLabel = (Label)sender;
                        string labelName = aLabel.Name;
                        string[] lName = labelName.Split('_');
                        panelInt = Convert.ToInt32(lName[2]);
                    }
                    catch
                    {
                    }
                }

                // The toggles are unlocked first; only the disabled case below locks them again.
                lowalarmoff.Enabled = true;
                highalarmoff.Enabled = true;
                lowalarmon.Enabled = true;
                highalarmon.Enabled = true;
                alarmlimittext.Visible = true;

                // 1..254 shows the letter, 255 shows "Custom", and anything else, such as the -100
                // Disabled row or an unread -20, disables the probe and forces both alarms off;
                // the range is not changed in this branch.
                if (panelInt > 0 && panelInt < 255)
                    probetype.Text = letters[panelInt];
                else if (panelInt == 255)
                    probetype.Text = "Custom";
                else
                {
                    probetype.Text = "Disabled";
                    lowalarmoff_Click(null, null);
                    highalarmoff_Click(null, null);
                    lowalarmoff.Enabled = false;
                    highalarmoff.Enabled = false;
                    lowalarmon.Enabled = false;
                    highalarmon.Enabled = false;
                    alarmlimittext.Visible = false;
                }

                alarmlimittext.Text = "Alarm values must be between " + LOWESTALARMVAL + tempunit1.Text + " and " + HIGHESTALARMVAL + tempunit1.Text;

                // The caption and both clamps are refreshed with the current range, so the limit
                // texts stay readable numbers for saveglobs.
                highalarmval_Leave(null, null);
                lowalarmval_Leave(null, null);
                tp_probeTypePanel.Visible = false;
                return;
            }
            else
            {
                // Designer rows are named "probetype_<n>" with n from 0 to 4, plus
                // "probetype_dis", which maps to 0.
                int panelInt = -20;
                try
                {
                    Panel aPanel = (Panel)sender;
                    string panelName = aPanel.Name;
                    string[] sName = panelName.Split('_');
                    if (sName[1] == "dis")
                        panelInt = 0;
                    else
                        panelInt = Convert.ToInt32(sName[1]);
                }
                catch
                {
                    try
                    {
                        Label aLabel = (Label)sender;
                        string labelName = aLabel.Name;
                        string[] lName = labelName.Split('_');
                        if (lName[1] == "dis")
                            panelInt = 0;
                        else
                            panelInt = Convert.ToInt32(lName[1]);
                    }
                    catch
                    {
                    }
                }

                lowalarmoff.Enabled = true;
                highalarmoff.Enabled = true;
                lowalarmon.Enabled = true;
                highalarmon.Enabled = true;
                alarmlimittext.Visible = true;

                // The same K, J, N, T table as startpage_Load sets the range for the chosen
                // thermocouple.
                if (panelInt == 1)
                {
                    probetype.Text = "K";
                    if (globalclass.tempunit == 0)
                    {
                        LOWESTALARMVAL = -292;
                        HIGHESTALARMVAL = 2372;
                    }
                    else
                    {
                        LOWESTALARMVAL = -180;
                        HIGHESTALARMVAL = 1300;
                    }
                }
                else if (panelInt == 2)
                {
                    probetype.Text = "J";
                    if (globalclass.tempunit == 0)
                    {
                        LOWESTALARMVAL = -292;
                        HIGHESTALARMVAL = 1472;
                    }
                    else
                    {
                        LOWESTALARMVAL = -180;
                        HIGHESTALARMVAL = 800;
                    }
                }
                else if (panelInt == 3)
                {
                    probetype.Text = "N";
                    if (globalclass.tempunit == 0)
                    {
                        LOWESTALARMVAL = -454;
                        HIGHESTALARMVAL = 2372;
                    }
                    else
                    {
                        LOWESTALARMVAL = -270;
                        HIGHESTALARMVAL = 1300;
                    }
                }
                else if (panelInt == 4)
                {
                    probetype.Text = "T";
                    if (globalclass.tempunit == 0)
                    {
                        LOWESTALARMVAL = -418;
                        HIGHESTALARMVAL = 752;
                    }
                    else
                    {
                        LOWESTALARMVAL = -250;
                        HIGHESTALARMVAL = 400;
                    }
                }
                else
                {
                    // Disabled sets both bounds to 0, so the clamps below turn a low of "5.0" into
                    // "0.0" (5 > 0 gives "0", then ".0" is added), and saveglobs stores that with
                    // both alarm flags off.
                    probetype.Text = "Disabled";
                    if (globalclass.tempunit == 0)
                    {
                        LOWESTALARMVAL = 0;
                        HIGHESTALARMVAL = 0;
                    }
                    else
                    {
                        LOWESTALARMVAL = 0;
                        HIGHESTALARMVAL = 0;
                    }

                    lowalarmoff_Click(null, null);
                    highalarmoff_Click(null, null);
                    lowalarmoff.Enabled = false;
                    highalarmoff.Enabled = false;
                    lowalarmon.Enabled = false;
                    highalarmon.Enabled = false;
                    alarmlimittext.Visible = false;
                }

                alarmlimittext.Text = "Alarm values must be between " + LOWESTALARMVAL + tempunit1.Text + " and " + HIGHESTALARMVAL + tempunit1.Text;

                // Run after the new range is set so both texts fit it: moving from K to T in
                // Celsius turns a high of "1000.0" into "400.0".
                highalarmval_Leave(null, null);
                lowalarmval_Leave(null, null);
                probeTypePanel.Visible = false;
            }

            probeTypePanel.Visible = false;
        }

        private string convertItemNumToVal(int i)
        {
            string val = "";
            float f = i;
            val = ((f / 2f) - 21f).ToString();
            return val.Replace(",", ".");
        }

        /// <summary>
        /// Back also saves: an invalid page keeps the user here with the message shown by
        /// saveglobs.
        /// </summary>
        private void backoff_Click(object sender, EventArgs e)
        {
            sensorset_Click(null, null);

            if (!saveglobs())
                return;

            // backon sits under backoff at the same spot, so hiding backoff and repainting shows
            // the pressed image during the 200 ms sleep before the parent hides this page.
            backoff.Visible = false;
            this.Refresh();
            System.Threading.Thread.Sleep(200);

            // The parent has separate hide methods for the two channel pages.
            if (channelon == 2)
                m_parent.hidesensorset2();
            else
                m_parent.hidesensorset();
        }

        /// <summary>
        /// Cancel stores nothing; it freezes the parent through a new FormFreezer and asks
        /// cancelit, restoring the button if that returns false.
        /// </summary>
        private void canceloff_Click(object sender, EventArgs e)
        {
            sensorset_Click(null, null);

            canceloff.Visible = false;
            this.Refresh();
            System.Threading.Thread.Sleep(200);

            // The freezer is left in m_parent.ff; sensorset_Shown in this class unfreezes and
            // clears it when a page of this kind is shown.
            m_parent.ff = new FormFreezer(this, m_parent, true);
            if (!m_parent.cancelit())
                canceloff.Visible = true;
        }

        /// <summary>
        /// Next validates and saves first, then sets a wait cursor and a freezer that
        /// sensorset_Shown undoes.
        /// </summary>
        private void nextoff_Click(object sender, EventArgs e)
        {
            sensorset_Click(null, null);

            if (!saveglobs())
                return;

            m_parent.Cursor = Cursors.WaitCursor;
            nextoff.Visible = false;
            this.Refresh();
            System.Threading.Thread.Sleep(200);

            m_parent.ff = new FormFreezer(this, m_parent, true);

            // Only "EL-WiFi-DTC" and "EL-WiFi-DTP+" go from channel 1 to the channel-2 page;
            // channel 2 and every other type go to the success page.
            if (globalclass.sensortype == "EL-WiFi-DTC" || globalclass.sensortype == "EL-WiFi-DTP+")
            {
                if (channelon == 1)
                    m_parent.showsensorset2();
                else
                    m_parent.showsuccess();
            }
            else
                m_parent.showsuccess();

            // Restored after navigation so this page shows the normal button again if it is
            // displayed later.
            nextoff.Visible = true;
        }

        /// <summary>
        /// Enabled and Visible are set together: saveglobs takes the alarm flag from Enabled and
        /// decides whether to validate from Visible, the hold handlers test Visible, and checkhold
        /// then re-evaluates the hold toggles.
        /// </summary>
        private void lowalarmon_Click(object sender, EventArgs e)
        {
            sensorset_Click(null, null);

            lowalarmon.Image = (Bitmap)Config.getImg("checkon");
            lowalarmoff.Image = (Bitmap)Config.getImg("checkoff");
            lowalarmval.Enabled = true;
            lowalarmval.Visible = true;
            lowAlarmDropDown.Visible = true;
            tempunit1.Visible = true;

            checkhold();
        }

        /// <summary>
        /// Hiding the box skips its validation in saveglobs, but its text is still saved as the
        /// stored limit.
        /// </summary>
        private void lowalarmoff_Click(object sender, EventArgs e)
        {
            sensorset_Click(null, null);

            lowalarmoff.Image = (Bitmap)Config.getImg("checkon");
            lowalarmon.Image = (Bitmap)Config.getImg("checkoff");
            lowalarmval.Enabled = false;
            lowalarmval.Visible = false;
            lowAlarmDropDown.Visible = false;
            tempunit1.Visible = false;

            checkhold();
        }

        /// <summary>
        /// Same as the low toggle, for the high box and tempunit2.
        /// </summary>
        private void highalarmon_Click(object sender, EventArgs e)
        {
            sensorset_Click(null, null);

            highalarmon.Image = (Bitmap)Config.getImg("checkon");
            highalarmoff.Image = (Bitmap)Config.getImg("checkoff");
            highalarmval.Enabled = true;
            highalarmval.Visible = true;
            highAlarmDropDown.Visible = true;
            tempunit2.Visible = true;

            checkhold();
        }

        private void highalarmoff_Click(object sender, EventArgs e)
        {
            sensorset_Click(null, null);

            highalarmoff.Image = (Bitmap)Config.getImg("checkon");
            highalarmon.Image = (Bitmap)Config.getImg("checkoff");
            highalarmval.Enabled = false;
            highalarmval.Visible = false;
            highAlarmDropDown.Visible = false;
            tempunit2.Visible = false;

            checkhold();
        }

        /// <summary>
        /// Keeps the hold option consistent with the alarms: with both off it shows greyed images
        /// with "off" selected, clears hold and marks holddis; when an alarm comes back while
        /// holddis is set it restores the normal images with "off" selected. If holddis is clear
        /// nothing changes, so a hold choice survives toggling one alarm.
        /// </summary>
        private void checkhold()
        {
            // Enabled is set together with Visible by the alarm toggles, and unlike Visible it
            // does not read false while the form itself is not yet shown.
            if (!highalarmval.Enabled && !lowalarmval.Enabled)
            {
                holdoff.Image = (Bitmap)Config.getImg("checkondis");
                holdon.Image = (Bitmap)Config.getImg("checkoffdis");
                hold.Checked = false;
                label16.ForeColor = System.Drawing.Color.Silver;
                holddis.Checked = true;
            }
            else
            {
                // holddis only marks the greyed state; hold stays false, so turning an alarm back
                // on never re-enables hold by itself.
                if (holddis.Checked)
                {
                    holdoff.Image = (Bitmap)Config.getImg("checkon");
                    holdon.Image = (Bitmap)Config.getImg("checkoff");
                    label16.ForeColor = System.Drawing.Color.White;
                    holddis.Checked = false;
                }
            }
        }

        private void lowalarmval_TextChanged(object sender, EventArgs e)
        {
            if (globalclass.sensortype.Contains("+"))
                return;

            if (!ignoreme && lowalarmval.Text != null && lowalarmval.Text != "")
            {
                try
                {
                    if (Convert.ToSingle(lowalarmval.Text.Replace(".", globalclass.checknum)) > HIGHESTALARMVAL)
                        lowalarmval.Text = HIGHESTALARMVAL.ToString().Replace(",", ".");
                    else if (Convert.ToSingle(lowalarmval.Text.Replace(".", globalclass.checknum)) < LOWESTALARMVAL)
                        lowalarmval.Text = LOWESTALARMVAL.ToString().Replace(",", ".");
                }
                catch
                {
                }

            }
        }

        private void highalarmval_TextChanged(object sender, EventArgs e)
        {
            if (globalclass.sensortype.Contains("+"))
                return;

            if (!ignoreme && highalarmval.Text != null && highalarmval.Text != "")
            {
                try
                {
                    if (Convert.ToSingle(highalarmval.Text.Replace(".", globalclass.checknum)) > HIGHESTALARMVAL)
                        highalarmval.Text = HIGHESTALARMVAL.ToString().Replace(",", ".");
                    else if (Convert.ToSingle(highalarmval.Text.Replace(".", globalclass.checknum)) < LOWESTALARMVAL)
                        highalarmval.Text = LOWESTALARMVAL.ToString().Replace(",", ".");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Key filter for both limit boxes, allowing a signed number with at most one digit after
        /// the point; together with the designer's MaxLength of 6 this bounds what can be typed.
        /// </summary>
        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            string currenttext = Convert.ToString(((TextBox)sender).Text);

            TextBox t = (TextBox)sender;
            int ss = t.SelectionStart;
            int sl = t.SelectionLength;

            // allow digits
            if ((e.KeyChar >= 48) && (e.KeyChar <= 57))
            {
                // Digit rules apply only once a point exists past the first character; with "12.5"
                // and the caret at the end (4 > 2) another digit is refused, while a caret before
                // the point still accepts one.
                if (currenttext.IndexOf(".") > 0)
                {
                    string[] splitup = currenttext.Split('.');

                    if (sl > 0)
                    {
                        // With a selection reaching the point or beyond, the digit replaces
                        // selected text and is always accepted.
                        if ((ss + sl) >= currenttext.IndexOf("."))
                        {
                            e.Handled = false;
                            return;
                        }
                        // & evaluates both sides without short-circuit; with plain bools the
                        // result equals that of &&.
                        if (((splitup[1].Length >= 1) & ss > currenttext.IndexOf(".")))
                        {
                            e.Handled = true;
                            return;
                        }

                        e.Handled = false;
                        return;
                    }
                    else
                    {
                        if (((splitup[1].Length >= 1) & ss > currenttext.IndexOf(".")))
                        {
                            e.Handled = true;
                            return;
                        }

                        e.Handled = false;
                        return;
                    }
                }

                e.Handled = false;
                return;
            }

            // allow '-'
            else if (e.KeyChar == 45)
            {
                // A minus is accepted only when none exists and the caret is at position 0, so
                // "-5" can be typed but "5-" cannot.
                if (t.Text.IndexOf("-") > -1)
                {
                    e.Handled = true;
                    return;
                }

                if (ss > 0)
                {
                    e.Handled = true;
                    return;
                }

                e.Handled = false;
                return;
            }

            // allow one '.'
            else if (e.KeyChar == 46)
            {
                // A second point is refused, so "1.2.3" cannot be typed.
                if (t.Text.IndexOf('.') > -1)
                {
                    e.Handled = true;
                    return;
                }

                e.Handled = false;
                return;
            }

            // allow Backspace
            else if (e.KeyChar == 8) // BackSpace
            {
                // Character 8 is Backspace; the Delete key raises no KeyPress, so it is not
                // filtered here.
                e.Handled = false;
                return;
            }

            // dont allow any other characters
            else
            {
                // Every other character, including letters and commas, is rejected.
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Hold can be turned on only while at least one limit box is visible; with both hidden,
        /// checkhold has greyed the toggles and the click does nothing.
        /// </summary>
        private void holdon_Click(object sender, EventArgs e)
        {
            sensorset_Click(null, null);

            if (highalarmval.Visible || lowalarmval.Visible)
            {
                holdon.Image = (Bitmap)(Config.getImg("checkon"));
                holdoff.Image = (Bitmap)(Config.getImg("checkoff"));
                hold.Checked = true;
                holddis.Checked = false;
            }
        }

        /// <summary>
        /// Same guard; choosing off also clears holddis, the greyed-state marker.
        /// </summary>
        private void holdoff_Click(object sender, EventArgs e)
        {
            sensorset_Click(null, null);

            if (highalarmval.Visible || lowalarmval.Visible)
            {
                holdoff.Image = (Bitmap)(Config.getImg("checkon"));
                holdon.Image = (Bitmap)(Config.getImg("checkoff"));
                holddis.Checked = false;
                hold.Checked = false;
            }
        }

        /// <summary>
        /// Disables the timer on its first tick, so enabling it yields a single tick.
        /// </summary>
        private void fftimer_Tick(object sender, EventArgs e)
        {
            fftimer.Enabled = false;
        }

        /// <summary>
        /// Releases any FormFreezer left in m_parent.ff, clears it, and restores the parent cursor
        /// that nextoff_Click set to wait.
        /// </summary>
        private void sensorset_Shown(object sender, EventArgs e)
        {
            if (m_parent.ff != null)
            {
                m_parent.ff.Unfreeze(true);
                m_parent.ff = null;
            }

            m_parent.Cursor = Cursors.Default;

            if (globalclass.sensortype.ToLower() == "el-wifi-tp" && Convert.ToDouble(globalclass.sensorfv, System.Globalization.CultureInfo.InvariantCulture) < 1.26)
                MessageBox.Show("If updated, your TP sensor can support a wider range or alarm levels. To update, run the update program. (Start/Wifi Sensor Software/Wifi Sensor Firmware Updater)", "Sensor Update Notice", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Validates the page and, only if every check passes, writes it to the channel's
        /// globalclass fields; each failure shows a message, usually focuses the box at fault, and
        /// returns false so Back and Next stay on the page.
        /// </summary>
        private bool saveglobs()
        {
            // The name is required and checked only while the channel header is shown.
            if (chname.Visible)
            {
                if (chname.Text == null || chname.Text.Trim() == "")
                {
                    MessageBox.Show("You have not entered a name for this channel", "Missing Name", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    chname.Focus();
                    return false;
                }

                if (!globalclass.checkValidCharacters(chname.Text))
                {
                    MessageBox.Show("You have not entered a valid channel name, it must be alphanumeric or the following symbols: -+*#_.()@&", "Invalid Channel Name", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    chname.Focus();
                    return false;
                }

            }

            // Only visible boxes are validated and the text must parse with the invariant culture;
            // the low box is checked here only against the lower bound and the high box only
            // against the upper, the Leave handlers clamping the other side.
            if (lowalarmval.Visible)
            {
                double parsedval;
                if (lowalarmval.Text == null || lowalarmval.Text.Trim() == "" || !double.TryParse(lowalarmval.Text, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out parsedval))
                {
                    MessageBox.Show("You have not entered a low alarm value", "Missing Alarm Level", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    lowalarmval.Focus();
                    return false;
                }

                if (Convert.ToDouble(lowalarmval.Text, System.Globalization.CultureInfo.InvariantCulture) < LOWESTALARMVAL)
                {
                    MessageBox.Show("You cannot set a low alarm lower than " + LOWESTALARMVAL + " " + tempunit1.Text, "Invalid Alarm Level", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    lowalarmval.Focus();
                    return false;
                }
            }

            if (highalarmval.Visible)
            {
                double parsedval;
                if (highalarmval.Text == null || highalarmval.Text.Trim() == "" || !double.TryParse(highalarmval.Text, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out parsedval))
                {
                    MessageBox.Show("You have not entered a high alarm value", "Missing Alarm Level", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    highalarmval.Focus();
                    return false;
                }

                if (Convert.ToDouble(highalarmval.Text, System.Globalization.CultureInfo.InvariantCulture) > HIGHESTALARMVAL)
                {
                    MessageBox.Show("You cannot set a high alarm higher than " + HIGHESTALARMVAL + " " + tempunit2.Text, "Invalid Alarm Level", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    highalarmval.Focus();
                    return false;
                }
            }

            // With both on, low must be strictly below high: 5.0 and 5.0 is refused, as is 6.0
            // over 5.0; no box is focused for these.
            if (lowalarmval.Visible && highalarmval.Visible)
            {
                if (Convert.ToDouble(lowalarmval.Text, System.Globalization.CultureInfo.InvariantCulture) > Convert.ToDouble(highalarmval.Text, System.Globalization.CultureInfo.InvariantCulture))
                {
                    MessageBox.Show("You cannot set a low alarm higher than the high alarm", "Invalid Alarm Levels", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                else if (Convert.ToDouble(lowalarmval.Text, System.Globalization.CultureInfo.InvariantCulture) == Convert.ToDouble(highalarmval.Text, System.Globalization.CultureInfo.InvariantCulture))
                {
                    MessageBox.Show("You cannot set a low alarm and high alarm to the same value", "Invalid Alarm Levels", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }

            // Channel 1 fields are written here; any other channel number writes the ...2 fields.
            if (channelon == 1)
            {
                // The limit text is stored even for a disabled alarm, and the alarm flag comes
                // from Enabled, not Visible.
                globalclass.tempmin = Convert.ToSingle(lowalarmval.Text, System.Globalization.CultureInfo.InvariantCulture);

                if (lowalarmval.Enabled)
                    globalclass.tempminalarm = 1;
                else
                    globalclass.tempminalarm = 0;

                globalclass.tempmax = Convert.ToSingle(highalarmval.Text, System.Globalization.CultureInfo.InvariantCulture);

                if (highalarmval.Enabled)
                    globalclass.tempmaxalarm = 1;
                else
                    globalclass.tempmaxalarm = 0;

                // Hold is taken from the hidden hold box that the toggles and checkhold maintain.
                if (hold.Checked)
                    globalclass.tempalarmhold = 1;
                else
                    globalclass.tempalarmhold = 0;

                // Probe text becomes a number: "Custom" is 255; types containing "tc" in any case
                // map K, J, N, T to 1..4 and anything else, including "Disabled", to 0; DTP types
                // look the letter up in letters, so "C" gives 3. For other types, or an unmatched
                // letter, probetype keeps its old value.
                if (probetype.Text.ToLower() == "custom")
                    globalclass.probetype = 255;
                else if (globalclass.sensortype.ToLower().Contains("tc"))
                {
                    if (probetype.Text.ToLower() == "k")
                        globalclass.probetype = 1;
                    else if (probetype.Text.ToLower() == "j")
                        globalclass.probetype = 2;
                    else if (probetype.Text.ToLower() == "n")
                        globalclass.probetype = 3;
                    else if (probetype.Text.ToLower() == "t")
                        globalclass.probetype = 4;
                    else
                        globalclass.probetype = 0;
                }
                else if (globalclass.sensortype.ToLower().Contains("dtp"))
                {
                    if (probetype.Text.ToLower() == "disabled")
                        globalclass.probetype = 0;
                    else
                    {
                        for (int i = 1; i < letters.Length; i++)
                        {
                            if (letters[i] == probetype.Text)
                            {
                                globalclass.probetype = i;
                                break;
                            }
                        }
                    }
                }

                // The name is stored trimmed, and only while the name box is shown.
                if (chname.Visible)
                    globalclass.channel1name = chname.Text.Trim();

                // Must match the delay list texts exactly; a text outside the nine leaves
                // alarmdelay unchanged.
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

                // Audit is saved only for channel 1, from the hidden audit box.
                if (audit.Checked)
                    globalclass.audit = 1;
                else
                    globalclass.audit = 0;
            }
            else
            {
                // Channel 2 mirrors channel 1 with the ...2 fields, except that thermocouple
                // letters are mapped only for types containing "dtc" and audit is not saved.
                globalclass.tempmin2 = Convert.ToSingle(lowalarmval.Text, System.Globalization.CultureInfo.InvariantCulture);

                if (lowalarmval.Enabled)
                    globalclass.tempminalarm2 = 1;
                else
                    globalclass.tempminalarm2 = 0;

                globalclass.tempmax2 = Convert.ToSingle(highalarmval.Text, System.Globalization.CultureInfo.InvariantCulture);

                if (highalarmval.Enabled)
                    globalclass.tempmaxalarm2 = 1;
                else
                    globalclass.tempmaxalarm2 = 0;

                if (hold.Checked)
                    globalclass.tempalarmhold2 = 1;
                else
                    globalclass.tempalarmhold2 = 0;

                if (probetype.Text.ToLower() == "custom")
                    globalclass.probetype2 = 255;
                else if (globalclass.sensortype.ToLower().Contains("dtc"))
                {
                    if (probetype.Text.ToLower() == "k")
                        globalclass.probetype2 = 1;
                    else if (probetype.Text.ToLower() == "j")
                        globalclass.probetype2 = 2;
                    else if (probetype.Text.ToLower() == "n")
                        globalclass.probetype2 = 3;
                    else if (probetype.Text.ToLower() == "t")
                        globalclass.probetype2 = 4;
                    else
                        globalclass.probetype2 = 0;
                }
                else if (globalclass.sensortype.ToLower().Contains("dtp"))
                {
                    if (probetype.Text.ToLower() == "disabled")
                        globalclass.probetype2 = 0;
                    else
                    {
                        for (int i = 1; i < letters.Length; i++)
                        {
                            if (letters[i] == probetype.Text)
                            {
                                globalclass.probetype2 = i;
                                break;
                            }
                        }
                    }
                }

                if (chname.Visible)
                    globalclass.channel2name = chname.Text.Trim();

                switch (delaytext.Text)
                {
                    case "No Delay":
                        globalclass.alarmdelay2 = 0;
                        break;
                    case "10 Seconds":
                        globalclass.alarmdelay2 = 10;
                        break;
                    case "30 Seconds":
                        globalclass.alarmdelay2 = 30;
                        break;
                    case "1 Minute":
                        globalclass.alarmdelay2 = 60;
                        break;
                    case "5 Minutes":
                        globalclass.alarmdelay2 = 300;
                        break;
                    case "30 Minutes":
                        globalclass.alarmdelay2 = 1800;
                        break;
                    case "1 Hour":
                        globalclass.alarmdelay2 = 3600;
                        break;
                    case "6 Hours":
                        globalclass.alarmdelay2 = 21600;
                        break;
                    case "12 Hours":
                        globalclass.alarmdelay2 = 43200;
                        break;
                }
            }

            return true;
        }

        /// <summary>
        /// Closes every drop-down list and the probe scrollbar; it is wired to the form and several
        /// labels and called first by most handlers, so a click elsewhere dismisses an open list.
        /// </summary>
        private void sensorset_Click(object sender, EventArgs e)
        {
            delayPanel.Visible = false;
            probeTypePanel.Visible = false;
            tp_probeTypePanel.Visible = false;
            probeTypeScrollBar.Visible = false;
        }

        /// <summary>
        /// Toggles the probe list; DTP types use the runtime-built tp_probeTypePanel, others the
        /// designer's probeTypePanel, and opening either closes the delay list.
        /// </summary>
        private void probetypeDropDown_Click(object sender, EventArgs e)
        {
            if (globalclass.sensortype.Contains("DTP"))
            {
                if (tp_probeTypePanel.Visible)
                {
                    tp_probeTypePanel.Visible = false;
                    probeTypeScrollBar.Visible = false;
                    return;
                }
                delayPanel.Visible = false;
                tp_probeTypePanel.Visible = true;
                tp_probeTypePanel.BringToFront();

                // The scrollbar appears only for more than four probes, or more than three when
                // the channel-1 value globalclass.probetype is 255, which adds a Custom row.
                if (globalclass.noprobes > 4 || (globalclass.noprobes > 3 && globalclass.probetype == 255))
                {
                    probeTypeScrollBar.Visible = true;
                    probeTypeScrollBar.BringToFront();
                }
            }
            else
            {
                if (probeTypePanel.Visible)
                {
                    probeTypePanel.Visible = false;
                    return;
                }
                delayPanel.Visible = false;
                probeTypePanel.Visible = true;
                probeTypePanel.BringToFront();
            }
        }

        /// <summary>
        /// Normalises the low box when focus leaves it and when called directly after a range
        /// change: empty or unreadable text becomes the lower bound, a readable value is clamped
        /// into range, and a whole number gets ".0". In Celsius with -20..70, "" becomes "-20" (the
        /// early return skips the ".0"), "75" becomes "70.0" and "-3" becomes "-3.0".
        /// </summary>
        private void lowalarmval_Leave(object sender, EventArgs e)
        {
            float parsedVal;
            // The invariant culture fits because the box holds a dot as separator: KeyPress
            // rejects commas and the loaders turn commas into dots.
            if (lowalarmval.Text == null || lowalarmval.Text.Trim() == "" || !float.TryParse(lowalarmval.Text, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out parsedVal))
            {
                lowalarmval.Text = LOWESTALARMVAL.ToString().Replace(",", ".");
                return;
            }
            else
            {
                if (Convert.ToSingle(lowalarmval.Text, System.Globalization.CultureInfo.InvariantCulture) > HIGHESTALARMVAL)
                    lowalarmval.Text = HIGHESTALARMVAL.ToString().Replace(",", ".");
                else if (Convert.ToSingle(lowalarmval.Text, System.Globalization.CultureInfo.InvariantCulture) < LOWESTALARMVAL)
                    lowalarmval.Text = LOWESTALARMVAL.ToString().Replace(",", ".");
            }

            if (lowalarmval.Text.IndexOf('.') < 0)
            {
                ignoreme = true;
                lowalarmval.Text += ".0";
                ignoreme = false;
            }
        }

        /// <summary>
        /// Same rules as the low box, except that an empty or unreadable box gets the upper bound.
        /// </summary>
        private void highalarmval_Leave(object sender, EventArgs e)
        {
            float parsedVal;
            if (highalarmval.Text == null || highalarmval.Text.Trim() == "" || !float.TryParse(highalarmval.Text, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out parsedVal))
            {
                highalarmval.Text = HIGHESTALARMVAL.ToString().Replace(",", ".");
                return;
            }
            else
            {
                // In Fahrenheit with -4..158, an empty box becomes "158" and "200" becomes
                // "158.0".
                if (Convert.ToSingle(highalarmval.Text, System.Globalization.CultureInfo.InvariantCulture) > HIGHESTALARMVAL)
                    highalarmval.Text = HIGHESTALARMVAL.ToString().Replace(",", ".");
                else if (Convert.ToSingle(highalarmval.Text, System.Globalization.CultureInfo.InvariantCulture) < LOWESTALARMVAL)
                    highalarmval.Text = LOWESTALARMVAL.ToString().Replace(",", ".");
            }

            if (highalarmval.Text.IndexOf('.') < 0)
            {
                ignoreme = true;
                highalarmval.Text += ".0";
                ignoreme = false;
            }
        }

        /// <summary>
        /// The hidden audit and auditdis boxes hold the choice that saveglobs reads; the pictures
        /// only mirror it.
        /// </summary>
        private void auditon_Click(object sender, EventArgs e)
        {
            audit.Checked = true;
            auditdis.Checked = false;
            auditon.Image = (Bitmap)Config.getImg("checkon");
            auditoff.Image = (Bitmap)Config.getImg("checkoff");
        }

        private void auditoff_Click(object sender, EventArgs e)
        {
            audit.Checked = false;
            auditdis.Checked = true;
            auditoff.Image = (Bitmap)Config.getImg("checkon");
            auditon.Image = (Bitmap)Config.getImg("checkoff");
        }

        /// <summary>
        /// Toggles the delay list; opening it closes probeTypePanel and brings the list in front of
        /// the hold and audit controls it overlaps.
        /// </summary>
        private void delayDropDown_Click(object sender, EventArgs e)
        {
            if (delayPanel.Visible)
            {
                delayPanel.Visible = false;
                return;
            }
            probeTypePanel.Visible = false;
            delayPanel.Visible = true;
            delayPanel.BringToFront();
        }
    }
}
