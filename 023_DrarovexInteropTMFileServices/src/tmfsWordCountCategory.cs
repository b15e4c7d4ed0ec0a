namespace Drarovex.Interop.TMFileServices
{
	[System.Runtime.InteropServices.Guid( "0F43DE86-26AB-422F-B818-41463F0A69A1" )]
	public enum tmfsWordCountCategory: int
	{
		/// <summary>
		/// The numbers 3 to 9 line up with tmfsAnalyseCategory, but value 2 means untranslated here
		/// and repeated there. Casting one enum to the other is only meaningful for the matching
		/// values.
		/// </summary>
		tmfsWordCountXTranslated = 1,
		tmfsWordCountUntranslated = 2,
		tmfsWordCount100Percent = 3,
		tmfsWordCountUp95Percent = 4,
		tmfsWordCountUp85Percent = 5,
		tmfsWordCountUp75Percent = 6,
		tmfsWordCountUp50Percent = 7,
		tmfsWordCountNoMatch = 8,
		tmfsWordCountTotal = 9,
	}
}
