/*
 * Runs a queue of ProgressAction objects one at a time on background threads and shows each one as
 * a row with its name and status. AddAction collects the actions, and Run then subscribes to their
 * events, binds the list and starts the first one. Each time an action's start method returns, the
 * next one starts, as long as the shared _result is still Working or CompletedWithError. Action
 * events arrive on worker threads and are marshalled to the UI thread to redraw the rows. The
 * error, fatal error and cancel handlers set _result, and the Stop event fires when the run ends
 * or is halted. A nested renderer draws a progress bar for running actions and maps each status to
 * text and an image.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.Desktop.Common;

namespace Garletor.Desktop.Studio.Common
{
    /// <summary>
    /// Runs a list of progress actions one after another and shows their status.
    /// </summary>
    public class ProgressControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;

        private DataList _list;
        private EventHandler _stopHandler;

        /// <summary>
        /// Overall outcome, shared by the event handlers and RunNextAction. It starts as Working
        /// and ends as CompletedSuccessfully, CompletedWithError, Error or Cancelled.
        /// </summary>
        private ProgressResult _result = ProgressResult.Working;

        private List<ProgressAction> _actions = new List<ProgressAction>();
        /// <summary>
        /// Marks the running action. It is created in Run, so adding actions after Run changes the
        /// list under this enumerator, and the next MoveNext then throws InvalidOperationException.
        /// </summary>
        private List<ProgressAction>.Enumerator _actionsEnumerator;
        /// <summary>
        /// When true, an ordinary Error halts the run. When false, the run goes on and finishes as
        /// CompletedWithError.
        /// </summary>
        private bool _stopOnError = false;
        private DataListColumn _nameColumn;
        private DataListColumn _statusColumn;
        private Button _showErrorDetailsButton;


        public ProgressControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            this.Init();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressControl));
            this._list = new Garletor.Desktop.Common.DataList();
            Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer _list_trailingColumnRenderer = new Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer();
            this.SuspendLayout();
            // 
            // _list
            // 
            this._list.BackColor = System.Drawing.Color.White;
            this._list.CanManageViews = false;
            resources.ApplyResources(this._list, "_list");
            this._list.EditAction = Garletor.Desktop.Common.EditAction.Control;
            this._list.GridLines = false;
            this._list.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this._list.HeaderHeight = 0;
            this._list.HoldPopupUntilPermanentSelectionChange = false;
            this._list.Name = "_list";
            this._list.ShouldDrawFocusRectangle = true;
            this._list.ShowFilterControl = false;
            this._list.ShowHeader = false;
            this._list.StatusMessenger = null;
            _list_trailingColumnRenderer.Flat = false;
            this._list.TrailingColumnRenderer = _list_trailingColumnRenderer;
            this._list.UniqueName = "ProgressControl_ProgressList";
            // 
            // ProgressControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._list);
            this.Name = "ProgressControl";
            this.ResumeLayout(false);

        }
        #endregion

        public event EventHandler Stop
        {
            // Synchronized accessors lock on the instance, the same lock that RunNextAction takes.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                _stopHandler += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                _stopHandler -= value;
            }
        }

        public bool StopOnError
        {
            get
            {
                return _stopOnError;
            }
            set
            {
                _stopOnError = value;
            }
        }

        public Button ShowErrorDetailsButton
        {
            get
            {
                return _showErrorDetailsButton;
            }
            set
            {
                _showErrorDetailsButton = value;
                // Assigning a button subscribes to its Click event and immediately sets its
                // enabled state from the current selection.
                _showErrorDetailsButton.Click += new EventHandler(_showErrorDetailsButton_Click);
                UpdateShowErrorDetailsButton();
            }
        }
        
        public ProgressResult Result
        {
            get
            {
                return _result;
            }
        }

        void _showErrorDetailsButton_Click(object sender, EventArgs e)
        {
            using (ErrorDetailsDialog dialog = new ErrorDetailsDialog())
            {
                // The button is only enabled while exactly one row is selected, so element 0 is
                // that row's action.
                ProgressAction selectedAction = (ProgressAction)_list.SelectedRows[0].DataObject.Obj;
                dialog.ErrorDetailsText = selectedAction.Message;
                dialog.ShowDialog(AppUtil.DefaultOwnerForm);
            }
        }

        private void Init()
        {
            ProgressActionStatusCellRenderer progressActionStatusCellRenderer = new ProgressActionStatusCellRenderer();

            _nameColumn = new DataListColumn();
            _nameColumn.Name = "col1";
            _nameColumn.DataMember = "Name";
            // One renderer instance supplies both the status image in the name column and the text
            // and progress bar in the status column.
            _nameColumn.DefaultCellRenderer.ImageProvider = progressActionStatusCellRenderer;
            _nameColumn.MinWidth = 50;
            _nameColumn.Width = 200;

            _statusColumn = new DataListColumn();
            _statusColumn.Name = "col2";
            _statusColumn.DataMember = "Status";
            _statusColumn.CellRenderer = progressActionStatusCellRenderer;
            _statusColumn.MinWidth = 50;

            _list.Columns.AddRange(new DataListColumn[] { _nameColumn, _statusColumn });

            _list.SelectedRowsChanged += new DataListEventHandler(_list_SelectedRowsChanged);
        }

        private void _list_SelectedRowsChanged(DataList sender)
        {
            UpdateShowErrorDetailsButton();
        }

        private void UpdateShowErrorDetailsButton()
        {
            // This can be called from worker threads through the error handlers. If the handle
            // exists, the update is queued onto the UI thread; before the handle is created it
            // runs directly.
            if (InvokeRequired && IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(UpdateShowErrorDetailsButton));
                return;
            }
            if (ShowErrorDetailsButton != null)
            {
                // Enabled only for a single selected action in the CompletedWithError or Error
                // state, whose Message the details dialog shows.
                ShowErrorDetailsButton.Enabled = _list.SelectedRows.Count == 1 &&
                    (
                        ((ProgressAction)_list.SelectedRows[0].DataObject.Obj).Status == ProgressResult.CompletedWithError ||    
                        ((ProgressAction)_list.SelectedRows[0].DataObject.Obj).Status == ProgressResult.Error
                    );
            }
        }

        public void AddAction(ProgressAction action)
        {
            _actions.Add(action);
        }

        public ProgressAction CurrentAction
        {
            get
            {
                // Returns the action the enumerator last moved to, which is the one running or the
                // one run most recently.
                return _actionsEnumerator.Current;
            }
        }

        public void Run()
        {
            foreach (ProgressAction action in _actions)
            {
                // Handlers are attached to every action before any of them starts, so no early
                // event is missed.
                action.Start += new EventHandler(Action_Start);
                action.Progress += new ProgressAction.ProgressEventHandler(Action_Progress);
                action.Complete += new EventHandler(Action_Complete);
                action.Error += new EventHandler(Action_Error);
                action.FatalError += new EventHandler(Action_FatalError);
                action.Cancel += new EventHandler(Action_Cancel);
            }

            _list.DataSource = _actions;

            _nameColumn.SizeToFit();
            _list.StretchLastColumn = true;

            _actionsEnumerator = _actions.GetEnumerator();

            // With no actions, nothing starts, Stop is never raised and Result stays Working.
            if (_actions.Count > 0)
            {
                RunNextAction();
            }
        }

        public void Pause()
        {
            // Pause, Resume and Cancel forward to CurrentAction, so they act only on the action
            // that is currently running.
            CurrentAction.Pause();
        }

        public void Resume()
        {
            CurrentAction.Resume();
        }

        public void Cancel()
        {
            CurrentAction.CancelAction();
        }

        protected void OnStop()
        {
            if (_stopHandler != null)
            {
                _stopHandler(this, EventArgs.Empty);
            }
        }

        private void RunNextAction()
        {
            // The lock serialises the check of _result and the advance of the enumerator across
            // the worker threads that call this method.
            lock(this)
            {
                // Example: after a non-stopping error, _result is CompletedWithError and the run
                // continues. After Error or Cancelled, no further action starts and this method
                // does not raise Stop again.
                if (_result == ProgressResult.Working || _result == ProgressResult.CompletedWithError)
                {
                    if (_actionsEnumerator.MoveNext())
                    {
                        // Delegate BeginInvoke runs StartAction on a thread-pool thread. When it
                        // returns, AfterRunningAction calls back into this method, so the actions
                        // form a chain with one running at a time.
                        System.Threading.ThreadStart threadStart = new System.Threading.ThreadStart(CurrentAction.StartAction);
                        threadStart.BeginInvoke(new AsyncCallback(AfterRunningAction), null);
                    }
                    else if (!_actionsEnumerator.MoveNext())
                    {
                        // A run that had a non-stopping error keeps CompletedWithError as its
                        // final result; only a result still at Working becomes
                        // CompletedSuccessfully.
                        if (_result == ProgressResult.Working)
                        {
                            _result = ProgressResult.CompletedSuccessfully;
                        }

                        // Stop is raised here on the worker thread that finished the last action,
                        // not on the UI thread.
                        OnStop();
                    }
                }
            }
        }

        private void AfterRunningAction(IAsyncResult result)
        {
            // Runs on the thread-pool thread once the previous action's StartAction has returned.
            this.RunNextAction();
        }

        private void Action_Start(object sender, EventArgs e)
        {
            UpdateList();
        }

        private void UpdateList()
        {
            // The actions report from worker threads; the list is redrawn on the UI thread.
            if (InvokeRequired && IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(UpdateList));
                return;
            }
            // Every row is reloaded on each event, so a change to any action's status or message
            // is redrawn.
            foreach (DataListRow row in _list.Rows)           
            {
                _list.ReloadRow(row);
            }
        }

        private void Action_Progress(ProgressAction action, int progress, string message)
        {
            UpdateList();
        }

        private void Action_Complete(object sender, EventArgs e)
        {
            UpdateList();
        }

        private void Action_Error(object sender, EventArgs e)
        {
            UpdateList();
            UpdateShowErrorDetailsButton();

            if (this.StopOnError)
            {
                // Setting Error stops RunNextAction from starting another action after the current
                // one returns.
                _result = ProgressResult.Error;
                OnStop();
            }
            else
            {
                // Setting CompletedWithError lets the chain continue and makes it the final result
                // unless something later halts the run.
                _result = ProgressResult.CompletedWithError;
            }
        }


        private void Action_FatalError(object sender, EventArgs e)
        {
            UpdateList();
            UpdateShowErrorDetailsButton();
            
            // A fatal error halts the run whatever StopOnError says.
            _result = ProgressResult.Error;
            OnStop();
        }

        private void Action_Cancel(object sender, EventArgs e)
        {
            UpdateList();
            // Setting Cancelled stops the chain, just as Error does.
            _result = ProgressResult.Cancelled;
            OnStop();
        }


        #region ProgressActionStatusCellRenderer

        private class ProgressActionStatusCellRenderer : DataList.DefaultCellRenderer, ICellImageProvider
        {
            /// <summary>
            /// Cells of working actions reserve this many pixels on the left for the bar and draw
            /// the text in the rest. Example: a cell 400 wide gets a bar 150 wide and text 250
            /// wide.
            /// </summary>
            private const int PROGRESSBAR_WIDTH = 150;
            ProgressBarRenderer _progressBarRenderer;

            public ProgressActionStatusCellRenderer() : base()
            {
                _progressBarRenderer = new ProgressBarRenderer();
            }

            public override void DrawCell(DataList list, DataListRow row, DataListColumn column, System.Drawing.Graphics g, System.Drawing.Rectangle r, object data)
            {
                ProgressAction action = (ProgressAction)row.DataObject.Obj;

                if (action.Status == ProgressResult.Working)
                {
                    System.Drawing.Rectangle progressBarRect = new System.Drawing.Rectangle(r.X, r.Y, PROGRESSBAR_WIDTH, r.Height);
                    System.Drawing.Rectangle cellRect = new System.Drawing.Rectangle(r.X + PROGRESSBAR_WIDTH, r.Y, r.Width - PROGRESSBAR_WIDTH, r.Height);

                    // The bar is drawn from the action's PercentComplete rather than from the
                    // cell's bound data.
                    _progressBarRenderer.DrawCell(list, row, column, g, progressBarRect, action.PercentComplete);
                    base.DrawCell(list, row, column, g, cellRect, data);
                }
                else
                {
                    base.DrawCell(list, row, column, g, r, data);
                }
            }

            protected override string GetText(DataListRow row, object data)
            {
                ProgressAction action = (ProgressAction)row.DataObject.Obj;
                string status;
                System.Drawing.Image statusImage;
                // GetText and GetImage share GetProgressActionInfo; this method keeps the text and
                // discards the image.
                GetProgressActionInfo(action, out status, out statusImage);
                return status;
            }

            public void GetImage(DataListRow row, object data, out System.Drawing.Image image, out System.Drawing.Icon icon)
            {
                ProgressAction action = (ProgressAction)row.DataObject.Obj;
                string status;
                // Here the text is discarded, and no icon is supplied.
                GetProgressActionInfo(action, out status, out image);
                icon = null;
            }

            private void GetProgressActionInfo(ProgressAction t, out string status, out System.Drawing.Image statusImage)
            {
                switch (t.Status)
                {
                    case ProgressResult.Assigned:
                        status = "";
                        statusImage = ImageResources.task_assigned;
                        break;

                    case ProgressResult.Working:
                        // Example: the message Copying is shown as [Copying], while a null or
                        // empty message shows nothing.
                        status = (t.Message != null && t.Message != "") ? "[" + t.Message + "]" : "";
                        statusImage = ImageResources.task_started;
                        break;

                    case ProgressResult.CompletedWithError:
                    case ProgressResult.Error:
                        status = t.Message;
                        statusImage = ImageResources.task_failed;
                        break;

                    case ProgressResult.Cancelled:
                        status = StringResources.ProgressControl_Action_Cancelled;
                        statusImage = ImageResources.task_cancelling;
                        break;

                    case ProgressResult.CompletedSuccessfully:
                        status = StringResources.ProgressControl_Action_Completed;
                        statusImage = ImageResources.task_completed;
                        break;

                    default:
                        // Any status outside the listed cases raises an exception while the cell
                        // is painted.
                        throw new ApplicationException("Unexpected status: " + t.Status.ToString());
                }
            }

        }

        #endregion ProgressActionStatusCellRenderer


    }
}
