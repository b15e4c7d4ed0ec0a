/*
 * Read-only COM collection of file type definitions that .NET code can read by index, count with
 * Count, or walk with foreach. Enumeration goes through a custom marshaler that wraps the COM
 * enumerator as an IEnumerator.
 */
namespace Drarovex.Interop.XTranslate
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("7F45F8C5-1C51-4D0A-BAE2-3FDDA143C8A2"), TypeLibType((short) 0x10d0), ComImport]
    public interface IFileTypeDefinitions : IEnumerable
    {
        /// <summary>
        /// The index is marshaled as a VARIANT, so any value can be passed. The COM object decides
        /// which index types it accepts.
        /// </summary>
        [DispId(0)]
        IFileTypeDefinition this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(-4), TypeLibFunc((short) 1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
    }
}
