/*
 * Draws the first series of an event log on a two-axis chart as step lines for state, rising,
 * falling and keypress logs. Initialise sets the chart's Xmax in seconds from StartTime. After
 * that, either AddLines builds a Polyline on the chart canvas or AddVisualLines renders a
 * PathGeometry into the series' DrawingVisual. Both loop over the series' points and pass each
 * index to a per-type helper, which turns event times into seconds since StartTime, normalizes
 * them and appends points or segments. The helpers share fields that the two entry methods reset
 * first: the event tally, the high-time total and, in the visual path, the last kept position used
 * to thin dense points. After the loop the high-time total goes to the parent view model, and
 * AddVisualLines also writes the range and counts into Application.Current.Properties.
 */
#region Using Directives

using Chart2DControl.Views;
using Chart2DControl.ViewModels;

using System;

using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Controls;
using System.Windows.Threading;

using Lansano.Library.Component;
using LogEventType = Lansano.Library.Component.LogFile.LogEventType;

#endregion

namespace Chart2DControl.Models
{
    /// <summary>
    /// Event-log form of DataCollection2Y; only DataList[0] is ever drawn, and it must be an
    /// EventDataSeries because both drawing methods cast it.
    /// </summary>
    public class EventDataCollection : DataCollection2Y 
    {
        #region Public Members

        /// <summary>
        /// Tally set by the most recent AddLines or AddVisualLines pass that got past its early
        /// returns; it is not recomputed until one of them runs again.
        /// </summary>
        public int EventCount
        {
            get { return m_eventCount; }
        }

        #endregion // Public Members

        #region Private Members

        /// <summary>
        /// True once the visual path has given the PathFigure its StartPoint; later kept intervals
        /// then add segments instead. AddVisualLines resets it.
        /// </summary>
        private bool m_startPoint;
        /// <summary>
        /// Smallest spacing, in normalized X units, between kept points in the visual path; an
        /// interval whose normalized end lies less than this beyond the last kept X is skipped.
        /// </summary>
        private double m_delta = 0.5;

        /// <summary>
        /// Loop bound for the current pass: point count minus one, so index j pairs with j + 1; the
        /// keypress visual pass adds one because it pairs j with j - 1.
        /// </summary>
        private int m_end;
        private int m_eventCount;
        /// <summary>
        /// Ticks actually drawn by the visual rising and falling helpers after range and spacing
        /// filters; published as RisingCount plus one.
        /// </summary>
        private int m_visualCount; // counts on one visual
        /// <summary>
        /// Seconds spent high, summed by the state helpers; it is zeroed only when Xmin is 0, so in
        /// a zoomed view it keeps the total from the last unzoomed pass.
        /// </summary>
        private double m_percentage;

        /// <summary>
        /// Normalized X of the last interval drawn by the visual state, rising and falling helpers;
        /// set to -1 at the start of each visual pass.
        /// </summary>
        private double m_tempX;
        /// <summary>
        /// Visible X range in seconds, copied from the chart style at the start of the visual pass
        /// and used to drop intervals wholly outside it.
        /// </summary>
        private double m_xMin;
        private double m_xMax;
        private double m_xNormMin;
        private double m_xNormMax;
        /// <summary>
        /// Last kept normalized point in the keypress visual helper, used for its combined X and Y
        /// spacing test; starts each pass at (-1, 0).
        /// </summary>
        private Point m_tempPoint;

        #endregion // Private Members
       
        #region Constructors

        public EventDataCollection(Chart2DViewModel parent, ChartStyleGridlines2Y cs) : base(parent, cs)
        {
            m_isEventLogger = true;
        }

        #endregion // Constructors

        #region Methods

        /// <summary>
        /// Initialise data.  Set min and max values.
        /// </summary>
        public override void Initialise(double frequency, int recordCount)
        {          
			// Only recordCount is stored here; frequency is used only for the keypress shift
			// below.
			m_recordCount = recordCount;

            // if key presses, add one more interval before any events (for zoom in)
            if (LogEventType == LogEventType.keypresses) 
            {
                // Moves StartTime back by frequency whole seconds (the cast truncates), e.g. 60
                // turns a start at t into t - 60 s, so every event offset and the total below grow
                // by one interval.
                StartTime -= new System.TimeSpan(0, 0, (int)frequency);
            }

            System.TimeSpan total;

            // The span from the possibly shifted StartTime to EndTime sets the X range in seconds.
            total = EndTime - StartTime;
            
            // Time Extra is the extra width around the full data set.
            double timeExtra = total.TotalSeconds/50.0;

            if (timeExtra == 0d) timeExtra = total.TotalSeconds / 25.0;
            if (timeExtra == 0d) timeExtra = total.TotalSeconds / 10.0;
            if (timeExtra == 0d) timeExtra = total.TotalSeconds / 5.0;

            if (LogEventType == LogEventType.keypresses)
            {
                // Keypress charts get no margin, so Xmax ends exactly at EndTime measured from the
                // shifted start.
                timeExtra = 0d;
            }

            // Xmax is the span plus the margin, e.g. a 1000 s log gives 1000 + 1000/50 = 1020;
            // Xmin is not changed here.
            m_cs2Y.Xmax = total.TotalSeconds + timeExtra;
		}

