using System;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// Data of FileExplorerControl.BeforeSelectedFolderChanged: the folder about to be selected.
	/// </summary>
	public class BeforeSelectedFolderChangedEventArgs : EventArgs
	{
		private readonly Folder _folder;

		public BeforeSelectedFolderChangedEventArgs(Folder folder)
		{
			_folder = folder;
		}

		public Folder Folder
		{
			get { return _folder; }
		}
	}
}
