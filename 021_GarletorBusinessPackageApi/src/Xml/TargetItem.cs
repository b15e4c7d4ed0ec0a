using System.Xml.Serialization;

namespace Garletor.Business.PackageApi.Xml
{
    /// <summary>
    /// Represents a target item in package
    /// </summary>
    public class TargetItem : Item
    {
        #region Private declarations

        /// <summary>
        /// Gets or sets the word count information.
        /// </summary>
        /// <value>The word count information.</value>
        private WordCountInformation _wordCountInformation = new WordCountInformation();
        #endregion Private declarations

        #region Public properties

        /// <summary>
        /// Starts non-null, so a new target item is always written with this element.
        /// </summary>
        [XmlElement(ElementName = "WordCountInformation")]
        public WordCountInformation WordCountInformation
        {
            get { return _wordCountInformation; }
            set { _wordCountInformation = value; }
        } 
        #endregion Public properties
    }
}
