using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common.Files
{
    /// <summary>
    /// Runs the "UpdateTM" workflow task over the chosen files. The start button moves through
    /// start, restart and finish as the task reports its status.
    /// </summary>
    public class UpdateTMDialog : Form
    {
        private ITranslatableFile[] _files; //The files passed to the dialogue

        private bool _isStarted; //True if the task has been started/restarted.
        private bool _isCompleted; //True if the task has been completed/cancelled.
        private bool _hasFailed; //True if the task has failed.

        private System.ComponentModel.IContainer components;
        private Button _cancelButton;
        private Label _tasksLabel;
        private Button _startButton;
        private Button _helpButton;
        private RunAutomaticTaskControl _runAutomaticTaskControl;
        private Button _showErrorsButton;

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateTMDialog"/> class.
        /// </summary>
        public UpdateTMDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Update the preview tasks with the current TaskTemplate information.
        /// </summary>
        private void UpdateTasks()
        {
            // This is only a preview. No task is created until the start button is clicked.
            _runAutomaticTaskControl.PreviewTaskTemplates = new ITaskTemplate[] { GetUpdateTmTaskTemplate() };
        }

        /// <summary>
        /// Gets the update task template.
        /// </summary>
        /// <returns></returns>
        private ITaskTemplate GetUpdateTmTaskTemplate()
        {
            const string taskId = "UpdateTM";
            // Files must hold at least one file. The first file's project supplies the template
            // here, and on start it creates one task covering all files.
            return _files[0].Project.Workflow.GetTaskTemplate(taskId);
        }

        /// <summary>
        /// Gets or sets the files to be processed in the task.
        /// </summary>
        /// <value>The files.</value>
        public ITranslatableFile[] Files
        {
            get { return _files; }
            set
            {
                _files = value;
                // Setting the files refreshes the preview at once, so assign them before showing
                // the dialog.
                UpdateTasks();
            }
        }

        #region Button handling

        /// <summary>
        /// Handles the Click event of the _startButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void _startButton_Click(object sender, EventArgs e)
        {
            // There are three states. After completion the click closes the dialog with OK, after
            // a start it restarts the same task, and otherwise it creates and starts a new one.
            if (_isCompleted)
            {
                DialogResult = DialogResult.OK;
                Hide();

                ViewManager.Current.ViewDisplayManager.CurrentView.RefreshView();
            }
            else if (_isStarted)
            {
                // Cleared so the cancel button goes back to cancelling the running task instead of
                // closing the dialog.
                _hasFailed = false;
                _runAutomaticTaskControl.Restart();
            }
            else
            {
                _hasFailed = false;

                var task = _files[0].Project.CreateNewAutomaticTask(GetUpdateTmTaskTemplate(), _files);
                _runAutomaticTaskControl.AutomaticTasks = new IAutomaticTask[] { task };
                _runAutomaticTaskControl.Start();
                // From here on, further clicks restart this task instead of creating another.
                _isStarted = true;
            }
        }

        /// <summary>
        /// Event handler for when the status changes for a task.
        /// </summary>
        /// <param name="task">The task that the status changed.</param>
        /// <param name="status">The new status for the task.</param>
        private void _runAutomaticTaskControl_TaskStatusChanged(ITask task, TaskStatus status)
        {
            // Refreshed on every status change, including intermediate ones, so the errors button
            // tracks the control.
            _showErrorsButton.Enabled = _runAutomaticTaskControl.CanShowErrors;

            switch (status)
            {
                case TaskStatus.Completed:
                    _startButton.Text = StringResources.FinalizeFilesDialog_OkButton;
                    _cancelButton.Enabled = false;
                    // The next start click closes the dialog. Cancel stays disabled because
                    // nothing is left to cancel.
                    _isCompleted = true;

                    ServerManager.UpdateReports();

                    break;
                case TaskStatus.Failed:
                case TaskStatus.CompletedWithErrors:
                    _startButton.Text = StringResources.FinalizeFilesDialog_RestartButton;
                    // Lets the cancel button close the dialog directly while the start button
                    // offers a restart.
                    _hasFailed = true;
                    break;
                case TaskStatus.Cancelled:
                    // A cancel requested through the cancel button ends here, closing the dialog.
                    DialogResult = DialogResult.Cancel;
                    Close();
                    break;
            }
        }

        /// <summary>
        /// Handles the Click event of the _cancelButton control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void _cancelButton_Click(object sender, EventArgs e)
        {
            // While a task runs and has not failed, cancel only asks the control to stop it, and
            // the dialog closes later on the Cancelled status. If the control cannot cancel, the
            // click does nothing. Before start or after a failure the dialog closes at once.
            if(_isStarted && !_hasFailed)
            {
                if(_runAutomaticTaskControl.CanCancel)
                {
                    _runAutomaticTaskControl.Cancel();
                }
            }
            else
            {
                DialogResult = DialogResult.Cancel;
                Hide();
            }
        }

        /// <summary>
        /// Handles the Click event of the _helpButton control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void _helpButton_Click(object sender, EventArgs e)
        {
            Garletor.Desktop.Common.Help.ShowHelp(this, Help.HIDD_UPDATING_TRANSLATION_MEMORY);
        }

        /// <summary>
        /// Handles the <see cref="E:System.Windows.Forms.Control.HelpRequested">HelpRequested</see> event.
        /// </summary>
        /// <param name="hevent">A <see cref="T:System.Windows.Forms.HelpEventArgs">HelpEventArgs</see> that contains the event data.</param>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            base.OnHelpRequested(hevent);
            // Uses the same help topic as the help button.
            Garletor.Desktop.Common.Help.ShowHelp(this, Help.HIDD_UPDATING_TRANSLATION_MEMORY);
        }
        #endregion

        private void _showErrorsButton_Click(object sender, EventArgs e)
        {
            _runAutomaticTaskControl.ShowErrors();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateTMDialog));
            _cancelButton = new Button();
            _tasksLabel = new Label();
            _startButton = new Button();
            _helpButton = new Button();
            _runAutomaticTaskControl = new RunAutomaticTaskControl();
            _showErrorsButton = new Button();
            SuspendLayout();
            // 
            // _cancelButton
            // 
            resources.ApplyResources(_cancelButton, "_cancelButton");
            _cancelButton.Name = "_cancelButton";
            _cancelButton.UseVisualStyleBackColor = true;
            _cancelButton.Click += new EventHandler(_cancelButton_Click);
            // 
            // _tasksLabel
            // 
            resources.ApplyResources(_tasksLabel, "_tasksLabel");
            _tasksLabel.Name = "_tasksLabel";
            // 
            // _startButton
            // 
            resources.ApplyResources(_startButton, "_startButton");
            _startButton.Name = "_startButton";
            _startButton.UseVisualStyleBackColor = true;
            _startButton.Click += new EventHandler(_startButton_Click);
            // 
            // _helpButton
            // 
            resources.ApplyResources(_helpButton, "_helpButton");
            _helpButton.Name = "_helpButton";
            _helpButton.UseVisualStyleBackColor = true;
            _helpButton.Click += new EventHandler(_helpButton_Click);
            // 
            // _runAutomaticTaskControl
            // 
            resources.ApplyResources(_runAutomaticTaskControl, "_runAutomaticTaskControl");
            _runAutomaticTaskControl.Name = "_runAutomaticTaskControl";
            _runAutomaticTaskControl.ShowDefaultButtons = false;
            _runAutomaticTaskControl.TaskStatusChanged += new TaskStatusChangedEventHandler(_runAutomaticTaskControl_TaskStatusChanged);
            // 
            // _showErrorsButton
            // 
            resources.ApplyResources(_showErrorsButton, "_showErrorsButton");
            _showErrorsButton.Name = "_showErrorsButton";
            _showErrorsButton.UseVisualStyleBackColor = true;
            _showErrorsButton.Click += new EventHandler(_showErrorsButton_Click);
            // 
            // UpdateTMDialog
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_showErrorsButton);
            Controls.Add(_cancelButton);
            Controls.Add(_tasksLabel);
            Controls.Add(_startButton);
            Controls.Add(_helpButton);
            Controls.Add(_runAutomaticTaskControl);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "UpdateTMDialog";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
