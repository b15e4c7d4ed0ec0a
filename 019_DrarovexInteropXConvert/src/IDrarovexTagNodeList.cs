/*
 * Declares the COM list of tag nodes that Children and GetNodesByType return. Items are read by
 * index through the default member and counted with count. They can be enumerated with foreach
 * because the custom marshaler on GetEnumerator wraps the native enumerator as an IEnumerator.
 * DomNodeList exposes the underlying NodeList and can also be replaced.
 */
namespace Drarovex.Interop.XConvert;

using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

/// <summary>
/// Interface IDrarovexTagNodeList
/// </summary>
[ComImport]
[Guid("6EAE1743-3D64-4DA3-8AC4-6F76612DB3B9")]
[TypeLibType((short)4304)]
public interface IDrarovexTagNodeList : IEnumerable
{
    /// <summary>
    /// Property item
    /// </summary>
    [DispId(0)]
    [IndexerName("item")]
    IDrarovexTagNode this[[In, MarshalAs(UnmanagedType.Struct)] object index]
    {
        // The index crosses as a VARIANT, so the native side interprets its type and base. DispId
        // 0 makes this the default member for late-bound callers.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// Property count
    /// </summary>
    [DispId(1)]
    int count
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        get;
    }

    /// <summary>
    /// SubInterface GetEnumerator
    /// </summary>
    [DispId(-4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [TypeLibFunc((short)0x1)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    IEnumerator GetEnumerator();

    /// <summary>
    /// Property Dom Node List
    /// </summary>
    [DispId(3)]
    NodeList DomNodeList
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [param: In, MarshalAs(UnmanagedType.Interface)]
        set;
    }
}
