using System;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// Entry point of the project API: creates the application object, which loads the server
    /// lists saved in the user's data folder.
    /// </summary>
    public class ApplicationFactory
    {
        /// <summary>
        /// Every call makes a new application over the default data folder. It is IDisposable, so
        /// the caller disposes it.
        /// </summary>
        public static IApplication CreateApplication()
        {
            return new Implementation.Application(Implementation.Application.DefaultDataFolder);
        }
    }

    public interface IApplication : IDisposable
    {
        IServer[] Servers { get; }
        ILocalServer AddLocalServer(string name, string localDataFolder);
        IRemoteServer AddRemoteServer(string name, string server, int port, bool useSecureConnection, string localDataFolder);
        void RemoveServer(IServer server);

        ITranslationMemoryServer[] TranslationMemoryServers { get; }
        ITranslationMemoryServer AddTranslationMemoryServer(string name, ServerType type, string server, int port, bool useSecureConnection);
        void RemoveTranslationMemoryServer(ITranslationMemoryServer server);

        ITermbaseServer[] TermbaseServers { get; }
        ITermbaseServer AddTermbaseServer(string name, string username, string password, string profileName, ServerType type, string server);
        void RemoveTermbaseServer(ITermbaseServer server);

        IConnectionOptions ConnectionOptions { get; }
        /// <summary>
        /// May be null. The task steps then skip the provider and use the Windows user name as the
        /// memory user id.
        /// </summary>
        ICredentialProvider CredentialProvider { get; set; }
        IProjectPackageImportEvents ProjectPackageImportEvents { get; set; }
        IReturnPackageImportEvents ReturnPackageImportEvents { get; set; }
        /// <summary>
        /// Supplied by the client and asked during attach and import. Null unless the client sets
        /// it.
        /// </summary>
        IServerEvents ServerEvents { get; set; }
        IApplicationEvents Events { get; }

        IProjectPackageImport ImportPackage(string packageFilePath);
        /// <summary>
        /// Reads the package without importing it. The result is IDisposable and reports
        /// IsDisposed.
        /// </summary>
        IPackagePreviewInfo GetPackagePreviewInfo(string packageFilePath);
    }

    /// <summary>What a package file holds, read before it is imported.</summary>
    public interface IPackagePreviewInfo : IDisposable
    {
        /// <summary>
        /// Check IsValid before saving the report or extracting files.
        /// </summary>
        bool IsDisposed { get; }
        bool IsValid { get; }
        void SavePreviewReport(string filePath);
        /// <summary>Extracts the package's file with the guid into the folder; returns the file's path.</summary>
        string ExtractPackageFile(Guid fileGuid, string folder);
    }

    public interface IConnectionOptions
    {
        bool UseProxyServer { get; set; }
        string ProxyServerAddress { get; set; }
        int ProxyServerPort { get; set; }
    }

    /// <summary>
    /// Raised by the scan steps once for each file whose word counts were just set.
    /// </summary>
    public delegate void UntranslatedWordCountUpdatedEventHandler(ITranslatableFile translatableFile);

    public interface IApplicationEvents
    {
        event UntranslatedWordCountUpdatedEventHandler UntranslatedWordCountUpdated;
    }

    /// <summary>Implemented by the client: supplies and stores the credentials the servers ask for.</summary>
    public interface ICredentialProvider
    {
        Credential GetCredential(IRemoteServer server);
        Credential GetCredential(ITranslationMemoryServer server);
        Credential GetCredential(ITermbaseServer server);
        void SetCredential(ITermbaseServer server, Credential credentials);
        void ResetCredential(IRemoteServer server);
        void ResetCredential(ITranslationMemoryServer server);
        void ResetCredential(ITermbaseServer server);
        /// <summary>
        /// A null result makes the task steps fall back to Environment.UserName.
        /// </summary>
        string GetTranslationMemoryUserId();
        string GetLocalTranslationMemoryPassword(string tmFilePath);
        string GetCachedLocalTranslationMemoryPassword(string tmFilePath);
        void SetCachedLocalTranslationMemoryPassword(string tmFilePath, string password, bool rememberPassword);
        void ResetLocalTranslationMemoryPassword(string tmFilePath);
    }

    /// <summary>Implemented by the client: questions a server asks while it attaches or imports a project.</summary>
    public interface IServerEvents
    {
        bool ShouldAttachProject(IProject project);
        string GetLocalTranslationMemoryLocationForAttachedProject(IProject project, string invalidTranslationMemoryFilePath);
        string GetLocalTranslationMemoryLocationForImportedPackage(IProject project, string invalidTranslationMemoryFilePath);
    }

    public interface IProjectPackageImport
    {
        string Name { get; }
        /// <summary>The project the package was imported into.</summary>
        IProject Project { get; }
    }

    public interface IProjectPackageCreation
    {
        string Name { get; }
    }

    public interface IReturnPackageImport
    {
        string Name { get; }
    }

    public interface IProjectPackageImportEvents
    {
        string GetLocalDataFolderForNewRemoteServer(IProjectPackageImport projectPackageImport, string displayName, string server, int port, bool useSecureConnection);
        string GetLocalDataFolderForNewProject(IProjectPackageImport projectPackageImport, IServer server, string projectName);
        OverwriteFileEventResult ShouldOverwriteTargetLanguageFile(IProjectPackageImport projectPackageImport, IProject project, ILocalizableFile localizableTargetFile);
        OverwriteFileEventResult ShouldOverwriteAuxiliaryFile(IProjectPackageImport projectPackageImport, IProject project, ITranslatableFile translatableTargetFile, IAuxiliaryFile auxiliaryFile);
        bool ShouldImportPackageAgain(IProjectPackageImport projectPackageImport);
    }

    public interface IReturnPackageImportEvents
    {
        OverwriteFileEventResult ShouldOverwriteTargetLanguageFile(IReturnPackageImport returnPackageImport, IProject project, ILocalizableFile localizableTargetFile);
        OverwriteFileEventResult ShouldOverwriteAuxiliaryFile(IReturnPackageImport returnPackageImport, IProject project, ITranslatableFile translatableTargetFile, IAuxiliaryFile auxiliaryFile);
        bool ShouldImportPackageAgain(IReturnPackageImport returnPackageImport);
    }

    /// <summary>
    /// None is first, so a default-initialised result is None rather than any real answer.
    /// </summary>
    public enum OverwriteFileEventResult
    {
        None,
        Yes,
        YesToAll,
        No,
        NoToAll,
        Cancel
    }
}
