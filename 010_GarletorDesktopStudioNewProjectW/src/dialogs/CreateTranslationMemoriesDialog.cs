/*
 * A Windows Forms dialog that lists one translation memory file path for each target language of a
 * project, with a check box on each row. Setting Project fills the name box from the project name
 * and builds a list of TranslationMemoryLocation rows. Each row's path joins the user's Personal
 * folder, a default folder name taken from a resource, and a file name of the form
 * name_source_target. The list columns show each row's Lcid and TmwFilePath properties, and the
 * path column's cell editor opens a save dialog that writes the chosen file back into the cell.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.NewProjectWizard.dialogs
{
    public class CreateTranslationMemoriesDialog : Form
    {
        #region Fields

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ButtonPanel _buttonPanel;
        private TableLayoutPanel _tableLayoutPanel;
        private Label _nameLabel;
        private TextBox _nameTextBox;
        private DataList _list;
        private Label _locationLabel;
        private TextBox _locationTextBox;
        private Button _browseButton;

        /// <summary>
        /// Set only through the Project property, which builds the default name and the rows from
        /// it.
        /// </summary>
        private IProject _project;
        // cell editor for the tm location column
        private TextBoxButtonCellEditor _tmLocationCellEditor;


        // now holds its own list of translation memories
        private List<TranslationMemoryLocation> _tmLocations;
        #endregion Fields 

        #region Methods

        /// <summary>
        /// The designer container is disposed only on an explicit Dispose, not from a finalizer,
        /// and the base class then releases the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        // Private Methods

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateTranslationMemoriesDialog));
            Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer defaultTrailingColumnRenderer1 = new Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer();
            this._buttonPanel = new Garletor.Desktop.Common.ButtonPanel();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._nameLabel = new System.Windows.Forms.Label();
            this._nameTextBox = new System.Windows.Forms.TextBox();
            this._list = new Garletor.Desktop.Common.DataList();
            this._locationLabel = new System.Windows.Forms.Label();
            this._locationTextBox = new System.Windows.Forms.TextBox();
            this._browseButton = new System.Windows.Forms.Button();
            this._tableLayoutPanel.SuspendLayout();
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
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._nameLabel, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._nameTextBox, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._list, 0, 2);
            this._tableLayoutPanel.Controls.Add(this._locationLabel, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._locationTextBox, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._browseButton, 2, 1);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _nameLabel
            // 
            resources.ApplyResources(this._nameLabel, "_nameLabel");
            this._nameLabel.Name = "_nameLabel";
            // 
            // _nameTextBox
            // 
            resources.ApplyResources(this._nameTextBox, "_nameTextBox");
            this._nameTextBox.Name = "_nameTextBox";
            // 
            // _list
            // 
            resources.ApplyResources(this._list, "_list");
            this._list.BackColor = System.Drawing.Color.White;
            this._list.CanManageViews = false;
            this._tableLayoutPanel.SetColumnSpan(this._list, 3);
            this._list.EditAction = Garletor.Desktop.Common.EditAction.Click;
            this._list.GridLines = false;
            this._list.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this._list.HoldPopupUntilPermanentSelectionChange = false;
            this._list.Name = "_list";
            this._list.ShouldDrawFocusRectangle = true;
            this._list.ShowFilterControl = false;
            this._list.ShowHeader = true;
            this._list.StatusMessenger = null;
            defaultTrailingColumnRenderer1.Flat = false;
            this._list.TrailingColumnRenderer = defaultTrailingColumnRenderer1;
            // 
            // _locationLabel
            // 
            resources.ApplyResources(this._locationLabel, "_locationLabel");
            this._locationLabel.Name = "_locationLabel";
            // 
            // _locationTextBox
            // 
            resources.ApplyResources(this._locationTextBox, "_locationTextBox");
            this._locationTextBox.Name = "_locationTextBox";
            // 
            // _browseButton
            // 
            resources.ApplyResources(this._browseButton, "_browseButton");
            this._browseButton.Name = "_browseButton";
            this._browseButton.UseVisualStyleBackColor = true;
            this._browseButton.Click += new System.EventHandler(this._browseButton_Click);
            // 
            // CreateTranslationMemoriesDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanel);
            this.Controls.Add(this._buttonPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateTranslationMemoriesDialog";
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        public CreateTranslationMemoriesDialog()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Runs after InitializeComponent, so _list and the text boxes already exist when columns
        /// and handlers are attached.
        /// </summary>
        private void Init()
        {
            // general stuff
            _list.ShowCheckBox = true;

            // target language column
            LcidDataListColumn targetLanguageColumn = new LcidDataListColumn();
            // DataMember names the TranslationMemoryLocation property the column reads, so it must
            // match that property's name.
            targetLanguageColumn.DataMember = "Lcid";
            targetLanguageColumn.Name = StringResources.CreateTranslationMemoriesDialog_TargetLanguageColumn;
            targetLanguageColumn.Width = 150;

            // translation memory location column
            DataListColumn tmLocationColumn = new DataListColumn();
            tmLocationColumn.DataMember = "TmwFilePath";
            tmLocationColumn.Name = StringResources.CreateTranslationMemoriesDialog_TranslationMemoryLocationColumn;
            _tmLocationCellEditor = new TextBoxButtonCellEditor();
            // The editor is kept in a field so the click handler can read and replace the value of
            // the cell being edited.
            _tmLocationCellEditor.Button.Click += TextBoxButtonCellEditor_Click;
            tmLocationColumn.CellEditor = _tmLocationCellEditor;

            // add the columns
            _list.Columns.Add(targetLanguageColumn);
            _list.Columns.Add(tmLocationColumn);

            // set up the list
            _list.StretchLastColumn = true;

            _nameTextBox.TextChanged += _nameTextBox_TextChanged;
            _locationTextBox.TextChanged += _locationTextBox_TextChanged;

            // set up the defaults here
            if (_project != null)
            {
                _nameTextBox.Text = _project.Name;
            }
        }

        public IProject Project
        {
            get { return _project; }
            // Each assignment builds a fresh row list, so paths edited earlier in the list are
            // lost.
            set
            {
                _project = value;

                // set up the defaults here
                if (_project != null)
                {
                    _nameTextBox.Text = _project.Name;
                }

                // now hook up the translation memory info
                _tmLocations = new List<TranslationMemoryLocation>();
                // The Personal folder is the user's documents folder, and the resource folder name
                // is appended beneath it.
                string tmBasePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string tmPath = Path.Combine(tmBasePath, StringResources.CreateTranslationMemoriesDialog_defaultTranslationMemoriesFolder);
                string tmwFilePath;

                foreach (Language targetLanguage in _project.TargetLanguages)
                {
                    // The name comes from the text box, which was just set to the project name.
                    // For example, a project named Manual with source code en and target code de
                    // gives Manual_en_de in that folder. No extension is added here.
                    tmwFilePath = Path.Combine(tmPath, GetDefaultTmName(_nameTextBox.Text, targetLanguage));
                    _tmLocations.Add(new TranslationMemoryLocation(targetLanguage, tmwFilePath));
                }

                // The data source is assigned after every row is added, so the list is filled once
                // from the complete collection.
                this._list.DataSource = _tmLocations;
            }
        }

        /// <summary>
        /// Relies on _project being set, since it reads the project's source language.
        /// </summary>
        private string GetDefaultTmName(string name, Language targetLanguage)
        {
            return string.Format("{0}_{1}_{2}", name, _project.SourceLanguage.IsoCode, targetLanguage.IsoCode);
        }

        private void _nameTextBox_TextChanged(object sender, EventArgs e)
        {
        }

        private void _locationTextBox_TextChanged(object sender, EventArgs e)
        {
        }

        private void _browseButton_Click(object sender, EventArgs e)
        {
        }

        private void TextBoxButtonCellEditor_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.AddExtension = true;
                // With AddExtension on, a typed name without an extension gets .tmw appended.
                dlg.DefaultExt = "tmw";
                dlg.Filter = FileTypes.TMWFileFilter;
                dlg.OverwritePrompt = true;
                dlg.Title = StringResources.CreateTranslationMemoriesDialog_SelectTranslationMemeoryLocation;
                // The dialog starts from the cell's current path, which is initially the default
                // path built in the Project setter.
                dlg.FileName = (string)_tmLocationCellEditor.GetValue();

                // On cancel the cell keeps its previous value.
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    _tmLocationCellEditor.SetValue(dlg.FileName);
                }
            }
        }
        private void _buttonPanel_ButtonClicked(Button sender, Buttons buttonType)
        {
        }

        #endregion Methods 

        /// <summary>
        /// One list row, pairing a target language with the .tmw path chosen for it.
        /// </summary>
        private class TranslationMemoryLocation
        {
            private Language _targetLanguage;
            private string _tmwFilePath;
            /// <summary>
            /// Every row starts enabled.
            /// </summary>
            private bool _enabled = true;

            public TranslationMemoryLocation(Language targetLanguage, string tmwFilePath)
            {
                _targetLanguage = targetLanguage;
                _tmwFilePath = tmwFilePath;
            }

            public Language TargetLanguage
            {
                get
                {
                    return _targetLanguage;
                }
                set
                {
                    _targetLanguage = value;
                }
            }

            /// <summary>
            /// Read-only and computed from TargetLanguage on each read, so setting a new
            /// TargetLanguage also changes the Lcid that is shown.
            /// </summary>
            public int Lcid
            {
                get
                {
                    return TargetLanguage.Lcid;
                }
            }

            public string TmwFilePath
            {
                get
                {
                    return _tmwFilePath;
                }
                set
                {
                    _tmwFilePath = value;
                }
            }

            public bool Enabled
            {
                get
                {
                    return _enabled;
                }
                set
                {
                    _enabled = value;
                }
            }
        }
    }
}
