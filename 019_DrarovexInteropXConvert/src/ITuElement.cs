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
}
