namespace Garletor.Desktop.Studio.Common.Packages
{
	/// <summary>
	/// Indicates the mode in which the wizard runs.
	/// </summary>
	public enum CreateProjectPackageWizardMode
	{
		/// <summary>
		/// Create a package for the whole project.
		/// </summary>
		Project,

		/// <summary>
		/// Create a package with for the selected files.
		/// </summary>
		FileSelection
	}
}
