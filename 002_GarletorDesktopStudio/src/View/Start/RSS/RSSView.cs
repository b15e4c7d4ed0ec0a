/*
 * Downloads an RSS feed and shows its item titles as clickable links in a grid, with the feed's
 * title and optional image in a header. RSSView_Load creates the bound item list and sets _loaded,
 * and then the Load handler or the URL setter calls Reload. Reload raises LoadStart and hands the
 * URL to the background worker. DoWork builds an RssFeed, and RunWorkerCompleted stores it and
 * calls OnLoadComplete, which runs BindToUI and then RefreshData. Clicking a title cell raises
 * LinkClicked with that item's Link.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Drawing;
using System.ComponentModel;

namespace Garletor.Desktop.Studio.View.Start.RSS
{
    public class RSSView : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel _contentPanel;
        private System.Windows.Forms.DataGridView _dataGridView;
        private System.Windows.Forms.Panel _imagePanel;
        private System.Windows.Forms.PictureBox _pictureBox;
        private System.Windows.Forms.BindingSource _rssFeed;
        private System.ComponentModel.BackgroundWorker _feedBackgroundWorker;
        private System.Windows.Forms.DataGridViewLinkColumn _titleLink;
        private System.Windows.Forms.Panel _headerPanel;
        private Garletor.Desktop.Studio.Common.RSS.GradientLabel _titleLabel;

        /// <summary>
        /// Set by BindToUI; RefreshData does nothing until it is true, so the item list is only
        /// rebuilt once a feed has been bound.
        /// </summary>
        private bool _bound = false;
        private RssFeed _feed = null;
        /// <summary>
        /// Created in RSSView_Load and used as the BindingSource's data source; grid row indexes
        /// map directly onto this list.
        /// </summary>
        private BindingList<RssItem> _items;
        /// <summary>
        /// Becomes true at the end of RSSView_Load, so a URL set before then is only stored, and
        /// the Load handler starts the fetch.
        /// </summary>
        private bool _loaded = false;
        /// <summary>
        /// Set when Reload is called while the worker is busy. RunWorkerCompleted clears it and
        /// reloads once, so any number of requests during one load collapse into a single extra
        /// fetch.
        /// </summary>
        private bool _reloadPending = false;
        private string _emptyTitle;

        public RSSView():base()
    	{
    		InitializeComponent();
    	}

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RSSView));
            this._contentPanel = new System.Windows.Forms.Panel();
            this._dataGridView = new System.Windows.Forms.DataGridView();
            this._titleLink = new System.Windows.Forms.DataGridViewLinkColumn();
            this._rssFeed = new System.Windows.Forms.BindingSource(this.components);
            this._imagePanel = new System.Windows.Forms.Panel();
            this._pictureBox = new System.Windows.Forms.PictureBox();
            this._feedBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this._headerPanel = new System.Windows.Forms.Panel();
            this._titleLabel = new Garletor.Desktop.Studio.Common.RSS.GradientLabel();
            this._contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._rssFeed)).BeginInit();
            this._imagePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
            this._headerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _contentPanel
            // 
            this._contentPanel.Controls.Add(this._dataGridView);
            this._contentPanel.Controls.Add(this._imagePanel);
            resources.ApplyResources(this._contentPanel, "_contentPanel");
            this._contentPanel.Name = "_contentPanel";
            // 
            // _dataGridView
            // 
            this._dataGridView.AllowUserToAddRows = false;
            this._dataGridView.AllowUserToDeleteRows = false;
            this._dataGridView.AllowUserToOrderColumns = true;
            this._dataGridView.AllowUserToResizeColumns = false;
            this._dataGridView.AllowUserToResizeRows = false;
            this._dataGridView.AutoGenerateColumns = false;
            this._dataGridView.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(254)))), ((int)(((byte)(249)))));
            this._dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._dataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this._dataGridView.ColumnHeadersVisible = false;
            this._dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._titleLink});
            this._dataGridView.DataSource = this._rssFeed;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(254)))), ((int)(((byte)(249)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this._dataGridView.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this._dataGridView, "_dataGridView");
            this._dataGridView.MultiSelect = false;
            this._dataGridView.Name = "_dataGridView";
            this._dataGridView.ReadOnly = true;
            this._dataGridView.RowHeadersVisible = false;
            this._dataGridView.RowTemplate.Height = 18;
            this._dataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // _titleLink
            // 
            this._titleLink.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this._titleLink.DataPropertyName = "Title";
            resources.ApplyResources(this._titleLink, "_titleLink");
            this._titleLink.Name = "_titleLink";
            this._titleLink.ReadOnly = true;
            this._titleLink.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this._titleLink.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // _rssFeed
            // 
            this._rssFeed.DataSource = typeof(RssItem);
            // 
            // _imagePanel
            // 
            resources.ApplyResources(this._imagePanel, "_imagePanel");
            this._imagePanel.Controls.Add(this._pictureBox);
            this._imagePanel.Name = "_imagePanel";
            // 
            // _pictureBox
            // 
            resources.ApplyResources(this._pictureBox, "_pictureBox");
            this._pictureBox.Name = "_pictureBox";
            this._pictureBox.TabStop = false;
            // 
            // _feedBackgroundWorker
            // 
            this._feedBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.feedBackgroundWorker_DoWork);
            this._feedBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.feedBackgroundWorker_RunWorkerCompleted);
            // 
            // _headerPanel
            // 
            this._headerPanel.Controls.Add(this._titleLabel);
            resources.ApplyResources(this._headerPanel, "_headerPanel");
            this._headerPanel.Name = "_headerPanel";
            // 
            // _titleLabel
            // 
            this._titleLabel.BackColor = System.Drawing.Color.Transparent;
            this._titleLabel.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            resources.ApplyResources(this._titleLabel, "_titleLabel");
            this._titleLabel.DrawEndLine = false;
            this._titleLabel.EndColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this._titleLabel.Lines = 1;
            this._titleLabel.Name = "_titleLabel";
            this._titleLabel.StartColor = System.Drawing.Color.White;
            // 
            // RSSView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this._contentPanel);
            this.Controls.Add(this._headerPanel);
            this.DoubleBuffered = true;
            this.Name = "RSSView";
            this.Load += new System.EventHandler(this.RSSView_Load);
            this._contentPanel.ResumeLayout(false);
            this._contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._rssFeed)).EndInit();
            this._imagePanel.ResumeLayout(false);
            this._imagePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
            this._headerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        public string HeaderText
        {
            get
            {
                return _titleLabel.Text;
            }
            set
            {
                _titleLabel.Text = value; 
            }
        }

        /// <summary>
        /// Passed to the background worker as its argument when a load starts.
        /// </summary>
        private string _url = string.Empty;

        private bool _showUpdate = true;

        [DefaultValue(true)]
        public bool ShowRefresh
        {
            get { return _showUpdate; }
            set 
            {
                _showUpdate = value;
                // BindToUI reads _feed without a null check, so rebinding is only attempted once a
                // feed has arrived.
                if (_feed != null)
                    BindToUI();
            }
        }


        [Browsable(false)]
        public RssFeed RssFeed
        {
            get
            {
                return _feed;
            }
        }

        [Localizable(true)]
        public string EmptyTitle
        {
            get { return _emptyTitle; }
            set { _emptyTitle = value; }
        }

        private bool _showImage = true;

        public bool ShowImage
        { 
            get { return _showImage; }
            // Changing this does not rebind; it takes effect at the next BindToUI.
            set { _showImage = value; }
        }

        /// <summary>
        /// LinkClicked event
        /// </summary>
        public event LinkClickedEventHandler LinkClicked;

        /// <summary>
        /// OnLinkClicked raises LinkClicked event 
        /// </summary>
        /// <remarks>
        ///Derived classes should call this method to Raise LinkClicked event.
        ///This method handles all the delegate logic itself, and all the derived class should do is just pass event arguments to it
        /// </remarks>
        /// <param name="e">LinkClickedEventArgs contains information about event</param>
        protected virtual void OnLinkClicked( LinkClickedEventArgs e )
        {
            // Invokes the delegates. 
            if ( LinkClicked != null )
            {
                LinkClicked( this, e );
            }
        }

        /// <summary>
        /// loading start event
        /// </summary>
        public event EventHandler LoadStart;
        /// <summary>
        /// loading complete event
        /// </summary>
        public event EventHandler LoadComplete;

        protected virtual void OnLoadStart( EventArgs e )
        {
            // The loading text stays in the header until OnLoadComplete replaces it with the feed
            // title or EmptyTitle.
            _titleLabel.Text = Garletor.Desktop.Studio.Views.StringResources.StartView_RSS_Loading;
            this.Cursor = Cursors.WaitCursor;

            if ( LoadStart != null )
                LoadStart( this, e );
        }
        protected virtual void OnLoadComplete( EventArgs e )
        {
            // Binding happens before LoadComplete is raised, so handlers see the new header and
            // rows.
            BindToUI();
            this.Cursor = Cursors.Default;
            
            if ( LoadComplete != null )
                LoadComplete( this, e );
        }

        [DefaultValue(null)]
        public string URL
        {
            get
            {
                return _url;
            }
            set
            {
                _url = value;
                // A null or empty URL never starts a load.
                if (!string.IsNullOrEmpty(_url) && _loaded)
                    Reload();
            }
        }

        public void Reload()
        {
            // Inside a designer no feed is fetched; the header just shows EmptyTitle.
            if (InDesignMode)
            {
                _titleLabel.Text = EmptyTitle;
                return;
            }

            // While a previous load is still running, the reload is deferred until it completes:
            // RunWorkerAsync throws when the worker is busy.
            if (_feedBackgroundWorker.IsBusy)
            {
                _reloadPending = true;
                return;
            }

            OnLoadStart( EventArgs.Empty );

            // The URL is captured now as the worker argument. If the URL changes mid-load, the
            // busy check above queues one more load for the new value.
            _feedBackgroundWorker.RunWorkerAsync(_url);
        }

        private void BindToUI()
        {
            _bound = true;

            if (_feed.Image != null && ShowImage)
                _pictureBox.Image = _feed.Image;

            // A failed feed shows EmptyTitle, and RefreshData leaves the list empty.
            if (_feed.Failed)
                _titleLabel.Text = EmptyTitle;
            else
                _titleLabel.Text = _feed.Title;
            
            _imagePanel.Visible = ((_feed.Image != null) && ShowImage);
            RefreshData();
        }

        private void RefreshData()
        {
            if (_bound)
            {
                // Change notifications are turned off while the list is cleared and refilled, then
                // ResetBindings redraws the grid once. For example, a 20-item feed gives one reset
                // instead of 21 separate change events.
                _items.RaiseListChangedEvents = false;
                _items.Clear();

                if (!_feed.Failed)
                {
                    foreach (RssItem item in _feed.Items)
                    {
                        _items.Add(item);
                    }
                }

                _items.RaiseListChangedEvents = true;
                _items.ResetBindings();
            }
        }


        private void updateButton_Click(object sender, EventArgs e)
        {
            Reload();
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!string.IsNullOrEmpty(_dataGridView.Columns[e.ColumnIndex].DataPropertyName))
            {
                RssItem item = _items[e.RowIndex];
            }
        }

        private bool ControlInDesignMode(Control ctrl)
        {
            return ctrl != null && this.Site != null && this.Site.DesignMode;
        }


        /// <summary>
        /// Reload uses this to skip network access when the control is hosted in a designer.
        /// </summary>
        private bool InDesignMode
        {
            get { return ControlInDesignMode(this) || ControlInDesignMode(this.Parent); }
        }

        private void RSSView_Load(object sender, EventArgs e)
        {
            // The header uses a bold copy of the system icon-title font.
            _titleLabel.Font = new Font(SystemFonts.IconTitleFont, FontStyle.Bold);
            _items = new BindingList<RssItem>();
            // This replaces the designer's typed schema source with the live list the grid will
            // display.
            _rssFeed.DataSource = _items;
            _loaded = true;

            if (!string.IsNullOrEmpty(URL))
                Reload();
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks outside the data rows, such as RowIndex -1, are ignored.
            if (e.RowIndex >= 0 && e.RowIndex < _items.Count)
                OnLinkClicked(new LinkClickedEventArgs(_items[e.RowIndex].Link));
        }

        private void feedBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs as the worker's DoWork, so the feed is built without touching controls and
            // handed back through e.Result.
            RssFeed feed = new RssFeed();
            feed.Load(e.Argument as string);
            e.Result = feed;
        }

        private void feedBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs when the worker finishes. The result is stored before binding because BindToUI
            // and RefreshData read _feed.
            _feed = (e.Result as RssFeed);
            OnLoadComplete(EventArgs.Empty);

            if (_reloadPending)
            {
                _reloadPending = false;
                Reload();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // After base painting, a one-pixel solid border is drawn around the whole control in
            // the header label's border colour.
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, _titleLabel.BorderColor, ButtonBorderStyle.Solid);
        }
    }
}
