/*
 * Parameterless delegate matching _IApplicationEvents.OnQuit. ComVisible(false) hides it from COM.
 */
namespace Drarovex.Interop.TagEditor {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IApplicationEvents_OnQuitEventHandler();
}
