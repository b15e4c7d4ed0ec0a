/*
 * Holds the reference files, reports, resource files, translation memories and termbases attached
 * at one level of a package. It keeps two views in step: the serialized record that gets saved,
 * and lists of wrapper objects built by the package's factory. LoadNonTranslatableAssets fills the
 * lists from an existing record. Each Add method first appends a new entry with a fresh Guid to
 * the record and then wraps that same entry, so both views grow together. Overloads that take a
 * file name first register the file with the package under a role, then reuse the overload that
 * takes a package file.
 */
using System.Collections.Generic;

namespace Garletor.Business.PackageApi.Implementation
{
    /// <summary>
    /// Non translatable assets that reside on package level.
    /// </summary>
    public class NonTranslatableAssets : INonTranslatableAssets
    {
        #region private
        private Package _package;
        private Factory _factory;
        private Xml.NonTranslatableAssets _nonTranslatableAssetsXml;
        /// <summary>
        /// The wrapper lists start empty and are filled only by LoadNonTranslatableAssets and the
        /// Add methods. They are never rebuilt from the record, so entries put into the record by
        /// other code do not appear here.
        /// </summary>
        private List<ReferenceFile> _referenceFiles = new List<ReferenceFile>();
        private List<Report> _reports = new List<Report>();
        private List<ResourceFile> _resourceFile = new List<ResourceFile>();
        /// <summary>
        /// Local and remote translation memories share this one list under the TM base type.
        /// </summary>
        private List<TM> _TMs = new List<TM>();
        private List<Termbase> _termbases = new List<Termbase>();
        #endregion

        /// <summary>
        /// The constructor only stores references. A new instance for an existing record reports no
        /// assets until LoadNonTranslatableAssets runs.
        /// </summary>
        internal NonTranslatableAssets(Package package, Xml.NonTranslatableAssets nonTranslatableAssets)
        {
            _package = package;
            // The factory is taken from the package once and used for every wrapper created later.
            _factory = package.Factory;        
            _nonTranslatableAssetsXml = nonTranslatableAssets;
        }

        /// <summary>
        /// Reads the record passed in, while the Add methods write to the record stored by the
        /// constructor. Passing a different record would leave the lists and the saved data out of
        /// step. The lists are never cleared, so a second call appends every asset again.
        /// </summary>
        internal void LoadNonTranslatableAssets(Xml.NonTranslatableAssets nonTranslatableAssetsXml)
        {

            foreach (Xml.LocalFile referenceFileXml in nonTranslatableAssetsXml.ReferenceFiles)
            {
                ReferenceFile refFile = _factory.CreateReferenceFile(_package, referenceFileXml);
                _referenceFiles.Add(refFile);
            }

            foreach (Xml.LocalFile reportXml in nonTranslatableAssetsXml.ReportFiles)
            {
                Report report = _factory.CreateReport(_package, reportXml);
                _reports.Add(report);
            }

            foreach (Xml.ResourceFile resourceXml in nonTranslatableAssetsXml.ResourceFiles)
            {
                ResourceFile resource = _factory.CreateResourceFile(_package, resourceXml);
                _resourceFile.Add(resource);
            }

            // Local TMs are loaded before remote ones, so TranslationMemories lists all local TMs
            // first, whatever their order in the record.
            foreach (Xml.LocalTM localTMXml in nonTranslatableAssetsXml.TMs.LocalTMs)
            {
                 LocalTM localTM = _factory.CreateLocalTM(_package, localTMXml);
                _TMs.Add(localTM);

                // LoadLanguagePair only wraps the pair; nothing is appended to the record, which
                // already holds it.
                foreach (Xml.LanguagePair languagePairXml in localTMXml.LanguagePairs)
                {
                    localTM.LoadLanguagePair(languagePairXml);
                }
            }

            foreach (Xml.RemoteTM remoteTMXml in nonTranslatableAssetsXml.TMs.RemoteTMs)
            {
                RemoteTM remoteTM = _factory.CreateRemoteTM(_package, remoteTMXml);
                _TMs.Add(remoteTM);

                foreach (Xml.LanguagePair languagePairXml in remoteTMXml.LanguagePairs)
                {
                    remoteTM.LoadLanguagePair(languagePairXml);
                }
            }

            // As with TMs, local termbases come before remote ones in Termbases.
            foreach (Xml.LocalTermbase localTermbaseXml in nonTranslatableAssetsXml.Termbases.LocalTermbases)
            {
                LocalTermbase localTermbase = _factory.CreateLocalTermbase(_package, localTermbaseXml);
                _termbases.Add(localTermbase);

                // Mappings already belong to the record, so they are only loaded into the wrapper,
                // not added.
                foreach (Xml.TermbaseIndexMapping termbaseIndexMapping in localTermbaseXml.TermbaseIndexMappings)
                {
                    localTermbase.LoadTermbaseIndexMapping(termbaseIndexMapping);
                }
            }
            foreach (Xml.RemoteTermbase remoteTermbaseXml in nonTranslatableAssetsXml.Termbases.RemoteTermbases)
            {
                RemoteTermbase remoteTermbase = _factory.CreateRemoteTermbase(_package, remoteTermbaseXml);
                _termbases.Add(remoteTermbase);

                foreach (Xml.TermbaseIndexMapping termbaseIndexMapping in remoteTermbaseXml.TermbaseIndexMappings)
                {
                    remoteTermbase.LoadTermbaseIndexMapping(termbaseIndexMapping);
                }
            }
        }
        #region INonTranslatableAssets Members

