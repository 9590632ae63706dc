// Stand-in for the outside control MB.Controls.ColorSlider, which is not served anywhere. A horizontal slider drawn
// with the bar, elapsed and thumb colours it is given (the thumb in its custom shape when one is set); Value is kept
// within Minimum..Maximum, dragging or the arrow keys move it, and ValueChanged is raised on every assignment.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MB.Controls
{
    public class ColorSlider : Control
    {
        private int minimum;
        private int maximum = 100;
        private int value;
        private bool dragging;

        public ColorSlider()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.Selectable, true);
            ThumbSize = 15;
            LargeChange = 5;
            SmallChange = 1;
            BarInnerColor = Color.DarkGray;
            BarOuterColor = Color.Gray;
            BarPenColor = Color.Black;
            ElapsedInnerColor = Color.SteelBlue;
            ElapsedOuterColor = Color.DarkBlue;
            ThumbInnerColor = Color.White;
            ThumbOuterColor = Color.Gray;
            ThumbPenColor = Color.Black;
        }

        public event EventHandler ValueChanged;

        public Color BarInnerColor { get; set; }
        public Color BarOuterColor { get; set; }
        public Color BarPenColor { get; set; }
        public Color ElapsedInnerColor { get; set; }
        public Color ElapsedOuterColor { get; set; }
        public Color ThumbInnerColor { get; set; }
        public Color ThumbOuterColor { get; set; }
        public Color ThumbPenColor { get; set; }
        public Size BorderRoundRectSize { get; set; }
        public Size ThumbRoundRectSize { get; set; }
        public bool DrawFocusRectangle { get; set; }
        public bool MouseEffects { get; set; }
        public uint LargeChange { get; set; }
        public uint SmallChange { get; set; }
        public int ThumbSize { get; set; }
        [Browsable(false)]
        public GraphicsPath ThumbCustomShape { get; set; }

        public int Minimum
        {
            get { return minimum; }
            // Setting Minimum above Maximum raises Maximum to match in this stub, whereas
            // MB.Controls.ColorSlider throws ArgumentOutOfRangeException for a minimum above the
            // maximum.
            set { minimum = value; if (maximum < minimum) maximum = minimum; Value = this.value; }
        }

        public int Maximum
        {
            get { return maximum; }
            // Setting Maximum below Minimum lowers Minimum to match in this stub, whereas
            // MB.Controls.ColorSlider throws ArgumentOutOfRangeException for a maximum below the
            // minimum.
            set { maximum = value; if (minimum > maximum) minimum = maximum; Value = this.value; }
        }

        public int Value
        {
            get { return value; }
            // A value outside Minimum..Maximum is clamped into the range in this stub, whereas
            // MB.Controls.ColorSlider throws ArgumentOutOfRangeException for it. For example, with
            // the range 0..100, setting 150 stores 100 here.
            set
            {
                // Every assignment is reported, also of the same value: the callers rely on setting
                // the value to redraw what depends on it.
                this.value = Math.Max(minimum, Math.Min(maximum, value));
                Invalidate();
                if (ValueChanged != null)
                {
                    ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        private int ThumbWidth
        {
            get { return ThumbCustomShape != null ? (int)Math.Ceiling(ThumbCustomShape.GetBounds().Width) : ThumbSize; }
        }

        private int ThumbLeft
        {
            get { return maximum == minimum ? 0 : (int)((long)(value - minimum) * (Width - ThumbWidth) / (maximum - minimum)); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            int mid = Height / 2;
            Rectangle bar = new Rectangle(ThumbWidth / 2, mid - 2, Math.Max(1, Width - ThumbWidth), 4);
            using (LinearGradientBrush b = new LinearGradientBrush(new Rectangle(0, mid - 3, Math.Max(1, Width), 6), BarOuterColor, BarInnerColor, LinearGradientMode.Vertical))
            {
                g.FillRectangle(b, bar);
            }
            Rectangle elapsed = new Rectangle(bar.X, bar.Y, Math.Max(0, ThumbLeft), bar.Height);
            if (elapsed.Width > 0)
            {
                using (LinearGradientBrush b = new LinearGradientBrush(new Rectangle(0, mid - 3, Math.Max(1, Width), 6), ElapsedOuterColor, ElapsedInnerColor, LinearGradientMode.Vertical))
                {
                    g.FillRectangle(b, elapsed);
                }
            }
            using (Pen p = new Pen(BarPenColor))
            {
                g.DrawRectangle(p, bar);
            }
            using (GraphicsPath thumb = ThumbCustomShape != null ? (GraphicsPath)ThumbCustomShape.Clone() : new GraphicsPath())
            {
                if (ThumbCustomShape == null)
                {
                    thumb.AddEllipse(0, 0, ThumbSize, Math.Min(ThumbSize, Height - 1));
                }
                RectangleF bounds = thumb.GetBounds();
                using (Matrix m = new Matrix())
                {
                    m.Translate(ThumbLeft - bounds.X, mid - bounds.Height / 2 - bounds.Y);
                    thumb.Transform(m);
                }
                RectangleF r = thumb.GetBounds();
                using (LinearGradientBrush b = new LinearGradientBrush(new RectangleF(r.X, r.Y, Math.Max(1, r.Width), Math.Max(1, r.Height)), ThumbOuterColor, ThumbInnerColor, LinearGradientMode.Vertical))
                {
                    g.FillPath(b, thumb);
                }
                using (Pen p = new Pen(ThumbPenColor))
                {
                    g.DrawPath(p, thumb);
                }
            }
        }

        private void MoveToX(int x)
        {
            int track = Math.Max(1, Width - ThumbWidth);
            Value = minimum + (int)((long)(x - ThumbWidth / 2) * (maximum - minimum) / track);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            dragging = e.Button == MouseButtons.Left;
            if (dragging)
            {
                MoveToX(e.X);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging)
            {
                MoveToX(e.X);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragging = false;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Down) Value -= (int)SmallChange;
            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Up) Value += (int)SmallChange;
            if (e.KeyCode == Keys.PageDown) Value -= (int)LargeChange;
            if (e.KeyCode == Keys.PageUp) Value += (int)LargeChange;
        }
    }
}
