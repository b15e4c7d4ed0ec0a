// Stand-in for the configurable plug-in type library (Garletor.Interop.ConfigurablePlugins) shared by
// the tag editor and its verification plug-ins: the contracts its callers use, and PluginSettingStore,
// which keeps each plug-in's named settings in one XML document that can be loaded and saved.
using System;
using System.Collections;
using System.Xml;

namespace Garletor.Interop.ConfigurablePlugins
{
    public enum ftFilterType
    {
        ftInlineInsideDocument = 0,
        ftDocumentInsideInline = 1,
        ftWholeFileAsOneInline = 2,
        ftMachineReadableEnglishInsideInline = 3,
        ftNoTags = 4,
        ftPlainText = 5,
        ftXmlToHtml = 6,
        ftFrameMaker = 7,
        ftFrameMaker62 = 8,
        ftXml = 9,
        ftInlineInsideDocumentCaseSensitive = 10,
        ftMachineReadableEnglishInsideInlineCaseSensitive = 11,
        ftNoTagsLocalStorage = 12
    }

    /// <summary>
    /// One file type of a project, as a plug-in sees it.
    /// </summary>
    public interface IFilterInformation
    {
        string Guid { get; }
        string FileTypeName { get; }
        string FilterId { get; }
        string FilterFileName { get; }
        ftFilterType FilterType { get; }
        bool IsBuiltinFileType { get; }
        bool IsSupported { get; }
        bool IsTtxFormat { get; }
        bool IsRtfFormat { get; }
        bool RequiresXconvert { get; }
        bool RequiresStagger { get; }
        bool RequiresFilterDefinition { get; }
        bool RequiresMsWord { get; }
        bool RequiresTagSettings { get; }
    }

    public interface IFileTypes : IEnumerable
    {
        IFilterInformation this[object Index] { get; }
        int Count { get; }
        void Add(IFilterInformation Item);
        void Remove(IFilterInformation Item);
        void Clear();
    }

    public interface FileTypes : IFileTypes
    {
    }

    /// <summary>
    /// The named string settings of one plug-in.
    /// </summary>
    public interface PluginSettings
    {
        string GetValue(string Name);
        void SetValue(string Name, string Value);
    }

    public interface IConfigurablePlugin
    {
        string Guid { get; }
        bool HasConfigUi { get; }
        bool ShowConfigUi(int ParentHwnd);
        void UseSettings(PluginSettings Settings, FileTypes Filters);
    }

    public interface IPluginSettingStore
    {
        string SettingsXml { get; set; }
        void LoadSettingsFile(string FileName);
        void SaveSettingsFile(string FileName);
        PluginSettings GetPluginSettings(IConfigurablePlugin Plugin);
    }

    /// <summary>
    /// Keeps the settings as &lt;PluginSettings&gt;&lt;Plugin guid&gt;&lt;Setting name&gt;value...
    /// The settings objects it hands out write straight into this document.
    /// </summary>
    public class PluginSettingStore : IPluginSettingStore
    {
        private const string RootElement = "PluginSettings";
        private XmlDocument _doc;

        public PluginSettingStore()
        {
            SettingsXml = null;
        }

        public string SettingsXml
        {
            get { return _doc.OuterXml; }
            set
            {
                _doc = new XmlDocument();
                if (String.IsNullOrEmpty(value))
                {
                    _doc.AppendChild(_doc.CreateElement(RootElement));
                }
                else
                {
                    _doc.LoadXml(value);
                }
            }
        }

        public void LoadSettingsFile(string FileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(FileName);
            _doc = doc;
        }

        public void SaveSettingsFile(string FileName)
        {
            _doc.Save(FileName);
        }

        public PluginSettings GetPluginSettings(IConfigurablePlugin Plugin)
        {
            return new StoredPluginSettings(_doc, Plugin.Guid);
        }

        private sealed class StoredPluginSettings : PluginSettings
        {
            private readonly XmlDocument _doc;
            private readonly string _guid;

            public StoredPluginSettings(XmlDocument doc, string guid)
            {
                _doc = doc;
                _guid = guid;
            }

            public string GetValue(string Name)
            {
                XmlElement setting = FindSetting(Name, false);
                return setting == null ? null : setting.InnerText;
            }

            public void SetValue(string Name, string Value)
            {
                FindSetting(Name, true).InnerText = Value;
            }

            private XmlElement FindSetting(string name, bool create)
            {
                XmlElement plugin = FindChild(_doc.DocumentElement, "Plugin", "guid", _guid, create);
                return plugin == null ? null : FindChild(plugin, "Setting", "name", name, create);
            }

            private XmlElement FindChild(XmlElement parent, string element, string attribute, string value, bool create)
            {
                foreach (XmlNode node in parent.ChildNodes)
                {
                    XmlElement child = node as XmlElement;
                    if (child != null && child.Name == element && child.GetAttribute(attribute) == value)
                    {
                        return child;
                    }
                }
                if (!create)
                {
                    return null;
                }
                XmlElement created = _doc.CreateElement(element);
                created.SetAttribute(attribute, value);
                parent.AppendChild(created);
                return created;
            }
        }
    }
}
