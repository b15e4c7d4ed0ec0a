/*
 * Declares managed views of three dual COM interfaces so .NET code can call a tag-document
 * component: body-text content, CDATA section nodes and comment nodes. Each interface repeats a
 * common block of node members (DispIds 1000 to 1033) before its own members, because a ComImport
 * interface does not take vtable slots from the interfaces it names as bases. The order of
 * declarations here is the slot order the runtime calls through. Every accessor and method is
 * InternalCall with runtime code type, so the CLR forwards each call to the COM object. Nodes
 * returned by one member are passed back into others as Reference, Wrapper or range arguments.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml;

namespace Drarovex.Interop.XConvert
{
    #region Interfaces

    /// <summary>
    /// Body-text view: the first two regions repeat the common node members, then the last region
    /// adds insertion and range operations with DispIds 50 to 100, below the shared 1000 range.
    /// FDual exposes each member both by vtable slot and by IDispatch DispId, so moving a member
    /// breaks early-bound calls and changing a DispId breaks late-bound ones.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    [Guid("E1099BAB-9365-11D5-88E9-00B0D0777F8B")]
    public interface IBodyTextContent : ISegmentTextContent
    {
     #region Properties
    /// <summary>
    /// Gives the underlying document node as an interface pointer. The property and its getter
    /// carry the same DispId so both binding paths agree on the member.
    /// </summary>
    [DispId(1000)]
    Node DomNode
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1000)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    /// <summary>
    /// An enum crosses the boundary as its integer value, so this getter needs no MarshalAs.
    /// </summary>
    [DispId(1001)]
    ttNodeType Type
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1001)]
        get;
    }
    [DispId(1002)]
    IDrarovexTagNode Parent
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1002)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    /// <summary>
    /// Returns the same list type that GetNodesByType returns for a filtered search.
    /// </summary>
    [DispId(1003)]
    IDrarovexTagNodeList Children
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1003)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    [DispId(1004)]
    IDrarovexTagDocument Document
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1004)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    /// <summary>
    /// Marshalled as a BSTR, which the interop layer converts to a managed string on return.
    /// </summary>
    [DispId(1005)]
    string Text
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1005)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }
    [DispId(1006)]
    int SiblingsBefore
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1006)]
        get;
    }
    /// <summary>
    /// Keeps the lower-case name as declared; lastChild and firstChild here are read-only
    /// properties, unlike the parameters of the same names in ApplyDf and MakeTranslationUnit.
    /// </summary>
    [DispId(1007)]
    IDrarovexTagNode lastChild
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1007)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    [DispId(1008)]
    IDrarovexTagNode firstChild
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1008)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    /// <summary>
    /// StartParagraph, StartOffset, EndParagraph and EndOffset are four read-only integers giving
    /// start and end positions as paragraph and offset pairs. Their DispIds jump from 1016 to 1030,
    /// but their slots still follow declaration order.
    /// </summary>
    [DispId(1030)]
    int StartParagraph
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1030)]
        get;
    }
    [DispId(1031)]
    int StartOffset
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1031)]
        get;
    }
    [DispId(1032)]
    int EndParagraph
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1032)]
        get;
    }
    [DispId(1033)]
    int EndOffset
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1033)]
        get;
    }
    #endregion
    #region Methods
    /// <summary>
    /// Takes no arguments and returns nothing; any failure reported by the COM object surfaces as
    /// an exception in managed code.
    /// </summary>
    [DispId(1011)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void RemoveFromParent();
    /// <summary>
    /// Wrapper is an In-only interface argument, so the call does not replace the caller's
    /// reference.
    /// </summary>
    [DispId(1012)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void WrapWithNode([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Wrapper);
    [DispId(1013)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void UnwrapChildren();
    /// <summary>
    /// A bool with no MarshalAs on a COM interface method marshals as VARIANT_BOOL.
    /// </summary>
    [DispId(1014)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    bool IsAncestorOf([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode PotentialChild);
    [DispId(1015)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IDrarovexTagNodeList GetNodesByType([In] ttNodeType Type);
    /// <summary>
    /// Lets the COM object decide whether Other denotes the same node as this one.
    /// </summary>
    [DispId(1016)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    bool IsSameAs([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Other);
    #endregion
    #region Body text content
    /// <summary>
    /// Uses DispId 100, separate from the shared 1000 range, for the element-level DOM view of this
    /// content.
    /// </summary>
    [DispId(100)]
    Element DomElement
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(100)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    /// <summary>
    /// Only TagText is required. Reference defaults to null, and the four enum arguments default to
    /// their Undefined members. For example, InsertUtBefore("x") sends Reference null, DisplayText
    /// omitted, and Undefined for Type, Class, LeftEdge, RightEdge and Style. What null and
    /// Undefined mean is decided on the COM side.
    /// </summary>
    [DispId(91)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IUtElement InsertUtBefore([In, MarshalAs(UnmanagedType.BStr)] string TagText,
        [In, Optional, DefaultParameterValue(null), MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Reference,
        [In, Optional, MarshalAs(UnmanagedType.BStr)] string DisplayText,
        [In] ttTagType Type = ttTagType.ttTagTypeUndefined,
        [In] ttTagClass Class = ttTagClass.ttTagClassUndefined,
        [In] ttTagEdge LeftEdge = ttTagEdge.ttTagEdgeUndefined,
        [In] ttTagEdge RightEdge = ttTagEdge.ttTagEdgeUndefined,
        [In] ttTagStyle Style = ttTagStyle.ttTagStyleUndefined);
    /// <summary>
    /// Df is required; Reference defaults to null through a C# default value, which also marks the
    /// parameter optional for COM callers.
    /// </summary>
    [DispId(90)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IDfElement InsertDfBefore([In, MarshalAs(UnmanagedType.Interface)] IDfElement Df,
        [In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Reference = null);
    /// <summary>
    /// The caller supplies a first and last node, and every formatting argument after them is
    /// optional. Size defaults to 0, and each tt3State flag defaults to tt3StateUndefined, so a
    /// call naming only Bold sends Undefined for Italic through Shadow. Colour is a 32-bit
    /// OLE_COLOR alias with no declared default.
    /// </summary>
    [DispId(92)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IDfElement ApplyDf([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode firstChild,
        [In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode lastChild,
        [In, Optional, MarshalAs(UnmanagedType.BStr)] string Font,
        [In, Optional, DefaultParameterValue((short)0)] short Size,
        [In, Optional, ComAliasName("stdole.OLE_COLOR")] uint Colour,
        [In, Optional, DefaultParameterValue(ttTextPosition.ttTextPositionUndefined)] ttTextPosition Position,
        [In, Optional, DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State Bold,
        [In, Optional, DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State Italic,
        [In, Optional, DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State Underline,
        [In, Optional, DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State Strikethrough,
        [In, Optional, DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State SmallCaps,
        [In, Optional, DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State Emboss,
        [In, Optional, DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State Shadow,
        [In, Optional, MarshalAs(UnmanagedType.BStr)] string BaseOffset);
    /// <summary>
    /// Takes the same first and last node pair as ApplyDf but carries the formatting in one
    /// IFormattingChange object instead of separate arguments, and also returns an IDfElement.
    /// </summary>
    [DispId(93)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IDfElement ApplyFormattingChange([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode firstChild,
        [In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode lastChild,
        [In, MarshalAs(UnmanagedType.Interface)] IFormattingChange Formatting);
    /// <summary>
    /// Text is sent as a BSTR; Reference defaults to null, as in the other insert methods.
    /// </summary>
    [DispId(80)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ITextNode InsertTextBefore([In, MarshalAs(UnmanagedType.BStr)] string Text,
        [In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Reference = null);
    /// <summary>
    /// NewTu goes in as an interface pointer and an ITuElement comes back; whether it is the same
    /// object is decided by the COM object.
    /// </summary>
    [DispId(50)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ITuElement InsertTuBefore([In, MarshalAs(UnmanagedType.Interface)] ITuElement NewTu,
        [In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Reference = null);
    /// <summary>
    /// Only firstChild and lastChild are required. MakeTranslationUnit(a, b) sends TargetLang
    /// omitted, MatchPercent 0, Origin ttTuOriginUndefined and CopySourceToTarget true, so the copy
    /// flag is set unless the caller passes false.
    /// </summary>
    [DispId(51)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ITuElement MakeTranslationUnit([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode firstChild,
        [In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode lastChild,
        [In, Optional, MarshalAs(UnmanagedType.BStr)] string TargetLang,
        [In] int MatchPercent = 0,
        [In] ttTuOrigin Origin = ttTuOrigin.ttTuOriginUndefined,
        [In] bool CopySourceToTarget = true);
    #endregion
    }

    /// <summary>
    /// CDATA view of a node, marked hidden in the type library. The region below repeats the common
    /// node members in the same order and with the same DispIds as the other two interfaces, and
    /// DomCdataSection is added last so its slot comes after them.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    [Guid("C4BE03B6-958D-11D5-88EB-00B0D0777F8B")]
    public interface ICdataSectionNode : IDrarovexTagNode
    {
    #region Properties
    /// <summary>
    /// The repeated node block must keep the same order and DispIds as the COM interface's base
    /// members, because the slot position decides which native function each call reaches.
    /// </summary>
    [DispId(1000)]
    Node DomNode
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1000)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    [DispId(1001)]
    ttNodeType Type
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1001)]
        get;
    }
    [DispId(1002)]
    IDrarovexTagNode Parent
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1002)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    [DispId(1003)]
    IDrarovexTagNodeList Children
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1003)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    [DispId(1004)]
    IDrarovexTagDocument Document
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1004)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    /// <summary>
    /// Read-only BSTR text of the node, with the same DispId 1005 as in the other two interfaces.
    /// </summary>
    [DispId(1005)]
    string Text
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1005)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }
    [DispId(1006)]
    int SiblingsBefore
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1006)]
        get;
    }
    [DispId(1007)]
    IDrarovexTagNode lastChild
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1007)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    [DispId(1008)]
    IDrarovexTagNode firstChild
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1008)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    /// <summary>
    /// These position getters occupy the same slots as in the other interfaces, so adding a member
    /// above them would shift every later call.
    /// </summary>
    [DispId(1030)]
    int StartParagraph
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1030)]
        get;
    }
    [DispId(1031)]
    int StartOffset
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1031)]
        get;
    }
    [DispId(1032)]
    int EndParagraph
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1032)]
        get;
    }
    [DispId(1033)]
    int EndOffset
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1033)]
        get;
    }
    #endregion
    #region Methods
    /// <summary>
    /// The methods keep DispIds 1011 to 1016 in the same order as the other interfaces.
    /// </summary>
    [DispId(1011)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void RemoveFromParent();
    [DispId(1012)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void WrapWithNode([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Wrapper);
    [DispId(1013)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void UnwrapChildren();
    [DispId(1014)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    bool IsAncestorOf([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode PotentialChild);
    [DispId(1015)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IDrarovexTagNodeList GetNodesByType([In] ttNodeType Type);
    [DispId(1016)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    bool IsSameAs([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Other);
    #endregion
    /// <summary>
    /// DispId 1 is used only inside this interface, so it can overlap the low DispIds of
    /// IBodyTextContent without conflict.
    /// </summary>
    [DispId(1)]
    CdataSection DomCdataSection
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    }

    /// <summary>
    /// Comment view of a node, hidden in the type library like the CDATA view. It has the same node
    /// block and adds one DOM accessor as its final slot.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    [Guid("C4BE03B4-958D-11D5-88EB-00B0D0777F8B")]
    public interface ICommentNode : IDrarovexTagNode
    {
    #region Properties
    [DispId(1000)]
    Node DomNode
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1000)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    [DispId(1001)]
    ttNodeType Type
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1001)]
        get;
    }
    [DispId(1002)]
    IDrarovexTagNode Parent
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1002)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    [DispId(1003)]
    IDrarovexTagNodeList Children
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1003)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    [DispId(1004)]
    IDrarovexTagDocument Document
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1004)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    /// <summary>
    /// Text crosses as a BSTR, as with the other node views.
    /// </summary>
    [DispId(1005)]
    string Text
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1005)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }
    [DispId(1006)]
    int SiblingsBefore
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1006)]
        get;
    }
    [DispId(1007)]
    IDrarovexTagNode lastChild
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1007)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    [DispId(1008)]
    IDrarovexTagNode firstChild
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1008)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    /// <summary>
    /// Start and end positions as paragraph and offset pairs, in the shared 1030 to 1033 slots.
    /// </summary>
    [DispId(1030)]
    int StartParagraph
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1030)]
        get;
    }
    [DispId(1031)]
    int StartOffset
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1031)]
        get;
    }
    [DispId(1032)]
    int EndParagraph
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1032)]
        get;
    }
    [DispId(1033)]
    int EndOffset
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1033)]
        get;
    }
    #endregion
    #region Methods
    /// <summary>
    /// The shared mutation and query methods follow, in the same slot order as above.
    /// </summary>
    [DispId(1011)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void RemoveFromParent();
    [DispId(1012)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void WrapWithNode([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Wrapper);
    [DispId(1013)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void UnwrapChildren();
    [DispId(1014)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    bool IsAncestorOf([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode PotentialChild);
    [DispId(1015)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IDrarovexTagNodeList GetNodesByType([In] ttNodeType Type);
    [DispId(1016)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    bool IsSameAs([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Other);
    #endregion
    /// <summary>
    /// Exposes the comment's DOM object at DispId 1; as the last member it takes the slot after the
    /// repeated block.
    /// </summary>
    [DispId(1)]
    Comment DomComment
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    }

    #endregion
}
