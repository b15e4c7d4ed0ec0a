using Garletor.Core.Globalization;

namespace Garletor.Business.PackageApi.Implementation
{
    /// <summary>
    /// Represents a language pair within a configuration. Since this language pair is not 
    /// a TMX language pair but a source/target. TMX language pairs are supported within LocalTM. 
    /// </summary>
    public class LanguagePair : PackageObject, ILanguagePair
    {
        #region Private declarations
        /// <summary>
        /// Shared XML node; the setters write straight into it and so into the saved package.
        /// </summary>
        Xml.LanguagePair _languagePairXml;
        #endregion Private declarations

        #region Constructor
        internal LanguagePair(Package package, Xml.LanguagePair languagePairXml) : base(package, languagePairXml)
        {
            _languagePairXml = languagePairXml;
        }
        #endregion Constructor

        #region ILanguagePair members
        /// <summary>
        /// Only the ISO code is kept. The Name set when the pair was created is not updated when a
        /// language changes here.
        /// </summary>
        public Language SourceLanguage
        {
            get { return new Language(_languagePairXml.SourceLanguage); }
            set { _languagePairXml.SourceLanguage = value.IsoCode; }
        }

        public Language TargetLanguage
        {
            get { return new Language(_languagePairXml.TargetLanguage); }
            set { _languagePairXml.TargetLanguage = value.IsoCode; }
        }
        #endregion ILanguagePair members

        #region Internal members
        /// <summary>
        /// Raw node, for internal code that needs the serialized form.
        /// </summary>
        internal Xml.LanguagePair LanguagePairXml
        {
            get { return _languagePairXml; }
        }
        #endregion 
    }
}
