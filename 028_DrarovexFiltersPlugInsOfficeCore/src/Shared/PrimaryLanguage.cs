/*
 * Names the primary languages with explicit hexadecimal values that run without gaps or repeats
 * from 0x00 to 0x41. Each member sets its own number, so inserting or reordering members leaves
 * the other values unchanged. A number cast from outside that range gives an unnamed value, for
 * which Enum.IsDefined returns false.
 */
namespace Drarovex.Filters.PlugIns.OfficeCore.Shared
{
	/// <summary>
	/// Defines the numbering for primary languages.
	/// </summary>
    public enum PrimaryLanguage
    {
    		/// <summary>
    		/// Zero, so this is also what default(PrimaryLanguage) and any unset field of this type
    		/// hold.
    		/// </summary>
    		Neutral = 0x00,

		Arabic = 0x01,
		Bulgarian = 0x02,
		Catalan = 0x03,
		Chinese = 0x04,
		Czech = 0x05,
		Danish = 0x06,
		German = 0x07,
		Greek = 0x08,
		English = 0x09,
		Spanish = 0x0a,
		Finnish = 0x0b,
		French = 0x0c,
		Hebrew = 0x0d,
		Hungarian = 0x0e,
		Icelandic = 0x0f,
		Italian = 0x10,
		Japanese = 0x11,
		Korean = 0x12,
		Dutch = 0x13,
		Norwegian = 0x14,
		Polish = 0x15,
		Portuguese = 0x16,
		RhaetoRoman = 0x17,
		Romanian = 0x18,
		Russian = 0x19,
		SerboCroatian = 0x1a,
		Slovakian = 0x1b,
		Albanian = 0x1c,
		Swedish = 0x1d,
		Thai = 0x1e,
		Turkish = 0x1f,
		Urdu = 0x20,
		Indonesian = 0x21,
		Ukrainian = 0x22,
		Byelorussian = 0x23,
		Slovenian = 0x24,
		Estonian = 0x25,
		Latvian = 0x26,
		Lithuanian = 0x27,
		Maori = 0x28,
		Farsi = 0x29,
		Vietnamese = 0x2a,
		Armenian = 0x2b,
		Azeri = 0x2c,
		Basque = 0x2d,
		Sorbian = 0x2e,
		Macedonian = 0x2f,
		Tsonga = 0x30,
		Xhosa = 0x31,
		Zulu = 0x32,
		Afrikaans = 0x33,
		Faeroese = 0x34,
		Maltese = 0x35,
		Gaelic = 0x36,
		Malay = 0x37,
		Kazakh = 0x38,
		Swahili = 0x39,
		Tagalog = 0x3a,
		Kyrgyz = 0x3b,
		Uzbek = 0x3c,
		Tatar = 0x3d,
		Mongolian = 0x3e,
		Galician = 0x3f,
		Sotho = 0x40,
		Sami = 0x41,
	}
}
