/*
 * Configuration section handler that turns a section's XML into a TypeListConfig through its
 * factory method.
 */
using System.Xml;
using System.Configuration;

namespace Garletor.Desktop.Studio.Common
{
	internal class TypeListConfigHandler : IConfigurationSectionHandler
	{
		public object Create(object parent, object configContext, XmlNode section)
		{
			return TypeListConfig.CreateTypeListConfig(parent, configContext, section);
		}
	}
}
