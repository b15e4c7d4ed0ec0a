/*
 * Lets the user choose a Word workflow option. Settings are loaded on construction. The stored
 * value is forced to false when Word is not installed, and the choice is disabled in that case.
 * OnSave writes the value back to the user settings and pushes it to every server the application
 * knows.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.ProjectApi;
using Garletor.Core.Globalization;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;

namespace Garletor.Desktop.Studio.Main
{
    public class FileTypesOptionsPropertyPage : PropertyPage
    {
        public FileTypesOptionsPropertyPage()
        {
            InitializeComponent();

            // Must run after InitializeComponent, because LoadSettings writes into the control
            // that method creates.
            Init();
        }

        private void Init()
        {
            HelpId = Garletor.Desktop.Studio.Common.Help.HIDD_SELECTING_FILETYPES_OPTIONS;

            LoadSettings();
        }

        public override void OnSave()
        {
            SaveSettings();
        }

        public override void OnCancel()
        {
        }

        /// <summary>
        /// Changes only the control; nothing is stored until OnSave.
        /// </summary>
        public override void ResetToDefaults()
        {
            _fileTypesOptionsControl.UseWordWorkflow = false;
        }

        private void LoadSettings()
        {
            object useWordWorkflowSettingObject = UserSettings.Get(UseWordWorkflowSetting);
            bool isWordInstalled = AppUtil.IsWordInstalled;
            // A missing setting (null) gives false. A stored true with Word absent also gives
            // false. Only a stored true with Word present gives true.
            _fileTypesOptionsControl.UseWordWorkflow = useWordWorkflowSettingObject != null ? Convert.ToBoolean(useWordWorkflowSettingObject) && isWordInstalled : false;
            _fileTypesOptionsControl.CanUseWordWorkflow = isWordInstalled;
        }

        private void SaveSettings()
        {
            UserSettings.Set(UseWordWorkflowSetting, _fileTypesOptionsControl.UseWordWorkflow);

            // Each server gets the same value, so the choice applies across all connected servers
            // and not only locally.
            foreach (IServer server in ServerManager.Application.Servers)
            {
                ProjectUtil.SetUseWordWorkflow(server, _fileTypesOptionsControl.UseWordWorkflow);
            }
        }

        #region >> Component Designer generated code <<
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileTypesOptionsPropertyPage));
            this._fileTypesOptionsControl = new Garletor.Desktop.Studio.Common.Files.FileTypesOptionsControl();
            this.SuspendLayout();

            resources.ApplyResources(this._fileTypesOptionsControl, "_fileTypesOptionsControl");
            this._fileTypesOptionsControl.Name = "_fileTypesOptionsControl";
            this._fileTypesOptionsControl.UseWordWorkflow = false;
            this.Controls.Add(this._fileTypesOptionsControl);

            this.Name = "FileTypesOptionsPropertyPage";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }
        #endregion

        private Garletor.Desktop.Studio.Common.Files.FileTypesOptionsControl _fileTypesOptionsControl;
        private const string UseWordWorkflowSetting = "UseWordWorkflow";
        private System.ComponentModel.IContainer components;
    }
}
