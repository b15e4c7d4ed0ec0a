// Stand-in for the commercial control suite's chart appearance objects: the settings of the
// axes, title, legend, tooltips, colour model, border and data that UltraChart draws with.
using System.Collections.Generic;
using System.Drawing;
using Infragistics.UltraChart.Core.Layout;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layout
{
    public class LabelLayoutAppearance
    {
        public AxisLabelLayoutBehaviors Behavior { get; set; }
    }

    public class MarginsAppearance
    {
        public int Left { get; set; }

        public int Right { get; set; }

        public int Top { get; set; }

        public int Bottom { get; set; }
    }
}

namespace Infragistics.UltraChart.Data
{
    using Infragistics.UltraChart.Resources.Appearance;

    /// <summary>How empty points are shown; this stand-in leaves empty points out.</summary>
    public class EmptyAppearance
    {
        public PaintElement PE { get; set; }

        public PaintElement PointPE { get; set; }

        public string Text { get; set; }
    }

    public class DataAppearance
    {
        private readonly EmptyAppearance _emptyStyle = new EmptyAppearance();

        public EmptyAppearance EmptyStyle
        {
            get { return _emptyStyle; }
        }

        /// <summary>Whether the value axis always includes zero.</summary>
        public bool ZeroAligned { get; set; }
    }
}

namespace Infragistics.UltraChart.Resources.Appearance
{
    /// <summary>Text settings shared by axis labels and series labels.</summary>
    public class LabelAppearanceBase
    {
        private readonly LabelLayoutAppearance _layout = new LabelLayoutAppearance();

        public LabelAppearanceBase()
        {
            Visible = true;
            FontColor = SystemColors.ControlText;
            VerticalAlign = StringAlignment.Center;
        }

        public Font Font { get; set; }

        public Color FontColor { get; set; }

        public StringAlignment HorizontalAlign { get; set; }

        public StringAlignment VerticalAlign { get; set; }

        public TextOrientation Orientation { get; set; }

        public LabelLayoutAppearance Layout
        {
            get { return _layout; }
        }

        public bool Visible { get; set; }
    }

    public class SeriesLabelsAppearance : LabelAppearanceBase
    {
        public string FormatString { get; set; }
    }

    public class AxisLabelAppearance : LabelAppearanceBase
    {
        private readonly SeriesLabelsAppearance _seriesLabels = new SeriesLabelsAppearance();

        /// <summary>Format of the item labels, e.g. "&lt;DATA_VALUE:0&gt;" or "&lt;ITEM_LABEL&gt;".</summary>
        public string ItemFormatString { get; set; }

        public SeriesLabelsAppearance SeriesLabels
        {
            get { return _seriesLabels; }
        }
    }

    public class GridlinesAppearance
    {
        public GridlinesAppearance(bool visible, Color color)
        {
            Visible = visible;
            Color = color;
            AlphaLevel = 255;
        }

        public byte AlphaLevel { get; set; }

        public Color Color { get; set; }

        public LineDrawStyle DrawStyle { get; set; }

        public bool Visible { get; set; }
    }

    /// <summary>One axis. The stand-in draws the primary X and Y axes; X2, Y2, Z and Z2 keep their
    /// settings only.</summary>
    public class AxisItem
    {
        private readonly AxisLabelAppearance _labels = new AxisLabelAppearance();
        private readonly GridlinesAppearance _majorGridLines = new GridlinesAppearance(true, Color.Gainsboro);
        private readonly GridlinesAppearance _minorGridLines = new GridlinesAppearance(false, Color.LightGray);

        public AxisItem()
        {
            Visible = true;
            Extent = 40;
            LineColor = Color.Gray;
            LineThickness = 1;
            TickmarkPercentage = 10;
        }

        /// <summary>Room, in pixels, for the axis labels.</summary>
        public int Extent { get; set; }

        public AxisLabelAppearance Labels
        {
            get { return _labels; }
        }

        public Color LineColor { get; set; }

        public int LineThickness { get; set; }

        public GridlinesAppearance MajorGridLines
        {
            get { return _majorGridLines; }
        }

        public GridlinesAppearance MinorGridLines
        {
            get { return _minorGridLines; }
        }

        public AxisRangeType RangeType { get; set; }

        /// <summary>Top of the axis range when RangeType is Custom.</summary>
        public double RangeMax { get; set; }

        /// <summary>Tick spacing when set, instead of TickmarkPercentage.</summary>
        public double TickmarkInterval { get; set; }

        /// <summary>Tick spacing as a percentage of the axis range.</summary>
        public double TickmarkPercentage { get; set; }

        public AxisTickStyle TickmarkStyle { get; set; }

        public bool Visible { get; set; }
    }

    public class AxisAppearance
    {
        private readonly AxisItem _x = new AxisItem();
        private readonly AxisItem _x2 = new AxisItem();
        private readonly AxisItem _y = new AxisItem();
        private readonly AxisItem _y2 = new AxisItem();
        private readonly AxisItem _z = new AxisItem();
        private readonly AxisItem _z2 = new AxisItem();

