// Stand-in for LineCharts.Models.Symbols (outside chart code, not served), for 001_Chart2DControl: the marker drawn
// at each point of a series when symbols are on, in the shape, size and colours it is given.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace LineCharts.Models
{
    public class Symbols
    {
        public enum SymbolTypeEnum
        {
            None,
            Circle,
            Square,
            Diamond,
            Triangle,
            Cross
        }

        public Symbols()
        {
            SymbolType = SymbolTypeEnum.Circle;
            SymbolSize = 6;
            BorderColor = Brushes.Black;
            FillColor = Brushes.White;
            BorderThickness = 1;
        }

        public SymbolTypeEnum SymbolType { get; set; }
        public double SymbolSize { get; set; }
        public Brush BorderColor { get; set; }
        public Brush FillColor { get; set; }
        public double BorderThickness { get; set; }

        /// <summary>
        /// Draws one marker centred on pt (canvas coordinates).
        /// </summary>
        public void AddSymbol(Canvas canvas, Point pt)
        {
            double h = SymbolSize / 2;
            Shape shape;
            switch (SymbolType)
            {
                case SymbolTypeEnum.None:
                    return;
                case SymbolTypeEnum.Circle:
                    shape = new Ellipse { Width = SymbolSize, Height = SymbolSize };
                    Canvas.SetLeft(shape, pt.X - h);
                    Canvas.SetTop(shape, pt.Y - h);
                    break;
                case SymbolTypeEnum.Square:
                    shape = new Rectangle { Width = SymbolSize, Height = SymbolSize };
                    Canvas.SetLeft(shape, pt.X - h);
                    Canvas.SetTop(shape, pt.Y - h);
                    break;
                case SymbolTypeEnum.Diamond:
                    shape = new Polygon { Points = new PointCollection { new Point(pt.X, pt.Y - h), new Point(pt.X + h, pt.Y), new Point(pt.X, pt.Y + h), new Point(pt.X - h, pt.Y) } };
                    break;
                case SymbolTypeEnum.Triangle:
                    shape = new Polygon { Points = new PointCollection { new Point(pt.X, pt.Y - h), new Point(pt.X + h, pt.Y + h), new Point(pt.X - h, pt.Y + h) } };
                    break;
                default:
                    Path cross = new Path();
                    GeometryGroup g = new GeometryGroup();
                    g.Children.Add(new LineGeometry(new Point(pt.X - h, pt.Y - h), new Point(pt.X + h, pt.Y + h)));
                    g.Children.Add(new LineGeometry(new Point(pt.X - h, pt.Y + h), new Point(pt.X + h, pt.Y - h)));
                    cross.Data = g;
                    shape = cross;
                    break;
            }
            shape.Stroke = BorderColor;
            shape.StrokeThickness = BorderThickness;
            shape.Fill = FillColor;
            canvas.Children.Add(shape);
        }
    }
}
