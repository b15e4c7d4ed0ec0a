using System;
using System.IO;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Xunit;

namespace Garletor.Tests.ProjectApi
{
	/// <summary>
	/// Project and return packages as the package wizards drive them: the project manager packs
	/// the German files (not the French ones), the translator imports the package as a new
	/// project on another machine (another user data folder), and the return package brings the
	/// translation back.
	/// </summary>
	public class PackageTests : UserDataFolderTest
	{
		public PackageTests() : base("PackageTests")
		{
		}

		IApplication StartOn(string machine)
		{
			UseDataFolder(Path.Combine(machine, "userdata"));
			IApplication application = ApplicationFactory.CreateApplication();
			ILocalServer server = application.Servers.OfType<ILocalServer>().FirstOrDefault()
				?? application.AddLocalServer("Local", Path.Combine(_root, machine, "Local"));
			server.Login(Credential.DefaultOfflineCredential);
			return application;
		}

		[Fact]
		public void ProjectPackageBecomesANewProjectAndTheReturnPackageBringsTheTranslationBack()
		{
			Language german = new Language("de-DE");
			string projectPackage = Path.Combine(_root, "Manual" + FileTypes.ProjectPackageFileExtension);
			string returnPackage = Path.Combine(_root, "Manual" + FileTypes.ReturnPackageFileExtension);
			string source = Path.Combine(_root, "intro.txt");
			File.WriteAllText(source, "Hello world");

			using (IApplication application = StartOn("pm"))
			{
				IProject project = application.Servers[0].CreateNewProject("Manual", new Language("en-US"));
				project.AddTargetLanguage(german);
				project.AddTargetLanguage(new Language("fr-FR"));
				project.AddTranslatableFile(source, "docs");
				IFileStatus translated = project.Workflow.FileStatuses[2];
				// Not yet packaged: the file lists read DateTime.MaxValue as "not set".
				Assert.Equal(DateTime.MaxValue, project.GetLocalizableFiles(german)[0].CurrentProjectPackageDueDate);
				IProjectPackageCreation creation = project.CreateProjectPackage("Manual_de", "Please translate", DateTime.Today, translated,
					project.GetLocalizableFiles(german), projectPackage);
				ILocalizableFile packaged = project.GetLocalizableFiles(german)[0];
				Assert.Equal(creation.Name, packaged.CurrentProjectPackage.Name);
				Assert.Equal(translated.Guid, packaged.CurrentProjectPackageTargetFileStatus.Guid);
				Assert.Equal(DateTime.Today, packaged.CurrentProjectPackageDueDate);
			}

			using (IApplication application = StartOn("translator"))
			{
				using (IPackagePreviewInfo preview = application.GetPackagePreviewInfo(projectPackage))
					Assert.True(preview.IsValid);
				IProject imported = application.ImportPackage(projectPackage).Project;
				Assert.True(imported.IsImported);
				Assert.Same(imported, Assert.Single(application.Servers[0].MyProjects));
				ITranslatableFile target = imported.GetTranslatableFiles(german).Single();
				Assert.Equal("Hello world", File.ReadAllText(target.LocalFilePath));
				File.WriteAllText(target.LocalFilePath, "Hallo Welt");
				// The return package wizard takes the files that came in the package, not the French one.
				ILocalizableFile[] files = imported.GetLocalizableFilesForProjectPackage();
				Assert.Equal(target.Guid, Assert.Single(files).Guid);
				imported.CreateReturnPackage(files, "Done", returnPackage);
			}

			using (IApplication application = StartOn("pm"))
			{
				IProject project = application.ImportPackage(returnPackage).Project;
				Assert.Equal("Manual", project.Name);
				ITranslatableFile returned = project.GetTranslatableFiles(german).Single();
				Assert.Equal("Hallo Welt", File.ReadAllText(returned.LocalFilePath));
				Assert.NotEqual(DateTime.MinValue, returned.LastProjectPackageImportedAt);
				Assert.Equal("Hello world", File.ReadAllText(project.GetTranslatableFiles(project.SourceLanguage).Single().LocalFilePath));
			}
		}

		[Fact]
		public void AFileThatIsNoPackageIsRefused()
		{
			string notAPackage = Path.Combine(_root, "notes" + FileTypes.ProjectPackageFileExtension);
			File.WriteAllText(notAPackage, "just text");
			using (IApplication application = StartOn("pm"))
			{
				using (IPackagePreviewInfo preview = application.GetPackagePreviewInfo(notAPackage))
					Assert.False(preview.IsValid);
				// A package file that does not exist is refused in the preview as well.
				using (IPackagePreviewInfo preview = application.GetPackagePreviewInfo(Path.Combine(_root, "missing" + FileTypes.ProjectPackageFileExtension)))
					Assert.False(preview.IsValid);
				Assert.Throws<ProjectApiException>(() => application.ImportPackage(notAPackage));
			}
		}
	}
}