        public IReferenceFile AddReferenceFile(string fileName)
        {
            // The file is registered with the ReferenceFile role and an empty path, then linked
            // through the other overload.
            IPackageFile packageFile = _package.AddFile(fileName, "", FileRole.ReferenceFile);
            return AddReferenceFile(packageFile);                    
        }

        public IReferenceFile AddReferenceFile(IPackageFile packageFile)
        {
            Xml.LocalFile referenceFile = new Xml.LocalFile();
            // Each entry gets its own new Guid, separate from the file's Guid kept in FileGuid.
            // Adding the same package file twice therefore gives two distinct reference-file
            // entries.
            referenceFile.Guid = System.Guid.NewGuid();
            referenceFile.Name = packageFile.Name;
            referenceFile.FileGuid = packageFile.Guid;

            // The record is appended before the wrapper is created, and the wrapper is built over
            // this same record object, so later changes through the wrapper are saved.
            _nonTranslatableAssetsXml.ReferenceFiles.Add(referenceFile);

            ReferenceFile createdReferenceFile = _factory.CreateReferenceFile(_package, referenceFile);
            _referenceFiles.Add(createdReferenceFile);
            return createdReferenceFile;
        }

        public IReport AddReport(string fileName)
        {
            IPackageFile packageFile = _package.AddFile(fileName, "", FileRole.Report);
            return AddReport(packageFile);                    
        }

        public IReport AddReport(IPackageFile packageFile)
        {
            Xml.LocalFile reportFile = new Xml.LocalFile();
            reportFile.Guid = System.Guid.NewGuid();
            // Unlike reference files, no Name is copied here; the report entry carries only its
            // own Guid and the link to the file.
            reportFile.FileGuid = packageFile.Guid;

            _nonTranslatableAssetsXml.ReportFiles.Add(reportFile);

            Report createdReport = _factory.CreateReport(_package, reportFile);
            _reports.Add(createdReport);
            return createdReport;
        }

        public IResourceFile AddResourceFile(string fileName)
        {
            IPackageFile packageFile = _package.AddFile(fileName, "", FileRole.ResourceFile);
            return AddResourceFile(packageFile);            
        }

