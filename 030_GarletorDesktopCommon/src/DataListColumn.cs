using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	/// <summary>What the filter of a column offers and how it compares.</summary>
	public class DataListRowFilterData
	{
		/// <summary>Filter on the text shown instead of the value.</summary>
		public bool UseDisplayText { get; set; }
		public bool ShowOperators { get; set; } = true;
		/// <summary>Offer a "not set" value for rows without a value.</summary>
		public bool IncludeNotSetValue { get; set; }
		/// <summary>The assembly whose resources name the values offered.</summary>
		public Assembly ResourcesAssembly { get; set; }
	}

	/// <summary>
	/// A column of a DataList: the cells show the row's DataMember through CellRenderer (a
	/// DataList.DefaultCellRenderer unless replaced), sort with Comparer, and are edited with
	/// CellEditor when Editable.
	/// </summary>
	public class DataListColumn : Component
	{
		private string _name;
		private string _dataMember;
		private int _width = 100;
		private int _minWidth = 10;
		private bool _visible = true;
		private IDataListCellRenderer _cellRenderer;
		private readonly DataList.DefaultCellRenderer _defaultCellRenderer = new DataList.DefaultCellRenderer();
		private IComparer _comparer;
		private Control _headerControl;
		private readonly DataListRowFilterData _rowFilterData = new DataListRowFilterData();

		public DataListColumn()
		{
			_cellRenderer = _defaultCellRenderer;
			_comparer = new DefaultComparer();
			GroupRenderer = new DataList.DefaultGroupRenderer();
			HeaderRenderer = new DataList.DefaultHeaderRenderer();
			SumCalculator = new DefaultSumCalculator();
			Groupable = true;
			Filterable = true;
		}

		public DataListColumn(string name, string dataMember, int minWidth, int width, bool editable) : this()
		{
			_name = name;
			_dataMember = dataMember;
			_minWidth = minWidth;
			_width = Math.Max(width, minWidth);
			Editable = editable;
		}

		[Browsable(false)]
		public DataList List { get; internal set; }

		[Localizable(true), DefaultValue(null)]
		public string Name { get { return _name; } set { _name = value; Changed(); } }

		[DefaultValue(null)]
		public string DataMember { get { return _dataMember; } set { _dataMember = value; Changed(); } }

		[DefaultValue(null)]
		public Type DataType { get; set; }

		[DefaultValue(100)]
		public int Width
		{
			get { return _width; }
			set { _width = Math.Max(value, _minWidth); Changed(); }
		}

		[DefaultValue(10)]
		public int MinWidth
		{
			get { return _minWidth; }
			set { _minWidth = value; if (_width < value) _width = value; Changed(); }
		}

		[DefaultValue(true)]
		public bool Visible { get { return _visible; } set { _visible = value; Changed(); } }

		[DefaultValue(false)]
		public bool Editable { get; set; }
		[DefaultValue(true)]
		public bool Groupable { get; set; }
		[DefaultValue(true)]
		public bool Filterable { get; set; }
		[DefaultValue(false)]
		public bool Summable { get; set; }
		[DefaultValue(false)]
		public bool AlwaysShowToolTip { get; set; }
		[DefaultValue(true)]
		public bool CanJumpToRow { get; set; } = true;
		[DefaultValue(null)]
		public string Category { get; set; }
		[DefaultValue(null)]
		public string ToolTipDataMember { get; set; }
		[DefaultValue(null), TypeConverter(typeof(StringConverter))]
		public object Tag { get; set; }
		[DefaultValue(null)]
		public Control CustomFilterControl { get; set; }

		/// <summary>A control shown in the column's header instead of the caption.</summary>
		[DefaultValue(null)]
		public Control HeaderControl
		{
			get { return _headerControl; }
			set { _headerControl = value; Changed(); }
		}

		/// <summary>
		/// The renderer of the cells: any IDataListCellRenderer. It is typed dynamic because the
		/// callers both assign plain IDataListCellRenderer objects and set DefaultCellRenderer
		/// members (DataFormatter, TextAlign, ImageProvider) on it directly.
		/// </summary>
		public dynamic CellRenderer
		{
			get { return _cellRenderer; }
			set { _cellRenderer = (IDataListCellRenderer)value ?? _defaultCellRenderer; Changed(); }
		}

		internal IDataListCellRenderer Renderer
		{
			get { return _cellRenderer; }
		}

		/// <summary>The column's own default renderer, used unless CellRenderer is replaced.</summary>
		[Browsable(false)]
		public DataList.DefaultCellRenderer DefaultCellRenderer
		{
			get { return _defaultCellRenderer; }
		}

		[DefaultValue(null)]
		public IDataListCellEditor CellEditor { get; set; }

		public IComparer Comparer
		{
			get { return _comparer; }
			set { _comparer = value ?? new DefaultComparer(); }
		}

		public IDataListGroupRenderer GroupRenderer { get; set; }
		public IDataListHeaderRenderer HeaderRenderer { get; set; }
		public IDataListSumCalculator SumCalculator { get; set; }

		[Browsable(false)]
		public DataListRowFilterData RowFilterData { get { return _rowFilterData; } }

		/// <summary>Widens or narrows the column to its widest cell (and caption).</summary>
		public void SizeToFit()
		{
			if (List == null)
				return;
			using (Graphics g = List.CreateGraphics())
			{
				int w = TextRenderer.MeasureText(g, _name ?? "", List.Font).Width + 16;
				foreach (DataListRow row in List.Rows)
				{
					Size s = Renderer.GetPreferredCellSize(List, row, this, g, row.GetValue(this));
					w = Math.Max(w, s.Width);
				}
				Width = w;
			}
		}

		private void Changed()
		{
			if (List != null)
				List.OnColumnsChanged();
		}

		/// <summary>
		/// Compares cell values: nulls and DBNull first, then values of one comparable type,
		/// else their text (ordinal, ignoring case).
		/// </summary>
		public class DefaultComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				bool nx = x == null || x is DBNull, ny = y == null || y is DBNull;
				if (nx || ny)
					return nx == ny ? 0 : (nx ? -1 : 1);
				if (x.GetType() == y.GetType() && x is IComparable)
					return ((IComparable)x).CompareTo(y);
				return string.Compare(Convert.ToString(x, CultureInfo.CurrentCulture), Convert.ToString(y, CultureInfo.CurrentCulture), StringComparison.CurrentCultureIgnoreCase);
			}
		}

		/// <summary>
		/// Adds up the column's numeric values. SumFormat ({0} the sum) formats the sum over all
		/// rows, PartialSumFormat over the selected rows; FormatNumber formats the number itself.
		/// </summary>
		public class DefaultSumCalculator : IDataListSumCalculator
		{
			[DefaultValue(null)]
			public string SumFormat { get; set; }
			[DefaultValue(null)]
			public string PartialSumFormat { get; set; }

			public virtual string FormatNumber(object number)
			{
				return Convert.ToString(number, CultureInfo.CurrentCulture);
			}

			public string CalculateSum(DataListColumn column, IList rows, bool partial)
			{
				decimal sum = 0;
				foreach (DataListRow row in rows)
				{
					object v = row.GetValue(column);
					if (v == null || v is DBNull)
						continue;
					try
					{
						sum += Convert.ToDecimal(v, CultureInfo.InvariantCulture);
					}
					catch (FormatException)
					{
					}
					catch (InvalidCastException)
					{
					}
				}
				string text = FormatNumber(sum);
				string format = partial ? PartialSumFormat : SumFormat;
				return string.IsNullOrEmpty(format) ? text : string.Format(format, text);
			}
		}
	}

	/// <summary>A column showing a check box bound to a boolean (or CheckedValue/UnCheckedValue) data member.</summary>
	public class CheckBoxDataListColumn : DataListColumn
	{
		public CheckBoxDataListColumn()
		{
			CellRenderer = new CheckBoxRenderer(this);
		}

		public CheckBoxDataListColumn(string name, string dataMember, Type dataType, int minWidth, int width, bool editable)
			: base(name, dataMember, minWidth, width, editable)
		{
			DataType = dataType;
			CellRenderer = new CheckBoxRenderer(this);
		}

		public object CheckedValue { get; set; } = true;
		public object UnCheckedValue { get; set; } = false;

		public bool IsChecked(object value)
		{
			return object.Equals(value, CheckedValue) || (value is bool && (bool)value && CheckedValue is bool);
		}

		/// <summary>Turns the check box of the row's cell over, when the column is editable.</summary>
		public void Toggle(DataListRow row)
		{
			if (!Editable)
				return;
			row.DataObject[DataMember] = IsChecked(row.GetValue(this)) ? UnCheckedValue : CheckedValue;
			if (List != null)
				List.ReloadRow(row);
		}

		private class CheckBoxRenderer : DataList.DefaultCellRenderer
		{
			private readonly CheckBoxDataListColumn _column;

			public CheckBoxRenderer(CheckBoxDataListColumn column)
			{
				_column = column;
			}

			public override void DrawCell(DataList list, DataListRow row, DataListColumn column, Graphics g, Rectangle r, object data)
			{
				Rectangle box = new Rectangle(r.X + (r.Width - 13) / 2, r.Y + (r.Height - 13) / 2, 13, 13);
				ControlPaint.DrawCheckBox(g, box, (_column.IsChecked(data) ? ButtonState.Checked : ButtonState.Normal)
					| (_column.Editable ? ButtonState.Flat : ButtonState.Inactive | ButtonState.Flat));
			}

			protected override string GetText(DataListRow row, object data)
			{
				return _column.IsChecked(data) ? "1" : "0";
			}
		}
	}

	/// <summary>A column of languages (LCIDs or Language objects with an Lcid), shown with their flags.</summary>
	public class LcidDataListColumn : DataListColumn
	{
		public LcidDataListColumn()
		{
			DefaultCellRenderer.DataFormatter = new LcidFormatter();
			DefaultCellRenderer.ImageProvider = new LcidFormatter();
			Comparer = new LcidComparer();
		}

		internal static int GetLcid(object data)
		{
			if (data == null || data is DBNull)
				return 0;
			if (data is int)
				return (int)data;
			PropertyDescriptor pd = TypeDescriptor.GetProperties(data)["Lcid"];
			return pd == null ? 0 : Convert.ToInt32(pd.GetValue(data));
		}

		private class LcidFormatter : ICellDataFormatter, ICellImageProvider
		{
			public string FormatData(object data)
			{
				return Languages.GetDisplayName(GetLcid(data));
			}

			public void GetImage(DataListRow row, object data, out Image image, out Icon icon)
			{
				int lcid = GetLcid(data);
				image = lcid == 0 ? null : Languages.GetFlag(lcid);
				icon = null;
			}
		}

		private class LcidComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return string.Compare(Languages.GetDisplayName(GetLcid(x)), Languages.GetDisplayName(GetLcid(y)), StringComparison.CurrentCulture);
			}
		}
	}

	/// <summary>Shows true and false as the given texts.</summary>
	public class BooleanCellDataFormatter : ICellDataFormatter
	{
		private readonly string _trueText;
		private readonly string _falseText;

		public BooleanCellDataFormatter() : this("Yes", "No") {}

		public BooleanCellDataFormatter(string trueText, string falseText)
		{
			_trueText = trueText;
			_falseText = falseText;
		}

		public string FormatData(object data)
		{
			if (data == null || data is DBNull)
				return "";
			return Convert.ToBoolean(data) ? _trueText : _falseText;
		}
	}

	/// <summary>Shows null and DBNull as the given text, anything else as its text.</summary>
	public class DBNullCellDataFormatter : ICellDataFormatter
	{
		private readonly string _nullText;

		public DBNullCellDataFormatter(string nullText)
		{
			_nullText = nullText;
		}

		public string FormatData(object data)
		{
			return data == null || data is DBNull ? _nullText : Convert.ToString(data, CultureInfo.CurrentCulture);
		}
	}

	/// <summary>Shows a size in bytes as Util.FormatFileSize does; no value shows nothing.</summary>
	public class FileSizeFormatter : ICellDataFormatter
	{
		public string FormatData(object data)
		{
			if (data == null || data is DBNull)
				return "";
			return Util.FormatFileSize(Convert.ToInt64(data, CultureInfo.InvariantCulture));
		}
	}

	/// <summary>Shows dates in Format (the short date by default); no date shows the given text.</summary>
	public class DateTimeCellDataFormatter : ICellDataFormatter
	{
		private readonly string _noDateText;

		public DateTimeCellDataFormatter() : this("") {}

		public DateTimeCellDataFormatter(string noDateText)
		{
			_noDateText = noDateText;
		}

		[DefaultValue("d")]
		public string Format { get; set; } = "d";

		public virtual string FormatData(object data)
		{
			if (data is DateTime)
			{
				DateTime d = (DateTime)data;
				if (d == DateTime.MinValue || d == DateTime.MaxValue)
					return _noDateText;
				return d.ToString(Format, CultureInfo.CurrentCulture);
			}
			return data == null || data is DBNull ? _noDateText : Convert.ToString(data, CultureInfo.CurrentCulture);
		}
	}

	/// <summary>
	/// Edits a cell with a combo box of choices. A combo box bound to a DataSource with a
	/// ValueMember stores the selected value, otherwise the selected item. The value is stored when
	/// editing ends (Enter, leaving the cell, or FinishEditing).
	/// </summary>
	public class ComboBoxCellEditor : DataList.DefaultCellEditor
	{
		private readonly ComboBox _comboBox = new ComboBox();

		public ComboBoxCellEditor()
		{
			_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		}

		public override ComboBox ComboBox
		{
			get { return _comboBox; }
		}

		private bool BoundToValues
		{
			get { return _comboBox.DataSource != null && !string.IsNullOrEmpty(_comboBox.ValueMember); }
		}

		public override Control GetCellEditorControl(DataList list, DataListRow row, DataListColumn column, object data)
		{
			base.GetCellEditorControl(list, row, column, data);
			return _comboBox;
		}

		public override object GetValue()
		{
			return BoundToValues ? _comboBox.SelectedValue : _comboBox.SelectedItem;
		}

		/// <summary>Selects the value's entry; a value without one (or no value) selects nothing.</summary>
		public override void SetValue(object data)
		{
			if (data == null || data is DBNull)
			{
				_comboBox.SelectedIndex = -1;
				return;
			}
			if (BoundToValues)
			{
				_comboBox.SelectedValue = data is string ? data : Convert.ToString(data);
				return;
			}
			int index = _comboBox.Items.IndexOf(data);
			if (index < 0)
				index = _comboBox.FindStringExact(DataFormatter is DataList.DefaultCellDataFormatter || DataFormatter == null
					? Convert.ToString(data) : DataFormatter.FormatData(data));
			_comboBox.SelectedIndex = index;
		}
	}

	/// <summary>Edits a cell in a text box with a "..." button beside it; the button's Click is the caller's.</summary>
	public class TextBoxButtonCellEditor : DataList.DefaultCellEditor
	{
		private readonly Panel _panel = new Panel();
		private readonly Button _button = new Button();

		public TextBoxButtonCellEditor()
		{
			_button.Text = "...";
			_button.Width = 24;
			_button.Dock = DockStyle.Right;
			TextBox.Dock = DockStyle.Fill;
			_panel.Controls.Add(TextBox);
			_panel.Controls.Add(_button);
		}

		public Button Button
		{
			get { return _button; }
		}

		public override Control GetCellEditorControl(DataList list, DataListRow row, DataListColumn column, object data)
		{
			base.GetCellEditorControl(list, row, column, data);
			return _panel;
		}
	}
}
