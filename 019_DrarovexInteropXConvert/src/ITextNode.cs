/*
 * Declares the managed view of a hidden COM dual interface for a text node in the tagged document
 * tree. It redeclares the shared node members with the same DispIds and order as the segment
 * content interface, then adds access to the underlying DOM text, splitting by character count and
 * replacing the text. Every call goes straight to the native object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using stdole;

namespace Drarovex.Interop.XConvert
{
    /// <summary>
    /// FHidden only keeps the interface out of type-library browsers; casts and calls through the
    /// Guid work as for any other ComImport interface.
    /// </summary>
    [Guid("E1099BA9-9365-11D5-88E9-00B0D0777F8B")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface ITextNode : IDrarovexTagNode
    {
        /// <summary>
        /// The base node members are redeclared because a ComImport interface's vtable covers only
        /// the members listed in it. Their order fixes the slots and must match the native layout.
        /// </summary>
        [DispId(1000)]
        Node DomNode {[MethodImpl(MethodImplOptions.InternalCall)][DispId(1000)][return: MarshalAs(UnmanagedType.Interface)] get;}
        [DispId(1001)]
        ttNodeType Type {[MethodImpl(MethodImplOptions.InternalCall)][DispId(1001)] get;}
        [DispId(1002)]
        IDrarovexTagNode Parent {[MethodImpl(MethodImplOptions.InternalCall)][DispId(1002)][return: MarshalAs(UnmanagedType.Interface)] get;}
        [DispId(1003)]
        IDrarovexTagNodeList Children {[MethodImpl(MethodImplOptions.InternalCall)][DispId(1003)][return: MarshalAs(UnmanagedType.Interface)] get;}
        [DispId(1004)]
        IDrarovexTagDocument Document {[MethodImpl(MethodImplOptions.InternalCall)][DispId(1004)][return: MarshalAs(UnmanagedType.Interface)] get;}
        [DispId(1005)]
        string Text {[MethodImpl(MethodImplOptions.InternalCall)][DispId(1005)][return: MarshalAs(UnmanagedType.BStr)] get;}
        [DispId(1006)]
        int SiblingsBefore {[MethodImpl(MethodImplOptions.InternalCall)][DispId(1006)] get;}
        [DispId(1007)]
        IDrarovexTagNode lastChild {[MethodImpl(MethodImplOptions.InternalCall)][DispId(1007)][return: MarshalAs(UnmanagedType.Interface)] get;}
        [DispId(1008)]
        IDrarovexTagNode firstChild {[MethodImpl(MethodImplOptions.InternalCall)][DispId(1008)][return: MarshalAs(UnmanagedType.Interface)] get;}
        [DispId(1030)]
        int StartParagraph {[MethodImpl(MethodImplOptions.InternalCall)][DispId(1030)] get;}
        [DispId(1031)]
        int StartOffset {[MethodImpl(MethodImplOptions.InternalCall)][DispId(1031)] get;}
        [DispId(1032)]
        int EndParagraph {[MethodImpl(MethodImplOptions.InternalCall)][DispId(1032)] get;}
        [DispId(1033)]
        int EndOffset {[MethodImpl(MethodImplOptions.InternalCall)][DispId(1033)] get;}
        [DispId(1011)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveFromParent();
        [DispId(1012)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void WrapWithNode([MarshalAs(UnmanagedType.Interface), In] IDrarovexTagNode Wrapper);
        [DispId(1013)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnwrapChildren();
        [DispId(1014)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsAncestorOf([MarshalAs(UnmanagedType.Interface), In] IDrarovexTagNode PotentialChild);
        [DispId(1015)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDrarovexTagNodeList GetNodesByType([In] ttNodeType Type);
        [DispId(1016)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsSameAs([MarshalAs(UnmanagedType.Interface), In] IDrarovexTagNode Other);
        /// <summary>
        /// DispIds 1, 10 and 11 add the text-specific members in the slots after the shared node
        /// members, so they must stay last and in this order.
        /// </summary>
        [DispId(1)]
        Text DomText {[MethodImpl(MethodImplOptions.InternalCall)][DispId(1)][return: MarshalAs(UnmanagedType.Interface)] get;}
        /// <summary>
        /// Takes a character count as a 32-bit int and hands back the resulting text node as an
        /// ITextNode interface pointer.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ITextNode Split([In] int CharactersToTheLeft);
        /// <summary>
        /// The new text is passed in only, as a BSTR, and nothing is returned.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetText([MarshalAs(UnmanagedType.BStr), In] string Text);
    }
}
