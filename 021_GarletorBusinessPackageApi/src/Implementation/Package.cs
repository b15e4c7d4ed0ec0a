using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.IO.Hashing;

namespace Garletor.Business.PackageApi.Implementation
{
    /// <summary>
    /// A package: one zip file holding the XML manifest that PackageSerializer writes and every file
    /// that the manifest lists, each under its Guid. The manifest keeps each file's CRC-32 and size;
    /// a package whose files do not match them is refused when it is loaded.
    /// </summary>
    public class Package : IPackage
    {
        #region private
        /// <summary>
        /// Load finds the manifest by this entry name. Save writes it after every file entry, once
        /// each file's checksum and size have been measured.
        /// </summary>
        private const string MANIFEST_ENTRY_NAME = "package.xml";
        /// <summary>
        /// Written only into new packages. Load keeps whatever version the manifest holds.
        /// </summary>
        private const string PACKAGE_VERSION = "1.0";

        private Application _application;
        private Factory _factory;
        private Xml.Package _packageXml;
        private List<PackageFile> _files = new List<PackageFile>();
        private List<Organization> _organizations = new List<Organization>();
        private string _filename;
        // Open from Load or Save until Close; the files that were not added since are read from it.
        private ZipArchive _archive;
        #endregion

        internal Package(Application application, Factory factory)
        {
            _application = application;
            _factory = factory;
            _packageXml = new Xml.Package();
            // Each new package gets its own Guid. Load replaces the whole header with the one in
            // the manifest.
            _packageXml.header.Guid = System.Guid.NewGuid();
            _packageXml.header.PackageVersion = PACKAGE_VERSION;
            _packageXml.header.CreationDate = DateTime.Now;
        }

        internal Factory Factory
        {
            get { return _factory; }
        }

        #region Header
        public Guid Guid
        {
            get { return _packageXml.header.Guid; }
        }

        public DateTime CreationDate
        {
            get { return _packageXml.header.CreationDate; }
        }

        public string PackageVersion
        {
            get { return _packageXml.header.PackageVersion; }
        }

        public string CreatedBy
        {
            get { return _packageXml.header.CreatedBy; }
            set { _packageXml.header.CreatedBy = value; }
        }

        public string CreationTool
        {
            get { return _packageXml.header.CreationTool; }
            set { _packageXml.header.CreationTool = value; }
        }

        public string CreationToolVersion
        {
            get { return _packageXml.header.CreationToolVersion; }
            set { _packageXml.header.CreationToolVersion = value; }
        }

        public string InstanceName
        {
            get { return _packageXml.header.InstanceName; }
            set { _packageXml.header.InstanceName = value; }
        }

        public DateTime ExpiryDate
        {
            get { return _packageXml.header.ExpiryDate; }
            set { _packageXml.header.ExpiryDate = value; }
        }

        public string Comment
        {
            get { return _packageXml.header.Comment; }
            set { _packageXml.header.Comment = value; }
        }

        /// <summary>
        /// Stored by name; a package without a type gives NotSet.
        /// </summary>
        public PackageType PackageType
        {
            get
            {
                string packageType = _packageXml.header.PackageType;
                // The name is parsed case-sensitively. A stored name that is no PackageType member
                // makes Enum.Parse throw ArgumentException.
                return string.IsNullOrEmpty(packageType) ? PackageType.NotSet : (PackageType)Enum.Parse(typeof(PackageType), packageType);
            }
            // Stored as the member name, not its number, so renaming a member stops this getter
            // from reading packages written before the rename.
            set { _packageXml.header.PackageType = value.ToString(); }
        }
        #endregion

        #region Content
        public IPackageFile[] Files
        {
            // Returns a copy of the list; adding to the array does not add a file to the package.
            get { return _files.ToArray(); }
        }

        public IOrganization[] Organizations
        {
            get { return _organizations.ToArray(); }
        }

