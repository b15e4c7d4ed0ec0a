// Stand-in for the commercial control suite's UltraListView in its details view: a main column
// and sub-item columns, with items added by key and text and sub-item values set afterwards,
// shown through a WinForms ListView.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
    public enum UltraListViewStyle
    {
        Details
    }

    public class UltraListViewItemSettings
    {
        private readonly ListView _list;
        private DefaultableBoolean _allowEdit;

        internal UltraListViewItemSettings(ListView list)
        {
            _list = list;
        }

        /// <summary>Whether the user may edit an item's text in place.</summary>
        public DefaultableBoolean AllowEdit
        {
            get { return _allowEdit; }
            set
            {
                _allowEdit = value;
                _list.LabelEdit = value == DefaultableBoolean.True;
            }
        }
    }

    public class UltraListViewDetailsSettings
    {
        private readonly ListView _list;

        internal UltraListViewDetailsSettings(ListView list)
        {
            _list = list;
        }

        public bool AllowColumnMoving
        {
            get { return _list.AllowColumnReorder; }
            set { _list.AllowColumnReorder = value; }
        }

        public bool FullRowSelect
        {
            get { return _list.FullRowSelect; }
            set { _list.FullRowSelect = value; }
        }

        /// <summary>Size of the item images; this stand-in shows items without images.</summary>
        public Size ImageSize { get; set; }
    }

    public class UltraListViewColumn
    {
        private readonly ColumnHeader _header;

        internal UltraListViewColumn(ColumnHeader header)
        {
            _header = header;
        }

        /// <summary>Type of the values in the column; values are shown as their text.</summary>
        public Type DataType { get; set; }

        public int Width
        {
            get { return _header.Width; }
            set { _header.Width = value; }
        }

        public string Text
        {
            get { return _header.Text; }
            set { _header.Text = value; }
        }

        public string Key
        {
            get { return _header.Name; }
            set { _header.Name = value; }
        }
    }

    public class UltraListViewSubItemColumnsCollection
    {
        private readonly UltraListView _owner;
        private readonly System.Collections.Generic.List<UltraListViewColumn> _columns = new System.Collections.Generic.List<UltraListViewColumn>();

        internal UltraListViewSubItemColumnsCollection(UltraListView owner)
        {
            _owner = owner;
        }

        internal int Count
        {
            get { return _columns.Count; }
        }

        public UltraListViewColumn this[int index]
        {
            get { return _columns[index]; }
        }

        public UltraListViewColumn Add(string key)
        {
            ColumnHeader header = new ColumnHeader { Name = key, Text = key };
            _owner.InnerList.Columns.Add(header);
            UltraListViewColumn column = new UltraListViewColumn(header);
            _columns.Add(column);
            foreach (ListViewItem item in _owner.InnerList.Items)
            {
                item.SubItems.Add(string.Empty);
            }
            return column;
        }
    }

    public class UltraListViewSubItem
    {
        private readonly ListViewItem.ListViewSubItem _subItem;
        private object _value;

        internal UltraListViewSubItem(ListViewItem.ListViewSubItem subItem)
        {
            _subItem = subItem;
        }

        public object Value
        {
            get { return _value; }
            set
            {
                _value = value;
                _subItem.Text = Convert.ToString(value, CultureInfo.CurrentCulture) ?? string.Empty;
            }
        }
    }

    public class UltraListViewSubItemsCollection
    {
        private readonly UltraListViewSubItem[] _subItems;

        internal UltraListViewSubItemsCollection(ListViewItem item)
        {
            // The list item's own text is sub-item 0 of the ListView, so sub-item i of this
            // collection is ListView sub-item i + 1.
            _subItems = new UltraListViewSubItem[item.SubItems.Count - 1];
            for (int i = 0; i < _subItems.Length; i++)
            {
                _subItems[i] = new UltraListViewSubItem(item.SubItems[i + 1]);
            }
        }

        public UltraListViewSubItem this[int index]
        {
            get { return _subItems[index]; }
        }
    }

    public class UltraListViewItem
    {
        private readonly UltraListViewSubItemsCollection _subItems;

        internal UltraListViewItem(ListViewItem item)
        {
            _subItems = new UltraListViewSubItemsCollection(item);
        }

        public UltraListViewSubItemsCollection SubItems
        {
            get { return _subItems; }
        }
    }

    public class UltraListViewItemsCollection
    {
        private readonly UltraListView _owner;

        internal UltraListViewItemsCollection(UltraListView owner)
        {
            _owner = owner;
        }

        public void Clear()
        {
            _owner.InnerList.Items.Clear();
        }

        public UltraListViewItem Add(string key, string text)
        {
            ListViewItem item = new ListViewItem(text ?? string.Empty) { Name = key };
            for (int i = 0; i < _owner.SubItemColumns.Count; i++)
            {
                item.SubItems.Add(string.Empty);
            }
            _owner.InnerList.Items.Add(item);
            return new UltraListViewItem(item);
        }
    }

    public class UltraListView : Control, ISupportInitialize
    {
        private readonly ListView _list = new ListView();
        private readonly UltraListViewColumn _mainColumn;
        private readonly UltraListViewSubItemColumnsCollection _subItemColumns;
        private readonly UltraListViewItemsCollection _items;
        private readonly UltraListViewItemSettings _itemSettings;
        private readonly UltraListViewDetailsSettings _viewSettingsDetails;
        private UltraListViewStyle _view;

        public UltraListView()
        {
            _list.Dock = DockStyle.Fill;
            _list.View = System.Windows.Forms.View.Details;
            _list.HideSelection = false;
            ColumnHeader mainHeader = new ColumnHeader();
            _list.Columns.Add(mainHeader);
            _mainColumn = new UltraListViewColumn(mainHeader);
            _subItemColumns = new UltraListViewSubItemColumnsCollection(this);
            _items = new UltraListViewItemsCollection(this);
            _itemSettings = new UltraListViewItemSettings(_list);
            _viewSettingsDetails = new UltraListViewDetailsSettings(_list);
            Controls.Add(_list);
        }

        internal ListView InnerList
        {
            get { return _list; }
        }

        public UltraListViewColumn MainColumn
        {
            get { return _mainColumn; }
        }

        public UltraListViewSubItemColumnsCollection SubItemColumns
        {
            get { return _subItemColumns; }
        }

        public UltraListViewItemsCollection Items
        {
            get { return _items; }
        }

        public UltraListViewItemSettings ItemSettings
        {
            get { return _itemSettings; }
        }

        public UltraListViewDetailsSettings ViewSettingsDetails
        {
            get { return _viewSettingsDetails; }
        }

        /// <summary>Only the details view is offered.</summary>
        public UltraListViewStyle View
        {
            get { return _view; }
            // The value is only stored and never reaches the inner ListView, which stays in its
            // details view. The real UltraListView changes its display when View is set.
            set { _view = value; }
        }

        public void BeginInit()
        {
            _list.BeginUpdate();
        }

        public void EndInit()
        {
            _list.EndUpdate();
        }
    }
}
