/*
 * Holds the process-wide project API application, its local server, the list of non-archived
 * projects and the current project in static fields, and raises static events when any of them
 * change. Init must run first: it creates the application once, wires the credential provider and
 * event sinks, finds or creates the local server and logs it in offline. Connect and Disconnect
 * set the global connected flag and log servers out. Removing, disconnecting or taking a server
 * offline goes through OnConnectedServersChanged, which rebuilds the project lists via
 * UpdateProjects. Setting CurrentProject lets handlers cancel, saves unsaved work, and checks the
 * new project before switching.
 */
using System;
using System.Collections.Generic;
using Garletor.ProjectApi;
using Garletor.Desktop.Common;
using System.Windows.Forms;

namespace Garletor.Desktop.Studio.Common
{
    #region ServerManager class

    public class ServerManager
    {
        #region Private fields

        /// <summary>
        /// Used in Init both as the name of a newly created local server and to build its default
        /// local data folder.
        /// </summary>
        public const string DEFAULT_LOCALSERVERNAME = "Local";
        /// <summary>
        /// UserSettings key read and written by ShowAllProjects.
        /// </summary>
        const string SHOWALLPROJECTS = "ShowAllProjects";
        /// <summary>
        /// UserSettings key read and written by ProjectsListStatus.
        /// </summary>
        const string PROJECTSLISTSTATUS = "ProjectsListStatus";
        const string PROJECTSLIST_ALL = "ProjectsList.All";
        const string PROJECTSLIST_ALL_ARCHIVED = "ProjectsList.All.Archived";
        const string PROJECTSLIST_MY = "ProjectsList.My";
        const string PROJECTSLIST_MY_ARCHIVED = "ProjectsList.My.Archived";

        /// <summary>
        /// Set only by Init, and left null if creation fails there; Application returns it as is,
        /// and members that dereference it then throw NullReferenceException.
        /// </summary>
        static Garletor.ProjectApi.IApplication _application = null;
        static Garletor.ProjectApi.ILocalServer _localServer = null;
        /// <summary>
        /// Set true only by Connect and false only by Disconnect(); it does not follow the login
        /// state of individual servers.
        /// </summary>
        static bool _isConnected = false;
        static Garletor.ProjectApi.IProject _currentProject = null;
        /// <summary>
        /// Both collections are replaced by new objects on each UpdateProjects call and are null
        /// before the first one, so Projects, GetProject and AttachProject depend on that call
        /// having run.
        /// </summary>
        static List<Garletor.ProjectApi.IProject> _projects = null;
        static Dictionary<System.Guid, Garletor.ProjectApi.IProject> _projectsDictionary = null;
        /// <summary>
        /// Re-entrancy guard for UpdateProjects, since its ProjectsChanged handlers may call it
        /// again.
        /// </summary>
        static bool _isRetrievingProjects = false;

        static RecentItemsManager _recentItemsManager = null;

        #endregion

        #region Public events

        /// <summary>
        /// Raised from OnConnected after the project lists have been rebuilt.
        /// </summary>
        public static event Desktop.Studio.Common.ConnectionChangedEventHandler Connected;
        /// <summary>
        /// Raised at the end of Disconnect(), after every logged-in server has been asked to log
        /// out.
        /// </summary>
        public static event Desktop.Studio.Common.ConnectionChangedEventHandler Disconnected;
        public static event Desktop.Studio.Common.ConnectedServersChangedEventHandler ConnectedServersChanged;
        public static event Desktop.Studio.Common.ProjectsChangedEventHandler ProjectsChanged;
        public static event Desktop.Studio.Common.ReportsChangedEventHandler ReportsChanged;
        /// <summary>
        /// Handlers receive a shared ref flag; the value left in it after all handlers run decides
        /// whether the switch is abandoned.
        /// </summary>
        public static event Desktop.Studio.Common.BeforeCurrentProjectChangedEventHandler BeforeCurrentProjectChanged;
        public static event Desktop.Studio.Common.CurrentProjectChangedEventHandler CurrentProjectChanged;

        #endregion

        #region Public properties

