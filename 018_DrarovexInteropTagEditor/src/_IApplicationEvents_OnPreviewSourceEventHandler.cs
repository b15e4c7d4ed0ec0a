namespace Drarovex.Interop.TagEditor {
    using System.Runtime.InteropServices;

    /// <summary>
    /// Delegate for the event raised when a source preview file has been written.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IApplicationEvents_OnPreviewSourceEventHandler([In, MarshalAs(UnmanagedType.Interface)] Document Document, [In, MarshalAs(UnmanagedType.BStr)] string PreviewFileName);
}
