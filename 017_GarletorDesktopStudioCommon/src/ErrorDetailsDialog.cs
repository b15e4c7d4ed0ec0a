/*
 * Shows error details in a read-only text box under a label, with a button panel below. The layout
 * and texts of these controls come from the form's resources. Callers set ErrorDetailsText before
 * showing the form.
 */
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Common;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// Shows the details of an error.
	/// </summary>
    public class ErrorDetailsDialog : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        // The button panel.
        private ButtonPanel _buttonPanel;
        private System.Windows.Forms.Label _detailsLabel;
        private System.Windows.Forms.TextBox _detailsTextBox;

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            // Runs whether or not disposing is true, so the base form releases its own resources
            // in both cases.
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorDetailsDialog));
            this._buttonPanel = new Garletor.Desktop.Common.ButtonPanel();
            this._detailsLabel = new System.Windows.Forms.Label();
            this._detailsTextBox = new System.Windows.Forms.TextBox();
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
            // 
            // _detailsLabel
            // 
            resources.ApplyResources(this._detailsLabel, "_detailsLabel");
            this._detailsLabel.Name = "_detailsLabel";
            // 
            // _detailsTextBox
            // 
            resources.ApplyResources(this._detailsTextBox, "_detailsTextBox");
            this._detailsTextBox.Name = "_detailsTextBox";
            this._detailsTextBox.ReadOnly = true;
            // 
            // ErrorDetailsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._detailsTextBox);
            this.Controls.Add(this._detailsLabel);
            this.Controls.Add(this._buttonPanel);
            this.Name = "ErrorDetailsDialog";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// CTOR.
        /// </summary>
        public ErrorDetailsDialog()
        {
            InitializeComponent();
            // Set after InitializeComponent, so it replaces any icon that the resources applied to
            // the form.
            Icon = System.Drawing.SystemIcons.Error;
        }

        /// <summary>
        /// The error message.
        /// </summary>
        public string ErrorDetailsText
        {
            get { return _detailsTextBox.Text; }
            // The text box is read-only only for the user, so this setter can still replace its
            // whole text.
            set { _detailsTextBox.Text = value; }
        }
    }
}
