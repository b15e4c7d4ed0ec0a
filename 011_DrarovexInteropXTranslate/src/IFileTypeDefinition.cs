/*
 * Describes a COM file type as a read-only pair of BSTR strings: a display name and a regular
 * expression string for matching file names.
 */
namespace Drarovex.Interop.XTranslate
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("AAA73E69-0BD1-4B3E-B08D-2CD3DF2B616B"), ComImport, TypeLibType((short) 0x10d0)]
    public interface IFileTypeDefinition
    {
        [DispId(1)]
        string FileTypeName { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(2)]
        string FileFilterRegularExpression { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
