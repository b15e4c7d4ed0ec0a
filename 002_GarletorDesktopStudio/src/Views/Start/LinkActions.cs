/*
 * Start view link handlers: a project link makes that project current on the server manager and
 * switches the display to the files view, while a file link opens the file through the shared
 * open-file manager.
 */
using Garletor.ProjectApi;
using Garletor.Desktop.Studio.Views.Files;
using Garletor.Desktop.Studio.Common;

namespace Garletor.Desktop.Studio.Views.Start
{
    class LinkActions
    {
        public static void OnProjectLinkClicked(IProject project)
        {
            ServerManager.CurrentProject = project;
            ViewManager.Current.ViewDisplayManager.CurrentViewInfo = ViewManager.Current.GetViewInfo(typeof(FilesViewInfo));
        }

        public static void OnProjectFileLinkClicked(IProjectFile projectFile)
        {
            // Translatable files go down the translation path; every other project file is opened
            // plainly.
            if (projectFile is ITranslatableFile)
            {
                OpenFileManager.GetInstance().OpenFileForTranslation(projectFile as ITranslatableFile);
            }
            else
            {
                OpenFileManager.GetInstance().OpenFile(projectFile);
            }
        }
    }
}
