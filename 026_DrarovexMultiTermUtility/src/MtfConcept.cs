/*
 * Reads a concept's numeric id from its concept child element and lists its languageGrp language
 * elements.
 */
using System.Xml;

namespace Drarovex.MultiTerm.Utility
{
	public class MtfConcept
	{
		public static int GetConceptId(XmlElement concept)
		{
			XmlElement conceptId = concept["concept"];
			return int.Parse(conceptId.InnerText);
		}

		public static XmlNodeList GetLanguageList(XmlElement data)
		{
			return data.SelectNodes("languageGrp/language");
		}
	}
}
