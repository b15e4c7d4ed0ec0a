using System;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
    /// <summary>
    /// This control is the main logon panel. It lets you specify the credential to use to connect to a remote
    /// service.
    /// </summary>
    public partial class CredentialControl : UserControl
    {
        #region Overrides
        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CredentialControl));
            _rememberCredentialCheckBox = new System.Windows.Forms.CheckBox();
            _usernamePasswordControl = new Garletor.Desktop.Common.UsernamePasswordControl();
            _windowsRadioButton = new System.Windows.Forms.RadioButton();
            _drarovexRadioButton = new System.Windows.Forms.RadioButton();
            _tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            _workOfflineRadioButton = new System.Windows.Forms.RadioButton();
            _tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // _rememberCredentialCheckBox
            // 
            resources.ApplyResources(_rememberCredentialCheckBox, "_rememberCredentialCheckBox");
            _rememberCredentialCheckBox.Name = "_rememberCredentialCheckBox";
            _rememberCredentialCheckBox.UseVisualStyleBackColor = true;
            // 
            // _usernamePasswordControl
            // 
            resources.ApplyResources(_usernamePasswordControl, "_usernamePasswordControl");
            _usernamePasswordControl.Name = "_usernamePasswordControl";
            _usernamePasswordControl.SavePassword = true;
            _usernamePasswordControl.ShowSavePassword = false;
            _usernamePasswordControl.Username = "";
            // 
            // _windowsRadioButton
            // 
            _windowsRadioButton.Checked = true;
            resources.ApplyResources(_windowsRadioButton, "_windowsRadioButton");
            _windowsRadioButton.Name = "_windowsRadioButton";
            _windowsRadioButton.TabStop = true;
            _windowsRadioButton.CheckedChanged += new System.EventHandler(_windowsRadioButton_CheckedChanged);
            // 
            // _drarovexRadioButton
            // 
            resources.ApplyResources(_drarovexRadioButton, "_drarovexRadioButton");
            _drarovexRadioButton.Name = "_drarovexRadioButton";
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(_tableLayoutPanel, "_tableLayoutPanel");
            _tableLayoutPanel.Controls.Add(_windowsRadioButton, 0, 0);
            _tableLayoutPanel.Controls.Add(_rememberCredentialCheckBox, 0, 4);
            _tableLayoutPanel.Controls.Add(_drarovexRadioButton, 0, 1);
            _tableLayoutPanel.Controls.Add(_usernamePasswordControl, 0, 2);
            _tableLayoutPanel.Controls.Add(_workOfflineRadioButton, 0, 3);
            _tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _workOfflineRadioButton
            // 
            resources.ApplyResources(_workOfflineRadioButton, "_workOfflineRadioButton");
            _workOfflineRadioButton.Name = "_workOfflineRadioButton";
            _workOfflineRadioButton.TabStop = true;
            _workOfflineRadioButton.UseVisualStyleBackColor = true;
            // 
            // CredentialControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(_tableLayoutPanel);
            Name = "CredentialControl";
            _tableLayoutPanel.ResumeLayout(false);
            _tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public CredentialControl()
        {
            // Starts with an empty Windows-mode credential, matching the Windows option the
            // designer checks by default.
            InitializeComponent();
            _credential = new Credential("", "");
            _credential.AuthenticationMode = AuthenticationMode.Windows;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Determines whether the Windows authentication option is available.
        /// </summary>
        [DefaultValue(true)]
        public bool AllowWindowsAuthentication
        {
            get { return _allowWindowsAuthentication; }
            set
            {
                _allowWindowsAuthentication = value;

                // Check if we should be disabling the windows radio button
                _windowsRadioButton.Enabled = _allowWindowsAuthentication;
                // If Windows authentication is disallowed while it is selected, the selection
                // moves to the Drarovex option. Radio buttons in the same panel are exclusive, so
                // the last assignment wins.
                if (!_windowsRadioButton.Enabled && _windowsRadioButton.Checked)
                {
                    _windowsRadioButton.Checked = true;
                    _drarovexRadioButton.Checked = true;
                }
            }
        }

        /// <summary>
        /// Determines whether the 'Work offline' option is available.
        /// </summary>
        [DefaultValue(true)]
        public bool AllowOfflineConnection
        {
            get
            {
                return _allowOfflineConnection;
            }
            set
            {
                _allowOfflineConnection = value;
                _workOfflineRadioButton.Enabled = _allowOfflineConnection;
            }
        }

        /// <summary>
        /// Provides access to the credential. The various controls take care of updating the values.
        /// </summary>
        [DefaultValue(null)]
        [Browsable(false)]
        public Credential Credential
        {
            get { return _credential; }
            set 
            {
                // The value must be non-null. The username and save-password setting are copied to
                // the controls only for non-Windows modes.
                _credential = value;
                if (_credential.AuthenticationMode == AuthenticationMode.Windows)
                {
                    _windowsRadioButton.Checked = true;
                }
                else
                {
                    _drarovexRadioButton.Checked = true;
                    _usernamePasswordControl.SavePassword = _credential.AllowPersisting;
                    _usernamePasswordControl.Username = _credential.Username;
                }
                if (_credential.Offline)
                {
                    _workOfflineRadioButton.Checked = true;
                }
                _rememberCredentialCheckBox.Checked = _credential.AllowPersisting;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Updates the public Credential object which can be used.
        /// </summary>
        /// <returns>true if the credential was updated successfully</returns>
        public bool UpdateCredential()
        {
            // A fresh credential is built and replaces _credential only on success. If validation
            // fails, the current credential stays untouched.
            Credential credential = new Credential();
            // Drarovex mode needs a username. Only the empty string is rejected, so whitespace
            // passes.
            if (_drarovexRadioButton.Checked && _usernamePasswordControl.Username == "")
            {
                MessageHelper.ShowError(this, StringResources.TranslationMemoryServerLogonDialog_SpecifyUsername);
                return false;
            }

            credential.AuthenticationMode = _drarovexRadioButton.Checked ? 
                AuthenticationMode.Drarovex : AuthenticationMode.Windows; 
            // Windows mode carries no username or password.
            if (credential.AuthenticationMode == AuthenticationMode.Windows)
            {
                credential.Username = null;
                credential.Password = null;
            }
            else
            {
                credential.Username = _usernamePasswordControl.Username;
                // If the password box was not edited, the previous credential's password is kept.
                // This way, confirming without retyping does not blank it.
                if (_usernamePasswordControl.HasPasswordChanged)
                {
                    credential.Password = _usernamePasswordControl.Password;
                }
                else
                {
                    credential.Password = _credential.Password;
                }
            }
            credential.AllowPersisting = _rememberCredentialCheckBox.Checked;
            // The offline flag is recorded independently of the authentication mode.
            credential.Offline = _workOfflineRadioButton.Checked;
            _credential = credential;
            return true;
        }
        #endregion

        #region Private Event Handler Methods

        private void _windowsRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            // Username and password entry is enabled only while the Drarovex option is checked. This
            // runs whenever the Windows option gains or loses its check.
            _usernamePasswordControl.Enabled = _drarovexRadioButton.Checked;
        }
        #endregion

        #region Member Variables

        private System.Windows.Forms.CheckBox _rememberCredentialCheckBox;
        private System.ComponentModel.IContainer components;
        private Garletor.Desktop.Common.UsernamePasswordControl _usernamePasswordControl;
        private System.Windows.Forms.RadioButton _windowsRadioButton;
        private System.Windows.Forms.RadioButton _drarovexRadioButton;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.RadioButton _workOfflineRadioButton;
        private Credential _credential;
        private bool _allowWindowsAuthentication = true;
        private bool _allowOfflineConnection = true;
        #endregion
    }
}
