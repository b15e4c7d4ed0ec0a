/*
 * Declares the COM view of a tag element, which managed code calls through a runtime interop
 * wrapper because the interface is ComImport and has no managed body. It derives from
 * IElementBase, but .NET does not copy a base COM interface's members into a derived interface's
 * vtable. So the slots are written out here: first the node members, in the same order and with
 * the same DispIds as IDrarovexTagNode, then DomElement, attributes, FrontMatter and Body.
 * Early-bound calls bind by slot position in declaration order, so inserting, removing or
 * reordering any member shifts every later call.
 */
namespace Drarovex.Interop.XConvert;

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

/// <summary>
/// Interface IDrarovexTagElement
/// </summary>
[ComImport]
[TypeLibType((short)4304)]
[Guid("E1099BB3-9365-11D5-88E9-00B0D0777F8B")]
public interface IDrarovexTagElement : IElementBase
{
    /// <summary>
    /// Property Dom Node
    /// </summary>
    [DispId(1000)]
    Node DomNode
    {
        // Interface-typed results come back wrapped as runtime callable wrappers. A native null
        // pointer arrives as null. No member sets PreserveSig, so a failing HRESULT surfaces as a
        // managed exception, not a return value.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1000)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// Property Type
    /// </summary>
    [DispId(1001)]
    ttNodeType Type
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1001)]
        get;
    }

    /// <summary>
    /// Property Parent
    /// </summary>
    [DispId(1002)]
    IDrarovexTagNode Parent
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1002)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// Property Children
    /// </summary>
    [DispId(1003)]
    IDrarovexTagNodeList Children
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1003)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// Property Document
    /// </summary>
    [DispId(1004)]
    IDrarovexTagDocument Document
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1004)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// Property Text
    /// </summary>
    [DispId(1005)]
    string Text
    {
        // The BSTR the native side returns is copied into a managed string by the marshaler.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1005)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }

    /// <summary>
    /// Property Siblings Before
    /// </summary>
    [DispId(1006)]
    int SiblingsBefore
    {
        // SiblingsBefore and the four position properties below are plain 32-bit integers read
        // straight from the native object; this declaration fixes neither their base nor their
        // range.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1006)]
        get;
    }

    /// <summary>
    /// Property Last Child
    /// </summary>
    [DispId(1007)]
    IDrarovexTagNode lastChild
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1007)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// Property First Child
    /// </summary>
    [DispId(1008)]
    IDrarovexTagNode firstChild
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1008)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// Property Start Paragraph
    /// </summary>
    [DispId(1030)]
    int StartParagraph
    {
        // The four span values are separate native calls, so an edit to the tree between reads can
        // pair a start and an end taken from different states.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1030)]
        get;
    }

    /// <summary>
    /// Property Start Offset
    /// </summary>
    [DispId(1031)]
    int StartOffset
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1031)]
        get;
    }

    /// <summary>
    /// Property End Paragraph
    /// </summary>
    [DispId(1032)]
    int EndParagraph
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1032)]
        get;
    }

    /// <summary>
    /// Property End Offset
    /// </summary>
    [DispId(1033)]
    int EndOffset
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1033)]
        get;
    }

    /// <summary>
    /// SubInterface Remove From Parent
    /// </summary>
    [DispId(1011)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void RemoveFromParent();

    /// <summary>
    /// The method slots run 1011 to 1016 while the properties jump to 1030. DispIds need not be
    /// contiguous, but the declaration order must match the native slot order.
    /// </summary>
    [DispId(1012)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void WrapWithNode([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Wrapper);

    [DispId(1013)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void UnwrapChildren();
    /// <summary>
    /// The bool results of IsAncestorOf and IsSameAs are marshaled as VARIANT_BOOL, the default for
    /// bool on COM interfaces.
    /// </summary>
    [DispId(1014)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsAncestorOf([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode PotentialChild);

    [DispId(1015)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IDrarovexTagNodeList GetNodesByType([In] ttNodeType Type);

    [DispId(1016)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsSameAs([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Other);

    /// <summary>
    /// Property Dom Element
    /// </summary>
    [DispId(100)]
    Element DomElement
    {
        // Element-specific slots start here, after the repeated node block. DispId 100 may
        // reappear on other interfaces because DispIds are scoped per interface.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// Property Attributes
    /// </summary>
    [DispId(1)]
    IDrarovexTagAttributes attributes
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// Property Front Matter
    /// </summary>
    [DispId(2)]
    IFrontMatterElement FrontMatter
    {
        // Within a property the getter is declared before the setter, and that order fixes which
        // slot each accessor occupies; swapping them would call set where get was meant.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
        // The new front matter is passed one way as an interface pointer, and nothing is returned
        // to the caller.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [param: In, MarshalAs(UnmanagedType.Interface)]
        set;
    }

    /// <summary>
    /// Property Body
    /// </summary>
    [DispId(3)]
    IBodyElement Body
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
        // Body follows the same get-then-set slot order as FrontMatter.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [param: In, MarshalAs(UnmanagedType.Interface)]
        set;
    }
}
