namespace Drarovex.Interop.TMFileServices
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    [Guid("8F63BC55-04FF-4C15-B542-CD1C2C5AF90A")]
    [TypeLibType((short) 4304)]
    [ComImport]
    public interface IFilterManager
    {
        /// <summary>
        /// The definitions read through this property come from the file named by
        /// FilterDefinitionsFilePath.
        /// </summary>
        [DispId(2)]
        IFilterDefinitions FilterDefinitions { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(3)]
        string FilterDefinitionsFilePath { [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// TypeLibFunc 64 marks the getter as restricted; it returns only a plain int.
        /// </summary>
        [DispId(6)]
        int LastChanged { [TypeLibFunc((short) 64), DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(1)]
        [TypeLibFunc((short) 65)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Detach();
        /// <summary>
        /// Returns every definition whose pattern matches FileName; use
        /// BestMatchingFilterDefinition when a single filter is wanted.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        IFilterDefinitions MatchingFilterDefinitions([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(5)]
        IFilterDefinition BestMatchingFilterDefinition([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFileTypeDefinitions SupportedFileTypes();
    }
}
