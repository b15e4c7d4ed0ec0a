namespace Drarovex.Interop.TMFileServices
{
	[System.Runtime.InteropServices.Guid( "C06AD3A2-3E55-4239-B878-334733435C74" )]
	public enum tmfsSegmentCategory: int
	{
		/// <summary>
		/// Segment results use 1 to 3 for the single categories, and total comes after them at 4.
		/// </summary>
		tmfsSegmentSegmented = 1,
		tmfsSegmentPresegmented = 2,
		tmfsSegmentXTranslated = 3,
		tmfsSegmentTotal = 4,
	}
}