        /// <summary>
        /// Add lines to the canvas for this list of data
        /// </summary>
        public override void AddLines()
        {
            // The cast requires the first series to be an EventDataSeries; no other series is
            // drawn.
            EventDataSeries ds = (EventDataSeries)DataList[0];
            // A hidden series returns before the tallies are reset, so EventCount and the
            // percentage keep their values from the previous pass.
            if (!ds.Visible) return;
            if (ds.SeriesName == "Default Name")
            {
                ds.SeriesName = "DataSeries0";
            }
            ds.AddLinePattern();

            // A single Polyline holds the whole series and takes its stroke from the series' line
            // settings.
            Polyline lines = new Polyline();
            lines.Stroke = ds.LineSeries.Stroke;
            lines.StrokeThickness = ds.LineSeries.StrokeThickness;

            int i = 0;
            m_eventCount = 0;
            // The high-time total restarts only for the unzoomed view (Xmin 0); the last
            // SetPercentage argument tells the parent which case applies.
            if (m_cs2Y.Xmin == 0) 
            {
                m_percentage = 0;
            }

            // N points give N - 1 intervals; with fewer than two points the loop does not run and
            // an empty Polyline is added.
            m_end = ds.LineSeries.Points.Count - 1;

            for (int j = i; j < m_end; j++)
            {
                // Each helper draws the interval from point j to point j + 1; event types not
                // listed draw nothing.
                switch (ds.EventType)
                {
                    case LogEventType.state:
                        DrawStateLines(ds,lines,j);
                        break;
                    case LogEventType.rising:
                        DrawRisingLines(ds, lines, j);
                        break;
                    case LogEventType.falling:
                        DrawFallingLines(ds, lines, j);
                        break;
                    case LogEventType.keypresses:
                        DrawCountLines(ds, lines, j);
                        break;
                    default:
                        break;
                }
            }
            // Passes the visible width in seconds, the high-time total and whether the view is
            // unzoomed.
            m_parent.SetPercentage(m_cs2Y.Xmax - m_cs2Y.Xmin, m_percentage, m_cs2Y.Xmin == 0);
            // DataStart records the index the Polyline takes in the canvas children, because it is
            // added on the next line.
            m_parent.DataStart = m_cs2Y.ChartCanvas.Children.Count;
            m_cs2Y.ChartCanvas.Children.Add(lines);
        }

