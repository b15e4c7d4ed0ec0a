using System;
using System.Collections.Generic;
using System.Text;

namespace Garletor.Desktop.Studio.Common
{
    /// <summary>
    /// A folder in the folder structure of the file data, holding sub folders and files
    /// </summary>
    /// 
    public class Folder
    {
        #region fields

        /// <summary>
        /// Null for folders built by CreateFileStructure; when set, GetFiles asks this provider
        /// instead of reading _files.
        /// </summary>
        private IFileData _data;
        private string _name;
        private Folder _parent;
        private List<Folder> _folders;
        private List<Garletor.ProjectApi.IProjectFile> _files;
        private int _imageIndex;
        /// <summary>
        /// Unselected nodes default to image 0 and selected nodes to 1; roots built by
        /// CreateFileStructure use 2 for both.
        /// </summary>
        private int _selectedImageIndex = 1;
        private Object _tag;
        private string _displayName;


        // extended support. not all file data classes will need this

        private System.Drawing.Color _color = System.Drawing.Color.Empty;
        /// <summary>
        /// Color.Empty marks that no color was set, leaving the choice to the display.
        /// </summary>
        private System.Drawing.Color _labelColor = System.Drawing.Color.Empty;

        /// <summary>
        /// Optional tooltiptext
        /// </summary>
        private string _toolTipText;

        /// <summary>
        /// Optional special text displayed behind the folder. This is used for
        /// showing the languages in a project.
        /// </summary>
        private string _labelText;

        /// <summary>
        /// A null font means none was set for this folder.
        /// </summary>
        private System.Drawing.Font _labelFont;
        private System.Drawing.Font _font;

        #endregion

        #region methods

        /// <summary>
        /// Create a file structure from an array of ProjectFile objects, each having FolderPath optionally set.
        /// This is used for Project files, translationMemory files and termbase files.
        /// </summary>
        /// <param name="files">The files to construct the structure from</param>
        /// <returns>The root folder</returns>
        /// 
        public static Folder CreateFileStructure(Garletor.ProjectApi.IProjectFile[] files)
        {
            return CreateFileStructure(files, Garletor.Desktop.Common.ResourceHelper.GetString(typeof(Folder), "Folder.DefaultRootFolderName"));
				}

				/// <summary>
				/// Create a file structure from an array of ProjectFile objects, each having FolderPath optionally set.
				/// This is used for Project files, translationMemory files and termbase files.
				/// </summary>
				/// <param name="files">The files to construct the structure from</param>
				/// <param name="rootFolderName">Name of the root folder</param>
				/// <returns>The root folder</returns>
				///
				public static Folder CreateFileStructure(Garletor.ProjectApi.IProjectFile[] files, string rootFolderName)
				{
            // The root has no file data provider, so its files live in its own _files list.
            Folder rootFolder = new Folder(rootFolderName);
            rootFolder.ImageIndex = 2;
            rootFolder.SelectedImageIndex = 2;

            // Whether folders were created is not needed while building, so the out value is
            // discarded.
            bool added = false;

            // add all files, creating new folders where needed
            foreach (Garletor.ProjectApi.IProjectFile file in files)
            {
                // A file whose Guid is already in its target folder replaces that entry, so
                // duplicate Guids in the array keep only the last one per folder.
                Folder.AddFolder(null, rootFolder, file, true, out added);
            }
            return rootFolder;
        }

        /// <summary>
        /// Use this to add a new file to an existing file structure.
        /// </summary>
        /// <param name="rootFolder">The root folder</param>
        /// <param name="file">The file to add the structure from</param>
        /// <param name="addedFolder">boolean indicating if a folder was added or not because of adding this file</param>
        /// 
        public static void AddToFileStructure(Folder rootFolder, Garletor.ProjectApi.IProjectFile file, out bool addedFolder)
        {
            // Same rules as building: folders named by PathInProject are created as needed,
            // case-insensitively, and a file with the same Guid in that folder is replaced.
            Folder.AddFolder(null, rootFolder, file, true, out addedFolder);
        }

