/*
 * Lets the user pick one translation memory from a chosen server, shown as a tree with one root
 * node per container and database server pair. On load it restores the expand-all preference and
 * fills the server combo box. Selecting a server starts an AsyncWorker that runs
 * GetTranslationMemoriesWorker.GetTranslationMemories and then AfterGetTranslationMemories, which
 * rebuilds the tree. Callers read SelectedTranslationMemoryServer and SelectedTranslationMemory
 * once the dialog closes. Filter has to be set before the dialog loads to affect the first
 * listing, because the first server selection already triggers a load.
 */
using System;
using System.Collections.Generic;
using Garletor.Desktop.Common;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
    public class SelectTranslationMemoryDialog : Form
    {
        /// <summary>
        /// Image indexes follow the order of the image list built in InitializeComponent: 0 is
        /// container.gif and 1 is TranslationMemory.gif.
        /// </summary>
        private const int IMAGEINDEX_CONTAINER = 0;
        private const int IMAGEINDEX_TM = 1;
        /// <summary>
        /// Key under which the expand-all check box state is kept in UserSettings.
        /// </summary>
        private const string EXPANDALL_SETTING = "SelectTranslationMemoryDialog.ExpandAllByDefault";

        /// <summary>
        /// Set only while a load is pending; AfterGetTranslationMemories reads its results and then
        /// clears it.
        /// </summary>
        private GetTranslationMemoriesWorker _getTranslationMemoriesWorker;
        private AsyncWorker _asyncWorker;
        /// <summary>
        /// Optional; when null, every translation memory of the server is listed.
        /// </summary>
        private ITranslationMemoryFilter _filter;

        private IContainer components;
        private ButtonPanel _buttonPanel;
        private Label _tmServerLabel;
        private TreeView _tmsTree;
        private Label _tmsLabel;
        private ComboBox _tmServersComboBox;
        private Button _tmServersButton;
        private ImageList _imageList;
        private CheckBox _expandAllCheckBox;
        private TableLayoutPanel _tableLayoutPanel;

        public SelectTranslationMemoryDialog()
        {
            InitializeComponent();
        }

        public ITranslationMemoryFilter Filter
        {
            get { return _filter; }
            set { _filter = value; }
        }

        /// <summary>
        /// Null when the combo box has no selection.
        /// </summary>
        public ITranslationMemoryServer SelectedTranslationMemoryServer
        {
            get { return _tmServersComboBox.SelectedItem as ITranslationMemoryServer; }
        }

        /// <summary>
        /// Only translation memory leaf nodes carry a Tag, so container, message and error nodes
        /// give null here, and so does no selection.
        /// </summary>
        public IPhysicalTranslationMemory SelectedTranslationMemory
        {
            get
            {
                if (_tmsTree.SelectedNode == null)
                {
                    return null;
                }
                return (IPhysicalTranslationMemory)_tmsTree.SelectedNode.Tag;
            }
        }

        /// <summary>
        /// LoadSettings runs before the servers are loaded so the first tree build sees the
        /// restored expand state. The handler is attached last so that restoring the check box
        /// neither writes the setting back nor expands or collapses the tree.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadSettings();
            UpdateButtons();
            LoadTranslationMemoryServers();
            _expandAllCheckBox.CheckedChanged += new EventHandler(_expandAllCheckBox_CheckedChanged);
        }

        private void _expandAllCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The preference is saved at once, not when the dialog closes.
            UserSettings.Set(EXPANDALL_SETTING, _expandAllCheckBox.Checked);
            if (_expandAllCheckBox.Checked)
            {
                _tmsTree.ExpandAll();
            }
            else
            {
                _tmsTree.CollapseAll();
            }
        }

        private void LoadSettings()
        {
            object val = UserSettings.Get(EXPANDALL_SETTING);
            // A missing setting defaults to expanded.
            _expandAllCheckBox.Checked = (val != null ? Convert.ToBoolean(val) : true);
        }

        /// <summary>
        /// Rebuilds the combo box while keeping the earlier selection, matched by reference. For
        /// example, if the selected server is still present at position 2, index 2 is selected
        /// again; if it is gone, index 0 is used; an empty list gives -1. Setting SelectedIndex
        /// raises SelectedIndexChanged, which reloads the tree.
        /// </summary>
        private void LoadTranslationMemoryServers()
        {
            // Captured before Clear, which drops the selection.
            ITranslationMemoryServer originalServer = this.SelectedTranslationMemoryServer;
            _tmServersComboBox.Items.Clear();
            ITranslationMemoryServer[] tmServers = ServerManager.Application.TranslationMemoryServers;
            int i = 0;
            int index = -1;
            foreach (ITranslationMemoryServer tms in tmServers)
            {
                _tmServersComboBox.Items.Add(tms);
                if (originalServer == tms)
                {
                    index = i;
                }
                i++;
            }
            if (index == -1 && _tmServersComboBox.Items.Count > 0)
            {
                index = 0;
            }
            _tmServersComboBox.SelectedIndex = index;
        }

        /// <summary>
        /// Requests cancellation of an unfinished earlier load before starting one for the current
        /// server. With no server selected, the tree is just emptied.
        /// </summary>
        private void LoadTranslationMemories()
        {
            if (_asyncWorker != null)
            {
                if (!_asyncWorker.IsCompleted)
                {
                    _asyncWorker.Cancel();
                }
            }
            ITranslationMemoryServer server = this.SelectedTranslationMemoryServer;
            if (server != null)
            {
                _getTranslationMemoriesWorker = new GetTranslationMemoriesWorker(server, _filter);
                _asyncWorker = new AsyncWorker(this, new AsyncWorkerStart(_getTranslationMemoriesWorker.GetTranslationMemories), new AsyncWorkerStart(AfterGetTranslationMemories), true);
                _asyncWorker.Start();
            }
            else
            {
                _tmsTree.Nodes.Clear();
            }
        }

        /// <summary>
        /// Skips the work when no load is pending or the form is being disposed, because the tree
        /// control must not be touched then.
        /// </summary>
        private void AfterGetTranslationMemories()
        {
            if (_getTranslationMemoriesWorker != null
                && !this.Disposing && !this.IsDisposed)
            {
                // Cleared first so GetOrCreateContainerNode cannot reuse container nodes left from
                // the previous server.
                _tmsTree.Nodes.Clear();
                if (_getTranslationMemoriesWorker.Completed)
                {
                    IPhysicalTranslationMemory[] tms = _getTranslationMemoriesWorker.TranslationMemories;
                    if (tms.Length > 0)
                    {
                        foreach (IPhysicalTranslationMemory tm in tms)
                        {
                            TreeNode containerNode = GetOrCreateContainerNode(tm.Container, tm.DatabaseServerName);
                            AddTranslationMemoryNode(containerNode, tm);
                        }
                        if (_expandAllCheckBox.Checked)
                        {
                            _tmsTree.ExpandAll();
                        }
                        // Scrolls to the top. This is reached only when at least one memory was
                        // added, so Nodes[0] exists.
                        _tmsTree.Nodes[0].EnsureVisible();
                    }
                    else
                    {
                        // Placeholder node with no image and no Tag, so selecting it leaves OK
                        // disabled.
                        TreeNode node = new TreeNode();
                        node.Text = StringResources.SelectTranslationMemoryDialog_NoTranslationMemoriesAvailable;
                        node.ImageIndex = -1;
                        node.SelectedImageIndex = -1;
                        _tmsTree.Nodes.Add(node);
                    }
                }
                else
                {
                    // On failure, the worker's message is shown as a single node in place of a
                    // tree.
                    TreeNode node = new TreeNode();
                    node.Text = _getTranslationMemoriesWorker.ErrorMessage;
                    node.ImageIndex = -1;
                    node.SelectedImageIndex = -1;
                    _tmsTree.Nodes.Add(node);
                }
                _getTranslationMemoriesWorker = null;
                _asyncWorker = null;
            }
        }

        /// <summary>
        /// Looks for a root node by its text using a linear search. For example, container "Main"
        /// on server "db01" gives "Main@db01", and a second memory with the same pair reuses that
        /// node.
        /// </summary>
        private TreeNode GetOrCreateContainerNode(string container, string databaseServer)
        {
            string name = container + "@" + databaseServer;
            foreach (TreeNode containerNode in _tmsTree.Nodes)
            {
                if (containerNode.Text == name)
                {
                    return containerNode;
                }
            }
            TreeNode node = new TreeNode();
            node.Text = name;
            node.ToolTipText = string.Format(StringResources.SelectTranslationMemoryDialog_ContainerNode_ToolTip, container, databaseServer);
            node.ImageIndex = IMAGEINDEX_CONTAINER;
            node.SelectedImageIndex = IMAGEINDEX_CONTAINER;
            _tmsTree.Nodes.Add(node);
            return node;
        }

        /// <summary>
        /// The Tag links the node to its memory; SelectedTranslationMemory reads it back.
        /// </summary>
        private TreeNode AddTranslationMemoryNode(TreeNode containerNode, IPhysicalTranslationMemory tm)
        {
            TreeNode node = new TreeNode();
            node.Text = tm.FullName;
            node.ImageIndex = IMAGEINDEX_TM;
            node.SelectedImageIndex = IMAGEINDEX_TM;
            node.Tag = tm;
            containerNode.Nodes.Add(node);
            return node;
        }

        /// <summary>
        /// OK is enabled only while a translation memory leaf is selected.
        /// </summary>
        private void UpdateButtons()
        {
            _buttonPanel.GetButton(Buttons.OK).Enabled = SelectedTranslationMemory != null;
        }

        /// <summary>
        /// The server list is reloaded whatever the dialog returns, since servers may have been
        /// added or removed there.
        /// </summary>
        private void _tmServersButton_Click(object sender, EventArgs e)
        {
            using (TranslationMemoryServersDialog dialog = new TranslationMemoryServersDialog())
            {
                dialog.ShowDialog(this);
                LoadTranslationMemoryServers();
            }
        }

        private void _buttonPanel_ButtonClicked(Button sender, Buttons buttonType)
        {

        }

        private void _tmServersComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadTranslationMemories();
        }

        private void _tmsTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            UpdateButtons();
        }

        /// <summary>
        /// A double-click accepts the dialog only on a translation memory leaf; on other nodes
        /// nothing is closed.
        /// </summary>
        private void _tmsTree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (this.SelectedTranslationMemory != null)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Fetches and filters one server's memories. It catches every exception and records a
        /// message, so the completion callback checks Completed and ErrorMessage and never sees the
        /// exception.
        /// </summary>
        private class GetTranslationMemoriesWorker
        {
            private ITranslationMemoryServer _server;
            private ITranslationMemoryFilter _filter;
            private List<IPhysicalTranslationMemory> _tms;
            private bool _completed;
            string _errorMessage;

            public GetTranslationMemoriesWorker(ITranslationMemoryServer server,
                ITranslationMemoryFilter filter)
            {
                _server = server;
                _filter = filter;
            }

            public void GetTranslationMemories()
            {
                try
                {
                    _tms = new List<IPhysicalTranslationMemory>();
                    IPhysicalTranslationMemory[] arrayTms = _server.TranslationMemories;
                    if (_filter != null)
                    {
                        foreach (IPhysicalTranslationMemory tm in arrayTms)
                        {
                            // A memory is kept when Filter returns true.
                            if (_filter.Filter(tm))
                            {
                                _tms.Add(tm);
                            }
                        }
                    }
                    else
                    {
                        _tms.AddRange(arrayTms);
                    }
                    _completed = true;
                }
                catch (LogonCanceledException)
                {
                    _completed = false;
                    _errorMessage = StringResources.SelectTranslationMemoryDialog_LogonCanceled;
                }
                catch (Exception ex)
                {
                    _completed = false;
                    _errorMessage = string.Format(StringResources.SelectTranslationMemoryDialog_FailedToRetrieveTms, ex.Message);
                }
            }

            public IPhysicalTranslationMemory[] TranslationMemories
            {
                // Returns a new array on each call; read only after Completed is true, by which
                // point _tms has been filled.
                get { return _tms.ToArray(); }
            }

            public bool Completed
            {
                get { return _completed; }
            }

            public string ErrorMessage
            {
                get { return _errorMessage; }
            }
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            base.OnHelpRequested(hevent);
            Garletor.Desktop.Common.Help.ShowHelp(this, Help.HIDD_SELECTING_A_SERVER_BASED_TRANSLATION_MEMORY);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectTranslationMemoryDialog));
            _buttonPanel = new ButtonPanel();
            _tmServerLabel = new Label();
            _tmsTree = new TreeView();
            _imageList = new ImageList(components);
            _tmsLabel = new Label();
            _tmServersComboBox = new ComboBox();
            _tmServersButton = new Button();
            _expandAllCheckBox = new CheckBox();
            _tableLayoutPanel = new TableLayoutPanel();
            _tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _buttonPanel
            // 
            _buttonPanel.ButtonHeight = 23;
            _buttonPanel.ButtonMargin = 8;
            _buttonPanel.ButtonRightMargin = 8;
            _buttonPanel.ButtonTopMargin = 8;
            _buttonPanel.ButtonWidth = 75;
            resources.ApplyResources(_buttonPanel, "_buttonPanel");
            _buttonPanel.Name = "_buttonPanel";
            _buttonPanel.ButtonClicked += new ButtonClickEventHandler(_buttonPanel_ButtonClicked);
            // 
            // _tmServerLabel
            // 
            resources.ApplyResources(_tmServerLabel, "_tmServerLabel");
            _tmServerLabel.Name = "_tmServerLabel";
            // 
            // _tmsTree
            // 
            resources.ApplyResources(_tmsTree, "_tmsTree");
            _tmsTree.ImageList = _imageList;
            _tmsTree.Name = "_tmsTree";
            _tmsTree.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(_tmsTree_NodeMouseDoubleClick);
            _tmsTree.AfterSelect += new TreeViewEventHandler(_tmsTree_AfterSelect);
            // 
            // _imageList
            // 
            _imageList.ImageStream = (ImageListStreamer)resources.GetObject("_imageList.ImageStream");
            _imageList.TransparentColor = Color.Transparent;
            _imageList.Images.SetKeyName(0, "container.gif");
            _imageList.Images.SetKeyName(1, "TranslationMemory.gif");
            // 
            // _tmsLabel
            // 
            resources.ApplyResources(_tmsLabel, "_tmsLabel");
            _tmsLabel.Name = "_tmsLabel";
            // 
            // _tmServersComboBox
            // 
            resources.ApplyResources(_tmServersComboBox, "_tmServersComboBox");
            _tmServersComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            _tmServersComboBox.FormattingEnabled = true;
            _tmServersComboBox.Name = "_tmServersComboBox";
            _tmServersComboBox.SelectedIndexChanged += new EventHandler(_tmServersComboBox_SelectedIndexChanged);
            // 
            // _tmServersButton
            // 
            resources.ApplyResources(_tmServersButton, "_tmServersButton");
            _tmServersButton.Name = "_tmServersButton";
            _tmServersButton.UseVisualStyleBackColor = true;
            _tmServersButton.Click += new EventHandler(_tmServersButton_Click);
            // 
            // _expandAllCheckBox
            // 
            resources.ApplyResources(_expandAllCheckBox, "_expandAllCheckBox");
            _expandAllCheckBox.Checked = true;
            _expandAllCheckBox.CheckState = CheckState.Checked;
            _expandAllCheckBox.Name = "_expandAllCheckBox";
            _expandAllCheckBox.UseVisualStyleBackColor = true;
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(_tableLayoutPanel, "_tableLayoutPanel");
            _tableLayoutPanel.Controls.Add(_tmServerLabel, 0, 0);
            _tableLayoutPanel.Controls.Add(_tmServersComboBox, 1, 0);
            _tableLayoutPanel.Controls.Add(_tmServersButton, 2, 0);
            _tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // SelectTranslationMemoryDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(_tableLayoutPanel);
            this.Controls.Add(_expandAllCheckBox);
            this.Controls.Add(_tmsLabel);
            this.Controls.Add(_tmsTree);
            this.Controls.Add(_buttonPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectTranslationMemoryDialog";
            _tableLayoutPanel.ResumeLayout(false);
            _tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
