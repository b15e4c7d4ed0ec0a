using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
    /// <summary>
    /// Represents the method that handles the
    /// FolderChanged event of the ProjectFileData class.
    /// </summary>
    public delegate	void FolderEventHandler(int rootNodeIndex, Folder folder);
}
