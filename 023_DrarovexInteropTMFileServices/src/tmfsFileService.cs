namespace Drarovex.Interop.TMFileServices
{
	[System.Runtime.InteropServices.Guid( "B7B0AD4F-F39E-43AB-BF81-D8E0ADEA6D24" )]
	public enum tmfsFileService: int
	{
		/// <summary>
		/// Undefined is 0, so a field or variable of this type that was never set reads as
		/// undefined rather than as a service.
		/// </summary>
		tmfsFileServiceUndefined = 0,
		tmfsFileServiceAnalyse = 1,
		tmfsFileServiceTranslate = 2,
		tmfsFileServiceCleanup = 3,
		tmfsFileServiceSegment = 4,
		tmfsFileServiceWordCount = 5,
		tmfsFileServiceUpdateTm = 6,
	}
}
