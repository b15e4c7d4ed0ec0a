namespace Drarovex.Interop.TagEditor {
    using System.Runtime.InteropServices;

    /// <summary>
    /// Delegate for the event raised after the target file is saved under a new name.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IApplicationEvents_OnAfterSaveTargetAsEventHandler([In, MarshalAs(UnmanagedType.BStr)] string TargetFileName, [In, MarshalAs(UnmanagedType.Interface)] Document Document);
}
