namespace Drarovex.Interop.TMFileServices
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Per-document results. Each method takes a category enum of its own family and returns a
    /// TaskCategoryResult for that category, so pass the enum that belongs to the task that ran.
    /// </summary>
    [Guid("0CE1C43F-A577-4E23-975D-6873B15BB16D")]
    [TypeLibType((short) 4304)]
    [ComImport]
    public interface IDocument
    {
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TaskCategoryResult AnalyseResults([In] tmfsAnalyseCategory Category);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TaskCategoryResult TranslateResults([In] tmfsTranslateCategory Category);
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TaskCategoryResult CleanupResults([In] tmfsCleanupCategory Category);
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TaskCategoryResult SegmentResults([In] tmfsSegmentCategory Category);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TaskCategoryResult WordCountResults([In] tmfsWordCountCategory Category);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(12)]
        TaskCategoryResult UpdateTmResults([In] tmfsUpdateTmCategory Category);
    }
}
