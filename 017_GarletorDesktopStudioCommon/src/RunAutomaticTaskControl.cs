using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
    /// <summary>
    /// Shows a list of automatic tasks with their status and runs them.
    /// </summary>
    public class RunAutomaticTaskControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;

        // The task list.
        private Garletor.Desktop.Common.DataList _list;

        // The button panel with a start button.
        private System.Windows.Forms.Panel _buttonPanel;
        private System.Windows.Forms.Button _showResultsButton;
        private System.Windows.Forms.Button _startButton;

        // The status changed event.
        public event TaskStatusChangedEventHandler TaskStatusChanged;

        // Some field for the previewing mode.
        private ITaskTemplate[] _previewTaskTemplates;
        private ITaskTemplate[] _previewSubTaskTemplates;

        // For the normal mode.
        private IAutomaticTask[] _tasks;
        private IAutomaticTask[] _subTasks;
        private int[] _firstTaskIndexes;

        // Shows the default buttons in the button panel.
        private bool _showDefaultButtons;

        // Columns for the task list.
        private DataListColumn _nameColumn;
        private DataListColumn _statusColumn;

        // Task worker class.
        private TaskWorker _taskWorker;

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RunAutomaticTaskControl));
            Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer myDefaultTrailingColumnRenderer = new Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer();
            this._list = new Garletor.Desktop.Common.DataList();
            this._buttonPanel = new System.Windows.Forms.Panel();
            this._showResultsButton = new System.Windows.Forms.Button();
            this._startButton = new System.Windows.Forms.Button();
            this._buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _list
            // 
            this._list.BackColor = System.Drawing.Color.White;
            this._list.CanManageViews = false;
            resources.ApplyResources(this._list, "_list");
            this._list.EditAction = Garletor.Desktop.Common.EditAction.SingleClick;
            this._list.GridLines = false;
            this._list.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this._list.HeaderHeight = 0;
            this._list.HoldPopupUntilPermanentSelectionChange = false;
            this._list.Name = "_list";
            this._list.ShouldDrawFocusRectangle = true;
            this._list.ShowFilterControl = false;
            this._list.ShowHeader = false;
            this._list.StatusMessenger = null;
            myDefaultTrailingColumnRenderer.Flat = false;
            this._list.TrailingColumnRenderer = myDefaultTrailingColumnRenderer;
            this._list.UniqueName = "RunAutomaticTaskControl_TaskList";
            this._list.DefaultAction += new System.EventHandler(this._list_DefaultAction);
            // 
            // _buttonPanel
            // 
            this._buttonPanel.Controls.Add(this._showResultsButton);
            this._buttonPanel.Controls.Add(this._startButton);
            resources.ApplyResources(this._buttonPanel, "_buttonPanel");
            this._buttonPanel.Name = "_buttonPanel";
            // 
            // _showResultsButton
            // 
            resources.ApplyResources(this._showResultsButton, "_showResultsButton");
            this._showResultsButton.Name = "_showResultsButton";
            this._showResultsButton.UseVisualStyleBackColor = true;
            this._showResultsButton.Click += new System.EventHandler(this._showResultsButton_Click);
            // 
            // _startButton
            // 
            resources.ApplyResources(this._startButton, "_startButton");
            this._startButton.Name = "_startButton";
            this._startButton.UseVisualStyleBackColor = true;
            this._startButton.Click += new System.EventHandler(this._startButton_Click);
            // 
            // RunAutomaticTaskControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._list);
            this.Controls.Add(this._buttonPanel);
            this.Name = "RunAutomaticTaskControl";
            this._buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// CTOR.
        /// </summary>
        public RunAutomaticTaskControl()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Gets the task status image.
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public static System.Drawing.Image GetTaskStatusImage(TaskStatus status)
        {
            Image image = null;
            switch (status)
            {
                case TaskStatus.Inactive:
                case TaskStatus.Invalid:
                    image = ImageResources.task_assigned;
                    break;
                case TaskStatus.Active:
                    image = ImageResources.task_started;
                    break;
                case TaskStatus.Cancelling:
                    image = ImageResources.task_cancelling;
                    break;
                case TaskStatus.Cancelled:
                    image = ImageResources.task_failed;
                    break;
                case TaskStatus.PartiallyCompleted:
                    image = ImageResources.task_failed;
                    break;
                case TaskStatus.Failed:
                    image = ImageResources.task_failed;
                    break;
                case TaskStatus.Completed:
                    image = ImageResources.task_completed;
                    break;
                default:
                    // Each TaskStatus value must be mapped here and in GetTaskInfo. A new status
                    // value throws while the row is being drawn.
                    throw new System.ApplicationException("Unexpected status: " + status.ToString());
            }
            return image;
        }

        /// <summary>
        /// Does some init. Called by the CTOR.
        /// </summary>
        private void Init()
        {
            TaskStatusCellRenderer taskStatusCellRenderer = new TaskStatusCellRenderer();

            // _nameColumn
            _nameColumn = new DataListColumn();
			_nameColumn.Name = StringResources.ServersDialog_ServerColumn;
            // In normal mode both columns bind to "Status", so reloading a row redraws them when
            // the status changes. The text comes from the custom renderers, not from this member.
            // The preview setter switches both to "Name".
            _nameColumn.DataMember = "Status";
            _nameColumn.CellRenderer = new TaskNameCellRenderer();
            // The status renderer also supplies the image for the name column, so the status icon
            // appears beside the task name.
            _nameColumn.DefaultCellRenderer.ImageProvider = taskStatusCellRenderer;
            _nameColumn.MinWidth = 50;
            _nameColumn.Width = 200;

            // _statusColumn
            _statusColumn = new DataListColumn();
			_statusColumn.Name = StringResources.ServersDialog_StatusColumn;
            _statusColumn.DataMember = "Status";
            _statusColumn.CellRenderer = taskStatusCellRenderer;
            _statusColumn.MinWidth = 50;           

            _list.Columns.AddRange(new DataListColumn[] { _nameColumn, _statusColumn });
        }

        /// <summary>
        /// Shows the default buttons in the button panel.
        /// </summary>
        public bool ShowDefaultButtons
        {
            get
            {
                return _showDefaultButtons;
            }
            set
            {
                _showDefaultButtons = value;
                // The panel's visibility always follows this flag. The buttons keep their own
                // enabled state.
                _buttonPanel.Visible = _showDefaultButtons;
            }
        }

        /// <summary>
        /// Gets/sets the task templates to preview.
        /// </summary>
        [System.ComponentModel.DefaultValue(null), System.ComponentModel.Browsable(false)]
        public ITaskTemplate[] PreviewTaskTemplates
        {
            get
            {
                return _previewTaskTemplates;
            }
            set
            {
                _previewTaskTemplates = value;

                // Build the subtask list.
                List<ITaskTemplate> subTasks = new List<ITaskTemplate>();
                // A null value throws before the list is rebound. Complex templates are flattened
                // into their subtemplates so that the preview rows match the subtask rows of a
                // real run.
                foreach (ITaskTemplate task in _previewTaskTemplates)
                { 
                    // Is it a complex job?
                    if (task is IComplexTaskTemplate)
                    { 
                        // Add the subtasks to the list.
                        subTasks.AddRange(((IComplexTaskTemplate)task).SubTaskTemplates);
                    }
                    else
                    {
                        subTasks.Add(task);
                    }
                }
                _previewSubTaskTemplates = subTasks.ToArray();
                _nameColumn.DataMember = "Name";
                _statusColumn.DataMember = "Name";
                _list.DataSource = _previewSubTaskTemplates;
                _nameColumn.SizeToFit();
                _list.StretchLastColumn = true;
            }
        }

        /// <summary>
        /// Gets/sets the automatic tasks.
        /// </summary>
        [System.ComponentModel.Browsable(false), System.ComponentModel.DefaultValue(null)]
        public IAutomaticTask[] AutomaticTasks
        {
            get
            {
                return _tasks;
            }
            set
            {
                _tasks = value;

                // Build the subtask list.
                List<IAutomaticTask> subTasks = new List<IAutomaticTask>();
                int i = 0;
                // One slot per top-level task, holding the index in _subTasks where its subtasks
                // begin. For example, tasks with 2 and 3 subtask ids give {0, 2}. A null array
                // throws here before anything is stored.
                _firstTaskIndexes = new int[_tasks.Length];
                foreach (IAutomaticTask task in _tasks)
                {                    
                    TaskId id = task.Id;
                    // The id of a top-level task expands into the ids of the subtasks that make it
                    // up, and each one becomes its own row.
                    Guid[] subTaskIds = id.ToGuidArray();
                    _firstTaskIndexes[i++] = subTasks.Count;

                    // Build up a list of IAutomaticTask instances.
                    for (int j = 0; j < subTaskIds.Length; j++)
                    { 
                        // Each subtask is looked up through the parent's project, and the result
                        // is cast to IAutomaticTask, so a lookup that returns another kind of task
                        // throws an InvalidCastException.
                        subTasks.Add(
                            (IAutomaticTask) task.Project.GetTask(new TaskId(subTaskIds[j])));
                    }

                    // Add a status event listener.
                    task.StatusChanged += new TaskStatusChangedEventHandler(_task_StatusChanged);
                }

                _subTasks = subTasks.ToArray();
                LoadTasks();
            }
        }

        /// <summary>
        /// Loads the tasks.
        /// </summary>
        private void LoadTasks()
        {
            _nameColumn.DataMember = "Status";
            _statusColumn.DataMember = "Status";
            _list.DataSource = _subTasks;
            _nameColumn.SizeToFit();
            _list.StretchLastColumn = true;
        }

        /// <summary>
        /// Starts the tasks on a background thread.
        /// </summary>
        public void Start()
        {
            // Only the first task's status is checked, because the others are assumed to be in the
            // same state before a run. An empty or null _tasks throws here.
            if ((_tasks[0].Status == TaskStatus.Inactive) ||
                (_tasks[0].Status == TaskStatus.Invalid))
            {
                // The caption switches to "restart" before the run, so the same button restarts
                // after a failure. UpdateButtons re-enables it only when CanRestart is true.
                _startButton.Text = StringResources.RunAutomaticTaskDialog_RestartButton;
                _startButton.Enabled = false;
                _showResultsButton.Enabled = false;

                _taskWorker = new TaskWorker(_tasks);
                // The thread is never joined or kept. It is a foreground thread, so it keeps the
                // process alive until every task has finished.
                System.Threading.Thread thread = new System.Threading.Thread(_taskWorker.Start);
                thread.Start();
            }
            else
            {
                throw new System.ApplicationException("Task cannot be started while it is in the current status.");
            }
        }

        /// <summary>
        /// Returns true if the operation can be cancelled.
        /// </summary>
        public bool CanCancel
        {
            get
            {
                if (_tasks == null)
                {
                    return false;
                }

                foreach (IAutomaticTask task in _tasks)
                {
                    if (task.Status == TaskStatus.Active)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Cancels the task.
        /// </summary>
        public void Cancel()
        {
            if (CanCancel)
            {
                // Cancel is only offered while some top-level task is Active, so _taskWorker has
                // already been set by Start or Restart.
                _taskWorker.CancelCurrentTask();
            }
            else
            {
                throw new System.ApplicationException("Task cannot be cancelled while it is in the current status.");
            }
        }

        /// <summary>
        /// Returns true if the operation can be restarted
        /// </summary>
        public bool CanRestart
        {
            get
            {
                return GetFailedOrCancelledTask() != null;
            }
        }

        /// <summary>
        /// Restarts the process.
        /// </summary>
        public void Restart()
        {
            if (CanRestart)
            {
                // A new worker is created, so its cancelled flag starts false. It runs all
                // top-level tasks again from the first, not only the one that failed.
                _taskWorker = new TaskWorker(_tasks);
                System.Threading.Thread thread = new System.Threading.Thread(_taskWorker.Start);
                thread.Start();
            }
            else
            {
                throw new System.ApplicationException("Task cannot be restarted while it is in the current status.");
            }
        }

        /// <summary>
        /// Returns true if the errors can be shown.
        /// </summary>
        public bool CanShowErrors
        {
            get
            {
                return GetFailedTask() != null;
            }
        }

        /// <summary>
        /// Shows the errors to the user. Requires that
        /// a task has failed.
        /// </summary>
        public void ShowErrors()
        {
            IAutomaticTask failedTask = GetFailedTask();
            if (failedTask != null)
            {
                using (AutomaticTaskResultsDialog dialog = new AutomaticTaskResultsDialog())
                {
                    dialog.Task = failedTask;
                    dialog.ShowDialog(AppUtil.DefaultOwnerForm);
                }
            }
            else
            {
                throw new System.InvalidOperationException("Can only show errors if a task has failed.");
            }
        }

        /// <summary>
        /// Returns a failed task associated with this control
        /// </summary>
        /// <returns>A failed task</returns>
        private IAutomaticTask GetFailedTask()
        {
            // This searches the flattened subtasks, not the top-level tasks, so it returns the
            // first failed row as it appears in the list. A PartiallyCompleted task counts as
            // failed, so its errors can be shown.
            foreach (IAutomaticTask task in _subTasks)
            {
                if ((task.Status == TaskStatus.Failed)
                    || (task.Status == TaskStatus.PartiallyCompleted))
                {
                    return task;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns a task that has either failed or had been cancelled 
        /// associated with this control
        /// </summary>
        /// <returns>A task that has failed or been cancelled</returns>
        private IAutomaticTask GetFailedOrCancelledTask()
        {
                // A Cancelled subtask allows a restart but does not enable the results button,
                // because that button looks only for Failed or PartiallyCompleted.
                foreach (IAutomaticTask task in _subTasks)
                {
                    if ((task.Status == TaskStatus.Failed)
                        || (task.Status == TaskStatus.PartiallyCompleted)
                        || (task.Status == TaskStatus.Cancelled))
                    {
                        return task;
                    }
                }
            return null;
        }

        /// <summary>
        /// Updates the buttons.
        /// </summary>
        private void UpdateButtons()
        {
            _startButton.Enabled = CanRestart;

            _showResultsButton.Enabled = CanShowErrors;
        }

        /// <summary>
        /// Called after a task changed its status. Reloads the rows
        /// and updates the buttons.
        /// </summary>
        /// <param name="task"></param>
        /// <param name="status"></param>
        private void OnStatusChanged(ITask task, TaskStatus status)
        {
            // Every row is reloaded, not only the one for this task, because a parent's status
            // change can also change how its subtasks look.
            foreach (DataListRow row in _list.Rows)
            {
                _list.ReloadRow(row);
            }
            UpdateButtons();

            // Notify external listeners.
            if (TaskStatusChanged != null) 
            {
                TaskStatusChanged(task, status);
            }
        }

        /// <summary>
        /// Does the thread marshalling and calls OnStatusChanged.
        /// </summary>
        /// <param name="task"></param>
        /// <param name="status"></param>
        private void _task_StatusChanged(ITask task, TaskStatus status)
        {
            // Status events fire on the worker thread. Invoke blocks that thread until the UI
            // thread has run OnStatusChanged, so the rows and buttons are never touched from the
            // background thread. If MainForm's handle is gone, this call throws on the worker
            // thread.
            AppUtil.MainForm.Invoke(new TaskStatusChangedEventHandler(OnStatusChanged), new object[] { task, status });
        }        

        /// <summary>
        /// The Start button was pressed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _startButton_Click(object sender, System.EventArgs e)
        {
            if (CanRestart)
            {
                _startButton.Enabled = false;
                _showResultsButton.Enabled = false;
                Restart();
            }
            else
            {
                Start();
            }
        }

        /// <summary>
        /// The show errors button was pressed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _showResultsButton_Click(object sender, System.EventArgs e)
        {
            ShowErrors();
        }

        /// <summary>
        /// The default action on the list was triggered. Shows the errors
        /// if the selected task is the failed one.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _list_DefaultAction(object sender, System.EventArgs e)
        {
            IAutomaticTask selectedTask = _list.GetSelectedObject() as IAutomaticTask;
            // The error dialog opens only for the same failed task that ShowErrors would show,
            // which is the first one. A double-click on a second failed row does nothing.
            if (selectedTask != null && selectedTask == GetFailedTask())
            {
                ShowErrors();
            }
        }

        #region TaskNameCellRenderer

        /// <summary>
        /// A cell renderer for the task names.
        /// </summary>
        private class TaskNameCellRenderer : DataList.DefaultCellRenderer
        {
            protected override string GetText(DataListRow row, object data)
            {
                // This can be either a task template or an automatic task.
                if (row.DataObject.Obj is ITaskTemplate)
                {
                    return ((ITaskTemplate)row.DataObject.Obj).Name;
                }
                else
                {
                    IAutomaticTask task = (IAutomaticTask)row.DataObject.Obj;
                    return task.TaskTemplate.Name;
                }
            }

            /// <summary>
            /// Returns the tool tip text.
            /// </summary>
            /// <param name="row"></param>
            /// <param name="column"></param>
            /// <returns></returns>
            public override string GetToolTipText(DataListRow row, DataListColumn column)
            {
                // This can be either a task template or an automatic task.
                if (row.DataObject.Obj is ITaskTemplate)
                {
                    return ((ITaskTemplate)row.DataObject.Obj).Description;
                }
                else
                {
                    IAutomaticTask task = (IAutomaticTask)row.DataObject.Obj;
                    return task.TaskTemplate.Description;
                }
            }
        }
        #endregion

        #region TaskStatusCellRenderer

        /// <summary>
        /// This renderer displays the status or the progress for one
        /// task.
        /// </summary>
        private class TaskStatusCellRenderer : DataList.DefaultCellRenderer, ICellImageProvider
        {
            private const int PROGRESSBAR_WIDTH = 150;

            // Renders the progress.
            private ProgressBarRenderer _progressBarRenderer;

            /// <summary>
            /// Initialises a new instance of the TaskStatusCellRenderer class.
            /// </summary>
            public TaskStatusCellRenderer()
                : base()
            {
                _progressBarRenderer = new ProgressBarRenderer();
            }

            /// <summary>
            /// Draws the cell and the progress bar.
            /// </summary>
            /// <param name="list">The datalist.</param>
            /// <param name="row">The row.</param>
            /// <param name="column">The column</param>
            /// <param name="g">The graphics.</param>
            /// <param name="r">The bounds.</param>
            /// <param name="data">The data.</param>
            public override void DrawCell(DataList list, DataListRow row, DataListColumn column, System.Drawing.Graphics g, System.Drawing.Rectangle r, object data)
            {
                // Template rows come from preview mode, which has no status, so an empty cell is
                // drawn.
                if (row.DataObject.Obj is ITaskTemplate)
                {
                    base.DrawCell(list, row, column, g, r, "");
                }
                else
                {
                    IAutomaticTask task = (IAutomaticTask)row.DataObject.Obj;

                    if (task.Status == TaskStatus.Active)
                    {
                        // There are three individual rectangles that need to be kept in-sync
                        // here: progress-row, text-row, and r (the containing rectangle)

                        // Position the progress bar on the left hand of the cell.
                        Rectangle rectProgressBar = new Rectangle(r.X, r.Y, PROGRESSBAR_WIDTH, r.Height);

                        // Position the text to the right of the progress bar - this is what will get drawn
                        // in the datalist cell.
                        Rectangle rectText = new Rectangle(r.X + PROGRESSBAR_WIDTH, r.Y, r.Width - PROGRESSBAR_WIDTH, r.Height);

                        // Draw the progress bar and the text. Notice that it has different dimensions than 'r', but it's fine.
                        _progressBarRenderer.DrawCell(list, row, column, g, rectProgressBar,
                            Convert.ToInt32(task.PercentComplete));
                        base.DrawCell(list, row, column, g, rectText, data);
                    }
                    else
                    {
                        base.DrawCell(list, row, column, g, r, data);
                    }
                }
            }

            protected override string GetText(DataListRow row, object data)
            {
                if (row.DataObject.Obj is ITaskTemplate)
                {
                    return "";
                }
                else
                {
                    IAutomaticTask automaticTask = (IAutomaticTask)row.DataObject.Obj;
                    string status;
                    Image statusImage;
                    GetTaskInfo(automaticTask, out status, out statusImage);
                    return status;
                }
            }

            /// <summary>
            /// Returns the images to be drawn in a cell based on a task's status.
            /// </summary>
            public void GetImage(DataListRow row, object data, out System.Drawing.Image image, out System.Drawing.Icon icon)
            {
                // If it's an item from the preview mode, show a default image.
                if (row.DataObject.Obj is ITaskTemplate)
                {
                    image = ImageResources.task_assigned;
                    icon = null;
                }
                else
                {
                    IAutomaticTask task = (IAutomaticTask)row.DataObject.Obj;
                    string status;
                    GetTaskInfo(task, out status, out image);
                    icon = null;
                }
            }

            /// <summary>
            /// Finds the status text and the image from a task.
            /// </summary>
            /// <param name="t"></param>
            /// <param name="status"></param>
            /// <param name="statusImage"></param>
            private void GetTaskInfo(IAutomaticTask t, out string status, out System.Drawing.Image statusImage)
            {
                switch (t.Status)
                {
                    case TaskStatus.Inactive:
                    case TaskStatus.Invalid:
                        status = StringResources.RunAutomaticTaskControl_TaskStatus_Assigned;
                        statusImage = ImageResources.task_assigned;
                        break;
                    case TaskStatus.Active:
                        // The operation description is shown in brackets next to the progress bar,
                        // and nothing is shown when it is null or empty.
                        status = (t.CurrentOperationDescription != null && t.CurrentOperationDescription != "")
                                    ? "[" + t.CurrentOperationDescription + "]" : "";
                        statusImage = ImageResources.task_started;
                        break;
                    case TaskStatus.Cancelling:
                        status = StringResources.RunAutomaticTaskControl_TaskStatus_Cancelling;
                        statusImage = ImageResources.task_cancelling;
                        break;
                    case TaskStatus.Cancelled:
                        status = StringResources.RunAutomaticTaskControl_TaskStatus_Cancelled;
                        statusImage = ImageResources.task_failed;
                        break;
                    case TaskStatus.PartiallyCompleted:
                        // The format string gets the number of files that failed in this task.
                        status = String.Format(StringResources.RunAutomaticTaskControl_TaskStatus_PartiallyCompleted, GetTaskErrors(t));
                        statusImage = ImageResources.task_failed;
                        break;
                    case TaskStatus.Failed:
                        status = t.ErrorMessage;
                        statusImage = ImageResources.task_failed;
                        break;
                    case TaskStatus.Completed:
                        status = StringResources.RunAutomaticTaskControl_TaskStatus_Completed;
                        statusImage = ImageResources.task_completed;
                        break;
                    default:
                        throw new System.ApplicationException("Unexpected status: " + t.Status.ToString());
                }
            }

            private int GetTaskErrors(IAutomaticTask t)
            {
                int errors = 0;
                foreach (ITaskFile file in t.Files)
                {
                    if (file.Failed)
                    {
                        errors++;
                    }
                }
                return errors;
            }
        }
        #endregion

        #region TaskWorker

        /// <summary>
        /// The task worker class. Runs the tasks one after the other
        /// on a background thread and can cancel the current task.
        /// </summary>
        private class TaskWorker
        {
            private IAutomaticTask[] _tasks;

            private IAutomaticTask _currentTask;
            private bool _cancelled;

            /// <summary>
            /// CTOR.
            /// </summary>
            public TaskWorker(IAutomaticTask[] tasks)
            {
                // Store the tasks.
                _tasks = tasks;
            }

            /// <summary>
            /// Starts up the task. Called on the background thread.
            /// </summary>
            public void Start()
            {
                Logging.DefaultLog.Debug("RunAutomaticTaskControl Started: ApartmentState=" + System.Threading.Thread.CurrentThread.GetApartmentState().ToString());
                try
                {
                    // Start up all tasks.
                    foreach (IAutomaticTask task in _tasks)
                    {
                        // The lock pairs with CancelCurrentTask, so a cancel always sees a whole
                        // reference to the task that is current at that moment.
                        lock (this)
                        {
                            _currentTask = task;
                        }

                        // This starts the automatic task and blocks.
                        if (!_cancelled)
                        {
                            // Start blocks until the task ends. Status events raised here are sent
                            // on to the UI thread by _task_StatusChanged.
                            _currentTask.Start();
                        }
                    }
                }
                catch (System.Exception e)
                {
                    // Any exception stops the rest of the sequence. It is handed to the app
                    // handler instead of being left to end the thread.
                    AppUtil.HandleException(AppUtil.MainForm, e);
                }
            }

            /// <summary>
            /// Cancels the current task.
            /// </summary>
            public void CancelCurrentTask()
            {
                lock (this)
                {
                    // A task that is not Active is not cancelled directly. The flag still stops
                    // any tasks that have not started yet.
                    if (_currentTask != null && _currentTask.Status == TaskStatus.Active)
                    {
                        _currentTask.Cancel("");
                    }
                    _cancelled = true;
                }
            }
        }
        #endregion
    }
}
