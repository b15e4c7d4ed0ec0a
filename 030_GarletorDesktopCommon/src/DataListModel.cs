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
	/// The object behind a row: a bound object (Obj) or a DataTable row (DataRow). The indexer
	/// reads a data member: a column of the DataRow, or a property of the object.
	/// </summary>
	public class DataListObject
	{
		private readonly object _obj;

		public DataListObject(object obj)
		{
			// A DataRowView is stored as its Row, so rows bound through a DataView also reach
			// DataRow and the column lookup below.
			_obj = obj is DataRowView ? ((DataRowView)obj).Row : obj;
		}

		public object Obj
		{
			get { return _obj; }
		}

		public DataRow DataRow
		{
			get { return _obj as DataRow; }
		}

		public object this[string member]
		{
			get
			{
				// A null or empty member reads the bound object itself.
				if (string.IsNullOrEmpty(member))
					return _obj;
				DataRow row = DataRow;
				if (row != null)
					return row.Table.Columns.Contains(member) ? row[member] : null;
				object o = _obj;
				// A dotted member such as "Customer.Name" walks one property per part. A null
				// value or a missing property at any step reads as null.
				foreach (string part in member.Split('.'))
				{
					if (o == null)
						return null;
					PropertyDescriptor pd = TypeDescriptor.GetProperties(o)[part];
					if (pd == null)
						return null;
					o = pd.GetValue(o);
				}
				return o;
			}
			set
			{
				DataRow row = DataRow;
				if (row != null)
				{
					// Null is stored as DBNull.Value, the column's empty value.
					row[member] = value ?? DBNull.Value;
					return;
				}
				// Only a property of the object itself is looked up here. Unlike the getter, a
				// dotted member finds no property and throws.
				PropertyDescriptor pd = TypeDescriptor.GetProperties(_obj)[member];
				if (pd == null || pd.IsReadOnly)
					throw new InvalidOperationException("The data member " + member + " can't be written.");
				// DBNull.Value is written as null, the reverse of the row case above.
				pd.SetValue(_obj, value == DBNull.Value ? null : value);
			}
		}
	}

	public class DataListRow
	{
		private readonly DataList _list;
		private readonly DataListObject _dataObject;
		private bool _selected;
		private bool _checked;
		internal int _viewIndex = -1;
		/// <summary>The row's position in DataSource.</summary>
		internal int _order;
		internal readonly List<DataListRow> _children = new List<DataListRow>();

		internal DataListRow(DataList list, object obj, DataListRow parent)
		{
			_list = list;
			_dataObject = new DataListObject(obj);
			Parent = parent;
			// The starting check state comes from the data. Anything but a boolean true, including
			// null and DBNull, leaves the row unchecked.
			if (list.CheckBoxDataMember != null)
			{
				object c = _dataObject[list.CheckBoxDataMember];
				_checked = c is bool && (bool)c;
			}
		}

		public DataList List { get { return _list; } }
		public DataListObject DataObject { get { return _dataObject; } }
		public DataListRow Parent { get; private set; }
		public DataListRow[] ChildRows { get { return _children.ToArray(); } }
		public DataListGroup Group { get; internal set; }

		/// <summary>The position among the rows shown, -1 when the row is hidden.</summary>
		public int ViewIndex { get { return _viewIndex; } }

		public bool Visible { get { return _viewIndex >= 0; } }

		public bool Selected
		{
			get { return _selected; }
			set
			{
				if (_selected == value)
					return;
				// With SelectionMode.None, selecting is ignored but deselecting still goes
				// through.
				if (value && _list.SelectionMode == SelectionMode.None)
					return;
				// In single selection the other rows are dropped without events, keeping this one,
				// so only one SelectionChanged is raised below.
				if (value && _list.SelectionMode == SelectionMode.One)
					_list.SelectedRows.ClearSilently(this);
				_selected = value;
				_list.SelectedRows.Update(this);
				_list.OnSelectionChanged();
			}
		}

		/// <summary>
		/// Does not touch SelectedRows or raise events. The caller must keep the collection in
		/// step.
		/// </summary>
		internal void SetSelectedSilently(bool value)
		{
			_selected = value;
		}

		internal void SetCheckedSilently(bool value)
		{
			_checked = value;
		}

		/// <summary>
		/// The row's check box; written to the CheckBoxDataMember when one is set. With radio
		/// buttons or a single check box, checking a row unchecks the others.
		/// </summary>
		public bool Checked
		{
			get { return _checked; }
			set
			{
				if (_checked == value)
					return;
				// Other rows are unchecked through their own Checked setter, so each writes its
				// data member and raises OnRowChecked before this row changes.
				if (value && _list.CheckBoxType != CheckBoxType.CheckBox)
				{
					foreach (DataListRow r in _list.Rows)
					{
						if (r != this && r._checked)
							r.Checked = false;
					}
				}
				_checked = value;
				if (_list.CheckBoxDataMember != null)
					_dataObject[_list.CheckBoxDataMember] = value;
				_list.OnRowChecked(this);
			}
		}

		/// <summary>Whether the check box can be changed (the CheckBoxEnabledDataMember value).</summary>
		public bool CheckBoxEnabled
		{
			get
			{
				if (_list.CheckBoxEnabledDataMember == null)
					return true;
				object o = _dataObject[_list.CheckBoxEnabledDataMember];
				// A value that is not a boolean, such as null or DBNull, counts as enabled.
				return !(o is bool) || (bool)o;
			}
		}

		public object GetValue(DataListColumn column)
		{
			return _dataObject[column.DataMember];
		}

		public override string ToString()
		{
			return Convert.ToString(_dataObject.Obj);
		}
	}

	/// <summary>Rows with the same value in the list's GroupColumn; collapsed groups hide their rows.</summary>
	public class DataListGroup
	{
		private readonly DataList _list;
		private readonly List<DataListRow> _rows = new List<DataListRow>();
		private bool _expanded;

		internal DataListGroup(DataList list, DataListColumn column, object value, bool expanded)
		{
			_list = list;
			Column = column;
			Value = value;
			_expanded = expanded;
		}

		public DataListColumn Column { get; private set; }
		public object Value { get; private set; }
		internal List<DataListRow> RowList { get { return _rows; } }

		public DataListRow[] Rows { get { return _rows.ToArray(); } }

		public bool Expanded
		{
			get { return _expanded; }
			set
			{
				if (_expanded == value)
					return;
				_expanded = value;
				_list.OnGroupExpandedChanged(this);
			}
		}

		public void Expand() { Expanded = true; }
		public void Collapse() { Expanded = false; }
	}

	/// <summary>All rows of a list in display order (sorted, grouped), shown or not.</summary>
	public class DataListRowCollection : IEnumerable
	{
		private readonly DataList _list;
		internal readonly List<DataListRow> _rows = new List<DataListRow>();

		internal DataListRowCollection(DataList list)
		{
			_list = list;
		}

		public int Count { get { return _rows.Count; } }

		/// <summary>The number of rows shown (not filtered out or in a collapsed group).</summary>
		public int VisibleCount
		{
			get
			{
				int n = 0;
				foreach (DataListRow r in _rows)
				{
					if (r.Visible)
						n++;
				}
				return n;
			}
		}

		public DataListRow this[int index] { get { return _rows[index]; } }

		public int IndexOf(DataListRow row) { return _rows.IndexOf(row); }

		/// <summary>The row bound to the object, or null.</summary>
		public DataListRow Find(object obj)
		{
			foreach (DataListRow r in _rows)
			{
				// Compares with object.Equals, so for objects with value equality the first equal
				// row is returned.
				if (object.Equals(r.DataObject.Obj, obj))
					return r;
			}
			return null;
		}

		public IEnumerator GetEnumerator() { return _rows.GetEnumerator(); }
	}

	/// <summary>The selected rows, in the order they were selected.</summary>
	public class DataListSelectedRowCollection : IEnumerable
	{
		private readonly DataList _list;
		private readonly List<DataListRow> _rows = new List<DataListRow>();

		internal DataListSelectedRowCollection(DataList list)
		{
			_list = list;
		}

		public int Count { get { return _rows.Count; } }
		public DataListRow this[int index] { get { return _rows[index]; } }
		public bool Contains(DataListRow row) { return _rows.Contains(row); }
		/// <summary>
		/// Enumerates a copy, so selecting or deselecting rows inside a loop does not break it.
		/// </summary>
		public IEnumerator GetEnumerator() { return _rows.ToArray().GetEnumerator(); }

		/// <summary>
		/// Goes through Selected, so SelectionMode and the change event apply as for any other
		/// selection.
		/// </summary>
		public void Add(DataListRow row) { row.Selected = true; }
		public void Remove(DataListRow row) { row.Selected = false; }

		public void Clear()
		{
			if (_rows.Count == 0)
				return;
			ClearSilently(null);
			_list.OnSelectionChanged();
		}

		internal void ClearSilently(DataListRow keep)
		{
			// Iterates a copy because rows are removed from _rows inside the loop.
			foreach (DataListRow r in _rows.ToArray())
			{
				if (r != keep)
				{
					r.SetSelectedSilently(false);
					_rows.Remove(r);
				}
			}
		}

		/// <summary>
		/// Adds a selected row once, at the end, which keeps the selection order. A deselected row
		/// is removed.
		/// </summary>
		internal void Update(DataListRow row)
		{
			if (row.Selected && !_rows.Contains(row))
				_rows.Add(row);
			else if (!row.Selected)
				_rows.Remove(row);
		}

		/// <summary>
		/// Drops rows no longer in the list. It raises no event and leaves the rows' own flags as
		/// they are.
		/// </summary>
		internal void RemoveMissing(ICollection<DataListRow> present)
		{
			_rows.RemoveAll(delegate(DataListRow r) { return !present.Contains(r); });
		}
	}

	public class DataListColumnCollection : CollectionBase
	{
		private readonly DataList _list;

		internal DataListColumnCollection(DataList list)
		{
			_list = list;
		}

		public DataListColumn this[int index] { get { return (DataListColumn)List[index]; } }

		public DataListColumn this[string name]
		{
			get
			{
				foreach (DataListColumn c in List)
				{
					if (c.Name == name)
						return c;
				}
				return null;
			}
		}

		public int Add(DataListColumn column) { return List.Add(column); }

		public void AddRange(DataListColumn[] columns)
		{
			// Each insert calls OnColumnsChanged. BeginUpdate and EndUpdate bracket them as one
			// batch.
			_list.BeginUpdate();
			foreach (DataListColumn c in columns)
				List.Add(c);
			_list.EndUpdate();
		}

		public void Insert(int index, DataListColumn column) { List.Insert(index, column); }
		public void Remove(DataListColumn column) { List.Remove(column); }
		public bool Contains(DataListColumn column) { return List.Contains(column); }
		public int IndexOf(DataListColumn column) { return List.IndexOf(column); }

		/// <summary>
		/// The column gets its owning list before the list is told the columns changed.
		/// </summary>
		protected override void OnInsertComplete(int index, object value)
		{
			((DataListColumn)value).List = _list;
			_list.OnColumnsChanged();
		}

		protected override void OnRemoveComplete(int index, object value) { _list.OnColumnsChanged(); }
		protected override void OnClearComplete() { _list.OnColumnsChanged(); }
	}
}
