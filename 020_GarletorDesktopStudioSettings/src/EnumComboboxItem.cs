namespace Garletor.Desktop.Studio.Settings
{
	/// <summary>
	/// Combo box item whose shown text defaults to the value's ToString.
	/// </summary>
	public class EnumComboboxItem
	{
		public object _value;
		public string _text;

		/// <summary>
		/// value must be non-null, since ToString is called on it.
		/// </summary>
		public EnumComboboxItem(object value)
			: this(value, value.ToString())
		{
		}

		public EnumComboboxItem(object value, string text)
		{
			_value = value;
			_text = text;
		}

		public object Value
		{
			get
			{
				return _value;
			}
		}

		public string Text
		{
			get
			{
				return _text;
			}
		}

		public override string ToString()
		{
			return _text;
		}

	}
}
