using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	///     The type of the BeforeCurrentProjectChanged event 
	///		handler.
	/// </summary>
	public delegate void BeforeCurrentProjectChangedEventHandler(ref bool cancel);
}
