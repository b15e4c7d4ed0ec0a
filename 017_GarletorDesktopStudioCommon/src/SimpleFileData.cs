using System;
using System.Collections.Generic;

namespace Garletor.Desktop.Studio.Common
{
    /// <summary>
    /// A simple file data provider based on an array of project files.
    /// </summary>
    ///
    public class SimpleFileData : IFileData
    {
        #region fields

        /// <summary>
        /// The public events forward to these private event fields, so the On helpers can raise
        /// them; a null field means no subscribers.
        /// </summary>
        private event FolderEventHandler _folderChangedEvent;
        private event EventHandler _foldersChangedEvent;
        private event EventHandler _filesChangedEvent;

        /// <summary>
        /// This list holds exactly one root folder, created in the constructor, and every mutating
        /// method below works on index 0.
        /// </summary>
        private List<Folder> _rootFolders;
        private Garletor.ProjectApi.IProjectFile[] _projectFiles;

        #endregion

        #region events

        /// <summary>
        /// Event fired when a folder changed.
        /// </summary>
        /// 
        public event FolderEventHandler FolderChanged
        {
            add { _folderChangedEvent += value; }
            remove { _folderChangedEvent -= value; }
        }

        /// <summary>
        /// Event fired when the folder structure has changed
        /// </summary>
        /// 
        public event EventHandler FoldersChanged
        {
            add { _foldersChangedEvent += value; }
            remove { _foldersChangedEvent -= value; }
        }

        /// <summary>
        /// Event fired when the files have changed
        /// </summary>
        public event EventHandler FilesChanged
        {
            add { _filesChangedEvent += value; }
            remove { _filesChangedEvent -= value; }
        }
        #endregion

        #region constructors

        /// <summary>
        /// Create a simple file data provider
        /// </summary>
        /// <param name="projectFiles">The project files used as the file data for this provider</param>
        ///
        public SimpleFileData(Garletor.ProjectApi.IProjectFile[] projectFiles)
        {
            // The whole tree is built once from this array; a null array throws when
            // CreateFileStructure enumerates it.
            _projectFiles = projectFiles;

            _rootFolders = new List<Folder>();
            _rootFolders.Add(Folder.CreateFileStructure(_projectFiles));
        }

        #endregion

        #region IFileData methods

        /// <summary>
        /// Get an array of root folder, which can be empty when there are no files, or there's a folder structure
        /// from a project.
        /// </summary>
        /// 
        public List<Folder> GetRootFolders()
        {
            // Returns the internal list itself, not a copy, so changes made by a caller affect
            // this provider.
            return _rootFolders;
        }

        /// <summary>
        ///  Get the files within a folder
        /// </summary>
        /// <param name="folder">The folder to get the files of</param>
        /// <param name="allDescendants">If true, will get all the files of all the descendants too</param>
        /// <returns>The files in the folder</returns>
        /// 
        public List<Garletor.ProjectApi.IProjectFile> GetFiles(Folder folder, bool allDescendants)
        {
            return(folder.GetFiles(allDescendants)); 
        }

        /// <summary>
        /// Get the files within a folder, while applying a filter
        /// </summary>
        /// <param name="folder">The folder to get the files of</param>
        /// <param name="allDescendants">If true, will get all the files of all the descendants too</param>
        /// <param name="filter">A filter that is used to test the files when gathering them</param>
        /// <returns>The filenames in the folder</returns>
        /// 
        public List<Garletor.ProjectApi.IProjectFile> GetFiles(Folder folder, bool allDescendants, IProjectFileFilter filter)
        {
            return(folder.GetFiles(allDescendants, filter));
        }

        /// <summary>
        /// Refresh the folder structure by reloading it
        /// </summary>
        /// 
        public void Refresh()
        {
        }

        /// <summary>
        /// Add a folder
        /// </summary>
        /// <param name="parent">the parent folder to add it to</param>
        /// <param name="name">The Foldername</param>
        /// <returns>the created folder</returns>
        /// 
        public Folder AddFolder(Folder parent, string name)
        {
            bool added;
            // A null parent places the folder under the root. Names match case-insensitively, so
            // an existing folder is returned with added false and no event fires.
            Folder newFolder = Folder.AddFolder(this, _rootFolders[0], parent, name, out added);
            if (added)
            {
                // fire event
                OnFoldersChanged();
            }
            return newFolder;
        }

        /// <summary>
        /// Remove a folder
        /// </summary>
        /// <param name="folder">the folder to remove</param>
        /// 
        public void RemoveFolder(Folder folder)
        {
            // remove all files from this folder
            RemoveFiles(folder.GetFiles(), false);

            // remove folder from parent
            folder.Parent.GetFolders().Remove(folder);

            // fire event
            OnFoldersChanged();
        }

        /// <summary>
        /// Add or update files
        /// </summary>
        /// <param name="files">The files to add or update</param>
        /// 
        public void AddOrUpdateFiles(ICollection<Garletor.ProjectApi.IProjectFile> files)
        {
            // Each file is placed by its PathInProject; a file whose Guid already sits in the
            // target folder replaces that entry, otherwise it is appended.
            bool added = false;
            bool addedFolder;

            foreach(Garletor.ProjectApi.IProjectFile file in files)
            {
                addedFolder = false;
                Folder.AddToFileStructure(_rootFolders[0], file, out addedFolder);

                if (addedFolder) 
                {
                    // fire to notify a new folder was created because we added a file in a subfolder
                    added = true;               
                }
            }

            // FoldersChanged is raised at most once per call and before FilesChanged, so folder
            // listeners see the new folders before file listeners run.
            if (added)
            {
                // fire event
                OnFoldersChanged();
            }
            // FilesChanged fires for any non-empty input, even when every file only replaced an
            // existing entry; an empty collection raises nothing.
            if (files.Count > 0)
            {
                // fire event
                OnFilesChanged();
            }
        }

        /// <summary>
        /// Remove files.
        /// </summary>
        /// <param name="files">The files to remove</param>
        /// <param name="removeEmptyFolders">If true, will remove any folders that will become empty because of removing the files</param>
        /// 
        public void RemoveFiles(ICollection<Garletor.ProjectApi.IProjectFile> files, bool removeEmptyFolders)
        {
            // Each file is located by its PathInProject from the root and matched by Guid in that
            // folder; a file that is not found is skipped without error.
            foreach (Garletor.ProjectApi.IProjectFile file in files)
            {
                Folder.RemoveFromFileStructure(_rootFolders[0], file, removeEmptyFolders);
            }

            // Raised once per non-empty call, whether or not any file was actually removed.
            if (files.Count > 0)
            {
                OnFilesChanged();
            }
        }

        #endregion

        #region methods

        private void OnFolderChanged(int rootNodeIndex, Folder folder)
        {
            if (_folderChangedEvent != null)
            {
                _folderChangedEvent(rootNodeIndex, folder);
            }
        }

        private void OnFoldersChanged()
        {
            // Invoking a null delegate would throw, so the event is raised only when someone
            // subscribed.
            if (_foldersChangedEvent != null)
            {
                _foldersChangedEvent(this, EventArgs.Empty);
            }
        }

        private void OnFilesChanged()
        {
            if (_filesChangedEvent != null)
            {
                _filesChangedEvent(this, EventArgs.Empty);
            }
        }
        #endregion
    }
}
