namespace Drarovex.Filters.PlugIns.Excel.InternalSettings
{
    /// <summary>
    /// Names the orderings for shapes in a group, by row or by column, starting from either top
    /// corner.
    /// </summary>
    internal enum ShapesInGroupOrder
    {
        Default = 0,
        TopLeftBottomRightByRow,
        TopRightBottomLeftByRow,
        TopLeftBottomRightByCol,
        TopRightBottomLeftByCol,
    }
}
