/*
 * Wizard that builds a project package. Four pages are chained in order: file selection, options,
 * preview, processing. Each page points back to this wizard and shares state through the single
 * CreateProjectPackageWizardData exposed as Data. Mode picks the start page. The Next handler
 * copies the chosen files into Data only when leaving the file selection page, so a wizard that
 * starts at options needs ProjectFiles set by the caller. The wizard also acts as the file
 * selection page's provider, supplying the file check and the file list.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common.Packages
{
    /// <summary>
    /// Summary description for CreateProjectPackageWizard.
    /// </summary>
    public class CreateProjectPackageWizard : Wizard, IProjectFileSelectionPageProvider
    {
        /// <summary>
        /// Written only through Mode; Init sets StartPage on its own, so a wizard whose Mode is
        /// never set starts at file selection.
        /// </summary>
        CreateProjectPackageWizardMode _mode;

        ProjectFileSelectionPage _fileSelectionPage;
        CreateProjectPackageOptionsPage _optionsPage;
        CreateProjectPackagePreviewPage _previewPage;
        CreateProjectPackageProcessingPage _processingPage;

        /// <summary>
        /// Created once in Init and never replaced; Project, ProjectFiles and GetProjectFiles all
        /// read or write this one object.
        /// </summary>
        CreateProjectPackageWizardData _data;

        private IContainer components;
		
		/// <summary>
		/// Designer setup runs first, then Init builds the pages and the data object.
		/// </summary>
		public CreateProjectPackageWizard()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            _data = new CreateProjectPackageWizardData();

            _fileSelectionPage = new ProjectFileSelectionPage();
            _fileSelectionPage.Title = StringResources.CreateProjectPackageWizard_FileSelectionPage_Title;
            _fileSelectionPage.SubTitle = StringResources.CreateProjectPackageWizard_FileSelectionPage_SubTitle;
            _fileSelectionPage.DescriptionMessage = StringResources.CreateProjectPackageWizard_FileSelectionPage_DescriptionMessage;
            _fileSelectionPage.HelpId = Help.HIDD_SELECTING_FILES_FOR_CREATE_PROJECT_PACKAGE;

            // Only the file selections page can add/remove/change the order of columns
            _fileSelectionPage.FileListControl.List.Columns.Clear ();
            // Replaces whatever columns the list had with this fixed set of ten, in this display
            // order.
            _fileSelectionPage.FileListControl.List.Columns.AddRange(
                new DataListColumn[] {
				    				_fileSelectionPage.FileListControl.ActualNameColumn,
			    					_fileSelectionPage.FileListControl.LcidColumn,
                                    _fileSelectionPage.FileListControl.UntranslatedWordCountColumn,
                                    _fileSelectionPage.FileListControl.WordCountColumn,
		    						_fileSelectionPage.FileListControl.StatusColumn,
									_fileSelectionPage.FileListControl.RoleColumn,
		    						_fileSelectionPage.FileListControl.SizeColumn,
			    					_fileSelectionPage.FileListControl.TypeColumn,
				    				_fileSelectionPage.FileListControl.FilterDefinitionColumn,
					    			_fileSelectionPage.FileListControl.PathColumn
				                });
			_fileSelectionPage.Wizard = this;
			// Makes the page call CheckFiles and GetProjectFiles on this wizard.
			_fileSelectionPage.FilesProvider = this;

            _optionsPage = new CreateProjectPackageOptionsPage();
            _optionsPage.Wizard = this;

            _previewPage = new CreateProjectPackagePreviewPage();
            _previewPage.Wizard = this;

            _processingPage = new CreateProjectPackageProcessingPage();
            _processingPage.Wizard = this;

            // The default start page; a later Mode assignment can move it to the options page.
            StartPage = _fileSelectionPage;
            _fileSelectionPage.NextPage = _optionsPage;
            _optionsPage.NextPage = _previewPage;
            // The processing page has no NextPage, so it ends the chain.
            _previewPage.NextPage = _processingPage;

            Next += new WizardPageEventHandler(CreateProjectPackageWizard_Next);
        }

        /// <summary>
        /// Fires for each page the user advances from. Going back to file selection and advancing
        /// again overwrites the earlier file list.
        /// </summary>
        void CreateProjectPackageWizard_Next(WizardPage p)
        {
            if(p == _fileSelectionPage)
            {
                // Must save the selected file data for access by other wizard pages and this wizard 
                Data.ProjectFiles = _fileSelectionPage.SelectedFiles;
            }
        }

        /// <summary>
        /// Gets or sets the mode of the wizard, which determines the first wizard page shown.
        /// </summary>
        public CreateProjectPackageWizardMode Mode
        {
            get
            {
                return _mode;
            }
            set
            {
                _mode = value;

				// Any mode other than FileSelection starts at the options page.
				if (_mode == CreateProjectPackageWizardMode.FileSelection)
				{
					StartPage = _fileSelectionPage;
				}
				else
				{
					StartPage = _optionsPage;
				}
            }
        }

        // Package data
        public CreateProjectPackageWizardData Data
        {
            get
            {
                return _data;
            }
        }

        // Convenience properties forwarding to package data
        public IProject Project
        {
            get
            {
                return _data.Project;
            }
            set
            {
                _data.Project = value;
            }
        }

        /// <summary>
        /// Writes the same field the Next handler overwrites when leaving file selection.
        /// </summary>
        public IProjectFile[] ProjectFiles
        {
            get
            {
                return _data.ProjectFiles;
            }
            set
            {
                _data.ProjectFiles = value;
            }
        }
        #region IProjectFileSelectionPageProvider Members

        /// <summary>
        /// Returns true as soon as one file has role Translatable or Reference. For example, a list
        /// holding only a Reference file passes. An empty array, or one with neither role, shows an
        /// information message over the default owner form and returns false. Data.ProjectFiles
        /// must be non-null for the loop.
        /// </summary>
        public bool CheckFiles()
        {
            bool translatableFound = false;
            //Check if we have at least one translatable file.
            foreach (IProjectFile pf in Data.ProjectFiles)
            {
                if (pf.FileRole == FileRole.Translatable || pf.FileRole == FileRole.Reference)
                {
                    translatableFound = true;
                    break;
                }
            }

            if (!translatableFound)
            {
                //Show the following message
                MessageHelper.ShowInformation(AppUtil.DefaultOwnerForm,  StringResources.CreateProjectPackageWizard_NoFiles);
                return false;
            
            }

            return true;
        }

        /// <summary>
        /// Returns the very array held in Data, so the page sees whatever the wizard last stored.
        /// </summary>
        public IProjectFile[] GetProjectFiles()
        {
            return this.Data.ProjectFiles;
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose and only if the
            // designer created it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateProjectPackageWizard));
            this.SuspendLayout();
            // 
            // CreateProjectPackageWizard
            // 
            resources.ApplyResources(this, "$this");
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "CreateProjectPackageWizard";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
