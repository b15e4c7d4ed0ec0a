/*
 * Declares a COM interop interface through which managed code drives a native tag document object,
 * calling through the runtime rather than through managed bodies. The node members repeated from
 * IDrarovexTagNode come first. After them come document members: the underlying Document, the root
 * tag element, reset, open and save, iterator creation, node lookup and a set of factory methods.
 * Strings cross as BSTRs and objects as COM interface pointers, as each MarshalAs states. None of
 * the methods is marked PreserveSig, so a failing native HRESULT surfaces as a managed exception
 * and the declared return type is the native out value.
 */
namespace Drarovex.Interop.XConvert {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    

    /// <summary>
    /// Inherited IDrarovexTagNode members are declared again below because a ComImport interface
    /// does not take its base's vtable slots. Keep them first, in this order, or every later slot
    /// shifts and calls reach the wrong native method.
    /// </summary>
    [TypeLibType(((short)(4304)))]
    [Guid("E1099BB4-9365-11D5-88E9-00B0D0777F8B")]
    [ComImport()]
    public interface IDrarovexTagDocument : IDrarovexTagNode {
        
        /// <summary>
        /// DispIds 1000 to 1033 mark the inherited node members. Late-bound IDispatch callers find
        /// members by these numbers, while early-bound calls use slot position. Changing either one
        /// breaks the matching kind of caller.
        /// </summary>
        [DispId(1000)]
        Node DomNode {                [DispId(1000)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The ttNodeType read here is the same enum that GetNodesByType takes as its filter.
        /// </summary>
        [DispId(1001)]
        ttNodeType Type {                [DispId(1001)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Typed as the base node interface. Reaching a more specific interface means a cast, which
        /// the runtime turns into a QueryInterface on the native object.
        /// </summary>
        [DispId(1002)]
        IDrarovexTagNode Parent {                [DispId(1002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Comes back as a list object, not an array, and GetNodesByType returns the same list
        /// type.
        /// </summary>
        [DispId(1003)]
        IDrarovexTagNodeList Children {                [DispId(1003)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returns the document interface itself, so a node reached from this document can lead
        /// back to a document object.
        /// </summary>
        [DispId(1004)]
        IDrarovexTagDocument Document {                [DispId(1004)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The marshaler converts the returned BSTR into a managed string and frees the native
        /// BSTR.
        /// </summary>
        [DispId(1005)]
        string Text {                [DispId(1005)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(1006)]
        int SiblingsBefore {                [DispId(1006)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(1007)]
        IDrarovexTagNode lastChild {                [DispId(1007)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1008)]
        IDrarovexTagNode firstChild {                [DispId(1008)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// StartParagraph, StartOffset, EndParagraph and EndOffset are four separate getters.
        /// Reading a full span therefore takes four calls into the native object.
        /// </summary>
        [DispId(1030)]
        int StartParagraph {                [DispId(1030)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(1031)]
        int StartOffset {                [DispId(1031)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(1032)]
        int EndParagraph {                [DispId(1032)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(1033)]
        int EndOffset {                [DispId(1033)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// These methods follow the properties in slot order even though DispIds 1011 to 1016 fall
        /// between 1008 and 1030. Slots follow declaration order, not DispId order, so never sort
        /// members by DispId.
        /// </summary>
        [DispId(1011)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveFromParent();

        /// <summary>
        /// The wrapper crosses as a COM interface pointer to the managed wrapper's native object.
        /// </summary>
        [DispId(1012)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void WrapWithNode([In()] [MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Wrapper);

        [DispId(1013)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnwrapChildren();

        /// <summary>
        /// The bool return crosses as a COM boolean and is converted back. A native failure throws
        /// instead, so false only ever comes from a successful call.
        /// </summary>
        [DispId(1014)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsAncestorOf([In()] [MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode PotentialChild);

        /// <summary>
        /// Takes the same ttNodeType enum that the Type property reports.
        /// </summary>
        [DispId(1015)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDrarovexTagNodeList GetNodesByType([In()] ttNodeType Type);

        /// <summary>
        /// Compares against another node passed as an interface pointer, so the native side does
        /// the identity check.
        /// </summary>
        [DispId(1016)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsSameAs([In()] [MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Other);

        /// <summary>
        /// The document's own members begin here, and their DispIds restart at 1. Numbers such as
        /// 5, 10, 14 and 15 do not appear in this declaration.
        /// </summary>
        [DispId(1)]
        Document DomDocument {                [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// A read-write property takes two consecutive slots, getter first, then setter. The set
        /// accessor must stay directly after get.
        /// </summary>
        [DispId(2)]
        IDrarovexTagElement DrarovexTag {                [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            
            // The assigned element is passed in as a COM interface pointer, marked In only.
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResetToEmpty();

        /// <summary>
        /// The DateTimeConstant attribute supplies CreationDate when a C# caller leaves it out. The
        /// marshaler then sends the DateTime as an OLE automation date.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResetToRaw([In()] ttDataType DataType, [In()] [MarshalAs(UnmanagedType.BStr)] string SourceLanguage, [In()] [MarshalAs(UnmanagedType.BStr)] string OEncoding, [In()] [MarshalAs(UnmanagedType.BStr)] string CreationTool, [In()] [MarshalAs(UnmanagedType.BStr)] string CreationToolVersion, [In()] [Optional()] [DateTimeConstant(599264352000000000)] DateTime CreationDate);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IIterator CreateIterator();

        /// <summary>
        /// Accepts the same Node type that DomNode returns.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDrarovexTagNode DrarovexTagNodeFromDomNode([In()] [MarshalAs(UnmanagedType.Interface)] Node DomNode);

        /// <summary>
        /// FileName crosses as a BSTR. A failing native open raises an exception rather than
        /// returning a status, because the method is not PreserveSig.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OpenFile([In()] [MarshalAs(UnmanagedType.BStr)] string FileName);

        /// <summary>
        /// As with OpenFile, a failing save surfaces as an exception.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SaveFile([In()] [MarshalAs(UnmanagedType.BStr)] string FileName);

        /// <summary>
        /// This factory and the next two take no arguments and return the new element as an
        /// interface pointer.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFrontMatterElement CreateFrontMatterElement();

        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDrarovexTagElement CreateDrarovexTagElement();

        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IBodyElement CreateBodyElement();

        /// <summary>
        /// Optional strings with no default attached reach the native side as null when omitted. An
        /// omitted CreationDate takes the DateTimeConstant value, as in ResetToRaw.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IToolSettingsElement CreateToolSettingsElement([In()] [MarshalAs(UnmanagedType.BStr)] string CreationTool, [In()] [MarshalAs(UnmanagedType.BStr)] string CreationToolVersion, [In()] [Optional()] [DateTimeConstant(599264352000000000)] DateTime CreationDate, [In()] [Optional()] [MarshalAs(UnmanagedType.BStr)] string @Custom);

        /// <summary>
        /// Here SourceLanguage and OEncoding come before DataType, unlike ResetToRaw. Positional
        /// arguments copied from one call to the other fail to compile. Every parameter after
        /// DataType is optional and arrives as null when left out.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IUserSettingsElement CreateUserSettingsElement([In()] [MarshalAs(UnmanagedType.BStr)] string SourceLanguage, [In()] [MarshalAs(UnmanagedType.BStr)] string OEncoding, [In()] ttDataType DataType, [In()] [Optional()] [MarshalAs(UnmanagedType.BStr)] string SourceDocumentPath, [In()] [Optional()] [MarshalAs(UnmanagedType.BStr)] string UserId, [In()] [Optional()] [MarshalAs(UnmanagedType.BStr)] string DataTypeVersion, [In()] [Optional()] [MarshalAs(UnmanagedType.BStr)] string SettingsPath, [In()] [Optional()] [MarshalAs(UnmanagedType.BStr)] string TargetLanguage, [In()] [Optional()] [MarshalAs(UnmanagedType.BStr)] string TargetDefaultFont, [In()] [Optional()] [MarshalAs(UnmanagedType.BStr)] string @Custom);

        /// <summary>
        /// Every argument is optional. Size defaults to 0, Position and the eight tt3State flags
        /// default to their Undefined members, and Font and BaseOffset arrive as null. Colour has
        /// no default attached, so an omitted colour arrives as 0. The ComAliasName marks Colour as
        /// the 32-bit unsigned stdole OLE_COLOR.
        /// </summary>
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDfElement CreateDfElement([In()] [Optional()] [MarshalAs(UnmanagedType.BStr)] string Font, [In()] [Optional()] [DefaultParameterValue(((short)(0)))] short Size, [In()] [Optional()] [ComAliasName("stdole.OLE_COLOR")] uint Colour, [In()] [Optional()] [DefaultParameterValue(ttTextPosition.ttTextPositionUndefined)] ttTextPosition Position, [In()] [Optional()] [DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State Bold, [In()] [Optional()] [DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State Italic, [In()] [Optional()] [DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State Underline, [In()] [Optional()] [DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State Strikethrough, [In()] [Optional()] [DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State SmallCaps, [In()] [Optional()] [DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State Emboss, [In()] [Optional()] [DefaultParameterValue(tt3State.tt3StateUndefined)] tt3State Shadow, [In()] [Optional()] [MarshalAs(UnmanagedType.BStr)] string BaseOffset);

        /// <summary>
        /// Takes formatting as one IFormattingChange object instead of separate arguments. Its
        /// DispId 90 sitting between 26 and 34 shows again that slot order is declaration order.
        /// </summary>
        [DispId(90)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDfElement CreateDfElementBasedOnFormattingChange([In()] [MarshalAs(UnmanagedType.Interface)] IFormattingChange Formatting);

        [DispId(34)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRawElement CreateRawElement();

        /// <summary>
        /// The C# defaults compile into optional parameters with default values. CreateTuElement()
        /// therefore sends MatchPercent 0 and ttTuOriginUndefined.
        /// </summary>
        [DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ITuElement CreateTuElement([In()] int MatchPercent = 0, [In()] ttTuOrigin Origin = ttTuOrigin.ttTuOriginUndefined);

        /// <summary>
        /// Lang is the only argument and has no default.
        /// </summary>
        [DispId(39)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ITuvElement CreateTuvElement([In()] [MarshalAs(UnmanagedType.BStr)] string Lang);

        /// <summary>
        /// DisplayText is optional with no default, so omitting it passes null, and the five enums
        /// default to their Undefined members. For example, CreateUtElement(Style: s) sends null
        /// text, four Undefined values, and s.
        /// </summary>
        [DispId(41)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IUtElement CreateUtElement([In()] [Optional()] [MarshalAs(UnmanagedType.BStr)] string DisplayText, [In()] ttTagType Type = ttTagType.ttTagTypeUndefined, [In()] ttTagClass Class = ttTagClass.ttTagClassUndefined, [In()] ttTagEdge LeftEdge = ttTagEdge.ttTagEdgeUndefined, [In()] ttTagEdge RightEdge = ttTagEdge.ttTagEdgeUndefined, [In()] ttTagStyle Style = ttTagStyle.ttTagStyleUndefined);

        /// <summary>
        /// The text crosses as a BSTR and the new node comes back as an ITextNode interface
        /// pointer.
        /// </summary>
        [DispId(80)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ITextNode createTextNode([In()] [MarshalAs(UnmanagedType.BStr)] string Text);

        [DispId(81)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IEntityReferenceNode CreateEntityReferenceNode([In()] [MarshalAs(UnmanagedType.BStr)] string name);

        [DispId(82)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICdataSectionNode CreateCdataSectionNode([In()] [MarshalAs(UnmanagedType.BStr)] string data);

        /// <summary>
        /// Both target and data are required BSTRs, in that order.
        /// </summary>
        [DispId(83)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IProcessingInstructionNode CreateProcessingInstructionNode([In()] [MarshalAs(UnmanagedType.BStr)] string target, [In()] [MarshalAs(UnmanagedType.BStr)] string data);

        [DispId(84)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICommentNode CreateCommentNode([In()] [MarshalAs(UnmanagedType.BStr)] string data);

        /// <summary>
        /// Omitting deep sends true, and the bool crosses as a COM boolean. The node to clone is
        /// passed as an interface pointer, so it may come from another document object.
        /// </summary>
        [DispId(91)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDrarovexTagNode CloneAndImportNode([In()] [MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode ToClone, [In()] bool deep = true);
    }
}
