namespace Drarovex.Interop.TMFileServices
{
    using System;
    using System.Runtime.InteropServices;

    // The coclass interfaces, the events interface with its missing delegates, and the result
    // interface that the import's declarations name and that were missing from it (the usual
    // type-library import shape). Each coclass interface carries the IID of its default interface.

    [ComImport, Guid("17F564D3-4069-4FCE-A946-79526AEA2F5E"), CoClass(typeof(AnalyseTaskClass))]
    public interface AnalyseTask : IAnalyseTask, _ITMFileServicesEvents_Event { }

    /// <summary>
    /// Because of the CoClass attribute, "new CleanupTask()" creates a CleanupTaskClass and returns
    /// it as this interface. The same holds for each interface below.
    /// </summary>
    [ComImport, Guid("4D20250B-4626-4756-B061-7F57B9CD2D40"), CoClass(typeof(CleanupTaskClass))]
    public interface CleanupTask : ICleanupTask, _ITMFileServicesEvents_Event { }

    [ComImport, Guid("985CF926-3977-4F2B-B8CC-9E545F9DFFAC"), CoClass(typeof(SegmentTaskClass))]
    public interface SegmentTask : ISegmentTask, _ITMFileServicesEvents_Event { }

    [ComImport, Guid("30107829-2752-4E6E-BB3B-F19CFC8DB453"), CoClass(typeof(TranslateTaskClass))]
    public interface TranslateTask : ITranslateTask, _ITMFileServicesEvents_Event { }

    [ComImport, Guid("B4DAE773-05CE-4865-91C1-C406D279019E"), CoClass(typeof(UpdateTmTaskClass))]
    public interface UpdateTmTask : IUpdateTmTask, _ITMFileServicesEvents_Event { }

    [ComImport, Guid("354FD9E5-702D-4A28-B570-9F98CEC971CE"), CoClass(typeof(WordCountTaskClass))]
    public interface WordCountTask : IWordCountTask, _ITMFileServicesEvents_Event { }

    /// <summary>
    /// Task and the interfaces after it do not derive from the events interface, so they expose no
    /// events.
    /// </summary>
    [ComImport, Guid("AC468434-A1A3-4ADB-BE33-0F633D56396E"), CoClass(typeof(TaskClass))]
    public interface Task : ITask { }

    [ComImport, Guid("0CE1C43F-A577-4E23-975D-6873B15BB16D"), CoClass(typeof(DocumentClass))]
    public interface Document : IDocument { }

    [ComImport, Guid("B713FB63-BD49-11D5-A5A3-00B0D0237803"), CoClass(typeof(DocumentsClass))]
    public interface Documents : IDocuments { }

    [ComImport, Guid("6317DDF1-26BA-44F6-B167-E585C53CF5A9"), CoClass(typeof(TaskResultsClass))]
    public interface TaskResults : ITaskResults { }

    [ComImport, Guid("B2B0C0F0-CCA3-4C7C-8EAC-97705176DCB0"), CoClass(typeof(NonTranslatableParagraphsClass))]
    public interface NonTranslatableParagraphs : INonTranslatableParagraphs { }

    /// <summary>
    /// The result of one category of a task for a document: the number of segments, words and
    /// characters in it (see the category enums).
    /// </summary>
    [ComImport, Guid("F1E2A133-A017-47D7-B814-82614B4CA45C"), TypeLibType((short) 4304)]
    public interface TaskCategoryResult
    {
        /// <summary>
        /// Only getters are declared, so these counts are read-only.
        /// </summary>
        [DispId(1)]
        int Segments { [DispId(1)] get; }
        [DispId(2)]
        int Words { [DispId(2)] get; }
        [DispId(3)]
        int Characters { [DispId(3)] get; }
    }

