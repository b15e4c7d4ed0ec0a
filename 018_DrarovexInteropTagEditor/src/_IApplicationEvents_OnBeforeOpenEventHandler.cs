/*
 * Delegate matching _IApplicationEvents.OnBeforeOpen. Its only parameter is pCancel, which every
 * handler must assign.
 */
namespace Drarovex.Interop.TagEditor {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IApplicationEvents_OnBeforeOpenEventHandler(out bool pCancel);
}
