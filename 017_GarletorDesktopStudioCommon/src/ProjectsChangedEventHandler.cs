namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// Represents the methods that will handle the various projects changed events.
	/// 
	/// <seealso cref="ProjectsController.ProjectClosed"/>
	/// <seealso cref="ProjectsController.ProjectAdded"/>
	/// <seealso cref="ProjectsController.ProjectModified"/>
	/// <seealso cref="ProjectsController.ProjectRemoved"/>
	/// <seealso cref="ProjectsController.ProjectOpened"/>
	/// </summary>
	public delegate void ProjectsChangedEventHandler();
}
