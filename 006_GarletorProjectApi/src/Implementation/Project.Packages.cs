using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Garletor.ProjectApi.Implementation
{
    internal partial class Project
    {
        /// <summary>
        /// Writes a project package: the project file and the files (with the source file of each
        /// target file) as they lie in the project's folder. The files get the package's due date
        /// and the status they are expected back in.
        /// </summary>
        public IProjectPackageCreation CreateProjectPackage(string name, string comment, DateTime dueDate, IFileStatus expectedFileStatus, IProjectFile[] files, string packageFilePath)
        {
            if (files == null || files.Length == 0)
                throw new ProjectApiException(string.Format("The package {0} holds no files.", name));
            List<ProjectFile> packaged = new List<ProjectFile>();
            foreach (IProjectFile file in files)
            {
                ProjectFile own = OwnFile(file);
                own.CurrentProjectPackageDueDate = dueDate;
                own.CurrentProjectPackageTargetFileStatus = expectedFileStatus;
                own.PackageName = name;
                packaged.Add(own);
                // The source file of each target file goes along once, even when several targets
                // share it or it was passed in itself.
                ProjectFile source = own.IsSource ? null : FindFile(own.SourceLanguageFile.Guid);
                if (source != null && !packaged.Contains(source))
                    packaged.Add(source);
            }
            // Saved before the package is written, so that the packaged project file carries the
            // due dates and statuses just set.
            Save();

            XmlDocument manifest = PackageFile.CreateManifest(PackageFile.ProjectPackage, name, comment, this);
            XmlUtil.Set(manifest.DocumentElement, "dueDate", dueDate);
            Dictionary<string, string> entries = new Dictionary<string, string>();
            entries[PackageFile.ProjectPackage + "/" + Path.GetFileName(ProjectFilePath)] = ProjectFilePath;
            // The trailing separator makes the Substring drop the folder and its separator:
            // "C:\P\" with "C:\P\Docs\a.txt" gives "project/Docs/a.txt".
            string folder = Path.GetFullPath(_localDataFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            foreach (ProjectFile file in packaged)
            {
                if (!File.Exists(file.LocalFilePath))
                    throw new FileNotFoundException(string.Format("The project file {0} is missing.", file.LocalFilePath), file.LocalFilePath);
                string entry = PackageFile.ProjectPackage + "/" + Path.GetFullPath(file.LocalFilePath).Substring(folder.Length).Replace(Path.DirectorySeparatorChar, '/');
                // The entry name is the key, so a file reached twice is stored once. The manifest,
                // though, lists it on each pass.
                entries[entry] = file.LocalFilePath;
                PackageFile.AddFile(manifest.DocumentElement, file, entry);
            }
            PackageFile.Write(packageFilePath, manifest, entries);
            return new ProjectPackageCreation(name, packageFilePath);
        }

        /// <summary>Writes a return package: the target files, to go back into the project they came from.</summary>
        public void CreateReturnPackage(ILocalizableFile[] files, string comment, string packageFilePath)
        {
            if (files == null || files.Length == 0)
                throw new ProjectApiException("The return package holds no files.");
            // Saved first, so the project's state is written before the package is created.
            Save();
            XmlDocument manifest = PackageFile.CreateManifest(PackageFile.ReturnPackage, Path.GetFileNameWithoutExtension(packageFilePath), comment, this);
            Dictionary<string, string> entries = new Dictionary<string, string>();
            foreach (ILocalizableFile file in files)
            {
                ProjectFile own = OwnFile(file);
                // The guid keeps apart target files that share a name in different languages, e.g.
                // "files/{guid}/a.txt".
                string entry = "files/" + own.Guid + "/" + own.CurrentFilename;
                entries[entry] = own.LocalFilePath;
                PackageFile.AddFile(manifest.DocumentElement, own, entry);
            }
            PackageFile.Write(packageFilePath, manifest, entries);
        }

        ProjectFile OwnFile(IProjectFile file)
        {
            ProjectFile own = FindFile(file.Guid);
            if (own == null)
                throw new ProjectApiException(string.Format("The file {0} is not in the project {1}.", file.Filename, _name));
            return own;
        }

        internal void MarkImported()
        {
            _isImported = true;
            MarkChanged();
        }

        /// <summary>
        /// Puts the package's files into the project in place of its own; the handler decides
        /// whether a file that is there is overwritten.
        /// </summary>
        internal void ImportPackageFiles(PackageReader package, Func<ProjectFile, OverwriteFileEventResult> shouldOverwrite)
        {
            // Null means ask for each file. True or false holds the choice after YesToAll or
            // NoToAll.
            bool? all = null;
            foreach (XmlElement element in package.Files)
            {
                ProjectFile file = FindFile(XmlUtil.GetGuid(element, "guid"));
                // Source files and guids the project does not know are never written.
                if (file == null || file.IsSource)
                    continue;
                // The handler is asked only for a file that already exists. A missing file, or no
                // handler, means the file is extracted without asking.
                if (all == null && File.Exists(file.LocalFilePath) && shouldOverwrite != null)
                {
                    OverwriteFileEventResult result = shouldOverwrite(file);
                    if (result == OverwriteFileEventResult.Cancel)
                        throw new CancelException();
                    if (result == OverwriteFileEventResult.YesToAll || result == OverwriteFileEventResult.NoToAll)
                        all = result == OverwriteFileEventResult.YesToAll;
                    if (result == OverwriteFileEventResult.No || result == OverwriteFileEventResult.NoToAll)
                        continue;
                }
                else if (all == false)
                {
                    continue;
                }
                package.Extract(XmlUtil.Get(element, "entry"), file.LocalFilePath);
                // Only extracted files get the import time; skipped ones keep their old value.
                file.PackageImportedAt = DateTime.Now;
            }
            // Saved after all files are in. A Cancel throws before this, leaving files already
            // extracted in place but not saved.
            Save();
        }
    }
}
