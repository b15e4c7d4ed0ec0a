namespace Drarovex.Interop.TMFileServices
{
	/// <summary>
	///  Defines the TI process for updating the file with multilingual terms (Term
	/// Manager Files (TMF's) only).
	/// </summary>
	[System.Runtime.InteropServices.Guid( "85669905-782F-430B-8628-B41A24809477" )]
	public enum tmfsTranslateTermsMode: int
	{
		/// <summary>
		/// Specifies that multilingual terms are not updated in the file.
		/// </summary>
		tmfsTranslateTermsNone = 0,
		/// <summary>
		/// Specifies that only the best match is used.
		/// </summary>
		tmfsTranslateTermsReplace = 1,
		/// <summary>
		/// Specifies that all matching terms are used.
		/// </summary>
		tmfsTranslateTermsInsert = 2,
	}
}
