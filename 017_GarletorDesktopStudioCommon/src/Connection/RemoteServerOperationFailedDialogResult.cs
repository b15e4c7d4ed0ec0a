namespace Garletor.Desktop.Studio.Common.Connection
{
	/// <summary>
	/// Represents the result of the <see cref="RemoteServerOperationFailedDialog"/>.
	/// </summary>
	public enum RemoteServerOperationFailedDialogResult
	{
		/// <summary>
		/// The operation should be retried.
		/// </summary>
		Retry,

		/// <summary>
		/// Work offline.
		/// </summary>
		WorkOffline
	}
}
