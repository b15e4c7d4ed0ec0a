namespace Drarovex.Interop.TMFileServices
{
	[System.Runtime.InteropServices.Guid( "4721B680-C071-47E5-910D-51908A577AED" )]
	public enum tmfsChangedTranslationsUpdateMode: int
	{

		/// <summary>
		/// Zero means no update, which is what an unset value of this enum gives.
		/// </summary>
		tmfsChangedTranslationsUpdateNone = 0,

		tmfsChangedTranslationsUpdateNoCleanup = 1,

		tmfsChangedTranslationsUpdateTM = 2,

		tmfsChangedTranslationsUpdateFile = 3,
	}
}
