using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
using System.Threading;

namespace Drarovex.Interop.TMFileServices
{
  /// <summary>
  /// The component calls this sink through the events interface. Each instance carries one cookie
  /// and at most one non-null delegate, set by the matching add accessor on the event provider.
  /// </summary>
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class _ITMFileServicesEvents_SinkHelper : _ITMFileServicesEvents
  {
    public _ITMFileServicesEvents_OnBeforeProcessDocumentEventHandler m_OnBeforeProcessDocumentDelegate;

    public _ITMFileServicesEvents_OnAfterProcessDocumentEventHandler m_OnAfterProcessDocumentDelegate;

    public _ITMFileServicesEvents_OnErrorProcessDocumentEventHandler m_OnErrorProcessDocumentDelegate;

    public _ITMFileServicesEvents_OnCancelTaskEventHandler m_OnCancelTaskDelegate;

    public _ITMFileServicesEvents_OnProgressReportEventHandler m_OnProgressReportDelegate;

    public _ITMFileServicesEvents_OnProgressOpenTranslationMemoryEventHandler m_OnProgressOpenTranslationMemoryDelegate;

    public _ITMFileServicesEvents_OnNoMatchingSettingsForFileEventHandler m_OnNoMatchingSettingsForFileDelegate;

    public _ITMFileServicesEvents_OnAfterProcessDocumentExEventHandler m_OnAfterProcessDocumentExDelegate;

    /// <summary>
    /// Cookie returned by IConnectionPoint.Advise; zero until the helper is advised, and it is the
    /// only key that Unadvise accepts.
    /// </summary>
    public int m_dwCookie;

    /// <summary>
    /// All delegates start null, so any event this helper was not subscribed for becomes a no-op in
    /// the callbacks below.
    /// </summary>
    internal _ITMFileServicesEvents_SinkHelper()
    {
      this.m_dwCookie = 0;
      this.m_OnBeforeProcessDocumentDelegate = (_ITMFileServicesEvents_OnBeforeProcessDocumentEventHandler) null;
      this.m_OnAfterProcessDocumentDelegate = (_ITMFileServicesEvents_OnAfterProcessDocumentEventHandler) null;
      this.m_OnErrorProcessDocumentDelegate = (_ITMFileServicesEvents_OnErrorProcessDocumentEventHandler) null;
      this.m_OnCancelTaskDelegate = (_ITMFileServicesEvents_OnCancelTaskEventHandler) null;
      this.m_OnProgressReportDelegate = (_ITMFileServicesEvents_OnProgressReportEventHandler) null;
      this.m_OnProgressOpenTranslationMemoryDelegate = (_ITMFileServicesEvents_OnProgressOpenTranslationMemoryEventHandler) null;
      this.m_OnNoMatchingSettingsForFileDelegate = (_ITMFileServicesEvents_OnNoMatchingSettingsForFileEventHandler) null;
      this.m_OnAfterProcessDocumentExDelegate = (_ITMFileServicesEvents_OnAfterProcessDocumentExEventHandler) null;
    }

    public void OnBeforeProcessDocument(string bstrFileName, ref bool Cancel)
    {
      // An event with no handler returns at once, leaving Cancel as the component passed it;
      // returning does not cancel.
      if (this.m_OnBeforeProcessDocumentDelegate == null)
        return;
      // Cancel is passed by reference, so whatever the handler sets is what the component reads
      // back after the call.
      this.m_OnBeforeProcessDocumentDelegate(bstrFileName, ref Cancel);
    }

    public void OnAfterProcessDocument(string bstrFileName, int DocIndex, int DocTag, int lStatus)
    {
      if (this.m_OnAfterProcessDocumentDelegate == null)
        return;
      this.m_OnAfterProcessDocumentDelegate(bstrFileName, DocIndex, DocTag, lStatus);
    }

    public void OnErrorProcessDocument(string bstrFileName, string Message, int ErrorID, ref bool Continue)
    {
      // Without a handler, Continue keeps the value the component supplied, so its default decides
      // whether processing goes on after an error.
      if (this.m_OnErrorProcessDocumentDelegate == null)
        return;
      this.m_OnErrorProcessDocumentDelegate(bstrFileName, Message, ErrorID, ref Continue);
    }

    public void OnCancelTask(int TaskId)
    {
      if (this.m_OnCancelTaskDelegate == null)
        return;
      this.m_OnCancelTaskDelegate(TaskId);
    }

    public void OnProgressReport(string bstrFileName, int Step, int DocIndex, int DocTag, ref bool Cancel)
    {
      if (this.m_OnProgressReportDelegate == null)
        return;
      this.m_OnProgressReportDelegate(bstrFileName, Step, DocIndex, DocTag, ref Cancel);
    }

    public void OnProgressOpenTranslationMemory(string Location, string Message)
    {
      if (this.m_OnProgressOpenTranslationMemoryDelegate == null)
        return;
      this.m_OnProgressOpenTranslationMemoryDelegate(Location, Message);
    }

    public void OnNoMatchingSettingsForFile(string FileName, IManager Manager, ref ISettingsFile NewSettings)
    {
      // With no handler, NewSettings comes back unchanged, and the component decides how to treat
      // a file that has no matching settings.
      if (this.m_OnNoMatchingSettingsForFileDelegate == null)
        return;
      // The handler may replace NewSettings through the reference; that object is what the
      // component gets back.
      this.m_OnNoMatchingSettingsForFileDelegate(FileName, Manager, ref NewSettings);
    }

    public void OnAfterProcessDocumentEx(string bstrFileName, int DocIndex, int DocTag, int lStatus, ref bool Cancel)
    {
      if (this.m_OnAfterProcessDocumentExDelegate == null)
        return;
      // This variant also gives back Cancel, so a handler here can stop the run after a document;
      // OnAfterProcessDocument cannot.
      this.m_OnAfterProcessDocumentExDelegate(bstrFileName, DocIndex, DocTag, lStatus, ref Cancel);
    }
  }

