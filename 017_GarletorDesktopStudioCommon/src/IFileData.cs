using System;
using System.Collections.Generic;

using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
    /// <summary>
    /// Represents the file structure of a project (in a given language)
    /// </summary>
    public interface IFileData
    {
        
        /// <summary>
        /// Occurs when one or more folders are changed i.e. added, removed, or renamed
        /// </summary>
        event FolderEventHandler FolderChanged;

        /// <summary>
        /// Occurs when one or more folders are changed 
        /// (e.g. added or removed).
        /// </summary>
        event EventHandler FoldersChanged;

        /// <summary>
        /// Occurs when files are added or removed 
        /// </summary>
        event EventHandler FilesChanged;






        /// <summary>
        /// Gets the root folders
        /// </summary>
        /// <returns></returns>
        List<Folder> GetRootFolders();
		

		/// <summary>
		/// Gets the files for the specified folder
		/// </summary>
		/// <param name="folder">The folder for which to retrieve the files</param>
		/// <param name="allDescendants">If true, all the files in subfolders are also
		/// returned</param>
		/// <returns></returns>
		List<IProjectFile> GetFiles(Folder folder, bool allDescendants);


		/// <summary>
		/// Gets the files for the specified folder
		/// </summary>
		/// <param name="folder">The folder for which to retrieve the files</param>
		/// <param name="allDescendants">If true, all the files in subfolders are also
		/// returned</param>
		/// <param name="filter">A filter object. Only files for which
		/// IProjectFileFilter.Check returns a value of true will be returned</param>
		/// <returns></returns>
		List<IProjectFile> GetFiles(Folder folder, bool allDescendants, IProjectFileFilter filter);


		/// <summary>
		/// Refreshes the data structures from the project.
		/// </summary>
		void Refresh();
    }
}
