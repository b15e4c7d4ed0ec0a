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
		JapaneseUI = 1 << 3,

		/// <summary>
		/// Project work (creating, analysing and setting up projects) comes with the Project Manager.
		/// </summary>
		Project = ProjectManager,
		Projects = ProjectManager,
		ProjectSettings = ProjectManager,
		Analyse = ProjectManager,

		/// <summary>
		/// Translating files and their settings comes with the Translator.
		/// </summary>
		FileBasedTranslation = Translator,
		LocalizableSettings = Translator
	}
}
