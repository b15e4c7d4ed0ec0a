/*
 * Delegate matching _IApplicationEvents.OnCancelPreviewSource, taking the Document.
 * ComVisible(false) hides it from COM.
 */
namespace Drarovex.Interop.TagEditor {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IApplicationEvents_OnCancelPreviewSourceEventHandler([In, MarshalAs(UnmanagedType.Interface)] Document Document);
}
