/*
 * Names the orderings for visiting worksheet cells and shapes; an unset value equals Default,
 * which is zero.
 */
namespace Drarovex.Filters.PlugIns.Excel.InternalSettings
{
    internal enum CellsAndShapesOnWorksheetOrder
    {
        Default = 0,
        TopLeftBottomRightByRow,
        TopRightBottomLeftByRow,
        TopLeftBottomRightByCol,
        TopRightBottomLeftByCol,
    }
}
