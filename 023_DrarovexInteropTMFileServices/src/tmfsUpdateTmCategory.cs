namespace Drarovex.Interop.TMFileServices
{
	[System.Runtime.InteropServices.Guid( "41E6147E-6004-4D17-9E5D-F9781C58AA89" )]
	public enum tmfsUpdateTmCategory: int
	{
		/// <summary>
		/// Added and updated are the single categories, and total follows them at 3.
		/// </summary>
		tmfsUpdateTmAdded = 1,
		tmfsUpdateTmUpdated = 2,
		tmfsUpdateTmTotal = 3,
	}
}
