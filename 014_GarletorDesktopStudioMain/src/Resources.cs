/*
 * Writes the menu and toolbar icons into a .resx file, and holds the string keys that the studio's
 * main window uses to look up resources. Create loads each icon from disk and adds it under a key,
 * taken either from the constants here or from a literal. It then generates and closes the file.
 */
using System.Resources;

namespace Garletor.Desktop.Studio.Main
{
	public class Resources
	{
		/// <summary>
		/// This is a build-time helper. The file paths are relative and are resolved against the
		/// process's current directory.
		/// </summary>
		public static void Create()
		{
			// This creates the .resx file three directory levels above the current directory. The
			// icon files are read from that same base.
			ResXResourceWriter resourceWriter = new ResXResourceWriter(@"../../../Main/ImageResources.resx");

			// Files offline/online

			resourceWriter.AddResource(
				Resources.Menu_Connect_Image,
				new System.Drawing.Icon(@"../../../Main/Images/ConnectToServer.ico"));

			// Literal keys like this one have no matching constant below, so callers must spell
			// the key the same way.
			resourceWriter.AddResource(
				"Menu.OpenPackage.Icon",
				new System.Drawing.Icon(@"../../../Main/Images/OpenPackage.ico"));

			resourceWriter.AddResource(
				Resources.Menu_WorkOffline_Image,
				new System.Drawing.Icon(@"../../../Main/Images/workoffline.ico"));

			resourceWriter.AddResource(
				Resources.Menu_WorkOnline_Image,
				new System.Drawing.Icon(@"../../../Main/Images/workonline.ico"));

			resourceWriter.AddResource(
				"Menu.CheckForNewTasks.Icon",
				new System.Drawing.Icon(@"../../../Main/Images/MyTasks.ico"));

			resourceWriter.AddResource(
				"Menu.SendCompletedTasks.Icon",
				new System.Drawing.Icon(@"../../../Main/Images/ManualTasks.ico"));

			resourceWriter.AddResource(
				Resources.ViewMenu_Refresh_Image,
				new System.Drawing.Icon(@"../../../Main/Images/refresh.ico"));

			// Projects

			resourceWriter.AddResource(
				"ProjectMenu.NewProject.Image",
				new System.Drawing.Icon(@"../../../Main/Images/newproject.ico"));

			resourceWriter.AddResource(
				"NewManualTaskMenuItem.Image",
				new System.Drawing.Icon(@"../../../Main/Images/newtask.ico"));

			// Three task menu items reuse newtask.ico. Each key gets its own Icon instance loaded
			// from that file.
			resourceWriter.AddResource(
				"NewAutomaticTaskMenuItem.Image",
				new System.Drawing.Icon(@"../../../Main/Images/newtask.ico"));

			resourceWriter.AddResource(
				"NewQATaskMenuItem.Image",
				new System.Drawing.Icon(@"../../../Main/Images/newtask.ico"));

			resourceWriter.AddResource(
				"UploadPackageForImport.Icon",
				new System.Drawing.Icon(@"../../../Main/Images/uploadpackage.ico"));

			// Projects List

			resourceWriter.AddResource(
				"ProjectMenu.ShowOnlyMyProjects.Icon",
				new System.Drawing.Icon(@"../../../Main/Images/showonlymyprojects.ico"));

			resourceWriter.AddResource(
				"ProjectMenu.ShowStartedProjects.Icon",
				new System.Drawing.Icon(@"../../../Main/Images/showrunningprojects.ico"));

			resourceWriter.AddResource(
				"ProjectMenu.ShowArchivedProjects.Icon",
				new System.Drawing.Icon(@"../../../Main/Images/showarchivedprojects.ico"));

			resourceWriter.AddResource(
				"ProjectMenu.GenerateReport.Icon",
				new System.Drawing.Icon(@"../../../Main/Images/newreport.ico"));

			//Tools

			resourceWriter.AddResource(
				"ToolsMenu.CleanupWizard.Icon",
				new System.Drawing.Icon(@"../../../Main/Images/CleanupWizard.ico"));

			// This entry is stored as an Image loaded from a GIF rather than as an Icon, so
			// readers must cast it differently from the other entries.
			resourceWriter.AddResource(
				"ToolsMenu.EmailNotifications.Icon",
				System.Drawing.Image.FromFile(@"../../../Main/Images/EmailNotifications.gif"));

			//Projects List Status Menu

			resourceWriter.AddResource(
				"ProjectsListStatusMenu.PendingOrStarted.Icon",
				new System.Drawing.Icon(@"../../../Main/Images/Started.ico"));

			resourceWriter.AddResource(
				"ProjectsListStatusMenu.Completed.Icon",
				new System.Drawing.Icon(@"../../../Main/Images/Completed.ico"));

			resourceWriter.AddResource(
				"ProjectsListStatusMenu.Archived.Icon",
				new System.Drawing.Icon(@"../../../Main/Images/Archived.ico"));

            //Resource Menu

            resourceWriter.AddResource(
                "ToolsMenu.ResponsibilityReassignement.Icon",
                new System.Drawing.Icon(@"../../../Main/Images/ResponsibilityReassignment.ico"));

			// Generate writes all the added resources to the file. Close then releases it, and no
			// further adds are possible after that.
			resourceWriter.Generate();
			resourceWriter.Close();
		}