        public static Garletor.ProjectApi.IApplication Application
        {
            get
            {
                return _application;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Creates the server from the config's default profile, gives the server's default profile
        /// that profile's name, then adds every other profile. The default is skipped by Guid so it
        /// is not added twice. No ConnectedServersChanged event is raised here.
        /// </summary>
        public static Garletor.ProjectApi.IRemoteServer AddRemoteServer(ServerConfig config)
        {
            ServerConnectionProfile profile = config.GetDefaultConnectionProfile();

            IRemoteServer server = Application.AddRemoteServer(config.Name, profile.Server, profile.Port, profile.UseSecureConnection, config.LocalDataFolder);
            server.DefaultServerConnectionProfile.Name = profile.Name;

            foreach (ServerConnectionProfile item in config.ServerConnectionProfiles)
            {
                if (!item.Guid.Equals(profile.Guid))
                {
                    server.AddServerConnectionProfile(item.Name, item.Server, item.Port, item.UseSecureConnection);
                }
            }
            return server;
        }

        /// <summary>
        /// Returns true when the server must reconnect: host, port or secure flag of the default
        /// profile changed, the local data folder changed, no credential is stored for the new
        /// host, or the stored username or authentication mode differs from the config's. A
        /// logged-in server is logged out before profiles and folder are changed.
        /// </summary>
        public static bool UpdateRemoteServer(Garletor.ProjectApi.IRemoteServer server, ServerConfig config)
        {
            if (server.Name != config.Name)
                server.Name = config.Name;

            ServerConnectionProfile profile = config.GetDefaultConnectionProfile();
            // Looked up by the edited default profile's host, so moving to a host with no stored
            // credential yields a reconnect.
            Credential credential = CredentialProvider.GetInstance().GetStoredCredential(profile.Server, ServerType.Default);
            Garletor.ProjectApi.IServerConnectionProfile defaultProfile = server.DefaultServerConnectionProfile;

            bool reconnect = (profile.Server != defaultProfile.Server ||
                              profile.Port != defaultProfile.Port ||
                              profile.UseSecureConnection != defaultProfile.UseSecureConnection ||
                              credential == null ||
                              (credential != null && (credential.Username != config.Credential.Username || credential.AuthenticationMode != config.Credential.AuthenticationMode)) ||
                              config.LocalDataFolder != server.LocalDataFolder);

            if (reconnect && server.IsLoggedIn)
            {
                server.Logout();
            }

            // update existing profiles and remove deleted ones
            Garletor.ProjectApi.IServerConnectionProfile newDefaultProfile = null;
            // The server's profiles are read into an array first, so removing profiles from the
            // server inside the loop below does not affect what is iterated.
            IServerConnectionProfile[] connectionProfiles = server.ServerConnectionProfiles;

            // Each existing profile is matched to an edited one by Guid and updated field by
            // field. The matched entry is removed from config.ServerConnectionProfiles, which
            // changes the caller's config, so that afterwards that list holds only new profiles.
            // Example: server has A and B, config has A and C with C as default; A is updated and
            // dropped from config, B is removed from the server, and the next loop adds C and
            // makes it the default.
            foreach (IServerConnectionProfile connectionProfile in connectionProfiles)
            {
                // Index of the current edited entry, used by RemoveAt; the break right after
                // RemoveAt ends the inner loop before the changed list is enumerated again.
                int i = 0;
                bool found = false;

                foreach (ServerConnectionProfile edited in config.ServerConnectionProfiles)
                {
                    if (connectionProfile.Guid == edited.Guid)
                    {
                        if (connectionProfile.Name != edited.Name)
                            connectionProfile.Name = edited.Name;
                        if (connectionProfile.Server != edited.Server)
                            connectionProfile.Server = edited.Server;
                        if (connectionProfile.Port != edited.Port)
                            connectionProfile.Port = edited.Port;
                        if (connectionProfile.UseSecureConnection != edited.UseSecureConnection)
                            connectionProfile.UseSecureConnection = edited.UseSecureConnection;

                        config.ServerConnectionProfiles.RemoveAt(i);

                        found = true;

                        // The default may be an existing profile found here or a newly added one
                        // found in the next loop.
                        if (connectionProfile.Guid == profile.Guid)
                            newDefaultProfile = connectionProfile;
                            
                        break;
                    }

                    i++;
                }

                if (!found)
                {
                    // we've got a profile which doesn't exist anymore => remove it
                    server.RemoveServerConnectionProfile(connectionProfile);
                }
            }

            // add new profiles
            foreach (ServerConnectionProfile addedConnectionProfile in config.ServerConnectionProfiles)
            {
                Garletor.ProjectApi.IServerConnectionProfile connectionProfile =
                    server.AddServerConnectionProfile(addedConnectionProfile.Name, addedConnectionProfile.Server,
                                                      addedConnectionProfile.Port, addedConnectionProfile.UseSecureConnection);
                if (addedConnectionProfile.Guid == profile.Guid)
                    newDefaultProfile = connectionProfile;
            }

            // set default profile
            if (!newDefaultProfile.Guid.Equals(defaultProfile.Guid))
                server.DefaultServerConnectionProfile = newDefaultProfile;

            // Folder errors are shown to the user but not rethrown; the method still returns the
            // reconnect decision computed above.
            if (config.LocalDataFolder != server.LocalDataFolder)
            {
                try
                {
                    server.LocalDataFolder = config.LocalDataFolder;
                }
                catch (Exception ex)
                {
                    MessageHelper.ShowError(AppUtil.DefaultOwnerForm, String.Format(StringResources.ServerManager_FailedToChangeLocalDataFolder, server.Name, ex.Message));
                }
            }

            return reconnect;
        }

        /// <summary>
        /// A reconnect happens only when the application is connected and the folder changes: log
        /// out, move the folder, log back in offline, then notify listeners. If moving the folder
        /// fails, the error is shown and the server still logs back in.
        /// </summary>
        public static void UpdateLocalServer(ILocalServer server, string name, string localDataFolder)
        {
            if (server.Name != name)
            {
                server.Name = name;
            }

            bool reconnect = (ServerManager.IsConnected && localDataFolder != server.LocalDataFolder);

            if (reconnect)
                server.Logout();

            if (localDataFolder != server.LocalDataFolder)
            {
                try
                {
                    server.LocalDataFolder = localDataFolder;
                }
                catch (Exception ex)
                {
                    MessageHelper.ShowError(AppUtil.DefaultOwnerForm, String.Format(StringResources.ServerManager_FailedToChangeOfflineLocalDataFolder, ex.Message));
                }
            }

            if (reconnect)
            {
                server.Login(Credential.DefaultOfflineCredential);
                OnConnectedServersChanged();
            }
        }

        /// <summary>
        /// Logs the server out before removing it from the application, then notifies listeners,
        /// which also rebuilds the project lists.
        /// </summary>
        public static void RemoveServer(Garletor.ProjectApi.IServer server)
        {
            if (server.IsLoggedIn)
            {
                server.Logout();
            }
            _application.RemoveServer(server);
            OnConnectedServersChanged();
        }

        /// <summary>
        /// The project lists are rebuilt before Connected fires, so handlers see the new lists.
        /// </summary>
        static void OnConnected()
        {
            // new connection has been made:
            // reset projects list
            UpdateProjects();

            if (Connected != null)
                Connected();
        }

        static void OnDisconnected()
        {
            if (Disconnected != null)
                Disconnected();
        }

        /// <summary>
        /// ConnectedServersChanged handlers run before the rebuild, so during those handlers
        /// Projects still holds the previous list; the rebuild then raises ProjectsChanged.
        /// </summary>
        internal static void OnConnectedServersChanged()
        {
            if (ConnectedServersChanged != null)
                ConnectedServersChanged();

            // connected servers list has changed => the current project list might have changed too
            UpdateProjects();
        }

        /// <summary>
        /// The application is created only on the first successful call; later calls reload the
        /// server list, find the local server again and log it in. Each failure shows an error and
        /// returns early, leaving later steps undone.
        /// </summary>
        public static void Init()
        {
            _recentItemsManager = RecentItemsManager.GetInstance();

            if (ServerManager._application == null)
            {
                // first retrieve the application and servers
                try
                {
                    ServerManager._application = Garletor.ProjectApi.ApplicationFactory.CreateApplication();
                }
                catch (Exception ex)
                {
                    MessageHelper.ShowError(AppUtil.DefaultOwnerForm, ex, StringResources.ServerManager_FailedToCreateApplication);
                    return;
                }

                ServerManager._application.CredentialProvider = CredentialProvider.GetInstance();
                Desktop.Studio.Common.Packages.PackageImportEvents packageEvents = new Desktop.Studio.Common.Packages.PackageImportEvents();
                ServerManager._application.ProjectPackageImportEvents = packageEvents;
                ServerManager._application.ReturnPackageImportEvents = packageEvents;
                Desktop.Studio.Common.Connection.ServerEvents serverEvents = new Desktop.Studio.Common.Connection.ServerEvents();
                ServerManager._application.ServerEvents = serverEvents;
            }

            IServer[] servers = null;

            // retrieve all servers
            try
            {
                servers = ServerManager._application.Servers;
            }
            catch (Exception ex)
            {
                MessageHelper.ShowError(AppUtil.DefaultOwnerForm, ex, StringResources.ServerManager_FailedToLoadServerList);
                return;
            }

            // get the local server from the servers' list
            ServerManager._localServer = null;

            // The loop does not stop at the first match, so if several local servers exist, the
            // last one in the list is kept.
            foreach (IServer server in servers)
            {
                if (server is Garletor.ProjectApi.ILocalServer)
                {
                    ServerManager._localServer = (Garletor.ProjectApi.ILocalServer)server;
                }
            }

            if (ServerManager._localServer == null)
            {
                // FIRST TIME: if the local server is not yet defined, it means this is
                // a new user => add a new local server
                try
                {
                    // No local server exists yet, so one is created with the default name and the
                    // default folder for that name.
                    ServerManager._localServer = ServerManager._application.AddLocalServer(DEFAULT_LOCALSERVERNAME, LocalDataFolder.GetDefaultLocalDataFolder(DEFAULT_LOCALSERVERNAME));
                }
                catch (Exception ex)
                {
                    MessageHelper.ShowError(AppUtil.DefaultOwnerForm, ex, StringResources.ServerManager_FailedToCreateLocalServer);
                    return;
                }
            }

            // force login to local server
            ServerManager._localServer.Login(Credential.DefaultOfflineCredential);
        }

        /// <summary>
        /// With more than one server the user picks in a dialog, and only OK marks the application
        /// connected. Cancel leaves the state unchanged and raises no event. With one server the
        /// application connects straight away. Depends on Init having created the application.
        /// </summary>
        public static void Connect()
        {
            // if there are multiple servers, the user has to select one
            if (_application.Servers.Length > 1)
            {
                using (ServersDialog dlg = new ServersDialog())
                {
                    dlg.Mode = ServersDialog.ServersDialogMode.Connect;

                    if (dlg.ShowDialog(AppUtil.MainForm) == DialogResult.OK)
                    {
                        _isConnected = true;
                        ServerManager.OnConnected();
                    }
                }
            }
            else // only the local server is defined => go offline
            {
                _isConnected = true;
                ServerManager.OnConnected();
            }
        }
        
        public static Garletor.ProjectApi.ILocalServer LocalServer
        {
            get { return _localServer; }
        }

        public static bool IsRemoteServer(IServer server)
        {
            return server is IRemoteServer;
        }

        /// <summary>
        /// Logs out only the given server; the global connected flag is left as it is.
        /// </summary>
        public static void Disconnect(IRemoteServer server)
        {
            server.Logout();
            ServerManager.OnConnectedServersChanged();
        }

        /// <summary>
        /// Logs the server out and back in with the offline credential, so it stays logged in but
        /// works offline.
        /// </summary>
        public static void WorkOffline(IRemoteServer server)
        {
            server.Logout();
            server.Login(Credential.DefaultOfflineCredential);
            ServerManager.OnConnectedServersChanged();
        }

        /// <summary>
        /// Order: save stored credentials, save the current project if it has changes, log out each
        /// logged-in server, then clear the flag and raise Disconnected. A failed credential save
        /// or a failed logout is shown and the remaining steps still run. The current project
        /// itself is not cleared.
        /// </summary>
        public static void Disconnect()
        {
            try
            {
                // save stored credentials
                CredentialProvider.GetInstance().Save();
            }
            catch (Exception ex)
            {
                MessageHelper.ShowError(AppUtil.DefaultOwnerForm, ex, StringResources.ServerManager_FailedToSaveCredentials);
            }

            if (CurrentProject != null && CurrentProject.HasUnsavedChanges)
            {
                CurrentProject.Save();
            }

            // disconnect servers
            foreach (IServer server in _application.Servers)
            {
                if (server.IsLoggedIn)
                {
                    try
                    {
                        server.Logout();
                    }
                    catch (Exception ex)
                    {
                        MessageHelper.ShowError(AppUtil.DefaultOwnerForm, ex, String.Format(StringResources.ServerManager_ErrorLoggingOutFromServer, server.Name));
                    }
                }
            }

            _isConnected = false;

            ServerManager.OnDisconnected();
        }

        public static bool IsConnected
        {
            get { return _isConnected; }
        }

        /// <summary>
        /// Linear search of the application's servers by Guid; returns null when none matches.
        /// </summary>
        public static IServer GetServer(System.Guid guid)
        {
            foreach (Garletor.ProjectApi.IServer server in _application.Servers)
            {
                if (server.Guid == guid)
                    return server;
            }
            return null;
        }

        public static void UpdateServers()
        {
            OnConnectedServersChanged();
        }

        /// <summary>
        /// Archives first, then clears the current project if it is the same object. Clearing goes
        /// through the setter, so BeforeCurrentProjectChanged handlers can cancel it. The rebuild
        /// then drops the archived project from the lists.
        /// </summary>
        public static void ArchiveProject(Garletor.ProjectApi.IProject project)
        {
            project.Archive();

            // update current project if it has been archived
            if (project == ServerManager.CurrentProject)
                ServerManager.CurrentProject = null;

            ServerManager.UpdateProjects();
        }

        /// <summary>
        /// Rebuilds the project lists from every server's MyProjects, leaving out archived
        /// projects. The _isRetrievingProjects flag makes a nested call made by a ProjectsChanged
        /// handler do nothing. The flag is reset even if a server throws.
        /// </summary>
        public static void UpdateProjects()
        {
            if (!ServerManager._isRetrievingProjects)
            {
                _isRetrievingProjects = true;
                try
                {
                // Fresh objects are built, so a list returned earlier by Projects is left as it
                // was.
                _projects = new List<IProject>();
                _projectsDictionary = new Dictionary<Guid,IProject>();

                // Every server in Application.Servers is read, whether or not it is logged in.
                foreach (Garletor.ProjectApi.IServer connectedServer in Application.Servers)
                {
                    Garletor.ProjectApi.IProject[] serverProjects = connectedServer.MyProjects;

                    foreach (Garletor.ProjectApi.IProject serverProject in serverProjects)
                    {
                        //Archived projects should not be shown in recent projects list
                        if (serverProject.Status != ProjectStatus.Archived)
                        {
                            ServerManager._projects.Add(serverProject);
                            // The indexer overwrites instead of throwing, so if two servers report
                            // the same Guid, the list holds both projects and the dictionary keeps
                            // the later one.
                            ServerManager._projectsDictionary[serverProject.Guid] = serverProject;
                        }
                    }
                }

                if (ProjectsChanged != null)
                    ProjectsChanged();
                }
                finally
                {
                    _isRetrievingProjects = false;
                }
            }
        }

        public static void UpdateReports()
        {
            if (ReportsChanged != null)
                ReportsChanged();
        }

        public static IProject CurrentProject
        {
            get
            {
                return ServerManager._currentProject;
            }
            set
            {
                // Projects are compared by Name, not by Guid or reference. Examples: current null
                // and value null still passes (second clause) and raises CurrentProjectChanged;
                // current non-null and value null passes on the first clause; two projects with
                // the same Name are treated as the same, so the assignment is ignored.
                if ((value == null && _currentProject != null) ||
                    (_currentProject == null || _currentProject.Name != value.Name))
                {
                    if (BeforeCurrentProjectChanged != null)
                    {
                        bool cancel = false;

                        BeforeCurrentProjectChanged(ref cancel);

                        if (cancel)
                        {
                            // new project cancelled
                            return;
                        }
                    }

                    // The old project is saved after the cancel check but before the new project
                    // is checked, so a failed check below leaves the old project saved and still
                    // current.
                    if (_currentProject != null && CurrentProject.HasUnsavedChanges)
                    {
                        // save current project before switching to the new one
                        _currentProject.Save();
                    }

                    IProject newCurrentProject = value;

                    if (newCurrentProject != null)
                    {
                        Garletor.Core.Globalization.Language[] targetLocales = null;

                        try
                        {
                            // Reading TargetLanguages acts as a check: if it throws, the error is
                            // shown and the current project stays unchanged.
                            targetLocales = newCurrentProject.TargetLanguages;
                        }
                        catch (Exception ex)
                        {
                            MessageHelper.ShowError(
                                AppUtil.DefaultOwnerForm,
                                string.Format(StringResources.ServerManager_CannotSetCurrentProject,
                                              newCurrentProject.Name, 
                                              ex.Message));
                            return;
                        }
                    }

                    ServerManager._currentProject = newCurrentProject;
                    ServerManager.OnCurrentProjectChanged();
                }
            }
        }

        /// <summary>
        /// Null when there is no current project, otherwise that project's Guid.
        /// </summary>
        public static Guid? CurrentProjectId
        {
            get
            {
                IProject project = ServerManager.CurrentProject;
                return project == null ? null : (Guid?)project.Guid;
            }
        }

        static void OnCurrentProjectChanged()
        {
            if (CurrentProjectChanged != null)
                CurrentProjectChanged();
        }

        public static bool HasCurrentProject
        {
            get
            {
                return ServerManager._currentProject != null;
            }
        }

        public static IList<IProject> Projects
        {
            get
            {
                return _projects;
            }
        }

        public static IProject GetProject(Guid guid)
        {
            IProject project = null;
                
            _projectsDictionary.TryGetValue(guid, out project);

            return project;
        }

        public static bool ShowAllProjects
        {
            get
            {
                // A missing setting reads as false; a stored value is cast straight to bool.
                object settingValue = UserSettings.Get(SHOWALLPROJECTS);
                return (settingValue != null && (bool)settingValue);
            }
            set
            {
                UserSettings.Set(SHOWALLPROJECTS, value);
                UpdateProjects();
            }
        }

        /// <summary>
        /// Defines the project status filter.
        /// </summary>
        public static ProjectStatus ProjectsListStatus
        {
            get
            {
                object settingValue = UserSettings.Get(PROJECTSLISTSTATUS);
                // Defaults to NonArchived when the setting has never been stored; setting a value
                // triggers a project list rebuild.
                return (settingValue == null ? ProjectStatus.NonArchived : (ProjectStatus)settingValue);
            }
            set
            {
                UserSettings.Set(PROJECTSLISTSTATUS, value);
                UpdateProjects();
            }
        }

        /// <summary>
        /// First looks for an open project whose folder, name and project file extension combine to
        /// exactly the given path, using case-sensitive ordinal comparison; a match just becomes
        /// current. Otherwise the user picks a server and the file is imported there. Depends on
        /// Projects having been built.
        /// </summary>
        public static void AttachProject(string projectFilePath)
        {
            // is the project already opened?
            foreach (IProject project in Projects)
            {
                string path = System.IO.Path.Combine(project.LocalDataFolder, project.Name + FileTypes.ProjectFileExtension);

                if (path.Equals(projectFilePath))
                {
                    // already opened => just set it as the default one
                    ServerManager.CurrentProject = project;
                    return;
                }
            }

            // prompt user for server
            using (SelectServerDialog dlg = new SelectServerDialog())
            {
                if (dlg.ShowDialog(AppUtil.DefaultOwnerForm) == DialogResult.OK)
                {
                    IServer server = dlg.SelectedServer;

                    // import the project on the server
                    IProject project = server.ImportProject(projectFilePath);

                    // When the project is not marked imported and the licensing call returns
                    // false, the new project is archived and the method returns without refreshing
                    // lists or changing the current project.
                    if (!project.IsImported &&
                        !Licensing.AcquireSynergyClientLicense(false))
                    {
                        // license acquire cancelled by user
                        project.Archive();
                        return;
                    }

                    // Refreshing first puts the imported project into Projects before it becomes
                    // current.
                    ServerManager.UpdateProjects();
                    // set it as the default project
                    ServerManager.CurrentProject = project;
                }
            }
        }

        /// <summary>
        /// Modal; the dialog result is not used.
        /// </summary>
        public static void ShowServersDialog(IWin32Window owner)
        {
            using (ServersDialog dlg = new ServersDialog())
            {
                dlg.ShowDialog(owner);
            }
        }

        /// <summary>
        /// Returns true only when the add-server dialog closes with OK.
        /// </summary>
        public static bool ShowAddRemoteServerDialog(IWin32Window owner)
        {
            using (AddEditServerDialog dlg = new AddEditServerDialog())
            {
                dlg.AddServer = true;

                return (dlg.ShowDialog(owner) == DialogResult.OK);
            }
        }
        #endregion
    }

    #endregion
}
