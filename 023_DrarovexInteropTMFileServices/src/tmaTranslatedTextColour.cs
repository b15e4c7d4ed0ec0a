namespace Drarovex.Interop.TMFileServices
{
	[System.Runtime.InteropServices.Guid( "771FC690-4528-4D33-8CF6-F002B51F5558" )]
	public enum tmaTranslatedTextColour: int
	{
		/// <summary>
		/// Zero leaves the colour unchanged, so an unset value does not recolour the translated
		/// text.
		/// </summary>
		tmaTranslatedTextColourUnchanged = 0,
		tmaTranslatedTextColourBlack = 1,
		tmaTranslatedTextColourBlue = 2,
		tmaTranslatedTextColourCyan = 3,
		tmaTranslatedTextColourGreen = 4,
		tmaTranslatedTextColourMagenta = 5,
		tmaTranslatedTextColourRed = 6,
		tmaTranslatedTextColourYellow = 7,
		tmaTranslatedTextColourWhite = 8,
		tmaTranslatedTextColourDarkBlue = 9,
		tmaTranslatedTextColourDarkCyan = 10,
		tmaTranslatedTextColourDarkGreen = 11,
		tmaTranslatedTextColourDarkMagenta = 12,
		tmaTranslatedTextColourDarkRed = 13,
		tmaTranslatedTextColourDarkYellow = 14,
		tmaTranslatedTextColourDarkGrey = 15,
		tmaTranslatedTextColourLightGrey = 16,
	}
}
