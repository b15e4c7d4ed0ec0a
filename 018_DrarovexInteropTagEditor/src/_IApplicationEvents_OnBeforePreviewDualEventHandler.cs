/*
 * Delegate matching _IApplicationEvents.OnBeforePreviewDual. A handler receives the Document and
 * must assign pCancel before returning.
 */
namespace Drarovex.Interop.TagEditor {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IApplicationEvents_OnBeforePreviewDualEventHandler([In, MarshalAs(UnmanagedType.Interface)] Document Document, out bool pCancel);
}
