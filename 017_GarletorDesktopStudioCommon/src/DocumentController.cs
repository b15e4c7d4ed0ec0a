using System;
using System.Collections.Generic;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// Takes care of translatable files after the editor they were open in closes them: the
	/// project of each scheduled file is saved when the program is next idle, so that the
	/// changed file is recorded.
	/// </summary>
	public class DocumentController
	{
		private static readonly DocumentController _instance = new DocumentController();
		private readonly List<ITranslatableFile> _closedFiles = new List<ITranslatableFile>();

		private DocumentController()
		{
		}

		public static DocumentController Instance
		{
			get { return _instance; }
		}

		public void ScheduleClosedDocument(ITranslatableFile translatableFile)
		{
			lock (_closedFiles)
			{
				if (_closedFiles.Count == 0)
					System.Windows.Forms.Application.Idle += Application_Idle;
				if (!_closedFiles.Contains(translatableFile))
					_closedFiles.Add(translatableFile);
			}
		}

		private void Application_Idle(object sender, EventArgs e)
		{
			ITranslatableFile[] files;
			lock (_closedFiles)
			{
				System.Windows.Forms.Application.Idle -= Application_Idle;
				files = _closedFiles.ToArray();
				_closedFiles.Clear();
			}
			List<IProject> saved = new List<IProject>();
			foreach (ITranslatableFile file in files)
			{
				if (saved.Contains(file.Project))
					continue;
				saved.Add(file.Project);
				try
				{
					file.Project.Save();
				}
				catch (Exception ex)
				{
					AppUtil.HandleException(AppUtil.DefaultOwnerForm, ex);
				}
			}
		}
	}
}
