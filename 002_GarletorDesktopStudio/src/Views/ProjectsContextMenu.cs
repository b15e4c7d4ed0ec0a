/*
 * Builds a right-click menu of project commands for a DataList that holds projects. Assigning
 * DataList makes this menu the list's context menu and hooks the list's DefaultAction event. Each
 * time the menu opens it cancels itself unless exactly one row is selected, and otherwise sets
 * each command's Enabled flag from checks on the selected IProject or a licensed feature. Each
 * click handler reads the selection again, casts it to IProject and passes it to the matching
 * Actions method or to the settings dialog. DefaultAction makes the selected project the server's
 * current project while a connection exists.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;
using Garletor.Desktop.Studio.Common;
using Garletor.Desktop.Studio.Common.Verification;

namespace Garletor.Desktop.Studio.Views
{
	class ProjectsContextMenu : System.Windows.Forms.ContextMenuStrip
	{
		/// <summary>
		/// Stays null until DataList is set; the Opening handler checks for that and cancels the
		/// menu.
		/// </summary>
		private DataList _dataList = null;

		/// <summary>
		/// One button per command. The menu items are created from these buttons, and Opening sets
		/// Enabled on the buttons, so the fields are kept after construction.
		/// </summary>
		private CommandBarButton _detachProjectCommandBarButton;
		private CommandBarButton _setCurrentProjectCommandBarButton;
		private CommandBarButton _createProjectPackageCommandBarButton;
		private CommandBarButton _createReturnPackageCommandBarButton;
		private CommandBarButton _projectSettingsCommandBarButton;
		private CommandBarButton _completeProjectCommandBarButton;
		private CommandBarButton _finalizeProjectCommandBarButton;
		private CommandBarButton _verifyProjectCommandBarButton;
		private CommandBarButton _calculateProjectCommandBarButton;

		/// <summary>
		/// Initializes a new instance of the <see cref="ProjectsContextMenu"/> class.
		/// </summary>
		public ProjectsContextMenu()
		{
			// Builds every button and item before any list is attached, so the menu can exist
			// without a DataList.
			InitContextMenu();
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="ProjectsContextMenu"/> class.
		/// </summary>
		/// <param name="_list">The _list.</param>
		public ProjectsContextMenu(DataList _list) : this()
		{
			// Goes through the property setter so the list gets this menu and the DefaultAction
			// hook.
			DataList = _list;
		}

		/// <summary>
		/// Gets or sets the data list.
		/// </summary>
		/// <value>The data list.</value>
		public DataList DataList
		{
			get { return _dataList; }
			// The value must not be null, because it is dereferenced at once. The previous list is
			// not detached, and assigning the same list again subscribes DefaultAction a second
			// time.
			set
			{
				_dataList = value;
				// Makes this menu the list's context menu, so opening it over the list raises the
				// Opening handler below.
				_dataList.ContextMenuStrip = this;
				_dataList.DefaultAction += new EventHandler(DefaultAction);				
			}
		}

		private void InitContextMenu()
		{
			// Every button is given its text, tooltip, status line, icon and click handler here,
			// before the menu items are created from it.
			_detachProjectCommandBarButton = new CommandBarButton(StringResources.ProjectsContextMenu_DetachProject);
			_detachProjectCommandBarButton.ToolTip = StringResources.ProjectsContextMenu_DetachProject_ToolTip;
			_detachProjectCommandBarButton.StatusLine = StringResources.ProjectsContextMenu_DetachProject_StatusLine;
			_detachProjectCommandBarButton.Icon = ImageResources.ProjectsContextMenu_DetachProject_Icon;
			_detachProjectCommandBarButton.Click += new EventHandler(DetachProject_Click);

			// Unlike the other commands, the set-current button is given no icon.
			_setCurrentProjectCommandBarButton = new CommandBarButton(StringResources.ProjectsContextMenu_SetCurrentProject);
			_setCurrentProjectCommandBarButton.ToolTip = StringResources.ProjectsContextMenu_SetCurrentProject_ToolTip;
			_setCurrentProjectCommandBarButton.StatusLine = StringResources.ProjectsContextMenu_SetCurrentProject_StatusLine;
			_setCurrentProjectCommandBarButton.Click += new EventHandler(SetCurrentProject_Click);

			_createProjectPackageCommandBarButton = new CommandBarButton(StringResources.ProjectsContextMenu_CreateProjectPackage);
			_createProjectPackageCommandBarButton.ToolTip = StringResources.ProjectsContextMenu_CreateProjectPackage_ToolTip;
			_createProjectPackageCommandBarButton.StatusLine = StringResources.ProjectsContextMenu_CreateProjectPackage_StatusLine;
			_createProjectPackageCommandBarButton.Icon = ImageResources.ProjectsContextMenu_CreateProjectPackage_Icon;
			_createProjectPackageCommandBarButton.Click += new EventHandler(CreateProjectPackage_Click);

			_createReturnPackageCommandBarButton = new CommandBarButton(StringResources.ProjectsContextMenu_CreateReturnPackage);
			_createReturnPackageCommandBarButton.ToolTip = StringResources.ProjectsContextMenu_CreateReturnPackage_ToolTip;
			_createReturnPackageCommandBarButton.StatusLine = StringResources.ProjectsContextMenu_CreateReturnPackage_StatusLine;
			_createReturnPackageCommandBarButton.Icon = ImageResources.ProjectsContextMenu_CreateReturnPackage_Icon;
			_createReturnPackageCommandBarButton.Click += new EventHandler(CreateReturnPackage_Click);

			_projectSettingsCommandBarButton = new CommandBarButton(StringResources.ProjectsContextMenu_ProjectSettings);
			_projectSettingsCommandBarButton.ToolTip = StringResources.ProjectsContextMenu_ProjectSettings_ToolTip;
			_projectSettingsCommandBarButton.StatusLine = StringResources.ProjectsContextMenu_ProjectSettings_StatusLine;
			_projectSettingsCommandBarButton.Icon = ImageResources.ProjectsContextMenu_ProjectSettings_Icon;
			_projectSettingsCommandBarButton.Click += new EventHandler(ProjectSettings_Click);

 			_calculateProjectCommandBarButton = new CommandBarButton(StringResources.ProjectsContextMenu_CalculateProject);
 			_calculateProjectCommandBarButton.ToolTip = StringResources.ProjectsContextMenu_CalculateProject_ToolTip;
 			_calculateProjectCommandBarButton.StatusLine = StringResources.ProjectsContextMenu_CalculateProject_StatusLine;
 			_calculateProjectCommandBarButton.Icon = ImageResources.ProjectsContextMenu_CalculateProject_Icon;
 			_calculateProjectCommandBarButton.Click += new EventHandler(CalculateProject_Click);
      
 			_verifyProjectCommandBarButton = new CommandBarButton(StringResources.ProjectsContextMenu_VerifyProject);
 			_verifyProjectCommandBarButton.ToolTip = StringResources.ProjectsContextMenu_VerifyProject_ToolTip;
 			_verifyProjectCommandBarButton.StatusLine = StringResources.ProjectsContextMenu_VerifyProject_StatusLine;
 			_verifyProjectCommandBarButton.Icon = ImageResources.ProjectsContextMenu_VerifyProject_Icon;
			_verifyProjectCommandBarButton.Click += new EventHandler(VerifyProject_Click);
      
			_completeProjectCommandBarButton = new CommandBarButton(StringResources.ProjectsContextMenu_CompleteProject);
			_completeProjectCommandBarButton.ToolTip = StringResources.ProjectsContextMenu_CompleteProject_ToolTip;
			_completeProjectCommandBarButton.StatusLine = StringResources.ProjectsContextMenu_CompleteProject_StatusLine;
			_completeProjectCommandBarButton.Icon = ImageResources.ProjectsContextMenu_CompleteProject_Icon;
			_completeProjectCommandBarButton.Click += new EventHandler(CompleteProject_Click);
			
			_finalizeProjectCommandBarButton = new CommandBarButton(StringResources.ProjectsContextMenu_FinalizeProject);
			_finalizeProjectCommandBarButton.ToolTip = StringResources.ProjectsContextMenu_FinalizeProject_ToolTip;
			_finalizeProjectCommandBarButton.StatusLine = StringResources.ProjectsContextMenu_FinalizeProject_StatusLine;
			_finalizeProjectCommandBarButton.Icon = ImageResources.ProjectsContextMenu_FinalizeProject_Icon;
			_finalizeProjectCommandBarButton.Click += new EventHandler(FinalizeProject_Click);

			// The order of this array sets the menu layout, and separators count as items.
			// Items[0] must remain the set-current item, because the next statement makes the item
			// at that index bold.
			Items.AddRange(new System.Windows.Forms.ToolStripItem[]
		    {
				_setCurrentProjectCommandBarButton.CreateToolStripMenuItem(),

				new System.Windows.Forms.ToolStripSeparator(),

				_createProjectPackageCommandBarButton.CreateToolStripMenuItem(),
				_createReturnPackageCommandBarButton.CreateToolStripMenuItem(),

				new System.Windows.Forms.ToolStripSeparator(),
			
				_projectSettingsCommandBarButton.CreateToolStripMenuItem(),

				new System.Windows.Forms.ToolStripSeparator(),
			
				_calculateProjectCommandBarButton.CreateToolStripMenuItem(),
				_verifyProjectCommandBarButton.CreateToolStripMenuItem(),
				_finalizeProjectCommandBarButton.CreateToolStripMenuItem(),
				_completeProjectCommandBarButton.CreateToolStripMenuItem(),

				new System.Windows.Forms.ToolStripSeparator(),

				_detachProjectCommandBarButton.CreateToolStripMenuItem(),
			});	

            // Set current project should have bold text
            Items[0].Font = new Font(Font, FontStyle.Bold);

            // Hooked once here, so the enabled states are computed again each time the menu opens
            // rather than fixed at construction.
            this.Opening += new System.ComponentModel.CancelEventHandler(ProjectsContextMenu_Opening);
		}

		/// <summary>
		/// Setting e.Cancel keeps the menu from showing, so no command is offered without a list
		/// and exactly one selected row.
		/// </summary>
		void ProjectsContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//update states
			if (_dataList == null)
			{
                e.Cancel = true;
				return;
			}

			// Exactly one row is required: with no rows or with two or more selected, the menu
			// stays closed.
			if (_dataList.SelectedRows.Count != 1)
			{
                e.Cancel = true;
				return;
			}

			// The cast assumes the list holds IProject objects; any other object type throws
			// InvalidCastException here.
			IProject selectedProject = (IProject)_dataList.GetSelectedObject();

			// Each command is enabled by the Actions check that matches it, evaluated for this
			// project at the moment the menu opens.
			_createProjectPackageCommandBarButton.Enabled = Actions.CanCreateProjectPackage(selectedProject);
			_createReturnPackageCommandBarButton.Enabled = Actions.CanCreateReturnPackage(selectedProject);

			// Settings depends only on the licensed feature, not on the selected project.
			_projectSettingsCommandBarButton.Enabled = Licensing.HasFeature(LicensedFeature.ProjectSettings);

			_finalizeProjectCommandBarButton.Enabled = Actions.CanFinalizeProject(selectedProject);

			// The detach command is gated and carried out by the archive methods of Actions.
			_detachProjectCommandBarButton.Enabled = Actions.CanArchiveProject(selectedProject);
			_setCurrentProjectCommandBarButton.Enabled = Actions.CanSetAsCurrentProject(selectedProject);	
			_verifyProjectCommandBarButton.Enabled = Actions.CanVerifyFiles(selectedProject);
			_calculateProjectCommandBarButton.Enabled = Actions.CanCalculateTranslationProgress(selectedProject);
			_completeProjectCommandBarButton.Enabled = Actions.CanCompleteProject(selectedProject);
		}

		/// <summary>
		/// Reads the selection at click time rather than keeping the project found in Opening.
		/// </summary>
		private void DetachProject_Click(object sender, System.EventArgs e)
		{
			IProject project = (IProject)_dataList.GetSelectedObject();
            Actions.ArchiveProject(project);
		}
		
		private void SetCurrentProject_Click(object sender, System.EventArgs e)
		{
			IProject project = (IProject)_dataList.GetSelectedObject();
			Actions.SetAsCurrentProject(project);
		}

		private void CreateProjectPackage_Click(object sender, System.EventArgs e)
		{
			IProject project = (IProject)_dataList.GetSelectedObject();
			Actions.CreateProjectPackage(project);
		}

		private void CreateReturnPackage_Click(object sender, System.EventArgs e)
		{
			IProject project = (IProject)_dataList.GetSelectedObject();
			Actions.CreateReturnPackage(project);
		}
		
		private void ProjectSettings_Click(object server, System.EventArgs e)
		{
			IProject selectedProject = (IProject)_dataList.GetSelectedObject();

			// The using block disposes the dialog once ShowDialog returns, and passing the main
			// form makes it the owner of the modal dialog.
			using (ProjectSettings dialog = new ProjectSettings(selectedProject))
			{
			    dialog.ShowDialog(AppUtil.MainForm);
			}
		}

		private void CalculateProject_Click(object server, System.EventArgs e)
		{
			IProject project = (IProject)_dataList.GetSelectedObject();
			Actions.CalculateTranslationProgress(project);
		}

		private void VerifyProject_Click(object server, System.EventArgs e)
		{
			IProject project = (IProject)_dataList.GetSelectedObject();
			// Verification always runs in the default dialog mode from this menu.
			Actions.VerifyFiles(project, VerifyFilesDialogMode.Default);
		}
    
		private void CompleteProject_Click(object server, System.EventArgs e)
		{
			IProject project = (IProject)_dataList.GetSelectedObject();
			Actions.CompleteProject(project);
		}
		
		private void FinalizeProject_Click(object server, System.EventArgs e)
		{
			IProject project = (IProject)_dataList.GetSelectedObject();
			// Uses the same pattern as the other commands: read the selection, cast it, then call
			// Actions.
			Actions.FinalizeProject(project);
		}

		/// <summary>
		/// Defaults the action.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>		
		public void DefaultAction(object sender, System.EventArgs e)
		{
			// make sure that a project is actually selected
			if (_dataList.SelectedRows.Count > 0 && ServerManager.IsConnected)
			{
				// Runs only when at least one row is selected and the server is connected;
				// otherwise the default action does nothing. When several rows are selected,
				// GetSelectedObject decides which project is used.
				IProject project = (IProject)_dataList.GetSelectedObject();		
				// Unlike the set-current menu command, which goes through Actions, this assigns
				// ServerManager.CurrentProject directly and skips the CanSetAsCurrentProject
				// check.
				ServerManager.CurrentProject = project;
			}
		}
	}
}
