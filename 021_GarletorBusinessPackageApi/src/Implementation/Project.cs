using System;
using System.Collections.Generic;

namespace Garletor.Business.PackageApi.Implementation
{
    /// <summary>
    /// Summary description for Project.
    /// </summary>
    public class Project : PackageObject, IProject, INonTranslatableAssets
    {
        #region private
        private Organization _organization;
        private Xml.Project _projectXml;
        private Package _package;
        private NonTranslatableAssets _notTranslatableAssets;
        private List<SourceItem> _sourceItems = new List<SourceItem>();
        #endregion

        /// <summary>
        /// The package comes from the organization. The assets wrapper created here is empty until
        /// LoadNonTranslatableAssets replaces it.
        /// </summary>
        internal Project(Organization organization, Xml.Project projectXml) : base(organization.Package, projectXml)        
        {
            _organization = organization;
            _projectXml = projectXml;
            _package = organization.Package;

            _notTranslatableAssets = Factory.CreateNonTranslatableAssets(
                _package, _projectXml.NonTranslatableAssets);          
        }

        #region IProject Members

        /// <summary>
        /// Adds a SourceItem instance to the project. 
        /// </summary>
        public ISourceItem AddSourceItem(string Name)
        {
            // The new item has no files. Use the overloads that take a file name or a package file
            // to attach one.
            Xml.SourceItem sourceItemXml = new Xml.SourceItem();
            sourceItemXml.Name = Name;
            sourceItemXml.Guid = System.Guid.NewGuid();

            _projectXml.SourceItems.Add(sourceItemXml);
            SourceItem sourceItem = Factory.CreateSourceItem(_package, sourceItemXml);
            _sourceItems.Add(sourceItem);
            return sourceItem;
        }

        public ISourceItem AddSourceItem(string Name, string fileName, string Path)
        {
            // The file is added to the package with the SourceFile role before the item is created.
            IPackageFile packageFile = _package.AddFile(fileName, Path, FileRole.SourceFile);
            return AddSourceItem(Name, packageFile);
        }

        public ISourceItem AddSourceItem(string Name, IPackageFile sourceFile)
        {
            Xml.SourceItem sourceItemXml = new Xml.SourceItem();
            sourceItemXml.Name = Name;
            sourceItemXml.Guid = System.Guid.NewGuid();

            _projectXml.SourceItems.Add(sourceItemXml);
            SourceItem sourceItem = Factory.CreateSourceItem(_package, sourceItemXml);
            // The file is attached after the item node has been added to the project XML, so the
            // reference lands in a node that is already part of the package.
            sourceItem.AddFile(sourceFile);
            _sourceItems.Add(sourceItem);
            return sourceItem;
        }

        #region internal methods
        /// <summary>
        /// Used when loading. The XML already holds the item, so only the wrapper list grows.
        /// </summary>
        internal SourceItem LoadSourceItem(Xml.SourceItem xmlSourceItem)
        {
            SourceItem sourceItem = Factory.CreateSourceItem(_package, xmlSourceItem);
            _sourceItems.Add(sourceItem);
            return sourceItem;
        }

        /// <summary>
        /// Replaces the wrapper created in the constructor with one filled from the XML. Any assets
        /// added through the old wrapper before this call stop being listed.
        /// </summary>
        internal NonTranslatableAssets LoadNonTranslatableAssets(Xml.NonTranslatableAssets nonTranslatableAssetsXml)
        {
            NonTranslatableAssets nonTranslarableAssets = Factory.CreateNonTranslatableAssets(_package, nonTranslatableAssetsXml);
            nonTranslarableAssets.LoadNonTranslatableAssets(nonTranslatableAssetsXml);

            _notTranslatableAssets = nonTranslarableAssets;
            return nonTranslarableAssets;
        }
        #endregion

        #region Properties
        public string CreatedBy
        {
            get
            {
                return _projectXml.CreatedBy;
            }
            set
            {
                _projectXml.CreatedBy = value;
            }
        }

        public DateTime CreatedAt
        {
            get
            {
                return _projectXml.CreatedAt;
            }
            set
            {
                _projectXml.CreatedAt = value;
            }
        }

        public DateTime DueDate
        {
            get
            {
                return _projectXml.DueDate;
            }
            set
            {
                _projectXml.DueDate = value;
            }
        }

