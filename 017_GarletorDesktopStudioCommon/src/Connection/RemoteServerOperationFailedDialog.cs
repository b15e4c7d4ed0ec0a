/*
 * Modal error dialog that shows a connection failure message and records which of its two buttons,
 * Retry or Work Offline, the user pressed. InitializeComponent builds the layout from the form's
 * resources, and Init then replaces the icon and picture with the system error icon. The caller
 * sets ErrorMessage before ShowDialog and reads Result afterwards. Each button's DialogResult
 * value closes the form, and its Click handler sets Result.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Garletor.Desktop.Studio.Common.Connection
{
    /// <summary>
    /// Dialog used by the <see cref="RemoteServerOperation"/> to notify the user about an failed operation, 
    /// e.g. because a file-lock couldn't be acquired.
    /// </summary>
    public class RemoteServerOperationFailedDialog : Form
    {
        private IContainer components = null;
        private TableLayoutPanel _tableLayoutPanel;
        private PictureBox _pictureBox;
        private Panel _buttonPanel;
        private Button _workOfflineButton;
        private Button _retryButton;
        private Label _messageLabel;
        /// <summary>
        /// Holds the enum's default value until a button is clicked, and keeps it if the form is
        /// closed another way.
        /// </summary>
        private RemoteServerOperationFailedDialogResult _result;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }				
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoteServerOperationFailedDialog));
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._pictureBox = new System.Windows.Forms.PictureBox();
            this._buttonPanel = new System.Windows.Forms.Panel();
            this._workOfflineButton = new System.Windows.Forms.Button();
            this._retryButton = new System.Windows.Forms.Button();
            this._messageLabel = new System.Windows.Forms.Label();
            this._tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
            this._buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._pictureBox, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._buttonPanel, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._messageLabel, 1, 0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _pictureBox
            // 
            resources.ApplyResources(this._pictureBox, "_pictureBox");
            this._pictureBox.Name = "_pictureBox";
            this._pictureBox.TabStop = false;
            // 
            // _buttonPanel
            // 
            resources.ApplyResources(this._buttonPanel, "_buttonPanel");
            this._tableLayoutPanel.SetColumnSpan(this._buttonPanel, 2);
            this._buttonPanel.Controls.Add(this._workOfflineButton);
            this._buttonPanel.Controls.Add(this._retryButton);
            this._buttonPanel.Name = "_buttonPanel";
            // 
            // _workOfflineButton
            // 
            resources.ApplyResources(this._workOfflineButton, "_workOfflineButton");
            this._workOfflineButton.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this._workOfflineButton.Name = "_workOfflineButton";
            this._workOfflineButton.UseVisualStyleBackColor = true;
            this._workOfflineButton.Click += new System.EventHandler(this._workOfflineButton_Click);
            // 
            // _retryButton
            // 
            resources.ApplyResources(this._retryButton, "_retryButton");
            this._retryButton.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this._retryButton.Name = "_retryButton";
            this._retryButton.UseVisualStyleBackColor = true;
            this._retryButton.Click += new System.EventHandler(this._retryButton_Click);
            // 
            // _messageLabel
            // 
            resources.ApplyResources(this._messageLabel, "_messageLabel");
            this._messageLabel.Name = "_messageLabel";
            // 
            // RemoteServerOperationFailedDialog
            // 
            this.AcceptButton = this._retryButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RemoteServerOperationFailedDialog";
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
            this._buttonPanel.ResumeLayout(false);
            this._buttonPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Constructs a <see cref="RemoteServerOperationFailedDialog"/>.
        /// </summary>
        public RemoteServerOperationFailedDialog()
        {
            InitializeComponent();
            // Init runs after InitializeComponent because it overwrites the form icon and picture
            // box image that the resources may have set.
            Init();
        }

        #region public properties
        /// <summary>
        /// Gets or sets the error message displayed in the dialog.
        /// </summary>
        public string ErrorMessage
        {
            get { return _messageLabel.Text; }
            set { _messageLabel.Text = value; }
        }

        /// <summary>
        /// Gets the result after the dialog is finished.
        /// </summary>
        public RemoteServerOperationFailedDialogResult Result
        {
            get { return _result; }
        }
        #endregion

        private void Init()
        {
            Icon = System.Drawing.SystemIcons.Error;
            // Draws the system error icon as a 32x32 bitmap for the picture box beside the
            // message.
            _pictureBox.Image = Garletor.Desktop.Common.Util.IconToBitmap(System.Drawing.SystemIcons.Error, 32, 32);
        }

        private void _retryButton_Click(object sender, EventArgs e)
        {
            _result = RemoteServerOperationFailedDialogResult.Retry;
        }

        private void _workOfflineButton_Click(object sender, EventArgs e)
        {
            _result = RemoteServerOperationFailedDialogResult.WorkOffline;
        }
    }
}
