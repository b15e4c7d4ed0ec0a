/*
 * Makes the application single-instance per user through .NET Remoting over a named IPC channel. A
 * new process first tries to reach a running instance and, if one is there, forwards its parameter
 * to that instance's ApplicationService. Otherwise it registers the channel and the service
 * itself, then either does a cold start or preloads. A preloaded instance waits until another
 * launch calls ApplicationService.ShowWindow, which records the parameter and signals
 * ContinueAfterPreloadEvent. Both sides take a lock on ApplicationUtil.Instance around the
 * preloading flags.
 */
using System;
using System.Collections;
using System.Security;
using System.Security.Permissions;
using System.Security.Principal;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.Remoting.Lifetime;


using static Garletor.Desktop.Studio.Common.Logging;

namespace Garletor.Desktop.Studio.Application
{   
	public class Launcher
	{
		private bool _preload;
		/// <summary>
		/// Stays empty for a preload launcher, which takes its parameter from
		/// ApplicationUtil.Parameter instead.
		/// </summary>
		private string _parameter = string.Empty;
		/// <summary>
		/// Signalled by ApplicationService.ShowWindow when a launch arrives during preloading; Run
		/// blocks on it in the preload path.
		/// </summary>
		public static AutoResetEvent ContinueAfterPreloadEvent = new AutoResetEvent(false);
		private static Guid channelGuid = Guid.NewGuid();

		public Launcher(bool preload)
		{
			_preload = preload;
		}

		public Launcher(string parameter)
		{
			_parameter = parameter;
		}
		public void Run()
		{
			ApplicationService service = ConnectToApplicationService();

			if (service != null)
			{
				DefaultLog.Info("Startup type: Warm startup");
				
				try
				{
					// The call executes in the running instance's process; after it returns, this
					// process leaves Run without building any UI.
					service.ShowWindow(_parameter);                  
				}
				catch (RemotingException e)
				{
					// If the running instance becomes unreachable after Test, this process falls
					// through and starts its own service.
					DefaultLog.Error(e);
					service = null;
				}
			}
          
			if (service == null)
			{
				DefaultLog.Info("Starting application service...");

				StartApplicationService();

				if (_preload)
				{
					DefaultLog.Info("Startup type: preload");

					ApplicationUtil.Instance.Preload();
					
					bool continuePreloading = false;

					// Taken together with ApplicationService.ShowWindow's lock. If a launch
					// arrives after this read, the event stays signalled until WaitOne, so the
					// request is not lost.
					lock (ApplicationUtil.Instance)
					{
						continuePreloading = ApplicationUtil.Instance.ContinueAfterPreloading;
					}
					
					// Without a launch yet, the preloaded window waits for one (ApplicationService.ShowWindow).
					if (!continuePreloading)
						ContinueAfterPreloadEvent.WaitOne();

					ApplicationUtil.Instance.ShowWindow(ApplicationUtil.Instance.Parameter);
				}
				else
				{
					DefaultLog.Info("Startup type: Cold startup");

					ApplicationUtil.Instance.ShowWindow(_parameter);
				}
			}
		}

		
		#region Private Methods
		/// <summary>
		/// Restricts connections to the current Windows identity and sets the binary server
		/// formatter to TypeFilterLevel.Low.
		/// </summary>
		private void RegisterChannel()
		{
			DefaultLog.Info("Could not connect to application service. Assumed the app is not running.");

			IDictionary properties = new Hashtable();
			properties["name"] = ChannelName;
			properties["portName"] = ChannelName;
			properties["authorizedGroup"] = WindowsIdentity.GetCurrent().Name;

			BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
			serverProvider.TypeFilterLevel = TypeFilterLevel.Low;

			IpcChannel channel = new IpcChannel(properties, new BinaryClientFormatterSinkProvider(), serverProvider);
			ChannelServices.RegisterChannel(channel, false);
		}

		private ApplicationService ConnectToApplicationService()
		{
			try
			{
				string url = string.Format("ipc://{0}/ApplicationService", ChannelName);

				DefaultLog.Info(string.Format("Trying to connect to application service on channel '{0}'...", url));

				ApplicationService service = (ApplicationService)Activator.GetObject(typeof(ApplicationService), url);

			
				// GetObject only creates a proxy; Test forces a round trip, which throws when no
				// process serves the channel.
				service.Test();

				return service;
			}
			catch (Exception e)
			{
				DefaultLog.Info("Could not connect to application service. Assumed the app is not running.", e);
				
				// On a cold start no channel is registered yet.
				IChannel channel = ChannelServices.GetChannel(ChannelName);
				if (channel != null)
					ChannelServices.UnregisterChannel(channel);

				return null;
			}
		}

		private void StartApplicationService()
		{
			RegisterChannel();

			// Singleton mode makes one ApplicationService object answer every incoming call.
			RemotingConfiguration.RegisterWellKnownServiceType(
			typeof(ApplicationService), "ApplicationService", WellKnownObjectMode.Singleton);
		}

		#endregion

		#region Properties
		private string ChannelName
		{
			get
			{
                string name = "Synergy_" + Environment.UserName;

                // Replace invalid characters ("\" & "/") with "."
                return name.Replace('\\', '.').Replace('/', '.');
             }   
         }           
		#endregion

	}

	
	/// <summary>
	/// Lives in the first process and is called remotely by later launches; its members run on
	/// remoting threads and forward to ApplicationUtil.Instance.
	/// </summary>
	public class ApplicationService : MarshalByRefObject
    {
        /// <summary>
        /// Has no body; clients call it only to check that the service is reachable.
        /// </summary>
        public void Test()
        {
        }

        public bool IsPreloading
        {
            get { return ApplicationUtil.Instance.IsPreloading; }
        }

        public bool ContinueAfterPreloading
        {
            get
            {
                bool continueAfterPreload;

                lock (this)
                {
                    continueAfterPreload = ApplicationUtil.Instance.ContinueAfterPreloading;
                }
               
                return continueAfterPreload;
            }
            set { ApplicationUtil.Instance.ContinueAfterPreloading = value; }
        }

		/// <summary>
		/// During preloading, it stores the parameter, raises the continue flag (which starts the
		/// splash) and wakes Launcher.Run; otherwise it shows or refocuses the window directly.
		/// </summary>
		public void ShowWindow(string parameter)
		{
            bool showWindow = true;

            lock (ApplicationUtil.Instance)
            {
                // While preloading, and until the preloaded window is shown, the request is only
                // recorded, and Launcher.Run shows the window.
                if (IsPreloading)
                {
                    ApplicationUtil.Instance.Parameter = parameter;
                    ContinueAfterPreloading = true;
                    Launcher.ContinueAfterPreloadEvent.Set();

                    showWindow = false;
                }
            }

            if (showWindow)
                ApplicationUtil.Instance.ShowWindow(parameter);
		}
    }
}
