/*
 * Finds the serial port name Windows assigned to one USB device by reading the registry, and opens
 * that port with fixed line settings. It also holds application-wide settings in static
 * properties, which other code must set before the colour, icon, image and section helpers read
 * them. getSensorNames loads an optional name map from a comma-separated file into a shared
 * DataTable, and getSensorName searches that table. getSensorConfig reads one sensor row through a
 * shared OleDb connection. It builds a text header with one "<Tag>value" line per field that has a
 * value, followed by a CSV column-name line.
 */
using Microsoft.Win32;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.IO;

//Reusable class contains functions for reading com port numbers and setting up com port parameters

namespace FieldUpdate
{
    /// <summary>
    /// Static serial-port helpers: the name returned by getcommport is meant to be passed as
    /// commport to initialiseComm along with the SerialPort to configure.
    /// </summary>
    class combits
    {
        //get com port number
        public static string getcommport(int devicein)
        {
            //Get USB serial port name
            try
            {
                // Opens the key for the device's vendor and product IDs read-only; if the key is
                // absent OpenSubKey returns null, the next call throws, and the catch returns "".
                RegistryKey serialKey = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum\\USB\\VID_1B45&PID_1012", false);
                string[] winusbsub = serialKey.GetSubKeyNames();
                // Only the first instance subkey is read; with no subkeys the index throws and the
                // catch returns "".
                string serialnogot = winusbsub[0];
                if ((serialnogot != null) && (serialnogot != ""))
                {
                    // Drops the last character of the instance name and appends devicein in its
                    // place, so "ABC0" with devicein 2 becomes "ABC2" and the instance whose name
                    // ends with that number is chosen.
                    string serialno = serialnogot.Substring(0, serialnogot.Length - 1);
                    RegistryKey winusbKey = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum\\USB\\VID_1B45&PID_1012\\" + serialno + "" + devicein + "\\Device Parameters", false);
                    // PortName under Device Parameters holds a name such as "COM5"; a missing key
                    // or value throws here and ends in the catch.
                    return winusbKey.GetValue("PortName").ToString();
                }
                else
                {
                    return "";
                }
            }
            catch
            {
                // Every failure path yields "", so callers check for an empty string instead of
                // catching exceptions.
                return "";
            }
        }

        //Set up communication port parameters
        public static int initialiseComm(string commport, System.IO.Ports.SerialPort sport)
        {
            // Returns 1 when the port ends up open and 0 otherwise; an open port is closed first
            // because PortName and the buffer sizes cannot be changed while a SerialPort is open.
            try
            {
                if (sport.IsOpen == true)
                {
                    sport.Close();
                }
            }
            catch
            {
                return 0;
            }
            try
            {
                sport.PortName = commport;
                // Line settings are 115200 baud, 8 data bits, no parity, one stop bit and no flow
                // control.
                sport.BaudRate = 115200;
                sport.Parity = System.IO.Ports.Parity.None;
                sport.DataBits = 8;
                sport.StopBits = System.IO.Ports.StopBits.One;
                sport.Handshake = System.IO.Ports.Handshake.None;
                // A ParityReplace of 0 turns off byte replacement on parity errors.
                sport.ParityReplace = 0;
                // A threshold of 1 raises DataReceived as soon as any single byte arrives.
                sport.ReceivedBytesThreshold = 1;
                // Incoming zero bytes are dropped before they reach the read buffer.
                sport.DiscardNull = true;
                // RTS is held low and DTR high while the port is open.
                sport.RtsEnable = false;
                sport.DtrEnable = true;
                sport.ReadBufferSize = 1024;
                sport.WriteBufferSize = 1024;
                try
                {
                    sport.Open();
                    // Removes the underlying stream from finalization, so its finalizer does not
                    // run when the stream is collected.
                    System.GC.SuppressFinalize(sport.BaseStream);
                }
                catch
                {
                    // If Open throws but the port still reports itself open, the exception is
                    // ignored and the method goes on to return 1.
                    if (sport.IsOpen == false)
                    {
                        return 0;
                    }
                }
                return 1;
            }
            catch
            {
                return 0;
            }
        }
    }

