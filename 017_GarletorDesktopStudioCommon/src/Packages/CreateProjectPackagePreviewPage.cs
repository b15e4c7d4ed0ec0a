/*
 * Lets the user divide a project's files among packages. Each package appears as a root folder in
 * the file explorer's tree, and files or subfolders move between packages by drag and drop or
 * through a move dialog. LoadData wraps the wizard data in a ProjectPackagesFileData and hands it
 * to the explorer; moves go through that object. The PackageInfoControl above the file list edits
 * the selected package, and its UpdateData must succeed before the tree selection changes, a
 * package is added, or the wizard moves back or forward.
 */
namespace Garletor.Desktop.Studio.Common.Packages
{
    #region Using directives
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using Garletor.Desktop.Common;
    using Garletor.ProjectApi;
    #endregion

    /// <summary>
    /// The package preview panel in the Create Project Package wizard.
    /// </summary>
    public class CreateProjectPackagePreviewPage : WizardInteriorPage
    {
        #region Private fields

        private System.ComponentModel.IContainer components;

        // The package data.
        private ProjectPackagesFileData _fileData;

        // The last tree node we dragged over
        private TreeNode _lastDragOverTreeNode;
        // The font to use id drag over tree node
        private Font _lazyDragOverTreeNodeFont;

        // The panel on the right hand side.
        private PackageInfoControl _packageInfoControl;

        #endregion

        #region Constructors
        /// <summary>
        /// Creates a new instgance of the wizard page.
        /// </summary>
        public CreateProjectPackagePreviewPage()
        {
            // InitializeComponent must run first because Init reaches into _fileExplorerControl,
            // which the designer code creates.
            InitializeComponent();

            // Extra initialisation here.
            Init();
        }