  internal sealed partial class _ITMFileServicesEvents_EventProvider : _ITMFileServicesEvents_Event, IDisposable
  {
    private IConnectionPointContainer m_ConnectionPointContainer;
    private ArrayList m_aEventSinkHelpers;
    private IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Assumes m_ConnectionPointContainer was set by the constructor; a container that is null or
    /// the wrong type fails here or at the cast.
    /// </summary>
    private void Init()
    {
      IConnectionPoint ppCP = (IConnectionPoint) null;
      Guid g = new Guid(new byte[16]
      {
        (byte) 142,
        (byte) 248,
        (byte) 115,
        (byte) 39,
        (byte) 104,
        (byte) 108,
        (byte) 180,
        (byte) 67,
        (byte) 172,
        (byte) 232,
        (byte) 249,
        (byte) 119,
        (byte) 122,
        (byte) 39,
        (byte) 24,
        (byte) 0
      });
      // Looks up the connection point for the events interface identified by this GUID. The
      // container passed to the constructor must support it, or ppCP comes back unusable.
      this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out ppCP);
      this.m_ConnectionPoint = (IConnectionPoint) ppCP;
      // A new list is created even when handlers already existed, so Init is only reached when the
      // connection point is null, which means the list is empty or null too.
      this.m_aEventSinkHelpers = new ArrayList();
    }

