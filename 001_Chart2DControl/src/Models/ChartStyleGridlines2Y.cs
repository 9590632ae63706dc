/*
 * Lays out and draws a time chart with two y axes. It sizes the plot area inside a text canvas,
 * chooses tick spacings, and places tick marks, gridlines and axis labels. X values are seconds
 * after the data collection's StartTime, and every x label turns its value back into a date.
 * AddChartStyle must run first: it measures the y and y2 labels to set the left and right margins,
 * sizes ChartCanvas from those margins, and stores tick ranges in fields that DrawChartStyle later
 * reads to draw the x, y and y2 ticks. Shapes go on ChartCanvas and text goes on TextCanvas, and
 * the helpers share the scratch fields m_pt, m_size, m_offset, m_previousDate and m_previousText,
 * so call order matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Controls;

namespace Chart2DControl.Models
{
    /// <summary>
    /// Adds gridline and tick styling to ChartStyle2Y. ChartStyle2Y supplies the axis limits Xmin,
    /// Xmax, Ymin, Ymax, Y2Min and Y2Max, the ChartCanvas, and the point-mapping and spacing
    /// helpers called here.
    /// </summary>
    public class ChartStyleGridlines2Y : ChartStyle2Y
    {
        /// <summary>
        /// Source of StartTime, IsY2Axis and AddAlarms. It must be set before AddChartStyle, whose
        /// first step reads IsY2Axis.
        /// </summary>
        protected DataCollection2Y m_dc = null;
        protected Brush m_gridlineColor = Brushes.DarkRed;
        protected GridlinePatternEnum m_gridlinePattern = GridlinePatternEnum.Dot;
        protected Canvas m_textCanvas;
        protected ImageBrush m_textCanvasBackground;
        protected ImageBrush m_chartCanvasBackground; 
        protected Line m_gridline = null;
        protected Line m_tick = null;
        protected TextBlock m_tb = null;
        /// <summary>
        /// Scratch point in ChartCanvas coordinates, overwritten by every tick loop and by the
        /// FormatXAxis helpers.
        /// </summary>
        protected Point m_pt;
        /// <summary>
        /// Size of the text block measured most recently. SetCanvasSize reuses its height, so at
        /// that point it holds the last y label measured by the offset loops.
        /// </summary>
        protected Size m_size;
        protected string m_title;     // Plot title
        protected string m_xLabel;    // X-axis label
        protected double m_dx;   // Calculated x-axix value
        protected string m_yLabel;    // Y-axis label
        protected double m_dy;   // Calculated y-axix value
        /// <summary>
        /// Width in pixels of the widest y or y2 label found so far. It is never reset, so both
        /// offset loops share it and the left margin also covers the widest y2 label.
        /// </summary>
        protected double m_offset;
        /// <summary>
        /// DetermineXAxisFormat overwrites this from the tick size on every x draw, so a value set
        /// from outside only matters when it is None.
        /// </summary>
        protected XAxisFormatEnum m_xFormat = XAxisFormatEnum.Auto;
        //
        protected bool m_isYGrid = false;
        protected bool m_isXMajorTickMarks = true;
        protected bool m_isXMinorTickMarks = false;
        protected double m_xMajorTick = 10;  // Tick increment (x value)
        protected double m_xMinorTick = 2;  // Tick increment (x value)
        /// <summary>
        /// Inclusive range of x tick indices. Tick i sits at i * m_xTick + m_xTickOffset seconds,
        /// or, for month ticks, i month steps after the first aligned tick.
        /// </summary>
        protected int m_xStart, m_xEnd;
        //
        protected bool m_isXGrid = false;
        protected bool m_isYMajorTickMarks = true;
        protected bool m_isYMinorTickMarks = false;
        protected double m_yMajorTick = 10;  // Tick increment (y value)
        protected double m_yMinorTick = 2;  // Tick increment (y value)
        /// <summary>
        /// Margins in pixels between TextCanvas and ChartCanvas. The label-width calculation
        /// replaces the left and right values, while the bottom value stays at 32.
        /// </summary>
        protected double m_leftOffset = 20;
        protected double m_rightOffset = 10;
        protected double m_bottomOffset = 32;
        /// <summary>
        /// Chosen x tick interval, in seconds.
        /// </summary>
        protected double m_xTick;
        /// <summary>
        /// Pixels per second on the x axis.
        /// </summary>
        protected double m_xScale;
        /// <summary>
        /// Seconds covered by m_optimalXSpacing pixels; this is the input to OptimalTimeSpacing.
        /// </summary>
        protected double m_xSpacing;
        /// <summary>
        /// Seconds from StartTime to the first aligned x tick. It can be negative.
        /// </summary>
        protected double m_xTickOffset;
        /// <summary>
        /// Inclusive y tick index range; tick i is drawn at the value i * m_yTick.
        /// </summary>
        protected long m_yStart, m_yEnd;
        protected double m_yTick;
        protected double m_yScale;
        protected double m_ySpacing;
        /// <summary>
        /// Target pixel gaps between ticks on the x, y and y2 axes. Each is converted to data units
        /// and passed through a spacing helper to pick the tick interval.
        /// </summary>
        protected double m_optimalXSpacing = 100.0;
        protected double m_optimalYSpacing = 60.0;
        /// <summary>
        /// Date of the last x label. It is reset to StartTime before each x draw, and
        /// FormatXAxisDays uses it to keep two labels off the same day.
        /// </summary>
        private DateTime m_previousDate;
        private bool m_isBitmap;
        /// <summary>
        /// Lower bound on the decimals shown on y and y2 labels; a count derived from the tick is
        /// raised to it but never lowered.
        /// </summary>
        private int m_noDecimals;
        //
        protected long m_y2Start, m_y2End;
        protected double m_y2Tick;
        protected double m_y2Scale;
        protected double m_y2Spacing;
        //
        protected double m_optimalY2Spacing = 80.0;

        /// <summary>
        /// Text of the last x label. XMajorText and the FormatXAxis helpers blank any label equal
        /// to it, so repeated texts are skipped.
        /// </summary>
        private string m_previousText = "";

        public DataCollection2Y DataCollection
        {
            set { m_dc = value; }
            get { return m_dc;  }
        }

        /// <summary>
        /// Title
        /// </summary>
        public string Title
        {
            get { return m_title; }
            set { m_title = value; }
        }

        /// <summary>
        /// Number of decimals on y-axis. 
        /// </summary>
        public int noDecimals
        {
            get { return m_noDecimals; }
            set { m_noDecimals = value; }
        }

        /// <summary>
        /// X-axis lable
        /// </summary>
        public string XLabel
        {
            get { return m_xLabel; }
            set { m_xLabel = value; }
        }

        /// <summary>
        /// Y-axis label
        /// </summary>
        public string YLabel
        {
            get { return m_yLabel; }
            set { m_yLabel = value; }
        }

        public GridlinePatternEnum GridlinePattern
        {
            get { return m_gridlinePattern; }
            set { m_gridlinePattern = value; }
        }
        /// <summary>
        /// XAxisFormat
        /// </summary>
        public XAxisFormatEnum XAxisFormat
        {
            get { return m_xFormat; }
            set { m_xFormat = value; }
        }

        /// <summary>
        /// X-axis major tick corresponding to increment between x column labels
        /// </summary>
        public double XMajorTick
        {
            get { return m_xMajorTick; }
            set { m_xMajorTick = value; }
        }

        /// <summary>
        /// X-axis minor tick
        /// </summary>
        public double XMinorTick
        {
            get { return m_xMinorTick; }
            set { m_xMinorTick = value; }
        }
        /// <summary>
        /// Y-axis major tick
        /// </summary>
        public double YMajorTick
        {
            get { return m_yMajorTick; }
            set { m_yMajorTick = value; }
        }

        /// <summary>
        /// Y-axis minor tick
        /// </summary>
        public double YMinorTick
        {
            get { return m_yMinorTick; }
            set { m_yMinorTick = value; }
        }

        public Brush GridlineColor
        {
            get { return m_gridlineColor; }
            set { m_gridlineColor = value; }
        }
        /// <summary>
        /// Canvas for text. Allows text to be rendered outside of chart canvas
        /// </summary>
        public Canvas TextCanvas
        {
            get { return m_textCanvas; }
            set { m_textCanvas = value; }
        }
        public ImageBrush ChartCanvasBackground
        {
            get { return m_chartCanvasBackground; }
            set { m_chartCanvasBackground = value; }
        }
        public ImageBrush TextCanvasBackground
        {
            get { return m_textCanvasBackground; }
            set { m_textCanvasBackground = value; }
        }
        /// <summary>
        /// Adds horizontal gridlines at each y tick, while IsXGrid adds vertical ones at each
        /// labelled x tick. Both take effect only when IsBitmap is set.
        /// </summary>
        public bool IsYGrid
        {
            get { return m_isYGrid; }
            set { m_isYGrid = value; }
        }
        public bool IsXGrid
        {
            get { return m_isXGrid; }
            set { m_isXGrid = value; }
        }
        public bool IsXMajorTickMarks
        {
            get { return m_isXMajorTickMarks; }
            set { m_isXMajorTickMarks = value; }
        }
        public bool IsXMinorTickMarks
        {
            get { return m_isXMinorTickMarks; }
            set { m_isXMinorTickMarks = value; }
        }
        public bool IsYMajorTickMarks
        {
            get { return m_isYMajorTickMarks; }
            set { m_isYMajorTickMarks = value; }
        }
        public bool IsYMinorTickMarks
        {
            get { return m_isYMinorTickMarks; }
            set { m_isYMinorTickMarks = value; }
        }
        /// <summary>
        /// When false, no gridlines or tick lines are added at all; only the text labels are drawn.
        /// </summary>
        public bool IsBitmap
        {
            get { return m_isBitmap; }
            set { m_isBitmap = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ChartStyleGridlines2Y()
            : base()
        {
            // Strings start empty, so SetChartLabels writes empty text rather than null when no
            // title or labels were set.
            m_pt = new Point();
            m_tick = new Line();
            m_gridline = new Line();
            m_tb = new TextBlock();
            m_size = new Size();
            m_title = "";
            m_xLabel = "";
            m_yLabel = "";
            
        }

        /// <summary>
        /// Creates chart style.
        /// </summary>
        /// <param name="tbTitle">Textblock for chart title</param>
        public void AddChartStyle(TextBlock tbTitle, TextBlock tbXLabel, TextBlock tbYLabel, TextBlock tbY2Label)
        {
            // The right margin is found first because the left-margin loop subtracts it when
            // computing the x scale. The canvas is then sized from both margins, and spacing is
            // recomputed against the real canvas size. Any exception ends the sequence and is only
            // written to the console, so later steps can run on fields that were only partly set.
            try
            {
                DetermineRightOffset();
                DetermineLeftOffset();
                SetCanvasSize();
                CalculateOptimalSpacing();
                DrawChartRectangle();
                SetChartLabels(tbTitle, tbXLabel, tbYLabel, tbY2Label);
            }
            catch (Exception ee)
            {
                Console.WriteLine("Error creating chart: " + ee.Message);
            }
        }

        /// <summary>
        /// Draws chart style.
        /// </summary>
        /// <param name="tbTitle">Textblock for chart title</param>
        public void DrawChartStyle(TextBlock tbTitle, TextBlock tbXLabel, TextBlock tbYLabel, TextBlock tbY2Label)
        {
            // Reads the tick ranges, spacings and margins left by AddChartStyle, so that method
            // must have run first. An exception stops the remaining passes and is only logged to
            // the console.
            try
            {
                DrawChartRectangle();
                CreateXAxisTickMarks();
                CreateYAxisTickMarks();
                CreateY2AxisTickMarks();
                m_dc.AddAlarms();
            }
            catch (Exception ee)
            {
                Console.WriteLine("Error drawing chart: " + ee.Message);
            }
        }

        private void DetermineRightOffset()
        {
            // Without a second axis, a fixed 28 px margin is used and the y2 fields are left
            // untouched.
            if (!m_dc.IsY2Axis) //standard layout
            {
                m_rightOffset = 28;
            }
            else //Y2 axis - you have to calculate the width of the Y2 labels
            {
                m_y2Spacing = 0;
                m_y2Scale = 0;
                int maxChars = 0;
                // The loop moves left half a pixel per pass toward m_offset and stops once the two
                // are within 1 px; m_offset itself only grows toward the widest label width.
                // Example: a widest label of 24 px walks left from 30 down to 25 in ten passes. If
                // m_offset is already within 1 px of 30, the body never runs, maxChars stays 0 and
                // the margin is just m_offset.
                double left = 30;
                double h = TextCanvas.ActualHeight > 0.0 ? TextCanvas.ActualHeight : TextCanvas.Height;
                while (Math.Abs(m_offset - left) > 1.0)
                {
                    // Pixels per y2 unit, using the full text canvas height.
                    if (Y2Min != Y2Max) m_y2Scale = (double)h / (double)(Y2Max - Y2Min);
                    // Data units spanned by the target 80 px gap; OptimalSpacing turns this into a
                    // tick interval.
                    m_y2Spacing = m_optimalY2Spacing / m_y2Scale;
                    m_y2Tick = OptimalSpacing(m_y2Spacing);
                    // First and last multiples of the tick inside the axis range. Example: Y2Min =
                    // -3 and Y2Max = 47 with a tick of 10 give indices 0 to 4, that is labels 0 to
                    // 40.
                    m_y2Start = (long)Math.Ceiling(Y2Min / m_y2Tick);
                    m_y2End = (long)Math.Floor(Y2Max / m_y2Tick);
                    // Decimals are counted from the tick's shortest text. A tick of 0.25 gives
                    // "0.25" and two decimals, and a tick of 5 gives none; the noDecimals property
                    // then sets the minimum.
                    string d = m_y2Tick.ToString("0.######################");
                    int ind = d.IndexOf('.');
                    int noDecimals2 = ind == -1 ? 0 : d.Length - ind - 1;
                    if (noDecimals2 < noDecimals) noDecimals2 = noDecimals;

                    for (long index = m_y2Start; index <= m_y2End; index++)
                    {
                        // Draw y tick markings
                        m_dy = index * m_y2Tick;
                        m_pt = NormalizePoint(new Point(Xmin, m_dy));
                        TextBlock tb = new TextBlock();
                        // Uses the same N format that CreateY2AxisTickMarks prints, so the
                        // measured width matches the drawn label.
                        tb.Text = m_dy.ToString("N" + noDecimals2.ToString()); ;
                        if (tb.Text.Length > maxChars) maxChars = tb.Text.Length;
                        tb.TextAlignment = TextAlignment.Right;
                        // Measuring with unbounded space gives the text's natural size without
                        // placing it on any canvas.
                        tb.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                        m_size = tb.DesiredSize;
                        if (m_offset < m_size.Width) m_offset = m_size.Width;
                    }
                    if (left > m_offset) left = left - 0.5;
                    else if (left < m_offset) left = left + 0.5;
                }
                // Label width plus 5 px per character of the longest label. Example: 24 px and a
                // five-character label give a 49 px margin.
                m_rightOffset = m_offset + 5 * maxChars;
            }
        }

        private void DetermineLeftOffset()
        {
            // Uses the same half-pixel convergence as DetermineRightOffset, starting from the
            // m_offset that method left behind. Each pass also derives the x tick layout for the
            // current left margin, so the x fields end up holding the values from the final pass.
            double left = 30;
            int maxChars = 0;
            double h = TextCanvas.ActualHeight > 0.0 ? TextCanvas.ActualHeight : TextCanvas.Height;
            double w = TextCanvas.ActualWidth > 0.0 ? TextCanvas.ActualWidth : TextCanvas.Width;
            while (Math.Abs(m_offset - left) > 1.0)
            {
                // Calculate dynamic spare based on scale and spacing desired
                if (Xmin != Xmax) m_xScale = (double)(w - left - m_rightOffset-5.0) / (double)(Xmax - Xmin);
                // Seconds spanned by the target 100 px gap; OptimalTimeSpacing turns this into the
                // tick interval.
                m_xSpacing = m_optimalXSpacing / m_xScale;
                m_xTick = OptimalTimeSpacing(m_xSpacing);
                m_xTickOffset = CalclateFirstXAxisTickOffset();

                // Ticks of at least four weeks (2,419,200 s) step by calendar months, because
                // months differ in length and cannot be a fixed number of seconds.
                if (m_xTick >= (3600.0 * 24.0 * 7.0 * 4))
                {
                    DateTime t = m_dc.StartTime;
                    t = t.AddSeconds(m_xTickOffset);
                    int months;
                    // Must be years
                    if (m_xTick >= (3600.0 * 24.0 * 365.0))
                    {
                        // For ticks of a year or more, the step is whole years times 12; otherwise
                        // it is whole four-week blocks, so a 90-day tick (7,776,000 s) gives 3
                        // months. Since the tick is at least four weeks here, the step is always
                        // at least 1.
                        months = (int)(m_xTick / (3600.0 * 24.0 * 365.0)) * 12;
                    }
                    else
                    {
                        months = (int)(m_xTick / (3600.0 * 24.0 * 7.0 * 4)); // 4 weeks at a time
                    }
                    // Steps month by month from the first aligned tick until a tick reaches Xmin;
                    // that index is the first tick shown.
                    int index = -1;
                    do
                    {
                        index++;
                        DateTime x = t.AddMonths(index * months);
                        TimeSpan timeSpan = x - m_dc.StartTime;
                        m_dx = timeSpan.TotalSeconds;
                    }
                    while (m_dx < Xmin);
                    m_xStart = index;

                    // Continues from m_xStart until a tick reaches Xmax and keeps the index before
                    // it. Because the loop always advances at least once, m_xEnd is never below
                    // m_xStart.
                    do
                    {
                        index++;
                        DateTime x = t.AddMonths(index * months);
                        TimeSpan timeSpan = x - m_dc.StartTime;
                        m_dx = timeSpan.TotalSeconds;
                    }
                    while (m_dx < Xmax);
                    m_xEnd = index - 1;
                }
                else
                {
                    // Linear case: the indices whose position i * tick + offset lies within [Xmin,
                    // Xmax]. Example: Xmin 0, Xmax 7200, tick 1800 and offset 600 give indices 0
                    // to 3, with ticks at 600, 2400, 4200 and 6000 s.
                    m_xStart = (int)Math.Ceiling((Xmin - m_xTickOffset) / m_xTick);
                    m_xEnd = (int)Math.Floor((Xmax - m_xTickOffset) / m_xTick);
                }

                // Drops a last tick that lies past Xmax by the linear formula. In the month case
                // this check uses the tick length in seconds, not the calendar step.
                if (m_xEnd * m_xTick + m_xTickOffset > Xmax)
                {
                    m_xEnd--;
                }

                // The y layout uses the full text canvas height, as the chart height is not known
                // yet.
                if (Ymin != Ymax) m_yScale = (double)h / (double)(Ymax - Ymin);
                m_ySpacing = m_optimalYSpacing / m_yScale;
                m_yTick = OptimalSpacing(m_ySpacing);
                m_yStart = (long)Math.Ceiling(Ymin / m_yTick);
                m_yEnd = (long)Math.Floor(Ymax / m_yTick);
                string d = m_yTick.ToString("0.######################");
                int ind = d.IndexOf('.');
                int noDecimals2 = ind == -1 ? 0 : d.Length - ind - 1;
                if (noDecimals2 < noDecimals) noDecimals2 = noDecimals;

                // Only the label widths are needed here; nothing is added to a canvas.
                for (long index = m_yStart; index <= m_yEnd; index++)
                {
                    // Draw y tick markings
                    m_dy = index * m_yTick;
                    m_pt = NormalizePoint(new Point(Xmin, m_dy));
                    TextBlock tb = new TextBlock();
                    tb.Text = m_dy.ToString("N" + noDecimals2.ToString()); ;
                    if (tb.Text.Length > maxChars) maxChars = tb.Text.Length;
                    tb.TextAlignment = TextAlignment.Right;
                    tb.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                    m_size = tb.DesiredSize;
                    if (m_offset < m_size.Width) m_offset = m_size.Width;
                }
                if (left > m_offset) left = left - 0.5; 
                else if (left < m_offset) left = left + 0.5;
            }
            // Same rule as the right margin: widest label plus 5 px per character.
            m_leftOffset = m_offset + 5 * maxChars;
        }

        /// <summary>
        /// Set canvas size based on offset dimensions
        /// </summary>
        private void SetCanvasSize()
        {
            // Place chart canvas
            Canvas.SetLeft(ChartCanvas, m_leftOffset);
            // ChartCanvas is anchored by its left and bottom edges inside TextCanvas.
            Canvas.SetBottom(ChartCanvas, m_bottomOffset);
            // Uses the set Width and Height of TextCanvas rather than its actual size. Math.Abs
            // keeps the results non-negative, which WPF requires of Width and Height.
            ChartCanvas.Width = Math.Abs(TextCanvas.Width - m_leftOffset - m_rightOffset);
            // Also keeps free half the height of the last label measured, which in AddChartStyle
            // is a y or y2 label from the offset loops.
            ChartCanvas.Height = Math.Abs(TextCanvas.Height - m_bottomOffset-m_size.Height/2.0);
        }

        private void CalculateOptimalSpacing()
        {
            // Skipped when the canvas has no area; the tick fields then keep the values from
            // DetermineLeftOffset.
            if (ChartCanvas.Height > 0 && ChartCanvas.Width > 0)
            {
                // Recomputes the scales from the final chart size, so the tick choices here can
                // differ from those used to size the margins. When an axis range is empty, the
                // previous scale is kept.
                if (Xmin != Xmax) m_xScale = (double)ChartCanvas.Width / (double)(Xmax - Xmin);
                if (Ymin != Ymax) m_yScale = (double)ChartCanvas.Height / (double)(Ymax - Ymin);
                m_xSpacing = m_optimalXSpacing / m_xScale;
                m_xTick = OptimalTimeSpacing(m_xSpacing);
                m_ySpacing = m_optimalYSpacing / m_yScale;
                m_yTick = OptimalSpacing(m_ySpacing);
                m_xTickOffset = CalclateFirstXAxisTickOffset();
                // Same calendar-month range search as in DetermineLeftOffset.
                if (m_xTick >= (3600.0 * 24.0 * 7.0 * 4))
                {
                    DateTime t = m_dc.StartTime;
                    t = t.AddSeconds(m_xTickOffset);
                    int months;
                    // Must be years
                    if (m_xTick >= (3600.0 * 24.0 * 365.0))
                    {
                        months = (int)(m_xTick / (3600.0 * 24.0 * 365.0)) * 12;
                    }
                    else
                    {
                        months = (int)(m_xTick / (3600.0*24.0*7.0*4)); // 4 weeks at a time
                    }
                    int index = -1;
                    do
                    {
                        index++;
                        DateTime x = t.AddMonths(index * months);
                        TimeSpan timeSpan = x - m_dc.StartTime;
                        m_dx = timeSpan.TotalSeconds;
                    }
                    while (m_dx < Xmin);
                    m_xStart = index;

                    do
                    {
                        index++;
                        DateTime x = t.AddMonths(index * months);
                        TimeSpan timeSpan = x - m_dc.StartTime;
                        m_dx = timeSpan.TotalSeconds;
                    }
                    while (m_dx < Xmax);
                    m_xEnd = index - 1;
                }
                else
                {
                    m_xStart = (int)Math.Ceiling((Xmin - m_xTickOffset) / m_xTick);
                    m_xEnd = (int)Math.Floor((Xmax - m_xTickOffset) / m_xTick);
                }
                
                // Same y index range rule: multiples of the tick between Ymin and Ymax.
                m_yStart = (long)Math.Ceiling(Ymin / m_yTick);
                m_yEnd = (long)Math.Floor(Ymax / m_yTick);
            }
        }

        /// <summary>
        /// Calculates the first tick start value in seconds
        /// </summary>
        /// <returns>
        /// The tick offset value (in s) from start of data collection in seconds
        /// </returns>
        private double CalclateFirstXAxisTickOffset()
        {
            // Under four weeks, ticks align to whole multiples of the tick counted from midnight
            // of the start day. Example: a start at 09:10 (33,000 s after midnight) with a 3600 s
            // tick gives ceil(9.17) = 10, so the offset is 36,000 - 33,000 = 3,000 s and the first
            // tick falls at 10:00.
            if (m_xTick < (3600.0 * 24.0 * 7.0 * 4))
            {
                DateTime t = m_dc.StartTime.Date;
                TimeSpan timeSpan = m_dc.StartTime - t;
                double d = (int)Math.Ceiling(timeSpan.TotalSeconds / m_xTick);
                m_xTickOffset = d * m_xTick - timeSpan.TotalSeconds;
            }
            else
            {
                // Month ticks start on the first of a month whose zero-based month number is a
                // multiple of the step.
                int months;
                // Must be years
                if (m_xTick >= (3600.0 * 24.0 * 365.0))
                {
                    months = (int)(m_xTick / (3600.0 * 24.0 * 365.0)) * 12;
                }
                else
                {
                    months = (int)(m_xTick/(3600.0 * 24.0 * 7.0 * 4)); // 4 weeks at a time
                }
                DateTime t = m_dc.StartTime.Date;
                // A start after the 1st moves to the 1st of the next month. A start on the 1st
                // keeps that day even when StartTime has a time of day, which gives a negative
                // offset.
                if (t.Day > 1)
                {
                    t = t.AddMonths(1);
                    t = new DateTime(t.Date.Year, t.Date.Month, 1);
                }
                // Rounds up to the next aligned month. Example: a 3-month step from 1 March gives
                // (3 - 1) % 3 = 2, so one month is added and the result is April; the aligned
                // months are January, April, July and October. With a 12-month step, only January
                // qualifies.
                if ((t.Month - 1) % months > 0)
                {
                    t = t.AddMonths(months - ((t.Month - 1) % months));
                }
                TimeSpan timeSpan = t - m_dc.StartTime;
                // Stored in the field as well as returned, so callers that assign the result see
                // the same value.
                m_xTickOffset = timeSpan.TotalSeconds;
            }
            return m_xTickOffset;
        }

        /// <summary>
        /// Draws chart rectangle
        /// </summary>
        protected virtual void DrawChartRectangle()
        {
            // No position is set on the rectangle, so it sits at the canvas origin and outlines
            // the whole chart area.
            Rectangle r = new Rectangle();
            r.Stroke = Brushes.Black;
            r.Width = ChartCanvas.Width;
            r.Height = ChartCanvas.Height;
            ChartCanvas.Children.Add(r);
        }

        /// <summary>
        /// Break the chart width into equally spaced divisions. Number of
        /// divisions is based on the tick increment. X axis tick marks
        /// </summary>
        protected virtual void CreateXAxisTickMarks()
        {
            //// Avoid decimal separator conversion to comma of text for bitmap rendering
            if (m_xFormat == XAxisFormatEnum.None) return;
            System.Globalization.CultureInfo oldci = System.Threading.Thread.CurrentThread.CurrentCulture;
            // A fixed en-GB culture gives the same month names, day names and separators whatever
            // the thread culture is. The old culture is restored once all labels are made.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");

            // Reset the previous date
            DetermineXAxisFormat();
            // Both duplicate filters start fresh, so the first x label of a draw is never blanked
            // as a repeat.
            m_previousDate = m_dc.StartTime;
            m_previousText = "";
            // With the base DetermineXAxisFormat, only Seconds, Hours, Days and Months can arrive
            // here, and Seconds and Hours both go to the hourly routine.
            switch (m_xFormat)
            {
                case XAxisFormatEnum.Days:
                    CreateXAxisTickMarksDays();
                    break;
                case XAxisFormatEnum.Months:
                    CreateXAxisTickMarksMonths();
                    break;
                default: // Hours, seconds, minutes
                    CreateXAxisTickMarksHours();
                    break;
            }
            // Reinsert the existing culture info
            System.Threading.Thread.CurrentThread.CurrentCulture = oldci;
        }

        private void CreateXAxisTickMarksHours()
        {
            // Each tick gets a text block, even an empty one for a repeated text. Gridlines and
            // tick marks are drawn only for non-empty labels, and only when IsBitmap is set.
            for (int index = m_xStart; index <= m_xEnd; index++)
            {
                // Draw x tick markings
                m_dx = index * m_xTick + m_xTickOffset;
                m_pt = NormalizePoint(new Point(m_dx, Ymin));
                TextBlock tb = new TextBlock();
                // High intensity ticks
                tb.Text = XMajorText(m_dx, m_xTick);
                if ((tb.Text.Length > 0) && (IsBitmap))
                {
                    // Add gridlines
                    if (IsXGrid)
                    {
                        m_gridline = new Line();
                        AddLinePattern();
                        m_gridline.X1 = NormalizePoint(new Point(m_dx, Ymin)).X;
                        m_gridline.Y1 = NormalizePoint(new Point(m_dx, Ymin)).Y;
                        m_gridline.X2 = NormalizePoint(new Point(m_dx, Ymax)).X;
                        m_gridline.Y2 = NormalizePoint(new Point(m_dx, Ymax)).Y;
                        ChartCanvas.Children.Add(m_gridline);
                    }
                    if (IsXMajorTickMarks)
                    {
                        Line newLine = new Line();
                        newLine.Stroke = Brushes.Black;
                        newLine.X1 = m_pt.X;
                        newLine.Y1 = m_pt.Y;
                        newLine.X2 = m_pt.X;
                        // The tick mark runs eight pixels toward smaller y, upward from the axis
                        // point in WPF coordinates.
                        newLine.Y2 = m_pt.Y - 8;
                        ChartCanvas.Children.Add(newLine);
                    }
                }

                tb.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                m_size = tb.DesiredSize;
                // The label is added to TextCanvas and shifted by m_leftOffset, because
                // ChartCanvas starts that far in.
                TextCanvas.Children.Add(tb);
                if (index == m_xEnd)
                {
                    // The last label sits 8 px further left than centred; all other labels are
                    // centred on their tick.
                    Canvas.SetLeft(tb, m_leftOffset + m_pt.X - m_size.Width / 2.0 - 8);
                }
                else
                {
                    Canvas.SetLeft(tb,
                        m_leftOffset + m_pt.X - m_size.Width / 2.0);
                }
                // Placed 15 px plus half its own height below the axis point.
                Canvas.SetTop(tb,
                    m_pt.Y + 15 + m_size.Height / 2.0);
            }
        }

        private void CreateXAxisTickMarksDays()
        {
            // Go through all the labels and keep track of what is added
            List<XLabel> list = new List<XLabel>();
            // Runs up to two indices past m_xEnd, because FormatXAxisDays can move a tick forward
            // to a later midnight. The loop stops at the first position past Xmax.
            int indDrawLimit = m_xEnd + 2;
            for (int index = m_xStart; index <= indDrawLimit; index++)
            {
                m_dx = index * m_xTick + m_xTickOffset;
                // Called before the Xmax check, because it may replace m_dx with the snapped
                // midnight position.
                string s = FormatXAxisDays();
                if (m_dx > Xmax)
                {
                    break;
                }
                if (s.Length > 0)
                {
                    // Only non-empty texts are kept, since repeats were already blanked by
                    // FormatXAxisDays.
                    list.Add(new XLabel(s, m_dx, m_previousDate));
                }
            }
            // First find the spacing between the left most points. If the right point is
            // closest then the left most point should be ignored.
            if (list.Count > 1)
            {
                // When snapping crowds the first two labels together, the first one is dropped.
                // Example: positions 0, 20,000 and 106,400 s give gaps of 20,000 and 86,400, so
                // the label at 0 is not drawn. With only two labels, nothing is dropped.
                bool isOffset = false;
                if (list.Count > 2)
                {
                    double first = list[1].pos - list[0].pos;
                    double next = list[2].pos - list[1].pos;

                    if (first > 0 && first < next)
                    {
                        isOffset = true;
                    }
                }
                int displayCount = 0;
                foreach (XLabel label in list)
                {
                    // Dump first label by setting 
                    if ((isOffset) && (displayCount++ == 0))
                    {
                    }
                    else
                    {
                        m_pt = NormalizePoint(new Point(label.pos, Ymin));
                        AddLabel(label.date, label.pos);
                    }
                }
            }
            else if (list.Count == 1)
            {
                // A single label is always drawn.
                m_pt = NormalizePoint(new Point(list[0].pos, Ymin));
                AddLabel(list[0].date, list[0].pos);
            }
        }
        private void CreateXAxisTickMarksMonths()
        {
            // Go through all the labels and keep track of what is added
            List<XLabel> list = new List<XLabel>();
            int indEnd = m_xEnd;
            string s = "";
            int months;
            // Must be years
            if (m_xTick >= (3600.0 * 24.0 * 365.0))
            {
                // Same month step as in the range search, so the labels line up with m_xStart and
                // m_xEnd.
                months = (int)(m_xTick / (3600.0 * 24.0 * 365.0)) * 12;
            }
            else
            {
                months = (int)(m_xTick / (3600.0 * 24.0 * 7.0 * 4)); // 4 weeks at a time
            }

            // First aligned month tick as a date. Each index adds its month step with AddMonths,
            // so ticks fall on the 1st of a month.
            DateTime t = m_dc.StartTime;
            t = t.AddSeconds(m_xTickOffset);

            for (int index = m_xStart; index <= indEnd; index++)
            {
                // Draw x tick markings
                DateTime x = t.AddMonths(index * months);
                TimeSpan timeSpan = x - m_dc.StartTime;
                m_dx = timeSpan.TotalSeconds;
                s = "";
                // Ticks before StartTime get no text.
                if (m_dx >= 0)
                {
                    if (m_xTick >= (3600.0 * 24.0 * 365.0))
                    {
                        // Year-only labels for ticks of a year or more, month-and-year labels
                        // otherwise.
                        s = FormatXAxisYears();
                    }
                    else
                    {
                        s = FormatXAxisMonths();
                    }
                }
                if (m_dx > Xmax)
                {
                    break;
                }
                if (s.Length > 0)
                {
                    list.Add(new XLabel(s, m_dx, m_previousDate));
                }
            }
            // Every collected label is drawn; unlike the day layout, no crowded first label is
            // removed.
            foreach (XLabel label in list)
            {
                m_pt = NormalizePoint(new Point(label.pos, Ymin));
                AddLabel(label.date, label.pos);
            }
        }
        private string FormatXAxisMonths()
        {
            string xs = "";
            // High intensity ticks
            m_pt = NormalizePoint(new Point(m_dx, Ymin));
            DateTime t = m_dc.StartTime;
            t = t.AddSeconds(m_dx);
            // Round-tripping through the long date string drops the time of day. It parses back
            // because both steps use the same current culture, which the caller has set.
            DateTime d = DateTime.Parse(t.ToLongDateString());
            xs = d.ToString("MMM yyyy");
            m_previousDate = d;

            // A label equal to the previous one is returned empty, and the caller skips it.
            if (xs == m_previousText)
            {
                // Dump month (day already does this)
                xs = "";
            }
            else
            {
                m_previousText = xs;
            }
            return xs;
        }
        private string FormatXAxisYears()
        {
            string xs = "";
            // High intensity ticks
            m_pt = NormalizePoint(new Point(m_dx, Ymin));
            DateTime t = m_dc.StartTime;
            t = t.AddSeconds(m_dx);
            // Same time-stripping round trip as FormatXAxisMonths, formatted here as the year
            // only.
            DateTime d = DateTime.Parse(t.ToLongDateString());
            xs = d.ToString("yyyy");
            m_previousDate = d;

            if (xs == m_previousText)
            {
                // Dump year if it repeats
                xs = "";
            }
            else
            {
                m_previousText = xs;
            }
            return xs;
        }
        private void AddLabel(string date, double position)
        {
            // Draws one x label at the given position and centres it, including the last one.
            // Gridlines and ticks are drawn only for non-empty text when IsBitmap is set.
            TextBlock tb = new TextBlock();
            tb.Text = date;
            // p1 is the axis point and p2 is the same x at Ymax; together they are the ends of the
            // vertical gridline.
            Point p1 = NormalizePoint(new Point(position, Ymin));
            Point p2 = NormalizePoint(new Point(position, Ymax));
            if ((tb.Text.Length > 0) && (IsBitmap))
            {
                // Add gridlines
                if (IsXGrid)
                {
                    m_gridline = new Line();
                    AddLinePattern();
                    m_gridline.X1 = p1.X;
                    m_gridline.Y1 = p1.Y;
                    m_gridline.X2 = p2.X;
                    m_gridline.Y2 = p2.Y;
                    ChartCanvas.Children.Add(m_gridline);
                }
                // Draw x tick mark
                if (IsXMajorTickMarks)
                {
                    Line newLine = new Line();
                    newLine.Stroke = Brushes.Black;
                    newLine.X1 = p1.X;
                    newLine.Y1 = p1.Y;
                    newLine.X2 = p1.X;
                    newLine.Y2 = p1.Y - 8;
                    ChartCanvas.Children.Add(newLine);
                }
            }
            // Create date
            tb.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
            m_size = tb.DesiredSize;
            TextCanvas.Children.Add(tb);
            Canvas.SetLeft(tb, m_leftOffset + p1.X - m_size.Width / 2.0); // center
            // Same vertical placement as the hourly labels.
            Canvas.SetTop(tb, p1.Y + 15 + m_size.Height / 2.0);
        }
        // Day has two elements MMM and dd. Note the
        // problem is the previous value to remove shading. Return the day in MMM dd format
        private string FormatXAxisDays()
        {
            // Returns a "MMM dd" label and may move m_dx and m_pt to midnight of the labelled day.
            string xs = "";
            // High intensity ticks
            m_pt = NormalizePoint(new Point(m_dx, Ymin));

            // Get the date representation
            DateTime t = m_dc.StartTime;
            t = t.AddSeconds(m_dx);
            // d is midnight of the tick's day, obtained through the long date string round trip.
            DateTime d = DateTime.Parse(t.ToLongDateString());

            // Adjust the scaling since gridline dates will differ from true days
            if ((t - d).TotalSeconds > 0)
            {
                if ((d - m_previousDate).TotalDays < 1)
                {
                    d = d.AddDays(1);
                }
                // The position is recomputed from the snapped date, so the label and its gridline
                // sit on the midnight.
                TimeSpan timeSpan = d - m_dc.StartTime;
                m_dx = timeSpan.TotalSeconds;
                m_pt = NormalizePoint(new Point(m_dx, Ymin));
            }
            // Add Day
            xs = d.ToString("MMM dd");
            // Recorded even when the text is then blanked as a repeat.
            m_previousDate = d;
            // Avoid overshading
            if (xs == m_previousText)
            {
                // Reset text and reformat instead to
                // avoid shading from gridlines
                xs = "";
            }
            else
            {
                m_previousText = xs;
            }
            return xs;
        }

        /// <summary>
        /// Show increment values for x axis.
        /// </summary>
        /// <param name="increment"></param>
        /// <returns>
        /// High intensity text
        /// </returns>
        private string XMajorText(double increment, double tick)
        {
            // Turns a seconds offset into label text in the current x format. Formats not listed
            // here leave the text empty, and a text equal to the previous label is returned empty.
            string xsHi = "";
            DateTime t = m_dc.StartTime;
            t = t.AddSeconds(increment);

            switch (m_xFormat)
            {
                // Tenths of a second appear only for ticks under one second.
                case XAxisFormatEnum.Seconds:
                    // Either seconds alone or with fractions
                    if (tick < 1)
                        xsHi = t.ToString("HH:mm:ss.f");
                    else
                        xsHi = t.ToString("HH:mm:ss");
                    break;
                case XAxisFormatEnum.Hours:
                    xsHi = t.ToString("ddd HH:mm");
                    break;
                case XAxisFormatEnum.Days:
                    xsHi = t.ToString("ddd dd");
                    break;
                case XAxisFormatEnum.Months:
                    xsHi = t.ToString("MMM yy");
                    break;
                case XAxisFormatEnum.Date:
                    xsHi = t.ToString("dd/MM/yy");
                    break;
            }
            // Avoid repeating the same
            if (xsHi == m_previousText)
            {
                xsHi = "";
            }
            else
            {
                m_previousText = xsHi;
            }
            return xsHi;
        }
        /// <summary>
        /// Break the chart height into equally spaced divisions.
        /// Number of divisions is based on the tick increment.
        /// </summary>
        protected virtual void CreateYAxisTickMarks()
        {
            // Set the number of decimals
            string d = m_yTick.ToString("0.######################");
            // Decimals follow the tick's shortest text, with noDecimals as the minimum, as in the
            // offset loops.
            int ind = d.IndexOf('.');
            int noDecimals2 = ind == -1 ? 0 : d.Length - ind - 1;
            if (noDecimals2 < noDecimals) noDecimals2 = noDecimals;

            // Gridlines run from Xmin to Xmax at each tick, and tick marks point 8 px right into
            // the chart from the Xmin point. Both need IsBitmap, while labels are always added.
            for (long index = m_yStart; index <= m_yEnd; index++)
            {
                // Draw y tick markings
                m_dy = index * m_yTick;
                m_pt = NormalizePoint(new Point(Xmin, m_dy));
                if (IsBitmap)
                {
                    // Add gridlines
                    if (IsYGrid)
                    {
                        m_gridline = new Line();
                        AddLinePattern();
                        m_gridline.X1 = NormalizePoint(new Point(Xmin, m_dy)).X;
                        m_gridline.Y1 = NormalizePoint(new Point(Xmin, m_dy)).Y;
                        m_gridline.X2 = NormalizePoint(new Point(Xmax, m_dy)).X;
                        m_gridline.Y2 = NormalizePoint(new Point(Xmax, m_dy)).Y;
                        ChartCanvas.Children.Add(m_gridline);
                    }
                    Line newLine = new Line();
                    newLine.Stroke = Brushes.Black;
                    newLine.X1 = m_pt.X;
                    newLine.Y1 = m_pt.Y;
                    newLine.X2 = m_pt.X + 8;
                    newLine.Y2 = m_pt.Y;
                    ChartCanvas.Children.Add(newLine);
                }
                TextBlock tb = new TextBlock();
                tb.Text = m_dy.ToString("N" + noDecimals2.ToString());
                tb.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                m_size = tb.DesiredSize;
                TextCanvas.Children.Add(tb);
                // The right distance is chart width + right margin + 5. When ChartCanvas is as
                // wide as TextCanvas minus both margins, this puts the label's right edge 5 px
                // left of the chart's left edge.
                Canvas.SetRight(tb,
                    ChartCanvas.Width + m_rightOffset + 5);
                // The label's top edge is at the tick's y, so the label hangs just below its tick.
                Canvas.SetTop(tb, m_pt.Y);
            }
            
        }

        private void CreateY2AxisTickMarks()
        {
            // Returns at once unless IsY2Grid is set. The tick range comes only from the
            // second-axis branch of DetermineRightOffset.
            if (!IsY2Grid) return;
            // Set the number of decimals
            string d = m_y2Tick.ToString("0.######################");
            int ind = d.IndexOf('.');
            int noDecimals2 = ind == -1 ? 0 : d.Length - ind - 1;
            if (noDecimals2 < noDecimals) noDecimals2 = noDecimals;

            for (long index = m_y2Start; index <= m_y2End; index++)
            {
                // Draw y tick markings
                m_dy = index * m_y2Tick;
                // Y2 values are mapped with NormalizePoint2Y at Xmax, and tick marks point 8 px
                // left into the chart from there.
                m_pt = NormalizePoint2Y(new Point(Xmax, m_dy));
                if (IsBitmap)
                {
                    Line newLine = new Line();
                    newLine.Stroke = Brushes.Black;
                    newLine.X1 = m_pt.X;
                    newLine.Y1 = m_pt.Y;
                    newLine.X2 = m_pt.X - 8;
                    newLine.Y2 = m_pt.Y;
                    ChartCanvas.Children.Add(newLine);
                }
                TextBlock tb = new TextBlock();
                tb.Text = m_dy.ToString("N" + noDecimals2.ToString()); ;
                tb.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                m_size = tb.DesiredSize;
                TextCanvas.Children.Add(tb);
                // The left edge is the left margin plus the chart width plus 5, which is 5 px
                // right of the chart's right edge.
                Canvas.SetLeft(tb, ChartCanvas.Width + m_leftOffset + 5);
                Canvas.SetTop(tb, m_pt.Y);
            }
        }

        private void SetChartLabels(TextBlock tbTitle, TextBlock tbXLabel,TextBlock tbYLabel, TextBlock tbY2Label)
        {
            // Set the plot title
            tbTitle.Text = this.Title;
            tbXLabel.Text = this.XLabel;
            tbYLabel.Text = this.YLabel;
            tbY2Label.Text = this.Y2Label;
            // Instead to TextAlignment.Center
            tbXLabel.Margin = new System.Windows.Thickness(m_leftOffset - m_rightOffset + 2, 2, 2, 2);
            // The x label and the title both get a left margin of m_leftOffset - m_rightOffset +
            // 2. If they are centred in their container, this shifts their centre by half that
            // amount, which is how far the chart's centre sits from the text canvas centre.
            tbTitle.Margin = new System.Windows.Thickness(m_leftOffset - m_rightOffset + 2, 2, 2, 2);
        }

        public void AddLinePattern()
        {
            // Styles whatever line m_gridline currently holds, so callers assign a new Line first.
            // Solid, and any value not listed, leaves StrokeDashArray unset and draws a solid
            // line. Dash lengths are in multiples of the 1 px thickness; Dot, for example, is 1 on
            // and 2 off.
            m_gridline.Stroke = GridlineColor;
            m_gridline.StrokeThickness = 1.0;
            switch (this.GridlinePattern)
            {
                case GridlinePatternEnum.Dash:
                    m_gridline.StrokeDashArray = new DoubleCollection(new double[] { 4, 3 });
                    break;
                case GridlinePatternEnum.Dot:
                    m_gridline.StrokeDashArray = new DoubleCollection(new double[] { 1, 2 });
                    break;
                case GridlinePatternEnum.DashDot:
                    m_gridline.StrokeDashArray = new DoubleCollection(new double[] { 4, 2, 1, 2 });
                    break;
                default:
                    break;
            }
        }

        public string XFullMajorText(double increment)
        {
            // Full date and time text for a seconds offset, in the current thread culture.
            DateTime t = m_dc.StartTime;
            t = t.AddSeconds(increment);
            return t.ToLongDateString() + " " + t.ToLongTimeString();
        }

        #region Enums
        public enum GridlinePatternEnum
        {
            /// <summary>
            /// Numbering starts at 1, so the default value 0 is not a named pattern, and
            /// AddLinePattern treats it as solid.
            /// </summary>
            Solid = 1,
            Dash,
            Dot,
            DashDot
        }  
        #endregion

        /// <summary>
        /// Chooses the x format from the tick in seconds: under 43,200 (12 h) gives Seconds, under
        /// 86,400 gives Hours, under 2,419,200 (four weeks) gives Days, and anything larger gives
        /// Months. Example: a 6 h tick (21,600 s) gets HH:mm:ss labels, and a 12 h tick gets
        /// day-and-hour labels.
        /// </summary>
        protected virtual void DetermineXAxisFormat()
        {
            // Determine the time spacing format
            if (m_xTick < 60 * 60 * 12)
                m_xFormat = XAxisFormatEnum.Seconds;
            else if (m_xTick < 60 * 60 * 24)
                m_xFormat = XAxisFormatEnum.Hours;
            else if (m_xTick < (3600.0 * 24.0 * 7.0 * 4.0)) // 4 weeks at a time
                m_xFormat = XAxisFormatEnum.Days;
            else
                m_xFormat = XAxisFormatEnum.Months;
        }

    }

}
