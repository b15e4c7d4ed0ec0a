/*
 * Runs a finalize automatic task over the files given through Files, in a dialog. Setting Files or
 * toggling the radio buttons fetches a task template from the first file's project workflow and
 * shows it as a preview in the task control. The Start button creates one automatic task over all
 * the files and runs it. After that, the _isStarted, _isCompleted and _hasFailed flags, set by
 * task status events, decide whether Start restarts the task or closes the dialog, and whether
 * Cancel stops the task or closes the dialog.
 */
using System.Windows.Forms;
using Garletor.ProjectApi;


namespace Garletor.Desktop.Studio.Common.Files
{
	public class FinalizeFilesDialog : Form
	{
		/// <summary>
		/// The Help button and the F1 help request both pass this topic id to ShowHelp.
		/// </summary>
		private const uint FinalizeFilesHelpTopic = 2010;

		private ITranslatableFile[] _files;
		private bool _isStarted;
		private bool _isCompleted;

		/// <summary>
		/// Set on Error or CompletedWithError and cleared on every start or restart; while it is
		/// true, Cancel closes the dialog instead of cancelling the task.
		/// </summary>
		private bool _hasFailed;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
      private RunAutomaticTaskControl _runAutomaticTaskControl;
      private RadioButton _updateTMFinalizeRadioButton;
      private RadioButton _finalizeRadioButton;
      private Label _whatLabel;
      private Panel _optionsPanel;
      private Button _helpButton;
      private Button _startButton;
      private Label _tasksLabel;
      private Button _cancelButton;
      private Button _showErrorsButton;


		public FinalizeFilesDialog()
		{
			InitializeComponent();
		}

		// Update the _runAutomaticTaskControl to reflect the options user has selected
		private void UpdateTasks()
		{
			_runAutomaticTaskControl.PreviewTaskTemplates = new ITaskTemplate[] { GetFinalizeTaskTemplate() };
		}

		/// <summary>
		/// The checked radio button picks "UpdateTMFinalize", otherwise "Finalize"; an empty Files
		/// array would throw here.
		/// </summary>
		private ITaskTemplate GetFinalizeTaskTemplate()
		{
			string taskTemplateId = (_updateTMFinalizeRadioButton.Checked) ? "UpdateTMFinalize" : "Finalize";
		  return _files[0].Project.Workflow.GetTaskTemplate(taskTemplateId);
		}

		public ITranslatableFile[] Files
		{
			get { 
				return _files; 
			}
			set
			{
				_files = value;
				// Refreshes the preview at once, so Files must be set before the dialog is used.
				UpdateTasks();
			}
		}

		private void _startButton_Click(object sender, System.EventArgs e)
		{
			// Once the task has completed, the button acts as OK: it hides the dialog and
			// refreshes the current view.
			if (_isCompleted)
			{
				DialogResult = DialogResult.OK;
				Hide();

				// Refresh current project view
				ViewManager.Current.ViewDisplayManager.CurrentView.RefreshView();

				return;
			}

			// Started but not completed: runs the existing task again and clears the failure flag,
			// so Cancel once more cancels the task.
			if (_isStarted)
			{
				_hasFailed = false;

				_runAutomaticTaskControl.Restart();
				return;
			}

         // Locks the options so the template cannot change once the task exists.
         _optionsPanel.Enabled = false;
         _hasFailed = false;

			IAutomaticTask finalizeTask = _files[0].Project.CreateNewAutomaticTask(GetFinalizeTaskTemplate(), _files);

			_runAutomaticTaskControl.AutomaticTasks = new IAutomaticTask[] { finalizeTask };
			_runAutomaticTaskControl.Start();
			_isStarted = true;
		}

		
		private void _runAutomaticTaskControl_TaskStatusChanged(ITask task, TaskStatus status)
		{
			_showErrorsButton.Enabled = _runAutomaticTaskControl.CanShowErrors;

			// On completion Cancel is disabled, leaving only the OK path.
			if (status == TaskStatus.Completed)
			{
				_startButton.Text = StringResources.FinalizeFilesDialog_OkButton;

				_isCompleted = true;
            _cancelButton.Enabled = false;
         }
         else if (status == TaskStatus.Error || status == TaskStatus.CompletedWithError)
         {
            _startButton.Text = StringResources.FinalizeFilesDialog_RestartButton;

            _hasFailed = true;
         }
         else if (status == TaskStatus.Cancelled)
         {
           	// A cancelled task, as requested through the Cancel button, closes the dialog.
           	DialogResult = DialogResult.Cancel;
				Close();
			}
		}

		private void _cancelButton_Click(object sender, System.EventArgs e)
		{
			// While a task is active, Cancel only asks for cancellation and returns; the dialog
			// closes later on the Cancelled status.
			if (_isStarted && !_hasFailed)
			{
				if (_runAutomaticTaskControl.CanCancel)
				{
					_runAutomaticTaskControl.Cancel();
				}
				return;
			}
		
			DialogResult = DialogResult.Cancel;
			Hide();
		}

      /// <summary>
      /// Only this radio button is wired, but it fires on both check and uncheck, so switching
      /// either option updates the preview.
      /// </summary>
      private void _finalizeRadioButton_CheckedChanged(object sender, System.EventArgs e)
      {
         UpdateTasks();
      }