        /// <summary>
        /// A rooted file name is stored under the catalog path. A relative file name with a rooted
        /// path is read from that path and keeps its own folders inside the package.
        /// </summary>
        public IPackageFile AddFile(string filename, string path, FileRole fileRole)
        {
            string physicalPath = filename;
            string packagePath = path;
            // Example: filename "docs\a.txt" with path "C:\src" is read from "C:\src\docs\a.txt"
            // and stored under "docs". Filename "a.txt" with the same path is stored under "".
            if (!System.IO.Path.IsPathRooted(filename) && !string.IsNullOrEmpty(path) && System.IO.Path.IsPathRooted(path))
            {
                physicalPath = System.IO.Path.Combine(path, filename);
                // Backslashes become '/'. ExtractPackage later combines this path with the
                // destination folder.
                packagePath = System.IO.Path.GetDirectoryName(filename).Replace('\\', '/');
            }
            FileInfo fileInfo = new FileInfo(physicalPath);

            Xml.File fileXml = new Xml.File();
            fileXml.Guid = System.Guid.NewGuid();
            fileXml.Name = fileInfo.Name;
            fileXml.FileName = fileInfo.Name;
            fileXml.Path = packagePath;
            fileXml.Role = fileRole.ToString();
            fileXml.PhysicalPath = fileInfo.FullName;
            fileXml.CreatedAt = fileInfo.CreationTime;
            fileXml.LastModifiedAt = fileInfo.LastWriteTime;
            // Reads the file only to get its checksum and size; Stream.Null discards the bytes.
            // Save reads and measures the file again, so the values stored are those at save time.
            using (Stream source = fileInfo.OpenRead())
            {
                Measure(source, Stream.Null, fileXml);
            }

            // The manifest node and its wrapper are added together. Save writes the entries from
            // _files and the manifest from _packageXml, so both must list the same files.
            _packageXml.Files.Add(fileXml);
            PackageFile packageFile = _factory.CreatePackageFile(this, fileXml);
            _files.Add(packageFile);
            return packageFile;
        }

        public IOrganization AddOrganization(string name)
        {
            Xml.Organization organizationXml = new Xml.Organization();
            organizationXml.Guid = System.Guid.NewGuid();
            organizationXml.Name = name;
            _packageXml.Structure.Add(organizationXml);
            Organization organization = _factory.CreateOrganization(this, organizationXml);
            _organizations.Add(organization);
            return organization;
        }

        /// <summary>
        /// Writes every file to DestinationFolder, under its path in the package.
        /// </summary>
        public void ExtractPackage(string DestinationFolder)
        {
            foreach (PackageFile file in _files)
            {
                // A null path puts the file directly in DestinationFolder.
                string folder = System.IO.Path.Combine(DestinationFolder, file.Path ?? "");
                file.SaveAs(System.IO.Path.Combine(folder, file.FileName));
            }
        }
        #endregion

        #region Save, Load, Close
        /// <summary>
        /// Writes a new package file beside the target and then replaces it, so a package can be
        /// saved over the file it was loaded from. Afterwards every file is read from the saved
        /// package.
        /// </summary>
        public void Save(string packageFilename)
        {
            // An empty name saves over the file last loaded or saved. If there is none, _filename
            // is null and GetFullPath throws.
            string fullName = System.IO.Path.GetFullPath(string.IsNullOrEmpty(packageFilename) ? _filename : packageFilename);
            // Example: "C:\p\a.pkg" is first written as "C:\p\a.pkg.tmp" in the same folder.
            // File.Create overwrites an old temp file of that name.
            string tempName = fullName + ".tmp";
            try
            {
                using (ZipArchive archive = new ZipArchive(System.IO.File.Create(tempName), ZipArchiveMode.Create))
                {
                    foreach (PackageFile file in _files)
                    {
                        using (Stream source = file.GetFileStream())
                        using (Stream target = archive.CreateEntry(file.EntryName).Open())
                        {
                            // Measures the bytes as they are written, so the manifest serialized
                            // below holds the checksum and size of the stored entries.
                            Measure(source, target, file.FileXml);
                        }
                    }
                    using (Stream target = archive.CreateEntry(MANIFEST_ENTRY_NAME).Open())
                    {
                        byte[] manifest = PackageSerializer.Serialize(_packageXml);
                        target.Write(manifest, 0, manifest.Length);
                    }
                }
            }
            catch
            {
                // Only the partial temp file is removed. The target file and the open archive are
                // left untouched.
                System.IO.File.Delete(tempName);
                throw;
            }

            // The old archive stays open until the temp file is complete, because files not added
            // since the last load or save are read from it.
            Close();
            // File.Move fails when the target exists, so the old file is deleted first. Deleting a
            // file that is not there does nothing, as on a first save.
            System.IO.File.Delete(fullName);
            System.IO.File.Move(tempName, fullName);
            foreach (PackageFile file in _files)
            {
                // With the physical path cleared, each file is read from the saved package and not
                // from its file on disk.
                file.FileXml.PhysicalPath = null;
            }
            // Kept open for reading until Close or the next Load or Save.
            _archive = new ZipArchive(System.IO.File.OpenRead(fullName), ZipArchiveMode.Read);
            _filename = fullName;
        }

