using System;
using System.IO;

namespace Garletor.Business.PackageApi.Implementation
{
    /// <summary>
    /// A file of the package. A file added since the package was loaded is read from its place on
    /// disk; the others are read from the package file.
    /// </summary>
    public class PackageFile : PackageObject, IPackageFile
    {
        #region private
        private Xml.File _fileXml;
        #endregion

        internal PackageFile(Package package, Xml.File fileXml) : base(package, fileXml)
        {
            _fileXml = fileXml;
        }

        #region IPackageFile Members
        /// <summary>
        /// Stored by name, as the enum member is written.
        /// </summary>
        public FileRole Role
        {
            get { return (FileRole)Enum.Parse(typeof(FileRole), _fileXml.Role); }
            set { _fileXml.Role = value.ToString(); }
        }

        public string MimeType
        {
            get { return _fileXml.MimeType; }
            set { _fileXml.MimeType = value; }
        }

        public string Path
        {
            get { return _fileXml.Path; }
            set { _fileXml.Path = value; }
        }

        public string FileName
        {
            get { return _fileXml.FileName; }
            set { _fileXml.FileName = value; }
        }

        /// <summary>
        /// CRC-32 of the file's bytes, taken when the file is added and again when it is saved.
        /// </summary>
        public long Checksum
        {
            get { return _fileXml.Checksum; }
        }

        public long Size
        {
            get { return _fileXml.Size; }
        }

        public string Type
        {
            get { return _fileXml.Type; }
            set { _fileXml.Type = value; }
        }

        public DateTime LastModifiedAt
        {
            get { return _fileXml.LastModifiedAt; }
            set { _fileXml.LastModifiedAt = value; }
        }

        public string CreatedBy
        {
            get { return _fileXml.CreatedBy; }
            set { _fileXml.CreatedBy = value; }
        }

        public DateTime CreatedAt
        {
            get { return _fileXml.CreatedAt; }
            set { _fileXml.CreatedAt = value; }
        }

        public string VersionNumber
        {
            get { return _fileXml.VersionNumber; }
            set { _fileXml.VersionNumber = value; }
        }

        /// <summary>
        /// The caller must close the stream.
        /// </summary>
        public Stream GetFileStream()
        {
            if (_fileXml.PhysicalPath != null)
            {
                return System.IO.File.OpenRead(_fileXml.PhysicalPath);
            }
            return Package.OpenEntry(this);
        }

        public void SaveAs(string absolutePath)
        {
            string folder = System.IO.Path.GetDirectoryName(absolutePath);
            if (folder.Length > 0)
            {
                Directory.CreateDirectory(folder);
            }
            using (Stream source = GetFileStream())
            using (Stream target = System.IO.File.Create(absolutePath))
            {
                source.CopyTo(target);
            }
        }
        #endregion

        #region Internal members
        internal Xml.File FileXml
        {
            get { return _fileXml; }
        }

        /// <summary>
        /// Name of the file's entry in the package: its Guid, so files of one name stay apart and a
        /// renamed file is still found.
        /// </summary>
        internal string EntryName
        {
            get { return Guid.ToString(); }
        }
        #endregion
    }
}
