/*
 * Runs a package import with progress: on forward entry it builds an import action from the wizard
 * data, flags its errors and runs it in the progress control. On Stop the page marks itself
 * stopped, refreshes the wizard buttons through Invoke and updates reports. Finish, offered only
 * after an error-free, uncancelled run, makes the imported project current.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common.Packages
{
	/// <summary>
	/// Wizard page for showing progress while opening (importing) a package.
	/// </summary>
	public class OpenPackageWizardProcessingPage : WizardInteriorPage
	{
		/// <summary>
		/// Both flags are only ever set to true, never reset; CanFinish and CanCancel read them.
		/// </summary>
		private bool _stopped;
		private bool _error;

		private ImportPackageProgressAction _action;

		private IContainer components = null;
		private ProgressControl _progressControl;
		private TableLayoutPanel _tableLayoutPanel;
		private Button _showErrorDetailsButton;

		/// <summary>
		/// Constructs an <see cref="OpenPackageWizardProcessingPage"/>.
		/// </summary>
		public OpenPackageWizardProcessingPage()
		{
			InitializeComponent();
		}

		public OpenPackageWizardData Data
		{
			get { return ((OpenPackageWizard)Wizard).Data; }
		}

		public override void Init(bool back)
		{
			// A return via back reuses the running or finished action instead of starting a second
			// import.
			if (!back)
			{
				_action = Data.CreateImportPackageProgressAction();

				_action.Error += new EventHandler(_action_Error);
				_action.FatalError += new EventHandler(_action_Error);

				_progressControl.AddAction(_action);

				_progressControl.Run();
			}
		}

		public override bool CanBack()
		{
			return false;
		}

		public override void Finish()
		{
			base.Finish();
			
			ServerManager.UpdateServers();
			// Assumes the import completed and produced a project; Finish is allowed only once
			// stopped with no error and not cancelled.
			ServerManager.CurrentProject = _action.PackageImport.Project;
		}

		public override bool CanFinish()
		{
			return _stopped && !_error && _progressControl.Result != ProgressResult.Cancelled;
		}

		public override bool CanCancel()
		{
			// Cancel stays on while the import runs and after a cancelled run; after a stop with
			// an error, neither this nor Finish is offered.
			return !_stopped || _progressControl.Result == ProgressResult.Cancelled;
		}

		private void _progressControl_Stop(object sender, EventArgs e)
		{
			_stopped = true;

			// Invoke on a closing or disposed wizard would throw, so the button refresh is skipped
			// then.
			if (!Wizard.Disposing && !Wizard.IsDisposed)
			{
				Wizard.Invoke(new ThreadStart(Wizard.UpdateButtonState));
			}

			ServerManager.UpdateReports();
		}

		private void _action_Error(object sender, EventArgs e)
		{
			_error = true;
		}

		/// <summary>
		/// Displays the online help for this wizard page.
		/// </summary>
		public override void Help()
		{
			Garletor.Desktop.Common.Help.ShowHelp(this, Garletor.Desktop.Studio.Common.Help.HIDD_PROCESSING_OPEN_PACKAGE);
		}

		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(OpenPackageWizardProcessingPage));
			_progressControl = new ProgressControl();
			_showErrorDetailsButton = new Button();
			_tableLayoutPanel = new TableLayoutPanel();
			_bodyPanel.SuspendLayout();
			_tableLayoutPanel.SuspendLayout();
			SuspendLayout();

			_bodyPanel.Controls.Add(_tableLayoutPanel);
			resources.ApplyResources(_bodyPanel, "_bodyPanel");

			resources.ApplyResources(_progressControl, "_progressControl");
			_tableLayoutPanel.SetColumnSpan(_progressControl, 2);
			_progressControl.Name = "_progressControl";
			_progressControl.ShowErrorDetailsButton = _showErrorDetailsButton;
			_progressControl.StopOnError = false;
			_progressControl.Stop += new EventHandler(_progressControl_Stop);

			resources.ApplyResources(_showErrorDetailsButton, "_showErrorDetailsButton");
			_showErrorDetailsButton.Name = "_showErrorDetailsButton";
			_showErrorDetailsButton.UseVisualStyleBackColor = true;

			resources.ApplyResources(_tableLayoutPanel, "_tableLayoutPanel");
			_tableLayoutPanel.Controls.Add(_showErrorDetailsButton, 1, 1);
			_tableLayoutPanel.Controls.Add(_progressControl, 0, 0);
			_tableLayoutPanel.Name = "_tableLayoutPanel";

			Image = ImageResources.package_open;
			Name = "OpenPackageWizardProcessingPage";
			resources.ApplyResources(this, "$this");
			_bodyPanel.ResumeLayout(false);
			_tableLayoutPanel.ResumeLayout(false);
			_tableLayoutPanel.PerformLayout();
			ResumeLayout(false);
		}
	}
}