        /// <summary>
        /// Removes a file from a file structure. If necessary, will remove folders that will be empty after removing the file.
        /// </summary>
        /// <param name="file">The file to remove</param>
        /// <returns>true if removal of the file was successful</returns>
        /// 
        public static bool RemoveFromFileStructure(Folder rootFolder, Garletor.ProjectApi.IProjectFile file)
        {
            bool removedFolder;
            // This overload always prunes folders left empty.
            return RemoveFromFileStructure(rootFolder, file, true, out removedFolder);
        }

        /// <summary>
        /// Removes a file from a file structure.
        /// </summary>
        /// <param name="file">The file to remove</param>
        /// <param name="removeEmptyFolders">A value indicating wether or not to remove empty folders after removal.</param>
        /// <returns>true if removal of the file was successful</returns>
        /// 
        public static bool RemoveFromFileStructure(Folder rootFolder, Garletor.ProjectApi.IProjectFile file, bool removeEmptyFolders)
        {
            bool removedFolder;
            return RemoveFromFileStructure(rootFolder, file, removeEmptyFolders, out removedFolder);
        }


        /// <summary>
        /// Removes a file from a file structure.
        /// </summary>
        /// <param name="file">The file to remove</param>
        /// <param name="removeEmptyFolders">A value indicating wether or not to remove empty folders after removal.</param>
        /// <param name="removedFolder">A boolean indication if a folder was removed because the file was the last one</param>
        /// <returns>true if removal of the file was successful</returns>
        /// 
        public static bool RemoveFromFileStructure(Folder rootFolder, Garletor.ProjectApi.IProjectFile file, bool removeEmptyFolders, out bool removedFolder)
        {
            // The folder is found from the file's PathInProject, not by searching the tree; if a
            // folder on that path is missing, nothing is removed and false is returned.
            Folder folder = GetParentFolder(rootFolder, file);
            bool foundFile = false;
            removedFolder = false;

            if (folder != null)
            {
                Guid fileId = file.Guid;
                List<Garletor.ProjectApi.IProjectFile> lst = folder._files;

                // find index of file
                int index = 0;
                // Only the first entry with this Guid is removed, and the break ends the loop
                // before the changed list is enumerated again.
                foreach (Garletor.ProjectApi.IProjectFile fileWalk in lst)
                {
                    if (fileId == fileWalk.Guid)
                    {
                        // found our file, remove it
                        lst.RemoveAt(index);
                        foundFile = true;
                        break;
                    }
                    ++index;
                }

                // remove now empty folders
                if (removeEmptyFolders)
                {
                    // Walks upward while the folder has no files in itself or any descendant;
                    // folders holding only empty subfolders count as empty and go with them. This
                    // also runs when the file was not found.
                    while (folder != null && folder.GetFiles(true).Count == 0)
                    {
                        // Parent is read before it is cleared below, so the walk can continue
                        // upward.
                        Folder parent = folder.Parent;
                        // don't remove root folder
                        if (folder.Parent != null)
                        {
                            // remove from parent
                            folder.Parent._folders.Remove(folder);
                            // remove parent
                            folder.Parent = null;
                            // indicate one or more folders were removed
                            removedFolder = true;
                        }

                        // At the root Parent is null, so the root is never removed and the loop
                        // ends there.
                        folder = parent;
                    }
                }
            }
            return foundFile;
        }


        private static Folder GetParentFolder(Folder rootFolder, Garletor.ProjectApi.IProjectFile file)
        {
            // An empty path means the file sits directly in the root.
            string folderPath = file.PathInProject;
            if (folderPath == "")
            {
                return rootFolder;
            }

            // Only backslash separates path parts; the last part is the file name and is not
            // looked up as a folder. For Docs\en\a.docx the walk visits Docs, then en.
            string[] pathElements = folderPath.Split(new char[] { '\\' });

            Folder parentFolder = rootFolder;
            for (int i = 0; i < pathElements.Length - 1; i++)
            {
                parentFolder = GetFolder(rootFolder, parentFolder, pathElements[i]);
                if (parentFolder == null)
                {
                    // folder not found
                    return null;
                }
            }
            return parentFolder;
        }

