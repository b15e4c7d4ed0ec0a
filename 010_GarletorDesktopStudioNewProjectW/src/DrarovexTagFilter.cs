using Garletor.Desktop.Studio.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.NewProjectWizard {
	/// <summary>
	/// Filter used on target folders to limit the displayed files to
	/// translatable files that do not use the built-in Word filter.
	/// </summary>
	internal class DrarovexTagFilter : IProjectFileFilter {
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="project"></param>
		public DrarovexTagFilter(IProject project) {
			// Determine the built-in file type filter used for bilingual files.
			// We filter that because it needs Word support, and also because
			// it's not workable as an external bilingual file (re-entrancy issues), so we
			// should automatically use ttx extracted files instead For this project.
			// There's a slight problem when there are multiple built-in filters for Word,
			// but we assume the FilterSets for Drarovex Studio 2009 (= Built-in File Types)
			// only contain one filter that requires Word.
			foreach (IFileTypeInformation fti in project.KnownFileTypes) {
				// Only the first file type needing Word is kept. If none exists, the field stays
				// null and Check accepts every translatable file.
				if (fti.FilterType.RequiresMsWord) {
					_builtInWordFilter = fti;
					break;
				}
			}
		}

		/// <summary>
		/// Returns true if the file is a translatable file, other than one
		/// that is using the built-in Word filter.
		/// </summary>
		/// <param name="projectFile"></param>
		/// <returns></returns>
		public bool Check(IProjectFile projectFile) {
			// Non-translatable files are always rejected. Translatable ones are excluded only when
			// their file type Guid equals the Word filter's.
			if (projectFile.FileRole == FileRole.Translatable) {
				return (_builtInWordFilter != null ?
						!((ITranslatableFile)projectFile).FileTypeInformation.Guid.Equals(_builtInWordFilter.Guid)
						: true);
			} else {
				return false;
			}
		}

		private IFileTypeInformation _builtInWordFilter;
	}
}
