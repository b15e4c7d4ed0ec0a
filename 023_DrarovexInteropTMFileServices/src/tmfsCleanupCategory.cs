namespace Drarovex.Interop.TMFileServices
{
	[System.Runtime.InteropServices.Guid( "AAAF4E71-7AB6-4B75-999A-E5D4B15124B6" )]
	public enum tmfsCleanupCategory: int
	{
		/// <summary>
		/// Total is the last value and follows the two single categories.
		/// </summary>
		tmfsCleanupCleaned = 1,
		tmfsCleanupCleanedAndUpdated = 2,
		tmfsCleanupTotal = 3,
	}
}
