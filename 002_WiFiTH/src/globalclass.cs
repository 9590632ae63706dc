/*
 * Holds the program's shared state as static fields and properties, and supplies helpers that
 * export, back up, clear and rebuild per-sensor data files. createCSV is the main path. It reads a
 * sensor's settings through dbconn and reads the sensor{id}.wdf log in the startup folder. It then
 * writes a .wdf copy and a comma-separated .txt export into Documents\<Config.softwarename>. When
 * asked, it clears the log by calling deleteData, archiveIt and createData in that order.
 * deleteData, archiveIt and archiveToFolder branch on useSQL: either per-MAC .sdf files handled
 * through sqlBits, or per-id .wdf and .txt files. rebuildFile reuses deleteData and createData to
 * keep only the samples below a given sample number.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Threading;
using System.IO;
using System.Collections;
using System.Globalization;
using System.Net;


namespace WiFi_TH
{    
    /// <summary>
    /// The class itself is not static, but it declares only static members and constants. Instances
    /// carry no state, and callers reach every value as globalclass.member, so one copy is shared
    /// across the program.
    /// </summary>
    class globalclass
    {
        /// <summary>
        /// Chooses the file layout used by deleteData, archiveIt and archiveToFolder. When true,
        /// data lives in Sensor_&lt;mac&gt;.sdf files keyed by MAC address. When false, it lives in
        /// sensor&lt;id&gt;.wdf logs and .txt exports keyed by sensor id.
        /// </summary>
        public static bool useSQL = true;
        /// <summary>
        /// When true, deleteData and createData show the exception message in a message box on
        /// their final failed retry before returning false. When false, those failures only show up
        /// as the false return value.
        /// </summary>
        public static bool showDebug = false;
        public static int threadcount = 0;        
        #region bit constants
        /// <summary>
        /// Each BITn equals 2 raised to n, for example BIT4 = 16 and BIT20 = 1048576. They are uint
        /// so they can be combined with | and tested with &amp; against uint flag words without
        /// sign issues.
        /// </summary>
        public const uint BIT0 = 1;
        public const uint BIT1 = 2;
        public const uint BIT2 = 4;
        public const uint BIT3 = 8;
        public const uint BIT4 = 16;
        public const uint BIT5 = 32;
        public const uint BIT6 = 64;
        public const uint BIT7 = 128;
        public const uint BIT8 = 256;
        public const uint BIT9 = 512;
        public const uint BIT10 = 1024;
        public const uint BIT11 = 2048;
        public const uint BIT12 = 4096;
        public const uint BIT13 = 8192;
        public const uint BIT14 = 16384;
        public const uint BIT15 = 32768;
        public const uint BIT16 = 65536;
        public const uint BIT17 = 131072;
        public const uint BIT18 = 262144;
        public const uint BIT19 = 524288;
        public const uint BIT20 = 1048576;
        #endregion

        /// <summary>
        /// Like the other wrapped properties below, this is a plain get/set over a static backing
        /// field with no validation. Any value, including null for the strings, is stored and
        /// returned unchanged, and numeric fields start at 0 until set.
        /// </summary>
        static int m_bwidth;
        public static int bwidth
        {
            get { return m_bwidth; }
            set { m_bwidth = value; }
        }

        static int m_tbar;
        public static int tbar
        {
            get { return m_tbar; }
            set { m_tbar = value; }
        }

        static string m_checknum;
        public static string checknum
        {
            get { return m_checknum; }
            set { m_checknum = value; }
        }

        static bool m_comingback;
        public static bool comingBack
        {
            get { return m_comingback; }
            set { m_comingback = value; }
        }

        /// <summary>
        /// This one connection serves every query in this file. The ExecuteScalar calls in
        /// deleteData, archiveIt and archiveToFolder need it to be open already. The
        /// OleDbDataAdapter.Fill calls in createCSV open and close it themselves if it is closed.
        /// </summary>
        public static OleDbConnection dbconn = new OleDbConnection();
        /// <summary>
        /// Fixed at 500 slots. sensordataconnect stores into senconns by sensor id, so only ids 0
        /// to 499 fit; a larger id makes that call return false.
        /// </summary>
        public static OleDbConnection[] dbconns = new OleDbConnection[500];
        public static TextWriter[] senconns = new TextWriter[500];

        public static bool listenclose = false;

        static int m_delsensorid;
        public static int delsensorid
        {
            get { return m_delsensorid; }
            set { m_delsensorid = value; }
        }

        static bool m_indates;
        public static bool inDates
        {
            get { return m_indates; }
            set { m_indates = value; }
        }

        static bool m_newsession;
        public static bool newsession
        {
            get
            {
                return m_newsession;
            }
            set
            {
                m_newsession = value;
            }
        }

        /// <summary>
        /// Starts as an empty list, so callers can add to it without a null check. The getter hands
        /// out the same instance to everyone, and the setter replaces it for all callers.
        /// </summary>
        private static List<string> m_openforms = new List<string>();
        public static List<string> openforms
        {
            get { return m_openforms; }
            set { m_openforms = value; }
        }

        static string m_temppath;
        public static string temppath
        {
            get
            {
                return m_temppath;
            }
            set
            {
                m_temppath = value;
            }
        }

        static string m_password;
        public static string password
        {
            get
            {
                return m_password;
            }
            set
            {
                m_password = value;
            }
        }

        static string m_rementusername;
        public static string rementusername
        {
            get
            {
                return m_rementusername;
            }
            set
            {
                m_rementusername = value;
            }
        }

        static string m_rementauthentication;
        public static string rementauthentication
        {
            get
            {
                return m_rementauthentication;
            }
            set
            {
                m_rementauthentication = value;
            }
        }

        static string m_extranet;
        public static string extranet
        {
            get
            {
                return m_extranet;
            }
            set
            {
                m_extranet = value;
            }
        }

        static string m_sensortype;
        public static string sensortype
        {
            get { return m_sensortype; }
            set { m_sensortype = value; }
        }

        static string m_commport;
        public static string commport
        {
            get
            {
                return m_commport;
            }

            set
            {
                m_commport = value;
            }
        }

        static string m_ssid;
        public static string ssid
        {
            get
            {
                return m_ssid;
            }
            set
            {
                m_ssid = value;
            }
        }

        static string m_channel;
        public static string channel
        {
            get
            {
                return m_channel;
            }
            set
            {
                m_channel = value;
            }
        }

        static string m_security;
        public static string security
        {
            get
            {
                return m_security;
            }
            set
            {
                m_security = value;
            }
        }

        static string m_hostip;
        public static string hostip
        {
            get
            {
                return m_hostip;
            }
            set
            {
                m_hostip = value;
            }
        }

        static string m_realhostip;
        public static string realhostip
        {
            get { return m_realhostip; }
            set { m_realhostip = value; }
        }

        static string m_sensorip;
        public static string sensorip
        {
            get
            {
                return m_sensorip;
            }
            set
            {
                m_sensorip = value;
            }
        }

        static string m_subnet;
        public static string subnet
        {
            get
            {
                return m_subnet;
            }
            set
            {
                m_subnet = value;
            }
        }
        static string m_sensorname;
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

        static int m_sampleperiod;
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

        static int m_nosamples;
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

        static int m_probetype;
        public static int probetype
        {
            get
            {
                return m_probetype;
            }
            set
            {
                m_probetype = value;
            }
        }

        static int m_probetype2;
        public static int probetype2
        {
            get
            {
                return m_probetype2;
            }
            set
            {
                m_probetype2 = value;
            }
        }

        static int m_noprobes;
        public static int noprobes
        {
            get
            {
                return m_noprobes;
            }
            set
            {
                m_noprobes = value;
            }
        }

        static int m_noprobes2;
        public static int noprobes2
        {
            get
            {
                return m_noprobes2;
            }
            set
            {
                m_noprobes2 = value;
            }
        }

        static double m_tempmax;
        public static double tempmax
        {
            get
            {
                return m_tempmax;
            }
            set
            {
                m_tempmax = value;
            }
        }

        static double m_tempmin;
        public static double tempmin
        {
            get
            {
                return m_tempmin;
            }
            set
            {
                m_tempmin = value;
            }
        }

        static double m_tempmax2;
        public static double tempmax2
        {
            get
            {
                return m_tempmax2;
            }
            set
            {
                m_tempmax2 = value;
            }
        }

        static double m_tempmin2;
        public static double tempmin2
        {
            get
            {
                return m_tempmin2;
            }
            set
            {
                m_tempmin2 = value;
            }
        }

        static float m_humidmax;
        public static float humidmax
        {
            get
            {
                return m_humidmax;
            }
            set
            {
                m_humidmax = value;
            }
        }

        static float m_humidmin;
        public static float humidmin
        {
            get
            {
                return m_humidmin;
            }
            set
            {
                m_humidmin = value;
            }
        }

        static int m_tempmaxalarm;
        public static int tempmaxalarm
        {
            get
            {
                return m_tempmaxalarm;
            }
            set
            {
                m_tempmaxalarm = value;
            }
        }

        static int m_tempminalarm;
        public static int tempminalarm
        {
            get
            {
                return m_tempminalarm;
            }
            set
            {
                m_tempminalarm = value;
            }
        }

        static int m_tempminalarm2;
        public static int tempminalarm2
        {
            get
            {
                return m_tempminalarm2;
            }
            set
            {
                m_tempminalarm2 = value;
            }
        }

        static int m_tempmaxalarm2;
        public static int tempmaxalarm2
        {
            get
            {
                return m_tempmaxalarm2;
            }
            set
            {
                m_tempmaxalarm2 = value;
            }
        }

        static int m_humidmaxalarm;
        public static  int humidmaxalarm
        {
            get
            {
                return m_humidmaxalarm;
            }
            set
            {
                m_humidmaxalarm = value;
            }
        }

        static int m_humidminalarm;
        public static int humidminalarm
        {
            get
            {
                return m_humidminalarm;
            }
            set
            {
                m_humidminalarm = value;
            }
        }

        static int m_humidalarmhold;
        public static int humidalarmhold
        {
            get
            {
                return m_humidalarmhold;
            }
            set
            {
                m_humidalarmhold = value;
            }
        }

        static int m_tempalarmhold;
        public static int tempalarmhold
        {
            get
            {
                return m_tempalarmhold;
            }
            set
            {
                m_tempalarmhold = value;
            }
        }

        static int m_tempalarmhold2;
        public static int tempalarmhold2
        {
            get
            {
                return m_tempalarmhold2;
            }
            set
            {
                m_tempalarmhold2 = value;
            }
        }

        static int m_tempunit;
        public static int tempunit
        {
            get
            {
                return m_tempunit;
            }
            set
            {
                m_tempunit = value;
            }
        }

        static string m_datapath;
        public static string datapath
        {
            get
            {
                return m_datapath;
            }
            set
            {
                m_datapath = value;
            }
        }

        static int m_selnet;
        public static int selnet
        {
            get
            {
                return m_selnet;
            }
            set
            {
                m_selnet = value;
            }
        }

        static string m_tempback;
        public static string tempback
        {
            get
            {
                return m_tempback;
            }
            set
            {
                m_tempback = value;
            }
        }

        static string m_humidback;
        public static string humidback
        {
            get
            {
                return m_humidback;
            }
            set
            {
                m_humidback = value;
            }
        }

        static string m_macaddress;
        public static string macaddress
        {
            get { return m_macaddress; }
            set { m_macaddress = value; }
        }

        static string m_testmacaddress;
        public static string testmacaddress
        {
            get { return m_testmacaddress; }
            set { m_testmacaddress = value; }
        }

        static string m_sensorlistvals;
        public static string sensorlistvals
        {
            get { return m_sensorlistvals; }
            set { m_sensorlistvals = value; }
        }

        static string m_sensorview;
        public static string sensorview
        {
            get { return m_sensorview; }
            set { m_sensorview = value; }
        }

        /// <summary>
        /// Never initialised here, so it stays null until some caller assigns an array.
        /// </summary>
        public static string[] networksfound;

        static string m_sensormac;
        public static string sensormac
        {
            get { return m_sensormac; }
            set { m_sensormac = value; }
        }

        static string m_sensorfv;
        public static string sensorfv
        {
            get { return m_sensorfv; }
            set { m_sensorfv = value; }
        }

        /// <summary>
        /// checkEnterprise splits this on dots, so it must be set to a three-part dotted version
        /// before that call.
        /// </summary>
        static string m_gainspanfv;
        public static string gainspanfv
        {
            get { return m_gainspanfv; }
            set { m_gainspanfv = value; }
        }

        static string m_fullsensorfv;
        public static string fullsensorfv
        {
            get { return m_fullsensorfv; }
            set { m_fullsensorfv = value; }
        }

        static string m_minsensorfv;
        public static string minsensorfv
        {
            get { return m_minsensorfv; }
            set { m_minsensorfv = value; }
        }

        static bool m_restartlisten;
        public static bool restartlisten
        {
            get { return m_restartlisten; }
            set { m_restartlisten = value; }
        }

        /// <summary>
        /// createData sets this to true after it copies the blank template; nothing in this file
        /// resets it.
        /// </summary>
        public static bool recreateData = false;

        /// <summary>
        /// archiveIt compares this with "" before searching the folder. A null value passes that
        /// test, the folder search then throws, and archiveIt's outer catch silently skips the rest
        /// of its work.
        /// </summary>
        static string m_datacopypath;
        public static string datacopypath
        {
            get { return m_datacopypath; }
            set { m_datacopypath = value; }
        }

        static int m_alarmdelay;
        public static int alarmdelay
        {
            get { return m_alarmdelay; }
            set { m_alarmdelay = value; }
        }

        static int m_alarmdelay2;
        public static int alarmdelay2
        {
            get { return m_alarmdelay2; }
            set { m_alarmdelay2 = value; }
        }

        static byte m_audit;
        public static byte audit
        {
            get { return m_audit; }
            set { m_audit = value; }
        }

        static bool m_doingCloud;
        public static bool doingCloud
        {
            get { return m_doingCloud; }
            set { m_doingCloud = value; }
        }

        static double m_tempmin_label;
        public static double tempmin_label
        {
            get { return m_tempmin_label; }
            set { m_tempmin_label = value; }
        }

        static double m_tempmax_label;
        public static double tempmax_label
        {
            get { return m_tempmax_label; }
            set { m_tempmax_label = value; }
        }

        static double m_tempmin2_label;
        public static double tempmin2_label
        {
            get { return m_tempmin2_label; }
            set { m_tempmin2_label = value; }
        }

        static double m_tempmax2_label;
        public static double tempmax2_label
        {
            get { return m_tempmax2_label; }
            set { m_tempmax2_label = value; }
        }

        public static bool visualalert;
        public static bool audioalert;

        static int m_alertvol;
        public static int alertvol
        {
            get { return m_alertvol; }
            set { m_alertvol = value; }
        }

        static string m_alertsound;
        public static string alertsound
        {
            get { return m_alertsound; }
            set { m_alertsound = value; }
        }

        static int m_alertmute;
        public static int alertmute
        {
            get { return m_alertmute; }
            set { m_alertmute = value; }
        }

        static int m_alertsnooze;
        public static int alertsnooze
        {
            get { return m_alertsnooze; }
            set { m_alertsnooze = value; }
        }

        static string m_attachedsensors;
        public static string attachedsensors
        {
            get { return m_attachedsensors; }
            set { m_attachedsensors = value; }
        }

        static byte m_cloudErrorType;
        public static byte cloudErrorType
        {
            get { return m_cloudErrorType; }
            set { m_cloudErrorType = value; }
        }

        static string m_cloudUrl;
        public static string cloudUrl
        {
            get { return m_cloudUrl; }
            set { m_cloudUrl = value; }
        }

        static string m_listenerUrl;
        public static string listenerUrl
        {
            get { return m_listenerUrl; }
            set { m_listenerUrl = value; }
        }

        static int m_listenerPort;
        public static int listenerPort
        {
            get { return m_listenerPort; }
            set { m_listenerPort = value; }
        }

        static int m_clouduserid;
        public static int clouduserid 
        {
            get { return m_clouduserid; }
            set { m_clouduserid = value; }
        }

        static int m_cloudaccountid;
        public static int cloudaccountid
        {
            get { return m_cloudaccountid; }
            set { m_cloudaccountid = value; }
        }

        static string m_cloudaccountname;
        public static string cloudaccountname
        {
            get { return m_cloudaccountname; }
            set { m_cloudaccountname = value; }
        }

        static string m_cloudusersname;
        public static string cloudusersname
        {
            get { return m_cloudusersname; }
            set { m_cloudusersname = value; }
        }

        static string m_staticipaddr;
        public static string staticipaddr
        {
            get { return m_staticipaddr; }
            set { m_staticipaddr = value; }
        }

        static string m_staticsubnet;
        public static string staticsubnet
        {
            get { return m_staticsubnet; }
            set { m_staticsubnet = value; }
        }

        static string m_staticgateway;
        public static string staticgateway
        {
            get { return m_staticgateway; }
            set { m_staticgateway = value; }
        }

        static string m_lockapmac;
        public static string lockapmac
        {
            get { return m_lockapmac; }
            set { m_lockapmac = value; }
        }

        static string m_entusername;
        public static string entusername
        {
            get { return m_entusername; }
            set { m_entusername = value; }
        }

        static string m_entpassword;
        public static string entpassword
        {
            get { return m_entpassword; }
            set { m_entpassword = value; }
        }

        static string m_entauthentication;
        public static string entauthentication
        {
            get { return m_entauthentication; }
            set { m_entauthentication = value; }
        }

        static string m_networkadaptor;
        public static string networkadaptor
        {
            get { return m_networkadaptor; }
            set { m_networkadaptor = value; }
        }

        static int m_localclouduserid;
        public static int localclouduserid
        {
            get { return m_localclouduserid; }
            set { m_localclouduserid = value; }
        }

        static int m_cloudaccounttypeid;
        public static int cloudaccounttypeid
        {
            get { return m_cloudaccounttypeid; }
            set { m_cloudaccounttypeid = value; }
        }

        static string m_channel1name;
        public static string channel1name
        {
            get { return m_channel1name; }
            set { m_channel1name = value; }
        }

        static string m_channel2name;
        public static string channel2name
        {
            get { return m_channel2name; }
            set { m_channel2name = value; }
        }

        static string m_origchannel1name;
        public static string origchannel1name
        {
            get { return m_origchannel1name; }
            set { m_origchannel1name = value; }
        }

        static string m_origchannel2name;
        public static string origchannel2name
        {
            get { return m_origchannel2name; }
            set { m_origchannel2name = value; }
        }

        /// <summary>
        /// Returns true only when gainspanfv has exactly three dot-separated parts and each part,
        /// compared on its own, meets its minimum. A null gainspanfv or a non-numeric part throws
        /// to the caller instead of returning false.
        /// </summary>
        public static bool checkEnterprise()
        {
            string[] parts = gainspanfv.Split('.');
            if (parts.Length == 3)
            {
                // Worked cases: "2.3.12" gives 2>=2, 3>=3 and 12>=12, so true. "2.4.5" gives false
                // because 5 < 12. "2.3" has only two parts and returns false before any number is
                // parsed.
                if (Convert.ToInt32(parts[0]) >= 2 && Convert.ToInt32(parts[1]) >= 3 && Convert.ToInt32(parts[2]) >= 12)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Exports sensor&lt;id&gt;.wdf as a comma-separated .txt file plus a .wdf copy, optionally
        /// clearing the log afterwards. Returns false only when the .wdf cannot be read, or, with
        /// clearIt, when createData fails. isCurrent adds a _current suffix and first removes older
        /// _current exports. check0 skips the export when the last sample number is 0. A skipped
        /// export still runs the clearIt steps.
        /// </summary>
        public static bool createCSV(int sensorid, bool isCurrent, bool clearIt, bool archive, bool check0 = false)
        {
            string csvpath = "";
            string filepath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Exports and backups go into a folder named after the software under the user's
            // Documents folder. Directory.GetFiles below throws if this folder does not exist.
            string oldpath = Path.Combine(filepath, Config.softwarename);
            DataSet ds = new DataSet();
            DateTime dt = new DateTime();
            string newDate;

            DataSet dschk = new DataSet();
            // The name and temperature unit are read from oldsensors first. Values found there
            // take priority over the current sensors row, which is only used for fields left
            // blank.
            OleDbCommand dbCommand = new OleDbCommand("SELECT sensorname, tempunit from oldsensors where sensorid = @sensorid", globalclass.dbconn); 
            dbCommand.Parameters.AddWithValue("@sensorid", sensorid);
            OleDbDataAdapter da = new OleDbDataAdapter();
            da.SelectCommand = dbCommand;
            da.Fill(dschk);
            da.Dispose();
            dbCommand.Dispose();
            string csv_sensorname = "";
            string csv_csvtempunit = "";
            // With no oldsensors row, or DBNull columns, both strings stay "" so the fallback from
            // the sensors row below applies.
            if (dschk.Tables[0].Rows.Count > 0)
            {
                DataRow dt2 = dschk.Tables[0].Rows[0];
                if (dt2[0] != DBNull.Value)
                {
                    csv_sensorname = dt2[0].ToString();
                }
                if (dt2[1] != DBNull.Value)
                {
                    csv_csvtempunit = dt2[1].ToString();
                }
            }
            dschk.Dispose();

            DataSet ds2 = new DataSet();
            // The columns are read below partly by position (0 to 10) and partly by name, so the
            // order in this SELECT must not change.
            dbCommand = new OleDbCommand("SELECT sensorname,tempunit,tempmaxalarm,tempminalarm,humidmaxalarm,humidminalarm,tempmax,tempmin,humidmax,humidmin,sensortype,maxreaddate,sampleperiod,audit, tempmin_label, tempmax_label, humidmin_label, humidmax_label,ch1name,ch2name from sensors where sensorid = @sensorid", dbconn); 
            dbCommand.Parameters.AddWithValue("@sensorid", sensorid);
            da = new OleDbDataAdapter();
            da.SelectCommand = dbCommand;
            da.Fill(ds2);
            
            bool isold = false;
            // There is no row-count check here, so a sensorid with no sensors row throws to the
            // caller at this point.
            DataRow dataRow2 = ds2.Tables[0].Rows[0];            
            if (csv_sensorname == "")
            {
                csv_sensorname = dataRow2[0].ToString();
            }
            if (csv_csvtempunit == "")
            {
                csv_csvtempunit = dataRow2[1].ToString();
            }
            // These hold the alarm settings as text. Later, a value of "" or "0" means the alarm
            // is off, and its column is left out of both the header and the rows.
            string csvtempmax = dataRow2[2].ToString();
            string csvtempmin = dataRow2[3].ToString();
            string csvhumidmax = dataRow2[4].ToString();
            string csvhumidmin = dataRow2[5].ToString();
            string csvtempmaxlabel = "";
            // When a label column is DBNull, the raw threshold column is used instead and isold is
            // set. With isold set and a unit other than "1", that raw value is later passed
            // through ctof before it is written.
            if (dataRow2["tempmax_label"] != DBNull.Value)
            {
                csvtempmaxlabel = dataRow2["tempmax_label"].ToString();
            }
            else
            {
                isold = true;
                csvtempmaxlabel = dataRow2[6].ToString();//tempmax
            }
            string csvtempminlabel = "";
            if (dataRow2["tempmax_label"] != DBNull.Value)
            {
                csvtempminlabel = dataRow2["tempmin_label"].ToString();
            }
            else
            {
                isold = true;
                csvtempminlabel = dataRow2[7].ToString();//tempmin            
            }
            string csvhumidmaxlabel = "";
            if (dataRow2["humidmax_label"] != DBNull.Value)
            {
                csvhumidmaxlabel = dataRow2["humidmax_label"].ToString();
            }
            else
            {
                isold = true;
                csvhumidmaxlabel = dataRow2[8].ToString();//humidmax
            }
            string csvhumidminlabel = "";
            if (dataRow2["humidmin_label"] != DBNull.Value)
            {
                csvhumidminlabel = dataRow2["humidmin_label"].ToString();
            }
            else
            {
                isold = true;
                csvhumidminlabel = dataRow2[9].ToString();//humidmin
            }
            // The type is lowercased so the literal comparisons below match regardless of the case
            // stored in the database.
            string csvsensortype2 = dataRow2[10].ToString().ToLower();

            da.Dispose();
            dbCommand.Dispose();
            ds2.Dispose();
            dbCommand.Dispose();
            
            string oldText = "";
            string oldText2 = "";
            try
            {
                // The first line of the log is kept apart in oldText and only reappears in the
                // .wdf copy. It never enters values, so it is not treated as a reading.
                TextReader tr = new StreamReader(Application.StartupPath + "\\sensor" + sensorid.ToString() + ".wdf");
                oldText = tr.ReadLine();
                oldText2 = tr.ReadToEnd();
                tr.Close();
                tr.Dispose();
            }
            catch
            {
                return false;
            }

            // oldText is rebuilt as the first line, a newline and the rest, which is the text
            // written verbatim to the .wdf copy.
            oldText += Environment.NewLine + oldText2;

            // values[0] is the first sample line. A log ending in a newline leaves an empty final
            // element, which the lastSample lookup below relies on.
            string[] values = oldText2.Split('\n');
            bool exportIt = true;
            if (check0)
            {
                // With check0, the export is skipped when field 3 (the sample number) of the last
                // non-empty split element equals "0".
                string[] lastvalue = values[values.Length - (values.Length > 1 && values[values.Length - 1].Trim() == "" ? 2 : 1)].Replace('\r', ' ').Split(',');
                if (lastvalue.Length > 3 && lastvalue[3] == "0")
                {
                    exportIt = false;
                }
            }
            string[] values2 = null;
            if (exportIt)
            {
                // An empty first field means there is no first sample to take the file name from,
                // so nothing is exported.
                values2 = values[0].Replace('\r', ' ').Split(',');
                if (values2[0] == "")
                {
                    exportIt = false;
                }
            }

            DateTime firstSample = new DateTime();
            DateTime lastSample = new DateTime();
            if (exportIt)
            {
                // The timestamp is expected as year-month-day, a space, then hour:minute:second.
                // This parse is not guarded, so a malformed first line throws out of createCSV;
                // only the last-line parse below is caught.
                string[] firstDate = values2[0].Split(' ')[0].Split('-');
                string[] firstTime = values2[0].Split(' ')[1].Split(':');
                firstSample = new DateTime(Convert.ToInt32(firstDate[0]), Convert.ToInt32(firstDate[1]), Convert.ToInt32(firstDate[2]), Convert.ToInt32(firstTime[0]), Convert.ToInt32(firstTime[1]), Convert.ToInt32(firstTime[2]));

                try
                {
                    // This uses the second-to-last element, which assumes a trailing newline. With
                    // a single element the index is -1, the catch fires, and the export is
                    // skipped.
                    string[] values4 = values[values.Length - 2].Replace('\r', ' ').Split(',');
                    string[] sampleLast = values4[0].Split(' ');
                    string[] lastDate = sampleLast[0].Split('-');
                    string[] lastTime = sampleLast[1].Split(':');
                    lastSample = new DateTime(Convert.ToInt32(lastDate[0]), Convert.ToInt32(lastDate[1]), Convert.ToInt32(lastDate[2]), Convert.ToInt32(lastTime[0]), Convert.ToInt32(lastTime[1]), Convert.ToInt32(lastTime[2]));
                }
                catch
                {
                    exportIt = false;
                }
            }

            if (exportIt)
            {
                string wdfpath = "";
                if (isCurrent)
                {
                    //delete any current files
                    string[] txtFiles = Directory.GetFiles(oldpath, "*.txt", SearchOption.TopDirectoryOnly);
                    foreach (string file1 in txtFiles)
                    {
                        // The trailing underscore keeps ids apart, so "sensor1_" does not match
                        // the files of sensor 11. Files that fail to delete are left in place
                        // silently.
                        if (file1.ToLower().Contains("sensor" + sensorid.ToString() + "_") && file1.ToLower().Contains("current"))
                        {
                            try
                            {
                                File.Delete(file1);
                            }
                            catch
                            { }
                        }
                    }

                    //name of file to be saved to
                    csvpath = oldpath + "\\sensor" + sensorid.ToString() + "_" + firstSample.Day.ToString() + "_" + firstSample.Month.ToString() + "_" + firstSample.Year.ToString() + "_" + firstSample.Hour.ToString() + "_" + firstSample.Minute.ToString() + "_" + firstSample.Second.ToString() + "_" + lastSample.Day.ToString() + "_" + lastSample.Month.ToString() + "_" + lastSample.Year.ToString() + "_" + lastSample.Hour.ToString() + "_" + lastSample.Minute.ToString() + "_" + lastSample.Second.ToString() + "_current.txt";
                    // The names embed the first and last sample time as
                    // day_month_year_hour_minute_second without zero padding, so minute 7 becomes
                    // "7". Two exports covering the same span get the same name and overwrite each
                    // other.
                    wdfpath = oldpath + "\\sensordata" + sensorid.ToString() + "_" + firstSample.Day.ToString() + "_" + firstSample.Month.ToString() + "_" + firstSample.Year.ToString() + "_" + firstSample.Hour.ToString() + "_" + firstSample.Minute.ToString() + "_" + firstSample.Second.ToString() + "_" + lastSample.Day.ToString() + "_" + lastSample.Month.ToString() + "_" + lastSample.Year.ToString() + "_" + lastSample.Hour.ToString() + "_" + lastSample.Minute.ToString() + "_" + lastSample.Second.ToString() + "_current.wdf";
                }
                else
                {
                    //name of file to be saved to
                    csvpath = oldpath + "\\sensor" + sensorid.ToString() + "_" + firstSample.Day.ToString() + "_" + firstSample.Month.ToString() + "_" + firstSample.Year.ToString() + "_" + firstSample.Hour.ToString() + "_" + firstSample.Minute.ToString() + "_" + firstSample.Second.ToString() + "_" + lastSample.Day.ToString() + "_" + lastSample.Month.ToString() + "_" + lastSample.Year.ToString() + "_" + lastSample.Hour.ToString() + "_" + lastSample.Minute.ToString() + "_" + lastSample.Second.ToString() + ".txt";
                    // Same naming as the current branch but without the _current suffix, so these
                    // files survive the cleanup done for later current exports.
                    wdfpath = oldpath + "\\sensordata" + sensorid.ToString() + "_" + firstSample.Day.ToString() + "_" + firstSample.Month.ToString() + "_" + firstSample.Year.ToString() + "_" + firstSample.Hour.ToString() + "_" + firstSample.Minute.ToString() + "_" + firstSample.Second.ToString() + "_" + lastSample.Day.ToString() + "_" + lastSample.Month.ToString() + "_" + lastSample.Year.ToString() + "_" + lastSample.Hour.ToString() + "_" + lastSample.Minute.ToString() + "_" + lastSample.Second.ToString() + ".wdf";
                }

                // The .wdf copy is written in full before the export starts, so it exists even if
                // building the .txt file later throws.
                TextWriter tw = new StreamWriter(wdfpath, false, Encoding.Default);
                tw.Write(oldText);
                tw.Close();
                tw.Dispose();
                TextWriter tw2 = new StreamWriter(csvpath, false, Encoding.Default);//put new data into file to be written to - based on the old file data
                
                // The header's first cell is the sensor name, while each data row's first cell is
                // its running reading number. The second cell is Time in both.
                string newtext2 = csv_sensorname + ",Time,";
                string[] stz = null;
                // This block is only reached when values[0] is non-empty, because an empty first
                // line already cleared exportIt, so stz is always set here.
                if (values[0] != "")
                {
                    stz = values[0].Replace('\r', ' ').Split(',');
                }
                // The temperature column and its alarm columns get a header only when the first
                // sample has a value in field 1. Later rows are checked separately.
                if (stz[1].ToString() != "")
                {
                    // A stored unit of "1" gives Celsius headings; any other value, including "",
                    // gives Fahrenheit headings, and readings are then converted with ctof.
                    if (csv_csvtempunit == "1")
                    {
                        if (dataRow2["ch1name"] != DBNull.Value)
                        {
                            if (dataRow2["ch1name"].ToString().Trim() != "")
                            {
                                newtext2 += dataRow2["ch1name"].ToString().Trim() + " (°C),";
                            }
                            else
                            {
                                newtext2 += "Temperature (°C),";
                            }
                        }
                        else
                        {
                            newtext2 += "Temperature (°C),";
                        }
                        
                        // Only the heading is added here; every row later repeats the same label
                        // value under it as a constant column. Commas in the label are turned into
                        // dots so they cannot split the comma-separated row.
                        if (csvtempmax != "" && csvtempmax != "0")
                        {
                            newtext2 += "High Alarm,";
                            if (csv_csvtempunit != "1" && isold != false)
                            {
                                csvtempmaxlabel = globalclass.ctof(Convert.ToDouble(csvtempmaxlabel, CultureInfo.InvariantCulture)).ToString().Replace(",",".");
                            }
                            else
                            {
                                csvtempmaxlabel = csvtempmaxlabel.Replace(",", ".");
                            }
                        }
                        if (csvtempmin != "" && csvtempmin != "0")
                        {
                            newtext2 += "Low Alarm,";
                            if (csv_csvtempunit != "1" && isold != false)
                            {
                                csvtempminlabel = globalclass.ctof(Convert.ToDouble(csvtempminlabel, CultureInfo.InvariantCulture)).ToString().Replace(",", ".");
                            }
                            else
                            {
                                csvtempminlabel = csvtempminlabel.Replace(",", ".");
                            }
                        }
                    }
                    else
                    {
                        if (dataRow2["ch1name"] != DBNull.Value)
                        {
                            if (dataRow2["ch1name"].ToString().Trim() != "")
                            {
                                newtext2 += dataRow2["ch1name"].ToString().Trim() + " (°F),";
                            }
                            else
                            {
                                newtext2 += "Temperature (°F),";

                            }
                        }
                        else
                        {
                            newtext2 += "Temperature (°F),";

                        }
                        
                        if (csvtempmax != "" && csvtempmax != "0")
                        {
                            newtext2 += "High Alarm,";
                            if (csv_csvtempunit != "1" && isold != false)
                            {
                                csvtempmaxlabel = globalclass.ctof(Convert.ToDouble(csvtempmaxlabel, CultureInfo.InvariantCulture)).ToString().Replace(",", ".");
                            }
                            else
                            {
                                csvtempmaxlabel = csvtempmaxlabel.Replace(",", ".");
                            }
                        }
                        if (csvtempmin != "" && csvtempmin != "0")
                        {
                            newtext2 += "Low Alarm,";
                            if (csv_csvtempunit != "1" && isold != false)
                            {
                                csvtempminlabel = globalclass.ctof(Convert.ToDouble(csvtempminlabel, CultureInfo.InvariantCulture)).ToString().Replace(",", ".");
                            }
                            else
                            {
                                csvtempminlabel = csvtempminlabel.Replace(",", ".");
                            }
                        }
                    }
                }
                // TH and TH+ sensors get a humidity column. DTC and DTP types instead get a second
                // temperature column, added only when the first sample has a value in field 2.
                if (csvsensortype2 == "el-wifi-th" || csvsensortype2 == "el-wifi-th+")
                {
                    newtext2 += "Humidity(%rh),";
                }
                else if (csvsensortype2 == "el-wifi-dtc" || csvsensortype2.Contains("dtp"))
                {
                    // For the second channel, a non-null ch2name is used even when it is blank
                    // after trimming, which differs from how ch1name is handled above.
                    if (stz[2].ToString() != "")
                    {
                        if (csv_csvtempunit == "1")
                        {
                            if (dataRow2["ch2name"] != DBNull.Value)
                            {
                                newtext2 += dataRow2["ch2name"].ToString().Trim() + " (°C),";
                            }
                            else
                            {
                                newtext2 += "Temperature 2 (°C),";
                            }
                            
                        }
                        else
                        {
                            if (dataRow2["ch2name"] != DBNull.Value)
                            {
                                newtext2 += dataRow2["ch2name"].ToString().Trim() + " (°F),";
                            }
                            else
                            {
                                newtext2 += "Temperature 2 (°F),";
                            }

                        }
                    }
                }
                // For DTC and DTP sensors the humid alarm fields apply to the second temperature
                // channel and may be converted with ctof. For other types they become the humidity
                // alarm headings with an "rh" suffix.
                if (csvhumidmax != "" && csvhumidmax != "0")
                {
                    if (csvsensortype2 == "el-wifi-dtc" || csvsensortype2.Contains("dtp"))
                    {
                        if (stz[2].ToString() != "")
                        {
                            newtext2 += "High Alarm,";
                            if (csv_csvtempunit != "1" && isold != false)
                            {
                                csvhumidmaxlabel = globalclass.ctof(Convert.ToDouble(csvhumidmaxlabel, CultureInfo.InvariantCulture)).ToString().Replace(",", ".");
                            }
                            else
                            {
                                csvhumidmaxlabel = csvhumidmaxlabel.Replace(",", ".");
                            }
                        }
                    }
                    else
                    {
                        newtext2 += "High Alarm rh,";
                    }
                }
                if (csvhumidmin != "" && csvhumidmin != "0")
                {
                    if (csvsensortype2 == "el-wifi-dtc" || csvsensortype2.Contains("dtp"))
                    {
                        if (stz[2].ToString() != "")
                        {
                            newtext2 += "Low Alarm,";
                            if (csv_csvtempunit != "1" && isold != false)
                            {
                                csvhumidminlabel = globalclass.ctof(Convert.ToDouble(csvhumidminlabel, CultureInfo.InvariantCulture)).ToString().Replace(",", ".");
                            }
                            else
                            {
                                csvhumidminlabel = csvhumidminlabel.Replace(",", ".");
                            }
                        }
                    }
                    else
                    {
                        newtext2 += "Low Alarm rh,";

                    }
                }
                // The dew point column is added only for TH and TH+ sensors, and only when the
                // software name matches this exact text. The rows below apply the same test, so
                // the header and the data stay aligned.
                if (csvsensortype2 == "el-wifi-th" || csvsensortype2 == "el-wifi-th+")
                {
                    if (Config.softwarename == "WiFi Sensor Software")
                    {
                        if (csv_csvtempunit == "1")
                        {
                            newtext2 += "Dew Point(°C)";
                        }
                        else
                        {
                            newtext2 += "Dew Point(°F)";
                        }
                    }
                }
                // An audit value of "1" adds an Event column, which the rows fill from field 5 of
                // each line.
                if (dataRow2["audit"].ToString() == "1")
                {
                    if (newtext2.Substring(newtext2.Length - 1, 1) != ",")
                    {
                        newtext2 += ",";
                    }
                    newtext2 += "Event";
                }
                // Each addition above ends with a comma, so one trailing comma is removed. For
                // example "Name,Time,Temperature (°C)," becomes "Name,Time,Temperature (°C)".
                if (newtext2.Substring(newtext2.Length - 1,1) == ",")
                {
                    newtext2 = newtext2.Substring(0, newtext2.Length - 1);
                }
                
                // Counts the rows written so far. It becomes the first cell of each data row.
                int actualReadings = 0;

                tw2.WriteLine(newtext2);        //write header to csv
                
                for (int i = 0; i < values.Length; i++)
                {
                    if (values[i] != "")
                    {
                        string[] values3  = values[i].Replace('\r',' ').Split(',');

                        // Lines with fewer than five comma fields, including the empty final line,
                        // are skipped and do not advance the reading count.
                        if (values3.Length >= 5)   //ignore invalid readings
                        {
                            try
                            {
                                // The count is incremented before parsing, so a row that throws
                                // further down is dropped by the outer catch, but its number is
                                // still used up.
                                actualReadings++;
                                // The second line (i == 1) takes its time from the first sample
                                // plus one sampleperiod in seconds, not from its own field. For
                                // example, with a period of 60 it is written one minute after the
                                // first sample. Every other row uses its own timestamp.
                                if (i == 1)
                                {
                                    dt = Convert.ToDateTime(firstSample);
                                    dt = dt.AddSeconds(Convert.ToInt32(dataRow2["sampleperiod"]));
                                    newDate = dt.Day.ToString().PadLeft(2, '0') + "/" + dt.Month.ToString().PadLeft(2, '0') + "/" + dt.Year.ToString() + " " + dt.Hour.ToString().PadLeft(2, '0') + ":" + dt.Minute.ToString().PadLeft(2, '0') + ":" + dt.Second.ToString().PadLeft(2, '0');
                                    newtext2 = actualReadings.ToString() + "," + newDate + ",";                                    
                                }
                                else
                                {
                                    // Convert.ToDateTime parses with the current culture. The
                                    // result is written as day/month/year hour:minute:second with
                                    // two-digit padding on every part except the year.
                                    dt = Convert.ToDateTime(values3[0]);
                                    newDate = dt.Day.ToString().PadLeft(2, '0') + "/" + dt.Month.ToString().PadLeft(2, '0') + "/" + dt.Year.ToString() + " " + dt.Hour.ToString().PadLeft(2, '0') + ":" + dt.Minute.ToString().PadLeft(2, '0') + ":" + dt.Second.ToString().PadLeft(2, '0');
                                    newtext2 = actualReadings.ToString() + "," + newDate + ",";                                    
                                }
                                // TH+ sensors format temperature with two decimals, other types
                                // with one. In both cases a blank field 1 adds no cell.
                                if (csvsensortype2.Contains("+"))
                                {
                                    if (values3[1].ToString().Trim() != "")
                                    {
                                        if (csv_csvtempunit == "1")
                                        {
                                            // Here the argument is a string, which a numeric
                                            // format pattern leaves unchanged. The Celsius text is
                                            // therefore written with its stored digits, with
                                            // commas turned into dots.
                                            newtext2 += string.Format("{0:0.00}", values3[1].Replace(",", ".")) + ",";
                                        }
                                        else
                                        {
                                            // The Fahrenheit path parses field 1 with the
                                            // invariant culture, so it expects a dot as the
                                            // decimal separator. A comma-decimal value would parse
                                            // differently or throw, and a throw drops the row.
                                            newtext2 += string.Format("{0:0.00}", globalclass.ctof(Convert.ToDouble(values3[1], CultureInfo.InvariantCulture))).Replace(",", ".") + ",";
                                        }
                                    }
                                }
                                else
                                {
                                    if (values3[1].ToString().Trim() != "")
                                    {
                                        if (csv_csvtempunit == "1")
                                        {
                                            newtext2 += string.Format("{0:0.0}", values3[1].Replace(",", ".")) + ",";
                                        }
                                        else
                                        {
                                            newtext2 += string.Format("{0:0.0}", globalclass.ctof(Convert.ToDouble(values3[1], CultureInfo.InvariantCulture))).Replace(",", ".") + ",";
                                        }
                                    }
                                }
                                // The alarm label is written only when this row has a temperature
                                // value, so it matches the temperature cell just added.
                                if (csvtempmax != "" && csvtempmax != "0" && values3[1].ToString() != "")
                                {
                                    newtext2 += csvtempmaxlabel + ",";
                                }
                                if (csvtempmin != "" && csvtempmin != "0" && values3[1].ToString() != "")
                                {
                                    newtext2 += csvtempminlabel + ",";
                                }
                                // Field 2 holds humidity for TH sensors and the second temperature
                                // for DTC and DTP sensors. Only the second temperature is
                                // converted to Fahrenheit.
                                if (csvsensortype2 == "el-wifi-th")
                                {
                                    if (values3[2].ToString() != "")
                                    {
                                        newtext2 += string.Format("{0:0.0}", values3[2].Replace(",", ".")) + ",";
                                    }
                                }
                                else if (csvsensortype2 == "el-wifi-dtc" || csvsensortype2.Contains("dtp"))
                                {
                                    if (values3[2].ToString().Trim() != "")
                                    {
                                        if (csv_csvtempunit == "1")
                                        {
                                            newtext2 += string.Format("{0:0.0}", values3[2].Replace(",", ".")) + ",";
                                        }
                                        else
                                        {
                                            newtext2 += string.Format("{0:0.0}", globalclass.ctof(Convert.ToDouble(values3[2], CultureInfo.InvariantCulture))).Replace(",", ".") + ",";
                                        }
                                    }
                                }
                                else if (csvsensortype2 == "el-wifi-th+")
                                {
                                    // Unlike the other types, TH+ adds a field 2 cell even when it
                                    // is empty, so the row keeps a placeholder cell.
                                    newtext2 += string.Format("{0:0.00}", values3[2].Replace(",", ".")) + ",";
                                }
                                if (csvhumidmax != "" && csvhumidmax != "0" && values3[2].ToString() != "")
                                {
                                    newtext2 += csvhumidmaxlabel + ",";
                                }
                                if (csvhumidmin != "" && csvhumidmin != "0" && values3[2].ToString() != "")
                                {
                                    newtext2 += csvhumidminlabel + ",";
                                }
                                if (csvsensortype2 == "el-wifi-th" || csvsensortype2 == "el-wifi-th+")
                                {
                                    if (Config.softwarename == "WiFi Sensor Software")
                                    {
                                        // Dew point is computed from temperature T in field 1 and
                                        // humidity RH in field 2: VP = 0.66077 + 7.5T/(237.3+T) +
                                        // log10(RH) - 2, and then (0.66077-VP)*237.3/(VP-8.16077).
                                        // For T=20 and RH=50, VP is about 0.94272 and the dew
                                        // point about 9.27. A humidity of 0 gives a non-finite
                                        // value rather than an exception.
                                        double VP = 0.66077 + 7.5 * Convert.ToDouble(values3[1], CultureInfo.InvariantCulture) / (237.3 + Convert.ToDouble(values3[1], CultureInfo.InvariantCulture)) + Math.Log10(Convert.ToDouble(values3[2], CultureInfo.InvariantCulture)) - 2;
                                        double dewpoint = (0.66077 - VP) * 237.3 / (VP - 8.16077);
                                        // The decimal places are the reverse of the temperature
                                        // column: TH+ gets one decimal for dew point and TH gets
                                        // two.
                                        if (csvsensortype2.Contains("+"))
                                        {
                                            if (csv_csvtempunit == "1")
                                            {
                                                newtext2 += string.Format("{0:0.0}", dewpoint).Replace(",", ".") + ",";
                                            }
                                            else
                                            {
                                                newtext2 += string.Format("{0:0.0}", globalclass.ctof(dewpoint)).Replace(",", ".") + ",";
                                            }
                                        }
                                        else
                                        {
                                            if (csv_csvtempunit == "1")
                                            {
                                                newtext2 += string.Format("{0:0.00}", dewpoint).Replace(",", ".") + ",";
                                            }
                                            else
                                            {
                                                newtext2 += string.Format("{0:0.00}", globalclass.ctof(dewpoint)).Replace(",", ".") + ",";
                                            }
                                        }
                                    }
                                }
                                // A line without a sixth field throws here. The inner catch
                                // swallows that, so the row is written without an Event cell
                                // instead of being dropped.
                                if (dataRow2["audit"].ToString() == "1")
                                {
                                    try
                                    {
                                        newtext2 += values3[5] + ",";
                                    }
                                    catch
                                    {
                                    }
                                }
                                // The cell before this always ends with a comma, at least the one
                                // after the date, so removing the final character is safe here.
                                newtext2 = newtext2.Substring(0, newtext2.Length - 1); //get rid of last comma
                                tw2.WriteLine(newtext2);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                // ds was never filled and is only disposed here. tw2 is closed here, so if the
                // loop throws outside its per-row catch, the writer stays open.
                ds.Dispose();
                tw2.Close();
                tw2.Dispose();
            }

            // The clearing steps run whether or not anything was exported. createData runs even
            // when deleteData fails, so the log is replaced by the blank template in both cases.
            // archiveIt runs only after a successful delete.
            if (clearIt)
            {
                if (deleteData(sensorid))
                {
                    if (archive)
                    {
                        archiveIt(oldpath, sensorid);
                    }
                }
                return createData(sensorid);
            }
            return true;
        }

        /// <summary>
        /// Clears a sensor's live data, returning false on lookup or file failures. Sensors whose
        /// type contains "alert" return true without touching any file. With useSQL, the .sdf file
        /// is first copied to a dated backup and exported via sqlBits before it is deleted. Without
        /// it, sensor&lt;id&gt;.wdf is renamed and then deleted.
        /// </summary>
        public static bool deleteData(int sensorid)
        {
            if (useSQL)
            {
                string macaddress = "";

                OleDbCommand dbCommand = new OleDbCommand("SELECT macaddress from sensors where sensorid = @sensorid", dbconn);
                dbCommand.Parameters.AddWithValue("@sensorid", sensorid);
                try
                {
                    // Dots in the MAC address become dashes to form the file name. If no row
                    // matches, ExecuteScalar returns null, ToString throws, and the method returns
                    // false.
                    macaddress = dbCommand.ExecuteScalar().ToString().Replace('.', '-');
                }
                catch
                {
                    return false;
                }

                dbCommand.Dispose();

                string sensortype = "";
                dbCommand = new OleDbCommand("SELECT sensortype from sensors where sensorid = @sensorid", dbconn);
                dbCommand.Parameters.AddWithValue("@sensorid", sensorid);

                try
                {
                    sensortype = dbCommand.ExecuteScalar().ToString().ToLower();
                }
                catch
                {
                    return false;
                }

                dbCommand.Dispose();

                if (sensortype.Contains("alert"))
                {
                    return true;
                }



                string filepath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string oldpath = Path.Combine(filepath, Config.softwarename);
                
                // The backup and export happen only when the file holds readings. An empty
                // database is deleted without any copy.
                int noreadings = sqlBits.countReadings(Application.StartupPath + "\\Sensor_" + macaddress + ".sdf");

                
                //archive data
                if (noreadings > 0)
                {
                    // The backup name embeds the earliest and latest reading times from the
                    // readings table, in the same unpadded day_month_year_hour_minute_second form
                    // that createCSV uses.
                    DateTime mindate = sqlBits.getDate("SELECT min(readingdate) from readings", Application.StartupPath + "\\Sensor_" + macaddress + ".sdf");
                    DateTime maxdate = sqlBits.getDate("SELECT max(readingdate) from readings", Application.StartupPath + "\\Sensor_" + macaddress + ".sdf");
                    
                    //Backups
                    try
                    {
                        // File.Copy without overwrite throws when the target exists, so any backup
                        // with the same name is removed first; a failure to remove it is ignored.
                        File.Delete(oldpath + "\\Sensor" + macaddress + "_" + mindate.Day + "_" + mindate.Month + "_" + mindate.Year + "_" + mindate.Hour + "_" + mindate.Minute + "_" + mindate.Second + "_" + maxdate.Day + "_" + maxdate.Month + "_" + maxdate.Year + "_" + maxdate.Hour + "_" + maxdate.Minute + "_" + maxdate.Second + ".sdf");
                    }
                    catch
                    {}

                    try
                    {
                        File.Copy(Application.StartupPath + "\\Sensor_" + macaddress + ".sdf", oldpath + "\\Sensor" + macaddress + "_" + mindate.Day + "_" + mindate.Month + "_" + mindate.Year + "_" + mindate.Hour + "_" + mindate.Minute + "_" + mindate.Second + "_" + maxdate.Day + "_" + maxdate.Month + "_" + maxdate.Year + "_" + maxdate.Hour + "_" + maxdate.Minute + "_" + maxdate.Second + ".sdf");
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Error deleting", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }

                    
                    //Excel file
                    if (sqlBits.createCSV(oldpath + "\\Sensor" + macaddress + "_" + mindate.Day + "_" + mindate.Month + "_" + mindate.Year + "_" + mindate.Hour + "_" + mindate.Minute + "_" + mindate.Second + "_" + maxdate.Day + "_" + maxdate.Month + "_" + maxdate.Year + "_" + maxdate.Hour + "_" + maxdate.Minute + "_" + maxdate.Second + ".sdf")=="")
                    {
                        // sqlBits.createCSV reports failure as an empty string. In that case the
                        // live .sdf is kept and false is returned, though the backup copy stays in
                        // place.
                        MessageBox.Show("Error deleting", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }

                // Allows up to three delete attempts. Each attempt waits 500 ms first and each
                // failure waits another 500 ms, so the third failure returns false after about 2.5
                // seconds.
                int ct = 0;
                while (true)
                {
                    ct++;
                    try
                    {
                        Thread.Sleep(500);
                        File.Delete(Application.StartupPath + "\\Sensor_" + macaddress + ".sdf");
                    }
                    catch
                    {
                        if (ct >= 3)
                        {
                            return false;
                        }
                        else
                        {
                            Thread.Sleep(500);
                            continue;
                        }
                    }
                    break;
                }
            }
            else
            {
                string sensortype = "";
                OleDbCommand dbCommand = new OleDbCommand("SELECT sensortype from sensors where sensorid = @sensorid", dbconn);
                dbCommand.Parameters.AddWithValue("@sensorid", sensorid);

                try
                {
                    sensortype = dbCommand.ExecuteScalar().ToString().ToLower();
                }
                catch
                {
                    return false;
                }

                dbCommand.Dispose();

                if (sensortype.Contains("alert"))
                {
                    return true;
                }


         
                int ct = 0;

                while (true)
                {
                    ct++;
                    try
                    {
                        // Once the move succeeds, the live name sensor<id>.wdf no longer exists
                        // even if the later delete fails. createData can then copy the template to
                        // that name.
                        File.Move(Application.StartupPath + "\\sensor" + sensorid.ToString() + ".wdf", Application.StartupPath + "\\delsensor" + sensorid.ToString() + ".wdf");

                        
                    }
                    catch (Exception er1)
                    {
                        // As in the .sdf branch, three failed attempts end the method with false;
                        // the showDebug flag only controls whether the message is shown.
                        if (ct >= 3)
                        {
                            if (showDebug)
                            {
                                MessageBox.Show(er1.Message);
                            }
                            return false;
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(500);
                            continue;
                        }

                    }
                    break;
                }
                // The counter is reset so the delete of the renamed file gets its own three
                // attempts.
                ct = 0;
                while (true)
                {
                    ct++;
                    try
                    {
                        Thread.Sleep(500);
                        File.Delete(Application.StartupPath + "\\delsensor" + sensorid.ToString() + ".wdf");
                    }
                    catch (Exception er1)
                    {
                        if (ct >= 3)
                        {
                            if (showDebug)
                            {
                                MessageBox.Show(er1.Message);
                            }
                            return false;
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(500);
                            continue;
                        }
                    }
                    break;
                }
            }
            return true;
        }
        

        #region check things

        /// <summary>
        /// Reports connectivity by opening, then at once disposing, a stream to one public site
        /// and, failing that, a second. Any exception on both attempts returns false. A proxy or a
        /// slow response can affect the result and the time taken.
        /// </summary>
        public static bool checkOnline()
        {
            try
            {
                using (var client = new WebClient())
                {
                    using (var stream = client.OpenRead("http://www.google.com"))
                    {
                    }
                    return true;
                }
            }
            catch
            {
                try
                {
                    using (var client = new WebClient())
                    {
                        using (var stream = client.OpenRead("http://www.microsoft.com"))
                        {
                        }
                        return true;
                    }
                }
                catch
                {
                    return false;
                }
            }
        }

        #endregion

        /// <summary>
        /// Moves a sensor's export files out of the way by deleting or renaming matches in newPath
        /// and, when set, in datacopypath. Every exception is swallowed and the method always
        /// returns true, so a failure part-way leaves the remaining files untouched.
        /// </summary>
        public static bool archiveIt(string newPath, int sensorid)
        {
            try
            {
                string macaddress = "";
                if (useSQL)
                {
                    OleDbCommand dbCommand = new OleDbCommand("SELECT macaddress from sensors where sensorid = @sensorid", dbconn);
                    dbCommand.Parameters.AddWithValue("@sensorid", sensorid);

                    try
                    {
                        // A failed lookup leaves macaddress as "". The name tests below then match
                        // any file containing "sensor" but not "oldsensor".
                        macaddress = dbCommand.ExecuteScalar().ToString().Replace('.', '-');
                    }
                    catch (Exception)
                    {
                    }

                    dbCommand.Dispose();
                }


                string[] txtFiles = Directory.GetFiles(newPath, "*.txt", SearchOption.TopDirectoryOnly);
                foreach (string file in txtFiles)
                {
                    if (useSQL)
                    {
                        // In SQL mode, .txt exports for this MAC are deleted rather than renamed.
                        // Files already carrying the oldsensor prefix are excluded.
                        if (file.ToLower().Contains("sensor" + macaddress.Replace(".", "_").ToLower()) && !file.ToLower().Contains("oldsensor" + macaddress.Replace(".", "_").ToLower()))
                        {
                            File.Delete(file);
                        }
                    }
                    else
                    {
                        if (file.ToLower().Contains("sensor" + sensorid.ToString() + "_") && !file.ToLower().Contains("oldsensor" + sensorid.ToString() + "_"))
                        {
                            // In text mode, exports are renamed rather than deleted. Replace
                            // changes every "sensor" in the full path, so the folder path must not
                            // contain that text.
                            File.Move(file, file.Replace("sensor", "oldsensor"));
                        }
                    }
                }

                if (useSQL)
                {
                    string[] txtFiles2 = Directory.GetFiles(newPath, "*.sdf", SearchOption.TopDirectoryOnly);
                    foreach (string file in txtFiles2)
                    {
                        if (file.ToLower().Contains("sensor" + macaddress.Replace(".", "_").ToLower()) && !file.ToLower().Contains("oldsensor" + macaddress.Replace(".", "_").ToLower()))
                        {
                            // Only the file name is changed, replacing "Sensor" with "oldSensor",
                            // so the directory part of the path is never altered.
                            File.Move(file, Path.Combine(Path.GetDirectoryName(file), Path.GetFileName(file).Replace("Sensor", "oldSensor")));
                        }
                    }
                }

                if (datacopypath != "")
                {
                    string[] txtFiles3 = Directory.GetFiles(datacopypath, "*.wdf", SearchOption.TopDirectoryOnly);
                    foreach (string file in txtFiles3)
                    {
                        // In the copy folder, a file must contain the machine name and
                        // Config.sensorname followed by the id. The rename prefixes "old" to every
                        // occurrence of Config.sensorname in the full path.
                        if (file.ToLower().Contains(Environment.MachineName.ToString().ToLower()) && file.ToLower().Contains(Config.sensorname.ToLower() + sensorid.ToString()) && !file.ToLower().Contains("old " + Config.sensorname.ToLower() + sensorid.ToString()))
                        {
                            File.Move(file, file.Replace(Config.sensorname, "old" + Config.sensorname));
                        }
                    }

                    if (useSQL)
                    {
                        string[] txtFiles4 = Directory.GetFiles(datacopypath, "*.sdf", SearchOption.TopDirectoryOnly);
                        foreach (string file in txtFiles4)
                        {
                            if (file.ToLower().Contains(Environment.MachineName.ToString().ToLower()) && file.ToLower().Contains(Config.sensorname.ToLower() + sensorid.ToString()) && !file.ToLower().Contains("old " + Config.sensorname.ToLower() + sensorid.ToString()))
                            {
                                File.Move(file, file.Replace(Config.sensorname, "old" + Config.sensorname));
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            return true;
        }

        /// <summary>
        /// Moves a sensor's current and old files into archiveFolder. .sdf files are matched by MAC
        /// address when useSQL is set, and .txt files by id otherwise. The first failed move
        /// returns false, leaving earlier moves done.
        /// </summary>
        public static bool archiveToFolder(string newPath, string archiveFolder, int sensorid)
        {
            string[] files;
            string macaddress = "";
            if (useSQL)
            {
                files = Directory.GetFiles(newPath, "*.sdf", SearchOption.TopDirectoryOnly);

                OleDbCommand dbCommand = new OleDbCommand("SELECT macaddress from sensors where sensorid = @sensorid", dbconn);
                dbCommand.Parameters.AddWithValue("@sensorid", sensorid);

                try
                {
                    // Unlike deleteData, a failed lookup is ignored here and macaddress stays "".
                    // The match below then takes every .sdf file whose name contains "sensor".
                    macaddress = dbCommand.ExecuteScalar().ToString().Replace('.', '-');
                }
                catch
                {

                }
                dbCommand.Dispose();
            }
            else
            {
                files = Directory.GetFiles(newPath, "*.txt", SearchOption.TopDirectoryOnly);
            }

            foreach (string file in files)
            {
                if ((!useSQL && (file.ToLower().Contains("sensor" + sensorid.ToString() + "_") || file.ToLower().Contains("oldsensor" + sensorid.ToString() + "_"))) || (useSQL && (file.ToLower().Contains("sensor" + macaddress.ToLower()) || file.ToLower().Contains("oldsensor" + macaddress.ToLower()))))
                {
                    string filename = Path.GetFileName(file);
                    try
                    {
                        // File.Move throws if a file of that name already exists in archiveFolder,
                        // which counts as a failure here.
                        File.Move(file, archiveFolder + "\\" + filename);
                    }
                    catch
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Opens an appending writer for the file at datapath and stores it in senconns[sensorid].
        /// Any exception, including an id outside 0 to 499, returns false. The writer stays open in
        /// its slot for the caller to use and close.
        /// </summary>
        public static bool sensordataconnect(string datapath, int sensorid)
        {
            try
            {
                senconns[sensorid] = new StreamWriter(datapath, true, Encoding.Default);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Replaces sensor&lt;id&gt;.wdf with a copy of blsensor.wdf from the startup folder. The
        /// copy is retried up to three times, 100 ms apart. Success sets recreateData and returns
        /// true; a missing template ends in false.
        /// </summary>
        public static bool createData(int sensorid)
        {
            byte ct = 1;
            try
            {
                // File.Copy below does not overwrite, so the old log is removed first. A failure
                // here is ignored, and the copy attempts then fail against the existing file.
                File.Delete(Application.StartupPath + "\\sensor" + sensorid.ToString() + ".wdf");
            }
            catch
            {
            }

            while (true)
            {
                try
                {
                    File.Copy(Application.StartupPath + "\\blsensor.wdf", Application.StartupPath + "\\sensor" + sensorid.ToString() + ".wdf");
                }
                catch (Exception er)
                {
                    // ct starts at 1, so the third failed copy returns false.
                    if (ct >= 3)
                    {
                        if (showDebug)
                        {
                            MessageBox.Show(er.Message);
                        }
                        return false;
                    }
                    else
                    {
                        ct++;
                        Thread.Sleep(100);
                        continue;
                    }
                }
                break;
            }

            recreateData = true;
            return true;
        }

        /// <summary>
        /// Rewrites sensor&lt;id&gt;.wdf so it holds only the samples whose number, field 3, is
        /// below samplestartno. The old lines are read first, then the file is deleted and
        /// recreated from the template, then the kept lines are appended. After deleteData runs,
        /// the old lines exist only in memory.
        /// </summary>
        public static bool rebuildFile(int sensorid, uint samplestartno)
        {
            string oldText = "";
            try
            {
                TextReader tr = new StreamReader(Application.StartupPath + "\\sensor" + sensorid.ToString() + ".wdf");
                // The first line is skipped because createData's template provides the replacement
                // first line.
                tr.ReadLine();
                oldText = tr.ReadToEnd();
                tr.Close();
                tr.Dispose();

            }
            catch
            {
                return false;
            }

            if (deleteData(sensorid))
            {
                if (createData(sensorid)==false)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            bool retbool = true;
            string[] values = oldText.Split('\n');
            string[] values3 = null;
            try
            {
                // The writer appends, so the kept lines follow the template's contents.
                TextWriter tw3 = new StreamWriter(Application.StartupPath + "\\sensor" + sensorid + ".wdf", true, Encoding.Default);
                for (int i = 0; i < values.Length; i++)
                {
                    values3 = values[i].Replace('\r',' ').Split(',');
                    // Lines with four or fewer fields, such as the empty final line, are skipped
                    // without error.
                    if (values3.Length > 3)   //ignore invalid readings
                    {
                        try
                        {
                            // Worked case: with samplestartno = 100, lines numbered 0 to 99 are
                            // kept and 100 onward are dropped. The int is compared against the
                            // uint as a long, so a negative number is also kept.
                            if (Convert.ToInt32(values3[3]) < samplestartno)
                            {
                                tw3.WriteLine(values[i].Replace('\r', ' ').Trim());
                            }
                        }
                        catch (Exception er1)
                        {
                            // A non-numeric sample number stops the rebuild and writes a
                            // rebuilderror_<time>.txt file in the startup folder with the id, the
                            // start number, the old text and the message. Lines written before the
                            // bad one stay in the log and the method returns false.
                            DateTime d2 = DateTime.Now;
                            TextWriter tw4 = new StreamWriter(Application.StartupPath + "\\rebuilderror_" + d2.Day.ToString() + "_" + d2.Month.ToString() + "_" + d2.Year.ToString() + "_" + d2.Hour.ToString() + "_" + d2.Minute.ToString() + "_" + d2.Second.ToString() + ".txt", false, Encoding.Default);
                            tw4.WriteLine("sensorid: " + sensorid.ToString());
                            tw4.WriteLine("samplestartno: " + samplestartno.ToString());
                            tw4.Write(oldText + "\n");
                            tw4.Write(er1.Message);
                            tw4.Close();
                            retbool = false;
                            break;
                        }
                    }
                }
                tw3.Close();
                tw3.Dispose();
            }
            catch
            {
                retbool = false;
            }
            return retbool;
        }

        /// <summary>
        /// Converts Celsius to Fahrenheit rounded to one decimal. Math.Round rounds halves to the
        /// even digit. For example, 21.37 gives 38.466 + 32 = 70.466, which rounds to 70.5, and 20
        /// gives 68.
        /// </summary>
        public static double ctof(double c)
        {
            double f = (Math.Round((1.8 * c + 32), 1));
            return Math.Round(f, 1);
        }

        /// <summary>
        /// Returns true when every non-whitespace character is a letter, a number or one of - + # _
        /// ( ) @ &amp;. Whitespace trims to "" and is skipped, so "Fridge 1" passes, "a/b" fails at
        /// the slash, and an empty name returns true.
        /// </summary>
        public static bool checkValidCharacters(string name)
        {
            string nletter = "";
            bool valid = true;

            for (int i = 0; i < name.Length; i++)
            {
                nletter = name.Substring(i, 1).Trim();
                if (nletter != "")
                {
                    if (Char.IsLetter(Convert.ToChar(nletter)) || Char.IsNumber(Convert.ToChar(nletter)) || nletter == "-" || nletter == "+" || nletter == "#" || nletter == "_" || nletter == "(" || nletter == ")" || nletter == "@" || nletter == "&")
                    {
                        valid = true;
                    }
                    else
                    {
                        valid = false;
                        break;
                    }
                }
            }

            return valid;
        }

        /// <summary>
        /// Returns true when the registry key for that framework version exists and has a Version
        /// value. A missing key gives null, and calling GetValue on it throws, which returns false.
        /// The version text itself is not checked.
        /// </summary>
        public static bool net35()
        {
            try
            {
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v3.5");
                string valuecheck = key.GetValue("Version").ToString();
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Queries WMI for every network adapter configuration and collects the default gateways
        /// that contain a dot, which keeps IPv4 forms and drops IPv6 ones. A failed connect or
        /// query throws to the caller. The same gateway can appear more than once if several
        /// adapters share it.
        /// </summary>
        public static ArrayList getNetworkInfo()
        {
            ArrayList list1 = new ArrayList();
            var mgmtScope = new System.Management.ManagementScope(@"\\localhost");
            mgmtScope.Connect();

            var mgmtObjectQuery = new System.Management.ObjectQuery("SELECT * FROM Win32_NetworkAdapterConfiguration");
            var mgmtObjectSearcher = new System.Management.ManagementObjectSearcher(mgmtScope, mgmtObjectQuery);

            foreach (var item in mgmtObjectSearcher.Get())
            {
                var macaddress = item["MACAddress"];

                string[] gateways = item["DefaultIPGateway"] as string[];
                // Adapters without a gateway return null for this property, and the as-cast keeps
                // them from failing the loop.
                if (gateways != null)
                {
                    foreach (string gateway in gateways)
                    {
                        if (gateway.ToString().Contains("."))
                        {
                            list1.Add(gateway);

                        }
                    }
                }
            }
            return list1;
        }
    }
}
