/*
 * Shows an error dialog for an exception and message on the UI thread. ShowError checks whether
 * the caller is off the thread of the active form, or of the main form when no form is active. If
 * it is, the call is rerun there through Invoke. ShowErrorImpl then builds the modal ErrorDialog
 * and shows it owned by the given window.
 */
using System;
using System.Runtime.Remoting;
using System.Windows.Forms;
using Garletor.Desktop.Common;

namespace Garletor.Desktop.Studio.Common
{
    public class ClientErrorDisplay : IErrorDisplay
    {
        delegate void ShowErrorDelegate(IWin32Window owner, Exception ex, string message);

        public void ShowError(IWin32Window owner, Exception ex, string message)
        {
            Form activeForm = Form.ActiveForm != null ? Form.ActiveForm : AppUtil.MainForm;
            // If neither form exists, nothing is marshalled and the dialog is shown on the calling
            // thread.
            if (activeForm != null && activeForm.InvokeRequired)
            {
                activeForm.Invoke(new ShowErrorDelegate(ShowErrorImpl), owner, ex, message);
                return;
            }

            ShowErrorImpl(owner, ex, message);
        }

        private void ShowErrorImpl(IWin32Window owner, Exception ex, string message)
        {
            using (ErrorDialog dialog = new ErrorDialog())
            {
                dialog.Exception = ex;
                dialog.Message = message;
                try
                {
                    dialog.ShowDialog(owner);
                }
                catch (ObjectDisposedException)
                {
                    //The parent window has been disposed, e.g. a Window has been opened using WindowManagerService,
                    //and then the call to ShowDialog using IDrarovexService or ISimpleDesktopService
                    dialog.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Takes its text from AppUtil.GetFriendlyExceptionString, then follows the same thread
        /// check as the three-argument overload.
        /// </summary>
        public void ShowError(IWin32Window owner, Exception ex)
        {
            ShowError(owner, ex, AppUtil.GetFriendlyExceptionString(ex));
        }
    }
}
