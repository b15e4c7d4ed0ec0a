using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;
using Garletor.Desktop.Studio.Common.Packages;
using Garletor.Desktop.Studio.NewProjectWizard.helpers;
using Garletor.ProjectApi;
using Xunit;
using WizardForm = Garletor.Desktop.Studio.NewProjectWizard.NewProjectWizard;

namespace Garletor.Tests.NewProjectWizard
{
    /// <summary>
    /// The new project wizard driven page by page as a user would. The program opens it only
    /// behind the client licence, which the licence stand-in refuses, so the test creates it
    /// itself as the licensed program would.
    /// </summary>
    [Collection("Studio")]
    public class NewProjectWizardTests
    {
        private static WizardForm Open()
        {
            string root = StudioFixture.Root;
            WizardForm wizard = new WizardForm();
            wizard.Show();
            Assert.True(StudioFixture.Pump(() => wizard.CurrentPage != null));
            return wizard;
        }

        /// <summary>Start page: creates the project on the local server; then the details page.</summary>
        private static void ToDetails(WizardForm wizard)
        {
            Assert.True(wizard.GoNext());
            Assert.NotNull(wizard.Project);
            Assert.Same(StudioFixture.Server, wizard.Project.Server);
        }

        private static void Close(WizardForm wizard)
        {
            wizard.Cancel(false);
            wizard.Dispose();
        }

        /// <summary>The project the wizard made, found on the server by name: used by the view tests.</summary>
        public static IProject CreateProject(string name, string[] files)
        {
            WizardForm wizard = Open();
            using (MessageBoxCloser boxes = new MessageBoxCloser())
            {
                ToFiles(wizard, boxes, name, 1031, 1036);
                Drop(wizard, files);
                // files, translation memories, termbases, settings, summary: the missing TMs and
                // master termbase are warnings, answered Yes
                for (int i = 0; i < 5; i++)
                    Assert.True(wizard.GoNext(), wizard.CurrentPage.GetType().Name + ": " + boxes.AllText);

                Assert.True(StudioFixture.Pump(() => wizard.CurrentPage.CanFinish()), boxes.AllText);
                Assert.True(wizard.DoFinish());
            }
            wizard.Dispose();
            return StudioFixture.Server.GetProject(name);
        }

        [Fact]
        public void CreatesProjectWithTwoTargetLanguagesAndTwoFiles()
        {
            string name = "Wizard " + Guid.NewGuid().ToString("N").Substring(0, 8);
            IProject project = CreateProject(name, StudioFixture.SourceFiles());

            Assert.NotNull(project);
            Assert.Equal(new[] { 1031, 1036 }, project.TargetLanguages.Select(l => l.Lcid).OrderBy(l => l).ToArray());
            Assert.Equal(new[] { "a.txt", "b.txt" },
                project.GetTranslatableFiles(project.SourceLanguage).Select(f => f.Filename).OrderBy(f => f).ToArray());
            Assert.Equal(name, ServerManager.CurrentProject.Name);
            // the details page's default due date: today at 18:00, or tomorrow once that has passed
            Assert.Contains(project.DueDate, new[] { DateTime.Today.AddHours(18), DateTime.Today.AddHours(42) });
        }

        /// <summary>From the start page to the languages page, with this project name (a new one if null).</summary>
        private static void ToLanguages(WizardForm wizard, MessageBoxCloser boxes, string name)
        {
            ToDetails(wizard);
            StudioFixture.Find<TextBox>(wizard.CurrentPage, "_textBoxName").Text = name ?? "Pages " + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.True(wizard.GoNext(), boxes.AllText);
        }

        /// <summary>
        /// From the start page to the files page, with this project name (a new one if null)
        /// and these target languages.
        /// </summary>
        private static void ToFiles(WizardForm wizard, MessageBoxCloser boxes, string name, params int[] lcids)
        {
            ToLanguages(wizard, boxes, name);
            foreach (int lcid in lcids)
            {
                StudioFixture.Find<FlagsListBox>(wizard.CurrentPage, "_flagsListBoxAvailable").SelectedLCIDs = new[] { lcid };
                StudioFixture.Call(wizard.CurrentPage, "buttonAdd_Click", null, EventArgs.Empty);
            }
            Assert.True(wizard.GoNext(), boxes.AllText);
        }

