/*
 * Shows the current project's files for one selected target language and runs file commands on the
 * selected files: opening them, opening them for translation, exploring their folder, building
 * packages, changing status, verification, TM update and finalize. The constructor runs
 * InitializeComponent and then Init, which wires the side bar (language combo, folder tree,
 * descendants toggle) to the file explorer and builds the Files menu and toolbar from shared
 * command bar buttons. Selection changes feed UpdateCommands, which enables or disables each
 * command. Project or language changes feed UpdateDetails, which rebuilds the explorer's file
 * data, and UpdateTitleBarText. ActivateView and DetachWordCountHandler pair up around a
 * word-count event subscription, guarded by a flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using Garletor.ProjectApi;
using Garletor.Core.Globalization;

using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;
using Garletor.Desktop.Studio.Common.Files;
using Garletor.Desktop.Studio.Common.Packages;
using Garletor.Desktop.Studio.Common.Verification;

namespace Garletor.Desktop.Studio.Views.Files
{
    /// <summary>
    /// Both constructors call InitializeComponent before Init, because Init reads controls and
    /// buttons that only exist once the designer code has run.
    /// </summary>
    public class FilesView : ViewBase
    {
        #region Private Variables
        // UniqueName of the Horizontal Splitter Distance saved as a User Setting
        private const string HORIZONTALSPLITTERDISTANCERATIO = "FilesView.HorizontalSplitter";

        /// <summary>
        /// Owns every command bar button, since each button is constructed with this container, and
        /// is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private FileExplorerControl _fileExplorerControl;
        private CommandBarButton _openCommandBarButton;
        private CommandBarButton _tageditorCommandBarButton;
        private CommandBarButton _openWithCommandBarButton;
        private CommandBarButton _exploreCommandBarButton;
        private CommandBarButton _createProjectPackageCommandBarButton;
        private CommandBarButton _createReturnPackageCommandBarButton;
        private CommandBarButton _changeStatusCommandBarButton;
        private CommandBarButton _verifyCommandBarButton;
        private CommandBarButton _finalizeCommandBarButton;
        private MenuStrip _filesMenuStrip;
        private ToolStripMenuItem _filesToolStripMenuItem;
        private CommandBarButton _updateTmCommandBarButton;
        /// <summary>
        /// Set after the saved splitter ratio is first applied, so later activations keep whatever
        /// splitter position the user has since chosen.
        /// </summary>
        private bool _splitterInitialized = false;
        private FilesViewSideBarControl _filesViewSideBarControl;
        private FilesContextMenu _filesContextMenu;
        private ToolStripMenuItem _changeStatusMain;
        /// <summary>
        /// True only while UpdateLanguages rebinds the language combo, so the combo's selection
        /// handler does not reload file data in the middle of that rebinding.
        /// </summary>
        private bool _isUpdatingLanguages = false;
        /// <summary>
        /// Set at the end of Init. UpdateTitleBarText returns early until then because it reads the
        /// side bar, which Init creates after the designer code has run and could already trigger
        /// resizes.
        /// </summary>
        private bool _loaded = false;
        /// <summary>
        /// Records whether the untranslated word count handler is attached, so it is attached at
        /// most once and detached only when attached.
        /// </summary>
        private bool _hasBeenActivated;
        #endregion

        #region Implemented from StudioView
        /// <summary>
        /// The word count handler is detached before the components are released, so the
        /// application event stops calling into a disposed view.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                DetachWordCountHandler();
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup: the buttons are added to the components container, and layout
        /// stays suspended until every property and resource is applied. The change-status button
        /// gets no Click handler here, because its menu item is filled with one entry per status in
        /// OnCurrentProjectChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilesView));
            this._fileExplorerControl = new FileExplorerControl();
            this._openCommandBarButton = new Garletor.Desktop.Common.CommandBarButton(this.components);
            this._tageditorCommandBarButton = new Garletor.Desktop.Common.CommandBarButton(this.components);
            this._openWithCommandBarButton = new Garletor.Desktop.Common.CommandBarButton(this.components);
            this._exploreCommandBarButton = new Garletor.Desktop.Common.CommandBarButton(this.components);
            this._createProjectPackageCommandBarButton = new Garletor.Desktop.Common.CommandBarButton(this.components);
            this._createReturnPackageCommandBarButton = new Garletor.Desktop.Common.CommandBarButton(this.components);
            this._changeStatusCommandBarButton = new Garletor.Desktop.Common.CommandBarButton(this.components);
            this._verifyCommandBarButton = new Garletor.Desktop.Common.CommandBarButton(this.components);
            this._finalizeCommandBarButton = new Garletor.Desktop.Common.CommandBarButton(this.components);
            this._filesMenuStrip = new System.Windows.Forms.MenuStrip();
            this._filesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._updateTmCommandBarButton = new Garletor.Desktop.Common.CommandBarButton(this.components);
            this._contentPanel.SuspendLayout();
            this._filesMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // _contentPanel
            // 
            this._contentPanel.BackColor = System.Drawing.SystemColors.Window;
            this._contentPanel.Controls.Add(this._filesMenuStrip);
            this._contentPanel.Controls.Add(this._fileExplorerControl);
            resources.ApplyResources(this._contentPanel, "_contentPanel");
            // 
            // _fileExplorerControl
            // 
            this._fileExplorerControl.AllDescendants = false;
            resources.ApplyResources(this._fileExplorerControl, "_fileExplorerControl");
            this._fileExplorerControl.FileData = null;
            this._fileExplorerControl.FileListContextMenuStrip = null;
            this._fileExplorerControl.GroupAuxiliaryFiles = true;
            this._fileExplorerControl.Name = "_fileExplorerControl";
            this._fileExplorerControl.OnlyShowTranslatableFiles = false;
            this._fileExplorerControl.ShowFileProperties = true;
            this._fileExplorerControl.UniqueName = "FilesView_FileList";
            this._fileExplorerControl.SelectedFilesChanged += new System.EventHandler(this._fileExplorerControl_SelectedFilesChanged);
            this._fileExplorerControl.SelectedFolderChanged += new System.EventHandler(this._fileExplorerControl_SelectedFolderChanged);
            // 
            // _openCommandBarButton
            // 
            this._openCommandBarButton.Enabled = true;
            this._openCommandBarButton.HelpId = ((uint)(0u));
            this._openCommandBarButton.Icon = ((System.Drawing.Icon)(resources.GetObject("_openCommandBarButton.Icon")));
            this._openCommandBarButton.Image = null;
            this._openCommandBarButton.IsDropDown = false;
            this._openCommandBarButton.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this._openCommandBarButton.MergeIndex = -1;
            this._openCommandBarButton.Shortcut = System.Windows.Forms.Keys.None;
            this._openCommandBarButton.ShowToolBarText = false;
            resources.ApplyResources(this._openCommandBarButton, "_openCommandBarButton");
            this._openCommandBarButton.Tag = null;
            this._openCommandBarButton.Visible = true;
            this._openCommandBarButton.Click += new System.EventHandler(this._openCommandBarButton_Click);
            // 
            // _tageditorCommandBarButton
            // 
            this._tageditorCommandBarButton.Enabled = true;
            this._tageditorCommandBarButton.HelpId = ((uint)(0u));
            this._tageditorCommandBarButton.Icon = ((System.Drawing.Icon)(resources.GetObject("_tageditorCommandBarButton.Icon")));
            this._tageditorCommandBarButton.Image = null;
            this._tageditorCommandBarButton.IsDropDown = false;
            this._tageditorCommandBarButton.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this._tageditorCommandBarButton.MergeIndex = -1;
            this._tageditorCommandBarButton.Shortcut = System.Windows.Forms.Keys.None;
            this._tageditorCommandBarButton.ShowToolBarText = false;
            resources.ApplyResources(this._tageditorCommandBarButton, "_tageditorCommandBarButton");
            this._tageditorCommandBarButton.Tag = null;
            this._tageditorCommandBarButton.Visible = true;
            this._tageditorCommandBarButton.Click += new System.EventHandler(this._tageditorCommandBarButton_Click);
            // 
            // _openWithCommandBarButton
            // 
            this._openWithCommandBarButton.Enabled = true;
            this._openWithCommandBarButton.HelpId = ((uint)(0u));
            this._openWithCommandBarButton.Icon = ((System.Drawing.Icon)(resources.GetObject("_openWithCommandBarButton.Icon")));
            this._openWithCommandBarButton.Image = null;
            this._openWithCommandBarButton.IsDropDown = false;
            this._openWithCommandBarButton.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this._openWithCommandBarButton.MergeIndex = -1;
            this._openWithCommandBarButton.Shortcut = System.Windows.Forms.Keys.None;
            this._openWithCommandBarButton.ShowToolBarText = false;
            resources.ApplyResources(this._openWithCommandBarButton, "_openWithCommandBarButton");
            this._openWithCommandBarButton.Tag = null;
            this._openWithCommandBarButton.Visible = true;
            this._openWithCommandBarButton.Click += new System.EventHandler(this._openWithCommandBarButton_Click);
            // 
            // _exploreCommandBarButton
            // 
            this._exploreCommandBarButton.Enabled = true;
            this._exploreCommandBarButton.HelpId = ((uint)(0u));
            this._exploreCommandBarButton.Icon = ((System.Drawing.Icon)(resources.GetObject("_exploreCommandBarButton.Icon")));
            this._exploreCommandBarButton.Image = null;
            this._exploreCommandBarButton.IsDropDown = false;
            this._exploreCommandBarButton.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this._exploreCommandBarButton.MergeIndex = -1;
            this._exploreCommandBarButton.Shortcut = System.Windows.Forms.Keys.None;
            this._exploreCommandBarButton.ShowToolBarText = false;
            resources.ApplyResources(this._exploreCommandBarButton, "_exploreCommandBarButton");
            this._exploreCommandBarButton.Tag = null;
            this._exploreCommandBarButton.Visible = true;
            this._exploreCommandBarButton.Click += new System.EventHandler(this._exploreCommandBarButton_Click);
            // 
            // _createProjectPackageCommandBarButton
            // 
            this._createProjectPackageCommandBarButton.Enabled = true;
            this._createProjectPackageCommandBarButton.HelpId = ((uint)(0u));
            this._createProjectPackageCommandBarButton.Icon = ((System.Drawing.Icon)(resources.GetObject("_createProjectPackageCommandBarButton.Icon")));
            this._createProjectPackageCommandBarButton.Image = null;
            this._createProjectPackageCommandBarButton.IsDropDown = false;
            this._createProjectPackageCommandBarButton.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this._createProjectPackageCommandBarButton.MergeIndex = -1;
            this._createProjectPackageCommandBarButton.Shortcut = System.Windows.Forms.Keys.None;
            this._createProjectPackageCommandBarButton.ShowToolBarText = false;
            resources.ApplyResources(this._createProjectPackageCommandBarButton, "_createProjectPackageCommandBarButton");
            this._createProjectPackageCommandBarButton.Tag = null;
            this._createProjectPackageCommandBarButton.Visible = true;
            this._createProjectPackageCommandBarButton.Click += new System.EventHandler(this._createProjectPackageCommandBarButton_Click);
            // 
            // _createReturnPackageCommandBarButton
            // 
            this._createReturnPackageCommandBarButton.Enabled = true;
            this._createReturnPackageCommandBarButton.HelpId = ((uint)(0u));
            this._createReturnPackageCommandBarButton.Icon = ((System.Drawing.Icon)(resources.GetObject("_createReturnPackageCommandBarButton.Icon")));
            this._createReturnPackageCommandBarButton.Image = null;
            this._createReturnPackageCommandBarButton.IsDropDown = false;
            this._createReturnPackageCommandBarButton.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this._createReturnPackageCommandBarButton.MergeIndex = -1;
            this._createReturnPackageCommandBarButton.Shortcut = System.Windows.Forms.Keys.None;
            this._createReturnPackageCommandBarButton.ShowToolBarText = false;
            resources.ApplyResources(this._createReturnPackageCommandBarButton, "_createReturnPackageCommandBarButton");
            this._createReturnPackageCommandBarButton.Tag = null;
            this._createReturnPackageCommandBarButton.Visible = true;
            this._createReturnPackageCommandBarButton.Click += new System.EventHandler(this._createReturnPackageCommandBarButton_Click);
            // 
            // _changeStatusCommandBarButton
            // 
            this._changeStatusCommandBarButton.Enabled = true;
            this._changeStatusCommandBarButton.HelpId = ((uint)(0u));
            this._changeStatusCommandBarButton.Icon = ((System.Drawing.Icon)(resources.GetObject("_changeStatusCommandBarButton.Icon")));
            this._changeStatusCommandBarButton.Image = null;
            this._changeStatusCommandBarButton.IsDropDown = false;
            this._changeStatusCommandBarButton.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this._changeStatusCommandBarButton.MergeIndex = -1;
            this._changeStatusCommandBarButton.Shortcut = System.Windows.Forms.Keys.None;
            this._changeStatusCommandBarButton.ShowToolBarText = false;
            resources.ApplyResources(this._changeStatusCommandBarButton, "_changeStatusCommandBarButton");
            this._changeStatusCommandBarButton.Tag = null;
            this._changeStatusCommandBarButton.Visible = true;
            // 
            // _verifyCommandBarButton
            // 
            this._verifyCommandBarButton.Enabled = true;
            this._verifyCommandBarButton.HelpId = ((uint)(0u));
            this._verifyCommandBarButton.Icon = ((System.Drawing.Icon)(resources.GetObject("_verifyCommandBarButton.Icon")));
            this._verifyCommandBarButton.Image = null;
            this._verifyCommandBarButton.IsDropDown = false;
            this._verifyCommandBarButton.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this._verifyCommandBarButton.MergeIndex = -1;
            this._verifyCommandBarButton.Shortcut = System.Windows.Forms.Keys.None;
            this._verifyCommandBarButton.ShowToolBarText = false;
            resources.ApplyResources(this._verifyCommandBarButton, "_verifyCommandBarButton");
            this._verifyCommandBarButton.Tag = null;
            this._verifyCommandBarButton.Visible = true;
            this._verifyCommandBarButton.Click += new System.EventHandler(this._verifyCommandBarButton_Click);
            // 
            // _finalizeCommandBarButton
            // 
            this._finalizeCommandBarButton.Enabled = true;
            this._finalizeCommandBarButton.HelpId = ((uint)(0u));
            this._finalizeCommandBarButton.Icon = ((System.Drawing.Icon)(resources.GetObject("_finalizeCommandBarButton.Icon")));
            this._finalizeCommandBarButton.Image = null;
            this._finalizeCommandBarButton.IsDropDown = false;
            this._finalizeCommandBarButton.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this._finalizeCommandBarButton.MergeIndex = -1;
            this._finalizeCommandBarButton.Shortcut = System.Windows.Forms.Keys.None;
            this._finalizeCommandBarButton.ShowToolBarText = false;
            resources.ApplyResources(this._finalizeCommandBarButton, "_finalizeCommandBarButton");
            this._finalizeCommandBarButton.Tag = null;
            this._finalizeCommandBarButton.Visible = true;
            this._finalizeCommandBarButton.Click += new System.EventHandler(this._finalizeCommandBarButton_Click);
            // 
            // _filesMenuStrip
            // 
            this._filesMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._filesToolStripMenuItem});
            resources.ApplyResources(this._filesMenuStrip, "_filesMenuStrip");
            this._filesMenuStrip.Name = "_filesMenuStrip";
            // 
            // _filesToolStripMenuItem
            // 
            this._filesToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this._filesToolStripMenuItem.Name = "_filesToolStripMenuItem";
            resources.ApplyResources(this._filesToolStripMenuItem, "_filesToolStripMenuItem");
            // 
            // _updateTmCommandBarButton
            // 
            this._updateTmCommandBarButton.Enabled = true;
            this._updateTmCommandBarButton.HelpId = ((uint)(0u));
            this._updateTmCommandBarButton.Icon = ((System.Drawing.Icon)(resources.GetObject("_updateTmCommandBarButton.Icon")));
            this._updateTmCommandBarButton.Image = null;
            this._updateTmCommandBarButton.IsDropDown = false;
            this._updateTmCommandBarButton.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this._updateTmCommandBarButton.MergeIndex = -1;
            this._updateTmCommandBarButton.Shortcut = System.Windows.Forms.Keys.None;
            this._updateTmCommandBarButton.ShowToolBarText = false;
            resources.ApplyResources(this._updateTmCommandBarButton, "_updateTmCommandBarButton");
            this._updateTmCommandBarButton.Tag = null;
            this._updateTmCommandBarButton.Visible = true;
            this._updateTmCommandBarButton.Click += new System.EventHandler(this._updateTmCommandBarButton_Click);
            // 
            // FilesView
            // 
            this.Name = "FilesView";
            resources.ApplyResources(this, "$this");
            this._contentPanel.ResumeLayout(false);
            this._contentPanel.PerformLayout();
            this._filesMenuStrip.ResumeLayout(false);
            this._filesMenuStrip.PerformLayout();
            this.ResumeLayout(false);

        }


        #endregion

        
        #region Constructor
        public FilesView()
            : base()
        {
            InitializeComponent();
            Init();
        }

        public FilesView(ViewInfo viewInfo) : base(viewInfo)
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Wires the side bar, builds the Files menu, the toolbar and the context menu, then calls
        /// OnCurrentProjectChanged so the language combo, the status submenu and command states
        /// match the current project from the start.
        /// </summary>
        private void Init()
        {
            // Initialize the side bar control
            _filesViewSideBarControl = new FilesViewSideBarControl();
            _filesViewSideBarControl.ProjectLanguagesComboBox.SelectedIndexChanged += new EventHandler(_projectLanguagesComboBox_SelectedIndexChanged);
            _filesViewSideBarControl.AllDescendantsChanged += new EventHandler(_filesViewSideBarControl_AllDescendantsChanged);
            // The explorer uses the side bar's folder tree as its own, so selecting a folder in
            // the side bar drives the file list.
            _fileExplorerControl.FolderTreeControl = _filesViewSideBarControl.FolderTreeControl;
            // Copies the side bar's starting descendants setting. Later changes arrive through the
            // AllDescendantsChanged handler.
            _fileExplorerControl.AllDescendants = _filesViewSideBarControl.AllDescendants;
            this.SideBarControl = _filesViewSideBarControl;
			
            // Initialize the main menu
            _filesToolStripMenuItem.MergeAction = MergeAction.Insert;
            // With MergeAction.Insert, this index places the Files menu at position 1 of the menu
            // strip it is merged into.
            _filesToolStripMenuItem.MergeIndex = 1;
            _filesToolStripMenuItem.DropDownItems.Add(_openCommandBarButton.CreateToolStripMenuItem());
            _filesToolStripMenuItem.DropDownItems.Add(_tageditorCommandBarButton.CreateToolStripMenuItem());
            _filesToolStripMenuItem.DropDownItems.Add(_openWithCommandBarButton.CreateToolStripMenuItem());
            _filesToolStripMenuItem.DropDownItems.Add(_exploreCommandBarButton.CreateToolStripMenuItem());
            _filesToolStripMenuItem.DropDownItems.Add(_createProjectPackageCommandBarButton.CreateToolStripMenuItem());
            _filesToolStripMenuItem.DropDownItems.Add(_createReturnPackageCommandBarButton.CreateToolStripMenuItem());
            // The change-status item is kept in a field because OnCurrentProjectChanged refills
            // its drop-down and UpdateCommands sets the check marks on its entries.
            _changeStatusMain = _changeStatusCommandBarButton.CreateToolStripMenuItem();
            _filesToolStripMenuItem.DropDownItems.Add(_changeStatusMain);
            _filesToolStripMenuItem.DropDownItems.Add(_verifyCommandBarButton.CreateToolStripMenuItem());
            _filesToolStripMenuItem.DropDownItems.Add(_updateTmCommandBarButton.CreateToolStripMenuItem());
            _filesToolStripMenuItem.DropDownItems.Add(_finalizeCommandBarButton.CreateToolStripMenuItem());
            // Recomputes which commands are enabled just before the menu opens, so it reflects the
            // current selection.
            _filesToolStripMenuItem.DropDownOpening += new EventHandler(_filesToolStripMenuItem_DropDownOpening);
            this.MenuStrip = _filesMenuStrip;
            
            // Initialize the tool bar
            this.ToolStrip = new ToolStrip();
            // The file list's UI-state combo box is hosted as the first toolbar item, ahead of the
            // command buttons.
            ComboBox cb = _fileExplorerControl.FileListControl.List.GetUIStateCollectionComboBox();
            cb.Width = 200;
            ToolStripControlHost host = new ToolStripControlHost(cb);
            host.MergeAction = MergeAction.Insert;
            // Merge indices 8 to 17 fix the order of the host combo and the command buttons when
            // this toolbar is merged. Change status has no toolbar item and appears only in the
            // menu.
            host.MergeIndex = 8;
            _openCommandBarButton.MergeIndex = 9;
            _tageditorCommandBarButton.MergeIndex = 10;
            _openWithCommandBarButton.MergeIndex = 11;
            _exploreCommandBarButton.MergeIndex = 12;
            _createProjectPackageCommandBarButton.MergeIndex = 13;
            _createReturnPackageCommandBarButton.MergeIndex = 14;
            _verifyCommandBarButton.MergeIndex = 15;
            _updateTmCommandBarButton.MergeIndex = 16;
            _finalizeCommandBarButton.MergeIndex = 17;
            this.ToolStrip.Items.Add(host);
            this.ToolStrip.Items.Add(_openCommandBarButton.CreateToolStripItem());
            this.ToolStrip.Items.Add(_tageditorCommandBarButton.CreateToolStripItem());
            this.ToolStrip.Items.Add(_openWithCommandBarButton.CreateToolStripItem());
            this.ToolStrip.Items.Add(_exploreCommandBarButton.CreateToolStripItem());
            this.ToolStrip.Items.Add(_createProjectPackageCommandBarButton.CreateToolStripItem());
            this.ToolStrip.Items.Add(_createReturnPackageCommandBarButton.CreateToolStripItem());
            this.ToolStrip.Items.Add(_verifyCommandBarButton.CreateToolStripItem());
            this.ToolStrip.Items.Add(_updateTmCommandBarButton.CreateToolStripItem());
            this.ToolStrip.Items.Add(_finalizeCommandBarButton.CreateToolStripItem());

            // And context menu!
            _filesContextMenu = new FilesContextMenu(_fileExplorerControl.FileListControl);
            // A status change made from the context menu reloads the file data so the list shows
            // the new status.
            _filesContextMenu.FileStatusChanged += new EventHandler(_filesContextMenu_FileStatusChanged);

            // Add default views
            _fileExplorerControl.FileListControl.AddDefaultViews();
            // Set before the closing OnCurrentProjectChanged call so title updates from here on
            // are no longer skipped.
            _loaded = true;
          
            // Call OnCurrentProjectChanged to set up languages combo box and commands
            OnCurrentProjectChanged();

             
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Safe to call repeatedly: it only unsubscribes when the flag says a handler is attached.
        /// Clearing the flag lets the next ActivateView attach the handler again.
        /// </summary>
        private void DetachWordCountHandler()
        {
            if (_hasBeenActivated)
            {
                ServerManager.Application.Events.UntranslatedWordCountUpdated -= ApplicationEvents_UntranslatedWordCountUpdated;
                _hasBeenActivated = false;
            }
        }

        /// <summary>
        /// Saves the splitter position as a fraction of the explorer height rather than in pixels.
        /// For example, a distance of 180 in a height of 600 is stored as 0.3, so the split scales
        /// when the view is shown at another size.
        /// </summary>
        public override void UninstallView()
        {
            base.UninstallView();
            DetachWordCountHandler();
            UserSettings.Set(HORIZONTALSPLITTERDISTANCERATIO, (double)(_fileExplorerControl.HorizontalSplitterDistance) / (double)_fileExplorerControl.Height);
        }

        /// <summary>
        /// Applies the stored splitter ratio once, ensures the word count handler is attached, and
        /// then refreshes the languages, file data and title.
        /// </summary>
        public override void ActivateView()
        {
            base.ActivateView();
            if (!_splitterInitialized)
            {
                object ratio = UserSettings.Get(HORIZONTALSPLITTERDISTANCERATIO);
                double r = (ratio != null) ? Convert.ToDouble(ratio) : 0.3;
                // The fraction is turned back into pixels. For example, a height of 700 and a
                // ratio of 0.3 give 210, truncated by the int cast.
                _fileExplorerControl.HorizontalSplitterDistance = (int)((double)_fileExplorerControl.Height * r);
                _splitterInitialized = true;
            }

            // The handler is attached on the first activation after construction or uninstall, so
            // repeated activations do not add it twice.
            if (!_hasBeenActivated)
            {
                ServerManager.Application.Events.UntranslatedWordCountUpdated += ApplicationEvents_UntranslatedWordCountUpdated;
                _hasBeenActivated = true;
            }

            // Runs on every activation, so the view picks up project changes made while it was
            // hidden.
            RefreshView();
        }

        /// <summary>
        /// Ignores updates for files outside the current project. BeginInvoke queues the work onto
        /// this control's thread instead of touching the controls from wherever the event is
        /// raised. ParameterizedThreadStart is used here only as a one-argument delegate type.
        /// </summary>
        private void ApplicationEvents_UntranslatedWordCountUpdated(ITranslatableFile translatableFile)
        {
            if (ServerManager.CurrentProject != null && translatableFile.Project.Guid == ServerManager.CurrentProject.Guid)
            {
                BeginInvoke(new ParameterizedThreadStart(ApplicationEvents_UntranslatedWordCountUpdatedImpl), translatableFile);
            }
        }

        /// <summary>
        /// Refreshes the list and properties pane only when the updated file is in the language
        /// currently chosen in the side bar. Files in other target languages are not on screen.
        /// </summary>
        private void ApplicationEvents_UntranslatedWordCountUpdatedImpl(object translatableFileObject)
        {
            ITranslatableFile translatableFile = (ITranslatableFile)translatableFileObject;
            if (_filesViewSideBarControl.ProjectLanguagesComboBox.SelectedLCID == translatableFile.Language.Lcid)
            {
                _fileExplorerControl.FileListControl.Refresh();
                _fileExplorerControl.UpdateFileProperties();
            }
        }

        #endregion

        #region Overriden from ViewBase and StudioView

        /// <summary>
        /// UpdateLanguages runs first because UpdateDetails and UpdateTitleBarText both read the
        /// selected LCID from the combo that it rebinds.
        /// </summary>
        public override void RefreshView()
        {
            base.RefreshView();

            UpdateLanguages();
            UpdateDetails();
            UpdateTitleBarText();
        }

        /// <summary>
        /// Reloads the file data and title but leaves the language combo as it is.
        /// </summary>
        public override void OnProjectsChanged()
        {
            base.OnProjectsChanged();

            UpdateDetails();
            UpdateTitleBarText();
        }

        /// <summary>
        /// With a connected server and a current project, binds the language combo to the project
        /// and selects its first target language. It then rebuilds the status submenu.
        /// UpdateCommands runs in every case, so with no project the commands still follow the
        /// selection.
        /// </summary>
        public override void OnCurrentProjectChanged()
        {
            base.OnCurrentProjectChanged();

            if (ServerManager.IsConnected && ServerManager.HasCurrentProject)
            {
                // Update languages combo box
                _filesViewSideBarControl.ProjectLanguagesComboBox.Project = ServerManager.CurrentProject;
                _filesViewSideBarControl.ProjectLanguagesComboBox.SelectedLCID = ServerManager.CurrentProject.TargetLanguages[0].Lcid;

                // Update the change status main menu with non-automatic file statuses
                _changeStatusMain.DropDownItems.Clear();
                foreach (IFileStatus fileStatus in ServerManager.CurrentProject.Workflow.FileStatuses)
                {
                    // Only statuses that are not automatic can be chosen by hand. Each entry's Tag
                    // holds the status Guid, which _statusChanged_Click uses to resolve the status
                    // and UpdateCommands compares when setting check marks.
                    if (!fileStatus.IsAutomatic)
                    {
                        ToolStripItem item = _changeStatusMain.DropDownItems.Add(fileStatus.Name);
                        item.Tag = fileStatus.Guid;
                        item.ToolTipText = fileStatus.Description;
                        item.Click += new EventHandler(_statusChanged_Click);
                    }
                }
            }

            UpdateCommands();
        }

        /// <summary>
        /// Keeps the explorer's descendants setting in step with the side bar toggle.
        /// </summary>
        private void _filesViewSideBarControl_AllDescendantsChanged(object sender, EventArgs e)
        {
            _fileExplorerControl.AllDescendants = _filesViewSideBarControl.AllDescendants;
        }

        /// <summary>
        /// Selecting another language reloads that language's files and updates the title. This is
        /// skipped during UpdateLanguages, whose caller reloads afterwards.
        /// </summary>
        private void _projectLanguagesComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_isUpdatingLanguages)
            {
                UpdateDetails();
                UpdateTitleBarText();
            }
        }

        /// <summary>
        /// Rebinding the combo to the project can change its selection, so the previously selected
        /// LCID is saved and put back. The flag stops the selection handler from reloading file
        /// data during the swap.
        /// </summary>
        private void UpdateLanguages()
        {
            _isUpdatingLanguages = true;

            int selectedLCID = _filesViewSideBarControl.ProjectLanguagesComboBox.SelectedLCID;
            _filesViewSideBarControl.ProjectLanguagesComboBox.Project = ServerManager.CurrentProject;
            _filesViewSideBarControl.ProjectLanguagesComboBox.SelectedLCID = selectedLCID;

            _isUpdatingLanguages = false;
        }

        /// <summary>
        /// Builds a new ProjectFileData for the current project and the selected language and hands
        /// it to the explorer. With no connection or no project, the explorer keeps its previous
        /// data.
        /// </summary>
        private void UpdateDetails()
        {
            if (ServerManager.IsConnected && ServerManager.HasCurrentProject)
            {
                Language language = new Language(_filesViewSideBarControl.ProjectLanguagesComboBox.SelectedLCID);
                ProjectFileData fileData = new ProjectFileData(ServerManager.CurrentProject, language);
                _fileExplorerControl.FileData = fileData;
            }
        }

        /// <summary>
        /// Every command starts enabled when at least one file is selected. Each selected file can
        /// then switch commands off, so a command stays enabled only if every selected file allows
        /// it. For example, if one of three files is not bilingual-translatable, Update TM and
        /// Finalize are disabled. The return value is the selection count, which callers shown here
        /// ignore.
        /// </summary>
        private int UpdateCommands()
        {
            int count = _fileExplorerControl.SelectedFiles.Length;

            _openCommandBarButton.Enabled = count > 0;
            _tageditorCommandBarButton.Enabled = count > 0;
            _openWithCommandBarButton.Enabled = count > 0;
            _exploreCommandBarButton.Enabled = count > 0;
            _createProjectPackageCommandBarButton.Enabled = count > 0;
            _createReturnPackageCommandBarButton.Enabled = count > 0;
            _changeStatusCommandBarButton.Enabled = count > 0;
            _verifyCommandBarButton.Enabled = count > 0;
            _updateTmCommandBarButton.Enabled = count > 0;
            _finalizeCommandBarButton.Enabled = count > 0;

            if (count == 0)
            {
                return 0;
            }

            // Open With and Explore act on a single file, so they need exactly one selected file.
            _openWithCommandBarButton.Enabled = count == 1;
            _exploreCommandBarButton.Enabled = count == 1;

            bool allSameStatus = true;
            IFileStatus lastStatus = null;
            foreach (IProjectFile projectFile in _fileExplorerControl.SelectedFiles)
            {
                ILocalizableFile localizableFile = projectFile as ILocalizableFile;
                // A file that is not bilingual-translatable rules out Update TM and Finalize. If
                // it is also not an ITD file, Verify and the tag editor are disabled as well.
                if (!Actions.IsTranslatableBilingual(projectFile))
                {
                    _updateTmCommandBarButton.Enabled = false;
                    _finalizeCommandBarButton.Enabled = false;
                    if (!Actions.IsTranslatableItd(projectFile))
                    {
                        _verifyCommandBarButton.Enabled = false;
                        _tageditorCommandBarButton.Enabled = false;
                    }
                }

                if (!Actions.CanVerifyFile(projectFile))
                {
                    _verifyCommandBarButton.Enabled = false;
                }

                if (!Actions.CanChangeStatus(projectFile))
                {
                    _changeStatusCommandBarButton.Enabled = false;
                }

                if (!Actions.CanCreateReturnPackage(projectFile))
                {
                    _createReturnPackageCommandBarButton.Enabled = false;
                }

                if (!Actions.CanCreateProjectPackage(projectFile))
                {
                    _createProjectPackageCommandBarButton.Enabled = false;
                }

                // Tracks whether all selected files share one status. The first localizable or
                // translatable file sets lastStatus, and any later status that differs clears
                // allSameStatus. Because IFileStatus is an interface type, != compares object
                // references. Any file with another role also clears allSameStatus.
                if (projectFile.FileRole == FileRole.Localizable || projectFile.FileRole == FileRole.Translatable)
                {
                    if (lastStatus == null) 
                    {
                        lastStatus = localizableFile.Status;
                    } 
                    else if (localizableFile.Status != lastStatus)
                    {
                        allSameStatus = false;
                    }
                }
                else
                {
                    allSameStatus = false;
                }
            }
            // Checks only the submenu entry whose Guid matches the shared status, such as the
            // single status held by two selected files. A mixed selection leaves every entry
            // unchecked, and the && keeps lastStatus from being read when it was never set.
            foreach (ToolStripItem toolStripItem in _changeStatusMain.DropDownItems)
            {
                ((ToolStripMenuItem)toolStripItem).Checked = allSameStatus && (Guid)toolStripItem.Tag == lastStatus.Guid;
            }

            return count;
        }

        /// <summary>
        /// Resolves the clicked entry's Guid to a workflow status and applies it in one call to
        /// every selected file that is localizable. Other selected files are skipped. Afterwards
        /// the file data is reloaded to show the new statuses.
        /// </summary>
        private void _statusChanged_Click(object sender, EventArgs e)
        {
            IFileStatus fileStatus = ServerManager.CurrentProject.Workflow.GetFileStatus((Guid)((ToolStripItem)sender).Tag);
            List<ILocalizableFile> files = new List<ILocalizableFile>();
            foreach (IProjectFile projectFile in _fileExplorerControl.SelectedFiles)
            {
                ILocalizableFile localizableFile = projectFile as ILocalizableFile;
                if (localizableFile != null)
                {
                    files.Add(localizableFile);
                }
            }
            ServerManager.CurrentProject.SetFileStatus(files.ToArray(), fileStatus);
            UpdateDetails();
        }

        /// <summary>
        /// Passes only the Translatable files from the selection to the verify dialog. The file
        /// data is reloaded after the dialog closes, because verification may have changed what the
        /// list shows.
        /// </summary>
        private void VerifyFiles(VerifyFilesDialogMode mode)
        {
            using (VerifyFilesDialog dialog = new VerifyFilesDialog())
            {
                dialog.Mode = mode;
                List<ITranslatableFile> files = new List<ITranslatableFile>();
                foreach (IProjectFile file in _fileExplorerControl.SelectedFiles)
                {
                    if (file.FileRole == FileRole.Translatable)
                    {
                        files.Add((ITranslatableFile)file);
                    }
                }

                dialog.Files = files.ToArray();
                dialog.ShowDialog(Garletor.Desktop.Studio.Common.AppUtil.DefaultOwnerForm);
            }

            UpdateDetails();
        }

        #endregion

        #region FileExplorerControl events

        private void _fileExplorerControl_SelectedFilesChanged(object sender, EventArgs e)
        {
            UpdateCommands();
        }
        #endregion

        #region Command Bar Button events
        /// <summary>
        /// Opens each selected file on its own, one OpenFile call per file.
        /// </summary>
        private void _openCommandBarButton_Click(object sender, EventArgs e)
        {
            OpenFileManager openFileManager = OpenFileManager.GetInstance();
            foreach (IProjectFile projectFile in _fileExplorerControl.SelectedFiles)
            {
                openFileManager.OpenFile(projectFile);
            }
        }

        /// <summary>
        /// Passes the whole selection to OpenFilesForTranslation in a single call, with every
        /// selected file cast to ITranslatableFile.
        /// </summary>
        private void _tageditorCommandBarButton_Click(object sender, EventArgs e)
        {
            OpenFileManager openFileManager = OpenFileManager.GetInstance();

            IProjectFile[] fileList = _fileExplorerControl.SelectedFiles;
            ITranslatableFile[] files = new ITranslatableFile[fileList.Length];
            for (int i = 0; i < fileList.Length; i++)
            {
                files[i] = (ITranslatableFile)fileList[i];
            }
            openFileManager.OpenFilesForTranslation(files);
        }

        private void _openWithCommandBarButton_Click(object sender, EventArgs e)
        {
            OpenFileManager openFileManager = OpenFileManager.GetInstance();
            foreach (IProjectFile projectFile in _fileExplorerControl.SelectedFiles)
            {
                openFileManager.OpenFileWith(projectFile);
            }
        }

        /// <summary>
        /// Uses only the first selected file, which matches UpdateCommands enabling Explore for a
        /// single selection. Starting the shell with the "explore" verb on the file's directory
        /// opens that folder in a file browser.
        /// </summary>
        private void _exploreCommandBarButton_Click(object sender, EventArgs e)
        {
            string fileName = _fileExplorerControl.SelectedFiles[0].LocalFilePath;
            string filePath = Path.GetDirectoryName(fileName);

            // and open a windows explorer
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = filePath;
            startInfo.Verb = "explore";
            startInfo.UseShellExecute = true;
            startInfo.WindowStyle = ProcessWindowStyle.Normal;
            Process.Start(startInfo);

        }

        /// <summary>
        /// Gets a license first and leaves silently without one. If any selected localizable file
        /// is not checked out to this user, or is releasing ownership, the user must confirm a
        /// warning. Only those files are then checked out again before the wizard starts for the
        /// project of the first selected file.
        /// </summary>
        private void _createProjectPackageCommandBarButton_Click(object sender, EventArgs e)
        {
            // Check the files
            IProjectFile[] selectedFiles = _fileExplorerControl.SelectedFiles;

            // If a license can not be acquired, do not even bother showing the wizard
            if (!Licensing.AcquireSynergyClientLicense(false))
            {
                return;
            }

            bool needToReleaseOwnership = false;
            foreach (IProjectFile projectFile in selectedFiles)
            {
                ILocalizableFile localizableFile = projectFile as ILocalizableFile;
                if (localizableFile != null)
                {
                    if (!localizableFile.IsCheckedOutToMe || localizableFile.IsReleasingOwnership)
                    {
                        needToReleaseOwnership = true;
                        break;
                    }
                }
            }

            // The short-circuit means the warning is shown only when some file actually needs its
            // ownership handled. Cancelling it skips both the check-outs and the wizard.
            if (!needToReleaseOwnership || MessageHelper.ShowOkCancelWarning(this, StringResources.FilesView_CreateProjectPackage_ReleaseOwnership) == DialogResult.OK)
            {
                if (needToReleaseOwnership)
                {
                    foreach (IProjectFile projectFile in selectedFiles)
                    {
                        ILocalizableFile localizableFile = projectFile as ILocalizableFile;
                        if (localizableFile != null)
                        {
                            if (!localizableFile.IsCheckedOutToMe || localizableFile.IsReleasingOwnership)
                            {
                                localizableFile.CheckOut();
                            }
                        }
                    }
                }

                // Run the create project package wizard
                using (CreateProjectPackageWizard dialog = new CreateProjectPackageWizard())
                {
                    dialog.Mode = Garletor.Desktop.Studio.Common.Packages.CreateProjectPackageWizardMode.Normal;
                    dialog.Project = selectedFiles[0].Project;
                    dialog.ProjectFiles = selectedFiles;

                    dialog.ShowDialog(Garletor.Desktop.Studio.Common.AppUtil.DefaultOwnerForm);
                }
            }
        }

        /// <summary>
        /// Collects the selection as localizable files in the same order, notes whether any file is
        /// already in a project package or is not checked out to this user, and asks for
        /// confirmation for each condition found.
        /// </summary>
        private void _createReturnPackageCommandBarButton_Click(object sender, EventArgs e)
        {
            // Check the files
            IProjectFile[] selectedFiles = _fileExplorerControl.SelectedFiles;
            ILocalizableFile[] localizableFiles = new ILocalizableFile[selectedFiles.Length];

            bool needToCheckOut = false;
            bool sentOut = false;
            int i = 0;
            foreach (IProjectFile projectFile in selectedFiles)
            {
                ILocalizableFile localizableFile = projectFile as ILocalizableFile;
                localizableFiles[i] = localizableFile;
                // A file that is in a project package counts only as sent out. The check-out test
                // applies only to files that are not in a package.
                if (localizableFile.CurrentProjectPackage != null)
                {
                    sentOut = true;
                } 
                else if (!localizableFile.IsCheckedOutToMe || localizableFile.IsReleasingOwnership)
                {
                    needToCheckOut = true;
                }
                i++;
            }

            // The two warnings are shown in turn, and cancelling either one ends the method before
            // the wizard opens.
            if (needToCheckOut)
            {
                if (MessageHelper.ShowOkCancelWarning(this, StringResources.FilesView_CreateReturnPackage_AlreadyReturned) != DialogResult.OK)
                {
                    return;
                }
            }

            if (sentOut)
            {
                if (MessageHelper.ShowOkCancelWarning(this, StringResources.FilesView_CreateReturnPackage_SentOut) != DialogResult.OK)
                {
                    return;
                }
            }

            // Run the create return package wizard
            using (CreateReturnPackageWizard dialog = new CreateReturnPackageWizard())
            {
                dialog.Mode = CreateReturnPackageWizardMode.Normal;
                // The wizard takes its project from the first file and receives the whole array
                // built above.
                dialog.Project = localizableFiles[0].Project;
                dialog.LocalizableFiles = localizableFiles;

                dialog.ShowDialog(Garletor.Desktop.Studio.Common.AppUtil.DefaultOwnerForm);
            }
        }

        private void _verifyCommandBarButton_Click(object sender, EventArgs e)
        {
            VerifyFiles(VerifyFilesDialogMode.Normal);
        }

        /// <summary>
        /// Passes only Translatable files to the update dialog and reloads the file data once the
        /// dialog closes.
        /// </summary>
        private void _updateTmCommandBarButton_Click(object sender, EventArgs e)
        {
            using (UpdateTMDialog dialog = new UpdateTMDialog())
            {
                List<ITranslatableFile> files = new List<ITranslatableFile>();
                foreach (IProjectFile file in _fileExplorerControl.SelectedFiles)
                {
                    if (file.FileRole == FileRole.Translatable)
                    {
                        files.Add((ITranslatableFile)file);
                    }
                }

                dialog.Files = files.ToArray();
                dialog.ShowDialog(Garletor.Desktop.Studio.Common.AppUtil.DefaultOwnerForm);
            }

            UpdateDetails();
        }

        /// <summary>
        /// Works like the TM update: only Translatable files go to the dialog, and the file data is
        /// reloaded once it closes.
        /// </summary>
        private void _finalizeCommandBarButton_Click(object sender, EventArgs e)
        {
            using (FinalizeFilesDialog dialog = new FinalizeFilesDialog())
            {
                List<ITranslatableFile> files = new List<ITranslatableFile>();
                foreach (IProjectFile file in _fileExplorerControl.SelectedFiles)
                {
                    if (file.FileRole == FileRole.Translatable)
                    {
                        files.Add((ITranslatableFile)file);
                    }
                }

                dialog.Files = files.ToArray();
                dialog.ShowDialog(Garletor.Desktop.Studio.Common.AppUtil.DefaultOwnerForm);
            }

            UpdateDetails();
        }

        #endregion

        #region File Explorer Control
        private void _fileExplorerControl_SelectedFolderChanged(object sender, EventArgs e)
        {
            UpdateTitleBarText();
        }
        #endregion
        
        #region Utility functions        

        /// <summary>
        /// Builds the title as project\language\folder and shortens it from the middle until it
        /// fits the label with an 8 pixel margin. Without a connected project it shows the view
        /// name.
        /// </summary>
        private void UpdateTitleBarText()
        {
            if (!_loaded)
            {
                return;
            }

            string text;
            if (ServerManager.IsConnected && ServerManager.HasCurrentProject)
            {
                text = ServerManager.CurrentProject.Name + @"\" + Languages.GetDisplayName(_filesViewSideBarControl.ProjectLanguagesComboBox.SelectedLCID) + @"\" + _fileExplorerControl.SelectedFolder.FullPath;
            }
            else
            {
                text = StringResources.FilesView_Name;
            }

            string s = text;
            
            // The text is split at its midpoint, so a 20-character title gives two 10-character
            // halves.
            int mid = text.Length / 2;

            string s1 = text.Substring(0, mid);
            string s2 = text.Substring(mid);
            // The Graphics object is used only for measuring and is disposed in the finally block,
            // even if measuring throws.
            Graphics graphics = TitleLabel.CreateGraphics();
            try
            {
                // The first pass only inserts "..." between the full halves. Each later pass drops
                // one character from the end of the left half and one from the start of the right
                // half. For the 20-character example, that gives 10+3+10, then 9+3+9, then 8+3+8
                // characters. If either half empties, the full text is used even though it will
                // not fit.
                while (graphics.MeasureString(s, TitleLabel.Font).Width > TitleLabel.ClientRectangle.Width - 8)
                {
                    s = s1 + "..." + s2;
                    s1 = s1.Substring(0, s1.Length - 1);
                    s2 = s2.Substring(1);
                    if (s1.Length == 0 || s2.Length == 0)
                    {
                        s = text;
                        break;
                    }
                }
            }
            finally
            {
                if (graphics != null)
                    graphics.Dispose();
            }

            TitleLabel.Text = s;
        }

        private void _filesContextMenu_FileStatusChanged(object sender, EventArgs e)
        {
            UpdateDetails();
        }

        /// <summary>
        /// Recomputes the enabled commands and the status check marks each time the Files menu
        /// opens.
        /// </summary>
        private void _filesToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            UpdateCommands();
        }
        #endregion

        #region Overriden from Control
        /// <summary>
        /// A resize changes the space available for the title, so the middle-shortened text is
        /// recomputed.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateTitleBarText();
        }
        #endregion
    }
}
