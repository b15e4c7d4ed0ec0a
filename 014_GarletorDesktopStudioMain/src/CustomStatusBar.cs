/*
 * Shows a status bar with three panels: a message panel that springs to fill the free width, a
 * logged-on-user panel and an online/offline panel. Messages come in two layers: a permanent
 * message that shows whenever no temporary one is up, and a temporary message that covers it. The
 * temporary message stays until ResetMessage(true) is called or, when a nonzero TimeSpan is given,
 * until a timer tick puts the permanent text back. Online is passed through to the inner panel,
 * which swaps its icon and localized text. OnDrawItem lets each drawn panel paint itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Common;

namespace Garletor.Desktop.Studio.Main
{
	public class CustomStatusBar : StatusBar
	{
		public CustomStatusBar()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region Public properties
		public bool Online
		{
			get
			{
				return _onlineStatusBarPanel.Online;
			}
			set
			{
				_onlineStatusBarPanel.Online = value;
				// Repaints the bar and its children so the panel's new icon and text appear at
				// once.
				Invalidate(true);
			}
		}

        public string Username
        {
            get
            {
                return _loggedOnUserStatusBarPanel.Username;
            }
            set
            {}
        }
		#endregion

		#region Public methods
		/// <summary>
		/// A temporary message replaces the panel text at once and sets the flag. A permanent
		/// message is only stored while a temporary one is showing. TimeSpan.Zero means the
		/// temporary message stays until ResetMessage(true). For example, passing 2 seconds gives a
		/// 2000 ms interval.
		/// </summary>
		public void SetMessage(string message, bool isTemporary, TimeSpan timeSpan)
		{
			if (isTemporary)
			{
				_temporaryMessage = message;
				_messagePanel.Text = _temporaryMessage;
				_temporaryMessageIsShowing = true;
				
				if (timeSpan != TimeSpan.Zero)
				{
					if (_resetTimer != null)
					{
						// Stopping the previous timer keeps it from firing later and clearing this
						// newer message early.
						_resetTimer.Stop();
					}
					
					_resetTimer = new Timer();
					// The int cast drops fractional milliseconds, so 1.7 ms becomes 1.
					_resetTimer.Interval = (int)timeSpan.TotalMilliseconds;
					_resetTimer.Tick += new EventHandler(_resetTimer_Tick);
					_resetTimer.Start();
				}
			}
			else
			{
				_permanentMessage = message;
				
				if (!_temporaryMessageIsShowing)
				{
					_messagePanel.Text = _permanentMessage;
				}
			}
		}

		/// <summary>
		/// Clearing the temporary layer always falls back to the stored permanent text. Clearing
		/// the permanent layer blanks the panel only when no temporary message covers it, so a
		/// showing temporary text stays until it is reset itself.
		/// </summary>
		public void ResetMessage(bool isTemporary)
		{
			if (isTemporary)
			{
				_temporaryMessage = "";
				_temporaryMessageIsShowing = false;
				
				_messagePanel.Text = _permanentMessage;
			}
			else
			{
				_permanentMessage = "";
				
				if (!_temporaryMessageIsShowing)
				{
					_messagePanel.Text = "";
				}
			}
		}

		private void _resetTimer_Tick(object sender, EventArgs e)
		{
			// Stopping first makes the timer fire once. The flag check leaves the panel alone if
			// ResetMessage(true) already restored it.
			_resetTimer.Stop();
			
			// Clearing the flag here lets a later permanent message show once the timer fires.
			if (_temporaryMessageIsShowing)
			{
				_temporaryMessage = "";
				_temporaryMessageIsShowing = false;
				_messagePanel.Text = _permanentMessage;
			}
		}		
		#endregion

		#region Overriden methods
		protected override void OnDrawItem(StatusBarDrawItemEventArgs e)
		{
			base.OnDrawItem(e);
			
			// The cast throws InvalidCastException if a panel not derived from FlatStatusBarPanel
			// is ever added to Panels.
			FlatStatusBarPanel panel = (FlatStatusBarPanel)e.Panel;
			panel.Draw(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			
			Cursor = Cursors.Default;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}
		#endregion
		
		#region Private methods
		/// <summary>
		/// Panels are added in display order: message, user, then online. ShowPanels must be true,
		/// or the bar shows its plain Text instead of the panels.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();

			_messagePanel = new FlatStatusBarPanel();
			_messagePanel.Alignment = HorizontalAlignment.Left;
			_messagePanel.AutoSize = StatusBarPanelAutoSize.Spring;
			Panels.Add(_messagePanel);

			_loggedOnUserStatusBarPanel = new LoggedOnUserStatusBarPanel();
			_onlineStatusBarPanel = new OnlineStatusBarPanel();
			Panels.Add(_loggedOnUserStatusBarPanel);
			Panels.Add(_onlineStatusBarPanel);
			ShowPanels = true;
		}
		#endregion

		#region Inner classes
		/// <summary>
		/// Has a fixed 120-pixel width. The constructor assigns Online = true so the setter loads
		/// the online icon and text; the field default alone sets neither.
		/// </summary>
		private class OnlineStatusBarPanel : FlatStatusBarPanel
		{
			public OnlineStatusBarPanel() 
			{
				_onlineIcon = ResourceHelper.GetIcon(typeof(OnlineStatusBarPanel), "OnlineMode.Icon");
				_offlineIcon = ResourceHelper.GetIcon(typeof(OnlineStatusBarPanel), "OfflineMode.Icon");
				this.AutoSize = StatusBarPanelAutoSize.None;
				this.Width = 120;
				Online = true;
			}

      public bool Online
      {
        get
        {
          return _online;
        }
        set
        {
          _online = value;
          Icon = _online ? _onlineIcon : _offlineIcon;
          // The text is looked up under CustomStatusBar's resources, while the icons are looked up
          // under this panel's type.
          Text = _online ? ResourceHelper.GetString(typeof(CustomStatusBar), "CustomStatusBar.WorkingOnline") : ResourceHelper.GetString(typeof(CustomStatusBar), "CustomStatusBar.WorkingOffline");
        }
      }

      private Icon _onlineIcon;
      private Icon _offlineIcon;
      private bool _online = true;
		}

	    private class LoggedOnUserStatusBarPanel : FlatStatusBarPanel
        {
            public LoggedOnUserStatusBarPanel()
            {
            	Icon = ResourceHelper.GetIcon("LoggedOnUser.Icon");
                // The width follows the contents, so the username length sizes the panel.
                AutoSize = StatusBarPanelAutoSize.Contents;
            }

            public string Username
            {
                get
                {
                    return _username;
                }
                set
                {
                    _username = value;
                	Text =_username;
                }
            }

            private string _username;
        }
		#endregion

		#region Private members
	    private FlatStatusBarPanel _messagePanel;
        private LoggedOnUserStatusBarPanel _loggedOnUserStatusBarPanel;
        private OnlineStatusBarPanel _onlineStatusBarPanel;
		/// <summary>
		/// Both strings start empty, so ResetMessage(true) before any permanent message leaves the
		/// panel blank.
		/// </summary>
		private string _permanentMessage = "";
		private string _temporaryMessage = "";	
		private bool _temporaryMessageIsShowing = false;
		/// <summary>
		/// This is the Windows Forms timer, so Tick runs on the UI thread and may set the panel
		/// text directly.
		/// </summary>
		private Timer _resetTimer;
		private System.ComponentModel.Container components = null;
		#endregion
	}
}
