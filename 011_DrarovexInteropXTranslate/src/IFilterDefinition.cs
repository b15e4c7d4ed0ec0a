/*
 * Read-only COM view of one filter definition, returned as BSTR strings. It carries the same file
 * type name and file-name regular expression as a file type definition, plus an Id and a file
 * path.
 */
namespace Drarovex.Interop.XTranslate
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("A44EAC92-3E5C-4EED-B871-2016753D2775"), TypeLibType((short) 0x10d0), ComImport]
    public interface IFilterDefinition
    {
        [DispId(1)]
        string FileTypeName { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(2)]
        string FileFilterRegularExpression { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(3)]
        string Id { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(4)]
        string FilePath { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
