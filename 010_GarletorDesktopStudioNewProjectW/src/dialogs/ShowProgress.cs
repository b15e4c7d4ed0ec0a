/*
 * Modal progress dialog that runs an IProgressTask through an AsyncWorker and closes itself when
 * the work completes. The constructor sets the caption and base text, decides whether a Cancel
 * button is shown, and registers ShowProgress_Done as the completion callback. Progress handlers
 * are attached in the Shown handler, which also starts the worker, and ShowProgress_Done detaches
 * them before closing. Reports from the task may arrive on another thread; they are marshalled to
 * the UI thread and applied at most once per 100 ms. Cancellation is cooperative: the button only
 * sets a flag, and the task reads it back through the ref argument of its next cancelable progress
 * report.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;

namespace Garletor.Desktop.Studio.NewProjectWizard.dialogs
{
	/// <summary>
	/// Dialog that runs a task in the background and shows its progress.
	/// </summary>
	public class ShowProgress : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
		private System.Windows.Forms.Label _labelProcessing;
		private System.Windows.Forms.Button _buttonCancel;
		private System.Windows.Forms.ProgressBar _progressBar;
		/// <summary>
		/// Label text after the constructor has applied any description; it is shown again whenever
		/// a report has no description.
		/// </summary>
		private string _baseDesc = null;

		public interface IProgressTask
		{
			event GenericProgressEventHandler Progress;
			void Start();
		}

		public interface ICancelableProgressTask : IProgressTask
		{
			event GenericCancelableProgressEventHandler CancelableProgress;
			bool Cancelled { get; }
		}

		private IProgressTask _obj = null;
		private AsyncWorker _worker = null;
		private GenericProgressEventHandler _handler = null;
		private GenericCancelableProgressEventHandler _cancelHandler = null;
		/// <summary>
		/// Time of the last applied UI update. It is set at construction, so reports within the
		/// first 100 ms after that are dropped.
		/// </summary>
		private DateTime _lastupdate;
		private bool _cancelled = false;

		/// <summary>
		/// Shows the Cancel button only when the task implements ICancelableProgressTask.
		/// </summary>
		public ShowProgress(IProgressTask obj) : this(obj, null, null, obj is ICancelableProgressTask)
		{
		}

		public ShowProgress(IProgressTask obj, string title, string description) : this(obj, title, description, obj is ICancelableProgressTask)
		{
		}

		public ShowProgress(IProgressTask obj, bool showCancel) : this(obj, null, null, showCancel)
		{
		}

		public ShowProgress(IProgressTask obj, string title, string description, bool showCancel)
		{
			InitializeComponent();

			if (title != null)
			{
				Text = title;
			}

			if (description != null)
			{
				_labelProcessing.Text = description;
			}

			// A Cancel button is never shown for a task that cannot report cancellation, even if
			// showCancel was passed as true; the hidden button's height is then taken off the
			// form.
			showCancel &= (obj is ICancelableProgressTask);
			_buttonCancel.Visible = showCancel;
			if (!showCancel)
			{
				Height -= _buttonCancel.Height;
			}
			_baseDesc = _labelProcessing.Text;
			_obj = obj;
			_worker = new AsyncWorker(this, _obj.Start, null, !showCancel);
			_worker.InvokeWhenCompleted(new MethodInvoker(ShowProgress_Done), false);
			_handler = ProgressEventHandler;
			// The method group resolves to the overload with the ref bool parameter, which matches
			// GenericCancelableProgressEventHandler.
			_cancelHandler = ProgressEventHandler;
			_lastupdate = DateTime.Now;
			_cancelled = false;
		}

		private void ShowProgress_Shown(object sender, EventArgs e)
		{
			// A cancelable task is subscribed only through CancelableProgress, never through
			// Progress as well, so each report reaches the dialog once.
			ICancelableProgressTask cobj = _obj as ICancelableProgressTask;
			if (cobj != null)
			{
				cobj.CancelableProgress += _cancelHandler;
			}
			else
			{
				_obj.Progress += _handler;
			}
			// The worker starts only after the handlers are attached, so no early report is
			// missed.
			_worker.Start();
		}

		/// <summary>
		/// Runs when the worker completes; it detaches the same handler that ShowProgress_Shown
		/// attached, then closes the form.
		/// </summary>
		private void ShowProgress_Done()
		{
			ICancelableProgressTask cobj = _obj as ICancelableProgressTask;
			if (cobj != null)
			{
				cobj.CancelableProgress -= _cancelHandler;
			}
			else
			{
				_obj.Progress -= _handler;
			}
			Close();
		}

		/// <summary>
		/// Only ever sets cancel to true, never back to false. Because it runs on the task's thread
		/// before the UI update, the task sees the cancel request as soon as the call returns.
		/// </summary>
		private void ProgressEventHandler(string description, int percent, ref bool cancel)
		{
			if (_cancelled)
			{
				cancel = true;
			}
			ProgressEventHandler(description, percent);
		}

		private void ProgressEventHandler(string description, int percent)
		{
			// notifications can come in async from a different thread than the one
			// that created our controls, so we have to invoke
			if (InvokeRequired)
			{
				// after we invoke, we yield the rest of our time slice, so that other
				// waiting threads (the one being processed) can acquire a lock that
				// they might be waiting for
				Invoke(new GenericProgressEventHandler(ProgressEventHandler), description, percent);
				// Yields the rest of the time slice once the synchronous Invoke has returned.
				System.Threading.Thread.Sleep(0);
				return;
			}

			DateTime now = DateTime.Now;
			// A report arriving less than 100 ms after the previous applied one is dropped,
			// including its percentage, so the last report of a fast task may never be shown.
			if (now - _lastupdate < new TimeSpan(0, 0, 0, 0, 100))
			{
				// don't update too fast
				return;
			}
			_lastupdate = now;

			if (description == null || description == "")
			{
				_labelProcessing.Text = _baseDesc;
			}
			else
			{
				_labelProcessing.Text = description;
			}

			// Clamps to the ProgressBar range, for example -5 becomes 0 and 120 becomes 100.
			if (percent < 0)
			{
				_progressBar.Value = 0;
			}
			else if (percent > 100)
			{
				_progressBar.Value = 100;
			}
			else
			{
				_progressBar.Value = percent;
			}
		}

		/// <summary>
		/// Sets the flag and disables the button so that it cannot be pressed twice; the task only
		/// learns of it at its next cancelable report.
		/// </summary>
		private void _buttonCancel_Click(object sender, EventArgs e)
		{
			_cancelled = true;
			_buttonCancel.Enabled = false;
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowProgress));
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._labelProcessing = new System.Windows.Forms.Label();
            this._buttonCancel = new System.Windows.Forms.Button();
            this._progressBar = new System.Windows.Forms.ProgressBar();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._labelProcessing, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._buttonCancel, 1, 2);
            this._tableLayoutPanel.Controls.Add(this._progressBar, 0, 1);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _labelProcessing
            // 
            resources.ApplyResources(this._labelProcessing, "_labelProcessing");
            this._labelProcessing.AutoEllipsis = true;
            this._tableLayoutPanel.SetColumnSpan(this._labelProcessing, 2);
            this._labelProcessing.Name = "_labelProcessing";
            // 
            // _buttonCancel
            // 
            resources.ApplyResources(this._buttonCancel, "_buttonCancel");
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.UseVisualStyleBackColor = true;
            this._buttonCancel.Click += new System.EventHandler(this._buttonCancel_Click);
            // 
            // _progressBar
            // 
            resources.ApplyResources(this._progressBar, "_progressBar");
            this._tableLayoutPanel.SetColumnSpan(this._progressBar, 2);
            this._progressBar.Name = "_progressBar";
            // 
            // ShowProgress
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShowProgress";
            this.Shown += new System.EventHandler(this.ShowProgress_Shown);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
