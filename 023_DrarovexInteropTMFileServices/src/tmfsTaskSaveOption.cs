namespace Drarovex.Interop.TMFileServices
{
	[System.Runtime.InteropServices.Guid( "B053EFC9-327D-4549-8EE8-AAFDC6658A68" )]
	public enum tmfsTaskSaveOption: int
	{
		/// <summary>
		/// As with loading, 0 is the combined option, so an unset save option saves both documents
		/// and settings.
		/// </summary>
		tmfsTaskSaveDocumentsAndSettings = 0,
		tmfsTaskSaveDocuments = 1,
		tmfsTaskSaveSettings = 2,
	}
}
