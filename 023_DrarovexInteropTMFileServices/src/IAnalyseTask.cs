namespace Drarovex.Interop.TMFileServices
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Analysis task; its DispIds 1 to 4 and 7 repeat ICleanupTask's member for member, so the two
    /// can be driven by the same sequence of calls.
    /// </summary>
    [Guid("17F564D3-4069-4FCE-A946-79526AEA2F5E")]
    [TypeLibType((short) 4304)]
    [ComImport]
    public interface IAnalyseTask : ITask
    {
        /// <summary>
        /// Open the memory before Execute. Password is optional and TargetLocale defaults to 0 when
        /// it is omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1)]
        void OpenTranslationMemory([In, MarshalAs(UnmanagedType.BStr)] string Location, [In, MarshalAs(UnmanagedType.BStr)] string UserId, [In] tmaTmAccessMode Mode, [In, MarshalAs(UnmanagedType.BStr), Optional] string Password, [In] int TargetLocale = 0);
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CloseTranslationMemory();
        /// <summary>
        /// By default both the document list and the settings are written; pass another
        /// tmfsTaskSaveOption to write only part of them.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Save([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] tmfsTaskSaveOption newVal = tmfsTaskSaveOption.tmfsTaskSaveDocumentsAndSettings);
        /// <summary>
        /// Mirrors Save: by default both documents and settings are read back from FileName.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Load([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] tmfsTaskLoadOption newVal = tmfsTaskLoadOption.tmfsTaskLoadDocumentsAndSettings);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(7)]
        void Execute();
    }
}
