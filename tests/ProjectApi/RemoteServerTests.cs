using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Xunit;

namespace Garletor.Tests.ProjectApi
{
	/// <summary>
	/// The remote-server jobs as ServerManager drives them, against the project server stand-in
	/// running in the test on a free port of this machine.
	/// </summary>
	public class RemoteServerTests : UserDataFolderTest
	{
		readonly Garletor.RemoteServer.RemoteServer _server;
		readonly int _port;

		public RemoteServerTests() : base("RemoteServerTests")
		{

			// The server's projects, made as a local server keeps them.
			string serverData = Path.Combine(_root, "server");
			// The server's projects are made under one user data folder and the client runs under
			// another, so the client's server list does not contain the local server made here.
			UseDataFolder("serverside");
			using (IApplication application = ApplicationFactory.CreateApplication())
			{
				ILocalServer local = application.AddLocalServer("Local", serverData);
				local.Login(Credential.DefaultOfflineCredential);
				IProject project = local.CreateNewProject("Guide", new Language("en-US"));
				project.AddTargetLanguage(new Language("de-DE"));
				string file = Path.Combine(_root, "intro.txt");
				File.WriteAllText(file, "Hello world");
				project.AddTranslatableFile(file, "");
			}
			// The users file has one user per line, with the name and password separated by a tab.
			File.WriteAllText(Path.Combine(serverData, "users.txt"), "anna\tsecret\n");

			// Port 0 lets the system pick a free port; the probe is stopped so the server can bind
			// that port.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			_port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			_server = new Garletor.RemoteServer.RemoteServer(serverData, "localhost", _port);
			_server.Start();
			// Serve blocks, so it runs on a background thread that does not keep the test process
			// alive.
			new Thread(_server.Serve) { IsBackground = true }.Start();
			UseDataFolder("clientside");
		}

		public override void Dispose()
		{
			_server.Stop();
			base.Dispose();
		}

		[Fact]
		public void LoggedOnUserOpensTheServersProjectsAndWorksOnThemOffline()
		{
			using (IApplication application = ApplicationFactory.CreateApplication())
			{
				IRemoteServer server = application.AddRemoteServer("Projects", "localhost", _port, false, Path.Combine(_root, "client"));
				// A wrong password throws and leaves the server logged out.
				Assert.Throws<ServerConnectionException>(() => server.Login(new Credential("anna", "wrong")));
				Assert.False(server.IsLoggedIn);

				server.Login(new Credential("anna", "secret"));
				Assert.True(server.IsLoggedInOnline);
				IProject project = Assert.Single(server.MyProjects);
				Assert.Equal("Guide", project.Name);
				string delivery = Path.Combine(_root, "delivery");
				project.GetLocalizableFiles(new Language("de-DE")).Single().DownloadLatestVersion(delivery);
				Assert.Equal("Hello world", File.ReadAllText(Path.Combine(delivery, "intro.txt")));
				server.Logout();

				// The server is stopped first, so the projects listed after the offline login can
				// only come from the client's local copy.
				_server.Stop();
				server.Login(new Credential { Offline = true });
				Assert.False(server.IsLoggedInOnline);
				Assert.Equal("Guide", Assert.Single(server.MyProjects).Name);
			}
		}
	}
}
