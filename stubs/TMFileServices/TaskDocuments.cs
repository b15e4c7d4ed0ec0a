// Stand-in for the native TM file-services engine's document list and per-document results
// (interfaces Documents, Document and TaskCategoryResult of Drarovex.Interop.TMFileServices).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Drarovex.Interop.TMFileServices
{
    internal sealed class TaskDocuments : Documents
    {
        internal readonly List<TaskDocument> Items = new List<TaskDocument>();

        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        public Document Add(string FileName)
        {
            TaskDocument document = new TaskDocument(FileName);
            Items.Add(document);
            return document;
        }

        public void Remove(Document pVal)
        {
            Items.Remove(pVal as TaskDocument);
        }

        public void Clear()
        {
            Items.Clear();
        }

        internal void Save(XmlElement parent)
        {
            XmlElement list = parent.OwnerDocument.CreateElement("Documents");
            parent.AppendChild(list);
            foreach (TaskDocument document in Items)
                document.Save(list);
        }

        internal void Load(XmlElement parent)
        {
            Items.Clear();
            XmlElement list = parent["Documents"];
            if (list == null)
                return;
            foreach (XmlElement element in list.GetElementsByTagName("Document"))
                Add(element.GetAttribute("FileName"));
        }
    }

    internal sealed class TaskDocument : Document
    {
        private readonly Dictionary<tmfsFileService, Dictionary<int, CategoryResult>> _results = new Dictionary<tmfsFileService, Dictionary<int, CategoryResult>>();

        public TaskDocument(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; private set; }

        public TaskCategoryResult AnalyseResults(tmfsAnalyseCategory Category)
        {
            return Result(tmfsFileService.tmfsFileServiceAnalyse, (int)Category);
        }

        public TaskCategoryResult TranslateResults(tmfsTranslateCategory Category)
        {
            return Result(tmfsFileService.tmfsFileServiceTranslate, (int)Category);
        }

        public TaskCategoryResult CleanupResults(tmfsCleanupCategory Category)
        {
            return Result(tmfsFileService.tmfsFileServiceCleanup, (int)Category);
        }

        public TaskCategoryResult SegmentResults(tmfsSegmentCategory Category)
        {
            return Result(tmfsFileService.tmfsFileServiceSegment, (int)Category);
        }

        public TaskCategoryResult WordCountResults(tmfsWordCountCategory Category)
        {
            return Result(tmfsFileService.tmfsFileServiceWordCount, (int)Category);
        }

        public TaskCategoryResult UpdateTmResults(tmfsUpdateTmCategory Category)
        {
            return Result(tmfsFileService.tmfsFileServiceUpdateTm, (int)Category);
        }

        /// <summary>The result of a category; all zero while nothing was counted in it.</summary>
        internal CategoryResult Result(tmfsFileService service, int category)
        {
            Dictionary<int, CategoryResult> results;
            if (!_results.TryGetValue(service, out results))
                _results[service] = results = new Dictionary<int, CategoryResult>();
            CategoryResult result;
            if (!results.TryGetValue(category, out result))
                results[category] = result = new CategoryResult();
            return result;
        }

        /// <summary>The total category of the service (the last value of its category enum).</summary>
        internal CategoryResult Total(tmfsFileService service)
        {
            switch (service)
            {
                case tmfsFileService.tmfsFileServiceAnalyse: return Result(service, (int)tmfsAnalyseCategory.tmfsAnalyseTotal);
                case tmfsFileService.tmfsFileServiceTranslate: return Result(service, (int)tmfsTranslateCategory.tmfsTranslateTotal);
                case tmfsFileService.tmfsFileServiceUpdateTm: return Result(service, (int)tmfsUpdateTmCategory.tmfsUpdateTmTotal);
                case tmfsFileService.tmfsFileServiceCleanup: return Result(service, (int)tmfsCleanupCategory.tmfsCleanupTotal);
                default: return Result(service, (int)tmfsWordCountCategory.tmfsWordCountTotal);
            }
        }

        /// <summary>Counts a segment in its category and in the service's total.</summary>
        internal void Count(tmfsFileService service, int category, string text)
        {
            Result(service, category).Add(text);
            Total(service).Add(text);
        }

        internal void ClearResults(tmfsFileService service)
        {
            _results.Remove(service);
        }

        internal void Save(XmlElement parent)
        {
            XmlElement element = parent.OwnerDocument.CreateElement("Document");
            element.SetAttribute("FileName", FileName);
            parent.AppendChild(element);
            foreach (KeyValuePair<tmfsFileService, Dictionary<int, CategoryResult>> service in _results)
            {
                foreach (KeyValuePair<int, CategoryResult> category in service.Value)
                {
                    XmlElement result = parent.OwnerDocument.CreateElement("Result");
                    result.SetAttribute("Service", service.Key.ToString());
                    result.SetAttribute("Category", category.Key.ToString(CultureInfo.InvariantCulture));
                    result.SetAttribute("Segments", category.Value.Segments.ToString(CultureInfo.InvariantCulture));
                    result.SetAttribute("Words", category.Value.Words.ToString(CultureInfo.InvariantCulture));
                    result.SetAttribute("Characters", category.Value.Characters.ToString(CultureInfo.InvariantCulture));
                    element.AppendChild(result);
                }
            }
        }
    }

    internal sealed class CategoryResult : TaskCategoryResult
    {
        public int Segments { get; private set; }
        public int Words { get; private set; }
        public int Characters { get; private set; }

        /// <summary>
        /// Adds one segment: its words are the tokens between white space that hold a letter or a
        /// digit, its characters those that are not white space.
        /// </summary>
        internal void Add(string text)
        {
            Segments++;
            Words += TextSegmenter.CountWords(text);
            foreach (char c in text)
            {
                if (!char.IsWhiteSpace(c))
                    Characters++;
            }
        }
    }
}
