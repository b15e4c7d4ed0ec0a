using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using Garletor.Core.Globalization;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// Represents the file structure of a project (in a given language).
	/// </summary>
	/// It deals with folders and files on the file system and does not deal with the project 
	///interface which groups files across languages and multiple folders.
	public class ProjectFileData : IFileData
	{

		#region ProjectFileData Data and Child Classes

		IProject _project;
		Language _language;

		/// <summary>
		/// The file structure, represented as a collection of folders
		/// </summary>
		List<Folder> _rootFolders;
		/// <summary>
		/// should duplicate files be allowed
		/// </summary>
		bool _allowDuplicateFiles;


	#endregion

		#region ProjectFileData

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="project">The project</param>
		/// <param name="language">Language of the files in the project to take into account.</param>
		public ProjectFileData(IProject project, Language language)
			:this(project, language, true)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="project">The project</param>
		/// <param name="language">Language of the files in the project to take into account.</param>
		/// <param name="allowDuplicateFiles">Should duplicate file names be allowed</param>
		public ProjectFileData(IProject project, Language language, bool allowDuplicateFiles)
		{
			_project = project;
			_language = language;

			IProjectFile[] allFiles = project.GetProjectFiles(language);

			this._rootFolders = new List<Folder>();
			this._rootFolders.Add(
				Folder.CreateFileStructure(
				allFiles,
				_project.Name
				));

			this._allowDuplicateFiles = allowDuplicateFiles;
		}

		/// <summary>
		/// Gets the root folders
		/// </summary>
		/// <returns></returns>
		public List<Folder> GetRootFolders()
		{
			return _rootFolders;
		}

		/// <summary>
		/// Gets the files for the specified folder
		/// </summary>
		/// <param name="folder">The folder for which to retrieve the files</param>
		/// <param name="allDescendants">If true, all the files in subfolders are also
		/// returned</param>
		/// <returns></returns>
		public List<IProjectFile> GetFiles(Folder folder, bool allDescendants)
		{
			return folder.GetFiles(allDescendants);
		}

		/// <summary>
		/// Gets the files for the specified folder
		/// </summary>
		/// <param name="folder">The folder for which to retrieve the files</param>
		/// <param name="allDescendants">If true, all the files in subfolders are also
		/// returned</param>
		/// <param name="filter">A filter object. Only files for which
		/// IProjectFileFilter.Check returns a value of true will be returned</param>
		/// <returns></returns>
		public List<IProjectFile> GetFiles(Folder folder, bool allDescendants, IProjectFileFilter filter)
		{
			return folder.GetFiles(allDescendants, filter);
		}

		/// <summary>
		/// Refreshes the data structures from the project.
		/// </summary>
		public void Refresh()
		{
		}

		#region Modification

		/// <summary>
		/// Adds a new folder to the structure.
		/// </summary>
		/// <param name="parent">Parent node for the inserted folder</param>
		/// <param name="name">Name of the folder to add</param>
		/// <returns></returns>
		Folder AddFolderInternal(Folder parent, string name)
		{
			bool folderAdded;
			return Folder.AddFolder(null, _rootFolders[0], parent, name,  out folderAdded);
		}

		/// <summary>
		/// Adds a new folder to the structure.
		/// Raises a FoldersChanged event.
		/// </summary>
		/// <param name="parent">Parent node for the inserted folder</param>
		/// <param name="name">Name of the folder to add</param>
		/// <returns></returns>
		public Folder AddFolder(Folder parent, string name)
		{
			bool folderAdded;
			Folder newFolder = Folder.AddFolder(null, _rootFolders[0], parent, name, out folderAdded);
			
			if (folderAdded)
				OnFoldersChanged();

			return newFolder;
		}

		/// <summary>
		/// Removes the specified folder and all files contained in it.
		/// Raises a FoldersChanged and a FilesChanged event.
		/// </summary>
		/// <param name="f"></param>
		public void RemoveFolder(Folder f)
		{
			// Files are removed before the folder is detached from its parent, so each file is
			// deleted from the project while its folder is still in the tree.
			RemoveFiles(f.GetFiles(true), false);//Dispose files which may be being used 
			// Empty folders are kept in the first step so that the folder being detached still
			// exists; a root folder, which has no parent, cannot be removed this way.
			f.Parent.GetFolders().Remove(f);
			OnFoldersChanged();
		}
		#endregion

		#region File Actions

		/// <summary>
		/// Adds a number of files to the project, placing them in the specified folder.
		/// Raises a FilesChanged event.
		/// </summary>
		/// <param name="files">List of filenames of files to be added </param>
		/// <param name="folder">To which folder should the file be added</param>
		/// <returns></returns>
		public ICollection<IProjectFile> AddFiles(ICollection<string> files, Folder folder)
		{
			return AddFiles(files, folder, null);
		}

		/// <summary>
		/// Adds a number of files to the project, placing them in the specified folder.
		/// </summary>
		/// <param name="files">List of filenames of files to be added </param>
		/// <param name="folder">To which folder should the file be added</param>
		/// <param name="existingFiles">a collection that the method will fill with the names of files already existing in the project</param>
		/// <returns></returns>
		public ICollection<IProjectFile> AddFiles(ICollection<string> files, Folder folder, ICollection<string> existingFiles)
		{
			// Each source path becomes a dictionary key, so a path given twice in files makes
			// Dictionary.Add throw ArgumentException before anything is registered.
			Dictionary<string, Folder> dictFiles = new Dictionary<string, Folder>();
			foreach (string file in files)
			{				
				dictFiles.Add(file, folder);
			}

			return AddFiles(dictFiles, existingFiles);
		}

		/// <summary>
		/// Adds a number of files to the project, placing them in the corresponding folder
		/// Raises a FilesChanged event.
		/// </summary>
		/// <param name="files">Dictionary of files and corresponding folders e.g. C:\1.doc -> MyFolder  </param>
		/// <returns></returns>
		public ICollection<IProjectFile> AddFiles(IDictionary<string, Folder> files)
		{
			return AddFiles(files, null);
		}

		/// <summary>
		/// Adds a number of files to the project, placing them in the corresponding folder
		/// </summary>
		/// <param name="files">Dictionary of files and corresponding folders e.g. C:\1.doc -> MyFolder  </param>
		/// <param name="existingFiles">a collection that the method will fill with the names of files already existing in the project</param>
		/// <returns></returns>
		public ICollection<IProjectFile> AddFiles(IDictionary<string, Folder> files, ICollection<string> existingFiles)
		{
			bool error = false;
			bool cancel = false;

			// Conflicts are checked against the source-language files, whatever language this
			// instance was built for.
			ICollection<IProjectFile> projFiles = _project.GetProjectFiles(_project.SourceLanguage);
			List<IProjectFile> addedFiles = new List<IProjectFile>();
			// An empty request returns an empty list and raises no FilesChanged or FoldersChanged
			// event.
			if (files.Count == 0)
				return addedFiles;

			IList<string> filesKeysList = new List<string>(files.Keys);

			//filter already existing files.
			IList<string> filesAllowed = new List<string>();
			foreach (string file2add in filesKeysList)
			{
				bool fileAllreadyExists = false;
				foreach (IProjectFile projF in projFiles)
				{
					// A file counts as already present only when both the folder path matches,
					// ignoring case, and the names conflict under AreConflictingFileNames.
					if (StringComparer.InvariantCultureIgnoreCase.Compare(projF.PathInProject, files[file2add].FullPath) == 0 &&
						AreConflictingFileNames(projF.Filename, Path.GetFileName(file2add)))
					{
						fileAllreadyExists = true;
						break;
					}
				}
				if (!fileAllreadyExists)
				{
					filesAllowed.Add(file2add);
				}
				else
				{
					//add path of file to a list of duplicates.
					if (existingFiles != null)
						existingFiles.Add(file2add);
				}
			}

			filesKeysList = filesAllowed;

			IList<string> actualFiles = new List<string>();
			//Register them
			{
				List<ITranslatableFile> addedProjectFiles = new List<ITranslatableFile>();
				int numberFilesToAdd = filesKeysList.Count;
				int filesProcessed = 0;
				foreach (string fileKey in filesKeysList)
				{
					// A failing file is reported through ErrorAddingFile and skipped; only a
					// handler that sets abort stops the loop, and with no handler the loop carries
					// on.
					try
					{
						ITranslatableFile pf = _project.AddTranslatableFile(
							fileKey,
							files[fileKey].FullPath
							);

						addedProjectFiles.Add(pf);
						actualFiles.Add(pf.FilenameInProject);
					}
					catch (Exception ex)
					{
						bool abort = false;
						if (ErrorAddingFile != null)
						{
							ErrorAddingFile(fileKey, ex, ref abort);							
							if (abort)
								error = true;

						}

					}

					// Registration fills the first half of the progress range: with 4 files the
					// updates are 12, 25, 37 and 50 percent.
					++filesProcessed;
					OnAddFilesUpdate(null, (50 * filesProcessed) / numberFilesToAdd, ref cancel);					

					
					// On error the loop stops but the files already registered are kept and still
					// go on to the scan step.
					if (error || cancel)
						break;
				}

				// Cancelling during registration undoes every file registered so far and returns
				// an empty list.
				if (cancel)
				{
					foreach (ITranslatableFile addedFile in addedProjectFiles)
					{
						addedFile.RemoveFromProject();							
					}

					return addedFiles;
				}

				//**************************************
				//	Scan the files
				//**************************************
				{
					// The scan runs over the registered files; its status updates map into the
					// second half of the progress range.
					IAutomaticTask task = _project.CreateNewAutomaticTask(_project.Workflow.GetTaskTemplate("Scan"), addedProjectFiles.ToArray());
					//User may want to stop 
					TaskStatusChangedEventHandler eh = new TaskStatusChangedEventHandler(OnAddFilesUpdateTaskStatus);
					task.StatusChanged += eh;
					task.Start();
					// The handler is detached straight after Start, so it only receives status
					// changes raised while Start runs.
					task.StatusChanged -= eh;

					//Abort means also cancel the whole thing
					if (task.Status == TaskStatus.TaskCanceled)
					{
						foreach (ITranslatableFile addedFile in addedProjectFiles)
							addedFile.RemoveFromProject();

						return addedFiles;
					}

					//No error and also no cancel means scan failed.
					if (task.Status != TaskStatus.TaskCompleted && ScanTaskFailed != null)
						ScanTaskFailed(task);


					bool newFolder;
					//Add the file to the collection		
					foreach (IProjectFile pf in addedProjectFiles)
					{
						// Files always go into the tree under the first root folder, the only one
						// the constructor creates.
						Folder.AddToFileStructure(_rootFolders[0], pf, out newFolder);
						addedFiles.Add(pf);
					}
				}

				// FoldersChanged is raised whether or not a new folder was created.
				OnFoldersChanged();
				OnFilesChanged();

				
			}

			return addedFiles;

		}

		/// <summary>
		/// Two names conflict when they are equal ignoring case, or when one is the other plus
		/// ".ttx": "a.doc" and "a.doc.TTX" conflict, "a.doc" and "a.docx" do not.
		/// </summary>
		bool AreConflictingFileNames(string fileName1, string fileName2)
		{
			if (StringComparer.InvariantCultureIgnoreCase.Compare(fileName1, fileName2) == 0)
				return true;

			// file lengths are the same but filenames are different - 
			// no conflict
			if (fileName1.Length == fileName2.Length)
				return false;

			string shorterName = fileName1.Length > fileName2.Length ? fileName2 : fileName1;
			string longerName = fileName1.Length > fileName2.Length ? fileName1 : fileName2;

			if (longerName.StartsWith(shorterName, StringComparison.InvariantCultureIgnoreCase))
			{
				// The part of the longer name left over after the shared prefix; only an exact
				// ".ttx" remainder counts as a conflict.
				string extension = longerName.Substring(shorterName.Length);
				if (extension.Equals(".ttx", StringComparison.InvariantCultureIgnoreCase))
					return true;
			}

			return false;

		}

		/// <summary>
		/// Removes files from project. 
		/// Raises a FilesChanged (and optionally a FoldersChanged) event.
		/// </summary>
		/// <param name="files">List of files to remove</param>
		/// <param name="removeEmptyFolders">force removal also of empty folders</param>
		public void RemoveFiles(ICollection<IProjectFile> files, bool removeEmptyFolders)
		{
			if (files.Count == 0)
				return;

			bool foldersChanged = false;
			foreach (IProjectFile file in files)
			{
				_project.DeleteFilesAndDependencies(file.FilenameInProject);
				// foldersChanged is overwritten on every pass, so only the last file decides
				// whether FoldersChanged is raised.
				Folder.RemoveFromFileStructure(_rootFolders[0], file, removeEmptyFolders, out foldersChanged);
			}

			OnFilesChanged();
			if (foldersChanged)
				OnFoldersChanged();
		}

		/// <summary>
		/// Changes the file type of a specific element
		/// </summary>
		/// <param name="f">Item to change</param>
		/// <param name="typename">New file type</param>
		/// <param name="role">Role of the file</param>
		/// <param name="info">The corresponding file type information</param>
		public void ChangeFileType(IProjectFile f, string typename, FileRole role, IFileTypeInformation info)
		{
			// File type information is only allowed for translatable files; any other role with
			// info throws.
			if ((role != FileRole.Translatable) && (info != null))
				throw new ArgumentException();
			f.FileTypeName = typename;
			f.FileRole = role;

			// A translatable file given no info keeps its previous FileTypeInformation.
			if ((role == FileRole.Translatable) && (info != null))
				f.FileTypeInformation = info;

			OnFilesChanged();
		}

		/// <summary>
		/// Add files (recursively if specified) from the specified folder to the specified target
		/// folder.
		/// </summary>
		/// <param name="sourceFolder"></param>
		/// <param name="targetFolder"></param>
		/// <param name="recursive"></param>
		/// <returns></returns>
		public ICollection<IProjectFile> AddFilesFromFolder(string sourceFolder, Folder targetFolder, bool recursive)
		{
			return AddFilesFromFolder(sourceFolder, targetFolder, recursive, null);
		}

		/// <summary>
		/// Add files (recursively if specified) from the specified folder to the specified target
		/// folder.
		/// </summary>
		/// <param name="sourceFolder"></param>
		/// <param name="targetFolder"></param>
		/// <param name="recursive"></param>
		/// <param name="badFiles"></param>
		/// <returns></returns>
		public ICollection<IProjectFile> AddFilesFromFolder(string sourceFolder, Folder targetFolder, bool recursive, ICollection<string> badFiles)
		{
			Dictionary<string, Folder> fileDict = new Dictionary<string, Folder>();

			// The source folder itself is recreated by name under the target folder, and its files
			// land in that new subfolder.
			FillFileFolderDict(fileDict, new DirectoryInfo(sourceFolder), targetFolder, recursive, badFiles);

			return AddFiles(fileDict, badFiles);
		}

		#endregion

		#endregion

		#region Private Methods

		void FillFileFolderDict(Dictionary<string, Folder> fileDict, DirectoryInfo sourceFolder, Folder targetFolder, bool recursive, ICollection<string> badFiles)
		{
			bool cancel = false;
			//go down folders and files in current directory.
			Folder subTargetFolder = AddFolderInternal(targetFolder, sourceFolder.Name);
			try
			{
				// Cancel set here by a progress handler is never read, so a scan of the directory
				// tree cannot be stopped.
				foreach (FileInfo fileInfo in sourceFolder.GetFiles())
				{
					OnAddFilesUpdate(fileInfo.FullName, 0, ref cancel);
					fileDict.Add(fileInfo.FullName, subTargetFolder);
				}

				if (recursive)
				{
					foreach (DirectoryInfo di in sourceFolder.GetDirectories())
						FillFileFolderDict(fileDict, di, subTargetFolder, recursive, badFiles);
				}
			}
			catch
			{
				if (badFiles != null)
					badFiles.Add(sourceFolder.FullName);
			}
		}


		#endregion

		#region Event Handling

		/// <summary>
		/// Occurs when a folder has been changed 
		/// (e.g. files have been added to the folder, or files removed from it). 
		/// </summary>
		public event FolderEventHandler FolderChanged;
		/// <summary>
		/// Occurs when one or more folders are changed 
		/// (e.g. added or removed).
		/// </summary>
		public event EventHandler FoldersChanged;

		/// <summary>
		/// Occurs when files are added or removed 
		/// </summary>
		public event EventHandler FilesChanged;

		/// <summary>
		/// Occurs to update progress when adding files - used
		/// to inform the user of progress with a progress bar.
		/// </summary>
		public event GenericProgressEventHandler AddFilesUpdate;

		public event GenericCancelableProgressEventHandler AddFilesUpdateCancel;


		public event ScanTaskFailedEventHandler ScanTaskFailed;

		public event ErrorAddingFileEventHandler ErrorAddingFile;

		#endregion

		#region Event Raising

		void OnFolderChanged(Folder f)
		{
			if (FolderChanged != null)
				FolderChanged(0, f);
		}

		void OnFoldersChanged()
		{
			if (FoldersChanged != null)
				FoldersChanged(this, EventArgs.Empty);
		}

		void OnFilesChanged()
		{
			if (FilesChanged != null)
				FilesChanged(this, EventArgs.Empty);
		}

		void OnAddFilesUpdate(string description, int percent, ref bool cancel)
		{
			if (AddFilesUpdate != null)
				AddFilesUpdate(description, percent);
			
			if (AddFilesUpdateCancel != null)
				AddFilesUpdateCancel(description, percent, ref cancel);
		}

		void OnAddFilesUpdateTaskStatus(ITask task, TaskStatus status)
		{
			bool cancel = false;

			// The scan's own percentage is halved and shifted onto 50 to 100: a scan at 40% is
			// reported as 70%.
			OnAddFilesUpdate(task.TaskTemplate.Description, 50 + task.PercentComplete / 2, ref cancel);

			//Cancel the Task := cancel the parent Add Files Task
			if (cancel)  //Cancel the task if user canceled.
			{
				// Cancel is asked for only once, while the task is not already cancelling or
				// cancelled.
				if (status != TaskStatus.TaskCanceling && status != TaskStatus.TaskCanceled)
					task.Cancel(null);
			}


		}

		#endregion

		/// <summary>
		/// Builds a list of the common strings contained in two sorted collections
		/// </summary>
		/// <param name="a">One collection</param>
		/// <param name="b">The other collection</param>
		/// <returns></returns>
		public static ICollection<string> StringListCommon(ICollection<string> a, ICollection<string> b)
		{
			return ListCommon<string>(a, b, StringComparer.CurrentCulture);
		}

		/// <summary>
		/// Builds a list of the common strings contained in two sorted collections
		/// </summary>
		/// <param name="a">One collection</param>
		/// <param name="b">The other collection</param>
		/// <param name="comparer">The comparer to use</param>
		/// <returns></returns>
		public static ICollection<string> StringListCommon(ICollection<string> a, ICollection<string> b, IComparer<string> comparer)
		{
			return ListCommon<string>(a, b, comparer);
		}

		/// <summary>
		/// Builds a list of the common strings contained in two sorted collections
		/// </summary>
		/// <param name="a">One collection</param>
		/// <param name="b">The other collection</param>
		/// <returns></returns>
		public static ICollection<T> ListCommon<T>(ICollection<T> a, ICollection<T> b, IComparer<T> comparer)
		{
			List<T> common = new List<T>();
			ListCommon<T>(a, b, comparer, null, null, common);

			return common;
		}

		/// <summary>
		/// Builds a list of the common strings contained in two sorted collections
		/// </summary>
		/// <param name="a">One collection</param>
		/// <param name="b">The other collection</param>
		/// <param name="comparer">The comparer to use</param>
		/// <param name="aOnly">list of entries only in A</param>
		/// <param name="bOnly">list of entries only in B</param>
		public static void ListCommon<T>(ICollection<T> a, ICollection<T> b, IComparer<T> comparer, ICollection<T> aOnly, ICollection<T> bOnly, ICollection<T> common)
		{
			// Both inputs are copied and sorted with the comparer, so they need not be sorted
			// beforehand and are left unchanged.
			List<T> aSorted = new List<T>(a);
			aSorted.Sort(comparer);

			List<T> bSorted = new List<T>(b);
			bSorted.Sort(comparer);

			IEnumerator<T> ea = aSorted.GetEnumerator();
			IEnumerator<T> eb = bSorted.GetEnumerator();


			bool remainingA = ea.MoveNext();
			bool remainingB = eb.MoveNext();

			// This is a merge of two sorted lists; each value goes to exactly one of aOnly, bOnly
			// or common, at most once.
			while ((remainingA) && (remainingB))
			{
				T currA = ea.Current;
				T currB = eb.Current;

				bool nextA = false;
				bool nextB = false;

				int result = comparer.Compare(currA, currB);
				if (result < 0)
				{
					if (aOnly != null) aOnly.Add(currA);
					nextA = true;
				}
				else if (result > 0)
				{
					if (bOnly != null) bOnly.Add(currB);
					nextB = true;
				}
				else
				{
					if (common != null) common.Add(currA);
					nextA = true;
					nextB = true;
				}

				if (nextA)
				{
					// Runs of values that compare equal are skipped, so duplicates in the input
					// give one output entry: {x,x,y} and {x} give common {x} and aOnly {y}.
					while ((remainingA = ea.MoveNext()) && comparer.Compare(ea.Current, currA) == 0)
					{
					}
				}



				if (nextB)
				{
					while ((remainingB = eb.MoveNext()) && comparer.Compare(eb.Current, currB) == 0)
					{
					}
				}
			}

			// Whatever is left in one list once the other is used up belongs only to that list,
			// again with runs of equal values collapsed.
			if (remainingA && aOnly != null)
			{
				T save = ea.Current;
				aOnly.Add(save);
				remainingA = ea.MoveNext();

				while (remainingA)
				{
					if (comparer.Compare(ea.Current, save) != 0)
					{
						save = ea.Current;
						aOnly.Add(save);
					}
					remainingA = ea.MoveNext();
				}
			}

			if (remainingB && bOnly != null)
			{
				T save = eb.Current;
				bOnly.Add(save);
				remainingB = eb.MoveNext();

				while (remainingB)
				{
					if (comparer.Compare(eb.Current, save) != 0)
					{
						save = eb.Current;
						bOnly.Add(save);
					}
					remainingB = eb.MoveNext();
				}
			}
		}

	}
}
