/*
 * Connects a COM source's progress notifications to .NET delegates through the connection point
 * protocol. The provider locks itself, finds the connection point on the first added handler and
 * advises one new sink helper per handler, keeping each sink with its cookie. Removing a handler
 * unadvises the first matching sink, and removing the last one releases the connection point.
 */
namespace Drarovex.Interop.Verifier
{
	using System;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _IVerifierEvents_SinkHelper : _IVerifierEvents
	{
		/// <summary>
		/// Cookie returned by Advise; remove_OnProgress passes it to Unadvise to detach this sink.
		/// </summary>
		public int m_dwCookie;

		public _IVerifierEvents_OnProgressEventHandler m_OnProgressDelegate;

		public void OnProgress(int a)
		{
			// Callbacks that arrive after Advise but before add_OnProgress assigns the delegate
			// are dropped here.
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

		public _IVerifierEvents_EventProvider(object pContainer)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pContainer;
		}

		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
			// Interface id of the event connection point requested from the container.
			Guid IID_CP = new Guid(new byte[] { 0xae, 0xc1, 0x92, 130, 176, 151, 213, 17, 128, 142, 0, 8, 199, 37, 40, 245 });
			m_ConnectionPointContainer.FindConnectionPoint(ref IID_CP, out pCP);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pCP;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		public void add_OnProgress(_IVerifierEvents_OnProgressEventHandler h)
		{
			// Locking on the provider serializes add and remove, including the lazy Init.
			System.Threading.Monitor.Enter(this);
			try
			{
				// Null before the first add and after the last removal, so Init then rebuilds the
				// connection point and the sink list.
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IVerifierEvents_SinkHelper sinkHelper = new _IVerifierEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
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
				if (m_aEventSinkHelpers != null)
				{
					// Count before removal: with a single handler this is 1, so removing its match
					// releases the connection point.
					int iEventCounter = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < iEventCounter)
					{
						do
						{
							_IVerifierEvents_SinkHelper sinkHelper = (_IVerifierEvents_SinkHelper)m_aEventSinkHelpers[i];
							// Only the first sink whose delegate equals h goes, so a handler added
							// twice needs two removals.
							if (sinkHelper.m_OnProgressDelegate != null && sinkHelper.m_OnProgressDelegate.Equals(h))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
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

		public void Dispose()
		{
			Finalize();
			// Stops the collector from running finalization again after the explicit cleanup.
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// With an IUnknown-based layout, member order fixes the vtable slots, so methods must not be
	/// reordered.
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

}
