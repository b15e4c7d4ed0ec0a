/*
 * Dialog that hosts a file types options control above a button panel. It exposes the control's
 * UseWordWorkflow and CanUseWordWorkflow flags as pass-through properties, so callers read and
 * write them without touching the control. The designer code turns UseWordWorkflow off at first
 * and lays the form out from resources as a fixed dialog without minimize or maximize boxes.
 * Asking for help shows the project files options topic.
 */
using Garletor.Desktop.Common;

namespace Garletor.Desktop.Studio.NewProjectWizard.dialogs
{
	public class FilesPageOptionsDialog : System.Windows.Forms.Form
	{
        private System.ComponentModel.IContainer components = null;

        private ButtonPanel           			_buttonPanel;
        private Desktop.Studio.Common.Files.FileTypesOptionsControl _fileTypesOptionsControl;

        /// <summary>
        /// Disposes the object.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the form's child controls are left to
            // base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilesPageOptionsDialog));
            this._buttonPanel = new Garletor.Desktop.Common.ButtonPanel();
            this._fileTypesOptionsControl = new Garletor.Desktop.Studio.Common.Files.FileTypesOptionsControl();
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
            // _fileTypesOptionsControl
            // 
            resources.ApplyResources(this._fileTypesOptionsControl, "_fileTypesOptionsControl");
            this._fileTypesOptionsControl.Name = "_fileTypesOptionsControl";
            this._fileTypesOptionsControl.UseWordWorkflow = false;
            // 
            // FilesPageOptionsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._fileTypesOptionsControl);
            this.Controls.Add(this._buttonPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FilesPageOptionsDialog";
            this.ResumeLayout(false);

        }

		public FilesPageOptionsDialog()
		{
			InitializeComponent();
		}

        public bool UseWordWorkflow
        {
            get
            {
                return _fileTypesOptionsControl.UseWordWorkflow;
            }
            set
            {
                _fileTypesOptionsControl.UseWordWorkflow = value;
            }
        }

        public bool CanUseWordWorkflow
        {
            get
            {
                return _fileTypesOptionsControl.CanUseWordWorkflow;
            }
            set
            {
                _fileTypesOptionsControl.CanUseWordWorkflow = value;
            }
        }

        #region Event handlers

        /// <summary>
        /// Handles the help request from the control.
        /// </summary>
        /// <param name="hevent"></param>
        protected override void OnHelpRequested(System.Windows.Forms.HelpEventArgs hevent)
        {
            base.OnHelpRequested(hevent);
            // The fixed help topic is shown after the base handler has run.
            Garletor.Desktop.Common.Help.ShowHelp(this, Garletor.Desktop.Studio.Common.Help.HIDD_ADDING_PROJECT_FILES_OPTIONS);
        }

        #endregion
    }
}
