using System;
using System.IO;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Xunit;

namespace Garletor.Tests.ProjectApi
{
	/// <summary>
	/// The local server's jobs as ServerManager drives them. The API keeps its server list in the
	/// user's data folder, which each test points at a folder of its own.
	/// </summary>
	public class LocalServerTests : UserDataFolderTest
	{
		public LocalServerTests() : base("ProjectApiTests")
		{
		}

		/// <summary>What ServerManager.Init does: find the local server, or add it, and log it in offline.</summary>
		static ILocalServer StartLocalServer(IApplication application, string localDataFolder)
		{
			// When local servers exist, the last one is used and localDataFolder is ignored, which
			// the restart tests rely on.
			ILocalServer server = application.Servers.OfType<ILocalServer>().LastOrDefault()
				?? application.AddLocalServer("Local", localDataFolder);
			server.Login(Credential.DefaultOfflineCredential);
			return server;
		}

		string WriteFile(string name, string text)
		{
			string path = Path.Combine(_root, name);
			File.WriteAllText(path, text);
			return path;
		}

		[Fact]
		public void ProjectWithFilesAndLanguagesSurvivesRestart()
		{
			string dataFolder = Path.Combine(_root, "Local");
			Language english = new Language("en-US"), german = new Language("de-DE"), french = new Language("fr-FR");
			using (IApplication application = ApplicationFactory.CreateApplication())
			{
				ILocalServer server = StartLocalServer(application, dataFolder);
				// As ProjectUtil does: the server's default settings, which new projects start from.
				TranslationMemorySettings tm = new TranslationMemorySettings { TermRecognitionOptions = new TranslationMemorySettingsTermRecognitionOptions { MinMatchValue = 55 } };
				server.DefaultSettings.TranslationMemorySettingsXml = SettingsUtil.SerializeTranslationMemorySettings(tm);
				ICustomer customer = server.AddCustomer("ACME", "pm@acme.example");
				IProject project = server.CreateNewProject("Manual", english);
				project.AddTargetLanguage(german);
				project.AddTargetLanguage(french);
				project.Customer = customer;
				project.AddTranslatableFile(WriteFile("intro.txt", "Hello world"), @"docs\");
				// The status is expected back by Guid after the restart.
				project.SetFileStatus(project.GetLocalizableFiles(german), project.Workflow.FileStatuses[2]);
				// The German settings start from the project defaults, so they inherit the TM
				// settings. French gets none and falls back to the project defaults object itself.
				ISettingsGroup settings = project.CreateNewTargetLanguageDefaultSettings(german, "German", project.DefaultSettings);
				settings.SetUserDefinedSettingsXml("VerificationPlugins.PluginList", "<VerificationPluginList/>");
				project.Save();
			}

			using (IApplication application = ApplicationFactory.CreateApplication())
			{
				// A different folder is passed on purpose: the server from the first run is found,
				// and its stored folder wins.
				ILocalServer server = StartLocalServer(application, Path.Combine(_root, "unused"));
				Assert.Equal(dataFolder, server.LocalDataFolder);
				IProject project = Assert.Single(server.MyProjects);
				Assert.Equal("Manual", project.Name);
				Assert.Equal(english, project.SourceLanguage);
				Assert.Equal(new[] { german, french }, project.TargetLanguages);
				Assert.Equal("ACME", project.Customer.Name);

				ITranslatableFile target = Assert.Single(project.GetTranslatableFiles(german));
				// The name in the project is the path prefix plus the file name, and the prefix
				// keeps its trailing backslash.
				Assert.Equal(@"docs\intro.txt", target.FilenameInProject);
				Assert.Equal(@"docs\", target.PathInProject);
				Assert.Equal(project.Workflow.FileStatuses[2].Guid, target.Status.Guid);
				Assert.Equal(english, target.SourceLanguageFile.Language);
				Assert.Equal("Hello world", File.ReadAllText(target.LocalFilePath));

				ISettingsGroup settings = project.GetTargetLanguageDefaultSettings(german);
				Assert.Equal("<VerificationPluginList/>", settings.GetUserDefinedSettingsXml("VerificationPlugins.PluginList"));
				Assert.Equal(55, SettingsUtil.DeserializeTranslationMemorySettings(settings.TranslationMemorySettingsXml).TermRecognitionOptions.MinMatchValue);
				Assert.Equal(server.DefaultSettings.TranslationMemorySettingsXml, project.DefaultSettings.TranslationMemorySettingsXml);
				Assert.Same(project.DefaultSettings, project.GetTargetLanguageDefaultSettings(french));

				// The delivery downloads each language's latest version under its name in the project.
				string delivery = Path.Combine(_root, "delivery", german.IsoCode);
				// The download rebuilds the "docs\" path under the delivery folder.
				project.GetLocalizableFiles(german)[0].DownloadLatestVersion(delivery);
				Assert.Equal("Hello world", File.ReadAllText(Path.Combine(delivery, "docs", "intro.txt")));
			}
		}

		[Fact]
		public void ArchivedProjectIsAttachedAgainFromItsProjectFile()
		{
			using (IApplication application = ApplicationFactory.CreateApplication())
			{
				ILocalServer server = StartLocalServer(application, Path.Combine(_root, "Local"));
				IProject project = server.CreateNewProject("Guide", new Language("en-US"));
				project.AddTargetLanguage(new Language("ja-JP"));
				// The project is started before archiving so the import can show it comes back
				// Started, with the same Guid.
				project.Start();
				Guid guid = project.Guid;

				project.Archive();
				Assert.Equal(ProjectStatus.Archived, Assert.Single(server.MyProjects).Status);

				// ServerManager.AttachProject builds the path from the folder and the name.
				string projectFile = Path.Combine(project.LocalDataFolder, project.Name + FileTypes.ProjectFileExtension);
				IProject attached = server.ImportProject(projectFile);
				Assert.Equal(guid, attached.Guid);
				Assert.Equal(ProjectStatus.Started, attached.Status);

				// A project file copied from elsewhere joins another server and stays after a restart.
				string copy = Path.Combine(_root, "copy");
				Directory.CreateDirectory(copy);
				File.Copy(projectFile, Path.Combine(copy, "Guide" + FileTypes.ProjectFileExtension));
				ILocalServer other = application.AddLocalServer("Other", Path.Combine(_root, "Other"));
				other.Login(Credential.DefaultOfflineCredential);
				// The import into a second server is checked again after a restart.
				other.ImportProject(Path.Combine(copy, "Guide" + FileTypes.ProjectFileExtension));
			}
			using (IApplication application = ApplicationFactory.CreateApplication())
			{
				IServer other = application.Servers.Single(s => s.Name == "Other");
				((ILocalServer)other).Login(Credential.DefaultOfflineCredential);
				Assert.Equal(new Language("ja-JP"), Assert.Single(other.MyProjects).TargetLanguages.Single());
			}
		}

		[Fact]
		public void ProjectNamesAndFilesAreChecked()
		{
			using (IApplication application = ApplicationFactory.CreateApplication())
			{
				ILocalServer server = StartLocalServer(application, Path.Combine(_root, "Local"));
				IProject first = server.CreateNewProject("Alpha", new Language("en-US"));
				IProject second = server.CreateNewProject("Beta", new Language("en-US"));

				// Names are compared without regard to case, both on create and on rename.
				Assert.Throws<ProjectApiException>(() => server.CreateNewProject("alpha", new Language("en-US")));
				Assert.Throws<ProjectApiException>(() => second.Name = "ALPHA");
				// A name with a slash is refused, since the name becomes a folder and file name.
				Assert.Throws<ProjectApiException>(() => server.CreateNewProject("A/B", new Language("en-US")));

				// Renaming moves the project's folder and file; the old name is free again.
				second.Name = "Gamma";
				Assert.True(File.Exists(Path.Combine(server.LocalDataFolder, "Gamma", "Gamma" + FileTypes.ProjectFileExtension)));
				Assert.Null(server.GetProject("Beta"));

				// A missing file throws FileNotFoundException, not ProjectApiException.
				Assert.Throws<FileNotFoundException>(() => first.AddTranslatableFile(Path.Combine(_root, "missing.txt"), ""));
				Assert.Throws<FileNotFoundException>(() => server.ImportProject(Path.Combine(_root, "missing" + FileTypes.ProjectFileExtension)));
				first.AddTranslatableFile(WriteFile("a.txt", "a"), "");
				Directory.CreateDirectory(Path.Combine(_root, "other"));
				// "A.txt" clashes with the existing "a.txt" even from another folder, and the
				// failed add leaves only one file.
				Assert.Throws<ProjectApiException>(() => first.AddTranslatableFile(WriteFile(Path.Combine("other", "A.txt"), "b"), ""));
				Assert.Single(first.GetTranslatableFiles(new Language("en-US")));
			}
		}

		[Fact]
		public void ChangedLocalDataFolderMovesTheProjects()
		{
			string oldFolder = Path.Combine(_root, "Local");
			string newFolder = Path.Combine(_root, "Moved", "Local");
			using (IApplication application = ApplicationFactory.CreateApplication())
			{
				ILocalServer server = StartLocalServer(application, oldFolder);
				server.CreateNewProject("Alpha", new Language("en-US")).AddTranslatableFile(WriteFile("a.txt", "text"), "");

				// A folder that holds something is refused, and nothing moves.
				string occupied = Path.Combine(_root, "Occupied");
				Directory.CreateDirectory(occupied);
				File.WriteAllText(Path.Combine(occupied, "x"), "");
				Assert.Throws<ProjectApiException>(() => server.LocalDataFolder = occupied);
				// The refused change leaves the folder setting as it was.
				Assert.Equal(oldFolder, server.LocalDataFolder);

				// As ServerManager.UpdateLocalServer does: log out, move, log in again.
				server.Logout();
				server.LocalDataFolder = newFolder;
				server.Login(Credential.DefaultOfflineCredential);
				// The move removes the old folder entirely.
				Assert.False(Directory.Exists(oldFolder));
			}
			using (IApplication application = ApplicationFactory.CreateApplication())
			{
				// The old folder is passed, but the stored new folder wins.
				ILocalServer server = StartLocalServer(application, oldFolder);
				Assert.Equal(newFolder, server.LocalDataFolder);
				IProject project = Assert.Single(server.MyProjects);
				Assert.Equal("text", File.ReadAllText(project.GetTranslatableFiles(new Language("en-US"))[0].LocalFilePath));
			}
		}
	}
}
