using System.Collections.Generic;
using Garletor.Core.Globalization;

namespace Garletor.Business.PackageApi.Implementation
{
    /// <summary>
    /// Base of the local and remote termbases: the index mappings, kept in step with the XML node.
    /// </summary>
    public class Termbase : PackageObject, ITermbase
    {
        #region private
        private Xml.Termbase _termbaseXml;
        private List<TermbaseIndexMapping> _termbaseIndexMappings = new List<TermbaseIndexMapping>();
        #endregion

        internal Termbase(Package package, Xml.Termbase termbaseXml) : base(package, termbaseXml)
        {
            _termbaseXml = termbaseXml;
        }

        #region ITermbase
        public ITermbaseIndexMapping[] TermbaseIndexMappings
        {
            get { return _termbaseIndexMappings.ToArray(); }
        }

        public void AddTermbaseIndexMapping(Language language, string index)
        {
            Xml.TermbaseIndexMapping termbaseIndexMappingXml = new Xml.TermbaseIndexMapping();
            termbaseIndexMappingXml.Language = language.IsoCode;
            termbaseIndexMappingXml.Index = index;
            _termbaseXml.TermbaseIndexMappings.Add(termbaseIndexMappingXml);
            LoadTermbaseIndexMapping(termbaseIndexMappingXml);
        }

        /// <summary>
        /// Used when loading: the XML already holds the mapping, so only a wrapper is created.
        /// </summary>
        internal void LoadTermbaseIndexMapping(Xml.TermbaseIndexMapping termbaseIndexMappingXml)
        {
            _termbaseIndexMappings.Add(new TermbaseIndexMapping(termbaseIndexMappingXml));
        }
        #endregion
    }
}
