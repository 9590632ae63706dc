/*
 * Adds a second Y axis to ChartStyle: its label, range, tick sizes and tick and grid flags, plus a
 * mapping from points to pixels against that axis. NormalizePoint2Y maps X exactly as the base
 * class does, but Y uses Y2Min..Y2Max, so a series on the right-hand axis shares the canvas with
 * the primary one.
 */
using System.Windows;

namespace Chart2DControl.Models
{
    public class ChartStyle2Y : ChartStyle
    {
        #region Public Properties
        /// <summary>
        /// The Y2 range defaults to 0..100, with major ticks every 10 and minor ticks every 2.
        /// </summary>
        string y2Label = "";
        double y2Min = 0;
        double y2Max = 100;
        double y2MajorTick = 10;
        double y2MinorTick = 2;
        // Y2 ticks
        bool isY2MajorTickMarks = true;
        bool isY2MinorTickMarks = false;
        // Y2 lines
        bool isY2Grid = false;

        public string Y2Label
        {
            get => y2Label;
            set => y2Label = value;
        }

        public double Y2Min
        {
            get => y2Min;
            set => y2Min = value;
        }

        public double Y2Max
        {
            get => y2Max;
            set => y2Max = value;
        }

        public double Y2MajorTick
        {
            get => y2MajorTick;
            set => y2MajorTick = value;
        }

        public double Y2MinorTick
        {
            get => y2MinorTick;
            set => y2MinorTick = value;
        }

        public bool IsY2MajorTickMarks
        {
            get => isY2MajorTickMarks;
            set => isY2MajorTickMarks = value;
        }

        public bool IsY2MinorTickMarks
        {
            get => isY2MinorTickMarks;
            set => isY2MinorTickMarks = value;
        }

        public bool IsY2Grid
        {
            get => isY2Grid;
            set => isY2Grid = value;
        }

        #endregion
        #region Public Methods
        /// <summary>
        /// An unset (NaN) canvas size is replaced by 270 by 250 and written back to ChartCanvas, so
        /// later calls see that size. With Y2Min 0, Y2Max 10 and Height 250, Y 4 maps to 250 - 100
        /// = 150. This mapping has no try/catch, unlike the base methods.
        /// </summary>
        public Point NormalizePoint2Y(Point pt)
        {
            if (ChartCanvas.Width.ToString() == "NaN") ChartCanvas.Width = 270;
            if (ChartCanvas.Height.ToString() == "NaN") ChartCanvas.Height = 250;
            Point point = new Point
            {
                X = (pt.X - Xmin) * ChartCanvas.Width / (Xmax - Xmin),
                Y = ChartCanvas.Height - (pt.Y - y2Min) * ChartCanvas.Height / (Y2Max - y2Min)
            };
            return point;
        }
        #endregion
    }
}
