/*
 * Starts the desktop application's user interface in one of three ways: as a full cold start, as a
 * preload that builds the main window without showing it, or as a later request to show or refocus
 * a window that already exists. Preload and the cold path both go through PrepareUI, which loads
 * COM types, settings and handlers and creates AppUtil.MainForm. ShowUI then checks the
 * installation and licensing and runs the main message loop. A splash screen runs on its own
 * background thread while this happens. The single shared instance is also used as a lock object
 * by the launcher and the remoting service, which read and set the preloading state together.
 */
using System;
using System.IO;
using System.Configuration;
using System.Reflection;
using System.Threading;
using System.Diagnostics;            
using System.Windows.Forms;
using Microsoft.Win32;
using Garletor.Desktop.Studio.Common;
using static Garletor.Desktop.Studio.Common.Logging;
using Garletor.Desktop.Common;

using Garletor.Desktop.Studio.Main;
using Drarovex.Common.ComDllLoader;


namespace Garletor.Desktop.Studio.Application
{  
	internal class ApplicationUtil
	{
		/// <summary>
		/// Result of CheckDrarovexInstallation; ShowUI ends the process with exit code -1 for any
		/// value other than Ok.
		/// </summary>
		private enum DrarovexInstallation { Ok, WrongVersion, NotFound }; 

		/// <summary>
		/// Created on the first read of Instance and reused after that; the getter takes no lock.
		/// </summary>
		private static ApplicationUtil _lazyInstance;
		private DrarovexInstallation _drarovexInstallation;
		/// <summary>
		/// Set to true by Preload and cleared by ShowWindow just before the preloaded window is
		/// shown; ApplicationService reads it while holding the lock on Instance.
		/// </summary>
		private bool _isPreloading;
		private bool _continueAfterPreloading;
		/// <summary>
		/// Static, so it is shared by every instance; it holds the parameter recorded by a launch
		/// that arrived during preloading until Launcher.Run passes it to ShowWindow.
		/// </summary>
		private static string _parameter;
		/// <summary>
		/// Set by the splash form's Shown handler and waited on by StartSplashScreen; as an
		/// AutoResetEvent, each wait uses up exactly one signal.
		/// </summary>
		private AutoResetEvent _splashScreenShown = new AutoResetEvent(false);

		public static ApplicationUtil Instance
		{
			get
			{
				if (_lazyInstance == null)
					_lazyInstance = new ApplicationUtil();

				return _lazyInstance;
			}
		}

		#region Public Methods

		public bool IsWindowVisible
		{
			get { return AppUtil.MainForm != null && AppUtil.MainForm.Visible; }
		}

		/// <summary>
		/// Chooses between three paths: a visible window is activated and given the parameter, a
		/// preloaded hidden window is shown, and otherwise the whole UI is built first and then
		/// shown.
		/// </summary>
		public void ShowWindow(string parameter)
		{
			if (IsWindowVisible)
			{
				// Calls coming from the remoting service arrive on a worker thread; Invoke runs
				// the handler on the window's UI thread and blocks until it has finished.
				if (AppUtil.MainForm.InvokeRequired)
					AppUtil.MainForm.Invoke(new MethodInvoker(new ParameterHandler(parameter).Execute));
				else
					new ParameterHandler(parameter).Execute();
			}
			else
			{
				if (AppUtil.MainForm != null)
				{
					StartSplashScreen(); // The main was already initialized, but window is not shown, show the splash screen

					// Cleared before ShowUI, whose Application.Run blocks; after this, requests
					// are no longer only recorded but reach this method directly.
					_isPreloading = false;
					ShowUI(parameter);
				}
				else
				{
					StartSplashScreen();

					PrepareUI();

					ShowUI(parameter);
				}
			}
		}
		
		#endregion

		#region Private Methods

		public bool IsPreloading
		{
			get { return _isPreloading; }
		}

		public string Parameter
		{
			get { return _parameter; }
			set { _parameter = value; }
		}

		public bool ContinueAfterPreloading
		{
			get { return _continueAfterPreloading; }
			// Setting true also brings up the splash, so a user who launches during preloading
			// sees progress while the preloaded window is being finished.
			set 
			{ 
				_continueAfterPreloading = value;
				
				if (_continueAfterPreloading)
					StartSplashScreen();
			}
		}
        
		public void Preload()
		{
			// IsPreloading stays true through PrepareUI and until the preloaded window is shown.
			// While it is set, ApplicationService.ShowWindow defers to Launcher.Run.
			_isPreloading = true;

			// Convert.ToBoolean on a missing key (null) gives false, so DLL preloading happens
			// only when the setting is present and reads as true.
			if (Convert.ToBoolean(ConfigurationSettings.AppSettings["Startup.PreloadDlls"]))
				PreloadDlls();
            
			PrepareUI();
		}

