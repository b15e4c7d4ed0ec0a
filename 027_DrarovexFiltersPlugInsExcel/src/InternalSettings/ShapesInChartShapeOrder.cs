namespace Drarovex.Filters.PlugIns.Excel.InternalSettings
{
    /// <summary>
    /// Names the orderings for shapes inside a chart shape; the implicit values run from 0 through
    /// 4.
    /// </summary>
    internal enum ShapesInChartShapeOrder
    {
        Default = 0,
        TopLeftBottomRightByRow,
        TopRightBottomLeftByRow,
        TopLeftBottomRightByCol,
        TopRightBottomLeftByCol,
    }
}
