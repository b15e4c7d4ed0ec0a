/*
 * Shows a fixed-size modal about box whose layout and texts come from the form's resources, then
 * overwrites the product line, window title and license text with values known only at run time.
 * The constructor builds the controls and only then calls Init, because Init writes into labels
 * that InitializeComponent creates. Both pictures open a web address through the shell, a button
 * opens the license manager, and the OK button closes the dialog with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;


namespace Garletor.Desktop.Studio.Main
{
	public class AboutDialog : Form
	{
		private PictureBox _leftPicture;
		private System.Windows.Forms.PictureBox _bottomPicture;
		private Label _productLabel;
		private Label _copyrightLabel;
		private TextBox _licenceTextBox;
		private SingleLineGroupBox _singleLineGroupBox;
		private Label _messageLabel;
		private Button _okButton;
		private Button _licenseManagerButton;
		private Label _productDescriptionLabel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		#region Constructor/dispose

		/// <summary>
		/// Ctor
		/// </summary>
		public AboutDialog()
		{
			InitializeComponent();

			// Init must follow InitializeComponent, since before it the labels and text box are
			// still null and setting their Text would throw.
			Init();
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion


		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDialog));
            this._leftPicture = new System.Windows.Forms.PictureBox();
            this._bottomPicture = new System.Windows.Forms.PictureBox();
            this._productLabel = new System.Windows.Forms.Label();
            this._copyrightLabel = new System.Windows.Forms.Label();
            this._licenceTextBox = new System.Windows.Forms.TextBox();
            this._singleLineGroupBox = new Garletor.Desktop.Common.SingleLineGroupBox();
            this._messageLabel = new System.Windows.Forms.Label();
            this._okButton = new System.Windows.Forms.Button();
            this._licenseManagerButton = new System.Windows.Forms.Button();
            this._productDescriptionLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._leftPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._bottomPicture)).BeginInit();
            this._singleLineGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // _leftPicture
            // 
            this._leftPicture.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this._leftPicture, "_leftPicture");
            this._leftPicture.Name = "_leftPicture";
            this._leftPicture.TabStop = false;
            this._leftPicture.Click += new System.EventHandler(this._leftPicture_Click);
            // 
            // _bottomPicture
            // 
            this._bottomPicture.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this._bottomPicture, "_bottomPicture");
            this._bottomPicture.Name = "_bottomPicture";
            this._bottomPicture.TabStop = false;
            this._bottomPicture.Click += new System.EventHandler(this._bottomPicture_Click);
            // 
            // _productLabel
            // 
            resources.ApplyResources(this._productLabel, "_productLabel");
            this._productLabel.Name = "_productLabel";
            // 
            // _copyrightLabel
            // 
            resources.ApplyResources(this._copyrightLabel, "_copyrightLabel");
            this._copyrightLabel.Name = "_copyrightLabel";
            // 
            // _licenceTextBox
            // 
            resources.ApplyResources(this._licenceTextBox, "_licenceTextBox");
            this._licenceTextBox.Name = "_licenceTextBox";
            this._licenceTextBox.ReadOnly = true;
            // 
            // _singleLineGroupBox
            // 
            this._singleLineGroupBox.Controls.Add(this._messageLabel);
            this._singleLineGroupBox.Controls.Add(this._okButton);
            resources.ApplyResources(this._singleLineGroupBox, "_singleLineGroupBox");
            this._singleLineGroupBox.Name = "_singleLineGroupBox";
            this._singleLineGroupBox.TabStop = false;
            // 
            // _messageLabel
            // 
            resources.ApplyResources(this._messageLabel, "_messageLabel");
            this._messageLabel.Name = "_messageLabel";
            // 
            // _okButton
            // 
            resources.ApplyResources(this._okButton, "_okButton");
            this._okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._okButton.Name = "_okButton";
            // 
            // _licenseManagerButton
            // 
            resources.ApplyResources(this._licenseManagerButton, "_licenseManagerButton");
            this._licenseManagerButton.Name = "_licenseManagerButton";
            this._licenseManagerButton.UseVisualStyleBackColor = true;
            this._licenseManagerButton.Click += new System.EventHandler(this._licenseManagerButton_Click);
            // 
            // _productDescriptionLabel
            // 
            resources.ApplyResources(this._productDescriptionLabel, "_productDescriptionLabel");
            this._productDescriptionLabel.Name = "_productDescriptionLabel";
            // 
            // AboutDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._productDescriptionLabel);
            this.Controls.Add(this._licenseManagerButton);
            this.Controls.Add(this._singleLineGroupBox);
            this.Controls.Add(this._licenceTextBox);
            this.Controls.Add(this._copyrightLabel);
            this.Controls.Add(this._productLabel);
            this.Controls.Add(this._bottomPicture);
            this.Controls.Add(this._leftPicture);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDialog";
            ((System.ComponentModel.ISupportInitialize)(this._leftPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._bottomPicture)).EndInit();
            this._singleLineGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
		}
	

		private void Init()
		{
            _productLabel.Text = String.Format(StringResources.AboutDialog_ProductAndVersion, Application.ProductName, Assembly.GetEntryAssembly().GetName().Version.ToString());
            Text = String.Format(StringResources.AboutDialog_AboutApplicationX, Application.ProductName);
            // One of two fixed edition strings is shown, picked by Licensing.IsFreelanceVersion.
            _licenceTextBox.Text = Licensing.IsFreelanceVersion ? "GARLETOR Drarovex Synergy Freelance" : "GARLETOR Drarovex Synergy";
		}

		#endregion


		private void _bottomPicture_Click(object sender, EventArgs e)
		{
			ProcessStartInfo procInfo = new ProcessStartInfo("http://www.language-portal.example");
            // UseShellExecute lets the shell open the address with its default handler instead of
            // trying to start it as an executable.
            procInfo.UseShellExecute = true;
            Process.Start(procInfo);
		}

		private void _leftPicture_Click(object sender, EventArgs e)
		{
			ProcessStartInfo procInfo = new ProcessStartInfo("http://www.vendor.example");
            procInfo.UseShellExecute = true;
            Process.Start(procInfo);
		}

		private void _licenseManagerButton_Click(object sender, EventArgs e)
		{
			// The dialog itself, not the main form, is passed to the license manager, unlike the
			// Help menu's license command.
			AppUtil.ShowLicenseManager(this);
		}
	}
}
