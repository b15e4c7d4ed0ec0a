using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace Garletor.Desktop.Studio.Common
{
    /// <remarks>
    /// customized TreeView
    /// </remarks>
    public class FolderTreeControl : System.Windows.Forms.TreeView
    {
        private IFileData _fileData;
        private EventHandler _foldersChangedEventHandler;
        private FolderEventHandler _folderChangedEventHandler;
        private System.Windows.Forms.ImageList imageList1;
        private System.ComponentModel.IContainer components;

        private Font _lazyDefaultLabelFont;
        private Color _defaultLabelColor = Color.Blue;

        /// <summary>
        /// Handlers are created once and kept in fields so the same delegate instances can later be
        /// unsubscribed from a replaced file data object.
        /// </summary>
        public FolderTreeControl()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            _foldersChangedEventHandler = new EventHandler(FoldersChanged);
            _folderChangedEventHandler = new FolderEventHandler(FolderChanged);
            // Only the text is owner drawn; the control still draws lines, images and expand
            // buttons, and DrawNode must paint the node text itself.
            DrawMode = TreeViewDrawMode.OwnerDrawText;
            DrawNode += new DrawTreeNodeEventHandler(FolderTreeControl_DrawNode);
        }

        /// <summary>
        /// Paints the node background, its text, an optional label to the right of the node bounds,
        /// and a dotted focus rectangle. Every node is expected to carry a Folder in its Tag.
        /// </summary>
        private void FolderTreeControl_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // Skip invalid tree nodes
            if (e.Bounds.X == -1 && e.Bounds.Height == 0) return;

            // implementation of draw node
            Folder folder = e.Node.Tag as Folder;

            bool selected = (e.State & TreeNodeStates.Selected) != 0;

            // The background fills the node bounds, not e.Bounds, so the highlight covers the
            // whole node text area.
            e.Graphics.FillRectangle(selected ? SystemBrushes.Highlight : Brushes.White, e.Node.Bounds);

            // Font precedence is the folder font, then the node font, then the tree font.
            Font nodeFont = folder.Font != null ? folder.Font : e.Node.NodeFont;
            if (nodeFont == null) nodeFont = ((TreeView)sender).Font;
            // While a node is selected the highlight text colour wins over the folder colour, so
            // the text stays readable on the highlight brush.
            Color foreColor = selected ? SystemColors.HighlightText : folder.Color != Color.Empty ? folder.Color : SystemColors.WindowText;
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            sf.Trimming = StringTrimming.None;
            sf.FormatFlags = StringFormatFlags.NoWrap;
            using (Brush brush = new SolidBrush(foreColor))
            {
                e.Graphics.DrawString(e.Node.Text, nodeFont, brush, e.Bounds, sf);
            }

            // The label is drawn just past the node bounds, 2 pixels to the right, and takes the
            // width the measured label text needs.
            if (folder.LabelText != null)
            {
                Font labelFont = folder.LabelFont != null ? folder.LabelFont : DefaultLabelFont;
                Color labelColor = folder.LabelColor.IsEmpty ? DefaultLabelColor : folder.LabelColor;
                StringFormat labelSF = new StringFormat();
                labelSF.Alignment = StringAlignment.Center;
                labelSF.LineAlignment = StringAlignment.Center;
                labelSF.Trimming = StringTrimming.None;
                labelSF.FormatFlags = StringFormatFlags.NoWrap;

                SizeF size = e.Graphics.MeasureString(folder.LabelText, labelFont);
                // The measured width is truncated to an int, so a label measuring 40.7 pixels gets
                // a 40 pixel rectangle.
                RectangleF labelRect = new Rectangle(e.Bounds.Right + 2, e.Bounds.Top, (int)size.Width, e.Bounds.Height);
                using (Brush brush = new SolidBrush(labelColor))
                {
                    e.Graphics.DrawString(folder.LabelText, labelFont, brush, labelRect, labelSF);
                }
            }

            if ((e.State & TreeNodeStates.Focused) != 0)
            {
                using (Pen focusPen = new Pen(Color.Black))
                {
                    focusPen.DashStyle = DashStyle.Dot;
                    Rectangle focusBounds = e.Node.Bounds;
                    // The focus rectangle shrinks by one pixel in each direction so its right and
                    // bottom edges stay inside the node bounds.
                    focusBounds.Size = new Size(focusBounds.Width-1, focusBounds.Height-1);
                    e.Graphics.DrawRectangle(focusPen, focusBounds);
                }
            }
        }

        /// <summary>
        /// The default label font is created on first use from the tree font family at size 7 and
        /// is then kept for the life of the control.
        /// </summary>
        private Font DefaultLabelFont
        {
            get
            {
                if (_lazyDefaultLabelFont == null)
                {
                    _lazyDefaultLabelFont = new Font(this.Font.FontFamily, 7);
                }
                return _lazyDefaultLabelFont;
            }
        }

        private Color DefaultLabelColor
        {
            get { return _defaultLabelColor; }
        }


        /// <summary>
        /// Gets or sets the file data in the project.
        /// </summary>
        /// <value>The file data in the project.</value>
        [DefaultValue(null)]
        [Browsable(false)]
        public IFileData FileData
        {
            get { return _fileData; }
            // Assigning the same object does nothing. Going from null to an object, or from an
            // object to null, rebuilds the tree. Going from one object to another merges by folder
            // name, so existing nodes are kept.
            set
            {
                if (_fileData != value)
                {
                    if (_fileData == null || value == null)
                    {
                        // Traditional 'one-off' assignment
                        if (_fileData != null)
                        {
                            _fileData.FoldersChanged -= _foldersChangedEventHandler;
                            _fileData.FolderChanged -= _folderChangedEventHandler;
                        }
                        _fileData = value;
                        // Nodes are cleared before the new root folders are added, and this also
                        // happens when the new value is null.
                        Nodes.Clear();
                        if (_fileData != null)
                        {
                            foreach (Folder folder in _fileData.GetRootFolders())
                            {
                                AddFolder(Nodes, folder).Expand();
                            }
                            SelectedNode = Nodes.Count > 0 ? Nodes[0] : null;
                            foreach (TreeNode node in Nodes)
                            {
                                node.Expand();
                            }
                            // Subscription happens only after the tree is filled, so change events
                            // cannot arrive while the nodes are still being built.
                            _fileData.FoldersChanged += _foldersChangedEventHandler;
                            _fileData.FolderChanged += _folderChangedEventHandler;
                        }
                    }
                    else
                    {
                        // replace an existing assignment
                        _fileData.FoldersChanged -= _foldersChangedEventHandler;
                        _fileData.FolderChanged -= _folderChangedEventHandler;
                        _fileData = value;
                        ArrayList folders = new ArrayList();
                        folders.AddRange(_fileData.GetRootFolders());
                        // Replace matches nodes by folder name rather than by the Folder object,
                        // because the new file data supplies new Folder instances.
                        Replace(Nodes, folders);
                        // A selected node that was removed (a root folder renamed, as the project
                        // root is) leaves no selection or a node outside the tree: select the first
                        // root, as a first assignment does.
                        if (SelectedNode == null || SelectedNode.TreeView != this)
                            SelectedNode = Nodes.Count > 0 ? Nodes[0] : null;
                        foreach (TreeNode node in Nodes)
                        {
                            node.Expand();
                        }
                        _fileData.FoldersChanged += _foldersChangedEventHandler;
                        _fileData.FolderChanged += _folderChangedEventHandler;
                    }

                }
            }
        }

        /// <summary>
        /// Gets the currently selected folder, if any. Null, otherwise.
        /// </summary>
        /// <value>The selected folder, if any.</value>
        public Folder SelectedFolder
        {
            get { return (SelectedNode != null) ? ((Folder)SelectedNode.Tag) : null; }
        }

        /// <summary>
        /// Get the currently selected link, if any. Null, otherwise.
        /// </summary>
        public Link SelectedLink
        {
            get { return (SelectedFolder != null) ? new Link { Data = SelectedFolder } : null; }
        }

        /// <summary>
        /// Selects the file data in the specified path project folder
        /// </summary>
        /// <param name="path">The full path.</param>
        /// <returns>True if there is a match; False otherwise.</returns>
        public bool SelectFolder(string path)
        {
            TreeNode node = GetFolderTreeNode(path);
            if (node != null)
            {
                SelectedNode = node;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Selects the file data in the specified path project folder
        /// </summary>
        /// <param name="parentNodeIndex">The parent node index.</param>
        /// <param name="path">The full path.</param>
        /// <returns>True if there is a match; False otherwise.</returns>
        public bool SelectFolder(int parentNodeIndex, string path)
        {
            TreeNode node = GetFolderTreeNode(parentNodeIndex, path);
            if (node != null)
            {
                SelectedNode = node;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Selects the folder at the specified path, or, the last partial match
        /// that can be found for the specified path.
        /// </summary>
        /// <param name="path">The path to a folder.</param>
        public void SelectDeepestFolder(string path)
        {
            TreeNode node = GetDeepestFolderTreeNode(path);
            if (node != null)
            {
                SelectedNode = node;
            }
        }

        /// <summary>
        /// Gets the tree node in this tree at the specified path, or null.
        /// </summary>
        /// <param name="path">The file data.</param>
        /// <returns>The folder tree node at the specified path or null.</returns>
        public TreeNode GetFolderTreeNode(string path)
        {
            // Path segments are separated by backslashes and compared without regard to case. An
            // empty path, or an empty segment such as one from a trailing backslash, stops the
            // walk at the current node. The walk starts at each root in turn and returns the first
            // full match.
            if (Nodes.Count == 0)
                return null;

            if (path == "")
                return Nodes[0];

            string[] names = path.Split(new char[] { '\\' });
            foreach (TreeNode node in Nodes)
            {
                TreeNode candidate = node;
                // The first segment is searched among the children of the root node, so the root's
                // own name is not part of the path.
                for (int ix = 0; ix < names.Length; ++ix)
                {
                    if (names[ix] == "")
                        return candidate;

                    candidate = GetFolderTreeNode(candidate, names[ix]);
                    if (candidate == null)
                        break;
                }
                if (candidate != null)
                    return candidate;
            }
            return null;
        }

        /// <summary>
        /// Gets the tree node in this tree at the specified path, or null.
        /// </summary>
        /// <param name="parentNodeIndex">Index of the parent node.</param>
        /// <param name="path">The folder path.</param>
        /// <returns>The folder tree node at the specified path or null.</returns>
        public TreeNode GetFolderTreeNode(int parentNodeIndex, string path)
        {
            if (Nodes.Count == 0)
                return null;

            if (path == "")
                return Nodes[parentNodeIndex];

            string[] names = path.Split(new char[] { '\\' });
            TreeNode candidate = Nodes[parentNodeIndex];
            for (int ix = 0; ix < names.Length; ++ix)
            {
                if (names[ix] == "")
                    return candidate;

                candidate = GetFolderTreeNode(candidate, names[ix]);
                if (candidate == null)
                    break;
            }
            if (candidate != null)
                return candidate;

            return null;
        }

        /// <summary>
        /// Gets tree node of folder at the given path, or the closest
        /// partial match.
        /// </summary>
        /// <param name="path">The folder path.</param>
        /// <returns>The tree node of the folder at the given path, or
        /// the last partial match found.</returns>
        public TreeNode GetDeepestFolderTreeNode(string path)
        {
            if (Nodes.Count == 0)
                return null;

            if (path == "")
                return Nodes[0];

            string[] names = path.Split(new char[] { '\\' });
            int score = -1;
            TreeNode best = null;
            foreach (TreeNode node in Nodes)
            {
                TreeNode candidate = node;
                int partmatch = 0;
                for (int ix = 0; ix < names.Length; ++ix)
                {
                    partmatch++;
                    if (names[ix] == "")
                        return candidate;

                    TreeNode next = GetFolderTreeNode(candidate, names[ix]);
                    if (next == null)
                    {
                        if (partmatch > score)
                        {
                            best = candidate;
                            score = partmatch;
                        }
                        break;
                    }
                    candidate = next;
                    if (ix == names.Length - 1)
                        return candidate;
                }
            }

            return best;
        }

        /// <summary>
        /// Gets the folder tree node for the named sub folder, or null.
        /// </summary>
        /// <param name="parent">The parent folder root node.</param>
        /// <param name="name">The name.</param>
        /// <returns>The tree node or null.</returns>
        public TreeNode GetFolderTreeNode(TreeNode parent, string name)
        {
            // A null parent searches the top-level nodes.
            TreeNodeCollection nodes = parent != null ? parent.Nodes : Nodes;
            foreach (TreeNode node in nodes)
            {
                Folder folder = (Folder)node.Tag;
                // ToLower uses the current culture, so matching can depend on the user's locale.
                if (folder.Name.ToLower().Equals(name.ToLower()))
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Updates all the ancestor folders of the given folder tree node.
        /// </summary>
        /// <param name="node">The folder tree node.</param>
        public void UpdateParentFolders(TreeNode node)
        {
            TreeNode curNode = node;
            while (curNode != null)
            {
                UpdateFolder(curNode);
                curNode = curNode.Parent;
            }
        }

        /// <summary>
        /// Updates all the ancestor and child folders of the given folder tree node.
        /// </summary>
        /// <param name="node">The folder tree node.</param>
        public void UpdateParentAndChildFolders(TreeNode node)
        {
            UpdateParentFolders(node);
            UpdateChildFolders(node);
        }

        /// <summary>
        /// Updates all the child folders of the given folder tree node.
        /// </summary>
        /// <param name="node">The folder tree node.</param>
        public void UpdateChildFolders(TreeNode node)
        {
            UpdateFolder(node);
            foreach (TreeNode child in node.Nodes)
            {
                UpdateChildFolders(child);
            }
        }

        /// <summary>
        /// Node text is assigned only when it differs, so an unchanged name does not make the tree
        /// redraw the node.
        /// </summary>
        public void UpdateFolder(TreeNode node)
        {
            Folder folder = (Folder)node.Tag;
            if (node.Text != folder.DisplayName)
                node.Text = folder.DisplayName;
            node.ToolTipText = folder.ToolTipText;
            node.ImageIndex = folder.ImageIndex;
            node.SelectedImageIndex = folder.SelectedImageIndex;
        }

        protected override void Dispose(bool disposing)
        {
            // call class base Dispose callback
            if (disposing)
            {
                // components only created if designer loads control
                if (null != components)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FolderTreeControl));
            this.imageList1 = new System.Windows.Forms.ImageList(components);
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            // 
            // FolderTreeControl
            // 
            this.HideSelection = false;
            this.HotTracking = true;
            resources.ApplyResources(this, "$this");
            this.ImageList = this.imageList1;
            this.ShowRootLines = false;
            this.Sorted = true;
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Recursively adds the folder and all of its subfolders. If reading the subfolders throws,
        /// the error is shown and the node is still returned with whatever children were added
        /// before the failure.
        /// </summary>
        private TreeNode AddFolder(TreeNodeCollection nodes, Folder folder)
        {
            TreeNode node = new TreeNode(folder.DisplayName);
            node.Tag = folder;
            node.ToolTipText = folder.ToolTipText;
            nodes.Add(node);
            node.ImageIndex = folder.ImageIndex;
            node.SelectedImageIndex = folder.SelectedImageIndex;

            try
            {
                ICollection folders = folder.GetFolders();
                foreach (Folder subFolder in folders)
                {
                    AddFolder(node.Nodes, subFolder);
                }
            }
            catch (Exception ex)
            {
                // The AddFolder is called by more than one event, so we cannot just let it go.
                AppUtil.HandleException(this.FindForm(), ex);
            }
            return node;
        }

        /// <summary>
        /// Define the method that calls the foldersChangedEventHandler event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        protected void FoldersChanged(object sender, EventArgs e)
        {
            // When a Form's Invoke method is called, the call propagates from the thread pool thread to the main thread,
            // which then processes the request and returns the results to the thread pool thread.
            if (InvokeRequired)
            {
                // Invoke blocks until the UI thread has handled the change, so events raised off
                // the UI thread are processed in the order they were raised.
                Invoke(new EventHandler(FoldersChanged), new object[] { sender, e });
                return;
            }

            ArrayList folders = new ArrayList();
            folders.AddRange(_fileData.GetRootFolders());
            Update(Nodes, folders);

            foreach (TreeNode node in Nodes)
            {
                node.Expand();
            }
        }


        /// <summary>
        /// Define the method that calls the folderChangedEventHandler event.
        /// </summary>
        /// <param name="rootNodeIndex">The index of the root node.</param>
        /// <param name="folder">The changed folder.</param>
        protected void FolderChanged(int rootNodeIndex, Folder folder)
        {
            // When a Form's Invoke method is called, the call propagates from the thread pool thread to the main thread,
            // which then processes the request and returns the results to the thread pool thread.
            if (InvokeRequired)
            {
                Invoke(new FolderEventHandler(FolderChanged), new object[] { rootNodeIndex, folder });
                return;
            }

            // The folder is searched only under the root at rootNodeIndex. If it is not found, the
            // whole tree is merged again from the root folders.
            TreeNode node = GetFolderTreeNode(rootNodeIndex, folder.FullPath);
            if (node != null)
            {
                UpdateFolder(node);
            }
            else
            {
                ArrayList folders = new ArrayList();
                folders.AddRange(_fileData.GetRootFolders());
                Update(Nodes, folders);
                foreach (TreeNode childNode in Nodes)
                {
                    childNode.Expand();
                }
            }
        }


        /// <summary>
        /// Update the tree control root nodes and its child nodes.
        /// </summary>
        /// <param name="folders">The project folders.</param>
        private void Update(TreeNodeCollection nodes, IList folders)
        {
            foreach (Folder folder in folders)
            {
                TreeNode node = FindTreeNode(nodes, folder);
                if (node != null)
                {
                    node.Tag = folder;
                    UpdateFolder(node);
                    Update(node.Nodes, folder.GetFolders());
                }
                else
                {
                    AddFolder(nodes, folder);
                }
            }

            // Remove folders that no longer exist (e.g., that were dragged away
            // or deleted).
            ArrayList nodesToRemove = new ArrayList();
            foreach (TreeNode node in nodes)
            {
                // Contains uses Equals, so a node kept by value equality above also survives here.
                if (!folders.Contains(node.Tag))
                {
                    nodesToRemove.Add(node);
                }
            }

            foreach (TreeNode node in nodesToRemove)
            {
                node.Remove();
            }
        }

        private TreeNode FindTreeNode(TreeNodeCollection nodes, Folder folder)
        {
            foreach (TreeNode node in nodes)
            {
                // Also compare by value, in order to find the node when a folder
                // is copied and pasted in a different path from the current path
                if ((Folder)node.Tag == folder || node.Tag.Equals(folder))
                    return node;
            }

            return null;
        }

        /// <summary>
        /// Replaces the given folder tree node with the given folder.
        /// </summary>
        /// <param name="node">The folder tree node.</param>
        /// <param name="folder">The folder.</param>
        public void ReplaceFolder(TreeNode node, Folder folder)
        {
            // The new folder takes the parent of the node being replaced, so its Parent matches
            // where it sits in the tree.
            if (node.Parent != null && node.Parent.Tag != null)
                folder.Parent = (Folder)node.Parent.Tag;

            node.Tag = folder;
            UpdateFolder(node);
            Replace(node.Nodes, folder.GetFolders());
        }

        private void Replace(TreeNodeCollection nodes, IList folders)
        {
            //Note:
            //      When a folder is dragged to a new location, the Folder objects are changed
            //      but not the tree nodes.  Therefore a node's Tag property may still be
            //      pointing to an old Folder object, so the nodes are matched by folder name.
            foreach (Folder folder in folders)
            {
                TreeNode node = FindTreeNodeByFolderName(nodes, folder);

                if (node != null)
                {
                    node.Tag = folder;
                    // parent node of folder is already exist, call update.
                    UpdateFolder(node);
                    // Recursing with the new child folders keeps the Tag of every existing
                    // descendant pointing at the current Folder objects.
                    Replace(node.Nodes, folder.GetFolders());
                }
                else
                {
                    AddFolder(nodes, folder);
                }
            }

            // Remove folders that no longer exist (e.g., that were dragged away
            // or deleted).
            for (int i = 0; i < nodes.Count; ++i)
            {
                // After the matching loop every kept node's Tag is one of folders, so only
                // unmatched nodes fail Contains. Decrementing i keeps the index on the next node
                // after a removal.
                if (!folders.Contains(nodes[i].Tag))
                {
                    nodes.RemoveAt(i);
                    i--;
                }
            }
        }

        private TreeNode FindTreeNodeByFolderName(TreeNodeCollection nodes, Folder folder)
        {
            foreach (TreeNode node in nodes)
            {
                //In Add case Node is Null, but if it already exist, then it is good to reuse it.
                if (((Folder)node.Tag).Name.ToLower() == folder.Name.ToLower())
                    return node;
            }

            return null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A right click selects the node under the cursor before base handling, so a context
            // menu acts on that node. A click on empty space sets the selection to null.
            if (e.Button == MouseButtons.Right)
            {
                TreeNode node = GetNodeAt(e.X, e.Y);
                this.SelectedNode = node;
            }

            base.OnMouseDown(e);
        }
    }
}
