using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using System.Xml.Serialization;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// A keyed store of values kept in one XML file. Each value is written with its type, through
	/// XmlSerializer, or BinaryFormatter for [Serializable] types that XmlSerializer can't write.
	/// Values whose type can't be written stay in memory for the session only. Values are read
	/// back lazily, so their types' assemblies need not be loaded when the file is loaded.
	/// </summary>
	internal class SettingsStore
	{
		private readonly string _folder;
		private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
		private readonly Dictionary<string, XmlElement> _stored = new Dictionary<string, XmlElement>();

		public SettingsStore(string folder)
		{
			_folder = folder;
		}

		public string FilePath
		{
			get { return Path.Combine(_folder, "Settings.xml"); }
		}

		public void Load()
		{
			lock (this)
			{
				_values.Clear();
				_stored.Clear();
				if (!File.Exists(FilePath))
					return;
				XmlDocument doc = new XmlDocument();
				doc.Load(FilePath);
				foreach (XmlElement e in doc.DocumentElement.SelectNodes("setting"))
					_stored[e.GetAttribute("key")] = e;
			}
		}

		public void Save()
		{
			lock (this)
			{
				XmlDocument doc = new XmlDocument();
				XmlElement root = doc.CreateElement("settings");
				doc.AppendChild(root);
				foreach (KeyValuePair<string, XmlElement> p in _stored)
				{
					if (!_values.ContainsKey(p.Key))
						root.AppendChild(doc.ImportNode(p.Value, true));
				}
				foreach (KeyValuePair<string, object> p in _values)
				{
					if (p.Value == null)
						continue;
					XmlElement e = Write(doc, p.Key, p.Value);
					if (e != null)
						root.AppendChild(e);
				}
				Directory.CreateDirectory(_folder);
				string tmp = FilePath + ".tmp";
				doc.Save(tmp);
				if (File.Exists(FilePath))
					File.Delete(FilePath);
				File.Move(tmp, FilePath);
			}
		}

		public void Cleanup()
		{
			lock (this)
			{
				_values.Clear();
				_stored.Clear();
			}
		}

		public object Get(string key)
		{
			lock (this)
			{
				object value;
				if (_values.TryGetValue(key, out value))
					return value;
				XmlElement e;
				if (!_stored.TryGetValue(key, out e))
					return null;
				value = Read(e);
				if (value != null)
				{
					_values[key] = value;
					_stored.Remove(key);
				}
				return value;
			}
		}

		public void Set(string key, object value)
		{
			lock (this)
			{
				_stored.Remove(key);
				if (value == null)
					_values.Remove(key);
				else
					_values[key] = value;
			}
		}

		public void Remove(string key)
		{
			Set(key, null);
		}

		private static XmlElement Write(XmlDocument doc, string key, object value)
		{
			Type type = value.GetType();
			XmlElement e = doc.CreateElement("setting");
			e.SetAttribute("key", key);
			e.SetAttribute("type", type.AssemblyQualifiedName);
			try
			{
				XmlSerializer serializer = new XmlSerializer(type);
				StringWriter w = new StringWriter();
				serializer.Serialize(w, value);
				e.SetAttribute("format", "xml");
				e.InnerText = w.ToString();
				return e;
			}
			catch (Exception)
			{
			}
			if (type.IsSerializable)
			{
				try
				{
					MemoryStream m = new MemoryStream();
					new BinaryFormatter().Serialize(m, value);
					e.SetAttribute("format", "binary");
					e.InnerText = Convert.ToBase64String(m.ToArray());
					return e;
				}
				catch (Exception)
				{
				}
			}
			return null;
		}

		private static object Read(XmlElement e)
		{
			try
			{
				if (e.GetAttribute("format") == "binary")
					return new BinaryFormatter().Deserialize(new MemoryStream(Convert.FromBase64String(e.InnerText)));
				Type type = Type.GetType(e.GetAttribute("type"));
				if (type == null)
					return null;
				return new XmlSerializer(type).Deserialize(new StringReader(e.InnerText));
			}
			catch (Exception)
			{
				return null;
			}
		}
	}

	/// <summary>The current user's settings, kept in the user's application data folder.</summary>
	public static class UserSettings
	{
		private static readonly SettingsStore _store = new SettingsStore(Path.Combine(
			Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Garletor", "Desktop"));

		public static void Load() { _store.Load(); }
		public static void Save() { _store.Save(); }
		public static void Cleanup() { _store.Cleanup(); }

		/// <summary>The stored value, or null when the key has none.</summary>
		public static object Get(string key) { return _store.Get(key); }

		/// <summary>Stores the value under the key; null removes it.</summary>
		public static void Set(string key, object value) { _store.Set(key, value); }

		public static void Remove(string key) { _store.Remove(key); }
	}

	/// <summary>Settings shared by every user of this computer, kept in the common application data folder.</summary>
	public static class MachineSettings
	{
		private static readonly SettingsStore _store = new SettingsStore(Path.Combine(
			Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Garletor", "Desktop"));

		public static void Load() { _store.Load(); }

		/// <summary>A user without write access to the machine folder keeps the stored file as it is.</summary>
		public static void Save()
		{
			try
			{
				_store.Save();
			}
			catch (UnauthorizedAccessException)
			{
			}
			catch (IOException)
			{
			}
		}

		public static void Cleanup() { _store.Cleanup(); }
	}
}
