// Stand-in for Spring.NET (Spring.Core): an object container read from XML object definitions,
// with only what the program's definitions use. The definitions look like:
//   <objects>
//     <object id="Name" type="Namespace.Type, Assembly" singleton="false">
//       <property name="Text" value="a value converted to the property's type"/>
//       <property name="Other" ref="AnotherObjectId"/>
//       <property name="Items"> <list> <object type="..."/> <ref object="id"/> <value>v</value> </list> </property>
//     </object>
//   </objects>
// Objects are singletons unless singleton="false". A list property is filled through its IList
// getter (so get-only lists work) or, when that is null, set to a new ArrayList.
// Resources are file paths (plain or file://, relative to the application folder) or
// config://section/path for an <objects> section of the application's configuration file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Spring.Context.Support
{
	public class XmlApplicationContext : IApplicationContext
	{
		private const string FileScheme = "file://";
		private const string ConfigScheme = "config://";

		private readonly Dictionary<string, XmlElement> _definitions = new Dictionary<string, XmlElement>();
		private readonly Dictionary<string, object> _singletons = new Dictionary<string, object>();

		/// <summary>
		/// Spring.NET creates its non-lazy singletons when the context is built; this stub creates
		/// each one on its first GetObject, so a broken definition fails only then.
		/// </summary>
		public XmlApplicationContext(params string[] resources)
		{
			if (resources == null)
			{
				throw new ArgumentNullException("resources");
			}
			foreach (string resource in resources)
			{
				foreach (XmlNode node in LoadObjects(resource).ChildNodes)
				{
					XmlElement element = node as XmlElement;
					if (element == null || element.LocalName != "object")
					{
						continue;
					}
					string id = GetId(element);
					if (id == null)
					{
						// Spring.NET gives a top-level definition without id or name a generated
						// name; this stub throws.
						throw new ConfigurationErrorsException("A top-level object definition in '" + resource + "' has no id.");
					}
					_definitions[id] = element;
				}
			}
		}

		public object GetObject(string name, Type requiredType)
		{
			object result = GetObject(name);
			if (requiredType != null && !requiredType.IsInstanceOfType(result))
			{
				// Spring.NET throws ObjectNotOfRequiredTypeException here, not
				// InvalidCastException.
				throw new InvalidCastException(string.Format("Object '{0}' is a {1}, not a {2}.", name, result.GetType().FullName, requiredType.FullName));
			}
			return result;
		}

		private object GetObject(string name)
		{
			XmlElement definition;
			if (name == null || !_definitions.TryGetValue(name, out definition))
			{
				// Spring.NET throws NoSuchObjectDefinitionException here, not ArgumentException.
				throw new ArgumentException("No object named '" + name + "' is defined.", "name");
			}
			if (definition.GetAttribute("singleton") == "false")
			{
				return CreateObject(definition);
			}
			lock (_singletons)
			{
				object result;
				if (!_singletons.TryGetValue(name, out result))
				{
					result = CreateObject(definition);
					_singletons[name] = result;
				}
				return result;
			}
		}

		private static string GetId(XmlElement element)
		{
			string id = element.GetAttribute("id");
			if (id.Length == 0)
			{
				id = element.GetAttribute("name");
			}
			return id.Length == 0 ? null : id;
		}

		private static XmlNode LoadObjects(string resource)
		{
			if (resource.StartsWith(ConfigScheme, StringComparison.OrdinalIgnoreCase))
			{
				string section = resource.Substring(ConfigScheme.Length);
				XmlNode objects = ConfigurationManager.GetSection(section) as XmlNode;
				if (objects == null)
				{
					throw new ConfigurationErrorsException("The configuration section '" + section + "' holds no object definitions.");
				}
				return objects;
			}
			string path = resource.StartsWith(FileScheme, StringComparison.OrdinalIgnoreCase) ? resource.Substring(FileScheme.Length) : resource;
			path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;
			document.Load(path);
			return document.DocumentElement;
		}

		private object CreateObject(XmlElement definition)
		{
			string typeName = definition.GetAttribute("type");
			Type type = ResolveType(typeName);
			object result = Activator.CreateInstance(type);
			foreach (XmlNode node in definition.ChildNodes)
			{
				XmlElement property = node as XmlElement;
				if (property != null && property.LocalName == "property")
				{
					SetProperty(result, property);
				}
			}
			return result;
		}

		private void SetProperty(object target, XmlElement property)
		{
			string name = property.GetAttribute("name");
			PropertyInfo info = target.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
			if (info == null)
			{
				throw new ConfigurationErrorsException(string.Format("{0} has no public property '{1}'.", target.GetType().FullName, name));
			}
			if (property.HasAttribute("value"))
			{
				info.SetValue(target, ConvertValue(property.GetAttribute("value"), info.PropertyType), null);
				return;
			}
			if (property.HasAttribute("ref"))
			{
				info.SetValue(target, GetObject(property.GetAttribute("ref")), null);
				return;
			}
			XmlElement content = FirstElement(property);
			if (content == null)
			{
				throw new ConfigurationErrorsException("Property '" + name + "' has no value.");
			}
			if (content.LocalName != "list")
			{
				info.SetValue(target, GetValue(content, info.PropertyType), null);
				return;
			}
			IList list = info.CanRead ? info.GetValue(target, null) as IList : null;
			if (list == null)
			{
				list = new ArrayList();
				info.SetValue(target, list, null);
			}
			foreach (XmlNode node in content.ChildNodes)
			{
				XmlElement item = node as XmlElement;
				if (item != null)
				{
					list.Add(GetValue(item, typeof(object)));
				}
			}
		}

		/// <summary>
		/// The value of an &lt;object&gt;, &lt;ref object="id"/&gt; or &lt;value&gt; element.
		/// </summary>
		private object GetValue(XmlElement element, Type type)
		{
			switch (element.LocalName)
			{
				case "object":
					return CreateObject(element);
				case "ref":
					return GetObject(element.GetAttribute("object"));
				case "value":
					return ConvertValue(element.InnerText, type);
				default:
					throw new ConfigurationErrorsException("Unsupported element <" + element.LocalName + "> in an object definition.");
			}
		}

		private static object ConvertValue(string text, Type type)
		{
			if (type == typeof(string) || type == typeof(object))
			{
				return text;
			}
			return TypeDescriptor.GetConverter(type).ConvertFromString(null, CultureInfo.InvariantCulture, text);
		}

		private static XmlElement FirstElement(XmlElement parent)
		{
			foreach (XmlNode node in parent.ChildNodes)
			{
				if (node is XmlElement)
				{
					return (XmlElement)node;
				}
			}
			return null;
		}

		/// <summary>
		/// Resolves "Namespace.Type, Assembly", or a bare type name from the loaded assemblies.
		/// </summary>
		private static Type ResolveType(string typeName)
		{
			Type type = Type.GetType(typeName, false);
			if (type == null)
			{
				foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				{
					type = assembly.GetType(typeName, false);
					if (type != null)
					{
						break;
					}
				}
			}
			if (type == null)
			{
				throw new ConfigurationErrorsException("Type '" + typeName + "' of an object definition was not found.");
			}
			return type;
		}
	}
}
