/*
 * Declares the managed view of a COM interface for one element node in a tagged document tree. It
 * combines navigation and structure editing with two settable references, to tool-settings and
 * user-settings elements. The navigation side covers the DOM node and element, node type, parent,
 * children, first and last child, document, text, a sibling count and a paragraph-and-offset
 * range. The editing side covers methods to detach, wrap, unwrap, test ancestry and identity, and
 * collect nodes by type. Every member is carried out by the native object through the runtime's
 * COM wrapper, so no state is kept on the .NET side.
 */
using Drarovex.Interop.XConvert;
namespace Drarovex.Interop.XConvert
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System;
    
    
    /// <summary>
    /// TypeLibType 4304 is Dual | NonExtensible | Dispatchable plus Hidden, and the Guid must equal
    /// the native IID for casts to succeed.
    /// </summary>
    [ComImport()]
    [Guid("E1099BAC-9365-11D5-88E9-00B0D0777F8B")]
    [TypeLibType(((short)(4304)))]
    public interface IFrontMatterElement : IElementBase
    {
        
        /// <summary>
        /// The runtime builds this interface's vtable only from the members declared here, in
        /// order, even though IElementBase is listed as the base. The block from DomNode through
        /// DomElement must therefore keep its exact order ahead of ToolSettings and UserSettings.
        /// </summary>
        [DispId(1000)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Node DomNode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1000)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get; }
        
        /// <summary>
        /// Node type, parent, children, document and the other node properties have getters only.
        /// Structural changes go through methods such as RemoveFromParent and WrapWithNode instead.
        /// </summary>
        [DispId(1001)]
        ttNodeType Type { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1001)]
        get; }
        
        [DispId(1002)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDrarovexTagNode Parent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1002)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get; }
        
        [DispId(1003)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDrarovexTagNodeList Children { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1003)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get; }
        
        [DispId(1004)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDrarovexTagDocument Document { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1004)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get; }
        
        /// <summary>
        /// Text is marshalled back as a BSTR and cannot be assigned through this interface.
        /// </summary>
        [DispId(1005)]
        string Text { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1005)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get; }
        
        [DispId(1006)]
        int SiblingsBefore { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1006)]
        get; }
        
        /// <summary>
        /// lastChild is declared before firstChild, and that order fixes their slots. Swapping them
        /// for neatness would route each getter to the other's native method.
        /// </summary>
        [DispId(1007)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDrarovexTagNode lastChild { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1007)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get; }
        
        [DispId(1008)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDrarovexTagNode firstChild { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1008)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get; }
        
        /// <summary>
        /// StartParagraph to EndOffset use DispIds 1030 to 1033 yet come before methods numbered
        /// 1011 to 1016. This is another place where slot order and DispId order differ.
        /// </summary>
        [DispId(1030)]
        int StartParagraph { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1030)]
        get; }
        
        [DispId(1031)]
        int StartOffset { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1031)]
        get; }
        
        [DispId(1032)]
        int EndParagraph { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1032)]
        get; }
        
        [DispId(1033)]
        int EndOffset { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1033)]
        get; }
        
        /// <summary>
        /// None of these methods uses PreserveSig, so a failing HRESULT from the native side is
        /// thrown as a .NET exception rather than returned.
        /// </summary>
        [DispId(1011)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveFromParent();
        
        /// <summary>
        /// WrapWithNode, IsAncestorOf and IsSameAs take the other node as IDrarovexTagNode, so any
        /// object exposing that interface can be passed, not only front-matter elements.
        /// </summary>
        [DispId(1012)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void WrapWithNode([In()] [MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Wrapper);
        
        [DispId(1013)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UnwrapChildren();
        
        [DispId(1014)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsAncestorOf([In()] [MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode PotentialChild);
        
        /// <summary>
        /// GetNodesByType passes the ttNodeType by value and returns the result as an
        /// IDrarovexTagNodeList wrapper.
        /// </summary>
        [DispId(1015)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDrarovexTagNodeList GetNodesByType([In()] ttNodeType Type);
        
        /// <summary>
        /// The native object decides identity here. Comparing two wrapper references in .NET is a
        /// different test from IsSameAs.
        /// </summary>
        [DispId(1016)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsSameAs([In()] [MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Other);
        
        [DispId(100)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Element DomElement { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(100)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get; }
        
        /// <summary>
        /// ToolSettings and UserSettings are the only properties with setters. Each setter takes
        /// its interface pointer In-only.
        /// </summary>
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IToolSettingsElement ToolSettings { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get; [param: MarshalAs(UnmanagedType.Interface)]
        [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1)]
        set; }
        
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IUserSettingsElement UserSettings { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get; [param: MarshalAs(UnmanagedType.Interface)]
        [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(2)]
        set; }
    }
}
