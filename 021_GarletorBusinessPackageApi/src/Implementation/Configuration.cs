/*
 * Wraps one configuration's serialized data and keeps two lists of wrapper objects, content types
 * and language pairs, next to the serialized lists they mirror. The Add methods build a new
 * serialized entry with a fresh Guid, wrap it through a factory and append it to both lists, so
 * the two stay in step. The Load methods only wrap entries that are already in the serialized
 * data, so they append to the wrapper list alone.
 */
using System.Collections.Generic;
using Garletor.Business.PackageApi.Xml;

namespace Garletor.Business.PackageApi.Implementation
{
    /// <summary>
    /// Represents an instance of the configuration object in package. 
    /// </summary>
    public class Configuration : PackageObject, IConfiguration
    {
        #region Private declarations
        /// <summary>
        /// The Add methods write new entries into this object, while the Load methods expect their
        /// entries to be in it already.
        /// </summary>
        private Xml.Configuration _configurationXml;
        private Organization _organization;
        private List<ContentType> _contentTypes;
        private List<LanguagePair> _languagePairs;
        #endregion Private declarations

        #region Constructor
        internal Configuration(Organization organization, Xml.Configuration configurationXml)
            : base(organization.Package, configurationXml)
        {
            _organization = organization;
            _configurationXml = configurationXml;
            _contentTypes = new List<ContentType>();
            _languagePairs = new List<LanguagePair>();
        }
        #endregion

        #region IConfiguration members
        public IContentType AddContentType(string Name)
        {
            Xml.ContentType xmlContentType = new Xml.ContentType();
            xmlContentType.Name = Name;
            xmlContentType.Guid = System.Guid.NewGuid();
            ContentType contentType = Factory.CreateContentType(_organization.Package, xmlContentType);
            // The entry goes into both lists, so the serialized data and ContentTypes each grow by
            // one.
            _configurationXml.ContentTypes.Add(xmlContentType);
            _contentTypes.Add(contentType);
            return contentType;
        }

        internal ContentType LoadContentType(Xml.ContentType xmlcontentType)
        {
            ContentType contentType = Factory.CreateContentType(_organization.Package, xmlcontentType);
            // Nothing is added to _configurationXml.ContentTypes here, because the entry passed in
            // is expected to come from that list.
            _contentTypes.Add(contentType);
            return contentType;
        }

        public ILanguagePair AddLanguagePair(Garletor.Core.Globalization.Language sourceLanguage, Garletor.Core.Globalization.Language targetLanguage)
        {
            Xml.LanguagePair xmlLanguagePair = new Xml.LanguagePair();
            xmlLanguagePair.SourceLanguage = sourceLanguage.IsoCode;
            xmlLanguagePair.TargetLanguage = targetLanguage.IsoCode;
            xmlLanguagePair.Guid = System.Guid.NewGuid();
            // The display name is built from the two ISO codes; for example, codes en and de give
            // "en > de".
            xmlLanguagePair.Name = sourceLanguage.IsoCode + " > " + targetLanguage.IsoCode;
            LanguagePair languagePair = _organization.Factory.CreateLanguagePair(_organization.Package, xmlLanguagePair);
            _configurationXml.LanguagePairs.Add(xmlLanguagePair);
            _languagePairs.Add(languagePair);
            return languagePair;
        }

        internal LanguagePair LoadLanguagePair(Xml.LanguagePair xmlLanguagePair)
        {
            LanguagePair languagePair = _organization.Factory.CreateLanguagePair(_organization.Package, xmlLanguagePair);
            // As with LoadContentType, the serialized list is left alone, since adding the entry
            // again would list it twice.
            _languagePairs.Add(languagePair);
            return languagePair;
        }

        public IContentType[] ContentTypes
        {
            // ToArray returns a new array on every call, so changing that array does not change
            // the internal list.
            get { return _contentTypes.ToArray(); }
        }

        public ILanguagePair[] LanguagePairs
        {
            get { return _languagePairs.ToArray(); }
        }
        #endregion IConfiguration members
    }
}