    public event _ITMFileServicesEvents_OnBeforeProcessDocumentEventHandler OnBeforeProcessDocument
    {
      add
      {
        // Every add and remove locks on this instance, so Init, the helper list and the connection
        // point change under a single lock.
        Monitor.Enter((object) this);
        try
        {
          // The connection point is looked up lazily on the first add and again after the last
          // remove has released it, so Init also recreates the helper list.
          if (this.m_ConnectionPoint == null)
            this.Init();
          // Each add creates its own sink and its own advise connection, so the component calls
          // every subscribed sink for every event, and each sink forwards only the one delegate it
          // holds.
          _ITMFileServicesEvents_SinkHelper tmFileServicesEventsSinkHelper = new _ITMFileServicesEvents_SinkHelper();
          int dwCookie = 0;
          // The cookie must be stored on the helper before it joins the list, because the remove
          // accessor reads it from there to unadvise. If Advise throws, the helper is never added
          // and no cookie leaks.
          this.m_ConnectionPoint.Advise((object) tmFileServicesEventsSinkHelper, out dwCookie);
          tmFileServicesEventsSinkHelper.m_dwCookie = dwCookie;
          tmFileServicesEventsSinkHelper.m_OnBeforeProcessDocumentDelegate = value;
          this.m_aEventSinkHelpers.Add((object) tmFileServicesEventsSinkHelper);
        }
        finally
        {
          Monitor.Exit((object) this);
        }
      }
      remove
      {
        Monitor.Enter((object) this);
        try
        {
          // A null list means no handler was ever added, or the last one was already removed, so
          // there is nothing to unadvise.
          if (this.m_aEventSinkHelpers == null)
            return;
          int count = this.m_aEventSinkHelpers.Count;
          for (int index = 0; index < count; ++index)
          {
            _ITMFileServicesEvents_SinkHelper tmFileServicesEventsSinkHelper = (_ITMFileServicesEvents_SinkHelper) this.m_aEventSinkHelpers[index];
            // Only the first helper whose delegate equals the handler is removed, so a handler
            // added twice must be removed twice. A handler that was never added, or null, leaves
            // everything unchanged.
            if (tmFileServicesEventsSinkHelper.m_OnBeforeProcessDocumentDelegate != null && tmFileServicesEventsSinkHelper.m_OnBeforeProcessDocumentDelegate.Equals((object) value))
            {
              this.m_aEventSinkHelpers.RemoveAt(index);
              // Unadvise uses the cookie that Advise returned for this helper; without it the
              // component would keep calling into a sink that no longer has a handler.
              this.m_ConnectionPoint.Unadvise(tmFileServicesEventsSinkHelper.m_dwCookie);
              // count was read before RemoveAt, so count <= 1 means the list is now empty; the
              // connection point is then released and both fields nulled, and the next add runs
              // Init again to find a fresh one.
              if (count <= 1)
              {
                Marshal.ReleaseComObject((object) this.m_ConnectionPoint);
                this.m_ConnectionPoint = (IConnectionPoint) null;
                this.m_aEventSinkHelpers = (ArrayList) null;
                break;
              }
              break;
            }
          }
        }
        finally
        {
          Monitor.Exit((object) this);
        }
      }
    }

    public event _ITMFileServicesEvents_OnAfterProcessDocumentEventHandler OnAfterProcessDocument
    {
      add
      {
        Monitor.Enter((object) this);
        try
        {
          if (this.m_ConnectionPoint == null)
            this.Init();
          _ITMFileServicesEvents_SinkHelper tmFileServicesEventsSinkHelper = new _ITMFileServicesEvents_SinkHelper();
          int dwCookie = 0;
          this.m_ConnectionPoint.Advise((object) tmFileServicesEventsSinkHelper, out dwCookie);
          tmFileServicesEventsSinkHelper.m_dwCookie = dwCookie;
          tmFileServicesEventsSinkHelper.m_OnAfterProcessDocumentDelegate = value;
          this.m_aEventSinkHelpers.Add((object) tmFileServicesEventsSinkHelper);
        }
        finally
        {
          Monitor.Exit((object) this);
        }
      }
      remove
      {
        Monitor.Enter((object) this);
        try
        {
          if (this.m_aEventSinkHelpers == null)
            return;
          int count = this.m_aEventSinkHelpers.Count;
          for (int index = 0; index < count; ++index)
          {
            _ITMFileServicesEvents_SinkHelper tmFileServicesEventsSinkHelper = (_ITMFileServicesEvents_SinkHelper) this.m_aEventSinkHelpers[index];
            if (tmFileServicesEventsSinkHelper.m_OnAfterProcessDocumentDelegate != null && tmFileServicesEventsSinkHelper.m_OnAfterProcessDocumentDelegate.Equals((object) value))
            {
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(tmFileServicesEventsSinkHelper.m_dwCookie);
              if (count <= 1)
              {
                Marshal.ReleaseComObject((object) this.m_ConnectionPoint);
                this.m_ConnectionPoint = (IConnectionPoint) null;
                this.m_aEventSinkHelpers = (ArrayList) null;
                break;
              }
              break;
            }
          }
        }
        finally
        {
          Monitor.Exit((object) this);
        }
      }
    }

