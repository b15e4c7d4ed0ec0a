/*
 * Base class for translation memories. It keeps the TM's serialized record and a list of
 * language-pair wrappers built by the package's factory. New pairs are added to both the record
 * and the list; pairs that already exist are loaded into the list only.
 */
using System;
using System.Collections.Generic;

namespace Garletor.Business.PackageApi.Implementation
{
    /// <summary>
    /// Summary description for TM.
    /// </summary>
    public class TM : PackageObject, ITM
    {
        #region private
        private Package _package;
        private Xml.TM _tmXml;
        private List<LanguagePair> _languagePairs = new List<LanguagePair>();
        #endregion

        public TM(Package package, Xml.TM tmXml) : base(package, tmXml)
        {
            _package = package;
            _tmXml = tmXml;
        }

        #region ITM

        public ILanguagePair[] LanguagePairs
        {
            get
            {
                return _languagePairs.ToArray();
            }
        }

        public void AddLanguagePair(ILanguagePair languagePair)
        {
            // The argument must be the LanguagePair implementation. Its own record is reused and
            // given a new Guid, so the caller's pair object sees the Guid change too.
            LanguagePair languagePairConvert = (LanguagePair)languagePair;
            Xml.LanguagePair languagePairXml = languagePairConvert.LanguagePairXml;
            languagePairXml.Guid = System.Guid.NewGuid();
            _tmXml.LanguagePairs.Add(languagePairXml);

            // A fresh wrapper is created over that record, so the list holds a different object
            // from the one passed in.
            LanguagePair createdLanguagePair = _package.Factory.CreateLanguagePair(_package, languagePairXml);
            _languagePairs.Add(createdLanguagePair);
        }

        /// <summary>
        /// For pairs already in the record; nothing is appended to it.
        /// </summary>
        internal void LoadLanguagePair(Xml.LanguagePair lpXml)
        {
            LanguagePair createdLanguagePair = _package.Factory.CreateLanguagePair(_package, lpXml);
            _languagePairs.Add(createdLanguagePair);
        }
        #endregion

    }
}