        public IResourceFile AddResourceFile(IPackageFile packageFile)
        {
            Xml.ResourceFile resourceFile = new Xml.ResourceFile();
            resourceFile.Guid = System.Guid.NewGuid();
            // As with reports, only the link to the file is stored, with no name.
            resourceFile.FileGuid = packageFile.Guid;

            _nonTranslatableAssetsXml.ResourceFiles.Add(resourceFile);

            ResourceFile createdResourceFile = _factory.CreateResourceFile(_package, resourceFile);
            _resourceFile.Add(createdResourceFile);
            return createdResourceFile;
        }

        /// <summary>
        /// Each name becomes a new package file with the LocalTM role and an empty path, plus one
        /// FileRef per file. An empty array gives a TM with no files. A null array throws before
        /// anything is added to the record.
        /// </summary>
        public ILocalTM AddLocalTM(string tmName, string[] fileName)
        {
            Xml.LocalTM localTM = new Xml.LocalTM();
            localTM.Guid = System.Guid.NewGuid();
            localTM.Name = tmName;

            for(int i = 0; i < fileName.Length ; i++)
            {
                // If AddFile throws partway through, the files added before it stay in the
                // package, but the TM is never appended to the record.
                IPackageFile packageFile = _package.AddFile(fileName[i], "", FileRole.LocalTM);              
                Xml.FileRef fileRef = new Xml.FileRef();
                fileRef.FileGuid = packageFile.Guid;
                localTM.LocalTMFiles.Add(fileRef);
            }

            _nonTranslatableAssetsXml.TMs.LocalTMs.Add(localTM);
            
            // The new TM starts with no language pairs; TM.AddLanguagePair adds them later.
            LocalTM createdLocalTM = _factory.CreateLocalTM(_package, localTM);
            _TMs.Add(createdLocalTM);
            return createdLocalTM;
        }

        public ILocalTM AddLocalTM(string tmName, IPackageFile[] packageFile)
        {                        
            Xml.LocalTM localTM = new Xml.LocalTM();
            localTM.Guid = System.Guid.NewGuid();
            localTM.Name = tmName;

            // The given files are only referenced, not added to the package. References to files
            // missing from the package are later skipped by LocalTM's PackageFile property. Each
            // element must be a PackageFile or the cast throws.
            foreach (IPackageFile packageFileTemp in packageFile)
            {
                PackageFile packageFileConvert = (PackageFile)packageFileTemp;
                Xml.FileRef fileRef = new Xml.FileRef();
                fileRef.FileGuid = packageFileConvert.Guid;
                localTM.LocalTMFiles.Add(fileRef);
            }

            _nonTranslatableAssetsXml.TMs.LocalTMs.Add(localTM);

            LocalTM createdLocalTM = _factory.CreateLocalTM(_package, localTM);
            _TMs.Add(createdLocalTM);
            return createdLocalTM;
        }
        
        public IRemoteTM AddRemoteTM(string tmName, string defaultConnectionName, System.Uri defaultConnectionUrl)
        {
            Xml.RemoteTM remoteTM = new Xml.RemoteTM();
            remoteTM.Name = tmName;
            remoteTM.Guid = System.Guid.NewGuid();

            // The TM is appended and listed before its connection is created. If creating the
            // connection throws, the TM stays in the package without a default connection.
            _nonTranslatableAssetsXml.TMs.RemoteTMs.Add(remoteTM);

            RemoteTM createdRemoteTM = _factory.CreateRemoteTM(_package, remoteTM);
            _TMs.Add(createdRemoteTM);

            // add the default connection
            IRemoteConnection defaultConnection = createdRemoteTM.AddTMConnection(defaultConnectionName, defaultConnectionUrl);
            // The connection built from the given name and URL is made the default.
            createdRemoteTM.DefaultConnection = defaultConnection;
            return createdRemoteTM;
            
        }

