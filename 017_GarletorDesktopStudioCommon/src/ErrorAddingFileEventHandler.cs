using System;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	///		Represents the method that handles the <see cref="E:Garletor.Desktop.Studio.Common.ProjectFileData.ErrorAddingFile"/> event.
	/// </summary>
	public delegate void ErrorAddingFileEventHandler(string file, Exception ex, ref bool cancel);
}
