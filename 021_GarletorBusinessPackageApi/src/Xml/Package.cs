using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garletor.Business.PackageApi.Xml
{
    /// <summary>
    /// Root of the serialized tree. Its element name must stay "Package" for existing packages to
    /// be read.
    /// </summary>
    [XmlRoot(ElementName = "Package")]
    public class Package
    {
        #region Private declarations

        /// <summary>
        /// Gets or sets the header for this instance.
        /// </summary>
        /// <value>The header.</value>

        private Header _header;

        /// <summary>
        /// Every file in the package. Other nodes point to these entries by Guid (FileGuid) rather
        /// than holding them directly.
        /// </summary>
        private List< File> _files;

        /// <summary>
        /// Defines the structure of package i.e., where translatable project data will be held
        /// and what configuration and organization object it will store.
        /// </summary>
        private List<Organization> _structure;
        #endregion Private declarations

        /// <summary>
        /// Initializes a new instance of the <see cref="Package"/> class.
        /// </summary>
        public Package()
        {
            _header = new Header();
            // Collections start empty, not null, so a new package can be filled and serialized at
            // once.
            _files = new List< File>();
            _structure = new List<Organization>();
        }

        #region Public properties
        [XmlElement(ElementName = "Header")]
        public Header header
        {
            get { return _header; }
            set { _header = value; }
        } 

        /// <summary>
        /// A null entry cannot be written as an empty element; IsNullable false applies to items in
        /// the list.
        /// </summary>
        [XmlArrayItem(IsNullable = false)]
        public List< File> Files
        {
            get { return _files; }
            set { _files = value; }
        } 

        [XmlArrayItem(IsNullable = false)]
        public List<Organization> Structure
        {
            get { return _structure; }
            set { _structure = value; }
        } 
        #endregion Public properties
    }
}
