/*
 * Lists the projects of connected servers, filtered by the sidebar choice, and fills the detail
 * tabs for the selected project: a property list, a per-language word-count grid, a status chart,
 * and the translation memory and termbase tabs. Each constructor runs the designer layout, then
 * Init builds the tables, list, toolbar and grid columns and calls RefreshView. When projects
 * change, UpdateDetails runs OnLoadProjects through an AsyncWorker to filter into _projects;
 * OnProjectsLoaded then binds that list and calls UpdateProjectDetails. A target-language choice
 * recounts files per workflow status into the _status and _wordcount tables, and _changeReportType
 * picks which of the two the chart shows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Garletor.ProjectApi;
using Garletor.Desktop.Studio.Common;
using Garletor.Desktop.Common;

namespace Garletor.Desktop.Studio.Views.Projects
{
    /// <summary>
    /// The view showing active projects.
    /// </summary>
    public partial class ProjectsView : ViewBase
    {
        /// <summary>
        /// -1 stands for all target languages: UpdateProjectTargetLanguageData then counts files of
        /// every language, otherwise only those of the language with this Lcid.
        /// </summary>
        private int _currentLcid = -1;

        #region Constructors

        /// <summary>
        /// Public default constructor.
        /// </summary>
        public ProjectsView() 
        {
            // Must run before Init, which configures controls created here, such as
            // _analysisDataGrid, _listSummary and _dataListProjects.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Public constructor with associated <see cref="ViewInfo"/> object.
        /// </summary>
        /// <param name="viewInfo"></param>
        public ProjectsView(ViewInfo viewInfo)
            : base(viewInfo)
        {
            // Same order as the default constructor: the designer controls must exist before Init
            // touches them.
            InitializeComponent();
            Init();
        }

        #endregion
        #region Private initializers

        /// <summary>
        /// The sidebar is set up first, so _currentFilter already holds the saved filter before any
        /// load reads it. The tables and grid columns are built before RefreshView, so later
        /// updates find them in place.
        /// </summary>
        private void Init()
        {
            _sideBarControl = new ProjectsSidebarControl();
            // The filter chosen last time is shown again; the setting holds its ProjectFilter index.
            _sideBarControl.SelectedFilter = (ProjectFilter)AppUtil.Settings.ProjectsView.SelectedFilter;
            // OnLoadProjects filters on this field and not on the sidebar control, so the two must
            // be kept in step; _sideBarControl_SelectionChanged does that.
            _currentFilter = _sideBarControl.SelectedFilter;
            // A filter change saves the choice and reloads the list through UpdateDetails.
            _sideBarControl.SelectionChanged += new EventHandler(_sideBarControl_SelectionChanged);
            base.SideBarControl = _sideBarControl;

            InitStatusTable();
            InitWordCountTable();
            InitProjectsList();
            InitMenus();
            InitPropertyList();
            InitAnalysisGrid();

            RefreshView();
        }

        /// <summary>
        /// Builds the nine grid columns in a fixed order. UpdateProjectDetails writes cells and the
        /// total array by position 0 to 8, so a change of order or count here must also be made
        /// there.
        /// </summary>
        private void InitAnalysisGrid()
        {
            // Target language members table.
            Font boldFont = new Font(_analysisDataGrid.DefaultCellStyle.Font, FontStyle.Bold);
            for (int i = 0; i < 9; i++)
            {
                DataGridViewColumn column = new DataGridViewColumn();
                // NotSortable also allows _analysisDataGrid_CellClick to switch to
                // ColumnHeaderSelect; DataGridView refuses that mode while any column sorts
                // automatically.
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                // Fill mode shares the grid width among all nine columns instead of sizing each to
                // its content.
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                column.CellTemplate = new DataGridViewTextBoxCell();
                switch (i)
                {
                    case (0):
                        column.Name = "ContextTM";
                        column.HeaderText = StringResources.WordCountInformation_ContextTM;
                        break;

                    case (1):
                        column.Name = "Repetitions";
                        column.HeaderText = StringResources.WordCountInformation_Repetitions;
                        break;

                    case (2):
                        column.Name = "Match100";
                        column.HeaderText = StringResources.WordCountInformation_Match100;
                        break;

                    case (3):
                        column.Name = "Fuzzy1";
                        column.HeaderText = StringResources.WordCountInformation_Fuzzy1;
                        break;

                    case (4):
                        column.Name = "Fuzzy2";
                        column.HeaderText = StringResources.WordCountInformation_Fuzzy2;
                        break;

                    case (5):
                        column.Name = "Fuzzy3";
                        column.HeaderText = StringResources.WordCountInformation_Fuzzy3;
                        break;

                    case (6):
                        column.Name = "Fuzzy4";
                        column.HeaderText = StringResources.WordCountInformation_Fuzzy4;
                        break;

                    case (7):
                        column.Name = "NoMatch";
                        column.HeaderText = StringResources.WordCountInformation_NoMatch;
                        break;

                    case (8):
                        column.Name = "Total";
                        column.HeaderText = StringResources.WordCountInformation_Total;
                        // Only the Total column is bold here; the summary row added in
                        // UpdateProjectDetails is bold across every column.
                        column.DefaultCellStyle.Font = boldFont;
                        break;
                }
                _analysisDataGrid.Columns.Add(column);
            }           
        }

        /// <summary>
        /// Init property list.
        /// </summary>
        private void InitPropertyList()
        {
            // Initialize property list.
            _listSummary.MainColumn.DataType = typeof(string);
            // This width is subtracted again in _listSummary_Resize, so the value column fills
            // what is left.
            _listSummary.MainColumn.Width = 120;
            _listSummary.MainColumn.Text = StringResources.ProjectsView_PropertyList_Property;
            _listSummary.MainColumn.Key = "PropertyColumn";
            // The one sub-item column; UpdateProjectDetails writes each property's value into
            // SubItems[0].
            _listSummary.SubItemColumns.Add("ValueColumn");
            _listSummary.SubItemColumns[0].DataType = typeof(string);
            _listSummary.SubItemColumns[0].Width = 320;
            _listSummary.SubItemColumns[0].Text = StringResources.ProjectsView_PropertyList_Value;
        }

        /// <summary>
        /// Initializes the status dataTable.
        /// </summary>
        private void InitStatusTable()
        {
            // File counts per workflow status; the chart's data source in file-status mode. The
            // localized column names double as indexers in UpdateProjectTargetLanguageData, so
            // both must use the same StringResources entries.
            _status = new DataTable("tblStatus");
            // A fixed en-us locale keeps the table's culture-sensitive handling the same whatever
            // the user's culture is.
            _status.Locale = new System.Globalization.CultureInfo("en-us");
            _status.Namespace = null;
            _status.Columns.Add(StringResources.ProjectInformation_Status, typeof(string));
            _status.Columns.Add(StringResources.ProjectInformation_Count, typeof(int));

            foreach (DataColumn col in _status.Columns)
            {
                col.Namespace = null;
            }
        }

        /// <summary>
        /// Initializes the wordcount dataTable.
        /// </summary>
        private void InitWordCountTable()
        {
            // Untranslated and translated word counts per workflow status, in the same row order
            // as _status; the chart's data source in word-count mode.
            _wordcount = new DataTable("tblWordCount");
            _wordcount.Locale = new System.Globalization.CultureInfo("en-us");
            _wordcount.Namespace = null;
            _wordcount.Columns.Add(StringResources.ProjectInformation_Status, typeof(string));
            _wordcount.Columns.Add(StringResources.ProjectView_Untranslated, typeof(int));
            _wordcount.Columns.Add(StringResources.ProjectView_Translated, typeof(int));

            foreach (DataColumn col in _wordcount.Columns)
            {
                col.Namespace = null;
            }
        }

        /// <summary>
        /// Init projects list.
        /// </summary>
        private void InitProjectsList()
        {

            // Each change of the list selection redraws the detail tabs, subject to the checks in
            // the handler.
            _dataListProjects.PermanentSelectedRowsChanged += new Garletor.Desktop.Common.DataListEventHandler(_dataListProjects_PermanentSelectedRowsChanged);
            _dataListProjects.AddDefaultViews();
            // The context menu is built around the project list it acts on.
            _projectsContextMenu = new ProjectsContextMenu(_dataListProjects);
        }

        /// <summary>
        /// Initializes the context menus and toolbar
        /// </summary>
        private void InitMenus()
        {
            // A fresh tool strip holding only the list's view-state combo; the insert merge action
            // with index 8 sets its place when this strip is merged into another.
            base.ToolStrip = new ToolStrip();
            ComboBox combo = _dataListProjects.GetUIStateCollectionComboBox();
            combo.Width = 200;
            ToolStripControlHost host = new ToolStripControlHost(combo);
            host.MergeAction = MergeAction.Insert;
            host.MergeIndex = 8;
            base.ToolStrip.Items.Add(host);
        }

        #endregion

        #region Public properties

        /// <summary>
        /// The selected <see cref="IProject"/>.
        /// </summary>
        public IProject SelectedProject
        {
            get
            {
                // Null when nothing is selected or the selected object is not an IProject; the
                // detail methods check for this first.
                return _dataListProjects.GetSelectedObject() as IProject;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Refreshes the servers.
        /// </summary>
        public override void RefreshView()
        {
            base.RefreshView();
            // The list is not rebuilt here; UpdateDetails rebuilds it when OnProjectsChanged runs
            // or the filter changes.
            ServerManager.UpdateProjects();
        }

        /// <summary>
        /// Event triggered when the current project changed
        /// </summary>
        public override void OnCurrentProjectChanged()
        {
            base.OnCurrentProjectChanged();
            // Only repaints the list; the bound project list is not reloaded.
            _dataListProjects.Refresh();
        }

        /// <summary>
        /// Event triggered when the projects changed
        /// </summary>
        public override void OnProjectsChanged()
        {
            base.OnProjectsChanged();
            UpdateDetails();
        }

        /// <summary>
        /// Refreshes the information displayed in the view
        /// </summary>
        private void UpdateDetails()
        {
            // StartLoading is paired with StopLoading in OnProjectsLoaded; the worker runs
            // OnLoadProjects first and OnProjectsLoaded after it.
            _dataListProjects.StartLoading();
            new AsyncWorker(_dataListProjects, new AsyncWorkerStart(OnLoadProjects), new AsyncWorkerStart(OnProjectsLoaded)).Start();
        }

        /// <summary>
        /// Load projects in a thread
        /// </summary>
        private void OnLoadProjects()
        {
            // On an exception the error goes to the main form and _projects keeps its earlier
            // value.
            try
            {
                // Filled into a local list and assigned to _projects only after the loop, so a
                // failure part way leaves the previous list in place.
                List<IProject> projects = new List<IProject>();

                // When not connected, the list stays empty and the title shows a count of 0.
                if (ServerManager.IsConnected)
                {
                    foreach (IServer server in ServerManager.Application.Servers)
                    {
                        foreach (IProject project in server.MyProjects)
                        {
                            // Deleted projects are left out under every filter.
                            if (project.Status != ProjectStatus.Deleted)
                            {
                                bool isValid = true;
                                // Any filter value without a case here leaves isValid true, so
                                // every non-deleted project passes.
                                switch (_currentFilter)
                                {
                                    case (ProjectFilter.Completed):
                                        // Completed keeps only projects whose CompletedAt is a
                                        // real date, not MinValue or MaxValue.
                                        isValid = isValidDate(project.CompletedAt);
                                        break;

                                    case (ProjectFilter.Local):
                                        isValid = (project.Server is ILocalServer);
                                        break;

                                    case (ProjectFilter.Remote):
                                        isValid = (project.Server is IRemoteServer);
                                        break;

                                    case (ProjectFilter.Overdue):
                                        isValid = ProjectUtil.IsProjectOverdue(project);
                                        break;

                                    // Only an upper bound is checked: a due date in the past
                                    // passes too. With now at day 10, 12:00, a due date of day 17,
                                    // 11:00 passes, day 17, 13:00 fails and day 3 passes; a
                                    // project with no due date fails.
                                    case (ProjectFilter.Next7Days):
                                        if (isValidDate(project.DueDate))
                                        {
                                            DateTime until = DateTime.Now.AddDays(7);
                                            if (project.DueDate > until)
                                            {
                                                isValid = false;
                                            }
                                        }
                                        else
                                        {
                                            isValid = false;
                                        }
                                        break;
                                }

                                if (isValid)
                                {
                                    projects.Add(project);
                                }
                            }
                        }
                    }
                }
                _projects = projects;
            }
            catch (Exception ex)
            {
                AppUtil.HandleException(AppUtil.MainForm, ex);
            }
        }

        /// <summary>
        /// Returns false if the date is min or max
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private static bool isValidDate(DateTime dt)
        {
            // MinValue and MaxValue both stand for no date here; formatDate treats them the same
            // way and shows an empty string.
            if (dt == DateTime.MaxValue || dt == DateTime.MinValue) return false;
            return true;

        }

        /// <summary>
        /// Called after all projects are loaded and update the UI
        /// </summary>
        private void OnProjectsLoaded()
        {
            // Rebinding replaces the list contents; the title shows the count formatted in the
            // current culture.
            _dataListProjects.DataSource = _projects;
            TitleLabel.Text = string.Format(
                System.Globalization.CultureInfo.CurrentCulture,
                StringResources.ProjectsView_Projects, 
                _projects.Count.ToString(System.Globalization.CultureInfo.CurrentCulture));
            _dataListProjects.StopLoading();
            // The detail tabs then follow whatever row is selected after rebinding.
            UpdateProjectDetails();
        }

        /// <summary>
        /// Rebuilds the summary list, the analysis grid and the project bound to the language
        /// combo, memory list and termbase list for the selected project; with no project it resets
        /// and disables the tabs. Errors go to AppUtil.HandleException.
        /// </summary>
        private void UpdateProjectDetails()
        {
            try
            {
                // Clear and update properties.
                _listSummary.Items.Clear();
                // Enabled first, so that only the no-project branch below leaves the tabs
                // disabled.
                _tabControlProject.Enabled = true;

                IProject project = this.SelectedProject;
                if (project == null)
                {
                    // The first tab is the summary, the page that stays selected while nothing is
                    // chosen.
                    _tabControlProject.SelectedTab = _tabControlProject.Tabs[0];
                    _tabControlProject.Enabled = false;
                    return;
                }

                // The first argument is a fixed item key; the second is the localized label shown
                // in the property column.
                _listSummary.Items.Add("Server", StringResources.ProjectInformation_Server).SubItems[0].Value = project.Server.Name;
                _listSummary.Items.Add("Name", StringResources.ProjectInformation_Name).SubItems[0].Value = project.Name;
                _listSummary.Items.Add("Description", StringResources.ProjectInformation_Description).SubItems[0].Value = project.Description;
                _listSummary.Items.Add("Status", StringResources.ProjectInformation_Status).SubItems[0].Value = ProjectUtil.FormatProjectStatus(project.Status);
                _listSummary.Items.Add("CreatedBy", StringResources.ProjectInformation_CreatedBy).SubItems[0].Value = UserUtil.GetDisplayName(project.CreatedBy);
                _listSummary.Items.Add("CreatedAt", StringResources.ProjectInformation_CreatedAt).SubItems[0].Value = formatDate(project.CreatedAt);
                _listSummary.Items.Add("DueDate", StringResources.ProjectInformation_DueDate).SubItems[0].Value = formatDate(project.DueDate);
                _listSummary.Items.Add("CompletedAt", StringResources.ProjectInformation_CompletedAt).SubItems[0].Value = formatDate(project.CompletedAt);
                _listSummary.Items.Add("SourceLanguage", StringResources.ProjectInformation_SourceLanguage).SubItems[0].Value = Languages.GetDisplayName(project.SourceLanguage.Lcid);

                // Update target languages.
                StringBuilder targetLanguagesValue = new StringBuilder("");
                foreach (Garletor.Core.Globalization.Language language in project.TargetLanguages)
                {
                    // A separator goes before every name but the first, so two languages give
                    // "French, German" with no trailing comma.
                    targetLanguagesValue.Append(targetLanguagesValue.Length == 0 ? "" : ", ");
                    targetLanguagesValue.Append(Languages.GetDisplayName(language.Lcid));
                }
                _listSummary.Items.Add("TargetLanguages", StringResources.ProjectInformation_TargetLanguages).SubItems[0].Value = targetLanguagesValue.ToString();

                // Analysis grid Update

                _analysisDataGrid.Rows.Clear();
                // One running sum per grid column, in the same order as the columns built in
                // InitAnalysisGrid.
                int[] total = new int[9];
                foreach (Garletor.Core.Globalization.Language l in project.TargetLanguages)
                {
                    int r = _analysisDataGrid.Rows.Add();
                    DataGridViewRow row = _analysisDataGrid.Rows[r];
                    // The row tag holds the language Lcid;
                    // _analysisDataGrid_RowHeaderMouseDoubleClick reads it back.
                    row.Tag = l.Lcid;
                    row.HeaderCell.Value = Languages.GetDisplayName(l.Lcid);

                    // One word-count record per target language; its nine values go into the cells
                    // and into the running sums.
                    IWordCountInformation wc = project.GetWordCount(l);

                    row.Cells[0].Value = wc.MatchesContextTm;
                    total[0] += wc.MatchesContextTm;

                    row.Cells[1].Value = wc.Repetitions;
                    total[1] += wc.Repetitions;

                    row.Cells[2].Value = wc.Matches100;
                    total[2] += wc.Matches100;

                    row.Cells[3].Value = wc.MatchesFuzzy1;
                    total[3] += wc.MatchesFuzzy1;

                    row.Cells[4].Value = wc.MatchesFuzzy2;
                    total[4] += wc.MatchesFuzzy2;

                    row.Cells[5].Value = wc.MatchesFuzzy3;
                    total[5] += wc.MatchesFuzzy3;

                    row.Cells[6].Value = wc.MatchesFuzzy4;
                    total[6] += wc.MatchesFuzzy4;

                    row.Cells[7].Value = wc.NoMatches;
                    total[7] += wc.NoMatches;

                    // Total is taken from the record as it is, not summed from the cells before
                    // it.
                    row.Cells[8].Value = wc.Total;
                    total[8] += wc.Total;
                }

                // The summary row is added after every language row, so it is always last.
                int S = _analysisDataGrid.Rows.Add();
                DataGridViewRow Srow = _analysisDataGrid.Rows[S];
                // -1 marks the summary row; the double-click handler acts only on tags greater
                // than 0, so this row opens no report.
                Srow.Tag = -1;
                // The row keeps the font: it is measured and drawn after this method returns.
                Srow.DefaultCellStyle.Font = new Font(_analysisDataGrid.DefaultCellStyle.Font, FontStyle.Bold); // bold
                Srow.HeaderCell.Value = StringResources.WordCountInformation_Total;

                // Copies each running sum into its column; with no target languages the row holds
                // nine zeros.
                for (int i = 0; i < 9; i++)
                {
                    Srow.Cells[i].Value = total[i];
                }

                // Back to all languages for the newly selected project.
                _currentLcid = -1;

                // The chart tables are recomputed in
                // _projectLanguagesComboBoxTarget_SelectedIndexChanged, not in this method.
                _projectLanguagesComboBoxTarget.Project = project;

                _translationMemoryListControl.Project = project;

                // Set before Project and Reload, so the termbase list on this tab is shown
                // read-only.
                _termbaseListControl.Editable = false;
                _termbaseListControl.Project = project;
                _termbaseListControl.Reload();
            }
            catch (Exception ex)
            {
                AppUtil.HandleException(this, ex);
            }
        }

        /// <summary>
        /// Format a date string
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        private static string formatDate(DateTime d)
        {
            if (d == DateTime.MaxValue || d == DateTime.MinValue) return "";
            return d.ToLongDateString();
        }


        /// <summary>
        /// Update the view based on the new filter selected
        /// </summary>
        private void _sideBarControl_SelectionChanged(object sender, EventArgs e)
        {
            _currentFilter = _sideBarControl.SelectedFilter;
            // Saved as the int value of the enum; Init casts it back to ProjectFilter.
            AppUtil.Settings.ProjectsView.SelectedFilter = (int)_currentFilter;
            UpdateDetails();
        }

        /// <summary>
        /// Change data shown on language change display.
        /// </summary>
        private void _targetLanguage_Changed(object sender, EventArgs e)
        {
            // The tag must hold a boxed int Lcid, and the sender must be a ToolStripItem.
            ToolStripItem item = sender as ToolStripItem;
            _currentLcid = (int)item.Tag;

            UpdateProjectTargetLanguageData();
        }

        /// <summary>
        /// Update the project statuses and word counts
        /// </summary>
        private void UpdateProjectTargetLanguageData()
        {
            // With no selection the tables and chart keep their last contents.
            if (this.SelectedProject != null)
            {
                // Clear removes rows only; the columns from InitStatusTable and InitWordCountTable
                // stay.
                _status.Clear();
                _wordcount.Clear();

                // Rows are always inserted at position 0, so the tables end up in reverse workflow
                // order. rowIndex counts down from Length-1 so that each status Guid maps to the
                // row position it ends up in. For example, with three statuses the first one maps
                // to row 2 and the last to row 0. A status whose row is dropped maps to the row of
                // the status that took its place.
                Hashtable statusRows = new Hashtable(this.SelectedProject.Workflow.FileStatuses.Length);
                int rowIndex = this.SelectedProject.Workflow.FileStatuses.Length - 1;
                // True until the first non-automatic status. Example with statuses A and B
                // automatic, C manual and D automatic: A is mapped to 3; B drops A's row, A is
                // remapped to 2 and B mapped to 2; C is mapped to 1; D is mapped to 0. The tables
                // end as D, C, B in rows 0 to 2.
                bool leadingAutomatic = true;
                foreach (IFileStatus fileStatus in this.SelectedProject.Workflow.FileStatuses)
                {
                    if (fileStatus.IsAutomatic)
                    {
                        // Only automatic statuses before the first manual one collapse; each
                        // replaces the row of the one before, so the last of that run keeps the
                        // row.
                        if (leadingAutomatic && _status.Rows.Count > 0)
                        {
                            _status.Rows.RemoveAt(0);
                            _wordcount.Rows.RemoveAt(0);
                            // Only the statuses of the leading run are mapped so far, and their
                            // files now count in this status's row.
                            foreach (object guid in new ArrayList(statusRows.Keys))
                            {
                                statusRows[guid] = rowIndex;
                            }
                        }
                    }
                    else
                    {
                        leadingAutomatic = false;
                    }

                    DataRow row = _status.NewRow();
                    row[StringResources.ProjectInformation_Status] = fileStatus.Name;
                    row[StringResources.ProjectInformation_Count] = 0;
                    _status.Rows.InsertAt(row, 0);

                    row = _wordcount.NewRow();
                    row[StringResources.ProjectInformation_Status] = fileStatus.Name;
                    row[StringResources.ProjectView_Untranslated] = 0;
                    row[StringResources.ProjectView_Translated] = 0;
                    _wordcount.Rows.InsertAt(row, 0);

                    // Every status Guid in the workflow must differ: Hashtable.Add throws on a
                    // repeated key.
                    statusRows.Add(fileStatus.Guid, rowIndex--);
                }

                foreach (Garletor.Core.Globalization.Language l in this.SelectedProject.TargetLanguages)
                {
                    // With -1 files of every target language are added into the same rows.
                    if (_currentLcid == l.Lcid || _currentLcid == -1)
                    {
                        foreach (IProjectFile f in this.SelectedProject.GetProjectFiles(l))
                        {
                            // Translatable files add to the file count and to both word counts;
                            // localizable files add only to the file count, and files of other
                            // roles are skipped.
                            if (f.FileRole == FileRole.Translatable)
                            {
                                ITranslatableFile file = (ITranslatableFile)f;
                                // The file's status must be one of the workflow statuses mapped
                                // above, or the lookup yields null and the int cast fails.
                                int index = (int)statusRows[file.Status.Guid];
                                _status.Rows[index][StringResources.ProjectInformation_Count] = (int)_status.Rows[index][StringResources.ProjectInformation_Count] + 1;
                                _wordcount.Rows[index][StringResources.ProjectView_Untranslated] = (int)_wordcount.Rows[index][StringResources.ProjectView_Untranslated] + file.WordCount.Untranslated;
                                // Translated words are total minus untranslated: a file with 500
                                // words, 120 of them untranslated, adds 120 and 380.
                                _wordcount.Rows[index][StringResources.ProjectView_Translated] = (int)_wordcount.Rows[index][StringResources.ProjectView_Translated] + (file.WordCount.Total - file.WordCount.Untranslated);
                            }
                            else if (f.FileRole == FileRole.Localizable)
                            {
                                ILocalizableFile file = (ILocalizableFile)f;
                                int index = (int)statusRows[file.Status.Guid];
                                _status.Rows[index][StringResources.ProjectInformation_Count] = (int)_status.Rows[index][StringResources.ProjectInformation_Count] + 1;
                            }
                        }
                    }
                }
                // The maxima are sums over all rows, not the largest row. Rows with 3, 5 and 2
                // files give 10, which becomes the X axis RangeMax.
                _maxStatusCount = 0;
                _maxWordCount = 0;
                for (int i = 0; i < _status.Rows.Count; i++)
                {
                    _maxStatusCount += (int)_status.Rows[i][StringResources.ProjectInformation_Count];
                    _maxWordCount += (int)_wordcount.Rows[i][StringResources.ProjectView_Untranslated];
                    _maxWordCount += (int)_wordcount.Rows[i][StringResources.ProjectView_Translated];
                }
                _tmStatus = getTickMarkPercent(_maxStatusCount);
                _tmWordcount = getTickMarkPercent(_maxWordCount);
                // Applies the recomputed tables and axis values under whichever report type is
                // currently chosen.
                _changeReportType(this, EventArgs.Empty);

            }
        }

        /// <summary>
        /// Turns an axis maximum into a tick spacing in percent of the axis: 100 divided by the
        /// maximum, doubled until at least 10. For 40, 2.5 becomes 5 and then 10, a tick every 4
        /// files; for 7 it stays at about 14.3; for 0 or 1 it is 100.
        /// </summary>
        private static double getTickMarkPercent(int _maxValue)
        {
            double tmPercent = 100.0D;
            if (_maxValue > 0)
            {
                tmPercent /= _maxValue;
                while (tmPercent < 10) { tmPercent *= 2; };
            }
            return tmPercent;
        }

        private void _projectLanguagesComboBoxTarget_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The combo's SelectedLCID becomes the language filter; the designer starts it at -1,
            // all languages.
            _currentLcid = _projectLanguagesComboBoxTarget.SelectedLCID;
            UpdateProjectTargetLanguageData();
        }

        /// <summary>
        /// Handles CheckedChanged of both radio buttons and is called after each recount. A switch
        /// raises the event on both buttons, so it can run twice; each run applies the state of
        /// _showFileStatus.
        /// </summary>
        private void _changeReportType(object sender, EventArgs e)
        {
            // The selected combo item's display name goes into the chart title in both modes.
            FlagsComboBox.FlagsComboBoxItem langOption = _projectLanguagesComboBoxTarget.SelectedItem as FlagsComboBox.FlagsComboBoxItem;
            if (_showFileStatus.Checked)
            {
                _ultraChartStatus.DataSource = _status;
                _ultraChartStatus.TitleTop.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, StringResources.ProjectsView_FilesByStatus, langOption.DisplayName);
                // File mode has one value column per row; word mode has two, untranslated and
                // translated, which the tooltip tells apart through ITEM_LABEL.
                _ultraChartStatus.ColorModel.Skin.ApplyRowWise = true;
                _ultraChartStatus.Tooltips.FormatString = "<SERIES_LABEL>: <DATA_VALUE:0>";
                _ultraChartStatus.Axis.X.TickmarkPercentage = _tmStatus;
                // Replaces the fixed range of 60 set in the designer with the total file count.
                _ultraChartStatus.Axis.X.RangeMax = _maxStatusCount;
            }
            else
            {
                _ultraChartStatus.DataSource = _wordcount;
                _ultraChartStatus.TitleTop.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, StringResources.ProjectsView_WordcountsByStatus, langOption.DisplayName);
                _ultraChartStatus.ColorModel.Skin.ApplyRowWise = false;
                _ultraChartStatus.Tooltips.FormatString = "<SERIES_LABEL> [<ITEM_LABEL>]: <DATA_VALUE:0>";

                _ultraChartStatus.Axis.X.TickmarkPercentage = _tmWordcount;
                _ultraChartStatus.Axis.X.RangeMax = this._maxWordCount;
            }
        }
        #endregion

        private void _listSummary_Resize(object sender, EventArgs e)
        {
            // The value column takes the rest of the width less a 4-pixel margin: a list 500 wide
            // gives 500 - 120 - 4 = 376.
            _listSummary.SubItemColumns[0].Width = _listSummary.Width - _listSummary.MainColumn.Width - 4;
        }

        private void _dataListProjects_PermanentSelectedRowsChanged(DataList sender)
        {
            // With no selection or no server connection the detail tabs keep their earlier
            // content.
            if (_dataListProjects.SelectedRows.Count > 0 && ServerManager.IsConnected)
            {
                UpdateProjectDetails();
            }
        }

        #region Status Data Grid events
        /// <summary>
        /// Double-clicking a language row header switches to the reports view and selects a report
        /// for that language.
        /// </summary>
        private void _analysisDataGrid_RowHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (this.SelectedProject == null)
            {
                return;
            }
            // The tag is the row's Lcid, or -1 on the summary row.
            int lcid = (int)_analysisDataGrid.Rows[e.RowIndex].Tag;
            if (lcid > 0)
            {
                // The selected project becomes the current project before the view switch.
                ServerManager.CurrentProject = this.SelectedProject;
                ViewManager.Current.ViewDisplayManager.CurrentViewInfo = ViewManager.Current.GetViewInfo(typeof(Views.Reports.ReportsViewInfo));
                Views.Reports.ReportsView v = ViewManager.Current.ViewDisplayManager.CurrentView as Views.Reports.ReportsView;
                foreach (IAutomaticTask task in this.SelectedProject.AutomaticTasks)
                {
                    foreach (IReport report in task.Reports)
                    {
                        // A report is chosen when its language matches and its task template name
                        // contains "Anal"; break leaves only the inner loop, so a match in a later
                        // task replaces the one set before.
                        if (report.Language.Lcid == lcid && task.TaskTemplate.Name.Contains("Anal"))
                        {
                            v.ActiveReport = report;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Header clicks arrive with index -1: both -1 is the corner cell and selects everything, a
        /// column header selects its column, a row header selects its row, and any other cell is
        /// selected alone.
        /// </summary>
        private void _analysisDataGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                if (e.ColumnIndex == -1)
                {
                    _analysisDataGrid.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    _analysisDataGrid.SelectAll();
                }
                else
                {
                    // DataGridView lets a whole column be selected only in a column selection
                    // mode, so the mode is switched before setting Selected.
                    _analysisDataGrid.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
                    _analysisDataGrid.Columns[e.ColumnIndex].Selected = true;
                }
            }
            else
            {
                if (e.ColumnIndex == -1)
                {
                    // Row header mode lets the whole row be selected, with the language name shown
                    // in its header.
                    _analysisDataGrid.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
                    _analysisDataGrid.Rows[e.RowIndex].Selected = true;
                }
                else
                {
                    // Back to single-cell selection after a column or row selection, so the
                    // clicked cell alone is selected.
                    _analysisDataGrid.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    _analysisDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = true;
                }
            }
        }
        #endregion Status Data Grid events
    }
}
