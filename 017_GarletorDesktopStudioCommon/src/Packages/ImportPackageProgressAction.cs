using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common.Packages
{
	/// <summary>
	/// Imports a project package or a return package into the application.
	/// </summary>
	public class ImportPackageProgressAction : ProgressAction
	{
		private readonly string _packageFilePath;
		private IProjectPackageImport _packageImport;

		public ImportPackageProgressAction(string packageFilePath)
			: base(StringResources.ImportPackageProgressAction_Name)
		{
			_packageFilePath = packageFilePath;
		}

		/// <summary>The import, with the project it went into, once the action has completed.</summary>
		public IProjectPackageImport PackageImport
		{
			get { return _packageImport; }
		}

		protected override void Run()
		{
			ReportProgress(0, _packageFilePath);
			try
			{
				_packageImport = ServerManager.Application.ImportPackage(_packageFilePath);
			}
			catch (CancelException)
			{
				// The user said no to a question of the import: the action ends cancelled.
				CancelAction();
			}
		}
	}
}
