/*
 * Holds the application's shared state as static members of one class, so every form reads and
 * writes the same values without passing them between forms. Most members are properties over a
 * private static backing field. They do no validation or locking, so a reader sees whatever value
 * was written last. Strings start null, numbers zero and flags false until some caller assigns
 * them. outerwin's load handler fills temppath, savepath, bwidth and tbar, and its show methods
 * append form tags to openforms, which cancelit later walks to decide what to close.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;

namespace FieldUpdate
{
    /// <summary>
    /// The class is not static, but every member is, so all code shares one set of values and no
    /// instance is ever needed.
    /// </summary>
    class globalclass
    {
        /// <summary>
        /// A single connection is created when the class is first used; it has no connection string
        /// here, so a caller must set ConnectionString before calling Open.
        /// </summary>
        public static OleDbConnection dbconn = new OleDbConnection();
        /// <summary>
        /// A table of 500 connection slots where only the array itself is allocated; each element
        /// stays null until a caller stores a connection, and an index outside 0..499 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static OleDbConnection[] dbconns = new OleDbConnection[500];
        /// <summary>
        /// Same size as dbconns, with 500 TextWriter slots that are likewise all null at start and
        /// limited to indexes 0..499.
        /// </summary>
        public static TextWriter[] senconns = new TextWriter[500];
        /// <summary>
        /// Single-bit masks for flags held in a uint; for example (value &amp; BIT3) != 0 tests bit
        /// 3, whose mask value is 8. Each shift is evaluated as an int constant and then converted
        /// to uint.
        /// </summary>
        public const uint BIT0 = (1 << 0);
        public const uint BIT1 = (1 << 1);
        public const uint BIT2 = (1 << 2);
        public const uint BIT3 = (1 << 3);
        public const uint BIT4 = (1 << 4);
        public const uint BIT5 = (1 << 5);
        public const uint BIT6 = (1 << 6);
        public const uint BIT7 = (1 << 7);
        public const uint BIT8 = (1 << 8);
        public const uint BIT9 = (1 << 9);
        public const uint BIT10 = (1 << 10);
        public const uint BIT11 = (1 << 11);
        public const uint BIT12 = (1 << 12);
        public const uint BIT13 = (1 << 13);
        public const uint BIT14 = (1 << 14);
        public const uint BIT15 = (1 << 15);
        public const uint BIT16 = (1 << 16);
        public const uint BIT17 = (1 << 17);
        public const uint BIT18 = (1 << 18);
        public const uint BIT19 = (1 << 19);
        /// <summary>
        /// Unlike the others, BIT20 is not one bit: it ORs bit 20 with BIT18 and BIT17, giving
        /// 1048576 + 262144 + 131072 = 1441792 (0x160000), so (value &amp; BIT20) != 0 is true when
        /// any of those three bits is set.
        /// </summary>
        public const uint BIT20 = ((1 << 20) | BIT18 | BIT17);
        /// <summary>
        /// Frame border width in pixels, computed by outerwin's load handler as (Width -
        /// ClientSize.Width) / 2; for example a window 830 wide with an 814-wide client area gives
        /// 8, and integer division drops any odd pixel.
        /// </summary>
        private static int m_bwidth;
        public static int bwidth
        {
            get
            {
                return m_bwidth;
            }
            set
            {
                m_bwidth = value;
            }
        }
        /// <summary>
        /// Title-bar height, computed on load as Height - ClientSize.Height - bwidth, so bwidth
        /// must be assigned first; for example 540 - 501 - 8 = 31.
        /// </summary>
        private static int m_tbar;
        public static int tbar
        {
            get
            {
                return m_tbar;
            }
            set
            {
                m_tbar = value;
            }
        }
        /// <summary>
        /// Like most members below, this is a plain get/set pair: the setter stores any value, null
        /// included, and the getter returns it unchanged.
        /// </summary>
        private static string m_checknum;
        public static string checknum
        {
            get
            {
                return m_checknum;
            }
            set
            {
                m_checknum = value;
            }
        }
        private static bool m_comingback;
        public static bool comingBack
        {
            get
            {
                return m_comingback;
            }
            set
            {
                m_comingback = value;
            }
        }
        /// <summary>
        /// These three flags are public fields rather than properties, explicitly initialised to
        /// false, which is also their default value.
        /// </summary>
        public static bool doingfinal = false;
        public static bool listenclose = false;
        public static bool recreateData = false;

        private static int m_delsensorid;
        public static int delsensorid
        {
            get
            {
                return m_delsensorid;
            }
            set
            {
                m_delsensorid = value;
            }
        }
        private static bool m_indates;
        public static bool inDates
        {
            get
            {
                return m_indates;
            }
            set
            {
                m_indates = value;
            }
        }
        private static bool m_newsession;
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
        /// Tags of child forms that have been shown ("con", "frmup"), appended by outerwin. The
        /// list is created here, so Count is 0 rather than the list being null before any form
        /// opens. The setter can replace it, and a null list would make outerwin.cancelit throw
        /// when it reads Count.
        /// </summary>
        private static List<string> m_openforms = new List<string>();
        public static List<string> openforms
        {
            get
            {
                return m_openforms;
            }
            set
            {
                m_openforms = value;
            }
        }
        /// <summary>
        /// The load handler assigns this as the Personal folder plus the software name and a temp
        /// subfolder, then deletes and recreates that folder, so it starts empty on each run when
        /// the deletion succeeds.
        /// </summary>
        private static string m_temppath;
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
        /// <summary>
        /// Filled on load from the first line of updatepath.txt in the software's Personal folder,
        /// or set to the empty string when that file is absent; an empty file gives null, because
        /// ReadLine returns null at end of stream.
        /// </summary>
        private static string m_savepath;
        public static string savepath
        {
            get
            {
                return m_savepath;
            }
            set
            {
                m_savepath = value;
            }
        }
        private static string m_password;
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
        private static string m_extranet;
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
        private static string m_sensortype;
        public static string sensortype
        {
            get
            {
                return m_sensortype;
            }
            set
            {
                m_sensortype = value;
            }
        }
        private static string m_commport;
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
        private static string m_ssid;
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
        private static string m_channel;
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
        private static string m_security;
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
        /// <summary>
        /// Address values such as hostip, sensorip and subnet are held as plain strings, so nothing
        /// is parsed or checked when they are assigned.
        /// </summary>
        private static string m_hostip;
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
        private static string m_sensorip;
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
        private static string m_subnet;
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
        private static string m_CSVfilename;
        public static string CSVfilename
        {
            get
            {
                return m_CSVfilename;
            }
            set
            {
                m_CSVfilename = value;
            }
        }
        private static string m_sensorname;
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
        private static int m_sampleperiod;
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
        private static int m_nosamples;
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
        /// tempmax and tempmin are float and keep fractional values, whereas the humidity and alarm
        /// properties that follow are int and hold whole numbers only.
        /// </summary>
        private static float m_tempmax;
        public static float tempmax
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
        private static float m_tempmin;
        public static float tempmin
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
        private static int m_humidmax;
        public static int humidmax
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
        private static int m_humidmin;
        public static int humidmin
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
        private static int m_tempmaxalarm;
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
        private static int m_tempminalarm;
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
        private static int m_humidmaxalarm;
        public static int humidmaxalarm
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
        private static int m_humidminalarm;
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
        private static int m_humidalarmhold;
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
        private static int m_tempalarmhold;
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
        private static int m_tempunit;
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
        private static string m_datapath;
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
        private static int m_selnet;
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
        private static string m_tempback;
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
        private static string m_humidback;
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
        private static string m_macaddress;
        public static string macaddress
        {
            get
            {
                return m_macaddress;
            }
            set
            {
                m_macaddress = value;
            }
        }
        private static string m_testmacaddress;
        public static string testmacaddress
        {
            get
            {
                return m_testmacaddress;
            }
            set
            {
                m_testmacaddress = value;
            }
        }
        private static string m_sensorlistvals;
        public static string sensorlistvals
        {
            get
            {
                return m_sensorlistvals;
            }
            set
            {
                m_sensorlistvals = value;
            }
        }
        private static string m_sensorview;
        public static string sensorview
        {
            get
            {
                return m_sensorview;
            }
            set
            {
                m_sensorview = value;
            }
        }
        /// <summary>
        /// A public array field rather than a property; it is null until a caller assigns an array,
        /// so readers must check for null before using Length or an index.
        /// </summary>
        public static string[] networksfound;
        private static string m_sensormac;
        public static string sensormac
        {
            get
            {
                return m_sensormac;
            }
            set
            {
                m_sensormac = value;
            }
        }
        private static string m_sensorfv;
        public static string sensorfv
        {
            get
            {
                return m_sensorfv;
            }
            set
            {
                m_sensorfv = value;
            }
        }
        private static string m_sensorhv;
        public static string sensorhv
        {
            get
            {
                return m_sensorhv;
            }
            set
            {
                m_sensorhv = value;
            }
        }
        private static string m_sensorsys;
        public static string sensorsys
        {
            get
            {
                return m_sensorsys;
            }
            set
            {
                m_sensorsys = value;
            }
        }
        private static string m_oldsensorfv;
        public static string oldsensorfv
        {
            get
            {
                return m_oldsensorfv;
            }
            set
            {
                m_oldsensorfv = value;
            }
        }
        private static string m_sensortypeval;
        public static string sensortypeval
        {
            get
            {
                return m_sensortypeval;
            }
            set
            {
                m_sensortypeval = value;
            }
        }
        private static bool m_restartlisten;
        public static bool restartlisten
        {
            get
            {
                return m_restartlisten;
            }
            set
            {
                m_restartlisten = value;
            }
        }
    }
}
