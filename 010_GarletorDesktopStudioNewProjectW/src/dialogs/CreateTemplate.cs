/*
 * A modal dialog that asks for a template name and a file location for a new project template.
 * While the user has not touched the location, it is rebuilt from the base directory, the trimmed
 * name and the template file extension on every name change. Two flags tell these automatic writes
 * apart from edits the user makes directly or through the Browse dialog. OK and Cancel close the
 * dialog with matching DialogResult values, and the caller then reads TemplateName and
 * TemplateLocation, both trimmed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.NewProjectWizard.dialogs
{
    /// <summary>
    /// Dialog that asks for a new project template name and location
    /// </summary>
    public class CreateTemplate : Form
    {
        #region Fields
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelOptions;
        private System.Windows.Forms.Button _buttonOK;
        private System.Windows.Forms.Button _buttonCancel;
        private System.Windows.Forms.TextBox _textBoxName;
        private System.Windows.Forms.Label _labelName;
        private System.Windows.Forms.Label _labelLocation;
        private System.Windows.Forms.TextBox _textBoxLocation;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelButtons;
        private System.Windows.Forms.Button _buttonHelp;
        private System.Windows.Forms.Button _buttonBrowse;
        /// <summary>
        /// Directory used to build the automatic location and as the Browse dialog's fallback
        /// folder.
        /// </summary>
        private string _baseDirectory;
        private string _initialName;
        /// <summary>
        /// True only while _textBoxName_TextChanged is writing the location, so that write does not
        /// count as a user edit.
        /// </summary>
        private bool _ignoreLocationChange;
        /// <summary>
        /// Set by the first location change the code did not make itself and never cleared; after
        /// that, name edits no longer change the location.
        /// </summary>
        private bool _userLocationChange;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="baseDirectory">Base directory for new template</param>
        /// <param name="initialName">Initial name for the new template</param>
        public CreateTemplate(string baseDirectory, string initialName)
        {
            InitializeComponent();

            _baseDirectory = baseDirectory;
            _initialName = initialName;
            _ignoreLocationChange = false;
            _userLocationChange = false;

            // The TextChanged handler is already attached by InitializeComponent, so this
            // assignment also fills in the first location. For example, base "C:\T" and name "Web"
            // give "C:\T\Web" plus the template extension.
            _textBoxName.Text = _initialName;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the name of the template that was entered by the user
        /// </summary>
        public String TemplateName
        {
            get { return _textBoxName.Text.Trim(); }
        }

        /// <summary>
        /// Gets the location of the template that was selected by the user
        /// </summary>
        public String TemplateLocation
        {
            get { return _textBoxLocation.Text.Trim(); }
        }
        #endregion

        #region Event handlers
        private void _textBoxName_TextChanged(object sender, EventArgs e)
        {
            if (!_userLocationChange)
            {
                _ignoreLocationChange = true;
                try
                {
                    _textBoxLocation.Text = Path.Combine(_baseDirectory, TemplateName + FileTypes.TemplateFileExtension);
                }
                catch (ArgumentException)
                {
                    // A name with characters that are not valid in paths leaves the location as it was.
                }
                finally
                {
                    // Cleared in finally so the flag cannot stay set if Path.Combine throws.
                    _ignoreLocationChange = false;
                }
            }
        }

        private void _textBoxLocation_TextChanged(object sender, EventArgs e)
        {
            if (!_ignoreLocationChange)
            {
                _userLocationChange = true;
            }
        }

        private void _buttonBrowse_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog openFileDialog = new SaveFileDialog())
            {
                openFileDialog.Title = StringResources.PaneProcessing_SaveTemplate_Title;
                openFileDialog.Filter = String.Join("|", new string[] { FileTypes.TemplateFileFilter, FileTypes.AllFilesFilter });
                try
                {
                    // If either path call throws on the current location text, the catch falls
                    // back to the base directory, with a file name built from the typed name or,
                    // if that is empty, from the initial name.
                    openFileDialog.InitialDirectory = Path.GetDirectoryName(this.TemplateLocation);
                    openFileDialog.FileName = Path.GetFileName(this.TemplateLocation);
                }
                catch
                {
                    openFileDialog.InitialDirectory = this._baseDirectory;
                    if (this.TemplateName != "")
                    {
                        openFileDialog.FileName = this.TemplateName + FileTypes.TemplateFileExtension;
                    }
                    else
                    {
                        openFileDialog.FileName = this._initialName + FileTypes.TemplateFileExtension;
                    }
                }

                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // This write happens while _ignoreLocationChange is false, so a path chosen
                    // here counts as a user edit and stops automatic updates.
                    _textBoxLocation.Text = openFileDialog.FileName;
                }
            }
        }
        #region Help support
        private void ShowHelp()
        {
            Garletor.Desktop.Common.Help.ShowHelp(this, Garletor.Desktop.Studio.Common.Help.HIDD_CREATING_TEMPLATE);
        }

        private void CreateTemplate_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ShowHelp();
            // Marking the event handled keeps the help request from being passed on to parent
            // controls.
            hlpevent.Handled = true;
        }

        private void _buttonHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        #endregion

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton and CancelButton below map Enter and Esc to the OK and Cancel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateTemplate));
            this._tableLayoutPanelOptions = new System.Windows.Forms.TableLayoutPanel();
            this._labelName = new System.Windows.Forms.Label();
            this._textBoxName = new System.Windows.Forms.TextBox();
            this._labelLocation = new System.Windows.Forms.Label();
            this._textBoxLocation = new System.Windows.Forms.TextBox();
            this._buttonBrowse = new System.Windows.Forms.Button();
            this._buttonCancel = new System.Windows.Forms.Button();
            this._buttonOK = new System.Windows.Forms.Button();
            this._tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
            this._buttonHelp = new System.Windows.Forms.Button();
            this._tableLayoutPanelOptions.SuspendLayout();
            this._tableLayoutPanelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanelOptions
            // 
            resources.ApplyResources(this._tableLayoutPanelOptions, "_tableLayoutPanelOptions");
            this._tableLayoutPanelOptions.Controls.Add(this._labelName, 0, 0);
            this._tableLayoutPanelOptions.Controls.Add(this._textBoxName, 1, 0);
            this._tableLayoutPanelOptions.Controls.Add(this._labelLocation, 0, 1);
            this._tableLayoutPanelOptions.Controls.Add(this._textBoxLocation, 1, 1);
            this._tableLayoutPanelOptions.Controls.Add(this._buttonBrowse, 2, 1);
            this._tableLayoutPanelOptions.Name = "_tableLayoutPanelOptions";
            // 
            // _labelName
            // 
            resources.ApplyResources(this._labelName, "_labelName");
            this._labelName.Name = "_labelName";
            // 
            // _textBoxName
            // 
            resources.ApplyResources(this._textBoxName, "_textBoxName");
            this._tableLayoutPanelOptions.SetColumnSpan(this._textBoxName, 2);
            this._textBoxName.Name = "_textBoxName";
            this._textBoxName.TextChanged += new System.EventHandler(this._textBoxName_TextChanged);
            // 
            // _labelLocation
            // 
            resources.ApplyResources(this._labelLocation, "_labelLocation");
            this._labelLocation.Name = "_labelLocation";
            // 
            // _textBoxLocation
            // 
            resources.ApplyResources(this._textBoxLocation, "_textBoxLocation");
            this._textBoxLocation.Name = "_textBoxLocation";
            this._textBoxLocation.TextChanged += new System.EventHandler(this._textBoxLocation_TextChanged);
            // 
            // _buttonBrowse
            // 
            resources.ApplyResources(this._buttonBrowse, "_buttonBrowse");
            this._buttonBrowse.Name = "_buttonBrowse";
            this._buttonBrowse.UseVisualStyleBackColor = true;
            this._buttonBrowse.Click += new System.EventHandler(this._buttonBrowse_Click);
            // 
            // _buttonCancel
            // 
            resources.ApplyResources(this._buttonCancel, "_buttonCancel");
            this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.UseVisualStyleBackColor = true;
            // 
            // _buttonOK
            // 
            resources.ApplyResources(this._buttonOK, "_buttonOK");
            this._buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._buttonOK.Name = "_buttonOK";
            this._buttonOK.UseVisualStyleBackColor = true;
            // 
            // _tableLayoutPanelButtons
            // 
            resources.ApplyResources(this._tableLayoutPanelButtons, "_tableLayoutPanelButtons");
            this._tableLayoutPanelButtons.Controls.Add(this._buttonOK, 1, 0);
            this._tableLayoutPanelButtons.Controls.Add(this._buttonCancel, 2, 0);
            this._tableLayoutPanelButtons.Controls.Add(this._buttonHelp, 3, 0);
            this._tableLayoutPanelButtons.Name = "_tableLayoutPanelButtons";
            // 
            // _buttonHelp
            // 
            resources.ApplyResources(this._buttonHelp, "_buttonHelp");
            this._buttonHelp.Name = "_buttonHelp";
            this._buttonHelp.UseVisualStyleBackColor = true;
            this._buttonHelp.Click += new System.EventHandler(this._buttonHelp_Click);
            // 
            // CreateTemplate
            // 
            this.AcceptButton = this._buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._buttonCancel;
            this.Controls.Add(this._tableLayoutPanelButtons);
            this.Controls.Add(this._tableLayoutPanelOptions);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateTemplate";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.CreateTemplate_HelpRequested);
            this._tableLayoutPanelOptions.ResumeLayout(false);
            this._tableLayoutPanelOptions.PerformLayout();
            this._tableLayoutPanelButtons.ResumeLayout(false);
            this._tableLayoutPanelButtons.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