        private static Folder GetFolder(Folder rootFolder, Folder parent, string name)
        {
            // A null parent means the top level, i.e. the root's own subfolders.
            List<Folder> lst = (parent == null)? rootFolder.GetFolders() : parent.GetFolders();

            foreach (Folder f in lst)
            {
                // Names compare case-insensitively through ToLower, which uses the current
                // culture.
                if (f.Name.ToLower().Equals(name.ToLower()))
                {
                    return f;
                }
            }
            return null;
        }

        /// <summary>
        /// Adds a folder structure from the paths of a file, and an optional file.
        /// </summary>
        /// <param name="data">The filedata on which this is all based</param>
        /// <param name="rootFolder">The rootfolder containing all other folders</param>
        /// <param name="file">The file</param>
        /// <param name="addFiles">Wether to add the files too. if set to false, only the folder structure leading up to the file will be added.</param>
        /// <param name="addedFolder">boolean indicating if a folder was added or not because of adding this file</param>
        /// 
        private static void AddFolder(IFileData data, Folder rootFolder, Garletor.ProjectApi.IProjectFile file, bool addFiles, out bool addedFolder)
        {
            string folderPath = file.PathInProject;
            Folder parentFolder = rootFolder;
            addedFolder = false;

            // Every path part before the last becomes a folder, created if missing. For
            // Docs\en\a.docx, folders Docs and en are ensured and the file goes into en; an empty
            // path puts it in the root.
            if (folderPath != "")
            {
                // for files having a different folder structure than the project, folders need to be added...                               
                string[] pathElements = folderPath.Split(new char[] { '\\' });
                bool added = false;
                for (int i = 0; i < pathElements.Length - 1; i++)
                {
                    // Each step passes the previous folder as parent, so the walk descends one
                    // level per part and reuses folders that already exist.
                    parentFolder = AddFolder(data, rootFolder, parentFolder, pathElements[i], out added);
                    if (added)
                    {
                        // tell caller a folder was added
                        addedFolder = true;
                    }
                }
            }
            if (addFiles)
            {
                Guid fileId = file.Guid;
                bool fileIsReplaced = false;
                // Matching by Guid is only within the target folder; an entry with the same Guid
                // elsewhere in the tree is left as is.
                List<Garletor.ProjectApi.IProjectFile> lst = parentFolder._files;

                // find index of file
                int index = 0;
                foreach (Garletor.ProjectApi.IProjectFile prjFile in lst)
                {
                    if (fileId == prjFile.Guid)
                    {
                        // found our file, replace it
                        fileIsReplaced = true;
                        break;
                    }
                    // index stays at the match position after the break, so a replaced file keeps
                    // its place in the list.
                    ++index;
                }
                if (!fileIsReplaced)
                {
                    // add the file
                    parentFolder._files.Add(file);
                }
                else
                {
                    // replace the file
                    parentFolder._files[index] = file;
                }
            }
        }

        /// <summary>
        /// Adds a folder with the given name to a parent folder, unless a folder with that name already exists there.
        /// </summary>
        /// <param name="data">The filedata on which this is all based, or null</param>
        /// <param name="rootFolder">The rootfolder containing all other folders</param>
        /// <param name="parent">The parent folder, or null to add it to the root folder</param>
        /// <param name="name">The name of the folder</param>
        /// <param name="addedFolder">boolean indicating if the folder was actually added</param>
        /// <returns>The added folder, or the already existing folder with that name</returns>
        /// 
        public static Folder AddFolder(IFileData data, Folder rootFolder, Folder parent, string name, out bool addedFolder)
        {
            // A candidate is always built because Contains and the search below compare through
            // Equals, which looks only at the lower-cased name.
            Folder newFolder = (data != null) ? new Folder(data, name) : new Folder(name);
            // A null parent means the root's own subfolder list.
            List<Folder> lst = (parent == null) ? rootFolder.GetFolders() : parent.GetFolders();

            if (!lst.Contains(newFolder))
            {
                addedFolder = true;
                lst.Add(newFolder);
                // Parent is set only on a newly added folder; with a null parent it goes into the
                // root's list but its Parent stays null.
                newFolder.Parent = parent;
                return newFolder;
            }

            // The existing instance is returned so callers keep using the folder already in the
            // tree, not the discarded candidate.
            addedFolder = false;

            // return the existing folder with the same name
            foreach (Folder f in lst)
            {
                if (f.Equals(newFolder))
                {
                    return f;
                }
            }
            return null;
        }
        #endregion

