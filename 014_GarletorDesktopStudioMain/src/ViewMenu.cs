/*
 * Builds the View menu from the view manager's groups of view infos. The constructor only creates
 * the empty menu and its Refresh and Options commands; Refresh fills the menu. Each view item
 * keeps a GotoData in its Tag, and clicking the item makes that view current. Options resolves a
 * dialog from the Spring application context and shows it modally over the main form.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Spring.Objects.Factory;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;
using Garletor.Core.Spring;

namespace Garletor.Desktop.Studio.Main
{
	public class ViewMenu
	{
		public ViewMenu()
		{	
			InitMenuCommands();
		}
		
		#region Public properties

		public ToolStripMenuItem Menu
		{
			get
			{
				return _viewMenu;
			}
		}
		
		public CommandBarButton OptionsMenuCommand
		{
			get
			{
				return _optionsMenuCommand;
			}
		}

		public CommandBarButton RefreshMenuCommand
		{
			get
			{
				return _refreshMenuCommand;
			}
		}
		#endregion //Public properties

		#region Public methods
		/// <summary>
		/// Clears and rebuilds the menu, so repeated calls do not duplicate items. For example,
		/// groups [A], [B,C] and [D], with only A and C shown, give a top-level A, then a submenu
		/// named after B's group holding only C. D's group is skipped, because a hidden single
		/// entry falls to the else branch and finds no shown entries.
		/// </summary>
		public void Refresh()
		{
			Clear();

			ArrayList[] groups = ViewManager.Current.GetViewInfoGroups();

			foreach (ArrayList group in groups)
			{
				// If there is only one ViewInfo in the list, display it as a normal
				// ToolStripMenuItem under the View menu
				if (group.Count == 1 && ((ViewInfo)group[0]).ShouldShow)
				{
					_viewMenu.DropDownItems.Add(CreateViewButton((ViewInfo)group[0]).CreateToolStripMenuItem());
				}
				else
				{
				    // If there are no ToolStripMenuItems in the group, don't add
					// the group to the View menu
					bool anyButtons = false;

					foreach (ViewInfo info in group)
					{
						if (info.ShouldShow)
						{
							anyButtons = true;
							break;
						}
					}
					
					if (!anyButtons) 
					{
						continue;
					}

					// Create a ToolStripMenuItem group for the group and then loop through
					// each ViewInfo in the group and add a ToolStripMenuItem
					ViewInfo viewInfo = (ViewInfo)group[0];
					ToolStripMenuItem groupMenu = new ToolStripMenuItem(viewInfo.GroupName);
					groupMenu.Image = viewInfo.GroupIcon.ToBitmap();

					foreach (ViewInfo info in group)
					{
						if (info.ShouldShow)
						{
							groupMenu.DropDownItems.Add(CreateViewButton(info).CreateToolStripMenuItem());
						}
					}
					
					_viewMenu.DropDownItems.Add(groupMenu);
				}
			}

			// The Refresh and Options items are created afresh on each rebuild and always come
			// after the views, separated by dividers.
			_viewMenu.DropDownItems.AddRange(new ToolStripItem[] {
													 new ToolStripSeparator(),
													 RefreshMenuCommand.CreateToolStripMenuItem(),
													 new ToolStripSeparator(),
													 OptionsMenuCommand.CreateToolStripMenuItem()});
		}
		#endregion

		#region Private methods
		private CommandBarButton CreateViewButton(ViewInfo viewInfo)
		{
			// The link type's icon is scaled to 16x16, and every view button routes its click to
			// GotoView.
			CommandBarButton button = new CommandBarButton(viewInfo.Name,
															 new Icon(viewInfo.LinkType.Icon, 16, 16),
															 viewInfo.Shortcut,
															 new EventHandler(GotoView));
			button.ToolTip = viewInfo.Description;
			button.StatusLine = viewInfo.Description;
			button.Tag = new GotoData(viewInfo, viewInfo.IsProjectSpecific);
			button.HelpId = viewInfo.HelpId;

			return button;
		}

		private void Clear()
		{
			_viewMenu.DropDownItems.Clear();
		}

		private void InitMenuCommands()
		{
			_viewMenu = new ToolStripMenuItem(StringResources.ViewMenu);
            // Sets where this menu lands when its menu strip is merged into another.
            _viewMenu.MergeIndex = 8;

			_refreshMenuCommand = new CommandBarButton(StringResources.ViewMenu_Refresh,
													     ImageResources.ViewMenu_Refresh_Image,
													     ResourceHelper.ParseKeys(StringResources.ViewMenu_Refresh_Shortcut));
			_refreshMenuCommand.ToolTip = StringResources.ViewMenu_Refresh_ToolTip;
			_refreshMenuCommand.StatusLine = StringResources.ViewMenu_Refresh_StatusLine;
			_refreshMenuCommand.Click += new EventHandler(_refreshMenuCommand_Click);

			_optionsMenuCommand = new CommandBarButton(StringResources.ViewMenu_Options,
														 ResourceHelper.ParseKeys(StringResources.ViewMenu_Options_Shortcut));
			_optionsMenuCommand.ToolTip = StringResources.ViewMenu_Options_ToolTip;
			_optionsMenuCommand.StatusLine = StringResources.ViewMenu_Options_StatusLine;
			_optionsMenuCommand.Click += new EventHandler(Options_Click);
		}

		private void Options_Click(object sender, EventArgs e)
		{
			// The using block disposes the dialog after the modal call returns. Its size is reset
			// to 640x480 each time.
			using (OptionsDialog dialog = ((IObjectFactory)Garletor.Core.Spring.ApplicationContext.GetApplicationContext()).GetObject("OptionsDialog", typeof(OptionsDialog)) as OptionsDialog)
			{
				dialog.Size = new Size(640, 480);
				dialog.ShowDialog(AppUtil.MainForm);
			}
		}

		private void GotoView(object sender, EventArgs e)
		{
			CommandBarItem menuItem = (CommandBarItem)sender;
			// Relies on the Tag that CreateViewButton set to a GotoData.
			GotoData gotoData = (GotoData)menuItem.Tag;
			ViewManager.Current.ViewDisplayManager.CurrentViewInfo = gotoData.ViewInfo;
		}

	    private void _refreshMenuCommand_Click(object sender, EventArgs e)
	    {
            // Refreshes only the view that is currently displayed.
            ViewManager.Current.ViewDisplayManager.CurrentView.RefreshView();
        }  
		#endregion

		#region Inner classes
		/// <summary>
		/// Carries a view info, and whether it is project-specific, from the button to the click
		/// handler.
		/// </summary>
		private class GotoData
		{
			public ViewInfo ViewInfo;
			public bool IsProjectSpecific;

			public GotoData(ViewInfo viewInfo, bool isProjectSpecific) 
			{
				ViewInfo = viewInfo;
				IsProjectSpecific = isProjectSpecific;
			}
		}
		#endregion

		#region Private Data
		private ToolStripMenuItem _viewMenu;
		private CommandBarButton _optionsMenuCommand;
		private CommandBarButton _refreshMenuCommand;
		#endregion
	}
}
