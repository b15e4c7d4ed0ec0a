using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
namespace Drarovex.Interop.XConvert
{
    /// <summary>
    /// An Element is an element in the HTML/XML sense.
    /// </summary>

    [ComImport, Guid("C4BE03B3-958D-11D5-88EB-00B0D0777F8B"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType((short)4288)]
    public interface IElementBase : IDrarovexTagNode
    {
        /// <summary>
        /// These members repeat those of IDrarovexTagNode because a COM import interface does not
        /// take its base's slots. The dual vtable is laid out in declaration order, so keep the
        /// order and DispIds as they are.
        /// </summary>
        [DispId(1000)]
        Node DomNode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1000)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1001)]
        ttNodeType Type { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1001)] get; }
        [DispId(1002)]
        IDrarovexTagNode Parent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1002)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1003)]
        IDrarovexTagNodeList Children { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1003)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1004)]
        IDrarovexTagDocument Document { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1004)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1005)]
        string Text { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1005)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(1006)]
        int SiblingsBefore { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1006)] get; }
        [DispId(1007)]
        IDrarovexTagNode lastChild { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1007)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1008)]
        IDrarovexTagNode firstChild { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1008)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Paragraph and offset pairs give the node's span. Their DispIds start at 1030 while their
        /// slots come right after firstChild.
        /// </summary>
        [DispId(1030)]
        int StartParagraph { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1030)] get; }
        [DispId(1031)]
        int StartOffset { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1031)] get; }
        [DispId(1032)]
        int EndParagraph { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1032)] get; }
        [DispId(1033)]
        int EndOffset { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1033)] get; }
        [DispId(1011)]
        void RemoveFromParent();
        [DispId(1012)]
        void WrapWithNode([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Wrapper);
        [DispId(1013)]
        void UnwrapChildren();
        [DispId(1014)]
        bool IsAncestorOf([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode PotentialChild);
        [DispId(1015)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDrarovexTagNodeList GetNodesByType([In] ttNodeType Type);
        [DispId(1016)]
        bool IsSameAs([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Other);
        /// <summary>
        /// This member is declared after the shared node members, so its slot comes after theirs
        /// whatever its DispId. New members belong at the end.
        /// </summary>
        [DispId(100)]
        Element DomElement { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(100)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
    /// <summary>
    /// An entity reference node in the HTML/XML sense.
    /// </summary>

    [ComImport, Guid("C4BE03B7-958D-11D5-88EB-00B0D0777F8B"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType((short)4304)]
    public interface IEntityReferenceNode : IDrarovexTagNode
    {
        /// <summary>
        /// These members repeat the base members in the same order as IElementBase, since vtable
        /// slots follow declaration order. Moving, removing or inserting any member shifts every
        /// later slot, so calls reach the wrong native method.
        /// </summary>
        [DispId(1000)]
        Node DomNode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1000)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1001)]
        ttNodeType Type { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1001)] get; }
        [DispId(1002)]
        IDrarovexTagNode Parent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1002)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1003)]
        IDrarovexTagNodeList Children { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1003)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1004)]
        IDrarovexTagDocument Document { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1004)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1005)]
        string Text { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1005)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(1006)]
        int SiblingsBefore { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1006)] get; }
        [DispId(1007)]
        IDrarovexTagNode lastChild { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1007)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1008)]
        IDrarovexTagNode firstChild { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1008)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1030)]
        int StartParagraph { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1030)] get; }
        [DispId(1031)]
        int StartOffset { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1031)] get; }
        [DispId(1032)]
        int EndParagraph { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1032)] get; }
        [DispId(1033)]
        int EndOffset { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1033)] get; }
        [DispId(1011)]
        void RemoveFromParent();
        [DispId(1012)]
        void WrapWithNode([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Wrapper);
        [DispId(1013)]
        void UnwrapChildren();
        [DispId(1014)]
        bool IsAncestorOf([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode PotentialChild);
        [DispId(1015)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDrarovexTagNodeList GetNodesByType([In] ttNodeType Type);
        [DispId(1016)]
        bool IsSameAs([In, MarshalAs(UnmanagedType.Interface)] IDrarovexTagNode Other);
        /// <summary>
        /// This member is the only one that differs from IElementBase. It must stay last so the
        /// repeated node members keep their slots.
        /// </summary>
        [DispId(1)]
        EntityReference DomEntityReference { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
    /// <summary>
    /// IFileTypeDefinition
    /// </summary>

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("AAA73E69-0BD1-4B3E-B08D-2CD3DF2B616B"), TypeLibType((short)4304)]
    public interface IFileTypeDefinition
    {
        /// <summary>
        /// Both properties come back as BSTRs that the marshaller turns into managed strings.
        /// </summary>
        [DispId(1)]
        string FileTypeName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// The regular expression is text from the COM side. Any compiling or matching happens
        /// wherever it is used.
        /// </summary>
        [DispId(2)]
        string FileFilterRegularExpression { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
    /// <summary>
    /// IFileTypeDefinitions
    /// </summary>

    [ComImport, Guid("7F45F8C5-1C51-4D0A-BAE2-3FDDA143C8A2"), TypeLibType((short)4304), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFileTypeDefinitions : IEnumerable
    {
        /// <summary>
        /// The index goes in as a VARIANT, so an int or a string can be passed through one member.
        /// DispId 0 makes this the default member for late-bound callers.
        /// </summary>
        [IndexerName("item")]
        [DispId(0)]
        IFileTypeDefinition this[[In, MarshalAs(UnmanagedType.Struct)] object index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1)]
        int count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
        /// <summary>
        /// DispId -4 is the standard COM new-enum member. The custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator, so foreach works on this collection. The 'new' modifier
        /// hides IEnumerable.GetEnumerator so this COM slot is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4), TypeLibFunc(1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
    /// <summary>
    /// IFilterDefinition
    /// </summary>

    [ComImport, Guid("A44EAC92-3E5C-4EED-B871-2016753D2775"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType((short)4304)]
    public interface IFilterDefinition
    {
        /// <summary>
        /// The first two DispIds match IFileTypeDefinition, but the two interfaces are separate COM
        /// types and cannot be cast to each other.
        /// </summary>
        [DispId(1)]
        string FileTypeName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(2)]
        string FileFilterRegularExpression { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(3)]
        string Id { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// The path is whatever string the COM side reports.
        /// </summary>
        [DispId(4)]
        string FilePath { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
    /// <summary>
    /// IFilterDefinitions
    /// </summary>

    [ComImport, Guid("B5BDF646-0CCD-4715-BB71-DF0B1077BD4D"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType((short)4304)]
    public interface IFilterDefinitions : IEnumerable
    {
        /// <summary>
        /// The index is marshalled as a VARIANT and DispId 0 marks the default member. What a given
        /// index type selects is up to the COM side.
        /// </summary>
        [IndexerName("item")]
        [DispId(0)]
        IFilterDefinition this[[In, MarshalAs(UnmanagedType.Struct)] object index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1)]
        int count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
        /// <summary>
        /// The same new-enum pattern as IFileTypeDefinitions. Its slot sits after count, so keep it
        /// in this place.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4), TypeLibFunc((short)1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// TypeLibFunc 0x41 marks this restricted and hidden, so script clients do not see it. It
        /// still holds a vtable slot and must stay declared.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5), TypeLibFunc(0x41)]
        void Detach();
    }
    /// <summary>
    /// IFilterManager
    /// </summary>

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("8F63BC55-04FF-4C15-B542-CD1C2C5AF90A"), TypeLibType((short)4304)]
    public interface IFilterManager
    {
        [DispId(2)]
        IFilterDefinitions FilterDefinitions { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// The getter and setter share DispId 3 and occupy two consecutive vtable slots, getter
        /// first.
        /// </summary>
        [DispId(3)]
        string FilterDefinitionsFilePath { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// TypeLibFunc 0x40 hides this from type-library browsers only. It stays callable from
        /// .NET.
        /// </summary>
        [DispId(6)]
        int LastChanged { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6), TypeLibFunc(0x40)] get; }
        /// <summary>
        /// Restricted and hidden like IFilterDefinitions.Detach. Although its DispId is 1, it sits
        /// fourth in the vtable, after the three properties above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1), TypeLibFunc(0x41)]
        void Detach();
        /// <summary>
        /// The file name goes in as a BSTR, so a null string reaches the COM side as a null BSTR.
        /// The result may hold more than one definition.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFilterDefinitions MatchingFilterDefinitions([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// This returns a single definition chosen by the COM side among those that match the file
        /// name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFilterDefinition BestMatchingFilterDefinition([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// This is a method, not a property, so each call returns a collection from the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFileTypeDefinitions SupportedFileTypes();
    }
    /// <summary>
    /// Find Primary Font for the given locale. Optionally locate a preferred font.
    /// </summary>

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType((short)4288), Guid("A4CDD860-F12D-4C06-B138-3A8966516F21")]
    public interface IFindFont
    {
        /// <summary>
        /// The locale is passed as a plain Windows LCID integer. SuggestedFontName is an optional
        /// preference, and the chosen name comes back as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string FontForLocale([In] int Lcid, [In, MarshalAs(UnmanagedType.BStr)] string SuggestedFontName);
    }
}
