using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Studio.Common;

namespace Garletor.Desktop.Studio.Views.Start
{
    public class StartViewInfo : ViewInfo
    {
        /// <summary>
        /// Passed to LinkType as the home view link part.
        /// </summary>
        public const string URLPART = "homeview";

        /// <summary>
        /// The type is given as "FullName, assembly name" without version, so it resolves only by
        /// simple assembly name.
        /// </summary>
        public StartViewInfo()
            : base(StringResources.HomeView_Name,
                  StringResources.HomeView_Description,
                  StringResources.HomeView_ToolTip,
                  new LinkType(URLPART, ImageResources.HomeView_Icon, false),
                  typeof(StartView).FullName + ", " + typeof(StartView).Assembly.GetName().Name,
                  1,
                  (string)null,
                  (Icon)null,
                  false,
                  Garletor.Desktop.Studio.Common.Help.HIDD_HOME,
                  Keys.Control | Keys.D2)
        { }
    }
}
