/*
 * Builds the start page: two master-detail lists, one for recent items and one for items due
 * within the lead time, a "today" panel with the most recent project and file, and a side-bar
 * calendar. The constructor fills each list's providers and columns. The first ActivateView
 * subscribes to recent-item and options events, and every ActivateView refreshes the whole page.
 * Server connect and disconnect events only toggle the create-project link. The events subscribed
 * here are detached in Dispose, using the same _isInitialized flag.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Misc;

using Garletor.Core.Globalization;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;
using static Garletor.Desktop.Studio.Common.Logging;
using Garletor.Desktop.Studio.Common.Packages;
using Garletor.Desktop.Studio.NewProjectWizard;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Views.Start
{
	/// <summary>
	/// Summary description for StartView.
	/// </summary>
	public partial class StartView : ViewBase
	{
		/// <summary>
		/// Side bar whose ProjectsCalendar is refreshed together with both lists whenever the page
		/// reloads.
		/// </summary>
		private StartViewSideBarControl _sideBarControl;
		/// <summary>
		/// Set by the first ActivateView once the recent-item and options handlers are attached;
		/// Dispose detaches them only when it is true, and OnProjectsChanged and
		/// OnCurrentProjectChanged ignore events until it is set.
		/// </summary>
		private bool _isInitialized;

		public StartView()
		{
			InitializeComponent();
			Init();
		}

		public StartView(ViewInfo viewInfo)
			: base(viewInfo)
		{
			InitializeComponent();
			Init();
		}

		/// <summary>
		/// Must run after InitializeComponent, because it configures controls that method creates.
		/// Each list caps its rows with its provider: with ProjectsListSize 5 and eight recent
		/// projects, RecentProjectsProvider returns only the first five.
		/// </summary>
		private void Init()
		{
			_recentMasterDetailControl.ProjectsProvider = new RecentProjectsProvider();
			_recentMasterDetailControl.FilesProvider = new RecentFilesProvider();

			_recentMasterDetailControl.ProjectListControl.BeginUpdate();
			// With no sort column, project rows stay in the order RecentProjectsProvider returns
			// them, which is RecentItemsManager's most-recent-first order.
			_recentMasterDetailControl.ProjectListControl.SortColumn = null;
			_recentMasterDetailControl.ProjectListControl.Columns.Clear();
			_recentMasterDetailControl.ProjectListControl.Columns.AddRange(new DataListColumn[] {
				_recentMasterDetailControl.ProjectListControl.NameColumn,
				_recentMasterDetailControl.ProjectListControl.DueDateColumn,
				_recentMasterDetailControl.ProjectListControl.ServerColumn,
				_recentMasterDetailControl.ProjectListControl.ImportedColumn,
				_recentMasterDetailControl.ProjectListControl.CreatedByColumn,
				_recentMasterDetailControl.ProjectListControl.CreatedAtColumn
			});
			_recentMasterDetailControl.ProjectListControl.EndUpdate();

			_recentMasterDetailControl.FileListControl.List.BeginUpdate();
			// Recent files too keep the recent-items order, not the file list's sort by name.
			_recentMasterDetailControl.FileListControl.List.SortColumn = null;
			_recentMasterDetailControl.FileListControl.List.Columns.Clear();
			_recentMasterDetailControl.FileListControl.List.Columns.AddRange(new DataListColumn[] {
				_recentMasterDetailControl.FileListControl.ActualNameColumn,
				_recentMasterDetailControl.FileListControl.StatusColumn,
				_recentMasterDetailControl.FileListControl.LanguagePairColumn,
				_recentMasterDetailControl.FileListControl.WordCountColumn,
				_recentMasterDetailControl.FileListControl.UntranslatedWordCountColumn,
				_recentMasterDetailControl.FileListControl.SizeColumn,
				_recentMasterDetailControl.FileListControl.TypeColumn,
				_recentMasterDetailControl.FileListControl.RoleColumn,
				_recentMasterDetailControl.FileListControl.FilterDefinitionColumn,
				_recentMasterDetailControl.FileListControl.PathColumn
			});
			_recentMasterDetailControl.FileListControl.List.EndUpdate();

			// The titles embed the lead time; ApplicationOptions_OptionsChanged rebuilds them with
			// the same format, so change both places together.
			_dueMasterDetailControl.ProjectsTitle = String.Format(StringResources.StartView_DueProjects_Title, ApplicationOptions.LeadTime);
			_dueMasterDetailControl.FilesTitle = String.Format(StringResources.StartView_DueFiles_Title, ApplicationOptions.LeadTime);
			_dueMasterDetailControl.ProjectsProvider = new DueProjectsProvider();
			_dueMasterDetailControl.FilesProvider = new DueFilesProvider();

			_dueMasterDetailControl.ProjectListControl.BeginUpdate();
			// Due projects are sorted by due date, unlike the recent list; the due file list keeps
			// its default sort.
			_dueMasterDetailControl.ProjectListControl.SortColumn = _dueMasterDetailControl.ProjectListControl.DueDateColumn;
			_dueMasterDetailControl.ProjectListControl.Columns.Clear();
			_dueMasterDetailControl.ProjectListControl.Columns.AddRange(new DataListColumn[] {
				_dueMasterDetailControl.ProjectListControl.NameColumn,
				_dueMasterDetailControl.ProjectListControl.DueDateColumn,
				_dueMasterDetailControl.ProjectListControl.ServerColumn,
				_dueMasterDetailControl.ProjectListControl.ImportedColumn,
				_dueMasterDetailControl.ProjectListControl.CreatedByColumn,
				_dueMasterDetailControl.ProjectListControl.CreatedAtColumn
			});
			_dueMasterDetailControl.ProjectListControl.EndUpdate();

			_dueMasterDetailControl.FileListControl.List.BeginUpdate();
			_dueMasterDetailControl.FileListControl.List.Columns.Clear();
			_dueMasterDetailControl.FileListControl.List.Columns.AddRange(new DataListColumn[] {
				_dueMasterDetailControl.FileListControl.ActualNameColumn,
				_dueMasterDetailControl.FileListControl.StatusColumn,
				_dueMasterDetailControl.FileListControl.LanguagePairColumn,
				_dueMasterDetailControl.FileListControl.WordCountColumn,
				_dueMasterDetailControl.FileListControl.UntranslatedWordCountColumn,
				_dueMasterDetailControl.FileListControl.SizeColumn,
				_dueMasterDetailControl.FileListControl.TypeColumn,
				_dueMasterDetailControl.FileListControl.RoleColumn,
				_dueMasterDetailControl.FileListControl.FilterDefinitionColumn,
				_dueMasterDetailControl.FileListControl.PathColumn
			});
			_dueMasterDetailControl.FileListControl.List.EndUpdate();

			_sideBarControl = new StartViewSideBarControl();
			SideBarControl = _sideBarControl;

			// This is the same condition as UpdateUI, so the link starts in the right state before
			// any connection event arrives.
			_createProjectLinkLabel.Enabled = ServerManager.IsConnected && Licensing.HasFeature(LicensedFeature.Project);

			// These handlers are attached per instance; Dispose detaches them, so the server
			// manager does not keep a disposed StartView alive.
			ServerManager.Connected += new ConnectionChangedEventHandler(ServerManager_Connected);
			ServerManager.Disconnected += new ConnectionChangedEventHandler(ServerManager_Disconnected);
		}

		/// <summary>
		/// Connection events may be raised off the UI thread; Invoke runs UpdateUI on the control's
		/// thread and waits for it to finish.
		/// </summary>
		private void ServerManager_Connected()
		{
			if (InvokeRequired)
			{
				Invoke(new ThreadStart(UpdateUI));
			}
			else
			{
				UpdateUI();
			}
		}

		private void ServerManager_Disconnected()
		{
			if (InvokeRequired)
			{
				Invoke(new ThreadStart(UpdateUI));
			}
			else
			{
				UpdateUI();
			}
		}

		private void UpdateUI()
		{
			_createProjectLinkLabel.Enabled = ServerManager.IsConnected && Licensing.HasFeature(LicensedFeature.Project);
		}

		/// <summary>
		/// The today panel loads asynchronously through TodayPanelLoader, so its labels may update
		/// after the lists and calendar here have already refreshed.
		/// </summary>
		public override void RefreshView()
		{
			base.RefreshView();

			LoadTodayPanel();

			_recentMasterDetailControl.RefreshData();
			_dueMasterDetailControl.RefreshData();

			_sideBarControl.ProjectsCalendar.RefreshData();
		}

		/// <summary>
		/// A new loader is created for every call, so overlapping loads each keep their own
		/// most-recent project and file fields.
		/// </summary>
		private void LoadTodayPanel()
		{
			DefaultLog.Debug("StartView-LoadTodayPanel");
			TodayPanelLoader loader = new TodayPanelLoader(this);
			loader.Load();
		}

		/// <summary>
		/// The subscriptions are guarded so repeated activations never attach the handlers twice;
		/// the refresh at the end runs on every activation.
		/// </summary>
		public override void ActivateView()
		{
			base.ActivateView();

			if (!_isInitialized)
			{
				_isInitialized = true;

				//start listening for recently used items changed
				RecentItemsManager.GetInstance().RecentProjectsChanged += StartView_RecentProjectsChanged;
				RecentItemsManager.GetInstance().RecentFilesChanged += StartView_RecentFilesChanged;
				ApplicationOptions.OptionsChanged += ApplicationOptions_OptionsChanged;
			}

			RefreshView();
		}

		/// <summary>
		/// Tag is null when TodayPanelLoader found no recent project and showed the placeholder
		/// text, so clicking the link then does nothing.
		/// </summary>
		private void _mostRecentProjectLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			LinkLabel linkLabel = (LinkLabel) sender;
			if (linkLabel.Tag != null)
			{
				LinkActions.OnProjectLinkClicked((IProject) linkLabel.Tag);
			}
		}

		/// <summary>
		/// The Tag holds the file set by TodayPanelLoader, or null when the placeholder text is
		/// shown.
		/// </summary>
		private void _mostRecentFileLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			LinkLabel linkLabel = (LinkLabel) sender;
			if (linkLabel.Tag != null)
			{
				LinkActions.OnProjectFileLinkClicked((IProjectFile) linkLabel.Tag);
			}
		}

		private void _createProjectLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			NewProjectWizard.NewProjectWizard.ShowNewProjectWizard(AppUtil.MainForm);
		}

		private void _openPackageLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			OpenPackageWizard.OpenPackage();
		}

		/// <summary>
		/// Changes arriving while the view is not current are skipped; the RefreshView call in
		/// ActivateView picks them up when the view is shown again.
		/// </summary>
		private void StartView_RecentFilesChanged(object sender, EventArgs e)
		{
			if (IsCurrent)
			{
				LoadTodayPanel();
				_recentMasterDetailControl.RefreshData();
			}
		}

		private void StartView_RecentProjectsChanged(object sender, EventArgs e)
		{
			if (IsCurrent)
			{
				LoadTodayPanel();
				_recentMasterDetailControl.RefreshData();
			}
		}

		/// <summary>
		/// Unlike the recent-item handlers, this also refreshes the due list and the calendar,
		/// since project changes can affect due dates.
		/// </summary>
		public override void OnProjectsChanged()
		{
			base.OnProjectsChanged();

			if (_isInitialized && IsCurrent)
			{
				LoadTodayPanel();
				_recentMasterDetailControl.RefreshData();
				_dueMasterDetailControl.RefreshData();
				_sideBarControl.ProjectsCalendar.RefreshData();
			}
		}

		/// <summary>
		/// The list is reloaded before the current project is selected, so the selection applies to
		/// the new rows.
		/// </summary>
		public override void OnCurrentProjectChanged()
		{
			base.OnCurrentProjectChanged();

			if (_isInitialized && IsCurrent)
			{
				_recentMasterDetailControl.RefreshData();
				_recentMasterDetailControl.SelectedProject = ServerManager.CurrentProject;
				_dueMasterDetailControl.RefreshData();
				_sideBarControl.ProjectsCalendar.RefreshData();
			}
		}

		/// <summary>
		/// This handler is not gated on IsCurrent: a change to the lead time or list sizes rebuilds
		/// the titles and re-queries all providers at once.
		/// </summary>
		private void ApplicationOptions_OptionsChanged(object sender, EventArgs e)
		{
			_dueMasterDetailControl.ProjectsTitle = String.Format(StringResources.StartView_DueProjects_Title, ApplicationOptions.LeadTime);
			_dueMasterDetailControl.FilesTitle = String.Format(StringResources.StartView_DueFiles_Title, ApplicationOptions.LeadTime);
			RefreshView();
		}

		private void _projectsDuetodayFlowLayoutPanel_Paint(object sender, PaintEventArgs e)
		{

		}  
	}
}
