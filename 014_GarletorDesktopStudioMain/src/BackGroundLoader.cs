using System;
using System.Threading;
using Garletor.Desktop.Studio.Common;
using static Garletor.Desktop.Studio.Common.Logging;

namespace Garletor.Desktop.Studio.Main
{
	/// <summary>
	/// Initializes the server data on a background thread during startup.
	/// </summary>
	public class BackGroundLoader
	{
		/// <summary>
		/// Signalled when ServerManager.Init completes or fails; Wait blocks until then.
		/// </summary>
		private AutoResetEvent _backgroundLoadEvent = new AutoResetEvent(false);

		private static BackGroundLoader _instance = null;

		public static BackGroundLoader Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new BackGroundLoader();
				}
				return _instance;
			}
		}

		public void Load()
		{
			DefaultLog.Debug("START BackgroundLoader");

			Thread thread = new Thread(LoadImpl);
			thread.IsBackground = true;
			// The worker copies the caller's UI culture so text produced on it matches the UI
			// language.
			thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
			thread.Start();
		}

		/// <summary>
		/// Runs on the worker thread started by Load.
		/// </summary>
		private void LoadImpl()
		{
			try
			{
				AppUtil.SetSplashScreenMessage("Loading projects...");

				ServerManager.Init();
				DefaultLog.Debug("END BackgroundLoader");
				// Set on success here; the catch sets it after a logged exception so Wait returns.
				_backgroundLoadEvent.Set();
			}
			catch (Exception ex)
			{
				DefaultLog.Error(ex);
				_backgroundLoadEvent.Set();
			}
		}

		public void Wait()
		{
			DefaultLog.Debug("WAITSTART BackgroundLoader");
			_backgroundLoadEvent.WaitOne();
			DefaultLog.Debug("WAITEND BackgroundLoader");
		}
	}
}
