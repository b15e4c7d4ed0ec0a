using System;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// Represents the licensed functionality of the application.
	/// </summary>
	[Flags]
	public enum LicensedFeature
	{
		/// <summary>
		/// No features are licensed (ie. a free license is in use).
		/// </summary>
		None = 0,

		/// <summary>
		/// The Project Manager is licensed.
		/// </summary>
		ProjectManager = 1 << 1,

		/// <summary>
		/// The Translator is licensed.
		/// </summary>
		Translator = 1 << 2,

		/// <summary>
		/// The Japanese UI is licensed.
		/// </summary>
		JapaneseUI = 1 << 3
	}
}
