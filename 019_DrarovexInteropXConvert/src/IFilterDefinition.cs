using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
namespace Drarovex.Interop.XConvert
{
    /// <summary>
    /// IFilterDefinition
    /// </summary>

    [ComImport, Guid("A44EAC92-3E5C-4EED-B871-2016753D2775"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType((short)4304)]
    public interface IFilterDefinition
    {
        /// <summary>
        /// The first two DispIds match IFileTypeDefinition, but the two interfaces are separate COM
        /// types and cannot be cast to each other.
        /// </summary>
        [DispId(1)]
        string FileTypeName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(2)]
        string FileFilterRegularExpression { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(3)]
        string Id { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// The path is whatever string the COM side reports.
        /// </summary>
        [DispId(4)]
        string FilePath { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
