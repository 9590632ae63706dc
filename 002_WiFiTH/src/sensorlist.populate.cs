/*
 * Rebuilds the sensor display inside innerPanel from the database. populatesensors first stops the
 * timers and disposes the old controls. It then loads every sensor row, replaces names from
 * sensorsup where a match exists, and turns the last reading into display strings. From those it
 * builds one row per sensor in "normal" or "list" view, or a grid of icon tiles in any other view.
 * Every control is named as a prefix plus "_" plus the sensor number so it can be found later by
 * name, and hidden labels, text boxes and check boxes hold per-sensor state behind change
 * handlers; at the end the selection marks are restored, nextreadtimer is restarted and
 * updatesensors runs before the form is unfrozen, with fractiondigits supplying the digit counts
 * for the half-degree rounding.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;
using WiFi_TH.Properties;
using System.Data.OleDb;
using System.Management;
using System.Web.Services;
using CustomControls;
using System.Data.SqlServerCe;
using System.Globalization;
namespace WiFi_TH
{
    partial class sensorlist
    {
        /// <summary>
        /// Returns true whenever it reaches the end; no path returns false, and a failing query,
        /// cast outside the guarded blocks or resource lookup propagates as an exception. The
        /// orderby argument is not read; row order comes only from the "order by so" in the sensors
        /// query.
        /// </summary>
        private bool populatesensors(int orderby)
        {
            // The form stays frozen through the parent's FormFreezer for the whole rebuild and is
            // only unfrozen as the very last step, after updatesensors has run against the new
            // controls.
            m_parent.ff = new FormFreezer(this, m_parent, true);
            // nextreadtimer stays off while controls are destroyed and recreated, and is
            // re-enabled only once every sensor's controls exist, so a tick never meets a
            // half-built panel.
            nextreadtimer.Enabled = false;
            // adj scales every layout number against a design width of 754 units. Example: an
            // innerPanel 1131 pixels wide gives adj 1.5, so a row 734 units wide becomes 1101
            // pixels. Convert.ToInt32 rounds each scaled value to the nearest integer, with exact
            // halves going to the even number.
            Double adj = Convert.ToDouble(innerPanel.Width, CultureInfo.InvariantCulture) / Convert.ToDouble(754, CultureInfo.InvariantCulture);
            // top and left are the running position for the next row or tile; left is only
            // advanced by the icon layout, and top is in unscaled units there but in pixels for
            // rows.
            int top = 0;
            int left = 15;
            string temp = "";
            string tempdec = "";
            string humid = "";

            // Grid view starts 15 units lower; the icon branch multiplies top by adj when placing
            // tiles, so this offset is scaled with everything else.
            if (globalclass.sensorview == "grid")
            {
                top = top + 15;
            }
            // The loop runs backwards because disposing a control also removes it from its
            // parent's collection; walking forwards would shift the indexes and skip every other
            // control. Clear then empties whatever remains.
            for (int i = innerPanel.Controls.Count - 1; i >= 0; i--)
            {
                innerPanel.Controls[i].Dispose();
            }
            innerPanel.Controls.Clear();
            // A previous load left tables in ds. readtimer is turned off and stopped is set before
            // the rows are cleared; stopped only returns to false at the end of this method, once
            // the new controls exist.
            if (ds.Tables.Count > 0)
            {
                readtimer.Enabled = false;
                stopped = true;
                ds.Clear();
                ds.Dispose();
            }
            // sensorsup holds replacement names keyed by sensorid; they are copied over the sensor
            // rows inside the main loop.
            DataSet dssup = new DataSet();
            OleDbDataAdapter t4 = new OleDbDataAdapter("SELECT sensorsup.sensorid, sensorsup.sensorname from sensorsup", globalclass.dbconn);
            t4.Fill(dssup);
            t4.Dispose();
            // The column order of this SELECT is relied on by index throughout: 0 sensorid, 1
            // macaddress, 2 sensorname, 4 sensorno, 5 so, 8 tempunit, 18 updated, 25 insync, 26
            // sensortype. sensorno, index 4, is the suffix of every control name built below, so
            // two rows with the same sensorno would produce controls with the same names.
            OleDbDataAdapter t3 = new OleDbDataAdapter("SELECT sensors.sensorid, sensors.macaddress, sensors.sensorname, sensors.ipaddress, sensors.sensorno, sensors.so, sensors.sampleperiod, sensors.dateadded, sensors.tempunit, sensors.tempmaxalarm, sensors.tempminalarm, sensors.humidmaxalarm, sensors.humidminalarm, sensors.rssi, sensors.battery, sensors.alarmon, sensors.alarmon as padit, sensors.nosamples, sensors.updated, sensors.tempmax, sensors.tempmin, sensors.humidmax, sensors.humidmin, sensors.humidalarmhold, sensors.tempalarmhold, sensors.insync, sensors.sensortype, sensors.noprobe, sensors.temperature, sensors.humidity, sensors.maxreaddate, sensors.maxrecdate, sensors.maxsamplestart, sensors.errorcode, sensors.resetalarm from sensors order by so", globalclass.dbconn);
            // On the first call Fill creates the first table in ds; on later calls ds.Clear has
            // kept the table and removed only its rows, so the same table is refilled.
            t3.Fill(ds);
            // r counts the sensors placed; it is incremented in both layouts but not otherwise
            // read in this method.
            int r = 0;

            // The fonts are created once and shared by every label of every sensor: ff and fg for
            // names and MAC addresses, the WIFI-TH-LCD sizes for the readings shown in previews
            // and tiles.
            System.Drawing.Font ff = new System.Drawing.Font("Franklin Gothic Medium", 10);
            System.Drawing.Font fg = new System.Drawing.Font("Franklin Gothic Medium", 8);

            System.Drawing.Font fcontlcd = new System.Drawing.Font("WIFI-TH-LCD", 12);
            System.Drawing.Font fmalcd = new System.Drawing.Font("WIFI-TH-LCD", 10);
            System.Drawing.Font fcontlcd2 = new System.Drawing.Font("WIFI-TH-LCD", 11);
            System.Drawing.Font fmalcd2 = new System.Drawing.Font("WIFI-TH-LCD", 7);
            System.Drawing.Font smalllcd = new System.Drawing.Font("WIFI-TH-LCD", 9);
            // selectsensor gets one slot per sensor row, all zero; a zero entry means "not
            // selected" in the marking pass after the loop.
            selectsensor = new int[ds.Tables[0].Rows.Count];

            // testpan is a hidden 100 by 100 gray panel named "alarmfloat". It is added to the
            // form's own Controls rather than innerPanel, so the disposal loop above does not
            // reach it.
            System.Windows.Forms.Panel testpan = new System.Windows.Forms.Panel();
            testpan.Width = 100;
            testpan.Height = 100;
            testpan.BackColor = Color.Gray;
            testpan.Name = "alarmfloat";
            Controls.Add(testpan);
            testpan.Visible = false;
            bool data;
            // One pass per sensor row in "so" order: merge the override name, derive temp, tempdec
            // and humid, apply the per-type rounding, then build that sensor's controls for the
            // current view.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // maxso is overwritten on each row, so it ends up holding the so value of the last
                // row, which with the ascending "order by so" is the last in that order.
                maxso = Convert.ToInt32(dr[5]);
                DateTime readtime;
                float tempget;
                int humidget;

                // The first sensorsup row with a matching sensorid replaces the name in column 2,
                // and break ignores any later duplicate. The edit changes only the in-memory
                // DataRow; nothing in this method writes it back to the database.
                foreach (DataRow drsup in dssup.Tables[0].Rows)
                {
                    if (Convert.ToInt32(drsup[0]) == Convert.ToInt32(dr[0]))
                    {
                        dr.BeginEdit();
                        dr[2] = drsup[1];
                        dr.EndEdit();
                        break;
                    }
                }

                // The strings are reset for each row so a sensor without a reading never shows the
                // previous sensor's values.
                temp = "";
                tempdec = "";
                humid = "";

                // -100 marks "no reading": formatting below runs only when tempget is above it,
                // and the lastread box is filled only when data is true.
                data = false;
                readtime = new DateTime();
                tempget = -100;
                humidget = -100;

                // The casts unbox, so the row must hold exactly a DateTime, a float and an int.
                // Any other type, or a null maxrecdate or humidity next to a non-null temperature,
                // throws and jumps to noread with all three strings still empty and data still
                // false.
                if (dr["temperature"] != System.DBNull.Value)
                {
                    try
                    {
                        readtime = (DateTime)dr["maxrecdate"];
                        tempget = (float)dr["temperature"];
                        humidget = (int)dr["humidity"];
                        data = true;
                    }
                    catch
                    {
                        goto noread;
                    }
                }
                DataSet readingrow = new DataSet();
                try
                {
                    // Splits the reading into the whole part temp and the decimal digits tempdec.
                    // ToString uses the current culture, so a comma separator is replaced with a
                    // dot before the split. Example: 21.5 in Celsius gives temp "21" and tempdec
                    // "5"; -3.25 gives "-3" and "25".
                    if (tempget > -100)
                    {
                        if (tempget.ToString().Replace(",", ".").Contains("."))
                        {
                            // Column 8 is tempunit; 1 keeps the stored Celsius value, and any
                            // other value converts it with ctof first and splits the converted
                            // number in the same way.
                            if (Convert.ToInt32(dr[8]) == 1)//celcius
                            {
                                temp = tempget.ToString().Replace(",", ".").Substring(0, tempget.ToString().Replace(",", ".").IndexOf('.'));
                                tempdec = tempget.ToString().Replace(",", ".").Substring(tempget.ToString().Replace(",", ".").IndexOf('.') + 1);
                            }
                            else
                            {
                                // The converted value is a double, so its string can have a
                                // different number of decimal digits from the float; the dot split
                                // is done again on that new string.
                                double tempfahr = ctof(Convert.ToDouble(tempget, CultureInfo.InvariantCulture));
                                
                                if (tempfahr.ToString().Replace(",", ".").Contains("."))
                                {
                                    temp = tempfahr.ToString().Replace(",", ".").Substring(0, tempfahr.ToString().Replace(",", ".").IndexOf('.'));
                                    tempdec = tempfahr.ToString().Replace(",", ".").Substring(tempfahr.ToString().Replace(",", ".").IndexOf('.') + 1);
                                }
                                else
                                {
                                    temp = tempfahr.ToString();
                                    tempdec = "";
                                }

                                
                            }
                        }
                        else
                        {
                            // A reading with no decimal separator is shown whole with an empty
                            // tempdec in Celsius; for other units the converted value is still
                            // checked for decimals, since the conversion can produce them.
                            if (Convert.ToInt32(dr[8]) == 1)  //celcius
                            {
                                
                                temp = tempget.ToString();
                                tempdec = "";
                                

                            }
                            else
                            {
                                double tempfahr = ctof(Convert.ToDouble(tempget, CultureInfo.InvariantCulture));
                                if (tempfahr.ToString().Replace(",", ".").Contains("."))
                                {
                                    temp = tempfahr.ToString().Replace(",", ".").Substring(0, tempfahr.ToString().Replace(",", ".").IndexOf('.'));
                                    tempdec = tempfahr.ToString().Replace(",", ".").Substring(tempfahr.ToString().Replace(",", ".").IndexOf('.') + 1);
                                }
                                else
                                {
                                    temp = tempfahr.ToString();
                                    tempdec = "";
                                }

                            }

                        }
                        // humid is set only inside the reading block, so a sensor without a
                        // temperature also shows no humidity; the value is shown as a plain
                        // integer.
                        humid = humidget.ToString();
                    }
                }
                catch
                {
                    // Any failure while formatting blanks all three strings, so the sensor shows
                    // no reading rather than a partly formatted one.
                    temp = "";
                    tempdec = "";
                    humid = "";
                }



                // noread is the jump target of a failed cast above; at that point tempdec is
                // empty, so the rounding is skipped and only the alert check and the control
                // building follow.
                noread:
                if (tempdec != "")
                {
                    // el-wifi-th readings are shown to the nearest half degree. tempdec is
                    // taken in tenths: 3 to 7 become 5; 8 or more move the whole part one away
                    // from zero and drop the decimal; 0 to 2 drop it. Example: 21.4 shows 21.5,
                    // 21.8 shows 22 and 21.2 shows 21.
                    if (dr[26].ToString().ToLower() == "el-wifi-th")
                    {
                        // fractiondigits keeps one place here: "25" gives 2.5, rounded away from
                        // zero to 3, so 21.25 displays as 21.5; "96" gives 9.6, rounded to 10,
                        // which counts as 8 or more and shows 22.
                        int tenths = fractiondigits(tempdec, 1);
                        if (tenths >= 3 && tenths <= 7)
                        {
                            tempdec = "5";
                        }
                        else if (tenths >= 8)
                        {
                            tempdec = "";
                            // Stepping away from zero matters for negatives: -0.9 gives temp "-0",
                            // which starts with "-", so the result is 0 - 1 = -1. Convert.ToInt16
                            // limits temp to the short range.
                            temp = (Convert.ToInt16(temp) + (temp.StartsWith("-") ? -1 : 1)).ToString();
                        }
                        else
                        {
                            tempdec = "";
                        }
                    }
                    else if (dr[26].ToString().ToLower() == "el-wifi-th+" && globalclass.sensorview != "list")
                    {
                        // el-wifi-th+ readings are rounded to half degrees the same way but
                        // measured in hundredths, and only outside list view; list view keeps the
                        // full decimal. Examples: 21.25 gives 25 and shows 21, 21.3 gives 30 and
                        // shows 21.5, 21.72 gives 72 and shows 22.
                        int hundredths = fractiondigits(tempdec, 2);
                        if (hundredths >= 30 && hundredths <= 70)
                        {
                            tempdec = "5";
                        }
                        else if (hundredths >= 71)
                        {
                            tempdec = "";
                            temp = (Convert.ToInt16(temp) + (temp.StartsWith("-") ? -1 : 1)).ToString();
                        }
                        else
                        {
                            tempdec = "";
                        }
                    }

                }
                // Sensors of type el-wifi-alert never display a reading, whatever the database
                // holds, so their value labels below are created empty.
                if (dr[26].ToString().ToLower() == "el-wifi-alert")
                {
                    temp = "";
                    tempdec = "";
                    humid = "";
                }
                // "normal" and "list" both build one full-width row panel per sensor, differing
                // only in height and vertical offsets; every other view value builds icon tiles in
                // the else branch.
                if (globalclass.sensorview == "normal" || globalclass.sensorview == "list")
                {
                    r++;
                    System.Windows.Forms.Panel bigpan = new System.Windows.Forms.Panel();

                    // A row is 55 units high in list view and 100 in normal view; the same amounts
                    // are added to top after the divider line, so rows stack without gaps or
                    // overlap.
                    bigpan.Width = Convert.ToInt32(734 * adj);
                    if (globalclass.sensorview == "list")
                    {
                        bigpan.Height = Convert.ToInt32(55 * adj);
                    }
                    else
                    {
                        bigpan.Height = Convert.ToInt32(100 * adj);
                    }
                    // 61,59,60 is the colour of an unselected row; the marking pass after the loop
                    // darkens selected rows to 45,45,45.
                    bigpan.BackColor = Color.FromArgb(61, 59, 60);
                    bigpan.Left = 0;
                    bigpan.Top = top;
                    // The row panel is named "sensor_" plus sensorno; the marking pass after the
                    // loop finds it, and its "selected_" radio image, through these names.
                    bigpan.Name = "sensor_" + dr[4].ToString();
                    // Click and MouseDown go to the same two handlers on almost every child
                    // control, so clicking anywhere on the row has the same effect as clicking the
                    // row panel.
                    bigpan.Click += new EventHandler(sensorrow_click);
                    bigpan.MouseDown += new MouseEventHandler(sensorrow_MouseDown);
                    bigpan.Cursor = Cursors.Hand;
                    // Types containing "alert" get contextMenuStrip2 and all others
                    // contextMenuStrip1; the same test is repeated for each clickable child below
                    // so the right-click menu matches wherever the user clicks.
                    if (dr[26].ToString().ToLower().Contains("alert"))//alert
                    {
                        bigpan.ContextMenuStrip = contextMenuStrip2;
                    }
                    else
                    {
                        bigpan.ContextMenuStrip = contextMenuStrip1;
                    }
                    // The radio image starts as "radio_off"; the marking pass switches it to
                    // "radio_on" for selected sensors.
                    System.Windows.Forms.PictureBox select = new System.Windows.Forms.PictureBox();
                    select.Image = Config.getImg("radio_off");
                    select.SizeMode = PictureBoxSizeMode.StretchImage;
                    select.Width = Convert.ToInt32(13 * adj);
                    select.Height = Convert.ToInt32(13 * adj);
                    select.Left = Convert.ToInt32(18 * adj);
                    if (globalclass.sensorview == "list")
                    {
                        select.Top = Convert.ToInt32(23 * adj);

                    }
                    else
                    {
                        select.Top = Convert.ToInt32(43 * adj);
                    }
                    select.Name = "selected_" + dr[4].ToString();
                    select.Click += new EventHandler(sensorrow_click);
                    select.MouseDown += new MouseEventHandler(sensorrow_MouseDown);

                    select.Cursor = Cursors.Hand;
                    if (dr[26].ToString().ToLower().Contains("alert"))//alert
                    {
                        select.ContextMenuStrip = contextMenuStrip2;
                    }
                    else
                    {
                        select.ContextMenuStrip = contextMenuStrip1;
                    }
                    bigpan.Controls.Add(select);
                    // This hidden one-pixel label only stores the sensor type text under
                    // "sensortype_" plus sensorno, so the type can be read back from the control
                    // tree.
                    System.Windows.Forms.Label text = new System.Windows.Forms.Label();
                    text.Text = dr[26].ToString();
                    text.UseMnemonic = false;
                    text.Font = ff;
                    text.ForeColor = gr;
                    text.BackColor = Color.Transparent;
                    text.AutoSize = false;
                    if (globalclass.sensorview == "list")
                    {
                        text.Top = 10;
                    }
                    else
                    {
                        text.Top = 30;
                    }
                    text.Left = 1;
                    text.Width = 1;
                    text.Name = "sensortype_" + dr[4].ToString();
                    text.Visible = false;
                    bigpan.Controls.Add(text);

                    System.Windows.Forms.PictureBox image = new System.Windows.Forms.PictureBox();
                    image.Width = Convert.ToInt32(31 * adj);
                    image.Height = Convert.ToInt32(33 * adj);
                    image.Left = Convert.ToInt32(35 * adj);
                    if (globalclass.sensorview == "list")
                    {
                        image.Top = Convert.ToInt32(13 * adj);
                    }
                    else
                    {
                        image.Top = Convert.ToInt32(33 * adj);
                    }
                    // The roundel resource name is built from the type: lowercased, "el-wifi-"
                    // removed and "+" spelled "plus", so "EL-WiFi-TH+" looks up "round_thplus".
                    // ResourceManager.GetObject returns null for an unknown name, leaving the box
                    // without an image.
                    image.Image = (Bitmap)WiFi_TH.Properties.Resources.ResourceManager.GetObject("round_" + dr[26].ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus").Replace("+", "plus"));
                    image.SizeMode = PictureBoxSizeMode.StretchImage;
                    image.Name = "styperoundel_" + dr[4].ToString();
                    image.Click += new EventHandler(sensorrow_click);
                    image.MouseDown += new MouseEventHandler(sensorrow_MouseDown);
                    // When the software name is "Wireless Setup" the type roundel is hidden but
                    // still created, so lookups by its name keep working.
                    if (Config.softwarename == "Wireless Setup")
                    {
                        image.Visible = false;
                    }
                    bigpan.Controls.Add(image);
                    text = new System.Windows.Forms.Label();
                    // Column 2 is the sensor name, already replaced by any sensorsup override;
                    // UseMnemonic is off so an ampersand in a name is shown rather than taken as
                    // an access key.
                    text.Text = dr[2].ToString();
                    text.UseMnemonic = false;
                    text.Font = ff;
                    text.ForeColor = gr;
                    text.BackColor = Color.Transparent;
                    text.AutoSize = false;
                    if (globalclass.sensorview == "list")
                    {
                        text.Top = Convert.ToInt32(10 * adj);
                    }
                    else
                    {
                        text.Top = Convert.ToInt32(30 * adj);
                    }
                    text.Left = Convert.ToInt32(70 * adj);
                    text.Width = Convert.ToInt32(125 * adj);
                    text.Name = "sensorname_" + dr[4].ToString();
                    text.TextAlign = ContentAlignment.MiddleLeft;
                    text.Click += new EventHandler(sensorrow_click);
                    text.MouseDown += new MouseEventHandler(sensorrow_MouseDown);
                    text.Cursor = Cursors.Hand;
                    if (dr[26].ToString().ToLower().Contains("alert"))//alert
                    {
                        text.ContextMenuStrip = contextMenuStrip2;
                    }
                    else
                    {
                        text.ContextMenuStrip = contextMenuStrip1;
                    }
                    bigpan.Controls.Add(text);
                    // nametext keeps a reference to the name label so it can be brought to the
                    // front after all later row controls are added.
                    System.Windows.Forms.Label nametext = text;
                    text = new System.Windows.Forms.Label();
                    // Column 1 is the MAC address, shown in the smaller fg font just under the
                    // name.
                    text.Text = dr[1].ToString();
                    text.Font = fg;
                    text.ForeColor = gr;
                    text.BackColor = Color.Transparent;
                    text.AutoSize = false;
                    if (globalclass.sensorview == "list")
                    {
                        text.Top = Convert.ToInt32(25 * adj);
                    }
                    else
                    {
                        text.Top = Convert.ToInt32(45 * adj);
                    }
                    text.Left = Convert.ToInt32(70 * adj);
                    text.Width = Convert.ToInt32(105 * adj);
                    text.Name = "sensormac_" + dr[4].ToString();
                    text.TextAlign = ContentAlignment.MiddleLeft;
                    text.Click += new EventHandler(sensorrow_click);
                    text.MouseDown += new MouseEventHandler(sensorrow_MouseDown);
                    text.Cursor = Cursors.Hand;
                    if (dr[26].ToString().ToLower().Contains("alert"))//alert
                    {
                        text.ContextMenuStrip = contextMenuStrip2;
                    }
                    else
                    {
                        text.ContextMenuStrip = contextMenuStrip1;
                    }
                    bigpan.Controls.Add(text);
                    // The signal and battery icons get no image here; only their names, sizes and
                    // explanatory tooltips are set.
                    System.Windows.Forms.PictureBox signal = new System.Windows.Forms.PictureBox();
                    signal.Name = "signalstr_" + dr[4].ToString();
                    signal.SizeMode = PictureBoxSizeMode.StretchImage;
                    signal.Click += new EventHandler(sensorrow_click);
                    signal.MouseDown += new MouseEventHandler(sensorrow_MouseDown);
                    signal.Width = Convert.ToInt32(34 * adj);
                    signal.Height = Convert.ToInt32(27 * adj);
                    signal.Left = Convert.ToInt32(198 * adj);
                    if (globalclass.sensorview == "list")
                    {
                        signal.Top = Convert.ToInt32(15 * adj);
                    }
                    else
                    {
                        signal.Top = Convert.ToInt32(35 * adj);
                    }
                    toolTip1.SetToolTip(signal, "Signal Strength, 1 bar = low, 5 bars = full");
                    bigpan.Controls.Add(signal);
                    // This "battery_" label and the "signal_" label below are hidden and both
                    // raise battery_TextChanged when their text is set, so writing a value into
                    // either one runs that handler.
                    text = new System.Windows.Forms.Label();
                    text.Font = ff;
                    text.ForeColor = gr;
                    text.BackColor = Color.Transparent;
                    text.TextChanged += new EventHandler(battery_TextChanged);
                    GetRandomInt(1, 100);
                    text.Name = "battery_" + dr[4].ToString();
                    text.AutoSize = false;
                    text.Top = 10;
                    text.Left = 250;
                    text.Width = 50;
                    text.TextAlign = ContentAlignment.MiddleCenter;
                    text.Click += new EventHandler(sensorrow_click);
                    text.MouseDown += new MouseEventHandler(sensorrow_MouseDown);
                    text.Cursor = Cursors.Hand;
                    if (dr[26].ToString().ToLower().Contains("alert"))//alert
                    {
                        text.ContextMenuStrip = contextMenuStrip2;
                    }
                    else
                    {
                        text.ContextMenuStrip = contextMenuStrip1;
                    }
                    text.Visible = false;
                    bigpan.Controls.Add(text);
                    // Hidden text boxes and check boxes at fixed pixel positions store per-sensor
                    // values inside the row: batterych starts empty, resetalarm copies the
                    // database column (an empty string when null), lastread holds the time of the
                    // last record.
                    System.Windows.Forms.TextBox hidden = new System.Windows.Forms.TextBox();
                    hidden.Name = "batterych_" + dr[4].ToString();
                    hidden.Left = 250;
                    hidden.Width = 5;
                    hidden.Top = 10;
                    hidden.Text = "";
                    hidden.Visible = false;
                    bigpan.Controls.Add(hidden);
                    hidden = new System.Windows.Forms.TextBox();
                    hidden.Name = "resetalarm_" + dr[4].ToString();
                    hidden.Left = 250;
                    hidden.Width = 5;
                    hidden.Top = 10;
                    hidden.Text = dr["resetalarm"].ToString();
                    hidden.Visible = false;
                    bigpan.Controls.Add(hidden);
                    hidden = new System.Windows.Forms.TextBox();
                    hidden.Name = "lastread_" + dr[4].ToString();
                    hidden.Left = 250;
                    hidden.Width = 5;
                    hidden.Top = 10;
                    // lastread is filled only when all three casts succeeded; otherwise it stays
                    // empty rather than showing DateTime's default value.
                    if (data)
                    {
                        hidden.Text = readtime.ToString();
                    }
                    else
                    {
                        hidden.Text = "";
                    }
                    hidden.Visible = false;
                    bigpan.Controls.Add(hidden);
                    // The handler is attached before Checked is set to false; a new CheckBox is
                    // already unchecked, so this assignment raises no CheckedChanged event.
                    CheckBox insync = new CheckBox();
                    insync.Name = "insync_" + dr[4].ToString();
                    insync.Left = 250;
                    insync.Top = 10;
                    insync.CheckedChanged += new EventHandler(insync_CheckedChanged);
                    insync.Visible = false;
                    bigpan.Controls.Add(insync);
                    insync.Checked = false;
                    // noprobe starts unchecked; noprobe_CheckedChanged runs only when something
                    // later changes its state.
                    CheckBox noprobe = new CheckBox();
                    noprobe.Name = "noprobe_" + dr[4].ToString();
                    noprobe.Left = 250;
                    noprobe.Top = 10;
                    noprobe.CheckedChanged += new EventHandler(noprobe_CheckedChanged);
                    noprobe.Visible = false;
                    bigpan.Controls.Add(noprobe);
                    // errorcode starts empty; setting its text later raises errorcode_TextChanged.
                    hidden = new System.Windows.Forms.TextBox();
                    hidden.Name = "errorcode_" + dr[4].ToString();
                    hidden.Left = 250;
                    hidden.Top = 10;
                    hidden.Width = 20;
                    hidden.Height = 10;
                    hidden.TextChanged += new EventHandler(errorcode_TextChanged);
                    hidden.Visible = false;
                    bigpan.Controls.Add(hidden);
                    // The battery level image sits at 287 units, between the signal icon at 198
                    // and the alarm column.
                    System.Windows.Forms.PictureBox battery = new System.Windows.Forms.PictureBox();

                    battery.Name = "batterylev_" + dr[4].ToString();

                    battery.SizeMode = PictureBoxSizeMode.StretchImage;
                    battery.Click += new EventHandler(sensorrow_click);
                    battery.MouseDown += new MouseEventHandler(sensorrow_MouseDown);
                    battery.Width = Convert.ToInt32(43 * adj);
                    battery.Height = Convert.ToInt32(21 * adj);
                    battery.Left = Convert.ToInt32(287 * adj);
                    if (globalclass.sensorview == "list")
                    {
                        battery.Top = Convert.ToInt32(17 * adj);
                    }
                    else
                    {
                        battery.Top = Convert.ToInt32(38 * adj);
                    }
                    toolTip1.SetToolTip(battery, "Battery Strength, 1 bar = low, 5 bars = full, flashing = charging");
                    bigpan.Controls.Add(battery);
                    text = new System.Windows.Forms.Label();
                    text.Font = ff;
                    text.ForeColor = gr;
                    text.BackColor = Color.Transparent;
                    text.Name = "signal_" + dr[4].ToString();
                    text.TextChanged += new EventHandler(battery_TextChanged);
                    text.AutoSize = false;
                    text.Top = 10;
                    text.Left = 175;
                    text.Width = 50;
                    text.TextAlign = ContentAlignment.MiddleCenter;
                    text.Click += new EventHandler(sensorrow_click);
                    text.MouseDown += new MouseEventHandler(sensorrow_MouseDown);
                    text.Cursor = Cursors.Hand;
                    if (dr[26].ToString().ToLower().Contains("alert"))//alert
                    {
                        text.ContextMenuStrip = contextMenuStrip2;
                    }
                    else
                    {
                        text.ContextMenuStrip = contextMenuStrip1;
                    }
                    text.Visible = false;
                    bigpan.Controls.Add(text);
                    // The "nextread_" label is hidden and takes effect through
                    // nextread_TextChanged when its text is changed.
                    text = new System.Windows.Forms.Label();
                    text.Font = ff;
                    text.ForeColor = gr;
                    text.BackColor = Color.Transparent;
                    text.TextChanged += new EventHandler(nextread_TextChanged);
                    text.Name = "nextread_" + dr[4].ToString();
                    text.AutoSize = false;
                    text.Top = 10;
                    text.Left = 309;
                    text.Width = 104;
                    text.TextAlign = ContentAlignment.MiddleCenter;
                    text.Click += new EventHandler(sensorrow_click);
                    text.MouseDown += new MouseEventHandler(sensorrow_MouseDown);

                    text.Cursor = Cursors.Hand;
                    if (dr[26].ToString().ToLower().Contains("alert"))//alert
                    {
                        text.ContextMenuStrip = contextMenuStrip2;
                    }
                    else
                    {
                        text.ContextMenuStrip = contextMenuStrip1;
                    }
                    text.Visible = false;
                    bigpan.Controls.Add(text);
                    // The next-read indicator is a framed panel at 650 units holding three bars,
                    // green, orange and red, all created at the same 5 by 9 unit size and position
                    // and all hidden; only their images differ.
                    System.Windows.Forms.Panel reading = new System.Windows.Forms.Panel();
                    reading.BackgroundImage = Config.getImg("greenprogressframe");
                    reading.BackgroundImageLayout = ImageLayout.Stretch;
                    reading.Width = Convert.ToInt32(54 * adj);
                    reading.Height = Convert.ToInt32(13 * adj);
                    reading.Left = Convert.ToInt32(650 * adj);
                    if (globalclass.sensorview == "list")
                    {
                        reading.Top = Convert.ToInt32(20 * adj);

                    }
                    else
                    {
                        reading.Top = Convert.ToInt32(42 * adj);
                    }
                    reading.Name = "nextreadbar_" + dr[4].ToString();
                    reading.Click += new EventHandler(sensorrow_click);
                    reading.MouseDown += new MouseEventHandler(sensorrow_MouseDown);
                    reading.Cursor = Cursors.Hand;
                    if (dr[26].ToString().ToLower().Contains("alert"))//alert
                    {
                        reading.ContextMenuStrip = contextMenuStrip2;
                    }
                    else
                    {
                        reading.ContextMenuStrip = contextMenuStrip1;
                    }
                    // Under "Wireless Setup" the tooltip describes amber and red only.
                    if (Config.softwarename != "Wireless Setup")
                    {
                        toolTip1.SetToolTip(reading, "Next reading due, green = due soon, amber = slightly overdue, red = very overdue");
                    }
                    else
                    {
                        toolTip1.SetToolTip(reading, "Next reading due, amber = due soon, red = very overdue");
                    }
                    System.Windows.Forms.PictureBox readbar = new System.Windows.Forms.PictureBox();
                    readbar.SizeMode = PictureBoxSizeMode.StretchImage;
                    readbar.Width = Convert.ToInt32(5 * adj);
                    readbar.Top = Convert.ToInt32(2 * adj);
                    readbar.Left = Convert.ToInt32(2 * adj);
                    readbar.Height = Convert.ToInt32(9 * adj);
                    readbar.Name = "nextreadvalgr_" + dr[4].ToString();
                    readbar.Image = Config.getImg("greenprogress");
                    readbar.Visible = false;
                    readbar.BringToFront();
                    reading.Controls.Add(readbar);

                    readbar = new System.Windows.Forms.PictureBox();
                    readbar.SizeMode = PictureBoxSizeMode.StretchImage;
                    readbar.Width = Convert.ToInt32(5 * adj);
                    readbar.Top = Convert.ToInt32(2 * adj);
                    readbar.Left = Convert.ToInt32(2 * adj);
                    readbar.Height = Convert.ToInt32(9 * adj);
                    readbar.Name = "nextreadvalor_" + dr[4].ToString();
                    readbar.Image = Config.getImg("orangeprogress");
                    readbar.Visible = false;
                    readbar.BringToFront();
                    reading.Controls.Add(readbar);

                    readbar = new System.Windows.Forms.PictureBox();
                    readbar.SizeMode = PictureBoxSizeMode.StretchImage;
                    readbar.Width = Convert.ToInt32(5 * adj);
                    readbar.Top = Convert.ToInt32(2 * adj);
                    readbar.Left = Convert.ToInt32(2 * adj);
                    readbar.Height = Convert.ToInt32(9 * adj);
                    readbar.Name = "nextreadvalrd_" + dr[4].ToString();
                    readbar.Image = Config.getImg("redprogress");
                    readbar.Visible = false;
                    readbar.BringToFront();
                    reading.Controls.Add(readbar);
                    bigpan.Controls.Add(reading);
                    // The connection text comes from cons, whose entries read "sensorno,text"; the
                    // number before the first comma is compared with column 4. Example:
                    // "12,Online" gives "Online" for sensor 12. The first match wins, and a sensor
                    // with no entry keeps an empty label.
                    text = new System.Windows.Forms.Label();
                    text.TextChanged += new EventHandler(connect_TextChanged);
                    for (int u = 0; u < cons.Count; u++)
                    {
                        if (Convert.ToInt32(cons[u].ToString().Substring(0, cons[u].ToString().IndexOf(","))) == Convert.ToInt32(dr[4]))
                        {
                            text.Text = cons[u].ToString().Substring(cons[u].ToString().IndexOf(",") + 1).ToString();
                            // Column 18 is "updated"; a value of "1" adds a second line reading
                            // "Setup Pending" below the connection text.
                            if (dr[18] != System.DBNull.Value && dr[18].ToString() == "1")
                            {
                                text.Text = text.Text + Environment.NewLine + "Setup Pending";
                            }
                            break;
                        }
                    }
                    text.Name = "connect_" + dr[4].ToString();
                    text.Font = ff;
                    text.BackColor = Color.Transparent;
                    text.AutoSize = false;
                    if (globalclass.sensorview == "list")
                    {
                        text.Top = Convert.ToInt32(8 * adj);
                        text.Height = Convert.ToInt32(35 * adj);
                    }
                    else
                    {
                        text.Top = Convert.ToInt32(12 * adj);
                        text.Height = Convert.ToInt32(74 * adj);
                    }
                    text.Left = Convert.ToInt32(439 * adj);
                    text.Width = Convert.ToInt32(100 * adj);
                    text.TextAlign = ContentAlignment.MiddleCenter;
                    text.Click += new EventHandler(sensorrow_click);
                    text.MouseDown += new MouseEventHandler(sensorrow_MouseDown);
                    text.Cursor = Cursors.Hand;
                    if (dr[26].ToString().ToLower().Contains("alert"))//alert
                    {
                        text.ContextMenuStrip = contextMenuStrip2;
                    }
                    else
                    {
                        text.ContextMenuStrip = contextMenuStrip1;
                    }
                    // The connection label is shown only in normal view; in list view the reading
                    // panel is placed at 440 units, over the same area.
                    if (globalclass.sensorview == "normal")
                    {
                        text.Visible = true;
                    }
                    else
                    {
                        text.Visible = false;
                    }
                    bigpan.Controls.Add(text);
                    text = new System.Windows.Forms.Label();
                    text.Name = "alarm_" + dr[4].ToString();
                    // The alarm label reacts through alarm_TextChanged; it is hidden only when
                    // both Config.hideSection(10) and Config.hideSection(11) return true.
                    text.TextChanged += new EventHandler(alarm_TextChanged);
                    text.Font = ff;
                    text.BackColor = Color.Transparent;
                    text.AutoSize = false;
                    if (globalclass.sensorview == "list")
                    {
                        text.Top = Convert.ToInt32(14 * adj);
                    }
                    else
                    {
                        text.Top = Convert.ToInt32(38 * adj);
                    }
                    text.Left = Convert.ToInt32(347 * adj);
                    text.Width = Convert.ToInt32(100 * adj);
                    text.TextAlign = ContentAlignment.MiddleCenter;
                    text.Click += new EventHandler(sensorrow_click);
                    text.MouseDown += new MouseEventHandler(sensorrow_MouseDown);
                    if (Config.hideSection(10) && Config.hideSection(11))
                    {
                        text.Visible = false;
                    }
                    string when = "";
                    text.Cursor = Cursors.Hand;
                    if (dr[26].ToString().ToLower().Contains("alert"))//alert
                    {
                        text.ContextMenuStrip = contextMenuStrip2;
                    }
                    else
                    {
                        text.ContextMenuStrip = contextMenuStrip1;
                    }
                    bigpan.Controls.Add(text);

                    // alarmreset starts empty. alarmalready is "1" when the alarmon column is "1",
                    // so the row records that the alarm was already on when it was loaded.
                    hidden = new System.Windows.Forms.TextBox();
                    hidden.Name = "alarmreset_" + dr[4].ToString();
                    hidden.Left = Convert.ToInt32(368 * adj);
                    hidden.Top = Convert.ToInt32(14 * adj);
                    hidden.Width = Convert.ToInt32(10 * adj);
                    hidden.Visible = false;
                    bigpan.Controls.Add(hidden);
                    hidden = new System.Windows.Forms.TextBox();
                    hidden.Name = "alarmalready_" + dr[4].ToString();
                    hidden.Left = Convert.ToInt32(468 * adj);
                    hidden.Top = Convert.ToInt32(14 * adj);
                    hidden.Width = Convert.ToInt32(10 * adj);
                    hidden.Visible = false;
                    if (dr["alarmon"].ToString() == "1")
                    {
                        hidden.Text = "1";
                    }
                    bigpan.Controls.Add(hidden);
                    // The alarm icon starts hidden; its tooltip tells the user to right-click the
                    // row to reset the alarm.
                    System.Windows.Forms.PictureBox alarm = new System.Windows.Forms.PictureBox();
                    alarm.Name = "alarmon_" + dr[4].ToString();
                    alarm.Image = Resources.alarm;
                    alarm.SizeMode = PictureBoxSizeMode.StretchImage;
                    alarm.Click += new EventHandler(sensorrow_click);
                    alarm.MouseDown += new MouseEventHandler(sensorrow_MouseDown);
                    alarm.Width = Convert.ToInt32(37 * adj);
                    alarm.Height = Convert.ToInt32(26 * adj);
                    alarm.Left = Convert.ToInt32(377 * adj);

                    if (globalclass.sensorview == "list")
                    {
                        alarm.Top = Convert.ToInt32(15 * adj);
                    }
                    else
                    {
                        alarm.Top = Convert.ToInt32(36 * adj);
                    }
                    alarm.Visible = false;
                    toolTip1.SetToolTip(alarm, "Alarm triggered, right click to reset alarm\n" + when);

                    bigpan.Controls.Add(alarm);

                    // Bringing the name label to the top of the z-order keeps later siblings in
                    // the row from drawing over it.
                    nametext.BringToFront();
                    // List view shows the readings as plain text in a transparent panel; normal
                    // view uses a pictured preview with LCD-font labels.
                    if (globalclass.sensorview == "list")//list
                    {
                        // prev uses the same "sensorprev_" name as the normal-view preview and the
                        // tile icon panel, so the name finds the reading panel in every layout.
                        System.Windows.Forms.Panel prev = new System.Windows.Forms.Panel();
                        prev.Width = Convert.ToInt32(156 * adj);
                        prev.Height = Convert.ToInt32(40 * adj);
                        prev.BackColor = Color.Transparent;
                        prev.Left = Convert.ToInt32(440 * adj);
                        prev.Top = Convert.ToInt32(3 * adj);
                        prev.Cursor = Cursors.Hand;
                        prev.Name = "sensorprev_" + dr[4].ToString();
                        prev.Click += new EventHandler(sensorrow_click);
                        prev.BringToFront();
                        // Two red messages, "Connect Probe" and "Reading out of range", share one
                        // position and both start hidden.
                        text = new System.Windows.Forms.Label();
                        text.Font = ff;
                        text.BackColor = Color.Transparent;
                        text.ForeColor = rd;
                        text.Left = Convert.ToInt32(4 * adj);
                        text.Top = Convert.ToInt32(11 * adj);
                        text.Width = Convert.ToInt32(154 * adj);
                        text.AutoSize = false;
                        text.Click += new EventHandler(sensorrow_click);
                        text.Name = "noprobemess_" + dr[4].ToString();
                        text.Text = "Connect Probe";
                        text.TextAlign = ContentAlignment.MiddleLeft;
                        text.Visible = false;
                        prev.Controls.Add(text);

                        text = new System.Windows.Forms.Label();
                        text.Font = ff;
                        text.BackColor = Color.Transparent;
                        text.ForeColor = rd;
                        text.Left = Convert.ToInt32(4 * adj);
                        text.Top = Convert.ToInt32(11 * adj);
                        text.Width = Convert.ToInt32(154 * adj);
                        text.AutoSize = false;
                        text.Click += new EventHandler(sensorrow_click);
                        text.Name = "errormess_" + dr[4].ToString();
                        text.Text = "Reading out of range";
                        text.TextAlign = ContentAlignment.MiddleLeft;
                        text.Visible = false;
                        prev.Controls.Add(text);

                        text = new System.Windows.Forms.Label();
                        text.Font = ff;
                        text.BackColor = Color.Transparent;
                        text.ForeColor = gr;
                        text.Left = Convert.ToInt32(2 * adj);
                        text.Top = Convert.ToInt32(11 * adj);
                        text.Width = Convert.ToInt32(68 * adj);
                        text.AutoSize = false;
                        text.Click += new EventHandler(sensorrow_click);
                        text.Name = "sensortemp_" + dr[4].ToString();

                        // The list temperature joins whole and decimal parts with a dot and adds
                        // °C when column 8 is 1 and °F otherwise; for example "21" and "5" become
                        // "21.5°C". The unit is appended only when the label already has text.
                        if (tempdec != "")
                        {
                            text.Text = temp + "." + tempdec;
                        }
                        if (text.Text != null && text.Text != "")
                        {
                            if (Convert.ToInt32(dr[8]) == 1)
                            {
                                text.Text = text.Text + "°C";
                            }
                            else
                            {
                                text.Text = text.Text + "°F";
                            }
                        }

                        text.TextAlign = ContentAlignment.MiddleCenter;
                        text.BringToFront();
                        prev.Controls.Add(text);
                        text = new System.Windows.Forms.Label();
                        text.Font = ff;
                        text.BackColor = Color.Transparent;
                        text.ForeColor = gr;
                        text.Left = Convert.ToInt32(2 * adj);
                        text.Top = Convert.ToInt32(11 * adj);
                        text.Width = Convert.ToInt32(10 * adj);
                        text.AutoSize = false;
                        text.Click += new EventHandler(sensorrow_click);
                        // sensortempremain keeps the decimal digits hidden here, under the same
                        // name the other layouts use.
                        text.Name = "sensortempremain_" + dr[4].ToString();
                        text.Text = tempdec;

                        text.Visible = false;
                        prev.Controls.Add(text);
                        text = new System.Windows.Forms.Label();
                        text.Font = ff;
                        text.BackColor = Color.Transparent;
                        text.ForeColor = gr;
                        text.Left = Convert.ToInt32(90 * adj);
                        text.Top = Convert.ToInt32(11 * adj);
                        text.Width = Convert.ToInt32(68 * adj);
                        text.AutoSize = false;
                        text.Click += new EventHandler(sensorrow_click);
                        text.Name = "sensorhumid_" + dr[4].ToString();

                        // For el-wifi-dtc and any type containing "dtp" the second value is
                        // labelled with the temperature unit instead of " %RH".
                        if (dr[26].ToString().ToLower() == "el-wifi-dtc" || dr[26].ToString().ToLower().Contains("dtp"))
                        {
                            if (Convert.ToInt32(dr[8]) == 1)
                            {
                                text.Text = humid + "°C";
                            }
                            else
                            {
                                text.Text = humid + "°F";
                            }
                        }
                        else
                            text.Text = humid + " %RH";                        
                        text.TextAlign = ContentAlignment.MiddleCenter;
                        // The temperature-only types tp, t, tp+, t+ and tc hide the second value.
                        if (dr[26].ToString().ToLower() == "el-wifi-tp" || dr[26].ToString().ToLower() == "el-wifi-t" || dr[26].ToString().ToLower() == "el-wifi-tp+" || dr[26].ToString().ToLower() == "el-wifi-t+" || dr[26].ToString().ToLower() == "el-wifi-tc")
                        {
                            text.Visible = false;
                        }
                        prev.Controls.Add(text);

                        // The hidden "tempunit_" label stores column 8; tempunit_TextChanged fires
                        // when its text is later rewritten.
                        text = new System.Windows.Forms.Label();
                        text.Visible = false;
                        text.Left = 0;
                        text.Top = 0;
                        text.Text = dr[8].ToString();
                        text.Name = "tempunit_" + dr[4].ToString();
                        text.TextChanged += new EventHandler(tempunit_TextChanged);
                        prev.Controls.Add(text);
                        bigpan.Controls.Add(prev);
                    }
                    else
                    {
                        // The preview image is picked in this order: the sync picture when insync
                        // is true, otherwise "sensor_small_" plus the type key in Celsius or
                        // "sensor_small_f_" plus the key for other units; for example "el-wifi-tp"
                        // in Fahrenheit gives "sensor_small_f_tp".
                        System.Windows.Forms.Panel preview = new System.Windows.Forms.Panel();

                        preview.Width = Convert.ToInt32(74 * adj);
                        preview.Height = Convert.ToInt32(85 * adj);
                        if (Convert.ToBoolean(dr["insync"]))
                        {
                            preview.BackgroundImage = (Bitmap)WiFi_TH.Properties.Resources.sensor_small_sync;
                        }
                        else if (Convert.ToInt32(dr[8]) == 1)
                        {
                            preview.BackgroundImage = (Bitmap)WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_small_" + dr[26].ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus"));
                        }
                        else
                        {
                            preview.BackgroundImage = (Bitmap)WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_small_f_" + dr[26].ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus"));
                        }
                        preview.BackgroundImageLayout = ImageLayout.Stretch;
                        preview.BackColor = Color.Transparent;
                        preview.Left = Convert.ToInt32(546 * adj);
                        preview.Top = Convert.ToInt32(3 * adj);
                        preview.Name = "sensorprev_" + dr[4].ToString();
                        // Alert sensors get no enlarge click, hand cursor or tooltip on the
                        // preview.
                        if (!dr[26].ToString().ToLower().Contains("alert"))
                        {
                            preview.Click += new EventHandler(sensor_Click);
                            toolTip1.SetToolTip(preview, "Click to enlarge sensor view");
                            preview.Cursor = Cursors.Hand;
                        }
                        if (globalclass.sensorview == "list")
                        {
                            preview.Visible = false;
                        }
                        // The temperature font and offset depend on the type: the 10-point fmalcd
                        // for tc, tp+ and t+, smalllcd for dtc and dtp types, fcontlcd for the
                        // rest.
                        text = new System.Windows.Forms.Label();
                        if (dr[26].ToString().ToLower() == "el-wifi-tc" || dr[26].ToString().ToLower() == "el-wifi-tp+" || dr[26].ToString().ToLower() == "el-wifi-t+")
                        {
                            text.Font = fmalcd;
                            text.Top = Convert.ToInt32(18 * adj);
                            text.Left = Convert.ToInt32(3 * adj);
                        }
                        else if (dr[26].ToString().ToLower() == "el-wifi-dtc" || dr[26].ToString().ToLower().Contains("dtp"))
                        {
                            text.Font = smalllcd;
                            text.Top = Convert.ToInt32(16 * adj);
                            text.Left = Convert.ToInt32(2 * adj);
                        }
                        else
                        {
                            text.Font = fcontlcd;
                            text.Top = Convert.ToInt32(16 * adj);
                            text.Left = Convert.ToInt32(2 * adj);

                        }
                        text.ForeColor = Color.Black;
                        text.BackColor = Color.Transparent;
                        text.Width = Convert.ToInt32(48 * adj);
                        text.Height = Convert.ToInt32(30 * adj);
                        text.AutoSize = false;
                        text.Padding = new Padding(0, 0, 0, 0);
                        text.Margin = new Padding(0, 0, 0, 0);
                        text.Name = "sensortemp_" + dr[4].ToString();
                        // By default the large label shows only the whole part and the small
                        // "sensortempremain" label beside it holds the decimals. For tp, t, tp+,
                        // t+ and tc the large label is widened by 10 pixels and shows
                        // "whole.decimal" itself, and the small label is hidden.
                        text.Text = temp;
                        if (!dr[26].ToString().ToLower().Contains("alert"))
                        {
                            text.Click += new EventHandler(sensor_Click);

                        }
                        if (dr[26].ToString().ToLower() == "el-wifi-dtc" || dr[26].ToString().ToLower().Contains("dtp"))
                        {
                            text.Width = text.Width + Convert.ToInt32(7 * adj);
                        }
                        text.TextAlign = ContentAlignment.MiddleRight;
                        if (dr[26].ToString().ToLower() == "el-wifi-tp" || dr[26].ToString().ToLower() == "el-wifi-t" || dr[26].ToString().ToLower() == "el-wifi-tp+" || dr[26].ToString().ToLower() == "el-wifi-t+" || dr[26].ToString().ToLower() == "el-wifi-tc")
                        {
                            text.Width = text.Width + 10;
                            if (tempdec != "")
                            {
                                text.Text = temp + "." + tempdec;
                            }
                        }
                        preview.Controls.Add(text);
                        text = new System.Windows.Forms.Label();

                        text.Font = fmalcd2;

                        text.ForeColor = Color.Black;
                        text.BackColor = Color.Transparent;
                        text.Left = Convert.ToInt32(44 * adj);
                        text.Top = Convert.ToInt32(20 * adj);
                        text.Width = Convert.ToInt32(15 * adj);
                        text.Height = Convert.ToInt32(20 * adj);
                        text.AutoSize = false;
                        text.Padding = new Padding(0, 0, 0, 0);
                        text.Margin = new Padding(0, 0, 0, 0);
                        text.Name = "sensortempremain_" + dr[4].ToString();

                        text.Text = tempdec;
                        if (!dr[26].ToString().ToLower().Contains("alert"))
                        {
                            text.Click += new EventHandler(sensor_Click);

                        }
                        text.TextAlign = ContentAlignment.BottomLeft;
                        text.TextAlign = ContentAlignment.BottomRight;
                        if (dr[26].ToString().ToLower() == "el-wifi-tp" || dr[26].ToString().ToLower() == "el-wifi-t" || dr[26].ToString().ToLower() == "el-wifi-tp+" || dr[26].ToString().ToLower() == "el-wifi-t+" || dr[26].ToString().ToLower() == "el-wifi-tc")
                        {
                            text.Visible = false;
                        }
                        text.BringToFront();
                        preview.Controls.Add(text);
                        text = new System.Windows.Forms.Label();

                        // The second reading uses smalllcd for dtc and dtp types and fcontlcd
                        // otherwise, and stays hidden for the temperature-only types.
                        if (dr[26].ToString().ToLower() == "el-wifi-dtc" || dr[26].ToString().ToLower().Contains("dtp"))
                        {
                            text.Font = smalllcd;
                        }
                        else
                        {
                            text.Font = fcontlcd;
                        }
                        text.ForeColor = Color.Black;
                        text.BackColor = Color.Transparent;
                        text.Left = Convert.ToInt32(2 * adj);
                        text.Top = Convert.ToInt32(40 * adj);
                        text.Width = Convert.ToInt32(48 * adj);
                        text.Height = Convert.ToInt32(30 * adj);
                        text.AutoSize = false;
                        text.Padding = new Padding(0, 0, 0, 0);
                        text.Margin = new Padding(0, 0, 0, 0);
                        text.Name = "sensorhumid_" + dr[4].ToString();
                        text.Text = humid;
                        if (dr[26].ToString().ToLower() == "el-wifi-dtc" || dr[26].ToString().ToLower().Contains("dtp"))
                        {
                            text.Width = text.Width + Convert.ToInt32(7 * adj);
                        }
                        if (!dr[26].ToString().ToLower().Contains("alert"))
                        {
                            text.Click += new EventHandler(sensor_Click);

                        }
                        text.TextAlign = ContentAlignment.MiddleRight;
                        if (dr[26].ToString().ToLower() == "el-wifi-tp" || dr[26].ToString().ToLower() == "el-wifi-t" || dr[26].ToString().ToLower() == "el-wifi-tp+" || dr[26].ToString().ToLower() == "el-wifi-t+" || dr[26].ToString().ToLower() == "el-wifi-tc")
                        {
                            text.Visible = false;
                        }
                        preview.Controls.Add(text);
                        text.BringToFront();


                        text = new System.Windows.Forms.Label();
                        text.Visible = false;
                        text.Left = 0;
                        text.Top = 0;
                        text.Text = dr[8].ToString();
                        text.Name = "tempunit_" + dr[4].ToString();
                        text.TextChanged += new EventHandler(tempunit_TextChanged);
                        preview.Controls.Add(text);
                        bigpan.Controls.Add(preview);
                    }
                    // The divider is drawn 2 units above the row's bottom edge, and top then moves
                    // down by the full row height for the next sensor.
                    System.Windows.Forms.PictureBox divideline = new System.Windows.Forms.PictureBox();
                    divideline.Image = Resources.divideline2;
                    divideline.SizeMode = PictureBoxSizeMode.StretchImage;
                    divideline.Width = Convert.ToInt32(734 * adj);
                    divideline.Height = Convert.ToInt32(2 * adj);
                    divideline.Left = 0;
                    if (globalclass.sensorview == "list")
                    {
                        divideline.Top = Convert.ToInt32(53 * adj);
                        top = top + Convert.ToInt32(55 * adj);
                    }
                    else
                    {
                        divideline.Top = Convert.ToInt32(98 * adj);
                        top = top + Convert.ToInt32(100 * adj);
                    }
                    bigpan.Controls.Add(divideline);

                    // Rows go straight into innerPanel; their positions come from top alone, not
                    // from docking.
                    innerPanel.Controls.Add(bigpan);

                }
                else//icons
                {
                    // Icon tiles use 14- and 8-point LCD fonts; these replace fcontlcd and fmalcd2
                    // for each tile.
                    fcontlcd = new Font("WIFI-TH-LCD", 14);
                    fmalcd2 = new Font("WIFI-TH-LCD", 8);
                    
                    r = r + 1;
                    // Each tile is 160 units square and named "sensor_" plus sensorno, the same
                    // name as a row panel, so the marking pass after the loop works in both
                    // layouts. left and top are multiplied by adj only here.
                    System.Windows.Forms.Panel preview = new System.Windows.Forms.Panel();

                    preview.Width = Convert.ToInt32(160 * adj);
                    preview.Height = Convert.ToInt32(160 * adj);
                    preview.BackColor = Color.Transparent;
                    preview.Left = Convert.ToInt32(left * adj);
                    preview.Top = Convert.ToInt32(top * adj);
                    preview.Name = "sensor_" + dr[4].ToString();
                    if (!dr[26].ToString().ToLower().Contains("alert"))
                    {
                        preview.Click += new EventHandler(sensor_Click);

                    }
                    preview.MouseDown += new MouseEventHandler(sensorrow_MouseDown);
                    preview.Cursor = Cursors.Hand;
                    // The tile and its icon panel always use contextMenuStrip1, even for alert
                    // types; only their child controls switch to contextMenuStrip2.
                    preview.ContextMenuStrip = contextMenuStrip1;
                    System.Windows.Forms.PictureBox selected = new System.Windows.Forms.PictureBox();
                    selected.Image = Config.getImg("radio_off");
                    selected.SizeMode = PictureBoxSizeMode.StretchImage;
                    selected.Width = Convert.ToInt32(13 * adj);
                    selected.Height = Convert.ToInt32(13 * adj);
                    selected.Left = Convert.ToInt32(8 * adj);
                    selected.Top = Convert.ToInt32(13 * adj);
                    selected.Name = "selected_" + dr[4].ToString();
                    selected.Click += new EventHandler(sensorrow_click);
                    selected.MouseDown += new MouseEventHandler(sensorrow_MouseDown);
                    selected.Cursor = Cursors.Hand;
                    if (dr[26].ToString().ToLower().Contains("alert"))//alert
                    {
                        selected.ContextMenuStrip = contextMenuStrip2;
                    }
                    else
                    {
                        selected.ContextMenuStrip = contextMenuStrip1;
                    }
                    preview.Controls.Add(selected);
                    // As in the row layout, a hidden label stores the sensor type under
                    // "sensortype_".
                    System.Windows.Forms.Label text = new System.Windows.Forms.Label();

                    text.Text = dr[26].ToString();
                    text.UseMnemonic = false;
                    text.Font = ff;
                    text.ForeColor = gr;
                    text.BackColor = Color.Transparent;
                    text.AutoSize = false;
                    if (globalclass.sensorview == "list")
                    {
                        text.Top = Convert.ToInt32(10 * adj);
                    }
                    else
                    {
                        text.Top = Convert.ToInt32(30 * adj);
                    }
                    text.Left = Convert.ToInt32(1 * adj);
                    text.Width = Convert.ToInt32(1 * adj);
                    text.Name = "sensortype_" + dr[4].ToString();
                    text.Visible = false;
                    preview.Controls.Add(text);
                    text = new System.Windows.Forms.Label();

                    text.Text = dr[2].ToString();
                    text.UseMnemonic = false;
                    text.Font = ff;
                    text.ForeColor = gr;
                    text.BackColor = Color.Transparent;
                    text.AutoSize = false;
                    
                        text.Top = Convert.ToInt32(7 * adj);
                    
                    text.Left = Convert.ToInt32(0 * adj);
                    text.Width = Convert.ToInt32(160 * adj);
                    text.Name = "sensorname_" + dr[4].ToString();
                    text.TextAlign = ContentAlignment.MiddleCenter;
                    text.Click += new EventHandler(sensorrow_click);
                    text.MouseDown += new MouseEventHandler(sensorrow_MouseDown);
                    text.Cursor = Cursors.Hand;
                    if (dr[26].ToString().ToLower().Contains("alert"))//alert
                    {
                        text.ContextMenuStrip = contextMenuStrip2;
                    }
                    else
                    {
                        text.ContextMenuStrip = contextMenuStrip1;
                    }
                    preview.Controls.Add(text);
                    text = new System.Windows.Forms.Label();
                    // Same cons lookup as in the row layout, but the label stays hidden and no
                    // "Setup Pending" line is added.
                    for (int u = 0; u < cons.Count; u++)
                    {
                        if (Convert.ToInt32(cons[u].ToString().Substring(0, cons[u].ToString().IndexOf(","))) == Convert.ToInt32(dr[4]))
                        {
                            text.Text = cons[u].ToString().Substring(cons[u].ToString().IndexOf(",") + 1).ToString();
                            break;
                        }
                    }
                    text.Name = "connect_" + dr[4].ToString();
                    text.Font = ff;
                    text.AutoSize = false;

                    text.Top = Convert.ToInt32(10 * adj);
                    text.Left = Convert.ToInt32(0 * adj);
                    text.Width = Convert.ToInt32(5 * adj);
                    text.Visible = false;
                    preview.Controls.Add(text);
                    System.Windows.Forms.Panel iconpanel = new System.Windows.Forms.Panel();
                    iconpanel.Width = Convert.ToInt32(110 * adj);
                    iconpanel.Height = Convert.ToInt32(123 * adj);
                    // The tile image follows the preview's rule: wifith_sync when insync is true,
                    // otherwise "sensor_med_" or "sensor_med_f_" plus the type key, chosen by
                    // column 8.
                    if (Convert.ToBoolean(dr["insync"]))
                    {
                        iconpanel.BackgroundImage = (Bitmap)WiFi_TH.Properties.Resources.wifith_sync;
                    }
                    else if (Convert.ToInt32(dr[8]) == 1)
                    {
                        iconpanel.BackgroundImage = (Bitmap)WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_med_" + dr[26].ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus").Replace("+","plus"));

                    }
                    else
                    {
                        iconpanel.BackgroundImage = (Bitmap)WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_med_f_" + dr[26].ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus").Replace("+", "plus"));
                    }
                    iconpanel.BackgroundImageLayout = ImageLayout.Stretch;
                    iconpanel.BackColor = Color.Transparent;
                    iconpanel.Left = Convert.ToInt32(27 * adj);
                    iconpanel.Top = Convert.ToInt32(30 * adj);
                    iconpanel.Cursor = Cursors.Hand;
                    iconpanel.Name = "sensorprev_" + dr[4].ToString();
                    iconpanel.MouseDown += new MouseEventHandler(sensorrow_MouseDown);
                    if (!dr[26].ToString().ToLower().Contains("alert"))
                    {
                        iconpanel.Click += new EventHandler(sensor_Click);

                    }

                    iconpanel.ContextMenuStrip = contextMenuStrip1;


                    text = new System.Windows.Forms.Label();
                    text.Visible = false;
                    text.Left = 0;
                    text.Top = 0;
                    text.Text = dr[8].ToString();
                    text.Name = "tempunit_" + dr[4].ToString();
                    text.TextChanged += new EventHandler(tempunit_TextChanged);
                    iconpanel.Controls.Add(text);

                    text = new System.Windows.Forms.Label();

                    text.Font = fcontlcd;
                    text.ForeColor = Color.Black;
                    text.BackColor = Color.Transparent;
                    text.Left = Convert.ToInt32(1 * adj);
                    text.Top = Convert.ToInt32(35 * adj);
                    text.Width = Convert.ToInt32(66 * adj);
                    text.Height = Convert.ToInt32(30 * adj);
                    text.AutoSize = false;
                    text.Padding = new Padding(0, 0, 0, 0);
                    text.Margin = new Padding(0, 0, 0, 0);
                    text.Name = "sensortemp_" + dr[4].ToString();
                    text.Text = temp;
                    text.MouseDown += new MouseEventHandler(sensorrow_MouseDown);
                    if (!dr[26].ToString().ToLower().Contains("alert"))
                    {
                        text.Click += new EventHandler(sensor_Click);

                    }
                    text.TextAlign = ContentAlignment.MiddleRight;
                    // Temperature-only types and dtc/dtp types show "whole.decimal" in this one
                    // label with the 11-point font, widened by 8 units; other types keep the
                    // decimals in the small label placed to its right.
                    if (dr[26].ToString().ToLower() == "el-wifi-tp" || dr[26].ToString().ToLower() == "el-wifi-t" || dr[26].ToString().ToLower() == "el-wifi-tp+" || dr[26].ToString().ToLower() == "el-wifi-t+" || dr[26].ToString().ToLower() == "el-wifi-tc")
                    {
                        text.Font = fcontlcd2;
                        text.Width = text.Width + Convert.ToInt32(8 * adj);
                        if (tempdec != "")
                        {
                            text.Text = temp + "." + tempdec;
                        }
                    }
                    else if (dr[26].ToString().ToLower() == "el-wifi-dtc" || dr[26].ToString().ToLower().Contains("dtp"))
                    {
                        text.Font = fcontlcd2;
                        if (tempdec != "")
                        {
                            text.Text = temp + "." + tempdec;
                        }
                        text.Width = text.Width + Convert.ToInt32(8 * adj);
                    }
                    if (dr[26].ToString().ToLower().Contains("alert"))//alert
                    {
                        text.ContextMenuStrip = contextMenuStrip2;
                    }
                    else
                    {
                        text.ContextMenuStrip = contextMenuStrip1;
                    }
                    iconpanel.Controls.Add(text);
                    text = new System.Windows.Forms.Label();

                    text.Font = fmalcd2;
                    text.ForeColor = Color.Black;
                    text.BackColor = Color.Transparent;
                    text.Left = Convert.ToInt32(63 * adj);
                    text.Top = Convert.ToInt32(46 * adj);
                    text.Width = Convert.ToInt32(12 * adj);
                    text.Height = Convert.ToInt32(15 * adj);
                    text.AutoSize = false;
                    text.Padding = new Padding(0, 0, 0, 0);
                    text.Margin = new Padding(0, 0, 0, 0);
                    text.Name = "sensortempremain_" + dr[4].ToString();
                    text.Text = tempdec;
                    text.MouseDown += new MouseEventHandler(sensorrow_MouseDown);
                    if (!dr[26].ToString().ToLower().Contains("alert"))
                    {
                        text.Click += new EventHandler(sensor_Click);

                    }
                    text.TextAlign = ContentAlignment.BottomRight;
                    // The small decimal label is hidden for every type whose temperature label
                    // already shows the decimals.
                    if (dr[26].ToString().ToLower() == "el-wifi-tp" || dr[26].ToString().ToLower() == "el-wifi-t" || dr[26].ToString().ToLower() == "el-wifi-tp+" || dr[26].ToString().ToLower() == "el-wifi-t+" || dr[26].ToString().ToLower() == "el-wifi-tc" || dr[26].ToString().ToLower() == "el-wifi-dtc" || dr[26].ToString().ToLower().Contains("dtp"))
                    {
                        text.Visible = false;
                    }
                    text.BringToFront();
                    if (dr[26].ToString().ToLower().Contains("alert"))//alert
                    {
                        text.ContextMenuStrip = contextMenuStrip2;
                    }
                    else
                    {
                        text.ContextMenuStrip = contextMenuStrip1;
                    }
                    iconpanel.Controls.Add(text);
                    text.BringToFront();

                    // The tile's alarm label is white on blue, sits in the tile's top-left corner
                    // and starts hidden.
                    text = new System.Windows.Forms.Label();
                    text.Name = "alarm_" + dr[4].ToString();
                    text.TextChanged += new EventHandler(alarm_TextChanged);
                    text.ForeColor = Color.White;
                    text.BackColor = Color.Blue;
                    text.Top = 0;
                    text.Left = 0;
                    text.TextAlign = ContentAlignment.MiddleCenter;
                    text.Visible = false;
                    preview.Controls.Add(text);
                    // Tiles store a subset of the row's hidden controls under the same prefixes:
                    // alarmalready, resetalarm, lastread, insync, noprobe and errorcode. The
                    // battery, signal, next-read and alarm-reset controls exist only in rows.
                    System.Windows.Forms.TextBox hidden = new System.Windows.Forms.TextBox();
                    hidden.Name = "alarmalready_" + dr[4].ToString();
                    hidden.Left = 64;
                    hidden.Top = 42;
                    hidden.Width = 10;
                    hidden.Visible = false;
                    if (dr["alarmon"].ToString() == "1")
                    {
                        hidden.Text = "1";
                    }
                    if (dr[26].ToString().ToLower().Contains("alert"))//alert
                    {
                        hidden.ContextMenuStrip = contextMenuStrip2;
                    }
                    else
                    {
                        hidden.ContextMenuStrip = contextMenuStrip1;
                    }
                    preview.Controls.Add(hidden);

                    hidden = new System.Windows.Forms.TextBox();
                    hidden.Name = "resetalarm_" + dr[4].ToString();
                    hidden.Left = 250;
                    hidden.Width = 5;
                    hidden.Top = 10;
                    hidden.Text = dr["resetalarm"].ToString();
                    hidden.Visible = false;
                    preview.Controls.Add(hidden);

                    hidden = new System.Windows.Forms.TextBox();
                    hidden.Name = "lastread_" + dr[4].ToString();
                    hidden.Left = 5;
                    hidden.Width = 5;
                    hidden.Top = 10;
                    if (data)
                    {
                        hidden.Text = readtime.ToString();
                    }
                    else
                    {
                        hidden.Text = "";
                    }
                    hidden.Visible = false;
                    preview.Controls.Add(hidden);
                    CheckBox insync = new CheckBox();
                    insync.Name = "insync_" + dr[4].ToString();
                    insync.Left = 250;
                    insync.Top = 10;
                    insync.Checked = false;
                    insync.CheckedChanged += new EventHandler(insync_CheckedChanged);
                    insync.Visible = false;
                    preview.Controls.Add(insync);
                    CheckBox noprobe = new CheckBox();
                    noprobe.Name = "noprobe_" + dr[4].ToString();
                    noprobe.Left = 250;
                    noprobe.Top = 10;
                    noprobe.CheckedChanged += new EventHandler(noprobe_CheckedChanged);
                    noprobe.Visible = false;
                    preview.Controls.Add(noprobe);
                    hidden = new System.Windows.Forms.TextBox();
                    hidden.Name = "errorcode_" + dr[4].ToString();
                    hidden.Left = 250;
                    hidden.Top = 10;
                    hidden.Width = 1;
                    hidden.Height = 1;
                    hidden.TextChanged += new EventHandler(errorcode_TextChanged);
                    hidden.Visible = false;
                    preview.Controls.Add(hidden);
                    text.BringToFront();
                    text = new System.Windows.Forms.Label();

                    text.ForeColor = Color.Black;
                    text.BackColor = Color.Transparent;
                    text.Left = Convert.ToInt32(1 * adj);
                    text.Top = Convert.ToInt32(64 * adj);
                    text.Width = Convert.ToInt32(66 * adj);
                    text.Height = Convert.ToInt32(30 * adj);
                    text.AutoSize = false;
                    text.Padding = new Padding(0, 0, 0, 0);
                    text.Margin = new Padding(0, 0, 0, 0);
                    text.Name = "sensorhumid_" + dr[4].ToString();
                    text.Text = humid;

                    // Humidity uses the 11-point font and extra width for dtc/dtp types and
                    // fcontlcd otherwise, and is hidden for the temperature-only types.
                    if (dr[26].ToString().ToLower() == "el-wifi-dtc" || dr[26].ToString().ToLower().Contains("dtp"))
                    {
                        text.Font = fcontlcd2;
                        text.Width = text.Width + Convert.ToInt32(8 * adj);
                    }
                    else
                    {
                        text.Font = fcontlcd;
                    }

                    text.MouseDown += new MouseEventHandler(sensorrow_MouseDown);
                    text.TextAlign = ContentAlignment.MiddleRight;

                    if (dr[26].ToString().ToLower() == "el-wifi-tp" || dr[26].ToString().ToLower() == "el-wifi-t" || dr[26].ToString().ToLower() == "el-wifi-tp+" || dr[26].ToString().ToLower() == "el-wifi-t+" || dr[26].ToString().ToLower() == "el-wifi-tc")
                    {
                        text.Visible = false;
                    }
                    if (dr[26].ToString().ToLower().Contains("alert"))//alert
                    {
                        text.ContextMenuStrip = contextMenuStrip2;
                    }
                    else
                    {
                        text.ContextMenuStrip = contextMenuStrip1;
                    }
                    iconpanel.Controls.Add(text);
                    text.BringToFront();

                    preview.Controls.Add(iconpanel);
                    iconpanel.BringToFront();


                    innerPanel.Controls.Add(preview);
                    // Tiles advance 175 units across and wrap once left reaches 700: lefts 15,
                    // 190, 365 and 540 fill a row, then 715 resets left to 15 and top grows by
                    // 160, giving four tiles per row.
                    left = left + 175;

                    if (left >= 700)
                    {
                        left = 15;
                        top = top + 160;
                    }
                    // Non-alert tiles get an enlarge icon in the lower right corner that runs the
                    // same sensor_Click as the tile.
                    if (!dr[26].ToString().ToLower().Contains("alert"))
                    {
                        System.Windows.Forms.PictureBox task = new System.Windows.Forms.PictureBox();
                        task.SizeMode = PictureBoxSizeMode.StretchImage;
                        task.Width = Convert.ToInt32(18 * adj);
                        task.Top = Convert.ToInt32(126 * adj);
                        task.Left = Convert.ToInt32(138 * adj);
                        task.Height = Convert.ToInt32(20 * adj);
                        task.Name = "enlarge_" + dr[4].ToString();
                        task.Image = Config.getImg("enlargeIcon");
                        
                        task.Visible = true;
                        task.BringToFront();
                        task.MouseDown += new MouseEventHandler(sensorrow_MouseDown);
                        preview.Controls.Add(task);
                        task.Click += new EventHandler(sensor_Click);
                    }
                }

            }

            // With exactly one sensor it is selected directly; with none or several, the "all"
            // checkbox is checked and selall_Click decides the selection.
            if (ds.Tables[0].Rows.Count == 1)
            {
                DataRow dr = ds.Tables[0].Rows[0];
                // Reallocated to length 1 so that it holds only this sensor's number.
                selectsensor = new int[ds.Tables[0].Rows.Count];
                selectsensor[0] = Convert.ToInt32(dr[4]);
            }
            else
            {
                all.Checked = true;
                selall_Click(null, null);
            }
            // Each nonzero entry marks a sensor: its radio image switches to "radio_on" and its
            // panel darkens to 45,45,45. A number with no matching panel makes the name lookup
            // return null, and the exception that follows is swallowed so the pass goes on to the
            // next entry.
            for (int y = 0; y < selectsensor.Length; y++)
            {

                if (selectsensor[y] != 0)
                {
                    System.Windows.Forms.PictureBox selbox = new System.Windows.Forms.PictureBox();
                    System.Windows.Forms.Panel selpanel = new System.Windows.Forms.Panel();
                    try
                    {
                        selbox = (System.Windows.Forms.PictureBox)innerPanel.Controls["sensor_" + selectsensor[y].ToString()].Controls["selected_" + selectsensor[y].ToString()];
                        selpanel = (System.Windows.Forms.Panel)innerPanel.Controls["sensor_" + selectsensor[y].ToString()];
                        selbox.Image = Config.getImg("radio_on");
                        selpanel.BackColor = Color.FromArgb(45, 45, 45);
                    }
                    catch
                    {

                    }
                }


            }
            // stopped is cleared and nextreadtimer re-enabled only after every control exists;
            // updatesensors then runs against the new panels before the form is unfrozen.
            stopped = false;
            nextreadtimer.Enabled = true;
            updatesensors();
            m_parent.ff.Unfreeze(true);
            return true;

        }

        /// <summary>
        /// Rounds a string of decimal digits, read as a fraction, to a whole count of 10^-places
        /// units. Example: dec "46" with places 1 gives 0.46 × 10 = 4.6, rounded to 5; dec "25"
        /// with places 2 gives 25. Midpoints go away from zero, so "25" with one place gives 3.
        /// </summary>
        private static int fractiondigits(string dec, int places)
        {
            // Prefixing "0." turns the digits into a fraction, so leading zeros matter: "05" gives
            // 0.05 and "5" gives 0.5. The invariant culture keeps the dot as the separator on
            // every system; dec must contain digits only.
            double frac = Convert.ToDouble("0." + dec, CultureInfo.InvariantCulture);
            return Convert.ToInt32(Math.Round(frac * Math.Pow(10, places), MidpointRounding.AwayFromZero));
        }
    }
}
