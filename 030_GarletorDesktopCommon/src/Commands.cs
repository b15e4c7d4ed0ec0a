using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// A command shown as any number of menu and tool bar items. Every item made from it carries
	/// the command in its Tag; clicking one calls the command's OnClick, whose Click event has the
	/// command as sender; Text, Enabled, Visible, images and (for check boxes) Checked reach every
	/// item made from it. The item the pointer is on is SelectedMenuItem, so its StatusLine can be shown.
	/// </summary>
	public abstract class CommandBarItem : Component
	{
		private static CommandBarItem _selectedMenuItem;
		private readonly List<ToolStripItem> _items = new List<ToolStripItem>();
		private string _text;
		private string _toolTip;
		private string _statusLine;
		private bool _enabled = true;
		private bool _visible = true;
		private Icon _icon;
		private Image _image;
		private object _tag;

		public static event EventHandler SelectedMenuItemChanged;

		/// <summary>The command whose item the pointer or keyboard is on; null when none.</summary>
		public static CommandBarItem SelectedMenuItem
		{
			get { return _selectedMenuItem; }
		}

		private static void SetSelectedMenuItem(CommandBarItem item)
		{
			if (_selectedMenuItem == item)
				return;
			_selectedMenuItem = item;
			if (SelectedMenuItemChanged != null)
				SelectedMenuItemChanged(null, EventArgs.Empty);
		}

		protected CommandBarItem()
		{
		}

		protected CommandBarItem(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}

		public event EventHandler Click;

		[Localizable(true), DefaultValue(null)]
		public string Text
		{
			get { return _text; }
			set { _text = value; ForEach(delegate(ToolStripItem i) { i.Text = value; }); }
		}

		[Localizable(true), DefaultValue(null)]
		public string ToolTip
		{
			get { return _toolTip; }
			set { _toolTip = value; ForEach(delegate(ToolStripItem i) { i.ToolTipText = value; }); }
		}

		[Localizable(true), DefaultValue(null)]
		public string StatusLine
		{
			get { return _statusLine; }
			set { _statusLine = value; }
		}

		[DefaultValue(true)]
		public bool Enabled
		{
			get { return _enabled; }
			set { _enabled = value; ForEach(delegate(ToolStripItem i) { i.Enabled = value; }); }
		}

		[DefaultValue(true)]
		public bool Visible
		{
			get { return _visible; }
			set { _visible = value; ForEach(delegate(ToolStripItem i) { i.Visible = value; }); }
		}

		[Localizable(true), DefaultValue(null)]
		public Icon Icon
		{
			get { return _icon; }
			set { _icon = value; UpdateImages(); }
		}

		[Localizable(true), DefaultValue(null)]
		public Image Image
		{
			get { return _image; }
			set { _image = value; UpdateImages(); }
		}

		[DefaultValue(null), TypeConverter(typeof(StringConverter))]
		public object Tag
		{
			get { return _tag; }
			set { _tag = value; }
		}

		[DefaultValue(MergeAction.Append)]
		public MergeAction MergeAction { get; set; } = MergeAction.Append;

		[DefaultValue(-1)]
		public int MergeIndex { get; set; } = -1;

		/// <summary>The image items show: Image, else Icon as a 16x16 bitmap.</summary>
		protected Image ItemImage
		{
			get
			{
				if (_image != null)
					return _image;
				return _icon == null ? null : Util.IconToBitmap(_icon, 16, 16);
			}
		}

		/// <summary>The items made from this command that are still alive.</summary>
		protected IList<ToolStripItem> Items
		{
			get
			{
				_items.RemoveAll(delegate(ToolStripItem i) { return i.IsDisposed; });
				return _items;
			}
		}

		protected void ForEach(Action<ToolStripItem> action)
		{
			foreach (ToolStripItem i in Items)
				action(i);
		}

		protected virtual void UpdateImages()
		{
			Image image = ItemImage;
			ForEach(delegate(ToolStripItem i) { i.Image = image; });
		}

		/// <summary>Joins a new item to the command and gives it the command's state.</summary>
		protected T Attach<T>(T item) where T : ToolStripItem
		{
			item.Text = _text;
			item.ToolTipText = _toolTip;
			item.Enabled = _enabled;
			item.Visible = _visible;
			item.Image = ItemImage;
			item.Tag = this;
			item.MergeAction = MergeAction;
			item.MergeIndex = MergeIndex;
			item.Click += delegate { OnClick(EventArgs.Empty); };
			item.MouseEnter += delegate { SetSelectedMenuItem(this); };
			item.MouseLeave += delegate { if (_selectedMenuItem == this) SetSelectedMenuItem(null); };
			ToolStripMenuItem menuItem = item as ToolStripMenuItem;
			if (menuItem != null)
			{
				menuItem.DropDownOpened += delegate { SetSelectedMenuItem(null); };
			}
			_items.Add(item);
			return item;
		}

		/// <summary>Raises Click with the command as sender.</summary>
		protected virtual void OnClick(EventArgs e)
		{
			if (Click != null)
				Click(this, e);
		}

		/// <summary>Runs the command as a click on one of its items would.</summary>
		public void PerformClick()
		{
			if (_enabled)
				OnClick(EventArgs.Empty);
		}

		public abstract ToolStripMenuItem CreateToolStripMenuItem();

		protected override void Dispose(bool disposing)
		{
			if (disposing && _selectedMenuItem == this)
				SetSelectedMenuItem(null);
			base.Dispose(disposing);
		}
	}

	/// <summary>A command shown as a menu item with a shortcut and as a tool bar button.</summary>
	public class CommandBarButton : CommandBarItem
	{
		private Keys _shortcut;
		private bool _showToolBarText;

		public CommandBarButton() {}

		public CommandBarButton(IContainer container) : base(container) {}

		public CommandBarButton(string text)
		{
			Text = text;
		}

		public CommandBarButton(string text, Keys shortcut) : this(text)
		{
			_shortcut = shortcut;
		}

		public CommandBarButton(string text, EventHandler clickHandler) : this(text)
		{
			if (clickHandler != null)
				Click += clickHandler;
		}

		public CommandBarButton(string text, EventHandler clickHandler, Keys shortcut) : this(text, clickHandler)
		{
			_shortcut = shortcut;
		}

		public CommandBarButton(string text, Icon icon, Keys shortcut) : this(text, shortcut)
		{
			Icon = icon;
		}

		public CommandBarButton(string text, Icon icon, Keys shortcut, EventHandler clickHandler) : this(text, icon, shortcut)
		{
			if (clickHandler != null)
				Click += clickHandler;
		}

		public CommandBarButton(string text, Image image, Keys shortcut, EventHandler clickHandler) : this(text, shortcut)
		{
			Image = image;
			if (clickHandler != null)
				Click += clickHandler;
		}

		[DefaultValue(Keys.None)]
		public Keys Shortcut
		{
			get { return _shortcut; }
			set
			{
				_shortcut = value;
				ForEach(delegate(ToolStripItem i)
				{
					ToolStripMenuItem m = i as ToolStripMenuItem;
					if (m != null)
						m.ShortcutKeys = value;
				});
			}
		}

		/// <summary>Whether tool bar buttons show the text beside the image.</summary>
		[DefaultValue(false)]
		public bool ShowToolBarText
		{
			get { return _showToolBarText; }
			set
			{
				_showToolBarText = value;
				ForEach(delegate(ToolStripItem i)
				{
					if (!(i is ToolStripMenuItem))
						i.DisplayStyle = ToolBarDisplayStyle;
				});
			}
		}

		/// <summary>Whether the tool bar item opens a drop-down (its menu items go into DropDownItems).</summary>
		[DefaultValue(false)]
		public bool IsDropDown { get; set; }

		[DefaultValue(0u)]
		public uint HelpId { get; set; }

		private ToolStripItemDisplayStyle ToolBarDisplayStyle
		{
			get { return _showToolBarText || ItemImage == null ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image; }
		}

		public override ToolStripMenuItem CreateToolStripMenuItem()
		{
			ToolStripMenuItem item = Attach(new ToolStripMenuItem());
			item.ShortcutKeys = _shortcut;
			return item;
		}

		public ToolStripItem CreateToolStripItem()
		{
			ToolStripItem item = IsDropDown ? (ToolStripItem)new ToolStripDropDownButton() : new ToolStripButton();
			Attach(item);
			item.DisplayStyle = ToolBarDisplayStyle;
			if (string.IsNullOrEmpty(ToolTip))
				item.ToolTipText = (Text ?? "").Replace("&", "");
			return item;
		}

		protected override void UpdateImages()
		{
			base.UpdateImages();
			ForEach(delegate(ToolStripItem i)
			{
				if (!(i is ToolStripMenuItem))
					i.DisplayStyle = ToolBarDisplayStyle;
			});
		}
	}

	/// <summary>A command with a check mark, shown as a checkable menu item.</summary>
	public class CommandBarCheckBox : CommandBarItem
	{
		private bool _checked;

		public CommandBarCheckBox(string text)
		{
			Text = text;
		}

		public CommandBarCheckBox(Image image, string text, string toolTip, string statusLine) : this(text)
		{
			Image = image;
			ToolTip = toolTip;
			StatusLine = statusLine;
		}

		[DefaultValue(false)]
		public bool Checked
		{
			get { return _checked; }
			set
			{
				_checked = value;
				ForEach(delegate(ToolStripItem i)
				{
					ToolStripMenuItem m = i as ToolStripMenuItem;
					if (m != null)
						m.Checked = value;
					ToolStripButton b = i as ToolStripButton;
					if (b != null)
						b.Checked = value;
				});
			}
		}

		public override ToolStripMenuItem CreateToolStripMenuItem()
		{
			ToolStripMenuItem item = Attach(new ToolStripMenuItem());
			item.Checked = _checked;
			return item;
		}
	}
}
