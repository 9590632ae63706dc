/*
 * Saves the Wi-Fi sensor settings collected in the static globalclass fields into the database
 * through globalclass.dbconn, while the form shows its progress and then the result. Load starts
 * the 500 ms fftimer. Its one tick converts Fahrenheit thresholds to Celsius, adjusts the settings
 * for sensor type and firmware, and writes rows into sensorsup, oldsensors and sensors for one or
 * several sensor numbers. It then switches label1 to a success or failure text. On failure
 * closetimer returns control to the parent after two seconds. On success the form waits for the
 * Next picture box, whose click handler only acts once label1 no longer reads "SAVING SETTINGS".
 */
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;


namespace WiFi_TH
{
    public partial class wifisuccess : Form
    {

        /// <summary>
        /// Parent window passed to the constructor. Both the Next click and closetimer call its
        /// closewifi method, and the Shown handler resets its ff member and Cursor. Every handler
        /// dereferences it without a null check, so the form must be built through the constructor
        /// with a real parent.
        /// </summary>
        private outerwin m_parent = null;

        public wifisuccess(outerwin outr)
        {
            // Must run first, because the lines below read and change label4 and rely on the
            // designer's DoubleBuffered setting and layout.
            InitializeComponent();
            // Turns on user painting, all painting in WM_PAINT and optimized double buffering, so
            // the stretched background and the labels are drawn off-screen before each of the
            // forced Refresh calls below.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
            ControlStyles.OptimizedDoubleBuffer, true);
            m_parent = outr;
            // Wraps the resource image in a new Bitmap and stretches it over the 800 by 489 client
            // area that the designer sets.
            this.BackgroundImage = new Bitmap(Properties.Resources.backgroundbig);
            this.BackgroundImageLayout = ImageLayout.Stretch;
            // Case-sensitive replace of the lowercase word "device" in the designer text with
            // Config.sensorname. For a sensor named Freezer1, "Your device will be updated..."
            // becomes "Your Freezer1 will be updated...". The label stays hidden until the save
            // succeeds.
            this.label4.Text = this.label4.Text.Replace("device", Config.sensorname);
        }

        /// <summary>
        /// Does no saving itself and only arms the one-shot timer that runs the save.
        /// </summary>
        private void startpage_Load(object sender, EventArgs e)
        {


            // The save is not done inside Load. The 500 ms timer lets the form come up and show
            // "SAVING SETTINGS" before the synchronous database work in fftimer_Tick holds the UI
            // thread. The tick disables the timer on entry, so the save runs once.
            fftimer.Enabled = true;
        }


        #region Next button events
        //
        //
        // Next
        private void nextoff_Click(object sender, EventArgs e)
        {
            // label1's text doubles as the form's state. It holds the designer's "SAVING SETTINGS"
            // until fftimer_Tick finishes, so clicks during the save do nothing. After the save it
            // holds the success or failure text, and the click goes through.
            if (label1.Text != "SAVING SETTINGS")
            {
                // nextoff is first in the Controls collection, so it sits above nexton, which has
                // the same location and size. Hiding nextoff shows the pressed image beneath, and
                // Refresh paints the change at once.
                nextoff.Visible = false;
                Refresh();
                // Blocks the UI thread for 200 ms so the pressed image is seen before the parent's
                // closewifi runs.
                Thread.Sleep(200);
                m_parent.closewifi();
                // Puts the unpressed image back on top after closewifi returns.
                nextoff.Visible = true;
            }
        }
        #endregion


        /// <summary>
        /// Converts Celsius to Fahrenheit and snaps the result to the nearest half degree. For 37:
        /// 1.8*37+32 = 98.6, doubled 197.2, rounded to 197, halved 98.5. For 36.6: 97.88 rounds to
        /// 97.9, doubled 195.8 rounds to 196, giving 98.0.
        /// </summary>
        public static double ctof(double c)
        {
            // The first rounding to one decimal happens before the half-degree step, so the later
            // midpoint test sees a one-decimal value rather than the raw product.
            double fc = Math.Round((1.8 * c) + 32, 1);
            // Rounds the doubled value to a whole number with midpoints away from zero. 197.0
            // stays 197, and a doubled value of 196.5 would become 197.
            fc = Math.Round(fc * 2, MidpointRounding.AwayFromZero);
            // Halving a whole number always gives a multiple of 0.5, so the final one-decimal
            // rounding only settles the representation.
            return Math.Round(fc / 2, 1);
        }


        /// <summary>
        /// Fahrenheit to Celsius with the same half-degree snapping as ctof. For 100: 68/1.8 =
        /// 37.777..., doubled 75.555... rounds to 76, giving 38.0. For 32 the result is 0.0.
        /// fftimer_Tick widens the float result back to double.
        /// </summary>
        public static float ftoc(double f)
        {
            //input f is correct but may or may not have been rounded correctly due to DS had incorrect ctof rounding code, 
            //use doubles and round to get same # of decimal places as ctof - but need to fix up floating point errors caused by rounding
            //c was input as a float, so actually a couple differences so only one digit is different between, say, c rounding at 36.6 and f rounding at 98.0

            try
            {
                // No intermediate rounding to one decimal here, unlike ctof. The raw quotient is
                // doubled directly.
                double c = (f - 32) / 1.8;
                // Midpoints go away from zero: a quotient of 37.25 doubles to 74.5 and becomes 75,
                // that is 37.5 after halving.
                c = Math.Round(c * 2, MidpointRounding.AwayFromZero);
                // After halving, c is a multiple of 0.5, which the one-decimal rounding leaves
                // unchanged.
                c = Math.Round(c / 2, 1);
                // Every half-degree value of ordinary size is exactly representable as a float, so
                // narrowing from double loses nothing here.
                return Convert.ToSingle(c, CultureInfo.InvariantCulture);
            }
            catch
            {
                // Any exception in the conversion returns -300 in place of a converted
                // temperature.
                return -300;
            }
        }