        #region constructors

        /// <summary>
        /// Creates a new simple folder without any filedata provider. This will be used by all
        /// methods requiring access to the original filedata.
        /// </summary>
        /// <param name="name">The local name of the folder</param>
        /// 
        public Folder(string name)
        {
            // Without a provider, files are kept in _files and GetFiles reads them directly.
            _data = null;
            _name = name;

            _files = new List<Garletor.ProjectApi.IProjectFile>();
            _folders = new List<Folder>();
        }

        /// <summary>
        /// Create a folder for the folder browser
        /// </summary>
        /// <param name="data">The filedata providing the files of this folder</param>
        /// <param name="name">The local name within the parent</param>
        /// 
        public Folder(IFileData data, string name)
        {
            // File queries on this folder go to data.
            _data = data;
            _name = name;

            _folders = new List<Folder>();
        }
        #endregion

        #region properties

        /// <summary>
        /// Get/set the relative name of the folder, ie: not including the name of the parent folder
        /// or its ancestors.
        /// </summary>
        /// 
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Get/set the name to display. When not set, acts as 'Name'
        /// </summary>
        /// 
        public string DisplayName
        {
            // Only a null DisplayName falls back to Name; an empty string is shown as is.
            get { return _displayName == null ? Name : _displayName; }
            set { _displayName = value; }
        }

        /// <summary>
        /// Get/set the tooltip text for this folder, instead of using the full path name
        /// </summary>
        /// 
        public string ToolTipText
        {
            get { return _toolTipText; }
            set { _toolTipText = value; }
        }

        /// <summary>
        /// Get/set a generic Object as part of this Folder. This allows the use of
        /// derived folders, or the use of tagging the folder structure with node-specific data.
        /// </summary>
        /// 
        public Object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        /// <summary>
        /// Get the full path of the folder, including all ancestor folders
        /// </summary>
        /// 
        public string FullPath
        {
            get
            {
                // Each ancestor name is prefixed with a trailing backslash and the top folder's
                // own name is never included. For root, Docs, en the result is Docs\en\, and the
                // root itself gives an empty string.
                string strPath = "";

                Folder walkFolder = this;
                while (walkFolder.Parent != null)
                {
                    strPath = walkFolder.Name + "\\" + strPath;

                    walkFolder = walkFolder.Parent;
                }

                return strPath;
            }
        }

        /// <summary>
        /// Get/set the parent folder
        /// </summary>
        /// 
        public Folder Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        /// <summary>
        /// Get the root-most folder
        /// </summary>
        /// 
        public Folder Root
        {
            get
            {
               Folder f = this;
               while (f.Parent != null)
               {
                   f = f.Parent;
               }
               return f;
            }
        }

        /// <summary>
        /// The image index for not-selected nodes
        /// </summary>
        /// 
        public int ImageIndex
        {
            get { return _imageIndex; }
            set { _imageIndex = value; }
        }

        /// <summary>
        /// The image index for selected nodes
        /// </summary>    
        /// 
        public int SelectedImageIndex
        {
            get { return _selectedImageIndex; }
            set { _selectedImageIndex = value; }
        }


        /// <summary>
        /// Get/set the font to show in this folder. This is not a required member, and may be overridden
        /// by the form displaying the folder structure.
        /// </summary>
        /// 
        public System.Drawing.Font Font
        {
            get { return _font; }
            set { _font = value; }
        }

        /// <summary>
        /// Get/set the color to use in this folder. This is not a required member, and may be overridden
        /// by the form displaying the folder structure.
        /// </summary>
        /// 
        public System.Drawing.Color Color
        {
            get { return _color; }
            set { _color = value; }
        }

        /// <summary>
        /// The special text displayed behind the folder. This is used for
        /// showing the languages in a project
        /// </summary>
        /// 
        public string LabelText
        {
            get { return _labelText; }
            set { _labelText = value; }
        }                

