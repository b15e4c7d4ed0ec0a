/*
 * Applies localized text to registered forms and their child controls, using one resource manager
 * per assembly and a UI language stored in the current user's registry. InitLocalization must run
 * in an assembly before its forms or strings are used, because lookups go through the resource
 * manager stored under that assembly's full name. Each control's resource key is its Name path
 * from the form down, and SetUILanguage re-applies text to every registered form.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Resources;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Diagnostics;
using System.Threading;

namespace Drarovex.MultiTerm.Utility
{
	public class Localization
	{
		private static Hashtable sLocalizationControls = new Hashtable();		
		private static Hashtable sResourceManagers = new Hashtable();
		private static string uiRegKey = @"Software\Drarovex\Shared\UI Language";
		private static CultureInfo sCurrentCultureInfo;

		#region Public Interface

		public static void InitLocalization(string manifestResourceName)
		{
			InitResourceManager(manifestResourceName, Assembly.GetCallingAssembly());
		}

		public static void SetUILanguage(CultureInfo cultureInfo)
		{
			// Writes the choice to the registry, updates the current culture and re-applies text.
			DefaultLcid = cultureInfo.LCID;
			sCurrentCultureInfo = cultureInfo;
			Thread.CurrentThread.CurrentUICulture = sCurrentCultureInfo;

			foreach(Control c in sLocalizationControls.Keys)
			{
				ApplyLocalization(c);
			}
		}

		public static CultureInfo GetUILanguage()
		{
			return new CultureInfo(DefaultLcid);
		}

		/// <summary>
		/// Adding the same form twice throws, because Hashtable.Add rejects duplicate keys.
		/// </summary>
		public static void AddLocalizableForm(Control form)
		{
			sLocalizationControls.Add(form, Assembly.GetCallingAssembly().FullName);
			ApplyLocalization(form);
		}

		public static string GetString(string key)
		{
			Assembly callerAssembly = Assembly.GetCallingAssembly();
			return GetString(key, callerAssembly.FullName);
		}

		/// <summary>
		/// Any failure, such as an assembly with no registered resource manager, is traced and
		/// returns null, which SetControl treats as leaving the text unchanged.
		/// </summary>
		public static string GetString(string key, string assemblyName)
		{
			try
			{
				ResourceManager resourceManager = (ResourceManager)sResourceManagers[assemblyName];
				return resourceManager.GetString(key, sCurrentCultureInfo);
			}
			catch(System.Exception e)
			{
				Trace.WriteLine(e.Message);
			}

			return null;
		}

		#endregion

		#region Implementation

		private static void InitResourceManager(string manifestResourceName, Assembly callAssembly)
		{
			Thread currentThread = Thread.CurrentThread;
			int defaultLCID = DefaultLcid;
			
			sCurrentCultureInfo = new CultureInfo(defaultLCID);
			currentThread.CurrentUICulture = sCurrentCultureInfo;			

			sResourceManagers.Add(callAssembly.FullName, new ResourceManager(manifestResourceName, callAssembly));
		}

		/// <summary>
		/// Value names under the key are LCIDs with data "on" or "off". The getter returns the
		/// first "on" name, or 1033 when the key or such a value is missing.
		/// </summary>
		private static int DefaultLcid
		{
			get
			{
				RegistryKey key = Registry.CurrentUser.OpenSubKey(uiRegKey);
				if (key != null)
				{
					string[] keyValueNames = key.GetValueNames();
					foreach(string valueName in keyValueNames) 
					{       
						if((string)key.GetValue(valueName) == "on")
						{ 
							return int.Parse(valueName); 
						} 
					}
					key.Close();
				}

				return 1033;
			}
			set 
			{
				// Creates the key if it does not exist and adds a value name for a new LCID.
				RegistryKey key = Registry.CurrentUser.CreateSubKey(uiRegKey);
				string[] keyValueNames = key.GetValueNames();
				// E.g. with 1033=on and 1031=off, setting 1031 turns 1033 off and 1031 on.
				foreach (string valueName in keyValueNames) 
				{
					key.SetValue(valueName, valueName == value.ToString() ? "on": "off");
				}
				key.SetValue(value.ToString(), "on");
				key.Close();
			}
		}
		
		private static void ApplyLocalization(Control locControl)
		{
			string assemblyName = (string)sLocalizationControls[locControl];
			SetControl(locControl, assemblyName, "");
		}

		private static void SetControl(Control locControl, string assemblyName, string path)
		{
			// Keys nest by control name, e.g. a form MainForm holding okButton inside groupBox1
			// looks up "MainForm.groupBox1.okButton".
			string controlText = path != "" ? path + "." + locControl.Name : locControl.Name;
			string localizedControl = GetString(controlText, assemblyName);
			if(localizedControl != null)
			{
				locControl.Text = localizedControl;
			}

			foreach(Control control in locControl.Controls)
			{
				SetControl(control, assemblyName, controlText);
			}
		}
		#endregion
	}
}
