/*
 * A user control that edits a ServerConnectionProfile. Assigning the profile copies its name,
 * server, type, port and SSL flag into the text boxes and radio buttons.
 * UpdateServerConnectionProfile later validates the fields and writes them back into that same
 * profile object. The choice between the LAN and the anywhere (internet) option is mapped to a
 * ServerType, depending on whether Mode is translation-memory or termbase. The radio and checkbox
 * handlers enable the port fields, fill in default ports and raise SelectedServerTypeChanged.
 */
using System;
using System.Windows.Forms;

using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;
using Garletor.Core.Licensing;

namespace Garletor.Desktop.Studio.Common.TranslationMemory
{
    public partial class TranslationMemoryServerConnectionProfileControl : UserControl
    {
        public TranslationMemoryServerConnectionProfileControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Occurs when the selected server type changes.
        /// </summary>
        /// <remarks>
        /// For example, an event raised when the user switches from the LAN option to the Internet option.
        /// </remarks>
        public event EventHandler SelectedServerTypeChanged;

        /// <summary>
        /// Gets or sets the current <see cref='ServerConnectionProfile'/>.
        /// </summary>
        [System.ComponentModel.DefaultValue(null)]
        [System.ComponentModel.Browsable(false)]
        public ServerConnectionProfile ServerConnectionProfile
        {
            get
            {
                return _profile;
            }
            set
            {
                _profile = value;
                // Refreshes the controls on every assignment. UpdateControls dereferences the
                // profile, so a profile must be assigned before this runs.
                UpdateControls();
            }
        }

        /// <summary>
        /// Gets or sets the mode for the control.
        /// </summary>
        /// <remarks>
        /// By default the control will be in translation memory mode. However, in term base mode, the control will omit internet options.
        /// </remarks>
        public TranslationMemoryServerConnectionProfileControlMode Mode
        {
            get
            {
                return _mode;
            }
            set
            {
                _mode = value;
                // Termbase mode relabels the internet option and hides the port and SSL panel.
                _anywhereRadioButton.Text = _mode == TranslationMemoryServerConnectionProfileControlMode.TranslationMemoryServer ?
                    StringResources.TranslationMemoryServerConnectionProfileControl_InternetConnection_TranslationMemoryServer :
                    StringResources.TranslationMemoryServerConnectionProfileControl_InternetConnection_TermbaseServer;
                _internetTableLayoutPanel.Visible = _mode == TranslationMemoryServerConnectionProfileControlMode.TranslationMemoryServer;
            }
        }

        /// <summary>
        /// Gets or sets whether or not the name should be displayed.
        /// </summary>
        public bool ShowName
        {
            get
            {
                return _showName;
            }
            set
            {
                _showName = value;
                _nameLabel.Visible = _showName;
                _nameTextBox.Visible = _showName;
            }
        }

        /// <summary>
        /// Updates the state of the controls based on the server properties.
        /// </summary>
        private void UpdateControls()
        {
            // Freelance licences cannot pick the LAN option.
            _lanRadioButton.Enabled = !Licensing.IsFreelanceVersion;
            _nameTextBox.Text = _profile.Name;
            _serverTextBox.Text = _profile.Server;

            if (_profile.Type == Garletor.ProjectApi.ServerType.LAN || _profile.Type == Garletor.ProjectApi.ServerType.TermbaseServer)
            {
                // Checking a radio button unchecks its sibling in the same panel. That fires
                // _lanRadioButton_CheckedChanged whenever the state actually changes, which
                // updates the port controls and raises SelectedServerTypeChanged.
                _lanRadioButton.Checked = true;
                // LAN and termbase-server profiles show port 80 and SSL off.
                _portTextBox.Text = (80).ToString();
                _useSSLCheckBox.Checked = false;
            }
            else
            {
                _anywhereRadioButton.Checked = true;
                // The SSL flag is set before the port text on purpose. Changing the checkbox runs
                // UpdatePort, which writes 80 or 443, and the profile's own port must overwrite
                // that. For example, with SSL true and Port 8443, the box ends up showing 8443,
                // not 443.
                _useSSLCheckBox.Checked = _profile.UseSecureConnection;
                _portTextBox.Text = _profile.Port.ToString();
            }
        }

