using System.Collections.Generic;
using System.IO;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common.Packages
{
	/// <summary>
	/// What the create return package wizard works on: the project, the files to return, where
	/// the return package goes and its comment.
	/// </summary>
	public class CreateReturnPackageWizardData
	{
		private IProject _project;
		private List<ILocalizableFile> _localizableFiles = new List<ILocalizableFile>();
		private string _targetLocation;
		private string _comment = "";

		/// <summary>
		/// Setting the project, before any files are set, takes its target language files that
		/// came in a project package.
		/// </summary>
		public IProject Project
		{
			get { return _project; }
			set
			{
				_project = value;
				if (_project != null && _localizableFiles.Count == 0)
					_localizableFiles.AddRange(_project.GetLocalizableFilesForProjectPackage());
			}
		}

		public List<ILocalizableFile> LocalizableFiles
		{
			get { return _localizableFiles; }
			set { _localizableFiles = value ?? new List<ILocalizableFile>(); }
		}

		/// <summary>The return package file to create; by default ProjectName.grp in the project's folder.</summary>
		public string TargetLocation
		{
			get
			{
				if (_targetLocation == null && _project != null)
					return Path.Combine(Path.GetDirectoryName(_project.LocalDataFolder.TrimEnd('\\', '/')) ?? "", _project.Name + FileTypes.ReturnPackageFileExtension);
				return _targetLocation;
			}
			set { _targetLocation = value; }
		}

		public string Comment
		{
			get { return _comment; }
			set { _comment = value ?? ""; }
		}
	}
}
