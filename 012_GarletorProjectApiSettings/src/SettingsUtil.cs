/*
 * Converts each settings type to and from a string by a SettingItemType switch. User-defined
 * settings bypass XML entirely: their Value is returned as the string and wrapped back on read.
 * The other three kinds go through an XmlSerializer chosen by GetSerializer and built once per
 * type, then kept in static fields.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
 
namespace Garletor.ProjectApi.Settings
{
	public class SettingsUtil
	{
		public static string SerializeTranslationMemorySettings(TranslationMemorySettings translationMemorySettings)
		{
			return SerializeSettings(translationMemorySettings, SettingItemType.Tm);
		}
		
		public static string SerializeXTranslateSettings(XTranslateSettings xTranslateSettings)
		{
			return SerializeSettings(xTranslateSettings, SettingItemType.XTranslate);
		}
		
		public static string SerializeSTaggerSettings(STaggerSettings sTaggerSettings)
		{
			return SerializeSettings(sTaggerSettings, SettingItemType.STagger);
		}
		
		public static string SerializeUserDefinedSettings(UserDefinedSettings userDefinedSettings)
		{
			return SerializeSettings(userDefinedSettings, SettingItemType.UserDefined);
		}
		
		public static string SerializeSettings(object settings, SettingItemType settingItemType)
		{
			// Precondition: settings must be a UserDefinedSettings here, or the cast throws
			// InvalidCastException; its Value, possibly null, is returned as is.
			if (settingItemType == SettingItemType.UserDefined)
			{
				return ((UserDefinedSettings) settings).Value;
			}
			StringWriter sw = new StringWriter();
			XmlSerializer xmlSerializer = GetSerializer(settingItemType);
			// The XML, declaration included, is built in memory and returned as one string.
			xmlSerializer.Serialize(sw, settings);
			return sw.ToString();
		}
		
		public static TranslationMemorySettings DeserializeTranslationMemorySettings(string xml)
		{
			return ((TranslationMemorySettings)DeserializeSettings(xml, SettingItemType.Tm));
		}
		
		public static XTranslateSettings DeserializeXTranslateSettings(string xml)
		{
			return ((XTranslateSettings)DeserializeSettings(xml, SettingItemType.XTranslate));
		}
		
		public static STaggerSettings DeserializeSTaggerSettings(string xml)
		{
			return ((STaggerSettings)DeserializeSettings(xml, SettingItemType.STagger));
		}
		
		public static UserDefinedSettings DeserializeUserDefinedSettings(string xml)
		{
			return ((UserDefinedSettings)DeserializeSettings(xml, SettingItemType.UserDefined));
		}
		
		public static object DeserializeSettings(string xml, SettingItemType settingItemType)
		{
			if (settingItemType == SettingItemType.UserDefined)
			{
				// The input is taken as the value itself, so any string, XML or not, round-trips
				// unchanged.
				UserDefinedSettings settings = new UserDefinedSettings();
				settings.Value = xml;
				return settings;
			}
			StringReader stringReader = new StringReader(xml);
			XmlSerializer xmlSerializer = GetSerializer(settingItemType);
			XmlReaderSettings readerSettings = new XmlReaderSettings();
			// DTDs are refused, so input containing a DOCTYPE throws XmlException, and with no
			// resolver no external resources are fetched while reading.
			readerSettings.DtdProcessing = DtdProcessing.Prohibit;
			readerSettings.XmlResolver = null;
			using (XmlReader xmlReader = XmlReader.Create(stringReader, readerSettings))
			{
				// Malformed XML or a root element that does not match the chosen type surfaces as
				// InvalidOperationException from XmlSerializer.
				return xmlSerializer.Deserialize(xmlReader);
			}
		}
		
		private static XmlSerializer GetSerializer(SettingItemType SettingItemType)
		{
			switch (SettingItemType)
			{
			case SettingItemType.Tm:
				return TranslationMemorySettingsSerializer;
			case SettingItemType.XTranslate:
				return XTranslateSettingsSerializer;
			case SettingItemType.STagger:
				return STaggerSettingsSerializer;
			// UserDefined never gets here, since both callers return before asking for a
			// serializer; any other unlisted kind throws.
			default:
				throw new Exception("Cannot deserialize settings of this SettingItemType.");
			}
		}
		
		private static XmlSerializer TranslationMemorySettingsSerializer
		{
			get
			{
				// Created on first use only; building an XmlSerializer for a type is costly, so
				// the instance is reused for every later call.
				if (_translationMemorySettingsSerializer == null)
				{
					_translationMemorySettingsSerializer = new XmlSerializer(typeof(TranslationMemorySettings));
				}
				return _translationMemorySettingsSerializer;
			}
		}
		
		private static XmlSerializer XTranslateSettingsSerializer
		{
			get
			{
				if (_xTranslateSettingsSerializer == null)
				{
					_xTranslateSettingsSerializer = new XmlSerializer(typeof(XTranslateSettings));
				}
				return _xTranslateSettingsSerializer;
			}
		}
		
		private static XmlSerializer STaggerSettingsSerializer
		{
			get
			{
				if (_sTaggerSettingsSerializer == null)
				{
					_sTaggerSettingsSerializer = new XmlSerializer(typeof(STaggerSettings));
				}
				return _sTaggerSettingsSerializer;
			}
		}

        private static XmlSerializer _translationMemorySettingsSerializer;

		private static XmlSerializer _xTranslateSettingsSerializer;

		private static XmlSerializer _sTaggerSettingsSerializer;
	}
}
