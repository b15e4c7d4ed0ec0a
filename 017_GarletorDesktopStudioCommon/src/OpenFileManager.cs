using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// Opens project files: with the program the desktop associates with them, with a program
	/// the user picks, or (translatable files) in the tag editor. It keeps the documents it
	/// opened in the tag editor, so opening one again brings it forward.
	/// </summary>
	public class OpenFileManager
	{
		private static OpenFileManager _instance;
		private readonly List<IOpenDocument> _openDocuments = new List<IOpenDocument>();

		private OpenFileManager()
		{
		}

		public static OpenFileManager GetInstance()
		{
			lock (typeof(OpenFileManager))
			{
				if (_instance == null)
					_instance = new OpenFileManager();
				return _instance;
			}
		}

		public void OpenFile(IProjectFile projectFile)
		{
			if (OpenFile(projectFile.LocalFilePath))
				RecentItemsManager.GetInstance().AddRecentFile(projectFile);
		}

		/// <summary>
		/// Opens the file with the program associated with it; false when it could not.
		/// </summary>
		public bool OpenFile(string path)
		{
			if (!CheckExists(path))
				return false;
			try
			{
				FileUtil.OpenFile(path);
				return true;
			}
			catch (Exception ex)
			{
				MessageHelper.ShowError(AppUtil.DefaultOwnerForm, ex);
				return false;
			}
		}

		/// <summary>
		/// Lets the user pick a program and opens the file with it.
		/// </summary>
		public void OpenFileWith(IProjectFile projectFile)
		{
			string path = projectFile.LocalFilePath;
			if (!CheckExists(path))
				return;
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Title = StringResources.OpenFileManager_OpenWith;
				dialog.Filter = StringResources.AllFilesFilter;
				if (dialog.ShowDialog(AppUtil.DefaultOwnerForm) != DialogResult.OK)
					return;
				try
				{
					Process.Start(dialog.FileName, "\"" + path + "\"");
					RecentItemsManager.GetInstance().AddRecentFile(projectFile);
				}
				catch (Exception ex)
				{
					MessageHelper.ShowError(AppUtil.DefaultOwnerForm, ex);
				}
			}
		}

		public void OpenFileForTranslation(ITranslatableFile translatableFile)
		{
			OpenFilesForTranslation(new ITranslatableFile[] { translatableFile });
		}

		/// <summary>
		/// Opens each file in the tag editor; a file that is open already is brought forward.
		/// </summary>
		public void OpenFilesForTranslation(ITranslatableFile[] translatableFiles)
		{
			foreach (ITranslatableFile file in translatableFiles)
			{
				IOpenDocument open = FindOpenDocument(file);
				if (open != null && open.IsOpen)
				{
					open.Activate();
					continue;
				}
				if (open != null)
					DiscardOpenDocument(open);
				if (!CheckExists(file.LocalFilePath))
					continue;
				try
				{
					TagEditorOpenDocument document = new TagEditorOpenDocument(file, TagEditorWrapper.Open(file.LocalFilePath));
					lock (_openDocuments)
					{
						_openDocuments.Add(document);
					}
					document.Activate();
					RecentItemsManager.GetInstance().AddRecentFile(file);
				}
				catch (Exception ex)
				{
					MessageHelper.ShowError(AppUtil.DefaultOwnerForm, ex);
				}
			}
		}

		/// <summary>
		/// Forgets a document that was closed, and releases it.
		/// </summary>
		public void DiscardOpenDocument(IOpenDocument document)
		{
			bool removed;
			lock (_openDocuments)
			{
				removed = _openDocuments.Remove(document);
			}
			if (removed)
				document.Dispose();
		}

		private IOpenDocument FindOpenDocument(IProjectFile projectFile)
		{
			lock (_openDocuments)
			{
				foreach (IOpenDocument document in _openDocuments)
				{
					if (document.ProjectFile != null && document.ProjectFile.Guid == projectFile.Guid)
						return document;
				}
			}
			return null;
		}

		private static bool CheckExists(string path)
		{
			if (File.Exists(path))
				return true;
			MessageHelper.ShowError(AppUtil.DefaultOwnerForm, string.Format(StringResources.OpenFileManager_FileMissing, path));
			return false;
		}
	}
}
