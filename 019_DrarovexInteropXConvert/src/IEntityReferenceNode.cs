using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
namespace Drarovex.Interop.XConvert
{
    /// <summary>
    /// An entity reference node in the HTML/XML sense.
    /// </summary>

    [ComImport, Guid("C4BE03B7-958D-11D5-88EB-00B0D0777F8B"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType((short)4304)]
    public interface IEntityReferenceNode : IDrarovexTagNode
    {
        /// <summary>
        /// These members repeat the base members in the same order as IElementBase, since vtable
        /// slots follow declaration order. Moving, removing or inserting any member shifts every
        /// later slot, so calls reach the wrong native method.
        /// </summary>
        [DispId(1000)]
        Node DomNode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1000)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Type reports the node's kind as a ttNodeType, the same enum that GetNodesByType filters
        /// by.
        /// </summary>
        [DispId(1001)]
        ttNodeType Type { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1001)] get; }
        [DispId(1002)]
        IDrarovexTagNode Parent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1002)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1003)]
        IDrarovexTagNodeList Children { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1003)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1004)]
        IDrarovexTagDocument Document { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1004)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1005)]
        string Text { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1005)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(1006)]
        int SiblingsBefore { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1006)] get; }
        /// <summary>
        /// lastChild comes before firstChild, matching ids 1007 and 1008. Swapping the two
        /// declarations swaps their slots.
        /// </summary>
        [DispId(1007)]
        IDrarovexTagNode lastChild { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1007)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1008)]
        IDrarovexTagNode firstChild { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1008)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// The four position properties, ids 1030 to 1033, sit before the methods with ids 1011 to
        /// 1016. Declaration order sets the slots, so these must not be sorted by id.
        /// </summary>
        [DispId(1030)]
        int StartParagraph { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1030)] get; }
        [DispId(1031)]
        int StartOffset { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1031)] get; }
        [DispId(1032)]
        int EndParagraph { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1032)] get; }
        [DispId(1033)]
        int EndOffset { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1033)] get; }
        /// <summary>
        /// The methods carry no MethodImpl attribute, unlike the properties. Their vtable slot
        /// still comes only from this position.
        /// </summary>
        [DispId(1011)]
        void RemoveFromParent();
        /// <summary>
        /// WrapWithNode and IsAncestorOf take any IDrarovexTagNode, so nodes obtained through
        /// Parent, firstChild or lastChild can be passed straight back.
        /// </summary>
        [DispId(1012)]
        void WrapWithNode([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Wrapper);
        [DispId(1013)]
        void UnwrapChildren();
        [DispId(1014)]
        bool IsAncestorOf([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode PotentialChild);
        [DispId(1015)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDrarovexTagNodeList GetNodesByType([In] ttNodeType Type);
        [DispId(1016)]
        bool IsSameAs([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Other);
        /// <summary>
        /// This member is the only one that differs from IElementBase. It must stay last so the
        /// repeated node members keep their slots.
        /// </summary>
        [DispId(1)]
        EntityReference DomEntityReference { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
