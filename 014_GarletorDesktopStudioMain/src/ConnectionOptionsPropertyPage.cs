/*
 * Provides an options page for proxy settings: a checkbox that turns the proxy on, plus address
 * and port boxes that are enabled only while it is checked. Values are read from and written
 * straight to ServerManager.Application.ConnectionOptions. LoadSettings fills the controls,
 * OnValidateInput checks them only when the proxy is on, and OnSave copies them back. A stored
 * port of 0 means no port and shows as an empty box.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;

namespace Garletor.Desktop.Studio.Main
{
	/// <summary>
	/// Represents the user interface for specifying the connection options
	/// </summary>
	public class ConnectionOptionsPropertyPage : PropertyPage
	{
		private GroupBox _proxyServerGroupBox;
		private TableLayoutPanel _tableLayoutPanel;
		private Label _portLabel;
		private Label _addressLabel;
		private CheckBox _useProxyServerCheckBox;
		private TextBox _addressTextBox;
		private TextBox _portTextBox;
		private PictureBox _pictureBox;

		#region Component Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectionOptionsPropertyPage));
			this._proxyServerGroupBox = new System.Windows.Forms.GroupBox();
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._portLabel = new System.Windows.Forms.Label();
			this._addressLabel = new System.Windows.Forms.Label();
			this._useProxyServerCheckBox = new System.Windows.Forms.CheckBox();
			this._addressTextBox = new System.Windows.Forms.TextBox();
			this._portTextBox = new System.Windows.Forms.TextBox();
			this._pictureBox = new System.Windows.Forms.PictureBox();
			this._proxyServerGroupBox.SuspendLayout();
			this._tableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// _proxyServerGroupBox
			// 
			resources.ApplyResources(this._proxyServerGroupBox, "_proxyServerGroupBox");
			this._proxyServerGroupBox.Controls.Add(this._tableLayoutPanel);
			this._proxyServerGroupBox.Name = "_proxyServerGroupBox";
			this._proxyServerGroupBox.TabStop = false;
			// 
			// _tableLayoutPanel
			// 
			resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
			this._tableLayoutPanel.Controls.Add(this._portLabel, 3, 1);
			this._tableLayoutPanel.Controls.Add(this._addressLabel, 1, 1);
			this._tableLayoutPanel.Controls.Add(this._useProxyServerCheckBox, 1, 0);
			this._tableLayoutPanel.Controls.Add(this._addressTextBox, 2, 1);
			this._tableLayoutPanel.Controls.Add(this._portTextBox, 4, 1);
			this._tableLayoutPanel.Controls.Add(this._pictureBox, 0, 0);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			// 
			// _portLabel
			// 
			resources.ApplyResources(this._portLabel, "_portLabel");
			this._portLabel.Name = "_portLabel";
			// 
			// _addressLabel
			// 
			resources.ApplyResources(this._addressLabel, "_addressLabel");
			this._addressLabel.Name = "_addressLabel";
			// 
			// _useProxyServerCheckBox
			// 
			resources.ApplyResources(this._useProxyServerCheckBox, "_useProxyServerCheckBox");
			this._tableLayoutPanel.SetColumnSpan(this._useProxyServerCheckBox, 4);
			this._useProxyServerCheckBox.Name = "_useProxyServerCheckBox";
			this._useProxyServerCheckBox.UseVisualStyleBackColor = true;
			this._useProxyServerCheckBox.CheckedChanged += new System.EventHandler(this._useProxyServerCheckBox_CheckedChanged);
			// 
			// _addressTextBox
			// 
			resources.ApplyResources(this._addressTextBox, "_addressTextBox");
			this._addressTextBox.Name = "_addressTextBox";
			// 
			// _portTextBox
			// 
			resources.ApplyResources(this._portTextBox, "_portTextBox");
			this._portTextBox.Name = "_portTextBox";
			// 
			// _pictureBox
			// 
			this._pictureBox.Image = global::Garletor.Desktop.Studio.Main.ImageResources.ProxyServer;
			resources.ApplyResources(this._pictureBox, "_pictureBox");
			this._pictureBox.Name = "_pictureBox";
			this._tableLayoutPanel.SetRowSpan(this._pictureBox, 2);
			this._pictureBox.TabStop = false;
			// 
			// ConnectionOptionsPropertyPage
			// 
			this.Controls.Add(this._proxyServerGroupBox);
			this.Name = "ConnectionOptionsPropertyPage";
			resources.ApplyResources(this, "$this");
			this._proxyServerGroupBox.ResumeLayout(false);
			this._proxyServerGroupBox.PerformLayout();
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Constructs the page
		/// </summary>
		public ConnectionOptionsPropertyPage()
		{
			// InitializeComponent must run first because Init reads and writes the controls it
			// creates.
			InitializeComponent();
			Init();
		}

		private void Init()
		{
			HelpId = Garletor.Desktop.Studio.Common.Help.HIDD_SELECTING_CONNECTION_OPTIONS;
			LoadSettings();
			// Setting Checked in LoadSettings raises CheckedChanged only when the value changes,
			// so with the proxy off (the checkbox starts unchecked) no event fires and this call
			// is what disables the fields.
			UpdateEnabled();
		}

		/// <summary>
		/// Validates the data entered in the page
		/// </summary>
		/// <returns>false if the validation fails, true otherwise</returns>
		public override bool OnValidateInput()
		{
			// Address and port are ignored while the proxy is off, so any text can be saved then.
			if(_useProxyServerCheckBox.Checked)
			{
				//Validate Address
				if (_addressTextBox.Text.Trim().Length == 0)
				{
					MessageHelper.ShowError(this, StringResources.ConnectionOptionsPropertyPage_NoAddress);
					return false;
				}

				//Validate Port
				if(_portTextBox.Text.Trim().Length == 0)
				{
					MessageHelper.ShowError(this, StringResources.ConnectionOptionsPropertyPage_NoPort);
					return false;
				}
				int port;
				// Only parseability is checked, not the range; int.TryParse allows surrounding
				// spaces, so " 8080 " passes and is saved as 8080.
				if(!int.TryParse(_portTextBox.Text, out port))
				{
					MessageHelper.ShowError(this, StringResources.ConnectionOptionsPropertyPage_InvalidPort);
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Called when okay has been pressed
		/// </summary>
		public override void OnSave()
		{
			SaveSettings();
		}

		/// <summary>
		/// Called when cancel has been pressed
		/// </summary>
		public override void OnCancel()
		{
			//nothing needed here
		}

		/// <summary>
		/// Called when a reset has been pressed
		/// </summary>
		public override void ResetToDefaults()
		{
			// The defaults are written to the shared options at once rather than on OK, and
			// OnCancel does not undo them.
			ServerManager.Application.ConnectionOptions.UseProxyServer = false;
			ServerManager.Application.ConnectionOptions.ProxyServerAddress = null;
			ServerManager.Application.ConnectionOptions.ProxyServerPort = 0;

			LoadSettings();
		}

		private void LoadSettings()
		{
			_useProxyServerCheckBox.Checked = ServerManager.Application.ConnectionOptions.UseProxyServer;
			_addressTextBox.Text = ServerManager.Application.ConnectionOptions.ProxyServerAddress;
			// 0 round-trips as blank: SaveSettings stores an empty or unparsable port as 0, and it
			// shows here as an empty box.
			_portTextBox.Text = ServerManager.Application.ConnectionOptions.ProxyServerPort == 0
				? string.Empty
				: ServerManager.Application.ConnectionOptions.ProxyServerPort.ToString();
		}

		private void SaveSettings()
		{
			ServerManager.Application.ConnectionOptions.UseProxyServer = _useProxyServerCheckBox.Checked;
			ServerManager.Application.ConnectionOptions.ProxyServerAddress = _addressTextBox.Text;

			// Example: with the proxy off, validation is skipped, so "abc" reaches here, fails
			// TryParse and is stored as 0.
			if (_portTextBox.Text.Length > 0)
			{
				int result;
				if (int.TryParse(_portTextBox.Text, out result))
				{
					ServerManager.Application.ConnectionOptions.ProxyServerPort = result;
				}
				else
                {
					ServerManager.Application.ConnectionOptions.ProxyServerPort = 0;
				}
			}
			else
			{
				ServerManager.Application.ConnectionOptions.ProxyServerPort = 0;
			}
		}

		private void UpdateEnabled()
		{
			// The chained assignment gives all four controls the checkbox's state, while the
			// checkbox itself stays enabled.
			_addressTextBox.Enabled = _addressLabel.Enabled = _portLabel.Enabled = _portTextBox.Enabled = _useProxyServerCheckBox.Checked;
		}

		private void _useProxyServerCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateEnabled();
		}

		/// <summary>
		/// Called when help is requested.
		/// </summary>
		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			base.OnHelpRequested(hevent);
			// Uses the same help id that Init assigns to HelpId.
			Garletor.Desktop.Common.Help.ShowHelp(this, Garletor.Desktop.Studio.Common.Help.HIDD_SELECTING_CONNECTION_OPTIONS);
		}
	}
}
