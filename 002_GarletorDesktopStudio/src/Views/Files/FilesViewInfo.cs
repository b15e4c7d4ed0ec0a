/*
 * Describes the files view entirely through arguments to the ViewInfo base constructor:
 * resource-backed name, description and tooltip, a LinkType built from URLPART and an icon, the
 * view's type and assembly as a string, a help id and the Ctrl+D5 shortcut.
 */
namespace Garletor.Desktop.Studio.Views.Files
{
	using System.Windows.Forms;

	using Garletor.Desktop.Studio.Common;

    /// <summary>
    /// View info class.
    /// </summary>
	public class FilesViewInfo : ViewInfo
	{
		/// <summary>
		/// Passed as the first LinkType argument; as a public const its value is compiled into any
		/// code that references it.
		/// </summary>
		public const string URLPART = "filesview";

        /// <summary>
        /// Initializes a new instance of the <see cref="FilesViewInfo"/> class.
        /// </summary>
        public FilesViewInfo() : base(StringResources.FilesView_Name, 
        	                          StringResources.FilesView_Description, 
        	                          StringResources.FilesView_ToolTip, 
        	                          new LinkType(URLPART, ImageResources.FilesView_Icon, false), 
        	                          @"Garletor.Desktop.Studio.Views.Files.FilesView, Garletor.Desktop.Studio.Views", 
        	                          4,
        	                          null,
        	                          null,
        	                          true,
        	                          Garletor.Desktop.Studio.Common.Help.HIDD_FILES,
        	                          Keys.Control | Keys.D5)
		{ }
	}
}