        protected override void Dispose(bool disposing)
        {
            // components is the designer container, released only on an explicit dispose and only
            // when it was created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The explorer spans all seven columns of row 1. The package buttons sit in columns 0 and
        /// 1 of row 2, and the file buttons sit in columns 4 to 6. Texts and positions come from
        /// the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateProjectPackagePreviewPage));
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._packagesLabel = new System.Windows.Forms.Label();
            this._addPackageButton = new System.Windows.Forms.Button();
            this._removePackageButton = new System.Windows.Forms.Button();
            this._moveButton = new System.Windows.Forms.Button();
            this._fileExplorerControl = new Garletor.Desktop.Studio.Common.FileExplorerControl();
            this._removeFilesButton = new System.Windows.Forms.Button();
            this._addFilesButton = new System.Windows.Forms.Button();
            this._bodyPanel.SuspendLayout();
            this._tableLayoutPanel.SuspendLayout();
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
            this._tableLayoutPanel.Controls.Add(this._packagesLabel, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._addPackageButton, 0, 2);
            this._tableLayoutPanel.Controls.Add(this._removePackageButton, 1, 2);
            this._tableLayoutPanel.Controls.Add(this._moveButton, 6, 2);
            this._tableLayoutPanel.Controls.Add(this._fileExplorerControl, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._removeFilesButton, 5, 2);
            this._tableLayoutPanel.Controls.Add(this._addFilesButton, 4, 2);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _packagesLabel
            // 
            resources.ApplyResources(this._packagesLabel, "_packagesLabel");
            this._tableLayoutPanel.SetColumnSpan(this._packagesLabel, 2);
            this._packagesLabel.Name = "_packagesLabel";
            // 
            // _addPackageButton
            // 
            resources.ApplyResources(this._addPackageButton, "_addPackageButton");
            this._addPackageButton.Name = "_addPackageButton";
            this._addPackageButton.UseVisualStyleBackColor = true;
            this._addPackageButton.Click += new System.EventHandler(this._addPackageButton_Click);
            // 
            // _removePackageButton
            // 
            resources.ApplyResources(this._removePackageButton, "_removePackageButton");
            this._removePackageButton.Name = "_removePackageButton";
            this._removePackageButton.UseVisualStyleBackColor = true;
            this._removePackageButton.Click += new System.EventHandler(this._removePackageButton_Click);
            // 
            // _moveButton
            // 
            resources.ApplyResources(this._moveButton, "_moveButton");
            this._moveButton.Name = "_moveButton";
            this._moveButton.UseVisualStyleBackColor = true;
            this._moveButton.Click += new System.EventHandler(this._moveButton_Click);
            // 
            // _fileExplorerControl
            // 
            this._fileExplorerControl.AllDescendants = false;
            resources.ApplyResources(this._fileExplorerControl, "_fileExplorerControl");
            this._tableLayoutPanel.SetColumnSpan(this._fileExplorerControl, 7);
            this._fileExplorerControl.FileData = null;
            this._fileExplorerControl.FileListContextMenuStrip = null;
            this._fileExplorerControl.GroupAuxiliaryFiles = true;
            this._fileExplorerControl.Name = "_fileExplorerControl";
            this._fileExplorerControl.OnlyShowTranslatableFiles = false;
            this._fileExplorerControl.ShowFileProperties = false;
            this._fileExplorerControl.UniqueName = null;
            // 
            // _removeFilesButton
            // 
            resources.ApplyResources(this._removeFilesButton, "_removeFilesButton");
            this._removeFilesButton.Name = "_removeFilesButton";
            this._removeFilesButton.UseVisualStyleBackColor = true;
            this._removeFilesButton.Click += new System.EventHandler(this._removeFilesButton_Click);
            // 
            // _addFilesButton
            // 
            resources.ApplyResources(this._addFilesButton, "_addFilesButton");
            this._addFilesButton.Name = "_addFilesButton";
            this._addFilesButton.UseVisualStyleBackColor = true;
            this._addFilesButton.Click += new System.EventHandler(this._addFilesButton_Click);
            // 
            // CreateProjectPackagePreviewPage
            // 
            this.Image = global::Garletor.Desktop.Studio.Common.ImageResources.package_next;
            this.Name = "CreateProjectPackagePreviewPage";
            resources.ApplyResources(this, "$this");
            this._bodyPanel.ResumeLayout(false);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        #endregion

        #region Private methods

        /*
         * Extra initialisation.
         */
        private void Init()
        {
            // First clear any columns that are in the list
            _fileExplorerControl.FileListControl.List.Columns.Clear();

            // Then add only the columns we want to display
            _fileExplorerControl.FileListControl.List.Columns.AddRange(new DataListColumn[]
                                                               {
                                                                   _fileExplorerControl.FileListControl.LcidColumn, 
                                                                   _fileExplorerControl.FileListControl.ActualNameColumn,
                                                                   _fileExplorerControl.FileListControl.StatusColumn,
                                                                   _fileExplorerControl.FileListControl.WordCountColumn,
                                                                   _fileExplorerControl.FileListControl.UntranslatedWordCountColumn,
                                                                   _fileExplorerControl.FileListControl.VerificationColumn,
                                                                   _fileExplorerControl.FileListControl.SizeColumn,
                                                                   _fileExplorerControl.FileListControl.OwnerColumn,
                                                                   _fileExplorerControl.FileListControl.ImportedProjectPackageColumn,
                                                                   _fileExplorerControl.FileListControl.TypeColumn,
                                                                   _fileExplorerControl.FileListControl.RoleColumn,
                                                                   _fileExplorerControl.FileListControl.FilterDefinitionColumn,
                                                                   _fileExplorerControl.FileListControl.PathColumn,
                                                                   _fileExplorerControl.FileListControl.NameColumn,
                                                               });
            // Rows dragged out of the file list start a Move drag carrying the selected files as
            // an IProjectFile array, which is the type CanDrop and the tree's DragDrop look for.
            _fileExplorerControl.FileListControl.List.RowsDragged += FileListList_RowsDragged;

            // Overrides the true value set by InitializeComponent.
            _fileExplorerControl.GroupAuxiliaryFiles = false;

            // The tree both starts drags, through ItemDrag, and accepts them. AllowDrop must be
            // true, or DragEnter, DragOver and DragDrop are never raised.
            _fileExplorerControl.FolderTreeControl.ItemDrag += FolderTreeControl_ItemDrag;
            _fileExplorerControl.FolderTreeControl.AllowDrop = true;
            _fileExplorerControl.FolderTreeControl.DragOver += FolderTreeControl_DragOver;
            _fileExplorerControl.FolderTreeControl.DragEnter += FolderTreeControl_DragEnter;
            _fileExplorerControl.FolderTreeControl.DragLeave += FolderTreeControl_DragLeave;
            _fileExplorerControl.FolderTreeControl.DragDrop += FolderTreeControl_DragDrop;

            // BeforeSelect lets the page veto a selection change while the package panel holds
            // input it cannot commit.
            _fileExplorerControl.FolderTreeControl.BeforeSelect += FolderTreeControl_BeforeSelect;
            _fileExplorerControl.SelectedFolderChanged += _fileExplorerControl_SelectedFolderChanged;
            _fileExplorerControl.SelectedFilesChanged += _fileExplorerControl_SelectedFilesChanged;

            _packageInfoControl = new PackageInfoControl();
            // The info panel takes the place of the file list header, so the selected package's
            // details show above its files.
            _fileExplorerControl.FileListHeaderControl = _packageInfoControl;

            _fileExplorerControl.FolderTreeControl.ShowNodeToolTips = true;

            _packageInfoControl.NameChanged += _packageInfoControl_NameChanged;
        }

        /// <summary>
        /// Writes the edited name into the selected package, then refreshes the display name of its
        /// root folder so the tree label follows. SelectedFolder is non-null here, because
        /// SelectedPackage returns null when no folder is selected.
        /// </summary>
        void _packageInfoControl_NameChanged(object sender, EventArgs e)
        {
            PackageData pkg = SelectedPackage;
            if (pkg != null)
            {
                pkg.Name = _packageInfoControl.PackageName;
                _fileData.SetPackageFolderDisplayName(_fileExplorerControl.SelectedFolder.Root, true);
            }
        }

        /// <summary>
        /// If UpdateData refuses the panel's input, setting Cancel keeps the tree on the current
        /// package so the input is not lost. When the input is accepted, the root's display name is
        /// refreshed, since a new name may just have been committed.
        /// </summary>
        private void FolderTreeControl_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            PackageData pkg = SelectedPackage;
            if (pkg != null)
            {
                // Check whether the package can be updated
                e.Cancel = !_packageInfoControl.UpdateData();
                // If it can then refresh names
                if (!e.Cancel)
                {
                    Folder folder = _fileExplorerControl.SelectedFolder;
                    _fileData.SetPackageFolderDisplayName(folder.Root, true);
                }
            }
        }

