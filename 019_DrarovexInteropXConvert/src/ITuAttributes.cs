/*
 * Declares the COM attribute interface holding DomAttributes, MatchPercent and Origin, each
 * readable and writable on the native object. It derives from IAttributesBase, but its own vtable
 * slots are only those declared here, in this order.
 */
namespace Drarovex.Interop.XConvert;

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

/// <summary>
/// Interface ITuAttributes
/// </summary>
[ComImport]
[Guid("E1099BA6-9365-11D5-88E9-00B0D0777F8B")]
[TypeLibType((short)4304)]
public interface ITuAttributes : IAttributesBase
{
    /// <summary>
    /// Property Dom Attributes
    /// </summary>
    [DispId(100)]
    NamedNodeMap DomAttributes
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        [param: In, MarshalAs(UnmanagedType.Interface)]
        set;
    }

    /// <summary>
    /// Property Match Percent
    /// </summary>
    [DispId(1)]
    int MatchPercent
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        get;
        // MatchPercent is sent as a plain int with no range check on the managed side; any limit
        // is up to the native setter.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [param: In]
        set;
    }

    /// <summary>
    /// Property Origin
    /// </summary>
    [DispId(2)]
    ttTuOrigin Origin
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [param: In]
        set;
    }
}
