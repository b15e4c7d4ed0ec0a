namespace Drarovex.Filters.PlugIns.OfficeCore.InternalSettings
{
	/// <summary>
	/// Options for how (and whether) to change fonts (to an alternative, similar font) if some new text in the
	/// document cannot be displayed by the font specified in the RTF.
	/// Affects <see cref="MessageFiltering.FilterFontChangeMessages"/>.
	/// <para/>
	/// By default MS Word (and other Office products) will attempt to replace a font with a closely looking alternative
	/// if it cannot display some characters. This mechanism is known as Font Mapping.
	/// </summary>
	internal enum FontMapping
	{
		/// <summary>
		/// Use default value specified in code.
		/// </summary>
		Default,
		
		/// <summary>
		/// On. Removes all locale/charset strings from the font mapping table if the font does not actually support
		/// all text locales/charsets used, but only if an alternative font exists that can support all locales/charsets.
		/// Fonts are not changed if an alternative font cannot be found (within the font family).
		/// <para/>
		/// If either <see cref="DisplayFontMapping.RemoveAllCharsetStrings"/> or <see cref="MessageFiltering.FilterFontChangeMessages"/> are applied then this
		/// setting has no effect.
		/// </summary>
		On,

		/// <summary>
		/// Off. Doesn't change the font mapping table.
		/// <para/>
		/// If either <see cref="DisplayFontMapping.RemoveAllCharsetStrings"/> or <see cref="MessageFiltering.FilterFontChangeMessages"/> are applied then this
		/// setting has no effect.
		/// </summary>
		Off,

		/// <summary>
		/// Remove the locale/charset strings from the font mapping table if the font does not support that charset.
		/// <para/>
		/// If either <see cref="DisplayFontMapping.RemoveAllCharsetStrings"/> or <see cref="MessageFiltering.FilterFontChangeMessages"/> are applied then this
		/// setting has no effect.
		/// </summary>
		RemoveNotSupportingLocaleCharsetStrings,

		/// <summary>
		/// Remove the locale/charset strings from the font mapping table if the font does not support that charset,
		/// and find a font supporting the locale.
		/// <para/>
		/// If either <see cref="DisplayFontMapping.RemoveAllCharsetStrings"/> or <see cref="MessageFiltering.FilterFontChangeMessages"/> are applied then this
		/// setting has no effect.
		/// </summary>
		FindFontSupportingLocale,
	}
}
