using System;
using System.Collections.Generic;
using System.Globalization;

namespace Garletor.Core.Globalization
{
	/// <summary>
	/// A language, identified by its Windows locale id (LCID) and its ISO code (e.g. "de-DE"),
	/// built on the culture data of the framework. A language without an LCID (the default
	/// constructor, LCID 0, <see cref="LangId.Global"/> or an unknown code) is not valid.
	/// </summary>
	[Serializable]
	public class Language
	{
		/// <summary>
		/// Special language ids.
		/// </summary>
		public enum LangId
		{
			/// <summary>No particular language: stands for all languages.</summary>
			Global = 0
		}

		// Primary language ids from 0x200 to 0x3FF are reserved for user-defined languages.
		private const int PrimaryLanguageMask = 0x3FF;
		private const int FirstUserDefinedPrimaryLanguage = 0x200;
		private const int InvariantLcid = 0x7F;
		private const int CustomUnspecifiedLcid = 0x1000;

		// Languages written without spaces between words, whose texts are counted in characters.
		private static readonly string[] _characterCountedLanguages = { "zh", "ja", "th", "lo", "km", "my" };

		private static readonly Dictionary<int, CultureInfo> _culturesByLcid = new Dictionary<int, CultureInfo>();

		private readonly int _lcid;
		private readonly string _isoCode;

		public Language() : this(0)
		{
		}

		public Language(LangId id) : this((int)id)
		{
		}

		public Language(int lcid)
		{
			_lcid = lcid;
			CultureInfo culture = GetCulture(lcid);
			_isoCode = culture != null ? culture.Name : string.Empty;
		}

		/// <summary>
		/// Creates the language for an ISO code such as "de", "de-DE" or "de_DE" (any case). An
		/// unknown code gives an invalid language that keeps the code as given.
		/// </summary>
		public Language(string isoCode)
		{
			CultureInfo culture = GetCulture(isoCode);
			if (culture != null)
			{
				_lcid = culture.LCID;
				_isoCode = culture.Name;
			}
			else
			{
				_lcid = 0;
				_isoCode = isoCode == null ? string.Empty : isoCode.Trim();
			}
		}

		public int Lcid
		{
			get { return _lcid; }
		}

		/// <summary>
		/// The ISO code, e.g. "en-US"; empty when the language has none.
		/// </summary>
		public string IsoCode
		{
			get { return _isoCode; }
		}

		public bool IsValid
		{
			get { return _lcid != 0 && (IsInstalled || IsProprietary); }
		}

		/// <summary>
		/// True when the culture data of this system knows the language.
		/// </summary>
		public bool IsInstalled
		{
			get { return GetCulture(_lcid) != null; }
		}

		/// <summary>
		/// True for a user-defined language (a primary language id in the user-defined range).
		/// </summary>
		public bool IsProprietary
		{
			get { return (_lcid & PrimaryLanguageMask) >= FirstUserDefinedPrimaryLanguage; }
		}

		/// <summary>
		/// True for languages whose texts are counted in characters rather than words.
		/// </summary>
		public bool UsesCharacterCounts()
		{
			string code = GetPrimaryCode(_isoCode);
			return Array.IndexOf(_characterCountedLanguages, code) >= 0;
		}

		public string GetEnglishLanguageNameFromLcid()
		{
			CultureInfo culture = GetCulture(_lcid);
			return culture != null ? culture.EnglishName : _isoCode;
		}

		/// <summary>
		/// The English name of the language with the given LCID, e.g. "German (Germany)"; empty
		/// when the LCID is unknown.
		/// </summary>
		public static string GetEnglishLanguageNameFromLcid(int lcid)
		{
			CultureInfo culture = GetCulture(lcid);
			return culture != null ? culture.EnglishName : string.Empty;
		}

		/// <summary>
		/// The ISO code of the language with the given id (an LCID or a primary language id such
		/// as 0x07 for "de"), or null when there is none.
		/// </summary>
		public static string GetLanguageCode(int lcid)
		{
			CultureInfo culture = GetCulture(lcid);
			return culture != null ? culture.Name : null;
		}

		/// <summary>
		/// All LCIDs that share the primary language of the given id, e.g. 0x07 gives those of
		/// "de", "de-DE", "de-CH", "de-AT" and so on.
		/// </summary>
		public static int[] GetLcids(int lcid)
		{
			int primary = lcid & PrimaryLanguageMask;
			List<int> lcids = new List<int>();
			foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.AllCultures))
			{
				int id = culture.LCID;
				if (IsUsableLcid(id) && (id & PrimaryLanguageMask) == primary && !lcids.Contains(id))
				{
					lcids.Add(id);
				}
			}
			lcids.Sort();
			return lcids.ToArray();
		}

		public override bool Equals(object obj)
		{
			Language other = obj as Language;
			if (other == null)
			{
				return false;
			}
			if (_lcid != 0 || other._lcid != 0)
			{
				return _lcid == other._lcid;
			}
			return string.Equals(_isoCode, other._isoCode, StringComparison.OrdinalIgnoreCase);
		}

		public override int GetHashCode()
		{
			return _lcid != 0 ? _lcid : StringComparer.OrdinalIgnoreCase.GetHashCode(_isoCode);
		}

		public override string ToString()
		{
			return _isoCode;
		}

		private static string GetPrimaryCode(string isoCode)
		{
			int separator = isoCode.IndexOfAny(new char[] { '-', '_' });
			return (separator < 0 ? isoCode : isoCode.Substring(0, separator)).ToLowerInvariant();
		}

		private static bool IsUsableLcid(int lcid)
		{
			return lcid > 0 && lcid != InvariantLcid && lcid != CustomUnspecifiedLcid;
		}

		private static CultureInfo GetCulture(int lcid)
		{
			if (!IsUsableLcid(lcid))
			{
				return null;
			}
			lock (_culturesByLcid)
			{
				CultureInfo culture;
				if (!_culturesByLcid.TryGetValue(lcid, out culture))
				{
					try
					{
						culture = CultureInfo.GetCultureInfo(lcid);
					}
					catch (ArgumentException)
					{
						culture = null;
					}
					_culturesByLcid[lcid] = culture;
				}
				return culture;
			}
		}

		private static CultureInfo GetCulture(string isoCode)
		{
			if (isoCode == null)
			{
				return null;
			}
			string name = isoCode.Trim().Replace('_', '-');
			if (name.Length == 0)
			{
				return null;
			}
			try
			{
				CultureInfo culture = CultureInfo.GetCultureInfo(name);
				return IsUsableLcid(culture.LCID) ? culture : null;
			}
			catch (ArgumentException)
			{
				return null;
			}
		}
	}
}
