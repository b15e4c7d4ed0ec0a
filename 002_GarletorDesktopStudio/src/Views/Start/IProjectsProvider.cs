/*
 * Returns an array of projects for the MasterDetailControl passed in.
 */
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Views.Start
{
    public interface IProjectsProvider
    {
        IProject[] GetProjects(MasterDetailControl targetControl);
    }
}
