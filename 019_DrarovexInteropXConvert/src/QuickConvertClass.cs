// Stand-in for the converter's quick header reader (coclass Drarovex.Interop.XConvert.QuickConvertClass
// of the native XConvert server), with the IQuickConvert interface that the import lacked.
namespace Drarovex.Interop.XConvert
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;

    /// <summary>
    /// Reads only the header of a bilingual (TTX) file: the attributes of its UserSettings element.
    /// </summary>
    public interface IQuickConvert
    {
        void ReadHeader(string FileName);

        IQuickConvertUserSettings UserSettings { get; }
    }

    public interface IQuickConvertUserSettings
    {
        IUserSettingsAttributes attributes { get; }
    }

    /// <summary>
    /// A small System.Xml reader that stops at the first UserSettings element, before the body.
    /// </summary>
    public class QuickConvertClass : IQuickConvert, IQuickConvertUserSettings
    {
        private HeaderAttributes _attributes;

        public void ReadHeader(string FileName)
        {
            // The field is cleared first so that a failed read leaves UserSettings null instead of
            // showing the previous file's header.
            _attributes = null;
            using (XmlTextReader reader = new XmlTextReader(FileName))
            {
                // A null XmlResolver stops the reader from fetching external DTDs or entities
                // while it reads the header.
                reader.XmlResolver = null;
                while (reader.Read())
                {
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        continue;
                    }
                    // Element names are compared exactly, with prefix and case as written. A
                    // prefixed or differently cased UserSettings element is not found.
                    if (reader.Name == "UserSettings")
                    {
                        HeaderAttributes attributes = new HeaderAttributes();
                        while (reader.MoveToNextAttribute())
                        {
                            // Attribute names are stored as written, so lookups through Get are
                            // case-sensitive.
                            attributes.Values[reader.Name] = reader.Value;
                        }
                        _attributes = attributes;
                        // Returning here skips the throw below, and the using block still disposes
                        // the reader.
                        return;
                    }
                    // Reaching Body or Tu means no header came before the content. The scan stops
                    // here instead of reading the whole file.
                    if (reader.Name == "Body" || reader.Name == "Tu")
                    {
                        break;
                    }
                }
            }
            // This line is also reached when the file ends without any UserSettings element.
            throw new InvalidDataException(FileName + " has no UserSettings header.");
        }

        public IQuickConvertUserSettings UserSettings
        {
            // This object serves as the settings view only after a successful ReadHeader.
            // Otherwise the property returns null.
            get { return _attributes == null ? null : this; }
        }

        IUserSettingsAttributes IQuickConvertUserSettings.attributes
        {
            get { return _attributes; }
        }

        /// <summary>
        /// The header attributes by name; DataType maps a value such as "XML" to ttXML.
        /// </summary>
        private sealed class HeaderAttributes : IUserSettingsAttributes
        {
            public readonly Dictionary<string, string> Values = new Dictionary<string, string>();

            private string Get(string name)
            {
                string value;
                return Values.TryGetValue(name, out value) ? value : null;
            }

            public NamedNodeMap DomAttributes
            {
                get { return null; }
                set { throw new NotSupportedException(); }
            }

            public ttDataType DataType
            {
                get
                {
                    ttDataType dataType;
                    string value = Get("DataType");
                    // The stored text gets a "tt" prefix and is parsed ignoring case, so "xml"
                    // also gives ttXML. A missing or unknown value gives ttDataTypeUndefined.
                    return (value != null && Enum.TryParse("tt" + value, true, out dataType)) ? dataType : ttDataType.ttDataTypeUndefined;
                }
                // The setter strips the two-letter prefix, so ttXML is stored as "XML" and the
                // getter reads it back as ttXML.
                set { Values["DataType"] = value.ToString().Substring(2); }
            }

            public string SourceLanguage { get { return Get("SourceLanguage"); } set { Values["SourceLanguage"] = value; } }
            public string OEncoding { get { return Get("OEncoding"); } set { Values["OEncoding"] = value; } }
            public string SourceDocumentPath { get { return Get("SourceDocumentPath"); } set { Values["SourceDocumentPath"] = value; } }
            public string UserId { get { return Get("UserId"); } set { Values["UserId"] = value; } }
            public string DataTypeVersion { get { return Get("DataTypeVersion"); } set { Values["DataTypeVersion"] = value; } }
            public string SettingsPath { get { return Get("SettingsPath"); } set { Values["SettingsPath"] = value; } }
            public string SettingsName { get { return Get("SettingsName"); } set { Values["SettingsName"] = value; } }
            public string TargetLanguage { get { return Get("TargetLanguage"); } set { Values["TargetLanguage"] = value; } }
            public string TargetDefaultFont { get { return Get("TargetDefaultFont"); } set { Values["TargetDefaultFont"] = value; } }
            public string Custom { get { return Get("Custom"); } set { Values["Custom"] = value; } }
            public string SettingsRelativePath { get { return Get("SettingsRelativePath"); } set { Values["SettingsRelativePath"] = value; } }
            public string PluginInfo { get { return Get("PluginInfo"); } set { Values["PluginInfo"] = value; } }
        }
    }
}
