namespace Drarovex.Interop.TagEditor {
    using System.Runtime.InteropServices;

    /// <summary>
    /// Delegate for the event raised before a named file is opened; setting pCancel stops the open.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IApplicationEvents_OnBeforeOpenFileEventHandler([In, MarshalAs(UnmanagedType.BStr)] string FileName, out bool pCancel);
}
