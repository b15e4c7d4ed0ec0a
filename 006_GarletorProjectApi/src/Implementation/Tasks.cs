using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;
using Garletor.Core.Globalization;
using Garletor.ProjectApi.AutomaticTasks;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>One step of a task, run by the class its implementation type names.</summary>
    internal class StepTemplate : ITaskTemplate
    {
        public StepTemplate(string name, string description, string implementationType)
        {
            // The "step:" prefix keeps a step's Guid apart from the template of the same name,
            // e.g. the step Scan and the template Scan.
            Guid = TaskTemplates.GuidFor("step:" + name);
            Name = name;
            Description = description;
            ImplementationType = implementationType;
        }

        public Guid Guid { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        /// <summary>Assembly-qualified name of the IAutomaticTaskImplementation; null where this build has none.</summary>
        public string ImplementationType { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>A task template as the workflow offers it: the steps run one after the other.</summary>
    internal class ComplexTemplate : IComplexTaskTemplate
    {
        readonly StepTemplate[] _steps;

        public ComplexTemplate(string name, string description, params StepTemplate[] steps)
        {
            Guid = TaskTemplates.GuidFor(name);
            Name = name;
            Description = description;
            _steps = steps;
        }

        public Guid Guid { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        /// <summary>
        /// The copy keeps callers from replacing or reordering the steps of a shared template; the
        /// steps themselves are the same objects.
        /// </summary>
        public ITaskTemplate[] SubTaskTemplates { get { return (ITaskTemplate[])_steps.Clone(); } }
        internal StepTemplate[] Steps { get { return _steps; } }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>The task templates of the workflow, by the names the program asks for.</summary>
    internal static class TaskTemplates
    {
        static readonly StepTemplate Scan = new StepTemplate("Scan", "Counts and analyses the words of the files.", Own("ScanStep"));
        static readonly StepTemplate UpdateTM = new StepTemplate("UpdateTM", "Updates the translation memory from the translated files.", Own("UpdateTMStep"));
        static readonly StepTemplate Finalize = new StepTemplate("Finalize", "Finalizes the target files.", Own("FinalizeStep"));
        static readonly StepTemplate DeliverProject = new StepTemplate("DeliverProject", "Copies the target files to the delivery folder.",
            "Garletor.ProjectApi.AutomaticTasks.DeliverProject.DeliverProjectTask, Garletor.ProjectApi.AutomaticTasks.DeliverProject");
        static readonly StepTemplate CalculateTranslationProgress = new StepTemplate("CalculateTranslationProgress", "Counts the words still to translate.", Own("CalculateTranslationProgressStep"));
        static readonly StepTemplate Verify = new StepTemplate("Verify", "Verifies the files with the verification plug-ins.", Own("VerifyStep"));
        static readonly StepTemplate VerifySTags = new StepTemplate("VerifySTags", "Verifies the S-Tags of the files.",
            "Garletor.ProjectApi.AutomaticTasks.STagVerification.STagVerificationTask, Garletor.ProjectApi.AutomaticTasks.STagVerification");

        /// <summary>The assembly-qualified name of a step implemented in this assembly.</summary>
        static string Own(string stepClass)
        {
            // Gives "namespace.class, assembly", the form Type.GetType can resolve outside the
            // calling assembly.
            return typeof(TaskTemplates).Namespace + "." + stepClass + ", " + typeof(TaskTemplates).Assembly.GetName().Name;
        }

        /// <summary>
        /// Static initializers run in the order they are written, so the step fields above must
        /// stay declared before All, or All would hold null steps.
        /// </summary>
        public static readonly ComplexTemplate[] All =
        {
            new ComplexTemplate("Scan", Scan.Description, Scan),
            new ComplexTemplate("UpdateTM", UpdateTM.Description, UpdateTM),
            new ComplexTemplate("Finalize", Finalize.Description, Finalize),
            new ComplexTemplate("UpdateTMFinalize", "Updates the translation memory, then writes the target files.", UpdateTM, Finalize),
            new ComplexTemplate("DeliverProject", DeliverProject.Description, DeliverProject),
            new ComplexTemplate("CalculateTranslationProgress", CalculateTranslationProgress.Description, CalculateTranslationProgress),
            new ComplexTemplate("Verify", Verify.Description, Verify),
            new ComplexTemplate("VerifySTags", VerifySTags.Description, VerifySTags),
        };

        public static ComplexTemplate Find(string name)
        {
            // Names match ignoring case; a null name matches no template.
            return Array.Find(All, t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public static ComplexTemplate Find(Guid guid)
        {
            return Array.Find(All, t => t.Guid == guid);
        }

        /// <summary>The same Guid for a name in every run, so saved tasks find their template again.</summary>
        internal static Guid GuidFor(string name)
        {
            // MD5 gives the 16 bytes a Guid takes; the prefix, the UTF-8 encoding and the name all
            // go into the hash, so changing any of them gives a template a new Guid.
            using (MD5 md5 = MD5.Create())
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes("Garletor.ProjectApi.TaskTemplate:" + name)));
        }
    }

    internal class TaskParameter : ITaskParameter
    {
        public TaskParameter(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public object Value { get; private set; }
    }

    internal class TaskFile : ITaskFile, IExecutingTaskFile
    {
        public TaskFile(IProjectFile projectFile)
        {
            ProjectFile = projectFile;
        }

        public IProjectFile ProjectFile { get; private set; }
        /// <summary>
        /// Null when the project file is not translatable.
        /// </summary>
        public ITranslatableFile TranslatableFile { get { return ProjectFile as ITranslatableFile; } }
        /// <summary>
        /// Every role but Reference is treated as translation.
        /// </summary>
        public FilePurpose Purpose { get { return ProjectFile.FileRole == FileRole.Reference ? FilePurpose.Reference : FilePurpose.Translation; } }
        public bool IsCompleted { get; internal set; }
        public bool Failed { get; set; }
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// A task on a project's files. The task a template makes holds one sub-task per step; its
    /// id lists the sub-tasks' ids, and Start runs them one after the other and returns when the
    /// task has ended; a caller that must not wait calls Start on a thread of its own.
    /// </summary>
    internal class AutomaticTask : IAutomaticTask
    {
        readonly Project _project;
        readonly ITaskTemplate _template;
        readonly AutomaticTask _parent;
        /// <summary>
        /// Not readonly because LoadState replaces it with the saved Guid.
        /// </summary>
        Guid _guid = Guid.NewGuid();
        readonly List<AutomaticTask> _subTasks = new List<AutomaticTask>();
        readonly List<TaskFile> _files = new List<TaskFile>();
        readonly Dictionary<string, ITaskParameter> _parameters = new Dictionary<string, ITaskParameter>();
        readonly List<Report> _reports = new List<Report>();
        TaskStatus _status = TaskStatus.NotStarted;
        int _percentComplete;
        string _errorMessage;
        volatile bool _cancelRequested;
        IAutomaticTaskImplementation _implementation;

        public event TaskStatusChangedEventHandler StatusChanged;

        /// <summary>
        /// Each sub-task gets TaskFile objects of its own for the same project files, so a file
        /// failed in one step is not failed in the next.
        /// </summary>
        public AutomaticTask(Project project, ComplexTemplate template, IProjectFile[] files)
        {
            _project = project;
            _template = template;
            foreach (IProjectFile file in files)
                _files.Add(new TaskFile(file));
            foreach (StepTemplate step in template.Steps)
                _subTasks.Add(new AutomaticTask(project, step, this, files));
        }

        AutomaticTask(Project project, StepTemplate step, AutomaticTask parent, IProjectFile[] files)
        {
            _project = project;
            _template = step;
            _parent = parent;
            foreach (IProjectFile file in files)
                _files.Add(new TaskFile(file));
        }

        internal IEnumerable<AutomaticTask> SubTasks { get { return _subTasks; } }
        internal Guid OwnGuid { get { return _guid; } }

        public TaskId Id
        {
            get
            {
                if (_subTasks.Count == 0)
                    return new TaskId(_guid);
                // A task with two steps gives an id of its own Guid and the two steps' Guids, in
                // step order.
                return new TaskId(_guid, _subTasks.ConvertAll(t => t._guid).ToArray());
            }
        }

        public IProject Project { get { return _project; } }
        public ITaskTemplate TaskTemplate { get { return _template; } }
        public TaskStatus Status { get { return _status; } }
        public int PercentComplete { get { return _percentComplete; } }
        public string ErrorMessage { get { return _errorMessage; } }
        public ITaskFile[] Files { get { return _files.ToArray(); } }

        public string CurrentOperationDescription
        {
            get
            {
                // While a step runs its description is shown; otherwise the task's own.
                AutomaticTask running = _subTasks.Find(t => t._status == TaskStatus.Running);
                return running != null ? running._template.Description : _template.Description;
            }
        }

        public IReport[] Reports
        {
            get
            {
                // The task's own reports come first, then each step's, in step order.
                List<IReport> reports = new List<IReport>(_reports.ToArray());
                foreach (AutomaticTask subTask in _subTasks)
                    reports.AddRange(subTask.Reports);
                return reports.ToArray();
            }
        }

        public void AddParameter(string name, object value)
        {
            // A second value for the same name replaces the first.
            _parameters[name] = new TaskParameter(name, value);
        }

        /// <summary>A sub-task sees the parameters given to its task.</summary>
        public ITaskParameter GetParameter(string name)
        {
            ITaskParameter parameter;
            if (_parameters.TryGetValue(name, out parameter))
                return parameter;
            // The lookup walks up through the parents; a value given to the step itself wins over
            // its task's.
            return _parent == null ? null : _parent.GetParameter(name);
        }

        /// <summary>A task that has ended runs again from its first step.</summary>
        public void Start()
        {
            // Only a Running or Cancelling task is refused; NotStarted and every ended status may
            // start.
            if (_status != TaskStatus.NotStarted && !HasRun)
                throw new ProjectApiException(string.Format("The task {0} is running.", _template.Name));
            // Reset also clears _cancelRequested, so a task cancelled before it started runs when
            // Start is called.
            Reset();
            SetStatus(TaskStatus.Running);
            Run();
        }

        void Reset()
        {
            _status = TaskStatus.NotStarted;
            _percentComplete = 0;
            _errorMessage = null;
            _cancelRequested = false;
            foreach (TaskFile file in _files)
            {
                file.IsCompleted = file.Failed = false;
                file.ErrorMessage = null;
            }
            foreach (AutomaticTask subTask in _subTasks)
                subTask.Reset();
        }

        /// <summary>Runs the steps in turn; a failed or cancelled step stops the ones after it.</summary>
        internal void Run()
        {
            if (_subTasks.Count == 0)
            {
                RunStep();
                return;
            }
            TaskStatus result = TaskStatus.Completed;
            for (int i = 0; i < _subTasks.Count; i++)
            {
                AutomaticTask subTask = _subTasks[i];
                // After a cancel or a failed step the rest are marked Cancelled without running;
                // an earlier Failed stays the task's result.
                if (_cancelRequested)
                {
                    subTask.SetStatus(TaskStatus.Cancelled);
                    if (result != TaskStatus.Failed)
                        result = TaskStatus.Cancelled;
                    continue;
                }
                subTask.SetStatus(TaskStatus.Running);
                subTask.RunStep();
                // Multiplying before dividing keeps whole numbers: after the second of three steps
                // this is 100 * 2 / 3 = 66.
                _percentComplete = 100 * (i + 1) / _subTasks.Count;
                if (subTask._status == TaskStatus.Failed || subTask._status == TaskStatus.Cancelled)
                {
                    result = subTask._status;
                    _errorMessage = subTask._errorMessage;
                    // This makes the loop skip the remaining steps.
                    _cancelRequested = true;
                }
                else if (subTask._status == TaskStatus.PartiallyCompleted && result == TaskStatus.Completed)
                {
                    result = TaskStatus.PartiallyCompleted;
                }
            }
            // The outcome is saved with the project before anyone hears of it.
            _status = result;
            // _status is set before this call so that Save writes the outcome and not Running.
            _project.Save();
            SetStatus(result);
        }

        void RunStep()
        {
            StepTemplate step = (StepTemplate)_template;
            // With throwOnError false a type or assembly that can't be found gives null, and the
            // step fails with a message instead of throwing.
            Type type = step.ImplementationType == null ? null : Type.GetType(step.ImplementationType, false);
            if (type == null)
            {
                _errorMessage = string.Format("The task {0} can't run: its implementation is not installed.", step.Name);
                SetStatus(TaskStatus.Failed);
                return;
            }
            try
            {
                // The type needs a public parameterless constructor; a failed cast or an exception
                // from it is caught below and fails the step.
                _implementation = (IAutomaticTaskImplementation)Activator.CreateInstance(type);
                _implementation.Execute(new ExecutingAutomaticTask(this));
                foreach (TaskFile file in _files)
                    file.IsCompleted = !file.Failed;
                _percentComplete = 100;
                // A cancel request wins over failed files.
                SetStatus(_cancelRequested ? TaskStatus.Cancelled : _files.Exists(f => f.Failed) ? TaskStatus.PartiallyCompleted : TaskStatus.Completed);
            }
            catch (Exception ex)
            {
                _errorMessage = ex.Message;
                // An exception thrown after a cancel request ends the step as Cancelled, not
                // Failed.
                SetStatus(_cancelRequested ? TaskStatus.Cancelled : TaskStatus.Failed);
            }
        }

        /// <summary>Stops the task; what it has done stays. The reason, when given, is the task's message.</summary>
        public void Cancel(string reason)
        {
            // Cancel does nothing on a task that has ended or is already cancelling.
            if (_status != TaskStatus.Running && _status != TaskStatus.NotStarted)
                return;
            _cancelRequested = true;
            // A null or empty reason keeps the message the task already has.
            if (!string.IsNullOrEmpty(reason))
                _errorMessage = reason;
            foreach (AutomaticTask subTask in _subTasks)
                subTask.Cancel(reason);
            if (_implementation != null)
                _implementation.Cancel(false);
            // A running task only turns Cancelling here; Run or RunStep sets Cancelled when the
            // step returns.
            SetStatus(_status == TaskStatus.NotStarted ? TaskStatus.Cancelled : TaskStatus.Cancelling);
        }

        /// <summary>A task that has run is kept with the project: its status, message and reports.</summary>
        internal void Save(XmlElement parent)
        {
            // A top-level task is written as Task and its steps as SubTask; Load reads SubTask
            // elements back in order.
            XmlElement element = XmlUtil.Add(parent, _parent == null ? "Task" : "SubTask");
            XmlUtil.Set(element, "guid", _guid);
            XmlUtil.Set(element, "template", _template.Name);
            XmlUtil.Set(element, "status", (int)_status);
            XmlUtil.Set(element, "error", _errorMessage);
            if (_parent == null)
            {
                // Files are kept only for the top-level task; its steps get the same files when it
                // is loaded.
                foreach (TaskFile file in _files)
                    XmlUtil.Set(XmlUtil.Add(element, "File"), "guid", file.ProjectFile.Guid);
            }
            foreach (Report report in _reports)
            {
                XmlElement reportElement = XmlUtil.Add(element, "Report");
                XmlUtil.Set(reportElement, "guid", report.Guid);
                XmlUtil.Set(reportElement, "lang", report.Language.IsoCode);
                XmlUtil.Set(reportElement, "comment", report.Comment);
            }
            foreach (AutomaticTask subTask in _subTasks)
                subTask.Save(element);
        }

        /// <summary>Reads a saved task back; null when its template is unknown.</summary>
        internal static AutomaticTask Load(Project project, XmlElement element)
        {
            // A missing template attribute becomes "", which matches no template, so the task is
            // skipped.
            ComplexTemplate template = TaskTemplates.Find(XmlUtil.Get(element, "template") ?? "");
            if (template == null)
                return null;
            List<IProjectFile> files = new List<IProjectFile>();
            foreach (XmlElement file in element.SelectNodes("File"))
            {
                IProjectFile projectFile = project.GetProjectFile(XmlUtil.GetGuid(file, "guid"));
                // Files no longer in the project are dropped and the task loads with the rest.
                if (projectFile != null)
                    files.Add(projectFile);
            }
            AutomaticTask task = new AutomaticTask(project, template, files.ToArray());
            task.LoadState(element);
            XmlNodeList subElements = element.SelectNodes("SubTask");
            // Sub-task states are matched by position; saved sub-tasks beyond the template's steps
            // are ignored, and steps with no saved state stay NotStarted.
            for (int i = 0; i < subElements.Count && i < task._subTasks.Count; i++)
                task._subTasks[i].LoadState((XmlElement)subElements[i]);
            return task;
        }

        void LoadState(XmlElement element)
        {
            // The saved Guid replaces the one made in the constructor, so the task's Id is the
            // same as before it was saved.
            _guid = XmlUtil.GetGuid(element, "guid");
            _status = (TaskStatus)XmlUtil.GetInt(element, "status");
            _errorMessage = XmlUtil.Get(element, "error");
            // Progress is not saved: only a Completed task reads back as 100, every other status
            // as 0.
            _percentComplete = _status == TaskStatus.Completed ? 100 : 0;
            foreach (XmlElement report in element.SelectNodes("Report"))
            {
                Guid guid = XmlUtil.GetGuid(report, "guid");
                _reports.Add(new Report(this, guid, XmlUtil.GetLanguage(report, "lang"), XmlUtil.Get(report, "comment")));
            }
        }

        internal bool HasRun
        {
            // True for every status but NotStarted, Running and Cancelling.
            get { return _status != TaskStatus.NotStarted && _status != TaskStatus.Running && _status != TaskStatus.Cancelling; }
        }

        internal void ReportProgress(byte percentComplete)
        {
            _percentComplete = percentComplete;
        }

        void SetStatus(TaskStatus status)
        {
            _status = status;
            if (StatusChanged != null)
                StatusChanged(this, status);
        }

        internal Report AddReport(Language language, string comment, string reportXml)
        {
            Guid guid = Guid.NewGuid();
            Report report = new Report(this, guid, language, comment);
            // The file is written before the report is listed, so a failed write adds no report.
            Directory.CreateDirectory(_project.ReportsFolder);
            File.WriteAllText(report.LocalFilePath, reportXml, Encoding.UTF8);
            _reports.Add(report);
            return report;
        }

    }

    internal class ExecutingAutomaticTask : IExecutingAutomaticTask
    {
        readonly AutomaticTask _task;
        string _workingFolder;

        public ExecutingAutomaticTask(AutomaticTask task)
        {
            _task = task;
        }

        public IProject Project { get { return _task.Project; } }
        public IAutomaticTask AutomaticTask { get { return _task; } }

        public IExecutingTaskFile[] Files
        {
            get { return Array.ConvertAll(_task.Files, f => (IExecutingTaskFile)f); }
        }

        public string WorkingFolder
        {
            get
            {
                if (_workingFolder == null)
                {
                    // A new folder under the temp path per ExecutingAutomaticTask, made on first
                    // use; RunStep makes one per run of a step.
                    _workingFolder = Path.Combine(Path.GetTempPath(), "Garletor.ProjectApi." + Guid.NewGuid());
                    Directory.CreateDirectory(_workingFolder);
                }
                return _workingFolder;
            }
        }

        /// <summary>
        /// Settings share the working folder.
        /// </summary>
        public string SettingsFolder { get { return WorkingFolder; } }

        public void ReportProgress(byte percentComplete)
        {
            _task.ReportProgress(percentComplete);
        }

        public IReport CreateReport(Language language, string comment, string reportXml)
        {
            return _task.AddReport(language, comment, reportXml);
        }

        public IAuxiliaryFile AddAuxiliaryFile(IExecutingTaskFile file, string localFilePath, string fileTypeName)
        {
            // The file is looked up again in the project, so a file removed since the task started
            // throws here.
            ProjectFile projectFile = ((Project)_task.Project).FindFile(file.ProjectFile.Guid);
            if (projectFile == null)
                throw new ProjectApiException(string.Format("The file {0} is not in the project.", file.ProjectFile.Filename));
            return projectFile.AddAuxiliaryFile(localFilePath, fileTypeName);
        }
    }

    /// <summary>A task's report: XML kept in the project's Reports folder.</summary>
    internal class Report : IReport
    {
        public Report(ITask task, Guid guid, Language language, string comment)
        {
            Task = task;
            Guid = guid;
            Language = language;
            // A null comment is kept as "", so Save writes an empty attribute rather than none.
            Comment = comment ?? "";
        }

        public Guid Guid { get; private set; }
        public ITask Task { get; private set; }
        public Language Language { get; private set; }
        public string Comment { get; private set; }
        public string LocalFilePath
        {
            // The folder is read from the project each time, not when the report is made.
            get { return Path.Combine(((Project)Task.Project).ReportsFolder, Guid + ".xml"); }
        }

        public ReportFormat[] AvailableFormats
        {
            get { return new ReportFormat[] { ReportFormat.Xml, ReportFormat.Html }; }
        }

        /// <summary>XML is saved as it is; HTML shows the report's XML as text.</summary>
        public void SaveAs(string path, ReportFormat format)
        {
            // A null format, or any format named like XML, copies the file as it is.
            if (format == null || format.Name == ReportFormat.Xml.Name)
            {
                // An existing file at the path is overwritten.
                File.Copy(LocalFilePath, path, true);
                return;
            }
            // Escaping shows names and the report's XML as text instead of markup.
            string title = System.Security.SecurityElement.Escape(Task.TaskTemplate.Name + " - " + Task.Project.Name);
            string body = System.Security.SecurityElement.Escape(File.ReadAllText(LocalFilePath));
            File.WriteAllText(path, "<html><head><title>" + title + "</title></head><body><h1>" + title + "</h1><pre>" + body + "</pre></body></html>", Encoding.UTF8);
        }
    }
}
