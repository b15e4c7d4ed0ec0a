namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// The texts of the navigation pane's customize button and menu (ExplorerBarStrings.resx).
	/// </summary>
	public class ExplorerBarStrings
	{
		private static global::System.Resources.ResourceManager _resourceManager;

		public static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				// Created on first use and then reused. The base name must match the embedded
				// resource's full name, or GetString throws MissingManifestResourceException.
				if (_resourceManager == null)
					_resourceManager = new global::System.Resources.ResourceManager("Garletor.Desktop.Studio.Common.ExplorerBarStrings", typeof(ExplorerBarStrings).Assembly);
				return _resourceManager;
			}
		}

		public static string NavigationQuickCustomizeButton_Tooltip
		{
			// Looked up in the current UI culture, falling back to the neutral resources. A key
			// missing everywhere gives null.
			get { return ResourceManager.GetString("NavigationQuickCustomizeButton_Tooltip"); }
		}

		public static string NavigationQuickCustomizeMenu_AddOrRemoveButtons
		{
			get { return ResourceManager.GetString("NavigationQuickCustomizeMenu_AddOrRemoveButtons"); }
		}

		public static string NavigationQuickCustomizeMenu_NavigationPaneOptions
		{
			get { return ResourceManager.GetString("NavigationQuickCustomizeMenu_NavigationPaneOptions"); }
		}

		public static string NavigationQuickCustomizeMenu_ShowFewerButtons
		{
			get { return ResourceManager.GetString("NavigationQuickCustomizeMenu_ShowFewerButtons"); }
		}

		public static string NavigationQuickCustomizeMenu_ShowMoreButtons
		{
			get { return ResourceManager.GetString("NavigationQuickCustomizeMenu_ShowMoreButtons"); }
		}
	}
}