        /// <summary>
        /// Any folder inside a package resolves to that package through its root. Selecting a
        /// folder whose root carries no PackageData clears the panel.
        /// </summary>
        private void _fileExplorerControl_SelectedFolderChanged(object sender, EventArgs e)
        {
            PackageData pkg = SelectedPackage;
            if (pkg != null)
            {
                _packageInfoControl.SetData(Data.Project, pkg);
            }
            else
            {
                _packageInfoControl.SetData(null, null);
            }

            UpdateButtons();
        }

        private void _fileExplorerControl_SelectedFilesChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        /// <summary>
        /// The drag carries the Folder object itself, which DragDrop reads back with
        /// GetData(typeof(Folder)).
        /// </summary>
        private void FolderTreeControl_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Only allowed to move packages, not the Root folder
            if (_fileExplorerControl.SelectedFolder.Parent != null)
            {
                _fileExplorerControl.FolderTreeControl.DoDragDrop(_fileExplorerControl.SelectedFolder, DragDropEffects.Move);
            }
        }

        private void FileListList_RowsDragged(DataList sender)
        {
            sender.Body.DoDragDrop(_fileExplorerControl.FileListControl.SelectedProjectFiles, DragDropEffects.Move);
        }

        private void FolderTreeControl_DragEnter(object sender, DragEventArgs e)
        {
            UpdateDropEffect(e);
        }

