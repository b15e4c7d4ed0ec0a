/*
 * Builds the right-click menu for a file list and decides, each time it opens, which commands
 * apply to the current selection. Each command is a CommandBarButton that produces the actual menu
 * item, and its Click handler reads the list's selected files when it runs. UpdateCommands runs on
 * every Opening and again before a double-click or key action, so button states, the status
 * submenu and the shared _project field always come from the latest selection. Actions that can
 * change file state finish by raising FileStatusChanged so the owner can refresh its view. The
 * list control must be attached, through the constructor or the property, before the menu can
 * open.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Garletor.ProjectApi;
using Garletor.Desktop.Studio.Common;
using Garletor.Desktop.Studio.Common.Verification;
using Garletor.Desktop.Studio.Common.Files;
using Garletor.Desktop.Studio.Common.Packages;

using Garletor.Desktop.Common;

namespace Garletor.Desktop.Studio.Views
{
    /// <summary>
    /// Represents the context menu for the files list in the Files view.
    /// </summary>
    internal class FilesContextMenu : ContextMenuStrip
    {
        #region Private members

        /// <summary>
        /// Source of the selection that every command acts on; while it is null, UpdateCommands
        /// returns false and the menu is cancelled.
        /// </summary>
        private FileListControl _fileListControl;
        /// <summary>
        /// Project of the first selected file, reset and recomputed by each UpdateCommands run.
        /// ChangeStatus_Click reads it later, so it must hold the project of the selection shown
        /// when the status submenu was built.
        /// </summary>
        private IProject _project;

        private CommandBarButton _openCommandBarButton;
        private CommandBarButton _tageditorCommandBarButton;
        private CommandBarButton _openWithCommandBarButton;
        private CommandBarButton _exploreCommandBarButton;
        private CommandBarButton _createProjectPackageCommandBarButton;
        private CommandBarButton _createReturnPackageCommandBarButton;
        /// <summary>
        /// Has no Click handler of its own; the actual status choices are dropdown items added
        /// under _changeStatusContext.
        /// </summary>
        private CommandBarButton _changeStatusCommandBarButton;
        private CommandBarButton _verifyCommandBarButton;
        private CommandBarButton _verifySTagsCommandBarButton;
        private CommandBarButton _updateTmCommandBarButton;
        private CommandBarButton _finalizeCommandBarButton;
        /// <summary>
        /// Kept as a field, unlike the other menu items, because UpdateCommands rebuilds its
        /// dropdown and sets check marks on each opening.
        /// </summary>
        private ToolStripMenuItem _changeStatusContext;

        #endregion

        #region Event handling

        /// <summary>
        /// Explicit backing delegate for FileStatusChanged, raised by UpdateDetails.
        /// </summary>
        private EventHandler FileStatusChangedEvent;

        /// <summary>
        /// Event that is triggered when the status of a file has changed.
        /// </summary>
        public event EventHandler FileStatusChanged
        {
            add { FileStatusChangedEvent += value; }
            remove { FileStatusChangedEvent -= value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Instantiates this class.
        /// </summary>
        public FilesContextMenu()
            : base()
        {
            // Without a list control, the Opening handler cancels the menu until FileListControl
            // is set.
            InitContextMenu();
        }

        /// <summary>
        /// Instantiates this class.
        /// </summary>
        /// <param name="_listControl">The associated file list control.</param>
        public FilesContextMenu(FileListControl _listControl)
            : base()
        {
            InitContextMenu();
            // Set after InitContextMenu so that the buttons and the Opening handler exist before
            // the menu is attached to the list.
            this.FileListControl = _listControl;
            
        }

        /// <summary>
        /// Gets or sets the file list control associated with the Window.
        /// </summary>
        public FileListControl FileListControl
        {
            get { return _fileListControl; }
            set 
            { 
                _fileListControl = value;
                // Makes this menu the list's context menu and sends the list's default action
                // (double-click or key) through DefaultAction. Each assignment adds another
                // DefaultAction subscription to the new control.
                _fileListControl.List.ContextMenuStrip = this;
                _fileListControl.List.DefaultAction += new EventHandler(DefaultAction);
            }
        }

        /// <summary>
        /// Creates one CommandBarButton per command with text, tooltip, status line and icon from
        /// resources, wires its Click handler, then builds the menu items in a fixed order.
        /// UpdateCommands depends on that order because it refers to the first two items by index.
        /// </summary>
        private void InitContextMenu()
        {
            _openCommandBarButton = new CommandBarButton(StringResources.FilesContextMenu_OpenFile);
            _openCommandBarButton.ToolTip = StringResources.FilesContextMenu_OpenFile_ToolTip;
            _openCommandBarButton.StatusLine = StringResources.FilesContextMenu_OpenFile_StatusLine;
            _openCommandBarButton.Icon = ImageResources.FilesContextMenu_OpenFile_Icon;
            _openCommandBarButton.Click += new EventHandler(OpenFile_Click);

            _tageditorCommandBarButton = new CommandBarButton(StringResources.FilesContextMenu_OpenTagEditor);
            _tageditorCommandBarButton.ToolTip = StringResources.FilesContextMenu_OpenTagEditor_ToolTip;
            _tageditorCommandBarButton.StatusLine = StringResources.FilesContextMenu_OpenTagEditor_StatusLine;
            _tageditorCommandBarButton.Icon = ImageResources.FilesContextMenu_OpenTagEditor_Icon;
            _tageditorCommandBarButton.Click += new EventHandler(OpenTagEditor_Click);

            _openWithCommandBarButton = new CommandBarButton(StringResources.FilesContextMenu_OpenWith);
            _openWithCommandBarButton.ToolTip = StringResources.FilesContextMenu_OpenWith_ToolTip;
            _openWithCommandBarButton.StatusLine = StringResources.FilesContextMenu_OpenWith_StatusLine;
            _openWithCommandBarButton.Icon = ImageResources.FilesContextMenu_OpenWith_Icon;
            _openWithCommandBarButton.Click += new EventHandler(OpenWith_Click);

            _exploreCommandBarButton = new CommandBarButton(StringResources.FilesContextMenu_Explore);
            _exploreCommandBarButton.ToolTip = StringResources.FilesContextMenu_Explore_ToolTip;
            _exploreCommandBarButton.StatusLine = StringResources.FilesContextMenu_Explore_StatusLine;
            _exploreCommandBarButton.Icon = ImageResources.FilesContextMenu_Explore_Icon;
            _exploreCommandBarButton.Click += new EventHandler(Explore_Click);

            _createProjectPackageCommandBarButton = new CommandBarButton(StringResources.FilesContextMenu_CreateProjectPackage);
            _createProjectPackageCommandBarButton.ToolTip = StringResources.FilesContextMenu_CreateProjectPackage_ToolTip;
            _createProjectPackageCommandBarButton.StatusLine = StringResources.FilesContextMenu_CreateProjectPackage_StatusLine;
            _createProjectPackageCommandBarButton.Icon = ImageResources.FilesContextMenu_CreateProjectPackage_Icon;
            _createProjectPackageCommandBarButton.Click += new EventHandler(CreateProjectPackage_Click);

            _createReturnPackageCommandBarButton = new CommandBarButton(StringResources.FilesContextMenu_CreateReturnPackage);
            _createReturnPackageCommandBarButton.ToolTip = StringResources.FilesContextMenu_CreateReturnPackage_ToolTip;
            _createReturnPackageCommandBarButton.StatusLine = StringResources.FilesContextMenu_CreateReturnPackage_StatusLine;
            _createReturnPackageCommandBarButton.Icon = ImageResources.FilesContextMenu_CreateReturnPackage_Icon;
            _createReturnPackageCommandBarButton.Click += new EventHandler(CreateReturnPackage_Click);

            _changeStatusCommandBarButton = new CommandBarButton(StringResources.FilesContextMenu_ChangeStatus);
            _changeStatusCommandBarButton.ToolTip = StringResources.FilesContextMenu_ChangeStatus_ToolTip;
            _changeStatusCommandBarButton.StatusLine = StringResources.FilesContextMenu_ChangeStatus_StatusLine;
            _changeStatusCommandBarButton.Icon = ImageResources.FilesContextMenu_ChangeStatus_Icon;

            _verifyCommandBarButton = new CommandBarButton(StringResources.FilesContextMenu_Verify);
            _verifyCommandBarButton.ToolTip = StringResources.FilesContextMenu_Verify_ToolTip;
            _verifyCommandBarButton.StatusLine = StringResources.FilesContextMenu_Verify_StatusLine;
            _verifyCommandBarButton.Icon = ImageResources.FilesContextMenu_Verify_Icon;
            _verifyCommandBarButton.Click += new EventHandler(Verify_Click);

            _verifySTagsCommandBarButton = new CommandBarButton(StringResources.FilesContextMenu_VerifySTags);
            _verifySTagsCommandBarButton.ToolTip = StringResources.FilesContextMenu_VerifySTags_ToolTip;
            _verifySTagsCommandBarButton.StatusLine = StringResources.FilesContextMenu_VerifySTags_StatusLine;
            _verifySTagsCommandBarButton.Icon = ImageResources.FilesContextMenu_VerifySTags_Icon;
            _verifySTagsCommandBarButton.Click += new EventHandler(VerifySTags_Click);

            _updateTmCommandBarButton = new CommandBarButton(StringResources.FilesContextMenu_UpdateTM);
            _updateTmCommandBarButton.ToolTip = StringResources.FilesContextMenu_UpdateTM_ToolTip;
            _updateTmCommandBarButton.StatusLine = StringResources.FilesContextMenu_UpdateTM_StatusLine;
            _updateTmCommandBarButton.Icon = ImageResources.FilesContextMenu_UpdateTM_Icon;
            _updateTmCommandBarButton.Click += new EventHandler(UpdateTM_Click);

            _finalizeCommandBarButton = new CommandBarButton(StringResources.FilesContextMenu_Finalize);
            _finalizeCommandBarButton.ToolTip = StringResources.FilesContextMenu_Finalize_ToolTip;
            _finalizeCommandBarButton.StatusLine = StringResources.FilesContextMenu_Finalize_StatusLine;
            _finalizeCommandBarButton.Icon = ImageResources.FilesContextMenu_Finalize_Icon;
            _finalizeCommandBarButton.Click += new EventHandler(Finalize_Click);

            // The change-status item is created once and reused so its dropdown can be filled
            // later; the other buttons' items are created inline in the AddRange call.
            _changeStatusContext = _changeStatusCommandBarButton.CreateToolStripMenuItem();

            // Order matters: Items[0] is Open and Items[1] is the tag editor, which UpdateCommands
            // restyles by index.
            Items.AddRange(new ToolStripItem[] {
                _openCommandBarButton.CreateToolStripMenuItem(),
                _tageditorCommandBarButton.CreateToolStripMenuItem(),
                _openWithCommandBarButton.CreateToolStripMenuItem(),
                _exploreCommandBarButton.CreateToolStripMenuItem(),
                _createProjectPackageCommandBarButton.CreateToolStripMenuItem(),
                _createReturnPackageCommandBarButton.CreateToolStripMenuItem(),
                _changeStatusContext,
                _verifyCommandBarButton.CreateToolStripMenuItem(),
                _verifySTagsCommandBarButton.CreateToolStripMenuItem(),
                _updateTmCommandBarButton.CreateToolStripMenuItem(),
                _finalizeCommandBarButton.CreateToolStripMenuItem()
            });

            // Bold copy of the menu's own font, used to mark whichever of the first two items is
            // the default action.
            _boldFont = new Font(Font, FontStyle.Bold);

            // Hooked last, after all items exist, because the handler touches them.
            Opening += new CancelEventHandler(FilesContextMenu_Opening);
        }
     
        #endregion

        #region Event handlers
        private void FilesContextMenu_Opening(object sender, CancelEventArgs e)
        {
            // Opening is cancelled whenever UpdateCommands finds no list control or an empty
            // selection, so no menu appears.
            e.Cancel = !UpdateCommands();
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Returns false, leaving all button states untouched, when there is nothing to act on.
        /// Otherwise every button is first enabled, and the per-file checks only ever disable, so a
        /// command stays enabled only if every selected file passes its check. The loop also
        /// records whether all files share one project and one status, then rebuilds the status
        /// submenu and picks the bold default item.
        /// </summary>
        private bool UpdateCommands()
        {
            if (_fileListControl == null) return false;
           
            int selectedFileCount = _fileListControl.SelectedProjectFiles.Length;
            if (selectedFileCount == 0) return false;

            _openCommandBarButton.Enabled = true;
            _tageditorCommandBarButton.Enabled = true;
            _openWithCommandBarButton.Enabled = true;
            _exploreCommandBarButton.Enabled = true;
            _createProjectPackageCommandBarButton.Enabled = true;
            _createReturnPackageCommandBarButton.Enabled = true;
            _changeStatusCommandBarButton.Enabled = true;
            _verifyCommandBarButton.Enabled = true;
            _verifySTagsCommandBarButton.Enabled = true;
            _updateTmCommandBarButton.Enabled = true;
            _finalizeCommandBarButton.Enabled = true;

            // 'Open with', 'Explore' directory only for 1 file
            _openWithCommandBarButton.Enabled = selectedFileCount == 1;
            // Explore and Open With act on a single file; Explore_Click reads only
            // SelectedProjectFiles[0].
            _exploreCommandBarButton.Enabled = selectedFileCount == 1;

            bool sameProject = true;
            // Cleared so the first file in the loop sets it; the loop then compares every other
            // file against it.
            _project = null;
            bool sameStatus = true;
            IFileStatus status = null;

            foreach (IProjectFile projectFile in _fileListControl.SelectedProjectFiles)
            {
                ILocalizableFile localizableFile = projectFile as ILocalizableFile;
                // Only the first failing check in this if / else-if chain runs for a file. A file
                // that is not bilingual skips the CanVerifyFile and CanVerifySTags checks, and a
                // file failing CanVerifyFile skips CanVerifySTags. Example: a file that is not
                // bilingual but passes IsTranslatableItd keeps Verify and the tag editor enabled
                // but disables STag verify, TM update and Finalize.
                if (!Actions.IsTranslatableBilingual(projectFile))
                {
                    _verifySTagsCommandBarButton.Enabled = false;
                    _updateTmCommandBarButton.Enabled = false;
                    _finalizeCommandBarButton.Enabled = false;

                    if (!Actions.IsTranslatableItd(projectFile))
                    {
                        _verifyCommandBarButton.Enabled = false;
                        _tageditorCommandBarButton.Enabled = false;
                    }
                }
                else if (!Actions.CanVerifyFile(projectFile))
                {
                    _verifyCommandBarButton.Enabled = false;
                }
                else if (!Actions.CanVerifySTags(projectFile))
                {
                    _verifySTagsCommandBarButton.Enabled = false;
                }

                if (!Actions.CanChangeStatus(projectFile))
                {
                    _changeStatusCommandBarButton.Enabled = false;
                }

                if (!Actions.CanCreateReturnPackage(projectFile))
                {
                    _createReturnPackageCommandBarButton.Enabled = false;
                }

                if (!Actions.CanCreateProjectPackage(projectFile))
                {
                    _createProjectPackageCommandBarButton.Enabled = false;
                }

                // check to see if all are in the same status
                if (projectFile.FileRole == FileRole.Localizable || projectFile.FileRole == FileRole.Translatable)
                {
                    if (status == null)
                    {
                        status = localizableFile.Status;
                    }
                    else if (localizableFile.Status != status)
                    {
                        sameStatus = false;
                    }
                }
                else
                {
                    sameStatus = false;
                }

                if (_project == null)
                {
                    _project = projectFile.Project;
                }
                else if (projectFile.Project != _project)
                {
                    // Mixed projects also clear sameStatus, because statuses from different
                    // workflows cannot be matched.
                    sameProject = false;
                    sameStatus = false;
                }
            }

            // dont allow to create packages when mulitple projects are involved
            if (!sameProject)
            {
                // Both package wizards take a single Project from the first file, so a mixed
                // selection turns these commands off.
                _createReturnPackageCommandBarButton.Enabled = false;
                _createProjectPackageCommandBarButton.Enabled = false;
            }

            // The submenu is rebuilt on every opening so it lists only the statuses of the current
            // project, and each new item gets its own ChangeStatus_Click handler.
            _changeStatusContext.DropDownItems.Clear();

            // list available statuses (only if all belong to same project)
            if (sameProject)
            {
                // Only statuses with IsAutomatic false are offered. Each item's Tag carries the
                // status Guid that ChangeStatus_Click resolves back through the same workflow.
                foreach (IFileStatus st in _project.Workflow.FileStatuses)
                {
                    if (!st.IsAutomatic)
                    {
                        ToolStripItem item = _changeStatusContext.DropDownItems.Add(st.Name);
                        item.Tag = st.Guid;
				        item.ToolTipText = st.Description;
                        item.Click += new EventHandler(ChangeStatus_Click);

                    }
                }
            }

            // Runs over an empty dropdown when projects differ. Because && short-circuits,
            // status.Guid is read only when sameStatus is true. Example: two translatable files in
            // one project, both with status X: the submenu lists the project's non-automatic
            // statuses and checks X. If the two files had different statuses, nothing would be
            // checked.
            foreach (ToolStripItem item in _changeStatusContext.DropDownItems)
            {
                ((ToolStripMenuItem) item).Checked = sameStatus && (Guid) item.Tag == status.Guid;
            }

            // default action check
            if (_tageditorCommandBarButton.Enabled)
            {
                // The bold item shows which command a double-click or key press will run: the tag
                // editor when it is enabled, otherwise Open. DefaultAction makes the same choice.
                Items[0].Font = Font;
                Items[1].Font = _boldFont;
            }
            else
            {
                Items[0].Font = _boldFont;
                Items[1].Font = Font;
            }
       
            return true;
        }

        #region Menu actions
        /// <summary>
        /// Opens each selected file separately through the shared OpenFileManager instance.
        /// </summary>
        private void OpenFile_Click(object sender, EventArgs e)
        {
            OpenFileManager opener = OpenFileManager.GetInstance();
            foreach (IProjectFile projectFile in _fileListControl.SelectedProjectFiles)
            {
                opener.OpenFile(projectFile);
            }
        }

        /// <summary>
        /// Casts every selected file to ITranslatableFile and passes the whole array in one call.
        /// It is reached only from the tag-editor item or from DefaultAction when that item is
        /// enabled.
        /// </summary>
        private void OpenTagEditor_Click(object sender, EventArgs e)
        {
            OpenFileManager opener = OpenFileManager.GetInstance();
            IProjectFile[] files = _fileListControl.SelectedProjectFiles;
            ITranslatableFile[] transFiles = new ITranslatableFile[files.Length];
            for (int i = 0; i < files.Length; i++)
            {
                transFiles[i] = (ITranslatableFile)files[i];
            }
            opener.OpenFilesForTranslation(transFiles);
        }

        /// <summary>
        /// Calls OpenFileWith once per selected file; the menu item itself is enabled only for a
        /// single selection.
        /// </summary>
        private void OpenWith_Click(object sender, EventArgs e)
        {
            OpenFileManager opener = OpenFileManager.GetInstance();
            foreach (IProjectFile projectFile in _fileListControl.SelectedProjectFiles)
            {
                opener.OpenFileWith(projectFile);
            }
        }

        private void Explore_Click(object sender, EventArgs e)
        {
            // Takes the first selected file, the only one when the item is enabled, and opens its
            // containing directory.
            string path = _fileListControl.SelectedProjectFiles[0].LocalFilePath;
            string parentPath = Path.GetDirectoryName(path);
            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = parentPath;
            // The "explore" verb takes effect only through the shell, hence UseShellExecute; the
            // target is the parent directory, not the file.
            psi.Verb = "explore";
            psi.UseShellExecute = true;
            psi.WindowStyle = ProcessWindowStyle.Normal;
            Process.Start(psi);
        }

        /// <summary>
        /// Requires the licence check to pass before anything else; if it fails, the method returns
        /// silently. The user sees at most one warning about ownership, and the wizard opens for
        /// the first file's project with the whole selection.
        /// </summary>
        private void CreateProjectPackage_Click(object sender, EventArgs e)
        {
            IProjectFile[] projectFiles = _fileListControl.SelectedProjectFiles;

            if (!Licensing.AcquireSynergyClientLicense(false)) return;

            bool checkoutConfirmed = false;

            foreach (IProjectFile projectFile in projectFiles)
            {
                ILocalizableFile localizableFile = projectFile as ILocalizableFile;
                if (localizableFile != null)
                {
                    // A localizable file needs attention if it is not checked out to this user or
                    // is in the middle of releasing ownership; a single such file is enough to
                    // trigger the warning. Files that are not localizable are ignored here but
                    // still go to the wizard.
                    if (!localizableFile.IsCheckedOutToMe || localizableFile.IsReleasingOwnership)
                    {
                        checkoutConfirmed = true;
                    }
                }
            }

            if (checkoutConfirmed)
            {
                DialogResult result = MessageHelper.ShowOkCancelWarning(this, StringResources.FilesView_CreateProjectPackage_ReleaseOwnership);
                if (result != DialogResult.OK)
                {
                    // Cancelling the warning stops before any checkout, so nothing changes.
                    return;
                }
            }

            if (checkoutConfirmed)
            {
                foreach (IProjectFile projectFile in projectFiles)
                {
                    ILocalizableFile localizableFile = projectFile as ILocalizableFile;
                    if (localizableFile != null)
                    {
                        if (!localizableFile.IsCheckedOutToMe || localizableFile.IsReleasingOwnership)
                        {
                            // Checks out only the files that triggered the warning, after the user
                            // has agreed, and before the wizard starts.
                            localizableFile.CheckOut();
                        }
                    }
                }
            }

            using (CreateProjectPackageWizard wizard = new CreateProjectPackageWizard())
            {
                wizard.Mode = Garletor.Desktop.Studio.Common.Packages.CreateProjectPackageWizardMode.SelectionBasedPackage;
                wizard.Project = projectFiles[0].Project;
                wizard.ProjectFiles = projectFiles;
                // Owned by AppUtil.MainForm, whereas the other dialogs in this menu use
                // AppUtil.DefaultOwnerForm.
                wizard.ShowDialog(AppUtil.MainForm);
            }
        }

        /// <summary>
        /// Each selected file is used as an ILocalizableFile, and the array keeps the selection
        /// order. Two warnings may appear in turn, one for files already sent out in a package and
        /// one for files not checked out to the user. Cancelling either one ends the method without
        /// opening the wizard.
        /// </summary>
        private void CreateReturnPackage_Click(object sender, EventArgs e)
        {
            IProjectFile[] projectFiles = _fileListControl.SelectedProjectFiles;

            ILocalizableFile[] localizableFiles = new ILocalizableFile[projectFiles.Length];
            bool preReturned = false;
            bool outPackage = false;
            int i = 0;
            foreach (IProjectFile projectFile in projectFiles)
            {
                ILocalizableFile localizableFile = projectFile as ILocalizableFile;
                localizableFiles[i] = localizableFile;

                // Each file counts toward at most one warning: a file in a current project package
                // sets outPackage and is not also tested for checkout state.
                if (localizableFile.CurrentProjectPackage != null)
                {
                    outPackage = true;
                }
                else if (!localizableFile.IsCheckedOutToMe || localizableFile.IsReleasingOwnership)
                {
                    preReturned = true;
                }
                i++;
            }

            if (preReturned)
            {
                DialogResult result = MessageHelper.ShowOkCancelWarning(this, StringResources.FilesView_CreateReturnPackage_AlreadyReturned);
                if (result != DialogResult.OK)
                {
                    return;
                }
            }

            if (outPackage)
            {
                DialogResult result = MessageHelper.ShowOkCancelWarning(this, StringResources.FilesView_CreateReturnPackage_SentOut);
                if (result != DialogResult.OK)
                {
                    return;
                }
            }

            using (CreateReturnPackageWizard wizard = new CreateReturnPackageWizard())
            {
                wizard.Mode = CreateReturnPackageWizardMode.SelectionBasedPackage;
                // The project comes from the first file; the menu item is disabled when the
                // selection spans several projects.
                wizard.Project = localizableFiles[0].Project;
                wizard.LocalizableFiles = localizableFiles;
                wizard.ShowDialog(AppUtil.DefaultOwnerForm);
            }
        }

        /// <summary>
        /// Verify and STag verify share one dialog and differ only in the mode passed to it.
        /// </summary>
        private void Verify_Click(object sender, EventArgs e)
        {
            VerifyFiles(VerifyFilesDialogMode.Verify);
        }

        private void VerifySTags_Click(object sender, EventArgs e)
        {
            VerifyFiles(VerifyFilesDialogMode.VerifySTags);
        }

        /// <summary>
        /// Passes only files whose role is Translatable to the dialog, so other selected files are
        /// silently left out. After the modal dialog closes, FileStatusChanged is raised, whatever
        /// the dialog's result.
        /// </summary>
        private void VerifyFiles(VerifyFilesDialogMode mode)
        {
            using (VerifyFilesDialog dialog = new VerifyFilesDialog())
            {
                dialog.Mode = mode;

                List<ITranslatableFile> files = new List<ITranslatableFile>();
                foreach (IProjectFile projectFile in _fileListControl.SelectedProjectFiles)
                {
                    if (projectFile.FileRole == FileRole.Translatable)
                        files.Add((ITranslatableFile)projectFile);
                }
                dialog.Files = files.ToArray();
                dialog.ShowDialog(AppUtil.DefaultOwnerForm);
            }

            UpdateDetails();
        }

        /// <summary>
        /// Same filtering and refresh as VerifyFiles, but for the TM update dialog.
        /// </summary>
        private void UpdateTM_Click(object sender, EventArgs e)
        {
            using (UpdateTMDialog dialog = new UpdateTMDialog())
            {
                List<ITranslatableFile> files = new List<ITranslatableFile>();
                foreach (IProjectFile projectFile in _fileListControl.SelectedProjectFiles)
                {
                    if (projectFile.FileRole == FileRole.Translatable)
                        files.Add((ITranslatableFile)projectFile);
                }
                dialog.Files = files.ToArray();
                dialog.ShowDialog(AppUtil.DefaultOwnerForm);
            }

            UpdateDetails();
        }

        /// <summary>
        /// Same filtering and refresh as VerifyFiles, but for the finalize dialog.
        /// </summary>
        private void Finalize_Click(object sender, EventArgs e)
        {
            using (FinalizeFilesDialog dialog = new FinalizeFilesDialog())
            {
                List<ITranslatableFile> files = new List<ITranslatableFile>();
                foreach (IProjectFile projectFile in _fileListControl.SelectedProjectFiles)
                {
                    if (projectFile.FileRole == FileRole.Translatable)
                        files.Add((ITranslatableFile)projectFile);
                }
                dialog.Files = files.ToArray();
                dialog.ShowDialog(AppUtil.DefaultOwnerForm);
            }

            UpdateDetails();
        }

        /// <summary>
        /// The sender is one of the dropdown items built in UpdateCommands, and its Tag holds the
        /// chosen status Guid. That status is looked up in _project's workflow, which is the single
        /// project shared by the selection when the submenu was built.
        /// </summary>
        private void ChangeStatus_Click(object sender, EventArgs e)
        {
            // get new status
            IFileStatus status = _project.Workflow.GetFileStatus((Guid)((ToolStripItem)sender).Tag);

            // Files that are not localizable are dropped; all remaining files are changed in one
            // SetFileStatus call, then listeners are notified.
            List<ILocalizableFile> files = new List<ILocalizableFile>();
            foreach (IProjectFile projectFile in _fileListControl.SelectedProjectFiles)
            {
                ILocalizableFile localizableFile = projectFile as ILocalizableFile;
                if (localizableFile != null)
                {
                    files.Add(localizableFile);
                }
            }
            _project.SetFileStatus(files.ToArray(), status);
            UpdateDetails();
        }

        /// <summary>
        /// Raises FileStatusChanged with a null sender and empty arguments.
        /// </summary>
        private void UpdateDetails()
        {
            if (FileStatusChangedEvent != null)
                FileStatusChangedEvent(null, EventArgs.Empty);
        }
        #endregion

        #endregion

        #region GenericMenuAction handling
        /// <summary>
        /// Runs from the list's DefaultAction event. It acts only on a left double-click or on any
        /// key event, regardless of which key.
        /// </summary>
        public void DefaultAction(object sender, EventArgs e)
        {
            MouseEventArgs mouseEventArgs = e as MouseEventArgs;
            KeyEventArgs keyEventArgs = e as KeyEventArgs;
            bool startAction = false;

            if (mouseEventArgs != null)
            {
                if (mouseEventArgs.Button == MouseButtons.Left &&
                    mouseEventArgs.Clicks == 2)
                {
                    startAction = true;
                }
            }


            if (keyEventArgs != null)
            {
                startAction = true;
            }

            if (startAction)
            {
                // Recomputes the button states for the current selection, since the menu may not
                // have been opened. Its return value is ignored, so with an empty selection the
                // button states from the last run stay in place.
                UpdateCommands();
                // Matches the bold item chosen in UpdateCommands: the tag editor when it is
                // enabled, otherwise a plain open.
                if (_tageditorCommandBarButton.Enabled)
                {
                    OpenTagEditor_Click(sender, e);
                }
                else
                {
                    OpenFile_Click(sender, e);
                }
            }
        }
        #endregion

        #region Fonts

        /// <summary>
        /// Created once in InitContextMenu from the menu's font and swapped between Items[0] and
        /// Items[1] by UpdateCommands.
        /// </summary>
        private Font _boldFont;

        #endregion
    }
}