		private void PreloadDlls()
		{
			// Only the top level of the application directory is searched, not its subdirectories.
			string[] assemblyPaths = Directory.GetFiles(AppUtil.ApplicationDirectory, "*.dll");

			foreach (string path in assemblyPaths)
			{
				try
				{
					// Files that cannot load as assemblies, such as native DLLs, are skipped so
					// that the remaining files still load.
					Assembly.LoadFrom(path);
				}
				catch
				{
				}					
			}
		}

		/// <summary>
		/// Builds everything the main window needs, in order, updating the splash text before each
		/// step. A COM load failure is only logged; any later failure hides the splash and is
		/// reported, and AppUtil.MainForm may then stay unset.
		/// </summary>
		private void PrepareUI()
		{
			try
			{
				ComDllLoader comLoader = new ComDllLoader();
				comLoader.ProgIds = new string[] { "MultiTermIX.Application" };
				comLoader.Load();
			}
			catch (Exception e)
			{
				DefaultLog.Error("Unable to load all required COM types. Reason: " + e.Message);				
			}

			AppUtil.SetSplashScreenMessage("Starting background tasks...");

			StartBackGroundLoader();

			try
			{
				DefaultLog.Info("Application started");

				Garletor.Desktop.Common.Help.HelpFile = @"Docs\SynClient.chm";
				Directory.CreateDirectory(System.Windows.Forms.Application.LocalUserAppDataPath);

				AppUtil.SetSplashScreenMessage("Loading user settings...");

				UserSettings.Load();				

				AppUtil.SetSplashScreenMessage("Loading computer settings...");
			
				MachineSettings.Load();
				MessageHelper.ErrorDisplay = new ClientErrorDisplay();
				AppUtil.SetSplashScreenMessage("Checking prerequisites...");

				_drarovexInstallation = CheckDrarovexInstallation();

				// The exit and exception handlers are attached here, after settings have loaded,
				// because both SaveSettings and error reporting depend on them.
				System.Windows.Forms.Application.ApplicationExit += new EventHandler(ApplicationExit);
				System.Windows.Forms.Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
				AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

				AppUtil.SetSplashScreenMessage("Setting user interface language...");

				Garletor.Desktop.Studio.Main.UserInterfaceOptions.TrySetUserInterfaceLanguage(ResourceHelper.UILanguage);

				// The UI culture is set before MainForm is constructed, so that the form loads its
				// resources in the chosen language.
				Thread.CurrentThread.CurrentUICulture = ResourceHelper.UILanguage;
				ViewManager.Current = new ViewManager();

				AppUtil.SetSplashScreenMessage("Creating application window...");

                // The form is created on this thread; ShowUI later runs its message loop on the
                // same thread.
                AppUtil.MainForm = new Garletor.Desktop.Studio.Main.MainForm();
            }
			catch (Exception e)
			{
				AppUtil.HideSplashScreen();				

				AppUtil.HandleException(e);
			}	
		}

		/// <summary>
		/// Runs the installation, activation and license gates, each of which can end the process,
		/// then hands over the parameter and blocks in the main window's message loop until it
		/// closes.
		/// </summary>
		private void ShowUI(string parameter)
		{
			switch (_drarovexInstallation)
			{
				case DrarovexInstallation.NotFound:
					MessageHelper.ShowError(StringResources.DrarovexInstallation_NotFound);
					System.Environment.Exit(-1);
					break;
				case DrarovexInstallation.WrongVersion:
					MessageHelper.ShowError(StringResources.DrarovexInstallation_WrongVersion);
					System.Environment.Exit(-1);
					break;
			}

			AppUtil.SetSplashScreenMessage("Checking application mode...");
			
			// For editions other than commercial, the activation wizard is shown; if it ends in
			// Trial state, the process exits.
			if (ProductActivation.ProductLicenseState != eProductLicenseState.CommercialEdition &&
				ProductActivation.ShowActivationWizard() == eProductLicenseState.Trial)
			{				
				System.Environment.Exit(-1);				
			}			

			AppUtil.SetSplashScreenMessage("Checking environment...");

			if (!Licensing.CheckoutLicenses(true))
			{
				System.Environment.Exit(-1);
			}
			((MainForm)AppUtil.MainForm).CommandLineParameter = parameter;

			AppUtil.SetSplashScreenMessage("Starting application...");

			// The cast to MainForm relies on PrepareUI having created the form; this call returns
			// only after the main window's loop ends.
			System.Windows.Forms.Application.Run(AppUtil.MainForm);
		}

