namespace Drarovex.Interop.TMFileServices
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Coclass for the documents collection; ClassInterface 0 means no class interface is
    /// generated, so every call goes through IDocuments and the member order and DispIds here must
    /// match that interface exactly.
    /// </summary>
    [ClassInterface((short) 0)]
    [Guid("B713FB64-BD49-11D5-A5A3-00B0D0237803")]
    [ComImport]
    public class DocumentsClass : IDocuments, Documents, System.Collections.IEnumerable
    {
        /// <summary>
        /// TypeLibFunc 1 hides the enumerator from type browsers; it is still the member that
        /// foreach calls.
        /// </summary>
        [TypeLibFunc((short) 1)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern Document Add([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Remove([In, MarshalAs(UnmanagedType.Interface)] Document pVal);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Clear();
    }

    /// <summary>
    /// Analysis task; its DispIds 1 to 4 and 7 repeat ICleanupTask's member for member, so the two
    /// can be driven by the same sequence of calls.
    /// </summary>
    [Guid("17F564D3-4069-4FCE-A946-79526AEA2F5E")]
    [TypeLibType((short) 4304)]
    [ComImport]
    public interface IAnalyseTask : ITask
    {
        /// <summary>
        /// Open the memory before Execute. Password is optional and TargetLocale defaults to 0 when
        /// it is omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1)]
        void OpenTranslationMemory([In, MarshalAs(UnmanagedType.BStr)] string Location, [In, MarshalAs(UnmanagedType.BStr)] string UserId, [In] tmaTmAccessMode Mode, [In, MarshalAs(UnmanagedType.BStr), Optional] string Password, [In] int TargetLocale = 0);
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CloseTranslationMemory();
        /// <summary>
        /// By default both the document list and the settings are written; pass another
        /// tmfsTaskSaveOption to write only part of them.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Save([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] tmfsTaskSaveOption newVal = tmfsTaskSaveOption.tmfsTaskSaveDocumentsAndSettings);
        /// <summary>
        /// Mirrors Save: by default both documents and settings are read back from FileName.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Load([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] tmfsTaskLoadOption newVal = tmfsTaskLoadOption.tmfsTaskLoadDocumentsAndSettings);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(7)]
        void Execute();
    }

    [Guid("4D20250B-4626-4756-B061-7F57B9CD2D40")]
    [TypeLibType((short) 4304)]
    [ComImport]
    public interface ICleanupTask : ITask
    {
        /// <summary>
        /// Same signature and defaults as IAnalyseTask.OpenTranslationMemory, so code that opens
        /// one task's memory can be reused for the other.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OpenTranslationMemory([In, MarshalAs(UnmanagedType.BStr)] string Location, [In, MarshalAs(UnmanagedType.BStr)] string UserId, [In] tmaTmAccessMode Mode, [In, MarshalAs(UnmanagedType.BStr), Optional] string Password, [In] int TargetLocale = 0);
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CloseTranslationMemory();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(3)]
        void Save([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] tmfsTaskSaveOption newVal = tmfsTaskSaveOption.tmfsTaskSaveDocumentsAndSettings);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Load([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] tmfsTaskLoadOption newVal = tmfsTaskLoadOption.tmfsTaskLoadDocumentsAndSettings);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(7)]
        void Execute();
    }

    /// <summary>
    /// Per-document results. Each method takes a category enum of its own family and returns a
    /// TaskCategoryResult for that category, so pass the enum that belongs to the task that ran.
    /// </summary>
    [Guid("0CE1C43F-A577-4E23-975D-6873B15BB16D")]
    [TypeLibType((short) 4304)]
    [ComImport]
    public interface IDocument
    {
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TaskCategoryResult AnalyseResults([In] tmfsAnalyseCategory Category);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TaskCategoryResult TranslateResults([In] tmfsTranslateCategory Category);
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TaskCategoryResult CleanupResults([In] tmfsCleanupCategory Category);
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TaskCategoryResult SegmentResults([In] tmfsSegmentCategory Category);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TaskCategoryResult WordCountResults([In] tmfsWordCountCategory Category);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(12)]
        TaskCategoryResult UpdateTmResults([In] tmfsUpdateTmCategory Category);
    }

    /// <summary>
    /// The DispIds 3 to 5 and -4 here are the slots DocumentsClass binds to; changing one breaks
    /// late-bound callers.
    /// </summary>
    [TypeLibType((short) 4304)]
    [Guid("B713FB63-BD49-11D5-A5A3-00B0D0237803")]
    [ComImport]
    public interface IDocuments : System.Collections.IEnumerable
    {
        /// <summary>
        /// new hides IEnumerable.GetEnumerator so the COM enumerator is marshalled through the
        /// EnumeratorToEnumVariant marshaler.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc((short) 1)]
        [DispId(-4)]
        new System.Collections.IEnumerator GetEnumerator();
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Document Add([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([In, MarshalAs(UnmanagedType.Interface)] Document pVal);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Clear();
    }

    [Guid("AAA73E69-0BD1-4B3E-B08D-2CD3DF2B616B")]
    [TypeLibType((short) 4304)]
    [ComImport]
    public interface IFileTypeDefinition
    {
        [DispId(1)]
        string FileTypeName
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(2)]
        string FileFilterRegularExpression
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
    }

    [Guid("7F45F8C5-1C51-4D0A-BAE2-3FDDA143C8A2")]
    [TypeLibType((short) 4304)]
    [ComImport]
    public interface IFileTypeDefinitions : System.Collections.IEnumerable
    {
        /// <summary>
        /// The index is passed as a VARIANT (UnmanagedType.Struct), so the server receives a
        /// variant of whatever type the caller passes.
        /// </summary>
        [DispId(0)]
        IFileTypeDefinition this[[MarshalAs(UnmanagedType.Struct), In] object Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
        [TypeLibFunc((short) 1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new System.Collections.IEnumerator GetEnumerator();
    }

    [Guid("A44EAC92-3E5C-4EED-B871-2016753D2775")]
    [TypeLibType((short) 4304)]
    [ComImport]
    public interface IFilterDefinition
    {
        [DispId(1)]
        string FileTypeName
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(2)]
        string FileFilterRegularExpression
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(3)]
        string Id
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(3)]
            get;
        }
        [DispId(4)]
        string FilePath
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(4)]
            get;
        }
    }

    [Guid("B5BDF646-0CCD-4715-BB71-DF0B1077BD4D")]
    [TypeLibType((short) 4304)]
    [ComImport]
    public interface IFilterDefinitions : System.Collections.IEnumerable
    {
        /// <summary>
        /// Indexed as a VARIANT, like IFileTypeDefinitions; what index types the server accepts is
        /// decided on its side.
        /// </summary>
        [DispId(0)]
        IFilterDefinition this[[MarshalAs(UnmanagedType.Struct), In] object Index] { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(1)]
        int Count { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [TypeLibFunc((short) 1)]
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// TypeLibFunc 65 combines hidden (1) and restricted (64), so Detach is kept out of normal
        /// browsing and scripting.
        /// </summary>
        [TypeLibFunc((short) 65)]
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Detach();
    }

    [Guid("8F63BC55-04FF-4C15-B542-CD1C2C5AF90A")]
    [TypeLibType((short) 4304)]
    [ComImport]
    public interface IFilterManager
    {
        /// <summary>
        /// The definitions read through this property come from the file named by
        /// FilterDefinitionsFilePath.
        /// </summary>
        [DispId(2)]
        IFilterDefinitions FilterDefinitions { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(3)]
        string FilterDefinitionsFilePath { [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// TypeLibFunc 64 marks the getter as restricted; it returns only a plain int.
        /// </summary>
        [DispId(6)]
        int LastChanged { [TypeLibFunc((short) 64), DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(1)]
        [TypeLibFunc((short) 65)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Detach();
        /// <summary>
        /// Returns every definition whose pattern matches FileName; use
        /// BestMatchingFilterDefinition when a single filter is wanted.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        IFilterDefinitions MatchingFilterDefinitions([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(5)]
        IFilterDefinition BestMatchingFilterDefinition([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFileTypeDefinitions SupportedFileTypes();
    }

    [TypeLibType((short) 4304)]
    [Guid("8EEE5463-7EC4-11D6-89A5-00B0D0777F8B")]
    [ComImport]
    public interface IManager
    {
        [DispId(1)]
        ISettingsFiles SettingsFiles { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Parent window handle passed as a 32-bit int, so a 64-bit handle would be cut to fit.
        /// </summary>
        [DispId(2)]
        int ParentHwnd { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(4)]
        bool Interactive { [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Both accessors share DispId 5; the get and set must keep the same id or the property
        /// splits in two.
        /// </summary>
        [DispId(5)]
        bool AllowConflictingSettings { [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(5)] get; }
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Show();
        /// <summary>
        /// Returns a single settings file for File, while FindAllMatchingSettingsFiles returns a
        /// collection of every match.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ISettingsFile FindSettingsFile([In, MarshalAs(UnmanagedType.BStr)] string File);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(7)]
        ISettingsFiles FindAllMatchingSettingsFiles([In, MarshalAs(UnmanagedType.BStr)] string File);
        /// <summary>
        /// Both this and LoadFromRegistry take no arguments, so where they read and write is
        /// decided by the server.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SaveToRegistry();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(9)]
        void LoadFromRegistry();
        /// <summary>
        /// The setter takes an interface pointer, so assign an ISettingsFile obtained from this
        /// manager.
        /// </summary>
        [DispId(10)]
        ISettingsFile DefaultSettingsFile { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
    }

    [Guid("B2B0C0F0-CCA3-4C7C-8EAC-97705176DCB0")]
    [TypeLibType((short) 4304)]
    [ComImport]
    public interface INonTranslatableParagraphs : System.Collections.IEnumerable
    {
        [TypeLibFunc((short) 1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// Entries are keyed by paragraph style name, so Remove must be given the same string that
        /// was passed to Add.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Add([In, MarshalAs(UnmanagedType.BStr)] string ParagraphStyle);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([In, MarshalAs(UnmanagedType.BStr)] string ParagraphStyle);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Clear();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(6)]
        void Load([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(7)]
        void Save([In, MarshalAs(UnmanagedType.BStr)] string FileName);
    }

    [Guid("26FCE4FA-381F-4E29-974D-68ADA7489912")]
    [TypeLibType((short) 4288)]
    [ComImport]
    public interface IRootElement
    {
        [DispId(1)]
        string Name
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
