using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common.Packages;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// Calculates the translation progress of translatable files: in FileSelection mode the user
	/// first picks the files, then sets their status; finishing starts one calculate translation
	/// progress task per project, shown in the status bar.
	/// </summary>
	public class CalculateTranslationProgressWizard : Wizard, IProjectFileSelectionPageProvider
	{
		private readonly CalculateTranslationProgressWizardData _data = new CalculateTranslationProgressWizardData();
		private readonly ProjectFileSelectionPage _fileSelectionPage;
		private readonly CalculateTranslationProgressStatusUpdatePage _statusUpdatePage;
		private CreateProjectPackageWizardMode _mode = CreateProjectPackageWizardMode.Project;

		public CalculateTranslationProgressWizard()
		{
			Icon = AppUtil.ApplicationIcon;
			Text = StringResources.CalculateTranslationProgressWizard_Title;

			_fileSelectionPage = new ProjectFileSelectionPage();
			_fileSelectionPage.Title = StringResources.CalculateTranslationProgressWizard_FileSelectionPage_Title;
			_fileSelectionPage.SubTitle = StringResources.CalculateTranslationProgressWizard_FileSelectionPage_SubTitle;
			_fileSelectionPage.DescriptionMessage = StringResources.CalculateTranslationProgressWizard_FileSelectionPage_DescriptionMessage;
			_fileSelectionPage.Wizard = this;
			_fileSelectionPage.FilesProvider = this;

			_statusUpdatePage = new CalculateTranslationProgressStatusUpdatePage();
			_statusUpdatePage.Wizard = this;
			_fileSelectionPage.NextPage = _statusUpdatePage;

			StartPage = _statusUpdatePage;
			Next += CalculateTranslationProgressWizard_Next;
		}

		public CalculateTranslationProgressWizardData Data
		{
			get { return _data; }
		}

		/// <summary>
		/// FileSelection lets the user pick among the files first; Project takes all of them.
		/// </summary>
		public CreateProjectPackageWizardMode Mode
		{
			get { return _mode; }
			set
			{
				_mode = value;
				StartPage = _mode == CreateProjectPackageWizardMode.FileSelection ? (WizardPage)_fileSelectionPage : _statusUpdatePage;
			}
		}

		public IProject Project
		{
			get { return _data.Project; }
			set { _data.Project = value; }
		}

		public bool CreateReport
		{
			get { return _data.CreateReport; }
			set { _data.CreateReport = value; }
		}

		public ITranslatableFile[] TranslatableFiles
		{
			get { return _data.TranslatableFiles; }
			set { _data.TranslatableFiles = value; }
		}

		/// <summary>
		/// False, after telling the user, when there is no file to calculate.
		/// </summary>
		public bool CheckFiles()
		{
			if (_data.TranslatableFiles == null || _data.TranslatableFiles.Length == 0)
			{
				MessageHelper.ShowInformation(AppUtil.DefaultOwnerForm, StringResources.CalculateTranslationProgressWizard_NoFiles);
				return false;
			}
			return true;
		}

		public IProjectFile[] GetProjectFiles()
		{
			return _data.TranslatableFiles;
		}

		private void CalculateTranslationProgressWizard_Next(WizardPage page)
		{
			if (page != _fileSelectionPage)
				return;
			List<ITranslatableFile> files = new List<ITranslatableFile>();
			foreach (IProjectFile file in _fileSelectionPage.SelectedFiles)
			{
				if (file is ITranslatableFile)
					files.Add((ITranslatableFile)file);
			}
			_data.TranslatableFiles = files.ToArray();
		}

		/// <summary>
		/// Finishing starts the tasks, each shown in the status bar while it runs.
		/// </summary>
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			if (DialogResult != DialogResult.OK)
				return;
			try
			{
				foreach (IAutomaticTask task in _data.CreateCalculateTranslationProgressTasks())
				{
					new CalculateStatusBarMinimizable(task).Start();
				}
			}
			catch (Exception ex)
			{
				AppUtil.HandleException(AppUtil.DefaultOwnerForm, ex);
			}
		}
	}
}
