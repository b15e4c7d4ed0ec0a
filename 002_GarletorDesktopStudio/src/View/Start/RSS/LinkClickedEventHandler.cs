namespace Garletor.Desktop.Studio.View.Start.RSS
{
	/// <summary>
	/// Represents the method that will handle the LinkClicked events of
	/// an <see cref="RssFeedReader"/>. 
	/// </summary>
	/// <remarks>
	/// <seealso cref="LinkClickedEventArgs"/>
	/// </remarks>
	public delegate void LinkClickedEventHandler(object sender, LinkClickedEventArgs e);
}
