/*
 * Hosts a two-pane settings editor: a tree of settings categories on the left and the selected
 * category's editor control on the right. The constructor creates three built-in categories and an
 * optional user-defined one, chosen from an application configuration section. The categories are
 * added to the tree on load and share one Settings object, which the Settings property clones
 * before use. Mode, TM and ReadOnly are forwarded to every category or to the shown editor.
 * Selecting a node first ends the open editor's edit, then swaps in the new editor and resizes the
 * host panel so a large editor scrolls instead of shrinking.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Configuration;
using System.Resources;
using System.Windows.Forms;

using Garletor.Desktop.Common;
using Garletor.ProjectApi.Settings;


namespace Garletor.Desktop.Studio.Settings
{
	public enum SettingsMode
	{
		System = 0x0,
		Project = 0x1,
		/// <summary>The system-wide defaults: another name for System.</summary>
		Global = System,
	}


	public class SettingsControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Indexes into _treeViewImageList. The first four are expected from the designer image
		/// stream. InitTreeViewImageList appends images in the order TM, XTranslate, STagger,
		/// Settings, so reordering those Add calls would break indexes 4 to 7.
		/// </summary>
		private const int EMPTY_IMAGE_INDEX = 0;
		private const int ARROW_IMAGE_INDEX = 1;
		private const int FOLDER_IMAGE_INDEX = 2;
		private const int SELECTED_FOLDER_IMAGE_INDEX = 3;
		private const int TM_IMAGE_INDEX = 4;
		private const int XTRANSLATE_IMAGE_INDEX = 5;
		private const int STAGGER_IMAGE_INDEX = 6; 
		private const int SETTINGS_IMAGE_INDEX = 7;

		/// <summary>
		/// Size of the shown editor before it is docked to Fill, used by UpdateScrollBars as the
		/// minimum area to keep visible.
		/// </summary>
		private int _minWidth;
		private int _minHeight;
		private SettingsMode _mode;
		private Garletor.ProjectApi.Settings.Settings _settings;
		private bool _readOnly;
		private TmSettingsCategory _tmSettingsCategory;
		private XTranslateSettingsCategory _xTranslateSettingsCategory;
		private STaggerSettingsCategory _sTagggerSettingsCategory;
		private UserDefinedSettingsCategory _userDefinedSettingsCategory;
		private Control _currentControl;
		private TreeNode _currentNode;
				
		public SettingsControl()
		{
			InitializeComponent();
			Init();
		}


		#region Initialization

		/// <summary>
		/// Returns null when the configuration section is absent or lists no types. Only the first
		/// listed type decides the kind of category: a category subclass is instantiated directly,
		/// an editor control type is wrapped, and an XML document category receives the whole list.
		/// A type equal to one of these base classes is not its own subclass and falls to the
		/// error. The cast throws if the section returns another object type.
		/// </summary>
		private static UserDefinedSettingsCategory GetUserDefinedSettingsCategory()
		{
			TypeListConfig config = (TypeListConfig) ConfigurationSettings.GetConfig("Garletor.Desktop.Studio.Settings/userDefinedSettings");

			if(config != null && config.Types.Count > 0)
			{
				Type type = (Type)config.Types[0];
				if(type.IsSubclassOf(typeof(UserDefinedSettingsCategory)))
				{
					return (UserDefinedSettingsCategory)Activator.CreateInstance(type);
				}
				else if(type.IsSubclassOf(typeof(SettingsEditorControl)))
				{					
					return new UserDefinedSettingsCategory(type);
				}
				else if(type.IsSubclassOf(typeof(XmlDocumentSettingsCategory)))
				{
					return new XmlUserDefinedSettingsCategory(config.Types);
				}
				else
				{
					throw new Exception(
						string.Format(
                            ResourceHelper.GetString(typeof(SettingsControl), "SettingsControl.Messages.Error.InvalidUserDefinedSettingsType"), 
							type.Name));
				}
			}
			
			return null;			
		}

		/// <summary>
		/// Runs after InitializeComponent, which creates the image list that InitTreeViewImageList
		/// fills.
		/// </summary>
		private void Init()
		{
			_tmSettingsCategory = new TmSettingsCategory();
			_xTranslateSettingsCategory = new XTranslateSettingsCategory();
			_sTagggerSettingsCategory = new STaggerSettingsCategory();
			_userDefinedSettingsCategory = GetUserDefinedSettingsCategory();

			InitTreeViewImageList();
		}

		private void InitTreeViewImageList()
		{
			_treeViewImageList.Images.Add(ImageResources.Settings_TmSettingsImage);
			_treeViewImageList.Images.Add(ImageResources.Settings_XTranslateSettingsImage);
			_treeViewImageList.Images.Add(ImageResources.Settings_STaggerSettingsImage);	
			_treeViewImageList.Images.Add(ImageResources.SettingsImage);
		}

		private void InitSettingsCategory(SettingsCategory rootSettingsCategory)
		{			
			AddSettingsCategory(rootSettingsCategory, null);			
		}

		/// <summary>
		/// Builds the tree recursively, storing the category in Tag; every event handler casts Tag
		/// back to SettingsCategory. Root nodes get their category's image. Non-root nodes with
		/// children get the folder image, and leaf nodes keep the tree's default.
		/// </summary>
		private void AddSettingsCategory(SettingsCategory settingsCategory, TreeNode parent)
		{			
			TreeNode node = new TreeNode(settingsCategory.Name);
			node.Tag = settingsCategory;

			if(parent == null)
			{
				node.ImageIndex = node.SelectedImageIndex = GetRootCategoryImageIndex(settingsCategory, false);
			}

			TreeNodeCollection nodeCollection = (parent == null) ? _treeView.Nodes : parent.Nodes;
			nodeCollection.Add(node);

			if(settingsCategory.SubCategories != null && settingsCategory.SubCategories.Count > 0)
			{
				if(parent != null)
				{
					node.ImageIndex = node.SelectedImageIndex = FOLDER_IMAGE_INDEX;
				}

				foreach(SettingsCategory category in settingsCategory.SubCategories)
				{
					AddSettingsCategory(category, node);
				}
			}	
		}

		/// <summary>
		/// UpdateCurrentControl dereferences its node, so the tree must reach an editor through
		/// first children, or loading fails.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			InitSettingsCategory(_tmSettingsCategory);
			InitSettingsCategory(_xTranslateSettingsCategory);
			InitSettingsCategory(_sTagggerSettingsCategory);

			InitUserDefinedSettingsCategory();

			UpdateCurrentControl(GetNodeWithEditor(_treeView.Nodes));
		}

		/// <summary>
		/// An XML category is not shown as a node itself; each of its subcategories becomes a
		/// separate root.
		/// </summary>
		private void InitUserDefinedSettingsCategory()
		{
			if(_userDefinedSettingsCategory != null)
			{
				if(_userDefinedSettingsCategory is XmlUserDefinedSettingsCategory)
				{
					foreach(SettingsCategory category in _userDefinedSettingsCategory .SubCategories)
					{
						InitSettingsCategory(category);
					}
				}
				else
				{
					InitSettingsCategory(_userDefinedSettingsCategory);
				}
			}
		}		

		/// <summary>
		/// Only the first node at each level is examined: the loop returns on its first pass
		/// whether or not an editor was found. When an editor is found, each ancestor on the path
		/// is expanded. An empty collection yields null.
		/// </summary>
		private TreeNode GetNodeWithEditor(TreeNodeCollection nodes)
		{
			foreach(TreeNode chldNode in nodes)
			{
				SettingsCategory category = (SettingsCategory)chldNode.Tag;
				if(category.HasEditor)
				{
					return chldNode;
				}
				else
				{
					TreeNode node = GetNodeWithEditor(chldNode.Nodes);
					if(node != null)
					{
						chldNode.Expand();
					}
					return node;
				}
			}

			return null;
		}
	
		#endregion


		#region Public properties

		[Browsable(false)]
		[ReadOnly(true)]
		public Garletor.ProjectApi.Settings.Settings Settings
		{
			// Ends the open editor's edit first so that its pending input reaches _settings before
			// it is returned.
			get
			{	
				EndCurrentEdit();								
				return _settings;
			}

			set
			{	
				lock(this)
				{
					// The categories edit the clone, so the caller's object changes only if it
					// reads the result back through the getter.
					_settings = (Garletor.ProjectApi.Settings.Settings)value.Clone();
					_tmSettingsCategory.TranslationMemorySettings = _settings.TranslationMemorySettings;
					_xTranslateSettingsCategory.XTranslateSettings = _settings.XTranslateSettings;
					_sTagggerSettingsCategory.STaggerSettings = _settings.STaggerSettings;
				
					if(_userDefinedSettingsCategory != null)
					{
						_userDefinedSettingsCategory.UserDefinedSettings = _settings.UserDefinedSettings;
					}											
				}																	
			}
		}

		/// <summary>
		/// For a root with its own image, that image is appended to the list on each call and its
		/// new index returned.
		/// </summary>
		private int GetRootCategoryImageIndex 
			(SettingsCategory rootCategory, bool includeLevel)
		{
			int imageIndex = -1;
			if(rootCategory == _tmSettingsCategory)
			{
				imageIndex = TM_IMAGE_INDEX;
			}
			else if(rootCategory == _xTranslateSettingsCategory)
			{
				imageIndex = XTRANSLATE_IMAGE_INDEX;
			}
			else if(rootCategory == _sTagggerSettingsCategory)
			{
				imageIndex = STAGGER_IMAGE_INDEX;
			}
			else if(rootCategory.Image == null)
			{
				imageIndex = SETTINGS_IMAGE_INDEX;
			}
			else
			{
				imageIndex = _treeViewImageList.Images.Add
					(rootCategory.Image, Color.White);	
			}		
	
			return imageIndex;
		}

		[Category("Behavior"), DefaultValue(false)]
		public bool ReadOnly
		{
			get {return _readOnly;}
			set 
			{
				// Applies at once to the shown editor; editors shown later pick it up in
				// UpdateCurrentControl.
				_readOnly = value;

				if(_currentControl != null)
				{
					_currentControl.Enabled = !_readOnly;
				}
			}
		}

		[Category("Behavior"), DefaultValue(SettingsMode.System)]
		public SettingsMode Mode
		{
			get {return _mode;}
			set 
			{
				// Categories are updated only when the value actually changes.
				if(_mode != value)
				{
					_mode = value;
					OnModeChanged();
				}
			}
		}

		
		private void OnModeChanged()
		{
			_tmSettingsCategory.Mode = _mode;
			_xTranslateSettingsCategory.Mode = _mode;
			_sTagggerSettingsCategory.Mode = _mode;

			if(_userDefinedSettingsCategory != null)
			{
				_userDefinedSettingsCategory.Mode = _mode;
			}
		}

		/// <summary>
		/// Write-only; the definition is handed to every category, including the user-defined one
		/// when it exists.
		/// </summary>
		[Browsable(false), DefaultValue(null)]
		public TMDefinition TM
		{
			set
			{				
				_tmSettingsCategory.TM = value;
				_xTranslateSettingsCategory.TM = value;
				_sTagggerSettingsCategory.TM = value;

				if(_userDefinedSettingsCategory != null)
				{
					_userDefinedSettingsCategory.TM = value;
				}
			}						
		}

		#endregion


		/// <summary>
		/// Any exception is swallowed, so reading Settings or changing selection goes on even if
		/// ending the edit fails.
		/// </summary>
		private void EndCurrentEdit()
		{
			try
			{				
				if(_currentControl != null)
				{					
					GuiUtil.EndCurrentEdit(_currentControl);
					// Reading the page's settings copies what it holds outside its bindings (such
					// as the export check boxes) into them.
					object settings = ((SettingsCategory)_currentNode.Tag).Settings;
				}				
			}			
			catch 
			{
				//ignore
			}
		}

		

		#region Event handling
	
		/// <summary>
		/// Edits on the page being left are ended before the page changes. An editorless node that
		/// is not yet expanded is opened, and the first editor beneath it is shown. An editorless
		/// node that is already expanded leaves the current page in place. Siblings are then
		/// collapsed so only one branch per level stays open.
		/// </summary>
		private void _treeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			EndCurrentEdit();

			SettingsCategory category = (SettingsCategory)e.Node.Tag;
			
			if(category.HasEditor)
			{
				UpdateCurrentControl(e.Node);
			}
			else if(!e.Node.IsExpanded)
			{
				e.Node.Expand();
				UpdateCurrentControl(GetNodeWithEditor(e.Node.Nodes));
			}
			
			TreeNodeCollection nodes = (e.Node.Parent == null) ? _treeView.Nodes : e.Node.Parent.Nodes;
			foreach(TreeNode node in nodes)
			{
				if (node != e.Node)
				{
					node.Collapse();
				}
			}
		}

		/// <summary>
		/// The previous non-root node loses its arrow and the new one gains it. Root nodes keep
		/// their category images. The editor's size is read before Dock is set to Fill, because
		/// Fill then resizes it to the panel.
		/// </summary>
		private void UpdateCurrentControl(TreeNode newNode)
		{
			if(_currentNode != null && _currentNode.Parent != null)
			{	
				_currentNode.ImageIndex = _currentNode.SelectedImageIndex = EMPTY_IMAGE_INDEX;
			}

			_currentNode = newNode;
			if(_currentNode.Parent != null)
			{
				_currentNode.ImageIndex = _currentNode.SelectedImageIndex = ARROW_IMAGE_INDEX;
			}

			SettingsCategory category = (SettingsCategory)_currentNode.Tag;

			_settingsPanel.Controls.Clear();
			_titleLabel.Visible = true;
			_titleLabel.Text = category.Name;
			_currentControl = category.Editor;
			_minWidth = _currentControl.Width;
			_minHeight = _currentControl.Height;
			_currentControl.Dock = System.Windows.Forms.DockStyle.Fill;	
			_currentControl.Enabled = !_readOnly;
			_settingsPanel.Controls.Add(_currentControl);
			UpdateScrollBars();
		}
	
		/// <summary>
		/// Root nodes keep their category image; only nested folders switch between open and closed
		/// icons.
		/// </summary>
		private void _treeView_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if(e.Node.Parent != null)
			{
				e.Node.ImageIndex = e.Node.SelectedImageIndex = SELECTED_FOLDER_IMAGE_INDEX;
			}
		}

		private void _treeView_AfterCollapse(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if(e.Node.Parent != null)
			{
				e.Node.ImageIndex = e.Node.SelectedImageIndex = FOLDER_IMAGE_INDEX;
			}
		}
	
		/// <summary>
		/// Toggles expansion of the node under the mouse pointer, but only when that node is the
		/// selected one.
		/// </summary>
		private void _treeView_Click(object sender, System.EventArgs e)
		{
			TreeNode node = _treeView.GetNodeAt(
				_treeView.PointToClient(Control.MousePosition));

			if(node != null && node.IsSelected)
			{
				if(node.IsExpanded)
				{
					node.Collapse();
				}
				else
				{
					node.Expand();
				}
			}
		}
		
		private void _scrollPanel_SizeChanged(object sender, System.EventArgs e)
		{
			UpdateScrollBars();			
		}

		/// <summary>
		/// Each axis where the scroll panel is smaller than the editor gets a fixed size of the
		/// editor's extent plus 5. For example, with a 300x400 panel and a 350x200 editor, only the
		/// width is short, so the settings panel docks Left at 355 wide and still fills the height.
		/// When neither axis is short, the panel docks Fill.
		/// </summary>
		private void UpdateScrollBars()
		{
			bool showHorzScrollBar = (_scrollPanel.Width < _minWidth);
			bool showVertScrollBar = (_scrollPanel.Height < _minHeight);

			if(showHorzScrollBar && !showVertScrollBar)
			{
				_settingsPanel.Dock = System.Windows.Forms.DockStyle.Left;
				_settingsPanel.Width = _minWidth + 5;
			}
			else if(!showHorzScrollBar && showVertScrollBar)
			{
				_settingsPanel.Dock = System.Windows.Forms.DockStyle.Top;
				_settingsPanel.Height = _minHeight + 5;
			}
			else if(showHorzScrollBar && showVertScrollBar)
			{
				_settingsPanel.Dock = System.Windows.Forms.DockStyle.None;
				_settingsPanel.Width = _minWidth + 5;
				_settingsPanel.Height = _minHeight + 5;
			}
			else
			{
				_settingsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			}
		}

		#endregion


		#region Component Designer generated code

		private System.Windows.Forms.Panel _treePanel;
		private System.Windows.Forms.TreeView _treeView;
		private System.Windows.Forms.Splitter _splitter;
		private System.Windows.Forms.Label _titleLabel;
		private System.Windows.Forms.Panel _rightPanel;
		private System.Windows.Forms.Panel _settingsPanel;		
		private System.Windows.Forms.ImageList _treeViewImageList;
		private System.Windows.Forms.Panel _scrollPanel;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Disposing components releases the image list created on that container.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Layout and text come from the resources of SettingsControl. The tree's four event
		/// handlers and the scroll panel's SizeChanged handler are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new ResourceManager(typeof(SettingsControl));
			this._treePanel = new System.Windows.Forms.Panel();
			this._treeView = new System.Windows.Forms.TreeView();
			this._treeViewImageList = new System.Windows.Forms.ImageList(this.components);
			this._splitter = new System.Windows.Forms.Splitter();
			this._rightPanel = new System.Windows.Forms.Panel();
			this._settingsPanel = new System.Windows.Forms.Panel();
			this._titleLabel = new System.Windows.Forms.Label();
			this._scrollPanel = new System.Windows.Forms.Panel();
			this._treePanel.SuspendLayout();
			this._rightPanel.SuspendLayout();
			this._scrollPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _treePanel
			// 
			this._treePanel.AccessibleDescription = resources.GetString("_treePanel.AccessibleDescription");
			this._treePanel.AccessibleName = resources.GetString("_treePanel.AccessibleName");
			this._treePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_treePanel.Anchor")));
			this._treePanel.AutoScroll = ((bool)(resources.GetObject("_treePanel.AutoScroll")));
			this._treePanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("_treePanel.AutoScrollMargin")));
			this._treePanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("_treePanel.AutoScrollMinSize")));
			this._treePanel.BackColor = System.Drawing.SystemColors.Window;
			this._treePanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_treePanel.BackgroundImage")));
			this._treePanel.Controls.Add(this._treeView);
			this._treePanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_treePanel.Dock")));
			this._treePanel.Enabled = ((bool)(resources.GetObject("_treePanel.Enabled")));
			this._treePanel.Font = ((System.Drawing.Font)(resources.GetObject("_treePanel.Font")));
			this._treePanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_treePanel.ImeMode")));
			this._treePanel.Location = ((System.Drawing.Point)(resources.GetObject("_treePanel.Location")));
			this._treePanel.Name = "_treePanel";
			this._treePanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_treePanel.RightToLeft")));
			this._treePanel.Size = ((System.Drawing.Size)(resources.GetObject("_treePanel.Size")));
			this._treePanel.TabIndex = ((int)(resources.GetObject("_treePanel.TabIndex")));
			this._treePanel.Text = resources.GetString("_treePanel.Text");
			this._treePanel.Visible = ((bool)(resources.GetObject("_treePanel.Visible")));
			// 
			// _treeView
			// 
			this._treeView.AccessibleDescription = resources.GetString("_treeView.AccessibleDescription");
			this._treeView.AccessibleName = resources.GetString("_treeView.AccessibleName");
			this._treeView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_treeView.Anchor")));
			this._treeView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_treeView.BackgroundImage")));
			this._treeView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_treeView.Dock")));
			this._treeView.Enabled = ((bool)(resources.GetObject("_treeView.Enabled")));
			this._treeView.Font = ((System.Drawing.Font)(resources.GetObject("_treeView.Font")));
			this._treeView.HotTracking = true;
			this._treeView.ImageIndex = ((int)(resources.GetObject("_treeView.ImageIndex")));
			this._treeView.ImageList = this._treeViewImageList;
			this._treeView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_treeView.ImeMode")));
			this._treeView.Indent = ((int)(resources.GetObject("_treeView.Indent")));
			this._treeView.ItemHeight = ((int)(resources.GetObject("_treeView.ItemHeight")));
			this._treeView.Location = ((System.Drawing.Point)(resources.GetObject("_treeView.Location")));
			this._treeView.Name = "_treeView";
			this._treeView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_treeView.RightToLeft")));
			this._treeView.Scrollable = false;
			this._treeView.SelectedImageIndex = ((int)(resources.GetObject("_treeView.SelectedImageIndex")));
			this._treeView.ShowLines = false;
			this._treeView.ShowPlusMinus = false;
			this._treeView.Size = ((System.Drawing.Size)(resources.GetObject("_treeView.Size")));
			this._treeView.TabIndex = ((int)(resources.GetObject("_treeView.TabIndex")));
			this._treeView.Text = resources.GetString("_treeView.Text");
			this._treeView.Visible = ((bool)(resources.GetObject("_treeView.Visible")));
			this._treeView.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this._treeView_AfterExpand);
			this._treeView.Click += new System.EventHandler(this._treeView_Click);
			this._treeView.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this._treeView_AfterCollapse);
			this._treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this._treeView_AfterSelect);
			// 
			// _treeViewImageList
			// 
			this._treeViewImageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("_treeViewImageList.ImageSize")));
			this._treeViewImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_treeViewImageList.ImageStream")));
			this._treeViewImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// _splitter
			// 
			this._splitter.AccessibleDescription = resources.GetString("_splitter.AccessibleDescription");
			this._splitter.AccessibleName = resources.GetString("_splitter.AccessibleName");
			this._splitter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_splitter.Anchor")));
			this._splitter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_splitter.BackgroundImage")));
			this._splitter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_splitter.Dock")));
			this._splitter.Enabled = ((bool)(resources.GetObject("_splitter.Enabled")));
			this._splitter.Font = ((System.Drawing.Font)(resources.GetObject("_splitter.Font")));
			this._splitter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_splitter.ImeMode")));
			this._splitter.Location = ((System.Drawing.Point)(resources.GetObject("_splitter.Location")));
			this._splitter.MinExtra = ((int)(resources.GetObject("_splitter.MinExtra")));
			this._splitter.MinSize = ((int)(resources.GetObject("_splitter.MinSize")));
			this._splitter.Name = "_splitter";
			this._splitter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_splitter.RightToLeft")));
			this._splitter.Size = ((System.Drawing.Size)(resources.GetObject("_splitter.Size")));
			this._splitter.TabIndex = ((int)(resources.GetObject("_splitter.TabIndex")));
			this._splitter.TabStop = false;
			this._splitter.Visible = ((bool)(resources.GetObject("_splitter.Visible")));
			// 
			// _rightPanel
			// 
			this._rightPanel.AccessibleDescription = resources.GetString("_rightPanel.AccessibleDescription");
			this._rightPanel.AccessibleName = resources.GetString("_rightPanel.AccessibleName");
			this._rightPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_rightPanel.Anchor")));
			this._rightPanel.AutoScroll = ((bool)(resources.GetObject("_rightPanel.AutoScroll")));
			this._rightPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("_rightPanel.AutoScrollMargin")));
			this._rightPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("_rightPanel.AutoScrollMinSize")));
			this._rightPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_rightPanel.BackgroundImage")));
			this._rightPanel.Controls.Add(this._scrollPanel);
			this._rightPanel.Controls.Add(this._titleLabel);
			this._rightPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_rightPanel.Dock")));
			this._rightPanel.DockPadding.Left = 2;
			this._rightPanel.Enabled = ((bool)(resources.GetObject("_rightPanel.Enabled")));
			this._rightPanel.Font = ((System.Drawing.Font)(resources.GetObject("_rightPanel.Font")));
			this._rightPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_rightPanel.ImeMode")));
			this._rightPanel.Location = ((System.Drawing.Point)(resources.GetObject("_rightPanel.Location")));
			this._rightPanel.Name = "_rightPanel";
			this._rightPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_rightPanel.RightToLeft")));
			this._rightPanel.Size = ((System.Drawing.Size)(resources.GetObject("_rightPanel.Size")));
			this._rightPanel.TabIndex = ((int)(resources.GetObject("_rightPanel.TabIndex")));
			this._rightPanel.Text = resources.GetString("_rightPanel.Text");
			this._rightPanel.Visible = ((bool)(resources.GetObject("_rightPanel.Visible")));
			// 
			// _settingsPanel
			// 
			this._settingsPanel.AccessibleDescription = resources.GetString("_settingsPanel.AccessibleDescription");
			this._settingsPanel.AccessibleName = resources.GetString("_settingsPanel.AccessibleName");
			this._settingsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_settingsPanel.Anchor")));
			this._settingsPanel.AutoScroll = ((bool)(resources.GetObject("_settingsPanel.AutoScroll")));
			this._settingsPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("_settingsPanel.AutoScrollMargin")));
			this._settingsPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("_settingsPanel.AutoScrollMinSize")));
			this._settingsPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_settingsPanel.BackgroundImage")));
			this._settingsPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_settingsPanel.Dock")));
			this._settingsPanel.DockPadding.Left = 4;
			this._settingsPanel.DockPadding.Top = 8;
			this._settingsPanel.Enabled = ((bool)(resources.GetObject("_settingsPanel.Enabled")));
			this._settingsPanel.Font = ((System.Drawing.Font)(resources.GetObject("_settingsPanel.Font")));
			this._settingsPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_settingsPanel.ImeMode")));
			this._settingsPanel.Location = ((System.Drawing.Point)(resources.GetObject("_settingsPanel.Location")));
			this._settingsPanel.Name = "_settingsPanel";
			this._settingsPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_settingsPanel.RightToLeft")));
			this._settingsPanel.Size = ((System.Drawing.Size)(resources.GetObject("_settingsPanel.Size")));
			this._settingsPanel.TabIndex = ((int)(resources.GetObject("_settingsPanel.TabIndex")));
			this._settingsPanel.Text = resources.GetString("_settingsPanel.Text");
			this._settingsPanel.Visible = ((bool)(resources.GetObject("_settingsPanel.Visible")));
			// 
			// _titleLabel
			// 
			this._titleLabel.AccessibleDescription = resources.GetString("_titleLabel.AccessibleDescription");
			this._titleLabel.AccessibleName = resources.GetString("_titleLabel.AccessibleName");
			this._titleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_titleLabel.Anchor")));
			this._titleLabel.AutoSize = ((bool)(resources.GetObject("_titleLabel.AutoSize")));
			this._titleLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(172)), ((System.Byte)(168)), ((System.Byte)(153)));
			this._titleLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_titleLabel.Dock")));
			this._titleLabel.Enabled = ((bool)(resources.GetObject("_titleLabel.Enabled")));
			this._titleLabel.Font = ((System.Drawing.Font)(resources.GetObject("_titleLabel.Font")));
			this._titleLabel.ForeColor = System.Drawing.Color.White;
			this._titleLabel.Image = ((System.Drawing.Image)(resources.GetObject("_titleLabel.Image")));
			this._titleLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_titleLabel.ImageAlign")));
			this._titleLabel.ImageIndex = ((int)(resources.GetObject("_titleLabel.ImageIndex")));
			this._titleLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_titleLabel.ImeMode")));
			this._titleLabel.Location = ((System.Drawing.Point)(resources.GetObject("_titleLabel.Location")));
			this._titleLabel.Name = "_titleLabel";
			this._titleLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_titleLabel.RightToLeft")));
			this._titleLabel.Size = ((System.Drawing.Size)(resources.GetObject("_titleLabel.Size")));
			this._titleLabel.TabIndex = ((int)(resources.GetObject("_titleLabel.TabIndex")));
			this._titleLabel.Text = resources.GetString("_titleLabel.Text");
			this._titleLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_titleLabel.TextAlign")));
			this._titleLabel.Visible = ((bool)(resources.GetObject("_titleLabel.Visible")));
			// 
			// _scrollPanel
			// 
			this._scrollPanel.AccessibleDescription = resources.GetString("_scrollPanel.AccessibleDescription");
			this._scrollPanel.AccessibleName = resources.GetString("_scrollPanel.AccessibleName");
			this._scrollPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_scrollPanel.Anchor")));
			this._scrollPanel.AutoScroll = ((bool)(resources.GetObject("_scrollPanel.AutoScroll")));
			this._scrollPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("_scrollPanel.AutoScrollMargin")));
			this._scrollPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("_scrollPanel.AutoScrollMinSize")));
			this._scrollPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_scrollPanel.BackgroundImage")));
			this._scrollPanel.Controls.Add(this._settingsPanel);
			this._scrollPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_scrollPanel.Dock")));
			this._scrollPanel.Enabled = ((bool)(resources.GetObject("_scrollPanel.Enabled")));
			this._scrollPanel.Font = ((System.Drawing.Font)(resources.GetObject("_scrollPanel.Font")));
			this._scrollPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_scrollPanel.ImeMode")));
			this._scrollPanel.Location = ((System.Drawing.Point)(resources.GetObject("_scrollPanel.Location")));
			this._scrollPanel.Name = "_scrollPanel";
			this._scrollPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_scrollPanel.RightToLeft")));
			this._scrollPanel.Size = ((System.Drawing.Size)(resources.GetObject("_scrollPanel.Size")));
			this._scrollPanel.TabIndex = ((int)(resources.GetObject("_scrollPanel.TabIndex")));
			this._scrollPanel.Text = resources.GetString("_scrollPanel.Text");
			this._scrollPanel.Visible = ((bool)(resources.GetObject("_scrollPanel.Visible")));
			this._scrollPanel.SizeChanged += new System.EventHandler(this._scrollPanel_SizeChanged);
			// 
			// SettingsControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this._rightPanel);
			this.Controls.Add(this._splitter);
			this.Controls.Add(this._treePanel);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "SettingsControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this._treePanel.ResumeLayout(false);
			this._rightPanel.ResumeLayout(false);
			this._scrollPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}

	/// <summary>
	/// Modes of the settings GUI. Editing the system defaults is trusted: options then don't
	/// depend on what one TM supports.
	/// </summary>
	public static class GuiMode
	{
		/// <summary>
		/// Equal to SettingsMode.System, and therefore also to Global.
		/// </summary>
		public const SettingsMode Trusted = SettingsMode.System;
	}
}
