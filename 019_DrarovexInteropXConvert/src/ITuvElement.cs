/*
 * Declares a COM interface that managed code uses to call a native object in a tag node tree, with
 * no managed implementation. The native side answers every call: it covers node navigation, text
 * and position queries, tree edits, and inserting or formatting child content. Each property or
 * method returns or accepts other interop interfaces marshalled as COM interface pointers, and
 * strings travel as BSTRs. Member order and DispIds must match the native type library, because
 * calls use vtable slots in declaration order, and late-bound callers use the DispIds.
 */
namespace Drarovex.Interop.XConvert
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid makes the runtime create a wrapper for the native object. Casting a
    /// COM object to this interface succeeds only if the object answers QueryInterface for this
    /// Guid.
    /// </summary>
    [ComImport, TypeLibType(0x10d0), Guid("E1099BAF-9365-11D5-88E9-00B0D0777F8B")]
    public interface ITuvElement : ISegmentTextContent
    {
        /// <summary>
        /// Getters have no managed body: InternalCall hands each call to the runtime, which
        /// forwards it to the native vtable slot. A failing HRESULT from the native side surfaces
        /// as a managed exception rather than a return code.
        /// </summary>
        [DispId(0x3e8)]
        Node DomNode
        {
            [return: MarshalAs(UnmanagedType.Interface)] [DispId(0x3e8), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(0x3e9)]
        ttNodeType Type { [DispId(0x3e9), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x3ea)]
        IDrarovexTagNode Parent { [DispId(0x3ea), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x3eb)]
        IDrarovexTagNodeList Children { [DispId(0x3eb), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x3ec)]
        IDrarovexTagDocument Document { [DispId(0x3ec), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// The BSTR returned by the native side is copied into a managed string, and the runtime
        /// frees the native buffer.
        /// </summary>
        [DispId(0x3ed)]
        string Text { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x3ed), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x3ee)]
        int SiblingsBefore { [DispId(0x3ee), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x3ef)]
        IDrarovexTagNode lastChild { [DispId(0x3ef), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x3f0)]
        IDrarovexTagNode firstChild { [DispId(0x3f0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// These four DispIds run on from 0x406 to 0x409, apart from the earlier node members. They
        /// report where the element starts and ends as paragraph and offset pairs.
        /// </summary>
        [DispId(0x406)]
        int StartParagraph { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x406)] get; }
        [DispId(0x407)]
        int StartOffset { [DispId(0x407), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x408)]
        int EndParagraph { [DispId(0x408), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x409)]
        int EndOffset { [DispId(0x409), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x3f3), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveFromParent();
        [DispId(0x3f4), MethodImpl(MethodImplOptions.InternalCall)]
        void WrapWithNode([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Wrapper);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f5)]
        void UnwrapChildren();
        /// <summary>
        /// With no MarshalAs, a bool in a COM interface method marshals as VARIANT_BOOL, so any
        /// nonzero native value reads as true.
        /// </summary>
        [DispId(0x3f6), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsAncestorOf([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode PotentialChild);
        /// <summary>
        /// The parameter named Type hides the Type property only inside this signature. It selects
        /// which node kind the returned list holds.
        /// </summary>
        [DispId(0x3f7), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        IDrarovexTagNodeList GetNodesByType([In] ttNodeType Type);
        [DispId(0x3f8), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsSameAs([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Other);
        [DispId(100)]
        Element DomElement { [DispId(100), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Optional parameters let callers pass only the tag text. Reference defaults to null, and
        /// each enum falls back to its Undefined member, so the native side receives Undefined for
        /// every attribute not given.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5b)]
        IUtElement InsertUtBefore([In, MarshalAs(UnmanagedType.BStr)] string TagText, [In, Optional, DefaultParameterValue(null), MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Reference, [In, Optional, MarshalAs(UnmanagedType.BStr)] string DisplayText, [In] ttTagType Type = ttTagType.ttTagTypeUndefined, [In] ttTagClass Class = ttTagClass.ttTagClassUndefined, [In] ttTagEdge LeftEdge = ttTagEdge.ttTagEdgeUndefined, [In] ttTagEdge RightEdge = ttTagEdge.ttTagEdgeUndefined, [In] ttTagStyle Style = ttTagStyle.ttTagStyleUndefined);
        [DispId(90), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        IDfElement InsertDfBefore([In, MarshalAs(UnmanagedType.Interface)] IDfElement Df, [In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Reference = null);
        /// <summary>
        /// Every formatting argument after lastChild is optional. Size defaults to 0, and each
        /// tt3State defaults to tt3StateUndefined, so the native side gets Undefined for each
        /// attribute the caller omits. Colour is typed as stdole OLE_COLOR and carried as an
        /// unsigned 32-bit value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5c)] [return: MarshalAs(UnmanagedType.Interface)]
        IDfElement ApplyDf([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode firstChild, [In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode lastChild, [In, Optional, MarshalAs(UnmanagedType.BStr)] string Font, [In, Optional, DefaultParameterValue((short) 0)] short Size, [ComAliasName("stdole.OLE_COLOR"), In, Optional] uint Colour, [In, Optional, DefaultParameterValue(ttTextPosition.ttTextPositionUndefined)] ttTextPosition Position, [In, Optional, DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State Bold, [DefaultParameterValue(tt3State.tt3StateUndefined), Optional, In] tt3State Italic, [In, DefaultParameterValue(tt3State.tt3StateUndefined), Optional] tt3State Underline, [In, DefaultParameterValue(tt3State.tt3StateUndefined), Optional] tt3State Strikethrough, [Optional, DefaultParameterValue(tt3State.tt3StateUndefined), In] tt3State SmallCaps, [Optional, In, DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State Emboss, [Optional, In, DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State Shadow, [In, Optional, MarshalAs(UnmanagedType.BStr)] string BaseOffset);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5d)] [return: MarshalAs(UnmanagedType.Interface)]
        IDfElement ApplyFormattingChange([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode firstChild, [In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode lastChild, [In, MarshalAs(UnmanagedType.Interface)] IFormattingChange Formatting);
        /// <summary>
        /// Reference defaults to null when omitted. The text is passed as a BSTR, and the new text
        /// node comes back as an interface pointer.
        /// </summary>
        [DispId(80), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        ITextNode InsertTextBefore([In, MarshalAs(UnmanagedType.BStr)] string Text, [MarshalAs(UnmanagedType.Interface), In] IDrarovexTagNode Reference = null);
        /// <summary>
        /// DispId 1 is the lowest id in this interface, set apart from the node members that begin
        /// at 0x3e8.
        /// </summary>
        [DispId(1)]
        ITuvAttributes attributes { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
