/*
 * Shows one channel's temperature alarm settings for a sensor set-up step, lets the user edit
 * them, and writes them back into the shared globalclass fields. The field initializers copy
 * channel 1's stored settings, and the constructor builds the widgets and records the channel
 * number. The Load handler then swaps in channel 2's values when needed, picks the alarm bounds
 * from the unit and probe type, fills the probe list and normalises the low and high boxes. The
 * toggle, drop-down and key handlers keep the widgets consistent while the user edits, and they
 * all share the LOWESTALARMVAL/HIGHESTALARMVAL bounds. Back and Next call saveglobs, which
 * validates and stores the values before asking the parent outerwin to change screens.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using WiFi_TH.Properties;
using System.Threading;
using System.IO.IsolatedStorage;
using System.Globalization;
using CustomControls;

namespace WiFi_TH
{
    /// <summary>
    /// A borderless form hosted by outerwin. The channel it edits is fixed when it is built. The
    /// alarm, hold, delay, audit and probe choices stay in widget state, such as Enabled flags,
    /// hidden check boxes and text, until saveglobs copies them into globalclass.
    /// </summary>
    public class wifisensorset_tc : Form
    {
        /// <summary>
        /// The owning wizard window. Navigation goes through its show/hide/cancel methods, and its
        /// ff field carries the FormFreezer that nextoff_Click creates and sensorset_Shown
        /// releases.
        /// </summary>
        private outerwin m_parent;
        private int currentLowAlarmIndex = -40;
        private int currentHighAlarmIndex = -40;
        /// <summary>
        /// Set to true only while code appends ".0" to an alarm box, and cleared straight after.
        /// </summary>
        private bool ignoreme;
        private List<string> lowAlarmList;
        private List<string> highAlarmList;
        private bool dontupdate;
        /// <summary>
        /// The channel being edited. A value of 2 makes Load read the *2 globals and makes
        /// back/next go to the channel-2 screens; saveglobs writes the *2 globals for any value
        /// other than 1.
        /// </summary>
        private int channelon = 1;
        /// <summary>
        /// Working copies of channel 1's stored alarm settings, taken when the form object is
        /// created. Load replaces them with the channel 2 values when channelon is 2. The alarm
        /// flags use 1 for on.
        /// </summary>
        private int tminalarm = globalclass.tempminalarm;
        private double tminalarmval = globalclass.tempmin;
        private int tmaxalarm = globalclass.tempmaxalarm;
        private double tmaxalarmval = globalclass.tempmax;
        private int alarmdel = globalclass.alarmdelay;
        private int probe = globalclass.probetype;
        private int alhold = globalclass.tempalarmhold;

        /// <summary>
        /// Inclusive limits for typed alarm values in the current unit. Load and
        /// probeTypeItem_Click reassign them for each unit and probe type. The Leave handlers clamp
        /// the boxes to them and saveglobs refuses values outside them. For example, °C with probe
        /// K gives -180 to 1300.
        /// </summary>
        private int LOWESTALARMVAL = -20;
        private int HIGHESTALARMVAL = 70;
        /// <summary>
        /// The unit suffix shown next to both alarm boxes and in the limit message. Load sets it
        /// from globalclass.tempunit, where 0 selects °F.
        /// </summary>
        private string tempUnit = "°C";
        /// <summary>
        /// Maps probe numbers to letters. Index 0 is empty so that letters[3] is "C" for probe 3.
        /// Load uses it to label the generated probe rows, and saveglobs searches it from index 1
        /// to turn a shown letter back into its number.
        /// </summary>
        private String[] letters = {"", "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", 
                                       "R", "S", "T", "U", "V", "W", "X", "Y", "Z"
                                   };          
        #region widgets
        private IContainer components;
        private PictureBox nextoff;
        private PictureBox backoff;
        private PictureBox canceloff;
        private PictureBox nexton;
        private PictureBox backon;
        private PictureBox cancelon;
        private Label label1;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private Label label5;
        private TextBox lowalarmval;
        private Label label2;
        private TextBox highalarmval;
        private PictureBox lowalarmon;
        private PictureBox lowalarmoff;
        private Label label9;
        private Label label10;
        private Label label13;
        private Label label14;
        private Label label15;
        private PictureBox holdoff;
        private PictureBox holdon;
        private Label label16;
        private Label label17;
        private System.Windows.Forms.Timer fftimer;
        private CheckBox hold;
        private PictureBox lowAlarmDropDown;
        private PictureBox highAlarmDropDown;
        private CheckBox holddis;
        private PictureBox pictureBox3;
        private TextBox probetype;
        private PictureBox probetypeDropDown;
        private Panel probeTypePanel;
        private Label label4;
        private PictureBox highalarmon;
        private PictureBox highalarmoff;
        private Label label12;
        private Label label11;
        private PictureBox pictureBox4;
        private PictureBox pictureBox5;
        private Label label3;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label18;
        private Label label19;
        private PictureBox auditoff;
        private PictureBox auditon;
        private Label label20;
        private Panel delayPanel;
        private Label delayLbl_300;
        private Label delayLbl_60;
        private Label delayLbl_10;
        private Label delayLbl_43200;
        private Label delayLbl_21600;
        private Label delayLbl_3600;
        private Label delayLbl_30;
        private Label delayLbl_1800;
        private PictureBox delayDropDown;
        private TextBox delaytext;
        private Label label21;
        private CheckBox auditdis;
        private CheckBox audit;
        private Label probetype_0;
        private Label probetype_4;
        private Label probetype_3;
        private Label probetype_1;
        private Label probetype_2;
        private Label tempunit1;
        private Label tempunit2;
        private Label label22;
        private Label delayLbl_0;
        private Label alarmlimittext;
        private PictureBox chnumber;
        private Label chlabel;
        private PictureBox chline;
        private Label probetype_dis;
        private TextBox chname;
        private PictureBox chnamebg;
        private Label chnamelab;
        private CustomScrollbarSmallThumb probeTypeScrollBar;
        #endregion
        /// <summary>
        /// A scrollable list that Load fills with one generated row per probe for sensor types
        /// without "tc". probetypeDropDown_Click shows it in place of probeTypePanel for "dtp"
        /// sensors.
        /// </summary>
        private Panel tp_probeTypePanel;

        /// <summary>
        /// The body only builds the widgets and applies the Config branding. The alarm values reach
        /// the widgets later, in startpage_Load, which reads channelon, so channelno must be stored
        /// before the form loads.
        /// </summary>
        public wifisensorset_tc(outerwin outr, int channelno)
        {
            InitializeComponent();
            // Makes the form paint itself through an off-screen buffer, with all painting done in
            // the paint message, to suit the stretched background image.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            m_parent = outr;

            // A separate Bitmap is made from the resource image and stretched over the whole
            // client area.
            BackgroundImage = new Bitmap(Resources.backgroundbig);
            BackgroundImageLayout = ImageLayout.Stretch;

            lowAlarmList = new List<string>();
            highAlarmList = new List<string>();

            // Puts Config.sensorname in place of the word "sensor" in the alarm-icon note.
            label13.Text = label13.Text.Replace("sensor", Config.sensorname);
            label1.ForeColor = Config.getColour();
            probetypeDropDown.Image = Config.getImg("dropDownShort1");
            delayDropDown.Image = Config.getImg("dropDownShort1");
            chnumber.Image = Config.getImg("channel1");
            // When Config section 10 is hidden, the alarm limit, hold and delay widgets, their
            // labels and the separators disappear, leaving the probe, channel and audit widgets.
            // The hidden state of the boxes still matters later, because saveglobs only checks
            // boxes that are Visible.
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
                // ToLower applies only to the literal, so the title reads as the sensor title name
                // followed by " settings".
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
            // Stored last. Load runs after construction and is the first code to read it.
            channelon = channelno;
        }

        /// <summary>
        /// Runs once before the form first shows, and the order matters. The unit sets default
        /// bounds, the channel picks which globals fill the widgets, and the probe type then
        /// overrides the bounds. Only after that are the boxes normalised by the Leave handlers, so
        /// clamping uses the final bounds. The hold state and checkhold come last so the hold
        /// toggles match whichever alarms ended up enabled.
        /// </summary>
        private void startpage_Load(object sender, EventArgs e)
        {
            // A sensor named "Multiple" has no per-channel name, so the name box is hidden.
            // saveglobs then neither checks nor stores it.
            if (globalclass.sensorname == "Multiple")
            {
                chname.Visible = false;
                chnamebg.Visible = false;
                chnamelab.Visible = false;
            }
            // A tempunit of 0 means Fahrenheit. These are the default bounds, and the probe-type
            // code below replaces them.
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
            // This check is case-sensitive on "DTC". It only shows the static Disabled label in
            // the designer probe list.
            if (globalclass.sensortype.Contains("DTC"))
            {
                probetype_dis.Visible = true;
            }

            // Channel 2 replaces every working copy with its *2 global and shows the channel 2
            // name. Channel 1 keeps the values taken at construction.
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

            // Each box is filled whether or not its alarm is on, so switching an alarm on later
            // shows the stored value. Rounding to one decimal and replacing ',' with '.' gives
            // '.'-decimal text even in a comma culture. A whole number gets ".0" appended: 25
            // becomes "25.0" and 2.46 becomes "2.5".
            if (tminalarm == 1)
            {
                lowalarmon.Image = Config.getImg("checkon");
                lowalarmoff.Image = Config.getImg("checkoff");
                lowalarmval.Enabled = true;
                lowalarmval.Visible = true;
                tempunit1.Visible = true;
                lowAlarmDropDown.Visible = true;
                lowalarmval.Text = Math.Round(tminalarmval, 1).ToString().Replace(",", ".");
                ignoreme = true;
                if (lowalarmval.Text.IndexOf('.') < 0)
                {
                    lowalarmval.Text = lowalarmval.Text + ".0";
                }
                ignoreme = false;
            }
            else
            {
                // An alarm that is off gets a hidden, disabled box with its unit and drop-down
                // also hidden. saveglobs stores Enabled false as the alarm being off.
                lowalarmoff.Image = Config.getImg("checkon");
                lowalarmon.Image = Config.getImg("checkoff");
                lowalarmval.Enabled = false;
                lowalarmval.Visible = false;
                tempunit1.Visible = false;
                lowAlarmDropDown.Visible = false;
                lowalarmval.Text = Math.Round(tminalarmval, 1).ToString().Replace(",", ".");
                ignoreme = true;
                if (lowalarmval.Text.IndexOf('.') < 0)
                {
                    lowalarmval.Text = lowalarmval.Text + ".0";
                }
                ignoreme = false;
            }
            // The high alarm follows the same pattern as the low alarm, using
            // tmaxalarm/tmaxalarmval and tempunit2.
            if (tmaxalarm == 1)
            {
                highalarmon.Image = Config.getImg("checkon");
                highalarmoff.Image = Config.getImg("checkoff");
                highalarmval.Enabled = true;
                highalarmval.Visible = true;
                tempunit2.Visible = true;
                highAlarmDropDown.Visible = true;
                highalarmval.Text = Math.Round(tmaxalarmval, 1).ToString().Replace(",", ".");
                ignoreme = true;
                if (highalarmval.Text.IndexOf('.') < 0)
                {
                    highalarmval.Text = highalarmval.Text + ".0";
                }
                ignoreme = false;
            }
            else
            {
                highalarmoff.Image = Config.getImg("checkon");
                highalarmon.Image = Config.getImg("checkoff");
                highalarmval.Enabled = false;
                highalarmval.Visible = false;
                tempunit2.Visible = false;
                highAlarmDropDown.Visible = false;
                highalarmval.Text = Math.Round(tmaxalarmval, 1).ToString().Replace(",", ".");
                ignoreme = true;
                if (highalarmval.Text.IndexOf('.') < 0)
                {
                    highalarmval.Text = highalarmval.Text + ".0";
                }
                ignoreme = false;
            }
            // Any sensor type containing "tc", "el-wifi-dtc" included, uses the fixed probe codes
            // 1 to 4, shown as K, J, N and T. Each code has its own bounds in °F or °C, and any
            // other code shows Disabled.
            if (globalclass.sensortype.ToLower().Contains("tc"))
            {
                // Code 1 (K) gives -180 to 1300 in °C or -292 to 2372 in °F. The later branches
                // follow the same table that probeTypeItem_Click uses.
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
                    // With a disabled probe, the widest bounds are used, both alarms are switched
                    // off and the limit message is hidden.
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
                    // The off handlers are called directly with null arguments, which they do not
                    // use. This also runs checkhold. The four toggles are then disabled, so the
                    // alarms stay off until another probe is picked from the list.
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
                // Other sensor types number their probes from 1 to noprobes and show them as
                // letters. Their bounds are -40 to 125 °C or -40 to 257 °F whatever the probe.
                if (probe >= 0 && probe < letters.Length)
                {
                    probetype.Text = letters[probe];
                }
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

                // Rows are stacked 20 px apart starting at 0. With noprobes 3 they sit at 0, 20
                // and 40, and toppos ends at 60, where the Disabled row is then placed. Each row's
                // name embeds i, which probeTypeItem_Click reads back.
                int toppos = 0;
                for (int i = 1; i <= globalclass.noprobes; i++)
                {
                    string letter = letters[i];
                    createPanelForAlarmItem(i, toppos, letter, "tp_ProbeTypePnl_", "tp_ProbeTypeLabel_", tp_probeTypePanel);
                    if (probe == i)
                    {
                        probetype.Text = letter;
                    }
                    toppos = toppos + 20;
                }
                probetype.SelectionStart = 0;

                Point autoScrollPoint = this.probeTypePanel.AutoScrollPosition;
                int xPos = autoScrollPoint.X;
                autoScrollPoint = this.probeTypePanel.AutoScrollPosition;
                int yPos = autoScrollPoint.Y;

                Point panelLocationPoint = new Point(xPos, yPos);

                // The custom scrollbar's range comes from probeTypePanel's display height less 50,
                // and its value from that panel's current scroll offset.
                this.probeTypeScrollBar.Minimum = 0;
                this.probeTypeScrollBar.Maximum = this.probeTypePanel.DisplayRectangle.Height - 50;
                this.probeTypeScrollBar.Value = Math.Abs(this.probeTypePanel.AutoScrollPosition.Y);

                // The Disabled row gets the number -100. probeTypeItem_Click handles any number
                // outside 1 to 255 as Disabled.
                createPanelForAlarmItem(-100, toppos, "Disabled", "tp_ProbeTypePnl_", "tp_ProbeTypeLabel_", tp_probeTypePanel);
                // Probe code 255 adds a Custom row to probeTypePanel, at the same offset as the
                // Disabled row, and shows Custom.
                if (probe == 255)
                {
                    createPanelForAlarmItem(255, toppos, "Custom", "tp_ProbeTypePnl_", "tp_ProbeTypeLabel_", probeTypePanel);
                    probetype.Text = "Custom";
                }
            }

            // This runs after the bounds are final. The Leave handlers then clamp any stored value
            // that falls outside them: a stored high of 1500 with probe K in °C becomes "1300.0".
            alarmlimittext.Text = "Alarm values must be between " + LOWESTALARMVAL + tempunit1.Text + " and " + HIGHESTALARMVAL + tempunit1.Text;
            lowalarmval_Leave(null, null);
            highalarmval_Leave(null, null);

            // The audit setting exists only for channel 1. On channel 2 its toggles and labels are
            // hidden and saveglobs does not write it.
            if (channelon == 1)
            {
                if (globalclass.audit == 1)
                {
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
            // Stored delays in seconds map to the same texts that the delay list shows and that
            // saveglobs maps back. Any other value keeps the designer text "10 Seconds".
            if (alarmdel == 0)
            {
                delaytext.Text = "No Delay";
            }
            else if (alarmdel == 10)
            {
                delaytext.Text = "10 Seconds";
            }
            else if (alarmdel == 30)
            {
                delaytext.Text = "30 Seconds";
            }
            else if (alarmdel == 60)
            {
                delaytext.Text = "1 Minute";
            }
            else if (alarmdel == 300)
            {
                delaytext.Text = "5 Minutes";
            }
            else if (alarmdel == 1800)
            {
                delaytext.Text = "30 Minutes";
            }
            else if (alarmdel == 3600)
            {
                delaytext.Text = "1 Hour";
            }
            else if (alarmdel == 21600)
            {
                delaytext.Text = "6 Hours";
            }
            else if (alarmdel == 43200)
            {
                delaytext.Text = "12 Hours";
            }
            if (dontupdate)
            {
                lowalarmval_Leave(null, null);
                dontupdate = true;
                highalarmval_Leave(null, null);
                dontupdate = false;
            }
            // When section 5 is hidden, this channel's hold flag is set to 0 in globalclass itself
            // before it is read, so the hold toggle starts off.
            if (channelon == 1)
            {
                if (Config.hideSection(5))
                {
                    globalclass.tempalarmhold = 0;
                }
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
            }
            else
            {
                if (Config.hideSection(5))
                {
                    globalclass.tempalarmhold2 = 0;
                }
                if (globalclass.tempalarmhold2 == 1)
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
            }
            // The channel number, name and separator appear only for "el-wifi-dtc" or any type
            // containing "dtp". For these, channel 2 swaps the channel badge image.
            if (globalclass.sensortype.ToLower() != "el-wifi-dtc" 
                && !(globalclass.sensortype.ToLower().Contains("dtp")))
            {
                chlabel.Visible = false;
                chline.Visible = false;
                chnumber.Visible = false;
                chnamelab.Visible = false;
                chname.Visible = false;
                chnamebg.Visible = false;
            }
            else if (channelon == 2)
            {
                chnumber.Image = Config.getImg("channel2");
            }
            // Called last so that, if both alarms ended up off, the hold toggles are greyed out
            // and hold is cleared, even though the stored hold flag was applied just above.
            checkhold();
        }

        private void createPanelForItem(int i, int toppos, string itemText, string panelName, string labelName, Panel panel)
        {
            Panel itemPanel = new Panel();
            itemPanel.Width = 91;
            itemPanel.Height = 22;
            itemPanel.BackColor = Color.FromArgb(35, 31, 32);
            itemPanel.Left = 2;
            itemPanel.Top = toppos;
            itemPanel.Name = panelName + i;

            Label itemLabel = new Label();
            itemLabel.Text = itemText;
            Font fnt = new Font("Franklin Gothic Medium", 10);
            itemLabel.Font = fnt;
            itemLabel.ForeColor = Color.White;
            itemLabel.AutoSize = true;
            itemLabel.Top = 5;
            itemLabel.Left = 2;
            itemLabel.Name = labelName + i;

            if (panelName.Equals("delayPnl_"))
            {
                itemLabel.Click += new EventHandler(delayItem_Click);
                itemPanel.Click += new EventHandler(delayItem_Click);
            }

            itemPanel.Controls.Add(itemLabel);
            panel.Controls.Add(itemPanel);
        }

        /// <summary>
        /// Builds one 60x20 clickable row with a white label and adds it to panel at vertical
        /// offset toppos. The names matter because the click handlers split them on '_' to recover
        /// the value. With the probe prefix, the row is named with the number i
        /// ("tp_ProbeTypePnl_3"), and the number lands in the third field because the prefix has
        /// its own '_'. Other prefixes use valueText.
        /// </summary>
        private void createPanelForAlarmItem(int i, int toppos, string valueText, string panelName, string labelName, Panel panel)
        {
            Panel itemPanel = new Panel();
            itemPanel.Width = 60;
            itemPanel.Height = 20;
            itemPanel.BackColor = Color.FromArgb(35, 31, 32);
            itemPanel.Left = 0;
            itemPanel.Top = toppos;
            if (panelName.Equals("tp_ProbeTypePnl_"))
            {
                itemPanel.Name = panelName + i;
            }
            else
            {
                itemPanel.Name = panelName + valueText;
            }

            Label itemLabel = new Label();
            itemLabel.Text = valueText;
            Font fnt = new Font("Franklin Gothic Medium", 10);
            itemLabel.Font = fnt;
            itemLabel.ForeColor = Color.White;
            itemLabel.AutoSize = true;
            itemLabel.Top = 5;
            itemLabel.Left = 2;
            if (panelName.Equals("tp_ProbeTypePnl_"))
            {
                itemLabel.Name = labelName + i;
            }
            else
            {
                itemLabel.Name = labelName + valueText;
            }

            // The row and its label get the same handler, so clicking either one selects the item.
            // A prefix that matches none of these names gets no click handler.
            if (panelName.Equals("lowAlarmPnl_"))
            {
                itemLabel.Click += new EventHandler(lowAlarmItem_Click);
                itemPanel.Click += new EventHandler(lowAlarmItem_Click);
            }
            else if (panelName.Equals("highAlarmPnl_"))
            {
                itemLabel.Click += new EventHandler(highAlarmItem_Click);
                itemPanel.Click += new EventHandler(highAlarmItem_Click);
            }
            else if (panelName.Equals("tp_ProbeTypePnl_") || panelName.Equals("ProbeTypePnl_"))
            {
                itemLabel.Click += new EventHandler(probeTypeItem_Click);
                itemPanel.Click += new EventHandler(probeTypeItem_Click);
            }

            itemPanel.Controls.Add(itemLabel);
            panel.Controls.Add(itemPanel);
        }

        private void lowAlarmItem_Click(object sender, EventArgs e)
        {
            float itemIndex = -20;
            Panel itemPanel;
            String[] panelInfo;
            Label itemLabel;
            String[] labelInfo;

            try
            {
                itemPanel = (Panel)sender;
                String[] itemInfo = itemPanel.Name.Split('_');
                itemIndex = Convert.ToSingle(itemInfo[1].Replace(".", globalclass.checknum));
            }
            catch
            {
                try
                {
                    itemLabel = (Label)sender;
                    String[] itemInfo = itemLabel.Name.Split('_');
                    itemIndex = Convert.ToSingle(itemInfo[1].Replace(".", globalclass.checknum));
                }
                catch
                {
                }
            }

            lowalarmval.Text = itemIndex.ToString().Replace(",", ".");
        }

        /// <summary>
        /// Handles clicks on the designer's delayLbl_&lt;seconds&gt; labels. The sender is first
        /// tried as a Panel; a Label makes that cast throw, so the second block parses the label's
        /// name instead, and "delayLbl_1800" yields 1800.
        /// </summary>
        private void delayItem_Click(object sender, EventArgs e)
        {
            float itemIndex = -20;
            Panel itemPanel;
            String[] panelInfo;
            Label itemLabel;
            String[] labelInfo;

            try
            {
                itemPanel = (Panel)sender;
                String[] itemInfo = itemPanel.Name.Split('_');
                itemIndex = Convert.ToSingle(itemInfo[1].Replace(".", globalclass.checknum));
            }
            catch
            {
                try
                {
                    itemLabel = (Label)sender;
                    String[] itemInfo = itemLabel.Name.Split('_');
                    itemIndex = Convert.ToSingle(itemInfo[1].Replace(".", globalclass.checknum));
                }
                catch
                {
                }
            }
            // The parsed number finds the same label by name and copies its text, so 1800 gives
            // "30 Minutes" and 0 gives "No Delay". If parsing failed, -20 remains and the text
            // falls back to "10 Seconds".
            if (itemIndex > -20)
            {
                delaytext.Text = delayPanel.Controls["delayLbl_" + itemIndex].Text;
            }
            else
            {
                delaytext.Text = "10 Seconds";
            }
            delayPanel.Visible = false;
        }

        private void highAlarmItem_Click(object sender, EventArgs e)
        {
            float itemIndex = -20;
            Panel itemPanel;
            String[] panelInfo;
            Label itemLabel;
            String[] labelInfo;

            try
            {
                itemPanel = (Panel)sender;
                String[] itemInfo = itemPanel.Name.Split('_');
                itemIndex = Convert.ToSingle(itemInfo[1].Replace(".", globalclass.checknum));
            }
            catch
            {
                try
                {
                    itemLabel = (Label)sender;
                    String[] itemInfo = itemLabel.Name.Split('_');
                    itemIndex = Convert.ToSingle(itemInfo[1].Replace(".", globalclass.checknum));
                }
                catch
                {
                }
            }

            highalarmval.Text = itemIndex.ToString().Replace(",", ".");
        }

        /// <summary>
        /// Handles a pick from either probe list and chooses the path from globalclass.sensortype:
        /// "el-wifi-tp+", types containing "dtp", and all others. The dtp path and the default path
        /// both re-enable the alarm toggles, rebuild the limit message and re-run the Leave
        /// handlers, so the boxes match the chosen probe.
        /// </summary>
        private void probeTypeItem_Click(object sender, EventArgs e)
        {
            String[] itemInfo;
            // For "el-wifi-tp+" the text between the first and second '_' of the sender's name
            // becomes the shown probe type. Nothing else changes on this path.
            if (globalclass.sensortype.ToLower() == "el-wifi-tp+")
            {
                String itemIndex = "";
                try
                {
                    Panel itemPanel = (Panel)sender;
                    itemInfo = itemPanel.Name.Split('_');
                    itemIndex = itemInfo[1];
                }
                catch
                {
                    try
                    {
                        Label itemLabel = (Label)sender;
                        itemInfo = itemLabel.Name.Split('_');
                        itemIndex = itemInfo[1];
                    }
                    catch
                    {
                    }
                }

                probetype.Text = itemIndex;
            }
            else
            {
                // The generated rows are named "tp_ProbeTypePnl_<n>", so the number is the third
                // field. "tp_ProbeTypePnl_3" gives 3 and shows letters[3], "C". This path leaves
                // the bounds as Load set them.
                if (globalclass.sensortype.ToLower().Contains("dtp"))
                {
                    int itemIndex = -20;
                    try
                    {
                        Panel itemPanel = (Panel)sender;
                        String[] iteminfo = itemPanel.Name.Split('_');
                        itemIndex = Convert.ToInt32(iteminfo[2]);
                    }
                    catch
                    {
                        try
                        {
                            Label itemLabel = (Label)sender;
                            String[] iteminfo = itemLabel.Name.Split('_');
                            itemIndex = Convert.ToInt32(iteminfo[2]);
                        }
                        catch
                        {
                        }
                    }
                    
                    // The toggles are re-enabled first so that choosing a real probe after
                    // Disabled lets the alarms be switched on again. The Disabled branch below
                    // turns them off once more.
                    lowalarmoff.Enabled = true;
                    highalarmoff.Enabled = true;
                    lowalarmon.Enabled = true;
                    highalarmon.Enabled = true;

                    alarmlimittext.Visible = true;

                    // 255 shows Custom. The Disabled row's -100, a 0, or a failed parse that
                    // leaves -20 all show Disabled and switch both alarms off.
                    if (itemIndex > 0 && itemIndex < 255)
                    {
                        probetype.Text = letters[itemIndex];
                    }
                    else if (itemIndex == 255)
                    {
                        probetype.Text = "Custom";
                    }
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
                    highalarmval_Leave(null, null);
                    lowalarmval_Leave(null, null);
                    // Hides the generated list and returns, so the designer-list code below does
                    // not run.
                    tp_probeTypePanel.Visible = false;
                    return;
                }
                // The designer labels are named "probetype_<code>", so the second field holds 1 to
                // 4, or "dis", which maps to 0. A failed parse keeps -20 and falls into the
                // Disabled branch.
                int itemIndex1 = -20;
                try
                {
                    Panel itemPanel = (Panel)sender;
                    String[] iteminfo = itemPanel.Name.Split('_');
                    if (iteminfo[1] == "dis")
                    {
                        itemIndex1 = 0;
                    }
                    else
                    {
                        itemIndex1 = Convert.ToInt32(iteminfo[1]);
                    }
                }
                catch
                {
                    try
                    {
                        Label itemLabel = (Label)sender;
                        String[] iteminfo = itemLabel.Name.Split('_');

                        if (iteminfo[1] == "dis")
                        {
                            itemIndex1 = 0;
                        }
                        else
                        {
                            itemIndex1 = Convert.ToInt32(iteminfo[1]);
                        }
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

                // These bounds match the table in Load, so a probe chosen here gets the same
                // limits it would get when the form loads.
                if (itemIndex1 == 1)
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
                else if (itemIndex1 == 2)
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
                else if (itemIndex1 == 3)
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
                else if (itemIndex1 == 4)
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
                    // Disabled sets both bounds to 0, switches both alarms off and locks their
                    // toggles. The limit message is hidden, so its "0 to 0" text is not seen.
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

                // The Leave handlers clamp to the new bounds. Switching from K to T in °C with a
                // high of "1000.0" gives "400.0".
                alarmlimittext.Text = "Alarm values must be between " + LOWESTALARMVAL + tempunit1.Text + " and " + HIGHESTALARMVAL + tempunit1.Text;
                highalarmval_Leave(null, null);
                lowalarmval_Leave(null, null);
                probeTypePanel.Visible = false;                
            }
            
            probeTypePanel.Visible = false;
        }
        
        private string convertItemNumToVal(int i)
        {
            string output = "";
            float itemIndex = i;
            output = ((float)(((float)(itemIndex / 2)) - 21)).ToString();
            return output.Replace(",", ".");
        }

        /// <summary>
        /// Closes any open list, then stays on this screen if saveglobs rejects the input.
        /// Otherwise the button is hidden and repainted before the parent hides this channel's
        /// screen.
        /// </summary>
        private void backoff_Click(object sender, EventArgs e)
        {
            sensorset_Click(null, null);
            if (!saveglobs())
            {
                return;
            }
            backoff.Visible = false;
            Refresh();
            // Refresh followed by the 200 ms pause on the UI thread lets the hidden button be
            // drawn before the screen changes.
            Thread.Sleep(200);
            if (channelon == 2)
            {
                m_parent.hidewifisensorset2();
            }
            else
            {
                m_parent.hidewifisensorset();
            }
        }

        /// <summary>
        /// Cancel saves nothing. The parent's cancelit1 decides whether to leave, and when it
        /// returns false the button is shown again.
        /// </summary>
        private void canceloff_Click(object sender, EventArgs e)
        {
            sensorset_Click(null, null);
            canceloff.Visible = false;
            Refresh();
            Thread.Sleep(200);
            if (!m_parent.cancelit1())
            {
                canceloff.Visible = true;
            }
        }

        /// <summary>
        /// Saves first, exactly as Back does. Then it shows the wait cursor and hides the button
        /// while the next screen is prepared.
        /// </summary>
        private void nextoff_Click(object sender, EventArgs e)
        {
            sensorset_Click(null, null);

            if (!saveglobs())
            {
                return;
            }
            m_parent.Cursor = Cursors.WaitCursor;
            nextoff.Visible = false;
            Refresh();
            Thread.Sleep(200);
            // The freezer is stored on the parent. sensorset_Shown unfreezes whatever freezer is
            // stored there, clears the field and restores the cursor.
            m_parent.ff = new FormFreezer(this, m_parent, true);
            // Two-channel sensor types step from channel 1 to the channel 2 screen and from
            // channel 2 to the success screen. All other types go straight to the success screen.
            if (globalclass.sensortype.ToLower() == "el-wifi-dtc" || globalclass.sensortype.ToLower().Contains("el-wifi-dtp"))
            {
                if (channelon == 1)
                {
                    m_parent.showwifisensorset2();
                }
                else
                {
                    m_parent.showwifisuccess();
                }
            }
            else
            {
                m_parent.showwifisuccess();
            }
            // The button is shown again once the parent's navigation call returns.
            nextoff.Visible = true;
        }

        /// <summary>
        /// Turning an alarm on shows and enables its box, and saveglobs stores Enabled as the alarm
        /// flag. checkhold follows so the hold toggles leave their greyed state once an alarm is
        /// on.
        /// </summary>
        private void lowalarmon_Click(object sender, EventArgs e)
        {
            sensorset_Click(null, null);
            lowalarmon.Image = Config.getImg("checkon");
            lowalarmoff.Image = Config.getImg("checkoff");
            lowalarmval.Enabled = true;
            lowalarmval.Visible = true;
            lowAlarmDropDown.Visible = true;
            tempunit1.Visible = true;
            checkhold();
        }

        /// <summary>
        /// Also called from code with null arguments when a probe is disabled. Disabling the box is
        /// what makes saveglobs store this alarm as off.
        /// </summary>
        private void lowalarmoff_Click(object sender, EventArgs e)
        {
            sensorset_Click(null, null);
            lowalarmoff.Image = Config.getImg("checkon");
            lowalarmon.Image = Config.getImg("checkoff");
            lowalarmval.Enabled = false;
            lowalarmval.Visible = false;
            lowAlarmDropDown.Visible = false;
            tempunit1.Visible = false;
            checkhold();
        }

        private void highalarmon_Click(object sender, EventArgs e)
        {
            sensorset_Click(null, null);
            highalarmon.Image = Config.getImg("checkon");
            highalarmoff.Image = Config.getImg("checkoff");
            highalarmval.Enabled = true;
            highalarmval.Visible = true;
            highAlarmDropDown.Visible = true;
            tempunit2.Visible = true;
            checkhold();
        }

        private void highalarmoff_Click(object sender, EventArgs e)
        {
            sensorset_Click(null, null);
            highalarmoff.Image = Config.getImg("checkon");
            highalarmon.Image = Config.getImg("checkoff");
            highalarmval.Enabled = false;
            highalarmval.Visible = false;
            highAlarmDropDown.Visible = false;
            tempunit2.Visible = false;
            checkhold();
        }

        /// <summary>
        /// Keeps the hold toggles in step with the alarms. With both alarm boxes disabled, hold is
        /// shown greyed, cleared, and marked through holddis.
        /// </summary>
        private void checkhold()
        {
            if (!highalarmval.Enabled && !lowalarmval.Enabled)
            {
                holdoff.Image = Config.getImg("checkondis");
                holdon.Image = Config.getImg("checkoffdis");
                hold.Checked = false;
                label16.ForeColor = Color.Silver;
                holddis.Checked = true;
            }
            else
            {
                // Once an alarm is on again, the greyed state is lifted only if it was set. The
                // toggles return to "off" and hold stays unchecked, so re-enabling an alarm never
                // turns hold on by itself.
                if (holddis.Checked)
                {
                    holdoff.Image = Config.getImg("checkon");
                    holdon.Image = Config.getImg("checkoff");
                    label16.ForeColor = Color.White;
                    holddis.Checked = false;
                }
            }
        }

        private void lowalarmval_TextChanged(object sender, EventArgs e)
        {
            if (globalclass.sensortype.Contains("+")) 
            {
                return;
            }
            if (!ignoreme)
            {
                if (lowalarmval.Text != null && lowalarmval.Text != "")
                {
                    try
                    {
                        if (Convert.ToSingle(lowalarmval.Text.Replace(".", globalclass.checknum)) > HIGHESTALARMVAL)
                        {
                            lowalarmval.Text = HIGHESTALARMVAL.ToString().Replace(",", ".");
                        }
                        else if (Convert.ToSingle(lowalarmval.Text.Replace(".", globalclass.checknum)) < LOWESTALARMVAL)
                        {
                            lowalarmval.Text = LOWESTALARMVAL.ToString().Replace(",", ".");
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        private void highalarmval_TextChanged(object sender, EventArgs e)
        {
            if (globalclass.sensortype.Contains("+")) 
            {
                return;
            }
            if (!ignoreme)
            {
                if (highalarmval.Text != null && highalarmval.Text != "")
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
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Filters typed characters for both alarm boxes. It allows digits, one leading '-', one
        /// '.' and backspace, and allows at most one digit after the '.'. The boxes' MaxLength of 6
        /// also limits their length.
        /// </summary>
        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            String currentText = Convert.ToString(((TextBox)sender).Text);

            TextBox tb = (TextBox)sender;
            int position = tb.SelectionStart;
            int selectLength = tb.SelectionLength;


            // A digit is refused only when a '.' sits after the first character, the caret is to
            // the right of it, and one decimal digit is already there.
            if (e.KeyChar >= '0' && e.KeyChar <= '9')
            {
                if (currentText.IndexOf(".") > 0)
                {
                    String[] splitText = currentText.Split('.');
                    if (selectLength > 0)
                    {
                        // A selection that reaches the '.' will be replaced by the typed digit, so
                        // the digit is allowed.
                        if ((position + selectLength) >= currentText.IndexOf(".")) //Selection reaches the '.'
                        {
                            e.Handled = false;
                        }
                        else if (splitText[1].Length >= 1 && position > currentText.IndexOf(".")) //right of decimal point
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
                        // For example, in "12.5" with the caret at position 4, the decimal part
                        // "5" already has one digit, so another digit is refused. With the caret
                        // at position 0, the digit is accepted.
                        if (splitText[1].Length >= 1 && position > currentText.IndexOf(".")) //right of decimal point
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
                // A minus is accepted only when there is none yet and the caret is at position 0.
                if (tb.Text.IndexOf("-") > -1)
                {
                    e.Handled = true; //Already the - present
                }
                else if (position > 0)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (e.KeyChar == '.')
            {
                // A second decimal point is refused.
                if (tb.Text.IndexOf('.') > -1)
                {
                    e.Handled = true; //Already the . present
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (e.KeyChar == 8)
            {
                // Character 8 is backspace, which is always allowed so the text can be edited.
                e.Handled = false;
            }
            else
            {
                // Any other key is swallowed.
                e.Handled = true; //Not a digit and not a '.'...do not allow!
            }
        }

        /// <summary>
        /// Hold can only be switched on while at least one alarm box is visible. The hidden check
        /// boxes, hold and holddis, hold the state that saveglobs reads.
        /// </summary>
        private void holdon_Click(object sender, EventArgs e)
        {
            sensorset_Click(null, null);
            if (highalarmval.Visible || lowalarmval.Visible)
            {
                holdon.Image = Config.getImg("checkon");
                holdoff.Image = Config.getImg("checkoff");
                hold.Checked = true;
                holddis.Checked = false;
            }
        }

        /// <summary>
        /// Same visibility rule as holdon_Click. Switching hold off also clears holddis.
        /// </summary>
        private void holdoff_Click(object sender, EventArgs e)
        {
            sensorset_Click(null, null);
            if (highalarmval.Visible || lowalarmval.Visible)
            {
                holdoff.Image = Config.getImg("checkon");
                holdon.Image = Config.getImg("checkoff");
                holddis.Checked = false;
                hold.Checked = false;
            }
        }

        /// <summary>
        /// Stops the timer on its first tick, so each start gives a single tick.
        /// </summary>
        private void fftimer_Tick(object sender, EventArgs e)
        {
            fftimer.Enabled = false;
        }

        /// <summary>
        /// Ends the freeze that nextoff_Click stored on the parent. Then, for an "el-wifi-tp"
        /// sensor whose globalclass.sensorfv parses below 1.26 (using the invariant culture), it
        /// shows a notice about a wider alarm range.
        /// </summary>
        private void sensorset_Shown(object sender, EventArgs e)
        {
            if (m_parent.ff != null)
            {
                m_parent.ff.Unfreeze(true);
                m_parent.ff = null;
            }
            m_parent.Cursor = Cursors.Default;
            if (globalclass.sensortype.ToLower() == "el-wifi-tp" && Convert.ToDouble(globalclass.sensorfv, CultureInfo.InvariantCulture) < 1.26)
            {
                MessageBox.Show("If updated, your TP sensor can support a wider range or alarm levels. To update, run the update program. (Start/Wifi Sensor Software/WiFi Sensor Firmware Updater)",
                        "Sensor Update Notice", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        
        /// <summary>
        /// Validates the visible inputs in a fixed order: channel name, low value, high value, then
        /// the two values together. It shows a message and returns false at the first failure, and
        /// focuses the box in all but the last checks. Only when every check passes does it mark a
        /// new session and write this channel's globals.
        /// </summary>
        private bool saveglobs()
        {
            // The name is only checked when the box is visible. It must be non-blank and pass
            // globalclass.checkValidCharacters.
            if (chname.Visible)
            {
                if (chname.Text == null || chname.Text.Trim() == "")
                {
                    MessageBox.Show("You have not entered a name for this channel",
                                    "Missing Name", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    chname.Focus();
                    return false;
                }
                if (!globalclass.checkValidCharacters(chname.Text))
                {
                    MessageBox.Show("You have not entered a valid channel name, it must be alphanumeric or the following symbols: -+*#_.()@&",
                                    "Invalid Channel Name", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    chname.Focus();
                    return false;
                }
            }
            // A visible low box must parse with the invariant culture ('.' as decimal) and must
            // not be below LOWESTALARMVAL. A visible high box is checked against HIGHESTALARMVAL
            // in the same way below.
            if (lowalarmval.Visible)
            {
                double parsedval;
                if (lowalarmval.Text == null || lowalarmval.Text.Trim() == "" || !double.TryParse(lowalarmval.Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out parsedval))
                {
                    MessageBox.Show("You have not entered a low alarm value",
                                    "Missing Alarm Level", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    lowalarmval.Focus();
                    return false;
                }
                if (Convert.ToDouble(lowalarmval.Text, CultureInfo.InvariantCulture) < LOWESTALARMVAL)
                {
                    MessageBox.Show("You cannot set a low alarm lower than " + LOWESTALARMVAL + " " + tempunit1.Text,
                                    "Invalid Alarm Level", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    lowalarmval.Focus();
                    return false;
                }
            }
            if (highalarmval.Visible)
            {
                double parsedval;
                if (highalarmval.Text == null || highalarmval.Text.Trim() == "" || !double.TryParse(highalarmval.Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out parsedval))
                {
                    MessageBox.Show("You have not entered a high alarm value",
                                    "Missing Alarm Level", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    highalarmval.Focus();
                    return false;
                }
                if (Convert.ToDouble(highalarmval.Text, CultureInfo.InvariantCulture) > HIGHESTALARMVAL)
                {
                    MessageBox.Show("You cannot set a high alarm higher than " + HIGHESTALARMVAL + " " + tempunit2.Text,
                                    "Invalid Alarm Level", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    highalarmval.Focus();
                    return false;
                }
            }

            // When both alarms are shown, the low value must be strictly below the high value. Low
            // 20.0 with high 20.0 is rejected, as is low 25.0 with high 20.0.
            if (lowalarmval.Visible && highalarmval.Visible)
            {
                if (Convert.ToDouble(lowalarmval.Text, CultureInfo.InvariantCulture) > Convert.ToDouble(highalarmval.Text, CultureInfo.InvariantCulture))
                {
                    MessageBox.Show("You cannot set a low alarm higher than the high alarm",
                                    "Invalid Alarm Levels", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                if (Convert.ToDouble(lowalarmval.Text, CultureInfo.InvariantCulture) == Convert.ToDouble(highalarmval.Text, CultureInfo.InvariantCulture))
                {
                    MessageBox.Show("You cannot set a low alarm and high alarm to the same value",
                                    "Invalid Alarm Levels", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }

            // Set only after every check has passed.
            globalclass.newsession = true;


            // Channel 1 writes the plain globals. Both temperatures are stored from the box text
            // even when their alarm is off, while the on/off flags come from the boxes' Enabled
            // state.
            if (channelon == 1)
            {
                globalclass.tempmin = Convert.ToSingle(lowalarmval.Text, CultureInfo.InvariantCulture);
                if (lowalarmval.Enabled)
                {
                    globalclass.tempminalarm = 1;
                }
                else
                {
                    globalclass.tempminalarm = 0;
                }

                globalclass.tempmax = Convert.ToSingle(highalarmval.Text, CultureInfo.InvariantCulture);
                if (highalarmval.Enabled)
                {
                    globalclass.tempmaxalarm = 1;
                }
                else
                {
                    globalclass.tempmaxalarm = 0;
                }

                if (hold.Checked)
                {
                    globalclass.tempalarmhold = 1;
                }
                else
                {
                    globalclass.tempalarmhold = 0;
                }

                // Custom is stored as 255 for any sensor type. Types containing "tc" then map K,
                // J, N and T to 1 to 4, and any other text to 0.
                if (probetype.Text.ToLower() == "custom")
                {
                    globalclass.probetype = 255;
                }
                else if (globalclass.sensortype.ToLower().Contains("tc"))
                {
                    if (probetype.Text.ToLower() == "k")
                    {
                        globalclass.probetype = 1;
                    }
                    else if (probetype.Text.ToLower() == "j")
                    {
                        globalclass.probetype = 2;
                    }
                    else if (probetype.Text.ToLower() == "n")
                    {
                        globalclass.probetype = 3;
                    }
                    else if (probetype.Text.ToLower() == "t")
                    {
                        globalclass.probetype = 4;
                    }
                    else
                    {
                        globalclass.probetype = 0;
                    }
                }
                else if (globalclass.sensortype.ToLower().Contains("dtp"))
                {
                    // dtp types store Disabled as 0. Any other text is looked up in letters
                    // starting at index 1, so "C" stores 3, and text that matches no letter leaves
                    // the stored value unchanged.
                    if (probetype.Text.ToLower() == "disabled")
                    {
                        globalclass.probetype = 0;
                    }
                    else
                    {
                        for (int i = 1; i < (letters.Length); i++)
                        {
                            if (letters[i] == probetype.Text)
                            {
                                globalclass.probetype = i;
                                break;
                            }
                        }
                    }
                }

                // The name is trimmed before it is stored, so " Fridge " is saved as "Fridge".
                if (chname.Visible)
                {
                    globalclass.channel1name = chname.Text.Trim();
                }

                // The reverse of the delay mapping in Load. Text that matches no case leaves the
                // stored delay unchanged.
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
                // The hidden audit check box, set by the audit toggles, decides the stored flag.
                if (audit.Checked)
                {
                    globalclass.audit = 1;
                }
                else
                {
                    globalclass.audit = 0;
                }
            }
            else
            {
                // The channel 2 branch writes the *2 globals. Here the K/J/N/T table applies to
                // sensor types containing "dtc", and no audit flag is written.
                globalclass.tempmin2 = Convert.ToSingle(lowalarmval.Text, CultureInfo.InvariantCulture);
                if (lowalarmval.Enabled)
                {
                    globalclass.tempminalarm2 = 1;
                }
                else
                {
                    globalclass.tempminalarm2 = 0;
                }

                globalclass.tempmax2 = Convert.ToSingle(highalarmval.Text, CultureInfo.InvariantCulture);
                if (highalarmval.Enabled)
                {
                    globalclass.tempmaxalarm2 = 1;
                }
                else
                {
                    globalclass.tempmaxalarm2 = 0;
                }

                if (hold.Checked)
                {
                    globalclass.tempalarmhold2 = 1;
                }
                else
                {
                    globalclass.tempalarmhold2 = 0;
                }

                if (probetype.Text.ToLower() == "custom")
                {
                    globalclass.probetype2 = 255;
                }
                else if (globalclass.sensortype.ToLower().Contains("dtc"))
                {
                    if (probetype.Text.ToLower() == "k")
                    {
                        globalclass.probetype2 = 1;
                    }
                    else if (probetype.Text.ToLower() == "j")
                    {
                        globalclass.probetype2 = 2;
                    }
                    else if (probetype.Text.ToLower() == "n")
                    {
                        globalclass.probetype2 = 3;
                    }
                    else if (probetype.Text.ToLower() == "t")
                    {
                        globalclass.probetype2 = 4;
                    }
                    else
                    {
                        globalclass.probetype2 = 0;
                    }
                }
                else if (globalclass.sensortype.ToLower().Contains("dtp"))
                {
                    if (probetype.Text.ToLower() == "disabled")
                    {
                        globalclass.probetype2 = 0;
                    }
                    else
                    {
                        for (int i = 1; i < (letters.Length); i++)
                        {
                            if (letters[i] == probetype.Text)
                            {
                                globalclass.probetype2 = i;
                                break;
                            }
                        }
                    }
                }

                // Stored only when the name box is visible, as for channel 1.
                if (chname.Visible)
                {
                    globalclass.channel2name = chname.Text.Trim();
                }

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
        /// Closes the delay list and the designer probe list. It is wired to clicks on the form and
        /// on several labels, and most button handlers call it first.
        /// </summary>
        private void sensorset_Click(object sender, EventArgs e)
        {
            delayPanel.Visible = false;
            probeTypePanel.Visible = false;
        }

        /// <summary>
        /// dtp sensors toggle the generated list (tp_probeTypePanel), and other sensor types toggle
        /// the designer list. Opening either list closes the delay list so the two never overlap.
        /// </summary>
        private void probetypeDropDown_Click(object sender, EventArgs e)
        {
            if (globalclass.sensortype.ToLower().Contains("dtp"))
            {
                if (tp_probeTypePanel.Visible == true)
                {
                    tp_probeTypePanel.Visible = false;
                    probeTypeScrollBar.Visible = false;
                }
                else
                {
                    delayPanel.Visible = false;
                    tp_probeTypePanel.Visible = true;
                    tp_probeTypePanel.BringToFront();
                    // The scrollbar appears when there are more than four probes, or more than
                    // three when globalclass.probetype (the channel 1 field) is 255.
                    if (globalclass.noprobes > 4 || (globalclass.noprobes > 3 && globalclass.probetype == 255))
                    {
                        probeTypeScrollBar.Visible = true;
                        probeTypeScrollBar.BringToFront();
                    }
                }
            }
            else
            {
                if (probeTypePanel.Visible == true)
                {
                    probeTypePanel.Visible = false;
                }
                else
                {
                    delayPanel.Visible = false;
                    probeTypePanel.Visible = true;
                    probeTypePanel.BringToFront();
                }
            }
        }

        /// <summary>
        /// Normalises the low box when focus leaves it, and when Load or a probe change calls it
        /// directly.
        /// </summary>
        private void lowalarmval_Leave(object sender, EventArgs e)
        {
            float parsedVal;
            // Empty or non-numeric text becomes LOWESTALARMVAL and returns before the ".0" step,
            // so with probe K in °C it shows "-180".
            if (lowalarmval.Text == null || lowalarmval.Text.Trim() == "" || !float.TryParse(lowalarmval.Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out parsedVal))
            {
                lowalarmval.Text = LOWESTALARMVAL.ToString().Replace(",", ".");
                return;
            }
            else if (Convert.ToSingle(lowalarmval.Text, CultureInfo.InvariantCulture) > HIGHESTALARMVAL)
            {
                lowalarmval.Text = HIGHESTALARMVAL.ToString().Replace(",", ".");
            }
            else if (Convert.ToSingle(lowalarmval.Text, CultureInfo.InvariantCulture) < LOWESTALARMVAL)
            {
                lowalarmval.Text = LOWESTALARMVAL.ToString().Replace(",", ".");
            }

            // Any value still lacking '.' gets ".0", so a typed "70" becomes "70.0". ignoreme is
            // set around this edit.
            if (lowalarmval.Text.IndexOf('.') < 0)
            {
                ignoreme = true;
                lowalarmval.Text = lowalarmval.Text + ".0";
                ignoreme = false;
            }
        }

        /// <summary>
        /// Same rules as lowalarmval_Leave, except that empty or unparseable text becomes
        /// HIGHESTALARMVAL, so with probe K in °C it shows "1300".
        /// </summary>
        private void highalarmval_Leave(object sender, EventArgs e)
        {
            float parsedVal;
            if (highalarmval.Text == null || highalarmval.Text.Trim() == "" || !float.TryParse(highalarmval.Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out parsedVal))
            {
                highalarmval.Text = HIGHESTALARMVAL.ToString().Replace(",", ".");
                return;
            }
            else if (Convert.ToSingle(highalarmval.Text, CultureInfo.InvariantCulture) > HIGHESTALARMVAL)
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

        /// <summary>
        /// The visible toggles only show the choice. The hidden audit and auditdis check boxes hold
        /// it, and saveglobs reads audit.Checked.
        /// </summary>
        private void auditon_Click(object sender, EventArgs e)
        {
            audit.Checked = true;
            auditdis.Checked = false;
            auditon.Image = Config.getImg("checkon");
            auditoff.Image = Config.getImg("checkoff");
        }

        private void auditoff_Click(object sender, EventArgs e)
        {
            audit.Checked = false;
            auditdis.Checked = true;
            auditoff.Image = Config.getImg("checkon");
            auditon.Image = Config.getImg("checkoff");
        }

        /// <summary>
        /// Toggles the delay list and closes the designer probe list when opening it.
        /// </summary>
        private void delayDropDown_Click(object sender, EventArgs e)
        {
            if (delayPanel.Visible == true)
            {
                delayPanel.Visible = false;
            }
            else
            {
                probeTypePanel.Visible = false;
                delayPanel.Visible = true;
                delayPanel.BringToFront();
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns fftimer, before the base form's resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout for an 800x489 borderless form. Several settings here are relied on by
        /// the handlers. Both alarm boxes allow six characters and use textBox_KeyPress and their
        /// Leave handlers. The delay labels are named delayLbl_&lt;seconds&gt; and the K/J/N/T
        /// labels probetype_1 to 4 so their clicks can be parsed. hold, holddis, audit and auditdis
        /// are hidden check boxes used only as state.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(wifisensorset_tc));
            this.label1 = new Label();
            this.label5 = new Label();
            this.lowalarmval = new TextBox();
            this.label2 = new Label();
            this.highalarmval = new TextBox();
            this.label9 = new Label();
            this.label10 = new Label();
            this.label13 = new Label();
            this.label14 = new Label();
            this.label15 = new Label();
            this.label16 = new Label();
            this.label17 = new Label();
            this.fftimer = new System.Windows.Forms.Timer(this.components);
            this.hold = new CheckBox();
            this.holddis = new CheckBox();
            this.highAlarmDropDown = new PictureBox();
            this.lowAlarmDropDown = new PictureBox();
            this.holdoff = new PictureBox();
            this.holdon = new PictureBox();
            this.lowalarmoff = new PictureBox();
            this.lowalarmon = new PictureBox();
            this.pictureBox2 = new PictureBox();
            this.pictureBox1 = new PictureBox();
            this.nextoff = new PictureBox();
            this.backoff = new PictureBox();
            this.canceloff = new PictureBox();
            this.nexton = new PictureBox();
            this.backon = new PictureBox();
            this.cancelon = new PictureBox();
            this.probetype = new TextBox();
            this.probetypeDropDown = new PictureBox();
            this.pictureBox3 = new PictureBox();
            this.probeTypePanel = new Panel();
            this.probetype_dis = new Label();
            this.probetype_2 = new Label();
            this.probetype_0 = new Label();
            this.probetype_4 = new Label();
            this.probetype_3 = new Label();
            this.probetype_1 = new Label();
            this.label4 = new Label();
            this.highalarmon = new PictureBox();
            this.highalarmoff = new PictureBox();
            this.label12 = new Label();
            this.label11 = new Label();
            this.pictureBox4 = new PictureBox();
            this.pictureBox5 = new PictureBox();
            this.label3 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.label8 = new Label();
            this.label18 = new Label();
            this.label19 = new Label();
            this.auditoff = new PictureBox();
            this.auditon = new PictureBox();
            this.label20 = new Label();
            this.delayPanel = new Panel();
            this.delayLbl_0 = new Label();
            this.delayLbl_43200 = new Label();
            this.delayLbl_21600 = new Label();
            this.delayLbl_3600 = new Label();
            this.delayLbl_30 = new Label();
            this.delayLbl_1800 = new Label();
            this.delayLbl_300 = new Label();
            this.delayLbl_60 = new Label();
            this.delayLbl_10 = new Label();
            this.delayDropDown = new PictureBox();
            this.delaytext = new TextBox();
            this.label21 = new Label();
            this.auditdis = new CheckBox();
            this.audit = new CheckBox();
            this.tempunit1 = new Label();
            this.tempunit2 = new Label();
            this.label22 = new Label();
            this.alarmlimittext = new Label();
            this.chnumber = new PictureBox();
            this.chlabel = new Label();
            this.chline = new PictureBox();
            this.chname = new TextBox();
            this.chnamebg = new PictureBox();
            this.chnamelab = new Label();
            this.probeTypeScrollBar = new CustomScrollbarSmallThumb();
            this.tp_probeTypePanel = new Panel();
            ((ISupportInitialize)(this.highAlarmDropDown)).BeginInit();
            ((ISupportInitialize)(this.lowAlarmDropDown)).BeginInit();
            ((ISupportInitialize)(this.holdoff)).BeginInit();
            ((ISupportInitialize)(this.holdon)).BeginInit();
            ((ISupportInitialize)(this.lowalarmoff)).BeginInit();
            ((ISupportInitialize)(this.lowalarmon)).BeginInit();
            ((ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((ISupportInitialize)(this.nextoff)).BeginInit();
            ((ISupportInitialize)(this.backoff)).BeginInit();
            ((ISupportInitialize)(this.canceloff)).BeginInit();
            ((ISupportInitialize)(this.nexton)).BeginInit();
            ((ISupportInitialize)(this.backon)).BeginInit();
            ((ISupportInitialize)(this.cancelon)).BeginInit();
            ((ISupportInitialize)(this.probetypeDropDown)).BeginInit();
            ((ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.probeTypePanel.SuspendLayout();
            ((ISupportInitialize)(this.highalarmon)).BeginInit();
            ((ISupportInitialize)(this.highalarmoff)).BeginInit();
            ((ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((ISupportInitialize)(this.auditoff)).BeginInit();
            ((ISupportInitialize)(this.auditon)).BeginInit();
            this.delayPanel.SuspendLayout();
            ((ISupportInitialize)(this.delayDropDown)).BeginInit();
            ((ISupportInitialize)(this.chnumber)).BeginInit();
            ((ISupportInitialize)(this.chline)).BeginInit();
            ((ISupportInitialize)(this.chnamebg)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.ForeColor = Color.FromArgb(35, 137, 17);
            this.label1.Location = new Point(62, 52);
            this.label1.Name = "label1";
            this.label1.Size = new Size(235, 24);
            this.label1.TabIndex = 33;
            this.label1.Text = "TEMPERATURE ALARMS";
            this.label1.Click += new EventHandler(this.sensorset_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = Color.Transparent;
            this.label5.Font = new Font("Franklin Gothic Medium", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label5.ForeColor = Color.White;
            this.label5.Location = new Point(108, 219);
            this.label5.Name = "label5";
            this.label5.Size = new Size(156, 17);
            this.label5.TabIndex = 43;
            this.label5.Text = "Select high and low alarms";
            this.label5.Click += new EventHandler(this.sensorset_Click);
            // 
            // lowalarmval
            // 
            this.lowalarmval.BackColor = Color.FromArgb(43, 43, 43);
            this.lowalarmval.BorderStyle = BorderStyle.None;
            this.lowalarmval.Font = new Font("Franklin Gothic Medium", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lowalarmval.ForeColor = Color.White;
            this.lowalarmval.Location = new Point(405, 175);
            this.lowalarmval.MaxLength = 6;
            this.lowalarmval.Name = "lowalarmval";
            this.lowalarmval.Size = new Size(80, 15);
            this.lowalarmval.TabIndex = 58;
            this.lowalarmval.Text = "0.0";
            this.lowalarmval.KeyPress += new KeyPressEventHandler(this.textBox_KeyPress);
            this.lowalarmval.Leave += new EventHandler(this.lowalarmval_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Font = new Font("Franklin Gothic Medium", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label2.ForeColor = Color.White;
            this.label2.Location = new Point(398, 153);
            this.label2.Name = "label2";
            this.label2.Size = new Size(66, 17);
            this.label2.TabIndex = 54;
            this.label2.Text = "Low Alarm";
            // 
            // highalarmval
            // 
            this.highalarmval.BackColor = Color.FromArgb(43, 43, 43);
            this.highalarmval.BorderStyle = BorderStyle.None;
            this.highalarmval.Font = new Font("Franklin Gothic Medium", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.highalarmval.ForeColor = Color.White;
            this.highalarmval.Location = new Point(627, 176);
            this.highalarmval.MaxLength = 6;
            this.highalarmval.Name = "highalarmval";
            this.highalarmval.Size = new Size(80, 15);
            this.highalarmval.TabIndex = 58;
            this.highalarmval.Text = "20.0";
            this.highalarmval.KeyPress += new KeyPressEventHandler(this.textBox_KeyPress);
            this.highalarmval.Leave += new EventHandler(this.highalarmval_Leave);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = Color.Transparent;
            this.label9.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label9.ForeColor = Color.White;
            this.label9.Location = new Point(469, 138);
            this.label9.Name = "label9";
            this.label9.Size = new Size(17, 12);
            this.label9.TabIndex = 61;
            this.label9.Text = "On";
            this.label9.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = Color.Transparent;
            this.label10.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label10.ForeColor = Color.White;
            this.label10.Location = new Point(494, 138);
            this.label10.Name = "label10";
            this.label10.Size = new Size(18, 12);
            this.label10.TabIndex = 62;
            this.label10.Text = "Off";
            this.label10.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = Color.Transparent;
            this.label13.Font = new Font("Franklin Gothic Medium", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label13.ForeColor = Color.White;
            this.label13.Location = new Point(62, 314);
            this.label13.Name = "label13";
            this.label13.Size = new Size(384, 17);
            this.label13.TabIndex = 67;
            this.label13.Text = "The alarm icon will appear on the sensor when the alarm is triggered";
            this.label13.Click += new EventHandler(this.sensorset_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = Color.Transparent;
            this.label14.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label14.ForeColor = Color.White;
            this.label14.Location = new Point(711, 332);
            this.label14.Name = "label14";
            this.label14.Size = new Size(18, 12);
            this.label14.TabIndex = 72;
            this.label14.Text = "Off";
            this.label14.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = Color.Transparent;
            this.label15.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label15.ForeColor = Color.White;
            this.label15.Location = new Point(671, 332);
            this.label15.Name = "label15";
            this.label15.Size = new Size(17, 12);
            this.label15.TabIndex = 71;
            this.label15.Text = "On";
            this.label15.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = Color.Transparent;
            this.label16.Font = new Font("Franklin Gothic Medium", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label16.ForeColor = Color.White;
            this.label16.Location = new Point(597, 348);
            this.label16.Name = "label16";
            this.label16.Size = new Size(69, 17);
            this.label16.TabIndex = 68;
            this.label16.Text = "Alarm Hold";
            // 
            // label17
            // 
            this.label17.BackColor = Color.Transparent;
            this.label17.Font = new Font("Franklin Gothic Medium", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label17.ForeColor = Color.White;
            this.label17.Location = new Point(54, 335);
            this.label17.Name = "label17";
            this.label17.Size = new Size(395, 40);
            this.label17.TabIndex = 73;
            this.label17.Text = "NOTE: If the hold option is selected the alarm icon will remain on the sensor screen until alarm history is cleared manually or via software";
            this.label17.TextAlign = ContentAlignment.TopCenter;
            this.label17.Click += new EventHandler(this.sensorset_Click);
            // 
            // fftimer
            // 
            this.fftimer.Tick += new EventHandler(this.fftimer_Tick);
            // 
            // hold
            // 
            this.hold.AutoSize = true;
            this.hold.Location = new Point(523, 347);
            this.hold.Name = "hold";
            this.hold.Size = new Size(15, 14);
            this.hold.TabIndex = 74;
            this.hold.UseVisualStyleBackColor = true;
            this.hold.Visible = false;
            // 
            // holddis
            // 
            this.holddis.AutoSize = true;
            this.holddis.Location = new Point(555, 347);
            this.holddis.Name = "holddis";
            this.holddis.Size = new Size(15, 14);
            this.holddis.TabIndex = 75;
            this.holddis.UseVisualStyleBackColor = true;
            this.holddis.Visible = false;
            // 
            // highAlarmDropDown
            // 
            this.highAlarmDropDown.BackColor = Color.Transparent;
            this.highAlarmDropDown.Image = (Image)resources.GetObject("highAlarmDropDown.Image");
            this.highAlarmDropDown.Location = new Point(623, 175);
            this.highAlarmDropDown.Name = "highAlarmDropDown";
            this.highAlarmDropDown.Size = new Size(110, 22);
            this.highAlarmDropDown.SizeMode = PictureBoxSizeMode.StretchImage;
            this.highAlarmDropDown.TabIndex = 77;
            this.highAlarmDropDown.TabStop = false;
            // 
            // lowAlarmDropDown
            // 
            this.lowAlarmDropDown.BackColor = Color.Transparent;
            this.lowAlarmDropDown.Image = (Image)resources.GetObject("lowAlarmDropDown.Image");
            this.lowAlarmDropDown.Location = new Point(401, 174);
            this.lowAlarmDropDown.Name = "lowAlarmDropDown";
            this.lowAlarmDropDown.Size = new Size(110, 22);
            this.lowAlarmDropDown.SizeMode = PictureBoxSizeMode.StretchImage;
            this.lowAlarmDropDown.TabIndex = 76;
            this.lowAlarmDropDown.TabStop = false;
            // 
            // holdoff
            // 
            this.holdoff.BackColor = Color.Transparent;
            this.holdoff.Cursor = Cursors.Hand;
            this.holdoff.Image = Resources.checkoff;
            this.holdoff.Location = new Point(710, 347);
            this.holdoff.Name = "holdoff";
            this.holdoff.Size = new Size(18, 18);
            this.holdoff.SizeMode = PictureBoxSizeMode.StretchImage;
            this.holdoff.TabIndex = 70;
            this.holdoff.TabStop = false;
            this.holdoff.Click += new EventHandler(this.holdoff_Click);
            // 
            // holdon
            // 
            this.holdon.BackColor = Color.Transparent;
            this.holdon.Cursor = Cursors.Hand;
            this.holdon.Image = Resources.checkon;
            this.holdon.Location = new Point(671, 347);
            this.holdon.Name = "holdon";
            this.holdon.Size = new Size(18, 18);
            this.holdon.SizeMode = PictureBoxSizeMode.StretchImage;
            this.holdon.TabIndex = 69;
            this.holdon.TabStop = false;
            this.holdon.Click += new EventHandler(this.holdon_Click);
            // 
            // lowalarmoff
            // 
            this.lowalarmoff.BackColor = Color.Transparent;
            this.lowalarmoff.Cursor = Cursors.Hand;
            this.lowalarmoff.Image = Resources.checkoff;
            this.lowalarmoff.Location = new Point(493, 153);
            this.lowalarmoff.Name = "lowalarmoff";
            this.lowalarmoff.Size = new Size(18, 18);
            this.lowalarmoff.SizeMode = PictureBoxSizeMode.StretchImage;
            this.lowalarmoff.TabIndex = 60;
            this.lowalarmoff.TabStop = false;
            this.lowalarmoff.Click += new EventHandler(this.lowalarmoff_Click);
            // 
            // lowalarmon
            // 
            this.lowalarmon.BackColor = Color.Transparent;
            this.lowalarmon.Cursor = Cursors.Hand;
            this.lowalarmon.Image = Resources.checkon;
            this.lowalarmon.Location = new Point(469, 153);
            this.lowalarmon.Name = "lowalarmon";
            this.lowalarmon.Size = new Size(18, 18);
            this.lowalarmon.SizeMode = PictureBoxSizeMode.StretchImage;
            this.lowalarmon.TabIndex = 59;
            this.lowalarmon.TabStop = false;
            this.lowalarmon.Click += new EventHandler(this.lowalarmon_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = Color.Transparent;
            this.pictureBox2.Image = (Image)resources.GetObject("pictureBox2.Image");
            this.pictureBox2.Location = new Point(141, 84);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(98, 130);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 35;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new EventHandler(this.sensorset_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.Transparent;
            this.pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            this.pictureBox1.Location = new Point(61, 241);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(678, 2);
            this.pictureBox1.TabIndex = 34;
            this.pictureBox1.TabStop = false;
            // 
            // nextoff
            // 
            this.nextoff.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.nextoff.BackColor = Color.Transparent;
            this.nextoff.Cursor = Cursors.Hand;
            this.nextoff.Image = (Image)resources.GetObject("nextoff.Image");
            this.nextoff.Location = new Point(692, 442);
            this.nextoff.Name = "nextoff";
            this.nextoff.Size = new Size(91, 30);
            this.nextoff.SizeMode = PictureBoxSizeMode.StretchImage;
            this.nextoff.TabIndex = 32;
            this.nextoff.TabStop = false;
            this.nextoff.Click += new EventHandler(this.nextoff_Click);
            // 
            // backoff
            // 
            this.backoff.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.backoff.BackColor = Color.Transparent;
            this.backoff.Cursor = Cursors.Hand;
            this.backoff.Image = (Image)resources.GetObject("backoff.Image");
            this.backoff.Location = new Point(601, 442);
            this.backoff.Name = "backoff";
            this.backoff.Size = new Size(90, 30);
            this.backoff.SizeMode = PictureBoxSizeMode.StretchImage;
            this.backoff.TabIndex = 31;
            this.backoff.TabStop = false;
            this.backoff.Click += new EventHandler(this.backoff_Click);
            // 
            // canceloff
            // 
            this.canceloff.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.canceloff.BackColor = Color.Transparent;
            this.canceloff.Cursor = Cursors.Hand;
            this.canceloff.Image = (Image)resources.GetObject("canceloff.Image");
            this.canceloff.Location = new Point(509, 442);
            this.canceloff.Name = "canceloff";
            this.canceloff.Size = new Size(91, 30);
            this.canceloff.SizeMode = PictureBoxSizeMode.StretchImage;
            this.canceloff.TabIndex = 30;
            this.canceloff.TabStop = false;
            this.canceloff.Click += new EventHandler(this.canceloff_Click);
            // 
            // nexton
            // 
            this.nexton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.nexton.BackColor = Color.Transparent;
            this.nexton.Cursor = Cursors.Hand;
            this.nexton.Image = (Image)resources.GetObject("nexton.Image");
            this.nexton.Location = new Point(692, 442);
            this.nexton.Name = "nexton";
            this.nexton.Size = new Size(91, 30);
            this.nexton.SizeMode = PictureBoxSizeMode.StretchImage;
            this.nexton.TabIndex = 29;
            this.nexton.TabStop = false;
            // 
            // backon
            // 
            this.backon.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.backon.BackColor = Color.Transparent;
            this.backon.Cursor = Cursors.Hand;
            this.backon.Image = (Image)resources.GetObject("backon.Image");
            this.backon.Location = new Point(601, 442);
            this.backon.Name = "backon";
            this.backon.Size = new Size(90, 30);
            this.backon.SizeMode = PictureBoxSizeMode.StretchImage;
            this.backon.TabIndex = 28;
            this.backon.TabStop = false;
            // 
            // cancelon
            // 
            this.cancelon.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelon.BackColor = Color.Transparent;
            this.cancelon.Cursor = Cursors.Hand;
            this.cancelon.Image = (Image)resources.GetObject("cancelon.Image");
            this.cancelon.Location = new Point(509, 442);
            this.cancelon.Name = "cancelon";
            this.cancelon.Size = new Size(91, 30);
            this.cancelon.SizeMode = PictureBoxSizeMode.StretchImage;
            this.cancelon.TabIndex = 27;
            this.cancelon.TabStop = false;
            // 
            // probetype
            // 
            this.probetype.BackColor = Color.FromArgb(43, 43, 43);
            this.probetype.BorderStyle = BorderStyle.None;
            this.probetype.Font = new Font("Franklin Gothic Medium", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.probetype.ForeColor = Color.White;
            this.probetype.Location = new Point(530, 62);
            this.probetype.MaxLength = 2;
            this.probetype.Name = "probetype";
            this.probetype.ReadOnly = true;
            this.probetype.Size = new Size(55, 15);
            this.probetype.TabIndex = 77;
            this.probetype.Text = "K";
            // 
            // probetypeDropDown
            // 
            this.probetypeDropDown.BackColor = Color.Transparent;
            this.probetypeDropDown.Image = Resources.dropDownShort1;
            this.probetypeDropDown.Location = new Point(526, 61);
            this.probetypeDropDown.Name = "probetypeDropDown";
            this.probetypeDropDown.Size = new Size(85, 19);
            this.probetypeDropDown.SizeMode = PictureBoxSizeMode.StretchImage;
            this.probetypeDropDown.TabIndex = 78;
            this.probetypeDropDown.TabStop = false;
            this.probetypeDropDown.Click += new EventHandler(this.probetypeDropDown_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = Color.Transparent;
            this.pictureBox3.Image = (Image)resources.GetObject("pictureBox3.Image");
            this.pictureBox3.Location = new Point(61, 306);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new Size(678, 2);
            this.pictureBox3.TabIndex = 74;
            this.pictureBox3.TabStop = false;
            // 
            // probeTypePanel
            // 
            this.probeTypePanel.AutoScroll = true;
            this.probeTypePanel.BackColor = Color.FromArgb(35, 31, 32);
            this.probeTypePanel.Controls.Add(this.probetype_dis);
            this.probeTypePanel.Controls.Add(this.probetype_2);
            this.probeTypePanel.Controls.Add(this.probetype_0);
            this.probeTypePanel.Controls.Add(this.probetype_4);
            this.probeTypePanel.Controls.Add(this.probetype_3);
            this.probeTypePanel.Controls.Add(this.probetype_1);
            this.probeTypePanel.Location = new Point(526, 81);
            this.probeTypePanel.Name = "probeTypePanel";
            this.probeTypePanel.Size = new Size(67, 103);
            this.probeTypePanel.TabIndex = 83;
            this.probeTypePanel.Visible = false;
            // 
            // probetype_dis
            // 
            this.probetype_dis.Cursor = Cursors.Hand;
            this.probetype_dis.Font = new Font("Franklin Gothic Medium", 9.75F);
            this.probetype_dis.ForeColor = Color.White;
            this.probetype_dis.Location = new Point(3, 83);
            this.probetype_dis.Name = "probetype_dis";
            this.probetype_dis.Size = new Size(58, 17);
            this.probetype_dis.TabIndex = 6;
            this.probetype_dis.Text = "Disabled";
            this.probetype_dis.Visible = false;
            // 
            // probetype_2
            // 
            this.probetype_2.Cursor = Cursors.Hand;
            this.probetype_2.Font = new Font("Franklin Gothic Medium", 9.75F);
            this.probetype_2.ForeColor = Color.White;
            this.probetype_2.Location = new Point(3, 23);
            this.probetype_2.Name = "probetype_2";
            this.probetype_2.Size = new Size(58, 17);
            this.probetype_2.TabIndex = 4;
            this.probetype_2.Text = "J";
            this.probetype_2.Click += new EventHandler(this.probeTypeItem_Click);
            // 
            // probetype_0
            // 
            this.probetype_0.Cursor = Cursors.Hand;
            this.probetype_0.Font = new Font("Franklin Gothic Medium", 9.75F);
            this.probetype_0.ForeColor = Color.White;
            this.probetype_0.Location = new Point(2, 85);
            this.probetype_0.Name = "probetype_0";
            this.probetype_0.Size = new Size(1, 1);
            this.probetype_0.TabIndex = 3;
            this.probetype_0.Text = "Unknown";
            this.probetype_0.Visible = false;
            this.probetype_0.Click += new EventHandler(this.probeTypeItem_Click);
            // 
            // probetype_4
            // 
            this.probetype_4.Cursor = Cursors.Hand;
            this.probetype_4.Font = new Font("Franklin Gothic Medium", 9.75F);
            this.probetype_4.ForeColor = Color.White;
            this.probetype_4.Location = new Point(3, 65);
            this.probetype_4.Name = "probetype_4";
            this.probetype_4.Size = new Size(58, 17);
            this.probetype_4.TabIndex = 2;
            this.probetype_4.Text = "T";
            this.probetype_4.Click += new EventHandler(this.probeTypeItem_Click);
            // 
            // probetype_3
            // 
            this.probetype_3.Cursor = Cursors.Hand;
            this.probetype_3.Font = new Font("Franklin Gothic Medium", 9.75F);
            this.probetype_3.ForeColor = Color.White;
            this.probetype_3.Location = new Point(3, 45);
            this.probetype_3.Name = "probetype_3";
            this.probetype_3.Size = new Size(58, 17);
            this.probetype_3.TabIndex = 1;
            this.probetype_3.Text = "N";
            this.probetype_3.Click += new EventHandler(this.probeTypeItem_Click);
            // 
            // probetype_1
            // 
            this.probetype_1.Cursor = Cursors.Hand;
            this.probetype_1.Font = new Font("Franklin Gothic Medium", 9.75F);
            this.probetype_1.ForeColor = Color.White;
            this.probetype_1.Location = new Point(3, 4);
            this.probetype_1.Name = "probetype_1";
            this.probetype_1.Size = new Size(58, 17);
            this.probetype_1.TabIndex = 0;
            this.probetype_1.Text = "K";
            this.probetype_1.Click += new EventHandler(this.probeTypeItem_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Font = new Font("Franklin Gothic Medium", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label4.ForeColor = Color.White;
            this.label4.Location = new Point(621, 154);
            this.label4.Name = "label4";
            this.label4.Size = new Size(69, 17);
            this.label4.TabIndex = 54;
            this.label4.Text = "High Alarm";
            // 
            // highalarmon
            // 
            this.highalarmon.BackColor = Color.Transparent;
            this.highalarmon.Cursor = Cursors.Hand;
            this.highalarmon.Image = Resources.checkon;
            this.highalarmon.Location = new Point(692, 153);
            this.highalarmon.Name = "highalarmon";
            this.highalarmon.Size = new Size(18, 18);
            this.highalarmon.SizeMode = PictureBoxSizeMode.StretchImage;
            this.highalarmon.TabIndex = 63;
            this.highalarmon.TabStop = false;
            this.highalarmon.Click += new EventHandler(this.highalarmon_Click);
            // 
            // highalarmoff
            // 
            this.highalarmoff.BackColor = Color.Transparent;
            this.highalarmoff.Cursor = Cursors.Hand;
            this.highalarmoff.Image = Resources.checkoff;
            this.highalarmoff.Location = new Point(716, 153);
            this.highalarmoff.Name = "highalarmoff";
            this.highalarmoff.Size = new Size(18, 18);
            this.highalarmoff.SizeMode = PictureBoxSizeMode.StretchImage;
            this.highalarmoff.TabIndex = 64;
            this.highalarmoff.TabStop = false;
            this.highalarmoff.Click += new EventHandler(this.highalarmoff_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = Color.Transparent;
            this.label12.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label12.ForeColor = Color.White;
            this.label12.Location = new Point(692, 138);
            this.label12.Name = "label12";
            this.label12.Size = new Size(17, 12);
            this.label12.TabIndex = 65;
            this.label12.Text = "On";
            this.label12.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = Color.Transparent;
            this.label11.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label11.ForeColor = Color.White;
            this.label11.Location = new Point(717, 138);
            this.label11.Name = "label11";
            this.label11.Size = new Size(18, 12);
            this.label11.TabIndex = 66;
            this.label11.Text = "Off";
            this.label11.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = Color.Transparent;
            this.pictureBox4.Image = (Image)resources.GetObject("pictureBox4.Image");
            this.pictureBox4.Location = new Point(314, 99);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new Size(425, 2);
            this.pictureBox4.TabIndex = 85;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackColor = Color.Transparent;
            this.pictureBox5.Image = (Image)resources.GetObject("pictureBox5.Image");
            this.pictureBox5.Location = new Point(61, 378);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new Size(678, 2);
            this.pictureBox5.TabIndex = 86;
            this.pictureBox5.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Font = new Font("Franklin Gothic Medium", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label3.ForeColor = Color.White;
            this.label3.Location = new Point(62, 384);
            this.label3.Name = "label3";
            this.label3.Size = new Size(75, 17);
            this.label3.TabIndex = 87;
            this.label3.Text = "Audit Check";
            // 
            // label6
            // 
            this.label6.BackColor = Color.Transparent;
            this.label6.Font = new Font("Franklin Gothic Medium", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label6.ForeColor = Color.White;
            this.label6.Location = new Point(62, 407);
            this.label6.Name = "label6";
            this.label6.Size = new Size(409, 42);
            this.label6.TabIndex = 88;
            this.label6.Text = "An Audit Check is acknowledged by pressing the button on the sensor for 3 seconds (until the LCD blinks). This event is recorded and displayed on the graph";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = Color.Transparent;
            this.label7.Font = new Font("Franklin Gothic Medium", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label7.ForeColor = Color.White;
            this.label7.Location = new Point(63, 246);
            this.label7.Name = "label7";
            this.label7.Size = new Size(159, 17);
            this.label7.TabIndex = 89;
            this.label7.Text = "Filter Out Unwanted Alarms";
            // 
            // label8
            // 
            this.label8.BackColor = Color.Transparent;
            this.label8.Font = new Font("Franklin Gothic Medium", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label8.ForeColor = Color.White;
            this.label8.Location = new Point(63, 269);
            this.label8.Name = "label8";
            this.label8.Size = new Size(312, 42);
            this.label8.TabIndex = 90;
            this.label8.Text = "For example, briefly opening the door of a chiller should not cause an alarm, but leaving the door open will!";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.BackColor = Color.Transparent;
            this.label18.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label18.ForeColor = Color.White;
            this.label18.Location = new Point(704, 395);
            this.label18.Name = "label18";
            this.label18.Size = new Size(36, 12);
            this.label18.TabIndex = 95;
            this.label18.Text = "Disable";
            this.label18.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = Color.Transparent;
            this.label19.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label19.ForeColor = Color.White;
            this.label19.Location = new Point(665, 395);
            this.label19.Name = "label19";
            this.label19.Size = new Size(33, 12);
            this.label19.TabIndex = 94;
            this.label19.Text = "Enable";
            this.label19.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // auditoff
            // 
            this.auditoff.BackColor = Color.Transparent;
            this.auditoff.Cursor = Cursors.Hand;
            this.auditoff.Image = Resources.checkoff;
            this.auditoff.Location = new Point(710, 410);
            this.auditoff.Name = "auditoff";
            this.auditoff.Size = new Size(18, 18);
            this.auditoff.SizeMode = PictureBoxSizeMode.StretchImage;
            this.auditoff.TabIndex = 93;
            this.auditoff.TabStop = false;
            this.auditoff.Click += new EventHandler(this.auditoff_Click);
            // 
            // auditon
            // 
            this.auditon.BackColor = Color.Transparent;
            this.auditon.Cursor = Cursors.Hand;
            this.auditon.Image = Resources.checkon;
            this.auditon.Location = new Point(671, 410);
            this.auditon.Name = "auditon";
            this.auditon.Size = new Size(18, 18);
            this.auditon.SizeMode = PictureBoxSizeMode.StretchImage;
            this.auditon.TabIndex = 92;
            this.auditon.TabStop = false;
            this.auditon.Click += new EventHandler(this.auditon_Click);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.BackColor = Color.Transparent;
            this.label20.Font = new Font("Franklin Gothic Medium", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label20.ForeColor = Color.White;
            this.label20.Location = new Point(597, 411);
            this.label20.Name = "label20";
            this.label20.Size = new Size(75, 17);
            this.label20.TabIndex = 91;
            this.label20.Text = "Audit Check";
            // 
            // delayPanel
            // 
            this.delayPanel.AutoScroll = true;
            this.delayPanel.BackColor = Color.FromArgb(35, 31, 32);
            this.delayPanel.Controls.Add(this.delayLbl_0);
            this.delayPanel.Controls.Add(this.delayLbl_43200);
            this.delayPanel.Controls.Add(this.delayLbl_21600);
            this.delayPanel.Controls.Add(this.delayLbl_3600);
            this.delayPanel.Controls.Add(this.delayLbl_30);
            this.delayPanel.Controls.Add(this.delayLbl_1800);
            this.delayPanel.Controls.Add(this.delayLbl_300);
            this.delayPanel.Controls.Add(this.delayLbl_60);
            this.delayPanel.Controls.Add(this.delayLbl_10);
            this.delayPanel.Location = new Point(624, 289);
            this.delayPanel.Name = "delayPanel";
            this.delayPanel.Size = new Size(107, 183);
            this.delayPanel.TabIndex = 97;
            this.delayPanel.Visible = false;
            // 
            // delayLbl_0
            // 
            this.delayLbl_0.Cursor = Cursors.Hand;
            this.delayLbl_0.Font = new Font("Franklin Gothic Medium", 9.75F);
            this.delayLbl_0.ForeColor = Color.White;
            this.delayLbl_0.Location = new Point(3, 3);
            this.delayLbl_0.Name = "delayLbl_0";
            this.delayLbl_0.Size = new Size(98, 17);
            this.delayLbl_0.TabIndex = 13;
            this.delayLbl_0.Text = "No Delay";
            this.delayLbl_0.Click += new EventHandler(this.delayItem_Click);
            // 
            // delayLbl_43200
            // 
            this.delayLbl_43200.Cursor = Cursors.Hand;
            this.delayLbl_43200.Font = new Font("Franklin Gothic Medium", 9.75F);
            this.delayLbl_43200.ForeColor = Color.White;
            this.delayLbl_43200.Location = new Point(2, 162);
            this.delayLbl_43200.Name = "delayLbl_43200";
            this.delayLbl_43200.Size = new Size(100, 17);
            this.delayLbl_43200.TabIndex = 12;
            this.delayLbl_43200.Text = "12 Hours";
            this.delayLbl_43200.Click += new EventHandler(this.delayItem_Click);
            // 
            // delayLbl_21600
            // 
            this.delayLbl_21600.Cursor = Cursors.Hand;
            this.delayLbl_21600.Font = new Font("Franklin Gothic Medium", 9.75F);
            this.delayLbl_21600.ForeColor = Color.White;
            this.delayLbl_21600.Location = new Point(3, 142);
            this.delayLbl_21600.Name = "delayLbl_21600";
            this.delayLbl_21600.Size = new Size(98, 17);
            this.delayLbl_21600.TabIndex = 11;
            this.delayLbl_21600.Text = "6 Hours";
            this.delayLbl_21600.Click += new EventHandler(this.delayItem_Click);
            // 
            // delayLbl_3600
            // 
            this.delayLbl_3600.Cursor = Cursors.Hand;
            this.delayLbl_3600.Font = new Font("Franklin Gothic Medium", 9.75F);
            this.delayLbl_3600.ForeColor = Color.White;
            this.delayLbl_3600.Location = new Point(3, 122);
            this.delayLbl_3600.Name = "delayLbl_3600";
            this.delayLbl_3600.Size = new Size(98, 17);
            this.delayLbl_3600.TabIndex = 10;
            this.delayLbl_3600.Text = "1 Hour";
            this.delayLbl_3600.Click += new EventHandler(this.delayItem_Click);
            // 
            // delayLbl_30
            // 
            this.delayLbl_30.Cursor = Cursors.Hand;
            this.delayLbl_30.Font = new Font("Franklin Gothic Medium", 9.75F);
            this.delayLbl_30.ForeColor = Color.White;
            this.delayLbl_30.Location = new Point(3, 42);
            this.delayLbl_30.Name = "delayLbl_30";
            this.delayLbl_30.Size = new Size(98, 17);
            this.delayLbl_30.TabIndex = 9;
            this.delayLbl_30.Text = "30 Seconds";
            this.delayLbl_30.Click += new EventHandler(this.delayItem_Click);
            // 
            // delayLbl_1800
            // 
            this.delayLbl_1800.Cursor = Cursors.Hand;
            this.delayLbl_1800.Font = new Font("Franklin Gothic Medium", 9.75F);
            this.delayLbl_1800.ForeColor = Color.White;
            this.delayLbl_1800.Location = new Point(2, 102);
            this.delayLbl_1800.Name = "delayLbl_1800";
            this.delayLbl_1800.Size = new Size(100, 17);
            this.delayLbl_1800.TabIndex = 8;
            this.delayLbl_1800.Text = "30 Minutes";
            this.delayLbl_1800.Click += new EventHandler(this.delayItem_Click);
            // 
            // delayLbl_300
            // 
            this.delayLbl_300.Cursor = Cursors.Hand;
            this.delayLbl_300.Font = new Font("Franklin Gothic Medium", 9.75F);
            this.delayLbl_300.ForeColor = Color.White;
            this.delayLbl_300.Location = new Point(3, 82);
            this.delayLbl_300.Name = "delayLbl_300";
            this.delayLbl_300.Size = new Size(98, 17);
            this.delayLbl_300.TabIndex = 7;
            this.delayLbl_300.Text = "5 Minutes";
            this.delayLbl_300.Click += new EventHandler(this.delayItem_Click);
            // 
            // delayLbl_60
            // 
            this.delayLbl_60.Cursor = Cursors.Hand;
            this.delayLbl_60.Font = new Font("Franklin Gothic Medium", 9.75F);
            this.delayLbl_60.ForeColor = Color.White;
            this.delayLbl_60.Location = new Point(3, 62);
            this.delayLbl_60.Name = "delayLbl_60";
            this.delayLbl_60.Size = new Size(98, 17);
            this.delayLbl_60.TabIndex = 6;
            this.delayLbl_60.Text = "1 Minute";
            this.delayLbl_60.Click += new EventHandler(this.delayItem_Click);
            // 
            // delayLbl_10
            // 
            this.delayLbl_10.Cursor = Cursors.Hand;
            this.delayLbl_10.Font = new Font("Franklin Gothic Medium", 9.75F);
            this.delayLbl_10.ForeColor = Color.White;
            this.delayLbl_10.Location = new Point(3, 22);
            this.delayLbl_10.Name = "delayLbl_10";
            this.delayLbl_10.Size = new Size(98, 17);
            this.delayLbl_10.TabIndex = 5;
            this.delayLbl_10.Text = "10 Seconds";
            this.delayLbl_10.Click += new EventHandler(this.delayItem_Click);
            // 
            // delayDropDown
            // 
            this.delayDropDown.BackColor = Color.Transparent;
            this.delayDropDown.Image = Resources.dropDownShort1;
            this.delayDropDown.Location = new Point(624, 269);
            this.delayDropDown.Name = "delayDropDown";
            this.delayDropDown.Size = new Size(109, 19);
            this.delayDropDown.SizeMode = PictureBoxSizeMode.StretchImage;
            this.delayDropDown.TabIndex = 96;
            this.delayDropDown.TabStop = false;
            this.delayDropDown.Click += new EventHandler(this.delayDropDown_Click);
            // 
            // delaytext
            // 
            this.delaytext.BackColor = Color.FromArgb(43, 43, 43);
            this.delaytext.BorderStyle = BorderStyle.None;
            this.delaytext.Font = new Font("Franklin Gothic Medium", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.delaytext.ForeColor = Color.White;
            this.delaytext.Location = new Point(627, 270);
            this.delaytext.MaxLength = 2;
            this.delaytext.Name = "delaytext";
            this.delaytext.ReadOnly = true;
            this.delaytext.Size = new Size(77, 15);
            this.delaytext.TabIndex = 99;
            this.delaytext.Text = "10 Seconds";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = Color.Transparent;
            this.label21.Font = new Font("Franklin Gothic Medium", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label21.ForeColor = Color.White;
            this.label21.Location = new Point(490, 270);
            this.label21.Name = "label21";
            this.label21.Size = new Size(128, 17);
            this.label21.TabIndex = 100;
            this.label21.Text = "Delay alarm trigger by";
            // 
            // auditdis
            // 
            this.auditdis.AutoSize = true;
            this.auditdis.Location = new Point(555, 413);
            this.auditdis.Name = "auditdis";
            this.auditdis.Size = new Size(15, 14);
            this.auditdis.TabIndex = 102;
            this.auditdis.UseVisualStyleBackColor = true;
            this.auditdis.Visible = false;
            // 
            // audit
            // 
            this.audit.AutoSize = true;
            this.audit.Checked = true;
            this.audit.CheckState = CheckState.Checked;
            this.audit.Location = new Point(523, 413);
            this.audit.Name = "audit";
            this.audit.Size = new Size(15, 14);
            this.audit.TabIndex = 101;
            this.audit.UseVisualStyleBackColor = true;
            this.audit.Visible = false;
            // 
            // tempunit1
            // 
            this.tempunit1.AutoSize = true;
            this.tempunit1.BackColor = Color.Black;
            this.tempunit1.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tempunit1.ForeColor = Color.White;
            this.tempunit1.Location = new Point(491, 179);
            this.tempunit1.Name = "tempunit1";
            this.tempunit1.Size = new Size(16, 12);
            this.tempunit1.TabIndex = 103;
            this.tempunit1.Text = "°C";
            this.tempunit1.TextAlign = ContentAlignment.MiddleCenter;
            this.tempunit1.Visible = false;
            // 
            // tempunit2
            // 
            this.tempunit2.AutoSize = true;
            this.tempunit2.BackColor = Color.Black;
            this.tempunit2.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tempunit2.ForeColor = Color.White;
            this.tempunit2.Location = new Point(713, 180);
            this.tempunit2.Name = "tempunit2";
            this.tempunit2.Size = new Size(16, 12);
            this.tempunit2.TabIndex = 104;
            this.tempunit2.Text = "°C";
            this.tempunit2.TextAlign = ContentAlignment.MiddleCenter;
            this.tempunit2.Visible = false;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.BackColor = Color.Transparent;
            this.label22.Font = new Font("Franklin Gothic Medium", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label22.ForeColor = Color.White;
            this.label22.Location = new Point(448, 63);
            this.label22.Name = "label22";
            this.label22.Size = new Size(72, 17);
            this.label22.TabIndex = 105;
            this.label22.Text = "Probe Type:";
            // 
            // alarmlimittext
            // 
            this.alarmlimittext.AutoSize = true;
            this.alarmlimittext.BackColor = Color.Transparent;
            this.alarmlimittext.Font = new Font("Franklin Gothic Medium", 9.75F);
            this.alarmlimittext.ForeColor = Color.White;
            this.alarmlimittext.Location = new Point(433, 202);
            this.alarmlimittext.Name = "alarmlimittext";
            this.alarmlimittext.Size = new Size(271, 17);
            this.alarmlimittext.TabIndex = 107;
            this.alarmlimittext.Text = "Alarm values must be between xxx°C and xxx°C";
            // 
            // chnumber
            // 
            this.chnumber.BackColor = Color.Transparent;
            this.chnumber.Image = Resources.channel1;
            this.chnumber.Location = new Point(464, 19);
            this.chnumber.Name = "chnumber";
            this.chnumber.Size = new Size(22, 22);
            this.chnumber.TabIndex = 110;
            this.chnumber.TabStop = false;
            // 
            // chlabel
            // 
            this.chlabel.AutoSize = true;
            this.chlabel.BackColor = Color.Transparent;
            this.chlabel.Font = new Font("Franklin Gothic Medium", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.chlabel.ForeColor = Color.White;
            this.chlabel.Location = new Point(401, 21);
            this.chlabel.Name = "chlabel";
            this.chlabel.Size = new Size(61, 17);
            this.chlabel.TabIndex = 112;
            this.chlabel.Text = "CHANNEL";
            // 
            // chline
            // 
            this.chline.BackColor = Color.Transparent;
            this.chline.Image = (Image)resources.GetObject("chline.Image");
            this.chline.Location = new Point(314, 47);
            this.chline.Name = "chline";
            this.chline.Size = new Size(425, 2);
            this.chline.TabIndex = 111;
            this.chline.TabStop = false;
            // 
            // chname
            // 
            this.chname.BackColor = Color.FromArgb(43, 43, 43);
            this.chname.BorderStyle = BorderStyle.None;
            this.chname.ForeColor = Color.White;
            this.chname.Location = new Point(542, 23);
            this.chname.MaxLength = 20;
            this.chname.Name = "chname";
            this.chname.Size = new Size(165, 13);
            this.chname.TabIndex = 115;
            // 
            // chnamebg
            // 
            this.chnamebg.BackColor = Color.Transparent;
            this.chnamebg.Image = (Image)resources.GetObject("chnamebg.Image");
            this.chnamebg.Location = new Point(537, 17);
            this.chnamebg.Name = "chnamebg";
            this.chnamebg.Size = new Size(177, 25);
            this.chnamebg.SizeMode = PictureBoxSizeMode.StretchImage;
            this.chnamebg.TabIndex = 114;
            this.chnamebg.TabStop = false;
            // 
            // chnamelab
            // 
            this.chnamelab.AutoSize = true;
            this.chnamelab.BackColor = Color.Transparent;
            this.chnamelab.Font = new Font("Franklin Gothic Medium", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.chnamelab.ForeColor = Color.White;
            this.chnamelab.Location = new Point(492, 21);
            this.chnamelab.Name = "chnamelab";
            this.chnamelab.Size = new Size(44, 17);
            this.chnamelab.TabIndex = 113;
            this.chnamelab.Text = "NAME:";
            // 
            // probeTypeScrollBar
            // 
            this.probeTypeScrollBar.ChannelColor = Color.FromArgb(43, 43, 43);
            this.probeTypeScrollBar.DownArrowImage = (Image)resources.GetObject("probeTypeScrollBar.DownArrowImage");
            this.probeTypeScrollBar.FineAdjust = 0;
            this.probeTypeScrollBar.LargeChange = 10;
            this.probeTypeScrollBar.Location = new Point(593, 80);
            this.probeTypeScrollBar.Maximum = 100;
            this.probeTypeScrollBar.Minimum = 0;
            this.probeTypeScrollBar.MinimumSize = new Size(19, 66);
            this.probeTypeScrollBar.Name = "probeTypeScrollBar";
            this.probeTypeScrollBar.Size = new Size(19, 88);
            this.probeTypeScrollBar.SmallChange = 1;
            this.probeTypeScrollBar.TabIndex = 134;
            this.probeTypeScrollBar.ThumbBottomImage = (Image)resources.GetObject("probeTypeScrollBar.ThumbBottomImage");
            this.probeTypeScrollBar.ThumbBottomSpanImage = (Image)resources.GetObject("probeTypeScrollBar.ThumbBottomSpanImage");
            this.probeTypeScrollBar.ThumbMiddleImage = (Image)resources.GetObject("probeTypeScrollBar.ThumbMiddleImage");
            this.probeTypeScrollBar.ThumbTopImage = (Image)resources.GetObject("probeTypeScrollBar.ThumbTopImage");
            this.probeTypeScrollBar.ThumbTopSpanImage = (Image)resources.GetObject("probeTypeScrollBar.ThumbTopSpanImage");
            this.probeTypeScrollBar.UpArrowImage = (Image)resources.GetObject("probeTypeScrollBar.UpArrowImage");
            this.probeTypeScrollBar.Value = 0;
            this.probeTypeScrollBar.Visible = false;
            // 
            // tp_probeTypePanel
            // 
            this.tp_probeTypePanel.AutoScroll = true;
            this.tp_probeTypePanel.BackColor = Color.FromArgb(35, 31, 32);
            this.tp_probeTypePanel.Location = new Point(527, 80);
            this.tp_probeTypePanel.Name = "tp_probeTypePanel";
            this.tp_probeTypePanel.Size = new Size(85, 88);
            this.tp_probeTypePanel.TabIndex = 133;
            this.tp_probeTypePanel.Visible = false;
            // 
            // wifisensorset_tc
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(65, 65, 65);
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(800, 489);
            this.ControlBox = false;
            this.Controls.Add(this.probeTypeScrollBar);
            this.Controls.Add(this.tp_probeTypePanel);
            this.Controls.Add(this.chname);
            this.Controls.Add(this.chnamebg);
            this.Controls.Add(this.chnamelab);
            this.Controls.Add(this.chnumber);
            this.Controls.Add(this.chlabel);
            this.Controls.Add(this.chline);
            this.Controls.Add(this.delayPanel);
            this.Controls.Add(this.alarmlimittext);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.tempunit2);
            this.Controls.Add(this.tempunit1);
            this.Controls.Add(this.auditdis);
            this.Controls.Add(this.audit);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.delaytext);
            this.Controls.Add(this.delayDropDown);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.auditoff);
            this.Controls.Add(this.auditon);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.pictureBox5);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.probeTypePanel);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.probetype);
            this.Controls.Add(this.probetypeDropDown);
            this.Controls.Add(this.highalarmval);
            this.Controls.Add(this.lowalarmval);
            this.Controls.Add(this.highAlarmDropDown);
            this.Controls.Add(this.lowAlarmDropDown);
            this.Controls.Add(this.holddis);
            this.Controls.Add(this.hold);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.holdoff);
            this.Controls.Add(this.holdon);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.highalarmoff);
            this.Controls.Add(this.highalarmon);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.lowalarmoff);
            this.Controls.Add(this.lowalarmon);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nextoff);
            this.Controls.Add(this.backoff);
            this.Controls.Add(this.canceloff);
            this.Controls.Add(this.nexton);
            this.Controls.Add(this.backon);
            this.Controls.Add(this.cancelon);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "wifisensorset_tc";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "wifisensorset_tc";
            this.Load += new EventHandler(this.startpage_Load);
            this.Shown += new EventHandler(this.sensorset_Shown);
            this.Click += new EventHandler(this.sensorset_Click);
            ((ISupportInitialize)(this.highAlarmDropDown)).EndInit();
            ((ISupportInitialize)(this.lowAlarmDropDown)).EndInit();
            ((ISupportInitialize)(this.holdoff)).EndInit();
            ((ISupportInitialize)(this.holdon)).EndInit();
            ((ISupportInitialize)(this.lowalarmoff)).EndInit();
            ((ISupportInitialize)(this.lowalarmon)).EndInit();
            ((ISupportInitialize)(this.pictureBox2)).EndInit();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            ((ISupportInitialize)(this.nextoff)).EndInit();
            ((ISupportInitialize)(this.backoff)).EndInit();
            ((ISupportInitialize)(this.canceloff)).EndInit();
            ((ISupportInitialize)(this.nexton)).EndInit();
            ((ISupportInitialize)(this.backon)).EndInit();
            ((ISupportInitialize)(this.cancelon)).EndInit();
            ((ISupportInitialize)(this.probetypeDropDown)).EndInit();
            ((ISupportInitialize)(this.pictureBox3)).EndInit();
            this.probeTypePanel.ResumeLayout(false);
            ((ISupportInitialize)(this.highalarmon)).EndInit();
            ((ISupportInitialize)(this.highalarmoff)).EndInit();
            ((ISupportInitialize)(this.pictureBox4)).EndInit();
            ((ISupportInitialize)(this.pictureBox5)).EndInit();
            ((ISupportInitialize)(this.auditoff)).EndInit();
            ((ISupportInitialize)(this.auditon)).EndInit();
            this.delayPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.delayDropDown)).EndInit();
            ((ISupportInitialize)(this.chnumber)).EndInit();
            ((ISupportInitialize)(this.chline)).EndInit();
            ((ISupportInitialize)(this.chnamebg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
