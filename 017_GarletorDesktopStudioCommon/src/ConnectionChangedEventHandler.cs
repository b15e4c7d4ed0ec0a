namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	///		The type of the ConnectionChanged event 
	///		handler.
	/// </summary>
	public delegate void ConnectionChangedEventHandler();
}
