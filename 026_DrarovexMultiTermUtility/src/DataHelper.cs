/*
 * Stores named properties whose values are strings or nested DataHelper instances, and converts
 * them to and from a <properties> XML tree. Typed setters turn ints, arrays and DateTimes into
 * strings, joining arrays with a separator and writing dates as tick counts, and typed getters
 * parse them back, so each getter must use the format its setter wrote. Save writes a nested
 * helper as a property element with type="dataHelper" holding its own property children, and Init
 * treats any type attribute as nesting, so Content can round-trip the whole tree. Each name can be
 * set only once.
 */
using System;
using System.Collections;
using System.Xml;
using System.Collections.Specialized;

namespace Drarovex.MultiTerm.Utility
{
	/// <summary>
	/// This is a general purpose storage component that provides the ability to store name, value
	/// pairs where value can be a simple string or another data helper component. Moreover it
	/// provides the ability to dump its content as xml, or to load/refresh its data content from
	/// xml. This component can be used in user/password information saving and loading, 
	/// concept import/export data saving.
	/// </summary>
	public class DataHelper
	{
		/// <summary>
		/// Maps each property name to a string or a DataHelper value, or to null if a null value
		/// was passed to a setter.
		/// </summary>
		private ListDictionary properties;
		private XmlElement xmlParent;
		
		public DataHelper()
		{
			properties = new ListDictionary();
		}

		/// <summary>
		/// Enumerates property names only; fetch each value with the GetProperty overload that
		/// matches how it was stored.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return properties.Keys.GetEnumerator();
		}

		public bool IsEmpty()
		{
			return properties.Count == 0;
		}

		/// <summary>
		/// A null name becomes "item" plus the current count, e.g. "item2" when two properties
		/// already exist; that generated name can still collide with an explicit one and throw.
		/// </summary>
		public void SetProperty(string propertyName, string propertyValue)
		{
			if(propertyName == null)
			{
				propertyName = "item" + properties.Count.ToString();
			}
			
			CheckIfExists(propertyName);
			properties[propertyName] = propertyValue;
		}
		
		public void SetProperty(string propertyName, string[] propertyValues, params char[] separators)
		{
			if(propertyName == null)
			{
				propertyName = "item" + properties.Count.ToString();
			}

			// Values are joined with the first separator, or '|' when none is given, e.g.
			// {"a","b","c"} gives "a|b|c". An empty array throws here, and values containing the
			// separator will not split back the same way.
			string result = propertyValues[0];
			for(int cnt = 1; cnt < propertyValues.Length; cnt++)
			{
				// Passing no separators gives an empty array, not null: it gets '|' too.
				result += (separators != null && separators.Length > 0 ? separators[0] : '|') + propertyValues[cnt];
			}

			CheckIfExists(propertyName);
			properties[propertyName] = result;
		}

		/// <summary>
		/// Integers are joined like strings, e.g. {1,2,3} with no separator gives "1|2|3", which
		/// the int[] getter with its default '|' splits back.
		/// </summary>
		public void SetProperty(string propertyName, int[] propertyValues, params char[] separators)
		{
			if(propertyName == null)
			{
				propertyName = "item" + properties.Count.ToString();
			}

			string result = propertyValues[0].ToString();
			for(int cnt = 1; cnt < propertyValues.Length; cnt++)
			{
				result += (separators != null && separators.Length > 0 ? separators[0] : '|') + propertyValues[cnt].ToString();
			}

			CheckIfExists(propertyName);
			properties[propertyName] = result;
		}

		public void SetProperty(string propertyName, DataHelper dataHelper)
		{
			if(propertyName == null)
			{
				propertyName = "item" + properties.Count.ToString();
			}

			CheckIfExists(propertyName);
			properties[propertyName] = dataHelper;
		}

		/// <summary>
		/// Stored as the tick count, so GetProperty(out DateTime) restores the same tick value but
		/// with DateTimeKind.Unspecified.
		/// </summary>
		public void SetProperty(string propertyName, DateTime propertyValue)
		{
			CheckIfExists(propertyName);
			SetProperty(propertyName, propertyValue.Ticks.ToString());
		}

		/// <summary>
		/// A missing name, or one holding a DataHelper, yields null through the as-cast, and Parse
		/// then throws ArgumentNullException; the other parsing getters below behave the same way.
		/// </summary>
		public void GetProperty(string propertyName, out int propertyValue)
		{
			string result = properties[propertyName] as string;
			propertyValue = int.Parse(result);
		}

		public void GetProperty(string propertyName, out long propertyValue)
		{
			string result = properties[propertyName] as string;
			propertyValue = long.Parse(result);
		}

		public void GetProperty(string propertyName, out byte propertyValue)
		{
			string result = properties[propertyName] as string;
			propertyValue = byte.Parse(result);
		}
		
