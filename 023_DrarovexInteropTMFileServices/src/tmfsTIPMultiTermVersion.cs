namespace Drarovex.Interop.TMFileServices
{
	[System.Runtime.InteropServices.Guid( "9A25C8FB-41A2-4E28-9F39-EC37BE5BF56F" )]
	public enum tmfsTIPMultiTermVersion: int
	{
		/// <summary>
		/// Zero means no version is defined, so an unset value selects none of the listed versions.
		/// </summary>
		tmfsTIPMultiTermNotDefined = 0,
		tmfsTIPMultiTerm5 = 1,
		tmfsTIPMultiTermiX = 2,
		tmfsTIPMultiTerm7 = 3,
	}
}
