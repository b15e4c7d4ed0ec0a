/*
 * Declares the COM view of a node in the native tag tree. It exposes the node's type, parent,
 * children, owning document, text and span positions, plus methods named for removing, wrapping
 * and unwrapping nodes. Each call goes through the runtime's interop wrapper, binding by slot in
 * declaration order for early-bound callers and by DispId for late-bound ones. Properties that
 * return related nodes hand back further IDrarovexTagNode or IDrarovexTagNodeList wrappers, so
 * walking the tree is a chain of native calls. IDrarovexTagElement repeats this exact member list
 * at its start, so any change here must be mirrored there.
 */
namespace Drarovex.Interop.XConvert;

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

/// <summary>
/// Interface IDrarovexTagNode
/// </summary>
[ComImport]
[Guid("E1099BA8-9365-11D5-88E9-00B0D0777F8B")]
[TypeLibType((short)4288)]
public interface IDrarovexTagNode
{
    /// <summary>
    /// Property Dom Node
    /// </summary>
    [DispId(1000)]
    Node DomNode
    {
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
        // Type crosses as the enum's underlying integer; a native value outside the declared
        // ttNodeType members is kept as is, not rejected.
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
        // Parent, firstChild and lastChild return interface pointers, and a null pointer from the
        // native side arrives as null, so check before dereferencing.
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
        // Every read of Children or Document is a new native call, so hold the result in a local
        // rather than reading it inside a loop.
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
        // The four span properties are read independently, so a tree edit between reads can yield
        // a start and end from different states.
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
    /// WrapWithNode takes the wrapper as an In interface pointer and has no result; success shows
    /// only as the absence of an exception.
    /// </summary>
    [DispId(1012)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void WrapWithNode([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Wrapper);

    [DispId(1013)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void UnwrapChildren();
    [DispId(1014)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsAncestorOf([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode PotentialChild);

    /// <summary>
    /// The enum is passed by value and the result comes back as a list wrapper, or null if the
    /// native side returns a null pointer.
    /// </summary>
    [DispId(1015)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IDrarovexTagNodeList GetNodesByType([In] ttNodeType Type);

    /// <summary>
    /// IsSameAs compares through the native object; its bool result is marshaled as VARIANT_BOOL.
    /// </summary>
    [DispId(1016)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsSameAs([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Other);
}
