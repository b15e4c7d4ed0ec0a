namespace Drarovex.Interop.TMFileServices
{
	/// <summary>
	/// The Guid attributes give each type its COM identity. Changing one detaches the type from the
	/// matching type library entry.
	/// </summary>
	[System.Runtime.InteropServices.Guid( "72BF6696-D615-41C4-906D-764179F9B516" )]
	public enum tmaMeasurementSystem: int
	{
		/// <summary>
		/// The default setting is -1, which is different from metric at 0. A zero-initialised field
		/// therefore means metric, not the default.
		/// </summary>
		tmaMeasurementDefault = -1,
		tmaMeasurementMetric = 0,
		tmaMeasurementBIS = 1,
	}
}
