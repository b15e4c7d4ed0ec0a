namespace Drarovex.Interop.TMFileServices
{
	[System.Runtime.InteropServices.Guid( "19BCB16F-02B2-40AF-BF8A-2DB46AC4F5B2" )]
	public enum tmaMemoryFormat: int
	{
		/// <summary>
		/// These numbers must match the COM side exactly. Value 3 is not used and the values do not
		/// run in sequence, so do not renumber them or pack them together.
		/// </summary>
		tmaMemoryFormatLogos = 1,
		tmaMemoryFormatSystran = 2,
		tmaMemoryFormatTwb1x = 4,
		tmaMemoryFormatTwb2x = 5,
		tmaMemoryFormatTmx = 6,
		tmaMemoryFormatWordRtf = 7,
		tmaMemoryFormatTmx14 = 8,
		tmaMemoryFormatTmx14b = 9,
		tmaMemoryFormatTwb7x = 10,
		/// <summary>
		/// tmaMemoryFormatTwbCurrent has the same value, 10, as tmaMemoryFormatTwb7x, so both names
		/// stand for one value. Using both as case labels in one switch does not compile, and
		/// ToString on 10 may return either name.
		/// </summary>
		tmaMemoryFormatTwbCurrent = 10,
	}
}
