namespace Drarovex.Filters.PlugIns.OfficeCore.InternalSettings
{
	/// <summary>
	/// Options for whether formatting that Word adds during RTF import is hidden or shown in the
	/// displayed document.
	/// </summary>
	internal enum DisplayFormatting
	{
		/// <summary>
		/// Use default value specified in code.
		/// </summary>
		Default,
		
		/// <summary>
		/// Hide formatting added by Word, i.e. not inherited from RTF styles.
		/// </summary>
		On,

		/// <summary>
		/// Show all formatting, including formatting not originally in the RTF.
		/// </summary>
		Off,
	}
}
