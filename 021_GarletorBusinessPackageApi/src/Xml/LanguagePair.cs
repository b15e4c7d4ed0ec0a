using System.Xml.Serialization;

namespace Garletor.Business.PackageApi.Xml
{
    /// <summary>
    /// Represents details about a language pair in a configuration
    /// </summary>
    public class LanguagePair : PackageObject
    {
        #region Private declarations
        /// <summary>
        /// Gets or sets the source language.
        /// </summary>
        /// <value>The source language.</value>
        private string _sourceLanguage;

        /// <summary>
        /// Gets or sets the target language.
        /// </summary>
        /// <value>The target language.</value>
        private string _targetLanguage;
        #endregion Private declarations

        #region Public properties
        /// <summary>
        /// Stores the ISO code string only; LanguagePair in the Implementation layer turns it into
        /// a Language.
        /// </summary>
        [XmlElement(ElementName = "SourceLanguage")]
        public string SourceLanguage
        {
            get { return _sourceLanguage; }
            set { _sourceLanguage = value; }
        }

        [XmlElement(ElementName = "TargetLanguage")]
        public string TargetLanguage
        {
            get { return _targetLanguage; }
            set { _targetLanguage = value; }
        } 
        #endregion
    }
}
