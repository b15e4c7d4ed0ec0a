/*
 * Provides a drop-down list with a "no project" entry followed by the server's projects, and keeps
 * its selection in step with ServerManager's current project in both directions. Server events can
 * arrive on other threads, so they are marshalled to the UI thread before Fill rebuilds the list
 * or UpdateCurrentProject reselects it. Two flags mute OnSelectedValueChanged while the code
 * changes the selection itself, so only a user's choice is written back to ServerManager. Dispose
 * removes the handlers from the static events.
 */
using System;
using System.Windows.Forms;

using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Main
{
	public class ProjectsComboBox : System.Windows.Forms.ComboBox
	{
		private class ProjectItem
        {
            /// <summary>
            /// Static, so the text is read once when the type is first used, in whatever UI
            /// language is active then.
            /// </summary>
            private static string NO_PROJECT = ResourceHelper.GetString("ProjectsComboBox.NoProjectSelected");

			private Garletor.ProjectApi.IProject _project;

			public ProjectItem(Garletor.ProjectApi.IProject project)
			{
				_project = project;
			}

			public Garletor.ProjectApi.IProject Project
			{
				get { return _project; }
			}

			public string Name
			{
				get 
				{ 
					if (_project != null)
					{
						return _project.Name;
					}
					else
					{
						return NO_PROJECT;
					}
				}
			}

			public override string ToString()
			{
				return Name;
			}
		}

		private bool _isFilling = false;

		// Flag used to temporarily switch off & on events.
		private bool _isUpdatingComboBox = false;

		// Event handler fired when projects change on server.
		private ProjectsChangedEventHandler _projectsChangedEventHandler;

		// Event handler fired when current project changes on server.
		private CurrentProjectChangedEventHandler _currentProjectChangedEventHandler;

		public ProjectsComboBox()
		{
			this.Width = 125;

			this.DropDownStyle = ComboBoxStyle.DropDownList;

			// Attach a projects changed handler.
			_projectsChangedEventHandler = new ProjectsChangedEventHandler(OnProjectsChanged);
			// The static events keep a reference to this control until Dispose unsubscribes it.
			ServerManager.ProjectsChanged += _projectsChangedEventHandler;

			// Attach a current project changed handler.
			_currentProjectChangedEventHandler = new CurrentProjectChangedEventHandler(OnCurrentProjectChanged);
			ServerManager.CurrentProjectChanged += _currentProjectChangedEventHandler;

			Fill();
			UpdateCurrentProject();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				ServerManager.ProjectsChanged -= _projectsChangedEventHandler;
				ServerManager.CurrentProjectChanged -= _currentProjectChangedEventHandler;
			}
			base.Dispose (disposing);
		}

		private void AutoSizeCombo()
		{
			int ideal = 0;

			// Picks the width from the widest item name plus 20 pixels. For example, a widest name
			// of 105 pixels gives a width of 125.
			System.Drawing.Graphics g = this.CreateGraphics();

			foreach (ProjectItem item in this.Items)
			{
				System.Drawing.SizeF size = g.MeasureString(item.Name, this.Font);
				ideal = Math.Max(ideal, (int)size.Width);
			}

			g.Dispose();
			this.Width = ideal + 20;
		}

		private void OnCurrentProjectChanged()
		{
			if (this.InvokeRequired)
			{
				// Invoke blocks the raising thread until the UI thread has run the update.
				this.Invoke(new System.Threading.ThreadStart(this.OnCurrentProjectChangedImpl));
			}
			else
			{
				this.OnCurrentProjectChangedImpl();
			}
		}

		private void OnCurrentProjectChangedImpl()
		{
			UpdateCurrentProject();
		}

		private void OnProjectsChanged()
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new System.Threading.ThreadStart(this.OnProjectsChangedImpl));
			}
			else
			{
				this.OnProjectsChangedImpl();
			}
		}

		private void OnProjectsChangedImpl()
		{
			Fill();
		}

		/// <summary>
		/// Updates combo (without reloading projects).
		/// </summary>
		private void UpdateCurrentProject()
		{
			this._isUpdatingComboBox = true;

			foreach (ProjectItem projectItem in this.Items)
			{
				// Items match by project name. A null current project matches only the
				// placeholder, whose Project is null.
				if (projectItem.Project == null && ServerManager.CurrentProject == null ||
					projectItem.Project != null && ServerManager.CurrentProject != null && projectItem.Project.Name == ServerManager.CurrentProject.Name)
				{
					this.SelectedItem = projectItem;
					this._isUpdatingComboBox = false;
					return;
				}
			}
			// Item 0 is the placeholder that Fill adds first, so when nothing matches, "no
			// project" is shown.
			this.SelectedItem = this.Items[0];
			this._isUpdatingComboBox = false;
		}

		/// <summary>
		/// Loads all projects from server.
		/// </summary>
		public void Fill()
		{
			this._isFilling = true;

			this.Items.Clear();
			try
			{
				try
				{
					// The placeholder goes in first even when the server is disconnected, so the
					// list is never empty after a successful fill.
					this.Items.Add(new ProjectItem(null));

					if (ServerManager.IsConnected)
					{
						foreach (IProject project in ServerManager.Projects)
						{
							this.Items.Add(new ProjectItem(project));
						}
					}
					// This selection change is ignored because _isFilling is set, so it does not
					// clear the server's current project.
					this.SelectedIndex = 0;

					this.AutoSizeCombo();
				}
				catch (Exception exception)
				{
					// The error is reported, and the flag reset and reselection below still run.
					AppUtil.HandleException(this.FindForm(), exception);
				}
			}
			finally
			{
				this._isFilling = false;
			}

			// Runs after _isFilling is cleared, so the reselection happens under its own flag.
			this.UpdateCurrentProject();
		}

		protected override void OnSelectedValueChanged(EventArgs e)
		{
			base.OnSelectedValueChanged (e);

			if (!this._isFilling && !this._isUpdatingComboBox)
			{
				if (this.SelectedProjectItem.Project == null)
				{
					ServerManager.CurrentProject = null;
					// If the server still reports a project, the change did not take effect, so
					// the display is set back to the server's value.
					if (ServerManager.CurrentProject != null)
					{
						this.UpdateCurrentProject();
					}
				}
				else
				{
					ServerManager.CurrentProject = this.SelectedProjectItem.Project;
					// The change is checked by Guid. If the server's current id is missing or
					// different, the combo is resynced to what the server holds.
					if (!ServerManager.CurrentProjectId.HasValue ||
						ServerManager.CurrentProjectId.Value != this.SelectedProjectItem.Project.Guid)
					{
						this.UpdateCurrentProject();
					}
				}
			}
		}

		private ProjectItem SelectedProjectItem
		{
			get { return (ProjectItem)SelectedItem; }
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ProjectsComboBox
			// 
			this.ResumeLayout(false);
		}
	}
}
