 /*
  * Declares the managed view of a dual COM interface for an element node in a tagged document
  * tree, extending IBodyTextContent. Get-only properties expose the element's place in the tree
  * (parent, children, first and last child, document, DOM node and element) and its span as
  * paragraph and offset numbers. The methods change the tree: they remove, wrap or unwrap nodes,
  * insert new nodes before a reference node, and apply formatting to the run of children between a
  * first and last child. Formatting goes in as separate values through ApplyDf or as an
  * IFormattingChange through ApplyFormattingChange, and can be read back through attributes.
  * Member order must match the COM vtable.
  */
 namespace Drarovex.Interop.XConvert {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Casting a node to IDfElement queries its COM object for this GUID. A node that does not
    /// implement the interface makes the cast throw InvalidCastException.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("E1099BAE-9365-11D5-88E9-00B0D0777F8B")]
    [TypeLibTypeAttribute(((short)(4304)))]
    public interface IDfElement : global::Drarovex.Interop.XConvert.IBodyTextContent {
        
        #region COM Members
        
        /// <summary>
        /// DomNode and DomElement give two typed views of the underlying DOM object. Both are
        /// get-only, so the tree is changed only through the methods below.
        /// </summary>
        [DispId(1000)]
        Node DomNode {
            [DispId(1000)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Type reports the node kind as a ttNodeType, the same enum that GetNodesByType filters
        /// by.
        /// </summary>
        [DispId(1001)]
        ttNodeType Type {
            [DispId(1001)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Parent, Children, firstChild and lastChild return the tree's own IDrarovexTagNode
        /// wrappers, not DOM nodes.
        /// </summary>
        [DispId(1002)]
        global::Drarovex.Interop.XConvert.IDrarovexTagNode Parent {
            [DispId(1002)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1003)]
        global::Drarovex.Interop.XConvert.IDrarovexTagNodeList Children {
            [DispId(1003)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1004)]
        global::Drarovex.Interop.XConvert.IDrarovexTagDocument Document {
            [DispId(1004)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1005)]
        string Text {
            [DispId(1005)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1006)]
        int SiblingsBefore {
            [DispId(1006)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1007)]
        global::Drarovex.Interop.XConvert.IDrarovexTagNode lastChild {
            [DispId(1007)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1008)]
        global::Drarovex.Interop.XConvert.IDrarovexTagNode firstChild {
            [DispId(1008)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// StartParagraph, StartOffset, EndParagraph and EndOffset are four separate calls into the
        /// COM object. Reading all four gives one consistent span only if the tree is not changed
        /// between the reads.
        /// </summary>
        [DispId(1030)]
        int StartParagraph {
            [DispId(1030)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1031)]
        int StartOffset {
            [DispId(1031)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1032)]
        int EndParagraph {
            [DispId(1032)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1033)]
        int EndOffset {
            [DispId(1033)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// RemoveFromParent, WrapWithNode and UnwrapChildren return nothing, so the element's new
        /// place must be read back through Parent or Children.
        /// </summary>
        [DispId(1011)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void RemoveFromParent();
        
        [DispId(1012)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void WrapWithNode([In()] [MarshalAs(UnmanagedType.Interface)] global::Drarovex.Interop.XConvert.IDrarovexTagNode Wrapper);
        
        [DispId(1013)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void UnwrapChildren();
        
        /// <summary>
        /// IsAncestorOf and IsSameAs return a COM boolean that the runtime converts to bool.
        /// IsSameAs lets the COM side decide whether two wrappers denote one node, instead of
        /// comparing managed references.
        /// </summary>
        [DispId(1014)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool IsAncestorOf([In()] [MarshalAs(UnmanagedType.Interface)] global::Drarovex.Interop.XConvert.IDrarovexTagNode PotentialChild);
        
        [DispId(1015)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        global::Drarovex.Interop.XConvert.IDrarovexTagNodeList GetNodesByType([In()] ttNodeType Type);
        
        [DispId(1016)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool IsSameAs([In()] [MarshalAs(UnmanagedType.Interface)] global::Drarovex.Interop.XConvert.IDrarovexTagNode Other);
        
        [DispId(100)]
        Element DomElement {
            [DispId(100)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Only TagText is required, so InsertUtBefore("x") sends null for Reference and
        /// DisplayText and the Undefined member for each of the five enums. The "= value" defaults
        /// compile to the same Optional metadata as the attributes on the earlier parameters.
        /// </summary>
        [DispId(91)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        global::Drarovex.Interop.XConvert.IUtElement InsertUtBefore([In()] [MarshalAs(UnmanagedType.BStr)] string TagText, [In(), Optional(), DefaultParameterValue(null)] [MarshalAs(UnmanagedType.Interface)] global::Drarovex.Interop.XConvert.IDrarovexTagNode Reference, [In(), Optional()] [MarshalAs(UnmanagedType.BStr)] string DisplayText, [In()] ttTagType Type = ttTagType.ttTagTypeUndefined, [In()] ttTagClass Class = ttTagClass.ttTagClassUndefined, [In()] ttTagEdge LeftEdge = ttTagEdge.ttTagEdgeUndefined, [In()] ttTagEdge RightEdge = ttTagEdge.ttTagEdgeUndefined, [In()] ttTagStyle Style = ttTagStyle.ttTagStyleUndefined);
        
        /// <summary>
        /// Takes an existing IDfElement and returns an IDfElement. When Reference is omitted it is
        /// sent as null.
        /// </summary>
        [DispId(90)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        global::Drarovex.Interop.XConvert.IDfElement InsertDfBefore([In()] [MarshalAs(UnmanagedType.Interface)] global::Drarovex.Interop.XConvert.IDfElement Df, [In()] [MarshalAs(UnmanagedType.Interface)] global::Drarovex.Interop.XConvert.IDrarovexTagNode Reference = null);
        
        /// <summary>
        /// The twelve optional formatting arguments match the IDfAttributes properties in name,
        /// type and order, so values read from attributes can be passed straight through. Omitted
        /// arguments arrive as null for Font and BaseOffset, 0 for Size and Colour, and Undefined
        /// for the enums. Size's default is written as (short)0 because DefaultParameterValue must
        /// hold a short, not an int, for a short parameter.
        /// </summary>
        [DispId(92)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        global::Drarovex.Interop.XConvert.IDfElement ApplyDf(
                    [In()] [MarshalAs(UnmanagedType.Interface)] global::Drarovex.Interop.XConvert.IDrarovexTagNode firstChild, 
                    [In()] [MarshalAs(UnmanagedType.Interface)] global::Drarovex.Interop.XConvert.IDrarovexTagNode lastChild, 
                    [In(), Optional()] [MarshalAs(UnmanagedType.BStr)] string Font, 
                    [In(), DefaultParameterValue(((short)(0))), Optional()] short Size, 
                    [In(), Optional()] [ComAliasName("stdole.OLE_COLOR")] uint Colour, 
                    [In(), DefaultParameterValue(ttTextPosition.ttTextPositionUndefined), Optional()] ttTextPosition Position, 
                    [In(), DefaultParameterValue(tt3State.tt3StateUndefined), Optional()] tt3State Bold, 
                    [In(), DefaultParameterValue(tt3State.tt3StateUndefined), Optional()] tt3State Italic, 
                    [In(), DefaultParameterValue(tt3State.tt3StateUndefined), Optional()] tt3State Underline, 
                    [In(), DefaultParameterValue(tt3State.tt3StateUndefined), Optional()] tt3State Strikethrough, 
                    [In(), DefaultParameterValue(tt3State.tt3StateUndefined), Optional()] tt3State SmallCaps, 
                    [In(), DefaultParameterValue(tt3State.tt3StateUndefined), Optional()] tt3State Emboss, 
                    [In(), DefaultParameterValue(tt3State.tt3StateUndefined), Optional()] tt3State Shadow, 
                    [In(), Optional()] [MarshalAs(UnmanagedType.BStr)] string BaseOffset);
        
        /// <summary>
        /// Takes the same range arguments as ApplyDf, but the formatting comes as one required
        /// IFormattingChange, such as the value of another element's
        /// attributes.AsFormattingChange().
        /// </summary>
        [DispId(93)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        global::Drarovex.Interop.XConvert.IDfElement ApplyFormattingChange(
                    [In()] [MarshalAs(UnmanagedType.Interface)] global::Drarovex.Interop.XConvert.IDrarovexTagNode firstChild, 
                    [In()] [MarshalAs(UnmanagedType.Interface)] global::Drarovex.Interop.XConvert.IDrarovexTagNode lastChild, 
                    [In()] [MarshalAs(UnmanagedType.Interface)] global::Drarovex.Interop.XConvert.IFormattingChange Formatting);
        
        /// <summary>
        /// Text crosses as a BSTR, the new node comes back as an ITextNode, and an omitted
        /// Reference is sent as null.
        /// </summary>
        [DispId(80)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        global::Drarovex.Interop.XConvert.ITextNode InsertTextBefore([In()] [MarshalAs(UnmanagedType.BStr)] string Text, [In(), Optional(), DefaultParameterValue(null)] [MarshalAs(UnmanagedType.Interface)] global::Drarovex.Interop.XConvert.IDrarovexTagNode Reference);
        
        /// <summary>
        /// Unlike InsertTextBefore, this takes an already built ITuElement rather than raw text,
        /// and it returns an ITuElement.
        /// </summary>
        [DispId(50)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        global::Drarovex.Interop.XConvert.ITuElement InsertTuBefore([In()] [MarshalAs(UnmanagedType.Interface)] global::Drarovex.Interop.XConvert.ITuElement NewTu, [In(), Optional(), DefaultParameterValue(null)] [MarshalAs(UnmanagedType.Interface)] global::Drarovex.Interop.XConvert.IDrarovexTagNode Reference);
        
        /// <summary>
        /// Builds an ITuElement over firstChild through lastChild. When only those two are given,
        /// TargetLang is null, MatchPercent is 0, Origin is ttTuOriginUndefined and
        /// CopySourceToTarget is true, and the bool crosses as a COM boolean.
        /// </summary>
        [DispId(51)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        global::Drarovex.Interop.XConvert.ITuElement MakeTranslationUnit(
                    [In()] [MarshalAs(UnmanagedType.Interface)] global::Drarovex.Interop.XConvert.IDrarovexTagNode firstChild, 
                    [In()] [MarshalAs(UnmanagedType.Interface)] global::Drarovex.Interop.XConvert.IDrarovexTagNode lastChild, 
                    [In(), Optional()] [MarshalAs(UnmanagedType.BStr)] string TargetLang, 
                    [In()] int MatchPercent = 0, 
                    [In()] ttTuOrigin Origin = ttTuOrigin.ttTuOriginUndefined, 
                    [In()] bool CopySourceToTarget = true);
        
        /// <summary>
        /// Returns the formatting object as IDfAttributes. The property has no setter, so the
        /// object cannot be replaced; only its own properties can be set or loaded through
        /// SetFromFormattingChange.
        /// </summary>
        [DispId(1)]
        global::Drarovex.Interop.XConvert.IDfAttributes attributes {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        #endregion
    }
}
