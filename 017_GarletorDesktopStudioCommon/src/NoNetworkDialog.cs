using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// Tells the user that no network is available: Retry checks again, Cancel works offline.
	/// </summary>
	public class NoNetworkDialog : Form
	{
		public NoNetworkDialog()
		{
			Text = StringResources.NoNetworkDialog_Title;
			Icon = AppUtil.ApplicationIcon;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(380, 110);

			Label message = new Label();
			message.Text = StringResources.NoNetworkDialog_Message;
			message.Bounds = new Rectangle(12, 12, 356, 50);

			Button retry = new Button();
			retry.Text = StringResources.NoNetworkDialog_Retry;
			// ShowDialog returns Retry, and the caller decides whether to check again.
			retry.DialogResult = DialogResult.Retry;
			retry.Bounds = new Rectangle(212, 74, 75, 23);

			Button cancel = new Button();
			cancel.Text = StringResources.NoNetworkDialog_WorkOffline;
			cancel.DialogResult = DialogResult.Cancel;
			cancel.Bounds = new Rectangle(293, 74, 75, 23);

			Controls.AddRange(new Control[] { message, retry, cancel });
			// Enter means Retry. Esc, or closing the window, gives Cancel, which means working
			// offline.
			AcceptButton = retry;
			CancelButton = cancel;
		}
	}
}
