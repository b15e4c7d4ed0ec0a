/*
 * Creatable COM coclass for the word-count task, matching the other task coclasses member for
 * member: the IWordCountTask methods, the eight _ITMFileServicesEvents events and the four-integer
 * parameter pair. Every member is extern, so the class holds no state of its own. The COM object
 * created from its Guid keeps all task state, and the runtime marshals each call to it.
 */
namespace Drarovex.Interop.TMFileServices
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(_ITMFileServicesEvents)), Guid("20773FAC-E5F5-440A-913D-2CC86E29A467"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class WordCountTaskClass : IWordCountTask, WordCountTask, _ITMFileServicesEvents_Event, IRunStatus
    {
        /// <summary>
        /// Subscribing here connects a managed sink to the object's event source. Attach handlers
        /// before Execute if they must see the events raised during the run.
        /// </summary>
        public virtual extern event _ITMFileServicesEvents_OnBeforeProcessDocumentEventHandler OnBeforeProcessDocument;
        public virtual extern event _ITMFileServicesEvents_OnAfterProcessDocumentEventHandler OnAfterProcessDocument;
        public virtual extern event _ITMFileServicesEvents_OnErrorProcessDocumentEventHandler OnErrorProcessDocument;
        public virtual extern event _ITMFileServicesEvents_OnCancelTaskEventHandler OnCancelTask;
        public virtual extern event _ITMFileServicesEvents_OnProgressReportEventHandler OnProgressReport;
        public virtual extern event _ITMFileServicesEvents_OnProgressOpenTranslationMemoryEventHandler OnProgressOpenTranslationMemory;
        public virtual extern event _ITMFileServicesEvents_OnNoMatchingSettingsForFileEventHandler OnNoMatchingSettingsForFile;
        public virtual extern event _ITMFileServicesEvents_OnAfterProcessDocumentExEventHandler OnAfterProcessDocumentEx;
        /// <summary>
        /// Location, UserId and the optional Password go over as BSTRs, Mode as a tmaTmAccessMode
        /// value, and TargetLocale as 0 unless it is given.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern void OpenTranslationMemory([In, MarshalAs(UnmanagedType.BStr)] string Location, [In, MarshalAs(UnmanagedType.BStr)] string UserId, [In] tmaTmAccessMode Mode, [In, MarshalAs(UnmanagedType.BStr), Optional] string Password, [In, Optional, DefaultParameterValue(0)] int TargetLocale);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CloseTranslationMemory();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] tmfsTaskSaveOption newVal = tmfsTaskSaveOption.tmfsTaskSaveDocumentsAndSettings);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] tmfsTaskLoadOption newVal = tmfsTaskLoadOption.tmfsTaskLoadDocumentsAndSettings);
        /// <summary>
        /// Execute takes and returns nothing; a failure reported by the server comes back as a
        /// COMException.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Execute();
        /// <summary>
        /// Four ints pass by value into SetParameters and come back as out arguments from
        /// GetParameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetParameters([In] int pVal1, [In] int pVal2, [In] int pVal3, [In] int pVal4);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetParameters(out int pVal1, out int pVal2, out int pVal3, out int pVal4);
    }
}