        /// <summary>
        /// Get/set the font to show in the label of this folder. This is not a required member, and may be overridden
        /// by the form displaying the folder structure.
        /// </summary>
        /// 
        public System.Drawing.Font LabelFont
        {
            get { return _labelFont; }
            set { _labelFont = value; }
        }

        /// <summary>
        /// Get/set the color to use in the label of this folder. This is not a required member, and may be overridden
        /// by the form displaying the folder structure.
        /// </summary>
        /// 
        public System.Drawing.Color LabelColor
        {
            get { return _labelColor; }
            set { _labelColor = value; }
        }

        #endregion

        #region folder methods

        /// <summary>
        /// Get all the sub folders of this folder
        /// </summary>
        /// 
        public List<Folder> GetFolders()
        {
            // Returns the live list, not a copy; adding or removing through it changes the tree
            // directly, as SimpleFileData.RemoveFolder does.
            return _folders;
        }

        /// <summary>
        /// Given a sub-folder name, return if this folder contains the sub folder
        /// </summary>
        /// <param name="subFolderName">the sub folder name to search for</param>
        /// <returns>true if this folder contains the sub-folder</returns>
        /// 
        public bool SubFolderExists(string subFolderName)
        {
            return (SubFolder(subFolderName) != null);
        }

        /// <summary>
        /// Given a sub-folder name, return if this folder contains the sub folder
        /// </summary>
        /// <param name="subFolderName">the sub folder name to search for</param>
        /// <returns>the subfolder</returns>
        /// 
        public Folder SubFolder(string subFolderName)
        {
            foreach (Folder subFolder in GetFolders())
            {
                // Case-insensitive match; the first folder with that name wins.
                if (subFolder.Name.ToLower() == subFolderName.ToLower())
                {
                    return subFolder;
                }
            }
            return null;
        }

        #endregion

        #region filename methods

        /// <summary>
        /// Returns all the files within this folder. This is called for a single folder.
        /// </summary>
        /// <returns>The files in the folder</returns>
        /// 
        public List<Garletor.ProjectApi.IProjectFile> GetFiles()
        {
            // Without a provider this returns the folder's own _files list, so changes to the
            // result change the folder.
            if (_data != null)
            {
                // use filedata object for more grained solution
                return (_data.GetFiles(this, false));
            }
            // use default if no actual filedata was provided
            return GetDefaultFiles(false);
        }

        /// <summary>
        /// Returns all the files within this folder. This is called for a single folder.
        /// </summary>
        /// <param name="allDescendants">If true, will get all the files of all the descendants too</param>
        /// <returns>The files in the folder</returns>
        /// 
        public List<Garletor.ProjectApi.IProjectFile> GetFiles(bool allDescendants)
        {
            if (_data != null)
            {
                // use filedata object for more grained solution
                return (_data.GetFiles(this, allDescendants));
            }
            // use default if no actual filedata was provided
            return GetDefaultFiles(allDescendants);
        }


        /// <summary>
        /// Returns all the files within this folder. This is called for a single folder. In addition,
        /// when getting all the files, a filter object can be provided
        /// </summary>
        /// <param name="allDescendants">If true, will get all the files of all the descendants too</param>
        /// <param name="filter">A filter that is used to test the files when gathering them</param>
        /// <returns>The files in the folder</returns>
        /// 
        public List<Garletor.ProjectApi.IProjectFile> GetFiles(bool allDescendants, IProjectFileFilter filter)
        {
            if (_data != null)
            {
                // use filedata object for more grained solution
                return (_data.GetFiles(this, allDescendants, filter));
            }
            // use default if no actual filedata was provided
            return GetDefaultFiles(allDescendants, filter);
        }

