/*
 * Edits the humidity alarm settings kept in the shared globalclass fields: a low and a high
 * threshold, each switched on or off, an alarm hold flag and, for sensor firmware 3.0 and later, a
 * trigger delay. Load copies the stored values into the controls, and saveglobs copies them back
 * when Back or Next is pressed; Next first refuses a low threshold that is not below the high one.
 * Each threshold is shown in a read-only text box that stays in step with a slider. It can also be
 * picked from a scrollable list of 101 rows built in code, whose row names carry the value that
 * the click handlers read back. Clicks elsewhere on the form close any open list, and navigation
 * goes through the parent outerwin, which also holds the FormFreezer that the Shown handler
 * releases.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using CustomControls;
using MB.Controls;
using System.Globalization;
using System.Drawing.Drawing2D;

namespace WiFi_TH
{
    /// <summary>
    /// Settings are read from globalclass statics only in the Load handler and written back only in
    /// saveglobs; everything in between lives in control state.
    /// </summary>
    public class sensorset2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Owning window; it receives the navigation calls (hidesensorset2, cancelit, showsuccess)
        /// and holds the shared FormFreezer in its ff field.
        /// </summary>
        private outerwin m_parent;
        /// <summary>
        /// Checked by both slider ValueChanged handlers; while it is true, moving a slider does not
        /// rewrite the text boxes.
        /// </summary>
        private bool dontupdate = false;
        /// <summary>
        /// Text of each value in the low list, in display order from 100 down to 0, filled by
        /// populateLowAlarmList.
        /// </summary>
        List<string> lowAlarmList;
        List<string> highAlarmList;

        /// <summary>
        /// Last value picked from the low list, the value itself and not a row position; -1 until a
        /// row is clicked.
        /// </summary>
        int currentLowAlarmIndex = -1;
        int currentHighAlarmIndex = -1;

        /// <summary>
        /// Inclusive bounds of the generated lists, so each list has 101 rows; the TextChanged
        /// handlers clamp to the same 0..100 range using literals.
        /// </summary>
        int LOWESTALARMVAL = 0;
        int HIGHESTALARMVAL = 100;

        /// <summary>
        /// Owns fftimer, so Dispose releases it through this container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Each "off" picture sits over its "on" twin at the same location; hiding it briefly shows
        /// the pressed image beneath.
        /// </summary>
        private System.Windows.Forms.PictureBox nextoff;
        private System.Windows.Forms.PictureBox backoff;
        private System.Windows.Forms.PictureBox canceloff;
        private System.Windows.Forms.PictureBox nexton;
        private System.Windows.Forms.PictureBox backon;
        private System.Windows.Forms.PictureBox cancelon;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Read-only text of the low threshold; its Enabled state also serves as the "low alarm on"
        /// flag read by checkhold, the hold handlers and saveglobs.
        /// </summary>
        private System.Windows.Forms.TextBox lowalarmval;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Slider for the low threshold, kept equal to the whole number in lowalarmval by the
        /// TextChanged and ValueChanged handlers.
        /// </summary>
        private MB.Controls.ColorSlider colorSlider1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox highalarmval;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel2;
        private MB.Controls.ColorSlider colorSlider2;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// On/off pair drawn as pictures; the selected side shows the checkon image.
        /// </summary>
        private System.Windows.Forms.PictureBox lowalarmon;
        private System.Windows.Forms.PictureBox lowalarmoff;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.PictureBox highalarmoff;
        private System.Windows.Forms.PictureBox highalarmon;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.PictureBox holdoff;
        private System.Windows.Forms.PictureBox holdon;
        private System.Windows.Forms.Label label16;
        /// <summary>
        /// Timer with a 1500 ms interval that switches itself off on its first tick.
        /// </summary>
        private System.Windows.Forms.Timer fftimer;
        /// <summary>
        /// Invisible checkbox that stores the hold choice; saveglobs reads its Checked state.
        /// </summary>
        private System.Windows.Forms.CheckBox hold;
        /// <summary>
        /// Invisible checkbox used as a flag: Checked while the hold option is greyed out because
        /// both alarms are off.
        /// </summary>
        private System.Windows.Forms.CheckBox holddis;
        /// <summary>
        /// Custom scrollbars for the two lists; their Value is a positive pixel offset that is
        /// mirrored into the panel's AutoScrollPosition.
        /// </summary>
        private CustomControls.CustomScrollbarSmallThumb highAlarmScroll;
        private CustomControls.CustomScrollbarSmallThumb lowAlarmScroll;
        /// <summary>
        /// Scrollable list panels holding one 20-pixel row per value; they stay hidden until their
        /// dropdown is clicked.
        /// </summary>
        private System.Windows.Forms.Panel highAlarmPanel;
        private System.Windows.Forms.Panel lowAlarmPanel;
        private System.Windows.Forms.PictureBox highAlarmDropDown;
        private System.Windows.Forms.PictureBox lowAlarmDropDown;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label21;
        /// <summary>
        /// Shows the chosen delay by its caption; saveglobs maps the caption back to seconds, so
        /// the captions and the switch labels must match exactly.
        /// </summary>
        private System.Windows.Forms.TextBox delaytext;
        private System.Windows.Forms.PictureBox delayDropDown;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label22;
        /// <summary>
        /// Fixed list of delay captions whose label names end in the delay in seconds.
        /// </summary>
        private System.Windows.Forms.Panel delayPanel;
        /// <summary>
        /// The number after the underscore in each name is what delayItem_Click parses and then
        /// uses to look the label up again.
        /// </summary>
        private System.Windows.Forms.Label delayLbl_0;
        private System.Windows.Forms.Label delayLbl_43200;
        private System.Windows.Forms.Label delayLbl_21600;
        private System.Windows.Forms.Label delayLbl_3600;
        private System.Windows.Forms.Label delayLbl_30;
        private System.Windows.Forms.Label delayLbl_1800;
        private System.Windows.Forms.Label delayLbl_300;
        private System.Windows.Forms.Label delayLbl_60;
        private System.Windows.Forms.Label delayLbl_10;

        /// <summary>
        /// InitializeComponent must run first, because the populate calls add rows to panels it
        /// creates and the label text replacements need the label texts it sets.
        /// </summary>
        public sensorset2(outerwin outr)
        {
            InitializeComponent();
            // Double-buffered user painting reduces flicker over the stretched background image.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            //get parent
            m_parent = outr;

            this.BackgroundImage = new Bitmap(WiFi_TH.Properties.Resources.backgroundbig);
            this.BackgroundImageLayout = ImageLayout.Stretch;

            lowAlarmList = new List<string>();
            highAlarmList = new List<string>();
            // Both 101-row lists are built here, so they exist before Load and the dropdowns
            // scroll or show them.
            populateLowAlarmList();
            populateHighAlarmList();

            (label13 as System.Windows.Forms.Label).Text = (label13 as System.Windows.Forms.Label).Text.Replace("sensor", Config.sensorname);
            (label17 as System.Windows.Forms.Label).Text = (label17 as System.Windows.Forms.Label).Text.Replace("sensor", Config.sensorname);

            label1.ForeColor = Config.getColour();

            // These Config images replace the scrollbar and dropdown images loaded from resources
            // in InitializeComponent.
            lowAlarmScroll.UpArrowImage = Config.getImg("scuparrow");
            lowAlarmScroll.DownArrowImage = Config.getImg("scdownarrow");
            lowAlarmScroll.ThumbMiddleImage = Config.getImg("scthumbbutsmall");
            
            highAlarmScroll.UpArrowImage = Config.getImg("scuparrow");
            highAlarmScroll.DownArrowImage = Config.getImg("scdownarrow");
            highAlarmScroll.ThumbMiddleImage = Config.getImg("scthumbbutsmall");

            lowAlarmDropDown.Image = Config.getImg("dropDownShort1");
            highAlarmDropDown.Image = Config.getImg("dropDownShort1");

            delayDropDown.Image = Config.getImg("dropDownShort1");

        }

        /// <summary>
        /// Copies the stored settings into the controls. Setting each text box's Text fires its
        /// TextChanged handler, which moves the matching slider.
        /// </summary>
        private void startpage_Load(object sender, System.EventArgs e)
        {
            // One triangle path, with its tip at (10,35) and its base along y=55, is shared as the
            // thumb shape of both sliders.
            GraphicsPath pth = new GraphicsPath();
            pth.AddPolygon(new Point[] {
             new Point(0, 55),
             new Point(10, 35),
             new Point(20, 55) });
            colorSlider1.ThumbCustomShape = pth;
            colorSlider2.ThumbCustomShape = pth;

            // An alarm flag of 1 selects "on"; any other value selects "off".
            if (globalclass.humidminalarm == 1)
            {
                lowalarmon.Image = Config.getImg("checkon");
                lowalarmoff.Image = Config.getImg("checkoff");
                lowalarmval.Enabled = true;
                lowalarmval.Visible = true;


                lowAlarmDropDown.Visible = true;
                colorSlider1.Visible = true;
                // The value is rounded to one decimal and commas are turned into dots, so the
                // InvariantCulture parses in saveglobs and nextoff_Click succeed under a
                // comma-decimal culture. For example, 45.5 formats as "45,5" and is stored as
                // "45.5"; the slider is then left where it was, because Convert.ToInt16 in
                // TextChanged fails on the fraction.
                lowalarmval.Text = Math.Round(globalclass.humidmin, 1).ToString().Replace(",", ".");
            }
            else
            {
                lowalarmoff.Image = Config.getImg("checkon");
                lowalarmon.Image = Config.getImg("checkoff");
                lowalarmval.Enabled = false;
                lowalarmval.Visible = false;

                lowAlarmDropDown.Visible = false;
                colorSlider1.Visible = false;
                // The value is loaded even while the alarm is off, because saveglobs parses this
                // text whatever the switch state is.
                lowalarmval.Text = Math.Round(globalclass.humidmin, 1).ToString().Replace(",", ".");

            }

            if (globalclass.humidmaxalarm == 1)
            {
                highalarmon.Image = Config.getImg("checkon");
                highalarmoff.Image = Config.getImg("checkoff");
                highalarmval.Enabled = true;
                highalarmval.Visible = true;

                highAlarmDropDown.Visible = true;
                colorSlider2.Visible = true;
                highalarmval.Text = Math.Round(globalclass.humidmax, 1).ToString().Replace(",", ".");
            }
            else
            {
                highalarmoff.Image = Config.getImg("checkon");
                highalarmon.Image = Config.getImg("checkoff");
                highalarmval.Enabled = false;
                highalarmval.Visible = false;

                highAlarmDropDown.Visible = false;
                colorSlider2.Visible = false;
                highalarmval.Text = Math.Round(globalclass.humidmax, 1).ToString().Replace(",", ".");

            }

            // When Config hides section 7, the stored hold flag is cleared before it is shown, so
            // hold.Checked ends up false and the next save writes 0.
            if (Config.hideSection(7))
            {
                globalclass.humidalarmhold = 0;
            }

            if (globalclass.humidalarmhold == 1)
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

            // Runs after hold is set, so a stored hold is greyed out and unchecked when both
            // alarms are off.
            checkhold();

            lowAlarmPanel.Visible = false;
            lowAlarmScroll.Visible = false;
            highAlarmPanel.Visible = false;
            highAlarmScroll.Visible = false;

            // sensorfv is parsed with the invariant culture, so "3.1" compares as 3.1 under any
            // culture. Below 3.0 the delay controls are hidden and saveglobs leaves alarmdelay2
            // unchanged.
            if(Convert.ToDouble(globalclass.sensorfv, CultureInfo.InvariantCulture) >= 3.0)
            {
                // Maps seconds to a caption. 42300 and 43200 both show "12 Hours", which saveglobs
                // writes back as 43200. Any value not listed leaves the initial "No Delay"
                // caption, which saves as 0.
                switch (globalclass.alarmdelay2)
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
                    case 42300:
                    case 43200:
                        delaytext.Text = "12 Hours";
                        break;
                }
            }
            else
            {
                label20.Visible = false;
                label21.Visible = false;
                label22.Visible = false;
                delaytext.Visible = false;
                delayDropDown.Visible = false;
            }
        }

        /// <summary>
        /// Rows run from value 100 at top 0 down to value 0 at top 2000, 20 pixels apart. The
        /// scrollbar maximum is the panel's display height less 75. Its starting value is the
        /// current scroll offset, negated because AutoScrollPosition.Y is zero or negative.
        /// </summary>
        private void populateLowAlarmList()
        {
            int toppos = 0;
            // Clears earlier rows so a repeated call does not stack a second set of panels.
            lowAlarmPanel.Controls.Clear();
            for (int i = HIGHESTALARMVAL; i >= LOWESTALARMVAL; i--)
            {
                string valueText = "" + i;
                lowAlarmList.Add(valueText);
                createPanelForAlarmItem(i, toppos, valueText, "lowAlarmPnl_", "lowAlarmLbl_", lowAlarmPanel);
                toppos += 20;
            }

            lowAlarmScroll.Minimum = 0;
            lowAlarmScroll.Maximum = lowAlarmPanel.DisplayRectangle.Height - 75;
            lowAlarmScroll.Value = Math.Abs(lowAlarmPanel.AutoScrollPosition.Y);
        }

        /// <summary>
        /// Same layout and scrollbar setup as populateLowAlarmList, applied to the high list.
        /// </summary>
        private void populateHighAlarmList()
        {
            int toppos = 0;
            highAlarmPanel.Controls.Clear();
            for (int i = HIGHESTALARMVAL; i >= LOWESTALARMVAL; i--)
            {
                string valueText = "" + i;
                highAlarmList.Add(valueText);
                createPanelForAlarmItem(i, toppos, valueText, "highAlarmPnl_", "highAlarmLbl_", highAlarmPanel);
                toppos += 20;
            }

            highAlarmScroll.Minimum = 0;
            highAlarmScroll.Maximum = highAlarmPanel.DisplayRectangle.Height - 75;
            highAlarmScroll.Value = Math.Abs(highAlarmPanel.AutoScrollPosition.Y);
        }

        /// <summary>
        /// Builds one row: a 40x20 panel named panelName plus the value (for example
        /// "lowAlarmPnl_37") holding a label named labelName plus the value ("lowAlarmLbl_37"). The
        /// click handlers split these names on '_' and take the second part, so a prefix must
        /// contain no underscore other than its trailing one.
        /// </summary>
        private void createPanelForAlarmItem(int i, int toppos, string valueText, string panelName, string labelName, Panel panel)
        {
            Panel ppnl = new Panel();
            ppnl.Width = 40; ppnl.Height = 20;
            ppnl.BackColor = Color.FromArgb(35, 31, 32);
            ppnl.Left = 0; ppnl.Top = toppos;
            ppnl.Name = panelName + i;

            Label lbl = new Label();
            lbl.Text = valueText;
            // Each row label gets its own Font instance.
            Font myFont = new Font("Franklin Gothic Medium", (float)10.0);
            lbl.Font = myFont;
            lbl.ForeColor = Color.White;
            lbl.AutoSize = true; lbl.Top = 5; lbl.Left = 2;
            lbl.Name = labelName + i;

            // Both the panel and its label get the handler, so a click anywhere on the row selects
            // it; a prefix other than the two known ones gets no handler.
            if (panelName.Equals("lowAlarmPnl_")){

                lbl.Click += new EventHandler(lowAlarmItem_Click);
                ppnl.Click += new EventHandler(lowAlarmItem_Click);

            }
            else if (panelName.Equals("highAlarmPnl_")) {

                lbl.Click += new EventHandler(highAlarmItem_Click);
                ppnl.Click += new EventHandler(highAlarmItem_Click);

            }

            ppnl.Controls.Add(lbl);
            panel.Controls.Add(ppnl);
        }

        /// <summary>
        /// Recovers the clicked value from the sender's name. The Panel cast throws when a label
        /// was clicked, and that exception is what leads to the label branch; if both attempts fail
        /// the value stays -40.
        /// </summary>
        private void lowAlarmItem_Click(object sender, EventArgs e)
        {
            int val = -40;
            try
            {
                Panel myPnl = (Panel)(sender);
                string[] strarr = myPnl.Name.Split(new Char[] { '_' });
                val = Convert.ToInt16(strarr[1]);
            }
            catch
            {
                try
                {
                    Label myLbl = (Label)(sender);
                    string[] strarr = myLbl.Name.Split(new Char[] { '_' });
                    val = Convert.ToInt16(strarr[1]);
                }
                catch
                {
                }
            }

            // Stores the value itself, for example 37. Setting Text runs lowalarmval_TextChanged,
            // which moves colorSlider1, and the list then closes.
            currentLowAlarmIndex = val;
            lowalarmval.Text = val.ToString();
            lowAlarmPanel.Visible = false;
            lowAlarmScroll.Visible = false;
        }

        /// <summary>
        /// Mirror of lowAlarmItem_Click for the high list, feeding highalarmval and colorSlider2.
        /// </summary>
        private void highAlarmItem_Click(object sender, EventArgs e)
        {
            int val = -40;
            try
            {
                Panel myPnl = (Panel)(sender);
                string[] strarr = myPnl.Name.Split(new Char[] { '_' });
                val = Convert.ToInt16(strarr[1]);
            }
            catch
            {
                try
                {
                    Label myLbl = (Label)(sender);
                    string[] strarr = myLbl.Name.Split(new Char[] { '_' });
                    val = Convert.ToInt16(strarr[1]);
                }
                catch
                {
                }
            }

            currentHighAlarmIndex = val;
            highalarmval.Text = ""+val;
            highAlarmPanel.Visible = false;
            highAlarmScroll.Visible = false;
        }

        /// <summary>
        /// The scrollbar value is a positive offset; assigning it to AutoScrollPosition scrolls the
        /// panel down by that many pixels. DoEvents lets the panel repaint while the thumb is being
        /// dragged.
        /// </summary>
        private void lowAlarm_Scroll(object sender, EventArgs e)
        {
            lowAlarmPanel.AutoScrollPosition = new Point(0, lowAlarmScroll.Value);
            lowAlarmScroll.Invalidate();
            Application.DoEvents();
        }

        private void highAlarm_Scroll(object sender, EventArgs e)
        {
            highAlarmPanel.AutoScrollPosition = new Point(0, highAlarmScroll.Value);
            highAlarmScroll.Invalidate();
            Application.DoEvents();
        }

        /// <summary>
        /// Toggles the low list, but only while the low alarm is on. Opening it scrolls the row
        /// that matches the current text into view, then syncs the scrollbar to where the panel
        /// ended up. Either way, the high list is closed.
        /// </summary>
        private void lowAlarmDropDown_Click(object sender, EventArgs e)
        {

            if (lowalarmval.Enabled)
            {
            if (lowAlarmPanel.Visible)
            {
                lowAlarmPanel.Visible = false;
                lowAlarmScroll.Visible = false;
            }
            else
            {

                //find current selection and scroll to it

                if (lowalarmval.Text != null && lowalarmval.Text != "")
                {
                    // Rows are compared as floats, so text "37" matches row 37, while "37.5"
                    // matches none and the list keeps its current scroll. Any row whose cast,
                    // lookup or parse throws is skipped.
                    foreach (Control ctrl in lowAlarmPanel.Controls)
                    {
                        try
                        {
                            Panel pnl = (Panel)ctrl;
                            string strNumber = pnl.Name.Replace("lowAlarmPnl_", "");
                            Label lbl = (Label)pnl.Controls["lowAlarmLbl_" + strNumber];
                            float val = Convert.ToSingle(lbl.Text, CultureInfo.InvariantCulture);

                            if (val == Convert.ToSingle(lowalarmval.Text, CultureInfo.InvariantCulture))
                            {
                                lowAlarmPanel.ScrollControlIntoView(lbl);
                                break;
                            }
                        }
                        catch
                        {
                        }
                    }
                }


                lowAlarmPanel.Visible = true;
                lowAlarmScroll.Visible = true;

                // Reads the panel's resulting offset back into the scrollbar, then reapplies it so
                // the panel and the scrollbar agree.
                lowAlarmScroll.Value = Math.Abs(lowAlarmPanel.AutoScrollPosition.Y);
                lowAlarmPanel.AutoScrollPosition = new Point(0, lowAlarmScroll.Value);
                lowAlarmScroll.Invalidate();
            }

            highAlarmPanel.Visible = false;
            highAlarmScroll.Visible = false;
            }
        }

        /// <summary>
        /// Mirror of lowAlarmDropDown_Click for the high list; this one closes the low list.
        /// </summary>
        private void highAlarmDropDown_Click(object sender, EventArgs e)
        {

            if (highalarmval.Enabled)
            {

                if (highAlarmPanel.Visible)
                {
                    highAlarmPanel.Visible = false;
                    highAlarmScroll.Visible = false;
                }
                else
                {
                    if (highalarmval.Text != null && highalarmval.Text != "")
                    {
                        foreach (Control ctrl in highAlarmPanel.Controls)
                        {
                            try
                            {
                                Panel pnl = (Panel)ctrl;
                                string strNumber = pnl.Name.Replace("highAlarmPnl_", "");
                                Label lbl = (Label)pnl.Controls["highAlarmLbl_" + strNumber];
                                float val = Convert.ToSingle(lbl.Text, CultureInfo.InvariantCulture);

                                if (val == Convert.ToSingle(highalarmval.Text, CultureInfo.InvariantCulture))
                                {
                                    highAlarmPanel.ScrollControlIntoView(lbl);
                                    break;
                                }
                            }
                            catch
                            {
                            }
                        }
                    }


                    highAlarmPanel.Visible = true;
                    highAlarmScroll.Visible = true;

                    highAlarmScroll.Value = Math.Abs(highAlarmPanel.AutoScrollPosition.Y);
                    highAlarmPanel.AutoScrollPosition = new Point(0, highAlarmScroll.Value);
                    highAlarmScroll.Invalidate();
                }

                lowAlarmPanel.Visible = false;
                lowAlarmScroll.Visible = false;
            }
        }

        /// <summary>
        /// Closes the popups and saves the settings to globalclass, then shows the pressed Back
        /// image for 200 ms before the parent hides this page.
        /// </summary>
        private void backoff_Click(object sender, System.EventArgs e)
        {
            sensorset2_Click(null, null);

            saveglobs();

            backoff.Visible = false;
            Refresh();
            Thread.Sleep(200);

            m_parent.hidesensorset2();

        }

        /// <summary>
        /// Nothing is saved here. If the parent's cancelit returns false the Cancel button is shown
        /// again; otherwise it stays hidden.
        /// </summary>
        private void canceloff_Click(object sender, System.EventArgs e)
        {
            sensorset2_Click(null, null);
            canceloff.Visible = false;
            Refresh();
            Thread.Sleep(200);

            //show a free-to-unfreeze form, generate disposer to get rid of it automatically when visibility changes
            m_parent.ff = new FormFreezer(this, m_parent, true);

            if (!m_parent.cancelit())
            {
                canceloff.Visible = true;
            }
        }

        /// <summary>
        /// Validation runs only when both thresholds are switched on: a low value above or equal to
        /// the high value shows a warning and returns before anything is saved. For example, low 60
        /// with high 40 is refused, while low 40 with high 60 passes.
        /// </summary>
        private void nextoff_Click(object sender, System.EventArgs e)
        {

            sensorset2_Click(null, null);
            if (lowalarmval.Visible && highalarmval.Visible)
            {
                if (Convert.ToDouble(lowalarmval.Text, CultureInfo.InvariantCulture) > Convert.ToDouble(highalarmval.Text, CultureInfo.InvariantCulture))
                {
                    MessageBox.Show("You cannot set a low alarm higher than the high alarm", "Invalid Alarm Levels", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (Convert.ToDouble(lowalarmval.Text, CultureInfo.InvariantCulture) == Convert.ToDouble(highalarmval.Text, CultureInfo.InvariantCulture))
                {
                    MessageBox.Show("You cannot set a low alarm and high alarm to the same value", "Invalid Alarm Levels", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            // The wait cursor set here is reset to Default by sensorset2_Shown.
            m_parent.Cursor = Cursors.WaitCursor;

            saveglobs();

            nextoff.Visible = false;
            Refresh();
            Thread.Sleep(200);

            //show a free-to-unfreeze form, generate disposer to get rid of it automatically when visibility changes
            m_parent.ff = new FormFreezer(this, m_parent, true);

            // nextoff is made visible again only after showsuccess returns.
            m_parent.showsuccess();
            nextoff.Visible = true;

        }

        /// <summary>
        /// Switching an alarm on or off changes its text box Enabled state, which checkhold reads
        /// to decide whether hold is available.
        /// </summary>
        private void lowalarmon_Click(object sender, System.EventArgs e)
        {
            sensorset2_Click(null, null);
            lowalarmon.Image = Config.getImg("checkon");
            lowalarmoff.Image = Config.getImg("checkoff");
            lowalarmval.Enabled = true;
            lowalarmval.Visible = true;

            lowAlarmDropDown.Visible = true;
            colorSlider1.Visible = true;
            checkhold();

        }

        private void lowalarmoff_Click(object sender, System.EventArgs e)
        {
            sensorset2_Click(null, null);
            lowalarmoff.Image = Config.getImg("checkon");
            lowalarmon.Image = Config.getImg("checkoff");
            lowalarmval.Enabled = false;
            lowalarmval.Visible = false;

            lowAlarmDropDown.Visible = false;
            colorSlider1.Visible = false;
            checkhold();

            // Turning the alarm off also closes its list, so no selection can be made for a
            // disabled threshold.
            lowAlarmPanel.Visible = false;
            lowAlarmScroll.Visible = false;

        }

        private void highalarmon_Click(object sender, System.EventArgs e)
        {
            sensorset2_Click(null, null);
            highalarmon.Image = Config.getImg("checkon");
            highalarmoff.Image = Config.getImg("checkoff");
            highalarmval.Enabled = true;
            highalarmval.Visible = true;

            highAlarmDropDown.Visible = true;
            colorSlider2.Visible = true;

            checkhold();

        }

        private void highalarmoff_Click(object sender, System.EventArgs e)
        {
            sensorset2_Click(null, null);
            highalarmoff.Image = Config.getImg("checkon");
            highalarmon.Image = Config.getImg("checkoff");
            highalarmval.Enabled = false;
            highalarmval.Visible = false;

            highAlarmDropDown.Visible = false;
            colorSlider2.Visible = false;            
            
            checkhold();

            highAlarmPanel.Visible = false;
            highAlarmScroll.Visible = false;

        }

        /// <summary>
        /// Keeps the hold option consistent with the two alarm switches. With both off, hold is
        /// cleared, drawn with the greyed images, and holddis marks it as disabled. When an alarm
        /// comes back on and holddis was set, the normal images return with "off" selected, so hold
        /// stays unchecked until it is chosen again.
        /// </summary>
        private void checkhold()
        {
            if ((!highalarmval.Enabled) && (!lowalarmval.Enabled))
            {
                holdoff.Image = Config.getImg("checkondis");
                holdon.Image = Config.getImg("checkoffdis");
                hold.Checked = false;
                label16.ForeColor = Color.Silver;
                holddis.Checked = true;
            }
            else
            {
                if (holddis.Checked)
                {
                    holdoff.Image = Config.getImg("checkon");
                    holdon.Image = Config.getImg("checkoff");
                    label16.ForeColor = Color.White;
                    holddis.Checked = false;
                }
            }

        }

        /// <summary>
        /// Clamps the text to 0..100 and moves colorSlider1 to it. Writing the clamped text
        /// re-enters this handler once; for example, "150" becomes "100" and the slider ends at
        /// 100. Text that is not a whole number in Int16 range throws inside Convert.ToInt16 and is
        /// ignored, leaving the slider where it was.
        /// </summary>
        private void lowalarmval_TextChanged(object sender, System.EventArgs e)
        {

            if (lowalarmval.Text != null && lowalarmval.Text != "")
            {
                try
                {
                    if (Convert.ToInt16(lowalarmval.Text) > 100)
                    {
                        lowalarmval.Text = "100";
                    }
                    else if (Convert.ToInt16(lowalarmval.Text) < 00)
                    {
                        lowalarmval.Text = "0";
                    }

                    colorSlider1.Value = (int)Convert.ToInt16(lowalarmval.Text);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same clamping and slider update as lowalarmval_TextChanged, applied to the high
        /// threshold and colorSlider2.
        /// </summary>
        private void highalarmval_TextChanged(object sender, System.EventArgs e)
        {

            if (highalarmval.Text != null && highalarmval.Text != "")
            {
                try
                {
                    if (Convert.ToInt16(highalarmval.Text) > 100)
                    {
                        highalarmval.Text = "100";
                    }
                    else if (Convert.ToInt16(highalarmval.Text) < 00)
                    {
                        highalarmval.Text = "0";
                    }

                    colorSlider2.Value = (int)Convert.ToInt16(highalarmval.Text);
                }
                catch
                {
                }
            }

        }

        /// <summary>
        /// Writes the slider's whole-number position into the high text box, whose TextChanged
        /// handler then clamps it and sets the slider to that value.
        /// </summary>
        private void colorSlider2_ValueChanged(object sender, EventArgs e)
        {
            if (dontupdate)
                return;

            ColorSlider slider = sender as ColorSlider;
            int value = slider.Value;
            highalarmval.Text = value.ToString();
        }

        private void colorSlider1_ValueChanged(object sender, EventArgs e)
        {
            if (dontupdate)
                return;

            ColorSlider slider = sender as ColorSlider;
            int value = slider.Value;
            lowalarmval.Text = value.ToString();
        }

        /// <summary>
        /// Filters typed characters for both threshold boxes. For sensor type EL-WiFi-TH+, digits,
        /// backspace and a single '.' are allowed, with at most one digit after the point; for any
        /// other type only digits and backspace pass. Setting Handled to true drops the key.
        /// </summary>
        private void textBox_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            string mynum = Convert.ToString(((TextBox)sender).Text);
            TextBox tmpTxt = (TextBox)sender;
            int pos = tmpTxt.SelectionStart;
            int selectlen = tmpTxt.SelectionLength;

            if (globalclass.sensortype == "EL-WiFi-TH+")
            {
                if (e.KeyChar >= '0' && e.KeyChar <= '9')
                {
                    // IndexOf(".") > 0 counts a point only when it sits at index 1 or later.
                    if (mynum.IndexOf(".") > 0)
                    {
                        string[] tmp;
                        tmp = mynum.Split('.');
                        if (selectlen > 0)
                        //if user is selection a decimal point
                        {
                            if ((pos + selectlen) >= (mynum.IndexOf((".")))) //they selected past (or on) the decimal point
                            {
                                e.Handled = false; // user can punch a number in, unless they highlighted (or are pushing the delete/backspace key)
                                // in which case, the user can't select a number (highlight and punch a number in)
                            }
                            else
                            {
                                if ((tmp[1].Length >= 1) && (pos > mynum.IndexOf(".")))
                                //if they are trying to type a second decimal number
                                {
                                    e.Handled = true;
                                }
                                else
                                //they are trying to select behind and don't have a full decimal string
                                {
                                    e.Handled = false;
                                }
                            }
                        }
                        else
                        {
                            // For example, with text "45.5" and the caret at 4 (after the last
                            // digit), tmp[1] is "5" and 4 > 2, so the digit is dropped; with the
                            // caret at 1 the digit is accepted.
                            if ((tmp[1].Length >= 1) && (pos > mynum.IndexOf(".")))
                            {
                                e.Handled = true;
                            }
                            else
                            {
                                e.Handled = false;
                            }
                        }
                    }
                    else //no existing decimal, can do anything we want.
                    {
                        e.Handled = false;
                    }
                }
                else if (e.KeyChar == '\b') // allow for delete/backspace
                {
                    e.Handled = false;
                }
                else
                {

                    if (e.KeyChar == '.')
                    {
                        if (mynum.IndexOf(".") > 0)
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
                        e.Handled = true;
                    }
                }
            }
            else
            {
                if (e.KeyChar >= '0' && e.KeyChar <= '9')
                {
                    e.Handled = false;
                }
                else if (e.KeyChar == '\b') // allow for delete/backspace
                {
                    e.Handled = false;
                }
                else {
                    e.Handled = true;               
                }
            }
        }

        /// <summary>
        /// Ignored while both alarms are off; otherwise it records the choice in hold and clears
        /// the disabled flag. holdoff_Click does the same for "off".
        /// </summary>
        private void holdon_Click(object sender, EventArgs e)
        {
            sensorset2_Click(null, null);
            if ((highalarmval.Enabled) || (lowalarmval.Enabled))
            {
                holdon.Image = Config.getImg("checkon");
                holdoff.Image = Config.getImg("checkoff");
                hold.Checked = true;
                holddis.Checked = false;
            } 
        }

        private void holdoff_Click(object sender, EventArgs e)
        {
            sensorset2_Click(null, null);
            if ((highalarmval.Enabled) || (lowalarmval.Enabled))
            {
                holdoff.Image = Config.getImg("checkon");
                holdon.Image = Config.getImg("checkoff");
                hold.Checked = false;
                holddis.Checked = false;
            } 
        }

        /// <summary>
        /// Disabling the timer on its first tick makes each start of it yield a single tick 1500 ms
        /// later.
        /// </summary>
        private void fftimer_Tick(object sender, EventArgs e)
        {
            fftimer.Enabled = false;
        }

        /// <summary>
        /// Runs once the page is displayed: it releases the freezer the parent stored, clears that
        /// reference so a later Shown does not reuse it, and restores the parent's cursor.
        /// </summary>
        private void sensorset2_Shown(object sender, EventArgs e)
        {
            if (m_parent.ff!=null)
            {
                m_parent.ff.Unfreeze(true);
                m_parent.ff = null;
            }
            m_parent.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Writes the control state back to globalclass. Both threshold texts are parsed with the
        /// invariant culture even when their alarm is off, so they must hold numbers with a dot as
        /// the decimal point. The Enabled states give the 1/0 alarm flags, and hold.Checked gives
        /// the hold flag.
        /// </summary>
        private void saveglobs()
        {
            globalclass.humidmin = Convert.ToSingle(lowalarmval.Text, CultureInfo.InvariantCulture);
            if (lowalarmval.Enabled)
            {
                globalclass.humidminalarm = 1;
            }
            else
            {
                globalclass.humidminalarm = 0;
            }

            globalclass.humidmax = Convert.ToSingle(highalarmval.Text, CultureInfo.InvariantCulture);
            if (highalarmval.Enabled)
            {
                globalclass.humidmaxalarm = 1;
            }
            else
            {
                globalclass.humidmaxalarm = 0;
            }

            if (hold.Checked)
            {
                globalclass.humidalarmhold = 1;
            }
            else
            {
                globalclass.humidalarmhold = 0;
            }

            // The delay is written only for firmware 3.0 and later; a caption that matches no case
            // leaves alarmdelay2 as it was.
            if (Convert.ToDouble(globalclass.sensorfv, CultureInfo.InvariantCulture) >= 3.0)
            {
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
        }

        /// <summary>
        /// Closes every popup list. It is wired to the form and to several labels and panels, and
        /// the button handlers call it first so no list stays open across a page change.
        /// </summary>
        private void sensorset2_Click(object sender, EventArgs e)
        {
            highAlarmPanel.Visible = false;
            highAlarmScroll.Visible = false;

            lowAlarmPanel.Visible = false;
            lowAlarmScroll.Visible = false;

            delayPanel.Visible = false;
        }

        private void lowalarmval_Leave(object sender, EventArgs e)
        {
        }

        private void highalarmval_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Toggles the delay list. BringToFront keeps it above the controls it overlaps, since it
        /// spans y 183 to 366, just above the dropdown at 367.
        /// </summary>
        private void delayDropDown_Click(object sender, EventArgs e)
        {

            if (delayPanel.Visible)
            {
                delayPanel.Visible = false;
                return;
            }
            else
            {
                delayPanel.Visible = true;
                delayPanel.BringToFront();
            }
        }

        /// <summary>
        /// Only labels are wired to this handler, so the Panel cast throws and the label branch
        /// parses the seconds from names such as "delayLbl_300". Any '.' is replaced with
        /// globalclass.checknum before Convert.ToSingle.
        /// </summary>
        private void delayItem_Click(object sender, System.EventArgs e)
        {
            float val = -20;
            try
            {
                Panel myPnl = (Panel)(sender);
                string[] strarr = myPnl.Name.Split(new Char[] { '_' });
                val = Convert.ToSingle(strarr[1].Replace(".",globalclass.checknum));
            }
            catch
            {
                try
                {
                    Label myLbl = (Label)(sender);
                    string[] strarr = myLbl.Name.Split(new Char[] { '_' });
                    val = Convert.ToSingle(strarr[1].Replace(".", globalclass.checknum));
                }
                catch
                {
                }
            }

            // The parsed value is formatted back into a name to find its label; for example, 300
            // gives "delayLbl_300" and the caption "5 Minutes". If parsing failed, the caption
            // falls back to "10 Seconds".
            if (val > -20)
            {
                delaytext.Text = delayPanel.Controls["delayLbl_"+val].Text;
            }
            else
            {
                delaytext.Text = "10 Seconds";
            }

            delayPanel.Visible = false;
        }

        /// <summary>
        /// Disposes the components container, which owns fftimer, before the base form disposes its
        /// child controls.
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
        /// Creates, places and wires every control. lowalarmval and highalarmval are ReadOnly with
        /// MaxLength 4 and start as "0" and "20"; hold and holddis are invisible, and delayPanel
        /// starts hidden. Each "off" button picture is added to Controls before its "on" twin,
        /// which puts it in front at their shared location.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(sensorset2));
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lowalarmval = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.highalarmval = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.fftimer = new System.Windows.Forms.Timer(this.components);
            this.hold = new System.Windows.Forms.CheckBox();
            this.holddis = new System.Windows.Forms.CheckBox();
            this.highAlarmPanel = new System.Windows.Forms.Panel();
            this.lowAlarmPanel = new System.Windows.Forms.Panel();
            this.lowAlarmScroll = new CustomControls.CustomScrollbarSmallThumb();
            this.highAlarmScroll = new CustomControls.CustomScrollbarSmallThumb();
            this.highAlarmDropDown = new System.Windows.Forms.PictureBox();
            this.lowAlarmDropDown = new System.Windows.Forms.PictureBox();
            this.holdoff = new System.Windows.Forms.PictureBox();
            this.holdon = new System.Windows.Forms.PictureBox();
            this.highalarmoff = new System.Windows.Forms.PictureBox();
            this.highalarmon = new System.Windows.Forms.PictureBox();
            this.lowalarmoff = new System.Windows.Forms.PictureBox();
            this.lowalarmon = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.colorSlider2 = new MB.Controls.ColorSlider();
            this.panel1 = new System.Windows.Forms.Panel();
            this.colorSlider1 = new MB.Controls.ColorSlider();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.nextoff = new System.Windows.Forms.PictureBox();
            this.backoff = new System.Windows.Forms.PictureBox();
            this.canceloff = new System.Windows.Forms.PictureBox();
            this.nexton = new System.Windows.Forms.PictureBox();
            this.backon = new System.Windows.Forms.PictureBox();
            this.cancelon = new System.Windows.Forms.PictureBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.delaytext = new System.Windows.Forms.TextBox();
            this.delayDropDown = new System.Windows.Forms.PictureBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.delayPanel = new System.Windows.Forms.Panel();
            this.delayLbl_0 = new System.Windows.Forms.Label();
            this.delayLbl_43200 = new System.Windows.Forms.Label();
            this.delayLbl_21600 = new System.Windows.Forms.Label();
            this.delayLbl_3600 = new System.Windows.Forms.Label();
            this.delayLbl_30 = new System.Windows.Forms.Label();
            this.delayLbl_1800 = new System.Windows.Forms.Label();
            this.delayLbl_300 = new System.Windows.Forms.Label();
            this.delayLbl_60 = new System.Windows.Forms.Label();
            this.delayLbl_10 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.highAlarmDropDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowAlarmDropDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.holdoff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.holdon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.highalarmoff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.highalarmon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowalarmoff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowalarmon)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextoff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backoff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.canceloff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nexton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.delayDropDown)).BeginInit();
            this.delayPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(137)))), ((int)(((byte)(17)))));
            this.label1.Location = new System.Drawing.Point(62, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(180, 24);
            this.label1.TabIndex = 33;
            this.label1.Text = "HUMIDITY ALARMS";
            this.label1.Click += new System.EventHandler(this.sensorset2_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(75, 219);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(156, 17);
            this.label5.TabIndex = 43;
            this.label5.Text = "Select high and low alarms";
            this.label5.Click += new System.EventHandler(this.sensorset2_Click);
            // 
            // lowalarmval
            // 
            this.lowalarmval.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(43)))), ((int)(((byte)(43)))));
            this.lowalarmval.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lowalarmval.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lowalarmval.ForeColor = System.Drawing.Color.White;
            this.lowalarmval.Location = new System.Drawing.Point(303, 98);
            this.lowalarmval.MaxLength = 4;
            this.lowalarmval.Name = "lowalarmval";
            this.lowalarmval.ReadOnly = true;
            this.lowalarmval.Size = new System.Drawing.Size(35, 15);
            this.lowalarmval.TabIndex = 58;
            this.lowalarmval.Text = "0";
            this.lowalarmval.TextChanged += new System.EventHandler(this.lowalarmval_TextChanged);
            this.lowalarmval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            this.lowalarmval.Leave += new System.EventHandler(this.lowalarmval_Leave);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(743, 124);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(50, 26);
            this.label8.TabIndex = 56;
            this.label8.Text = "100 %RH";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(396, 83);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 17);
            this.label2.TabIndex = 54;
            this.label2.Text = "Low alarm";
            this.label2.Click += new System.EventHandler(this.sensorset2_Click);
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(375, 124);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(37, 26);
            this.label7.TabIndex = 55;
            this.label7.Text = "0 %RH";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // highalarmval
            // 
            this.highalarmval.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(43)))), ((int)(((byte)(43)))));
            this.highalarmval.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.highalarmval.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.highalarmval.ForeColor = System.Drawing.Color.White;
            this.highalarmval.Location = new System.Drawing.Point(303, 188);
            this.highalarmval.MaxLength = 4;
            this.highalarmval.Name = "highalarmval";
            this.highalarmval.ReadOnly = true;
            this.highalarmval.Size = new System.Drawing.Size(35, 15);
            this.highalarmval.TabIndex = 58;
            this.highalarmval.Text = "20";
            this.highalarmval.TextChanged += new System.EventHandler(this.highalarmval_TextChanged);
            this.highalarmval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            this.highalarmval.Leave += new System.EventHandler(this.highalarmval_Leave);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(743, 220);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 26);
            this.label3.TabIndex = 56;
            this.label3.Text = "100 %RH";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(396, 179);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(68, 17);
            this.label4.TabIndex = 54;
            this.label4.Text = "High alarm";
            this.label4.Click += new System.EventHandler(this.sensorset2_Click);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(375, 220);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(37, 26);
            this.label6.TabIndex = 55;
            this.label6.Text = "0 %RH";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(467, 68);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(17, 12);
            this.label9.TabIndex = 61;
            this.label9.Text = "On";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label9.Click += new System.EventHandler(this.sensorset2_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(507, 68);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(18, 12);
            this.label10.TabIndex = 62;
            this.label10.Text = "Off";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label10.Click += new System.EventHandler(this.sensorset2_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(507, 163);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(18, 12);
            this.label11.TabIndex = 66;
            this.label11.Text = "Off";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label11.Click += new System.EventHandler(this.sensorset2_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Location = new System.Drawing.Point(467, 163);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(17, 12);
            this.label12.TabIndex = 65;
            this.label12.Text = "On";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label12.Click += new System.EventHandler(this.sensorset2_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(711, 302);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(18, 12);
            this.label14.TabIndex = 72;
            this.label14.Text = "Off";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label14.Click += new System.EventHandler(this.sensorset2_Click);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = System.Drawing.Color.White;
            this.label15.Location = new System.Drawing.Point(671, 302);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(17, 12);
            this.label15.TabIndex = 71;
            this.label15.Text = "On";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label15.Click += new System.EventHandler(this.sensorset2_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.Color.White;
            this.label16.Location = new System.Drawing.Point(597, 318);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(68, 17);
            this.label16.TabIndex = 68;
            this.label16.Text = "Alarm hold";
            this.label16.Click += new System.EventHandler(this.sensorset2_Click);
            // 
            // fftimer
            // 
            this.fftimer.Interval = 1500;
            this.fftimer.Tick += new System.EventHandler(this.fftimer_Tick);
            // 
            // hold
            // 
            this.hold.AutoSize = true;
            this.hold.Location = new System.Drawing.Point(509, 320);
            this.hold.Name = "hold";
            this.hold.Size = new System.Drawing.Size(15, 14);
            this.hold.TabIndex = 75;
            this.hold.UseVisualStyleBackColor = true;
            this.hold.Visible = false;
            // 
            // holddis
            // 
            this.holddis.AutoSize = true;
            this.holddis.Location = new System.Drawing.Point(542, 320);
            this.holddis.Name = "holddis";
            this.holddis.Size = new System.Drawing.Size(15, 14);
            this.holddis.TabIndex = 76;
            this.holddis.UseVisualStyleBackColor = true;
            this.holddis.Visible = false;
            // 
            // highAlarmPanel
            // 
            this.highAlarmPanel.AutoScroll = true;
            this.highAlarmPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.highAlarmPanel.Location = new System.Drawing.Point(299, 208);
            this.highAlarmPanel.Name = "highAlarmPanel";
            this.highAlarmPanel.Size = new System.Drawing.Size(65, 126);
            this.highAlarmPanel.TabIndex = 87;
            // 
            // lowAlarmPanel
            // 
            this.lowAlarmPanel.AutoScroll = true;
            this.lowAlarmPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.lowAlarmPanel.Location = new System.Drawing.Point(299, 118);
            this.lowAlarmPanel.Name = "lowAlarmPanel";
            this.lowAlarmPanel.Size = new System.Drawing.Size(65, 126);
            this.lowAlarmPanel.TabIndex = 86;
            // 
            // lowAlarmScroll
            // 
            this.lowAlarmScroll.ChannelColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(43)))), ((int)(((byte)(43)))));
            this.lowAlarmScroll.DownArrowImage = ((System.Drawing.Image)(resources.GetObject("lowAlarmScroll.DownArrowImage")));
            this.lowAlarmScroll.FineAdjust = 0;
            this.lowAlarmScroll.LargeChange = 10;
            this.lowAlarmScroll.Location = new System.Drawing.Point(346, 118);
            this.lowAlarmScroll.Maximum = 100;
            this.lowAlarmScroll.Minimum = 0;
            this.lowAlarmScroll.MinimumSize = new System.Drawing.Size(19, 66);
            this.lowAlarmScroll.Name = "lowAlarmScroll";
            this.lowAlarmScroll.Size = new System.Drawing.Size(19, 126);
            this.lowAlarmScroll.SmallChange = 1;
            this.lowAlarmScroll.TabIndex = 88;
            this.lowAlarmScroll.ThumbBottomImage = ((System.Drawing.Image)(resources.GetObject("lowAlarmScroll.ThumbBottomImage")));
            this.lowAlarmScroll.ThumbBottomSpanImage = ((System.Drawing.Image)(resources.GetObject("lowAlarmScroll.ThumbBottomSpanImage")));
            this.lowAlarmScroll.ThumbMiddleImage = ((System.Drawing.Image)(resources.GetObject("lowAlarmScroll.ThumbMiddleImage")));
            this.lowAlarmScroll.ThumbTopImage = ((System.Drawing.Image)(resources.GetObject("lowAlarmScroll.ThumbTopImage")));
            this.lowAlarmScroll.ThumbTopSpanImage = ((System.Drawing.Image)(resources.GetObject("lowAlarmScroll.ThumbTopSpanImage")));
            this.lowAlarmScroll.UpArrowImage = ((System.Drawing.Image)(resources.GetObject("lowAlarmScroll.UpArrowImage")));
            this.lowAlarmScroll.Value = 0;
            this.lowAlarmScroll.Scroll += new System.EventHandler(this.lowAlarm_Scroll);
            // 
            // highAlarmScroll
            // 
            this.highAlarmScroll.ChannelColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(43)))), ((int)(((byte)(43)))));
            this.highAlarmScroll.DownArrowImage = ((System.Drawing.Image)(resources.GetObject("highAlarmScroll.DownArrowImage")));
            this.highAlarmScroll.FineAdjust = 0;
            this.highAlarmScroll.LargeChange = 10;
            this.highAlarmScroll.Location = new System.Drawing.Point(346, 208);
            this.highAlarmScroll.Maximum = 100;
            this.highAlarmScroll.Minimum = 0;
            this.highAlarmScroll.MinimumSize = new System.Drawing.Size(19, 66);
            this.highAlarmScroll.Name = "highAlarmScroll";
            this.highAlarmScroll.Size = new System.Drawing.Size(19, 126);
            this.highAlarmScroll.SmallChange = 1;
            this.highAlarmScroll.TabIndex = 89;
            this.highAlarmScroll.ThumbBottomImage = ((System.Drawing.Image)(resources.GetObject("highAlarmScroll.ThumbBottomImage")));
            this.highAlarmScroll.ThumbBottomSpanImage = ((System.Drawing.Image)(resources.GetObject("highAlarmScroll.ThumbBottomSpanImage")));
            this.highAlarmScroll.ThumbMiddleImage = ((System.Drawing.Image)(resources.GetObject("highAlarmScroll.ThumbMiddleImage")));
            this.highAlarmScroll.ThumbTopImage = ((System.Drawing.Image)(resources.GetObject("highAlarmScroll.ThumbTopImage")));
            this.highAlarmScroll.ThumbTopSpanImage = ((System.Drawing.Image)(resources.GetObject("highAlarmScroll.ThumbTopSpanImage")));
            this.highAlarmScroll.UpArrowImage = ((System.Drawing.Image)(resources.GetObject("highAlarmScroll.UpArrowImage")));
            this.highAlarmScroll.Value = 0;
            this.highAlarmScroll.Scroll += new System.EventHandler(this.highAlarm_Scroll);
            // 
            // highAlarmDropDown
            // 
            this.highAlarmDropDown.BackColor = System.Drawing.Color.Transparent;
            this.highAlarmDropDown.Image = ((System.Drawing.Image)(resources.GetObject("highAlarmDropDown.Image")));
            this.highAlarmDropDown.Location = new System.Drawing.Point(299, 187);
            this.highAlarmDropDown.Name = "highAlarmDropDown";
            this.highAlarmDropDown.Size = new System.Drawing.Size(65, 19);
            this.highAlarmDropDown.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.highAlarmDropDown.TabIndex = 85;
            this.highAlarmDropDown.TabStop = false;
            this.highAlarmDropDown.Click += new System.EventHandler(this.highAlarmDropDown_Click);
            // 
            // lowAlarmDropDown
            // 
            this.lowAlarmDropDown.BackColor = System.Drawing.Color.Transparent;
            this.lowAlarmDropDown.Image = ((System.Drawing.Image)(resources.GetObject("lowAlarmDropDown.Image")));
            this.lowAlarmDropDown.Location = new System.Drawing.Point(299, 97);
            this.lowAlarmDropDown.Name = "lowAlarmDropDown";
            this.lowAlarmDropDown.Size = new System.Drawing.Size(65, 19);
            this.lowAlarmDropDown.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.lowAlarmDropDown.TabIndex = 84;
            this.lowAlarmDropDown.TabStop = false;
            this.lowAlarmDropDown.Click += new System.EventHandler(this.lowAlarmDropDown_Click);
            // 
            // holdoff
            // 
            this.holdoff.BackColor = System.Drawing.Color.Transparent;
            this.holdoff.Cursor = System.Windows.Forms.Cursors.Hand;
            this.holdoff.Image = global::WiFi_TH.Properties.Resources.checkoff;
            this.holdoff.Location = new System.Drawing.Point(710, 317);
            this.holdoff.Name = "holdoff";
            this.holdoff.Size = new System.Drawing.Size(18, 18);
            this.holdoff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.holdoff.TabIndex = 70;
            this.holdoff.TabStop = false;
            this.holdoff.Click += new System.EventHandler(this.holdoff_Click);
            // 
            // holdon
            // 
            this.holdon.BackColor = System.Drawing.Color.Transparent;
            this.holdon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.holdon.Image = global::WiFi_TH.Properties.Resources.checkon;
            this.holdon.Location = new System.Drawing.Point(671, 317);
            this.holdon.Name = "holdon";
            this.holdon.Size = new System.Drawing.Size(18, 18);
            this.holdon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.holdon.TabIndex = 69;
            this.holdon.TabStop = false;
            this.holdon.Click += new System.EventHandler(this.holdon_Click);
            // 
            // highalarmoff
            // 
            this.highalarmoff.BackColor = System.Drawing.Color.Transparent;
            this.highalarmoff.Cursor = System.Windows.Forms.Cursors.Hand;
            this.highalarmoff.Image = global::WiFi_TH.Properties.Resources.checkoff;
            this.highalarmoff.Location = new System.Drawing.Point(506, 178);
            this.highalarmoff.Name = "highalarmoff";
            this.highalarmoff.Size = new System.Drawing.Size(18, 18);
            this.highalarmoff.TabIndex = 64;
            this.highalarmoff.TabStop = false;
            this.highalarmoff.Click += new System.EventHandler(this.highalarmoff_Click);
            // 
            // highalarmon
            // 
            this.highalarmon.BackColor = System.Drawing.Color.Transparent;
            this.highalarmon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.highalarmon.Image = global::WiFi_TH.Properties.Resources.checkon;
            this.highalarmon.Location = new System.Drawing.Point(467, 178);
            this.highalarmon.Name = "highalarmon";
            this.highalarmon.Size = new System.Drawing.Size(18, 18);
            this.highalarmon.TabIndex = 63;
            this.highalarmon.TabStop = false;
            this.highalarmon.Click += new System.EventHandler(this.highalarmon_Click);
            // 
            // lowalarmoff
            // 
            this.lowalarmoff.BackColor = System.Drawing.Color.Transparent;
            this.lowalarmoff.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lowalarmoff.Image = global::WiFi_TH.Properties.Resources.checkoff;
            this.lowalarmoff.Location = new System.Drawing.Point(506, 83);
            this.lowalarmoff.Name = "lowalarmoff";
            this.lowalarmoff.Size = new System.Drawing.Size(18, 18);
            this.lowalarmoff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.lowalarmoff.TabIndex = 60;
            this.lowalarmoff.TabStop = false;
            this.lowalarmoff.Click += new System.EventHandler(this.lowalarmoff_Click);
            // 
            // lowalarmon
            // 
            this.lowalarmon.BackColor = System.Drawing.Color.Transparent;
            this.lowalarmon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lowalarmon.Image = global::WiFi_TH.Properties.Resources.checkon;
            this.lowalarmon.Location = new System.Drawing.Point(467, 83);
            this.lowalarmon.Name = "lowalarmon";
            this.lowalarmon.Size = new System.Drawing.Size(18, 18);
            this.lowalarmon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.lowalarmon.TabIndex = 59;
            this.lowalarmon.TabStop = false;
            this.lowalarmon.Click += new System.EventHandler(this.lowalarmon_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel2.Controls.Add(this.colorSlider2);
            this.panel2.Location = new System.Drawing.Point(407, 194);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(340, 55);
            this.panel2.TabIndex = 53;
            this.panel2.Click += new System.EventHandler(this.sensorset2_Click);
            // 
            // colorSlider2
            // 
            this.colorSlider2.BackColor = System.Drawing.Color.Transparent;
            this.colorSlider2.BarInnerColor = System.Drawing.Color.Transparent;
            this.colorSlider2.BarOuterColor = System.Drawing.Color.Transparent;
            this.colorSlider2.BarPenColor = System.Drawing.Color.Transparent;
            this.colorSlider2.BorderRoundRectSize = new System.Drawing.Size(8, 8);
            this.colorSlider2.DrawFocusRectangle = false;
            this.colorSlider2.ElapsedInnerColor = System.Drawing.Color.Transparent;
            this.colorSlider2.ElapsedOuterColor = System.Drawing.Color.Transparent;
            this.colorSlider2.LargeChange = ((uint)(5u));
            this.colorSlider2.Location = new System.Drawing.Point(7, 34);
            this.colorSlider2.MouseEffects = false;
            this.colorSlider2.Name = "colorSlider2";
            this.colorSlider2.Size = new System.Drawing.Size(327, 17);
            this.colorSlider2.SmallChange = ((uint)(1u));
            this.colorSlider2.TabIndex = 39;
            this.colorSlider2.Text = "colorSlider2";
            this.colorSlider2.ThumbInnerColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(145)))), ((int)(((byte)(0)))));
            this.colorSlider2.ThumbOuterColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(145)))), ((int)(((byte)(0)))));
            this.colorSlider2.ThumbPenColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(145)))), ((int)(((byte)(0)))));
            this.colorSlider2.ThumbRoundRectSize = new System.Drawing.Size(1, 1);
            this.colorSlider2.ThumbSize = 2;
            this.colorSlider2.Value = 60;
            this.colorSlider2.ValueChanged += new System.EventHandler(this.colorSlider2_ValueChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.colorSlider1);
            this.panel1.Location = new System.Drawing.Point(407, 98);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(340, 55);
            this.panel1.TabIndex = 53;
            this.panel1.Click += new System.EventHandler(this.sensorset2_Click);
            // 
            // colorSlider1
            // 
            this.colorSlider1.BackColor = System.Drawing.Color.Transparent;
            this.colorSlider1.BarInnerColor = System.Drawing.Color.Transparent;
            this.colorSlider1.BarOuterColor = System.Drawing.Color.Transparent;
            this.colorSlider1.BarPenColor = System.Drawing.Color.Transparent;
            this.colorSlider1.BorderRoundRectSize = new System.Drawing.Size(8, 8);
            this.colorSlider1.DrawFocusRectangle = false;
            this.colorSlider1.ElapsedInnerColor = System.Drawing.Color.Transparent;
            this.colorSlider1.ElapsedOuterColor = System.Drawing.Color.Transparent;
            this.colorSlider1.LargeChange = ((uint)(5u));
            this.colorSlider1.Location = new System.Drawing.Point(7, 34);
            this.colorSlider1.MouseEffects = false;
            this.colorSlider1.Name = "colorSlider1";
            this.colorSlider1.Size = new System.Drawing.Size(327, 17);
            this.colorSlider1.SmallChange = ((uint)(1u));
            this.colorSlider1.TabIndex = 39;
            this.colorSlider1.Text = "colorSlider1";
            this.colorSlider1.ThumbInnerColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(107)))), ((int)(((byte)(147)))));
            this.colorSlider1.ThumbOuterColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(107)))), ((int)(((byte)(147)))));
            this.colorSlider1.ThumbPenColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(107)))), ((int)(((byte)(147)))));
            this.colorSlider1.ThumbRoundRectSize = new System.Drawing.Size(1, 1);
            this.colorSlider1.ThumbSize = 2;
            this.colorSlider1.Value = 0;
            this.colorSlider1.ValueChanged += new System.EventHandler(this.colorSlider1_ValueChanged);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(66, 84);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(177, 130);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 35;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.sensorset2_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(61, 253);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(678, 2);
            this.pictureBox1.TabIndex = 34;
            this.pictureBox1.TabStop = false;
            // 
            // nextoff
            // 
            this.nextoff.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nextoff.BackColor = System.Drawing.Color.Transparent;
            this.nextoff.Cursor = System.Windows.Forms.Cursors.Hand;
            this.nextoff.Image = ((System.Drawing.Image)(resources.GetObject("nextoff.Image")));
            this.nextoff.Location = new System.Drawing.Point(692, 442);
            this.nextoff.Name = "nextoff";
            this.nextoff.Size = new System.Drawing.Size(91, 30);
            this.nextoff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.nextoff.TabIndex = 32;
            this.nextoff.TabStop = false;
            this.nextoff.Click += new System.EventHandler(this.nextoff_Click);
            // 
            // backoff
            // 
            this.backoff.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.backoff.BackColor = System.Drawing.Color.Transparent;
            this.backoff.Cursor = System.Windows.Forms.Cursors.Hand;
            this.backoff.Image = ((System.Drawing.Image)(resources.GetObject("backoff.Image")));
            this.backoff.Location = new System.Drawing.Point(601, 442);
            this.backoff.Name = "backoff";
            this.backoff.Size = new System.Drawing.Size(90, 30);
            this.backoff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.backoff.TabIndex = 31;
            this.backoff.TabStop = false;
            this.backoff.Click += new System.EventHandler(this.backoff_Click);
            // 
            // canceloff
            // 
            this.canceloff.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.canceloff.BackColor = System.Drawing.Color.Transparent;
            this.canceloff.Cursor = System.Windows.Forms.Cursors.Hand;
            this.canceloff.Image = ((System.Drawing.Image)(resources.GetObject("canceloff.Image")));
            this.canceloff.Location = new System.Drawing.Point(509, 442);
            this.canceloff.Name = "canceloff";
            this.canceloff.Size = new System.Drawing.Size(91, 30);
            this.canceloff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.canceloff.TabIndex = 30;
            this.canceloff.TabStop = false;
            this.canceloff.Click += new System.EventHandler(this.canceloff_Click);
            // 
            // nexton
            // 
            this.nexton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nexton.BackColor = System.Drawing.Color.Transparent;
            this.nexton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.nexton.Image = ((System.Drawing.Image)(resources.GetObject("nexton.Image")));
            this.nexton.Location = new System.Drawing.Point(692, 442);
            this.nexton.Name = "nexton";
            this.nexton.Size = new System.Drawing.Size(91, 30);
            this.nexton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.nexton.TabIndex = 29;
            this.nexton.TabStop = false;
            // 
            // backon
            // 
            this.backon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.backon.BackColor = System.Drawing.Color.Transparent;
            this.backon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.backon.Image = ((System.Drawing.Image)(resources.GetObject("backon.Image")));
            this.backon.Location = new System.Drawing.Point(601, 442);
            this.backon.Name = "backon";
            this.backon.Size = new System.Drawing.Size(90, 30);
            this.backon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.backon.TabIndex = 28;
            this.backon.TabStop = false;
            // 
            // cancelon
            // 
            this.cancelon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelon.BackColor = System.Drawing.Color.Transparent;
            this.cancelon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cancelon.Image = ((System.Drawing.Image)(resources.GetObject("cancelon.Image")));
            this.cancelon.Location = new System.Drawing.Point(509, 442);
            this.cancelon.Name = "cancelon";
            this.cancelon.Size = new System.Drawing.Size(91, 30);
            this.cancelon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.cancelon.TabIndex = 27;
            this.cancelon.TabStop = false;
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.Font = new System.Drawing.Font("Franklin Gothic Medium", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.White;
            this.label17.Location = new System.Drawing.Point(54, 297);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(395, 42);
            this.label17.TabIndex = 91;
            this.label17.Text = "NOTE: If the hold option is selected the alarm icon will remain on the sensor screen until alarm history is cleared manually or via software";
            this.label17.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(62, 275);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(384, 17);
            this.label13.TabIndex = 90;
            this.label13.Text = "The alarm icon will appear on the sensor when the alarm is triggered";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.ForeColor = System.Drawing.Color.White;
            this.label21.Location = new System.Drawing.Point(492, 368);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(128, 17);
            this.label21.TabIndex = 135;
            this.label21.Text = "Delay alarm trigger by";
            // 
            // delaytext
            // 
            this.delaytext.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(43)))), ((int)(((byte)(43)))));
            this.delaytext.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.delaytext.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.delaytext.ForeColor = System.Drawing.Color.White;
            this.delaytext.Location = new System.Drawing.Point(629, 368);
            this.delaytext.MaxLength = 2;
            this.delaytext.Name = "delaytext";
            this.delaytext.ReadOnly = true;
            this.delaytext.Size = new System.Drawing.Size(77, 15);
            this.delaytext.TabIndex = 133;
            this.delaytext.Text = "No Delay";
            // 
            // delayDropDown
            // 
            this.delayDropDown.BackColor = System.Drawing.Color.Transparent;
            this.delayDropDown.Image = global::WiFi_TH.Properties.Resources.dropDownShort1;
            this.delayDropDown.Location = new System.Drawing.Point(626, 367);
            this.delayDropDown.Name = "delayDropDown";
            this.delayDropDown.Size = new System.Drawing.Size(109, 19);
            this.delayDropDown.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.delayDropDown.TabIndex = 132;
            this.delayDropDown.TabStop = false;
            this.delayDropDown.Click += new System.EventHandler(this.delayDropDown_Click);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.ForeColor = System.Drawing.Color.White;
            this.label20.Location = new System.Drawing.Point(63, 365);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(159, 17);
            this.label20.TabIndex = 130;
            this.label20.Text = "Filter Out Unwanted Alarms";
            // 
            // label22
            // 
            this.label22.BackColor = System.Drawing.Color.Transparent;
            this.label22.Font = new System.Drawing.Font("Franklin Gothic Medium", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.ForeColor = System.Drawing.Color.White;
            this.label22.Location = new System.Drawing.Point(63, 382);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(312, 42);
            this.label22.TabIndex = 131;
            this.label22.Text = "For example, briefly opening the door of a chiller should not cause an alarm, but leaving the door open will!";
            // 
            // delayPanel
            // 
            this.delayPanel.AutoScroll = true;
            this.delayPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.delayPanel.Controls.Add(this.delayLbl_0);
            this.delayPanel.Controls.Add(this.delayLbl_43200);
            this.delayPanel.Controls.Add(this.delayLbl_21600);
            this.delayPanel.Controls.Add(this.delayLbl_3600);
            this.delayPanel.Controls.Add(this.delayLbl_30);
            this.delayPanel.Controls.Add(this.delayLbl_1800);
            this.delayPanel.Controls.Add(this.delayLbl_300);
            this.delayPanel.Controls.Add(this.delayLbl_60);
            this.delayPanel.Controls.Add(this.delayLbl_10);
            this.delayPanel.Location = new System.Drawing.Point(626, 183);
            this.delayPanel.Name = "delayPanel";
            this.delayPanel.Size = new System.Drawing.Size(107, 183);
            this.delayPanel.TabIndex = 134;
            this.delayPanel.Visible = false;
            // 
            // delayLbl_0
            // 
            this.delayLbl_0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.delayLbl_0.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F);
            this.delayLbl_0.ForeColor = System.Drawing.Color.White;
            this.delayLbl_0.Location = new System.Drawing.Point(3, 3);
            this.delayLbl_0.Name = "delayLbl_0";
            this.delayLbl_0.Size = new System.Drawing.Size(98, 17);
            this.delayLbl_0.TabIndex = 13;
            this.delayLbl_0.Text = "No Delay";
            this.delayLbl_0.Click += new System.EventHandler(this.delayItem_Click);
            // 
            // delayLbl_43200
            // 
            this.delayLbl_43200.Cursor = System.Windows.Forms.Cursors.Hand;
            this.delayLbl_43200.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F);
            this.delayLbl_43200.ForeColor = System.Drawing.Color.White;
            this.delayLbl_43200.Location = new System.Drawing.Point(2, 162);
            this.delayLbl_43200.Name = "delayLbl_43200";
            this.delayLbl_43200.Size = new System.Drawing.Size(100, 17);
            this.delayLbl_43200.TabIndex = 12;
            this.delayLbl_43200.Text = "12 Hours";
            this.delayLbl_43200.Click += new System.EventHandler(this.delayItem_Click);
            // 
            // delayLbl_21600
            // 
            this.delayLbl_21600.Cursor = System.Windows.Forms.Cursors.Hand;
            this.delayLbl_21600.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F);
            this.delayLbl_21600.ForeColor = System.Drawing.Color.White;
            this.delayLbl_21600.Location = new System.Drawing.Point(3, 142);
            this.delayLbl_21600.Name = "delayLbl_21600";
            this.delayLbl_21600.Size = new System.Drawing.Size(98, 17);
            this.delayLbl_21600.TabIndex = 11;
            this.delayLbl_21600.Text = "6 Hours";
            this.delayLbl_21600.Click += new System.EventHandler(this.delayItem_Click);
            // 
            // delayLbl_3600
            // 
            this.delayLbl_3600.Cursor = System.Windows.Forms.Cursors.Hand;
            this.delayLbl_3600.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F);
            this.delayLbl_3600.ForeColor = System.Drawing.Color.White;
            this.delayLbl_3600.Location = new System.Drawing.Point(3, 122);
            this.delayLbl_3600.Name = "delayLbl_3600";
            this.delayLbl_3600.Size = new System.Drawing.Size(98, 17);
            this.delayLbl_3600.TabIndex = 10;
            this.delayLbl_3600.Text = "1 Hour";
            this.delayLbl_3600.Click += new System.EventHandler(this.delayItem_Click);
            // 
            // delayLbl_30
            // 
            this.delayLbl_30.Cursor = System.Windows.Forms.Cursors.Hand;
            this.delayLbl_30.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F);
            this.delayLbl_30.ForeColor = System.Drawing.Color.White;
            this.delayLbl_30.Location = new System.Drawing.Point(3, 42);
            this.delayLbl_30.Name = "delayLbl_30";
            this.delayLbl_30.Size = new System.Drawing.Size(98, 17);
            this.delayLbl_30.TabIndex = 9;
            this.delayLbl_30.Text = "30 Seconds";
            this.delayLbl_30.Click += new System.EventHandler(this.delayItem_Click);
            // 
            // delayLbl_1800
            // 
            this.delayLbl_1800.Cursor = System.Windows.Forms.Cursors.Hand;
            this.delayLbl_1800.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F);
            this.delayLbl_1800.ForeColor = System.Drawing.Color.White;
            this.delayLbl_1800.Location = new System.Drawing.Point(2, 102);
            this.delayLbl_1800.Name = "delayLbl_1800";
            this.delayLbl_1800.Size = new System.Drawing.Size(100, 17);
            this.delayLbl_1800.TabIndex = 8;
            this.delayLbl_1800.Text = "30 Minutes";
            this.delayLbl_1800.Click += new System.EventHandler(this.delayItem_Click);
            // 
            // delayLbl_300
            // 
            this.delayLbl_300.Cursor = System.Windows.Forms.Cursors.Hand;
            this.delayLbl_300.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F);
            this.delayLbl_300.ForeColor = System.Drawing.Color.White;
            this.delayLbl_300.Location = new System.Drawing.Point(3, 82);
            this.delayLbl_300.Name = "delayLbl_300";
            this.delayLbl_300.Size = new System.Drawing.Size(98, 17);
            this.delayLbl_300.TabIndex = 7;
            this.delayLbl_300.Text = "5 Minutes";
            this.delayLbl_300.Click += new System.EventHandler(this.delayItem_Click);
            // 
            // delayLbl_60
            // 
            this.delayLbl_60.Cursor = System.Windows.Forms.Cursors.Hand;
            this.delayLbl_60.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F);
            this.delayLbl_60.ForeColor = System.Drawing.Color.White;
            this.delayLbl_60.Location = new System.Drawing.Point(3, 62);
            this.delayLbl_60.Name = "delayLbl_60";
            this.delayLbl_60.Size = new System.Drawing.Size(98, 17);
            this.delayLbl_60.TabIndex = 6;
            this.delayLbl_60.Text = "1 Minute";
            this.delayLbl_60.Click += new System.EventHandler(this.delayItem_Click);
            // 
            // delayLbl_10
            // 
            this.delayLbl_10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.delayLbl_10.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F);
            this.delayLbl_10.ForeColor = System.Drawing.Color.White;
            this.delayLbl_10.Location = new System.Drawing.Point(3, 22);
            this.delayLbl_10.Name = "delayLbl_10";
            this.delayLbl_10.Size = new System.Drawing.Size(98, 17);
            this.delayLbl_10.TabIndex = 5;
            this.delayLbl_10.Text = "10 Seconds";
            this.delayLbl_10.Click += new System.EventHandler(this.delayItem_Click);
            // 
            // sensorset2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(800, 489);
            this.ControlBox = false;
            this.Controls.Add(this.label21);
            this.Controls.Add(this.delaytext);
            this.Controls.Add(this.delayDropDown);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.delayPanel);
            this.Controls.Add(this.lowAlarmScroll);
            this.Controls.Add(this.lowAlarmPanel);
            this.Controls.Add(this.highalarmval);
            this.Controls.Add(this.lowalarmval);
            this.Controls.Add(this.highAlarmScroll);
            this.Controls.Add(this.highAlarmPanel);
            this.Controls.Add(this.highAlarmDropDown);
            this.Controls.Add(this.lowAlarmDropDown);
            this.Controls.Add(this.holddis);
            this.Controls.Add(this.hold);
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
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label7);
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
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label13);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "sensorset2";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "sensorset2";
            this.Load += new System.EventHandler(this.startpage_Load);
            this.Shown += new System.EventHandler(this.sensorset2_Shown);
            this.Click += new System.EventHandler(this.sensorset2_Click);
            ((System.ComponentModel.ISupportInitialize)(this.highAlarmDropDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowAlarmDropDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.holdoff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.holdon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.highalarmoff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.highalarmon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowalarmoff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowalarmon)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextoff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backoff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.canceloff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nexton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.delayDropDown)).EndInit();
            this.delayPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