        /// <summary>
        /// This runs on every pointer move, so the effect and the bold highlight track the node
        /// under the pointer.
        /// </summary>
        private void FolderTreeControl_DragOver(object sender, DragEventArgs e)
        {
            UpdateDropEffect(e);
        }

        /// <summary>
        /// Clears the highlight when the pointer leaves the tree mid-drag.
        /// </summary>
        private void FolderTreeControl_DragLeave(object sender, EventArgs e)
        {
            UpdateLastDragOverTreeNode(null);
        }

        /// <summary>
        /// CanDrop passes only root nodes, so the target folder's Tag is the destination package.
        /// For a folder drop, the source package is the dragged folder's root. For a file drop, the
        /// source package is the root of the tree's selected folder, since the dragged files come
        /// from the list showing that folder.
        /// </summary>
        private void FolderTreeControl_DragDrop(object sender, DragEventArgs e)
        {
            if (CanDrop(e))
            {
                TreeNode node = GetDropTargetTreeNode(e);
                Folder folder = (Folder)node.Tag;
                PackageData pkg = (PackageData)folder.Tag;

                if (e.Data.GetDataPresent(typeof(Folder)))
                {
                    Folder srcFolder = (Folder)e.Data.GetData(typeof(Folder));
                    PackageData srcPkg = (PackageData)srcFolder.Root.Tag;

                    _fileData.MoveFolder(srcFolder, srcPkg, pkg);
                }
                else
                {
                    PackageData srcPkg = (PackageData)_fileExplorerControl.FolderTreeControl.SelectedFolder.Root.Tag;
                    IProjectFile[] selectedFiles = (IProjectFile[])e.Data.GetData(typeof(IProjectFile[]));
                    
                    _fileData.MoveFiles(selectedFiles, srcPkg, pkg);
                }
            }

            // Runs whether or not the drop was accepted, so no node stays bold afterwards.
            UpdateLastDragOverTreeNode(null);
        }

        /*
         * Work out whether to allow a move while dragging.
         */

        private void UpdateDropEffect(DragEventArgs e)
        {
            // A refused position also clears the highlight, so only valid targets are shown bold.
            if (CanDrop(e))
            {
                e.Effect = DragDropEffects.Move;
                UpdateLastDragOverTreeNode(GetDropTargetTreeNode(e));
            }
            else
            {
                e.Effect = DragDropEffects.None;
                UpdateLastDragOverTreeNode(null);
            }
        }

        /*
         * Gets the node we're dragging over.
         */

        private TreeNode GetDropTargetTreeNode(DragEventArgs e)
        {
            // The event gives screen coordinates, so they are converted to tree client coordinates
            // before hit testing. GetNodeAt returns null over empty space.
            return _fileExplorerControl.FolderTreeControl.GetNodeAt(_fileExplorerControl.FolderTreeControl.PointToClient(new Point(e.X, e.Y)));
        }

        /*
         * We can only drop on to packages, not the root or unassigned folders.
         */

        private bool CanDrop(DragEventArgs e)
        {
            // A drop is allowed only when the pointer is over a node, the data is a Folder or an
            // IProjectFile array, the node's folder is a root (Parent is null), and that root is
            // not the root of the selected folder. For example, files from a subfolder of package
            // A dropped on A's root are refused, while the same files dropped on B's root are
            // accepted. This relies on a folder being selected during the drag.
            Folder srcFolder = _fileExplorerControl.SelectedFolder;
            TreeNode node = GetDropTargetTreeNode(e);
            if (node != null && (e.Data.GetDataPresent(typeof(Folder)) || e.Data.GetDataPresent(typeof(IProjectFile[]))))
            {
                Folder dstFolder = (Folder)node.Tag;
                if (dstFolder.Parent == null && !ReferenceEquals(dstFolder, srcFolder.Root))
                {
                    return true;
                }
            }

            return false;
        }

        /*
         * Indicate the tree node we are dragging over if its a valid drop target.
         */

