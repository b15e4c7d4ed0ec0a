/*
 * Lists the wizard's translatable files and lets the user set a workflow status on the selected
 * ones, applying each change as soon as a status is chosen. A selection change fills the status
 * combo box when every selected file is translatable and belongs to one project; otherwise the box
 * is disabled. Committing a combo choice groups the selected files by project, calls SetFileStatus
 * once per project and reloads those rows. The file list is filled from the wizard data only when
 * the page is entered going forward.
 */
using System;
using System.ComponentModel; 
using System.Drawing;
using System.Windows.Forms;

using Garletor.Desktop.Common; 
using Garletor.ProjectApi; 

using Garletor.Desktop.Studio.Common.Resources; 

namespace Garletor.Desktop.Studio.Common
{
	public class CalculateTranslationProgressStatusUpdatePage : Garletor.Desktop.Common.WizardInteriorPage
	{
		private System.ComponentModel.IContainer components;

		public CalculateTranslationProgressStatusUpdatePage() : base()
		{
			InitializeComponent();

			// Init must run after InitializeComponent, because it configures _fileListControl,
			// which InitializeComponent creates.
			Init(); 
		}

		private void Init()
		{
			// The columns are cleared and re-added so that only the listed columns appear, in this
			// order.
			_fileListControl.List.Columns.Clear(); 

			_fileListControl.LcidColumn.DefaultCellRenderer.ShowText = false; 
			_fileListControl.LcidColumn.Width = 30; 

			_fileListControl.StatusColumn.Editable = true; 
			_fileListControl.List.EditAction = EditAction.None; 

			_fileListControl.List.Columns.AddRange(
                new DataListColumn[] 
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
					_fileListControl.NameColumn, 
				}
            );

			// Both handlers are attached here, so the combo box is only populated once the user
			// changes the selection.
			_fileListControl.List.PermanentSelectedRowsChanged += new DataListEventHandler(List_PermanentSelectedRowsChanged);
			_statusComboBox.SelectionChangeCommitted += new EventHandler(_statusComboBox_SelectionChangeCommitted);
		}

		/// <summary>
		/// The first translatable file fixes the project and status to compare against. A later
		/// file from another project, a file with a different status, or any non-translatable file
		/// ends the walk. For example, two files in one project with status X and a third with
		/// status Y leave sameProjects true and sameFileStatus false, so the box is enabled with no
		/// selection. An empty selection leaves project null and disables the box.
		/// </summary>
		private void List_PermanentSelectedRowsChanged(DataList sender)
		{
			Garletor.ProjectApi.IProject project = null; 

			bool sameProjects = true; 
			IFileStatus fileStatus = null; 
			bool sameFileStatus = true; 

			// first figure out what we need to display in the drop down list 
			foreach (IProjectFile projectFile in _fileListControl.SelectedProjectFiles)
			{
				ITranslatableFile translatableFile = projectFile as ITranslatableFile; 
				
				if (translatableFile != null)
				{
					if (project == null)
					{
						project = translatableFile.Project; 
					}
					else if (translatableFile.Project != project)
					{
						sameProjects = false; 
						break; 
					}

					if (fileStatus == null)
					{
						fileStatus = translatableFile.Status; 
						continue; 
					}

					if (translatableFile.Status == fileStatus)
					{
						continue; 
					}

					sameFileStatus = false; 
					break; 
				}
				
				// Only a file that is not an ITranslatableFile reaches here, because every
				// translatable path either continues or breaks first.
				sameProjects = false; 
				sameFileStatus = false; 

				break; 
			}

			// now see what to do
			if ((project != null) && sameProjects)
			{
				// The value -1 leaves the box without a selection when the statuses differ or the
				// shared status is automatic.
				int selectedIndex = -1; 

				_statusComboBox.Enabled = true; 

				// only allow statuses that the user can set
				System.Collections.Generic.List<IFileStatus> fileStatuses = new System.Collections.Generic.List<IFileStatus>();

				foreach (IFileStatus status in project.Workflow.FileStatuses)
				{
					if (!status.IsAutomatic)
					{
						fileStatuses.Add(status);
						if (status == fileStatus)
						{
							if (sameFileStatus)
							{
								// This is an index into the filtered list, not into
								// Workflow.FileStatuses. For example, statuses [Auto, Draft, Done]
								// with a shared Done give [Draft, Done] and index 1.
								selectedIndex = fileStatuses.Count - 1; 
							}
						}
					}
				}

				_statusComboBox.DisplayMember = "Name"; 
				// DataSource is assigned before SelectedIndex so that the index refers to the new
				// items.
				_statusComboBox.DataSource = fileStatuses.ToArray(); 
				_statusComboBox.SelectedIndex = selectedIndex; 
			}
			else
			{
				_statusComboBox.Enabled = false; 
			}
		}

