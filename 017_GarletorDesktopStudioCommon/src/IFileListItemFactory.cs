/*
 * Builds a FileListItem from either a project file or task file.
 */
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
	public interface IFileListItemFactory
	{
		FileListItem CreateFileListItem(IProjectFile projectFile);
		FileListItem CreateFileListItem(ITaskFile taskFile);
	}
}
