/*
 * Modal dialog that asks for a user ID and exposes the text as UserId. Clicking OK with an empty
 * box shows an error and keeps the dialog open.
 */
using System.Drawing;
using System.Windows.Forms;

using Garletor.Desktop.Common; 
using Garletor.Desktop.Studio.Common.Resources; 

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
    /// Summary description for TranslationMemoryUserIdDialog.
    /// </summary>
    public class TranslationMemoryUserIdDialog : Form
    {
		private System.ComponentModel.IContainer components;
        private Label _label;
        private TextBox _userIdTextBox;
		private ButtonPanel _buttonPanel;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TranslationMemoryUserIdDialog));
            this._label = new System.Windows.Forms.Label();
            this._userIdTextBox = new System.Windows.Forms.TextBox();
            this._buttonPanel = new Garletor.Desktop.Common.ButtonPanel();
            this.SuspendLayout();
            // 
            // _label
            // 
            resources.ApplyResources(this._label, "_label");
            this._label.Name = "_label";
            // 
            // _userIdTextBox
            // 
            resources.ApplyResources(this._userIdTextBox, "_userIdTextBox");
            this._userIdTextBox.Name = "_userIdTextBox";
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
            // TranslationMemoryUserIdDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._buttonPanel);
            this.Controls.Add(this._userIdTextBox);
            this.Controls.Add(this._label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TranslationMemoryUserIdDialog";
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		public TranslationMemoryUserIdDialog() : base()
		{
			InitializeComponent(); 
		}

		public string UserId
		{ 
			get
			{ 
				return _userIdTextBox.Text; 
			}
		}

 		private void _buttonPanel_ButtonClicked(Button sender, Buttons buttonType)
		{
			// Only an exactly empty string is rejected, so text made only of spaces is accepted.
			// Resetting DialogResult to None keeps the modal form from closing on this click.
			if ((buttonType == Buttons.OK) && (_userIdTextBox.Text == ""))
			{
				MessageHelper.ShowError(
					this, 
					StringResources.TranslationMemoryUserIdDialog_SpecifyUserId); 
			
				this.DialogResult = DialogResult.None; 
			}
		}

		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			base.OnHelpRequested(hevent);

			Garletor.Desktop.Common.Help.ShowHelp(
				this, 
				(uint)Resources.HelpTopics.TranslationMemoryUserIdDialog); 
		}
	}
}
