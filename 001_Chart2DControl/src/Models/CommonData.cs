/*
 * DataSeries holds the drawing state of one chart line for a WPF chart: a Polyline, a
 * DrawingVisual, visibility, color, thickness, dash pattern, symbols, a name and a loose list of
 * events. AddLinePattern copies the color, thickness and pattern onto the Polyline, so it must run
 * after those properties are set for them to take effect. The base class also carries two low and
 * two high alarm levels, each with its own display settings. DataSeries2Y adds a matching alarm
 * set for a second Y axis and a flag for which axis the data uses, and EventDataSeries adds an
 * event type and a list of event timestamps. Constructors fill in defaults: a black line, every
 * alarm flag false at level 0, the first alarm pair red, the second pair green, and every alarm
 * pattern None.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LineCharts.Models;
using System.Windows.Media;
using System.Windows.Shapes;
using Lansano.Library.Component.LogFile;

namespace Chart2DControl.Models
{
    public class DataSeries
    {
        /// <summary>
        /// Created once per series and exposed only through a getter, so callers draw into this
        /// visual but cannot swap it for another.
        /// </summary>
        DrawingVisual visualLine = new DrawingVisual();
        /// <summary>get DrawingVisual object line</summary>
        public DrawingVisual VisualLine
        {
            get { return visualLine; }
        }

        bool visible = true;
        /// <summary>Checking show of line</summary>
        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        private Symbols symbols;
        /// <summary>get or set symbols</summary>
        public Symbols Symbols
        {
            get { return symbols; }
            set { symbols = value; }
        }

        Brush lineColor;
        /// <summary>get or set a color of line</summary>
        public Brush LineColor
        {
            get { return lineColor; }
            set { lineColor = value; }
        }
        /// <summary>
        /// The setter lets callers replace the polyline, but AddLinePattern styles only the
        /// instance present when it runs, so a polyline assigned afterwards keeps its own stroke
        /// settings.
        /// </summary>
        Polyline lineSeries = new Polyline();
        /// <summary>get or set a points involved in polyline</summary>
        public Polyline LineSeries
        { 
            get { return lineSeries; }
            set { lineSeries = value; }
        }

        /// <summary>
        /// An untyped ArrayList, so elements of any type can be added and must be cast when read
        /// back.
        /// </summary>
        ArrayList events = new ArrayList();
        /// <summary>Create temporary storage events</summary>
        public ArrayList Events
        {
            get { return events; }
            set { events = value; }
        }

        double lineThickness = 1;
        /// <summary>get or set line thickness</summary>        
        public double LineThickness
        {
            get { return lineThickness; }
            set { lineThickness = value; }
        }

        LinePatternEnum linePattern = LinePatternEnum.Solid;
        /// <summary>Define a line pattern or get</summary>
        public LinePatternEnum LinePattern
        {
            get { return linePattern; }
            set { linePattern = value; }
        }

        private string seriesName = "Default Name";
        /// <summary>Name of the series</summary>
        public string SeriesName
        {
            get { return seriesName; }
            set { seriesName = value; }
        }

        /// <summary>
        /// Applies the series styling to LineSeries in place: stroke brush and thickness first,
        /// then a dash array chosen by LinePattern. WPF measures dash and gap lengths in multiples
        /// of StrokeThickness, so Dash {4, 3} at thickness 2 draws 8-unit dashes with 6-unit gaps.
        /// Solid has no case, so whatever dash array the polyline already has is left unchanged.
        /// </summary>
        public void AddLinePattern()
        {
            LineSeries.Stroke = LineColor;
            LineSeries.StrokeThickness = LineThickness;
            switch (LinePattern)
            {
                case LinePatternEnum.Dash:
                    LineSeries.StrokeDashArray = new DoubleCollection(new double[] { 4, 3 });
                    break;
                case LinePatternEnum.Dash2:
                    LineSeries.StrokeDashArray = new DoubleCollection(new double[] { 5, 3 });
                    break;
                case LinePatternEnum.Dot:
                    LineSeries.StrokeDashArray = new DoubleCollection(new double[] { 1, 2 });
                    break;
                case LinePatternEnum.DashDot:
                    LineSeries.StrokeDashArray = new DoubleCollection(new double[] { 4, 2, 1, 2 });
                    break;
                case LinePatternEnum.DashDot2:
                    LineSeries.StrokeDashArray = new DoubleCollection(new double[] { 5, 2, 3, 2 });
                    break;
                // None replaces the LineColor brush assigned at the top of the method with a
                // transparent one, so this case only hides the line if it runs after that
                // assignment.
                case LinePatternEnum.None:
                    LineSeries.Stroke = Brushes.Transparent;
                    break;
            }
        }

/*
 *  value for Look 
 * 
 */

		public bool  IsLowAlarmVisible { get; set; }  
        /// <summary>
        /// Together with IsLowAlarmVisible, the four alarm groups (Low, Low2, High, High2) each
        /// have a flag, a name, a level, a thickness, a brush and a pattern. This class only stores
        /// them and never reads them itself.
        /// </summary>
        public bool IsLowAlarm{ get; set; }  
        public string LowAlarmName { get; set; }  
        public double LowAlarm{ get; set; }
        public double LowAlarmThickness { get; set; }
        public Brush LowAlarmColor { get; set; }
        public LinePatternEnum LowAlarmPattern { get; set; }
        public bool  IsLowAlarmVisible2 { get; set; }
        public bool IsLowAlarm2{ get; set; }
        public string LowAlarmName2{ get; set; }
        public double LowAlarm2{ get; set; }
        public double LowAlarmThickness2{ get; set; }
        public Brush LowAlarmColor2{ get; set; }
        public LinePatternEnum LowAlarmPattern2{ get; set; }
        
       public bool  IsHighAlarmVisible{ get; set; }
       public bool IsHighAlarm{ get; set; }
       public string HighAlarmName{ get; set; }
       public double HighAlarm{ get; set; }
       public double HighAlarmThickness{ get; set; }
       public Brush HighAlarmColor{ get; set; }
        public LinePatternEnum HighAlarmPattern{ get; set; }
        public bool  IsHighAlarmVisible2{ get; set; }
        public bool IsHighAlarm2{ get; set; }
        public string HighAlarmName2{ get; set; }
        public double HighAlarm2{ get; set; }
        public double HighAlarmThickness2{ get; set; }
        public Brush HighAlarmColor2{ get; set; }
        public LinePatternEnum HighAlarmPattern2{ get; set; }
        /// <summary>
        /// Sets the defaults, so a new series draws black, has a non-null Symbols, and has all four
        /// alarms switched off at level 0 with pattern None.
        /// </summary>
        public DataSeries()
        {
            LineColor = Brushes.Black;
            // Guarantees Symbols is non-null after construction unless a caller sets it to null
            // later.
            Symbols = new Symbols();

            //values for look
            this.IsLowAlarmVisible = true;
            this.IsLowAlarm = false;
            this.LowAlarmName = "Low Alarm";
            this.LowAlarm = 0;
            this.LowAlarmThickness = 1;
            this.LowAlarmColor = Brushes.Red;
            this.LowAlarmPattern = LinePatternEnum.None;
            this.IsHighAlarmVisible = true;
            this.IsHighAlarm = false;
            this.HighAlarmName = "High Alarm";
            this.HighAlarm = 0;
            this.HighAlarmThickness = 1;
            this.HighAlarmColor=Brushes.Red;
            this.HighAlarmPattern = LinePatternEnum.None;
            // The second low and high alarms reuse the names of the first pair and differ only by
            // the green brush, so the two pairs can be told apart visually.
            this.IsLowAlarmVisible2 = true;
            this.IsLowAlarm2 = false;
            this.LowAlarmName2 = "Low Alarm";
            this.LowAlarm2=0;
            this.LowAlarmThickness2=1;
            this.LowAlarmColor2=Brushes.Green;
            this.LowAlarmPattern2 = LinePatternEnum.None;
            this.IsHighAlarmVisible2 = true;
            this.IsHighAlarm2 = false;
            this.HighAlarmName2 = "High Alarm";
            this.HighAlarm2=0;
            this.HighAlarmThickness2=1;
            this.HighAlarmColor2=Brushes.Green;
            this.HighAlarmPattern2 = LinePatternEnum.None;
        }
    }
    
    /// <summary>
    /// Adds the second Y axis: IsY2Data, false by default, selects which axis the series belongs
    /// to, and the Y2 alarm properties mirror the four base alarm groups.
    /// </summary>
    public class DataSeries2Y : DataSeries
    {
        /// <summary>
        /// if false then Y2 is false range
        /// </summary>
        bool m_isY2Data=false;
        /// <summary>
        /// Determines whether Y2 or Y2Met
        /// </summary>
        public bool IsY2Data
        {
            get { return m_isY2Data; }
            set { m_isY2Data = value; }
        }

		/// <summary>
		/// Same layout as the base alarms (flag, name, level, thickness, brush, pattern for Low,
		/// Low2, High, High2), but kept apart so the second axis can have its own thresholds.
		/// </summary>
		public bool  IsY2LowAlarmVisible{ get; set; }
        public bool IsY2LowAlarm{ get; set; }
        public string Y2LowAlarmName{ get; set; }
        public double Y2LowAlarm{ get; set; }
        public double Y2LowAlarmThickness{ get; set; }
        public Brush Y2LowAlarmColor{ get; set; }
        public LinePatternEnum Y2LowAlarmPattern{ get; set; }
        public bool IsY2LowAlarmVisible2{ get; set; }
        public bool IsY2LowAlarm2{ get; set; }
        public string Y2LowAlarmName2{ get; set; }
        public double Y2LowAlarm2{ get; set; }
        public double Y2LowAlarmThickness2{ get; set; }
        public Brush Y2LowAlarmColor2{ get; set; }
        public LinePatternEnum Y2LowAlarmPattern2 { get; set; }
        
        public bool IsY2HighAlarmVisible { get; set; }
        public bool IsY2HighAlarm{ get; set; }
        public string Y2HighAlarmName{ get; set; }
        public double Y2HighAlarm{ get; set; }
        public double Y2HighAlarmThickness{ get; set; }
        public Brush Y2HighAlarmColor{ get; set; }
        public LinePatternEnum Y2HighAlarmPattern{ get; set; }
        public bool  IsY2HighAlarmVisible2{ get; set; }
        public bool IsY2HighAlarm2{ get; set; }
        public string Y2HighAlarmName2{ get; set; }
        public double Y2HighAlarm2{ get; set; }
        public double Y2HighAlarmThickness2{ get; set; }
       public Brush Y2HighAlarmColor2{ get; set; }
       public LinePatternEnum Y2HighAlarmPattern2{ get; set; }
        /// <summary>
        /// The DataSeries constructor runs before this one, so both the base alarms and the Y2
        /// alarms start with the same red/green, level 0, pattern None defaults.
        /// </summary>
        public DataSeries2Y()
        {
            //values for Look
            this.IsY2LowAlarmVisible = true;
            this.IsY2LowAlarm = false;
            this.Y2LowAlarmName = "Low Alarm";
            this.Y2LowAlarm = 0;
            this.Y2LowAlarmThickness = 1;
            this.Y2LowAlarmColor = Brushes.Red;
            this.Y2LowAlarmPattern = LinePatternEnum.None;
            this.IsY2HighAlarmVisible = true;
            this.IsY2HighAlarm = false;
            this.Y2HighAlarmName = "High Alarm";
            this.Y2HighAlarm = 0;
            this.Y2HighAlarmThickness = 1;
            this.Y2HighAlarmColor = Brushes.Red;
            this.Y2HighAlarmPattern = LinePatternEnum.None;
            this.IsY2LowAlarmVisible2 = true;
            this.IsY2LowAlarm2 = false;
            this.Y2LowAlarmName2 = "Low Alarm";
            this.Y2LowAlarm2 = 0;
            this.Y2LowAlarmThickness2 = 1;
            this.Y2LowAlarmColor2 = Brushes.Green;
            this.Y2LowAlarmPattern2 = LinePatternEnum.None;
            this.IsY2HighAlarmVisible2 = true;
            this.IsY2HighAlarm2 = false;
            this.Y2HighAlarmName2 = "High Alarm";
            this.Y2HighAlarm2 = 0;
            this.Y2HighAlarmThickness2 = 1;
            this.Y2HighAlarmColor2 = Brushes.Green;
            this.Y2HighAlarmPattern2 = LinePatternEnum.None;

        }

    }
    /// <summary>
    /// Contains all the events from an event log. Times are noted and an enum stores the type of event.
    /// </summary>
    public class EventDataSeries : DataSeries2Y
    {
        /// <summary>
        /// Unset, the event type is the enum's default value, since the constructor does not assign
        /// it.
        /// </summary>
        LogEventType eventType;

        /// <summary>
        /// Determines which event type is going to be shown onto the graph.
        /// </summary>
        public LogEventType EventType
        {
            get { return eventType; }
            set { eventType = value; }
        }

        /// <summary>
        /// Starts null but the constructor always replaces it with an empty list, so Times and the
        /// helper methods never see null unless a subclass skips this constructor.
        /// </summary>
        List<DateTime> m_times = null;

        /// <summary>
        /// Returns the live list rather than a copy, so changes made by a caller show up in this
        /// series and in the helper methods below.
        /// </summary>
        public List<DateTime> Times
        {
            get { return m_times; }
        }

        public EventDataSeries()
        {
            m_times = new List<DateTime>();
        }

        /// <summary>
        /// Appends without sorting or checking for duplicates, so the list keeps insertion order
        /// and may repeat a time.
        /// </summary>
        public void AddEventTime(DateTime dt)
        {
            m_times.Add(dt);
        }

        /// <summary>
        /// Indexes straight into the list, so an index below 0 or at or above Times.Count throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public DateTime GetEventTime(int index)
        {
            return m_times[index];
        }

        /// <summary>
        /// Empties the list in place, so a reference taken earlier from Times also becomes empty.
        /// </summary>
        public void ClearEventTimes()
        {
            m_times.Clear();
        }
    }
}
