/*
 * Declares a dual COM interface through which .NET code reaches a node object living outside the
 * runtime. Every accessor and method is an InternalCall stub, so each call is forwarded to the COM
 * object rather than run in managed code. Members are restated in full because an imported COM
 * interface does not inherit vtable slots from an imported base, so declaration order fixes the
 * slot layout. Strings cross as BSTRs, and nodes cross as COM interface pointers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Drarovex.Interop.XConvert
{
    /// <summary>
    /// FDual lets callers bind either through the vtable order below or late through IDispatch by
    /// DispId. FNonExtensible limits the dispatch side to these members, and FHidden keeps the type
    /// out of type browsers.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden), Guid("548309EE-1D8B-4277-B0AD-6E4721C34503")]
    public interface EntityReference : Node
    {
        [DispId(1)]
        string nodeName
        {
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(2)]
        string nodeValue
        {
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
            get;
            // nodeValue is the only property here with a setter, and the incoming string is
            // marshaled as a BSTR for the call.
            [param: MarshalAs(UnmanagedType.BStr), In]
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(3)]
        domNodeType nodeType
        {
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(4)]
        Node parentNode
        {
            [DispId(4), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(5)]
        NodeList childNodes
        {
            [DispId(5), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(6)]
        Node firstChild
        {
            [DispId(6), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(7)]
        Node lastChild
        {
            [DispId(7), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(8)]
        Node previousSibling
        {
            [DispId(8), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(9)]
        Node nextSibling
        {
            [DispId(9), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(10)]
        NamedNodeMap attributes
        {
            [DispId(10), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(11)]
        Document ownerDocument
        {
            [DispId(11), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// No member carries PreserveSig, so a failing HRESULT from the COM object surfaces as a
        /// managed exception rather than a return code. Node arguments are handed over as interface
        /// pointers, so passing null sends a null pointer.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        Node insertBefore([In][MarshalAs(UnmanagedType.Interface)] Node newChild, [MarshalAs(UnmanagedType.Interface), In] Node refChild);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        Node replaceChild([MarshalAs(UnmanagedType.Interface), In] Node newChild, [MarshalAs(UnmanagedType.Interface), In] Node oldChild);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        Node removeChild([In][MarshalAs(UnmanagedType.Interface)] Node child);
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        Node appendChild([In][MarshalAs(UnmanagedType.Interface)] Node newChild);
        /// <summary>
        /// The bool results here and in isSameNode use the COM interop default marshaling,
        /// VARIANT_BOOL, not a four-byte BOOL.
        /// </summary>
        [DispId(16), MethodImpl(MethodImplOptions.InternalCall)]
        bool hasChildNodes();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(17)][return: MarshalAs(UnmanagedType.Interface)]
        Node cloneNode([In] bool deep);
        /// <summary>
        /// DispIds 18 and 19 are skipped, so dispatch numbering is not contiguous, and a new member
        /// must not reuse a listed ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        bool isSameNode([In][MarshalAs(UnmanagedType.Interface)] Node Other);
        [DispId(21)]
        int indexInParent
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
            get;
        }
    }
}
