/*
 * Gives managed code typed access to a COM element node: its tag, its serialized text, attribute
 * reads and writes by name or by node, descendant lookup by tag, and normalization. Like the other
 * node interfaces, it repeats every Node member with new before adding its own, so the vtable
 * slots line up with the server's layout. Calls go through InternalCall stubs and a runtime
 * callable wrapper. Strings travel as BSTRs and nodes as interface pointers, and any failing
 * HRESULT is rethrown as a managed exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Drarovex.Interop.XConvert
{
    /// <summary>
    /// The Guid is the IID used when a COM object is cast to this interface; the cast fails with
    /// InvalidCastException when the object does not support it.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("1348BFD0-E430-4D3B-BB26-EBF68FCF46FB")]
    public interface Element : Node
    {
        /// <summary>
        /// These redeclarations exist because COM interop does not take vtable slots from the
        /// managed base interface; the order must match Node's exactly.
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
            // Setter and getter share DispId 2; IDispatch callers select between them with the put
            // or get invoke flag.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Marshaled as the enum's underlying integer, so the server's values must line up with
        /// domNodeType.
        /// </summary>
        [DispId(3)]
        new domNodeType nodeType
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            get;
        }

        /// <summary>
        /// The returned interface pointer is wrapped for managed use; a null pointer yields null.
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
        /// bool in a COM interface marshals as VARIANT_BOOL by default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
        new bool hasChildNodes();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(17)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new Node cloneNode([In] bool deep);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        new bool isSameNode([In] [MarshalAs(UnmanagedType.Interface)] Node Other);

        /// <summary>
        /// DispId 21 follows 20 with 18 and 19 absent; the ids must stay equal to those the server
        /// dispatches on.
        /// </summary>
        [DispId(21)]
        new int indexInParent
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
            get;
        }

        /// <summary>
        /// The members of the element itself start here, after all inherited slots, so adding
        /// members above this point would shift their vtable positions.
        /// </summary>
        [DispId(1610809344)]
        string tagName
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809344)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Read-only; the returned BSTR is converted to a managed string and then freed by the
        /// marshaler.
        /// </summary>
        [DispId(1610809345)]
        string xml
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809345)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// The name goes in as a BSTR built for the call; a null BSTR returned by the server
        /// becomes a null string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809346)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getAttribute([In] [MarshalAs(UnmanagedType.BStr)] string name);

        /// <summary>
        /// Both strings are [In] only, so the marshaler allocates their BSTRs for the call and
        /// frees them afterwards without copying anything back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809347)]
        void setAttribute([In] [MarshalAs(UnmanagedType.BStr)] string name, [In] [MarshalAs(UnmanagedType.BStr)] string value);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809348)]
        void removeAttribute([In] [MarshalAs(UnmanagedType.BStr)] string name);

        /// <summary>
        /// Returns an Attr wrapper, or null when the server hands back a null pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809349)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Attr getAttributeNode([In] [MarshalAs(UnmanagedType.BStr)] string name);

        /// <summary>
        /// A managed object passed here reaches the server as a COM interface pointer; a managed
        /// implementation rather than a wrapper would be exposed through a COM callable wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809350)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Attr setAttributeNode([In] [MarshalAs(UnmanagedType.Interface)] Attr newAttr);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809351)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Attr removeAttributeNode([In] [MarshalAs(UnmanagedType.Interface)] Attr oldAttr);

        /// <summary>
        /// The result is another wrapped COM object, so its contents come from the server on each
        /// access and are not a managed copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809352)]
        [return: MarshalAs(UnmanagedType.Interface)]
        NodeList getElementsByTagName([In] [MarshalAs(UnmanagedType.BStr)] string name);

        /// <summary>
        /// With no PreserveSig, a failing HRESULT from this void call is thrown as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809353)]
        void normalize();
    }
}
