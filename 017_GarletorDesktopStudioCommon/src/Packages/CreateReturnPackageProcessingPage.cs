using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common.Packages
{
	/// <summary>
	/// Creates the return package and shows how that goes.
	/// </summary>
	public class CreateReturnPackageProcessingPage : WizardInteriorPage
	{
		private readonly ProgressControl _progressControl = new ProgressControl();
		private readonly Button _showErrorDetailsButton = new Button();
		private bool _stopped;

		public CreateReturnPackageProcessingPage()
		{
			Title = StringResources.CreateReturnPackageWizard_Processing_CreatingPackage;
			SubTitle = StringResources.CreateReturnPackageProcessingPage_SubTitle;
			Image = ImageResources.package_next;

			_showErrorDetailsButton.Text = StringResources.CreateReturnPackageProcessingPage_ShowErrorDetails;
			_showErrorDetailsButton.Dock = DockStyle.Bottom;
			_showErrorDetailsButton.Enabled = false;
			_progressControl.Dock = DockStyle.Fill;
			_progressControl.ShowErrorDetailsButton = _showErrorDetailsButton;
			_progressControl.Stop += ProgressControl_Stop;
			_bodyPanel.Controls.Add(_progressControl);
			_bodyPanel.Controls.Add(_showErrorDetailsButton);
		}

		public CreateReturnPackageWizardData Data
		{
			get { return ((CreateReturnPackageWizard)Wizard).Data; }
		}

		public override void Init(bool back)
		{
			if (back)
				return;
			// One action per forward entry. CanBack is false, so the page is not re-entered from
			// behind.
			_progressControl.AddAction(new CreateReturnPackageProgressAction(Data));
			_progressControl.Run();
		}

		public override bool CanBack()
		{
			return false;
		}

		public override bool CanFinish()
		{
			// Finish needs both the stop and a successful result; any other outcome leaves only
			// Cancel.
			return _stopped && _progressControl.Result == ProgressResult.CompletedSuccessfully;
		}

		public override bool CanCancel()
		{
			// Cancel and Finish are never offered together.
			return !CanFinish();
		}

		private void ProgressControl_Stop(object sender, EventArgs e)
		{
			_stopped = true;
			// Invoke runs the button update on the wizard's thread. It is skipped once the wizard
			// is being disposed, since Invoke would then throw.
			if (!Wizard.Disposing && !Wizard.IsDisposed)
				Wizard.Invoke(new ThreadStart(Wizard.UpdateButtonState));
		}

		/// <summary>
		/// Creates the return package of the wizard's files.
		/// </summary>
		private class CreateReturnPackageProgressAction : ProgressAction
		{
			private readonly CreateReturnPackageWizardData _data;

			public CreateReturnPackageProgressAction(CreateReturnPackageWizardData data)
				: base(System.IO.Path.GetFileName(data.TargetLocation))
			{
				_data = data;
			}

			protected override void Run()
			{
				ReportProgress(0, StringResources.CreateReturnPackageWizard_Processing_CreatingPackage);
				_data.Project.CreateReturnPackage(_data.LocalizableFiles.ToArray(), _data.Comment, _data.TargetLocation);
			}
		}
	}
}
