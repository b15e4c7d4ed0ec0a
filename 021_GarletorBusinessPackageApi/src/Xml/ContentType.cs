using System.Xml.Serialization;

namespace Garletor.Business.PackageApi.Xml
{
    /// <summary>
    /// Represents the content types in package. Content types eg. text/xliff is associated with each file for 
    /// open in supporting authoring environment.
    /// </summary>
    public class ContentType : PackageObject
    {
        #region Private declarations
        /// <summary>
        /// Gets or sets the name of the filter.
        /// </summary>
        /// <value>The name of the filter.</value>
        private string _filterName;

        /// <summary>
        /// FilterSettingFile will hold the filter settings applicable for that specific content type.
        /// </summary>
        /// <value>The filter settings file.</value>
        private FileRef _filterSettingsFile = new FileRef();
        #endregion Private declarations

        #region Public properties
        /// <summary>
        /// Names the filter used for files of this content type.
        /// </summary>
        [XmlElement(ElementName = "FilterName")]
        public string FilterName
        {
            get { return _filterName; }
            set { _filterName = value; }
        }

        /// <summary>
        /// Starts non-null, so an empty Guid means no settings file. The Guid should match an entry
        /// in Package.Files.
        /// </summary>
        [XmlElement(ElementName = "FilterSettingsFile")]
        public FileRef FilterSettingsFile
        {
            get { return _filterSettingsFile; }
            set { _filterSettingsFile = value; }
        } 
        #endregion Public properties
    }
}
