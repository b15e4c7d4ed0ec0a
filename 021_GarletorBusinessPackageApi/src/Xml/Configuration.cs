using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garletor.Business.PackageApi.Xml
{
    /// <summary>
    /// Represents details about a configuration in package
    /// </summary>
    public class Configuration : PackageObject
    {
        #region Private declarations
        /// <summary>
        /// List of all the language pairs in package.
        /// </summary>
        private List<LanguagePair> _languagePairs = new List<LanguagePair>();

        /// <summary>
        /// List of all the content types in package.
        /// </summary>
        private List<ContentType> _contentTypes = new List<ContentType>();
        #endregion Private declarations

        #region Public properties
        /// <summary>
        /// With no XmlArrayItem attribute, these lists are written with default item element names.
        /// </summary>
        public List<LanguagePair> LanguagePairs
        {
            get { return _languagePairs; }
            set { _languagePairs = value; }
        }

        /// <summary>
        /// Each SourceItem refers to an entry here through ContentTypeGuid.
        /// </summary>
        public List<ContentType> ContentTypes
        {
            get { return _contentTypes; }
            set { _contentTypes = value; }
        } 
        #endregion
    }
}
