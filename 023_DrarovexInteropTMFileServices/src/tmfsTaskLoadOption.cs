namespace Drarovex.Interop.TMFileServices
{
	[System.Runtime.InteropServices.Guid( "FB57E3D0-0F64-46F9-85F3-5AF9ACA523CD" )]
	public enum tmfsTaskLoadOption: int
	{
		/// <summary>
		/// The combined option is 0, so an unset load option loads both documents and settings.
		/// </summary>
		tmfsTaskLoadDocumentsAndSettings = 0 ,
		tmfsTaskLoadDocuments = 1,
		tmfsTaskLoadSettings = 2,
	}
}
