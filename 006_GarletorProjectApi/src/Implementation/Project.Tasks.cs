using System;
using System.Collections.Generic;
using System.IO;

namespace Garletor.ProjectApi.Implementation
{
    internal partial class Project
    {
        readonly List<AutomaticTask> _tasks = new List<AutomaticTask>();

        internal string ReportsFolder
        {
            get { return Path.Combine(_localDataFolder, "Reports"); }
        }

        public IAutomaticTask[] AutomaticTasks
        {
            // A copy is returned under the lock, so callers can enumerate it while tasks are added
            // from other threads.
            get { lock (_tasks) return _tasks.ToArray(); }
        }

        public IAutomaticTask CreateNewAutomaticTask(ITaskTemplate taskTemplate, IProjectFile[] files)
        {
            // A ComplexTemplate is used as given. Any other template is looked up by name in the
            // workflow's templates, and a null template gives an error with an empty name.
            ComplexTemplate template = taskTemplate as ComplexTemplate ?? (taskTemplate == null ? null : TaskTemplates.Find(taskTemplate.Name));
            if (template == null)
                throw new ProjectApiException(string.Format("The workflow has no task template {0}.", taskTemplate == null ? "" : taskTemplate.Name));
            // Every file must already be in the project, matched by guid, or no task is created.
            foreach (IProjectFile file in files)
            {
                if (FindFile(file.Guid) == null)
                    throw new ProjectApiException(string.Format("The file {0} is not in the project {1}.", file.Filename, _name));
            }
            AutomaticTask task = new AutomaticTask(this, template, files);
            lock (_tasks)
                _tasks.Add(task);
            return task;
        }

        /// <summary>Finds a task or one of its sub-tasks by its id.</summary>
        public ITask GetTask(TaskId id)
        {
            lock (_tasks)
            {
                foreach (AutomaticTask task in _tasks)
                {
                    if (task.OwnGuid == id.Guid)
                        return task;
                    // Only top-level tasks and their direct sub-tasks are searched.
                    foreach (AutomaticTask subTask in task.SubTasks)
                    {
                        if (subTask.OwnGuid == id.Guid)
                            return subTask;
                    }
                }
            }
            return null;
        }

        public IAutomaticTask Start()
        {
            // Only a pending project becomes started, so StartedAt keeps the first start. Any
            // other status stays as it is.
            if (_status == ProjectStatus.Pending)
            {
                _status = ProjectStatus.Started;
                _startedAt = DateTime.Now;
            }
            // The project is saved before the scan task is made. The new task is not in the file
            // until it has run.
            Save();
            return CreateNewAutomaticTask(TaskTemplates.Find("Scan"), GetTranslatableFilesForCalculateTranslationProgress());
        }
    }
}
