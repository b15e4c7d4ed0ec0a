namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// The method that handles an event that updates progress.
	/// </summary>
	public delegate void GenericProgressEventHandler(string description, int percent);

	/// <summary>
	/// The method that handles and event that updates progress and allows it to be ended
	/// by setting cancel to true.
	/// </summary>
	public delegate void GenericCancelableProgressEventHandler(string description, int percent, ref bool cancel);
}
