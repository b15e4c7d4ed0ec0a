/*
 * Tells the user that error details were saved, and shows the saved file's name as a link that
 * opens the file. Setting Location stores the full path but shows only its file name. Clicking the
 * link hands the stored path to FileUtil.OpenFile, and any exception text is shown in a message
 * box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Common;

namespace Garletor.Desktop.Studio.Common
{
	public class ErrorDetailsSavedDialog : Form
	{
		string _location = null;

		// Designer generated members
		private Button _okButton;
		private Label _messageLabel;
		private LinkLabel _locationLinkLabel;
		private PictureBox _pictureBox;
		private TableLayoutPanel _tableLayoutPanel;
		private Container components;

		public ErrorDetailsSavedDialog()
		{
			InitializeComponent();
			_pictureBox.Image = Util.IconToBitmap(SystemIcons.Information);
		}

		public string Location
		{
			get
			{
				return _location;
			}
			set
			{
				_location = value;
				// Location must be set before the link is used; a null path makes FileInfo throw
				// here.
				_locationLinkLabel.Text = new System.IO.FileInfo(_location).Name;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
				_pictureBox.Image.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorDetailsSavedDialog));
            this._okButton = new System.Windows.Forms.Button();
            this._messageLabel = new System.Windows.Forms.Label();
            this._locationLinkLabel = new System.Windows.Forms.LinkLabel();
            this._pictureBox = new System.Windows.Forms.PictureBox();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _okButton
            // 
            resources.ApplyResources(this._okButton, "_okButton");
            this._okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._okButton.Name = "_okButton";
            // 
            // _messageLabel
            // 
            resources.ApplyResources(this._messageLabel, "_messageLabel");
            this._messageLabel.Name = "_messageLabel";
            // 
            // _locationLinkLabel
            // 
            resources.ApplyResources(this._locationLinkLabel, "_locationLinkLabel");
            this._locationLinkLabel.Name = "_locationLinkLabel";
            this._locationLinkLabel.TabStop = true;
            this._locationLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._locationLinkLabel_LinkClicked);
            // 
            // _pictureBox
            // 
            resources.ApplyResources(this._pictureBox, "_pictureBox");
            this._pictureBox.Name = "_pictureBox";
            this._pictureBox.TabStop = false;
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._pictureBox, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._locationLinkLabel, 2, 0);
            this._tableLayoutPanel.Controls.Add(this._messageLabel, 1, 0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // ErrorDetailsSavedDialog
            // 
            this.AcceptButton = this._okButton;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._tableLayoutPanel);
            this.Controls.Add(this._okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ErrorDetailsSavedDialog";
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		private void _locationLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				FileUtil.OpenFile(_location);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.ToString());
			}
		}
	}
}
