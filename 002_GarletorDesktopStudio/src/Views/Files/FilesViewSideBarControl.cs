/*
 * A side bar for a files view, holding a folder tree, a project language combo box and a check box
 * for showing subfolders. The check box and the AllDescendants property mirror each other. Each
 * real change raises AllDescendantsChanged and saves the value under a user settings key. The
 * constructor restores the saved value after the designer has built the controls. Callers get the
 * folder tree and the combo box through read-only properties.
 */
using System;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;

namespace Garletor.Desktop.Studio.Views.Files
{
    public class FilesViewSideBarControl : System.Windows.Forms.UserControl
    {
        public event EventHandler AllDescendantsChanged;
        /// <summary>
        /// Starts false, so a saved false at startup changes nothing and raises no event.
        /// </summary>
        private bool _allDescendants;

        public FilesViewSideBarControl()
        {
            InitializeComponent();
            // Init must run after InitializeComponent, because it wires and reads the controls
            // that the designer code creates.
            Init();
        }

        private void Init()
        {
            _projectLanguagesComboBox.AutoSize = false;
            _showSubFolders.CheckedChanged += _showSubFolders_CheckedChanged;

            object value = UserSettings.Get("FilesView_ShowSubfolders");
            if (value != null)
            {
                // Going through the property, not the field, also ticks the check box and raises
                // AllDescendantsChanged. It also writes the value back, but only when the saved
                // value is true.
                AllDescendants = Convert.ToBoolean(value);
            }
        }

        void _showSubFolders_CheckedChanged(object sender, EventArgs e)
        {
            AllDescendants = _showSubFolders.Checked;
        }

        public bool AllDescendants
        {
            get
            {
                return _allDescendants;
            }
            set
            {
                // This guard ends the loop between the property and the check box. Setting
                // _showSubFolders.Checked fires CheckedChanged, which calls this setter again with
                // the same value and stops here.
                if (_allDescendants != value)
                {
                    _allDescendants = value;
                    _showSubFolders.Checked = value;
                    if (AllDescendantsChanged != null)
                    {
                        AllDescendantsChanged(this, EventArgs.Empty);
                    }
                    // Saved on every real change, so the next instance restores it in Init.
                    UserSettings.Set("FilesView_ShowSubfolders", _allDescendants);
                }
            }
        }

        public FolderTreeControl FolderTreeControl
        {
            get
            {
                return _folderTreeControl;
            }
        }

        public ProjectLanguagesComboBox ProjectLanguagesComboBox
        {
            get
            {
                return _projectLanguagesComboBox;
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilesViewSideBarControl));
			this._groupBoxFolders = new System.Windows.Forms.GroupBox();
			this._showSubFolders = new System.Windows.Forms.CheckBox();
			this._folderTreeControl = new Garletor.Desktop.Studio.Common.FolderTreeControl();
			this._projectLanguagesComboBox = new Garletor.Desktop.Studio.Common.ProjectLanguagesComboBox();
			this._groupBoxFolders.SuspendLayout();
			this.SuspendLayout();
			// 
			// _groupBoxFolders
			// 
			resources.ApplyResources(this._groupBoxFolders, "_groupBoxFolders");
			this._groupBoxFolders.Controls.Add(this._folderTreeControl);
			this._groupBoxFolders.Name = "_groupBoxFolders";
			this._groupBoxFolders.TabStop = false;
			// 
			// _showSubFolders
			// 
			resources.ApplyResources(this._showSubFolders, "_showSubFolders");
			this._showSubFolders.Name = "_showSubFolders";
			this._showSubFolders.UseVisualStyleBackColor = true;
			// 
			// _folderTreeControl
			// 
			resources.ApplyResources(this._folderTreeControl, "_folderTreeControl");
			this._folderTreeControl.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this._folderTreeControl.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
			this._folderTreeControl.HideSelection = false;
			this._folderTreeControl.HotTracking = true;
			this._folderTreeControl.Name = "_folderTreeControl";
			this._folderTreeControl.ShowRootLines = false;
			this._folderTreeControl.Sorted = true;
			// 
			// _projectLanguagesComboBox
			// 
			resources.ApplyResources(this._projectLanguagesComboBox, "_projectLanguagesComboBox");
			this._projectLanguagesComboBox.DisplayMember = "Lcid";
			this._projectLanguagesComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this._projectLanguagesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._projectLanguagesComboBox.FormattingEnabled = true;
			this._projectLanguagesComboBox.Name = "_projectLanguagesComboBox";
			this._projectLanguagesComboBox.Project = null;
			this._projectLanguagesComboBox.SelectedLCID = 0;
			this._projectLanguagesComboBox.ShouldSort = false;
			this._projectLanguagesComboBox.ValueMember = "lcid";
			// 
			// FilesViewSideBarControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this._showSubFolders);
			this.Controls.Add(this._groupBoxFolders);
			this.Controls.Add(this._projectLanguagesComboBox);
			this.Name = "FilesViewSideBarControl";
			this._groupBoxFolders.ResumeLayout(false);
			this.ResumeLayout(false);

        }

        private Studio.Common.ProjectLanguagesComboBox _projectLanguagesComboBox;
        private Studio.Common.FolderTreeControl _folderTreeControl;
        private System.Windows.Forms.GroupBox _groupBoxFolders;
		private System.Windows.Forms.CheckBox _showSubFolders; 
		#endregion
    }
}
