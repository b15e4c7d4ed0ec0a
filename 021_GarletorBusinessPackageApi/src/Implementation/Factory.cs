using System.Runtime.CompilerServices;

// The tests and the example create packages from behind the licence check, as the licensed
// Application does; no public member skips that check.
[assembly: InternalsVisibleTo("Garletor.Tests")]
[assembly: InternalsVisibleTo("PackageApiExample")]

namespace Garletor.Business.PackageApi.Implementation
{
    /// <summary>
    /// The default Package API factory, found by ApplicationFactory by its name. It creates the
    /// application and every wrapper over the package XML.
    /// </summary>
    public class Factory : IApplicationFactory
    {
        /// <summary>
        /// Passes itself in, so the application creates its packages and wrappers through this same
        /// factory.
        /// </summary>
        public IApplication CreateApplication()
        {
            return new Application(this);
        }

        #region Package
        /// <summary>
        /// A new, empty package with a fresh Guid, the current package version and the current time
        /// as its creation date.
        /// </summary>
        internal Package CreatePackage(Application application)
        {
            return new Package(application, this);
        }

        /// <summary>
        /// Opens the package file; a file that is no package, or whose files do not match their
        /// checksums, throws PackageApiException.
        /// </summary>
        internal Package CreatePackage(Application application, string filename)
        {
            // Load runs before the package is returned, so a file that fails to load never gives
            // the caller a package.
            Package package = new Package(application, this);
            package.Load(filename);
            return package;
        }

        internal PackageFile CreatePackageFile(Package package, Xml.File fileXml)
        {
            return new PackageFile(package, fileXml);
        }
        #endregion

        #region Structure
        internal Organization CreateOrganization(Package package, Xml.Organization organizationXml)
        {
            return new Organization(package, organizationXml);
        }

        internal Project CreateProject(Organization organization, Xml.Project projectXml)
        {
            return new Project(organization, projectXml);
        }

        internal Configuration CreateConfiguration(Organization organization, Xml.Configuration configurationXml)
        {
            return new Configuration(organization, configurationXml);
        }

        internal ContentType CreateContentType(Package package, Xml.ContentType contentTypeXml)
        {
            return new ContentType(package, contentTypeXml);
        }

        internal LanguagePair CreateLanguagePair(Package package, Xml.LanguagePair languagePairXml)
        {
            return new LanguagePair(package, languagePairXml);
        }

        internal NonTranslatableAssets CreateNonTranslatableAssets(Package package, Xml.NonTranslatableAssets nonTranslatableAssetsXml)
        {
            return new NonTranslatableAssets(package, nonTranslatableAssetsXml);
        }

        internal SourceItem CreateSourceItem(Package package, Xml.SourceItem sourceItemXml)
        {
            return new SourceItem(package, sourceItemXml);
        }

        internal TargetItem CreateTargetItem(Package package, Xml.TargetItem targetItemXml)
        {
            return new TargetItem(package, targetItemXml);
        }

        /// <summary>
        /// This one and CreateRemoteConnection take only the XML node, with no package as owner.
        /// </summary>
        internal WordCountInformation CreateWordCountInformation(Xml.WordCountInformation wordCountInformationXml)
        {
            return new WordCountInformation(wordCountInformationXml);
        }
        #endregion

        #region Non translatable assets
        /// <summary>
        /// A reference file and a report use the same Xml.LocalFile node type; which one is built
        /// depends only on the method called.
        /// </summary>
        internal ReferenceFile CreateReferenceFile(Package package, Xml.LocalFile referenceFileXml)
        {
            return new ReferenceFile(package, referenceFileXml);
        }

        internal Report CreateReport(Package package, Xml.LocalFile reportXml)
        {
            return new Report(package, reportXml);
        }

        internal ResourceFile CreateResourceFile(Package package, Xml.ResourceFile resourceFileXml)
        {
            return new ResourceFile(package, resourceFileXml);
        }

        internal LocalTM CreateLocalTM(Package package, Xml.LocalTM localTMXml)
        {
            return new LocalTM(package, localTMXml);
        }

        internal RemoteTM CreateRemoteTM(Package package, Xml.RemoteTM remoteTMXml)
        {
            return new RemoteTM(package, remoteTMXml);
        }

        internal LocalTermbase CreateLocalTermbase(Package package, Xml.LocalTermbase localTermbaseXml)
        {
            return new LocalTermbase(package, localTermbaseXml);
        }

        internal RemoteTermbase CreateRemoteTermbase(Package package, Xml.RemoteTermbase remoteTermbaseXml)
        {
            return new RemoteTermbase(package, remoteTermbaseXml);
        }

        internal RemoteConnection CreateRemoteConnection(Xml.RemoteConnection remoteConnectionXml)
        {
            return new RemoteConnection(remoteConnectionXml);
        }
        #endregion
    }
}
