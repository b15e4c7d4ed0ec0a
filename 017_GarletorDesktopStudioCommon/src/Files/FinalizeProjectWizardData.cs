/*
 * Holds the finalize-wizard choices and turns them into automatic tasks. CreateTasks gathers the
 * bilingual files for the chosen target languages. It then adds up to three tasks in a fixed
 * order: translation-memory update, finalize and project delivery. The delivery task carries an
 * options object whose overwrite callback asks the user on the UI thread.
 */
using System.Collections.Generic;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Garletor.ProjectApi.AutomaticTasks;

namespace Garletor.Desktop.Studio.Common.Files
{
	public class FinalizeProjectWizardData
	{
		public FinalizeProjectWizardData()
		{
		}


		private IProject _project;
		public IProject Project
		{
			get { return _project; }
			set { _project = value; }
		}

		private int[] _targetLanguages;
		public int[] TargetLanguages
		{
			get { return _targetLanguages; }
			set { _targetLanguages = value; }
		}

		/// <summary>
		/// Updating the translation memory and back-converting files are on by default. Saving
		/// files is off.
		/// </summary>
		private bool _updateTranslationMemory = true;
		public bool UpdateTranslationMemory
		{
			get { return _updateTranslationMemory; }
			set { _updateTranslationMemory = value; }
		}

		private bool _backConvertFiles = true;
		public bool BackConvertFiles
		{
			get { return _backConvertFiles; }
			set { _backConvertFiles = value; }
		}

		private bool _saveFiles;
		public bool SaveFiles
		{
			get { return _saveFiles; }
			set { _saveFiles = value; }
		}

		private string _saveFilesLocation;
		public string SaveFilesLocation
		{
			get { return _saveFilesLocation; }
			set { _saveFilesLocation = value; }
		}

		/// <summary>
		/// Example: with both defaults on and SaveFiles off, this yields two tasks, UpdateTM then
		/// Finalize, each over the same bilingual file list. With all three options off, the array
		/// is empty.
		/// </summary>
		public IAutomaticTask[] CreateTasks()
		{
			List<IAutomaticTask> tasks = new List<IAutomaticTask>();

			// This runs even when no task needs the list, so TargetLanguages must be set before
			// calling.
			ITranslatableFile[] bilingualTranslatableFiles = GetBilingualTranslatableFiles();

			if (UpdateTranslationMemory)
			{
				IComplexTaskTemplate updateTranslationMemoryTaskTemplate = ComplexTaskTemplates.GetComplexTaskTemplate(Project.Workflow, "UpdateTM");
				tasks.Add(Project.CreateNewAutomaticTask(updateTranslationMemoryTaskTemplate, bilingualTranslatableFiles));
			}

			if (BackConvertFiles)
			{
				IComplexTaskTemplate finalizeTaskTemplate = ComplexTaskTemplates.GetComplexTaskTemplate(Project.Workflow, "Finalize");
				tasks.Add(Project.CreateNewAutomaticTask(finalizeTaskTemplate, bilingualTranslatableFiles));
			}

			if (SaveFiles)
			{
				IComplexTaskTemplate deliverProjectTaskTemplate = ComplexTaskTemplates.GetComplexTaskTemplate(Project.Workflow, "DeliverProject");
				// Delivery gets an empty file list. Its target languages and location come from
				// the options parameter instead.
				IAutomaticTask deliverProjectTask = Project.CreateNewAutomaticTask(deliverProjectTaskTemplate, new ITranslatableFile[] {});

				DeliverProjectOptions options = new DeliverProjectOptions();
				options.TargetLanguages = TargetLanguages;
				options.TargetLocation = SaveFilesLocation;
				options.OverwriteFile += new DeliverProjectOptions.OverwriteFileDelegate(options_OverwriteFile);
				deliverProjectTask.AddParameter("DeliverProjectOptions", options);

				tasks.Add(deliverProjectTask);
			}

			return tasks.ToArray();
		}

		private void options_OverwriteFile(ILocalizableFile localizableFile, string targetFilePath, out OverwriteFileEventResult result)
		{
			// The question text inserts the target file path into a localized format string.
			result = InvokeAskYesNoYesToAllNoToAllCancelQuestion(string.Format(Garletor.Desktop.Studio.Common.StringResources.FinalizeProjectWizardData_OverwriteFile, targetFilePath));
		}

		private delegate OverwriteFileEventResult AskQuestionDelegate(string question);

		private OverwriteFileEventResult InvokeAskYesNoYesToAllNoToAllCancelQuestion(string question)
		{
			// Control.Invoke runs the dialog on the main form's thread and blocks the caller until
			// the answer is returned boxed and cast back.
			return (OverwriteFileEventResult)AppUtil.MainForm.Invoke(
				new AskQuestionDelegate(AskYesNoYesToAllNoToAllCancelQuestion), 
				new object[] { question });
		}

		private OverwriteFileEventResult AskYesNoYesToAllNoToAllCancelQuestion(string question)
		{
			using (Garletor.Desktop.Common.QuestionDialog dialog = new Garletor.Desktop.Common.QuestionDialog())
			{
				dialog.Question = question;
				// The don't-ask-again option is hidden. The five buttons map one to one onto the
				// overwrite results below.
				dialog.ShowDontAskAgain = false;
				dialog.ButtonPanel.Buttons = Garletor.Desktop.Common.Buttons.Yes | Garletor.Desktop.Common.Buttons.YesToAll | Garletor.Desktop.Common.Buttons.No | Garletor.Desktop.Common.Buttons.NoToAll | Garletor.Desktop.Common.Buttons.Cancel;
				dialog.ShowDialog(AppUtil.DefaultOwnerForm);

				// Any selection other than the five offered buttons counts as Cancel.
				switch (dialog.SelectedButton)
				{
					case Garletor.Desktop.Common.Buttons.Yes:
						return OverwriteFileEventResult.Yes;
					case Garletor.Desktop.Common.Buttons.YesToAll:
						return OverwriteFileEventResult.YesToAll;
					case Garletor.Desktop.Common.Buttons.No:
						return OverwriteFileEventResult.No;
					case Garletor.Desktop.Common.Buttons.NoToAll:
						return OverwriteFileEventResult.NoToAll;
					case Garletor.Desktop.Common.Buttons.Cancel:
						return OverwriteFileEventResult.Cancel;
					default:
						return OverwriteFileEventResult.Cancel;
				}
			}
		}

		private string CreateTargetLanguagesParameter(int[] lcids)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			for(int i=0; i<lcids.Length; i++)
			{
				sb.Append(lcids[i]);

				if(i < lcids.Length - 1)
				{
					sb.Append(',');
				}
			}
			return sb.ToString();
		}

		private ITranslatableFile[] GetBilingualTranslatableFiles()
		{
			List<ITranslatableFile> bilingualTranslatableFiles = new List<ITranslatableFile>();

			// Collects, language by language, only the files flagged as TTX or tagged RTF. A null
			// TargetLanguages throws here.
			foreach(int targetLanguageLcid in TargetLanguages)
			{
				ITranslatableFile[] translatableFiles = Project.GetTranslatableFiles(new Language(targetLanguageLcid));

				foreach(ITranslatableFile file in translatableFiles)
				{
					if (file.IsTTX || file.IsTaggedRTF)
					{
						bilingualTranslatableFiles.Add(file);
					}
				}
			}

			return bilingualTranslatableFiles.ToArray();
		}

	}
}
