/*
 * Registers the start links view with its name, description, tooltip, link type, and the view's
 * type given as an assembly-qualified string. It also sets its help topic and the Ctrl+1 shortcut.
 */
using System.Windows.Forms;

using Garletor.Desktop.Studio.Main;
using Garletor.Desktop.Studio.Common;

namespace Garletor.Desktop.Studio.Main
{
	public class StartLinksViewInfo : ViewInfo
	{
		/// <summary>
		/// The link-type identifier that is passed to LinkType for this view.
		/// </summary>
		public const string URLPART = "startlinksview";

		public StartLinksViewInfo() : 
			base(StringResources.StartView_Name, 
				 StringResources.StartView_Description, 
				 StringResources.StartView_ToolTip, 
				 new LinkType(URLPART, ImageResources.StartLinksView, false), 
				 "Garletor.Desktop.Studio.Main.StartLinksView, Garletor.Desktop.Studio.Main",
				 0,
				 null,
				 null,
				 false,
				 Garletor.Desktop.Studio.Common.Help.HIDD_HOME,
				 Keys.Control | Keys.D1)
		{
		}
	}
}
