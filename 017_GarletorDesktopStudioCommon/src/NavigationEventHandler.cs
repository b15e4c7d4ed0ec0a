namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// Represents the method that will handle the <see cref="NavigationManager.Forward"/> and <see cref="NavigationManager.Back"/>
	/// events.
	/// </summary>
	public delegate void NavigationEventHandler(NavigationManager sender, NavigationEventArgs e);
}
