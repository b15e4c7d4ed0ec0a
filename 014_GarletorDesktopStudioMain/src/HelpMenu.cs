/*
 * Builds every Help command once, in the constructor, and exposes most of them through read-only
 * properties. Menu creates the top-level ToolStripMenuItem lazily on its first read and fills it
 * with items made from those same commands, so later reads return the same instance. A web submenu
 * holds three commands of a nested subclass that open a configured address when clicked. The
 * product-activation entry is shown or hidden from the license state, first at construction and
 * again each time the activation wizard returns. Dialogs opened from here use the application's
 * main form as owner.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;

namespace Garletor.Desktop.Studio.Main
{
	public class HelpMenu
	{
		#region Private members

		private CommandBarButton _helpTopicsMenuCommand;
		private ToolStripMenuItem _drarovexOnTheWebMenuCommand;
		/// <summary>
		/// The three web commands are kept only to build their submenu items; no property exposes
		/// them.
		/// </summary>
		private CommandBarButton _drarovexHomePageMenuCommand;
		private CommandBarButton _drarovexSupportCentreMenuCommand;
		private CommandBarButton _translationZoneMenuCommand;

		private CommandBarButton _licenseManagerMenuCommand;
		private CommandBarButton _activateProductMenuCommand;
		private CommandBarButton _aboutMenuCommand;

		private ToolStripMenuItem _menu;

		#endregion

		public HelpMenu()
		{
			// The commands must exist before Menu is read, because CreateMenuItems reaches them
			// through the properties.
			InitMenuCommands();
		}

		#region Public Properties

		public CommandBarButton HelpTopicsMenuCommand
		{
			get { return _helpTopicsMenuCommand; }
		}

		public ToolStripMenuItem DrarovexOnTheWebMenuCommand
		{
			get { return _drarovexOnTheWebMenuCommand; }
		}

		public CommandBarButton LicenseManagerMenuCommand
		{
			get { return _licenseManagerMenuCommand; }
		}

		public CommandBarButton ActivateProductMenuCommand
		{
			get { return _activateProductMenuCommand; }
		}

		public CommandBarButton AboutMenuCommand
		{
			get { return _aboutMenuCommand; }
		}

		public ToolStripMenuItem Menu
		{
			get
			{
				if (_menu == null)
				{
                    _menu = new ToolStripMenuItem(StringResources.HelpMenu);
					// MergeIndex 2 is the position this item takes when its strip is merged into
					// another with ToolStripManager.
					_menu.MergeIndex = 2;
					// The drop-down items are built only on this first read, so each command
					// produces one item for this menu.
					_menu.DropDownItems.AddRange(CreateMenuItems());
				}
				return _menu;
			}
		}

		#endregion

		private void InitMenuCommands()
		{
            _helpTopicsMenuCommand = new CommandBarButton(StringResources.HelpMenu_HelpTopics,
                ImageResources.HelpMenu_HelpTopics_Icon,
                ResourceHelper.ParseKeys(StringResources.HelpMenu_HelpTopics_Shortcut));
            _helpTopicsMenuCommand.ToolTip = StringResources.HelpMenu_HelpTopics_ToolTip;
            _helpTopicsMenuCommand.StatusLine = StringResources.HelpMenu_HelpTopics_StatusLine;
            _helpTopicsMenuCommand.Click += HelpTopics_Click;

            // This item carries no command and serves only as the parent of the web entries; the
            // same instance goes straight into the menu, and a ToolStripItem can belong to only
            // one strip at a time.
            _drarovexOnTheWebMenuCommand = new ToolStripMenuItem(StringResources.HelpMenu_DrarovexOnTheWeb);
            _drarovexHomePageMenuCommand = new BrowseUrlMenuCommand(StringResources.HelpMenu_DrarovexHomePage,
                ResourceHelper.ParseKeys(StringResources.HelpMenu_DrarovexHomePage_Shortcut),
                StringResources.HelpMenu_DrarovexHomePage_Url);
            _drarovexSupportCentreMenuCommand = new BrowseUrlMenuCommand(StringResources.HelpMenu_DrarovexSupportCentre,
                ResourceHelper.ParseKeys(StringResources.HelpMenu_DrarovexSupportCentre_Shortcut),
                StringResources.HelpMenu_DrarovexSupportCentre_Url);
            _translationZoneMenuCommand = new BrowseUrlMenuCommand(StringResources.HelpMenu_TranslationZone,
                ResourceHelper.ParseKeys(StringResources.HelpMenu_TranslationZone_Shortcut),
                StringResources.HelpMenu_TranslationZone_Url);
			// Each web command creates its menu item here, once, when the submenu is filled.
			_drarovexOnTheWebMenuCommand.DropDownItems.AddRange(new ToolStripItem[]
			{
				_drarovexHomePageMenuCommand.CreateToolStripMenuItem(),
				_drarovexSupportCentreMenuCommand.CreateToolStripMenuItem(),
				_translationZoneMenuCommand.CreateToolStripMenuItem()
			});


            // These commands take their click handler in the constructor, while the help topics
            // command subscribes to Click afterwards.
            _licenseManagerMenuCommand = new CommandBarButton(StringResources.HelpMenu_LicenseManager, LicenseManager_Click,
                ResourceHelper.ParseKeys(StringResources.HelpMenu_LicenseManager_Shortcut));
            _licenseManagerMenuCommand.ToolTip = StringResources.HelpMenu_LicenseManager_ToolTip;
            _activateProductMenuCommand = new CommandBarButton(StringResources.HelpMenu_ActivateProduct, ActivateProduct_Click,
                ResourceHelper.ParseKeys(StringResources.HelpMenu_ActivateProduct_Shortcut));
            _activateProductMenuCommand.ToolTip = StringResources.HelpMenu_ActivateProduct_ToolTip;
            // Visibility is set from the license state at construction, so a product whose state
            // is Full starts with the activate entry hidden.
            UpdateActivateProductMenuCommand(ProductActivation.ProductLicenseState);
            // The product name fills the placeholder in the caption, tooltip and status line.
            _aboutMenuCommand = new CommandBarButton(string.Format(StringResources.HelpMenu_AboutApplicationX,
                Application.ProductName), About_Click,
                ResourceHelper.ParseKeys(StringResources.HelpMenu_AboutApplicationX_Shortcut));
            _aboutMenuCommand.ToolTip = string.Format(StringResources.HelpMenu_AboutApplicationX_ToolTip, Application.ProductName);
            _aboutMenuCommand.StatusLine = string.Format(StringResources.HelpMenu_AboutApplicationX_StatusLine, Application.ProductName);
		}

		private ToolStripItem[] CreateMenuItems()
		{
			// Order on screen: help topics, the web submenu, a separator, license manager and
			// activation, a separator, then about.
			return new ToolStripItem[]
			{
				HelpTopicsMenuCommand.CreateToolStripMenuItem(),
				DrarovexOnTheWebMenuCommand,
				new ToolStripSeparator(),
				LicenseManagerMenuCommand.CreateToolStripMenuItem(),
				ActivateProductMenuCommand.CreateToolStripMenuItem(),
				new ToolStripSeparator(),
				AboutMenuCommand.CreateToolStripMenuItem(),
			};
		}

		private void HelpTopics_Click(object sender, EventArgs e)
		{
            Garletor.Desktop.Common.Help.ShowHelp(AppUtil.MainForm);
		}

		private void LicenseManager_Click(object sender, EventArgs e)
		{
            AppUtil.ShowLicenseManager(AppUtil.MainForm);
		}

		private void ActivateProduct_Click(object sender, EventArgs e)
		{
			// The state returned by the wizard decides the entry's visibility: for example, a
			// result of Full hides it, and any other state leaves it visible.
			UpdateActivateProductMenuCommand(ProductActivation.ShowActivationWizard());
		}

		private void UpdateActivateProductMenuCommand(eProductLicenseState state)
		{
			// Only the Full state hides the entry; every other state shows it.
			_activateProductMenuCommand.Visible = state != eProductLicenseState.Full;
		}

		private void About_Click(object sender, EventArgs e)
		{
			// Forms shown with ShowDialog are not disposed when they close, so the using block
			// disposes the dialog after it returns.
			using (AboutDialog dlg = new AboutDialog())
			{
				dlg.ShowDialog(AppUtil.MainForm);
			}
		}

		/// <summary>
		/// A command whose tooltip is its own address and whose click opens that address through
		/// the shell.
		/// </summary>
		private class BrowseUrlMenuCommand : CommandBarButton
		{
			private string _url;

			public BrowseUrlMenuCommand(string text, Keys shortcut, string url): base(text, shortcut)
			{
				_url = url;
				this.ToolTip = _url;
			}

			protected override void OnClick(EventArgs e)
			{
				// The base call comes first, so Click subscribers run before the browser is
				// started.
				base.OnClick(e);
				BrowseToUrl();
			}

			public void BrowseToUrl()
			{
                ProcessStartInfo procInfo = new ProcessStartInfo(_url);
                procInfo.UseShellExecute = true;
                Process.Start(procInfo);
			}
		}
	}
}
