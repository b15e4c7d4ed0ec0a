/*
 * Declares the managed view of a COM processing-instruction node in the tag tree. It offers the
 * common node members: navigation to the parent, children and document, text, paragraph and offset
 * positions, tree edits and comparisons. It adds one member that returns the underlying DOM
 * processing instruction. Every call is forwarded straight to the COM object behind the interface.
 */
namespace Drarovex.Interop.XConvert
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid binds the interface to the COM interface of that IID, so the Guid
    /// and TypeLibType values must stay as the type library declares them, or casting a COM object
    /// to this interface fails.
    /// </summary>
    [ComImport]
    [TypeLibType(4304)]
    [Guid("C4BE03B5-958D-11D5-88EB-00B0D0777F8B")]
    public interface IProcessingInstructionNode : IDrarovexTagNode
    {
        /// <summary>
        /// The shared node members (DispIds 1000 to 1016 and 1030 to 1033) repeat the ones declared
        /// on IDrarovexTagNode. A COM interface is laid out flat, so the inherited members must be
        /// declared again here in the same order.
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
        /// <summary>
        /// Declaration order, not DispId value, sets the slot each member is called through, which
        /// is why DispIds 1030 to 1033 sit ahead of 1011 here; reordering or inserting members
        /// sends calls to the wrong method.
        /// </summary>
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
        /// DispId 1 is the one member specific to processing-instruction nodes, and being declared
        /// last it takes the slot after all shared members. Its result is marshalled as a COM
        /// interface pointer.
        /// </summary>
        [DispId(1)]
        ProcessingInstruction DomProcessingInstruction { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
