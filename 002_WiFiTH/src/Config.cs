/*
 * Holds the program's display and sensor settings as shared static state and builds values from
 * them: resource images and icons chosen by name prefix, heading and row colours, hidden sections,
 * a name map read from sensormap.ini, and a tagged text header for one sensor. Callers set the
 * properties before using the helpers. getImg, getfrImg and getIcon prepend the prefixes, the
 * colour builders read the colour components, and hideSection splits skipsections. getSensorNames
 * fills the shared sensorNames table that getSensorName searches; until it runs, the table is
 * empty and names pass through unchanged. getSensorConfig reads one sensors row through
 * globalclass.dbconn and uses ctof to show raw temperature limits in Fahrenheit.
 */
using System;
using System.Drawing;
using System.Data;
using System.IO;

namespace WiFi_TH
{
    /// <summary>
    /// Every member is static, so all callers share one set of settings and one sensorNames table.
    /// </summary>
    class Config
    {
        // software pictures prefix
        static string m_imgprefix;

        // fridge sensor prefix
        static string m_frimgprefix;

        // sensor title name
        static string m_sensortitlename;

        // sensor name
        static string m_sensorname;

        // software name
        static string m_softwarename;

        // skip sections list
        static string m_skipsections;

        // heading backcolour red value
        static int m_redval;

        // heading backcolour green value
        static int m_greenval;

        // heading backcolour blue value
        static int m_blueval;

        // row backcolour red value
        static int m_backredval;

        // row backcolour green value
        static int m_backgreenval;

        // row backcolour blue value
        static int m_backblueval;

        // row selected backcolour red value
        static int m_selbackredval;

        // row selected backcolour green value
        static int m_selbackgreenval;

        // row selected backcolour blue value
        static int m_selbackblueval;

        // sample period of sensor start
        static int m_sampleperiod;

        // number of samples per transmission
        static int m_nosamples;

        //namemaps
        public static DataTable sensorNames = new DataTable();

        /// <summary>
        /// Prepended to every resource key looked up by getImg and by the default branch of
        /// getIcon, so image name "x" with prefix "p_" resolves to resource "p_x".
        /// </summary>
        public static string imgprefix
        {
            get
            {
                return m_imgprefix;
            }
            set
            {
                m_imgprefix = value;
            }
        }

        /// <summary>
        /// Used only by getfrImg, in the same way that getImg uses imgprefix.
        /// </summary>
        public static string frimgprefix
        {
            get
            {
                return m_frimgprefix;
            }
            set
            {
                m_frimgprefix = value;
            }
        }
        public static string sensortitlename
        {
            get
            {
                return m_sensortitlename;
            }
            set
            {
                m_sensortitlename = value;
            }
        }
        public static string sensorname
        {
            get
            {
                return m_sensorname;
            }
            set
            {
                m_sensorname = value;
            }
        }
        public static string softwarename
        {
            get
            {
                return m_softwarename;
            }
            set
            {
                m_softwarename = value;
            }
        }
        /// <summary>
        /// Comma-separated section numbers read by hideSection, which splits this value directly,
        /// so it must be non-null before hideSection is called.
        /// </summary>
        public static string skipsections
        {
            get
            {
                return m_skipsections;
            }
            set
            {
                m_skipsections = value;
            }
        }
        /// <summary>
        /// A value of -1 makes getColour ignore all three heading components and return green
        /// instead.
        /// </summary>
        public static int redval
        {
            get
            {
                return m_redval;
            }
            set
            {
                m_redval = value;
            }
        }
        public static int greenval
        {
            get
            {
                return m_greenval;
            }
            set
            {
                m_greenval = value;
            }
        }
        public static int blueval
        {
            get
            {
                return m_blueval;
            }
            set
            {
                m_blueval = value;
            }
        }
        public static int backredval
        {
            get
            {
                return m_backredval;
            }
            set
            {
                m_backredval = value;
            }
        }
        public static int backgreenval
        {
            get
            {
                return m_backgreenval;
            }
            set
            {
                m_backgreenval = value;
            }
        }
        public static int backblueval
        {
            get
            {
                return m_backblueval;
            }
            set
            {
                m_backblueval = value;
            }
        }
        public static int selbackredval
        {
            get
            {
                return m_selbackredval;
            }
            set
            {
                m_selbackredval = value;
            }
        }
        public static int selbackgreenval
        {
            get
            {
                return m_selbackgreenval;
            }
            set
            {
                m_selbackgreenval = value;
            }
        }
        public static int selbackblueval
        {
            get
            {
                return m_selbackblueval;
            }
            set
            {
                m_selbackblueval = value;
            }
        }
        public static int sampleperiod
        {
            get
            {
                return m_sampleperiod;
            }
            set
            {
                m_sampleperiod = value;
            }
        }
        public static int nosamples
        {
            get
            {
                return m_nosamples;
            }
            set
            {
                m_nosamples = value;
            }
        }

