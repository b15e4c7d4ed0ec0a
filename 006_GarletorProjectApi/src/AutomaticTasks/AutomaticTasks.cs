using System;
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi.AutomaticTasks
{
    /// <summary>What a task implementation sees of the task it runs.</summary>
    public interface IExecutingAutomaticTask
    {
        IProject Project { get; }
        IAutomaticTask AutomaticTask { get; }
        IExecutingTaskFile[] Files { get; }
        /// <summary>A folder the implementation may use for its intermediate files.</summary>
        string WorkingFolder { get; }
        /// <summary>The folder holding the settings files written for this run.</summary>
        string SettingsFolder { get; }
        void ReportProgress(byte percentComplete);
        IReport CreateReport(Language language, string comment, string reportXml);
        IAuxiliaryFile AddAuxiliaryFile(IExecutingTaskFile file, string localFilePath, string fileTypeName);
    }

    public interface IExecutingTaskFile
    {
        IProjectFile ProjectFile { get; }
        ITranslatableFile TranslatableFile { get; }
        bool Failed { get; set; }
        string ErrorMessage { get; set; }
    }

    /// <summary>The code that does a task's work.</summary>
    public interface IAutomaticTaskImplementation
    {
        void Execute(IExecutingAutomaticTask task);
        void Cancel(bool doRollback);
    }

    /// <summary>
    /// Base of the tasks that handle each file by the way it is converted: S-Tagger FrameMaker
    /// and Interleaf files, Word documents, files the converter reads directly and files it reads
    /// with a filter.
    /// </summary>
    public abstract class ConvertBase : IAutomaticTaskImplementation
    {
        IExecutingAutomaticTask _executingAutomaticTask;
        bool _cancelled;

        protected ConvertBase()
        {
            ShouldUploadFiles = true;
        }

        /// <summary>Whether the converted files go back into the project.</summary>
        protected bool ShouldUploadFiles { get; set; }

        protected IExecutingAutomaticTask ExecutingAutomaticTask
        {
            get { return _executingAutomaticTask; }
        }

        public void Execute(IExecutingAutomaticTask task)
        {
            _executingAutomaticTask = task;
            _cancelled = false;
            OnBeforeRun();
            IExecutingTaskFile[] files = task.Files;
            for (int i = 0; i < files.Length && !_cancelled; i++)
            {
                try
                {
                    ConvertFile(files[i]);
                }
                catch (Exception ex)
                {
                    files[i].Failed = true;
                    files[i].ErrorMessage = ex.Message;
                }
                task.ReportProgress((byte)(100 * (i + 1) / files.Length));
            }
            OnAfterRun();
        }

        public virtual void Cancel(bool doRollback)
        {
            _cancelled = true;
        }

        /// <summary>Picks the handler for the file from its file type.</summary>
        void ConvertFile(IExecutingTaskFile file)
        {
            IFileTypeInformation type = file.TranslatableFile == null ? null : file.TranslatableFile.FileTypeInformation;
            string typeName = file.ProjectFile.FileTypeName ?? "";
            if (typeName.StartsWith("STaggerF") || typeName.StartsWith("FrameMaker"))
                STagFrameFile(file);
            else if (typeName.StartsWith("STaggerI") || typeName.StartsWith("Interleaf"))
                STagInterleafFile(file, typeName == "InterleafDocExport");
            else if (type != null && type.FilterType.RequiresMsWord)
                WordDocFile(file);
            else if (type != null && (type.FilterType.RequiresFilterDefinition || type.FilterType.RequiresTagSettings))
                XConvertWithFilter(file);
            else
                XConvertibleFile(file);
        }

        protected IAuxiliaryFile AddAuxiliaryFile(IExecutingTaskFile file, string localFilePath, string fileTypeName)
        {
            return _executingAutomaticTask.AddAuxiliaryFile(file, localFilePath, fileTypeName);
        }

        protected virtual void OnBeforeRun() { }
        protected virtual void OnAfterRun() { }
        protected virtual void STagFrameFile(IExecutingTaskFile executingTaskFile) { }
        protected virtual void STagInterleafFile(IExecutingTaskFile executingTaskFile, bool isDoc) { }
        protected virtual void WordDocFile(IExecutingTaskFile executingTaskFile) { }
        protected virtual void XConvertibleFile(IExecutingTaskFile executingTaskFile) { }
        protected virtual void XConvertWithFilter(IExecutingTaskFile executingTaskFile) { }
    }

    public enum STaggerVerifierState
    {
        stOK,
        stWarnings,
        stErrors,
        stStagsError,
        stError
    }

    /// <summary>Parameter "DeliverProjectOptions" of the DeliverProject task.</summary>
    public class DeliverProjectOptions
    {
        public delegate void OverwriteFileDelegate(ILocalizableFile localizableFile, string targetFilePath, out OverwriteFileEventResult result);

        public event OverwriteFileDelegate OverwriteFile;

        public int[] TargetLanguages { get; set; }
        public string TargetLocation { get; set; }

        /// <summary>Asks whether an existing target file is overwritten; with no handler it is.</summary>
        public OverwriteFileEventResult RaiseOverwriteFile(ILocalizableFile localizableFile, string targetFilePath)
        {
            OverwriteFileEventResult result = OverwriteFileEventResult.Yes;
            if (OverwriteFile != null)
                OverwriteFile(localizableFile, targetFilePath, out result);
            return result;
        }
    }

    /// <summary>Parameter "TranslationCountOptions" of the translation count task.</summary>
    public class TranslationCountOptions
    {
        public bool DisableReport { get; set; }
    }
}
