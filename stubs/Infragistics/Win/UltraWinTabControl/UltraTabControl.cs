// Stand-in for the commercial control suite's UltraTabControl: a row (or rows) of tabs above a
// page area. Selecting a tab, by click or through SelectedTab, shows that tab's page and hides
// the others; the controls of the shared page are shown on every tab.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
    /// <summary>The page of one tab.</summary>
    public class UltraTabPageControl : Panel
    {
    }

    /// <summary>A page whose controls appear on every tab.</summary>
    public class UltraTabSharedControlsPage : UltraTabPageControl
    {
    }

    public class UltraTab
    {
        private string _text = string.Empty;

        internal UltraTabControl TabControl { get; set; }

        public UltraTabPageControl TabPage { get; set; }

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value ?? string.Empty;
                if (TabControl != null)
                {
                    TabControl.PerformLayout();
                    TabControl.Invalidate();
                }
            }
        }
    }

    public class UltraTabsCollection : IEnumerable
    {
        private readonly List<UltraTab> _tabs = new List<UltraTab>();
        private readonly UltraTabControl _owner;

        internal UltraTabsCollection(UltraTabControl owner)
        {
            _owner = owner;
        }

        internal int Count
        {
            get { return _tabs.Count; }
        }

        public UltraTab this[int index]
        {
            get { return _tabs[index]; }
        }

        public void AddRange(UltraTab[] tabs)
        {
            foreach (UltraTab tab in tabs)
            {
                tab.TabControl = _owner;
                _tabs.Add(tab);
            }
            _owner.OnTabsChanged();
        }

        public IEnumerator GetEnumerator()
        {
            return _tabs.GetEnumerator();
        }
    }

    public class UltraTabControl : Control, ISupportInitialize
    {
        private readonly UltraTabsCollection _tabs;
        private readonly List<Rectangle> _tabBounds = new List<Rectangle>();
        private readonly List<Control> _sharedControls = new List<Control>();
        private UltraTab _selectedTab;
        private UltraTabSharedControlsPage _sharedControlsPage;
        private int _tabsPerRow;
        private int _stripHeight;

        public UltraTabControl()
        {
            _tabs = new UltraTabsCollection(this);
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public UltraTabsCollection Tabs
        {
            get { return _tabs; }
        }

        public UltraTabSharedControlsPage SharedControlsPage
        {
            get { return _sharedControlsPage; }
            set
            {
                _sharedControlsPage = value;
                ShowSelectedPage();
            }
        }

        /// <summary>Tabs in one row before the next row starts; 0 keeps all tabs in one row.</summary>
        public int TabsPerRow
        {
            get { return _tabsPerRow; }
            set
            {
                _tabsPerRow = value;
                PerformLayout();
                Invalidate();
            }
        }

        public UltraTab SelectedTab
        {
            get { return _selectedTab; }
            set
            {
                if (value == _selectedTab || (value != null && value.TabControl != this))
                {
                    return;
                }
                _selectedTab = value;
                ShowSelectedPage();
                Invalidate();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            if (_selectedTab == null && _tabs.Count > 0)
            {
                SelectedTab = _tabs[0];
            }
            PerformLayout();
        }

        internal void OnTabsChanged()
        {
            if (_selectedTab == null && _tabs.Count > 0)
            {
                _selectedTab = _tabs[0];
            }
            ShowSelectedPage();
            PerformLayout();
            Invalidate();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            ShowSelectedPage();
        }

        private void ShowSelectedPage()
        {
            UltraTabPageControl selectedPage = _selectedTab != null ? _selectedTab.TabPage : null;
            foreach (Control control in Controls)
            {
                UltraTabPageControl page = control as UltraTabPageControl;
                if (page != null && page != _sharedControlsPage)
                {
                    page.Visible = page == selectedPage;
                }
            }
            if (_sharedControlsPage != null)
            {
                // The shared controls move onto the page that is shown.
                _sharedControlsPage.Visible = false;
                foreach (Control shared in new ArrayList(_sharedControlsPage.Controls))
                {
                    _sharedControls.Add(shared);
                }
                if (selectedPage != null)
                {
                    foreach (Control shared in _sharedControls)
                    {
                        shared.Parent = selectedPage;
                        shared.BringToFront();
                    }
                }
            }
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            _tabBounds.Clear();
            int rowHeight = Font.Height + 8;
            int perRow = _tabsPerRow > 0 ? _tabsPerRow : int.MaxValue;
            int x = 2, row = 0, inRow = 0;
            foreach (UltraTab tab in _tabs)
            {
                int width = TextRenderer.MeasureText(tab.Text, Font).Width + 16;
                if (inRow == perRow || (inRow > 0 && x + width > ClientSize.Width))
                {
                    row++;
                    x = 2;
                    inRow = 0;
                }
                _tabBounds.Add(new Rectangle(x, row * rowHeight, width, rowHeight));
                x += width;
                inRow++;
            }
            _stripHeight = _tabs.Count > 0 ? (row + 1) * rowHeight : 0;

            Rectangle pageArea = new Rectangle(1, _stripHeight + 1, Math.Max(0, ClientSize.Width - 2), Math.Max(0, ClientSize.Height - _stripHeight - 2));
            foreach (Control control in Controls)
            {
                if (control is UltraTabPageControl)
                {
                    // Pages take the area below the tabs, whatever dock they were given.
                    control.Dock = DockStyle.None;
                    control.Bounds = pageArea;
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            for (int i = 0; i < _tabBounds.Count && i < _tabs.Count; i++)
            {
                if (_tabBounds[i].Contains(e.Location))
                {
                    SelectedTab = _tabs[i];
                    break;
                }
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(SystemColors.Control);
            Color border = Office2003ColorTable.Colors.OutlookNavPaneCurrentGroupHeaderGradientDark;
            for (int i = 0; i < _tabBounds.Count && i < _tabs.Count; i++)
            {
                UltraTab tab = _tabs[i];
                Rectangle bounds = _tabBounds[i];
                bool selected = tab == _selectedTab;
                using (SolidBrush back = new SolidBrush(selected ? SystemColors.Window : SystemColors.Control))
                {
                    g.FillRectangle(back, bounds);
                }
                using (Pen pen = new Pen(border))
                {
                    g.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                }
                TextRenderer.DrawText(g, tab.Text, Font, bounds, Enabled ? SystemColors.ControlText : SystemColors.GrayText,
                                      TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
            using (Pen pen = new Pen(border))
            {
                g.DrawRectangle(pen, 0, _stripHeight, ClientSize.Width - 1, ClientSize.Height - _stripHeight - 1);
            }
        }
    }
}
