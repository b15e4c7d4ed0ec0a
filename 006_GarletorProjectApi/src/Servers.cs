using System;

namespace Garletor.ProjectApi
{
    public interface IServer
    {
        string Name { get; }
        Guid Guid { get; }
        string LocalDataFolder { get; }
        bool IsLoggedIn { get; }
        bool IsLoggedInOnline { get; }
        void Login(Credential credential);
        void Logout();

        IProject[] MyProjects { get; }
        IProject GetProject(string name);
        IProject CreateNewProject(string name, Garletor.Core.Globalization.Language sourceLanguage);
        IProject ImportProject(string projectFilePath);
        IProjectTemplate GetProjectTemplate(string name);

        ICustomer[] Customers { get; }
        ICustomer AddCustomer(string name, string email);
        void RemoveCustomer(ICustomer customer);

        ISettingsGroup DefaultSettings { get; }
        IFileTypeInformation[] KnownFileTypes { get; }
    }

    public interface ILocalServer : IServer
    {
        /// <summary>
        /// The new keyword hides IServer.Name with a settable property, so through an IServer
        /// reference the name is read-only and renaming needs an ILocalServer reference.
        /// </summary>
        new string Name { get; set; }
        new string LocalDataFolder { get; set; }
    }

    public interface IRemoteServer : IServer
    {
        /// <summary>
        /// As on ILocalServer, Name and LocalDataFolder can be set only through an IRemoteServer
        /// reference.
        /// </summary>
        new string Name { get; set; }
        new string LocalDataFolder { get; set; }
        IServerConnectionProfile[] ServerConnectionProfiles { get; }
        IServerConnectionProfile DefaultServerConnectionProfile { get; set; }
        IServerConnectionProfile AddServerConnectionProfile(string name, string server, int port, bool useSecureConnection);
        void RemoveServerConnectionProfile(IServerConnectionProfile profile);
    }

    public interface ITranslationMemoryServer
    {
        string Name { get; set; }
        Guid Guid { get; }
        IServerConnectionProfile[] ServerConnectionProfiles { get; }
        IServerConnectionProfile DefaultServerConnectionProfile { get; set; }
        IServerConnectionProfile AddServerConnectionProfile(string name, ServerType type, string server, int port, bool useSecureConnection);
        void RemoveServerConnectionProfile(IServerConnectionProfile profile);
        IPhysicalTranslationMemory[] TranslationMemories { get; }
    }

    public interface ITermbaseServer
    {
        string Name { get; set; }
        Guid Guid { get; }
        IServerConnectionProfile[] Profiles { get; }
        IServerConnectionProfile DefaultProfile { get; set; }
        ITermbase[] Termbases { get; }
        IServerConnectionProfile AddServerConnectionProfile(string name, ServerType type, string server);
        void RemoveServerConnectionProfile(IServerConnectionProfile profile);
    }

    public interface IServerConnectionProfile
    {
        Guid Guid { get; }
        string Name { get; set; }
        string Server { get; set; }
        int Port { get; set; }
        ServerType Type { get; set; }
        bool UseSecureConnection { get; set; }
    }

    /// <summary>
    /// Kind of server a connection profile reaches. Names that the program uses for the same kind
    /// share one value: the project server (SynergyTMS, Default, FileBased), the translation
    /// memory server on the local network (LAN, Server) and the termbase server on the local
    /// network (TermbaseServer, ServerBasedTranslationMemory).
    /// </summary>
    public enum ServerType
    {
        /// <summary>
        /// SynergyTMS, Default and FileBased are all 0, so an unset ServerType means this kind, and
        /// ToString on 0 may return any of the three names.
        /// </summary>
        SynergyTMS = 0,
        Default = 0,
        FileBased = 0,
        TeamServer = 1,
        LegacyServer = 2,
        LAN = 3,
        Server = 3,
        ServerCore = 4,
        Internet = 5,
        /// <summary>
        /// TermbaseServer and ServerBasedTranslationMemory share one value, so a switch can take
        /// only one of them as a case label.
        /// </summary>
        TermbaseServer = 6,
        ServerBasedTranslationMemory = 6,
        TermbaseInternet = 7
    }

    /// <summary>User name and password (Standard, UsernamePassword, Drarovex) or the Windows login (Windows, WindowsAuthentication, Ntlm).</summary>
    public enum AuthenticationMode
    {
        Standard = 0,
        UsernamePassword = 0,
        Drarovex = 0,
        Windows = 1,
        WindowsAuthentication = 1,
        Ntlm = 1
    }

    public class Credential
    {
        /// <summary>
        /// A parameterless Credential starts with empty strings rather than null, but the
        /// two-argument constructor stores nulls as given.
        /// </summary>
        string _username = "";
        string _password = "";

        public Credential()
        {
        }

        public Credential(string username, string password)
        {
            _username = username;
            _password = password;
        }

        /// <summary>Logs a server in without reaching it: it works on its local copy.</summary>
        public static Credential DefaultOfflineCredential
        {
            get
            {
                // Each read builds a new instance, so changing the returned credential does not
                // affect later reads.
                Credential credential = new Credential();
                credential.Offline = true;
                return credential;
            }
        }

        public string Username { get { return _username; } set { _username = value; } }
        public string Password { get { return _password; } set { _password = value; } }
        /// <summary>
        /// No constructor sets this, so it starts at 0, which is Standard, a user name and
        /// password.
        /// </summary>
        public AuthenticationMode AuthenticationMode { get; set; }
        public bool Offline { get; set; }
        public bool AllowPersisting { get; set; }
    }

    public interface ICustomer
    {
        Guid Guid { get; }
        string Name { get; set; }
        string Email { get; set; }
    }

    public interface IUser
    {
        string UserId { get; }
        string DisplayName { get; }
    }

    public class UserUtil
    {
        public static string GetDisplayName(IUser user)
        {
            if (user == null)
                return "";
            // A null or empty DisplayName falls back to UserId, and a null user gives an empty
            // string.
            return string.IsNullOrEmpty(user.DisplayName) ? user.UserId : user.DisplayName;
        }
    }

    public interface IProjectTemplate
    {
        string Name { get; }
        string Description { get; }
        string Location { get; }
    }
}
