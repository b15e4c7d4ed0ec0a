/*
 * Delegate matching _IApplicationEvents.OnAfterSaveBilingual, taking the Document.
 * ComVisible(false) hides it from COM.
 */
namespace Drarovex.Interop.TagEditor {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IApplicationEvents_OnAfterSaveBilingualEventHandler([In, MarshalAs(UnmanagedType.Interface)] Document Document);
}