        /// <summary>
        /// Casts the resource found under the combined key to Bitmap; ResourceManager.GetObject
        /// returns null for an unknown key, so a missing image comes back as null, while a resource
        /// of another type throws InvalidCastException.
        /// </summary>
        public static Bitmap getImg(string imgname)
        {
            System.Resources.ResourceManager theManager = Properties.Resources.ResourceManager;
            // use expression Name_With_Dot.namespace.Variable
            Bitmap thePic = ((Bitmap)(theManager.GetObject(imgprefix + imgname)));
            return thePic;
        }
        /// <summary>
        /// Same lookup as getImg but keyed with frimgprefix, so the two image sets can be chosen
        /// independently.
        /// </summary>
        public static Bitmap getfrImg(string imgname)
        {
            System.Resources.ResourceManager theManager = Properties.Resources.ResourceManager;
            // use expression Name_With_Dot.namespace.Variable
            Bitmap thePic = ((Bitmap)(theManager.GetObject(frimgprefix + imgname)));
            return thePic;
        }
        /// <summary>
        /// One softwarename value selects a fixed icon key with no prefix; every other value,
        /// including null, uses imgprefix followed by EL_WiFi.
        /// </summary>
        public static Icon getIcon()
        {
            System.Resources.ResourceManager theManager = Properties.Resources.ResourceManager;
            // use expression Name_With_Dot.namespace.Variable
            if (softwarename == "Diligence WiFi")
            {
                Icon theBPic = ((Icon)(theManager.GetObject("dili_EL_WiFi")));
                return theBPic;
            }
            Icon theIcon = ((Icon)(theManager.GetObject(imgprefix + "EL_WiFi")));
            return theIcon;

        }


        /// <summary>
        /// Rebuilds sensorNames on each call, so earlier mappings are dropped even when the file is
        /// missing, which leaves an empty two-column table.
        /// </summary>
        public static void getSensorNames(string startuppath)
        {
            sensorNames = new DataTable();
            DataColumn codecolumn = new DataColumn("origname");
            DataColumn datecolumn = new DataColumn("mappedname");

            sensorNames.Columns.Add(codecolumn);
            sensorNames.Columns.Add(datecolumn);

            //does the file exist
            if (File.Exists(startuppath + "\\sensormap.ini"))
            {
                TextReader tr = new StreamReader(startuppath + "\\sensormap.ini");

                string str = tr.ReadToEnd();

                // Splitting on '\n' alone handles both line endings, because the '\r' left on
                // Windows lines is turned into a space below and then trimmed away.
                string[] sec = str.Split('\n');

                foreach (string name in sec)
                {
                    // Only the first two comma fields are used and any extra fields are ignored; a
                    // line with no comma, including a blank one, gives one field and is skipped.
                    // Example: "Sensor01, Freezer A" stores origname Sensor01 and mappedname
                    // Freezer A.
                    string[] newsec = name.Replace('\r', ' ').Split(',');
                    if (newsec.Length < 2)
                        continue;
                    // Adds an empty row and then fills its two columns; duplicate original names
                    // are all kept, and getSensorName returns the first one in file order.
                    DataRow dr = sensorNames.Rows.Add(new object[] { });
                    dr[0] = newsec[0].Trim();
                    dr[1] = newsec[1].Trim();
                    // Marks the row Unchanged so the table does not list it as a pending addition.
                    dr.AcceptChanges();
                }
            }

            
        }