      private void _helpButton_Click(object sender, System.EventArgs e)
      {
         Garletor.Desktop.Common.Help.ShowHelp(this, FinalizeFilesHelpTopic);
      }

      protected override void OnHelpRequested(HelpEventArgs hevent)
      {
         base.OnHelpRequested(hevent);

         Garletor.Desktop.Common.Help.ShowHelp(this, FinalizeFilesHelpTopic);
      }

      private void _showErrorsButton_Click(object sender, System.EventArgs e)
      {
         _runAutomaticTaskControl.ShowErrors();
      }

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();			
			}
			base.Dispose( disposing );
		}
		#endregion


		#region InitializeComponent
		private void InitializeComponent()
		{
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FinalizeFilesDialog));
         this._updateTMFinalizeRadioButton = new System.Windows.Forms.RadioButton();
         this._finalizeRadioButton = new System.Windows.Forms.RadioButton();
         this._whatLabel = new System.Windows.Forms.Label();
         this._optionsPanel = new System.Windows.Forms.Panel();
         this._helpButton = new System.Windows.Forms.Button();
         this._startButton = new System.Windows.Forms.Button();
         this._tasksLabel = new System.Windows.Forms.Label();
         this._cancelButton = new System.Windows.Forms.Button();
         this._showErrorsButton = new System.Windows.Forms.Button();
         this._runAutomaticTaskControl = new Garletor.Desktop.Studio.Common.RunAutomaticTaskControl();
         this._optionsPanel.SuspendLayout();
         this.SuspendLayout();
         // 
         // _updateTMFinalizeRadioButton
         // 
         resources.ApplyResources(this._updateTMFinalizeRadioButton, "_updateTMFinalizeRadioButton");
         this._updateTMFinalizeRadioButton.Checked = true;
         this._updateTMFinalizeRadioButton.Name = "_updateTMFinalizeRadioButton";
         this._updateTMFinalizeRadioButton.TabStop = true;
         this._updateTMFinalizeRadioButton.UseVisualStyleBackColor = true;
         // 
         // _finalizeRadioButton
         // 
         resources.ApplyResources(this._finalizeRadioButton, "_finalizeRadioButton");
         this._finalizeRadioButton.Name = "_finalizeRadioButton";
         this._finalizeRadioButton.UseVisualStyleBackColor = true;
         this._finalizeRadioButton.CheckedChanged += new System.EventHandler(this._finalizeRadioButton_CheckedChanged);
         // 
         // _whatLabel
         // 
         resources.ApplyResources(this._whatLabel, "_whatLabel");
         this._whatLabel.Name = "_whatLabel";
         // 
         // _optionsPanel
         // 
         resources.ApplyResources(this._optionsPanel, "_optionsPanel");
         this._optionsPanel.Controls.Add(this._finalizeRadioButton);
         this._optionsPanel.Controls.Add(this._updateTMFinalizeRadioButton);
         this._optionsPanel.Name = "_optionsPanel";
         // 
         // _helpButton
         // 
         resources.ApplyResources(this._helpButton, "_helpButton");
         this._helpButton.Name = "_helpButton";
         this._helpButton.UseVisualStyleBackColor = true;
         this._helpButton.Click += new System.EventHandler(this._helpButton_Click);
         // 
         // _startButton
         // 
         resources.ApplyResources(this._startButton, "_startButton");
         this._startButton.Name = "_startButton";
         this._startButton.UseVisualStyleBackColor = true;
         this._startButton.Click += new System.EventHandler(this._startButton_Click);
         // 
         // _tasksLabel
         // 
         resources.ApplyResources(this._tasksLabel, "_tasksLabel");
         this._tasksLabel.Name = "_tasksLabel";
         // 
         // _cancelButton
         // 
         resources.ApplyResources(this._cancelButton, "_cancelButton");
         this._cancelButton.Name = "_cancelButton";
         this._cancelButton.UseVisualStyleBackColor = true;
         this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
         // 
         // _showErrorsButton
         // 
         resources.ApplyResources(this._showErrorsButton, "_showErrorsButton");
         this._showErrorsButton.Name = "_showErrorsButton";
         this._showErrorsButton.UseVisualStyleBackColor = true;
         this._showErrorsButton.Click += new System.EventHandler(this._showErrorsButton_Click);
         // 
         // _runAutomaticTaskControl
         // 
         resources.ApplyResources(this._runAutomaticTaskControl, "_runAutomaticTaskControl");
         this._runAutomaticTaskControl.Name = "_runAutomaticTaskControl";
         this._runAutomaticTaskControl.ShowDefaultButtons = false;
         this._runAutomaticTaskControl.TaskStatusChanged += new Garletor.ProjectApi.TaskStatusChangedEventHandler(this._runAutomaticTaskControl_TaskStatusChanged);
         // 
         // FinalizeFilesDialog
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this._showErrorsButton);
         this.Controls.Add(this._cancelButton);
         this.Controls.Add(this._tasksLabel);
         this.Controls.Add(this._startButton);
         this.Controls.Add(this._helpButton);
         this.Controls.Add(this._optionsPanel);
         this.Controls.Add(this._whatLabel);
         this.Controls.Add(this._runAutomaticTaskControl);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "FinalizeFilesDialog";
         this._optionsPanel.ResumeLayout(false);
         this._optionsPanel.PerformLayout();
         this.ResumeLayout(false);
         this.PerformLayout();
		}
		#endregion
	}
}
