/*
 * Shows project files or task files as rows in a DataList grid hosted by a WinForms user control.
 * The constructor creates the grid, then Init builds every column, binds each one to a
 * FileListItem property by DataMember and attaches the nested formatters, renderers, editors and
 * sum calculators. Callers assign ProjectFiles or TaskFiles, and the files are wrapped in
 * FileListItem objects by the replaceable factory and kept in _items, the collection the grid is
 * bound to. That collection is either rebuilt or merged in place by Guid, which keeps existing
 * rows. AddDefaultViews needs the columns from Init and installs three saved views. Renderers that
 * need the file behind a row hold this control and call GetProjectFile.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

using Garletor.Core.Globalization;
using Garletor.Desktop.Common;
using Garletor.Filters;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
    public class FileListControl : UserControl
	{
	    /// <summary>
	    /// Builds every FileListItem this control creates, including the auxiliary child rows.
	    /// Callers can replace it through FileListItemFactory before assigning files so rows carry
	    /// their own item type. A replacement only affects items created after it is set.
	    /// </summary>
	    private IFileListItemFactory _fileListItemFactory = new DefaultFileListItemFactory();
		/// <summary>
		/// The grid's DataSource. SetProjectFiles replaces it with a new instance, while
		/// UpdateProjectFiles and UpdateTaskFiles edit the bound instance in place with adds,
		/// removals and slot assignments.
		/// </summary>
		private CollectionWithEvents _items = new CollectionWithEvents();
		#region Member variables for columns
		/// <summary>
		/// Designer container, released by Dispose only when disposing is true.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DataList _list;
		/// <summary>
		/// Copied onto the Editable flag of the type, role and filter definition columns by the
		/// CanEditFileTypeInformation setter.
		/// </summary>
		private bool _canEditFileTypeInformation = false;
		/// <summary>
		/// Chooses, in the ProjectFiles setter, between merging a new array into the existing items
		/// (true) and rebuilding the collection from scratch (false).
		/// </summary>
		private bool _cacheFiles = false;
		/// <summary>
		/// Starts true to match the AuxiliaryFilesChildRowDataProvider that Init installs.
		/// GroupAuxiliaryFiles only swaps the provider when the value actually changes.
		/// </summary>
		private bool _groupAuxiliaryFiles = true;
		private DataListColumn _nameColumn;
		private DataListColumn _actualNameColumn;
		private DataListColumn _statusColumn;
		private DataListColumn _sizeColumn;
		private DataListColumn _wordCountColumn;
		private DataListColumn _untranslatedWordCountColumn;
        private DataListColumn _pathColumn;
        private DataListColumn _typeColumn;
		private DataListColumn _roleColumn;
		/// <summary>
		/// The only column stored with its own subclass type. It is added first to the grid but
		/// starts hidden.
		/// </summary>
		private LcidDataListColumn _lcidColumn;
		private DataListColumn _ownerColumn;
        private DataListColumn _filterDefinitionColumn;
		private DataListColumn _taskFileStatusColumn;
		private CheckBoxDataListColumn _taskFilePurposeColumn;
		private DataListColumn _taskFileErrorMessageColumn;
        private DataListColumn _languagePairColumn;
        private DataListColumn _verificationColumn;
        private DataListColumn _dueDateColumn;
        private DataListColumn _targetFileStatusColumn;
        private DataListColumn _currentProjectPackageDueDateColumn;
        private DataListColumn _currentProjectPackageTargetFileStatusColumn;
        /// <summary>
        /// Constructed with a reference to this control, as several renderers are.
        /// </summary>
        private FileScheduleDataListColumn _scheduleColumn;
        private DataListColumn _importedProjectPackageColumn;
        private DataListColumn _createdProjectPackageColumn;
        
		#endregion

        /// <summary>
        /// Returned by the UniqueName getter and also pushed to the grid by the setter.
        /// </summary>
        private string _uniqueName;

		#region Initialization
		/// <summary>
		/// Releases the designer components only on explicit disposal, then lets the base class
		/// tear down the window and child controls such as the grid.
		/// </summary>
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

		/// <summary>
		/// Creates the grid, applies layout resources, adds it as the only child control and hooks
		/// Resize. Init runs afterwards and overwrites some of these settings, such as
		/// ShouldDrawFocusRectangle and EditAction.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileListControl));
			Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer defaultTrailingColumnRenderer2 = new Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer();
			this._list = new DataList();
			this.SuspendLayout();
			// 
			// _list
			// 
			this._list.BackColor = System.Drawing.Color.White;
			this._list.CanManageViews = false;
			resources.ApplyResources(this._list, "_list");
			this._list.EditAction = Garletor.Desktop.Common.EditAction.CustomClick;
			this._list.GridLines = false;
			this._list.GridLinesColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
			this._list.HoldPopupUntilPermanentSelectionChange = false;
			this._list.Name = "_list";
			this._list.ShouldDrawFocusRectangle = true;
			this._list.ShowFilterControl = false;
			this._list.ShowHeader = true;
			this._list.StatusMessenger = null;
			defaultTrailingColumnRenderer2.Flat = false;
			this._list.TrailingColumnRenderer = defaultTrailingColumnRenderer2;
			// 
			// FileListControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._list);
			this.Name = "FileListControl";
			this.Resize += new System.EventHandler(this.FileListControl_Resize);
			this.ResumeLayout(false);

		}
		#endregion

		public FileListControl()
		{
			// Must come first, because Init configures _list and that field is only assigned
			// inside InitializeComponent.
			InitializeComponent();
			Init();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}

		/// <summary>
		/// Creates each column, sets its data member, data type, header text and behaviour, then
		/// adds the columns to the grid in one AddRange call. The task file status, purpose and
		/// error message columns and the language pair column are created but not added, so they
		/// appear only if a caller adds them through their public properties. Sorting defaults to
		/// the hidden Name column.
		/// </summary>
		private void Init()
		{
			_list.CanFilter = true;
			_list.HeaderHeight = 29;
			_list.ShouldDrawFocusRectangle = false;

			// This column stays hidden but is still the grid's default sort column, which is set
			// at the end of Init.
			_nameColumn = new DataListColumn();
			_nameColumn.DataMember = "Name";
			_nameColumn.DataType = typeof(string);
			_nameColumn.Name = StringResources.FileListControl_NameColumn;
			_nameColumn.Width = 200;
			_nameColumn.Filterable = true;
			_nameColumn.Groupable = false;
			_nameColumn.Visible = false;

			_actualNameColumn = new DataListColumn();
			_actualNameColumn.DataMember = "ActualName";
			_actualNameColumn.DataType = typeof(string);
			_actualNameColumn.Name = StringResources.FileListControl_ActualNameColumn;
            _actualNameColumn.Width = 200;
			_actualNameColumn.Filterable = true;
			_actualNameColumn.Groupable = false;
			// FileImageProvider picks the icon from the row's ActualName, not from the cell value.
			_actualNameColumn.CellRenderer.ImageProvider = new FileImageProvider();

			_statusColumn = new DataListColumn();
			_statusColumn.DataMember = "Status";
			_statusColumn.DataType = typeof(string);
			_statusColumn.Name = StringResources.FileListControl_StatusColumn;
			_statusColumn.Width = 90;
			_statusColumn.Filterable = true;
			_statusColumn.Groupable = true;
            // One instance acts as both formatter and comparer, so the displayed text and the sort
            // order both come from the status Name.
            FileStatusDataUtil statusDataUtil = new FileStatusDataUtil();
			_statusColumn.DefaultCellRenderer.DataFormatter = statusDataUtil;
            _statusColumn.Comparer = statusDataUtil;
            // Filter entries are built from the formatted text, so the row filter offers status
            // names rather than raw objects.
            _statusColumn.RowFilterData.UseDisplayText = true;
            _statusColumn.CellEditor = new FileStatusCellEditor();
            // An editor is attached, but the column stays read-only until a caller sets Editable
            // on StatusColumn.
            _statusColumn.Editable = false;
            _statusColumn.AlwaysShowToolTip = true;

			_sizeColumn = new DataListColumn();
			_sizeColumn.DataMember = "Size";
			_sizeColumn.DataType = typeof(string);
			_sizeColumn.Name = StringResources.FileListControl_SizeColumn;
			_sizeColumn.Width = 60;
			_sizeColumn.Filterable = true;
			_sizeColumn.Groupable = false;
			// The bound size is shown through FileSizeFormatter. The totals come from
			// FileSizeSumCalculator, which converts the summed value with Convert.ToInt64 before
			// formatting it.
			_sizeColumn.CellRenderer.DataFormatter = new FileSizeFormatter();
			_sizeColumn.CellRenderer.TextAlign = CellAlignment.BottomRight;
			_sizeColumn.RowFilterData.UseDisplayText = true;
			_sizeColumn.SumCalculator = new FileSizeSumCalculator();

			_wordCountColumn = new DataListColumn();
			_wordCountColumn.DataMember = "WordCount";
			_wordCountColumn.DataType = typeof(int);
			_wordCountColumn.Name = StringResources.FileListControl_WordCountColumn;
			_wordCountColumn.Width = 60;
			_wordCountColumn.Filterable = true;
            _wordCountColumn.Groupable = false;
			_wordCountColumn.CellRenderer.DataFormatter = new WordCountDataFormatter();
			// Turns on totals. The casts below rely on SumCalculator still being a
			// DefaultSumCalculator, and UpdateWordcountColumnNames later rewrites these same
			// formats when the source language counts characters.
			_wordCountColumn.Summable = true;
			((DataListColumn.DefaultSumCalculator)_wordCountColumn.SumCalculator).SumFormat = StringResources.FileListControl_WordCountColumn_SumFormat;
			((DataListColumn.DefaultSumCalculator)_wordCountColumn.SumCalculator).PartialSumFormat = StringResources.FileListControl_WordCountColumn_PartialSumFormat;
			_wordCountColumn.CellRenderer.TextAlign = CellAlignment.BottomRight;

			_untranslatedWordCountColumn = new DataListColumn();
			_untranslatedWordCountColumn.DataMember = "UntranslatedWordCount";
			_untranslatedWordCountColumn.DataType = typeof(int);
			_untranslatedWordCountColumn.Name = StringResources.FileListControl_UntranslatedWordCountColumn;
			_untranslatedWordCountColumn.Width = 60;
			_untranslatedWordCountColumn.Filterable = true;
			_untranslatedWordCountColumn.Groupable = false;
			// Replaces the whole renderer, so source language files show a fixed label instead of
			// a number. The right alignment is set in the renderer's constructor.
			_untranslatedWordCountColumn.CellRenderer = new UntranslatedWordCountCellRenderer();
			_untranslatedWordCountColumn.Summable = true;
			((DataListColumn.DefaultSumCalculator)_untranslatedWordCountColumn.SumCalculator).SumFormat = StringResources.FileListControl_UntranslatedWordCountColumn_SumFormat;
			((DataListColumn.DefaultSumCalculator)_untranslatedWordCountColumn.SumCalculator).PartialSumFormat = StringResources.FileListControl_UntranslatedWordCountColumn_PartialSumFormat;

			_pathColumn = new DataListColumn();
			_pathColumn.DataMember = "Path";
			_pathColumn.DataType = typeof(string);
			_pathColumn.Name = StringResources.FileListControl_PathColumn;
			_pathColumn.Width = 110;
			_pathColumn.Filterable = true;
			_pathColumn.Groupable = true;

            // The FileTypeDataListColumn constructor already sets the data member, header, width,
            // formatter and filter options, so only the data type, resource assembly and editor
            // are set here.
            _typeColumn = new FileTypeDataListColumn();
			_typeColumn.DataType = typeof(FileType);
			// Filter text lookups use the assembly that defines FileTypeDataFormatter, which is
			// the assembly holding FileListControl.
			_typeColumn.RowFilterData.ResourcesAssembly = typeof(FileTypeDataFormatter).Assembly;
			_typeColumn.CellEditor = new FileTypeCellEditor();

			_roleColumn = new FileRoleDataListColumn();
			_roleColumn.DataType = typeof(FileRole);
			_roleColumn.RowFilterData.ResourcesAssembly = typeof(FileTypeDataFormatter).Assembly;
			_roleColumn.CellEditor = new FileRoleCellEditor();

			// Hidden and not filterable, but groupable. It is the first column in AddRange.
			_lcidColumn = new LcidDataListColumn();
			_lcidColumn.DataType = typeof(int);
			_lcidColumn.RowFilterData.UseDisplayText = true;
			_lcidColumn.RowFilterData.ShowOperators = false;
			_lcidColumn.Name = StringResources.FileListControl_LcidColumn;
			_lcidColumn.Filterable = false;
			_lcidColumn.Groupable = true;
			_lcidColumn.Visible = false;

			_ownerColumn = new DataListColumn();
			_ownerColumn.DataMember = "CheckedOutTo";
			_ownerColumn.DataType = typeof(string);
			_ownerColumn.Name = StringResources.FileListControl_OwnerColumn;
			_ownerColumn.Width = 100;
			_ownerColumn.Filterable = true;
			_ownerColumn.Groupable = true;
		    _ownerColumn.RowFilterData.UseDisplayText = true;
            // The renderer gets this control so it can reach the IProjectFile behind a row through
            // GetProjectFile.
            _ownerColumn.CellRenderer = new FileOwnerCellRenderer(this);

            _filterDefinitionColumn = new FilterDefinitionDataListColumn();
            _filterDefinitionColumn.DataType = typeof (IFileTypeInformation);
		    _filterDefinitionColumn.Filterable = true;
		    _filterDefinitionColumn.RowFilterData.UseDisplayText = true;
            // Adds a filter choice for files with no filter definition, shown with the formatter's
            // not-set text.
            _filterDefinitionColumn.RowFilterData.IncludeNotSetValue = true;
		    _filterDefinitionColumn.DefaultCellRenderer.DataFormatter = new FileTypeInformationDataFormatter();
            _filterDefinitionColumn.CellEditor = new FileTypeInformationCellEditor();

			_taskFileStatusColumn = new DataListColumn();
			_taskFileStatusColumn.DataType = typeof(bool);
			_taskFileStatusColumn.DataMember = "TaskFileFailed";
			_taskFileStatusColumn.Name = StringResources.FileListControl_TaskFileStatusColumn;
			_taskFileStatusColumn.Width = 18;
			_taskFileStatusColumn.Groupable = false;
			_taskFileStatusColumn.Filterable = false;
			// This renderer draws only an image, because it sets ShowText to false. Its text
			// follows the same failed, not processed and processed order as the image.
			_taskFileStatusColumn.CellRenderer = new TaskFileStatusCellRenderer();

			_taskFilePurposeColumn = new CheckBoxDataListColumn();
			_taskFilePurposeColumn.DataType = typeof(FilePurpose);
			_taskFilePurposeColumn.DataMember = "TaskFilePurpose";
			_taskFilePurposeColumn.Name = StringResources.FileListControl_TaskFilePurposeColumn;
			_taskFilePurposeColumn.Width = 18;
			_taskFilePurposeColumn.Groupable = false;
            _taskFilePurposeColumn.Filterable = false;
			// A checked box stands for Reference and an unchecked one for Translation. Editable is
			// false, so the column only displays the purpose.
			_taskFilePurposeColumn.CheckedValue = FilePurpose.Reference;
			_taskFilePurposeColumn.UnCheckedValue = FilePurpose.Translation;
            _taskFilePurposeColumn.Editable = false;
            _taskFilePurposeColumn.RowFilterData.ResourcesAssembly = typeof(FileTypeDataFormatter).Assembly;

			_taskFileErrorMessageColumn = new DataListColumn();
			_taskFileErrorMessageColumn.DataType = typeof(string);
			_taskFileErrorMessageColumn.DataMember = "TaskFileErrorMessage";
			_taskFileErrorMessageColumn.Name = StringResources.FileListControl_TaskFileResultColumn;
			_taskFileErrorMessageColumn.Filterable = false;
			_taskFileErrorMessageColumn.Groupable = false;

            _languagePairColumn = new DataListColumn();
            _languagePairColumn.DataMember = "LanguagePair";
		    _languagePairColumn.DataType = typeof (string);
            _languagePairColumn.Name = StringResources.FileListControl_LanguagePair;
            // The renderer draws flags and casts the cell value to LanguagePair.
            _languagePairColumn.CellRenderer = new LanguagePairCellRenderer();
            _languagePairColumn.Filterable = false;
            _languagePairColumn.Groupable = true;

            _verificationColumn = new DataListColumn();
            _verificationColumn.DataMember = "VerificationReport";
            _verificationColumn.DataType = typeof(string);
            _verificationColumn.Name = StringResources.FileListControl_Verification;
            _verificationColumn.Groupable = true;
            _verificationColumn.Filterable = true;
            _verificationColumn.RowFilterData.UseDisplayText = true;
            _verificationColumn.CellRenderer = new VerificationCellRenderer();

            _dueDateColumn = new DataListColumn();
            _dueDateColumn.DataMember = "DueDate";
		    _dueDateColumn.DataType = typeof (DateTime);
            _dueDateColumn.Name = StringResources.FileListControl_DueDate;
            _dueDateColumn.Filterable = true;
            _dueDateColumn.Groupable = false;
            // The renderer ignores the cell value and reads DueDate from the row's project file.
            _dueDateColumn.CellRenderer = new FileDueDateCellRenderer(this);

            _targetFileStatusColumn = new DataListColumn();
            _targetFileStatusColumn.DataMember = "TargetFileStatus";
		    _targetFileStatusColumn.DataType = typeof (string);
            _targetFileStatusColumn.Name = StringResources.ProjectListControl_ExpectedFileStatus_Name;
            _targetFileStatusColumn.Groupable = true;
            _targetFileStatusColumn.Filterable = true;
            _targetFileStatusColumn.RowFilterData.UseDisplayText = true;
            // TargetFileStatusFormatter shows a fixed not-set text for null and casts any other
            // value to IFileStatus.
            _targetFileStatusColumn.DefaultCellRenderer.DataFormatter = new TargetFileStatusFormatter();

            _currentProjectPackageDueDateColumn = new DataListColumn();
            _currentProjectPackageDueDateColumn.DataMember = "CurrentProjectPackageDueDate";
            _currentProjectPackageDueDateColumn.DataType = typeof(DateTime);
            _currentProjectPackageDueDateColumn.Name = StringResources.FileListControl_CurrentProjectPackageDueDate;
            _currentProjectPackageDueDateColumn.Groupable = true;
            _currentProjectPackageDueDateColumn.Filterable = true;
            // Like the due date column, the renderer reads from the project file rather than the
            // cell value, and source files show not set.
            _currentProjectPackageDueDateColumn.CellRenderer = new FilePackageDueDateCellRenderer(this);

            _currentProjectPackageTargetFileStatusColumn = new DataListColumn();
            _currentProjectPackageTargetFileStatusColumn.DataMember = "CurrentProjectPackageTargetFileStatus";
            _currentProjectPackageTargetFileStatusColumn.DataType = typeof(string);
            _currentProjectPackageTargetFileStatusColumn.Name = StringResources.FileListControl_CurrentProjectPackageTargetFileStatus_Name;
            _currentProjectPackageTargetFileStatusColumn.Groupable = true;
            _currentProjectPackageTargetFileStatusColumn.Filterable = true;
            _currentProjectPackageTargetFileStatusColumn.RowFilterData.UseDisplayText = true;
            _currentProjectPackageTargetFileStatusColumn.CellRenderer = new PackageTargetFileStatusCellRenderer(this);

            // Width 340 makes this the widest column.
            _scheduleColumn = new FileScheduleDataListColumn(this);
            _scheduleColumn.Filterable = false;
		    _scheduleColumn.Groupable = false;
            _scheduleColumn.Width = 340;

            _importedProjectPackageColumn = new DataListColumn();
            _importedProjectPackageColumn.Name = StringResources.FileListControl_ImportedProjectPackageColumn;
            _importedProjectPackageColumn.DataMember = "ImportedProjectPackage";
            _importedProjectPackageColumn.Groupable = true;
            _importedProjectPackageColumn.Filterable = true;
            _importedProjectPackageColumn.DataType = typeof(string);
            _importedProjectPackageColumn.RowFilterData.UseDisplayText = true;
            // Both package columns use a provider that compares the cell text with the localized
            // none text to decide whether to draw the package icon.
            _importedProjectPackageColumn.DefaultCellRenderer.ImageProvider = new ProjectPackageImageProvider();

            _createdProjectPackageColumn = new DataListColumn();
            _createdProjectPackageColumn.Name = StringResources.FileListControl_CreatedProjectPackageColumn;
            _createdProjectPackageColumn.DataMember = "CreatedProjectPackage";
            _createdProjectPackageColumn.Groupable = true;
            _createdProjectPackageColumn.Filterable = true;
            _createdProjectPackageColumn.DataType = typeof(string);
            _createdProjectPackageColumn.RowFilterData.UseDisplayText = true;
            _createdProjectPackageColumn.DefaultCellRenderer.ImageProvider = new ProjectPackageImageProvider();

			// This order is the grid's layout when no saved view is active. AddDefaultViews gives
			// each of its views its own column order.
			_list.Columns.AddRange(new DataListColumn[] {
														   _lcidColumn,
														   _actualNameColumn,
														   _statusColumn,
                                                           _dueDateColumn,
                                                           _targetFileStatusColumn,
														   _wordCountColumn,
														   _untranslatedWordCountColumn,
                                                           _verificationColumn,
														   _sizeColumn,
														   _ownerColumn,
													       _createdProjectPackageColumn,
													       _currentProjectPackageDueDateColumn,
													       _currentProjectPackageTargetFileStatusColumn,
													       _importedProjectPackageColumn,
														   _typeColumn,
														   _roleColumn,
														   _filterDefinitionColumn,
														   _pathColumn,
														   _nameColumn,
                                                           _scheduleColumn
													   });
			_list.SortColumn = _nameColumn;
			// The status messenger and both sum formats are set after the columns are in place.
			_list.StatusMessenger = AppUtil.StatusMessenger;
			_list.SumFormat = ResourceHelper.GetString("FileListControl.SumFormat");
			_list.NoSelectionSumFormat = ResourceHelper.GetString("FileListControl.NoSelectionSumFormat");

			// Lets rows with a translatable file expand into child rows for their auxiliary files.
			// This matches the initial true value of _groupAuxiliaryFiles.
			_list.ChildRowDataProvider = new AuxiliaryFilesChildRowDataProvider(this);
            // Editing starts on double click, replacing the CustomClick value set in
            // InitializeComponent.
            _list.EditAction = EditAction.DoubleClick;
		}

		/// <summary>
		/// The column properties expose the column instances so callers can change visibility or
		/// editability or add the columns the grid does not hold. AddDefaultViews and
		/// CanEditFileTypeInformation go through these properties.
		/// </summary>
		public DataListColumn NameColumn
		{
			get { return _nameColumn; }
		}

		public DataListColumn ActualNameColumn
		{
			get { return _actualNameColumn; }
		}

		public DataListColumn StatusColumn
		{
			get { return _statusColumn; }
		}

		public DataListColumn SizeColumn
		{
			get { return _sizeColumn; }
		}

		public DataListColumn WordCountColumn
		{
			get { return _wordCountColumn; }
		}

		public DataListColumn UntranslatedWordCountColumn
		{
			get { return _untranslatedWordCountColumn; }
		}

		public DataListColumn PathColumn
		{
			get { return _pathColumn; }
		}

		public DataListColumn TypeColumn
		{
			get { return _typeColumn; }
		}

		public DataListColumn LcidColumn
		{
			get { return _lcidColumn; }
		}

		public DataListColumn RoleColumn
		{
			get { return _roleColumn; }
		}

		public DataListColumn OwnerColumn
		{
			get { return _ownerColumn; }
		}

        public DataListColumn FilterDefinitionColumn
        {
            get { return _filterDefinitionColumn; }
        }

		public DataListColumn TaskFileStatusColumn
		{
			get { return _taskFileStatusColumn; }
		}

		public DataListColumn TaskFileErrorMessageColumn
		{
			get { return _taskFileErrorMessageColumn; }
		}

		public DataListColumn TaskFilePurposeColumn
		{
			get { return _taskFilePurposeColumn; }
		}

        public DataListColumn LanguagePairColumn
        {
            get { return _languagePairColumn; }
        }

        public DataListColumn DueDateColumn
        {
            get { return _dueDateColumn; }
        }
        
        public DataListColumn VerificationColumn
        {
            get { return _verificationColumn; }
        }

        public FileScheduleDataListColumn ScheduleColumn
        {
            get { return _scheduleColumn; }
        }

        public DataListColumn TargetFileStatusColumn
        {
            get { return _targetFileStatusColumn; }
        }

        public DataListColumn CurrentProjectPackageDueDateColumn
        {
            get { return _currentProjectPackageDueDateColumn; }
        }

        public DataListColumn CurrentProjectPackageTargetFileStatusColumn
        {
            get { return _currentProjectPackageTargetFileStatusColumn; }
        }

        public DataListColumn ImportedProjectPackageColumn
        {
            get { return _importedProjectPackageColumn; }
        }

        public DataListColumn CreatedProjectPackageColumn
        {
            get { return _createdProjectPackageColumn; }
        }

        /// <summary>
        /// Hidden from the property grid and never serialized by the designer, so the factory can
        /// only be replaced in code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IFileListItemFactory FileListItemFactory
        {
            get { return _fileListItemFactory; }
            set { _fileListItemFactory = value; }
        }

		/// <summary>
		/// Makes sure the grid has a view collection. If it holds fewer than three views, all of
		/// them (0, 1 or 2) are thrown away and replaced by three new ones: project manager
		/// schedule, translator schedule and details. If it holds three or more, the saved layouts
		/// are kept and only the first three are renamed to the current localized names. In both
		/// cases the last column is then stretched.
		/// </summary>
		public void AddDefaultViews()
		{
			_list.CreateUIStateCollection();
			DataList.UIStateCollection uiStates = _list.GetUIStateCollection();

			if (uiStates.UIStates.Count < 3)
			{
				DataList.UIStateCollection newUIStates = new DataList.UIStateCollection();

				// The project manager view lists all twenty columns and sorts by ActualName.
				DataList.UIState projectManagerView = new DataList.UIState(
                    StringResources.FileListControl_PjmScheduleView,
                    new DataListColumn[] { ActualNameColumn, OwnerColumn, StatusColumn, CurrentProjectPackageTargetFileStatusColumn, CurrentProjectPackageDueDateColumn, CreatedProjectPackageColumn, LcidColumn, DueDateColumn, TargetFileStatusColumn, ImportedProjectPackageColumn, WordCountColumn, UntranslatedWordCountColumn, VerificationColumn, SizeColumn, TypeColumn, RoleColumn, FilterDefinitionColumn, PathColumn, NameColumn, ScheduleColumn },
                    ActualNameColumn,
					null);

				projectManagerView.SortOrder = SortOrder.Ascending;

				// Hides positions 6 to 18, thirteen columns, which with the array above is Lcid
				// through Name. ActualName, Owner, Status, package target status, package due
				// date, created package and the schedule column stay visible.
				for(int i = 6; i < 19; i++)
				{
                    ((DataList.UIState.ColumnState)projectManagerView.Columns[i]).Visible = false;
				}

				newUIStates.Add(projectManagerView);

				DataList.UIState translationView = new DataList.UIState(
				    StringResources.FileListControl_TranslatorScheduleView,
                    new DataListColumn[] {
							   ActualNameColumn,
                               StatusColumn,
                               ImportedProjectPackageColumn,
                               TargetFileStatusColumn,
                               DueDateColumn,
                               UntranslatedWordCountColumn,
                               LcidColumn,
                               WordCountColumn,
                               VerificationColumn,
                               SizeColumn,
                               OwnerColumn,
                               CreatedProjectPackageColumn,
                               CurrentProjectPackageDueDateColumn,
                               CurrentProjectPackageTargetFileStatusColumn,
                               TypeColumn,
                               RoleColumn,
                               FilterDefinitionColumn,
                               PathColumn,
                               NameColumn,
                               ScheduleColumn
						   },
                    ActualNameColumn,
					null);

				translationView.SortOrder = SortOrder.Ascending;

                // Same range as the project manager view. Here the visible columns are ActualName,
                // Status, imported package, target status, due date, untranslated count and the
                // schedule column.
                for (int i = 6; i < 19; i++)
				{
                    ((DataList.UIState.ColumnState)translationView.Columns[i]).Visible = false;
				}

				newUIStates.Add(translationView);

				// Twelve columns, none of them hidden, sorted in descending order unlike the two
				// schedule views.
				DataList.UIState detailsView = new DataList.UIState(
				    StringResources.FileListControl_DetailsView,
                    new DataListColumn[] {
                                LcidColumn,
							   ActualNameColumn,
							   StatusColumn,
							   WordCountColumn,
							   UntranslatedWordCountColumn,
							   VerificationColumn,
							   SizeColumn,
							   TypeColumn,
							   RoleColumn,
							   FilterDefinitionColumn,
							   PathColumn,
							   NameColumn
						   },
                    ActualNameColumn,
					null);

				detailsView.SortOrder = SortOrder.Descending;

				newUIStates.Add(detailsView);

				// The new collection has to be installed first, because SetActiveState looks the
				// view up by name in the collection the grid currently holds.
				_list.SetUIStateCollection(newUIStates);

                // Make translationview default if not licensed for ProjectManager.
			    if (Licensing.HasFeature(LicensedFeature.ProjectManager))
			    {
				    _list.GetUIStateCollection().SetActiveState(_list, projectManagerView.Name, false);
				}
			    else
			    {
				    _list.GetUIStateCollection().SetActiveState(_list, translationView.Name, false);
				}
			}
			else
			{
				((DataList.UIState)_list.GetUIStateCollection().UIStates[0]).Name = StringResources.FileListControl_PjmScheduleView;
				((DataList.UIState)_list.GetUIStateCollection().UIStates[1]).Name = StringResources.FileListControl_TranslatorScheduleView;
				((DataList.UIState)_list.GetUIStateCollection().UIStates[2]).Name = StringResources.FileListControl_DetailsView;
			}

			// Runs in both branches, so the last column fills the remaining width whether the
			// views are new or kept.
			_list.StretchLastColumn = true;
		}

		public bool CanEditFileTypeInformation
		{
			get { return _canEditFileTypeInformation; }
			// The flag only reaches the columns through this setter. Changing Editable on those
			// columns directly leaves the field out of step.
			set
			{
				_canEditFileTypeInformation = value;
				TypeColumn.Editable = _canEditFileTypeInformation;
				RoleColumn.Editable = _canEditFileTypeInformation;
				FilterDefinitionColumn.Editable = _canEditFileTypeInformation;
			}
		}

		public bool GroupAuxiliaryFiles
		{
			get { return _groupAuxiliaryFiles; }
			// Setting false removes the child row provider so rows no longer expand. Setting true
			// installs a fresh provider bound to this control. Assigning the current value does
			// nothing.
			set
			{
				if (_groupAuxiliaryFiles != value)
				{
					_groupAuxiliaryFiles = value;
					_list.ChildRowDataProvider = _groupAuxiliaryFiles ? new AuxiliaryFilesChildRowDataProvider(this) : null;
				}
			}
		}

		public bool UseCharacterCounts
		{
			// Write-only. It swaps only the two header texts between resource keys and leaves the
			// sum formats alone. UpdateWordcountColumnNames runs on every project file assignment
			// with at least one item and can overwrite these names based on the first file's
			// source language.
			set
			{
                WordCountColumn.Name = value ? ResourceHelper.GetString("FileListControl.WordCountColumn.Characters") : ResourceHelper.GetString("FileListControl.WordCountColumn");
                UntranslatedWordCountColumn.Name = value ? ResourceHelper.GetString("FileListControl.UntranslatedWordCountColumn.Characters") : ResourceHelper.GetString("FileListControl.UntranslatedWordCountColumn");
			}
		}

		/// <summary>
		/// When set to true, will cache all ProjectFile and TaskFile instances in memory for faster loading.
		/// WARNING: Do not set this to true unless you are sure no other code will ever modify any object in
		/// the ProjectFile or TaskFile graph. If this happens, your data will be inconsistent and will cause
		/// unknown errors.
		/// </summary>
		[DefaultValue(false)]
		public bool CacheFiles
		{
			get { return _cacheFiles; }
			set { _cacheFiles = value; }
		}

		public DataList List
		{
			get { return _list; }
		}

		public IProjectFile[] ProjectFiles
		{
			get
			{
				// Builds a new array in collection order, casting each item to FileListItem. An
				// empty list gives an empty array.
				IProjectFile[] projectFiles = new IProjectFile[_items.Count];
				for(int i = 0; i < _items.Count; i++)
				{
					projectFiles[i] = ((FileListItem)_items[i]).ProjectFile;
				}
				return projectFiles;
			}
			set
			{
				// With caching on, the grid is bound to _items once and later arrays are merged by
				// Guid. With caching off, the whole collection is rebuilt and rebound.
				if (_cacheFiles)
				{
					if (_list.DataSource == null)
					{
						// Binding only happens the first time. Later merges change the already
						// bound collection in place.
						_list.DataSource = _items;
					}
					UpdateProjectFiles(value);
				}
				else
				{
					SetProjectFiles(value);
				}
			}
		}

        public ITaskFile[] TaskFiles
		{
			get
			{
                // Throws InvalidOperationException at the first item without a task file, so a
                // list filled through ProjectFiles cannot be read here.
                var tasksFiles = new ITaskFile[_items.Count];

				for(int i = 0; i < _items.Count; i++)
				{
					var fileListItem = (FileListItem) _items[i];
					if (fileListItem.TaskFile == null)
					{
						throw new InvalidOperationException("This list does not contain task files.");
					}
					tasksFiles[i] = fileListItem.TaskFile;
				}
				return tasksFiles;
			}
			set
			{
				// Task files always take the merge path, whatever CacheFiles is set to.
				if (_list.DataSource == null)
				{
					_list.DataSource = _items;
				}
				UpdateTaskFiles(value);
			}
		}

		public IProjectFile[] SelectedProjectFiles
		{
			get
			{
				// Returns the selected items in whatever order the grid gives them, and an empty
				// array when nothing is selected.
				FileListItem[] selectedItems = (FileListItem[])_list.GetSelectedObjects(typeof(FileListItem));
				IProjectFile[] projectFiles = new IProjectFile[selectedItems.Length];
				for(int i = 0; i < selectedItems.Length; i++)
				{
					projectFiles[i] = selectedItems[i].ProjectFile;
				}
				return projectFiles;
			}
		}

        public FileListItem[] SelectedFileListItems
        {
            get { return (FileListItem[]) _list.GetSelectedObjects(typeof (FileListItem)); }
        }
        
		public IProjectFile[] CheckedProjectFiles
		{
			get
			{
				List<IProjectFile> projectFiles = new List<IProjectFile>();

				// Walks every grid row and keeps those with a ticked check box, so the result
				// follows the grid's row order.
				foreach (DataListRow row in _list.Rows)
				{
					if (row.Checked)
					{
						projectFiles.Add(((FileListItem) row.DataObject.Obj).ProjectFile);
					}
				}

				return projectFiles.ToArray();
			}
		}

		public ITaskFile[] SelectedTaskFiles
		{
            get
            {
                // Behaves like the TaskFiles getter and throws as soon as a selected item carries
                // no task file.
                var selectedItems = (FileListItem[])_list.GetSelectedObjects(typeof(FileListItem));
                var taskFiles = new ITaskFile[selectedItems.Length];
                for (int i = 0; i < selectedItems.Length; i++)
                {
                    var fileListItem = selectedItems[i];
                    if (fileListItem.TaskFile == null)
                    {
                        throw new InvalidOperationException("This list does not contain task files.");
                    }
                    taskFiles[i] = fileListItem.TaskFile;
                }
                return taskFiles;
            } 
		}

		/// <summary>
		/// Used in multiple embedding - usually the HostControl name 
		/// </summary>
		public string UniqueName
		{
			get { return _uniqueName; }
			set 
			{
				      // The name is stored here and also copied to the grid. The getter returns
				      // only the stored field.
				      _uniqueName = value;
					 _list.UniqueName = _uniqueName;
			}
		}

		/// <summary>
		/// Wraps a project file or a task file in a plain FileListItem. The overload is chosen by
		/// the compile-time type of the argument.
		/// </summary>
		private class DefaultFileListItemFactory : IFileListItemFactory
		{
		    public FileListItem CreateFileListItem(IProjectFile projectFile)
		    {
		        return new FileListItem(projectFile);
		    }

			public FileListItem CreateFileListItem(ITaskFile taskFile)
			{
				return new FileListItem(taskFile);
			}
		}

        public IProjectFile GetProjectFile(DataListRow row)
        {
            // Casts the row's data object to FileListItem, so a row holding any other object
            // throws InvalidCastException. The due date, package and owner renderers use this to
            // reach the file behind a row.
            return ((FileListItem) row.DataObject.Obj).ProjectFile;
        }

		#region Project Files
		/// <summary>
		/// Builds a new collection and rebinds the grid, so every earlier item object is dropped,
		/// even for unchanged files. Duplicate files in the array become separate rows here, unlike
		/// in the merge path.
		/// </summary>
		private void SetProjectFiles(IProjectFile[] projectFiles)
		{
			_items = new CollectionWithEvents();
			foreach(IProjectFile projectFile in projectFiles)
			{
				_items.Add(FileListItemFactory.CreateFileListItem(projectFile));
			}

			_list.DataSource = _items;
            UpdateWordcountColumnNames();
		}

		/// <summary>
		/// Merges by Guid. For example, with existing items A, B, C and the array B, C', D: A is
		/// removed, B and C get the new file objects in their current slots, and D is appended,
		/// giving B, C', D. Existing order is kept and new files go to the end.
		/// </summary>
		private void UpdateProjectFiles(IProjectFile[] projectFiles)
		{
			// Create a dictionary of the given project files indexed by guid.
			Dictionary<Guid, IProjectFile> projectFileDic = CreateProjectFileDictionary(projectFiles);

			// Loop through all existing items in this list.
			for(int i = 0; i < _items.Count; i++)
			{
				FileListItem item = (FileListItem) _items[i];
			    IProjectFile projectFile;

			    // Try to find the item in the given project files, if it's not there then it has been deleted
				// and we remove it from this list.
                if (!_cacheFiles || !projectFileDic.TryGetValue(item.Guid, out projectFile))
				{
					_items.RemoveAt(i);
					// RemoveAt shifts the following items down by one. Stepping back makes sure
					// the item that moved into this slot is still checked.
					i--;
					continue;
				}

				// Update the item in the list.
				item.ProjectFile = projectFile;
				_items[i] = item;
				// Removing the matched Guid leaves only unmatched files for the append loop. A
				// second existing item with the same Guid then fails the lookup and is removed.
				projectFileDic.Remove(projectFile.Guid);
			}

			// Loop through remaining project files and add them to the list.
			foreach (IProjectFile projectFile in projectFileDic.Values)
			{
				_items.Add(FileListItemFactory.CreateFileListItem(projectFile));
			}

			// Header names are refreshed after the merge, based on whichever item now sits first.
			UpdateWordcountColumnNames();
		}

		/// <summary>
		/// Decides from the source language of the first item's project only. With no items the
		/// current names and formats stay as they are.
		/// </summary>
		private void UpdateWordcountColumnNames()
		{
			if (_items.Count > 0)
			{
				if (((FileListItem)_items[0]).ProjectFile.Project.SourceLanguage.UsesCharacterCounts())
				{
					WordCountColumn.Name = StringResources.FileListControl_WordCountColumn_Characters;
                    ((DataListColumn.DefaultSumCalculator)WordCountColumn.SumCalculator).SumFormat = StringResources.FileListControl_WordCountColumn_Characters_SumFormat;
                    ((DataListColumn.DefaultSumCalculator)WordCountColumn.SumCalculator).PartialSumFormat = StringResources.FileListControl_WordCountColumn_Characters_PartialSumFormat;
                    UntranslatedWordCountColumn.Name = StringResources.FileListControl_UntranslatedWordCountColumn_Characters;
				}
				else
				{
					WordCountColumn.Name = StringResources.FileListControl_WordCountColumn;
                    ((DataListColumn.DefaultSumCalculator)WordCountColumn.SumCalculator).SumFormat = StringResources.FileListControl_WordCountColumn_SumFormat;
                    ((DataListColumn.DefaultSumCalculator)WordCountColumn.SumCalculator).PartialSumFormat = StringResources.FileListControl_WordCountColumn_PartialSumFormat;
                    UntranslatedWordCountColumn.Name = StringResources.FileListControl_UntranslatedWordCountColumn;
				}
			}
		}

		/// <summary>
		/// Uses indexer assignment, so a Guid that appears twice does not throw. The later file
		/// replaces the earlier one.
		/// </summary>
		private Dictionary<Guid, IProjectFile> CreateProjectFileDictionary(IProjectFile[] projectFiles)
		{
			Dictionary<Guid, IProjectFile> projectFileDic = new Dictionary<Guid, IProjectFile>();
			foreach(IProjectFile projectFile in projectFiles)
			{
				projectFileDic[projectFile.Guid] = projectFile;
			}

			return projectFileDic;
		}
		#endregion

		#region Task files
		/// <summary>
		/// The same merge as UpdateProjectFiles, keyed by the Guid of each task file's project file
		/// and compared against item.Guid. This path does not check CacheFiles and does not refresh
		/// the word count headers.
		/// </summary>
		private void UpdateTaskFiles(ITaskFile[] taskFiles)
		{
			Dictionary<Guid, ITaskFile> taskFileDic = CreateTaskFileDictionary(taskFiles);
			for(int i = 0; i < _items.Count; i++)
			{
				FileListItem item = (FileListItem) _items[i];
			    ITaskFile taskFile;
                
				if (!taskFileDic.TryGetValue(item.Guid, out taskFile))
				{
					_items.RemoveAt(i);
					i--;
					continue;
				}

				item.TaskFile = taskFile;
				_items[i] = item;
				// Removes the entry under the same project file Guid that CreateTaskFileDictionary
				// used as the key, so lookup and removal agree.
				taskFileDic.Remove(taskFile.ProjectFile.Guid);
			}

			foreach(ITaskFile taskFile in taskFileDic.Values)
			{
				_items.Add(FileListItemFactory.CreateFileListItem(taskFile));
			}
		}

		/// <summary>
		/// Keyed by ProjectFile.Guid. When two task files share a project file, only the last one
		/// survives.
		/// </summary>
		private Dictionary<Guid, ITaskFile> CreateTaskFileDictionary(ITaskFile[] taskFiles)
		{
			Dictionary<Guid, ITaskFile> taskFileDic = new Dictionary<Guid, ITaskFile>();
			foreach(ITaskFile item in taskFiles)
			{
				taskFileDic[item.ProjectFile.Guid] = item;
			}
			return taskFileDic;
		}
		#endregion

		private void FileListControl_Resize(object sender, EventArgs e)
		{
			// Recomputes the column widths whenever the control is resized, which the stretched
			// last column relies on.
			_list.UpdateColumnWidths();
		}

		private class FileImageProvider : ICellImageProvider
		{
			/// <summary>
			/// Ignores the cell value. The image is always null and the icon comes from
			/// Util.GetIcon for the item's ActualName.
			/// </summary>
			public void GetImage(DataListRow row, object data, out Image image, out Icon icon)
			{
				image = null;
				FileListItem item = (FileListItem)row.DataObject.Obj;
				icon = Util.GetIcon(item.ActualName, true, false);
			}
		}

		/// <summary>
		/// Supplies the child rows for auxiliary files. Each call builds new FileListItem objects
		/// through the control's current factory, so child items are not kept between calls.
		/// ShouldCheckChildRowData builds the full list just to count it.
		/// </summary>
		private class AuxiliaryFilesChildRowDataProvider : IDataListChildRowDataProvider
		{
			private FileListControl _fileListControl;
			public AuxiliaryFilesChildRowDataProvider(FileListControl fileListControl)
			{
				_fileListControl = fileListControl;
			}

		    public object GetChildRowData(DataListRow row)
		    {
		        return GetAuxiliaryFiles(row);
		    }

			public bool ShouldCheckChildRowData(DataListRow row)
			{
				return GetAuxiliaryFiles(row).Count > 0;
			}

			private IList GetAuxiliaryFiles(DataListRow row)
			{
				FileListItem item = (FileListItem)row.DataObject.Obj;
				// Only rows with a translatable file have children. Every other row gets an empty
				// array, which makes ShouldCheckChildRowData return false.
				if (item.TranslatableFile != null)
				{
					IAuxiliaryFile[] auxiliaryFiles = item.AuxiliaryFiles;
					FileListItem[] auxiliaryFileItems = new FileListItem[auxiliaryFiles.Length];
					for(int i = 0; i < auxiliaryFileItems.Length; i++)
					{
						auxiliaryFileItems[i] = _fileListControl.FileListItemFactory.CreateFileListItem(auxiliaryFiles[i]);
					}
					return auxiliaryFileItems;
				}
				
				return new FileListItem[0];
			}
		}

        public class FileTypeDataListColumn : DataListColumn
        {
            public FileTypeDataListColumn()
            {
                CellRenderer.DataFormatter = new FileTypeDataFormatter();
                DataMember = "Type";
                Name = StringResources.FileListControl_TypeColumn;
                Width = 100;
                Groupable = true;
                Filterable = true;
                RowFilterData.UseDisplayText = true;
            }
        }

        public class FileTypeDataFormatter : ICellDataFormatter
        {
            /// <summary>
            /// Null shows as empty text. Enum.Parse only checks, ignoring case, that the text names
            /// a FileType member. If it does, the resource key is built from the original text. If
            /// it does not, the exception is caught and the raw text is shown.
            /// </summary>
            public string FormatData(object data)
            {
                if (data == null)
                {
                    return string.Empty;
                }
                else
                {
                    try
                    {
                        Enum.Parse(typeof(FileType), data.ToString(), true);
                        return ResourceHelper.GetString(typeof(FileListControl), "FileType." + data);
                    }
                    catch
                    {
                        return data.ToString();
                    }
                }
            }
        }

        public class FileTypeCellEditor : ComboBoxCellEditor
        {
            public FileTypeCellEditor()
            {
                // Fills the combo from the FileType enum, using this control's type to find the
                // display text resources.
                ResourceEnumComboboxItem.FillComboBox(
                    ComboBox,
                    "ValueString", // Do not change - this determines what value to store, and is also used as identifer for resources
                    "Text",
                    typeof(FileType),
                    typeof(FileListControl));
            }
        }

        public class FileRoleDataListColumn : DataListColumn
        {
            public FileRoleDataListColumn()
            {
                CellRenderer.DataFormatter = new FileRoleDataFormatter();
                DataMember = "Role";
                Name = StringResources.FileListControl_RoleColumn;
                Width = 100;
                Groupable = true;
                Filterable = true;
                RowFilterData.UseDisplayText = true;
            }
        }

        public class FileRoleDataFormatter : ICellDataFormatter
        {
            public string FormatData(object data)
            {
                // No null check. The key is always "FileRole." plus the value's text, and null
                // yields just the prefix.
                return ResourceHelper.GetString(typeof(FileListControl), "FileRole." + data);
            }
        }

        public class FileRoleCellEditor : ComboBoxCellEditor
        {
            public FileRoleCellEditor()
            {
                // The three roles are added as enum values in this fixed order, so the combo shows
                // their default text.
                ComboBox.Items.Add(FileRole.Translatable);
                ComboBox.Items.Add(FileRole.Localizable);
                ComboBox.Items.Add(FileRole.Source);
            }
        }

        public class TargetFileStatusFormatter : ICellDataFormatter
        {
            public string FormatData(object data)
            {
		        // Null shows a not-set text. Any other value is cast to IFileStatus, and a value
		        // of another type throws InvalidCastException.
		        if (data == null)
		        {
                    return StringResources.ProjectListControl_ExpectedFileStatus_NotSet;
                }

                IFileStatus fileStatus = (IFileStatus)data;
                return fileStatus.Name;
            }
        }

        public class FileTypeInformationDataFormatter : ICellDataFormatter
        {
            public string FormatData(object data)
            {
                // Uses an "as" cast, so both null and any value that is not an
                // IFileTypeInformation show the not-set text.
                IFileTypeInformation fti = data as IFileTypeInformation;
                if (fti != null)
                {
                    return fti.FileTypeName;
                }
                else
                {
                    return StringResources.FileListControl_NotSet;
                }
            }
        }

        public class FileTypeInformationCellEditor : ComboBoxCellEditor
		{
			/// <summary>
			/// Guid of the project whose known file types are currently in the combo. One editor
			/// instance keeps it across edits.
			/// </summary>
			private Guid _currentProjectGuid = Guid.Empty;

            public override Control GetCellEditorControl(DataList list, DataListRow row, DataListColumn column, object data)
            {
                // The row must wrap a project file. Its project supplies the combo items before
                // the base class creates the editor control.
                IProjectFile file = ((FileListItem) row.DataObject.Obj).ProjectFile;
			    InitializeCombo(file);
                return base.GetCellEditorControl(list, row, column, data);
            }

            private void InitializeCombo(IProjectFile file)
			{
				// The combo is filled only when the project changes. Editing files of the same
				// project reuses the items already loaded. Switching to another project replaces
				// the existing entries.
				if (file.Project.Guid != _currentProjectGuid)
				{
                    // The combo shows each entry's FileTypeName while the items stay
                    // IFileTypeInformation objects, so the edited value is the object itself.
                    ComboBox.DisplayMember = "FileTypeName";
					_currentProjectGuid = file.Project.Guid;

				    ComboBox.Items.Clear();
				    IFileTypeInformation[] knownFileTypes = file.Project.KnownFileTypes;
				    foreach (IFileTypeInformation fileTypeInformation in knownFileTypes)
				    {
                        ComboBox.Items.Add(fileTypeInformation);
				    }
				}
			}
		}

		/// <remarks>
		/// This column has no default behavior since the file owner depends on the FileListControl context.
		/// Remember to assign a cell renderer to it.
		/// </remarks>
		public class OwnerDataListColumn : DataListColumn
		{
			public OwnerDataListColumn()
			{
				// Binds to "Owner". Its image provider reads a separate "Requestor" field from the
				// row.
				DataMember = "Owner";
				CellRenderer.ImageProvider = new OwnerImageProvider();
				Name = StringResources.FileListControl_OwnerColumn;
				Groupable = true;
			}
		}

		/// <summary>
		/// When the cell value is not DBNull, shows the requested image if the row's Requestor
		/// field is set and the locked image if it is not. A DBNull cell gets no image. This relies
		/// on row.DataObject.DataRow being a data row with a Requestor column. Both images are
		/// loaded once per provider instance.
		/// </summary>
		public class OwnerImageProvider : ICellImageProvider
		{
			private Image _requestedImage = ResourceHelper.GetImage("Requested");
			private Image _lockedImage = ResourceHelper.GetImage("Locked");

			public void GetImage(DataListRow row, object data, out Image image, out Icon icon)
			{
				icon = null;
				if (data != DBNull.Value)
				{
					bool isRequested = !(row.DataObject.DataRow["Requestor"] == DBNull.Value);
					image = isRequested ? _requestedImage : _lockedImage;
				}
				else
				{
					image = null;
				}
			}
		}

		public class FilterDefinitionDataListColumn : DataListColumn
		{
            public FilterDefinitionDataListColumn()
			{
				DataMember = "FilterTypeInformation";
				// A DBNull cell value shows the localized no-filter-definition text.
				CellRenderer.DataFormatter = new DBNullCellDataFormatter(ResourceHelper.GetString(typeof(FileListControl), "FileListControl.NoFilterDefinition"));
				Name = ResourceHelper.GetString(typeof(FileListControl), "FileListControl.FilterDefinitionColumn.Name");
				Groupable = true;
			}
		}

		public class WordCountDataFormatter : ICellDataFormatter
		{
			public string FormatData(object data)
			{
				// -1 stands for an unavailable count and gets a fixed label. Convert.ToInt32 turns
				// null into 0, so a null cell shows "0". A value such as 1200 shows as "1200" with
				// no group separators.
				int wordCount = Convert.ToInt32(data);
				if (wordCount == -1)
				{
					return StringResources.FileListControl_WordCountColumn_Null;
				}
				else
				{
					return wordCount.ToString();
				}
			}
		}

		public class UntranslatedWordCountCellRenderer : DataList.DefaultCellRenderer
		{
			public UntranslatedWordCountCellRenderer()
				: base()
			{
				TextAlign = CellAlignment.BottomRight;
			}

			protected override string GetText(DataListRow row, object data)
			{
				FileListItem item = (FileListItem)row.DataObject.Obj;
				// The conversion runs before the source check, so every row's value must be
				// convertible to Int32, even for source files. Null becomes 0.
				int untranslatedWordCount = Convert.ToInt32(data);

                // Counts are shown for every file but source language files, which get a fixed
                // label, whatever the data says. As with the word count, -1 means not available.
                if (item.LanguageFile == null || !item.LanguageFile.IsSource)
                {
                    if (untranslatedWordCount != -1)
                    {
                        return untranslatedWordCount.ToString();
                    }
                    else
                    {
                        return ResourceHelper.GetString("FileListControl.UntranslatedWordCountColumn.Null");
                    }
                }
                else
                {
                    return ResourceHelper.GetString("FileListControl.UntranslatedWordCountColumn.SourceLanguageFile");
                }
			}
		}

		/// <summary>
		/// Shows the bilingual reference file for the language in Lang. The text is the file name
		/// and the tooltip is the local path. Any exception in the lookup is swallowed, and the
		/// text and tooltip are then empty.
		/// </summary>
		public class PreviousBilingualFileRenderer : DataList.DefaultCellRenderer
		{
			private Language _lang;

			public PreviousBilingualFileRenderer()
			{
			}

			public Language Lang
			{
				get
				{
					return _lang;
				}
				set
				{
					_lang = value;
				}
			}

			private IBilingualReferenceFile BiRefFile(DataListRow row)
			{
				try
				{
					FileListItem rowObj = (FileListItem)row.DataObject.Obj;
					ITranslatableFile trgFile = rowObj == null ? null : rowObj.TranslatableFile;
					// A null item, a missing translatable file or no reference file for _lang all
					// give null.
					return trgFile == null ? null : trgFile.GetBilingualReferenceFile(_lang);
				}
				catch
				{
					return null;
				}
			}

			public override string GetToolTipText(DataListRow row, DataListColumn column)
			{
				IBilingualReferenceFile refFile = BiRefFile(row);
				return refFile == null ? "" : refFile.LocalFilePath;
			}

			protected override string GetText(DataListRow row, object data)
			{
				IBilingualReferenceFile refFile = BiRefFile(row);
				return refFile == null ? "" : refFile.Filename;
			}
		}

		/// <summary>
		/// Sums the sizes and formats both the full and the partial total through FormatNumber. The
		/// "{0}" formats add no extra text around the file size string.
		/// </summary>
		public class FileSizeSumCalculator : DataListColumn.DefaultSumCalculator
		{
			public FileSizeSumCalculator()
				: base()
			{
				SumFormat = "{0}";
				PartialSumFormat = "{0}";
			}

			public override string FormatNumber(object number)
			{
				return Util.FormatFileSize(Convert.ToInt64(number));
			}
		}

        #region TaskFile Status Images
        /// <summary>
        /// Chooses among three images in this order: failed, then not completed, then completed. A
        /// failed file gets the failed image even if it is also marked completed. Rows without a
        /// task file get no image.
        /// </summary>
        private class TaskFileStatusImageProvider : ICellImageProvider
        {
            public void GetImage(DataListRow row, object data, out Image image, out Icon icon)
            {
                FileListItem fileListItem = (FileListItem)row.DataObject.Obj;

                if (fileListItem.TaskFile != null)
                {
                    if (fileListItem.TaskFileFailed)
                    {
                        image = ImageResources.taskfile_failed;
                    }
                    else if (!fileListItem.TaskFileIsCompleted)
                    {
                        image = ImageResources.taskfile_notcompleted;
                    }
                    else
                    {
                        image = ImageResources.taskfile_completed;
                    }

                    icon = null;
                }
                else
                {
                    image = null;
                    icon = null;
                }
            }
        }

		private class TaskFileStatusCellRenderer : DataList.DefaultCellRenderer
		{
			public TaskFileStatusCellRenderer()
				: base()
			{
				ShowText = false;
				ImageProvider = new TaskFileStatusImageProvider();
			}

			protected override string GetText(DataListRow row, object data)
			{
				// Follows the same order as TaskFileStatusImageProvider. A failed file returns its
				// own error message rather than a fixed text.
				FileListItem fileListItem = (FileListItem)row.DataObject.Obj;

				if (fileListItem.TaskFile != null)
				{
					if (fileListItem.TaskFileFailed)
					{
						return fileListItem.TaskFileErrorMessage;
					}
					else if (!fileListItem.TaskFileIsCompleted)
					{
						return StringResources.FileListControl_TaskFileStatusColumn_NotProcessed;
					}
					else
					{
						return StringResources.FileListControl_TaskFileStatusColumn_ProcessedSuccessfully;
					}
				}
				else
				{
					return "";
				}
			}
        }
        #endregion

        /// <summary>
        /// Implements the renderer interface directly. It draws flags instead of text, and its text
        /// has the form "Source-&gt;Target" using language display names.
        /// </summary>
        private class LanguagePairCellRenderer : IDataListCellRenderer
        {
            public void DrawCell(DataList list, DataListRow row, DataListColumn column, Graphics g, Rectangle region, object data)
            {
                LanguagePair lp = (LanguagePair)data;
                int top = (region.Height - 17) / 2 + region.X;
                LanguageFlagUtil.DrawLanguages(g, top, region.Y, lp.SourceLanguage, new Language[] { lp.TargetLanguage });
            }

            public string GetToolTipText(DataListRow row, DataListColumn column)
            {
                return GetText(row, column);
            }

            public string GetText(DataListRow row, DataListColumn column)
            {
                // Reads the value from the row by the column's DataMember, so the column must be
                // bound to a LanguagePair property.
                LanguagePair lp = (LanguagePair)row.DataObject[column.DataMember];
                return GetText(lp);
            }

            public string GetGroupText(DataListGroup group, DataListColumn column, object data)
            {
                return GetText((LanguagePair)data);
            }

            private string GetText(LanguagePair lp)
            {
                Language source = lp.SourceLanguage;
                // When the target language is not valid, only the source name is returned. For
                // example, an English source with no valid target gives "English", and with a
                // German target gives "English->German".
                return Languages.GetDisplayName(source.Lcid) + (lp.TargetLanguage.IsValid ? "->" + Languages.GetDisplayName(lp.TargetLanguage.Lcid) : "");
            }

            public Size GetPreferredCellSize(DataList list, DataListRow row, DataListColumn column, Graphics g, object data)
            {
                LanguagePair lp = (LanguagePair)data;
                // The preferred size is the size of the flags that DrawCell paints, not the size
                // of any text.
                return LanguageFlagUtil.GetLanguagesSize(lp.SourceLanguage, new Language[] { lp.TargetLanguage });
            }
        }

        private class FileDueDateCellRenderer : DataList.DefaultCellRenderer
        {
            private FileListControl _fileList;

            public FileDueDateCellRenderer(FileListControl fileList)
            {
                _fileList = fileList;
            }

            protected override string GetText(DataListRow row, object data)
            {
                // Ignores the cell value and reads the due date from the project file behind the
                // row.
                IProjectFile projectFile = _fileList.GetProjectFile(row);
                ILocalizableFile locFile = projectFile as ILocalizableFile;

                // Files that are not localizable, source files and the DateTime.MaxValue sentinel
                // all show the not-set text. Any other date uses the current culture's long date
                // pattern.
                if (locFile == null || locFile.DueDate == DateTime.MaxValue || locFile.IsSource)
                {
                    return StringResources.FileListControl_DueDate_NotSet;
                }

                return locFile.DueDate.ToString(DateTimeFormatInfo.CurrentInfo.LongDatePattern);
            }
        }

        private class FilePackageDueDateCellRenderer : DataList.DefaultCellRenderer
        {
            private FileListControl _fileList;

            public FilePackageDueDateCellRenderer(FileListControl fileList)
            {
                _fileList = fileList;
            }

            protected override string GetText(DataListRow row, object data)
            {
                IProjectFile projectFile = _fileList.GetProjectFile(row);
                ILocalizableFile locFile = projectFile as ILocalizableFile;

                // Same rules as FileDueDateCellRenderer, applied to the current project package
                // due date.
                if (locFile == null || locFile.CurrentProjectPackageDueDate == DateTime.MaxValue || locFile.IsSource)
                {
                    return StringResources.FileListControl_DueDate_NotSet;
                }

                return locFile.CurrentProjectPackageDueDate.ToString(DateTimeFormatInfo.CurrentInfo.LongDatePattern);
            }
        }
        
        private class PackageTargetFileStatusCellRenderer : DataList.DefaultCellRenderer
        {
            private FileListControl _fileList;

            public PackageTargetFileStatusCellRenderer(FileListControl fileList)
            {
                _fileList = fileList;
            }

            protected override string GetText(DataListRow row, object data)
            {
                IProjectFile projectFile = _fileList.GetProjectFile(row);
                ILocalizableFile locFile = projectFile as ILocalizableFile;

                // A missing package status is treated like a source or non-localizable file and
                // shows the not-set text.
                if (locFile == null || locFile.CurrentProjectPackageTargetFileStatus == null || locFile.IsSource)
                {
                    return StringResources.ProjectListControl_ExpectedFileStatus_NotSet;
                }

                return locFile.CurrentProjectPackageTargetFileStatus.Name;
            }
        }

	    /// <summary>
	    /// Serves as its own image provider, and its text and icon follow the same three cases.
	    /// Non-localizable and source files show a not-applicable text with no icon. A checked-out
	    /// file shows the owner's name with the checked-out icon. A file whose ownership is being
	    /// released shows the pending text with the pending icon.
	    /// </summary>
	    private class FileOwnerCellRenderer : DataList.DefaultCellRenderer, ICellImageProvider
	    {
	        private FileListControl _fileList;

            private static Icon _checkedOutIcon;
	        private static Icon CheckedOutIcon
	        {
	            get
	            {
                    if (_checkedOutIcon == null)
	                {
	                    // Created on first use and then shared by every renderer instance, at 16
	                    // by 16.
	                    _checkedOutIcon = new Icon(ImageResources.Owner_CheckedOut, 16, 16);
	                }
	                return _checkedOutIcon;
	            }
	        }

            private static Icon _pendingIcon;
	        private static Icon PendingIcon
	        {
	            get
	            {
	                if (_pendingIcon == null)
	                {
	                    _pendingIcon = new Icon(ImageResources.Owner_Pending, 16, 16);
	                }
	                return _pendingIcon;
	            }
	        }

	        public FileOwnerCellRenderer(FileListControl fileList)
	        {
	            _fileList = fileList;
	            ImageProvider = this;
	        }

	        protected override string GetText(DataListRow row, object data)
	        {
	            IProjectFile projectFile = _fileList.GetProjectFile(row);
	            ILocalizableFile locFile = projectFile as ILocalizableFile;

	            if (locFile == null || locFile.IsSource)
                {
                    return StringResources.FileListControl_OwnerColumn_Na;
	            }

                if (!locFile.IsReleasingOwnership)
                {
                    return UserUtil.GetDisplayName(locFile.CheckedOutTo);
                }
                else
                {
                    // The pending text is a format string that takes the owner's display name as
                    // its placeholder.
                    return String.Format(StringResources.FileListControl_OwnerColumn_Pending, UserUtil.GetDisplayName(locFile.CheckedOutTo));
                }
	        }

	        public void GetImage(DataListRow row, object data, out Image image, out Icon icon)
	        {
	            image = null;
	            IProjectFile projectFile = _fileList.GetProjectFile(row);
                ILocalizableFile locFile = projectFile as ILocalizableFile;

                if (locFile == null || locFile.IsSource)
                {
                    icon = null;
                }
                else if (!locFile.IsReleasingOwnership)
                {
                    icon = CheckedOutIcon;
                }
                else
                {
                    icon = PendingIcon;
                }
	        }
	    }

	    /// <summary>
	    /// The cell value is a verification report auxiliary file or null. The two report kinds are
	    /// tested in order, and a report that neither helper recognises gets empty text.
	    /// </summary>
	    private class VerificationCellRenderer : DataList.DefaultCellRenderer, ICellImageProvider
	    {
	        public VerificationCellRenderer()
	        {
                ImageProvider = this;
	        }

	        protected override string GetText(DataListRow row, object data)
	        {
                IAuxiliaryFile verificationReport = (IAuxiliaryFile)data;
                if (verificationReport != null)
                {
                    if (VerificationHelper.IsVerificationReport(verificationReport))
                    {
                        return StringResources.FileListControl_VerificationFailed;
                    }
                    else if (VerificationHelper.IsSTagVerificationReport(verificationReport))
                    {
                        return StringResources.FileListControl_STagVerificationFailed;
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
	        }

	        public override string GetToolTipText(DataListRow row, DataListColumn column)
	        {
	            // The tooltip reads VerificationReport from the row's FileListItem instead of the
	            // cell value, and adds an explanation line after the short text. The STag message
	            // also inserts the report's file name.
	            IAuxiliaryFile verificationReport = ((FileListItem)row.DataObject.Obj).VerificationReport;
                if (verificationReport != null)
                {
                    if (VerificationHelper.IsVerificationReport(verificationReport))
                    {
                        return StringResources.FileListControl_VerificationFailed + "\r\n" + StringResources.FileListControl_VerificationFailed_ToolTipMessage;
                    }
                    else if (VerificationHelper.IsSTagVerificationReport(verificationReport))
                    {
                        return string.Format(StringResources.FileListControl_STagVerificationFailed + "\r\n" + StringResources.FileListControl_STagVerificationFailed_ToolTipMessage, verificationReport.Filename);
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
	        }

	        public void GetImage(DataListRow row, object data, out Image image, out Icon icon)
	        {
                image = null;
                icon = null;

                // The image is shown for any non-null report, including one whose text is empty.
                IAuxiliaryFile verificationReport = (IAuxiliaryFile)data;
                if (verificationReport != null)
                {
                    image = ImageResources.verificationerrors;
                }
	        }
	    }

        private class FileStatusCellEditor : ComboBoxCellEditor
        {
            public override Control GetCellEditorControl(DataList list, DataListRow row, DataListColumn column, object data)
            {
                FileListItem item = (FileListItem)row.DataObject.Obj;
                // Rows without a localizable file get no editor control.
                if (item.LocalizableFile == null)
                {
                    return null; // Only source language file
                }

				// The current status is dereferenced in the loop below, so the cell value must be
				// a non-null IFileStatus.
				IFileStatus currentFileStatus = (IFileStatus)data;
				
				// The combo is rebuilt for each edit. It holds the current status plus every
				// non-automatic status of the project's workflow, in workflow order.
				ComboBox.Items.Clear();
				foreach (IFileStatus fileStatus in item.LocalizableFile.Project.Workflow.FileStatuses)
				{
					if (fileStatus.Guid == currentFileStatus.Guid || fileStatus.IsAutomatic == false)
					{
                        ComboBox.Items.Add(fileStatus);
					}
				}

                return base.GetCellEditorControl(list, row, column, data);
            }
        }

        private class FileStatusDataUtil : ICellDataFormatter, IComparer
        {
            /// <summary>
            /// Nulls sort first. Two nulls compare equal, and a null against a status gives -1. Two
            /// statuses are compared by Name with string.CompareTo, which uses the current culture.
            /// </summary>
            public int Compare(object x, object y)
            {
                IFileStatus fs1 = x as IFileStatus;
                IFileStatus fs2 = y as IFileStatus;

                if (fs1 == null)
                {
                    if (fs2 == null)
                    {
                        return 0;
                    }
                    return -1;
                }

                if (fs2 == null)
                {
                    return 1;
                }
                
                return fs1.Name.CompareTo(fs2.Name);
            }

            public string FormatData(object data)
            {
                IFileStatus fs = data as IFileStatus;
                // Any value that is not an IFileStatus, including null, shows a constant text.
                return fs == null ? StringResources.FileListControl_StatusColumn_Constant : fs.Name;
            }
        }

        private class ProjectPackageImageProvider : ICellImageProvider
        {
            private static Icon _projectPackageIcon;
            private static Icon ProjectPackageIcon
            {
                get
	            {
                    if (_projectPackageIcon == null)
	                {
                        // Created once on first use and shared by every provider instance.
                        _projectPackageIcon = new Icon(ImageResources.ProjectPackage_Small, 16, 16);
	                }
	                return _projectPackageIcon;
	            }
            }

	        public void GetImage(DataListRow row, object data, out Image image, out Icon icon)
	        {
                image = null;
	            // The cast requires a string cell value or null. Only text equal to the localized
	            // none value gets no icon. Everything else, including null, gets the package icon.
	            var projectPackageName = (string) data;
	            
                if (projectPackageName == StringResources.FileListControl_ProjectPackageColumn_None)
	            {
	                icon = null;
	            }
	            else
	            {
	                icon = ProjectPackageIcon;
	            }
	        }
	    }
	}
}
