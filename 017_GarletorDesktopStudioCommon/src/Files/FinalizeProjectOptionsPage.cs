using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Desktop.Common;

namespace Garletor.Desktop.Studio.Common.Files
{
	/// <summary>
	/// The options of the finalize project wizard: which steps run (update the translation
	/// memory, back-convert the files, save the files to a folder), for which target languages,
	/// and where the files are saved.
	/// </summary>
	public class FinalizeProjectOptionsPage : WizardInteriorPage
	{
		private readonly CheckBox _updateTranslationMemoryCheckBox = new CheckBox();
		private readonly CheckBox _backConvertFilesCheckBox = new CheckBox();
		private readonly CheckBox _saveFilesCheckBox = new CheckBox();
		private readonly TextBox _locationTextBox = new TextBox();
		private readonly Button _browseButton = new Button();
		private readonly CheckedListBox _languagesList = new CheckedListBox();

		public FinalizeProjectOptionsPage()
		{
			Title = StringResources.FinalizeProjectOptionsPage_Title;
			SubTitle = StringResources.FinalizeProjectWizard_OptionsPage_SelectOption;
			Image = ImageResources.Finalize;

			_updateTranslationMemoryCheckBox.Text = StringResources.FinalizeProjectOptionsPage_UpdateTranslationMemory;
			_updateTranslationMemoryCheckBox.Bounds = new Rectangle(12, 8, 440, 20);
			_backConvertFilesCheckBox.Text = StringResources.FinalizeProjectOptionsPage_BackConvertFiles;
			_backConvertFilesCheckBox.Bounds = new Rectangle(12, 32, 440, 20);
			_saveFilesCheckBox.Text = StringResources.FinalizeProjectOptionsPage_SaveFiles;
			_saveFilesCheckBox.Bounds = new Rectangle(12, 56, 440, 20);
			// Only saving needs a location and languages, so these controls follow this box.
			_saveFilesCheckBox.CheckedChanged += delegate { UpdateControls(); };
			_locationTextBox.Bounds = new Rectangle(30, 80, 342, 20);
			_locationTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			_browseButton.Text = StringResources.Button_Browse;
			_browseButton.Bounds = new Rectangle(378, 79, 75, 23);
			_browseButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			_browseButton.Click += BrowseButton_Click;
			Label languagesLabel = new Label();
			languagesLabel.Text = StringResources.FinalizeProjectWizard_OptionsPage_SelectLanguage;
			languagesLabel.Bounds = new Rectangle(12, 110, 440, 17);
			_languagesList.CheckOnClick = true;
			_languagesList.Bounds = new Rectangle(12, 130, 441, 100);
			_languagesList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			_bodyPanel.Controls.AddRange(new Control[] { _updateTranslationMemoryCheckBox, _backConvertFilesCheckBox, _saveFilesCheckBox,
				_locationTextBox, _browseButton, languagesLabel, _languagesList });
		}

		public FinalizeProjectWizardData Data
		{
			// The page must be hosted by a FinalizeProjectWizard; any other wizard makes this cast
			// throw.
			get { return ((FinalizeProjectWizard)Wizard).Data; }
		}

		public override void Init(bool back)
		{
			// Coming back from a later page keeps the user's edits. Only entering forward reloads
			// from Data.
			if (back)
				return;
			_updateTranslationMemoryCheckBox.Checked = Data.UpdateTranslationMemory;
			_backConvertFilesCheckBox.Checked = Data.BackConvertFiles;
			_saveFilesCheckBox.Checked = Data.SaveFiles;
			// Kept non-null so the Trim in ValidateNext always has a string.
			_locationTextBox.Text = Data.SaveFilesLocation ?? "";
			_languagesList.Items.Clear();
			foreach (Language language in Data.Project.TargetLanguages)
				_languagesList.Items.Add(new LanguageItem(language), true);
			UpdateControls();
		}

		/// <summary>
		/// At least one step must be chosen; saving needs an empty (or new) folder and at least
		/// one language.
		/// </summary>
		public override bool ValidateNext()
		{
			if (!_updateTranslationMemoryCheckBox.Checked && !_backConvertFilesCheckBox.Checked && !_saveFilesCheckBox.Checked)
				return Fail(StringResources.FinalizeProjectWizard_OptionsPage_SelectOption);
			// Trimmed, and stored even when saving is off.
			string location = _locationTextBox.Text.Trim();
			if (_saveFilesCheckBox.Checked)
			{
				// Languages and a location are demanded only when saving.
				if (_languagesList.CheckedItems.Count == 0)
					return Fail(StringResources.FinalizeProjectWizard_OptionsPage_SelectLanguage);
				if (location.Length == 0)
					return Fail(StringResources.FinalizeProjectWizard_OptionsPage_EnterLocation);
				try
				{
					// A relative path or an existing file is rejected; a folder that doesn't exist
					// yet passes.
					if (!Path.IsPathRooted(location) || File.Exists(location))
						return Fail(StringResources.FinalizeProjectWizard_OptionsPage_LocationInvalid);
					// Subfolders count as entries too, so a folder holding only an empty subfolder
					// is refused.
					if (Directory.Exists(location) && Directory.GetFileSystemEntries(location).Length > 0)
						return Fail(StringResources.FinalizeProjectWizard_OptionsPage_LocationNotEmpty);
				}
				catch (Exception)
				{
					return Fail(StringResources.FinalizeProjectWizard_OptionsPage_LocationInvalid);
				}
			}
			// Checked languages are collected even while the list is disabled, because a disabled
			// list keeps its checks.
			List<int> lcids = new List<int>();
			foreach (LanguageItem item in _languagesList.CheckedItems)
				lcids.Add(item.Language.Lcid);
			// Data is written only after every check has passed, so a failed attempt leaves it
			// unchanged.
			Data.UpdateTranslationMemory = _updateTranslationMemoryCheckBox.Checked;
			Data.BackConvertFiles = _backConvertFilesCheckBox.Checked;
			Data.SaveFiles = _saveFilesCheckBox.Checked;
			Data.SaveFilesLocation = location;
			Data.TargetLanguages = lcids.ToArray();
			return true;
		}

		private bool Fail(string message)
		{
			MessageHelper.ShowError(this, message);
			return false;
		}

		private void UpdateControls()
		{
			_locationTextBox.Enabled = _browseButton.Enabled = _languagesList.Enabled = _saveFilesCheckBox.Checked;
		}

		private void BrowseButton_Click(object sender, EventArgs e)
		{
			string folder = Util.ShowFolderBrowserDialog(this, StringResources.FinalizeFilesDialog_SelectLocation, _locationTextBox.Text);
			// A null or empty result keeps the current text.
			if (!string.IsNullOrEmpty(folder))
				_locationTextBox.Text = folder;
		}

		private class LanguageItem
		{
			public readonly Language Language;

			public LanguageItem(Language language)
			{
				Language = language;
			}

			public override string ToString()
			{
				return Languages.GetDisplayName(Language.Lcid);
			}
		}
	}
}
