/*
 * Builds a fixed-size login form with a repository profile combo box, a label, a username/password
 * control that starts with an empty username and password saving off, and an OK/Cancel button
 * panel. Sizes, positions and texts come from the form's resources.
 */
using System.Drawing;
using System.Windows.Forms;

using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;

namespace Garletor.Desktop.Studio.NewProjectWizard.dialogs
{
	/// <summary>
	/// Login dialog for a repository connection profile.
	/// </summary>
	public class RepositoryLogin : Form
	{
		/// <summary>
		/// Designer container; Dispose releases whatever it holds.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private Garletor.Desktop.Common.ButtonPanel buttonPanel;
		private UsernamePasswordControl userNamePasswordControl;
		private Label label1;
		private ComboBox profileControl;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RepositoryLogin));
            this.buttonPanel = new Garletor.Desktop.Common.ButtonPanel();
            this.userNamePasswordControl = new Garletor.Desktop.Common.UsernamePasswordControl();
            this.label1 = new System.Windows.Forms.Label();
            this.profileControl = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // buttonPanel
            // 
            this.buttonPanel.ButtonHeight = 23;
            this.buttonPanel.ButtonMargin = 8;
            this.buttonPanel.ButtonRightMargin = 8;
            this.buttonPanel.Buttons = Garletor.Desktop.Common.Buttons.OK | Garletor.Desktop.Common.Buttons.Cancel;
            this.buttonPanel.ButtonTopMargin = 8;
            this.buttonPanel.ButtonWidth = 75;
            resources.ApplyResources(this.buttonPanel, "buttonPanel");
            this.buttonPanel.Name = "buttonPanel";
            // 
            // userNamePasswordControl
            // 
            resources.ApplyResources(this.userNamePasswordControl, "userNamePasswordControl");
            this.userNamePasswordControl.Name = "userNamePasswordControl";
            this.userNamePasswordControl.SavePassword = false;
            this.userNamePasswordControl.Username = "";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // profileControl
            // 
            resources.ApplyResources(this.profileControl, "profileControl");
            this.profileControl.FormattingEnabled = true;
            this.profileControl.Name = "profileControl";
            // 
            // RepositoryLogin
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.profileControl);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.userNamePasswordControl);
            this.Controls.Add(this.buttonPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "RepositoryLogin";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		public RepositoryLogin() : base()
		{
			InitializeComponent();
            // Assigns the same OK | Cancel set that InitializeComponent already applied, so both
            // buttons are present once construction finishes.
            buttonPanel.Buttons = Garletor.Desktop.Common.Buttons.OK | Garletor.Desktop.Common.Buttons.Cancel;
		}
	}
}
