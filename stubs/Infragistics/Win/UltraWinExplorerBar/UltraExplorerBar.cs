// Stand-in for the commercial control suite's UltraExplorerBar in its Outlook navigation-pane
// style: the active group's title on top, its container below, and one header button per group
// at the bottom. Clicking an enabled header makes that group active: its container is shown and
// ActiveGroupChanged is raised. Groups that do not fit as large headers (see the "show fewer
// buttons" menu) are offered as small buttons in the bottom strip.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
    public enum UltraExplorerBarStyle
    {
        Default,
        OutlookNavigationPane
    }

    public enum UltraExplorerBarViewStyle
    {
        Default,
        Office2007
    }

    public class UltraExplorerBar : Control, ISupportInitialize
    {
        private const int TitleHeight = 26;
        private const int StripHeight = 28;
        private const int SmallButtonWidth = 26;

        private readonly UltraExplorerBarGroupsCollection _groups;
        private readonly UltraExplorerBarGroupSettings _groupSettings = new UltraExplorerBarGroupSettings();
        private readonly ToolTip _toolTip = new ToolTip();
        private UltraExplorerBarGroup _activeGroup;
        private Size _imageSizeLarge = new Size(24, 24);
        private int _largeHeaderCount = int.MaxValue;
        private object _hotItem;
        private string _toolTipShown;

        public event ActiveGroupChangedEventHandler ActiveGroupChanged;

        public UltraExplorerBar()
        {
            _groups = new UltraExplorerBarGroupsCollection(this);
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public UltraExplorerBarGroupsCollection Groups
        {
            get { return _groups; }
        }

        /// <summary>Defaults for the settings of all groups.</summary>
        public UltraExplorerBarGroupSettings GroupSettings
        {
            get { return _groupSettings; }
        }

        public Size ImageSizeLarge
        {
            get { return _imageSizeLarge; }
            set
            {
                _imageSizeLarge = value;
                PerformLayout();
                Invalidate();
            }
        }

        /// <summary>Groups keep the order they were added in; this stand-in does not drag them.</summary>
        public bool NavigationAllowGroupReorder { get; set; }

        /// <summary>
        /// This is stored but never read, so a right-click does nothing here. The real control
        /// shows its default context menu when this is true.
        /// </summary>
        public bool ShowDefaultContextMenu { get; set; }

        /// <summary>
        /// This is stored but never read, so this stub always paints the navigation-pane layout.
        /// The real control lays out differently for its other styles.
        /// </summary>
        public UltraExplorerBarStyle Style { get; set; }

        /// <summary>
        /// UseOsThemes and ViewStyle are stored but never read, and painting always uses the Office
        /// 2003 colour table. The real control changes its look with them.
        /// </summary>
        public DefaultableBoolean UseOsThemes { get; set; }

        public UltraExplorerBarViewStyle ViewStyle { get; set; }

        /// <summary>The group whose container is shown. Setting another group raises
        /// ActiveGroupChanged.</summary>
        public UltraExplorerBarGroup ActiveGroup
        {
            get { return _activeGroup; }
            set
            {
                if (value == _activeGroup || (value != null && value.ExplorerBar != this))
                {
                    return;
                }
                _activeGroup = value;
                foreach (UltraExplorerBarGroup group in _groups)
                {
                    group.Container.Visible = group == _activeGroup;
                }
                PerformLayout();
                Invalidate();
                if (value != null && ActiveGroupChanged != null)
                {
                    ActiveGroupChanged(this, new GroupEventArgs(value));
                }
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            PerformLayout();
        }

        internal void OnGroupAdded(UltraExplorerBarGroup group)
        {
            group.ExplorerBar = this;
            group.Container.Visible = false;
            Controls.Add(group.Container);
            if (_activeGroup == null)
            {
                ActiveGroup = group;
            }
            PerformLayout();
            Invalidate();
        }

        internal void OnGroupsCleared(UltraExplorerBarGroup[] removed)
        {
            foreach (UltraExplorerBarGroup group in removed)
            {
                Controls.Remove(group.Container);
                group.ExplorerBar = null;
            }
            _activeGroup = null;
            _hotItem = null;
            PerformLayout();
            Invalidate();
        }

        #region Layout

        private int LargeHeaderHeight
        {
            get { return Math.Max(_imageSizeLarge.Height, Font.Height) + 8; }
        }

        private int VisibleLargeHeaders
        {
            get { return Math.Min(_largeHeaderCount, _groups.Count); }
        }

        private Rectangle StripBounds
        {
            get { return new Rectangle(0, ClientSize.Height - StripHeight, ClientSize.Width, StripHeight); }
        }

        private Rectangle LargeHeaderBounds(int index)
        {
            int top = StripBounds.Top - (VisibleLargeHeaders - index) * LargeHeaderHeight;
            return new Rectangle(0, top, ClientSize.Width, LargeHeaderHeight);
        }

        private Rectangle SmallButtonBounds(int index)
        {
            int slot = index - VisibleLargeHeaders;
            return new Rectangle(4 + slot * SmallButtonWidth, StripBounds.Top + 2, SmallButtonWidth - 2, StripHeight - 4);
        }

        private Rectangle CustomizeButtonBounds
        {
            get { return new Rectangle(ClientSize.Width - 18, StripBounds.Top + 2, 16, StripHeight - 4); }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int top = TitleHeight;
            int bottom = StripBounds.Top - VisibleLargeHeaders * LargeHeaderHeight;
            Rectangle area = new Rectangle(1, top, Math.Max(0, ClientSize.Width - 2), Math.Max(0, bottom - top));
            foreach (UltraExplorerBarGroup group in _groups)
            {
                group.Container.Bounds = area;
            }
        }

        /// <summary>The group header, small button, or the string "customize" under a point.</summary>
        private object HitTest(Point pt)
        {
            for (int i = 0; i < _groups.Count; i++)
            {
                Rectangle bounds = i < VisibleLargeHeaders ? LargeHeaderBounds(i) : SmallButtonBounds(i);
                if (bounds.Contains(pt))
                {
                    return _groups[i];
                }
            }
            return CustomizeButtonBounds.Contains(pt) ? "customize" : null;
        }

        #endregion

        #region Mouse

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            object hot = HitTest(e.Location);
            if (hot != _hotItem)
            {
                _hotItem = hot;
                Invalidate();
            }

            string tip = null;
            UltraExplorerBarGroup group = hot as UltraExplorerBarGroup;
            if (group != null)
            {
                bool large = _groups.IndexOf(group) < VisibleLargeHeaders;
                tip = !string.IsNullOrEmpty(group.ToolTipText) ? group.ToolTipText : (large ? null : group.Text);
            }
            else if (hot != null)
            {
                tip = Resources.Customizer.GetString("NavigationQuickCustomizeButton_Tooltip", "Configure buttons");
            }
            if (tip != _toolTipShown)
            {
                _toolTipShown = tip;
                _toolTip.SetToolTip(this, tip);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _hotItem = null;
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            object hit = HitTest(e.Location);
            UltraExplorerBarGroup group = hit as UltraExplorerBarGroup;
            if (group != null)
            {
                if (group.Enabled)
                {
                    ActiveGroup = group;
                }
            }
            else if (hit != null)
            {
                ShowCustomizeMenu();
            }
        }

        private void ShowCustomizeMenu()
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            // This stub's menu offers only the show-more and show-fewer items. The real
            // quick-customize menu also has pane options and an add-or-remove-buttons list.
            ToolStripItem more = menu.Items.Add(Resources.Customizer.GetString("NavigationQuickCustomizeMenu_ShowMoreButtons", "Show More Buttons"));
            more.Enabled = VisibleLargeHeaders < _groups.Count;
            more.Click += delegate { _largeHeaderCount = VisibleLargeHeaders + 1; PerformLayout(); Invalidate(); };
            ToolStripItem fewer = menu.Items.Add(Resources.Customizer.GetString("NavigationQuickCustomizeMenu_ShowFewerButtons", "Show Fewer Buttons"));
            fewer.Enabled = VisibleLargeHeaders > 0;
            fewer.Click += delegate { _largeHeaderCount = VisibleLargeHeaders - 1; PerformLayout(); Invalidate(); };
            menu.Closed += delegate { BeginInvoke((MethodInvoker)menu.Dispose); };
            Rectangle button = CustomizeButtonBounds;
            menu.Show(this, new Point(button.Left, button.Top), ToolStripDropDownDirection.AboveLeft);
        }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            MicrosoftColorTable colors = Office2003ColorTable.Colors;
            g.Clear(SystemColors.Control);

            // Title of the active group.
            Rectangle title = new Rectangle(0, 0, ClientSize.Width, TitleHeight);
            if (title.Width > 0)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(title, colors.OutlookNavPaneCurrentGroupHeaderGradientLight,
                                                                           colors.OutlookNavPaneCurrentGroupHeaderGradientDark, LinearGradientMode.Vertical))
                {
                    g.FillRectangle(brush, title);
                }
                if (_activeGroup != null)
                {
                    using (Font bold = new Font(Font, FontStyle.Bold))
                    {
                        TextRenderer.DrawText(g, _activeGroup.Text, bold, Rectangle.Inflate(title, -4, 0), colors.OutlookNavPaneCurrentGroupHeaderForecolor,
                                              TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    }
                }
            }

            for (int i = 0; i < _groups.Count; i++)
            {
                if (i < VisibleLargeHeaders)
                {
                    PaintLargeHeader(g, _groups[i], LargeHeaderBounds(i));
                }
                else
                {
                    PaintSmallButton(g, _groups[i], SmallButtonBounds(i));
                }
            }

            // Bottom strip with the customize button.
            Rectangle strip = StripBounds;
            using (Pen pen = new Pen(colors.OutlookNavPaneCurrentGroupHeaderGradientDark))
            {
                g.DrawLine(pen, strip.Left, strip.Top, strip.Right, strip.Top);
                g.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            }
            Rectangle customize = CustomizeButtonBounds;
            if ("customize".Equals(_hotItem))
            {
                g.FillRectangle(SystemBrushes.ControlLightLight, customize);
            }
            TextRenderer.DrawText(g, "\u00bb", Font, customize, SystemColors.ControlText,
                                  TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        private Color HeaderBackColor(UltraExplorerBarGroup group)
        {
            if (group == _activeGroup)
            {
                return Office2003ColorTable.Colors.OutlookNavPaneCurrentGroupHeaderGradientLight;
            }
            return group == _hotItem && group.Enabled ? SystemColors.ControlLightLight : SystemColors.Control;
        }

        private void PaintLargeHeader(Graphics g, UltraExplorerBarGroup group, Rectangle bounds)
        {
            using (SolidBrush back = new SolidBrush(HeaderBackColor(group)))
            {
                g.FillRectangle(back, bounds);
            }
            using (Pen pen = new Pen(Office2003ColorTable.Colors.OutlookNavPaneCurrentGroupHeaderGradientDark))
            {
                g.DrawLine(pen, bounds.Left, bounds.Top, bounds.Right, bounds.Top);
            }

            int textLeft = bounds.Left + 6;
            Image image = group.Settings.AppearancesLarge.HeaderAppearance.ResolveImage(null);
            if (image != null)
            {
                Rectangle imageBounds = new Rectangle(bounds.Left + 6, bounds.Top + (bounds.Height - _imageSizeLarge.Height) / 2,
                                                      _imageSizeLarge.Width, _imageSizeLarge.Height);
                DrawImage(g, image, imageBounds, group.Enabled);
                textLeft = imageBounds.Right + 6;
            }

            Color fore = !group.Enabled ? SystemColors.GrayText
                       : group == _activeGroup ? Office2003ColorTable.Colors.OutlookNavPaneCurrentGroupHeaderForecolor
                       : SystemColors.ControlText;
            using (Font bold = new Font(Font, FontStyle.Bold))
            {
                Rectangle textBounds = new Rectangle(textLeft, bounds.Top, Math.Max(0, bounds.Right - textLeft - 4), bounds.Height);
                TextRenderer.DrawText(g, group.Text, bold, textBounds, fore,
                                      TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        private void PaintSmallButton(Graphics g, UltraExplorerBarGroup group, Rectangle bounds)
        {
            using (SolidBrush back = new SolidBrush(HeaderBackColor(group)))
            {
                g.FillRectangle(back, bounds);
            }
            Image image = group.Settings.AppearancesSmall.HeaderAppearance.ResolveImage(null)
                          ?? group.Settings.AppearancesLarge.HeaderAppearance.ResolveImage(null);
            if (image != null)
            {
                Rectangle imageBounds = new Rectangle(bounds.Left + (bounds.Width - 16) / 2, bounds.Top + (bounds.Height - 16) / 2, 16, 16);
                DrawImage(g, image, imageBounds, group.Enabled);
            }
            else
            {
                string letter = group.Text.Length > 0 ? group.Text.Substring(0, 1) : string.Empty;
                TextRenderer.DrawText(g, letter, Font, bounds, group.Enabled ? SystemColors.ControlText : SystemColors.GrayText,
                                      TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        private static void DrawImage(Graphics g, Image image, Rectangle bounds, bool enabled)
        {
            if (enabled)
            {
                g.DrawImage(image, bounds);
            }
            else
            {
                using (Bitmap scaled = new Bitmap(image, bounds.Size))
                {
                    ControlPaint.DrawImageDisabled(g, scaled, bounds.X, bounds.Y, SystemColors.Control);
                }
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
