namespace Drarovex.Interop.Verifier
{
	using System;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// This is the COM event sink that the connection point calls into. It forwards each OnProgress
	/// call to a single managed delegate.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _IVerifierEvents_SinkHelper : _IVerifierEvents
	{
		/// <summary>
		/// The cookie returned by Advise. It is needed to Unadvise this sink later.
		/// </summary>
		public int m_dwCookie;

		public _IVerifierEvents_OnProgressEventHandler m_OnProgressDelegate;

		/// <summary>
		/// Calls that arrive while no delegate is set are ignored rather than throwing.
		/// </summary>
		public void OnProgress(int a)
		{
			if (m_OnProgressDelegate != null)
			{
				m_OnProgressDelegate(a);
			}
		}

		internal _IVerifierEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnProgressDelegate = null;
		}
	}

	internal sealed partial class _IVerifierEvents_EventProvider : _IVerifierEvents_Event, IDisposable
	{
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		private System.Collections.ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Only the container is stored here. No connection is made until a handler is added.
		/// </summary>
		public _IVerifierEvents_EventProvider(object pContainer)
		{
			// The cast throws InvalidCastException when the source object is not a connection
			// point container, so a wrong object fails here rather than on the first subscription.
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pContainer;
		}

		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
			// This is the IID of the event interface that the connection point is looked up by. It
			// has to match the source's outgoing interface exactly, or FindConnectionPoint fails.
			Guid IID_CP = new Guid(new byte[] { 0xae, 0xc1, 0x92, 130, 176, 151, 213, 17, 128, 142, 0, 8, 199, 37, 40, 245 });
			m_ConnectionPointContainer.FindConnectionPoint(ref IID_CP, out pCP);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pCP;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		public void add_OnProgress(_IVerifierEvents_OnProgressEventHandler h)
		{
			// Locking on this serialises add and remove, so the sink list and the connection point
			// are always changed together.
			System.Threading.Monitor.Enter(this);
			try
			{
				// The connection point is looked up lazily on the first subscription, and looked
				// up again after the last handler is removed.
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				// Each handler gets its own sink and its own Advise cookie. A handler is therefore
				// a separate COM connection, and Unadvise can drop one handler without touching
				// the others.
				_IVerifierEvents_SinkHelper sinkHelper = new _IVerifierEvents_SinkHelper();
				int cookie = 0;
				// If Advise throws, the sink is never added to the list, so nothing is left to
				// unadvise. The cookie is only valid after this call returns.
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				// The delegate is set after Advise. Until this line the sink drops callbacks,
				// because OnProgress skips a null delegate.
				sinkHelper.m_OnProgressDelegate = h;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		public void remove_OnProgress(_IVerifierEvents_OnProgressEventHandler h)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				// The list is null before the first add and after the last remove. Removing in
				// either state does nothing.
				if (m_aEventSinkHelpers != null)
				{
					int iEventCounter = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < iEventCounter)
					{
						do
						{
							// Entries are removed during the scan, so the index only advances on a
							// miss; after a match the loop breaks at once, so shifted entries are
							// never visited.
							_IVerifierEvents_SinkHelper sinkHelper = (_IVerifierEvents_SinkHelper)m_aEventSinkHelpers[i];
							// Only the first sink holding an equal delegate is removed, so a
							// handler added twice must be removed twice. A handler that was never
							// added leaves everything unchanged.
							if (sinkHelper.m_OnProgressDelegate != null && sinkHelper.m_OnProgressDelegate.Equals(h))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// iEventCounter is the count before RemoveAt, so a value of 1
								// means the list is now empty. The connection point is then
								// released and nulled, and the next add will run Init again.
								if (iEventCounter <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							else
							{
								i++;
							}
						}
						while (i < iEventCounter);
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Disposing runs the same cleanup as finalization and then suppresses the finalizer, so
		/// the cleanup never runs twice.
		/// </summary>
		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// This is the dispatch interface of the tool's application object. The DispId values must
	/// match the type library, because late-bound callers resolve members by these ids.
	/// </summary>
	[ComImport]
	[Guid("5288A7A3-EC18-4B39-870F-FAED386E85A4")]
	[DefaultMember("Name")]
	[TypeLibType(4304)]
	public interface IApplication
	{
		/// <summary>
		/// DispId 0 marks Name as the default member, so reading the object's value returns its
		/// name.
		/// </summary>
		[DispId(0)]
		string Name { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(2)]
		bool Visible { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] set; }

		[DispId(3)]
		bool UserControl { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] set; }

		[DispId(4)]
		IDocuments Documents { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(5)]
		IDocument ActiveDocument { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(6)]
		IDtdSettingsFiles DtdSettingsFiles { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(8)]
		bool WorkbenchConnected { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] get; }

		[DispId(9)]
		string Version { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(9)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(10)]
		int Build { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] get; }

		[DispId(11)]
		int Left { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] set; }

		[DispId(12)]
		int Top { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(12)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(12)] set; }

		[DispId(13)]
		int Width { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)] set; }

		[DispId(14)]
		int Height { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] set; }

		[DispId(15)]
		int hWnd { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)] get; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		void Quit();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		void ConnectToWorkbench();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		void SetFocus();

		[DispId(16)]
		IFilterManager FilterManager { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(16)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(16)] [param: MarshalAs(UnmanagedType.Interface)] [param: In] set; }

		/// <summary>
		/// Query returns four values through out parameters. Response takes four values in,
		/// matching Query's shape.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		void Query(out int pVal1, out int pVal2, out int pVal3, out int pVal4);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		void Response([In] int pVal1, [In] int pVal2, [In] int pVal3, [In] int pVal4);

		[DispId(30)]
		IPluginManager PlugInManager { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(30)] [return: MarshalAs(UnmanagedType.Interface)] get; }
	}

	/// <summary>
	/// This is an IUnknown-based interface, so calls go through the vtable and member order must
	/// not change.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("3706B91C-9E29-44BE-803C-563EC57E2FAD")]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface IConfigurablePlugin
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UseSettings([In][MarshalAs(UnmanagedType.Interface)] Garletor.Interop.ConfigurablePlugins.PluginSettings Settings, [In][MarshalAs(UnmanagedType.Interface)] Garletor.Interop.ConfigurablePlugins.FileTypes Filters);

		[MethodImpl(MethodImplOptions.InternalCall)]
		bool ShowConfigUi([In] int ParentHwnd);
	}

	[ComImport]
	[TypeLibType(4304)]
	[Guid("073EA2C8-B40D-11D4-87CB-00B0D0777F8B")]
	public interface IDocument
	{
		[DispId(1)]
		IApplication Application { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(2)]
		IDocuments Parent { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(3)]
		bool IsSaved { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; }

		[DispId(4)]
		bool IsOpenedAsReadOnly { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [TypeLibFunc(TypeLibFuncFlags.FHidden)] get; }

		[DispId(5)]
		string FullName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(6)]
		string Name { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(7)]
		string Path { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(8)]
		string OriginalFullName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(9)]
		string OriginalName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(9)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(10)]
		string OriginalPath { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		void Activate();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		void SaveBilingual();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		void SaveBilingualAs([In][MarshalAs(UnmanagedType.BStr)] string NewFileName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		void SaveTargetAs([In][MarshalAs(UnmanagedType.BStr)] string TargetFileName);

		/// <summary>
		/// AskToSave defaults to false, so Close() without an argument does not prompt.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		void Close([In] bool AskToSave = false);

		[DispId(11)]
		ISelection Selection { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(12)]
		teOriginalFileType OriginalFileType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(12)] get; }

		[DispId(13)]
		IDtdSettingsFile DtdSettingsFile { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(14)]
		IMessageView MessageView { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		void Verify();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(26)]
		void SaveBilingualCopyAs([In][MarshalAs(UnmanagedType.BStr)] string FileName);

		[DispId(15)]
		IFilterDefinition FilterDefinition { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(27)]
		void SaveTtxCopyAs([In][MarshalAs(UnmanagedType.BStr)] string FileName);
	}

	/// <summary>
	/// This describes one DTD settings file. All of its members are read-only.
	/// </summary>
	[ComImport]
	[Guid("073EA2CE-B40D-11D4-87CB-00B0D0777F8B")]
	[TypeLibType(4304)]
	public interface IDtdSettingsFile
	{
		[DispId(1)]
		string File { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(2)]
		string DescriptiveName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(3)]
		string RootElement { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(4)]
		IApplication Application { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(5)]
		IDtdSettingsFiles Parent { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(6)]
		bool IsInUse { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] get; }

		[DispId(7)]
		string ExternalPreviewerCommand { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] [return: MarshalAs(UnmanagedType.BStr)] get; }
	}
}
