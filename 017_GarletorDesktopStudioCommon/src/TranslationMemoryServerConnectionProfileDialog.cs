/*
 * Dialog around a TranslationMemoryServerConnectionProfileControl that forwards Mode and
 * ServerConnectionProfile straight to it. The caller sets both before showing it. On OK the
 * control is asked to write its fields back into the profile, and the dialog's result shows
 * whether that worked.
 */
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common.TranslationMemory;

namespace Garletor.Desktop.Studio.Common
{
	public class TranslationMemoryServerConnectionProfileDialog : Form
	{
		private System.ComponentModel.IContainer components;
		private ButtonPanel _buttonPanel;
		private TranslationMemoryServerConnectionProfileControl _translationMemoryServerConnectionProfileControl;

		public TranslationMemoryServerConnectionProfileDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TranslationMemoryServerConnectionProfileDialog));
			this._buttonPanel = new Garletor.Desktop.Common.ButtonPanel();
			this._translationMemoryServerConnectionProfileControl = new Garletor.Desktop.Studio.Common.TranslationMemory.TranslationMemoryServerConnectionProfileControl();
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
			// _translationMemoryServerConnectionProfileControl
			// 
			resources.ApplyResources(this._translationMemoryServerConnectionProfileControl, "_translationMemoryServerConnectionProfileControl");
			this._translationMemoryServerConnectionProfileControl.Name = "_translationMemoryServerConnectionProfileControl";
			this._translationMemoryServerConnectionProfileControl.ShowName = true;
			// 
			// TranslationMemoryServerConnectionProfileDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._translationMemoryServerConnectionProfileControl);
			this.Controls.Add(this._buttonPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TranslationMemoryServerConnectionProfileDialog";
			this.ShowInTaskbar = true;
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// This and ServerConnectionProfile keep no value in the form; they read and write the
		/// embedded control directly.
		/// </summary>
		public TranslationMemoryServerConnectionProfileControlMode Mode
		{
			get { return this._translationMemoryServerConnectionProfileControl.Mode; }
			set { this._translationMemoryServerConnectionProfileControl.Mode = value; }
		}

		public ServerConnectionProfile ServerConnectionProfile
		{
			get { return this._translationMemoryServerConnectionProfileControl.ServerConnectionProfile; }
			set { this._translationMemoryServerConnectionProfileControl.ServerConnectionProfile = value; }
		}

		private DialogResult UpdateServerConnectionProfile()
		{
			// The control decides whether its input is valid. On failure the result is None, so
			// this assignment does not close the dialog with OK.
			if ( !this._translationMemoryServerConnectionProfileControl.UpdateServerConnectionProfile( true ) )
			{
				return DialogResult.None;
			}

			return DialogResult.OK;
		}

		private void _buttonPanel_ButtonClicked( Button sender, Buttons buttonType )
		{
			if ( buttonType == Buttons.OK )
			{
				this.DialogResult = this.UpdateServerConnectionProfile();
			}
		}

		protected override void OnHelpRequested( HelpEventArgs hevent )
		{
			base.OnHelpRequested( hevent );
			// Opens the help topic for editing a server profile after the base handling has run.
			Garletor.Desktop.Common.Help.ShowHelp( this, Help.HIDD_EDITING_A_TRANSLATION_MEMORY_SERVER_PROFILE );
		}
	}
}
