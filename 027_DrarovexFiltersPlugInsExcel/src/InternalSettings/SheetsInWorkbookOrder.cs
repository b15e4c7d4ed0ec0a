namespace Drarovex.Filters.PlugIns.Excel.InternalSettings
{
    /// <summary>
    /// Names the workbook sheet orderings; ByIndex is 1 and the members after it follow implicitly.
    /// </summary>
    internal enum SheetsInWorkbookOrder
    {
        Default = 0,
        ByIndex,
        WorksheetAfterChartsheet,
        ChartsheetAfterWorksheet,
    }
}
