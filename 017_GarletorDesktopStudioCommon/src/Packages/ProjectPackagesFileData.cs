/*
 * Builds one root folder per package in the wizard data, holding a tree of that package's project
 * files with the PackageData kept in Tag, and serves those folders as file data. Moving files
 * updates each package's file list and its folder tree together, recomputes both folders' labels
 * and tooltips, then raises FoldersChanged and FilesChanged. FolderChanged is raised only when a
 * display name update is forced, and it carries the folder's position in the root list.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common.Packages;
using Garletor.ProjectApi;
using System.Text;

namespace Garletor.Desktop.Studio.Common.Packages
{
	public class ProjectPackagesFileData : IFileData
	{
		private CreateProjectPackageWizardData _data;

		private List<Folder> _packageFolders;

		public ProjectPackagesFileData(CreateProjectPackageWizardData data)
		{
			_data = data;
			_packageFolders = new List<Folder>();
			Folder packageFolder;

			foreach(PackageData pd in data.Packages)
			{
				packageFolder = Folder.CreateFileStructure(pd.ProjectFiles.ToArray(), pd.Name);
				// Tag ties the folder back to its package; FindPackageFolder and
				// SetPackageFolderDisplayName both depend on it holding the PackageData.
				packageFolder.Tag = pd;
				// Passing false means no FolderChanged is raised while the list is still being
				// built.
				SetPackageFolderDisplayName(packageFolder, false);
				_packageFolders.Add(packageFolder);
			}
		}

		public event FolderEventHandler FolderChanged;
		public event EventHandler FoldersChanged;
		public event EventHandler FilesChanged;

		public List<Folder> GetRootFolders()
		{
			// Returns the field itself, so callers hold the same Folder objects whose labels later
			// moves update.
			return _packageFolders;
		}

		public List<IProjectFile> GetFiles(Folder folder, bool allDescendants)
		{
			return folder.GetFiles(allDescendants);
		}

		public List<IProjectFile> GetFiles(Folder folder, bool allDescendants, IProjectFileFilter filter)
		{
			return folder.GetFiles(allDescendants, filter);
		}

		public void Refresh()
		{
		}

		public void MoveFolder(Folder folder, PackageData sourcePackage, PackageData targetPackage)
		{
			// Passing true gathers files from every subfolder, so the whole subtree moves as one
			// flat list.
			MoveFiles(folder.GetFiles(true).ToArray(), sourcePackage, targetPackage);
		}

		public void MoveFiles(IProjectFile[] projectFiles, PackageData sourcePackage, PackageData targetPackage)
		{
			// Matching is by Tag reference; a package with no folder in the list gives null here.
			Folder sourcePackageFolder = FindPackageFolder(sourcePackage);
			Folder targetPackageFolder = FindPackageFolder(targetPackage);
			bool exists;

			foreach(IProjectFile projectFile in projectFiles)
			{
				// Each file leaves the source list and tree before joining the target, so it sits
				// in one package at a time; the exists result is not used.
				sourcePackage.ProjectFiles.Remove(projectFile);
				Folder.RemoveFromFileStructure(sourcePackageFolder, projectFile);
				targetPackage.ProjectFiles.Add(projectFile);
				Folder.AddToFileStructure(targetPackageFolder, projectFile, out exists);
			}

			SetPackageFolderDisplayName(sourcePackageFolder, false);
			SetPackageFolderDisplayName(targetPackageFolder, false);

			if(FoldersChanged != null)
			{
				FoldersChanged(this, EventArgs.Empty);
			}

			if(FilesChanged != null)
			{
				FilesChanged(this, EventArgs.Empty);
			}
		}

		private Folder FindPackageFolder(PackageData pd)
		{
			foreach(Folder pkg in _packageFolders)
			{
				if(pkg.Tag == pd)
				{
					return pkg;
				}
			}

			return null;
		}

		public void SetPackageFolderDisplayName(Folder packageFolder, bool forceUpdate)
		{
			PackageData pd = (PackageData)packageFolder.Tag;

			// Every file counts toward totalFiles, but only ITranslatableFile ones toward
			// translatableFiles and the word totals, e.g. five files with three translatable give
			// 5 and 3.
			int totalFiles = pd.ProjectFiles.Count;
			int translatableFiles = 0;
			int totalWordCount = 0;
			int totalUntranslatedWordCount = 0;

			// Used as a set of languages; the string values are never read.
			Dictionary<Language, string> distinctLanguages = new Dictionary<Language, string>();

			foreach(IProjectFile pf in pd.ProjectFiles)
			{
				ITranslatableFile tf = pf as ITranslatableFile;
				ILocalizableFile lf = pf as ILocalizableFile;

				if(tf != null)
				{
					translatableFiles++;
					totalWordCount += tf.WordCount.Total;
					totalUntranslatedWordCount += tf.WordCount.Untranslated;
				}

				if(lf != null && !distinctLanguages.ContainsKey(lf.Language))
				{
					distinctLanguages[lf.Language] = string.Empty;
				}
			}

			packageFolder.DisplayName = pd.Name;
			packageFolder.LabelText = string.Format(_data.Project.SourceLanguage.UsesCharacterCounts() ? StringResources.CreateProjectPackageWizard_Preview_PackageNodeLabel_Characters : StringResources.CreateProjectPackageWizard_Preview_PackageNodeLabel_Words, totalWordCount, totalUntranslatedWordCount);

			StringBuilder toolTip = new StringBuilder();
			toolTip.Append(string.Format(StringResources.CreateProjectPackageWizard_Preview_PackageNodeToolTip_Files, totalFiles, translatableFiles));
			toolTip.Append("\r\n");
			toolTip.Append(string.Format(_data.Project.SourceLanguage.UsesCharacterCounts() ? StringResources.CreateProjectPackageWizard_Preview_PackageNodeToolTip_Characters : StringResources.CreateProjectPackageWizard_Preview_PackageNodeToolTip_Words, totalWordCount, totalUntranslatedWordCount));
			toolTip.Append("\r\n");
			toolTip.Append(StringResources.CreateProjectPackageWizard_Preview_PackageNodeToolTip_Languages);

			int i = 0;

			foreach(Language lng in distinctLanguages.Keys)
			{
				toolTip.Append(Languages.GetDisplayName(lng.Lcid));

				// With three languages a comma follows only the first two names, when i is 0 and
				// 1.
				if(i < distinctLanguages.Keys.Count - 1)
				{
					toolTip.Append(", ");
				}

				i++;
			}

			packageFolder.ToolTipText = toolTip.ToString();
			packageFolder.ImageIndex = 3;
			packageFolder.SelectedImageIndex = 3;

			if(forceUpdate)
			{
				if(FolderChanged != null)
				{
					// The index is -1 when the folder is not one of the root folders.
					FolderChanged(GetPackageFolderIndex(packageFolder), packageFolder);
				}
			}
		}

		private int GetPackageFolderIndex(Folder packageFolder)
		{
			// Reference comparison finds this exact Folder instance rather than an equal one.
			for(int i = 0; i < _packageFolders.Count; i++)
			{
				if(Object.ReferenceEquals(packageFolder, _packageFolders[i]))
				{
					return i;
				}
			}

			return -1;
		}
	}
}