		/// <summary>
		/// The selected rows are grouped by project because SetFileStatus takes the files of one
		/// project at a time. Rows without a translatable file are skipped.
		/// </summary>
		private void _statusComboBox_SelectionChangeCommitted(object sender, EventArgs e)
		{
			System.Collections.Generic.Dictionary<Garletor.ProjectApi.IProject,
				System.Collections.Generic.List<ITranslatableFile>> projectsAndFiles = new System.Collections.Generic.Dictionary<Garletor.ProjectApi.IProject,
					System.Collections.Generic.List<ITranslatableFile>>();

			// group the selected objects into projects and list of files
			foreach (DataListRow row in _fileListControl.List.SelectedRows)
			{
				// Every row's data object must be a FileListItem, or this cast throws.
				ITranslatableFile translatableFile = ((FileListItem)row.DataObject.Obj).TranslatableFile;

				if (translatableFile != null)
				{
					System.Collections.Generic.List<ITranslatableFile> files;

					if (!projectsAndFiles.TryGetValue(translatableFile.Project, out files))
					{
						files = new System.Collections.Generic.List<ITranslatableFile>();
						projectsAndFiles[translatableFile.Project] = files;
					}

					files.Add(translatableFile);
				}
			}

			// now update the target status
			IFileStatus status = (IFileStatus)_statusComboBox.SelectedValue; 

			foreach (Garletor.ProjectApi.IProject project in projectsAndFiles.Keys)
			{
				System.Collections.Generic.List<ITranslatableFile> files = projectsAndFiles[project];

				project.SetFileStatus(files.ToArray(), status);
			}

			// update the grid
			_fileListControl.List.ReloadSelectedRows();
		}

		public CalculateTranslationProgressWizardData Data
		{
			get
			{ 
				// This cast throws if the page is hosted by a wizard of any other type.
				return ((CalculateTranslationProgressWizard)this.Wizard).Data; 
			}
		}

		public override void Init(bool back)
		{
			// Going back keeps the current list and selection instead of reloading them from Data.
			if (!back)
			{
				this._fileListControl.ProjectFiles = this.Data.TranslatableFiles; 
			} 
		}

   		public override bool CanFinish()
		{
  			// Status changes are written when a status is chosen, so finishing needs no further
  			// check.
  			return true; 
		}

		public override void Help()
		{
			Garletor.Desktop.Common.Help.ShowHelp(
				this,
				(uint)HelpTopics.CalculateProgressWizard_Page3); 
		}

		#region Dispose( bool disposing )
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalculateTranslationProgressStatusUpdatePage));
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._fileListControl = new Garletor.Desktop.Studio.Common.FileListControl();
            this._changeStatusLabel = new System.Windows.Forms.Label();
            this._statusComboBox = new System.Windows.Forms.ComboBox();
            this._listLabel = new System.Windows.Forms.Label();
            this._bodyPanel.SuspendLayout();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _bodyPanel
            // 
            this._bodyPanel.Controls.Add(this._tableLayoutPanel);
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._fileListControl, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._changeStatusLabel, 0, 2);
            this._tableLayoutPanel.Controls.Add(this._statusComboBox, 1, 2);
            this._tableLayoutPanel.Controls.Add(this._listLabel, 0, 0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _fileListControl
            // 
            resources.ApplyResources(this._fileListControl, "_fileListControl");
            this._fileListControl.CacheFiles = true;
            this._fileListControl.CanEditFileTypeInformation = false;
            this._tableLayoutPanel.SetColumnSpan(this._fileListControl, 2);
            this._fileListControl.GroupAuxiliaryFiles = true;
            this._fileListControl.Name = "_fileListControl";
            this._fileListControl.ProjectFiles = new ProjectApi.IProjectFile[0];
            this._fileListControl.TaskFiles = new ProjectApi.ITaskFile[0];
            this._fileListControl.UniqueName = null;
            // 
            // _changeStatusLabel
            // 
            resources.ApplyResources(this._changeStatusLabel, "_changeStatusLabel");
            this._changeStatusLabel.Name = "_changeStatusLabel";
            // 
            // _statusComboBox
            // 
            this._statusComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this._statusComboBox, "_statusComboBox");
            this._statusComboBox.FormattingEnabled = true;
            this._statusComboBox.Name = "_statusComboBox";
            // 
            // _listLabel
            // 
            resources.ApplyResources(this._listLabel, "_listLabel");
            this._tableLayoutPanel.SetColumnSpan(this._listLabel, 2);
            this._listLabel.Name = "_listLabel";
            // 
            // CalculateTranslationProgressStatusUpdatePage
            // 
            this.Image = global::Garletor.Desktop.Studio.Common.ImageResources.CalculateTranslationProgress;
            this.Name = "CalculateTranslationProgressStatusUpdatePage";
            resources.ApplyResources(this, "$this");
            this._bodyPanel.ResumeLayout(false);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        private TableLayoutPanel _tableLayoutPanel;
        private FileListControl _fileListControl;
        private Label _changeStatusLabel;
        private ComboBox _statusComboBox;
        private Label _listLabel;
	}
}
