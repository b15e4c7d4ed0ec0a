// Stand-in for the commercial control suite's chart data and paint objects: numeric series and
// points, paint elements (fill, gradient, outline) and the pie, 3D and effect settings.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Data.Series
{
    /// <summary>A series of chart data.</summary>
    public interface ISeries
    {
        string Key { get; }
    }
}

namespace Infragistics.UltraChart.Resources.Appearance
{
    /// <summary>How an element is filled and outlined.</summary>
    public class PaintElement
    {
        public PaintElementType ElementType { get; set; }

        public Color Fill { get; set; }

        public Color FillStopColor { get; set; }

        public GradientStyle FillGradientStyle { get; set; }

        public Color Stroke { get; set; }

        internal Brush CreateBrush(RectangleF bounds, byte alpha)
        {
            Color fill = Color.FromArgb(alpha, Fill);
            if (ElementType == PaintElementType.Gradient && !FillStopColor.IsEmpty && bounds.Width > 0 && bounds.Height > 0)
            {
                LinearGradientBrush brush = new LinearGradientBrush(bounds, fill, Color.FromArgb(alpha, FillStopColor), LinearGradientMode.Horizontal);
                if (FillGradientStyle == GradientStyle.HorizontalCenter)
                {
                    brush.SetBlendTriangularShape(0.5f);
                }
                return brush;
            }
            return new SolidBrush(fill);
        }
    }

    public class PaintElementCollection
    {
        private readonly List<PaintElement> _elements = new List<PaintElement>();

        internal int Count
        {
            get { return _elements.Count; }
        }

        internal PaintElement this[int index]
        {
            get { return _elements[index]; }
        }

        public void AddRange(PaintElement[] elements)
        {
            _elements.AddRange(elements);
        }
    }

    public class NumericDataPoint
    {
        public NumericDataPoint()
        {
        }

        public NumericDataPoint(double value, string label, bool empty)
        {
            Value = value;
            Label = label;
            Empty = empty;
        }

        public double Value { get; set; }

        public string Label { get; set; }

        /// <summary>An empty point holds no value and is not drawn.</summary>
        public bool Empty { get; set; }

        /// <summary>Paint of this point; one of type None leaves it to the chart's colour model.</summary>
        public PaintElement PE { get; set; }
    }

    public class NumericDataPointCollection : IEnumerable
    {
        private readonly List<NumericDataPoint> _points = new List<NumericDataPoint>();

        public void Add(NumericDataPoint point)
        {
            _points.Add(point);
        }

        public void AddRange(NumericDataPoint[] points)
        {
            _points.AddRange(points);
        }

        public IEnumerator GetEnumerator()
        {
            return _points.GetEnumerator();
        }
    }

    public class NumericSeries : ISeries
    {
        private readonly NumericDataPointCollection _points = new NumericDataPointCollection();

        public string Key { get; set; }

        public NumericDataPointCollection Points
        {
            get { return _points; }
        }
    }

    public class SeriesCollection : IEnumerable
    {
        private readonly List<ISeries> _series = new List<ISeries>();
        private readonly System.Windows.Forms.Control _owner;

        internal SeriesCollection(System.Windows.Forms.Control owner)
        {
            _owner = owner;
        }

        internal int Count
        {
            get { return _series.Count; }
        }

        public void Add(ISeries series)
        {
            _series.Add(series);
            _owner.Invalidate();
        }

        public void AddRange(ISeries[] series)
        {
            _series.AddRange(series);
            _owner.Invalidate();
        }

        public void Clear()
        {
            _series.Clear();
            _owner.Invalidate();
        }

        public IEnumerator GetEnumerator()
        {
            return _series.GetEnumerator();
        }
    }

    public class PieLabelAppearance
    {
        public PieLabelAppearance()
        {
            FormatString = "<ITEM_LABEL>";
            Visible = true;
            LeaderLinesVisible = true;
        }

        public string FormatString { get; set; }

        public bool LeaderLinesVisible { get; set; }

        public bool Visible { get; set; }
    }

    public class PieChartAppearance
    {
        private readonly PieLabelAppearance _labels = new PieLabelAppearance();

        public PieChartAppearance()
        {
            RadiusFactor = 90;
        }

        public PieLabelAppearance Labels
        {
            get { return _labels; }
        }

        /// <summary>Slices below this percentage would be merged into one; this stand-in draws
        /// every slice.</summary>
        public double OthersCategoryPercent { get; set; }

        /// <summary>Pie radius as a percentage of the room available.</summary>
        public int RadiusFactor { get; set; }

        /// <summary>Angle, in degrees clockwise from three o'clock, where the first slice starts.</summary>
        public int StartAngle { get; set; }
    }

    /// <summary>3D view settings; this stand-in draws in 2D and keeps them only.</summary>
    public class View3DAppearance
    {
        public bool Light { get; set; }

        public float Perspective { get; set; }

        public float Scale { get; set; }

        public float XRotation { get; set; }

        public float YRotation { get; set; }
    }

    /// <summary>A gradient effect over the chart elements; the stand-in's paint elements already
    /// carry their gradients, so it is kept only.</summary>
    public class GradientEffect
    {
    }
}
