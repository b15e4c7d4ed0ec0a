namespace Drarovex.Interop.XConvert
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A COM interface for a translation unit, implemented by the converter's COM component.
    /// Members must keep this order, because for a ComImport interface the declaration order is the
    /// vtable order. The inherited node members are declared again first because .NET does not lay
    /// out base-interface members in the vtable of a derived COM interface.
    /// </summary>
    [ComImport, Guid("E1099BB0-9365-11D5-88E9-00B0D0777F8B"), TypeLibType(0x10d0)]
    public interface ITuElement : IElementBase
    {
        /// <summary>
        /// Each DispId must match the type library. Late-bound callers dispatch by these ids, not
        /// by the member names.
        /// </summary>
        [DispId(0x3e8)]
        Node DomNode
        {
            // InternalCall leaves no managed body. The runtime routes the call through the COM
            // vtable, and the return is marshalled as an interface pointer.
            [DispId(0x3e8), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(0x3e9)]
        ttNodeType Type
        {
            [DispId(0x3e9), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(0x3ea)]
        IDrarovexTagNode Parent
        {
            [DispId(0x3ea), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(0x3eb)]
        IDrarovexTagNodeList Children
        {
            [DispId(0x3eb), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(0x3ec)]
        IDrarovexTagDocument Document
        {
            [DispId(0x3ec), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(0x3ed)]
        string Text
        {
            // Returned as a BSTR, which the marshaller turns into a managed string and frees.
            [DispId(0x3ed), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0x3ee)]
        int SiblingsBefore
        {
            [DispId(0x3ee), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(0x3ef)]
        IDrarovexTagNode lastChild
        {
            [DispId(0x3ef), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(0x3f0)]
        IDrarovexTagNode firstChild
        {
            [DispId(0x3f0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// These four ids (0x406 to 0x409) come after 0x3f0 in declaration order even though
        /// methods with lower ids follow them. The vtable follows declaration order, not id order,
        /// so do not sort by id.
        /// </summary>
        [DispId(0x406)]
        int StartParagraph
        {
            [DispId(0x406), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(0x407)]
        int StartOffset
        {
            [DispId(0x407), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(0x408)]
        int EndParagraph
        {
            [DispId(0x408), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(0x409)]
        int EndOffset
        {
            [DispId(0x409), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(0x3f3), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveFromParent();
        [DispId(0x3f4), MethodImpl(MethodImplOptions.InternalCall)]
        void WrapWithNode([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Wrapper);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f5)]
        void UnwrapChildren();
        [DispId(0x3f6), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsAncestorOf([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode PotentialChild);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f7)] [return: MarshalAs(UnmanagedType.Interface)]
        IDrarovexTagNodeList GetNodesByType([In] ttNodeType Type);
        [DispId(0x3f8), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsSameAs([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Other);
        /// <summary>
        /// DispId 100 is also used by the DOM accessors of the other interfaces. Ids only need to
        /// be unique within one interface.
        /// </summary>
        [DispId(100)]
        Element DomElement { [DispId(100), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Gives the attributes of the unit itself. ITuvElement.attributes uses the same id but
        /// returns ITuvAttributes.
        /// </summary>
        [DispId(1)]
        ITuAttributes attributes { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Source and target segments are reached through these separate properties.
        /// </summary>
        [DispId(10)]
        ITuvElement SourceTuv { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(11)]
        ITuvElement TargetTuv { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Reference defaults to null, so callers can leave it out. The marshaller then passes a
        /// null interface pointer to the component.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        ITuvElement InsertTuvBefore([In, MarshalAs(UnmanagedType.Interface)] ITuvElement Insert, [In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Reference = null);
        /// <summary>
        /// The id moves from 20 to 0x15, that is 21. The two replace methods have adjacent ids.
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        void ReplaceWithSource();
        [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)]
        void ReplaceWithTarget();
    }

    /// <summary>
    /// Attributes of one segment. DomAttributes is declared before Lang to match the vtable slot
    /// order.
    /// </summary>
    [ComImport, TypeLibType(0x10d0), Guid("4BF78811-9810-11D5-88EF-00B0D0777F8B")]
    public interface ITuvAttributes : IAttributesBase
    {
        /// <summary>
        /// This property has both a setter and a getter. The setter comes first, and that order is
        /// part of the vtable layout.
        /// </summary>
        [DispId(100)]
        NamedNodeMap DomAttributes { [DispId(100), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; [DispId(100), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// A BSTR in both directions. Here the getter is declared before the setter.
        /// </summary>
        [DispId(1)]
        string Lang { [return: MarshalAs(UnmanagedType.BStr)] [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// A single segment (source or target) holding text, tags and formatting. As with ITuElement,
    /// the inherited node members are declared again, in order, ahead of the segment-specific
    /// members.
    /// </summary>
    [ComImport, TypeLibType(0x10d0), Guid("E1099BAF-9365-11D5-88E9-00B0D0777F8B")]
    public interface ITuvElement : ISegmentTextContent
    {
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
        [DispId(0x3ed)]
        string Text { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x3ed), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x3ee)]
        int SiblingsBefore { [DispId(0x3ee), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x3ef)]
        IDrarovexTagNode lastChild { [DispId(0x3ef), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x3f0)]
        IDrarovexTagNode firstChild { [DispId(0x3f0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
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
        [DispId(0x3f6), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsAncestorOf([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode PotentialChild);
        [DispId(0x3f7), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        IDrarovexTagNodeList GetNodesByType([In] ttNodeType Type);
        [DispId(0x3f8), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsSameAs([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Other);
        [DispId(100)]
        Element DomElement { [DispId(100), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Only TagText is required. The enum parameters default to their Undefined members, and
        /// DisplayText is Optional with no default value. Parameter order must stay as declared,
        /// because COM passes positional arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5b)]
        IUtElement InsertUtBefore([In, MarshalAs(UnmanagedType.BStr)] string TagText, [In, Optional, DefaultParameterValue(null), MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Reference, [In, Optional, MarshalAs(UnmanagedType.BStr)] string DisplayText, [In] ttTagType Type = ttTagType.ttTagTypeUndefined, [In] ttTagClass Class = ttTagClass.ttTagClassUndefined, [In] ttTagEdge LeftEdge = ttTagEdge.ttTagEdgeUndefined, [In] ttTagEdge RightEdge = ttTagEdge.ttTagEdgeUndefined, [In] ttTagStyle Style = ttTagStyle.ttTagStyleUndefined);
        /// <summary>
        /// The ids 0x5a to 0x5d are declared out of numeric order. Keep the declaration order
        /// unchanged, since it fixes the vtable slots.
        /// </summary>
        [DispId(90), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        IDfElement InsertDfBefore([In, MarshalAs(UnmanagedType.Interface)] IDfElement Df, [In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Reference = null);
        /// <summary>
        /// Formatting applies to the run from firstChild to lastChild. Every tt3State argument
        /// defaults to Undefined, and Size defaults to 0. Colour is an OLE_COLOR passed as uint; it
        /// is Optional but has no DefaultParameterValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5c)] [return: MarshalAs(UnmanagedType.Interface)]
        IDfElement ApplyDf([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode firstChild, [In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode lastChild, [In, Optional, MarshalAs(UnmanagedType.BStr)] string Font, [In, Optional, DefaultParameterValue((short) 0)] short Size, [ComAliasName("stdole.OLE_COLOR"), In, Optional] uint Colour, [In, Optional, DefaultParameterValue(ttTextPosition.ttTextPositionUndefined)] ttTextPosition Position, [In, Optional, DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State Bold, [DefaultParameterValue(tt3State.tt3StateUndefined), Optional, In] tt3State Italic, [In, DefaultParameterValue(tt3State.tt3StateUndefined), Optional] tt3State Underline, [In, DefaultParameterValue(tt3State.tt3StateUndefined), Optional] tt3State Strikethrough, [Optional, DefaultParameterValue(tt3State.tt3StateUndefined), In] tt3State SmallCaps, [Optional, In, DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State Emboss, [Optional, In, DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State Shadow, [In, Optional, MarshalAs(UnmanagedType.BStr)] string BaseOffset);
        /// <summary>
        /// Applies the same kind of node range as ApplyDf, but takes the changes from one
        /// IFormattingChange object instead of separate arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5d)] [return: MarshalAs(UnmanagedType.Interface)]
        IDfElement ApplyFormattingChange([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode firstChild, [In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode lastChild, [In, MarshalAs(UnmanagedType.Interface)] IFormattingChange Formatting);
        /// <summary>
        /// Text is passed as a BSTR. Reference is optional and defaults to null.
        /// </summary>
        [DispId(80), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        ITextNode InsertTextBefore([In, MarshalAs(UnmanagedType.BStr)] string Text, [MarshalAs(UnmanagedType.Interface), In] IDrarovexTagNode Reference = null);
        /// <summary>
        /// Hides nothing from ITuElement.attributes. It shares DispId 1 but is a separate member on
        /// a separate interface.
        /// </summary>
        [DispId(1)]
        ITuvAttributes attributes { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
