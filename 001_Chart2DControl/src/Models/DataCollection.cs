/*
 * Holds the chart's data series with paging and timing settings, and draws one page of each series
 * onto the chart style's canvas. Initialise derives the page size from the record count and sets
 * the chart style's X range to the width of one page. AddLines then uses the current Page and that
 * page size to choose which points of each series become a polyline with symbols. The shared
 * ChartStyle receives all drawing, and AddLines relies on the page size and frequency that
 * Initialise stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Shapes;
using Lansano.Library.Component.LogFile;

namespace Chart2DControl.Models
{
    public class DataCollection
    {
        public bool IsEventLogger
        {
            get { return m_isEventLogger; }
            set { m_isEventLogger = value; }
        }

        public LogEventType LogEventType { get; set; }

        public int RecordCount
        {
            get { return m_recordCount; }
            set { m_recordCount = value; }
        }
        public double Frequency
        {
            get { return m_frequency; }
            set { m_frequency = value; }
        }
        public int Page
        {
            get { return m_page; }
            set { m_page = value; }
        }
        public int PageCount 
        {
            get { return m_pageCount; }
            set { m_pageCount = value; }
        }
        public int PageSize
        {
            get { return m_pageSize; }
            set { m_pageSize = value; }
        }

        public DataCollection()
        {
            m_dataList = new List<DataSeries>();
        }

        public List<DataSeries> DataList
        {
            get { return m_dataList; }
            set { m_dataList = value; }
        }

        public List<DateTime> DateTimeList
        {
            get { return m_dateTimeList; }
            set { m_dateTimeList = value; }
        }

        public DateTime StartTime
        {
            get { return m_startTime; }
            set { m_startTime = value; }
        }

        public DateTime EndTime
        {
            get { return m_endTime; }
            set { m_endTime = value; }
        }

        /// <summary>
        /// Always false in this class; a subclass can override it to report a second Y axis.
        /// </summary>
        public virtual bool IsY2Axis { get { return false; } }

        public bool IsSymbols
        {
            get { return m_isSymbols; }
            set { m_isSymbols = value; }
        }

        public bool IsEvents
        {
            get { return m_isEvents; }
            set { m_isEvents = value; }
        }

        protected List<DataSeries> m_dataList;
        protected List<DateTime> m_dateTimeList;
        protected DateTime m_startTime, m_endTime;
        protected double m_frequency;
        protected int m_recordCount = 0;
        protected int m_pageSize = 0, m_pageCount = 0, m_page;
        protected bool m_isSymbols = false, m_isEvents = false, m_isEventLogger;

        protected ChartStyle m_cs = null;


        /// <summary>
        /// Stores the chart style that Initialise and AddLines draw on. This constructor does not
        /// create the series list, so DataList must be assigned before AddLines runs.
        /// </summary>
        public DataCollection(ChartStyle cs)
        {
            m_cs = cs;
        }

        public virtual void Initialise(double frequency, int recordCount)
        {
            m_recordCount = recordCount;
            m_frequency = frequency;
            // One page covers a tenth of the records, rounded up: 95 records give 9.5, so 10
            // points per page.
            m_pageSize = (int)Math.Ceiling((double)(recordCount / 10.0));

            // The X range spans exactly one page: frequency 0.5 with page size 10 gives Xmax 5,
            // which matches the largest x that AddLines produces.
            m_cs.Xmax = m_frequency * m_pageSize;
            // Drawing restarts at the first page after every Initialise.
            m_page = 0;
        }
        
        /// <summary>
        /// Clear all collection members
        /// </summary>
        public virtual void Clear()
        {
        }

        public virtual void AddVisualLines()
        {

        }

        /// <summary>
        /// Add lines to create a polyline on image based on datalist containing Points
        /// </summary>
        public virtual void AddLines()
        {
            int count = 0;

            foreach (DataSeries ds in DataList)
            {
                // A series still carrying the default name is renamed by its position in DataList,
                // so the third series becomes DataSeries2.
                if (ds.SeriesName == "Default Name")
                {
                    ds.SeriesName = "DataSeries" + count.ToString();
                }

                ds.AddLinePattern();

                Polyline line = new Polyline();
                line.Stroke = ds.LineSeries.Stroke;
                line.StrokeThickness = ds.LineSeries.StrokeThickness;
                line.StrokeDashArray = ds.LineSeries.StrokeDashArray;

                int start = m_page * m_pageSize;
                // The end index reaches one point past the page so each page's line joins the
                // first point of the next page. With page size 10 on page 2, points 20 through 30
                // are drawn.
                int end = (start+m_pageSize) + 1;

                // Clamping shortens the last page when the series has fewer points than a full
                // page.
                if (end > ds.LineSeries.Points.Count)
                    end = ds.LineSeries.Points.Count;

                System.Console.WriteLine("Start: " + start.ToString());
                System.Console.WriteLine("End: " + end.ToString());

                // px restarts at zero on each page, so x is the offset within the page times the
                // frequency, while y comes from the stored point. Each symbol sits on the same
                // normalized point as its line vertex.
                int px = 0;
                for (int i = start; i < end; ++i)
                {
                    Point p1 = new Point((px) * m_frequency, ds.LineSeries.Points[i].Y);

                    line.Points.Add(m_cs.NormalizePoint(p1));
                    ds.Symbols.AddSymbol(m_cs.ChartCanvas, line.Points[px++]);
                }

                m_cs.ChartCanvas.Children.Add(line);

                count++;
            }
        }

        /// <summary>
        /// Add alarm lines to createa polyline on image based on alarmlist containing Points
        /// </summary>
        public virtual void AddAlarms()
        {

        }
        
    }
}