        /// <summary>
        /// Draw event type = state lines
        /// </summary>
        private void DrawStateLines(EventDataSeries ds, Polyline lines, int index)
        {
            // Calculate end points for this line.
            TimeSpan diff;
            DateTime dt;
            bool set = false;
            bool set2 = false;
            double tempStart = 0;
            double tempEnd = 0;

            Point pt;
            Point pt2;
            Point pt3;

            double min = m_cs2Y.Xmin;
            double max = m_cs2Y.Xmax;

            // A Y of 1 means the interval from this event to the next is high: the line runs along
            // 1 to the next event, then drops to 0 there.
            if (ds.LineSeries.Points[index].Y == 1)
            {
                // add starting point
                dt = ds.GetEventTime(index);
                diff = dt - StartTime;
                tempStart = diff.TotalSeconds;
                pt = new Point(tempStart, 1);
                pt = m_cs2Y.NormalizePoint(pt);

                dt = ds.GetEventTime(index + 1);
                diff = dt - StartTime;
                tempEnd = diff.TotalSeconds;
                pt2 = new Point(tempEnd, 1);
                // The two end points share the same X, and their flags together decide whether
                // this transition is counted.
                pt2 = m_cs2Y.NormalizePoint(pt2, ref set);

                pt3 = new Point(diff.TotalSeconds, 0);
                pt3 = m_cs2Y.NormalizePoint(pt3, ref set2);
                
                // AddPoint drops a point equal to the previous one, so the corner shared by
                // adjacent intervals is stored once.
                AddPoint(lines, pt);                
                AddPoint(lines, pt2);
                AddPoint(lines, pt3);
                
                if (m_cs2Y.Xmin == 0) 
                {
                    // High time in seconds, e.g. events at 10 s and 25 s add 15.
                    m_percentage += tempEnd - tempStart;
                }

                if (set && set2) m_eventCount++;

                // on last point, make sure line goes on across
                if (index == m_end - 1)
                {
                    pt = new Point(diff.TotalSeconds, 0);
                    pt = m_cs2Y.NormalizePoint(pt);

                    // The final flat run stays at 0 up to Xmax and is not added to the high time.
                    pt2 = new Point(m_cs2Y.Xmax, 0);
                    pt2 = m_cs2Y.NormalizePoint(pt2);

                    AddPoint(lines, pt);
                    AddPoint(lines, pt2);
                }
            }
            else
            {
                // add starting point
                dt = ds.GetEventTime(index);
                diff = dt - StartTime;
                // Low interval: the line runs along 0 to the next event, then rises to 1 there.
                pt = new Point(diff.TotalSeconds, 0);
                pt = m_cs2Y.NormalizePoint(pt);

                dt = ds.GetEventTime(index + 1);
                diff = dt - StartTime;
                pt2 = new Point(diff.TotalSeconds, 0);
                pt2 = m_cs2Y.NormalizePoint(pt2, ref set2);

                pt3 = new Point(diff.TotalSeconds, 1);
                pt3 = m_cs2Y.NormalizePoint(pt3, ref set);

                AddPoint(lines, pt);
                AddPoint(lines, pt2);
                AddPoint(lines, pt3);

                if (set && set2) m_eventCount++;

                // on last point, make sure line goes on across
                if (index == m_end - 1)
                {
                    tempStart = diff.TotalSeconds;
                    pt = new Point(tempStart, 1);
                    pt = m_cs2Y.NormalizePoint(pt);

                    // The trailing high run to Xmax counts as high time, e.g. a last event at 90 s
                    // with Xmax 102 adds 12.
                    tempEnd = m_cs2Y.Xmax;
                    pt2 = new Point(tempEnd, 1);
                    pt2 = m_cs2Y.NormalizePoint(pt2);

                    AddPoint(lines, pt);
                    AddPoint(lines, pt2);

                    if (m_cs2Y.Xmin == 0)
                    {
                        m_percentage += tempEnd - tempStart;
                    }
                }
            }

            if (index == m_end - 1)
            {
                // On the last interval the tally is halved with integer division, e.g. 7 becomes
                // 3; this sits after both branches, so it applies whatever level the last interval
                // has.
                m_eventCount = m_eventCount / 2;
            }
        }

        /// <summary>
        /// Appends pt unless it equals the last point already in the Polyline; the first point is
        /// always added.
        /// </summary>
        private void AddPoint(Polyline lines, Point pt)
        {
            int points = lines.Points.Count;
            if (points > 0)
            {
                if(lines.Points[points-1] != pt)
                {
                    lines.Points.Add(pt);
                }
            }
            else
            {
                lines.Points.Add(pt);
            }
        }

        /// <summary>
        /// Draw event type = rising lines
        /// </summary>
        private void DrawRisingLines(EventDataSeries ds, Polyline lines, int index)
        {
            TimeSpan diff;
            DateTime dt;
            bool set = false;

            // The line runs along 0 and rises to 1 at the next event, so each rising edge is drawn
            // at the end of its interval; points are added without the duplicate check.
            dt = ds.GetEventTime(index);
            diff = dt - StartTime;
            Point pt = new Point(diff.TotalSeconds, 0);
            // The same set flag goes through all three normalizations, and its value after the
            // third decides whether the interval is counted.
            lines.Points.Add(m_cs2Y.NormalizePoint(pt, ref set));

            dt = ds.GetEventTime(index + 1);
            diff = dt - StartTime;
            pt = new Point(diff.TotalSeconds, 0);
            lines.Points.Add(m_cs2Y.NormalizePoint(pt, ref set));

            pt = new Point(diff.TotalSeconds, 1);
            lines.Points.Add(m_cs2Y.NormalizePoint(pt, ref set));

            if (index == m_end - 2)
            {
                pt = new Point(diff.TotalSeconds, 0);
                lines.Points.Add(m_cs2Y.NormalizePoint(pt));

                pt = new Point(m_cs2Y.Xmax, 0);
                lines.Points.Add(m_cs2Y.NormalizePoint(pt));
            }

            if (set)
            {
                m_eventCount++;
            }
        }

