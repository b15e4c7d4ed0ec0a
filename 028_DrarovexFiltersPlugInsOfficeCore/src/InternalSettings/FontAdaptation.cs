namespace Drarovex.Filters.PlugIns.OfficeCore.InternalSettings
{
	/// <summary>
	/// Options for controlling how (and whether) to change font names/sizes used by the document.
	/// Affects <see cref="MessageFiltering.FilterFontChangeMessages"/>.
	/// </summary>
	internal enum FontAdaptation
	{
		/// <summary>
		/// Use default value specified in code.
		/// </summary>
		Default,
		
		/// <summary>
		/// Don't change fonts used.
		/// </summary>
		Off,

		/// <summary>
		/// All fonts are changed to the same size (the font name is not changed although <see cref="DisplayFontMapping"/>
		/// may change this).
		/// </summary>
		AllToSingleSize,

		/// <summary>
		/// Resize fonts so that the text remains visible.
		/// </summary>
		ResizeToVisible,
	}
}
