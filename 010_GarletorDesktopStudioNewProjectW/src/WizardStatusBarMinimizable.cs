using System;
using System.Drawing;

using Garletor.Desktop.Studio.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.NewProjectWizard {
	/// <summary>
	/// An implementation of IStatusBarMinimizable used to interface a wizard
	/// running an automatic task to the main application status bar.
	/// </summary>
	public class WizardStatusBarMinimizable : IStatusBarMinimizable {
		private RunAutomaticTaskControl _runAutomaticTaskControl;

		/// <summary>
		/// Constructor.
		/// Create the interface from a RunAutomaticTaskControl (the thing in Wizards)
		/// rather than just the wizard, so it needs to be created somewhere using that.
		/// </summary>
		/// <param name="runAutomaticTaskControl"></param>
		public WizardStatusBarMinimizable(RunAutomaticTaskControl runAutomaticTaskControl) {
			_runAutomaticTaskControl = runAutomaticTaskControl;
			// This class never removes the subscription, so the control keeps this instance alive
			// for its own lifetime.
			_runAutomaticTaskControl.TaskStatusChanged += new TaskStatusChangedEventHandler(_runAutomaticTaskControl_TaskStatusChanged);
		}

		private void _runAutomaticTaskControl_TaskStatusChanged(ITask task, TaskStatus status) {
			if (this.StatusChanged != null)
				this.StatusChanged(this, EventArgs.Empty);
		}


		#region Implementation of IStatusBarMinimizable

		/// <summary>
		/// Raised when the status changes.
		/// </summary>
		public event EventHandler StatusChanged;

		public bool IsCompleted {
			get {
				// Only the first automatic task is consulted, so AutomaticTasks must be non-empty
				// or every property here throws. (TaskStatus)8 also counts as finished.
				return _runAutomaticTaskControl.AutomaticTasks[0].Status == TaskStatus.Completed
					|| _runAutomaticTaskControl.AutomaticTasks[0].Status == TaskStatus.Failed
					|| _runAutomaticTaskControl.AutomaticTasks[0].Status == TaskStatus.Cancelled
					|| _runAutomaticTaskControl.AutomaticTasks[0].Status == (TaskStatus)8;
			}
		}

		public string StatusMessage {
			// The key is built from the enum name, for example
			// "WizardStatusBarMinimizable_TaskStatus_Completed". A status without a resource gives
			// null.
			get { return StringResources.ResourceManager.GetString(("WizardStatusBarMinimizable_TaskStatus_" + _runAutomaticTaskControl.AutomaticTasks[0].Status.ToString())); }
		}

		public string StatusToolTip {
			get { return ""; }
		}

		public Image StatusImage {
			get { return RunAutomaticTaskControl.GetTaskStatusImage(_runAutomaticTaskControl.AutomaticTasks[0].Status); }
		}

		public int PercentComplete {
			get { return Convert.ToInt32(_runAutomaticTaskControl.AutomaticTasks[0].PercentComplete); }
		}

		public bool Maximize() {
			this.GetWizard().Visible = true;
			return true;
		}

		/// <summary>
		/// The entry is registered before the wizard is hidden, so the status bar offers a way back
		/// through Maximize.
		/// </summary>
		public void MinimizeToStatusBar() {
			ViewManager.Current.ViewDisplayManager.AddStatusBarMinimizable(this);
			this.GetWizard().Visible = false;
		}

		#endregion

		/// <summary>
		/// Get the dialog containing our task machine.
		/// </summary>
		/// <returns></returns>
		private System.Windows.Forms.Form GetWizard() {
			// FindForm returns null when the control is not on a form, and the Visible calls above
			// would then throw.
			return _runAutomaticTaskControl.FindForm();
		}
	}
}
