/*
 * Declares the managed view of a COM dual interface for a span of segment content inside a tagged
 * document tree, so .NET callers reach the native object through either its vtable or IDispatch.
 * The runtime forwards every call to the COM object, and no member has a managed body. It combines
 * the shared node navigation and editing members with a read-only start/end paragraph-and-offset
 * range. It also has methods that insert Ut elements, Df elements and text nodes before a
 * reference node, or apply formatting across a first-to-last node run.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using stdole;

namespace Drarovex.Interop.XConvert
{
    /// <summary>
    /// ComImport with this Guid binds casts of the native object to this interface by IID, so
    /// changing the Guid makes those casts fail. FDual exposes the members on the vtable and
    /// through IDispatch, and FNonExtensible declares that no further members are dispatchable at
    /// run time.
    /// </summary>
    [Guid("E1099BAA-9365-11D5-88E9-00B0D0777F8B")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface ISegmentTextContent : IElementBase
    {
        /// <summary>
        /// The node members repeat IDrarovexTagNode's DispIds 1000–1016 so this interface can be
        /// used wherever a tag node is expected; keep them identical across all node interfaces.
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
        /// <summary>
        /// For early-bound calls the vtable slot comes from declaration order, not from the DispId.
        /// These 1011–1016 methods must therefore stay after the 1030–1033 getters and in this
        /// order, or every later slot shifts and calls reach the wrong native method.
        /// </summary>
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
        [DispId(100)]
        Element DomElement {[MethodImpl(MethodImplOptions.InternalCall)][DispId(100)][return: MarshalAs(UnmanagedType.Interface)] get;}
        /// <summary>
        /// Only TagText is required. Reference defaults to null and the five enum arguments default
        /// to their Undefined members when omitted, while DisplayText is optional with no declared
        /// default.
        /// </summary>
        [DispId(91)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IUtElement InsertUtBefore([MarshalAs(UnmanagedType.BStr), In] string TagText, [MarshalAs(UnmanagedType.Interface), In, Optional, DefaultParameterValue(null)] IDrarovexTagNode Reference, [MarshalAs(UnmanagedType.BStr), In, Optional] string DisplayText, [In] ttTagType Type = ttTagType.ttTagTypeUndefined, [In] ttTagClass Class = ttTagClass.ttTagClassUndefined, [In] ttTagEdge LeftEdge = ttTagEdge.ttTagEdgeUndefined, [In] ttTagEdge RightEdge = ttTagEdge.ttTagEdgeUndefined, [In] ttTagStyle Style = ttTagStyle.ttTagStyleUndefined);
        [DispId(90)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDfElement InsertDfBefore([MarshalAs(UnmanagedType.Interface), In] IDfElement Df, [MarshalAs(UnmanagedType.Interface), In] IDrarovexTagNode Reference = null);
        /// <summary>
        /// The tri-state style flags default to tt3StateUndefined, Position to
        /// ttTextPositionUndefined and Size to 0, so omitted attributes arrive as Undefined or zero
        /// values. Colour travels as a 32-bit OLE_COLOR.
        /// </summary>
        [DispId(92)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDfElement ApplyDf([MarshalAs(UnmanagedType.Interface), In] IDrarovexTagNode firstChild, [MarshalAs(UnmanagedType.Interface), In] IDrarovexTagNode lastChild, [MarshalAs(UnmanagedType.BStr), In, Optional] string Font, [In, Optional, DefaultParameterValue((short) 0)] short Size, [In, ComAliasName("stdole.OLE_COLOR"), Optional] uint Colour, [In, Optional, DefaultParameterValue(ttTextPosition.ttTextPositionUndefined)] ttTextPosition Position, [In, Optional, DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State Bold, [In, Optional, DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State Italic, [In, Optional, DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State Underline, [In, Optional, DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State Strikethrough, [In, Optional, DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State SmallCaps, [In, Optional, DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State Emboss, [In, Optional, DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State Shadow, [MarshalAs(UnmanagedType.BStr), In, Optional] string BaseOffset);
        /// <summary>
        /// Uses the same first-to-last node range as ApplyDf, but the attributes arrive bundled in
        /// one IFormattingChange object rather than as separate arguments.
        /// </summary>
        [DispId(93)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDfElement ApplyFormattingChange([MarshalAs(UnmanagedType.Interface), In] IDrarovexTagNode firstChild, [MarshalAs(UnmanagedType.Interface), In] IDrarovexTagNode lastChild, [MarshalAs(UnmanagedType.Interface), In] IFormattingChange Formatting);
        /// <summary>
        /// Text is marshalled in as a BSTR, and Reference is null when the caller omits it.
        /// </summary>
        [DispId(80)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ITextNode InsertTextBefore([MarshalAs(UnmanagedType.BStr), In] string Text, [MarshalAs(UnmanagedType.Interface), In] IDrarovexTagNode Reference = null);
    }
}
