/*
 * Declares the managed view of a COM raw element node that carries body text. It restates the
 * shared node members and exposes the underlying DOM element. It adds methods that insert text,
 * translation units and two kinds of tag elements before a reference node, and others that apply
 * formatting or build a translation unit from a firstChild and lastChild node pair. All calls go
 * straight through to the COM object, so argument checks and the effects of edits happen on that
 * side.
 */
namespace Drarovex.Interop.XConvert
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// As on IProcessingInstructionNode, the Guid and TypeLibType values must match the type
    /// library. Members are called through slots in declaration order, so the shared members must
    /// stay first and in this sequence.
    /// </summary>
    [ComImport]
    [TypeLibType(4304)]
    [Guid("E1099BB1-9365-11D5-88E9-00B0D0777F8B")]
    public interface IRawElement : IBodyTextContent
    {
        /// <summary>
        /// The restated base members use the same DispIds, 1000 to 1016 and 1030 to 1033, as
        /// IProcessingInstructionNode, so a late-bound caller reaches the same member by number on
        /// both interfaces.
        /// </summary>
        [DispId(1000)]
        Node DomNode { [MethodImpl(MethodImplOptions.InternalCall), DispId(1000)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1001)]
        ttNodeType Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(1001)] get; }
        [DispId(1002)]
        IDrarovexTagNode Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(1002)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1003)]
        IDrarovexTagNodeList Children { [MethodImpl(MethodImplOptions.InternalCall), DispId(1003)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1004)]
        IDrarovexTagDocument Document { [MethodImpl(MethodImplOptions.InternalCall), DispId(1004)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1005)]
        string Text { [MethodImpl(MethodImplOptions.InternalCall), DispId(1005)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(1006)]
        int SiblingsBefore { [MethodImpl(MethodImplOptions.InternalCall), DispId(1006)] get; }
        [DispId(1007)]
        IDrarovexTagNode lastChild { [MethodImpl(MethodImplOptions.InternalCall), DispId(1007)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1008)]
        IDrarovexTagNode firstChild { [MethodImpl(MethodImplOptions.InternalCall), DispId(1008)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1030)]
        int StartParagraph { [MethodImpl(MethodImplOptions.InternalCall), DispId(1030)] get; }
        [DispId(1031)]
        int StartOffset { [MethodImpl(MethodImplOptions.InternalCall), DispId(1031)] get; }
        [DispId(1032)]
        int EndParagraph { [MethodImpl(MethodImplOptions.InternalCall), DispId(1032)] get; }
        [DispId(1033)]
        int EndOffset { [MethodImpl(MethodImplOptions.InternalCall), DispId(1033)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1011)]
        void RemoveFromParent();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1012)]
        void WrapWithNode([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Wrapper);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1013)]
        void UnwrapChildren();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1014)]
        bool IsAncestorOf([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode PotentialChild);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1015)] [return: MarshalAs(UnmanagedType.Interface)]
        IDrarovexTagNodeList GetNodesByType([In] ttNodeType Type);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1016)]
        bool IsSameAs([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Other);
        /// <summary>
        /// DomElement, DispId 100, starts the members specific to this element type and returns the
        /// underlying DOM element as a COM interface pointer.
        /// </summary>
        [DispId(100)]
        Element DomElement { [MethodImpl(MethodImplOptions.InternalCall), DispId(100)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Only TagText is required. A C# caller that omits the rest passes null for Reference and
        /// DisplayText and the Undefined member of each enum; for example, a call with just TagText
        /// sends ttTagType.ttTagTypeUndefined as Type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(91)] [return: MarshalAs(UnmanagedType.Interface)]
        IUtElement InsertUtBefore([In, MarshalAs(UnmanagedType.BStr)] string TagText, [In, Optional, DefaultParameterValue(null), MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Reference, [In, Optional, MarshalAs(UnmanagedType.BStr)] string DisplayText, [In] ttTagType Type = ttTagType.ttTagTypeUndefined, [In] ttTagClass Class = ttTagClass.ttTagClassUndefined, [In] ttTagEdge LeftEdge = ttTagEdge.ttTagEdgeUndefined, [In] ttTagEdge RightEdge = ttTagEdge.ttTagEdgeUndefined, [In] ttTagStyle Style = ttTagStyle.ttTagStyleUndefined);
        /// <summary>
        /// Takes an existing IDfElement and returns a result of the same interface type; an omitted
        /// Reference arrives as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(90)] [return: MarshalAs(UnmanagedType.Interface)]
        IDfElement InsertDfBefore([In, MarshalAs(UnmanagedType.Interface)] IDfElement Df, [In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Reference = null);
        /// <summary>
        /// The firstChild and lastChild parameters share names with the properties of the same
        /// names. Omitted arguments arrive as fixed values: Font and BaseOffset as null, Size and
        /// Colour as 0, and Position and each tt3State flag as its Undefined member. Colour is
        /// carried as a uint under the stdole.OLE_COLOR alias.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(92)] [return: MarshalAs(UnmanagedType.Interface)]
        IDfElement ApplyDf([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode firstChild, [In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode lastChild, [In, Optional, MarshalAs(UnmanagedType.BStr)] string Font, [In, Optional, DefaultParameterValue((short)0)] short Size, [In, Optional, ComAliasName("stdole.OLE_COLOR")] uint Colour, [In, Optional, DefaultParameterValue(ttTextPosition.ttTextPositionUndefined)] ttTextPosition Position, [In, Optional, DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State Bold, [In, Optional, DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State Italic, [In, Optional, DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State Underline, [In, Optional, DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State Strikethrough, [In, Optional, DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State SmallCaps, [In, Optional, DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State Emboss, [In, Optional, DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State Shadow, [In, Optional, MarshalAs(UnmanagedType.BStr)] string BaseOffset);
        /// <summary>
        /// Takes the same node pair as ApplyDf but reads all formatting from a single
        /// IFormattingChange object instead of separate arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(93)] [return: MarshalAs(UnmanagedType.Interface)]
        IDfElement ApplyFormattingChange([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode firstChild, [In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode lastChild, [In, MarshalAs(UnmanagedType.Interface)] IFormattingChange Formatting);
        /// <summary>
        /// Text is passed as a BSTR, and a C# caller that omits Reference passes null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(80)] [return: MarshalAs(UnmanagedType.Interface)]
        ITextNode InsertTextBefore([In, MarshalAs(UnmanagedType.BStr)] string Text, [In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Reference = null);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(50)] [return: MarshalAs(UnmanagedType.Interface)]
        ITuElement InsertTuBefore([In, MarshalAs(UnmanagedType.Interface)] ITuElement NewTu, [In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Reference = null);
        /// <summary>
        /// Takes a node pair like ApplyDf. Omitted arguments arrive as TargetLang null,
        /// MatchPercent 0, Origin ttTuOriginUndefined and CopySourceToTarget true, the one default
        /// here that is neither zero, null nor Undefined.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(51)] [return: MarshalAs(UnmanagedType.Interface)]
        ITuElement MakeTranslationUnit([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode firstChild, [In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode lastChild, [In, Optional, MarshalAs(UnmanagedType.BStr)] string TargetLang, [In] int MatchPercent = 0, [In] ttTuOrigin Origin = ttTuOrigin.ttTuOriginUndefined, [In] bool CopySourceToTarget = true);
    }
}
