// Plain stand-in for the Windows Forms chart control (System.Windows.Forms.DataVisualization.Charting),
// which Mono does not implement: only the members PointPickViewer uses. This file holds the
// chart's elements; Chart.cs paints them.
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum ScrollBarButtonStyles { SmallScroll }
    public enum LabelAutoFitStyles { StaggeredLabels, DecreaseFont }
    public enum ChartDashStyle { NotSet, Dash }
    public enum AntiAliasingStyles { None, All }
    public enum LightStyle { None }
    public enum AxisType { Primary, Secondary }
    public enum SeriesChartType { Line, FastLine }
    public enum MarkerStyle { None, Circle }
    public enum LegendTableStyle { Wide }
    public enum LabelMarkStyle { None }
    public enum ChartElementType { Nothing, DataPoint }

    public abstract class ChartNamedElement
    {
        public string Name { get; set; } = "";
    }

    /// <summary>
    /// A list of elements that repaints its chart when it changes.
    /// </summary>
    public class ChartElementCollection<T> : Collection<T>
    {
        private readonly Chart m_chart;

        internal ChartElementCollection(Chart chart)
        {
            m_chart = chart;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            ChartArea area = item as ChartArea;
            if (area != null) area.Chart = m_chart;
            m_chart.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            m_chart.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            m_chart.Invalidate();
        }
    }

    public class ChartNamedElementCollection<T> : ChartElementCollection<T> where T : ChartNamedElement
    {
        internal ChartNamedElementCollection(Chart chart) : base(chart) { }

        /// <summary>
        /// Index of the element named sName, -1 when there is none.
        /// </summary>
        public int IndexOf(string sName)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Name == sName) return i;
            }
            return -1;
        }
    }

    public class ChartArea : ChartNamedElement
    {
        internal Chart Chart;

        public ChartArea()
        {
            AxisX = new Axis(this, false);
            AxisY = new Axis(this, true);
            AxisY2 = new Axis(this, true) { Secondary = true };
        }

        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
        public Axis AxisY2 { get; private set; }
        public ChartCursor CursorX { get; } = new ChartCursor();
        public ChartCursor CursorY { get; } = new ChartCursor();
        public ElementPosition InnerPlotPosition { get; } = new ElementPosition();
        public ChartArea3DStyle Area3DStyle { get; } = new ChartArea3DStyle();
        public Color ShadowColor { get; set; }
        public int ShadowOffset { get; set; }

        /// <summary>
        /// The inner plot area in pixels: InnerPlotPosition in percent of the chart, or fixed
        /// margins when it is Auto.
        /// </summary>
        internal RectangleF GetPlotRect()
        {
            ElementPosition p = InnerPlotPosition;
            // With InnerPlotPosition left on Auto this stub uses fixed margins (10% left, 5% top,
            // 80% of width and height), whereas the library fits the plot area around axis labels
            // and titles.
            if (p.Auto) return new RectangleF(Chart.Width * 0.1f, Chart.Height * 0.05f, Chart.Width * 0.8f, Chart.Height * 0.8f);
            return new RectangleF(Chart.Width * p.X / 100, Chart.Height * p.Y / 100, Chart.Width * p.Width / 100, Chart.Height * p.Height / 100);
        }
    }

    public class ChartCursor
    {
        public bool AutoScroll { get; set; }
        public bool IsUserSelectionEnabled { get; set; }
    }

    /// <summary>
    /// A position in percent; Auto leaves it to the chart.
    /// </summary>
    public class ElementPosition
    {
        public bool Auto { get; set; } = true;
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }

    /// <summary>
    /// Kept for the form; the stand-in does not draw in 3D.
    /// </summary>
    public class ChartArea3DStyle
    {
        public bool Enable3D { get; set; }
        public int WallWidth { get; set; }
        public LightStyle LightStyle { get; set; }
        public int Inclination { get; set; }
        public int Rotation { get; set; }
        public int PointDepth { get; set; }
        public int PointGapDepth { get; set; }
    }

    public class LabelStyle
    {
        public Color ForeColor { get; set; } = Color.Black;
        public Font Font { get; set; } = new Font(FontFamily.GenericSansSerif, 8F);
    }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
        public Color LineColor { get; set; } = Color.Black;
        public ChartDashStyle LineDashStyle { get; set; }
        public double Interval { get; set; } = double.NaN;
        public double IntervalOffset { get; set; } = double.NaN;
    }

    public class AxisScrollBar
    {
        public double Size { get; set; }
        public ScrollBarButtonStyles ButtonStyle { get; set; }
        public bool IsPositionedInside { get; set; }
        public Color BackColor { get; set; }
        public Color ButtonColor { get; set; }
        public Color LineColor { get; set; }
    }

    public class AxisScaleView
    {
        public bool Zoomable { get; set; }
        public double SmallScrollSize { get; set; } = double.NaN;
        public double Position { get; set; } = double.NaN;
        public double Size { get; set; } = double.NaN;

        public void ZoomReset()
        {
            Position = double.NaN;
            Size = double.NaN;
        }
    }

    public class CustomLabel
    {
        public string Text { get; set; } = "";
        public double FromPosition { get; set; }
        public double ToPosition { get; set; }
        public int RowIndex { get; set; }
        public LabelMarkStyle LabelMark { get; set; }
    }

    public class Legend : ChartNamedElement
    {
        public Legend(string sName)
        {
            Name = sName;
        }

        public ElementPosition Position { get; } = new ElementPosition();
        public string DockedToChartArea { get; set; } = "";
        public LegendTableStyle TableStyle { get; set; }
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        /// <summary>
        /// The library's DataPoint keeps Y as a YValues array; this stub has a single YValue.
        /// </summary>
        public double YValue { get; set; }
        public Color Color { get; set; }
        public Color MarkerColor { get; set; }
        public Color MarkerBorderColor { get; set; }
        public int MarkerBorderWidth { get; set; } = 1;
        public string AxisLabel { get; set; } = "";
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        /// <summary>
        /// The library's AddXY returns the index of the new point; this stub returns the point.
        /// </summary>
        public DataPoint AddXY(double dX, double dY)
        {
            DataPoint point = new DataPoint() { XValue = dX, YValue = dY };
            Add(point);
            return point;
        }
    }

    public class Series : ChartNamedElement
    {
        public Series() { }

        public Series(string sName)
        {
            Name = sName;
        }

        public DataPointCollection Points { get; } = new DataPointCollection();
        public SeriesChartType ChartType { get; set; }
        public Color Color { get; set; }
        public int BorderWidth { get; set; } = 1;
        public MarkerStyle MarkerStyle { get; set; }
        public int MarkerSize { get; set; } = 5;
        public AxisType YAxisType { get; set; }
        public string Legend { get; set; } = "";
        public string LegendText { get; set; } = "";
        public bool IsVisibleInLegend { get; set; } = true;
    }

    public class HitTestResult
    {
        public ChartElementType ChartElementType { get; internal set; }
        public int PointIndex { get; internal set; } = -1;
    }
}