    /// <summary>
    /// The task events. The DispIds follow the order in which the sink helper declares them.
    /// </summary>
    [ComImport, Guid("C95654DE-0A75-4EB5-ABE8-7A2F1FB49A38"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType((short) 0x1000)]
    public interface _ITMFileServicesEvents
    {
        /// <summary>
        /// Each DispId must match the type library; a wrong id sends the call to the wrong handler.
        /// Cancel is passed by reference, so a value the handler sets is returned to the caller.
        /// </summary>
        [DispId(1)]
        void OnBeforeProcessDocument([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, Out] ref bool Cancel);
        [DispId(2)]
        void OnAfterProcessDocument([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] int DocIndex, [In] int DocTag, [In] int Status);
        [DispId(3)]
        void OnErrorProcessDocument([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.BStr)] string Message, [In] int ErrorID, [In, Out] ref bool Continue);
        [DispId(4)]
        void OnCancelTask([In] int ProcessedFiles);
        [DispId(5)]
        void OnProgressReport([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] int ActiveFileNumber, [In] int FilePercentDone, [In] int JobPercentDone, [In, Out] ref bool CancelTask);
        [DispId(6)]
        void OnProgressOpenTranslationMemory([In, MarshalAs(UnmanagedType.BStr)] string Location, [In, MarshalAs(UnmanagedType.BStr)] string Message);
        /// <summary>
        /// NewSettings is passed by reference, so the handler can hand back a settings file.
        /// </summary>
        [DispId(7)]
        void OnNoMatchingSettingsForFile([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.Interface)] IManager Manager, [In, Out, MarshalAs(UnmanagedType.Interface)] ref ISettingsFile NewSettings);
        [DispId(8)]
        void OnAfterProcessDocumentEx([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] int Segments, [In] int Words, [In] int Characters, [In, Out] ref bool CancelTask);
    }

    /// <summary>
    /// ComEventInterface ties these .NET events to the provider type, which connects a sink to the
    /// COM object when a handler is first added.
    /// </summary>
    [ComEventInterface(typeof(_ITMFileServicesEvents), typeof(_ITMFileServicesEvents_EventProvider)), TypeLibType((short) 16), ComVisible(false)]
    public interface _ITMFileServicesEvents_Event
    {
        /// <summary>
        /// Each event name must match the method of the same name in _ITMFileServicesEvents.
        /// </summary>
        event _ITMFileServicesEvents_OnBeforeProcessDocumentEventHandler OnBeforeProcessDocument;
        event _ITMFileServicesEvents_OnAfterProcessDocumentEventHandler OnAfterProcessDocument;
        event _ITMFileServicesEvents_OnErrorProcessDocumentEventHandler OnErrorProcessDocument;
        event _ITMFileServicesEvents_OnCancelTaskEventHandler OnCancelTask;
        event _ITMFileServicesEvents_OnProgressReportEventHandler OnProgressReport;
        event _ITMFileServicesEvents_OnProgressOpenTranslationMemoryEventHandler OnProgressOpenTranslationMemory;
        event _ITMFileServicesEvents_OnNoMatchingSettingsForFileEventHandler OnNoMatchingSettingsForFile;
        event _ITMFileServicesEvents_OnAfterProcessDocumentExEventHandler OnAfterProcessDocumentEx;
    }

    /// <summary>
    /// Each delegate's parameters and marshalling must match the event method of the same name,
    /// since the sink passes the arguments through unchanged.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ITMFileServicesEvents_OnBeforeProcessDocumentEventHandler([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, Out] ref bool Cancel);

    [ComVisible(false)]
    public delegate void _ITMFileServicesEvents_OnAfterProcessDocumentEventHandler([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] int DocIndex, [In] int DocTag, [In] int Status);

    [ComVisible(false)]
    public delegate void _ITMFileServicesEvents_OnErrorProcessDocumentEventHandler([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.BStr)] string Message, [In] int ErrorID, [In, Out] ref bool Continue);

    [ComVisible(false)]
    public delegate void _ITMFileServicesEvents_OnProgressOpenTranslationMemoryEventHandler([In, MarshalAs(UnmanagedType.BStr)] string Location, [In, MarshalAs(UnmanagedType.BStr)] string Message);

    [ComVisible(false)]
    public delegate void _ITMFileServicesEvents_OnNoMatchingSettingsForFileEventHandler([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.Interface)] IManager Manager, [In, Out, MarshalAs(UnmanagedType.Interface)] ref ISettingsFile NewSettings);
}