        /// <summary>
        /// Draw event type = falling lines
        /// </summary>
        private void DrawFallingLines(EventDataSeries ds, Polyline lines, int index)
        {
            TimeSpan diff;
            DateTime dt;
            bool set = false;

            dt = ds.GetEventTime(index);
            diff = dt - StartTime;
            // Mirror of the rising case: the line runs along 1, then drops to 0 at the next event.
            Point pt = new Point(diff.TotalSeconds, 1);
            lines.Points.Add(m_cs2Y.NormalizePoint(pt, ref set));

            dt = ds.GetEventTime(index + 1);
            diff = dt - StartTime;
            pt = new Point(diff.TotalSeconds, 1);
            lines.Points.Add(m_cs2Y.NormalizePoint(pt, ref set));

            pt = new Point(diff.TotalSeconds, 0);
            lines.Points.Add(m_cs2Y.NormalizePoint(pt, ref set));

            if (index == m_end - 2)
            {
                pt = new Point(diff.TotalSeconds, 1);
                lines.Points.Add(m_cs2Y.NormalizePoint(pt));

                pt = new Point(m_cs2Y.Xmax, 1);
                lines.Points.Add(m_cs2Y.NormalizePoint(pt));
            }

            if (set)
            {
                m_eventCount++;
            }
        }

        /// <summary>
        /// Draw event type = count lines
        /// </summary>
        private void DrawCountLines(EventDataSeries ds, Polyline lines, int index)
        {
            TimeSpan diff;
            DateTime dt;
            bool set = false;
            bool set2 = false;

            dt = ds.GetEventTime(index);
            diff = dt - StartTime;
            // This point's Y is the keypress count for the interval and serves as the bar height
            // from this event to the next.
            double val = ds.LineSeries.Points[index].Y;
            Point pt = new Point(diff.TotalSeconds, val);
            lines.Points.Add(m_cs2Y.NormalizePoint(pt, ref set));

            dt = ds.GetEventTime(index + 1);
            diff = dt - StartTime;
            pt = new Point(diff.TotalSeconds, val);
            lines.Points.Add(m_cs2Y.NormalizePoint(pt, ref set2));

            pt = new Point(diff.TotalSeconds, 0);
            // Dropping to 0 at the next event makes each interval a separate bar, e.g. a count of
            // 3 from 60 s to 120 s gives (60,3), (120,3), (120,0).
            lines.Points.Add(m_cs2Y.NormalizePoint(pt));

            if (set && set2)
            {
                // The count is added only when both top corners set their flags; the int cast
                // drops any fraction.
                m_eventCount += (int)val;
            }
        }

