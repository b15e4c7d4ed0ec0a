/*
 * Registers the reports view with the shell. The base constructor gets the view's localized name,
 * description and tooltip, a link keyed by URLPART with its icon, the assembly-qualified type name
 * to create, the value 3, help id HIDD_REPORTS, and the Ctrl+4 shortcut.
 */
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Studio.Common;

namespace Garletor.Desktop.Studio.Views.Reports
{
    public class ReportsViewInfo : ViewInfo
    {
        public const string URLPART = "reportsview";

        public ReportsViewInfo()
            : base(StringResources.ReportsView_Name,
                   StringResources.ReportsView_Description,
                   StringResources.ReportsView_ToolTip,
                   new LinkType(URLPART, ImageResources.ReportsView_Icon, false),
                   "Garletor.Desktop.Studio.Views.Reports.ReportsView, Garletor.Desktop.Studio.Views",
                   3, null, (Icon) null, true, Garletor.Desktop.Studio.Common.Help.HIDD_REPORTS,
              Keys.Control|Keys.D4)
        {
        }
    }
}
