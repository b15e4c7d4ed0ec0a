/*
 * Selects translation memories by language pair. Filter returns true only when the memory's source
 * language equals SourceLanguage and its target language equals TargetLanguage, compared with
 * Language.Equals. Both languages can be replaced after construction through the properties.
 */
using System;

using Garletor.ProjectApi;
using Garletor.Core.Globalization;

namespace Garletor.Desktop.Studio.Common
{
    public class TranslationMemoryLanguageFilter : ITranslationMemoryFilter
    {
        private Language _sourceLanguage;
        private Language _targetLanguage;

        public TranslationMemoryLanguageFilter(Language sourceLanguage, Language targetLanguage)
        {
            _sourceLanguage = sourceLanguage;
            _targetLanguage = targetLanguage;
        }

        public Language SourceLanguage
        {
            get { return _sourceLanguage; }
            set { _sourceLanguage = value; }
        }

        public Language TargetLanguage
        {
            get { return _targetLanguage; }
            set { _targetLanguage = value; }
        }

        public bool Filter(IPhysicalTranslationMemory tm)
        {
            // The target language is read only after the source language has matched. Any mismatch
            // returns false.
            Language sl = tm.SourceLanguage;

            if (sl.Equals(_sourceLanguage))
            {
                Language tl = tm.TargetLanguage;
                if (tl.Equals(_targetLanguage))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
