using Garletor.Desktop.Common;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// The IViewDisplayManager interface defines an object which will
	/// perform the actual display of a view to the user.
	/// </summary>
	/// <remarks>
	/// The standard Studio 2007 ViewDisplayManager implementation is a
	/// Windows-Forms-based application, which displayes a TabView with multiple
	/// tabs, each representing a different "View" of data e.g. Project View, 
	/// Review Files View etc.
	/// 
	/// The namespace allows great flexibility in how Views are displayed including
	/// implementations which could run in the web-browser, or display a wizard-esque
	/// collection of pages.
	/// 
	/// IViewDisplayManager inherits from IStatusMessenger, which allows it to set
	/// the state of the status bar in the Studio. This is typically used for long-running
	/// operations, for which it is desirable to show progress. The standard implementation
	/// of IViewDisplayManager defines a simple panel which presents progress non-modally to the
	/// user, allowing them to interact with the application, and then possibly re-open
	/// a status view to see further details/results of the progress.
	/// </remarks>
	public interface IViewDisplayManager : IStatusMessenger, IStatusBarMinimizableManager
	{
		/// <summary>
		/// Gets or sets the info for the current view.
		/// </summary>
		ViewInfo CurrentViewInfo { get; set;}

		/// <summary>
		/// Gets the current view.
		/// </summary>
		ViewBase	CurrentView { get;}

		/// <summary>
		/// To be called in order to indicate that commands UI
		/// updating should start.
		/// </summary>
		/// <returns>
		/// bool value of whether or not
		/// the command UI updating should actually start i.e.
		/// the current updating is not already in progress.
		/// </returns>
		bool StartUpdatingCommands();

		/// <summary>
		/// To be called in order to indicate that commands UI
		/// has ended.
		/// </summary>
		void EndUpdatingCommands();
	}
}
