using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garletor.Business.PackageApi.Xml
{
    /// <summary>
    /// Represent an item in package which can store XliffSources and/or XliffTargets depending upon the type
    /// </summary>
    public class Item : PackageObject
    {
        #region Private declarations

        /// <summary>
        /// Gets or sets the file ref.
        /// </summary>
        private List<FileRef> _fileRef = new List<FileRef>();

        /// <summary>
        /// Gets or sets the language.
        /// </summary>
        /// <value>The language.</value>
        private string _language;
        #endregion Private declarations

        #region Public properties
        /// <summary>
        /// Each entry is a repeated "Files" element holding a FileRef, not one wrapping list
        /// element.
        /// </summary>
        [XmlElement(ElementName = "Files")]
        public List<FileRef> Files
        {
            get { return _fileRef; }
            set { _fileRef = value; }
        }

        [XmlElement(ElementName="Language")]
        public string Language 
        {
            get { return _language; }
            set { _language = value; }
        } 
        #endregion Public properties
    }
}
