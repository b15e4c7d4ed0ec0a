/*
 * Lets the user attach bilingual reference files to a new project's translatable files and mark
 * them as reviewed, one target language at a time. When the page is shown, it takes the project
 * from the owning NewProjectWizard, wraps it in a TargetFileData and hands that to the file
 * explorer control. Selecting a folder sets the language in the list item factory before the file
 * list is rebuilt. The Add and Remove buttons open drop-down menus whose items either feed an
 * IBilingualFileAdder through AddBilingualReferenceFiles or call TargetFileData removal.
 * SelectedFilesChanged recomputes which of those menu items are enabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;
using Garletor.Desktop.Studio.NewProjectWizard.helpers;

namespace Garletor.Desktop.Studio.NewProjectWizard
{
    /// <summary>
    /// The owner must be a NewProjectWizard, because OnShow, Cancel and ValidateNext rely on that
    /// type.
    /// </summary>
    internal class PaneBilingual : WizardInteriorPage, IWizardPane
    {
        TableLayoutPanel _tableLayoutPanel;
        CheckBox _checkBoxDescendant;
        Button _buttonFilesAdd;
        Button _buttonRemove;
        ContextMenuStrip _contextMenuStripAdd;
        private System.ComponentModel.IContainer components;
        ToolStripMenuItem _menuItemAddFolder;
        FileExplorerControl _fileExplorerControl;
        ToolStripMenuItem _menuItemAddFilesToSelected;
        ContextMenuStrip _contextMenuStripRemove;
        ToolStripMenuItem _menuItemRemoveSelected;
        ToolStripMenuItem _menuItemRemoveFromProject;
        ContextMenuStrip _contextMenuStripFiles;
        ToolStripMenuItem _menuItemContextAdd;
        ToolStripMenuItem _menuItemContextRemove;
        IApplication _app;
        /// <summary>
        /// Null until OnShow finds a project on the wizard; while it is null, ValidateNext blocks
        /// Next and the summary is empty.
        /// </summary>
        IProject _prj;
        /// <summary>
        /// Rebuilt on every OnShow that finds a project and set to null when there is none; the add
        /// and remove handlers act through it.
        /// </summary>
        TargetFileData _filedata;
        /// <summary>
        /// The same instance serves as the file list's item factory, so changing its Language
        /// changes the language of every row created afterwards.
        /// </summary>
        BilingualFileListItemFactory _listItemFactory;
        ToolStripMenuItem _menuItemAddMap;

        public PaneBilingual(Wizard w, IApplication app)
            : base(w)
        {
            // Fails early so that the casts of Wizard to NewProjectWizard elsewhere in this class
            // cannot yield null.
            if (false == (w is NewProjectWizard))
            {
                throw new ArgumentException();
            }

            _app = app;
            _prj = null;
            _filedata = null;
            _listItemFactory = new BilingualFileListItemFactory();

            InitializeComponent();

            this.Title = StringResources.PaneBilingual_Title;
            this.SubTitle = StringResources.PaneBilingual_Subtitle;

            _fileExplorerControl.FileListControl.FileListItemFactory = _listItemFactory;
            // Replaces the default columns with three: the actual name, the reference file name
            // and the reviewed column. The string arguments name BilingualFileListItem properties
            // that the list reads by name.
            _fileExplorerControl.FileListControl.List.Columns.Clear();
            _fileExplorerControl.FileListControl.List.Columns.AddRange(new DataListColumn[]
            {
                _fileExplorerControl.FileListControl.ActualNameColumn,
                new DataListColumn(StringResources.PaneBilingual_FileListTitle_BilingualFile,
                    "BilingualReferenceFileName", 100, 150, false),
                new DataListColumn(StringResources.PaneBilingual_FileListTitle_BilingualFileReviewed,
                    "Dummy", 50, 100, false)
            });

            _fileExplorerControl.FileListControl.List.ShowCheckBox = true;
            // Columns[2] is the third column added above, the one bound to Dummy, so that cell
            // shows only the checkbox. The checkbox binds to BilingualReferenceFileReviewed and is
            // enabled only when the row has a reference file.
            _fileExplorerControl.FileListControl.List.CheckBoxColumn = _fileExplorerControl.FileListControl.List.Columns[2];
            _fileExplorerControl.FileListControl.List.CheckBoxDataMember = "BilingualReferenceFileReviewed";
            _fileExplorerControl.FileListControl.List.CheckBoxEnabledDataMember = "BilingualReferenceFileReviewedEnabled";
            // Lets the Delete key in the list body remove the selected files' reference files.
            _fileExplorerControl.FileListControl.List.Body.KeyUp += new KeyEventHandler(_fileExplorerListControl_KeyPressed);

            _fileExplorerControl.FileListControl.CacheFiles = false;
        }

        public override void OnShow()
        {
            base.OnShow();
            // The project is read again on each show; it may be null, in which case the explorer
            // is given no file data.
            _prj = (Wizard as NewProjectWizard).Project;
            if (null != _prj)
            {
                _fileExplorerControl.Filter = new DrarovexTagFilter(_prj);

                ImageList imagelist = new ImageList();
                // Index 0 is the closed folder and index 1 the open one; the size comes from the
                // open image. The same list is handed to both TargetFileData and the folder tree.
                imagelist.ImageSize = new Size(ImageResources.folder_open.Width, ImageResources.folder_open.Height);
                imagelist.Images.Add(ImageResources.folder_closed);
                imagelist.Images.Add(ImageResources.folder_open);

                _filedata = new TargetFileData(_prj, imagelist);
                _fileExplorerControl.FolderTreeControl.ImageList = imagelist;
                _fileExplorerControl.FileData = _filedata;
            }
            else
            {
                _filedata = null;
                _fileExplorerControl.FileData = null;
            }

            // The handlers are called directly with null arguments to bring list contents, menu
            // states and the descendant flag in line with the new file data.
            SelectedFolderChanged(null, null);
            SelectedFilesChanged(null, null);
            _checkBoxDescendant_CheckedChanged(null, null);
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
            if (_prj == null) 
            { 
                return false; 
            }

            // With a project present, the result of the wizard's error and warning check decides
            // whether Next proceeds.
            return NewProjectWizard.showErrorsAndWarnings(this, null, null);
        }

        public override bool CanFinish()
        {
            // Finish is never offered from this page; the wizard continues through Next.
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
            (Wizard as NewProjectWizard).Cancel(true);
        }

        public override void Help()
        {
            Garletor.Desktop.Common.Help.ShowHelp(this, Garletor.Desktop.Studio.Common.Help.HIDD_ADDING_PREVIOUS_BILINGUAL_FILES);
        }

        #region IWizardPane Members

        public ICollection summaryItems
        {
            get
            {
                // Starts with a title line, then adds one tab-indented line per target language
                // giving the number of source-language translatable files that have a reference
                // file for it. For example, if 2 of 3 files have one, the line reads "\t<display
                // name>: 2". The list is empty when there is no project.
                ArrayList summary = new ArrayList();
                if (_prj == null)
                {
                    return summary;
                }
                ITranslatableFile[] translist = _prj.GetTranslatableFiles(_prj.SourceLanguage);
                summary.Add(StringResources.PaneBilingual_Summary_Title);
                foreach (Language l in _prj.TargetLanguages)
                {
                    int n = 0;
                    foreach (ITranslatableFile transfile in translist)
                    {
                        if (null != transfile.GetBilingualReferenceFile(l))
                        {
                            ++n;
                        }
                    }
                    summary.Add(string.Format("\t{0}: {1}",
                        Garletor.Desktop.Common.Languages.GetDisplayName(l.Lcid),
                        n));
                }
                return summary;
            }
        }

        #endregion

        #region private

        #region UI
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PaneBilingual));
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._buttonFilesAdd = new System.Windows.Forms.Button();
            this._buttonRemove = new System.Windows.Forms.Button();
            this._checkBoxDescendant = new System.Windows.Forms.CheckBox();
            this._fileExplorerControl = new Garletor.Desktop.Studio.Common.FileExplorerControl();
            this._contextMenuStripFiles = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._menuItemContextAdd = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemContextRemove = new System.Windows.Forms.ToolStripMenuItem();
            this._contextMenuStripAdd = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._menuItemAddFolder = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemAddFilesToSelected = new System.Windows.Forms.ToolStripMenuItem();
            this._contextMenuStripRemove = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._menuItemRemoveSelected = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemRemoveFromProject = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemAddMap = new System.Windows.Forms.ToolStripMenuItem();
            this._bodyPanel.SuspendLayout();
            this._tableLayoutPanel.SuspendLayout();
            this._contextMenuStripFiles.SuspendLayout();
            this._contextMenuStripAdd.SuspendLayout();
            this._contextMenuStripRemove.SuspendLayout();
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
            this._tableLayoutPanel.Controls.Add(this._buttonFilesAdd, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._buttonRemove, 2, 1);
            this._tableLayoutPanel.Controls.Add(this._checkBoxDescendant, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._fileExplorerControl, 0, 0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _buttonFilesAdd
            // 
            resources.ApplyResources(this._buttonFilesAdd, "_buttonFilesAdd");
            this._buttonFilesAdd.Image = global::Garletor.Desktop.Studio.NewProjectWizard.ImageResources.RightArrow;
            this._buttonFilesAdd.Name = "_buttonFilesAdd";
            this._buttonFilesAdd.UseVisualStyleBackColor = true;
            this._buttonFilesAdd.Click += new System.EventHandler(this._buttonFilesAdd_Click);
            // 
            // _buttonRemove
            // 
            resources.ApplyResources(this._buttonRemove, "_buttonRemove");
            this._buttonRemove.Image = global::Garletor.Desktop.Studio.NewProjectWizard.ImageResources.RightArrow;
            this._buttonRemove.Name = "_buttonRemove";
            this._buttonRemove.UseVisualStyleBackColor = true;
            this._buttonRemove.Click += new System.EventHandler(this._buttonRemove_Click);
            // 
            // _checkBoxDescendant
            // 
            resources.ApplyResources(this._checkBoxDescendant, "_checkBoxDescendant");
            this._checkBoxDescendant.Name = "_checkBoxDescendant";
            this._checkBoxDescendant.UseVisualStyleBackColor = true;
            this._checkBoxDescendant.CheckedChanged += new System.EventHandler(this._checkBoxDescendant_CheckedChanged);
            // 
            // _fileExplorerControl
            // 
            this._fileExplorerControl.AllDescendants = false;
            resources.ApplyResources(this._fileExplorerControl, "_fileExplorerControl");
            this._tableLayoutPanel.SetColumnSpan(this._fileExplorerControl, 3);
            this._fileExplorerControl.FileData = null;
            this._fileExplorerControl.FileListContextMenuStrip = this._contextMenuStripFiles;
            this._fileExplorerControl.GroupAuxiliaryFiles = true;
            this._fileExplorerControl.Name = "_fileExplorerControl";
            this._fileExplorerControl.OnlyShowTranslatableFiles = true;
            this._fileExplorerControl.ShowFileProperties = false;
            this._fileExplorerControl.UniqueName = null;
            this._fileExplorerControl.SelectedFilesChanged += new System.EventHandler(this.SelectedFilesChanged);
            this._fileExplorerControl.SelectedFolderChanged += new System.EventHandler(this.SelectedFolderChanged);
            this._fileExplorerControl.BeforeSelectedFolderChanged += new Garletor.Desktop.Studio.Common.BeforeSelectedFolderChangedEventHandler(this.BeforeSelectedFolderChanged);
            // 
            // _contextMenuStripFiles
            // 
            this._contextMenuStripFiles.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemContextAdd,
            this._menuItemContextRemove});
            this._contextMenuStripFiles.Name = "_contextMenuStripFiles";
            resources.ApplyResources(this._contextMenuStripFiles, "_contextMenuStripFiles");
            // 
            // _menuItemContextAdd
            // 
            this._menuItemContextAdd.Name = "_menuItemContextAdd";
            resources.ApplyResources(this._menuItemContextAdd, "_menuItemContextAdd");
            this._menuItemContextAdd.Click += new System.EventHandler(this._menuItemAddFilesToSelected_Click);
            // 
            // _menuItemContextRemove
            // 
            this._menuItemContextRemove.Name = "_menuItemContextRemove";
            resources.ApplyResources(this._menuItemContextRemove, "_menuItemContextRemove");
            this._menuItemContextRemove.Click += new System.EventHandler(this._menuItemRemoveSelected_Click);
            // 
            // _contextMenuStripAdd
            // 
            this._contextMenuStripAdd.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemAddFolder,
            this._menuItemAddFilesToSelected,
            this._menuItemAddMap});
            this._contextMenuStripAdd.Name = "_contextMenuStripAdd";
            resources.ApplyResources(this._contextMenuStripAdd, "_contextMenuStripAdd");
            // 
            // _menuItemAddFolder
            // 
            this._menuItemAddFolder.Name = "_menuItemAddFolder";
            resources.ApplyResources(this._menuItemAddFolder, "_menuItemAddFolder");
            this._menuItemAddFolder.Click += new System.EventHandler(this._menuItemAddFolder_Click);
            // 
            // _menuItemAddFilesToSelected
            // 
            this._menuItemAddFilesToSelected.Name = "_menuItemAddFilesToSelected";
            resources.ApplyResources(this._menuItemAddFilesToSelected, "_menuItemAddFilesToSelected");
            this._menuItemAddFilesToSelected.Click += new System.EventHandler(this._menuItemAddFilesToSelected_Click);
            // 
            // _contextMenuStripRemove
            // 
            this._contextMenuStripRemove.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemRemoveSelected,
            this._menuItemRemoveFromProject});
            this._contextMenuStripRemove.Name = "_contextMenuStripRemove";
            resources.ApplyResources(this._contextMenuStripRemove, "_contextMenuStripRemove");
            // 
            // _menuItemRemoveSelected
            // 
            this._menuItemRemoveSelected.Name = "_menuItemRemoveSelected";
            resources.ApplyResources(this._menuItemRemoveSelected, "_menuItemRemoveSelected");
            this._menuItemRemoveSelected.Click += new System.EventHandler(this._menuItemRemoveSelected_Click);
            // 
            // _menuItemRemoveFromProject
            // 
            this._menuItemRemoveFromProject.Name = "_menuItemRemoveFromProject";
            resources.ApplyResources(this._menuItemRemoveFromProject, "_menuItemRemoveFromProject");
            this._menuItemRemoveFromProject.Click += new System.EventHandler(this._menuItemRemoveFromProject_Click);
            // 
            // _menuItemAddMap
            // 
            this._menuItemAddMap.Name = "_menuItemAddMap";
            resources.ApplyResources(this._menuItemAddMap, "_menuItemAddMap");
            this._menuItemAddMap.Click += new System.EventHandler(this._menuItemAddMap_Click);
            // 
            // PaneBilingual
            // 
            this.Image = global::Garletor.Desktop.Studio.NewProjectWizard.ImageResources.New_Project;
            this.Name = "PaneBilingual";
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this._bodyPanel, 0);
            this._bodyPanel.ResumeLayout(false);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this._contextMenuStripFiles.ResumeLayout(false);
            this._contextMenuStripAdd.ResumeLayout(false);
            this._contextMenuStripRemove.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region functions

        /// <summary>
        /// Keeps only those elements whose `as` cast to Tgt succeeds, dropping the others and any
        /// nulls. For example, three selected project files of which two are ITranslatableFile
        /// yield a list of two.
        /// </summary>
        static ICollection<Tgt> NewCollection<Tgt, Src>(ICollection<Src> src)
            where Tgt : class
        {
            List<Tgt> tgt = new List<Tgt>();
            foreach (Src s in src)
            {
                Tgt t = s as Tgt;
                if (null != t)
                {
                    tgt.Add(t);
                }
            }
            return tgt;
        }

        Language SelectedLang
        {
            get
            {
                // The language is derived from the currently selected folder in the explorer tree.
                return TargetFileData.FolderLang(_fileExplorerControl.SelectedFolder);
            }
        }

        /// <summary>
        /// Runs the adder through TargetFileData, then reports at most one message. An Error string
        /// takes precedence. If exactly one file is bad, its own message is shown. If several are
        /// bad, a summary of added versus total is shown. No error and no bad files means no
        /// message at all.
        /// </summary>
        void AddBilingualReferenceFiles(IBilingualFileAdder adder)
        {
            try
            {
                _filedata.AddBilingualReferenceFiles(adder);
                if (null != adder.Error)
                {
                    MessageHelper.ShowError(this, adder.Error);
                }
                else if (1 == adder.BadFiles.Count)
                {
                    MessageHelper.ShowInformation(this,
                        TargetFileData.FirstItem(adder.BadFiles).Value);
                }
                else if (1 < adder.BadFiles.Count)
                {
                    // For example, 5 added and 2 bad gives the format arguments 5 and 7.
                    MessageHelper.ShowInformation(this,
                        string.Format(StringResources.PaneBilingual_AddBiRefFiles_SucceedMulti,
                        adder.AddedFiles.Count, adder.BadFiles.Count + adder.AddedFiles.Count));
                }
            }
            catch (Exception ex)
            {
                MessageHelper.ShowError(this, ex.Message);
            }
        }

        #endregion

        #region event-handlers

        private void BeforeSelectedFolderChanged(object sender, BeforeSelectedFolderChangedEventArgs e)
        {
            // Runs before the folder switch, so the factory already has the new folder's language
            // when the rows are created.
            _listItemFactory.Language = TargetFileData.FolderLang(e.Folder);
        }
        
        void SelectedFolderChanged(object sender, EventArgs e)
        {
            // The refresh makes the reference-file columns reflect the current folder and any
            // additions or removals.
            _fileExplorerControl.FileListControl.Refresh();
        }

        void SelectedFilesChanged(object sender, EventArgs e)
        {
            // nTotal counts every selected file, but nWithRef counts only the translatable ones
            // that have a reference file in the folder's language.
            Language lang = SelectedLang;
            int nTotal = _fileExplorerControl.SelectedFiles.Length;
            int nWithRef = 0;
            foreach (ITranslatableFile transfile in
                NewCollection<ITranslatableFile, IProjectFile>(_fileExplorerControl.SelectedFiles))
            {
                if (null != transfile.GetBilingualReferenceFile(lang))
                {
                    ++nWithRef;
                }
            }

            // Adding to the selection is allowed only for exactly one file that has no reference
            // yet. For example, two selected files with none give Add disabled and Remove
            // disabled.
            _menuItemAddFilesToSelected.Enabled = _menuItemContextAdd.Enabled = (1 == nTotal) && (0 == nWithRef);
            _menuItemRemoveSelected.Enabled = _menuItemContextRemove.Enabled = (0 < nWithRef);

            _menuItemRemoveFromProject.Enabled = false;
            // Without a project, Remove From Project stays disabled.
            if (null == _prj)
            {
                return;
            }
            // Remove From Project is enabled if any source translatable file has a reference in
            // any target language. The break leaves only the inner loop, and the flag stays true.
            foreach (ITranslatableFile transfile in _prj.GetTranslatableFiles(_prj.SourceLanguage))
            {
                foreach (Language targetlang in _prj.TargetLanguages)
                {
                    if (null != transfile.GetBilingualReferenceFile(targetlang))
                    {
                        _menuItemRemoveFromProject.Enabled = true;
                        break;
                    }
                }
            }
        }

        private void _fileExplorerListControl_KeyPressed(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    // Delete performs the same removal as the Remove Selected menu item and marks
                    // the key as handled.
                    _menuItemRemoveSelected_Click(sender, e);
                    e.Handled = true;
                    break;
            }
        }

        private void _checkBoxDescendant_CheckedChanged(object sender, EventArgs e)
        {
            _fileExplorerControl.AllDescendants = _checkBoxDescendant.Checked;
        }

        private void _buttonFilesAdd_Click(object sender, EventArgs e)
        {
            // The drop-down appears at the button's right edge, aligned with its top.
            _contextMenuStripAdd.Show(_buttonFilesAdd, _buttonFilesAdd.Width, 0);
        }

        private void _menuItemAddFolder_Click(object sender, EventArgs e)
        {
            // The dialog opens in the last remembered folder and returns null when cancelled.
            string foldername = Util.ShowFolderBrowserDialog(
                this, StringResources.PaneBilingual_AddBiRefFolder_Description,
                NewProjectWizard.GetLastFolder(NewProjectWizard.SETTING_LASTFOLDER_CONTEXTTM),
                Garletor.Desktop.Common.BrowseFlags.EditBox
                | Garletor.Desktop.Common.BrowseFlags.NewDialogStyle
                | Garletor.Desktop.Common.BrowseFlags.NoNewFolderButton
                );
            if (null == foldername)
            {
                return;
            }

            try
            {
                NewProjectWizard.SetLastFolder(NewProjectWizard.SETTING_LASTFOLDER_CONTEXTTM, foldername);
                List<string> folderpaths = new List<string>();

                DirectoryInfo diFolder = new DirectoryInfo(foldername);
                // Collects every file with the TTX extension in the chosen folder and all of its
                // subfolders.
                foreach (FileInfo fi in diFolder.GetFiles("*" + FileTypes.TTXFileExtension, SearchOption.AllDirectories))
                {
                    folderpaths.Add(fi.FullName);
                }

                // Passes a null file list and a default Language, unlike the per-file add, which
                // passes the selection and the folder's language.
                AddBilingualReferenceFiles(new BilingualFileAdder(_prj, null, new Language(), folderpaths, true));
            }
            catch (Exception ex)
            {
                MessageHelper.ShowError(this, ex.Message);
            }
        }

        private void _menuItemAddFilesToSelected_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                // Multiple selection is allowed only when more than one list row is selected.
                dialog.Multiselect = (1 < _fileExplorerControl.FileListControl.List.SelectedRows.Count);
                // The TTX filter comes first and is therefore the default, followed by all files.
                dialog.Filter = string.Join("|",
                    new string[] { FileTypes.TTXFileFilter, FileTypes.AllFilesFilter });
                dialog.InitialDirectory = NewProjectWizard.GetLastFolder(NewProjectWizard.SETTING_LASTFOLDER_CONTEXTTM);
                if (dialog.ShowDialog(AppUtil.DefaultOwnerForm) != DialogResult.OK)
                {
                    return;
                }
                NewProjectWizard.SetLastFolder(NewProjectWizard.SETTING_LASTFOLDER_CONTEXTTM, dialog.FileName);

                try
                {
                    // The adder receives the selected translatable files, the folder's language
                    // and every file chosen in the dialog.
                    AddBilingualReferenceFiles(new BilingualFileAdder(
                        _prj,
                        NewCollection<ITranslatableFile, IProjectFile>(_fileExplorerControl.SelectedFiles),
                        SelectedLang,
                        dialog.FileNames,
                        true));
                }
                catch (Exception ex)
                {
                    MessageHelper.ShowError(this, ex.Message);
                }
            }
        }

        private void _menuItemAddMap_Click(object sender, EventArgs e)
        {
            string mapfilename;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = ContextTMWizardFileMapAdder.Filter;
                dialog.InitialDirectory = NewProjectWizard.GetLastFolder(NewProjectWizard.SETTING_LASTFOLDER_CONTEXTTM);
                if (dialog.ShowDialog(AppUtil.DefaultOwnerForm) != DialogResult.OK)
                {
                    return;
                }
                // Only the chosen name is kept, because the dialog is disposed before the add
                // runs.
                mapfilename = dialog.FileName;
            }

            try
            {
                // The map adder works from the selected folder and its language rather than from
                // the selected files.
                AddBilingualReferenceFiles(new ContextTMWizardFileMapAdder(_prj, _fileExplorerControl.SelectedFolder, SelectedLang, mapfilename));
            }
            catch (Exception ex)
            {
                MessageHelper.ShowError(this, ex.Message);
            }
        }

        private void _buttonRemove_Click(object sender, EventArgs e)
        {
            _contextMenuStripRemove.Show(_buttonRemove, _buttonRemove.Width, 0);
        }

        private void _menuItemRemoveSelected_Click(object sender, EventArgs e)
        {
            try
            {
                // Removes references only for the current folder's language, and only from
                // selected files that are translatable. Failures go to AppUtil.HandleException
                // rather than to a plain message box.
                _filedata.RemoveBilingualReferenceFiles(
                    NewCollection<ITranslatableFile, IProjectFile>(_fileExplorerControl.SelectedFiles),
                    SelectedLang);
            }
            catch (Exception ex)
            {
                AppUtil.HandleException(this, ex);
            }
        }

        private void _menuItemRemoveFromProject_Click(object sender, EventArgs e)
        {
            try
            {
                // Calls the overload without a language on every source translatable file,
                // covering all target languages.
                _filedata.RemoveBilingualReferenceFiles(_prj.GetTranslatableFiles(_prj.SourceLanguage));
            }
            catch (Exception ex)
            {
                AppUtil.HandleException(this, ex);
            }
        }

        #endregion

        #endregion
    }

    #region BilingualFileListItem

    /// <summary>
    /// A list row whose properties the file list reads by name. Each getter looks up the reference
    /// file for the language fixed at construction, so a read reflects the project's current state.
    /// </summary>
    class BilingualFileListItem : FileListItem
    {
        Language _lang;
        public BilingualFileListItem(IProjectFile file, Language lang)
            : base(file)
        {
            _lang = lang;
        }

        public string BilingualReferenceFileName
        {
            get
            {
                IBilingualReferenceFile biref = this.TranslatableFile.GetBilingualReferenceFile(_lang);
                // An empty string stands for "no reference file", so the cell appears blank.
                return null == biref ? "" : biref.Filename;
            }
        }

        public string BilingualReferenceFileLocalPath
        {
            get
            {
                IBilingualReferenceFile biref = this.TranslatableFile.GetBilingualReferenceFile(_lang);
                return null == biref ? "" : biref.LocalFilePath;
            }
        }

        /// <summary>
        /// Backs CheckBoxEnabledDataMember, so the reviewed checkbox can be changed only when a
        /// reference file exists.
        /// </summary>
        public bool BilingualReferenceFileReviewedEnabled
        {
            get
            {
                IBilingualReferenceFile biref = this.TranslatableFile.GetBilingualReferenceFile(_lang);
                return (null != biref);
            }
        }

        public bool BilingualReferenceFileReviewed
        {
            get
            {
                IBilingualReferenceFile biref = this.TranslatableFile.GetBilingualReferenceFile(_lang);
                return (null == biref) ? false : biref.IsReviewed;
            }
            set
            {
                // Without a reference file the value is dropped, so checking such a row changes
                // nothing.
                IBilingualReferenceFile biref = this.TranslatableFile.GetBilingualReferenceFile(_lang);
                if (null != biref)
                {
                    biref.IsReviewed = value;
                }
            }
        }

        /// <summary>
        /// Backs the text of the reviewed column; it is always empty so only the checkbox shows,
        /// and values written to it are discarded.
        /// </summary>
        public string Dummy { get { return ""; } set { } }
    }

    #endregion

    #region BilingualFileListItemFactory

    class BilingualFileListItemFactory : IFileListItemFactory
    {
        Language _lang;

        public BilingualFileListItemFactory()
        {
            // Rows created before the first folder change carry this default Language.
            _lang = new Language();
        }

        public Language Language { get { return _lang; } set { _lang = value; } }

        #region IFileListItemFactory Members

        public FileListItem CreateFileListItem(IProjectFile projectFile)
        {
            // Captures the current language; setting Language later does not affect rows that
            // already exist.
            return new BilingualFileListItem(projectFile, _lang);
        }

        public FileListItem CreateFileListItem(ITaskFile taskFile)
        {
            // This page lists only project files; asking it for a task-file row throws.
            throw new NotSupportedException();
        }

        #endregion
    }

    #endregion
}