        /// <summary>
        /// Reads the manifest and checks every file against its checksum and size. A file that is
        /// no package, or a damaged one, throws PackageApiException.
        /// </summary>
        public void Load(string filename)
        {
            // Releases any archive that is already open. If loading fails, the package is left
            // closed.
            Close();
            string fullName = System.IO.Path.GetFullPath(filename);
            Stream packageStream = System.IO.File.OpenRead(fullName);
            try
            {
                _archive = new ZipArchive(packageStream, ZipArchiveMode.Read);
                ZipArchiveEntry manifestEntry = _archive.GetEntry(MANIFEST_ENTRY_NAME);
                if (manifestEntry == null)
                {
                    throw new PackageApiException(string.Format("'{0}' holds no package manifest.", fullName));
                }
                using (Stream manifest = manifestEntry.Open())
                {
                    _packageXml = PackageSerializer.Deserialize(manifest);
                }

                _files.Clear();
                foreach (Xml.File fileXml in _packageXml.Files)
                {
                    PackageFile file = _factory.CreatePackageFile(this, fileXml);
                    // The manifest values are kept here because Measure overwrites the node with
                    // the values measured from the entry's bytes.
                    long checksum = fileXml.Checksum;
                    long size = fileXml.Size;
                    using (Stream source = OpenEntry(file))
                    {
                        // Reads every entry in full, so loading takes time in proportion to the
                        // size of the package.
                        Measure(source, Stream.Null, fileXml);
                    }
                    if (fileXml.Checksum != checksum || fileXml.Size != size)
                    {
                        throw new PackageApiException(string.Format("The file '{0}' in package '{1}' is damaged: its checksum or size does not match.", fileXml.FileName, fullName));
                    }
                    _files.Add(file);
                }

                _organizations.Clear();
                foreach (Xml.Organization organizationXml in _packageXml.Structure)
                {
                    LoadOrganization(organizationXml);
                }
                _filename = fullName;
            }
            catch (Exception exception)
            {
                // If the ZipArchive constructor threw, no archive owns the stream, so it is closed
                // here.
                packageStream.Dispose();
                Close();
                // A PackageApiException passes through unchanged. Any other exception, such as an
                // IO, zip or XML error, is wrapped with the package name and kept as the inner
                // exception.
                if (exception is PackageApiException)
                {
                    throw;
                }
                throw new PackageApiException(string.Format("'{0}' is not a readable package: {1}", fullName, exception.Message), exception);
            }
        }

        /// <summary>
        /// Releases the package file. Files that were not added since it was loaded or saved can no
        /// longer be read.
        /// </summary>
        public void Close()
        {
            if (_archive != null)
            {
                _archive.Dispose();
                _archive = null;
            }
        }
        #endregion

        #region Internal members
        internal Stream OpenEntry(PackageFile file)
        {
            // A closed package and a missing entry give the same exception.
            ZipArchiveEntry entry = _archive == null ? null : _archive.GetEntry(file.EntryName);
            if (entry == null)
            {
                throw new PackageApiException(string.Format("The file '{0}' cannot be read: the package is closed or does not hold it.", file.FileName));
            }
            return entry.Open();
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Copies source to target and stores the CRC-32 and the size of the bytes copied.
        /// </summary>
        private static void Measure(Stream source, Stream target, Xml.File fileXml)
        {
            Crc32 crc = new Crc32();
            byte[] buffer = new byte[81920];
            long size = 0;
            int read;
            while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
            {
                crc.Append(new ReadOnlySpan<byte>(buffer, 0, read));
                target.Write(buffer, 0, read);
                size += read;
            }
            // The CRC-32 is stored as an unsigned value from 0 to 4294967295, so it is never
            // negative.
            fileXml.Checksum = crc.GetCurrentHashAsUInt32();
            fileXml.Size = size;
        }

        /// <summary>
        /// Builds the wrappers of a loaded organization: its assets, configurations and projects
        /// down to the target items.
        /// </summary>
        private void LoadOrganization(Xml.Organization organizationXml)
        {
            // The wrappers are built top-down, each child through its parent's Load method: assets
            // first, then configurations with their language pairs and content types, then
            // projects with their source and target items.
            Organization organization = _factory.CreateOrganization(this, organizationXml);
            _organizations.Add(organization);
            organization.LoadNonTranslatableAssets(organizationXml.NonTranslatableAssets);
            foreach (Xml.Configuration configurationXml in organizationXml.Configurations)
            {
                Configuration configuration = organization.LoadConfiguration(configurationXml);
                foreach (Xml.LanguagePair languagePairXml in configurationXml.LanguagePairs)
                {
                    configuration.LoadLanguagePair(languagePairXml);
                }
                foreach (Xml.ContentType contentTypeXml in configurationXml.ContentTypes)
                {
                    configuration.LoadContentType(contentTypeXml);
                }
            }
            foreach (Xml.Project projectXml in organizationXml.Projects)
            {
                Project project = organization.LoadProject(projectXml);
                foreach (Xml.SourceItem sourceItemXml in projectXml.SourceItems)
                {
                    SourceItem sourceItem = project.LoadSourceItem(sourceItemXml);
                    foreach (Xml.TargetItem targetItemXml in sourceItemXml.TargetItems)
                    {
                        sourceItem.LoadTargetItem(targetItemXml);
                    }
                }
            }
        }
        #endregion
    }
}
