using System;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// Local copy of a server connection profile, detached from the project API object.
	/// </summary>
	public class ServerConnectionProfile
	{
		/// <summary>
		/// Copies each field once, so later changes to p are not reflected here. A null p throws.
		/// </summary>
		public static ServerConnectionProfile CreateServerConnectionProfile(Garletor.ProjectApi.IServerConnectionProfile p)
		{
			ServerConnectionProfile config = new ServerConnectionProfile();
			config.Guid = p.Guid;
			config.Name = p.Name;
			config.Type = p.Type;
			config.Server = p.Server;
			config.Port = p.Port;
			config.UseSecureConnection = p.UseSecureConnection;	
			return config;	
		}

		public Guid Guid
		{
			get { return _guid; }
			set { _guid = value; }
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// This method returns the name of this server catenated with the servername in brackets.
		/// </summary>
		public string DisplayName
		{
			get
			{
				// For example, Name "Main" and Server "srv01" give "Main (srv01)". A null Name
				// gives " (srv01)".
				return this.Name + " (" + this.Server + ")";
			}
		}

		public Garletor.ProjectApi.ServerType Type
		{
			get { return _type; }
			set { _type = value; }
		}

		public string Server
		{
			get { return _server; }
			set { _server = value; }
		}

		public int Port
		{
			get { return _port; }
			set { _port = value; }
		}

		public bool UseSecureConnection
		{
			get { return _useSecureConnection; }
			set { _useSecureConnection = value; }
		}

		/// <summary>
		/// This is used for displaying the name of this object in the related combobox.
		/// </summary>
		public override string ToString()
		{
			return DisplayName;
		}

		private Guid _guid;
		private string _name;
		private Garletor.ProjectApi.ServerType _type;
		private string _server;
		private int _port;
		private bool _useSecureConnection;
	}
}