    public event _ITMFileServicesEvents_OnErrorProcessDocumentEventHandler OnErrorProcessDocument
    {
      add
      {
        Monitor.Enter((object) this);
        try
        {
          if (this.m_ConnectionPoint == null)
            this.Init();
          _ITMFileServicesEvents_SinkHelper tmFileServicesEventsSinkHelper = new _ITMFileServicesEvents_SinkHelper();
          int dwCookie = 0;
          this.m_ConnectionPoint.Advise((object) tmFileServicesEventsSinkHelper, out dwCookie);
          tmFileServicesEventsSinkHelper.m_dwCookie = dwCookie;
          tmFileServicesEventsSinkHelper.m_OnErrorProcessDocumentDelegate = value;
          this.m_aEventSinkHelpers.Add((object) tmFileServicesEventsSinkHelper);
        }
        finally
        {
          Monitor.Exit((object) this);
        }
      }
      remove
      {
        Monitor.Enter((object) this);
        try
        {
          if (this.m_aEventSinkHelpers == null)
            return;
          int count = this.m_aEventSinkHelpers.Count;
          for (int index = 0; index < count; ++index)
          {
            _ITMFileServicesEvents_SinkHelper tmFileServicesEventsSinkHelper = (_ITMFileServicesEvents_SinkHelper) this.m_aEventSinkHelpers[index];
            if (tmFileServicesEventsSinkHelper.m_OnErrorProcessDocumentDelegate != null && tmFileServicesEventsSinkHelper.m_OnErrorProcessDocumentDelegate.Equals((object) value))
            {
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(tmFileServicesEventsSinkHelper.m_dwCookie);
              if (count <= 1)
              {
                Marshal.ReleaseComObject((object) this.m_ConnectionPoint);
                this.m_ConnectionPoint = (IConnectionPoint) null;
                this.m_aEventSinkHelpers = (ArrayList) null;
                break;
              }
              break;
            }
          }
        }
        finally
        {
          Monitor.Exit((object) this);
        }
      }
    }

    public event _ITMFileServicesEvents_OnCancelTaskEventHandler OnCancelTask
    {
      add
      {
        Monitor.Enter((object) this);
        try
        {
          if (this.m_ConnectionPoint == null)
            this.Init();
          _ITMFileServicesEvents_SinkHelper tmFileServicesEventsSinkHelper = new _ITMFileServicesEvents_SinkHelper();
          int dwCookie = 0;
          this.m_ConnectionPoint.Advise((object) tmFileServicesEventsSinkHelper, out dwCookie);
          tmFileServicesEventsSinkHelper.m_dwCookie = dwCookie;
          tmFileServicesEventsSinkHelper.m_OnCancelTaskDelegate = value;
          this.m_aEventSinkHelpers.Add((object) tmFileServicesEventsSinkHelper);
        }
        finally
        {
          Monitor.Exit((object) this);
        }
      }
      remove
      {
        Monitor.Enter((object) this);
        try
        {
          if (this.m_aEventSinkHelpers == null)
            return;
          int count = this.m_aEventSinkHelpers.Count;
          for (int index = 0; index < count; ++index)
          {
            _ITMFileServicesEvents_SinkHelper tmFileServicesEventsSinkHelper = (_ITMFileServicesEvents_SinkHelper) this.m_aEventSinkHelpers[index];
            if (tmFileServicesEventsSinkHelper.m_OnCancelTaskDelegate != null && tmFileServicesEventsSinkHelper.m_OnCancelTaskDelegate.Equals((object) value))
            {
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(tmFileServicesEventsSinkHelper.m_dwCookie);
              if (count <= 1)
              {
                Marshal.ReleaseComObject((object) this.m_ConnectionPoint);
                this.m_ConnectionPoint = (IConnectionPoint) null;
                this.m_aEventSinkHelpers = (ArrayList) null;
                break;
              }
              break;
            }
          }
        }
        finally
        {
          Monitor.Exit((object) this);
        }
      }
    }

