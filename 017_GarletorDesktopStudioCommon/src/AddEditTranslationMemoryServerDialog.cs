/*
 * Shows a modal form that adds a translation memory server or edits an existing one, working on a
 * ServerConfig copy (_serverConfig) and touching the live server only when OK succeeds. Callers
 * set AddServer to true, which seeds the config with one default profile, or set Server, which
 * rebuilds the config from that server and fills the controls. With at most one profile the inline
 * profile control is shown; with more, a list whose radio-style checkboxes pick the default
 * profile. Each change to the profile set, the default profile or its type runs
 * OnDefaultServerConnectionProfileChanged, which decides whether Windows authentication is
 * offered. On OK, UpdateServerInfo validates, stores the credential, then creates a new server or
 * reconciles the existing server's profiles with the config.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
	public class AddEditTranslationMemoryServerDialog : Form
	{
		private const uint AddTranslationMemoryServerHelpId = 2025;
		private const uint EditTranslationMemoryServerHelpId = 2026;

		// private fields
		private ITranslationMemoryServer _server;
		/// <summary>
		/// Working copy of the name, the profiles, the default profile Guid and the credential;
		/// created empty in Init and replaced when Server is set.
		/// </summary>
		private ServerConfig             _serverConfig;
		/// <summary>
		/// Chooses between creating a server and updating _server on OK, and also picks the title
		/// and the help topic.
		/// </summary>
		private bool                     _addServer;
		/// <summary>
		/// Set by UpdateServerInfo: true after adding, or after an edit whose default connection
		/// details or credential identity differ from what was stored.
		/// </summary>
		private bool                     _shouldConnect;
		/// <summary>
		/// Loaded from the credential store for an edited server and replaced with the control's
		/// credential on OK.
		/// </summary>
		private Credential               _credential;

		private ButtonPanel   _buttonPanel;
		private GroupBox      _connectionGroupBox;

		private System.ComponentModel.Container components;
		private DataList _connectionProfilesList;
		private Button _addButton;
		private Label _connectionProfilesLabel;
		private Button _editButton;
		private Button _removeButton;
		private Label _nameLabel;
		private CredentialControl _credentialControl;
		private Panel _multipleProfilesPanel;
		private Panel _singleProfilePanel;
		private GroupBox _profileGroupBox;
		private Garletor.Desktop.Studio.Common.TranslationMemory.TranslationMemoryServerConnectionProfileControl _translationMemoryServerConnectionProfileControl;
		private Button _moreProfilesButton;
		private TextBox _nameTextBox;

		public AddEditTranslationMemoryServerDialog()
		{
			InitializeComponent();
			// Init configures controls created by InitializeComponent, so it must run second.
			Init();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddEditTranslationMemoryServerDialog));
			Garletor.ProjectApi.Credential credential9 = new Garletor.ProjectApi.Credential();
			DataList.DefaultTrailingColumnRenderer defaultTrailingColumnRenderer2 = new DataList.DefaultTrailingColumnRenderer();
			this._buttonPanel = new Garletor.Desktop.Common.ButtonPanel();
			this._connectionGroupBox = new System.Windows.Forms.GroupBox();
			this._credentialControl = new Garletor.Desktop.Studio.Common.CredentialControl();
			this._connectionProfilesList = new Garletor.Desktop.Common.DataList();
			this._addButton = new System.Windows.Forms.Button();
			this._connectionProfilesLabel = new System.Windows.Forms.Label();
			this._editButton = new System.Windows.Forms.Button();
			this._removeButton = new System.Windows.Forms.Button();
			this._nameLabel = new System.Windows.Forms.Label();
			this._nameTextBox = new System.Windows.Forms.TextBox();
			this._multipleProfilesPanel = new System.Windows.Forms.Panel();
			this._singleProfilePanel = new System.Windows.Forms.Panel();
			this._profileGroupBox = new System.Windows.Forms.GroupBox();
			this._moreProfilesButton = new System.Windows.Forms.Button();
			this._translationMemoryServerConnectionProfileControl = new Garletor.Desktop.Studio.Common.TranslationMemory.TranslationMemoryServerConnectionProfileControl();
			this._connectionGroupBox.SuspendLayout();
			this._multipleProfilesPanel.SuspendLayout();
			this._singleProfilePanel.SuspendLayout();
			this._profileGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// _buttonPanel
			// 
			this._buttonPanel.ButtonHeight = 23;
			this._buttonPanel.ButtonMargin = 8;
			this._buttonPanel.ButtonRightMargin = 8;
			this._buttonPanel.ButtonTopMargin = 8;
			this._buttonPanel.ButtonWidth = 75;
			resources.ApplyResources(this._buttonPanel, "_buttonPanel");
			this._buttonPanel.Name = "_buttonPanel";
			this._buttonPanel.ButtonClicked += new Garletor.Desktop.Common.ButtonClickEventHandler(this._buttonPanel_ButtonClicked);
			// 
			// _connectionGroupBox
			// 
			resources.ApplyResources(this._connectionGroupBox, "_connectionGroupBox");
			this._connectionGroupBox.Controls.Add(this._credentialControl);
			this._connectionGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._connectionGroupBox.Name = "_connectionGroupBox";
			this._connectionGroupBox.TabStop = false;
			// 
			// _credentialControl
			// 
			this._credentialControl.AllowOfflineConnection = false;
			resources.ApplyResources(this._credentialControl, "_credentialControl");
			credential9.AllowPersisting = false;
			credential9.AuthenticationMode = Garletor.ProjectApi.AuthenticationMode.UsernamePassword;
			credential9.Offline = false;
			credential9.Password = "";
			credential9.Username = "";
			this._credentialControl.Credential = credential9;
			this._credentialControl.Name = "_credentialControl";
			// 
			// _connectionProfilesList
			// 
			resources.ApplyResources(this._connectionProfilesList, "_connectionProfilesList");
			this._connectionProfilesList.BackColor = System.Drawing.Color.White;
			this._connectionProfilesList.CanManageViews = false;
			this._connectionProfilesList.CheckBoxType = Garletor.Desktop.Common.CheckBoxType.RadioButton;
			this._connectionProfilesList.EditAction = Garletor.Desktop.Common.EditAction.ShortClick;
			this._connectionProfilesList.GridLines = false;
			this._connectionProfilesList.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
			this._connectionProfilesList.HeaderHeight = 0;
			this._connectionProfilesList.HoldPopupUntilPermanentSelectionChange = false;
			this._connectionProfilesList.Name = "_connectionProfilesList";
			this._connectionProfilesList.ShouldDrawFocusRectangle = true;
			this._connectionProfilesList.ShowFilterControl = false;
			this._connectionProfilesList.ShowHeader = false;
			this._connectionProfilesList.StatusMessenger = null;
			defaultTrailingColumnRenderer2.Flat = false;
			this._connectionProfilesList.TrailingColumnRenderer = defaultTrailingColumnRenderer2;
			this._connectionProfilesList.CheckedChanged += new Garletor.Desktop.Common.DataListRowEventHandler(this._connectionProfilesList_CheckedChanged);
			this._connectionProfilesList.SelectedRowsChanged += new Garletor.Desktop.Common.DataListEventHandler(this._connectionProfilesList_SelectedRowsChanged);
			// 
			// _addButton
			// 
			resources.ApplyResources(this._addButton, "_addButton");
			this._addButton.Name = "_addButton";
			this._addButton.UseVisualStyleBackColor = true;
			this._addButton.Click += new System.EventHandler(this._addButton_Click);
			// 
			// _connectionProfilesLabel
			// 
			resources.ApplyResources(this._connectionProfilesLabel, "_connectionProfilesLabel");
			this._connectionProfilesLabel.Name = "_connectionProfilesLabel";
			// 
			// _editButton
			// 
			resources.ApplyResources(this._editButton, "_editButton");
			this._editButton.Name = "_editButton";
			this._editButton.UseVisualStyleBackColor = true;
			this._editButton.Click += new System.EventHandler(this._editButton_Click);
			// 
			// _removeButton
			// 
			resources.ApplyResources(this._removeButton, "_removeButton");
			this._removeButton.Name = "_removeButton";
			this._removeButton.UseVisualStyleBackColor = true;
			this._removeButton.Click += new System.EventHandler(this._removeButton_Click);
			// 
			// _nameLabel
			// 
			resources.ApplyResources(this._nameLabel, "_nameLabel");
			this._nameLabel.Name = "_nameLabel";
			// 
			// _nameTextBox
			// 
			resources.ApplyResources(this._nameTextBox, "_nameTextBox");
			this._nameTextBox.Name = "_nameTextBox";
			// 
			// _multipleProfilesPanel
			// 
			resources.ApplyResources(this._multipleProfilesPanel, "_multipleProfilesPanel");
			this._multipleProfilesPanel.Controls.Add(this._connectionProfilesList);
			this._multipleProfilesPanel.Controls.Add(this._addButton);
			this._multipleProfilesPanel.Controls.Add(this._connectionProfilesLabel);
			this._multipleProfilesPanel.Controls.Add(this._removeButton);
			this._multipleProfilesPanel.Controls.Add(this._editButton);
			this._multipleProfilesPanel.Name = "_multipleProfilesPanel";
			// 
			// _singleProfilePanel
			// 
			resources.ApplyResources(this._singleProfilePanel, "_singleProfilePanel");
			this._singleProfilePanel.Controls.Add(this._profileGroupBox);
			this._singleProfilePanel.Name = "_singleProfilePanel";
			// 
			// _profileGroupBox
			// 
			this._profileGroupBox.Controls.Add(this._moreProfilesButton);
			this._profileGroupBox.Controls.Add(this._translationMemoryServerConnectionProfileControl);
			resources.ApplyResources(this._profileGroupBox, "_profileGroupBox");
			this._profileGroupBox.Name = "_profileGroupBox";
			this._profileGroupBox.TabStop = false;
			// 
			// _moreProfilesButton
			// 
			resources.ApplyResources(this._moreProfilesButton, "_moreProfilesButton");
			this._moreProfilesButton.Name = "_moreProfilesButton";
			this._moreProfilesButton.UseVisualStyleBackColor = true;
			this._moreProfilesButton.Click += new System.EventHandler(this._addButton_Click);
			// 
			// _translationMemoryServerConnectionProfileControl
			// 
			resources.ApplyResources(this._translationMemoryServerConnectionProfileControl, "_translationMemoryServerConnectionProfileControl");
			this._translationMemoryServerConnectionProfileControl.Name = "_translationMemoryServerConnectionProfileControl";
			this._translationMemoryServerConnectionProfileControl.ShowName = false;
			// 
			// AddEditTranslationMemoryServerDialog
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this._singleProfilePanel);
			this.Controls.Add(this._multipleProfilesPanel);
			this.Controls.Add(this._nameTextBox);
			this.Controls.Add(this._nameLabel);
			this.Controls.Add(this._buttonPanel);
			this.Controls.Add(this._connectionGroupBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddEditTranslationMemoryServerDialog";
			this._connectionGroupBox.ResumeLayout(false);
			this._multipleProfilesPanel.ResumeLayout(false);
			this._multipleProfilesPanel.PerformLayout();
			this._singleProfilePanel.ResumeLayout(false);
			this._profileGroupBox.ResumeLayout(false);
			this._profileGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void Init()
		{
			this.Icon = AppUtil.ApplicationIcon;

			// An empty config lets the AddServer setter append a default profile before any Server
			// is assigned.
			_serverConfig = new ServerConfig();

			_connectionProfilesList.ShowCheckBox = true;

			// The list gets one column, bound to each profile's DisplayName property.
			DataListColumn nameColumn = new DataListColumn();
			nameColumn.Name = "Column1";
			nameColumn.DataMember = "DisplayName";

			_connectionProfilesList.Columns.Add( nameColumn );

			// A server type change in the inline control can change whether Windows authentication
			// is allowed.
			_translationMemoryServerConnectionProfileControl.SelectedServerTypeChanged += new EventHandler( this._translationMemoryServerConnectionProfileControl_SelectedServerTypeChanged );
		}

		// event handlers
		private void _translationMemoryServerConnectionProfileControl_SelectedServerTypeChanged( object sender, EventArgs e)
		{
			OnDefaultServerConnectionProfileChanged();
		}

		private void UpdateListSize()
		{
			// size the columns
			this._connectionProfilesList.StretchLastColumn = true;
		}
		
		#region Public properties

		public bool AddServer
		{
			get
			{
				return _addServer;
			}
			set 
			{
				// Setting true appends a default profile to _serverConfig and makes it the
				// default; setting false only changes the title.
				_addServer = value;
				if( _addServer )
				{
					this.Text = StringResources.AddEditTranslationMemoryServerDialog_Title_AddServer;
					_nameTextBox.Text = StringResources.AddEditTranslationMemoryServerDialog_DefaultNewServerName;

					ServerConnectionProfile defaultServerConnectionProfile = new ServerConnectionProfile();
					defaultServerConnectionProfile.Guid = Guid.NewGuid();
					// When the inline control's selected type is not Server,
					// OnDefaultServerConnectionProfileChanged turns Windows authentication off.
					defaultServerConnectionProfile.Type = Licensing.IsFreelanceVersion ? ServerType.ServerCore : ServerType.Server;
					// The first profile is numbered 1; _addButton_Click numbers later ones as
					// Count + 1.
					defaultServerConnectionProfile.Name = String.Format( StringResources.AddEditServerDialog_DefaultConnectionProfileName, 1 );
					defaultServerConnectionProfile.Server = "";
					defaultServerConnectionProfile.Port = 80;
					defaultServerConnectionProfile.UseSecureConnection = false;
					_serverConfig.ServerConnectionProfiles.Add( defaultServerConnectionProfile );
					_serverConfig.DefaultConnectionProfileGuid = defaultServerConnectionProfile.Guid;
					_translationMemoryServerConnectionProfileControl.ServerConnectionProfile = defaultServerConnectionProfile;
					OnDefaultServerConnectionProfileChanged();
				}
				else
				{
					this.Text = StringResources.AddEditTranslationMemoryServerDialog_Title_EditServer;
				}
			}
		}

		/// <summary>
		/// Stops OnDefaultServerConnectionProfileChanged from being re-entered while it runs.
		/// </summary>
		private bool _isUpdatingDefaultServerConnectionProfile = false;

		/// <summary>
		/// With zero or one profile, Windows authentication follows the inline control's selected
		/// type; with more, it follows the default profile's type and is allowed when no default
		/// profile is returned.
		/// </summary>
		private void OnDefaultServerConnectionProfileChanged()
		{
			if( _isUpdatingDefaultServerConnectionProfile )
				return;

			_isUpdatingDefaultServerConnectionProfile = true;

			if( _serverConfig != null )
			{
				if( _serverConfig.ServerConnectionProfiles.Count <= 1 )
				{
					_credentialControl.AllowWindowsAuthentication = _translationMemoryServerConnectionProfileControl.SelectedServerType == ServerType.Server;
				}
				else
				{
					ServerConnectionProfile defaultServerConnectionProfile = _serverConfig.GetDefaultConnectionProfile();
					_credentialControl.AllowWindowsAuthentication = defaultServerConnectionProfile == null || defaultServerConnectionProfile.Type == ServerType.Server;
				}
			}

			_isUpdatingDefaultServerConnectionProfile = false;
		}

		public ITranslationMemoryServer Server
		{
			get
			{
				return _server;
			}
			set
			{
				// A null value is stored but leaves _serverConfig and the controls as they were.
				_server = value;
				if( _server != null )
				{
					_serverConfig = ServerConfig.CreateTranslationMemoryServerConfig( _server );
					UpdateControls( _serverConfig );
				}
			}
		}

		public Credential Credential
		{
			get
			{
				return _credential;
			}
		}

		public bool ShouldConnect
		{
			get
			{
				return _shouldConnect;
			}
		}
		
		#endregion

		// private helper methods

		private void UpdateControls( ServerConfig serverConfig )
		{
			_nameTextBox.Text = serverConfig.Name;
			// The lookup keys on the live server's default profile address and type, so _server
			// must already be set, as the Server setter ensures.
			_credential = CredentialProvider.GetInstance().GetStoredCredential( _server.DefaultServerConnectionProfile.Server, _server.DefaultServerConnectionProfile.Type );
			// With no stored credential, the control keeps its empty username/password credential
			// from InitializeComponent.
			if( _credential != null )
				_credentialControl.Credential = _credential;

			ReloadProfiles( serverConfig );
			
			UpdateListSize();
		}

		private void ReloadProfiles( ServerConfig serverConfig )
		{
			// One profile is edited inline in the single panel; two or more switch to the list
			// panel.
			if( serverConfig.ServerConnectionProfiles.Count <= 1 )
			{
				_multipleProfilesPanel.Visible = false;
				_singleProfilePanel.Visible = true;
				_translationMemoryServerConnectionProfileControl.ServerConnectionProfile = serverConfig.ServerConnectionProfiles[0];
			}
			else
			{
				_multipleProfilesPanel.Visible = true;
				_singleProfilePanel.Visible = false;
				// The list is bound to the config's own profile objects, so dialog edits change
				// the same instances.
				_connectionProfilesList.DataSource = serverConfig.ServerConnectionProfiles;

				// Checks the row whose Guid matches the default; if none matches, no row is
				// checked.
				foreach( DataListRow row in _connectionProfilesList.Rows )
				{
					if( ((ServerConnectionProfile)row.DataObject.Obj).Guid == serverConfig.DefaultConnectionProfileGuid )
					{
						row.Checked = true;
						break;
					}
				}
			}
			// The visible profile set changed, so Windows authentication is re-evaluated.
			OnDefaultServerConnectionProfileChanged();
		}

		/// <summary>
		/// Returns None to keep the dialog open on any failed check and OK once the server is
		/// saved; the button handler assigns the result to DialogResult.
		/// </summary>
		private DialogResult UpdateServerInfo()
		{
			string serverName = _nameTextBox.Text.Trim();
			if( serverName.Length == 0 )
			{
				MessageHelper.ShowError( this, StringResources.AddEditTranslationMemoryServerDialog_Messages_Error_NoNameSpecified	);
				return DialogResult.None;
			}

			// Names are compared case-insensitively against every other server, skipping the one
			// being edited, so "Main" and "main" conflict.
			foreach( ITranslationMemoryServer server in ServerManager.Application.TranslationMemoryServers )
			{
				if( server != _server &&
					string.Compare( server.Name, serverName, true ) == 0 )
				{
					MessageHelper.ShowLocalizedError( this, "AddEditTranslationMemoryServerDialog_Messages_Error_DuplicateNameSpecified" );
					return DialogResult.None;
				}
			}
			
			if( _serverConfig.ServerConnectionProfiles.Count <= 1 )
			{
				// In single-profile mode the inline edits are copied into the profile first; a
				// false result keeps the dialog open.
				if( !_translationMemoryServerConnectionProfileControl.UpdateServerConnectionProfile( true ) )
					return DialogResult.None;
				// A lone profile is always the default.
				_serverConfig.DefaultConnectionProfileGuid = _serverConfig.ServerConnectionProfiles[ 0 ].Guid;				
			}
			else if( _serverConfig.DefaultConnectionProfileGuid == Guid.Empty )
			{
				MessageHelper.ShowError( StringResources.AddEditServerDialog_ErrorMessages_NoServerConnectionProfile	);
				return DialogResult.None;
			}

			// The credential is validated before the config is written, so a failed check leaves
			// the config unchanged.
			if( _credentialControl.UpdateCredential() )
				_credential = _credentialControl.Credential;
			else
				return DialogResult.None;

			// try and store the server Info
			_serverConfig.Name				= serverName;
			// UpdateTranslationMemoryServer compares against config.Credential, so it must be set
			// before that call.
			_serverConfig.Credential = _credential;

			ServerConnectionProfile defaultServerConnectionProfile = _serverConfig.GetDefaultConnectionProfile();
			// The credential is stored under the default profile's address and type, the same key
			// UpdateControls reads it back with.
			CredentialProvider.GetInstance().AddCredential( defaultServerConnectionProfile.Server, defaultServerConnectionProfile.Type, _credential );

			if( _addServer )
			{
				// The new server is created from the default profile; the other profiles are added
				// after it, skipped by Guid so the default isn't added twice.
				_server = ServerManager.Application.AddTranslationMemoryServer( serverName, 
					defaultServerConnectionProfile.Type,
					defaultServerConnectionProfile.Server,
					defaultServerConnectionProfile.Port,
					defaultServerConnectionProfile.UseSecureConnection);

				foreach( ServerConnectionProfile serverConnectionProfile in _serverConfig.ServerConnectionProfiles )
				{
					if( serverConnectionProfile.Guid != defaultServerConnectionProfile.Guid )
					{
						_server.AddServerConnectionProfile( serverConnectionProfile.Name, 
							serverConnectionProfile.Type,
							serverConnectionProfile.Server,
							serverConnectionProfile.Port,
							serverConnectionProfile.UseSecureConnection);
					}
				}
				_shouldConnect = true;
			}
			else
			{
				_shouldConnect = UpdateTranslationMemoryServer( _server, _serverConfig );
			}

			return DialogResult.OK;
		}

		/// <summary>
		/// Reconciles the live server with the config by Guid: matched profiles get differing
		/// fields copied, live profiles with no match are removed, and config entries left over are
		/// added. Matched entries are removed from config.ServerConnectionProfiles, so the list
		/// ends up holding only the added ones. Example: live A,B with config A',C updates A,
		/// removes B and adds C.
		/// </summary>
		private bool UpdateTranslationMemoryServer( ITranslationMemoryServer server, ServerConfig config )
		{
			if( server.Name != config.Name )
				server.Name = config.Name;

			ServerConnectionProfile defaultServerConfigurationProfile = config.GetDefaultConnectionProfile();
			Credential storedCredential = CredentialProvider.GetInstance().GetStoredCredential( defaultServerConfigurationProfile.Server, defaultServerConfigurationProfile.Type );

			IServerConnectionProfile defaultServerConnectionProfile = server.DefaultServerConnectionProfile;

			// Reconnection is needed when the default profile's type, address, port or secure flag
			// differs from the live default, when no credential is stored, or when the username or
			// authentication mode differs.
			bool serverInfoHasBeenUpdated = 
				defaultServerConfigurationProfile.Type != defaultServerConnectionProfile.Type ||
				defaultServerConfigurationProfile.Server != defaultServerConnectionProfile.Server ||
				defaultServerConfigurationProfile.Port != defaultServerConnectionProfile.Port ||
				defaultServerConfigurationProfile.UseSecureConnection != defaultServerConnectionProfile.UseSecureConnection ||
				storedCredential == null ||
				(storedCredential != null && 
				(storedCredential.Username != config.Credential.Username ||
					!storedCredential.AuthenticationMode.Equals( config.Credential.AuthenticationMode )));
			
			IServerConnectionProfile[] serverConnectionProfiles = server.ServerConnectionProfiles;
			IServerConnectionProfile newDefaultServerConnectionProfile = null;
			foreach( IServerConnectionProfile serverConnectionProfile in serverConnectionProfiles )
			{
				// i tracks the matched entry's index for RemoveAt; the break right after removal
				// stops the loop from enumerating the changed list.
				int i = 0;
				bool found = false;
				foreach( ServerConnectionProfile serverConnectionProfileConfiguration in config.ServerConnectionProfiles )
				{
					if( serverConnectionProfile.Guid == serverConnectionProfileConfiguration.Guid )
					{
						if( serverConnectionProfile.Name != serverConnectionProfileConfiguration.Name )
							serverConnectionProfile.Name = serverConnectionProfileConfiguration.Name;
						if( serverConnectionProfile.Server != serverConnectionProfileConfiguration.Server )
							serverConnectionProfile.Server = serverConnectionProfileConfiguration.Server;
						if( serverConnectionProfile.Port != serverConnectionProfileConfiguration.Port )
							serverConnectionProfile.Port = serverConnectionProfileConfiguration.Port;
						if( serverConnectionProfile.Type != serverConnectionProfileConfiguration.Type )
							serverConnectionProfile.Type = serverConnectionProfileConfiguration.Type;
						if( serverConnectionProfile.UseSecureConnection != serverConnectionProfileConfiguration.UseSecureConnection )
							serverConnectionProfile.UseSecureConnection = serverConnectionProfileConfiguration.UseSecureConnection;

						config.ServerConnectionProfiles.RemoveAt( i );
						found = true;

						// The default is found by the config default's Guid, whether it is matched
						// here or added below.
						if( serverConnectionProfile.Guid == defaultServerConfigurationProfile.Guid )
						{
							newDefaultServerConnectionProfile = serverConnectionProfile;
						}

						break;
					}

					i++;
				}

				if( !found )
					server.RemoveServerConnectionProfile( serverConnectionProfile );
			}

			// any server connection profiles remaining in the list must be new
			foreach( ServerConnectionProfile serverConnectionProfileConfiguration in config.ServerConnectionProfiles )
			{
				IServerConnectionProfile serverConnectionProfile = server.AddServerConnectionProfile( 
					serverConnectionProfileConfiguration.Name,
					serverConnectionProfileConfiguration.Type,
					serverConnectionProfileConfiguration.Server,
					serverConnectionProfileConfiguration.Port,
					serverConnectionProfileConfiguration.UseSecureConnection );

				// Added profiles are matched to the default by the config entry's Guid.
				if( serverConnectionProfileConfiguration.Guid == defaultServerConfigurationProfile.Guid )
					newDefaultServerConnectionProfile = serverConnectionProfile;
			}

			// The default is reassigned only when its Guid differs from the live default.
			if( !newDefaultServerConnectionProfile.Guid.Equals( defaultServerConnectionProfile.Guid ) )
			{
				server.DefaultServerConnectionProfile = newDefaultServerConnectionProfile;
			}

			return serverInfoHasBeenUpdated;
		}

		private ServerConnectionProfile GetDefaultServerConnectionProfile()
		{
			// Returns the first checked row's profile, or null when no row is checked.
			foreach( DataListRow row in _connectionProfilesList.Rows )
			{
				if( row.Checked )
				{
					return (ServerConnectionProfile)row.DataObject.Obj;
				}
			}
			return null;
		}

		private void UpdateButtons()
		{
			// Edit and remove both act on SelectedRows[0], so they are enabled only when exactly
			// one row is selected.
			this._editButton.Enabled = _connectionProfilesList.SelectedRows.Count == 1;
			this._removeButton.Enabled = _connectionProfilesList.SelectedRows.Count == 1;
		}

		#region Event handlers

		private void _buttonPanel_ButtonClicked( Button sender, Buttons buttonType )
		{
			if( buttonType == Buttons.OK )
			{
				// Other buttons leave DialogResult alone here; None from UpdateServerInfo keeps
				// the form open.
				DialogResult = UpdateServerInfo();
			}
		}

		private void _addButton_Click( object sender, System.EventArgs e )
		{	
			// The "more profiles" button shares this handler; with one inline profile, its edits
			// are saved before the view switches to the list.
			if( _serverConfig.ServerConnectionProfiles.Count == 1 )
			{
				_translationMemoryServerConnectionProfileControl.UpdateServerConnectionProfile( false );
			}

			ServerConnectionProfile newServerConnectionProfile = new ServerConnectionProfile();
			newServerConnectionProfile.Guid = Guid.NewGuid();
			// New profiles use Server type whatever the licence, unlike the default profile
			// created in AddServer.
			newServerConnectionProfile.Type = ServerType.Server;
			// Numbered from the current count, so adding to one existing profile names the new one
			// with 2.
			newServerConnectionProfile.Name = String.Format( StringResources.AddEditServerDialog_DefaultConnectionProfileName, _serverConfig.ServerConnectionProfiles.Count + 1 );
			newServerConnectionProfile.Server = "";
			newServerConnectionProfile.Port = 80;
			newServerConnectionProfile.UseSecureConnection = false;

			using( TranslationMemoryServerConnectionProfileDialog dialog = new TranslationMemoryServerConnectionProfileDialog() )
			{
				dialog.ServerConnectionProfile = newServerConnectionProfile;
				if( dialog.ShowDialog( this ) == DialogResult.OK )
				{
					// The profile is kept only when the dialog returns OK; cancelling discards it.
					_serverConfig.ServerConnectionProfiles.Add( newServerConnectionProfile );
					// Count is 1 here only if the list was empty before, and then the new profile
					// becomes the default.
					if( _serverConfig.ServerConnectionProfiles.Count == 1 )
					{
						_serverConfig.DefaultConnectionProfileGuid = _serverConfig.ServerConnectionProfiles[ 0 ].Guid;
					}
					// Reaching two profiles switches from the inline panel to the list.
					ReloadProfiles( _serverConfig );
				}
			}
		}

		private void _editButton_Click( object sender, System.EventArgs e )
		{
			ServerConnectionProfile selectedServerConnectionProfile = (ServerConnectionProfile)this._connectionProfilesList.SelectedRows[ 0 ].DataObject.Obj;
			using( TranslationMemoryServerConnectionProfileDialog dialog = new TranslationMemoryServerConnectionProfileDialog() )
			{
				dialog.ServerConnectionProfile = selectedServerConnectionProfile;
				if( dialog.ShowDialog( this ) == DialogResult.OK )
				{
					// The profile was edited in place, so the rows are redrawn and the default's
					// type re-checked.
					_connectionProfilesList.ReloadSelectedRows();

					OnDefaultServerConnectionProfileChanged();
				}
			}
		}

		/// <summary>
		/// Removing the checked default clears DefaultConnectionProfileGuid, so ReloadProfiles
		/// finds no row to check.
		/// </summary>
		private void _removeButton_Click( object sender, System.EventArgs e )
		{
			ServerConnectionProfile selectedServerConnectionProfile = (ServerConnectionProfile)this._connectionProfilesList.SelectedRows[ 0 ].DataObject.Obj;
			_serverConfig.ServerConnectionProfiles.Remove( selectedServerConnectionProfile );
			if( selectedServerConnectionProfile.Guid == _serverConfig.DefaultConnectionProfileGuid )
				_serverConfig.DefaultConnectionProfileGuid = Guid.Empty;
			// When one profile remains, ReloadProfiles goes back to the inline panel.
			ReloadProfiles( _serverConfig );
		}

		/// <summary>
		/// Keeps the unchecking of other rows from re-entering this handler.
		/// </summary>
		private bool _isUpdatingCheckedState = false;

		private void _connectionProfilesList_CheckedChanged( DataList sender, DataListRow row )
		{
			// Only checking a row acts; an uncheck that raises this event leaves the default Guid
			// as it is.
			if( !_isUpdatingCheckedState && row.Checked )
			{
				_isUpdatingCheckedState = true;
				ServerConnectionProfile serverConnectionProfile = (ServerConnectionProfile)row.DataObject.Obj;
				foreach( DataListRow r in _connectionProfilesList.Rows )
				{
					// Enforces single selection: every other checked row is cleared.
					if( r != row && r.Checked )
					{
						r.Checked = false; 
					}
				}

				if( serverConnectionProfile != null )
				{
					_serverConfig.DefaultConnectionProfileGuid = serverConnectionProfile.Guid;
				}
				else
				{
					_serverConfig.DefaultConnectionProfileGuid = Guid.Empty;
				}

				OnDefaultServerConnectionProfileChanged();

				_isUpdatingCheckedState = false;
			}
		}

		private void _connectionProfilesList_SelectedRowsChanged( DataList sender )
		{
			UpdateButtons();
		}

		#endregion

		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			base.OnHelpRequested (hevent);

			// The help topic depends on whether the dialog adds or edits a server.
			if( AddServer == true )
				Garletor.Desktop.Common.Help.ShowHelp( this, AddTranslationMemoryServerHelpId );
			else
				Garletor.Desktop.Common.Help.ShowHelp( this, EditTranslationMemoryServerHelpId );
		}
	}
}
