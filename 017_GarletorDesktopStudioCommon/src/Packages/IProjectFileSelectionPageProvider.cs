/*
 * Supplies the project files that a file selection page lists.
 */
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common.Packages
{
    public interface IProjectFileSelectionPageProvider
    {
        IProjectFile[] GetProjectFiles();

    }
}
