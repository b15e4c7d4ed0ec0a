/*
 * Returns an array of project files for the MasterDetailControl passed in.
 */
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Views.Start
{
    public interface IFilesProvider
    {
        IProjectFile[] GetFiles(MasterDetailControl targetControl);
    }
}
