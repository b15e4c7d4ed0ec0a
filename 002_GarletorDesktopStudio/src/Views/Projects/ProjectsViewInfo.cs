/*
 * Passes the ViewInfo base the projects view's localized name, description and tooltip, a link
 * type built from URLPART with the project view icon, the view's assembly-qualified type name, its
 * help id and the Ctrl+3 shortcut.
 */
using System.Windows.Forms;
using Garletor.Desktop.Studio.Common;

namespace Garletor.Desktop.Studio.Views.Projects
{
    public class ProjectsViewInfo : ViewInfo
    {
        /// <summary>
        /// The string that will be included in project views URL's.
        /// </summary>
        public const string URLPART = "projectsview";

        public ProjectsViewInfo()
            : base(StringResources.ProjectsView_Name, StringResources.ProjectsView_Description, StringResources.ProjectsView_ToolTip, new LinkType(URLPART, ImageResources.ProjectView_Icon, false), "Garletor.Desktop.Studio.Views.Projects.ProjectsView, Garletor.Desktop.Studio.Views", CPSTypes.All, null, null, false, Garletor.Desktop.Studio.Common.Help.HIDD_PROJECT, Keys.Control | Keys.D3)
        {
        }
    }
}
