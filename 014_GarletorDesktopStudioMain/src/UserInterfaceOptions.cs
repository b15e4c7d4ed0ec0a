using System;
using System.Globalization;

using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;

namespace Garletor.Desktop.Studio.Main
{
	public class UserInterfaceOptions
	{
		public UserInterfaceOptions()
		{
		}

		#region Setting and getting UI language culture

		/// <summary>
		/// Try to set UI culture to desired culture, or fall back to english if necessary (license required, etc.)
		/// </summary>
		/// <param name="ci"></param>
		/// <returns></returns>
		// Return true if the requested culture was chosen, false if a different one was chosen.
		public static bool TrySetUserInterfaceLanguage(CultureInfo ci)
		{
			// Initialize culture to requested culture: try to set this culture, fall back to default on failure.
			// By default this works.
			CultureInfo actualCi = ci;
			bool result = true;
			// The invariant culture reports "iv" here, so it never matches Japanese.
			string s = ci.TwoLetterISOLanguageName.ToLower();
			// Any culture whose language is Japanese needs the licence. Without it, English (US)
			// is set and false is returned.
			if (s.StartsWith("ja") == true && Licensing.AcquireJapanseUILicense(false) == false)
			{
				actualCi = new CultureInfo("en-us");
				result = false;
			}

			// Set desired culture for studio.
			ResourceHelper.UILanguage = actualCi;

			// Success needs to be tested in the caller.
			return result;
		}

		/// <summary>
		/// This reads the shared static setting, so every instance returns the same value.
		/// </summary>
		public CultureInfo UserInterfaceLanguage
		{
			get { return ResourceHelper.UILanguage; }
		}
		#endregion
	}
}
