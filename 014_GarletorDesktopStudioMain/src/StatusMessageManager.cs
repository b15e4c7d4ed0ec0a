using System;
using System.Windows.Forms;

namespace Garletor.Desktop.Studio.Main
{
	/// <summary>
	/// Shows a temporary message over a permanent one. Clearing or expiring the temporary message
	/// brings the permanent one back.
	/// </summary>
	public class StatusMessageManager
	{
		// The (status) label whose text will be managed by this class.
		private ToolStripLabel _messageLabel;

		// The permanent message.
		private string _permanentMessage = "";

		// The timer used for making a temporary message permanent.
		private System.Windows.Forms.Timer _resetTimer;

		// Flag indicating whether a temporary message is currently showing.
		private bool _temporaryMessageIsShowing = false;

		// The temporary message.
		private string _temporaryMessage = "";

		public StatusMessageManager(ToolStripLabel messageLabel)
		{
			_messageLabel = messageLabel;
		}

		public void SetMessage(string message, bool isTemporary, TimeSpan timeSpan)
		{
			if (isTemporary)
			{
				_temporaryMessage = message;
				_messageLabel.Text = _temporaryMessage;
				_temporaryMessageIsShowing = true;

				// A zero span keeps the message until ResetMessage(true). Any other span must be
				// at least 1 ms, because the truncated Interval has to be positive.
				if (timeSpan != TimeSpan.Zero)
				{
					// The old timer is stopped so its tick cannot clear this newer message early.
					if (_resetTimer != null) _resetTimer.Stop();
					_resetTimer = new System.Windows.Forms.Timer();
					_resetTimer.Interval = (int)timeSpan.TotalMilliseconds;
					_resetTimer.Tick += new EventHandler(_resetTimer_Tick);
					_resetTimer.Start();
				}
			}
			else
			{
				_permanentMessage = message;
				// The new permanent text is stored while a temporary message shows, and appears
				// once that message goes.
				if (!_temporaryMessageIsShowing) _messageLabel.Text = _permanentMessage;
			}
		}

		public void ResetMessage(bool isTemporary)
		{
			if (isTemporary)
			{
				_temporaryMessage = "";
				_temporaryMessageIsShowing = false;
				_messageLabel.Text = _permanentMessage;
			}
			else
			{
				_permanentMessage = "";
				if (!_temporaryMessageIsShowing) _messageLabel.Text = "";
			}
		}

		private void _resetTimer_Tick(object sender, EventArgs e)
		{
			_resetTimer.Stop();
			if (_temporaryMessageIsShowing)
			{
				_temporaryMessage = "";
				_temporaryMessageIsShowing = false;
				_messageLabel.Text = _permanentMessage;
			}
		}
	}
}
