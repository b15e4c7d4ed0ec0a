/*
 * Declares a dual COM interface with one read-write property, DomAttributes. Its getter and setter
 * both forward to the COM object and carry the attribute map as an interface pointer under DispId
 * 100.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Drarovex.Interop.XConvert
{
    [Guid("AC05B7FE-6ECA-484F-9E7A-B409F23EF5A2"), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface IAttributesBase
    {
        [DispId(100)]
        NamedNodeMap DomAttributes
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(100)][return: MarshalAs(UnmanagedType.Interface)]
            get;
            [param: MarshalAs(UnmanagedType.Interface), In]
            [DispId(100), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    }
}