        /// <summary>
        /// Termbase counterpart of AddLocalTM: each name becomes a package file with the
        /// LocalTermbase role, and an empty array gives a termbase with no files.
        /// </summary>
        public ILocalTermbase AddLocalTermbase(string termbaseName, string[] fileName)
        {
            Xml.LocalTermbase localTermbase = new Xml.LocalTermbase();
            localTermbase.Guid = System.Guid.NewGuid();
            localTermbase.Name = termbaseName;

            for (int i = 0; i < fileName.Length; i++)
            {
                IPackageFile packageFile = _package.AddFile(fileName[i], "", FileRole.LocalTermbase);
                Xml.FileRef fileRef = new Xml.FileRef();
                fileRef.FileGuid = packageFile.Guid;
                localTermbase.LocalTermbaseFiles.Add(fileRef);
            }

            _nonTranslatableAssetsXml.Termbases.LocalTermbases.Add(localTermbase);

            LocalTermbase createdLocalTermbase = _factory.CreateLocalTermbase(_package, localTermbase);
            _termbases.Add(createdLocalTermbase);
            return createdLocalTermbase;
        }

        public ILocalTermbase AddLocalTermbase(string termbaseName, IPackageFile[] packageFile)
        {
            Xml.LocalTermbase localTermbase = new Xml.LocalTermbase();
            localTermbase.Guid = System.Guid.NewGuid();
            localTermbase.Name = termbaseName;

            // Files are only referenced, not added; each must be a PackageFile or the cast throws.
            foreach (IPackageFile packageFileTemp in packageFile)
            {
                PackageFile packageFileConvert = (PackageFile)packageFileTemp;
                Xml.FileRef fileRef = new Xml.FileRef();
                fileRef.FileGuid = packageFileConvert.Guid;
                localTermbase.LocalTermbaseFiles.Add(fileRef);
            }

            _nonTranslatableAssetsXml.Termbases.LocalTermbases.Add(localTermbase);

            LocalTermbase createdLocalTermbase = _factory.CreateLocalTermbase(_package, localTermbase);
            _termbases.Add(createdLocalTermbase);
            return createdLocalTermbase;
        }

        public IRemoteTermbase AddRemoteTermbase(string termbaseName, string defaultConnectionName, System.Uri defaultConnectionUrl)
        {
            Xml.RemoteTermbase remoteTermbase = new Xml.RemoteTermbase();
            remoteTermbase.Name = termbaseName;
            remoteTermbase.Guid = System.Guid.NewGuid();

            // As with remote TMs, the termbase is recorded and listed before its default
            // connection is created.
            _nonTranslatableAssetsXml.Termbases.RemoteTermbases.Add(remoteTermbase);

            RemoteTermbase createdRemoteTermbase = _factory.CreateRemoteTermbase(_package, remoteTermbase);
            _termbases.Add(createdRemoteTermbase);

            // add the default connection
            IRemoteConnection defaultConnection = createdRemoteTermbase.AddTermbaseConnection(defaultConnectionName, defaultConnectionUrl);
            createdRemoteTermbase.DefaultConnection = defaultConnection;
            return createdRemoteTermbase;
        }

        #region Properties
        /// <summary>
        /// Each property returns a new array copy, so changing the array does not change the list,
        /// but the contained objects are shared.
        /// </summary>
        public IReferenceFile[] ReferenceFiles
        {
            get
            {
                return _referenceFiles.ToArray();
            }
        }

        public IReport[] Reports
        {
            get
            {
                return _reports.ToArray();
            }

        }

        public IResourceFile[] ResourceFiles
        {
            get
            {
                return _resourceFile.ToArray();
            }
        }

        public ITM[] TranslationMemories
        {
            get
            {
                // The array mixes LocalTM and RemoteTM instances; callers tell them apart by type.
                return _TMs.ToArray();
            }
        }

        public ITermbase[] Termbases
        {
            get
            {
                return _termbases.ToArray();
            }
        }
        #endregion
        #endregion
    }

}
