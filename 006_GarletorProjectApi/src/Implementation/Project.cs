using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// A project of a server, kept in its own folder: the project file (name + extension) and one
    /// sub-folder per language (ISO code) holding that language's files.
    /// </summary>
    internal partial class Project : IProject
    {
        readonly ServerBase _server;
        Guid _guid;
        string _name;
        string _description = "";
        ProjectStatus _status = ProjectStatus.Pending;
        ProjectStatus _statusBeforeArchive = ProjectStatus.Pending;
        DateTime _dueDate;
        DateTime _createdAt;
        string _createdBy;
        DateTime _startedAt;
        DateTime _completedAt;
        bool _isImported;
        Guid _customerGuid;
        Language _sourceLanguage;
        readonly List<Language> _targetLanguages = new List<Language>();
        readonly Workflow _workflow;
        readonly List<ProjectFile> _files = new List<ProjectFile>();
        readonly SettingsGroup _defaultSettings;
        readonly List<SettingsGroup> _languageSettings = new List<SettingsGroup>();
        readonly TranslationMemory _masterTranslationMemory;
        readonly TranslationMemory _referenceTranslationMemory;
        readonly TranslationMemory _projectTranslationMemory;
        readonly List<Termbase> _termbases = new List<Termbase>();
        Termbase _masterTermbase;
        Dictionary<Language, string> _masterTermbaseIndexes = new Dictionary<Language, string>();
        string _localDataFolder;
        bool _hasUnsavedChanges;

        Project(ServerBase server, string localDataFolder)
        {
            _server = server;
            _localDataFolder = localDataFolder;
            _workflow = new Workflow(this);
            _defaultSettings = new SettingsGroup(MarkChanged, "", new Language());
            _masterTranslationMemory = new TranslationMemory(this, "master");
            _referenceTranslationMemory = new TranslationMemory(this, "reference");
            _projectTranslationMemory = new TranslationMemory(this, "project");
        }

        internal static Project Create(ServerBase server, string name, Language sourceLanguage, string localDataFolder)
        {
            Project project = new Project(server, localDataFolder);
            project._guid = Guid.NewGuid();
            project._name = name;
            // The default settings start with the project's name, which lets the Name setter keep
            // the two in step.
            project._defaultSettings.Name = name;
            project._defaultSettings.CopyFrom((SettingsGroup)server.DefaultSettings);
            project._sourceLanguage = sourceLanguage;
            project._createdAt = DateTime.Now;
            project._createdBy = Environment.UserName;
            // MaxValue means the project has no due date.
            project._dueDate = DateTime.MaxValue;
            project._workflow.AddDefaults();
            return project;
        }

        internal string ProjectFilePath
        {
            get { return Path.Combine(_localDataFolder, _name + FileTypes.ProjectFileExtension); }
        }

        internal ServerBase OwnServer { get { return _server; } }

        internal void MarkChanged()
        {
            _hasUnsavedChanges = true;
        }

        #region Identity and state

        public Guid Guid { get { return _guid; } }

        /// <summary>
        /// Renaming checks the name on the server and, when the project folder is named after the
        /// project, renames the folder too.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                if (value == _name)
                    return;
                _server.CheckProjectName(value, this);
                // The order matters. The folder moves first, and the old file path is then
                // recomputed inside the moved folder. Save writes the new file before the old one
                // is deleted. If the rename fails, the old file is still there.
                string oldFile = ProjectFilePath;
                string folder = PathUtil.Normalize(_localDataFolder);
                // The folder is renamed only when its name equals the project name, ignoring case.
                // Otherwise only the project file's name changes.
                if (string.Equals(Path.GetFileName(folder), _name, StringComparison.OrdinalIgnoreCase))
                {
                    string newFolder = Path.Combine(Path.GetDirectoryName(folder), value);
                    if (Directory.Exists(newFolder))
                        throw new ProjectApiException(string.Format("The folder {0} already exists.", newFolder));
                    // If the folder does not exist yet, the project just points at the new folder.
                    if (Directory.Exists(folder))
                        Directory.Move(folder, newFolder);
                    oldFile = Path.Combine(newFolder, _name + FileTypes.ProjectFileExtension);
                    _localDataFolder = newFolder;
                }
                // The default settings follow the rename only when they still carry the project
                // name, as Create sets them.
                if (_defaultSettings.Name == _name)
                    _defaultSettings.Name = value;
                _name = value;
                Save();
                // A rename that leaves the path the same, such as a case-only change, must not
                // delete the file just saved.
                if (File.Exists(oldFile) && !PathUtil.SamePath(oldFile, ProjectFilePath))
                    File.Delete(oldFile);
                _server.SaveServerData();
            }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value ?? ""; MarkChanged(); }
        }

        public ProjectStatus Status { get { return _status; } }
        public ProjectLocation Location { get { return _server is RemoteServer ? ProjectLocation.Remote : ProjectLocation.Local; } }

        public DateTime DueDate
        {
            get { return _dueDate; }
            set { _dueDate = value; MarkChanged(); }
        }

        public DateTime CreatedAt { get { return _createdAt; } }
        public IUser CreatedBy { get { return new User(_createdBy); } }
        public DateTime StartedAt { get { return _startedAt; } }
        public DateTime CompletedAt { get { return _completedAt; } }
        public bool IsImported { get { return _isImported; } }
        public bool HasUnsavedChanges { get { return _hasUnsavedChanges; } }
        public IServer Server { get { return _server; } }

        /// <summary>
        /// Moves the project's file and folders to another folder, which must be empty or missing.
        /// The old folder is removed when nothing else is left in it.
        /// </summary>
        public string LocalDataFolder
        {
            get { return _localDataFolder; }
            set
            {
                if (PathUtil.SamePath(value, _localDataFolder))
                    return;
                // The target folder must be missing or empty, so moved folders never merge with
                // existing content.
                if (Directory.Exists(value) && Directory.GetFileSystemEntries(value).Length > 0)
                    throw new ProjectApiException(string.Format("The folder {0} is not empty.", value));
                string oldFolder = _localDataFolder;
                Directory.CreateDirectory(value);
                // Only the project's own folders move: reports, the source language and each
                // target language. Anything else stays in the old folder.
                foreach (string folder in OwnFolderNames())
                {
                    string source = Path.Combine(oldFolder, folder);
                    if (Directory.Exists(source))
                        Directory.Move(source, Path.Combine(value, folder));
                }
                // The old file path is taken before _localDataFolder changes. Save then writes the
                // file in the new folder before the old one is deleted.
                string oldFile = ProjectFilePath;
                _localDataFolder = value;
                Save();
                if (File.Exists(oldFile))
                    File.Delete(oldFile);
                // The old folder is removed only when the move left it empty.
                if (Directory.Exists(oldFolder) && Directory.GetFileSystemEntries(oldFolder).Length == 0)
                    Directory.Delete(oldFolder);
                _server.SaveServerData();
            }
        }

        /// <summary>The folders the project keeps beside its file: one per language, and the reports.</summary>
        List<string> OwnFolderNames()
        {
            List<string> names = new List<string>();
            names.Add(Path.GetFileName(ReportsFolder));
            names.Add(_sourceLanguage.IsoCode);
            foreach (Language language in _targetLanguages)
                names.Add(language.IsoCode);
            return names;
        }

        public ICustomer Customer
        {
            // Guid.Empty stands for no customer. A guid the server no longer knows gives whatever
            // FindCustomer returns.
            get { return _customerGuid == Guid.Empty ? null : _server.FindCustomer(_customerGuid); }
            set { _customerGuid = value == null ? Guid.Empty : value.Guid; MarkChanged(); }
        }

        public IWorkflow Workflow { get { return _workflow; } }
        public IFileTypeInformation[] KnownFileTypes { get { return FileTypeInformation.All; } }

        #endregion

        #region Languages

        public Language SourceLanguage
        {
            get { return _sourceLanguage; }
            set
            {
                if (value == null || !value.IsValid)
                    throw new ProjectApiException("A project needs a valid source language.");
                if (value.Equals(_sourceLanguage))
                    return;
                if (_targetLanguages.Contains(value))
                    throw new ProjectApiException(string.Format("{0} is a target language of the project.", value));
                // The folder is moved before the files are relabelled, because LanguageFolder
                // builds paths from the language. Directory.Move fails when the new language's
                // folder already exists.
                string oldFolder = LanguageFolder(_sourceLanguage);
                if (Directory.Exists(oldFolder))
                    Directory.Move(oldFolder, LanguageFolder(value));
                // The files are compared with the old source language, so _sourceLanguage may
                // change only after this loop.
                foreach (ProjectFile file in _files)
                {
                    if (file.Language.Equals(_sourceLanguage))
                        file.SetLanguage(value);
                }
                _sourceLanguage = value;
                MarkChanged();
            }
        }

        public Language[] TargetLanguages { get { return _targetLanguages.ToArray(); } }

        internal bool HasTargetLanguage(Language language)
        {
            return _targetLanguages.Contains(language);
        }

        /// <summary>A new target language gets its copy of every file of the source language.</summary>
        public void AddTargetLanguage(Language language)
        {
            if (language == null || !language.IsValid)
                throw new ProjectApiException("The target language is not valid.");
            if (language.Equals(_sourceLanguage))
                throw new ProjectApiException(string.Format("{0} is the source language of the project.", language));
            // Adding a language that is already a target does nothing.
            if (_targetLanguages.Contains(language))
                return;
            _targetLanguages.Add(language);
            // FindAll gives a separate list, so adding the new target files does not disturb the
            // loop. Reference files get no target copy.
            foreach (ProjectFile source in _files.FindAll(f => f.IsSource && f.FileRole != FileRole.Reference))
                _files.Add(source.CreateTargetFile(language));
            MarkChanged();
        }

        public void RemoveTargetLanguage(Language language)
        {
            // Removing a language that is not a target does nothing, not even MarkChanged.
            if (!_targetLanguages.Remove(language))
                return;
            // FindAll gives a separate list, so the loop does not enumerate _files itself while
            // files are removed.
            foreach (ProjectFile file in _files.FindAll(f => f.Language.Equals(language)))
                RemoveFile(file);
            foreach (ProjectFile file in _files)
                file.RemoveBilingualReferenceFileIfAny(language);
            _languageSettings.RemoveAll(g => g.TargetLanguage.Equals(language));
            _masterTranslationMemory.RemoveLanguage(language);
            _referenceTranslationMemory.RemoveLanguage(language);
            _projectTranslationMemory.RemoveLanguage(language);
            // The language folder and everything in it are deleted last, after the files and
            // settings no longer point at it.
            string folder = LanguageFolder(language);
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            MarkChanged();
        }

        internal string LanguageFolder(Language language)
        {
            return Path.Combine(_localDataFolder, language.IsoCode);
        }

        #endregion

        #region Settings

        public ISettingsGroup DefaultSettings { get { return _defaultSettings; } }

        public ISettingsGroup[] SettingsGroups
        {
            get
            {
                List<ISettingsGroup> groups = new List<ISettingsGroup>();
                // The default group always comes first, followed by the language groups in the
                // order they were added.
                groups.Add(_defaultSettings);
                groups.AddRange(_languageSettings.ToArray());
                return groups.ToArray();
            }
        }

        /// <summary>The language's own group, or the default group when it has none.</summary>
        public ISettingsGroup GetTargetLanguageDefaultSettings(Language language)
        {
            SettingsGroup group = _languageSettings.Find(g => g.TargetLanguage.Equals(language));
            return group ?? (ISettingsGroup)_defaultSettings;
        }

        public ISettingsGroup CreateNewTargetLanguageDefaultSettings(Language language, string description, ISettingsGroup baseSettings)
        {
            if (!_targetLanguages.Contains(language))
                throw new ProjectApiException(string.Format("{0} is not a target language of the project.", language));
            // A target language may have at most one settings group of its own.
            if (_languageSettings.Exists(g => g.TargetLanguage.Equals(language)))
                throw new ProjectApiException(string.Format("The language {0} already has its own settings.", language));
            SettingsGroup group = new SettingsGroup(MarkChanged, description, language);
            // With no base given, the new group copies the project's default settings. Any base
            // given must be a SettingsGroup, or the cast throws.
            group.CopyFrom((SettingsGroup)(baseSettings ?? _defaultSettings));
            _languageSettings.Add(group);
            MarkChanged();
            return group;
        }

        public void DeleteSettingsGroup(ISettingsGroup settingsGroup)
        {
            if (settingsGroup == _defaultSettings)
                throw new ProjectApiException("The project's default settings can't be deleted.");
            // A group the project does not hold is ignored, but the project is still marked
            // changed.
            _languageSettings.Remove(settingsGroup as SettingsGroup);
            MarkChanged();
        }

        #endregion

        #region Translation memories and termbases

        public ITranslationMemory MasterTranslationMemory { get { return _masterTranslationMemory; } }
        public ITranslationMemory ReferenceTranslationMemory { get { return _referenceTranslationMemory; } }
        public ITranslationMemory ProjectTranslationMemory { get { return _projectTranslationMemory; } }

        /// <summary>
        /// A memory file that no longer exists is offered to the client, which may point at its new
        /// place; without an answer the memory stays as it is.
        /// </summary>
        internal void CheckTranslationMemoryLocations(IServerEvents serverEvents)
        {
            // Without client events, missing memory files are left as they are.
            if (serverEvents == null)
                return;
            foreach (TranslationMemory memory in new TranslationMemory[] { _masterTranslationMemory, _referenceTranslationMemory, _projectTranslationMemory })
            {
                foreach (PhysicalTranslationMemory physical in memory.All)
                {
                    if (File.Exists(physical.LocalPath))
                        continue;
                    string newPath = serverEvents.GetLocalTranslationMemoryLocationForAttachedProject(this, physical.LocalPath);
                    // A null or empty answer keeps the old path, and the project is not marked
                    // changed.
                    if (!string.IsNullOrEmpty(newPath))
                    {
                        physical.LocalPath = newPath;
                        MarkChanged();
                    }
                }
            }
        }

        public ITermbase MasterTermbase
        {
            get { return _masterTermbase; }
            set
            {
                // The project keeps its own Termbase built from the name and server guid, not the
                // object it was given. Null clears the master termbase.
                _masterTermbase = value == null ? null : new Termbase(_server.Application, value.Name, Termbase.GetServerGuid(value));
                MarkChanged();
            }
        }

        public IDictionary<Language, string> MasterTermbaseIndexes
        {
            get { return _masterTermbaseIndexes; }
            set
            {
                // The given dictionary is copied. A null value leaves an empty set of indexes.
                _masterTermbaseIndexes = value == null ? new Dictionary<Language, string>() : new Dictionary<Language, string>(value);
                MarkChanged();
            }
        }

        public ITermbase[] Termbases { get { return _termbases.ToArray(); } }

        public void AddTermbase(ITermbase termbase)
        {
            // A termbase the project already has, as judged by SameAs, is not added again.
            if (_termbases.Exists(t => t.SameAs(termbase)))
                return;
            _termbases.Add(new Termbase(_server.Application, termbase.Name, Termbase.GetServerGuid(termbase)));
            MarkChanged();
        }

        public void RemoveTermbase(ITermbase termbase)
        {
            _termbases.RemoveAll(t => t.SameAs(termbase));
            // Removing a termbase that is also the master clears the master too.
            if (_masterTermbase != null && _masterTermbase.SameAs(termbase))
                _masterTermbase = null;
            MarkChanged();
        }

        #endregion

        #region Lifecycle

        /// <summary>Saves the project as a template file at the location and registers it with the server.</summary>
        public void CreateNewProjectTemplate(string name, string description, string location)
        {
            if (string.IsNullOrEmpty(name))
                throw new ProjectApiException("A template needs a name.");
            XmlDocument document = ToXml();
            XmlElement root = document.DocumentElement;
            // ToXml always writes Files and Tasks, so both elements exist here. A template keeps
            // everything about the project except its files and tasks.
            root.RemoveChild(root["Files"]);
            root.RemoveChild(root["Tasks"]);
            XmlUtil.Set(root, "templateName", name);
            XmlUtil.Set(root, "templateDescription", description);
            XmlUtil.Save(document, location);
            _server.AddProjectTemplate(new ProjectTemplate(name, description, location));
        }

        public void Complete()
        {
            // Completing does not check the current status, and each call resets CompletedAt.
            _status = ProjectStatus.Completed;
            _completedAt = DateTime.Now;
            Save();
        }

        /// <summary>An archived project stays on disk and in the server's list, marked archived.</summary>
        public void Archive()
        {
            if (_status == ProjectStatus.Archived)
                return;
            // Archiving twice does nothing, so the remembered status is never overwritten with
            // Archived.
            _statusBeforeArchive = _status;
            _status = ProjectStatus.Archived;
            Save();
        }

        internal void Reactivate()
        {
            if (_status != ProjectStatus.Archived)
                return;
            // If the remembered status is itself Archived, reactivation falls back to Started.
            _status = _statusBeforeArchive == ProjectStatus.Archived ? ProjectStatus.Started : _statusBeforeArchive;
            Save();
        }

        /// <summary>
        /// Removes the project from its server and deletes what it keeps on disk: its file, its
        /// language and report folders, and its folder when nothing else is left there.
        /// </summary>
        public void Delete()
        {
            if (File.Exists(ProjectFilePath))
                File.Delete(ProjectFilePath);
            // Only the project's own folders are deleted. Other content keeps the project folder
            // on disk.
            foreach (string folder in OwnFolderNames())
            {
                string path = Path.Combine(_localDataFolder, folder);
                if (Directory.Exists(path))
                    Directory.Delete(path, true);
            }
            if (Directory.Exists(_localDataFolder) && Directory.GetFileSystemEntries(_localDataFolder).Length == 0)
                Directory.Delete(_localDataFolder);
            // The server is told only after the disk cleanup, so an I/O error leaves the project
            // registered.
            _server.OnProjectDeleted(this);
        }

        /// <summary>A task's worker thread saves too, so saves take turns.</summary>
        public void Save()
        {
            // The flag is cleared inside the lock, together with the write it describes.
            lock (_saveLock)
            {
                XmlUtil.Save(ToXml(), ProjectFilePath);
                _hasUnsavedChanges = false;
            }
        }

        readonly object _saveLock = new object();

        #endregion
    }
}
