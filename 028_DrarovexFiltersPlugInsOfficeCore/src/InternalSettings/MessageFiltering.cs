namespace Drarovex.Filters.PlugIns.OfficeCore.InternalSettings
{
	/// <summary>
	/// Settings to control whether and how messages from importing RTF data are hidden in the Word document.
	/// <para/>
	/// The messages show when Word has had to alter or ignore certain formatting in the RTF (e.g. change to the font
	/// used, the font size).
	/// <para/>
	/// The messages can be very helpful for debugging problems in an RTF or problems with how MS Word handles that
	/// file.
	/// </summary>
	internal enum MessageFiltering
	{
		/// <summary>
		/// Use default value specified in code.
		/// </summary>
		Default,

		/// <summary>
		/// On. Removes all messages.
		/// </summary>
		On,

		/// <summary>
		/// Off. All messages are shown.
		/// </summary>
		Off,

		/// <summary>
		/// Filtering method to remove messages about font changes.
		/// <para/>
		/// Disables <see cref="FontMapping"/>, <see cref="DisplayFontMapping"/> and <see cref="FontAdaptation"/>
		/// </summary>
		FilterFontChangeMessages,

		/// <summary>
		/// Filtering method to remove messages about colour changes.
		/// <para/>
		/// Disables <see cref="ColourAdaptation"/>
		/// </summary>
		FilterColourChangeMessages,
	}
}
