using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// Asks for the credentials of a termbase server, and which of its connection profiles to
	/// use.
	/// </summary>
	public class MultiTermLogonDialog : Form
	{
		private readonly ComboBox _connectionProfileComboBox = new ComboBox();
		private readonly CredentialControl _credentialControl = new CredentialControl();
		/// <summary>
		/// Never null: the setter turns null into an empty array.
		/// </summary>
		private IServerConnectionProfile[] _connectionProfiles = new IServerConnectionProfile[0];
		private IServerConnectionProfile _defaultConnectionProfile;

		public MultiTermLogonDialog()
		{
			Text = StringResources.MultiTermLogonDialog_Title;
			Icon = AppUtil.ApplicationIcon;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;

			Label profileLabel = new Label();
			profileLabel.Text = StringResources.MultiTermLogonDialog_ConnectionProfile;
			profileLabel.Bounds = new Rectangle(12, 12, 356, 17);
			_connectionProfileComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			_connectionProfileComboBox.Bounds = new Rectangle(12, 32, 356, 21);
			// Writes the user's choice back, so DefaultConnectionProfile reports it after the
			// dialog closes.
			_connectionProfileComboBox.SelectedIndexChanged += delegate
			{
				_defaultConnectionProfile = (IServerConnectionProfile)_connectionProfileComboBox.SelectedItem;
			};
			_credentialControl.Location = new Point(12, 62);
			_credentialControl.Width = 356;

			ButtonPanel buttonPanel = new ButtonPanel();
			buttonPanel.Buttons = Buttons.OK | Buttons.Cancel;
			buttonPanel.Dock = DockStyle.Bottom;
			buttonPanel.Height = 39;
			buttonPanel.ButtonClicked += ButtonPanel_ButtonClicked;

			// Sized from the credential control. If that control is 100 high, its Bottom is 162
			// and the client height is 162 + 8 + 39 = 209.
			ClientSize = new Size(380, _credentialControl.Bottom + 8 + buttonPanel.Height);
			Controls.AddRange(new Control[] { profileLabel, _connectionProfileComboBox, _credentialControl, buttonPanel });
		}

		public IServerConnectionProfile[] ConnectionProfiles
		{
			get { return _connectionProfiles; }
			set { _connectionProfiles = value ?? new IServerConnectionProfile[0]; }
		}

		/// <summary>The profile chosen; set it before showing the dialog to preselect one.</summary>
		public IServerConnectionProfile DefaultConnectionProfile
		{
			get { return _defaultConnectionProfile; }
			set { _defaultConnectionProfile = value; }
		}

		public Credential Credentials
		{
			get { return _credentialControl.Credential; }
			set { _credentialControl.Credential = value; }
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Kept in a local because setting SelectedItem raises SelectedIndexChanged, whose
			// handler overwrites the field.
			IServerConnectionProfile selected = _defaultConnectionProfile;
			// Profiles are shown by their Name property; without one, ToString is shown.
			_connectionProfileComboBox.DisplayMember = "Name";
			_connectionProfileComboBox.Items.AddRange(_connectionProfiles);
			_connectionProfileComboBox.SelectedItem = selected;
		}

		private void ButtonPanel_ButtonClicked(Button sender, Buttons buttonType)
		{
			// A credential that can't be taken keeps the dialog open.
			if (buttonType == Buttons.OK && !_credentialControl.UpdateCredential())
				DialogResult = DialogResult.None;
		}
	}
}
