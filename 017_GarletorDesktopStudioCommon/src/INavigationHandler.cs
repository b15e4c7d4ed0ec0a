namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// One handler is registered per link type; a link whose type has no handler makes Navigate
	/// throw NavigationException.
	/// </summary>
	public interface INavigationHandler
	{
		/// <summary>
		/// StudioManager calls this method to navigate to the specified link.
		/// Your implementation should display the information at the link.
		/// </summary>
		void Navigate(Link link);
	}
}
