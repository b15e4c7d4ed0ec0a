/*
 * Delegate matching _IApplicationEvents.OnBeforeSaveBilingualAs. A handler receives the Document
 * and must assign pCancel before returning.
 */
namespace Drarovex.Interop.TagEditor {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IApplicationEvents_OnBeforeSaveBilingualAsEventHandler([In, MarshalAs(UnmanagedType.Interface)] Document Document, out bool pCancel);
}
