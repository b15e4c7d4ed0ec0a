/*
 * Property page that shows details for one project file, or a centred notice when the page's Data
 * is not a single file. Both controls fill the page and are stacked, so RefreshData shows at most
 * one of them by toggling visibility.
 */
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common.Files;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
    public class DetailsFilePropertyPage : ParentAwareFilePropertyPage
    {
        FileDetailsControl _details;
        Label _multipleFilesSelected;

        public DetailsFilePropertyPage()
        {
            PageName = StringResources.DetailsFilePropertyPage_Title;

            _details = new FileDetailsControl();
            _details.Dock = DockStyle.Fill;
			_details.Visible = false;

			_multipleFilesSelected = new Label();
            _multipleFilesSelected.Dock = DockStyle.Fill;
            _multipleFilesSelected.Text = StringResources.FilePropertiesControl_MultipleFilesSelected;
            _multipleFilesSelected.TextAlign = ContentAlignment.MiddleCenter;
            _multipleFilesSelected.Visible = false;
            
            BackColor = Color.White;

            Controls.Add(_details);
			Controls.Add(_multipleFilesSelected);
        }

        /// <summary>
        /// Handles three cases: an IProjectFile shows details; any other non-null Data
        /// (FilePropertiesControl sets itself as Data when several files are selected) shows the
        /// notice; null hides both, leaving a blank page.
        /// </summary>
        public override void RefreshData()
        {
            if (Data != null)
            {
                IProjectFile projectFile = Data as IProjectFile;

				if (projectFile != null)
				{
					_multipleFilesSelected.Visible = false;
					// The file is handed over before the control is shown, so it becomes visible
					// with the new file's contents.
					_details.File = projectFile;
					_details.Visible = true;
				}
				else
				{
					_details.Visible = false;
					_multipleFilesSelected.Visible = true;					
				}

            }
            else
            {
				_multipleFilesSelected.Visible = false;
				_details.Visible = false;
            }
        }
    }
}
