/*
 * Modal dialog that collects a status name, description and reviewed flag; OK and Cancel close it
 * with the matching DialogResult, and both the Help button and the F1 help request open the same
 * help topic.
 */
using System;
using System.Windows.Forms;

using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;

namespace Garletor.Desktop.Studio.NewProjectWizard.dialogs {
	/// <summary>
	/// A dialog to add a status on bilingual review.
	/// </summary>
	public partial class AddStatus : Form
	{
		public AddStatus()
		{
			InitializeComponent();
		}

		public string StatusName {
			// Trimmed, so input made only of spaces comes back empty.
			get { return _textBoxStatus.Text.Trim(); }
		}
		public string StatusDesc {
			get { return _textBoxDesc.Text.Trim(); }
		}
		public bool IsReviewed {
			get { return _checkBoxReviewed.Checked; }
		}

		private void ShowHelp() {
			Garletor.Desktop.Common.Help.ShowHelp(this, Garletor.Desktop.Studio.Common.Help.HIDD_ADDING_STATUS);
		}

		private void AddStatus_HelpRequested(object sender, HelpEventArgs hlpevent) {
			ShowHelp();
			// Marking it handled stops the help request from also reaching parent controls.
			hlpevent.Handled = true;
		}

		private void _buttonHelp_Click(object sender, EventArgs e) {
			ShowHelp();
		}
	}
}
