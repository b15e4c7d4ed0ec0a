using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Reads strings, icons and images from an assembly's embedded resources. The forms without a
	/// type read the calling assembly's resources; the forms with a type read that type's assembly.
	/// Every .resources table of the assembly is searched, the StringResources tables first.
	/// </summary>
	public static class ResourceHelper
	{
		private const string UILanguageKey = "ResourceHelper.UILanguage";
		private static readonly Dictionary<Assembly, List<ResourceManager>> _managers = new Dictionary<Assembly, List<ResourceManager>>();

		/// <summary>The language of the user interface, kept in UserSettings.</summary>
		public static CultureInfo UILanguage
		{
			get
			{
				string name = UserSettings.Get(UILanguageKey) as string;
				if (name != null)
				{
					try
					{
						return new CultureInfo(name);
					}
					catch (ArgumentException)
					{
					}
				}
				return CultureInfo.CurrentUICulture;
			}
			set
			{
				UserSettings.Set(UILanguageKey, value == null ? null : value.Name);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetString(string key)
		{
			return GetString(Assembly.GetCallingAssembly(), key);
		}

		public static string GetString(Type type, string key)
		{
			return GetString(type.Assembly, key);
		}

		internal static string GetString(Assembly assembly, string key)
		{
			foreach (ResourceManager rm in GetManagers(assembly))
			{
				string s = rm.GetString(key, CultureInfo.CurrentUICulture);
				if (s != null)
					return s;
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Icon GetIcon(string key)
		{
			return ToIcon(GetObject(Assembly.GetCallingAssembly(), key));
		}

		public static Icon GetIcon(Type type, string key)
		{
			return ToIcon(GetObject(type.Assembly, key));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Image GetImage(string key)
		{
			return ToImage(GetObject(Assembly.GetCallingAssembly(), key));
		}

		public static Image GetImage(Type type, string key)
		{
			return ToImage(GetObject(type.Assembly, key));
		}

		/// <summary>Parses a shortcut text such as "Ctrl+Shift+F1"; an empty text gives Keys.None.</summary>
		public static Keys ParseKeys(string text)
		{
			Keys keys = Keys.None;
			if (string.IsNullOrEmpty(text))
				return keys;
			foreach (string part in text.Split('+'))
			{
				string p = part.Trim();
				if (p.Length == 0)
					continue;
				switch (p.ToLowerInvariant())
				{
					case "ctrl":
					case "control":
					case "strg":
						keys |= Keys.Control;
						break;
					case "alt":
						keys |= Keys.Alt;
						break;
					case "shift":
					case "umschalt":
						keys |= Keys.Shift;
						break;
					case "del":
						keys |= Keys.Delete;
						break;
					case "ins":
						keys |= Keys.Insert;
						break;
					case "esc":
						keys |= Keys.Escape;
						break;
					default:
						if (p.Length == 1 && char.IsDigit(p[0]))
							keys |= (Keys)Enum.Parse(typeof(Keys), "D" + p);
						else
							keys |= (Keys)Enum.Parse(typeof(Keys), p, true);
						break;
				}
			}
			return keys;
		}

		private static object GetObject(Assembly assembly, string key)
		{
			foreach (ResourceManager rm in GetManagers(assembly))
			{
				object o;
				try
				{
					o = rm.GetObject(key, CultureInfo.CurrentUICulture);
				}
				catch (InvalidCastException)
				{
					continue;
				}
				if (o != null)
					return o;
			}
			return null;
		}

		private static List<ResourceManager> GetManagers(Assembly assembly)
		{
			lock (_managers)
			{
				List<ResourceManager> list;
				if (_managers.TryGetValue(assembly, out list))
					return list;
				list = new List<ResourceManager>();
				List<string> names = new List<string>(assembly.GetManifestResourceNames());
				names.Sort(delegate(string a, string b)
				{
					bool sa = a.EndsWith("StringResources.resources"), sb = b.EndsWith("StringResources.resources");
					return sa == sb ? string.CompareOrdinal(a, b) : (sa ? -1 : 1);
				});
				foreach (string name in names)
				{
					if (name.EndsWith(".resources"))
						list.Add(new ResourceManager(name.Substring(0, name.Length - ".resources".Length), assembly));
				}
				_managers[assembly] = list;
				return list;
			}
		}

		private static Icon ToIcon(object o)
		{
			if (o is Icon)
				return (Icon)o;
			Bitmap b = o as Bitmap;
			return b == null ? null : Icon.FromHandle(b.GetHicon());
		}

		private static Image ToImage(object o)
		{
			if (o is Icon)
				return ((Icon)o).ToBitmap();
			return o as Image;
		}
	}
}
