using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// Method that handles the Scan Task Failed event.
	/// </summary>
	/// <param name="scanTask">
	/// The scan task (<see cref="IAutomaticTask"/>) that failed.
	/// </param>
	public delegate void ScanTaskFailedEventHandler(IAutomaticTask scanTask);
}
