namespace Drarovex.Filters.PlugIns.OfficeCore.Shared
{
    /// <summary>
    /// Underline of a formatting: none, single, not stated (DontCare), or several underlines in
    /// the selection.
    /// </summary>
    public enum UnderlineType
    {
        UnderlineNone,
        UnderlineSingle,
        UnderlineDontCare,
        UnderlineMultipleFormattingsInSelection,
    }
}
