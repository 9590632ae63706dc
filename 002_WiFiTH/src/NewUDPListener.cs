using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace WiFi_TH
{
    /// <summary>
    /// The form is only a host for the socket, the timers and the message pump; InitializeComponent
    /// fixes it at 10x10 pixels with no border and keeps it off the taskbar.
    /// </summary>
    public class NewUDPListener : Form
    {
        /// <summary>
        /// Decoded view of a new-revision packet: productID, messageNumber and status come from the
        /// 16-byte header, while rssi, macAddress and requestval come from the identifier blocks
        /// that follow it.
        /// </summary>
        public struct packetInfo
        {
            /// <summary>
            /// Header bytes 0 to 3; OnReceive copies them one at a time into a fresh 4-byte array.
            /// </summary>
            public byte[] productID;
            /// <summary>
            /// Header byte 11; it is echoed in the embedded block of the reply.
            /// </summary>
            public byte messageNumber;
            /// <summary>
            /// Dash-separated hex text made by BitConverter.ToString from the 6-byte MAC identifier
            /// block.
            /// </summary>
            public string macAddress;
            public string sensorName;
            /// <summary>
            /// Preset to 254 and replaced only when a signal-strength block is present; saveAlert
            /// stores ten times this value.
            /// </summary>
            public byte rssi;
            /// <summary>
            /// Header bytes 12 to 15 read as a little-endian Int32; saveAlert takes the battery
            /// level from bits 3 to 6 and the alarm state from bit 21.
            /// </summary>
            public int status;
            /// <summary>
            /// Two request bytes taken from a request block; the pair 5,128 makes OnReceive append
            /// a block holding the local IPv4 address.
            /// </summary>
            public byte[] requestval;
        } 

        /// <summary>
        /// Old-revision readings message, decoded from the first 44 bytes of the datagram by
        /// fromMessage1Bytes; the samples begin at offset 44.
        /// </summary>
        public struct message1
        {
            public byte[] ProductID;
            public byte[] SourceId;
            public byte MessageType;
            public byte MessageNumber;
            public uint Status;
            /// <summary>
            /// Filled by BitConverter.ToString, so it holds twelve dash-separated hex pairs rather
            /// than the name as characters.
            /// </summary>
            public string SensorName;
            public ushort samplePeriod;
            public byte RSSI;
            /// <summary>
            /// Sequence number of the first sample in this batch; zero starts the reconfiguration
            /// path in saveReadings, and any value not above the stored maxsamplestart is handled
            /// as a resend.
            /// </summary>
            public uint SampleStartNumber; // Line 1
            /// <summary>
            /// Seconds since the start of 1970 for the first sample; zero means the sample dates
            /// are worked back from the current time.
            /// </summary>
            public int TimeOfSample; // Line 2
            /// <summary>
            /// Sample count; each sample takes 2 or 4 bytes depending on the product code, and the
            /// byte count is capped to what the buffer holds.
            /// </summary>
            public ushort NoOfSamples; // Line 3
        }

        /// <summary>
        /// Old-revision acknowledgement that carries the current reading and alarm limits; it is
        /// decoded by fromMessage2Bytes and passed to setAlarm.
        /// </summary>
        public struct message2
        {
            public byte[] ProductID;
            public byte[] SourceId;
            public byte MessageType;
            public byte MessageNumber;
            public uint Status;
            /// <summary>
            /// Bytes 0 and 1 are a signed temperature; for product code 8,1 bytes 2 and 3 are a
            /// 16-bit humidity in tenths, and for the other codes byte 2 is the humidity.
            /// </summary>
            public byte[] Data; // 32-bit (4 bytes)
            public Int16 TempHighAlarm;
            public Int16 TempLowAlarm;
            public byte HumidHighAlarm;
            public byte HumidLowAlarm;
        } 

        /// <summary>
        /// 24-byte acknowledgement laid out by getMessage3Bytes: product ID, target MAC, type,
        /// number, status, source IP and time reference.
        /// </summary>
        public struct message3
        {
            public byte[] ProductID;
            public byte[] TargetID;
            public byte MessageType;
            public byte MessageNumber;
            public uint Status;
            /// <summary>
            /// Every shown reply fills this with four zero bytes.
            /// </summary>
            public byte[] SourceIP;
            /// <summary>
            /// Seconds from the start of 1970 to the local DateTime.Now, rounded by
            /// Convert.ToInt32.
            /// </summary>
            public int TimeReference;
        }

        /// <summary>
        /// 46-byte configuration reply: message3's layout plus name, sample period, transmit rate
        /// and alarm limits, serialised by getMessage4Bytes.
        /// </summary>
        public struct message4
        {
            public byte[] ProductID;
            public byte[] TargetID;
            public byte MessageType;
            public byte MessageNumber;
            public uint Status;
            public byte[] SourceIP;
            public int TimeReference;
            /// <summary>
            /// Exactly 12 bytes; OnReceive writes the name's characters and pads the rest with
            /// zeros.
            /// </summary>
            public byte[] SensorName;
            public ushort SamplePeriod;
            public ushort TxRate;
            /// <summary>
            /// Degrees times ten, so a stored limit of 25.5 is sent as 255.
            /// </summary>
            public short TempHighAlarm;
            public short TempLowAlarm;
            public byte HumidHighAlarm;
            public byte HumidLowAlarm;
        }

        /// <summary>
        /// 56-byte configuration reply for product code 3,1: message4's fields plus four alarm
        /// delays, a probe selection and an audit byte.
        /// </summary>
        public struct message5
        {
            public byte[] ProductID;
            public byte[] TargetID;
            public byte MessageType;
            public byte MessageNumber;
            public uint Status;
            public byte[] SourceIP;
            public int TimeReference;
            public byte[] SensorName;
            public ushort SamplePeriod;
            public ushort TxRate;
            public short TempHighAlarm;
            public short TempLowAlarm;
            public byte HumidHighAlarm;
            public byte HumidLowAlarm;
            /// <summary>
            /// OnReceive fills all four delays from the single alarmdelay column.
            /// </summary>
            public ushort TempHighAlarmDelay;
            public ushort TempLowAlarmDelay;
            public ushort HumidHighAlarmDelay;
            public ushort HumidLowAlarmDelay;
            public byte ProbeSelection;
            public byte audit;
        }

        /// <summary>
        /// In-memory list of sensors, rebuilt by getSensors and shared statically. Other code reads
        /// it by column index, so the order matters: 0 maccode, 1 sensorid, 7 busy, 8 inerror.
        /// </summary>
        public static DataTable loggers = new DataTable();

        /// <summary>
        /// Every write to this log is wrapped in an empty catch, so a failed write, such as one
        /// against a source that can't be used, never stops processing.
        /// </summary>
        System.Diagnostics.EventLog eventLog1 = new System.Diagnostics.EventLog();

        string[] hostiparr;
        /// <summary>
        /// Set true by timer3's one-second tick; the retry loops in saveReadings and raiseError
        /// pump messages until it turns true, which makes each retry wait about one second.
        /// </summary>
        bool gobuild = false;
        /// <summary>
        /// Set by timer1 so that FormClosing skips its own wait for packets, which timer1 has
        /// already done.
        /// </summary>
        bool forceClose = false;

        /// <summary>
        /// Owner window; timer1 calls its hidelistener at the end of a shutdown and passes
        /// restartUDP.
        /// </summary>
        private outerwin m_parent;
        public delegate void myDelegate();
        /// <summary>
        /// Single 1400-byte buffer used by every BeginReceiveMessageFrom; OnReceive copies it
        /// before re-arming, so the next datagram can't change the bytes being parsed.
        /// </summary>
        private byte[] receivedBytes = new byte[1400];
        /// <summary>
        /// Template endpoint for any IPv4 sender, passed by ref into every receive.
        /// </summary>
        System.Net.IPEndPoint ipeSender = new System.Net.IPEndPoint(System.Net.IPAddress.Any, 8010);
        System.Net.EndPoint epSender;
        /// <summary>
        /// Replaced by timer2 on restart; the Load failure paths close it inside try blocks because
        /// it may still be null there.
        /// </summary>
        Socket serverSocket;

        /// <summary>
        /// Passed to the parent when timer1 finishes a shutdown; the failure paths set it true to
        /// ask for the listener to be started again.
        /// </summary>
        bool restartUDP = false;
        /// <summary>
        /// When true, OnReceive ignores callbacks and no new receive or send is started; shutdown
        /// paths, restarts and FormClosing set it.
        /// </summary>
        bool closing = false;

        /// <summary>
        /// Not assigned in the shown code; lookupips fills hostips and subnets.
        /// </summary>
        public static string hostip;
        /// <summary>
        /// Local IPv4 addresses of interfaces that are up, refreshed by lookupips for every
        /// datagram that passes the guard.
        /// </summary>
        public static string[] hostips;
        /// <summary>
        /// Subnet masks in the same order as hostips.
        /// </summary>
        public static string[] subnets;

        private int delsensorid;
        private bool doneReset;
        private message1 delheader;
        private byte[] delreads = null;
        /// <summary>
        /// Count of accepted packets still being processed. OnReceive adds one when validation
        /// returns 2; setAlarm, saveAlert, saveBattery and saveReadings subtract one. Shutdown
        /// waits for zero, and timeOutTimer forces it to zero after ten seconds.
        /// </summary>
        private short packetsProc = 0;
        /// <summary>
        /// Cutoff for computed sample start times; saveReadings treats any earlier start as invalid
        /// and works it back from the current time.
        /// </summary>
        private DateTime checkdate = new DateTime(2012, 03, 23, 00, 00, 00);

        /// <summary>
        /// Indexed by the low five bits of an identifier block's type byte to find how many payload
        /// bytes to skip for unknown identifiers; types 11 and 12 are sized separately, and an
        /// index past the table leaves the step at the 3 header bytes.
        /// </summary>
        public byte[] dibLengths = { 0, 1, 1, 2, 2, 4, 4, 8, 8, 4, 8, 0, 0, 4, 16, 6 };

        /// <summary>
        /// Holds the five timers so Dispose can release them together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 500 ms, started by failure and close paths; its tick runs the whole shutdown once.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// 1000 ms, started by OnSend after a send error; its tick rebuilds the socket when
        /// globalclass.restartlisten is set.
        /// </summary>
        private System.Windows.Forms.Timer timer2;
        /// <summary>
        /// 1000 ms, used only as a pause for retry loops through gobuild.
        /// </summary>
        private System.Windows.Forms.Timer timer3;
        /// <summary>
        /// 1000 ms and enabled at creation; it polls the closing table for a close request.
        /// </summary>
        private System.Windows.Forms.Timer checkCloseTimer;
        /// <summary>
        /// 10000 ms; it caps how long shutdown waits for packetsProc to drain.
        /// </summary>
        private System.Windows.Forms.Timer timeOutTimer;

        /// <summary>
        /// Rebuilds loggers from the sensors table and makes sure each conventional sensor has a
        /// data file. In SQL mode it copies blsensor.sdf for new sensors or reads the last values
        /// through sqlBits.getSensorInfo; in text mode it copies blsensor.wdf or reads the last
        /// line of the existing file. It returns false only when a createCSV call recorded an
        /// error, and it clears recreateData on success.
        /// </summary>
        public bool getSensors()
        {
            bool createCSVError = false;

            // Replaced with a new table on every call, so the column order below is always the one
            // other code indexes by.
            loggers.Dispose();
            loggers = new DataTable();
            DataColumn macid = new DataColumn("maccode", typeof(String));
            DataColumn sensorid = new DataColumn("sensorid", typeof(Int32));
            DataColumn temp = new DataColumn("temperature", typeof(Single));
            DataColumn hum = new DataColumn("humidity", typeof(Int32));
            DataColumn rdate = new DataColumn("maxreaddate", typeof(DateTime));
            DataColumn recdate = new DataColumn("maxrecdate", typeof(DateTime));
            DataColumn samplestart = new DataColumn("maxsamplestart", typeof(Int32));
            DataColumn busyit = new DataColumn("busy", typeof(Int32));
            DataColumn inerror = new DataColumn("inerror", typeof(Int32));

            loggers.Columns.Add(macid);
            loggers.Columns.Add(sensorid);
            loggers.Columns.Add(temp);
            loggers.Columns.Add(hum);
            loggers.Columns.Add(rdate);
            loggers.Columns.Add(recdate);
            loggers.Columns.Add(samplestart);
            loggers.Columns.Add(busyit);
            loggers.Columns.Add(inerror);

            DataSet LoggerInfo = new DataSet();
            // The code reads the result by position: 0 sensorid, 1 macaddress, 2 temperature, 3
            // humidity, 4 maxreaddate, 5 maxrecdate, 6 maxsamplestart, 7 errorcode, 8 sensortype.
            System.Data.OleDb.OleDbDataAdapter dad2 = new System.Data.OleDb.OleDbDataAdapter("SELECT sensorid, macaddress, temperature, humidity, maxreaddate, maxrecdate, maxsamplestart, errorcode, sensortype from sensors order by sensorid", globalclass.dbconn);
            dad2.Fill(LoggerInfo);

            // For each sensor, add logger to list of those known and create .wdf file if neccessary
            if (LoggerInfo.Tables.Count > 0)
            {
                // Runs only when the adapter produced a table; an empty table leaves loggers with
                // no rows and still returns true.
                foreach (DataRow dr_logger in LoggerInfo.Tables[0].Rows)
                {
                    DataRow row = loggers.NewRow();
                    // The first two fields are swapped against the query: loggers column 0 takes
                    // the MAC and column 1 the sensor id.
                    row[0] = dr_logger[1].ToString();
                    row[1] = dr_logger[0].ToString();
                    // A null temperature marks a sensor with no stored reading; its other
                    // last-reading fields are then left null as well.
                    if (dr_logger[2] != System.DBNull.Value)
                    {
                        row[2] = dr_logger[2]; // Temp
                        row[3] = dr_logger[3]; // Hum
                        row[4] = dr_logger[4]; // Read date
                        row[5] = dr_logger[5]; // Rec Date
                        row[6] = dr_logger[6]; // Start sample
                    }
                    // Each rebuilt row starts not busy.
                    row[7] = 0;

                    // Any positive errorcode marks the sensor as in error; null and zero both give
                    // 0.
                    if (dr_logger[7] != DBNull.Value)
                    {
                        if (Convert.ToInt32(dr_logger[7]) > 0)
                        {
                            row[8] = 1;
                        }
                        else
                        {
                            row[8] = 0;
                        }
                    }
                    else
                    {
                        row[8] = 0;
                    }

                    // The row is added before its file is read; later assignments to row still
                    // reach the table because it is the same object, and AcceptChanges at the end
                    // commits them.
                    loggers.Rows.Add(row);

                    // Only create files for conventional loggers
                    if (!(dr_logger[8].ToString().ToLower().Contains("alert")) && dr_logger[2] == DBNull.Value)
                    {
                        // Only add new data files if we're running SQL and this is a new sensor (those based on blsensor.xdf ie. no start sample number)
                        // else create wdf files and add last reading info
                        if (globalclass.useSQL == true)
                        {
                            // Files are handled only when sensortype doesn't contain "alert" and
                            // no temperature is stored. The SQL file name uses the MAC with dots
                            // turned into dashes, so "1A.2B" becomes Sensor_1A-2B.sdf.
                            if (System.IO.File.Exists(Application.StartupPath + "\\Sensor_" + dr_logger[1].ToString().Replace('.', '-') + ".sdf") == false)
                            {
                                // A new sensor gets a copy of the blank template.
                                System.IO.File.Copy(Application.StartupPath + "\\blsensor.sdf", Application.StartupPath + "\\Sensor_" + dr_logger[1].ToString().Replace('.', '-') + ".sdf");
                            }
                            else
                            {
                                // When recreateData is set, the existing file is left for a later
                                // rebuild and the row keeps its null values.
                                if (!globalclass.recreateData)
                                {
                                    // getSensorInfo receives the row by ref and fills the
                                    // last-reading fields from that sensor's SQL file.
                                    sqlBits.getSensorInfo("Data Source=|DataDirectory|\\Sensor_" + dr_logger[1].ToString().Replace('.', '-') + ".sdf", ref row, dr_logger);
                                }
                            }
                        }
                        else if (System.IO.File.Exists(Application.StartupPath + "\\sensor" + dr_logger[0].ToString() + ".wdf") == false)
                        {
                            // Text-mode files are named by sensor id, not by MAC, for example
                            // sensor12.wdf.
                            System.IO.File.Copy(Application.StartupPath + "\\blsensor.wdf", Application.StartupPath + "\\sensor" + dr_logger[0].ToString() + ".wdf");
                        }
                        else
                        {
                            if (!globalclass.recreateData)
                            {
                                // Only the tail is needed: seeking 90 bytes back from the end
                                // makes ReadToEnd return about the last 90 characters. If the file
                                // is shorter, the seek throws, the catch ignores it, and the whole
                                // file is read from the start.
                                System.IO.TextReader trd = new System.IO.StreamReader(Application.StartupPath + "\\sensor" + dr_logger[0].ToString() + ".wdf");
                                try { ((System.IO.StreamReader)trd).BaseStream.Seek(-90, System.IO.SeekOrigin.End); }
                                catch { }
                                string fullfile = trd.ReadToEnd();
                                trd.Close(); trd.Dispose();
                                string lastline = "";
                                int tmplen;
                                tmplen = -1;

                                // Tails of two characters or fewer are treated as empty and the
                                // row keeps its nulls.
                                if (fullfile.Length > 2)
                                {
                                    try
                                    {
                                        // Dropping the last two characters removes the final line
                                        // ending, so LastIndexOf finds the newline before the last
                                        // line; with no newline in the tail it returns -1 and the
                                        // whole tail becomes lastline.
                                        fullfile = fullfile.Substring(0, fullfile.Length - 2);
                                        tmplen = fullfile.LastIndexOf('\n');
                                        lastline = fullfile.Substring(tmplen + 1);
                                    }
                                    catch
                                    {
                                        // If the substring steps fail, the row is committed and
                                        // the whole data file is regenerated by createCSV.
                                        row.AcceptChanges();
                                        if (globalclass.createCSV(Convert.ToInt32(dr_logger[0]), false, true, false, false) == true)
                                        {
                                            DataView dv2b = new DataView(loggers);
                                            dv2b.RowStateFilter = DataViewRowState.CurrentRows;
                                            for (int z = 0; z < dv2b.Count; z++)
                                            {
                                                if (dv2b[z][1].ToString() == sensorid.ToString()) { row = dv2b[z].Row; break; }
                                            }
                                            dv2b.Dispose();
                                        }
                                    }

                                    // A last line containing "time" is taken as the column header,
                                    // which means the file holds no readings yet.
                                    if (!lastline.Contains("time"))
                                    {
                                        string[] splitit = lastline.Split(',');

                                        // Lines written by saveReadings have five fields: read
                                        // date, temperature, humidity, sample start and received
                                        // date. For example "Y-M-D h:m:s,21.5,45,120,Y-M-D h:m:s"
                                        // gives 21.5, 45 and 120.
                                        if (splitit.Length == 5)
                                        {
                                            try
                                            {
                                                // Parsed with the invariant culture because the
                                                // writer always replaces decimal commas with dots.
                                                row[2] = Convert.ToSingle(splitit[1], System.Globalization.CultureInfo.InvariantCulture);
                                                row[3] = Convert.ToInt32(splitit[2]);
                                                // A date field is split on the space, then on '-'
                                                // for year, month and day, and on ':' for hour,
                                                // minute and second, matching the unpadded format
                                                // saveReadings writes.
                                                string[] pdstr = splitit[0].Split(' ');
                                                string[] splitdate = pdstr[0].Split('-');
                                                string[] splittime = pdstr[1].Split(':');
                                                DateTime bb = new DateTime(Convert.ToInt32(splitdate[0]), Convert.ToInt32(splitdate[1]), Convert.ToInt32(splitdate[2]), Convert.ToInt32(splittime[0]), Convert.ToInt32(splittime[1]), Convert.ToInt32(splittime[2]));
                                                pdstr = splitit[4].Split(' ');
                                                splitdate = pdstr[0].Split('-');
                                                splittime = pdstr[1].Split(':');
                                                DateTime cc = new DateTime(Convert.ToInt32(splitdate[0]), Convert.ToInt32(splitdate[1]), Convert.ToInt32(splitdate[2]), Convert.ToInt32(splittime[0]), Convert.ToInt32(splittime[1]), Convert.ToInt32(splittime[2]));
                                                row[4] = bb;
                                                row[5] = cc;
                                                row[6] = Convert.ToInt32(splitit[3]);
                                            }
                                            catch
                                            {
                                                // A line that doesn't parse commits the row as it is
                                                // and regenerates the file through createCSV.
                                                row.AcceptChanges();

                                                if (globalclass.createCSV(Convert.ToInt32(dr_logger[0]), false, true, false, false) == true)
                                                {
                                                    DataView dv2b = new DataView(loggers);
                                                    dv2b.RowStateFilter = DataViewRowState.CurrentRows;
                                                    for (int z = 0; z < dv2b.Count; z++)
                                                    {
                                                        if (dv2b[z][1].ToString() == sensorid.ToString()) { row = dv2b[z].Row; break; }
                                                    }
                                                    dv2b.Dispose();
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Walks back one line at a time until a line with five
                                            // fields is found. Each pass cuts fullfile just before
                                            // the previous line's newline, where tmplen - 1 also
                                            // drops the carriage return. When no lines remain,
                                            // Substring throws and the catch regenerates the file.
                                            while (true)
                                            {
                                                try
                                                {
                                                    fullfile = fullfile.Substring(0, tmplen - 1);
                                                    tmplen = fullfile.LastIndexOf('\n');
                                                    lastline = fullfile.Substring(tmplen + 1);
                                                    splitit = lastline.Split(',');
                                                }
                                                catch
                                                {
                                                    row.AcceptChanges();

                                                    if (globalclass.createCSV(Convert.ToInt32(dr_logger[0]), false, true, false, false) == true)
                                                    {
                                                        DataView dv2b = new DataView(loggers);
                                                        dv2b.RowStateFilter = DataViewRowState.CurrentRows;
                                                        for (int z = 0; z < dv2b.Count; z++)
                                                        {
                                                            if (dv2b[z][1].ToString() == sensorid.ToString()) { row = dv2b[z].Row; break; }
                                                        }
                                                        dv2b.Dispose();
                                                    }
                                                    else
                                                    {
                                                        createCSVError = true;
                                                    }
                                                    break;
                                                }
                                                // Only a five-field line ends the walk; header or
                                                // partial lines keep it going.
                                                if (splitit.Length == 5) break;
                                            }

                                            // splitit now holds either the line found or the last
                                            // one tried when the walk gave up, so parsing may fail
                                            // and fall into the catch.
                                            try
                                            {
                                                row[2] = Convert.ToSingle(splitit[1], System.Globalization.CultureInfo.InvariantCulture);
                                                row[3] = Convert.ToInt32(splitit[2]);
                                                string[] pdstr = splitit[0].Split(' ');
                                                string[] splitdate = pdstr[0].Split('-');
                                                string[] splittime = pdstr[1].Split(':');
                                                DateTime bb = new DateTime(Convert.ToInt32(splitdate[0]), Convert.ToInt32(splitdate[1]), Convert.ToInt32(splitdate[2]), Convert.ToInt32(splittime[0]), Convert.ToInt32(splittime[1]), Convert.ToInt32(splittime[2]));
                                                pdstr = splitit[4].Split(' ');
                                                splitdate = pdstr[0].Split('-');
                                                splittime = pdstr[1].Split(':');
                                                DateTime cc = new DateTime(Convert.ToInt32(splitdate[0]), Convert.ToInt32(splitdate[1]), Convert.ToInt32(splitdate[2]), Convert.ToInt32(splittime[0]), Convert.ToInt32(splittime[1]), Convert.ToInt32(splittime[2]));
                                                row[4] = bb;
                                                row[5] = cc;
                                                row[6] = Convert.ToInt32(splitit[3]);
                                                // Committing here keeps the row Unchanged, so later
                                                // DataViews filtered on CurrentRows still list it.
                                                row.AcceptChanges();
                                            }
                                            catch
                                            {
                                                row.AcceptChanges();
                                            }

                                            // On this walk-back branch the file is always
                                            // regenerated afterwards, and a createCSV failure
                                            // makes getSensors return false.
                                            if (globalclass.createCSV(Convert.ToInt32(dr_logger[0]), false, true, false, false) == true)
                                            {
                                                DataView dv2c = new DataView(loggers);
                                                dv2c.RowStateFilter = DataViewRowState.CurrentRows;
                                                for (int z = 0; z < dv2c.Count; z++)
                                                {
                                                    if (dv2c[z][1].ToString() == sensorid.ToString()) { row = dv2c[z].Row; break; }
                                                }
                                                dv2c.Dispose();
                                            }
                                            else
                                            {
                                                createCSVError = true;
                                            }
                                        }
                                    }
                                }
                            }                          
                        }
                    }
                    // Every row is committed whether or not a file was read.
                    row.AcceptChanges();
                }                
            }

            // A createCSV failure makes Load treat the whole load as failed and shut the listener
            // down for restart.
            if (createCSVError == true)
            {
                return false;
            }
            else
            {
                // recreateData is cleared only on success, so a failed load is still flagged for
                // rebuilding.
                globalclass.recreateData = false;
                return true;
            }
        }

        /// <summary>
        /// Resets the closing handshake table to one row whose request_close and safe_to_close are
        /// both 0. checkCloseTimer later polls request_close, and the shutdown paths set
        /// safe_to_close to 1.
        /// </summary>
        private void checkClosing()
        {
            // A count of zero means the table has no row yet and one is inserted with closeid 1.
            System.Data.OleDb.OleDbCommand checkcmd = new System.Data.OleDb.OleDbCommand("SELECT count(*) from closing", globalclass.dbconn);
            int rows = Convert.ToInt32(checkcmd.ExecuteScalar());
            checkcmd.Dispose();
            if (rows <= 0)
            {
                checkcmd = new System.Data.OleDb.OleDbCommand("INSERT INTO closing(closeid,request_close,safe_to_close) VALUES (1,0,0)", globalclass.dbconn);
                try { checkcmd.ExecuteNonQuery(); }
                catch { }
            }
            else
            {
                // All rows are reset; failures of the insert or update are ignored.
                checkcmd = new System.Data.OleDb.OleDbCommand("UPDATE closing set request_close = 0, safe_to_close = 0", globalclass.dbconn);
                try { checkcmd.ExecuteNonQuery(); }
                catch { }
            }
            checkcmd.Dispose();
        }

        /// <summary>
        /// Stores the owner so timer1 can report back to it after shutting down.
        /// </summary>
        public NewUDPListener(outerwin frm1)
        {
            m_parent = frm1;
            InitializeComponent();
        }

        /// <summary>
        /// Startup order: clear the closing flags, clear restartlisten, clear busy flags, load
        /// sensors, and only then open the socket. Any failure writes a debug file, sets restartUDP
        /// and starts timer1, so the form shuts itself down and the parent is told to restart it.
        /// </summary>
        private void NewUDPListener_Load(object sender, EventArgs e)
        {
            try
            {
                // Setting the source or log may throw, and the catch leaves eventLog1 as it is;
                // all later writes are guarded.
                eventLog1.Source = "ListenerSource";
                eventLog1.Log = "ListenerLog";
            }
            catch
            {
            }

            // Must run before the socket opens so request_close starts at 0; otherwise
            // checkCloseTimer could read an old request and shut down at once.
            checkClosing();
            globalclass.restartlisten = false;
            // Acts on the rows already in the static loggers table; getSensors then builds a new
            // table whose rows also start not busy.
            resetBusy();

            // The socket is opened only after sensors and data files are ready, so the first
            // datagram finds them.
            if (getSensors())
            {
                try
                {
                    // OnReceive and OnSend run on socket I/O threads and change form state such as
                    // timers; this turns off WinForms' checks on cross-thread control access.
                    CheckForIllegalCrossThreadCalls = false;

                    // Start listening for messages
                    serverSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                    // Binds to every local IPv4 address on port 8010, the same port timer2 uses
                    // when it rebuilds the socket.
                    IPEndPoint ipeLocal = new IPEndPoint(System.Net.IPAddress.Any, 8010);

                    // A zero input value turns the reset reporting off, so an ICMP
                    // port-unreachable caused by a reply doesn't make later receives fail.
                    byte[] inValue = new byte[] { 0 };
                    byte[] outValue = new byte[] { 0 }; //initialize to 0
                    // SIO_UDP_CONNRESET exists on Windows only; elsewhere the socket works without it.
                    try
                    {
                        serverSocket.IOControl(unchecked((int)0x9800000C), inValue, outValue);
                    }
                    catch (SocketException)
                    {
                    }

                    // Must come after IOControl and before the first receive.
                    serverSocket.Bind(ipeLocal);
                    epSender = (System.Net.EndPoint)ipeSender;
                    // sendar keeps the handle of the latest receive; OnReceive processes a
                    // callback only when its result matches, so callbacks from an older receive
                    // are dropped.
                    sendar = serverSocket.BeginReceiveMessageFrom(receivedBytes, 0, receivedBytes.Length, SocketFlags.None, ref epSender, new AsyncCallback(OnReceive), epSender);

                    try
                    {
                        eventLog1.WriteEntry("UDP Listener Started", System.Diagnostics.EventLogEntryType.Information);
                    }
                    catch
                    {
                    }
                }
                catch (Exception ex)
                {
                    try
                    {
                        eventLog1.WriteEntry("UDP Listener Starting Error - " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                    }
                    catch
                    {
                    }

                    // The debug file is named debug_day_month_year_hour_minute.txt and opened
                    // without append, so a second failure in the same minute replaces it.
                    DateTime da = System.DateTime.Now;
                    System.IO.TextWriter tw2 = new System.IO.StreamWriter(Application.StartupPath + "\\debug_" + da.Day.ToString() + "_" + da.Month.ToString() + "_" + da.Year.ToString() + "_" + da.Hour.ToString() + "_" + da.Minute.ToString() + ".txt", false, System.Text.Encoding.Default);
                    tw2.WriteLine("LOAD ERROR:");
                    tw2.Write(ex.Message);
                    tw2.Close();
                    tw2.Dispose();

                    try
                    {
                        // Closing may fail if the socket was never created or bound; the catch
                        // ignores that.
                        serverSocket.Close();
                    }
                    catch
                    {
                    }

                    // timer1 fires after 500 ms and runs the shutdown; closing stops any callback
                    // that arrives meanwhile.
                    restartUDP = true;
                    timer1.Enabled = true;
                    closing = true;
                }
            }
            else
            {
                try
                {
                    eventLog1.WriteEntry("UDP Listener Error Reading Sensor Data", System.Diagnostics.EventLogEntryType.Error);
                }
                catch
                {
                }

                // Same debug file naming as the exception path, with a fixed message.
                DateTime da = System.DateTime.Now;
                System.IO.TextWriter tw2 = new System.IO.StreamWriter(Application.StartupPath + "\\debug_" + da.Day.ToString() + "_" + da.Month.ToString() + "_" + da.Year.ToString() + "_" + da.Hour.ToString() + "_" + da.Minute.ToString() + ".txt", false, System.Text.Encoding.Default);
                tw2.WriteLine("LOAD ERROR:");
                tw2.Write("Error retrieving sensor data");
                tw2.Close();
                tw2.Dispose();

                try
                {
                    // No socket was created on this path, so Close fails and the catch absorbs it.
                    serverSocket.Close();
                }
                catch
                {
                }

                restartUDP = true;
                timer1.Enabled = true;
                closing = true;
            }
        }

        public void myMethod()
        {
        }

        /// <summary>
        /// Unless globalclass.inDates or forceClose is set, it marks the listener closing, starts
        /// the ten-second timeout, pumps messages until packetsProc reaches zero, then sets
        /// safe_to_close to 1. Otherwise closing is cleared.
        /// </summary>
        private void NewUDPListener_FormClosing(object sender, FormClosingEventArgs e)
        {
            // forceClose is true when timer1 has already drained packets and closed the socket.
            if (globalclass.inDates == false && forceClose == false)
            {
                // Set flag to close        
                closing = true;
                // timeOutTimer sets packetsProc to zero after ten seconds, so the loop below can't
                // run forever if a decrement is missed.
                timeOutTimer.Enabled = true;

                // DoEvents lets timer ticks and other queued messages run while waiting; the loop
                // runs at least once.
                do
                {
                    Application.DoEvents();
                } while (packetsProc > 0);

                try
                {
                    // Errors are ignored, so a database failure still lets the form close.
                    System.Data.OleDb.OleDbCommand itcmd = new System.Data.OleDb.OleDbCommand("UPDATE closing set safe_to_close = 1", globalclass.dbconn);
                    itcmd.ExecuteNonQuery();
                    itcmd.Dispose();
                }
                catch
                {
                }
            }
            else
            {
                // With dates in use or a forced close, the listener keeps processing during this
                // close.
                closing = false;
            }

            // Cancel closing if things aren't right
            if (e.Cancel == true) closing = false;

            // Written whether or not the close goes ahead.
            try
            {
                eventLog1.WriteEntry("UDP Listener Closing", System.Diagnostics.EventLogEntryType.Information);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handle of the latest BeginReceiveMessageFrom; Load, every re-arm in OnReceive and timer2
        /// replace it.
        /// </summary>
        IAsyncResult sendar;

        /// <summary>
        /// Handles one datagram. It re-arms the receive, validates the MAC, loads the sensor row
        /// (tr) and any pending update row (trup), then decodes by revision: identifier blocks with
        /// saveAlert and a block reply, or message1 with saveReadings or saveBattery and a
        /// message3, 4 or 5 reply, or message2 with setAlarm and a message3 reply. It finishes by
        /// closing any SQL connection, clearing listenerbusy and writing the accumulated log entry.
        /// </summary>
        private void OnReceive(IAsyncResult ar)
        {
            // Callbacks that arrive while closing, or that belong to a replaced receive, are
            // dropped without re-arming, so only the newest receive keeps the chain going.
            if (closing == false && sendar == ar)
            {
                // Set by a request block or by product byte 2 being 48; it decides whether the
                // new-revision reply is actually sent.
                bool doResponse = false;
                // Notes are added to this comma-separated string as processing goes on and written
                // as one Warning entry at the end.
                string errorLogEntry = "";
                try
                {
                    errorLogEntry += "UDP Listener Received Message,";
                }
                catch
                {
                }

                // EndReceiveMessageFrom fills tmpep2 with the sender's endpoint, and every reply
                // is sent to it.
                IPEndPoint tempep = new IPEndPoint(System.Net.IPAddress.Any, 0);
                System.Net.EndPoint tmpep2 = tempep;

                // Filled by EndReceiveMessageFrom and not read afterwards.
                System.Net.Sockets.SocketFlags sockflags = SocketFlags.None;
                // Packet information holds the address the datagram was sent to; lookupip uses it
                // to choose the local address to report.
                IPPacketInformation pk = new IPPacketInformation();

                try
                {
                    // A failed end-receive is ignored and processing goes on with whatever the
                    // buffer holds.
                    serverSocket.EndReceiveMessageFrom(ar, ref sockflags, ref tmpep2, out pk);
                }
                catch
                {
                }              

                // 0 rejects, 1 means the configured test MAC matched, 2 means a known sensor was
                // accepted.
                int validate = -1;

                // Copied before any re-arm, since the next receive writes into receivedBytes.
                byte[] retbytes = new byte[receivedBytes.Length];
                receivedBytes.CopyTo(retbytes, 0);

                // Byte 10 equal to 10 marks the new revision, where the MAC sits at offset 20; in
                // the old revision byte 10 is the message type and the MAC sits at offset 4.
                if (retbytes[10] == 10)
                {
                    // New rev instrument messages
                    validate = checkMac2(retbytes, ref errorLogEntry);
                }
                else
                {
                    // OLD
                    validate = checkMac(retbytes, ref errorLogEntry);
                }

                // Refreshes the static host IP and subnet lists for every datagram that passes the
                // guard.
                lookupips();

                // Rejected datagrams go to the else branch, which only re-arms the receive.
                if (validate > 0)
                {
                    // Test-MAC messages aren't counted, since none of the save methods runs for
                    // them.
                    if (validate > 1)
                        packetsProc++;

                    // Filled only on the message1 path.
                    byte[] sampleData = new byte[0];

                    DataTable dt3 = new DataTable();
                    System.Data.DataRow tr;
                    System.Data.OleDb.OleDbDataAdapter tda;

                    DataTable dt5 = new DataTable();
                    System.Data.DataRow trup;
                    System.Data.OleDb.OleDbDataAdapter tdaup;

                    // Find sensor info row
                    if (retbytes[10] == 10)
                    {
                        // The MAC is rebuilt as dotted hex from bytes 20 to 25, for example bytes
                        // 0A 1B ... become "0A.1B...", the format stored in sensors.macaddress.
                        tda = new System.Data.OleDb.OleDbDataAdapter("SELECT updated,resetalarm,sensorname,tempunit,sampleperiod,nosamples,tempmaxalarm,tempmax,tempminalarm,tempmin,humidmaxalarm,humidmax,humidminalarm,humidmin,tempalarmhold,humidalarmhold,sensorid,sensortype,adaptorname,maxsamplestart from sensors where sensors.macaddress = @macaddress", globalclass.dbconn);
                        tda.SelectCommand.Parameters.AddWithValue("@macaddress", System.BitConverter.ToString(retbytes, 20, 6).Replace('-', '.'));
                    }
                    else
                    {
                        tda = new System.Data.OleDb.OleDbDataAdapter("SELECT updated,resetalarm,sensorname,tempunit,sampleperiod,nosamples,tempmaxalarm,tempmax,tempminalarm,tempmin,humidmaxalarm,humidmax,humidminalarm,humidmin,tempalarmhold,humidalarmhold,sensorid,sensortype,adaptorname,maxsamplestart from sensors where sensors.macaddress = @macaddress", globalclass.dbconn);
                        tda.SelectCommand.Parameters.AddWithValue("@macaddress", System.BitConverter.ToString(retbytes, 4, 6).Replace('-', '.'));
                    }
                    try { tda.Fill(dt3); tda.Dispose(); }
                    catch { }

                    // tr is null when no sensors row matched, which happens for test-MAC messages
                    // from unknown devices.
                    try { tr = dt3.Rows[0]; }
                    catch { tr = null; }

                    // Find sensor values update row - IR - Instrument Revised - message once sensor has confirmed OTA update
                    if (retbytes[10] == 10)
                    {
                        // Product byte 2 equal to 48 forces a reply even without a request block.
                        if (retbytes[2] == 48)
                        {
                            doResponse = true;
                        }

                        try { errorLogEntry = errorLogEntry + "UDP Listener - Accepted Message From New Protocol Device (" + System.BitConverter.ToString(retbytes, 20, 6).Replace('-', '.') + "),"; }
                        catch { }

                        try
                        {
                            // On the new revision, pending values are loaded only for the alert
                            // sensor type; a null tr throws here and the catch skips the load.
                            if (tr["sensortype"].ToString().ToLower() == "el-wifi-alert")
                            {
                                // The field order of this query is relied on by index in the
                                // old-revision reply code: 0 sensorname, 1 tempunit, 2
                                // sampleperiod, 3 nosamples, 4 to 11 alarm flags and limits, 12
                                // and 13 the alarm holds.
                                tdaup = new System.Data.OleDb.OleDbDataAdapter("SELECT sensorname,tempunit,sampleperiod,nosamples,tempmaxalarm,tempmax,tempminalarm,tempmin,humidmaxalarm,humidmax,humidminalarm,humidmin,tempalarmhold,humidalarmhold,sensorid,probetype,alarmdelay,audit,alertVol,alerttone,visualalert,alertmute from sensorsup where sensorsup.macaddress = @macaddress", globalclass.dbconn);
                                tdaup.SelectCommand.Parameters.AddWithValue("@macaddress", System.BitConverter.ToString(retbytes, 20, 6).Replace('-', '.'));
                                try { tdaup.Fill(dt5); tdaup.Dispose(); }
                                catch { }
                            }
                        }
                        catch
                        {

                        }
                    }
                    else
                    {
                        try { errorLogEntry = errorLogEntry + "UDP Listener - Accepted Message From Old Protocol Device (" + System.BitConverter.ToString(retbytes, 4, 6).Replace('-', '.') + "),"; }
                        catch { }
                        tdaup = new System.Data.OleDb.OleDbDataAdapter("SELECT sensorname,tempunit,sampleperiod,nosamples,tempmaxalarm,tempmax,tempminalarm,tempmin,humidmaxalarm,humidmax,humidminalarm,humidmin,tempalarmhold,humidalarmhold,sensorid,probetype,alarmdelay,audit,alertVol,alerttone,visualalert,alertmute from sensorsup where sensorsup.macaddress = @macaddress", globalclass.dbconn);
                        tdaup.SelectCommand.Parameters.AddWithValue("@macaddress", System.BitConverter.ToString(retbytes, 4, 6).Replace('-', '.'));
                        try { tdaup.Fill(dt5); tdaup.Dispose(); }
                        catch { }
                    }

                    // trup is null when no update is pending, which decides the reply branches
                    // below.
                    try { trup = dt5.Rows[0]; }
                    catch { trup = null; }

                    // Empty unless the sensor row names an adaptor; lookupip then searches by the
                    // address the packet arrived on.
                    string progname = "";
                    if (tr != null && tr["adaptorname"] != DBNull.Value) 
                    { 
                        progname = tr["adaptorname"].ToString(); 
                    }

                    // Grows as blocks are appended; it ends up as the datagram sent back.
                    byte[] retbyte = new byte[0];
                    // Shared retry counter for re-arming the receive.
                    short recvTries = 0;
                    // Offset of the MAC inside getinfo once the MAC block is seen; it stays 0 when
                    // no MAC block is found.
                    int sampstart = 0;

                    if (retbytes[10] == 10) // Messages from Instruments/sensors
                    {
                        // New-revision layout: a 16-byte header (product ID 0 to 3, message number
                        // 11, status 12 to 15) followed by identifier blocks.
                        packetInfo message = new packetInfo();
                        // The header is reused as the first 16 bytes of the reply.
                        byte[] header = new byte[16];
                        System.Array.Copy(retbytes, 0, header, 0, 16);

                        message.productID = new byte[4];
                        message.productID[0] = header[0];
                        message.productID[1] = header[1];
                        message.productID[2] = header[2];
                        message.productID[3] = header[3];
                        message.messageNumber = header[11];
                        message.status = System.BitConverter.ToInt32(header, 12);
                        message.rssi = 254; // Get this soon if it's there
                        // Stays 0,0 unless a request block arrives, so the IP-request test fails
                        // by default.
                        message.requestval = new byte[2];

                        // Payload after the header: byte 0 is the block count, then each block is
                        // a 2-byte identifier, a type byte and a payload.
                        byte[] getinfo = new byte[retbytes.Length - 16];
                        System.Array.Copy(retbytes, 16, getinfo, 0, retbytes.Length - 16);

                        // Re-arms the receive right after copying so the next datagram isn't
                        // missed. Up to three tries are made; after the third failure it writes a
                        // debugsend file, closes the socket, sets closing and starts timer1 for a
                        // shutdown.
                        if (!closing) { while (true) { recvTries++; try { sendar = serverSocket.BeginReceiveMessageFrom(receivedBytes, 0, receivedBytes.Length, SocketFlags.None, ref epSender, new AsyncCallback(OnReceive), epSender); } catch (Exception ex2) { if (recvTries < 3) continue; try { errorLogEntry = errorLogEntry + "UDP Listener - Error Beginning Receive - " + ex2.Message + ","; } catch { } DateTime da = System.DateTime.Now; System.IO.TextWriter tw2 = new System.IO.StreamWriter(Application.StartupPath + "\\debugsend_" + da.Day.ToString() + "_" + da.Month.ToString() + "_" + da.Year.ToString() + "_" + da.Hour.ToString() + "_" + da.Minute.ToString() + ".txt", false, System.Text.Encoding.Default); tw2.WriteLine("BEGIN RECEIVE ERROR:"); tw2.Write(ex2.Message); tw2.Close(); tw2.Dispose(); try { serverSocket.Close(); } catch { } closing = true; timer1.Enabled = true; } break; } }

                        // The block count from the payload caps the loop, and the loop also stops
                        // when fewer than three bytes remain for a block header.
                        int qt = getinfo[0];
                        int cntr = 1;
                        sampstart = 0;
                        byte dv = 3;

                        // cntr moves by dv, which is the 3 header bytes plus the payload size
                        // worked out for each identifier. For example a signal block at offset 1
                        // gives dv 4, so the next block starts at 5.
                        for (int z = 0; z < qt && cntr + 3 <= getinfo.Length; cntr += dv, z++)
                        {
                            dv = 3;
                            // Read little-endian; the listed cases are negative because the
                            // identifiers have the top bit set, so -32768 is 0x8000 and -32762 is
                            // 0x8006.
                            Int16 dbl_id = BitConverter.ToInt16(getinfo, cntr);
                            byte cpu_id = getinfo[cntr + 2];
                            // Only the low five bits of the type byte count; zero skips the block
                            // with just the 3 header bytes.
                            int dblock = cpu_id & 31;

                            if (dblock > 0)
                            {
                                try
                                {
                                switch (dbl_id)
                                {
                                    // One payload byte: the signal strength.
                                    case (-32768):
                                        message.rssi = getinfo[cntr + dv];
                                        dv++;
                                        break;
                                    // Six payload bytes: the MAC. Its offset is kept so the reply
                                    // can copy it.
                                    case (-32762):
                                        sampstart = cntr + dv; message.macAddress = System.BitConverter.ToString(getinfo, cntr + dv, 6); dv += 6;
                                        break;
                                    // Skips a block whose size is the 16-bit value stored two
                                    // bytes into its payload, cut to a byte; a value of 20 makes
                                    // dv 23.
                                    case (-32758):
                                        dv += (byte)(System.BitConverter.ToUInt16(getinfo, cntr + dv + 2));
                                        break;
                                    // Two payload bytes hold the request pair and always trigger a
                                    // reply.
                                    case (-32752):
                                        message.requestval[0] = getinfo[cntr + 3];
                                        message.requestval[1] = getinfo[cntr + 4];
                                        dv += 2;
                                        doResponse = true;
                                        break;
                                    // Unknown identifiers are logged and skipped by type: type 12
                                    // uses a 2-byte length plus 2, type 11 is a zero-terminated
                                    // string, and the other types use dibLengths.
                                    default:
                                        eventLog1.WriteEntry("Unknown identifier 0x" + dbl_id.ToString("X4") + " skipping...", System.Diagnostics.EventLogEntryType.Warning); if (dblock == 12) { dv += (byte)(System.BitConverter.ToUInt16(getinfo, cntr + dv) + 2); } else if (dblock == 11) { int lt = 0; while (getinfo[cntr + dv + lt] != 0) { lt++; } dv += (byte)(lt + 1); } else { try { dv += dibLengths[dblock]; } catch { } }
                                        break;
                                }
                                }
                                catch (IndexOutOfRangeException)
                                {
                                    // A block that runs past the end of the buffer ends parsing;
                                    // the blocks already read are kept.
                                    break;
                                }
                                catch (ArgumentException)
                                {
                                    break;
                                }
                            }

                        }

                        // The reply starts as the 16 header bytes plus five more: a block count at
                        // offset 16 and a four-byte embedded block at 17 to 20.
                        byte byval = 5;
                        retbyte = new byte[header.Length + byval];
                        header.CopyTo(retbyte, 0);
                        // Product bytes 2 and 3 are changed to 32,1 in the copied header.
                        retbyte[2] = 32; retbyte[3] = 1; // Command Response from logger
                        // Bytes 4 to 9 get the MAC from the MAC block; with no such block
                        // sampstart is 0, so the first six payload bytes are copied.
                        retbyte[4] = getinfo[sampstart];
                        retbyte[5] = getinfo[sampstart + 1];
                        retbyte[6] = getinfo[sampstart + 2];
                        retbyte[7] = getinfo[sampstart + 3];
                        retbyte[8] = getinfo[sampstart + 4];
                        retbyte[9] = getinfo[sampstart + 5];
                        retbyte[header.Length + 1] = 15; //Embedded program info (Resend flag, restart flag)
                        retbyte[header.Length + 2] = 128; // Resend flag
                        retbyte[header.Length + 3] = 1;
                        retbyte[header.Length + 4] = message.messageNumber;
                        // Number of blocks in the reply, written to offset 16; it starts at 1 for
                        // the embedded block.
                        byte headcntr = 1;
                        byte[] ibytes;

                        if (validate > 0)
                        {
                            int tmpByteCntr = 0;

                            // With a pending update, the reply carries a name block and a settings
                            // block. Then the sensors table takes the new values and the pending
                            // rows are deleted from sensorsup and oldsensors.
                            if (trup != null)
                            {
                                // Name block: three header bytes (8, 128 and type 0x0b), one byte
                                // per character and a zero terminator, so "Lab1" makes 8 bytes.
                                byte[] nbytes = new byte[trup["sensorname"].ToString().Length + 4];
                                nbytes[0] = 8; nbytes[1] = 128; nbytes[2] = 0x0b;

                                // Each character becomes one byte; Convert.ToByte throws for
                                // characters above 255.
                                for (int i = 0; i < trup["sensorname"].ToString().Length; i++) { nbytes[i + 3] = Convert.ToByte(Convert.ToChar(trup["sensorname"].ToString().Substring(i, 1))); }

                                // The zero terminator marks a type-11 block, the same rule the
                                // parser uses for those blocks.
                                nbytes[trup["sensorname"].ToString().Length + 3] = 0;
                                byte[] resetAlarmBytes;

                                // Counts the name block.
                                headcntr++;
                                tmpByteCntr += nbytes.Length;

                                // Reset Alarm
                                if (tr["resetalarm"] != DBNull.Value)
                                {
                                    // Need to reset alarms
                                    if (Convert.ToByte(tr["resetalarm"]) == 1)
                                    {
                                        // When a reset is requested, the array holds the 18-byte
                                        // settings block followed by a 3-byte reset block
                                        // 18,128,0.
                                        resetAlarmBytes = new byte[21];
                                        resetAlarmBytes[18] = 18;
                                        resetAlarmBytes[19] = 128;
                                        resetAlarmBytes[20] = 0;
                                    }
                                    else
                                    {
                                        resetAlarmBytes = new byte[18];
                                    }
                                }
                                else
                                {
                                    resetAlarmBytes = new byte[18];
                                }

                                // Settings block header: identifier 25,128, type 0x0C and a 16-bit
                                // length of 13, which matches payload bytes 5 to 17. The type-12
                                // rule 3 + 13 + 2 gives the 18 bytes.
                                resetAlarmBytes[0] = 25;
                                resetAlarmBytes[1] = 128;
                                resetAlarmBytes[2] = 0x0C;
                                resetAlarmBytes[3] = 13;
                                resetAlarmBytes[4] = 0;
                                resetAlarmBytes[5] = 255;
                                resetAlarmBytes[6] = 255;
                                resetAlarmBytes[7] = 255;
                                resetAlarmBytes[8] = 255;
                                resetAlarmBytes[9] = 255;
                                resetAlarmBytes[10] = 255;
                                // Tone, volume and the visual flag come from the pending row;
                                // bytes 14 and 15 are zero.
                                resetAlarmBytes[11] = Convert.ToByte(trup["alerttone"]);
                                resetAlarmBytes[12] = Convert.ToByte(trup["alertVol"]);
                                if (Convert.ToBoolean(trup["visualalert"]) == true)
                                {
                                    resetAlarmBytes[13] = 1;
                                }
                                else
                                {
                                    resetAlarmBytes[13] = 0;
                                }
                                resetAlarmBytes[14] = 0;
                                resetAlarmBytes[15] = 0;
                                // The 16-bit mute value is stored little-endian: low byte first,
                                // then the high byte.
                                resetAlarmBytes[16] = (byte)Convert.ToUInt16(trup["alertmute"]);
                                resetAlarmBytes[17] = (byte)(Convert.ToUInt16(trup["alertmute"]) >> 8);

                                // Counts the settings block.
                                headcntr++;
                                tmpByteCntr += resetAlarmBytes.Length;
                                // The final block count goes into offset 16 before the copy.
                                retbyte[header.Length] = headcntr;
                                // The extra byte is the zero terminator at the end of the reply.
                                ibytes = new byte[retbyte.Length + tmpByteCntr + 1];
                                retbyte.CopyTo(ibytes, 0);
                                nbytes.CopyTo(ibytes, retbyte.Length);
                                resetAlarmBytes.CopyTo(ibytes, retbyte.Length + nbytes.Length);
                                ibytes[ibytes.Length - 1] = 0;
                                retbyte = ibytes;

                                // Update local sensor table
                                System.Data.OleDb.OleDbCommand updatecmd = new System.Data.OleDb.OleDbCommand("UPDATE sensors set updated = 0, sensorname = @sensorname, alertVol = @alertvol, alerttone = @alerttone, visualalert = @visualalert, alertmute = @alertmute where sensorid = " + tr["sensorid"].ToString(), globalclass.dbconn);
                                updatecmd.Parameters.AddWithValue("@sensorname", trup["sensorname"]);
                                updatecmd.Parameters.AddWithValue("@alertvol", trup["alertVol"]);
                                updatecmd.Parameters.AddWithValue("@alerttone", trup["alerttone"]);
                                updatecmd.Parameters.AddWithValue("@visualalert", trup["visualalert"]);
                                updatecmd.Parameters.AddWithValue("@alertmute", trup["alertmute"]);
                                try { updatecmd.ExecuteNonQuery(); }
                                catch (Exception updateex) { try { errorLogEntry = errorLogEntry + "UDP Listener - Error Saving Alert Info - " + updateex.Message + ","; } catch { } DateTime da = System.DateTime.Now; System.IO.TextWriter tw2 = new System.IO.StreamWriter(Application.StartupPath + "\\debugsend_" + da.Day.ToString() + "_" + da.Month.ToString() + "_" + da.Year.ToString() + "_" + da.Hour.ToString() + "_" + da.Minute.ToString() + ".txt", false, System.Text.Encoding.Default); tw2.WriteLine("ALERT SAVE ERROR:"); tw2.Write(updateex.Message); tw2.Close(); tw2.Dispose(); }
                                updatecmd.Dispose();

                                // Delete otasensors table row

                                updatecmd = new System.Data.OleDb.OleDbCommand("DELETE FROM sensorsup where sensorid = " + tr["sensorid"].ToString(), globalclass.dbconn);
                                // The pending update row is removed once its values have been put
                                // into the reply.
                                try { updatecmd.ExecuteNonQuery(); }
                                catch (Exception updateex) { try { errorLogEntry = errorLogEntry + "UDP Listener - Error Deleting OTA Data - " + updateex.Message + ","; } catch { } DateTime da = System.DateTime.Now; System.IO.TextWriter tw2 = new System.IO.StreamWriter(Application.StartupPath + "\\debugsend_" + da.Day.ToString() + "_" + da.Month.ToString() + "_" + da.Year.ToString() + "_" + da.Hour.ToString() + "_" + da.Minute.ToString() + ".txt", false, System.Text.Encoding.Default); tw2.WriteLine("ALERT DELETE UPDATE ERROR:"); tw2.Write(updateex.Message); tw2.Close(); tw2.Dispose(); }
                                updatecmd.Dispose();
                                // Any oldsensors row for this sensor is removed as well.
                                updatecmd = new System.Data.OleDb.OleDbCommand("DELETE FROM oldsensors where sensorid = " + tr["sensorid"].ToString(), globalclass.dbconn);
                                try { updatecmd.ExecuteNonQuery(); }
                                catch (Exception updateex) { try { errorLogEntry = errorLogEntry + "UDP Listener - Error Deleting OTA Data (2) - " + updateex.Message + ","; } catch { } DateTime da = System.DateTime.Now; System.IO.TextWriter tw2 = new System.IO.StreamWriter(Application.StartupPath + "\\debugsend_" + da.Day.ToString() + "_" + da.Month.ToString() + "_" + da.Year.ToString() + "_" + da.Hour.ToString() + "_" + da.Minute.ToString() + ".txt", false, System.Text.Encoding.Default); tw2.WriteLine("ALERT DELETE UPDATE ERROR:"); tw2.Write(updateex.Message); tw2.Close(); tw2.Dispose(); }
                                updatecmd.Dispose();
                            }
                            else if (tr != null)
                            {
                                // A null resetalarm counts as no reset.
                                if (tr["resetalarm"] != DBNull.Value)
                                {
                                    // Need to reset alarms
                                    if (Convert.ToByte(tr["resetalarm"]) == 1)
                                    {
                                        // Three-byte reset block 18,128,0 on its own, without a
                                        // settings block.
                                        byte[] resetAlarmBytes = new byte[3];
                                        resetAlarmBytes[0] = 18;
                                        resetAlarmBytes[1] = 128;
                                        resetAlarmBytes[2] = 0;

                                        // The request pair 5,128 asks for an address; the reply
                                        // then adds a 7-byte block of 5, 128, type 0x0d and four
                                        // IPv4 octets.
                                        if (message.requestval[0] == 5 && message.requestval[1] == 128)
                                        {
                                            string[] ips;

                                            // Returns the four octets as strings, or null when the
                                            // packet carried no destination address.
                                            ips = lookupip(progname, pk);
                                            if (ips == null)
                                            {
                                                errorLogEntry = errorLogEntry + "UDP Listener - Failed to locate host IP address,";
                                                ibytes = new byte[retbyte.Length + resetAlarmBytes.Length + 1];
                                                retbyte.CopyTo(ibytes, 0);
                                                resetAlarmBytes.CopyTo(ibytes, retbyte.Length);
                                                ibytes[ibytes.Length - 1] = 0;
                                                retbyte = ibytes;
                                            }
                                            else
                                            {
                                                // Address block: header bytes then octets, for
                                                // example octets "10","0","0","5" become 10,0,0,5.
                                                byte[] requestiparr = new byte[7];
                                                requestiparr[0] = 5;
                                                requestiparr[1] = 128;
                                                requestiparr[2] = 0x0d;
                                                requestiparr[3] = Convert.ToByte(ips[0]);
                                                requestiparr[4] = Convert.ToByte(ips[1]);
                                                requestiparr[5] = Convert.ToByte(ips[2]);
                                                requestiparr[6] = Convert.ToByte(ips[3]);
                                                // Counts both the reset block and the address block.
                                                retbyte[header.Length] = Convert.ToByte(headcntr + 2);
                                                ibytes = new byte[retbyte.Length + resetAlarmBytes.Length + requestiparr.Length + 1];
                                                retbyte.CopyTo(ibytes, 0);
                                                resetAlarmBytes.CopyTo(ibytes, retbyte.Length);
                                                requestiparr.CopyTo(ibytes, retbyte.Length + resetAlarmBytes.Length);
                                                ibytes[ibytes.Length - 1] = 0;
                                                retbyte = ibytes;
                                            }
                                        }
                                        else
                                        {
                                            // Counts the reset block only.
                                            retbyte[header.Length] = Convert.ToByte(headcntr + 1);
                                            ibytes = new byte[retbyte.Length + resetAlarmBytes.Length + 1];
                                            retbyte.CopyTo(ibytes, 0);
                                            resetAlarmBytes.CopyTo(ibytes, retbyte.Length);
                                            ibytes[ibytes.Length - 1] = 0;
                                            retbyte = ibytes;
                                        }
                                    }
                                    else //Not resetting alarm
                                    {
                                        // Without a reset, the reply holds only the address block
                                        // when one is requested.
                                        if (message.requestval[0] == 5 && message.requestval[1] == 128)
                                        {
                                            string[] ips;

                                            ips = lookupip(progname, pk);
                                            if (ips == null)
                                            {
                                                errorLogEntry = errorLogEntry + "UDP Listener - Failed to locate host IP address,";
                                                ibytes = new byte[retbyte.Length + 1];
                                                retbyte.CopyTo(ibytes, 0);
                                                ibytes[ibytes.Length - 1] = 0;
                                                retbyte = ibytes;
                                            }
                                            else
                                            {
                                                byte[] requestiparr = new byte[7];
                                                requestiparr[0] = 5;
                                                requestiparr[1] = 128;
                                                requestiparr[2] = 0x0d;
                                                requestiparr[3] = Convert.ToByte(ips[0]);
                                                requestiparr[4] = Convert.ToByte(ips[1]);
                                                requestiparr[5] = Convert.ToByte(ips[2]);
                                                requestiparr[6] = Convert.ToByte(ips[3]);
                                                // One added block: the address.
                                                retbyte[header.Length] = Convert.ToByte(headcntr + 1);
                                                ibytes = new byte[retbyte.Length + requestiparr.Length + 1];
                                                retbyte.CopyTo(ibytes, 0);
                                                requestiparr.CopyTo(ibytes, retbyte.Length);
                                                ibytes[ibytes.Length - 1] = 0;
                                                retbyte = ibytes;
                                            }
                                        }
                                        else
                                        {
                                            // No added blocks; the reply is the header, the
                                            // embedded block and the terminator.
                                            retbyte[header.Length] = headcntr;
                                            ibytes = new byte[retbyte.Length + 1];
                                            retbyte.CopyTo(ibytes, 0);
                                            ibytes[ibytes.Length - 1] = 0;
                                            retbyte = ibytes;
                                        }
                                    }
                                }
                                else
                                {
                                    // Same choice when resetalarm is null.
                                    if (message.requestval[0] == 5 && message.requestval[1] == 128)
                                    {
                                        string[] ips;

                                        ips = lookupip(progname, pk);
                                        if (ips == null)
                                        {
                                            errorLogEntry = errorLogEntry + "UDP Listener - Failed to locate host IP address,";
                                            ibytes = new byte[retbyte.Length + 1];
                                            retbyte.CopyTo(ibytes, 0);
                                            ibytes[ibytes.Length - 1] = 0;
                                            retbyte = ibytes;
                                        }
                                        else
                                        {
                                            byte[] requestiparr = new byte[7];
                                            requestiparr[0] = 5;
                                            requestiparr[1] = 128;
                                            requestiparr[2] = 0x0d;
                                            requestiparr[3] = Convert.ToByte(ips[0]);
                                            requestiparr[4] = Convert.ToByte(ips[1]);
                                            requestiparr[5] = Convert.ToByte(ips[2]);
                                            requestiparr[6] = Convert.ToByte(ips[3]);
                                            // One added block: the address.
                                            retbyte[header.Length] = Convert.ToByte(headcntr + 1);
                                            ibytes = new byte[retbyte.Length + requestiparr.Length + 1];
                                            retbyte.CopyTo(ibytes, 0);
                                            requestiparr.CopyTo(ibytes, retbyte.Length);
                                            ibytes[ibytes.Length - 1] = 0;
                                            retbyte = ibytes;
                                        }
                                    }
                                    else
                                    {
                                        // No added blocks.
                                        retbyte[header.Length] = headcntr;
                                        ibytes = new byte[retbyte.Length + 1];
                                        retbyte.CopyTo(ibytes, 0);
                                        ibytes[ibytes.Length - 1] = 0;
                                        retbyte = ibytes;
                                    }
                                }
                            }
                            else
                            {
                                // Same choice when no sensors row matched.
                                if (message.requestval[0] == 5 && message.requestval[1] == 128)
                                {
                                    string[] ips;

                                    ips = lookupip(progname, pk);
                                    if (ips == null)
                                    {
                                        errorLogEntry = errorLogEntry + "UDP Listener - Failed to locate host IP address,";
                                        ibytes = new byte[retbyte.Length + 1];
                                        retbyte.CopyTo(ibytes, 0);
                                        ibytes[ibytes.Length - 1] = 0;
                                        retbyte = ibytes;
                                    }
                                    else
                                    {
                                        byte[] requestiparr = new byte[7];
                                        requestiparr[0] = 5;
                                        requestiparr[1] = 128;
                                        requestiparr[2] = 0x0d;
                                        requestiparr[3] = Convert.ToByte(ips[0]);
                                        requestiparr[4] = Convert.ToByte(ips[1]);
                                        requestiparr[5] = Convert.ToByte(ips[2]);
                                        requestiparr[6] = Convert.ToByte(ips[3]);
                                        retbyte[header.Length] = Convert.ToByte(headcntr + 1);
                                        ibytes = new byte[retbyte.Length + requestiparr.Length + 1];
                                        retbyte.CopyTo(ibytes, 0);
                                        requestiparr.CopyTo(ibytes, retbyte.Length);
                                        ibytes[ibytes.Length - 1] = 0;
                                        retbyte = ibytes;
                                    }
                                }
                                else
                                {
                                    retbyte[header.Length] = headcntr;
                                    ibytes = new byte[retbyte.Length + 1];
                                    retbyte.CopyTo(ibytes, 0);
                                    ibytes[ibytes.Length - 1] = 0;
                                    retbyte = ibytes;
                                }
                            }

                            // Now handle alarms and alerts
                            saveAlert(message, tr);
                        }
                        else
                        {
                            if (message.requestval[0] == 5 && message.requestval[1] == 128)
                            {
                                string[] ips;

                                ips = lookupip(progname, pk);
                                if (ips == null)
                                {
                                    errorLogEntry = errorLogEntry + "UDP Listener - Failed to locate host IP address,";
                                    ibytes = new byte[retbyte.Length + 1];
                                    retbyte.CopyTo(ibytes, 0);
                                    ibytes[ibytes.Length - 1] = 0;
                                    retbyte = ibytes;
                                }
                                else
                                {
                                    byte[] requestiparr = new byte[7];
                                    requestiparr[0] = 5;
                                    requestiparr[1] = 128;
                                    requestiparr[2] = 0x0d;
                                    requestiparr[3] = Convert.ToByte(ips[0]);
                                    requestiparr[4] = Convert.ToByte(ips[1]);
                                    requestiparr[5] = Convert.ToByte(ips[2]);
                                    requestiparr[6] = Convert.ToByte(ips[3]);
                                    retbyte[header.Length] = Convert.ToByte(headcntr + 1);
                                    ibytes = new byte[retbyte.Length + requestiparr.Length + 1];
                                    retbyte.CopyTo(ibytes, 0);
                                    requestiparr.CopyTo(ibytes, retbyte.Length);
                                    ibytes[ibytes.Length - 1] = 0;
                                    retbyte = ibytes;
                                }
                            }
                            else
                            {
                                retbyte[header.Length] = headcntr;
                                ibytes = new byte[retbyte.Length + 1];
                                retbyte.CopyTo(ibytes, 0);
                                ibytes[ibytes.Length - 1] = 0;
                                retbyte = ibytes;
                            }
                        }

                        // The reply is built in every case but sent only when doResponse is set
                        // and the listener isn't closing.
                        if (!closing)
                        {
                            // Without a request block or product byte 48, the device gets no
                            // reply.
                            if (doResponse)
                            {
                                try
                                {
                                    try { errorLogEntry = errorLogEntry + "UDP Listener - Sending Response,"; }
                                    catch { }
                                    // OnSend completes the send and starts a socket restart if it
                                    // failed.
                                    serverSocket.BeginSendTo(retbyte, 0, retbyte.Length, SocketFlags.None, tmpep2, new AsyncCallback(OnSend), tmpep2);
                                }
                                catch (Exception ex2)
                                {
                                    try { errorLogEntry = errorLogEntry + "UDP Listener - Error Responding - " + ex2.Message + ","; }
                                    catch { }
                                    DateTime da = System.DateTime.Now;
                                    System.IO.TextWriter tw2 = new System.IO.StreamWriter(Application.StartupPath + "\\debugsend_" + da.Day.ToString() + "_" + da.Month.ToString() + "_" + da.Year.ToString() + "_" + da.Hour.ToString() + "_" + da.Minute.ToString() + ".txt", false, System.Text.Encoding.Default);
                                    tw2.WriteLine("RESPONSE ERROR:");
                                    tw2.Write(ex2.Message);
                                    tw2.Close();
                                    tw2.Dispose();
                                }
                            }
                        }
                    }
                    else // Old rev instrument messages
                    {

                        // Old-revision message type 1 carries samples; any other type is treated
                        // as an acknowledgement.
                        if (retbytes[10] == 1) // Sensor Messages including samples
                        {
                            message1 message = new message1();

                            // The fixed 44-byte header is decoded by fromMessage1Bytes.
                            byte[] header = new byte[44];
                            System.Array.Copy(retbytes, 0, header, 0, 44);
                            message = fromMessage1Bytes(header);

                            // Product codes 2,1 3,1 4,1 6,1 and 7,1 use 2-byte samples; the others
                            // use 4 bytes. The length is capped at the 1356 bytes after the
                            // header, so 700 two-byte samples give 1356 bytes, not 1400.
                            if ((message.ProductID[2] == 2 && message.ProductID[3] == 1) || (message.ProductID[2] == 4 && message.ProductID[3] == 1) || (message.ProductID[2] == 6 && message.ProductID[3] == 1) || (message.ProductID[2] == 7 && message.ProductID[3] == 1) || (message.ProductID[2] == 3 && message.ProductID[3] == 1))
                            {
                                int sampleLen = Math.Min(message.NoOfSamples * 2, retbytes.Length - 44);
                                sampleData = new byte[sampleLen];
                                System.Array.Copy(retbytes, 44, sampleData, 0, sampleLen);
                            }
                            else
                            {
                                int sampleLen = Math.Min(message.NoOfSamples * 4, retbytes.Length - 44);
                                sampleData = new byte[sampleLen];
                                System.Array.Copy(retbytes, 44, sampleData, 0, sampleLen);
                            }

                            // Test messages only update the GUI values tempback and humidback;
                            // nothing is stored.
                            if (validate == 1)
                            {
                                // The first sample at offset 44 is used as the test reading.
                                int tempErrorVal = System.BitConverter.ToInt16(retbytes, 44);
                                // The test reading is scaled as the stored samples are: hundredths for
                                // T+, TP+ and TH+, tenths for the others; TH+ sends a 16-bit humidity.
                                bool hundredths = (message.ProductID[2] == 6 || message.ProductID[2] == 7 || message.ProductID[2] == 8) && message.ProductID[3] == 1;
                                // Raw 215 in tenths gives 21.5; raw 2153 in hundredths gives
                                // 21.53.
                                double tempErr = Convert.ToDouble(tempErrorVal, System.Globalization.CultureInfo.InvariantCulture) / (hundredths ? 100.0f : 10.0f);

                                // Sensor in error - save to text box on GUI so it can be displayed to user before they update the sensor
                                if (tempErrorVal <= -30000)
                                {
                                    // tempunit 0 means Fahrenheit.
                                    if (globalclass.tempunit == 0)
                                    {
                                        globalclass.tempback = "--°F";
                                    }
                                    else
                                    {
                                        globalclass.tempback = "--°C";
                                    }
                                }
                                else if (globalclass.tempunit == 0)
                                {
                                    if (message.ProductID[2] == 2 && message.ProductID[3] == 1)
                                    {
                                        // Product 2,1 shows the converted value as it is; the
                                        // others are passed through roundit to the nearest half
                                        // degree.
                                        double tempErrF = ctof(tempErr);

                                        globalclass.tempback = tempErrF.ToString().Replace(",", ".") + "°F";
                                    }
                                    else
                                    {
                                        double tempErrF = ctof(tempErr);

                                        globalclass.tempback = roundit(tempErrF.ToString().Replace(",", ".")) + "°F";
                                    }
                                }
                                else
                                {
                                    if (message.ProductID[2] == 2 && message.ProductID[3] == 1)
                                    {
                                        globalclass.tempback = tempErr.ToString().Replace(",", ".") + "°C";
                                    }
                                    else
                                    {
                                        globalclass.tempback = roundit(tempErr.ToString().Replace(",", ".")) + "°C";
                                    }
                                }

                                // Product 8,1 sends humidity as a 16-bit value in tenths, so 453
                                // gives "45.3%"; the others send one byte.
                                if (message.ProductID[2] == 8 && message.ProductID[3] == 1)
                                {
                                    globalclass.humidback = (System.BitConverter.ToInt16(retbytes, 46) / 10.0).ToString(System.Globalization.CultureInfo.InvariantCulture) + "%";
                                }
                                else
                                {
                                    globalclass.humidback = retbytes[46] + "%";
                                }
                            }

                            retbytes = new byte[1400];

                            // Same three-try re-arm as the new-revision path.
                            if (!closing) { while (true) { recvTries++; try { sendar = serverSocket.BeginReceiveMessageFrom(receivedBytes, 0, receivedBytes.Length, SocketFlags.None, ref epSender, new AsyncCallback(OnReceive), epSender); } catch (Exception ex2) { if (recvTries < 3) continue; try { errorLogEntry = errorLogEntry + "UDP Listener - Error Beginning Receive - " + ex2.Message + ","; } catch { } DateTime da = System.DateTime.Now; System.IO.TextWriter tw2 = new System.IO.StreamWriter(Application.StartupPath + "\\debugsend_" + da.Day.ToString() + "_" + da.Month.ToString() + "_" + da.Year.ToString() + "_" + da.Hour.ToString() + "_" + da.Minute.ToString() + ".txt", false, System.Text.Encoding.Default); tw2.WriteLine("BEGIN RECEIVE ERROR:"); tw2.Write(ex2.Message); tw2.Close(); tw2.Dispose(); try { serverSocket.Close(); } catch { } closing = true; timer1.Enabled = true; } break; } }

                            string remIP = ((IPEndPoint)tmpep2).Address.ToString();
                            string[] remIPArr = remIP.Split(new char[] { '.' });

                            // Accepted readings are saved; test messages skip straight to the
                            // plain acknowledgement.
                            if (validate != 1)
                            {
                                // A message with no samples only updates battery and status
                                // through saveBattery.
                                if (message.NoOfSamples > 0)
                                {
                                    // If saving fails, the method returns before the shared tail,
                                    // so no reply is sent and no SQL connection is closed here;
                                    // the busy flag is cleared below instead.
                                    if (saveReadings(message, sampleData, false, ref errorLogEntry, tr) == false)
                                    {
                                        try { errorLogEntry = errorLogEntry + "UDP Listener - Error Saving Readings, not responding to sensor,"; }
                                        catch { }

                                        try { eventLog1.WriteEntry(errorLogEntry, System.Diagnostics.EventLogEntryType.Warning); }
                                        catch { }

                                        try
                                        {
                                            // Clears the flag checkMac set, so this sensor's next
                                            // datagram isn't refused as busy.
                                            System.Data.OleDb.OleDbCommand rowcmd = new System.Data.OleDb.OleDbCommand("UPDATE sensors set listenerbusy = 0 where sensorid = " + tr["sensorid"].ToString(), globalclass.dbconn);
                                            rowcmd.ExecuteNonQuery();
                                            rowcmd.Dispose();
                                        }
                                        catch
                                        {
                                        }
                                        return;
                                    }
                                }
                                else
                                {
                                    // saveBattery returns false only when the sensor id is empty.
                                    if (saveBattery(message, tr) == false)
                                    {
                                        try { eventLog1.WriteEntry(errorLogEntry, System.Diagnostics.EventLogEntryType.Warning); }
                                        catch { }

                                        try
                                        {
                                            System.Data.OleDb.OleDbCommand rowcmd = new System.Data.OleDb.OleDbCommand("UPDATE sensors set listenerbusy = 0 where sensorid = " + tr["sensorid"].ToString(), globalclass.dbconn);
                                            rowcmd.ExecuteNonQuery();
                                            rowcmd.Dispose();
                                        }
                                        catch
                                        {
                                        }
                                        return;
                                    }
                                }

                                // tr[0] is the updated column: "1" means settings are pending, and
                                // status bit 18 clear is the other condition for sending a
                                // configuration reply rather than a plain acknowledgement.
                                if (tr[0].ToString() == "1" && ((message.Status >> 18) & 1) == 0)
                                {
                                    // Product 3,1 gets the longer message5 with alarm delays,
                                    // probe and audit bytes.
                                    if (message.ProductID[2] == 3 && message.ProductID[3] == 1)
                                    {
                                        message5 returnstring5 = new message5();
                                        returnstring5.ProductID = new byte[4];
                                        returnstring5.ProductID[0] = Convert.ToByte('C');
                                        returnstring5.ProductID[1] = Convert.ToByte('T');
                                        returnstring5.ProductID[2] = 32;
                                        returnstring5.ProductID[3] = 1;
                                        returnstring5.TargetID = new byte[6];
                                        // The target is the sender's own MAC from the message.
                                        returnstring5.TargetID = message.SourceId;
                                        returnstring5.MessageType = 5;

                                        // Echoes the sensor's message number and status, then
                                        // changes bits from the pending settings.
                                        returnstring5.MessageNumber = message.MessageNumber;
                                        returnstring5.Status = message.Status;
                                        returnstring5.SourceIP = new byte[4];
                                        returnstring5.SourceIP[0] = Convert.ToByte(0);
                                        returnstring5.SourceIP[1] = Convert.ToByte(0);
                                        returnstring5.SourceIP[2] = Convert.ToByte(0);
                                        returnstring5.SourceIP[3] = Convert.ToByte(0);

                                        // Each pending flag equal to "1" sets its status bit and
                                        // any other value clears it: tempunit bit 13, the four
                                        // alarm enables bits 14 to 17, the alarm holds bits 11 and
                                        // 12. Starting from status 0 with only tempunit "1" gives
                                        // 0x2000.
                                        if (trup[1].ToString() == "1")
                                            returnstring5.Status = returnstring5.Status | (1 << 13);
                                        else
                                            returnstring5.Status = returnstring5.Status & ~(1u << 13);

                                        if (trup[4].ToString() == "1")
                                            returnstring5.Status = returnstring5.Status | (1 << 14);
                                        else
                                            returnstring5.Status = returnstring5.Status & ~(1u << 14);

                                        if (trup[6].ToString() == "1")
                                            returnstring5.Status = returnstring5.Status | (1 << 15);
                                        else
                                            returnstring5.Status = returnstring5.Status & ~(1u << 15);

                                        if (trup[8].ToString() == "1")
                                            returnstring5.Status = returnstring5.Status | (1 << 16);
                                        else
                                            returnstring5.Status = returnstring5.Status & ~(1u << 16);

                                        if (trup[10].ToString() == "1")
                                            returnstring5.Status = returnstring5.Status | (1 << 17);
                                        else
                                            returnstring5.Status = returnstring5.Status & ~(1u << 17);

                                        if (trup[12].ToString() == "1")
                                            returnstring5.Status = returnstring5.Status | (1 << 11);
                                        else
                                            returnstring5.Status = returnstring5.Status & ~(1u << 11);

                                        if (trup[13].ToString() == "1")
                                            returnstring5.Status = returnstring5.Status | (1 << 12);
                                        else
                                            returnstring5.Status = returnstring5.Status & ~(1u << 12);

                                        returnstring5.Status = returnstring5.Status & ~(1u << 19); //Clear upgrade firmware flag

                                        // Bit 20 follows resetalarm in the sensors row.
                                        if (tr[1].ToString() == "1")
                                            returnstring5.Status = returnstring5.Status | (1 << 20);
                                        else
                                            returnstring5.Status = returnstring5.Status & ~(1u << 20);

                                        // Seconds since the start of 1970 measured from local
                                        // time, not UTC.
                                        DateTime origintime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                                        DateTime currenttime = System.DateTime.Now;
                                        TimeSpan ts1 = currenttime.Subtract(origintime);
                                        int sec1 = Convert.ToInt32(ts1.TotalSeconds);
                                        returnstring5.TimeReference = sec1;
                                        // Twelve bytes: the name's characters followed by zero
                                        // padding. "Lab1" fills bytes 0 to 3, and the padding
                                        // loop, running from 5 to 12, adds eight zeros. A name
                                        // must be at most 12 characters to fit.
                                        returnstring5.SensorName = new byte[12];
                                        int counter = 0;
                                        string str = trup[0].ToString();
                                        for (int i = 0; i < str.Length; i++)
                                        {
                                            char c = str[i];
                                            returnstring5.SensorName[counter++] = Convert.ToByte(Convert.ToInt32(c));
                                        }

                                        for (int i = trup[0].ToString().Length + 1; i < 13; i++)
                                        {
                                            returnstring5.SensorName[counter++] = Convert.ToByte(0); // 0 terminated string!
                                        }

                                        // Pending sample period and transmit rate are sent as
                                        // unsigned 16-bit values.
                                        returnstring5.SamplePeriod = Convert.ToUInt16(trup[2]);
                                        returnstring5.TxRate = Convert.ToUInt16(trup[3]);
                                        // Limits are stored in degrees and sent in tenths, so
                                        // "25.5" becomes 255; the invariant culture expects a dot
                                        // as the decimal mark.
                                        returnstring5.TempHighAlarm = Convert.ToInt16(Convert.ToDouble(trup[5], System.Globalization.CultureInfo.InvariantCulture) * 10);
                                        returnstring5.TempLowAlarm = Convert.ToInt16(Convert.ToDouble(trup[7], System.Globalization.CultureInfo.InvariantCulture) * 10);
                                        // Humidity limits are sent as whole-number bytes.
                                        returnstring5.HumidHighAlarm = Convert.ToByte(trup[9]);
                                        returnstring5.HumidLowAlarm = Convert.ToByte(trup[11]);

                                        // The one alarmdelay value is used for all four delays.
                                        returnstring5.TempHighAlarmDelay = Convert.ToUInt16(trup["alarmdelay"]);
                                        returnstring5.TempLowAlarmDelay = Convert.ToUInt16(trup["alarmdelay"]);
                                        returnstring5.HumidHighAlarmDelay = Convert.ToUInt16(trup["alarmdelay"]);
                                        returnstring5.HumidLowAlarmDelay = Convert.ToUInt16(trup["alarmdelay"]);
                                        // Probe type and audit must each fit in one byte.
                                        returnstring5.ProbeSelection = Convert.ToByte(trup["probetype"]);
                                        returnstring5.audit = Convert.ToByte(trup["audit"]);

                                        retbytes = getMessage5Bytes(returnstring5);
                                    }
                                    else
                                    {
                                        // The other product codes get message4, built the same way
                                        // without delays, probe or audit.
                                        message4 returnstring4 = new message4();
                                        returnstring4.ProductID = new byte[4];
                                        returnstring4.ProductID[0] = Convert.ToByte('C');
                                        returnstring4.ProductID[1] = Convert.ToByte('T');
                                        returnstring4.ProductID[2] = 32;
                                        returnstring4.ProductID[3] = 1;
                                        returnstring4.TargetID = new byte[6];
                                        returnstring4.TargetID = message.SourceId;
                                        returnstring4.MessageType = 4;

                                        returnstring4.MessageNumber = message.MessageNumber;
                                        returnstring4.Status = message.Status;
                                        returnstring4.SourceIP = new byte[4];
                                        returnstring4.SourceIP[0] = Convert.ToByte(0);
                                        returnstring4.SourceIP[1] = Convert.ToByte(0);
                                        returnstring4.SourceIP[2] = Convert.ToByte(0);
                                        returnstring4.SourceIP[3] = Convert.ToByte(0);

                                        if (trup[1].ToString() == "1")
                                            returnstring4.Status = returnstring4.Status | (1 << 13);
                                        else
                                            returnstring4.Status = returnstring4.Status & ~(1u << 13);

                                        if (trup[4].ToString() == "1")
                                            returnstring4.Status = returnstring4.Status | (1 << 14);
                                        else
                                            returnstring4.Status = returnstring4.Status & ~(1u << 14);

                                        if (trup[6].ToString() == "1")
                                            returnstring4.Status = returnstring4.Status | (1 << 15);
                                        else
                                            returnstring4.Status = returnstring4.Status & ~(1u << 15);

                                        if (trup[8].ToString() == "1")
                                            returnstring4.Status = returnstring4.Status | (1 << 16);
                                        else
                                            returnstring4.Status = returnstring4.Status & ~(1u << 16);

                                        if (trup[10].ToString() == "1")
                                            returnstring4.Status = returnstring4.Status | (1 << 17);
                                        else
                                            returnstring4.Status = returnstring4.Status & ~(1u << 17);

                                        if (trup[12].ToString() == "1")
                                            returnstring4.Status = returnstring4.Status | (1 << 11);
                                        else
                                            returnstring4.Status = returnstring4.Status & ~(1u << 11);

                                        if (trup[13].ToString() == "1")
                                            returnstring4.Status = returnstring4.Status | (1 << 12);
                                        else
                                            returnstring4.Status = returnstring4.Status & ~(1u << 12);

                                        returnstring4.Status = returnstring4.Status & ~(1u << 19); //Clear upgrade firmware flag

                                        if (tr[1].ToString() == "1")
                                            returnstring4.Status = returnstring4.Status | (1 << 20);
                                        else
                                            returnstring4.Status = returnstring4.Status & ~(1u << 20);

                                        // Same local-time reference as in the message5 branch.
                                        DateTime origintime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                                        DateTime currenttime = System.DateTime.Now;
                                        TimeSpan ts1 = currenttime.Subtract(origintime);
                                        int sec1 = Convert.ToInt32(ts1.TotalSeconds);
                                        returnstring4.TimeReference = sec1;
                                        returnstring4.SensorName = new byte[12];
                                        int counter = 0;
                                        string str = trup[0].ToString();
                                        for (int i = 0; i < str.Length; i++)
                                        {
                                            char c = str[i];
                                            returnstring4.SensorName[counter++] = Convert.ToByte(Convert.ToInt32(c));
                                        }

                                        for (int i = trup[0].ToString().Length + 1; i < 13; i++)
                                        {
                                            returnstring4.SensorName[counter++] = Convert.ToByte(0); // 0 terminated string!
                                        }

                                        returnstring4.SamplePeriod = Convert.ToUInt16(trup[2]);
                                        returnstring4.TxRate = Convert.ToUInt16(trup[3]);
                                        returnstring4.TempHighAlarm = Convert.ToInt16(Convert.ToDouble(trup[5], System.Globalization.CultureInfo.InvariantCulture) * 10);
                                        returnstring4.TempLowAlarm = Convert.ToInt16(Convert.ToDouble(trup[7], System.Globalization.CultureInfo.InvariantCulture) * 10);
                                        returnstring4.HumidHighAlarm = Convert.ToByte(trup[9]);
                                        returnstring4.HumidLowAlarm = Convert.ToByte(trup[11]);

                                        retbytes = getMessage4Bytes(returnstring4);
                                    }

                                    // The sensors row is marked only when the send call itself
                                    // didn't throw.
                                    if (!closing) 
                                    {
                                        bool errorresp = false;

                                        try 
                                        {
                                            try { errorLogEntry = errorLogEntry + "UDP Listener - Responding to sensor (OTA config - old protocol),"; }
                                            catch { }
                                            serverSocket.BeginSendTo(retbytes, 0, retbytes.Length, System.Net.Sockets.SocketFlags.None, tmpep2, new AsyncCallback(OnSend), tmpep2); 
                                        }
                                        catch (Exception ex2) 
                                        { 
                                            try { errorLogEntry = errorLogEntry + "UDP Listener - Error responding to sensor (OTA config - old protocol) " + ex2.Message + ","; }
                                            catch { } 
                                            errorresp = true; 
                                            DateTime da = System.DateTime.Now; 
                                            System.IO.TextWriter tw2 = new System.IO.StreamWriter(Application.StartupPath + "\\debugsend_" + da.Day.ToString() + "_" + da.Month.ToString() + "_" + da.Year.ToString() + "_" + da.Hour.ToString() + "_" + da.Minute.ToString() + ".txt", false, System.Text.Encoding.Default); 
                                            tw2.WriteLine("RESPONSE ERROR:"); 
                                            tw2.Write(ex2.Message); 
                                            tw2.Close(); 
                                            tw2.Dispose(); 
                                        }

                                        if (!errorresp)
                                        {
                                            // updated = 2 records that settings were sent and an
                                            // acknowledgement is awaited. setAlarm moves it to 3
                                            // when the acknowledgement comes, and saveReadings
                                            // moves 3 back to 0.
                                            System.Data.OleDb.OleDbCommand upcmd = new System.Data.OleDb.OleDbCommand("UPDATE sensors set updated = 2 where sensorid = " + tr[16].ToString(), globalclass.dbconn);
                                            try { upcmd.ExecuteNonQuery(); }
                                            catch { }
                                            upcmd.Dispose();
                                        }
                                    }
                                }
                                else
                                {
                                    // With no settings to push, the sensor gets a plain
                                    // acknowledgement with a fresh time reference.
                                    message3 returnstring = new message3();
                                    returnstring.ProductID = new byte[4];
                                    returnstring.ProductID[0] = Convert.ToByte('C');
                                    returnstring.ProductID[1] = Convert.ToByte('T');
                                    returnstring.ProductID[2] = 32;
                                    returnstring.ProductID[3] = 1;
                                    returnstring.TargetID = new byte[6];
                                    returnstring.TargetID = message.SourceId;
                                    returnstring.MessageType = 3;

                                    returnstring.MessageNumber = message.MessageNumber;
                                    returnstring.Status = message.Status;
                                    // Bits 19 and 20 are rewritten in every acknowledgement; bit
                                    // 20 carries the reset request.
                                    returnstring.Status = returnstring.Status & ~(1u << 19); //Clear upgrade firmware flag

                                    if (tr[1].ToString() == "1")
                                        returnstring.Status = returnstring.Status | (1 << 20);
                                    else
                                        returnstring.Status = returnstring.Status & ~(1u << 20);

                                    returnstring.SourceIP = new byte[4];
                                    returnstring.SourceIP[0] = Convert.ToByte(0);
                                    returnstring.SourceIP[1] = Convert.ToByte(0);
                                    returnstring.SourceIP[2] = Convert.ToByte(0);
                                    returnstring.SourceIP[3] = Convert.ToByte(0);

                                    DateTime origintime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                                    DateTime currenttime = System.DateTime.Now;
                                    TimeSpan ts1 = currenttime.Subtract(origintime);
                                    int sec1 = Convert.ToInt32(ts1.TotalSeconds);
                                    returnstring.TimeReference = sec1;

                                    retbytes = getMessage3Bytes(returnstring);

                                    if (!closing) 
                                    { 
                                        try 
                                        { 
                                            try { errorLogEntry = errorLogEntry + "UDP Listener - Responding to sensor (old protocol message 3),"; }
                                            catch { }
                                            serverSocket.BeginSendTo(retbytes, 0, retbytes.Length, System.Net.Sockets.SocketFlags.None, tmpep2, new AsyncCallback(OnSend), tmpep2); 
                                        } 
                                        catch (Exception ex2) 
                                        { 
                                            try { errorLogEntry = errorLogEntry + "UDP Listener - Error responding to sensor (old protocol message 3) " + ex2.Message + ","; }
                                            catch { } 
                                            DateTime da = System.DateTime.Now; 
                                            System.IO.TextWriter tw2 = new System.IO.StreamWriter(Application.StartupPath + "\\debugsend_" + da.Day.ToString() + "_" + da.Month.ToString() + "_" + da.Year.ToString() + "_" + da.Hour.ToString() + "_" + da.Minute.ToString() + ".txt", false, System.Text.Encoding.Default); 
                                            tw2.WriteLine("RESPONSE ERROR:"); 
                                            tw2.Write(ex2.Message); 
                                            tw2.Close(); 
                                            tw2.Dispose(); 
                                        } 
                                    }
                                }
                            }
                            else
                            {
                                // Test messages get an acknowledgement with both bits 19 and 20
                                // cleared.
                                message3 returnstring = new message3();
                                returnstring.ProductID = new byte[4];
                                returnstring.ProductID[0] = Convert.ToByte('C');
                                returnstring.ProductID[1] = Convert.ToByte('T');
                                returnstring.ProductID[2] = 32;
                                returnstring.ProductID[3] = 1;
                                returnstring.TargetID = new byte[6];
                                returnstring.TargetID = message.SourceId;
                                returnstring.MessageType = 3;

                                returnstring.MessageNumber = message.MessageNumber;
                                returnstring.Status = message.Status;
                                returnstring.Status = returnstring.Status & ~(1u << 19); //Clear upgrade firmware flag
                                returnstring.Status = returnstring.Status & ~(1u << 20);

                                returnstring.SourceIP = new byte[4];
                                returnstring.SourceIP[0] = Convert.ToByte(0);
                                returnstring.SourceIP[1] = Convert.ToByte(0);
                                returnstring.SourceIP[2] = Convert.ToByte(0);
                                returnstring.SourceIP[3] = Convert.ToByte(0);

                                DateTime origintime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                                DateTime currenttime = System.DateTime.Now;
                                TimeSpan ts1 = currenttime.Subtract(origintime);
                                int sec1 = Convert.ToInt32(ts1.TotalSeconds);
                                returnstring.TimeReference = sec1;

                                retbytes = getMessage3Bytes(returnstring);

                                if (!closing) 
                                { 
                                    try 
                                    { 
                                        try { errorLogEntry = errorLogEntry + "UDP Listener - Responding to sensor (old protocol message 3),"; }
                                        catch { }
                                        serverSocket.BeginSendTo(retbytes, 0, retbytes.Length, System.Net.Sockets.SocketFlags.None, tmpep2, new AsyncCallback(OnSend), tmpep2); 
                                    } 
                                    catch (Exception ex2) 
                                    { 
                                        try { errorLogEntry = errorLogEntry + "UDP Listener - Error responding to sensor (old protocol message 3),"; }
                                        catch { }
                                        DateTime da = System.DateTime.Now; 
                                        System.IO.TextWriter tw2 = new System.IO.StreamWriter(Application.StartupPath + "\\debugsend_" + da.Day.ToString() + "_" + da.Month.ToString() + "_" + da.Year.ToString() + "_" + da.Hour.ToString() + "_" + da.Minute.ToString() + ".txt", false, System.Text.Encoding.Default); 
                                        tw2.WriteLine("RESPONSE ERROR:"); tw2.Write(ex2.Message); tw2.Close(); tw2.Dispose(); 
                                    } 
                                }
                            }
                        }
                        else // Sensor acknowledges response
                        {
                            // Acknowledgement path: the 44-byte header is decoded into the current
                            // reading and alarm limits.
                            message2 message = new message2();

                            byte[] header = new byte[44];
                            System.Array.Copy(retbytes, 0, header, 0, 44);
                            message = fromMessage2Bytes(header);

                            // A fresh buffer is used and the receive is re-armed once, without the
                            // retry loop of the other paths.
                            receivedBytes = new byte[1400];
                            if (!closing)
                                sendar = serverSocket.BeginReceiveMessageFrom(receivedBytes, 0, receivedBytes.Length, SocketFlags.None, ref epSender, new AsyncCallback(OnReceive), epSender);

                            // Set alarm values
                            bool sendACK = true;
                            // updated equal to "2" means this acknowledgement confirms sent
                            // settings, and no message3 goes back.
                            if (tr[0].ToString() == "2")
                            {
                                sendACK = false;
                            }

                            // setAlarm must run after the updated check, because it changes the
                            // updated column.
                            setAlarm(message, tr);

                            // Other acknowledgements get a message3 reply carrying the reset
                            // request in bit 20.
                            if (sendACK == true)
                            {
                                string remIP = ((IPEndPoint)tmpep2).Address.ToString();
                                string[] remIPArr = remIP.Split(new char[] { '.' });

                                message3 returnstring = new message3();
                                returnstring.ProductID = new byte[4];
                                returnstring.ProductID[0] = Convert.ToByte('C');
                                returnstring.ProductID[1] = Convert.ToByte('T');
                                returnstring.ProductID[2] = 32;
                                returnstring.ProductID[3] = 1;
                                returnstring.TargetID = new byte[6];
                                returnstring.TargetID = message.SourceId;
                                returnstring.MessageType = 3;

                                returnstring.MessageNumber = message.MessageNumber;
                                returnstring.Status = message.Status;
                                returnstring.Status = returnstring.Status & ~(1u << 19); //Clear upgrade firmware flag

                                if (tr[1].ToString() == "1")
                                    returnstring.Status = returnstring.Status | (1 << 20);
                                else
                                    returnstring.Status = returnstring.Status & ~(1u << 20);

                                returnstring.SourceIP = new byte[4];
                                returnstring.SourceIP[0] = Convert.ToByte(0);
                                returnstring.SourceIP[1] = Convert.ToByte(0);
                                returnstring.SourceIP[2] = Convert.ToByte(0);
                                returnstring.SourceIP[3] = Convert.ToByte(0);

                                DateTime origintime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                                DateTime currenttime = System.DateTime.Now;
                                TimeSpan ts1 = currenttime.Subtract(origintime);
                                int sec1 = Convert.ToInt32(ts1.TotalSeconds);
                                returnstring.TimeReference = sec1;

                                retbytes = getMessage3Bytes(returnstring);

                                if (!closing) 
                                { 
                                    try 
                                    { 
                                        try { errorLogEntry = errorLogEntry + "UDP Listener - Responding to sensor (old protocol message 3),"; }
                                        catch { }
                                        serverSocket.BeginSendTo(retbytes, 0, retbytes.Length, SocketFlags.None, tmpep2, new AsyncCallback(OnSend), tmpep2); 
                                    } 
                                    catch (Exception ex2) 
                                    { 
                                        try { errorLogEntry = errorLogEntry + "UDP Listener - Error responding to sensor (old protocol message 3),"; }
                                        catch { }
                                        DateTime da = System.DateTime.Now; 
                                        System.IO.TextWriter tw2 = new System.IO.StreamWriter(Application.StartupPath + "\\debugsend_" + da.Day.ToString() + "_" + da.Month.ToString() + "_" + da.Year.ToString() + "_" + da.Hour.ToString() + "_" + da.Minute.ToString() + ".txt", false, System.Text.Encoding.Default); 
                                        tw2.WriteLine("RESPONSE ERROR:"); 
                                        tw2.Write(ex2.Message); 
                                        tw2.Close(); 
                                        tw2.Dispose(); 
                                    } 
                                }
                            }
                        }
                    }

                    // Closes the per-sensor SQL connection that checkMac opened.
                    if (globalclass.useSQL == true && tr != null)
                    {
                        sqlBits.closeConnection(Convert.ToInt32(tr["sensorid"]));
                    }

                    // Update the listenerBusy flag - ensures it goes down in any case
                    try
                    {
                        // Clears the busy flag on every path that reaches the end; a null tr
                        // throws and the catch ignores it.
                        System.Data.OleDb.OleDbCommand rowcmd = new System.Data.OleDb.OleDbCommand("UPDATE sensors set listenerbusy = 0 where sensorid = " + tr["sensorid"].ToString(), globalclass.dbconn);
                        rowcmd.ExecuteNonQuery();
                        rowcmd.Dispose();
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // Rejected datagrams only re-arm the receive with a fresh buffer; a failure is
                    // noted but not retried.
                    receivedBytes = new byte[1400];
                    if (!closing) { try { sendar = serverSocket.BeginReceiveMessageFrom(receivedBytes, 0, receivedBytes.Length, SocketFlags.None, ref epSender, new AsyncCallback(OnReceive), epSender); } catch (Exception ex2) { try { errorLogEntry = errorLogEntry + "UDP Listener - Error Beginning Receive - " + ex2.Message + ","; } catch { } } }
                }

                // One Warning entry per handled datagram with all the collected notes.
                try { eventLog1.WriteEntry(errorLogEntry, System.Diagnostics.EventLogEntryType.Warning); }
                catch { }
            }
        }

        /// <summary>
        /// Completes a send started by OnReceive. On failure it logs, writes a debug file and sets
        /// globalclass.restartlisten, and timer2 then rebuilds the socket.
        /// </summary>
        public void OnSend(IAsyncResult ar)
        {
            try
            {
                // EndSend is used for a send begun with BeginSendTo.
                serverSocket.EndSend(ar);
            }
            catch (Exception ex)
            {
                try { eventLog1.WriteEntry("UDP Listener - Error Sending Message - " + ex.Message, System.Diagnostics.EventLogEntryType.Error); }
                catch { }

                DateTime da = System.DateTime.Now;
                System.IO.TextWriter tw2 = new System.IO.StreamWriter(Application.StartupPath + "\\debug_" + da.Day.ToString() + "_" + da.Month.ToString() + "_" + da.Year.ToString() + "_" + da.Hour.ToString() + "_" + da.Minute.ToString() + ".txt", false, System.Text.Encoding.Default);
                tw2.WriteLine("SEND ERROR:");
                tw2.Write(ex.Message);
                tw2.Close();
                tw2.Dispose();

                globalclass.restartlisten = true;
                timer2.Enabled = true;
            }
        }

        /// <summary>
        /// Validates an old-revision datagram by the MAC at offsets 4 to 9. It returns 1 for the
        /// test MAC, 2 for a known sensor that isn't busy (after marking it busy and opening its
        /// SQL file in SQL mode), and 0 otherwise. A pending recreateData reload happens here
        /// first, and a failed reload shuts the listener down.
        /// </summary>
        public int checkMac(byte[] dataBytes, ref string errorLogEntry)
        {
            int retval = 0;
            // Produces dash-separated hex such as "0A-1B-..."; it is compared in dotted form.
            String mac = System.BitConverter.ToString(dataBytes, 4, 6);

            // The null and empty checks come before the comparison with the test MAC.
            if (globalclass.testmacaddress != "" && globalclass.testmacaddress != null && mac.Replace('-', '.') == globalclass.testmacaddress.ToString())
            {                
                // The test MAC matches once: it is cleared, so later datagrams from that device
                // are checked normally.
                globalclass.testmacaddress = "";
                errorLogEntry = errorLogEntry + "Matched test message mac code,";
                return 1;
            }

            // A pending rebuild is done on the receive thread before the datagram is validated.
            if (globalclass.recreateData == true)
            {
                globalclass.recreateData = false;
                // A failed reload writes a debug file, closes the socket, clears recreateData and
                // hands shutdown to timer1 with restartUDP set.
                if (getSensors() == false)
                {
                    try
                    {
                        errorLogEntry = errorLogEntry + "Error getting sensor information (checkmac),";
                    }
                    catch
                    {
                    }

                    DateTime da = System.DateTime.Now;
                    System.IO.TextWriter tw2 = new System.IO.StreamWriter(Application.StartupPath + "\\debug_" + da.Day.ToString() + "_" + da.Month.ToString() + "_" + da.Year.ToString() + "_" + da.Hour.ToString() + "_" + da.Minute.ToString() + ".txt", false, System.Text.Encoding.Default);
                    tw2.WriteLine("LOAD ERROR:");
                    tw2.Write("Error retrieving sensor data");
                    tw2.Close();
                    tw2.Dispose();

                    try
                    {
                        serverSocket.Close();
                    }
                    catch
                    {
                    }

                    globalclass.recreateData = false;
                    restartUDP = true;
                    timer1.Enabled = true;
                    closing = true;
                    return 0;
                }
            }

            // The sensor id is looked up by dotted MAC.
            System.Data.OleDb.OleDbCommand getid = new System.Data.OleDb.OleDbCommand("SELECT sensorid from sensors where macaddress = @macaddress", globalclass.dbconn);
            getid.Parameters.AddWithValue("@macaddress", mac.Replace("-", "."));

            int sensid = 0;
            // A missing row gives null, which Convert.ToInt32 turns into 0, so unknown MACs fall
            // to the discard branch.
            try { sensid = Convert.ToInt32(getid.ExecuteScalar()); }
            catch (Exception _ex) { Console.WriteLine("Failed to check mac (" + mac + "): " + _ex.Message, System.Diagnostics.EventLogEntryType.Error); try { errorLogEntry = errorLogEntry + "Failed to check mac (" + mac + "): " + _ex.Message; }catch {}  return 0; }
            getid.Dispose();

            if (sensid > 0)
            {
                // Get busy flag
                getid = new System.Data.OleDb.OleDbCommand("SELECT listenerBusy from sensors where sensorid = @sensorid", globalclass.dbconn);
                // The busy flag is read by sensor id.
                getid.Parameters.AddWithValue("@sensorid", sensid);
                byte th = 0;

                // A null flag becomes 0 and counts as not busy.
                try { th = Convert.ToByte(getid.ExecuteScalar()); }
                catch (Exception _ex)
                {
                    Console.WriteLine("Unable to check busy flag " + _ex.Message + ", sensorid: " + sensid + ", mac: " + mac.Replace("-", "."), System.Diagnostics.EventLogEntryType.Error);
                    try
                    { 
                        errorLogEntry = errorLogEntry + "Unable to check busy flag " + _ex.Message + ", sensorid: " + sensid + ", mac: " + mac.Replace("-", ".");
                    } catch {} 
                    
                    return 0; 
                }

                // A busy sensor is refused, so two datagrams from the same sensor are never
                // processed at the same time; OnReceive clears the flag when it finishes.
                if (th == 0)
                {
                    // In SQL mode the sensor's data file connection must open before the sensor is
                    // marked busy; a failure rejects the datagram.
                    if (globalclass.useSQL == true)
                    {
                        bool tmpit = sqlBits.addConnection(sensid, mac);

                        if (tmpit == false)
                        {
                            Console.WriteLine("Unable to open SQL data file, sensorid: " + sensid + ", mac: " + mac.Replace("-", "."), System.Diagnostics.EventLogEntryType.Error);
                            try
                            {
                                errorLogEntry = errorLogEntry + "Unable to open SQL data file, sensorid: " + sensid + ", mac: " + mac.Replace("-", ".");
                            }
                            catch { }
                            return 0;
                        }
                    }

                    // Update the flag
                    getid = new System.Data.OleDb.OleDbCommand("UPDATE sensors set listenerBusy = 1 where sensorid = @sensorid", globalclass.dbconn);
                    // Marks the sensor busy; OnReceive clears this at the end or on its early
                    // returns.
                    getid.Parameters.AddWithValue("@sensorid", sensid);
                    getid.ExecuteNonQuery();
                    retval = 2;
                }
                else
                {
                    try { errorLogEntry = errorLogEntry + "Listener busy"; }
                    catch { }
                    // Busy refusals return 0 and add a note to the log.
                    retval = 0;
                }
            }
            else
            {
                // Unknown MACs are dropped and noted.
                errorLogEntry = errorLogEntry + "Message discarded from mac " + mac.Replace("-", ".");
            }

            return retval;
        }

        /// <summary>
        /// New-revision counterpart of checkMac, reading the MAC at offsets 20 to 25. It doesn't
        /// clear the test MAC, reload sensors, open SQL connections or set the busy flag; a known
        /// sensor simply returns 2.
        /// </summary>
        public int checkMac2(byte[] dataBytes, ref string errorLogEntry)
        {
            int retval = 0;
            String mac = System.BitConverter.ToString(dataBytes, 20, 6);

            // Here the test MAC stays set after a match.
            if (globalclass.testmacaddress != "" && globalclass.testmacaddress != null && mac.Replace('-', '.') == globalclass.testmacaddress.ToString())
            {
                errorLogEntry = errorLogEntry + "Matched test message mac code,";
                return 1;
            }         

            System.Data.OleDb.OleDbCommand getid = new System.Data.OleDb.OleDbCommand("SELECT sensorid from sensors where macaddress = @macaddress", globalclass.dbconn);
            getid.Parameters.AddWithValue("@macaddress", mac.Replace("-", "."));

            int sensid = 0;
            try { sensid = Convert.ToInt32(getid.ExecuteScalar()); }
            catch (Exception _ex) { Console.WriteLine("Failed to check mac (" + mac + "): " + _ex.Message, System.Diagnostics.EventLogEntryType.Error); try { errorLogEntry = errorLogEntry + "Failed to check mac (" + mac + "): " + _ex.Message; } catch { } return 0; }
            getid.Dispose();

            if (sensid > 0)
            {
                // Every known sensor is accepted; the busy flag isn't consulted.
                retval = 2;
            }
            else
            {
                errorLogEntry = errorLogEntry + "Message discarded from mac " + mac.Replace("-", ".");
                retval = 0;
            }

            return retval;
        }

        /// <summary>
        /// Converts Celsius to Fahrenheit rounded to one decimal: 21.5 gives 70.7 and -10 gives 14.
        /// </summary>
        public static double ctof(double c)
        {
            // The second Round leaves the already rounded value unchanged.
            double text9 = System.Math.Round(((1.8 * c) + 32), 1);
            return System.Math.Round(text9, 1);
        }

        /// <summary>
        /// Rounds a decimal string to whole or half units by the value of its fraction digits:
        /// fractions 3 to 7 become ".5", above 7 round the integer part up, and below 3 are
        /// dropped. "70.7" gives "70.5", "70.8" gives "71", "70.2" gives "70".
        /// </summary>
        public string roundit(string valin)
        {
            // The comma test only decides whether to round; the split below is on '.', so callers
            // pass dotted strings.
            if (valin.Replace(",", ".").IndexOf('.') > -1)
            {
                string[] pts = valin.Split('.');
                // The fraction is compared as a whole integer, so "70.25" reads as 25 and rounds
                // up to "71".
                if (Convert.ToInt32(pts[1]) >= 3 && Convert.ToInt32(pts[1]) <= 7)
                {
                    pts[1] = "5";
                    return pts[0] + "." + pts[1];
                }
                else if (Convert.ToInt32(pts[1]) > 7)
                {
                    // For negatives the integer part still goes up: "-3.8" gives "-2".
                    pts[0] = (Convert.ToInt32(pts[0]) + 1).ToString();
                    return pts[0];
                }
                else
                {
                    return pts[0];
                }
            }

            // Strings without a decimal point come back unchanged.
            return valin;
        }

        /// <summary>
        /// Records an old-revision acknowledgement. Status bits 7 to 10 set alarmon, and bit 1
        /// clear sets noprobe. When updated is "2" it sets updated to 3 and stops; otherwise it
        /// decodes the current reading and writes temperature, humidity and error code. It always
        /// ends by subtracting one from packetsProc.
        /// </summary>
        public void setAlarm(message2 header, DataRow sensorInfoRow)
        {
            // The sensors row must exist; a null row throws here.
            string sensid = sensorInfoRow["sensorid"].ToString();
            byte errorval = 0;

            // Update sensor table with alarm value
            System.Data.OleDb.OleDbCommand updatecmd;
            bool alerton = false;
            // Any one of bits 7 to 10 turns the alarm on; status 0x80 alone is enough.
            if ((((header.Status >> 7) & 1) == 1) || (((header.Status >> 8) & 1) == 1) || (((header.Status >> 9) & 1) == 1) || (((header.Status >> 10) & 1) == 1)) alerton = true;
            bool noprobe = false;
            // Bit 1 clear means no probe.
            if (((header.Status >> 1) & 1) == 0) noprobe = true;

            // Update local sensor table
            if (sensorInfoRow[0].ToString() == "2")
            {
                // Previously sent OTA message is confirmed
                DataTable tt = new DataTable();
                // The flags go into the SQL text through bool.ToString, and errorcode is still 0
                // at this point.
                updatecmd = new System.Data.OleDb.OleDbCommand("UPDATE sensors set alarmon = " + alerton + ", resetalarm = 0, noprobe = " + noprobe + ", updated = 3, errorcode = " + errorval + " where sensorid = " + sensid, globalclass.dbconn);
                try { updatecmd.ExecuteNonQuery(); }
                catch { }
                updatecmd.Dispose();
            }
            else
            {
                // Same update without changing updated.
                updatecmd = new System.Data.OleDb.OleDbCommand("UPDATE sensors set alarmon = " + alerton + ", resetalarm = 0, noprobe = " + noprobe + ", errorcode = " + errorval + " where sensorid = " + sensid, globalclass.dbconn);
                try { updatecmd.ExecuteNonQuery(); }
                catch { }
                updatecmd.Dispose();
            }

            // Don't bother updating sensor info or audit tables if sensor pinged for OTA update only (sensorInfoRow[0] = 2)
            if (sensorInfoRow[0].ToString() != "2")
            {
                // Defaults of zero are written when a product gives no humidity.
                float curHum = 0;
                double curTemp = 0;

                // The raw temperature is kept for the sentinel checks below.
                Int16 tempInt16Val = 0;
                bool tempErr = false;

                // Local sensor table update
                if (header.ProductID[2] == 2 && header.ProductID[3] == 1)
                {
                    try
                    {
                        // Product 2,1 is in tenths, so raw 215 gives 21.5.
                        tempInt16Val = BitConverter.ToInt16(header.Data, 0);
                        curTemp = Convert.ToDouble(tempInt16Val, System.Globalization.CultureInfo.InvariantCulture) / 10.0f;
                    }
                    catch
                    {
                        tempErr = true;
                    }
                }
                else if ((header.ProductID[2] == 8 && header.ProductID[3] == 1) || (header.ProductID[2] == 7 && header.ProductID[3] == 1) || (header.ProductID[2] == 6 && header.ProductID[3] == 1))
                {
                    try
                    {
                        // Products 6,1, 7,1 and 8,1 are in hundredths, so raw 2153 gives 21.53.
                        tempInt16Val = BitConverter.ToInt16(header.Data, 0);
                        curTemp = Convert.ToDouble(tempInt16Val, System.Globalization.CultureInfo.InvariantCulture) / 100.0f;

                        if (header.ProductID[2] == 8 && header.ProductID[3] == 1)
                        {
                            // Product 8,1 humidity is a 16-bit value in tenths, so 453 gives 45.3.
                            Int16 tempInt16Val2 = BitConverter.ToInt16(header.Data, 2);
                            curHum = Convert.ToSingle(tempInt16Val2, System.Globalization.CultureInfo.InvariantCulture) / 10.0f;
                        }
                    }
                    catch
                    {
                        tempErr = true;
                    }
                }
                else
                {
                    try
                    {
                        // Other products: temperature in tenths and humidity as a whole byte.
                        tempInt16Val = BitConverter.ToInt16(header.Data, 0);
                        curTemp = Convert.ToDouble(tempInt16Val, System.Globalization.CultureInfo.InvariantCulture) / 10.0f;
                        curHum = header.Data[2];
                    }
                    catch
                    {
                        tempErr = true;                    
                    }
                }

                // Errors in temp or humid reading
                if (tempErr == true)
                {
                    // Set error value using existing error
                    updatecmd = new System.Data.OleDb.OleDbCommand("SELECT errorcode from sensors where sensorid = " + sensid, globalclass.dbconn);
                    try
                    {
                        // A null or unreadable stored code leaves errorval at 0.
                        errorval = Convert.ToByte(updatecmd.ExecuteScalar());
                    }
                    catch
                    {
                    }

                    updatecmd.Dispose();

                    // A decode failure with no earlier error gives 3 for products 2,1, 7,1 and 3,1
                    // and 2 for the rest; an earlier error gives 4.
                    if (errorval == 0)
                    {
                        if ((header.ProductID[2] == 2 && header.ProductID[3] == 1) || (header.ProductID[2] == 7 && header.ProductID[3] == 1) || (header.ProductID[2] == 3 && header.ProductID[3] == 1))
                        {
                            errorval = 3;
                        }
                        else
                        { 
                            errorval = 2;
                        }
                    }
                    else
                    {
                        errorval = 4;
                    }
                }
                else
                {
                    // Pos error value - okay
                    if (tempInt16Val == -32768)
                    {
                        // Raw sentinels map to codes: -32768 gives 1, -32740 gives 2, -32750 gives
                        // 3, any other value below -30000 gives 10, and normal readings keep 0.
                        errorval = 1; 
                    }
                    else if (tempInt16Val == -32740)
                    {
                        errorval = 2; 
                    }
                    else if (tempInt16Val == -32750)
                    {
                        errorval = 3; 
                    }
                    else if (tempInt16Val < -30000)
                    {
                        errorval = 10; 
                    }
                }

                // Save current temp and humid to local sensor table
                updatecmd = new System.Data.OleDb.OleDbCommand("UPDATE sensors set temperature = @temperature, humidity = @humidity, errorcode = @errorcode where sensorid = " + sensid, globalclass.dbconn);
                // The stored temperature is whatever was decoded, including a sentinel scaled like
                // a reading.
                updatecmd.Parameters.AddWithValue("@temperature", Convert.ToSingle(curTemp, System.Globalization.CultureInfo.InvariantCulture));
                updatecmd.Parameters.AddWithValue("@humidity", Convert.ToSingle(curHum, System.Globalization.CultureInfo.InvariantCulture));
                updatecmd.Parameters.AddWithValue("@errorcode", Convert.ToSingle(errorval, System.Globalization.CultureInfo.InvariantCulture));
                try { updatecmd.ExecuteNonQuery(); }
                catch { }
            }
            // Matches the increment OnReceive made when the packet was accepted.
            packetsProc--;
        }

        /// <summary>
        /// Records a new-revision status packet in the sensors table: battery, signal strength,
        /// read and receive times, and for alert types a fixed temperature and the alarm bit.
        /// Nothing is written when the row has no sensor id.
        /// </summary>
        public void saveAlert(packetInfo message, DataRow sensorinforow)
        {
            string sensid = "";
            // A null row leaves sensid empty and skips the update and the decrement.
            try { sensid = sensorinforow["sensorid"].ToString(); }
            catch { }

            if (sensid != "")
            {
                // Battery is a 4-bit field at bits 3 to 6: values 0 to 13 become ten times the
                // value, and 14 and 15 become 100. Status 0x28 gives 5, so 50.
                Int64 batval = ((message.status >> 3) & 15);
                if (batval < 11)
                {
                    batval = batval * 10;
                }
                else if (batval == 11)
                {
                    batval = 110;
                }
                else if (batval == 12)
                {
                    batval = 120;
                }
                else if (batval == 13)
                {
                    batval = 130;
                }
                else
                {
                    batval = 100;
                }

                // Bit 21 is the alarm state; only the alert-type update uses it.
                Int64 inalarm = ((message.status >> 21) & 1);
                System.Data.OleDb.OleDbCommand rowcmd;
                // Types containing "alert" store temperature 10 and the alarm state; others store
                // only battery, signal and times.
                if (sensorinforow["sensortype"].ToString().ToLower().Contains("alert"))
                {
                    rowcmd = new System.Data.OleDb.OleDbCommand("UPDATE sensors set temperature = 10, battery = @batval, rssi = @rssi, maxreaddate = now(), maxrecdate = now(), resetalarm = 0, alarmon = @inalarm where sensorid = @sensorid", globalclass.dbconn);
                }
                else
                {
                    rowcmd = new System.Data.OleDb.OleDbCommand("UPDATE sensors set battery = @batval, rssi = @rssi, maxreaddate = now(), maxrecdate = now(), resetalarm = 0 where sensorid = @sensorid", globalclass.dbconn);
                }
                // OleDb binds parameters by position, not by name, so the values are used in the
                // order they are added.
                rowcmd.Parameters.AddWithValue("@batval", batval);
                // Signal strength is stored times ten: 42 becomes 420.
                rowcmd.Parameters.AddWithValue("@rssi", (message.rssi * 10));
                try { rowcmd.Parameters.AddWithValue("@inalarm", inalarm); }
                catch { }
                rowcmd.Parameters.AddWithValue("@sensorid", sensid);
                rowcmd.ExecuteNonQuery();
                rowcmd.Dispose();

                // Subtracts from packetsProc only when a sensor id was found.
                packetsProc--;
            }
        }

        /// <summary>
        /// Records an old-revision message with no samples: battery, probe state, error code,
        /// signal strength and receive time. Product 48,1 also stores the alarm state, zeroes
        /// temperature and humidity, and sets the read time. It returns false only when the sensor
        /// id is empty.
        /// </summary>
        public bool saveBattery(message1 header, DataRow sensorInfoRow)
        {
            // The sensors row must exist; a null row throws here.
            string sensid = sensorInfoRow["sensorid"].ToString();
            byte errorval = 0;

            if (sensid != "")
            {
                // Get battery value
                Int64 batval = ((header.Status >> 3) & 15);
                // Same battery mapping as saveAlert: 0 to 13 times ten, 14 and 15 give 100.
                if (batval < 11)
                {
                    batval = batval * 10;
                }
                else if (batval == 11)
                {
                    batval = 110;
                }
                else if (batval == 12)
                {
                    batval = 120;
                }
                else if (batval == 13)
                {
                    batval = 130;
                }
                else
                {
                    batval = 100;
                }

                // Set sensor state
                bool noprobe = false;
                System.Data.OleDb.OleDbCommand rowcmd;

                // No probe: error code 3 for products 2,1, 7,1 and 3,1, otherwise 2.
                if (((header.Status >> 1) & 1) == 0)
                {
                    noprobe = true;

                    if ((header.ProductID[2] == 2 && header.ProductID[3] == 1) || (header.ProductID[2] == 7 && header.ProductID[3] == 1) || (header.ProductID[2] == 3 && header.ProductID[3] == 1))
                    {
                        errorval = 3;
                    }
                    else
                    {
                        errorval = 2;
                    }
                }
                else
                {
                    // Not a no probe message, clear erro
                    rowcmd = new System.Data.OleDb.OleDbCommand("SELECT errorcode from sensors where sensorid = " + sensid, globalclass.dbconn);
                    // With a probe present, any stored error becomes 4 and none stays 0.
                    try
                    {
                        errorval = Convert.ToByte(rowcmd.ExecuteScalar());
                    }
                    catch
                    {
                    }

                    rowcmd.Dispose();
                    if (errorval != 0) { errorval = 4; }
                }

                byte check;

                // Product 48,1 reports an alarm state instead of readings.
                if (header.ProductID[2] == 48 && header.ProductID[3] == 1)
                {
                    bool alarmon = false;
                    // Alarm from any of bits 7 to 10, as in setAlarm.
                    if ((((header.Status >> 7) & 1) == 1) || (((header.Status >> 8) & 1) == 1) || (((header.Status >> 9) & 1) == 1) || (((header.Status >> 10) & 1) == 1))
                    {
                        alarmon = true;
                        check = 0;
                        rowcmd = new System.Data.OleDb.OleDbCommand("SELECT resetalarm from sensors where sensorid = " + sensid.ToString(), globalclass.dbconn);
                        try
                        {
                            check = Convert.ToByte(rowcmd.ExecuteScalar());
                        }
                        catch
                        {
                        }

                        rowcmd.Dispose();
                        // A pending reset in the database suppresses the reported alarm.
                        if (check == 1) alarmon = false;
                    }

                    // All values go into the SQL text; booleans are written with bool.ToString.
                    rowcmd = new System.Data.OleDb.OleDbCommand("UPDATE sensors set alarmon = " + alarmon + ", battery = " + batval + ", noprobe = " + noprobe + ", errorcode = " + errorval + ", rssi = " + (header.RSSI * 10).ToString() + ",maxreaddate = now(), maxrecdate = now(), temperature = 0, humidity = 0, resetalarm = 0 where sensorid = " + sensid, globalclass.dbconn);
                    try { rowcmd.ExecuteNonQuery();  }
                    catch { }
                    rowcmd.Dispose();
                }
                else
                {
                    // Other products update only battery, probe, error, signal and receive time,
                    // and keep the last read time.
                    rowcmd = new System.Data.OleDb.OleDbCommand("UPDATE sensors set battery = " + batval + ", noprobe = " + noprobe + ", errorcode = " + errorval + ", rssi = " + (header.RSSI * 10).ToString() + ", maxrecdate = now() where sensorid = " + sensid, globalclass.dbconn);
                    try { rowcmd.ExecuteNonQuery(); }
                    catch { }
                    rowcmd.Dispose();
                }

                // Subtracted only on the success path.
                packetsProc--;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Saves one batch of old-revision samples. A zero sample start first applies pending
        /// settings and restarts the data store. A resend first removes stored samples from that
        /// start onward. The status fields are written, then each sample goes to the .wdf file or
        /// to SQL, and optionally to a copy file; sentinel readings trigger raiseError. It ends
        /// with saveLastReading. It returns false when the store can't be prepared or written.
        /// </summary>
        public bool saveReadings(message1 header, byte[] readings, bool overrideit, ref string errorLogEntry, DataRow sensorInfoRow)
        {
            Int16 minVal = 0;
            float humVal = 0;
            double tempValC = 0;
            DateTime tmpdate = System.DateTime.Now;
            DateTime maxdate = System.DateTime.Now;
            byte openStatus = 0;
            byte sensorErrCode = 0;
            // The sensors row must exist; a null row throws here.
            string sensid = sensorInfoRow["sensorid"].ToString();

            // Notes the sample count in the log.
            try { errorLogEntry = errorLogEntry + "Number of readings: " + header.NoOfSamples.ToString() + ","; }
            catch { }

            // An empty id returns false and notes it.
            if (sensid != "")
            {
                System.Data.OleDb.OleDbCommand tmpcmd;
                // Sample start 0 is where settings from sensorsup are applied and a fresh data
                // store begins.
                if (header.SampleStartNumber == 0)
                {
                    // Counts attempts at createCSV in text mode; SQL mode leaves after one pass.
                    int loops = 0;
                    bool sensorUpdated = false;
                    // Update sensor record from sensorupdate if available
                    while (true)
                    {
                        loops++;

                        // SQL mode copies the pending settings, replaces the SQL data file and
                        // removes oldsensors, then leaves the loop.
                        if (globalclass.useSQL == true)
                        {
                            // Copies every pending setting and label from sensorsup into sensors
                            // and sets updated to 0; with no sensorsup row nothing changes.
                            tmpcmd = new System.Data.OleDb.OleDbCommand("UPDATE sensorsup INNER JOIN sensors ON sensorsup.sensorid = sensors.sensorid SET sensors.tempunit = sensorsup.tempunit, sensors.sensorname = sensorsup.sensorname, sensors.nosamples = sensorsup.nosamples, sensors.tempalarmhold = sensorsup.tempalarmhold, sensors.humidalarmhold = sensorsup.humidalarmhold, sensors.updated = 0, sensors.humidminalarm = sensorsup.humidminalarm, sensors.tempminalarm = sensorsup.tempminalarm, sensors.humidmaxalarm = sensorsup.humidmaxalarm, sensors.tempmaxalarm = sensorsup.tempmaxalarm, sensors.sampleperiod = sensorsup.sampleperiod, sensors.humidmax = sensorsup.humidmax, sensors.humidmin = sensorsup.humidmin, sensors.tempmax = sensorsup.tempmax, sensors.tempmin = sensorsup.tempmin, sensors.tempmin_label = sensorsup.tempmin_label, sensors.tempmax_label = sensorsup.tempmax_label, sensors.humidmin_label = sensorsup.humidmin_label, sensors.humidmax_label = sensorsup.humidmax_label where sensorsup.sensorid = " + sensid, globalclass.dbconn);
                            try
                            {
                                tmpcmd.ExecuteNonQuery();
                            }
                            catch
                            {
                            }
                            tmpcmd.Dispose();

                            // A failed replacement aborts the batch; OnReceive then clears the
                            // busy flag and sends no reply.
                            if (sqlBits.replaceSQLdata(Convert.ToInt32(sensid)) == false)
                            {
                                try
                                {
                                    errorLogEntry = errorLogEntry + "Failed to create new SQL data file " + sensid + ",";
                                }
                                catch
                                {
                                }
                                Console.WriteLine("Failed to create new SQL data file " + sensid);
                                return false;
                            }

                            // Errors from this delete are ignored.
                            tmpcmd = new System.Data.OleDb.OleDbCommand("DELETE from oldsensors where sensorid = " + sensid, globalclass.dbconn);
                            try
                            {
                                tmpcmd.ExecuteNonQuery();
                            }
                            catch
                            {
                            }
                            tmpcmd.Dispose();
                            // Marks that the store was restarted, so the debug copy below is
                            // skipped.
                            sensorUpdated = true;
                            break;
                        }
                        else if (globalclass.createCSV(Convert.ToInt32(sensid), false, true, false, false) == true)
                        {
                            // Text mode runs the same settings copy once createCSV has rebuilt the
                            // file.
                            tmpcmd = new System.Data.OleDb.OleDbCommand("UPDATE sensorsup INNER JOIN sensors ON sensorsup.sensorid = sensors.sensorid SET sensors.tempunit = sensorsup.tempunit, sensors.sensorname = sensorsup.sensorname, sensors.nosamples = sensorsup.nosamples, sensors.tempalarmhold = sensorsup.tempalarmhold, sensors.humidalarmhold = sensorsup.humidalarmhold, sensors.updated = 0, sensors.humidminalarm = sensorsup.humidminalarm, sensors.tempminalarm = sensorsup.tempminalarm, sensors.humidmaxalarm = sensorsup.humidmaxalarm, sensors.tempmaxalarm = sensorsup.tempmaxalarm, sensors.sampleperiod = sensorsup.sampleperiod, sensors.humidmax = sensorsup.humidmax, sensors.humidmin = sensorsup.humidmin, sensors.tempmax = sensorsup.tempmax, sensors.tempmin = sensorsup.tempmin, sensors.tempmin_label = sensorsup.tempmin_label, sensors.tempmax_label = sensorsup.tempmax_label, sensors.humidmin_label = sensorsup.humidmin_label, sensors.humidmax_label = sensorsup.humidmax_label where sensorsup.sensorid = " + sensid, globalclass.dbconn);
                            try
                            {
                                tmpcmd.ExecuteNonQuery();
                            }
                            catch
                            {
                            }
                            tmpcmd.Dispose();

                            tmpcmd = new System.Data.OleDb.OleDbCommand("DELETE from oldsensors where sensorid = " + sensid, globalclass.dbconn);
                            try
                            {
                                tmpcmd.ExecuteNonQuery();
                            }
                            catch
                            {
                            }
                            tmpcmd.Dispose();
                            sensorUpdated = true;
                            break;
                        }
                        else
                        {
                            // After ten failed createCSV attempts the loop gives up, and the batch
                            // is also written to a debug file.
                            if(loops >= 10)
                            {
                                break;
                            }

                            // Error creating CSV file
                            gobuild = false;
                            // timer3 ticks after about one second and sets gobuild; messages are
                            // pumped while waiting.
                            timer3.Enabled = true;
                            do { Application.DoEvents(); } while (gobuild == false);
                            timer3.Enabled = false;
                        }
                    }

                    // Reached only when the store couldn't be restarted.
                    if (!sensorUpdated)
                    {
                        // Use time string / sample period to create date values for each sample
                        if (header.TimeOfSample == 00)
                        {
                            // With no time in the message the first sample is placed at now minus
                            // period times count: a period of 60 s and 10 samples gives now minus
                            // 600 s.
                            tmpdate = tmpdate.AddSeconds(-(header.samplePeriod * header.NoOfSamples));
                        }
                        else
                        {
                            // Otherwise the time counts seconds from the start of 1970, with no
                            // time zone conversion.
                            tmpdate = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                            tmpdate = tmpdate.AddSeconds(header.TimeOfSample);
                        }

                        // Starts before the cutoff are treated as invalid and worked back from
                        // now.
                        if (tmpdate < checkdate)
                        {
                            DateTime now = System.DateTime.Now;
                            tmpdate = now.AddSeconds(-(header.NoOfSamples * header.samplePeriod));
                        }

                        try { eventLog1.WriteEntry("Data Error", System.Diagnostics.EventLogEntryType.Error); }
                        catch { }

                        // Log errors in debug
                        DateTime da = System.DateTime.Now;
                        // Named debug_data_day_month_year_hour_minute.txt and overwritten within
                        // the same minute.
                        System.IO.TextWriter tw2 = new System.IO.StreamWriter(Application.StartupPath + "\\debug_data_" + da.Day.ToString() + "_" + da.Month.ToString() + "_" + da.Year.ToString() + "_" + da.Hour.ToString() + "_" + da.Minute.ToString() + ".txt", false, System.Text.Encoding.Default);
                        tw2.WriteLine("DATA ERROR:");

                        // The per-product loops below decode samples the same way as the main
                        // write loops further down.
                        if ((header.ProductID[2] == 2 && header.ProductID[3] == 1) || (header.ProductID[2] == 4 && header.ProductID[3] == 1) || (header.ProductID[2] == 3 && header.ProductID[3] == 1))
                        {
                            // Two-byte samples in tenths; only values above -3000 degrees are
                            // written.
                            for (int z = 0; z < readings.Length; z = z + 2)
                            {
                                // Save readings
                                try
                                {
                                    string strline = "";

                                    minVal = BitConverter.ToInt16(readings, z);
                                    humVal = 0;
                                    tempValC = Convert.ToDouble(minVal, System.Globalization.CultureInfo.InvariantCulture) / 10.0f;

                                    if (tempValC > -3000)
                                    {
                                        strline = tmpdate.Year + "-" + tmpdate.Month + "-" + tmpdate.Day + " " + tmpdate.Hour + ":" + tmpdate.Minute + ":" + tmpdate.Second + "," + tempValC.ToString().Replace(",", ".") + "," + humVal.ToString().Replace(",", ".") + "," + header.SampleStartNumber.ToString() + "," + maxdate.Year + "-" + maxdate.Month + "-" + maxdate.Day + " " + maxdate.Hour + ":" + maxdate.Minute + ":" + maxdate.Second;
                                        tw2.WriteLine(strline);
                                    }
                                }
                                catch
                                {
                                }

                                // Increment time for next reading/sample
                                tmpdate = tmpdate.AddSeconds(header.samplePeriod);
                            }
                        }
                        else if (header.ProductID[2] == 8 && header.ProductID[3] == 1)
                        {
                            // Product 8,1: four-byte samples, temperature in hundredths and
                            // humidity in tenths.
                            for (int z = 0; z < readings.Length; z = z + 4)
                            {
                                // Save readings
                                try
                                {
                                    string strline = "";

                                    minVal = BitConverter.ToInt16(readings, z);
                                    Int16 tempHum = BitConverter.ToInt16(readings, z+2);
                                    humVal = Convert.ToSingle(tempHum, System.Globalization.CultureInfo.InvariantCulture) / 10.0f;
                                    tempValC = Convert.ToDouble(minVal, System.Globalization.CultureInfo.InvariantCulture) / 100.0f;

                                    strline = tmpdate.Year + "-" + tmpdate.Month + "-" + tmpdate.Day + " " + tmpdate.Hour + ":" + tmpdate.Minute + ":" + tmpdate.Second + "," + tempValC.ToString().Replace(",", ".") + "," + humVal.ToString().Replace(",", ".") + "," + header.SampleStartNumber.ToString() + "," + maxdate.Year + "-" + maxdate.Month + "-" + maxdate.Day + " " + maxdate.Hour + ":" + maxdate.Minute + ":" + maxdate.Second;
                                    tw2.WriteLine(strline);
                                }
                                catch
                                {
                                }

                                // Increment time for next reading/sample
                                tmpdate = tmpdate.AddSeconds(header.samplePeriod);
                            }
                        }
                        else if (header.ProductID[2] == 7 && header.ProductID[3] == 1 || (header.ProductID[2] == 6 && header.ProductID[3] == 1))
                        {
                            // Products 6,1 and 7,1: two-byte samples in hundredths with humidity
                            // 0.
                            for (int z = 0; z < readings.Length; z = z + 2)
                            {
                                // Save readings
                                try
                                {
                                    string strline = "";

                                    minVal = BitConverter.ToInt16(readings, z);
                                    humVal = 0;
                                    tempValC = Convert.ToDouble(minVal, System.Globalization.CultureInfo.InvariantCulture) / 100.0f;

                                    strline = tmpdate.Year + "-" + tmpdate.Month + "-" + tmpdate.Day + " " + tmpdate.Hour + ":" + tmpdate.Minute + ":" + tmpdate.Second + "," + tempValC.ToString().Replace(",", ".") + "," + humVal.ToString().Replace(",", ".") + "," + header.SampleStartNumber.ToString() + "," + maxdate.Year + "-" + maxdate.Month + "-" + maxdate.Day + " " + maxdate.Hour + ":" + maxdate.Minute + ":" + maxdate.Second;
                                    tw2.WriteLine(strline);
                                }
                                catch
                                {
                                }

                                // Increment time for next reading/sample
                                tmpdate = tmpdate.AddSeconds(header.samplePeriod);
                            }
                        }
                        else
                        {
                            // Other products: four-byte samples, temperature in tenths and
                            // humidity in byte 2.
                            for (int z = 0; z < readings.Length; z = z + 4)
                            {
                                // Save readings
                                try
                                {
                                    string strline = "";

                                    minVal = BitConverter.ToInt16(readings, z);
                                    humVal = readings[z + 2];
                                    tempValC = Convert.ToDouble(minVal, System.Globalization.CultureInfo.InvariantCulture) / 10.0f;

                                    strline = tmpdate.Year + "-" + tmpdate.Month + "-" + tmpdate.Day + " " + tmpdate.Hour + ":" + tmpdate.Minute + ":" + tmpdate.Second + "," + tempValC.ToString().Replace(",", ".") + "," + humVal.ToString().Replace(",", ".") + "," + header.SampleStartNumber.ToString() + "," + maxdate.Year + "-" + maxdate.Month + "-" + maxdate.Day + " " + maxdate.Hour + ":" + maxdate.Minute + ":" + maxdate.Second;
                                    tw2.WriteLine(strline);
                                }
                                catch
                                {
                                }
                            }
                        }

                        tw2.Close();
                        tw2.Dispose();
                    }
                }

                // Must remove data post this sample if this is a resend (samplestart < current max samplestart)
                if (sensorInfoRow["maxsamplestart"] != DBNull.Value)
                {
                    // A start number not above the stored maximum is a resend: with 500 stored and
                    // 480 received, samples from 480 onward are removed before this batch is
                    // written again. Equal numbers count as a resend too.
                    if (header.SampleStartNumber <= Convert.ToUInt32(sensorInfoRow["maxsamplestart"]))
                    {
                        // Need to delete records, previous readings will be overwritten
                        if (globalclass.useSQL == true)
                        {
                            // The only parameter is the resend's start number.
                            string[] pnames = new string[1];
                            System.Collections.ArrayList vals = new System.Collections.ArrayList();

                            pnames[0] = "@samplestart";
                            vals.Add(header.SampleStartNumber);

                            // SQL mode deletes readings at or after the resent start; a failure
                            // aborts the batch.
                            bool tn = sqlBits.executeNonQuery("DELETE from readings where samplestart >= @samplestart", pnames, vals, Convert.ToInt32(sensid));

                            if (tn == false)
                            {
                                try
                                {
                                    errorLogEntry = errorLogEntry + "Error deleting rows following re-send,";
                                }
                                catch
                                {
                                }
                                Console.WriteLine("Error deleting rows following re-send");
                                return false;
                            }
                        }
                        else
                        {
                            // Text mode hands the start number to rebuildFile; if that fails the
                            // file is regenerated by createCSV, and if that fails too the listener
                            // shuts down for restart.
                            if (globalclass.rebuildFile(Convert.ToInt32(sensid), header.SampleStartNumber) == false)
                            {
                                // If we can't rewrite the original file sort it from scratch.
                                if (globalclass.createCSV(Convert.ToInt32(sensid), false, true, false, false) == false)
                                {
                                    // Early returns subtract from packetsProc themselves, since
                                    // the final decrement won't run.
                                    packetsProc--;
                                    closing = true;
                                    restartUDP = true;
                                    timer1.Enabled = true;
                                    return false;
                                }
                            }
                        }
                    }
                }

                // The error code stored before this batch; saveLastReading uses it to decide on
                // code 4.
                byte currentErrorVal = 0;
                // True after a valid reading, so a run of error readings calls raiseError only
                // once.
                bool okToDelay = false;

                // A null or unreadable code leaves 0.
                System.Data.OleDb.OleDbCommand findercmd = new System.Data.OleDb.OleDbCommand("SELECT errorcode from sensors where sensorid = " + sensid, globalclass.dbconn);
                try
                {
                    currentErrorVal = Convert.ToByte(findercmd.ExecuteScalar());
                }
                catch
                {
                }
                findercmd.Dispose();

                bool alarmon = false;

                // Readings after a confirmed update (3) end the update cycle by setting updated to
                // 0.
                findercmd = new System.Data.OleDb.OleDbCommand("UPDATE sensors set updated = 0 where sensorid = " + sensid + " and updated = 3", globalclass.dbconn);
                try
                {
                    findercmd.ExecuteNonQuery();
                }
                catch
                {
                }

                // Update sensor table with most recent status update       
                Int64 batval64 = ((header.Status >> 3) & 15u);
                // Same battery mapping as saveBattery.
                if (batval64 < 11)
                {
                    batval64 = batval64 * 10;
                }
                else if (batval64 == 11)
                {
                    batval64 = 110;
                }
                else if (batval64 == 12)
                {
                    batval64 = 120;
                }
                else if (batval64 == 13)
                {
                    batval64 = 130;
                }
                else
                {
                    batval64 = 100;
                }

                // Status bit 18 gives insync -1, otherwise 0.
                string inSync = "0";
                if (((header.Status >> 18) & 1) == 1) { inSync = "-1"; }

                // Bit 1 clear means no probe, as in setAlarm.
                bool noprobe = false;
                if (((header.Status >> 1) & 1u) == 0) noprobe = true;
                // Any of bits 7 to 10 sets the alarm.
                if ((((header.Status >> 7) & 1) == 1) || (((header.Status >> 8) & 1) == 1) || (((header.Status >> 9) & 1) == 1) || (((header.Status >> 10) & 1) == 1)) alarmon = true;          

                // Signal strength times ten, battery, sync, cleared reset, alarm and probe are
                // written in one statement.
                findercmd = new System.Data.OleDb.OleDbCommand("UPDATE sensors set rssi = " + (header.RSSI * 10).ToString() + ", battery = " + batval64 + ", insync = " + inSync + ", resetalarm = 0, alarmon = " + alarmon + ", noprobe = " + noprobe + " where sensorid = " + sensid, globalclass.dbconn);
                try { findercmd.ExecuteNonQuery(); }
                catch { }

                // Use time string / sample period to create date values for each sample
                if (header.TimeOfSample == 00)
                {
                    // The start time is worked out the same way as above, from the current tmpdate
                    // or from the message time.
                    tmpdate = tmpdate.AddSeconds(-(header.samplePeriod * header.NoOfSamples));
                }
                else
                {
                    tmpdate = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                    tmpdate = tmpdate.AddSeconds(header.TimeOfSample);
                }

                // The same cutoff check as above.
                if (tmpdate < checkdate)
                {
                    DateTime now = System.DateTime.Now;
                    tmpdate = now.AddSeconds(-(header.NoOfSamples * header.samplePeriod));
                }

                // Open text file, throw in error if it's not available (shouldn't happen now busy flag in place)
                System.IO.TextWriter tw = null;
                // Holds each formatted line before it is written.
                string rtext;
                // Retry counter reused by the file-open loops and the sample loops.
                int cntr1 = 0;
                
                // Text mode appends to sensor<id>.wdf, trying up to five times with half-second
                // waits; after the fifth failure the batch is abandoned and a shutdown with
                // restart is scheduled.
                if (globalclass.useSQL == false)
                {
                    while (true)
                    {
                        cntr1++;
                        try
                        {
                            tw = new System.IO.StreamWriter(Application.StartupPath + "\\sensor" + sensid + ".wdf", true, System.Text.Encoding.Default);
                            break;
                        }
                        catch
                        {
                            // Counts the failed open attempts.
                            if (cntr1 >= 5)
                            {
                                if (globalclass.useSQL == false && tw != null) { tw.Close(); tw.Dispose(); }
                                packetsProc--;
                                restartUDP = true;
                                timer1.Enabled = true;
                                return false;
                            }
                            else
                            {
                                // Wait .5s
                                System.Threading.Thread.Sleep(500);
                            }
                        }
                    }
                }

                // True only while a copy file is open; every copy write checks it.
                bool dataCopyGood = false;
                System.IO.TextWriter twc = null;

                // If copy wdf file is enabled open it here
                if (globalclass.datacopypath != "")
                {
                    // Copies are named <machine>_instrument<id>_<seconds>.wdf, where seconds are
                    // counted from a fixed reference, so each batch gets its own file.
                    DateTime dmt2 = new DateTime(2000, 1, 1, 0, 0, 0);
                    TimeSpan tspan = System.DateTime.Now - dmt2;
                    int tspan_secs = Convert.ToInt32(tspan.TotalSeconds);
                    dataCopyGood = true;

                    cntr1 = 0;
                    while (true)
                    {
                        cntr1++;
                        try
                        {
                            twc = new System.IO.StreamWriter(globalclass.datacopypath + "\\"+System.Environment.MachineName.ToString()+"_instrument"+sensid+"_"+tspan_secs.ToString()+".wdf", false, System.Text.Encoding.Default);
                            break;
                        }
                        catch
                        {
                            // After five failed opens, datacopypath is cleared, which turns
                            // copying off for later batches too.
                            if (cntr1 >= 5)
                            {
                                globalclass.datacopypath = "";
                                dataCopyGood = false;
                                break;
                            }
                            else
                            {
                                // Wait .5s
                                System.Threading.Thread.Sleep(500);
                            }
                        }
                    }
                }

                if (dataCopyGood)
                {
                    // The copy starts with the sensor configuration text from
                    // Config.getSensorConfig, then gets the same lines as the main file.
                    twc.Write(Config.getSensorConfig(Convert.ToInt32(sensid), header.Status));
                }
             
                // Products 2,1, 3,1 and 4,1: two-byte samples in tenths with humidity 0.
                if ((header.ProductID[2] == 2 && header.ProductID[3] == 1) || (header.ProductID[2] == 4 && header.ProductID[3] == 1) || (header.ProductID[2] == 3 && header.ProductID[3] == 1))
                {
                    cntr1 = 0;
                    for (int z = 0; z < readings.Length; z = z + 2)
                    {
                        // Retries the same sample after an exception, with half-second pauses.
                        // cntr1 counts attempts over the whole batch, including successful ones,
                        // so after five samples the first exception ends the batch.
                        while (true)
                        {
                            cntr1++;
                            try
                            {
                                rtext = "";
                                minVal = BitConverter.ToInt16(readings, z);

                                // Product 3,1 carries an open flag by shifting the raw value by
                                // 15000: raw 15215 becomes 215 (21.5) with the flag set, raw
                                // -15100 becomes -100 (-10.0) with the flag set, and values in
                                // between are left with the flag clear.
                                if (header.ProductID[2] == 3 && header.ProductID[3] == 1) 
                                {
                                    if (minVal < -15000 && minVal > -30000)
                                    {
                                        minVal = Convert.ToInt16(minVal + 15000);
                                        openStatus = 1;
                                    }
                                    else if (minVal > 15000)
                                    {
                                        minVal = Convert.ToInt16(minVal - 15000);
                                        openStatus = 1;
                                    }
                                    else
                                    {
                                        openStatus = 0;
                                    }
                                }

                                humVal = 0;
                                // Raw values of -30000 and below are sensor error sentinels, not
                                // temperatures.
                                if (minVal > -30000)
                                {
                                    okToDelay = true;
                                    tempValC = Convert.ToDouble(minVal, System.Globalization.CultureInfo.InvariantCulture) / 10.0f;

                                    // Line format: read date, temperature, humidity, sample start,
                                    // received date, with unpadded date parts and dots as decimal
                                    // marks; getSensors reads this format back.
                                    rtext = tmpdate.Year + "-" + tmpdate.Month + "-" + tmpdate.Day + " " + tmpdate.Hour + ":" + tmpdate.Minute + ":" + tmpdate.Second + "," + tempValC.ToString().Replace(",", ".") + "," + humVal.ToString().Replace(",", ".") + "," + header.SampleStartNumber.ToString() + "," + maxdate.Year + "-" + maxdate.Month + "-" + maxdate.Day + " " + maxdate.Hour + ":" + maxdate.Minute + ":" + maxdate.Second;
                                    // Product 3,1 adds the open flag as a sixth field.
                                    if (header.ProductID[2] == 3 && header.ProductID[3] == 1) { rtext = rtext + "," + openStatus.ToString(); }
                                    // Text mode writes the line; SQL mode inserts the same values
                                    // as a readings row.
                                    if (globalclass.useSQL == false)
                                    {
                                        tw.WriteLine(rtext);
                                    }
                                    else
                                    {
                                        string[] pnames = new string[5];
                                        System.Collections.ArrayList vals = new System.Collections.ArrayList();

                                        pnames[0] = "@readingdate";
                                        pnames[1] = "@reading1";
                                        pnames[2] = "@reading2";
                                        pnames[3] = "samplestart";
                                        pnames[4] = "sensorid";

                                        vals.Add(tmpdate);
                                        vals.Add(tempValC);
                                        vals.Add(humVal);
                                        vals.Add(header.SampleStartNumber);
                                        vals.Add(Convert.ToInt32(sensid));

                                        // A failed insert is only noted; the batch continues.
                                        bool tn = sqlBits.executeNonQuery("INSERT INTO readings(readingdate,reading1,reading2,samplestart,sensorid) VALUES(@readingdate,@reading1,@reading2,@samplestart,@sensorid)", pnames, vals, Convert.ToInt32(sensid));

                                        if (tn == false)
                                        {
                                            try
                                            {
                                                errorLogEntry = errorLogEntry + "Error inserting readings,";
                                            }
                                            catch
                                            {
                                            }
                                            Console.WriteLine("Error inserting readings");
                                        }
                                    }
                                    // The copy file gets the same line.
                                    if (dataCopyGood) { twc.WriteLine(rtext); }

                                    // A valid sample clears the error code carried to
                                    // saveLastReading.
                                    sensorErrCode = 0;
                                }
                                else
                                {
                                    // Error in temp reading
                                    // Save to local sensor table so server can log it (save only if error val <= 2)

                                    if (minVal == -32768)
                                    {
                                        // Sentinels: -32768 gives 1, -32740 gives 2, -32750 gives
                                        // 3, and any other value gives 10.
                                        sensorErrCode = 1; 
                                    }
                                    else if (minVal == -32740)
                                    {
                                        sensorErrCode = 2; 
                                    }
                                    else if (minVal == -32750)
                                    {
                                        sensorErrCode = 3; 
                                    }
                                    else
                                    {
                                        sensorErrCode = 10; 
                                    }
                             
                                    // raiseError runs for an error at the first sample or for the
                                    // first error after a valid sample. The file is closed first
                                    // because raiseError may rewrite it, and it is reopened
                                    // afterwards.
                                    if (okToDelay || z == 0)
                                    {
                                        if (globalclass.useSQL == false) { tw.Close(); tw.Dispose(); }
                                        // A short pause after closing the file before raiseError
                                        // touches it.
                                        System.Threading.Thread.Sleep(100);

                                        // Raise error system event
                                        if (raiseError(sensid, header, minVal))
                                        {
                                            // Open new file after event raise
                                            if (globalclass.useSQL == false)
                                            {
                                                // Reopening has its own five-try limit; failure ends
                                                // the batch with a restart.
                                                cntr1 = 0;
                                                while (true)
                                                {
                                                    try
                                                    {
                                                        cntr1++;
                                                        tw = new System.IO.StreamWriter(Application.StartupPath + "\\sensor" + sensid + ".wdf", true, System.Text.Encoding.Default);
                                                        break;
                                                    }
                                                    catch (Exception newex)
                                                    {
                                                        if (cntr1 >= 5)
                                                        {
                                                            if (globalclass.useSQL == false) { tw.Close(); tw.Dispose(); }
                                                            packetsProc--;
                                                            restartUDP = true;
                                                            timer1.Enabled = true;
                                                            errorLogEntry = errorLogEntry + "Failed to save readings to text file " + newex.Message.ToString() + ",";
                                                            return false;
                                                        }
                                                        else System.Threading.Thread.Sleep(500); // Wait .5s
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Cleared after any error reading, so further errors before
                                    // the next valid sample don't call raiseError again.
                                    okToDelay = false;
                                }
                            }
                            catch (Exception readex)
                            {
                                // Exceptions while a sample is handled are retried while cntr1 is
                                // below 5.
                                if (cntr1 < 5)
                                {
                                    System.Threading.Thread.Sleep(500);
                                    continue;
                                }
                                // After retries run out: close, release the packet count, schedule
                                // a restart and return false.
                                if (globalclass.useSQL == false) { tw.Close(); tw.Dispose(); }
                                packetsProc--;
                                restartUDP = true;
                                timer1.Enabled = true;
                                errorLogEntry = errorLogEntry + "Failed to save readings to text file " + readex.Message.ToString() + ",";
                                return false;
                            }

                            // Leaves the retry loop once the sample is handled.
                            break;
                        } // While true
                        
                        // Each sample is one period after the previous one.
                        tmpdate = tmpdate.AddSeconds(header.samplePeriod);
                    }

                    // Steps back one period so tmpdate is the last sample's time: start T, period
                    // 60 and 3 samples gives T+180 after the loop, so T+120.
                    tmpdate = tmpdate.AddSeconds(header.samplePeriod - (2 * header.samplePeriod)); // Last reading is current time, not plus readingperiod

                    // Humidity is passed as an int for this group and as a float for the others;
                    // the last raw value decides which update saveLastReading runs.
                    saveLastReading(sensid, header, minVal, tempValC, Convert.ToInt32(humVal), tmpdate, maxdate, noprobe, currentErrorVal, sensorErrCode);
                    // The copy file is closed before the main file.
                    if (dataCopyGood) { twc.Close(); twc.Dispose(); }
                    if (globalclass.useSQL == false) { tw.Close(); tw.Dispose(); }
                }
                else if (header.ProductID[2] == 8 && header.ProductID[3] == 1)
                {
                    // Product 8,1 loop, with the same retry and error handling as above.
                    cntr1 = 0;
                    for (int z = 0; z < readings.Length; z = z + 4)
                    {
                        while (true)
                        {
                            cntr1++;
                            try
                            {
                                rtext = "";
                                // Raw 2153 and 453 give 21.53 degrees and 45.3 percent.
                                minVal = BitConverter.ToInt16(readings, z);
                                Int16 tempHum = BitConverter.ToInt16(readings, z + 2);
                                humVal = Convert.ToSingle(tempHum, System.Globalization.CultureInfo.InvariantCulture) / 10.0f;

                                if (minVal > -30000)
                                {
                                    okToDelay = true;
                                    tempValC = Convert.ToDouble(minVal, System.Globalization.CultureInfo.InvariantCulture) / 100.0f;

                                    rtext = tmpdate.Year + "-" + tmpdate.Month + "-" + tmpdate.Day + " " + tmpdate.Hour + ":" + tmpdate.Minute + ":" + tmpdate.Second + "," + tempValC.ToString().Replace(",", ".") + "," + humVal.ToString().Replace(",", ".") + "," + header.SampleStartNumber.ToString() + "," + maxdate.Year + "-" + maxdate.Month + "-" + maxdate.Day + " " + maxdate.Hour + ":" + maxdate.Minute + ":" + maxdate.Second;

                                    if (globalclass.useSQL == false)
                                    {
                                        tw.WriteLine(rtext);
                                    }
                                    else
                                    {
                                        string[] pnames = new string[5];
                                        System.Collections.ArrayList vals = new System.Collections.ArrayList();

                                        pnames[0] = "@readingdate";
                                        pnames[1] = "@reading1";
                                        pnames[2] = "@reading2";
                                        pnames[3] = "samplestart";
                                        pnames[4] = "sensorid";

                                        vals.Add(tmpdate);
                                        vals.Add(tempValC);
                                        vals.Add(humVal);
                                        vals.Add(header.SampleStartNumber);
                                        vals.Add(Convert.ToInt32(sensid));

                                        bool tn = sqlBits.executeNonQuery("INSERT INTO readings(readingdate,reading1,reading2,samplestart,sensorid) VALUES(@readingdate,@reading1,@reading2,@samplestart,@sensorid)", pnames, vals, Convert.ToInt32(sensid));

                                        if (tn == false)
                                        {
                                            try
                                            {
                                                errorLogEntry = errorLogEntry + "Error inserting readings,";
                                            }
                                            catch
                                            {
                                            }
                                            Console.WriteLine("Error inserting readings");
                                        }
                                    }
                                    if (dataCopyGood) { twc.WriteLine(rtext); }

                                    sensorErrCode = 0;
                                }
                                else
                                {
                                    // Error in temp reading
                                    // Save to local sensor table so server can log it (save only if error val <= 2)
                                    System.Threading.Thread.Sleep(500);
                                    // Same sentinel mapping; this loop pauses half a second before
                                    // it.
                                    if (minVal == -32768)
                                    {
                                        sensorErrCode = 1; 
                                    }
                                    else if (minVal == -32740)
                                    {
                                        sensorErrCode = 2; 
                                    }
                                    else if (minVal == -32750)
                                    {
                                        sensorErrCode = 3; 
                                    }
                                    else
                                    {
                                        sensorErrCode = 10; 
                                    }

                                    // raiseError on the first sample or on the first error after a
                                    // valid one; the file is closed first.
                                    if (okToDelay || z == 0)
                                    {
                                        if (globalclass.useSQL == false) { tw.Close(); tw.Dispose(); }
                                        if (raiseError(sensid, header, minVal))
                                        {
                                            if (globalclass.useSQL == false)
                                            {
                                                cntr1 = 0;
                                                while (true)
                                                {
                                                    try
                                                    {
                                                        cntr1++;
                                                        tw = new System.IO.StreamWriter(Application.StartupPath + "\\sensor" + sensid + ".wdf", true, System.Text.Encoding.Default);
                                                        break;
                                                    }
                                                    catch
                                                    {
                                                        if (cntr1 >= 5)
                                                        {
                                                            if (globalclass.useSQL == false) { tw.Close(); tw.Dispose(); }
                                                            packetsProc--;
                                                            restartUDP = true;
                                                            timer1.Enabled = true;
                                                            errorLogEntry = errorLogEntry + "Error saving readings to text file,";
                                                            return false;
                                                        }
                                                        else System.Threading.Thread.Sleep(500); // Wait .5s
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Cleared so a run of errors calls raiseError once.
                                    okToDelay = false;
                                }
                            }
                            catch
                            {
                                // Shares the batch-wide retry limit.
                                if (cntr1 < 5)
                                {
                                    System.Threading.Thread.Sleep(500);
                                    continue;
                                }
                                if (globalclass.useSQL == false) { tw.Close(); tw.Dispose(); }
                                packetsProc--;
                                restartUDP = true;
                                timer1.Enabled = true;
                                errorLogEntry = errorLogEntry + "Error saving readings to text file,";
                                return false;
                            }
                            break;
                        } // while true
                        // Increment time for next reading/sample
                        tmpdate = tmpdate.AddSeconds(header.samplePeriod);
                    }

                    // Back to the last sample's time.
                    tmpdate = tmpdate.AddSeconds(header.samplePeriod - (2 * header.samplePeriod)); // Last reading is current time, not plus readingperiod

                    // Humidity is passed as a float here.
                    saveLastReading(sensid, header, minVal, tempValC, humVal, tmpdate, maxdate, noprobe, currentErrorVal, sensorErrCode);
                    if (dataCopyGood) { twc.Close(); twc.Dispose(); }
                    if (globalclass.useSQL == false) { tw.Close(); tw.Dispose(); }
                }
                else if (header.ProductID[2] == 7 && header.ProductID[3] == 1 || (header.ProductID[2] == 6 && header.ProductID[3] == 1))
                {
                    // Products 6,1 and 7,1: two-byte samples in hundredths with humidity 0.
                    cntr1 = 0;
                    for (int z = 0; z < readings.Length; z = z + 2)
                    {
                        while (true)
                        {
                            cntr1++;
                            try
                            {
                                rtext = "";
                                minVal = BitConverter.ToInt16(readings, z);
                                humVal = 0;
                                // Same -30000 error threshold.
                                if (minVal > -30000)
                                {
                                    okToDelay = true;
                                    tempValC = Convert.ToDouble(minVal, System.Globalization.CultureInfo.InvariantCulture) / 100.0f;

                                    rtext = tmpdate.Year + "-" + tmpdate.Month + "-" + tmpdate.Day + " " + tmpdate.Hour + ":" + tmpdate.Minute + ":" + tmpdate.Second + "," + tempValC.ToString().Replace(",", ".") + "," + humVal.ToString().Replace(",", ".") + "," + header.SampleStartNumber.ToString() + "," + maxdate.Year + "-" + maxdate.Month + "-" + maxdate.Day + " " + maxdate.Hour + ":" + maxdate.Minute + ":" + maxdate.Second;
                                    if (globalclass.useSQL == false)
                                    {
                                        tw.WriteLine(rtext);
                                    }
                                    else
                                    {
                                        string[] pnames = new string[5];
                                        System.Collections.ArrayList vals = new System.Collections.ArrayList();

                                        pnames[0] = "@readingdate";
                                        pnames[1] = "@reading1";
                                        pnames[2] = "@reading2";
                                        pnames[3] = "samplestart";
                                        pnames[4] = "sensorid";

                                        vals.Add(tmpdate);
                                        vals.Add(tempValC);
                                        vals.Add(humVal);
                                        vals.Add(header.SampleStartNumber);
                                        vals.Add(Convert.ToInt32(sensid));

                                        bool tn = sqlBits.executeNonQuery("INSERT INTO readings(readingdate,reading1,reading2,samplestart,sensorid) VALUES(@readingdate,@reading1,@reading2,@samplestart,@sensorid)", pnames, vals, Convert.ToInt32(sensid));

                                        if (tn == false)
                                        {
                                            try
                                            {
                                                errorLogEntry = errorLogEntry + "Error inserting readings,";
                                            }
                                            catch
                                            {
                                            }
                                            Console.WriteLine("Error inserting readings");
                                        }
                                    }
                                    if (dataCopyGood) { twc.WriteLine(rtext); }
                                    sensorErrCode = 0;
                                }
                                else
                                {
                                    // Error in temp reading
                                    // Save to local sensor table so server can log it (save only if error val <= 2)
                                    System.Threading.Thread.Sleep(500);
                                    if (minVal == -32768)
                                    {
                                        sensorErrCode = 1; 
                                    }
                                    else if (minVal == -32740)
                                    {
                                        sensorErrCode = 2; 
                                    }
                                    else if (minVal == -32750)
                                    {
                                        sensorErrCode = 3; 
                                    }
                                    else
                                    {
                                        sensorErrCode = 10; 
                                    }

                                    if (okToDelay || z == 0)
                                    {
                                        if (globalclass.useSQL == false) { tw.Close(); tw.Dispose(); }
                                        if (raiseError(sensid, header, minVal))
                                        {
                                            if (globalclass.useSQL == false)
                                            {
                                                cntr1 = 0;
                                                while (true)
                                                {
                                                    try
                                                    {
                                                        cntr1++;
                                                        tw = new System.IO.StreamWriter(Application.StartupPath + "\\sensor" + sensid + ".wdf", true, System.Text.Encoding.Default);
                                                        break;
                                                    }
                                                    catch (Exception newex)
                                                    {
                                                        if (cntr1 >= 5)
                                                        {
                                                            if (globalclass.useSQL == false) { tw.Close(); tw.Dispose(); }
                                                            packetsProc--;
                                                            restartUDP = true;
                                                            timer1.Enabled = true;
                                                            errorLogEntry = errorLogEntry + "Error saving readings to text file " + newex.Message.ToString() + ",";
                                                            return false;
                                                        }
                                                        else System.Threading.Thread.Sleep(500); // Wait .5s
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    okToDelay = false;
                                }
                            }
                            catch (Exception readex)
                            {
                                if (cntr1 < 5)
                                {
                                    System.Threading.Thread.Sleep(500);
                                    continue;
                                }
                                if (globalclass.useSQL == false) { tw.Close(); tw.Dispose(); }
                                packetsProc--;
                                restartUDP = true;
                                timer1.Enabled = true;
                                errorLogEntry = errorLogEntry + "Error saving readings to text file " + readex.Message.ToString() + ",";
                                return false;
                            }
                            break;
                        } // while true
                        // Increment time for next reading/sample
                        tmpdate = tmpdate.AddSeconds(header.samplePeriod);
                    } // Next reading

                    // Back to the last sample's time.
                    tmpdate = tmpdate.AddSeconds(header.samplePeriod - (2 * header.samplePeriod)); // Last reading is current time, not plus readingperiod

                    // Writes the last values to sensors.
                    saveLastReading(sensid, header, minVal, tempValC, humVal, tmpdate, maxdate, noprobe, currentErrorVal, sensorErrCode);
                    if (dataCopyGood) { twc.Close(); twc.Dispose(); }
                    if (globalclass.useSQL == false) { tw.Close(); tw.Dispose(); }
                }
                else // Original (Ethernet GSM) products
                {
                    // Other products: four-byte samples, temperature in tenths and humidity in
                    // byte 2; byte 3 isn't read.
                    cntr1 = 0;
                    for (int z = 0; z < readings.Length; z = z + 4)
                    {
                        while (true)
                        {
                            cntr1++;
                            try
                            {
                                rtext = "";
                                // Raw 215 with humidity byte 45 gives 21.5 degrees and 45 percent.
                                minVal = BitConverter.ToInt16(readings, z);
                                humVal = readings[z + 2];

                                if (minVal > -30000)
                                {
                                    okToDelay = true;
                                    tempValC = Convert.ToDouble(minVal, System.Globalization.CultureInfo.InvariantCulture) / 10.0f;

                                    rtext = tmpdate.Year + "-" + tmpdate.Month + "-" + tmpdate.Day + " " + tmpdate.Hour + ":" + tmpdate.Minute + ":" + tmpdate.Second + "," + tempValC.ToString().Replace(",", ".") + "," + humVal.ToString().Replace(",", ".") + "," + header.SampleStartNumber.ToString() + "," + maxdate.Year + "-" + maxdate.Month + "-" + maxdate.Day + " " + maxdate.Hour + ":" + maxdate.Minute + ":" + maxdate.Second;
                                    if (globalclass.useSQL == false)
                                    {
                                        tw.WriteLine(rtext);
                                    }
                                    else
                                    {
                                        string[] pnames = new string[5];
                                        System.Collections.ArrayList vals = new System.Collections.ArrayList();

                                        pnames[0] = "@readingdate";
                                        pnames[1] = "@reading1";
                                        pnames[2] = "@reading2";
                                        pnames[3] = "samplestart";
                                        pnames[4] = "sensorid";

                                        vals.Add(tmpdate);
                                        vals.Add(tempValC);
                                        vals.Add(humVal);
                                        vals.Add(header.SampleStartNumber);
                                        vals.Add(Convert.ToInt32(sensid));

                                        bool tn = sqlBits.executeNonQuery("INSERT INTO readings(readingdate,reading1,reading2,samplestart,sensorid) VALUES(@readingdate,@reading1,@reading2,@samplestart,@sensorid)", pnames, vals, Convert.ToInt32(sensid));

                                        if (tn == false)
                                        {
                                            try
                                            {
                                                errorLogEntry = errorLogEntry + "Error inserting readings,";
                                            }
                                            catch
                                            {
                                            }
                                            Console.WriteLine("Error inserting readings");
                                        }
                                    }
                                    if (dataCopyGood) { twc.WriteLine(rtext); }

                                    sensorErrCode = 0;
                                }
                                else
                                {
                                    // Error in temp reading
                                    // Save to local sensor table so server can log it (save only if error val <= 2)
                                    System.Threading.Thread.Sleep(500);
                                    if (minVal == -32768)
                                    {
                                        sensorErrCode = 1; 
                                    }
                                    else if (minVal == -32740)
                                    {
                                        sensorErrCode = 2; 
                                    }
                                    else if (minVal == -32750)
                                    {
                                        sensorErrCode = 3; 
                                    }
                                    else
                                    {
                                        sensorErrCode = 10; 
                                    }

                                    if (okToDelay || z == 0)
                                    {
                                        if (globalclass.useSQL == false) { tw.Close(); tw.Dispose(); }
                                        if (raiseError(sensid, header, minVal))
                                        {
                                            if (globalclass.useSQL == false)
                                            {
                                                cntr1 = 0;
                                                while (true)
                                                {
                                                    try
                                                    {
                                                        cntr1++;
                                                        tw = new System.IO.StreamWriter(Application.StartupPath + "\\sensor" + sensid + ".wdf", true, System.Text.Encoding.Default);
                                                        break;
                                                    }
                                                    catch (Exception newex)
                                                    {
                                                        if (cntr1 >= 5)
                                                        {
                                                            if (globalclass.useSQL == false) { tw.Close(); tw.Dispose(); }
                                                            packetsProc--;
                                                            restartUDP = true;
                                                            timer1.Enabled = true;
                                                            errorLogEntry = errorLogEntry + "Error saving readings to text file " + newex.Message.ToString() + ",";
                                                            return false;
                                                        }
                                                        else System.Threading.Thread.Sleep(500); // Wait .5s
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    okToDelay = false;
                                }
                            }
                            catch (Exception readex)
                            {
                                if (cntr1 < 5)
                                {
                                    System.Threading.Thread.Sleep(500);
                                    continue;
                                }
                                if (globalclass.useSQL == false) { tw.Close(); tw.Dispose(); }
                                packetsProc--;
                                restartUDP = true;
                                timer1.Enabled = true;
                                errorLogEntry = errorLogEntry + "Error saving readings to text file " + readex.Message.ToString() + ",";
                                return false;
                            }
                            break;
                        } // while true
                        // Increment time for next reading/sample
                        tmpdate = tmpdate.AddSeconds(header.samplePeriod);
                    } // Next reading

                    // Back to the last sample's time.
                    tmpdate = tmpdate.AddSeconds(header.samplePeriod - (2 * header.samplePeriod)); // Last reading is current time, not plus readingperiod

                    // Humidity is passed as an int for this group.
                    saveLastReading(sensid, header, minVal, tempValC, Convert.ToInt32(humVal), tmpdate, maxdate, noprobe, currentErrorVal, sensorErrCode);
                    if (dataCopyGood) { twc.Close(); twc.Dispose(); }
                    if (globalclass.useSQL == false) { tw.Close(); tw.Dispose(); }
                }       
            }
            else
            {
                // Only reached when the sensor id is empty.
                try { errorLogEntry = errorLogEntry + "Unable to locate sensorid,"; }
                catch { }
                return false;
            }

            // Subtracted once per successful batch.
            packetsProc--;
            return true;
        }

        /// <summary>
        /// Writes the batch's last reading and error code to sensors. A probe that is present, a
        /// stored code of 2 or 3 and an erroring last sample give 4. No probe with a valid last
        /// sample gives 3 for products 2,1, 7,1 and 3,1, otherwise 2. A valid last sample updates
        /// temperature, humidity and read date; an error sample only updates receive date, sample
        /// start and error code.
        /// </summary>
        private void saveLastReading(string sensid, message1 header, Int16 minVal, double tempValC, object humidity, DateTime readDate, DateTime recDate, bool noprobe, byte currentErrorVal, byte sensorErrCode)
        {
            // Work out error code for the last reading
            if (!noprobe && (currentErrorVal == 2 || currentErrorVal == 3) && sensorErrCode != 0)
            {
                // This case keeps the error marked while the earlier probe error clears.
                sensorErrCode = 4;
            }
            else if (noprobe && sensorErrCode == 0)
            {
                // The same product split as in setAlarm and saveBattery.
                if ((header.ProductID[2] == 2 && header.ProductID[3] == 1) || (header.ProductID[2] == 7 && header.ProductID[3] == 1) || (header.ProductID[2] == 3 && header.ProductID[3] == 1))
                {
                    sensorErrCode = 3;
                }
                else
                {
                    sensorErrCode = 2;
                }
            }

            System.Data.OleDb.OleDbCommand lastcmd;
            // minVal is the last raw sample; sentinels at or below -30000 keep the previous
            // temperature.
            if (minVal > -30000)
            {
                lastcmd = new System.Data.OleDb.OleDbCommand("UPDATE sensors set temperature = @temperature, humidity = @humidity, maxreaddate = @maxreaddate, maxrecdate = @maxrecdate, maxsamplestart = @maxsamplestart, errorcode = @errorcode where sensorid = " + sensid, globalclass.dbconn);
                lastcmd.Parameters.AddWithValue("@temperature", Convert.ToSingle(tempValC, System.Globalization.CultureInfo.InvariantCulture));
                lastcmd.Parameters.AddWithValue("@humidity", humidity);
                // Dates are passed as text: the culture's short date plus an unpadded H:M:S time.
                lastcmd.Parameters.AddWithValue("@maxreaddate", readDate.ToShortDateString() + " " + readDate.Hour.ToString() + ":" + readDate.Minute.ToString() + ":" + readDate.Second.ToString());
                lastcmd.Parameters.AddWithValue("@maxrecdate", recDate.ToShortDateString() + " " + recDate.Hour.ToString() + ":" + recDate.Minute.ToString() + ":" + recDate.Second.ToString());
                lastcmd.Parameters.AddWithValue("@maxsamplestart", header.SampleStartNumber);
                lastcmd.Parameters.AddWithValue("@errorcode", sensorErrCode);
            }
            else
            {
                // Only the receive date, sample start and error code change.
                lastcmd = new System.Data.OleDb.OleDbCommand("UPDATE sensors set maxrecdate = @maxrecdate, maxsamplestart = @maxsamplestart, errorcode = @errorcode where sensorid = " + sensid, globalclass.dbconn);
                lastcmd.Parameters.AddWithValue("@maxrecdate", recDate.ToShortDateString() + " " + recDate.Hour.ToString() + ":" + recDate.Minute.ToString() + ":" + recDate.Second.ToString());
                lastcmd.Parameters.AddWithValue("@maxsamplestart", header.SampleStartNumber);
                lastcmd.Parameters.AddWithValue("@errorcode", sensorErrCode);
            }

            // A failed update is ignored.
            try { lastcmd.ExecuteNonQuery(); }
            catch { }
            lastcmd.Dispose();
        }

        /// <summary>
        /// Called when a sample reports a sensor error. In SQL mode it returns the result of
        /// replacing the sensor's SQL data file. In text mode it regenerates the file with
        /// createCSV, trying up to ten times with one-second pauses, and returns true even if every
        /// attempt fails. header and rawTemperature aren't used.
        /// </summary>
        private bool raiseError(string sensorid, message1 header, Int16 rawTemperature)
        {
            if (globalclass.useSQL == true)
            {
                // A false return makes the caller skip reopening the text file, which SQL mode
                // doesn't use anyway.
                return sqlBits.replaceSQLdata(Convert.ToInt32(sensorid));
            }

            try { eventLog1.WriteEntry("Within Raise Error Event", System.Diagnostics.EventLogEntryType.Error); }
            catch { }

            // Counts createCSV attempts.
            int countr = 0;

            while (true)
            {
                countr++;
                if (globalclass.createCSV(Convert.ToInt32(sensorid), false, true, false, false) == true)
                {
                    break;
                }
                else
                {
                    // Gives up after ten attempts but still returns true, so the caller reopens
                    // the file.
                    if (countr >= 10) break;
                    // Waits one timer3 tick, pumping messages meanwhile.
                    gobuild = false;
                    timer3.Enabled = true;
                    do { Application.DoEvents(); } while (gobuild == false);
                    timer3.Enabled = false;
                }
            }

            return true;
        }

        /// <summary>
        /// Refreshes hostips and subnets from every interface that is up, keeping addresses whose
        /// IPv4 mask is neither null nor 0.0.0.0. The arrays are replaced only when at least one
        /// address is found, so an empty scan keeps the previous lists.
        /// </summary>
        public void lookupips()
        {
            try
            {
                // Each entry is stored as "address,mask" and split again below.
                System.Collections.ArrayList aa = new System.Collections.ArrayList();
                foreach (System.Net.NetworkInformation.NetworkInterface netif in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (netif.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up)
                    {
                        System.Net.NetworkInformation.IPInterfaceProperties ipProps = netif.GetIPProperties();

                        foreach (System.Net.NetworkInformation.UnicastIPAddressInformation addr in ipProps.UnicastAddresses)
                        {
                            // Addresses with a null or all-zero mask are skipped.
                            if (addr.IPv4Mask != null)
                            {
                                if (addr.IPv4Mask.ToString() != "0.0.0.0")
                                {
                                    aa.Add(addr.Address.ToString() + "," + addr.IPv4Mask.ToString());
                                }
                            }
                        }
                    }
                }

                if (aa.Count > 0)
                {
                    hostips = new string[aa.Count];
                    subnets = new string[aa.Count];

                    for (int i = 0; i < aa.Count; i++)
                    {
                        string[] tmps = aa[i].ToString().Split(',');
                        hostips[i] = tmps[0];
                        subnets[i] = tmps[1];
                    }
                }
            }
            catch
            {
                // Shows a message box on failure, even when called from the receive thread.
                MessageBox.Show("Error finding IP");
            }
        }

        /// <summary>
        /// Sets busy to 0 on every loggers row that isn't deleted.
        /// </summary>
        public void resetBusy()
        {
            //Data view that returns rows that haven't been deleted.
            DataView dv7 = new DataView(loggers);
            // CurrentRows leaves out deleted rows, whose fields can't be written.
            dv7.RowStateFilter = DataViewRowState.CurrentRows;
            DataRow tmpdr = null;
            for (int i = 0; i < dv7.Count; i++)
            {
                tmpdr = dv7[i].Row;
                tmpdr.BeginEdit();
                tmpdr[7] = 0;
                tmpdr.EndEdit();
            }
            dv7.Dispose();
        }

        /// <summary>
        /// Shutdown: it runs once, waits for packets in progress (at most about ten seconds through
        /// timeOutTimer), sets safe_to_close to 1, closes the socket with half-second pauses around
        /// it, and hands restartUDP to the parent's hidelistener.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Tells FormClosing that draining has already been done.
            forceClose = true;
            timeOutTimer.Enabled = true;
            timer1.Enabled = false;
            closing = true;

            // DoEvents lets timeOutTimer fire and set packetsProc to zero.
            do
            {
                Application.DoEvents();
            } while (packetsProc > 0);

            // This update isn't wrapped in a try.
            System.Data.OleDb.OleDbCommand itcmd = new System.Data.OleDb.OleDbCommand("UPDATE closing set safe_to_close = 1", globalclass.dbconn);
            itcmd.ExecuteNonQuery();
            itcmd.Dispose();
            timeOutTimer.Enabled = false;

            // Pause before the socket is closed.
            System.Threading.Thread.Sleep(500);

            try
            {
                // Close may fail if the socket is already closed; the error is ignored.
                serverSocket.Close();
            }
            catch
            {
            }

            System.Threading.Thread.Sleep(500);

            // The parent decides, using restartUDP, whether to start a new listener.
            m_parent.hidelistener(restartUDP);
        }

        /// <summary>
        /// Decodes the 44-byte old-revision readings header by fixed offsets. Multi-byte fields go
        /// through BitConverter, so they are read in the host's byte order. Byte 31 and bytes 42
        /// and 43 aren't read.
        /// </summary>
        private message1 fromMessage1Bytes(byte[] arr)
        {
            message1 str = new message1();

            str.ProductID = new byte[4];
            str.ProductID[0] = arr[0];
            str.ProductID[1] = arr[1];
            str.ProductID[2] = arr[2];
            str.ProductID[3] = arr[3];

            str.SourceId = new byte[6];
            str.SourceId[0] = arr[4];
            str.SourceId[1] = arr[5];
            str.SourceId[2] = arr[6];
            str.SourceId[3] = arr[7];
            str.SourceId[4] = arr[8];
            str.SourceId[5] = arr[9];

            str.MessageType = arr[10];
            str.MessageNumber = arr[11];

            // Status is bytes 12 to 15; later code reads battery from bits 3 to 6, probe from bit
            // 1, alarms from bits 7 to 10 and sync from bit 18.
            str.Status = BitConverter.ToUInt32(arr, 12);

            // Hex text of bytes 16 to 27, not the name's characters.
            str.SensorName = BitConverter.ToString(arr, 16, 12).Trim();
            str.samplePeriod = BitConverter.ToUInt16(arr, 28);
            str.RSSI = arr[30];
            // Sample start at 32, time at 36 and count at 40.
            str.SampleStartNumber = BitConverter.ToUInt32(arr, 32);
            str.TimeOfSample = BitConverter.ToInt32(arr, 36);
            str.NoOfSamples = BitConverter.ToUInt16(arr, 40);

            return str;
        }

        /// <summary>
        /// Decodes the old-revision acknowledgement: the same first 16 bytes as message1, four
        /// reading bytes at 16 to 19 and the alarm limits at 20 to 25.
        /// </summary>
        private message2 fromMessage2Bytes(byte[] arr)
        {
            message2 str = new message2();

            str.ProductID = new byte[4];
            str.ProductID[0] = arr[0];
            str.ProductID[1] = arr[1];
            str.ProductID[2] = arr[2];
            str.ProductID[3] = arr[3];

            str.SourceId = new byte[6];
            str.SourceId[0] = arr[4];
            str.SourceId[1] = arr[5];
            str.SourceId[2] = arr[6];
            str.SourceId[3] = arr[7];
            str.SourceId[4] = arr[8];
            str.SourceId[5] = arr[9];

            str.MessageType = arr[10];
            str.MessageNumber = arr[11];

            str.Status = BitConverter.ToUInt32(arr, 12);

            // The four reading bytes are copied for setAlarm to decode by product.
            str.Data = new byte[4];
            str.Data[0] = arr[16];
            str.Data[1] = arr[17];
            str.Data[2] = arr[18];
            str.Data[3] = arr[19];

            // Signed 16-bit limits at 20 and 22, one byte each for humidity at 24 and 25.
            str.TempHighAlarm = BitConverter.ToInt16(arr, 20);
            str.TempLowAlarm = BitConverter.ToInt16(arr, 22);
            str.HumidHighAlarm = arr[24];
            str.HumidLowAlarm = arr[25];

            return str;
        }

        /// <summary>
        /// Lays out a 24-byte acknowledgement with every multi-byte field little-endian by explicit
        /// shifts, whatever the host order. Byte 10 is always 3, whatever MessageType holds.
        /// </summary>
        private byte[] getMessage3Bytes(message3 str)
        {
            // Fixed size: 4 + 6 + 1 + 1 + 4 + 4 + 4 = 24.
            int count = 24;
            byte[] temparr = new byte[count];

            temparr[0] = str.ProductID[0];
            temparr[1] = str.ProductID[1];
            temparr[2] = str.ProductID[2];
            temparr[3] = str.ProductID[3];

            temparr[4] = str.TargetID[0];
            temparr[5] = str.TargetID[1];
            temparr[6] = str.TargetID[2];
            temparr[7] = str.TargetID[3];
            temparr[8] = str.TargetID[4];
            temparr[9] = str.TargetID[5];

            temparr[10] = 3;
            temparr[11] = str.MessageNumber;

            // Status 0x00120004 becomes bytes 04 00 12 00.
            temparr[12] = (byte)(str.Status);
            temparr[13] = (byte)(str.Status >> 8);
            temparr[14] = (byte)(str.Status >> 16);
            temparr[15] = (byte)(str.Status >> 24);

            temparr[16] = str.SourceIP[0];
            temparr[17] = str.SourceIP[1];
            temparr[18] = str.SourceIP[2];
            temparr[19] = str.SourceIP[3];

            // The time reference is split the same way, low byte first.
            temparr[20] = (byte)(str.TimeReference);
            temparr[21] = (byte)(str.TimeReference >> 8);
            temparr[22] = (byte)(str.TimeReference >> 16);
            temparr[23] = (byte)(str.TimeReference >> 24);

            return temparr;
        }

        /// <summary>
        /// Lays out the 46-byte configuration reply: the 24 acknowledgement bytes, a 12-byte name,
        /// then period, rate and alarm limits, all little-endian. Unlike getMessage3Bytes it writes
        /// MessageType as given.
        /// </summary>
        private byte[] getMessage4Bytes(message4 str)
        {
            // 24 + 12 + 2 + 2 + 2 + 2 + 1 + 1 = 46.
            int count = 46;
            byte[] temparr = new byte[count];

            temparr[0] = str.ProductID[0];
            temparr[1] = str.ProductID[1];
            temparr[2] = str.ProductID[2];
            temparr[3] = str.ProductID[3];

            temparr[4] = str.TargetID[0];
            temparr[5] = str.TargetID[1];
            temparr[6] = str.TargetID[2];
            temparr[7] = str.TargetID[3];
            temparr[8] = str.TargetID[4];
            temparr[9] = str.TargetID[5];

            temparr[10] = str.MessageType;
            temparr[11] = str.MessageNumber;

            temparr[12] = (byte)(str.Status);
            temparr[13] = (byte)(str.Status >> 8);
            temparr[14] = (byte)(str.Status >> 16);
            temparr[15] = (byte)(str.Status >> 24);

            temparr[16] = str.SourceIP[0];
            temparr[17] = str.SourceIP[1];
            temparr[18] = str.SourceIP[2];
            temparr[19] = str.SourceIP[3];

            temparr[20] = (byte)(str.TimeReference);
            temparr[21] = (byte)(str.TimeReference >> 8);
            temparr[22] = (byte)(str.TimeReference >> 16);
            temparr[23] = (byte)(str.TimeReference >> 24);

            // SensorName must have at least 12 bytes.
            temparr[24] = str.SensorName[0];
            temparr[25] = str.SensorName[1];
            temparr[26] = str.SensorName[2];
            temparr[27] = str.SensorName[3];
            temparr[28] = str.SensorName[4];
            temparr[29] = str.SensorName[5];
            temparr[30] = str.SensorName[6];
            temparr[31] = str.SensorName[7];
            temparr[32] = str.SensorName[8];
            temparr[33] = str.SensorName[9];
            temparr[34] = str.SensorName[10];
            temparr[35] = str.SensorName[11];

            temparr[36] = (byte)(str.SamplePeriod);
            temparr[37] = (byte)(str.SamplePeriod >> 8);

            temparr[38] = (byte)(str.TxRate);
            temparr[39] = (byte)(str.TxRate >> 8);

            // Negative limits come out in two's complement: -50 is 0xFFCE, written CE FF.
            temparr[40] = (byte)(str.TempHighAlarm);
            temparr[41] = (byte)(str.TempHighAlarm >> 8);

            temparr[42] = (byte)(str.TempLowAlarm);
            temparr[43] = (byte)(str.TempLowAlarm >> 8);

            temparr[44] = str.HumidHighAlarm;
            temparr[45] = str.HumidLowAlarm;

            return temparr;
        }

        /// <summary>
        /// Lays out the 56-byte message5: message4's 46 bytes, then four 16-bit delays, the probe
        /// selection and the audit byte.
        /// </summary>
        private byte[] getMessage5Bytes(message5 str)
        {
            // 46 + 8 + 1 + 1 = 56.
            int count = 56;
            byte[] temparr = new byte[count];

            temparr[0] = str.ProductID[0];
            temparr[1] = str.ProductID[1];
            temparr[2] = str.ProductID[2];
            temparr[3] = str.ProductID[3];

            temparr[4] = str.TargetID[0];
            temparr[5] = str.TargetID[1];
            temparr[6] = str.TargetID[2];
            temparr[7] = str.TargetID[3];
            temparr[8] = str.TargetID[4];
            temparr[9] = str.TargetID[5];

            temparr[10] = str.MessageType;
            temparr[11] = str.MessageNumber;

            temparr[12] = (byte)(str.Status);
            temparr[13] = (byte)(str.Status >> 8);
            temparr[14] = (byte)(str.Status >> 16);
            temparr[15] = (byte)(str.Status >> 24);

            temparr[16] = str.SourceIP[0];
            temparr[17] = str.SourceIP[1];
            temparr[18] = str.SourceIP[2];
            temparr[19] = str.SourceIP[3];

            temparr[20] = (byte)(str.TimeReference);
            temparr[21] = (byte)(str.TimeReference >> 8);
            temparr[22] = (byte)(str.TimeReference >> 16);
            temparr[23] = (byte)(str.TimeReference >> 24);

            temparr[24] = str.SensorName[0];
            temparr[25] = str.SensorName[1];
            temparr[26] = str.SensorName[2];
            temparr[27] = str.SensorName[3];
            temparr[28] = str.SensorName[4];
            temparr[29] = str.SensorName[5];
            temparr[30] = str.SensorName[6];
            temparr[31] = str.SensorName[7];
            temparr[32] = str.SensorName[8];
            temparr[33] = str.SensorName[9];
            temparr[34] = str.SensorName[10];
            temparr[35] = str.SensorName[11];

            temparr[36] = (byte)(str.SamplePeriod);
            temparr[37] = (byte)(str.SamplePeriod >> 8);

            temparr[38] = (byte)(str.TxRate);
            temparr[39] = (byte)(str.TxRate >> 8);

            temparr[40] = (byte)(str.TempHighAlarm);
            temparr[41] = (byte)(str.TempHighAlarm >> 8);

            temparr[42] = (byte)(str.TempLowAlarm);
            temparr[43] = (byte)(str.TempLowAlarm >> 8);

            temparr[44] = str.HumidHighAlarm;
            temparr[45] = str.HumidLowAlarm;

            // Each delay is low byte first; 300 seconds becomes 2C 01.
            temparr[46] = (byte)(str.TempHighAlarmDelay);
            temparr[47] = (byte)(str.TempHighAlarmDelay >> 8);

            temparr[48] = (byte)(str.TempLowAlarmDelay);
            temparr[49] = (byte)(str.TempLowAlarmDelay >> 8);

            temparr[50] = (byte)(str.HumidHighAlarmDelay);
            temparr[51] = (byte)(str.HumidHighAlarmDelay >> 8);

            temparr[52] = (byte)(str.HumidLowAlarmDelay);
            temparr[53] = (byte)(str.HumidLowAlarmDelay >> 8);

            // Probe and audit take the last two bytes.
            temparr[54] = str.ProbeSelection;
            temparr[55] = str.audit;

            return temparr;
        }

        /// <summary>
        /// Rebuilds the socket after a send failure. It stops callbacks, closes the old socket,
        /// then creates, binds and arms a new one with up to three tries. If all fail it waits a
        /// second and restarts the whole application. It then resumes processing and clears
        /// restartlisten.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            // Set by OnSend; the tick does nothing otherwise, and timer2 stays enabled until a
            // restart runs.
            if (globalclass.restartlisten == true)
            {
                timer2.Enabled = false;
                // Stops OnReceive from starting work while the socket is replaced.
                closing = true;

                byte t = 0;
                // Close is tried up to three times; the loop then continues whether or not it
                // worked.
                while (true)
                {
                    // Paranoid about leaving this open if it's still available
                    try
                    {
                        // Close is attempted on the socket being replaced, even if it may already
                        // be closed.
                        serverSocket.Close();
                    }
                    catch
                    {
                        t++;

                        if (t < 3)
                        {
                            continue;
                        }
                    }
                    break;
                }

                t = 0;
                while (true)
                {
                    try
                    {
                        // Start listening for messages
                        serverSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                        // Same port and options as Load.
                        IPEndPoint ipeLocal = new IPEndPoint(System.Net.IPAddress.Any, 8010);

                        byte[] inValue = new byte[] { 0 };
                        byte[] outValue = new byte[] { 0 }; //initialize to 0
                        // SIO_UDP_CONNRESET exists on Windows only; elsewhere the socket works without it.
                        try
                        {
                            // Turns off connection-reset reporting on the new socket as Load does.
                            serverSocket.IOControl(unchecked((int)0x9800000C), inValue, outValue);
                        }
                        catch (SocketException)
                        {
                        }

                        // The bind can fail while the old socket still holds the port, which uses
                        // up a try.
                        serverSocket.Bind(ipeLocal);
                        epSender = (System.Net.EndPoint)ipeSender;
                        // The new sendar makes any late callback from the old socket be ignored.
                        sendar = serverSocket.BeginReceiveMessageFrom(receivedBytes, 0, receivedBytes.Length, SocketFlags.None, ref epSender, new AsyncCallback(OnReceive), epSender);
                    }
                    catch
                    {
                        t++;

                        if (t < 3)
                        {
                            continue;
                        }

                        // After three failed tries the process is restarted.
                        System.Threading.Thread.Sleep(1000);
                        // Application.Restart ends this process and starts a new one.
                        Application.Restart();
                    }
                    break;
                }
                // Processing resumes only after a socket is armed.
                closing = false;
                globalclass.restartlisten = false;
            }
        }

        /// <summary>
        /// Ends a retry pause in saveReadings or raiseError.
        /// </summary>
        private void timer3_Tick(object sender, EventArgs e)
        {
            gobuild = true;
        }

        /// <summary>
        /// Polls the closing table every second. request_close equal to 1, or any failed query,
        /// starts a shutdown through timer1; otherwise the timer is re-enabled.
        /// </summary>
        private void checkCloseTimer_Tick(object sender, EventArgs e)
        {
            // Disabled during the query so ticks don't pile up if the database is slow.
            checkCloseTimer.Enabled = false;

            try
            {
                // Reads request_close from the row checkClosing set up.
                System.Data.OleDb.OleDbCommand checkercmd = new System.Data.OleDb.OleDbCommand("SELECT request_close from closing", globalclass.dbconn);
                byte check = Convert.ToByte(checkercmd.ExecuteScalar());
                checkercmd.Dispose();
                // A close request sets closing at once and lets timer1 drain and finish.
                if (check == 1)
                {
                    closing = true;
                    timer1.Enabled = true;
                    return;
                }
            }
            catch
            {
                // A database error is treated like a close request.
                closing = true;
                timer1.Enabled = true;
                return;
            }
            // Re-enabled only when no close is needed.
            checkCloseTimer.Enabled = true;
        }

        /// <summary>
        /// After ten seconds of shutdown waiting it forces the packet count to zero, so the wait
        /// loops in FormClosing and timer1 end even when a decrement was skipped.
        /// </summary>
        private void timeOutTimer_Tick(object sender, EventArgs e)
        {
            timeOutTimer.Enabled = false;
            // Forced to zero, whatever count was pending.
            packetsProc = 0;
        }

        /**
        *   This method finds an IP address that would be able to communicate
        *   with the given IP address.  In actual fact, it only checks whether
        *   the given IP address belongs to the same subnet as the local machine.
        *   The address returned only has its IP field set - the netmask and
        *   gateway are not initialized.  In the event that the IP does not belong
        *   on the network, the function returns 0.
        **/
        public IPAddress findMatchingIPAddress(IPAddress receivedAddress)
        {
            // First find all of the IP addresses for the local machine
            // We only want to return the IP based on what subnet the received IP address is on.
            
            IPAddress tempAddr = new IPAddress(0);
            // The received address must be IPv4, since the loop below reads four bytes.
            byte[] recvIPByte = receivedAddress.GetAddressBytes();
            bool found = false;

            foreach (System.Net.NetworkInformation.NetworkInterface netif in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
            {
                if (netif.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up)
                {
                    System.Net.NetworkInformation.IPInterfaceProperties ipProps = netif.GetIPProperties();

                    foreach (System.Net.NetworkInformation.UnicastIPAddressInformation addr in ipProps.UnicastAddresses)
                    {
                        byte[] testIPByte = new byte[4];

                        // Only IPv4 entries with a mask are compared; the rest leave found as it
                        // was.
                        if (addr.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork && addr.IPv4Mask != null)
                        {
                            testIPByte = (addr.Address.GetAddressBytes());
                            found = true;
                            byte[] maskIPByte = (addr.IPv4Mask.GetAddressBytes());
                            // Compares octet by octet under the mask and stops at the first
                            // difference.
                            for (int i = 0; i < 4; i++)
                            {
                                if ((recvIPByte[i] & maskIPByte[i]) != (testIPByte[i] & maskIPByte[i]))
                                {
                                    found = false;
                                    break;
                                }
                            }
                        }

                        // A match ends both loops and returns that local address.
                        if (found)
                        {
                            tempAddr = new IPAddress(testIPByte);
                            break;
                        }
                    }
                } if (found) break;
            }

            // With no match this is 0.0.0.0.
            return tempAddr;
        }

        /// <summary>
        /// Gives the local IPv4 address, as four octet strings, for the address reply block. With
        /// no adaptor name it matches the packet's destination address to a local subnet. With a
        /// name it takes the first masked IPv4 address of an up adapter whose description matches,
        /// ignoring case and outer spaces, and otherwise falls back to the subnet match. It returns
        /// null only when the packet carried no destination address.
        /// </summary>
        private string[] lookupip(string adaptorname, IPPacketInformation ippk)
        {
            bool success = false;
            foreach (System.Net.NetworkInformation.NetworkInterface netif in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
            {
                // An empty adaptor name returns on the first interface, so the loop only checks
                // that at least one interface exists.
                if (adaptorname == "")
                {
                    if (ippk.Address != null)
                    {
                        // With no subnet match this gives "0","0","0","0", so the reply carries
                        // 0.0.0.0.
                        IPAddress tip = findMatchingIPAddress(ippk.Address);
                        string[] toutarr = tip.ToString().Split('.');
                        return toutarr;
                    }
                    else
                    {
                        return null;
                    }
                }
                else if (netif.Description.ToLower().Trim() == adaptorname.ToLower().Trim() && netif.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up)
                {
                    // A description match still needs an IPv4 address with a mask that isn't zero.
                    System.Net.NetworkInformation.IPInterfaceProperties ipProps = netif.GetIPProperties();
                    foreach (System.Net.NetworkInformation.UnicastIPAddressInformation addr in ipProps.UnicastAddresses)
                    {
                        if (addr.IPv4Mask != null)
                        {
                            // The first such address is returned.
                            if (addr.IPv4Mask.ToString() != "0.0.0.0")
                            {
                                success = true;
                                string[] toutarr = addr.Address.ToString().Split('.');
                                return toutarr;
                            }
                        }
                    }
                }
            }
            
            // Reached when the named adapter wasn't found or had no usable address.
            if (success == false)
            {
                if (ippk.Address != null)
                {
                    IPAddress tip = findMatchingIPAddress(ippk.Address);
                    string[] toutarr = tip.ToString().Split('.');
                    return toutarr;
                }
                else
                {
                    return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Releases the timers held in components before the base form is disposed.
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
        /// Creates the five timers with their intervals (timer1 500 ms, timer2 and timer3 1000 ms,
        /// checkCloseTimer 1000 ms and already running, timeOutTimer 10000 ms), wires their ticks
        /// and the form's Load and FormClosing, and fixes the form at 10x10 pixels with no border
        /// or control box and no taskbar entry.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.checkCloseTimer = new System.Windows.Forms.Timer(this.components);
            this.timeOutTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 1000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // timer3
            // 
            this.timer3.Interval = 1000;
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            // 
            // checkCloseTimer
            // 
            this.checkCloseTimer.Enabled = true;
            this.checkCloseTimer.Interval = 1000;
            this.checkCloseTimer.Tick += new System.EventHandler(this.checkCloseTimer_Tick);
            // 
            // timeOutTimer
            // 
            this.timeOutTimer.Interval = 10000;
            this.timeOutTimer.Tick += new System.EventHandler(this.timeOutTimer_Tick);
            // 
            // NewUDPListener
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImage = global::WiFi_TH.Properties.Resources.backgroundbig;
            this.ClientSize = new System.Drawing.Size(10, 10);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximumSize = new System.Drawing.Size(10, 10);
            this.MinimumSize = new System.Drawing.Size(10, 10);
            this.Name = "NewUDPListener";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "NewUDPListener";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NewUDPListener_FormClosing);
            this.Load += new System.EventHandler(this.NewUDPListener_Load);
            this.ResumeLayout(false);
        }
    }
}
