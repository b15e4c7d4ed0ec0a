using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// Lets the user check termbases of the application's termbase servers to add to a project;
	/// termbases the project has already are not offered.
	/// </summary>
	public class SelectTermbaseDialog : Form
	{
		/// <summary>
		/// May be null, in which case no termbase is filtered out.
		/// </summary>
		private readonly IProject _project;
		private readonly CheckedListBox _termbasesList = new CheckedListBox();
		private readonly Label _messageLabel = new Label();
		private readonly List<ITermbase> _selectedTermbases = new List<ITermbase>();

		public SelectTermbaseDialog(IProject project)
		{
			_project = project;
			Text = StringResources.SelectTermbaseDialog_Title;
			Icon = AppUtil.ApplicationIcon;
			ShowInTaskbar = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(420, 320);

			_messageLabel.Dock = DockStyle.Top;
			_messageLabel.Height = 24;
			_messageLabel.Visible = false;
			_termbasesList.Dock = DockStyle.Fill;
			_termbasesList.CheckOnClick = true;
			_termbasesList.DisplayMember = "Name";

			ButtonPanel buttonPanel = new ButtonPanel();
			buttonPanel.Buttons = Buttons.OK | Buttons.Cancel;
			buttonPanel.Dock = DockStyle.Bottom;
			buttonPanel.Height = 39;
			buttonPanel.ButtonClicked += ButtonPanel_ButtonClicked;

			Controls.Add(_termbasesList);
			Controls.Add(_messageLabel);
			Controls.Add(buttonPanel);
		}

		/// <summary>The termbases checked when the dialog was closed with OK.</summary>
		public ITermbase[] SelectedTermbases
		{
			get { return _selectedTermbases.ToArray(); }
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The wait cursor covers the server queries; the finally block restores it even on
			// failure.
			Cursor = Cursors.WaitCursor;
			try
			{
				// The first exception stops the loop. Termbases already added stay, and later
				// servers are not queried.
				foreach (ITermbaseServer server in ServerManager.Application.TermbaseServers)
				{
					foreach (ITermbase termbase in server.Termbases)
					{
						if (!IsInProject(termbase))
							_termbasesList.Items.Add(termbase);
					}
				}
			}
			catch (LogonCanceledException)
			{
				ShowMessage(StringResources.SelectTermbasesDialog_LogonCanceled);
			}
			catch (Exception ex)
			{
				Logging.DefaultLog.Error("Failed to retrieve the termbases", ex);
				ShowMessage(StringResources.SelectTermbasesDialog_FailedToRetrieveTermbases + " " + ex.Message);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
			// The "none available" text never replaces an error message already shown.
			if (_termbasesList.Items.Count == 0 && !_messageLabel.Visible)
				ShowMessage(StringResources.SelectTermbaseDialog_NoTermbasesAvailable);
		}

		private bool IsInProject(ITermbase termbase)
		{
			if (_project == null)
				return false;
			foreach (ITermbase existing in _project.Termbases)
			{
				// Matched by termbase name and server name with case-sensitive string comparison.
				// A termbase without a server never matches, so it is offered.
				if (existing.Name == termbase.Name && existing.Server != null && termbase.Server != null && existing.Server.Name == termbase.Server.Name)
					return true;
			}
			return false;
		}

		private void ShowMessage(string message)
		{
			_messageLabel.Text = message;
			_messageLabel.Visible = true;
		}

		private void ButtonPanel_ButtonClicked(Button sender, Buttons buttonType)
		{
			// Cleared on every button, so Cancel leaves SelectedTermbases empty.
			_selectedTermbases.Clear();
			if (buttonType != Buttons.OK)
				return;
			foreach (object item in _termbasesList.CheckedItems)
				_selectedTermbases.Add((ITermbase)item);
		}
	}
}
