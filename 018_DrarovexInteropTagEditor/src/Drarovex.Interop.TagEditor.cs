namespace Drarovex.Interop.TagEditor
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// TypeLibType 0x10d0 is the flag set the type library gives this interface. The DispIds on its
    /// members must match the COM server's, because calls are dispatched by id and not by name.
    /// </summary>
    [ComImport, Guid("5288A7A3-EC18-4B39-870F-FAED386E85A4"), TypeLibType((short) 0x10d0), DefaultMember("Name")]
    public interface IApplication
    {
        /// <summary>
        /// Dispatch ids 20 through 0x19 are used in sequence here, with 0x17 absent. Each DispId
        /// must stay paired with its method even when methods are reordered.
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Quit();
        [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ConnectToWorkbench();
        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetFocus();
        /// <summary>
        /// Query returns four integers through out parameters and Response sends four back; their
        /// meaning is defined by the COM server.
        /// </summary>
        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Query(out int pVal1, out int pVal2, out int pVal3, out int pVal4);
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Response([In] int pVal1, [In] int pVal2, [In] int pVal3, [In] int pVal4);
    }

    /// <summary>
    /// Document interface; its dispatch ids run from 20 to 0x1b and must match the server.
    /// </summary>
    [ComImport, Guid("073EA2C8-B40D-11D4-87CB-00B0D0777F8B"), TypeLibType((short) 0x10d0)]
    public interface IDocument
    {
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Activate();
        [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SaveBilingual();
        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SaveBilingualAs([In, MarshalAs(UnmanagedType.BStr)] string NewFileName);
        [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SaveTargetAs([In, MarshalAs(UnmanagedType.BStr)] string TargetFileName);
        /// <summary>
        /// AskToSave defaults to false, so a plain Close() call passes false to the server.
        /// </summary>
        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Close([In] bool AskToSave = false);
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Verify();
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SaveBilingualCopyAs([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SaveTtxCopyAs([In, MarshalAs(UnmanagedType.BStr)] string FileName);
    }

    /// <summary>
    /// Collection of tag settings files. Add returns the wrapper for the file it registers, and
    /// Remove takes that wrapper, not a path.
    /// </summary>
    [ComImport, Guid("073EA2D0-B40D-11D4-87CB-00B0D0777F8B"), TypeLibType((short) 0x10d0)]
    public interface IDtdSettingsFiles : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the COM DISPID_NEWENUM slot; the custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator, so foreach over this collection depends on this exact id
        /// and marshaler string.
        /// </summary>
        [DispId(-4), TypeLibFunc((short) 1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DtdSettingsFile Add([In, MarshalAs(UnmanagedType.BStr)] string File);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([In, MarshalAs(UnmanagedType.Interface)] DtdSettingsFile Settings);
    }

    /// <summary>
    /// IFileTypeDefinition and IFilterDefinition share DispIds 1 and 2 for the same two properties.
    /// IFilterDefinition also adds Id and FilePath.
    /// </summary>
    [ComImport, Guid("AAA73E69-0BD1-4B3E-B08D-2CD3DF2B616B"), TypeLibType((short) 0x10d0)]
    public interface IFileTypeDefinition
    {
        [DispId(1)]
        string FileTypeName { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(2)]
        string FileFilterRegularExpression { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    [ComImport, Guid("7F45F8C5-1C51-4D0A-BAE2-3FDDA143C8A2"), TypeLibType((short) 0x10d0)]
    public interface IFileTypeDefinitions : IEnumerable
    {
        /// <summary>
        /// DispId 0 makes this the default member, so late-bound callers can index the collection
        /// directly. Index is passed as a VARIANT, so the COM side receives whatever type the
        /// caller supplies.
        /// </summary>
        [DispId(0)]
        IFileTypeDefinition this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Same DISPID_NEWENUM enumerator as in IDtdSettingsFiles; changing the id or the marshaler
        /// type string breaks foreach over file type definitions.
        /// </summary>
        [DispId(-4), TypeLibFunc((short) 1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    [ComImport, Guid("A44EAC92-3E5C-4EED-B871-2016753D2775"), TypeLibType((short) 0x10d0)]
    public interface IFilterDefinition
    {
        [DispId(1)]
        string FileTypeName { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(2)]
        string FileFilterRegularExpression { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(3)]
        string Id { [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(4)]
        string FilePath { [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    [ComImport, TypeLibType((short) 0x10d0), Guid("B5BDF646-0CCD-4715-BB71-DF0B1077BD4D")]
    public interface IFilterDefinitions : IEnumerable
    {
        /// <summary>
        /// Default member indexer, as in IFileTypeDefinitions; the object index is marshaled as a
        /// VARIANT.
        /// </summary>
        [DispId(0)]
        IFilterDefinition this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Enumerator bound to DISPID_NEWENUM, so foreach works over filter definitions; the
        /// marshaler string must name the CustomMarshalers assembly exactly.
        /// </summary>
        [DispId(-4), TypeLibFunc((short) 1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// TypeLibFunc 0x41 combines the restricted (1) and hidden (0x40) flags, so type library
        /// browsers do not show Detach.
        /// </summary>
        [DispId(5), TypeLibFunc((short) 0x41), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Detach();
    }

    /// <summary>
    /// ComSourceInterfaces names the event source interface by its full type name followed by a
    /// double null, the separator and terminator format the runtime expects. Renaming the namespace
    /// or interface without updating this string breaks event hookup.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("4952303C-23AA-409D-A65B-132061E9B425"), ComSourceInterfaces("Drarovex.Interop.TagEditor._IApplicationEvents\0\0"), DefaultMember("Name")]
    public class ApplicationClass : IApplication, Application, _IApplicationEvents_Event
    {
        /// <summary>
        /// Class methods repeat the interface DispIds; both must agree, because either declaration
        /// can be used to dispatch a call.
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Quit();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)]
        public virtual extern void ConnectToWorkbench();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x16)]
        public virtual extern void SetFocus();
        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Query(out int pVal1, out int pVal2, out int pVal3, out int pVal4);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)]
        public virtual extern void Response([In] int pVal1, [In] int pVal2, [In] int pVal3, [In] int pVal4);
    }

    /// <summary>
    /// DocumentClass has no FCanCreate type library flag, unlike ApplicationClass.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("073EA2C9-B40D-11D4-87CB-00B0D0777F8B")]
    public class DocumentClass : IDocument, Document
    {
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Activate();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)]
        public virtual extern void SaveBilingual();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x16)]
        public virtual extern void SaveBilingualAs([In, MarshalAs(UnmanagedType.BStr)] string NewFileName);
        [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SaveTargetAs([In, MarshalAs(UnmanagedType.BStr)] string TargetFileName);
        /// <summary>
        /// Keeps the same false default as IDocument.Close, so calls through the class and through
        /// the interface behave alike when the argument is left out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x18)]
        public virtual extern void Close([In] bool AskToSave = false);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)]
        public virtual extern void Verify();
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SaveBilingualCopyAs([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SaveTtxCopyAs([In, MarshalAs(UnmanagedType.BStr)] string FileName);
    }

    /// <summary>
    /// Lists IEnumerable again so the class's own GetEnumerator, with its custom marshaler,
    /// satisfies the .NET interface.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("073EA2D1-B40D-11D4-87CB-00B0D0777F8B")]
    public class DtdSettingsFilesClass : IDtdSettingsFiles, DtdSettingsFiles, IEnumerable
    {
        [TypeLibFunc((short)1), DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DtdSettingsFile Add([In, MarshalAs(UnmanagedType.BStr)] string File);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Remove([In, MarshalAs(UnmanagedType.Interface)] DtdSettingsFile Settings);
    }

    /// <summary>
    /// Implements an interface from another interop assembly; the DispIds 0x60020000 and up follow
    /// the numbering that assembly's type library assigns to property getters.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("B1EBD620-738B-4652-860A-305A780761FD")]
    public class FilterInformationClass : Garletor.Interop.ConfigurablePlugins.IFilterInformation, FilterInformation
    {
        /// <summary>
        /// Properties are read-only getters only; the server supplies every value.
        /// </summary>
        public virtual extern string FilterName { [DispId(0x60020000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string FilterFileName { [DispId(0x60020001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern Garletor.Interop.ConfigurablePlugins.ftFilterType FilterType { [DispId(0x60020002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        public virtual extern bool IsBuiltinFileType { [DispId(0x60020003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        public virtual extern bool IsSupported { [DispId(0x60020004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        public virtual extern bool IsTtxFormat { [DispId(0x60020005), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        public virtual extern bool IsRtfFormat { [DispId(0x60020006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// The Requires flags below report what the server says a file type needs before it can be
        /// processed.
        /// </summary>
        public virtual extern bool RequiresXconvert { [DispId(0x60020007), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        public virtual extern bool RequiresStagger { [DispId(0x60020008), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        public virtual extern bool RequiresFilterDefinition { [DispId(0x60020009), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        public virtual extern bool RequiresMsWord { [DispId(0x6002000a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        public virtual extern bool RequiresTagSettings { [DispId(0x6002000b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }
}
