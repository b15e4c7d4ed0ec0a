namespace Garletor.Desktop.Studio.Common
{
    #region Using Directives
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Infragistics.Win;
    using Infragistics.Win.Misc;

    using Garletor.Desktop.Common;
    #endregion

    /// <summary>
    /// The base class of all views.
    /// </summary>
    public class ViewBase : UserControl
    {
        #region Protected/Private Fields
        
        private ViewInfo _viewInfo;

        private bool _isCurrent;

        protected System.Windows.Forms.Panel _contentPanel;

        private ToolStrip _toolStrip;
        private MenuStrip _menuStrip;
        private UserControl _sideBarControl;

        private bool _restored;

        /// <summary>
        /// Maps a settings key to the control and property whose value is saved and restored under
        /// that key.
        /// </summary>
        private Hashtable _uiStateDictionary = new Hashtable();

        /// <summary>
        /// Class that contains the control and property name.
        /// </summary>
        private struct ControlState
        {
            /// <summary>The control to save.</summary>
            public Control Control;

            /// <summary>The name of the control property to save.</summary>
            public string Property;
        }

        private UltraLabel _titleLabel;

        /// <summary>
        /// A delegate for View methods that can be cancelled
        /// </summary>
        private delegate void CancelDelegate(ref bool cancel);

        private System.ComponentModel.Container components = null;

        private ConnectionChangedEventHandler _connectedEventHandler;
        private ConnectionChangedEventHandler _disconnectedEventHandler;
        private ConnectedServersChangedEventHandler _connectedServersChangedEventHandler;
        private ProjectsChangedEventHandler _projectsChangedEventHandler;
        private BeforeCurrentProjectChangedEventHandler _beforeCurrentProjectChangedEventHandler;
        private CurrentProjectChangedEventHandler _currentProjectChangedEventHandler;
        #endregion
        
        
        #region Constructors
        /// <summary>
        /// Creates a new instance of the ViewBase class.
        /// </summary>
        public ViewBase()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Creates a new instance of the ViewBase class.
        /// </summary>
        /// <param name="viewInfo">A ViewInfo instance containing the information for the view.</param>
        public ViewBase(ViewInfo viewInfo)
        {
            InitializeComponent();

            Init();
            
            this._viewInfo = viewInfo;
            
            // The title is "GroupName - Name" when a group is set; otherwise it is just Name.
            _titleLabel.Text = _viewInfo.GroupName != null ? _viewInfo.GroupName + " - " + _viewInfo.Name : _viewInfo.Name;
            // The rights check runs after Init has already subscribed to the ServerManager events,
            // so a view refused here removes those subscriptions before throwing.
            if (!viewInfo.HasRequiredRights)
            {
                ServerManager.Connected -= _connectedEventHandler;
                ServerManager.ConnectedServersChanged -= _connectedServersChangedEventHandler;
                ServerManager.Disconnected -= _disconnectedEventHandler;
                ServerManager.ProjectsChanged -= _projectsChangedEventHandler;
                ServerManager.BeforeCurrentProjectChanged -= _beforeCurrentProjectChangedEventHandler;
                ServerManager.CurrentProjectChanged -= _currentProjectChangedEventHandler;
                throw new Exception("You don't have the permissions required to use the '" + _viewInfo.Name + "' view.");
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad (e);
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the ViewaInfo instance for this view.
        /// </summary>
        public ViewInfo ViewInfo
        {
            get
            {
                return _viewInfo;
            }
        }

        /// <summary>
        /// Gets or sets the MenuStrip reference for this view.
        /// </summary>
        public MenuStrip MenuStrip
        {
            get
            {
                return _menuStrip;
            }
            set
            {
                _menuStrip = value;
            }
        }

        /// <summary>
        /// Gets or sets the ToolStrip reference for this view.
        /// </summary>
        public ToolStrip ToolStrip
        {
            get
            {
                return _toolStrip;
            }
            set
            {
                _toolStrip = value;
            }
        }

        /// <summary>
        /// Gets or sets the Sidebar reference for this view.
        /// </summary>
        public UserControl SideBarControl
        {
            get
            {
                return _sideBarControl;
            }
            set
            {
                _sideBarControl = value;
            }
        }

        /// <summary>
        /// Indicates whether this view is the currently active one.
        /// </summary>
        public bool IsCurrent
        {
            get
            {
                return _isCurrent;
            }
        }

        #endregion
        
        #region Protected/Private Properties
        
        protected Panel ContentPanel
        {
            get
            {
                return _contentPanel;
            }
        }

        protected UltraLabel TitleLabel
        {
            get
            {
                return _titleLabel;
            }
        }
        #endregion

        #region Protected methods

        /*
         * Set the control and property to save UI state on
         */

        protected void MaintainUIState(string key, Control control, string property)
        {
            ControlState controlState;
            controlState = new ControlState();
            controlState.Control = control;
            controlState.Property = property;
            // Registering the same key again replaces the earlier control and property.
            _uiStateDictionary[key] = controlState;
        }

        /*
         * Call this to restore any UI states we're maintaining
         */

        protected virtual void RestoreState()
        {
            if (_viewInfo != null)
            {
                // Settings keys have the form "<link UrlPart>.<key>", so every view type keeps its
                // own stored values.
                string baseKey = _viewInfo.LinkType.UrlPart;

                foreach (string key in _uiStateDictionary.Keys)
                {
                    ControlState controlState = (ControlState)_uiStateDictionary[key];
                    object o = UserSettings.Get(baseKey + "." + key);
                    // A key that has no stored value leaves the control's current value as it is.
                    if (o != null)
                    {
                        // The property is set through reflection by name; a wrong name, or a
                        // stored value of the wrong type, throws here.
                        controlState.Control.GetType().InvokeMember(controlState.Property, System.Reflection.BindingFlags.SetProperty, null, controlState.Control, new object[]{o});
                    }
                }
            }
        }

        /*
         * Call this to save any UI states we're maintaining
         */

        protected virtual void SaveState()
        {
            if (_viewInfo == null)
            {
                return;
            }

            string baseKey = _viewInfo.LinkType.UrlPart;

            foreach (string key in _uiStateDictionary.Keys)
            {
                ControlState controlState = (ControlState)_uiStateDictionary[key];
                object o = controlState.Control.GetType().InvokeMember(controlState.Property, System.Reflection.BindingFlags.GetProperty, null, controlState.Control, null);
                UserSettings.Set(baseKey + "." + key,  o);
            }
        }

        /*
         * Use to set extra stuff to save.
         */

        protected void SaveProperty(string key, object o, string property)
        {
            // The value is read by reflection and stored under the key as given, with no view
            // prefix, unlike SaveState.
            object theObj = o.GetType().InvokeMember(property, System.Reflection.BindingFlags.GetProperty, null, o, null);
            UserSettings.Set(key,  theObj);
        }

        /*
         * Restore a single int value
         */

        protected void RestoreIntProperty(string key, object o, string property, int max)
        {
            // Do we have a stored value
            object storedObj = UserSettings.Get(key);
            if (storedObj != null)
            {
                // Convert to int
                int theObj = Convert.ToInt32(storedObj);

                // Set it
                o.GetType().InvokeMember(property, System.Reflection.BindingFlags.SetProperty, null, o, new object[]{Math.Min(theObj, max)});
            }            
        }

        /*
         * Restore a single int value
         */

        protected void RestoreIntProperty(string key, object o, string property)
        {
            // With int.MaxValue as the cap, any stored value passes through unchanged.
            RestoreIntProperty(key, o, property, int.MaxValue);           
        }


        #endregion

        #region Public methods
        /// <summary>
        /// Called when the application is about to close this view.  The view should immediately stop all
        /// background tasks and cleanup its resources.  Be sure to call this method from your overriding method.
        /// </summary>
        public virtual void UninstallView()
        {
            // Save the UI state
            SaveState();

            // Hide menus
            ShowHideMenus(false);

            // Unsubscribing uses the same delegate instances that Init stored; a new delegate
            // would not match those subscriptions.
            ServerManager.Connected -= _connectedEventHandler;
            ServerManager.ConnectedServersChanged -= _connectedServersChangedEventHandler;
            ServerManager.Disconnected -= _disconnectedEventHandler;
            ServerManager.ProjectsChanged -= _projectsChangedEventHandler;
            ServerManager.BeforeCurrentProjectChanged -= _beforeCurrentProjectChangedEventHandler;
            ServerManager.CurrentProjectChanged -= _currentProjectChangedEventHandler;
        }

        /// <summary>
        /// Called when this view is activated.
        /// </summary>
        public virtual void ActivateView()
        {
            _isCurrent = true;

            //Need to do this to force the message image state to be set to the current value
            ViewManager.Current.ViewDisplayManager.ResetMessage(false);
            ViewManager.Current.ViewDisplayManager.ResetMessage(true);

            ShowHideMenusAndToolBars(true);

            // State is restored only on the first activation, so later switches back to the view
            // keep what the user has changed since.
            if (!_restored)
            {
                _restored = true;
                RestoreState();
            }
        }

        /// <summary>
        /// Called when this view is deactivated.
        /// </summary>
        public virtual void DeActivateView()
        {
            _isCurrent = false;

            ShowHideMenusAndToolBars(false);
        }

        /// <summary>
        /// Called by PresentationFrame when 'View|Refresh View' has been clicked.
        /// Override this to provide a view specific refresh.
        /// </summary>
        public virtual void RefreshView()
        {
        }

        #endregion

        #region Menus

        /// <summary>
        /// Show or hide the menus and ToolStrips.
        /// </summary>
        protected void ShowHideMenusAndToolBars(bool show)
        {
            ShowHideMenus(show);
            ShowHideToolBars(show);
        }

        /// <summary>
        /// Show/hide toolbars.
        /// </summary>
        protected virtual void ShowHideToolBars(bool show)
        {
        }

        /// <summary>
        /// Show/hide menus.
        /// </summary>
        protected virtual void ShowHideMenus(bool show)
        {
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Initialize
        private void Init()
        {
            _connectedEventHandler = new ConnectionChangedEventHandler(OnServersConnected);
            _disconnectedEventHandler = new ConnectionChangedEventHandler(OnServersDisconnected);
            _connectedServersChangedEventHandler = new ConnectedServersChangedEventHandler(OnConnectedServersChanged);
            _projectsChangedEventHandler = new ProjectsChangedEventHandler(OnProjectsChanged);
            _beforeCurrentProjectChangedEventHandler = new BeforeCurrentProjectChangedEventHandler(OnBeforeCurrentProjectChanged);
            _currentProjectChangedEventHandler = new CurrentProjectChangedEventHandler(OnCurrentProjectChanged);

            // In design mode no ServerManager events are subscribed, though the delegates are
            // still made so that unsubscribing still works.
            if (!DesignMode)
            {
                ServerManager.Connected += _connectedEventHandler;
                ServerManager.ConnectedServersChanged += _connectedServersChangedEventHandler;
                ServerManager.Disconnected += _disconnectedEventHandler;
                ServerManager.ProjectsChanged += _projectsChangedEventHandler;
                ServerManager.BeforeCurrentProjectChanged += _beforeCurrentProjectChangedEventHandler;
                ServerManager.CurrentProjectChanged += _currentProjectChangedEventHandler;
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewBase));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this._contentPanel = new System.Windows.Forms.Panel();
            this._titleLabel = new Infragistics.Win.Misc.UltraLabel();
            this.SuspendLayout();
            // 
            // _contentPanel
            // 
            this._contentPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this._contentPanel, "_contentPanel");
            this._contentPanel.Name = "_contentPanel";
            // 
            // appearance2
            // 
            appearance2.BackColor = System.Drawing.SystemColors.ControlText;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlText;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
            appearance2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            resources.ApplyResources(appearance2, "appearance2");
            this._titleLabel.Appearance = appearance2;
            resources.ApplyResources(this._titleLabel, "_titleLabel");
            this._titleLabel.Name = "_titleLabel";
            this._titleLabel.Paint += new System.Windows.Forms.PaintEventHandler(this._titleLabel_Paint);
            // 
            // ViewBase
            // 
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.Controls.Add(this._contentPanel);
            this.Controls.Add(this._titleLabel);
            this.Name = "ViewBase";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Called when server manager connected to server.
        /// Override this to perform a view specific action.
        /// </summary>
        public virtual void OnServersConnected()
        {
        }

        /// <summary>
        /// Called when server manager disconnected to server.
        /// Override this to perform a view specific action.
        /// </summary>
        public virtual void OnServersDisconnected()
        {
        }

        /// <summary>
        /// Called when server manager has changed the list of connected servers.
        /// Override this to perform a view specific action.
        /// </summary>
        public virtual void OnConnectedServersChanged()
        {
        }
        
        /// <summary>
        /// Called by server manager immediately before changing the current project.
        /// Override this to perform a view specific action.
        /// </summary>
        /// <param name="cancel">Can be set to True to cancel the operation.</param>
        public virtual void OnBeforeCurrentProjectChanged(ref bool cancel)
        {
        }

        /// <summary>
        /// Called by server manager when server managerd has changed the set of projects.
        /// Override this to perform a view specific action.
        /// </summary>
        public virtual void OnProjectsChanged()
        {
        }
        
        /// <summary>
        /// Called by server manager when server manager has changed the current project.
        /// Override this to perform a view specific action.
        /// </summary>
        public virtual void OnCurrentProjectChanged()
        {
            // ViewInfo is null on views built with the parameterless constructor, and this line
            // then throws.
            if (ViewInfo.IsProjectSpecific && !ServerManager.HasCurrentProject)
            {
                ShowHideMenusAndToolBars(false);
            }
        }

        /// <summary>
        /// Called by PresentationFrame immediately after this view has been activated
        /// because of the specified link.
        /// Override this to perform a view specific action.
        /// </summary>
        public virtual void OpenLink(string linkType, int projectId, Hashtable parameters)
        {
            throw new InvalidLinkException(ResourceHelper.GetString("ViewBase.LinkCannotBeOpened"));
        }

        #region Events
        private void _titleLabel_Paint(object sender, PaintEventArgs pe)
        {
            // Colours are set again on every paint so the title follows the current Office2003
            // colour table.
            _titleLabel.Appearance.BackColor = Office2003ColorTable.Colors.OutlookNavPaneCurrentGroupHeaderGradientLight;
            _titleLabel.Appearance.BackColor2 = Office2003ColorTable.Colors.OutlookNavPaneCurrentGroupHeaderGradientDark;
            _titleLabel.Appearance.ForeColor = Office2003ColorTable.Colors.OutlookNavPaneCurrentGroupHeaderForecolor;

            base.OnPaint (pe);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint (e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Office2003ColorTable.Colors.OutlookNavPaneCurrentGroupHeaderGradientDark, ButtonBorderStyle.Solid);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize (e);

            // The 2-pixel allowance leaves room for the one-pixel border that OnPaint draws around
            // the client area.
            _titleLabel.Width = ClientRectangle.Width - 2;
            _contentPanel.Width = ClientRectangle.Width - 2;
            _contentPanel.Height = ClientRectangle.Height - _titleLabel.Height - 2;
        }      
        #endregion
    }
}
