/*
 * Wraps one organization's serialized data and tracks wrapper objects for its projects and
 * configurations. Add methods give each new entry a fresh Guid, append it to the serialized list
 * and then wrap it. Load methods only wrap entries that are already serialized. Every
 * reference-file, report, TM, termbase and resource-file member forwards to one assets object. The
 * constructor builds that object, and LoadNonTranslatableAssets can replace it.
 */
using System.Collections.Generic;
using Garletor.Business.PackageApi.Xml;

namespace Garletor.Business.PackageApi.Implementation
{
    /// <summary>
    /// Represents the organisation in package. As it is named
    /// arbitrary in package no settable property has been defined against it.
    /// When a package object is being created through the main package object, it
    /// looks for all the objects within its implementation and pass the specific
    /// object to the relevant constructor along with the parent object.
    /// </summary>
    public class Organization : PackageObject, IOrganization
    {
        #region Private declarations
        private Package _package;
        private Xml.Organization _xmlOrganization;
        private List<Project> _projects;
        private List<Configuration> _configurations;
        /// <summary>
        /// Every asset member below forwards to whichever instance is held here at the time of the
        /// call.
        /// </summary>
        private NonTranslatableAssets _notTranslatableAssets;
        #endregion Private declarations

        #region Constructor
        public Organization(Package package, Xml.Organization xmlOrganization)
            : base(package, xmlOrganization)
        {
            _package = package;
            _xmlOrganization = xmlOrganization;
            _projects = new List<Project>();
            _configurations = new List<Configuration>();
            // The assets object is built from the organization's serialized assets straight away,
            // so the forwarding members work even if LoadNonTranslatableAssets is never called.
            _notTranslatableAssets = Factory.CreateNonTranslatableAssets(_package, xmlOrganization.NonTranslatableAssets);
        }
        #endregion Constructor

        #region IOrganization Members
        public IProject AddProject(string projectName)
        {
            Xml.Project projectXml = new Xml.Project();
            projectXml.Name = projectName;
            projectXml.Guid = System.Guid.NewGuid();
            // The serialized entry is appended before the wrapper is made, which is the reverse of
            // the order in Configuration's Add methods; in both cases each list grows by one.
            _xmlOrganization.Projects.Add(projectXml);
            Project project = Factory.CreateProject(this, projectXml);
            _projects.Add(project);
            return project;
        }

        public IConfiguration AddConfiguration(string name)
        {
            Xml.Configuration xmlConfiguration = new Xml.Configuration();
            xmlConfiguration.Guid = System.Guid.NewGuid();
            xmlConfiguration.Name = name;
            // This follows the same steps as AddProject: a fresh Guid, then the serialized list,
            // then the wrapper list.
            _xmlOrganization.Configurations.Add(xmlConfiguration);
            Configuration configuration = Factory.CreateConfiguration(this, xmlConfiguration);
            _configurations.Add(configuration);
            return configuration;
        }

        internal Project LoadProject(Xml.Project projectXml)
        {
            Project project = Factory.CreateProject(this, projectXml);
            _projects.Add(project);
            // Unlike a configuration, a loaded project also loads its own assets from the same
            // serialized entry. The project is already in _projects when this call runs, so it
            // stays listed even if the call throws.
            project.LoadNonTranslatableAssets(projectXml.NonTranslatableAssets);
            return project;
        }

        internal Configuration LoadConfiguration(Xml.Configuration xmlconfiguration)
        {
            // The serialized configuration is wrapped without being appended to
            // _xmlOrganization.Configurations again.
            Configuration config = Factory.CreateConfiguration(this, xmlconfiguration);
            _configurations.Add(config);
            return config;
        }

        internal NonTranslatableAssets LoadNonTranslatableAssets(Xml.NonTranslatableAssets nonTranslatableAssetsXml)
        {
            NonTranslatableAssets nonTranslatableAssets = Factory.CreateNonTranslatableAssets(_package, nonTranslatableAssetsXml);
            nonTranslatableAssets.LoadNonTranslatableAssets(nonTranslatableAssetsXml);
            // A new instance is built and filled before it replaces the one made in the
            // constructor, and that earlier instance is dropped.
            _notTranslatableAssets = nonTranslatableAssets;
            return nonTranslatableAssets;
        }

        public IProject[] Projects
        {
            // Each call returns a new copy of the array.
            get { return _projects.ToArray(); }
        }

        public IConfiguration[] Configurations
        {
            get { return _configurations.ToArray(); }
        }
        #endregion IOrganization Members

        #region INonTranslatableAssets Members
        public IReferenceFile[] ReferenceFiles
        {
            // The value is passed through from the current assets object unchanged.
            get { return _notTranslatableAssets.ReferenceFiles; }
        }

        public IReport[] Reports
        {
            get { return _notTranslatableAssets.Reports; }
        }

        public ITM[] TranslationMemories
        {
            get { return _notTranslatableAssets.TranslationMemories; }
        }

        public ITermbase[] Termbases
        {
            get { return _notTranslatableAssets.Termbases; }
        }

        public IResourceFile[] ResourceFiles
        {
            get { return _notTranslatableAssets.ResourceFiles; }
        }

        public IReferenceFile AddReferenceFile(string fileName)
        {
            // Each Add overload forwards its arguments unchanged, so assets added here go into the
            // organization's own assets object and not into any project's.
            return _notTranslatableAssets.AddReferenceFile(fileName);
        }

        public IReferenceFile AddReferenceFile(IPackageFile packageFile)
        {
            return _notTranslatableAssets.AddReferenceFile(packageFile);
        }

        public IReport AddReport(string fileName)
        {
            return _notTranslatableAssets.AddReport(fileName);
        }

        public IReport AddReport(IPackageFile packageFile)
        {
            return _notTranslatableAssets.AddReport(packageFile);
        }

        public ILocalTM AddLocalTM(string tmName, string[] fileName)
        {
            return _notTranslatableAssets.AddLocalTM(tmName, fileName);
        }

        public ILocalTM AddLocalTM(string tmName, IPackageFile[] packageFile)
        {
            return _notTranslatableAssets.AddLocalTM(tmName, packageFile);
        }

        public IRemoteTM AddRemoteTM(string tmName, string defaultConnectionName, System.Uri defaultConnectionUrl)
        {
            return _notTranslatableAssets.AddRemoteTM(tmName, defaultConnectionName, defaultConnectionUrl);
        }

        public ILocalTermbase AddLocalTermbase(string termbaseName, string[] fileName)
        {
            return _notTranslatableAssets.AddLocalTermbase(termbaseName, fileName);
        }

        public ILocalTermbase AddLocalTermbase(string termbaseName, IPackageFile[] packageFile)
        {
            return _notTranslatableAssets.AddLocalTermbase(termbaseName, packageFile);
        }

        public IRemoteTermbase AddRemoteTermbase(string termbaseName, string defaultConnectionName, System.Uri defaultConnectionUrl)
        {
            return _notTranslatableAssets.AddRemoteTermbase(termbaseName, defaultConnectionName, defaultConnectionUrl);
        }

        public IResourceFile AddResourceFile(string fileName)
        {
            return _notTranslatableAssets.AddResourceFile(fileName);
        }

        public IResourceFile AddResourceFile(IPackageFile packageFile)
        {
            return _notTranslatableAssets.AddResourceFile(packageFile);
        }
        #endregion INonTranslatableAssets Members
    }
}
