using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Core.Globalization;

namespace Garletor.Desktop.Studio.Common
{
    /// <summary>
    /// A status bar control used to display an item which has been minimized, with its progress.
    /// </summary>
    public partial class StatusBarMinimizableControl : UserControl
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public StatusBarMinimizableControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// The manager which the item is to be maximized with.
        /// </summary>
        public IStatusBarMinimizableManager Manager
        {
            get { return _manager; }
            set { _manager = value; }
        }

        /// <summary>
        /// The item which is to be maximized.
        /// </summary>
        public IStatusBarMinimizable StatusBarMinimizable
        {
            get { return _item; }
            // The value must be non-null because it is dereferenced immediately. Each assignment
            // subscribes to StatusChanged and redraws once.
            set
            {
                if (_item != null)
                {
                    _item.StatusChanged -= new EventHandler(_item_StatusChanged);
                }
                _item = value;
                _item.StatusChanged += new EventHandler(_item_StatusChanged);
                UpdateUI();
            }
        }
        #endregion

        #region private Methods

        private void _item_StatusChanged(object sender, EventArgs e)
        {
            // Must invoke since the progress item will be attempting to set the status
            // from a background thread.
            Invoke(new System.Threading.ThreadStart(UpdateUI));
        }

        private void UpdateUI()
        {
            _pictureBox.Image = _item.StatusImage;
            _linkLabel.Text = _item.StatusMessage;
            // A completed item always shows a full bar. Otherwise the value is capped because
            // ProgressBar.Value above its default maximum of 100 throws, so 130 shows as 100.
            _progressBar.Value = (_item.IsCompleted ? 100 : Math.Min(_item.PercentComplete, 100));
        }

        private void _linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The item is removed from the manager only when Maximize reports success. Manager
            // must be set before the link can be clicked.
            if (_item.Maximize())
            {
                _manager.RemoveStatusBarMinimizable(_item);
            }
        }
        #endregion

        #region Member Variables

        private IStatusBarMinimizableManager _manager;
        private IStatusBarMinimizable _item;
        #endregion
    }
}
