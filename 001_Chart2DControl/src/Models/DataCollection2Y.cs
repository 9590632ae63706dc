/*
 * Keeps the data series of a chart with a left and a right Y axis, draws them, and extracts the
 * samples and statistics that fall in the current X window. Sample i always sits at x = i *
 * m_frequency, and every range test compares that x with the Xmin and Xmax of the shared
 * ChartStyleGridlines2Y. Initialise must run first to set the spacing and the full-width window.
 * CalculateZoomCount refreshes the in-window sample count, which AddVisualLines publishes through
 * application properties with the window bounds. getDataSet and getStatsSet read the same window
 * to build grid rows and a pipe-separated statistics string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Globalization;
using Chart2DControl.ViewModels;

namespace Chart2DControl.Models
{
    /// <summary>
    /// Series live in the base class list and are cast to DataSeries2Y on every pass, so each entry
    /// must be a DataSeries2Y or the foreach casts throw InvalidCastException. Series with IsY2Data
    /// set are scaled through NormalizePoint2Y onto the right axis; all others go through
    /// NormalizePoint onto the left axis.
    /// </summary>
    public class DataCollection2Y : DataCollection
    {
        #region Fields

        /// <summary>
        /// Number of samples whose x lies inside the current Xmin..Xmax window. Initialise sets it
        /// to the full record count, both CalculateZoomCount methods recount it, AddVisualLines
        /// publishes it as ZoomCount and CalculateFilter turns it into a step size.
        /// </summary>
        protected int m_zoomCount;
        /// <summary>
        /// View model that owns the chart; AddLines writes into its DataStart the canvas child
        /// index at which the first visible series' polyline is inserted.
        /// </summary>
        protected Chart2DViewModel m_parent = null;
        /// <summary>
        /// Shared chart style that supplies the X window, the two point-normalising functions, the
        /// DrawingSurface that holds the series visuals and the ChartCanvas that takes polylines
        /// and alarm lines.
        /// </summary>
        protected ChartStyleGridlines2Y m_cs2Y = null;
        /// <summary>
        /// Pen for the series currently being drawn; AddVisualLines replaces it for each series
        /// from that series' stroke brush and thickness, so it never carries settings from one
        /// series to the next.
        /// </summary>
        Pen m_linePen = new System.Windows.Media.Pen();
        #endregion

        #region Constructor/Initialisers

        /// <summary>
        /// Links both directions: this collection keeps the style, and the style's DataCollection
        /// is pointed back at this instance, so cs must not be null. The range-based methods still
        /// need Initialise first, because m_frequency and Xmax are only set there.
        /// </summary>
        public DataCollection2Y(Chart2DViewModel parent, ChartStyleGridlines2Y cs)
        {
            m_parent = parent;
            m_cs2Y = cs;
            m_cs2Y.DataCollection = this;
        }

        /// <summary>
        /// True when at least one series carries right-axis data, which tells the chart whether the
        /// second Y axis is needed.
        /// </summary>
        public override bool IsY2Axis
        {
            get
            {
                bool value = false;
                // The loop stops at the first right-axis series; an empty list never enters it and
                // the result stays false.
                foreach(DataSeries2Y series in m_dataList)
                {
                	if(series.IsY2Data)
                	{
                		value = true;
                		break;
                	}
                }
                return value;
            }
        }
        
        /// <summary>
        /// Sets the sample spacing and resets the window to span every record. The last sample sits
        /// at (recordCount - 1) * frequency, which is why one is subtracted. With frequency 60 and
        /// 101 records, Xmax becomes 60 * 100 = 6000 and the major tick 600, giving ten divisions.
        /// A recordCount of 0 gives a negative Xmax. Xmin is left as the style already has it.
        /// </summary>
        public override void Initialise(double frequency, int recordCount)
        {
            m_recordCount = recordCount;
            // Until a zoom narrows the window, every record counts as visible, so the count starts
            // equal to the record total.
            m_zoomCount = recordCount;
            m_frequency = frequency;
            m_cs2Y.Xmax = (m_frequency * (m_recordCount - 1));
            // One tenth of the span is used as the tick step; the float literal is promoted, so
            // the division is done in double.
            m_cs2Y.XMajorTick = m_cs2Y.Xmax / 10f;
        }

        #endregion
        #region Methods

        /// <summary>
        /// Takes each series' visual off the drawing surface so nothing of it stays on screen. The
        /// series themselves stay in DataList, and a later AddVisualLines adds their visuals back.
        /// </summary>
        public override void Clear()
        {
            foreach (DataSeries2Y series in DataList)
            {
                m_cs2Y.DrawingSurface.DeleteVisual(series.VisualLine);
            }
        }

        /// <summary>
        /// Builds one pipe-separated string with five fields per series, name|max|min|avg|std, each
        /// series appended after the previous one; for series A and B that is
        /// A|max|min|avg|std|B|max|min|avg|std. Only samples whose x = i * m_frequency lies in
        /// Xmin..Xmax are used, with i running over the first series' point count. An empty
        /// DataList gives an empty string, and every series must have at least as many points as
        /// the first or the indexing throws.
        /// </summary>
        public string getStatsSet() 
        {
            if (this.DataList.Count == 0)
                return "";

            int index = 0;
            OutputSeries s = new OutputSeries();

            int i = 0;
            // The first series decides how many indices are scanned and where on the x axis they
            // fall; all series are then read at those same indices.
            DataSeries2Y first = DataList[0] as DataSeries2Y;
            int count = first.LineSeries.Points.Count;

            bool isPreZoomFound = false;
            int pointIndex = -1;
            int alarmCount = 1;

            string stats = "";
            double min, max, avg, std;
            List<double> yv;



            // Each series is measured over the same sample indices, so the statistics of all
            // series cover one common window and can be compared side by side.
            foreach (DataSeries2Y chart in DataList)
            {
                // The first name starts the string without a leading pipe; every later field is
                // prefixed with one, so the output never begins or ends with a separator.
                if (stats == "")
                    stats = chart.SeriesName;
                else
                    stats += "|" + chart.SeriesName;

                // -99999 marks "nothing seen yet": the first in-window value replaces it, and
                // later values only replace it when smaller or larger. The fields are reset for
                // each series so one series' extremes never leak into the next.
                min = -99999;
                max = -99999;
                avg = 0;
                std = 0;
                // A fresh list per series holds the in-window values for the mean and deviation.
                yv = new List<double>();

                for (i = 0; i < count; i++)
                {
                    pointIndex = i;
                    index = 0;
                    // A zero spacing is replaced by 60 here and stays in m_frequency, so every
                    // later range test, drawing pass and the published Period use 60 as well.
                    if (m_frequency == 0)
                        m_frequency = 60;
                    System.Windows.Point p = new System.Windows.Point((i * m_frequency), first.LineSeries.Points[i].Y);
                    // Samples come in ascending x order, so the first one past Xmax ends the scan;
                    // samples before Xmin are skipped but the scan goes on.
                    if (p.X > m_cs2Y.Xmax)
                        break;
                    else if (p.X >= m_cs2Y.Xmin)
                    {
                        // The raw value is kept for the average and deviation, while min and max
                        // are tracked as it goes.
                        yv.Add(chart.LineSeries.Points[i].Y);

                        if (min == -99999)
                            min = System.Convert.ToDouble(chart.LineSeries.Points[i].Y, System.Globalization.CultureInfo.InvariantCulture);
                        else
                        {
                            // A smaller in-window value replaces the running minimum.
                            if(System.Convert.ToDouble(chart.LineSeries.Points[i].Y, System.Globalization.CultureInfo.InvariantCulture) < min)
                                min = System.Convert.ToDouble(chart.LineSeries.Points[i].Y, System.Globalization.CultureInfo.InvariantCulture);
                        }

                        if (max == -99999)
                            max = System.Convert.ToDouble(chart.LineSeries.Points[i].Y, System.Globalization.CultureInfo.InvariantCulture);
                        else
                        {
                            // A larger in-window value replaces the running maximum.
                            if (System.Convert.ToDouble(chart.LineSeries.Points[i].Y, System.Globalization.CultureInfo.InvariantCulture) > max)
                                max = System.Convert.ToDouble(chart.LineSeries.Points[i].Y, System.Globalization.CultureInfo.InvariantCulture);
                        }
                    }
                }

                // A field still at -99999 means no sample fell in the window, and "---" is written
                // in place of a number so the field count per series stays five.
                if (max > -99999)
                    stats += "|" + max.ToString();
                else
                    stats += "|---";

                if (min > -99999)
                    stats += "|" + min.ToString();
                else
                    stats += "|---";


                // Mean and deviation are rounded to one decimal, and the deviation is the
                // population form measured around the already rounded mean. For values 1, 2, 3, 4
                // the mean is 2.5, the squared deviations 2.25, 0.25, 0.25, 2.25 average 1.25, and
                // its square root 1.118 becomes 1.1.
                if (yv.Count > 0)
                {
                    avg = Math.Round(yv.Average(), 1);
                    std = Math.Round(Math.Sqrt(yv.Average(v => Math.Pow(v - avg, 2))), 1);
                    stats += "|" + avg.ToString() + "|" + std.ToString();
                }
                else
                {
                    // With no in-window sample both fields become "---", again keeping five fields
                    // for the series.
                    stats += "|---|---";
                }
            }
            return stats;
        }

        /// <summary>
        /// Returns one OutputSeries row per sample index whose x = i * m_frequency lies in
        /// Xmin..Xmax, filling series1..series6 from the first six series in list order; further
        /// series match no case and are left out. Alarm thresholds are packed into six numbered
        /// alarm slots shared by all series of a row. An empty DataList returns null rather than an
        /// empty list, and when no sample is in range a single row for the sample where the scan
        /// stopped is returned.
        /// </summary>
        public List<OutputSeries> getDataSet()
        {
            List<OutputSeries> lastSet = new List<OutputSeries>();

            if (this.DataList.Count == 0)
                return null;

            int index = 0;
            OutputSeries s = new OutputSeries();

            int i = 0;
            DataSeries2Y first = DataList[0] as DataSeries2Y;
            // Every other series is read at the same index as the first, so each must have at
            // least as many points as this count.
            int count = first.LineSeries.Points.Count;

            bool isPreZoomFound = false;
            int pointIndex = -1;
            int alarmCount = 1;

            for (i = 0; i < count; i++)
            {
                // pointIndex remembers the last index reached, which the fallback after the loop
                // uses when no row was produced.
                pointIndex = i;
                index = 0;
                System.Windows.Point p = new System.Windows.Point((i * m_frequency), first.LineSeries.Points[i].Y);
                // Same window test as getStatsSet: stop at the first sample past Xmax and skip
                // those before Xmin. A zero spacing is not replaced here, so with m_frequency 0
                // every sample sits at x = 0 and either all or none of them pass.
                if (p.X > m_cs2Y.Xmax)
                    break;
                else if (p.X >= m_cs2Y.Xmin)
                {
                    isPreZoomFound = true;
                    // A fresh row for each in-window sample; the alarm slot counter restarts at 1,
                    // so the slot layout is rebuilt the same way for every row.
                    s = new OutputSeries();
                    alarmCount = 1;
                    // index counts series from 1 and selects which seriesN fields the current
                    // series fills.
                    foreach (DataSeries ds in DataList)
                    {
                    	DataSeries2Y t = (DataSeries2Y)ds;
                        index++;
                        switch (index)
                        {
                            // The first series supplies the row's time offset from its own point
                            // X, which can differ from the i * m_frequency used in the range test.
                            // Its primary high and low alarms go to alarm slot 1 and its secondary
                            // ones to slot 2; alarmCount ends as the next free slot, 2 after a
                            // primary alarm and 3 after a secondary one.
                            case 1:
                                s.series1 = t.LineSeries.Points[i].Y;
                                s.timeoffset = t.LineSeries.Points[i].X;
                                s.series1name = t.SeriesName;
                                if (t.IsHighAlarm)
                                {
                                    alarmCount = 2;
                                    s.series1highalarm = t.HighAlarm;
                                    s.series1highalarmname = t.HighAlarmName;
                                }
                                if (t.IsLowAlarm)
                                {
                                    alarmCount = 2;
                                    s.series1lowalarm = t.LowAlarm;
                                    s.series1lowalarmname = t.LowAlarmName;
                                }
								// A secondary alarm sets alarmCount to 3 even when no primary
								// alarm exists, so slot 1 then stays empty and later series start
								// at slot 3.
								if (t.IsHighAlarm2)
                                {
                                    alarmCount = 3;
                                    s.series2highalarm = t.HighAlarm2;
                                    s.series2highalarmname = t.HighAlarmName2;
                                }
                                if (t.IsLowAlarm2)
                                {
                                    alarmCount = 3;
                                    s.series2lowalarm = t.LowAlarm2;
                                    s.series2lowalarmname = t.LowAlarmName2;
                                }
                                break;
                            // Later series add alarms only when they hold right-axis data, and
                            // only their Y2 thresholds; their left-axis alarms are not copied. The
                            // inner switch is chosen by the slot count on entry, so the primary Y2
                            // pair lands in that slot and the secondary pair in the next, even
                            // though alarmCount is raised inside the case.
                            case 2:
                                s.series2 = t.LineSeries.Points[i].Y;
                                s.series2name = t.SeriesName;
                                if (t.IsY2Data)
                                {
                                  	// Example: if the first series filled slots 1 and 2,
                                  	// alarmCount is 3, so this series' Y2HighAlarm and Y2LowAlarm
                                  	// go to slot 3 and its second Y2 pair to slot 4, leaving
                                  	// alarmCount at 5 for the next right-axis series.
                                  	switch (alarmCount) {
                                        // No earlier alarms in this row: the primary Y2 pair takes
                                        // slot 1 and the secondary pair slot 2.
                                        case 1:
                                            if (t.IsY2HighAlarm)
	                                        {
	                                            s.series1highalarm = t.Y2HighAlarm;
	                                            s.series1highalarmname = t.Y2HighAlarmName;
	                                            alarmCount = 2;
	                                        }
	                                        if (t.IsY2LowAlarm)
	                                        {
	                                            s.series1lowalarm = t.Y2LowAlarm;
	                                            s.series1lowalarmname = t.Y2LowAlarmName;
	                                            alarmCount = 2;
	                                        }
	                                        
	                                        // The secondary pair always goes one slot above the
	                                        // primary pair, and raises the count past both.
	                                        if (t.IsY2HighAlarm2)
	                                        {
	                                            s.series2highalarm = t.Y2HighAlarm2;
	                                            s.series2highalarmname = t.Y2HighAlarmName2;
	                                            alarmCount = 3;
	                                        }
	                                        if (t.IsY2LowAlarm2)
	                                        {
	                                            s.series2lowalarm = t.Y2LowAlarm2;
	                                            s.series2lowalarmname = t.Y2LowAlarmName2;
	                                            alarmCount = 3;
	                                        }
	                                        break;
	                                    // Slot 1 is taken, so the primary pair moves to slot 2 and
	                                    // the secondary pair to slot 3.
	                                    case 2:
	                                        if (t.IsY2HighAlarm)
	                                        {
	                                            s.series2highalarm = t.Y2HighAlarm;
	                                            s.series2highalarmname = t.Y2HighAlarmName;
	                                            alarmCount = 3;
	                                        }
	                                        if (t.IsY2LowAlarm)
	                                        {
	                                            s.series2lowalarm = t.Y2LowAlarm;
	                                            s.series2lowalarmname = t.Y2LowAlarmName;
	                                            alarmCount = 3;
	                                        }
	                                        
	                                        if (t.IsY2HighAlarm2)
	                                        {
	                                            s.series3highalarm = t.Y2HighAlarm2;
	                                            s.series3highalarmname = t.Y2HighAlarmName2;
	                                            alarmCount = 4;
	                                        }
	                                        if (t.IsY2LowAlarm2)
	                                        {
	                                            s.series3lowalarm = t.Y2LowAlarm2;
	                                            s.series3lowalarmname = t.Y2LowAlarmName2;
	                                            alarmCount = 4;
	                                        }
	                                        break;
	                                    // Two slots are taken; the pairs go to slots 3 and 4.
	                                    case 3:
	                                        if (t.IsY2HighAlarm)
	                                        {
	                                            s.series3highalarm = t.Y2HighAlarm;
	                                            s.series3highalarmname = t.Y2HighAlarmName;
	                                            alarmCount = 4;
	                                        }
	                                        if (t.IsY2LowAlarm)
	                                        {
	                                            s.series3lowalarm = t.Y2LowAlarm;
	                                            s.series3lowalarmname = t.Y2LowAlarmName;
	                                            alarmCount = 4;
	                                        }
	                                        
	                                        if (t.IsY2HighAlarm2)
	                                        {
	                                            s.series4highalarm = t.Y2HighAlarm2;
	                                            s.series4highalarmname = t.Y2HighAlarmName2;
	                                            alarmCount = 5;
	                                        }
	                                        if (t.IsY2LowAlarm2)
	                                        {
	                                            s.series4lowalarm = t.Y2LowAlarm2;
	                                            s.series4lowalarmname = t.Y2LowAlarmName2;
	                                            alarmCount = 5;
	                                        }
	                                        break;
	                                    // Three slots are taken; the pairs go to slots 4 and 5.
	                                    case 4:
	                                        if (t.IsY2HighAlarm)
	                                        {
	                                            s.series4highalarm = t.Y2HighAlarm;
	                                            s.series4highalarmname = t.Y2HighAlarmName;
	                                            alarmCount = 5;
	                                        }
	                                        if (t.IsY2LowAlarm)
	                                        {
	                                            s.series4lowalarm = t.Y2LowAlarm;
	                                            s.series4lowalarmname = t.Y2LowAlarmName;
	                                            alarmCount = 5;
	                                        }
	                                        
	                                        if (t.IsY2HighAlarm2)
	                                        {
	                                            s.series5highalarm = t.Y2HighAlarm2;
	                                            s.series5highalarmname = t.Y2HighAlarmName2;
	                                            alarmCount = 6;
	                                        }
	                                        if (t.IsY2LowAlarm2)
	                                        {
	                                            s.series5lowalarm = t.Y2LowAlarm2;
	                                            s.series5lowalarmname = t.Y2LowAlarmName2;
	                                            alarmCount = 6;
	                                        }
	                                        break;
	                                    // Four slots are taken; the pairs go to slots 5 and 6, and
	                                    // slot 6 is the highest there is.
	                                    case 5:
	                                        if (t.IsY2HighAlarm)
	                                        {
	                                            s.series5highalarm = t.Y2HighAlarm;
	                                            s.series5highalarmname = t.Y2HighAlarmName;
	                                            alarmCount = 6;
	                                        }
	                                        if (t.IsY2LowAlarm)
	                                        {
	                                            s.series5lowalarm = t.Y2LowAlarm;
	                                            s.series5lowalarmname = t.Y2LowAlarmName;
	                                            alarmCount = 6;
	                                        }
	                                        
	                                        if (t.IsY2HighAlarm2)
	                                        {
	                                            s.series6highalarm = t.Y2HighAlarm2;
	                                            s.series6highalarmname = t.Y2HighAlarmName2;
	                                            alarmCount = 7;
	                                        }
	                                        if (t.IsY2LowAlarm2)
	                                        {
	                                            s.series6lowalarm = t.Y2LowAlarm2;
	                                            s.series6lowalarmname = t.Y2LowAlarmName2;
	                                            alarmCount = 7;
	                                        }
	                                        break;
	                                    // Only slot 6 is left, so just the primary Y2 pair is
	                                    // stored and this series' secondary pair is not written.
	                                    // An alarmCount of 7 matches no case, so nothing more is
	                                    // added for any later series.
	                                    case 6:
	                                        if (t.IsY2HighAlarm)
	                                        {
	                                            s.series6highalarm = t.Y2HighAlarm;
	                                            s.series6highalarmname = t.Y2HighAlarmName;
	                                            alarmCount = 7;
	                                        }
	                                        if (t.IsY2LowAlarm)
	                                        {
	                                            s.series6lowalarm = t.Y2LowAlarm;
	                                            s.series6lowalarmname = t.Y2LowAlarmName;
	                                            alarmCount = 7;
	                                        }
	                                        break;
                                    }
                                }
                                break;
                            // Third series: value, name and Y2 alarm placement work as for the
                            // second, written to the series3 fields.
                            case 3:
                                s.series3 = t.LineSeries.Points[i].Y;
                                s.series3name = t.SeriesName;
                                if (t.IsY2Data)
                                {
                                  	// The next free slot still comes from whatever the first and
                                  	// second series used, e.g. 4 when the first series took slots
                                  	// 1 and 2 and the second took slot 3 with a primary Y2 alarm
                                  	// only.
                                  	switch (alarmCount) {
                                        case 1:
                                            if (t.IsY2HighAlarm)
	                                        {
	                                            s.series1highalarm = t.Y2HighAlarm;
	                                            s.series1highalarmname = t.Y2HighAlarmName;
	                                            alarmCount = 2;
	                                        }
	                                        if (t.IsY2LowAlarm)
	                                        {
	                                            s.series1lowalarm = t.Y2LowAlarm;
	                                            s.series1lowalarmname = t.Y2LowAlarmName;
	                                            alarmCount = 2;
	                                        }
	                                        
	                                        if (t.IsY2HighAlarm2)
	                                        {
	                                            s.series2highalarm = t.Y2HighAlarm2;
	                                            s.series2highalarmname = t.Y2HighAlarmName2;
	                                            alarmCount = 3;
	                                        }
	                                        if (t.IsY2LowAlarm2)
	                                        {
	                                            s.series2lowalarm = t.Y2LowAlarm2;
	                                            s.series2lowalarmname = t.Y2LowAlarmName2;
	                                            alarmCount = 3;
	                                        }
	                                        break;
	                                    case 2:
	                                        if (t.IsY2HighAlarm)
	                                        {
	                                            s.series2highalarm = t.Y2HighAlarm;
	                                            s.series2highalarmname = t.Y2HighAlarmName;
	                                            alarmCount = 3;
	                                        }
	                                        if (t.IsY2LowAlarm)
	                                        {
	                                            s.series2lowalarm = t.Y2LowAlarm;
	                                            s.series2lowalarmname = t.Y2LowAlarmName;
	                                            alarmCount = 3;
	                                        }
	                                        
	                                        if (t.IsY2HighAlarm2)
	                                        {
	                                            s.series3highalarm = t.Y2HighAlarm2;
	                                            s.series3highalarmname = t.Y2HighAlarmName2;
	                                            alarmCount = 4;
	                                        }
	                                        if (t.IsY2LowAlarm2)
	                                        {
	                                            s.series3lowalarm = t.Y2LowAlarm2;
	                                            s.series3lowalarmname = t.Y2LowAlarmName2;
	                                            alarmCount = 4;
	                                        }
	                                        break;
	                                    case 3:
	                                        if (t.IsY2HighAlarm)
	                                        {
	                                            s.series3highalarm = t.Y2HighAlarm;
	                                            s.series3highalarmname = t.Y2HighAlarmName;
	                                            alarmCount = 4;
	                                        }
	                                        if (t.IsY2LowAlarm)
	                                        {
	                                            s.series3lowalarm = t.Y2LowAlarm;
	                                            s.series3lowalarmname = t.Y2LowAlarmName;
	                                            alarmCount = 4;
	                                        }
	                                        
	                                        if (t.IsY2HighAlarm2)
	                                        {
	                                            s.series4highalarm = t.Y2HighAlarm2;
	                                            s.series4highalarmname = t.Y2HighAlarmName2;
	                                            alarmCount = 5;
	                                        }
	                                        if (t.IsY2LowAlarm2)
	                                        {
	                                            s.series4lowalarm = t.Y2LowAlarm2;
	                                            s.series4lowalarmname = t.Y2LowAlarmName2;
	                                            alarmCount = 5;
	                                        }
	                                        break;
	                                    case 4:
	                                        if (t.IsY2HighAlarm)
	                                        {
	                                            s.series4highalarm = t.Y2HighAlarm;
	                                            s.series4highalarmname = t.Y2HighAlarmName;
	                                            alarmCount = 5;
	                                        }
	                                        if (t.IsY2LowAlarm)
	                                        {
	                                            s.series4lowalarm = t.Y2LowAlarm;
	                                            s.series4lowalarmname = t.Y2LowAlarmName;
	                                            alarmCount = 5;
	                                        }
	                                        
	                                        if (t.IsY2HighAlarm2)
	                                        {
	                                            s.series5highalarm = t.Y2HighAlarm2;
	                                            s.series5highalarmname = t.Y2HighAlarmName2;
	                                            alarmCount = 6;
	                                        }
	                                        if (t.IsY2LowAlarm2)
	                                        {
	                                            s.series5lowalarm = t.Y2LowAlarm2;
	                                            s.series5lowalarmname = t.Y2LowAlarmName2;
	                                            alarmCount = 6;
	                                        }
	                                        break;
	                                    case 5:
	                                        if (t.IsY2HighAlarm)
	                                        {
	                                            s.series5highalarm = t.Y2HighAlarm;
	                                            s.series5highalarmname = t.Y2HighAlarmName;
	                                            alarmCount = 6;
	                                        }
	                                        if (t.IsY2LowAlarm)
	                                        {
	                                            s.series5lowalarm = t.Y2LowAlarm;
	                                            s.series5lowalarmname = t.Y2LowAlarmName;
	                                            alarmCount = 6;
	                                        }
	                                        
	                                        if (t.IsY2HighAlarm2)
	                                        {
	                                            s.series6highalarm = t.Y2HighAlarm2;
	                                            s.series6highalarmname = t.Y2HighAlarmName2;
	                                            alarmCount = 7;
	                                        }
	                                        if (t.IsY2LowAlarm2)
	                                        {
	                                            s.series6lowalarm = t.Y2LowAlarm2;
	                                            s.series6lowalarmname = t.Y2LowAlarmName2;
	                                            alarmCount = 7;
	                                        }
	                                        break;
	                                    case 6:
	                                        if (t.IsY2HighAlarm)
	                                        {
	                                            s.series6highalarm = t.Y2HighAlarm;
	                                            s.series6highalarmname = t.Y2HighAlarmName;
	                                            alarmCount = 7;
	                                        }
	                                        if (t.IsY2LowAlarm)
	                                        {
	                                            s.series6lowalarm = t.Y2LowAlarm;
	                                            s.series6lowalarmname = t.Y2LowAlarmName;
	                                            alarmCount = 7;
	                                        }
	                                        break;
                                    }
                                }
                                break;
                            // Fourth series, filling the series4 fields with the same slot
                            // placement.
                            case 4:
                                s.series4 = t.LineSeries.Points[i].Y;
                                s.series4name = t.SeriesName;
                                if (t.IsY2Data)
                                {
                                	// By now the count reflects the first three series, so this
                                	// series' pairs continue after theirs.
                                	switch (alarmCount) {
                                        case 1:
                                            if (t.IsY2HighAlarm)
	                                        {
	                                            s.series1highalarm = t.Y2HighAlarm;
	                                            s.series1highalarmname = t.Y2HighAlarmName;
	                                            alarmCount = 2;
	                                        }
	                                        if (t.IsY2LowAlarm)
	                                        {
	                                            s.series1lowalarm = t.Y2LowAlarm;
	                                            s.series1lowalarmname = t.Y2LowAlarmName;
	                                            alarmCount = 2;
	                                        }
	                                        
	                                        if (t.IsY2HighAlarm2)
	                                        {
	                                            s.series2highalarm = t.Y2HighAlarm2;
	                                            s.series2highalarmname = t.Y2HighAlarmName2;
	                                            alarmCount = 3;
	                                        }
	                                        if (t.IsY2LowAlarm2)
	                                        {
	                                            s.series2lowalarm = t.Y2LowAlarm2;
	                                            s.series2lowalarmname = t.Y2LowAlarmName2;
	                                            alarmCount = 3;
	                                        }
	                                        break;
	                                    case 2:
	                                        if (t.IsY2HighAlarm)
	                                        {
	                                            s.series2highalarm = t.Y2HighAlarm;
	                                            s.series2highalarmname = t.Y2HighAlarmName;
	                                            alarmCount = 3;
	                                        }
	                                        if (t.IsY2LowAlarm)
	                                        {
	                                            s.series2lowalarm = t.Y2LowAlarm;
	                                            s.series2lowalarmname = t.Y2LowAlarmName;
	                                            alarmCount = 3;
	                                        }
	                                        
	                                        if (t.IsY2HighAlarm2)
	                                        {
	                                            s.series3highalarm = t.Y2HighAlarm2;
	                                            s.series3highalarmname = t.Y2HighAlarmName2;
	                                            alarmCount = 4;
	                                        }
	                                        if (t.IsY2LowAlarm2)
	                                        {
	                                            s.series3lowalarm = t.Y2LowAlarm2;
	                                            s.series3lowalarmname = t.Y2LowAlarmName2;
	                                            alarmCount = 4;
	                                        }
	                                        break;
	                                    case 3:
	                                        if (t.IsY2HighAlarm)
	                                        {
	                                            s.series3highalarm = t.Y2HighAlarm;
	                                            s.series3highalarmname = t.Y2HighAlarmName;
	                                            alarmCount = 4;
	                                        }
	                                        if (t.IsY2LowAlarm)
	                                        {
	                                            s.series3lowalarm = t.Y2LowAlarm;
	                                            s.series3lowalarmname = t.Y2LowAlarmName;
	                                            alarmCount = 4;
	                                        }
	                                        
	                                        if (t.IsY2HighAlarm2)
	                                        {
	                                            s.series4highalarm = t.Y2HighAlarm2;
	                                            s.series4highalarmname = t.Y2HighAlarmName2;
	                                            alarmCount = 5;
	                                        }
	                                        if (t.IsY2LowAlarm2)
	                                        {
	                                            s.series4lowalarm = t.Y2LowAlarm2;
	                                            s.series4lowalarmname = t.Y2LowAlarmName2;
	                                            alarmCount = 5;
	                                        }
	                                        break;
	                                    case 4:
	                                        if (t.IsY2HighAlarm)
	                                        {
	                                            s.series4highalarm = t.Y2HighAlarm;
	                                            s.series4highalarmname = t.Y2HighAlarmName;
	                                            alarmCount = 5;
	                                        }
	                                        if (t.IsY2LowAlarm)
	                                        {
	                                            s.series4lowalarm = t.Y2LowAlarm;
	                                            s.series4lowalarmname = t.Y2LowAlarmName;
	                                            alarmCount = 5;
	                                        }
	                                        
	                                        if (t.IsY2HighAlarm2)
	                                        {
	                                            s.series5highalarm = t.Y2HighAlarm2;
	                                            s.series5highalarmname = t.Y2HighAlarmName2;
	                                            alarmCount = 6;
	                                        }
	                                        if (t.IsY2LowAlarm2)
	                                        {
	                                            s.series5lowalarm = t.Y2LowAlarm2;
	                                            s.series5lowalarmname = t.Y2LowAlarmName2;
	                                            alarmCount = 6;
	                                        }
	                                        break;
	                                    case 5:
	                                        if (t.IsY2HighAlarm)
	                                        {
	                                            s.series5highalarm = t.Y2HighAlarm;
	                                            s.series5highalarmname = t.Y2HighAlarmName;
	                                            alarmCount = 6;
	                                        }
	                                        if (t.IsY2LowAlarm)
	                                        {
	                                            s.series5lowalarm = t.Y2LowAlarm;
	                                            s.series5lowalarmname = t.Y2LowAlarmName;
	                                            alarmCount = 6;
	                                        }
	                                        
	                                        if (t.IsY2HighAlarm2)
	                                        {
	                                            s.series6highalarm = t.Y2HighAlarm2;
	                                            s.series6highalarmname = t.Y2HighAlarmName2;
	                                            alarmCount = 7;
	                                        }
	                                        if (t.IsY2LowAlarm2)
	                                        {
	                                            s.series6lowalarm = t.Y2LowAlarm2;
	                                            s.series6lowalarmname = t.Y2LowAlarmName2;
	                                            alarmCount = 7;
	                                        }
	                                        break;
	                                    case 6:
	                                        if (t.IsY2HighAlarm)
	                                        {
	                                            s.series6highalarm = t.Y2HighAlarm;
	                                            s.series6highalarmname = t.Y2HighAlarmName;
	                                            alarmCount = 7;
	                                        }
	                                        if (t.IsY2LowAlarm)
	                                        {
	                                            s.series6lowalarm = t.Y2LowAlarm;
	                                            s.series6lowalarmname = t.Y2LowAlarmName;
	                                            alarmCount = 7;
	                                        }
	                                        break;
                                    }
                                }
                                break;
                            // Fifth series, filling the series5 fields with the same slot
                            // placement.
                            case 5:
                                s.series5 = t.LineSeries.Points[i].Y;
                                s.series5name = t.SeriesName;
                                if (t.IsY2Data)
                                {
                                	switch (alarmCount) {
                                        case 1:
                                            if (t.IsY2HighAlarm)
	                                        {
	                                            s.series1highalarm = t.Y2HighAlarm;
	                                            s.series1highalarmname = t.Y2HighAlarmName;
	                                            alarmCount = 2;
	                                        }
	                                        if (t.IsY2LowAlarm)
	                                        {
	                                            s.series1lowalarm = t.Y2LowAlarm;
	                                            s.series1lowalarmname = t.Y2LowAlarmName;
	                                            alarmCount = 2;
	                                        }
	                                        
	                                        if (t.IsY2HighAlarm2)
	                                        {
	                                            s.series2highalarm = t.Y2HighAlarm2;
	                                            s.series2highalarmname = t.Y2HighAlarmName2;
	                                            alarmCount = 3;
	                                        }
	                                        if (t.IsY2LowAlarm2)
	                                        {
	                                            s.series2lowalarm = t.Y2LowAlarm2;
	                                            s.series2lowalarmname = t.Y2LowAlarmName2;
	                                            alarmCount = 3;
	                                        }
	                                        break;
	                                    case 2:
	                                        if (t.IsY2HighAlarm)
	                                        {
	                                            s.series2highalarm = t.Y2HighAlarm;
	                                            s.series2highalarmname = t.Y2HighAlarmName;
	                                            alarmCount = 3;
	                                        }
	                                        if (t.IsY2LowAlarm)
	                                        {
	                                            s.series2lowalarm = t.Y2LowAlarm;
	                                            s.series2lowalarmname = t.Y2LowAlarmName;
	                                            alarmCount = 3;
	                                        }
	                                        
	                                        if (t.IsY2HighAlarm2)
	                                        {
	                                            s.series3highalarm = t.Y2HighAlarm2;
	                                            s.series3highalarmname = t.Y2HighAlarmName2;
	                                            alarmCount = 4;
	                                        }
	                                        if (t.IsY2LowAlarm2)
	                                        {
	                                            s.series3lowalarm = t.Y2LowAlarm2;
	                                            s.series3lowalarmname = t.Y2LowAlarmName2;
	                                            alarmCount = 4;
	                                        }
	                                        break;
	                                    case 3:
	                                        if (t.IsY2HighAlarm)
	                                        {
	                                            s.series3highalarm = t.Y2HighAlarm;
	                                            s.series3highalarmname = t.Y2HighAlarmName;
	                                            alarmCount = 4;
	                                        }
	                                        if (t.IsY2LowAlarm)
	                                        {
	                                            s.series3lowalarm = t.Y2LowAlarm;
	                                            s.series3lowalarmname = t.Y2LowAlarmName;
	                                            alarmCount = 4;
	                                        }
	                                        
	                                        if (t.IsY2HighAlarm2)
	                                        {
	                                            s.series4highalarm = t.Y2HighAlarm2;
	                                            s.series4highalarmname = t.Y2HighAlarmName2;
	                                            alarmCount = 5;
	                                        }
	                                        if (t.IsY2LowAlarm2)
	                                        {
	                                            s.series4lowalarm = t.Y2LowAlarm2;
	                                            s.series4lowalarmname = t.Y2LowAlarmName2;
	                                            alarmCount = 5;
	                                        }
	                                        break;
	                                    case 4:
	                                        if (t.IsY2HighAlarm)
	                                        {
	                                            s.series4highalarm = t.Y2HighAlarm;
	                                            s.series4highalarmname = t.Y2HighAlarmName;
	                                            alarmCount = 5;
	                                        }
	                                        if (t.IsY2LowAlarm)
	                                        {
	                                            s.series4lowalarm = t.Y2LowAlarm;
	                                            s.series4lowalarmname = t.Y2LowAlarmName;
	                                            alarmCount = 5;
	                                        }
	                                        
	                                        if (t.IsY2HighAlarm2)
	                                        {
	                                            s.series5highalarm = t.Y2HighAlarm2;
	                                            s.series5highalarmname = t.Y2HighAlarmName2;
	                                            alarmCount = 6;
	                                        }
	                                        if (t.IsY2LowAlarm2)
	                                        {
	                                            s.series5lowalarm = t.Y2LowAlarm2;
	                                            s.series5lowalarmname = t.Y2LowAlarmName2;
	                                            alarmCount = 6;
	                                        }
	                                        break;
	                                    case 5:
	                                        if (t.IsY2HighAlarm)
	                                        {
	                                            s.series5highalarm = t.Y2HighAlarm;
	                                            s.series5highalarmname = t.Y2HighAlarmName;
	                                            alarmCount = 6;
	                                        }
	                                        if (t.IsY2LowAlarm)
	                                        {
	                                            s.series5lowalarm = t.Y2LowAlarm;
	                                            s.series5lowalarmname = t.Y2LowAlarmName;
	                                            alarmCount = 6;
	                                        }
	                                        
	                                        if (t.IsY2HighAlarm2)
	                                        {
	                                            s.series6highalarm = t.Y2HighAlarm2;
	                                            s.series6highalarmname = t.Y2HighAlarmName2;
	                                            alarmCount = 7;
	                                        }
	                                        if (t.IsY2LowAlarm2)
	                                        {
	                                            s.series6lowalarm = t.Y2LowAlarm2;
	                                            s.series6lowalarmname = t.Y2LowAlarmName2;
	                                            alarmCount = 7;
	                                        }
	                                        break;
	                                    case 6:
	                                        if (t.IsY2HighAlarm)
	                                        {
	                                            s.series6highalarm = t.Y2HighAlarm;
	                                            s.series6highalarmname = t.Y2HighAlarmName;
	                                            alarmCount = 7;
	                                        }
	                                        if (t.IsY2LowAlarm)
	                                        {
	                                            s.series6lowalarm = t.Y2LowAlarm;
	                                            s.series6lowalarmname = t.Y2LowAlarmName;
	                                            alarmCount = 7;
	                                        }
	                                        break;
                                    }
                                }
                                break;
                            // Sixth and last mapped series; a seventh series would match no case
                            // of the outer switch and add neither value nor alarms.
                            case 6:
                                s.series6 = t.LineSeries.Points[i].Y;
                                s.series6name = t.SeriesName;
                                if (t.IsY2Data)
                                {
                                	// If earlier series already used all six slots, alarmCount is
                                	// 7, no inner case matches, and this series' Y2 alarms are not
                                	// recorded.
                                	switch (alarmCount) {
                                        case 1:
                                            if (t.IsY2HighAlarm)
	                                        {
	                                            s.series1highalarm = t.Y2HighAlarm;
	                                            s.series1highalarmname = t.Y2HighAlarmName;
	                                            alarmCount = 2;
	                                        }
	                                        if (t.IsY2LowAlarm)
	                                        {
	                                            s.series1lowalarm = t.Y2LowAlarm;
	                                            s.series1lowalarmname = t.Y2LowAlarmName;
	                                            alarmCount = 2;
	                                        }
	                                        
	                                        if (t.IsY2HighAlarm2)
	                                        {
	                                            s.series2highalarm = t.Y2HighAlarm2;
	                                            s.series2highalarmname = t.Y2HighAlarmName2;
	                                            alarmCount = 3;
	                                        }
	                                        if (t.IsY2LowAlarm2)
	                                        {
	                                            s.series2lowalarm = t.Y2LowAlarm2;
	                                            s.series2lowalarmname = t.Y2LowAlarmName2;
	                                            alarmCount = 3;
	                                        }
	                                        break;
	                                    case 2:
	                                        if (t.IsY2HighAlarm)
	                                        {
	                                            s.series2highalarm = t.Y2HighAlarm;
	                                            s.series2highalarmname = t.Y2HighAlarmName;
	                                            alarmCount = 3;
	                                        }
	                                        if (t.IsY2LowAlarm)
	                                        {
	                                            s.series2lowalarm = t.Y2LowAlarm;
	                                            s.series2lowalarmname = t.Y2LowAlarmName;
	                                            alarmCount = 3;
	                                        }
	                                        
	                                        if (t.IsY2HighAlarm2)
	                                        {
	                                            s.series3highalarm = t.Y2HighAlarm2;
	                                            s.series3highalarmname = t.Y2HighAlarmName2;
	                                            alarmCount = 4;
	                                        }
	                                        if (t.IsY2LowAlarm2)
	                                        {
	                                            s.series3lowalarm = t.Y2LowAlarm2;
	                                            s.series3lowalarmname = t.Y2LowAlarmName2;
	                                            alarmCount = 4;
	                                        }
	                                        break;
	                                    case 3:
	                                        if (t.IsY2HighAlarm)
	                                        {
	                                            s.series3highalarm = t.Y2HighAlarm;
	                                            s.series3highalarmname = t.Y2HighAlarmName;
	                                            alarmCount = 4;
	                                        }
	                                        if (t.IsY2LowAlarm)
	                                        {
	                                            s.series3lowalarm = t.Y2LowAlarm;
	                                            s.series3lowalarmname = t.Y2LowAlarmName;
	                                            alarmCount = 4;
	                                        }
	                                        
	                                        if (t.IsY2HighAlarm2)
	                                        {
	                                            s.series4highalarm = t.Y2HighAlarm2;
	                                            s.series4highalarmname = t.Y2HighAlarmName2;
	                                            alarmCount = 5;
	                                        }
	                                        if (t.IsY2LowAlarm2)
	                                        {
	                                            s.series4lowalarm = t.Y2LowAlarm2;
	                                            s.series4lowalarmname = t.Y2LowAlarmName2;
	                                            alarmCount = 5;
	                                        }
	                                        break;
	                                    case 4:
	                                        if (t.IsY2HighAlarm)
	                                        {
	                                            s.series4highalarm = t.Y2HighAlarm;
	                                            s.series4highalarmname = t.Y2HighAlarmName;
	                                            alarmCount = 5;
	                                        }
	                                        if (t.IsY2LowAlarm)
	                                        {
	                                            s.series4lowalarm = t.Y2LowAlarm;
	                                            s.series4lowalarmname = t.Y2LowAlarmName;
	                                            alarmCount = 5;
	                                        }
	                                        
	                                        if (t.IsY2HighAlarm2)
	                                        {
	                                            s.series5highalarm = t.Y2HighAlarm2;
	                                            s.series5highalarmname = t.Y2HighAlarmName2;
	                                            alarmCount = 6;
	                                        }
	                                        if (t.IsY2LowAlarm2)
	                                        {
	                                            s.series5lowalarm = t.Y2LowAlarm2;
	                                            s.series5lowalarmname = t.Y2LowAlarmName2;
	                                            alarmCount = 6;
	                                        }
	                                        break;
	                                    case 5:
	                                        if (t.IsY2HighAlarm)
	                                        {
	                                            s.series5highalarm = t.Y2HighAlarm;
	                                            s.series5highalarmname = t.Y2HighAlarmName;
	                                            alarmCount = 6;
	                                        }
	                                        if (t.IsY2LowAlarm)
	                                        {
	                                            s.series5lowalarm = t.Y2LowAlarm;
	                                            s.series5lowalarmname = t.Y2LowAlarmName;
	                                            alarmCount = 6;
	                                        }
	                                        
	                                        if (t.IsY2HighAlarm2)
	                                        {
	                                            s.series6highalarm = t.Y2HighAlarm2;
	                                            s.series6highalarmname = t.Y2HighAlarmName2;
	                                            alarmCount = 7;
	                                        }
	                                        if (t.IsY2LowAlarm2)
	                                        {
	                                            s.series6lowalarm = t.Y2LowAlarm2;
	                                            s.series6lowalarmname = t.Y2LowAlarmName2;
	                                            alarmCount = 7;
	                                        }
	                                        break;
	                                    case 6:
	                                        if (t.IsY2HighAlarm)
	                                        {
	                                            s.series6highalarm = t.Y2HighAlarm;
	                                            s.series6highalarmname = t.Y2HighAlarmName;
	                                            alarmCount = 7;
	                                        }
	                                        if (t.IsY2LowAlarm)
	                                        {
	                                            s.series6lowalarm = t.Y2LowAlarm;
	                                            s.series6lowalarmname = t.Y2LowAlarmName;
	                                            alarmCount = 7;
	                                        }
	                                        break;
                                    }
                                }
                                break;
                        }
                    }
                    // Rows are added only for in-window indices, so they follow ascending sample
                    // order.
                    lastSet.Add(s);
                }
            }
            // Fallback when the window held no sample but the first series has points: pointIndex
            // is where the scan stopped, either the first sample past Xmax or the last sample.
            // With spacing 60, Xmin 70 and Xmax 100, x = 0 and 60 fall below Xmin and x = 120
            // exceeds Xmax, so the single row comes from sample 2. With zero points pointIndex
            // stays -1 and an empty list is returned.
            if (lastSet.Count == 0 && pointIndex >= 0)
            {
                index = 0;
                s = new OutputSeries();
                foreach (DataSeries ds in this.DataList)
            	{
            		DataSeries2Y t = (DataSeries2Y)ds;
                    index++;
                    switch (index)
                    {
                        // In the fallback row the alarm slots are fixed rather than packed: the
                        // first series' primary and secondary alarms go to slots 1 and 2, and its
                        // own Y2 alarms to slots 3 and 4 whether or not it is flagged as
                        // right-axis data.
                        case 1:
                            s.series1 = t.LineSeries.Points[pointIndex].Y;
                            s.timeoffset = t.LineSeries.Points[pointIndex].X;
                            s.series1name = t.SeriesName;
                            if (t.IsHighAlarm)
                            {
                                s.series1highalarm = t.HighAlarm;
                                s.series1highalarmname = t.HighAlarmName;
                            }
                            if (t.IsLowAlarm)
                            {
                                s.series1lowalarm = t.LowAlarm;
                                s.series1lowalarmname = t.LowAlarmName;
                            }
                            if (t.IsHighAlarm2)
                            {
                                s.series2highalarm = t.HighAlarm2;
                                s.series2highalarmname = t.HighAlarmName2;
                            }
                            if (t.IsLowAlarm2)
                            {
                                s.series2lowalarm = t.LowAlarm2;
                                s.series2lowalarmname = t.LowAlarmName2;
                            }                            
                            if (t.IsY2HighAlarm)
                            {
                                s.series3highalarm = t.Y2HighAlarm;
                                s.series3highalarmname = t.Y2HighAlarmName;
                            }
                            if (t.IsY2LowAlarm)
                            {
                                s.series3lowalarm = t.Y2LowAlarm;
                                s.series3lowalarmname = t.Y2LowAlarmName;
                            }
                            if (t.IsY2HighAlarm2)
                            {
                                s.series4highalarm = t.Y2HighAlarm2;
                                s.series4highalarmname = t.Y2HighAlarmName2;
                            }
                            if (t.IsY2LowAlarm2)
                            {
                                s.series4lowalarm = t.Y2LowAlarm2;
                                s.series4lowalarmname = t.Y2LowAlarmName2;
                            }
                            break;
                        // The other series only supply their value and name in the fallback row;
                        // their alarms are not copied.
                        case 2:
                            s.series2 = t.LineSeries.Points[pointIndex].Y;
                            s.series2name = t.SeriesName;
                            break;
                        case 3:
                            s.series3 = t.LineSeries.Points[pointIndex].Y;
                            s.series3name = t.SeriesName;
                            break;
                        case 4:
                            s.series4 = t.LineSeries.Points[pointIndex].Y;
                            s.series4name = t.SeriesName;
                            break;
                        case 5:
                            s.series5 = t.LineSeries.Points[pointIndex].Y;
                            s.series5name = t.SeriesName;
                            break;
                        case 6:
                            s.series6 = t.LineSeries.Points[pointIndex].Y;
                            s.series6name = t.SeriesName;
                            break;
                    }
                }
                lastSet.Add(s);
            }

            return lastSet;
        }

        /// <summary>
        /// Recounts m_zoomCount as the number of samples with x = i * m_frequency in Xmin..Xmax,
        /// using the first series' points. With spacing 60, Xmin 120 and Xmax 300, samples 2 to 5
        /// (x = 120, 180, 240, 300) count, giving 4. An empty list, or a first entry that is not a
        /// DataSeries2Y, returns before the reset and leaves the previous count in place.
        /// </summary>
        public void CalculateZoomCount()
        {
            if (this.DataList.Count == 0)
                return;

            DataSeries2Y first = DataList[0] as DataSeries2Y;
            if (first == null)
            {
                return ;
            }
            // Reset only after the guards, so an early return keeps the old value.
            m_zoomCount = 0;
            int count = first.LineSeries.Points.Count;
            for (int i = 0; i < count; i++)
            {
                System.Windows.Point p = new System.Windows.Point((i * m_frequency), first.LineSeries.Points[i].Y);
                // Ascending x lets the first sample past Xmax end the count early.
                if (p.X > m_cs2Y.Xmax)
                    return;
                else if (p.X >= m_cs2Y.Xmin)
                {
                    m_zoomCount++;
                }
            }
        }

        /// <summary>
        /// Same count as CalculateZoomCount, also stored in m_zoomCount, but returned to the
        /// caller. The early exits return 0 while leaving m_zoomCount unchanged, so the return
        /// value and the field can differ then.
        /// </summary>
        public int CalculateZoomCount2()
        {
            if (this.DataList.Count == 0)
                return 0;

            DataSeries2Y first = DataList[0] as DataSeries2Y;
            if (first == null)
            {
                return 0;
            }
            m_zoomCount = 0;
            int count = first.LineSeries.Points.Count;
            for (int i = 0; i < count; i++)
            {
                System.Windows.Point p = new System.Windows.Point((i * m_frequency), first.LineSeries.Points[i].Y);
                if (p.X > m_cs2Y.Xmax)
                    break;
                else if (p.X >= m_cs2Y.Xmin)
                {
                    m_zoomCount++;
                }
            }
            return m_zoomCount;
        }

        /// <summary>
        /// Publishes the window and spacing for other parts of the application, then redraws every
        /// series into its own visual on the drawing surface. Each visible series becomes one open
        /// path spanning the window plus five samples on each side, with optional small dots at
        /// plotted points and larger circles at snapshot events. A hidden series gets empty
        /// content, so its previous drawing disappears.
        /// </summary>
        public override void AddVisualLines()
        {
            int index = 0;
            // Application.Current.Properties is a dictionary whose Add throws on an existing key.
            // On the first call all six keys are added; on later calls the first Add throws and
            // the catch overwrites every key through the indexer, which also covers any keys added
            // before the exception.
            try
            {
                Application.Current.Properties.Add("Period", m_frequency);
                Application.Current.Properties.Add("StartDateTime", m_startTime);
                // StartDate and EndDate hold the window's x bounds, in the same units as i *
                // m_frequency, not calendar values.
                Application.Current.Properties.Add("StartDate", m_cs2Y.Xmin);
                Application.Current.Properties.Add("EndDate", m_cs2Y.Xmax);
                Application.Current.Properties.Add("SetDataGrid", "newdata");
                // This method does not recount; for the published ZoomCount to match the current
                // window, a CalculateZoomCount call has to come first.
                Application.Current.Properties.Add("ZoomCount", m_zoomCount);
            }
            catch
            {
                Application.Current.Properties["Period"] = m_frequency;
                Application.Current.Properties["StartDateTime"] = m_startTime;
                Application.Current.Properties["StartDate"] = m_cs2Y.Xmin;
                Application.Current.Properties["EndDate"] = m_cs2Y.Xmax;
                Application.Current.Properties["SetDataGrid"] = "newdata";
                Application.Current.Properties["ZoomCount"] = m_zoomCount;
            }

            DrawingContext dc;
            PathGeometry streamGeometry;
            PathFigure figure;
            bool isPreZoomFound;
            bool begin; int count; Point start; Point lastEnd; Point last2End; Point last3End;
            foreach (DataSeries2Y ds in DataList)
            {
                // A new pen per series takes that series' stroke and thickness, and strokes both
                // the line and the outlines of its markers.
                m_linePen = new System.Windows.Media.Pen(ds.LineSeries.Stroke, ds.LineSeries.StrokeThickness);
                m_linePen.MiterLimit = 0;

                // A series still carrying the placeholder name is given a generated name built
                // from index.
                if (ds.SeriesName == "Default Name")
                    ds.SeriesName = "DataSeries" + index.ToString();

                // The series applies its own line pattern before its pen stroke is used.
                ds.AddLinePattern();

                // The visual is taken off the surface and put back before its content is replaced.
                m_cs2Y.DrawingSurface.DeleteVisual(ds.VisualLine);
                m_cs2Y.DrawingSurface.AddVisual(ds.VisualLine);
                // RenderOpen discards the visual's previous drawing; what is drawn through dc only
                // takes effect when the context is closed.
                dc = ds.VisualLine.RenderOpen();

                try
                {
                    // Closing straight away leaves the hidden series' visual with empty content.
                    if (!ds.Visible)
                    {
                        dc.Close();
                    }
                    else
                    {
                        streamGeometry = new System.Windows.Media.PathGeometry();
                        figure = new System.Windows.Media.PathFigure();

                        // The figure stays open so the last point is not joined back to the first.
                        figure.IsClosed = false;
                        isPreZoomFound = false;

                        begin = true;
                        count = ds.LineSeries.Points.Count;

                        // The last three points that became segments, used to skip points that
                        // would add nothing visible; they start at the origin.
                        lastEnd = new Point(0, 0);
                        last2End = new Point(0, 0);
                        last3End = new Point(0, 0);

                        for (int i = 0; i < count; i++)
                        {
                            // Reset for each sample so only samples whose own event is Snap get
                            // the event marker.
                            isPreZoomFound = false;
                            Point p = new System.Windows.Point((i * m_frequency), ds.LineSeries.Points[i].Y);
                            // Events is indexed in step with the points, so it must hold at least
                            // as many entries as the point list.
                            if (Convert.ToInt32(ds.Events[i]) == (int)EventEnum.Snap) isPreZoomFound = true;
                            // The drawing window is widened by five spacings on each side so the
                            // line runs on past the plot edges instead of stopping at the first
                            // and last visible sample. With spacing 60, Xmin 600 and Xmax 1200,
                            // samples with x from 300 to 1500 are drawn.
                            double prevMin = m_cs2Y.Xmin - (5 * m_frequency);
                            double prevMax = m_cs2Y.Xmax + (5 * m_frequency);
                            // As elsewhere, ascending x lets the first sample beyond the widened
                            // window end the series.
                            if (p.X > prevMax)
                                break;
                            else if (p.X >= prevMin)
                            {
                                // Right-axis series are scaled against the second Y axis, the
                                // others against the first.
                                if (ds.IsY2Data)
                                    start = m_cs2Y.NormalizePoint2Y(p);
                                else
                                    start = m_cs2Y.NormalizePoint(p);

                                // The first point in range starts the figure; it gets no line
                                // segment and no symbol dot, only the event marker when it is a
                                // Snap event.
                                if (begin)
                                {
                                    begin = false;
                                    figure.StartPoint = start;

                                    if (IsEvents)
                                    {
                                        if (isPreZoomFound)
                                            dc.DrawEllipse(ds.LineSeries.Stroke, m_linePen, start, 5, 5);
                                    }
                                }
                                else
                                {
                                    // A point is dropped from the line when its screen Y repeats
                                    // one of the last three plotted points and it lies less than
                                    // one unit in X from the third-last. Example: last3End (100.0,
                                    // 50), lastEnd (100.6, 40) and start (100.8, 50) give equal Y
                                    // with last3End and |100.8 - 100.0| < 1, so no segment is
                                    // added. This thins dense data where many samples share a
                                    // pixel column, while the event marker is still drawn.
                                    if ((start.Y == lastEnd.Y || start.Y == last2End.Y || start.Y == last3End.Y) && Math.Abs(start.X - last3End.X) < 1)
                                    {
                                        if (IsEvents)
                                        {
                                            if (isPreZoomFound)
                                                dc.DrawEllipse(ds.LineSeries.Stroke, m_linePen, start, 5, 5);
                                        }
                                    }
                                    else
                                    {
                                        // Only points that become segments shift the history, so a
                                        // dropped point does not push older ones out.
                                        figure.Segments.Add(new System.Windows.Media.LineSegment(start, true));
                                        last3End = last2End;
                                        last2End = lastEnd;
                                        lastEnd = start;

                                        // Symbol dots of radius 2 mark each plotted segment end
                                        // when symbols are switched on.
                                        if (IsSymbols)
                                        {
                                            dc.DrawEllipse(ds.LineSeries.Stroke, m_linePen, start, 2, 2);
                                        }

                                        // Event markers are radius 5 circles, larger than symbol
                                        // dots, drawn only when events are enabled and the sample
                                        // is a Snap event.
                                        if (IsEvents)
                                        {
                                            if (isPreZoomFound)
                                                dc.DrawEllipse(ds.LineSeries.Stroke, m_linePen, start, 5, 5);
                                        }
                                    }
                                }
                            }
                        }
                        // The single open figure holds the whole series; freezing makes the
                        // geometry read-only, which WPF can render without tracking changes.
                        streamGeometry.Figures.Add(figure);
                        if (streamGeometry.CanFreeze)
                        {
                            streamGeometry.Freeze();
                        }
                        // A null brush means the path is stroked only, so the open figure is not
                        // filled.
                        dc.DrawGeometry(null, m_linePen, streamGeometry);
                    }
                }
                finally
                {
                    // The context is closed on the way out, including when drawing throws, so the
                    // visual's content is committed.
                    if(dc!=null)
                        dc.Close();
                }
            }
        }

        /// <summary>
        /// Second drawing path that adds one Polyline per visible series to ChartCanvas, using
        /// every point rather than only the zoom window, and asks each series' Symbols to place a
        /// marker on each point. The canvas index of the first polyline added is stored in the
        /// parent's DataStart.
        /// </summary>
        public override void AddLines()
        {
            int index = 0;
            foreach (DataSeries2Y ds in DataList)
            {
                // Hidden series add nothing and do not advance index.
                if (!ds.Visible)
                {
                    continue;
                }

                if (ds.SeriesName == "Default Name")
                    ds.SeriesName = "DataSeries" + index.ToString();

                ds.AddLinePattern();

                // The polyline copies the series' stroke brush and thickness, so it looks like the
                // series line.
                Polyline pl = new Polyline();
                pl.Stroke = ds.LineSeries.Stroke;
                pl.StrokeThickness = ds.LineSeries.StrokeThickness;

                // start is 0, so s always equals j: the x position is j * m_frequency and
                // pl.Points[s++] is the point just added.
                int start = 0;
                int end = ds.LineSeries.Points.Count;
                int s = 0;

                for (int j = start; j < end; j++)
                {
                    Point p = new System.Windows.Point((s * m_frequency), ds.LineSeries.Points[j].Y);
                    // Right-axis series are scaled against the second Y axis, the others against
                    // the first, as in AddVisualLines.
                    if (ds.IsY2Data)
                        pl.Points.Add(m_cs2Y.NormalizePoint2Y(p));
                    else
                        pl.Points.Add(m_cs2Y.NormalizePoint(p));

                    ds.Symbols.AddSymbol(m_cs2Y.ChartCanvas, pl.Points[s++]);
                }

                // index counts the visible series already drawn, so DataStart is set just before
                // the first visible series' polyline is added, to the position that polyline takes
                // in Children.
                if(index == 0)
                    m_parent.DataStart = m_cs2Y.ChartCanvas.Children.Count;

                m_cs2Y.ChartCanvas.Children.Add(pl);

                index++;
            }
        }

        /// <summary>
        /// Adds a horizontal canvas line across Xmin..Xmax for every alarm level that is both
        /// enabled and visible, up to eight per series: primary and secondary high and low on the
        /// left axis, and the same four on the right axis. Right-axis levels go through
        /// AddY2AlarmLine so their value is scaled on the second Y axis.
        /// </summary>
        public override void AddAlarms()
        {
            Line line;
            foreach (DataSeries2Y ds in DataList)
            {
                // An alarm must be both set and marked visible to get a line; a set but hidden
                // alarm is still reported by getDataSet.
                if (ds.IsLowAlarm)
                {
                    if (ds.IsLowAlarmVisible)
                    {
                        line = new Line();
                        line.Stroke = ds.LowAlarmColor;
                        line.StrokeThickness = ds.LowAlarmThickness;
                        AddAlarmPattern(line, ds.LowAlarmPattern);
                        AddAlarmLine(line, ds.LowAlarm);
                    }
                }
                if (ds.IsHighAlarm)
                {
                    if (ds.IsHighAlarmVisible)
                    {
                        line = new Line();
                        line.Stroke = ds.HighAlarmColor;
                        line.StrokeThickness = ds.HighAlarmThickness;
                        AddAlarmPattern(line, ds.HighAlarmPattern);
                        AddAlarmLine(line, ds.HighAlarm);
                    }
                }
                
                // Secondary left-axis alarm lines always use a green brush; thickness and pattern
                // still come from the series.
                if (ds.IsLowAlarm2)
                {
                    if (ds.IsLowAlarmVisible2)
                    {
                        line = new Line();
                        line.Stroke = Brushes.Green;
                        line.StrokeThickness = ds.LowAlarmThickness2;
                        AddAlarmPattern(line, ds.LowAlarmPattern2);
                        AddAlarmLine(line, ds.LowAlarm2);
                    }
                }
                if (ds.IsHighAlarm2)
                {
                    if (ds.IsHighAlarmVisible2)
                    {
                        line = new Line();
                        line.Stroke = Brushes.Green;
                        line.StrokeThickness = ds.HighAlarmThickness2;
                        AddAlarmPattern(line, ds.HighAlarmPattern2);
                        AddAlarmLine(line, ds.HighAlarm2);
                    }
                }

                // Right-axis thresholds use their own colour, thickness and pattern settings and
                // are placed against the right axis.
                if (ds.IsY2LowAlarm)
                {
                    if (ds.IsY2LowAlarmVisible)
                    {
                        line = new Line();
                        line.Stroke = ds.Y2LowAlarmColor;
                        line.StrokeThickness = ds.Y2LowAlarmThickness;
                        AddAlarmPattern(line, ds.Y2LowAlarmPattern);
                        AddY2AlarmLine(line, ds.Y2LowAlarm);
                    }
                }
                if (ds.IsY2HighAlarm)
                {
                    if (ds.IsY2HighAlarmVisible)
                    {
                        line = new Line();
                        line.Stroke = ds.Y2HighAlarmColor;
                        line.StrokeThickness = ds.Y2HighAlarmThickness;
                        AddAlarmPattern(line, ds.Y2HighAlarmPattern);
                        AddY2AlarmLine(line, ds.Y2HighAlarm);
                    }
                }
            
                if (ds.IsY2LowAlarm2)
                {
                    if (ds.IsY2LowAlarmVisible2)
                    {
                        line = new Line();
                        line.Stroke = ds.Y2LowAlarmColor2;
                        line.StrokeThickness = ds.Y2LowAlarmThickness2;
                        AddAlarmPattern(line, ds.Y2LowAlarmPattern2);
                        AddY2AlarmLine(line, ds.Y2LowAlarm2);
                    }
                }
                if (ds.IsY2HighAlarm2)
                {
                    if (ds.IsY2HighAlarmVisible2)
                    {
                        line = new Line();
                        line.Stroke = ds.Y2HighAlarmColor2;
                        line.StrokeThickness = ds.Y2HighAlarmThickness2;
                        AddAlarmPattern(line, ds.Y2HighAlarmPattern2);
                        AddY2AlarmLine(line, ds.Y2HighAlarm2);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the dash pattern of an alarm line. WPF measures StrokeDashArray entries in
        /// multiples of the stroke thickness, so Dash {7, 3} on a 2-unit line draws 14-unit dashes
        /// with 6-unit gaps. A pattern matching none of these cases leaves StrokeDashArray unset
        /// and the line solid.
        /// </summary>
        private void AddAlarmPattern(Line line, LinePatternEnum pattern)
        {
            switch (pattern)
            {
                case LinePatternEnum.Dash:
                    line.StrokeDashArray = new DoubleCollection(new double[] { 7, 3 });
                    break;
                // Dash2 has shorter dashes than Dash with the same gap.
                case LinePatternEnum.Dash2:
                    line.StrokeDashArray = new DoubleCollection(new double[] { 5, 3 });
                    break;
                // Dot alternates one-unit marks with two-unit gaps.
                case LinePatternEnum.Dot:
                    line.StrokeDashArray = new DoubleCollection(new double[] { 1, 2 });
                    break;
                // The dash-dot patterns alternate a long dash, a gap, a short dash and a gap.
                case LinePatternEnum.DashDot:
                    line.StrokeDashArray = new DoubleCollection(new double[] { 7, 4, 2, 4 });
                    break;
                case LinePatternEnum.DashDot2:
                    line.StrokeDashArray = new DoubleCollection(new double[] { 5, 4, 3, 4 });
                    break;
            }
        }

        /// <summary>
        /// Both ends keep the alarm value as y, so after normalisation against the left axis the
        /// line is horizontal from the window's left edge to its right edge. The line is added to
        /// the canvas here, so each call adds one child.
        /// </summary>
        private void AddAlarmLine(Line line, double value)
        {
            line.X1 = m_cs2Y.NormalizePoint(new System.Windows.Point(m_cs2Y.Xmin, value)).X;
            line.Y1 = m_cs2Y.NormalizePoint(new System.Windows.Point(m_cs2Y.Xmin, value)).Y;
            line.X2 = m_cs2Y.NormalizePoint(new System.Windows.Point(m_cs2Y.Xmax, value)).X;
            line.Y2 = m_cs2Y.NormalizePoint(new System.Windows.Point(m_cs2Y.Xmax, value)).Y;
            m_cs2Y.ChartCanvas.Children.Add(line);
        }

        /// <summary>
        /// Same as AddAlarmLine but scaled with NormalizePoint2Y, so the line's height follows the
        /// right axis range.
        /// </summary>
        private void AddY2AlarmLine(Line line, double value)
        {
            line.X1 = m_cs2Y.NormalizePoint2Y(new System.Windows.Point(m_cs2Y.Xmin, value)).X;
            line.Y1 = m_cs2Y.NormalizePoint2Y(new System.Windows.Point(m_cs2Y.Xmin, value)).Y;
            line.X2 = m_cs2Y.NormalizePoint2Y(new System.Windows.Point(m_cs2Y.Xmax, value)).X;
            line.Y2 = m_cs2Y.NormalizePoint2Y(new System.Windows.Point(m_cs2Y.Xmax, value)).Y;
            m_cs2Y.ChartCanvas.Children.Add(line);            
        }

        /// <summary>
        /// Maps the in-window sample count to a step size that grows with the count. Each test is
        /// strictly greater, so 12000 gives 11, 2500 gives 2, and exactly 2000 or fewer gives 1.
        /// The thresholds are checked from the largest down, so the first match wins.
        /// </summary>
        private int CalculateFilter(int pointCount)
        {
            int filter = 1;

            if (m_zoomCount > 50000)
                filter = 51;
            else if (m_zoomCount > 45000)
                filter = 45;
            else if (m_zoomCount > 40000)
                filter = 41;
            else if (m_zoomCount > 35000)
                filter = 35;
            else if (m_zoomCount > 30000)
                filter = 31;
            else if (m_zoomCount > 25000)
                filter = 25;
            else if (m_zoomCount > 20000)
                filter = 21;
            else if (m_zoomCount > 15000)
                filter = 15;
            else if (m_zoomCount > 10000)
                filter = 11;
            else if (m_zoomCount > 5000)
                filter = 5;
            else if (m_zoomCount > 3000)
                filter = 3;
            else if (m_zoomCount > 2000)
                filter = 2;

            // A count of 2000 or below keeps the default of 1.
            return filter;
        }
        #endregion
    }
}
