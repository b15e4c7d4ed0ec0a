using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common.Packages
{
	/// <summary>
	/// Asks where the return package goes, and for its comment.
	/// </summary>
	public class CreateReturnPackageOptionsPage : WizardInteriorPage
	{
		private readonly TextBox _targetLocationTextBox = new TextBox();
		private readonly Button _browseButton = new Button();
		private readonly TextBox _commentTextBox = new TextBox();

		public CreateReturnPackageOptionsPage()
		{
			Title = StringResources.CreateReturnPackageOptionsPage_Title;
			SubTitle = StringResources.CreateReturnPackageWizard_CreateReturnPackageOptionsPage_SpecifyTargetLocation;
			Image = ImageResources.package_next;

			Label targetLabel = new Label();
			targetLabel.Text = StringResources.CreateReturnPackageOptionsPage_TargetLocation;
			targetLabel.Bounds = new Rectangle(12, 12, 440, 17);
			_targetLocationTextBox.Bounds = new Rectangle(12, 32, 360, 20);
			_targetLocationTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			_browseButton.Text = StringResources.Button_Browse;
			_browseButton.Bounds = new Rectangle(378, 31, 75, 23);
			_browseButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			_browseButton.Click += BrowseButton_Click;
			Label commentLabel = new Label();
			commentLabel.Text = StringResources.CreateReturnPackageOptionsPage_Comment;
			commentLabel.Bounds = new Rectangle(12, 64, 440, 17);
			_commentTextBox.Multiline = true;
			_commentTextBox.Bounds = new Rectangle(12, 84, 441, 100);
			_commentTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			_bodyPanel.Controls.AddRange(new Control[] { targetLabel, _targetLocationTextBox, _browseButton, commentLabel, _commentTextBox });
		}

		public CreateReturnPackageWizardData Data
		{
			// The page must be hosted by a CreateReturnPackageWizard, or this cast throws.
			get { return ((CreateReturnPackageWizard)Wizard).Data; }
		}

		public override void Init(bool back)
		{
			// Going back keeps the user's edits; only forward entry loads from Data.
			if (!back)
			{
				_targetLocationTextBox.Text = Data.TargetLocation;
				_commentTextBox.Text = Data.Comment;
			}
		}

		/// <summary>
		/// The target must be an absolute path in an existing folder, not an existing file unless
		/// the user agrees to replace it; files that haven't reached their target status are
		/// pointed out.
		/// </summary>
		public override bool ValidateNext()
		{
			string target = _targetLocationTextBox.Text.Trim();
			if (target.Length == 0)
				return Fail(StringResources.CreateReturnPackageWizard_CreateReturnPackageOptionsPage_SpecifyTargetLocation);
			try
			{
				if (!Path.IsPathRooted(target))
					return Fail(StringResources.CreateReturnPackageWizard_CreateReturnPackageOptionsPage_AbsoluteTargetLocationRequired);
				// The extension is compared case-insensitively and appended when missing. A path
				// ending in \Out\job gets the extension added; one that already ends with it is
				// kept.
				if (!target.EndsWith(FileTypes.ReturnPackageFileExtension, StringComparison.OrdinalIgnoreCase))
					target += FileTypes.ReturnPackageFileExtension;
				// The folder must already exist; this page never creates it.
				string folder = Path.GetDirectoryName(target);
				if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
					return Fail(StringResources.CreateReturnPackageWizard_CreateReturnPackageOptionsPage_InvalidTargetLocation);
			}
			catch (Exception ex)
			{
				// Path errors, such as illegal characters, are shown with the exception text.
				return Fail(StringResources.CreateReturnPackageWizard_CreateReturnPackageOptionsPage_InvalidTargetLocationWithError + " " + ex.Message);
			}
			// Answering No keeps the user on the page without an error.
			if (File.Exists(target) && MessageHelper.AskYesNoQuestion(this, StringResources.CreateReturnPackageWizard_CreateReturnPackageOptionsPage_TargetLocationAlreadyExists) != DialogResult.Yes)
				return false;
			// Asked at most once. Files lacking either status are skipped.
			foreach (ILocalizableFile file in Data.LocalizableFiles)
			{
				if (file.TargetFileStatus != null && file.Status != null && file.Status.Guid != file.TargetFileStatus.Guid)
				{
					if (MessageHelper.AskYesNoQuestion(this, StringResources.CreateReturnPackageOptionsPage_NotAllFilesReachedTargetStatus) != DialogResult.Yes)
						return false;
					break;
				}
			}
			// Stored with the extension added, so it can differ from the text box.
			Data.TargetLocation = target;
			Data.Comment = _commentTextBox.Text;
			return true;
		}

		private bool Fail(string message)
		{
			MessageHelper.ShowError(this, message);
			return false;
		}

		private void BrowseButton_Click(object sender, EventArgs e)
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Title = StringResources.CreateReturnPackageWizard_CreateReturnPackageOptionsPage_SaveAsDialogTitle;
				dialog.Filter = FileTypes.ReturnPackageFileFilter;
				dialog.FileName = _targetLocationTextBox.Text;
				// No prompt here, because ValidateNext asks about replacing an existing file.
				dialog.OverwritePrompt = false;
				if (dialog.ShowDialog(this) == DialogResult.OK)
					_targetLocationTextBox.Text = dialog.FileName;
			}
		}
	}
}
