using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// A project server's local side: the projects, customers, default settings and templates it
    /// keeps in its local data folder (server.xml lists them; each project has its own folder).
    /// </summary>
    internal abstract class ServerBase : IServer
    {
        const string SERVER_FILE = "server.xml";

        protected readonly Application _application;
        readonly Guid _guid;
        string _name;
        string _localDataFolder;
        bool _isLoggedIn;
        bool _loaded;
        bool _loading;
        readonly List<Project> _projects = new List<Project>();
        readonly List<string> _missingProjectPaths = new List<string>();
        readonly List<Customer> _customers = new List<Customer>();
        readonly List<ProjectTemplate> _templates = new List<ProjectTemplate>();
        SettingsGroup _defaultSettings;

        protected ServerBase(Application application, Guid guid, string name, string localDataFolder)
        {
            _application = application;
            _guid = guid;
            _name = name;
            _localDataFolder = localDataFolder;
        }

        internal Application Application { get { return _application; } }

        public Guid Guid { get { return _guid; } }

        public string Name
        {
            get { return _name; }
            set
            {
                // Each change is written to the application's server list at once.
                if (string.IsNullOrEmpty(value))
                    throw new ArgumentException("A server needs a name.");
                _name = value;
                _application.SaveServers();
            }
        }

        public string LocalDataFolder
        {
            get { return _localDataFolder; }
            set { MoveLocalDataFolder(value); }
        }

        public virtual bool IsLoggedIn { get { return _isLoggedIn; } }

        public virtual bool IsLoggedInOnline { get { return false; } }

        /// <summary>Reads the server's data on the first login; logging in again keeps the projects already open.</summary>
        public virtual void Login(Credential credential)
        {
            // The data is read before the flag is set, so a failed read leaves the server logged
            // out.
            EnsureLoaded();
            _isLoggedIn = true;
        }

        /// <summary>Saves what the projects still hold unsaved, then lets them go.</summary>
        public virtual void Logout()
        {
            // Projects are saved only if they were read. The missing-project list is kept until
            // the next read clears it.
            if (_loaded)
                SaveUnsavedProjects();
            _isLoggedIn = false;
            // This is cleared so the next login reads server.xml again.
            _loaded = false;
            _projects.Clear();
        }

        #region Local data

        string ServerFilePath
        {
            get { return Path.Combine(_localDataFolder, SERVER_FILE); }
        }

        void EnsureLoaded()
        {
            if (_loaded)
                return;

            _projects.Clear();
            _missingProjectPaths.Clear();
            _customers.Clear();
            _templates.Clear();
            // While the settings load, their change callback must not save. Otherwise server.xml
            // would be rewritten before the projects are read, and their entries would be lost.
            _loading = true;
            try
            {
                // The settings group is rebuilt on each read, so no earlier values carry over.
                _defaultSettings = new SettingsGroup(OnDefaultSettingsChanged, Name, new Language());

                if (File.Exists(ServerFilePath))
                {
                    XmlElement root = XmlUtil.Load(ServerFilePath).DocumentElement;
                    foreach (XmlElement element in root.SelectNodes("Customers/Customer"))
                        _customers.Add(new Customer(this, XmlUtil.GetGuid(element, "guid"), XmlUtil.Get(element, "name"), XmlUtil.Get(element, "email")));
                    foreach (XmlElement element in root.SelectNodes("Templates/Template"))
                        _templates.Add(new ProjectTemplate(XmlUtil.Get(element, "name"), XmlUtil.Get(element, "description"), XmlUtil.Get(element, "location")));
                    XmlElement settings = root["SettingsGroup"];
                    if (settings != null)
                        _defaultSettings.Load(settings);
                    foreach (XmlElement element in root.SelectNodes("Projects/Project"))
                    {
                        string path = XmlUtil.Get(element, "path");
                        // A rooted path is used as it stands. A relative one is taken as lying
                        // under the local data folder.
                        string fullPath = Path.IsPathRooted(path) ? path : Path.Combine(_localDataFolder, PathUtil.ToLocalPath(path));
                        // A project whose file is gone stays listed in server.xml, so it comes back
                        // once the file is there again, but it is not offered as a project.
                        if (File.Exists(fullPath))
                            _projects.Add(Project.Load(this, fullPath));
                        else
                            _missingProjectPaths.Add(path);
                    }
                }
            }
            finally
            {
                _loading = false;
            }
            // This is set only after a full read. If reading throws, the next call clears the
            // lists and starts over.
            _loaded = true;
        }

        void OnDefaultSettingsChanged()
        {
            if (!_loading)
                SaveServerData();
        }

        internal void SaveServerData()
        {
            XmlDocument document = new XmlDocument();
            XmlElement root = XmlUtil.Add(document, "Server");
            XmlUtil.Set(root, "guid", _guid);
            XmlElement customers = XmlUtil.Add(root, "Customers");
            foreach (Customer customer in _customers)
            {
                XmlElement element = XmlUtil.Add(customers, "Customer");
                XmlUtil.Set(element, "guid", customer.Guid);
                XmlUtil.Set(element, "name", customer.Name);
                XmlUtil.Set(element, "email", customer.Email);
            }
            XmlElement templates = XmlUtil.Add(root, "Templates");
            foreach (ProjectTemplate template in _templates)
            {
                XmlElement element = XmlUtil.Add(templates, "Template");
                XmlUtil.Set(element, "name", template.Name);
                XmlUtil.Set(element, "description", template.Description);
                XmlUtil.Set(element, "location", template.Location);
            }
            _defaultSettings.Save(root);
            XmlElement projects = XmlUtil.Add(root, "Projects");
            foreach (Project project in _projects)
                XmlUtil.Set(XmlUtil.Add(projects, "Project"), "path", ToStoredPath(project.ProjectFilePath));
            // Missing projects are written after the present ones. They keep their entries but
            // move to the end of the list.
            foreach (string path in _missingProjectPaths)
                XmlUtil.Set(XmlUtil.Add(projects, "Project"), "path", path);
            XmlUtil.Save(document, ServerFilePath);
        }

        /// <summary>Paths inside the local data folder are kept relative, so the folder can move.</summary>
        string ToStoredPath(string path)
        {
            // The trailing separator keeps a sibling folder from matching. With the data in
            // C:\Data, C:\Data2\p.xml stays absolute, while C:\Data\p\p.xml is stored relative.
            string folder = PathUtil.Normalize(_localDataFolder) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            // Paths are compared without regard to case, so a path whose letter case differs from
            // the folder's still counts as inside it.
            if (full.StartsWith(folder, StringComparison.OrdinalIgnoreCase))
                return PathUtil.ToProjectPath(full.Substring(folder.Length));
            return full;
        }

        /// <summary>
        /// Moves the server's data, projects included, to another folder. The new folder must be
        /// empty or missing; a failure leaves everything where it was.
        /// </summary>
        void MoveLocalDataFolder(string newFolder)
        {
            if (string.IsNullOrEmpty(newFolder))
                throw new ArgumentException("A server needs a local data folder.");
            if (PathUtil.SamePath(newFolder, _localDataFolder))
                return;
            foreach (IServer server in _application.Servers)
            {
                if (server != this && PathUtil.SamePath(server.LocalDataFolder, newFolder))
                    throw new ProjectApiException(string.Format("The folder {0} is already the local data folder of the server {1}.", newFolder, server.Name));
            }
            if (Directory.Exists(newFolder) && Directory.GetFileSystemEntries(newFolder).Length > 0)
                throw new ProjectApiException(string.Format("The folder {0} is not empty.", newFolder));
            string newFull = PathUtil.Normalize(newFolder);
            // A folder cannot be moved into its own subfolder, so that is refused here, before
            // anything has changed.
            if (newFull.StartsWith(PathUtil.Normalize(_localDataFolder) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                throw new ProjectApiException(string.Format("The folder {0} lies inside the current local data folder.", newFolder));

            bool wasLoaded = _loaded;
            if (wasLoaded)
                SaveUnsavedProjects();

            // With no old folder on disk, only the recorded path changes.
            if (Directory.Exists(_localDataFolder))
            {
                // Directory.Move needs a destination that does not exist. So the empty target
                // checked above is removed, and only its parent is created.
                if (Directory.Exists(newFolder))
                    Directory.Delete(newFolder);
                string parent = Path.GetDirectoryName(newFull);
                if (!string.IsNullOrEmpty(parent))
                    Directory.CreateDirectory(parent);
                Directory.Move(_localDataFolder, newFolder);
            }
            _localDataFolder = newFolder;
            // The new path is persisted before the projects are read again.
            _application.SaveServers();

            // The project objects point into the old folder: they are read again from the new one.
            _loaded = false;
            if (wasLoaded)
                EnsureLoaded();
        }

        void SaveUnsavedProjects()
        {
            foreach (Project project in _projects)
            {
                if (project.HasUnsavedChanges)
                    project.Save();
            }
        }

        #endregion

        #region Projects

        public IProject[] MyProjects
        {
            get
            {
                // Without a login no projects are listed. GetProject and the other lookups below
                // still read the data when logged out.
                if (!IsLoggedIn)
                    return new IProject[0];
                EnsureLoaded();
                return _projects.ToArray();
            }
        }

        public IProject GetProject(string name)
        {
            EnsureLoaded();
            return _projects.Find(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        internal void CheckProjectName(string name, Project except)
        {
            // The name becomes a folder under the local data folder, so it must be a valid file
            // name and not just spaces. The explicit list also refuses characters that
            // GetInvalidFileNameChars may not include on the running platform.
            if (string.IsNullOrEmpty(name) || name.Trim().Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0
                || name.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) >= 0)
                throw new ProjectApiException(string.Format("\"{0}\" is not a valid project name.", name));
            EnsureLoaded();
            foreach (Project project in _projects)
            {
                // Names are compared without regard to case. The except argument lets a project
                // keep its own name when it is checked again.
                if (project != except && string.Equals(project.Name, name, StringComparison.OrdinalIgnoreCase))
                    throw new ProjectApiException(string.Format("A project named {0} already exists on the server {1}.", name, Name));
            }
        }

        public IProject CreateNewProject(string name, Language sourceLanguage)
        {
            CheckProjectName(name, null);
            if (sourceLanguage == null || !sourceLanguage.IsValid)
                throw new ProjectApiException("A project needs a valid source language.");
            string folder = Path.Combine(_localDataFolder, name);
            // An existing folder is accepted only when it is empty, so no other files get mixed
            // into the project.
            if (Directory.Exists(folder) && Directory.GetFileSystemEntries(folder).Length > 0)
                throw new ProjectApiException(string.Format("The folder {0} is not empty.", folder));

            Project project = Project.Create(this, name, sourceLanguage, folder);
            // The project file is written before server.xml lists it.
            project.Save();
            _projects.Add(project);
            SaveServerData();
            return project;
        }

        /// <summary>
        /// Attaches a project file to this server. A project that is already here is returned (an
        /// archived one becomes active again); a project that was not archived where it came from
        /// is attached only when the client agrees.
        /// </summary>
        public IProject ImportProject(string projectFilePath)
        {
            return Attach(projectFilePath, false);
        }

        /// <summary>Attaches a project file; one that comes from a package (marked imported) or from the project server is attached with no question asked.</summary>
        internal Project Attach(string projectFilePath, bool fromPackage, bool fromServer = false)
        {
            if (!File.Exists(projectFilePath))
                throw new FileNotFoundException(string.Format("The project file {0} does not exist.", projectFilePath), projectFilePath);
            EnsureLoaded();

            Project project = Project.Load(this, projectFilePath);
            // A project is recognised by its Guid, not its path. Importing a copy from elsewhere
            // returns the project already here and leaves the given file unattached.
            Project existing = _projects.Find(p => p.Guid == project.Guid);
            if (existing != null)
            {
                if (existing.Status == ProjectStatus.Archived)
                    existing.Reactivate();
                return existing;
            }

            // This is checked only after the Guid match, so importing the same project again
            // doesn't fail on its own name.
            CheckProjectName(project.Name, null);
            if (fromPackage)
            {
                project.MarkImported();
            }
            else if (project.Status != ProjectStatus.Archived)
            {
                // With no event handler set, a non-archived project is attached without asking. A
                // refusal cancels the import before anything is saved.
                if (!fromServer && _application.ServerEvents != null && !_application.ServerEvents.ShouldAttachProject(project))
                    throw new CancelException();
            }
            else
            {
                project.Reactivate();
            }
            // Translation memory locations are checked before the project is saved and listed.
            project.CheckTranslationMemoryLocations(_application.ServerEvents);
            project.Save();
            _projects.Add(project);
            SaveServerData();
            return project;
        }

        internal void OnProjectDeleted(Project project)
        {
            _projects.Remove(project);
            SaveServerData();
        }

        public IProjectTemplate GetProjectTemplate(string name)
        {
            EnsureLoaded();
            return _templates.Find(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        internal void AddProjectTemplate(ProjectTemplate template)
        {
            EnsureLoaded();
            // A template with the same name, in any letter case, is replaced rather than doubled.
            _templates.RemoveAll(t => string.Equals(t.Name, template.Name, StringComparison.OrdinalIgnoreCase));
            _templates.Add(template);
            SaveServerData();
        }

        #endregion

        #region Customers, settings, file types

        public ICustomer[] Customers
        {
            get
            {
                EnsureLoaded();
                return _customers.ToArray();
            }
        }

        public ICustomer AddCustomer(string name, string email)
        {
            if (string.IsNullOrEmpty(name))
                throw new ProjectApiException("A customer needs a name.");
            EnsureLoaded();
            // Customer names must be unique, without regard to case.
            if (_customers.Exists(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)))
                throw new ProjectApiException(string.Format("A customer named {0} already exists.", name));
            Customer customer = new Customer(this, Guid.NewGuid(), name, email);
            _customers.Add(customer);
            SaveServerData();
            return customer;
        }

        public void RemoveCustomer(ICustomer customer)
        {
            EnsureLoaded();
            // Customers are matched by Guid. A customer not on the list changes nothing, but
            // server.xml is still written.
            _customers.RemoveAll(c => c.Guid == customer.Guid);
            SaveServerData();
        }

        internal Customer FindCustomer(Guid guid)
        {
            EnsureLoaded();
            return _customers.Find(c => c.Guid == guid);
        }

        public ISettingsGroup DefaultSettings
        {
            get
            {
                EnsureLoaded();
                return _defaultSettings;
            }
        }

        public IFileTypeInformation[] KnownFileTypes
        {
            get { return FileTypeInformation.All; }
        }

        #endregion
    }

    internal class LocalServer : ServerBase, ILocalServer
    {
        public LocalServer(Application application, Guid guid, string name, string localDataFolder)
            : base(application, guid, name, localDataFolder)
        {
        }
    }

    /// <summary>
    /// A remote project server. Logged in online it opens the server's projects: the files that
    /// are not yet in its local data folder are downloaded there, and the projects join the ones
    /// it lists. Logged in offline it works on the projects in its local data folder.
    /// </summary>
    internal class RemoteServer : ServerBase, IRemoteServer
    {
        internal readonly ConnectionProfileList Profiles;
        RemoteConnection _connection;

        public RemoteServer(Application application, Guid guid, string name, string localDataFolder)
            : base(application, guid, name, localDataFolder)
        {
            Profiles = new ConnectionProfileList(application, ServerType.SynergyTMS);
        }

        public override bool IsLoggedInOnline { get { return _connection != null && IsLoggedIn; } }

        /// <summary>Without a credential the client's credential provider is asked for one.</summary>
        public override void Login(Credential credential)
        {
            if (credential == null && _application.CredentialProvider != null)
                credential = _application.CredentialProvider.GetCredential(this);
            if (credential == null)
                throw new LogonCanceledException();
            // An offline login works only on the local data. _connection stays null, so
            // IsLoggedInOnline is false.
            if (credential.Offline)
            {
                base.Login(credential);
                return;
            }
            RemoteConnection connection = RemoteConnection.Login(this, DefaultServerConnectionProfile, credential, _application);
            XmlElement[] projects = connection.Projects(_application);
            foreach (XmlElement project in projects)
            {
                foreach (XmlElement file in project.SelectNodes("File"))
                {
                    string path = file.GetAttribute("path");
                    // A file already in the local data folder is not downloaded again, whatever
                    // its content. The path is mapped the same way Download maps it.
                    if (!File.Exists(Path.Combine(LocalDataFolder, path.Replace('/', Path.DirectorySeparatorChar))))
                        connection.Download(path, LocalDataFolder, _application);
                }
            }
            // The connection is kept and the login recorded only after every download has
            // succeeded. A failure throws before either happens.
            _connection = connection;
            // This must come before the loop below. MyProjects is empty while not logged in, so
            // every server project would look new.
            base.Login(credential);
            foreach (XmlElement project in projects)
            {
                // new Guid throws a FormatException on a guid attribute that is missing or
                // malformed.
                Guid guid = new Guid(project.GetAttribute("guid"));
                if (!Array.Exists(MyProjects, p => p.Guid == guid))
                    Attach(Path.Combine(LocalDataFolder, project.GetAttribute("projectFile").Replace('/', Path.DirectorySeparatorChar)), false, true);
            }
        }

        public override void Logout()
        {
            // The server session ends first, and then base.Logout saves the open projects locally.
            if (_connection != null)
                _connection.Logout(_application);
            _connection = null;
            base.Logout();
        }

        public IServerConnectionProfile[] ServerConnectionProfiles { get { return Profiles.ToArray(); } }

        public IServerConnectionProfile DefaultServerConnectionProfile
        {
            get { return Profiles.Default; }
            set { Profiles.Default = value; }
        }

        public IServerConnectionProfile AddServerConnectionProfile(string name, string server, int port, bool useSecureConnection)
        {
            return Profiles.Add(name, ServerType.SynergyTMS, server, port, useSecureConnection);
        }

        public void RemoveServerConnectionProfile(IServerConnectionProfile profile)
        {
            Profiles.Remove(profile);
        }
    }

    internal class ConnectionProfile : IServerConnectionProfile
    {
        readonly Application _application;
        readonly Guid _guid;
        string _name;
        string _server;
        int _port;
        ServerType _type;
        bool _useSecureConnection;

        public ConnectionProfile(Application application, Guid guid, string name, ServerType type, string server, int port, bool useSecureConnection)
        {
            _application = application;
            _guid = guid;
            _name = name;
            _type = type;
            _server = server;
            _port = port;
            _useSecureConnection = useSecureConnection;
        }

        public Guid Guid { get { return _guid; } }
        /// <summary>
        /// Every setter writes the application's server list at once.
        /// </summary>
        public string Name { get { return _name; } set { _name = value; _application.SaveServers(); } }
        public string Server { get { return _server; } set { _server = value; _application.SaveServers(); } }
        public int Port { get { return _port; } set { _port = value; _application.SaveServers(); } }
        public ServerType Type { get { return _type; } set { _type = value; _application.SaveServers(); } }
        public bool UseSecureConnection { get { return _useSecureConnection; } set { _useSecureConnection = value; _application.SaveServers(); } }

        public override string ToString()
        {
            return _name;
        }
    }

    /// <summary>The connection profiles of a server; the first one added is the default until another is chosen.</summary>
    internal class ConnectionProfileList
    {
        readonly Application _application;
        readonly ServerType _defaultType;
        readonly List<ConnectionProfile> _profiles = new List<ConnectionProfile>();
        ConnectionProfile _default;

        public ConnectionProfileList(Application application, ServerType defaultType)
        {
            _application = application;
            _defaultType = defaultType;
        }

        public IServerConnectionProfile[] ToArray()
        {
            return _profiles.ToArray();
        }

        public IServerConnectionProfile Default
        {
            get { return _default; }
            set
            {
                ConnectionProfile profile = value as ConnectionProfile;
                // Only a profile from this list can be the default. A null or foreign profile is
                // refused.
                if (profile == null || !_profiles.Contains(profile))
                    throw new ProjectApiException("The default connection profile must be one of the server's profiles.");
                _default = profile;
                _application.SaveServers();
            }
        }

        public IServerConnectionProfile Add(string name, ServerType type, string server, int port, bool useSecureConnection)
        {
            ConnectionProfile profile = new ConnectionProfile(_application, Guid.NewGuid(), name, type, server, port, useSecureConnection);
            _profiles.Add(profile);
            if (_default == null)
                _default = profile;
            _application.SaveServers();
            return profile;
        }

        public void Remove(IServerConnectionProfile profile)
        {
            // The last profile cannot be removed. When the default goes, the first remaining
            // profile takes over.
            if (_profiles.Count == 1 && _profiles.Contains(profile as ConnectionProfile))
                throw new ProjectApiException("A server keeps at least one connection profile.");
            _profiles.Remove(profile as ConnectionProfile);
            if (_default == profile)
                _default = _profiles[0];
            _application.SaveServers();
        }

        public void Load(XmlElement serverElement)
        {
            Guid defaultGuid = XmlUtil.GetGuid(serverElement, "defaultProfile");
            foreach (XmlElement element in serverElement.SelectNodes("Profile"))
            {
                ServerType type = _defaultType;
                string typeName = XmlUtil.Get(element, "type");
                // The type is saved as its number, and Enum.Parse accepts either a number or a
                // member name. With no type attribute, the list's default type is used.
                if (typeName != null)
                    type = (ServerType)Enum.Parse(typeof(ServerType), typeName);
                ConnectionProfile profile = new ConnectionProfile(_application, XmlUtil.GetGuid(element, "guid"), XmlUtil.Get(element, "name"), type,
                    XmlUtil.Get(element, "server"), XmlUtil.GetInt(element, "port"), XmlUtil.GetBool(element, "useSecureConnection"));
                _profiles.Add(profile);
                // The first profile is the default unless a later one carries the saved
                // defaultProfile Guid. With no match, the first one stays.
                if (_default == null || profile.Guid == defaultGuid)
                    _default = profile;
            }
        }

        public void Save(XmlElement serverElement)
        {
            // With no profiles there is no default and no defaultProfile attribute.
            if (_default != null)
                XmlUtil.Set(serverElement, "defaultProfile", _default.Guid);
            foreach (ConnectionProfile profile in _profiles)
            {
                XmlElement element = XmlUtil.Add(serverElement, "Profile");
                XmlUtil.Set(element, "guid", profile.Guid);
                XmlUtil.Set(element, "name", profile.Name);
                XmlUtil.Set(element, "type", ((int)profile.Type).ToString());
                XmlUtil.Set(element, "server", profile.Server);
                XmlUtil.Set(element, "port", profile.Port);
                XmlUtil.Set(element, "useSecureConnection", profile.UseSecureConnection);
            }
        }
    }

    /// <summary>A translation memory server the user has set up; its memories are listed once a connection to it exists.</summary>
    internal class TranslationMemoryServer : ITranslationMemoryServer
    {
        readonly Application _application;
        readonly Guid _guid;
        string _name;
        internal readonly ConnectionProfileList Profiles;

        public TranslationMemoryServer(Application application, Guid guid, string name)
        {
            _application = application;
            _guid = guid;
            _name = name;
            Profiles = new ConnectionProfileList(application, ServerType.Server);
        }

        public Guid Guid { get { return _guid; } }
        public string Name { get { return _name; } set { _name = value; _application.SaveServers(); } }
        public IServerConnectionProfile[] ServerConnectionProfiles { get { return Profiles.ToArray(); } }
        public IServerConnectionProfile DefaultServerConnectionProfile { get { return Profiles.Default; } set { Profiles.Default = value; } }

        public IServerConnectionProfile AddServerConnectionProfile(string name, ServerType type, string server, int port, bool useSecureConnection)
        {
            return Profiles.Add(name, type, server, port, useSecureConnection);
        }

        public void RemoveServerConnectionProfile(IServerConnectionProfile profile)
        {
            Profiles.Remove(profile);
        }

        public IPhysicalTranslationMemory[] TranslationMemories
        {
            get
            {
                IServerConnectionProfile profile = Profiles.Default;
                throw new ProjectApiException(string.Format("The translation memory server {0} ({1}) can't be reached from this build.", Name, profile == null ? "" : profile.Server));
            }
        }
    }

    internal class TermbaseServer : ITermbaseServer
    {
        readonly Application _application;
        readonly Guid _guid;
        string _name;
        internal readonly ConnectionProfileList Profiles;

        public TermbaseServer(Application application, Guid guid, string name)
        {
            _application = application;
            _guid = guid;
            _name = name;
            Profiles = new ConnectionProfileList(application, ServerType.TermbaseServer);
        }

        public Guid Guid { get { return _guid; } }
        public string Name { get { return _name; } set { _name = value; _application.SaveServers(); } }
        IServerConnectionProfile[] ITermbaseServer.Profiles { get { return Profiles.ToArray(); } }
        public IServerConnectionProfile DefaultProfile { get { return Profiles.Default; } set { Profiles.Default = value; } }

        public ITermbase[] Termbases
        {
            get
            {
                IServerConnectionProfile profile = Profiles.Default;
                throw new ProjectApiException(string.Format("The termbase server {0} ({1}) can't be reached from this build.", Name, profile == null ? "" : profile.Server));
            }
        }

        public IServerConnectionProfile AddServerConnectionProfile(string name, ServerType type, string server)
        {
            // Profiles added here always get port 80 and no secure connection.
            return Profiles.Add(name, type, server, 80, false);
        }

        public void RemoveServerConnectionProfile(IServerConnectionProfile profile)
        {
            Profiles.Remove(profile);
        }
    }

    internal class Customer : ICustomer
    {
        readonly ServerBase _server;
        readonly Guid _guid;
        string _name;
        string _email;

        public Customer(ServerBase server, Guid guid, string name, string email)
        {
            _server = server;
            _guid = guid;
            _name = name;
            _email = email;
        }

        public Guid Guid { get { return _guid; } }
        /// <summary>
        /// Every change rewrites server.xml.
        /// </summary>
        public string Name { get { return _name; } set { _name = value; _server.SaveServerData(); } }
        public string Email { get { return _email; } set { _email = value; _server.SaveServerData(); } }

        public override string ToString()
        {
            return _name;
        }
    }

    internal class User : IUser
    {
        readonly string _userId;

        public User(string userId)
        {
            _userId = userId;
        }

        public static User Current
        {
            // A new object is built each time from the operating system's user name, and
            // DisplayName returns that same name.
            get { return new User(Environment.UserName); }
        }

        public string UserId { get { return _userId; } }
        public string DisplayName { get { return _userId; } }

        public override string ToString()
        {
            return _userId;
        }
    }

    internal class ProjectTemplate : IProjectTemplate
    {
        public ProjectTemplate(string name, string description, string location)
        {
            Name = name;
            Description = description;
            Location = location;
        }

        public string Name { get; private set; }
        public string Description { get; private set; }
        public string Location { get; private set; }
    }
}