        /// <summary>Fill of the plot area.</summary>
        public Color BackColor { get; set; }

        public AxisItem X { get { return _x; } }

        public AxisItem X2 { get { return _x2; } }

        public AxisItem Y { get { return _y; } }

        public AxisItem Y2 { get { return _y2; } }

        public AxisItem Z { get { return _z; } }

        public AxisItem Z2 { get { return _z2; } }
    }

    public class BorderAppearance
    {
        public BorderAppearance()
        {
            Color = Color.Gray;
            Thickness = 1;
        }

        public Color Color { get; set; }

        public int Thickness { get; set; }
    }

    public class SkinAppearance
    {
        private readonly PaintElementCollection _pes = new PaintElementCollection();

        /// <summary>The paint elements used in turn for the data.</summary>
        public PaintElementCollection PEs
        {
            get { return _pes; }
        }

        /// <summary>True: each data row takes the next paint element; false: each data column.</summary>
        public bool ApplyRowWise { get; set; }
    }

    public class ColorAppearance
    {
        private readonly SkinAppearance _skin = new SkinAppearance();

        public ColorAppearance()
        {
            AlphaLevel = 255;
            ColorBegin = Color.SteelBlue;
            ColorEnd = Color.Gold;
        }

        public byte AlphaLevel { get; set; }

        /// <summary>First colour of the CustomLinear model, which runs to ColorEnd.</summary>
        public Color ColorBegin { get; set; }

        public Color ColorEnd { get; set; }

        public ColorModels ModelStyle { get; set; }

        /// <summary>The paint elements of the CustomSkin model.</summary>
        public SkinAppearance Skin
        {
            get { return _skin; }
        }

        /// <summary>The paint for data element <paramref name="index"/> of <paramref name="count"/>.</summary>
        internal PaintElement GetPaintElement(int index, int count)
        {
            if (ModelStyle == ColorModels.CustomSkin && _skin.PEs.Count > 0)
            {
                return _skin.PEs[index % _skin.PEs.Count];
            }
            double t = count > 1 ? (double)index / (count - 1) : 0;
            Color color = Color.FromArgb(
                (int)(ColorBegin.R + (ColorEnd.R - ColorBegin.R) * t),
                (int)(ColorBegin.G + (ColorEnd.G - ColorBegin.G) * t),
                (int)(ColorBegin.B + (ColorEnd.B - ColorBegin.B) * t));
            return new PaintElement { Fill = color, Stroke = Color.Transparent };
        }
    }

    /// <summary>Series of a composite chart; the stand-in draws BarChart and PieChart only, from
    /// the chart's own Series or DataSource.</summary>
    public class CompositeChartAppearance
    {
        private readonly SeriesCollection _series;

        internal CompositeChartAppearance(System.Windows.Forms.Control owner)
        {
            _series = new SeriesCollection(owner);
        }

        public SeriesCollection Series
        {
            get { return _series; }
        }
    }

    public class EffectsCollection
    {
        private readonly List<GradientEffect> _effects = new List<GradientEffect>();

        public void Add(GradientEffect effect)
        {
            _effects.Add(effect);
        }
    }

    public class EffectsAppearance
    {
        private readonly EffectsCollection _effects = new EffectsCollection();

        public EffectsCollection Effects
        {
            get { return _effects; }
        }
    }

    public class LegendAppearance
    {
        public LegendLocation Location { get; set; }
    }

    public class TitleAppearance
    {
        private readonly MarginsAppearance _margins = new MarginsAppearance();

        public TitleAppearance()
        {
            Visible = true;
            Extent = 20;
            HorizontalAlign = StringAlignment.Center;
        }

        /// <summary>Height, in pixels, of the title band.</summary>
        public int Extent { get; set; }

        public Font Font { get; set; }

        public StringAlignment HorizontalAlign { get; set; }

        public MarginsAppearance Margins
        {
            get { return _margins; }
        }

        public string Text { get; set; }

        public bool Visible { get; set; }
    }

    public class WinTooltipAppearance
    {
        public WinTooltipAppearance()
        {
            FormatString = "<DATA_VALUE>";
            FontColor = SystemColors.InfoText;
            HighlightFillColor = Color.DimGray;
            HighlightOutlineColor = Color.DarkGray;
        }

        public Font Font { get; set; }

        public Color FontColor { get; set; }

        /// <summary>Tooltip text, with &lt;ITEM_LABEL&gt;, &lt;SERIES_LABEL&gt;, &lt;DATA_VALUE&gt;
        /// and &lt;DATA_VALUE:format&gt; replaced by the element's values.</summary>
        public string FormatString { get; set; }

        public Color HighlightFillColor { get; set; }

        public Color HighlightOutlineColor { get; set; }

        /// <summary>Background of the tooltip (its Fill).</summary>
        public PaintElement PE { get; set; }
    }
}
