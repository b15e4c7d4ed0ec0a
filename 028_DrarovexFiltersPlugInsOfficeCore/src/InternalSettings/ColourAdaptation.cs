namespace Drarovex.Filters.PlugIns.OfficeCore.InternalSettings
{
	/// <summary>
	/// Options for how (and whether) to change the colour palette used by a document to a theme better suited to the
	/// current colour scheme. Affects <see cref="MessageFiltering.FilterColourChangeMessages"/>.
	/// </summary>
	internal enum ColourAdaptation
	{
		/// <summary>
		/// Use default value specified in code.
		/// </summary>
		Default,

		/// <summary>
		/// Do not change the colours at all.
		/// </summary>
		Off,

		/// <summary>
		/// All colours (except perhaps 8 standard Windows colours) are mapped to Black (or the most similar dark colour
		/// in the 8 standard Windows colours, if a custom colour scheme is used).
		/// </summary>
		AllToBlack,

		/// <summary>
		/// All dark colours are left unchanged and light colours (e.g. yellow, light blue, white) are replaced by
		/// slightly darker colours (or Black, if none suitable).
		/// <para/>
		/// The resultant document has colours similar to the original document, making it more suitable for review /
		/// proof reading.
		/// </summary>
		DarkenedLightColours,
	}
}
