namespace Garletor.Desktop.Studio.Common
{
    /// <summary>
    /// Provides some constants for menu/toolbar merge indexes to re-use accross
    /// all samples.
    /// Make sure to mix and use these with your own merge indexes to avoid
    /// menu items being sorted all over the place.
    /// </summary>
    public class MergeIndexHelper
	{
		/// <summary>
        /// Merge index for the Project menu.
        /// </summary>
        public const int PROJECTMENU_MERGEINDEX = 0;

        /// <summary>
        /// Merge index for the View menu.
        /// </summary>
        public const int VIEWMENU_MERGEINDEX = 1;

        /// <summary>
        /// Merge index for the Help menu.
        /// If you want to add to the Help menu
        /// form a Studio extension, it is recommended to load your
        /// menu item or add your sub menu to this merge index to have
        /// it sort in better with other Studio extensions.
        /// </summary>
        public const int HELPMENU_MERGEINDEX = 2;



        /// <summary>
        /// Merge index base for the View toolstrip, e.g.:
        ///             VIEW_TOOLSTRIP_MERGEINDEX_BASE + 0 = new toolstrip item
        ///             VIEW_TOOLSTRIP_MERGEINDEX_BASE + 1 = new tool strip split button
        ///             etc...
        /// </summary>
        public const int VIEW_TOOLSTRIP_MERGEINDEX_BASE = 8;


        /// <summary>
        /// Merge index base for the View menu strip, e.g.:
        ///             VIEW_MENUSTRIP_MERGEINDEX_BASE + 0 = Desktop menu
        ///             VIEW_MENUSTRIP_MERGEINDEX_BASE + 1 = Project menu
        ///             etc...
        /// </summary>
        public const int VIEW_MENUSTRIP_MERGEINDEX_BASE = 2;

    }
}