        /// <summary>
        /// Compares case-insensitively against the stored original names, which are already
        /// trimmed, but the argument is not trimmed, so " Sensor01" does not match "Sensor01". With
        /// no match, or an empty table, the argument is returned as given.
        /// </summary>
        public static string getSensorName(string origname)
        {
            foreach (DataRow dr in sensorNames.Rows)
            {
                if (dr[0].ToString().ToLower() == origname.ToLower())
                    return dr[1].ToString().Trim();
            }

            return origname;
        }
        /// <summary>
        /// The -1 check looks only at redval, and when it holds, greenval and blueval are ignored.
        /// Otherwise each component must be within 0 to 255, or Color.FromArgb throws
        /// ArgumentException.
        /// </summary>
        public static Color getColour()
        {
            if (redval != -1)
            {
                return Color.FromArgb(redval, greenval, blueval);
            }
            return Color.Green;
        }

        
        /// <summary>
        /// Has no -1 fallback, so all three row components must lie within 0 to 255 when this is
        /// called.
        /// </summary>
        public static Color getBGColour()
        {
            return Color.FromArgb(backredval, backgreenval, backblueval);
        }
        /// <summary>
        /// Built the same way as getBGColour, from the selected-row components.
        /// </summary>
        public static Color getBGSelColour()
        {
            return Color.FromArgb(selbackredval, selbackgreenval, selbackblueval);
        }

        /// <summary>
        /// Returns true when sectionno appears in the comma list; with skipsections "1,3," and
        /// sectionno 3, the empty trailing entry is skipped and the result is true. A non-numeric
        /// entry makes Convert.ToInt32 throw FormatException.
        /// </summary>
        public static bool hideSection(int sectionno)
        {
            string[] sections = skipsections.Split(',');
            foreach (string section in sections)
            {
                if (section != "")
                {
                    int id = Convert.ToInt32(section);

                    if (id == sectionno)
                    {
                        return true;
                    }

                }
            }
            return false;
        }

