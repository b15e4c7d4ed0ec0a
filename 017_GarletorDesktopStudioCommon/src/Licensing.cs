/*
 * Checks out and releases product licenses through the core licensing library and keeps the result
 * as static state: feature flags, a freelance flag and cached license objects. CheckoutLicenses
 * runs the main checkout and grants features. The Acquire methods check out optional licenses on
 * demand and cache them, and CheckinLicenses returns each held license and clears its cache field.
 * Every checkout goes through CheckoutLicense, which turns a checkout failure into a null result
 * plus a logged or displayed message. GetAllowedLanguages is separate: it reads language codes
 * from a registry value.
 */
using System;
using Garletor.Desktop.Common;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// Summary description for Licensing.
	/// </summary>
	public static class Licensing
	{
		private const bool REQUIRE_SYNERGY_CLIENT_LICENCE = false;
		/// <summary>
		/// Feature name and version pairs passed to CheckoutLicense; the Japanese UI checkout
		/// reuses the workbench version.
		/// </summary>
		internal const string FEATURE_WORKBENCH = "twb";
		internal const string FEATURE_WORKBENCH_VERSION = "8.0";
		private const string FEATURE_WORKBENCH_JAPANESE = "twb_j";
		private const string FEATURE_SYNERGY = "synergy_client";
		private const string FEATURE_SYNERGY_VERSION = "8.0";
		private const string FEATURE_CONTEXTTMAPI = "xt_api";
		private const string FEATURE_CONTEXTTMAPI_VERSION = "8.0";


		/// <summary>
		/// Starts true and is recomputed only when the workbench checkout succeeds, so a failed
		/// checkout leaves it true.
		/// </summary>
		private static bool _isFreelanceVersion = true;
		private static Garletor.Core.Licensing.License _workbenchLicense		= null;
		private static Garletor.Core.Licensing.License _workbenchJapaneseLicense = null;
		private static Garletor.Core.Licensing.License _synergyLicense			= null;
		private static Garletor.Core.Licensing.License _contextTMApiLicense		= null;
		private static LicensedFeature _features							= LicensedFeature.None;
		/// <summary>
		/// This method checks out the relevant licenses for this startup.
		/// </summary>
		public static bool CheckoutLicenses(bool willExit)
		{
			// Features are reset first, so a failed checkout grants nothing even if an earlier
			// call had granted features.
			_features = LicensedFeature.None;
			_workbenchLicense = CheckoutLicense(FEATURE_WORKBENCH, FEATURE_WORKBENCH_VERSION, Garletor.Core.Licensing.LicenseCheckOutMode.Default, false, willExit);
			if (_workbenchLicense != null)
			{
				// The license counts as freelance when the vendor definition text contains
				// "Freelance=1"; a missing LicenseInfo or vendor definition gives false.
				_isFreelanceVersion = _workbenchLicense.LicenseInfo != null && _workbenchLicense.LicenseInfo.VendorDefinition != null
					&& _workbenchLicense.LicenseInfo.VendorDefinition.IndexOf("Freelance=1") != -1;
				_features |= LicensedFeature.Translator;
				_features |= LicensedFeature.ProjectManager;
			}
			// Returns true whether or not the checkout succeeded; callers learn the outcome
			// through HasFeature.
			return true;
		}

		public static bool AcquireSynergyClientLicense(bool willExit)
		{
            return true;
		}

		public static bool AcquireContextTMApiLicense(bool willExit)
		{
			// A cached license is reused. After a failure the field stays null, so the next call
			// tries the checkout again.
			if (_contextTMApiLicense != null)
			{
				return true;
			}

			_contextTMApiLicense = CheckoutLicense(FEATURE_CONTEXTTMAPI, FEATURE_CONTEXTTMAPI_VERSION, Garletor.Core.Licensing.LicenseCheckOutMode.Default, false, willExit);
			return _contextTMApiLicense != null;
		}

		public static bool AcquireJapanseUILicense(bool willExit)
		{
			if (_workbenchJapaneseLicense != null)
			{
				return true;
			}

			// Unlike the other checkouts, failures here are shown to the user rather than only
			// logged.
			_workbenchJapaneseLicense = CheckoutLicense(FEATURE_WORKBENCH_JAPANESE, FEATURE_WORKBENCH_VERSION, Garletor.Core.Licensing.LicenseCheckOutMode.Default, true, willExit);
			return _workbenchJapaneseLicense != null;
		}

		private static Garletor.Core.Licensing.License CheckoutLicense(string feature, string version, Garletor.Core.Licensing.LicenseCheckOutMode mode, bool showError, bool willExit)
		{
			try
			{
				// Trusted storage is initialised before every checkout, not once per process.
				Garletor.Core.Licensing.License.InitializeTrustedStorage();
				Garletor.Core.Licensing.License license = new Garletor.Core.Licensing.License();
				// The reuse flags let a checkout be shared within this process, with processes of
				// the same user on this workstation, and through the local sharing mechanism.
				license.CheckOut(feature, version, Environment.UserName, Environment.MachineName, mode, Garletor.Core.Licensing.LicenseReusePolicy.CheckOutOfCurrentProcess | Garletor.Core.Licensing.LicenseReusePolicy.CheckOutOfProcessesFromThisWorkstationRunningUnderTheSameUserId | Garletor.Core.Licensing.LicenseReusePolicy.CheckOutFromProcessesRunningLocallyUsingTheSharingMechanism);
				return license;
			}
			catch (Garletor.Core.Licensing.LicenseCheckoutException exc)
			{
				AppUtil.HideSplashScreen();
				// Looks up the resource named after the exception id; if no such key exists, the
				// unknown-error text is used instead.
				string errorMsg = StringResources.ResourceManager.GetString("LicenseCheckoutException_" + exc.ExceptionId.ToString());
				if (errorMsg == null)
				{
					errorMsg = StringResources.ResourceManager.GetString("LicenseCheckoutException_UnknownError");
				}
				if (willExit)
				{
					// Two line breaks separate the added exit notice from the failure reason.
					errorMsg += "\r\n\r\n" + StringResources.Licensing_FailedToRetrieveLicense_Exit;
				}
				if (showError)
				{
					MessageHelper.ShowError(AppUtil.SplashScreen, exc, errorMsg);
				}
				else
				{
					Logging.DefaultLog.Info(errorMsg, exc);
				}
				// Only LicenseCheckoutException is handled here; any other exception reaches the
				// caller.
				return null;
			}
		}
		/// <summary> 
        /// Check in the license to release as soon as possible.
		/// Should be called when application is closing down.
		/// </summary>
		public static void CheckinLicenses()
		{
			// Each license is set to null after check-in, so a later Acquire call checks it out
			// again. _features is left unchanged.
			if (_workbenchLicense != null)
			{
				_workbenchLicense.CheckIn();
				_workbenchLicense = null;
			}
			if (_workbenchJapaneseLicense != null)
			{
				_workbenchJapaneseLicense.CheckIn();
				_workbenchJapaneseLicense = null;
			}
			if (_synergyLicense != null)
			{
				_synergyLicense.CheckIn();
				_synergyLicense = null;
			}
			if (_contextTMApiLicense != null)
			{
				_contextTMApiLicense.CheckIn();
				_contextTMApiLicense = null;
			}
		}

		public static bool HasFeature(LicensedFeature feature)
		{
			// An empty flag set always counts as available. Otherwise any shared bit is enough:
			// asking for Translator | ProjectManager returns true when only Translator is held.
			if (feature == 0)
			{
				return true;
			}
			return ((feature & _features) != 0);
		}

		public static bool IsFreelanceVersion
		{
			get { return _isFreelanceVersion; }
		}

		/// <summary>
		/// Returns the languages as lcids the user is allowed to use.
		/// </summary>
		/// <returns></returns>
		public static Int32[] GetAllowedLanguages() 
		{
			// The key's default (unnamed) value holds the license text; a missing key or an empty
			// value throws.
			Microsoft.Win32.RegistryKey licenseKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Drarovex\Shared\IDNG");
			System.Collections.Generic.List<Int32> lcids = new System.Collections.Generic.List<Int32>();
			if (licenseKey == null) 
			{
				throw new System.ApplicationException(StringResources.Licensing_AvailableLanguagesError); 
			}
			string licenseInfo = licenseKey.GetValue(null) as string;
			if (licenseInfo == null || licenseInfo.Length == 0) 
			{
				throw new System.ApplicationException(StringResources.Licensing_AvailableLanguagesError); 
			}

			int expLicenseInfoLength = 38; // the lenght of the "FeatureList" in the license key
			int expNumOfCodes = 5; // the number of code chars, 2 chars per code
			// codes = 38 - 5 * 2 - 1 = 27, so the five two-character codes are read at indices
			// 27–28, 29–30, 31–32, 33–34 and 35–36. The last character, at index 37, is not read.
			int codes = expLicenseInfoLength - expNumOfCodes * 2 - 1;
			int licenseInfoLength = licenseInfo.Length;
            if (licenseInfoLength != expLicenseInfoLength)
            {
                throw new System.ApplicationException(StringResources.Licensing_AvailableLanguagesError);
            }
			for (int i = 0; i < expNumOfCodes; i++) 
			{
                if (codes + i * 2 + 1 >= licenseInfoLength)
                {
                    throw new System.ApplicationException(StringResources.Licensing_AvailableLanguagesError);
                }
				// For example, the characters '1' and 'A' form "0x1A", which Convert.ToInt32 with
				// base 16 accepts and parses as 26 before the XOR below.
				String hexCodeString = "0x";
				hexCodeString += licenseInfo[codes + i * 2];
				hexCodeString += licenseInfo[codes + i * 2 + 1];
				try {
					Int32 lcidNum = Convert.ToInt32(hexCodeString, 16);
					lcidNum ^= 84; /* retrieve the number to get the lcid*/
					String langCode = Garletor.Core.Globalization.Language.GetLanguageCode(lcidNum);
					// A code with no known language adds nothing. Any exception from parsing or
					// lookup skips that code silently, so the result can be empty.
					if (langCode != null) 
					{
						lcids.AddRange(Garletor.Core.Globalization.Language.GetLcids(lcidNum));
					}
				} catch (Exception) {}
			}
			return lcids.ToArray();
		}
	}
}