        /// <summary>
        /// Add lines as DrawingVisual for faster graph updates
        /// </summary>
        public override void AddVisualLines()
        {
            // A canvas whose Width is still NaN has no size yet, so nothing is drawn or reset.
            if (m_cs2Y.ChartCanvas.Width.ToString() == "NaN") return;
            // Resets the thinning state so that the first interval in range is always kept and
            // becomes the figure's start.
            m_tempX = -1;
            m_tempPoint = new Point(-1, 0);

            m_startPoint = false;

            EventDataSeries ds = (EventDataSeries)DataList[0];

            // The series' visual is removed from the drawing surface and added again before it is
            // rendered.
            m_cs2Y.DrawingSurface.DeleteVisual(ds.VisualLine);
            m_cs2Y.DrawingSurface.AddVisual(ds.VisualLine);

            m_cs2Y.DrawingSurface.Width = m_cs2Y.ChartCanvas.Width;
            m_cs2Y.DrawingSurface.Height = m_cs2Y.ChartCanvas.Height;
            // Opens the DrawingContext so that you can add your own visuals to the canvas

            DrawingVisual visual = ds.VisualLine;

            using (DrawingContext dc = visual.RenderOpen())
            {
                // RenderOpen has already discarded the visual's old drawing, so closing the
                // context with nothing drawn leaves a hidden series blank.
                if (!ds.Visible)
                {
                    dc.Close();
                    return;
                }

                if (ds.SeriesName == "Default Name")
                {
                    ds.SeriesName = "DataSeries0";
                }
                ds.AddLinePattern();

                // One open figure collects every segment; a figure begins at its StartPoint, which
                // the helpers set from the first kept interval.
                PathFigure figure = new PathFigure();
                figure.IsClosed = false;

                int i = 0;

                m_eventCount = 0;
                if (m_cs2Y.Xmin == 0)
                {
                    m_percentage = 0;
                }

                // Visible range in seconds, cached for the helpers' range tests.
                m_xMin = m_cs2Y.Xmin; 
                m_xMax = m_cs2Y.Xmax;
                m_xNormMin = m_cs2Y.NormalizeVisualPoint(new Point(m_xMin,0)).X;
                m_xNormMax = m_cs2Y.NormalizeVisualPoint(new Point(m_xMax,0)).X;
                m_visualCount = 0;

                m_end = ds.LineSeries.Points.Count - 1;
                // Keypress intervals pair each point with the one before it, so the loop also
                // includes the last point.
                if (ds.EventType == LogEventType.keypresses) m_end++;

                for (int j = i; j < m_end; j++)
                {
                    switch (ds.EventType)
                    {
                        case LogEventType.state:
                            DrawVisualStateLines(ds, figure, j);
                            break;
                        case LogEventType.rising:
                            DrawVisualRisingLines(ds, figure, j);
                            break;
                        case LogEventType.falling:
                            try
                            {
                                // For falling logs the "falling" key is written on every interval;
                                // indexer assignment inserts or replaces it, and the catch adds it
                                // if the assignment throws.
                                Application.Current.Properties["falling"] = "falling";
                            }
                            catch
                            {
                                Application.Current.Properties.Add("falling", "falling");
                            }
                            DrawVisualFallingLines(ds, figure, j);
                            break;
                        case LogEventType.keypresses:
                            DrawVisualCountLines(ds, figure, j);
                            break;
                        default:
                            break;
                    }
                }
                // Add throws when a key already exists, which happens on any pass after the first;
                // the catch then writes all six keys by indexer, so they hold this pass's values
                // either way.
                try
                {
                    Application.Current.Properties.Add("Period", m_frequency);
                    Application.Current.Properties.Add("StartDateTime", m_startTime);
                    Application.Current.Properties.Add("StartDate", m_cs2Y.Xmin);
                    Application.Current.Properties.Add("EndDate", m_cs2Y.Xmax);
                    Application.Current.Properties.Add("SetDataGrid", "newdata");
                    // m_visualCount grows only in the rising and falling helpers, so other event
                    // types publish 1.
                    Application.Current.Properties.Add("RisingCount", m_visualCount + 1);
                }
                catch
                {
                    Application.Current.Properties["Period"] = m_frequency;
                    Application.Current.Properties["StartDateTime"] = m_startTime;
                    Application.Current.Properties["StartDate"] = m_cs2Y.Xmin;
                    Application.Current.Properties["EndDate"] = m_cs2Y.Xmax;
                    Application.Current.Properties["SetDataGrid"] = "newdata";
                    Application.Current.Properties["RisingCount"] = m_visualCount + 1;
                }
                System.Console.WriteLine("Rising count = " + m_visualCount);
                m_parent.SetPercentage(m_cs2Y.Xmax - m_cs2Y.Xmin, m_percentage, m_cs2Y.Xmin == 0);               
                // DataStart is set to the current canvas child count, although this path draws
                // into the visual and adds no canvas child.
                m_parent.DataStart = m_cs2Y.ChartCanvas.Children.Count;

                PathGeometry geometry = new PathGeometry();
                geometry.Figures.Add(figure);
                // Freezing makes the geometry immutable, so WPF does not have to track changes to
                // it.
                if (geometry.CanFreeze)
                {
                    geometry.Freeze();
                }

                // A transparent fill with this pen shows only the stroke of the open figure.
                Pen myPen = new Pen(ds.LineSeries.Stroke, ds.LineSeries.StrokeThickness);
                myPen.MiterLimit = 0;
                dc.DrawGeometry(Brushes.Transparent, myPen, geometry);
            }
        }