		/// <summary>
		/// These constants are resource keys only, not display text. The text is looked up by key.
		/// </summary>
		internal const string MainForm_Title = "MainForm.Title";

		internal const string Menu_New = "Menu.New";
		internal const string Menu_Preferences = "Menu.Preferences";
		internal const string Menu_Connect = "Menu.Connect";
		/// <summary>
		/// The keys ending in .Image are the same names Create uses for the icon entries above.
		/// </summary>
		internal const string Menu_Connect_Image = "Menu.Connect.Image";
		internal const string Menu_Connect_ToolTip = "Menu.Connect.ToolTip";
		internal const string Menu_Connect_StatusLine = "Menu.Connect.StatusLine";
		internal const string Menu_Exit = "Menu.Exit";
		internal const string Menu_Exit_ToolTip = "Menu.Exit.ToolTip";
		internal const string Menu_Exit_StatusLine = "Menu.Exit.StatusLine";
		internal const string Menu_WorkOffline = "Menu.WorkOffline";
		internal const string Menu_WorkOffline_Image = "Menu.WorkOffline.Image";
		internal const string Menu_WorkOffline_ToolTip = "Menu.WorkOffline.ToolTip";
		internal const string Menu_WorkOffline_StatusLine = "Menu.WorkOffline.StatusLine";
		internal const string Menu_WorkOnline = "Menu.WorkOnline";
		internal const string Menu_WorkOnline_Image = "Menu.WorkOnline.Image";
		internal const string Menu_WorkOnline_ToolTip = "Menu.WorkOnline.ToolTip";
		internal const string Menu_WorkOnline_StatusLine = "Menu.WorkOnline.StatusLine";

		/// <summary>
		/// View menu keys follow the same pattern of label, Shortcut, Image, ToolTip and StatusLine
		/// suffixes.
		/// </summary>
		internal const string ViewMenu = "ViewMenu";
		internal const string ViewMenu_Refresh = "ViewMenu.Refresh";
		internal const string ViewMenu_Refresh_Shortcut = "ViewMenu.Refresh.Shortcut";
		internal const string ViewMenu_Refresh_Image = "ViewMenu.Refresh.Image";
		internal const string ViewMenu_Refresh_ToolTip = "ViewMenu.Refresh.ToolTip";
		internal const string ViewMenu_Refresh_StatusLine = "ViewMenu.Refresh.StatusLine";
		internal const string ViewMenu_Options = "ViewMenu.Options";
		internal const string ViewMenu_Options_Shortcut = "ViewMenu.Options.Shortcut";
		internal const string ViewMenu_Options_ToolTip = "ViewMenu.Options.ToolTip";
		internal const string ViewMenu_Options_StatusLine = "ViewMenu.Options.StatusLine";

		/// <summary>
		/// Keys for the column headers of the server settings tasks list.
		/// </summary>
		internal const string ServerSettingsDialog_TasksDataList_NameColumn = "ServerSettingsDialog.TasksDataList.NameColumn";
		internal const string ServerSettingsDialog_TasksDataList_TypeColumn = "ServerSettingsDialog.TasksDataList.TypeColumn";
		internal const string ServerSettingsDialog_TasksDataList_DescriptionColumn = "ServerSettingsDialog.TasksDataList.DescriptionColumn";
		internal const string ServerSettingsDialog_TasksDataList_FileStatusColumn = "ServerSettingsDialog.TasksDataList.FileStatusColumn";

		/// <summary>
		/// Keys for the column headers of the server settings file statuses list.
		/// </summary>
		internal const string ServerSettingsDialog_FileStatusesDataList_NameColumn = "ServerSettingsDialog.FileStatusesDataList.NameColumn";
		internal const string ServerSettingsDialog_FileStatusesDataList_IsBilingualColumn = "ServerSettingsDialog.FileStatusesDataList.IsBilingualColumn";
		internal const string ServerSettingsDialog_FileStatusesDataList_IsReviewedColumn = "ServerSettingsDialog.FileStatusesDataList.IsReviewedColumn";
		internal const string ServerSettingsDialog_FileStatusesDataList_OrderColumn = "ServerSettingsDialog.FileStatusesDataList.OrderColumn";
	}
}
