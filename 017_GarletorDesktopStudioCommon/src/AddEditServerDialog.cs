/*
 * Collects a server name, a local data folder, a credential and one or more connection profiles
 * into a ServerConfig, then adds a new remote server or updates an existing one through
 * ServerManager when OK is pressed. The caller sets either AddServer, which seeds a fresh config
 * with one default profile, or Server, which loads an existing config, and afterwards reads
 * Server, Credential and ShouldConnect. With at most one profile the profile is edited inline in a
 * single-profile panel; with more, a checkable list is shown in which the checked row marks the
 * default profile. Any validation or save failure returns DialogResult.None, which keeps the
 * dialog open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common.Connection;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
	public class AddEditServerDialog : Form
	{
		#region member variables
		/// <summary>
		/// The server being edited, or after a successful add, the server returned by
		/// ServerManager.AddRemoteServer.
		/// </summary>
		IRemoteServer _server;
		/// <summary>
		/// Working config that the controls edit; setting Server replaces it wholesale, discarding
		/// any earlier edits.
		/// </summary>
		ServerConfig _serverConfig;
		private bool _addServer;
		/// <summary>
		/// Last server name seen, so the name-changed handler can rewrite the local data folder
		/// from the previous name to the new one.
		/// </summary>
		string _oldServerName;
		/// <summary>
		/// True after an add; after an edit it holds the result of
		/// ServerManager.UpdateRemoteServer.
		/// </summary>
		bool _shouldConnect;
		/// <summary>
		/// Starts as the stored credential for the default profile's server and is replaced by the
		/// credential control's value on a successful OK.
		/// </summary>
		Credential _credential;
		private ButtonPanel _buttonPanel;
		private GroupBox _connectionGroupBox;
		private System.ComponentModel.Container components;
		private Garletor.Desktop.Common.DataList _connectionProfilesList;
		private Button _addButton;
		private Label _connectionProfilesLabel;
		private Button _editButton;
		private Button _removeButton;
		private Label _nameLabel;
		private TextBox _nameTextBox;
		private Button _browseButton;
		private TextBox _localDataFolderTextBox;
		private CredentialControl _credentialControl;
		private Panel _multipleProfilesPanel;
		private Panel _singleProfilePanel;
		private GroupBox _profileGroupBox;
		private Button _moreProfilesButton;
		private SynergyServerConnectionProfileControl _synergyServerConnectionProfileControl;
		private TableLayoutPanel _tableLayoutPanel;
		private Label _localDataFolderLabel;
		/// <summary>
		/// Set while the CheckedChanged handler unchecks other rows, so the events those changes
		/// raise do not re-run its logic.
		/// </summary>
		private bool _isUpdatingCheckedState;
		#endregion

		#region constructor, dispose
		public AddEditServerDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Runs after InitializeComponent because it configures the list control created there.
			Init();
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager res = new System.ComponentModel.ComponentResourceManager(typeof(AddEditServerDialog));
            Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer defaultTrailingColumnRenderer = new Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer();
            Garletor.ProjectApi.Credential credential = new Garletor.ProjectApi.Credential();
            this._connectionGroupBox = new System.Windows.Forms.GroupBox();
            this._addButton = new System.Windows.Forms.Button();
            this._connectionProfilesLabel = new System.Windows.Forms.Label();
            this._editButton = new System.Windows.Forms.Button();
            this._removeButton = new System.Windows.Forms.Button();
            this._nameLabel = new System.Windows.Forms.Label();
            this._nameTextBox = new System.Windows.Forms.TextBox();
            this._browseButton = new System.Windows.Forms.Button();
            this._localDataFolderTextBox = new System.Windows.Forms.TextBox();
            this._localDataFolderLabel = new System.Windows.Forms.Label();
            this._multipleProfilesPanel = new System.Windows.Forms.Panel();
            this._singleProfilePanel = new System.Windows.Forms.Panel();
            this._profileGroupBox = new System.Windows.Forms.GroupBox();
            this._moreProfilesButton = new System.Windows.Forms.Button();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._synergyServerConnectionProfileControl = new Garletor.Desktop.Studio.Common.Connection.SynergyServerConnectionProfileControl();
            this._connectionProfilesList = new Garletor.Desktop.Common.DataList();
            this._buttonPanel = new Garletor.Desktop.Common.ButtonPanel();
            this._credentialControl = new Garletor.Desktop.Studio.Common.CredentialControl();
            this._connectionGroupBox.SuspendLayout();
            this._multipleProfilesPanel.SuspendLayout();
            this._singleProfilePanel.SuspendLayout();
            this._profileGroupBox.SuspendLayout();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _connectionGroupBox
            // 
            res.ApplyResources(this._connectionGroupBox, "_connectionGroupBox");
            this._connectionGroupBox.Controls.Add(this._credentialControl);
            this._connectionGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._connectionGroupBox.Name = "_connectionGroupBox";
            this._connectionGroupBox.TabStop = false;
            // 
            // _addButton
            // 
            res.ApplyResources(this._addButton, "_addButton");
            this._addButton.Name = "_addButton";
            this._addButton.UseVisualStyleBackColor = true;
            this._addButton.Click += new System.EventHandler(this._addButton_Click);
            // 
            // _connectionProfilesLabel
            // 
            res.ApplyResources(this._connectionProfilesLabel, "_connectionProfilesLabel");
            this._connectionProfilesLabel.Name = "_connectionProfilesLabel";
            // 
            // _editButton
            // 
            res.ApplyResources(this._editButton, "_editButton");
            this._editButton.Name = "_editButton";
            this._editButton.UseVisualStyleBackColor = true;
            this._editButton.Click += new System.EventHandler(this._editButton_Click);
            // 
            // _removeButton
            // 
            res.ApplyResources(this._removeButton, "_removeButton");
            this._removeButton.Name = "_removeButton";
            this._removeButton.UseVisualStyleBackColor = true;
            this._removeButton.Click += new System.EventHandler(this._removeButton_Click);
            // 
            // _nameLabel
            // 
            res.ApplyResources(this._nameLabel, "_nameLabel");
            this._nameLabel.Name = "_nameLabel";
            // 
            // _nameTextBox
            // 
            res.ApplyResources(this._nameTextBox, "_nameTextBox");
            this._nameTextBox.Name = "_nameTextBox";
            // 
            // _browseButton
            // 
            res.ApplyResources(this._browseButton, "_browseButton");
            this._browseButton.Name = "_browseButton";
            this._browseButton.UseVisualStyleBackColor = true;
            this._browseButton.Click += new System.EventHandler(this._browseButton_Click);
            // 
            // _localDataFolderTextBox
            // 
            res.ApplyResources(this._localDataFolderTextBox, "_localDataFolderTextBox");
            this._localDataFolderTextBox.Name = "_localDataFolderTextBox";
            // 
            // _localDataFolderLabel
            // 
            res.ApplyResources(this._localDataFolderLabel, "_localDataFolderLabel");
            this._localDataFolderLabel.Name = "_localDataFolderLabel";
            // 
            // _multipleProfilesPanel
            // 
            this._multipleProfilesPanel.Controls.Add(this._connectionProfilesList);
            this._multipleProfilesPanel.Controls.Add(this._addButton);
            this._multipleProfilesPanel.Controls.Add(this._connectionProfilesLabel);
            this._multipleProfilesPanel.Controls.Add(this._editButton);
            this._multipleProfilesPanel.Controls.Add(this._removeButton);
            res.ApplyResources(this._multipleProfilesPanel, "_multipleProfilesPanel");
            this._multipleProfilesPanel.Name = "_multipleProfilesPanel";
            // 
            // _singleProfilePanel
            // 
            this._singleProfilePanel.Controls.Add(this._profileGroupBox);
            res.ApplyResources(this._singleProfilePanel, "_singleProfilePanel");
            this._singleProfilePanel.Name = "_singleProfilePanel";
            // 
            // _profileGroupBox
            // 
            this._profileGroupBox.Controls.Add(this._moreProfilesButton);
            this._profileGroupBox.Controls.Add(this._synergyServerConnectionProfileControl);
            res.ApplyResources(this._profileGroupBox, "_profileGroupBox");
            this._profileGroupBox.Name = "_profileGroupBox";
            this._profileGroupBox.TabStop = false;
            // 
            // _moreProfilesButton
            // 
            res.ApplyResources(this._moreProfilesButton, "_moreProfilesButton");
            this._moreProfilesButton.Name = "_moreProfilesButton";
            this._moreProfilesButton.UseVisualStyleBackColor = true;
            this._moreProfilesButton.Click += new System.EventHandler(this._addButton_Click);
            // 
            // _tableLayoutPanel
            // 
            res.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._localDataFolderLabel, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._localDataFolderTextBox, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._browseButton, 1, 1);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _synergyServerConnectionProfileControl
            // 
            res.ApplyResources(this._synergyServerConnectionProfileControl, "_synergyServerConnectionProfileControl");
            this._synergyServerConnectionProfileControl.Name = "_synergyServerConnectionProfileControl";
            this._synergyServerConnectionProfileControl.ShowName = false;
            // 
            // _connectionProfilesList
            // 
            res.ApplyResources(this._connectionProfilesList, "_connectionProfilesList");
            this._connectionProfilesList.BackColor = System.Drawing.Color.White;
            this._connectionProfilesList.CanManageViews = false;
            this._connectionProfilesList.CheckBoxType = Garletor.Desktop.Common.CheckBoxType.SingleCheckBox;
            this._connectionProfilesList.EditAction = Garletor.Desktop.Common.EditAction.ClickTwice;
            this._connectionProfilesList.GridLines = false;
            this._connectionProfilesList.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this._connectionProfilesList.HeaderHeight = 0;
            this._connectionProfilesList.HoldPopupUntilPermanentSelectionChange = false;
            this._connectionProfilesList.Name = "_connectionProfilesList";
            this._connectionProfilesList.ShouldDrawFocusRectangle = true;
            this._connectionProfilesList.ShowFilterControl = false;
            this._connectionProfilesList.ShowHeader = false;
            this._connectionProfilesList.StatusMessenger = null;
            defaultTrailingColumnRenderer.Flat = false;
            this._connectionProfilesList.TrailingColumnRenderer = defaultTrailingColumnRenderer;
            this._connectionProfilesList.CheckedChanged += new Garletor.Desktop.Common.DataListRowEventHandler(this._connectionProfilesList_CheckedChanged);
            this._connectionProfilesList.SelectedRowsChanged += new Garletor.Desktop.Common.DataListEventHandler(this._connectionProfilesList_SelectedRowsChanged);
            // 
            // _buttonPanel
            // 
            this._buttonPanel.ButtonHeight = 23;
            this._buttonPanel.ButtonMargin = 8;
            this._buttonPanel.ButtonRightMargin = 10;
            this._buttonPanel.ButtonTopMargin = 8;
            this._buttonPanel.ButtonWidth = 75;
            res.ApplyResources(this._buttonPanel, "_buttonPanel");
            this._buttonPanel.Name = "_buttonPanel";
            this._buttonPanel.ButtonClicked += new Garletor.Desktop.Common.ButtonClickEventHandler(this._buttonPanel_ButtonClicked);
            // 
            // _credentialControl
            // 
            res.ApplyResources(this._credentialControl, "_credentialControl");
            credential.AllowPersisting = false;
            credential.AuthenticationMode = Garletor.ProjectApi.AuthenticationMode.Ntlm;
            credential.Offline = false;
            credential.Password = "";
            credential.Username = "";
            this._credentialControl.Credential = credential;
            this._credentialControl.Name = "_credentialControl";
            // 
            // AddEditServerDialog
            // 
            res.ApplyResources(this, "$this");
            this.Controls.Add(this._tableLayoutPanel);
            this.Controls.Add(this._singleProfilePanel);
            this.Controls.Add(this._multipleProfilesPanel);
            this.Controls.Add(this._nameTextBox);
            this.Controls.Add(this._nameLabel);
            this.Controls.Add(this._buttonPanel);
            this.Controls.Add(this._connectionGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddEditServerDialog";
            this._connectionGroupBox.ResumeLayout(false);
            this._multipleProfilesPanel.ResumeLayout(false);
            this._multipleProfilesPanel.PerformLayout();
            this._singleProfilePanel.ResumeLayout(false);
            this._profileGroupBox.ResumeLayout(false);
            this._profileGroupBox.PerformLayout();
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region initialization
		/// <summary>
		/// Creates the empty working config and gives the profile list check boxes and a single
		/// column bound to each profile's DisplayName.
		/// </summary>
		private void Init()
		{
			this.Icon = AppUtil.ApplicationIcon;
			_serverConfig = new ServerConfig();
			_connectionProfilesList.ShowCheckBox = true;
			Garletor.Desktop.Common.DataListColumn column1 = new Garletor.Desktop.Common.DataListColumn();
			column1.Name = "Column1";
			column1.DataMember = "DisplayName";

			_connectionProfilesList.Columns.Add(column1);
      UpdateListSize();
		}

    private void UpdateListSize() {
      _connectionProfilesList.StretchLastColumn = true;
    }

    /// <summary>
    /// The handler is attached here rather than in the constructor, so name changes made before the
    /// form loads, such as by the AddServer or Server setters, do not rewrite the data folder.
    /// </summary>
    protected override void OnLoad(EventArgs e) {
      base.OnLoad(e);
      _nameTextBox.TextChanged += new EventHandler(_nameTextBox_TextChanged);
    }
		#endregion

		#region Public

		/// <summary>
		/// Setting true fills in the default name, derives the default data folder from it and adds
		/// a first profile (name formatted with 1, port 80, no secure connection) that becomes the
		/// default. Setting false only changes the title. Each true assignment adds another profile
		/// to the current config.
		/// </summary>
		public bool AddServer 
		{
			get { return _addServer; }
			set 
			{
				_addServer = value;
				if (_addServer)
				{
					this.Text = StringResources.AddEditServerDialog_AddServer;
					_nameTextBox.Text = StringResources.AddEditServerDialog_DefaultNewServerName;
					_oldServerName = _nameTextBox.Text;
					_localDataFolderTextBox.Text = LocalDataFolder.GetDefaultLocalDataFolder(_oldServerName);

					ServerConnectionProfile profile = new ServerConnectionProfile();
					profile.Guid = Guid.NewGuid();
					profile.Type = ServerType.SynergyTMS;
					profile.Name = string.Format(StringResources.AddEditServerDialog_DefaultConnectionProfileName, 1);
					profile.Server = "";
					profile.Port = 80;
					profile.UseSecureConnection = false;
					_serverConfig.ServerConnectionProfiles.Add(profile);
					_serverConfig.DefaultConnectionProfileGuid = profile.Guid;

					_synergyServerConnectionProfileControl.ServerConnectionProfile = profile;
				}
				else
				{
          this.Text = StringResources.AddEditServerDialog_EditServer;
				}
			}
		}

		/// <summary>
		/// A null value is only stored; a non-null value rebuilds the working config from the
		/// server and refreshes every control from it.
		/// </summary>
		public IRemoteServer Server
		{
			set
			{
				_server = value;
				if (_server != null)
				{
					_serverConfig = ServerConfig.CreateSynergyServerConfig(_server);
					UpdateControls(_serverConfig);
				}
			}

			get { return _server; }
		}

		public Credential Credential
		{
			get { return _credential; }
		}
	
		public bool ShouldConnect
		{
			get { return _shouldConnect; }
		}

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            base.OnHelpRequested(hevent);
            // The help topic depends on whether the dialog is adding or editing.
            if (_addServer)
            {
                Garletor.Desktop.Common.Help.ShowHelp(this, Help.HIDD_ADDING_A_SYNERGY_SERVER);
            }
            else
            {
                Garletor.Desktop.Common.Help.ShowHelp(this, Help.HIDD_EDITING_A_SYNERGY_SERVER);
            }
        }

		#endregion

		#region Private

		/// <summary>
		/// Reads _server.DefaultServerConnectionProfile, so it relies on the Server setter having
		/// stored a non-null server. If no credential is stored for that server and SynergyTMS, the
		/// control keeps its designer default: NTLM with an empty user name and password.
		/// </summary>
		private void UpdateControls(ServerConfig serverConfig)
		{
			_oldServerName = serverConfig.Name;
			_nameTextBox.Text = serverConfig.Name;
			_localDataFolderTextBox.Text = serverConfig.LocalDataFolder;

			_credential = CredentialProvider.GetInstance().GetStoredCredential(_server.DefaultServerConnectionProfile.Server, ServerType.SynergyTMS);
			if (_credential != null)
			{
				_credentialControl.Credential = _credential;
			}

			ReloadProfiles(serverConfig);

      UpdateListSize();
		}

		/// <summary>
		/// With at most one profile, the inline panel is bound to the first profile. With two or
		/// more, the list is bound to the profile collection and the row whose Guid matches the
		/// default is checked; when no row matches, for example after the default was removed, no
		/// row is checked.
		/// </summary>
		private void ReloadProfiles(ServerConfig serverConfig)
		{
			if (serverConfig.ServerConnectionProfiles.Count <= 1)
			{
				_multipleProfilesPanel.Visible = false;
				_singleProfilePanel.Visible = true;
				_synergyServerConnectionProfileControl.ServerConnectionProfile = serverConfig.ServerConnectionProfiles[0];
			}
			else
			{
				_singleProfilePanel.Visible = false;
				_multipleProfilesPanel.Visible = true;
				_connectionProfilesList.DataSource = serverConfig.ServerConnectionProfiles;

				foreach (DataListRow row in _connectionProfilesList.Rows)
				{
					if (((ServerConnectionProfile)row.DataObject.Obj).Guid == serverConfig.DefaultConnectionProfileGuid)
					{
						row.Checked = true;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Checks run in this order: non-empty trimmed name, unique name, valid folder, profiles,
		/// credential. The config is written and saved only after all of them pass.
		/// </summary>
		private DialogResult UpdateServerInfo()
		{
			string newServerName = _nameTextBox.Text.Trim();
			string localDataFolder = _localDataFolderTextBox.Text;

			if (newServerName.Length == 0)
			{
				MessageHelper.ShowLocalizedError(this, "AddEditServerDialog.Messages.Error.NoNameSpecified");
				return DialogResult.None;
			}

			// new server name must be unique
			foreach (IServer server in ServerManager.Application.Servers)
			{
				// The reference check excludes the server being edited. For example, editing
				// "Main" and renaming it to "MAIN" passes, but it fails if another server is named
				// "main", because the comparison ignores case.
				if (!(object.ReferenceEquals(server, _server)) &&
					0 == String.Compare(server.Name, newServerName, true))
				{
					MessageHelper.ShowLocalizedError(this, "AddEditServerDialog.Messages.Error.DuplicateNameSpecified");
					return DialogResult.None;
				}
			}

			if (!LocalDataFolder.IsValidLocalDataFolder(localDataFolder))
			{
				MessageHelper.ShowLocalizedError(this, "AddEditServerDialog.Messages.Error.InvalidLocalDataFolder");
				return DialogResult.None;
			}

			if (_serverConfig.ServerConnectionProfiles.Count <= 1)
			{
				// Passes true, whereas the add button passes false and ignores the result; a false
				// result here keeps the dialog open.
				if (!_synergyServerConnectionProfileControl.UpdateServerConnectionProfile(true))
				{
					return DialogResult.None;
				}

				// A lone profile always becomes the default.
				_serverConfig.DefaultConnectionProfileGuid = _serverConfig.ServerConnectionProfiles[0].Guid;
			}
			else
			{
				// Empty after the default profile was removed, or when no row has been checked
				// yet.
				if (_serverConfig.DefaultConnectionProfileGuid == Guid.Empty)
				{
					MessageHelper.ShowError(StringResources.AddEditServerDialog_ErrorMessages_NoServerConnectionProfile);
					return DialogResult.None;
				}
			}

			if (_credentialControl.UpdateCredential())
			{
				_credential = _credentialControl.Credential;
			}
			else
			{
				return DialogResult.None;
			}

			_serverConfig.Name = newServerName;
			_serverConfig.LocalDataFolder = localDataFolder;
			_serverConfig.Credential = _credential;

			try
			{
				if (_addServer)
				{
					// The returned server replaces _server so that the caller can read it from the
					// Server property.
					_server = ServerManager.AddRemoteServer(_serverConfig);
					_shouldConnect = true;
				}
				else
				{
					_shouldConnect = ServerManager.UpdateRemoteServer(Server, _serverConfig);
				}
			}
			catch (Exception e)
			{
				// Any save failure is reported, and the dialog stays open.
				AppUtil.HandleException(e);
				return DialogResult.None;
			}

			return DialogResult.OK;
		}

		/// <summary>
		/// Returns the profile of the first checked row, or null when no row is checked.
		/// </summary>
		private ServerConnectionProfile GetDefaultServerConnectionProfile()
		{
			foreach (DataListRow row in _connectionProfilesList.Rows)
			{
				if (row.Checked)
				{
					return (ServerConnectionProfile)row.DataObject.Obj;
				}
			}

			return null;
		}

		/// <summary>
		/// Edit and remove require exactly one selected row because their handlers read
		/// SelectedRows[0].
		/// </summary>
		private void UpdateButtons()
		{
			_editButton.Enabled = (_connectionProfilesList.SelectedRows.Count == 1);
			_removeButton.Enabled = (_connectionProfilesList.SelectedRows.Count == 1);
		}
		#endregion

		#region Event handling
		private void _buttonPanel_ButtonClicked(Button sender, Buttons buttonType)
		{
			if (buttonType == Buttons.OK)
			{
				// Only OK is handled here; a result of None leaves the modal dialog open.
				DialogResult = UpdateServerInfo();
			}
		}

        private void _browseButton_Click(object sender, EventArgs e)
        {
            // The current folder is passed as the starting point; a null result means the user
            // cancelled, so the text is kept.
            string folder = Util.ShowFolderBrowserDialog(this, "", _localDataFolderTextBox.Text);
            if (folder != null)
            {
                _localDataFolderTextBox.Text = folder;
            }
        }
		#endregion

    private void _nameTextBox_TextChanged(object sender, EventArgs e) {
      // Only in add mode, the previous and new names are passed to UpdateLocalDataFolder, and the
      // previous name is then updated so that the next keystroke applies from this one.
      if (_addServer) {
        _localDataFolderTextBox.Text = LocalDataFolder.UpdateLocalDataFolder(_localDataFolderTextBox.Text, _oldServerName, _nameTextBox.Text);
        _oldServerName = _nameTextBox.Text;
      }
    }

    /// <summary>
    /// Also wired to the more-profiles button. With exactly one profile, the inline edits are first
    /// written back into it so that they survive the switch to the list view.
    /// </summary>
    private void _addButton_Click(object sender, EventArgs e) {
      if(_serverConfig.ServerConnectionProfiles.Count == 1 ) {
        _synergyServerConnectionProfileControl.UpdateServerConnectionProfile(false);
      }

      ServerConnectionProfile profile = new ServerConnectionProfile();
      profile.Guid = Guid.NewGuid();
      profile.Type = ServerType.SynergyTMS;
      // The number is the count plus one; with one existing profile, the new profile's name is
      // formatted with 2.
      profile.Name = string.Format(StringResources.AddEditServerDialog_DefaultConnectionProfileName, _serverConfig.ServerConnectionProfiles.Count + 1);
      profile.Server = "";
      profile.Port = 80;
      profile.UseSecureConnection = false;
      using (SynergyServerConnectionProfileDialog dialog = new SynergyServerConnectionProfileDialog())
      {
        dialog.ServerConnectionProfile = profile;
        if (dialog.ShowDialog(this) == DialogResult.OK)
        {
          // The profile is added only if its dialog returns OK; if it is then the only profile, it
          // becomes the default.
          _serverConfig.ServerConnectionProfiles.Add(profile);
          if (_serverConfig.ServerConnectionProfiles.Count == 1)
          {
            _serverConfig.DefaultConnectionProfileGuid = _serverConfig.ServerConnectionProfiles[0].Guid;
          }
          ReloadProfiles(_serverConfig);
        }
      }
    }

    private void _editButton_Click(object sender, EventArgs e) {
      ServerConnectionProfile profile = (ServerConnectionProfile)_connectionProfilesList.SelectedRows[0].DataObject.Obj;
      using (SynergyServerConnectionProfileDialog dialog = new SynergyServerConnectionProfileDialog()) {
        // The dialog edits the profile object in place; on OK the selected row is reloaded to show
        // the changes.
        dialog.ServerConnectionProfile = profile;
        if (dialog.ShowDialog(this) == DialogResult.OK) {
          _connectionProfilesList.ReloadSelectedRows();
        }
      }
    }

    private void _removeButton_Click(object sender, EventArgs e) {
      ServerConnectionProfile profile = (ServerConnectionProfile)_connectionProfilesList.SelectedRows[0].DataObject.Obj;
      // Removing the default profile's row clears DefaultConnectionProfileGuid, so another
      // profile must be checked as the default.
      _serverConfig.ServerConnectionProfiles.Remove(profile);
      if (profile.Guid == _serverConfig.DefaultConnectionProfileGuid) {
        _serverConfig.DefaultConnectionProfileGuid = Guid.Empty;
      }
      // Dropping to a single profile switches back to the inline panel, which becomes the default
      // on OK.
      ReloadProfiles(_serverConfig);
    }

    /// <summary>
    /// Makes the check boxes behave like radio buttons: checking a row unchecks every other row and
    /// stores its Guid as the default. Unchecking a row does nothing here, so the default stays the
    /// last checked profile.
    /// </summary>
    private void _connectionProfilesList_CheckedChanged(DataList sender, DataListRow row) {
      if (row.Checked && !_isUpdatingCheckedState) {
        _isUpdatingCheckedState = true;
        ServerConnectionProfile profile = (ServerConnectionProfile)row.DataObject.Obj;
        foreach (DataListRow r in _connectionProfilesList.Rows) {
          if (!(object.ReferenceEquals(r, row))) {
            if (r.Checked) {
              r.Checked = false;
            }
          }
        }

        if (profile != null) {
          _serverConfig.DefaultConnectionProfileGuid = profile.Guid;
        }
        else {
          _serverConfig.DefaultConnectionProfileGuid = Guid.Empty;
        }

        _isUpdatingCheckedState = false;
      }
    }

    /// <summary>
    /// Keeps the enabled state of the edit and remove buttons in step with the selection.
    /// </summary>
    private void _connectionProfilesList_SelectedRowsChanged(DataList sender) {
      UpdateButtons();
    }
	}
}