        /// <summary>
        /// Returns false after showing an error only when validate is true. With validate false, an
        /// empty name or server is still written to the profile, and the method returns true.
        /// </summary>
        public bool UpdateServerConnectionProfile(bool validate)
        {
            string name = _nameTextBox.Text.Trim();
            string server = _serverTextBox.Text.Trim();

            if (name.Length == 0)
            {
                if (validate)
                {
                    MessageHelper.ShowLocalizedError(this, "SynergyServerConnectionProfileDialog.Messages.Error.NoNameSpecified");
                    return false;
                }
            }

            if (server.Length == 0)
            {
                if (validate)
                {
                    MessageHelper.ShowLocalizedError(this, "SynergyServerConnectionProfileDialog.Messages.Error.NoServerSpecified");
                    return false;
                }
            }

            // -1 marks that no port was parsed. It stays -1 for the LAN option, and also for
            // unparsable text when validate is false, so the profile's existing port is kept.
            int port = -1;

            if (_anywhereRadioButton.Checked)
            {
                try
                {
                    // Text such as "abc" throws FormatException, and "99999999999" throws
                    // OverflowException; both count as an invalid port.
                    port = Convert.ToInt32(_portTextBox.Text);
                }
                catch (Exception e) when (e is FormatException || e is OverflowException)
                {
                    if (validate)
                    {
                        MessageHelper.ShowLocalizedError(this, "SynergyServerConnectionProfileDialog.Messages.Error.InvalidPortSpecified");
                        return false;
                    }
                }
            }

            _profile.Name = name;
            // The type comes from the radio buttons and Mode, not from the profile's previous
            // type.
            _profile.Type = this.SelectedServerType;
            _profile.Server = server;

            if (port != -1)
            {
                _profile.Port = port;
            }

            // The SSL flag is copied even for the LAN option, where UpdateControls has set it to
            // false.
            _profile.UseSecureConnection = _useSSLCheckBox.Checked;

            return true;
        }

        /// <summary>
        /// There are four results. In translation-memory mode the choice is LAN or Internet; in
        /// termbase mode it is TermbaseServer or TermbaseInternet.
        /// </summary>
        public Garletor.ProjectApi.ServerType SelectedServerType
        {
            get
            {
                if (this.Mode == TranslationMemoryServerConnectionProfileControlMode.TranslationMemoryServer)
                {
                    if (!_anywhereRadioButton.Checked)
                    {
                        return Garletor.ProjectApi.ServerType.LAN;
                    }
                    else
                    {
                        return Garletor.ProjectApi.ServerType.Internet;
                    }
                }
                else
                {
                    if (!_anywhereRadioButton.Checked)
                    {
                        return Garletor.ProjectApi.ServerType.TermbaseServer;
                    }
                    else
                    {
                        return Garletor.ProjectApi.ServerType.TermbaseInternet;
                    }
                }
            }
        }

        #region Privates
        
        /// <summary>
        /// Replaces any port the user typed with 443 when SSL is checked, or 80 when it is not.
        /// </summary>
        private void UpdatePort()
        {
            _portTextBox.Text = _useSSLCheckBox.Checked ? (443).ToString() : (80).ToString();
        }

        private bool _showName = true;
        private TranslationMemoryServerConnectionProfileControlMode _mode;
        private ServerConnectionProfile _profile;

        #region Event Handlers

        private void _useSSLCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePort();
        }

        /// <summary>
        /// This handler fires when the LAN option becomes checked or unchecked, so it covers every
        /// switch between the two options. It reads the anywhere button to decide whether the port
        /// and SSL controls are enabled.
        /// </summary>
        private void _lanRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            _portLabel.Enabled = _anywhereRadioButton.Checked;
            _portTextBox.Enabled = _anywhereRadioButton.Checked;
            _useSSLCheckBox.Enabled = _anywhereRadioButton.Checked;

            if (SelectedServerTypeChanged != null)
            {
                SelectedServerTypeChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #endregion 

    }
}
