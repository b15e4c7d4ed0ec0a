using Garletor.Desktop.Studio.Common;
using Garletor.ProjectApi;


namespace Garletor.Desktop.Studio.Common
{
	#region Delegates and Events

	/// <summary>
	/// The type of the BeforeSelectedFolderChanged
	/// event handler
	/// </summary>
	public delegate void BeforeSelectedFolderChangedEventHandler(object sender, BeforeSelectedFolderChangedEventArgs e);

	#endregion
}
