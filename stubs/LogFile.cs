// Stand-in for the maker's library Lansano.Library.Component.LogFile (not served): reads the readings file that
// 002_WiFiTH writes for the graph program (sqlBits.createCSV / globalclass.createCSV) and that 003_LogViewer saves.
// Line 1: name, Time, then the columns; a series column carries its unit in "(…)", alarm columns ("… Alarm …", "high"
// for the upper limit) and an "Event" column follow their series, "Serial Number" and "Comments" are optional.
// Lines 2…: a counter, the date and time, then the values ("." decimals). Free of WPF, for 001 and 003.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Lansano.Library.Component.ErrorLog;

namespace Lansano.Library.Component.LogFile
{
    public enum LogEventType
    {
        // The type of a logger's readings file, the default (LogFile leaves EventType at it):
        // charted on the scale of its values, with statistics (MainViewModel, default(LogEventType)).
        Readings,
        DataLogging,
        SeveralDwell,
        StabilityTest,
        SharedDataFile,
        TEMPSOG,
        keypresses,
        state,
        rising,
        falling,
        State,
        Count
    }

    public class LogRecord
    {
        public DateTime dt;
        public bool isvalid = true;
        public List<double> y1List = new List<double>();
        public List<double> y2List = new List<double>();
        public List<int> y1Events = new List<int>();
        public List<int> y2Events = new List<int>();
    }

    public interface ILogFile
    {
        string FilePath { get; }
        string Title { get; }
        List<string> Columns { get; }
        List<int> Y1Positions { get; }
        List<int> Y2Positions { get; }
        double Y1Min { get; }
        double Y1Max { get; }
        double Y2Min { get; }
        double Y2Max { get; }
        bool IsY2Axis { get; }
        int RecordCount { get; }
        List<LogRecord> Records { get; }
        double Frequency { get; }
        DateTime StartTime { get; }
        bool IsEventLogger { get; }
        LogEventType EventType { get; }
        string Y1LowAlarmName { get; }
        double Y1LowAlarm { get; }
        string Y1HighAlarmName { get; }
        double Y1HighAlarm { get; }
        string Y1LowAlarmName2 { get; }
        double Y1LowAlarm2 { get; }
        string Y1HighAlarmName2 { get; }
        double Y1HighAlarm2 { get; }
        string Y2LowAlarmName { get; }
        double Y2LowAlarm { get; }
        string Y2HighAlarmName { get; }
        double Y2HighAlarm { get; }
        string Y2LowAlarmName2 { get; }
        double Y2LowAlarm2 { get; }
        string Y2HighAlarmName2 { get; }
        double Y2HighAlarm2 { get; }
        string ErrorMessage { get; }
        string ErrorDetails { get; }
        bool gotEvents { get; }
        string fullsessionContent { get; }
        int commentsPos { get; }
        string serialNo { get; }
        int y1NoDecimals { get; set; }
        bool IsFahrenheit { get; }
        bool Load(string filePath);
    }

    public class LogFile : ILogFile
    {
        private readonly IErrorLog errorLog;
        private readonly List<string> columns = new List<string>();
        private readonly List<int> y1Positions = new List<int>();
        private readonly List<int> y2Positions = new List<int>();
        private readonly List<LogRecord> records = new List<LogRecord>();
        // Per series column: its event column, and its low and high alarm columns (-1 when absent).
        private readonly Dictionary<int, int> eventOf = new Dictionary<int, int>();
        private readonly Dictionary<int, List<int>> lowAlarmsOf = new Dictionary<int, List<int>>();
        private readonly Dictionary<int, List<int>> highAlarmsOf = new Dictionary<int, List<int>>();

        public LogFile()
        {
        }

        public LogFile(IErrorLog errorLog)
        {
            this.errorLog = errorLog;
        }

