using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// A grid of rows bound to a list of objects or a DataTable, one line per row, with columns
	/// showing data members. Rows are sorted by SortColumn (header click when CanSort), grouped by
	/// GroupColumn (each group can be expanded and collapsed), filtered by Filter, and may have
	/// child rows (ChildRowDataProvider). Rows are selected by click, Ctrl/Shift-click and the
	/// keyboard; check boxes, in-place editing (EditAction) and the default action (double click
	/// or Enter) raise their events.
	/// </summary>
	public partial class DataList : UserControl
	{
		private readonly DataListColumnCollection _columns;
		internal readonly List<DataListColumn> _allColumns = new List<DataListColumn>();
		private readonly DataListRowCollection _rows;
		private readonly DataListSelectedRowCollection _selectedRows;
		private readonly List<DataListGroup> _groups = new List<DataListGroup>();
		private readonly List<object> _lines = new List<object>();
		private readonly Dictionary<object, bool> _groupExpanded = new Dictionary<object, bool>();
		private readonly BodyControl _body;
		private readonly VScrollBar _vScroll = new VScrollBar();
		private readonly HScrollBar _hScroll = new HScrollBar();
		private object _dataSource;
		private DataListColumn _sortColumn;
		private SortOrder _sortOrder = SortOrder.Ascending;
		private DataListColumn _groupColumn;
		private IDataListRowFilter _filter;
		private IDataListRowFormatter _rowFormatter;
		private SelectionMode _selectionMode = SelectionMode.MultiExtended;
		private int _headerHeight = 20;
		private int _rowHeight;
		private bool _showHeader = true;
		private bool _showCheckBox;
		private int _updateCount;
		private bool _loading;
		private DataListRow _focusRow;
		private DataListRow _anchorRow;
		private UIStateCollection _uiStates;
		private readonly List<ComboBox> _uiStateBoxes = new List<ComboBox>();
		private bool _showingUIStates;
		private EditState _editing;

		public event DataListEventHandler SelectedRowsChanged;
		public event DataListEventHandler PermanentSelectedRowsChanged;
		public event DataListEventHandler RowsDragged;
		public event DataListRowEventHandler CheckedChanged;
		public event EventHandler DefaultAction;

		public DataList()
		{
			_columns = new DataListColumnCollection(this);
			_rows = new DataListRowCollection(this);
			_selectedRows = new DataListSelectedRowCollection(this);
			_rowFormatter = new DefaultRowFormatter(this);
			TrailingColumnRenderer = new DefaultTrailingColumnRenderer();
			// Rows are at least 18 pixels high, and 4 pixels taller than the font.
			_rowHeight = Math.Max(18, Font.Height + 4);
			BackColor = SystemColors.Window;
			_body = new BodyControl(this);
			_body.Dock = DockStyle.Fill;
			_vScroll.Dock = DockStyle.Right;
			_vScroll.Visible = false;
			_vScroll.ValueChanged += delegate { _body.Invalidate(); };
			_hScroll.Dock = DockStyle.Bottom;
			_hScroll.Visible = false;
			_hScroll.ValueChanged += delegate { _body.Invalidate(); };
			Controls.Add(_body);
			Controls.Add(_vScroll);
			Controls.Add(_hScroll);
		}

		#region Properties

		/// <summary>The control the rows (and header) are drawn in.</summary>
		[Browsable(false)]
		public Control Body { get { return _body; } }

		public DataListColumnCollection Columns { get { return _columns; } }
		[Browsable(false)]
		public DataListRowCollection Rows { get { return _rows; } }
		[Browsable(false)]
		public DataListSelectedRowCollection SelectedRows { get { return _selectedRows; } }
		[Browsable(false)]
		public DataListGroup[] Groups { get { return _groups.ToArray(); } }

		/// <summary>An IEnumerable of objects, a DataTable, a DataView or an IListSource; null shows no rows.</summary>
		[DefaultValue(null), AttributeProvider(typeof(IListSource))]
		public object DataSource
		{
			get { return _dataSource; }
			set
			{
				// The old collection must be unhooked first, or its changes would still reload
				// this list.
				CollectionWithEvents old = _dataSource as CollectionWithEvents;
				if (old != null)
					old.Changed -= new EventHandler(DataSource_Changed);
				_dataSource = value;
				CollectionWithEvents now = value as CollectionWithEvents;
				if (now != null)
					now.Changed += new EventHandler(DataSource_Changed);
				// Binding the loaded rows ends loading, as StopLoading does.
				_loading = false;
				Reload();
			}
		}

		[DefaultValue(false)] public bool AutoGenerateColumns { get; set; }
		[DefaultValue(true)] public bool CanSort { get; set; } = true;
		[DefaultValue(true)] public bool CanGroup { get; set; } = true;
		[DefaultValue(false)] public bool CanFilter { get; set; }
		[DefaultValue(true)] public bool CanManageViews { get; set; } = true;
		[DefaultValue(false)] public bool ShowFilterControl { get; set; }
		[DefaultValue(true)] public bool HeaderMenu { get; set; } = true;
		[DefaultValue(false)] public bool HoldPopupUntilPermanentSelectionChange { get; set; }
		[DefaultValue(true)] public bool ShouldDrawFocusRectangle { get; set; } = true;
		[DefaultValue(false)] public bool GridLines { get; set; }
		public Color GridLinesColor { get; set; } = Color.FromArgb(212, 208, 200);
		[DefaultValue(EditAction.DoubleClick)] public EditAction EditAction { get; set; } = EditAction.DoubleClick;
		[DefaultValue(null)] public IStatusMessenger StatusMessenger { get; set; }
		[DefaultValue(null)] public string SumFormat { get; set; }
		[DefaultValue(null)] public string NoSelectionSumFormat { get; set; }
		[DefaultValue(null)] public string UniqueName { get; set; }
		[DefaultValue(null)] public IDataListTrailingColumnRenderer TrailingColumnRenderer { get; set; }
		[DefaultValue(null)] public IDataListChildRowDataProvider ChildRowDataProvider { get; set; }
		[DefaultValue(CheckBoxType.CheckBox)] public CheckBoxType CheckBoxType { get; set; }
		[DefaultValue(null)] public DataListColumn CheckBoxColumn { get; set; }
		[DefaultValue(null)] public string CheckBoxEnabledDataMember { get; set; }

		private string _checkBoxDataMember;
		/// <summary>The boolean data member the row check boxes show and set.</summary>
		[DefaultValue(null)]
		public string CheckBoxDataMember
		{
			get { return _checkBoxDataMember; }
			set { _checkBoxDataMember = value; Reload(); }
		}

		[DefaultValue(false)]
		public bool ShowCheckBox
		{
			get { return _showCheckBox; }
			set { _showCheckBox = value; _body.Invalidate(); }
		}

		private bool _stretchLastColumn;
		[DefaultValue(false)]
		public bool StretchLastColumn
		{
			get { return _stretchLastColumn; }
			set { _stretchLastColumn = value; UpdateColumnWidths(); }
		}

		[DefaultValue(SelectionMode.MultiExtended)]
		public SelectionMode SelectionMode
		{
			get { return _selectionMode; }
			set
			{
				_selectionMode = value;
				if (value == SelectionMode.None)
					_selectedRows.Clear();
			}
		}

		[DefaultValue(true)]
		public bool ShowHeader
		{
			get { return _showHeader; }
			set { _showHeader = value; UpdateScrollBars(); _body.Invalidate(); }
		}

		[DefaultValue(20)]
		public int HeaderHeight
		{
			get { return _headerHeight; }
			set { _headerHeight = value; UpdateScrollBars(); _body.Invalidate(); }
		}

		[Browsable(false)]
		public int RowHeight
		{
			get { return _rowHeight; }
			set { _rowHeight = value; UpdateScrollBars(); _body.Invalidate(); }
		}

		[DefaultValue(null)]
		public IDataListRowFormatter RowFormatter
		{
			get { return _rowFormatter; }
			// Null restores the default formatter, so _rowFormatter is never null.
			set { _rowFormatter = value ?? new DefaultRowFormatter(this); _body.Invalidate(); }
		}

		/// <summary>Rows the filter refuses are hidden.</summary>
		[DefaultValue(null)]
		public IDataListRowFilter Filter
		{
			get { return _filter; }
			set { _filter = value; Arrange(); }
		}

		[DefaultValue(null)]
		public DataListColumn SortColumn
		{
			get { return _sortColumn; }
			set { _sortColumn = value; Arrange(); }
		}

		[DefaultValue(SortOrder.Ascending)]
		public SortOrder SortOrder
		{
			get { return _sortOrder; }
			set { _sortOrder = value; Arrange(); }
		}

		/// <summary>Rows with the same value in this column are shown under one group line.</summary>
		[DefaultValue(null)]
		public DataListColumn GroupColumn
		{
			get { return _groupColumn; }
			// Stored expanded states belong to the old column's values, so they are dropped.
			set { _groupColumn = value; _groupExpanded.Clear(); Arrange(); }
		}

		#endregion

		#region Loading

		public void BeginUpdate()
		{
			_updateCount++;
		}

		public void EndUpdate()
		{
			// An EndUpdate without a matching BeginUpdate is ignored, so the count never goes
			// below zero.
			if (_updateCount > 0 && --_updateCount == 0)
			{
				UpdateColumnWidths();
				Arrange();
			}
		}

		/// <summary>Whether the rows are being loaded (between StartLoading and StopLoading or a DataSource set).</summary>
		public bool IsLoading
		{
			get { return _loading; }
		}

		/// <summary>Shows that the rows are being loaded until StopLoading or a DataSource set.</summary>
		public void StartLoading()
		{
			_loading = true;
			_body.Invalidate();
		}

		public void StopLoading()
		{
			_loading = false;
			_body.Invalidate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Unhooking here keeps a longer-lived collection from holding on to the disposed
				// control through the event handler.
				CollectionWithEvents items = _dataSource as CollectionWithEvents;
				if (items != null)
					items.Changed -= new EventHandler(DataSource_Changed);
			}
			base.Dispose(disposing);
		}

		private void DataSource_Changed(object sender, EventArgs e)
		{
			Reload();
		}

		private IEnumerable GetItems()
		{
			object source = _dataSource;
			if (source is IListSource)
				source = ((IListSource)source).GetList();
			if (source is DataTable)
				source = ((DataTable)source).DefaultView;
			IEnumerable items = source as IEnumerable;
			// A string is an IEnumerable of chars, so it is treated as no rows rather than one row
			// per character.
			if (items == null || source is string)
				return new object[0];
			return items;
		}

		/// <summary>Builds the rows again from DataSource, keeping the selection and checks of objects still there.</summary>
		public void Reload()
		{
			// Only the first row for each object is remembered, so if an object appears twice in
			// DataSource, only the first copy's selection and check carry over. Rows whose object
			// is null never carry anything over.
			CancelEditing();
			Dictionary<object, DataListRow> old = new Dictionary<object, DataListRow>();
			foreach (DataListRow r in _rows._rows)
			{
				object key = r.DataObject.Obj;
				if (key != null && !old.ContainsKey(key))
					old[key] = r;
			}
			bool hadSelection = _selectedRows.Count > 0;
			List<DataListRow> selected = new List<DataListRow>();
			_rows._rows.Clear();
			foreach (object item in GetItems())
			{
				DataListRow row = new DataListRow(this, item, null);
				object key = row.DataObject.Obj;
				DataListRow before;
				if (key != null && old.TryGetValue(key, out before))
				{
					if (before.Selected)
					{
						row.SetSelectedSilently(true);
						selected.Add(row);
					}
					// When CheckBoxDataMember is set, the data member holds the check state, so
					// the old row's check is not copied.
					if (CheckBoxDataMember == null && before.Checked)
						row.SetCheckedSilently(true);
				}
				row._order = _rows._rows.Count;
				_rows._rows.Add(row);
			}
			// Columns are generated only once, from the first row's DataRow columns or object
			// properties, and only while the list has no columns.
			if (AutoGenerateColumns && _columns.Count == 0 && _rows.Count > 0)
				GenerateColumns();
			// The carried-over rows are already flagged as selected; this rebuilds the collection
			// from them. Selection events are raised once, below, and only if there was a
			// selection before or there is one now.
			_selectedRows.ClearSilently(null);
			foreach (DataListRow r in selected)
				_selectedRows.Update(r);
			_focusRow = _anchorRow = selected.Count > 0 ? selected[0] : null;
			Arrange();
			if (hadSelection || selected.Count > 0)
				OnSelectionChanged();
		}

		private void GenerateColumns()
		{
			DataRow dr = _rows[0].DataObject.DataRow;
			BeginUpdate();
			if (dr != null)
			{
				foreach (DataColumn c in dr.Table.Columns)
					_columns.Add(new DataListColumn(c.ColumnName, c.ColumnName, 10, 100, false));
			}
			else
			{
				foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(_rows[0].DataObject.Obj))
					_columns.Add(new DataListColumn(pd.Name, pd.Name, 10, 100, false));
			}
			EndUpdate();
		}

		/// <summary>Draws the row again after its object changed.</summary>
		public void ReloadRow(DataListRow row)
		{
			if (row == null)
				return;
			if (_checkBoxDataMember != null)
			{
				object c = row.DataObject[_checkBoxDataMember];
				// Only a bool value updates the check; DBNull or other values leave it as it is.
				if (c is bool && (bool)c != row.Checked)
					row.Checked = (bool)c;
			}
			_body.Invalidate();
		}

		public void ReloadRow(object obj)
		{
			ReloadRow(obj as DataListRow ?? _rows.Find(obj));
		}

		public void ReloadSelectedRows()
		{
			foreach (DataListRow r in _selectedRows)
				ReloadRow(r);
			// Changed values may move rows in the sort or between groups.
			Arrange();
		}

		#endregion

		#region Arranging: sort, group, filter, child rows

		/// <summary>Sorts by column (a second call on the sort column turns the order over).</summary>
		public void Sort(DataListColumn column)
		{
			// A column that is already the sort column is reversed; a SortOrder of None becomes
			// Ascending.
			if (_sortColumn == column)
				_sortOrder = _sortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
			else
			{
				_sortColumn = column;
				_sortOrder = SortOrder.Ascending;
			}
			Arrange();
		}

		public void Sort()
		{
			Arrange();
		}

		private int CompareRows(DataListRow a, DataListRow b)
		{
			int c = 0;
			if (_sortColumn != null && _sortOrder != SortOrder.None)
			{
				c = _sortColumn.Comparer.Compare(a.GetValue(_sortColumn), b.GetValue(_sortColumn));
				if (_sortOrder == SortOrder.Descending)
					c = -c;
			}
			// List.Sort is not stable, so rows whose sort values compare equal fall back to
			// _order, their position in DataSource. SortOrder.None always keeps that order.
			return c != 0 ? c : a._order.CompareTo(b._order);
		}

		/// <summary>Orders the rows, builds the groups and the lines shown.</summary>
		internal void Arrange()
		{
			// Inside BeginUpdate/EndUpdate, nothing is arranged; the final EndUpdate arranges
			// once.
			if (_updateCount > 0)
				return;
			// Rows in DataSource order (_order), so that equal values keep that order.
			List<DataListRow> top = new List<DataListRow>();
			foreach (DataListRow r in _rows._rows)
			{
				if (r.Parent == null)
					top.Add(r);
			}
			top.Sort(CompareRows);

			// Child rows follow their parent.
			List<DataListRow> all = new List<DataListRow>();
			foreach (DataListRow r in top)
			{
				all.Add(r);
				r._children.Clear();
				if (ChildRowDataProvider != null && ChildRowDataProvider.ShouldCheckChildRowData(r))
				{
					IEnumerable children = ChildRowDataProvider.GetChildRowData(r) as IEnumerable;
					if (children != null)
					{
						foreach (object o in children)
						{
							DataListRow child = new DataListRow(this, o, r);
							r._children.Add(child);
							all.Add(child);
						}
					}
				}
			}

			// Groups, in the order of the group values.
			_groups.Clear();
			if (_groupColumn != null)
			{
				Dictionary<object, DataListGroup> byValue = new Dictionary<object, DataListGroup>();
				DataListGroup nullGroup = null;
				// Rows are taken from the sorted list, so rows keep the sort order within each
				// group. Child rows are added after their parent and take the parent's group.
				foreach (DataListRow r in top)
				{
					object v = r.GetValue(_groupColumn);
					DataListGroup g;
					if (v == null || v is DBNull)
					{
						if (nullGroup == null)
							_groups.Add(nullGroup = new DataListGroup(this, _groupColumn, v, IsExpanded(DBNull.Value)));
						g = nullGroup;
					}
					else if (!byValue.TryGetValue(v, out g))
					{
						g = new DataListGroup(this, _groupColumn, v, IsExpanded(v));
						byValue[v] = g;
						_groups.Add(g);
					}
					g.RowList.Add(r);
					r.Group = g;
				}
				_groups.Sort(delegate(DataListGroup a, DataListGroup b) { return _groupColumn.Comparer.Compare(a.Value, b.Value); });
				all.Clear();
				foreach (DataListGroup g in _groups)
				{
					foreach (DataListRow r in g.RowList)
					{
						all.Add(r);
						foreach (DataListRow c in r._children)
						{
							c.Group = g;
							all.Add(c);
						}
					}
				}
			}
			else
			{
				foreach (DataListRow r in all)
					r.Group = null;
			}
			_rows._rows.Clear();
			_rows._rows.AddRange(all);
			// Child rows are new objects on every Arrange, so selected child rows from an earlier
			// pass are dropped here, along with selected rows no longer in DataSource.
			_selectedRows.RemoveMissing(new HashSet<DataListRow>(all));

			// The lines shown.
			_lines.Clear();
			DataListGroup current = null;
			int viewIndex = 0;
			foreach (DataListRow r in all)
			{
				// A group line is added even when the group is collapsed or the filter hides all
				// of its rows, so the group can still be expanded.
				if (r.Group != null && r.Group != current)
				{
					current = r.Group;
					_lines.Add(current);
				}
				bool shown = (r.Group == null || r.Group.Expanded) && (_filter == null || _filter.Check(r));
				// Hidden rows get view index -1. Shown rows are numbered 0, 1, 2… in line order,
				// not counting group lines.
				r._viewIndex = shown ? viewIndex++ : -1;
				if (shown)
					_lines.Add(r);
			}
			UpdateScrollBars();
			_body.Invalidate();
		}

		private bool IsExpanded(object value)
		{
			bool e;
			// Groups whose value has no stored state start collapsed.
			return _groupExpanded.TryGetValue(value, out e) ? e : false;
		}

		internal void OnGroupExpandedChanged(DataListGroup group)
		{
			_groupExpanded[group.Value ?? DBNull.Value] = group.Expanded;
			if (!group.Expanded)
			{
				bool changed = false;
				// Only the group's top-level rows are deselected here; child rows are not in
				// RowList.
				foreach (DataListRow r in group.RowList)
				{
					if (r.Selected)
					{
						r.SetSelectedSilently(false);
						_selectedRows.Update(r);
						changed = true;
					}
				}
				// The selection event is raised before Arrange, while the collapsed rows are still
				// in the lines.
				if (changed)
					OnSelectionChanged();
			}
			Arrange();
		}

		public void ExpandAllGroups()
		{
			SetAllGroups(true);
		}

		public void CollapseAllGroups()
		{
			SetAllGroups(false);
		}

		private void SetAllGroups(bool expanded)
		{
			// Each g.Expanded change calls Arrange, which does nothing while updating, so the
			// lines are built once, in EndUpdate.
			BeginUpdate();
			foreach (DataListGroup g in _groups)
				g.Expanded = expanded;
			EndUpdate();
		}

		internal void OnColumnsChanged()
		{
			_allColumns.Clear();
			foreach (DataListColumn c in _columns)
				_allColumns.Add(c);
			if (_updateCount == 0)
			{
				UpdateColumnWidths();
				UpdateScrollBars();
				_body.Invalidate();
			}
		}

		#endregion

		#region Selection, checks, events

		/// <summary>The object of the first selected row, or null.</summary>
		public object GetSelectedObject()
		{
			return _selectedRows.Count == 0 ? null : _selectedRows[0].DataObject.Obj;
		}

		/// <summary>The objects of the selected rows, in display order.</summary>
		public object[] GetSelectedObjects()
		{
			return (object[])GetSelectedObjects(typeof(object));
		}

		/// <summary>The selected rows' objects of the given type, in display order, as an array of that type.</summary>
		public Array GetSelectedObjects(Type type)
		{
			ArrayList list = new ArrayList();
			foreach (DataListRow r in _rows._rows)
			{
				// Walking Rows rather than SelectedRows gives display order. ToArray(type) returns
				// an array of that element type, so GetSelectedObjects(typeof(object)) can be cast
				// to object[].
				if (r.Selected && type.IsInstanceOfType(r.DataObject.Obj))
					list.Add(r.DataObject.Obj);
			}
			return list.ToArray(type);
		}

		/// <summary>Selects only the row (and scrolls it into view).</summary>
		public void SelectRow(DataListRow row)
		{
			if (row == null)
			{
				_selectedRows.Clear();
				return;
			}
			_selectedRows.ClearSilently(row);
			// With SelectionMode.None the row is not selected, but it still becomes the focus and
			// anchor row and is scrolled into view.
			row.SetSelectedSilently(_selectionMode != SelectionMode.None);
			_selectedRows.Update(row);
			_focusRow = _anchorRow = row;
			EnsureVisible(row);
			OnSelectionChanged();
		}

		/// <summary>Selects only the row at the index in Rows.</summary>
		public void SelectRow(int index)
		{
			SelectRow(index >= 0 && index < _rows.Count ? _rows[index] : null);
		}

		/// <summary>Checks (or unchecks) every row.</summary>
		public void CheckAll(bool check)
		{
			foreach (DataListRow r in _rows)
			{
				// Rows whose check box is disabled keep their state.
				if (r.CheckBoxEnabled)
					r.Checked = check;
			}
		}

		public void CheckAll()
		{
			CheckAll(true);
		}

		internal void OnRowChecked(DataListRow row)
		{
			_body.Invalidate();
			if (CheckedChanged != null)
				CheckedChanged(this, row);
		}

		internal void OnSelectionChanged()
		{
			_body.Invalidate();
			ShowSums();
			if (SelectedRowsChanged != null)
				SelectedRowsChanged(this);
			if (PermanentSelectedRowsChanged != null)
				PermanentSelectedRowsChanged(this);
		}

		protected virtual void OnDefaultAction(EventArgs e)
		{
			if (DefaultAction != null)
				DefaultAction(this, e);
		}

		/// <summary>Shows in the status messenger the sums of the summable columns (of the selected rows, or all).</summary>
		private void ShowSums()
		{
			if (StatusMessenger == null)
				return;
			bool partial = _selectedRows.Count > 0;
			string format = partial ? SumFormat : NoSelectionSumFormat;
			if (format == null)
				return;
			IList rows = partial ? (IList)new ArrayList((ICollection)GetSelectedRowList()) : new ArrayList(_rows._rows);
			List<object> args = new List<object>();
			// The format gets the row count as {0}, then one sum per summable column with a
			// SumCalculator, in column order, as {1}, {2}… When there is a selection, the selected
			// rows are summed; otherwise all rows are.
			args.Add(rows.Count);
			foreach (DataListColumn c in _allColumns)
			{
				if (c.Summable && c.SumCalculator != null)
					args.Add(c.SumCalculator.CalculateSum(c, rows, partial));
			}
			try
			{
				StatusMessenger.SetMessage(string.Format(format, args.ToArray()), false, TimeSpan.Zero);
			}
			catch (FormatException)
			{
			}
		}

		private List<DataListRow> GetSelectedRowList()
		{
			List<DataListRow> list = new List<DataListRow>();
			foreach (DataListRow r in _selectedRows)
				list.Add(r);
			return list;
		}

		/// <summary>Raises RowsDragged after rows were dragged out of the list.</summary>
		protected virtual void OnRowsDragged()
		{
			if (RowsDragged != null)
				RowsDragged(this);
		}

		#endregion

		#region UI states

		/// <summary>
		/// Gives the list its collection of layouts: the one stored in UserSettings under
		/// UniqueName (its columns found again by name and data member), or an empty one.
		/// </summary>
		public void CreateUIStateCollection()
		{
			// An existing collection is kept; SetUIStateCollection replaces it.
			if (_uiStates != null)
				return;
			_uiStates = LoadUIStates() ?? new UIStateCollection();
			ShowUIStates();
		}

		public UIStateCollection GetUIStateCollection()
		{
			return _uiStates;
		}

		public void SetUIStateCollection(UIStateCollection states)
		{
			_uiStates = states;
			SaveUIStates();
			ShowUIStates();
		}

		private string UIStatesKey
		{
			get { return string.IsNullOrEmpty(UniqueName) ? null : "DataList." + UniqueName + ".UIStates"; }
		}

		private static string ColumnKey(DataListColumn c)
		{
			// A null column becomes "", which matches no column key on load, so it reads back as
			// null.
			return c == null ? "" : c.Name + "|" + c.DataMember;
		}

		/// <summary>Stores the layouts (the active one as the list shows it now) under UniqueName.</summary>
		internal void SaveUIStates()
		{
			if (UIStatesKey == null || _uiStates == null)
				return;
			UIState active = _uiStates[_uiStates.ActiveState];
			// The active layout takes the list's current columns, sort and group first, so the
			// stored data shows the list as it is now.
			if (active != null)
				active.Capture(this);
			// Element 0 is the active layout's name, or "" for none. Each further element is
			// tab-separated: name, sort column key, sort order, group column key, then one
			// "name|data member|visible|width" per column.
			List<string> stored = new List<string>();
			stored.Add(_uiStates.ActiveState ?? "");
			foreach (UIState state in _uiStates.UIStates)
			{
				List<string> parts = new List<string>();
				parts.Add(state.Name);
				parts.Add(ColumnKey(state.SortColumn));
				parts.Add(state.SortOrder.ToString());
				parts.Add(ColumnKey(state.GroupColumn));
				foreach (UIState.ColumnState cs in state.Columns)
					parts.Add(ColumnKey(cs.Column) + "|" + cs.Visible + "|" + cs.Width);
				stored.Add(string.Join("\t", parts.ToArray()));
			}
			UserSettings.Set(UIStatesKey, stored.ToArray());
		}

		private UIStateCollection LoadUIStates()
		{
			string[] stored = UIStatesKey == null ? null : UserSettings.Get(UIStatesKey) as string[];
			if (stored == null || stored.Length < 1)
				return null;
			Dictionary<string, DataListColumn> columns = new Dictionary<string, DataListColumn>();
			// Columns are found by name and data member among the list's current columns, so
			// columns must be added before CreateUIStateCollection.
			foreach (DataListColumn c in _allColumns)
				columns[ColumnKey(c)] = c;
			UIStateCollection states = new UIStateCollection();
			for (int i = 1; i < stored.Length; i++)
			{
				string[] parts = stored[i].Split('\t');
				if (parts.Length < 4)
					continue;
				List<DataListColumn> stateColumns = new List<DataListColumn>();
				List<string[]> columnParts = new List<string[]>();
				for (int j = 4; j < parts.Length; j++)
				{
					string[] cp = parts[j].Split('|');
					DataListColumn c;
					// Column entries that do not split into exactly four parts, or that name a
					// column the list no longer has, are left out of the layout.
					if (cp.Length == 4 && columns.TryGetValue(cp[0] + "|" + cp[1], out c))
					{
						stateColumns.Add(c);
						columnParts.Add(cp);
					}
				}
				DataListColumn sort, group;
				columns.TryGetValue(parts[1], out sort);
				columns.TryGetValue(parts[3], out group);
				UIState state = new UIState(parts[0], stateColumns.ToArray(), sort, group);
				state.SortOrder = (SortOrder)Enum.Parse(typeof(SortOrder), parts[2]);
				// columnParts stays parallel to stateColumns, so entry j gives the visibility and
				// width of the layout's j-th column.
				for (int j = 0; j < columnParts.Count; j++)
				{
					UIState.ColumnState cs = (UIState.ColumnState)state.Columns[j];
					cs.Visible = bool.Parse(columnParts[j][2]);
					cs.Width = int.Parse(columnParts[j][3]);
				}
				states.Add(state);
			}
			if (stored[0].Length > 0)
				states.SetActiveState(this, stored[0], false);
			return states;
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			// The layouts are saved while the control still has its columns, before the handle is
			// gone.
			SaveUIStates();
			base.OnHandleDestroyed(e);
		}

		/// <summary>
		/// A combo box of the list's layouts that switches the list to the one chosen, kept up to
		/// date as layouts are given and chosen.
		/// </summary>
		public ComboBox GetUIStateCollectionComboBox()
		{
			ComboBox box = new ComboBox();
			box.DropDownStyle = ComboBoxStyle.DropDownList;
			_uiStateBoxes.Add(box);
			ShowUIStates();
			box.SelectedIndexChanged += delegate
			{
				if (!_showingUIStates && _uiStates != null && box.SelectedItem != null)
					_uiStates.SetActiveState(this, (string)box.SelectedItem, true);
			};
			return box;
		}

		internal void ShowUIStates()
		{
			// While the boxes are refilled, their SelectedIndexChanged must not switch the layout;
			// the handler checks this flag.
			_showingUIStates = true;
			foreach (ComboBox box in _uiStateBoxes)
			{
				box.Items.Clear();
				if (_uiStates == null)
					continue;
				foreach (UIState s in _uiStates.UIStates)
					box.Items.Add(s.Name);
				if (_uiStates.ActiveState != null)
					box.SelectedItem = _uiStates.ActiveState;
			}
			_showingUIStates = false;
		}

		#endregion
	}
}
