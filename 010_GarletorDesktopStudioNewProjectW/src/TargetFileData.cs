using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Garletor.Desktop.Studio.Common;
using Garletor.Desktop.Studio.NewProjectWizard.dialogs;
using Garletor.Desktop.Studio.NewProjectWizard.helpers;

namespace Garletor.Desktop.Studio.NewProjectWizard {
	/// <summary>
	/// IFileData for dealing with target files in documents.
	/// This is an IFileData class rather than a simple IProject convenience
	/// interface, since DocumentTreeView uses the interface.
	/// </summary>
	internal class TargetFileData : IFileData {
		#region IFileData Members

		/// <summary>
		///	Occurs when files or folders have been added to or removed from a folder.
		/// </summary>
		public event FolderEventHandler FolderChanged;
		/// <summary>
		///	Occurs when folders have been added to or removed from the project.
		/// </summary>
		public event EventHandler FoldersChanged;
		/// <summary>
		///	Occurs when files have been added to or removed from the project.
		/// <para>When raised indicates that GetProjectFiles may now be returning new results
		/// and as a result the tree view may need to be refreshed.</para>
		/// </summary>
		public event EventHandler FilesChanged;

		#endregion

		#region TargetFileData class members

		/// <summary>
		/// Return the language of a folder in our data structure,
		/// which uses the root folder's tag to define language.
		/// </summary>
		/// <param name="f"></param>
		/// <returns></returns>
		public static Language FolderLang(Folder f) {
			// A null folder yields an invalid Language, which counts no file as bilingual.
			return f != null ? new Language(f.Root.Tag as string) : new Language();
		}

		#endregion

		#region Construction
		private IProject _prj;
		private List<Folder> _rootFolders;

		/// <summary>
		/// Create a new TargetFileData instance.
		/// </summary>
		/// <param name="prj"></param>
		public TargetFileData(IProject prj, ImageList images) {
			_prj = prj;

			// Create our data structure.
			_rootFolders = new List<Folder>();
			// There is one root folder per target language, and they each
			// contain the complete project file list as children.
			foreach (Language lang in _prj.TargetLanguages) {
				// Every root gets the full source file list. Per-language counts differ only
				// through GetBilingualReferenceFile for that root's language.
				Folder rf = Folder.CreateFileStructure(_prj.GetProjectFiles(_prj.SourceLanguage), Garletor.Desktop.Common.Languages.GetDisplayName(lang.Lcid));
				// FolderLang reads this tag back for every folder below this root, so it must stay
				// a culture name.
				rf.Tag = lang.IsoCode; // contains culture name (e.g. "en-US")
				if (images != null) {
					// set image
					int imageIdx = images.Images.IndexOfKey(lang.IsoCode);
					if (imageIdx < 0) {
						images.Images.Add(lang.IsoCode, Garletor.Desktop.Common.Languages.GetFlag(lang.Lcid));
						imageIdx = images.Images.IndexOfKey(lang.IsoCode);
					}
					rf.ImageIndex = imageIdx;
					rf.SelectedImageIndex = imageIdx;
				}

				_rootFolders.Add(rf);
			}

			UpdateBilingualCounts();
		}
		#endregion Construction

		#region TargetFileData IFileData implementation

		public List<Folder> GetRootFolders() {
			return _rootFolders;
		}

		/// <summary>
		/// Returns a list of project files contained by the folder(s).
		/// </summary>
		/// <param name="folder">Folder whose files we are to return.</param>
		/// <param name="allDescendants">If true, files in all sub-folders are returned</param>
		/// <returns></returns>
		public List<IProjectFile> GetFiles(Folder folder, bool allDescendants) {
			return folder.GetFiles(allDescendants);
		}

		/// <summary>
		/// Returns a list of project files contained by the folder(s).
		/// </summary>
		/// <param name="folder">Folder whose files we are to return.</param>
		/// <param name="allDescendants">If true, files in all sub-folders are returned</param>
		/// <param name="filter">A filter used to determine which files are to be returned.</param>
		/// <returns></returns>
		public List<IProjectFile> GetFiles(Folder folder, bool allDescendants, IProjectFileFilter filter) {
			return folder.GetFiles(allDescendants, filter);
		}

		/// <summary>
		/// Call this method to cause the data model to refresh its contents.
		/// This will cause the tree view which is displaying the data to repopulate
		/// its view of the data from the DataObject.
		/// If the DataModel wishes to take note of the FOLDER or FILE currently selected in the
		/// Treeview and retain this selection once refreshed it may, but it is up
		/// to the Tree View to refresh the selected treenode once the refresh method has completed.
		///
		/// Since events are raised when the underline information about folders and projects changes this
		/// function is rarely called by ProjectTreeView or our data mode.
		/// Implementaion of this function is optional.
		/// </summary>
		public void Refresh() {
		}

		#endregion

		#region BilingualSummaries

		/// <summary>
		/// Update the label strings on all folders.
		/// </summary>
		private bool UpdateBilingualCounts(Folder folder, ref int with, ref int total) {
			// Subfolder totals are added in before this folder's own files, so the label covers
			// the whole subtree. For example, a child showing (1/2) plus one own file with a
			// reference gives (2/3).
			bool changed = false;

			// Folders first, to propagate counts up.
			int subwith = 0, subtotal = 0;
			foreach (Folder f in folder.GetFolders()) {
				changed |= UpdateBilingualCounts(f, ref subwith, ref subtotal);
			}

			// Files in this folder.
			Language lang = FolderLang(folder);
			foreach (IProjectFile file in folder.GetFiles()) {
				ITranslatableFile tran = file as ITranslatableFile;
				if (tran == null)
					continue; // doesn't count
				++subtotal; // root has all files, even if lang mismatch, since bilingual file is lang-specific

				if (tran.GetBilingualReferenceFile(lang) != null) { // else not bilingual
					++subwith;
				}
			}

			// This folder's count.
			string text = String.Format("({0}/{1})", subwith, subtotal);
			// The label is only assigned when its text differs, so the result reports real
			// changes. Callers use it to decide whether to raise FoldersChanged.
			if (folder.LabelText != text) {
				folder.LabelText = text;
				changed = true;
			}

			// Return parent-level summary
			with += subwith;
			total += subtotal;

			return changed;
		}

