// Stand-in for the native TM file-services engine behind Drarovex.Interop.TMFileServices: what its
// task coclasses share. A task holds a list of documents (the project's files), works on them in
// Execute with the progress events the callers subscribe to, keeps per-document results by
// category, and reads and writes a translation memory kept as a plain file (TranslationMemoryFile).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Drarovex.Interop.TMFileServices
{
    public abstract class FileServicesTask : ITask, _ITMFileServicesEvents_Event, IRunStatus
    {
        /// <summary>The ErrorID of OnErrorProcessDocument when a document can't be processed.</summary>
        public const int ErrorProcessingDocument = 1;

        private readonly TaskDocuments _documents = new TaskDocuments();
        private readonly TaskSettings _settings = new TaskSettings();
        private readonly int[] _parameters = new int[4];
        private readonly tmfsFileService _service;

        internal FileServicesTask(tmfsFileService service)
        {
            _service = service;
        }

        public event _ITMFileServicesEvents_OnBeforeProcessDocumentEventHandler OnBeforeProcessDocument;
        public event _ITMFileServicesEvents_OnAfterProcessDocumentEventHandler OnAfterProcessDocument;
        public event _ITMFileServicesEvents_OnErrorProcessDocumentEventHandler OnErrorProcessDocument;
        public event _ITMFileServicesEvents_OnCancelTaskEventHandler OnCancelTask;
        public event _ITMFileServicesEvents_OnProgressReportEventHandler OnProgressReport;
        public event _ITMFileServicesEvents_OnProgressOpenTranslationMemoryEventHandler OnProgressOpenTranslationMemory;
        public event _ITMFileServicesEvents_OnNoMatchingSettingsForFileEventHandler OnNoMatchingSettingsForFile;
        public event _ITMFileServicesEvents_OnAfterProcessDocumentExEventHandler OnAfterProcessDocumentEx;

        /// <summary>The files the task works on.</summary>
        public Documents Documents
        {
            get { return _documents; }
        }

        public TaskSettings Settings
        {
            get { return _settings; }
        }

        /// <summary>The memory opened by OpenTranslationMemory; null while none is open.</summary>
        internal TranslationMemoryFile TranslationMemory { get; private set; }

        /// <summary>
        /// Opens the memory file at Location (a memory opened for writing that does not exist yet
        /// starts empty). TargetLocale, when not 0, picks the units of that target language.
        /// </summary>
        public void OpenTranslationMemory(string Location, string UserId, tmaTmAccessMode Mode, string Password = null, int TargetLocale = 0)
        {
            RaiseOpenProgress(Location, "Opening the translation memory.");
            TranslationMemory = TranslationMemoryFile.Open(Location, Mode, TargetLocale);
            RaiseOpenProgress(Location, string.Format(CultureInfo.InvariantCulture, "{0} translation units.", TranslationMemory.Count));
        }

        /// <summary>Writes what the task changed in the memory and closes it.</summary>
        public void CloseTranslationMemory()
        {
            if (TranslationMemory != null)
                TranslationMemory.Save();
            TranslationMemory = null;
        }

        /// <summary>
        /// Runs the task on each document in turn. An error in one document is reported through
        /// OnErrorProcessDocument and the run goes on unless the handler clears Continue; a handler
        /// that sets CancelTask stops the run after the current document.
        /// </summary>
        public void Execute()
        {
            List<TaskDocument> documents = _documents.Items;
            TaskRun run = new TaskRun();
            int processed = 0;
            for (int i = 0; i < documents.Count; i++)
            {
                TaskDocument document = documents[i];
                bool cancel = false;
                RaiseBeforeProcessDocument(document.FileName, ref cancel);
                if (cancel)
                    continue;
                if (RaiseProgress(document.FileName, i + 1, 0, 100 * i / documents.Count))
                    break;

                int status = 0;
                bool stop = false;
                document.ClearResults(_service);
                try
                {
                    Process(document, run);
                }
                catch (Exception ex)
                {
                    status = ErrorProcessingDocument;
                    bool continueTask = true;
                    RaiseErrorProcessDocument(document.FileName, ex.Message, ErrorProcessingDocument, ref continueTask);
                    stop = !continueTask;
                }
                processed++;
                RaiseAfterProcessDocument(document.FileName, i, 0, status);
                CategoryResult total = document.Total(_service);
                bool cancelTask = false;
                RaiseAfterProcessDocumentEx(document.FileName, total.Segments, total.Words, total.Characters, ref cancelTask);
                if (stop || cancelTask || RaiseProgress(document.FileName, i + 1, 100, 100 * (i + 1) / documents.Count))
                {
                    RaiseCancelTask(processed);
                    break;
                }
            }
            if (TranslationMemory != null)
                TranslationMemory.Save();
        }

        /// <summary>Does the task's work on one document and fills its results.</summary>
        internal abstract void Process(TaskDocument document, TaskRun run);

        /// <summary>
        /// Writes the task file: the settings and the documents with their results, as chosen.
        /// </summary>
        public void Save(string FileName, tmfsTaskSaveOption newVal = tmfsTaskSaveOption.tmfsTaskSaveDocumentsAndSettings)
        {
            XmlDocument dom = new XmlDocument();
            XmlElement root = dom.CreateElement("Task");
            root.SetAttribute("Service", _service.ToString());
            dom.AppendChild(root);
            if (newVal != tmfsTaskSaveOption.tmfsTaskSaveDocuments)
                _settings.Save(root);
            if (newVal != tmfsTaskSaveOption.tmfsTaskSaveSettings)
                _documents.Save(root);
            dom.Save(FileName);
        }

        /// <summary>Reads the documents and settings of a task file written by Save.</summary>
        public void Load(string FileName, tmfsTaskLoadOption newVal = tmfsTaskLoadOption.tmfsTaskLoadDocumentsAndSettings)
        {
            XmlDocument dom = new XmlDocument();
            dom.XmlResolver = null;
            dom.Load(FileName);
            XmlElement root = dom.DocumentElement;
            if (newVal != tmfsTaskLoadOption.tmfsTaskLoadDocuments)
                _settings.Load(root);
            if (newVal != tmfsTaskLoadOption.tmfsTaskLoadSettings)
                _documents.Load(root);
        }

        public void SetParameters(int pVal1, int pVal2, int pVal3, int pVal4)
        {
            _parameters[0] = pVal1;
            _parameters[1] = pVal2;
            _parameters[2] = pVal3;
            _parameters[3] = pVal4;
        }

        public void GetParameters(out int pVal1, out int pVal2, out int pVal3, out int pVal4)
        {
            pVal1 = _parameters[0];
            pVal2 = _parameters[1];
            pVal3 = _parameters[2];
            pVal4 = _parameters[3];
        }

        /// <summary>
        /// The category that a match value falls in; the analyse and word-count category enums
        /// share these numbers (100%, 95-99%, 85-94%, 75-84%, 50-74%, no match).
        /// </summary>
        internal static int MatchBand(int score)
        {
            return score >= 100 ? 3 : score >= 95 ? 4 : score >= 85 ? 5 : score >= 75 ? 6 : score >= 50 ? 7 : 8;
        }

        /// <summary>The open memory; a task that needs one fails the document without it.</summary>
        internal TranslationMemoryFile RequireTranslationMemory()
        {
            if (TranslationMemory == null)
                throw new InvalidOperationException("No translation memory is open.");
            return TranslationMemory;
        }

        private void RaiseOpenProgress(string location, string message)
        {
            _ITMFileServicesEvents_OnProgressOpenTranslationMemoryEventHandler handler = OnProgressOpenTranslationMemory;
            if (handler != null)
                handler(location, message);
        }

        private void RaiseBeforeProcessDocument(string fileName, ref bool cancel)
        {
            _ITMFileServicesEvents_OnBeforeProcessDocumentEventHandler handler = OnBeforeProcessDocument;
            if (handler != null)
                handler(fileName, ref cancel);
        }

        private void RaiseAfterProcessDocument(string fileName, int index, int tag, int status)
        {
            _ITMFileServicesEvents_OnAfterProcessDocumentEventHandler handler = OnAfterProcessDocument;
            if (handler != null)
                handler(fileName, index, tag, status);
        }

        private void RaiseAfterProcessDocumentEx(string fileName, int segments, int words, int characters, ref bool cancelTask)
        {
            _ITMFileServicesEvents_OnAfterProcessDocumentExEventHandler handler = OnAfterProcessDocumentEx;
            if (handler != null)
                handler(fileName, segments, words, characters, ref cancelTask);
        }

        private void RaiseErrorProcessDocument(string fileName, string message, int errorId, ref bool continueTask)
        {
            _ITMFileServicesEvents_OnErrorProcessDocumentEventHandler handler = OnErrorProcessDocument;
            if (handler != null)
                handler(fileName, message, errorId, ref continueTask);
        }

        private void RaiseCancelTask(int processedFiles)
        {
            _ITMFileServicesEvents_OnCancelTaskEventHandler handler = OnCancelTask;
            if (handler != null)
                handler(processedFiles);
        }

        /// <summary>Reports progress; true when a handler asks to cancel the task.</summary>
        private bool RaiseProgress(string fileName, int activeFileNumber, int filePercentDone, int jobPercentDone)
        {
            bool cancelTask = false;
            _ITMFileServicesEvents_OnProgressReportEventHandler handler = OnProgressReport;
            if (handler != null)
                handler(fileName, activeFileNumber, filePercentDone, jobPercentDone, ref cancelTask);
            return cancelTask;
        }
    }

    /// <summary>What one Execute remembers across its documents: the source texts seen so far.</summary>
    internal sealed class TaskRun
    {
        private readonly HashSet<string> _seen = new HashSet<string>(StringComparer.Ordinal);

        /// <summary>True when the text was already seen in this run; remembers it otherwise.</summary>
        public bool IsRepetition(string source)
        {
            return !_seen.Add(TranslationMemoryFile.Normalize(source));
        }
    }

    /// <summary>The task settings that callers set by name.</summary>
    public class TaskSettings
    {
        public TaskSettings()
        {
            MinimumMatchValue = 100;
            NonTranslatableParagraphsFileName = "";
        }

        /// <summary>The lowest match value (percent) that pre-translation inserts.</summary>
        public int MinimumMatchValue { get; set; }

        /// <summary>The list of paragraph styles that are not translated (kept for the task file).</summary>
        public string NonTranslatableParagraphsFileName { get; set; }

        internal void Save(XmlElement parent)
        {
            XmlElement element = parent.OwnerDocument.CreateElement("Settings");
            element.SetAttribute("MinimumMatchValue", MinimumMatchValue.ToString(CultureInfo.InvariantCulture));
            element.SetAttribute("NonTranslatableParagraphsFileName", NonTranslatableParagraphsFileName ?? "");
            parent.AppendChild(element);
        }

        internal void Load(XmlElement parent)
        {
            XmlElement element = parent["Settings"];
            if (element == null)
                return;
            if (element.HasAttribute("MinimumMatchValue"))
                MinimumMatchValue = int.Parse(element.GetAttribute("MinimumMatchValue"), CultureInfo.InvariantCulture);
            NonTranslatableParagraphsFileName = element.GetAttribute("NonTranslatableParagraphsFileName");
        }
    }
}
