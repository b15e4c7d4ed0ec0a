using System.IO;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common.Packages
{
	/// <summary>
	/// Creates one project package file (name.gpp in the target folder) from the files of a
	/// package of the create project package wizard.
	/// </summary>
	public class CreateProjectPackageProgressAction : ProgressAction
	{
		private readonly IProject _project;
		private readonly PackageData _package;
		private readonly string _targetFolder;
		private IProjectPackageCreation _packageCreation;

		public CreateProjectPackageProgressAction(IProject project, PackageData package, string targetFolder)
			: base(package.Name)
		{
			_project = project;
			_package = package;
			_targetFolder = targetFolder;
		}

		public string PackageFilePath
		{
			get { return Path.Combine(_targetFolder, _package.Name + FileTypes.ProjectPackageFileExtension); }
		}

		/// <summary>The package created, once the action has completed.</summary>
		public IProjectPackageCreation PackageCreation
		{
			get { return _packageCreation; }
		}

		protected override void Run()
		{
			ReportProgress(0, StringResources.CreateProjectPackageWizard_Processing_CreatingPackage);
			_packageCreation = _project.CreateProjectPackage(_package.Name, _package.Comment, _package.DueDate,
				_package.ExpectedFileStatus, _package.ProjectFiles.ToArray(), PackageFilePath);
		}
	}
}
