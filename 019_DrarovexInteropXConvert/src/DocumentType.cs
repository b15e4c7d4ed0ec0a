/*
 * Gives managed code typed access to a COM document-type node through a dual interface. Each
 * member is an InternalCall stub, so the runtime forwards the call to the COM object behind a
 * runtime callable wrapper. On the way it converts strings to and from BSTRs and wraps returned
 * interface pointers in managed objects. The inherited Node members are repeated first, then three
 * members of the type's own follow. Both the declaration order and each DispId must stay as they
 * are, so that vtable calls and late-bound calls reach the intended server method.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Drarovex.Interop.XConvert
{
    /// <summary>
    /// ComImport plus the Guid make a cast of a COM object to this interface issue QueryInterface
    /// for that IID; if the object does not support it, the cast throws InvalidCastException.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("088DF32F-4FB1-4B88-9089-83082F46A2F2")]
    public interface DocumentType : Node
    {
        /// <summary>
        /// COM interop lays out a vtable only from the members declared in the interface itself,
        /// not from the managed base interface. The Node members are therefore redeclared with new,
        /// in the same order, and reordering them shifts every later slot.
        /// </summary>
        [DispId(1)]
        new string nodeName
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(2)]
        new string nodeValue
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The setter shares DispId 2 with the getter; late-bound callers tell them apart by
            // the property-get or property-put invoke flag, not by the id.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The enum crosses the boundary as its underlying integer, so its values must match the
        /// server's numbering.
        /// </summary>
        [DispId(3)]
        new domNodeType nodeType
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            get;
        }

        /// <summary>
        /// A returned interface pointer is wrapped in a runtime callable wrapper; a null pointer
        /// comes back as null.
        /// </summary>
        [DispId(4)]
        new Node parentNode
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(5)]
        new NodeList childNodes
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(6)]
        new Node firstChild
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(7)]
        new Node lastChild
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(8)]
        new Node previousSibling
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(9)]
        new Node nextSibling
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(10)]
        new NamedNodeMap attributes
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(11)]
        new Document ownerDocument
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new Node insertBefore([In] [MarshalAs(UnmanagedType.Interface)] Node newChild, [In] [MarshalAs(UnmanagedType.Interface)] Node refChild);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new Node replaceChild([In] [MarshalAs(UnmanagedType.Interface)] Node newChild, [In] [MarshalAs(UnmanagedType.Interface)] Node oldChild);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new Node removeChild([In] [MarshalAs(UnmanagedType.Interface)] Node child);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new Node appendChild([In] [MarshalAs(UnmanagedType.Interface)] Node newChild);

        /// <summary>
        /// In a COM interface a bool defaults to VARIANT_BOOL marshaling, not the four-byte Win32
        /// BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
        new bool hasChildNodes();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(17)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new Node cloneNode([In] bool deep);

        /// <summary>
        /// DispIds here jump from 17 to 20; each id must equal the one the server dispatches on, so
        /// the gap is kept rather than renumbered.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        new bool isSameNode([In] [MarshalAs(UnmanagedType.Interface)] Node Other);

        [DispId(21)]
        new int indexInParent
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
            get;
        }

        /// <summary>
        /// The members of the type itself begin here, after every inherited slot, and their large
        /// DispIds must match the server's exactly.
        /// </summary>
        [DispId(1610809344)]
        string name
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809344)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(1610809345)]
        NamedNodeMap entities
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809345)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1610809346)]
        NamedNodeMap notations
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809346)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
