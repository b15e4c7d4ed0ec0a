namespace Drarovex.Filters.PlugIns.Excel.InternalSettings
{
    /// <summary>
    /// Holds the diagram shape order, either Default (zero) or Original, which is fixed at one.
    /// </summary>
    internal enum ShapesInDiagramOrder
    {
        Default = 0,
        Original = 1,
    }
}
