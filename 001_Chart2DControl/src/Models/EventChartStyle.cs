/*
 * Chart style for event charts that adds nothing to ChartStyle.
 */
using System.Windows;
using System.Windows.Controls;

namespace Chart2DControl.Models
{
    public class EventChartStyle : ChartStyle
    {
        public EventChartStyle()
        {

        }
    }
}
