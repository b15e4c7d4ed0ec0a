namespace Drarovex.Interop.TMFileServices
{
	[System.Runtime.InteropServices.Guid( "C88EA0E0-53CC-4677-BE77-1538A32D0C7E" )]
	public enum tmaTmAccessMode: int
	{
		/// <summary>
		/// Access modes are numbered from read, 0, to exclusive, 3. The numbers are fixed by the
		/// COM side.
		/// </summary>
		tmaTmAccessRead = 0,
		tmaTmAccessWrite = 1,
		tmaTmAccessMaintenance = 2,
		tmaTmAccessExclusive = 3,
	}
}
