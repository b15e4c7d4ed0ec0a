/*
 * COM collection of filter definitions with the same shape as the file type collection: a
 * VARIANT-keyed indexer, Count, and an enumerator bridged to IEnumerator by a custom marshaler. It
 * also exposes Detach.
 */
namespace Drarovex.Interop.XTranslate
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("B5BDF646-0CCD-4715-BB71-DF0B1077BD4D"), TypeLibType((short) 0x10d0), ComImport]
    public interface IFilterDefinitions : IEnumerable
    {
        [DispId(0)]
        IFilterDefinition this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [TypeLibFunc((short) 1), DispId(-4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        /// <summary>
        /// Detach takes no arguments and returns nothing. Its effect is defined entirely by the COM
        /// object.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short) 0x41)]
        void Detach();
    }
}
