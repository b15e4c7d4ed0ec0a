namespace Drarovex.Filters.PlugIns.Excel.InternalSettings
{
    /// <summary>
    /// Names the orderings for shapes on a chart sheet; an unset field equals Default, which is
    /// zero.
    /// </summary>
    internal enum ShapesInChartSheetOrder
    {
        Default = 0,
        TopLeftBottomRightByRow,
        TopRightBottomLeftByRow,
        TopLeftBottomRightByCol,
        TopRightBottomLeftByCol,
    }
}