        /// <summary> 
        /// ctof method 
        /// Takes a double parameter argument(Centigrade value). 
        /// Returns a double value(fahrenheit value). 
        /// </summary> 
        public static double ctof(double c)
        {
            //this method does the calculation. 
            double f = Math.Round(((9.0 / 5.0) * c + 32),1);
            // Doubling, rounding to a whole number and halving snaps the result to the nearest
            // half degree. Example: 21.3 C gives 70.34, which rounds to 70.3; doubled that is
            // 140.6, rounded away from zero to 141; halved it is 70.5.
            f = Math.Round((f * 2.0),MidpointRounding.AwayFromZero);
            return Math.Round((f/2),1);
        }
        /// <summary>
        /// Builds a block of "&lt;Label&gt;value" lines for one sensor, leaving out each line whose
        /// column is null, then adds a CSV header line; status supplies the alarm-triggered flags.
        /// Every line after the first is prefixed with "\r\n", which is why each block tests
        /// whether configstr is still empty.
        /// </summary>
        public static string getSensorConfig(int sensorid, uint status)
        {
            string configstr = "";
            System.Data.DataSet sensordata = new System.Data.DataSet();

            System.Data.OleDb.OleDbDataAdapter sensordataAdapter = new System.Data.OleDb.OleDbDataAdapter("SELECT sensors.macaddress, sensors.sensorname, sensors.sampleperiod, sensors.tempunit, sensors.tempmaxalarm, sensors.tempminalarm, sensors.humidmaxalarm, sensors.humidminalarm, sensors.nosamples, sensors.tempmax, sensors.tempmin, sensors.humidmax, sensors.humidmin, sensors.humidalarmhold, sensors.tempalarmhold, sensors.ssid, sensors.sensortype, sensors.firmwareversion, sensors.noprobe, sensors.probetype, sensors.rssi, sensors.battery, sensors.tempmin_label, sensors.tempmax_label, sensors.humidmin_label, sensors.humidmax_label from sensors where sensors.sensorid = " + sensorid.ToString(), globalclass.dbconn);

            // Fill runs outside the try, so a database failure reaches the caller, while any
            // exception inside the try is caught and the partly built string is returned.
            sensordataAdapter.Fill(sensordata);
            sensordataAdapter.Dispose();

            try
            {

                // When the sensor id matches no row this line throws, the catch absorbs the
                // exception, and an empty string is returned with no header line.
                DataRow drsensor = sensordata.Tables[0].Rows[0];

                if (drsensor["sensorname"] != DBNull.Value)
                {
                    if (configstr == "")
                        configstr = "<Sensor Name>" + drsensor["sensorname"].ToString();
                    else
                        configstr += "\r\n<Sensor Name>" + drsensor["sensorname"].ToString();
                }
                
                if (drsensor["sensortype"] != DBNull.Value)
                {
                    string sensortype = drsensor["sensortype"].ToString();

                    // Every occurrence of EL-WiFi- is removed from the type, so a type stored as
                    // EL-WiFi-X is shown as X.
                    if (configstr == "")
                        configstr = "<Sensor Type>" + sensortype.ToString().Replace("EL-WiFi-","");
                    else
                        configstr += "\r\n<Sensor Type>" + sensortype.ToString().Replace("EL-WiFi-","");
                }
                
                if (drsensor["firmwareversion"] != DBNull.Value)
                {
                    if (configstr == "")
                        configstr = "<Firmware Version>" + drsensor["firmwareversion"].ToString();
                    else
                        configstr += "\r\n<Firmware Version>" + drsensor["firmwareversion"].ToString();
                }

                if (drsensor["macaddress"] != DBNull.Value)
                {
                    if (configstr == "")
                        configstr = "<Sensor MAC>" + drsensor["macaddress"].ToString();
                    else
                        configstr += "\r\n<Sensor MAC>" + drsensor["macaddress"].ToString();
                }

                
                if (drsensor["ssid"] != DBNull.Value)
                {
                    if (configstr == "")
                        configstr = "<SSID>" + drsensor["ssid"].ToString();
                    else
                        configstr += "\r\n<SSID>" + drsensor["ssid"].ToString();
                }

                if (drsensor["sampleperiod"] != DBNull.Value)
                {

                    if (configstr == "")
                        configstr = "<Sample Rate>" + drsensor["sampleperiod"].ToString();
                    else
                        configstr += "\r\n<Sample Rate>" + drsensor["sampleperiod"].ToString();

                    
                    // Transmit frequency is printed only when both columns are present, as
                    // nosamples times sampleperiod; for example, 10 samples at a period of 60
                    // gives 600.
                    if (drsensor["nosamples"] != DBNull.Value)
                    {
                        int freq = Convert.ToInt32(drsensor["nosamples"]) * Convert.ToInt32(drsensor["sampleperiod"]);
                        if (configstr == "")
                            configstr = "<Transmit Frequency>" + freq.ToString();
                        else
                            configstr += "\r\n<Transmit Frequency>" + freq.ToString();
                    }

                }

                string tunit = "C";
                // Only the stored value "0" selects Fahrenheit, and any other value shows C. A
                // null column prints no scale line and leaves tunit at C, so no limit is
                // converted.
                if (drsensor["tempunit"] != DBNull.Value)
                {
                    if (drsensor["tempunit"].ToString() == "0") tunit = "F";

                    if (configstr == "")
                        configstr = "<Temp Scale>" + tunit;
                    else
                        configstr += "\r\n<Temp Scale>" + tunit;
                        
                }

                
                // Each temperature limit has its own flag, set when its label column is null, and
                // only a limit read from its raw column goes through ctof when the scale is F.
                bool tmaxsql = false;
                bool tminsql = false;
                string tmax = "";
                if (drsensor["tempmax_label"] != DBNull.Value)
                {
                    tmax = Convert.ToString(drsensor["tempmax_label"], System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    tmaxsql = true;
                    tmax = Convert.ToString(drsensor["tempmax"], System.Globalization.CultureInfo.InvariantCulture);
                }

                string tmin = "";
                if (drsensor["tempmin_label"] != DBNull.Value)
                {
                    tmin = Convert.ToString(drsensor["tempmin_label"], System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    tminsql = true;
                    tmin = Convert.ToString(drsensor["tempmin"], System.Globalization.CultureInfo.InvariantCulture);
                }

                // Humidity limits use the same label-first choice but are formatted with the
                // current culture and are never converted.
                string hmax = "";
                if (drsensor["humidmax_label"] != DBNull.Value)
                {
                    hmax = drsensor["humidmax_label"].ToString();
                }
                else
                {
                    hmax = drsensor["humidmax"].ToString();
                }
                
                string hmin = "";
                if (drsensor["humidmin_label"] != DBNull.Value)
                {
                    hmin = drsensor["humidmin_label"].ToString();
                }
                else
                {
                    hmin = drsensor["humidmin"].ToString();
                }
                
                // A limit line appears only when its alarm column is "1" and its raw column is
                // non-null, even when a label supplies the value shown.
                if (drsensor["tempmaxalarm"] != DBNull.Value && 
                    drsensor["tempmax"] != DBNull.Value && 
                    drsensor["tempmaxalarm"].ToString() == "1")
                {
                    double temphlimit = Convert.ToDouble(tmax, System.Globalization.CultureInfo.InvariantCulture);

                    // With a Fahrenheit scale, ctof runs only on a value taken from the raw
                    // column, and a label value is printed as stored. Example: raw 8 becomes 46.4,
                    // then snaps to 46.5.
                    if (tunit == "F")
                    {
                       if (tmaxsql)
                            temphlimit = ctof(temphlimit);
                    }
                    if (configstr == "")
                        configstr = "<Temp High Alarm>" + temphlimit.ToString();
                    else
                        configstr += "\r\n<Temp High Alarm>" + temphlimit.ToString();

                }

                if (drsensor["tempminalarm"] != DBNull.Value && 
                    drsensor["tempmin"] != DBNull.Value && 
                    drsensor["tempminalarm"].ToString() == "1")
                {
                    double templlimit = Convert.ToDouble(tmin, System.Globalization.CultureInfo.InvariantCulture);
                    
                    if (tunit == "F")
                    {
                        if (tminsql)
                            templlimit = ctof(templlimit);
                    }
                    if (configstr == "")
                        configstr = "<Temp Low Alarm>" + templlimit.ToString();
                    else
                        configstr += "\r\n<Temp Low Alarm>" + templlimit.ToString();

                }

                if (drsensor["humidmaxalarm"] != DBNull.Value && 
                    drsensor["humidmax"] != DBNull.Value && 
                    drsensor["humidmaxalarm"].ToString() == "1")
                {

                    if (configstr == "")
                        configstr = "<Humidity High Alarm>" + hmax.ToString();
                    else
                        configstr += "\r\n<Humidity High Alarm>" + hmax.ToString();

                }
                if (drsensor["humidminalarm"] != DBNull.Value && 
                    drsensor["humidmin"] != DBNull.Value && 
                    drsensor["humidminalarm"].ToString() == "1")
                {

                    if (configstr == "")
                        configstr = "<Humidity Low Alarm>" + hmin.ToString();
                    else
                        configstr += "\r\n<Humidity Low Alarm>" + hmin.ToString();

                }

                // The triggered lines repeat the limit-line conditions, so each appears only for
                // an alarm that is enabled and has a raw limit, and they all follow the four limit
                // lines.
                if (drsensor["tempmaxalarm"] != DBNull.Value && 
                    drsensor["tempmax"] != DBNull.Value && 
                    drsensor["tempmaxalarm"].ToString() == "1")
                {
                    string tamax = "NO";
                    // Status bits 7, 8, 9 and 10 flag temperature high, temperature low, humidity
                    // high and humidity low in turn; status 384 sets bits 7 and 8, so both
                    // temperature lines read YES.
                    if (((status >> 7) & 1) == 1)
                    {
                        tamax = "YES";
                    }
                    if (configstr == "")
                        configstr = "<Temperature High Alarm Triggered>" + tamax;
                    else
                        configstr += "\r\n<Temperature High Alarm Triggered>" + tamax;
                }

                if (drsensor["tempminalarm"] != DBNull.Value && 
                    drsensor["tempmin"] != DBNull.Value && 
                    drsensor["tempminalarm"].ToString() == "1")
                {
                    string tamin = "NO";
                    if (((status >> 8) & 1) == 1)
                    {
                        tamin = "YES";
                    }
                    if (configstr == "")
                        configstr = "<Temperature Low Alarm Triggered>" + tamin;
                    else
                        configstr += "\r\n<Temperature Low Alarm Triggered>" + tamin;
                }

                if (drsensor["humidmaxalarm"] != DBNull.Value && 
                    drsensor["humidmax"] != DBNull.Value && 
                    drsensor["humidmaxalarm"].ToString() == "1")
                {
                    string hamax = "NO";
                    if (((status >> 9) & 1) == 1)
                    {
                        hamax = "YES";
                    }
                    if (configstr == "")
                        configstr = "<Humidity High Alarm Triggered>" + hamax;
                    else
                        configstr += "\r\n<Humidity High Alarm Triggered>" + hamax;
                }
                if (drsensor["humidminalarm"] != DBNull.Value && 
                    drsensor["humidmin"] != DBNull.Value && 
                    drsensor["humidminalarm"].ToString() == "1")
                {
                    string hamin = "NO";
                    if (((status >> 10) & 1) == 1)
                    {
                        hamin = "YES";
                    }
                    if (configstr == "")
                        configstr = "<Humidity Low Alarm Triggered>" + hamin;
                    else
                        configstr += "\r\n<Humidity Low Alarm Triggered>" + hamin;
                }

                if (drsensor["battery"] != DBNull.Value)
                {
                    // Integer division by 10 truncates toward zero, so a stored 95 is shown as 9.
                    int battery = Convert.ToInt32(drsensor["battery"]) / 10;
                    if (configstr == "")
                        configstr = "<Battery Status>" + battery.ToString();
                    else
                        configstr += "\r\n<Battery Status>" + battery.ToString();
                }

                if (drsensor["rssi"] != DBNull.Value)
                {
                    // The same truncating division applies here, so a stored -655 is shown as -65.
                    int rssi = Convert.ToInt32(drsensor["rssi"]) / 10;
                    if (configstr == "")
                        configstr = "<Signal Strength>" + rssi.ToString();
                    else
                        configstr += "\r\n<Signal Strength>" + rssi.ToString();
                }
                                
                // Ends the tagged lines with a line break so the CSV header starts on its own
                // line; with no tagged lines, the result is just the header.
                if (configstr != "")
                    configstr +="\r\n";

                configstr += "time,temperature,humidity,samplestart,recdate\r\n";


            }
            catch
            {
            }

            return configstr;
        }

    }
}
