/*
 * Delegate matching _IApplicationEvents.OnBeforeQuit. Its only parameter is pCancel, which every
 * handler must assign.
 */
namespace Drarovex.Interop.TagEditor {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IApplicationEvents_OnBeforeQuitEventHandler(out bool pCancel);
}
