using System;
using System.Collections.Generic;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// An editable copy of a server's settings (name, connection profiles, default profile,
	/// credential and local data folder), which the add/edit server dialogs change and
	/// ServerManager then applies to the server.
	/// </summary>
	public class ServerConfig
	{
		private string _name;
		private Credential _credential;
		private Guid _defaultConnectionProfileGuid;
		private string _localDataFolder;
		private readonly List<ServerConnectionProfile> _serverConnectionProfiles = new List<ServerConnectionProfile>();

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public Credential Credential
		{
			get { return _credential; }
			set { _credential = value; }
		}

		public Guid DefaultConnectionProfileGuid
		{
			get { return _defaultConnectionProfileGuid; }
			set { _defaultConnectionProfileGuid = value; }
		}

		public string LocalDataFolder
		{
			get { return _localDataFolder; }
			set { _localDataFolder = value; }
		}

		public List<ServerConnectionProfile> ServerConnectionProfiles
		{
			get { return _serverConnectionProfiles; }
		}

		/// <summary>
		/// The profile whose Guid is DefaultConnectionProfileGuid; else the first one, or null when
		/// there is none.
		/// </summary>
		public ServerConnectionProfile GetDefaultConnectionProfile()
		{
			foreach (ServerConnectionProfile profile in _serverConnectionProfiles)
			{
				if (profile.Guid == _defaultConnectionProfileGuid)
					return profile;
			}
			return _serverConnectionProfiles.Count > 0 ? _serverConnectionProfiles[0] : null;
		}

		public static ServerConfig CreateSynergyServerConfig(IRemoteServer server)
		{
			ServerConfig config = Create(server.Name, server.ServerConnectionProfiles, server.DefaultServerConnectionProfile);
			config.LocalDataFolder = server.LocalDataFolder;
			return config;
		}

		public static ServerConfig CreateTranslationMemoryServerConfig(ITranslationMemoryServer server)
		{
			return Create(server.Name, server.ServerConnectionProfiles, server.DefaultServerConnectionProfile);
		}

		public static ServerConfig CreateTermbaseServerConfig(ITermbaseServer server)
		{
			return Create(server.Name, server.Profiles, server.DefaultProfile);
		}

		/// <summary>
		/// Copies the profiles, and takes the credential stored for the default profile.
		/// </summary>
		private static ServerConfig Create(string name, IServerConnectionProfile[] profiles, IServerConnectionProfile defaultProfile)
		{
			ServerConfig config = new ServerConfig();
			config.Name = name;
			foreach (IServerConnectionProfile profile in profiles)
				config.ServerConnectionProfiles.Add(ServerConnectionProfile.CreateServerConnectionProfile(profile));
			if (defaultProfile != null)
			{
				config.DefaultConnectionProfileGuid = defaultProfile.Guid;
				config.Credential = CredentialProvider.GetInstance().GetStoredCredential(defaultProfile.Server, defaultProfile.Type);
			}
			return config;
		}
	}
}
