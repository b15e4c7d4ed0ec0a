using System;
using System.Xml.Serialization;

namespace Garletor.Business.PackageApi.Xml
{
    /// <summary>
    /// Represents a resource file e.g. a CSS or a font file
    /// </summary>
    public class ResourceFile : PackageObject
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
        
        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        private string _type;
        #endregion Private declarations

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceFile"/> class.
        /// </summary>
        public ResourceFile() : base()
        {
        }

        #region Public properties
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
        
        /// <summary>
        /// Must be a ResourceType enum name, or the Implementation getter throws when it parses it.
        /// </summary>
        [XmlElement(ElementName="Type")]
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        } 
        #endregion Public properties
    }
}