        /// <summary>
        /// Draw polyline using geometry: LogEventType state
        /// </summary>
        /// <param name="pf">Figure onto which to add the segments</param>
        /// <param name="index">index of point to draw</param>
        private void DrawVisualStateLines(EventDataSeries ds, PathFigure pf, int index)
        {
            // Calculate end points for this line.
            TimeSpan diff;
            DateTime dt;

            // points to calc segment from
            double tempStart = 0;
            double tempEnd = 0;
            Point pt;
            Point pt2;
            Point pt3;
            Point normPt;
            Point normPt2;
            Point normPt3;

            double min = m_cs2Y.Xmin;
            double max = m_cs2Y.Xmax;

            Point hexPoint;

            // High interval: (start,1), (end,1), (end,0).
            if (ds.LineSeries.Points[index].Y == 1)
            {

                dt = ds.GetEventTime(index);
                diff = dt - StartTime;
                tempStart = diff.TotalSeconds;
                pt = new Point(tempStart, 1);
                
                dt = ds.GetEventTime(index + 1);
                diff = dt - StartTime;
                tempEnd = diff.TotalSeconds;
                pt2 = new Point(tempEnd, 1);
                // Only the end point is normalized at once, because the spacing test needs it; the
                // other two are normalized only if the interval is kept.
                normPt2 = m_cs2Y.NormalizePoint(pt2);

                pt3 = new Point(diff.TotalSeconds, 0);
                // High time is summed before any range or spacing test, so when Xmin is 0 it
                // covers the whole log.
                if (m_cs2Y.Xmin == 0)
                {
                    m_percentage += tempEnd - tempStart;
                }

                // The last interval skips the spacing test and, if it overlaps the visible range,
                // also runs flat at 0 to Xmax.
                if (index == m_end - 1)
                {
                    normPt = m_cs2Y.NormalizePoint(pt);
                    normPt3 = m_cs2Y.NormalizePoint(pt3);
                    
                    // only add points within position range 
                    if (pt.X > m_xMax || pt2.X < m_xMin)
                    { }
                    else
                    {
                        pf.Segments.Add(new LineSegment(normPt, true));
                        pf.Segments.Add(new LineSegment(normPt2, true));
                        pf.Segments.Add(new LineSegment(normPt3, true));

                        hexPoint = m_cs2Y.NormalizeVisualPoint(new Point(m_cs2Y.Xmax, 0));
                        pf.Segments.Add(new LineSegment(hexPoint, true));
                    }

                    // Counts the last interval when its end lies strictly inside the visible
                    // range, then halves the tally with integer division, e.g. 9 becomes 4.
                    if (pt2.X > m_xMin && pt2.X < m_xMax) m_eventCount++;

                    m_eventCount = m_eventCount / 2;
                }
                else
                {
                    // Skips intervals that start after the visible range or end before it.
                    if (pt.X > m_xMax) return;
                    if (pt2.X < m_xMin) return;
                    // The count is taken before the spacing test, so thinned intervals still add
                    // to the tally.
                    if (pt2.X < m_xMax) m_eventCount++;

                    // only add unique points
                    if (m_startPoint && normPt2.X < m_tempX + m_delta) return;

                    // With m_delta 0.5 and a last kept X of 100.0, an end at 100.3 is skipped,
                    // while one at 100.6 is drawn and becomes the new reference.
                    m_tempX = normPt2.X; 

                    normPt = m_cs2Y.NormalizePoint(pt);
                    normPt3 = m_cs2Y.NormalizePoint(pt3);

                    // needs to stat with a startpoint
                    if (!m_startPoint)
                    {
                        // The first kept interval sets StartPoint instead of adding a segment, so
                        // the figure does not begin with a line from the default (0,0).
                        pf.StartPoint = normPt;
                        pf.Segments.Add(new LineSegment(normPt2, true));
                        pf.Segments.Add(new LineSegment(normPt3, true));

                        m_startPoint = true;
                    }
                    else
                    {
                        // Later intervals join from the previous interval's last corner to this
                        // interval's start.
                        pf.Segments.Add(new LineSegment(normPt, true));
                        pf.Segments.Add(new LineSegment(normPt2, true));
                        pf.Segments.Add(new LineSegment(normPt3, true));
                    }
                }
            }
            else
            {
                // Low interval: (start,0), (end,0), (end,1).
                dt = ds.GetEventTime(index);
                diff = dt - StartTime;
                pt = new Point(diff.TotalSeconds, 0);
                
                dt = ds.GetEventTime(index + 1);
                diff = dt - StartTime;
                pt2 = new Point(diff.TotalSeconds, 0);
                normPt2 = m_cs2Y.NormalizePoint(pt2);

                pt3 = new Point(diff.TotalSeconds, 1);

                if (index == m_end - 1)
                {
                    normPt = m_cs2Y.NormalizePoint(pt);
                    normPt3 = m_cs2Y.NormalizePoint(pt3);

                    // only Add points within position range
                    if (pt.X > m_xMax || pt2.X < m_xMin)
                    { }
                    else
                    {
                        pf.Segments.Add(new LineSegment(normPt, true));
                        pf.Segments.Add(new LineSegment(normPt2, true));
                        pf.Segments.Add(new LineSegment(normPt3, true));

                        // The trailing run stays at 1 up to Xmax.
                        hexPoint = m_cs2Y.NormalizeVisualPoint(new Point(m_cs2Y.Xmax, 1));
                        pf.Segments.Add(new LineSegment(hexPoint, true));
                    }
                    
                    tempStart = diff.TotalSeconds;
                    tempEnd = m_cs2Y.Xmax;
                    if (m_cs2Y.Xmin == 0)
                    {
                        // The trailing high run to Xmax is added to the high time, as in the
                        // Polyline path.
                        m_percentage += tempEnd - tempStart;
                    }         

                    // Here the last-interval range test includes both ends of the visible range.
                    if (pt2.X >= m_xMin && pt2.X <= m_xMax) m_eventCount++;

                    m_eventCount = m_eventCount / 2;
                }
                else
                {
                    if (pt.X > m_xMax) return;
                    if (pt2.X < m_xMin) return;
                    if (pt2.X < m_xMax) m_eventCount++;

                    // only add unique points
                    if (m_startPoint && normPt2.X < m_tempX + m_delta) return;

                    m_tempX = normPt2.X;

                    normPt = m_cs2Y.NormalizePoint(pt);
                    normPt3 = m_cs2Y.NormalizePoint(pt3);

                    // needs to stat with a startpoint
                    if (!m_startPoint)
                    {
                        pf.StartPoint = normPt;
                        pf.Segments.Add(new LineSegment(normPt2, true));
                        pf.Segments.Add(new LineSegment(normPt3, true));

                        m_startPoint = true;
                    }
                    else
                    {
                        pf.Segments.Add(new LineSegment(normPt, true));
                        pf.Segments.Add(new LineSegment(normPt2, true));
                        pf.Segments.Add(new LineSegment(normPt3, true));
                    }
                }
            }
        }