		/// <summary>
		/// Follows the registry from the ProgID's CLSID to its LocalServer32 entry, extracts the
		/// executable path and judges the executable by its file version.
		/// </summary>
		private DrarovexInstallation CheckDrarovexInstallation()
		{
			RegistryKey keyClsid = null;
			RegistryKey keyServer = null;
			try
			{						
				keyClsid = Registry.ClassesRoot.OpenSubKey("TW4Win.Application\\\\CLSID");
				
				if (keyClsid == null)
					return DrarovexInstallation.NotFound;

				// A null value name reads the key's default value.
				string clsid = Convert.ToString(keyClsid.GetValue(null));

				keyServer = Registry.ClassesRoot.OpenSubKey(@"CLSID\\" + clsid + "\\LocalServer32");

				if (keyServer == null)
					return DrarovexInstallation.NotFound;

				string exePath = Convert.ToString(keyServer.GetValue(null));

				if (exePath == null || exePath.Length == 0)
					return DrarovexInstallation.NotFound;
				else if (exePath[0] == '\"')
				{
					int closingQuote = exePath.IndexOf('\"', 1);
					exePath = closingQuote > 0 ? exePath.Substring(1, closingQuote - 1) : exePath.Substring(1);
				}

				if (!File.Exists(exePath))
					return DrarovexInstallation.NotFound;

				FileVersionInfo version = FileVersionInfo.GetVersionInfo(exePath);

				// The result depends only on the major version: 8.0 or 8.5 gives Ok, while 7.x or
				// 9.x gives WrongVersion.
				return (version.FileMajorPart == 8 && version.FileMinorPart >= 0) ? DrarovexInstallation.Ok : DrarovexInstallation.WrongVersion;
			}
			finally
			{
				// Both keys are closed on every return path, including the early NotFound returns.
				if (keyClsid != null)
					keyClsid.Close();

				if (keyServer != null)
					keyServer.Close();
			}
		}

		private void StartBackGroundLoader()
		{
			BackGroundLoader.Instance.Load();			
		}
		
		
		/// <summary>
		/// Only logs; ExceptionObject can be a non-Exception object or null, so each case gets its
		/// own message.
		/// </summary>
		private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			Exception exception = e.ExceptionObject as Exception;

			if (exception != null)
				DefaultLog.Error("Unhandled exception.", exception);
			else if (e.ExceptionObject != null)
				DefaultLog.Error("Unhandled exception: " + e.ExceptionObject.ToString());
			else
				DefaultLog.Error("Unhandled exception: <no exception info available>");
		}

		/// <summary>
		/// A new splash thread is started only when no splash is registered yet; the caller then
		/// blocks until the splash has actually been shown.
		/// </summary>
		private void StartSplashScreen()
		{
			if (AppUtil.SplashScreen == null)
			{
				Thread thread = new Thread(new ThreadStart(SplashScreenWorker));
				thread.IsBackground = true;
				thread.Start();

				// The splash is built and shown before the UI goes on: fonts are not set up on two
				// threads at once (Mono's libgdiplus crashes then), and BeginInvoke needs its handle.
				_splashScreenShown.WaitOne();
			}
		}

		private void SplashScreenWorker()
		{
			SplashScreen splashForm = new SplashScreen();
			// AppUtil.SplashScreen is published only once the window is on screen, and only then
			// is the waiting thread released.
			splashForm.Shown += delegate { AppUtil.SplashScreen = splashForm; _splashScreenShown.Set(); };
			// The splash has its own message loop here, so it keeps repainting while the main
			// thread builds the UI, until HideSplashScreen ends it.
			System.Windows.Forms.Application.Run(splashForm.Context);
			// The form is disposed on the thread that created it, after its message loop has
			// ended.
			splashForm.Dispose();
		}

		private void ApplicationExit(object sender, EventArgs e)
		{
			// Mono raises ApplicationExit also when the splash's message loop ends while the main
			// thread runs none; only the main window's exit (MainForm.OnClosing) ends the program.
			if (!AppUtil.IsExiting)
				return;

			// Tag editors are disposed before the settings are saved.
			TagEditorWrapper.DisposeAll();
			SaveSettings();
		}

		/// <summary>
		/// Logs every UI-thread exception. It shows the exception only while the application is not
		/// exiting, and saves settings only when it is exiting.
		/// </summary>
		private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			DefaultLog.Error( "Unhandled exception.", e.Exception );
			if (!AppUtil.IsExiting)
				AppUtil.HandleException(e.Exception);

			if (AppUtil.IsExiting)
				SaveSettings();
		}
		
		/// <summary>
		/// Saves and then cleans up user settings, then machine settings; the first failure is
		/// logged and the steps after it are skipped.
		/// </summary>
		private void SaveSettings()
		{
			try
			{
				DefaultLog.Debug("Saving settings");

				UserSettings.Save();
				UserSettings.Cleanup();
				MachineSettings.Save();
				MachineSettings.Cleanup();

				DefaultLog.Debug("Settings saved successfully");
			}
			catch (Exception e)
			{
				DefaultLog.Error("Error saving settings", e);
			}
		}
		#endregion

		/// <summary>
		/// Captures the parameter so that the work can run as a parameterless MethodInvoker on the
		/// UI thread.
		/// </summary>
		private class ParameterHandler
		{
			private string _parameter;

			public ParameterHandler(string parameter)
			{
				_parameter = parameter;
			}

			public void Execute()
			{
				MainForm mainForm = (MainForm)AppUtil.MainForm;

				mainForm.Activate();
				mainForm.BringToFront();

				// The window is always brought to the front; a command-line parameter is passed to
				// it only when one was given.
				if (_parameter != null)
					mainForm.HandleCommandLineParameter(_parameter);
			}
		}
    }
}
