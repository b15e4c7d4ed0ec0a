/*
 * Provides XML helpers for schema validation of strings or files, deep copying of elements between
 * documents, and character cleanup for field names. It also streams a large file into separate
 * small documents: ReadXmlFile builds one XmlDocument per element named startElementName through
 * StartElement, CreateAttributes, CreateTextNode and EndElement, and passes each finished document
 * to the static XmlReaderListeners event. ValidateXmlEx and its callback share the static
 * validationResult flag.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.IO;
using System.Collections;
using System.Windows.Forms;

namespace Drarovex.MultiTerm.Utility
{
	public class XmlUtility
	{
		/// <summary>
		/// Reading continues while cancel stays true; a handler that sets it to false ends
		/// ReadXmlFile.
		/// </summary>
		public delegate void XmlReaderListener(XmlDocument conceptGrp, ref bool cancel);

		/// <summary>
		/// objectXml is XML text, not a path; ValidateXmlFromFile takes a file path instead.
		/// </summary>
		public static bool ValidateXml(string schemaFile, string objectXml)
		{
			XmlTextReader schemaTextReader = new XmlTextReader(schemaFile);
			XmlTextReader validationTextReader = new XmlTextReader(objectXml, XmlNodeType.Document, null);
			validationTextReader.XmlResolver = null;
			XmlReader validationReader = XmlReader.Create(validationTextReader, new XmlReaderSettings());
			
			return ValidateXmlEx(schemaTextReader, validationReader);
		}
 
		public static bool ValidateXmlFromFile(string schemaFile, string filePath)
		{
			XmlTextReader schemaTextReader = new XmlTextReader(schemaFile);
			XmlTextReader validationTextReader = new XmlTextReader(filePath);
			validationTextReader.XmlResolver = null;
			XmlReader validationReader = XmlReader.Create(validationTextReader, new XmlReaderSettings());
			
			return ValidateXmlEx(schemaTextReader, validationReader);
		}

		public static event XmlReaderListener XmlReaderListeners;

		/// <summary>
		/// Every node in the list must be an element, because each one is cast to XmlElement.
		/// </summary>
		public static void AddNodeListToParent(XmlElement parent, XmlNodeList nodeList)
		{
			for(int i = 0 ; i < nodeList.Count; i++)
			{
				XmlElement element = (XmlElement)nodeList[i];
				CopyXmlElement(parent, element);
			}
		}

		/// <summary>
		/// Rebuilds the element by name in the parent's document. It copies the attributes, the
		/// first direct text node placed before the children, and the child elements recursively;
		/// other nodes such as comments are not copied.
		/// </summary>
		public static void CopyXmlElement(XmlElement xmlParent, XmlElement xmlElem)
		{
			XmlElement element = xmlParent.OwnerDocument.CreateElement(xmlElem.Name);
			
			for(int i = 0; i < xmlElem.Attributes.Count; i++)
			{
				element.SetAttribute(xmlElem.Attributes[i].Name, xmlElem.Attributes[i].Value);
			}


			System.Xml.XmlNode node = xmlElem.SelectSingleNode("text()");

			if(node != null)
			{
				element.AppendChild(xmlParent.OwnerDocument.CreateTextNode(node.Value));
			}

			XmlNodeList nodeList = xmlElem.SelectNodes("*");
			foreach(XmlElement child in nodeList)
			{
				CopyXmlElement(element, child);
			}

			xmlParent.AppendChild(element);
		}
		
		public static void RemoveChildren(XmlElement parent)
		{
			while(parent.FirstChild != null)
			{
				parent.RemoveChild(parent.FirstChild);
			}
		}

		public static void ReadXmlFile(string fileName, string startElementName)
		{
			XmlTextReader reader = new XmlTextReader(fileName);
			try
			{
			reader.XmlResolver = null;
			// Consumes the root start tag, so the root element itself never starts a group.
			reader.ReadStartElement();
			
			XmlDocument conceptGrp = null;
			XmlElement currentPos = null;
			while(!reader.EOF)
			{
				if(reader.NodeType == XmlNodeType.Element)
				{
					string name = reader.Name;
					bool isEmptyTag = reader.IsEmptyElement;
					
					// A new group starts at a matching element outside any group; inside a group,
					// every element is appended.
					if(name == startElementName || currentPos != null)
					{
						StartElement(ref currentPos, ref conceptGrp, name);
					}

					CreateAttributes(ref currentPos, ref reader);
					// Empty elements produce no EndElement node, so the position is moved up here
					// instead.
					if(isEmptyTag)
					{
						currentPos = (XmlElement)currentPos.ParentNode;
					}
				}
				
				if(reader.NodeType == XmlNodeType.Text)
				{
					CreateTextNode(ref currentPos, reader.Value);
				}

				if(reader.NodeType == XmlNodeType.EndElement && currentPos != null)
				{
					if(!EndElement(ref currentPos, ref conceptGrp))
					{
						return;
					}
				}
				reader.Read();
			}
			}
			finally
			{
				reader.Close();
			}
			return;
		}

		/// <summary>
		/// Replaces each quote, ampersand and angle bracket with an underscore and returns true,
		/// e.g. "A&amp;B" becomes "A_B"; text with none of these returns false.
		/// </summary>
		public static bool MakeStringXmlSafe(ref string text)
		{
			char[] invalidChars = {'\'', '"', '&', '<', '>' };

			string newText = text;
			foreach(char chr in invalidChars)
			{
				newText = newText.Replace(chr, '_');
			}

			if(text != newText)
			{
				text = newText;
				return true;
			}

			return false;
		}

		#region Verify Header Fields
		/// <summary>
		/// Returns null when no field needs changes; otherwise returns one line per changed field,
		/// joined by CRLF. The format comes from the resources registered for this library's
		/// assembly, since GetString uses the calling assembly, and it receives the original text
		/// as {0} and the replacement as {1}.
		/// </summary>
		public static string VerifyHeaderFields(string[] fields)
		{
			ArrayList oldFields = new ArrayList();
			ArrayList newFields = new ArrayList();
			for(int i = 0; i < fields.Length; i++)
			{
				string newText = fields[i];
				if(XmlUtility.MakeStringXmlSafe(ref newText) == true)
				{
					oldFields.Add(fields[i]);
					newFields.Add(newText);
				}
			}

			if(newFields.Count == 0)
			{
				return null;
			}

			string errorString = Localization.GetString("errorInvalidIndexCharacters");
			string errorMessage = "";

			for(int i = 0; i < newFields.Count; i++)
			{
				if(errorMessage != "")
				{
					errorMessage += "\r\n";
				}
				
				errorMessage += String.Format(errorString, oldFields[i], newFields[i]);
			}

			return errorMessage;
		}
		#endregion

		private static void ValidationCallBack(object sender, ValidationEventArgs args)
		{
            MessageBox.Show(args.Message, "Schema validation");
			validationResult = false;
		}
		
		private static bool validationResult;
		/// <summary>
		/// Reads the whole document and stops at the first validation error reported through the
		/// callback. Any exception, including one from a malformed schema or document, returns
		/// false.
		/// </summary>
		private static bool ValidateXmlEx(XmlTextReader schemaReader, XmlReader validationReader)
		{
			try
			{
				XmlReaderSettings settings = new XmlReaderSettings();
				settings.ValidationType = ValidationType.Schema;
				settings.Schemas.ValidationEventHandler += new ValidationEventHandler(ValidationCallBack);
				settings.Schemas.Add("", schemaReader);
				settings.ValidationEventHandler += new ValidationEventHandler(ValidationCallBack);
				XmlReader validatingReader = XmlReader.Create(validationReader, settings);

				validationResult = true;

				do
				{
				}
				while(validatingReader.Read() && validationResult);
				schemaReader.Close();
				validatingReader.Close();
			}
			catch(Exception)
			{
				schemaReader.Close();
				validationReader.Close();
				return false;
			}

			return validationResult;
		}

		private static void StartElement(ref XmlElement currentPos, ref XmlDocument conceptGrp, string name)
		{
			if(conceptGrp == null)
			{
				conceptGrp = new XmlDocument();
			}

			XmlElement element = conceptGrp.CreateElement(name);
			currentPos = currentPos == null ? (XmlElement)conceptGrp.AppendChild(element) : (XmlElement)currentPos.AppendChild(element);
		}

		private static bool EndElement(ref XmlElement currentPos, ref XmlDocument conceptGrp)
		{
			// A parent that is the document rather than an element means the group's top element
			// has just closed, so the finished document is handed to the listeners and then
			// cleared.
			currentPos = currentPos.ParentNode.NodeType == XmlNodeType.Element ? (XmlElement)currentPos.ParentNode : null;
			if(currentPos == null)
			{
				bool cancel = true;
				XmlReaderListeners(conceptGrp, ref cancel);
				conceptGrp = null;
				if(!cancel)
				{
					return false;
				}
			}

			return true;
		}

		private static void CreateAttributes(ref XmlElement currentPos, ref XmlTextReader reader)
		{
			if(currentPos != null)
			{
				int attrCount = reader.AttributeCount;
				for(int cnt=0;cnt<attrCount;cnt++)
				{				
					// Leaves the reader on an attribute; the later Read in ReadXmlFile still moves
					// on to the next node.
					reader.MoveToAttribute(cnt);
					currentPos.SetAttribute(reader.Name, reader.Value);
				}
			}
		}

		private static void CreateTextNode(ref XmlElement currentPos, string value)
		{
			XmlNode node = currentPos.OwnerDocument.CreateTextNode(value);
			currentPos.AppendChild(node);
		}
	}
}
