// Stand-in for the commercial control suite's Office 2003 colour table: the navigation-pane
// colours that the program's own controls borrow for titles, borders and links.
using System.Drawing;

namespace Infragistics.Win
{
    /// <summary>The colours of the current Office colour scheme.</summary>
    public class MicrosoftColorTable
    {
        public Color OutlookNavPaneCurrentGroupHeaderGradientLight
        {
            get { return Color.FromArgb(89, 135, 214); }
        }

        public Color OutlookNavPaneCurrentGroupHeaderGradientDark
        {
            get { return Color.FromArgb(0, 45, 150); }
        }

        public Color OutlookNavPaneCurrentGroupHeaderForecolor
        {
            get { return Color.White; }
        }
    }

    public static class Office2003ColorTable
    {
        private static readonly MicrosoftColorTable _colors = new MicrosoftColorTable();

        public static MicrosoftColorTable Colors
        {
            get { return _colors; }
        }
    }
}
