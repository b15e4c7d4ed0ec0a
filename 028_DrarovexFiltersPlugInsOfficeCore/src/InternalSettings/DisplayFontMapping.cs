namespace Drarovex.Filters.PlugIns.OfficeCore.InternalSettings
{
	/// <summary>
	/// Options for how (and whether) to remove associations with language/charsets from the font mapping table.
	/// <para/>
	/// E.g. an Opentype font will be associated with a specific charset and language, but a TrueType font should
	/// support all available charsets.
	/// Unfortunately MS Word (and other Office products) when exporting RTF will add locale/charset strings
	/// that are derived from the associated language(s) and charset(s), regardless of what the font actually
	/// supports.
	/// <para/>
	/// Various methods to remove the more strict Charset strings are implemented.
	/// </summary>
	internal enum DisplayFontMapping
	{
		/// <summary>
		/// Use default value specified in code.
		/// </summary>
		Default,
		
		/// <summary>
		/// On. Removes all locale/charset strings from the font mapping table if the font does not actually support
		/// all text locales/charsets used.
		/// </summary>
		On,

		/// <summary>
		/// Off. Doesn't affect the font mapping table.
		/// </summary>
		Off,

		/// <summary>
		/// Removes all locale/charset strings from the font mapping table.
		/// </summary>
		RemoveAllCharsetStrings,
	}
}
