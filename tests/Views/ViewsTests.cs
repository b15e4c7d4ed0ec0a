using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;
using Garletor.Desktop.Studio.Views.Files;
using Garletor.Desktop.Studio.Views.Projects;
using Garletor.Desktop.Studio.Views.Start;
using Garletor.Desktop.Studio.View.Start.RSS;
using Garletor.ProjectApi;
using Garletor.Tests.NewProjectWizard;
using Xunit;

namespace Garletor.Tests.Views
{
    /// <summary>The Projects and Files views showing a project made by the new project wizard.</summary>
    [Collection("Studio")]
    public class ViewsTests
    {
        private static IProject _project;

        private static IProject Project
        {
            get
            {
                if (_project == null)
                    _project = NewProjectWizardTests.CreateProject("Views " + Guid.NewGuid().ToString("N").Substring(0, 8), StudioFixture.SourceFiles());
                return _project;
            }
        }

        /// <summary>
        /// Shows the view in a window of its own; at the end the test uninstalls the view (it leaves
        /// ServerManager's events, as the program's views do) and closes the window.
        /// </summary>
        private static Form Host(Control view)
        {
            Form form = new Form();
            form.Size = new System.Drawing.Size(800, 600);
            view.Dock = DockStyle.Fill;
            form.Controls.Add(view);
            form.Show();
            return form;
        }

        [Fact]
        public void ProjectsViewListsTheProjectShowsItsWordCountsAndFiltersItOutByStatus()
        {
            IProject project = Project;
            ProjectsView view = new ProjectsView(new ProjectsViewInfo());
            Form form = Host(view);
            DataList list = StudioFixture.Find<DataList>(view, "_dataListProjects");
            Func<bool> listed = () => ((IEnumerable)list.DataSource ?? new object[0]).Cast<IProject>().Any(p => p.Name == project.Name);
            StudioFixture.Find<RadioButton>(view.SideBarControl, "_showAllProjects").PerformClick();
            Assert.True(StudioFixture.Pump(listed));

            // Selecting it fills the details and the word count grid, whose totals row is drawn bold.
            DataGridView grid = StudioFixture.Find<DataGridView>(view, "_analysisDataGrid");
            using (MessageBoxCloser boxes = new MessageBoxCloser())
            {
                list.Rows.Cast<DataListRow>().First(r => ((IProject)r.DataObject.Obj).Name == project.Name).Selected = true;
                Assert.True(StudioFixture.Pump(() => grid.Rows.Count == project.TargetLanguages.Length + 1));
                Assert.True(grid.Rows[grid.Rows.Count - 1].DefaultCellStyle.Font.Height > 0);
                // The status chart counts the files of all target languages, its list's first entry.
                System.Data.DataTable byStatus = (System.Data.DataTable)StudioFixture.Find<Infragistics.Win.UltraWinChart.UltraChart>(view, "_ultraChartStatus").DataSource;
                Assert.Equal(project.TargetLanguages.Sum(l => project.GetTranslatableFiles(l).Length), byStatus.Rows.Cast<System.Data.DataRow>().Sum(r => (int)r[1]));
                Assert.Empty(boxes.Texts);
            }

            StudioFixture.Find<RadioButton>(view.SideBarControl, "_showCompleted").PerformClick();
            Assert.True(StudioFixture.Pump(() => !listed()));
            StudioFixture.Find<RadioButton>(view.SideBarControl, "_showAllProjects").PerformClick();
            form.Hide();
            view.UninstallView();
            form.Dispose();
        }

