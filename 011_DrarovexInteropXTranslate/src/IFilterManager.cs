/*
 * Entry point of the COM filter manager. FilterDefinitionsFilePath names a filter definitions
 * file, and FilterDefinitions exposes the definitions as a collection. Given a file name, the
 * manager returns either every matching definition or a single best match. SupportedFileTypes
 * returns the file type list, and LastChanged is a read-only integer.
 */
namespace Drarovex.Interop.XTranslate
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("8F63BC55-04FF-4C15-B542-CD1C2C5AF90A"), TypeLibType((short) 0x10d0)]
    public interface IFilterManager
    {
        [DispId(2)]
        IFilterDefinitions FilterDefinitions { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// This is the only writable property on the interface. Its getter and setter share
        /// dispatch id 3.
        /// </summary>
        [DispId(3)]
        string FilterDefinitionsFilePath { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(6)]
        int LastChanged { [DispId(6), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short) 0x40)] get; }
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short) 0x41)]
        void Detach();
        /// <summary>
        /// The file name crosses as a BSTR, and the COM object does the matching. .NET code sees
        /// only the returned collection or definition.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        IFilterDefinitions MatchingFilterDefinitions([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.Interface)]
        IFilterDefinition BestMatchingFilterDefinition([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        IFileTypeDefinitions SupportedFileTypes();
    }
}
