// Stand-in for the commercial control suite's chart enums (Infragistics.UltraChart.Shared.Styles),
// with the values that the program's chart settings use.
namespace Infragistics.UltraChart.Shared.Styles
{
    public enum ChartType
    {
        BarChart,
        PieChart
    }

    public enum AxisLabelLayoutBehaviors
    {
        Auto
    }

    public enum AxisRangeType
    {
        Automatic,
        Custom
    }

    public enum AxisTickStyle
    {
        Smart
    }

    public enum ColorModels
    {
        CustomLinear,
        CustomSkin
    }

    public enum GradientStyle
    {
        Horizontal,
        HorizontalCenter
    }

    public enum LegendLocation
    {
        Right,
        Top,
        Bottom
    }

    public enum LineDrawStyle
    {
        Solid,
        Dot
    }

    public enum PaintElementType
    {
        None,
        Gradient
    }

    public enum TextOrientation
    {
        Horizontal,
        VerticalLeftFacing
    }
}

namespace Infragistics.UltraChart.Shared.Events
{
    using System;

    public delegate void ChartDataClickedEventHandler(object sender, ChartDataEventArgs e);

    /// <summary>The data element that was clicked.</summary>
    public class ChartDataEventArgs : EventArgs
    {
        public ChartDataEventArgs(int dataRow, int dataColumn, double dataValue)
        {
            DataRow = dataRow;
            DataColumn = dataColumn;
            DataValue = dataValue;
        }

        public int DataRow { get; private set; }

        public int DataColumn { get; private set; }

        public double DataValue { get; private set; }
    }
}
