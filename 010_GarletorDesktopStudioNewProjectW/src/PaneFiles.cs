/*
 * Implements the new-project wizard page where the user builds the project's source-language file
 * list inside a folder tree. Each time the page is shown, it builds a fresh ProjectFileData over
 * the wizard's project, copies over the folders from the previous one and hands it to the file
 * explorer control. The explorer's selected folder and files then drive the add, remove and
 * change-type buttons. Files arrive through the add menu or by drag and drop, and a nested
 * cancelable task adds them under a progress dialog, with its error callbacks marshalled to the UI
 * thread through Invoke. After each change the folder labels are recomputed as recursive file
 * counts, and Next checks for translatable files, their file type information and files with no
 * role.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Garletor.Desktop.Common;
using Garletor.Desktop.Studio;
using Garletor.Desktop.Studio.Common;
using Garletor.Desktop.Studio.NewProjectWizard;
using Garletor.Desktop.Studio.NewProjectWizard.dialogs;

using Garletor.Filters;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.NewProjectWizard
{
    /// <summary>
    /// IWizardPane, task pane part of the sdlproject wizard.
    /// files to be translated
    /// (And)/Or corresponding translations exist
    /// implemented as a new-style pane
    /// </summary>
    internal class PaneFiles : WizardInteriorPage, IWizardPane
    {
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;

        /// Button to create folders.
        private System.Windows.Forms.Button _buttonFolderAdd;
        /// Button to delete folders.
        private System.Windows.Forms.Button _buttonFolderRemove;
        /// Button to add project files.
        private System.Windows.Forms.Button _buttonFilesAdd;
        /// Button to remove project files.
        private System.Windows.Forms.Button _buttonFilesRemove;
        /// Button to change project file type and role.
        private System.Windows.Forms.Button _buttonFileTypeChange;
        /// <summary>
        /// Shows the folder tree and file list of _filedata. Its SelectedFolder is the target for
        /// every add and folder operation, and its SelectedFiles are what remove and change-type
        /// act on.
        /// </summary>
        private FileExplorerControl _fileExplorerControl;

        private ContextMenuStrip _contextMenuStripAdd;
        private System.ComponentModel.IContainer components;
        private ToolStripMenuItem _filesToolStripMenuItem;
        private ToolStripMenuItem _folderToolStripMenuItem;
        private IApplication _app;
        /// <summary>
        /// The wizard's project, read in OnShow; it stays null until the page is first shown, and a
        /// null value makes ValidateNext refuse and summaryItems return an empty list.
        /// </summary>
        private IProject _prj;
        private System.Windows.Forms.Button _optionsButton;
        /// <summary>
        /// Rebuilt on every OnShow and shared by all the button, menu and drag-drop handlers; it is
        /// null whenever the wizard has no project.
        /// </summary>
        private ProjectFileData _filedata;

        /// Contructs the page.
        public PaneFiles(Wizard w, IApplication app)
            : base(w)
        {
            // Later code casts Wizard to NewProjectWizard for Project, Cancel and the static
            // helpers, so any other wizard type is rejected here instead of failing on first use.
            if (!(w is NewProjectWizard))
                throw new ArgumentException();

            _app = app;
            _prj = null;
            _filedata = null;

            // Must run before the column and event setup below, because it creates
            // _fileExplorerControl and the buttons; it places the explorer across six columns of
            // the first row, puts the six buttons in the row beneath it and wires their click
            // handlers.
            InitializeComponent();

            Title = StringResources.PaneFiles_Title;
            SubTitle = StringResources.PaneFiles_Subtitle;


            // Sets up the controls for the initial page display.

            _fileExplorerControl.FileListControl.List.Columns.Clear();
            // The list shows five columns in this order: actual name, size, type, role and filter
            // definition.
            _fileExplorerControl.FileListControl.List.Columns.AddRange(new DataListColumn[] {
                _fileExplorerControl.FileListControl.ActualNameColumn,
                _fileExplorerControl.FileListControl.SizeColumn,
                _fileExplorerControl.FileListControl.TypeColumn,
                _fileExplorerControl.FileListControl.RoleColumn,
                _fileExplorerControl.FileListControl.FilterDefinitionColumn
             });

            // Both the list and the tree accept Windows file drops; either drop path ends in
            // AddFiles, which adds into the currently selected folder.
            _fileExplorerControl.FileListControl.AllowDrop = true;
            _fileExplorerControl.FileListControl.DragEnter += new DragEventHandler(_fileListControl_DragEnter);
            _fileExplorerControl.FileListControl.DragDrop += new DragEventHandler(_fileListControl_DragDrop);
            // Pressing Delete in the file list removes the selected files through the same handler
            // as the Remove Files button.
            _fileExplorerControl.FileListControl.List.Body.KeyUp += new KeyEventHandler(_fileListControl_KeyPressed);

            _fileExplorerControl.FolderTreeControl.AllowDrop = true;
            _fileExplorerControl.FolderTreeControl.DragEnter += new DragEventHandler(_folderTreeControl_DragEnter);
            _fileExplorerControl.FolderTreeControl.DragDrop += new DragEventHandler(_folderTreeControl_DragDrop);
            _fileExplorerControl.FolderTreeControl.DragOver += new DragEventHandler(_folderTreeControl_DragOver);
            // Pressing Delete in the folder tree runs the Remove Folder handler, which leaves the
            // root folder in place.
            _fileExplorerControl.FolderTreeControl.KeyUp += new KeyEventHandler(_folderTreeControl_KeyPressed);

            // Running both selection handlers by hand sets the initial enabled state of the
            // buttons before the explorer raises any selection event.
            fileExplorerControl_SelectedFolderChanged(null, null);
            fileExplorerControl_SelectedFilesChanged(null, null);
        }

        /// <summary>
        /// Called when control is switched to this pane.
        /// </summary>
        public override void OnShow()
        {
            base.OnShow();

            // Record the file data object and init the file explorer control
            _prj = ((NewProjectWizard)Wizard).Project;
            // With no project there is nothing to edit, so _filedata is cleared and the explorer
            // is given null.
            if (_prj != null)
            {
                // A new ProjectFileData is created on every show, so the folder tree reflects the
                // project's current source-language files each time the user comes back to this
                // page.
                _filedata = new ProjectFileData(_prj, _prj.SourceLanguage, false);

                // Copy over any existing folders
                if (_fileExplorerControl.FileData != null)
                {
                    // The old data is still attached to the explorer at this point, so its folder
                    // layout can be copied into the new data; doing it after the assignment below
                    // would lose folders the user created earlier. Only the first root folder of
                    // each is used.
                    CopyFolderStructure(_filedata.GetRootFolders()[0], _fileExplorerControl.FileData.GetRootFolders()[0]);
                }
            }
            else
            {
                _filedata = null;
            }

            _fileExplorerControl.FileData = _filedata;

            // Folder labels are refreshed only when there is data, since the count walk starts
            // from _filedata's first root folder.
            if (_filedata != null)
                UpdateFolderFileCount();
            _fileExplorerControl.Select();
        }

        public override bool CanBack()
        {
            return true;
        }

        public override bool ValidateBack()
        {
            return true;
        }

        public override bool ValidateNext()
        {
            // Without a project, Next is refused outright and no messages are shown.
            if (_prj == null)
                return false;

            ArrayList errors = new ArrayList();

            // If there are no translatable files...
            ITranslatableFile[] transFiles = _prj.GetTranslatableFiles(_prj.SourceLanguage);
            // The first check is that the project holds at least one translatable file in the
            // source language.
            if (transFiles.Length == 0)
                errors.Add(StringResources.PaneFiles_NextErr_NoFiles);

            // If any of the translatable files don't have filters...

            foreach (ITranslatableFile transFile in transFiles)
            {
                // The break keeps this to one message however many translatable files lack type
                // information.
                if (transFile.FileTypeInformation == null)
                {
                    errors.Add(StringResources.PaneFiles_NextErr_TransFilesNoFilter);
                    break;
                }
            }

            // If there are unknown files, we may need to know what they are
            // before continuing.

            foreach (IProjectFile projectFile in _prj.GetProjectFiles(_prj.SourceLanguage))
            {
                // Files whose role is still None need a type and role chosen (via Change File
                // Type) before moving on; again only one message is added.
                if (projectFile.FileRole == FileRole.None)
                {
                    errors.Add(StringResources.PaneFiles_NextErr_UnknownFiles);
                    break;
                }
            }

            // All collected messages go to the wizard's shared error display, and its result
            // decides whether Next proceeds; an empty list is passed when every check passes.
            return NewProjectWizard.showErrorsAndWarnings(this, errors, null);
        }

        public override bool CanFinish()
        {
            // The wizard cannot finish from this page; the user has to move forward with Next.
            return false;
        }

        public override bool ValidateFinish()
        {
            return false;
        }

        public override bool CanCancel()
        {
            return true;
        }

        public override void Cancel()
        {
            ((NewProjectWizard)Wizard).Cancel(true);
        }

        /// <summary>
        /// Shows help when requested.
        /// </summary>
        public override void Help()
        {
            Garletor.Desktop.Common.Help.ShowHelp(this, Garletor.Desktop.Studio.Common.Help.HIDD_ADDING_PROJECT_FILES);
        }

        /// <summary>
        /// Supplies this page's lines for the wizard summary: one line with the number of
        /// translatable source-language files, or an empty list when there is no project.
        /// </summary>
        public ICollection summaryItems
        {
            get
            {
                ArrayList items = new ArrayList();

                if (_prj == null)
                    return items;

                items.Add(string.Format(StringResources.PaneFiles_Summary_FileCount, _prj.GetTranslatableFiles(_prj.SourceLanguage).Length));

                return items;
            }
        }

        /// <summary>
        /// UI generated by the Visual Studio .Net designer.
        /// <see cref="WizardInteriorPage"/>
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PaneFiles));
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._buttonFolderAdd = new System.Windows.Forms.Button();
            this._buttonFolderRemove = new System.Windows.Forms.Button();
            this._buttonFilesAdd = new System.Windows.Forms.Button();
            this._buttonFilesRemove = new System.Windows.Forms.Button();
            this._buttonFileTypeChange = new System.Windows.Forms.Button();
            this._fileExplorerControl = new Garletor.Desktop.Studio.Common.FileExplorerControl();
            this._contextMenuStripAdd = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._filesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._folderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._optionsButton = new System.Windows.Forms.Button();
            this._bodyPanel.SuspendLayout();
            this._tableLayoutPanel.SuspendLayout();
            this._contextMenuStripAdd.SuspendLayout();
            this.SuspendLayout();
            // 
            // _bodyPanel
            // 
            this._bodyPanel.Controls.Add(this._tableLayoutPanel);
            resources.ApplyResources(this._bodyPanel, "_bodyPanel");
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._buttonFolderAdd, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._buttonFolderRemove, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._fileExplorerControl, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._buttonFilesAdd, 2, 1);
            this._tableLayoutPanel.Controls.Add(this._buttonFilesRemove, 3, 1);
            this._tableLayoutPanel.Controls.Add(this._buttonFileTypeChange, 4, 1);
            this._tableLayoutPanel.Controls.Add(this._optionsButton, 5, 1);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _buttonFolderAdd
            // 
            resources.ApplyResources(this._buttonFolderAdd, "_buttonFolderAdd");
            this._buttonFolderAdd.Name = "_buttonFolderAdd";
            this._buttonFolderAdd.UseVisualStyleBackColor = true;
            this._buttonFolderAdd.Click += new System.EventHandler(this.buttonFolderAdd_Click);
            // 
            // _buttonFolderRemove
            // 
            resources.ApplyResources(this._buttonFolderRemove, "_buttonFolderRemove");
            this._buttonFolderRemove.Name = "_buttonFolderRemove";
            this._buttonFolderRemove.UseVisualStyleBackColor = true;
            this._buttonFolderRemove.Click += new System.EventHandler(this.buttonFolderRemove_Click);
            // 
            // _buttonFilesAdd
            // 
            resources.ApplyResources(this._buttonFilesAdd, "_buttonFilesAdd");
            this._buttonFilesAdd.Image = global::Garletor.Desktop.Studio.NewProjectWizard.ImageResources.RightArrow;
            this._buttonFilesAdd.Name = "_buttonFilesAdd";
            this._buttonFilesAdd.UseVisualStyleBackColor = true;
            this._buttonFilesAdd.Click += new System.EventHandler(this.buttonFilesAdd_Click);
            // 
            // _buttonFilesRemove
            // 
            resources.ApplyResources(this._buttonFilesRemove, "_buttonFilesRemove");
            this._buttonFilesRemove.Name = "_buttonFilesRemove";
            this._buttonFilesRemove.UseVisualStyleBackColor = true;
            this._buttonFilesRemove.Click += new System.EventHandler(this.buttonFilesRemove_Click);
            // 
            // _buttonFileTypeChange
            // 
            resources.ApplyResources(this._buttonFileTypeChange, "_buttonFileTypeChange");
            this._buttonFileTypeChange.Name = "_buttonFileTypeChange";
            this._buttonFileTypeChange.UseVisualStyleBackColor = true;
            this._buttonFileTypeChange.Click += new System.EventHandler(this.buttonFileTypeChange_Click);
            // 
            // _fileExplorerControl
            // 
            this._fileExplorerControl.AllDescendants = false;
            resources.ApplyResources(this._fileExplorerControl, "_fileExplorerControl");
            this._tableLayoutPanel.SetColumnSpan(this._fileExplorerControl, 6);
            this._fileExplorerControl.FileData = null;
            this._fileExplorerControl.FileListContextMenuStrip = null;
            this._fileExplorerControl.GroupAuxiliaryFiles = true;
            this._fileExplorerControl.Name = "_fileExplorerControl";
            this._fileExplorerControl.OnlyShowTranslatableFiles = false;
            this._fileExplorerControl.ShowFileProperties = false;
            this._fileExplorerControl.UniqueName = null;
            this._fileExplorerControl.SelectedFilesChanged += new System.EventHandler(this.fileExplorerControl_SelectedFilesChanged);
            this._fileExplorerControl.SelectedFolderChanged += new System.EventHandler(this.fileExplorerControl_SelectedFolderChanged);
            // 
            // _contextMenuStripAdd
            // 
            this._contextMenuStripAdd.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._filesToolStripMenuItem,
            this._folderToolStripMenuItem});
            this._contextMenuStripAdd.Name = "contextMenuStrip1";
            resources.ApplyResources(this._contextMenuStripAdd, "_contextMenuStripAdd");
            // 
            // _filesToolStripMenuItem
            // 
            this._filesToolStripMenuItem.Name = "_filesToolStripMenuItem";
            resources.ApplyResources(this._filesToolStripMenuItem, "_filesToolStripMenuItem");
            this._filesToolStripMenuItem.Click += new System.EventHandler(this._ToolStripMenuItemAddFiles_Click);
            // 
            // _folderToolStripMenuItem
            // 
            this._folderToolStripMenuItem.Name = "_folderToolStripMenuItem";
            resources.ApplyResources(this._folderToolStripMenuItem, "_folderToolStripMenuItem");
            this._folderToolStripMenuItem.Click += new System.EventHandler(this._ToolStripMenuItemAddFolder_Click);
            // 
            // _optionsButton
            // 
            resources.ApplyResources(this._optionsButton, "_optionsButton");
            this._optionsButton.Name = "_optionsButton";
            this._optionsButton.UseVisualStyleBackColor = true;
            this._optionsButton.Click += new System.EventHandler(this._optionsButton_Click);
            // 
            // PaneFiles
            // 
            this.Image = global::Garletor.Desktop.Studio.NewProjectWizard.ImageResources.New_Project;
            this.Name = "PaneFiles";
            this.Controls.SetChildIndex(this._bodyPanel, 0);
            this._bodyPanel.ResumeLayout(false);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this._contextMenuStripAdd.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Copies the structure of one folder to another.
        /// </summary>
        /// <param name="dest">The destination folders.</param>
        /// <param name="src">The source folder.</param>
        private static void CopyFolderStructure(Folder dest, Folder src)
        {
            // Copies only folders, never files, walking the source tree depth first. For example,
            // if src holds A\B and dest already holds A, the existing A is reused and only B is
            // created under it.
            Folder subd;
            bool dummy;

            foreach (Folder d in src.GetFolders())
            {
                // A subfolder with the same name is reused, so copying into a tree that already
                // has some of the folders does not create duplicates.
                subd = dest.SubFolder(d.Name);
                if (subd == null)
                {
                    // The out flag from AddFolder is not needed here and is ignored.
                    subd = Folder.AddFolder(null, dest.Root, dest, d.Name, out dummy);
                }

                CopyFolderStructure(subd, d);
            }
        }

		/// <summary>
		/// Updates the file count per folder.
		/// </summary>
        /// <param name="folder">The folder to update.</param>
        /// <param name="count">Container to accumulate the new file count.</param>
        /// <returns>true if any folder has changed.</returns>
        private bool UpdateFolderFileCount(Folder folder, ref int count)
        {
            // Each folder's label becomes "(n)", where n counts the files in the folder and in all
            // folders below it. For example, a root with 2 files, a child A with 3 files and A's
            // child B with 1 file gives B "(1)", A "(4)" and root "(6)".
            bool changed = false;
            int fcount = 0;

            foreach (Folder f in folder.GetFolders())
            {
                // Each child adds its own recursive total into fcount, and its changed flag is
                // OR-ed in, so a change anywhere below marks the whole walk as changed.
                changed |= UpdateFolderFileCount(f, ref fcount);
            }

            fcount += folder.GetFiles().Count;

            string strCount = String.Format("({0})", fcount);

            // The label is written only when the text differs, so the tree is refreshed only when
            // some count really moved.
            if (folder.LabelText != strCount)
            {
                folder.LabelText = strCount;
                changed = true;
            }

            // Passes this folder's recursive total up to the caller's accumulator.
            count += fcount;

            return changed;
        }

		/// <summary>
		/// Updates the file count per folder.
		/// </summary>
        /// <returns>true if any folder has changed.</returns>
        private bool UpdateFolderFileCount()
        {
            // The grand total is not needed here; only the labels and the changed flag matter.
            int dummy = 0;

            bool changed = UpdateFolderFileCount(_filedata.GetRootFolders()[0], ref dummy);

            // The tree is redrawn only when at least one label changed, so the new counts become
            // visible without repainting on every call.
            if (changed)
                _fileExplorerControl.FolderTreeControl.Refresh();

            return changed;
        }

#region Event handlers

        /// <summary>
        /// Called when the "Add Folder" button is clicked.
        /// </summary>
        /// <param name="sender">Object that generated the event.</param>
        /// <param name="e">Event parameters</param>
        private void buttonFolderAdd_Click(object sender, System.EventArgs e)
        {
            string foldername;

            using (GetText dlg = new GetText(
                       StringResources.PaneFiles_NewFolder_Title,
                       StringResources.PaneFiles_NewFolder_Description,
                       "",
                       false,
                       Garletor.Desktop.Studio.Common.Help.HIDD_ADDING_PROJECT_FILES,
                        Wizard.Icon))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                // Leading and trailing spaces are dropped, so "  Docs  " becomes "Docs".
                foldername = dlg.Input.Trim();
            }

            // Empty names and names with characters that are invalid in file names, such as a
            // colon, are refused before anything is created.
            if (foldername.Length == 0 || foldername.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
            {
                MessageHelper.ShowError(
                    this,
                    StringResources.PaneFiles_NewFolder_Err_InvalidName);
                return;
            }
            
            // Duplicate names under the selected folder are refused with their own message.
            if (_fileExplorerControl.SelectedFolder.SubFolderExists(foldername))
            {
                MessageHelper.ShowError(
                    this,
                    StringResources.PaneFiles_NewFolder_Err_Exists);
                return;
            }

            try
            {
                _filedata.AddFolder(_fileExplorerControl.SelectedFolder, foldername);
            }
            catch (Exception ex)
            {
                AppUtil.HandleException(this, ex);
            }

            // Recounts even when AddFolder threw, so the labels always match the current tree.
            UpdateFolderFileCount();
        }

		/// <summary>
		/// Called when the "Remove Folder" button is clicked.
		/// </summary>
		/// <param name="sender">Object that generated the event.</param>
		/// <param name="e">Event parameters</param>
        private void buttonFolderRemove_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The root folder has no parent and is never removed; this mirrors the enabled
                // rule for the Remove Folder button and also covers the Delete key path.
                if (_fileExplorerControl.SelectedFolder.Parent != null)
                    _filedata.RemoveFolder(_fileExplorerControl.SelectedFolder);
            }
            catch (Exception ex)
            {
                AppUtil.HandleException(this, ex);
            }

            UpdateFolderFileCount();
        }

        /// <summary>
        /// Called when the "Add Files" popup is clicked.
        /// </summary>
        /// <param name="sender">Object that generated the event.</param>
        /// <param name="e">Event parameters</param>
        private void buttonFilesAdd_Click(object sender, System.EventArgs e)
        {
            // Opens the add menu at the button's right edge, level with its top, offering either
            // files or a whole folder.
            _contextMenuStripAdd.Show(_buttonFilesAdd, _buttonFilesAdd.Width, 0);
        }

        /// <summary>
        /// Call only from the UI thread
        /// </summary>
        /// <param name="path"></param>
        private void AddFiles(string path)
        {
            AddFiles(new string[] { path });
        }

        /// <summary>
        /// Call only from the UI thread
        /// </summary>
        /// <param name="paths"></param>
        private void AddFiles(ICollection<string> paths)
        {
            try
            {
                // The target folder is captured now, so the adder keeps writing into the folder
                // that was selected when the add started.
                asyncFileAdder adder = new asyncFileAdder(_filedata, _fileExplorerControl.SelectedFolder, paths);
                adder.ScanTaskFailed += new Garletor.Desktop.Studio.Common.ScanTaskFailedEventHandler(OnScanTaskFailed);
                adder.ErrorAddingFile += new Garletor.Desktop.Studio.Common.ErrorAddingFileEventHandler(OnErrorAddingFile);

                using (ShowProgress dlg = new ShowProgress(
                        adder,
                        StringResources.PaneFiles_Progress_Title,
                        StringResources.PaneFiles_Progress_Description))
                {
                    // The progress dialog runs the adder's Start and stays modal until it ends,
                    // whether it finishes or is cancelled.
                    dlg.ShowDialog(this);

                    // After a cancel, the adder has already cleared BadFiles, so only a completed
                    // run lists the rejected paths, joined with ", ".
                    if (!adder.Cancelled && adder.BadFiles.Count > 0)
                    {
                        MessageHelper.ShowError(String.Format(
                            StringResources.PaneFiles_AddErr_FilesExist,
                            String.Join(", ", adder.BadFiles.ToArray())));
                    }
                }
            }
            catch (Exception ex)
            {
                AppUtil.HandleException(this, ex);
            }

            // Recounts after every attempt, including a failed or cancelled one, since some files
            // may have been added before the run stopped.
            UpdateFolderFileCount();
        }

        private void OnScanTaskFailed(ProjectApi.IAutomaticTask scanTask)
        {
            // Control.Invoke runs the results dialog synchronously on the thread that owns the
            // default owner form, so this handler also works when the adder raises it from the
            // thread that runs Start.
            AppUtil.DefaultOwnerForm.Invoke(
                new Garletor.Desktop.Studio.Common.ScanTaskFailedEventHandler(OnScanTaskFailedImpl),
                new object[] { scanTask });
        }

        private void OnScanTaskFailedImpl(ProjectApi.IAutomaticTask scanTask)
        {
            using (AutomaticTaskResultsDialog dlg = new AutomaticTaskResultsDialog())
            {
                dlg.Task = scanTask;
                dlg.ShowDialog(AppUtil.DefaultOwnerForm);
            }
        }

        /// <summary>
        /// Builds a three-part message separated by blank lines: the failing file, the error text,
        /// and the OK/Cancel prompt.
        /// </summary>
        private void OnErrorAddingFile(string file, System.Exception ex, ref bool cancel)
        {
            string exceptionMessage = ex.Message;
            // An over-long path gets a localized explanation in place of the raw exception
            // message.
            if (ex is System.IO.PathTooLongException)
                exceptionMessage = StringResources.PaneFiles_ErrorAddingFile_PathTooLong;

            string errorMessage = String.Format(
                "{0}\r\n\r\n{1}\r\n\r\n{2}",
                String.Format(StringResources.PaneFiles_ErrorAddingFile, file),
                exceptionMessage,
                StringResources.PaneFiles_ErrorAddingFile_ClickOK);
            // The dialog runs on the owner form's thread through Invoke; OnErrorAddingFileImpl
            // returns true unless the user picks Cancel, so Cancel sets cancel to true and OK lets
            // the add continue.
            cancel = !(bool)AppUtil.DefaultOwnerForm.Invoke(
                new CancelErrorMessageEventHandler(OnErrorAddingFileImpl),
                new object[] { errorMessage });
        }

        private delegate bool CancelErrorMessageEventHandler(string errorMessage);

        private bool OnErrorAddingFileImpl(string errorMessage)
        {
            return (MessageHelper.ShowOkCancelError(AppUtil.DefaultOwnerForm, errorMessage) != DialogResult.Cancel);
        }

        /// <summary>
        /// Called when the "Add Files" popup, Add Files sub-menu is clicked.
        /// </summary>
        /// <param name="sender">Object that generated the event.</param>
        /// <param name="e">Event parameters</param>
        private void _ToolStripMenuItemAddFiles_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Multiselect = true;
                // Only the all-files filter is offered, so any file can be picked; its type is
                // decided when the file is added.
                dlg.Filter = String.Join("|", new string[] { FileTypes.AllFilesFilter });
                dlg.InitialDirectory = NewProjectWizard.GetLastFolder(NewProjectWizard.SETTING_LASTFOLDER_SOURCEFILES);

                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;

                // Records the first selected file's path under the source-files setting, which
                // GetLastFolder reads for InitialDirectory the next time the dialog opens.
                NewProjectWizard.SetLastFolder(NewProjectWizard.SETTING_LASTFOLDER_SOURCEFILES, dlg.FileName);

                AddFiles(dlg.FileNames);
            }
        }

        /// <summary>
        /// Called when the "Add Files" popup, Add Folder sub-menu is clicked.
        /// </summary>
        /// <param name="sender">Object that generated the event.</param>
        /// <param name="e">Event parameters</param>
        private void _ToolStripMenuItemAddFolder_Click(object sender, EventArgs e)
        {
            // A null result means the folder browser was dismissed without a choice.
            string folder = Util.ShowFolderBrowserDialog(this, StringResources.PaneFiles_AddFolder_Description, NewProjectWizard.GetLastFolder(NewProjectWizard.SETTING_LASTFOLDER_SOURCEFILES));

            if (folder == null)
                return;

            // A match at index 0 means the project's local data folder path starts with the chosen
            // folder. For example, choosing C:\Work when the data folder is C:\Work\Proj is
            // refused, because the scan would pick up the project's own data.
            if (_prj.LocalDataFolder.IndexOf(folder) == 0)
            {
                MessageHelper.ShowError(this, StringResources.PaneFiles_AddErr_FolderContainsTarget);
                return;
            }

            NewProjectWizard.SetLastFolder(NewProjectWizard.SETTING_LASTFOLDER_SOURCEFILES, folder);

            AddFiles(folder);
        }

        void b_SelChanged(object sender, FolderSelChangedEventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("test");
        }

        /// <summary>
        /// Called when the "Remove Files" button is clicked.
        /// </summary>
        /// <param name="sender">Object that generated the event.</param>
        /// <param name="e">Event parameters</param>
        private void buttonFilesRemove_Click(object sender, System.EventArgs e)
        {
            try
            {
                _filedata.RemoveFiles(_fileExplorerControl.SelectedFiles, false);
            }
            catch (Exception ex)
            {
                AppUtil.HandleException(this, ex);
            }

            UpdateFolderFileCount();
        }

        /// <summary>
        /// Called when the "Change File Type" button is clicked.
        /// </summary>
        /// <param name="sender">Object that generated the event.</param>
        /// <param name="e">Event parameters</param>
        private void buttonFileTypeChange_Click(object sender, EventArgs e)
        {
            // With nothing selected the handler returns before opening the type dialog.
            IList<IProjectFile> selected = _fileExplorerControl.SelectedFiles;
            if (selected.Count == 0)
                return;

            using (SelectFileType dlg = new SelectFileType(selected))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;

                try
                {
                    // Applies the dialog's type name, role and type information to each selected
                    // file in turn; if one call throws, the loop stops there, files changed before
                    // it keep their new type, and the exception is reported.
                    foreach (IProjectFile projectFile in _fileExplorerControl.SelectedFiles)
                    {
                        _filedata.ChangeFileType(projectFile, dlg.TypeName, dlg.Role, dlg.TypeInfo);
                    }
                }
                catch (Exception ex)
                {
                    AppUtil.HandleException(this, ex);
                }
            }
        }

		/// <summary>
		/// Called when the selected folder has changed in the view.
		/// </summary>
		/// <param name="sender">Object that generated the event.</param>
		/// <param name="e">Event parameters</param>
        private void fileExplorerControl_SelectedFolderChanged(object sender, EventArgs e)
        {
            // Adding a folder or files needs a selected folder; removing one also needs that
            // folder to have a parent, so the root can never be removed.
            Folder selectedFolder = _fileExplorerControl.SelectedFolder;

            _buttonFolderAdd.Enabled = selectedFolder != null;
            _buttonFolderRemove.Enabled = selectedFolder != null && selectedFolder.Parent != null;
         
            _buttonFilesAdd.Enabled = selectedFolder != null;
        }

		/// <summary>
		/// Called when the selected file(s) in the view have changed.
		/// </summary>
		/// <param name="sender">Object that generated the event.</param>
		/// <param name="e">Event parameters</param>
        private void fileExplorerControl_SelectedFilesChanged(object sender, EventArgs e)
        {
            IProjectFile[] selectedFiles = _fileExplorerControl.SelectedFiles;
            
            // Remove and Change File Type are enabled only while at least one file is selected.
            _buttonFilesRemove.Enabled = (selectedFiles != null && selectedFiles.Length > 0);
            _buttonFileTypeChange.Enabled = (selectedFiles != null && selectedFiles.Length > 0);
        }

        private void _fileListControl_DragEnter(object sender, DragEventArgs e)
        {
            // Only Windows file drops are accepted, shown as a copy; any other data shows the
            // no-drop cursor.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        private void _fileListControl_DragDrop(object sender, DragEventArgs e)
        {
            // Dropped paths may be files or folders; the adder sorts them and adds them to the
            // selected folder.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                AddFiles(e.Data.GetData(DataFormats.FileDrop) as string[]);
        }

        private void _fileListControl_KeyPressed(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                this.buttonFilesRemove_Click(sender, EventArgs.Empty);
                e.Handled = true;
            }
        }

        private void _folderTreeControl_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        private void _folderTreeControl_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // The drag coordinates are screen positions and are converted to tree client
                // coordinates before hit-testing.
                Point convertPoint = new Point(e.X, e.Y);
                Point targetPoint = _fileExplorerControl.FolderTreeControl.PointToClient(convertPoint);

                TreeNode targetNode = _fileExplorerControl.FolderTreeControl.GetNodeAt(targetPoint);
                if (targetNode != null)
                {
                    // Selecting the node under the cursor makes it the SelectedFolder, which
                    // AddFiles uses as the drop target; over empty tree space the drop is refused.
                    _fileExplorerControl.FolderTreeControl.SelectedNode = targetNode;
                    e.Effect = DragDropEffects.Copy;
                }
                else
                    e.Effect = DragDropEffects.None;
            }
            else
                e.Effect = DragDropEffects.None;
        }

        private void _folderTreeControl_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // The node selected during DragOver is already the selected folder, so the files
                // go where the user released them.
                AddFiles(e.Data.GetData(DataFormats.FileDrop) as string[]);
            }
        }

        private void _folderTreeControl_KeyPressed(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                this.buttonFolderRemove_Click(sender, EventArgs.Empty);
                e.Handled = true;
            }
        }

        private void _optionsButton_Click(object sender, EventArgs e)
        {
            using (FilesPageOptionsDialog dlg = new FilesPageOptionsDialog())
            {
                // The Word workflow option can be turned on only when Word is installed, and it is
                // shown unchecked otherwise.
                bool canUseWord = AppUtil.IsWordInstalled;
                dlg.UseWordWorkflow = canUseWord && ProjectUtil.UseWordWorkflow(_prj);
                dlg.CanUseWordWorkflow = canUseWord;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    bool isWord2007 = AppUtil.IsWord2007Installed;

                    // The new setting is stored on the project before the existing translatable
                    // files are re-typed to match it.
                    ProjectUtil.SetUseWordWorkflow(_prj, dlg.UseWordWorkflow);

                    ITranslatableFile[] tfiles = _prj.GetTranslatableFiles(_prj.SourceLanguage);
                    IFileTypeInformation word = null, word2007 = null;
                    IFileTypeInformation http = null, dns = null;

                    // Finds one file type per filter kind among the project's known types: the
                    // Word filter, the Tagged filter (kept as http), and the two filter
                    // definitions named Word_1_0_0_0.xml (kept as dns) and Word2007_1_0_0_0.xml.
                    // When several match one kind, the last one wins.
                    foreach (IFileTypeInformation kft in _prj.KnownFileTypes)
                    {
                        if (kft.FilterType.FilterType == FileFilterType.Filter.Word)
                        {
                            word = kft;
                        }
                        else if (kft.FilterType.FilterType == FileFilterType.Filter.Tagged)
                        {
                            http = kft;
                        }
                        else if (kft.FilterType.RequiresFilterDefinition &&
                            kft.FilterDefinition.FileName == "Word_1_0_0_0.xml")
                        {
                            dns = kft;
                        }
                        else if (kft.FilterType.RequiresFilterDefinition &&
                            kft.FilterDefinition.FileName == "Word2007_1_0_0_0.xml")
                        {
                            word2007 = kft;
                        }
                    }

                    foreach (ITranslatableFile t in tfiles)
                    {
                        // The stored file type name is converted to the FileType enum to choose
                        // the mapping below; files of other types keep their current type.
                        FileType type = (FileType)Enum.Parse(typeof(FileType), t.FileTypeName);
                        // Word files use the Word filter when the workflow is on and the dns type
                        // when it is off. Word 2007 files use the Word filter only when the
                        // workflow is on and Word 2007 is installed, and the word2007 type
                        // otherwise.
                        if (type == FileType.Word)
                            _filedata.ChangeFileType(t, t.FileTypeName, t.FileRole, (dlg.UseWordWorkflow) ? word : dns);
                        else if (type == FileType.Word2007)
                            _filedata.ChangeFileType(t, t.FileTypeName, t.FileRole, (dlg.UseWordWorkflow && isWord2007) ? word : word2007);
                        else if (type == FileType.Xml ||
                            type == FileType.Jscript ||
                            type == FileType.JavaScript ||
                            type == FileType.Rtf ||
                            type == FileType.Txt ||
                            type == FileType.Qt)
                        {
                            // These text-like types use the Word filter when the workflow is on
                            // and the Tagged (http) type when it is off; name and role stay the
                            // same.
                            _filedata.ChangeFileType(t, t.FileTypeName, t.FileRole, (dlg.UseWordWorkflow) ? word : http);
                        }
                    }
                }
            }
        }

#endregion

        /// <summary>
        /// <see cref="ShowProgress.ICancelableProgressTask"/>
        /// </summary>
        private class asyncFileAdder : ShowProgress.ICancelableProgressTask
        {
            /// <summary>
            /// Define an event to report that a scan task failed
            /// </summary>
            public event Garletor.Desktop.Studio.Common.ScanTaskFailedEventHandler ScanTaskFailed;

            /// <summary>
            /// Define an event to report that a file failed to be added
            /// </summary>
            public event Garletor.Desktop.Studio.Common.ErrorAddingFileEventHandler ErrorAddingFile;

			/// <summary>
			/// The data object and target folder are fixed at construction; Start only reads them.
			/// </summary>
			private Garletor.Desktop.Studio.Common.ProjectFileData _fileData;
            private Garletor.Desktop.Studio.Common.Folder _targetFolder;
            private List<string> _files;
            private List<string> _folders;
            /// <summary>
            /// Receives paths the ProjectFileData add calls report as rejected; AddFiles reads it
            /// after the progress dialog closes.
            /// </summary>
            private List<string> _badFiles;

            private bool _cancelled;
            /// <summary>
            /// The same delegate instances are added to the ProjectFileData events in Start and
            /// removed in its finally block.
            /// </summary>
            private GenericCancelableProgressEventHandler _handler;
            private ScanTaskFailedEventHandler _scanTaskFailedEventHandler;
            private ErrorAddingFileEventHandler _errorAddingFileEventHandler;

            /// <summary>
            /// Sorts the incoming paths before the run: existing files go to _files, and paths
            /// whose attributes carry the Directory flag go to _folders.
            /// </summary>
            public asyncFileAdder(Garletor.Desktop.Studio.Common.ProjectFileData fileData, Garletor.Desktop.Studio.Common.Folder targetFolder, ICollection<string> paths)
            {
                _fileData = fileData;
                _targetFolder = targetFolder;

                _files = new List<string>();
                _folders = new List<string>();

                foreach (string filepath in paths)
                {
                    FileInfo fi = new FileInfo(filepath);
                    if (fi.Exists)
                    {
                        _files.Add(filepath);
                    }
                    else if (fi.Attributes.HasFlag(FileAttributes.Directory))
                    {
                        _folders.Add(filepath);
                    }
                }

                _badFiles = new List<string>();

                _handler = new GenericCancelableProgressEventHandler(OnProgress);
                _scanTaskFailedEventHandler = new ScanTaskFailedEventHandler(OnScanTaskFailed);
                _errorAddingFileEventHandler = new ErrorAddingFileEventHandler(OnErrorAddingFile);

                _cancelled = false;
            }

            /// <summary>
            /// Occurs when the task makes some forward progress
            /// </summary>
            public event GenericProgressEventHandler Progress;

            /// <summary>
            /// Occurs when the task makes some forward progress
            /// and allows for the task to be cancelled
            /// </summary>
            public event GenericCancelableProgressEventHandler CancelableProgress;

            /// <summary>
            /// Starts the asynchronous task
            /// </summary>
            public void Start()
            {
                // The subscriptions last only for this run; the finally block removes them on
                // success, cancel or any other exception, so the ProjectFileData stops calling
                // into this adder once Start ends.
                try
                {
                    _fileData.AddFilesUpdateCancel += _handler;
                    _fileData.ScanTaskFailed += _scanTaskFailedEventHandler;
                    _fileData.ErrorAddingFile += _errorAddingFileEventHandler;

                    // All loose files are added in one call first, then each folder is scanned
                    // into the same target folder.
                    if (_files.Count > 0)
                    {
                        _fileData.AddFiles(_files, _targetFolder, _badFiles);
                    }

                    foreach (string fullPath in _folders)
                    {
                        _fileData.AddFilesFromFolder(fullPath, _targetFolder, true, _badFiles);
                    }
                }
                catch (Garletor.Desktop.Common.CancelException)
                {
                    // A CancelException from the add calls marks the run cancelled and discards
                    // the rejected list, so no rejection message follows a cancel.
                    _cancelled = true;
                    _badFiles.Clear();
                }
                finally
                {
                    _fileData.AddFilesUpdateCancel -= _handler;
                    _fileData.ScanTaskFailed -= _scanTaskFailedEventHandler;
                    _fileData.ErrorAddingFile -= _errorAddingFileEventHandler;
                }
            }

            public bool Cancelled
            {
                get { return _cancelled; }
            }

            public List<string> BadFiles
            {
                get { return _badFiles; }
            }

            /// <summary>
            /// Forwards each progress report to both events; only CancelableProgress can set
            /// cancel, and that flag goes back to the ProjectFileData that raised the update.
            /// </summary>
            private void OnProgress(string description, int percent, ref bool cancel)
            {
                if (Progress != null)
                {
                    Progress(description, percent);
                }

                if (CancelableProgress != null)
                {
                    CancelableProgress(description, percent, ref cancel);
                }
            }

            private void OnScanTaskFailed(ProjectApi.IAutomaticTask scanTask)
            {
                if (ScanTaskFailed != null)
                {
                    ScanTaskFailed(scanTask);
                }
            }

            /// <summary>
            /// With no subscriber to ask, the first error cancels the rest of the add.
            /// </summary>
            private void OnErrorAddingFile(string file, System.Exception ex, ref bool cancel)
            {
                if (ErrorAddingFile != null)
                {
                    ErrorAddingFile(file, ex, ref cancel);
                }                
                else
                {
                    cancel = true;
                }
            }
        }
    }
}