        /// <summary>
        /// Draw polyline using geometry: LogEventType rising
        /// </summary>
        /// <param name="pf">Figure onto which to add the segments</param>
        /// <param name="index">index of point to draw</param>
        private void DrawVisualRisingLines(EventDataSeries ds, PathFigure pf, int index)
        {
            TimeSpan diff;
            DateTime dt;
            bool set = false;

            dt = ds.GetEventTime(index);
            diff = dt - StartTime;
            Point pt = new Point(diff.TotalSeconds, 0);

            dt = ds.GetEventTime(index + 1);
            diff = dt - StartTime;
            Point pt2 = new Point(diff.TotalSeconds, 0);

            // only add points within position range
            if (pt.X > m_xMax) return;
            if (pt2.X < m_xMin) return;
            
            // The tick is drawn at the interval's end; its flag decides whether the event is
            // counted, and this happens before the spacing test.
            Point midPoint = m_cs2Y.NormalizeVisualPoint(pt2, ref set);
            if (set)
            {
                m_eventCount++;
            }

            // only add unique points
            if (m_startPoint && midPoint.X < m_tempX + m_delta) return;

            m_tempX = midPoint.X;

            // Top of the tick at the event time.
            Point pt3 = m_cs2Y.NormalizeVisualPoint(new Point(diff.TotalSeconds, 1));
                       
            // needs to stat with a startpoint
            if (!m_startPoint)
            {
                // The first kept tick also lays a baseline at 0 across the visible width, from
                // Xmin to Xmax; later ticks are drawn over it.
                pf.StartPoint = m_cs2Y.NormalizePoint(new Point(m_cs2Y.Xmin, 0));
                m_startPoint = true;

                Point pt4 = new Point(m_cs2Y.Xmax,0);
                pf.Segments.Add(new LineSegment(m_cs2Y.NormalizeVisualPoint(pt4),true));
            }

            // An unstroked segment moves the pen to the tick's foot without drawing, so only the
            // vertical stroke to pt3 shows.
            pf.Segments.Add(new LineSegment(midPoint, false));
            pf.Segments.Add(new LineSegment(pt3, true));

            if (index == m_end - 2)
            {
                Point pt4 = new Point(diff.TotalSeconds, 0);
                pf.Segments.Add(new LineSegment(m_cs2Y.NormalizeVisualPoint(pt4), true));

                pt = new Point(m_cs2Y.Xmax, 0);
                pf.Segments.Add(new LineSegment(m_cs2Y.NormalizeVisualPoint(pt), true));
            }

            // Counts only the ticks that passed the range and spacing filters.
            m_visualCount++;
        }

