/*
 * Edits the per-field project values and filter values of a translation memory settings object in
 * a grouped grid. LoadData builds one table row per attribute field and per text field of the TM
 * definition, reading values from the settings' project and filter sections. Committed edits raise
 * RowChanged, which calls Save to rebuild both field arrays from every row; _changingDataSet stops
 * that during loading and saving. A nested cell editor shows a text box or a pick-list combo box
 * depending on the row. Ticking the "same settings" box hides the filter column and makes Save
 * copy project values into the filter values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Resources;
using Garletor.Desktop.Common;
using Garletor.ProjectApi.Settings;

namespace Garletor.Desktop.Studio.Settings
{
	/// <summary>
	/// Rows appear only once both TM and Settings are set, because LoadData fills the table only
	/// when both are non-null.
	/// </summary>
	public class ProjectAndFilterSettingsControl : SettingsEditorControl
	{
		private DataListColumn _nameColumn;
		private DataListColumn _typeColumn;
		private DataListColumn _projectValueColumn;
		private DataListColumn _filterValueColumn;

		/// <summary>
		/// One instance serves each editable column. It picks its inner editor from the current
		/// row's IsAttributeField, so GetCellEditorControl must set _row before CurrentEditor,
		/// GetValue, SetValue, FinishEditing or CancelEditing are used.
		/// </summary>
		class ProjectFilterSettingsCellEditor : IDataListCellEditor
		{
			private DataList.DefaultCellEditor _textFieldEditor;
			private ComboBoxCellEditor _attributeFieldEditor;
			private ICellDataFormatter _dataFormatter;
			private ICellDataParser _dataParser;
			private ProjectAndFilterSettingsControl _projectAndFilterSettingsControl;
			private DataListRow _row;
			private DataListColumn _column;

			public event DataListSaveDataEventHandler SaveData;

			/// <summary>
			/// The "not set" item stands for DBNull in the combo box. The "multiple values" item is
			/// always the last entry and opens the pick dialog when chosen.
			/// </summary>
			private string _notSetString = ResourceHelper.GetString(typeof(ProjectFilterSettingsControl), "ProjectFilterSettingsControl.AttributeComboBox.NotSet");
			private string _multipleValuesString = ResourceHelper.GetString(typeof(ProjectFilterSettingsControl), "ProjectFilterSettingsControl.AttributeComboBox.MultipleValues");

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="projectAndFilterSettingsControl">The control that contains the cell editor.</param>
			public ProjectFilterSettingsCellEditor(ProjectAndFilterSettingsControl projectAndFilterSettingsControl)
			{
				_projectAndFilterSettingsControl = projectAndFilterSettingsControl;

				_textFieldEditor = new DataList.DefaultCellEditor();

				_attributeFieldEditor = new ComboBoxCellEditor();
				_attributeFieldEditor.ComboBox.SelectedIndexChanged += new EventHandler(AttributeFieldEditor_SelectedIndexChanged);


				this.DataFormatter = new DataList.DefaultCellDataFormatter();
				this.DataParser = new DataList.DefaultCellDataParser();
			}

			public Control GetCellEditorControl(DataList list, DataListRow row, DataListColumn column, object data)
			{
				_row = row;
				_column = column;

				// Items are built in this order: "not set", the pick list, any stored project or
				// filter value missing from the pick list, then the "multiple values" sentinel.
				// The selection handler depends on the sentinel being last, because it inserts new
				// values at Count - 1.
				if (this.IsAttributeField)
				{
					_attributeFieldEditor.ComboBox.Items.Clear();
					_attributeFieldEditor.ComboBox.Items.Add(_notSetString);
					foreach (string value in _projectAndFilterSettingsControl.TM.Attributes[this.FieldName].PickList)
					{
						_attributeFieldEditor.ComboBox.Items.Add(value);
					}

					// Both the project and the filter values are added, whichever column is being
					// edited, so that a value from the dialog can still be selected when the cell
					// is reopened.
					if (!_row.DataObject.DataRow.IsNull("ProjectValue"))
					{
						string projectValue = (string)_row.DataObject.DataRow["ProjectValue"];
						if (!_attributeFieldEditor.ComboBox.Items.Contains(projectValue))
						{
							_attributeFieldEditor.ComboBox.Items.Add(projectValue);
						}
					}

					if (!_row.DataObject.DataRow.IsNull("FilterValue"))
					{
						string filterValue = (string)_row.DataObject.DataRow["FilterValue"];
						if (!_attributeFieldEditor.ComboBox.Items.Contains(filterValue))
						{
							_attributeFieldEditor.ComboBox.Items.Add(filterValue);
						}
					}

					_attributeFieldEditor.ComboBox.Items.Add(_multipleValuesString);
				}

				// The inner control is fetched before SetValue, so the combo box items are already
				// in place when the value is selected.
				Control controlResult = CurrentEditor.GetCellEditorControl(list, row, column, data);

				this.SetValue(data);

				return controlResult;
			}

		    public bool IsAttributeField
            {
                // LoadData always stores true or false here. Text rows get the plain text editor
                // and attribute rows get the combo box.
                get { return Convert.ToBoolean(_row.DataObject.DataRow["IsAttributeField"]); }
            }

		    public string FieldName
            {
	            get {return (string)_row.DataObject.DataRow["Name"]; }
            }
		
			public IDataListCellEditor CurrentEditor
			{
				get
                {
					if (!IsAttributeField)
					{
						return _textFieldEditor;
					}
					else
					{
						return _attributeFieldEditor;
					}
				}
			}

			public ICellDataFormatter DataFormatter
			{
				get {return _dataFormatter;}
				set {_dataFormatter = value;}
			}

			public ICellDataParser DataParser
			{
				get {return _dataParser;}
				set {_dataParser = value;}
			}

			public virtual bool FinishEditing()
			{
				return CurrentEditor.FinishEditing();
			}
		    /// <summary>
		    /// Maps the editor's value back to a table value. The "not set" item becomes DBNull,
		    /// and blank text in a text row becomes DBNull; for example "  " gives DBNull.
		    /// Non-blank text is returned untrimmed, e.g. " abc ", and Save trims it later.
		    /// </summary>
		    public object GetValue()
			{
				object returnValue = CurrentEditor.GetValue();
				
                if (IsAttributeField)
				{
					if ((string)returnValue == _notSetString)
					{
						returnValue = DBNull.Value;
					}
				}
				else
				{
					string text = returnValue.ToString().Trim();
					if (text == String.Empty)
					{
						return DBNull.Value;
					}
				}

				return returnValue;
			}

		    /// <summary>
		    /// The combo box has no null entry, so DBNull in an attribute row selects the "not set"
		    /// item. Text rows pass the data through unchanged.
		    /// </summary>
		    public void SetValue(object data)
		    {
		        if (IsAttributeField && data == DBNull.Value)
		        {
		            _attributeFieldEditor.SetValue(_notSetString);
		        }
		        else
		        {
		            CurrentEditor.SetValue(data);
		        }
		    }

		    public void CancelEditing()
			{
				CurrentEditor.CancelEditing();
			}

			/// <summary>
			/// On OK, a value not already listed is inserted just before the sentinel and then
			/// selected. On cancel, the selection goes back to the cell's stored value or to "not
			/// set". Either new selection raises this event again, but it is not the sentinel, so
			/// the dialog does not reopen.
			/// </summary>
			private void AttributeFieldEditor_SelectedIndexChanged(object sender, EventArgs e)
			{
				// handle multiple value dialog
				if (_attributeFieldEditor.ComboBox.SelectedItem.ToString() == _multipleValuesString)
				{
					// The edited column's DataMember (ProjectValue or FilterValue) decides which
					// stored value is restored on cancel. Both were added to the items by
					// GetCellEditorControl.
					string columnName = _column.DataMember;
					string fieldValue = _row.DataObject.DataRow.IsNull(columnName) ? null : (string)_row.DataObject.DataRow[columnName];
					string fieldName = (string)_row.DataObject.DataRow["Name"];
				
					using (PickMultipleValuesDialog dialog = new PickMultipleValuesDialog())
					{
						dialog.AttributeField = _projectAndFilterSettingsControl.TM.Attributes[fieldName];
						if (DialogResult.OK == dialog.ShowDialog(_attributeFieldEditor.ComboBox.FindForm()))
						{
							string value = dialog.Value;
							if (!_attributeFieldEditor.ComboBox.Items.Contains(value))
							{
								_attributeFieldEditor.ComboBox.Items.Insert(_attributeFieldEditor.ComboBox.Items.Count - 1, value);
							}

							_attributeFieldEditor.ComboBox.SelectedItem = value;

                        }
                        else
						{
							_attributeFieldEditor.ComboBox.SelectedItem = fieldValue != null ? fieldValue : this._notSetString;
						}
					}
				}
			}
		}

		/// <summary>
		/// Draws the group header rows. The grid is grouped by the IsAttributeField column, so
		/// group.Value is that boolean, and true selects the attribute-fields caption.
		/// </summary>
		class FieldGroupRenderer : IDataListGroupRenderer
		{
			private static Color _backColor = Color.FromArgb(212, 208, 200);
			private static Color _textColor = Color.FromArgb(172, 168, 153);
			private static string _attributeFieldsString = ResourceHelper.GetString("ProjectAndFilterSettingsControl.AttributeFields");
			private static string _textFieldsString = ResourceHelper.GetString("ProjectAndFilterSettingsControl.TextFields");

			private DataList _list;
			private Font _font;
			private int textSpacing = 3;

			public FieldGroupRenderer(DataList list)
			{
				_list = list;
				_font = FontUtil.DeriveFont(_list.Font, FontStyle.Bold);
			}
			
			public virtual void DrawGroup(DataList list, DataListGroup group, Graphics g, Rectangle r, bool pressed)
			{
				using (Brush b = new SolidBrush(_backColor))
				{
					g.FillRectangle(b, r);
				}

				string text = Convert.ToBoolean(group.Value) ? _attributeFieldsString : _textFieldsString;
				// The caption is vertically centred. For a 20-pixel row and 14-pixel text, it is
				// drawn 3 pixels below r.Y.
				SizeF textSize = g.MeasureString(text, list.Font);

				using (Brush b = new SolidBrush(_textColor))
				{
					g.DrawString(text, _font, b, r.X + textSpacing, r.Y + (r.Height - textSize.Height) * .5f);
				}
			}

		    public Rectangle ButtonBounds
            {
                get { return new Rectangle(0, 0, 0, 0); }
            }
        }


		private TranslationMemorySettings _translationMemorySettings;
		private TMDefinition _tm;
		private DataSet _dataSet;
		/// <summary>
		/// True while LoadData or Save is changing the table, so that RowChanged does not start a
		/// nested Save.
		/// </summary>
		private bool _changingDataSet;
		private DataList _dataList;
		private CheckBox _sameProjectAndFilterSettingsCheckBox;
		private System.ComponentModel.Container components;

        public ProjectAndFilterSettingsControl()
		{
			// InitializeComponent must run first, because Init adds columns to the _dataList it
			// creates.
			InitializeComponent();
			Init();
		}
        

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectAndFilterSettingsControl));
            Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer defaultTrailingColumnRenderer1 = new Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer();
            this._dataList = new Garletor.Desktop.Common.DataList();
            this._sameProjectAndFilterSettingsCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // _dataList
            // 
            resources.ApplyResources(this._dataList, "_dataList");
            this._dataList.AutoGenerateColumns = false;
            this._dataList.BackColor = System.Drawing.Color.White;
            this._dataList.CanManageViews = false;
            this._dataList.CanSort = false;
            this._dataList.EditAction = Garletor.Desktop.Common.EditAction.None;
            this._dataList.GridLines = true;
            this._dataList.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this._dataList.HeaderMenu = false;
            this._dataList.HoldPopupUntilPermanentSelectionChange = false;
            this._dataList.Name = "_dataList";
            this._dataList.ShouldDrawFocusRectangle = true;
            this._dataList.ShowFilterControl = false;
            this._dataList.ShowHeader = true;
            this._dataList.SortOrder = System.Windows.Forms.SortOrder.Descending;
            this._dataList.StatusMessenger = null;
            defaultTrailingColumnRenderer1.Flat = false;
            this._dataList.TrailingColumnRenderer = defaultTrailingColumnRenderer1;
            this._dataList.Leave += new System.EventHandler(this._dataList_Leave);
            // 
            // _sameProjectAndFilterSettingsCheckBox
            // 
            resources.ApplyResources(this._sameProjectAndFilterSettingsCheckBox, "_sameProjectAndFilterSettingsCheckBox");
            this._sameProjectAndFilterSettingsCheckBox.Name = "_sameProjectAndFilterSettingsCheckBox";
            this._sameProjectAndFilterSettingsCheckBox.CheckedChanged += new System.EventHandler(this._sameProjectAndFilterSettingsCheckBox_CheckedChanged);
            // 
            // ProjectAndFilterSettingsControl
            // 
            this.Controls.Add(this._sameProjectAndFilterSettingsCheckBox);
            this.Controls.Add(this._dataList);
            this.Name = "ProjectAndFilterSettingsControl";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }


		/// <summary>
		/// Builds the backing table with the four column names that the cell editor, LoadData and
		/// Save read by string.
		/// </summary>
		private void Init()
		{
			// create DataSet
			DataTable dataTable = new DataTable();
			
            dataTable.Columns.Add(new DataColumn("Name", typeof(string)));
			dataTable.Columns.Add(new DataColumn("IsAttributeField", typeof(bool)));
			dataTable.Columns.Add(new DataColumn("ProjectValue", typeof(string)));
			dataTable.Columns.Add(new DataColumn("FilterValue", typeof(string)));
			
			_dataSet = new DataSet();
			_dataSet.Tables.Add(dataTable);

			// Each committed row change saves at once, unless _changingDataSet is set.
			dataTable.RowChanged += new DataRowChangeEventHandler(dataTable_RowChanged);

			// Set the columns and their properties
			_nameColumn = new DataListColumn();
			_nameColumn.Name = ResourceHelper.GetString("ProjectAndFilterSettingsControl.NameColumn");
			_nameColumn.DataMember = "Name";
			_nameColumn.Groupable = false;
			_nameColumn.Editable = false;
			// This width matches the 80 pixels that AutoSizeColumns subtracts before it shares out
			// the rest.
			_nameColumn.Width = 80;

			((DataList.DefaultCellRenderer)_nameColumn.CellRenderer).Font = FontUtil.DeriveFont(this.Font, FontStyle.Bold);


			_typeColumn = new DataListColumn();
			_typeColumn.Name = ResourceHelper.GetString("ProjectAndFilterSettingsControl.TypeColumn");
			_typeColumn.DataMember = "IsAttributeField";
			_typeColumn.Groupable = true;
			_typeColumn.Editable = false;

			((DataList.DefaultCellRenderer)_typeColumn.CellRenderer).DataFormatter = new BooleanCellDataFormatter
				(
				ResourceHelper.GetString("ProjectAndFilterSettingsControl.TypeColumn.AttributeField"),
				ResourceHelper.GetString("ProjectAndFilterSettingsControl.TypeColumn.TextField")	
				);
			// The type column is hidden and is used only as the grouping column.
			_typeColumn.Visible = false;

			
			_projectValueColumn = new DataListColumn();
			_projectValueColumn.Name = ResourceHelper.GetString("ProjectAndFilterSettingsControl.ProjectValueColumn");
			_projectValueColumn.DataMember = "ProjectValue";
			_projectValueColumn.Groupable = false;
			_projectValueColumn.Editable = true;

			// Each value column gets its own editor instance, because an editor keeps the row and
			// column it is editing.
			_projectValueColumn.CellEditor = new ProjectFilterSettingsCellEditor(this);
			((DataList.DefaultCellRenderer)_projectValueColumn.CellRenderer).DataFormatter = new DBNullCellDataFormatter(ResourceHelper.GetString(typeof(ProjectFilterSettingsControl), "ProjectFilterSettingsControl.AttributeComboBox.NotSet"));

			
			_filterValueColumn = new DataListColumn();
			_filterValueColumn.Name = ResourceHelper.GetString("ProjectAndFilterSettingsControl.FilterValueColumn");			
			_filterValueColumn.DataMember = "FilterValue";
			_filterValueColumn.Groupable = false;
			_filterValueColumn.Editable = true;

			_filterValueColumn.CellEditor = new ProjectFilterSettingsCellEditor(this);
			((DataList.DefaultCellRenderer)_filterValueColumn.CellRenderer).DataFormatter = new DBNullCellDataFormatter(ResourceHelper.GetString(typeof(ProjectFilterSettingsControl), "ProjectFilterSettingsControl.AttributeComboBox.NotSet"));

			_dataList.Columns.AddRange(new DataListColumn[]{_nameColumn, _typeColumn, _projectValueColumn, _filterValueColumn});
			
			// set the column group renderer
			FieldGroupRenderer fieldGroupRenderer = new FieldGroupRenderer(_dataList);
			// One renderer instance is shared by all four columns.
			foreach (DataListColumn column in _dataList.Columns)
			{
				column.GroupRenderer = fieldGroupRenderer;
			}

			// group by the field type
			_dataList.GroupColumn = _typeColumn;
			_typeColumn.Groupable = false;
		}

		#endregion

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			AutoSizeColumns();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			AutoSizeColumns();
		}

		private object GetAttributeFieldValue(string name, ProjectFilterSettingsType projectFilterSettingsType)
		{
			// Attribute and text values come from separate arrays, so the same name can have a
			// value in each.
			return GetFieldValue(name, projectFilterSettingsType.AttributeFields);
		}

		private object GetTextFieldValue(string name, ProjectFilterSettingsType projectFilterSettingsType)
		{
			return GetFieldValue(name, projectFilterSettingsType.TextFields);
		}

		/// <summary>
		/// Linear search by exact name, where the first match wins. A name that is not present
		/// gives DBNull, which the grid shows as "not set".
		/// </summary>
		private object GetFieldValue(string name, FieldsTypeField[] fields)
		{
			foreach (FieldsTypeField field in fields)
			{
				if (field.Name == name)
				{
					return field.Value;
				}
			}

			return DBNull.Value;
		}

		#region Public Properties

		/// <summary>
		/// Reassigning the same definition does not reload; a different one rebuilds all rows.
		/// </summary>
		public override TMDefinition TM
		{
			get {return _tm;}
			set 
			{
				if (_tm != value)
				{
					_tm = value;
					LoadData();
				}
			}
		}

		/// <summary>
		/// The getter commits any open cell through HasChanges and saves before returning the same
		/// settings object, now updated. The setter always reloads, even for the same object.
		/// </summary>
		public override object Settings
		{
			get
			{
				if (this.HasChanges)
				{
					Save();
				}

				return _translationMemorySettings;
			}

			set
			{
				_translationMemorySettings = (TranslationMemorySettings) value;
				LoadData();
			}
		}


		/// <summary>
		/// The setter finishes editing first, so an open cell is committed before its column is
		/// hidden. If Checked really changes, CheckedChanged re-enters this setter and then calls
		/// Save, even during LoadData.
		/// </summary>
		public bool SameProjectAndFilterSettings
		{
			get {return _sameProjectAndFilterSettingsCheckBox.Checked;}
			set 
			{
				_dataList.FinishEditing();
				_sameProjectAndFilterSettingsCheckBox.Checked = value;
				// The header is shown only while both value columns are visible.
				_filterValueColumn.Visible = _dataList.ShowHeader = !value;
				AutoSizeColumns();
			}
		}
		#endregion


		#region private methods

		/// <summary>
		/// The null check lets this run from OnResize before Init has created the columns. Example:
		/// with a 480-pixel body, a single column gets 400, or each of the two gets 200.
		/// </summary>
		private void AutoSizeColumns()
		{
			if (_projectValueColumn != null && _filterValueColumn != null && _dataList != null)
			{
				if (SameProjectAndFilterSettings)
				{
					_projectValueColumn.Width = _dataList.Body.Width - 80;
				}
				else
				{
					_projectValueColumn.Width = _filterValueColumn.Width = (_dataList.Body.Width - 80) / 2;
				}
			}
		}        
		/// <summary>
		/// Detaching the data source before clearing keeps the grid off the table while rows are
		/// rebuilt. Attribute rows are added before text rows.
		/// </summary>
		private void LoadData()
		{
			_changingDataSet = true;
			_dataList.DataSource = null;
			
			_dataSet.Tables[0].Rows.Clear();

			// add rows to data set from TranslationMemorySettings and TranslationMemoryDefinition
			if (_tm != null && _translationMemorySettings != null)
			{
				// attribute fields
				foreach (AttributeField attributeField in TM.Attributes)
				{
					DataRow row = _dataSet.Tables[0].NewRow();
					row["Name"] = attributeField.Name;
					row["IsAttributeField"] = true;
					row["ProjectValue"] = GetAttributeFieldValue(attributeField.Name, _translationMemorySettings.ProjectSettings);
					row["FilterValue"] = GetAttributeFieldValue(attributeField.Name, _translationMemorySettings.FilterSettings);
					_dataSet.Tables[0].Rows.Add(row);
				}

				// text field
				foreach (TextField textField in TM.TextFields)
				{
					DataRow row = _dataSet.Tables[0].NewRow();
					row["Name"] = textField.Name;
					row["IsAttributeField"] = false;
					row["ProjectValue"] = GetTextFieldValue(textField.Name, _translationMemorySettings.ProjectSettings);
					row["FilterValue"] = GetTextFieldValue(textField.Name, _translationMemorySettings.FilterSettings);
					_dataSet.Tables[0].Rows.Add(row);
				}

				// check to see if project and file filter settings are the same
				if (ArrayUtil.Equals(_translationMemorySettings.ProjectSettings.AttributeFields, _translationMemorySettings.FilterSettings.AttributeFields)
					&& ArrayUtil.Equals(_translationMemorySettings.ProjectSettings.TextFields, _translationMemorySettings.FilterSettings.TextFields))
				{
					SameProjectAndFilterSettings = true;
				}
				else
				{
					SameProjectAndFilterSettings = false;
				}
			}

			// Accepting changes makes a freshly loaded table report no changes to HasChanges.
			_dataSet.Tables[0].AcceptChanges();
			_dataList.DataSource = _dataSet.Tables[0];
			_dataList.ExpandAllGroups();

			_changingDataSet = false;
		}

		/// <summary>
		/// Rebuilds the project and filter arrays from every row. Null attribute values and blank
		/// text values are left out. The previous flag value is restored rather than cleared, so a
		/// call during LoadData keeps RowChanged suppressed. Changes are not accepted here, so once
		/// edited, HasChanges stays true and each Settings read saves again.
		/// </summary>
		private void Save()
		{
			bool wasChangingDataSet = _changingDataSet;
			_changingDataSet = true;
			ArrayList projectAttributeList = new ArrayList();
			ArrayList projectTextList = new ArrayList();
			ArrayList filterAttributeList = new ArrayList();
			ArrayList filterTextList = new ArrayList();

			foreach (DataRow row in _dataSet.Tables[0].Rows)
			{
				if (Convert.ToBoolean(row["IsAttributeField"]))
				{
					// attribute field specific code
					if (!row.IsNull("ProjectValue"))
					{
						FieldsTypeField projectField = new FieldsTypeField();
						projectField.Name = (string)row["Name"];
						projectField.Value = (string)row["ProjectValue"];
						projectAttributeList.Add(projectField);
					}
					// When the settings are the same, the hidden filter cell is overwritten with
					// the project value. This keeps the table in line with the cloned filter
					// arrays built below.
					if (!SameProjectAndFilterSettings)
					{
						if (!row.IsNull("FilterValue"))
						{
							FieldsTypeField filterField = new FieldsTypeField();
							filterField.Name = (string)row["Name"];
							filterField.Value = (string)row["FilterValue"];								
							filterAttributeList.Add(filterField);
						}
					}
					else
					{
						// need to keep DataSet and TranslationMemorySettings consistent
						row["FilterValue"] = !row.IsNull("ProjectValue") ? row["ProjectValue"] : DBNull.Value;
					}
				}
				else
				{
					// text field specific code
					string text = row["ProjectValue"].ToString().Trim();
					if (text != String.Empty)
					{
						FieldsTypeField projectField = new FieldsTypeField();
						projectField.Name = (string)row["Name"];
						projectField.Value = text;
						projectTextList.Add(projectField);
					}
					
					if (!this.SameProjectAndFilterSettings)
					{
						text = row["FilterValue"].ToString().Trim();
						if (text != String.Empty)
						{
							FieldsTypeField filterField = new FieldsTypeField();
							filterField.Name = (string)row["Name"];
							filterField.Value = text;					
							filterTextList.Add(filterField);
						}
					}
					else
					{
						// need to keep DataSet and TranslationMemorySettings consistent
						row["FilterValue"] = !row.IsNull("ProjectValue") ? row["ProjectValue"] : DBNull.Value;
					}
				}
			}

			TranslationMemorySettingsProjectSettings projectSettings = new TranslationMemorySettingsProjectSettings();
			projectSettings.AttributeFields = (FieldsTypeField[])projectAttributeList.ToArray(typeof(FieldsTypeField));
			projectSettings.TextFields = (FieldsTypeField[])projectTextList.ToArray(typeof(FieldsTypeField));

			TranslationMemorySettingsFilterSettings filterSettings = new TranslationMemorySettingsFilterSettings();
			// When the settings are the same, the filter arrays are clones of the project arrays,
			// not the row FilterValues that were collected.
			if (!this.SameProjectAndFilterSettings)
			{
				filterSettings.AttributeFields = (FieldsTypeField[])filterAttributeList.ToArray(typeof(FieldsTypeField));
				filterSettings.TextFields = (FieldsTypeField[])filterTextList.ToArray(typeof(FieldsTypeField));
			}
			else
			{
				filterSettings.AttributeFields = (FieldsTypeField[])ArrayUtil.Clone(projectSettings.AttributeFields);
				filterSettings.TextFields = (FieldsTypeField[])ArrayUtil.Clone(projectSettings.TextFields);
			}

			// Both section objects are replaced on the settings instance held by this control.
			_translationMemorySettings.ProjectSettings = projectSettings;
			_translationMemorySettings.FilterSettings = filterSettings;
			_changingDataSet = wasChangingDataSet;
		}

		#endregion


		#region private events

		/// <summary>
		/// Every committed edit made by the user rewrites the settings object straight away.
		/// </summary>
		private void dataTable_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			if (!_changingDataSet)
			{
				Save();
			}
		}

		/// <summary>
		/// Re-applies the checkbox state to the columns, then writes the new shared or separate
		/// state into the settings.
		/// </summary>
		private void _sameProjectAndFilterSettingsCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			SameProjectAndFilterSettings = _sameProjectAndFilterSettingsCheckBox.Checked;
			Save();
		}
		
		/// <summary>
		/// Leaving the grid commits any open cell, which raises RowChanged and so saves it.
		/// </summary>
		private void _dataList_Leave(object sender, EventArgs e)
		{
			_dataList.FinishEditing();
		}

		#endregion

		/// <summary>
		/// Commits the open cell first, so a pending edit counts as a change.
		/// </summary>
		public bool HasChanges
		{
			get
			{
				_dataList.FinishEditing();
				return _dataSet.HasChanges();
			}
		}

		/// <summary>
		/// Write-only. Turns off editing of both value columns and the checkbox together.
		/// </summary>
		public bool ReadOnly
		{
			set
			{
				_projectValueColumn.Editable = _filterValueColumn.Editable = _sameProjectAndFilterSettingsCheckBox.Enabled = !value;
			}
		}		
	}
}
