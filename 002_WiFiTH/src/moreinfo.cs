/*
 * Shows a read-only properties dialog for the one sensor whose id is passed to the constructor.
 * When the form loads, moreinfo_Load reads that sensor's row from the sensors table and, if there
 * is one, its row from sensorsup, whose values take precedence for most settings. Both rows are
 * adjusted in memory only: stored label texts replace thresholds, and Celsius values become
 * Fahrenheit through ctof. The method then branches on isAlert and on the sensor type, rewrites
 * captions and values of the designer's fixed labels, hides rows that do not apply and adds labels
 * at runtime, relying on the fixed pixel layout built in InitializeComponent.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using WiFi_TH.Properties;

namespace WiFi_TH
{
    /// <summary>
    /// Each instance shows a single sensor. The id is fixed at construction and the labels are
    /// filled once, when the Load event first fires, so showing another sensor needs a new form.
    /// </summary>
    public class moreinfo : Form
    {
        /// <summary>
        /// Key of the sensor whose rows both queries in moreinfo_Load read. It is appended to the
        /// SQL text as an integer, so it is set once in the constructor and never changed.
        /// </summary>
        private int sensorid;
        /// <summary>
        /// Names for the alerttone column, indexed directly by the stored value: tone 1 gives the
        /// first name and tone 9 the last. Entry 0 is empty, so a tone of 0 shows a blank sound,
        /// and values above 9 fall outside the array and throw.
        /// </summary>
        private string[] alarmTones = { "", "Alarm Clock", "Fire Alarm", "Attack Alarm", "Beeper", "Blip", "Two Step Tones", "Old Phone", "Continuous Tone", "Three Step Tones" };
        /// <summary>
        /// Maps a probe type number to a letter, so 1 gives A and 26 gives Z. Entry 0 is empty, and
        /// every caller first checks for a value above 0, showing Unknown or Disabled instead.
        /// Values above 26 fall outside the array.
        /// </summary>
        private string[] letters = { "", "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" }; 
        /// <summary>
        /// Stores the sensor id only and reads no data. The database work happens in moreinfo_Load,
        /// which runs when the form is first shown, so the id must be set here before that.
        /// </summary>
        public moreinfo(int senid)
        {
            // Must run first because it creates every label and wires moreinfo_Load to Load. It
            // also sets Icon and Text, which the lines below then replace.
            InitializeComponent();
            // User painting with double buffering lets the stretched background and the many
            // transparent labels redraw without visible flicker.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // A separate Bitmap is built from the resource image, and the form uses it as its
            // background.
            this.BackgroundImage = new Bitmap(Resources.backgroundbig);
            this.Icon = Config.getIcon();
            this.sensorid = senid;
            // Replaces the designer title with the configurable sensor title plus " Properties".
            this.Text = Config.sensortitlename + " Properties";
        }

        /// <summary>
        /// Order matters here. Both rows are normalised before any label reads them. tempunit may
        /// be overwritten before the unit label is set. The dtc/dtp branch appends tempunitlab.Text
        /// to its values, so the unit label must already be filled. Runtime rows read designer
        /// label positions only after those labels have been shifted.
        /// </summary>
        private void moreinfo_Load(object sender, EventArgs e)
        {
            DataSet ds = new DataSet();
            DataSet ds2 = new DataSet();
            // Columns are later read both by name and by position, so their order in this SELECT
            // matters. Position 0 is macaddress, 1 sensorname, 2 sampleperiod, 3 tempunit, 4
            // tempmaxalarm, 5 tempminalarm, 6 humidmaxalarm, 7 humidminalarm, 8 nosamples, 9 to 12
            // tempmax, tempmin, humidmax, humidmin, 13 humidalarmhold and 14 tempalarmhold.
            System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter("SELECT sensors.macaddress, sensors.sensorname, sensors.sampleperiod, sensors.tempunit, sensors.tempmaxalarm, sensors.tempminalarm, sensors.humidmaxalarm, sensors.humidminalarm, sensors.nosamples, sensors.tempmax, sensors.tempmin, sensors.humidmax, sensors.humidmin, sensors.humidalarmhold, sensors.tempalarmhold, sensors.ssid, sensors.sensortype, sensors.firmwareversion, sensors.noprobe, sensors.probetype, sensors.alarmdelay, sensors.audit, sensors.isAlert, sensors.alertVol, sensors.alerttone, sensors.visualalert, sensors.alertmute, sensors.channel2alarmdelay, sensors.probetype2, sensors.tempmin_label, sensors.tempmax_label, sensors.humidmin_label, sensors.humidmax_label, sensors.fullsensorfv, sensors.ch1name, sensors.ch2name, sensors.errorcode from sensors where sensors.sensorid = " + sensorid, globalclass.dbconn);
            // Fill opens globalclass.dbconn if it is closed and returns it to that state
            // afterwards. The rows stay in ds after the adapter is disposed on the next line.
            da.Fill(ds);
            da.Dispose();

            // sensorsup uses a different column order, so the same index means a different field
            // in dr2. Position 0 is sensorname, 1 tempminalarm, 2 tempmin, 3 tempmaxalarm, 4
            // tempmax, 5 humidminalarm, 6 humidmin, 7 humidmaxalarm, 8 humidmax and 9
            // sampleperiod. Every positional read of dr2 below depends on this list.
            da = new System.Data.OleDb.OleDbDataAdapter("SELECT sensorname,tempminalarm,tempmin,tempmaxalarm,tempmax,humidminalarm,humidmin,humidmaxalarm,humidmax,sampleperiod,alarmdelay,audit,probetype,alertVol,alerttone,visualalert,alertmute, channel2alarmdelay, sensorsup.tempmin_label, sensorsup.tempmax_label, sensorsup.humidmin_label, sensorsup.humidmax_label, nosamples, tempunit, ch1name, ch2name, sensorsup.probetype2 from sensorsup where sensorsup.sensorid = " + sensorid, globalclass.dbconn);
            da.Fill(ds2);
            da.Dispose();
            // Set only in the non-alert branch, from whichever row is used. It feeds the logging
            // interval computed at the end of that branch.
            Int32 sampleperiod = 0;

            // A sensors row for sensorid must exist, because Rows[0] throws on an empty result.
            // The sensorsup row, by contrast, is optional and is checked further down.
            DataRow dr = ds.Tables[0].Rows[0];
            dr.BeginEdit();
            // A stored label text replaces the numeric threshold outright and is shown as it is,
            // so no unit conversion is applied to it.
            if (dr["tempmax_label"] != System.DBNull.Value)
            {
                dr["tempmax"] = dr["tempmax_label"];
            }
            else
            {
                // Unit "0" is the one later shown as °F, so the stored Celsius threshold is
                // converted. For example, 25 becomes 77 and 21.3 becomes 70.5. The test uses the
                // sensors unit as read, before any later overwrite from sensorsup.
                if (dr["tempunit"].ToString() == "0")
                {
                    // If the column holds text, the invariant culture parses it with a point as
                    // the decimal separator, whatever the machine locale is.
                    dr["tempmax"] = ctof(Convert.ToDouble(dr["tempmax"], System.Globalization.CultureInfo.InvariantCulture));
                }
            }
            if (dr["tempmin_label"] != System.DBNull.Value)
            {
                dr["tempmin"] = dr["tempmin_label"];
            }
            else
            {
                if (dr["tempunit"].ToString() == "0")
                {
                    dr["tempmin"] = ctof(Convert.ToDouble(dr["tempmin"], System.Globalization.CultureInfo.InvariantCulture));
                }
            }
            if (dr["humidmax_label"] != System.DBNull.Value)
            {
                dr["humidmax"] = dr["humidmax_label"];
            }
            else
            {
                if (dr["tempunit"].ToString() == "0")
                {
                    // The humid columns are converted only for el-wifi-dtc and for types
                    // containing dtp. For those types these columns hold a second temperature
                    // channel, shown later with °C or °F, not a humidity percentage.
                    if (dr["sensortype"].ToString().ToLower() == "el-wifi-dtc" || dr["sensortype"].ToString().ToLower().Contains("dtp"))
                    {
                        dr["humidmax"] = ctof(Convert.ToDouble(dr["humidmax"], System.Globalization.CultureInfo.InvariantCulture));
                    }
                }
            }
            if (dr["humidmin_label"] != System.DBNull.Value)
            {
                dr["humidmin"] = dr["humidmin_label"];
            }
            else
            {
                if (dr["tempunit"].ToString() == "0")
                {
                    if (dr["sensortype"].ToString().ToLower() == "el-wifi-dtc" || dr["sensortype"].ToString().ToLower().Contains("dtp"))
                    {
                        dr["humidmin"] = ctof(Convert.ToDouble(dr["humidmin"], System.Globalization.CultureInfo.InvariantCulture));
                    }
                }
            }
            // Commits the in-memory edits, so later reads see the converted or label values.
            // Nothing in this class writes these rows back to the database.
            dr.AcceptChanges();

            // Stays null when sensorsup has no row for this sensor. Every later read tests it and
            // falls back to the matching sensors column.
            DataRow dr2 = null;
            if (ds2.Tables[0].Rows.Count > 0)
            {
                dr2 = ds2.Tables[0].Rows[0];
                // The sensorsup values are shown with the sensorsup unit for firmware 3 and above
                // on non-alert devices, otherwise with the unit in the sensors row.
                string supunit = dr["tempunit"].ToString();
                if (!Convert.ToBoolean(dr["isAlert"]) && dr["firmwareversion"] != System.DBNull.Value)
                {
                    // The firmware version is compared as a number. For example, "3.1" parses to
                    // 3.1 and passes, while "2.9" does not.
                    if (Convert.ToDouble(dr["firmwareversion"], System.Globalization.CultureInfo.InvariantCulture) >= 3)
                    {
                        supunit = dr2["tempunit"].ToString();
                    }
                }
                // The dr2 edits mirror those on dr, but the conversion decision uses supunit. The
                // dtc/dtp test still reads sensortype from dr, because the sensorsup query selects
                // no sensortype column.
                dr2.BeginEdit();
                if (dr2["tempmax_label"] != System.DBNull.Value)
                {
                    dr2["tempmax"] = dr2["tempmax_label"];
                }
                else
                {
                    // The decision to convert uses the unit these sensorsup values are shown with,
                    // chosen above.
                    if (supunit == "0")
                    {
                        dr2["tempmax"] = ctof(Convert.ToDouble(dr2["tempmax"], System.Globalization.CultureInfo.InvariantCulture));
                    }
                }
                if (dr2["tempmin_label"] != System.DBNull.Value)
                {
                    dr2["tempmin"] = dr2["tempmin_label"];
                }
                else
                {
                    if (supunit == "0")
                    {
                        dr2["tempmin"] = ctof(Convert.ToDouble(dr2["tempmin"], System.Globalization.CultureInfo.InvariantCulture));
                    }
                }
                if (dr2["humidmax_label"] != System.DBNull.Value)
                {
                    dr2["humidmax"] = dr2["humidmax_label"];
                }
                else
                {
                    if (supunit == "0")
                    {
                        if (dr["sensortype"].ToString().ToLower() == "el-wifi-dtc" || dr["sensortype"].ToString().ToLower().Contains("dtp"))
                        {
                            dr2["humidmax"] = ctof(Convert.ToDouble(dr2["humidmax"], System.Globalization.CultureInfo.InvariantCulture));
                        }
                    }
                }
                if (dr2["humidmin_label"] != System.DBNull.Value)
                {
                    dr2["humidmin"] = dr2["humidmin_label"];
                }
                else
                {
                    if (supunit == "0")
                    {
                        if (dr["sensortype"].ToString().ToLower() == "el-wifi-dtc" || dr["sensortype"].ToString().ToLower().Contains("dtp"))
                        {
                            dr2["humidmin"] = ctof(Convert.ToDouble(dr2["humidmin"], System.Globalization.CultureInfo.InvariantCulture));
                        }
                    }
                }
                // Committed so the display code reads the converted or label values from dr2.
                dr2.AcceptChanges();
            }

            // Alert devices reuse the designer's sample, frequency, unit, high and low rows for
            // their alarm settings and hide every row below them.
            if (Convert.ToBoolean(dr["isAlert"]))
            {
                // Index 0 of the sensors row is macaddress.
                this.maclab.Text = dr[0].ToString();
                if (dr2 != null)
                {
                    // The sensorsup name at dr2[0] wins over the sensors name at dr[1].
                    this.namelab.Text = dr2[0].ToString();
                }
                else
                {
                    this.namelab.Text = dr[1].ToString();
                }
                if (dr["sensortype"] != System.DBNull.Value)
                {
                    // The type caption depends on Config.softwarename. "Wifi Sensor Software"
                    // shows the raw type string. "Wireless Setup" shows a fixed caption built from
                    // the software name. Any other name shows whatever Config.getSensorName
                    // returns for the type.
                    if (Config.softwarename != "Wifi Sensor Software")
                    {
                        if (Config.softwarename == "Wireless Setup")
                        {
                            sensortypelab.Text = Config.softwarename + " Sensor";
                        }
                        else
                        {
                            sensortypelab.Text = Config.getSensorName(dr["sensortype"].ToString());
                        }
                    }
                    else
                    {
                        sensortypelab.Text = dr["sensortype"].ToString();
                    }
                }
                else
                {
                    sensortypelab.Text = "";
                }
                // A null SSID leaves the value blank rather than the designer placeholder text.
                if (dr["ssid"] != System.DBNull.Value)
                {
                    ssidlab.Text = dr["ssid"].ToString();
                }
                else
                {
                    ssidlab.Text = "";
                }
                // The full firmware string is preferred and the numeric firmwareversion is the
                // fallback. The value is blank when both are null.
                if (dr["fullsensorfv"] != System.DBNull.Value)
                {
                    fwversion.Text = dr["fullsensorfv"].ToString();
                }
                else
                {
                    if (dr["firmwareversion"] != System.DBNull.Value)
                    {
                        fwversion.Text = dr["firmwareversion"].ToString();
                    }
                    else
                    {
                        fwversion.Text = "";
                    }
                }

                // From here label3 to label7 get new captions. Their value labels samplelab,
                // freqlab, tempunitlab, tempmaxlab and tempminlab show alert settings, not what
                // their names suggest.
                this.label3.Text = "Visual Alarm:";
                dr.BeginEdit();
                // The sensorsup alert settings overwrite the sensors values in the in-memory row,
                // so the checks below read a single row either way.
                if (dr2 != null)
                {
                    dr["visualalert"] = dr2["visualalert"];
                    dr["alertVol"] = dr2["alertVol"];
                    dr["alerttone"] = dr2["alerttone"];
                    dr["alertmute"] = dr2["alertmute"];
                }

                dr.AcceptChanges();
                // visualalert must hold a value Convert.ToBoolean accepts. A null here, whether
                // stored or copied from sensorsup, makes the conversion throw.
                if (Convert.ToBoolean(dr["visualalert"]) == true)
                {
                    this.samplelab.Text = "On";
                }
                else
                {
                    this.samplelab.Text = "Off";
                }
                this.label4.Text = "Audio Alarm:";
                // Audio is reported On for any volume above 0. A null or zero volume reads Off.
                if (dr["alertVol"] != System.DBNull.Value)
                {
                    if (Convert.ToInt16(dr["alertVol"]) > 0)
                    {
                        this.freqlab.Text = "On";
                    }
                    else
                    {
                        this.freqlab.Text = "Off";
                    }
                }
                else
                {
                    this.freqlab.Text = "Off";
                }
                this.label5.Text = "Alarm Volume:";
                // The same volume is shown as its number, so 5 shows "5", while 0 or null shows
                // Off.
                if (dr["alertVol"] != System.DBNull.Value)
                {
                    if (Convert.ToInt16(dr["alertVol"]) > 0)
                    {
                        this.tempunitlab.Text = dr["alertVol"].ToString();
                    }
                    else
                    {
                        tempunitlab.Text = "Off";
                    }
                }
                else
                {
                    this.tempunitlab.Text = "Off";
                }
                this.label6.Text = "Alarm Sound:";
                // The tone value indexes alarmTones directly. A null tone shows the first named
                // tone, the same text that tone 1 gives.
                if (dr["alerttone"] != System.DBNull.Value)
                {
                    tempmaxlab.Text = this.alarmTones[Convert.ToInt16(dr["alerttone"])];
                }
                else
                {
                    this.tempmaxlab.Text = "Alarm Clock";
                }
                this.label7.Text = "Auto Mute:";
                // alertmute is a count of seconds mapped to coarse text. Null or 0 gives None.
                // Anything from 1 to 59 shows as 30 Seconds. From 60 to 3599 it shows whole
                // minutes by integer division, so 150 gives 2 Minutes and 90 gives 1 Minute. 3600
                // or more gives 1 Hour.
                if (dr["alertmute"] == System.DBNull.Value)
                {
                    tempminlab.Text = "None";
                }
                else if (Convert.ToInt16(dr["alertmute"]) == 0)
                {
                    tempminlab.Text = "None";
                }
                else if (Convert.ToInt16(dr["alertmute"]) < 60)
                {
                    tempminlab.Text = "30 Seconds";
                }
                else if (Convert.ToInt16(dr["alertmute"]) < 3600)
                {
                    int minutesmute = Convert.ToInt16(dr["alertmute"]) / 60;
                    if (minutesmute > 1)
                    {
                        tempminlab.Text = minutesmute.ToString() + " Minutes";
                    }
                    else
                    {
                        tempminlab.Text = minutesmute.ToString() + " Minute";
                    }
                }
                else
                {
                    tempminlab.Text = "1 Hour";
                }

                // Alert devices have no hold or lower threshold rows, so these four rows are
                // hidden. The interval computation in the other branch does not run, so freqlab
                // keeps the On/Off text set above.
                this.label8.Visible = false;
                this.label9.Visible = false;
                this.label10.Visible = false;
                this.label11.Visible = false;
                this.tempholdlab.Visible = false;
                this.humidmaxlab.Visible = false;
                this.humidminlab.Visible = false;
                this.humidholdlab.Visible = false;
            }
            else
            {
                // Non-alert devices keep the designer captions unless a branch below renames or
                // hides them.
                this.maclab.Text = dr[0].ToString();
                if (dr2 != null)
                {
                    this.namelab.Text = dr2[0].ToString();
                }
                else
                {
                    this.namelab.Text = dr[1].ToString();
                }
                if (dr2 != null)
                {
                    // Both sources hold the period in seconds, as the label text shows. The value
                    // is kept in sampleperiod for the interval computed at the end.
                    sampleperiod = Convert.ToInt32(dr2[9]);
                    this.samplelab.Text = dr2[9].ToString() + " Seconds";
                }
                else
                {
                    sampleperiod = Convert.ToInt32(dr[2]);
                    this.samplelab.Text = dr[2].ToString() + " Seconds";
                }
                // Same type, SSID and firmware rules as in the alert branch.
                if (dr["sensortype"] != System.DBNull.Value)
                {
                    if (Config.softwarename != "Wifi Sensor Software")
                    {
                        if (Config.softwarename == "Wireless Setup")
                        {
                            sensortypelab.Text = Config.softwarename + " Sensor";
                        }
                        else
                        {
                            sensortypelab.Text = Config.getSensorName(dr["sensortype"].ToString());
                        }
                    }
                    else
                    {
                        sensortypelab.Text = dr["sensortype"].ToString();
                    }
                }
                else
                {
                    sensortypelab.Text = "";
                }
                if (dr["ssid"] != System.DBNull.Value)
                {
                    ssidlab.Text = dr["ssid"].ToString();
                }
                else
                {
                    ssidlab.Text = "";
                }
                if (dr["fullsensorfv"] != System.DBNull.Value)
                {
                    fwversion.Text = dr["fullsensorfv"].ToString();
                }
                else
                {
                    if (dr["firmwareversion"] != System.DBNull.Value)
                    {
                        fwversion.Text = dr["firmwareversion"].ToString();
                    }
                    else
                    {
                        fwversion.Text = "";
                    }
                }

                // For firmware 3 and above, the sensorsup unit replaces tempunit at index 3. This
                // matches the supunit choice used when dr2 was normalised, so the unit label and
                // the suffixes below agree with the converted dr2 values.
                if (dr2 != null && dr["firmwareversion"] != System.DBNull.Value)
                {
                    if (Convert.ToDouble(dr["firmwareversion"], System.Globalization.CultureInfo.InvariantCulture) >= 3)
                    {
                        dr.BeginEdit();
                        dr[3] = dr2["tempunit"];
                        dr.AcceptChanges();
                    }
                }
                // Only "1" shows as °C. Any other value, including null, shows as °F.
                if (dr[3].ToString() == "1")
                {
                    tempunitlab.Text = "°C";
                }
                else
                {
                    tempunitlab.Text = "°F";
                }

                // Config.hideSection(10) hides the temperature threshold and hold rows. The same
                // check later decides whether the type branches add an alarm delay row.
                if (Config.hideSection(10))
                {
                    //temperature
                    //hide temperature settings
                    this.tempmaxlab.Visible = false;
                    this.tempminlab.Visible = false;
                    this.tempholdlab.Visible = false;
                    this.label6.Visible = false;
                    this.label7.Visible = false;
                    this.label10.Visible = false;
                }
                else
                {
                    // The caption prefix is chosen in order: a non-null sensorsup ch1name, then a
                    // non-empty sensors ch1name, then a default that says CH1 for two-channel
                    // dtc/dtp types. Only the sensors value is tested for an empty string.
                    if (dr2 != null)
                    {
                        if (dr2["ch1name"] != System.DBNull.Value)
                        {
                            this.label6.Text = dr2["ch1name"] + " High Alarm:";
                            this.label7.Text = dr2["ch1name"] + " Low Alarm:";
                            this.label10.Text = dr2["ch1name"] + " Alarm Hold:";
                        }
                        else if (dr["ch1name"] != System.DBNull.Value && dr["ch1name"].ToString() != "")
                        {
                            this.label6.Text = dr["ch1name"] + " High Alarm:";
                            this.label7.Text = dr["ch1name"] + " Low Alarm:";
                            this.label10.Text = dr["ch1name"] + " Alarm Hold:";
                        }
                        else
                        {
                            if (dr["sensortype"].ToString().ToLower() == "el-wifi-dtc" || dr["sensortype"].ToString().ToLower().Contains("dtp"))
                            {
                                this.label6.Text = "CH1 Temp High Alarm:";
                                this.label7.Text = "CH1 Temp Low Alarm:";
                                this.label10.Text = "CH1 Temp Alarm Hold:";
                            }
                            else
                            {
                                this.label6.Text = "Temp High Alarm:";
                                this.label7.Text = "Temp Low Alarm:";
                                this.label10.Text = "Temp Alarm Hold:";
                            }
                        }
                    }
                    else
                    {
                        if (dr["ch1name"] != System.DBNull.Value && dr["ch1name"].ToString() != "")
                        {
                            this.label6.Text = dr["ch1name"] + " High Alarm:";
                            this.label7.Text = dr["ch1name"] + " Low Alarm:";
                            this.label10.Text = dr["ch1name"] + " Alarm Hold:";
                        }
                        else
                        {
                            if (dr["sensortype"].ToString().ToLower() == "el-wifi-dtc" || dr["sensortype"].ToString().ToLower().Contains("dtp"))
                            {
                                this.label6.Text = "CH1 Temp High Alarm:";
                                this.label7.Text = "CH1 Temp Low Alarm:";
                                this.label10.Text = "CH1 Temp Alarm Hold:";
                            }
                            else
                            {
                                this.label6.Text = "Temp High Alarm:";
                                this.label7.Text = "Temp Low Alarm:";
                                this.label10.Text = "Temp Alarm Hold:";
                            }
                        }

                    }
                    // The flag at sensorsup index 3 (tempmaxalarm) decides whether the value at
                    // index 4 (tempmax) is shown. In the sensors row the same pair sits at indexes
                    // 4 and 9.
                    if (dr2 != null)
                    {
                        if (dr2[3].ToString() == "1")
                        {
                            if (dr[3].ToString() == "1")
                            {
                                // Replace turns a comma separator from the current culture into a
                                // point, so 70,5 becomes 70.5. The unit suffix follows dr[3],
                                // already replaced by the sensorsup unit where that applies.
                                this.tempmaxlab.Text = dr2[4].ToString().Replace(",", ".") + "°C";
                            }
                            else
                            {
                                this.tempmaxlab.Text = dr2[4].ToString().Replace(",", ".") + "°F";
                            }
                        }
                        else
                        {
                            this.tempmaxlab.Text = "Disabled";
                        }
                    }
                    else
                    {
                        if (dr[4].ToString() == "1")
                        {
                            if (dr[3].ToString() == "1")
                            {
                                this.tempmaxlab.Text = dr[9].ToString().Replace(",", ".") + "°C";
                            }
                            else
                            {
                                this.tempmaxlab.Text = dr[9].ToString().Replace(",", ".") + "°F";
                            }
                        }
                        else
                        {
                            this.tempmaxlab.Text = "Disabled";
                        }
                    }
                    // The low threshold uses sensorsup indexes 1 and 2, or sensors indexes 5 and
                    // 10.
                    if (dr2 != null)
                    {
                        if (dr2[1].ToString() == "1")
                        {
                            if (dr[3].ToString() == "1")
                            {
                                this.tempminlab.Text = dr2[2].ToString().Replace(",", ".") + "°C";
                            }
                            else
                            {
                                this.tempminlab.Text = dr2[2].ToString().Replace(",", ".") + "°F";
                            }
                        }
                        else
                        {
                            this.tempminlab.Text = "Disabled";
                        }
                    }
                    else
                    {
                        if (dr[5].ToString() == "1")
                        {
                            if (dr[3].ToString() == "1")
                            {
                                this.tempminlab.Text = dr[10].ToString().Replace(",", ".") + "°C";
                            }
                            else
                            {
                                this.tempminlab.Text = dr[10].ToString().Replace(",", ".") + "°F";
                            }
                        }
                        else
                        {
                            this.tempminlab.Text = "Disabled";
                        }
                    }
                    // Hold shows On or Off only when at least one temperature alarm is enabled.
                    // The flag itself is always tempalarmhold at sensors index 14, even when a
                    // sensorsup row exists.
                    if (dr2 != null)
                    {
                        if (dr2[1].ToString() == "1" || dr2[3].ToString() == "1")
                        {
                            if (dr[14].ToString() == "1")
                            {
                                this.tempholdlab.Text = "On";
                            }
                            else
                            {
                                this.tempholdlab.Text = "Off";
                            }
                        }
                        else
                        {
                            this.tempholdlab.Text = "Disabled";
                        }
                    }
                    else
                    {
                        if (dr[4].ToString() == "1" || dr[5].ToString() == "1")
                        {
                            if (dr[14].ToString() == "1")
                            {
                                this.tempholdlab.Text = "On";
                            }
                            else
                            {
                                this.tempholdlab.Text = "Off";
                            }
                        }
                        else
                        {
                            this.tempholdlab.Text = "Disabled";
                        }
                    }
                }

                // Section 11 hides the humidity rows only for types containing el-wifi-th. Other
                // types always reach the branches below, which reuse these lower rows for probe or
                // channel-2 data.
                if (Config.hideSection(11) && dr["sensortype"].ToString().ToLower().Contains("el-wifi-th"))
                {
                    //hide humidity settings
                    this.label8.Visible = false;
                    this.humidmaxlab.Visible = false;
                    this.label9.Visible = false;
                    this.humidminlab.Visible = false;
                    this.label11.Visible = false;
                    this.humidholdlab.Visible = false;
                }
                else
                {
                    // Each branch reuses label8, label9 and label11, with humidmaxlab, humidminlab
                    // and humidholdlab as their values, for rows of its own.
                    if (dr["sensortype"].ToString().ToLower() == "el-wifi-tc")
                    {
                        #region el-wifi-tc
                        // Indexed by the probe type value: 0 is Unknown and 1 to 4 give K, J, N,
                        // T. Larger values fall outside the array and throw.
                        string[] probenames = { "Unknown", "K", "J", "N", "T" };
                        this.label8.Text = "Probe Type:";
                        // With the temperature section hidden, the alarm delay row is hidden too,
                        // leaving the probe type and audit rows.
                        if (!Config.hideSection(10))
                        {
                            this.label9.Text = "Alarm Delay:";
                        }
                        else
                        {
                            this.label9.Visible = false;
                            this.humidminlab.Visible = false;                                
                        }
                        this.label11.Text = "Audit Check:";
                        if (dr2 != null)
                        {
                            this.humidmaxlab.Text = probenames[Convert.ToInt16(dr2["probetype"])].ToString();
                        }
                        else
                        {
                            this.humidmaxlab.Text = probenames[Convert.ToInt16(dr["probetype"])].ToString();
                        }

                        if (!Config.hideSection(10))
                        {
                            if (dr2 != null)
                            {
                                this.humidminlab.Text = dr2["alarmdelay"].ToString() + " Seconds";
                            }
                            else
                            {
                                this.humidminlab.Text = dr["alarmdelay"].ToString() + " Seconds";
                            }
                        }
                        // Audit wording depends on the source: sensorsup gives On or Off, and the
                        // sensors row gives Enabled or Disabled. The same pattern repeats in every
                        // audit row built later.
                        if (dr2 != null)
                        {
                            if (dr2["audit"].ToString() == "1")
                            {
                                this.humidholdlab.Text = "On";
                            }
                            else
                            {
                                this.humidholdlab.Text = "Off";
                            }
                        }
                        else
                        {
                            if (dr["audit"].ToString() == "1")
                            {
                                this.humidholdlab.Text = "Enabled";
                            }
                            else
                            {
                                this.humidholdlab.Text = "Disabled";
                            }
                        }
                        #endregion
                    }
                    else if (dr["sensortype"].ToString().ToLower().Contains("el-wifi-th"))
                    {
                        //humidity
                        #region el-wifi-th
                        if (dr2 != null)
                        {
                            // Humidity thresholds get a % suffix and no unit conversion. The
                            // enable flags are at sensorsup indexes 7 and 5, and the values at 8
                            // and 6.
                            if (dr2[7].ToString() == "1")
                            {
                                this.humidmaxlab.Text = dr2[8] + "%";
                            }
                            else
                            {
                                this.humidmaxlab.Text = "Disabled";
                            }
                            if (dr2[5].ToString() == "1")
                            {
                                this.humidminlab.Text = dr2[6] + "%";
                            }
                            else
                            {
                                this.humidminlab.Text = "Disabled";
                            }
                            if (dr2[5].ToString() == "1" || dr2[7].ToString() == "1")
                            {
                                // The humidity hold flag is humidalarmhold at sensors index 13 in
                                // both cases.
                                if (dr[13].ToString() == "1")
                                {
                                    this.humidholdlab.Text = "On";
                                }
                                else
                                {
                                    this.humidholdlab.Text = "Off";
                                }
                            }
                            else
                            {
                                this.humidholdlab.Text = "Disabled";
                            }
                        }
                        else
                        {
                            // In the sensors row the enable flags sit at indexes 6 and 7 and the
                            // values at 11 and 12.
                            if (dr[6].ToString() == "1")
                            {
                                this.humidmaxlab.Text = dr[11] + "%";
                            }
                            else
                            {
                                this.humidmaxlab.Text = "Disabled";
                            }
                            if (dr[7].ToString() == "1")
                            {
                                this.humidminlab.Text = dr[12] + "%";
                            }
                            else
                            {
                                this.humidminlab.Text = "Disabled";
                            }
                            if (dr[6].ToString() == "1" || dr[7].ToString() == "1")
                            {
                                if (dr[13].ToString() == "1")
                                {
                                    this.humidholdlab.Text = "On";
                                }
                                else
                                {
                                    this.humidholdlab.Text = "Off";
                                }
                            }
                            else
                            {
                                this.humidholdlab.Text = "Disabled";
                            }
                        }
                        #endregion
                        // Firmware 3 and above gets delay and audit rows built at runtime. Their
                        // positions come from designer labels, so any shift must happen before
                        // label11.Top is read.
                        if (dr["firmwareversion"] != System.DBNull.Value)
                        {
                            if (Convert.ToDouble(dr["firmwareversion"], System.Globalization.CultureInfo.InvariantCulture) >= 3)
                            {
                                Label templabel;
                                if (!Config.hideSection(10))
                                {
                                    // The temperature delay row takes label8's position. The six
                                    // lower labels then move down 25 pixels, the spacing the
                                    // designer rows use.
                                    templabel = new Label();
                                    templabel.ForeColor = Color.White;
                                    templabel.BackColor = Color.Transparent;
                                    templabel.Top = this.label8.Top;
                                    templabel.Left = this.label8.Left;
                                    templabel.Text = "Temp Alarm Delay:";
                                    this.Controls.Add(templabel);

                                    templabel = new Label();
                                    templabel.ForeColor = Color.White;
                                    templabel.BackColor = Color.Transparent;
                                    templabel.Top = this.label8.Top;
                                    templabel.Left = this.humidmaxlab.Left;
                                    if (dr2 != null)
                                    {
                                        templabel.Text = dr2["alarmdelay"].ToString() + " Seconds";
                                    }
                                    else
                                    {
                                        templabel.Text = dr["alarmdelay"].ToString() + " Seconds";
                                    }
                                    this.Controls.Add(templabel);
                                    // With designer positions, label8 moves from 291 to 316 and
                                    // label11 from 341 to 366, so the rows added next land at 391
                                    // and 416.
                                    this.label8.Top += 25;
                                    this.label9.Top += 25;
                                    this.label11.Top += 25;
                                    this.humidmaxlab.Top += 25;
                                    this.humidminlab.Top += 25;
                                    this.humidholdlab.Top += 25;
                                }
                                if (!Config.hideSection(11))
                                {
                                    templabel = new Label();
                                    templabel.ForeColor = Color.White;
                                    templabel.BackColor = Color.Transparent;
                                    // Placed one row below label11, after any shift. AutoSize lets
                                    // the longer caption grow past the default label width, and
                                    // BringToFront draws it over overlapping controls.
                                    templabel.Top = this.label11.Top + 25;
                                    templabel.Left = this.label8.Left;
                                    templabel.Text = "Humidity Alarm Delay:";
                                    templabel.AutoSize = true;
                                    this.Controls.Add(templabel);
                                    templabel.BringToFront();

                                    templabel = new Label();
                                    templabel.ForeColor = Color.White;
                                    templabel.BackColor = Color.Transparent;
                                    templabel.Top = this.label11.Top + 25;
                                    templabel.Left = this.humidmaxlab.Left;
                                    if (dr2 != null)
                                    {
                                        templabel.Text = dr2["channel2alarmdelay"].ToString() + " Seconds";
                                    }
                                    else
                                    {
                                        templabel.Text = dr["channel2alarmdelay"].ToString() + " Seconds";
                                    }
                                    this.Controls.Add(templabel);
                                }
                                // The audit row always sits two rows below label11. When the
                                // humidity delay row is hidden, the slot at +25 is left empty.
                                templabel = new Label();
                                templabel.ForeColor = Color.White;
                                templabel.BackColor = Color.Transparent;
                                templabel.Top = this.label11.Top + 50;
                                templabel.Left = this.label8.Left;
                                templabel.Text = "Audit Check:";
                                this.Controls.Add(templabel);

                                templabel = new Label();
                                templabel.ForeColor = Color.White;
                                templabel.BackColor = Color.Transparent;
                                templabel.Top = this.label11.Top + 50;
                                templabel.Left = this.humidmaxlab.Left;

                                if (dr2 != null)
                                {
                                    if (dr2["audit"].ToString() == "1")
                                    {
                                        templabel.Text = "On";
                                    }
                                    else
                                    {
                                        templabel.Text = "Off";
                                    }
                                }
                                else
                                {
                                    if (dr["audit"].ToString() == "1")
                                    {
                                        templabel.Text = "Enabled";
                                    }
                                    else
                                    {
                                        templabel.Text = "Disabled";
                                    }
                                }
                                this.Controls.Add(templabel);
                            }
                        }
                    }
                    else if (dr["sensortype"].ToString().ToLower() == "el-wifi-tp")
                    {
                        //probe info for TP
                        if (dr["firmwareversion"] != System.DBNull.Value)
                        {
                            // TP types place audit at label11.Top itself, not below it. label11
                            // and humidholdlab are hidden at the end of this branch, so the audit
                            // row takes their place.
                            if (Convert.ToDouble(dr["firmwareversion"], System.Globalization.CultureInfo.InvariantCulture) >= 3)
                            {
                                Label templabel;
                                if (!Config.hideSection(10))
                                {
                                    templabel = new Label();
                                    templabel.ForeColor = Color.White;
                                    templabel.BackColor = Color.Transparent;
                                    templabel.Top = this.label8.Top;
                                    templabel.Left = this.label8.Left;
                                    templabel.Text = "Alarm Delay:";
                                    this.Controls.Add(templabel);

                                    templabel = new Label();
                                    templabel.ForeColor = Color.White;
                                    templabel.BackColor = Color.Transparent;
                                    templabel.Top = this.label8.Top;
                                    templabel.Left = this.humidmaxlab.Left;
                                    if (dr2 != null)
                                    {
                                        templabel.Text = dr2["alarmdelay"].ToString() + " Seconds";
                                    }
                                    else
                                    {
                                        templabel.Text = dr["alarmdelay"].ToString() + " Seconds";
                                    }
                                    this.Controls.Add(templabel);
                                    this.label8.Top += 25;
                                    this.label9.Top += 25;
                                    this.label11.Top += 25;
                                    this.humidmaxlab.Top += 25;
                                    this.humidminlab.Top += 25;
                                    this.humidholdlab.Top += 25;
                                }
                                templabel = new Label();
                                templabel.ForeColor = Color.White;
                                templabel.BackColor = Color.Transparent;
                                templabel.Top = this.label11.Top;
                                templabel.Left = this.label8.Left;
                                templabel.Text = "Audit Check:";
                                this.Controls.Add(templabel);

                                templabel = new Label();
                                templabel.ForeColor = Color.White;
                                templabel.BackColor = Color.Transparent;
                                templabel.Top = this.label11.Top;
                                templabel.Left = this.humidmaxlab.Left;

                                if (dr2 != null)
                                {
                                    if (dr2["audit"].ToString() == "1")
                                    {
                                        templabel.Text = "On";
                                    }
                                    else
                                    {
                                        templabel.Text = "Off";
                                    }
                                }
                                else
                                {
                                    if (dr["audit"].ToString() == "1")
                                    {
                                        templabel.Text = "Enabled";
                                    }
                                    else
                                    {
                                        templabel.Text = "Disabled";
                                    }
                                }
                                this.Controls.Add(templabel);
                            }
                        }
                            // label8 and label9 are reused for probe status and probe type. Only
                            // errorcode 3 is reported as Not Connected. Convert.ToByte needs a
                            // non-null errorcode between 0 and 255.
                            this.label8.Text = "Probe Status:";
                            if (Convert.ToByte(dr["errorcode"]) == 3)
                            {
                                this.humidmaxlab.Text = "Not Connected";
                            }
                            else
                            {
                                this.humidmaxlab.Text = "Connected";
                            }
                            this.label9.Text = "Probe Type:";
                            // Probe types format as follows: 7 shows as 07, 12 as 12, and 255 as
                            // Custom. Zero, negative values or null show Unknown.
                            if (dr["probetype"] != System.DBNull.Value)
                            {
                                if (Convert.ToInt32(dr["probetype"]) > 0)
                                {
                                    if (Convert.ToInt32(dr["probetype"]) < 10)
                                    {
                                        this.humidminlab.Text = "0" + dr["probetype"].ToString();
                                    }
                                    else if (Convert.ToInt32(dr["probetype"]) == 255)
                                    {
                                        this.humidminlab.Text = "Custom";
                                    }
                                    else
                                    {
                                        this.humidminlab.Text = dr["probetype"].ToString();
                                    }
                                }
                                else
                                {
                                    this.humidminlab.Text = "Unknown";
                                }
                            }
                            else
                            {
                                this.humidminlab.Text = "Unknown";
                            }
                            this.label11.Visible = false;
                            this.humidholdlab.Visible = false;
                    }
                    else if (dr["sensortype"].ToString().ToLower() == "el-wifi-tp+")
                    {
                        // Same runtime delay and audit rows as the TP branch, placed by the same
                        // rules.
                        if (dr["firmwareversion"] != System.DBNull.Value)
                        {
                            if (Convert.ToDouble(dr["firmwareversion"], System.Globalization.CultureInfo.InvariantCulture) >= 3)
                            {
                                Label templabel;
                                if (!Config.hideSection(10))
                                {
                                    templabel = new Label();
                                    templabel.ForeColor = Color.White;
                                    templabel.BackColor = Color.Transparent;
                                    templabel.Top = this.label8.Top;
                                    templabel.Left = this.label8.Left;
                                    templabel.Text = "Alarm Delay:";
                                    this.Controls.Add(templabel);

                                    templabel = new Label();
                                    templabel.ForeColor = Color.White;
                                    templabel.BackColor = Color.Transparent;
                                    templabel.Top = this.label8.Top;
                                    templabel.Left = this.humidmaxlab.Left;
                                    if (dr2 != null)
                                    {
                                        templabel.Text = dr2["alarmdelay"].ToString() + " Seconds";
                                    }
                                    else
                                    {
                                        templabel.Text = dr["alarmdelay"].ToString() + " Seconds";
                                    }
                                    this.Controls.Add(templabel);
                                    this.label8.Top += 25;
                                    this.label9.Top += 25;
                                    this.label11.Top += 25;
                                    this.humidmaxlab.Top += 25;
                                    this.humidminlab.Top += 25;
                                    this.humidholdlab.Top += 25;
                                }
                                templabel = new Label();
                                templabel.ForeColor = Color.White;
                                templabel.BackColor = Color.Transparent;
                                templabel.Top = this.label11.Top;
                                templabel.Left = this.label8.Left;
                                templabel.Text = "Audit Check:";
                                this.Controls.Add(templabel);

                                templabel = new Label();
                                templabel.ForeColor = Color.White;
                                templabel.BackColor = Color.Transparent;
                                templabel.Top = this.label11.Top;
                                templabel.Left = this.humidmaxlab.Left;

                                if (dr2 != null)
                                {
                                    if (dr2["audit"].ToString() == "1")
                                    {
                                        templabel.Text = "On";
                                    }
                                    else
                                    {
                                        templabel.Text = "Off";
                                    }
                                }
                                else
                                {
                                    if (dr["audit"].ToString() == "1")
                                    {
                                        templabel.Text = "Enabled";
                                    }
                                    else
                                    {
                                        templabel.Text = "Disabled";
                                    }
                                }
                                this.Controls.Add(templabel);
                            }
                        }
                        this.label8.Text = "Probe Status:";
                        if (Convert.ToByte(dr["errorcode"]) == 3)
                        {
                            this.humidmaxlab.Text = "Not Connected";
                        }
                        else
                        {
                            this.humidmaxlab.Text = "Connected";
                        }
                        this.label9.Text = "Probe Type:";
                        if (dr["probetype"] != System.DBNull.Value)
                        {
                            if (Convert.ToInt32(dr["probetype"]) > 0)
                            {
                                // TP+ probe types map to letters, so 3 shows C. Values above 26
                                // fall outside letters and throw.
                                this.humidminlab.Text = letters[Convert.ToInt32(dr["probetype"])];
                            }
                            else
                            {
                                this.humidminlab.Text = "Unknown";
                            }
                        }
                        else
                        {
                            this.humidminlab.Text = "Unknown";
                        }
                        this.label11.Visible = false;
                        this.humidholdlab.Visible = false;
                    }
                    else if (dr["sensortype"].ToString().ToLower() == "el-wifi-dtc" || dr["sensortype"].ToString().ToLower().Contains("dtp"))
                    {
                        // For two-channel types the lower rows show the second channel's
                        // thresholds. The caption prefix is the sensorsup ch2name, then the
                        // sensors ch2name, then CH2 Temp. Neither value is tested for an empty
                        // string here.
                        if (dr2 != null)
                        {
                            if (dr2["ch2name"] != System.DBNull.Value)
                            {
                                this.label8.Text = dr2["ch2name"] + " High Alarm:";
                                this.label9.Text = dr2["ch2name"] + " Low Alarm:";
                                this.label11.Text = dr2["ch2name"] + " Alarm Hold:";
                            }
                            else if (dr["ch2name"] != System.DBNull.Value)
                            {
                                this.label8.Text = dr["ch2name"] + " High Alarm:";
                                this.label9.Text = dr["ch2name"] + " Low Alarm:";
                                this.label11.Text = dr["ch2name"] + " Alarm Hold:";
                            }
                            else
                            {
                                this.label8.Text = "CH2 Temp High Alarm:";
                                this.label9.Text = "CH2 Temp Low Alarm:";
                                this.label11.Text = "CH2 Temp Alarm Hold:";
                            }
                        }
                        else
                        {
                            if (dr["ch2name"] != System.DBNull.Value)
                            {
                                this.label8.Text = dr["ch2name"] + " High Alarm:";
                                this.label9.Text = dr["ch2name"] + " Low Alarm:";
                                this.label11.Text = dr["ch2name"] + " Alarm Hold:";
                            }
                            else
                            {
                                this.label8.Text = "CH2 Temp High Alarm:";
                                this.label9.Text = "CH2 Temp Low Alarm:";
                                this.label11.Text = "CH2 Temp Alarm Hold:";
                            }
                        }
                        // The humid columns hold channel-2 temperatures, already converted to °F
                        // during normalisation when the unit is "0". The unit text set earlier in
                        // tempunitlab is appended as the suffix.
                        if (dr2 != null)
                        {
                            if (dr2[7].ToString() == "1")
                            {
                                this.humidmaxlab.Text = dr2[8].ToString() + tempunitlab.Text;
                            }
                            else
                            {
                                this.humidmaxlab.Text = "Disabled";
                            }

                            if (dr2[5].ToString() == "1")
                            {
                                this.humidminlab.Text = dr2[6].ToString() + tempunitlab.Text;
                            }
                            else
                            {
                                this.humidminlab.Text = "Disabled";
                            }
                            if (dr2[5].ToString() == "1" || dr2[7].ToString() == "1")
                            {
                                // The channel-2 hold flag is read from humidalarmhold in the
                                // sensors row.
                                if (dr[13].ToString() == "1")
                                {
                                    this.humidholdlab.Text = "On";
                                }
                                else
                                {
                                    humidholdlab.Text = "Off";
                                }
                            }
                            else
                            {
                                this.humidholdlab.Text = "Disabled";
                            }
                        }
                        else
                        {
                            if (dr[6].ToString() == "1")
                            {
                                this.humidmaxlab.Text = dr[11] + tempunitlab.Text;
                            }
                            else
                            {
                                this.humidmaxlab.Text = "Disabled";
                            }
                            if (dr[7].ToString() == "1")
                            {
                                this.humidminlab.Text = dr[12] + tempunitlab.Text;
                            }
                            else
                            {
                                this.humidminlab.Text = "Disabled";
                            }
                            if (dr[6].ToString() == "1" || dr[7].ToString() == "1")
                            {
                                if (dr[13].ToString() == "1")
                                {
                                    this.humidholdlab.Text = "On";
                                }
                                else
                                {
                                    this.humidholdlab.Text = "Off";
                                }
                            }
                            else
                            {
                                this.humidholdlab.Text = "Disabled";
                            }
                        }

                        if (dr["firmwareversion"] != System.DBNull.Value)
                        {
                            if (Convert.ToDouble(dr["firmwareversion"], System.Globalization.CultureInfo.InvariantCulture) >= 3)
                            {
                                Label templabel;

                                // The channel-1 delay row uses the same name fallback as the
                                // captions above, followed by the standard 25-pixel shift.
                                if (!Config.hideSection(10))
                                {
                                    templabel = new Label();
                                    templabel.ForeColor = Color.White;
                                    templabel.BackColor = Color.Transparent;
                                    templabel.Top = this.label8.Top;
                                    templabel.Left = this.label8.Left;
                                    templabel.AutoSize = true;
                                    if (dr2 != null)
                                    {
                                        if (dr2["ch1name"] != System.DBNull.Value)
                                        {
                                            templabel.Text = dr2["ch1name"] + " Alarm Delay:";
                                        }
                                        else if (dr["ch1name"] != System.DBNull.Value)
                                        {
                                            templabel.Text = dr["ch1name"] + " Alarm Delay:";
                                        }
                                        else
                                        {
                                            templabel.Text = "CH1 Temp Alarm Delay:";
                                        }
                                    }
                                    else
                                    {
                                        if (dr["ch1name"] != System.DBNull.Value)
                                        {
                                            templabel.Text = dr["ch1name"] + " Alarm Delay:";
                                        }
                                        else
                                        {
                                            templabel.Text = "CH1 Temp Alarm Delay:";
                                        }
                                    }
                                    this.Controls.Add(templabel);

                                    templabel = new Label();
                                    templabel.ForeColor = Color.White;
                                    templabel.BackColor = Color.Transparent;
                                    templabel.Top = this.label8.Top;
                                    templabel.Left = this.humidmaxlab.Left;
                                    if (dr2 != null)
                                    {
                                        templabel.Text = dr2["alarmdelay"].ToString() + " Seconds";
                                    }
                                    else
                                    {
                                        templabel.Text = dr["alarmdelay"].ToString() + " Seconds";
                                    }
                                    this.Controls.Add(templabel);
                                    this.label8.Top += 25;
                                    this.label9.Top += 25;
                                    this.label11.Top += 25;
                                    this.humidmaxlab.Top += 25;
                                    this.humidminlab.Top += 25;
                                    this.humidholdlab.Top += 25;
                                }

                                // The channel-2 delay row shows channel2alarmdelay, one row below
                                // the possibly shifted label11.
                                if (!Config.hideSection(11))
                                {
                                    templabel = new Label();
                                    templabel.ForeColor = Color.White;
                                    templabel.BackColor = Color.Transparent;
                                    templabel.Top = this.label11.Top + 25;
                                    templabel.Left = this.label8.Left;
                                    templabel.AutoSize = true;
                                    if (dr2 != null)
                                    {
                                        if (dr2["ch2name"] != System.DBNull.Value)
                                        {
                                            templabel.Text = dr2["ch2name"] + " Alarm Delay:";
                                        }
                                        else if (dr["ch2name"] != System.DBNull.Value)
                                        {
                                            templabel.Text = dr["ch2name"] + " Alarm Delay:";
                                        }
                                        else
                                        {
                                            templabel.Text = "CH2 Temp Alarm Delay:";
                                        }
                                    }
                                    else
                                    {
                                        if (dr["ch2name"] != System.DBNull.Value)
                                        {
                                            templabel.Text = dr["ch2name"] + " Alarm Delay:";
                                        }
                                        else
                                        {
                                            templabel.Text = "CH2 Temp Alarm Delay:";
                                        }
                                    }
                                    this.Controls.Add(templabel);

                                    templabel = new Label();
                                    templabel.ForeColor = Color.White;
                                    templabel.BackColor = Color.Transparent;
                                    templabel.Top = this.label11.Top + 25;
                                    templabel.Left = this.humidmaxlab.Left;
                                    if (dr2 != null)
                                    {
                                        templabel.Text = dr2["channel2alarmdelay"].ToString() + " Seconds";
                                    }
                                    else
                                    {
                                        templabel.Text = dr["channel2alarmdelay"].ToString() + " Seconds";
                                    }
                                    this.Controls.Add(templabel);
                                }
                                templabel = new Label();
                                templabel.ForeColor = Color.White;
                                templabel.BackColor = Color.Transparent;
                                templabel.Top = this.label11.Top + 50;
                                templabel.Left = this.label8.Left;
                                templabel.Text = "Audit Check:";
                                this.Controls.Add(templabel);

                                templabel = new Label();
                                templabel.ForeColor = Color.White;
                                templabel.BackColor = Color.Transparent;
                                templabel.Top = this.label11.Top + 50;
                                templabel.Left = this.humidmaxlab.Left;

                                if (dr2 != null)
                                {
                                    if (dr2["audit"].ToString() == "1")
                                    {
                                        templabel.Text = "On";
                                    }
                                    else
                                    {
                                        templabel.Text = "Off";
                                    }
                                }
                                else
                                {
                                    if (dr["audit"].ToString() == "1")
                                    {
                                        templabel.Text = "Enabled";
                                    }
                                    else
                                    {
                                        templabel.Text = "Disabled";
                                    }
                                }
                                this.Controls.Add(templabel);
                            }
                        }

                        // Every dtc/dtp sensor gets a Probe Types row, whatever its firmware,
                        // three rows below label11.
                        Label tempLab = new Label();
                        tempLab.ForeColor = Color.White;
                        tempLab.BackColor = Color.Transparent;
                        tempLab.Top = this.label11.Top + 75;
                        tempLab.Left = this.label8.Left;
                        tempLab.Text = "Probe Types:"; 
                        this.Controls.Add(tempLab);
                        string[] probenames = { "Unknown", "K", "J", "N", "T" };

                        tempLab = new Label();
                        tempLab.ForeColor = Color.White;
                        tempLab.BackColor = Color.Transparent;
                        tempLab.Top = this.label11.Top + 75;
                        tempLab.Left = this.humidmaxlab.Left;
                        string temps = "";
                        // el-wifi-dtc names both probes from probenames, so 1 and 4 give "K, T".
                        // The dtp types use letters and show 0 as Disabled, so 3 and 0 give "C,
                        // Disabled".
                        if (dr["sensortype"].ToString().ToLower() == "el-wifi-dtc")
                        {
                            if (dr2 != null)
                            {
                                temps = probenames[Convert.ToInt16(dr2["probetype"])].ToString();
                                temps += ", " + probenames[Convert.ToInt16(dr2["probetype2"])].ToString();
                            }
                            else
                            {
                                temps = probenames[Convert.ToInt16(dr["probetype"])].ToString();
                                temps += ", " + probenames[Convert.ToInt16(dr["probetype2"])].ToString();
                            }
                        }
                        else
                        {
                            if (dr2 != null)
                            {
                                // A null sensorsup probe type adds nothing to temps, while a null
                                // in the sensors row shows Disabled.
                                if (dr2["probetype"] != System.DBNull.Value)
                                {
                                    if (Convert.ToByte(dr2["probetype"]) > 0)
                                    {
                                        temps = letters[Convert.ToInt32(dr2["probetype"])];
                                    }
                                    else
                                    {
                                        temps = "Disabled";
                                    }
                                }
                            }
                            else
                            {
                                if (dr["probetype"] != System.DBNull.Value)
                                {
                                    if (Convert.ToByte(dr["probetype"]) > 0)
                                    {
                                        temps = letters[Convert.ToInt32(dr["probetype"])];
                                    }
                                    else
                                    {
                                        temps = "Disabled";
                                    }
                                }
                                else
                                {
                                    temps = "Disabled";
                                }
                            }
                            if (dr2 != null)
                            {
                                if (dr2["probetype2"] != System.DBNull.Value)
                                {
                                    if (Convert.ToByte(dr2["probetype2"]) > 0)
                                    {
                                        temps += ", " + letters[Convert.ToInt32(dr2["probetype2"])];
                                    }
                                    else
                                    {
                                        temps += ", Disabled";
                                    }
                                }
                            }
                            else
                            {
                                if (dr["probetype2"] != System.DBNull.Value)
                                {
                                    if (Convert.ToByte(dr["probetype2"]) > 0)
                                    {
                                        temps += ", " + letters[Convert.ToInt32(dr["probetype2"])];
                                    }
                                    else
                                    {
                                        temps += ", Disabled";
                                    }
                                }
                                else
                                {
                                    temps += ", Disabled";
                                }
                            }
                        }
                        tempLab.Text = temps;
                        this.Controls.Add(tempLab);
                    }
                    else
                    {
                        // For other types the delay and audit rows take label8's and label9's
                        // positions without any shift, because every designer row below is hidden
                        // afterwards.
                        if (dr["firmwareversion"] != System.DBNull.Value)
                        {
                            if (Convert.ToDouble(dr["firmwareversion"], System.Globalization.CultureInfo.InvariantCulture) >= 3)
                            {
                                Label templabel;
                                if (!Config.hideSection(10))
                                {
                                    templabel = new Label();
                                    templabel.ForeColor = Color.White;
                                    templabel.BackColor = Color.Transparent;
                                    templabel.Top = this.label8.Top;
                                    templabel.Left = this.label8.Left;
                                    templabel.Text = "Alarm Delay:";
                                    this.Controls.Add(templabel);

                                    templabel = new Label();
                                    templabel.ForeColor = Color.White;
                                    templabel.BackColor = Color.Transparent;
                                    templabel.Top = this.label8.Top;
                                    templabel.Left = this.humidmaxlab.Left;
                                    if (dr2 != null)
                                    {
                                        templabel.Text = dr2["alarmdelay"].ToString() + " Seconds";
                                    }
                                    else
                                    {
                                        templabel.Text = dr["alarmdelay"].ToString() + " Seconds";
                                    }
                                    this.Controls.Add(templabel);
                                }

                                templabel = new Label();
                                templabel.ForeColor = Color.White;
                                templabel.BackColor = Color.Transparent;
                                templabel.Top = this.label9.Top;
                                templabel.Left = this.label8.Left;
                                templabel.Text = "Audit Check:";
                                this.Controls.Add(templabel);

                                templabel = new Label();
                                templabel.ForeColor = Color.White;
                                templabel.BackColor = Color.Transparent;
                                templabel.Top = this.label9.Top;
                                templabel.Left = this.humidmaxlab.Left;

                                if (dr2 != null)
                                {
                                    if (dr2["audit"].ToString() == "1")
                                    {
                                        templabel.Text = "On";
                                    }
                                    else
                                    {
                                        templabel.Text = "Off";
                                    }
                                }
                                else
                                {
                                    if (dr["audit"].ToString() == "1")
                                    {
                                        templabel.Text = "Enabled";
                                    }
                                    else
                                    {
                                        templabel.Text = "Disabled";
                                    }
                                }
                                this.Controls.Add(templabel);
                            }
                        }

                        // All six lower designer labels are hidden for these types, leaving only
                        // the runtime rows added above, if any.
                        this.label8.Visible = false;
                        this.humidmaxlab.Visible = false;
                        this.label9.Visible = false;
                        this.humidminlab.Visible = false;
                        this.label11.Visible = false;
                        this.humidholdlab.Visible = false;
                    }
                }
            // The logging interval is sampleperiod times nosamples, counted in seconds despite the
            // variable name. nosamples comes from the same row as sampleperiod: sensorsup when
            // present, otherwise sensors index 8.
            int minutes = 0;
                if (dr2 != null)
                {
                    minutes = sampleperiod * Convert.ToInt32(dr2["nosamples"]);
                }
                else
                {
                    minutes = sampleperiod * Convert.ToInt32(dr[8]);
                }
                // Examples: 10 times 6 gives 60, shown as Every 1 Minute; 10 times 12 gives 120,
                // shown as Every 2 Minutes; 3600 gives Every 1 Hour; 5400 gives Every 1.5 Hours.
                // Totals under 60 show 0 minutes because of integer division.
                if (minutes == 60)
                {
                    this.freqlab.Text = "Every " + (minutes / 60).ToString() + " Minute";
                }
                else if (minutes < 3600)
                {
                    this.freqlab.Text = "Every " + (minutes / 60).ToString() + " Minutes";
                }
                else if (minutes == 3600)
                {
                    this.freqlab.Text = "Every " + (minutes / 60 / 60).ToString() + " Hour";
                }
                else
                {
                    // Hours are computed as a double, so fractions show. The final ToString uses
                    // the current culture, so the decimal separator follows the machine settings.
                    this.freqlab.Text = "Every " + Convert.ToDouble((Convert.ToDouble(minutes, System.Globalization.CultureInfo.InvariantCulture) / 60 / 60), System.Globalization.CultureInfo.InvariantCulture).ToString() + " Hours";
                }
            }
        }

        /// <summary>
        /// Converts Celsius to Fahrenheit and snaps the result to the nearest half degree. It
        /// rounds to one decimal, doubles, rounds to a whole number away from zero, then halves.
        /// For example, 21.3 gives 70.34, 70.3, 140.6, 141, then 70.5, and 22.1 gives 71.78, 71.8,
        /// 143.6, 144, then 72.
        /// </summary>
        public static double ctof(double c)
        {

            double r = Math.Round(1.8 * c + 32, 1);
            r = Math.Round(r * 2, MidpointRounding.AwayFromZero);
            // After halving a whole number the value already ends in .0 or .5, so this rounding
            // keeps it unchanged.
            return Math.Round(r / 2, 1); ;
        }

        /// <summary>
        /// components is never assigned in this class, so only the base Form disposal does any work
        /// here.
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
        /// Builds the fixed layout: captions at x=12, values at x=163, and rows 25 pixels apart
        /// from the SSID row at 116 down to label11 at 341. AutoScaleMode None keeps these pixel
        /// positions, which moreinfo_Load's 25-pixel shifts and runtime rows rely on. The Icon and
        /// Text set here are replaced by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(moreinfo));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.humidholdlab = new System.Windows.Forms.Label();
            this.tempholdlab = new System.Windows.Forms.Label();
            this.humidminlab = new System.Windows.Forms.Label();
            this.humidmaxlab = new System.Windows.Forms.Label();
            this.tempminlab = new System.Windows.Forms.Label();
            this.tempmaxlab = new System.Windows.Forms.Label();
            this.tempunitlab = new System.Windows.Forms.Label();
            this.freqlab = new System.Windows.Forms.Label();
            this.samplelab = new System.Windows.Forms.Label();
            this.maclab = new System.Windows.Forms.Label();
            this.namelab = new System.Windows.Forms.Label();
            this.ssidlab = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.sensortypelab = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.fwversion = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(12, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(12, 91);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Mac Address:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(12, 141);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Sample Rate:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(12, 166);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Frequency:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(12, 191);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Temp Unit:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(12, 216);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(91, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Temp High Alarm:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(12, 241);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(89, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Temp Low Alarm:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(12, 291);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(104, 13);
            this.label8.TabIndex = 7;
            this.label8.Text = "Humidity High Alarm:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(12, 316);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(102, 13);
            this.label9.TabIndex = 8;
            this.label9.Text = "Humidity Low Alarm:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(12, 266);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(91, 13);
            this.label10.TabIndex = 9;
            this.label10.Text = "Temp Alarm Hold:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(12, 341);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(104, 13);
            this.label11.TabIndex = 10;
            this.label11.Text = "Humidity Alarm Hold:";
            // 
            // humidholdlab
            // 
            this.humidholdlab.AutoSize = true;
            this.humidholdlab.BackColor = System.Drawing.Color.Transparent;
            this.humidholdlab.ForeColor = System.Drawing.Color.White;
            this.humidholdlab.Location = new System.Drawing.Point(163, 341);
            this.humidholdlab.Name = "humidholdlab";
            this.humidholdlab.Size = new System.Drawing.Size(94, 13);
            this.humidholdlab.TabIndex = 21;
            this.humidholdlab.Text = "Humid Alarm Hold:";
            // 
            // tempholdlab
            // 
            this.tempholdlab.AutoSize = true;
            this.tempholdlab.BackColor = System.Drawing.Color.Transparent;
            this.tempholdlab.ForeColor = System.Drawing.Color.White;
            this.tempholdlab.Location = new System.Drawing.Point(163, 266);
            this.tempholdlab.Name = "tempholdlab";
            this.tempholdlab.Size = new System.Drawing.Size(91, 13);
            this.tempholdlab.TabIndex = 20;
            this.tempholdlab.Text = "Temp Alarm Hold:";
            // 
            // humidminlab
            // 
            this.humidminlab.AutoSize = true;
            this.humidminlab.BackColor = System.Drawing.Color.Transparent;
            this.humidminlab.ForeColor = System.Drawing.Color.White;
            this.humidminlab.Location = new System.Drawing.Point(163, 316);
            this.humidminlab.Name = "humidminlab";
            this.humidminlab.Size = new System.Drawing.Size(89, 13);
            this.humidminlab.TabIndex = 19;
            this.humidminlab.Text = "Humid Min Alarm:";
            // 
            // humidmaxlab
            // 
            this.humidmaxlab.AutoSize = true;
            this.humidmaxlab.BackColor = System.Drawing.Color.Transparent;
            this.humidmaxlab.ForeColor = System.Drawing.Color.White;
            this.humidmaxlab.Location = new System.Drawing.Point(163, 291);
            this.humidmaxlab.Name = "humidmaxlab";
            this.humidmaxlab.Size = new System.Drawing.Size(92, 13);
            this.humidmaxlab.TabIndex = 18;
            this.humidmaxlab.Text = "Humid Max Alarm:";
            // 
            // tempminlab
            // 
            this.tempminlab.AutoSize = true;
            this.tempminlab.BackColor = System.Drawing.Color.Transparent;
            this.tempminlab.ForeColor = System.Drawing.Color.White;
            this.tempminlab.Location = new System.Drawing.Point(163, 241);
            this.tempminlab.Name = "tempminlab";
            this.tempminlab.Size = new System.Drawing.Size(86, 13);
            this.tempminlab.TabIndex = 17;
            this.tempminlab.Text = "Temp Min Alarm:";
            // 
            // tempmaxlab
            // 
            this.tempmaxlab.AutoSize = true;
            this.tempmaxlab.BackColor = System.Drawing.Color.Transparent;
            this.tempmaxlab.ForeColor = System.Drawing.Color.White;
            this.tempmaxlab.Location = new System.Drawing.Point(163, 216);
            this.tempmaxlab.Name = "tempmaxlab";
            this.tempmaxlab.Size = new System.Drawing.Size(89, 13);
            this.tempmaxlab.TabIndex = 16;
            this.tempmaxlab.Text = "Temp Max Alarm:";
            // 
            // tempunitlab
            // 
            this.tempunitlab.AutoSize = true;
            this.tempunitlab.BackColor = System.Drawing.Color.Transparent;
            this.tempunitlab.ForeColor = System.Drawing.Color.White;
            this.tempunitlab.Location = new System.Drawing.Point(163, 191);
            this.tempunitlab.Name = "tempunitlab";
            this.tempunitlab.Size = new System.Drawing.Size(59, 13);
            this.tempunitlab.TabIndex = 15;
            this.tempunitlab.Text = "Temp Unit:";
            // 
            // freqlab
            // 
            this.freqlab.AutoSize = true;
            this.freqlab.BackColor = System.Drawing.Color.Transparent;
            this.freqlab.ForeColor = System.Drawing.Color.White;
            this.freqlab.Location = new System.Drawing.Point(163, 166);
            this.freqlab.Name = "freqlab";
            this.freqlab.Size = new System.Drawing.Size(60, 13);
            this.freqlab.TabIndex = 14;
            this.freqlab.Text = "Frequency:";
            // 
            // samplelab
            // 
            this.samplelab.AutoSize = true;
            this.samplelab.BackColor = System.Drawing.Color.Transparent;
            this.samplelab.ForeColor = System.Drawing.Color.White;
            this.samplelab.Location = new System.Drawing.Point(163, 141);
            this.samplelab.Name = "samplelab";
            this.samplelab.Size = new System.Drawing.Size(71, 13);
            this.samplelab.TabIndex = 13;
            this.samplelab.Text = "Sample Rate:";
            // 
            // maclab
            // 
            this.maclab.AutoSize = true;
            this.maclab.BackColor = System.Drawing.Color.Transparent;
            this.maclab.ForeColor = System.Drawing.Color.White;
            this.maclab.Location = new System.Drawing.Point(163, 91);
            this.maclab.Name = "maclab";
            this.maclab.Size = new System.Drawing.Size(72, 13);
            this.maclab.TabIndex = 12;
            this.maclab.Text = "Mac Address:";
            // 
            // namelab
            // 
            this.namelab.AutoSize = true;
            this.namelab.BackColor = System.Drawing.Color.Transparent;
            this.namelab.ForeColor = System.Drawing.Color.White;
            this.namelab.Location = new System.Drawing.Point(163, 20);
            this.namelab.Name = "namelab";
            this.namelab.Size = new System.Drawing.Size(0, 13);
            this.namelab.TabIndex = 11;
            this.namelab.UseMnemonic = false;
            // 
            // ssidlab
            // 
            this.ssidlab.AutoSize = true;
            this.ssidlab.BackColor = System.Drawing.Color.Transparent;
            this.ssidlab.ForeColor = System.Drawing.Color.White;
            this.ssidlab.Location = new System.Drawing.Point(163, 116);
            this.ssidlab.Name = "ssidlab";
            this.ssidlab.Size = new System.Drawing.Size(39, 13);
            this.ssidlab.TabIndex = 23;
            this.ssidlab.Text = "ssidlab";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(12, 116);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(35, 13);
            this.label13.TabIndex = 22;
            this.label13.Text = "SSID:";
            // 
            // sensortypelab
            // 
            this.sensortypelab.AutoSize = true;
            this.sensortypelab.BackColor = System.Drawing.Color.Transparent;
            this.sensortypelab.ForeColor = System.Drawing.Color.White;
            this.sensortypelab.Location = new System.Drawing.Point(163, 45);
            this.sensortypelab.Name = "sensortypelab";
            this.sensortypelab.Size = new System.Drawing.Size(72, 13);
            this.sensortypelab.TabIndex = 25;
            this.sensortypelab.Text = "Mac Address:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(12, 45);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(70, 13);
            this.label14.TabIndex = 24;
            this.label14.Text = "Sensor Type:";
            // 
            // fwversion
            // 
            this.fwversion.AutoSize = true;
            this.fwversion.BackColor = System.Drawing.Color.Transparent;
            this.fwversion.ForeColor = System.Drawing.Color.White;
            this.fwversion.Location = new System.Drawing.Point(163, 68);
            this.fwversion.Name = "fwversion";
            this.fwversion.Size = new System.Drawing.Size(72, 13);
            this.fwversion.TabIndex = 27;
            this.fwversion.Text = "Mac Address:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.ForeColor = System.Drawing.Color.White;
            this.label15.Location = new System.Drawing.Point(12, 68);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(90, 13);
            this.label15.TabIndex = 26;
            this.label15.Text = "Firmware Version:";
            // 
            // moreinfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(322, 529);
            this.Controls.Add(this.fwversion);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.sensortypelab);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.ssidlab);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.humidholdlab);
            this.Controls.Add(this.tempholdlab);
            this.Controls.Add(this.humidminlab);
            this.Controls.Add(this.humidmaxlab);
            this.Controls.Add(this.tempminlab);
            this.Controls.Add(this.tempmaxlab);
            this.Controls.Add(this.tempunitlab);
            this.Controls.Add(this.freqlab);
            this.Controls.Add(this.samplelab);
            this.Controls.Add(this.maclab);
            this.Controls.Add(this.namelab);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "moreinfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Device Properties";
            this.Load += new System.EventHandler(this.moreinfo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Stays null because no components are added, so Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Caption at y=141. It is "Sample Rate:" normally and "Visual Alarm:" on alert devices.
        /// </summary>
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Caption at y=166. It is "Frequency:" normally and "Audio Alarm:" on alert devices.
        /// </summary>
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Caption at y=191. It is "Temp Unit:" normally and "Alarm Volume:" on alert devices.
        /// </summary>
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Caption for tempmaxlab. It shows the temperature high alarm, possibly prefixed with a
        /// channel-1 name, or "Alarm Sound:" on alert devices.
        /// </summary>
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Caption for tempminlab. It shows the temperature low alarm, or "Auto Mute:" on alert
        /// devices.
        /// </summary>
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Caption for humidmaxlab. Depending on sensor type it shows the humidity high alarm, the
        /// channel-2 high alarm, Probe Type or Probe Status, and it is the x and y reference for
        /// runtime rows.
        /// </summary>
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// Caption for humidminlab. It shows the humidity low alarm, channel-2 low alarm, Alarm
        /// Delay or Probe Type, and is shifted with the other lower rows.
        /// </summary>
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Caption for tempholdlab at y=266, between the temperature low row and label8.
        /// </summary>
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// Caption for humidholdlab. Its Top, after any 25-pixel shift, anchors the runtime delay,
        /// audit and probe type rows.
        /// </summary>
        private System.Windows.Forms.Label label11;
        /// <summary>
        /// Value for label11. It shows humidity or channel-2 hold, or audit state for el-wifi-tc,
        /// and is hidden for TP, TP+ and other types.
        /// </summary>
        private System.Windows.Forms.Label humidholdlab;
        private System.Windows.Forms.Label tempholdlab;
        private System.Windows.Forms.Label humidminlab;
        /// <summary>
        /// Value column reference: runtime value labels copy its Left so they line up with the
        /// designer values.
        /// </summary>
        private System.Windows.Forms.Label humidmaxlab;
        private System.Windows.Forms.Label tempminlab;
        private System.Windows.Forms.Label tempmaxlab;
        /// <summary>
        /// Shows °C or °F, or the alarm volume on alert devices. Its text is reused as the unit
        /// suffix for channel-2 values.
        /// </summary>
        private System.Windows.Forms.Label tempunitlab;
        /// <summary>
        /// Shows the logging interval for non-alert devices and On or Off for audio on alert
        /// devices.
        /// </summary>
        private System.Windows.Forms.Label freqlab;
        /// <summary>
        /// Shows the sample period in seconds, or visual alarm On or Off on alert devices.
        /// </summary>
        private System.Windows.Forms.Label samplelab;
        private System.Windows.Forms.Label maclab;
        /// <summary>
        /// UseMnemonic is off in the designer, so an ampersand in a sensor name is shown literally.
        /// </summary>
        private System.Windows.Forms.Label namelab;
        /// <summary>
        /// Shows the stored SSID, or is blank when it is null.
        /// </summary>
        private System.Windows.Forms.Label ssidlab;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label sensortypelab;
        private System.Windows.Forms.Label label14;
        /// <summary>
        /// Shows fullsensorfv, falling back to firmwareversion, and is blank when both are null.
        /// </summary>
        private System.Windows.Forms.Label fwversion;
        private System.Windows.Forms.Label label15;
    }
}
