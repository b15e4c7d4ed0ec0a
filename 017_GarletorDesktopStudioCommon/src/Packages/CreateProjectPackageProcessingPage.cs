/*
 * Wizard page that, on first entry, loads the package-creation actions from the wizard's data into
 * a progress control and runs them. When the control raises Stop, the page records that it
 * stopped, refreshes the wizard's buttons on the wizard's own thread and updates reports. Whether
 * Finish or Cancel is offered follows from that stopped flag and the control's result. The
 * explorer button opens the target folder.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using System.Threading;

namespace Garletor.Desktop.Studio.Common.Packages
{
	public class CreateProjectPackageProcessingPage : WizardInteriorPage
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel _bottomPanel;
		private ProgressControl _progressControl;
		private System.Windows.Forms.Button _openInExplorerButton;
		private TableLayoutPanel _tableLayoutPanel;
		private Button _showErrorDetailsButton;
		private bool _stopped;

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateProjectPackageProcessingPage));
			this._progressControl = new ProgressControl();
			this._showErrorDetailsButton = new System.Windows.Forms.Button();
			this._bottomPanel = new System.Windows.Forms.Panel();
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._openInExplorerButton = new System.Windows.Forms.Button();
			this._bodyPanel.SuspendLayout();
			this._bottomPanel.SuspendLayout();
			this._tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _bodyPanel
			// 
			this._bodyPanel.Controls.Add(this._progressControl);
			this._bodyPanel.Controls.Add(this._bottomPanel);
			resources.ApplyResources(this._bodyPanel, "_bodyPanel");
			// 
			// _progressControl
			// 
			resources.ApplyResources(this._progressControl, "_progressControl");
			this._progressControl.Name = "_progressControl";
			this._progressControl.ShowErrorDetailsButton = this._showErrorDetailsButton;
			this._progressControl.StopOnError = false;
			this._progressControl.Stop += new System.EventHandler(this._progressControl_Stop);
			// 
			// _showErrorDetailsButton
			// 
			resources.ApplyResources(this._showErrorDetailsButton, "_showErrorDetailsButton");
			this._showErrorDetailsButton.Name = "_showErrorDetailsButton";
			this._showErrorDetailsButton.UseVisualStyleBackColor = true;
			// 
			// _bottomPanel
			// 
			this._bottomPanel.Controls.Add(this._tableLayoutPanel);
			resources.ApplyResources(this._bottomPanel, "_bottomPanel");
			this._bottomPanel.Name = "_bottomPanel";
			// 
			// _tableLayoutPanel
			// 
			resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
			this._tableLayoutPanel.Controls.Add(this._openInExplorerButton, 2, 0);
			this._tableLayoutPanel.Controls.Add(this._showErrorDetailsButton, 1, 0);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			// 
			// _openInExplorerButton
			// 
			resources.ApplyResources(this._openInExplorerButton, "_openInExplorerButton");
			this._openInExplorerButton.Name = "_openInExplorerButton";
			this._openInExplorerButton.UseVisualStyleBackColor = true;
			this._openInExplorerButton.Click += new System.EventHandler(this._openInExplorerButton_Click);
			// 
			// CreateProjectPackageProcessingPage
			// 
			this.Image = ImageResources.package_next;
			this.Name = "CreateProjectPackageProcessingPage";
			resources.ApplyResources(this, "$this");
			this._bodyPanel.ResumeLayout(false);
			this._bottomPanel.ResumeLayout(false);
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);

		}

		public CreateProjectPackageProcessingPage()
		{
			InitializeComponent();
		}

		public CreateProjectPackageWizardData Data
		{
			get
			{
				return ((CreateProjectPackageWizard)Wizard).Data;
			}
		}

		/// <summary>
		/// Actions are queued and started only on forward entry; re-entering with back set adds and
		/// runs nothing, so the steps are not queued a second time.
		/// </summary>
		public override void Init(bool back)
		{
			if (!back)
			{
				CreateProjectPackageProgressAction[] actions = Data.CreateCreateProjectPackageActions();
				foreach (var action in actions)
				{
					_progressControl.AddAction(action);
				}

				_progressControl.Run();
			}
		}

		/// <summary>
		/// Going back is never allowed from this page.
		/// </summary>
		public override bool CanBack()
		{
			return false;
		}

		public override bool CanFinish()
		{
			// Finish is offered once the steps have made the package, with or without warnings;
			// Cancel is offered until then, so exactly one of the two is available.
			return _stopped && (_progressControl.Result == ProgressResult.CompletedSuccessfully
				|| _progressControl.Result == ProgressResult.CompletedWithWarnings);
		}

		public override bool CanCancel()
		{
			return !CanFinish();
		}

		/// <summary>
		/// Opens the package's target folder through the shell's "explore" verb.
		/// </summary>
		private void _openInExplorerButton_Click(object sender, System.EventArgs e)
		{
			Process.Start(new ProcessStartInfo
							  {
								  FileName = Data.TargetFolder,
								  Verb = "explore",
								  UseShellExecute = true,
								  WindowStyle = ProcessWindowStyle.Normal
							  });
		}

		private void _progressControl_Stop(object sender, System.EventArgs e)
		{
			// Set before the button refresh, because CanFinish and CanCancel read this flag when
			// the wizard recomputes its buttons.
			_stopped = true;
			// Invoke runs UpdateButtonState on the thread that owns the wizard, and it is skipped
			// while the wizard is disposing or already disposed.
			if (!Wizard.Disposing && !Wizard.IsDisposed)
			{
				Wizard.Invoke(new ThreadStart(Wizard.UpdateButtonState));
			}
			ServerManager.UpdateReports();
		}

		public override void Help()
		{
			Garletor.Desktop.Common.Help.ShowHelp(this, Garletor.Desktop.Studio.Common.Help.HIDD_PROCESSING_CREATE_PROJECT_PACKAGE);
		}
	}
}
