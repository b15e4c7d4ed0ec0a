/*
 * Shows a master list beside a detail pane, where the master is either the project list or the
 * file list and the pane shows the selected item. The Mode property chooses which pair is active,
 * and the link label switches Mode between them. Data comes from IProjectsProvider or
 * IFilesProvider through an AsyncWorker, which runs a load step that stores the result or the
 * exception. It then runs an after step that fills the list, restores the previous selection by
 * Guid and updates the detail pane. RefreshData loads only the list that is shown and marks the
 * other one stale, and that list loads the next time Mode switches to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio;
using Garletor.Desktop.Studio.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Views.Start
{
    public class MasterDetailControl : UserControl
    {
        #region Private Members

        //Control components
        private IContainer components;
        /// <summary>
        /// Grid layout: the title is in row 0, column 0, spanning two columns; the link label is in
        /// row 0, column 2; the detail panel is in row 1, column 0; the master panel is in row 1,
        /// column 1, spanning two columns.
        /// </summary>
        public TableLayoutPanel _tableLayoutPanel;
        internal Panel _detailPanel;
        /// <summary>
        /// Holds both detail controls, and UpdateActiveControls activates the one that matches
        /// Mode.
        /// </summary>
        private SingleActiveControlContainer _detailSingleActiveControlContainer;
        public Panel _masterPanel;
        /// <summary>
        /// Holds both list controls, and only the one that matches Mode is activated.
        /// </summary>
        private SingleActiveControlContainer _masterSingleActiveControlContainer;
        private LinkLabel _changeMasterLinkLabel;
        private Label _titleLabel;

        //List controls
        private FileListControl _fileListControl;
        /// <summary>
        /// Context menu attached to the file list; when it raises FileStatusChanged, the file
        /// details are refreshed.
        /// </summary>
        private FilesContextMenu _filesContextMenu;
        private ProjectListControl _projectListControl;
        private ProjectsContextMenu _projectsContextMenu;

        //Details controls
        private ProjectDetailControl _projectDetailControl;
        private FileDetailControl _fileDetailControl;

        /// <summary>
        /// Changed only through Mode, which also switches the active controls and may start a load.
        /// </summary>
        private MasterDetailControlMode _mode;
        /// <summary>
        /// Must be set before projects load; if it is null, LoadProjectsWorker stores an
        /// InvalidOperationException as the load error.
        /// </summary>
        private IProjectsProvider _projectsProvider;
        /// <summary>
        /// Must be set before files load; if it is null, LoadFilesWorker stores an
        /// InvalidOperationException as the load error.
        /// </summary>
        private IFilesProvider _filesProvider;
        /// <summary>
        /// Result of the last project load, or null if that load failed.
        /// </summary>
        private IProject[] _projects;
        /// <summary>
        /// Result of the last file load, or null if that load failed.
        /// </summary>
        private IProjectFile[] _files;
        /// <summary>
        /// Exception caught by LoadProjectsWorker; AfterLoadProjects passes it to
        /// AppUtil.HandleException instead of filling the list.
        /// </summary>
        private Exception _loadProjectsException;
        private Exception _loadFilesException;
        /// <summary>
        /// True while AfterLoadProjects changes the list's selection, so UpdateDetails, which is
        /// called from the selection events, leaves the detail pane alone until the list is final.
        /// </summary>
        private bool _isLoadingProjects;
        /// <summary>
        /// True while AfterLoadFiles changes the list's selection; it plays the same role for the
        /// file details.
        /// </summary>
        private bool _isLoadingFiles;
        /// <summary>
        /// Project requested through SelectedProject while the project list was loading or waiting
        /// for a refresh; AfterLoadProjects selects it and then clears this field.
        /// </summary>
        private IProject _selectedProject;
        /// <summary>
        /// Used as the base for the unique names of both list controls.
        /// </summary>
        private string _uniqueName;
        /// <summary>
        /// Set by RefreshData while Files mode is shown, so the next switch to Projects mode
        /// reloads the projects.
        /// </summary>
        private bool _shouldRefreshProjects;
        /// <summary>
        /// Set by RefreshData while Projects mode is shown, so the next switch to Files mode
        /// reloads the files.
        /// </summary>
        private bool _shouldRefreshFiles;
        /// <summary>
        /// Becomes true on the first RefreshData; before that, switching Mode never starts a load.
        /// </summary>
        private bool _isLoaded;

        //strings
        private string _showFilesText = StringResources.MasterDetailControl_ShowFiles;
        private string _showProjectsText = StringResources.MasterDetailControl_ShowProjects;
        private string _projectsTitle = StringResources.MasterDetailControl_ProjectsTitle;
        private string _filesTitle = StringResources.MasterDetailControl_FilesTitle;

        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent must run first because Init adds the list and detail controls to the
        /// containers it creates.
        /// </summary>
        public MasterDetailControl()
        {
            this.InitializeComponent();
            this.Init();
        }

        #endregion
        
        #region Overrides
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MasterDetailControl));
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._detailPanel = new System.Windows.Forms.Panel();
            this._detailSingleActiveControlContainer = new Garletor.Desktop.Common.SingleActiveControlContainer();
            this._titleLabel = new System.Windows.Forms.Label();
            this._changeMasterLinkLabel = new System.Windows.Forms.LinkLabel();
            this._masterPanel = new System.Windows.Forms.Panel();
            this._masterSingleActiveControlContainer = new Garletor.Desktop.Common.SingleActiveControlContainer();
            this._tableLayoutPanel.SuspendLayout();
            this._detailPanel.SuspendLayout();
            this._masterPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._detailPanel, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._titleLabel, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._masterPanel, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._changeMasterLinkLabel, 2, 0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _detailPanel
            // 
            resources.ApplyResources(this._detailPanel, "_detailPanel");
            this._detailPanel.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this._detailPanel.Controls.Add(this._detailSingleActiveControlContainer);
            this._detailPanel.Name = "_detailPanel";
            // 
            // _detailSingleActiveControlContainer
            // 
            this._detailSingleActiveControlContainer.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this._detailSingleActiveControlContainer, "_detailSingleActiveControlContainer");
            this._detailSingleActiveControlContainer.Name = "_detailSingleActiveControlContainer";
            this._detailSingleActiveControlContainer.ThemedBorder = true;
            // 
            // _titleLabel
            // 
            resources.ApplyResources(this._titleLabel, "_titleLabel");
            this._titleLabel.BackColor = System.Drawing.Color.Transparent;
            this._tableLayoutPanel.SetColumnSpan(this._titleLabel, 2);
            this._titleLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this._titleLabel.Name = "_titleLabel";
            this._titleLabel.UseCompatibleTextRendering = true;
            // 
            // _changeMasterLinkLabel
            // 
            this._changeMasterLinkLabel.ActiveLinkColor = System.Drawing.SystemColors.ActiveCaptionText;
            resources.ApplyResources(this._changeMasterLinkLabel, "_changeMasterLinkLabel");
            this._changeMasterLinkLabel.BackColor = System.Drawing.Color.Transparent;
            this._changeMasterLinkLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this._changeMasterLinkLabel.LinkColor = System.Drawing.SystemColors.ActiveCaptionText;
            this._changeMasterLinkLabel.Name = "_changeMasterLinkLabel";
            this._changeMasterLinkLabel.TabStop = true;
            this._changeMasterLinkLabel.UseCompatibleTextRendering = true;
            this._changeMasterLinkLabel.VisitedLinkColor = System.Drawing.SystemColors.ActiveCaptionText;
            this._changeMasterLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._changeMasterLinkLabel_LinkClicked);
            // 
            // _masterPanel
            // 
            resources.ApplyResources(this._masterPanel, "_masterPanel");
            this._masterPanel.BackColor = System.Drawing.Color.Red;
            this._tableLayoutPanel.SetColumnSpan(this._masterPanel, 2);
            this._masterPanel.Controls.Add(this._masterSingleActiveControlContainer);
            this._masterPanel.Name = "_masterPanel";
            // 
            // _masterSingleActiveControlContainer
            // 
            this._masterSingleActiveControlContainer.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this._masterSingleActiveControlContainer, "_masterSingleActiveControlContainer");
            this._masterSingleActiveControlContainer.Name = "_masterSingleActiveControlContainer";
            this._masterSingleActiveControlContainer.ThemedBorder = true;
            // 
            // MasterDetailControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this._tableLayoutPanel);
            this.DoubleBuffered = true;
            this.Name = "MasterDetailControl";
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this._detailPanel.ResumeLayout(false);
            this._masterPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #region Inits

        /// <summary>
        /// Creates the list and detail controls and connects their events; it ends in Projects mode
        /// with nothing loaded yet.
        /// </summary>
        private void Init()
        {
            // init master controls
            _projectListControl = new ProjectListControl();
            _projectListControl.PermanentSelectedRowsChanged += _projectListControl_PermanentSelectedRowsChanged;
            _projectListControl.DefaultAction += _projectListControl_DefaultAction;
            _projectsContextMenu = new ProjectsContextMenu(_projectListControl);

            _fileListControl = new FileListControl();
            _fileListControl.List.PermanentSelectedRowsChanged += List_PermanentSelectedRowsChanged;
            _filesContextMenu = new FilesContextMenu(_fileListControl);
            _filesContextMenu.FileStatusChanged += _filesContextMenu_FileStatusChanged;

            // Both lists are added here; UpdateActiveControls decides which one is shown.
            _masterSingleActiveControlContainer.Controls.AddRange(new Control[] { _projectListControl, _fileListControl });

            // init detail controls
            _projectDetailControl = new ProjectDetailControl();
            _fileDetailControl = new FileDetailControl();
            _detailSingleActiveControlContainer.Controls.AddRange(new Control[] { _projectDetailControl, _fileDetailControl });

            // Runs the Mode setter, which activates the project list and project details;
            // _isLoaded is still false, so no load starts.
            Mode = MasterDetailControlMode.Projects;
        }

        #endregion

        #region Properties

        public ProjectListControl ProjectListControl
        {
            get { return _projectListControl; }
        }

        public FileListControl FileListControl
        {
            get { return _fileListControl; }
        }

        /// <summary>
        /// Stored directly in the title label; UpdateTitle replaces it with ProjectsTitle or
        /// FilesTitle.
        /// </summary>
        [Localizable(true)]
        public string Title
        {
            get { return this._titleLabel.Text; }
            set { this._titleLabel.Text = value; }
        }

        [Localizable(true)]
        public string ProjectsTitle
        {
            get { return this._projectsTitle; }
            set { this._projectsTitle = value; }
        }

        [Localizable(true)]
        public string FilesTitle
        {
            get { return this._filesTitle; }
            set { this._filesTitle = value; }
        }

        /// <summary>
        /// Text the link shows in Projects mode, offering to switch to files, so the label is
        /// updated right away only in that mode.
        /// </summary>
        [Localizable(true)]
        public string ShowFilesText
        {
            get { return _showFilesText; }
            set
            {
                _showFilesText = value;
                if (Mode == MasterDetailControlMode.Projects)
                {
                    _changeMasterLinkLabel.Text = _showFilesText;
                }
            }
        }

        /// <summary>
        /// Text the link shows in Files mode, offering to switch back to projects.
        /// </summary>
        [Localizable(true)]
        public string ShowProjectsText
        {
            get { return _showProjectsText; }
            set
            {
                _showProjectsText = value;
                if (Mode == MasterDetailControlMode.Files)
                {
                    _changeMasterLinkLabel.Text = _showProjectsText;
                }
            }
        }

        /// <summary>
        /// Passes derived names to the two lists; for example, "Start" gives "StartFiles" and
        /// "StartProjects".
        /// </summary>
        public string UniqueName
        {
            get { return _uniqueName; }
            set
            {
                _uniqueName = value;
                _fileListControl.UniqueName = _uniqueName + "Files";
                _projectListControl.UniqueName = _uniqueName + "Projects";
            }
        }

        public IProjectsProvider ProjectsProvider
        {
            get { return _projectsProvider; }
            set { _projectsProvider = value; }
        }

        public IFilesProvider FilesProvider
        {
            get { return _filesProvider; }
            set { _filesProvider = value; }
        }

        public IProject[] Projects
        {
            get { return _projects; }
        }

        public IProjectFile[] Files
        {
            get { return _files; }
        }

        /// <summary>
        /// Returns null in Files mode or when no row is selected; otherwise it returns the project
        /// in the first selected row.
        /// </summary>
        public IProject SelectedProject
        {
            get
            {
                if (this.Mode != MasterDetailControlMode.Projects)
                {
                    return null;
                }

                if (this._projectListControl.SelectedRows.Count == 0)
                {
                    return null;
                }

                return (IProject)this._projectListControl.SelectedRows[0].DataObject.Obj;
            }
            // While the list is loading or a reload is pending, the project is stored in
            // _selectedProject and selected after the load ends; otherwise it is selected now.
            set 
            {
                if (this._projectListControl.IsLoading || _shouldRefreshProjects)
                {
                    _selectedProject = value;
                }
                else
                {
                    this.SelectProject(value);
                }
            }
        }

        /// <summary>
        /// Compares projects by reference, not by Guid; if no row holds this object, the selection
        /// does not change.
        /// </summary>
        private void SelectProject(IProject project)
        {
            foreach (DataListRow row in this._projectListControl.Rows)
            {
                if ((IProject)row.DataObject.Obj == project)
                {
                    this._projectListControl.SelectRow(row);
                    break;
                }
            }
        }

        /// <summary>
        /// Returns null in Files mode or when no file is selected; otherwise it returns the first
        /// selected file.
        /// </summary>
        public IProjectFile SelectedFile
        {
            get
            {
                if (this.Mode != MasterDetailControlMode.Files)
                {
                    return null;
                }

                IProjectFile[] projectFiles = this._fileListControl.SelectedProjectFiles;

                if (projectFiles.Length == 0)
                {
                    return null;
                }

                return projectFiles[0];
            }
        }

        public MasterDetailControlMode Mode
        {
            get { return _mode; }
            set 
            {
                _mode = value;

                this.UpdateActiveControls();

                // Loads the newly shown list only if RefreshData has run and flagged that list as
                // stale; the load clears the flag, so later switches show the list as loaded.
                if (_isLoaded && this.Mode == MasterDetailControlMode.Projects && _shouldRefreshProjects)
                {
                    _shouldRefreshProjects = false;
                    this.StartProjectsWorker();
                }
                else if (_isLoaded && this.Mode == MasterDetailControlMode.Files && _shouldRefreshFiles)
                {
                    _shouldRefreshFiles = false;
                    this.StartFilesWorker();
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Marks the control as loaded, sets the title, and loads the list that is shown. For
        /// example, in Projects mode the projects load now and the files load on the next switch to
        /// Files mode.
        /// </summary>
        public void RefreshData()
        {
            Common.Logging.DefaultLog.Debug("StartView-MasterDetailsControl-RefreshData");

            _isLoaded = true;

            UpdateTitle();

            if (this.Mode == MasterDetailControlMode.Projects)
            {
                this.StartProjectsWorker();
                _shouldRefreshFiles = true;
            }
            else
            {
                this.StartFilesWorker();
                _shouldRefreshProjects = true;
            }
        }

        /// <summary>
        /// Puts the list into its loading state, which AfterLoadProjects ends by calling
        /// StopLoading on both the success path and the error path.
        /// </summary>
        private void StartProjectsWorker()
        {
            this._projectListControl.StartLoading();
            AsyncWorker asyncWorker = new AsyncWorker(this, new AsyncWorkerStart(this.LoadProjectsWorker), new AsyncWorkerStart(this.AfterLoadProjects));
            asyncWorker.Start();
        }

        private void StartFilesWorker()
        {
            this._fileListControl.List.StartLoading();
            AsyncWorker asyncWorker = new AsyncWorker(this, new AsyncWorkerStart(this.LoadFilesWorker), new AsyncWorkerStart(this.AfterLoadFiles));
            asyncWorker.Start();
        }

        #endregion

        #region Load worker

        /// <summary>
        /// Catches every exception and stores it instead of throwing it, so the after step can
        /// report it.
        /// </summary>
        private void LoadProjectsWorker()
        {
            try
            {
                if (this.ProjectsProvider == null)
                {
                    throw new InvalidOperationException("No IProjectProvider set.");
                }
                    
                this._projects = this.ProjectsProvider.GetProjects(this);
                this._loadProjectsException = null;
            }
            catch (Exception e)
            {
                this._projects = null;
                this._loadProjectsException = e;
            }
        }

        /// <summary>
        /// Restores the previous selection, or selects the first row if none is restored, then
        /// updates the details once and finally applies any pending requested project.
        /// </summary>
        private void AfterLoadProjects()
        {
            // Keeps UpdateDetails from reacting to selection events raised while DataSource is
            // replaced and rows are selected.
            this._isLoadingProjects = true;
            try
            {
                if(_loadProjectsException != null)
                {
                    _projectListControl.StopLoading();
                    AppUtil.HandleException(this, _loadProjectsException);
                    // The finally block still clears the flag, but this return skips UpdateDetails
                    // and leaves any pending requested project waiting.
                    return;
                }

                // The selection is read before DataSource is replaced and saved as a Guid, so a
                // matching project is found again even if the provider returns new objects.
                IProject selectedProject = this.SelectedProject;
                Guid selectedProjectGuid = selectedProject != null ? selectedProject.Guid : Guid.Empty;

                this._projectListControl.StopLoading();
                this._projectListControl.DataSource = this._projects;

                if (selectedProjectGuid != Guid.Empty)
                {
                    //restore selected project
                    foreach (DataListRow row in this._projectListControl.Rows)
                    {
                        if (((IProject)row.DataObject.Obj).Guid == selectedProjectGuid)
                        {
                            row.Selected = true;
                            break;
                        }
                    }
                }
                
                // If the earlier selection was not found, or there was none, the first row is
                // selected, as long as the list has any rows.
                if (this._projectListControl.SelectedRows.Count == 0 && this._projectListControl.Rows.Count > 0)
                {
                    //select first row
                    this._projectListControl.Rows[0].Selected = true;
                }
            }
            finally
            {
                this._isLoadingProjects = false;
            }
            // Runs after the flag is cleared, so the detail pane shows the final selection.
            this.UpdateDetails();

            // A project requested during loading overrides the restored selection; the field is
            // then cleared so the request applies only once.
            if (_selectedProject != null)
            {
                SelectProject(_selectedProject);
                _selectedProject = null;
            }
        }

        private void LoadFilesWorker()
        {
            try
            {
                if (this.FilesProvider == null)
                {
                    throw new InvalidOperationException("No IFilesProvider set.");
                }

                this._files = this.FilesProvider.GetFiles(this);
                this._loadFilesException = null;
            }
            catch (Exception e)
            {
                this._files = null;
                this._loadFilesException = e;
            }
        }

        /// <summary>
        /// Does the same as AfterLoadProjects for the file list; there is no deferred file request
        /// here.
        /// </summary>
        private void AfterLoadFiles()
        {
            this._isLoadingFiles = true;
            try
            {
                if (_loadFilesException != null)
                {
                    _fileListControl.List.StopLoading();
                    AppUtil.HandleException(this, this._loadFilesException);
                    return;
                }

                // Saves the current file's Guid before ProjectFiles is replaced, so the same file
                // can be selected again.
                IProjectFile selectedFile = this.SelectedFile;
                Guid selectedFileGuid = selectedFile != null ? selectedFile.Guid : Guid.Empty;

                this._fileListControl.List.StopLoading();
                this._fileListControl.ProjectFiles = this._files;

                if (selectedFileGuid != Guid.Empty)
                {
                    //restore selected file
                    foreach (DataListRow row in this._fileListControl.List.Rows)
                    {
                        if (this._fileListControl.GetProjectFile(row).Guid == selectedFileGuid)
                        {
                            row.Selected = true;
                            break;
                        }
                    }
                }

                if (_fileListControl.SelectedProjectFiles.Length == 0 && this._fileListControl.List.Rows.Count > 0)
                {
                    //select first row
                    _fileListControl.List.Rows[0].Selected = true;
                }
            }
            finally
            {
                this._isLoadingFiles = false;
            }
            UpdateDetails();
        }

        #endregion

        #region Update GUI

        /// <summary>
        /// Activates the list and the detail control that match Mode, in both containers.
        /// </summary>
        private void UpdateActiveControls()
        {
            Control masterControl = this.Mode == MasterDetailControlMode.Projects ? this._projectListControl : (Control)this._fileListControl;
            Control detailControl = this.Mode == MasterDetailControlMode.Projects ? this._projectDetailControl : (Control)this._fileDetailControl;

            this._masterSingleActiveControlContainer.ActivateControl(masterControl);
            this._detailSingleActiveControlContainer.ActivateControl(detailControl);
        }

        /// <summary>
        /// Updates only the detail control for the current mode, and skips it while that mode's
        /// after step is changing the selection.
        /// </summary>
        private void UpdateDetails()
        {
            if (this.Mode == MasterDetailControlMode.Projects)
            {
                if (!this._isLoadingProjects)
                {
                    this._projectDetailControl.Project = this.SelectedProject;
                }
            }
            else
            {
                if (!this._isLoadingFiles)
                {
                    this._fileDetailControl.File = this.SelectedFile;
                }
            }
        }

        /// <summary>
        /// Sets the title label to ProjectsTitle or FilesTitle, depending on Mode.
        /// </summary>
        private void UpdateTitle()
        {
            if (this.Mode == MasterDetailControlMode.Projects)
            {
                this.Title = this.ProjectsTitle;
            }
            else
            {
                this.Title = this.FilesTitle;
            }
        }

        #endregion

        #region Events

        #region List controls

        private void List_PermanentSelectedRowsChanged(DataList sender)
        {
            this.UpdateDetails();
        }

        private void _projectListControl_PermanentSelectedRowsChanged(DataList sender)
        {
            this.UpdateDetails();
        }

        #endregion

        #region More

        /// <summary>
        /// The link text is set to the text for the mode being left, so the user can switch back.
        /// Setting Mode may start a load that RefreshData marked as pending.
        /// </summary>
        private void _changeMasterLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.Mode == MasterDetailControlMode.Projects)
            {
                _changeMasterLinkLabel.Text = this.ShowProjectsText;
                this.Mode = MasterDetailControlMode.Files;
                this.UpdateTitle();
            }
            else
            {
                _changeMasterLinkLabel.Text = this.ShowFilesText;
                this.Mode = MasterDetailControlMode.Projects;
                this.UpdateTitle();
            }
        }

        private void _projectListControl_DefaultAction(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A file's status changed, so the file details are shown again with current values.
        /// </summary>
        private void _filesContextMenu_FileStatusChanged(object sender, EventArgs e)
        {
            UpdateDetails();
        }

        #endregion

        #endregion
    }
}
