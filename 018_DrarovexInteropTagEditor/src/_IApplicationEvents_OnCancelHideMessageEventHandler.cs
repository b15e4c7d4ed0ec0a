/*
 * Delegate with the same parameters as _IApplicationEvents.OnCancelHideMessage, taking the view
 * and the message. ComVisible(false) hides it from COM.
 */
namespace Drarovex.Interop.TagEditor {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IApplicationEvents_OnCancelHideMessageEventHandler([In, MarshalAs(UnmanagedType.Interface)] MessageView MessageView, [In, MarshalAs(UnmanagedType.Interface)] Drarovex.Interop.MessageCollection.Message Message);
}
