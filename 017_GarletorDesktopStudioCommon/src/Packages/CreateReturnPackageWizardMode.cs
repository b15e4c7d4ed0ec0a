namespace Garletor.Desktop.Studio.Common.Packages
{
	/// <summary>
	/// Indicates the mode in which the wizard runs.
	/// </summary>
	public enum CreateReturnPackageWizardMode
	{
		/// <summary>
		/// Create a return package for the whole project.
		/// </summary>
		Project,

		/// <summary>
		/// Create a return package with for the selected files.
		/// </summary>
		FileSelection,

		/// <summary>
		/// A return package from the files view; the user may change the selection.
		/// </summary>
		Normal = FileSelection,

		/// <summary>
		/// A return package of exactly the selected files.
		/// </summary>
		SelectionBasedPackage = Project
	}
}
