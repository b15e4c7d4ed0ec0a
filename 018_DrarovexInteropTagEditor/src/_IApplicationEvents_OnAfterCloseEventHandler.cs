namespace Drarovex.Interop.TagEditor {
    using System.Runtime.InteropServices;

    /// <summary>
    /// Delegate for the event raised after a document is closed; only its file name is left.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IApplicationEvents_OnAfterCloseEventHandler([In, MarshalAs(UnmanagedType.BStr)] string FileName);
}
