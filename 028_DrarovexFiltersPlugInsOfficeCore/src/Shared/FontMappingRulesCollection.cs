using System;
using System.Collections;
using System.Xml;
using System.IO;

namespace Drarovex.Filters.PlugIns.OfficeCore.Shared
{
	#region FontMappingRulesCollection

	/// <summary>
	/// Enumerable type collection class that holds a collection of <see cref="FontMappingRule"/> objects. 
	/// Deserialization from an XML settings string.
	/// </summary>
	internal class FontMappingRulesCollection : CollectionBase
	{
		/// <summary>
		/// Parses the settings XML into rules. A null string gives an empty collection, and a parse
		/// error stops reading but keeps the rules read so far.
		/// </summary>
		internal static FontMappingRulesCollection InitialiseFromXML(string xmlString)
		{
			// All your information goes into this data structure
			FontMappingRulesCollection fontMappingRulesCollection = new FontMappingRulesCollection();

			if (xmlString == null)
				return fontMappingRulesCollection;

			XmlTextReader xmlReader = null;
			StringReader stringReader = null;
			try
			{
				// Open the XML settings string
				stringReader = new StringReader(xmlString);
				xmlReader = new XmlTextReader(stringReader);
				// No resolver, so external entities and DTD references in the settings are never
				// fetched.
				xmlReader.XmlResolver = null;

				// Start at our root element
				xmlReader.MoveToContent();

				// Since we just know about the children, just jump over the start element as part of the read.
				xmlReader.ReadStartElement();

				// Loop through all children
				while (!xmlReader.EOF)
				{
					// Advance to the next element
					xmlReader.MoveToContent();

					// See if this is one of our end elements.
					if (xmlReader.NodeType == XmlNodeType.EndElement)
					{
						// The root's end tag ends the loop, and anything after it is ignored.
						break;
					}
					else
					{
						// ReadOuterXml moves the reader past this element, so the loop advances
						// without an explicit Read.
						ReadValue(fontMappingRulesCollection, xmlReader.Name, xmlReader.ReadOuterXml());
					}
				}
			}
			catch (Exception oEx)
			{
				string err = oEx.Message;
			}
			finally
			{
				if (xmlReader != null)
					xmlReader.Close();
				if (stringReader != null)
					stringReader.Close();
			}
			return fontMappingRulesCollection;
		}

		private const string FONT_MAPPING_RULE_TAG_NAME = "FontMappingRule";

		private static void ReadValue(FontMappingRulesCollection fontMappingRulesCollection, string name, string value)
		{
			// Element names match case-insensitively, other child elements are skipped, and rules
			// that fail validation are dropped.
			if (String.Compare(name, FONT_MAPPING_RULE_TAG_NAME, true) == 0)
			{
				FontMappingRule fontMappingRule = FontMappingRule.InitialiseFromXML(value);
				if (fontMappingRule.IsRuleValid())
					fontMappingRulesCollection.Add(fontMappingRule);
			}
		}

		/// <summary>
		/// FontMappingRulesCollection constructor - used during deserialization.
		/// </summary>
		internal FontMappingRulesCollection()
		{
		}

		internal void Add(FontMappingRule fontMappingRule)
		{
			this.List.Add(fontMappingRule);
		}

		internal FontMappingRule this[int index]
		{
			// An out-of-range index returns null instead of throwing.
			get
			{
				if ((index >= 0) && (index < this.List.Count))
					return (FontMappingRule)this.List[index];
				else
					return null;
			}
			// An out-of-range index is silently ignored.
			set
			{
				if ((index >= 0) && (index < this.List.Count))
					this.List[index] = value;
			}
		}

		/// <summary>
		/// The first matching rule in XML order wins, so earlier rules take priority. With no match
		/// the font name comes back unchanged.
		/// </summary>
		internal string MapFont(string fontName, int lcid)
		{
			for (int i = 0; i < this.Count; i++)
			{
				if (this[i].IsRuleApplicableTo(fontName, lcid))
				{
					return this[i].FontToApply;
				}
			}
			return fontName;
		}
	}

	#endregion
}