        #region Success Visual aspects
        //
        // Perform set up
        private void fftimer_Tick(object sender, EventArgs e)
        {
            // Disabled first so the save runs once. Refresh then repaints the "SAVING SETTINGS"
            // state before the long synchronous database work below.
            fftimer.Enabled = false;
            Refresh();

            // A single failure flag for the whole save. Each database step that can fail sets it,
            // and at the bottom it alone chooses between the failure and success endings.
            bool bfailed = false;

            // Sort out temp alarms etc. from labels
            globalclass.tempmax_label = globalclass.tempmax;
            // These copies are taken before the Fahrenheit conversion below. The *_label fields
            // keep the thresholds in the unit the user chose, while tempmax and the others become
            // Celsius. Moving the copies after the conversion would store Celsius in both.
            globalclass.tempmin_label = globalclass.tempmin;
            globalclass.tempmax2_label = globalclass.tempmax2;
            globalclass.tempmin2_label = globalclass.tempmin2;

            // Convert all thresholds from F to C if necessary
            if (globalclass.tempunit == 0)
            {
                // A tempunit of 0 marks the thresholds as Fahrenheit. Each is replaced by its
                // half-degree Celsius value from ftoc, so a maximum of 100 becomes 38.0 and a
                // minimum of 32 becomes 0.0. With any other tempunit the values are stored as
                // entered.
                globalclass.tempmax = Convert.ToDouble(ftoc(globalclass.tempmax), CultureInfo.InvariantCulture);
                globalclass.tempmin = Convert.ToDouble(ftoc(globalclass.tempmin), CultureInfo.InvariantCulture);
                globalclass.tempmax2 = Convert.ToDouble(ftoc(globalclass.tempmax2), CultureInfo.InvariantCulture);
                globalclass.tempmin2 = Convert.ToDouble(ftoc(globalclass.tempmin2), CultureInfo.InvariantCulture);
            }

            // If firmware earlier than 3 don't allow audit or alarms
            if (globalclass.sensortype.ToLower() != "el-wifi-tc" && Convert.ToDouble(globalclass.minsensorfv, CultureInfo.InvariantCulture) < 3)
            {
                // Reached when the lowercased sensor type is anything but el-wifi-tc and
                // minsensorfv parses, in invariant culture, to less than 3, for example "2.5".
                // That parse sits outside any try, so minsensorfv must hold a number. Audit, both
                // probe types and both alarm delays are zeroed before any row is written.
                globalclass.audit = 0;
                globalclass.probetype = 0;
                globalclass.probetype2 = 0;
                globalclass.alarmdelay = 0;
                globalclass.alarmdelay2 = 0;
                // Reset label thresholds
                if (globalclass.sensortype.ToLower() == "el-wifi-th" || globalclass.sensortype.ToLower() == "el-wifi-th+")
                {
                    // On this path el-wifi-th and el-wifi-th+ put the humidity limits into the
                    // second label pair. Every other type here, el-wifi-dtc and dtp types
                    // included, gets zeros.
                    globalclass.tempmax2_label = globalclass.humidmax;
                    globalclass.tempmin2_label = globalclass.humidmin;
                }
                else
                {
                    globalclass.tempmax2_label = 0;
                    globalclass.tempmin2_label = 0;
                }
            }
            else if (globalclass.sensortype.ToLower() == "el-wifi-th" || globalclass.sensortype.ToLower() == "el-wifi-th+")
            {
                // Reached for el-wifi-th or el-wifi-th+ only when the firmware test above was
                // false, for example firmware "3.1". The second label pair gets the same humidity
                // limits.
                globalclass.tempmax2_label = globalclass.humidmax;
                globalclass.tempmin2_label = globalclass.humidmin;
            }
            else if (globalclass.sensortype.ToLower() != "el-wifi-dtc" && !globalclass.sensortype.ToLower().Contains("dtp"))
            {
                // Types such as el-wifi-tc clear the second label pair. el-wifi-dtc and any type
                // containing "dtp" match no branch here and keep the second-channel temperature
                // copied at the top.
                globalclass.tempmax2_label = 0;
                globalclass.tempmin2_label = 0;
            }



            // Update database
            //
            if (globalclass.sensortype.ToLower().Contains("alert"))
            {
                // Single unit from tick boxes
                if (globalclass.sensorlistvals.IndexOf(",") > 0)
                {
                    // A list such as "12,15" splits into "12" and "15". The IndexOf test needs the
                    // first comma past position 0, so a single number, or a list that starts with
                    // a comma, takes the single-unit branch. Each entry is pasted into the SQL
                    // text as it stands. A trailing comma gives an empty entry whose lookup fails
                    // and ends the loop with the failure flag set.
                    string[] sensors = globalclass.sensorlistvals.Split(',');
                    // For each sensor no ...
                    for (int i = 0; i < sensors.Length; i++)
                    {
                        // Remove from holding table
                        OleDbCommand cmd = new OleDbCommand("DELETE from sensorsup where sensorno = " + sensors[i], globalclass.dbconn);
                        try
                        {
                            // Errors from this delete are swallowed without touching the failure
                            // flag, unlike in the single-unit branch, so they never stop the loop.
                            cmd.ExecuteNonQuery();
                        }
                        catch { }

                        // Holds the looked-up sensorid as text for splicing into the oldsensors
                        // delete.
                        string sid;


                        // Remove record from oldsensors if it's there
                        sid = "";
                        // The lookup and the delete share one try, so an error in either sets the
                        // failure flag and leaves the loop.
                        try
                        {
                            cmd = new OleDbCommand("SELECT sensorid from sensors where sensorno = " + sensors[i], globalclass.dbconn);
                            // ExecuteScalar gives null when no sensor has this number, and
                            // Convert.ToInt32 turns null into 0. An unknown number therefore
                            // deletes oldsensors rows with sensorid 0 instead of failing. Only an
                            // SQL error or a value Convert.ToInt32 rejects reaches the catch.
                            int SID = Convert.ToInt32(cmd.ExecuteScalar());
                            sid = SID.ToString();
                            // Clears any oldsensors rows for this sensorid, so the insert below
                            // replaces them rather than adding to them.
                            cmd = new OleDbCommand("DELETE from oldsensors where sensorid = " + sid, globalclass.dbconn);
                            cmd.ExecuteNonQuery();
                        }
                        catch
                        {
                            bfailed = true;
                            // break abandons the remaining sensor numbers. Sensors handled earlier
                            // keep the statements already executed, because no transaction spans
                            // the loop.
                            break;
                        }



                        // Add sensorid to oldsensors (sensorid must match as already updated on PC side during onboarding process)
                        cmd = new OleDbCommand("INSERT INTO oldsensors(sensorid,sensorname) SELECT sensorid, sensorname from sensors where sensorno = " + sensors[i], globalclass.dbconn);
                        try
                        {
                            // The insert copies sensorid and sensorname straight from the sensors
                            // row with this sensor number, so no form values go into oldsensors.
                            cmd.ExecuteNonQuery();
                        }
                        catch
                        {
                            bfailed = true;
                            break;
                        }

                        // Process audio alert parameters
                        if (!globalclass.audioalert)
                        {
                            // Writes 0 into the shared globalclass.alertvol itself, not only into
                            // the row. The muted volume stays in globalclass afterwards, and on
                            // later loop passes this assignment changes nothing.
                            globalclass.alertvol = 0;
                        }

                        // Populate sensorsup list
                        cmd = new OleDbCommand("INSERT INTO sensorsup(sensorid,sensorname,sensorno,macaddress,alertVol,alerttone,visualalert,alertmute) " +
                            "SELECT sensors.sensorid,sensors.sensorname,sensors.sensorno,sensors.macaddress,@alertVol,@alerttone,@visualalert,@alertmute from sensors where sensors.sensorno = " + sensors[i].ToString(), globalclass.dbconn);
                        // OleDb binds parameters by position, not by name. These AddWithValue
                        // calls must stay in the same order as @alertVol, @alerttone, @visualalert
                        // and @alertmute appear in the SELECT.
                        cmd.Parameters.AddWithValue("@alertVol", globalclass.alertvol);
                        // alertsound must reduce to digits once "Audio" is removed and spaces
                        // trimmed. "Audio 3" becomes " 3", then "3", and binds 3. This conversion
                        // runs before the try, so a value that does not parse throws out of the
                        // tick handler instead of setting the failure flag.
                        cmd.Parameters.AddWithValue("@alerttone", Convert.ToInt32(globalclass.alertsound.Replace("Audio", "").Trim()));
                        cmd.Parameters.AddWithValue("@visualalert", globalclass.visualalert);
                        cmd.Parameters.AddWithValue("@alertmute", globalclass.alertmute);

                        try
                        {
                            // The new sensorsup row takes sensorid, sensorname, sensorno and
                            // macaddress from the sensors table and the four alert settings from
                            // the form.
                            cmd.ExecuteNonQuery();
                        }
                        catch
                        {
                            bfailed = true;
                            break;
                        }



                        // Marking the sensor comes last, so updated = 1 is set only after its
                        // oldsensors and sensorsup rows were written without error.
                        cmd = new OleDbCommand("UPDATE sensors set updated = 1 where sensorno = " + sensors[i].ToString(), globalclass.dbconn);
                        try
                        {
                            cmd.ExecuteNonQuery();
                        }
                        catch
                        {
                            bfailed = true;
                            break;
                        }
                    }
                }
                else
                {
                    // Remove sensorno from sensorsup table
                    OleDbCommand cmd = new OleDbCommand("DELETE from sensorsup where sensorno = " + globalclass.sensorlistvals.ToString(), globalclass.dbconn);
                    // In the single-unit branch a failed delete sets the failure flag and skips
                    // every later step. Success sets the flag back to false explicitly.
                    try
                    {
                        cmd.ExecuteNonQuery();
                        bfailed = false;
                    }
                    catch
                    {
                        bfailed = true;
                    }

                    // Each later step is nested under the flag, so the first error stops the
                    // chain. Statements already executed stay in the database.
                    if (!bfailed)
                    {
                        string sid;

                        // Singular unit - Remove from oldsensors using correct sql syntax
                        sid = "";
                        try
                        {
                            // Same lookup as in the loop: a sensor number with no match gives
                            // sensorid 0 rather than an exception.
                            cmd = new OleDbCommand("SELECT sensorid from sensors where sensorno = " + globalclass.sensorlistvals.ToString(), globalclass.dbconn);
                            int SID = Convert.ToInt32(cmd.ExecuteScalar());
                            sid = SID.ToString();
                            cmd = new OleDbCommand("DELETE from oldsensors where sensorid = " + sid, globalclass.dbconn);
                            cmd.ExecuteNonQuery();
                        }
                        catch
                        {
                            bfailed = true;
                        }


                        if (!bfailed)
                        {
                            // Add sensorid to oldsensors (sensorid must match as already updated on PC side during onboarding process)
                            cmd = new OleDbCommand("INSERT INTO oldsensors(sensorid,sensorname) SELECT sensorid, sensorname from sensors where sensorno = " + globalclass.sensorlistvals.ToString(), globalclass.dbconn);
                            try
                            {
                                // The oldsensors insert comes after the delete above, so at most
                                // the rows this statement selects remain for this sensorid.
                                cmd.ExecuteNonQuery();
                            }
                            catch
                            {
                                bfailed = true;
                            }

                            if (!bfailed)
                            {
                                // Process audio alert parameters
                                if (!globalclass.audioalert)
                                {
                                    // Same shared-field write as in the loop: the zero volume
                                    // persists in globalclass.alertvol.
                                    globalclass.alertvol = 0;
                                }



                                // Populate sensorsup list
                                cmd = new OleDbCommand("INSERT INTO sensorsup(sensorid,sensorname,sensorno,macaddress,alertVol,alerttone,visualalert,alertmute) " +
                                    "SELECT sensors.sensorid,@sensorname,sensors.sensorno,sensors.macaddress,@alertVol,@alerttone,@visualalert,@alertmute from sensors where sensors.sensorno = " + globalclass.sensorlistvals.ToString(), globalclass.dbconn);
                                // Unlike the multi-unit branch, the stored name comes from
                                // globalclass.sensorname rather than the sensors table.
                                // @sensorname is bound first because it is the first placeholder
                                // in the SELECT, which is the positional order OleDb requires.
                                cmd.Parameters.AddWithValue("@sensorname", globalclass.sensorname);
                                cmd.Parameters.AddWithValue("@alertVol", globalclass.alertvol);
                                // Same "Audio" stripping and integer conversion as in the loop,
                                // again outside the try.
                                cmd.Parameters.AddWithValue("@alerttone", Convert.ToInt32(globalclass.alertsound.Replace("Audio", "").Trim()));
                                cmd.Parameters.AddWithValue("@visualalert", globalclass.visualalert);
                                cmd.Parameters.AddWithValue("@alertmute", globalclass.alertmute);

                                try
                                {
                                    // A failure here leaves oldsensors already changed and the
                                    // sensors row unmarked.
                                    cmd.ExecuteNonQuery();
                                }
                                catch
                                {
                                    bfailed = true;
                                }

                                if (!bfailed)
                                {
                                    // Update sensor
                                    cmd = new OleDbCommand("UPDATE sensors set updated = 1 where sensorno = " + globalclass.sensorlistvals.ToString(), globalclass.dbconn);
                                    try
                                    {
                                        // updated = 1 is the only column this alert path changes
                                        // in sensors. The explicit false leaves the flag clear
                                        // after the last step.
                                        cmd.ExecuteNonQuery();
                                        bfailed = false;
                                    }
                                    catch
                                    {
                                        bfailed = true;
                                    }
                                }
                            }
                        }
                    }
                }


            }
            else
            {
                // Normal PC Log unit - Single unit from tick boxes
                if (globalclass.sensorlistvals.IndexOf(",") > 0)
                {
                    // Same comma test and split as the alert path. Every statement in an iteration
                    // uses the entry text literally.
                    string[] sensors = globalclass.sensorlistvals.Split(',');
                    // For each sensor no ...
                    for (int i = 0; i < sensors.Length; i++)
                    {
                        // Remove from holding table
                        OleDbCommand cmd = new OleDbCommand("DELETE from sensorsup where sensorno = " + sensors[i], globalclass.dbconn);
                        try
                        {
                            // Errors are swallowed here too, as in the alert loop.
                            cmd.ExecuteNonQuery();
                        }
                        catch { }

                        string sid;


                        // Remove record from oldsensors if it's there
                        sid = "";
                        try
                        {
                            cmd = new OleDbCommand("SELECT sensorid from sensors where sensorno = " + sensors[i], globalclass.dbconn);
                            // A missing sensor gives sensorid 0 here as well, through the
                            // null-to-zero conversion.
                            int SID = Convert.ToInt32(cmd.ExecuteScalar());
                            sid = SID.ToString();
                            cmd = new OleDbCommand("DELETE from oldsensors where sensorid = " + sid, globalclass.dbconn);
                            cmd.ExecuteNonQuery();
                        }
                        catch
                        {
                            bfailed = true;
                            break;
                        }


                        // New session check... new logs don't need oldsensors row 
                        if (globalclass.newsession)
                        {
                            // Not a new log
                            // Add sensorid to oldsensors (sensorid must match as already updated on PC side during onboarding process)
                            cmd = new OleDbCommand("INSERT INTO oldsensors(sensorid,sensorname) SELECT sensorid, sensorname from sensors where sensorno = " + sensors[i], globalclass.dbconn);
                            // Only taken when globalclass.newsession is true. The oldsensors row
                            // is written before the sensorsup row, and when the flag is false no
                            // oldsensors row is added at all.
                            try
                            {
                                cmd.ExecuteNonQuery();
                            }
                            catch
                            {
                                bfailed = true;
                                break;
                            }

                            // Populate sensorsup list dependent on sensortype and number of channels
                            //
                            if (globalclass.sensortype.ToLower() == "el-wifi-dtc" || globalclass.sensortype.ToLower().Contains("el-wifi-dtp"))
                            {
                                // For el-wifi-dtc or any type containing "el-wifi-dtp", the
                                // humidity columns carry the second temperature channel
                                // (tempminalarm2, tempmin2, tempmaxalarm2, tempmax2,
                                // tempalarmhold2), and probetype2 is added. The 26 column names
                                // and 26 values must stay aligned one-to-one. Replacing "," with
                                // "." keeps decimals valid where the current culture prints a
                                // comma, so 36,5 becomes 36.5.
                                cmd = new OleDbCommand("INSERT INTO sensorsup(sensorid,sensorname,sensorno,macaddress,tempunit,sampleperiod,nosamples,tempminalarm,tempmin,tempmaxalarm,tempmax,humidminalarm,humidmin,humidmaxalarm,humidmax,tempalarmhold,humidalarmhold,probetype,probetype2,audit,alarmdelay,channel2alarmdelay,tempmin_label,tempmax_label,humidmin_label,humidmax_label) " +
                                    "SELECT sensors.sensorid,sensors.sensorname,sensors.sensorno,sensors.macaddress," +
                                    globalclass.tempunit.ToString() + "," + globalclass.sampleperiod.ToString() + "," + globalclass.nosamples.ToString() + "," + globalclass.tempminalarm.ToString() + "," +
                                    globalclass.tempmin.ToString().Replace(",", ".") + "," + globalclass.tempmaxalarm.ToString() + "," + globalclass.tempmax.ToString().Replace(",", ".") + "," +
                                    globalclass.tempminalarm2.ToString() + "," + globalclass.tempmin2.ToString().Replace(",", ".") + "," + globalclass.tempmaxalarm2.ToString() + "," + globalclass.tempmax2.ToString().Replace(",", ".") + "," +
                                    globalclass.tempalarmhold.ToString() + "," + globalclass.tempalarmhold2.ToString() + "," + globalclass.probetype.ToString() + "," + globalclass.probetype2.ToString() + "," + globalclass.audit.ToString() + "," + globalclass.alarmdelay.ToString() + "," + globalclass.alarmdelay2.ToString() + "," +
                                    globalclass.tempmin_label.ToString().Replace(",", ".") + "," + globalclass.tempmax_label.ToString().Replace(",", ".") + "," + globalclass.tempmin2_label.ToString().Replace(",", ".") + "," + globalclass.tempmax2_label.ToString().Replace(",", ".") +
                                    " from sensors where sensors.sensorno = " + sensors[i].ToString(), globalclass.dbconn);
                            }
                            else
                            {
                                // Other types: 25 columns without probetype2, and the humidity
                                // columns get the humidity settings. humidmin and humidmax go in
                                // without the comma replacement. The second label pair lands in
                                // humidmin_label and humidmax_label, whichever values the label
                                // logic above chose.
                                cmd = new OleDbCommand("INSERT INTO sensorsup(sensorid,sensorname,sensorno,macaddress,tempunit,sampleperiod,nosamples,tempminalarm,tempmin,tempmaxalarm,tempmax,humidminalarm,humidmin,humidmaxalarm,humidmax,tempalarmhold,humidalarmhold,probetype,audit,alarmdelay,channel2alarmdelay,tempmin_label,tempmax_label,humidmin_label,humidmax_label) " +
                                    "SELECT sensors.sensorid,sensors.sensorname,sensors.sensorno,sensors.macaddress," +
                                    globalclass.tempunit.ToString() + "," + globalclass.sampleperiod.ToString() + "," + globalclass.nosamples.ToString() + "," + globalclass.tempminalarm.ToString() + "," +
                                    globalclass.tempmin.ToString().Replace(",", ".") + "," + globalclass.tempmaxalarm.ToString() + "," + globalclass.tempmax.ToString().Replace(",", ".") + "," +
                                    globalclass.humidminalarm.ToString() + "," + globalclass.humidmin.ToString() + "," + globalclass.humidmaxalarm.ToString() + "," + globalclass.humidmax.ToString() + "," +
                                    globalclass.tempalarmhold.ToString() + "," + globalclass.humidalarmhold.ToString() + "," + globalclass.probetype.ToString() + "," + globalclass.audit.ToString() +
                                    "," + globalclass.alarmdelay.ToString() + "," + globalclass.alarmdelay2.ToString() + "," +
                                    globalclass.tempmin_label.ToString().Replace(",", ".") + "," + globalclass.tempmax_label.ToString().Replace(",", ".") + "," + globalclass.tempmin2_label.ToString().Replace(",", ".") + "," + globalclass.tempmax2_label.ToString().Replace(",", ".") +
                                    " from sensors where sensors.sensorno = " + sensors[i].ToString(), globalclass.dbconn);
                            }


                            try
                            {
                                // A failed insert ends the loop before the sensors row is marked.
                                cmd.ExecuteNonQuery();
                            }
                            catch
                            {
                                bfailed = true;
                                break;
                            }


                            // Update sensor
                            if (globalclass.sensortype.ToLower() == "el-wifi-dtc" || globalclass.sensortype.ToLower().Contains("el-wifi-dtp"))
                            {
                                // Dual-temperature sensors also get tempunit written into sensors.
                                // Their humidalarmhold column takes the second channel's
                                // tempalarmhold2.
                                cmd = new OleDbCommand("UPDATE sensors set updated = 1, tempunit = " + globalclass.tempunit +
                                ", tempalarmhold = " + globalclass.tempalarmhold + ", humidalarmhold = " + globalclass.tempalarmhold2 + ", audit = " + globalclass.audit.ToString() + " where sensorno = " + sensors[i].ToString(), globalclass.dbconn);
                            }
                            else
                            {
                                // Other types keep their existing tempunit in sensors on this
                                // path, and humidalarmhold takes the humidity hold value.
                                cmd = new OleDbCommand("UPDATE sensors set updated = 1, tempalarmhold = " + globalclass.tempalarmhold + ", humidalarmhold = " + globalclass.humidalarmhold + ", audit = " + globalclass.audit.ToString() + " where sensorno = " + sensors[i].ToString(), globalclass.dbconn);
                            }
                            try
                            {
                                cmd.ExecuteNonQuery();
                            }
                            catch
                            {
                                bfailed = true;
                                break;
                            }
                        }
                        else
                        {
                            // New log.  Populate sensorsup list dependent on sensortype and number of channels
                            //
                            if (globalclass.sensortype.ToLower() == "el-wifi-dtc" || globalclass.sensortype.ToLower().Contains("el-wifi-dtp"))
                            {
                                // Same insert text as in the newsession branch. Only the
                                // surrounding steps differ: no oldsensors row is inserted first,
                                // and the sensors update below writes more columns.
                                cmd = new OleDbCommand("INSERT INTO sensorsup(sensorid,sensorname,sensorno,macaddress,tempunit,sampleperiod,nosamples,tempminalarm,tempmin,tempmaxalarm,tempmax,humidminalarm,humidmin,humidmaxalarm,humidmax,tempalarmhold,humidalarmhold,probetype,probetype2,audit,alarmdelay,channel2alarmdelay,tempmin_label,tempmax_label,humidmin_label,humidmax_label) " +
                                    "SELECT sensors.sensorid,sensors.sensorname,sensors.sensorno,sensors.macaddress," +
                                    globalclass.tempunit.ToString() + "," + globalclass.sampleperiod.ToString() + "," + globalclass.nosamples.ToString() + "," + globalclass.tempminalarm.ToString() + "," +
                                    globalclass.tempmin.ToString().Replace(",", ".") + "," + globalclass.tempmaxalarm.ToString() + "," + globalclass.tempmax.ToString().Replace(",", ".") + "," +
                                    globalclass.tempminalarm2.ToString() + "," + globalclass.tempmin2.ToString().Replace(",", ".") + "," + globalclass.tempmaxalarm2.ToString() + "," + globalclass.tempmax2.ToString().Replace(",", ".") + "," +
                                    globalclass.tempalarmhold.ToString() + "," + globalclass.tempalarmhold2.ToString() + "," + globalclass.probetype.ToString() + "," + globalclass.probetype2.ToString() + "," + globalclass.audit.ToString() + "," + globalclass.alarmdelay.ToString() + "," + globalclass.alarmdelay2.ToString() + "," +
                                    globalclass.tempmin_label.ToString().Replace(",", ".") + "," + globalclass.tempmax_label.ToString().Replace(",", ".") + "," + globalclass.tempmin2_label.ToString().Replace(",", ".") + "," + globalclass.tempmax2_label.ToString().Replace(",", ".") +
                                    " from sensors where sensors.sensorno = " + sensors[i].ToString(), globalclass.dbconn);
                            }
                            else
                            {
                                // Same 25-column insert as in the newsession branch for types
                                // without a second temperature channel.
                                cmd = new OleDbCommand("INSERT INTO sensorsup(sensorid,sensorname,sensorno,macaddress,tempunit,sampleperiod,nosamples,tempminalarm,tempmin,tempmaxalarm,tempmax,humidminalarm,humidmin,humidmaxalarm,humidmax,tempalarmhold,humidalarmhold,probetype,audit,alarmdelay,channel2alarmdelay,tempmin_label,tempmax_label,humidmin_label,humidmax_label) " +
                                    "SELECT sensors.sensorid,sensors.sensorname,sensors.sensorno,sensors.macaddress," +
                                    globalclass.tempunit.ToString() + "," + globalclass.sampleperiod.ToString() + "," + globalclass.nosamples.ToString() + "," + globalclass.tempminalarm.ToString() + "," +
                                    globalclass.tempmin.ToString().Replace(",", ".") + "," + globalclass.tempmaxalarm.ToString() + "," + globalclass.tempmax.ToString().Replace(",", ".") + "," +
                                    globalclass.humidminalarm.ToString() + "," + globalclass.humidmin.ToString() + "," + globalclass.humidmaxalarm.ToString() + "," + globalclass.humidmax.ToString() + "," +
                                    globalclass.tempalarmhold.ToString() + "," + globalclass.humidalarmhold.ToString() + "," + globalclass.probetype.ToString() + "," + globalclass.audit.ToString() +
                                    "," + globalclass.alarmdelay.ToString() + "," + globalclass.alarmdelay2.ToString() + "," +
                                    globalclass.tempmin_label.ToString().Replace(",", ".") + "," + globalclass.tempmax_label.ToString().Replace(",", ".") + "," + globalclass.tempmin2_label.ToString().Replace(",", ".") + "," + globalclass.tempmax2_label.ToString().Replace(",", ".") +
                                    " from sensors where sensors.sensorno = " + sensors[i].ToString(), globalclass.dbconn);

                            }


                            try
                            {
                                // Failure ends the loop and skips the sensors update for this and
                                // every later sensor.
                                cmd.ExecuteNonQuery();
                            }
                            catch
                            {
                                bfailed = true;
                                break;
                            }

                            // Update sensor - unit temp not yet shown on unit so updated directly
                            cmd = new OleDbCommand("UPDATE sensors set updated = 1, tempunit = " + globalclass.tempunit.ToString() + ", nosamples = " + globalclass.nosamples.ToString() +
                                ", tempalarmhold = " + globalclass.tempalarmhold + ", humidalarmhold = " + ((globalclass.sensortype.ToLower() == "el-wifi-dtc" || globalclass.sensortype.ToLower().Contains("el-wifi-dtp")) ? globalclass.tempalarmhold2.ToString() : globalclass.humidalarmhold.ToString()) + ", audit = " + globalclass.audit.ToString() + " where sensorno = " + sensors[i].ToString(), globalclass.dbconn);
                            // On this path the update writes tempunit and nosamples for every
                            // sensor type. humidalarmhold gets tempalarmhold2 or humidalarmhold by
                            // the same dual-temperature test as above.
                            try
                            {
                                cmd.ExecuteNonQuery();
                            }
                            catch
                            {
                                bfailed = true;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Remove sensorno from sensorsup table
                    OleDbCommand cmd = new OleDbCommand("DELETE from sensorsup where sensorno = " + globalclass.sensorlistvals.ToString(), globalclass.dbconn);
                    try
                    {
                        // A failed delete sets the flag and skips every later step of the
                        // single-unit chain.
                        cmd.ExecuteNonQuery();
                        bfailed = false;

                    }
                    catch
                    {
                        bfailed = true;
                    }

                    if (!bfailed)
                    {

                        string sid;

                        // Singular unit - Remove from oldsensors using correct sql syntax
                        sid = "";
                        try
                        {
                            // Same null-to-zero lookup of sensorid as in the other branches.
                            cmd = new OleDbCommand("SELECT sensorid from sensors where sensorno = " + globalclass.sensorlistvals.ToString(), globalclass.dbconn);
                            int SID = Convert.ToInt32(cmd.ExecuteScalar());
                            sid = SID.ToString();
                            cmd = new OleDbCommand("DELETE from oldsensors where sensorid = " + sid, globalclass.dbconn);
                            cmd.ExecuteNonQuery();
                        }
                        catch
                        {
                            bfailed = true;
                        }


                        if (!bfailed)
                        {

                            // New session check...
                            if (globalclass.newsession)
                            {
                                // Add sensorid to oldsensors (sensorid must match as already updated on PC side during onboarding process)
                                cmd = new OleDbCommand("INSERT INTO oldsensors(sensorid,sensorname) SELECT sensorid, sensorname from sensors where sensorno = " + globalclass.sensorlistvals.ToString(), globalclass.dbconn);
                                try
                                {
                                    // Runs only with newsession true. The oldsensors copy again
                                    // comes from the sensors table, not from the form's name.
                                    cmd.ExecuteNonQuery();
                                }
                                catch
                                {
                                    bfailed = true;
                                }


                                if (!bfailed)
                                {
                                    // Populate sensorsup list dependent on number of channels
                                    //
                                    //

                                    if (globalclass.sensortype.ToLower() == "el-wifi-dtc" || globalclass.sensortype.ToLower().Contains("el-wifi-dtp"))
                                    {

                                        // Now check if channel labels will need updating in sensors.  If there is no getemail.html update possibility update them here.
                                        if (globalclass.channel1name != globalclass.origchannel1name)
                                        {
                                            // A changed name becomes an SQL string literal with
                                            // embedded quotes doubled: Lab's probe turns into
                                            // 'Lab''s probe'. An unchanged name becomes the
                                            // keyword null, so ch1name holds text only when it
                                            // differs from origchannel1name. The literal
                                            // overwrites the shared field, so later readers of
                                            // channel1name see the quoted form or "null".
                                            globalclass.channel1name = "'" + globalclass.channel1name.Replace("'", "''") + "'";
                                        }
                                        else
                                        {
                                            globalclass.channel1name = "null";
                                        }
                                        // Same literal-or-null rule for the second channel,
                                        // compared against origchannel2name.
                                        if (globalclass.channel2name != globalclass.origchannel2name)
                                        {
                                            globalclass.channel2name = "'" + globalclass.channel2name.Replace("'", "''") + "'";
                                        }
                                        else
                                        {
                                            globalclass.channel2name = "null";
                                        }


                                        // Single-unit dual-temperature insert with 28 columns,
                                        // adding ch1name and ch2name from the literals prepared
                                        // above. The sensor name comes from globalclass.sensorname
                                        // with single quotes doubled, not from the sensors table.
                                        cmd = new OleDbCommand("INSERT INTO sensorsup(sensorid,sensorname,sensorno,macaddress,tempunit,sampleperiod,nosamples,tempminalarm,tempmin,tempmaxalarm,tempmax,humidminalarm,humidmin,humidmaxalarm,humidmax,tempalarmhold,humidalarmhold,probetype,probetype2,audit,alarmdelay,channel2alarmdelay,tempmin_label,tempmax_label,humidmin_label,humidmax_label,ch1name,ch2name) " +
                                        "SELECT sensors.sensorid,'" + globalclass.sensorname.ToString().Replace("'", "''") + "',sensors.sensorno,sensors.macaddress," +
                                        globalclass.tempunit.ToString() + "," + globalclass.sampleperiod.ToString() + "," + globalclass.nosamples.ToString() + "," + globalclass.tempminalarm.ToString() + "," +
                                        globalclass.tempmin.ToString().Replace(",", ".") + "," + globalclass.tempmaxalarm.ToString() + "," + globalclass.tempmax.ToString().Replace(",", ".") + "," +
                                        globalclass.tempminalarm2.ToString() + "," + globalclass.tempmin2.ToString().Replace(",", ".") + "," + globalclass.tempmaxalarm2.ToString() + "," + globalclass.tempmax2.ToString().Replace(",", ".") + "," +
                                        globalclass.tempalarmhold.ToString() + "," + globalclass.tempalarmhold2.ToString() + "," + globalclass.probetype.ToString() + "," + globalclass.probetype2.ToString() + "," + globalclass.audit.ToString() + "," + globalclass.alarmdelay.ToString() +
                                        "," + globalclass.alarmdelay2.ToString() + "," +
                                        globalclass.tempmin_label.ToString().Replace(",", ".") + "," + globalclass.tempmax_label.ToString().Replace(",", ".") + "," + globalclass.tempmin2_label.ToString().Replace(",", ".") + "," + globalclass.tempmax2_label.ToString().Replace(",", ".") + "," +
                                        globalclass.channel1name.Trim() + "," + globalclass.channel2name.Trim() +
                                        " from sensors where sensors.sensorno = " + globalclass.sensorlistvals.ToString(), globalclass.dbconn);
                                    }
                                    else
                                    {
                                        // 25-column insert for other types. It uses the form's
                                        // sensor name with quotes doubled and writes no channel
                                        // names.
                                        cmd = new OleDbCommand("INSERT INTO sensorsup(sensorid,sensorname,sensorno,macaddress,tempunit,sampleperiod,nosamples,tempminalarm,tempmin,tempmaxalarm,tempmax,humidminalarm,humidmin,humidmaxalarm,humidmax,tempalarmhold,humidalarmhold,probetype,audit,alarmdelay,channel2alarmdelay,tempmin_label,tempmax_label,humidmin_label,humidmax_label) " +
                                        "SELECT sensors.sensorid,'" + globalclass.sensorname.ToString().Replace("'", "''") + "',sensors.sensorno,sensors.macaddress," +
                                        globalclass.tempunit.ToString() + "," + globalclass.sampleperiod.ToString() + "," + globalclass.nosamples.ToString() + "," + globalclass.tempminalarm.ToString() + "," +
                                        globalclass.tempmin.ToString().Replace(",", ".") + "," + globalclass.tempmaxalarm.ToString() + "," + globalclass.tempmax.ToString().Replace(",", ".") + "," +
                                        globalclass.humidminalarm.ToString() + "," + globalclass.humidmin.ToString() + "," + globalclass.humidmaxalarm.ToString() + "," + globalclass.humidmax.ToString() + "," +
                                        globalclass.tempalarmhold.ToString() + "," + globalclass.humidalarmhold.ToString() + "," + globalclass.probetype.ToString() + "," + globalclass.audit.ToString() +
                                        "," + globalclass.alarmdelay.ToString() + "," + globalclass.alarmdelay2.ToString() + "," +
                                        globalclass.tempmin_label.ToString().Replace(",", ".") + "," + globalclass.tempmax_label.ToString().Replace(",", ".") + "," + globalclass.tempmin2_label.ToString().Replace(",", ".") + "," + globalclass.tempmax2_label.ToString().Replace(",", ".") +
                                        " from sensors where sensors.sensorno = " + globalclass.sensorlistvals.ToString(), globalclass.dbconn);
                                    }


                                    try
                                    {
                                        // A failure here leaves the oldsensors changes in place
                                        // and the sensors row unmarked.
                                        cmd.ExecuteNonQuery();
                                    }
                                    catch
                                    {
                                        bfailed = true;
                                    }

                                    if (!bfailed)
                                    {
                                        // Update sensor
                                        cmd = new OleDbCommand("UPDATE sensors set updated = 1, tempalarmhold = " + globalclass.tempalarmhold + ", humidalarmhold = " + ((globalclass.sensortype.ToLower() == "el-wifi-dtc" || globalclass.sensortype.ToLower().Contains("el-wifi-dtp")) ? globalclass.tempalarmhold2.ToString() : globalclass.humidalarmhold.ToString()) + ", audit = " + globalclass.audit.ToString() + " where sensorno = " + globalclass.sensorlistvals.ToString(), globalclass.dbconn);
                                        // On this path the sensors update leaves tempunit and
                                        // nosamples alone for every type, while the multi-unit
                                        // dual-temperature update does set tempunit.
                                        try
                                        {
                                            cmd.ExecuteNonQuery();
                                            bfailed = false;
                                        }
                                        catch
                                        {
                                            bfailed = true;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // New log

                                if (globalclass.sensortype.ToLower() == "el-wifi-dtc" || globalclass.sensortype.ToLower().Contains("el-wifi-dtp"))
                                {
                                    // Now check if channel labels will need updating in sensors.  If there is no getemail.html update possibility then update them here.
                                    if (globalclass.channel1name != globalclass.origchannel1name)
                                    {
                                        // Same literal-or-null rule for the channel names as in
                                        // the newsession branch, also overwriting the shared
                                        // fields.
                                        globalclass.channel1name = "'" + globalclass.channel1name.Replace("'", "''") + "'";
                                    }
                                    else
                                    {
                                        globalclass.channel1name = "null";
                                    }
                                    if (globalclass.channel2name != globalclass.origchannel2name)
                                    {
                                        globalclass.channel2name = "'" + globalclass.channel2name.Replace("'", "''") + "'";
                                    }
                                    else
                                    {
                                        globalclass.channel2name = "null";
                                    }

                                    // Identical to the single-unit dual-temperature insert used
                                    // when newsession is true. Here no oldsensors row is written
                                    // before it.
                                    cmd = new OleDbCommand("INSERT INTO sensorsup(sensorid,sensorname,sensorno,macaddress,tempunit,sampleperiod,nosamples,tempminalarm,tempmin,tempmaxalarm,tempmax,humidminalarm,humidmin,humidmaxalarm,humidmax,tempalarmhold,humidalarmhold, probetype, probetype2, audit, alarmdelay, channel2alarmdelay,tempmin_label,tempmax_label,humidmin_label,humidmax_label,ch1name,ch2name) " +
                                   "SELECT sensors.sensorid,'" + globalclass.sensorname.ToString().Replace("'", "''") + "',sensors.sensorno,sensors.macaddress," +
                                   globalclass.tempunit.ToString() + "," + globalclass.sampleperiod.ToString() + "," + globalclass.nosamples.ToString() + "," + globalclass.tempminalarm.ToString() + "," +
                                   globalclass.tempmin.ToString().Replace(",", ".") + "," + globalclass.tempmaxalarm.ToString() + "," + globalclass.tempmax.ToString().Replace(",", ".") + "," +
                                   globalclass.tempminalarm2.ToString() + "," + globalclass.tempmin2.ToString().Replace(",", ".") + "," + globalclass.tempmaxalarm2.ToString() + "," + globalclass.tempmax2.ToString().Replace(",", ".") + "," +
                                   globalclass.tempalarmhold.ToString() + "," + globalclass.tempalarmhold2.ToString() + "," + globalclass.probetype.ToString() + "," + globalclass.probetype2.ToString() + "," + globalclass.audit.ToString() + "," + globalclass.alarmdelay.ToString() +
                                   "," + globalclass.alarmdelay2.ToString() + "," +
                                   globalclass.tempmin_label.ToString().Replace(",", ".") + "," + globalclass.tempmax_label.ToString().Replace(",", ".") + "," + globalclass.tempmin2_label.ToString().Replace(",", ".") + "," + globalclass.tempmax2_label.ToString().Replace(",", ".") + "," +
                                   globalclass.channel1name.Trim() + "," + globalclass.channel2name.Trim() +
                                   " from sensors where sensors.sensorno = " + globalclass.sensorlistvals.ToString(), globalclass.dbconn);
                                }
                                else
                                {
                                    // Identical to the 25-column single-unit insert of the other
                                    // branch.
                                    cmd = new OleDbCommand("INSERT INTO sensorsup(sensorid,sensorname,sensorno,macaddress,tempunit,sampleperiod,nosamples,tempminalarm,tempmin,tempmaxalarm,tempmax,humidminalarm,humidmin,humidmaxalarm,humidmax,tempalarmhold,humidalarmhold, probetype, audit, alarmdelay, channel2alarmdelay,tempmin_label,tempmax_label,humidmin_label,humidmax_label) " +
                                       "SELECT sensors.sensorid,'" + globalclass.sensorname.ToString().Replace("'", "''") + "',sensors.sensorno,sensors.macaddress," +
                                       globalclass.tempunit.ToString() + "," + globalclass.sampleperiod.ToString() + "," + globalclass.nosamples.ToString() + "," + globalclass.tempminalarm.ToString() + "," +
                                       globalclass.tempmin.ToString().Replace(",", ".") + "," + globalclass.tempmaxalarm.ToString() + "," + globalclass.tempmax.ToString().Replace(",", ".") + "," +
                                       globalclass.humidminalarm.ToString() + "," + globalclass.humidmin.ToString() + "," + globalclass.humidmaxalarm.ToString() + "," + globalclass.humidmax.ToString() + "," +
                                       globalclass.tempalarmhold.ToString() + "," + globalclass.humidalarmhold.ToString() + "," + globalclass.probetype.ToString() + "," + globalclass.audit.ToString() +
                                       "," + globalclass.alarmdelay.ToString() + "," + globalclass.alarmdelay2.ToString() + "," +
                                       globalclass.tempmin_label.ToString().Replace(",", ".") + "," + globalclass.tempmax_label.ToString().Replace(",", ".") + "," + globalclass.tempmin2_label.ToString().Replace(",", ".") + "," + globalclass.tempmax2_label.ToString().Replace(",", ".") +
                                       " from sensors where sensors.sensorno = " + globalclass.sensorlistvals.ToString(), globalclass.dbconn);
                                }


                                try
                                {
                                    // Failure skips the sensors update below.
                                    cmd.ExecuteNonQuery();
                                }
                                catch
                                {
                                    bfailed = true;
                                }

                                if (!bfailed)
                                {
                                    // Update sensor - unit temp not yet shown on unit so updated directly
                                    cmd = new OleDbCommand("UPDATE sensors set updated = 1, tempunit = " + globalclass.tempunit.ToString() + ", nosamples = " + globalclass.nosamples.ToString() +
                                        ", tempalarmhold = " + globalclass.tempalarmhold + ", humidalarmhold = " + ((globalclass.sensortype.ToLower() == "el-wifi-dtc" || globalclass.sensortype.ToLower().Contains("el-wifi-dtp")) ? globalclass.tempalarmhold2.ToString() : globalclass.humidalarmhold.ToString()) + ", audit = " + globalclass.audit.ToString() + " where sensorno = " + globalclass.sensorlistvals.ToString(), globalclass.dbconn);
                                    // As in the multi-unit branch with newsession false, tempunit
                                    // and nosamples are written to sensors for every type.
                                    try
                                    {
                                        cmd.ExecuteNonQuery();
                                        bfailed = false;
                                    }
                                    catch
                                    {
                                        bfailed = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }


            // Go to fail or success page
            if (bfailed)
            {
                // Failure shows red "SET-UP FAILED" and starts closetimer. Its two-second designer
                // interval gives the text time to be seen before returning to the parent. The
                // success picture and label4 stay hidden.
                this.label1.Text = "SET-UP FAILED";
                this.label1.ForeColor = Color.Red;
                closetimer.Enabled = true;
                return;
            }


            // Success shows the confirmation picture and the note about the device update. No
            // timer starts, so the form waits for the Next click, which the new label text now
            // lets through.
            this.label4.Visible = true;
            this.pictureBox1.Visible = true;
            this.label1.Text = "SET-UP SUCCESSFUL";
        }


        #endregion

        #region Unfreeze form;
        /// <summary>
        /// Runs when the form is first displayed. If the parent holds an ff object, Unfreeze(true)
        /// is called on it and the field is cleared, so a later show does not unfreeze it twice.
        /// The parent's cursor goes back to the default.
        /// </summary>
        private void success_Shown(object sender, EventArgs e)
        {
            if (m_parent.ff != null)
            {
                m_parent.ff.Unfreeze(true);
                m_parent.ff = null;
            }
            m_parent.Cursor = Cursors.Default;
        }
        #endregion

        // Go back to outer after equipment creation delay
        private void closetimer_Tick(object sender, EventArgs e)
        {
            // Disabled first so the return to the parent happens once.
            closetimer.Enabled = false;
            // A new FormFreezer built from this form and the parent is stored in m_parent.ff
            // before closewifi runs. The Shown handler above is where such a stored instance is
            // unfrozen and cleared.
            m_parent.ff = new FormFreezer(this, m_parent, true);
            m_parent.closewifi();
        }

        private delegate void SetTextCallback(string text);
        private delegate void SetTextCallback2(string text);
    }

}
