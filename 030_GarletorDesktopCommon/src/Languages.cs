using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using Garletor.Core.Globalization;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Language names and flags as the user has chosen to see them (English or native name or ISO
	/// code, with or without the country). The choice is kept in UserSettings.
	/// </summary>
	public static class Languages
	{
		private const string FormatKey = "Languages.LanguageFormat";
		private const string CountryKey = "Languages.IncludeCountry";
		private const string FlagsKey = "Languages.UseFlags";
		private static readonly Dictionary<int, Image> _flags = new Dictionary<int, Image>();

		public static event EventHandler DisplayOptionsChanged;

		public static LanguageFormat LanguageFormat
		{
			get
			{
				object o = UserSettings.Get(FormatKey);
				return o is LanguageFormat ? (LanguageFormat)o : LanguageFormat.English;
			}
			set { Set(FormatKey, value); }
		}

		public static bool IncludeCountry
		{
			get
			{
				object o = UserSettings.Get(CountryKey);
				return o is bool ? (bool)o : true;
			}
			set { Set(CountryKey, value); }
		}

		/// <summary>Whether a language without a country is shown with the flag of its main country.</summary>
		public static bool UseFlags
		{
			get
			{
				object o = UserSettings.Get(FlagsKey);
				return o is bool ? (bool)o : true;
			}
			set { Set(FlagsKey, value); }
		}

		private static void Set(string key, object value)
		{
			if (object.Equals(UserSettings.Get(key), value))
				return;
			UserSettings.Set(key, value);
			lock (_flags)
				_flags.Clear();
			if (DisplayOptionsChanged != null)
				DisplayOptionsChanged(null, EventArgs.Empty);
		}

		private static CultureInfo GetCulture(int lcid)
		{
			if (lcid <= 0)
				return null;
			try
			{
				return CultureInfo.GetCultureInfo(lcid);
			}
			catch (ArgumentException)
			{
				return null;
			}
		}

		/// <summary>The language's name in the chosen format; "" for no language.</summary>
		public static string GetDisplayName(int lcid)
		{
			CultureInfo ci = GetCulture(lcid);
			if (ci == null)
				return lcid <= 0 ? "" : lcid.ToString();
			if (!IncludeCountry && !ci.IsNeutralCulture && ci.Parent != null && ci.Parent != CultureInfo.InvariantCulture)
				ci = ci.Parent;
			switch (LanguageFormat)
			{
				case LanguageFormat.Native:
					return ci.NativeName;
				case LanguageFormat.IsoCode:
					return ci.Name;
				default:
					return ci.EnglishName;
			}
		}

		/// <summary>
		/// A 16x11 flag for the language's country, made from the country code's colours; a
		/// language without a country gets its main country's flag when UseFlags is on, and an
		/// empty frame otherwise (as does no language).
		/// </summary>
		public static Image GetFlag(int lcid)
		{
			lock (_flags)
			{
				Image flag;
				if (_flags.TryGetValue(lcid, out flag))
					return flag;
				string region = null;
				CultureInfo ci = GetCulture(lcid);
				if (ci != null && (!ci.IsNeutralCulture || UseFlags))
				{
					try
					{
						region = new RegionInfo(CultureInfo.CreateSpecificCulture(ci.Name).Name).TwoLetterISORegionName;
					}
					catch (ArgumentException)
					{
					}
					catch (NotImplementedException)
					{
						// Mono has no region data for some cultures: the flag stays blank.
					}
				}
				Bitmap b = new Bitmap(16, 11);
				using (Graphics g = Graphics.FromImage(b))
				{
					g.Clear(Color.White);
					if (region != null)
					{
						int h = region.GetHashCode() & 0x7fffffff;
						Color[] colors = new Color[3];
						for (int i = 0; i < 3; i++)
						{
							int v = (h >> (i * 7)) & 0x7f;
							colors[i] = Color.FromArgb(60 + (v * 3) % 190, 60 + (v * 5) % 190, 60 + (v * 7) % 190);
						}
						bool vertical = (h & 1) == 0;
						for (int i = 0; i < 3; i++)
						{
							using (Brush br = new SolidBrush(colors[i]))
							{
								if (vertical)
									g.FillRectangle(br, 1 + i * 5, 1, 5, 9);
								else
									g.FillRectangle(br, 1, 1 + i * 3, 14, 3);
							}
						}
					}
					g.DrawRectangle(Pens.Gray, 0, 0, 15, 10);
				}
				_flags[lcid] = b;
				return b;
			}
		}
	}
}
