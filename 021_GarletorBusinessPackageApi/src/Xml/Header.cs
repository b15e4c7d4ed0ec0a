using System;
using System.Xml.Serialization;

namespace Garletor.Business.PackageApi.Xml
{
    /// <summary>
    /// Package-level metadata, serialized as the "Header" element of the root.
    /// </summary>
    public class Header
    {
        #region Private declarations
        /// <summary>
        /// Gets or sets the GUID.
        /// </summary>
        /// <value>The GUID.</value>

        private Guid _guid;
        /// <summary>
        /// Gets or sets the package version.
        /// </summary>
        /// <value>The package version.</value>

        private string _packageVersion;
        /// <summary>
        /// Gets or sets the creation date.
        /// </summary>
        /// <value>The creation date.</value>
        private DateTime _creationDate;

        /// <summary>
        /// Gets or sets the created by.
        /// </summary>
        /// <value>The created by.</value>
        private string _createdBy;
        /// <summary>
        /// Gets or sets the creation tool.
        /// </summary>
        /// <value>The creation tool.</value>
        private string _creationTool;

        /// <summary>
        /// Gets or sets the creation tool version.
        /// </summary>
        /// <value>The creation tool version.</value>
        private string _creationToolVersion;

        /// <summary>
        /// Gets or sets the name of the instance.
        /// </summary>
        /// <value>The name of the instance.</value>
        private string _instanceName;
        /// <summary>
        /// Gets or sets the expiry date.
        /// </summary>
        /// <value>The expiry date.</value>
        private DateTime _expiryDate;

        /// <summary>
        /// Gets or sets the comment.
        /// </summary>
        /// <value>The comment.</value>
        private string _comment;

        /// <summary>
        /// Gets or sets the type of the package.
        /// </summary>
        /// <value>The type of the package.</value>
        private string _packageType; 
        #endregion Private declarations

        #region Public properties
        /// <summary>
        /// Identifies the package itself; it is not a Guid of any object inside the structure.
        /// </summary>
        [XmlElement(ElementName = "Guid")]
        public Guid Guid
        {
            get { return _guid; }
            set { _guid = value; }
        }
        /// <summary>
        /// Gets or sets the package version.
        /// </summary>
        /// <value>The package version.</value>
        [XmlElement(ElementName = "PackageVersion")]
        public string PackageVersion
        {
            get { return _packageVersion; }
            set { _packageVersion = value; }
        }

        /// <summary>
        /// Gets or sets the creation date.
        /// </summary>
        /// <value>The creation date.</value>
        [XmlElement(ElementName = "CreationDate")]
        public DateTime CreationDate
        {
            get { return _creationDate; }
            set { _creationDate = value; }
        }

        /// <summary>
        /// Gets or sets the created by.
        /// </summary>
        /// <value>The created by.</value>
        [XmlElement(ElementName = "CreatedBy")]
        public string CreatedBy
        {
            get { return _createdBy; }
            set { _createdBy = value; }
        }

        /// <summary>
        /// Gets or sets the creation tool.
        /// </summary>
        /// <value>The creation tool.</value>
        [XmlElement(ElementName = "CreationTool")]
        public string CreationTool
        {
            get { return _creationTool; }
            set { _creationTool = value; }
        }

        /// <summary>
        /// Gets or sets the creation tool version.
        /// </summary>
        /// <value>The creation tool version.</value>
        [XmlElement(ElementName = "CreationToolVersion")]
        public string CreationToolVersion
        {
            get { return _creationToolVersion; }
            set { _creationToolVersion = value; }
        }

        /// <summary>
        /// Gets or sets the name of the instance.
        /// </summary>
        /// <value>The name of the instance.</value>
        [XmlElement(ElementName = "InstanceName")]
        public string InstanceName
        {
            get { return _instanceName; }
            set { _instanceName = value; }
        }

        /// <summary>
        /// Gets or sets the expiry date.
        /// </summary>
        /// <value>The expiry date.</value>
        [XmlElement(ElementName = "ExpiryDate")]
        public DateTime ExpiryDate
        {
            get { return _expiryDate; }
            set { _expiryDate = value; }
        }

        /// <summary>
        /// Gets or sets the comment.
        /// </summary>
        /// <value>The comment.</value>
        [XmlElement(ElementName = "Comment")]
        public string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        /// <summary>
        /// Gets or sets the type of the package.
        /// </summary>
        /// <value>The type of the package.</value>
        [XmlElement(ElementName = "PackageType", IsNullable = true)]
        public string PackageType
        {
            get { return _packageType; }
            set { _packageType = value; }
        } 
        #endregion Public properties
    }
}