        /// <summary>From the files page to the settings page, with its advanced settings shown.</summary>
        private static void ToAdvancedSettings(WizardForm wizard, MessageBoxCloser boxes)
        {
            // files, translation memories, termbases: the missing TMs are a warning, answered Yes
            for (int i = 0; i < 3; i++)
                Assert.True(wizard.GoNext(), boxes.AllText);
            StudioFixture.Call(wizard.CurrentPage, "_buttonAdvanced_Click", null, EventArgs.Empty);
        }

        private static void Drop(WizardForm wizard, params string[] files)
        {
            StudioFixture.Call(wizard.CurrentPage, "_fileListControl_DragDrop", null, new DragEventArgs(
                new DataObject(DataFormats.FileDrop, files), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        [Fact]
        public void FilesPageShownAgainAddsFilesToTheRootFolder()
        {
            WizardForm wizard = Open();
            try
            {
                using (MessageBoxCloser boxes = new MessageBoxCloser())
                {
                    ToFiles(wizard, boxes, null, 1031);
                    string[] files = StudioFixture.SourceFiles();
                    Drop(wizard, files[0]);
                    FileExplorerControl explorer = StudioFixture.Find<FileExplorerControl>(wizard.CurrentPage, "_fileExplorerControl");
                    ((ProjectFileData)explorer.FileData).AddFolder(explorer.SelectedFolder, "sub");
                    // back to the details page: Next on the project's own folder, spelled as the
                    // program's default location is (backslashes), then Next with the project
                    // renamed to a name before the old one (its root folder node is replaced)
                    Assert.True(wizard.GoBack());
                    Assert.True(wizard.GoBack());
                    string folder = wizard.Project.LocalDataFolder;
                    StudioFixture.Find<TextBox>(wizard.CurrentPage, "_textBoxLocation").Text = System.IO.Path.GetDirectoryName(folder) + "\\" + System.IO.Path.GetFileName(folder);
                    Assert.True(wizard.GoNext(), boxes.AllText);
                    Assert.True(wizard.GoBack());
                    StudioFixture.Find<TextBox>(wizard.CurrentPage, "_textBoxName").Text = "Back " + Guid.NewGuid().ToString("N").Substring(0, 8);
                    Assert.True(wizard.GoNext(), boxes.AllText);
                    Assert.True(wizard.GoNext(), boxes.AllText);
                    Drop(wizard, files[1]);

                    // only the details page's warning on its default due date (today at 18:00 until then)
                    Assert.All(boxes.Texts, t => Assert.StartsWith("The project is due today", t));
                    Assert.NotNull(explorer.FileData.GetRootFolders()[0].SubFolder("sub"));
                    Assert.Equal(new[] { "", "" }, wizard.Project.GetTranslatableFiles(wizard.Project.SourceLanguage).Select(f => f.PathInProject).ToArray());
                }
            }
            finally
            {
                Close(wizard);
            }
        }

        [Fact]
        public void LanguagesPageListsTargetsInNameOrderWithinTheirGroup()
        {
            WizardForm wizard = Open();
            try
            {
                using (MessageBoxCloser boxes = new MessageBoxCloser())
                {
                    // by language id: Arabic (Saudi Arabia), German, French; by name: Arabic, French, German
                    ToFiles(wizard, boxes, null, 1036, 1031, 1025);
                    Assert.True(wizard.GoBack());
                    Control page = wizard.CurrentPage, group = StudioFixture.Find<GroupBox>(page, "_groupBoxTargets");
                    foreach (string name in new[] { "_flagsListBoxAvailable", "_flagsListBoxSelected" })
                    {
                        FlagsListBox list = StudioFixture.Find<FlagsListBox>(page, name);
                        string[] names = list.Items.Cast<FlagsListBox.FlagsListBoxItem>().Select(i => i.DisplayName).ToArray();
                        Assert.Equal(names.OrderBy(n => n, StringComparer.CurrentCulture).ToArray(), names);
                        Assert.True(group.RectangleToClient(list.RectangleToScreen(list.ClientRectangle)).Bottom <= group.ClientSize.Height, name);
                    }
                    Assert.Equal(new[] { 1025, 1036, 1031 }, StudioFixture.Find<FlagsListBox>(page, "_flagsListBoxSelected").Items
                        .Cast<FlagsListBox.FlagsListBoxItem>().Select(i => i.LCID).ToArray());
                }
            }
            finally
            {
                Close(wizard);
            }
        }

        [Fact]
        public void LanguagesPageAddsAndRemovesTheSelectedTargets()
        {
            WizardForm wizard = Open();
            try
            {
                using (MessageBoxCloser boxes = new MessageBoxCloser())
                {
                    ToLanguages(wizard, boxes, null);
                    FlagsListBox available = StudioFixture.Find<FlagsListBox>(wizard.CurrentPage, "_flagsListBoxAvailable");
                    FlagsListBox selected = StudioFixture.Find<FlagsListBox>(wizard.CurrentPage, "_flagsListBoxSelected");
                    // by name: French (Belgium), (Canada), (France) side by side, then German, Italian
                    available.SelectedLCIDs = new[] { 2060, 3084, 1036, 1031, 1040 };
                    StudioFixture.Call(wizard.CurrentPage, "buttonAdd_Click", null, EventArgs.Empty);
                    selected.SelectedLCIDs = new[] { 3084, 1036, 1040 };
                    StudioFixture.Call(wizard.CurrentPage, "buttonRemove_Click", null, EventArgs.Empty);

                    int[] lcids = selected.Items.Cast<FlagsListBox.FlagsListBoxItem>().Select(i => i.LCID).OrderBy(l => l).ToArray();
                    Assert.Equal(new[] { 1031, 2060 }, lcids);
                    Assert.Equal(lcids, wizard.Project.TargetLanguages.Select(l => l.Lcid).OrderBy(l => l).ToArray());
                    Assert.Empty(available.SelectedItems);
                }
            }
            finally
            {
                Close(wizard);
            }
        }

        [Fact]
        public void SettingsPageKeepsUserDefinedSettings()
        {
            WizardForm wizard = Open();
            try
            {
                using (MessageBoxCloser boxes = new MessageBoxCloser())
                {
                    ToFiles(wizard, boxes, null, 1031);
                    Drop(wizard, StudioFixture.SourceFiles());
                    ToAdvancedSettings(wizard, boxes);
                    var control = StudioFixture.Find<Garletor.Desktop.Studio.Settings.SettingsControl>(wizard.CurrentPage, "_settingsControl");
                    // what the user-defined settings page's text box writes
                    control.Settings.UserDefinedSettings.Value = "note=v3";
                    Assert.True(wizard.GoBack());
                    Assert.True(wizard.GoNext(), boxes.AllText);

                    Assert.Equal("note=v3", control.Settings.UserDefinedSettings.Value);
                    Assert.Equal("note=v3", wizard.Project.DefaultSettings.GetUserDefinedSettingsXml("UserDefinedSettings"));
                    Assert.DoesNotContain("dataSource", boxes.AllText);
                }
            }
            finally
            {
                Close(wizard);
            }
        }

        [Fact]
        public void SettingsPageRemovesALanguageGroup()
        {
            WizardForm wizard = Open();
            try
            {
                using (MessageBoxCloser boxes = new MessageBoxCloser())
                {
                    ToFiles(wizard, boxes, null, 1031);
                    Drop(wizard, StudioFixture.SourceFiles());
                    // the group that Settings > Add... makes for German
                    wizard.Project.CreateNewTargetLanguageDefaultSettings(new Language(1031), "German", null);
                    ToAdvancedSettings(wizard, boxes);
                    ComboBox groups = StudioFixture.Find<ComboBox>(wizard.CurrentPage, "_comboBoxGroups");
                    groups.SelectedIndex = 1;
                    StudioFixture.Call(wizard.CurrentPage, "buttonGroupRemove_Click", null, EventArgs.Empty);

                    Assert.Equal(0, groups.SelectedIndex);
                    Assert.Single(wizard.Project.SettingsGroups);
                    Assert.DoesNotContain("Object reference", boxes.AllText);
                }
            }
            finally
            {
                Close(wizard);
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DetailsPageRefusesAMissingOrDuplicateName(bool duplicate)
        {
            string name = "";
            if (duplicate)
            {
                name = "Taken " + Guid.NewGuid().ToString("N").Substring(0, 8);
                StudioFixture.Server.CreateNewProject(name, new Language("en-US"));
            }
            WizardForm wizard = Open();
            try
            {
                using (MessageBoxCloser boxes = new MessageBoxCloser())
                {
                    ToDetails(wizard);
                    Control details = wizard.CurrentPage;
                    StudioFixture.Find<TextBox>(details, "_textBoxName").Text = name;
                    Assert.False(wizard.GoNext());
                    Assert.Same(details, wizard.CurrentPage);
                    Assert.Contains(duplicate ? "already exists" : "Enter a name", boxes.AllText);
                }
            }
            finally
            {
                Close(wizard);
            }
        }

        [Fact]
        public void LanguagesPageRefusesNoTargetLanguage()
        {
            WizardForm wizard = Open();
            try
            {
                using (MessageBoxCloser boxes = new MessageBoxCloser())
                {
                    ToLanguages(wizard, boxes, null);
                    Control languages = wizard.CurrentPage;
                    Assert.False(wizard.GoNext());
                    Assert.Same(languages, wizard.CurrentPage);
                    Assert.Contains("at least one target language", boxes.AllText);
                }
            }
            finally
            {
                Close(wizard);
            }
        }

        [Fact]
        public void LanguagesPageRefusesATargetAsSourceAtNext()
        {
            WizardForm wizard = Open();
            try
            {
                using (MessageBoxCloser boxes = new MessageBoxCloser())
                {
                    ToLanguages(wizard, boxes, null);
                    Control languages = wizard.CurrentPage;
                    StudioFixture.Find<FlagsListBox>(languages, "_flagsListBoxAvailable").SelectedLCIDs = new[] { 1031, 1036 };
                    StudioFixture.Call(languages, "buttonAdd_Click", null, EventArgs.Empty);
                    StudioFixture.Find<FlagsComboBox>(languages, "_flagsComboBoxSource").SelectedLCID = 1031;
                    Assert.False(wizard.GoNext());
                    Assert.Contains("cannot also be a target language", boxes.AllText);
                    // German removed from the targets, as the page's message asks
                    StudioFixture.Find<FlagsListBox>(languages, "_flagsListBoxSelected").SelectedLCIDs = new[] { 1031 };
                    StudioFixture.Call(languages, "buttonRemove_Click", null, EventArgs.Empty);
                    Assert.True(wizard.GoNext(), boxes.AllText);

                    Assert.Equal(1031, wizard.Project.SourceLanguage.Lcid);
                    Assert.Equal(new[] { 1036 }, wizard.Project.TargetLanguages.Select(l => l.Lcid).ToArray());
                }
            }
            finally
            {
                Close(wizard);
            }
        }

        /// <summary>
        /// Create project package on a project the wizard made, opened as the Project command
        /// opens it: once the package is made the last page offers Finish (not Cancel), and
        /// Finish closes the wizard with the package kept.
        /// </summary>
        [Fact]
        public void CreateProjectPackageEndsWithFinishAndKeepsThePackage()
        {
            IProject project = CreateProject("Package " + Guid.NewGuid().ToString("N").Substring(0, 8), StudioFixture.SourceFiles());
            string folder = Path.Combine(StudioFixture.Root, "packages-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            using (MessageBoxCloser boxes = new MessageBoxCloser())
            using (CreateProjectPackageWizard wizard = new CreateProjectPackageWizard())
            {
                wizard.Mode = Garletor.Desktop.Studio.Common.Packages.CreateProjectPackageWizardMode.Project;
                wizard.Project = project;
                Assert.True(wizard.CheckFiles());
                wizard.Show();
                Assert.True(StudioFixture.Pump(() => wizard.CurrentPage != null
                    && ((ProjectFileSelectionPage)wizard.CurrentPage).SelectedFiles.Length > 0));
                // files, options, packages, then the processing page makes the package
                Assert.True(wizard.GoNext(), boxes.AllText);
                StudioFixture.Find<TextBox>(wizard.CurrentPage, "_targetFolderTextBox").Text = folder;
                Assert.True(wizard.GoNext(), boxes.AllText);
                Assert.True(wizard.GoNext(), boxes.AllText);
                // Finish is pressed once the stop is over, as a user can: the progress control
                // keeps its lock while its stop invokes the button update on this thread
                ProgressControl progress = StudioFixture.Find<ProgressControl>(wizard.CurrentPage, "_progressControl");
                Assert.True(StudioFixture.Pump(() =>
                {
                    if (!wizard.CurrentPage.CanFinish() || !System.Threading.Monitor.TryEnter(progress))
                        return false;
                    System.Threading.Monitor.Exit(progress);
                    return true;
                }), boxes.AllText);
                Assert.False(wizard.CurrentPage.CanCancel());
                Assert.True(wizard.DoFinish());
                Assert.Equal(DialogResult.OK, wizard.DialogResult);
            }
            Assert.Single(Directory.GetFiles(folder, "*" + FileTypes.ProjectPackageFileExtension));
        }

        /// <summary>
        /// The progress list's Show error button, handed over enabled, is disabled until the row of
        /// a failed action is selected: a click before any row is selected opens nothing.
        /// </summary>
        [Fact]
        public void ProgressControlDisablesItsShowErrorButtonUntilAFailedRowIsSelected()
        {
            using (Form form = new Form())
            {
                ProgressControl progress = new ProgressControl();
                Button button = new Button();
                form.Controls.Add(progress);
                form.Controls.Add(button);
                progress.ShowErrorDetailsButton = button;
                form.Show();
                Assert.False(button.Enabled);
                button.PerformClick();
            }
        }

        /// <summary>
        /// A bilingual file whose user settings name no languages: its first segment's languages
        /// are the source, then the target, as the bilingual reference page reads them.
        /// </summary>
        [Fact]
        public void BilingualFileWithoutLanguageSettingsTakesItsSegmentLanguages()
        {
            string file = Path.Combine(StudioFixture.Root, "bilingual-" + Guid.NewGuid().ToString("N") + ".txt.ttx");
            File.WriteAllText(file,
                "<?xml version=\"1.0\"?><TaggedText><FrontMatter><UserSettings DataType=\"HTML\"/></FrontMatter><Body><Raw>" +
                "<Tu MatchPercent=\"0\"><Tuv Lang=\"EN-US\">Hello world.</Tuv><Tuv Lang=\"DE-DE\">Hallo Welt.</Tuv></Tu>" +
                "</Raw></Body></TaggedText>");

            DrarovexTagLanguageChecker checker = new DrarovexTagLanguageChecker(file, true);
            Assert.True(checker.IsBilingual);
            Assert.Equal("en-US", checker.SourceLanguage.IsoCode);
            Assert.Equal("de-DE", checker.TargetLanguage.IsoCode);
        }

        /// <summary>
        /// A project with a.txt and b.txt in German, as the bilingual reference page shows it, and
        /// a map file in a new folder listing the two with the given bilingual paths.
        /// </summary>
        private static IProject MapProject(string bilingualA, string bilingualB, out string map)
        {
            string[] files = StudioFixture.SourceFiles();
            IProject project = StudioFixture.Server.CreateNewProject("Map " + Guid.NewGuid().ToString("N").Substring(0, 8), new Language("en-US"));
            project.AddTargetLanguage(new Language(1031));
            foreach (string file in files)
                project.AddTranslatableFile(file, "");
            map = Path.Combine(StudioFixture.Root, "map-" + Guid.NewGuid().ToString("N"), "map.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(map));
            foreach (string bilingual in new[] { bilingualA, bilingualB })
            {
                string path = Path.Combine(Path.GetDirectoryName(map), bilingual);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, "<TaggedText/>");
            }
            File.WriteAllText(map, files[0] + "\t" + bilingualA + "\n" + files[1] + "\t" + bilingualB + "\n");
            return project;
        }

        /// <summary>
        /// Add from map file, the bilingual files in two folders beside the map that share no
        /// leading folder: both are found there and added.
        /// </summary>
        [Fact]
        public void MapFileAddsBilingualFilesFromFoldersWithNothingInCommon()
        {
            string map;
            IProject project = MapProject(Path.Combine("de1", "a.txt.ttx"), Path.Combine("de2", "b.txt.ttx"), out map);
            Language german = new Language(1031);
            ContextTMWizardFileMapAdder adder = new ContextTMWizardFileMapAdder(project, new Folder("German"), german, map);
            adder.Start();

            Assert.Null(adder.Error);
            Assert.Equal(2, adder.AddedFiles.Count);
            Assert.All(project.GetTranslatableFiles(project.SourceLanguage), f => Assert.NotNull(f.GetBilingualReferenceFile(german)));
        }

        /// <summary>
        /// Add from map file cancelled once the project files are found, before any file is
        /// handled: the reference b.txt had before is kept.
        /// </summary>
        [Fact]
        public void MapFileCancelledKeepsReferencesThatWereThereBefore()
        {
            string map;
            IProject project = MapProject(Path.Combine("de", "a.txt.ttx"), Path.Combine("de", "b.txt.ttx"), out map);
            Language german = new Language(1031);
            ITranslatableFile b = project.GetTranslatableFile("b.txt", project.SourceLanguage);
            project.AddBilingualReferenceFile(Path.Combine(Path.GetDirectoryName(map), "de", "b.txt.ttx"), b, german, true);
            ContextTMWizardFileMapAdder adder = new ContextTMWizardFileMapAdder(project, new Folder("German"), german, map);
            // the progress dialog's Cancel, pressed while the bilingual files are looked for
            adder.CancelableProgress += delegate (string description, int percent, ref bool cancel) { if (percent == 5) cancel = true; };
            adder.Start();

            Assert.True(adder.Cancelled);
            Assert.NotNull(b.GetBilingualReferenceFile(german));
        }
    }
}
