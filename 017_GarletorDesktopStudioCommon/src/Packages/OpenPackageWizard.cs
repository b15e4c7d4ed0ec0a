#region Using directives

using System;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;

#endregion

namespace Garletor.Desktop.Studio.Common.Packages
{
    /// <summary>
    /// The wizard that opens a project package or a return package.
    /// </summary>
    public partial class OpenPackageWizard : Wizard
    {
        /// <summary>
        /// Asks for a package file and then shows the wizard modally for it. Nothing further
        /// happens when the user cancels the file dialog. Both dialogs are disposed before
        /// returning.
        /// </summary>
        public static void OpenPackage()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.CheckFileExists = true;
                // The filter order matters: project packages come first, return packages second
                // and the combined filter third. The FilterIndex below depends on this order.
                dialog.Filter = FileTypes.ProjectPackageFileFilter + @"|" +
                    FileTypes.ReturnPackageFileFilter + @"|" +
                    String.Format(StringResources.ProjectMenu_OpenPackage_AllPackagesFilterFormat,
                    FileTypes.ProjectPackageFileExtension, FileTypes.ReturnPackageFileExtension);
                // Use the combined filter for all package types (the 1-based index 3) as the default filter
                dialog.FilterIndex = 3;

                if (dialog.ShowDialog(AppUtil.DefaultOwnerForm) == DialogResult.OK)
                {
                    using (OpenPackageWizard openPackageWizard = new OpenPackageWizard())
                    {
                        // The path is set before ShowDialog so that the pages can read it when
                        // they are displayed.
                        openPackageWizard.Data.PackageFilePath = dialog.FileName;
                        openPackageWizard.ShowDialog(AppUtil.DefaultOwnerForm);
                    }
                }
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public OpenPackageWizard()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The path to the package that the user has requested to open.
        /// </summary>
        public string PackageFilePath
        {
            get
            {
                return _data.PackageFilePath;
            }
            set
            {
                _data.PackageFilePath = value;
            }
        }

        /// <summary>
        /// Gets the wizard data.
        /// </summary>
        public OpenPackageWizardData Data
        {
            get
            {
                return _data;
            }
        }

        /// <summary>
        /// Creates the wizard data and sets up the preview page followed by the processing page.
        /// </summary>
        private void Init()
        {
            // The data object must exist before the pages are created. Init therefore runs in the
            // constructor right after InitializeComponent, and Data is never null afterwards.
            _data = new OpenPackageWizardData();

            _previewPage = new OpenPackageWizardPreviewPage();
            _previewPage.Wizard = this;
            _processingPage = new OpenPackageWizardProcessingPage();
            _processingPage.Wizard = this;

            // The page order is preview first, then processing. The processing page is given no
            // next page here.
            StartPage = _previewPage;
            _previewPage.NextPage = _processingPage;
        }

        #region Member variables

        private OpenPackageWizardData _data;
        private OpenPackageWizardPreviewPage _previewPage;
        private OpenPackageWizardProcessingPage _processingPage;

        #endregion
    }
}
