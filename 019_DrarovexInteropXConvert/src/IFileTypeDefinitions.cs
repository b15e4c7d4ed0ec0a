using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
namespace Drarovex.Interop.XConvert
{
    /// <summary>
    /// IFileTypeDefinitions
    /// </summary>

    [ComImport, Guid("7F45F8C5-1C51-4D0A-BAE2-3FDDA143C8A2"), TypeLibType((short)4304), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFileTypeDefinitions : IEnumerable
    {
        /// <summary>
        /// The index goes in as a VARIANT, so an int or a string can be passed through one member.
        /// DispId 0 makes this the default member for late-bound callers.
        /// </summary>
        [IndexerName("item")]
        [DispId(0)]
        IFileTypeDefinition this[[In, MarshalAs(UnmanagedType.Struct)] object index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1)]
        int count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
        /// <summary>
        /// DispId -4 is the standard COM new-enum member. The custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator, so foreach works on this collection. The 'new' modifier
        /// hides IEnumerable.GetEnumerator so this COM slot is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4), TypeLibFunc(1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
}
