using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// A folder tree beside a file list, with the properties of the selected file below the list:
	/// selecting a folder lists its files (or those of all its sub folders), and selecting files
	/// shows their properties.
	/// </summary>
	public class FileExplorerControl : UserControl
	{
		private readonly SplitContainer _verticalSplit;
		private readonly SplitContainer _horizontalSplit;
		private FolderTreeControl _folderTreeControl;
		private readonly FileListControl _fileListControl;
		private readonly FilePropertiesControl _filePropertiesControl;
		private Control _fileListHeaderControl;
		private bool _allDescendants;
		private bool _onlyShowTranslatableFiles;
		private bool _showFileProperties = true;
		private IProjectFileFilter _filter;

		public event EventHandler SelectedFolderChanged;
		public event EventHandler SelectedFilesChanged;
		public event BeforeSelectedFolderChangedEventHandler BeforeSelectedFolderChanged;

		public FileExplorerControl()
		{
			_folderTreeControl = new FolderTreeControl();
			_folderTreeControl.Dock = DockStyle.Fill;
			_folderTreeControl.HideSelection = false;
			_folderTreeControl.BeforeSelect += FolderTreeControl_BeforeSelect;
			_folderTreeControl.AfterSelect += FolderTreeControl_AfterSelect;

			_fileListControl = new FileListControl();
			_fileListControl.Dock = DockStyle.Fill;
			_fileListControl.List.SelectedRowsChanged += List_SelectedRowsChanged;

			_filePropertiesControl = new FilePropertiesControl();
			_filePropertiesControl.Dock = DockStyle.Fill;
			_filePropertiesControl.FileListControl = _fileListControl;
			_filePropertiesControl.Add(new GeneralFilePropertyPage());
			_filePropertiesControl.Add(new DetailsFilePropertyPage());

			_horizontalSplit = new SplitContainer();
			_horizontalSplit.Dock = DockStyle.Fill;
			_horizontalSplit.Orientation = Orientation.Horizontal;
			_horizontalSplit.Panel1.Controls.Add(_fileListControl);
			_horizontalSplit.Panel2.Controls.Add(_filePropertiesControl);

			_verticalSplit = new SplitContainer();
			_verticalSplit.Dock = DockStyle.Fill;
			_verticalSplit.SplitterDistance = 200;
			_verticalSplit.Panel1.Controls.Add(_folderTreeControl);
			_verticalSplit.Panel2.Controls.Add(_horizontalSplit);

			Controls.Add(_verticalSplit);
			Size = new System.Drawing.Size(600, 400);
		}

		/// <summary>
		/// The folder tree that drives the list. A tree shown elsewhere (such as in a side bar) can
		/// take the place of the control's own, which is then hidden.
		/// </summary>
		[Browsable(false)]
		public FolderTreeControl FolderTreeControl
		{
			get { return _folderTreeControl; }
			set
			{
				if (value == null || value == _folderTreeControl)
					return;
				IFileData fileData = _folderTreeControl.FileData;
				_folderTreeControl.BeforeSelect -= FolderTreeControl_BeforeSelect;
				_folderTreeControl.AfterSelect -= FolderTreeControl_AfterSelect;
				if (_verticalSplit.Panel1.Contains(_folderTreeControl))
				{
					_folderTreeControl.FileData = null;
					_verticalSplit.Panel1.Controls.Remove(_folderTreeControl);
					_verticalSplit.Panel1Collapsed = true;
				}
				_folderTreeControl = value;
				_folderTreeControl.BeforeSelect += FolderTreeControl_BeforeSelect;
				_folderTreeControl.AfterSelect += FolderTreeControl_AfterSelect;
				if (fileData != null && _folderTreeControl.FileData == null)
					_folderTreeControl.FileData = fileData;
				UpdateFileList();
			}
		}

		[Browsable(false)]
		public FileListControl FileListControl
		{
			get { return _fileListControl; }
		}

		/// <summary>The files shown: setting it fills the folder tree and lists the first folder.</summary>
		[Browsable(false), DefaultValue(null)]
		public IFileData FileData
		{
			get { return _folderTreeControl.FileData; }
			set
			{
				if (_folderTreeControl.FileData != null)
					_folderTreeControl.FileData.FilesChanged -= FileData_FilesChanged;
				_folderTreeControl.FileData = value;
				if (value != null)
					value.FilesChanged += FileData_FilesChanged;
				UpdateFileList();
			}
		}

		/// <summary>Whether a folder lists the files of its sub folders too.</summary>
		[DefaultValue(false)]
		public bool AllDescendants
		{
			get { return _allDescendants; }
			set
			{
				if (_allDescendants == value)
					return;
				_allDescendants = value;
				UpdateFileList();
			}
		}

		[DefaultValue(false)]
		public bool OnlyShowTranslatableFiles
		{
			get { return _onlyShowTranslatableFiles; }
			set
			{
				_onlyShowTranslatableFiles = value;
				UpdateFileList();
			}
		}

		/// <summary>Only files the filter accepts are listed; null lists all.</summary>
		[Browsable(false), DefaultValue(null)]
		public IProjectFileFilter Filter
		{
			get { return _filter; }
			set
			{
				_filter = value;
				UpdateFileList();
			}
		}

		[DefaultValue(false)]
		public bool GroupAuxiliaryFiles
		{
			get { return _fileListControl.GroupAuxiliaryFiles; }
			set { _fileListControl.GroupAuxiliaryFiles = value; }
		}

		[DefaultValue(true)]
		public bool ShowFileProperties
		{
			get { return _showFileProperties; }
			set
			{
				_showFileProperties = value;
				_horizontalSplit.Panel2Collapsed = !value;
			}
		}

		[DefaultValue(null)]
		public ContextMenuStrip FileListContextMenuStrip
		{
			get { return _fileListControl.List.ContextMenuStrip; }
			set { _fileListControl.List.ContextMenuStrip = value; }
		}

		/// <summary>A control shown above the file list, such as a schedule header.</summary>
		[Browsable(false), DefaultValue(null)]
		public Control FileListHeaderControl
		{
			get { return _fileListHeaderControl; }
			set
			{
				if (_fileListHeaderControl != null)
					_horizontalSplit.Panel1.Controls.Remove(_fileListHeaderControl);
				_fileListHeaderControl = value;
				if (value != null)
				{
					value.Dock = DockStyle.Top;
					_horizontalSplit.Panel1.Controls.Add(value);
					_fileListControl.BringToFront();
				}
			}
		}

		public string UniqueName
		{
			get { return _fileListControl.UniqueName; }
			set { _fileListControl.UniqueName = value; }
		}

		[Browsable(false)]
		public int HorizontalSplitterDistance
		{
			get { return _horizontalSplit.SplitterDistance; }
			set { _horizontalSplit.SplitterDistance = value; }
		}

		[Browsable(false)]
		public Folder SelectedFolder
		{
			get { return _folderTreeControl.SelectedFolder; }
		}

		[Browsable(false)]
		public IProjectFile[] SelectedFiles
		{
			get { return _fileListControl.SelectedProjectFiles; }
		}

		/// <summary>
		/// Shows the properties of the selected file, or that several files are selected.
		/// </summary>
		public void UpdateFileProperties()
		{
			if (!_showFileProperties)
				return;
			IProjectFile[] selected = SelectedFiles;
			_filePropertiesControl.MultipleFilesSelected = selected.Length > 1;
			if (selected.Length <= 1)
				_filePropertiesControl.File = selected.Length == 1 ? selected[0] : null;
		}

		private void UpdateFileList()
		{
			List<IProjectFile> files = new List<IProjectFile>();
			if (FileData != null && SelectedFolder != null)
			{
				List<IProjectFile> folderFiles = _filter != null ? FileData.GetFiles(SelectedFolder, _allDescendants, _filter) : FileData.GetFiles(SelectedFolder, _allDescendants);
				foreach (IProjectFile file in folderFiles)
				{
					if (!_onlyShowTranslatableFiles || file is ITranslatableFile)
						files.Add(file);
				}
			}
			_fileListControl.ProjectFiles = files.ToArray();
			UpdateFileProperties();
		}

		private void FolderTreeControl_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			BeforeSelectedFolderChangedEventHandler handler = BeforeSelectedFolderChanged;
			if (handler != null && e.Node != null)
				handler(this, new BeforeSelectedFolderChangedEventArgs(e.Node.Tag as Folder));
		}

		private void FolderTreeControl_AfterSelect(object sender, TreeViewEventArgs e)
		{
			UpdateFileList();
			EventHandler handler = SelectedFolderChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		private void FileData_FilesChanged(object sender, EventArgs e)
		{
			// Files are added on a worker thread (the new project wizard's Add files), and the
			// list is updated on the UI thread, as FolderTreeControl does for its folders.
			if (InvokeRequired)
			{
				Invoke(new EventHandler(FileData_FilesChanged), new object[] { sender, e });
				return;
			}
			UpdateFileList();
		}

		private void List_SelectedRowsChanged(Garletor.Desktop.Common.DataList sender)
		{
			UpdateFileProperties();
			EventHandler handler = SelectedFilesChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
