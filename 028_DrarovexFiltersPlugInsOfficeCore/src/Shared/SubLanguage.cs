/*
 * Names sub-languages with one numbering shared by all languages. Values rise from 0x00 to 0x5a in
 * blocks grouped by language and do not restart for each language, so every number in that range
 * has a name. A value names only a regional variant, and nothing in the enum ties it to a
 * PrimaryLanguage member.
 */
namespace Drarovex.Filters.PlugIns.OfficeCore.Shared
{
	/// <summary>
	/// Defines the numbering for sub-languages.
	/// </summary>
    public enum SubLanguage
    {
		/// <summary>
		/// Zero, so default(SubLanguage) is Neutral, not the member named Default, which is 0x01.
		/// </summary>
		Neutral = 0x00,
		Default = 0x01,
		SysDefault = 0x02,

		ArabicSaudiArabia = 0x03,
		ArabicIraq = 0x04,
		ArabicEgypt = 0x05,
		ArabicLibya = 0x06,
		ArabicAlgeria = 0x07,
		ArabicMorocco = 0x08,
		ArabicTunisia = 0x09,
		ArabicOman = 0x0a,
		ArabicYemen = 0x0b,
		ArabicSyria = 0x0c,
		ArabicJordan = 0x0d,
		ArabicLebanon = 0x0e,
		ArabicKuwait = 0x0f,
		ArabicUAE = 0x10,
		ArabicBahrain = 0x11,
		ArabicQatar = 0x12,

		ChineseTraditional = 0x13,
		ChineseSimplified = 0x14,
		ChineseHongkong = 0x15,
		ChineseSingapore = 0x16,

		German = 0x17,
		GermanSwiss = 0x18,
		GermanAustrian = 0x19,
		GermanLuxembourg = 0x1a,
		GermanLiechtenstein = 0x1b,

		EnglishUnitedStates = 0x1c,
		EnglishUnitedKingdom = 0x1d,
		EnglishAustralia = 0x1e,
		EnglishCanada = 0x1f,
		EnglishNewZeland = 0x20,
		EnglishIreland = 0x21,
		EnglishSouthAfrica = 0x22,
		EnglishJamaica = 0x23,
		EnglishCaribbean = 0x24,
		EnglishBelize = 0x25,
		EnglishTrinidad = 0x26,

		Spanish = 0x27,
		SpanishMexican = 0x28,
		SpanishModern = 0x29,
		SpanishGuatemala = 0x2a,
		SpanishCostaRica = 0x2b,
		SpanishPanama = 0x2c,
		SpanishDominicanRepublic = 0x2d,
		SpanishVenezuela = 0x2e,
		SpanishColombia = 0x2f,
		SpanishPeru = 0x30,
		SpanishArgentina = 0x31,
		SpanishEcuador = 0x32,
		SpanishChile = 0x33,
		SpanishUruguay = 0x34,
		SpanishParaguay = 0x35,
		SpanishBolivia = 0x36,
		SpanishElSalvador = 0x37,
		SpanishHonduras = 0x38,
		SpanishNicaragua = 0x39,
		SpanishPuertoRico = 0x3a,

		French = 0x3b,
		FrenchBelgian = 0x3c,
		FrenchCanadian = 0x3d,
		FrenchSwiss = 0x3e,
		FrenchLuxembourg = 0x3f,
		Italian = 0x40,
		ItalianSwiss = 0x41,
		Korean = 0x42,
		KoreanJohab = 0x43,
		Dutch = 0x44,
		DutchBelgian = 0x45,
		NorwegianBokmal = 0x46,
		NorwegianNynorsk = 0x47,
		PortugueseBrazilian = 0x48,
		Portuguese = 0x49,
		Romanian = 0x4a,
		RomanianMoldavia = 0x4b,
		Russian = 0x4c,
		RussianMoldavia = 0x4d,
		/// <summary>
		/// SCCroatian and SCSerbianLatin share 0x4e and so compare equal. Converting that value to
		/// a name yields only one of them, and a switch cannot list both as case labels.
		/// </summary>
		SCCroatian = 0x4e,
		SCSerbianLatin = 0x4e,
		SCSerbianCyrillic = 0x4f,
		Swedish = 0x50,
		SwedishFinland = 0x51,
		GaelicIreland = 0x52,
		GaelicWales = 0x53,
		GaelicScotland = 0x54,
		MalayMalaysia = 0x55,
		MalayBruneiDarussalam = 0x56,
		UzbekLatin = 0x57,
		UzbekCyrillic = 0x58,
		AzeriLatin = 0x59,
		/// <summary>
		/// Highest value, 0x5a. Because of the shared 0x4e, the enum has one more member name than
		/// it has distinct values.
		/// </summary>
		AzeriCyrillic = 0x5a,
    }
}
