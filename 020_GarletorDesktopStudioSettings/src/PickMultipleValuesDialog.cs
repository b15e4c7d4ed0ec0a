/*
 * Lets the user choose several entries from an attribute field's pick list and joins them into one
 * comma-separated string. AttributeField must be set before the form loads, since OnLoad fills the
 * list from its PickList.
 */
using System;
using System.Windows.Forms;

using Garletor.Desktop.Common;
using Garletor.ProjectApi.Settings;

namespace Garletor.Desktop.Studio.Settings
{
	public partial class PickMultipleValuesDialog : Form
	{
        public PickMultipleValuesDialog()
		{
			InitializeComponent();
		}

		private AttributeField _attributeField;
		public AttributeField AttributeField
		{
			get { return _attributeField; }
			set { _attributeField = value; }
		}

		public string Value
		{
			get
			{
				string[] v = new string[_listBox.SelectedItems.Count];
				for(int i = 0; i < v.Length; i++) v[i] = (string)_listBox.SelectedItems[i];
				// Selecting "A" then "C" gives "A, C"; with no selection the result is an empty
				// string.
				return string.Join(", ", v);
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			foreach(String s in AttributeField.PickList)
			{
				_listBox.Items.Add(s);
			}
		}

		private void _buttonPanel_ButtonClicked(Button sender, Buttons buttonType)
		{
			if(buttonType == Buttons.OK) {
				if(_listBox.SelectedItems.Count < 2) {
					MessageHelper.ShowError(ResourceHelper.GetString("PickMultipleValuesDialog.Messages.Error.SelectMoreThanOneValue"));
					// Setting DialogResult to None keeps the dialog open after OK so the user can
					// pick at least two values.
					this.DialogResult = DialogResult.None;
				}
			}
		}
	}
}