    //Static class for holding global configuration variables

    class Config
    {
        /// <summary>
        /// Each setting is a static backing field behind a plain property, shared by the whole
        /// process; strings start as null and ints as 0 until something assigns them.
        /// </summary>
        private static string m_imgprefix;
        public static string imgprefix
        {
            set { m_imgprefix = value; }
            get { return m_imgprefix; }
        }

        private static string m_sensortitlename;
        public static string sensortitlename
        {
            set { m_sensortitlename = value; }
            get { return m_sensortitlename; }
        }

        private static string m_sensorname;
        public static string sensorname
        {
            set { m_sensorname = value; }
            get { return m_sensorname; }
        }

        private static string m_softwarename;
        public static string softwarename
        {
            set { m_softwarename = value; }
            get { return m_softwarename; }
        }

        private static string m_skipsections;
        public static string skipsections
        {
            set { m_skipsections = value; }
            get { return m_skipsections; }
        }

        /// <summary>
        /// A redval of -1 makes getColour ignore all three foreground components and return green.
        /// </summary>
        private static int m_redval;
        public static int redval
        {
            set { m_redval = value; }
            get { return m_redval; }
        }

        private static int m_greenval;
        public static int greenval
        {
            set { m_greenval = value; }
            get { return m_greenval; }
        }

        private static int m_blueval;
        public static int blueval
        {
            set { m_blueval = value; }
            get { return m_blueval; }
        }

        /// <summary>
        /// Background components read by getBGColour; Color.FromArgb throws ArgumentException if
        /// any of the three is outside 0 to 255.
        /// </summary>
        private static int m_backredval;
        public static int backredval
        {
            set { m_backredval = value; }
            get { return m_backredval; }
        }

        private static int m_backgreenval;
        public static int backgreenval
        {
            set { m_backgreenval = value; }
            get { return m_backgreenval; }
        }

        private static int m_backblueval;
        public static int backblueval
        {
            set { m_backblueval = value; }
            get { return m_backblueval; }
        }

        /// <summary>
        /// Selected-background components read by getBGSelColour, under the same 0 to 255 range
        /// rule.
        /// </summary>
        private static int m_selbackredval;
        public static int selbackredval
        {
            set { m_selbackredval = value; }
            get { return m_selbackredval; }
        }

        private static int m_selbackgreenval;
        public static int selbackgreenval
        {
            set { m_selbackgreenval = value; }
            get { return m_selbackgreenval; }
        }

        private static int m_selbackblueval;
        public static int selbackblueval
        {
            set { m_selbackblueval = value; }
            get { return m_selbackblueval; }
        }

        private static int m_sampleperiod;
        public static int sampleperiod
        {
            set { m_sampleperiod = value; }
            get { return m_sampleperiod; }
        }

        private static int m_nosamples;
        public static int nosamples
        {
            set { m_nosamples = value; }
            get { return m_nosamples; }
        }

        private static string m_firmwarelink;
        public static string firmwarelink
        {
            set { m_firmwarelink = value; }
            get { return m_firmwarelink; }
        }

        /// <summary>
        /// Looks up the resource named imgprefix followed by imgname, so a prefix "a_" and imgname
        /// "logo" give "a_logo"; GetObject returns null for an unknown name, so rtn can be null.
        /// </summary>
        public static Bitmap getImg(string imgname)
        {
            System.Resources.ResourceManager resources = FieldUpdate.Properties.Resources.ResourceManager;

            Bitmap rtn = (Bitmap)resources.GetObject(imgprefix + imgname);

            return rtn;
        }

        public static Icon getIcon()
        {
            System.Resources.ResourceManager resources = FieldUpdate.Properties.Resources.ResourceManager;

            Icon rtn;
            
            // One exact software name gets a fixed icon resource; any other value, including null,
            // gets the icon named by imgprefix plus a fixed suffix.
            if(softwarename == "Diligence WiFi")
            {
                rtn = (Icon)resources.GetObject("dili_EL_WiFi");
                return rtn;
            }
            else
            {
                rtn = (Icon)resources.GetObject(imgprefix + "EL_WiFi");
                return rtn;
            }

            
        }

