/*
 * Tabbed container for file property pages. Pages that implement IParentAwareFilePropertyPage get
 * a reference back to this control when they are inserted. A File set before OnLoad is kept in
 * _lazyFile rather than written to Data. The selected tab index is saved to UserSettings on every
 * change and restored on first load. When several files are selected, the control puts itself into
 * Data as a non-null marker, so pages can tell "many files" apart from "none".
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common.Files;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// Summary description for FilePropertiesControl.
	/// </summary>
	public class FilePropertiesControl : PropertyPageContainer 
	{
		/// <summary>
		/// UserSettings key holding the last selected tab index, shared by every instance.
		/// </summary>
		const string DEFAULTPROPERTYPAGEINDEX_KEY = "FilePropertiesControl.DefaultPropertyPageIndex";

		bool _loaded;
		/// <summary>
		/// Receives File assignments made before the first load; the last assignment wins.
		/// </summary>
		IProjectFile _lazyFile;
        bool _multipleFilesSelected;
        FileListControl _fileListControl;

		public FilePropertiesControl()
		{
            TabAlignment = TabAlignment.Top;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			LoadPropertyPages();		
		}

        /// <summary>
        /// The back-reference is set before base insertion, so a page such as
        /// GeneralFilePropertyPage can reach FileListControl as soon as it refreshes.
        /// </summary>
        public override void Insert(int index, PropertyPage p)
        {
            IParentAwareFilePropertyPage parentAwarePropertyPage = p as IParentAwareFilePropertyPage;

            if (parentAwarePropertyPage != null)
            {
                parentAwarePropertyPage.FilePropertiesControl = this;
            }

            base.Insert (index, p);
        }
        
        /// <summary>
        /// Called from OnLoad; the _loaded flag turns every later call into a no-op.
        /// </summary>
        private void LoadPropertyPages()
		{
			// Only load once
			if (!_loaded)
			{
				object defaultIndex = UserSettings.Get(DEFAULTPROPERTYPAGEINDEX_KEY);
				if (defaultIndex != null)
				{
					// A stored index out of range is ignored. For example, a saved 3 with only 2
					// pages leaves the current selection unchanged.
					int index = (int) defaultIndex;
					if (index >= 0 && index < Count)
					{
						SelectedPropertyPageIndex = index;
					}
				}
		
				if (_lazyFile != null)
				{
					File = _lazyFile;
					_lazyFile = null;
				}
	
				_loaded = true;
			}
		}

        /// <summary>
        /// The currently selected file on the Project Details page
        /// </summary>
        [Browsable(false), DefaultValue(null)]
        public IProjectFile File
        {
            get 
            { 
                // Yields null when Data holds the multiple-selection marker, because the control
                // itself is not an IProjectFile.
                return Data as IProjectFile; 
            }

            // Before load the value is only parked; after load it goes into Data, which is what
            // the pages read on refresh.
            set
            {
                // Container not yet shown, lazy assignment
                if (!_loaded)
                {
                    _lazyFile = value;
                    return;
                }
                Data = value;
            }
        }

        [DefaultValue(null)]
        public FileListControl FileListControl
        {
            get
            {
                return _fileListControl;
            }
            set
            {
                _fileListControl = value;
            }
        }

        [Browsable(false), DefaultValue(false)]
        public bool MultipleFilesSelected
        {
            get
            {
                return _multipleFilesSelected;
            }
            // Setting true puts the marker in only when Data is null, so a real file already in
            // Data is kept. Setting false clears Data only if it still holds the marker.
            set
            {
                _multipleFilesSelected = value;

                if (_multipleFilesSelected)
                {
                    // Data always non-null when multiple files are selected
                    if (Data == null)
                    {
                        Data = this;
                    }
                }
                else
                {
                    if (Data == this)
                    {
                        Data = null;
                    }
                }
            }
        }

        protected override void OnSelectedPropertyPageChanged()
        {
            // Saved before the base call, so the next instance opens on the same tab.
            UserSettings.Set(DEFAULTPROPERTYPAGEINDEX_KEY, SelectedPropertyPageIndex);
            base.OnSelectedPropertyPageChanged();
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilePropertiesControl));
            this.SuspendLayout();
            // 
            // FilePropertiesControl
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "FilePropertiesControl";
            this.SelectedPropertyPageIndex = -1;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
