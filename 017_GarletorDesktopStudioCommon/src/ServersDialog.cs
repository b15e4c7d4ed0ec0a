/*
 * Lists the application's remote servers with a live connection status column and lets the user
 * add, edit, delete, connect, disconnect or take a server offline. Logins run on background
 * threads in ServerConnectionWorker, which sends UI updates back through Invoke. Each server's
 * connecting flag and last exception live in a static dictionary keyed by server Guid, which the
 * status renderer reads on every repaint. In Connect mode OnLoad starts logging in every listed
 * server, while adding or editing a server connects only that one. SetConnecting locks the
 * controls while a worker runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common.Connection;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
    /// <summary>
    /// Use this dialog to administrate the server connections.
    /// To use it in setup mode, set the mode-property before showing it.
    /// To let it connect to the servers, set the mode to connect.
    /// In connect mode you don't need to explicitly connect to the servers,
    /// the dialog will do it when it's opened.
    /// </summary>
    public class ServersDialog : Form
    {
        #region embedded classes

        /// <summary>
        /// class implementing the data-column CellRenderer-interface, renders the
        /// status information of the servers. Also implements the CellImageProvider
        /// interface to show a cell image
        /// </summary>
        private class ServerStatusCellRenderer : Garletor.Desktop.Common.DataList.DefaultCellRenderer, ICellImageProvider
        {
            #region public methods

            public ServerStatusCellRenderer()
            {
            }

            #endregion

            #region protected methods

            /// <summary>
            /// Status column text; the image worked out alongside it is discarded here and supplied
            /// separately through GetImage.
            /// </summary>
            protected override string GetText(DataListRow row, object data)
            {
                IRemoteServer server = (IRemoteServer) row.DataObject.Obj;

                string status;
                Image statusImage;

                GetServerInfo(server, out status, out statusImage);
                return status;
            }

            #endregion

            #region ICellImageProvider Members

            /// <summary>
            /// Supplies the status image for the name column, which uses this renderer only as its
            /// image provider; no icon is returned.
            /// </summary>
            public void GetImage(DataListRow row, object data, out Image image, out Icon icon)
            {
                IRemoteServer server = (IRemoteServer) row.DataObject.Obj;

                string status;
                GetServerInfo(server, out status, out image);
                icon = null;
            }

            #endregion

            /// <summary>
            /// Checks in order of precedence: a pending connect outranks everything. Next, a server
            /// that is not logged in shows the stored exception's message if there is one,
            /// otherwise not connected. Then a logged-in server shows offline or connected. Without
            /// state info the same checks run minus the connecting and exception cases.
            /// </summary>
            private void GetServerInfo(IRemoteServer server, out string status, out Image statusImage)
            {
                ServerStateInfo serverStateInfo = GetServerStateInfo(server);

                if (serverStateInfo != null)
                {
                    if (serverStateInfo.Connecting)
                    {
                        status = StringResources.ServersDialog_Connecting;
                        statusImage = ImageResources.ServerStatus_Connecting;
                        return;
                    }

                    if (!server.IsLoggedIn)
                    {
                        if (serverStateInfo.Exception != null)
                        {
                            status = serverStateInfo.Exception.Message;
                            statusImage = ImageResources.ServerStatus_FailedToConnect;
                            return;
                        }

                        status = StringResources.ServersDialog_NotConnected;
                        statusImage = ImageResources.ServerStatus_NotConnected;
                        return;
                    }

                    if (!server.IsLoggedInOnline)
                    {
                        status = StringResources.ServersDialog_Offline;
                        statusImage = ImageResources.ServerStatus_ConnectedOffline;
                        return;
                    }

                    status = StringResources.ServersDialog_Connected;
                    statusImage = ImageResources.ServerStatus_Connected2;
                    return;
                }

                if (!server.IsLoggedIn)
                {
                    status = StringResources.ServersDialog_NotConnected;
                    statusImage = ImageResources.ServerStatus_NotConnected;
                    return;
                }

                if (!server.IsLoggedInOnline)
                {
                    status = StringResources.ServersDialog_Offline;
                    statusImage = ImageResources.ServerStatus_ConnectedOffline;
                    return;
                }

                //can still be offline if the user loggs in in offline mode on a server which is currently offline.
                status = StringResources.ServersDialog_Connected;
                statusImage = ImageResources.ServerStatus_Connected2;
            }
        }

        /// <summary>
        /// State infos for servers. This dialog can be opened when some of the servers
        /// are still in connecting-state (e.g. invoked from the Projectwizard).
        /// This class stores the pending state and possible exceptions which might have
        /// occurred during connecting.
        /// </summary>
        private class ServerStateInfo
        {
            private bool _connecting;
            private Exception _exception;

            public bool Connecting
            {
                get { return _connecting; }
                set { _connecting = value; }
            }


            public Exception Exception
            {
                get { return _exception; }
                set { _exception = value; }
            }
        }


        /// <summary>
        /// Worker-class for connecting. Used to do the login-procedure in a background-thread.
        /// </summary>
        private class ServerConnectionWorker
        {
            //needed for feedback about connection-progress
            //and to show possible error-messages.
            private ServersDialog _dialog;
            /// <summary>
            /// Rows are captured on the UI thread before the worker starts, so the worker never
            /// reads the data list's row collection itself.
            /// </summary>
            private DataListRow[] _rows;
            private Credential _credential;
            /// <summary>
            /// Result of AcquireNetwork, taken on the UI thread before the thread starts; when
            /// false, every server is forced into an offline login.
            /// </summary>
            private bool _hasNetwork;
            /// <summary>
            /// True for single-server connects started from the dialog's buttons; it enables the
            /// check that discards a stored offline credential.
            /// </summary>
            private bool _reconnect;

            private delegate void ShowErrorMessageDelegate(string message);

            public ServerConnectionWorker(ServersDialog dialog, DataListRow[] rows, Credential credential, bool hasNetwork, bool reconnect)
            {
                _dialog = dialog;
                _rows = rows;
                _credential = credential;
                _hasNetwork = hasNetwork;
                _reconnect = reconnect;
            }

            /// <summary>
            /// connects to the servers.
            /// </summary>
            public void Connect()
            {
                // SetConnecting must run on the UI thread. Invoke blocks until the controls are
                // locked, before any login begins.
                _dialog.Invoke(new ParameterizedThreadStart(_dialog.SetConnecting), new object[] { true });

                // Servers are connected one after another on this one thread, so a slow login
                // delays all later ones.
                foreach (DataListRow row in _rows)
                {
                    ConnectToSingleServer(row);
                }

                _dialog.Invoke(new ParameterizedThreadStart(_dialog.SetConnecting), new object[] {false});
            }

            /// <summary>
            /// the connect procedure itself. Connects to a single server.
            /// </summary>
            /// <param name="row">The <see cref="DataListRow"/> containing the server to connect to.</param>
            private void ConnectToSingleServer(DataListRow row)
            {
                IRemoteServer server = (IRemoteServer) row.DataObject.Obj;

                // State info is created once per server Guid and reused on later connects, so a
                // previous Exception remains until a successful login clears it.
                ServerStateInfo serverStateInfo = GetServerStateInfo(server);
                if (serverStateInfo == null)
                {
                    serverStateInfo = new ServerStateInfo();
                    SetServerStateInfo(server, serverStateInfo);
                }

                try
                {
                    // Set before the login so repaints show Connecting; the finally block clears
                    // it even when the login throws.
                    serverStateInfo.Connecting = true;

                    if (_hasNetwork)
                    {
                        Credential logonCredential = _credential;
                        if (_reconnect)
                        {
                            // Check whether we have a credential
                            Credential storedCredential = CredentialProvider.GetInstance().GetStoredCredential(server.DefaultServerConnectionProfile.Server, server.DefaultServerConnectionProfile.Type);
                            // A stored offline credential is dropped so that GetCredential fetches
                            // a real one instead of logging in offline again.
                            if (storedCredential != null && storedCredential.Offline)
                            {
                                CredentialProvider.GetInstance().ResetCredential(server);
                                logonCredential = null;
                            }
                        }
                        // Null when the caller passed no credential (Connect, the Connect button),
                        // or when the stored offline credential was just discarded.
                        if (logonCredential == null)
                        {
                            logonCredential = CredentialProvider.GetInstance().GetCredential(server);
                        }

                        // Add the credential back, otherwise we'll get null to the Login reqest which will use the 
                        // default credential provider to prompt for a credential again e.g. in case we came back 
                        // from offline our initial credential is null
                        CredentialProvider.GetInstance().AddCredential(server.DefaultServerConnectionProfile.Server, server.DefaultServerConnectionProfile.Type, logonCredential);
                        server.Login(logonCredential);
                        // Clears any earlier failure so the status column stops showing its
                        // message.
                        serverStateInfo.Exception = null;
                    }
                    else
                    {
                        // With no network, the server is logged out if needed and then logged in
                        // with the default offline credential.
                        if (server.IsLoggedIn)
                        {
                            server.Logout();
                        }
                        // no network - force offline
                        server.Login(Credential.DefaultOfflineCredential);
                    }
                }
                catch (Exception ex)
                {
                    // a cancelled logon is not reported as an error
                    if (!(ex is LogonCanceledException))
                    {
                        // The error box is shown on the UI thread through Invoke and blocks this
                        // worker until the user dismisses it, which also delays the remaining
                        // servers.
                        _dialog.Invoke(new ShowErrorMessageDelegate(ShowErrorMessage), new object[] {ex.Message});
                    }
                    // After any failure, including a cancelled logon, the cached credential is
                    // reset and the server falls back to an offline login.
                    CredentialProvider.GetInstance().ResetCredential(server);
                    server.Logout();
                    server.Login(Credential.DefaultOfflineCredential);
                }
                finally
                {
                    serverStateInfo.Connecting = false;
                }

                //finally refresh the dialog.
                _dialog.Invoke(new ThreadStart(_dialog.OnConnectedServersChanged));
            }

            private void ShowErrorMessage(string message)
            {
                MessageHelper.ShowError(AppUtil.DefaultOwnerForm, message);
            }
        }

        #endregion


        #region enumerations

        public enum ServersDialogMode
        {
            /// <summary>
            /// Dialog is used to connect the servers. When it's opened it will connect all the
            /// servers. 
            /// </summary>
            Connect,

            /// <summary>
            /// Dialog is used to setup servers. When it's opened no connect attempt
            /// is being made.
            /// </summary>
            Setup
        }

        #endregion

        #region variables

        private ButtonPanel _buttonPanel;
        private Button _addButton;
        private Button _editButton;
        private Button _deleteButton;
        private Button _connectButton;
        private Button _disconnectButton;
        private DataList _serverDataList;
        private Button _workOfflineButton;
        private TableLayoutPanel _tableLayoutPanel;

        //holds all the ServerStateInfo for the servers which are connecting.
        private static Dictionary<Guid, ServerStateInfo> _serverStateInfo = new Dictionary<Guid, ServerStateInfo>();
        
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Defaults to Setup, so no logins start on open unless the caller sets Connect before
        /// showing the dialog.
        /// </summary>
        private ServersDialogMode _mode = ServersDialogMode.Setup;

        #endregion


        #region public methods

        public ServersDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Init needs _serverDataList, which InitializeComponent creates.
            Init();
        }

        /// <summary>
        /// Gets or sets the <see cref="ServersDialog"/> mode. (e.g. Setup or Connect)
        /// </summary>
        public ServersDialogMode Mode
        {
            get { return _mode; }
            set
            {
                if (_mode != value)
                {
                    _mode = value;
                }
            }
        }

        #endregion

        #region InitializeComponent

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServersDialog));
            Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer defaultTrailingColumnRenderer1 = new Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer();
            this._buttonPanel = new Garletor.Desktop.Common.ButtonPanel();
            this._addButton = new System.Windows.Forms.Button();
            this._editButton = new System.Windows.Forms.Button();
            this._deleteButton = new System.Windows.Forms.Button();
            this._connectButton = new System.Windows.Forms.Button();
            this._disconnectButton = new System.Windows.Forms.Button();
            this._serverDataList = new Garletor.Desktop.Common.DataList();
            this._workOfflineButton = new System.Windows.Forms.Button();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _buttonPanel
            // 
            this._buttonPanel.ButtonHeight = 23;
            this._buttonPanel.ButtonMargin = 8;
            this._buttonPanel.ButtonRightMargin = 8;
            this._buttonPanel.Buttons = Garletor.Desktop.Common.Buttons.Help | Garletor.Desktop.Common.Buttons.Ok;
            this._buttonPanel.ButtonTopMargin = 8;
            this._buttonPanel.ButtonWidth = 75;
            resources.ApplyResources(this._buttonPanel, "_buttonPanel");
            this._buttonPanel.Name = "_buttonPanel";
            this._buttonPanel.ButtonClicked += new Garletor.Desktop.Common.ButtonClickEventHandler(this._buttonPanel_ButtonClicked);
            // 
            // _addButton
            // 
            resources.ApplyResources(this._addButton, "_addButton");
            this._addButton.Name = "_addButton";
            this._addButton.Click += new System.EventHandler(this._addButton_Click);
            // 
            // _editButton
            // 
            resources.ApplyResources(this._editButton, "_editButton");
            this._editButton.Name = "_editButton";
            this._editButton.Click += new System.EventHandler(this._editButton_Click);
            // 
            // _deleteButton
            // 
            resources.ApplyResources(this._deleteButton, "_deleteButton");
            this._deleteButton.Name = "_deleteButton";
            this._deleteButton.Click += new System.EventHandler(this._deleteButton_Click);
            // 
            // _connectButton
            // 
            resources.ApplyResources(this._connectButton, "_connectButton");
            this._connectButton.Name = "_connectButton";
            this._connectButton.UseVisualStyleBackColor = true;
            this._connectButton.Click += new System.EventHandler(this._connectButton_Click);
            // 
            // _disconnectButton
            // 
            resources.ApplyResources(this._disconnectButton, "_disconnectButton");
            this._disconnectButton.Name = "_disconnectButton";
            this._disconnectButton.UseVisualStyleBackColor = true;
            this._disconnectButton.Click += new System.EventHandler(this._disconnectButton_Click);
            // 
            // _serverDataList
            // 
            resources.ApplyResources(this._serverDataList, "_serverDataList");
            this._serverDataList.AutoGenerateColumns = false;
            this._serverDataList.BackColor = System.Drawing.Color.White;
            this._serverDataList.CanManageViews = false;
            this._serverDataList.EditAction = Garletor.Desktop.Common.EditAction.None;
            this._serverDataList.GridLines = false;
            this._serverDataList.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this._serverDataList.HoldPopupUntilPermanentSelectionChange = false;
            this._serverDataList.Name = "_serverDataList";
            this._tableLayoutPanel.SetRowSpan(this._serverDataList, 7);
            this._serverDataList.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this._serverDataList.ShouldDrawFocusRectangle = true;
            this._serverDataList.ShowFilterControl = false;
            this._serverDataList.ShowHeader = true;
            this._serverDataList.StatusMessenger = null;
            defaultTrailingColumnRenderer1.Flat = false;
            this._serverDataList.TrailingColumnRenderer = defaultTrailingColumnRenderer1;
            this._serverDataList.SelectedRowsChanged += new Garletor.Desktop.Common.DataListEventHandler(this.ServerDataList_SelectedRowsChanged);
            // 
            // _workOfflineButton
            // 
            resources.ApplyResources(this._workOfflineButton, "_workOfflineButton");
            this._workOfflineButton.Name = "_workOfflineButton";
            this._workOfflineButton.UseVisualStyleBackColor = true;
            this._workOfflineButton.Click += new System.EventHandler(this._workOfflineButton_Click);
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._addButton, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._serverDataList, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._workOfflineButton, 1, 6);
            this._tableLayoutPanel.Controls.Add(this._editButton, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._deleteButton, 1, 2);
            this._tableLayoutPanel.Controls.Add(this._connectButton, 1, 5);
            this._tableLayoutPanel.Controls.Add(this._disconnectButton, 1, 4);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // ServersDialog
            // 
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this._tableLayoutPanel);
            this.Controls.Add(this._buttonPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ServersDialog";
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion


        #region protected methods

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

        #region private methods

        private void Init()
        {
            ServerStatusCellRenderer ssColumnRenderer = new ServerStatusCellRenderer();

            DataListColumn nameColumn = new DataListColumn();
            nameColumn.Name = StringResources.ServersDialog_ServerColumn;
            nameColumn.DataMember = "Name";
            // The name column keeps its default text and only borrows the status image from the
            // shared renderer, while the status column uses the renderer for its text. Both bind
            // to Name because the renderer reads the server from the row object, not from the
            // bound value.
            nameColumn.DefaultCellRenderer.ImageProvider = ssColumnRenderer;
            nameColumn.MinWidth = 50;

            DataListColumn statusColumn = new DataListColumn();
            statusColumn.Name = StringResources.ServersDialog_StatusColumn;
            statusColumn.DataMember = "Name";
            statusColumn.CellRenderer = ssColumnRenderer;
            statusColumn.MinWidth = 50;

            _serverDataList.Columns.AddRange(new DataListColumn[] { nameColumn, statusColumn });

            _serverDataList.SelectedRowsChanged += new DataListEventHandler(ServerDataList_SelectedRowsChanged);
            _serverDataList.StretchLastColumn = true;

            ReloadServerList();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Connecting from OnLoad rather than the constructor respects a Mode set after
            // construction, and the form's handle exists for the worker's Invoke calls.
            if (Mode == ServersDialogMode.Connect)
            {
                // connect the servers
                Connect();
            }
        }

        private void Connect()
        {
            // Rows are copied into an array on the UI thread, and the worker only uses this array.
            DataListRow[] rows = new DataListRow[_serverDataList.Rows.Count];
            for (int i = 0; i < _serverDataList.Rows.Count; i++)
            {
                rows[i] = _serverDataList.Rows[i];
            }

            // A null credential and no reconnect check mean each server's credential comes from
            // CredentialProvider.
            ServerConnectionWorker scw = new ServerConnectionWorker(this, rows, null, AcquireNetwork(), false);
            // The thread is not joined; the dialog stays responsive and the worker reports back
            // through Invoke.
            Thread serverConnectThread = new Thread(scw.Connect);
            serverConnectThread.Start();
        }

        private bool AcquireNetwork()
        {
            bool hasNetwork = false;

            using (NoNetworkDialog dialog = new NoNetworkDialog())
            {
                bool result;
                // Network availability is checked once. While none is reported, NoNetworkDialog is
                // shown and the check repeats only if the user picks Retry. Any other answer
                // returns false, which makes the worker log servers in offline.
                do
                {
                    result = System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
                    hasNetwork = result;
                }
                while (result == false && dialog.ShowDialog(this) == DialogResult.Retry);
                return hasNetwork;
            }
        }

        private void ConnectToSingleServer(DataListRow row, Credential logonCredential)
        {
            // Runs on the UI thread, so the no-network dialog can appear before the worker starts.
            // Reconnect is true here, unlike Connect.
            ServerConnectionWorker scw = new ServerConnectionWorker(this, new DataListRow[] { row }, logonCredential, AcquireNetwork(), true);
            Thread serverConnectThread = new Thread(scw.Connect);
            serverConnectThread.Start();
        }

        /// <summary>
        /// used to indicate if the dialog is just connecting to the servers or finished connecting.
        /// </summary>
        private void SetConnecting(object connecting)
        {
            // lame boxing, only way to get it to a generic delegate.
            bool c = (bool)connecting;

            // While connecting, every listed control is disabled; afterwards each button is
            // re-enabled only if its selection rule allows it. The work offline button is not
            // changed here.
            Cursor = c ? Cursors.WaitCursor : Cursors.Default;
            _addButton.Enabled = !c;
            _deleteButton.Enabled = !c && CanDelete();
            _editButton.Enabled = !c && CanEdit();
            _buttonPanel.Enabled = !c;
            _connectButton.Enabled = !c && CanConnect();
            _disconnectButton.Enabled = !c && CanDisconnect();

            Text = c ? StringResources.ServersDialog_Title_Connecting : StringResources.ServersDialog_Title_Setup;
            // Repaint lets the status column pick up the connecting flags in the state dictionary.
            _serverDataList.Invalidate(true);
        }

        private bool CanEdit()
        {
            return _serverDataList.SelectedRows.Count == 1;
        }

        private bool CanDelete()
        {
            return _serverDataList.SelectedRows.Count == 1;
        }

        /// <summary>
        /// Connect is allowed for a single selected server that is either logged out or logged in
        /// offline.
        /// </summary>
        private bool CanConnect()
        {
            return _serverDataList.SelectedRows.Count == 1 && !((IServer) _serverDataList.SelectedRows[0].DataObject.Obj).IsLoggedInOnline;
        }

        private bool CanDisconnect()
        {
            return _serverDataList.SelectedRows.Count == 1 && ((IServer) _serverDataList.SelectedRows[0].DataObject.Obj).IsLoggedIn;
        }

        /// <summary>
        /// Work offline is allowed only for a single selected server with an online login.
        /// </summary>
        private bool CanWorkOffline()
        {
            return _serverDataList.SelectedRows.Count == 1 && ((IServer) _serverDataList.SelectedRows[0].DataObject.Obj).IsLoggedInOnline;
        }

        /// <summary>
        /// Called through Invoke after each server finishes. It refreshes rows and buttons, then
        /// raises ServerManager's connected-servers notification.
        /// </summary>
        private void OnConnectedServersChanged()
        {
            _serverDataList.Refresh();
            UpdateButtons();
            ServerManager.OnConnectedServersChanged();
        }

        /// <summary>
        /// Reloads the serverlist and updates the status of the servers.
        /// </summary>
        private void ReloadServerList()
        {
            IServer[] servers = ServerManager.Application.Servers;
            IRemoteServer[] remoteServers = new IRemoteServer[servers.Length - 1];
            int counter = 0;
            // Only servers that implement IRemoteServer are copied, keeping their original order.
            for (int i = 0; i < servers.Length; i++)
            {
                if (servers[i] is IRemoteServer)
                {
                    remoteServers[counter] = (IRemoteServer) servers[i];
                    counter++;
                }
            }

            // Setting a new DataSource rebinds the rows, which is why callers that need a row
            // afterwards look it up with GetServerRow.
            _serverDataList.DataSource = remoteServers;
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            _editButton.Enabled = CanEdit();
            _deleteButton.Enabled = CanDelete();
            _connectButton.Enabled = CanConnect();
            _disconnectButton.Enabled = CanDisconnect();
            _workOfflineButton.Enabled = CanWorkOffline();
        }

        #endregion

        #region protected methods

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            Garletor.Desktop.Common.Help.ShowHelp(FindForm(), Help.HIDD_SYNERGY_SERVERS);

            base.OnHelpRequested(hevent);
        }

        #endregion

        #region event handling

        private void ServerDataList_SelectedRowsChanged(DataList target)
        {
            UpdateButtons();
        }

        private void _addButton_Click(object sender, EventArgs e)
        {
            using (AddEditServerDialog dlg = new AddEditServerDialog())
            {
                dlg.AddServer = true;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The list is reloaded first so the new server has a row to hand to the
                    // worker.
                    ReloadServerList();
                    //connect just the added server likewise as we do in connect-method
                    //for all servers.
                    DataListRow row = GetServerRow(dlg.Server);
                    // The dialog's credential is used for the first login. If a stored offline
                    // credential exists for the server, it is reset and CredentialProvider
                    // supplies a credential instead.
                    ConnectToSingleServer(row, dlg.Credential);
                }
            }
        }


        private void _editButton_Click(object sender, EventArgs e)
        {
            using (AddEditServerDialog dlg = new AddEditServerDialog())
            {
                dlg.AddServer = false;
                dlg.Server = SelectedServer;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    ReloadServerList();
                    // Reconnects only when the edit dialog asks for it; otherwise the edited
                    // server keeps its current login state.
                    if (dlg.ShouldConnect)
                    {
                        DataListRow row = GetServerRow(dlg.Server);
                        ConnectToSingleServer(row, dlg.Credential);
                    }
                }
            }
        }


        private void _deleteButton_Click(object sender, EventArgs e)
        {
            if (MessageHelper.AskYesNoQuestion(this, StringResources.ServersDialog_Questions_ReallyDeleteServer) == DialogResult.Yes)
            {
                ServerManager.RemoveServer(SelectedServer);
                ReloadServerList();
            }
        }

        #endregion

        #region public properties

        /// <summary>
        /// Holds the server which is currently selected.
        /// </summary>
        public IRemoteServer SelectedServer
        {
            get
            {
                // Null when nothing is selected. With single selection mode, the first selected
                // row is the only one.
                if (_serverDataList.SelectedRows.Count > 0)
                {
                    return (IRemoteServer) _serverDataList.SelectedRows[0].DataObject.Obj;
                }
                return null;
            }
        }

        #endregion


        #region private methods

        /// <summary>
        /// Matches by Guid rather than by reference, so it finds the server's row after the list
        /// was rebound. Returns null when no row matches.
        /// </summary>
        private DataListRow GetServerRow(IRemoteServer server)
        {
            foreach (DataListRow row in _serverDataList.Rows)
            {
                if (((IRemoteServer) row.DataObject.Obj).Guid == server.Guid)
                {
                    return row;
                }
            }
            return null;
        }

        #endregion

        private void _buttonPanel_ButtonClicked(Button sender, Buttons buttonType)
        {
        }

        /// <summary>
        /// TryGetValue leaves info null for an unknown Guid, which callers treat as no recorded
        /// state.
        /// </summary>
        private static ServerStateInfo GetServerStateInfo(IRemoteServer server)
        {
            ServerStateInfo info;
            _serverStateInfo.TryGetValue(server.Guid, out info);
            return info;
        }

        private static void SetServerStateInfo(IRemoteServer server, ServerStateInfo serverStateInfo)
        {
            // The dictionary is static, so recorded state outlives a single dialog instance and is
            // shared by all of them.
            _serverStateInfo[server.Guid] = serverStateInfo;
        }

        #region event handling

        private void _connectButton_Click(object sender, EventArgs e)
        {
            // connect the selected row
            DataListRow row = _serverDataList.SelectedRows[0];
            // Depends on the Connect button being enabled only with exactly one selected row. A
            // null credential lets CredentialProvider supply one.
            ConnectToSingleServer(row, null);
        }

        private void _disconnectButton_Click(object sender, EventArgs e)
        {
            // logout
            ServerManager.Disconnect(SelectedServer);
            // The list and buttons are updated at once so the status column and button states
            // reflect the server's new login state.
            _serverDataList.Refresh();
            UpdateButtons();
        }

        private void _workOfflineButton_Click(object sender, EventArgs e)
        {
            // logout and offline
            ServerManager.WorkOffline(SelectedServer);
            // Same refresh as after disconnect, so the row shows offline and Connect becomes
            // available.
            _serverDataList.Refresh();
            UpdateButtons();
        }

        #endregion
    }
}
