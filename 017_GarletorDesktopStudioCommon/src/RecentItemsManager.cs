using System;
using System.Collections.Generic;

using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
    public class RecentItemsManager
	{
        #region private constants

        //
        // the name of the recent projects setting in the User Settings of this application
        //
        private const string RECENTPROJECTS_SETTING = @"RecentItemsManager_RecentProjects";

        //
        // the name of the max recent projects setting in the User Settings of this application
        //
        private const string MAX_RECENTPROJECTS_SETTING = @"RecentItemsManager_MaxRecentProjects";

        //
        // the default value of the max recent projects setting
        //
        private const int MAX_RECENT_PROJECTS_DEFAULT = 10;

        //
        // the name of the recent files setting in the User Settings of this application
        //
        private const string RECENTFILES_SETTING = @"RecentItemsManager_RecentFiles";

        //
        // the name of the max recent files setting in the User Settings of this application
        //
        private const string MAX_RECENTFILES_SETTING = @"RecentItemsManager_MaxRecentFiles";

        //
        // the default value of the max recent files setting
        //
        private const int MAX_RECENT_FILES_DEFAULT = 10;

        #endregion

        #region private static members

        //
        // the instance
        //
        private static RecentItemsManager _instance;

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Returns the one static instance of this class in the system, creates it if necessary
        /// </summary>
        /// <returns></returns>
        public static RecentItemsManager GetInstance()
        {
            if (_instance == null)
            {
                // create it
                _instance = new RecentItemsManager();
            }

            return _instance;
        }

        #endregion

        #region public events

        /// <summary>
        /// This event is fired whenever the recent projects change
        /// </summary>
        public event EventHandler RecentProjectsChanged;

        /// <summary>
        /// This event is fired whenever the recent files change
        /// </summary>
        public event EventHandler RecentFilesChanged;

        #endregion

        #region constructors

        /// <summary>
        /// Creates a new RecentItemsManager. Normally this class should not be instantiated by users of the API, the
        /// static instance should be used.
        /// </summary>
        public RecentItemsManager()
		{
			// Every instance subscribes to these static events and never unsubscribes. Any extra
			// instance created outside GetInstance also reacts to them and is kept alive by them.
			ServerManager.Connected += new ConnectionChangedEventHandler(ServerManager_Connected);
            ServerManager.ProjectsChanged += new ProjectsChangedEventHandler(ServerManager_ProjectsChanged);
            ServerManager.CurrentProjectChanged += new CurrentProjectChangedEventHandler(ServerManager_CurrentProjectChanged);
            ServerManager.Disconnected += new ConnectionChangedEventHandler(ServerManager_Disconnected);
        }

        #endregion

        #region private members


        //
        // the recent projects information [maintained as a list so it can be sorted]
        //
        private List<IProject> _recentProjects;

        //
        // the recent files information, maintained as a list so it can be sorted
        //
        private List<RecentFileRecord> _recentFiles;

        //
        // has this manager been loaded from the user settings?
        //
        private bool _isLoaded = false;

        #endregion

        #region private methods

        /// <summary>
        /// This method loads the recent projects and files if they are not already loaded
        /// </summary>
        private void Load()
        {
            // The lock makes the check and the load one step, so two callers cannot both load.
            // Loading happens at most once per instance.
            lock (this)
            {
                if (!_isLoaded)
                {
                    // load the projects
                    LoadRecentProjects();

                    // load the files
                    LoadRecentFiles();

                    // we are loaded now
                    _isLoaded = true;
                }
            }
        }

        #endregion

        #region recent files support

        /// <summary>
        /// Access to the recent projects list, loads the list if necessary.
        /// </summary>
        private List<IProject> RecentProjectsList
        {
            get
            {
                Load();
                return _recentProjects;
            }
        }

        /// <summary>
        /// Access to the recent files list, loads the list if necessary.
        /// </summary>
        private List<RecentFileRecord> RecentFilesList
        {
            get
            {
                Load();
                return _recentFiles;
            }
        }


        /// <summary>
        /// Saves the recent projects and the recent files to the user settings.
        /// </summary>
        private void Save()
        {
            SaveRecentProjects();

            SaveRecentFiles();
        }

        /// <summary>
        /// Gets and sets the maximum number of recent files that will be maintained in the system
        /// </summary>
        public int MaxRecentFiles
        {
            get
            {
                object maxt = UserSettings.Get(MAX_RECENTFILES_SETTING);

                // When nothing is stored, the default of 10 applies. Reading this never writes the
                // default back.
                if (maxt == null)
                {
                    return MAX_RECENT_FILES_DEFAULT;
                }

                // Whatever was stored must convert to an int, or this throws. No lower or upper
                // bound is applied, so 0 leaves at most one entry after each add.
                return Convert.ToInt32(maxt);
            }

            set
            {
                UserSettings.Set(MAX_RECENTFILES_SETTING, value);                
            }
        }

        /// <summary>
        /// Access to a list of recent files.
        /// </summary>
        public IProjectFile[] RecentFiles
        {
            get
            {
                // make sure the recent items have been loaded
                Load();

                // Only files that still resolve are returned, so the array can be shorter than the
                // stored record list.
                List<IProjectFile> ret = new List<IProjectFile>();
                
                // loop through the records and check if document/project is present
                for(int iloop = 0; iloop < RecentFilesList.Count; iloop ++)
                {
                    RecentFileRecord rec = RecentFilesList[iloop];

                    // A record whose project cannot be found is skipped here but not removed. It
                    // keeps its place and is still saved to the user settings.
                    IProject p = rec.Project;

                    if (p != null)
                    {
                        IProjectFile f = null;
                        try
                        {
                            // A failure here is logged and that file is left out of the result.
                            // The record itself stays in the list and is saved, so the file is
                            // tried again on the next read.
                            f = p.GetProjectFile(rec.ProjectFileGuid);
                        }
                        catch (Exception e)
                        {
                            // can occur when we can't access a resource, just catch it for now
                            Logging.DefaultLog.Error(string.Format("Failed to load project '{0}'.", p.Name), e);
                        }            

                        if (f != null)
                        {
                            ret.Add(f);
                        }
                    }
                }                

                // return as array
                return ret.ToArray();
            }
        }

        /// <summary>
        /// This method adds a recently used file to the list of recent files.
        /// </summary>
        /// <param name="projectFile"></param>
        public void AddRecentFile(IProjectFile projectFile)
        {
            // create a record for the file
            RecentFileRecord rec = new RecentFileRecord(projectFile);

            // remove it from the list if it is already present
            RecentFilesList.Remove(rec);

            // add to the top always
            RecentFilesList.Insert(0, rec);

            // make sure we have not exceeded our maximum
            if (RecentFilesList.Count > MaxRecentFiles)
            {
                // Only one entry is trimmed per add. If MaxRecentFiles has been lowered from 10 to
                // 5, a list of 10 becomes 10 after the next add (11 minus 1), not 5.
                RecentFilesList.RemoveAt(RecentFilesList.Count - 1);                
            }

            // fire the recent files changed event
            OnRecentFilesChanged();
        }


        /// <summary>
        /// Fires the RecentFilesChanged event
        /// </summary>
        private void OnRecentFilesChanged()
        {
            if (RecentFilesChanged != null)
            {
                // Handlers run synchronously on the thread that made the change.
                RecentFilesChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// This method loads the list of recent file records from the user settings.
        /// </summary>
        private void LoadRecentFiles()
        {
            _recentFiles = UserSettings.Get(RECENTFILES_SETTING) as List<RecentFileRecord>;

            if (_recentFiles == null)
            {
                _recentFiles = new List<RecentFileRecord>();
            }
        }

        /// <summary>
        /// This method saves the list of recent file records to the user settings.
        /// </summary>
        private void SaveRecentFiles()
        {
            // As for projects, an unloaded list leaves the stored setting untouched.
            if (_recentFiles != null)
            {
                UserSettings.Set(RECENTFILES_SETTING, _recentFiles);
            }
        }

        #endregion        

        #region recent projects support

        /// <summary>
        /// Gets and sets the maximum number of recent projects that will be maintained in the system
        /// </summary>
        public int MaxRecentProjects
        {
            get
            {
                object maxt = UserSettings.Get(MAX_RECENTPROJECTS_SETTING);

                if (maxt == null)
				{
				    return MAX_RECENT_PROJECTS_DEFAULT;
				}

                // Same conversion and lack of bounds as for MaxRecentFiles.
                return Convert.ToInt32(maxt);
            }

            set
            {
                UserSettings.Set(MAX_RECENTPROJECTS_SETTING, value);                
            }
        }		

        /// <summary>
        /// Access to a list of recent projects, will be created if it does not exist yet
        /// will be sorted with the most recent project being 1st.
        /// </summary>
        public IProject[] RecentProjects
        {
            get
            {
                // A copy is returned, so callers cannot change the internal list through it.
                return RecentProjectsList.ToArray();
            }
        }


        /// <summary>
        /// This method loads the collection of project "Guids" from the user settings, leaving out each project that
        /// no longer exists (or cannot be found by the ServerManager).
        /// </summary>
        private void LoadRecentProjects()
        {
            // The list is rebuilt from scratch on each load. Guids whose projects are not found
            // are dropped here and only vanish from the settings at the next Save.
            _recentProjects = new List<IProject>();

            object savedProjects = UserSettings.Get(RECENTPROJECTS_SETTING);

            if (savedProjects != null)
            {
                // rebuild a list of projects from the guids [with projects possibly missing]
                Guid[] projs = (Guid[]) savedProjects;

                foreach (Guid g in projs)
                {
                    IProject lp = ServerManager.GetProject(g);

                    // Missing projects are skipped, so the list may be shorter than what was
                    // saved, but order is kept with the most recent first.
                    if (lp != null)
                    {
                        _recentProjects.Add(lp);
                    }
                }
            }
        }

        /// <summary>
        /// This method saves the recent project information to the user settings.
        /// We store the project guids.
        /// </summary>
        private void SaveRecentProjects()
        {
            // If the list was never loaded, nothing is written. This leaves the stored setting as
            // it was rather than overwriting it with an empty array.
            if (_recentProjects != null)
            {
                // The array keeps list order, so index 0 is the most recent project when it is
                // loaded again.
                Guid[] guids = new Guid[_recentProjects.Count];

                for (int iloop = 0; iloop < guids.Length; iloop ++)
                {
                    guids[iloop] = _recentProjects[iloop].Guid; 
                }

                UserSettings.Set(RECENTPROJECTS_SETTING, guids);
            }
        }


        /// <summary>
        /// This method checks that recent projects are valid, that is part of the projects in the system at present.
        /// </summary>
        private void ValidateRecentProjects()
        {
            bool changed = false;
			int i = 0;
            // The index only advances when nothing is removed. After RemoveAt the next entry
            // shifts into slot i, and stepping on would skip it.
            while (i < RecentProjectsList.Count)
            {                
				if( ServerManager.GetProject(RecentProjectsList[i].Guid) == null )
				{
					// remove
					RecentProjectsList.RemoveAt( i );
					changed = true;
				}
				else
					i++;
            }

            if (changed)
            {
                OnRecentProjectsChanged();
            }
        }

        /// <summary>
        /// This method adds a recently used project to the system.
        /// </summary>
        /// <param name="project"></param>
        private void AddRecentProject( IProject project )
        {                		        
			// remove it from the list of recent projects 
			RecentProjectsList.Remove(project);

			// add to the start of the list now
			RecentProjectsList.Insert( 0, project );

			// make sure we have not exceeded our maximum
			if (RecentProjectsList.Count > MaxRecentProjects)
			{
				// Same single-entry trim as for files. A lowered MaxRecentProjects shortens the
				// list by at most one per project change.
				RecentProjectsList.RemoveAt(RecentProjectsList.Count - 1);
			}

			// fire the recent projects changed event
			OnRecentProjectsChanged();
        }

        /// <summary>
        /// Fires the RecentProjectsChanged event
        /// </summary>
        private void OnRecentProjectsChanged()
        {
            if (RecentProjectsChanged != null)
            {
                RecentProjectsChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region ServerManager event handlers                        

        /// <summary>
        /// When the server managers connect event is fired, we need to make sure we load our recent information immediately
        /// so that we can start listening to events in a timely fashion.  Waiting around for the projects to be invoked
        /// is too late normally.  Its important that we time this event to happen after the authenticated is true, so
        /// that our ability to load information is clean.
        /// </summary>
        private void ServerManager_Connected()
        {                     
            // Load does nothing after the first call, so reconnecting does not reread the
            // settings.
            Load();			
        }
        
        /// <summary>
        /// This method is invoked whenever the current project changes, we are listening to this event in
        /// order to ensure that the current project is the first to show up in any recent projects lists
        /// exposed by the user interface.
        /// </summary>
        private void ServerManager_CurrentProjectChanged()
        {	
            if (ServerManager.CurrentProject != null)
            {
                // A project already in the list moves to the front rather than being duplicated,
                // because Remove runs before Insert.
                AddRecentProject(ServerManager.CurrentProject);
            }
        }


        /// <summary>
        /// This event is fired when the projects collection changes, we check for the recently used projects list
        /// here so that we can make sure our recent project list is always correct at this stage.
        /// </summary>
        private void ServerManager_ProjectsChanged()
        {            
            // Validation runs only once the list has been loaded. Otherwise a projects-changed
            // event would cause the full load from user settings as a side effect.
            if (_recentProjects != null)
            {
                ValidateRecentProjects();
            }
            
        }


        /// <summary>
        /// When we are disconnected from the server, save all of our client data to the user settings
        /// </summary>
        private void ServerManager_Disconnected()
        {         
            // Saving happens only on disconnect. Changes made while connected are held in memory
            // until then.
            Save();
        }

        #endregion

        public class RecentFileRecord
        {
            #region private members

            private Guid _serverGuid;

            private Guid _projectGuid;

            private Guid _projectFileGuid;

            // we cache the server and project because these operations can be
            // expensive at times and we call them repeatedly in some methods
            private IServer _lazyServer;

            private IProject _lazyProject;

            #endregion

            /// <summary>
            /// Creates a new record from the specified project file.
            /// </summary>
            /// <param name="file"></param>
            public RecentFileRecord(IProjectFile file)
            {
                // The file must have a project, and that project a server, or this throws. All
                // three guids are taken now, so later changes to the file do not affect the
                // record.
                _serverGuid = file.Project.Server.Guid;
                _projectGuid = file.Project.Guid;
                _projectFileGuid = file.Guid;
            }

            /// <summary>
            /// This lets a record be created empty, with the guids filled in afterwards through the
            /// setters.
            /// </summary>
            public RecentFileRecord()
            {
            }


            public IServer Server
            {
                get
                {
                    // As with Project, a null server result is looked up again on every access.
                    if (_lazyServer == null)
                    {
                        // make the server lazy since its lookup can be expensive
                        _lazyServer = ServerManager.GetServer(ServerGuid);
                    }

                    return _lazyServer;
                }
            }

            public IProject Project
            {
                get
                {
                    // A null lookup result is not cached. A project that cannot be found is looked
                    // up again on every access.
                    if (_lazyProject == null)
                    {
                        // make the project lazy since its lookup can be expensive
                        _lazyProject = ServerManager.GetProject(ProjectGuid);
                    }

                    return _lazyProject;
                }
            }


            public Guid ServerGuid
            {
                get
                {
                    return _serverGuid;
                }
                set
                {
                    _serverGuid = value;
                }

            }

            public Guid ProjectGuid
            {
                get
                {
                    return _projectGuid;
                }
                set
                {
                    _projectGuid = value;
                }
            }

            public Guid ProjectFileGuid
            {
                get
                {
                    return _projectFileGuid;
                }
                set
                {
                    _projectFileGuid = value;
                }
            }

            public override bool Equals(object obj)
            {
                RecentFileRecord other = obj as RecentFileRecord;
                // Two records are equal when they name the same project file, even if server or
                // project guids differ. AddRecentFile relies on this so that Remove drops the
                // older record for the same file before the new one goes on top. GetHashCode below
                // uses the same single guid to stay consistent with this.
                return other != null && this._projectFileGuid.Equals(other._projectFileGuid);
            }

            public override int GetHashCode()
            {
                return _projectFileGuid.GetHashCode();
            }

        }
	}
}
