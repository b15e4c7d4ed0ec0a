/*
 * Shows a modal dialog that lists translatable files reported from background work and offers to
 * run the translation progress calculation on them. Notify is the entry point from any thread. It
 * either posts creation of a new dialog to the main form, or marshals the file onto the dialog
 * already open, which the static _instance tracks between OnLoad and OnClosed. Files collect in
 * _files, and an array snapshot of them feeds the file list; OK hands the same snapshot to
 * CalculateTranslationProgressWizard. The "don't prompt" checkbox stores the user's choice under
 * one user-settings key, which Mode reads back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;
using System.Drawing;
using Garletor.ProjectApi.Settings;
using Garletor.Desktop.Studio.Common;

namespace Garletor.Desktop.Studio.Common
{
    public class CalculateTranslationProgressNotificationDialog : Form
    {
        /// <summary>
        /// Manual is what Mode reports when nothing is saved. When the checkbox is ticked, the
        /// button handler stores Automatic for OK and Never for any other button.
        /// </summary>
        public enum CalculationMode
        {
            Manual,
            Automatic,
            Never
        }

        /// <summary>
        /// Used by both the Mode property and the button handler, so both read and write the same
        /// user setting.
        /// </summary>
        public const string CALCULATETRANSLATIONPROGRESSMODE_KEY = "CalculateTranslationProgressPrompt";
        private System.ComponentModel.IContainer components;
        private Garletor.Desktop.Common.ButtonPanel _buttonPanel;
        private FileListControl _fileListControl;
        private System.Windows.Forms.Label _questionLabel;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.PictureBox _pictureBox;
        private System.Windows.Forms.CheckBox _checkBoxDontPrompt;
        /// <summary>
        /// Non-null only while a dialog is loaded and not yet closed; Notify uses it to choose
        /// between opening a new dialog and adding the file to the open one.
        /// </summary>
        private static CalculateTranslationProgressNotificationDialog _instance;
        private List<ITranslatableFile> _files;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Releases the bitmap that Init made from the system information icon; components does
            // not hold it.
            _pictureBox.Image.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalculateTranslationProgressNotificationDialog));
            this._buttonPanel = new Garletor.Desktop.Common.ButtonPanel();
            this._fileListControl = new FileListControl();
            this._questionLabel = new System.Windows.Forms.Label();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._pictureBox = new System.Windows.Forms.PictureBox();
            this._checkBoxDontPrompt = new System.Windows.Forms.CheckBox();
            this._tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
            this.SuspendLayout();
            // _buttonPanel
            this._buttonPanel.ButtonHeight = 23;
            this._buttonPanel.ButtonMargin = 8;
            this._buttonPanel.ButtonRightMargin = 8;
            this._buttonPanel.Buttons = Garletor.Desktop.Common.Buttons.OK | Garletor.Desktop.Common.Buttons.Cancel;
            this._buttonPanel.ButtonTopMargin = 8;
            this._buttonPanel.ButtonWidth = 75;
            resources.ApplyResources(this._buttonPanel, "_buttonPanel");
            this._buttonPanel.Name = "_buttonPanel";
            this._buttonPanel.ButtonClicked += new Garletor.Desktop.Common.ButtonClickEventHandler(this._buttonPanel_ButtonClicked);
            // _fileListControl
            resources.ApplyResources(this._fileListControl, "_fileListControl");
            this._fileListControl.CacheFiles = true;
            this._fileListControl.CanEditFileTypeInformation = false;
            this._tableLayoutPanel.SetColumnSpan(this._fileListControl, 2);
            this._fileListControl.GroupAuxiliaryFiles = true;
            this._fileListControl.Name = "_fileListControl";
            this._fileListControl.ProjectFiles = new IProjectFile[0];
            this._fileListControl.TaskFiles = new ITaskFile[0];
            this._fileListControl.UniqueName = null;
            // _questionLabel
            resources.ApplyResources(this._questionLabel, "_questionLabel");
            this._questionLabel.Name = "_questionLabel";
            // _tableLayoutPanel
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._fileListControl, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._questionLabel, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._pictureBox, 0, 0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // _pictureBox
            resources.ApplyResources(this._pictureBox, "_pictureBox");
            this._pictureBox.Name = "_pictureBox";
            this._pictureBox.TabStop = false;
            // _checkBoxDontPrompt
            resources.ApplyResources(this._checkBoxDontPrompt, "_checkBoxDontPrompt");
            this._checkBoxDontPrompt.Name = "_checkBoxDontPrompt";
            this._checkBoxDontPrompt.UseVisualStyleBackColor = true;
            // CalculateTranslationProgressNotificationDialog
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._checkBoxDontPrompt);
            this.Controls.Add(this._tableLayoutPanel);
            this.Controls.Add(this._buttonPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalculateTranslationProgressNotificationDialog";
            this._tableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// What to do about previously not translated files when the assync update has finished.
        /// </summary>
        public static CalculationMode Mode
        {
            set
            {
                UserSettings.Set(CalculateTranslationProgressNotificationDialog.CALCULATETRANSLATIONPROGRESSMODE_KEY, value);
            }
            get
            {
                // The stored object is cast straight to CalculationMode; a missing setting yields
                // Manual.
                object savedSetting = UserSettings.Get(CalculateTranslationProgressNotificationDialog.CALCULATETRANSLATIONPROGRESSMODE_KEY);
                if (savedSetting != null)
                {
                    return (CalculationMode)savedSetting;
                }
                return CalculationMode.Manual;
            }
        }

        /// <summary>
        /// Notify user of files not previously translated using assynch function.
        /// </summary>
        /// <param name="translatableFile"></param>
        public static void Notify(ITranslatableFile translatableFile)
        {
            if (_instance == null)
            {
                // BeginInvoke takes a parameterless ThreadStart, so the worker carries the file
                // into ShowDialog. The call returns at once, and the dialog is built later on the
                // main form's thread.
                ShowDialogWorker worker = new ShowDialogWorker(translatableFile);
                AppUtil.MainForm.BeginInvoke(new System.Threading.ThreadStart(worker.ShowDialog));
            }
            else
            {
                // AddFile updates the list control, so it runs on the dialog's own thread rather
                // than on the caller's thread.
                _instance.BeginInvoke(new Action<ITranslatableFile>(_instance.AddFile), translatableFile);
            }
        }

        private class ShowDialogWorker
        {
            private ITranslatableFile _tf;
            public ShowDialogWorker(ITranslatableFile tf)
            {
                _tf = tf;
            }
            public void ShowDialog()
            {
                CalculateTranslationProgressNotificationDialog dlg = new CalculateTranslationProgressNotificationDialog();
                dlg.AddFile(_tf);
                // Blocks until the user closes the dialog. OnLoad registers the instance during
                // this call, so later Notify calls add their files to this dialog.
                dlg.ShowDialog(AppUtil.MainForm);
            }
        }

        public CalculateTranslationProgressNotificationDialog()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            // The designer's columns are removed and the listed ones re-added, so the order given
            // to AddRange is the display order.
            _fileListControl.List.Columns.Clear();
            _fileListControl.LcidColumn.DefaultCellRenderer.ShowText = false;
            _fileListControl.LcidColumn.Width = 30;
            _fileListControl.StatusColumn.Editable = true;
            _fileListControl.List.EditAction = EditAction.None;

            _fileListControl.List.Columns.AddRange(new DataListColumn[]
            {
                _fileListControl.ActualNameColumn,
                _fileListControl.UntranslatedWordCountColumn,
                _fileListControl.WordCountColumn,
                _fileListControl.StatusColumn,
                _fileListControl.TargetFileStatusColumn,
                _fileListControl.DueDateColumn,
                _fileListControl.LcidColumn,
                _fileListControl.PathColumn,
                _fileListControl.SizeColumn,
                _fileListControl.TypeColumn,
                _fileListControl.FilterDefinitionColumn,
                _fileListControl.NameColumn
            });
            this.Icon = AppUtil.ApplicationIcon;
            _pictureBox.Image = Util.IconToBitmap(SystemIcons.Information, 32, 32);
            _files = new List<ITranslatableFile>();
            // Starts the control on an empty array, so the list shows no rows until AddFile runs.
            _fileListControl.ProjectFiles = _files.ToArray();
        }

        public void AddFile(ITranslatableFile translatableFile)
        {
            _files.Add(translatableFile);
            // The control gets a fresh array each time, not the list itself. There is no duplicate
            // check, so a file reported twice appears twice.
            _fileListControl.ProjectFiles = _files.ToArray();
        }

        protected override void OnLoad(EventArgs e)
        {
            _instance = this;
            base.OnLoad(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            _instance = null;
            base.OnClosed(e);
        }

        /// <summary>
        /// Example: with the checkbox ticked, OK saves Automatic and opens the wizard on every
        /// collected file, while Cancel saves Never and opens nothing. With it unticked, nothing is
        /// saved and only OK opens the wizard.
        /// </summary>
        private void _buttonPanel_ButtonClicked(Button sender, Buttons buttonType)
        {
            if (_checkBoxDontPrompt.Checked)
            {
                CalculationMode mode = buttonType == Buttons.OK ? CalculationMode.Automatic : CalculationMode.Never;
                UserSettings.Set(CALCULATETRANSLATIONPROGRESSMODE_KEY, mode);
            }

            if (buttonType == Buttons.OK)
            {
                using (CalculateTranslationProgressWizard dlg = new CalculateTranslationProgressWizard())
                {
                    dlg.TranslatableFiles = _files.ToArray();
                    dlg.Mode = CreateProjectPackageWizardMode.FileSelection;
                    dlg.CreateReport = false;
                    dlg.ShowDialog(this);
                }
            }
        }
    }
}
