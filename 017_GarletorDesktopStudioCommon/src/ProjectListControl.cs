/*
 * Shows projects in a grid and lets the user switch between a schedule view and a details view.
 * The constructor runs InitializeComponent and then Init. Init creates the project columns, binds
 * each one to a project property by name, attaches value formatters and adds the columns to the
 * list. AddDefaultViews is called separately after construction. It either builds two named column
 * layouts or renames the first two layouts that already exist. The column properties expose the
 * column objects that Init creates, so callers and the views can refer to them.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Garletor.Desktop.Common;

namespace Garletor.Desktop.Studio.Common
{
    /// <summary>
    /// A control to display and manage projects.
    /// Use this control for both showing local and server projects
    /// </summary>
    public class ProjectListControl : DataList
    {
        /// <summary>
        /// Designer container that Dispose releases; InitializeComponent does not assign it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Column objects are created once in Init and shared by the views that AddDefaultViews
        /// builds, so the views refer to these same instances.
        /// </summary>
        private DataListColumn _createdAtColumn = null;
        private DataListColumn _createdByColumn = null;
        private DataListColumn _dueDateColumn = null;
        private DataListColumn _importedColumn = null;
        private DataListColumn _nameColumn = null;
        private DataListColumn _serverColumn = null;
        private DataListColumn _statusColumn = null;
        private DataListColumn _startedAtColumn = null;
        private DataListColumn _completedAtColumn = null;
        private ProjectScheduleDataListColumn _scheduleColumn = null;

        /// <summary>
        /// Releases the designer container only when disposing explicitly, then always passes the
        /// call to the base class so the list's own resources are released.
        /// </summary>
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
            this.SuspendLayout();
            // 
            // ProjectListControl
            // 
            this.Name = "ProjectListControl";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The server column
        /// </summary>
        public DataListColumn ServerColumn
        {
            get
            {
                return _serverColumn;
            }
        }

        /// <summary>
        /// The status column
        /// </summary>
        public DataListColumn StatusColumn
        {
            get
            {
                return _statusColumn;
            }
        }

        /// <summary>
        /// The name column
        /// </summary>
        public DataListColumn NameColumn
        {
            get
            {
                return _nameColumn;
            }
        }

        /// <summary>
        /// The imported column
        /// </summary>
        public DataListColumn ImportedColumn
        {
            get
            {
                return _importedColumn;
            }
        }

        /// <summary>
        /// The created at column
        /// </summary>
        public DataListColumn CreatedAtColumn
        {
            get
            {
                return _createdAtColumn;
            }
        }

        /// <summary>
        /// The created by column
        /// </summary>
        public DataListColumn CreatedByColumn
        {
            get
            {
                return _createdByColumn;
            }
        }

        /// <summary>
        /// The due date column
        /// </summary>
        public DataListColumn DueDateColumn
        {
            get
            {
                return _dueDateColumn;
            }
        }

        /// <summary>
        /// The completed at column
        /// </summary>
        public DataListColumn CompletedAtColumn
        {
            get
            {
                return _completedAtColumn;
            }
        }

        /// <summary>
        /// The schedule column.
        /// This column can display historical chart 
        /// or Gantt chart
        /// </summary>
        public ProjectScheduleDataListColumn ScheduleColumn
        {
            get
            {
                return _scheduleColumn;
            }
        }

        /// <summary>
        /// Call this method to add the default views for displaying the list
        /// </summary>
        public void AddDefaultViews()
        {
            // The collection must exist before its states can be counted or replaced below.
            CreateUIStateCollection();

            // With fewer than two stored states, both views are rebuilt from scratch and any
            // single existing state is replaced.
            if (GetUIStateCollection().UIStates.Count < 2)
            {
                UIStateCollection uiStates = new UIStateCollection();

                // Columns are listed in the order Name, Server, Status, DueDate, Imported,
                // CreatedAt, CreatedBy, CompletedAt, Schedule. The hiding loop below depends on
                // these index positions.
                UIState scheduleState = new UIState(
                    StringResources.ProjectListControl_ScheduleView,
                    new DataListColumn[]
                    {
                        this.NameColumn,
                        this.ServerColumn,
                        this.StatusColumn,
                        this.DueDateColumn,
                        this.ImportedColumn,
                        this.CreatedAtColumn,
                        this.CreatedByColumn,
                        this.CompletedAtColumn,
                        this.ScheduleColumn
                    },
                    this.CreatedAtColumn,
                    null);
                // Newest projects come first, because the view sorts on CreatedAt.
                scheduleState.SortOrder = SortOrder.Descending;
                // Indices 4 to 7 hide Imported, CreatedAt, CreatedBy and CompletedAt. This leaves
                // Name, Server, Status, DueDate and the schedule chart visible. Reordering the
                // array above changes which columns get hidden.
                for (int i = 4; i < 8; i++)
                {
                    ((UIState.ColumnState)scheduleState.Columns[i]).Visible = false;
                }
                uiStates.Add(scheduleState);

                // Shows every data column and leaves out the schedule chart. Like the schedule
                // view, it sorts on CreatedAt in descending order.
                UIState detailsState = new UIState(
                    StringResources.ProjectListControl_DetailsView,
                    new DataListColumn[]
                    {
                        this.NameColumn,
                        this.ServerColumn,
                        this.StatusColumn,
                        this.ImportedColumn,
                        this.CreatedAtColumn,
                        this.CreatedByColumn,
                        this.DueDateColumn,
                        this.CompletedAtColumn
                    },
                    this.CreatedAtColumn,
                    null);
                detailsState.SortOrder = SortOrder.Descending;
                uiStates.Add(detailsState);

                SetUIStateCollection(uiStates);
                // The schedule view becomes active, and it is looked up by the name it was just
                // given.
                GetUIStateCollection().SetActiveState(this, scheduleState.Name, false);
            }
            else
            {
                // Assumes the existing first two states are in the order this method creates them,
                // schedule then details. It only refreshes their names from the current resource
                // strings, so their column layouts are kept.
                UIState scheduleState = (UIState)(GetUIStateCollection().UIStates[0]);
                scheduleState.Name = StringResources.ProjectListControl_ScheduleView;
                UIState detailsState = (UIState)(GetUIStateCollection().UIStates[1]);
                detailsState.Name = StringResources.ProjectListControl_DetailsView;
            }

            // Applied on both branches, so the last visible column fills the remaining width.
            StretchLastColumn = true;
        }

        /// <summary>
        /// Initializes the public properties of the control
        /// </summary>
        private void Init()
        {
            HeaderHeight = 29;
            ShouldDrawFocusRectangle = false;

            // prepare date/time formatter
            DateTimeCellDataFormatter dateFormatter =
                new DateTimeCellDataFormatter(StringResources.ProjectsList_NoDate);
            // The pattern is read from the current culture once, when the control is built. A
            // later culture change does not affect it.
            dateFormatter.Format = DateTimeFormatInfo.CurrentInfo.LongDatePattern;

            // initialize columns
            _serverColumn = new DataListColumn();
            // Column names come from resources and are also what the user sees. DataMember must
            // match a property name on the bound project objects.
            _serverColumn.Name = StringResources.ProjectsList_Server;
            _serverColumn.DefaultCellRenderer.DataFormatter = new ServerDataFormatter();
            _serverColumn.DataMember = "Server";
            _serverColumn.Groupable = true;
            _serverColumn.Width = 100;
            Columns.Add(_serverColumn);

            _statusColumn = new DataListColumn();
            _statusColumn.Name = StringResources.ProjectsList_Status;
            _statusColumn.DataMember = "Status";
            _statusColumn.DefaultCellRenderer.DataFormatter = new ProjectStatusDataFormatter();
            _statusColumn.Groupable = true;
            _statusColumn.Width = 100;
            Columns.Add(_statusColumn);

            _nameColumn = new DataListColumn();
            _nameColumn.Name = StringResources.ProjectsList_Name;
            _nameColumn.DataMember = "Name";
            _nameColumn.Groupable = false;
            _nameColumn.Width = 120;
            Columns.Add(_nameColumn);

            _importedColumn = new DataListColumn();
            _importedColumn.Name = StringResources.ProjectsList_Imported;
            _importedColumn.DataMember = "IsImported";
            _importedColumn.Groupable = false;
            _importedColumn.Width = 80;
            ((DefaultCellRenderer) _importedColumn.CellRenderer).DataFormatter = new BooleanCellDataFormatter();
            Columns.Add(_importedColumn);

            _createdAtColumn = new DataListColumn();
            _createdAtColumn.Name = StringResources.ProjectsList_CreatedAt;
            _createdAtColumn.DataMember = "CreatedAt";
            _createdAtColumn.Groupable = false;
            _createdAtColumn.Width = 100;
            ((DefaultCellRenderer)_createdAtColumn.CellRenderer).DataFormatter = dateFormatter;
            Columns.Add(_createdAtColumn);

            _createdByColumn = new DataListColumn();
            _createdByColumn.Name = StringResources.ProjectsList_CreatedBy;
            _createdByColumn.DataMember = "CreatedBy";
            _createdByColumn.DefaultCellRenderer.DataFormatter = new UserDataFormatter();
            _createdByColumn.Groupable = false;
            _createdByColumn.Width = 80;
            Columns.Add(_createdByColumn);

            _dueDateColumn = new DataListColumn();
            _dueDateColumn.Name = StringResources.ProjectsList_DueDate;
            _dueDateColumn.DataMember = "DueDate";
            _dueDateColumn.Groupable = false;
            _dueDateColumn.Width = 100;
            ((DefaultCellRenderer)_dueDateColumn.CellRenderer).DataFormatter = dateFormatter;
            Columns.Add(_dueDateColumn);

            // This column is configured like the other date columns but is not added to Columns
            // here, and no public property exposes it.
            _startedAtColumn = new DataListColumn();
            _startedAtColumn.Name = StringResources.ProjectsList_StartedAt;
            _startedAtColumn.DataMember = "StartedAt";
            _startedAtColumn.Groupable = false;
            _startedAtColumn.Width = 100;
            ((DefaultCellRenderer)_startedAtColumn.CellRenderer).DataFormatter = dateFormatter;

            _completedAtColumn = new DataListColumn();
            _completedAtColumn.Name = StringResources.ProjectsList_CompletedAt;
            _completedAtColumn.DataMember = "CompletedAt";
            _completedAtColumn.Groupable = false;
            _completedAtColumn.Width = 100;
            ((DefaultCellRenderer)_completedAtColumn.CellRenderer).DataFormatter = dateFormatter;
            Columns.Add(_completedAtColumn);

            // The schedule column receives the control itself rather than a data member, so it can
            // draw from the list it belongs to.
            _scheduleColumn = new ProjectScheduleDataListColumn(this);
            _scheduleColumn.Width = 340;
            Columns.Add(_scheduleColumn);

            // Initial sort before any view is applied. The views from AddDefaultViews sort on
            // CreatedAt instead.
            SortColumn = _serverColumn;
            // The row formatter also receives the control, so it can style rows based on this
            // list.
            RowFormatter = new ProjectRowFormatter(this);
        }

        public ProjectListControl()
        {
            // Designer setup runs before Init, which then adds the columns on top of it.
            InitializeComponent();

            Init();
        }
    }
}
