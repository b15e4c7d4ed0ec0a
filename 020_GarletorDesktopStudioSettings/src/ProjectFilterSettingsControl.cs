/*
 * Builds a settings editor that lays out one label-and-text-box row per text field and one
 * label-and-combo row per attribute in the current TM, and keeps a ProjectFilterSettingsType in
 * step with what the user enters. Assigning TM rebuilds the rows, or shows a waiting label while
 * TM is null, then calls UpdateCombosAndTextBoxes to load the current settings into them.
 * Assigning Settings only reloads values. User edits go from the combo and text box handlers into
 * Set/Delete helpers that replace the field arrays. The _updatingCombos flag stops those handlers
 * from writing back while values are loaded into the controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using Garletor.Desktop.Common;
using Garletor.ProjectApi.Settings;

namespace Garletor.Desktop.Studio.Settings
{
	public class ProjectFilterSettingsControl : SettingsEditorControl
	{
		/// <summary>
		/// Item 0 of every attribute combo; choosing it removes the attribute from the settings.
		/// </summary>
		private static string NOT_SET =
			ResourceHelper.GetString("ProjectFilterSettingsControl.AttributeComboBox.NotSet");
		/// <summary>
		/// Always the last combo item; choosing it opens the multi-value dialog, and values from
		/// that dialog are inserted just before it.
		/// </summary>
		private static string MULTIPLE_VALUES =
			ResourceHelper.GetString("ProjectFilterSettingsControl.AttributeComboBox.MultipleValues");

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Row pitch is _spacing + _labelSize.Height; with the defaults 4 and 23, row i starts at y
		/// = 27 * i.
		/// </summary>
		private int _spacing = 4;
		/// <summary>
		/// Width is only a minimum for the label column; height is the height of every row.
		/// </summary>
		private Size _labelSize = new Size(50, 23);
		private TMDefinition _tm = null;
		private ProjectFilterSettingsType _projectFilterSettings = null;
		/// <summary>
		/// True while UpdateCombosAndTextBoxes pushes settings into controls, so the change and
		/// leave handlers ignore those changes.
		/// </summary>
		private bool _updatingCombos = false;

		// ctor
		public ProjectFilterSettingsControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Starts with no TM and empty settings, which shows the waiting label until TM is
			// assigned.
			Init();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProjectFilterSettingsControl));
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "ProjectFilterSettingsControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
		}
		#endregion

		private void Init()
		{
			_tm = null;
			// set empty settings
			_projectFilterSettings = new ProjectFilterSettingsType();
			// Empty arrays rather than null let the Set, Delete and Add helpers and the width
			// measuring read Length and iterate without null checks.
			_projectFilterSettings.AttributeFields = new FieldsTypeField[] {};
			_projectFilterSettings.TextFields = new FieldsTypeField[] {};
			
			OnTMChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Spacing and LabelSize are only read when rows are built, so a change shows only after
		/// the next TM change.
		/// </summary>
		[Category("Layout"),
		DefaultValue(4)]
		public Int32 Spacing
		{
			get
			{
				return _spacing;
			}
			set
			{
				_spacing = value;
			}
		}

		[Category("Layout")]
		public Size LabelSize
		{
			get
			{
				return _labelSize;
			}
			set
			{
				_labelSize = value;
			}
		}

		protected void OnTMChanged(EventArgs e)
		{
			// Rebuilding changes the Controls collection, which must happen on the thread that
			// owns the control; other threads marshal the call through Invoke.
			if (this.InvokeRequired)
			{
				Invoke(new System.Threading.ThreadStart(OnTmChangedImpl), null);
				return;
			}

			OnTmChangedImpl();
		}

		private void OnTmChangedImpl()
		{
			// Discards all previous rows, including the waiting label, before building the new
			// layout.
			this.Controls.Clear();
			if (_tm == null)
			{
				Label label = new Label();
				label.Location = new Point(0, 0);
				label.Dock = DockStyle.Fill;
				label.TextAlign = ContentAlignment.MiddleCenter;
				label.Name = "_waitingLabel";
				label.Text = ResourceHelper.GetString(typeof(ProjectFilterSettingsControl),
					"ProjectFilterSettingsControl.WaitingLabel.Text");
				this.Controls.Add(label);
				return;
			}
			
			// i counts rows across both loops, so attribute rows continue below the text field
			// rows.
			int i = 0;
			
			int comboBoxAutoWidth = GetComboBoxAutoWidth();
			
			int labelAutoWidth = GetLabelAutoWidth();
			
			foreach (TextField textField in _tm.TextFields ) 
			{
				// With the default sizes, the third row (i = 2) starts at y = 2 * (4 + 23) = 54.
				int top = i * (_spacing + _labelSize.Height);

				Label	textFieldLabel = new Label();
				textFieldLabel.Location = new Point(0, top);
				textFieldLabel.Size = new Size(labelAutoWidth, _labelSize.Height);
				// The field name is embedded in the control names; the handlers and
				// GetTextBox/GetComboBox recover it from these suffixes, so the suffixes must
				// match there.
				textFieldLabel.Name = textField.Name + "TextFieldLabel";
				// Each row takes two tab stops, label 2*i and editor 2*i+1, giving top-to-bottom
				// tab order.
				textFieldLabel.TabIndex = i * 2;
				textFieldLabel.Text = textField.Name + ":";
				textFieldLabel.TextAlign = ContentAlignment.MiddleLeft;

				TextBox textFieldTextBox = new TextBox();
				// The editor starts where the label ends, so all editors line up at
				// labelAutoWidth.
				textFieldTextBox.Location = new Point(textFieldLabel.Width, top);
				textFieldTextBox.Name = textField.Name + "TextFieldTextBox";
				textFieldTextBox.Size = new Size(comboBoxAutoWidth, 21);
				textFieldTextBox.TabIndex = i * 2 + 1;
				// Text is stored only when focus leaves the box, not on each keystroke.
				textFieldTextBox.Leave += new EventHandler(textFieldTextBox_Leave);

				this.Controls.AddRange(new System.Windows.Forms.Control[] {textFieldLabel, textFieldTextBox});

				i++;
			}

			foreach (AttributeField attribField in _tm.Attributes)
			{
				int top = i * (_spacing + _labelSize.Height);

				// attribute label
				Label attribFieldLabel = new Label();
				attribFieldLabel.Location = new Point(0, top);
				attribFieldLabel.Size = new Size(labelAutoWidth, _labelSize.Height);
				attribFieldLabel.Name = attribField.Name + "AttributeLabel";
				attribFieldLabel.TabIndex = i * 2;
				attribFieldLabel.Text = attribField.Name + ":";
				attribFieldLabel.TextAlign = ContentAlignment.MiddleLeft;

				// attribute combo
				ComboBox attribFieldComboBox = new ComboBox();
				// DropDownList limits users to the listed items; new multi-value entries come only
				// from the dialog.
				attribFieldComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
				attribFieldComboBox.Location = new Point(attribFieldLabel.Width, top);
				attribFieldComboBox.Name = attribField.Name + "AttributeComboBox";
				attribFieldComboBox.Size = new Size(comboBoxAutoWidth, 21);
				attribFieldComboBox.TabIndex = i * 2 + 1;
				// Fill the pick list
				attribFieldComboBox.Items.Add(NOT_SET);
				foreach (string entry in attribField.PickList)
				{
					attribFieldComboBox.Items.Add(entry);
				}
				// Add the multiple entry
				attribFieldComboBox.Items.Add(MULTIPLE_VALUES);
				// Setting index 0 here happens before the handler is attached below, so nothing is
				// written to the settings.
				attribFieldComboBox.SelectedIndex = 0;
				// add the event
				attribFieldComboBox.SelectedIndexChanged += new EventHandler(attributeComboBox_SelectedIndexChanged);
				// now add the two new controls
				this.Controls.AddRange(new System.Windows.Forms.Control[] {attribFieldLabel, attribFieldComboBox});
				
				i++;
			}

			// update all the stuff
			UpdateCombosAndTextBoxes();
		}

		/// <summary>
		/// Editor column width: the widest of the multiple-values text, every pick-list entry and
		/// every stored attribute value, at least 100, plus 20 for the drop-down button; e.g. a
		/// widest text of 130 px gives 150. Reads _tm, so it is only called once TM is non-null.
		/// </summary>
		private int GetComboBoxAutoWidth()
		{
			Graphics gx = CreateGraphics();
			int comboBoxAutoWidth = Math.Max((int)gx.MeasureString(MULTIPLE_VALUES, Font).Width, 100);
			foreach (AttributeField attributeField in _tm.Attributes)
			{
				foreach (string entry in attributeField.PickList)
				{
					SizeF sizeF = gx.MeasureString(entry, Font);
					comboBoxAutoWidth = Math.Max(comboBoxAutoWidth, (int)sizeF.Width);
				}
			}

			// Stored values are measured because comma-joined multi-values are added to the combos
			// later and are in no pick list.
			if (_projectFilterSettings != null)
			{
				foreach (FieldsTypeField field in _projectFilterSettings.AttributeFields)
				{
					SizeF sizeF = gx.MeasureString(field.Value, Font);
					comboBoxAutoWidth = Math.Max(comboBoxAutoWidth, (int)sizeF.Width);
				}
			}

			// Graphics objects from CreateGraphics hold a device context and must be disposed.
			gx.Dispose();
			return comboBoxAutoWidth + 20;
		}
		
		/// <summary>
		/// Label column width: the widest "Name:" among attributes and text fields, no less than
		/// LabelSize.Width, plus 20; with the default 50 and narrower names the result is 70.
		/// </summary>
		private int GetLabelAutoWidth()
		{
			Graphics gx = CreateGraphics();
			int labelWidth = _labelSize.Width;

			foreach (AttributeField attributeField in _tm.Attributes)
			{
				SizeF sizeF = gx.MeasureString(attributeField.Name + ":", Font);
				labelWidth = Math.Max(labelWidth, (int)sizeF.Width);
			}

			foreach (TextField textField in _tm.TextFields)
			{
				SizeF sizeF = gx.MeasureString(textField.Name + ":", Font);
				labelWidth = Math.Max(labelWidth, (int)sizeF.Width);
			}

			gx.Dispose();
			return (labelWidth + 20);
		}

		private void attributeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!_updatingCombos)
			{
				ComboBox comboBox = (ComboBox)sender;
				// comboBox.Name is "${AttributeName}AttributeComboBox"
				string attributeName = comboBox.Name.Substring(0, comboBox.Name.IndexOf("AttributeComboBox"));
				// Index 0 is NOT_SET.
				if (comboBox.SelectedIndex == 0)
				{
					DeleteAttribute(attributeName);
				}
				else if (comboBox.SelectedItem.ToString() == MULTIPLE_VALUES)
				{
					// The multi-values item is never stored itself. The chosen value is inserted
					// before the last item so MULTIPLE_VALUES stays at the end, and selecting it
					// re-enters this handler, which then stores it through SetAttribute.
					using (PickMultipleValuesDialog dlg = new PickMultipleValuesDialog())
					{
						// The dialog is given the attribute definition looked up by name in the
						// TM.
						dlg.AttributeField = _tm.Attributes[attributeName];
						if (DialogResult.OK == dlg.ShowDialog(FindForm()))
						{
							string newValue = dlg.Value;
							if (!comboBox.Items.Contains(newValue))
							{
								comboBox.Items.Insert(comboBox.Items.Count-1, newValue);
							}
							comboBox.SelectedItem = newValue;
						}
						else
						{
							// restore old value
							comboBox.SelectedItem = GetAttributeComboBoxValue(attributeName);
						}
					}
				}
				else
				{
					// A plain pick-list entry replaces any earlier value for this attribute.
					SetAttribute(attributeName, comboBox.SelectedItem.ToString());
				}
			}
		}

		/// <summary>
		/// Returns the stored value, or NOT_SET when the attribute has none, which matches combo
		/// item 0.
		/// </summary>
		private string GetAttributeComboBoxValue(string attributeName)
		{
			foreach (FieldsTypeField field in _projectFilterSettings.AttributeFields)
			{
				if (field.Name == attributeName)
				{
					return field.Value;
				}
			}
			return NOT_SET;
		}

		private void textFieldTextBox_Leave(object sender, EventArgs e)
		{
			if (!_updatingCombos)
			{
				TextBox textBox = (TextBox)sender;
				// textBox.Name is "${TextFieldName}TextFieldTextBox"
				string attributeName = textBox.Name.Substring(0, textBox.Name.IndexOf("TextFieldTextBox"));
				// Trimming writes back into the box; whitespace-only input counts as empty and
				// removes the field.
				textBox.Text = textBox.Text.Trim();
				if (textBox.Text == String.Empty)
				{
					DeleteTextField(attributeName);
				}
				else
				{
					SetTextField(attributeName, textBox.Text);
				}
			}
		}

		/// <summary>
		/// Removes the first entry with that name by copying the parts before and after it into an
		/// array one shorter; e.g. removing index 1 from [a,b,c] gives [a,c]. A name that is not
		/// present leaves the array unchanged.
		/// </summary>
		private void DeleteAttribute(string attributeName)
		{
			if (_projectFilterSettings.AttributeFields.Length > 0)
			{
				int i = IndexOfField(_projectFilterSettings.AttributeFields, attributeName);
				if (i != -1)
				{
					FieldsTypeField[] newAttribFields = 
						new FieldsTypeField[_projectFilterSettings.AttributeFields.Length - 1];
					Array.Copy(_projectFilterSettings.AttributeFields, 0, newAttribFields, 0, i);
					Array.Copy(
						_projectFilterSettings.AttributeFields, i + 1, 
						newAttribFields, i,
						_projectFilterSettings.AttributeFields.Length - i - 1);
					_projectFilterSettings.AttributeFields = newAttribFields;
				}
			}
		}

		/// <summary>
		/// Updates the first entry with that name in place, or else prepends a new entry, so names
		/// stay unique as long as only these helpers add them.
		/// </summary>
		private void SetAttribute(string attributeName, string attributeValue)
		{
			foreach (FieldsTypeField field in _projectFilterSettings.AttributeFields)
			{
				if (field.Name == attributeName)
				{
					field.Value = attributeValue;
					return;
				}
			}

			AddAttribute(attributeName, attributeValue);
		}

		/// <summary>
		/// Same removal as DeleteAttribute, applied to the text field array.
		/// </summary>
		private void DeleteTextField(string textFieldName)
		{
			if (_projectFilterSettings.TextFields.Length > 0)
			{
				int i = IndexOfField(_projectFilterSettings.TextFields, textFieldName);
				if (i != -1)
				{
					FieldsTypeField[] newTextFields = 
						new FieldsTypeField[_projectFilterSettings.TextFields.Length - 1];
					Array.Copy(_projectFilterSettings.TextFields, 0, newTextFields, 0, i);
					Array.Copy(
						_projectFilterSettings.TextFields, i + 1, 
						newTextFields, i,
						_projectFilterSettings.TextFields.Length - i - 1);
					_projectFilterSettings.TextFields = newTextFields;
				}
			}
		}

		/// <summary>
		/// Same update-or-prepend rule as SetAttribute, applied to text fields.
		/// </summary>
		private void SetTextField(string textFieldName, string textFieldValue)
		{
			foreach (FieldsTypeField field in _projectFilterSettings.TextFields)
			{
				if (field.Name == textFieldName)
				{
					field.Value = textFieldValue;
					return;
				}
			}

			AddTextField(textFieldName, textFieldValue);
		}

		/// <summary>
		/// Linear search by exact, case-sensitive name; returns -1 when the name is absent.
		/// </summary>
		private int IndexOfField(FieldsTypeField[] fields, string name)
		{
			for (int i = 0; i < fields.Length; i++)
			{
				if (fields[i].Name == name)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// New entries go to index 0 and existing ones shift up by one, e.g. [a,b] becomes
		/// [new,a,b].
		/// </summary>
		private void AddAttribute(string attributeName, string attributeValue)
		{
			FieldsTypeField[] newAttribFields = 
				new FieldsTypeField[_projectFilterSettings.AttributeFields.Length + 1];
			FieldsTypeField field = new FieldsTypeField();
			field.Name = attributeName;
			field.Value = attributeValue;
			newAttribFields[0] = field;
			Array.Copy(
				_projectFilterSettings.AttributeFields, 0,
				newAttribFields, 1,
				_projectFilterSettings.AttributeFields.Length );
			_projectFilterSettings.AttributeFields = newAttribFields;
		}

		/// <summary>
		/// Same prepend as AddAttribute, applied to the text field array.
		/// </summary>
		private void AddTextField(string textFieldName, string textFieldValue)
		{
			FieldsTypeField[] newTextFields = 
				new FieldsTypeField[_projectFilterSettings.TextFields.Length + 1];
			FieldsTypeField field = new FieldsTypeField();
			field.Name = textFieldName;
			field.Value = textFieldValue;
			newTextFields[0] = field;
			Array.Copy(
				_projectFilterSettings.TextFields, 0,
				newTextFields, 1,
				_projectFilterSettings.TextFields.Length );
			_projectFilterSettings.TextFields = newTextFields;
		}

		/// <summary>
		/// Finds a combo by the name set when the rows were built; returns null when no row has
		/// that name.
		/// </summary>
		private ComboBox GetComboBox(string attributeName)
		{
			foreach (Control c in Controls)
			{
				if (c.Name == attributeName + "AttributeComboBox")
				{
					return (ComboBox) c;
				}
			}
			return null;
		}
		
		private TextBox GetTextBox(string textFieldName)
		{
			foreach (Control c in Controls)
			{
				if (c.Name == textFieldName + "TextFieldTextBox")
				{
					return (TextBox) c;
				}
			}
			return null;
		}

		/// <summary>
		/// Loads settings into the controls in two passes: reset every combo to not set and every
		/// text box to empty, then apply stored values, so fields absent from the settings keep no
		/// earlier values. Does nothing until both TM and settings exist.
		/// </summary>
		private void UpdateCombosAndTextBoxes()
		{
			if ((_tm != null) && (_projectFilterSettings != null))
			{
				_updatingCombos = true;
				try
				{

				// first, empty all combos and textboxes
				foreach (AttributeField field in _tm.Attributes)
				{
					ComboBox combo = GetComboBox(field.Name);
					if (combo != null)
					{
						combo.SelectedIndex = 0; // not set
					}
				}
				
				foreach (TextField field in _tm.TextFields)
				{
					TextBox textbox = GetTextBox(field.Name);
					if (textbox != null)
					{
						textbox.Text = String.Empty;
					}
				}

				// then, update the controls from settings
				// attributes
				foreach (FieldsTypeField field in _projectFilterSettings.AttributeFields)
				{
					// A null definition means the stored attribute is not in the TM, which raises
					// an error below.
					AttributeField attribDef = _tm.Attributes[field.Name];
					if (attribDef != null)
					{
						ComboBox combo = GetComboBox(field.Name);
						if (combo != null)
						{
							if (attribDef.PickList.Contains(field.Value))
							{
								// OK, it is in the list
								combo.SelectedItem = field.Value;
							}
							else if (field.Value.IndexOf(',') >= 0)
							{
								// multiple values, add item to the list and select it
								if (!combo.Items.Contains(field.Value))
								{
									// Inserted before the last item so MULTIPLE_VALUES stays at
									// the end; any value with a comma is treated as a multi-value
									// selection.
									combo.Items.Insert(combo.Items.Count-1, field.Value);
								}
								combo.SelectedItem = field.Value;
							}
							else
							{
								// An exception here still resets _updatingCombos in the finally
								// block below.
								throw new Exception( ResourceHelper.GetString(
									typeof(ProjectFilterSettingsControl), 
									"ProjectFilterSettingsControl.Messages.Error.AttributeValueNotInTmDefinition"));
							}
						}
					}
					else
					{
						throw new Exception(ResourceHelper.GetString(
							typeof(ProjectFilterSettingsControl), 
							"ProjectFilterSettingsControl.Messages.Error.AttributeNotInTmDefinition"));
					}
				}

				// text fields
				foreach (FieldsTypeField field in _projectFilterSettings.TextFields)
				{
					TextField textFieldDef = _tm.TextFields[field.Name];
					if (textFieldDef != null)
					{
						TextBox textfield = GetTextBox(field.Name);
						if (textfield != null)
						{
							textfield.Text = field.Value;
						}
					}
					else
					{
						throw new Exception(ResourceHelper.GetString(
							typeof(ProjectFilterSettingsControl), 
							"ProjectFilterSettingsControl.Messages.Error.AttributeValueNotInTmDefinition"));
					}
				}

				}
				finally
				{
					_updatingCombos = false;
				}
			}
		}

#region implementation of SettingsEditorControl
		/// <summary>
		/// Assigning a different TM rebuilds every row; assigning the same instance does nothing.
		/// </summary>
		public override TMDefinition TM
		{
			get
			{
				return _tm;
			}
			set
			{
				if (_tm != value)
				{
					_tm = value;
					OnTMChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// The getter returns the live object that the handlers edit, so callers see later edits.
		/// The setter only reloads values into the existing rows and does not recompute column
		/// widths.
		/// </summary>
		public override object Settings
		{
			get
			{
				return _projectFilterSettings;
			}
			set
			{
				// A value of another type throws InvalidCastException; null makes
				// UpdateCombosAndTextBoxes skip loading.
				_projectFilterSettings = (ProjectFilterSettingsType)value;
				UpdateCombosAndTextBoxes();
			}
		}
#endregion
	}
}