        void UpdateLastDragOverTreeNode(TreeNode node)
        {
            // The reference check skips repeated DragOver events over the same node. The previous
            // node gets the tree's own font back and the new node is made bold. Passing null only
            // restores.
            if (!ReferenceEquals(node, _lastDragOverTreeNode))
            {
                // Back to normal drop target colour
                if (_lastDragOverTreeNode != null)
                {
                    _lastDragOverTreeNode.NodeFont = _fileExplorerControl.FolderTreeControl.Font;
                }

                if (node != null)
                {
                    node.NodeFont = GetDragOverTreeNodeFont();
                }
                _lastDragOverTreeNode = node;
            }
        }

        /*
         * Lazily creates the font to use for drag over tree nodes.
         */
        private Font GetDragOverTreeNodeFont()
        {
            // The bold font is built once from the tree's font and then reused for every
            // highlighted node.
            lock (this)
            {
                if (_lazyDragOverTreeNodeFont == null)
                {
                    _lazyDragOverTreeNodeFont = new Font(_fileExplorerControl.FolderTreeControl.Font, FontStyle.Bold);
                }
            }
            return _lazyDragOverTreeNodeFont;
        }

        /*
         * Gets/sets the selected package.
         */
        private PackageData SelectedPackage
        {
            // Returns the package of the selected folder's root, or null when nothing is selected
            // or the root's Tag is not a PackageData.
            get
            {
                Folder selectedFolder = _fileExplorerControl.SelectedFolder;
                if (selectedFolder == null)
                {
                    return null;
                }
                return (selectedFolder.Root.Tag as PackageData);
            }
            
            // Scans only the top-level nodes and selects the first whose folder Tag is the given
            // package. Setting SelectedNode raises the tree's BeforeSelect, so the panel's
            // UpdateData runs again. If no node matches, the selection is left as it was.
            set
            {
                foreach (TreeNode treeNode in _fileExplorerControl.FolderTreeControl.Nodes)
                {
                    Folder folder = (Folder)treeNode.Tag;
                    // Only package root folders have PackageData as tag
                    PackageData pckg = folder.Tag as PackageData;
                    // Is the folder a package folder, if so see if its the one we want
                    if (pckg != null && pckg == value)
                    {
                        _fileExplorerControl.FolderTreeControl.SelectedNode = treeNode;
                        break;
                    }
                }
            }
        }

        public CreateProjectPackageWizardData Data
        {
            get
            {
                // The cast throws unless the page is hosted by a CreateProjectPackageWizard.
                return ((CreateProjectPackageWizard)Wizard).Data;
            }
        }

        public override void Init(bool back)
        {
            // When the user comes back from a later page, back is true and nothing is reloaded, so
            // earlier edits stay on screen.
            if (!back)
            {
                LoadData();
            }
        }

        /// <summary>
        /// Builds a new ProjectPackagesFileData on every call. Callers that add or remove packages
        /// in Data use this to rebuild the tree. The panel receives Data before the explorer gets
        /// the file data, and the selection is read only after the tree has been refilled.
        /// </summary>
        private void LoadData()
        {
            // Build the virtual file system
            _fileData = new ProjectPackagesFileData(Data);
            _packageInfoControl.Data = Data;            
            
            _fileExplorerControl.FileData = _fileData;

            PackageData pkg = SelectedPackage;
            if (pkg != null)
            {
                _packageInfoControl.SetData(Data.Project, pkg);
            }
            else
            {
                _packageInfoControl.SetData(null, null);
            }            

            UpdateButtons();
        }

        public override bool ValidateBack()
        {
            // Going back only requires the panel to commit its input. The per-package checks are
            // not applied.
            return _packageInfoControl.UpdateData();
        }

        public override bool ValidateNext()
        {            
            // See if we can update data for package we're on
            PackageData pkg = SelectedPackage;
            // The panel's input is committed first, so the checks below see the current name.
            if (!_packageInfoControl.UpdateData())
            {
                return false;
            }            

            // Check all packages have data
            foreach (PackageData package in Data.Packages)
            {
                if (package.ProjectFiles.Count == 0)
                {
                    MessageHelper.ShowError(this, StringResources.CreateProjectPackagePreviewPage_EmptyPackages);
                    return false;
                }

                if (Data.PackageFileExists(package.Name))
                {
                    MessageHelper.ShowError(this, string.Format(StringResources.PackageInfoControl_PackageXExists, package.Name));
                    return false;
                }
            }

            return true;
        }

