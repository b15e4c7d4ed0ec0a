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
		FileSelection
	}
}
