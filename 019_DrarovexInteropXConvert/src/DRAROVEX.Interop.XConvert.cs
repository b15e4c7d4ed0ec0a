/*
 * Declares COM interop views of two node types in a tree-shaped document model, a full document
 * and a fragment, both deriving from Node. Each interface repeats the Node members before any of
 * its own, because a ComImport interface's vtable is built only from the members declared on it,
 * so declaration order here is the slot order the runtime calls through. Every member is
 * InternalCall with no managed body: the runtime forwards each call to the COM object behind the
 * reference, marshaling strings as BSTRs and node results as interface pointers. The shared Node
 * members carry the same DispIds in both interfaces, so late-bound callers reach them by id as
 * well.
 */
namespace Drarovex.Interop.XConvert
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must equal the interface id the COM object answers to in QueryInterface; casting a
    /// runtime callable wrapper to this type fails if it does not.
    /// </summary>
    [ComImport, Guid("6ADDC951-907E-494C-8180-CBFEAF319074"), TypeLibType(0x10d0)]
    public interface Document : Node
    {
        /// <summary>
        /// The Node block comes first, in exactly the same order as on DocumentFragment; moving,
        /// adding or removing any member here shifts every later vtable slot and sends calls to the
        /// wrong native method.
        /// </summary>
        [DispId(1)]
        string nodeName { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// nodeValue is the only property in either interface with a setter; the new value crosses
        /// as a BSTR, like the getter's result.
        /// </summary>
        [DispId(2)]
        string nodeValue { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// domNodeType carries no MarshalAs, so it crosses the boundary as its underlying enum
        /// value.
        /// </summary>
        [DispId(3)]
        domNodeType nodeType { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        [DispId(4)]
        Node parentNode { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(5)]
        NodeList childNodes { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(6)]
        Node firstChild { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(7)]
        Node lastChild { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(8)]
        Node previousSibling { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(9)]
        Node nextSibling { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(10)]
        NamedNodeMap attributes { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(11)]
        Document ownerDocument { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// The tree-editing methods take and return nodes as COM interface pointers; what they
        /// return and how they treat their arguments is decided by the native object, since these
        /// declarations have no body.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Node insertBefore([MarshalAs(UnmanagedType.Interface), In] Node newChild, [In, MarshalAs(UnmanagedType.Interface)] Node refChild);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Node replaceChild([In, MarshalAs(UnmanagedType.Interface)] Node newChild, [MarshalAs(UnmanagedType.Interface), In] Node oldChild);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Node removeChild([In, MarshalAs(UnmanagedType.Interface)] Node child);
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Node appendChild([MarshalAs(UnmanagedType.Interface), In] Node newChild);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        bool hasChildNodes();
        /// <summary>
        /// The deep flag is passed straight through to the native clone, and the copy comes back as
        /// a new Node reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Node cloneNode([In] bool deep);
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        bool isSameNode([In, MarshalAs(UnmanagedType.Interface)] Node Other);

        /// <summary>
        /// indexInParent, DispId 0x15 (21), is the last Node member; Document's own members start
        /// after it, so any new Node member must be placed before this point in every derived
        /// interface to keep the layouts matching.
        /// </summary>
        [DispId(0x15)]
        int indexInParent { [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Document-only members use DispIds from 0x60020000 to 0x60020010, one per member in
        /// declaration order, which gives 17 ids kept apart from the Node ids 1 to 0x15.
        /// </summary>
        [DispId(0x60020000)]
        DocumentType docType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x60020001)]
        DomImplementation implementation { [DispId(0x60020001), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x60020002)]
        Element documentElement { [DispId(0x60020002), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// xml is read-only here; putting text into the document goes through loadFromString or
        /// loadFromFile instead.
        /// </summary>
        [DispId(0x60020003)]
        string xml { [DispId(0x60020003), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Each create method passes its name or text in as a BSTR and gets back a typed interface
        /// pointer, so the caller receives Element, Text, Comment and the rest without a cast.
        /// </summary>
        [DispId(0x60020004), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Element createElement([In, MarshalAs(UnmanagedType.BStr)] string tagName);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020005)]
        DocumentFragment createDocumentFragment();
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x60020006), MethodImpl(MethodImplOptions.InternalCall)]
        Text createTextNode([MarshalAs(UnmanagedType.BStr), In] string data);
        [DispId(0x60020007), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Comment createComment([In, MarshalAs(UnmanagedType.BStr)] string data);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x60020008), MethodImpl(MethodImplOptions.InternalCall)]
        CdataSection createCdataSection([MarshalAs(UnmanagedType.BStr), In] string data);
        [DispId(0x60020009), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ProcessingInstruction createProcessingInstruction([In, MarshalAs(UnmanagedType.BStr)] string target, [In, MarshalAs(UnmanagedType.BStr)] string data);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000a)]
        Attr createAttribute([MarshalAs(UnmanagedType.BStr), In] string name);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x6002000b), MethodImpl(MethodImplOptions.InternalCall)]
        EntityReference createEntityReference([MarshalAs(UnmanagedType.BStr), In] string name);
        [DispId(0x6002000c), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        NodeList getElementsByTagName([In, MarshalAs(UnmanagedType.BStr)] string tagName);
        /// <summary>
        /// doValidation is optional with a default of false, so C# callers may pass only the file
        /// name; the compiler writes that default into the calling code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000d)]
        void loadFromFile([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, Optional, DefaultParameterValue(false)] bool doValidation);
        [DispId(0x6002000e), MethodImpl(MethodImplOptions.InternalCall)]
        void loadFromString([MarshalAs(UnmanagedType.BStr), In] string xml);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000f)]
        NamedNodeMap createNamedNodeMap();
        /// <summary>
        /// importNode takes a Node from any source plus the same kind of deep flag as cloneNode,
        /// and returns a new Node reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x60020010), MethodImpl(MethodImplOptions.InternalCall)]
        Node importNode([In, MarshalAs(UnmanagedType.Interface)] Node toImport, [In] bool deep);
    }

    /// <summary>
    /// DocumentFragment adds no members beyond the Node block, so its vtable is exactly that block;
    /// its own Guid lets createDocumentFragment hand back a reference of this type.
    /// </summary>
    [ComImport, Guid("8E0A3851-3A79-40E6-BE20-6BA67928249E"), TypeLibType(0x10d0)]
    public interface DocumentFragment : Node
    {
        /// <summary>
        /// Same members, order and DispIds as Document's Node block; the order of attributes on an
        /// accessor does not matter, but the order of the members does.
        /// </summary>
        [DispId(1)]
        string nodeName { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(2)]
        string nodeValue { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(3)]
        domNodeType nodeType { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(4)]
        Node parentNode { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(5)]
        NodeList childNodes { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(6)]
        Node firstChild { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(7)]
        Node lastChild { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(8)]
        Node previousSibling { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(9)]
        Node nextSibling { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(10)]
        NamedNodeMap attributes { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(11)]
        Document ownerDocument { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Node insertBefore([In, MarshalAs(UnmanagedType.Interface)] Node newChild, [MarshalAs(UnmanagedType.Interface), In] Node refChild);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Node replaceChild([In, MarshalAs(UnmanagedType.Interface)] Node newChild, [MarshalAs(UnmanagedType.Interface), In] Node oldChild);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Node removeChild([MarshalAs(UnmanagedType.Interface), In] Node child);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Node appendChild([In, MarshalAs(UnmanagedType.Interface)] Node newChild);
        /// <summary>
        /// hasChildNodes and isSameNode return bool without MarshalAs, so they use the interop
        /// marshaler's default bool conversion.
        /// </summary>
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)]
        bool hasChildNodes();
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Node cloneNode([In] bool deep);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        bool isSameNode([In, MarshalAs(UnmanagedType.Interface)] Node Other);

        /// <summary>
        /// indexInParent closes the interface, so after the slot order of the Node block a fragment
        /// has nothing of its own.
        /// </summary>
        [DispId(0x15)]
        int indexInParent { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] get; }
    }
}
