/*
 * Pairs a language with a termbase index name, reading and writing both directly on the serialized
 * mapping record.
 */
using System;
using Garletor.Core.Globalization;

namespace Garletor.Business.PackageApi.Implementation
{
    /// <summary>
    /// Implementation of ITermbaseIndexMapping interface.
    /// </summary>
    internal class TermbaseIndexMapping : ITermbaseIndexMapping
    {
        #region private
        private Xml.TermbaseIndexMapping _termbaseIndexMappingXml;
        #endregion

        internal TermbaseIndexMapping(
            Xml.TermbaseIndexMapping termbaseIndexMappingXml)
        {            
            _termbaseIndexMappingXml = termbaseIndexMappingXml;
        }

        #region ITermbaseIndexMapping Members

        public Language Language
        {
            get
            {
                // Each read builds a new Language from the stored code, so changing the returned
                // object does not change the record. The setter stores only the IsoCode.
                return new Language(_termbaseIndexMappingXml.Language);
            }
            set
            {
                _termbaseIndexMappingXml.Language = value.IsoCode;
            }
        }
        
        public string Index
        {
            get
            {
                return _termbaseIndexMappingXml.Index;
            }
            set
            {
                _termbaseIndexMappingXml.Index = value;
            }
        }
        #endregion
    }
}
