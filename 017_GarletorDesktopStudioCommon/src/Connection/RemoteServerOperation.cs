/*
 * Runs a server call supplied by a subclass and repeats it until it completes or fails with
 * something other than a connection error. When Execute throws ServerConnectionException, the
 * failure dialog is shown on the main form's thread through Invoke, so Run can be called from a
 * worker thread. If the user chooses to work offline, the failing server is logged out and then
 * logged back in with the default offline credential, and Execute runs again. Any other exception
 * goes to AppUtil.HandleException and ends the loop.
 */
using System;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common.Connection
{
    /// <summary>
    /// Base class for server operations which can throw, and inform the user
    /// about the failure.
    /// </summary>
    public abstract class RemoteServerOperation
    {
        private IRemoteServer _server;

        /// <summary>
        /// Delegate type that matches ShowRemoteServerOperationFailedDialog, so that method can be
        /// passed through Control.Invoke.
        /// </summary>
        private delegate RemoteServerOperationFailedDialogResult ShowRemoteServerOperationFailedDialogDelegate(ServerConnectionException scex);

        /// <summary>
        /// Constructs a <see cref="RemoteServerOperation"/>.
        /// </summary>
        /// <param name="server"></param>
        public RemoteServerOperation(IRemoteServer server)
        {
            _server = server;
        }

        /// <summary>
        /// Runs the server operation.
        /// </summary>
        public void Run()
        {
            bool done = false;
            // The loop ends only when Execute returns or a non-connection exception has been
            // handled. Any dialog answer other than WorkOffline loops again, so the user can retry
            // as often as they like.
            while (!done)
            {
                try
                {
                    Execute();
                    done = true;
                }
                catch (ServerConnectionException scex)
                {
                    RemoteServerOperationFailedDialogResult result = InvokeShowRemoteServerOperationFailedDialog(scex);
                    if (result == RemoteServerOperationFailedDialogResult.WorkOffline)
                    {
                        // logout and offline
                        if (scex.Server.IsLoggedIn)
                        {
                            // Logout errors are swallowed so the offline login below is still
                            // attempted on a server whose connection is already broken.
                            try
                            {
                                scex.Server.Logout();
                            }
                            catch (Exception)
                            {
                            }
                        }
                        // Once the server is offline, the loop calls Execute again against the
                        // offline session.
                        scex.Server.Login(Credential.DefaultOfflineCredential);
                    }
                }
                catch (Exception ex)
                {
                    AppUtil.HandleException(ex);
                    done = true;
                }
            }
        }

        private RemoteServerOperationFailedDialogResult InvokeShowRemoteServerOperationFailedDialog(ServerConnectionException scex)
        {
            // Control.Invoke blocks the calling thread until the dialog closes on the UI thread,
            // then returns the boxed result, which is cast back here.
            return (RemoteServerOperationFailedDialogResult) AppUtil.MainForm.Invoke(new ShowRemoteServerOperationFailedDialogDelegate(ShowRemoteServerOperationFailedDialog), new object[] {scex});
        }

        private RemoteServerOperationFailedDialogResult ShowRemoteServerOperationFailedDialog(ServerConnectionException scex)
        {
            using (RemoteServerOperationFailedDialog dlg = new RemoteServerOperationFailedDialog())
            {
                dlg.ErrorMessage = AppUtil.GetFriendlyExceptionString(scex);
                dlg.ShowDialog();
                // If the dialog is closed without pressing either button, Result keeps the enum's
                // default value, and Run treats that like any answer other than WorkOffline.
                return dlg.Result;
            }
        }

        /// <summary>
        /// Executes the server-operation.
        /// </summary>
        /// <exception cref="ServerConnectionException">
        /// A server exception has occurred.
        /// </exception>
        /// <exception cref="Exception">
        /// A general exception occurred.
        /// </exception>
        protected abstract void Execute();
    }
}
