using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;
using Garletor.Desktop.Studio.Common.Packages;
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
                ToDetails(wizard);
                StudioFixture.Find<TextBox>(wizard.CurrentPage, "_textBoxName").Text = name;
                Assert.True(wizard.GoNext(), boxes.AllText);

                foreach (int lcid in new[] { 1031, 1036 })
                {
                    StudioFixture.Find<FlagsListBox>(wizard.CurrentPage, "_flagsListBoxAvailable").SelectedLCIDs = new[] { lcid };
                    StudioFixture.Call(wizard.CurrentPage, "buttonAdd_Click", null, EventArgs.Empty);
                }
                Assert.True(wizard.GoNext(), boxes.AllText);

                DataObject drop = new DataObject(DataFormats.FileDrop, files);
                StudioFixture.Call(wizard.CurrentPage, "_fileListControl_DragDrop", null,
                    new DragEventArgs(drop, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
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
                    ToDetails(wizard);
                    StudioFixture.Find<TextBox>(wizard.CurrentPage, "_textBoxName").Text = "NoTargets " + Guid.NewGuid().ToString("N").Substring(0, 8);
                    Assert.True(wizard.GoNext(), boxes.AllText);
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
                Assert.True(StudioFixture.Pump(() => wizard.CurrentPage.CanFinish()), boxes.AllText);
                Assert.False(wizard.CurrentPage.CanCancel());
                Assert.True(wizard.DoFinish());
                Assert.Equal(DialogResult.OK, wizard.DialogResult);
            }
            Assert.Single(Directory.GetFiles(folder, "*" + FileTypes.ProjectPackageFileExtension));
        }
    }
}