    public event _ITMFileServicesEvents_OnProgressReportEventHandler OnProgressReport
    {
      add
      {
        Monitor.Enter((object) this);
        try
        {
          if (this.m_ConnectionPoint == null)
            this.Init();
          _ITMFileServicesEvents_SinkHelper tmFileServicesEventsSinkHelper = new _ITMFileServicesEvents_SinkHelper();
          int dwCookie = 0;
          this.m_ConnectionPoint.Advise((object) tmFileServicesEventsSinkHelper, out dwCookie);
          tmFileServicesEventsSinkHelper.m_dwCookie = dwCookie;
          tmFileServicesEventsSinkHelper.m_OnProgressReportDelegate = value;
          this.m_aEventSinkHelpers.Add((object) tmFileServicesEventsSinkHelper);
        }
        finally
        {
          Monitor.Exit((object) this);
        }
      }
      remove
      {
        Monitor.Enter((object) this);
        try
        {
          if (this.m_aEventSinkHelpers == null)
            return;
          int count = this.m_aEventSinkHelpers.Count;
          for (int index = 0; index < count; ++index)
          {
            _ITMFileServicesEvents_SinkHelper tmFileServicesEventsSinkHelper = (_ITMFileServicesEvents_SinkHelper) this.m_aEventSinkHelpers[index];
            if (tmFileServicesEventsSinkHelper.m_OnProgressReportDelegate != null && tmFileServicesEventsSinkHelper.m_OnProgressReportDelegate.Equals((object) value))
            {
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(tmFileServicesEventsSinkHelper.m_dwCookie);
              if (count <= 1)
              {
                Marshal.ReleaseComObject((object) this.m_ConnectionPoint);
                this.m_ConnectionPoint = (IConnectionPoint) null;
                this.m_aEventSinkHelpers = (ArrayList) null;
                break;
              }
              break;
            }
          }
        }
        finally
        {
          Monitor.Exit((object) this);
        }
      }
    }

    public event _ITMFileServicesEvents_OnProgressOpenTranslationMemoryEventHandler OnProgressOpenTranslationMemory
    {
      add
      {
        Monitor.Enter((object) this);
        try
        {
          if (this.m_ConnectionPoint == null)
            this.Init();
          _ITMFileServicesEvents_SinkHelper tmFileServicesEventsSinkHelper = new _ITMFileServicesEvents_SinkHelper();
          int dwCookie = 0;
          this.m_ConnectionPoint.Advise((object) tmFileServicesEventsSinkHelper, out dwCookie);
          tmFileServicesEventsSinkHelper.m_dwCookie = dwCookie;
          tmFileServicesEventsSinkHelper.m_OnProgressOpenTranslationMemoryDelegate = value;
          this.m_aEventSinkHelpers.Add((object) tmFileServicesEventsSinkHelper);
        }
        finally
        {
          Monitor.Exit((object) this);
        }
      }
      remove
      {
        Monitor.Enter((object) this);
        try
        {
          if (this.m_aEventSinkHelpers == null)
            return;
          int count = this.m_aEventSinkHelpers.Count;
          for (int index = 0; index < count; ++index)
          {
            _ITMFileServicesEvents_SinkHelper tmFileServicesEventsSinkHelper = (_ITMFileServicesEvents_SinkHelper) this.m_aEventSinkHelpers[index];
            if (tmFileServicesEventsSinkHelper.m_OnProgressOpenTranslationMemoryDelegate != null && tmFileServicesEventsSinkHelper.m_OnProgressOpenTranslationMemoryDelegate.Equals((object) value))
            {
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(tmFileServicesEventsSinkHelper.m_dwCookie);
              if (count <= 1)
              {
                Marshal.ReleaseComObject((object) this.m_ConnectionPoint);
                this.m_ConnectionPoint = (IConnectionPoint) null;
                this.m_aEventSinkHelpers = (ArrayList) null;
                break;
              }
              break;
            }
          }
        }
        finally
        {
          Monitor.Exit((object) this);
        }
      }
    }

