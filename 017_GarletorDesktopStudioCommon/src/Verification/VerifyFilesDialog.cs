using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common.Verification
{
	/// <summary>
	/// Runs the verification (or the S-Tag verification) task on translatable files and shows
	/// its progress; after a failure the task can be restarted and its errors shown.
	/// </summary>
	public class VerifyFilesDialog : Form
	{
		private readonly Label _modeLabel = new Label();
		private readonly RunAutomaticTaskControl _runAutomaticTaskControl = new RunAutomaticTaskControl();
		private readonly Button _startButton = new Button();
		private readonly Button _cancelButton = new Button();
		private readonly Button _showErrorsButton = new Button();
		private VerifyFilesDialogMode _mode = VerifyFilesDialogMode.Verification;
		/// <summary>
		/// Empty until Files is set; Start stays disabled while there are no files.
		/// </summary>
		private ITranslatableFile[] _files = new ITranslatableFile[0];
		private bool _isStarted;
		private bool _isCompleted;
		private bool _hasFailed;

		public VerifyFilesDialog()
		{
			Icon = AppUtil.ApplicationIcon;
			FormBorderStyle = FormBorderStyle.Sizable;
			MaximizeBox = MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(520, 320);

			_modeLabel.Bounds = new Rectangle(12, 12, 496, 17);
			_modeLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			_runAutomaticTaskControl.Bounds = new Rectangle(12, 36, 496, 236);
			_runAutomaticTaskControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			_runAutomaticTaskControl.TaskStatusChanged += RunAutomaticTaskControl_TaskStatusChanged;

			_showErrorsButton.Text = StringResources.VerifyFilesDialog_ShowErrors;
			_showErrorsButton.Bounds = new Rectangle(12, 285, 100, 23);
			_showErrorsButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			_showErrorsButton.Enabled = false;
			_showErrorsButton.Click += delegate { _runAutomaticTaskControl.ShowErrors(); };
			_startButton.Text = StringResources.VerifyFilesDialog_Start;
			_startButton.Bounds = new Rectangle(352, 285, 75, 23);
			_startButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			_startButton.Click += StartButton_Click;
			_cancelButton.Text = StringResources.Button_Cancel;
			_cancelButton.Bounds = new Rectangle(433, 285, 75, 23);
			_cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			_cancelButton.Click += CancelButton_Click;

			Controls.AddRange(new Control[] { _modeLabel, _runAutomaticTaskControl, _showErrorsButton, _startButton, _cancelButton });
			AcceptButton = _startButton;
			// Sets the title for the default mode before any Mode is assigned.
			UpdateTexts();
		}

		public VerifyFilesDialogMode Mode
		{
			get { return _mode; }
			set
			{
				_mode = value;
				UpdateTexts();
				// Once started, the preview is not rebuilt, so changing Mode then changes only the
				// texts.
				UpdateTasks();
			}
		}

		/// <summary>The files to verify; all of one project.</summary>
		public ITranslatableFile[] Files
		{
			get { return _files; }
			set
			{
				_files = value ?? new ITranslatableFile[0];
				UpdateTasks();
			}
		}

		private void UpdateTexts()
		{
			Text = _mode == VerifyFilesDialogMode.STagVerification ? StringResources.VerifyFilesDialog_STagVerificationMode : StringResources.VerifyFilesDialog_VerificationMode;
			_modeLabel.Text = Text;
		}

		private ITaskTemplate GetTaskTemplate()
		{
			string id = _mode == VerifyFilesDialogMode.STagVerification ? TaskTemplateConstants.STAGVERIFICATION : TaskTemplateConstants.VERIFICATION;
			// The template comes from the first file's project, so at least one file is required;
			// callers check Length first.
			return _files[0].Project.Workflow.GetTaskTemplate(id);
		}

		private void UpdateTasks()
		{
			_startButton.Enabled = _files.Length > 0;
			if (_files.Length > 0 && !_isStarted)
				_runAutomaticTaskControl.PreviewTaskTemplates = new ITaskTemplate[] { GetTaskTemplate() };
		}

		/// <summary>
		/// One button, three roles: close with OK after completion, restart after a failure,
		/// otherwise create and start the task.
		/// </summary>
		private void StartButton_Click(object sender, EventArgs e)
		{
			if (_isCompleted)
			{
				DialogResult = DialogResult.OK;
				Close();
				return;
			}
			// Cleared before a restart so Cancel can stop the new run.
			_hasFailed = false;
			if (_isStarted)
			{
				_runAutomaticTaskControl.Restart();
				return;
			}
			// A single automatic task covers all the files.
			IAutomaticTask task = _files[0].Project.CreateNewAutomaticTask(GetTaskTemplate(), _files);
			_runAutomaticTaskControl.AutomaticTasks = new IAutomaticTask[] { task };
			_runAutomaticTaskControl.Start();
			_isStarted = true;
		}

		private void CancelButton_Click(object sender, EventArgs e)
		{
			// A running task is asked to stop; the dialog closes once it is cancelled.
			if (_isStarted && !_hasFailed && !_isCompleted)
			{
				// If the control can't cancel yet, the click does nothing and the dialog stays
				// open.
				if (_runAutomaticTaskControl.CanCancel)
					_runAutomaticTaskControl.Cancel();
				return;
			}
			// Not started, failed or completed: the dialog just closes with Cancel.
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void RunAutomaticTaskControl_TaskStatusChanged(ITask task, TaskStatus status)
		{
			// The errors button follows the control on every status change.
			_showErrorsButton.Enabled = _runAutomaticTaskControl.CanShowErrors;
			if (status == TaskStatus.Completed)
			{
				_isCompleted = true;
				_startButton.Text = StringResources.FinalizeFilesDialog_OkButton;
				_cancelButton.Enabled = false;
			}
			else if (status == TaskStatus.Error || status == TaskStatus.CompletedWithError)
			{
				_hasFailed = true;
				// The button now restarts the task, because _isStarted is already set.
				_startButton.Text = StringResources.RunAutomaticTaskDialog_ReverifyButton;
			}
			else if (status == TaskStatus.Cancelled)
			{
				// A cancelled task closes the dialog, which completes the stop asked for by
				// CancelButton_Click.
				DialogResult = DialogResult.Cancel;
				Close();
			}
		}
	}
}