        /// <summary>
        /// Find a file in this folder by a Guid. Will search all descendant folders.
        /// </summary>
        /// <param name="fileId">the GUID of the file to find</param>
        /// <param name="folder">the owner folder of the file</param>
        /// <param name="file">the file with this GUID</param>
        /// <returns>true if the file was found</returns>
        /// 
        public bool FindFile(Guid fileId, out Folder folder, out Garletor.ProjectApi.IProjectFile file)
        {
            // Depth-first: this folder's files are checked before any subfolder, and the first
            // match by Guid is returned.
            foreach (Garletor.ProjectApi.IProjectFile projectFile in this.GetFiles())
            {
                if (fileId == projectFile.Guid)
                {
                    folder = this;
                    file = projectFile;
                    return true;
                }
            }
            
            // recurse
            foreach (Folder subFolder in GetFolders())
            {
                if (subFolder.FindFile(fileId, out folder, out file))
                {
                    // found the file
                    return true;
                }
            }

            // Both out values are null when no folder holds the Guid.
            folder = null;
            file = null;

            return false;
        }

        /// <summary>
        /// Find a projectFile object relative to a root folder. The relativePathToFile takes this folder as its
        /// root-most folder. For example, if the structure looks like:
        ///  root\folder\file.txt
        /// or
        ///  root\file.txt
        /// then the paths to use can be:
        ///  "folder\file.txt"
        /// or
        ///  "file.txt"
        /// </summary>
        /// <param name="relativeFilePath">The path to the file, relative to this folder</param>
        /// <returns>The found file, or otherwise, null</returns>
        /// 
        public Garletor.ProjectApi.IProjectFile FindFile(string relativeFilePath)
        {
            Folder folder;

            return FindFile(relativeFilePath, out folder);
        }

        /// <summary>
        /// Find a projectFile object relative to a root folder. The relativePathToFile takes this folder as its
        /// root-most folder. For example, if the structure looks like:
        ///  root\folder\file.txt
        /// or
        ///  root\file.txt
        /// then the paths to use can be: "folder\file.txt" or "file.txt"
        /// </summary>
        /// <param name="relativeFilePath">The path to the file, relative to this folder</param>
        /// <param name="f">The resulting folder where the file was found, or null if not found</param>
        /// <returns>The found file, or otherwise, null</returns>
        /// 
        public Garletor.ProjectApi.IProjectFile FindFile(string relativeFilePath, out Folder f)
        {
            // Earlier parts name subfolders, and the last part is compared with each file's
            // Filename, all case-insensitively.
            string[] folders = relativeFilePath.Split(new char[] { '\\' });

            // assume we start at 'this' folder
            f = this;
            bool found = false;
            for (int i = 0; i < folders.Length - 1; i++)
            {
                string folderName = folders[i];
                found = false;
                foreach (Folder folderWalk in f.GetFolders())
                {
                    if (folderWalk.Name.ToLower() == folderName.ToLower())
                    {
                        f = folderWalk;
                        found = true;                        
                        break;
                    }
                }
                // A missing folder stops the walk with found false, so the file search below is
                // skipped and null is returned.
                if (!found)
                {
                    // not found, return
                    break;
                }
            }

            // else, return this file or null
            if (found || folders.Length == 1)
            {
                // A one-part path searches this folder itself, since the loop above never ran and
                // found stayed false.
                List<Garletor.ProjectApi.IProjectFile> lst = f.GetFiles();

                // we walked all folders except the last one - and check if
                // that file is in that last folder
                foreach (Garletor.ProjectApi.IProjectFile fileWalk in lst)
                {
                    if (folders[folders.Length - 1].ToLower() == fileWalk.Filename.ToLower())
                    {
                        return fileWalk;
                    }
                }
            }

            // f is reset to null on every miss, including when the folders exist but the file does
            // not.
            f = null;
            return null;
        }

        /// <summary>
        /// Clears all the subfolders and files from this folder.
        /// </summary>
        /// <param name="allDescendants">If true, all files and folders from this folder, and all subfolders are deleted</param>
        /// <remarks>
        /// This method should be avoided, especially when the folders and files are based on file data. Clearing a file
        /// from a in-memory folder structure when the structure is backed up by a filedata interface will cause
        /// inconsistent results. This method is intended for even-streamed folder structures.
        /// </remarks>
        /// 
        public void Clear(bool allDescendants)
        {
            // Does nothing for a folder with a provider, because its file queries go through the
            // provider. Without allDescendants, subfolders are kept and only this folder's files
            // are cleared.
            if (_data == null)
            {
                if (allDescendants)
                {
                    // totally clear folders
                    _folders.Clear();
                }

                // clear files
                _files.Clear();
            }
        }

