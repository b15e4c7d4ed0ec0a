/*
 * Delegate matching _IApplicationEvents.OnAfterOpen, taking the Document. ComVisible(false) hides
 * it from COM.
 */
namespace Drarovex.Interop.TagEditor {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IApplicationEvents_OnAfterOpenEventHandler([In, MarshalAs(UnmanagedType.Interface)] Document Document);
}
