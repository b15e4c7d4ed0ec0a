/*
 * Delegate with the same parameters as _IApplicationEvents.OnAfterHideMessage. ComVisible(false)
 * keeps it hidden from COM clients.
 */
namespace Drarovex.Interop.TagEditor {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IApplicationEvents_OnAfterHideMessageEventHandler([In, MarshalAs(UnmanagedType.Interface)] MessageView MessageView, [In, MarshalAs(UnmanagedType.Interface)] Drarovex.Interop.MessageCollection.Message Message);
}
