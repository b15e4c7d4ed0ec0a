using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Garletor.Core.Globalization;
using Garletor.Desktop.Studio.Common.Files;
using Garletor.ProjectApi;
using Garletor.ProjectApi.AutomaticTasks;
using Xunit;

namespace Garletor.Tests.Tasks
{
	/// <summary>
	/// The automatic tasks (deliver project, S-Tag verification) as the program runs them: a task
	/// made from the workflow's template on a local project's files, started, and run to its end.
	/// The API keeps its server list in the user's data folder, which each test points at a folder
	/// of its own.
	/// </summary>
	[Collection("UserDataFolder")]
	public class AutomaticTaskTests : UserDataFolderTest
	{
		readonly IApplication _application;
		readonly IProject _project;
		readonly Language _german = new Language("de-DE");
		readonly Language _french = new Language("fr-FR");

		public AutomaticTaskTests() : base("TaskTests")
		{
			// Each test gets a local server under its own folder, an offline login, and a project
			// with two target languages.
			_application = ApplicationFactory.CreateApplication();
			IServer server = _application.AddLocalServer("Local", Path.Combine(_root, "Local"));
			server.Login(Credential.DefaultOfflineCredential);
			_project = server.CreateNewProject("Manual", new Language("en-US"));
			_project.AddTargetLanguage(_german);
			_project.AddTargetLanguage(_french);
		}

		public override void Dispose()
		{
			// The application is disposed before the base class runs its own cleanup.
			_application.Dispose();
			base.Dispose();
		}

		string WriteFile(string name, string text)
		{
			string path = Path.Combine(_root, name);
			File.WriteAllText(path, text);
			return path;
		}

		IAutomaticTask Run(string templateName, IProjectFile[] files, string parameterName, object parameter)
		{
			IAutomaticTask task = _project.CreateNewAutomaticTask(_project.Workflow.GetTaskTemplate(templateName), files);
			// A null parameter name means the task gets no parameter.
			if (parameterName != null)
				task.AddParameter(parameterName, parameter);
			task.Start();
			// This polls for up to 300 × 50 ms = 15 s while the task is running or cancelling. The
			// task is returned in whatever state it reached, so a timeout shows up as a failed
			// status assertion.
			for (int i = 0; i < 300 && (task.Status == TaskStatus.Running || task.Status == TaskStatus.Cancelling); i++)
				Thread.Sleep(50);
			return task;
		}

		DeliverProjectOptions DeliveryTo(string folder)
		{
			return new DeliverProjectOptions { TargetLanguages = new[] { _german.Lcid, _french.Lcid }, TargetLocation = folder };
		}

		[Fact]
		public void DeliverProjectWritesTheTargetFilesPerLanguage()
		{
			_project.AddTranslatableFile(WriteFile("intro.txt", "Hello world"), "");
			string delivery = Path.Combine(_root, "delivery");

			IAutomaticTask task = Run("DeliverProject", _project.GetLocalizableFilesForProjectPackage(), "DeliverProjectOptions", DeliveryTo(delivery));

			Assert.Equal(TaskStatus.Completed, task.Status);
			// With no translation, the target file holds the source text. Files are delivered
			// under one folder per culture name.
			Assert.Equal("Hello world", File.ReadAllText(Path.Combine(delivery, "de-DE", "intro.txt")));
			Assert.True(File.Exists(Path.Combine(delivery, "fr-FR", "intro.txt")));
		}

