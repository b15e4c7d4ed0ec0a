namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// Represents the method that will handle the <see cref="LinkCollection.Changed"/> event.
	/// </summary>
	/// <param name="c">
	/// The collection that raised the event.
	/// </param>
	/// <param name="e">
	/// Event arguments describing the change.
	/// </param>
	public delegate void LinkCollectionChangedHandler(LinkCollection c, LinkCollectionChangedEventArgs e);
}
