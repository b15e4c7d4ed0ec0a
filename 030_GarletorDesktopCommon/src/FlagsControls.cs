using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	internal static class FlagsDrawing
	{
		/// <summary>Every language the system knows, by LCID (custom and invariant cultures left out).</summary>
		public static int[] AllLcids()
		{
			List<int> lcids = new List<int>();
			foreach (CultureInfo ci in CultureInfo.GetCultures(CultureTypes.AllCultures))
			{
				int lcid = ci.LCID;
				if (lcid != 127 && lcid != 4096 && lcid != 0 && !lcids.Contains(lcid))
					lcids.Add(lcid);
			}
			return lcids.ToArray();
		}

		public static void Draw(DrawItemEventArgs e, string text, Image flag)
		{
			e.DrawBackground();
			int x = e.Bounds.X + 2;
			if (flag != null)
			{
				e.Graphics.DrawImage(flag, x, e.Bounds.Y + (e.Bounds.Height - flag.Height) / 2, flag.Width, flag.Height);
				x += flag.Width + 4;
			}
			Rectangle r = new Rectangle(x, e.Bounds.Y, Math.Max(0, e.Bounds.Right - x), e.Bounds.Height);
			TextRenderer.DrawText(e.Graphics, text, e.Font, r, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			e.DrawFocusRectangle();
		}
	}

	/// <summary>A combo box of languages, each shown with its flag; SelectedLCID is the chosen language.</summary>
	public class FlagsComboBox : ComboBox
	{
		/// <summary>The LCID of the "all languages" entry.</summary>
		public const int AllLanguagesLcid = -1;

		private bool _shouldSort = true;
		private bool _showAllLanguagesString;

		public class FlagsComboBoxItem
		{
			private readonly int _lcid;
			private readonly string _displayName;
			private readonly Image _flag;

			public FlagsComboBoxItem(int lcid, string displayName, Image flag)
			{
				_lcid = lcid;
				_displayName = displayName;
				_flag = flag;
			}

			public int LCID { get { return _lcid; } }
			public string DisplayName { get { return _displayName; } }
			public Image Flag { get { return _flag; } }

			public override string ToString()
			{
				return _displayName;
			}
		}

		public FlagsComboBox()
		{
			DrawMode = DrawMode.OwnerDrawFixed;
			DropDownStyle = ComboBoxStyle.DropDownList;
		}

		/// <summary>Whether SetLanguages and AddAllLanguages sort the languages by display name.</summary>
		[DefaultValue(true)]
		public bool ShouldSort
		{
			get { return _shouldSort; }
			set { _shouldSort = value; }
		}

		/// <summary>Whether the list starts with an "all languages" entry (SelectedLCID -1).</summary>
		[DefaultValue(false)]
		public bool ShowAllLanguagesString
		{
			get { return _showAllLanguagesString; }
			set { _showAllLanguagesString = value; }
		}

		/// <summary>The LCID of the selected language; 0 when none. Setting an LCID not in the list selects nothing.</summary>
		[DefaultValue(0)]
		public int SelectedLCID
		{
			get
			{
				FlagsComboBoxItem item = SelectedItem as FlagsComboBoxItem;
				return item == null ? 0 : item.LCID;
			}
			set
			{
				for (int i = 0; i < Items.Count; i++)
				{
					FlagsComboBoxItem item = Items[i] as FlagsComboBoxItem;
					if (item != null && item.LCID == value)
					{
						SelectedIndex = i;
						return;
					}
				}
				SelectedIndex = -1;
			}
		}

		/// <summary>
		/// Replaces the list with the given LCIDs (null leaves it empty), keeping the selection where it
		/// can; with nothing to keep, a list with the "all languages" entry selects that entry.
		/// </summary>
		public void SetLanguages(IEnumerable lcids)
		{
			int selected = SelectedLCID;
			BeginUpdate();
			Items.Clear();
			if (_showAllLanguagesString)
				Items.Add(new FlagsComboBoxItem(AllLanguagesLcid, "All languages", null));
			List<FlagsComboBoxItem> items = new List<FlagsComboBoxItem>();
			if (lcids != null)
			{
				foreach (object o in lcids)
				{
					int lcid = Convert.ToInt32(o);
					items.Add(new FlagsComboBoxItem(lcid, Languages.GetDisplayName(lcid), Languages.GetFlag(lcid)));
				}
			}
			if (_shouldSort)
				items.Sort(delegate(FlagsComboBoxItem a, FlagsComboBoxItem b) { return string.Compare(a.DisplayName, b.DisplayName, StringComparison.CurrentCulture); });
			Items.AddRange(items.ToArray());
			EndUpdate();
			if (selected != 0)
				SelectedLCID = selected;
			else if (_showAllLanguagesString)
				SelectedIndex = 0;
		}

		public void AddAllLanguages()
		{
			SetLanguages(FlagsDrawing.AllLcids());
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			if (e.Index < 0 || e.Index >= Items.Count)
			{
				e.DrawBackground();
				return;
			}
			object o = Items[e.Index];
			FlagsComboBoxItem item = o as FlagsComboBoxItem;
			FlagsDrawing.Draw(e, item != null ? item.DisplayName : GetItemText(o), item != null ? item.Flag : null);
		}
	}

	/// <summary>A list box of languages, each shown with its flag; SelectedLCIDs are the chosen ones.</summary>
	public class FlagsListBox : ListBox
	{
		private bool _showCheckBox;

		public class FlagsListBoxItem
		{
			private readonly int _lcid;
			private readonly string _displayName;
			private readonly Image _flag;

			public FlagsListBoxItem(int lcid, string displayName, Image flag)
			{
				_lcid = lcid;
				_displayName = displayName;
				_flag = flag;
			}

			public int LCID { get { return _lcid; } }
			public string DisplayName { get { return _displayName; } }
			public Image Flag { get { return _flag; } }
			public bool Checked { get; set; }

			public override string ToString()
			{
				return _displayName;
			}
		}

		public FlagsListBox()
		{
			DrawMode = DrawMode.OwnerDrawFixed;
			ItemHeight = 18;
		}

		/// <summary>Whether each item shows a check box, toggled by clicking it.</summary>
		[DefaultValue(false)]
		public bool ShowCheckBox
		{
			get { return _showCheckBox; }
			set { _showCheckBox = value; Invalidate(); }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int[] SelectedLCIDs
		{
			get
			{
				List<int> lcids = new List<int>();
				foreach (object o in SelectedItems)
				{
					FlagsListBoxItem item = o as FlagsListBoxItem;
					if (item != null)
						lcids.Add(item.LCID);
				}
				return lcids.ToArray();
			}
			set
			{
				List<int> wanted = new List<int>(value ?? new int[0]);
				BeginUpdate();
				for (int i = 0; i < Items.Count; i++)
				{
					FlagsListBoxItem item = Items[i] as FlagsListBoxItem;
					if (SelectionMode != SelectionMode.None)
						SetSelected(i, item != null && wanted.Contains(item.LCID));
				}
				EndUpdate();
			}
		}

		public void SetLanguages(IEnumerable lcids)
		{
			BeginUpdate();
			Items.Clear();
			if (lcids != null)
			{
				foreach (object o in lcids)
				{
					int lcid = Convert.ToInt32(o);
					Items.Add(new FlagsListBoxItem(lcid, Languages.GetDisplayName(lcid), Languages.GetFlag(lcid)));
				}
			}
			EndUpdate();
			ReSort();
		}

		public void AddAllLanguages()
		{
			SetLanguages(FlagsDrawing.AllLcids());
		}

		/// <summary>Sorts the items by display name again (after items were added), keeping the selection.</summary>
		public void ReSort()
		{
			int[] selected = SelectedLCIDs;
			List<object> items = new List<object>();
			foreach (object o in Items)
				items.Add(o);
			items.Sort(delegate(object a, object b) { return string.Compare(ItemName(a), ItemName(b), StringComparison.CurrentCulture); });
			BeginUpdate();
			Items.Clear();
			Items.AddRange(items.ToArray());
			EndUpdate();
			SelectedLCIDs = selected;
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			int i = IndexFromPoint(e.Location);
			if (_showCheckBox && i >= 0 && e.X < 16)
			{
				FlagsListBoxItem item = Items[i] as FlagsListBoxItem;
				if (item != null)
				{
					item.Checked = !item.Checked;
					Invalidate(GetItemRectangle(i));
				}
			}
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			if (e.Index < 0 || e.Index >= Items.Count)
				return;
			object o = Items[e.Index];
			FlagsListBoxItem item = o as FlagsListBoxItem;
			Rectangle bounds = e.Bounds;
			if (_showCheckBox)
			{
				e.Graphics.FillRectangle(SystemBrushes.Window, bounds.X, bounds.Y, 16, bounds.Height);
				ControlPaint.DrawCheckBox(e.Graphics, bounds.X + 1, bounds.Y + (bounds.Height - 13) / 2, 13, 13,
					item != null && item.Checked ? ButtonState.Checked : ButtonState.Normal);
				bounds = new Rectangle(bounds.X + 16, bounds.Y, bounds.Width - 16, bounds.Height);
			}
			FlagsDrawing.Draw(new DrawItemEventArgs(e.Graphics, e.Font, bounds, e.Index, e.State, e.ForeColor, e.BackColor),
				ItemName(o), item != null ? item.Flag : null);
		}

		/// <summary>The name an item shows: a language's display name, else the item's text.</summary>
		private string ItemName(object o)
		{
			FlagsListBoxItem item = o as FlagsListBoxItem;
			return item != null ? item.DisplayName : GetItemText(o);
		}
	}
}
