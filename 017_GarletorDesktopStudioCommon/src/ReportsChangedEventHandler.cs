namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// The method that will handle the <see cref="ReportCollection.ReportAdded"/>,
	/// <see cref="ReportCollection.ReportRemoved"/>, <see cref="ReportCollection.ReportModified"/>
	/// events.
	/// </summary>
	public delegate void ReportsChangedEventHandler();
}
