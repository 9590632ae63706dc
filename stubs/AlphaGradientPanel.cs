// Stand-in for the outside control library BlueActivity.Controls (AlphaGradientPanel and its parts), which is not
// served anywhere. Only the members the designers of 002_WiFiTH and 004_FieldUpdate set; it paints what they say:
// the colours (blended when Gradient is on), the border, the rounded corners and the image.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace BlueActivity.Controls
{
    [Flags]
    public enum Corner
    {
        None = 0,
        TopLeft = 1,
        TopRight = 2,
        BottomLeft = 4,
        BottomRight = 8,
        All = TopLeft | TopRight | BottomLeft | BottomRight
    }

    public enum ImagePosition
    {
        TopLeft,
        Center,
        Centered,
        MiddleCenter,
        BottomRight
    }

    public class ColorWithAlpha : Component
    {
        private int alpha = 255;
        private Color color = Color.White;

        public int Alpha { get { return alpha; } set { alpha = Math.Max(0, Math.Min(255, value)); Repaint(); } }
        public Color Color { get { return color; } set { color = value; Repaint(); } }
        public Control Parent { get; set; }

        public Color ToColor()
        {
            return Color.FromArgb(alpha, color);
        }

        private void Repaint()
        {
            if (Parent != null)
            {
                Parent.Invalidate();
            }
        }
    }

    public class AlphaGradientPanel : Panel
    {
        private readonly List<ColorWithAlpha> colors = new List<ColorWithAlpha>();

        public AlphaGradientPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BorderColor = Color.Black;
            CornerRadius = 10;
            Corners = Corner.All;
            GradientMode = LinearGradientMode.Vertical;
            GradientWrapMode = WrapMode.Tile;
            GradientOffset = 1F;
            ImageAlpha = 255;
        }

        public List<ColorWithAlpha> Colors { get { return colors; } }
        public bool Border { get; set; }
        public Color BorderColor { get; set; }
        public Padding ContentPadding { get; set; }
        public int CornerRadius { get; set; }
        public Corner Corners { get; set; }
        public bool Gradient { get; set; }
        public LinearGradientMode GradientMode { get; set; }
        public float GradientOffset { get; set; }
        public Size GradientSize { get; set; }
        public WrapMode GradientWrapMode { get; set; }
        public bool Grayscale { get; set; }
        public Image Image { get; set; }
        public int ImageAlpha { get; set; }
        public Padding ImagePadding { get; set; }
        public ImagePosition ImagePosition { get; set; }
        public Size ImageSize { get; set; }
        public bool Rounded { get; set; }

        private GraphicsPath Outline(Rectangle r)
        {
            GraphicsPath path = new GraphicsPath();
            int d = Math.Max(1, Math.Min(CornerRadius * 2, Math.Min(r.Width, r.Height)));
            bool round = Rounded && CornerRadius > 0;
            if (round && (Corners & Corner.TopLeft) != 0) path.AddArc(r.Left, r.Top, d, d, 180, 90); else path.AddLine(r.Left, r.Top, r.Left, r.Top);
            if (round && (Corners & Corner.TopRight) != 0) path.AddArc(r.Right - d, r.Top, d, d, 270, 90); else path.AddLine(r.Right, r.Top, r.Right, r.Top);
            if (round && (Corners & Corner.BottomRight) != 0) path.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90); else path.AddLine(r.Right, r.Bottom, r.Right, r.Bottom);
            if (round && (Corners & Corner.BottomLeft) != 0) path.AddArc(r.Left, r.Bottom - d, d, d, 90, 90); else path.AddLine(r.Left, r.Bottom, r.Left, r.Bottom);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Painted as the background, so that transparent labels on the panel show it behind them.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
            if (r.Width <= 0 || r.Height <= 0)
            {
                return;
            }
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (GraphicsPath path = Outline(r))
            {
                if (colors.Count > 0)
                {
                    Brush brush;
                    if (Gradient && colors.Count > 1)
                    {
                        Rectangle g = GradientSize.IsEmpty ? r : new Rectangle(Point.Empty, GradientSize);
                        LinearGradientBrush lb = new LinearGradientBrush(g, colors[0].ToColor(), colors[colors.Count - 1].ToColor(), GradientMode);
                        ColorBlend blend = new ColorBlend(colors.Count);
                        for (int i = 0; i < colors.Count; i++)
                        {
                            blend.Colors[i] = colors[i].ToColor();
                            blend.Positions[i] = (float)i / (colors.Count - 1);
                        }
                        lb.InterpolationColors = blend;
                        lb.WrapMode = GradientWrapMode;
                        brush = lb;
                    }
                    else
                    {
                        brush = new SolidBrush(colors[0].ToColor());
                    }
                    e.Graphics.FillPath(brush, path);
                    brush.Dispose();
                }
                if (Image != null)
                {
                    Size s = ImageSize.IsEmpty ? Image.Size : ImageSize;
                    Point p;
                    if (ImagePosition == ImagePosition.TopLeft)
                    {
                        p = new Point(ImagePadding.Left, ImagePadding.Top);
                    }
                    else if (ImagePosition == ImagePosition.BottomRight)
                    {
                        p = new Point(Width - s.Width - ImagePadding.Right, Height - s.Height - ImagePadding.Bottom);
                    }
                    else
                    {
                        p = new Point((Width - s.Width) / 2, (Height - s.Height) / 2);
                    }
                    ColorMatrix cm = new ColorMatrix();
                    if (Grayscale)
                    {
                        cm = new ColorMatrix(new float[][] {
                            new float[] { 0.3f, 0.3f, 0.3f, 0, 0 }, new float[] { 0.59f, 0.59f, 0.59f, 0, 0 },
                            new float[] { 0.11f, 0.11f, 0.11f, 0, 0 }, new float[] { 0, 0, 0, 1, 0 }, new float[] { 0, 0, 0, 0, 1 } });
                    }
                    cm.Matrix33 = ImageAlpha / 255f;
                    using (ImageAttributes ia = new ImageAttributes())
                    {
                        ia.SetColorMatrix(cm);
                        e.Graphics.DrawImage(Image, new Rectangle(p, s), 0, 0, Image.Width, Image.Height, GraphicsUnit.Pixel, ia);
                    }
                }
                if (Border)
                {
                    using (Pen pen = new Pen(BorderColor))
                    {
                        e.Graphics.DrawPath(pen, path);
                    }
                }
            }
        }
    }
}
