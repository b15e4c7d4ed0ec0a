using System.Windows.Forms;

using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;

using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	///		Specifies whether the <see cref="CreateProjectPackageWizard"/> should ask the user to select
	///		files to include in the package or not.
	/// </summary>
	public enum CreateProjectPackageWizardMode
	{
		/// <summary>
		///		Create a package for a project. 
		/// </summary>
		Project,

		/// <summary>
		///		Asks the user to first select certain files in the project before creating the package for
		///		the selected files only.
		/// </summary>
		FileSelection
	}
}