        [Fact]
        public void ProjectsViewCountsTheFilesOfAnAutomaticStatusWhoseRowGaveWayToTheNextOne()
        {
            IProject project = NewProjectWizardTests.CreateProject("Views " + Guid.NewGuid().ToString("N").Substring(0, 8), StudioFixture.SourceFiles());
            // A second automatic status after New: the chart keeps one row for the two, and the
            // files still in New count in it.
            IFileStatus first = project.Workflow.FileStatuses[0];
            project.Workflow.AddFileStatus("Counted", "The words are counted.", 1, false, false, true);
            int files = project.TargetLanguages.Sum(l => project.GetTranslatableFiles(l).Length);
            Assert.True(files > 0);
            Assert.All(project.TargetLanguages.SelectMany(l => project.GetTranslatableFiles(l)), f => Assert.Equal(first.Guid, f.Status.Guid));
            ProjectsView view = new ProjectsView(new ProjectsViewInfo());
            Form form = Host(view);
            DataList list = StudioFixture.Find<DataList>(view, "_dataListProjects");
            StudioFixture.Find<RadioButton>(view.SideBarControl, "_showAllProjects").PerformClick();
            Assert.True(StudioFixture.Pump(() => ((IEnumerable)list.DataSource ?? new object[0]).Cast<IProject>().Any(p => p.Name == project.Name)));
            Infragistics.Win.UltraWinChart.UltraChart chart = StudioFixture.Find<Infragistics.Win.UltraWinChart.UltraChart>(view, "_ultraChartStatus");
            chart.DataSource = null;
            using (MessageBoxCloser boxes = new MessageBoxCloser())
            {
                list.Rows.Cast<DataListRow>().First(r => ((IProject)r.DataObject.Obj).Name == project.Name).Selected = true;
                Assert.True(StudioFixture.Pump(() => chart.DataSource != null || boxes.Texts.Count > 0), boxes.AllText);
                Assert.Empty(boxes.Texts);
                System.Data.DataTable byStatus = (System.Data.DataTable)chart.DataSource;
                Assert.Equal(project.Workflow.FileStatuses.Length - 1, byStatus.Rows.Count);
                Assert.Equal(files, byStatus.Rows.Cast<System.Data.DataRow>().Sum(r => (int)r[1]));
            }
            form.Hide();
            view.UninstallView();
            form.Dispose();
        }

        [Fact]
        public void FilesViewListsTheProjectFilesAndShowsASelectedFilesProperties()
        {
            IProject project = Project;
            ServerManager.CurrentProject = project;
            FilesView view = new FilesView(new FilesViewInfo());
            Form form = Host(view);
            view.RefreshView();
            FileExplorerControl explorer = StudioFixture.Find<FileExplorerControl>(view, "_fileExplorerControl");
            Func<string[]> shown = () => explorer.FileListControl.List.Rows.Cast<DataListRow>()
                .Select(r => ((FileListItem)r.DataObject.Obj).Name).OrderBy(n => n).ToArray();
            Assert.True(StudioFixture.Pump(() => shown().Length == 2));
            Assert.Equal(new[] { "a.txt", "b.txt" }, shown());
            // A selected file's properties show in the General and Details pages below the list.
            explorer.FileListControl.List.Rows.Cast<DataListRow>().First().Selected = true;
            FilePropertiesControl properties = null;
            Action<Control> walk = null;
            walk = c => { foreach (Control child in c.Controls) { properties = properties ?? child as FilePropertiesControl; walk(child); } };
            walk(explorer);
            Assert.Equal(2, properties.Count);
            Assert.True(StudioFixture.Pump(() => properties.File != null));
            form.Hide();
            view.UninstallView();
            form.Dispose();
        }

        [Fact]
        public void HomeDueListShowsTheFirstProjectsAndFilesDetailsOnceLoaded()
        {
            IProject project = Project;
            StartView view = new StartView(new StartViewInfo());
            Form form = Host(view);
            // The wizard's project is due by tomorrow, so the due list holds it and its files.
            MasterDetailControl due = StudioFixture.Find<MasterDetailControl>(view, "_dueMasterDetailControl");
            view.RefreshView();
            Assert.True(StudioFixture.Pump(() => !due.ProjectListControl.IsLoading && due.SelectedProject != null));
            Assert.Same(due.SelectedProject, StudioFixture.Find<ProjectDetailControl>(due, "ProjectDetailControl").Project);
            due.Mode = MasterDetailControlMode.Files;
            Assert.True(StudioFixture.Pump(() => !due.FileListControl.List.IsLoading && due.SelectedFile != null));
            Assert.Same(due.SelectedFile, StudioFixture.Find<FileDetailControl>(due, "FileDetailControl").File);
            // Both lists are loaded now: switching back and forth shows them without loading again.
            due.Mode = MasterDetailControlMode.Projects;
            Assert.False(due.ProjectListControl.IsLoading);
            due.Mode = MasterDetailControlMode.Files;
            Assert.False(due.FileListControl.List.IsLoading);
            form.Hide();
            view.UninstallView();
            form.Dispose();
        }

