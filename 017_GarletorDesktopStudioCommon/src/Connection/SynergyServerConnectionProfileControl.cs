/*
 * A Windows Forms control that edits a server connection profile through name, server, port and
 * secure-connection fields. Assigning a non-null profile copies its values into the fields, and
 * UpdateServerConnectionProfile copies them back, optionally checking them first and showing a
 * localized error for the first bad field. Ticking or clearing the secure-connection box replaces
 * the port text with a default.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Common;

namespace Garletor.Desktop.Studio.Common.Connection
{
    /// <summary>
    /// Represents a control that can be used to update a Synergy ServerConnectionProfile
    /// </summary>
    public class SynergyServerConnectionProfileControl : UserControl
    {
        /// <summary>
        /// The profile being edited. UpdateServerConnectionProfile writes into it without a null
        /// check, so a profile must be assigned before that method is called.
        /// </summary>
        private ServerConnectionProfile _profile;
        private IContainer components;
        private CheckBox _useSSLCheckBox;
        private TextBox _portTextBox;
        private TextBox _serverTextBox;
        private TextBox _nameTextBox;
        private Label _portLabel;
        private Label _serverLabel;
        private Label _nameLabel;
        private TableLayoutPanel _tableLayoutPanel;
        /// <summary>
        /// Read back only by the ShowName getter; the setter applies the value to the name label
        /// and text box.
        /// </summary>
        private bool _showName = true;

        /// <summary>
        /// Initializes the <see cref="SynergyServerConnectionProfileControl"/> class.
        /// </summary>
        public SynergyServerConnectionProfileControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets/sets the SynergyServerConnectionProfile.
        /// </summary>
        [DefaultValue(null)]
        [Browsable(false)]
        public ServerConnectionProfile ServerConnectionProfile
        {
            get
            {
                return _profile;
            }
            set
            {
                _profile = value;
                // Assigning null clears the field but leaves the previous values showing in the
                // text boxes.
                if (_profile != null)
                {
                    UpdateControls();
                }
            }
        }

        /// <summary>
        /// Specifies whether the input field for the profile Name should be shown.
        /// </summary>
        public bool ShowName
        {
            get { return _showName; }
            set
            {
                _showName = value;
                _nameLabel.Visible = _showName;
                _nameTextBox.Visible = _showName;
            }
        }

        /// <summary>
        /// Updates the controls based on the current state of the server connection profile.
        /// </summary>
        private void UpdateControls()
        {
            _nameTextBox.Text = _profile.Name;
            _serverTextBox.Text = _profile.Server;
            _useSSLCheckBox.Enabled = true;
            _useSSLCheckBox.Checked = _profile.UseSecureConnection;
            // The port must be written after Checked: a change to Checked raises CheckedChanged,
            // and UpdatePort then puts 443 or 80 in the port box, which this line overwrites with
            // the profile's own port.
            _portTextBox.Text = _profile.Port.ToString();
        }

        /// <summary>
        /// Updates the server connection profile based on the current state of the controls.
        /// </summary>
        /// <param name="validate">true iff a validation is requested</param>
        /// <returns>true iff the control's input values are valid</returns>
        public bool UpdateServerConnectionProfile(bool validate)
        {
            // Name and server are trimmed, so input made only of spaces counts as empty.
            string name = _nameTextBox.Text.Trim();
            string server = _serverTextBox.Text.Trim();
            bool useSSL = _useSSLCheckBox.Checked;

            if (validate && name.Length == 0)
            {
                MessageHelper.ShowLocalizedError(this, "SynergyServerConnectionProfileDialog.Messages.Error.NoNameSpecified");
                return false;
            }

            if (validate && server.Length == 0)
            {
                MessageHelper.ShowLocalizedError(this, "SynergyServerConnectionProfileDialog.Messages.Error.NoServerSpecified");
                return false;
            }

            // -1 marks a port that was not parsed. With validate false, text such as "abc" or ""
            // leaves it at -1, and the profile keeps its old port. Typed text "-1" is handled the
            // same way.
            int port = -1;
            try
            {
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

            // Nothing is written until every check has passed, so a failed validation leaves the
            // profile unchanged. With validate false, empty names and servers are still written.
            _profile.Name = name;
            _profile.Server = server;
            if (port != -1)
            {
                _profile.Port = port;
            }
            _profile.UseSecureConnection = useSSL;

            return true;
        }

        /// <summary>
        /// Updates the default port value shown to user based on the SSL checkbox.
        /// </summary>
        private void UpdatePort()
        {
            // Any change to the checkbox, including one made by UpdateControls, replaces whatever
            // port the user typed.
            _portTextBox.Text = _useSSLCheckBox.Checked ? "443" : "80";
        }

        private void _useSSLCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePort();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Text and placement come from the control's resources. Labels sit in column 0 and inputs
        /// in column 1, in the rows name, server and port, and the checkbox spans both columns in
        /// row 3.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SynergyServerConnectionProfileControl));
            _useSSLCheckBox = new CheckBox();
            _portTextBox = new TextBox();
            _serverTextBox = new TextBox();
            _nameTextBox = new TextBox();
            _portLabel = new Label();
            _serverLabel = new Label();
            _nameLabel = new Label();
            _tableLayoutPanel = new TableLayoutPanel();
            _tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // _useSSLCheckBox
            // 
            _tableLayoutPanel.SetColumnSpan(_useSSLCheckBox, 2);
            resources.ApplyResources(_useSSLCheckBox, "_useSSLCheckBox");
            _useSSLCheckBox.Name = "_useSSLCheckBox";
            _useSSLCheckBox.CheckedChanged += new EventHandler(_useSSLCheckBox_CheckedChanged);
            // 
            // _portTextBox
            // 
            resources.ApplyResources(_portTextBox, "_portTextBox");
            _portTextBox.Name = "_portTextBox";
            // 
            // _serverTextBox
            // 
            resources.ApplyResources(_serverTextBox, "_serverTextBox");
            _serverTextBox.Name = "_serverTextBox";
            // 
            // _nameTextBox
            // 
            resources.ApplyResources(_nameTextBox, "_nameTextBox");
            _nameTextBox.Name = "_nameTextBox";
            // 
            // _portLabel
            // 
            resources.ApplyResources(_portLabel, "_portLabel");
            _portLabel.Name = "_portLabel";
            // 
            // _serverLabel
            // 
            resources.ApplyResources(_serverLabel, "_serverLabel");
            _serverLabel.Name = "_serverLabel";
            // 
            // _nameLabel
            // 
            resources.ApplyResources(_nameLabel, "_nameLabel");
            _nameLabel.Name = "_nameLabel";
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(_tableLayoutPanel, "_tableLayoutPanel");
            _tableLayoutPanel.Controls.Add(_nameLabel, 0, 0);
            _tableLayoutPanel.Controls.Add(_serverLabel, 0, 1);
            _tableLayoutPanel.Controls.Add(_portLabel, 0, 2);
            _tableLayoutPanel.Controls.Add(_useSSLCheckBox, 0, 3);
            _tableLayoutPanel.Controls.Add(_nameTextBox, 1, 0);
            _tableLayoutPanel.Controls.Add(_portTextBox, 1, 2);
            _tableLayoutPanel.Controls.Add(_serverTextBox, 1, 1);
            _tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // SynergyServerConnectionProfileControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_tableLayoutPanel);
            Name = "SynergyServerConnectionProfileControl";
            _tableLayoutPanel.ResumeLayout(false);
            _tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
