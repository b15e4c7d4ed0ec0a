/*
 * Copies every localizable file of a project into one subfolder per target language, named by ISO
 * code, under a target location. Settings come from the task's "DeliverProjectOptions" parameter
 * through GetOptions. When a destination file exists, the options object is asked whether to
 * overwrite. A to-all answer is remembered for the rest of the run, and Cancel aborts with an
 * exception.
 */
using System;
using System.IO;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;

namespace Garletor.ProjectApi.AutomaticTasks.DeliverProject
{
	public class DeliverProjectTask : IAutomaticTaskImplementation
	{
		public const string TARGETLOCATION_PARAMETER = "TargetLocation";
		public const string TARGETLANGUAGES_PARAMETER = "TargetLanguages";

		public DeliverProjectTask()
		{
		}

		public void Execute(IExecutingAutomaticTask task)
		{
			IProject project = task.Project;
			DeliverProjectOptions options = GetOptions(task);

			int[] targetLanguages = options.TargetLanguages;
			string targetLocation = options.TargetLocation;

			int fileCount = 0;
			int progress = 0;

			// None means no remembered answer yet. Once this becomes Yes or No, later existing
			// files are decided without raising the event.
			OverwriteFileEventResult overwrite = OverwriteFileEventResult.None;

			foreach (int targetLanguageId in targetLanguages)
			{
				string targetPath = Path.Combine(targetLocation, new Language(targetLanguageId).IsoCode);
				ILocalizableFile[] localizableFiles = project.GetLocalizableFiles(new Language(targetLanguageId));
				// Recomputed for each language from that language's file count, so 3 files and 2
				// languages give 6.
				fileCount = localizableFiles.Length * targetLanguages.Length;

				foreach (ILocalizableFile file in localizableFiles)
				{
					string filePath = Path.Combine(targetPath, file.FilenameInProject);
					bool doDownload = true;

					if (File.Exists(filePath))
					{
						if (overwrite == OverwriteFileEventResult.None)
						{
							OverwriteFileEventResult result = options.RaiseOverwriteFile(file, filePath);
							switch (result)
							{
								case OverwriteFileEventResult.Cancel:
									throw new ProjectApiException(StringResources.TaskCancelled);
								case OverwriteFileEventResult.No:
									doDownload = false;
									break;
								case OverwriteFileEventResult.NoToAll:
									doDownload = false;
									overwrite = OverwriteFileEventResult.No;
									break;
								case OverwriteFileEventResult.Yes:
									doDownload = true;
									break;
								case OverwriteFileEventResult.YesToAll:
									doDownload = true;
									overwrite = OverwriteFileEventResult.Yes;
									break;
							}
						}
						else
						{
							// Reached only after a to-all answer, so overwrite holds Yes or No
							// here.
							doDownload = overwrite == OverwriteFileEventResult.Yes;
						}
					}

					if (doDownload)
					{
						file.DownloadLatestVersion(targetPath);
					}
					// The counter is incremented before dividing, so with fileCount 6 the first
					// file reports 100*1/6, truncated to 16.
					task.ReportProgress((byte)(100d * ++progress / fileCount));
				}
			}
			task.ReportProgress(100);
		}

		public void Cancel(bool doRollback) { }

		private DeliverProjectOptions GetOptions(IExecutingAutomaticTask task)
		{
			ITaskParameter parameter = task.AutomaticTask.GetParameter("DeliverProjectOptions");
			if (parameter == null)
				throw new Exception(string.Format(StringResources.DeliverProjectTask_MissingParameter, "DeliverProjectOptions"));

			// A missing parameter and a value of another type both throw the same message.
			DeliverProjectOptions options = parameter.Value as DeliverProjectOptions;
			if (options == null)
				throw new Exception(string.Format(StringResources.DeliverProjectTask_MissingParameter, "DeliverProjectOptions"));

			return options;
		}
	}
}
