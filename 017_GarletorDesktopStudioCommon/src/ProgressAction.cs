using System;
using System.Threading;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// The state of a ProgressAction, and the overall result of a ProgressControl.
	/// </summary>
	public enum ProgressResult
	{
		Assigned,
		Working,
		CompletedSuccessfully,
		CompletedWithWarnings,
		CompletedWithError,
		Error,
		Cancelled
	}

	/// <summary>
	/// One step of work that a ProgressControl runs and shows as a row: StartAction runs it on the
	/// calling (worker) thread and reports through the events. A subclass does the work in Run,
	/// reporting with ReportProgress and checking IsCancelRequested.
	/// </summary>
	public abstract class ProgressAction
	{
		public delegate void ProgressEventHandler(ProgressAction action, int progress, string message);

		private readonly string _name;
		private ProgressResult _status = ProgressResult.Assigned;
		private int _percentComplete;
		private string _message = "";
		private volatile bool _cancelRequested;
		private readonly ManualResetEvent _running = new ManualResetEvent(true);

		public event EventHandler Start;
		public event ProgressEventHandler Progress;
		public event EventHandler Complete;
		/// <summary>The action failed; the actions after it may still run.</summary>
		public event EventHandler Error;
		/// <summary>The action failed so that nothing after it can run.</summary>
		public event EventHandler FatalError;
		public event EventHandler Cancel;

		protected ProgressAction(string name)
		{
			_name = name;
		}

		public string Name
		{
			get { return _name; }
		}

		public ProgressResult Status
		{
			get { return _status; }
		}

		public int PercentComplete
		{
			get { return _percentComplete; }
		}

		/// <summary>The last progress message, or the error details once the action failed.</summary>
		public string Message
		{
			get { return _message; }
		}

		protected bool IsCancelRequested
		{
			get { return _cancelRequested; }
		}

		/// <summary>
		/// Runs the action to its end. An exception from Run is a fatal error.
		/// </summary>
		public void StartAction()
		{
			_status = ProgressResult.Working;
			Raise(Start);
			try
			{
				Run();
			}
			catch (Exception ex)
			{
				Logging.DefaultLog.Error("Progress action " + _name + " failed", ex);
				_message = ex.ToString();
				_status = ProgressResult.Error;
				Raise(FatalError);
				return;
			}
			if (_cancelRequested)
			{
				_status = ProgressResult.Cancelled;
				Raise(Cancel);
			}
			else if (_status == ProgressResult.Working)
			{
				_percentComplete = 100;
				_status = ProgressResult.CompletedSuccessfully;
				Raise(Complete);
			}
		}

		public void Pause()
		{
			_running.Reset();
		}

		public void Resume()
		{
			_running.Set();
		}

		public void CancelAction()
		{
			_cancelRequested = true;
			_running.Set();
		}

		/// <summary>Does the work.</summary>
		protected abstract void Run();

		/// <summary>
		/// Reports progress, and waits here while the action is paused.
		/// </summary>
		protected void ReportProgress(int percent, string message)
		{
			_running.WaitOne();
			_percentComplete = Math.Max(0, Math.Min(100, percent));
			_message = message ?? "";
			ProgressEventHandler handler = Progress;
			if (handler != null)
				handler(this, _percentComplete, _message);
		}

		/// <summary>
		/// Marks the action as failed without stopping the actions after it.
		/// </summary>
		protected void ReportError(string details)
		{
			_message = details;
			_status = ProgressResult.CompletedWithError;
			Raise(Error);
		}

		private void Raise(EventHandler handler)
		{
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
