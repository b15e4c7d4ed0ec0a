/*
 * Modal logon form in which the user picks a server connection profile and enters a credential.
 * Set ServerConnectionProfiles and DefaultServerConnectionProfile before the form is shown. On
 * load, the combo box is filled from them, and each change of selection updates which
 * authentication modes the credential control offers. Credential and AllowOfflineConnection pass
 * straight through to the embedded CredentialControl.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Garletor.ProjectApi;
using Garletor.Desktop.Common;
using System.Collections.Generic;
using Garletor.Desktop;
using Garletor.Core.Globalization;

namespace Garletor.Desktop.Studio.Common
{
	public class LogonDialog : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private Garletor.Desktop.Common.ButtonPanel _buttonPanel;
		private Garletor.Desktop.Studio.Common.CredentialControl _credentialControl;
		private System.Windows.Forms.Label _connectionProfileLabel;
		private System.Windows.Forms.ComboBox _connectionProfileComboBox;

		private IServerConnectionProfile[] _serverConnectionProfiles;
		private IServerConnectionProfile _defaultServerConnectionProfile;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The initial credential uses Windows authentication, has empty user name and password,
		/// and is neither persisted nor offline.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Garletor.Desktop.Studio.Common.LogonDialog));
			Garletor.ProjectApi.Credential credential1 = new Garletor.ProjectApi.Credential();
			this._buttonPanel = new Garletor.Desktop.Common.ButtonPanel();
			this._connectionProfileLabel = new System.Windows.Forms.Label();
			this._connectionProfileComboBox = new System.Windows.Forms.ComboBox();
			this._credentialControl = new Garletor.Desktop.Studio.Common.CredentialControl();
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _buttonPanel
			// 
			this._buttonPanel.ButtonHeight = 23;
			this._buttonPanel.ButtonMargin = 8;
			this._buttonPanel.ButtonRightMargin = 8;
			this._buttonPanel.Buttons = ((Garletor.Desktop.Common.Buttons)((Garletor.Desktop.Common.Buttons.OK | Garletor.Desktop.Common.Buttons.Cancel)));
			this._buttonPanel.ButtonTopMargin = 8;
			this._buttonPanel.ButtonWidth = 75;
			resources.ApplyResources(this._buttonPanel, "_buttonPanel");
			this._buttonPanel.Name = "_buttonPanel";
			this._buttonPanel.ButtonClicked += new Garletor.Desktop.Common.ButtonClickEventHandler(this._buttonPanel_ButtonClicked);
			// 
			// _connectionProfileLabel
			// 
			resources.ApplyResources(this._connectionProfileLabel, "_connectionProfileLabel");
			this._connectionProfileLabel.Name = "_connectionProfileLabel";
			// 
			// _connectionProfileComboBox
			// 
			resources.ApplyResources(this._connectionProfileComboBox, "_connectionProfileComboBox");
			this._connectionProfileComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._connectionProfileComboBox.FormattingEnabled = true;
			this._connectionProfileComboBox.Name = "_connectionProfileComboBox";
			this._connectionProfileComboBox.SelectedIndexChanged += new System.EventHandler(this._connectionProfileComboBox_SelectedIndexChanged);
			// 
			// _credentialControl
			// 
			resources.ApplyResources(this._credentialControl, "_credentialControl");
			credential1.AllowPersisting = false;
			credential1.AuthenticationMode = Garletor.ProjectApi.AuthenticationMode.WindowsAuthentication;
			credential1.Offline = false;
			credential1.Password = "";
			credential1.Username = "";
			this._credentialControl.Credential = credential1;
			this._credentialControl.Name = "_credentialControl";
			// 
			// _tableLayoutPanel
			// 
			resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
			this._tableLayoutPanel.Controls.Add(this._connectionProfileLabel, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._connectionProfileComboBox, 0, 1);
			this._tableLayoutPanel.Controls.Add(this._credentialControl, 0, 2);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			// 
			// LogonDialog
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this._tableLayoutPanel);
			this.Controls.Add(this._buttonPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LogonDialog";
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);

		}

		public LogonDialog()
		{
			InitializeComponent();
		}

		public bool AllowOfflineConnection
		{
			get	{ return _credentialControl.AllowOfflineConnection; }
			set	{ _credentialControl.AllowOfflineConnection = value; }
		}

		public IServerConnectionProfile[] ServerConnectionProfiles
		{
			get	{ return _serverConnectionProfiles; }
			set	{ _serverConnectionProfiles = value; }
		}

		public IServerConnectionProfile DefaultServerConnectionProfile
		{
			get	{ return _defaultServerConnectionProfile; }
			set	{ _defaultServerConnectionProfile = value; }
		}

		[Browsable(false)]
		[DefaultValue(null)]
		public Credential Credential
		{
			get	{ return _credentialControl.Credential; }
			set	{ _credentialControl.Credential = value; }
		}

		/// <summary>
		/// Setting SelectedItem raises SelectedIndexChanged, which records the selection and
		/// adjusts the allowed authentication modes.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
            _connectionProfileComboBox.Items.AddRange(_serverConnectionProfiles);
            _connectionProfileComboBox.SelectedItem = _defaultServerConnectionProfile;
		}
		
		private void OnDefaultServerConnectionProfileChanged()
		{
			// Writes the user's choice back, so DefaultServerConnectionProfile returns the
			// selected profile once the dialog closes.
			_defaultServerConnectionProfile = (IServerConnectionProfile)_connectionProfileComboBox.SelectedItem;
			// Windows authentication is offered only for TeamServer and LegacyServer profiles.
			_credentialControl.AllowWindowsAuthentication = _defaultServerConnectionProfile.Type.Equals(ServerType.TeamServer) ||
				_defaultServerConnectionProfile.Type.Equals(ServerType.LegacyServer);
		}

		private void _buttonPanel_ButtonClicked(Button sender, Garletor.Desktop.Common.Buttons buttonType)
		{
			if (buttonType == Garletor.Desktop.Common.Buttons.OK)
			{
				// If the credential cannot be taken from the control, DialogResult is reset to
				// None so the modal dialog stays open.
				if (!_credentialControl.UpdateCredential())
				{
					this.DialogResult = System.Windows.Forms.DialogResult.None;
				}
			}
		}

		private void _connectionProfileComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			OnDefaultServerConnectionProfileChanged();
		}
	}
}
