using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using Garletor.Core.Globalization;
using Garletor.Plugins.TagEditorPlugins;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Xunit;

namespace Garletor.Tests.Tasks
{
	/// <summary>
	/// The workflow's own steps (Scan, Verify) as the program runs them: a task made from the
	/// workflow's template on a local project's target files, started, and run to its end.
	/// </summary>
	public class TaskStepTests : UserDataFolderTest
	{
		readonly IApplication _application;
		readonly IProject _project;
		readonly Language _german = new Language("de-DE");

		public TaskStepTests() : base("TaskStepTests")
		{
			_application = ApplicationFactory.CreateApplication();
			IServer server = _application.AddLocalServer("Local", Path.Combine(_root, "Local"));
			server.Login(Credential.DefaultOfflineCredential);
			_project = server.CreateNewProject("Manual", new Language("en-US"));
			_project.AddTargetLanguage(_german);
		}

		public override void Dispose()
		{
			_application.Dispose();
			base.Dispose();
		}

		void AddFile(string name, string text)
		{
			string path = Path.Combine(_root, name);
			File.WriteAllText(path, text);
			_project.AddTranslatableFile(path, "");
		}

		IAutomaticTask Run(string templateName)
		{
			IAutomaticTask task = _project.CreateNewAutomaticTask(_project.Workflow.GetTaskTemplate(templateName), _project.GetTranslatableFiles(_german));
			task.Start();
			// Unlike the other task tests, this waits only while the task is Running, for up to 15
			// s.
			for (int i = 0; i < 300 && task.Status == TaskStatus.Running; i++)
				Thread.Sleep(50);
			return task;
		}

		[Fact]
		public void ScanCountsTheWordsOfTwoFiles()
		{
			AddFile("intro.txt", "Hello world. This is a test.");
			AddFile("notes.txt", "One two three.");

			IAutomaticTask task = Run("Scan");

			Assert.Equal(TaskStatus.Completed, task.Status);
			// 6 = "Hello world." (2) + "This is a test." (4). The second file has 3 words.
			Assert.Equal(new[] { 6, 3 }, _project.GetTranslatableFiles(_german).Select(f => f.WordCount.Total));
			// 9 = 6 + 3, all untranslated because the project has no memory.
			Assert.Equal(9, _project.GetWordCount(_german).Untranslated);
			string reportPath = Path.Combine(_root, "report.xml");
			task.Reports.Single().SaveAs(reportPath, ReportFormat.Xml);
			XmlDocument report = new XmlDocument();
			report.Load(reportPath);
			// The report's language total agrees with the file counts: 9 words without a match.
			Assert.Equal("9", ((XmlElement)report.SelectSingleNode("/task/language/total/WordCount")).GetAttribute("noMatches"));
		}

		[Fact]
		public void AReportIsReadFromTheProjectsFolderAfterARename()
		{
			AddFile("intro.txt", "Hello world.");
			IAutomaticTask task = Run("Scan");

			// The project is renamed after the run, and the report must still be readable from the
			// project's folder under the new name.
			_project.Name = "Manual Winter";
			string reportPath = Path.Combine(_root, "report.xml");
			task.Reports.Single().SaveAs(reportPath, ReportFormat.Xml);
			Assert.Contains("WordCount", File.ReadAllText(reportPath));
		}

		[Fact]
		public void ScanAnalysesAgainstTheTranslationMemoryUnderTheProjectsSettings()
		{
			// The engine is set up from these settings (minimum match value, styles not to translate).
			TranslationMemorySettings settings = new TranslationMemorySettings
			{
				TranslationMemoryOptions = new TranslationMemorySettingsTranslationMemoryOptions { Tools = new TranslationMemorySettingsTranslationMemoryOptionsTools { TranslateMinMatch = 75 } },
				NonTranslatableParagraphs = new TranslationMemorySettingsNonTranslatableParagraphs { Style = new[] { new TranslationMemorySettingsNonTranslatableParagraphsStyle { Name = "Code" } } }
			};
			// The scan takes its engine setup from this XML in the project's default settings.
			_project.DefaultSettings.TranslationMemorySettingsXml = SettingsUtil.SerializeTranslationMemorySettings(settings);
			string memory = Path.Combine(_root, "memory.txt");
			// Each memory line holds the language, source and target, separated by tabs.
			File.WriteAllText(memory, "de-DE\tHello world.\tHallo Welt.\n");
			_project.MasterTranslationMemory.AddPhysicalTranslationMemory(memory, _german);
			AddFile("intro.txt", "Hello world. Good bye.");

			IAutomaticTask task = Run("Scan");

			Assert.Equal(TaskStatus.Completed, task.Status);
			IWordCountInformation count = _project.GetTranslatableFiles(_german).Single().WordCount;
			// "Hello world." gives 2 words as a 100% match. "Good bye." gives 2 words with no
			// match.
			Assert.Equal(2, count.Matches100);
			Assert.Equal(2, count.NoMatches);
		}

