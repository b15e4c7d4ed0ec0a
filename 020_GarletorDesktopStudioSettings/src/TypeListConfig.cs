/*
 * Reads a configuration section into a list of Type objects, one for each "add" child whose "type"
 * attribute resolves through Type.GetType. TypeListConfigHandler lets the configuration system
 * build it from that section.
 */
using System;
using System.Xml;
using System.Configuration;
using System.Collections;

namespace Garletor.Desktop.Studio.Settings
{
	public class TypeListConfig
	{
		private ArrayList _types;

		public TypeListConfig(
			object parent, object configContext, XmlNode node)
		{
			_types = new ArrayList();

			XmlNodeList typeNodeList = node.SelectNodes("add");

			foreach (XmlElement typeElement in typeNodeList)
			{
				try
				{
					// Type.GetType returns null for names it cannot resolve, so such entries are
					// left out silently.
					Type type = Type.GetType(typeElement.GetAttribute("type"));
					if (type != null)
					{
						_types.Add(type);
					}
				}
				catch (Exception e)
				{
					throw e;
				}
			}
		}
		
		/// <summary>
		/// Returns the internal list itself, not a copy.
		/// </summary>
		public IList Types
		{
			get
			{
				return _types;
			}
		}

		internal static TypeListConfig CreateTypeListConfig(
			object parent,
			object configContext, System.Xml.XmlNode section)
		{
			return new TypeListConfig(parent, configContext, section);
		}
	}

	internal class TypeListConfigHandler : IConfigurationSectionHandler 
	{
		#region IConfigurationSectionHandler Members

		public object Create(object parent, object configContext, System.Xml.XmlNode section) 
		{
			return TypeListConfig.CreateTypeListConfig(parent, configContext, section);
		}

		#endregion
	}

}
