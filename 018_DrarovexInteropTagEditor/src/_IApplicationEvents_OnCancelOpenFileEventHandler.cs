namespace Drarovex.Interop.TagEditor {
    using System.Runtime.InteropServices;

    /// <summary>
    /// Delegate for the event raised when opening a named file was cancelled.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IApplicationEvents_OnCancelOpenFileEventHandler([In, MarshalAs(UnmanagedType.BStr)] string FileName);
}
