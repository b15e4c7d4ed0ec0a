namespace Garletor.Desktop.Studio.Common.Packages
{
	/// <summary>
	/// Indicates the mode in which the wizard runs.
	/// </summary>
	public enum CreateProjectPackageWizardMode
	{
		/// <summary>
		/// The file selection page is shown as the first page.
		/// </summary>
		FileSelection,

		/// <summary>
		/// The file selection page is skipped and the options page is shown as the first page.
		/// </summary>
		SelectionPredefined,

		/// <summary>
		/// A package for the whole project: the user selects among the project's files.
		/// </summary>
		Project = FileSelection,

		/// <summary>
		/// A package from the files view; the user may change the selection.
		/// </summary>
		Normal = FileSelection,

		/// <summary>
		/// A package of exactly the selected files.
		/// </summary>
		SelectionBasedPackage = SelectionPredefined
	}
}
