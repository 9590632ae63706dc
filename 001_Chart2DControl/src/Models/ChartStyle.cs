/*
 * Maps chart points between data coordinates (the Xmin..Xmax and Ymin..Ymax window) and pixel
 * positions, and picks tick spacings and padded axis limits. The normalize methods scale to
 * ChartCanvas or DrawingSurface and flip Y, because canvas Y grows downward; UnNormalizePoint
 * reverses the ChartCanvas mapping. Both canvases and the four bounds must be set before mapping.
 * The axis-limit methods switch to fixed limits for some LogEventType values.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lansano.Library.Component.LogFile;

namespace Chart2DControl.Models
{
    public class ChartStyle
    {
        #region Constructor

        public ChartStyle() { }

        #endregion

        #region Public Methods

        /// <summary>
        /// With Xmin 0, Xmax 100, Width 400, X 25 maps to 100; with Ymin 0, Ymax 100, Height 200, Y
        /// 25 maps to 200 - 50 = 150. If either canvas dimension is NaN (not set), the result stays
        /// (0,0).
        /// </summary>
        public Point NormalizePoint(Point pt)
        {
            var point = new Point();
            if ((ChartCanvas.Width.ToString() != "NaN") && (ChartCanvas.Height.ToString() != "NaN"))
            {
                try
                {
                    point.X = (pt.X - Xmin) * ChartCanvas.Width / (Xmax - Xmin);
                    point.Y = ChartCanvas.Height - (pt.Y - Ymin) * ChartCanvas.Height / (Ymax - Ymin);
                }
                catch (Exception) { }
            }
            return point;
        }

        /// <summary>
        /// inView only tests X against Xmin..Xmax; Y outside its range still counts as in view.
        /// </summary>
        public Point NormalizePoint(Point pt, ref bool inView)
        {
            inView = false;
            if ((pt.X >= Xmin) && (pt.X <= Xmax))
            {
                inView = true;
            }
            return NormalizePoint(pt);
        }

        /// <summary>
        /// Inverse of NormalizePoint: with the numbers above, (100,150) returns (25,25). If the
        /// canvas size is unset, the input is returned unchanged.
        /// </summary>
        public Point UnNormalizePoint(Point pt)
        {
            if ((ChartCanvas.Width.ToString() == "NaN") || (ChartCanvas.Height.ToString() == "NaN")) return pt;

            var point = new Point();
            try
            {
                point.X = pt.X * (Xmax - Xmin) / ChartCanvas.Width + Xmin;
                point.Y = Ymin + (ChartCanvas.Height - pt.Y) * (Ymax - Ymin) / ChartCanvas.Height;
            }
            catch (Exception) { }
            return point;
        }

        /// <summary>
        /// Scales to DrawingSurface's Width and Height, while the unset-size test still looks at
        /// ChartCanvas.
        /// </summary>
        public Point NormalizeVisualPoint(Point pt)
        {
            var point = new Point();
            if ((ChartCanvas.Width.ToString() != "NaN") && (ChartCanvas.Height.ToString() != "NaN"))
            {
                try
                {
                    point.X = (pt.X - Xmin) * DrawingSurface.Width / (Xmax - Xmin);
                    point.Y = DrawingSurface.Height - (pt.Y - Ymin) * DrawingSurface.Height / (Ymax - Ymin);
                }
                catch (Exception) { }
            }
            return point;
        }

        public Point NormalizeVisualPoint(Point pt, ref bool inView)
        {
            inView = false;
            if ((pt.X >= Xmin) && (pt.X <= Xmax))
            {
                inView = true;
            }
            return NormalizeVisualPoint(pt);
        }

        /// <summary>
        /// Picks the nearest of 1, 2, 5 or 10 times the power of ten at or below original. For 37,
        /// m is 10 and the residuals for 10, 20, 50 are 27, 17, 13, so 50 wins over 100. For 8, m
        /// is 1 and 5 leaves 3, but 10 leaves 2, so the result is 10.
        /// </summary>
        public double OptimalSpacing(double original)
        {
            double[] a = { 1.0, 2.0, 5.0 };
            double res, sp;
            double m = Math.Pow(10.0, Math.Floor(Math.Log(original) / Math.Log(10)));
            double min = 100 * m;
            double res_min = 0;
            double sp_min = 100;
            foreach (double i in a)
            {
                sp = i;
                res = Math.Abs(original - sp * m);
                if (res < min)
                {
                    min = res;
                    res_min = sp * m;
                }
                if (sp < sp_min) sp_min = sp;
            }
            // sp_min is always 1 here, so this tests the next power of ten, 10 * m, as a last
            // candidate.
            if (Math.Abs(original - 10 * sp_min * m) < Math.Abs(original - res_min)) res_min = 10 * sp_min * m;
            return res_min;
        }

        /// <summary>
        /// Returns the first table step strictly greater than original, per the labels in the
        /// table: 45 gives 60, and exactly 60 gives 120. Above the last entry, it returns 1.5 times
        /// that entry. If nothing matches, for example a NaN input, the result stays 0.
        /// </summary>
        public double OptimalTimeSpacing(double original)
        {
            double[] a = {0.1, 0.2, 0.5, 1.0, 2.0,5.0, //less than 10 sec
                        10, 15, 30, 60,   //1 min
                        120, 300, 600, 900, 1800, //1h
                        3600, 7200, 10800, 21600,   // 1Day
                        43200, 86400, 172800, 604800,   //1 week
                        1209600, //2 week
                        2419200, //4 weeks 
                        4838400, //8 weeks (2 months)
                        7257600, //3 months
                        9676800, //4 months
                        15724800, // 6 months
                        31536000, // 1 year
                        63072000,   // 2 year
                        94608000,
                        126144000,
                        };
            double res = 0;
            if (original > 126144000)
            {
                res = 126144000 * 1.5;
            }
            else
            {
                double sp;
                foreach (double i in a)
                {
                    sp = i;
                    if (sp > original)
                    {
                        res = sp;
                        break;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// For SeveralDwell, StabilityTest and DataLogging it returns a fixed -0.2. Otherwise it
        /// pads min by a tenth of the range and rounds down to a whole number. For min 3, max 53
        /// the padded value is -2, giving -3. For min 10, max 50 it is 6, giving 6.
        /// </summary>
        public double CalculateMinAxis(double min, double max)
        {
            double min_ax = -0.2;
            if ((LogEventType != LogEventType.SeveralDwell) && (LogEventType != LogEventType.StabilityTest) && (LogEventType != LogEventType.DataLogging))
            {
                min_ax = (max - min) / 10.0;
                min_ax = min - min_ax;
                if (min_ax < 0)
                {
                    // The int cast truncates toward zero, so one is subtracted to move negative
                    // values downward; an exact negative whole number also drops by one.
                    min_ax = (int)min_ax - 1;
                }
                else
                {
                    min_ax = (int)min_ax;
                }
            }
            return min_ax;
        }

        /// <summary>
        /// For the same three event types it returns a fixed 1.2. Otherwise it pads max by a tenth
        /// of the range and rounds up: for min 0, max 40 it gives 44, then 45.
        /// </summary>
        public double CalculateMaxAxis(double min, double max)
        {
            double max_ax = 1.2;
            if ((LogEventType != LogEventType.SeveralDwell) && (LogEventType != LogEventType.StabilityTest) && (LogEventType != LogEventType.DataLogging))
            {
                max_ax = (max - min) / 10.0;
                max_ax = max + max_ax;
                if (max_ax < 0)
                {
                    // Truncation toward zero already rounds negative values up, so nothing is
                    // added here.
                    max_ax = (int)max_ax;
                }
                else
                {
                    max_ax = (int)max_ax + 1;
                }
            }
            return max_ax;
        }
        #endregion

        #region private fields
        private Canvas chartCanvas;
        private DrawingCanvas drawingSurface;
        private LogEventType logEventType;
        #endregion

        #region Public Properties
        /// <summary>
        /// Default data window is 0..100 on both axes until callers set the bounds.
        /// </summary>
        double xmin = 0.0;
        double xmax = 100.0;
        double ymin = 0.0;
        double ymax = 100.0;
        public Canvas ChartCanvas { get => chartCanvas; set => chartCanvas = value; }
        public DrawingCanvas DrawingSurface { get => drawingSurface; set => drawingSurface = value; }
        public LogEventType LogEventType { get => logEventType; set => logEventType = value; }

        public double Xmin
        {
            get => xmin;
            set => xmin = value;
        }

        public double Xmax
        {
            get => xmax;
            set => xmax = value;
        }

        public double Ymin
        {
            get => ymin;
            set => ymin = value;
        }

        public double Ymax
        {
            get => ymax;
            set => ymax = value;
        }
        #endregion

    }
}
