/*
 * Answers the questions that a project package or return package import asks while it runs, by
 * showing dialogs on the main form's thread and returning the user's choice. Each overwrite or
 * re-import method builds its question from a resource format string and a file name. It then
 * passes the question through Control.Invoke on the main form, which blocks the caller until the
 * dialog closes and hands back the answer. The two folder methods return paths directly, without
 * any UI. One instance serves both import interfaces.
 */
using System.IO;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common.Packages
{
    ///<summary>
    /// Implementation of the ProjectPackage event classes for the Desktop. 
    ///</summary>
    ///<remarks>
    /// Currently a single object is sufficient for all the event handlers, 
    /// i.e. only one import can be executed at any point in time.
    ///</remarks>
    public class PackageImportEvents : IProjectPackageImportEvents, IReturnPackageImportEvents
    {
        #region delegates
        /// <summary>
        /// These delegates wrap the private ask methods so they can be handed to Control.Invoke,
        /// whose object result is then cast back to the delegate's return type.
        /// </summary>
        private delegate OverwriteFileEventResult AskQuestionDelegate(string question); 
        private delegate bool AskYesNoQuestionDelegate(string question);
        #endregion

        #region IProjectPackageImportEvents Members

        /// <summary>
        /// The server address, port and security flag are ignored; the folder depends only on the
        /// display name.
        /// </summary>
        public string GetLocalDataFolderForNewRemoteServer(IProjectPackageImport projectPackageImport, string displayName, string server, int port, bool useSecureConnection)
        {
            return LocalDataFolder.GetDefaultLocalDataFolder(displayName);
        }

        /// <summary>
        /// Example: a server folder of C:\Data and the project name Alpha give C:\Data\Alpha.
        /// </summary>
        public string GetLocalDataFolderForNewProject(IProjectPackageImport projectPackageImport, IServer server, string projectName)
        {
            return Path.Combine(server.LocalDataFolder, projectName);
        }

        public OverwriteFileEventResult ShouldOverwriteTargetLanguageFile(IProjectPackageImport projectPackageImport, IProject project, ILocalizableFile localizableTargetFile)
        {
            // Only the file name part of the local path goes into the question, not its directory.
            return InvokeAskYesNoYesToAllNoToAllCancelQuestion(string.Format(StringResources.ProjectPackageImportEvents_ShouldOverwriteTargetLanguageFile, Path.GetFileName(localizableTargetFile.LocalFilePath)));
        }

        public OverwriteFileEventResult ShouldOverwriteAuxiliaryFile(IProjectPackageImport projectPackageImport, IProject project, ITranslatableFile translatableTargetFile, IAuxiliaryFile auxiliaryFile)
        {
            return InvokeAskYesNoYesToAllNoToAllCancelQuestion(string.Format(StringResources.ProjectPackageImportEvents_ShouldOverwriteAuxiliaryFile, Path.GetFileName(auxiliaryFile.LocalFilePath)));
        }

        public bool ShouldImportPackageAgain(IProjectPackageImport projectPackageImport)
        {
            // Project and return package imports share this same question text.
            return InvokeAskYesNoQuestion(StringResources.PackageImportEvents_ImportPackageAgain);
        }

        #endregion

        #region IReturnPackageImportEvents Members

        public OverwriteFileEventResult ShouldOverwriteTargetLanguageFile(IReturnPackageImport returnPackageImport, IProject project, ILocalizableFile localizableTargetFile)
        {
            return InvokeAskYesNoYesToAllNoToAllCancelQuestion(string.Format(StringResources.ReturnPackageImportEvents_ShouldOverwriteTargetLanguageFile, Path.GetFileName(localizableTargetFile.LocalFilePath)));
        }

        public OverwriteFileEventResult ShouldOverwriteAuxiliaryFile(IReturnPackageImport returnPackageImport, IProject project, ITranslatableFile translatableTargetFile, IAuxiliaryFile auxiliaryFile)
        {
            return InvokeAskYesNoYesToAllNoToAllCancelQuestion(string.Format(StringResources.ReturnPackageImportEvents_ShouldOverwriteAuxiliaryFile, Path.GetFileName(translatableTargetFile.LocalFilePath)));
        }

        public bool ShouldImportPackageAgain(IReturnPackageImport returnPackageImport)
        {
            return InvokeAskYesNoQuestion(StringResources.PackageImportEvents_ImportPackageAgain);
        }

        #endregion

        private OverwriteFileEventResult InvokeAskYesNoYesToAllNoToAllCancelQuestion(string question)
        {
            // Invoke runs the dialog on the thread that owns the main form and waits for it, so
            // the import cannot go on until the user has answered.
            return (OverwriteFileEventResult) AppUtil.MainForm.Invoke(new AskQuestionDelegate(AskYesNoYesToAllNoToAllCancelQuestion), new object[] {question});
        }

        private OverwriteFileEventResult AskYesNoYesToAllNoToAllCancelQuestion(string question)
        {
            // The using block disposes the dialog once SelectedButton has been read.
            using (QuestionDialog dialog = new QuestionDialog())
            {
                dialog.Question = question;
                // The dialog offers no don't-ask-again box; the yes-to-all and no-to-all buttons
                // are passed back to the import as results instead.
                dialog.ShowDontAskAgain = false;
                dialog.ButtonPanel.Buttons = Buttons.YesYesToAllNoNoToAllCancel;

                dialog.ShowDialog(AppUtil.DefaultOwnerForm);

                switch (dialog.SelectedButton)
                {
                    case Buttons.No:
                        return OverwriteFileEventResult.No;
                    case Buttons.NoToAll:
                        return OverwriteFileEventResult.NoToAll;
                    case Buttons.Yes:
                        return OverwriteFileEventResult.Yes;
                    case Buttons.YesToAll:
                        return OverwriteFileEventResult.YesToAll;
                    case Buttons.Cancel:
                    // Any button not listed above maps to Cancel, as Cancel itself does.
                    default:
                        return OverwriteFileEventResult.Cancel;
                }
            }
        }

        private bool InvokeAskYesNoQuestion(string question)
        {
            return (bool) AppUtil.MainForm.Invoke(new AskYesNoQuestionDelegate(AskYesNoQuestion), new object[] {question});
        }

        private bool AskYesNoQuestion(string question)
        {
            // Only an explicit Yes gives true; any other dialog result, such as No, gives false.
            return (MessageHelper.AskYesNoQuestion(AppUtil.MainForm, question) == DialogResult.Yes);
        }
    }
}
