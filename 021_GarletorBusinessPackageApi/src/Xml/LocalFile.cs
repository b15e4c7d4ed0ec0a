using System;
using System.Xml.Serialization;

namespace Garletor.Business.PackageApi.Xml
{
    /// <summary>
    /// Represents a local file which is a reference to an instance of reference file, report or a local TM or local termbase
    /// </summary>
    public class LocalFile : PackageObject
    {
        #region Private declarations
        /// <summary>
        /// Gets or sets the file GUID. File Guid is a reference to Guid of the file defined
        /// in Package.Files
        /// </summary>
        /// <value>The file GUID.</value>
        private Guid _fileGuid;

        /// <summary>
        /// Gets or sets the language.
        /// </summary>
        /// <value>The language.</value>
        private string _language;
        #endregion Private declarations

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalFile"/> class.
        /// </summary>
        public LocalFile()
            : base()
        {
        }

        #region Public properties
        /// <summary>
        /// An empty Guid points to no file; it is up to the resolving code to handle it.
        /// </summary>
        [XmlAttribute(AttributeName = "fileguid")]
        public Guid FileGuid
        {
            get { return _fileGuid; }
            set { _fileGuid = value; }
        }

        [XmlElement(ElementName = "Language")]
        public string Language
        {
            get { return _language; }
            set { _language = value; }
        } 
        #endregion Public properties

    }
}