        /// <summary>
        /// Check if another folder is equal to this one.
        /// </summary>
        /// <param name="o">Another folder object to test against this one.</param>
        /// <returns>true if the names are equal</returns>
        /// 
        public override bool Equals(Object o)
        {
            // Equality is by case-insensitive name only, not by parent, so same-named folders
            // under different parents compare equal. List.Contains in AddFolder relies on this.
            Folder f = (Folder) o;
            return (f.Name.ToLower().Equals(this.Name.ToLower()));
        }

        /// <summary>
        /// Get a hashing code based on the name of the folder
        /// </summary>
        /// <returns>The hash code of the lower-cased name</returns>
        /// 
        public override int GetHashCode()
        {
            // Hashes the lower-cased name so folders that are equal share a hash code, matching
            // Equals.
            return Name.ToLower().GetHashCode();
        }

        private List<Garletor.ProjectApi.IProjectFile> GetDefaultFiles(bool allDescendants)
        {
            if (allDescendants == false)
            {
                // Returns the internal list, not a copy.
                return _files;
            }
            else
            {
                // collect all files in this, and in all child folders
                List<Garletor.ProjectApi.IProjectFile> allFiles = new List<Garletor.ProjectApi.IProjectFile>();
                // This folder's files come first, then each subfolder's in list order,
                // depth-first.
                CollectAllDescendants(this, allFiles);
                return allFiles;
            }
        }

        /// <summary>
        /// Collects all the files of this folder, and all its descendants
        /// </summary>
        /// <param name="f">Folder to collect descendant from</param>
        /// <param name="targetList">The returned list of files</param>
        /// 
        private void CollectAllDescendants(Folder f, List<Garletor.ProjectApi.IProjectFile> targetList)
        {
            targetList.AddRange(f._files);

            List<Folder> subFolders = f.GetFolders();
            foreach (Folder subFolder in subFolders)
            {
                CollectAllDescendants(subFolder, targetList);
            }
        }

        /// <summary>
        /// Returns all the files within this folder. This is called for a single folder.
        /// </summary>
        /// <param name="allDescendants">If true, will get all the files of all the descendants too</param>
        /// <returns>The files in the folder</returns>
        /// 
        private List<Garletor.ProjectApi.IProjectFile> GetDefaultFiles(bool allDescendants, IProjectFileFilter filter)
        {
            if (allDescendants == false)
            {
                // With no files the internal empty list is returned; otherwise a new filtered list
                // is built.
                if (_files.Count > 0)
                {
                    // apply filter here
                    List<Garletor.ProjectApi.IProjectFile> filteredFiles = new List<Garletor.ProjectApi.IProjectFile>();

                    foreach (Garletor.ProjectApi.IProjectFile file in _files)
                    {
                        if (filter.Check(file))
                        {
                            filteredFiles.Add(file);
                        }
                    }

                    return filteredFiles;
                }

                return _files;
            }
            else
            {
                // collect all files in this, and in all child folders
                List<Garletor.ProjectApi.IProjectFile> allFiles = new List<Garletor.ProjectApi.IProjectFile>();
                CollectAllDescendants(this, allFiles, filter);
                return allFiles;
            }
        }

        /// <summary>
        /// Collects all the files of this folder, and all its descendants
        /// </summary>
        /// <param name="f">Folder to collect descendant from</param>
        /// <param name="targetList">The returned list of files</param>
        /// 
        private void CollectAllDescendants(Folder f, List<Garletor.ProjectApi.IProjectFile> targetList, IProjectFileFilter filter)
        {
            if (f._files.Count > 0)
            {
                // filter the files
                foreach (Garletor.ProjectApi.IProjectFile file in f._files)
                {
                    // Same order as the unfiltered walk; only files passing the filter are added.
                    if (filter.Check(file))
                    {
                        targetList.Add(file);
                    }
                }
            }

            List<Folder> subFolders = f.GetFolders();
            foreach (Folder subFolder in subFolders)
            {
                CollectAllDescendants(subFolder, targetList, filter);
            }
        }

        #endregion
    }
}
