using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	public partial class DataList
	{
		/// <summary>Shows a value as its text (DisplayMember of it when set).</summary>
		public class DefaultCellDataFormatter : ICellDataFormatter
		{
			public string FormatData(object data)
			{
				return data == null || data is DBNull ? "" : Convert.ToString(data, CultureInfo.CurrentCulture);
			}
		}

		/// <summary>Takes an edited text as the value; an empty text as DBNull.</summary>
		public class DefaultCellDataParser : ICellDataParser
		{
			public object ParseData(object data)
			{
				string s = data as string;
				// Only an empty string becomes DBNull. Other strings and non-string values pass
				// through unchanged.
				return s != null && s.Length == 0 ? (object)DBNull.Value : data;
			}
		}

		/// <summary>
		/// Draws a cell as an optional image (ImageProvider) and its text (DataFormatter, else the
		/// value's DisplayMember or text), aligned by TextAlign.
		/// </summary>
		public class DefaultCellRenderer : IDataListCellRenderer
		{
			[DefaultValue(null)]
			public ICellDataFormatter DataFormatter { get; set; }
			[DefaultValue(null)]
			public ICellImageProvider ImageProvider { get; set; }
			[DefaultValue(null)]
			public string DisplayMember { get; set; }
			[DefaultValue(null)]
			public Font Font { get; set; }
			public Color ForeColor { get; set; } = Color.Empty;
			[DefaultValue(true)]
			public bool ShowText { get; set; } = true;
			[DefaultValue(CellAlignment.Left)]
			public CellAlignment TextAlign { get; set; } = CellAlignment.Left;
			[DefaultValue(2)]
			public int ImageSpacing { get; set; } = 2;
			[DefaultValue(3)]
			public int TextSpacing { get; set; } = 3;
			[DefaultValue(StringTrimming.EllipsisCharacter)]
			public StringTrimming StringTrimming { get; set; } = StringTrimming.EllipsisCharacter;

			/// <summary>The text shown for the value.</summary>
			protected virtual string GetText(DataListRow row, object data)
			{
				// DisplayMember reads a member of the value itself. For example, a cell holding a
				// bound object can show that object's Name property.
				if (!string.IsNullOrEmpty(DisplayMember) && data != null && !(data is DBNull))
					data = new DataListObject(data)[DisplayMember];
				if (DataFormatter != null)
					return DataFormatter.FormatData(data);
				return data == null || data is DBNull ? "" : Convert.ToString(data, CultureInfo.CurrentCulture);
			}

			public string GetText(DataListRow row, DataListColumn column)
			{
				return GetText(row, row.GetValue(column));
			}

			public virtual string GetToolTipText(DataListRow row, DataListColumn column)
			{
				if (!string.IsNullOrEmpty(column.ToolTipDataMember))
					return Convert.ToString(row.DataObject[column.ToolTipDataMember]);
				return GetText(row, column);
			}

			public virtual string GetGroupText(DataListGroup group, DataListColumn column, object data)
			{
				// No row exists for a group line, so row is null. DisplayMember and DataFormatter
				// still apply.
				return GetText(null, data);
			}

			public virtual Size GetPreferredCellSize(DataList list, DataListRow row, DataListColumn column, Graphics g, object data)
			{
				Size text = ShowText ? TextRenderer.MeasureText(g, GetText(row, data), Font ?? list.Font) : Size.Empty;
				// With text 50 wide and TextSpacing 3 the width is 56. A 16-wide image with
				// ImageSpacing 2 raises it to 74. An icon always counts as 16.
				int w = text.Width + 2 * TextSpacing;
				Image image;
				Icon icon;
				GetImage(row, data, out image, out icon);
				if (image != null)
					w += image.Width + ImageSpacing;
				else if (icon != null)
					w += 16 + ImageSpacing;
				// At least 16 high so a 16x16 icon fits.
				return new Size(w, Math.Max(text.Height, 16));
			}

			private void GetImage(DataListRow row, object data, out Image image, out Icon icon)
			{
				image = null;
				icon = null;
				if (ImageProvider != null)
					ImageProvider.GetImage(row, data, out image, out icon);
			}

			public virtual void DrawCell(DataList list, DataListRow row, DataListColumn column, Graphics g, Rectangle r, object data)
			{
				Image image;
				Icon icon;
				GetImage(row, data, out image, out icon);
				int x = r.X + ImageSpacing;
				if (image != null)
				{
					g.DrawImage(image, x, r.Y + (r.Height - image.Height) / 2, image.Width, image.Height);
					x += image.Width + ImageSpacing;
				}
				else if (icon != null)
				{
					g.DrawIcon(icon, new Rectangle(x, r.Y + (r.Height - 16) / 2, 16, 16));
					x += 16 + ImageSpacing;
				}
				if (!ShowText)
					return;
				// The text starts TextSpacing past the image edge. With r.X 0 and no image, x is 2
				// and the text starts at 3. With a 16-wide image, x is 20 and the text starts at
				// 21. The width is clamped at 0 for narrow cells.
				Rectangle tr = new Rectangle(x + TextSpacing - ImageSpacing, r.Y, Math.Max(0, r.Right - x - TextSpacing), r.Height);
				Color color = ForeColor != Color.Empty ? ForeColor : list.GetRowForeColor(row);
				Font font = Font ?? list.GetRowFont(row);
				TextRenderer.DrawText(g, GetText(row, data), font, tr, color, GetFormatFlags());
			}

			private TextFormatFlags GetFormatFlags()
			{
				TextFormatFlags f = TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix;
				// Any trimming other than None gives an end ellipsis. The trimming kinds are not
				// told apart.
				if (StringTrimming != StringTrimming.None)
					f |= TextFormatFlags.EndEllipsis;
				switch (TextAlign)
				{
					case CellAlignment.TopLeft: f |= TextFormatFlags.Top | TextFormatFlags.Left; break;
					case CellAlignment.TopCenter: f |= TextFormatFlags.Top | TextFormatFlags.HorizontalCenter; break;
					case CellAlignment.TopRight: f |= TextFormatFlags.Top | TextFormatFlags.Right; break;
					case CellAlignment.MiddleCenter: f |= TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter; break;
					case CellAlignment.MiddleRight: f |= TextFormatFlags.VerticalCenter | TextFormatFlags.Right; break;
					case CellAlignment.BottomLeft: f |= TextFormatFlags.Bottom | TextFormatFlags.Left; break;
					case CellAlignment.BottomCenter: f |= TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter; break;
					case CellAlignment.BottomRight: f |= TextFormatFlags.Bottom | TextFormatFlags.Right; break;
					// MiddleLeft and any other value fall here.
					default: f |= TextFormatFlags.VerticalCenter | TextFormatFlags.Left; break;
				}
				return f;
			}

			/// <summary>Draws a number from 0 to 100 (or a fraction up to 1) as a progress bar with its percentage.</summary>
			public class ProgressBarRenderer : DefaultCellRenderer
			{
				public override void DrawCell(DataList list, DataListRow row, DataListColumn column, Graphics g, Rectangle r, object data)
				{
					double value = 0;
					if (data != null && !(data is DBNull))
					{
						try
						{
							// A value that can't be converted stays 0 and draws an empty bar.
							value = Convert.ToDouble(data, CultureInfo.InvariantCulture);
						}
						catch (FormatException)
						{
						}
						catch (InvalidCastException)
						{
						}
					}
					// Only float and double values of 1 or less count as fractions, so 0.25 draws
					// 25% and 1.0 draws 100%. Integers and decimals are never scaled, so an int 1
					// draws 1%.
					if (data is float || data is double)
					{
						if (value <= 1)
							value *= 100;
					}
					value = Math.Max(0, Math.Min(100, value));
					// The bar is inset by 2 and shrunk by 5. DrawRectangle draws one pixel past
					// the width, so the outline stays inside the cell. For a 100x20 cell the bar
					// is at (2,2), 95x15.
					Rectangle bar = new Rectangle(r.X + 2, r.Y + 2, Math.Max(0, r.Width - 5), Math.Max(0, r.Height - 5));
					g.FillRectangle(SystemBrushes.Window, bar);
					// At 40 on a 95-wide bar the fill is 95 * 40 / 100 = 38 pixels.
					Rectangle fill = new Rectangle(bar.X, bar.Y, (int)(bar.Width * value / 100), bar.Height);
					using (Brush b = new SolidBrush(Color.FromArgb(110, 180, 90)))
						g.FillRectangle(b, fill);
					g.DrawRectangle(SystemPens.ControlDark, bar);
					// "{0:0}" rounds, so 99.6 shows as 100%.
					TextRenderer.DrawText(g, string.Format("{0:0}%", value), list.Font, bar, Color.Black,
						TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
				}
			}
		}

		/// <summary>
		/// Edits a cell in a text box: the value is shown through DataFormatter and read back
		/// through DataParser. Enter stores the value, Escape cancels.
		/// </summary>
		public class DefaultCellEditor : IDataListCellEditor
		{
			private readonly TextBox _textBox = new TextBox();

			public event DataListSaveDataEventHandler SaveData;

			public DefaultCellEditor()
			{
				_textBox.BorderStyle = BorderStyle.FixedSingle;
				DataFormatter = new DefaultCellDataFormatter();
				DataParser = new DefaultCellDataParser();
			}

			public ICellDataFormatter DataFormatter { get; set; }
			public ICellDataParser DataParser { get; set; }

			/// <summary>The list, row and column being edited.</summary>
			public DataList List { get; private set; }
			public DataListRow Row { get; private set; }
			public DataListColumn Column { get; private set; }

			protected TextBox TextBox
			{
				get { return _textBox; }
			}

			/// <summary>The combo box of editors that edit with one; null for the text editor.</summary>
			public virtual ComboBox ComboBox
			{
				get { return null; }
			}

			public virtual Control GetCellEditorControl(DataList list, DataListRow row, DataListColumn column, object data)
			{
				List = list;
				Row = row;
				Column = column;
				SetValue(data);
				return _textBox;
			}

			public virtual object GetValue()
			{
				// Without a DataParser the raw text is the value.
				return DataParser == null ? _textBox.Text : DataParser.ParseData(_textBox.Text);
			}

			public virtual void SetValue(object data)
			{
				_textBox.Text = DataFormatter == null ? Convert.ToString(data) : DataFormatter.FormatData(data);
			}

			/// <summary>False keeps the cell in editing.</summary>
			public virtual bool FinishEditing()
			{
				// The base editor always lets editing finish.
				return true;
			}

			public virtual void CancelEditing()
			{
			}

			/// <summary>Asks the list to store the value now.</summary>
			protected void OnSaveData()
			{
				// With no subscriber nothing is stored.
				if (SaveData != null)
					SaveData(this);
			}
		}

		/// <summary>Font and colours of rows: the list's own unless a derived formatter says otherwise.</summary>
		public class DefaultRowFormatter : IDataListRowFormatter
		{
			private readonly DataList _list;

			public DefaultRowFormatter(DataList list)
			{
				_list = list;
			}

			public DataList List
			{
				get { return _list; }
			}

			public virtual Font GetFont(DataListRow row)
			{
				return _list.Font;
			}

			public virtual Color GetForeColor(DataListRow row)
			{
				return _list.ForeColor;
			}

			public virtual Color GetBackColor(DataListRow row)
			{
				return _list.BackColor;
			}
		}

		/// <summary>Fills the space right of the last column, in the header and body.</summary>
		public class DefaultTrailingColumnRenderer : IDataListTrailingColumnRenderer
		{
			[DefaultValue(false)]
			public bool Flat { get; set; }

			public void DrawTrailingColumn(DataList list, Graphics g, Rectangle r, bool header)
			{
				// Only the header part is drawn. The body part keeps the list's background.
				if (!header)
					return;
				if (Flat)
					g.FillRectangle(SystemBrushes.Control, r);
				else
					ControlPaint.DrawButton(g, r, ButtonState.Flat);
			}
		}

		/// <summary>Draws a column caption, with the sort arrow on the sort column.</summary>
		public class DefaultHeaderRenderer : IDataListHeaderRenderer
		{
			[DefaultValue(true)]
			public bool ShowText { get; set; } = true;

			public void DrawHeader(DataList list, DataListColumn column, Graphics g, Rectangle r, bool pressed)
			{
				g.FillRectangle(SystemBrushes.Control, r);
				g.DrawLine(SystemPens.ControlDark, r.Right - 1, r.Y + 3, r.Right - 1, r.Bottom - 4);
				g.DrawLine(SystemPens.ControlDark, r.X, r.Bottom - 1, r.Right, r.Bottom - 1);
				// The sort column reserves 12 pixels on the right of its caption for the arrow.
				int arrow = list.SortColumn == column && list.SortOrder != SortOrder.None ? 12 : 0;
				if (ShowText)
				{
					Rectangle tr = new Rectangle(r.X + 4, r.Y, Math.Max(0, r.Width - 8 - arrow), r.Height);
					TextRenderer.DrawText(g, column.Name ?? "", list.Font, tr, list.ForeColor,
						TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
				}
				// The arrow is left out on columns 16 pixels wide or less.
				if (arrow > 0 && r.Width > 16)
				{
					int cx = r.Right - 10, cy = r.Y + r.Height / 2;
					Point[] p = list.SortOrder == SortOrder.Ascending
						? new[] { new Point(cx - 4, cy + 2), new Point(cx + 4, cy + 2), new Point(cx, cy - 2) }
						: new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 2) };
					g.FillPolygon(SystemBrushes.ControlDark, p);
				}
			}
		}

		/// <summary>Formats a group's value; ShowGroupColumnName puts the column's name before it.</summary>
		public class DefaultGroupDataFormatter : ICellDataFormatter
		{
			[DefaultValue(true)]
			public bool ShowGroupColumnName { get; set; } = true;

			public string FormatData(object data)
			{
				return data == null || data is DBNull ? "" : Convert.ToString(data, CultureInfo.CurrentCulture);
			}
		}

		/// <summary>Draws a group line: the expand button, then the column's text for the group value.</summary>
		public class DefaultGroupRenderer : IDataListGroupRenderer
		{
			public ICellDataFormatter DataFormatter { get; set; } = new DefaultGroupDataFormatter();

			public Rectangle ButtonBounds
			{
				get { return new Rectangle(4, 4, 11, 11); }
			}

			public void DrawGroup(DataList list, DataListGroup group, Graphics g, Rectangle r, bool pressed)
			{
				g.FillRectangle(SystemBrushes.Control, r);
				Rectangle b = ButtonBounds;
				// The button sits 4 below the line's top and is 11 high, so 19 = 4 + 11 + 4. A
				// 19-high line draws it at 4 to 15, and taller lines shift it down by half the
				// extra.
				b.Offset(r.X, r.Y + (r.Height - 19) / 2);
				g.FillRectangle(SystemBrushes.Window, b);
				g.DrawRectangle(SystemPens.ControlDark, b);
				g.DrawLine(SystemPens.ControlText, b.X + 2, b.Y + b.Height / 2, b.Right - 2, b.Y + b.Height / 2);
				if (!group.Expanded)
					g.DrawLine(SystemPens.ControlText, b.X + b.Width / 2, b.Y + 2, b.X + b.Width / 2, b.Bottom - 2);
				// A DefaultGroupDataFormatter keeps the column renderer's text and decides the
				// name prefix. Any other formatter replaces that text and always gets the prefix,
				// as does a null formatter.
				DefaultGroupDataFormatter gf = DataFormatter as DefaultGroupDataFormatter;
				string text = group.Column.Renderer.GetGroupText(group, group.Column, group.Value);
				if (DataFormatter != null && gf == null)
					text = DataFormatter.FormatData(group.Value);
				if (gf == null || gf.ShowGroupColumnName)
					text = (group.Column.Name ?? "") + ": " + text;
				// The count is of all rows in the group, shown or not, for example "Status: Open
				// (12)".
				text += " (" + group.RowList.Count + ")";
				Rectangle tr = new Rectangle(b.Right + 6, r.Y, Math.Max(0, r.Right - b.Right - 6), r.Height);
				// The bold font is created per draw and disposed right after.
				using (Font f = new Font(list.Font, FontStyle.Bold))
					TextRenderer.DrawText(g, text, f, tr, list.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
			}
		}

		/// <summary>
		/// A named layout of the list: its columns (each visible or not, with its width), the sort
		/// column and order, and the group column.
		/// </summary>
		public class UIState
		{
			private readonly ArrayList _columns = new ArrayList();

			public class ColumnState
			{
				public ColumnState(DataListColumn column)
				{
					Column = column;
					Visible = column.Visible;
					Width = column.Width;
				}

				public DataListColumn Column { get; private set; }
				public bool Visible { get; set; }
				public int Width { get; set; }
			}

			public UIState(string name, DataListColumn[] columns, DataListColumn sortColumn, DataListColumn groupColumn)
			{
				Name = name;
				foreach (DataListColumn c in columns)
				{
					ColumnState s = new ColumnState(c);
					// Every column passed in is marked visible, whatever its current Visible.
					// Capture, by contrast, copies each column's Visible.
					s.Visible = true;
					_columns.Add(s);
				}
				SortColumn = sortColumn;
				GroupColumn = groupColumn;
				// A new state sorts ascending.
				SortOrder = SortOrder.Ascending;
			}

			public string Name { get; set; }
			/// <summary>The ColumnStates, in display order.</summary>
			public IList Columns { get { return _columns; } }
			public DataListColumn SortColumn { get; set; }
			public SortOrder SortOrder { get; set; }
			public DataListColumn GroupColumn { get; set; }

			/// <summary>Takes the list's current layout.</summary>
			internal void Capture(DataList list)
			{
				_columns.Clear();
				// Takes all columns, hidden ones too, with their visibility and width.
				foreach (DataListColumn c in list._allColumns)
					_columns.Add(new ColumnState(c));
				SortColumn = list.SortColumn;
				SortOrder = list.SortOrder;
				GroupColumn = list.GroupColumn;
			}

			/// <summary>Gives the list this layout.</summary>
			internal void Apply(DataList list)
			{
				list.BeginUpdate();
				List<DataListColumn> columns = new List<DataListColumn>();
				foreach (ColumnState s in _columns)
				{
					s.Column.Visible = s.Visible;
					// A width of 0 or less keeps the column's current width.
					if (s.Width > 0)
						s.Column.Width = s.Width;
					columns.Add(s.Column);
				}
				// The list's columns are replaced by the state's columns in the state's order.
				// Columns the state lacks are no longer in Columns.
				list.Columns.Clear();
				list.Columns.AddRange(columns.ToArray());
				list.GroupColumn = GroupColumn;
				list.SortOrder = SortOrder;
				list.SortColumn = SortColumn;
				list.EndUpdate();
			}
		}

		/// <summary>The layouts of a list and which one is active.</summary>
		public class UIStateCollection
		{
			private readonly ArrayList _states = new ArrayList();

			public IList UIStates { get { return _states; } }

			/// <summary>The name of the active state; null before one is set.</summary>
			public string ActiveState { get; private set; }

			public void Add(UIState state)
			{
				_states.Add(state);
			}

			public UIState this[string name]
			{
				get
				{
					foreach (UIState s in _states)
					{
						// Names are matched exactly. With duplicate names the first state wins.
						if (s.Name == name)
							return s;
					}
					return null;
				}
			}

			/// <summary>
			/// Makes the named state the list's layout; saveCurrent first stores the list's
			/// current layout into the state that was active.
			/// </summary>
			public void SetActiveState(DataList list, string name, bool saveCurrent)
			{
				UIState state = this[name];
				// An unknown name changes nothing, not even ActiveState.
				if (state == null)
					return;
				// The old layout must be captured while ActiveState still names the previous
				// state. Otherwise the new state would be overwritten before it is applied.
				if (saveCurrent && this[ActiveState] != null)
					this[ActiveState].Capture(list);
				ActiveState = name;
				state.Apply(list);
				// The states are saved only when the current layout was captured.
				if (saveCurrent)
					list.SaveUIStates();
				list.ShowUIStates();
			}
		}
	}
}
