/*
 * Lists the choices for files with macros; every value is explicit, so reordering members keeps
 * their numbers.
 */
namespace Drarovex.Filters.PlugIns.Excel.InternalSettings
{
    internal enum FileWithMacroProcessing
    {
        Default = 0,
        On = 1,
        Off = 2,
        DisableMacroInOpenedFile = 3,
        UseExcelSecurityLevels = 4
    }
}
