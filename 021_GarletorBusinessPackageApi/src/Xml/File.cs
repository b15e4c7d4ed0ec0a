using System;
using System.Xml.Serialization;

namespace Garletor.Business.PackageApi.Xml
{
    /// <summary>
    /// A file entry in Package.Files. Reference files, reports, resources and filter settings point
    /// to it by its inherited Guid.
    /// </summary>
    public class File : PackageObject
    {
        #region Private declarations

        /// <summary>
        /// Gets or sets the path.
        /// </summary>
        /// <value>The path.</value>
        private string _path;

        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>The name of the file.</value>
        private string _fileName;

        /// <summary>
        /// Gets or sets the CRC.
        /// </summary>
        /// <value>The CRC.</value>
        private long _crc;

        /// <summary>
        /// Gets or sets the MIME type.
        /// </summary>
        /// <value>The MIME type.</value>
        private string _mimeType;

        /// <summary>
        /// Gets or sets the physical path.
        /// </summary>
        /// <value>The physical path.</value>
        private string _physicalPath;

        /// <summary>
        /// Gets or sets the role.
        /// </summary>
        /// <value>The role.</value>
        private string _role;

        /// <summary>
        /// Gets or sets the size.
        /// </summary>
        /// <value>The size.</value>
        private long _size;

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        private string _type;

        /// <summary>
        /// Gets or sets the last modified date.
        /// </summary>
        /// <value>The last modified at.</value>
        private DateTime _lastModifiedAt;

        /// <summary>
        /// Gets or sets the created by.
        /// </summary>
        /// <value>The created by.</value>
        private string _createdBy;

        /// <summary>
        /// Gets or sets the created at date.
        /// </summary>
        /// <value>The created at.</value>
        private DateTime _createdAt;

        /// <summary>
        /// Gets or sets the version number.
        /// </summary>
        /// <value>The version number.</value>
        private string _versionNumber;
        #endregion Private declarations

        #region Public properties
        [XmlAttribute(AttributeName = "role")]
        public string Role
        {
            get { return _role; }
            set { _role = value; }
        }

        /// <summary>
        /// Internal, so XmlSerializer ignores it: the path is never saved, and after loading it
        /// stays null until code sets it.
        /// </summary>
        internal string PhysicalPath
        {
            get { return _physicalPath; }
            set { _physicalPath = value; }
        }

        [XmlElement(ElementName = "Path")]
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        [XmlElement(ElementName="FileName")]
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        /// <summary>
        /// Backed by the _crc field but written as "Checksum"; it is a long.
        /// </summary>
        [XmlElement(ElementName="Checksum")]
        public long Checksum
        {
            get { return _crc; }
            set { _crc = value; }
        }

        [XmlElement(ElementName="MimeType")]
        public string MimeType
        {
            get { return _mimeType; }
            set { _mimeType = value; }
        }

        /// <summary>
        /// Byte size as a long; it defaults to 0 when never set.
        /// </summary>
        [XmlElement(ElementName="Size")]
        public long Size
        {
            get { return _size; }
            set { _size = value; }
        }

        [XmlElement(ElementName="Type")]
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        [XmlElement(ElementName="LastModifiedAt")]
        public DateTime LastModifiedAt
        {
            get { return _lastModifiedAt; }
            set { _lastModifiedAt = value; }
        }

        [XmlElement(ElementName="CreatedBy")]
        public string CreatedBy
        {
            get { return _createdBy; }
            set { _createdBy = value; }
        }

        /// <summary>
        /// The element name is "CreateAt", not "CreatedAt". Renaming it would break reading
        /// existing packages.
        /// </summary>
        [XmlElement(ElementName="CreateAt")]
        public DateTime CreatedAt
        {
            get { return _createdAt; }
            set { _createdAt = value; }
        }

        [XmlElement(ElementName="VersionNumber")]
        public string VersionNumber
        {
            get { return _versionNumber; }
            set { _versionNumber = value; }
        }
        #endregion Public properties
    }
}
