/*
 * Declares a dual COM interface that exposes one node through both a DOM view (DomNode,
 * DomElement) and a tag-tree view (Parent, Children, Document, child links). It also offers
 * read-only paragraph and offset positions and tree-editing calls. Every member is an InternalCall
 * stub forwarded to the COM object. Members are restated in full because an imported interface
 * does not inherit vtable slots from IElementBase, so slot positions come from declaration order.
 * The DispIds, listed out of numeric order, govern only late-bound calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Drarovex.Interop.XConvert
{
    /// <summary>
    /// FHidden keeps this interface out of type browsers, and FNonExtensible limits its dispatch
    /// surface to the members declared here.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden), Guid("E1099BB2-9365-11D5-88E9-00B0D0777F8B")]
    public interface IBodyElement : IElementBase
    {
        [DispId(1000)]
        Node DomNode
        {
            [DispId(1000)][return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(1001)]
        ttNodeType Type
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1001)]
            get;
        }

        [DispId(1002)]
        IDrarovexTagNode Parent
        {
            [DispId(1002), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1003)]
        IDrarovexTagNodeList Children
        {
            [DispId(1003), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1004)]
        IDrarovexTagDocument Document
        {
            [DispId(1004), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1005)]
        string Text
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1005), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(1006)]
        int SiblingsBefore
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1006)]
            get;
        }

        [DispId(1007)]
        IDrarovexTagNode lastChild
        {
            [DispId(1007), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1008)]
        IDrarovexTagNode firstChild
        {
            [DispId(1008), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The four position properties are read-only ints. Each read is a separate call into the
        /// COM object, and nothing is cached on the managed side.
        /// </summary>
        [DispId(1030)]
        int StartParagraph
        {
            [DispId(1030), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(1031)]
        int StartOffset
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1031)]
            get;
        }

        [DispId(1032)]
        int EndParagraph
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1032)]
            get;
        }

        [DispId(1033)]
        int EndOffset
        {
            [DispId(1033), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The editing calls return nothing, so a failure reported by the COM object reaches the
        /// caller only as a managed exception built from its HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1011)]
        void RemoveFromParent();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1012)]
        void WrapWithNode([MarshalAs(UnmanagedType.Interface), In] IDrarovexTagNode Wrapper);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1013)]
        void UnwrapChildren();
        /// <summary>
        /// IsAncestorOf and IsSameAs return bools marshaled as VARIANT_BOOL, and their node
        /// argument crosses as an interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1014)]
        bool IsAncestorOf([MarshalAs(UnmanagedType.Interface), In] IDrarovexTagNode PotentialChild);
        /// <summary>
        /// GetNodesByType passes the ttNodeType value across as its underlying integer and returns
        /// the matching list as an interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1015), MethodImpl(MethodImplOptions.InternalCall)]
        IDrarovexTagNodeList GetNodesByType([In] ttNodeType Type);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1016)]
        bool IsSameAs([MarshalAs(UnmanagedType.Interface), In] IDrarovexTagNode Other);
        /// <summary>
        /// DomElement uses DispId 100, well below the 1000-range IDs above, yet sits after them in
        /// vtable order. Moving it would shift the slots of BodyType and Raw.
        /// </summary>
        [DispId(100)]
        Element DomElement
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(100)][return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1)]
        ttBodyType BodyType
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
        }

        /// <summary>
        /// Raw is the only read-write property in this interface, and its setter hands the new
        /// IRawElement over as an interface pointer.
        /// </summary>
        [DispId(3)]
        IRawElement Raw
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)][return: MarshalAs(UnmanagedType.Interface)]
            get;
            [param: MarshalAs(UnmanagedType.Interface), In]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            set;
        }
    }
}
