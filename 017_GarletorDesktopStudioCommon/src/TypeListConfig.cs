/*
 * Builds a list of Type objects from a configuration section's add elements. Each type attribute
 * is resolved with Type.GetType, and names that resolve to null are skipped.
 */
using System;
using System.Collections;
using System.Xml;

namespace Garletor.Desktop.Studio.Common
{
	public class TypeListConfig
	{
		/// <summary>
		/// The parent and context arguments are ignored; only the section node is read.
		/// </summary>
		public TypeListConfig(Object parent, object configContext, XmlNode node)
		{
			_types = new ArrayList();
			XmlNodeList typeNodes = node.SelectNodes("add");
			foreach (XmlElement type in typeNodes)
			{
				try
				{
					Type t = Type.GetType(type.GetAttribute("type"));
					
					if (t != null)
						_types.Add(t);
				}
				catch (Exception e)
				{
					throw e;
				}
			}
		}

		public IList Types
		{
			get { return _types; }
		}

		private ArrayList _types;

		internal static TypeListConfig CreateTypeListConfig(Object parent, object configContext, XmlNode section)
		{
			return new TypeListConfig(parent, configContext, section);
		}
	}
}
