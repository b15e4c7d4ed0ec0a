/*
 * Three-page wizard that gathers files and options for a project or return package and then
 * processes it. Init chains the file selection, options and processing pages and points each at
 * this wizard; the Mode setter decides whether the wizard starts at file selection or goes
 * straight to options. All gathered values live in one CreateReturnPackageWizardData object, which
 * the Project and LocalizableFiles properties read and write. Leaving the file selection page
 * copies its selected files into that data, and the page gets the wizard back as its file
 * provider.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common.Packages
{
    /// <summary>
    /// A wizard to create project or return packages.
    /// </summary>
    public class CreateReturnPackageWizard : Wizard, IProjectFileSelectionPageProvider
    {
        private System.ComponentModel.IContainer components;

        private CreateReturnPackageWizardMode _mode;

        private ProjectFileSelectionPage _fileSelectionPage;
        private CreateReturnPackageOptionsPage _optionsPage;
        private CreateReturnPackageProcessingPage _processingPage;
 
        private CreateReturnPackageWizardData _data;
 
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on the disposing path; the base class is
            // disposed in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateReturnPackageWizard));
            this.SuspendLayout();
            // 
            // CreateReturnPackageWizard
            // 
            resources.ApplyResources(this, "$this");
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "CreateReturnPackageWizard";
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Creates a new project/return package wizard.
        /// </summary>
        public CreateReturnPackageWizard()
            : base()
        {
            // InitializeComponent applies the form resources before Init creates the pages.
            InitializeComponent();

            Init();
        }

        void Init()
        {
            // Created first because the properties and the Next handler read and write it.
            _data = new CreateReturnPackageWizardData();

            _fileSelectionPage = new ProjectFileSelectionPage();
            _fileSelectionPage.Title = StringResources.CreateReturnPackageWizard_FileSelectionPage_Title;
            _fileSelectionPage.SubTitle = StringResources.CreateReturnPackageWizard_FileSelectionPage_SubTitle;
            _fileSelectionPage.DescriptionMessage = StringResources.CreateReturnPackageWizard_FileSelectionPage_DescriptionMessage;
            _fileSelectionPage.HelpId = Help.HIDD_SELECTING_FILES_FOR_CREATE_RETURN_PACKAGE;

            // Clears the list's existing columns and installs exactly this set, in this order.
            _fileSelectionPage.FileListControl.List.Columns.Clear();
            _fileSelectionPage.FileListControl.List.Columns.AddRange(new DataListColumn[]{
                                                            _fileSelectionPage.FileListControl.ActualNameColumn, 
                                                            _fileSelectionPage.FileListControl.LcidColumn,
                                                            _fileSelectionPage.FileListControl.UntranslatedWordCountColumn,
                                                            _fileSelectionPage.FileListControl.WordCountColumn,
                                                            _fileSelectionPage.FileListControl.StatusColumn,
                                                            _fileSelectionPage.FileListControl.TargetFileStatusColumn,
                                                            _fileSelectionPage.FileListControl.DueDateColumn,
                                                            _fileSelectionPage.FileListControl.SizeColumn,
                                                            _fileSelectionPage.FileListControl.TypeColumn,
                                                            _fileSelectionPage.FileListControl.FilterDefinitionColumn,
                                                            _fileSelectionPage.FileListControl.PathColumn});
            // The page receives this wizard as its IProjectFileSelectionPageProvider, whose
            // GetProjectFiles returns the files currently held in Data.
            _fileSelectionPage.Wizard = this;
            _fileSelectionPage.FilesProvider = this;

            _optionsPage = new CreateReturnPackageOptionsPage();
            _optionsPage.Wizard = this;

            _processingPage = new CreateReturnPackageProcessingPage();
            _processingPage.Wizard = this;

            // Default start page; assigning Mode may replace it with the options page.
            this.StartPage = _fileSelectionPage;

            // Fixed forward chain of file selection, options, processing; Mode only moves the
            // start, not the chain.
            _fileSelectionPage.NextPage = _optionsPage;
            _optionsPage.NextPage = _processingPage;

            // The handler acts only when the page passed is the file selection page.
            this.Next += new WizardPageEventHandler(CreateReturnPackageWizard_Next);
        }

        private void CreateReturnPackageWizard_Next(WizardPage p)
        {
            if (p == _fileSelectionPage)
            {
                // The selection replaces rather than extends the files in Data; e.g. picking 2 of
                // 5 listed files leaves Data holding just those 2.
                IProjectFile[] src = _fileSelectionPage.SelectedFiles;
                List<ILocalizableFile> files = new List<ILocalizableFile>();
                for (int i = 0; i < src.Length; ++i)
                {
                    files.Add(src[i] as ILocalizableFile);
                }

                this.Data.LocalizableFiles = files;
            }
        }

        #region Package Wizard Specific

        /// <summary>
        ///		Determines whether the wizard should ask the user to select project files i.e. 
        ///		only create a project/return package for the selected file(s).
        /// </summary>
        public CreateReturnPackageWizardMode Mode
        {
            get { return _mode; }

            set
            {
                _mode = value;
                WizardPage startPage;
                // Any mode other than FileSelection starts at the options page, so the file list
                // then comes only from LocalizableFiles as set by the caller.
                if (_mode == CreateReturnPackageWizardMode.FileSelection)
                {
                    startPage = _fileSelectionPage;
                }
                else
                {
                    startPage = _optionsPage;
                }
                this.StartPage = startPage;
            }
        }

        /// <summary>
        /// The data of this scope.
        /// </summary>
        public CreateReturnPackageWizardData Data
        {
            get { return _data; }
        }

        /// <summary>
        ///		The <see cref="IProject"/> instance to create a project/return package for.
        /// </summary>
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
        ///		Gets or sets the localizable files in the source language.
        /// </summary>
        public ILocalizableFile[] LocalizableFiles
        {
            get
            {
                // Returns a copy; changing the array does not change the wizard's data.
                return _data.LocalizableFiles.ToArray();
            }

            set
            {
                // Copies the given array into a new list, so later changes to the caller's array
                // do not reach the data; a null array makes AddRange throw.
                List<ILocalizableFile> files = new List<ILocalizableFile>();
                files.AddRange(value);
                _data.LocalizableFiles = files;
            }
        }

        #endregion
        #region IProjectFileSelectionPageProvider Members

        public IProjectFile[] GetProjectFiles()
        {
            // Reflects the current data, whether set through LocalizableFiles or chosen on the
            // selection page.
            return Data.LocalizableFiles.ToArray();
        }

        public bool CheckFiles()
        {
            // The user is told there are no files and the caller gets false.
            if (Data.LocalizableFiles.Count == 0)
            {
                MessageHelper.ShowInformation(AppUtil.DefaultOwnerForm, StringResources.CreateReturnPackageWizard_NoFiles);
                return false;
            }
            return true;
        }

        #endregion
    }
}