		/// <summary>
		/// Update the label strings on all folders.
		/// </summary>
		private bool UpdateBilingualCounts() {
			bool changed = false;
			int with, total;
			// Root level for each language.
			foreach (Folder f in _rootFolders) {
				// The totals are reset per root, so one language's counts never add to another's.
				with = total = 0;
				changed |= UpdateBilingualCounts(f, ref with, ref total);
			}

			return changed;
		}

		public void OnFolderChanged(Folder f) {
			if (FolderChanged != null) FolderChanged(0, f);
			// FoldersChanged is raised here only when a label actually changed. OnFoldersChanged
			// below raises it unconditionally.
			if (UpdateBilingualCounts()) {
				if (FoldersChanged != null) FoldersChanged(this, EventArgs.Empty);
			}
		}

		public void OnFoldersChanged() {
			UpdateBilingualCounts();
			if (FoldersChanged != null) FoldersChanged(this, EventArgs.Empty);
		}

		public void OnFilesChanged() {
			if (FilesChanged != null) FilesChanged(this, EventArgs.Empty);
			if (UpdateBilingualCounts()) {
				if (FoldersChanged != null) FoldersChanged(this, EventArgs.Empty);
			}
		}
		#endregion BilingualSummaries

		#region BilingualOperations

		/// <summary>
		/// Run a bilingual add operation with a progress bar.
		/// </summary>
		/// <param name="adder"></param>
		public void AddBilingualReferenceFiles(IBilingualFileAdder adder) {
			// ShowDialog blocks until the task ends or is cancelled.
			using (ShowProgress progressDlg = new ShowProgress(adder, StringResources.PaneBilingual_Progress_Title, StringResources.PaneBilingual_Progress_Description)) {
				progressDlg.ShowDialog();
			}

			// A cancelled run clears AddedFiles, so cancelling never triggers a refresh.
			if (adder.AddedFiles.Count > 0) // only update UI if something added
				OnFilesChanged();
		}

		/// <summary>
		/// Remove the specified bilingual reference files.
		/// </summary>
		/// <param name="files"></param>
		public void RemoveBilingualReferenceFiles(ICollection<ITranslatableFile> files) {
			// An invalid Language means every project target language.
			RemoveBilingualReferenceFiles(files, new Language());
		}

		/// <summary>
		/// Remove the specified bilingual reference files.
		/// </summary>
		/// <param name="files"></param>
		/// <param name="lang">Specify a language here to remove reference only in one target folder.</param>
		public void RemoveBilingualReferenceFiles(ICollection<ITranslatableFile> files, Language lang) {
			ICollection<Language> langs;
			if (lang.IsValid) {
				langs = new Language[] { lang };
			} else {
				langs = _prj.TargetLanguages;
			}

			Dictionary<string, Exception> errors = new Dictionary<string, Exception>();
			int nRemoved = 0;
			foreach (ITranslatableFile file in files) {
				// The try wraps the language loop, so a failure skips that file's remaining
				// languages. nRemoved counts each language removed.
				try {
					foreach (Language l in langs) {
						file.RemoveBilingualReferenceFile(l);
						++nRemoved;
					}
				} catch (Exception ex) {
					errors.Add(file.FilenameInProject, ex);
				}
			}

			// Update the GUI
			if (nRemoved > 0) {
				// The view is refreshed before any error is thrown, so removals that succeeded
				// still show.
				OnFilesChanged();
			}

			// Error handling
			if (errors.Count == 1) {
				// A single error is rethrown with its own message and the original kept as inner
				// exception. Several errors list only the file names.
				Exception ex = FirstItem(errors.Values);
				throw new Exception(ex.Message, ex);
			} else if (errors.Count > 1) {
				throw new Exception(String.Format(StringResources.PaneBilingual_RemoveBiRefFiles_FailMulti, StringJoin(", ", errors.Keys)));
			}
		}
		#endregion BilingualOperations

		#region Helpers
		/// <summary>
		/// Get the first item from a collection, by iterating over it briefly.
		/// This is needed where we can't index into the collection.
		/// Not the most elegant, but it works on all common collection types.
		/// </summary>
		/// <param name="collection"></param>
		/// <returns></returns>
		internal static T FirstItem<T>(ICollection<T> collection) {
			// A null or empty collection returns default(T), which is null for reference types.
			if (collection == null || collection.Count == 0) {
				return default(T);
			}
			IEnumerator<T> enumerator = collection.GetEnumerator();
			enumerator.MoveNext();
			T value = enumerator.Current;
			enumerator.Dispose();
			return value;
		}

		/// <summary>
		/// Convert a list into a string (nice in logs vs CollectionTypeDisplay).
		/// </summary>
		/// <param name="separator"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		static string StringJoin(string separator, ICollection<string> value) {
			// For example {"a","b"} with ", " gives "a, b". An empty collection gives "".
			string text = "";
			bool is_first = true;
			foreach (string item in value) {
				if (!is_first)
					text += separator;
				text += item;
				is_first = false;
			}

			return text;
		}
		#endregion
	}
}
