using System;
using System.IO;
using Garletor.Core.Globalization;
using Garletor.Desktop.Studio.Common;
using Garletor.ProjectApi;
using Xunit;

namespace Garletor.Tests.Common
{
	/// <summary>
	/// ServerManager as the program joins it: Init finds or adds the local server and logs it in
	/// offline, Connect goes offline with only that server, and a project made current becomes
	/// the most recent one. The API and the credentials live in the user's data folder, which the
	/// tests point at a folder of their own.
	/// </summary>
	public class ServerManagerTests : UserDataFolderTest
	{
		public ServerManagerTests() : base("CommonTests")
		{
		}

		[Fact]
		public void InitConnectAndCurrentProjectBecomesRecent()
		{
			AppUtil.DataDirectory = Path.Combine(_root, "Projects");
			ServerManager.Init();
			Assert.NotNull(ServerManager.LocalServer);
			Assert.True(ServerManager.LocalServer.IsLoggedIn);

			ServerManager.Connect();
			Assert.True(ServerManager.IsConnected);

			IProject project = ServerManager.LocalServer.CreateNewProject("Job" + Guid.NewGuid().ToString("N"), new Language("en-US"));
			ServerManager.UpdateProjects();
			Assert.Same(project, ServerManager.GetProject(project.Guid));

			ServerManager.CurrentProject = project;
			Assert.Same(project, ServerManager.CurrentProject);
			Assert.Same(project, RecentItemsManager.GetInstance().RecentProjects[0]);
		}

		[Fact]
		public void ProjectsAreListedAgainAfterAnUpdateThatFailed()
		{
			AppUtil.DataDirectory = Path.Combine(_root, "Projects");
			ServerManager.Init();
			ServerManager.Connect();

			// A ProjectsChanged handler that fails makes the update throw once.
			ProjectsChangedEventHandler failing = delegate { throw new InvalidOperationException("handler failed"); };
			ServerManager.ProjectsChanged += failing;
			try
			{
				Assert.Throws<InvalidOperationException>(() => ServerManager.UpdateProjects());
			}
			finally
			{
				ServerManager.ProjectsChanged -= failing;
			}

			IProject project = ServerManager.LocalServer.CreateNewProject("Job" + Guid.NewGuid().ToString("N"), new Language("en-US"));
			ServerManager.UpdateProjects();
			Assert.Same(project, ServerManager.GetProject(project.Guid));
		}

		[Fact]
		public void SavedCredentialIsReadBack()
		{
			CredentialProvider provider = CredentialProvider.GetInstance();
			Credential credential = new Credential("anna", "s3cret");
			credential.AllowPersisting = true;
			credential.AuthenticationMode = AuthenticationMode.Standard;
			provider.AddCredential("Host01", ServerType.SynergyTMS, credential);
			provider.Save();

			// A new provider reads the credentials file, as the next start of the program does.
			CredentialProvider reloaded = (CredentialProvider)Activator.CreateInstance(typeof(CredentialProvider), true);
			// The project server is stored under one of its type names and read under another.
			Credential read = reloaded.GetStoredCredential("host01", ServerType.Default);
			Assert.NotNull(read);
			Assert.Equal("anna", read.Username);
			Assert.Equal("s3cret", read.Password);
			Assert.Equal(AuthenticationMode.Standard, read.AuthenticationMode);
		}

		[Fact]
		public void ViewNeedingALicensedFeatureIsHiddenWhenTheLicenceIsRefused()
		{
			Licensing.CheckoutLicenses(false);
			ViewInfo licensed = new ViewInfo("Projects", "", "", new LinkType("licensedview", null, false), "", 0, null, null, false, 0, System.Windows.Forms.Keys.None, new string[0], LicensedFeature.Projects);
			ViewInfo free = new ViewInfo("Start", "", "", new LinkType("freeview", null, false), "", 0, null, null, false, 0, System.Windows.Forms.Keys.None);

			foreach (LicensedFeature feature in System.Enum.GetValues(typeof(LicensedFeature)))
			{
				Assert.Equal(feature == LicensedFeature.None, Licensing.HasFeature(feature));
			}
			Assert.False(licensed.ShouldShow);
			Assert.True(free.ShouldShow);
			Assert.Equal(eProductLicenseState.eLicenseNone, ProductActivation.ProductLicenseState);
		}

		[Fact]
		public void PortTooLargeForANumberKeepsTheProfilesPort()
		{
			ServerConnectionProfile profile = new ServerConnectionProfile();
			profile.Name = "Profile 1";
			profile.Server = "host01";
			profile.Port = 8080;
			using (Garletor.Desktop.Studio.Common.Connection.SynergyServerConnectionProfileControl control = new Garletor.Desktop.Studio.Common.Connection.SynergyServerConnectionProfileControl())
			{
				control.ServerConnectionProfile = profile;
				control.Controls.Find("_portTextBox", true)[0].Text = "99999999999";
				// Unvalidated, as the add-profile button takes the fields before showing the list.
				Assert.True(control.UpdateServerConnectionProfile(false));
			}
			Assert.Equal(8080, profile.Port);
		}
	}
}