        [Fact]
        public void HomeShowsTheFilesOpenedInTheTagEditorAsRecentFilesMostRecentFirst()
        {
            ITranslatableFile[] files = Project.GetTranslatableFiles(Project.TargetLanguages[0]).OrderBy(f => f.Filename).ToArray();
            OpenFileManager.GetInstance().OpenFilesForTranslation(files);
            StartView view = new StartView(new StartViewInfo());
            Form form = Host(view);
            view.RefreshView();
            LinkLabel mostRecent = StudioFixture.Find<LinkLabel>(view, "_mostRecentFileLinkLabel");
            Assert.True(StudioFixture.Pump(() => mostRecent.Tag == files[1]));
            // The Recent panel's files, most recent first.
            MasterDetailControl recent = StudioFixture.Find<MasterDetailControl>(view, "_recentMasterDetailControl");
            recent.Mode = MasterDetailControlMode.Files;
            Assert.True(StudioFixture.Pump(() => !recent.FileListControl.List.IsLoading && recent.FileListControl.List.Rows.Count >= 2));
            Assert.Equal(new[] { files[1].Guid, files[0].Guid }, recent.FileListControl.List.Rows.Cast<DataListRow>().Take(2).Select(r => recent.FileListControl.GetProjectFile(r).Guid));
            TagEditorWrapper.DisposeAll();
            form.Hide();
            view.UninstallView();
            form.Dispose();
        }

        [Fact]
        public void HomeSideBarNewsBoxShowsItsFailureTitleForAFeedThatCannotBeRead()
        {
            string url = ApplicationOptions.RssUrl;
            ApplicationOptions.RssUrl = System.IO.Path.Combine(StudioFixture.Root, "no-such-feed.xml");
            try
            {
                StartViewSideBarControl sideBar = new StartViewSideBarControl();
                Form form = Host(sideBar);
                RSSView news = StudioFixture.Find<RSSView>(sideBar, "_rssView");
                Label title = StudioFixture.Find<Label>(news, "_titleLabel");
                Assert.True(StudioFixture.Pump(() => news.RssFeed != null));
                Assert.False(string.IsNullOrEmpty(news.EmptyTitle));
                Assert.Equal(news.EmptyTitle, title.Text);
                // The title is what the top of the box shows, not hidden under the item list.
                Assert.Same(title.Parent, news.GetChildAtPoint(new System.Drawing.Point(news.Width / 2, title.Height / 2)));
                form.Dispose();
            }
            finally
            {
                ApplicationOptions.RssUrl = url;
            }
        }

        [Fact]
        public void HomeSideBarNewsBoxTakesANewAddressWhileTheFeedIsStillLoading()
        {
            string url = ApplicationOptions.RssUrl;
            ApplicationOptions.RssUrl = System.IO.Path.Combine(StudioFixture.Root, "no-such-feed.xml");
            try
            {
                StartViewSideBarControl sideBar = new StartViewSideBarControl();
                Form form = Host(sideBar);
                RSSView news = StudioFixture.Find<RSSView>(sideBar, "_rssView");
                Assert.True(StudioFixture.Pump(() => news.RssFeed != null));
                int starts = 0, completes = 0;
                news.LoadStart += (s, e) => starts++;
                news.LoadComplete += (s, e) => completes++;
                // The second address arrives before the first load's result is handled; it is
                // loaded once that load is done.
                news.URL = System.IO.Path.Combine(StudioFixture.Root, "other-feed.xml");
                news.URL = System.IO.Path.Combine(StudioFixture.Root, "third-feed.xml");
                Assert.True(StudioFixture.Pump(() => completes == 2));
                Assert.Equal(2, starts);
                form.Dispose();
            }
            finally
            {
                ApplicationOptions.RssUrl = url;
            }
        }
    }
}
