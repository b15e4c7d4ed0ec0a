/*
 * Wraps a translation-progress automatic task so that it appears as an entry in the main window's
 * status bar while it runs. Start adds the entry on the UI thread and then starts the task. The
 * task's status events are raised again as StatusChanged, and a terminal status removes the entry.
 * The status-bar getters read the wrapped task's current status or progress.
 */
using System;
using System.Drawing;
using Garletor.ProjectApi;
using Garletor.ProjectApi.AutomaticTasks;

namespace Garletor.Desktop.Studio.Common
{
	public class CalculateStatusBarMinimizable : IStatusBarMinimizable
	{
		public CalculateStatusBarMinimizable( IAutomaticTask calculateTranslationProgressTask )
		{
			_calculateTranslationProgressTask = calculateTranslationProgressTask;
			_calculateTranslationProgressTask.StatusChanged += new TaskStatusChangedEventHandler(_calculateTranslationProgressTask_StatusChanged);
		}

		public void Start()
		{
			// Control.Invoke blocks until the entry has been added on the UI thread, so the entry
			// exists before the task can report any status.
			AppUtil.MainForm.Invoke( new System.Threading.ThreadStart( MinimizeToStatusBar ) );

			_calculateTranslationProgressTask.Start();
		}

		private void _calculateTranslationProgressTask_StatusChanged(ITask task, TaskStatus status)
		{
			if (StatusChanged != null)
				StatusChanged(this, EventArgs.Empty);
			// Completed, Failed and Cancelled remove the entry. BeginInvoke queues the removal
			// without blocking the thread that raised the event.
			if(status == TaskStatus.Completed || status == TaskStatus.Failed || status == TaskStatus.Cancelled)
			{
				AppUtil.MainForm.BeginInvoke( new System.Threading.ThreadStart( RemoveFromStatusBar ) );
			}
		}

		private IAutomaticTask _calculateTranslationProgressTask;

		public bool IsCompleted
		{
			get { return _calculateTranslationProgressTask.Status == TaskStatus.Completed || _calculateTranslationProgressTask.Status == TaskStatus.Invalid || _calculateTranslationProgressTask.Status == TaskStatus.Cancelled || _calculateTranslationProgressTask.Status == TaskStatus.Failed; }
		}

		public string StatusMessage
		{
			// Looks up a localized string keyed by the status name. For example, Failed reads
			// CalculateStatusBarMinimizable_TaskStatus_Failed.
			get { return StringResources.ResourceManager.GetString("CalculateStatusBarMinimizable_TaskStatus_" + _calculateTranslationProgressTask.Status.ToString()); }
		}

        public string StatusToolTip
        {
            get { return ""; }
        }

		public System.Drawing.Image StatusImage
		{
			get
			{
				return RunAutomaticTaskControl.GetTaskStatusImage(_calculateTranslationProgressTask.Status);
			}
		}

		public int PercentComplete
		{
			get { return Convert.ToInt32(_calculateTranslationProgressTask.PercentComplete); }
		}

		public bool Maximize()
		{
            return false;
		}

		public void MinimizeToStatusBar()
		{
			ViewManager.Current.ViewDisplayManager.AddStatusBarMinimizable(this);
		}

		public void RemoveFromStatusBar()
		{
			ViewManager.Current.ViewDisplayManager.RemoveStatusBarMinimizable(this);
		}

		#region IStatusBarMinimizable Members

		public event EventHandler StatusChanged;

		#endregion
	}
}
