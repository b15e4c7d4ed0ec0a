/*
 * Reads an XML translation file to find its source language, its target language and a source
 * document path. Every public property and match method runs ReadLanguages first if no scan has
 * finished yet, so the file is opened on first use. The scan takes languages from the attributes
 * of a UserSettings element, or else from the Lang attributes of tuv elements. Languages are
 * compared by their language part, and by country only on request.
 */
using System;
using System.Xml;
using System.IO;
using Garletor.Core.Globalization;

namespace Garletor.Desktop.Studio.NewProjectWizard.helpers
{
    public class DrarovexTagLanguageChecker
    {
        // ### Fields
        private string _file;
        private bool _checked = false;
        /// <summary>
        /// These stay default-constructed Language values if the scan finds no language for them.
        /// </summary>
        private Language _sourceLang = new Language();
        private Language _targetLang = new Language();
        private string _sourceDocumentPath = "";
        // ### Constructor
        public DrarovexTagLanguageChecker(string file)
        {
            _file = file;
        }

        /// <summary>
        /// Passing true reads the file here, so any error opening or parsing it is thrown by the
        /// constructor rather than by a later getter.
        /// </summary>
        public DrarovexTagLanguageChecker(string file, bool readImmediate)
        {
            _file = file;
            if (readImmediate)
            {
                ReadLanguages();
            }
        }

        // ### Public methods
        public Language SourceLanguage
        {
            get
            {
                if (!_checked) { ReadLanguages(); }
                return _sourceLang;
            }
        }

        public Language TargetLanguage
        {
            get
            {
                if (!_checked) { ReadLanguages(); }
                return _targetLang;
            }
        }

        public string SourceDocumentPath
        {
            get
            {
                if (!_checked) { ReadLanguages(); }
                // GetAttribute gives null when SourceDocumentPath is absent, and null is handled
                // here too. The fallback drops the last extension, so C:\docs\report.docx.ttx
                // gives C:\docs\report.docx.
                if (string.IsNullOrEmpty(_sourceDocumentPath))
                {
                    _sourceDocumentPath = Path.Combine(Path.GetDirectoryName(_file),
                                        Path.GetFileNameWithoutExtension(_file));
                }

                return _sourceDocumentPath;
            }
        }

        public bool IsSourceLanguageMatch(string isoCode)
        {
            return IsSourceLanguageMatch(isoCode, false);
        }

        public bool IsSourceLanguageMatch(string isoCode, bool compareCountries)
        {
            if (!_checked) { ReadLanguages(); }
            // An invalid source language never matches, whatever code is passed.
            if (!_sourceLang.IsValid) { return false; }
            return (LanguageCompare(_sourceLang, new Language(isoCode), compareCountries) == 0);
        }

        public bool IsTargetLanguageMatch(string isoCode)
        {
            return IsTargetLanguageMatch(isoCode, false);
        }

        public bool IsTargetLanguageMatch(string isoCode, bool compareCountries)
        {
            if (!_checked) { ReadLanguages(); }
            if (!_targetLang.IsValid) { return false; }
            return (LanguageCompare(_targetLang, new Language(isoCode), compareCountries) == 0);
        }


        public bool IsBilingual
        {
            get
            {
                if (!_checked) { ReadLanguages(); }
                // A file counts as bilingual only when the scan found a valid target.
                return _targetLang.IsValid;
            }
        }

        // ### Private methods
        private void ReadLanguages()
        {
            FileStream fs = new FileStream(_file, FileMode.Open, FileAccess.Read);
            XmlTextReader tr = null;

            try
            {
                tr = new XmlTextReader(new LaxStreamReader(fs));
                // With no resolver, external resources such as a DTD are not fetched while
                // reading.
                tr.XmlResolver = null;

                while (tr.Read())
                {
                    // Atributes!
                    if (tr.NodeType == XmlNodeType.Element && tr.Name.ToLower() == "usersettings")
                    {
                        // UserSettings values overwrite anything found earlier. The scan stops
                        // only when both languages are valid; otherwise it goes on to tuv
                        // elements.
                        _sourceLang = new Language(tr.GetAttribute("SourceLanguage"));
                        _targetLang = new Language(tr.GetAttribute("TargetLanguage"));
                        _sourceDocumentPath = tr.GetAttribute("SourceDocumentPath");
                        if (_sourceLang.IsValid && _targetLang.IsValid) { break; }
                    }
                    else if (tr.NodeType == XmlNodeType.Element && tr.Name.ToLower() == "tuv")
                    {
                        // Element names are matched in lower case, but the attribute name must be
                        // exactly Lang.
                        if (tr.MoveToAttribute("Lang"))
                        {
                            String lang = tr.Value;
                            // GetLanguageIndex may set the source language as a side effect. The
                            // loop stops at the first tuv whose language differs from the source.
                            if (lang != null && (GetLanguageIndex(lang) == 1))
                            {
                                _targetLang = new Language(lang);
                                break;
                            }
                        }
                    }
                }

                // This is set only when the scan ends without an exception, so a failed read is
                // tried again on the next access.
                _checked = true;
            }
            finally
            {
                if (tr != null) { tr.Close(); }
            }
        }

        /// <summary>
        /// Returns 0 for the source language and 1 for any other. While the source is still
        /// unknown, the first code seen is adopted as the
        /// source.
        /// </summary>
        private int GetLanguageIndex(string isocode)
        {
            Language lang1 = new Language(isocode);
            if (!_sourceLang.IsValid)
            {
                _sourceLang = lang1;
                return 0;
            }
            // This is an exact, case-sensitive match on the full code, so en-US and en-GB count as
            // different languages here, unlike in LanguageCompare.
            if (_sourceLang.IsValid && _sourceLang.IsoCode == lang1.IsoCode)
            {
                return 0;
            }

            return 1;
        }

        public static int LanguageCompare(Language language1, Language language2, bool compareCountries)
        {
            // Splitting on underscore or hyphen turns en_US into language en and country US, and
            // turns de into language de with an empty country.
            string[] loc1 = language1.IsoCode.Split(new char[] { '_', '-' });
            string lang1 = loc1[0];
            string country1 = (loc1.Length > 1) ? loc1[1] : "";

            string[] loc2 = language2.IsoCode.Split(new char[] { '_', '-' });
            string lang2 = loc2[0];
            string country2 = (loc2.Length > 1) ? loc2[1] : "";

            int result;
            if ((result = string.Compare(lang1, lang2, true)) != 0)
            {
                return result;
            }

            // Countries are checked only when the first code has one. So en-US against en-GB gives
            // a nonzero result, but en against en-GB gives 0.
            if (compareCountries && country1 != "")
            {
                if ((result = string.Compare(country1, country2, true)) != 0)
                {
                    return result;
                }
            }
            return 0;
        }
    }
}
