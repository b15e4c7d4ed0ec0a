/*
 * Application-wide static state and helpers for the desktop studio. It holds the main form, the
 * splash screen and an exiting flag, which other code reads through static properties, and derives
 * an owner window for dialogs from them. It resolves the application and data directories, storing
 * the data directory in UserSettings and raising DataDirectoryChanged when it changes. Exceptions
 * are turned into error dialogs through MessageHelper. Several properties probe the registry for
 * installed tools and read the install folder and edition of the translation tools.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using Garletor.ProjectApi;
using Garletor.Desktop.Common;
using Microsoft.Win32;

namespace Garletor.Desktop.Studio.Common
{
	public class AppUtil
	{
		public delegate void DataDirectoryChangedHandler();
		
		/// <summary>
		/// UserSettings key holding the chosen data directory; when no value is stored, the
		/// DataDirectory getter falls back to a default path.
		/// </summary>
		private const string DATADIRECTORY_SETTING = "AppUtil.DataDirectory";
		
		private static ISplashScreen _splashScreen;
		private static Form _mainForm;
		private static bool _isExiting;
		
		public static event DataDirectoryChangedHandler DataDirectoryChanged;

		/// <summary>
		/// Created once when the type initializes, so every caller of Settings shares the same
		/// instance.
		/// </summary>
		private static readonly StudioSettings _settings = new StudioSettings();

		/// <summary>The views' settings, kept in UserSettings.</summary>
		public static StudioSettings Settings
		{
			get { return _settings; }
		}

		public static void HideSplashScreen()
		{	
			if (_splashScreen != null)
			{
				_splashScreen.HideSplashScreen();
				// A hidden splash is gone; a later launch that needs one starts a new one.
				_splashScreen = null;
			}
		}

		public static Form MainForm
		{
			get { return _mainForm; }
			set { _mainForm = value; }
		}

		/// <summary>
		/// Prefers the form the user is currently in, so dialogs are parented to it. When the
		/// application has no active form, it falls back to MainForm, which is null until MainForm
		/// is set.
		/// </summary>
		public static Form DefaultOwnerForm
		{
			get
			{
				if (Form.ActiveForm == null)
				{
					return MainForm;
				}
				else
				{
					return Form.ActiveForm;
				}
			}
		}
		
		public static ISplashScreen SplashScreen
		{
			get { return _splashScreen; }
			set { _splashScreen = value; }
		}
		
		/// <summary>
		/// Without a splash screen the message is written to the default log at Info level instead.
		/// </summary>
		public static void SetSplashScreenMessage(string message)
		{
			if (_splashScreen != null)
			{
				_splashScreen.Message = message;
			}
			else
			{
				Logging.DefaultLog.Info(message);
			}
		}
		
		public static System.Drawing.Icon ApplicationIcon
		{
			get
			{
				return ResourceHelper.GetIcon("ApplicationIcon");
			}
		}
		
		public static bool IsExiting
		{
			get { return _isExiting; }
			set { _isExiting = value; }
		}
		
		/// <summary>
		/// MainForm must implement IStatusMessenger, or this cast throws InvalidCastException; it
		/// yields null while MainForm is unset.
		/// </summary>
		public static IStatusMessenger StatusMessenger
		{
			get { return (IStatusMessenger)MainForm; }
		}
		
		/// <summary>
		/// A smart-client deployment uses the per-user local application data folder. Otherwise the
		/// folder of the entry executable is used.
		/// </summary>
		public static string ApplicationDirectory
		{
			get
			{
				if (Garletor.Desktop.Common.Util.IsSmartClient)
				{
					return Application.LocalUserAppDataPath;
				}
				else
				{
					FileInfo exeInfo = new FileInfo (Assembly.GetEntryAssembly().Location);
					return exeInfo.Directory.FullName;
				}
			}
		}

		public static string DataDirectory 
		{
			get 
			{ 
				string s = (string)UserSettings.Get(DATADIRECTORY_SETTING);
				// A null setting means nothing was ever stored, so the default folder under the
				// user's Personal (Documents) folder is returned.
				if (s == null)
				{
    				return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"GARLETOR Drarovex\Projects");
				}
				else
				{
					return s; 
				}
			}
			set
			{
				// Compares against the effective value, default included. Assigning the default
				// path while nothing is stored therefore stores nothing and raises no event, and
				// assigning the same path twice raises the event once.
				if (value != DataDirectory)
				{
					UserSettings.Set(DATADIRECTORY_SETTING, value);
					OnDataDirectoryChanged();
				}
			}
		}
		
		private static void OnDataDirectoryChanged()
		{
			if (DataDirectoryChanged != null)
			{
				DataDirectoryChanged();
			}
		}

		public static void HandleException(Exception ex)
		{
			HandleException(DefaultOwnerForm, ex);
		}

		/// <summary>
		/// Picks a dialog in three steps: a friendly message when one exists, the message with file
		/// name and fusion log for BadImageFormatException, and otherwise the exception itself.
		/// </summary>
		public static void HandleException(IWin32Window owner, Exception ex)
		{
			string msg = GetFriendlyExceptionStringImpl(ex);
			if (msg != null)
			{
				MessageHelper.ShowError(owner, msg);
			}
			else if (ex is BadImageFormatException)
			{
				BadImageFormatException bife = ex as BadImageFormatException;
				MessageHelper.ShowError(
					owner,
					bife,
					string.Format("{0} [Filename={1}, FusionLog={2}]", bife.Message, bife.FileName, bife.FusionLog));
			}
			else
			{
				MessageHelper.ShowError(owner, ex);
			}
		}

		public static string GetFriendlyExceptionString(Exception ex)
		{
			// if there isn't a friendly string, just fall back to the normal message
			return GetFriendlyExceptionStringImpl(ex) ?? ex.Message;
		}

		/// <summary>
		/// Only ProjectApiException counts as friendly. A null result tells callers that there is
		/// no friendly text.
		/// </summary>
		private static string GetFriendlyExceptionStringImpl(Exception ex)
		{
			if (ex is ProjectApiException)
			{
				return ex.Message;
			}
			return null;
		}
		

		public static bool IsWordInstalled
		{
			get
			{
				// Microsoft.Word.Application shouldn't be localised so doesn't need an entry in StringResources

				RegistryKey directory = Registry.ClassesRoot.OpenSubKey("Word.Application", false);
				bool installed = !(directory == null);
				
				if (directory != null)
				{
					directory.Close();
				}
				
				return installed;
			}
		}

		public static bool IsWord2007Installed
		{
			get
			{
				// Microsoft.Word.Application shouldn't be localised so doesn't need an entry in StringResources

				RegistryKey directory = Registry.ClassesRoot.OpenSubKey("Word.Application.12", false);
				bool installed = !(directory == null);
				
				if (directory != null)
				{
					directory.Close();
				}
				
				return installed;
			}
		}

		public static bool IsMultiTermInstalled
		{
			get
			{
				RegistryKey directory = Registry.ClassesRoot.OpenSubKey("MultiTermIX.Application", false);
				bool installed = !(directory == null);
				
				if (directory != null)
				{
					directory.Close();
				}
				
				return installed;
			}
		}

		public static bool IsPassoloInstalled
		{
			get
			{
				// Probes a key under HKEY_LOCAL_MACHINE rather than a class registration.
				RegistryKey directory = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\PASS Engineering\Passolo 2007\System");
				bool installed = !(directory == null);
				if (directory != null)
				{
					directory.Close();
				}
				return installed;
			}
		}

		public static string TranslationToolsFolder
		{
			get
			{
				// An absent key throws ApplicationException rather than returning null, so callers
				// such as ShowLicenseManager throw as well.
				RegistryKey directory = Registry.LocalMachine.OpenSubKey(@"Software\DRAROVEX\Translation Tools\8.0");
				if (directory == null)
				{
					throw new ApplicationException(StringResources.Error_EssentialRegistryInfoMissing);
				}
				
				string dir = directory.GetValue("InstallDir").ToString();
				
				directory.Close();

				return dir;
			}
		}

		public static TranslationToolsEdition TranslationToolsEdition
		{
			get
			{
				RegistryKey directory = Registry.LocalMachine.OpenSubKey(@"Software\DRAROVEX\Translation Tools\8.0");
				if (directory == null)
				{
					throw new ApplicationException(StringResources.Error_EssentialRegistryInfoMissing);
				}
				
				object o = directory.GetValue("Edition");
				if (o == null)
				{
					throw new ApplicationException(StringResources.Error_EssentialRegistryInfoMissing);
				}
				
				string edition = o.ToString();
				
				directory.Close();

				// Maps the registry text: "Freelance" gives Freelance, "Team" gives Professional,
				// and any other value throws.
				if (edition == "Freelance")
				{
					return TranslationToolsEdition.Freelance;
				}
				else if (edition == "Team")
				{
					return TranslationToolsEdition.Professional;
				}
				else
				{
					throw new ApplicationException(StringResources.Error_EssentialRegistryInfoMissing);
				}
			}
		}
		
		public static void ShowLicenseManager(IWin32Window owner)
		{
			// The console path is relative to the install folder read from the registry.
			string path = Path.Combine(TranslationToolsFolder, @"TT\LicenseConsole.exe");
			System.Diagnostics.Process.Start(path);
		}

	}
}
