/*
 * Wraps a COM collection of paragraph style names that can be enumerated, changed one name at a
 * time, cleared, and read from or written to a file. The runtime forwards each member to the COM
 * object and marshals names and file paths as BSTRs. Unlike the task classes it carries no
 * FCanCreate flag.
 */
namespace Drarovex.Interop.TMFileServices
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("CD497844-0DF0-4BF6-99E4-FC3206ECE13E"), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class NonTranslatableParagraphsClass : INonTranslatableParagraphs, NonTranslatableParagraphs, IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard new-enum slot. The custom marshaler turns the server's
        /// IEnumVARIANT into an IEnumerator so that foreach works, and TypeLibFunc 1 marks the
        /// member as restricted.
        /// </summary>
        [TypeLibFunc((short) 1), DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.BStr)] string ParagraphStyle);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern void Remove([In, MarshalAs(UnmanagedType.BStr)] string ParagraphStyle);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Clear();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.BStr)] string FileName);
    }
}
