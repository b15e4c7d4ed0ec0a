using System;
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// State of a task. Names the program uses for one state share a value: not yet run
    /// (NotStarted, Inactive, Queued), running (Running, Active), being cancelled (Cancelling,
    /// TaskCanceling, Abort), cancelled (Cancelled, TaskCanceled), done (Completed, TaskCompleted),
    /// done with messages or errors on some files (PartiallyCompleted, CompletedWithErrors,
    /// CompletedWithError, MessagesAvailable), failed (Failed, Error).
    /// </summary>
    public enum TaskStatus
    {
        NotStarted = 0,
        Inactive = 0,
        Queued = 0,
        Running = 1,
        Active = 1,
        Cancelling = 2,
        TaskCanceling = 2,
        Abort = 2,
        Cancelled = 3,
        TaskCanceled = 3,
        Completed = 4,
        TaskCompleted = 4,
        PartiallyCompleted = 5,
        CompletedWithErrors = 5,
        CompletedWithError = 5,
        MessagesAvailable = 5,
        Failed = 6,
        Error = 6,
        Invalid = 7,
        AttentionRequired = 8
    }

    public delegate void TaskStatusChangedEventHandler(ITask task, TaskStatus status);

    /// <summary>Identifies a task; the id of a task made of sub-tasks lists the sub-tasks' ids.</summary>
    public class TaskId
    {
        readonly Guid _id;
        readonly Guid[] _parts;

        public TaskId(Guid id)
        {
            _id = id;
            _parts = new Guid[] { id };
        }

        internal TaskId(Guid id, Guid[] parts)
        {
            _id = id;
            _parts = (Guid[])parts.Clone();
        }

        public Guid Guid { get { return _id; } }

        public Guid[] ToGuidArray()
        {
            return (Guid[])_parts.Clone();
        }

        public override bool Equals(object obj)
        {
            TaskId other = obj as TaskId;
            return other != null && other._id == _id;
        }

        public override int GetHashCode()
        {
            return _id.GetHashCode();
        }

        public override string ToString()
        {
            return _id.ToString();
        }
    }

    public interface ITaskTemplate
    {
        Guid Guid { get; }
        string Name { get; }
        string Description { get; }
    }

    public interface IComplexTaskTemplate : ITaskTemplate
    {
        ITaskTemplate[] SubTaskTemplates { get; }
    }

    public interface ITask
    {
        TaskId Id { get; }
        IProject Project { get; }
        ITaskTemplate TaskTemplate { get; }
        TaskStatus Status { get; }
        event TaskStatusChangedEventHandler StatusChanged;
        int PercentComplete { get; }
        string CurrentOperationDescription { get; }
        string ErrorMessage { get; }
        ITaskFile[] Files { get; }
        IReport[] Reports { get; }
        void Cancel(string reason);
    }

    public interface IAutomaticTask : ITask
    {
        void AddParameter(string name, object value);
        ITaskParameter GetParameter(string name);
        void Start();
    }

    public interface ITaskParameter
    {
        string Name { get; }
        object Value { get; }
    }

    public interface ITaskFile
    {
        IProjectFile ProjectFile { get; }
        FilePurpose Purpose { get; }
        bool IsCompleted { get; }
        bool Failed { get; }
        string ErrorMessage { get; }
    }

    public interface IReport
    {
        Guid Guid { get; }
        ITask Task { get; }
        Language Language { get; }
        string Comment { get; }
        ReportFormat[] AvailableFormats { get; }
        void SaveAs(string path, ReportFormat format);
    }

    /// <summary>A format a report can be saved in, with its file dialog filter.</summary>
    public class ReportFormat
    {
        public static readonly ReportFormat Xml = new ReportFormat("Xml", "XML files (*.xml)|*.xml");
        public static readonly ReportFormat Html = new ReportFormat("Html", "HTML files (*.htm;*.html)|*.htm;*.html");

        public ReportFormat(string name, string fileFilter)
        {
            Name = name;
            FileFilter = fileFilter;
        }

        public string Name { get; private set; }
        public string FileFilter { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
