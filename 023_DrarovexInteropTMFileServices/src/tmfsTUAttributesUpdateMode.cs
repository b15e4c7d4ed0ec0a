namespace Drarovex.Interop.TMFileServices
{
	[System.Runtime.InteropServices.Guid( "CB6C8765-18CD-4A03-9E1C-8F91484313B9" )]
	public enum tmfsTUAttributesUpdateMode: int
	{
		/// <summary>
		/// Zero leaves attributes unchanged, so merge or overwrite only happens when it is chosen
		/// explicitly.
		/// </summary>
		tmfsTUAttributesLeaveUnchanged = 0,
		tmfsTUAttributesMerge = 1,
		tmfsTUAttributesOverwrite = 2,
	}
}
