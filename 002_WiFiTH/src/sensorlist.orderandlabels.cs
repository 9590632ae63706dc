/*
 * Handles the sensorlist form's context-menu commands and the label and text-box changes that
 * redraw each sensor's tile. The four move handlers and the two sort handlers rewrite the so
 * position column of the sensors table through globalclass.dbconn. They then call
 * populatesensors(0) and, when it returns true, fit customScrollbar1 to innerPanel, clear gotdata,
 * reset norows and enable readtimer. Every handler finds a sensor's controls by name, taking the
 * text after the first "_" of names such as sensor_N, errorcode_N or batterylev_N as the sensor
 * number. The TextChanged handlers colour battery, signal and connection text, pick signal and
 * battery icons, and pick the preview background from the error code, sync box, alarm label, unit,
 * probe type and globalclass.sensorview. tempunit_TextChanged ends by calling
 * errorcode_TextChanged, so a unit change and an error or alarm state both reach the preview.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Web.Services;
using System.Data.SqlServerCe;
using CustomControls;
using System.Data.OleDb;

namespace WiFi_TH
{
    public partial class sensorlist : Form
    {
        /// <summary>
        /// Moves the right-clicked sensor up one place by swapping its so value with the sensor
        /// directly above it. For example, with the sensor at so 3, the row at 2 becomes 3 and the
        /// sensor becomes 2.
        /// </summary>
        private void moveUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The sender is the clicked menu item, and its Owner is the context menu itself.
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            ContextMenuStrip owner = (ContextMenuStrip)item.Owner;
            // SourceControl is the control the user right-clicked, which may be the sensor panel
            // or a label or picture box inside it, hence the three casts below.
            Control sourceControl = owner.SourceControl;
            int sensornoo = 0;

            // Each nested try casts to one control type and reads the number after the first "_",
            // so "sensor_7" gives 7. A failed cast, a name without "_" or a non-numeric part such
            // as "a_b_7" throws and falls through to the next type. If all three fail, the handler
            // returns with nothing changed.
            try
            {
                Panel pl = (Panel)(sourceControl);
                string[] parts = pl.Name.Split('_');
                sensornoo = Convert.ToInt32(parts[1]);
            }
            catch
            {
                try
                {
                    Label l = (Label)(sourceControl);
                    string[] parts = l.Name.Split('_');
                    sensornoo = Convert.ToInt32(parts[1]);
                }
                catch
                {
                    try
                    {
                        PictureBox pb = (PictureBox)(sourceControl);
                        string[] parts = pb.Name.Split('_');
                        sensornoo = Convert.ToInt32(parts[1]);
                    }
                    catch
                    {
                        return;
                    }
                }
            }

            // curso stays 0 when no row of ds carries this sensor number, and the guard below then
            // stops the move.
            int curso = 0;
                        
            // Rows are read by position: index 4 is compared as the sensor number and index 5 is
            // taken as its so position. The first match wins.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                if (Convert.ToInt32(dr[4]) == sensornoo)
                {
                    curso = Convert.ToInt32(dr[5]);
                    break;
                }
            }

            // Position 1 is the top, so a sensor already there, or one not found (curso 0), is
            // left alone.
            if (curso <= 1) { return; }

            OleDbCommand cmd;

            // The neighbour is shifted down before the sensor moves up. Reversed, two rows would
            // share so = curso - 1 and both would be pushed back down.
            cmd = new OleDbCommand("UPDATE sensors set so = so + 1 where so = ?", globalclass.dbconn);
            // OleDb binds "?" placeholders by position, so the parameter name is only a label and
            // the order of AddWithValue calls is what counts.
            cmd.Parameters.AddWithValue("@so", curso - 1);
            cmd.ExecuteNonQuery();
            cmd = new OleDbCommand("UPDATE sensors set so = so - 1 where sensorno = ?", globalclass.dbconn);
            cmd.Parameters.AddWithValue("@sensorno", sensornoo);
            cmd.ExecuteNonQuery();

            // populatesensors(0) rebuilds the list from the new order, and the scrollbar and
            // reading state are reset only when it reports true.
            if (populatesensors(0))
            {
                System.Drawing.Point autoscrollposition = innerPanel.AutoScrollPosition;
                System.Drawing.Point relativeposition = new System.Drawing.Point(autoscrollposition.X, innerPanel.AutoScrollPosition.Y);
                customScrollbar1.Minimum = 0;
                // Maximum is the full scrollable height of innerPanel's content, not just its
                // visible part.
                customScrollbar1.Maximum = innerPanel.DisplayRectangle.Height;
                // Integer division, for example Maximum 1200 and a 300-pixel scrollbar give 4,
                // plus an innerPanel height of 400 makes LargeChange 404.
                customScrollbar1.LargeChange = (customScrollbar1.Maximum / customScrollbar1.Height) + innerPanel.Height;
                customScrollbar1.SmallChange = 15;
                // In WinForms, AutoScrollPosition.Y is zero or negative once content is scrolled
                // down, so Math.Abs gives the positive offset the scrollbar expects.
                customScrollbar1.Value = Math.Abs(innerPanel.AutoScrollPosition.Y);                              

                // gotdata is cleared and norows is taken from ds after the rebuild, before
                // readtimer is enabled again.
                gotdata = false;
                norows = ds.Tables[0].Rows.Count;
                readtimer.Enabled = true;
            }

        }

        /// <summary>
        /// Moves the right-clicked sensor down one place by swapping its so value with the sensor
        /// directly below it. For example, with the sensor at 3, the row at 4 becomes 3 and the
        /// sensor becomes 4.
        /// </summary>
        private void moveDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            ContextMenuStrip owner = (ContextMenuStrip)item.Owner;
            Control sourceControl = owner.SourceControl;
            int sensornoo = 0;

            // Same lookup as the other move handlers: try Panel, then Label, then PictureBox, and
            // return quietly if none gives a number after "_".
            try
            {
                Panel pl = (Panel)(sourceControl);
                string[] parts = pl.Name.Split('_');
                sensornoo = Convert.ToInt32(parts[1]);
            }
            catch
            {
                try
                {
                    Label l = (Label)(sourceControl);
                    string[] parts = l.Name.Split('_');
                    sensornoo = Convert.ToInt32(parts[1]);
                }
                catch
                {
                    try
                    {
                        PictureBox pb = (PictureBox)(sourceControl);
                        string[] parts = pb.Name.Split('_');
                        sensornoo = Convert.ToInt32(parts[1]);
                    }
                    catch
                    {
                        return;
                    }
                }
            }

            int curso = 0;

            // Finds the sensor's current position, reading index 4 as the sensor number and index
            // 5 as so.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                if (Convert.ToInt32(dr[4]) == sensornoo)
                {
                    curso = Convert.ToInt32(dr[5]);
                    break;
                }
            }

            // maxso is taken as the last position, so a sensor at or past it does not move down.
            if (curso >= maxso) { return; }

            OleDbCommand cmd;

            // The neighbour below is moved up first, then the sensor is moved down. Doing the
            // sensor first would give two rows so = curso + 1 and lower both.
            cmd = new OleDbCommand("UPDATE sensors set so = so - 1 where so = ?", globalclass.dbconn);
            cmd.Parameters.AddWithValue("@so", curso + 1);
            cmd.ExecuteNonQuery();
            cmd = new OleDbCommand("UPDATE sensors set so = so + 1 where sensorno = ?", globalclass.dbconn);
            cmd.Parameters.AddWithValue("@sensorno", sensornoo);
            cmd.ExecuteNonQuery();

            // After a successful rebuild, the scrollbar is refitted and reading is restarted
            // exactly as in moveUp.
            if (populatesensors(0))
            {
                System.Drawing.Point autoscrollposition = innerPanel.AutoScrollPosition;
                System.Drawing.Point relativeposition = new System.Drawing.Point(autoscrollposition.X, innerPanel.AutoScrollPosition.Y);
                customScrollbar1.Minimum = 0;
                customScrollbar1.Maximum = innerPanel.DisplayRectangle.Height;
                customScrollbar1.LargeChange = (customScrollbar1.Maximum / customScrollbar1.Height) + innerPanel.Height;
                customScrollbar1.SmallChange = 15;
                customScrollbar1.Value = Math.Abs(innerPanel.AutoScrollPosition.Y);                             

                gotdata = false;
                norows = ds.Tables[0].Rows.Count;
                readtimer.Enabled = true;
            }
        }

        /// <summary>
        /// Moves the right-clicked sensor to position 1 and pushes every sensor that was above it
        /// down by one.
        /// </summary>
        private void moveTopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            ContextMenuStrip owner = (ContextMenuStrip)item.Owner;
            Control sourceControl = owner.SourceControl;
            int sensornoo = 0;

            try
            {
                Panel pl = (Panel)(sourceControl);
                string[] parts = pl.Name.Split('_');
                sensornoo = Convert.ToInt32(parts[1]);
            }
            catch
            {
                try
                {
                    Label l = (Label)(sourceControl);
                    string[] parts = l.Name.Split('_');
                    sensornoo = Convert.ToInt32(parts[1]);
                }
                catch
                {
                    try
                    {
                        PictureBox pb = (PictureBox)(sourceControl);
                        string[] parts = pb.Name.Split('_');
                        sensornoo = Convert.ToInt32(parts[1]);
                    }
                    catch
                    {
                        return;
                    }
                }
            }

            int curso = 0;

            // Finds the sensor's current position, reading index 4 as the sensor number and index
            // 5 as so.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                if (Convert.ToInt32(dr[4]) == sensornoo)
                {
                    curso = Convert.ToInt32(dr[5]);
                    break;
                }
            }

            // Stops when the sensor is already first, was not found (curso 0), or maxso shows
            // there is at most one position.
            if (curso <= 1 || maxso <= 1) { return; }

            OleDbCommand cmd;

            // The strict "<" leaves the moving sensor itself out. With curso 4, rows at 1, 2 and 3
            // become 2, 3 and 4, leaving 1 free.
            cmd = new OleDbCommand("UPDATE sensors set so = so + 1 where so < ?", globalclass.dbconn);
            cmd.Parameters.AddWithValue("@so", curso);
            cmd.ExecuteNonQuery();
            // Setting 1 only after the shift keeps the positions unique; setting it first would
            // let the shift push the sensor to 2.
            cmd = new OleDbCommand("UPDATE sensors set so = 1 where sensorno = ?", globalclass.dbconn);
            cmd.Parameters.AddWithValue("@sensorno", sensornoo);
            cmd.ExecuteNonQuery();

            // Same refresh as the other handlers: rebuild, refit the scrollbar, clear gotdata,
            // reset norows, enable readtimer.
            if (populatesensors(0))
            {
                System.Drawing.Point autoscrollposition = innerPanel.AutoScrollPosition;
                System.Drawing.Point relativeposition = new System.Drawing.Point(autoscrollposition.X, innerPanel.AutoScrollPosition.Y);
                customScrollbar1.Minimum = 0;
                customScrollbar1.Maximum = innerPanel.DisplayRectangle.Height;
                customScrollbar1.LargeChange = (customScrollbar1.Maximum / customScrollbar1.Height) + innerPanel.Height;
                customScrollbar1.SmallChange = 15;
                customScrollbar1.Value = Math.Abs(innerPanel.AutoScrollPosition.Y);

                gotdata = false;
                norows = ds.Tables[0].Rows.Count;
                readtimer.Enabled = true;                                             
            }

           
        }

        /// <summary>
        /// Moves the right-clicked sensor to the last position, maxso, and pulls every sensor that
        /// was below it up by one.
        /// </summary>
        private void moveBottomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            ContextMenuStrip owner = (ContextMenuStrip)item.Owner;
            Control sourceControl = owner.SourceControl;
            int sensornoo = 0;

            try
            {
                Panel pl = (Panel)(sourceControl);
                string[] parts = pl.Name.Split('_');
                sensornoo = Convert.ToInt32(parts[1]);
            }
            catch
            {
                try
                {
                    Label l = (Label)(sourceControl);
                    string[] parts = l.Name.Split('_');
                    sensornoo = Convert.ToInt32(parts[1]);
                }
                catch
                {
                    try
                    {
                        PictureBox pb = (PictureBox)(sourceControl);
                        string[] parts = pb.Name.Split('_');
                        sensornoo = Convert.ToInt32(parts[1]);
                    }
                    catch
                    {
                        return;
                    }
                }
            }

            int curso = 0;

            // Finds the sensor's current position, reading index 4 as the sensor number and index
            // 5 as so.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                if (Convert.ToInt32(dr[4]) == sensornoo)
                {
                    curso = Convert.ToInt32(dr[5]);
                    break;
                }
            }

            // A sensor already at or beyond maxso stays where it is.
            if (curso >= maxso) { return; }

            OleDbCommand cmd;

            // With curso 2 and maxso 5, rows at 3, 4 and 5 become 2, 3 and 4. The strict ">" keeps
            // the moving sensor out of the shift.
            cmd = new OleDbCommand("UPDATE sensors set so = so - 1 where so > ?", globalclass.dbconn);
            cmd.Parameters.AddWithValue("@so", curso);
            cmd.ExecuteNonQuery();
            // Two positional placeholders: @so is added first, so maxso fills the first "?" and
            // the sensor number fills the second.
            cmd = new OleDbCommand("UPDATE sensors set so = ? where sensorno = ?", globalclass.dbconn);
            cmd.Parameters.AddWithValue("@so", maxso);
            cmd.Parameters.AddWithValue("@sensorno", sensornoo);
            cmd.ExecuteNonQuery();

            // Same refresh as the other handlers once populatesensors(0) succeeds.
            if (populatesensors(0))
            {
                System.Drawing.Point autoscrollposition = innerPanel.AutoScrollPosition;
                System.Drawing.Point relativeposition = new System.Drawing.Point(autoscrollposition.X, innerPanel.AutoScrollPosition.Y);
                customScrollbar1.Minimum = 0;
                customScrollbar1.Maximum = innerPanel.DisplayRectangle.Height;
                customScrollbar1.LargeChange = (customScrollbar1.Maximum / customScrollbar1.Height) + innerPanel.Height;
                customScrollbar1.SmallChange = 15;
                customScrollbar1.Value = Math.Abs(innerPanel.AutoScrollPosition.Y);

                gotdata = false;
                norows = ds.Tables[0].Rows.Count;
                readtimer.Enabled = true;
            }            
        }

        /// <summary>
        /// Renumbers every sensor's so from 1 upward in the order of sensorname, then rebuilds the
        /// list.
        /// </summary>
        private void sortByNameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int i = 0;
            OleDbCommand cmd;
            DataSet dssort = new DataSet();
            // The rows are read into a separate DataSet, so ds used by the display is unchanged
            // until populatesensors runs.
            OleDbDataAdapter da = new OleDbDataAdapter("SELECT sensors.sensorid, sensors.macaddress, sensors.sensorname, sensors.ipaddress, sensors.sensorno, sensors.so from sensors order by sensorname", globalclass.dbconn);
            da.Fill(dssort);
            da.Dispose();
            // i counts rows, giving consecutive positions 1..n. Each row is updated by its
            // sensorid at index 0. An empty table makes no updates but still repopulates.
            foreach (DataRow dr in dssort.Tables[0].Rows)
            {
                i++;
                // A new command is built for each row, with its two positional parameters in
                // placeholder order.
                cmd = new OleDbCommand("UPDATE sensors set so = ? where sensorid = ?", globalclass.dbconn);
                cmd.Parameters.AddWithValue("@so", i);
                cmd.Parameters.AddWithValue("@sensorid", dr[0]);
                cmd.ExecuteNonQuery();
            }
            // Same refresh as the move handlers after the renumbering.
            if (populatesensors(0))
            {
                System.Drawing.Point autoscrollposition = innerPanel.AutoScrollPosition;
                System.Drawing.Point relativeposition = new System.Drawing.Point(autoscrollposition.X, innerPanel.AutoScrollPosition.Y);
                customScrollbar1.Minimum = 0;
                customScrollbar1.Maximum = innerPanel.DisplayRectangle.Height;
                customScrollbar1.LargeChange = (customScrollbar1.Maximum / customScrollbar1.Height) + innerPanel.Height;
                customScrollbar1.SmallChange = 15;
                customScrollbar1.Value = Math.Abs(innerPanel.AutoScrollPosition.Y);

                gotdata = false;
                norows = ds.Tables[0].Rows.Count;
                readtimer.Enabled = true;                                             
            }
        }

        /// <summary>
        /// Renumbers every sensor's so from 1 upward in macaddress order, the same way sortByName
        /// does.
        /// </summary>
        private void sortByMACAddressToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int i = 0;
            OleDbCommand cmd;
            DataSet dssort = new DataSet();
            // Sensors with equal MAC text get the order the database returns, which can differ
            // between runs.
            OleDbDataAdapter da = new OleDbDataAdapter("SELECT sensors.sensorid, sensors.macaddress, sensors.sensorname, sensors.ipaddress, sensors.sensorno, sensors.so from sensors order by macaddress", globalclass.dbconn);
            da.Fill(dssort);
            da.Dispose();
            // Positions are consecutive 1..n, and each row is updated by sensorid at index 0.
            foreach (DataRow dr in dssort.Tables[0].Rows)
            {
                i++;
                cmd = new OleDbCommand("UPDATE sensors set so = ? where sensorid = ?", globalclass.dbconn);
                cmd.Parameters.AddWithValue("@so", i);
                cmd.Parameters.AddWithValue("@sensorid", dr[0]);
                cmd.ExecuteNonQuery();
            }
            // Same refresh as the move handlers after the renumbering.
            if (populatesensors(0))
            {
                System.Drawing.Point autoscrollposition = innerPanel.AutoScrollPosition;
                System.Drawing.Point relativeposition = new System.Drawing.Point(autoscrollposition.X, innerPanel.AutoScrollPosition.Y);
                customScrollbar1.Minimum = 0;
                customScrollbar1.Maximum = innerPanel.DisplayRectangle.Height;
                customScrollbar1.LargeChange = (customScrollbar1.Maximum / customScrollbar1.Height) + innerPanel.Height;
                customScrollbar1.SmallChange = 15;
                customScrollbar1.Value = Math.Abs(innerPanel.AutoScrollPosition.Y);

                gotdata = false;
                norows = ds.Tables[0].Rows.Count;
                readtimer.Enabled = true;                                             
            }
        }

        /// <summary>
        /// Shared TextChanged handler for battery and signal labels; the label's name decides which
        /// icon is updated.
        /// </summary>
        private void battery_TextChanged(object sender, EventArgs e)
        {
            Label l = (Label)sender;            
            // The "%" is removed and the rest must be an integer, so "45%" gives 45. Any other
            // text, an empty string included, makes Convert.ToInt32 throw.
            int probemsg = Convert.ToInt32(l.Text.Replace("%", ""));


            // Text colour bands: below 30 red, 30 to 59 orange, 60 and above the form's gr colour.
            if (probemsg < 30)
            {
                l.ForeColor = System.Drawing.Color.Red;
            }
            else if (probemsg < 60)
            {
                l.ForeColor = System.Drawing.Color.Orange;
            }
            else
            {
                l.ForeColor = gr;
            }

            // Signal icons are updated in every view except grid.
            if (l.Name.Contains("signal"))
            {
                if (globalclass.sensorview != "grid")
                {
                    // The sensor number is the part of the name after the first "_".
                    int sensorno1 = Convert.ToInt32(l.Name.Substring(l.Name.IndexOf("_") + 1));
                    // Finds the signalstr_ picture box inside this sensor's sensor_ panel.
                    PictureBox ptrsignal = (PictureBox)innerPanel.Controls["sensor_" + sensorno1.ToString()].Controls["signalstr_" + sensorno1.ToString()];
                    // Integer division into tens, so 65 gives 6 and signal3, 29 gives 2 and
                    // signal1, and 90 or more gives signal5.
                    probemsg = probemsg / 10;
                    if (probemsg < 3)
                    {
                        ptrsignal.Image = Config.getImg("signal1");

                    }
                    else if (probemsg < 5)
                    {
                        ptrsignal.Image = Config.getImg("signal2");
                    }
                    else if (probemsg < 7)
                    {
                        ptrsignal.Image = Config.getImg("signal3");
                    }
                    else if (probemsg < 9)
                    {
                        ptrsignal.Image = Config.getImg("signal4");
                    }
                    else
                    {
                        ptrsignal.Image = Config.getImg("signal5");
                    }
                }
            }

            // Battery icons are updated in every view except grid.
            if (l.Name.Contains("battery"))
            {
                if (globalclass.sensorview != "grid")
                {
                    int sensorno1 = Convert.ToInt32(l.Name.Substring(l.Name.IndexOf("_") + 1));
                    // Finds the batterylev_ picture box inside this sensor's sensor_ panel.
                    PictureBox ptrbatt = (PictureBox)innerPanel.Controls["sensor_" + sensorno1.ToString()].Controls["batterylev_" + sensorno1.ToString()];

                    // 130, 120 and 110 are handled apart from the percentage bands. They keep the
                    // battery image, and they write batterych_ only when it is empty, so text
                    // already there stays.
                    if (probemsg == 130)
                    {
                        if (innerPanel.Controls["sensor_" + sensorno1.ToString()].Controls["batterych_" + sensorno1.ToString()].Text == "")
                        {
                            innerPanel.Controls["sensor_" + sensorno1.ToString()].Controls["batterych_" + sensorno1.ToString()].Text = "0";
                        }

                    }
                    else if (probemsg == 120)
                    {
                        if (innerPanel.Controls["sensor_" + sensorno1.ToString()].Controls["batterych_" + sensorno1.ToString()].Text == "")
                        {
                            innerPanel.Controls["sensor_" + sensorno1.ToString()].Controls["batterych_" + sensorno1.ToString()].Text = "0";
                        }
                    }
                    else if (probemsg == 110)
                    {
                        if (innerPanel.Controls["sensor_" + sensorno1.ToString()].Controls["batterych_" + sensorno1.ToString()].Text == "")
                        {
                            // 110 sets batterych_ to "1", while 130 and 120 set "0".
                            innerPanel.Controls["sensor_" + sensorno1.ToString()].Controls["batterych_" + sensorno1.ToString()].Text = "1";
                        }

                    }
                    else
                    {
                        // Any other value clears batterych_ first, so its text is set only while
                        // one of the three values above is current.
                        innerPanel.Controls["sensor_" + sensorno1.ToString()].Controls["batterych_" + sensorno1.ToString()].Text = "";
                        // Bands of 20, for example 45 gives batt3. Negatives give batt1. Values
                        // over 100 other than 110, 120 and 130 leave the image as it was.
                        if (probemsg <= 20)
                        {
                            ptrbatt.Image = Config.getImg("batt1");

                        }
                        else if (probemsg <= 40)
                        {
                            ptrbatt.Image = Config.getImg("batt2");
                        }
                        else if (probemsg <= 60)
                        {
                            ptrbatt.Image = Config.getImg("batt3");
                        }
                        else if (probemsg <= 80)
                        {
                            ptrbatt.Image = Config.getImg("batt4");
                        }
                        else if (probemsg <= 100)
                        {
                            ptrbatt.Image = Config.getImg("batt5");
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Colours a connection label red for the exact, case-sensitive text "Not Connected" and gr
        /// for any other text.
        /// </summary>
        private void connect_TextChanged(object sender, EventArgs e)
        {
            Label l = (Label)sender;

            if (l.Text == "Not Connected")
            {
                l.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                l.ForeColor = gr;
            }
        }

        /// <summary>
        /// Redraws one sensor's preview from its error-code text box, sync box, alarm label, unit
        /// and probe type, following the view in globalclass.sensorview.
        /// </summary>
        private void errorcode_TextChanged(object sender, EventArgs e)
        {
            TextBox l = (TextBox)sender;
            // The sensor number is kept as a string and used directly to build the child control
            // names.
            string sensorno = l.Name.Substring(l.Name.IndexOf("_") + 1);

            // The sync box, preview panel, probe-type label and alarm label are direct children of
            // sensor_N, while tempunit_ and errormess_ sit inside the sensorprev_ panel.
            CheckBox ch = (CheckBox)innerPanel.Controls["sensor_" + sensorno].Controls["insync_" + sensorno];
            Panel ptr = (Panel)innerPanel.Controls["sensor_" + sensorno].Controls["sensorprev_" + sensorno];
            Label lprobetype = (Label)innerPanel.Controls["sensor_" + sensorno].Controls["sensortype_" + sensorno];
            Label lprobeunit = (Label)innerPanel.Controls["sensor_" + sensorno].Controls["sensorprev_" + sensorno].Controls["tempunit_" + sensorno];
            Label errormess = (Label)innerPanel.Controls["sensor_" + sensorno].Controls["sensorprev_" + sensorno].Controls["errormess_" + sensorno];
            Label lalarm = (Label)innerPanel.Controls["sensor_" + sensorno].Controls["alarm_" + sensorno];

            // A code other than "0" picks an error image or message, and "0" picks the normal or
            // alarm image.
            if (l.Text != "0")
            {
                // Three views are handled: "grid", "list", and any other value, which uses the
                // sensor_small_ images.
                if (globalclass.sensorview != "grid")
                {
                    if (globalclass.sensorview != "list")
                    {
                        // A checked sync box overrides the error code, and the same sync image is
                        // used whatever the unit.
                        if (ch.Checked)
                        {
                            ptr.BackgroundImage = WiFi_TH.Properties.Resources.sensor_small_sync;
                        }
                        else if (l.Text == "3")
                        {
                            if (lprobeunit.Text == "1")
                            {
                                // Resource names are built from the probe type: lowercased,
                                // "el-wifi-" removed, "+" replaced by "plus". So "EL-WIFI-X+" with
                                // unit "1" gives "sensor_small_np_xplus". Unit "1" selects names
                                // without "_f_", and any other unit selects the "_f_" variants.
                                ptr.BackgroundImage = (System.Drawing.Bitmap)WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_small_np_" + lprobetype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus"));
                            }
                            else
                            {
                                ptr.BackgroundImage = (System.Drawing.Bitmap)WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_small_f_np_" + lprobetype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus"));
                            }
                        }
                        else if (l.Text == "4")
                        {
                            // Code "4" shows the alarm image when the alarm label reads exactly
                            // "On", and the plain image otherwise.
                            if (lalarm.Text == "On")
                            {
                                if (lprobeunit.Text == "1")
                                {
                                    ptr.BackgroundImage = (System.Drawing.Bitmap)WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_small_alarm_" + lprobetype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus"));
                                }
                                else
                                {
                                    ptr.BackgroundImage = (System.Drawing.Bitmap)WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_small_f_alarm_" + lprobetype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus"));
                                }
                            }
                            else
                            {
                                if (lprobeunit.Text == "1")
                                {
                                    ptr.BackgroundImage = (System.Drawing.Bitmap)WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_small_" + lprobetype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus"));
                                }
                                else
                                {
                                    ptr.BackgroundImage = (System.Drawing.Bitmap)WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_small_f_" + lprobetype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus"));
                                }
                            }
                        }
                        else
                        {
                            // Any other non-zero code, other than 3 and 4, uses the red images.
                            if (lprobeunit.Text == "1")
                            {
                                ptr.BackgroundImage = (System.Drawing.Bitmap)WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_small_red_" + lprobetype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus"));
                            }
                            else
                            {
                                ptr.BackgroundImage = (System.Drawing.Bitmap)WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_small_f_red_" + lprobetype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus"));
                            }
                        }
                    }
                    else
                    {
                        // The list view has no preview image, so the code is shown as text in
                        // errormess instead.
                        if (l.Text == "2")
                        {
                            errormess.Text = "Reading out of range";

                        }
                        else if (l.Text == "3")
                        {
                            errormess.Text = "Connect Probe";

                        }
                        else if (l.Text == "4")
                        {
                            errormess.Text = "Awaiting Reading";

                        }
                        else
                        {
                            // Codes with no listed message, "1" among them, show "----".
                            errormess.Text = "----";

                        }

                        // The message is hidden while the sync box is checked and shown otherwise.
                        if (ch.Checked)
                        {
                            errormess.Visible = false;
                        }
                        else
                        {
                            errormess.Visible = true;
                        }
                    }
                }
                else
                {
                    // The grid uses the larger sensor_med_ images, but a checked sync box still
                    // sets the small sync image.
                    if (ch.Checked)
                    {
                        ptr.BackgroundImage = WiFi_TH.Properties.Resources.sensor_small_sync;
                    }
                    else if (l.Text == "3")
                    {
                        if (lprobeunit.Text == "1")
                        {
                            ptr.BackgroundImage = (System.Drawing.Bitmap)WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_med_np_" + lprobetype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus"));
                        }
                        else
                        {
                            ptr.BackgroundImage = (System.Drawing.Bitmap)WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_med_f_np_" + lprobetype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus"));
                        }
                    }
                    else if (l.Text == "4")
                    {
                        if (lalarm.Text == "On")
                        {
                            if (lprobeunit.Text == "1")
                            {
                                ptr.BackgroundImage = (System.Drawing.Bitmap)WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_med_alarm_" + lprobetype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus"));
                            }
                            else
                            {
                                ptr.BackgroundImage = (System.Drawing.Bitmap)WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_med_f_alarm_" + lprobetype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus"));
                            }
                        }
                        else
                        {
                            if (lprobeunit.Text == "1")
                            {
                                ptr.BackgroundImage = (System.Drawing.Bitmap)WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_med_" + lprobetype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus"));
                            }
                            else
                            {
                                ptr.BackgroundImage = (System.Drawing.Bitmap)WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_med_f_" + lprobetype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus"));
                            }
                        }
                    }
                    else
                    {
                        if (lprobeunit.Text == "1")
                        {
                            ptr.BackgroundImage = (System.Drawing.Bitmap)WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_med_red_" + lprobetype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus"));
                        }
                        else
                        {
                            ptr.BackgroundImage = (System.Drawing.Bitmap)WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_med_f_red_" + lprobetype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus"));
                        }
                    }   
                }
            }
            else
            {
                // Code "0" means no error, so only the sync and alarm states choose the image.
                if (globalclass.sensorview != "grid")
                {
                    if (globalclass.sensorview != "list")
                    {
                        if (ch.Checked)
                        {
                            ptr.BackgroundImage = WiFi_TH.Properties.Resources.sensor_small_sync;
                        }
                        else if (lalarm.Text == "On")
                        {
                            if (lprobeunit.Text == "1")
                            {
                                ptr.BackgroundImage = (System.Drawing.Bitmap)WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_small_alarm_" + lprobetype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus"));
                            }
                            else
                            {
                                ptr.BackgroundImage = (System.Drawing.Bitmap)WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_small_f_alarm_" + lprobetype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus"));
                            }
                        }
                        else
                        {
                            if (lprobeunit.Text == "1")
                            {
                                ptr.BackgroundImage = (System.Drawing.Bitmap)WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_small_" + lprobetype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus"));
                            }
                            else
                            {
                                ptr.BackgroundImage = (System.Drawing.Bitmap)WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_small_f_" + lprobetype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus"));
                            }
                        }
                    }
                    else
                    {
                        // In the list view, code "0" just hides any earlier error message.
                        errormess.Visible = false;
                    }
                }
                else 
                {
                    // Grid view with code "0": sensor_med_ images, with the same sync, alarm and
                    // unit rules as the small view.
                    if (ch.Checked)
                    {
                        ptr.BackgroundImage = WiFi_TH.Properties.Resources.sensor_small_sync;
                    }
                    else if (lalarm.Text == "On")
                    {
                        if (lprobeunit.Text == "1")
                        {
                            ptr.BackgroundImage = (System.Drawing.Bitmap)WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_med_alarm_" + lprobetype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus"));
                        }
                        else
                        {
                            ptr.BackgroundImage = (System.Drawing.Bitmap)WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_med_f_alarm_" + lprobetype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus"));
                        }
                    }
                    else
                    {
                        if (lprobeunit.Text == "1")
                        {
                            ptr.BackgroundImage = (System.Drawing.Bitmap)WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_med_" + lprobetype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus"));
                        }
                        else
                        {
                            ptr.BackgroundImage = (System.Drawing.Bitmap)WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_med_f_" + lprobetype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus"));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates one sensor's preview when its tempunit_ label changes, then hands over to
        /// errorcode_TextChanged.
        /// </summary>
        private void tempunit_TextChanged(object sender, EventArgs e)
        {
            Label l = (Label)sender;
            // The sensor number is the text after the first "_" in the label's name, used to find
            // sibling controls.
            string sensorno = l.Name.Substring(l.Name.IndexOf("_") + 1);
            // tempunit_ sits inside sensorprev_, so the preview panel and the other sensor
            // controls are found from innerPanel by name.
            Panel ptr = (Panel)innerPanel.Controls["sensor_" + sensorno].Controls["sensorprev_" + sensorno];
            Label lprobetype = (Label)innerPanel.Controls["sensor_" + sensorno].Controls["sensortype_" + sensorno];
            CheckBox ch = (CheckBox)innerPanel.Controls["sensor_" + sensorno].Controls["insync_" + sensorno];

            // Runs in every view except list and picks the plain sensor_small_ image for the new
            // unit. errorcode_TextChanged then redraws it for the view, the error code and the
            // alarm, so the grid keeps its sensor_med_ images and an error or alarm image stays.
            if (globalclass.sensorview != "list")
            {
                if (ch.Checked)
                {
                    // A checked sync box takes priority over the unit.
                    ptr.BackgroundImage = WiFi_TH.Properties.Resources.sensor_small_sync;
                }
                else if (l.Text == "1")
                {
                    // Unit "1" selects the image name without "_f_", and any other text selects
                    // the "_f_" variant, the same rule errorcode_TextChanged uses.
                    ptr.BackgroundImage = (System.Drawing.Bitmap)WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_small_" + lprobetype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus"));
                }
                else
                {
                    ptr.BackgroundImage = (System.Drawing.Bitmap)WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_small_f_" + lprobetype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus"));
                }
            }
            // Passes this sensor's errorcode_ text box as the sender, because
            // errorcode_TextChanged gets the sensor number from the sender's name. The null
            // EventArgs is never read there. In the list view this call is the only update, and it
            // refreshes the error message.
            errorcode_TextChanged(((TextBox)(innerPanel.Controls["sensor_" + sensorno].Controls["errorcode_" + sensorno])), null);
        }
    }
}
