/*
 * Draws Y-axis gridlines for event charts. The TEMPSOG log type uses the base tick marks, while
 * other types get at most two labelled lines, low and high. A private helper trims time text to
 * one decimal place.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using Lansano.Library.Component.LogFile;

namespace Chart2DControl.Models
{
    public class EventChartStyleGridlines : ChartStyleGridlines2Y
    {
        protected override void CreateYAxisTickMarks()
        {
            if (IsYGrid)
            {
                if (DataCollection.LogEventType == LogEventType.TEMPSOG)
                    base.CreateYAxisTickMarks();
                else
                {
 
                    // Counts drawn gridlines, so only the first two values that pass the filter
                    // get a line and label.
                    int count = 0;
                    for (long i = m_yStart; i <= m_yEnd; ++i)
                    {

                        m_dy = i * m_yTick;

                        // Values whose text contains "0.", such as 0.5, are skipped. With tick 0.5
                        // from 0 to 2, the values 0 and 1 are drawn and 0.5 is skipped.
                        if (m_dy.ToString().Contains("0."))
                            continue;

                        if(count++ < 2)
                        {
                            m_gridline = new Line();

                            AddLinePattern();

                            m_gridline.X1 = NormalizePoint(new Point(Xmin, m_dy)).X;
                            m_gridline.Y1 = NormalizePoint(new Point(Xmin, m_dy)).Y;
                            m_gridline.X2 = NormalizePoint(new Point(Xmax, m_dy)).X;
                            m_gridline.Y2 = NormalizePoint(new Point(Xmax, m_dy)).Y;

                            ChartCanvas.Children.Add(m_gridline);

                            m_pt = NormalizePoint(new Point(Xmin, m_dy));

                            TextBlock tb = new TextBlock();
                            // Only a value printed exactly as "1" is labelled high; any other
                            // drawn value, such as 0, is labelled low.
                            tb.Text = m_dy.ToString() == "1" ? "high" : "low";
                            tb.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                            m_size = tb.DesiredSize;
                            TextCanvas.Children.Add(tb);
                            // Right-aligns the label to the left of the chart area, level with its
                            // gridline.
                            Canvas.SetRight(tb, ChartCanvas.Width + m_rightOffset + 5);
                            Canvas.SetTop(tb, m_pt.Y);
                        }
                    }
                }
            }
        }

        private string TimeDisplayFormat(string time)
        {
            string formattedTime = "";
            try
            {
                int index = time.IndexOf('.');

                if (index != -1)
                {
                    // Keeps one digit after the first dot, so "12.345" becomes "12.3", while "12"
                    // becomes "12.0".
                    time = time.Substring(0, index + 2);
                }
                else
                {
                    time += ".0";
                }
                formattedTime = time;
            }
            catch (Exception)
            { 
            }

            // Returns an empty string for null input or text ending in a dot, because Substring
            // then throws and the catch leaves formattedTime empty.
            return formattedTime;
        }
    }
}
