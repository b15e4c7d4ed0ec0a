using System;
using System.IO;
using System.Linq;
using Drarovex.Interop.TagEditor;
using Garletor.Core.Globalization;
using Garletor.Plugins.TagEditorPlugins;
using Garletor.ProjectApi;
using Xunit;

namespace Garletor.Tests.Plugins
{
	/// <summary>
	/// The verification plug-ins dialog's jobs: PluginInfoList lists the editor's registered plug-ins
	/// and keeps their enabled flags and settings in the project, or in the editor without one.
	/// </summary>
	public class PluginInfoListTests : UserDataFolderTest
	{
		/// <summary>
		/// These are the ids of the two plug-ins the editor registers, and the list is expected in
		/// this order.
		/// </summary>
		const string GenericTagVerifierId = "{F8554967-6104-4FFD-8DA4-B38BF1B06076}";
		const string XmlValidatorId = "{FB5A9718-BE1C-4823-8B0D-28412F3C89BC}";

		readonly Garletor.ProjectApi.IApplication _application;
		readonly ILocalServer _server;
		readonly Drarovex.Interop.TagEditor.Application _tagEditor = new ApplicationClass();

		public PluginInfoListTests() : base("PluginInfoListTests")
		{
			_application = ApplicationFactory.CreateApplication();
			_server = _application.AddLocalServer("Local", Path.Combine(_root, "Local"));
			_server.Login(Credential.DefaultOfflineCredential);
		}

		public override void Dispose()
		{
			// The editor keeps its plug-ins' flags in the user's registry; every test starts with all on.
			foreach (IPlugin plugin in _tagEditor.PlugInManager.RegisteredPlugins)
			{
				plugin.IsActive = true;
			}
			_application.Dispose();
			base.Dispose();
		}

		IProject CreateProject()
		{
			IProject project = _server.CreateNewProject("Manual", new Language("en-US"));
			project.AddTargetLanguage(new Language("de-DE"));
			return project;
		}

		PluginInfoList LoadList(IProject project)
		{
			// Without a project, the list works on the server and the editor directly.
			PluginInfoList list = project != null ? new PluginInfoList(project, _tagEditor) : new PluginInfoList(_server, _tagEditor);
			list.Load();
			return list;
		}

		[Fact]
		public void ProjectKeepsEnabledFlagsOfProgramPlugins()
		{
			IProject project = CreateProject();
			using (PluginInfoList list = LoadList(project))
			{
				Assert.Equal(new[] { GenericTagVerifierId, XmlValidatorId }, list.Select(p => p.Id));
				list[XmlValidatorId].Enabled = false;
				list.Save();
			}

			// With a project, Save writes the flag into the project's settings only, and the
			// editor's own flag stays on.
			Assert.Contains("enabled=\"False\"", project.DefaultSettings.GetUserDefinedSettingsXml(PluginInfoList.PLUGINLIST_SETTING));
			Assert.True(_tagEditor.PlugInManager.RegisteredPlugins[XmlValidatorId].IsActive);
			using (PluginInfoList list = LoadList(project))
			{
				Assert.True(list[GenericTagVerifierId].Enabled);
				Assert.False(list[XmlValidatorId].Enabled);
			}
		}

		[Fact]
		public void WithoutProjectSaveSwitchesEditorPlugins()
		{
			using (PluginInfoList list = LoadList(null))
			{
				list[GenericTagVerifierId].Enabled = false;
				list.Save();
			}

			// Without a project, Save switches the editor's flag itself.
			Assert.False(_tagEditor.PlugInManager.RegisteredPlugins[GenericTagVerifierId].IsActive);
			// A new editor, as in the next run of the program, keeps the flag.
			using (PluginInfoList list = new PluginInfoList(_server, new ApplicationClass()))
			{
				// A fresh editor reads the flag back from where the previous one stored it.
				list.Load();
				Assert.False(list[GenericTagVerifierId].Enabled);
			}
		}

		[Fact]
		public void ProjectPluginSettingsAreHandedToEditor()
		{
			IProject project = CreateProject();
			// The XML is expected to reach the editor verbatim, even with a plug-in guid that is
			// not registered.
			string settings = "<PluginSettings><Plugin guid=\"{1}\"><Setting name=\"all\">x</Setting></Plugin></PluginSettings>";
			project.DefaultSettings.SetUserDefinedSettingsXml(PluginInfoList.PLUGINSETTINGS_SETTING, settings);
			using (PluginInfoList list = LoadList(project))
			{
				list[GenericTagVerifierId].Enabled = false;
				list.Save();
				// This pushes the project's flags and settings to the editor; afterwards the
				// editor takes its settings from the store, so SettingsFilePath is empty.
				list.UpdateActiveTagEditorPlugins();
			}

			Assert.False(_tagEditor.PlugInManager.RegisteredPlugins[GenericTagVerifierId].IsActive);
			Assert.Equal(string.Empty, _tagEditor.PlugInManager.SettingsFilePath);
			Assert.Equal(settings, _tagEditor.PlugInManager.SettingStore.SettingsXml);
		}

		[Fact]
		public void TagEditorServerKeepsRunningEditorUntilStopped()
		{
			TagEditorServer.Start();
			Drarovex.Interop.TagEditor.Application editor = TagEditorServer.Application;
			// A second Start keeps the running editor instead of making a new one.
			TagEditorServer.Start();
			Assert.Same(editor, TagEditorServer.Application);

			TagEditorServer.Stop();
			Assert.False(TagEditorServer.Started);
		}
	}
}
