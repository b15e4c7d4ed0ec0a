/*
 * Provides a modal form that adds a new termbase server or edits an existing one, collecting a
 * display name, one or more connection profiles and a credential. A caller sets AddServer, which
 * seeds one default profile, or sets Server, which builds a ServerConfig from the existing server
 * and fills the controls. The caller then shows the form and afterwards reads Server, Credential
 * and ShouldConnect. Profile edits go into the private _serverConfig working copy, and the layout
 * switches between an inline single-profile editor and a checkable list depending on the profile
 * count. Pressing OK runs UpdateServerInfo, which validates input, stores the credential, and then
 * either registers a new server through ServerManager or merges the config into the existing
 * server.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.ProjectApi;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common.TranslationMemory;

namespace Garletor.Desktop.Studio.Common
{
    public class AddEditTermbaseServerDialog : Form
    {
        /// <summary>
        /// The server being edited, or after an add, the server created in UpdateServerInfo;
        /// callers read it back through Server.
        /// </summary>
        private ITermbaseServer _server;
        /// <summary>
        /// Working copy of the name, profiles and default profile Guid; created empty in Init and
        /// replaced when Server is set, so the profile buttons edit this object rather than the
        /// server itself.
        /// </summary>
        private ServerConfig _serverConfig;
        private bool _addServer;
        /// <summary>
        /// Set only on the edit path, to the result of UpdateTermbaseServer; true when the default
        /// profile's type, host, port, security flag or stored credential no longer match the
        /// server's previous state.
        /// </summary>
        private bool _shouldConnect;
        /// <summary>
        /// Loaded from CredentialProvider when a server is assigned, and replaced by the credential
        /// control's value on OK.
        /// </summary>
        private Credential _credential;

        private ButtonPanel _buttonPanel;
        private System.Windows.Forms.GroupBox _connectionGroupBox;
        private System.ComponentModel.Container components = null;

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
        private TranslationMemoryServerConnectionProfileControl _termbaseServerConnectionProfileControl;
        private Button _moreProfilesButton;
        private TextBox _nameTextBox;
        /// <summary>
        /// Reentrancy guard, so OnDefaultServerConnectionProfileChanged does nothing if it is
        /// reached again while already running.
        /// </summary>
        private bool _isUpdatingDefaultServerConnectionProfile = false;
        /// <summary>
        /// Guards the CheckedChanged handler, so checking a row while the handler is already
        /// unchecking other rows does not start a nested pass.
        /// </summary>
        private bool _isUpdatingCheckedState = false;
    
        /// <summary>
        /// The designer controls must exist first, because Init adds a column to the profile list
        /// and hooks an event on the inline profile control.
        /// </summary>
        public AddEditTermbaseServerDialog()
        {
            InitializeComponent();
            Init();
        }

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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddEditTermbaseServerDialog));
            Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer defaultTrailingColumnRenderer = new Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer();
            Garletor.ProjectApi.Credential credential = new Garletor.ProjectApi.Credential();
            this._buttonPanel = new Garletor.Desktop.Common.ButtonPanel();
            this._connectionGroupBox = new System.Windows.Forms.GroupBox();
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
            this._termbaseServerConnectionProfileControl = new Garletor.Desktop.Studio.Common.TranslationMemory.TranslationMemoryServerConnectionProfileControl();
            this._credentialControl = new CredentialControl();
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
            this._connectionGroupBox.Controls.Add(this._credentialControl);
            this._connectionGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this._connectionGroupBox, "_connectionGroupBox");
            this._connectionGroupBox.Name = "_connectionGroupBox";
            this._connectionGroupBox.TabStop = false;
            // 
            // _connectionProfilesList
            // 
            resources.ApplyResources(this._connectionProfilesList, "_connectionProfilesList");
            this._connectionProfilesList.BackColor = Color.White;
            this._connectionProfilesList.CanManageViews = false;
            this._connectionProfilesList.CheckBoxType = Garletor.Desktop.Common.CheckBoxType.CheckBox; 
            this._connectionProfilesList.EditAction = Garletor.Desktop.Common.EditAction.Button;
            this._connectionProfilesList.GridLines = false;
            this._connectionProfilesList.GridLinesColor = Color.FromArgb(212, 208, 200);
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
            this._profileGroupBox.Controls.Add(this._termbaseServerConnectionProfileControl);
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
            // _termbaseServerConnectionProfileControl
            // 
            resources.ApplyResources(this._termbaseServerConnectionProfileControl, "_termbaseServerConnectionProfileControl");
            this._termbaseServerConnectionProfileControl.Mode = Garletor.Desktop.Studio.Common.TranslationMemory.TranslationMemoryServerConnectionProfileControlMode.TermbaseServer;
            this._termbaseServerConnectionProfileControl.Name = "_termbaseServerConnectionProfileControl";
            this._termbaseServerConnectionProfileControl.ShowName = false;
            // 
            // _credentialControl
            // 
            this._credentialControl.AllowOfflineConnection = false;
            resources.ApplyResources(this._credentialControl, "_credentialControl");
            credential.AllowPersisting = false;
            credential.AuthenticationMode = Garletor.ProjectApi.AuthenticationMode.Windows;
            credential.Offline = false;
            credential.Password = "";
            credential.Username = "";
            this._credentialControl.Credential = credential;
            this._credentialControl.Name = "_credentialControl";
            // 
            // AddEditTermbaseServerDialog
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
            this.Name = "AddEditTermbaseServerDialog";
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

        /// <summary>
        /// Starts with an empty ServerConfig so AddServer has a config to add its first profile to.
        /// </summary>
        private void Init()
        {
            Icon = AppUtil.ApplicationIcon;

            _serverConfig = new ServerConfig();

            _connectionProfilesList.ShowCheckBox = true;
            DataListColumn column = new DataListColumn();
            column.Name = "Column1";
            column.DataMember = "DisplayName";
            // Width comes from the list's current client width minus a small margin;
            // UpdateListSize later turns on StretchLastColumn so the column follows resizing.
            column.Width = _connectionProfilesList.ClientSize.Width - 5;
            _connectionProfilesList.Columns.Add(column);

            // A change of server type in the inline profile control reruns the credential-option
            // update.
            _termbaseServerConnectionProfileControl.SelectedServerTypeChanged += new EventHandler(_termbaseServerConnectionProfileControl_SelectedServerTypeChanged);
        }
        private void _termbaseServerConnectionProfileControl_SelectedServerTypeChanged(object sender, EventArgs e)
        {
            OnDefaultServerConnectionProfileChanged();
        }
        /// <summary>
        /// Called after the controls have been filled from an existing server.
        /// </summary>
        private void UpdateListSize()
        {
            _connectionProfilesList.StretchLastColumn = true;
        }

        /// <summary>
        /// Setting true puts the dialog in add mode: a default name and a single new profile are
        /// created, and that profile is made the default. Set it before showing the form. Setting
        /// false only changes the title.
        /// </summary>
        public bool AddServer
        {
            get
            {
                return _addServer;
            }
            set
            {
                _addServer = value;
                
                if (_addServer)
                {
                    Text = StringResources.AddEditTermbaseServerDialog_Title_AddServer;
                    _nameTextBox.Text = StringResources.AddEditTermbaseServerDialog_DefaultNewServerName;

                    // The new profile gets a fresh Guid, type ServerBasedTranslationMemory, an
                    // empty host, port 80 and no secure connection; its name is the default
                    // profile name formatted with 1.
                    ServerConnectionProfile connectionProfile = new ServerConnectionProfile();
                    connectionProfile.Guid = System.Guid.NewGuid();
                    connectionProfile.Type = ServerType.ServerBasedTranslationMemory;
                    connectionProfile.Name = string.Format(StringResources.AddEditServerDialog_DefaultConnectionProfileName, 1);
                    connectionProfile.Server = "";
                    connectionProfile.Port = 80;
                    connectionProfile.UseSecureConnection = false;
                    _serverConfig.ServerConnectionProfiles.Add(connectionProfile);
                    // Making this profile the default lets GetDefaultConnectionProfile find a
                    // profile on OK even if the user never touches the profile list.
                    _serverConfig.DefaultConnectionProfileGuid = connectionProfile.Guid;

                    // With one profile, the inline control works on this object, and
                    // UpdateServerInfo later asks the control to update it.
                    _termbaseServerConnectionProfileControl.ServerConnectionProfile = connectionProfile;

                    OnDefaultServerConnectionProfileChanged();
                }
                else
                {
                    Text = StringResources.AddEditTermbaseServerDialog_Title_EditServer;
                }
            }
        }

        /// <summary>
        /// Refreshes the credential control after the default profile or server type changes.
        /// Whenever a config exists it turns off Windows authentication, whichever profile is now
        /// the default.
        /// </summary>
        private void OnDefaultServerConnectionProfileChanged()
        {
            if (!_isUpdatingDefaultServerConnectionProfile)
            {
                _isUpdatingDefaultServerConnectionProfile = true;

                if (_serverConfig != null)
                {
                    _credentialControl.AllowWindowsAuthentication = false;                        
                }
                _isUpdatingDefaultServerConnectionProfile = false;
            }
        }

        /// <summary>
        /// Setting a non-null server builds a fresh ServerConfig from it and fills the name,
        /// credential and profile controls. Assigning null only clears the field and keeps the
        /// previous config.
        /// </summary>
        public ITermbaseServer Server
        {
            get
            {
                return _server;
            }
            set
            {
                _server = value;

                if (_server != null)
                {
                    _serverConfig = ServerConfig.CreateTermbaseServerConfig(_server);
                    UpdateControls(_serverConfig);
                }
            }
        }

        /// <summary>
        /// The credential accepted on OK, or the stored one that was loaded when Server was set.
        /// </summary>
        public Credential Credential
        {
            get
            {
                return _credential;
            }
        }

        /// <summary>
        /// Read after OK in edit mode; it stays false in add mode.
        /// </summary>
        public bool ShouldConnect
        {
            get
            {
                return _shouldConnect;
            }
        }

        /// <summary>
        /// Relies on _server being set, because the stored credential is looked up by the server's
        /// current default profile host and type. When nothing is stored, the control keeps the
        /// credential it already holds.
        /// </summary>
        private void UpdateControls(ServerConfig serverConfig)
        {
            _nameTextBox.Text = serverConfig.Name;

            _credential = CredentialProvider.GetInstance().GetStoredCredential(_server.DefaultProfile.Server, _server.DefaultProfile.Type);
            if (_credential != null)
            {
                _credentialControl.Credential = _credential;
            }

            ReloadProfiles(serverConfig);
            UpdateListSize();
        }

        /// <summary>
        /// Chooses the layout from the profile count: a single profile is shown in the inline
        /// editor, and more than one is shown in the list with the default profile's row checked.
        /// Every add and remove calls this, so the layout follows the count; for example, going
        /// from two profiles to one returns to the inline editor.
        /// </summary>
        private void ReloadProfiles(ServerConfig serverConfig)
        {
            if (serverConfig.ServerConnectionProfiles.Count <= 1)
            {
                _multipleProfilesPanel.Visible = false;
                _singleProfilePanel.Visible = true;

                _termbaseServerConnectionProfileControl.ServerConnectionProfile = serverConfig.ServerConnectionProfiles[0];
            }
            else
            {
                _multipleProfilesPanel.Visible = true;
                _singleProfilePanel.Visible = false;

                _connectionProfilesList.DataSource = serverConfig.ServerConnectionProfiles;

                // Only the first row whose Guid equals the default Guid is checked; when the
                // default Guid is Empty, no row is checked.
                foreach (DataListRow row in _connectionProfilesList.Rows)
                {
                    if (((ServerConnectionProfile) row.DataObject.Obj).Guid == serverConfig.DefaultConnectionProfileGuid)
                    {
                        row.Checked = true;
                        break;
                    }
                }
            }

            // Runs in both branches so the credential options follow whichever profile set is
            // shown.
            OnDefaultServerConnectionProfileChanged();
        }

        /// <summary>
        /// Returns None to keep the dialog open when any check fails, and OK once the changes are
        /// applied. The checks run in order: a non-blank name, a name not already used by another
        /// termbase server, a default profile, then the credential. Nothing is passed to
        /// CredentialProvider or ServerManager until all of them pass.
        /// </summary>
        private DialogResult UpdateServerInfo()
        {
            string name = _nameTextBox.Text.Trim();

            if (name.Length == 0)
            {
                MessageHelper.ShowError(this, StringResources.AddEditTermbaseServerDialog_Messages_Error_NoNameSpecified);
                return DialogResult.None;
            }
            // The server being edited is skipped, so keeping its own name is not a clash. The
            // comparison ignores case: renaming to Main fails if another server is named MAIN.
            foreach (ITermbaseServer server in ServerManager.Application.TermbaseServers)
            {
                if (server != _server)
                {
                    if (String.Compare(server.Name, name, true) == 0)
                    {
                        MessageHelper.ShowLocalizedError(this, "AddEditTermbaseServerDialog_Messages_Error_DuplicateNameSpecified");
                        return DialogResult.None;
                    }
                }
            }

            if (_serverConfig.ServerConnectionProfiles.Count <= 1)
            {
                // In single-profile mode, the inline control must accept its input before the only
                // profile is made the default.
                if (!_termbaseServerConnectionProfileControl.UpdateServerConnectionProfile(true))
                {
                    return DialogResult.None;
                }
                _serverConfig.DefaultConnectionProfileGuid = _serverConfig.ServerConnectionProfiles[0].Guid;
            }
            else
            {
                // With several profiles a default must be checked. The Guid becomes Empty when
                // the default profile is removed or a checked row has no profile.
                if (_serverConfig.DefaultConnectionProfileGuid == Guid.Empty)
                {
                    MessageHelper.ShowError(StringResources.AddEditServerDialog_ErrorMessages_NoServerConnectionProfile);
                    return DialogResult.None;
                }    
            }

            // If the credential control rejects its input, the dialog stays open; otherwise its
            // credential replaces whatever _credential held.
            if (_credentialControl.UpdateCredential())
            {
                _credential = _credentialControl.Credential;
            }
            else
            {
                return DialogResult.None;
            }
                                  
            _serverConfig.Name = name;
            _serverConfig.Credential = _credential;

            ServerConnectionProfile serverConnectionProfile = _serverConfig.GetDefaultConnectionProfile();

            // The credential is stored under the default profile's host and type, which is the
            // same key UpdateControls and UpdateTermbaseServer use to look it up.
            CredentialProvider.GetInstance().AddCredential(serverConnectionProfile.Server, serverConnectionProfile.Type, _credential);

            if (_addServer)
            {
                // In add mode, the server is created with the default profile, and then each other
                // profile is added by name, type and host.
                _server = ServerManager.Application.AddTermbaseServer(name, _credential.Username, _credential.Password, serverConnectionProfile.Name, serverConnectionProfile.Type, serverConnectionProfile.Server);

                foreach (ServerConnectionProfile profile in _serverConfig.ServerConnectionProfiles)
                {
                    if (profile.Guid != serverConnectionProfile.Guid)
                    {
                        _server.AddServerConnectionProfile(profile.Name, profile.Type, profile.Server);
                    }
                }
            }
            else
            {
                // In edit mode, the config is merged into the existing server, and the result
                // tells the caller whether to reconnect.
                _shouldConnect = UpdateTermbaseServer(_server, _serverConfig);
            }

            return DialogResult.OK;
        }

        /// <summary>
        /// Applies config to server in three steps: rename if needed, match existing profiles by
        /// Guid to update or remove them, then add the config profiles that remain. It removes each
        /// matched entry from config.ServerConnectionProfiles, so the config's list is consumed by
        /// the call. The return value says whether connection details or the stored credential
        /// differ from before.
        /// </summary>
        private bool UpdateTermbaseServer(ITermbaseServer server, ServerConfig config)
        {
            if (server.Name != config.Name)
            {
                server.Name = config.Name;
            }

            // Captured before the merge loop removes entries, so its Guid still identifies the
            // chosen default after the loop.
            ServerConnectionProfile defaultServerConnectionProfile = config.GetDefaultConnectionProfile();

            // UpdateServerInfo has just stored the new credential under this same host and type,
            // so this lookup normally returns it.
            Credential storedCredential = CredentialProvider.GetInstance().GetStoredCredential(defaultServerConnectionProfile.Server, defaultServerConnectionProfile.Type);
            // The server's default profile before any changes; it is compared below to decide
            // credentialChanged and whether the default must be switched.
            IServerConnectionProfile serverProfile = server.DefaultProfile;
            
            // Computed before any profile is touched, because the loop below may change the object
            // serverProfile refers to. For example, moving the default profile from port 80 to 443
            // makes this true.
            bool credentialChanged = (defaultServerConnectionProfile.Type != serverProfile.Type) ||
                                     (defaultServerConnectionProfile.Server != serverProfile.Server) ||
                                     (defaultServerConnectionProfile.Port != serverProfile.Port) ||
                                     (defaultServerConnectionProfile.UseSecureConnection != serverProfile.UseSecureConnection) ||
                                     (storedCredential == null) ||
                                     (storedCredential != null && (storedCredential.Username != config.Credential.Username) ||
                                      (storedCredential.AuthenticationMode != config.Credential.AuthenticationMode));

            // Read once before the loop, which removes profiles from the server while walking this
            // array.
            IServerConnectionProfile[] oldServerConnectionProfiles = server.Profiles;
            IServerConnectionProfile defaultNewServerConnectionProfile = null;

            int index;
            bool findConfig;

            // Remove old connnection profiles that doesn't exist in the new config
            foreach (IServerConnectionProfile oldServerProfile in oldServerConnectionProfiles)
            {
                // index tracks the position in config.ServerConnectionProfiles so the matched
                // entry can be removed with RemoveAt; the break right after the removal stops
                // enumeration of the changed list.
                index = 0;
                findConfig = false;

                foreach (ServerConnectionProfile serverConfig in config.ServerConnectionProfiles)
                {
                    // On a Guid match, the existing profile is updated field by field, and only
                    // where a value differs.
                    if (oldServerProfile.Guid == serverConfig.Guid)
                    {
                        if (oldServerProfile.Name != serverConfig.Name)
                        {
                            oldServerProfile.Name = serverConfig.Name;
                        }

                        if (oldServerProfile.Server != serverConfig.Server)
                        {
                            oldServerProfile.Server = serverConfig.Server;
                        }

                        if (oldServerProfile.Port != serverConfig.Port)
                        {
                            oldServerProfile.Port = serverConfig.Port;
                        }

                        if (oldServerProfile.Type != serverConfig.Type)
                        {
                            oldServerProfile.Type = serverConfig.Type;
                        }

                        if (oldServerProfile.UseSecureConnection != serverConfig.UseSecureConnection)
                        {
                            oldServerProfile.UseSecureConnection = serverConfig.UseSecureConnection;
                        }

                        // After the outer loop, this removal leaves only config profiles the
                        // server does not have yet. Example: if the server has A and B and the
                        // config has B and C, B is updated, A is removed from the server, and only
                        // C is left for the adding loop.
                        config.ServerConnectionProfiles.RemoveAt(index);
                        findConfig = true;

                        // When the default is an existing profile, the server's own object becomes
                        // the new default.
                        if (oldServerProfile.Guid == defaultServerConnectionProfile.Guid)
                        {
                            defaultNewServerConnectionProfile = oldServerProfile;
                        }
                        break;
                    }
                    index++;
                }

                // Server profiles with no Guid match were removed in the dialog.
                if (!findConfig)
                {
                    server.RemoveServerConnectionProfile(oldServerProfile);
                }
            }
            
            // Add all profiles not previously added (either because it was a new profile or because the profile is an updated one)
            foreach (ServerConnectionProfile tmserverConfig in config.ServerConnectionProfiles)
            {
                // New profiles get their object from the server, and only name, type and host are
                // passed here.
                IServerConnectionProfile profile = server.AddServerConnectionProfile(tmserverConfig.Name, tmserverConfig.Type, tmserverConfig.Server);

                if (tmserverConfig.Guid == defaultServerConnectionProfile.Guid)
                {
                    defaultNewServerConnectionProfile = profile;
                }
            }
            
            // The default is reassigned only when its Guid differs from the one the server had at
            // the start.
            if (defaultNewServerConnectionProfile.Guid != serverProfile.Guid)
            {
                server.DefaultProfile = defaultNewServerConnectionProfile;
            }

            return credentialChanged;
        }
    
        /// <summary>
        /// Returns the profile behind the first checked row, or null when no row is checked.
        /// </summary>
        private ServerConnectionProfile GetDefaultServerConnectionProfile()
        {
            foreach (DataListRow row in _connectionProfilesList.Rows)
            {
                if (row.Checked)
                {
                    return (ServerConnectionProfile) row.DataObject.Obj;
                }
            }
            return null;
        }

        /// <summary>
        /// Edit and remove both act on SelectedRows[0], so they are enabled only when exactly one
        /// row is selected.
        /// </summary>
        private void UpdateButtons()
        {
            _editButton.Enabled = (_connectionProfilesList.SelectedRows.Count == 1);
            _removeButton.Enabled = (_connectionProfilesList.SelectedRows.Count == 1);
        }

        /// <summary>
        /// Only OK is handled here; assigning None leaves the modal form open so the user can
        /// correct the input.
        /// </summary>
        private void _buttonPanel_ButtonClicked(Button sender, Buttons buttonType)
        {
            if (buttonType == Buttons.OK)
            {
                DialogResult = UpdateServerInfo();
            }
        }

        /// <summary>
        /// Also handles the more-profiles button in the single-profile panel. With exactly one
        /// profile, the inline control first updates that profile, passing false unlike the true
        /// used on OK, so its edits are kept when the list replaces it.
        /// </summary>
        private void _addButton_Click(object sender, EventArgs e)
        {
            if (_serverConfig.ServerConnectionProfiles.Count == 1)
                _termbaseServerConnectionProfileControl.UpdateServerConnectionProfile(false);

            ServerConnectionProfile connectionProfile = new ServerConnectionProfile();
            connectionProfile.Guid = System.Guid.NewGuid();
            connectionProfile.Type = ServerType.ServerBasedTranslationMemory;
            // Numbering follows the count: with two profiles already present, the new name is
            // formatted with 3.
            connectionProfile.Name = string.Format(StringResources.AddEditServerDialog_DefaultConnectionProfileName, _serverConfig.ServerConnectionProfiles.Count + 1);
            connectionProfile.Server = "";
            connectionProfile.Port = 80;
            connectionProfile.UseSecureConnection = false;

            using (TranslationMemoryServerConnectionProfileDialog dlg = new TranslationMemoryServerConnectionProfileDialog())
            {
                dlg.Mode = TranslationMemoryServerConnectionProfileControlMode.TermbaseServer;
                dlg.ServerConnectionProfile = connectionProfile;

                // The profile joins the config only when the sub-dialog returns OK; a cancelled
                // profile is discarded.
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    _serverConfig.ServerConnectionProfiles.Add(connectionProfile);

                    // Handles starting from an empty list: the first profile added becomes the
                    // default.
                    if (_serverConfig.ServerConnectionProfiles.Count == 1)
                        _serverConfig.DefaultConnectionProfileGuid = _serverConfig.ServerConnectionProfiles[0].Guid;

                    ReloadProfiles(_serverConfig);
                }
            }
        }

        /// <summary>
        /// Nothing is copied back after the sub-dialog; on OK the selected row is reloaded to show
        /// the profile's current values, and the credential options are rerun.
        /// </summary>
        private void _editButton_Click(object sender, EventArgs e)
        {
            ServerConnectionProfile oldConnectionProfile = (ServerConnectionProfile)_connectionProfilesList.SelectedRows[0].DataObject.Obj;

            using (TranslationMemoryServerConnectionProfileDialog dlg = new TranslationMemoryServerConnectionProfileDialog())
            {
                dlg.Mode = TranslationMemoryServerConnectionProfileControlMode.TermbaseServer;
                dlg.ServerConnectionProfile = oldConnectionProfile;

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    _connectionProfilesList.ReloadSelectedRows();
                    OnDefaultServerConnectionProfileChanged();
                }
            }
        }

        private void _removeButton_Click(object sender, EventArgs e)
        {
            // Remove is enabled only with one row selected, so SelectedRows[0] is that row.
            ServerConnectionProfile PbConnectionProfile = (ServerConnectionProfile)_connectionProfilesList.SelectedRows[0].DataObject.Obj;
            // Removing the default profile clears DefaultConnectionProfileGuid.
            // Dropping to one profile switches back to the single panel.
            _serverConfig.ServerConnectionProfiles.Remove(PbConnectionProfile);
            if (PbConnectionProfile.Guid == _serverConfig.DefaultConnectionProfileGuid)
            {
                _serverConfig.DefaultConnectionProfileGuid = Guid.Empty;
            }

            ReloadProfiles(_serverConfig);
        }

        #region DataList event handlers
        /// <summary>
        /// Keeps at most one row checked, like radio buttons: checking a row unchecks the rest and
        /// makes its profile the default. Unchecking a row changes nothing, so the previous default
        /// Guid stays even when no row appears checked.
        /// </summary>
        private void _connectionProfilesList_CheckedChanged(DataList sender, DataListRow row)
        {
            if (row.Checked)
            {
                if (!_isUpdatingCheckedState)
                {
                    _isUpdatingCheckedState = true;

                    ServerConnectionProfile newDefaultProfile = (ServerConnectionProfile)row.DataObject.Obj;

                    foreach (DataListRow dataListRow in _connectionProfilesList.Rows)
                    {
                        if (dataListRow != row && dataListRow.Checked)
                        {
                            dataListRow.Checked = false;
                        }
                    }

                    if (newDefaultProfile != null)
                    {
                        _serverConfig.DefaultConnectionProfileGuid = newDefaultProfile.Guid;
                    }
                    else
                    {
                        _serverConfig.DefaultConnectionProfileGuid = Guid.Empty;
                    }

                    OnDefaultServerConnectionProfileChanged();
                    _isUpdatingCheckedState = false;
                }
            }
        }
        private void _connectionProfilesList_SelectedRowsChanged(DataList sender)
        {
            UpdateButtons();
        }
        #endregion

        /// <summary>
        /// Opens the help topic for adding or for editing, depending on the mode that AddServer
        /// set.
        /// </summary>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            base.OnHelpRequested(hevent);

            if (AddServer)
                Garletor.Desktop.Common.Help.ShowHelp(this, Help.HIDD_ADDING_A_TERMBASE_SERVER);
            else
                Garletor.Desktop.Common.Help.ShowHelp(this, Help.HIDD_EDITING_A_TERMBASE_SERVER);
        }
    }
}
