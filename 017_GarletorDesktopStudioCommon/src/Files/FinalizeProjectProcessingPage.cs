/*
 * Second page of the finalize wizard. It builds the tasks chosen on the shared wizard data, runs
 * them in an embedded task control and watches their status. Finish becomes available and Cancel
 * unavailable only after every task reports Completed. At that point the button that opens the
 * output folder is also enabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.ProjectApi;
using Garletor.Desktop.Common;
using System.Diagnostics;

namespace Garletor.Desktop.Studio.Common.Files
{
	public class FinalizeProjectProcessingPage : WizardInteriorPage
	{
		private bool _completed;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
		private Garletor.Desktop.Studio.Common.RunAutomaticTaskControl _runAutomaticTaskControl;
		private System.Windows.Forms.Button _openButton;
		private System.Windows.Forms.Button _showErrorsButton;

		public FinalizeProjectProcessingPage()
		{
			InitializeComponent();
		}

		public override void Init(bool back)
		{
			base.Init(back);

			// Tasks are created and started only when the page is entered going forward, so the
			// same run is not started again.
			if (back == false)
			{
				_runAutomaticTaskControl.AutomaticTasks = Data.CreateTasks();
				_runAutomaticTaskControl.TaskStatusChanged += new TaskStatusChangedEventHandler(_runAutomaticTaskControl_TaskStatusChanged);
				_runAutomaticTaskControl.Start();
			}
		}

		private void _runAutomaticTaskControl_TaskStatusChanged(ITask task, TaskStatus status)
		{
			_showErrorsButton.Enabled = _runAutomaticTaskControl.CanShowErrors;

			foreach (IAutomaticTask automaticTask in _runAutomaticTaskControl.AutomaticTasks)
			{
				// Any task that is not yet Completed, including a failed one, leaves the page
				// unfinished. The wizard still refreshes its buttons.
				if (automaticTask.Status != TaskStatus.Completed)
				{
					Wizard.UpdateButtonState();
					return;
				}
			}
			
			_completed = true;
			_openButton.Enabled = true;
			Wizard.UpdateButtonState();
		}

		public override bool CanFinish()
		{
			return _completed;
		}

		public override void Finish()
		{
			base.Finish();
			// The current view is refreshed after the base finish logic runs.
			ViewManager.Current.ViewDisplayManager.CurrentView.RefreshView();
		}

		public override bool CanCancel()
		{
			return !_completed;
		}

		public override bool CanBack()
		{
			return false;
		}

		public FinalizeProjectWizardData Data
		{
			// Casts the hosting wizard, so this page works only inside a FinalizeProjectWizard.
			get { return ((FinalizeProjectWizard)this.Wizard).Data; }
		}

		private void _openButton_Click(object sender, EventArgs e)
		{
			ProcessStartInfo pInfo = new ProcessStartInfo();

			// Opens the save location when files were saved, and otherwise the project's local
			// data folder, using the shell's explore verb.
			if (Data.SaveFiles)
				pInfo.FileName = Data.SaveFilesLocation;
			else
				pInfo.FileName = Data.Project.LocalDataFolder;

			pInfo.Verb = "explore";
			pInfo.UseShellExecute = true;
			pInfo.WindowStyle = ProcessWindowStyle.Normal;

			Process.Start(pInfo);
		}

		public override void Help()
		{
			Garletor.Desktop.Common.Help.ShowHelp(this, Garletor.Desktop.Studio.Common.Help.HIDD_PROCESSING_FINALIZE_FILES);
		}

		private void _showErrorsButton_Click(object sender, EventArgs e)
		{
			_runAutomaticTaskControl.ShowErrors();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FinalizeProjectProcessingPage));
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._showErrorsButton = new System.Windows.Forms.Button();
			this._runAutomaticTaskControl = new Garletor.Desktop.Studio.Common.RunAutomaticTaskControl();
			this._openButton = new System.Windows.Forms.Button();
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
			this._tableLayoutPanel.Controls.Add(this._showErrorsButton, 0, 1);
			this._tableLayoutPanel.Controls.Add(this._runAutomaticTaskControl, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._openButton, 1, 1);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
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
			this._tableLayoutPanel.SetColumnSpan(this._runAutomaticTaskControl, 2);
			resources.ApplyResources(this._runAutomaticTaskControl, "_runAutomaticTaskControl");
			this._runAutomaticTaskControl.Name = "_runAutomaticTaskControl";
			this._runAutomaticTaskControl.ShowDefaultButtons = false;
			// 
			// _openButton
			// 
			resources.ApplyResources(this._openButton, "_openButton");
			this._openButton.Name = "_openButton";
			this._openButton.UseVisualStyleBackColor = true;
			this._openButton.Click += new System.EventHandler(this._openButton_Click);
			// 
			// FinalizeProjectProcessingPage
			// 
			this.Image = ImageResources.Finalize;
			this.Name = "FinalizeProjectProcessingPage";
			resources.ApplyResources(this, "$this");
			this._bodyPanel.ResumeLayout(false);
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);

		}

	}
}
