using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// The application object: the servers the user has set up, kept in servers.xml in the user's
    /// data folder, together with the connection options.
    /// </summary>
    internal class Application : IApplication, IConnectionOptions, IApplicationEvents
    {
        const string SERVERS_FILE = "servers.xml";

        readonly string _dataFolder;
        readonly List<IServer> _servers = new List<IServer>();
        readonly List<TranslationMemoryServer> _translationMemoryServers = new List<TranslationMemoryServer>();
        readonly List<TermbaseServer> _termbaseServers = new List<TermbaseServer>();
        bool _useProxyServer;
        string _proxyServerAddress;
        int _proxyServerPort;
        bool _loading;

        public static string DefaultDataFolder
        {
            get
            {
                // Two nested two-argument Combine calls give, for example, "<local app
                // data>\Garletor\ProjectApi".
                return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Garletor"), "ProjectApi");
            }
        }

        public Application(string dataFolder)
        {
            _dataFolder = dataFolder;
            // Loading runs in the constructor. A missing servers.xml leaves no servers and default
            // options, and the file is first written on the first change.
            Load();
        }

        string ServersFilePath
        {
            get { return Path.Combine(_dataFolder, SERVERS_FILE); }
        }

        public IServer[] Servers
        {
            // ToArray returns a copy, so callers can only add or remove servers through the
            // methods here, which also save.
            get { return _servers.ToArray(); }
        }

        public ILocalServer AddLocalServer(string name, string localDataFolder)
        {
            // The checks run before the server is made, so a rejected name or folder adds nothing
            // and writes nothing.
            CheckNewServer(name, localDataFolder);
            LocalServer server = new LocalServer(this, Guid.NewGuid(), name, localDataFolder);
            _servers.Add(server);
            SaveServers();
            return server;
        }

        public IRemoteServer AddRemoteServer(string name, string server, int port, bool useSecureConnection, string localDataFolder)
        {
            CheckNewServer(name, localDataFolder);
            RemoteServer remoteServer = new RemoteServer(this, Guid.NewGuid(), name, localDataFolder);
            // The single profile is named after the server.
            remoteServer.AddServerConnectionProfile(name, server, port, useSecureConnection);
            _servers.Add(remoteServer);
            SaveServers();
            return remoteServer;
        }

        /// <summary>Two servers can't share a data folder: each keeps its own projects there.</summary>
        void CheckNewServer(string name, string localDataFolder)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentException("A server needs a name.", "name");
            if (string.IsNullOrEmpty(localDataFolder))
                throw new ArgumentException("A server needs a local data folder.", "localDataFolder");
            // SamePath compares full paths ignoring case and trailing separators, so "C:\Data\"
            // and "c:\data" clash.
            foreach (IServer server in _servers)
            {
                if (PathUtil.SamePath(server.LocalDataFolder, localDataFolder))
                    throw new ProjectApiException(string.Format("The folder {0} is already the local data folder of the server {1}.", localDataFolder, server.Name));
            }
        }

        public void RemoveServer(IServer server)
        {
            // The server is logged out before it leaves the list, because Dispose only logs out
            // servers that are still listed.
            if (server.IsLoggedIn)
                server.Logout();
            // Removing a server that is not listed changes nothing, but the file is still
            // rewritten.
            _servers.Remove(server);
            SaveServers();
        }

        public ITranslationMemoryServer[] TranslationMemoryServers
        {
            get { return _translationMemoryServers.ToArray(); }
        }

        public ITranslationMemoryServer AddTranslationMemoryServer(string name, ServerType type, string server, int port, bool useSecureConnection)
        {
            TranslationMemoryServer tmServer = new TranslationMemoryServer(this, Guid.NewGuid(), name);
            tmServer.AddServerConnectionProfile(name, type, server, port, useSecureConnection);
            _translationMemoryServers.Add(tmServer);
            SaveServers();
            return tmServer;
        }

        public void RemoveTranslationMemoryServer(ITranslationMemoryServer server)
        {
            // Only servers made by this class can be passed here; any other
            // ITranslationMemoryServer implementation fails the cast.
            _translationMemoryServers.Remove((TranslationMemoryServer)server);
            SaveServers();
        }

        public ITermbaseServer[] TermbaseServers
        {
            get { return _termbaseServers.ToArray(); }
        }

        public ITermbaseServer AddTermbaseServer(string name, string username, string password, string profileName, ServerType type, string server)
        {
            TermbaseServer termbaseServer = new TermbaseServer(this, Guid.NewGuid(), name);
            termbaseServer.AddServerConnectionProfile(profileName, type, server);
            // The username and password are not kept here: the client's credential provider stores
            // them for the profile's server, and the API asks it for them when it connects.
            _termbaseServers.Add(termbaseServer);
            SaveServers();
            return termbaseServer;
        }

        public void RemoveTermbaseServer(ITermbaseServer server)
        {
            _termbaseServers.Remove((TermbaseServer)server);
            SaveServers();
        }

        internal TermbaseServer FindTermbaseServer(Guid guid)
        {
            // Returns null when no termbase server has this Guid.
            return _termbaseServers.Find(s => s.Guid == guid);
        }

        internal TranslationMemoryServer FindTranslationMemoryServer(Guid guid)
        {
            return _translationMemoryServers.Find(s => s.Guid == guid);
        }

        public IConnectionOptions ConnectionOptions
        {
            get { return this; }
        }

        public bool UseProxyServer
        {
            get { return _useProxyServer; }
            // Each option setter rewrites the whole file, so setting all three options writes it
            // three times.
            set { _useProxyServer = value; SaveServers(); }
        }

        public string ProxyServerAddress
        {
            get { return _proxyServerAddress; }
            set { _proxyServerAddress = value; SaveServers(); }
        }

        public int ProxyServerPort
        {
            get { return _proxyServerPort; }
            set { _proxyServerPort = value; SaveServers(); }
        }

        public ICredentialProvider CredentialProvider { get; set; }
        public IProjectPackageImportEvents ProjectPackageImportEvents { get; set; }
        public IReturnPackageImportEvents ReturnPackageImportEvents { get; set; }
        public IServerEvents ServerEvents { get; set; }

        public IApplicationEvents Events
        {
            get { return this; }
        }

        public event UntranslatedWordCountUpdatedEventHandler UntranslatedWordCountUpdated;

        internal void OnUntranslatedWordCountUpdated(ITranslatableFile file)
        {
            if (UntranslatedWordCountUpdated != null)
                UntranslatedWordCountUpdated(file);
        }

        public IPackagePreviewInfo GetPackagePreviewInfo(string packageFilePath)
        {
            return new PackagePreviewInfo(packageFilePath);
        }

        /// <summary>
        /// A project package becomes a new project on the local server (or, imported again, updates
        /// the target files of the project it made); a return package puts its target files back
        /// into the project it came from.
        /// </summary>
        public IProjectPackageImport ImportPackage(string packageFilePath)
        {
            // The using block disposes the package reader on every return and on every exception.
            using (PackageReader package = PackageReader.Open(packageFilePath))
            {
                PackageImport import = new PackageImport(package.Name);
                if (package.IsReturnPackage)
                {
                    Project project = FindProject(package.ProjectGuid);
                    if (project == null)
                        throw new ProjectApiException(string.Format("The project {0} of the return package {1} is on no server here.", package.ProjectName, package.Name));
                    IReturnPackageImportEvents events = ReturnPackageImportEvents;
                    // The handler is copied to a local, so the callback uses the handler that was
                    // set when the import started.
                    project.ImportPackageFiles(package, events == null ? null : new Func<ProjectFile, OverwriteFileEventResult>(f => events.ShouldOverwriteTargetLanguageFile(import, project, f)));
                    import.Project = project;
                    return import;
                }

                // The first LocalServer in the list is used. The cast cannot fail because the
                // predicate matches only that type.
                LocalServer server = (LocalServer)_servers.Find(s => s is LocalServer);
                if (server == null)
                    throw new ProjectApiException("A project package is imported into the local server, and there is none.");
                if (!server.IsLoggedIn)
                    server.Login(Credential.DefaultOfflineCredential);
                IProjectPackageImportEvents packageEvents = ProjectPackageImportEvents;
                // The match is by project Guid, not by name, so a package imported again finds the
                // project it made.
                Project existing = (Project)Array.Find(server.MyProjects, p => p.Guid == package.ProjectGuid);
                if (existing != null)
                {
                    // If the handler declines, a CancelException is thrown. With no handler, the
                    // package is always imported again.
                    if (packageEvents != null && !packageEvents.ShouldImportPackageAgain(import))
                        throw new CancelException();
                    existing.ImportPackageFiles(package, packageEvents == null ? null : new Func<ProjectFile, OverwriteFileEventResult>(f => packageEvents.ShouldOverwriteTargetLanguageFile(import, existing, f)));
                    import.Project = existing;
                    return import;
                }
                // With no handler, the folder is the project name under the server's data folder:
                // "D:\Local" and "Proj" give "D:\Local\Proj". A handler that returns null cancels
                // the import.
                string folder = packageEvents == null ? Path.Combine(server.LocalDataFolder, package.ProjectName)
                    : packageEvents.GetLocalDataFolderForNewProject(import, server, package.ProjectName);
                if (folder == null)
                    throw new CancelException();
                // A missing or empty folder is accepted. Any file or subfolder in it stops the
                // import before anything is extracted.
                if (Directory.Exists(folder) && Directory.GetFileSystemEntries(folder).Length > 0)
                    throw new ProjectApiException(string.Format("The folder {0} is not empty.", folder));
                package.ExtractProject(folder);
                import.Project = server.Attach(Path.Combine(folder, package.ProjectFileName), true);
                return import;
            }
        }

        Project FindProject(Guid guid)
        {
            foreach (IServer server in _servers)
            {
                // Servers are searched in list order and the first match wins.
                IProject project = Array.Find(server.MyProjects, p => p.Guid == guid);
                if (project != null)
                    return (Project)project;
            }
            return null;
        }

        public void Dispose()
        {
            // Dispose only logs out; it does not save.
            foreach (IServer server in _servers)
            {
                if (server.IsLoggedIn)
                    server.Logout();
            }
        }

        #region Persistence

        void Load()
        {
            if (!File.Exists(ServersFilePath))
                return;

            // While this flag is set, any SaveServers call returns at once, so the file is not
            // rewritten from a half-filled list. The finally block clears the flag even when
            // parsing throws.
            _loading = true;
            try
            {
                XmlElement root = XmlUtil.Load(ServersFilePath).DocumentElement;
                XmlElement options = root["ConnectionOptions"];
                if (options != null)
                {
                    _useProxyServer = XmlUtil.GetBool(options, "useProxyServer");
                    _proxyServerAddress = XmlUtil.Get(options, "proxyServerAddress");
                    _proxyServerPort = XmlUtil.GetInt(options, "proxyServerPort");
                }
                // Local servers are read before remote ones, so after loading, every local server
                // precedes every remote one, whatever order they were added in.
                foreach (XmlElement element in root.SelectNodes("LocalServer"))
                {
                    _servers.Add(new LocalServer(this, XmlUtil.GetGuid(element, "guid"), XmlUtil.Get(element, "name"), XmlUtil.Get(element, "localDataFolder")));
                }
                foreach (XmlElement element in root.SelectNodes("RemoteServer"))
                {
                    RemoteServer server = new RemoteServer(this, XmlUtil.GetGuid(element, "guid"), XmlUtil.Get(element, "name"), XmlUtil.Get(element, "localDataFolder"));
                    server.Profiles.Load(element);
                    _servers.Add(server);
                }
                foreach (XmlElement element in root.SelectNodes("TranslationMemoryServer"))
                {
                    TranslationMemoryServer server = new TranslationMemoryServer(this, XmlUtil.GetGuid(element, "guid"), XmlUtil.Get(element, "name"));
                    server.Profiles.Load(element);
                    _translationMemoryServers.Add(server);
                }
                foreach (XmlElement element in root.SelectNodes("TermbaseServer"))
                {
                    TermbaseServer server = new TermbaseServer(this, XmlUtil.GetGuid(element, "guid"), XmlUtil.Get(element, "name"));
                    server.Profiles.Load(element);
                    _termbaseServers.Add(server);
                }
            }
            finally
            {
                _loading = false;
            }
        }

        internal void SaveServers()
        {
            if (_loading)
                return;

            XmlDocument document = new XmlDocument();
            XmlElement root = XmlUtil.Add(document, "Servers");
            XmlElement options = XmlUtil.Add(root, "ConnectionOptions");
            // ConnectionOptions is always written, even when it holds only default values.
            XmlUtil.Set(options, "useProxyServer", _useProxyServer);
            XmlUtil.Set(options, "proxyServerAddress", _proxyServerAddress);
            XmlUtil.Set(options, "proxyServerPort", _proxyServerPort);

            foreach (IServer server in _servers)
            {
                // Any server that is not an ILocalServer is written as RemoteServer, but profiles
                // are saved only for actual RemoteServer instances.
                XmlElement element = XmlUtil.Add(root, server is ILocalServer ? "LocalServer" : "RemoteServer");
                XmlUtil.Set(element, "guid", server.Guid);
                XmlUtil.Set(element, "name", server.Name);
                XmlUtil.Set(element, "localDataFolder", server.LocalDataFolder);
                RemoteServer remoteServer = server as RemoteServer;
                if (remoteServer != null)
                    remoteServer.Profiles.Save(element);
            }
            foreach (TranslationMemoryServer server in _translationMemoryServers)
            {
                XmlElement element = XmlUtil.Add(root, "TranslationMemoryServer");
                XmlUtil.Set(element, "guid", server.Guid);
                XmlUtil.Set(element, "name", server.Name);
                server.Profiles.Save(element);
            }
            foreach (TermbaseServer server in _termbaseServers)
            {
                XmlElement element = XmlUtil.Add(root, "TermbaseServer");
                XmlUtil.Set(element, "guid", server.Guid);
                XmlUtil.Set(element, "name", server.Name);
                server.Profiles.Save(element);
            }
            // The whole file is rewritten on every change.
            XmlUtil.Save(document, ServersFilePath);
        }

        #endregion
    }

    internal static class PathUtil
    {
        public static string Normalize(string path)
        {
            // A relative path resolves against the current directory. Trailing separators are
            // trimmed so that "C:\a\" equals "C:\a".
            return Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        }

        public static bool SamePath(string a, string b)
        {
            // Two nulls are equal; a null never equals a path.
            if (a == null || b == null)
                return a == b;
            return string.Equals(Normalize(a), Normalize(b), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>A project path is kept with single backslashes, as the program's file trees split it.</summary>
        public static string ToProjectPath(string path)
        {
            // For example, "/a//b/c\" becomes "a\b\c": doubled, leading and trailing separators
            // are all dropped.
            string[] parts = path.Replace('/', '\\').Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
            return string.Join("\\", parts);
        }

        public static string ToLocalPath(string projectPath)
        {
            // On Windows the separator is already a backslash, so the path is returned unchanged.
            return projectPath.Replace('\\', Path.DirectorySeparatorChar);
        }
    }
}
