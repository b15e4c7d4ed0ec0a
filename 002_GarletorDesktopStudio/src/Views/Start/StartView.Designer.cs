using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Garletor.Core.Globalization;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;
using static Garletor.Desktop.Studio.Common.Logging;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Views.Start
{
	public partial class StartView
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region Component Designer generated code
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				ServerManager.Connected -= new ConnectionChangedEventHandler(ServerManager_Connected);
				ServerManager.Disconnected -= new ConnectionChangedEventHandler(ServerManager_Disconnected);
				if (_isInitialized)
				{
					RecentItemsManager.GetInstance().RecentProjectsChanged -= StartView_RecentProjectsChanged;
					RecentItemsManager.GetInstance().RecentFilesChanged -= StartView_RecentFilesChanged;
					ApplicationOptions.OptionsChanged -= ApplicationOptions_OptionsChanged;
				}
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private GradientPanel _startPanel;
		private System.Windows.Forms.Label _todayLabel;
		private MasterDetailControl _dueMasterDetailControl;
		private MasterDetailControl _recentMasterDetailControl;
		private GradientPanel _todayPanel;
		private System.Windows.Forms.Panel _recentItemsPanel;
		private System.Windows.Forms.Label _mostRecentProjectLabel;
		private System.Windows.Forms.LinkLabel _mostRecentProjectLinkLabel;
		private System.Windows.Forms.LinkLabel _mostRecentFileLinkLabel;
		private System.Windows.Forms.Label _mostRecentFileLabel;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
		private System.Windows.Forms.Panel _actionsPanel;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.PictureBox _openPackagePictureBox;
		private System.Windows.Forms.LinkLabel _createProjectLinkLabel;
		private System.Windows.Forms.LinkLabel _openPackageLinkLabel;
		private System.Windows.Forms.PictureBox _createNewPictureBox;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartView));
			_startPanel = new GradientPanel();
			_todayPanel = new GradientPanel();
			_recentItemsPanel = new System.Windows.Forms.Panel();
			_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			_mostRecentFileLinkLabel = new System.Windows.Forms.LinkLabel();
			_mostRecentFileLabel = new System.Windows.Forms.Label();
			_mostRecentProjectLabel = new System.Windows.Forms.Label();
			_mostRecentProjectLinkLabel = new System.Windows.Forms.LinkLabel();
			_actionsPanel = new System.Windows.Forms.Panel();
			tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			_openPackagePictureBox = new System.Windows.Forms.PictureBox();
			_createProjectLinkLabel = new System.Windows.Forms.LinkLabel();
			_openPackageLinkLabel = new System.Windows.Forms.LinkLabel();
			_createNewPictureBox = new System.Windows.Forms.PictureBox();
			_dueMasterDetailControl = new MasterDetailControl();
			_recentMasterDetailControl = new MasterDetailControl();
			_todayLabel = new System.Windows.Forms.Label();
			_contentPanel.SuspendLayout();
			_startPanel.SuspendLayout();
			_todayPanel.SuspendLayout();
			_recentItemsPanel.SuspendLayout();
			_tableLayoutPanel.SuspendLayout();
			_actionsPanel.SuspendLayout();
			tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(_openPackagePictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(_createNewPictureBox)).BeginInit();
			SuspendLayout();
			// 
			// _contentPanel
			// 
			resources.ApplyResources(_contentPanel, "_contentPanel");
			_contentPanel.Controls.Add(_startPanel);
			// 
			// _startPanel
			// 
			resources.ApplyResources(_startPanel, "_startPanel");
			_startPanel.BackColor = System.Drawing.SystemColors.ActiveCaption;
			_startPanel.BorderColor = System.Drawing.Color.Black;
			_startPanel.Bordered = false;
			_startPanel.Controls.Add(_todayPanel);
			_startPanel.Controls.Add(_dueMasterDetailControl);
			_startPanel.Controls.Add(_recentMasterDetailControl);
			_startPanel.Controls.Add(_todayLabel);
			_startPanel.GradientColor = System.Drawing.SystemColors.GradientInactiveCaption;
			_startPanel.Name = "_startPanel";
			_startPanel.Rotation = 90.0F;
			// 
			// _todayPanel
			// 
			resources.ApplyResources(_todayPanel, "_todayPanel");
			_todayPanel.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			_todayPanel.BorderColor = System.Drawing.SystemColors.HotTrack;
			_todayPanel.Bordered = true;
			_todayPanel.Controls.Add(_recentItemsPanel);
			_todayPanel.Controls.Add(_actionsPanel);
			_todayPanel.GradientColor = System.Drawing.Color.White;
			_todayPanel.Name = "_todayPanel";
			_todayPanel.Rotation = 90.0F;
			// 
			// _recentItemsPanel
			// 
			_recentItemsPanel.BackColor = System.Drawing.Color.Transparent;
			_recentItemsPanel.Controls.Add(_tableLayoutPanel);
			resources.ApplyResources(_recentItemsPanel, "_recentItemsPanel");
			_recentItemsPanel.Name = "_recentItemsPanel";
			// 
			// _tableLayoutPanel
			// 
			resources.ApplyResources(_tableLayoutPanel, "_tableLayoutPanel");
			_tableLayoutPanel.Controls.Add(_mostRecentFileLinkLabel, 1, 1);
			_tableLayoutPanel.Controls.Add(_mostRecentFileLabel, 0, 1);
			_tableLayoutPanel.Controls.Add(_mostRecentProjectLabel, 0, 0);
			_tableLayoutPanel.Controls.Add(_mostRecentProjectLinkLabel, 1, 0);
			_tableLayoutPanel.Name = "_tableLayoutPanel";
			// 
			// _mostRecentFileLinkLabel
			// 
			resources.ApplyResources(_mostRecentFileLinkLabel, "_mostRecentFileLinkLabel");
			_mostRecentFileLinkLabel.BackColor = System.Drawing.Color.Transparent;
			_mostRecentFileLinkLabel.ForeColor = System.Drawing.SystemColors.WindowText;
			_mostRecentFileLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			_mostRecentFileLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(77)))), ((int)(((byte)(61)))));
			_mostRecentFileLinkLabel.Name = "_mostRecentFileLinkLabel";
			_mostRecentFileLinkLabel.TabStop = true;
			_mostRecentFileLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(_mostRecentFileLinkLabel_LinkClicked);
			// 
			// _mostRecentFileLabel
			// 
			resources.ApplyResources(_mostRecentFileLabel, "_mostRecentFileLabel");
			_mostRecentFileLabel.BackColor = System.Drawing.Color.Transparent;
			_mostRecentFileLabel.ForeColor = System.Drawing.SystemColors.WindowText;
			_mostRecentFileLabel.Name = "_mostRecentFileLabel";
			// 
			// _mostRecentProjectLabel
			// 
			resources.ApplyResources(_mostRecentProjectLabel, "_mostRecentProjectLabel");
			_mostRecentProjectLabel.BackColor = System.Drawing.Color.Transparent;
			_mostRecentProjectLabel.ForeColor = System.Drawing.SystemColors.WindowText;
			_mostRecentProjectLabel.Name = "_mostRecentProjectLabel";
			// 
			// _mostRecentProjectLinkLabel
			// 
			resources.ApplyResources(_mostRecentProjectLinkLabel, "_mostRecentProjectLinkLabel");
			_mostRecentProjectLinkLabel.BackColor = System.Drawing.Color.Transparent;
			_mostRecentProjectLinkLabel.ForeColor = System.Drawing.SystemColors.WindowText;
			_mostRecentProjectLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			_mostRecentProjectLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(77)))), ((int)(((byte)(61)))));
			_mostRecentProjectLinkLabel.Name = "_mostRecentProjectLinkLabel";
			_mostRecentProjectLinkLabel.TabStop = true;
			_mostRecentProjectLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(_mostRecentProjectLinkLabel_LinkClicked);
			// 
			// _actionsPanel
			// 
			resources.ApplyResources(_actionsPanel, "_actionsPanel");
			_actionsPanel.BackColor = System.Drawing.Color.Transparent;
			_actionsPanel.Controls.Add(tableLayoutPanel1);
			_actionsPanel.Name = "_actionsPanel";
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
			tableLayoutPanel1.Controls.Add(_openPackagePictureBox, 0, 1);
			tableLayoutPanel1.Controls.Add(_createProjectLinkLabel, 1, 0);
			tableLayoutPanel1.Controls.Add(_openPackageLinkLabel, 1, 1);
			tableLayoutPanel1.Controls.Add(_createNewPictureBox, 0, 0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// _openPackagePictureBox
			// 
			resources.ApplyResources(_openPackagePictureBox, "_openPackagePictureBox");
			_openPackagePictureBox.Image = global::Garletor.Desktop.Studio.Views.ImageResources.package_open;
			_openPackagePictureBox.MinimumSize = new System.Drawing.Size(16, 16);
			_openPackagePictureBox.Name = "_openPackagePictureBox";
			_openPackagePictureBox.TabStop = false;
			// 
			// _createProjectLinkLabel
			// 
			resources.ApplyResources(_createProjectLinkLabel, "_createProjectLinkLabel");
			_createProjectLinkLabel.ForeColor = System.Drawing.SystemColors.WindowText;
			_createProjectLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			_createProjectLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(77)))), ((int)(((byte)(61)))));
			_createProjectLinkLabel.Name = "_createProjectLinkLabel";
			_createProjectLinkLabel.TabStop = true;
			_createProjectLinkLabel.VisitedLinkColor = System.Drawing.SystemColors.Desktop;
			_createProjectLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(_createProjectLinkLabel_LinkClicked);
			// 
			// _openPackageLinkLabel
			// 
			resources.ApplyResources(_openPackageLinkLabel, "_openPackageLinkLabel");
			_openPackageLinkLabel.ForeColor = System.Drawing.SystemColors.WindowText;
			_openPackageLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			_openPackageLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(77)))), ((int)(((byte)(61)))));
			_openPackageLinkLabel.Name = "_openPackageLinkLabel";
			_openPackageLinkLabel.TabStop = true;
			_openPackageLinkLabel.VisitedLinkColor = System.Drawing.SystemColors.Desktop;
			_openPackageLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(_openPackageLinkLabel_LinkClicked);
			// 
			// _createNewPictureBox
			// 
			resources.ApplyResources(_createNewPictureBox, "_createNewPictureBox");
			_createNewPictureBox.MaximumSize = new System.Drawing.Size(16, 16);
			_createNewPictureBox.Name = "_createNewPictureBox";
			_createNewPictureBox.TabStop = false;
			// 
			// _dueMasterDetailControl
			// 
			resources.ApplyResources(_dueMasterDetailControl, "_dueMasterDetailControl");
			_dueMasterDetailControl.BackColor = System.Drawing.Color.Transparent;
			_dueMasterDetailControl.FilesProvider = null;
			_dueMasterDetailControl.Mode = Garletor.Desktop.Studio.Views.Start.MasterDetailControlMode.Projects;
			_dueMasterDetailControl.Name = "_dueMasterDetailControl";
			_dueMasterDetailControl.ProjectsProvider = null;
			_dueMasterDetailControl.UniqueName = "StartView_Due";
			// 
			// _recentMasterDetailControl
			// 
			resources.ApplyResources(_recentMasterDetailControl, "_recentMasterDetailControl");
			_recentMasterDetailControl.BackColor = System.Drawing.Color.Transparent;
			_recentMasterDetailControl.FilesProvider = null;
			_recentMasterDetailControl.Mode = Garletor.Desktop.Studio.Views.Start.MasterDetailControlMode.Projects;
			_recentMasterDetailControl.Name = "_recentMasterDetailControl";
			_recentMasterDetailControl.ProjectsProvider = null;
			_recentMasterDetailControl.UniqueName = "StartView_Recent";
			// 
			// _todayLabel
			// 
			resources.ApplyResources(_todayLabel, "_todayLabel");
			_todayLabel.BackColor = System.Drawing.Color.Transparent;
			_todayLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			_todayLabel.Name = "_todayLabel";
			// 
			// StartView
			// 
			DoubleBuffered = true;
			Name = "StartView";
			resources.ApplyResources(this, "$this");
			_contentPanel.ResumeLayout(false);
			_startPanel.ResumeLayout(false);
			_startPanel.PerformLayout();
			_todayPanel.ResumeLayout(false);
			_todayPanel.PerformLayout();
			_recentItemsPanel.ResumeLayout(false);
			_recentItemsPanel.PerformLayout();
			_tableLayoutPanel.ResumeLayout(false);
			_tableLayoutPanel.PerformLayout();
			_actionsPanel.ResumeLayout(false);
			_actionsPanel.PerformLayout();
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(_openPackagePictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(_createNewPictureBox)).EndInit();
			ResumeLayout(false);
		}

		#endregion

		private class RecentProjectsProvider : IProjectsProvider
		{
			#region IProjectsProvider Members

			public IProject[] GetProjects(MasterDetailControl targetControl)
			{
				List<IProject> projects = new List<IProject>();
				foreach (IProject project in RecentItemsManager.GetInstance().RecentProjects)
				{
					projects.Add(project);
					if (projects.Count >= ApplicationOptions.ProjectsListSize)
					{
						break;
					}
				}
				return projects.ToArray();
			}

			#endregion
		}

		private class RecentFilesProvider : IFilesProvider
		{
			#region IFilesProvider Members

			public IProjectFile[] GetFiles(MasterDetailControl targetControl)
			{
				List<IProjectFile> files = new List<IProjectFile>();
				foreach (IProjectFile file in RecentItemsManager.GetInstance().RecentFiles)
				{
					files.Add(file);
					if (files.Count >= ApplicationOptions.FilesListSize)
					{
						break;
					}
				}
				return files.ToArray();
			}

			#endregion
		}

		private class DueProjectsProvider : IProjectsProvider
		{
			#region IProjectsProvider

			public IProject[] GetProjects(MasterDetailControl targetControl)
			{
				List<IProject> result = new List<IProject>();

				foreach (IProject project in ServerManager.Projects)
				{
					if (ProjectUtil.IsProjectDueWithinDays(project, ApplicationOptions.LeadTime))
					{
						result.Add(project);
					}
				}
				return result.ToArray();
			}

			#endregion
		}

		private class DueFilesProvider : IFilesProvider
		{
			public IProjectFile[] GetFiles(MasterDetailControl targetControl)
			{
				List<IProjectFile> result = new List<IProjectFile>();

				foreach (IProject project in ServerManager.Projects)
				{
					if (project.Status == ProjectStatus.InProgress)
					{
						try
						{
							foreach (Language targetLanguage in project.TargetLanguages)
							{
								ILocalizableFile[] localizableFiles = project.GetLocalizableFiles(targetLanguage);
								foreach (ILocalizableFile localizableFile in localizableFiles)
								{
									if (ProjectUtil.IsFileDueWithinDays(localizableFile, ApplicationOptions.LeadTime))
									{
										result.Add(localizableFile);
									}
								}
							}
						}
						catch (Exception ex)
						{
							DefaultLog.Error(String.Format("Failed to load project '{0}'.", project.Name), ex);
						}
					}
				}

				return result.ToArray();
			}
		}
		private class TodayPanelLoader
		{
			private StartView _view;
			private IProject _mostRecentProject;
			private IProjectFile _mostRecentFile;

			public TodayPanelLoader(StartView view)
			{
				_view = view;
			}

			public void Load()
			{
				AsyncWorker worker = new AsyncWorker(AppUtil.MainForm, new AsyncWorkerStart(Worker), new AsyncWorkerStart(UpdateUI));
				worker.Start();
			}

			private void Worker()
			{
				try
				{
					_mostRecentProject = GetMostRecentProject();
					_mostRecentFile = GetMostRecentProjectFile();
				}
				catch (Exception ex)
				{
					AppUtil.HandleException(AppUtil.MainForm, ex);
				}
			}

			private static IProject GetMostRecentProject()
			{
				IProject[] projects = RecentItemsManager.GetInstance().RecentProjects;
				return projects.Length > 0 ? projects[0] : null;
			}

			private static IProjectFile GetMostRecentProjectFile()
			{
				IProjectFile[] files = RecentItemsManager.GetInstance().RecentFiles;
				return files.Length > 0 ? files[0] : null;
			}

			private static List<IProject> GetProjectsDueToday()
			{
				List<IProject> projects = new List<IProject>();
				foreach (IProject project in ServerManager.Projects)
				{
					if (ProjectUtil.IsProjectDueToday(project))
					{
						projects.Add(project);
					}
				}
				return projects;
			}

			private void UpdateUI()
			{
				_view._recentItemsPanel.Visible = _mostRecentProject != null || _mostRecentFile != null;

				if (_view._recentItemsPanel.Visible)
				{
					_view._mostRecentProjectLinkLabel.Text =
						_mostRecentProject != null
							? _mostRecentProject.Name
							: StringResources.StartView_NoRecentItem;
					_view._mostRecentProjectLinkLabel.Tag = _mostRecentProject;

					_view._mostRecentFileLinkLabel.Text =
						_mostRecentFile != null
							? _mostRecentFile is ITranslatableFile
								? ((ITranslatableFile)_mostRecentFile).LatestRevision.Filename
								: _mostRecentFile.Filename
							: StringResources.StartView_NoRecentItem;
					_view._mostRecentFileLinkLabel.Tag = _mostRecentFile;
				}


				_view._actionsPanel.Dock = _view._recentItemsPanel.Visible ? DockStyle.Right : DockStyle.Fill;
			}

			private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
			{
				LinkLabel linkLabel = (LinkLabel)sender;
				LinkActions.OnProjectLinkClicked((IProject)linkLabel.Tag);
			}
		}
	}
}