		[Fact]
		public void CalculateTranslationProgressCountsOnlyTextWithoutATranslationAsUntranslated()
		{
			// One unit translated from scratch (match value 0), one from a fuzzy match; "Good bye." has no translation.
			AddFile("help.htm.ttx",
				"<?xml version=\"1.0\"?><TaggedText><FrontMatter><UserSettings DataType=\"HTML\" SourceLanguage=\"EN-US\" TargetLanguage=\"DE-DE\"/></FrontMatter><Body><Raw>" +
				"<Tu MatchPercent=\"0\"><Tuv Lang=\"EN-US\">Hello world.</Tuv><Tuv Lang=\"DE-DE\">Hallo Welt.</Tuv></Tu> " +
				"<Tu MatchPercent=\"80\"><Tuv Lang=\"EN-US\">Open the file.</Tuv><Tuv Lang=\"DE-DE\">Die Datei öffnen.</Tuv></Tu> " +
				"Good bye.</Raw></Body></TaggedText>");

			IAutomaticTask task = Run("CalculateTranslationProgress");

			Assert.Equal(TaskStatus.Completed, task.Status);
			IWordCountInformation count = _project.GetTranslatableFiles(_german).Single().WordCount;
			// 7 = 2 + 3 + 2 words across the three segments.
			Assert.Equal(7, count.Total);
			// Only "Good bye." (2 words) is untranslated. A unit with match value 0 still counts
			// as translated.
			Assert.Equal(2, count.Untranslated);
		}

		[Fact]
		public void VerifyLeavesOutAPluginTheGlobalSettingsSwitchOffUnlessTheProjectsListChecksIt()
		{
			const string xmlValidatorId = "{FB5A9718-BE1C-4823-8B0D-28412F3C89BC}";
			AddFile("broken.xml", "<root>\n  <item>\n</root>");
			ITranslatableFile file = _project.GetTranslatableFile("broken.xml", _german);
			// Unchecked in the verification plug-ins dialog's global settings, as its OK saves it.
			using (PluginInfoList global = new PluginInfoList(_project.Server, new Drarovex.Interop.TagEditor.ApplicationClass()))
			{
				global.Load();
				// The plug-in is switched off in the global list, which is saved as the dialog's
				// OK would save it.
				global[xmlValidatorId].Enabled = false;
				global.Save();
			}
			try
			{
				Run("Verify");
				// No auxiliary file at all means the plug-in was left out of the run.
				Assert.Empty(file.AuxiliaryFiles);

				using (PluginInfoList own = new PluginInfoList(_project, new Drarovex.Interop.TagEditor.ApplicationClass()))
				{
					own.Load();
					// The project's own list switches the plug-in back on and takes precedence
					// over the global flag.
					own[xmlValidatorId].Enabled = true;
					own.Save();
				}
				Run("Verify");
				// The one auxiliary file is the plug-in's verification report.
				Assert.Single(file.AuxiliaryFiles);
			}
			finally
			{
				// The editor keeps the global flags in the user's registry.
				new Drarovex.Interop.TagEditor.ApplicationClass().PlugInManager.RegisteredPlugins[xmlValidatorId].IsActive = true;
			}
		}

