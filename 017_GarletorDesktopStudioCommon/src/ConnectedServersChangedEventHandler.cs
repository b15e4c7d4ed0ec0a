namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	///		The type of the ConnectedServersChanged event 
	///		handler.
	/// </summary>
	public delegate void ConnectedServersChangedEventHandler();
}
