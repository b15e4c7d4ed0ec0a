// Stand-in for Spring.NET (Spring.Core): the configuration section handlers that let
// ConfigurationSettings.GetConfig("spring/context") return the context named in the application's
// configuration file:
//   <configSections>
//     <sectionGroup name="spring">
//       <section name="context" type="Spring.Context.Support.ContextHandler, Spring.Core"/>
//       <section name="objects" type="Spring.Context.Support.DefaultSectionHandler, Spring.Core"/>
//     </sectionGroup>
//   </configSections>
//   <spring>
//     <context> <resource uri="config://spring/objects"/> </context>
//     <objects> ...object definitions... </objects>
//   </spring>
using System.Collections.Generic;
using System.Configuration;
using System.Xml;

namespace Spring.Context.Support
{
	/// <summary>
	/// Creates an <see cref="XmlApplicationContext"/> from the resource URIs of a context section.
	/// </summary>
	public class ContextHandler : IConfigurationSectionHandler
	{
		public object Create(object parent, object configContext, XmlNode section)
		{
			List<string> resources = new List<string>();
			foreach (XmlNode node in section.ChildNodes)
			{
				XmlElement element = node as XmlElement;
				if (element != null && element.LocalName == "resource")
				{
					resources.Add(element.GetAttribute("uri"));
				}
			}
			return new XmlApplicationContext(resources.ToArray());
		}
	}

	/// <summary>
	/// Hands back the XML of a section as it is; used for the objects section that a
	/// config:// resource reads.
	/// </summary>
	public class DefaultSectionHandler : IConfigurationSectionHandler
	{
		public object Create(object parent, object configContext, XmlNode section)
		{
			return section;
		}
	}
}
