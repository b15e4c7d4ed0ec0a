/*
 * Wraps an enum value with display text read from resources under the key
 * "<EnumTypeName>.<value>". The FillComboBox overloads build one item per enum member and assign
 * them to a combo box as an ArrayList DataSource, with "Value" and "Text" as the default member
 * names. Overloads with resourceType read the texts from that type's resources, and the others
 * read them from the enum type itself.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	public class ResourceEnumComboboxItem
	{
		public object _value;
		public string _text;

		public ResourceEnumComboboxItem(object value) : this (value, value.GetType())
		{
		}

		public ResourceEnumComboboxItem(object value, Type resourceType)
		{
			_value = value;
			// E.g. Colour.Olive gives the key "Colour.Olive"; a null value throws on GetType.
			_text = ResourceHelper.GetString(resourceType, string.Format("{0}.{1}", value.GetType().Name, value));
		}

		public object Value
		{
			get
			{
				return _value;
			}
		}

		public string ValueString
		{
			get
			{
				return _value.ToString();
			}
		}

		public string Text
		{
			get
			{
				return _text;
			}
			set
			{
				_text = value;
			}
		}

		public override string ToString()
		{
			return _text;
		}

		public static void FillComboBox(ComboBox comboBox, string valueMember, string displayMember, Type enumType)
		{
			ArrayList resourceEnumTypeItems = new ArrayList();
			foreach (object o in Enum.GetValues(enumType))
			{
				resourceEnumTypeItems.Add(new ResourceEnumComboboxItem(o));
			}
			comboBox.ValueMember = valueMember;
			comboBox.DisplayMember = displayMember;
			// Items follow Enum.GetValues order, and the DataSource is an ArrayList, which callers
			// may cast back.
			comboBox.DataSource = resourceEnumTypeItems;
		}

		public static void FillComboBox(ComboBox comboBox, Type enumType)
		{
			FillComboBox(comboBox, "Value", "Text", enumType);
		}

		public static void FillComboBox(ComboBox comboBox, string valueMember, string displayMember, Type enumType, Type resourceType)
		{
			ArrayList resourceEnumTypeItems = new ArrayList();
			foreach (object o in Enum.GetValues(enumType))
			{
				resourceEnumTypeItems.Add(new ResourceEnumComboboxItem(o, resourceType));
			}
			comboBox.ValueMember = valueMember;
			comboBox.DisplayMember = displayMember;
			// Same as the overload above, except that the texts come from resourceType.
			comboBox.DataSource = resourceEnumTypeItems;
		}

		public static void FillComboBox(ComboBox comboBox, Type enumType, Type resourceType)
		{
			FillComboBox(comboBox, "Value", "Text", enumType, resourceType);
		}

	}
}