        public string FilePath { get; private set; }
        public string Title { get; private set; }
        public List<string> Columns { get { return columns; } }
        public List<int> Y1Positions { get { return y1Positions; } }
        public List<int> Y2Positions { get { return y2Positions; } }
        public double Y1Min { get; private set; }
        public double Y1Max { get; private set; }
        public double Y2Min { get; private set; }
        public double Y2Max { get; private set; }
        public bool IsY2Axis { get { return y2Positions.Count > 0; } }
        public int RecordCount { get { return records.Count; } }
        public List<LogRecord> Records { get { return records; } }
        public double Frequency { get; private set; }
        public DateTime StartTime { get; private set; }
        public bool IsEventLogger { get; private set; }
        public LogEventType EventType { get; private set; }
        public string Y1LowAlarmName { get; private set; }
        public double Y1LowAlarm { get; private set; }
        public string Y1HighAlarmName { get; private set; }
        public double Y1HighAlarm { get; private set; }
        public string Y1LowAlarmName2 { get; private set; }
        public double Y1LowAlarm2 { get; private set; }
        public string Y1HighAlarmName2 { get; private set; }
        public double Y1HighAlarm2 { get; private set; }
        public string Y2LowAlarmName { get; private set; }
        public double Y2LowAlarm { get; private set; }
        public string Y2HighAlarmName { get; private set; }
        public double Y2HighAlarm { get; private set; }
        public string Y2LowAlarmName2 { get; private set; }
        public double Y2LowAlarm2 { get; private set; }
        public string Y2HighAlarmName2 { get; private set; }
        public double Y2HighAlarm2 { get; private set; }
        public string ErrorMessage { get; private set; }
        public string ErrorDetails { get; private set; }
        public bool gotEvents { get; private set; }
        public string fullsessionContent { get; private set; }
        public int commentsPos { get; private set; }
        public string serialNo { get; private set; }
        public int y1NoDecimals { get; set; }
        public bool IsFahrenheit { get; private set; }

        private static string Unit(string column)
        {
            int open = column.IndexOf('(');
            int close = column.LastIndexOf(')');
            return open >= 0 && close > open ? column.Substring(open + 1, close - open - 1).Trim() : "";
        }

        private static readonly string[] dateFormats = { "dd/MM/yyyy HH:mm:ss", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.f",
            "yyyy-MM-dd HH:mm:ss.ff", "yyyy-MM-dd HH:mm:ss.fff", "d/M/yyyy H:mm:ss", "yyyy-M-d H:m:s" };

        /// <summary>
        /// False, with ErrorMessage and ErrorDetails, when the file cannot be read or holds no reading.
        /// </summary>
        public bool Load(string filePath)
        {
            FilePath = filePath;
            Title = "";
            ErrorMessage = "";
            ErrorDetails = "";
            serialNo = "";
            commentsPos = -1;
            columns.Clear(); y1Positions.Clear(); y2Positions.Clear(); records.Clear();
            eventOf.Clear(); lowAlarmsOf.Clear(); highAlarmsOf.Clear();
            Y1LowAlarmName = Y1HighAlarmName = Y1LowAlarmName2 = Y1HighAlarmName2 = "";
            Y2LowAlarmName = Y2HighAlarmName = Y2LowAlarmName2 = Y2HighAlarmName2 = "";
            string[] lines;
            try
            {
                fullsessionContent = File.ReadAllText(filePath, Encoding.Default);
                lines = fullsessionContent.Replace("\r", "").Split('\n');
            }
            catch (Exception ex)
            {
                return Fail("Unable to read the file", ex.Message);
            }
            if (lines.Length < 2 || lines[0].Trim() == "")
            {
                return Fail("The file holds no readings", filePath);
            }
            string[] header = lines[0].Split(',');
            columns.AddRange(header);
            Title = header[0].Trim();
            string y1Unit = null;
            int lastSeries = -1;
            for (int i = 2; i < header.Length; i++)
            {
                string name = header[i].Trim().ToLowerInvariant();
                if (name.Contains("alarm") && lastSeries >= 0)
                {
                    (name.Contains("high") ? highAlarmsOf : lowAlarmsOf)[lastSeries].Add(i);
                }
                else if (name.StartsWith("event") && lastSeries >= 0)
                {
                    eventOf[lastSeries] = i;
                }
                else if (name == "serial number" || name.Contains("calibrat") || name.Contains("point 1") || name.Contains("point 2") || name.Contains("offset"))
                {
                    continue;
                }
                else if (name == "comments")
                {
                    commentsPos = i;
                }
                else if (name != "")
                {
                    string unit = Unit(header[i]);
                    if (unit.ToUpperInvariant().Contains("F") && unit.Contains("°"))
                    {
                        IsFahrenheit = true;
                    }
                    if (y1Unit == null || unit == y1Unit)
                    {
                        y1Unit = unit;
                        y1Positions.Add(i);
                    }
                    else
                    {
                        y2Positions.Add(i);
                    }
                    lastSeries = i;
                    lowAlarmsOf[i] = new List<int>();
                    highAlarmsOf[i] = new List<int>();
                }
            }
            int serialCol = Array.FindIndex(header, h => h.Trim().ToLowerInvariant() == "serial number");
            Y1Min = Y2Min = double.MaxValue;
            Y1Max = Y2Max = double.MinValue;
            string[] firstRow = null;
            for (int n = 1; n < lines.Length; n++)
            {
                if (lines[n].Trim() == "")
                {
                    continue;
                }
                string[] f = lines[n].Split(',');
                if (f.Length < 3)
                {
                    continue;
                }
                LogRecord rec = new LogRecord();
                DateTime dt;
                if (!DateTime.TryParseExact(f[1].Trim(), dateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt)
                    && !DateTime.TryParse(f[1].Trim(), CultureInfo.CurrentCulture, DateTimeStyles.None, out dt))
                {
                    rec.isvalid = false;
                }
                rec.dt = dt;
                Read(f, y1Positions, rec.y1List, rec.y1Events, rec, true);
                Read(f, y2Positions, rec.y2List, rec.y2Events, rec, false);
                if (firstRow == null)
                {
                    firstRow = f;
                    if (serialCol > 0 && serialCol < f.Length)
                    {
                        serialNo = f[serialCol].Trim();
                    }
                    if (y1Positions.Count > 0 && y1Positions[0] < f.Length)
                    {
                        string v = f[y1Positions[0]].Trim();
                        y1NoDecimals = v.Contains(".") ? v.Length - v.IndexOf('.') - 1 : 0;
                    }
                }
                records.Add(rec);
            }
            if (records.Count == 0)
            {
                return Fail("The file holds no readings", filePath);
            }
            StartTime = records[0].dt;
            Frequency = records.Count > 1 ? (records[1].dt - records[0].dt).TotalSeconds : 0;
            if (Y1Min > Y1Max) { Y1Min = 0; Y1Max = 0; }
            if (Y2Min > Y2Max) { Y2Min = 0; Y2Max = 0; }
            if (y1Positions.Count > 0)
            {
                SetAlarms(firstRow, y1Positions[0], true);
            }
            if (y2Positions.Count > 0)
            {
                SetAlarms(firstRow, y2Positions[0], false);
            }
            return true;
        }