        //stores sensornames mapping for custom sensortypes
        public static DataTable sensorNames = new DataTable();

        public static void getSensorNames(string startuppath)
        {
            // The table is replaced on each call, so reloading discards earlier mappings; without
            // the file it stays empty and getSensorName returns names unchanged.
            sensorNames = new DataTable();

            DataColumn lngCol = new DataColumn("origname");
            DataColumn cntCol = new DataColumn("mappedname");

            sensorNames.Columns.Add(lngCol);
            sensorNames.Columns.Add(cntCol);

            //First check for a sensormap.ini
            if(File.Exists(startuppath + "\\sensormap.ini"))
            {
                // The whole file is read at once and split on LF, so both LF and CRLF line endings
                // work.
                System.IO.TextReader tr = new StreamReader(startuppath + "\\sensormap.ini");
                string thefile = tr.ReadToEnd();
                string[] lines = thefile.Split('\n');

                foreach (string line in lines)
                {
                    //fix cr
                    string fl = line.Replace('\r', ' ');
                    // The CR left by CRLF endings is replaced with a space that Trim later
                    // removes; lines with fewer than two comma fields, including blank ones, are
                    // skipped, and fields past the second are ignored, so "T1, Freezer" maps "T1"
                    // to "Freezer".
                    string[] commavals = fl.Split(',');
                    if (commavals.Length < 2)
                        continue;
                    DataRow drow = sensorNames.Rows.Add();
                    drow[0] = commavals[0].Trim();
                    drow[1] = commavals[1].Trim();
                    // Marks the new row as unchanged, so the table holds no pending additions.
                    drow.AcceptChanges();
                }
                
            }
        }

        public static string getSensorName(string origname)
        {
            // Case-insensitive linear search; with duplicate original names the first row in file
            // order wins.
            foreach(DataRow drow in sensorNames.Rows)
            {
                if(drow[0].ToString().ToLower() == origname.ToLower())
                {
                    return drow[1].ToString().Trim();
                }
            }

            // Names with no mapping pass through as given.
            return origname;
            
        }


        public static System.Drawing.Color getColour()
        {
            // -1 in redval is the signal to use the fixed colour; otherwise all three foreground
            // components must be in 0 to 255.
            if (redval != -1)
            {
                return Color.FromArgb(redval, greenval, blueval);
            }
            else
            {
               return Color.Green;
            }
        }

        public static System.Drawing.Color getBGColour()
        {
            return Color.FromArgb(backredval, backgreenval, backblueval);

        }

        public static System.Drawing.Color getBGSelColour()
        {
            return Color.FromArgb(selbackredval, selbackgreenval, selbackblueval);
        }

        public static bool hideSection(int sectionno)
        {
            // skipsections is a comma list such as "2,,5,"; empty entries from doubled or trailing
            // commas are skipped, and any entry Convert.ToInt32 cannot parse throws
            // FormatException to the caller.
            string[] skipped = skipsections.Split(',');

            foreach(string skipnum in skipped)
            {
                if(skipnum != "")
                {
                    // The first matching entry returns true, so "2,,5" with sectionno 5 gives true
                    // and with 3 gives false.
                    if(Convert.ToInt32(skipnum) == sectionno)
                        return true;
                }
            }

            return false;
        }

        //Convert a Celsius number to a Fahrenheit number rounded to the nearest 0.5 deg F
        public static double ctof(double c)
        {

            // Converts to Fahrenheit and rounds to one decimal first, e.g. 21.3 C gives 70.34 and
            // then 70.3.
            double d = ((Math.Round((1.8 * c) + 32, 1)));
            // Doubling and rounding to a whole number snaps the value to halves: 70.3 becomes
            // 140.6 and then 141; AwayFromZero sends an exact 140.5 to 141 rather than to the even
            // 140.
            d = Math.Round(d * 2, MidpointRounding.AwayFromZero);
            // Halving gives a multiple of 0.5, here 70.5.
            return Math.Round(d / 2, 1);

        }

