/*
 * Holds an on/off choice for character formatting; a zero-initialized value reads as Default.
 */
namespace Drarovex.Filters.PlugIns.Excel.InternalSettings
{
    internal enum CharacterFormattingProcessing
    {
        Default = 0,
        On = 1,
        Off = 2,
    }
}
