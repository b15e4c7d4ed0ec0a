/*
 * Declares three COM-visible enumerations for language controls: how wide a set of languages to
 * offer, a primary language, and a sub-language or regional variant. Each enum has a fixed Guid so
 * COM type information can identify it. Every member has an explicit integer value, so reordering
 * the lines does not change any number. The enums hold no behavior and cross between managed and
 * COM code as plain integers.
 */
namespace Drarovex.Interop.TControls
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Language support options for language controls
    /// </summary>
    [Guid("B3023C62-E2E6-11D3-916B-00C04F685342")]
    public enum mtLanguageSupport
    {
        
        /// <summary>
        /// Numbering starts at 1 and there is no zero member, so default(mtLanguageSupport) or an
        /// unset field holds 0, which matches none of the four names; a switch on this enum needs a
        /// default branch for it.
        /// </summary>
        mtInstalledOnSystem = 1,
        
        /// <summary>
        /// The other side of a COM call sees only the integer, so changing a value here changes its
        /// meaning there, not just its name.
        /// </summary>
        mtSupportedBySystem = 2,
        
        mtAllKnownLanguages = 3,
        
        /// <summary>
        /// mtLanguageSupportNone is 4, not 0, so it cannot be detected by testing for zero.
        /// </summary>
        mtLanguageSupportNone = 4,
    }
    
    /// <summary>
    /// Defined primary languages.
    /// </summary>
    [Guid("C2E5A321-A194-11D3-9147-00C04F685342")]
    public enum mtPrimaryLanguage
    {
        
        /// <summary>
        /// Primary languages run from 0 to 54 with no gaps, and 0 is the neutral entry, which is
        /// also what a default mtPrimaryLanguage holds.
        /// </summary>
        mtLangNeutral = 0,
        
        mtLangArabic = 1,
        
        mtLangBulgarian = 2,
        
        mtLangCatalan = 3,
        
        mtLangChinese = 4,
        
        mtLangCzech = 5,
        
        mtLangDanish = 6,
        
        mtLangGerman = 7,
        
        mtLangGreek = 8,
        
        mtLangEnglish = 9,
        
        mtLangSpanish = 10,
        
        mtLangFinnish = 11,
        
        mtLangFrench = 12,
        
        mtLangHebrew = 13,
        
        mtLangHungarian = 14,
        
        mtLangIcelandic = 15,
        
        mtLangItalian = 16,
        
        mtLangJapanese = 17,
        
        mtLangKorean = 18,
        
        mtLangDutch = 19,
        
        mtLangNorwegian = 20,
        
        mtLangPolish = 21,
        
        mtLangPortuguese = 22,
        
        mtLangRhaetoRoman = 23,
        
        mtLangRomanian = 24,
        
        mtLangRussian = 25,
        
        /// <summary>
        /// SerboCroatian is a single primary entry; the Latin and Cyrillic split exists only in
        /// mtSubLanguage, at 78 and 79.
        /// </summary>
        mtLangSerboCroatian = 26,
        
        mtLangSlovakian = 27,
        
        mtLangAlbanian = 28,
        
        mtLangSwedish = 29,
        
        mtLangThai = 30,
        
        mtLangTurkish = 31,
        
        mtLangUrdu = 32,
        
        mtLangIndonesian = 33,
        
        mtLangUkrainian = 34,
        
        mtLangByelorussian = 35,
        
        mtLangSlovenian = 36,
        
        mtLangEstonian = 37,
        
        mtLangLatvian = 38,
        
        mtLangLithuanian = 39,
        
        mtLangMaori = 40,
        
        mtLangPersian = 41,
        
        mtLangVietnamese = 42,
        
        mtLangLaothian = 43,
        
        mtLangKampuchean = 44,
        
        mtLangBasque = 45,
        
        mtLangSorbian = 46,
        
        mtLangMacedonian = 47,
        
        mtLangTsonga = 48,
        
        mtLangXhosa = 49,
        
        mtLangZulu = 50,
        
        mtLangAfrikaans = 51,
        
        mtLangFaeroese = 52,
        
        mtLangMaltese = 53,
        
        /// <summary>
        /// Adding a language after 54 keeps the existing numbers; inserting one in the middle would
        /// shift every later value.
        /// </summary>
        mtLangGaelic = 54,
    }
    
    /// <summary>
    /// Defined Sub languages.
    /// </summary>
    [Guid("C2E5A322-A194-11D3-9147-00C04F685342")]
    public enum mtSubLanguage
    {
        
        /// <summary>
        /// Sub-languages form one flat list from 0 to 84 across all primary languages, with no
        /// gaps; the first three entries are generic, and each value from 3 onward names one
        /// regional variant.
        /// </summary>
        mtSubLangNeutral = 0,
        
        mtSubLangDefault = 1,
        
        mtSubLangSysDefault = 2,
        
        /// <summary>
        /// Numbering does not restart for each language, so for example EnglishUS is 28 and French
        /// is 59, and the number alone picks the variant; nothing here checks that a sub-language
        /// fits the primary language it is used with.
        /// </summary>
        mtSubLangArabicSaudiArabia = 3,
        
        mtSubLangArabicIraq = 4,
        
        mtSubLangArabicEgypt = 5,
        
        mtSubLangArabicLibya = 6,
        
        mtSubLangArabicAlgeria = 7,
        
        mtSubLangArabicMorocco = 8,
        
        mtSubLangArabicTunisia = 9,
        
        mtSubLangArabicOman = 10,
        
        mtSubLangArabicYemen = 11,
        
        mtSubLangArabicSyria = 12,
        
        mtSubLangArabicJordan = 13,
        
        mtSubLangArabicLebanon = 14,
        
        mtSubLangArabicKuwait = 15,
        
        mtSubLangArabicUAE = 16,
        
        mtSubLangArabicBahrain = 17,
        
        mtSubLangArabicQatar = 18,
        
        mtSubLangChineseTraditional = 19,
        
        mtSubLangChineseSimplified = 20,
        
        mtSubLangChineseHongkong = 21,
        
        mtSubLangChineseSingapore = 22,
        
        /// <summary>
        /// Entries such as German (23), Spanish (39) and French (59) name the base variant of a
        /// language, and the regional variants follow them in order.
        /// </summary>
        mtSubLangGerman = 23,
        
        mtSubLangGermanSwiss = 24,
        
        mtSubLangGermanAustrian = 25,
        
        mtSubLangGermanLuxembourg = 26,
        
        mtSubLangGermanLiechtenstein = 27,
        
        mtSubLangEnglishUS = 28,
        
        mtSubLangEnglishUK = 29,
        
        mtSubLangEnglishAUS = 30,
        
        mtSubLangEnglishCAN = 31,
        
        mtSubLangEnglishNZ = 32,
        
        mtSubLangEnglishEire = 33,
        
        mtSubLangEnglishSouth_Africa = 34,
        
        mtSubLangEnglishJamaica = 35,
        
        mtSubLangEnglishCaribbean = 36,
        
        mtSubLangEnglishBelize = 37,
        
        mtSubLangEnglishTrinidad = 38,
        
        mtSubLangSpanish = 39,
        
        mtSubLangSpanishMexican = 40,
        
        mtSubLangSpanishModern = 41,
        
        mtSubLangSpanishGuatemala = 42,
        
        mtSubLangSpanishCostaRica = 43,
        
        mtSubLangSpanishPanama = 44,
        
        mtSubLangSpanishDominicanRepublic = 45,
        
        mtSubLangSpanishVenezuela = 46,
        
        mtSubLangSpanishColombia = 47,
        
        mtSubLangSpanishPeru = 48,
        
        mtSubLangSpanishArgentina = 49,
        
        mtSubLangSpanishEcuador = 50,
        
        mtSubLangSpanishChile = 51,
        
        mtSubLangSpanishUruguay = 52,
        
        mtSubLangSpanishParaguay = 53,
        
        mtSubLangSpanishBolivia = 54,
        
        mtSubLangSpanishElSalvador = 55,
        
        mtSubLangSpanishHonduras = 56,
        
        mtSubLangSpanishNicaragua = 57,
        
        mtSubLangSpanishPuertoRico = 58,
        
        mtSubLangFrench = 59,
        
        mtSubLangFrenchBelgian = 60,
        
        mtSubLangFrenchCanadian = 61,
        
        mtSubLangFrenchSwiss = 62,
        
        mtSubLangFrenchLuxembourg = 63,
        
        mtSubLangItalian = 64,
        
        mtSubLangItalianSwiss = 65,
        
        mtSubLangKorean = 66,
        
        mtSubLangKoreanJohab = 67,
        
        mtSubLangDutch = 68,
        
        mtSubLangDutchBelgian = 69,
        
        mtSubLangNorwegianBokmal = 70,
        
        mtSubLangNorwegianNynorsk = 71,
        
        mtSubLangPortugueseBrazilian = 72,
        
        mtSubLangPortuguese = 73,
        
        mtSubLangRomanian = 74,
        
        mtSubLangRomanianMoldavia = 75,
        
        mtSubLangRussian = 76,
        
        mtSubLangRussianMoldavia = 77,
        
        mtSubLangSerbianLatin = 78,
        
        mtSubLangSerbianCyrillic = 79,
        
        mtSubLangSwedish = 80,
        
        mtSubLangSwedishFinland = 81,
        
        /// <summary>
        /// These Gaelic variants belong with mtLangGaelic, which is 54 in mtPrimaryLanguage; the
        /// two enums number languages independently, so casting a value from one enum to the other
        /// gives an unrelated member.
        /// </summary>
        mtSubLangGaelicIreland = 82,
        
        mtSubLangGaelicWales = 83,
        
        mtSubLangGaelicScotland = 84,
    }
}
