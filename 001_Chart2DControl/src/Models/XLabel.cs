/*
 * Holds one X-axis label: its text, its horizontal position, and the DateTime it stands for.
 */
using System;

namespace Chart2DControl.Models
{
    public struct XLabel
    {
        public string date;
        public double pos;
        public DateTime dt;

        public XLabel(string date, double pos, DateTime dt)
        {
            this.date = date;
            this.pos = pos;
            this.dt = dt;
        }
    }
}