		[Fact]
		public void DeliverProjectStopsWhenTheUserCancelsAnOverwrite()
		{
			_project.AddTranslatableFile(WriteFile("intro.txt", "Hello world"), "");
			string delivery = Path.Combine(_root, "delivery");
			Directory.CreateDirectory(Path.Combine(delivery, "de-DE"));
			File.WriteAllText(Path.Combine(delivery, "de-DE", "intro.txt"), "older delivery");
			DeliverProjectOptions options = DeliveryTo(delivery);
			// The handler answers Cancel for the German file that already exists.
			options.OverwriteFile += delegate(ILocalizableFile file, string path, out OverwriteFileEventResult result) { result = OverwriteFileEventResult.Cancel; };

			IAutomaticTask task = Run("DeliverProject", _project.GetLocalizableFilesForProjectPackage(), "DeliverProjectOptions", options);

			// Cancelling fails the whole task. The old file stays as it was, and the French file
			// is never written, so the task stops instead of moving on to the next language.
			Assert.Equal(TaskStatus.Failed, task.Status);
			Assert.Equal("older delivery", File.ReadAllText(Path.Combine(delivery, "de-DE", "intro.txt")));
			Assert.False(File.Exists(Path.Combine(delivery, "fr-FR", "intro.txt")));
		}

		[Fact]
		public void DeliverProjectFailsWithoutItsOptions()
		{
			_project.AddTranslatableFile(WriteFile("intro.txt", "Hello world"), "");

			IAutomaticTask task = Run("DeliverProject", _project.GetLocalizableFilesForProjectPackage(), null, null);

			Assert.Equal(TaskStatus.Failed, task.Status);
			// The error message names the missing parameter.
			Assert.Contains("DeliverProjectOptions", task.ErrorMessage);
		}

		[Fact]
		public void AFailedUpdateTMAndFinalizeRunsAgainFromItsFirstStepWhenStartedAgain()
		{
			_project.AddTranslatableFile(WriteFile("menu.htm.ttx",
				"<TaggedText><FrontMatter><UserSettings DataType=\"HTML\" SourceLanguage=\"EN-US\" TargetLanguage=\"DE-DE\"/></FrontMatter><Body><Raw>" +
				"<Tu><Tuv Lang=\"EN-US\">Hot soup.</Tuv><Tuv Lang=\"DE-DE\">Heisse Suppe.</Tuv></Tu></Raw></Body></TaggedText>"), "");
			string memory = WriteFile("memory.txt", "");
			_project.MasterTranslationMemory.AddPhysicalTranslationMemory(memory, _german);
			// A folder where the memory's file should be: the update can't write it.
			File.Delete(memory);
			Directory.CreateDirectory(memory);
			IAutomaticTask task = Run("UpdateTMFinalize", _project.GetTranslatableFiles(_german), null, null);
			Assert.Equal(TaskStatus.Failed, task.Status);

			// With the folder gone, the retry can write the memory file.
			Directory.Delete(memory);
			task.Start();

			Assert.Equal(TaskStatus.Completed, task.Status);
			// The translation appears in the memory only if the restarted task ran its update step
			// again rather than treating it as already done.
			Assert.Contains("Heisse Suppe.", File.ReadAllText(memory));
		}

		[Fact]
		public void FinalizeConvertsTheBilingualFilesBackAndDeliveryCopiesThem()
		{
			_project.AddTranslatableFile(WriteFile("help.htm.ttx",
				"<?xml version=\"1.0\"?><TaggedText><FrontMatter><UserSettings DataType=\"HTML\" SourceLanguage=\"EN-US\" TargetLanguage=\"DE-DE\"/></FrontMatter><Body><Raw>" +
				"<ut Type=\"start\" Style=\"external\" DisplayText=\"p\">&lt;p&gt;</ut><Tu><Tuv Lang=\"EN-US\">Sow the <ut Type=\"start\" DisplayText=\"i\">&lt;i&gt;</ut>tomato<ut Type=\"end\" DisplayText=\"i\">&lt;/i&gt;</ut> seeds.</Tuv>" +
				"<Tuv Lang=\"DE-DE\">Säen Sie die <ut Type=\"start\" DisplayText=\"i\">&lt;i&gt;</ut>Tomaten<ut Type=\"end\" DisplayText=\"i\">&lt;/i&gt;</ut>samen.</Tuv></Tu> <Tu><Tuv Lang=\"EN-US\">Water daily.</Tuv><Tuv Lang=\"DE-DE\"></Tuv></Tu>" +
				"<ut Type=\"end\" Style=\"external\" DisplayText=\"p\">&lt;/p&gt;</ut>\n</Raw></Body></TaggedText>"), "");
			string delivery = Path.Combine(_root, "delivery");

			// Finalize must complete first, because its converted files are what delivery copies.
			Assert.Equal(TaskStatus.Completed, Run("Finalize", _project.GetLocalizableFilesForProjectPackage(), null, null).Status);
			IAutomaticTask task = Run("DeliverProject", _project.GetLocalizableFilesForProjectPackage(), "DeliverProjectOptions", DeliveryTo(delivery));

			Assert.Equal(TaskStatus.Completed, task.Status);
			// The tags come back as markup, the empty German unit falls back to its source "Water
			// daily.", and the space between units is kept.
			Assert.Equal("<p>Säen Sie die <i>Tomaten</i>samen. Water daily.</p>\n", File.ReadAllText(Path.Combine(delivery, "de-DE", "help.htm")));
			// Only the converted file is delivered, not the bilingual .ttx.
			Assert.False(File.Exists(Path.Combine(delivery, "de-DE", "help.htm.ttx")));
		}

