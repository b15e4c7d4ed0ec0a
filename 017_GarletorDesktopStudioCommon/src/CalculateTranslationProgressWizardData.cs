/*
 * Holds the settings for a translation-progress run and turns them into one automatic task per
 * project. TranslatableFiles is fetched from Project the first time it is read, unless an array
 * was assigned earlier. CreateCalculateTranslationProgressTasks groups those files by their owning
 * project and looks up the named task template in each project's workflow. Each resulting task
 * carries a TranslationCountOptions whose DisableReport is the inverse of CreateReport. If no
 * files were assigned, Project must be set before the tasks are created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProjectApi = Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
    public class CalculateTranslationProgressWizardData
    {
        public bool CreateReport
        {
            get
            {
                return this._createReport;
            }
            set
            {
                this._createReport = value;
            }
        }

        public ProjectApi.IProject Project
        {
            get
            {
                return this._project;
            }
            set
            {
                this._project = value;
            }
        }

        /// <summary>
        /// Caches the first fetch from Project; assigning null makes the next read fetch again.
        /// </summary>
        public ProjectApi.ITranslatableFile[] TranslatableFiles
        {
            get
            {
                if (this._translatableFiles != null)
                {
                    return this._translatableFiles;
                }
                this._translatableFiles = this.Project.GetTranslatableFilesForCalculateTranslationProgress();
                return this._translatableFiles;
            }
            set
            {
                this._translatableFiles = value;
            }
        }

		/// <summary>
		/// Yields one task per distinct project, in dictionary enumeration order. For example,
		/// files a1 and a2 from project A and b1 from project B give two tasks, A with [a1, a2] and
		/// B with [b1]. No files give an empty array. A project without the template throws, after
		/// tasks for earlier projects have already been created.
		/// </summary>
		public ProjectApi.IAutomaticTask[] CreateCalculateTranslationProgressTasks() 
		{
			// Sort files into projects first.
			Dictionary<ProjectApi.IProject, List<ProjectApi.ITranslatableFile>> projectFileDictionary = 
				new Dictionary<Garletor.ProjectApi.IProject, List<ProjectApi.ITranslatableFile>>();

            List<ProjectApi.ITranslatableFile> fileList;
			foreach (ProjectApi.ITranslatableFile file in TranslatableFiles)
			{
				
			    // Groups by file.Project, using the dictionary's default equality for IProject.
			    if (!projectFileDictionary.TryGetValue(file.Project, out fileList))
				{
                   fileList = new List<ProjectApi.ITranslatableFile>();
                   fileList.Add(file);
                   projectFileDictionary[file.Project] = fileList;
				}
                else
                {
                    fileList.Add(file);
                }
			}

			// For each project create a single calculate translation progress task using only the files specified.
            ProjectApi.IAutomaticTask[] tasks = new ProjectApi.IAutomaticTask[projectFileDictionary.Values.Count];
			{
				int i = 0;
				foreach (List<ProjectApi.ITranslatableFile> files in projectFileDictionary.Values)
				{	
					// Every list was created holding a file, so index 0 exists and its project is
					// the dictionary key.
					ProjectApi.IProject project = files[0].Project;
					ProjectApi.ITaskTemplate task = project.Workflow.GetTaskTemplate(
						CALCULATETRANSLATIONPROGRESS_TASKNAME);

					if (task == null)
					{
                        throw new ApplicationException(StringResources.CalculateTranslationProgressWizardData_TaskTemplateNotFound);
					}

					tasks[i] = project.CreateNewAutomaticTask( task, files.ToArray() );
                    ProjectApi.AutomaticTasks.TranslationCountOptions cpo = new ProjectApi.AutomaticTasks.TranslationCountOptions();
                    cpo.DisableReport = !this.CreateReport;
                    tasks[i].AddParameter("TranslationCountOptions", cpo);
                    i++;
				}
                return tasks;
            }
		}
        public const string CALCULATETRANSLATIONPROGRESS_TASKNAME = "CalculateTranslationProgress"; 

        #region Private Members

        private Garletor.ProjectApi.IProject _project;
        private Garletor.ProjectApi.ITranslatableFile[] _translatableFiles = null;
        /// <summary>
        /// Defaults to true, so reports are produced unless turned off.
        /// </summary>
        private bool _createReport = true;

        #endregion
    }
}