        public override void Next()
        {
            
        }

        public override void Help()
        {
            Garletor.Desktop.Common.Help.ShowHelp(this, Garletor.Desktop.Studio.Common.Help.HIDD_EDITING_PROJECT_PACKAGES);
        }

        /// <summary>
        /// Remove needs a selected package and at least two packages, so one package always
        /// remains. Move needs selected files and another package to receive them.
        /// </summary>
        private void UpdateButtons()
        {
            PackageData pkg = SelectedPackage;

            _removePackageButton.Enabled = pkg != null && Data.Packages.Count > 1;
            _moveButton.Enabled = _fileExplorerControl.SelectedFiles.Length > 0 && Data.Packages.Count > 1;
        }

        private void _addPackageButton_Click(object sender, EventArgs e)
        {
            // New packages are added only after the current panel input commits. LoadData then
            // rebuilds the tree with the new package, and the setter selects it.
            if (_packageInfoControl.UpdateData())
            {
                // Get new package
                PackageData newPkg = Data.AddNewPackage();

                // Refresh package list, clearing selection
                LoadData();
                
                // Select the new package
                SelectedPackage = newPkg;
            }
        }

        private void _removePackageButton_Click(object sender, EventArgs e)
        {
            if (MessageHelper.AskYesNoQuestion(this, StringResources.CreateProjectPackagePreviewPage_ReallyRemove) == DialogResult.Yes)
            {
                PackageData removePkg = SelectedPackage;
                if (removePkg != null)
                {
                    // Work out a package to move files to
                    PackageData pkg = null;
                    // The loop keeps overwriting pkg, so the target is the last package other than
                    // the one being removed. With packages A, B and C, removing A sends its files
                    // to C.
                    foreach (PackageData p in Data.Packages)
                    {
                        if (!ReferenceEquals(p, removePkg))
                        {
                            pkg = p;
                        }
                    }

                    // If we have is move files to it and refresh
                    if (pkg != null)
                    {
                        // All files of the removed package are moved out before it leaves
                        // Data.Packages, and LoadData then rebuilds the tree without it.
                        _fileData.MoveFiles(removePkg.ProjectFiles.ToArray(), removePkg, pkg);

                        Data.Packages.Remove(removePkg);

                        LoadData();
                    }
                }
            }
        }

        private void _moveButton_Click(object sender, EventArgs e)
        {
            using (MoveToPackageDialog dialog = new MoveToPackageDialog())
            {
                dialog.Data = Data;
                dialog.Files = _fileExplorerControl.SelectedFiles;
                dialog.CurrentPackage = SelectedPackage;
                // The move uses the values read back from the dialog: its Files, its
                // CurrentPackage and the NewPackage chosen in it.
                if (dialog.ShowDialog(AppUtil.DefaultOwnerForm) == DialogResult.OK)
                {
                    _fileData.MoveFiles(dialog.Files, dialog.CurrentPackage, dialog.NewPackage);
                }
            }
        }

        private void _addFilesButton_Click(object sender, EventArgs e)
        {
            MessageHelper.ShowError("Not implemented!");
        }

        private void _removeFilesButton_Click(object sender, EventArgs e)
        {
            MessageHelper.ShowError("Not implemented!");
        }
        #endregion
        #region Private fields
        /// <summary>
        /// These controls are created and placed by InitializeComponent.
        /// </summary>
        private TableLayoutPanel _tableLayoutPanel;
        private Label _packagesLabel;
        private Button _addPackageButton;
        private Button _removePackageButton;
        private Button _moveButton;
        private FileExplorerControl _fileExplorerControl;
        private Button _removeFilesButton;
        private Button _addFilesButton;

        #endregion

    }
}