		[Fact]
		public void UpdateTMAndFinalizeDialogsOfferNoErrorsBeforeARun()
		{
			foreach (Form dialog in new Form[] { new UpdateTMDialog(), new FinalizeFilesDialog() })
			{
				// Each dialog is disposed after its check.
				using (dialog)
					Assert.False(dialog.Controls["_showErrorsButton"].Enabled);
			}
		}

		[Fact]
		public void STagVerificationReportsAMissingTagAndAttachesTheVerifierReport()
		{
			// A FrameMaker file as its conversion leaves it: bilingual, with the S-Tags as ut tags.
			// The second unit's translation lost its closing tag.
			_project.AddTranslatableFile(WriteFile("chapter.mif",
				"<TaggedText><FrontMatter><UserSettings SourceLanguage=\"EN-US\" TargetLanguage=\"DE-DE\"/></FrontMatter><Body><Raw>"
				+ "<Tu><Tuv Lang=\"EN-US\"><ut Type=\"start\">&lt;:b&gt;</ut>Save<ut Type=\"end\">&lt;:/b&gt;</ut></Tuv><Tuv Lang=\"DE-DE\"><ut Type=\"start\">&lt;:b&gt;</ut>Sichern<ut Type=\"end\">&lt;:/b&gt;</ut></Tuv></Tu>"
				+ "<Tu><Tuv Lang=\"EN-US\"><ut Type=\"start\">&lt;:i&gt;</ut>Open<ut Type=\"end\">&lt;:/i&gt;</ut></Tuv><Tuv Lang=\"DE-DE\"><ut Type=\"start\">&lt;:i&gt;</ut>Offnen</Tuv></Tu>"
				+ "</Raw></Body></TaggedText>"), "");
			ITranslatableFile target = _project.GetTranslatableFiles(_german).Single();

			IAutomaticTask task = Run("VerifySTags", new IProjectFile[] { target }, null, null);

			// The task completes even though it finds an error, and the error is reported only
			// through the report.
			Assert.Equal(TaskStatus.Completed, task.Status);
			string reportPath = Path.Combine(_root, "report.xml");
			task.Reports.Single().SaveAs(reportPath, ReportFormat.Xml);
			XmlDocument report = new XmlDocument();
			report.Load(reportPath);
			XmlElement file = (XmlElement)report.SelectSingleNode("/task/file");
			Assert.Equal("stErrors", file.GetAttribute("state"));
			// There is one error: the second unit's translation lacks its closing tag.
			Assert.Equal("1", file.GetAttribute("errors"));
			IAuxiliaryFile verifierReport = Assert.Single(target.AuxiliaryFiles, a => a.FileTypeName == "STaggerVerifyRtf");
			// The task report points to the verifier's report by the auxiliary file's guid.
			Assert.Equal(verifierReport.Guid.ToString(), file.GetAttribute("verifierReportGuid"));
			Assert.Contains("is missing in the translation", File.ReadAllText(verifierReport.LocalFilePath));
		}
	}
}
