/*
 * Tracks which sensor rows are selected and acts on that selection: it opens a sensor's detail
 * form, draws a graph for one sensor, configures several sensors, and deletes sensors. The shared
 * selectsensor array holds sensor numbers, with 0 marking an empty slot. The press, click, graph,
 * configure and delete handlers all read or rewrite that array. Each row is a panel named
 * "sensor_N" inside innerPanel, and its child controls carry the same "_N" suffix, so the handlers
 * parse N from the sender's name and build control keys from it. Opening a sensor hides the
 * readout labels, captures the list to a bitmap and uses that image as the new form's background.
 */
namespace WiFi_TH
{
    using CustomControls;
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows.Forms;

    partial class sensorlist
    {
        /// <summary>
        /// Handles a right-button press on a row or on one of its labels or pictures. With ctrldown
        /// set, the press adds the row to the current selection. Otherwise the press makes the row
        /// the only selection. Either way ctrldown is cleared at the end.
        /// </summary>
        private void sensorrow_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // When select-all is checked, this press adds to the selection instead of
                // replacing it. The flag is cleared at the end of the handler, so the effect lasts
                // for this one press only.
                if (this.all.Checked)
                {
                    this.ctrldown = true;
                }
                int num = 0;
                // The sender is tried as a Panel, then a Label, then a PictureBox. For each, the
                // number is the part after the first underscore, so "selected_7" gives 7. If no
                // cast or parse succeeds, the handler returns without touching the selection.
                try
                {
                    Panel panel = (Panel) sender;
                    string[] strArray = panel.Name.Split(new char[] { '_' });
                    num = Convert.ToInt32(strArray[1]);
                }
                catch
                {
                    try
                    {
                        Label label = (Label) sender;
                        string[] strArray2 = label.Name.Split(new char[] { '_' });
                        num = Convert.ToInt32(strArray2[1]);
                    }
                    catch
                    {
                        try
                        {
                            PictureBox box = (PictureBox) sender;
                            string[] strArray3 = box.Name.Split(new char[] { '_' });
                            num = Convert.ToInt32(strArray3[1]);
                        }
                        catch
                        {
                            return;
                        }
                    }
                }
                if (this.ctrldown)
                {
                    // Zero marks a free slot, so the number goes into the first zero entry and the
                    // loop stops after that one write.
                    for (int i = 0; i < selectsensor.Length; i++)
                    {
                        if (selectsensor[i] == 0)
                        {
                            selectsensor[i] = num;
                            break;
                        }
                    }
                    // A selected row shows the radio_on image in its "selected_N" child and takes
                    // the darker back colour. The unselected look, used elsewhere in this file, is
                    // radio_off with the other colour.
                    PictureBox box2 = (PictureBox) this.innerPanel.Controls["sensor_" + num.ToString()].Controls["selected_" + num.ToString()];
                    Panel panel2 = (Panel) this.innerPanel.Controls["sensor_" + num.ToString()];
                    box2.Image = (Image) Config.getImg("radio_on");
                    panel2.BackColor = Color.FromArgb(0x2d, 0x2d, 0x2d);
                }
                else
                {
                    // A plain press clears select-all and its indicator. Every held number is then
                    // redrawn as unselected and its slot set to zero before the pressed row is
                    // selected.
                    this.all.Checked = false;
                    this.selall.Image = (Image) Config.getImg("radio_off");
                    bool flag = false;
                    for (int j = 0; j < selectsensor.Length; j++)
                    {
                        if (selectsensor[j] != 0)
                        {
                            PictureBox box3 = (PictureBox) this.innerPanel.Controls["sensor_" + selectsensor[j].ToString()].Controls["selected_" + selectsensor[j].ToString()];
                            Panel panel3 = (Panel) this.innerPanel.Controls["sensor_" + selectsensor[j].ToString()];
                            box3.Image = (Image) Config.getImg("radio_off");
                            panel3.BackColor = Color.FromArgb(0x3d, 0x3b, 0x3c);
                            selectsensor[j] = 0;
                        }
                    }
                    if (!flag)
                    {
                        // Every slot is zero after the loop, so slot 0 holds the pressed row as
                        // the sole selection.
                        selectsensor[0] = num;
                        PictureBox box4 = (PictureBox) this.innerPanel.Controls["sensor_" + num.ToString()].Controls["selected_" + num.ToString()];
                        Panel panel4 = (Panel) this.innerPanel.Controls["sensor_" + num.ToString()];
                        box4.Image = (Image) Config.getImg("radio_on");
                        panel4.BackColor = Color.FromArgb(0x2d, 0x2d, 0x2d);
                    }
                }
                // Reset here so a later press or click starts in replace mode unless ctrldown is
                // set again.
                this.ctrldown = false;
            }
        }

        /// <summary>
        /// Handles a non-right click on a row. With ctrldown set, the click toggles only the
        /// clicked row. Without it, the click clears everything and selects the clicked row, unless
        /// that row was already selected. For example, with {3} selected, clicking 5 leaves {5};
        /// with {3,5} selected, clicking 5 leaves nothing selected.
        /// </summary>
        private void sensorrow_click(object sender, EventArgs e)
        {
            // On Windows a right button's click does not reach the row, whose menu has opened over
            // it; Mono raises it, so it is passed over here and the row stays as the press left it.
            if (e is MouseEventArgs && ((MouseEventArgs)e).Button == MouseButtons.Right)
            {
                return;
            }
            // Uses the same name parsing as the press handler, trying Panel, Label, then
            // PictureBox. If the name does not parse, the selection stays unchanged.
            int num = 0;
            try
            {
                Panel panel = (Panel) sender;
                string[] strArray = panel.Name.Split(new char[] { '_' });
                num = Convert.ToInt32(strArray[1]);
            }
            catch
            {
                try
                {
                    Label label = (Label) sender;
                    string[] strArray2 = label.Name.Split(new char[] { '_' });
                    num = Convert.ToInt32(strArray2[1]);
                }
                catch
                {
                    try
                    {
                        PictureBox box = (PictureBox) sender;
                        string[] strArray3 = box.Name.Split(new char[] { '_' });
                        num = Convert.ToInt32(strArray3[1]);
                    }
                    catch
                    {
                        return;
                    }
                }
            }
            // Toggle mode: a number already held is removed from its slot, and a number not held
            // goes into the first free slot.
            if (this.ctrldown)
            {
                bool flag = false;
                int index = 0;
                while (index < selectsensor.Length)
                {
                    if (selectsensor[index] == Convert.ToInt32(num))
                    {
                        flag = true;
                        selectsensor[index] = 0;
                        break;
                    }
                    index++;
                }
                // Removing a row means the selection can no longer be "all", so the select-all box
                // and its image are reset as well.
                if (flag)
                {
                    PictureBox box2 = (PictureBox) this.innerPanel.Controls["sensor_" + num.ToString()].Controls["selected_" + num.ToString()];
                    Panel panel2 = (Panel) this.innerPanel.Controls["sensor_" + num.ToString()];
                    box2.Image = (Image) Config.getImg("radio_off");
                    panel2.BackColor = Color.FromArgb(0x3d, 0x3b, 0x3c);
                    this.all.Checked = false;
                    this.selall.Image = (Image) Config.getImg("radio_off");
                }
                else
                {
                    for (int i = 0; i < selectsensor.Length; i++)
                    {
                        if (selectsensor[i] == 0)
                        {
                            selectsensor[i] = num;
                            break;
                        }
                    }
                    PictureBox box3 = (PictureBox) this.innerPanel.Controls["sensor_" + num.ToString()].Controls["selected_" + num.ToString()];
                    Panel panel3 = (Panel) this.innerPanel.Controls["sensor_" + num.ToString()];
                    box3.Image = (Image) Config.getImg("radio_on");
                    panel3.BackColor = Color.FromArgb(0x2d, 0x2d, 0x2d);
                }
            }
            else
            {
                // Replace mode: select-all is cleared, and the loop redraws and zeroes every held
                // slot, including the clicked row if it was held.
                this.all.Checked = false;
                this.selall.Image = (Image) Config.getImg("radio_off");
                bool flag2 = false;
                for (int j = 0; j < selectsensor.Length; j++)
                {
                    if (selectsensor[j] != 0)
                    {
                        // flag2 records whether the clicked row was part of the old selection. If
                        // it was, the clicked row is not re-added below.
                        if (selectsensor[j] == num)
                        {
                            flag2 = true;
                        }
                        PictureBox box4 = (PictureBox) this.innerPanel.Controls["sensor_" + selectsensor[j].ToString()].Controls["selected_" + selectsensor[j].ToString()];
                        Panel panel4 = (Panel) this.innerPanel.Controls["sensor_" + selectsensor[j].ToString()];
                        box4.Image = (Image) Config.getImg("radio_off");
                        panel4.BackColor = Color.FromArgb(0x3d, 0x3b, 0x3c);
                        selectsensor[j] = 0;
                    }
                }
                if (!flag2)
                {
                    // After the loop every slot is zero, so slot 0 holds the newly clicked row as
                    // the only selection.
                    selectsensor[0] = num;
                    PictureBox box5 = (PictureBox) this.innerPanel.Controls["sensor_" + num.ToString()].Controls["selected_" + num.ToString()];
                    Panel panel5 = (Panel) this.innerPanel.Controls["sensor_" + num.ToString()];
                    box5.Image = (Image) Config.getImg("radio_on");
                    panel5.BackColor = Color.FromArgb(0x2d, 0x2d, 0x2d);
                }
            }
        }

        /// <summary>
        /// Opens the detail form for the clicked sensor. In grid view the click first passes
        /// through sensorrow_click so the selection is updated too. Parsing here tries Panel, then
        /// PictureBox, then Label. The form opens only when the row's "insync_N" box is unchecked.
        /// </summary>
        private void sensor_Click(object sender, EventArgs e)
        {
            if (globalclass.sensorview == "grid")
            {
                this.sensorrow_click(sender, e);
            }
            // -1 stands for "no number parsed". It is the value the num > -1 test below looks for.
            int num = -1;
            try
            {
                Panel panel = (Panel) sender;
                string[] strArray = panel.Name.Split(new char[] { '_' });
                num = Convert.ToInt32(strArray[1]);
            }
            catch
            {
                try
                {
                    PictureBox box = (PictureBox) sender;
                    string[] strArray2 = box.Name.Split(new char[] { '_' });
                    num = Convert.ToInt32(strArray2[1]);
                }
                catch
                {
                    try
                    {
                        Label label = (Label) sender;
                        string[] strArray3 = label.Name.Split(new char[] { '_' });
                        num = Convert.ToInt32(strArray3[1]);
                    }
                    catch
                    {
                    }
                }
            }
            // A checked "insync_N" box on the clicked row makes the click do nothing further.
            if (!((CheckBox) this.innerPanel.Controls["sensor_" + num].Controls["insync_" + num]).Checked)
            {
                if (num > -1)
                {
                    // Column 4 of each dataset row holds the sensor number used in control names.
                    // The temperature, remaining and humidity labels are hidden on every row
                    // before the screen capture below.
                    foreach (DataRow row in this.ds.Tables[0].Rows)
                    {
                        this.innerPanel.Controls["sensor_" + row[4].ToString()].Controls["sensorprev_" + row[4].ToString()].Controls["sensortemp_" + row[4].ToString()].Visible = false;
                        this.innerPanel.Controls["sensor_" + row[4].ToString()].Controls["sensorprev_" + row[4].ToString()].Controls["sensortempremain_" + row[4].ToString()].Visible = false;
                        this.innerPanel.Controls["sensor_" + row[4].ToString()].Controls["sensorprev_" + row[4].ToString()].Controls["sensorhumid_" + row[4].ToString()].Visible = false;
                    }
                    // Repaints now so the hidden labels are already gone from the screen when it
                    // is copied.
                    base.Refresh();
                    // The modal is placed at the parent's origin offset by the border width and
                    // title bar height, and made 2 pixels larger each way than this form. The 100
                    // ms sleep after showing it gives it time to paint.
                    modal modal = new modal();
                    modal.Left = this.m_parent.Left + globalclass.bwidth;
                    modal.Top = this.m_parent.Top + globalclass.tbar;
                    modal.Width = base.Width + 2;
                    modal.Height = base.Height + 2;
                    modal.Show();
                    modal.Refresh();
                    Thread.Sleep(100);
                    // The freezer is kept in m_parent.ff, where sensorlist_Shown looks for it to
                    // unfreeze it and clear the field.
                    this.m_parent.ff = new FormFreezer(this, this.m_parent, true);
                    // Copies whatever is on screen over this form's client area into a bitmap of
                    // the form's size. The copy starts from the screen point of the form's (0,0).
                    Graphics graphics = base.CreateGraphics();
                    System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, base.Width, base.Height);
                    PictureBox box2 = new PictureBox();
                    box2.Image = new Bitmap(rect.Width, rect.Height, graphics);
                    Graphics graphics2 = Graphics.FromImage(box2.Image);
                    graphics2.CopyFromScreen(base.PointToScreen(new Point(0, 0)), new Point(0, 0), new System.Drawing.Size(base.Width, base.Height));
                    graphics2.Dispose();
                    // CreateDirectory does not fail when the folder already exists. Any other
                    // error is ignored here and surfaces as a failed save in the loop below.
                    try
                    {
                        Directory.CreateDirectory(globalclass.temppath);
                    }
                    catch
                    {
                    }
                    // Saves the bitmap as temppath\sensNNN.bmp, where NNN is random in 10..998
                    // because the upper bound of Next is exclusive. A failed save is retried with
                    // a new number. After 20 failures the user is told and the application
                    // restarts. num3 keeps the number of the file that saved, because the form's
                    // background is loaded from that file.
                    int num2 = 0;
                    int num3;
                    while (true)
                    {
                        num3 = new Random().Next(10, 0x3e7);
                        try
                        {
                            box2.Image.Save(globalclass.temppath + @"\sens" + num3 + ".bmp", System.Drawing.Imaging.ImageFormat.Bmp);
                        }
                        catch
                        {
                            num2++;
                            if (num2 < 20)
                            {
                                continue;
                            }
                            MessageBox.Show("Error saving meter information, the software will now restart", "Error Saving", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            Application.Restart();
                        }
                        break;
                    }
                    // The modal is closed only after the capture has been written to disk.
                    modal.Close();
                    int type = 0;
                    // Restores the readout labels row by row and picks up column 8 of the clicked
                    // row into type. That value reaches the new form as its tempunit text. Rows
                    // whose insync box is checked keep all their labels hidden.
                    foreach (DataRow row2 in this.ds.Tables[0].Rows)
                    {
                        CheckBox box3 = (CheckBox) this.innerPanel.Controls["sensor_" + row2[4].ToString()].Controls["insync_" + row2[4].ToString()];
                        if (Convert.ToInt32(row2[4]) == num)
                        {
                            type = Convert.ToInt32(row2[8]);
                        }
                        string str2 = this.innerPanel.Controls["sensor_" + row2[4].ToString()].Controls["sensortype_" + row2[4].ToString()].Text;
                        if (!box3.Checked)
                        {
                            // The type text is compared in lower case. The first group shows all
                            // three labels. The second group, an exact match or any name
                            // containing "dtp", shows temperature and humidity. The third group
                            // shows temperature only when its "noprobe_N" box is unchecked. The
                            // fourth group shows temperature. Any other type leaves all three
                            // labels hidden.
                            if ((str2.ToLower() == "el-wifi-th") || (str2.ToLower() == "el-wifi-th+"))
                            {
                                this.innerPanel.Controls["sensor_" + row2[4].ToString()].Controls["sensorprev_" + row2[4].ToString()].Controls["sensortemp_" + row2[4].ToString()].Visible = true;
                                this.innerPanel.Controls["sensor_" + row2[4].ToString()].Controls["sensorprev_" + row2[4].ToString()].Controls["sensortempremain_" + row2[4].ToString()].Visible = true;
                                this.innerPanel.Controls["sensor_" + row2[4].ToString()].Controls["sensorprev_" + row2[4].ToString()].Controls["sensorhumid_" + row2[4].ToString()].Visible = true;
                                continue;
                            }
                            if ((str2.ToLower() == "el-wifi-dtc") || str2.ToLower().Contains("dtp"))
                            {
                                this.innerPanel.Controls["sensor_" + row2[4].ToString()].Controls["sensorprev_" + row2[4].ToString()].Controls["sensortemp_" + row2[4].ToString()].Visible = true;
                                this.innerPanel.Controls["sensor_" + row2[4].ToString()].Controls["sensorprev_" + row2[4].ToString()].Controls["sensorhumid_" + row2[4].ToString()].Visible = true;
                                continue;
                            }
                            if (((str2.ToLower() == "el-wifi-tp") || (str2.ToLower() == "el-wifi-tp+")) || (str2.ToLower() == "el-wifi-tc"))
                            {
                                CheckBox box4 = (CheckBox) this.innerPanel.Controls["sensor_" + row2[4].ToString()].Controls["noprobe_" + row2[4].ToString()];
                                if (!box4.Checked)
                                {
                                    this.innerPanel.Controls["sensor_" + row2[4].ToString()].Controls["sensorprev_" + row2[4].ToString()].Controls["sensortemp_" + row2[4].ToString()].Visible = true;
                                }
                                else
                                {
                                    this.innerPanel.Controls["sensor_" + row2[4].ToString()].Controls["sensorprev_" + row2[4].ToString()].Controls["sensortemp_" + row2[4].ToString()].Visible = false;
                                }
                            }
                            else if ((str2.ToLower() == "el-wifi-t") || (str2.ToLower() == "el-wifi-t+"))
                            {
                                this.innerPanel.Controls["sensor_" + row2[4].ToString()].Controls["sensorprev_" + row2[4].ToString()].Controls["sensortemp_" + row2[4].ToString()].Visible = true;
                            }
                        }
                    }
                    // The detail form uses the saved capture as its background and sits at (0,0)
                    // of the MDI client. It is sized to the parent minus two borders and 4 pixels
                    // in width, and minus one border, the title bar and 4 pixels in height. For
                    // example, a parent 1000 wide with bwidth 8 gives 1000 - 16 - 4 = 980.
                    sensor form = new sensor(this, num, this.m_parent);
                    form.BackgroundImage = new Bitmap(string.Concat(new object[] { globalclass.temppath, @"\sens", num3, ".bmp" }));
                    form.Left = 0;
                    form.Top = 0;
                    form.Width = (this.m_parent.Width - (globalclass.bwidth * 2)) - 4;
                    form.Height = (this.m_parent.Height - globalclass.bwidth) - globalclass.tbar - 4;
                    // These label texts are read after the restore loop above, so they are
                    // whatever the row's labels currently hold.
                    form.Controls["temp"].Text = this.innerPanel.Controls["sensor_" + num.ToString()].Controls["sensorprev_" + num.ToString()].Controls["sensortemp_" + num.ToString()].Text;
                    form.Controls["tempremain"].Text = this.innerPanel.Controls["sensor_" + num.ToString()].Controls["sensorprev_" + num.ToString()].Controls["sensortempremain_" + num.ToString()].Text;
                    form.Controls["humid"].Text = this.innerPanel.Controls["sensor_" + num.ToString()].Controls["sensorprev_" + num.ToString()].Controls["sensorhumid_" + num.ToString()].Text;
                    form.Controls["sensorname"].Text = this.innerPanel.Controls["sensor_" + num.ToString()].Controls["sensorname_" + num.ToString()].Text;
                    form.Controls["tempunit"].Text = type.ToString();
                    form.MdiParent = this.m_parent;
                    form.Show();
                }
            }
        }

        /// <summary>
        /// Moves the panel to the scrollbar's value along the vertical axis. DoEvents lets pending
        /// paints run so the list redraws while the bar is dragged.
        /// </summary>
        private void customScrollbar1_Scroll(object sender, EventArgs e)
        {
            this.innerPanel.AutoScrollPosition = new Point(0, this.customScrollbar1.Value);
            this.customScrollbar1.Invalidate();
            Application.DoEvents();
        }

        /// <summary>
        /// Hides the close button and repaints so the change is visible during the 200 ms pause
        /// before the parent hides this view.
        /// </summary>
        private void closeoff_Click(object sender, EventArgs e)
        {
            this.closeoff.Visible = false;
            base.Refresh();
            Thread.Sleep(200);
            this.m_parent.hideexisting();
        }

        /// <summary>
        /// Releases the freezer set up before this view appeared, then clears m_parent.ff so it is
        /// not unfrozen a second time.
        /// </summary>
        private void sensorlist_Shown(object sender, EventArgs e)
        {
            if (this.m_parent.ff != null)
            {
                this.m_parent.ff.Unfreeze(true);
                this.m_parent.ff = null;
            }
        }

        /// <summary>
        /// Every tick refreshes the rows through updatesensors.
        /// </summary>
        private void readtimer_Tick(object sender, EventArgs e)
        {
            this.updatesensors();
        }

        /// <summary>
        /// Stops the battery timer and sets the shared stopped and gotdata flags to true when the
        /// form starts closing.
        /// </summary>
        private void sensorlist_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.batterytimer.Enabled = false;
            stopped = true;
            gotdata = true;
        }

        /// <summary>
        /// Graphs exactly one selected sensor. num counts the held slots: 0 for none, 1 for one,
        /// and 2 as soon as a second is found, at which point the loop stops. For example, slots
        /// {0,4,0,9} give 2, while {0,4,0,0} give 1 with no = 4.
        /// </summary>
        private void label10_Click(object sender, EventArgs e)
        {
            int num = 0;
            int no = -1;
            for (int i = 0; i < selectsensor.Length; i++)
            {
                if (selectsensor[i] != 0)
                {
                    if (num == 1)
                    {
                        num = 2;
                        break;
                    }
                    num = 1;
                    no = selectsensor[i];
                }
            }
            if (num == 2)
            {
                MessageBox.Show("You can not graph multiple sensors, please select a single sensor and try again", "Unable to produce graph", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (num == 0)
            {
                MessageBox.Show("You have not selected a sensor to produce a graph for", "Unable to produce graph", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // num3 becomes the sensor id and str the MAC address with dots turned into dashes.
                // temp starts at -200 as a "not read" mark.
                int num3 = 0;
                int num4 = 0;
                string str = "";
                float temp = -200f;
                try
                {
                    // Each value is a separate single-value query on the shared connection, keyed
                    // by sensor number. A failure in any of these, other than the temperature
                    // read, shows the read error and ends the handler.
                    OleDbCommand command = new OleDbCommand("SELECT sensorid from sensors where sensorno = " + no.ToString(), globalclass.dbconn);
                    num3 = Convert.ToInt32(command.ExecuteScalar());
                    command.Dispose();
                    command = new OleDbCommand("SELECT macaddress from sensors where sensorno = " + no.ToString(), globalclass.dbconn);
                    str = command.ExecuteScalar().ToString().Replace('.', '-');
                    command.Dispose();
                    command = new OleDbCommand("SELECT sensortype from sensors where sensorno = " + no.ToString(), globalclass.dbconn);
                    string str2 = command.ExecuteScalar().ToString();
                    command.Dispose();
                    // Any sensor type whose lower-case name contains "alert" is refused before the
                    // temperature is read.
                    if (str2.ToLower().Contains("alert"))
                    {
                        MessageBox.Show("You cannot view a graph for an alert module", "Unable to view graph", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    command = new OleDbCommand("SELECT temperature from sensors where sensorno = " + no.ToString(), globalclass.dbconn);
                    // A failed temperature read leaves temp at -200, which sends the handler to
                    // the "Unable to locate" message further down.
                    try
                    {
                        temp = Convert.ToSingle(command.ExecuteScalar());
                    }
                    catch
                    {
                    }
                    command.Dispose();
                    num4 = 0;
                }
                catch
                {
                    MessageBox.Show("An error has occurred reading the data, please restart EL-WiFi and try again", "Error Reading Data", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (temp != -200f)
                {
                    try
                    {
                        // SQL store: in the Documents subfolder named after the software, the
                        // first .sdf file whose lower-case name contains "sensor"+MAC and
                        // "current", but not "oldsensor"+MAC, is deleted. The readings are then
                        // counted in StartupPath\Sensor_MAC.sdf.
                        if (globalclass.useSQL)
                        {
                            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                            string path = Path.Combine(folderPath, Config.softwarename);
                            string[] files = Directory.GetFiles(path, "*.sdf", SearchOption.TopDirectoryOnly);
                            foreach (string str5 in files)
                            {
                                if ((str5.ToLower().Contains("sensor" + str.ToLower()) && !str5.ToLower().Contains("oldsensor" + str.ToLower())) && str5.ToLower().Contains("current"))
                                {
                                    File.Delete(str5);
                                    break;
                                }
                            }
                            num4 = sqlBits.countReadings(Application.StartupPath + @"\Sensor_" + str + ".sdf");
                            if (num4 > 0)
                            {
                                // The earliest and latest reading dates build the copy's name:
                                // Sensor{MAC}_ followed by day, month, year, hour, minute and
                                // second of each, then _current.sdf. The fields are not
                                // zero-padded, so minute 7 appears as "7".
                                DateTime date = sqlBits.getDate("SELECT min(readingdate) from readings", Application.StartupPath + @"\Sensor_" + str + ".sdf");
                                DateTime time2 = sqlBits.getDate("SELECT max(readingdate) from readings", Application.StartupPath + @"\Sensor_" + str + ".sdf");
                                try
                                {
                                    File.Copy(Application.StartupPath + @"\Sensor_" + str + ".sdf", path + @"\Sensor" + str + "_" + date.Day + "_" + date.Month + "_" + date.Year + "_" + date.Hour + "_" + date.Minute + "_" + date.Second + "_" + time2.Day + "_" + time2.Month + "_" + time2.Year + "_" + time2.Hour + "_" + time2.Minute + "_" + time2.Second + "_current.sdf");
                                }
                                catch (Exception exception)
                                {
                                    // A failed copy is only written to the console; the date range
                                    // dialog still opens for the sensor id.
                                    Console.WriteLine("Error copying SQL data " + exception.Message);
                                }
                                this.m_parent.showdaterange(num3);
                            }
                            else
                            {
                                // With no readings in the live file, the dialog still opens if any
                                // non-old file for this MAC appears in the directory listing taken
                                // above. Otherwise the user is told there are no readings.
                                bool flag = false;
                                foreach (string str6 in files)
                                {
                                    if (str6.ToLower().Contains("sensor" + str.ToLower()) && !str6.ToLower().Contains("oldsensor" + str.ToLower()))
                                    {
                                        flag = true;
                                        break;
                                    }
                                }
                                if (!flag)
                                {
                                    MessageBox.Show("No readings available for the selected sensor", "No Readings", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                }
                                else
                                {
                                    this.m_parent.showdaterange(num3);
                                }
                            }
                        }
                        else
                        {
                            // Text store: the same steps are keyed by sensor id on .txt files. A
                            // stale "current" file is deleted, then createCSV builds a new one.
                            // The directory is listed again after the build so the new file can be
                            // found.
                            string str7 = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                            string str8 = Path.Combine(str7, Config.softwarename);
                            foreach (string str9 in Directory.GetFiles(str8, "*.txt", SearchOption.TopDirectoryOnly))
                            {
                                if ((str9.ToLower().Contains("sensor" + num3.ToString()) && !str9.ToLower().Contains("oldsensor" + num3.ToString())) && str9.ToLower().Contains("current"))
                                {
                                    File.Delete(str9);
                                    break;
                                }
                            }
                            if (globalclass.createCSV(num3, true, false, false, false))
                            {
                                bool flag2 = false;
                                foreach (string str10 in Directory.GetFiles(str8, "*.txt", SearchOption.TopDirectoryOnly))
                                {
                                    if (str10.ToLower().Contains("sensor" + num3.ToString()) && !str10.ToLower().Contains("oldsensor" + num3.ToString()))
                                    {
                                        flag2 = true;
                                        break;
                                    }
                                }
                                if (!flag2)
                                {
                                    MessageBox.Show("No readings available for the selected sensor", "No Readings", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                }
                                else
                                {
                                    this.m_parent.showdaterange(num3);
                                }
                            }
                            else
                            {
                                MessageBox.Show("Error creating data stream for the selected sensor", "No Readings", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                        }
                    }
                    catch
                    {
                        // If anything in the block above throws, the same cleanup and existence
                        // check run without building new data. In the SQL branch the names are
                        // matched with an underscore after "sensor" and without lower-casing the
                        // MAC.
                        if (globalclass.useSQL)
                        {
                            string str11 = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                            string str12 = Path.Combine(str11, Config.softwarename);
                            string[] files2 = Directory.GetFiles(str12, "*.sdf", SearchOption.TopDirectoryOnly);
                            foreach (string str13 in files2)
                            {
                                if ((str13.ToLower().Contains("sensor_" + str) && !str13.ToLower().Contains("oldsensor_" + str)) && str13.ToLower().Contains("current"))
                                {
                                    File.Delete(str13);
                                    break;
                                }
                            }
                            bool flag3 = false;
                            foreach (string str14 in files2)
                            {
                                if (str14.ToLower().Contains("sensor_" + str) && !str14.ToLower().Contains("oldsensor_" + str))
                                {
                                    flag3 = true;
                                    break;
                                }
                            }
                            if (!flag3)
                            {
                                MessageBox.Show("No readings available for the selected sensor", "No Readings", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                            else
                            {
                                this.m_parent.showdaterange(num3);
                            }
                        }
                        else
                        {
                            string str15 = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                            string str16 = Path.Combine(str15, Config.softwarename);
                            string[] files3 = Directory.GetFiles(str16, "*.txt", SearchOption.TopDirectoryOnly);
                            foreach (string str17 in files3)
                            {
                                if ((str17.ToLower().Contains("sensor" + num3.ToString()) && !str17.ToLower().Contains("oldsensor" + num3.ToString())) && str17.ToLower().Contains("current"))
                                {
                                    File.Delete(str17);
                                    break;
                                }
                            }
                            bool flag4 = false;
                            foreach (string str18 in files3)
                            {
                                if (str18.ToLower().Contains("sensor" + num3.ToString()) && !str18.ToLower().Contains("oldsensor" + num3.ToString()))
                                {
                                    flag4 = true;
                                    break;
                                }
                            }
                            if (!flag4)
                            {
                                MessageBox.Show("No readings available for the selected sensor", "No Readings", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                            else
                            {
                                this.m_parent.showdaterange(num3);
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Unable to locate selected sensor", "No Sensor Info", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Sends the selected sensors to the settings view. The numbers are joined in slot order,
        /// so slots {4,0,9} give "4,9". All selected rows must share one type, compared
        /// case-insensitively. A type containing "alert" opens the alert settings; any other type
        /// opens the WiFi settings. The list is handed over through globalclass.sensorlistvals.
        /// </summary>
        private void label2_Click(object sender, EventArgs e)
        {
            string configureNo = "";
            string validSelected = "";
            string selectedType = "";
            for (int i = 0; i < selectsensor.Length; i++)
            {
                if (selectsensor[i] != 0)
                {
                    // The first selected row fixes the type, and any later row whose type differs
                    // stops the handler with a message.
                    if (selectedType == "")
                    {
                        selectedType = this.innerPanel.Controls["sensor_" + selectsensor[i].ToString()].Controls["sensortype_" + selectsensor[i].ToString()].Text;
                    }
                    else if (selectedType.ToLower() != this.innerPanel.Controls["sensor_" + selectsensor[i].ToString()].Controls["sensortype_" + selectsensor[i].ToString()].Text.ToLower())
                    {
                        MessageBox.Show("You cannot select a mixture of sensor types, please modify your selection", "Invalid Selection", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    if (configureNo == "")
                    {
                        configureNo = selectsensor[i].ToString();
                    }
                    else
                    {
                        configureNo = configureNo + "," + selectsensor[i].ToString();
                    }
                }
            }
            // With nothing selected, configureNo is still empty here and the first message is
            // shown.
            if ((configureNo == "") && (validSelected == ""))
            {
                MessageBox.Show("You have not selected any sensors to configure", "No Sensors", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (configureNo == "")
            {
                MessageBox.Show("You have not selected any sensors to configure, to re-configure these sensors please connect them via USB", "No Sensors", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                if (validSelected != "")
                {
                    if (MessageBox.Show("The following sensors cannot be re-configured as they are not currently connected: " + Environment.NewLine + Environment.NewLine + validSelected + Environment.NewLine + Environment.NewLine + "Do you want to continue configuring the other selected sensors?", "Ok to continue?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }
                // Set before the settings view opens so that view can read which sensors to
                // configure.
                globalclass.sensorlistvals = configureNo;
                if (selectedType.ToLower().Contains("alert"))
                {
                    this.m_parent.showwifialertsettings();
                }
                else
                {
                    this.m_parent.showwifisettings();
                }
            }
        }

        /// <summary>
        /// Handles one selected sensor per call. The first held slot is looked up for its sensor
        /// id, which goes into globalclass.delsensorid, and the slot is cleared. The delete timer
        /// is then started. When no slot is held, the reset timer starts and the archive fields are
        /// cleared. The method returns true on both paths.
        /// </summary>
        private bool deletesensor()
        {
            bool flag = false;
            base.Cursor = Cursors.WaitCursor;
            for (int i = 0; i < selectsensor.Length; i++)
            {
                if (selectsensor[i] != 0)
                {
                    int num2 = 0;
                    OleDbCommand command = new OleDbCommand("SELECT sensorid from sensors where sensorno = " + selectsensor[i].ToString(), globalclass.dbconn);
                    // With no matching row, ExecuteScalar returns null rather than DBNull. That
                    // null passes this check, and Convert.ToInt32 turns it into 0.
                    if (command.ExecuteScalar() != DBNull.Value)
                    {
                        num2 = Convert.ToInt32(command.ExecuteScalar());
                    }
                    globalclass.delsensorid = num2;
                    flag = true;
                    // Only the first held slot is handled per call, because of the break below.
                    // The other selected numbers remain in the array.
                    this.delsensortimer.Enabled = true;
                    selectsensor[i] = 0;
                    break;
                }
            }
            if (!flag)
            {
                this.resetTimer.Enabled = true;
                this.archiveDelPath = "";
                this.archiveDelData = false;
            }
            base.Cursor = Cursors.Default;
            return true;
        }
    }
}
