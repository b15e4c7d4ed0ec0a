/*
 * Asks for the password of a translation memory file. The caller sets TranslationMemoryFilePath,
 * which fills the message with the file name without its extension, and reads Password and
 * RememberPassword after the dialog closes. Pressing OK with an empty password shows an error and
 * keeps the dialog open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using Garletor.Desktop;
using Garletor.Desktop.Common;

namespace Garletor.Desktop.Studio.Common
{
	public class TranslationMemoryPasswordDialog : System.Windows.Forms.Form
	{
        private string _translationMemoryFilePath;
        private System.Windows.Forms.Label _messageLabel;
        private System.Windows.Forms.TextBox _passwordTextBox;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.Label _passwordLabel;
        private System.Windows.Forms.CheckBox _rememberCheckBox;

        private Garletor.Desktop.Common.ButtonPanel _buttonPanel;  

        #region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor. 
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TranslationMemoryPasswordDialog));
            this._messageLabel = new System.Windows.Forms.Label();
            this._passwordTextBox = new System.Windows.Forms.TextBox();
            this._buttonPanel = new Garletor.Desktop.Common.ButtonPanel();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._passwordLabel = new System.Windows.Forms.Label();
            this._rememberCheckBox = new System.Windows.Forms.CheckBox();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _messageLabel
            // 
            resources.ApplyResources(this._messageLabel, "_messageLabel");
            this._tableLayoutPanel.SetColumnSpan(this._messageLabel, 2);
            this._messageLabel.Name = "_messageLabel";
            // 
            // _passwordTextBox
            // 
            resources.ApplyResources(this._passwordTextBox, "_passwordTextBox");
            this._passwordTextBox.Name = "_passwordTextBox";
            this._passwordTextBox.UseSystemPasswordChar = true;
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
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._passwordTextBox, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._messageLabel, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._passwordLabel, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._rememberCheckBox, 0, 2);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _passwordLabel
            // 
            resources.ApplyResources(this._passwordLabel, "_passwordLabel");
            this._passwordLabel.Name = "_passwordLabel";
            // 
            // _rememberCheckBox
            // 
            resources.ApplyResources(this._rememberCheckBox, "_rememberCheckBox");
            this._rememberCheckBox.Checked = true;
            this._rememberCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this._rememberCheckBox.Name = "_rememberCheckBox";
            this._rememberCheckBox.UseVisualStyleBackColor = true;
            // 
            // TranslationMemoryPasswordDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanel);
            this.Controls.Add(this._buttonPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TranslationMemoryPasswordDialog";
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

        public TranslationMemoryPasswordDialog()
        {
            InitializeComponent();
        }

        public String TranslationMemoryFilePath
        {
            get 
            { 
                return _translationMemoryFilePath; 
            }
            // The message shows only the file name without folder or extension; for example, a
            // path ending in Main.tm shows Main.
            set 
            { 
                _translationMemoryFilePath = value;
                _messageLabel.Text = String.Format(StringResources.TranslationMemoryPasswordDialog_Message, Path.GetFileNameWithoutExtension(_translationMemoryFilePath)); 
            }
        }

        public string Password
        {
            get
            {
                return this._passwordTextBox.Text;
            }
        }

        /// <summary>
        /// The remember box starts checked unless the caller sets it otherwise.
        /// </summary>
        public bool RememberPassword
        {
            get
            {
                return _rememberCheckBox.Checked;
            }
            set
            {
                _rememberCheckBox.Checked = value;
            }
        }

        /// <summary>
        /// Resetting DialogResult to None stops the form from closing, so the user stays in the
        /// dialog to enter a password. Any other button, or a non-empty password, lets the dialog
        /// close as usual.
        /// </summary>
        private void _buttonPanel_ButtonClicked(System.Windows.Forms.Button sender, Buttons buttonType)
        {
            if (buttonType == Buttons.OK &&
                _passwordTextBox.Text == "")
            {
                MessageHelper.ShowError(this, StringResources.TranslationMemoryPasswordDialog_SpecifyPassword);
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Runs the default help handling first, then opens the help topic for entering a
        /// translation memory password.
        /// </summary>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            base.OnHelpRequested(hevent);
            Garletor.Desktop.Common.Help.ShowHelp(this, Help.HIDD_ENTERING_A_TRANSLATION_MEMORY_PASSWORD);
        }
    }
}