        //Used for getting sensor configuration to be stored in the metadata field

        public static string getSensorConfig(int sensorid, uint status)
        {
            // Tags are added in a fixed order; the rtn == "" check in each block keeps a CRLF off
            // the front, so every tag after the first starts on its own line.
            string rtn = "";

            DataSet sensordetails = new DataSet();
            // sensorid is an int, so the concatenated filter is just a number; Fill opens and
            // closes globalclass.dbconn itself if the connection was closed.
            System.Data.OleDb.OleDbDataAdapter OleDbAdapter = new System.Data.OleDb.OleDbDataAdapter("SELECT sensors.macaddress, sensors.sensorname, sensors.sampleperiod, sensors.tempunit, sensors.tempmaxalarm, sensors.tempminalarm, sensors.humidmaxalarm, sensors.humidminalarm, sensors.nosamples, sensors.tempmax, sensors.tempmin, sensors.humidmax, sensors.humidmin, sensors.humidalarmhold, sensors.tempalarmhold, sensors.ssid, sensors.sensortype, sensors.firmwareversion, sensors.noprobe, sensors.probetype, sensors.rssi, sensors.battery from sensors where sensors.sensorid = " + sensorid.ToString(), globalclass.dbconn);
            OleDbAdapter.Fill(sensordetails);
            OleDbAdapter.Dispose();

            try
            {
                // If no sensor matches, Rows[0] throws, the catch swallows it and the method
                // returns "" with no column line.
                DataRow sensorrow = sensordetails.Tables[0].Rows[0];

                if (sensorrow["sensorname"] != System.DBNull.Value)
                {
                    if (rtn == "")
                    {
                        rtn = "<Sensor Name>" + sensorrow["sensorname"].ToString();
                    }
                    else
                    {
                        rtn += "\r\n<Sensor Name>" + sensorrow["sensorname"].ToString();
                    }
                }

                if (sensorrow["sensortype"] != System.DBNull.Value)
                {
                    string sensortype = sensorrow["sensortype"].ToString();

                    if (rtn == "")
                    {
                        // A fixed prefix is removed from the stored sensor type before output.
                        rtn = "<Sensor Type>" + sensortype.ToString().Replace("EL-WiFi-","");
                    }
                    else
                    {
                        rtn += "\r\n<Sensor Type>" + sensortype.ToString().Replace("EL-WiFi-", "");
                    }
                }

                if (sensorrow["firmwareversion"] != System.DBNull.Value)
                {
                    if (rtn == "")
                    {
                        rtn = "<Firmware Version>" + sensorrow["firmwareversion"].ToString();
                    }
                    else
                    {
                        rtn += "\r\n<Firmware Version>" + sensorrow["firmwareversion"].ToString();
                    }
                }

                if (sensorrow["macaddress"] != System.DBNull.Value)
                {
                    if (rtn == "")
                    {
                        rtn = "<Sensor MAC>" + sensorrow["macaddress"].ToString();
                    }
                    else
                    {
                        rtn += "\r\n<Sensor MAC>" + sensorrow["macaddress"].ToString();
                    }
                }

                if (sensorrow["ssid"] != System.DBNull.Value)
                {
                    if (rtn == "")
                    {
                        rtn = "<SSID>" + sensorrow["ssid"].ToString();
                    }
                    else
                    {
                        rtn += "\r\n<SSID>" + sensorrow["ssid"].ToString();
                    }
                }

                if (sensorrow["sampleperiod"] != System.DBNull.Value)
                {
                    if (rtn == "")
                    {
                        rtn = "<Sample Rate>" + sensorrow["sampleperiod"].ToString();
                    }
                    else
                    {
                        rtn += "\r\n<Sample Rate>" + sensorrow["sampleperiod"].ToString();
                    }

                    // Transmit frequency is written only when sampleperiod is also present, as
                    // nosamples times sampleperiod, e.g. 10 and 60 give 600, in the same unit as
                    // sampleperiod.
                    if (sensorrow["nosamples"] != System.DBNull.Value)
                    {
                        int transmitfreq = Convert.ToInt32(sensorrow["nosamples"]) * Convert.ToInt32(sensorrow["sampleperiod"]);

                        if (rtn == "")
                        {
                            rtn = "<Transmit Frequency>" + transmitfreq.ToString();
                        }
                        else
                        {
                            rtn += "\r\n<Transmit Frequency>" + transmitfreq.ToString();
                        }

                    }

                }

                //Temperature scale
                string tempscale = "C";

                // The scale defaults to "C" and only a stored "0" selects "F"; if tempunit is null
                // no scale line is written, but the alarm values below stay in Celsius.
                if (sensorrow["tempunit"] != System.DBNull.Value)
                {
                    if (sensorrow["tempunit"].ToString() == "0")
                        tempscale = "F";

                    if (rtn == "")
                    {
                        rtn = "<Temp Scale>" + tempscale;
                    }
                    else
                    {
                        rtn += "\r\n<Temp Scale>" + tempscale;
                    }
                }


                // A threshold line is written only when its flag is exactly "1" and the threshold
                // is not null; the stored value is treated as Celsius and passed through ctof when
                // the scale is F.
                if (sensorrow["tempmaxalarm"] != System.DBNull.Value && sensorrow["tempmax"] != System.DBNull.Value)
                {
                    if (sensorrow["tempmaxalarm"].ToString() == "1")
                    {
                    

                        // The number is parsed with the invariant culture, but
                        // tempalarmmax.ToString() formats it with the current culture.
                        double tempalarmmax = Convert.ToDouble(sensorrow["tempmax"], CultureInfo.InvariantCulture);

                        if (tempscale == "F")
                        {
                            tempalarmmax = ctof(tempalarmmax);
                        }

                        if (rtn == "")
                        {
                            rtn = "<Temp High Alarm>" + tempalarmmax.ToString();
                        }
                        else
                        {
                            rtn += "\r\n<Temp High Alarm>" + tempalarmmax.ToString();
                        }
                    }
                }

                if (sensorrow["tempminalarm"] != System.DBNull.Value && sensorrow["tempmin"] != System.DBNull.Value)
                {
                    if (sensorrow["tempminalarm"].ToString() == "1")
                    {
                        double tempalarmmin = Convert.ToDouble(sensorrow["tempmin"], CultureInfo.InvariantCulture);

                        if (tempscale == "F")
                        {
                            tempalarmmin = ctof(tempalarmmin);
                        }

                        if (rtn == "")
                        {
                            rtn = "<Temp Low Alarm>" + tempalarmmin.ToString();
                        }
                        else
                        {
                            rtn += "\r\n<Temp Low Alarm>" + tempalarmmin.ToString();
                        }
                    }
                }

                // Humidity thresholds are written as stored, with no conversion or rounding.
                if (sensorrow["humidmaxalarm"] != System.DBNull.Value && sensorrow["humidmax"] != System.DBNull.Value)
                {
                    if (sensorrow["humidmaxalarm"].ToString() == "1")
                    {
                        if (rtn == "")
                        {
                            rtn = "<Humidity High Alarm>" + sensorrow["humidmax"].ToString();
                        }
                        else
                        {
                            rtn += "\r\n<Humidity High Alarm>" + sensorrow["humidmax"].ToString();
                        }
                    }
                }

                if (sensorrow["humidminalarm"] != System.DBNull.Value && sensorrow["humidmin"] != System.DBNull.Value)
                {
                    if (sensorrow["humidminalarm"].ToString() == "1")
                    {
                        if (rtn == "")
                        {
                            rtn = "<Humidity Low Alarm>" + sensorrow["humidmin"].ToString();
                        }
                        else
                        {
                            rtn += "\r\n<Humidity Low Alarm>" + sensorrow["humidmin"].ToString();
                        }
                    }
                }

                //status flags

                if (sensorrow["tempmaxalarm"] != System.DBNull.Value && sensorrow["tempmax"] != System.DBNull.Value)
                {
                    // Triggered flags appear only for alarms that pass the same enabled and
                    // non-null checks as the threshold lines; bit 7 of status is the
                    // high-temperature flag.
                    if (sensorrow["tempmaxalarm"].ToString() == "1")
                    {
                        string enableflag = "NO";
                        if (((status >> 7) & 0x1) == 1)
                            enableflag = "YES";

                        if (rtn == "")
                        {
                            rtn = "<Temperature High Alarm Triggered>" + enableflag;
                        }
                        else
                        {
                            rtn += "\r\n<Temperature High Alarm Triggered>" + enableflag;
                        }

                    }
                }

                if (sensorrow["tempminalarm"] != System.DBNull.Value && sensorrow["tempmin"] != System.DBNull.Value)
                {
                    if (sensorrow["tempminalarm"].ToString() == "1")
                    {
                        string enableflag = "NO";
                        // Bit 8 is the low-temperature flag, so a status of 0x180 reports YES for
                        // both temperature alarms.
                        if (((status >> 8) & 0x1) == 1)
                            enableflag = "YES";

                        if (rtn == "")
                        {
                            rtn = "<Temperature Low Alarm Triggered>" + enableflag;
                        }
                        else
                        {
                            rtn += "\r\n<Temperature Low Alarm Triggered>" + enableflag;
                        }
                    }
                }

                if (sensorrow["humidmaxalarm"] != System.DBNull.Value && sensorrow["humidmax"] != System.DBNull.Value)
                {
                    if (sensorrow["humidmaxalarm"].ToString() == "1")
                    {
                        string enableflag = "NO";
                        // Bit 9 holds the humidity high flag.
                        if (((status >> 9) & 0x1) == 1)
                            enableflag = "YES";

                        if (rtn == "")
                        {
                            rtn = "<Humidity High Alarm Triggered>" + enableflag;
                        }
                        else
                        {
                            rtn += "\r\n<Humidity High Alarm Triggered>" + enableflag;
                        }
                    }
                }

                if (sensorrow["humidminalarm"] != System.DBNull.Value && sensorrow["humidmin"] != System.DBNull.Value)
                {
                    if (sensorrow["humidminalarm"].ToString() == "1")
                    {
                        string enableflag = "NO";
                        // Bit 10 holds the humidity low flag; bits outside 7 to 10 are not read.
                        if (((status >> 10) & 0x1) == 1)
                            enableflag = "YES";

                        if (rtn == "")
                        {
                            rtn = "<Humidity Low Alarm Triggered>" + enableflag;
                        }
                        else
                        {
                            rtn += "\r\n<Humidity Low Alarm Triggered>" + enableflag;
                        }
                    }


                }

                //end status flags

                if (sensorrow["battery"] != System.DBNull.Value)
                {
                    // Integer division truncates toward zero, so a stored battery value of 37 is
                    // reported as 3.
                    int battval = Convert.ToInt32(sensorrow["battery"]) / 10;

                    if (rtn == "")
                    {
                        rtn = "<Battery Status>" + battval.ToString();
                    }
                    else
                    {
                        rtn += "\r\n<Battery Status>" + battval.ToString();
                    }
                }

                if (sensorrow["rssi"] != System.DBNull.Value)
                {
                    // The same truncation applies to signal strength, so -65 becomes -6.
                    int rssival = Convert.ToInt32(sensorrow["rssi"]) / 10;

                    if (rtn == "")
                    {
                        rtn = "<Signal Strength>" + rssival.ToString();
                    }
                    else
                    {
                        rtn += "\r\n<Signal Strength>" + rssival.ToString();
                    }
                }

                // A CRLF goes between the header and the column line only when there is header
                // text.
                if (rtn == "")
                {
                }
                else
                {
                    rtn += "\r\n";
                }

                // The column line is added only when no exception occurred earlier; an exception
                // partway through returns the tags built so far without it.
                rtn += "time,temperature,humidity,samplestart,recdate\r\n";

            }
            catch
            {

            }

            return rtn;
        }
    }
}
