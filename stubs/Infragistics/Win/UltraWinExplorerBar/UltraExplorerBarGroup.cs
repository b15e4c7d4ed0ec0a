// Stand-in for the commercial control suite's explorer-bar group and its settings: a navigation
// group with header text, images and a container control that holds the group's content.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{
    public enum ItemSortType
    {
        None,
        Descending
    }

    public enum GroupStyle
    {
        Default,
        ControlContainer
    }

    public delegate void ActiveGroupChangedEventHandler(object sender, GroupEventArgs e);

    public class GroupEventArgs : EventArgs
    {
        public GroupEventArgs(UltraExplorerBarGroup group)
        {
            Group = group;
        }

        public UltraExplorerBarGroup Group { get; private set; }
    }

    /// <summary>Texts shown by the explorer bar itself, which the program can replace.</summary>
    public static class Resources
    {
        private static readonly ResourceCustomizer _customizer = new ResourceCustomizer();

        public static ResourceCustomizer Customizer
        {
            get { return _customizer; }
        }
    }

    /// <summary>The appearances of a group at one image size.</summary>
    public class UltraExplorerBarGroupAppearances
    {
        private Appearance _headerAppearance = new Appearance();

        public Appearance HeaderAppearance
        {
            get { return _headerAppearance; }
            set { _headerAppearance = value ?? new Appearance(); }
        }
    }

    /// <summary>Behaviour and look of a group; the explorer bar's GroupSettings hold the defaults
    /// for all its groups. Drag, edit, items, ink and hiding are not offered by this stand-in, so
    /// those settings only keep their values.</summary>
    public class UltraExplorerBarGroupSettings
    {
        private readonly UltraExplorerBarGroupAppearances _appearancesLarge = new UltraExplorerBarGroupAppearances();
        private readonly UltraExplorerBarGroupAppearances _appearancesSmall = new UltraExplorerBarGroupAppearances();

        public DefaultableBoolean AllowDrag { get; set; }

        public DefaultableBoolean AllowEdit { get; set; }

        public DefaultableBoolean AllowItemDrop { get; set; }

        public DefaultableBoolean AllowItemUncheck { get; set; }

        public ItemSortType ItemSort { get; set; }

        public DefaultableBoolean NavigationAllowHide { get; set; }

        public DefaultableBoolean ShowExpansionIndicator { get; set; }

        public ShowInkButton ShowInkButton { get; set; }

        public GroupStyle Style { get; set; }

        /// <summary>Used where the group header is drawn with large images.</summary>
        public UltraExplorerBarGroupAppearances AppearancesLarge
        {
            get { return _appearancesLarge; }
        }

        /// <summary>Used where the group is drawn as a small button.</summary>
        public UltraExplorerBarGroupAppearances AppearancesSmall
        {
            get { return _appearancesSmall; }
        }
    }

    /// <summary>The area that shows a group's content while the group is active.</summary>
    public class UltraExplorerBarContainerControl : Panel
    {
    }

    public class UltraExplorerBarGroup
    {
        private readonly UltraExplorerBarGroupSettings _settings = new UltraExplorerBarGroupSettings();
        private readonly UltraExplorerBarContainerControl _container = new UltraExplorerBarContainerControl();
        private string _text = string.Empty;
        private bool _enabled = true;

        internal UltraExplorerBar ExplorerBar { get; set; }

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value ?? string.Empty;
                Refresh();
            }
        }

        public string ToolTipText { get; set; }

        public object Tag { get; set; }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                _container.Enabled = value;
                Refresh();
            }
        }

        /// <summary>True while this is the explorer bar's active group; setting it activates the
        /// group.</summary>
        public bool Selected
        {
            get { return ExplorerBar != null && ExplorerBar.ActiveGroup == this; }
            set
            {
                if (value && ExplorerBar != null)
                {
                    ExplorerBar.ActiveGroup = this;
                }
            }
        }

        public UltraExplorerBarGroupSettings Settings
        {
            get { return _settings; }
        }

        public UltraExplorerBarContainerControl Container
        {
            get { return _container; }
        }

        private void Refresh()
        {
            if (ExplorerBar != null)
            {
                ExplorerBar.Invalidate();
            }
        }
    }

    public class UltraExplorerBarGroupsCollection : IEnumerable
    {
        private readonly List<UltraExplorerBarGroup> _groups = new List<UltraExplorerBarGroup>();
        private readonly UltraExplorerBar _owner;

        internal UltraExplorerBarGroupsCollection(UltraExplorerBar owner)
        {
            _owner = owner;
        }

        internal int Count
        {
            get { return _groups.Count; }
        }

        internal UltraExplorerBarGroup this[int index]
        {
            get { return _groups[index]; }
        }

        internal int IndexOf(UltraExplorerBarGroup group)
        {
            return _groups.IndexOf(group);
        }

        public UltraExplorerBarGroup Add(UltraExplorerBarGroup group)
        {
            _groups.Add(group);
            _owner.OnGroupAdded(group);
            return group;
        }

        public void Clear()
        {
            UltraExplorerBarGroup[] removed = _groups.ToArray();
            _groups.Clear();
            _owner.OnGroupsCleared(removed);
        }

        public IEnumerator GetEnumerator()
        {
            // A copy, so that handlers may change the groups while a caller walks them.
            return _groups.ToArray().GetEnumerator();
        }
    }
}