		[Fact]
		public void VerifyFindsAnUnpairedTagAndAnXmlError()
		{
			AddFile("sample.ttx",
				"<?xml version=\"1.0\"?><Ttx><FrontMatter>" +
				"<UserSettings DataType=\"XML\" SourceLanguage=\"EN-US\" TargetLanguage=\"DE-DE\" SettingsRelativePath=\"sample.ini\"/>" +
				"</FrontMatter><Body><Raw><Tu>" +
				"<Tuv Lang=\"EN-US\"><ut Type=\"start\">&lt;b&gt;</ut>Hello<ut Type=\"end\">&lt;/b&gt;</ut></Tuv>" +
				"<Tuv Lang=\"DE-DE\">Hallo<ut Type=\"end\">&lt;/b&gt;</ut></Tuv>" +
				"</Tu></Raw></Body></Ttx>");
			AddFile("broken.xml", "<root>\n  <item>\n</root>");

			IAutomaticTask task = Run("Verify");

			Assert.Equal(TaskStatus.Completed, task.Status);
			// The German translation has a closing </b> with no opening tag.
			XmlElement ttxMessage = VerificationMessage("sample.ttx");
			Assert.Equal("</b>", ttxMessage.SelectSingleNode("Tag").InnerText);
			Assert.Equal("teError", ttxMessage.SelectSingleNode("ErrorLevel").InnerText);
			XmlElement xmlMessage = VerificationMessage("broken.xml");
			Assert.Equal("teTargetFile", xmlMessage.SelectSingleNode("Location/LocationType").InnerText);
			Assert.Equal("3", xmlMessage.SelectSingleNode("Location/StartParagraph").InnerText);
		}

		[Fact]
		public void VerifyHandsTheXmlValidatorTheTranslationOfABilingualXmlFile()
		{
			// The German translation of catalog.xml writes a bare "&" into the XML.
			AddFile("catalog.xml.ttx",
				"<?xml version=\"1.0\"?><TaggedText><FrontMatter><UserSettings DataType=\"XML\" SourceLanguage=\"EN-US\" TargetLanguage=\"DE-DE\"/></FrontMatter><Body><Raw>" +
				"<ut Type=\"start\" Style=\"external\" DisplayText=\"item\">&lt;item&gt;</ut>" +
				"<Tu><Tuv Lang=\"EN-US\">Tomatoes and peppers</Tuv><Tuv Lang=\"DE-DE\">Tomaten &amp; Paprika</Tuv></Tu>" +
				"<ut Type=\"end\" Style=\"external\" DisplayText=\"item\">&lt;/item&gt;</ut></Raw></Body></TaggedText>");

			IAutomaticTask task = Run("Verify");

			Assert.Equal(TaskStatus.Completed, task.Status);
			// The error is located in the target file, so the validator checked the translation,
			// not the source.
			Assert.Equal("teTargetFile", VerificationMessage("catalog.xml.ttx").SelectSingleNode("Location/LocationType").InnerText);
		}

		[Fact]
		public void VerifyLeavesAFileThatPassesWithoutAReport()
		{
			AddFile("broken.xml", "<root>\n  <item>\n</root>");
			Run("Verify");
			ITranslatableFile file = _project.GetTranslatableFile("broken.xml", _german);
			// This writes well-formed XML into the file's local copy. The second run must then
			// drop the report left by the first.
			File.WriteAllText(file.LocalFilePath, "<root>\n  <item/>\n</root>");

			IAutomaticTask task = Run("Verify");

			Assert.Equal(TaskStatus.Completed, task.Status);
			Assert.Empty(file.AuxiliaryFiles);
		}

		/// <summary>The one message of the file's verification report, as the editor reads it.</summary>
		XmlElement VerificationMessage(string filename)
		{
			ITranslatableFile file = _project.GetTranslatableFile(filename, _german);
			// The report is found by its filename suffix. Assert.Single fails on zero or more than
			// one.
			IAuxiliaryFile report = Assert.Single(file.AuxiliaryFiles, a => a.Filename.EndsWith(".verificationreport.xml"));
			XmlDocument document = new XmlDocument();
			document.Load(report.LocalFilePath);
			// This fails unless the report holds exactly one message.
			return (XmlElement)Assert.Single(document.SelectNodes("//Message").Cast<XmlNode>());
		}
	}
}