    public event _ITMFileServicesEvents_OnNoMatchingSettingsForFileEventHandler OnNoMatchingSettingsForFile
    {
      add
      {
        Monitor.Enter((object) this);
        try
        {
          if (this.m_ConnectionPoint == null)
            this.Init();
          _ITMFileServicesEvents_SinkHelper tmFileServicesEventsSinkHelper = new _ITMFileServicesEvents_SinkHelper();
          int dwCookie = 0;
          this.m_ConnectionPoint.Advise((object) tmFileServicesEventsSinkHelper, out dwCookie);
          tmFileServicesEventsSinkHelper.m_dwCookie = dwCookie;
          tmFileServicesEventsSinkHelper.m_OnNoMatchingSettingsForFileDelegate = value;
          this.m_aEventSinkHelpers.Add((object) tmFileServicesEventsSinkHelper);
        }
        finally
        {
          Monitor.Exit((object) this);
        }
      }
      remove
      {
        Monitor.Enter((object) this);
        try
        {
          if (this.m_aEventSinkHelpers == null)
            return;
          int count = this.m_aEventSinkHelpers.Count;
          for (int index = 0; index < count; ++index)
          {
            _ITMFileServicesEvents_SinkHelper servicesEventsSinkHelper = (_ITMFileServicesEvents_SinkHelper) this.m_aEventSinkHelpers[index];
            if (servicesEventsSinkHelper.m_OnNoMatchingSettingsForFileDelegate != null && servicesEventsSinkHelper.m_OnNoMatchingSettingsForFileDelegate.Equals((object) value))
            {
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(servicesEventsSinkHelper.m_dwCookie);
              if (count <= 1)
              {
                Marshal.ReleaseComObject((object) this.m_ConnectionPoint);
                this.m_ConnectionPoint = (IConnectionPoint) null;
                this.m_aEventSinkHelpers = (ArrayList) null;
                break;
              }
              break;
            }
          }
        }
        finally
        {
          Monitor.Exit((object) this);
        }
      }
    }

    public event _ITMFileServicesEvents_OnAfterProcessDocumentExEventHandler OnAfterProcessDocumentEx
    {
      add
      {
        Monitor.Enter((object) this);
        try
        {
          if (this.m_ConnectionPoint == null)
            this.Init();
          _ITMFileServicesEvents_SinkHelper tmFileServicesEventsSinkHelper = new _ITMFileServicesEvents_SinkHelper();
          int dwCookie = 0;
          this.m_ConnectionPoint.Advise((object) tmFileServicesEventsSinkHelper, out dwCookie);
          tmFileServicesEventsSinkHelper.m_dwCookie = dwCookie;
          tmFileServicesEventsSinkHelper.m_OnAfterProcessDocumentExDelegate = value;
          this.m_aEventSinkHelpers.Add((object) tmFileServicesEventsSinkHelper);
        }
        finally
        {
          Monitor.Exit((object) this);
        }
      }
      remove
      {
        Monitor.Enter((object) this);
        try
        {
          if (this.m_aEventSinkHelpers == null)
            return;
          int count = this.m_aEventSinkHelpers.Count;
          for (int index = 0; index < count; ++index)
          {
            _ITMFileServicesEvents_SinkHelper tmFileServicesEventsSinkHelper = (_ITMFileServicesEvents_SinkHelper) this.m_aEventSinkHelpers[index];
            if (tmFileServicesEventsSinkHelper.m_OnAfterProcessDocumentExDelegate != null && tmFileServicesEventsSinkHelper.m_OnAfterProcessDocumentExDelegate.Equals((object) value))
            {
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(tmFileServicesEventsSinkHelper.m_dwCookie);
              if (count <= 1)
              {
                Marshal.ReleaseComObject((object) this.m_ConnectionPoint);
                this.m_ConnectionPoint = (IConnectionPoint) null;
                this.m_aEventSinkHelpers = (ArrayList) null;
                break;
              }
              break;
            }
          }
        }
        finally
        {
          Monitor.Exit((object) this);
        }
      }
    }

