/*
 * A wizard page that fetches project files from a provider and lets the user tick which ones to
 * use. On the first load the list enters a loading state while an AsyncWorker runs GetFilesWorker.
 * AfterGetFilesWorker then ends that state, fills the list with every file checked, marks the page
 * loaded and refreshes the wizard buttons. The two workers pass the fetched files and any
 * exception through fields. Next stays unavailable until a load succeeds, and ValidateNext refuses
 * to go on while no file is checked.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;
using Garletor.Desktop.Studio.Common.Packages;

namespace Garletor.Desktop.Studio.Common
{
    public class ProjectFileSelectionPage : WizardInteriorPage
    {
        private IContainer components;
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        	System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectFileSelectionPage));
        	this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        	this._fileListControl = new Garletor.Desktop.Studio.Common.FileListControl();
        	this._messageLabel = new System.Windows.Forms.Label();
        	this._bodyPanel.SuspendLayout();
        	this._tableLayoutPanel.SuspendLayout();
        	this.SuspendLayout();
        	// 
        	// _bodyPanel
        	// 
        	this._bodyPanel.Controls.Add(this._tableLayoutPanel);
        	// 
        	// _tableLayoutPanel
        	// 
        	resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
        	this._tableLayoutPanel.Controls.Add(this._fileListControl, 0, 1);
        	this._tableLayoutPanel.Controls.Add(this._messageLabel, 0, 0);
        	this._tableLayoutPanel.Name = "_tableLayoutPanel";
        	// 
        	// _fileListControl
        	// 
        	this._fileListControl.CanEditFileTypeInformation = false;
        	resources.ApplyResources(this._fileListControl, "_fileListControl");
        	this._fileListControl.GroupAuxiliaryFiles = true;
        	this._fileListControl.Name = "_fileListControl";
        	this._fileListControl.ProjectFiles = new Garletor.ProjectApi.IProjectFile[0];
        	this._fileListControl.TaskFiles = new Garletor.ProjectApi.ITaskFile[0];
        	this._fileListControl.UniqueName = null;
        	// 
        	// _messageLabel
        	// 
        	resources.ApplyResources(this._messageLabel, "_messageLabel");
        	this._messageLabel.Name = "_messageLabel";
        	// 
        	// ProjectFileSelectionPage
        	// 
        	this.Image = global::Garletor.Desktop.Studio.Common.ImageResources.ProjectFileSelect;
        	this.Name = "ProjectFileSelectionPage";
        	this._bodyPanel.ResumeLayout(false);
        	this._tableLayoutPanel.ResumeLayout(false);
        	this._tableLayoutPanel.PerformLayout();
        	this.ResumeLayout(false);
        }
        #endregion

        
        private TableLayoutPanel _tableLayoutPanel;
        private FileListControl _fileListControl;
        private Label _messageLabel;
        
        /// <summary>
        /// Must be set before the page loads, because GetFilesWorker calls it to fetch the files.
        /// </summary>
        private IProjectFileSelectionPageProvider _filesProvider;
        /// <summary>
        /// The fetched files and the exception that stopped a fetch are written by GetFilesWorker
        /// and read by AfterGetFilesWorker.
        /// </summary>
        private IProjectFile[] _projectFiles;
        private Exception _exception;
        /// <summary>
        /// Becomes true only after a successful fetch; it stops OnLoad from fetching again and
        /// gates HasNextPage.
        /// </summary>
        private bool _loaded;
        /// <summary>
        /// Error shown when Next is pressed with no file checked; callers can replace it.
        /// </summary>
        private string _noFilesSelectedMessage = StringResources.ProjectFileSelectionPage_NoFilesSelected;
        private int _helpId;

        public ProjectFileSelectionPage()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            // The columns are rebuilt in a fixed order with checkboxes on. The Lcid column comes
            // first, at width 30 and without text.
            _fileListControl.List.Columns.Clear();
            _fileListControl.List.Columns.AddRange(new DataListColumn[]
            {
                                                       _fileListControl.LcidColumn, 
                                                       _fileListControl.ActualNameColumn, 
                                                       _fileListControl.UntranslatedWordCountColumn, 
                                                       _fileListControl.WordCountColumn, 
                                                       _fileListControl.StatusColumn, 
                                                       _fileListControl.TargetFileStatusColumn, 
                                                       _fileListControl.DueDateColumn, 
                                                       _fileListControl.PathColumn, 
                                                       _fileListControl.SizeColumn, 
                                                       _fileListControl.TypeColumn, 
                                                       _fileListControl.FilterDefinitionColumn, 
                                                       _fileListControl.NameColumn
                                                   });
            _fileListControl.List.ShowCheckBox = true;
            _fileListControl.LcidColumn.Visible = true;
            _fileListControl.LcidColumn.DefaultCellRenderer.ShowText = false;
            _fileListControl.LcidColumn.Width = 30;
            _fileListControl.List.EditAction = EditAction.None;
            // Overrides the designer's value of true, so auxiliary files are not grouped on this
            // page.
            _fileListControl.GroupAuxiliaryFiles = false;
        }

        public IProjectFileSelectionPageProvider FilesProvider
        {
            get { return _filesProvider; }
            set { _filesProvider = value; }
        }

        public IProjectFile[] SelectedFiles
        {
            get { return _fileListControl.CheckedProjectFiles; }
        }

        public string NoFilesSelectedMessage
        {
            get { return _noFilesSelectedMessage; }
            set { _noFilesSelectedMessage = value; }
        }

        public string DescriptionMessage
        {
            get { return _messageLabel.Text; }
            set { _messageLabel.Text = value; }
        }

        public FileListControl FileListControl
        {
            get { return _fileListControl; }
        }

        public int HelpId
        {
            get { return _helpId; }
            set { _helpId = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // _loaded stays false after a failed fetch, so a later OnLoad call would fetch again.
            if (!_loaded)
            {
                _fileListControl.List.StartLoading();
                AsyncWorker worker = new AsyncWorker(
                    AppUtil.DefaultOwnerForm,
                    new AsyncWorkerStart(GetFilesWorker),
                    new AsyncWorkerStart(AfterGetFilesWorker));
                worker.Start();
            }
        }

        private void GetFilesWorker()
        {
            try
            {
                // Exceptions are captured instead of thrown so that AfterGetFilesWorker can report
                // them; clearing _exception on success drops an error left by an earlier attempt.
                _projectFiles = _filesProvider.GetProjectFiles();
                _exception = null;
            }
            catch (Exception exception)
            {
                _exception = exception;
            }
        }

        private void AfterGetFilesWorker()
        {
            // The loading state ends on both outcomes. On failure the list keeps its previous
            // files and _loaded stays false, so Next stays unavailable.
            _fileListControl.List.StopLoading();
            if (_exception != null)
            {
                AppUtil.HandleException(this, _exception);
            }
            else
            {
                _fileListControl.ProjectFiles = _projectFiles;
                // Every fetched file starts checked, so by default SelectedFiles returns all of
                // them.
                _fileListControl.List.CheckAll(true);
                _loaded = true;
                // Makes the wizard re-read HasNextPage now that _loaded is true.
                Wizard.UpdateButtonState();
            }
        }

        public override bool HasNextPage
        {
            // Next stays off while files are still loading or after a failed load, even when the
            // base page would allow it.
            get { return _loaded && base.HasNextPage; }
        }

        public override bool ValidateNext()
        {
            // CheckedProjectFiles is the same set that SelectedFiles returns to callers.
            if (_fileListControl.CheckedProjectFiles.Length == 0)
            {
                MessageHelper.ShowError(this, _noFilesSelectedMessage);
                return false;
            }
            return true;
        }

        public override void Help()
        {
            // HelpId is cast to uint; it stays 0 unless a caller sets a topic.
            Desktop.Common.Help.ShowHelp(this, (uint)HelpId);
        }
    }
}
