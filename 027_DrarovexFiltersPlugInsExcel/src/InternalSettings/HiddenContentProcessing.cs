/*
 * Holds an on/off choice for hidden content; a zero value reads as Default.
 */
namespace Drarovex.Filters.PlugIns.Excel.InternalSettings
{
    internal enum HiddenContentProcessing
    {
        Default = 0,
        On,
        Off,
    }
}