        public IConfiguration Configuration
        {
            get
            {
                Configuration getConfiguration = null;
                // The break only leaves the inner loop, so the search continues through later
                // organizations. If Guids repeat, the last match wins.
                foreach (Organization organization in _package.Organizations)
                {
                    foreach (Configuration configuration in organization.Configurations)
                    {
                        // Returns null when no configuration in any organization has the stored
                        // Guid.
                        if (configuration.Guid.CompareTo(_projectXml.ConfigurationGuid) == 0)
                        {
                            getConfiguration = configuration;
                            break;
                        }
                    }
                }
                return getConfiguration;
            }
            set
            {
                // Only the Guid is stored. A null value throws NullReferenceException.
                _projectXml.ConfigurationGuid = value.Guid;
            }
        }

        public ISourceItem[] SourceItems
        {
            get
            {
                return _sourceItems.ToArray();
            }
        }

        /// <summary>
        /// These delegate to the current assets wrapper and return fresh array copies.
        /// </summary>
        public IReferenceFile[] ReferenceFiles
        {
            get
            {
                return _notTranslatableAssets.ReferenceFiles;
            }
        }

        public IReport[] Reports
        {
            get
            {
                return _notTranslatableAssets.Reports;
            }
        }

        public ITM[] TranslationMemories
        {
            get
            {
                return _notTranslatableAssets.TranslationMemories;
            }
        }

        public ITermbase[] Termbases
        {
            get
            {
                return _notTranslatableAssets.Termbases;
            }
        }

        public IResourceFile[] ResourceFiles
        {
            get
            {
                return _notTranslatableAssets.ResourceFiles;
            }
        }
        #endregion

        #region INonTranslatableAssets 
        /// <summary>
        /// Adds a non translatable reference file on project level to the package. This
        /// method will add the file to the package - if it does not yet exists.
        /// </summary>
        /// <param name="fileName">File to add as reference file</param>
        public IReferenceFile AddReferenceFile(string fileName)
        {
            return _notTranslatableAssets.AddReferenceFile(fileName);            
        }

        public IReferenceFile AddReferenceFile(IPackageFile packageFile)
        {
            return _notTranslatableAssets.AddReferenceFile(packageFile);
        }

        /// <summary>
        /// Adds a report on project level to the package.
        /// </summary>
        /// <param name="fileName">File to add as report.</param>
        public IReport AddReport(string fileName)
        {
            return _notTranslatableAssets.AddReport(fileName);            
        }

        public IReport AddReport(IPackageFile packageFile)
        {
            return _notTranslatableAssets.AddReport(packageFile);
        }

        /// <summary>
        /// Adds a local translation memory on project level to the package. 
        /// This method will add the file to the package - if it does not yet exists.
        /// </summary>
        /// <param name="fileName">File to add as translation memory.</param>
        public ILocalTM AddLocalTM(string tmName, string[] fileName)
        {
            return _notTranslatableAssets.AddLocalTM(tmName, fileName);            
        }

        public ILocalTM AddLocalTM(string tmName, IPackageFile[] packageFile)
        {
            return _notTranslatableAssets.AddLocalTM(tmName, packageFile);            
        }

        /// <summary>
        /// Adds a remote translation memory on project level to the package. 
        /// </summary>
        public IRemoteTM AddRemoteTM(string tmName, string defaultConnectionName, Uri defaultConnectionUrl)
        {
            return _notTranslatableAssets.AddRemoteTM(tmName, defaultConnectionName, defaultConnectionUrl);                        
        }

        /// <summary>
        /// Adds a local termbase on project level to the package.  
        /// </summary>
        /// <param name="fileName">File to add as termbase.</param>
        public ILocalTermbase AddLocalTermbase(string termbaseName, string[] fileName)
        {
            return _notTranslatableAssets.AddLocalTermbase(termbaseName, fileName);            
        }

        public ILocalTermbase AddLocalTermbase(string termbaseName, IPackageFile[] packageFile)
        {
            return _notTranslatableAssets.AddLocalTermbase(termbaseName, packageFile);
        }

        /// <summary>
        /// Adds a remote termbase on project level to the package.
        /// </summary>
        public IRemoteTermbase AddRemoteTermbase(string termbaseName, string defaultConnectionName, Uri defaultConnectionUrl)
        {
            return _notTranslatableAssets.AddRemoteTermbase(termbaseName, defaultConnectionName, defaultConnectionUrl);                        
        }

        /// <summary>
        /// Adds a non translatable ressource file on project level to the package. 
        /// This method will add the file to the package - if it does not yet exists.
        /// </summary>
        /// <param name="fileName">File to add as ressource file.</param>
        public IResourceFile AddResourceFile(string fileName)
        {
            return _notTranslatableAssets.AddResourceFile(fileName);            
        }

        public IResourceFile AddResourceFile(IPackageFile packageFile)
        {
            return _notTranslatableAssets.AddResourceFile(packageFile);
        }
        #endregion
        #endregion
    }
}
