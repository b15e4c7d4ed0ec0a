namespace Drarovex.Interop.TMFileServices
{
	/// <summary>
	/// Defines the analyse chunk category.
	/// </summary>
	[System.Runtime.InteropServices.Guid( "B2B4B393-639F-4FDE-AFC1-B1C8DDC1A370" )]
	public enum tmfsAnalyseCategory: int
	{
		/// <summary>
		/// The number of segments / words / characters that are already
		/// translated in the target file or DRAROVEX Workbench file.
		/// </summary>
		tmfsAnalyseXTranslated = 1,
		/// <summary>
		/// The number of segments / words / characters that have been 
		/// repeated in the source file. A segment is not considered as 
		/// repeated, if it is already translated in the target file.
		/// </summary>
		tmfsAnalyseRepeated = 2,
		/// <summary>
		/// The number of segments / words / characters that have a full match
		/// of 100% in the translation memories that have been used for the 
		/// analyse task.
		/// </summary>
		tmfsAnalyse100PercentMatch = 3,
		/// <summary>
		/// The number of segments / words / characters that have a match in
		/// the range of 95% - 99% in the translation memories that have been
		/// used for the analyse task.
		/// </summary>
		tmfsAnalyse95to99PercentMatch = 4,
		/// <summary>
		/// The number of segments / words / characters that have a match in
		/// the range of 85% - 94% in the translation memories that have been 
		/// used for the analyse task.
		/// </summary>
		tmfsAnalyse85to94PercentMatch = 5,
		/// <summary>
		/// The number of segments / words / characters that have a match in
		/// the range of 75% - 84% in the translation memories that have been
		/// used for the analyse task.
		/// </summary>
		tmfsAnalyse75to84PercentMatch = 6,
		/// <summary>
		/// The number of segments / words / characters that have a match in
		/// the range of 50% - 74% in the translation memories that have been 
		/// used for the analyse task.
		/// </summary>
		tmfsAnalyse50to74PercentMatch = 7,
		/// <summary>
		/// The number of segments / words / characters that have no match at 
		/// all in the translation memories that have been used for the analyse
		/// task.
		/// </summary>
		tmfsAnalyseNoMatch = 8,
		/// <summary>
		/// The total comes after the eight categories 1 to 8, so a loop over the single categories
		/// should stop before 9.
		/// </summary>
		tmfsAnalyseTotal = 9,
	}
}
