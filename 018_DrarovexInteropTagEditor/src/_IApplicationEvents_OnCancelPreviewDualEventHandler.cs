/*
 * Delegate matching _IApplicationEvents.OnCancelPreviewDual, taking the Document.
 * ComVisible(false) hides it from COM.
 */
namespace Drarovex.Interop.TagEditor {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IApplicationEvents_OnCancelPreviewDualEventHandler([In, MarshalAs(UnmanagedType.Interface)] Document Document);
}
