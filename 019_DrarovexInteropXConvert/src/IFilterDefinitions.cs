using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
namespace Drarovex.Interop.XConvert
{
    /// <summary>
    /// IFilterDefinitions
    /// </summary>

    [ComImport, Guid("B5BDF646-0CCD-4715-BB71-DF0B1077BD4D"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType((short)4304)]
    public interface IFilterDefinitions : IEnumerable
    {
        /// <summary>
        /// The index is marshalled as a VARIANT and DispId 0 marks the default member. What a given
        /// index type selects is up to the COM side.
        /// </summary>
        [IndexerName("item")]
        [DispId(0)]
        IFilterDefinition this[[In, MarshalAs(UnmanagedType.Struct)] object index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1)]
        int count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
        /// <summary>
        /// The same new-enum pattern as IFileTypeDefinitions. Its slot sits after count, so keep it
        /// in this place.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4), TypeLibFunc((short)1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// TypeLibFunc 0x41 marks this restricted and hidden, so script clients do not see it. It
        /// still holds a vtable slot and must stay declared.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5), TypeLibFunc(0x41)]
        void Detach();
    }
}
