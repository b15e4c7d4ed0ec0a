/*
 * Declares managed COM interop bindings for a tag editor's automation objects. It covers file type
 * and filter definitions with their collections, plus coclass wrappers for a document, a
 * collection of DTD settings files and filter information. Every member is either an interface
 * member or an extern with no managed body, so each call crosses into the COM server registered
 * under the Guid attributes. The collection types pair a VARIANT-keyed indexer and a Count with a
 * DISPID_NEWENUM enumerator, so callers can use foreach. Strings come back as BSTRs, and objects
 * come back as interface pointers wrapped by runtime callable wrappers.
 */
namespace Drarovex.Interop.TagEditor
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must match the interface ID the server exposes, or the cast from a COM object to
    /// this interface fails. For a ComImport interface, the order of members in the source sets the
    /// vtable layout, so members must not be reordered, inserted or removed.
    /// </summary>
    [ComImport, Guid("AAA73E69-0BD1-4B3E-B08D-2CD3DF2B616B"), TypeLibType((short) 0x10d0)]
    public interface IFileTypeDefinition
    {
        /// <summary>
        /// The BStr return is copied into a managed string by the marshaler, which then frees the
        /// native BSTR, so the caller owns nothing native.
        /// </summary>
        [DispId(1)]
        string FileTypeName { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// The name suggests a regular expression for matching file names, but this binding only
        /// passes the string through and applies no pattern itself.
        /// </summary>
        [DispId(2)]
        string FileFilterRegularExpression { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    /// <summary>
    /// A read-only collection of IFileTypeDefinition items. It is reached through the indexer or
    /// through foreach, and offers no way to add or remove items.
    /// </summary>
    [ComImport, Guid("7F45F8C5-1C51-4D0A-BAE2-3FDDA143C8A2"), TypeLibType((short) 0x10d0)]
    public interface IFileTypeDefinitions : IEnumerable
    {
        /// <summary>
        /// UnmanagedType.Struct on an object parameter marshals the argument as a VARIANT, so any
        /// VARIANT-compatible value such as an int or a string can be passed. Which keys the server
        /// accepts, and whether indexing starts at 0 or 1, is decided on the COM side.
        /// </summary>
        [DispId(0)]
        IFileTypeDefinition this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Count is read from the server on each access, so a loop that reads it repeatedly makes a
        /// cross-process or cross-apartment call every time.
        /// </summary>
        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM. The custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator, and the new modifier hides IEnumerable.GetEnumerator so
        /// that foreach binds to this marshaled slot.
        /// </summary>
        [DispId(-4), TypeLibFunc((short) 1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Repeats the two properties of IFileTypeDefinition under the same DispIds 1 and 2 and adds Id
    /// and FilePath. It does not inherit from that interface, so an object of one type cannot be
    /// cast to the other in managed code.
    /// </summary>
    [ComImport, Guid("A44EAC92-3E5C-4EED-B871-2016753D2775"), TypeLibType((short) 0x10d0)]
    public interface IFilterDefinition
    {
        [DispId(1)]
        string FileTypeName { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(2)]
        string FileFilterRegularExpression { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Returned as a string; this binding imposes no format on it.
        /// </summary>
        [DispId(3)]
        string Id { [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// A path string supplied by the server; nothing here checks that the path exists.
        /// </summary>
        [DispId(4)]
        string FilePath { [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    /// <summary>
    /// Has the same shape as IFileTypeDefinitions, with an extra Detach method. The member order,
    /// including Detach at the end, fixes the vtable, so new members can only be appended.
    /// </summary>
    [ComImport, TypeLibType((short) 0x10d0), Guid("B5BDF646-0CCD-4715-BB71-DF0B1077BD4D")]
    public interface IFilterDefinitions : IEnumerable
    {
        [DispId(0)]
        IFilterDefinition this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(-4), TypeLibFunc((short) 1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Detach takes no arguments and returns nothing. Any effect it has lives entirely in the
        /// COM server, and it can be called like any other member of this interface.
        /// </summary>
        [DispId(5), TypeLibFunc((short) 0x41), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Detach();
    }

    /// <summary>
    /// ClassInterfaceType.None means no managed class interface is generated, so calls are routed
    /// through the implemented IDocument and Document interfaces. The Guid must equal the server's
    /// class ID for new DocumentClass() or a cast to succeed.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("073EA2C9-B40D-11D4-87CB-00B0D0777F8B")]
    public class DocumentClass : IDocument, Document
    {
        /// <summary>
        /// The getters from DispId 1 to 15 are read-only and return values or wrapped COM objects
        /// created by the server on each call.
        /// </summary>
        public virtual extern Application Application { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern Documents Parent { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern bool IsSaved { [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        public virtual extern bool IsOpenedAsReadOnly { [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        public virtual extern string FullName { [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string Name { [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string Path { [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string OriginalFullName { [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string OriginalName { [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string OriginalPath { [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern Selection Selection { [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// teOriginalFileType is returned as a plain enum value with no MarshalAs, unlike the
        /// interface-typed properties around it.
        /// </summary>
        public virtual extern teOriginalFileType OriginalFileType { [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        public virtual extern DtdSettingsFile DtdSettingsFile { [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern MessageView MessageView { [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Links a document to the IFilterDefinition declared above, giving access to its Id and
        /// FilePath.
        /// </summary>
        public virtual extern IFilterDefinition FilterDefinition { [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// The methods take DispIds 20 through 0x1b in declaration order, which follows straight on
        /// from the property IDs. Each DispId must stay paired with its member.
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Activate();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)]
        public virtual extern void SaveBilingual();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x16)]
        public virtual extern void SaveBilingualAs([In, MarshalAs(UnmanagedType.BStr)] string NewFileName);
        [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SaveTargetAs([In, MarshalAs(UnmanagedType.BStr)] string TargetFileName);
        /// <summary>
        /// AskToSave defaults to false, so Close() with no argument passes false to the server. The
        /// In attribute marks the bool as input only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x18)]
        public virtual extern void Close([In] bool AskToSave = false);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)]
        public virtual extern void Verify();
        /// <summary>
        /// SaveBilingualCopyAs and SaveTtxCopyAs each take one BStr file name and return nothing.
        /// Any failure reported by the server comes back as a COMException raised from the HRESULT.
        /// </summary>
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SaveBilingualCopyAs([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SaveTtxCopyAs([In, MarshalAs(UnmanagedType.BStr)] string FileName);
    }

    /// <summary>
    /// A writable collection coclass: besides indexing, counting and enumeration, it offers Add and
    /// Remove, which change the server-side list.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("073EA2D1-B40D-11D4-87CB-00B0D0777F8B")]
    public class DtdSettingsFilesClass : IDtdSettingsFiles, DtdSettingsFiles, IEnumerable
    {
        /// <summary>
        /// The indexer takes a VARIANT key the same way the interface collections do, and returns a
        /// DtdSettingsFile wrapper.
        /// </summary>
        public virtual extern DtdSettingsFile this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        public virtual extern Application Application { [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Same DISPID_NEWENUM pattern as the interfaces. Here it is an extern method rather than a
        /// new interface member, and it satisfies IEnumerable directly.
        /// </summary>
        [TypeLibFunc((short)1), DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Add sends the file name as a BSTR and returns the DtdSettingsFile object the server
        /// creates for it, so a caller can keep that object for a later Remove.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DtdSettingsFile Add([In, MarshalAs(UnmanagedType.BStr)] string File);
        /// <summary>
        /// Remove takes the settings object itself rather than an index or a name, marshaled as an
        /// interface pointer.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Remove([In, MarshalAs(UnmanagedType.Interface)] DtdSettingsFile Settings);
    }

    /// <summary>
    /// Implements the IFilterInformation interface from the Garletor.Interop.ConfigurablePlugins
    /// namespace, so its members must match that interface's signatures.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("B1EBD620-738B-4652-860A-305A780761FD")]
    public class FilterInformationClass : Garletor.Interop.ConfigurablePlugins.IFilterInformation, FilterInformation
    {
        /// <summary>
        /// The DispIds do not follow declaration order. Guid, FileTypeName and FilterId use
        /// 0x6002000c to 0x6002000e, while FilterName starts the run at 0x60020000, so each DispId
        /// has to stay with its own property when the code is edited.
        /// </summary>
        public virtual extern string Guid { [DispId(0x6002000c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string FileTypeName { [DispId(0x6002000d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string FilterId { [DispId(0x6002000e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string FilterName { [DispId(0x60020000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string FilterFileName { [DispId(0x60020001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// FilterType uses the ftFilterType enum from the same plugin namespace and is returned as
        /// a plain value.
        /// </summary>
        public virtual extern Garletor.Interop.ConfigurablePlugins.ftFilterType FilterType { [DispId(0x60020002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// The boolean getters from IsBuiltinFileType to RequiresTagSettings only report flags held
        /// by the server. Nothing in this class acts on them.
        /// </summary>
        public virtual extern bool IsBuiltinFileType { [DispId(0x60020003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        public virtual extern bool IsSupported { [DispId(0x60020004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        public virtual extern bool IsTtxFormat { [DispId(0x60020005), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        public virtual extern bool IsRtfFormat { [DispId(0x60020006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        public virtual extern bool RequiresXconvert { [DispId(0x60020007), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        public virtual extern bool RequiresStagger { [DispId(0x60020008), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        public virtual extern bool RequiresFilterDefinition { [DispId(0x60020009), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        public virtual extern bool RequiresMsWord { [DispId(0x6002000a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        public virtual extern bool RequiresTagSettings { [DispId(0x6002000b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }
}
