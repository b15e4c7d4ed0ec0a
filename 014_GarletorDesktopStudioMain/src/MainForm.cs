/*
 * Builds and runs the application's main window: a menu strip, a tool strip, an explorer bar of
 * view groups on the left, a single view panel on the right, and a status strip. The constructor
 * lays out the controls and builds the menus, then eagerly creates the start-up view; the first
 * activation (or first show) waits for background loading, connects the server manager and
 * subscribes to its events. Those events, which may arrive off the UI thread, are marshalled back
 * with Invoke and end in UpdateUI, which enables menu commands from connection, licence and
 * current-project state. Switching views goes through the CurrentViewInfo setter, which merges
 * each view's menu and tool strip into the main ones and undoes the merge on the next switch.
 * Window bounds and the current project's GUID are kept in UserSettings between runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.UltraWinExplorerBar;

using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;
using static Garletor.Desktop.Studio.Common.Logging;
using Garletor.Desktop.Studio.Common.Packages;
using Garletor.Desktop.Studio.Common.Verification;
using Garletor.Desktop.Studio.NewProjectWizard;
using Garletor.Desktop.Studio.Views;
using Garletor.ProjectApi;
using Garletor.Plugins.TagEditorPlugins;
using FileTypes = Garletor.ProjectApi.FileTypes;

namespace Garletor.Desktop.Studio.Main
{
	/// <summary>
	/// Acts as the view display manager for ViewManager.Current and as the host for status messages
	/// and minimizable status bar items, so views and other code reach the shell through these
	/// interfaces rather than through the form's controls.
	/// </summary>
	public class MainForm :
		Form, IViewDisplayManager, IStatusMessenger, IStatusBarMinimizableManager
	{
		/// <summary>
		/// UserSettings keys: the window state and bounds are written together by SaveWindowSize on
		/// closing and read back by SetWindowSize during Init.
		/// </summary>
		private const string WINDOWSTATE = "MainForm_WindowState";
		private const string WINDOWRECT = "MainForm_WindowRect";

		/// <summary>
		/// UserSettings key holding the current project's GUID; it is written whenever the current
		/// project changes and read once a server connection is made.
		/// </summary>
		private const string CURRENTPROJECT = "ServerManager_CurrentProject";

		/// <summary>
		/// Win32 ShowWindow command that shows and restores the window at its normal size and
		/// position, passed to ShowWindowAsync on first activation.
		/// </summary>
		private const int SW_SHOWNORMAL = 1;

		/// <summary>
		/// WM_COPYDATA carries a string from another process; WndProc treats it as a command-line
		/// parameter, so a second launch can hand its file over to this window.
		/// </summary>
		private const int WM_COPYDATA = 0x004A;
		private const int WM_HELP = 0x0053;

		/// <summary>
		/// Only builds the UI; server connection and event subscriptions wait until OnActivated, so
		/// nothing here may assume a connected ServerManager.
		/// </summary>
		public MainForm()
		{
			DefaultLog.Debug("Creating MainForm...");

			InitializeComponent();

			Init();

			DefaultLog.Debug("MainForm created.");
		}

		#region Init

		/// <summary>
		/// Order matters: menus and commands must exist before InitReBar, which places their tool
		/// strip items, and before UpdateUI. UpdateUI does nothing until _isFullyLoaded is set, so
		/// the call here has no effect on a fresh form. Bounds start as the primary screen's
		/// working area and are replaced by SetWindowSize when saved settings exist.
		/// </summary>
		private void Init()
		{
			MinimumSize = new Size(939, 728);
			Icon = AppUtil.ApplicationIcon;

			// Registers this form as the target of view switches; the explorer bar handler routes
			// group clicks back through this registration.
			ViewManager.Current.ViewDisplayManager = this;

			// Only Connected is subscribed this early; the other ServerManager events are hooked
			// in OnFullyLoaded, after Connect has been called.
			ServerManager.Connected += ServerManager_Connected;

			// With KeyPreview the form sees key events before the focused control does.
			this.KeyPreview = true;
			this.Bounds = Screen.PrimaryScreen.WorkingArea;

			this.InitUI();
			this.InitMainMenu();
			this.CreateMenus();

			this.InitReBar();
			this.InitStatusBar();

			this.UpdateUI();
			this.UpdateTitle();

			this.SetWindowSize();

			DefaultLog.Debug("Font: " + this.Font);

			AppUtil.SetSplashScreenMessage("Loading views...");

			ViewManager.Current.Configure();

			AppUtil.SetSplashScreenMessage("Loading initial view...");

			// Get the initial view. 
			// This ensures the initial view is created when the main form is created.
			GetInitialViewInfo().GetView();
		}

		/// <summary>
		/// Replaces the explorer bar's built-in quick-customize captions with this application's
		/// resource strings; the library reads them through its resource customizer, so this must
		/// run before the bar first shows those menus.
		/// </summary>
		private void InitUI()
		{
			ResourceCustomizer customizer = Infragistics.Win.UltraWinExplorerBar.Resources.Customizer;
			customizer.SetCustomizedString("NavigationQuickCustomizeButton_Tooltip", ExplorerBarStrings.NavigationQuickCustomizeButton_Tooltip);
			customizer.SetCustomizedString("NavigationQuickCustomizeMenu_AddOrRemoveButtons", ExplorerBarStrings.NavigationQuickCustomizeMenu_AddOrRemoveButtons);
			customizer.SetCustomizedString("NavigationQuickCustomizeMenu_NavigationPaneOptions", ExplorerBarStrings.NavigationQuickCustomizeMenu_NavigationPaneOptions);
			customizer.SetCustomizedString("NavigationQuickCustomizeMenu_ShowFewerButtons", ExplorerBarStrings.NavigationQuickCustomizeMenu_ShowFewerButtons);
			customizer.SetCustomizedString("NavigationQuickCustomizeMenu_ShowMoreButtons", ExplorerBarStrings.NavigationQuickCustomizeMenu_ShowMoreButtons);

		}

		#endregion

		#region Properties

		/// <summary>
		/// Set before the form is activated; it is processed once, at the end of the first
		/// activation, by HandleCommandLineParameter.
		/// </summary>
		public string CommandLineParameter
		{
			get { return this._commandLineParameter; }
			set { this._commandLineParameter = value; }
		}

		#endregion

		#region Views.

		/// <summary>
		/// Runs on the first successful connection only; later connections go through UpdateViews
		/// instead, guarded by _viewsInitialized. Each group returned by the view manager becomes
		/// one explorer bar group built from the group's first ViewInfo.
		/// </summary>
		private void InitViews()
		{
			DefaultLog.Debug("MainForm InitViews");

			ArrayList[] groups = ViewManager.Current.GetViewInfoGroups();

			foreach ( ArrayList viewInfoGroup in groups )
			{
				AddViewInfoGroup( viewInfoGroup );
			}

			DefaultLog.Debug("Groups added");

			_viewMenu.Refresh();

			this.NavigateToFirstView();

			DefaultLog.Debug("Navigated to first view");

			_viewsInitialized = true;

			DefaultLog.Debug("MainForm InitViews DONE");
		}

		/// <summary>
		/// With resetView false the current view is kept when it still exists and may be shown, and
		/// only its explorer bar selection and status message are refreshed; otherwise the start-up
		/// view becomes current.
		/// </summary>
		private void UpdateViews(bool resetView)
		{
			this.UpdateExplorerBar();
			_viewMenu.Refresh();

			if ( resetView || this.CurrentViewInfo == null || !this.CurrentViewInfo.ShouldShow )
			{
				this.NavigateToFirstView();
			}
			else
			{
				this.SetActiveView( this.CurrentViewInfo );
			}
		}

		private void NavigateToFirstView()
		{
			this.CurrentViewInfo = this.GetInitialViewInfo();
		}

		/// <summary>
		/// Uses the configured start-up view, falling back to "startlinksview" when the option is
		/// null. The same lookup runs from Init to create the view early, and from
		/// NavigateToFirstView to make it current.
		/// </summary>
		private ViewInfo GetInitialViewInfo()
		{
			string startView = ApplicationOptions.StartupView != null ? ApplicationOptions.StartupView : "startlinksview";
			return ViewManager.Current.GetViewInfo( LinkType.GetLinkType(startView) );
		}

		#region CurrentViewInfo.

		private ViewInfo _currentViewInfo = null;

		public ViewInfo CurrentViewInfo
		{
			get { return _currentViewInfo; }

			// Assigning the same ViewInfo again does nothing. _explorerBar_ActiveGroupChanged
			// relies on this when setting ActiveGroup below fires it with the value just set.
			set
			{
				if ( _currentViewInfo != value )
				{
					// StartUpdatingCommands always returns true and a Form is IDisposable, so the
					// lock is non-null and EndUpdatingCommands runs in the finally block.
					IDisposable disposeableLock =
						this.StartUpdatingCommands() ? this as IDisposable : null;
					try
					{
						ViewBase newView = null;

						try
						{
							DefaultLog.Debug("Creating view UI object");

							// The new view is obtained before touching the old one, so when
							// creation throws the error is reported and the previous view, its
							// merged menus and the stored ViewInfo stay as they were.
							newView = value.GetView();

							DefaultLog.Debug("View UI object created");
						}
						catch ( Exception exc )
						{
							AppUtil.HandleException( this, exc );
							return;
						}

						// Remove the previous view menu and tool strip.
						if ( _currentViewInfo != null )
						{
							// Undo the previous view's merges before the new ones are applied;
							// RevertMerge restores the main strips to their own items, so merges
							// from two views never stack. The separator between the default and
							// view tool buttons is hidden along with the view buttons.
							_currentView.DeActivateView();

							if ( _currentViewMenuStrip != null )
							{
								ToolStripManager.RevertMerge( _mainMenuStrip );
							}

							if ( _currentView.ToolStrip != null )
							{
								ToolStripManager.RevertMerge( _mainToolStrip );
								_defaultButtonsSeparator.Available = false;
							}
						}

						// Set the new current view.
						_currentViewInfo = value;
						_currentView = newView;

						// A view's control is added to the panel once and kept there; it is added
						// hidden so that only ActivateControl decides which view is visible.
						if ( !_viewPanel.Controls.Contains(_currentView) )
						{
							_currentView.Visible = false;
							_viewPanel.Controls.Add(_currentView);
						}

						// Selects the matching explorer bar group, installs the view's sidebar if
						// the group is still empty, and restores the status message stored for
						// that view.
						this.SetActiveView(_currentViewInfo);

						DefaultLog.Debug("Activating view UI object");

						_viewPanel.ActivateControl(_currentView);

						DefaultLog.Debug("View UI object activated");

						// Add the new view menu and tool strip and update the UI (main menus and buttons).
						_currentViewMenuStrip = _currentView.MenuStrip;

						if ( _currentViewMenuStrip != null )
						{
							ToolStripManager.Merge( _currentViewMenuStrip, _mainMenuStrip );
						}

						// UpdateUI runs after the menu merge, so the project menu's enabled states
						// are recomputed while the view's menu items are already in place.
						this.UpdateUI();

						if ( _currentView.ToolStrip != null )
						{
							_defaultButtonsSeparator.Available = true;
							ToolStripManager.Merge( _currentView.ToolStrip, _mainToolStrip );
						}

						// Groups are matched by reference to the ViewInfo in their Tag. Setting
						// ActiveGroup raises ActiveGroupChanged with this same value, which the
						// equality check at the top of the setter turns into a no-op.
						foreach ( UltraExplorerBarGroup exbgroup in _explorerBar.Groups )
						{
							ViewInfo info = exbgroup.Tag as ViewInfo;

							if ( info == value )
							{
								_explorerBar.ActiveGroup = exbgroup;
								break;
							}
						}

						// ActivateView runs last, after the view is visible and its menus and tool
						// strip are merged.
						_currentView.ActivateView();

					}
					finally
					{
						if ( disposeableLock != null )
							this.EndUpdatingCommands();
					}
				}
			}
		}

		public ViewBase CurrentView
		{
			get { return this._currentView; }
		}

		#endregion

		// Explorer bar.

		private void AddViewInfoGroup(ArrayList viewInfoGroup)
		{
			// The flag is raised while groups are added so that any ActiveGroupChanged raised by
			// the bar does not switch views.
			_isUpdatingExplorerBar = true;

			ViewInfo viewInfo = ( ViewInfo ) viewInfoGroup[ 0 ];
                
			UltraExplorerBarGroup exbgroup = new UltraExplorerBarGroup();
			exbgroup.Text = viewInfo.Name;
            exbgroup.ToolTipText = viewInfo.Description;
			// The large image shows when the group is a full button in the navigation pane, the
			// small one when it is collapsed to an icon; both come from the view's link type.
			exbgroup.Settings.AppearancesLarge.HeaderAppearance.Image = viewInfo.LinkType.LargeBitmap;
			exbgroup.Settings.AppearancesSmall.HeaderAppearance.Image = viewInfo.LinkType.SmallBitmap;

			exbgroup.Tag = viewInfo;
			// A view that should not show still gets a group, only disabled; UpdateExplorerBar
			// later re-enables it from the same ShouldShow value.
			exbgroup.Enabled = viewInfo.ShouldShow;

			_explorerBar.Groups.Add( exbgroup );


			_isUpdatingExplorerBar = false;
		}

		/// <summary>
		/// Only enabled states change here: groups are neither added nor removed, so the group set
		/// is the one built by InitViews.
		/// </summary>
		private void UpdateExplorerBar()
		{
			foreach ( UltraExplorerBarGroup exbgroup in _explorerBar.Groups )
			{
				ViewInfo info = ( ViewInfo ) exbgroup.Tag;

				exbgroup.Enabled = info.ShouldShow;
			}
		}

		private void ClearExplorerBar()
		{
			this._isUpdatingExplorerBar = true;

			foreach ( UltraExplorerBarGroup exbgroup in _explorerBar.Groups)
			{
				// Each group's container holds the sidebar control of its view; clearing the
				// containers detaches those controls from the bar before the groups themselves are
				// removed.
				exbgroup.Container.Controls.Clear();
			}

			_explorerBar.Groups.Clear();

			this._isUpdatingExplorerBar = false;
		}

		/// <summary>
		/// Marks the group of the given view as selected and lazily docks the current view's
		/// sidebar into it; the sidebar is added only when the group container is still empty, so
		/// repeated calls never add it twice.
		/// </summary>
		private void SetActiveView( ViewInfo viewInfo )
		{
			this._isUpdatingExplorerBar = true;

			foreach ( UltraExplorerBarGroup exbgroup in _explorerBar.Groups )
			{
				if ( (ViewInfo)exbgroup.Tag == viewInfo )
				{
					exbgroup.Selected = true;

					UserControl sidebarControl = this._currentView.SideBarControl;

					if ( exbgroup.Container.Controls.Count == 0 && sidebarControl != null )
					{
						sidebarControl.Dock = DockStyle.Fill;
						exbgroup.Container.Controls.Add( sidebarControl );
					}

					break;
				}
			}

			// Passing the view's stored message as non-temporary also writes it back to the
			// current ViewInfo through SetMessage.
			this.SetMessage( viewInfo.StatusMessage, false, TimeSpan.Zero );

			this._isUpdatingExplorerBar = false;
		}



		#endregion

		#region IViewDisplayManager Members

		/// <summary>
		/// Non-temporary messages are remembered on the current view, so switching away and back
		/// restores that view's message through SetActiveView. Temporary messages, such as menu
		/// status lines, are shown without being stored.
		/// </summary>
		public void SetMessage( string message, bool isTemporary, TimeSpan timeSpan )
		{
			this._statusMessageManager.SetMessage( message, isTemporary, timeSpan );

			// Store view message.
			if ( !isTemporary && this.CurrentViewInfo != null )
			{
				this.CurrentViewInfo.StatusMessage = message;
			}
		}

		/// <summary>
		/// Clearing a non-temporary message also clears the text stored on the current view.
		/// </summary>
		public void ResetMessage( bool isTemporary )
		{
			this._statusMessageManager.ResetMessage( isTemporary );

			// Store view message.
			if ( !isTemporary )
			{
				this.CurrentViewInfo.StatusMessage = "";
			}
		}

		#endregion

		#region IUpdateManager Members

		public bool StartUpdatingCommands()
		{
			return true;
		}

		public void EndUpdatingCommands()
		{
		}

		#endregion

		#region IStatusBarMinimizableManager

		public void AddStatusBarMinimizable(IStatusBarMinimizable item)
		{
			// The status strip starts as message label, separator, online label, and each item
			// occupies a host and a separator. The first item goes in at 2 and 3, giving message,
			// separator, host, separator, online; the second at 4 and 5. New items therefore land
			// after earlier ones and before the online label.
			int index = 2 * (_statusBarMinimizableItems.Count + 1);

			StatusBarMinimizableControl statusControl = new StatusBarMinimizableControl();
			statusControl.Manager = this;
			statusControl.StatusBarMinimizable = item;
			statusControl.Dock = DockStyle.Fill;

			ToolStripControlHost controlHost = new ToolStripControlHost(statusControl);
			controlHost.AutoSize = true;

			_mainStatusStrip.Items.Insert(index, controlHost);
			_mainStatusStrip.Items.Insert(index + 1, new ToolStripSeparator());
			_statusBarMinimizableItems.Add(item);
		}

		public void RemoveStatusBarMinimizable(IStatusBarMinimizable item)
		{
			// The first and last strip items, the message and online labels, are left out of the
			// scan. A match removes its host and then the separator that followed it, which has
			// moved to the same index.
			for (int i = 1; i < _mainStatusStrip.Items.Count - 1; ++i)
			{
				ToolStripControlHost controlHost = _mainStatusStrip.Items[i] as ToolStripControlHost;

				if (controlHost != null)
				{
					StatusBarMinimizableControl control = controlHost.Control as StatusBarMinimizableControl;

					if (control != null)
					{
						if (object.ReferenceEquals(control.StatusBarMinimizable, item))
						{
							_mainStatusStrip.Items.RemoveAt(i);
							_mainStatusStrip.Items.RemoveAt(i);
							_statusBarMinimizableItems.Remove(item);
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns a copy of the list, so callers can enumerate it while items are added or
		/// removed.
		/// </summary>
		public IStatusBarMinimizable[] Items
		{
			get { return this._statusBarMinimizableItems.ToArray(); }
		}

		#endregion

		#region UI

		private void InitReBar()
		{
			_mainToolStrip.ImageScalingSize = new Size(16, 16);

			// The combo box is widened by 30 pixels beyond its own default before being hosted on
			// the tool strip.
			_projectsComboBox = new ProjectsComboBox();
			_projectsComboBox.Width += 30;

			_projectsComboBoxControlHost = new ToolStripControlHost(_projectsComboBox);

			// The default buttons reuse the package and new-project commands built in
			// InitProjectMenu, so InitMainMenu must run before this method.
			_mainToolStrip.Items.Add(_newProjectMenuCommand.CreateToolStripItem());
			_mainToolStrip.Items.Add(_openPackageMenuCommand.CreateToolStripItem());
			_mainToolStrip.Items.Add(_createProjectPackage.CreateToolStripItem());
			_mainToolStrip.Items.Add(_createReturnPackage.CreateToolStripItem());

			_mainToolStrip.Items.Add(_projectsComboBoxControlHost);

			// This separator sits between the default buttons and the place where a view's tool
			// strip is merged; it starts hidden and the CurrentViewInfo setter shows it only while
			// a view tool strip is merged.
			this._defaultButtonsSeparator = new ToolStripSeparator();
			_mainToolStrip.Items.Add(_defaultButtonsSeparator);
			this._defaultButtonsSeparator.Available = false;

			_mainToolStrip.Items.Add(new ToolStripSeparator());

			_mainToolStrip.Items.Add(_viewMenu.RefreshMenuCommand.CreateToolStripItem());
			_mainToolStrip.Items.Add(_helpMenu.HelpTopicsMenuCommand.CreateToolStripItem());
		}

		/// <summary>
		/// The separator inserted at index 1 divides the message label from the online label;
		/// AddStatusBarMinimizable relies on this layout when computing where to insert.
		/// </summary>
		private void InitStatusBar()
		{
			// View and online.
			_mainStatusStrip.Items.Insert(1, new ToolStripSeparator());

			// The message label springs to fill the remaining width, pushing the online label to
			// the right edge.
			_messageToolStripStatusLabel.Alignment = ToolStripItemAlignment.Left;
			_onlineToolStripStatusLabel.Alignment = ToolStripItemAlignment.Right;

			this._statusMessageManager = new StatusMessageManager(_messageToolStripStatusLabel);
		}

		/// <summary>
		/// Only the view and help menus are added to the main menu here; the project menu is built
		/// later by CreateMenus from the commands created in InitProjectMenu.
		/// </summary>
		private void InitMainMenu()
		{
			InitProjectMenu();
			InitViewMenu();
			InitHelpMenu();
		}

		private void InitViewMenu()
		{
			this._viewMenu = new ViewMenu();
			this._mainMenuStrip.Items.Add(_viewMenu.Menu);
		}

		private void InitHelpMenu()
		{
			this._helpMenu = new HelpMenu();
			this._mainMenuStrip.Items.Add(_helpMenu.Menu);
		}

		/// <summary>
		/// Creates every project menu command with its text, icon, shortcut, tooltip and
		/// status-line text, but attaches nothing to the menu strip. Each CommandBarButton can
		/// produce several strip items, as a menu item and as a tool button, that share one
		/// handler.
		/// </summary>
		private void InitProjectMenu()
		{
			#region InitProjectMenuCommands

			// New project.
			this._newProjectMenuCommand = new CommandBarButton(StringResources.ProjectMenu_NewProject, ImageResources.ProjectMenu_NewProject_Image, ResourceHelper.ParseKeys(StringResources.ProjectMenu_NewProject_Shortcut), new EventHandler(this.NewProjectMenuCommand_Click));
			this._newProjectMenuCommand.ShowToolBarText = true;
			this._newProjectMenuCommand.ToolTip = StringResources.ProjectMenu_NewProject_ToolTip;
			this._newProjectMenuCommand.StatusLine = StringResources.ProjectMenu_NewProject_StatusLine;

			// Open project.
			this._openProjectMenuCommand = new CommandBarButton(StringResources.ProjectMenu_OpenProject, ImageResources.ProjectMenu_OpenProject_Icon, ResourceHelper.ParseKeys(StringResources.ProjectMenu_OpenProject_Shortcut), new EventHandler(this.OpenProjectMenuCommand_Click));
			this._openProjectMenuCommand.ToolTip = StringResources.ProjectMenu_OpenProject_ToolTip;
			this._openProjectMenuCommand.StatusLine = StringResources.ProjectMenu_OpenProject_StatusLine;

			// Detach project.
			this._detachProjectMenuCommand = new CommandBarButton(StringResources.ProjectMenu_DetachProject, ImageResources.ProjectMenu_DetachProject_Icon, ResourceHelper.ParseKeys(StringResources.ProjectMenu_DetachProject_Shortcut), new EventHandler( this.DetachProjectMenuCommand_Click));
			this._detachProjectMenuCommand.ToolTip = StringResources.ProjectMenu_DetachProject_ToolTip;
			this._detachProjectMenuCommand.StatusLine = StringResources.ProjectMenu_DetachProject_StatusLine;

			// Separator.
			_projectSeparator = new ToolStripSeparator();

			// Set current project
			this._setCurrentProjectMenuCommand = new ToolStripMenuItem(StringResources.ProjectMenu_SetCurrentProject);
			this._setCurrentProjectMenuCommand.ToolTipText = StringResources.ProjectMenu_SetCurrentProject_ToolTip;
			// MergeIndex is consulted by ToolStripManager.Merge when a view's menu strip is merged
			// into the main menu; the project menu item itself carries index 0.
			this._setCurrentProjectMenuCommand.MergeIndex = 31;

			// Packages.
			this._packageMenuCommand = new ToolStripMenuItem(StringResources.ProjectMenu_Package);
			this._packageMenuCommand.ToolTipText = StringResources.ProjectMenu_Package_Tooltip;
			this._packageMenuCommand.MergeIndex = 32;

			this._openPackageMenuCommand = new CommandBarButton(StringResources.ProjectMenu_OpenPackage, ImageResources.ProjectMenu_OpenPackage_Icon, ResourceHelper.ParseKeys(StringResources.ProjectMenu_OpenPackage_Shortcut), new EventHandler(this.OpenPackageMenuCommand_Click));
			this._openPackageMenuCommand.ToolTip = StringResources.ProjectMenu_OpenPackage_ToolTip;
			this._openPackageMenuCommand.StatusLine = StringResources.ProjectMenu_OpenPackage_StatusLine;

			this._createProjectPackage = new CommandBarButton(StringResources.ProjectMenu_CreateProjectPackage, ImageResources.ProjectMenu_CreateProjectPackage_Icon, ResourceHelper.ParseKeys(StringResources.ProjectMenu_CreateProjectPackage_Shortcut), new EventHandler(this.CreateProjectPackageMenuCommand_Click));
			this._createProjectPackage.ToolTip = StringResources.ProjectMenu_CreateProjectPackage_Tooltip;
			this._createProjectPackage.StatusLine = StringResources.ProjectMenu_CreateProjectPackage_StatusLine;

			this._createReturnPackage = new CommandBarButton(StringResources.ProjectMenu_CreateReturnPackage, ImageResources.ProjectMenu_CreateReturnPackage_Icon, ResourceHelper.ParseKeys(StringResources.ProjectMenu_CreateReturnPackage_Shortcut), new EventHandler(this.CreateReturnPackageMenuCommand_Click));
			this._createReturnPackage.ToolTip = StringResources.ProjectMenu_CreateReturnPackage_Tooltip;
			this._createReturnPackage.StatusLine = StringResources.ProjectMenu_CreateReturnPackage_StatusLine;

			this._packageMenuCommand.DropDownItems.Add(this._openPackageMenuCommand.CreateToolStripMenuItem());
			this._packageMenuCommand.DropDownItems.Add(this._createProjectPackage.CreateToolStripMenuItem());
			this._packageMenuCommand.DropDownItems.Add(this._createReturnPackage.CreateToolStripMenuItem());

			// Projects list status.
			this._projectsListStatusMenu = new ProjectsListStatusMenu();

			// Project settings.
			this._projectSettingsMenuCommand = new CommandBarButton(StringResources.ProjectMenu_Settings, ImageResources.ProjectMenu_Settings_Icon, ResourceHelper.ParseKeys(StringResources.ProjectMenu_Settings_Shortcut), new EventHandler(this.ProjectSettingsMenuCommand_Click));
			this._projectSettingsMenuCommand.ToolTip = StringResources.ProjectMenu_Settings_ToolTip;
			this._projectSettingsMenuCommand.StatusLine = StringResources.ProjectMenu_Settings_StatusLine;

			// Complete.
			this._completeProjectMenuCommand = new CommandBarButton(StringResources.ProjectMenu_CompleteProject, ImageResources.ProjectMenu_CompleteProject_Icon, ResourceHelper.ParseKeys(StringResources.ProjectMenu_CompleteProject_Shortcut), new EventHandler(this.CompleteProjectMenuCommand_Click));
			this._completeProjectMenuCommand.ToolTip = StringResources.ProjectMenu_CompleteProject_ToolTip;
			this._completeProjectMenuCommand.StatusLine = StringResources.ProjectMenu_CompleteProject_StatusLine;

			// Finalize.
			this._finalizeProjectMenuCommand = new CommandBarButton(StringResources.ProjectMenu_FinalizeProject, ImageResources.ProjectMenu_FinalizeProject_Icon, ResourceHelper.ParseKeys(StringResources.ProjectMenu_FinalizeProject_Shortcut), new EventHandler(this.FinalizeProjectMenuCommand_Click));
			this._finalizeProjectMenuCommand.ToolTip = StringResources.ProjectMenu_FinalizeProject_ToolTip;
			this._finalizeProjectMenuCommand.StatusLine = StringResources.ProjectMenu_FinalizeProject_StatusLine;

			// Verify
			this._verifyProjectMenuCommand = new CommandBarButton(StringResources.ProjectMenu_VerifyProject, ImageResources.ProjectMenu_VerifyProject_Icon, ResourceHelper.ParseKeys(StringResources.ProjectMenu_VerifyProject_Shortcut), new EventHandler(this.VerifyProjectMenuCommand_Click));
			this._verifyProjectMenuCommand.ToolTip = StringResources.ProjectMenu_VerifyProject_ToolTip;
			this._verifyProjectMenuCommand.StatusLine = StringResources.ProjectMenu_VerifyProject_StatusLine;

			// Calculate
			this._calculateProjectMenuCommand = new CommandBarButton(StringResources.ProjectMenu_CalculateProject, ImageResources.ProjectMenu_CalculateProject_Icon, ResourceHelper.ParseKeys(StringResources.ProjectMenu_CalculateProject_Shortcut), new EventHandler(this.CalculateProjectMenuCommand_Click));
			this._calculateProjectMenuCommand.ToolTip = StringResources.ProjectMenu_CalculateProject_ToolTip;
			this._calculateProjectMenuCommand.StatusLine = StringResources.ProjectMenu_CalculateProject_StatusLine;

			// Verification plugins
			this._verificationPluginsMenuCommand = new CommandBarButton(StringResources.ProjectMenu_VerificationPlugins, (Icon)null, ResourceHelper.ParseKeys(StringResources.ProjectMenu_VerificationPlugins_Shortcut), new EventHandler(this.VerificationPluginsMenuCommand_Click));
			this._verificationPluginsMenuCommand.ToolTip = StringResources.ProjectMenu_VerificationPlugins_ToolTip;
			this._verificationPluginsMenuCommand.StatusLine = StringResources.ProjectMenu_VerificationPlugins_StatusLine;

			// Servers.
			this._serversMenuCommand = new CommandBarButton(StringResources.ProjectMenu_Servers, new EventHandler(this.ServersMenuCommand_Click));
			this._serversMenuCommand.ToolTip = StringResources.ProjectMenu_Servers_Tooltip;
			this._serversMenuCommand.StatusLine = StringResources.ProjectMenu_Servers_StatusLine;
			this._serversMenuCommand.Icon = ImageResources.ProjectMenu_Servers_Icon;

			// TM servers.
			this._tmServersMenuCommand = new CommandBarButton(StringResources.ProjectMenu_TmServers, new EventHandler(this.TmServersMenuCommand_Click));
			this._tmServersMenuCommand.ToolTip = StringResources.ProjectMenu_TmServers_Tooltip;
			this._tmServersMenuCommand.StatusLine = StringResources.ProjectMenu_TmServers_StatusLine;
			this._tmServersMenuCommand.Image = ImageResources.ProjectMenu_TmServer;

			// Termbase.
			this._termbaseServersMenuCommand = new CommandBarButton(StringResources.ProjectMenu_TermbaseServers, new EventHandler(this.TermbaseServersMenuCommand_Click));
			this._termbaseServersMenuCommand.ToolTip = StringResources.ProjectMenu_TermbaseServers_Tooltip;
			this._termbaseServersMenuCommand.StatusLine = StringResources.ProjectMenu_TermbaseServers_StatusLine;
			this._termbaseServersMenuCommand.Image = ImageResources.ProjectMenu_MtServer;
			// The termbase servers entry is enabled only when the AppUtil installation check
			// passes, and UpdateUI does not change it later.
			this._termbaseServersMenuCommand.Enabled = AppUtil.IsMultiTermInstalled;

			// Exit.
			this._exitMenuCommand = new CommandBarButton(StringResources.Menu_Exit, new EventHandler(this.ExitMenuCommand_Click));
			this._exitMenuCommand.ToolTip = StringResources.Menu_Exit_ToolTip;
			this._exitMenuCommand.StatusLine = StringResources.Menu_Exit_StatusLine;

			#endregion
		}

		#region Project menu Event handlers

		private void NewProjectMenuCommand_Click(object sender, EventArgs e)
		{
			NewProjectWizard.NewProjectWizard.ShowNewProjectWizard(this);
		}

		/// <summary>
		/// Only one existing project file can be chosen; a cancelled dialog attaches nothing.
		/// </summary>
		private void OpenProjectMenuCommand_Click(object sender, EventArgs e)
		{
			using ( OpenFileDialog dialog = new OpenFileDialog() )
			{
				dialog.CheckFileExists = true;
				dialog.Filter = FileTypes.ProjectFileFilter;
				dialog.Multiselect = false;
				dialog.Title = StringResources.MainForm_OpenProject_OpenFileDialogTitle;

				if ( dialog.ShowDialog( this ) == DialogResult.OK )
				{
					ServerManager.AttachProject(dialog.FileName);
				}
			}
		}

		private void DetachProjectMenuCommand_Click(object sender, EventArgs e)
		{
			Actions.ArchiveProject(ServerManager.CurrentProject);
		}

		/// <summary>
		/// The settings dialog opens only with a connection and a current project; otherwise the
		/// click does nothing.
		/// </summary>
		private void ProjectSettingsMenuCommand_Click(object sender, EventArgs e)
		{
			if (ServerManager.IsConnected && ServerManager.HasCurrentProject)
			{
				using ( ProjectSettings settings = new ProjectSettings(ServerManager.CurrentProject) )
				{
					settings.ShowDialog( this );
				}
			}
		}

		private void CalculateProjectMenuCommand_Click(object sender, EventArgs e)
		{
			Actions.CalculateTranslationProgress(ServerManager.CurrentProject);
		}

		private void VerifyProjectMenuCommand_Click(object sender, EventArgs e)
		{
			Actions.VerifyFiles(ServerManager.CurrentProject, VerifyFilesDialogMode.SourceFilesOnly);
		}

		private void VerificationPluginsMenuCommand_Click(object sender, EventArgs e)
		{
			Actions.ShowVerificationPlugins();
		}

		private void CompleteProjectMenuCommand_Click(object sender, EventArgs e)
		{
			Actions.CompleteProject(ServerManager.CurrentProject);
		}

		private void FinalizeProjectMenuCommand_Click(object sender, EventArgs e)
		{
			Actions.FinalizeProject(ServerManager.CurrentProject);
		}

		private void OpenPackageMenuCommand_Click(object sender, EventArgs e)
		{
			Garletor.Desktop.Studio.Common.Packages.OpenPackageWizard.OpenPackage();
		}

		private void CreateProjectPackageMenuCommand_Click(object sender, EventArgs e)
		{
			Actions.CreateProjectPackage(ServerManager.CurrentProject);
		}

		private void CreateReturnPackageMenuCommand_Click(object sender, EventArgs e)
		{
			Actions.CreateReturnPackage(ServerManager.CurrentProject);
		}

		private void ServersMenuCommand_Click(object sender, EventArgs e)
		{
			ServerManager.ShowServersDialog(this);
		}

		private void TmServersMenuCommand_Click(object sender, EventArgs e)
		{
			using ( TranslationMemoryServersDialog dialog = new TranslationMemoryServersDialog() )
			{
				dialog.ShowDialog( this );
			}
		}

		private void TermbaseServersMenuCommand_Click(object sender, EventArgs e)
		{
			using ( TermbaseServersDialog dialog = new TermbaseServersDialog() )
			{
				dialog.ShowDialog( this );
			}
		}


		private void ExitMenuCommand_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Rebuilds the submenu from the connected server's project list, with one checkable entry
		/// per project carrying the project in its Tag and checked when its GUID matches the
		/// current project's. The item is disabled whenever the list is empty, including when no
		/// server is connected.
		/// </summary>
		private void ReloadSetCurrentProjectMenuItem()
		{
			_setCurrentProjectMenuCommand.Enabled = ServerManager.IsConnected;
			_setCurrentProjectMenuCommand.DropDownItems.Clear();

			if (ServerManager.IsConnected)
			{
				foreach (IProject project in ServerManager.Projects)
				{
					CommandBarCheckBox item = new CommandBarCheckBox(project.Name);
					item.Click += new EventHandler(SetCurrentProject_Click);
					item.Checked = (ServerManager.CurrentProject != null) ? (ServerManager.CurrentProjectId == project.Guid) : false;
					item.Tag = project;

					_setCurrentProjectMenuCommand.DropDownItems.Add(item.CreateToolStripMenuItem());
				}
			}

			_setCurrentProjectMenuCommand.Enabled = _setCurrentProjectMenuCommand.DropDownItems.Count > 0;
		}

		private void SetCurrentProject_Click(object sender, EventArgs e)
		{
			CommandBarCheckBox item = (CommandBarCheckBox)sender;
			// Setting the current project raises CurrentProjectChanged, which refreshes views,
			// menus and the stored project GUID.
			ServerManager.CurrentProject = (IProject)item.Tag;
		}

		#endregion

		/// <summary>
		/// Removes every top-level item except the view and help menus, stepping the index back
		/// after each removal so the item that slid into that slot is also checked. The project
		/// menu then goes first, giving Project, View, Help.
		/// </summary>
		private void CreateMenus()
		{
			for (int i = 0; i < _mainMenuStrip.Items.Count; ++i)
			{
				if ((this._mainMenuStrip.Items[i] != this._viewMenu.Menu) && 
					(this._mainMenuStrip.Items[i] != this._helpMenu.Menu))
				{
					this._mainMenuStrip.Items.RemoveAt(i);
					--i;
				}
			}

			CreateProjectMenu();

			_mainMenuStrip.Items.Insert(0, _projectMenuItem);
		}

		private void CreateProjectMenu()
		{
			// The project menu caption comes from this form's own resources rather than
			// StringResources.
			_projectMenuItem = new ToolStripMenuItem(ResourceHelper.GetString(typeof(MainForm), "ProjectMenu"));
			_projectMenuItem.MergeIndex = 0;

			ArrayList list = new ArrayList();

			list.Add(this._newProjectMenuCommand.CreateToolStripMenuItem());
			list.Add(this._openProjectMenuCommand.CreateToolStripMenuItem());
			list.Add(this._detachProjectMenuCommand.CreateToolStripMenuItem());
			list.Add(this._projectSeparator);
			list.Add(this._setCurrentProjectMenuCommand);
			list.Add(new ToolStripSeparator());

			list.Add(this._packageMenuCommand);
			list.Add(new ToolStripSeparator());
			list.Add(this._projectSettingsMenuCommand.CreateToolStripMenuItem());
			list.Add(new ToolStripSeparator());
			list.Add(this._calculateProjectMenuCommand.CreateToolStripMenuItem());
			list.Add(this._verifyProjectMenuCommand.CreateToolStripMenuItem());
			list.Add(this._finalizeProjectMenuCommand.CreateToolStripMenuItem());
			list.Add(this._completeProjectMenuCommand.CreateToolStripMenuItem());
			list.Add(new ToolStripSeparator());
			list.Add(this._verificationPluginsMenuCommand.CreateToolStripMenuItem());

			list.Add(new ToolStripSeparator());
			list.Add(this._serversMenuCommand.CreateToolStripMenuItem());
			list.Add(this._tmServersMenuCommand.CreateToolStripMenuItem());
			list.Add(this._termbaseServersMenuCommand.CreateToolStripMenuItem());
			list.Add(new ToolStripSeparator());
			list.Add(this._exitMenuCommand.CreateToolStripMenuItem());

			this._projectMenuItem.DropDownItems.AddRange((ToolStripItem[])list.ToArray(typeof(ToolStripItem)));
		}

		#endregion

		#region WndProc, OnActivated

		/// <summary>
		/// Reporting every key as an input key makes the form deliver keys such as arrows and Tab
		/// as ordinary key events instead of using them for dialog navigation.
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
		{
			return true;
		}

		/// <summary>
		/// The base handler runs first so the message gets normal processing; the COPYDATA string
		/// is then read from LParam and handled as if it had been passed on the command line.
		/// </summary>
		protected override void WndProc( ref Message m )
		{
			base.WndProc( ref m );

			switch (m.Msg)
			{
				case WM_COPYDATA:
					string parameter = ProcessCommunication.GetMsgString(m.LParam);
					HandleCommandLineParameter( parameter );
					break;
				case WM_HELP:
					break;
			}
		}

		/// <summary>
		/// The extension test is case-insensitive because the parameter is lowered first. Project
		/// or return packages open the package wizard with the path preset, while project files
		/// attach only when connected and the file-based translation feature is licensed. Any other
		/// path is ignored, and exceptions are reported rather than thrown.
		/// </summary>
		public void HandleCommandLineParameter( string parameter )
		{
			try
			{
				string parameterLower = parameter.ToLower();

				if ( parameterLower.EndsWith( FileTypes.ProjectPackageFileExtension) ||
					parameterLower.EndsWith( FileTypes.ReturnPackageFileExtension))
				{
					using ( OpenPackageWizard wizard = new OpenPackageWizard() )
					{
						wizard.Data.PackageFilePath = parameter;
						wizard.ShowDialog( this );
					}
				}
				else
				{
					if ( parameterLower.EndsWith( FileTypes.ProjectFileExtension ) )
					{
						if ( ServerManager.IsConnected && 
							Licensing.HasFeature(LicensedFeature.FileBasedTranslation) )
						{
							ServerManager.AttachProject(parameter);
						}
					}
				}
			}
			catch ( Exception exc )
			{
				AppUtil.HandleException( this, exc );
			}
		}

		/// <summary>
		/// Start-up work runs on the first activation only; _activated is set before anything can
		/// fail, so an exception is reported once and never retried. Background loading is awaited
		/// before the server list is read, and Connect precedes OnFullyLoaded, which subscribes the
		/// remaining server events.
		/// </summary>
		protected override void OnActivated( EventArgs e )
		{
			if(!_activated)
			{
				try
				{
					DefaultLog.Debug("OnActivated: Init");

					_activated = true;

					BackGroundLoader.Instance.Wait();

					// With more than one server the splash screen is hidden before connecting;
					// with exactly one it is hidden at the end of OnFullyLoaded.
					if (ServerManager.Application.Servers.Length > 1)
						AppUtil.HideSplashScreen();

					// The window is shown and brought forward explicitly after the splash screen.
					// Without user32 (Mono on Linux: no library or no such entry) the window stays as it is.
					try
					{
						ShowWindowAsync( this.Handle, SW_SHOWNORMAL );
						SetForegroundWindow( this.Handle );
					}
					catch ( TypeLoadException )
					{
					}

					// When Connect succeeds, the Connected handler restores the saved project and
					// builds the views.
					ServerManager.Connect();

					this.OnFullyLoaded();

					if ( CommandLineParameter != null )
					{
						HandleCommandLineParameter( CommandLineParameter );
					}

					DefaultLog.Debug("OnActivated: Done");
				}
				catch(Exception exc)
				{
					AppUtil.HandleException(this, exc);
				}
			}
		}

		/// <summary>
		/// Under X without a window manager (Xvfb) a shown form is never activated, so the start-up
		/// work of the first activation runs when the form is shown at the latest.
		/// </summary>
		protected override void OnShown( EventArgs e )
		{
			base.OnShown( e );

			if ( !_activated )
			{
				OnActivated( e );
			}
		}

		/// <summary>
		/// Setting _isFullyLoaded first lets the following UpdateUI, and every later one, actually
		/// run. The remaining ServerManager events are subscribed here, after Connect.
		/// </summary>
		private void OnFullyLoaded()
		{
			this._isFullyLoaded = true;
			UpdateUI();

			ServerManager.Disconnected += ServerManager_Disconnected;

			ServerManager.ConnectedServersChanged += ServerManager_ConnectedServersChanged;

			ServerManager.CurrentProjectChanged += CurrentProjectChanged;

			ServerManager.ProjectsChanged += ProjectManager_ProjectsChanged;

			CommandBarItem.SelectedMenuItemChanged += new EventHandler( this.CommandBarItem_SelectedMenuItemChanged );

			Languages.DisplayOptionsChanged += new EventHandler( this.Languages_DisplayOptionsChanged );

			// Counterpart of the check in OnActivated: the single-server case hides the splash
			// screen only now, after connecting.
			if (ServerManager.Application.Servers.Length == 1)
				AppUtil.HideSplashScreen();

			// Start TagEditor launcher server
			ThreadPool.QueueUserWorkItem(new WaitCallback(StartTageditorServer));
		}

		/// <summary>
		/// Runs on a thread pool thread, so a start-up failure is logged and never reaches the UI
		/// thread.
		/// </summary>
		private void StartTageditorServer(object state)
		{
			try
			{
				TagEditorServer.Start();
			}
			catch (Exception exc)
			{
				DefaultLog.Error("Unable to start the tag editor server.", exc);
			}
		}

		/// <summary>
		/// Restores the saved bounds and state unless the saved state is minimized. The rectangle
		/// is clamped so the window starts on or right of and below the origin and is no smaller
		/// than MinimumSize; a saved 800x600 rectangle at -8,-8 becomes 939x728 at 0,0. Bounds are
		/// set before WindowState so a maximized window restores to these bounds.
		/// </summary>
		private void SetWindowSize()
		{
			object value;

			value = UserSettings.Get(WINDOWSTATE);

			if (value != null)
			{
				FormWindowState state = (FormWindowState)value;

				// Do not restore if minimized.
				if (state != FormWindowState.Minimized)
				{
					value = UserSettings.Get(WINDOWRECT);

					Rectangle r = (Rectangle)value;

					r.X = Math.Max(0, r.X);
					r.Y = Math.Max(0, r.Y);
					r.Width = Math.Max(r.Width, MinimumSize.Width);
					r.Height = Math.Max(r.Height, MinimumSize.Height);

					this.Bounds = r;
					WindowState = state;
				}
			}
		}

		/// <summary>
		/// Bounds are stored as they are at closing, including while maximized.
		/// </summary>
		private void SaveWindowSize()
		{
			UserSettings.Set(WINDOWRECT, Bounds);
			UserSettings.Set(WINDOWSTATE, WindowState);
		}

		#endregion

		#region UpdateUI, EventHandlers

		/// <summary>
		/// Updates checks in place without rebuilding the submenu. Each menu item's Tag holds its
		/// CommandBarCheckBox, whose own Tag holds the project; an entry with no project is checked
		/// only when there is no current project.
		/// </summary>
		private void UpdateSetCurrentProjectMenuItem()
		{
			foreach (ToolStripMenuItem item in _setCurrentProjectMenuCommand.DropDownItems)
			{
				CommandBarCheckBox checkBox = (CommandBarCheckBox)item.Tag;
				checkBox.Checked = (!ServerManager.CurrentProjectId.HasValue && checkBox.Tag == null) || 
					(ServerManager.CurrentProjectId.HasValue && ServerManager.CurrentProjectId.Value.Equals(((IProject)checkBox.Tag).Guid));
			}
		}
		
		private void UpdateTitle()
		{
			this.Text = Application.ProductName;
		}

		/// <summary>
		/// Does nothing until OnFullyLoaded has run. New and open project are shown and enabled
		/// only when connected and licensed for file-based translation, and detach only with a
		/// current project. The separator after them shows when either group is visible, so it
		/// never stands alone at the top.
		/// </summary>
		private void UpdateUI()
		{
			if (this._isFullyLoaded)
			{
				DefaultLog.Debug("MainForm-UpdateUI");

				bool hasCurrentProject = ServerManager.HasCurrentProject;

				// project menu.
				this._newProjectMenuCommand.Enabled =
					this._newProjectMenuCommand.Visible =
					ServerManager.IsConnected && Licensing.HasFeature(LicensedFeature.FileBasedTranslation);

				this._openProjectMenuCommand.Enabled =
					this._openProjectMenuCommand.Visible =
					ServerManager.IsConnected && Licensing.HasFeature(LicensedFeature.FileBasedTranslation);

				this._detachProjectMenuCommand.Enabled =
					this._detachProjectMenuCommand.Visible =
					ServerManager.HasCurrentProject;

				//Separator
				this._projectSeparator.Visible =
					(ServerManager.IsConnected && Licensing.HasFeature(LicensedFeature.FileBasedTranslation))||
					ServerManager.HasCurrentProject;

				this._openPackageMenuCommand.Enabled =
				this._openPackageMenuCommand.Visible =
				ServerManager.IsConnected;

				this._createProjectPackage.Enabled = hasCurrentProject && 
					Actions.CanCreateProjectPackage(ServerManager.CurrentProject);

				this._createReturnPackage.Enabled = hasCurrentProject && 
					Actions.CanCreateReturnPackage(ServerManager.CurrentProject);

				this._projectSettingsMenuCommand.Enabled = hasCurrentProject && 
					Licensing.HasFeature(LicensedFeature.LocalizableSettings);

				this._completeProjectMenuCommand.Enabled = hasCurrentProject && 
					Actions.CanCompleteProject(ServerManager.CurrentProject);

				this._finalizeProjectMenuCommand.Enabled = hasCurrentProject && 
					Actions.CanFinalizeProject(ServerManager.CurrentProject);

				this._calculateProjectMenuCommand.Enabled = hasCurrentProject && 
					Actions.CanCalculateTranslationProgress(ServerManager.CurrentProject);

				this._verifyProjectMenuCommand.Enabled = hasCurrentProject && 
					Actions.CanVerifyFiles(ServerManager.CurrentProject);

				// The project submenu is rebuilt on every UI update, which also picks up changes
				// to the project list.
				this.ReloadSetCurrentProjectMenuItem();

				// view menu.
				this._viewMenu.Menu.Visible = ServerManager.IsConnected;
				this._viewMenu.RefreshMenuCommand.Enabled = ServerManager.IsConnected;

				// toolbar.
				this._projectsComboBox.Enabled = ServerManager.IsConnected;

				// other.
				this._projectsListStatusMenu.UpdateMenu();
			}
		}

		/// <summary>
		/// Win32 entry points used only from OnActivated, where a missing user32 is tolerated.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		private static extern bool ShowWindowAsync( IntPtr hWnd, int nCmdShow );
		[DllImport("user32.dll")]
		private static extern bool SetForegroundWindow( IntPtr hWnd );

		/// <summary>
		/// ServerManager events may be raised on other threads; each handler below calls its Impl
		/// method directly on the UI thread and otherwise through Invoke, which blocks until the UI
		/// thread has run it.
		/// </summary>
		private void ServerManager_Connected()
		{
			if (this.InvokeRequired)
			{
				Invoke(new ThreadStart(this.ServerManager_ConnectedImpl));
			}
			else
			{
				this.ServerManager_ConnectedImpl();
			}
		}

		/// <summary>
		/// Restores the project saved in UserSettings when the server still knows its GUID, then
		/// builds the views on the first connection and resets to the start-up view on later ones.
		/// Setting the project first lets the view update see it.
		/// </summary>
		private void ServerManager_ConnectedImpl()
		{
			// Set the current project.
			object value = UserSettings.Get( CURRENTPROJECT );

			if (value != null)
			{
				IProject project = ServerManager.GetProject((Guid)value);
                if (project != null)
                {
                    ServerManager.CurrentProject = project;                   
                }
			}

			// Views.
			if ( !this._viewsInitialized )
			{
				this.InitViews();
			}
			else
			{
				this.UpdateViews(true);
			}

			// Update UI.
			this.UpdateUI();
			this.UpdateTitle();
			UpdateOnlineStatusBarPanel();
		}

		/// <summary>
		/// Invoked when a server is connected or disconnected.
		/// </summary>
		private void ServerManager_ConnectedServersChanged()
		{
			if (this.InvokeRequired)
			{
				Invoke(new ThreadStart(this.ServerManager_ConnectedServersChangedImpl));
			}
			else
			{
				this.ServerManager_ConnectedServersChangedImpl();
			}
		}

		/// <summary>
		/// Subscribed in OnFullyLoaded; the body is empty, so connection changes currently update
		/// nothing here.
		/// </summary>
		private void ServerManager_ConnectedServersChangedImpl()
		{
		}

		private void ServerManager_Disconnected()
		{
			if (this.InvokeRequired)
			{
				Invoke(new ThreadStart(this.ServerManager_DisconnectedImpl));
			}
			else
			{
				this.ServerManager_DisconnectedImpl();
			}
		}

		private void ServerManager_DisconnectedImpl()
		{
			this.UpdateUI();
		}

		private void CurrentProjectChanged()
		{
			if (this.InvokeRequired)
			{
				Invoke(new ThreadStart(this.CurrentProjectChangedImpl));
			}
			else
			{
				this.CurrentProjectChangedImpl();
			}
		}

		/// <summary>
		/// When the current view needs a project and there is none, the first view in ViewManager
		/// order that is not project-specific becomes current. The saved GUID is removed and
		/// written again only for a non-null project, so closing with no project restores none at
		/// the next connection.
		/// </summary>
		private void CurrentProjectChangedImpl()
		{
			if (ServerManager.IsConnected)
			{
				this.UpdateViews(false);

				if (CurrentView != null && CurrentViewInfo.IsProjectSpecific && ServerManager.CurrentProject == null)
				{
					foreach (ViewInfo viewInfo in ViewManager.Current.ViewInfoList)
					{
						if (!viewInfo.IsProjectSpecific)
						{
							CurrentViewInfo = viewInfo;
							break;
						}
					}
				}

				this._viewMenu.Refresh();
				this.UpdateSetCurrentProjectMenuItem();
				this.UpdateOnlineStatusBarPanel();
			}

			UserSettings.Remove(CURRENTPROJECT);
			if ( ServerManager.CurrentProject != null )
			{
				UserSettings.Set(CURRENTPROJECT, ServerManager.CurrentProject.Guid);
			}

			this.UpdateUI();
		}

		/// <summary>
		/// Shows the current project's name with an online or offline icon and tooltip for remote
		/// servers, using the remote server's login state, and a local icon and tooltip otherwise.
		/// Without a current project the label shows its placeholder text and no image.
		/// </summary>
		private void UpdateOnlineStatusBarPanel()
		{
			if (ServerManager.HasCurrentProject)
			{
				this._onlineToolStripStatusLabel.Text = ServerManager.CurrentProject.Name;

				IRemoteServer remoteServer = ServerManager.CurrentProject.Server as IRemoteServer;

				if (remoteServer != null)
				{
					this._onlineToolStripStatusLabel.Image = (remoteServer.IsLoggedInOnline ? OnlineBitmap : OfflineBitmap);
					this._onlineToolStripStatusLabel.ToolTipText = 
						(remoteServer.IsLoggedInOnline ? 
							string.Format(StringResources.MainForm_OnlineStatusStripPanel_ToolTip_Online, ServerManager.CurrentProject.Name) : 
							string.Format(StringResources.MainForm_OnlineStatusStripPanel_ToolTip_Offline, ServerManager.CurrentProject.Name));
				}
				else
				{
					this._onlineToolStripStatusLabel.Image = ImageResources.local;
					this._onlineToolStripStatusLabel.ToolTipText = string.Format(StringResources.MainForm_OnlineStatusStripPanel_ToolTip_Local, ServerManager.CurrentProject.Name);
				}
			}
			else
			{
				this._onlineToolStripStatusLabel.Text = StringResources.MainForm_OnlineStatusStripPanel_NoCurrentProject;
				this._onlineToolStripStatusLabel.Image = null;
			}
		}

		/// <summary>
		/// Converted once to a 16x16 bitmap and cached, since the status panel refreshes on every
		/// project change; OfflineBitmap below works the same way.
		/// </summary>
		private Bitmap OnlineBitmap
		{
			get
			{
				if (this._lazyOnlineBitmap == null)
				{
					this._lazyOnlineBitmap = Util.IconToBitmap(ImageResources.online, 16, 16);
				}
				return this._lazyOnlineBitmap;
			}
		}

		private Bitmap OfflineBitmap
		{
			get
			{
				if (this._lazyOfflineBitmap == null)
				{
					this._lazyOfflineBitmap = Util.IconToBitmap(ImageResources.offline, 16, 16);
				}
				return this._lazyOfflineBitmap;
			}
		}

		private void ProjectManager_ProjectsChanged()
		{
			if (this.InvokeRequired)
			{
				Invoke(new ThreadStart(this.ProjectManager_ProjectsChangedImpl));
			}
			else
			{
				this.ProjectManager_ProjectsChangedImpl();
			}
		}

		private void ProjectManager_ProjectsChangedImpl()
		{
			this.UpdateUI();
		}

		/// <summary>
		/// A menu item's status line is shown as a temporary message with a one-day lifetime, so it
		/// stays until the selection changes and ResetMessage clears it; the view's stored message
		/// is left untouched.
		/// </summary>
		private void CommandBarItem_SelectedMenuItemChanged(object sender, EventArgs e)
		{
			if (CommandBarItem.SelectedMenuItem != null && CommandBarItem.SelectedMenuItem.StatusLine != null)
			{
				this.SetMessage(CommandBarItem.SelectedMenuItem.StatusLine, true, new TimeSpan( 1, 0, 0, 0 ));
			}
			else
			{
				this.ResetMessage(true);
			}
		}

		/// <summary>
		/// Repaints the whole form so controls showing language names pick up the new display
		/// options.
		/// </summary>
		private void Languages_DisplayOptionsChanged(object sender, EventArgs e)
		{
			this.Refresh();
		}

		#endregion

		/// <summary>
		/// Closing cannot be cancelled: e.Cancel is forced false after the base handler. Shutdown
		/// then runs in order: save window bounds, check in licences, dispose the server
		/// application, disconnect with errors only logged, uninstall every view that was created,
		/// and stop the tag editor server. IsExiting is set before Application.Exit so the repeated
		/// closing call returns at the guard.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			// Mono's Application.Exit, called below, raises this form's closing again.
			if (AppUtil.IsExiting)
				return;

			base.OnClosing(e);

			// Close main window.
			e.Cancel = false;

			SaveWindowSize();
			Licensing.CheckinLicenses();

			ServerManager.Application.Dispose();

			try
			{
				ServerManager.Disconnect();
			}
			catch (Exception exc)
			{
				DefaultLog.Error("Error while disconnecting.", exc);
			}
			foreach (ViewInfo view in ViewManager.Current.ViewInfoList)
			{
				if (view.IsViewCreated)
				{
					// IsViewCreated keeps GetView from creating a view merely to uninstall it.
					view.GetView().UninstallView();
				}
			}

			TagEditorServer.Stop();

			AppUtil.IsExiting = true;
			Application.Exit();
		}

		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			base.OnHelpRequested(hevent);
		}

		/// <summary>
		/// Lays out the explorer bar in the fixed left panel of a split container and the
		/// single-active view panel in the right one. Groups use the control-container style so
		/// each group can host a view's sidebar, and dragging, editing, hiding and reordering of
		/// groups are all disabled. Layout and text come from the form's resource file.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = 
				new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this._mainPanelSplitContainer = new System.Windows.Forms.SplitContainer();
			this._explorerBar = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
			this._viewPanel = new Garletor.Desktop.Common.SingleActiveControlContainer();
			this._mainMenuStrip = new System.Windows.Forms.MenuStrip();
			this._mainToolStrip = new System.Windows.Forms.ToolStrip();
			this._mainStatusStrip = new System.Windows.Forms.StatusStrip();
			this._messageToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this._onlineToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this._mainPanelContainer = new System.Windows.Forms.Panel();
			this._mainPanelSplitContainer.Panel1.SuspendLayout();
			this._mainPanelSplitContainer.Panel2.SuspendLayout();
			this._mainPanelSplitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._explorerBar)).BeginInit();
			this._mainStatusStrip.SuspendLayout();
			this._mainPanelContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// _mainPanelSplitContainer
			// 
			this._mainPanelSplitContainer.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			resources.ApplyResources(this._mainPanelSplitContainer, "_mainPanelSplitContainer");
			this._mainPanelSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this._mainPanelSplitContainer.Name = "_mainPanelSplitContainer";
			// 
			// _mainPanelSplitContainer.Panel1
			// 
			this._mainPanelSplitContainer.Panel1.Controls.Add(this._explorerBar);
			resources.ApplyResources(this._mainPanelSplitContainer.Panel1, "_mainPanelSplitContainer.Panel1");
			// 
			// _mainPanelSplitContainer.Panel2
			// 
			this._mainPanelSplitContainer.Panel2.Controls.Add(this._viewPanel);
			resources.ApplyResources(this._mainPanelSplitContainer.Panel2, "_mainPanelSplitContainer.Panel2");
			// 
			// _explorerBar
			// 
			resources.ApplyResources(this._explorerBar, "_explorerBar");
			this._explorerBar.GroupSettings.AllowDrag = Infragistics.Win.DefaultableBoolean.False;
			this._explorerBar.GroupSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
			this._explorerBar.GroupSettings.AllowItemDrop = Infragistics.Win.DefaultableBoolean.False;
			this._explorerBar.GroupSettings.AllowItemUncheck = Infragistics.Win.DefaultableBoolean.False;
			this._explorerBar.GroupSettings.ItemSort = Infragistics.Win.UltraWinExplorerBar.ItemSortType.Descending;
			this._explorerBar.GroupSettings.NavigationAllowHide = Infragistics.Win.DefaultableBoolean.False;
			this._explorerBar.GroupSettings.ShowExpansionIndicator = Infragistics.Win.DefaultableBoolean.False;
			this._explorerBar.GroupSettings.ShowInkButton = Infragistics.Win.ShowInkButton.Never;
			this._explorerBar.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.ControlContainer;
			this._explorerBar.ImageSizeLarge = new System.Drawing.Size(24, 24);
			this._explorerBar.Name = "_explorerBar";
			this._explorerBar.NavigationAllowGroupReorder = false;
			this._explorerBar.ShowDefaultContextMenu = false;
			this._explorerBar.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.OutlookNavigationPane;
			this._explorerBar.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
			this._explorerBar.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.Office2007;
			this._explorerBar.ActiveGroupChanged += new Infragistics.Win.UltraWinExplorerBar.ActiveGroupChangedEventHandler(this._explorerBar_ActiveGroupChanged);
			// 
			// _viewPanel
			// 
			resources.ApplyResources(this._viewPanel, "_viewPanel");
			this._viewPanel.Name = "_viewPanel";
			this._viewPanel.ThemedBorder = true;
			// 
			// _mainMenuStrip
			// 
			resources.ApplyResources(this._mainMenuStrip, "_mainMenuStrip");
			this._mainMenuStrip.Name = "_mainMenuStrip";
			// 
			// _mainToolStrip
			// 
			resources.ApplyResources(this._mainToolStrip, "_mainToolStrip");
			this._mainToolStrip.Name = "_mainToolStrip";
			// 
			// _mainStatusStrip
			// 
			this._mainStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._messageToolStripStatusLabel,
            this._onlineToolStripStatusLabel});
			resources.ApplyResources(this._mainStatusStrip, "_mainStatusStrip");
			this._mainStatusStrip.Name = "_mainStatusStrip";
			this._mainStatusStrip.ShowItemToolTips = true;
			// 
			// _messageToolStripStatusLabel
			// 
			this._messageToolStripStatusLabel.Name = "_messageToolStripStatusLabel";
			resources.ApplyResources(this._messageToolStripStatusLabel, "_messageToolStripStatusLabel");
			this._messageToolStripStatusLabel.Spring = true;
			// 
			// _onlineToolStripStatusLabel
			// 
			resources.ApplyResources(this._onlineToolStripStatusLabel, "_onlineToolStripStatusLabel");
			this._onlineToolStripStatusLabel.Name = "_onlineToolStripStatusLabel";
			// 
			// _mainPanelContainer
			// 
			this._mainPanelContainer.Controls.Add(this._mainPanelSplitContainer);
			resources.ApplyResources(this._mainPanelContainer, "_mainPanelContainer");
			this._mainPanelContainer.Name = "_mainPanelContainer";
			// 
			// MainForm
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this._mainPanelContainer);
			this.Controls.Add(this._mainStatusStrip);
			this.Controls.Add(this._mainToolStrip);
			this.Controls.Add(this._mainMenuStrip);
			this.MainMenuStrip = this._mainMenuStrip;
			this.Name = "MainForm";
			this._mainPanelSplitContainer.Panel1.ResumeLayout(false);
			this._mainPanelSplitContainer.Panel2.ResumeLayout(false);
			this._mainPanelSplitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._explorerBar)).EndInit();
			this._mainStatusStrip.ResumeLayout(false);
			this._mainStatusStrip.PerformLayout();
			this._mainPanelContainer.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Mirrors, in insertion order, the items whose hosts were added to the status strip by
		/// AddStatusBarMinimizable.
		/// </summary>
		private List<IStatusBarMinimizable> _statusBarMinimizableItems = new List<IStatusBarMinimizable>();

		/// <summary>
		/// Turns a user's group click into a view switch through the registered display manager.
		/// The flag is raised during the switch so selection changes made by SetActiveView and the
		/// setter are not taken as clicks; groups whose Tag is not a ViewInfo are ignored.
		/// </summary>
		private void _explorerBar_ActiveGroupChanged( object sender, GroupEventArgs e )
		{
			if ( !this._isUpdatingExplorerBar )
			{
				this._isUpdatingExplorerBar = true;
				ViewInfo viewInfo = this._explorerBar.ActiveGroup.Tag as ViewInfo;
				if ( viewInfo != null )
				{
					ViewManager.Current.ViewDisplayManager.CurrentViewInfo = viewInfo;
				}
				this._isUpdatingExplorerBar = false;
			}
		}

		#region Members

		/// <summary>
		/// The view control for _currentViewInfo; the CurrentViewInfo setter always assigns both
		/// together.
		/// </summary>
		private ViewBase _currentView;

		private ViewMenu _viewMenu;
		private HelpMenu _helpMenu;

		// Project menu.
		private ToolStripMenuItem _projectMenuItem;
		private ProjectsListStatusMenu _projectsListStatusMenu;
		private CommandBarButton _newProjectMenuCommand;
		private CommandBarButton _openProjectMenuCommand;
		private CommandBarButton _detachProjectMenuCommand;
		private ToolStripSeparator _projectSeparator;

		private ToolStripMenuItem _setCurrentProjectMenuCommand;

		//packages.
		private ToolStripMenuItem _packageMenuCommand;
		private CommandBarButton _openPackageMenuCommand;
		private CommandBarButton _createProjectPackage;
		private CommandBarButton _createReturnPackage;

		private CommandBarButton _projectSettingsMenuCommand;
		private CommandBarButton _completeProjectMenuCommand;
		private CommandBarButton _finalizeProjectMenuCommand;
		private CommandBarButton _verifyProjectMenuCommand;
		private CommandBarButton _calculateProjectMenuCommand;
		private CommandBarButton _verificationPluginsMenuCommand;
		private CommandBarButton _serversMenuCommand;
		private CommandBarButton _tmServersMenuCommand;
		private CommandBarButton _termbaseServersMenuCommand;
		private CommandBarButton _exitMenuCommand;

		// Toolbar.
		private ProjectsComboBox _projectsComboBox;
		private ToolStripControlHost _projectsComboBoxControlHost;

		// UI
		private bool _viewsInitialized = false;
		private bool _activated = false;
		/// <summary>
		/// Gates UpdateUI; set in OnFullyLoaded once the server is connected and its events are
		/// subscribed.
		/// </summary>
		private bool _isFullyLoaded = false;

		/// <summary>
		/// The menu strip of the current view as it was merged, kept so the next view switch knows
		/// whether the main menu must be reverted.
		/// </summary>
		private MenuStrip _currentViewMenuStrip;

		// Command line parameter

		private string _commandLineParameter;

		// UI 
		private bool _isUpdatingExplorerBar = false;

		// Status.
		private StatusMessageManager _statusMessageManager;

		/// <summary>
		/// Shown only while the current view's tool strip is merged into the main tool strip.
		/// </summary>
		private ToolStripSeparator _defaultButtonsSeparator;

		private Bitmap _lazyOnlineBitmap;
		private Bitmap _lazyOfflineBitmap;

		// Designer.
		private MenuStrip _mainMenuStrip;
		private ToolStrip _mainToolStrip;
		private StatusStrip _mainStatusStrip;
		private Panel _mainPanelContainer;
		private SplitContainer _mainPanelSplitContainer;
		private Garletor.Desktop.Common.SingleActiveControlContainer _viewPanel;
		private ToolStripStatusLabel _onlineToolStripStatusLabel;
		private ToolStripStatusLabel _messageToolStripStatusLabel;
		private UltraExplorerBar _explorerBar;

		#endregion
	}
}
