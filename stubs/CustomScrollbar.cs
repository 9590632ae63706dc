// Stand-in for the outside control library CustomControls (CustomScrollbar, CustomScrollbarSmallThumb), which is not
// served anywhere. A vertical scroll bar drawn from the images it is given (arrows, thumb parts) on its channel colour,
// with Value kept within Minimum..Maximum; dragging the thumb or clicking the arrows and channel moves it and raises
// Scroll (an EventHandler, as 002_WiFiTH wires it). FineAdjust is the step of the small-thumb variant's arrows.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CustomControls
{
    public class CustomScrollbar : UserControl
    {
        private int minimum;
        private int maximum = 100;
        private int value;
        private int dragOffset = -1;

        public CustomScrollbar()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
            ChannelColor = Color.Gray;
            LargeChange = 10;
            SmallChange = 1;
            Width = 19;
        }

        public new event EventHandler Scroll;

        public Color ChannelColor { get; set; }
        public Image UpArrowImage { get; set; }
        public Image DownArrowImage { get; set; }
        public Image ThumbTopImage { get; set; }
        public Image ThumbTopSpanImage { get; set; }
        public Image ThumbMiddleImage { get; set; }
        public Image ThumbBottomImage { get; set; }
        public Image ThumbBottomSpanImage { get; set; }
        public int LargeChange { get; set; }
        public int SmallChange { get; set; }

        public int Minimum
        {
            get { return minimum; }
            set { minimum = value; if (maximum < minimum) maximum = minimum; Value = this.value; }
        }

        public int Maximum
        {
            get { return maximum; }
            set { maximum = value; if (minimum > maximum) minimum = maximum; Value = this.value; }
        }

        public int Value
        {
            get { return value; }
            set { this.value = Math.Max(minimum, Math.Min(maximum, value)); Invalidate(); }
        }

        protected virtual int Step { get { return SmallChange; } }

        private int ArrowHeight { get { return UpArrowImage != null ? Math.Min(UpArrowImage.Height, Height / 4) : Width; } }

        private int ThumbHeight { get { return Math.Max(16, Math.Min(40, (Height - 2 * ArrowHeight) / 4)); } }

        private int Track { get { return Math.Max(1, Height - 2 * ArrowHeight - ThumbHeight); } }

        private int ThumbTop
        {
            get { return ArrowHeight + (maximum == minimum ? 0 : (int)((long)(value - minimum) * Track / (maximum - minimum))); }
        }

        private void MoveTo(int newValue)
        {
            int old = value;
            Value = newValue;
            if (old != value && Scroll != null)
            {
                Scroll(this, EventArgs.Empty);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            using (SolidBrush channel = new SolidBrush(ChannelColor))
            {
                g.FillRectangle(channel, 0, 0, Width, Height);
            }
            int a = ArrowHeight;
            if (UpArrowImage != null) g.DrawImage(UpArrowImage, 0, 0, Width, a);
            if (DownArrowImage != null) g.DrawImage(DownArrowImage, 0, Height - a, Width, a);
            Rectangle thumb = new Rectangle(0, ThumbTop, Width, ThumbHeight);
            if (ThumbMiddleImage != null)
            {
                g.DrawImage(ThumbTopImage ?? ThumbMiddleImage, thumb.X, thumb.Y, thumb.Width, thumb.Height / 4);
                g.DrawImage(ThumbTopSpanImage ?? ThumbMiddleImage, thumb.X, thumb.Y + thumb.Height / 4, thumb.Width, thumb.Height / 4);
                g.DrawImage(ThumbBottomSpanImage ?? ThumbMiddleImage, thumb.X, thumb.Y + thumb.Height / 2, thumb.Width, thumb.Height / 4);
                g.DrawImage(ThumbBottomImage ?? ThumbMiddleImage, thumb.X, thumb.Y + 3 * thumb.Height / 4, thumb.Width, thumb.Height / 4);
                g.DrawImage(ThumbMiddleImage, thumb.X, thumb.Y + thumb.Height / 2 - 4, thumb.Width, 8);
            }
            else
            {
                g.FillRectangle(Brushes.DarkGray, thumb);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            int a = ArrowHeight;
            if (e.Y < a) MoveTo(value - Step);
            else if (e.Y > Height - a) MoveTo(value + Step);
            else if (e.Y < ThumbTop) MoveTo(value - LargeChange);
            else if (e.Y > ThumbTop + ThumbHeight) MoveTo(value + LargeChange);
            else dragOffset = e.Y - ThumbTop;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragOffset >= 0)
            {
                int top = e.Y - dragOffset - ArrowHeight;
                MoveTo(minimum + (int)((long)top * (maximum - minimum) / Track));
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragOffset = -1;
        }
    }

    public class CustomScrollbarSmallThumb : CustomScrollbar
    {
        public CustomScrollbarSmallThumb()
        {
            FineAdjust = 1;
        }

        public int FineAdjust { get; set; }

        protected override int Step { get { return FineAdjust; } }
    }
}
