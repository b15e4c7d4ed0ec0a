/*
 * Saves Windows Forms control state into control elements under an XML parent, keyed by name, and
 * restores it. SerializeObject picks a handler by the control's exact runtime type. The read flag
 * decides whether the handler puts the stored value into the control or captures the control as a
 * string or a list of value elements. Stored values are plain element text for most controls and
 * value child elements for list boxes; the Get* helpers return a string or an XmlNodeList
 * accordingly, and the private SetControlContent writes either form back. A web form collection
 * can also be turned into an item list.
 */
using System;
using System.Xml;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace Drarovex.MultiTerm.Utility
{
	public class FrameSerialize
	{
		/// <summary>
		/// Type matching compares full type names, so a subclass of any listed control is not
		/// handled, and a RadioButton group must be passed as a RadioButton[] array. Returns the
		/// stored value on read and the captured value on write.
		/// </summary>
		public static object SerializeObject(object control, XmlElement parent, string itemName, bool read)
		{
			if(parent == null)
			{
				return null;
			}
			
			object item = null;
			if(read)
			{
				// When no control element exists for itemName yet, the control is left unchanged.
				item = GetControlContent(parent, itemName);
				if(item == null)
				{
					return null;
				}
			}
			
			if(control.GetType().ToString() == "System.Windows.Forms.TextBox")
			{
				SerializeTextBox(control, ref item, read);
			}
			
			if(control.GetType().ToString() == "System.Windows.Forms.CheckBox")
			{
				SerializeCheckBox(control, ref item, read);
			}
			
			if(control.GetType().ToString() == "System.Windows.Forms.ComboBox")
			{
				SerializeComboBox(control, ref item, read);
			}
			
			if(control.GetType().ToString() == "System.Windows.Forms.RadioButton[]")
			{
				SerializeRadioButtons(control, ref item, read);
			}
			
			if(control.GetType().ToString() == "System.Windows.Forms.ListBox")
			{
				SerializeListBox(control, ref item, read);
			}
			
			if(!read)
			{
				// When the control type is not matched, or no radio button is checked, item stays
				// null and nothing is written into the control element.
				SetControlContent(parent, itemName, item);
			}

			return item;
		}

		/// <summary>
		/// An existing control element keeps its original summaryKey; only its content is replaced.
		/// </summary>
		public static void AddToSummary(XmlElement parent, string controlKey, string controlSummaryKey, object content)
		{
			if(parent == null || controlSummaryKey == "")
			{
				return;
			}

			XmlElement item = FindControl(parent, controlKey);
			if(item == null)
			{
				item = parent.OwnerDocument.CreateElement("control");
				item.SetAttribute("key", controlKey);
				item.SetAttribute("summaryKey", controlSummaryKey);
				parent.AppendChild(item);
			}
			
			SetControlContent(item, content);
		}

		/// <summary>
		/// Returns the element text when it has no child elements, otherwise its value children.
		/// itemName is placed inside a double-quoted XPath literal, so it must not contain a double
		/// quote.
		/// </summary>
		public static object GetControlContent(XmlElement parent, string itemName)
		{
			XmlElement item = (XmlElement)parent.SelectSingleNode("control[@key = \"" + itemName + "\"]");
			if(item == null)
			{
				return null;
			}
	
	 		object content = null;		
			
			if(item.SelectNodes("*").Count == 0)
			{
				content = item.InnerText;
			}
			else
			{
				content = item.SelectNodes("value");
			}

			return content;
		}

		public static void SetControlContent(XmlElement parent, string controlKey, object content)
		{
			XmlElement item = FindControl(parent, controlKey);

			if(item == null)
			{
				item = parent.OwnerDocument.CreateElement("control");
				item.SetAttribute("key", controlKey);
				parent.AppendChild(item);
			}
			SetControlContent(item, content);
		}

		public static XmlElement FindControl(XmlElement parent, string itemName)
		{
			return (XmlElement)parent.SelectSingleNode("control[@key = \"" + itemName + "\"]");
		}

		/// <summary>
		/// Unlike GetControlContent, this tests for value children specifically, so an element that
		/// has only other child elements returns its combined text.
		/// </summary>
		public static object GetObjectValue(XmlElement parent, string itemName)
		{
			XmlElement item = (XmlElement)parent.SelectSingleNode("control[@key = \"" + itemName + "\"]");
			if(item == null)
			{
				return null;
			}

	 		object content = null;		
			
			if(item.SelectNodes("value").Count == 0)
			{
				content = item.InnerText;
			}
			else
			{
				content = item.SelectNodes("value");
			}

			return content;
		}

		public static object GetControlValues(XmlElement control)
		{
			object content;
			if(control.SelectNodes("value").Count == 0)
			{
				content = control.InnerText;
			}
			else
			{
				content = control.SelectNodes("value");
			}
			
			return content;
		}

		public static XmlDocument SerializeWebForm(NameValueCollection form)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml("<webForm/>");

			// Starts at index 1, so the first entry in the collection is not written.
			for(int i = 1 ; i < form.Count; i++)
			{
				AddFormItem(ref document, form.Keys[i], form[i]);
			}

			return document;
		}

		public static void AddFormItem(ref XmlDocument xmlData, string itemType, string itemValue)
		{
			XmlElement item = xmlData.CreateElement("item");
			item.SetAttribute("type", itemType);
			item.InnerText = itemValue;

			xmlData.DocumentElement.AppendChild(item);
		}

		private static void SerializeTextBox(object control, ref object text, bool read)
		{
			if(read)
			{
				((TextBox)control).Text = (string)text;
			}
			else
			{
				text = ((TextBox)control).Text;
			}
		}

		private static void SerializeCheckBox(object control, ref object text, bool read)
		{
			// Only the exact text "true" checks the box; any other text unchecks it.
			if(read)
			{
				((CheckBox)control).Checked = ((string)text)=="true"?true:false;
			}
			else
			{
				text = ((CheckBox)control).Checked==true?"true":"false";
			}

		}

		private static void SerializeComboBox(object control, ref object text, bool read)
		{
			if(read)
			{
				((ComboBox)control).SelectedItem = (string)text;
			}
			else
			{
				text = ((ComboBox)control).Text; 
			}
		}

		/// <summary>
		/// Stores the index of the checked button, e.g. "1" when the second of three is checked,
		/// and the last one wins if several are checked. Reading checks only the button whose index
		/// matches and unchecks the rest.
		/// </summary>
		private static void SerializeRadioButtons(object control, ref object text, bool read)
		{
			RadioButton[] buttons = (RadioButton[])control;

			for(int i = 0; i < buttons.Length; i++)
			{
				if(read)
				{
					buttons[i].Checked = (i.ToString() == (string)text) ? true : false;
				}
				else if(buttons[i].Checked)
				{
					text = i.ToString();
				}
			}
		}

		private static void SerializeListBox(object control, ref object content, bool read)
		{
			ListBox listBox = (ListBox)control;

			if(read)
			{
				// A list saved with no items has no "value" children and reads back as text.
				XmlNodeList list = content as XmlNodeList;
				listBox.Items.Clear();
				for(int i = 0; list != null && i < list.Count; i++)
				{
					listBox.Items.Add(list[i].InnerText); 
				}
			}
			else
			{
				// Value elements are built in a scratch document. SetControlContent later copies
				// them into the target document, because nodes from another document cannot be
				// appended directly.
				XmlDocument doc = new XmlDocument();
				doc.LoadXml("<root></root>");
				for(int i = 0; i < listBox.Items.Count; i++)
				{
					XmlElement element = doc.CreateElement("value");
					element.InnerText = listBox.Items[i].ToString();
					doc.DocumentElement.AppendChild(element);
				}
				content = doc.DocumentElement.SelectNodes("value");
			}
		}

		private static void SetControlContent(XmlElement item, object content)
		{
			// Strings replace the element text; node lists replace its children.
			if(content is string)
			{
				item.InnerText = (string)content;
			}
			
			if(content is XmlNodeList)
			{
				XmlUtility.RemoveChildren(item);
				XmlUtility.AddNodeListToParent(item, (XmlNodeList)content);
			}
		}
	}
}
