/*
 * Builds a drop-down menu for choosing which project status the projects list shows, keeping its
 * checked item and icon in step with ServerManager.ProjectsListStatus. Each of the three check-box
 * items carries a ProjectStatus in its Tag. A click sets the icon and writes that status to
 * ServerManager, and UpdateMenu reads the shared status and connection state back to tick the
 * matching item and enable or disable the menu.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Main
{
	public class ProjectsListStatusMenu
	{
		private ToolStripMenuItem _menu;

		public ProjectsListStatusMenu()
		{
			_menu = new ToolStripMenuItem(ResourceHelper.GetString("ProjectsListStatusMenu.Text"));
			_menu.ToolTipText = ResourceHelper.GetString("ProjectsListStatusMenu.ToolTip");

            CommandBarCheckBox checkBox = new CommandBarCheckBox(null, ResourceHelper.GetString("ProjectsListStatusMenu.PendingOrStarted"),
				ResourceHelper.GetString("ProjectsListStatusMenu.PendingOrStarted.ToolTip"),
				ResourceHelper.GetString("ProjectsListStatusMenu.PendingOrStarted.StatusLine"));
			checkBox.Click += new EventHandler(statusCheckBox_Click);
			checkBox.Tag = ProjectStatus.Pending;//this status means 'PendingOrStarted'
			_menu.DropDownItems.Add(checkBox.CreateToolStripMenuItem());

			checkBox = new CommandBarCheckBox(null, ResourceHelper.GetString("ProjectsListStatusMenu.Completed"),
				ResourceHelper.GetString("ProjectsListStatusMenu.Completed.ToolTip"),
				ResourceHelper.GetString("ProjectsListStatusMenu.Completed.StatusLine"));
			checkBox.Click += new EventHandler(statusCheckBox_Click);
			// The status tags sit one step behind the labels (Started for Completed, Completed for
			// Archived), and UpdateIcon maps them back the same way, so the two must change
			// together.
			checkBox.Tag = ProjectStatus.Started;
			_menu.DropDownItems.Add(checkBox.CreateToolStripMenuItem());

			checkBox = new CommandBarCheckBox(null, ResourceHelper.GetString("ProjectsListStatusMenu.Archived"),
				ResourceHelper.GetString("ProjectsListStatusMenu.Archived.ToolTip"),
				ResourceHelper.GetString("ProjectsListStatusMenu.Archived.StatusLine"));
			checkBox.Click += new EventHandler(statusCheckBox_Click);
			checkBox.Tag = ProjectStatus.Completed;
			_menu.DropDownItems.Add(checkBox.CreateToolStripMenuItem());

			// Sets the Pending icon first so the menu has an image even if the shared status
			// matches no item; UpdateMenu replaces it when one matches.
			UpdateIcon(ProjectStatus.Pending);
			UpdateMenu();
		}

		public ToolStripMenuItem Menu
		{
			get
			{
				return _menu;
			}
		}

		public void UpdateMenu()
		{
			_menu.Enabled = ServerManager.IsConnected;

			foreach (ToolStripMenuItem menu in _menu.DropDownItems)
			{
				// Each item's Tag is cast to the CommandBarCheckBox that created it, whose own Tag
				// holds the status; an item tagged any other way makes this cast throw.
				ProjectStatus status = (ProjectStatus)((CommandBarCheckBox)menu.Tag).Tag;

				if (status == ServerManager.ProjectsListStatus)
				{
					menu.Checked = true;
					UpdateIcon(status);
				}
				else
				{
					menu.Checked = false;
				}

				menu.Enabled = ServerManager.IsConnected;
			}
		}

		private void statusCheckBox_Click(object sender, EventArgs e)
		{
			CommandBarCheckBox checkBox = (CommandBarCheckBox)sender;
			ProjectStatus status = (ProjectStatus)checkBox.Tag;

			UpdateIcon(status);
			// Check marks are not changed here; they change only when UpdateMenu runs again.
			ServerManager.ProjectsListStatus = status;
		}

		private void UpdateIcon(ProjectStatus status)
		{
			string iconName = null;
			if (status == ProjectStatus.Pending)
                iconName = "PendingOrStarted";
			else if (status == ProjectStatus.Started)
				iconName = "Completed";
			else if (status == ProjectStatus.Completed)
				iconName = "Archived";

			// Any other status leaves the current image in place.
			if (iconName != null)
				_menu.Image = ResourceHelper.GetIcon("ProjectsListStatusMenu." + iconName + ".Icon").ToBitmap();
		}
	}
}
