using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// A page of a PropertyPageContainer. It shows the container's Data (RefreshData is called
	/// when Data changes) and takes part in validating, saving, cancelling and resetting.
	/// </summary>
	public class PropertyPage : UserControl
	{
		private object _data;
		private string _pageName;

		/// <summary>The tab caption; the page's Text when not set.</summary>
		[Localizable(true), DefaultValue(null)]
		public string PageName
		{
			get { return _pageName ?? Text; }
			set
			{
				_pageName = value;
				TabPage tab = Parent as TabPage;
				if (tab != null)
					tab.Text = PageName;
			}
		}

		[DefaultValue(0)]
		public int HelpId { get; set; }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Data
		{
			get { return _data; }
			set
			{
				_data = value;
				RefreshData();
			}
		}

		/// <summary>Shows Data again.</summary>
		public virtual void RefreshData() {}

		/// <summary>False keeps the container from saving; the page then tells the user why.</summary>
		public virtual bool OnValidateInput() { return true; }

		public virtual void OnSave() {}

		public virtual void OnCancel() {}

		/// <summary>Shows the default values; nothing is stored until OnSave.</summary>
		public virtual void ResetToDefaults() {}
	}

	/// <summary>
	/// Property pages shown as tabs; the container itself is the list of its pages. ValidateInput
	/// asks every page in order and selects the first that refuses; Save and Cancel go to every
	/// page that was loaded (a page loads when its tab is first shown), ResetToDefaults to every
	/// page.
	/// </summary>
	public class PropertyPageContainer : UserControl, IList
	{
		private readonly TabControl _tabControl = new TabControl();
		private readonly ArrayList _pages = new ArrayList();
		private object _data;
		private bool _changingPages;

		public PropertyPageContainer()
		{
			_tabControl.Dock = DockStyle.Fill;
			_tabControl.SelectedIndexChanged += delegate
			{
				if (!_changingPages)
					OnSelectedPropertyPageChanged();
			};
			Controls.Add(_tabControl);
		}

		public event EventHandler SelectedPropertyPageChanged;

		[DefaultValue(TabAlignment.Top)]
		public TabAlignment TabAlignment
		{
			get { return _tabControl.Alignment; }
			set { _tabControl.Alignment = value; }
		}

		/// <summary>The object the pages show; setting it hands it to every page.</summary>
		[Browsable(false), DefaultValue(null)]
		public object Data
		{
			get { return _data; }
			set
			{
				_data = value;
				foreach (PropertyPage p in _pages)
					p.Data = value;
			}
		}

		[Browsable(false), DefaultValue(null)]
		public PropertyPage SelectedPropertyPage
		{
			get
			{
				int i = SelectedPropertyPageIndex;
				return i < 0 ? null : (PropertyPage)_pages[i];
			}
			set
			{
				SelectedPropertyPageIndex = value == null ? -1 : _pages.IndexOf(value);
			}
		}

		[Browsable(false), DefaultValue(-1)]
		public int SelectedPropertyPageIndex
		{
			get { return _pages.Count == 0 ? -1 : _tabControl.SelectedIndex; }
			set
			{
				if (value < 0 || value >= _pages.Count || value == _tabControl.SelectedIndex)
					return;
				_tabControl.SelectedIndex = value;
			}
		}

		protected virtual void OnSelectedPropertyPageChanged()
		{
			if (SelectedPropertyPageChanged != null)
				SelectedPropertyPageChanged(this, EventArgs.Empty);
		}

		public bool ValidateInput()
		{
			foreach (PropertyPage p in _pages)
			{
				if (!p.OnValidateInput())
				{
					SelectedPropertyPage = p;
					return false;
				}
			}
			return true;
		}

		public void Save()
		{
			foreach (PropertyPage p in _pages)
				if (p.Created)
					p.OnSave();
		}

		public void Cancel()
		{
			foreach (PropertyPage p in _pages)
				if (p.Created)
					p.OnCancel();
		}

		public void ResetToDefaults()
		{
			foreach (PropertyPage p in _pages)
				p.ResetToDefaults();
		}

		public virtual void Insert(int index, PropertyPage page)
		{
			TabPage tab = new TabPage(page.PageName);
			tab.UseVisualStyleBackColor = true;
			page.Dock = DockStyle.Fill;
			tab.Controls.Add(page);
			_changingPages = true;
			try
			{
				_pages.Insert(index, page);
				_tabControl.TabPages.Insert(index, tab);
			}
			finally
			{
				_changingPages = false;
			}
			page.Data = _data;
		}

		public void RemoveAt(int index)
		{
			PropertyPage page = (PropertyPage)_pages[index];
			_changingPages = true;
			try
			{
				_pages.RemoveAt(index);
				TabPage tab = _tabControl.TabPages[index];
				_tabControl.TabPages.RemoveAt(index);
				tab.Controls.Remove(page);
				tab.Dispose();
			}
			finally
			{
				_changingPages = false;
			}
		}

		#region IList

		public int Count { get { return _pages.Count; } }
		public bool IsReadOnly { get { return false; } }
		public bool IsFixedSize { get { return false; } }
		public bool IsSynchronized { get { return false; } }
		public object SyncRoot { get { return _pages.SyncRoot; } }

		public object this[int index]
		{
			get { return _pages[index]; }
			set
			{
				RemoveAt(index);
				Insert(index, (PropertyPage)value);
			}
		}

		public int Add(object value)
		{
			Insert(_pages.Count, (PropertyPage)value);
			return _pages.Count - 1;
		}

		void IList.Insert(int index, object value)
		{
			Insert(index, (PropertyPage)value);
		}

		public void Remove(object value)
		{
			int i = _pages.IndexOf(value);
			if (i >= 0)
				RemoveAt(i);
		}

		public void Clear()
		{
			while (_pages.Count > 0)
				RemoveAt(_pages.Count - 1);
		}

		public bool Contains(object value) { return _pages.Contains(value); }
		public int IndexOf(object value) { return _pages.IndexOf(value); }
		public void CopyTo(Array array, int index) { _pages.CopyTo(array, index); }
		public IEnumerator GetEnumerator() { return _pages.GetEnumerator(); }

		#endregion
	}
}
