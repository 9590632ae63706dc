/*
 * Holds one chart sample as a mutable data object: a time offset, six numeric values, a high and a
 * low alarm level for each value, and display names for every value and alarm level. Each property
 * reads and writes its own private field directly, with no validation, computed result or change
 * notification. Callers fill an instance by setting properties and get the same values back
 * unchanged. The class itself never compares a value with its alarm levels.
 */
namespace Chart2DControl.Models
{
    /// <summary>
    /// There is no constructor, so a new instance starts with every double at 0 and every string
    /// null until set; anything drawing alarm lines or labels from it sees those defaults.
    /// </summary>
    public class OutputSeries
    {
        /// <summary>
        /// Backing fields; each belongs to exactly one property below, and nothing else in the
        /// class touches it.
        /// </summary>
        private double _timeoffset;
        private double _series1;
        private double _series2;
        private double _series3;
        private double _series4;
        private double _series5;
        private double _series6;
        /// <summary>
        /// Alarm levels are plain numbers, and nothing checks that a high level exceeds its low
        /// level; high 10 with low 20 is stored as given.
        /// </summary>
        private double _series1highalarm;
        private double _series1lowalarm;
        private double _series2highalarm;
        private double _series2lowalarm;
        private double _series3highalarm;
        private double _series3lowalarm;
        private double _series4highalarm;
        private double _series4lowalarm;
        private double _series5highalarm;
        private double _series5lowalarm;
        private double _series6highalarm;
        private double _series6lowalarm;
        /// <summary>
        /// Labels for the six values, null until assigned.
        /// </summary>
        private string _series1name;
        private string _series2name;
        private string _series3name;
        private string _series4name;
        private string _series5name;
        private string _series6name;
        /// <summary>
        /// Labels for the twelve alarm levels, paired by series number and by high or low, null
        /// until assigned.
        /// </summary>
        private string _series1highalarmname;
        private string _series1lowalarmname;
        private string _series2highalarmname;
        private string _series2lowalarmname;
        private string _series3highalarmname;
        private string _series3lowalarmname;
        private string _series4highalarmname;
        private string _series4lowalarmname;
        private string _series5highalarmname;
        private string _series5lowalarmname;
        private string _series6highalarmname;
        private string _series6lowalarmname;


        /// <summary>
        /// Time position of the sample; any double is accepted, including negative values, NaN or
        /// infinity.
        /// </summary>
        public double timeoffset
        {
            get => _timeoffset;
            set => _timeoffset = value;
        }


        /// <summary>
        /// series1 through series6 hold the six sampled values, and the digit links each to the
        /// alarm and name properties; for example, series3 pairs with series3highalarm,
        /// series3lowalarm and series3name.
        /// </summary>
        public double series1
        {
            get => _series1;
            set => _series1 = value;
        }


        public double series2
        {
            get => _series2;
            set => _series2 = value;
        }


        public double series3
        {
            get => _series3;
            set => _series3 = value;
        }

        public double series4
        {
            get => _series4;
            set => _series4 = value;
        }
        public double series5
        {
            get => _series5;
            set => _series5 = value;
        }
        public double series6
        {
            get => _series6;
            set => _series6 = value;
        }
        /// <summary>
        /// Setting an alarm level raises no event and is not checked against series1, so a display
        /// shows the new level only when it reads the property again.
        /// </summary>
        public double series1highalarm
        {
            get => _series1highalarm;
            set => _series1highalarm = value;
        }
        public double series1lowalarm
        {
            get => _series1lowalarm;
            set => _series1lowalarm = value;
        }
        public double series2highalarm
        {
            get => _series2highalarm;
            set => _series2highalarm = value;
        }
        public double series2lowalarm
        {
            get => _series2lowalarm;
            set => _series2lowalarm = value;
        }
        public double series3highalarm
        {
            get => _series3highalarm;
            set => _series3highalarm = value;
        }
        public double series3lowalarm
        {
            get => _series3lowalarm;
            set => _series3lowalarm = value;
        }
        public double series4highalarm
        {
            get => _series4highalarm;
            set => _series4highalarm = value;
        }
        public double series4lowalarm
        {
            get => _series4lowalarm;
            set => _series4lowalarm = value;
        }
        public double series5highalarm
        {
            get => _series5highalarm;
            set => _series5highalarm = value;
        }
        public double series5lowalarm
        {
            get => _series5lowalarm;
            set => _series5lowalarm = value;
        }
        public double series6highalarm
        {
            get => _series6highalarm;
            set => _series6highalarm = value;
        }
        public double series6lowalarm
        {
            get => _series6lowalarm;
            set => _series6lowalarm = value;
        }

        /// <summary>
        /// Names are stored as given, with no trimming or empty check; null and an empty string are
        /// both kept.
        /// </summary>
        public string series1name
        {
            get => _series1name;
            set => _series1name = value;
        }
        public string series2name
        {
            get => _series2name;
            set => _series2name = value;
        }

        public string series3name
        {
            get => _series3name;
            set => _series3name = value;
        }
        public string series4name
        {
            get => _series4name;
            set => _series4name = value;
        }
        public string series5name
        {
            get => _series5name;
            set => _series5name = value;
        }
        public string series6name
        {
            get => _series6name;
            set => _series6name = value;
        }


        /// <summary>
        /// Alarm names follow the same pairing: each belongs to the alarm level with the same
        /// series number and direction.
        /// </summary>
        public string series1highalarmname
        {
            get => _series1highalarmname;
            set => _series1highalarmname = value;
        }

        public string series1lowalarmname
        {
            get => _series1lowalarmname;
            set => _series1lowalarmname = value;
        }
        public string series2highalarmname
        {
            get => _series2highalarmname;
            set => _series2highalarmname = value;
        }

        public string series2lowalarmname
        {
            get => _series2lowalarmname;
            set => _series2lowalarmname = value;
        }

        public string series3highalarmname
        {
            get => _series3highalarmname;
            set => _series3highalarmname = value;
        }

        public string series3lowalarmname
        {
            get => _series3lowalarmname;
            set => _series3lowalarmname = value;
        }
        public string series4highalarmname
        {
            get => _series4highalarmname;
            set => _series4highalarmname = value;
        }
        public string series4lowalarmname
        {
            get => _series4lowalarmname;
            set => _series4lowalarmname = value;
        }
        public string series5highalarmname
        {
            get => _series5highalarmname;
            set => _series5highalarmname = value;
        }
        public string series5lowalarmname
        {
            get => _series5lowalarmname;
            set => _series5lowalarmname = value;
        }
        public string series6highalarmname
        {
            get => _series6highalarmname;
            set => _series6highalarmname = value;
        }
        /// <summary>
        /// This is the last of the 37 properties. A seventh series would need its own value, two
        /// alarm levels, one value name and two alarm-level names in this same pattern.
        /// </summary>
        public string series6lowalarmname
        {
            get => _series6lowalarmname;
            set => _series6lowalarmname = value;
        }
    }
}
