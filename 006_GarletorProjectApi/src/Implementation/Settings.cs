using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Garletor.Core.Globalization;
using Garletor.ProjectApi.Settings;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// A settings group: the translation memory, context TM and S-Tagger settings as the XML of
    /// Garletor.ProjectApi.Settings, plus named user-defined settings. A group without a valid
    /// target language is the default group.
    /// </summary>
    internal class SettingsGroup : ISettingsGroup
    {
        readonly Action _changed;
        string _name;
        readonly Language _targetLanguage;
        string _translationMemorySettingsXml;
        string _contextTmSettingsXml;
        string _staggerSettingsXml;
        readonly Dictionary<string, string> _userDefined = new Dictionary<string, string>();

        /// <summary>The callback runs on every change, so the owner can keep or save it.</summary>
        public SettingsGroup(Action changed, string name, Language targetLanguage)
        {
            _changed = changed;
            _name = name;
            _targetLanguage = targetLanguage;
            SetFromXml("");
        }

        public string Name { get { return _name; } internal set { _name = value; } }
        public Language TargetLanguage { get { return _targetLanguage; } }

        public string TranslationMemorySettingsXml
        {
            get { return _translationMemorySettingsXml; }
            set { SettingsUtil.DeserializeTranslationMemorySettings(value); _translationMemorySettingsXml = value; Changed(); }
        }

        public string ContextTmSettingsXml
        {
            get { return _contextTmSettingsXml; }
            set { SettingsUtil.DeserializeXTranslateSettings(value); _contextTmSettingsXml = value; Changed(); }
        }

        public string StaggerSettingsXml
        {
            get { return _staggerSettingsXml; }
            set { SettingsUtil.DeserializeSTaggerSettings(value); _staggerSettingsXml = value; Changed(); }
        }

        /// <summary>Returns null for a setting that was never set.</summary>
        public string GetUserDefinedSettingsXml(string name)
        {
            string xml;
            return _userDefined.TryGetValue(name, out xml) ? xml : null;
        }

        public void SetUserDefinedSettingsXml(string name, string xml)
        {
            _userDefined[name] = xml;
            Changed();
        }

        /// <summary>
        /// Takes every part from a serialized Settings document; a part the document lacks, or an
        /// empty string, gives that part's defaults from DefaultSettings.xml.
        /// </summary>
        public void SetFromXml(string xml)
        {
            Garletor.ProjectApi.Settings.Settings settings = string.IsNullOrEmpty(xml) ? null : Parse(new StringReader(xml));
            _translationMemorySettingsXml = SettingsUtil.SerializeTranslationMemorySettings(
                settings != null && settings.TranslationMemorySettings != null ? settings.TranslationMemorySettings : Defaults.TranslationMemorySettings);
            _contextTmSettingsXml = SettingsUtil.SerializeXTranslateSettings(
                settings != null && settings.XTranslateSettings != null ? settings.XTranslateSettings : Defaults.XTranslateSettings);
            _staggerSettingsXml = SettingsUtil.SerializeSTaggerSettings(
                settings != null && settings.STaggerSettings != null ? settings.STaggerSettings : Defaults.STaggerSettings);
            _userDefined.Clear();
            Changed();
        }

        static Garletor.ProjectApi.Settings.Settings _defaults;

        /// <summary>The default settings shipped in this assembly; only ever serialized, never changed.</summary>
        static Garletor.ProjectApi.Settings.Settings Defaults
        {
            get
            {
                if (_defaults == null)
                {
                    using (Stream stream = typeof(SettingsGroup).Assembly.GetManifestResourceStream("Garletor.ProjectApi.Implementation.DefaultSettings.xml"))
                        _defaults = Parse(new StreamReader(stream));
                }
                return _defaults;
            }
        }

        static Garletor.ProjectApi.Settings.Settings Parse(TextReader text)
        {
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(Garletor.ProjectApi.Settings.Settings));
            using (XmlReader reader = XmlReader.Create(text, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                return (Garletor.ProjectApi.Settings.Settings)serializer.Deserialize(reader);
            }
        }

        internal void CopyFrom(SettingsGroup other)
        {
            _translationMemorySettingsXml = other._translationMemorySettingsXml;
            _contextTmSettingsXml = other._contextTmSettingsXml;
            _staggerSettingsXml = other._staggerSettingsXml;
            _userDefined.Clear();
            foreach (KeyValuePair<string, string> pair in other._userDefined)
                _userDefined[pair.Key] = pair.Value;
        }

        void Changed()
        {
            if (_changed != null)
                _changed();
        }

        internal void Load(XmlElement element)
        {
            _name = XmlUtil.Get(element, "name") ?? _name;
            _translationMemorySettingsXml = XmlUtil.GetText(element, "TranslationMemorySettings") ?? _translationMemorySettingsXml;
            _contextTmSettingsXml = XmlUtil.GetText(element, "ContextTmSettings") ?? _contextTmSettingsXml;
            _staggerSettingsXml = XmlUtil.GetText(element, "StaggerSettings") ?? _staggerSettingsXml;
            foreach (XmlElement setting in element.SelectNodes("UserDefined"))
                _userDefined[XmlUtil.Get(setting, "name")] = setting.InnerText;
        }

        internal void Save(XmlElement parent)
        {
            XmlElement element = XmlUtil.Add(parent, "SettingsGroup");
            XmlUtil.Set(element, "name", _name);
            if (_targetLanguage.IsValid)
                XmlUtil.Set(element, "lang", _targetLanguage.IsoCode);
            XmlUtil.SetText(element, "TranslationMemorySettings", _translationMemorySettingsXml);
            XmlUtil.SetText(element, "ContextTmSettings", _contextTmSettingsXml);
            XmlUtil.SetText(element, "StaggerSettings", _staggerSettingsXml);
            foreach (KeyValuePair<string, string> pair in _userDefined)
            {
                XmlElement setting = XmlUtil.Add(element, "UserDefined");
                XmlUtil.Set(setting, "name", pair.Key);
                setting.InnerText = pair.Value ?? "";
            }
        }

        public override string ToString()
        {
            return _name;
        }
    }
}
