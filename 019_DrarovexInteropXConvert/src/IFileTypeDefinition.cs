using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
namespace Drarovex.Interop.XConvert
{
    /// <summary>
    /// IFileTypeDefinition
    /// </summary>

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("AAA73E69-0BD1-4B3E-B08D-2CD3DF2B616B"), TypeLibType((short)4304)]
    public interface IFileTypeDefinition
    {
        /// <summary>
        /// Both properties come back as BSTRs that the marshaller turns into managed strings.
        /// </summary>
        [DispId(1)]
        string FileTypeName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// The regular expression is text from the COM side. Any compiling or matching happens
        /// wherever it is used.
        /// </summary>
        [DispId(2)]
        string FileFilterRegularExpression { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
