/*
 * Delegate matching _IApplicationEvents.OnBeforeHideMessage. It takes the view and the message,
 * and a handler must assign pCancel before returning.
 */
namespace Drarovex.Interop.TagEditor {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IApplicationEvents_OnBeforeHideMessageEventHandler([In, MarshalAs(UnmanagedType.Interface)] MessageView MessageView, [In, MarshalAs(UnmanagedType.Interface)] Drarovex.Interop.MessageCollection.Message Message, out bool pCancel);
}
