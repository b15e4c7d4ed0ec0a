namespace Drarovex.Interop.TMFileServices
{
	/// <summary>
	/// Used to specify the translate chunk category.
	/// </summary>
	[System.Runtime.InteropServices.Guid( "FD6BE06A-88F1-4B87-BD7A-2CA7A47B9A56" )]
	public enum tmfsTranslateCategory: int
	{
		/// <summary>
		/// The number of segments that have been translated by the translate-task.
		/// </summary>
		tmfsTranslateTranslated = 1,
		/// <summary>
		/// The number of segments that have been translated by the update-task.
		/// </summary>
		tmfsTranslateUpdated = 2,
		/// <summary>
		/// The number of segments that have no matches in the used translation memories.
		/// </summary>
		tmfsTranslateXTranslated = 3,
		/// <summary>
		/// Number of segemnts that have been processed during the translation or update-task.
		/// </summary>
		tmfsTranslateTotal = 4,
	}
}
