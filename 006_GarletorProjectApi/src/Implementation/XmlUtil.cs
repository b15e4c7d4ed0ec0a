using System;
using System.Globalization;
using System.IO;
using System.Xml;
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>Reads and writes the attributes of the API's plain XML files.</summary>
    internal static class XmlUtil
    {
        public static XmlDocument Load(string path)
        {
            XmlDocument document = new XmlDocument();
            // With DtdProcessing.Prohibit below, a file that contains a DOCTYPE makes Load throw
            // XmlException instead of being read.
            document.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(path, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                document.Load(reader);
            }
            return document;
        }

        /// <summary>Writes through a temporary file, so a failed write leaves the old file intact.</summary>
        public static void Save(XmlDocument document, string path)
        {
            // The path must include a directory part, because Path.GetDirectoryName gives no
            // directory for a bare file name.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // The temporary file sits beside the target, and a stale one from an earlier failed
            // save is overwritten.
            string temp = path + ".tmp";
            document.Save(temp);
            // File.Move fails when the target exists, so the old file is removed only after the
            // new content is fully written.
            if (File.Exists(path))
                File.Delete(path);
            File.Move(temp, path);
        }

        public static XmlElement Add(XmlNode parent, string name)
        {
            // The parent may be the document itself, which has no OwnerDocument of its own.
            XmlDocument document = parent as XmlDocument ?? parent.OwnerDocument;
            XmlElement element = document.CreateElement(name);
            parent.AppendChild(element);
            return element;
        }

        public static void Set(XmlElement element, string name, string value)
        {
            // A null value writes no attribute, so Get later returns null rather than an empty
            // string.
            if (value != null)
                element.SetAttribute(name, value);
        }

        public static void Set(XmlElement element, string name, int value)
        {
            // Invariant culture matches the parse in GetInt, so the file reads back the same on
            // any machine.
            element.SetAttribute(name, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void Set(XmlElement element, string name, bool value)
        {
            // These lowercase literals pair with GetBool, which accepts only exactly "true";
            // "True" or "1" read back as false.
            element.SetAttribute(name, value ? "true" : "false");
        }

        public static void Set(XmlElement element, string name, Guid value)
        {
            element.SetAttribute(name, value.ToString());
        }

        public static void Set(XmlElement element, string name, DateTime value)
        {
            // The round-trip "o" format keeps the Kind and the full tick precision, and GetDate
            // reads it back with RoundtripKind.
            element.SetAttribute(name, value.ToString("o", CultureInfo.InvariantCulture));
        }

        public static string Get(XmlElement element, string name)
        {
            return element.HasAttribute(name) ? element.GetAttribute(name) : null;
        }

        public static int GetInt(XmlElement element, string name)
        {
            string value = Get(element, name);
            // A missing attribute reads as 0, but a present non-numeric value throws
            // FormatException.
            return value == null ? 0 : int.Parse(value, CultureInfo.InvariantCulture);
        }

        public static bool GetBool(XmlElement element, string name)
        {
            return Get(element, name) == "true";
        }

        public static Guid GetGuid(XmlElement element, string name)
        {
            string value = Get(element, name);
            // A missing attribute reads as Guid.Empty, and a malformed value throws
            // FormatException.
            return value == null ? Guid.Empty : new Guid(value);
        }

        public static DateTime GetDate(XmlElement element, string name)
        {
            string value = Get(element, name);
            // A missing attribute reads as DateTime.MinValue.
            return value == null ? DateTime.MinValue : DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }

        /// <summary>Languages are kept by their ISO code.</summary>
        public static Language GetLanguage(XmlElement element, string name)
        {
            return new Language(Get(element, name) ?? "");
        }

        public static string GetText(XmlElement parent, string childName)
        {
            // The indexer returns the first child element with that name, or null when there is
            // none.
            XmlElement child = parent[childName];
            return child == null ? null : child.InnerText;
        }

        public static void SetText(XmlElement parent, string childName, string text)
        {
            // Null text adds no child element, so GetText returns null for it.
            if (text != null)
                Add(parent, childName).InnerText = text;
        }
    }
}
