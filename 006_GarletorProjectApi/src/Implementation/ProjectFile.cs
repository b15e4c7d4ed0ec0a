using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// A file of the project in one language. The source language's file and its copy in each
    /// target language share the name in the project; a target file knows its source file.
    /// </summary>
    internal class ProjectFile : ITranslatableFile
    {
        readonly Project _project;
        readonly Guid _guid;
        Language _language;
        readonly string _filenameInProject;
        FileRole _role;
        readonly Guid _sourceGuid;
        string _fileTypeName;
        Guid _fileTypeGuid;
        internal Guid StatusGuid;
        internal Guid TargetStatusGuid;
        internal Guid PackageTargetStatusGuid;
        DateTime _dueDate;
        DateTime _packageDueDate;
        internal string PackageName;
        internal DateTime PackageImportedAt;
        int _revision = 1;
        string _currentFilename;
        string _checkedOutTo;
        internal readonly WordCountInformation Counts = new WordCountInformation();
        readonly List<AuxiliaryFile> _auxiliaryFiles = new List<AuxiliaryFile>();
        readonly List<BilingualReferenceFile> _bilingualReferenceFiles = new List<BilingualReferenceFile>();

        public ProjectFile(Project project, Guid guid, Language language, string filenameInProject, FileRole role, Guid sourceGuid)
        {
            _project = project;
            _guid = guid;
            _language = language;
            _filenameInProject = filenameInProject;
            _role = role;
            _sourceGuid = sourceGuid;
        }

        #region IProjectFile

        public IProject Project { get { return _project; } }
        public Guid Guid { get { return _guid; } }
        public string Filename { get { return Path.GetFileName(PathUtil.ToLocalPath(_filenameInProject)); } }
        public string FilenameInProject { get { return _filenameInProject; } }
        public string PathInProject
        {
            get
            {
                // Project paths use backslashes. PathInProject keeps the trailing one:
                // "docs\a.doc" gives "docs\", and a file at the top gives "".
                int slash = _filenameInProject.LastIndexOf('\\');
                return slash < 0 ? "" : _filenameInProject.Substring(0, slash + 1);
            }
        }

        string OriginalPath
        {
            // The original file sits under its language's folder at its path in the project. For
            // example, "docs\a.doc" lies in <language folder>\docs\a.doc.
            get { return Path.Combine(_project.LanguageFolder(_language), PathUtil.ToLocalPath(_filenameInProject)); }
        }

        public string LocalFilePath
        {
            // The current file is in the same folder as the original and differs only by name,
            // which a conversion may have changed.
            get { return Path.Combine(Path.GetDirectoryName(OriginalPath), CurrentFilename); }
        }

        public long Size
        {
            get { return File.Exists(LocalFilePath) ? new FileInfo(LocalFilePath).Length : 0; }
        }

        /// <summary>The role, type name and type are the file's in every language.</summary>
        public FileRole FileRole
        {
            get { return _role; }
            set
            {
                // Role, type name and type are set on every language's copy of the file, matched
                // by name in the project. This keeps the copies alike.
                foreach (ProjectFile file in _project.FilesNamed(_filenameInProject))
                    file._role = value;
                _project.MarkChanged();
            }
        }

        public string FileTypeName
        {
            get { return _fileTypeName; }
            set
            {
                foreach (ProjectFile file in _project.FilesNamed(_filenameInProject))
                    file._fileTypeName = value;
                _project.MarkChanged();
            }
        }

        public IFileTypeInformation FileTypeInformation
        {
            get { return Implementation.FileTypeInformation.Find(_fileTypeGuid); }
            set
            {
                foreach (ProjectFile file in _project.FilesNamed(_filenameInProject))
                    file.SetFileType(value);
                _project.MarkChanged();
            }
        }

        internal void SetFileType(IFileTypeInformation type)
        {
            // A null type clears both the guid and the name.
            _fileTypeGuid = type == null ? Guid.Empty : type.Guid;
            _fileTypeName = type == null ? null : type.FileTypeName;
        }

        public IProjectPackageCreation CurrentProjectPackage { get { return PackageName == null ? null : new ProjectPackageCreation(PackageName, null); } }
        public IProjectPackageImport[] ProjectPackageImportOperations { get { return new IProjectPackageImport[0]; } }

        #endregion

        #region ILanguageFile, ILocalizableFile

        public Language Language { get { return _language; } }

        internal void SetLanguage(Language language)
        {
            _language = language;
        }

        public bool IsSource { get { return _language.Equals(_project.SourceLanguage); } }

        public IFileStatus Status { get { return _project.Workflow.GetFileStatus(StatusGuid); } }

        public IFileStatus TargetFileStatus
        {
            get { return _project.Workflow.GetFileStatus(TargetStatusGuid); }
            set { TargetStatusGuid = value == null ? Guid.Empty : value.Guid; _project.MarkChanged(); }
        }

        public IFileRevision LatestRevision { get { return new FileRevision(this); } }
        internal int Revision { get { return _revision; } }

        public DateTime DueDate
        {
            // A file without its own due date, marked by MinValue, uses the project's due date.
            get { return _dueDate == DateTime.MinValue ? _project.DueDate : _dueDate; }
            set { _dueDate = value; _project.MarkChanged(); }
        }

        /// <summary>The files of a server's own projects are worked on here: they are checked out to this user.</summary>
        public IUser CheckedOutTo { get { return new User(_checkedOutTo ?? Environment.UserName); } }
        /// <summary>
        /// A file with no recorded user counts as checked out to the current user.
        /// </summary>
        public bool IsCheckedOutToMe { get { return _checkedOutTo == null || _checkedOutTo == Environment.UserName; } }
        public bool IsReleasingOwnership { get { return false; } }

        public void CheckOut()
        {
            _checkedOutTo = Environment.UserName;
            _project.MarkChanged();
        }

        /// <summary>Copies the file to the folder, under its path in the project and current name.</summary>
        public void DownloadLatestVersion(string folder)
        {
            if (!File.Exists(LocalFilePath))
                throw new FileNotFoundException(string.Format("The project file {0} is missing.", LocalFilePath), LocalFilePath);
            string destination = Path.Combine(folder, PathUtil.ToLocalPath(PathInProject + CurrentFilename));
            Directory.CreateDirectory(Path.GetDirectoryName(destination));
            File.Copy(LocalFilePath, destination, true);
        }

        public DateTime CurrentProjectPackageDueDate
        {
            // DateTime.MaxValue marks a due date that is not set, as the file lists read it.
            get { return _packageDueDate == DateTime.MinValue ? DateTime.MaxValue : _packageDueDate; }
            set { _packageDueDate = value; _project.MarkChanged(); }
        }

        public IFileStatus CurrentProjectPackageTargetFileStatus
        {
            get { return _project.Workflow.GetFileStatus(PackageTargetStatusGuid); }
            set { PackageTargetStatusGuid = value == null ? Guid.Empty : value.Guid; _project.MarkChanged(); }
        }

        public DateTime LastProjectPackageImportedAt { get { return PackageImportedAt; } }

        #endregion

        #region ITranslatableFile

        string Extension { get { return Path.GetExtension(CurrentFilename).ToLowerInvariant(); } }
        public bool IsTTX { get { return Extension == FileTypes.TTXFileExtension; } }
        public bool IsITD { get { return Extension == ".itd"; } }
        public bool IsTaggedRTF { get { return Extension == ".rtf" && _fileTypeName == "WorkbenchRtf"; } }

        /// <summary>The name of the file as it is now, which a conversion may have changed.</summary>
        public string CurrentFilename
        {
            get { return _currentFilename ?? Filename; }
            internal set { _currentFilename = value; _project.MarkChanged(); }
        }

        public IWordCountInformation WordCount { get { return Counts; } }

        public ITranslatableFile SourceLanguageFile
        {
            // A target file finds its source through the source guid. If that file has left the
            // project, the result is null.
            get { return IsSource ? this : _project.FindFile(_sourceGuid); }
        }

        public IAuxiliaryFile[] AuxiliaryFiles { get { return _auxiliaryFiles.ToArray(); } }

        internal IAuxiliaryFile AddAuxiliaryFile(string localFilePath, string fileTypeName)
        {
            AuxiliaryFile file = new AuxiliaryFile(this, Guid.NewGuid(), fileTypeName, Path.GetFileName(localFilePath));
            Directory.CreateDirectory(Path.GetDirectoryName(file.LocalFilePath));
            File.Copy(localFilePath, file.LocalFilePath, true);
            _auxiliaryFiles.Add(file);
            _project.MarkChanged();
            return file;
        }

        internal void RemoveAuxiliaryFile(AuxiliaryFile file)
        {
            if (File.Exists(file.LocalFilePath))
                File.Delete(file.LocalFilePath);
            _auxiliaryFiles.Remove(file);
            _project.MarkChanged();
        }

        internal string AuxiliaryFolder
        {
            get { return Path.Combine(Path.Combine(_project.LanguageFolder(_language), "Auxiliary"), _guid.ToString()); }
        }

        public IBilingualReferenceFile BilingualReferenceFile
        {
            get
            {
                // Reference files are kept on the source file, keyed by target language. A target
                // file reads its own from there, and a source file has none.
                ITranslatableFile source = IsSource ? null : SourceLanguageFile;
                return source == null ? null : source.GetBilingualReferenceFile(_language);
            }
        }

        public IBilingualReferenceFile GetBilingualReferenceFile(Language targetLanguage)
        {
            return _bilingualReferenceFiles.Find(b => b.TargetLanguage.Equals(targetLanguage));
        }

        internal IBilingualReferenceFile AddBilingualReferenceFile(string bilingualFilePath, Language targetLanguage, bool isReviewed)
        {
            // A new reference file replaces any existing one for the same target language.
            RemoveBilingualReferenceFileIfAny(targetLanguage);
            BilingualReferenceFile file = new BilingualReferenceFile(this, targetLanguage, Path.GetFileName(bilingualFilePath), isReviewed);
            Directory.CreateDirectory(Path.GetDirectoryName(file.LocalFilePath));
            File.Copy(bilingualFilePath, file.LocalFilePath, true);
            _bilingualReferenceFiles.Add(file);
            return file;
        }

        public void RemoveBilingualReferenceFile(Language targetLanguage)
        {
            if (GetBilingualReferenceFile(targetLanguage) == null)
                throw new ProjectApiException(string.Format("The file {0} has no bilingual reference file for {1}.", Filename, targetLanguage));
            RemoveBilingualReferenceFileIfAny(targetLanguage);
        }

        internal void RemoveBilingualReferenceFileIfAny(Language targetLanguage)
        {
            BilingualReferenceFile file = _bilingualReferenceFiles.Find(b => b.TargetLanguage.Equals(targetLanguage));
            if (file == null)
                return;
            if (File.Exists(file.LocalFilePath))
                File.Delete(file.LocalFilePath);
            _bilingualReferenceFiles.Remove(file);
            _project.MarkChanged();
        }

        internal string BilingualReferenceFolder(Language targetLanguage)
        {
            // Reference files lie under the target language's folder, not the source's. Removing
            // that language therefore deletes them with its folder.
            return Path.Combine(Path.Combine(_project.LanguageFolder(targetLanguage), "BilingualReference"), _guid.ToString());
        }

        internal Project OwnProject { get { return _project; } }

        /// <summary>A source file leaves the project in every language; a target file alone.</summary>
        public void RemoveFromProject()
        {
            // Removing a source file removes it in every language. A target file leaves alone.
            if (IsSource)
                _project.DeleteFilesAndDependencies(_filenameInProject);
            else
                _project.RemoveFile(this);
        }

        #endregion

        #region Files on disk

        internal void CopyIn(string localFilePath)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(OriginalPath));
            File.Copy(localFilePath, OriginalPath, true);
        }

        /// <summary>A target language's file starts as a copy of the source file.</summary>
        internal ProjectFile CreateTargetFile(Language language)
        {
            // The copy gets a new guid and records this file's guid as its source. Only type and
            // status are carried over. Due dates, checkout and revision start fresh.
            ProjectFile target = new ProjectFile(_project, Guid.NewGuid(), language, _filenameInProject, _role, _guid);
            target._fileTypeGuid = _fileTypeGuid;
            target._fileTypeName = _fileTypeName;
            target.StatusGuid = StatusGuid;
            // A missing source file on disk still gives a target entry, just without a file copy.
            if (File.Exists(OriginalPath))
                target.CopyIn(OriginalPath);
            return target;
        }

        internal void DeleteFromDisk()
        {
            // Both paths are checked, because they are the same path until the file is renamed,
            // and the second delete must not fail.
            foreach (string path in new string[] { OriginalPath, LocalFilePath })
            {
                if (File.Exists(path))
                    File.Delete(path);
            }
            if (Directory.Exists(AuxiliaryFolder))
                Directory.Delete(AuxiliaryFolder, true);
            foreach (BilingualReferenceFile file in _bilingualReferenceFiles)
            {
                if (File.Exists(file.LocalFilePath))
                    File.Delete(file.LocalFilePath);
            }
        }

        #endregion

        #region Persistence

        internal static ProjectFile Load(Project project, XmlElement element)
        {
            ProjectFile file = new ProjectFile(project, XmlUtil.GetGuid(element, "guid"), XmlUtil.GetLanguage(element, "lang"),
                XmlUtil.Get(element, "name"), (FileRole)XmlUtil.GetInt(element, "role"), XmlUtil.GetGuid(element, "source"));
            file._fileTypeName = XmlUtil.Get(element, "fileType");
            file._fileTypeGuid = XmlUtil.GetGuid(element, "fileTypeGuid");
            file.StatusGuid = XmlUtil.GetGuid(element, "status");
            file.TargetStatusGuid = XmlUtil.GetGuid(element, "targetStatus");
            file.PackageTargetStatusGuid = XmlUtil.GetGuid(element, "packageTargetStatus");
            file._dueDate = XmlUtil.GetDate(element, "dueDate");
            file._packageDueDate = XmlUtil.GetDate(element, "packageDueDate");
            file.PackageName = XmlUtil.Get(element, "package");
            file.PackageImportedAt = XmlUtil.GetDate(element, "packageImportedAt");
            // The revision is never below 1. A missing or zero value reads as 1.
            file._revision = Math.Max(1, XmlUtil.GetInt(element, "revision"));
            file._currentFilename = XmlUtil.Get(element, "currentFilename");
            file._checkedOutTo = XmlUtil.Get(element, "checkedOutTo");
            file.Counts.Load(element["WordCount"]);
            foreach (XmlElement aux in element.SelectNodes("AuxiliaryFile"))
                file._auxiliaryFiles.Add(new AuxiliaryFile(file, XmlUtil.GetGuid(aux, "guid"), XmlUtil.Get(aux, "fileType"), XmlUtil.Get(aux, "name")));
            foreach (XmlElement reference in element.SelectNodes("BilingualReferenceFile"))
                file._bilingualReferenceFiles.Add(new BilingualReferenceFile(file, XmlUtil.GetLanguage(reference, "lang"), XmlUtil.Get(reference, "name"), XmlUtil.GetBool(reference, "reviewed")));
            return file;
        }

        internal void Save(XmlElement parent)
        {
            XmlElement element = XmlUtil.Add(parent, "File");
            XmlUtil.Set(element, "guid", _guid);
            XmlUtil.Set(element, "lang", _language.IsoCode);
            XmlUtil.Set(element, "name", _filenameInProject);
            XmlUtil.Set(element, "role", (int)_role);
            // Empty guids and MinValue dates are left out, so unset values are absent from the
            // file.
            if (_sourceGuid != Guid.Empty)
                XmlUtil.Set(element, "source", _sourceGuid);
            XmlUtil.Set(element, "fileType", _fileTypeName);
            if (_fileTypeGuid != Guid.Empty)
                XmlUtil.Set(element, "fileTypeGuid", _fileTypeGuid);
            if (StatusGuid != Guid.Empty)
                XmlUtil.Set(element, "status", StatusGuid);
            if (TargetStatusGuid != Guid.Empty)
                XmlUtil.Set(element, "targetStatus", TargetStatusGuid);
            if (PackageTargetStatusGuid != Guid.Empty)
                XmlUtil.Set(element, "packageTargetStatus", PackageTargetStatusGuid);
            if (_dueDate != DateTime.MinValue)
                XmlUtil.Set(element, "dueDate", _dueDate);
            if (_packageDueDate != DateTime.MinValue)
                XmlUtil.Set(element, "packageDueDate", _packageDueDate);
            XmlUtil.Set(element, "package", PackageName);
            if (PackageImportedAt != DateTime.MinValue)
                XmlUtil.Set(element, "packageImportedAt", PackageImportedAt);
            XmlUtil.Set(element, "revision", _revision);
            XmlUtil.Set(element, "currentFilename", _currentFilename);
            XmlUtil.Set(element, "checkedOutTo", _checkedOutTo);
            Counts.Save(element);
            foreach (AuxiliaryFile aux in _auxiliaryFiles)
            {
                XmlElement auxElement = XmlUtil.Add(element, "AuxiliaryFile");
                XmlUtil.Set(auxElement, "guid", aux.Guid);
                XmlUtil.Set(auxElement, "fileType", aux.FileTypeName);
                XmlUtil.Set(auxElement, "name", aux.Filename);
            }
            foreach (BilingualReferenceFile reference in _bilingualReferenceFiles)
            {
                XmlElement referenceElement = XmlUtil.Add(element, "BilingualReferenceFile");
                XmlUtil.Set(referenceElement, "lang", reference.TargetLanguage.IsoCode);
                XmlUtil.Set(referenceElement, "name", reference.Filename);
                XmlUtil.Set(referenceElement, "reviewed", reference.IsReviewed);
            }
        }

        #endregion

        public override string ToString()
        {
            return _filenameInProject;
        }
    }

    internal class FileRevision : IFileRevision
    {
        readonly ProjectFile _file;

        public FileRevision(ProjectFile file)
        {
            _file = file;
        }

        public string Filename { get { return _file.CurrentFilename; } }
        public int RevisionNumber { get { return _file.Revision; } }

        public IFileStatus Status
        {
            get { return _file.Status; }
            // Setting the status goes through the project so it is set the same way as for a list
            // of files.
            set { _file.OwnProject.SetFileStatus(new ILocalizableFile[] { _file }, value); }
        }
    }

    /// <summary>A file a task made for a project file, such as a verification report.</summary>
    internal class AuxiliaryFile : IAuxiliaryFile
    {
        readonly ProjectFile _file;
        string _fileTypeName;

        public AuxiliaryFile(ProjectFile file, Guid guid, string fileTypeName, string filename)
        {
            _file = file;
            Guid = guid;
            _fileTypeName = fileTypeName;
            Filename = filename;
        }

        public IProject Project { get { return _file.Project; } }
        public Guid Guid { get; private set; }
        public string Filename { get; private set; }

        public string FileTypeName
        {
            get { return _fileTypeName; }
            set { _fileTypeName = value; _file.OwnProject.MarkChanged(); }
        }

        public string FilenameInProject
        {
            get
            {
                string folder = Path.GetDirectoryName(PathUtil.ToLocalPath(_file.FilenameInProject));
                return PathUtil.ToProjectPath(Path.Combine(folder, Filename));
            }
        }

        public string PathInProject { get { return _file.PathInProject; } }
        public string LocalFilePath { get { return Path.Combine(Path.Combine(_file.AuxiliaryFolder, Guid.ToString()), Filename); } }
        public long Size { get { return File.Exists(LocalFilePath) ? new FileInfo(LocalFilePath).Length : 0; } }

        /// <summary>An auxiliary file keeps its role; only the project's own files change roles.</summary>
        public FileRole FileRole
        {
            // An auxiliary file's role is always Other. Setting Other does nothing, and any other
            // role throws.
            get { return FileRole.Other; }
            set
            {
                if (value != FileRole.Other)
                    throw new ProjectApiException(string.Format("The role of the auxiliary file {0} can't change.", Filename));
            }
        }

        public IFileTypeInformation FileTypeInformation
        {
            get { return null; }
            // Only the type name is kept. The getter still returns null.
            set { FileTypeName = value == null ? null : value.FileTypeName; }
        }

        public IProjectPackageCreation CurrentProjectPackage { get { return null; } }
        public IProjectPackageImport[] ProjectPackageImportOperations { get { return new IProjectPackageImport[0]; } }

        public void RemoveFromProject()
        {
            _file.RemoveAuxiliaryFile(this);
        }
    }

    internal class BilingualReferenceFile : IBilingualReferenceFile
    {
        readonly ProjectFile _file;
        bool _isReviewed;

        public BilingualReferenceFile(ProjectFile file, Language targetLanguage, string filename, bool isReviewed)
        {
            _file = file;
            TargetLanguage = targetLanguage;
            Filename = filename;
            _isReviewed = isReviewed;
        }

        public Language TargetLanguage { get; private set; }
        public string Filename { get; private set; }
        public string LocalFilePath { get { return Path.Combine(_file.BilingualReferenceFolder(TargetLanguage), Filename); } }

        public bool IsReviewed
        {
            get { return _isReviewed; }
            set { _isReviewed = value; _file.OwnProject.MarkChanged(); }
        }
    }
}
