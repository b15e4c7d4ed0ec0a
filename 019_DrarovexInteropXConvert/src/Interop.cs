/*
 * Declares COM interop interfaces that let managed code work with native tag-tree objects through
 * runtime-callable wrappers. The first describes an element node with navigation, text-position
 * and restructuring members, and the second an attribute set holding a DOM attribute map and a
 * version string. No member has a managed body: the runtime forwards each call to the native
 * object, either early bound through the vtable or late bound through its dispatch id. The vtable
 * slots follow declaration order, not dispatch id.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Drarovex.Interop.XConvert
{
    /// <summary>
    /// The Guid must match the interface ID the native component accepts in QueryInterface, or
    /// casting a wrapper to this interface fails.
    /// </summary>
    [Guid("C4BE03B2-958D-11D5-88EB-00B0D0777F8B")]
    [ComImport]
    [TypeLibType((short)4304)]
    public interface IToolSettingsElement : IElementBase
    {
        /// <summary>
        /// Vtable slots follow this declaration order, so inserting or moving a member shifts every
        /// later slot. Note that dispatch ids 1011 to 1016 come after 1030 to 1033 in slot order.
        /// </summary>
        [DispId(1000)]
        Node DomNode
        {
            [DispId(1000)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The enum crosses the boundary as its underlying integer, so it needs no MarshalAs
        /// attribute.
        /// </summary>
        [DispId(1001)]
        ttNodeType Type
        {
            [DispId(1001)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(1002)]
        IDrarovexTagNode Parent
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(1003)]
        IDrarovexTagNodeList Children
        {
            [DispId(1003)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(1004)]
        IDrarovexTagDocument Document
        {
            [DispId(1004)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The native BSTR result is converted into a managed string by the marshaler.
        /// </summary>
        [DispId(1005)]
        string Text
        {
            [DispId(1005)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(1006)]
        int SiblingsBefore
        {
            [DispId(1006)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(1007)]
        IDrarovexTagNode lastChild
        {
            [DispId(1007)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1008)]
        IDrarovexTagNode firstChild
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1008)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// These four position properties form a start and end pair, each given as a paragraph
        /// index plus an offset.
        /// </summary>
        [DispId(1030)]
        int StartParagraph
        {
            [DispId(1030)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(1031)]
        int StartOffset
        {
            [DispId(1031)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(1032)]
        int EndParagraph
        {
            [DispId(1032)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(1033)]
        int EndOffset
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1033)]
            get;
        }

        [DispId(1011)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveFromParent();

        /// <summary>
        /// Wrapper is an in-only argument, so the native side receives its interface pointer.
        /// </summary>
        [DispId(1012)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void WrapWithNode([MarshalAs(UnmanagedType.Interface), In] IDrarovexTagNode Wrapper);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1013)]
        void UnwrapChildren();

        /// <summary>
        /// By default the bool result is marshaled as a COM VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1014)]
        bool IsAncestorOf([MarshalAs(UnmanagedType.Interface), In] IDrarovexTagNode PotentialChild);

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1015)]
        IDrarovexTagNodeList GetNodesByType([In] ttNodeType Type);

        [DispId(1016)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsSameAs([MarshalAs(UnmanagedType.Interface), In] IDrarovexTagNode Other);

        /// <summary>
        /// DomElement uses dispatch id 100 and attributes uses 1, separate from the 1000-range ids
        /// of the node members above.
        /// </summary>
        [DispId(100)]
        Element DomElement
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(100)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1)]
        IToolSettingsAttributes attributes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1)]
            get;
        }
    }

    /// <summary>
    /// Attribute-set interface; unlike the element interface, its properties can also be set.
    /// </summary>
    [Guid("B4C61921-EB5D-4A47-A44D-F123939EEB39")]
    [ComImport]
    [TypeLibType((short)4304)]
    public interface IDrarovexTagAttributes : IAttributesBase
    {
        [DispId(100)]
        NamedNodeMap DomAttributes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(100)]
            get;

            // The setter shares dispatch id 100 with the getter, as COM property get and put do,
            // and the map is passed in as an interface pointer.
            [DispId(100)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(1)]
        string version
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            get;

            // The managed string is marshaled to a BSTR for the native side.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
