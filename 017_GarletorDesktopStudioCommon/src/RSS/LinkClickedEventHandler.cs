using System.Windows.Forms;

namespace Garletor.Desktop.Studio.Common.RSS
{
	/// <summary>
	/// A method that handles the <see cref="RssNewsFeedView.LinkClicked"/> event.
	/// </summary>
	/// <param name="sender">
	/// The object raising the event.
	/// </param>
	/// <param name="e">
	/// Event arguments.
	/// </param>
	public delegate void LinkClickedEventHandler(object sender, LinkClickedEventArgs e);
}