    public _ITMFileServicesEvents_EventProvider(object container)
    {
      // The cast throws InvalidCastException at construction when the object does not implement
      // IConnectionPointContainer, so a bad container fails early, not at the first subscription.
      this.m_ConnectionPointContainer = (IConnectionPointContainer) container;
    }

    /// <summary>
    /// Releases nothing itself: it runs the finalizer body and then suppresses the later finalizer
    /// run, so cleanup happens exactly once when Dispose is called.
    /// </summary>
    public void Dispose()
    {
      this.Finalize();
      GC.SuppressFinalize((object) this);
    }
  }

#if TMFILESERVICES_COM_SERVER
  // The native server's coclasses (this one and CleanupTaskClass below) cannot be created under
  // Mono: the managed stand-ins of the same names in stubs/TMFileServices take their place in this
  // build.
  /// <summary>
  /// The COM class is created through its CLSID. The event string is a double-null-terminated list
  /// naming the source interface that the event provider connects to.
  /// </summary>
  [ComImport]
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("DB07AD09-C586-4187-AC43-C7BBB167C923")]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ComSourceInterfaces("Drarovex.Interop.TMFileServices._ITMFileServicesEvents\0\0")]
  public class AnalyseTaskClass : IAnalyseTask, AnalyseTask, _ITMFileServicesEvents_Event, IRunStatus
  {
    public virtual extern event _ITMFileServicesEvents_OnBeforeProcessDocumentEventHandler OnBeforeProcessDocument;
    public virtual extern event _ITMFileServicesEvents_OnAfterProcessDocumentEventHandler OnAfterProcessDocument;
    public virtual extern event _ITMFileServicesEvents_OnErrorProcessDocumentEventHandler OnErrorProcessDocument;
    public virtual extern event _ITMFileServicesEvents_OnCancelTaskEventHandler OnCancelTask;
    public virtual extern event _ITMFileServicesEvents_OnProgressReportEventHandler OnProgressReport;
    public virtual extern event _ITMFileServicesEvents_OnProgressOpenTranslationMemoryEventHandler OnProgressOpenTranslationMemory;
    public virtual extern event _ITMFileServicesEvents_OnNoMatchingSettingsForFileEventHandler OnNoMatchingSettingsForFile;
    public virtual extern event _ITMFileServicesEvents_OnAfterProcessDocumentExEventHandler OnAfterProcessDocumentEx;
    /// <summary>
    /// Password may be left out, and TargetLocale defaults to 0. Both are passed to the component
    /// unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    public virtual extern void OpenTranslationMemory([In, MarshalAs(UnmanagedType.BStr)] string Location, [In, MarshalAs(UnmanagedType.BStr)] string UserId, [In] tmaTmAccessMode Mode, [In, Optional, MarshalAs(UnmanagedType.BStr)] string Password, [In] int TargetLocale = 0);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    public virtual extern void CloseTranslationMemory();

    /// <summary>
    /// With no option given, both documents and settings are saved; the Load default matches, so a
    /// saved file reloads in full.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    public virtual extern void Save([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] tmfsTaskSaveOption newVal = tmfsTaskSaveOption.tmfsTaskSaveDocumentsAndSettings);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    public virtual extern void Load([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] tmfsTaskLoadOption newVal = tmfsTaskLoadOption.tmfsTaskLoadDocumentsAndSettings);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(7)]
    public virtual extern void Execute();

    /// <summary>
    /// Four plain integers passed through with no checks; their meaning and valid ranges belong to
    /// the component.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetParameters([In] int pVal1, [In] int pVal2, [In] int pVal3, [In] int pVal4);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetParameters(out int pVal1, out int pVal2, out int pVal3, out int pVal4);
  }

  /// <summary>
  /// Same member layout and DispIds as AnalyseTaskClass, so code that switches between the two task
  /// types calls the same slots.
  /// </summary>
  [ComImport]
  [Guid("DBF50B8D-6AF4-452D-AF09-20CAC8D84DD4")]
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ComSourceInterfaces("Drarovex.Interop.TMFileServices._ITMFileServicesEvents\0\0")]
  public class CleanupTaskClass : ICleanupTask, CleanupTask, _ITMFileServicesEvents_Event, IRunStatus
  {
    public virtual extern event _ITMFileServicesEvents_OnBeforeProcessDocumentEventHandler OnBeforeProcessDocument;
    public virtual extern event _ITMFileServicesEvents_OnAfterProcessDocumentEventHandler OnAfterProcessDocument;
    public virtual extern event _ITMFileServicesEvents_OnErrorProcessDocumentEventHandler OnErrorProcessDocument;
    public virtual extern event _ITMFileServicesEvents_OnCancelTaskEventHandler OnCancelTask;
    public virtual extern event _ITMFileServicesEvents_OnProgressReportEventHandler OnProgressReport;
    public virtual extern event _ITMFileServicesEvents_OnProgressOpenTranslationMemoryEventHandler OnProgressOpenTranslationMemory;
    public virtual extern event _ITMFileServicesEvents_OnNoMatchingSettingsForFileEventHandler OnNoMatchingSettingsForFile;
    public virtual extern event _ITMFileServicesEvents_OnAfterProcessDocumentExEventHandler OnAfterProcessDocumentEx;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    public virtual extern void OpenTranslationMemory([In, MarshalAs(UnmanagedType.BStr)] string Location, [In, MarshalAs(UnmanagedType.BStr)] string UserId, [In] tmaTmAccessMode Mode, [In, Optional, MarshalAs(UnmanagedType.BStr)] string Password, [In] int TargetLocale = 0);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    public virtual extern void CloseTranslationMemory();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    public virtual extern void Save([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] tmfsTaskSaveOption newVal = tmfsTaskSaveOption.tmfsTaskSaveDocumentsAndSettings);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    public virtual extern void Load([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] tmfsTaskLoadOption newVal = tmfsTaskLoadOption.tmfsTaskLoadDocumentsAndSettings);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(7)]
    public virtual extern void Execute();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetParameters([In] int pVal1, [In] int pVal2, [In] int pVal3, [In] int pVal4);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetParameters(out int pVal1, out int pVal2, out int pVal3, out int pVal4);
  }
#endif

  /// <summary>
  /// Each results accessor takes a category enum for its own task kind and returns a
  /// TaskCategoryResult interface; the DispId order 7 to 12 must match the component's interface.
  /// </summary>
  [ComImport]
  [Guid("3B8A7D00-4E6F-45C2-B226-69F20B5116A0")]
  [ClassInterface(ClassInterfaceType.None)]
  public class DocumentClass : IDocument, Document
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(7)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern TaskCategoryResult AnalyseResults([In] tmfsAnalyseCategory Category);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(8)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern TaskCategoryResult TranslateResults([In] tmfsTranslateCategory Category);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern TaskCategoryResult CleanupResults([In] tmfsCleanupCategory Category);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(10)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern TaskCategoryResult SegmentResults([In] tmfsSegmentCategory Category);

    /// <summary>
    /// DispId sits after the return attribute here; attribute order does not matter, and the DispId
    /// 11 value is what binds the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(11)]
    public virtual extern TaskCategoryResult WordCountResults([In] tmfsWordCountCategory Category);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(12)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern TaskCategoryResult UpdateTmResults([In] tmfsUpdateTmCategory Category);
  }
}