		public void GetProperty(string propertyName, out short propertyValue)
		{
			string result = properties[propertyName] as string;
			propertyValue = short.Parse(result);
		}
		
		public void GetProperty(string propertyName, out double propertyValue)
		{
			string result = properties[propertyName] as string;
			propertyValue = double.Parse(result);
		}

		public void GetProperty(string propertyName, out float propertyValue)
		{
			string result = properties[propertyName] as string;
			propertyValue = float.Parse(result);
		}

		public void GetProperty(string propertyName, out bool propertyValue)
		{
			string result = properties[propertyName] as string;
			propertyValue = bool.Parse(result);
		}

		public void GetProperty(string propertyName, out string propertyValue)
		{
			propertyValue = properties[propertyName] as string;
		}

		public void GetProperty(string propertyName, out DateTime propertyValue)
		{
			long result;
			GetProperty(propertyName, out result);
			propertyValue = new DateTime(result);
		}

		public void GetProperty(string propertyName, out string[] propertyValues)
		{
			GetProperty(propertyName, out propertyValues, '|');
		}

		/// <summary>
		/// The separators must match those used when setting, e.g. "a,b" stored with ',' and read
		/// with the default '|' gives the single element "a,b".
		/// </summary>
		public void GetProperty(string propertyName, out string[] propertyValues, params char[] separators)
		{
			string result = properties[propertyName] as string;
			propertyValues = result.Split(separators);
		}

		public void GetProperty(string propertyName, out int[] propertyValues)
		{
			GetProperty(propertyName, out propertyValues, '|');
		}

		public void GetProperty(string propertyName, out int[] propertyValues, params char[] separators)
		{
			string result = properties[propertyName] as string;
			string[] resultStrings = result.Split(separators);
			propertyValues = new int[resultStrings.Length];

			for(int cnt = 0; cnt < resultStrings.Length; cnt++)
			{
				propertyValues[cnt] = int.Parse(resultStrings[cnt]);
			}
		}

		public void GetProperty(string propertyName, out DataHelper dataHelper)
		{
			dataHelper = properties[propertyName] as DataHelper;
		}

		/// <summary>
		/// The getter builds a fresh document on every call; the setter loads into the existing
		/// dictionary instead of replacing it.
		/// </summary>
		public XmlDocument Content
		{
			get
			{
				XmlDocument content = new XmlDocument();
				content.LoadXml("<properties/>");
				Save(content.DocumentElement);
				return content;
			}
			set
			{
				Init(value.DocumentElement);
			}
		}

		/// <summary>
		/// Reads only direct property children. Each child with a type attribute is loaded
		/// recursively as a nested helper; otherwise its value attribute becomes a string, which is
		/// empty when the attribute is absent. Add throws if a name is already stored, including
		/// names loaded earlier.
		/// </summary>
		internal void Init(XmlElement xmlParent)
		{
			this.xmlParent = xmlParent;

			XmlNodeList propertyNodes = xmlParent.SelectNodes("property");
			foreach(XmlElement propertyNode in propertyNodes)
			{
				string propertyName = propertyNode.GetAttribute("name");
				object propertyValue;

				if(propertyNode.Attributes["type"] == null)
				{
					propertyValue = propertyNode.GetAttribute("value");
				}
				else
				{
					DataHelper subNode = new DataHelper();
					subNode.Init(propertyNode);
					propertyValue = subNode;
				}
	
				properties.Add(propertyName, propertyValue);
			}
		}

		/// <summary>
		/// Appends one property element per stored name. xmlParent must belong to a document,
		/// because the elements are created through OwnerDocument; nested helpers write into their
		/// own element instead of a value attribute.
		/// </summary>
		internal void Save(XmlElement xmlParent)
		{
			IEnumerator keys = properties.Keys.GetEnumerator();
			while(keys.MoveNext())
			{
				XmlElement property = xmlParent.OwnerDocument.CreateElement("property");
				string propertyKey = (string)keys.Current;
				property.SetAttribute("name", propertyKey);
		
				DataHelper dataHelpeProperty = properties[propertyKey] as DataHelper;
				if(dataHelpeProperty == null)
				{
					property.SetAttribute("value", (string)properties[propertyKey]);
				}
				else
				{
					property.SetAttribute("type", "dataHelper");
					dataHelpeProperty.Save(property);
				}

				xmlParent.AppendChild(property);
			}
		}

		/// <summary>
		/// Makes every setter reject names already present, so a value cannot be overwritten once
		/// set.
		/// </summary>
		private void CheckIfExists(string propertyName)
		{
			if(properties.Contains(propertyName))
			{
				throw new Exception("Property name already exists.");
			}
		}
	}
}
