/*
 * Asks the user, through modal dialogs on the UI thread, how server-side project operations should
 * proceed: whether to attach a project and where a missing translation memory file now lives. Each
 * public IServerEvents method calls an Invoke* helper, which hands the dialog method to
 * AppUtil.MainForm.Invoke so it runs on the UI thread while the calling thread blocks for the
 * answer. A null return means the user declined or cancelled.
 */
using System;
using System.Windows.Forms;
using System.IO;

using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common.Connection
{
	/// <summary>
	/// Dialog implementation for IServerEvents.
	/// </summary>
	public class ServerEvents : IServerEvents
	{
		public bool ShouldAttachProject(IProject project)
		{
			return InvokeAskYesNoQuestion(StringResources.ServerManager_ProjectNotArchivedQuestion);
		}

		public string GetLocalTranslationMemoryLocationForAttachedProject(IProject project, string invalidTranslationMemoryFilePath)
		{
			// Only offers the file picker if the user confirms the error with OK; Cancel yields
			// null.
			if (!InvokeShowOkCancelError(String.Format(StringResources.ServerEvents_TmNotFoundWhenAttachingProject, invalidTranslationMemoryFilePath)))
			{
				return null;
			}
			return InvokeSelectTranslationMemory(invalidTranslationMemoryFilePath);
		}

		public string GetLocalTranslationMemoryLocationForImportedPackage(IProject project, string invalidTranslationMemoryFilePath)
		{
			// ShowTmNotFoundDialog always returns false, so this method returns null without
			// showing the file picker.
			if (!InvokeShowTmNotFoundDialog(String.Format(StringResources.ServerEvents_TmNotFoundWhenImportingPackage, invalidTranslationMemoryFilePath)))
			{
				return null;
			}
			return InvokeSelectTranslationMemory(invalidTranslationMemoryFilePath);
		}

		/// <summary>
		/// The delegate result comes back boxed as object from Control.Invoke, hence the cast.
		/// </summary>
		private bool InvokeAskYesNoQuestion(string question)
		{
			return (bool)AppUtil.MainForm.Invoke(new ShowBooleanChoiceDialogDelegate(AskYesNoQuestion), new object[] { question });
		}

		private bool AskYesNoQuestion(string question)
		{
			return MessageHelper.AskYesNoQuestion(AppUtil.MainForm, question) == DialogResult.Yes;
		}

		private bool InvokeShowOkCancelError(string message)
		{
			return (bool)AppUtil.MainForm.Invoke(new ShowBooleanChoiceDialogDelegate(ShowOkCancelError), new object[] { message });
		}

		private bool InvokeShowTmNotFoundDialog(string message)
		{
			return (bool)AppUtil.MainForm.Invoke(new ShowBooleanChoiceDialogDelegate(ShowTmNotFoundDialog), new object[] { message });
		}

		/// <summary>
		/// Shows an information message only; the false result means no replacement file was
		/// chosen.
		/// </summary>
		private bool ShowTmNotFoundDialog(string message)
		{
			MessageHelper.ShowInformation(AppUtil.DefaultOwnerForm, message);
			return false;
		}

		private bool ShowOkCancelError(string message)
		{
			return MessageHelper.ShowOkCancelError(AppUtil.DefaultOwnerForm, message) == DialogResult.OK;
		}

		private string InvokeSelectTranslationMemory(string invalidTranslationMemoryFilePath)
		{
			return (string)AppUtil.MainForm.Invoke(new SelectTranslationMemoryDelegate(SelectTranslationMemory), new object[] { invalidTranslationMemoryFilePath });
		}

		/// <summary>
		/// Pre-fills the picker with the missing file's name, so the user can locate the same file
		/// somewhere else.
		/// </summary>
		private string SelectTranslationMemory(string invalidTranslationMemoryFilePath)
		{
			using (OpenFileDialog fileDialog = new OpenFileDialog())
			{
				fileDialog.Title = StringResources.ServerEvents_SpecifyTM;
				fileDialog.Filter = FileTypes.TMWFileFilter;
				fileDialog.FileName = Path.GetFileName(invalidTranslationMemoryFilePath);
				// A failure while computing the start folder is ignored and leaves
				// InitialDirectory unset, so the dialog still opens. One such failure:
				// Path.GetDirectoryName returns null for a root path, and the DirectoryInfo
				// constructor throws on null.
				try
				{
					fileDialog.InitialDirectory = GetInitialDirectory(Path.GetDirectoryName(invalidTranslationMemoryFilePath));
				}
				catch (Exception)
				{
				}
				if (fileDialog.ShowDialog(AppUtil.DefaultOwnerForm) == DialogResult.OK)
				{
					return fileDialog.FileName;
				}
				return null;
			}
		}

		/// <summary>
		/// Starts from the parent of the given folder, not the folder itself, and walks upward to
		/// the first folder that exists. For example, "C:\a\b" tries "C:\a", then "C:\". If none of
		/// them exist, it falls back to the process's current directory.
		/// </summary>
		private string GetInitialDirectory(string dir)
		{
			DirectoryInfo d = new DirectoryInfo(dir);
			d = d.Parent;
			while (d != null)
			{
				if (d.Exists)
				{
					return d.FullName;
				}
				d = d.Parent;
			}
			return Environment.CurrentDirectory;
		}

		private delegate bool ShowBooleanChoiceDialogDelegate(string message);
		private delegate string SelectTranslationMemoryDelegate(string invalidTranslationMemoryFilePath);
	}
}
