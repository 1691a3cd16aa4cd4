// Stand-in for the DevExpress library (the real one is not available), built on WinForms.
// DevExpress.XtraCharts: a plain chart control that keeps its series, points and constant lines
// and draws them simply: points as small squares, constant lines across the plot.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    public enum ConstantLineTitleAlignment
    {
        Near,
        Far
    }

    public class Legend
    {
        public string Name { get; set; }

        public DefaultBoolean Visibility { get; set; }
    }

    public class SeriesPoint
    {
        /// <summary>
        /// A string argument leaves NumericalArgument at 0 in this stub, so all such points share
        /// argument 0. DevExpress instead treats string arguments as qualitative categories.
        /// </summary>
        public SeriesPoint(object argument, params double[] values)
        {
            if (argument is IConvertible && !(argument is string))
            {
                NumericalArgument = Convert.ToDouble(argument, CultureInfo.InvariantCulture);
            }
            Values = values;
        }

        public double NumericalArgument { get; set; }

        public double[] Values { get; set; }

        public Color Color { get; set; }
    }

    public abstract class SeriesViewBase
    {
    }

    public class MarkerOptions
    {
        public int Size { get; set; } = 6;
    }

    public class PointSeriesView : SeriesViewBase, ISupportInitialize
    {
        public MarkerOptions PointMarkerOptions { get; } = new MarkerOptions();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class Series : ISupportInitialize
    {
        public string Name { get; set; }

        public SeriesViewBase View { get; set; } = new PointSeriesView();

        public DefaultBoolean CrosshairEnabled { get; set; }

        public NotifyingCollection<SeriesPoint> Points { get; } = new NotifyingCollection<SeriesPoint>();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class LineStyle
    {
        public int Thickness { get; set; } = 1;
    }

    public class ConstantLineTitle
    {
        public string Text { get; set; }

        public ConstantLineTitleAlignment Alignment { get; set; }

        public bool ShowBelowLine { get; set; }
    }

    public class ConstantLine
    {
        private object m_axisValue = 0.0;

        /// <summary>The value where the line is drawn, kept as a double whatever number is set.</summary>
        public object AxisValue
        {
            get { return m_axisValue; }
            set { m_axisValue = Convert.ToDouble(value, CultureInfo.InvariantCulture); }
        }

        public Color Color { get; set; }

        public bool Visible { get; set; } = true;

        public LineStyle LineStyle { get; } = new LineStyle();

        public ConstantLineTitle Title { get; } = new ConstantLineTitle();
    }

    public class AxisRange
    {
        private object m_minValue;
        private object m_maxValue;

        public double SideMarginsValue { get; set; }

        public bool Auto { get; set; } = true;

        public bool AutoSideMargins { get; set; } = true;

        public void SetMinMaxValues(object minValue, object maxValue)
        {
            m_minValue = minValue;
            m_maxValue = maxValue;
        }

        /// <summary>The limits to draw with: the set ones unless Auto, else 0 to 1.</summary>
        internal void GetLimits(out double min, out double max)
        {
            min = 0;
            max = 1;
            // With Auto on, the range here is a fixed 0 to 1, so points outside it land outside
            // the plot rectangle. DevExpress instead fits an automatic range to the data.
            if (!Auto && m_minValue != null && m_maxValue != null)
            {
                min = Convert.ToDouble(m_minValue, CultureInfo.InvariantCulture);
                max = Math.Max(min + 1, Convert.ToDouble(m_maxValue, CultureInfo.InvariantCulture));
            }
        }
    }

    public class AxisLabel
    {
        public string TextPattern { get; set; }
    }

    public class AxisTickmarks
    {
        public bool MinorVisible { get; set; } = true;
    }

    public class Axis
    {
        public NotifyingCollection<ConstantLine> ConstantLines { get; } = new NotifyingCollection<ConstantLine>();

        public bool Reverse { get; set; }

        public DefaultBoolean Visibility { get; set; } = DefaultBoolean.Default;

        public string VisibleInPanesSerializable { get; set; }

        public AxisLabel Label { get; } = new AxisLabel();

        public AxisTickmarks Tickmarks { get; } = new AxisTickmarks();

        public AxisRange VisualRange { get; } = new AxisRange();

        public AxisRange WholeRange { get; } = new AxisRange();
    }

    public class XYDiagramPane
    {
        public bool BorderVisible { get; set; } = true;
    }

    public abstract class Diagram
    {
    }

    public class XYDiagram : Diagram, ISupportInitialize
    {
        /// <summary>When true the arguments run vertically and the values horizontally.</summary>
        public bool Rotated { get; set; }

        public XYDiagramPane DefaultPane { get; } = new XYDiagramPane();

        public Axis AxisX { get; } = new Axis();

        public Axis AxisY { get; } = new Axis();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>Draws the points of its series and the constant lines of the value axis within
    /// the visual ranges of the axes.</summary>
    public class ChartControl : Control, ISupportInitialize
    {
        private const int PlotMargin = 12;

        private Diagram m_diagram;

        public ChartControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            BackColor = Color.White;
            Dock = DockStyle.Fill;
            Series.Changed += delegate { Invalidate(); };
        }

        public Diagram Diagram
        {
            get { return m_diagram; }
            set { m_diagram = value; Invalidate(); }
        }

        public Legend Legend { get; } = new Legend();

        public NotifyingCollection<Series> Series { get; } = new NotifyingCollection<Series>();

        /// <summary>Replaces the series (the designer's way to fill Series).</summary>
        public Series[] SeriesSerializable
        {
            get { return Series.ToArray(); }
            set
            {
                Series.Clear();
                Series.AddRange(value);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            XYDiagram diagram = m_diagram as XYDiagram;
            Rectangle plot = new Rectangle(PlotMargin, PlotMargin, Width - 2 * PlotMargin, Height - 2 * PlotMargin);
            if (diagram == null || plot.Width <= 0 || plot.Height <= 0)
            {
                return;
            }
            if (diagram.DefaultPane.BorderVisible)
            {
                e.Graphics.DrawRectangle(Pens.Gray, plot);
            }
            // Every series is drawn as plain squares whatever its View, and no legend, axis,
            // label, tickmark or crosshair is drawn, unlike DevExpress ChartControl.
            foreach (Series series in Series)
            {
                PointSeriesView view = series.View as PointSeriesView;
                int size = view != null ? view.PointMarkerOptions.Size : 6;
                foreach (SeriesPoint point in series.Points.Where(p => p.Values != null && p.Values.Length > 0))
                {
                    PointF at = ToScreen(diagram, plot, point.NumericalArgument, point.Values[0]);
                    using (Brush brush = new SolidBrush(point.Color.IsEmpty ? Color.SteelBlue : point.Color))
                    {
                        e.Graphics.FillRectangle(brush, at.X - size / 2f, at.Y - size / 2f, size, size);
                    }
                }
            }
            // Only the value axis's constant lines are drawn here, and a title always sits at the
            // line's start whatever its Alignment and ShowBelowLine. DevExpress also draws those
            // of AxisX and honours both settings.
            foreach (ConstantLine line in diagram.AxisY.ConstantLines.Where(l => l.Visible))
            {
                // A line runs across the whole plot at its value: vertical when the diagram is rotated.
                PointF at = ToScreen(diagram, plot, 0, (double)line.AxisValue);
                using (Pen pen = new Pen(line.Color.IsEmpty ? Color.DarkRed : line.Color, line.LineStyle.Thickness))
                {
                    if (diagram.Rotated)
                    {
                        e.Graphics.DrawLine(pen, at.X, plot.Top, at.X, plot.Bottom);
                        e.Graphics.DrawString(line.Title.Text ?? "", Font, Brushes.Black, at.X + 2, plot.Top + 2);
                    }
                    else
                    {
                        e.Graphics.DrawLine(pen, plot.Left, at.Y, plot.Right, at.Y);
                        e.Graphics.DrawString(line.Title.Text ?? "", Font, Brushes.Black, plot.Left + 2, at.Y + 2);
                    }
                }
            }
        }

        private static PointF ToScreen(XYDiagram diagram, Rectangle plot, double argument, double value)
        {
            float across = Scale(diagram.AxisX, argument, diagram.Rotated ? plot.Bottom : plot.Left, diagram.Rotated ? plot.Top : plot.Right);
            float along = Scale(diagram.AxisY, value, diagram.Rotated ? plot.Left : plot.Bottom, diagram.Rotated ? plot.Right : plot.Top);
            return diagram.Rotated ? new PointF(along, across) : new PointF(across, along);
        }

        private static float Scale(Axis axis, double value, float from, float to)
        {
            double min;
            double max;
            axis.VisualRange.GetLimits(out min, out max);
            double share = (value - min) / (max - min);
            if (axis.Reverse)
            {
                share = 1 - share;
            }
            return (float)(from + share * (to - from));
        }
    }
}