        private void Read(string[] f, List<int> positions, List<double> values, List<int> events, LogRecord rec, bool y1)
        {
            foreach (int p in positions)
            {
                double v = 0;
                if (p >= f.Length || !double.TryParse(f[p].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                {
                    rec.isvalid = false;
                }
                values.Add(v);
                if (y1) { Y1Min = Math.Min(Y1Min, v); Y1Max = Math.Max(Y1Max, v); }
                else { Y2Min = Math.Min(Y2Min, v); Y2Max = Math.Max(Y2Max, v); }
                int ev = 0;
                if (eventOf.ContainsKey(p) && eventOf[p] < f.Length)
                {
                    int.TryParse(f[eventOf[p]].Trim(), out ev);
                }
                if (ev > 0)
                {
                    gotEvents = true;
                }
                events.Add(ev);
            }
        }

        /// <summary>
        /// The alarm columns after the first series of an axis: up to two low and two high levels.
        /// </summary>
        private void SetAlarms(string[] row, int series, bool y1)
        {
            List<int> low = lowAlarmsOf[series], high = highAlarmsOf[series];
            for (int k = 0; k < low.Count && k < 2; k++)
            {
                double v = Value(row, low[k]);
                string name = columns[low[k]].Trim();
                if (y1) { if (k == 0) { Y1LowAlarmName = name; Y1LowAlarm = v; } else { Y1LowAlarmName2 = name; Y1LowAlarm2 = v; } }
                else { if (k == 0) { Y2LowAlarmName = name; Y2LowAlarm = v; } else { Y2LowAlarmName2 = name; Y2LowAlarm2 = v; } }
            }
            for (int k = 0; k < high.Count && k < 2; k++)
            {
                double v = Value(row, high[k]);
                string name = columns[high[k]].Trim();
                if (y1) { if (k == 0) { Y1HighAlarmName = name; Y1HighAlarm = v; } else { Y1HighAlarmName2 = name; Y1HighAlarm2 = v; } }
                else { if (k == 0) { Y2HighAlarmName = name; Y2HighAlarm = v; } else { Y2HighAlarmName2 = name; Y2HighAlarm2 = v; } }
            }
        }

        private static double Value(string[] row, int col)
        {
            double v = 0;
            if (col < row.Length)
            {
                double.TryParse(row[col].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v);
            }
            return v;
        }

        private bool Fail(string message, string details)
        {
            ErrorMessage = message;
            ErrorDetails = details;
            if (errorLog != null)
            {
                errorLog.Error(message + ": " + details);
            }
            return false;
        }
    }
}