        /// <summary>
        /// Draw polyline using geometry: LogEventType falling
        /// </summary>
        /// <param name="pf">Figure onto which to add the segments</param>
        /// <param name="index">index of point to draw</param>
        private void DrawVisualFallingLines(EventDataSeries ds, PathFigure pf, int index)
        {
            TimeSpan diff;
            DateTime dt;
            bool set = false;

            dt = ds.GetEventTime(index);
            diff = dt - StartTime;
            Point pt = new Point(diff.TotalSeconds, 1);

            dt = ds.GetEventTime(index + 1);
            diff = dt - StartTime;
            Point pt2 = new Point(diff.TotalSeconds, 1);

            // only Add points within position range
            if (pt.X > m_xMax) return;
            if (pt2.X < m_xMin) return;

            // Same as the rising case, with the baseline at 1 and ticks dropping to 0.
            Point midPoint = m_cs2Y.NormalizeVisualPoint(pt2, ref set);
            if (set)
            {
                m_eventCount++;
            }

            // only add unique points
            if (m_startPoint && midPoint.X < m_tempX + m_delta) return;

            m_tempX = midPoint.X;
            
            Point pt3 = m_cs2Y.NormalizeVisualPoint(new Point(diff.TotalSeconds, 0));

            // needs to stat with a startpoint
            if (!m_startPoint)
            {
                pf.StartPoint = m_cs2Y.NormalizePoint(new Point(m_cs2Y.Xmin, 1));
                m_startPoint = true;

                Point pt4 = new Point(m_cs2Y.Xmax,1);
                pf.Segments.Add(new LineSegment(m_cs2Y.NormalizeVisualPoint(pt4), true));
            }

            pf.Segments.Add(new LineSegment(midPoint, false));
            pf.Segments.Add(new LineSegment(pt3, true));

            if (index == m_end - 2)
            {
                Point pt4 = new Point(diff.TotalSeconds, 1);
                pf.Segments.Add(new LineSegment(m_cs2Y.NormalizeVisualPoint(pt4), true));

                pt = new Point(m_cs2Y.Xmax, 1);
                pf.Segments.Add(new LineSegment(m_cs2Y.NormalizeVisualPoint(pt), true));
            }

            m_visualCount++;
        }

        /// <summary>
        /// Draw polyline using geometry: LogEventType keypresses
        /// </summary>
        /// <param name="pf">Figure onto which to add the segments</param>
        /// <param name="index">index of point to draw</param>
        private void DrawVisualCountLines(EventDataSeries ds, PathFigure pf, int index)
        {
            TimeSpan diff;
            DateTime dt;
            Point pt2;

            // The bar height is this point's count; the bar spans from the previous event, or from
            // Xmin for the first point, to this event.
            double val = ds.LineSeries.Points[index].Y;

            dt = ds.GetEventTime(index);
            diff = dt - StartTime;
            Point pt = new Point(diff.TotalSeconds, val);

            if (index >= 1)
            {
                dt = ds.GetEventTime(index - 1);
                diff = dt - StartTime;
                pt2 = new Point(diff.TotalSeconds, val);
            }
            else
            {
                pt2 = new Point(m_cs2Y.Xmin, val);
            }


            // only add points within position range
            if (pt2.X > m_xMax) return;
            // Skips bars that start after the visible range or end before it.
            if (pt.X < m_xMin) return;
            
            // A bar is skipped when its normalized X lies within m_delta of the last kept point
            // and its Y is not smaller, e.g. with a last kept (200, 50), (200.2, 60) is skipped
            // and (200.2, 40) is kept; the starting (-1, 0) lets the first point through whenever
            // X is at least -0.5.
            Point pt3 = m_cs2Y.NormalizePoint(pt);
            // The count is added before the spacing test, so thinned bars are still tallied; the
            // cast drops fractions.
            m_eventCount += (int)val;

            // only add unique points
            if (pt3.X < m_tempPoint.X + m_delta && pt3.Y >= m_tempPoint.Y) return;
            m_tempPoint = pt3;

            // must start with one point before
            if (!m_startPoint)
            {
                // The first kept bar starts at Xmin at its own height, so it runs flat from the
                // left edge to its event.
                pf.StartPoint = m_cs2Y.NormalizePoint(new Point(m_cs2Y.Xmin, val));
                m_startPoint = true;
            }
            else
            {
                // Later bars rise from the previous bar's drop at (previous event, 0) to the top
                // of this bar's left edge.
                pf.Segments.Add(new LineSegment(m_cs2Y.NormalizePoint(pt2), true));
            }

            pf.Segments.Add(new LineSegment(pt3, true));
            // Each bar ends by dropping to 0 at its event time.
            Point pt4 = new Point(pt.X, 0);
            pf.Segments.Add(new LineSegment(m_cs2Y.NormalizePoint(pt4), true));

            m_tempX = pt3.X;
        }

        #endregion // Methods
    }
}
